/*
 * Registered with Objective-C as InfoWindow so nib-loaded windows of that class become this type;
 * it adds no behavior beyond NSWindow.
 */
using Foundation;
using AppKit;
using CoreGraphics;

namespace Meter
{
	[Register ("InfoWindow")]
	public class InfoWindow : NSWindow
	{

		public InfoWindow (System.IntPtr handle) : base (handle){}

		[Export ("initWithCoder:")]
		public InfoWindow (NSCoder coder) : base (coder){}

		public override void AwakeFromNib()
		{base.AwakeFromNib();}
	}
}
