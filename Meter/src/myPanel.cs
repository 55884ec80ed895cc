/*
 * Panel subclass that only adds the read-only myHScroll property, exposing the protected HScroll
 * flag that tells whether the horizontal scroll bar is visible; construction and disposal follow
 * the same pattern as Meter.
 */
using System;

namespace Meter
{
	public class myPanel : System.Windows.Forms.Panel
	{
		private System.ComponentModel.Container components;
        
		public myPanel()
			: base()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			try
			{
				InitializeComponent();
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}


		#region 组件设计器生成的代码

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ResumeLayout(false);
            

		}
		#endregion

		public System.Boolean myHScroll
		{
			get
			{
				bool ret = this.HScroll;
				return ret;
			}
		}



		protected override void Dispose(bool disposing)
		{

			try
			{
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose( disposing );
			}

		}
	}
}
