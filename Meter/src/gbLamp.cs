/*
 * Shows up to eight rows from one dtMeter row, either as lamps coloured by state or, in the gbList
 * subclass, as name and value pairs. Setting cLanguage calls setlanguage, which rebuilds the rows
 * from the dtMeter columns and then calls readdata; readdata only recolours or refills the rows
 * that already exist, using dtLamp, frmData.getlamp and dtAdr. Because of that chain, dsSys1,
 * frmdata, controller_type and cMeterId must be set before cLanguage. The kind of row is fixed by
 * gcItemColumn and gbLampRows, which gbList changes in its constructor.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Meter
{
	/// <summary>
	/// 指示灯仪表（dtMeter.cMeterType = Lamp）：cItem1..cItem8 各一盏灯，值不为 0 时亮
	/// </summary>
	public class gbLamp : System.Windows.Forms.UserControl
	{
		public System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.ComponentModel.Container components = null;

		public dsSys dsSys1;
		public frmData frmdata;
		private String lccontroller_type = "";
		private String lcMeterId = "";
		private String lcMeterType = "";
		private String lcLanguage = "";
		/// <summary>各行参数所在的 dtMeter 列：cItem1..8（灯）或 cItem11..18（列表）</summary>
		protected String gcItemColumn = "cItem";
		/// <summary>
		/// True gives lamp rows coloured by state; false gives list rows whose second column shows
		/// the value.
		/// </summary>
		protected bool gbLampRows = true;

		public gbLamp()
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

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.listView1);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(160, 179);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// listView1
			// 
			this.listView1.BackColor = System.Drawing.Color.Black;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2});
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.ForeColor = System.Drawing.Color.White;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listView1.Location = new System.Drawing.Point(3, 16);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(154, 160);
			this.listView1.TabIndex = 0;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 90;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Width = 60;
			// 
			// gbLamp
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.Controls.Add(this.groupBox1);
			this.Name = "gbLamp";
			this.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.Size = new System.Drawing.Size(160, 180);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public String controller_type
		{
			set { lccontroller_type = value; }
		}

		public String cMeterId
		{
			set { lcMeterId = value; }
			get { return lcMeterId; }
		}

		public String cMeterType
		{
			set { lcMeterType = value; }
			get { return lcMeterType; }
		}

		public bool Highlight
		{
			set { listView1.BackColor = value ? Color.Blue : Color.Black; }
			get { return listView1.BackColor == Color.Blue; }
		}

		public String cLanguage
		{
			set
			{
				lcLanguage = value;
				setlanguage();
			}
		}

		/// <summary>
		/// 标题和各行名称，一行一个 dtAdr 参数
		/// </summary>
		public void setlanguage()
		{
			listView1.Items.Clear();
			groupBox1.Text = frmdata.menulanguage.getTypeText("dtMeter_" + lcMeterId);
			// The dtMeter key is controller type then meter id; with no match the loop body never
			// runs and the list stays empty.
			DataRow drmeter = dsSys1.dtMeter.Rows.Find(new object[] { lccontroller_type, lcMeterId });
			for (int i = 1; drmeter != null && i <= 8; i++)
			{
				// For gbList the prefix is "cItem1", so i = 3 reads column cItem13.
				String lcCode = Convert.ToString(drmeter[gcItemColumn + i]).Trim();
				// A code counts as a lamp only in lamp mode; any other code must exist in dtAdr,
				// or the row is left out.
				bool bLamp = gbLampRows && dsSys1.dtLamp.Rows.Find(new object[] { lccontroller_type, lcCode }) != null; // a dtLamp lamp id
				if (lcCode.Length == 0 || (!bLamp && dsSys1.dtAdr.Rows.Find(new object[] { lccontroller_type, lcCode }) == null))
					continue;
				ListViewItem item = new ListViewItem(new String[] { frmdata.menulanguage.getTypeText((bLamp ? "dtLamp_" : "dtAdr_") + lcCode), "" });
				// The code in Tag is the key readdata uses to find this row's data again.
				item.Tag = lcCode;
				item.UseItemStyleForSubItems = true;
				listView1.Items.Add(item);
			}
			readdata();
		}

		/// <summary>
		/// 数据更新：灯亮/灭，或显示参数值
		/// </summary>
		public void readdata()
		{
			foreach (ListViewItem item in listView1.Items)
			{
				if (gbLampRows && dsSys1.dtLamp.Rows.Find(new object[] { lccontroller_type, item.Tag }) != null)
				{
					item.BackColor = frmdata.getlamp(Convert.ToString(item.Tag)) ? Color.Lime : Color.Gray;
					item.ForeColor = Color.Black;
					continue;
				}
				DataRow dr = dsSys1.dtAdr.Rows.Find(new object[] { lccontroller_type, item.Tag });
				if (dr == null)
					continue;
				// A null dValue counts as 0, so in lamp mode it shows as off.
				decimal ldValue = dr["dValue"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["dValue"]);
				if (gbLampRows)
				{
					item.BackColor = ldValue != 0 ? Color.Lime : Color.Gray;
					item.ForeColor = Color.Black;
				}
				else if (Convert.ToString(dr["cValue"]).Length > 0)
					item.SubItems[1].Text = Convert.ToString(dr["cValue"]);
				else
					item.SubItems[1].Text = ldValue.ToString() + " " + Convert.ToString(dr["cUnit"]);
			}
		}
	}

	/// <summary>
	/// 参数列表仪表（dtMeter.cMeterType = List）：cItem11..cItem18 各一行名称和值
	/// </summary>
	public class gbList : gbLamp
	{
		public gbList()
		{
			this.Name = "gbList";
			gcItemColumn = "cItem1";
			gbLampRows = false;
		}
	}
}
