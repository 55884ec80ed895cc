/*
 * At launch, creates the main window controller, whose nib load starts device setup, and brings
 * its window to the front as key.
 */
using Foundation;
using AppKit;

namespace Meter
{
	[Register("AppDelegate")]
	public class AppDelegate : NSApplicationDelegate
	{
		MainWindowController mainWindowController;

		public AppDelegate ()
		{
		}

		public override void DidFinishLaunching (NSNotification notification)
		{
			mainWindowController = new MainWindowController ();
			mainWindowController.Window.MakeKeyAndOrderFront(this);
		}

		public override void WillTerminate (NSNotification notification)
		{
		}
	}
}
