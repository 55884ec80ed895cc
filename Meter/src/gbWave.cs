/*
 * Plots the reading of the item picked in comboBox1, whose selected index is used directly as an
 * index into frmdata.aceItem. Picking an item clears the curve and calls readdata, which fetches
 * the value and unit through frmData, sets the scale and the four alarm limits on eWave1 and then
 * feeds it the value. The Highlight state is kept in gbHighlight so it can be applied again after
 * the curve is reset.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Meter
{
	/// <summary>
	/// 波形图：comboBox1 选择 frmdata.aceItem 中的项目，eWave1 画出它的读数曲线
	/// </summary>
	public class gbWave : System.Windows.Forms.UserControl
	{
		public System.Windows.Forms.ComboBox comboBox1;
		public System.Windows.Forms.Label label1;
		public eWave eWave1;
		private System.ComponentModel.Container components = null;

		public frmData frmdata;
		private bool gbHighlight = false;

		public gbWave()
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
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.eWave1 = new eWave();
			this.SuspendLayout();
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(0, 0);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(120, 21);
			this.comboBox1.TabIndex = 0;
			this.comboBox1.SelectionChangeCommitted += new System.EventHandler(this.comboBox1_SelectionChangeCommitted);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(124, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(116, 18);
			this.label1.TabIndex = 1;
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// eWave1
			// 
			this.eWave1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.eWave1.Location = new System.Drawing.Point(0, 24);
			this.eWave1.Name = "eWave1";
			this.eWave1.Size = new System.Drawing.Size(240, 116);
			this.eWave1.TabIndex = 2;
			// 
			// gbWave
			// 
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.eWave1);
			this.Name = "gbWave";
			this.Size = new System.Drawing.Size(240, 140);
			this.ResumeLayout(false);
		}
		#endregion

		public bool Highlight
		{
			set
			{
				gbHighlight = value;
				eWave1.Highlight = value;
				label1.ForeColor = value ? Color.Blue : Color.Black;
			}
			get { return gbHighlight; }
		}

		private void comboBox1_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			eWave1.initdata();
			eWave1.Highlight = gbHighlight;
			readdata();
		}

		/// <summary>
		/// 取所选项目的当前值、量程和报警值，加到曲线上
		/// </summary>
		public void readdata()
		{
			int i = comboBox1.SelectedIndex;
			// No selection (-1) or an index past the end of aceItem leaves the display unchanged.
			if (i < 0 || i >= frmdata.aceItem.Count)
				return;
			frmdata.getNameFromdtMeter1(i);
			if (!frmdata.bnull)
				return;
			decimal dValue = frmdata.dParamValue;
			String cUnit = frmdata.cUnit;
			DataRow dr = frmdata.dssys.dtMeter.Rows.Find(new object[] { frmdata.controller_type, frmdata.aceItem[i] });
			// The dtMeter range is used only if both ends are set and the maximum is above the
			// minimum; otherwise the range comes from the table below.
			if (dr != null && dr["dMaxLc"] != DBNull.Value && dr["dMinLc"] != DBNull.Value
				&& Convert.ToDecimal(dr["dMaxLc"]) > Convert.ToDecimal(dr["dMinLc"]))
			{
				eWave1.MaxLc = Convert.ToDecimal(dr["dMaxLc"]);
				eWave1.MinLc = Convert.ToDecimal(dr["dMinLc"]);
			}
			else
			{
				// 量程同 Form1 的 cmbLc 各项（dtMeter.iLcCmbindex）
				decimal[] lc = { 1500, 1, 60, 300, 450, 600, 1500, 3000, 4500, 6000, 7500, 9000 };
				// An ilcindex outside the table falls back to entry 0 (1500); index 1 gives the
				// range -1..1.
				eWave1.MaxLc = lc[frmdata.ilcindex >= 0 && frmdata.ilcindex < lc.Length ? frmdata.ilcindex : 0];
				eWave1.MinLc = frmdata.ilcindex == 1 ? -1 : 0;
			}
			// MaxLc must already be set at this point because it is passed to getalarmvalue.
			frmdata.getalarmvalue(i, eWave1.MaxLc);
			eWave1.AlarmMax = frmdata.ivalueh;
			eWave1.pAlarmMax = frmdata.ivalueph;
			eWave1.pAlarmMin = frmdata.ivaluepl;
			eWave1.AlarmMin = frmdata.ivaluel;
			eWave1.Unit = cUnit;
			label1.Text = dValue.ToString() + " " + cUnit;
			eWave1.Value = dValue;
		}
	}
}
