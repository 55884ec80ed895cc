/*
 * Registered with Objective-C as CliWindow so nib-loaded windows of that class become this type;
 * it adds no behavior beyond NSWindow.
 */
using Foundation;
using AppKit;
using CoreGraphics;

namespace Meter
{
	[Register ("CliWindow")]
	public class CliWindow : NSWindow
	{

		public CliWindow (System.IntPtr handle) : base (handle){}

		[Export ("initWithCoder:")]
		public CliWindow (NSCoder coder) : base (coder){}

		public override void AwakeFromNib()
		{base.AwakeFromNib();}
	}
}
