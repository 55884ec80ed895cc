using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Meter
{
	/// <summary>
	/// 运行状态记录：frmdata.dsDataRec 的 dtDatarec 表（记录时间 + 各监控参数）
	/// </summary>
	public class frmRunRecList : System.Windows.Forms.Form
	{
		public System.Windows.Forms.DataGrid dataGrid1;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Must be set before showing; Load reads its texts and record data.
		/// </summary>
		public frmData frmdata;

		public frmRunRecList()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.TabIndex = 0;
			// 
			// frmRunRecList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(640, 400);
			this.Controls.Add(this.dataGrid1);
			this.Name = "frmRunRecList";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Running Record";
			this.Load += new System.EventHandler(this.frmRunRecList_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void frmRunRecList_Load(object sender, System.EventArgs e)
		{
			this.Text = frmdata.menulanguage.getText("frmRunRecList_Text");
			dataGrid1.CaptionText = frmdata.menulanguage.getText("frmRunRecList_dataGrid1_CaptionText");
			if (frmdata.dsDataRec == null)
				return;
			DataTable dt = frmdata.dsDataRec.Tables["dtDatarec"];
			DataGridTableStyle ts = new DataGridTableStyle();
			// The style applies only because MappingName matches the table bound at the end.
			ts.MappingName = dt.TableName;
			foreach (DataColumn col in dt.Columns)
			{
				// Columns named Datetime_* get no style and stay hidden.
				if (col.ColumnName.StartsWith("Datetime_"))
					continue;
				DataGridTextBoxColumn gcs = new DataGridTextBoxColumn();
				gcs.MappingName = col.ColumnName;
				gcs.Width = 90;
				// Record time gets a wider, second-precision column; other headers use the type
				// text keyed dtAdr_ plus the column name.
				if (col.ColumnName.Equals("tDatetime"))
				{
					gcs.HeaderText = frmdata.menulanguage.getText("frmRunRecList_dataGridTextBoxColumn1_HeaderText");
					gcs.Format = "yyyy-MM-dd HH:mm:ss";
					gcs.Width = 130;
				}
				else
					gcs.HeaderText = frmdata.menulanguage.getTypeText("dtAdr_" + col.ColumnName);
				ts.GridColumnStyles.Add(gcs);
			}
			dataGrid1.TableStyles.Add(ts);
			dataGrid1.SetDataBinding(frmdata.dsDataRec, dt.TableName);
		}
	}
}
