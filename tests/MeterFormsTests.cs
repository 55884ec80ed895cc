/*
 * Checks the Meter windows and dashboard items on a temporary controller type T1. It has pages P1
 * (SETUP) and P2 (CALIBRATION) with one item each, three MONITOR items at registers 32 to 34, and
 * an Electric, a Lamp and a List meter. The constructor writes setupdata.xml, builds frmData with
 * the current directory moved there only for that call, and loads the type texts. Each test then
 * fills htRead and runs getdata before the windows read.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Meter;
using Xunit;

// The Meter windows and dashboard items Form1 opens, on a controller type written by the test into data/setupdata.xml
[Collection("CurrentDirectory")]
public class MeterFormsTests : IDisposable
{
	readonly string dir = Path.Combine(Path.GetTempPath(), "forms6a" + Guid.NewGuid().ToString("N"));
	readonly frmData frmdata;

	static void Add(DataTable t, params object[] kv)
	{
		DataRow r = t.NewRow();
		for (int i = 0; i < kv.Length; i += 2) r[(string)kv[i]] = kv[i + 1];
		t.Rows.Add(r);
	}

	static void Adr(dsSys ds, string code, string type, string jk, int adr)
	{
		// Every item shows with unit V, default value 7 and a display order equal to its address.
		Add(ds.dtAdr, "controller_type", "T1", "cCode", code, "cType", type, "cJkType", jk, "iAdress", adr, "iLenght", 1,
			"iPoint", 0, "dDispRate", 1m, "dPreValue", 7m, "cUnit", "V", "iDispNumber", adr);
	}

	public MeterFormsTests()
	{
		Directory.CreateDirectory(Path.Combine(dir, "data"));
		Directory.CreateDirectory(Path.Combine(dir, "Language"));
		dsSys ds = new dsSys();
		Add(ds.data_address, "controller_type", "T1");
		Add(ds.dtType, "controller_type", "T1", "cType", "P1", "iDispNumber", 1, "cPageType", "SETUP");
		Add(ds.dtType, "controller_type", "T1", "cType", "P2", "iDispNumber", 2, "cPageType", "CALIBRATION");
		Adr(ds, "S1", "P1", "SETUP", 16);
		Adr(ds, "K1", "P2", "CALIBRATION", 17);
		Adr(ds, "V1", "P3", "MONITOR", 32);
		Adr(ds, "L1", "P3", "MONITOR", 33);
		Adr(ds, "L2", "P3", "MONITOR", 34);
		// W1 draws V1 on a 0 to 500 scale; M1 lights L1 and L2; M2 lists V1.
		Add(ds.dtMeter, "controller_type", "T1", "cMeterId", "W1", "cMeterType", "Electric", "cValue", "V1", "dMaxLc", 500m, "dMinLc", 0m);
		Add(ds.dtMeter, "controller_type", "T1", "cMeterId", "M1", "cMeterType", "Lamp", "cItem1", "L1", "cItem2", "L2");
		Add(ds.dtMeter, "controller_type", "T1", "cMeterId", "M2", "cMeterType", "List", "cItem11", "V1");
		ds.WriteXml(Path.Combine(dir, "data", "setupdata.xml"));

		string cwd = Directory.GetCurrentDirectory();
		Directory.SetCurrentDirectory(dir);
		try
		{
			frmdata = new frmData();
		}
		finally
		{
			Directory.SetCurrentDirectory(cwd);
		}
		frmdata.controller_type = "T1";
		frmdata.menulanguage.controller_type = "T1";
		frmdata.menulanguage.getTypeTextAll();
	}

	public void Dispose()
	{
		Directory.Delete(dir, true);
	}

	/// <summary>
	/// Enters the password, presses OK and returns the result the window set.
	/// </summary>
	static DialogResult Ok(frmPwd frm, string psw)
	{
		frm.txtPsw.Text = psw;
		frm.btnOk.PerformClick();
		return frm.DialogResult;
	}

	[Fact]
	public void PasswordWindow_RefusesWrongPasswordAndAcceptsTheSetOne()
	{
		using (frmPwd frm = new frmPwd())
		{
			frm.frmdata = frmdata;
			frm.Show();
			// No password is set yet, and an empty entry is still refused.
			Assert.Equal(DialogResult.No, Ok(frm, ""));
			frm.txtNew.Text = frm.txtNew2.Text = "abc";
			// With no password set, the change goes through without a current one; txtPsw is still
			// empty here.
			frm.btnCpws.PerformClick();
			Assert.Equal(DialogResult.No, Ok(frm, "abd"));
			Assert.Equal(DialogResult.OK, Ok(frm, "abc"));
			// once set, changing it needs the current password
			frm.txtPsw.Text = "x";
			frm.txtNew.Text = frm.txtNew2.Text = "x";
			// The current password given is wrong, so the change is refused and abc still opens
			// the window.
			frm.btnCpws.PerformClick();
			Assert.Equal(DialogResult.OK, Ok(frm, "abc"));
		}
	}

	[Fact]
	public void ParameterWindow_ReadsItsPagesIntoRowsFromHtRead()
	{
		frmdata.htRead["16"] = 123;
		// Register 16 is S1's address.
		frmdata.getdata();
		using (frmSetParam frm = new frmSetParam())
		{
			frm.frmdata = frmdata;
			frm.controller_type = "T1";
			frm.cLanguage = "English";
			frm.initfrmSetParam();
			Assert.Equal("&Read All", frm.btnRead.Text);
			// Only P1 and P2 become pages; the MONITOR items of P3 get none.
			Assert.Equal(new[] { "tabPageP1", "tabPageP2" }, frm.itemTabControl1.tabControl1.TabPages.Cast<TabPage>().Select(p => p.Name));
			parameter s1 = (parameter)frm.itemTabControl1.tabControl1.TabPages[0].Controls["parameterS1"];
			Assert.Equal(123m, s1.dValue);
			Assert.False(s1.bSET);
		}
	}

	[Fact]
	public void CalibrationWindow_ShowsOnlyCalibrationPages()
	{
		using (frmSetCalib frm = new frmSetCalib())
		{
			frm.frmdata = frmdata;
			frm.controller_type = "T1";
			frm.cLanguage = "English";
			frm.Show();
			Assert.Equal("tabPageP2", frm.itemTabControl1.tabControl1.TabPages.Cast<TabPage>().Single().Name);
			Assert.Equal("Sensor Parameter Settings", frm.Text);
		}
	}

	[Fact]
	public void DashboardItems_ShowValuesFromHtRead()
	{
		using (Form form = new Form())
		{
			gbWave wave = new gbWave();
			wave.frmdata = frmdata;
			frmdata.getWaveItemArray();
			// getWaveItemArray fills aceItemName, and selecting entry 0 makes the wave show the
			// value read from register 32 below.
			wave.comboBox1.Items.AddRange(frmdata.aceItemName.ToArray());
			wave.comboBox1.SelectedIndex = 0;
			gbLamp lamp = new gbLamp();
			gbList list = new gbList();
			foreach (gbLamp g in new[] { lamp, list })
			{
				g.controller_type = "T1";
				g.dsSys1 = frmdata.dssys;
				g.frmdata = frmdata;
				// gbList is used as a gbLamp here, so both get the same setup: lamp shows M1 and
				// list shows M2.
				g.cMeterId = g == lamp ? "M1" : "M2";
				g.cLanguage = "English";
				form.Controls.Add(g);
			}
			form.Controls.Add(wave);
			form.Show();
			frmdata.htRead["32"] = 230;
			frmdata.htRead["33"] = 1;
			frmdata.getdata();
			wave.readdata();
			lamp.readdata();
			list.readdata();
			Assert.Equal("230 V", wave.label1.Text);
			Assert.Equal(500m, wave.eWave1.MaxLc);
			Assert.Equal(230m, wave.eWave1.Value);
			// L1 at register 33 holds 1 and lights lime; L2 at 34 was never written and stays
			// gray.
			Assert.Equal(new[] { System.Drawing.Color.Lime, System.Drawing.Color.Gray }, lamp.listView1.Items.Cast<ListViewItem>().Select(i => i.BackColor));
			Assert.Equal("230 V", list.listView1.Items[0].SubItems[1].Text);
		}
	}
}
