/*
 * A WinForms user control that shows two code and text pairs for one meter: the pre-alarm code on
 * top and the error code below. Setting cLanguage calls setlanguage, which calls setpb. setpb
 * finds the meter row in dtMeter, and setlamp then stores the cAlarm1 and cAlarm2 values as lamp
 * ids along with their captions. readdata uses those lamp ids to read current values from dtAdr
 * and colours each text box. controller_type, cMeterId, dsSys1 and frmdata must be set before
 * cLanguage, and cLanguage before readdata.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Meter;

namespace Meter
{
	public class gbAlarmCode : UserControl
	{
		/// <summary>
		/// Supplies the dtAdr, dtErrorCode and dtMeter tables, each searched by a two-part key
		/// whose first part is the controller type.
		/// </summary>
		public dsSys dsSys1;

		/// <summary>
		/// Provides menulanguage for captions and error texts; setpb, setlamp and displamp
		/// dereference it without a null check.
		/// </summary>
		public frmData frmdata;

		public TextBox txtCode1;

		public TextBox txtCode;

		public TextBox txtPcode1;

		public TextBox txtPcode;

		private Label label2;

		private Label label1;

		private GroupBox groupBox1;

		private Container components;

		private string lcLanguage;

		private string lcMeterId;

		private string lccontroller_type;

		private string lcMeterType;

		private bool bHighlight;

		private string lcTxtCn;

		private string lcTxtCn1;

		private string lcTxtCn2;

		private string lcTxtEn;

		private string lcTxtEn1;

		private string lcTxtEn2;

		private string lcTxtBig;

		private string lcTxtBig1;

		private string lcTxtBig2;

		/// <summary>
		/// dtAdr keys taken from the meter's cAlarm1 and cAlarm2 columns; they stay null until
		/// setpb finds the meter row.
		/// </summary>
		private string lcLampId1;

		private string lcLampId2;

		public gbAlarmCode()
		{
			try
			{
				InitializeComponent();
			}
			catch
			{
				// Releases what InitializeComponent had already created, then rethrows so the
				// caller still sees the failure.
				base.Dispose(true);
				throw;
			}
		}

		private void DisposeComponents()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtCode1 = new System.Windows.Forms.TextBox();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.txtPcode1 = new System.Windows.Forms.TextBox();
			this.txtPcode = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			this.groupBox1.Controls.Add(this.txtCode1);
			this.groupBox1.Controls.Add(this.txtCode);
			this.groupBox1.Controls.Add(this.txtPcode1);
			this.groupBox1.Controls.Add(this.txtPcode);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.ForeColor = System.Drawing.Color.Black;
			this.groupBox1.Location = new System.Drawing.Point(0, 1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(128, 165);
			this.groupBox1.TabIndex = 113;
			this.groupBox1.TabStop = false;
			this.txtCode1.BackColor = System.Drawing.Color.Honeydew;
			this.txtCode1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.txtCode1.ForeColor = System.Drawing.Color.Green;
			this.txtCode1.Location = new System.Drawing.Point(5, 130);
			this.txtCode1.Name = "txtCode1";
			this.txtCode1.ReadOnly = true;
			this.txtCode1.Size = new System.Drawing.Size(115, 20);
			this.txtCode1.TabIndex = 904;
			this.txtCode1.TabStop = false;
			this.txtCode1.Text = "No Error";
			this.txtCode1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtCode.BackColor = System.Drawing.Color.FromArgb(0, 192, 192);
			this.txtCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.txtCode.ForeColor = System.Drawing.Color.Blue;
			this.txtCode.Location = new System.Drawing.Point(42, 105);
			this.txtCode.Name = "txtCode";
			this.txtCode.ReadOnly = true;
			this.txtCode.Size = new System.Drawing.Size(38, 20);
			this.txtCode.TabIndex = 903;
			this.txtCode.TabStop = false;
			this.txtCode.Text = "00";
			this.txtCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtPcode1.BackColor = System.Drawing.Color.Honeydew;
			this.txtPcode1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.txtPcode1.ForeColor = System.Drawing.Color.Green;
			this.txtPcode1.Location = new System.Drawing.Point(5, 57);
			this.txtPcode1.Name = "txtPcode1";
			this.txtPcode1.ReadOnly = true;
			this.txtPcode1.Size = new System.Drawing.Size(115, 20);
			this.txtPcode1.TabIndex = 902;
			this.txtPcode1.TabStop = false;
			this.txtPcode1.Text = "No Error";
			this.txtPcode1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtPcode.BackColor = System.Drawing.Color.FromArgb(0, 192, 192);
			this.txtPcode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.txtPcode.ForeColor = System.Drawing.Color.Blue;
			this.txtPcode.Location = new System.Drawing.Point(42, 33);
			this.txtPcode.Name = "txtPcode";
			this.txtPcode.ReadOnly = true;
			this.txtPcode.Size = new System.Drawing.Size(38, 20);
			this.txtPcode.TabIndex = 901;
			this.txtPcode.TabStop = false;
			this.txtPcode.Text = "00";
			this.txtPcode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.label2.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.label2.ForeColor = System.Drawing.Color.Blue;
			this.label2.Location = new System.Drawing.Point(6, 83);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(118, 20);
			this.label2.TabIndex = 34;
			this.label2.Text = "故障代码：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.label1.ForeColor = System.Drawing.Color.Blue;
			this.label1.Location = new System.Drawing.Point(6, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(118, 20);
			this.label1.TabIndex = 33;
			this.label1.Text = "故障预警代码：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			base.Controls.Add(this.groupBox1);
			this.ForeColor = System.Drawing.Color.Black;
			base.Name = "gbAlarmCode";
			base.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			base.Size = new System.Drawing.Size(128, 166);
			base.Load += new System.EventHandler(gbAlarmCode_Load);
			base.Resize += new System.EventHandler(gbAlarmCode_Resize);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
		}

		public string controller_type
		{
			get
			{
				return lccontroller_type;
			}
			set
			{
				lccontroller_type = value;
			}
		}

		public string cLanguage
		{
			set
			{
				lcLanguage = value;
				// Besides the captions, this reloads the meter row and lamp ids, so readdata
				// depends on it having run.
				setlanguage();
			}
		}

		public string cMeterId
		{
			get
			{
				return lcMeterId;
			}
			set
			{
				lcMeterId = value;
			}
		}

		public string cMeterType
		{
			get
			{
				return lcMeterType;
			}
		}

		public bool Highlight
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				bHighlight = value;
			}
		}

		public void readdata()
		{
			displamp(1);
			displamp(2);
		}

		private void displamp(int n)
		{
			DataRow dataRow = null;
			string text = "";
			string cmeterid = "00";
			// n selects the lamp id for the key, for example n = 2 searches (controller_type,
			// lcLampId2); any other n puts null in the key.
			dataRow = dsSys1.dtAdr.Rows.Find(new object[2] { lccontroller_type, n switch
			{
				1 => lcLampId1, 
				2 => lcLampId2, 
				_ => null, 
			} });
			// With no row or a DBNull value, the code stays "00" and the text stays empty, so the
			// box turns red because "00" is not "0".
			if (dataRow != null && dataRow["dValue"] != DBNull.Value)
			{
				cmeterid = Convert.ToString(dataRow["dValue"]);
				// Error text is fetched only when dtErrorCode holds this value; otherwise the text
				// box is left blank.
				if (dsSys1.dtErrorCode.Rows.Find(new object[2] { lccontroller_type, dataRow["dValue"] }) != null)
				{
					text = frmdata.menulanguage.getTypeText("dtErrorCode_" + cmeterid);
				}
			}
			switch (n)
			{
			case 1:
				txtPcode.Text = cmeterid;
				txtPcode1.Text = text;
				txtPcode1.ForeColor = Color.White;
				// Only the exact string "0" counts as no fault: a stored 0 converts to "0" and
				// shows green, while 3 shows red.
				if (cmeterid.Equals("0"))
				{
					txtPcode1.BackColor = Color.Green;
				}
				else
				{
					txtPcode1.BackColor = Color.Red;
				}
				break;
			case 2:
				txtCode.Text = cmeterid;
				txtCode1.Text = text;
				txtCode1.ForeColor = Color.White;
				if (cmeterid.Equals("0"))
				{
					txtCode1.BackColor = Color.Green;
				}
				else
				{
					txtCode1.BackColor = Color.Red;
				}
				break;
			}
		}

		private void gbAlarmCode_Load(object sender, EventArgs e)
		{
			lcTxtCn = "";
			if (frmdata != null)
			{
				lcTxtCn1 = frmdata.menulanguage.getText("TEXT_txtPcode1_Text");
				lcTxtCn2 = frmdata.menulanguage.getText("TEXT_txtCode1_Text");
				label1.Text = frmdata.menulanguage.getText("TEXT_PreAlarmCode");
				label2.Text = frmdata.menulanguage.getText("TEXT_ErrorCode");
			}
			else
			{
				// Used when no frmdata is attached, which leaves the labels blank.
				lcTxtCn1 = "沒有预警";
				lcTxtCn2 = "沒有故障";
				label1.Text = "";
				label2.Text = "";
			}
			lcTxtEn = "";
			lcTxtEn1 = "NO ALARM";
			lcTxtEn2 = "NO ERROR";
			lcTxtBig = "";
			lcTxtBig1 = "沒有預警";
			lcTxtBig2 = "沒有故障";
			groupBox1.Text = lcTxtCn;
			txtPcode1.Text = lcTxtCn1;
			txtCode1.Text = lcTxtCn2;
		}

		private void setpb(string cmeterid)
		{
			DataRow dataRow = null;
			dataRow = dsSys1.dtMeter.Rows.Find(new object[2] { lccontroller_type, cmeterid });
			if (dataRow != null)
			{
				string text = frmdata.menulanguage.getTypeText("dtMeter_" + cmeterid);
				lcTxtCn = text;
				groupBox1.Text = text;
				// num runs 1 and 2, reading cAlarm1 into the pre-alarm slot and cAlarm2 into the
				// error slot; a DBNull cell converts to an empty lamp id.
				for (int num = 1; num < 3; num++)
				{
					string columnName = "cAlarm" + num;
					if (dataRow[columnName] != null)
					{
						setlamp(Convert.ToString(dataRow[columnName]), num);
					}
				}
			}
		}

		private void setlamp(string Value, int n)
		{
			// The lamp id is stored even when dtAdr has no matching row; only the caption is then
			// empty.
			DataRow dataRow = dsSys1.dtAdr.Rows.Find(new object[2] { lccontroller_type, Value });
			string text = "";
			if (dataRow != null)
			{
				text = frmdata.menulanguage.getTypeText("dtAdr_" + Value);
			}
			string value = "";
			string value2 = value;
			switch (n)
			{
			case 1:
				lcLampId1 = Value;
				lcTxtCn1 = text;
				lcTxtEn1 = value;
				lcTxtBig1 = value2;
				break;
			case 2:
				lcLampId2 = Value;
				lcTxtCn2 = text;
				lcTxtEn2 = value;
				lcTxtBig2 = value2;
				break;
			}
		}

		private void gbAlarmCode_Resize(object sender, EventArgs e)
		{
			// Controls taller than 190 pixels spread their rows further apart; smaller sizes use
			// the compact positions.
			if (this.Height > 190)
			{
				txtCode1.Location = new System.Drawing.Point(5, 140);
				txtCode.Location = new System.Drawing.Point(42, 113);
				label2.Location = new System.Drawing.Point(6, 92);
				txtPcode1.Location = new System.Drawing.Point(5, 61);
				txtPcode.Location = new System.Drawing.Point(42, 35);
				label1.Location = new System.Drawing.Point(6, 13);
			}
			else
			{
				txtCode1.Location = new System.Drawing.Point(5, 130);
				txtCode.Location = new System.Drawing.Point(42, 105);
				label2.Location = new System.Drawing.Point(6, 86);
				txtPcode1.Location = new System.Drawing.Point(5, 57);
				txtPcode.Location = new System.Drawing.Point(42, 33);
				label1.Location = new System.Drawing.Point(6, 13);
			}
		}

		public void setlanguage()
		{
			// setpb refreshes lcTxtCn, lcTxtCn1 and lcTxtCn2 first, so the assignments below show
			// the new captions.
			setpb(lcMeterId);
			if (frmdata != null)
			{
				label1.Text = frmdata.menulanguage.getText("TEXT_PreAlarmCode");
				label2.Text = frmdata.menulanguage.getText("TEXT_ErrorCode");
			}
			groupBox1.Text = lcTxtCn;
			txtPcode1.Text = lcTxtCn1;
			txtCode1.Text = lcTxtCn2;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// A true argument releases the designer components and then the base control; a false
			// argument goes straight to the base.
			if (A_0)
			{
				try
				{
					DisposeComponents();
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
	}
}
