/*
 * PictureBox subclass that turns on user painting, all-in-WM_PAINT and double buffering to reduce
 * flicker; its empty setup is wrapped in BeginInit/EndInit and SuspendLayout/ResumeLayout, and a
 * failing constructor disposes the control before rethrowing.
 */
namespace Meter
{
	public class myPictureBox : System.Windows.Forms.PictureBox
	{
		private System.ComponentModel.Container components;
        
		public myPictureBox()
			: base()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			try
			{
				InitializeComponent();
				this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint |
					System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
					System.Windows.Forms.ControlStyles.DoubleBuffer,true);

				this.UpdateStyles();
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
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}


		#endregion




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
