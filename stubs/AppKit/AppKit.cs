// Stand-in for Xamarin.Mac's AppKit namespace: the application, windows, window controllers and
// controls that OneApp (Meter/OneApp) uses, and no more. There are no nib files: a window
// controller made with a nib name creates the window class [Register]ed under that name and one
// control per [Outlet] property. The main loop runs queued work and lines read on standard input:
//   <Window> <selector>:          invoke that window controller's [Action], e.g. "MainWindow zero_button:"
//   <Window> <outlet> = <value>   set a control: text fields take text, combo boxes and segmented
//                                 controls take the 0-based item or segment number
//   show [<Window>]               print the open windows' outlets
//   quit
// Each answer ends with a line ".".
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Foundation;

namespace AppKit
{
	public enum NSCellStateValue { Off, On }

	public class NSResponder : NSObject
	{
		public NSResponder() { }
		public NSResponder(IntPtr handle) : base(handle) { }
		public NSResponder(NSCoder coder) : base(coder) { }
		public bool BecomeFirstResponder() { return true; }
	}

	public class NSView : NSResponder
	{
		public NSView() { }
		public NSView(IntPtr handle) : base(handle) { }
		/// <summary>
		/// Both methods are empty here, so nothing is ever drawn, while in AppKit they mark the
		/// view for redrawing and redraw it.
		/// </summary>
		public void SetNeedsDisplay() { }
		public void DisplayIfNeeded() { }
		internal virtual void Set(string value) { }
		public override string ToString() { return ""; }
	}

	public class NSClipView : NSView { }

	public class NSTextView : NSView
	{
		public string Value { get; set; } = "";
		internal override void Set(string value) { Value = value; }
		public override string ToString() { return "\n" + Value.Replace("\r\n", "\n").Replace('\r', '\n'); }
	}

	public class NSControl : NSView
	{
		public string StringValue { get; set; } = "";
		public bool Enabled { get; set; } = true;
		internal override void Set(string value) { StringValue = value; }
		/// <summary>
		/// Gives the quoted text that show prints, with line breaks escaped, whereas in Xamarin.Mac
		/// ToString gives the object's description.
		/// </summary>
		public override string ToString() { return "\"" + StringValue?.Replace("\r", "\\r").Replace("\n", "\\n") + "\"" + (Enabled ? "" : " (disabled)"); }
	}

	public class NSTextField : NSControl { }

	public class NSButton : NSControl
	{
		public string Title { get; set; } = "";
		public NSCellStateValue State { get; set; }
		public override string ToString() { return "[" + Title.Replace("\r\n", " ") + "]" + (State == NSCellStateValue.On ? " (on)" : "") + (Enabled ? "" : " (disabled)"); }
	}

	public class NSComboBox : NSTextField
	{
		public int SelectedIndex { get; private set; } = -1;
		/// <summary>
		/// Only the index is kept: there is no item list, any number is accepted and no
		/// selection-change notification is posted, unlike AppKit.
		/// </summary>
		public void SelectItem(int index) { SelectedIndex = index; }
		internal override void Set(string value) { SelectItem(int.Parse(value)); }
		public override string ToString() { return "item " + SelectedIndex + " " + base.ToString(); }
	}

	public class NSSegmentedControl : NSControl
	{
		public int SelectedSegment { get; set; }
		internal override void Set(string value) { SelectedSegment = int.Parse(value); }
		public override string ToString() { return "segment " + SelectedSegment + (Enabled ? "" : " (disabled)"); }
	}

	public class NSWindow : NSResponder
	{
		public NSWindow(IntPtr handle) : base(handle) { }
		public NSWindow(NSCoder coder) : base(coder) { }
		public bool IsVisible { get; set; }
		/// <summary>
		/// Only marks the window visible, while AppKit also makes it the key window and orders it
		/// to the front.
		/// </summary>
		public void MakeKeyAndOrderFront(NSObject sender) { IsVisible = true; }
	}

	public class NSWindowController : NSResponder
	{
		internal readonly string nib;
		NSWindow window;

		public NSWindowController(IntPtr handle) : base(handle) { }
		public NSWindowController(NSCoder coder) : base(coder) { }
		public NSWindowController(string nibName)
		{
			nib = nibName;
			loop?.controllers.Add(this);
		}

		public NSWindow Window { get { if (window == null) load_nib(); return window; } }
		public bool IsWindowLoaded { get { return window != null; } }
		public bool ShouldCascadeWindows { get; set; }
		public void ShowWindow(NSObject sender) { Window.MakeKeyAndOrderFront(sender); }
		/// <summary>
		/// Only hides the window, which stays loaded, so ShowWindow can show the same controls
		/// again.
		/// </summary>
		public virtual void Close() { if (window != null) window.IsVisible = false; }

		void load_nib()
		{
			Type t = GetType().Assembly.GetTypes().First(x => typeof(NSWindow).IsAssignableFrom(x) && x.GetCustomAttribute<RegisterAttribute>()?.Name == nib);
			window = (NSWindow)Activator.CreateInstance(t, IntPtr.Zero);
			foreach (PropertyInfo p in outlets())
				p.SetValue(this, Activator.CreateInstance(p.PropertyType));
			window.AwakeFromNib();
			AwakeFromNib();
		}

		internal IEnumerable<PropertyInfo> outlets()
		{
			return GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(p => p.IsDefined(typeof(OutletAttribute)));
		}
	}

	public class NSApplicationDelegate : NSObject
	{
		public virtual void DidFinishLaunching(NSNotification notification) { }
		public virtual void WillTerminate(NSNotification notification) { }
	}

	public class NSApplication : NSObject
	{
		public static void Init() { MainLoop.Current = new MainLoop(); }

		/// <summary>
		/// Returns only after a quit command completes the queue, and then calls WillTerminate on
		/// the delegate, whereas AppKit's Main runs the event loop until the application
		/// terminates.
		/// </summary>
		public static void Main(string[] args)
		{
			MainLoop loop = MainLoop.Current;
			Type t = Assembly.GetEntryAssembly().GetTypes().First(x => x.GetCustomAttribute<RegisterAttribute>()?.Name == "AppDelegate");
			NSApplicationDelegate d = (NSApplicationDelegate)Activator.CreateInstance(t);
			loop.Post(() => d.DidFinishLaunching(null));
			Task.Run(() =>
			{
				string line;
				while ((line = Console.In.ReadLine()) != null && !loop.done)
					Console.Out.Write(loop.Call(line) + ".\n");
			});
			loop.Run();
			d.WillTerminate(null);
		}
	}

	// The one UI thread: queued work and command lines run here, one at a time.
	public class MainLoop
	{
		internal static MainLoop Current;
		internal readonly List<NSWindowController> controllers = new List<NSWindowController>();
		readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
		internal bool done;

		internal void Post(Action action)
		{
			try { queue.Add(action); } catch (InvalidOperationException) { }
		}

		internal void Run()
		{
			foreach (Action a in queue.GetConsumingEnumerable())
			{
				try { a(); } catch (Exception e) { Console.Error.WriteLine(e); }
			}
		}

		internal string Call(string line)
		{
			var answer = new TaskCompletionSource<string>();
			Post(() => answer.SetResult(execute(line)));
			return answer.Task.Result;
		}

		string execute(string line)
		{
			string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return "";
			if (w[0] == "quit")
			{
				done = true;
				queue.CompleteAdding();
				return "";
			}
			if (w[0] == "show") return show(w.Length > 1 ? w[1] : null);
			NSWindowController c = controllers.LastOrDefault(x => x.nib == w[0]);
			if (c == null || w.Length < 2) return "usage: <Window> <action>: | <Window> <outlet> = <value> | show [<Window>] | quit\n";
			if (!c.IsWindowLoaded || !c.Window.IsVisible) return w[0] + " is not open\n";
			try
			{
				if (w.Length > 2 && w[2] == "=")
				{
					NSView v = (NSView)c.outlets().First(p => p.Name == w[1]).GetValue(c);
					v.Set(line.Substring(line.IndexOf('=') + 1).Trim());
				}
				else
				{
					MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
						.First(x => x.GetCustomAttribute<ActionAttribute>()?.Selector == w[1]);
					m.Invoke(c, new object[] { null });
				}
			}
			catch (Exception e)
			{
				return "error: " + (e is TargetInvocationException ? e.InnerException : e).Message + "\n";
			}
			return "ok\n";
		}

		string show(string name)
		{
			var s = new StringBuilder();
			foreach (NSWindowController c in controllers.Where(x => x.IsWindowLoaded && x.Window.IsVisible && (name == null || x.nib == name)))
			{
				s.Append(c.nib + "\n");
				foreach (PropertyInfo p in c.outlets())
					s.Append("  " + p.Name + ": " + p.GetValue(c) + "\n");
			}
			return s.ToString();
		}
	}
}
