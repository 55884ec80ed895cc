/*
 * Window class bound to its interface file; both constructors and AwakeFromNib only pass through
 * to NSWindow.
 */
using System;
using System.CodeDom.Compiler;
using AppKit;
using Foundation;

namespace Meter
{
	public partial class SettingsWindow : NSWindow
	{
		public SettingsWindow(IntPtr handle) : base(handle)
		{
		}

		[Export("initWithCoder:")]
		public SettingsWindow(NSCoder coder) : base(coder)
		{
		}

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
		}
	}
}
