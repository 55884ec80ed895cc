using System.CodeDom.Compiler;
using AppKit;
using Foundation;

namespace Meter
{
	[Register ("SettingsWindow")]
	partial class SettingsWindow
	{
	}
}
