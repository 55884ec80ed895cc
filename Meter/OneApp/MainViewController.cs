/*
 * NSView subclass whose handle constructor only passes through to the base view.
 */
using System;
using AppKit;
using Foundation;

namespace Meter
{
	public partial class MainViewController : NSView
	{
		public MainViewController (IntPtr handle) : base (handle)
		{
		}
	}
}
