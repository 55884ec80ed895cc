/*
 * Debug window with a log text box, a delay field starting at 500 ms and three buttons left public
 * for another form to wire up. A user close only hides it, so the same instance and its log
 * survive between showings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Meter
{
	/// <summary>
	/// 调试窗口（有 jamskin 文件时）：收发记录 textBox2，间隔 textBox4（毫秒），
	/// button1 读一次、button2 连读 20 次、button5 取串口输入，由 Form1 接到它的处理
	/// </summary>
	public class frmdebug : System.Windows.Forms.Form
	{
		public System.Windows.Forms.TextBox textBox2;
		public System.Windows.Forms.TextBox textBox4;
		public System.Windows.Forms.Label label1;
		public System.Windows.Forms.Button button1;
		public System.Windows.Forms.Button button2;
		public System.Windows.Forms.Button button5;
		private System.Windows.Forms.Panel panel1;
		private System.ComponentModel.Container components = null;

		public frmdebug()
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
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox2
			// 
			this.textBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox2.Multiline = true;
			this.textBox2.Name = "textBox2";
			this.textBox2.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBox2.TabIndex = 0;
			this.textBox2.WordWrap = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.textBox4);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.button2);
			this.panel1.Controls.Add(this.button5);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(480, 34);
			this.panel1.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Delay (ms)";
			// 
			// textBox4
			// 
			this.textBox4.Location = new System.Drawing.Point(70, 6);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(60, 20);
			this.textBox4.TabIndex = 1;
			this.textBox4.Text = "500";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(140, 4);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(100, 24);
			this.button1.TabIndex = 2;
			this.button1.Text = "Read";
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(246, 4);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(100, 24);
			this.button2.TabIndex = 3;
			this.button2.Text = "Read x20";
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(352, 4);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(100, 24);
			this.button5.TabIndex = 4;
			this.button5.Text = "Receive";
			// 
			// frmdebug
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(480, 320);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.panel1);
			this.Name = "frmdebug";
			this.Text = "Debug";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmdebug_FormClosing);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Form1 每次帮助都会 Show()：关闭时只隐藏
		/// </summary>
		private void frmdebug_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Other close reasons, such as application shutdown, are not cancelled, so the form
			// can still close for good.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.Hide();
			}
		}
	}
}
