// Stand-in for Xamarin.Mac's Foundation namespace (NSObject, NSCoder, NSNotification and the
// Register/Export/Outlet/Action attributes), only the members OneApp (Meter/OneApp) uses.
// BeginInvokeOnMainThread queues the work on the main loop of stubs/AppKit/AppKit.cs.
using System;

namespace Foundation
{
	public class NSObject
	{
		// the main loop this object was made in; work posted after that loop ended is dropped
		internal readonly AppKit.MainLoop loop = AppKit.MainLoop.Current;

		public NSObject() { }
		public NSObject(IntPtr handle) { }
		public NSObject(NSCoder coder) { }

		public virtual void AwakeFromNib() { }
		/// <summary>
		/// This does nothing here; in Xamarin.Mac, Dispose releases the native Objective-C object.
		/// </summary>
		public void Dispose() { }
		public void BeginInvokeOnMainThread(Action action) { loop?.Post(action); }
	}

	public class NSCoder : NSObject { }
	public class NSNotification : NSObject { }

	[AttributeUsage(AttributeTargets.Class)]
	public class RegisterAttribute : Attribute
	{
		public string Name;
		public RegisterAttribute(string name) { Name = name; }
	}

	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property)]
	public class ExportAttribute : Attribute
	{
		public ExportAttribute(string selector) { }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class OutletAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Method)]
	public class ActionAttribute : Attribute
	{
		public string Selector;
		public ActionAttribute(string selector) { Selector = selector; }
	}
}

// Frameworks OneApp names in `using` lines only.
namespace CoreGraphics { }
namespace CoreAnimation { }
namespace CoreBluetooth { }
namespace CoreFoundation { }
