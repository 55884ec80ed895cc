namespace Meter
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class itemTabPage : System.Windows.Forms.UserControl
    {
        private dsSys dsSys1;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.Panel panel1;
        private System.ComponentModel.Container components;

        public itemTabPage()
        {
            try
            {
                this.InitializeComponent();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        private void DisposeComponents()
        {
            Container container1 = this.components;
            if (container1 != null)
            {
                ((IDisposable)container1).Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.Name = "itemTabPage";
            base.ResumeLayout(false);
        }

        private void itemTabPage_Load(object sender, EventArgs e)
        {
        }
    }
}
