using Foundation;
using System.CodeDom.Compiler;

namespace Meter
{
	[Register ("MainViewController")]
	partial class MainViewController
	{
		private void ReleaseDesignerOutlets ()
		{
		}
	}
}
