/*
 * Window subclass registered under the Objective-C name MainWindow so the nib can instantiate it;
 * it adds nothing beyond the base window's constructors and nib wake-up.
 */
using System;
using Foundation;
using AppKit;
using System.Timers;
using System.IO.Ports;
using System.Collections.Concurrent;
using System.Net.Sockets;
using CoreAnimation;

namespace Meter
{
	[Register ("MainWindow")]
	public class MainWindow : NSWindow
	{
		
		#region Constructors
		public MainWindow (IntPtr handle) : base (handle)
		{

		}

		[Export ("initWithCoder:")]
		public MainWindow (NSCoder coder) : base (coder)
		{
		}

		public override void AwakeFromNib ()
		{
			base.AwakeFromNib ();
		}

		#endregion
	}
}
