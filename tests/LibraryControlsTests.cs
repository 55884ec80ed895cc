/*
 * Builds controller type T1 in a temporary setupdata.xml with one item of each dtAdr kind, five
 * value meters and an alarm meter. It then checks itemTabControl and the dashboard gauges against
 * values put into htRead. In each test a register value is written into htRead under its address,
 * and frmdata.getdata runs before each control's readdata shows the value.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Meter;
using Xunit;

// itemTabControl's rows and the dashboard gauges, on a controller type written by the test into data/setupdata.xml
[Collection("CurrentDirectory")]
public class LibraryControlsTests : IDisposable
{
	readonly string dir = Path.Combine(Path.GetTempPath(), "libctl" + Guid.NewGuid().ToString("N"));
	readonly frmData frmdata;
	readonly Form form = new Form();

	static void Add(DataTable t, params object[] kv)
	{
		DataRow r = t.NewRow();
		for (int i = 0; i < kv.Length; i += 2) r[(string)kv[i]] = kv[i + 1];
		t.Rows.Add(r);
	}

	/// <summary>
	/// Fills the columns each item needs. The extra pairs are assigned after the defaults, so a
	/// repeated column such as iLenght or cType overrides them.
	/// </summary>
	static void Adr(dsSys ds, string code, string jk, int adr, params object[] kv)
	{
		Add(ds.dtAdr, new object[] { "controller_type", "T1", "cCode", code, "cType", "P1", "cJkType", jk, "iAdress", adr, "iLenght", 1, "iPoint", 0, "dDispRate", 1m, "iDispNumber", 100 - adr }.Concat(kv).ToArray());
	}

	public LibraryControlsTests()
	{
		Directory.CreateDirectory(Path.Combine(dir, "data"));
		Directory.CreateDirectory(Path.Combine(dir, "Language"));
		dsSys ds = new dsSys();
		Add(ds.data_address, "controller_type", "T1");
		Add(ds.dtType, "controller_type", "T1", "cType", "P1", "iDispNumber", 1, "cPageType", "SETUP");
		Adr(ds, "G1", "GROUP", 0);
		// S1 belongs to group G1 and carries the default 12 that setdefault restores.
		Adr(ds, "S1", "SETUP", 16, "dMax", 500m, "dMin", 0m, "dPreValue", 12m, "cSubItem", "true", "cGroup", "G1");
		Adr(ds, "C1", "SETUP-ComboBox", 17, "iComboDataId", 1);
		Adr(ds, "X1", "SETUP-TEXT", 18, "cEncoding", "ASCII");
		Adr(ds, "D1", "DATETIME", 19, "iLenght", 3);
		Adr(ds, "W1", "PASSWORD", 22);
		// Two list entries for combo 1, with codes 1 and 2.
		Add(ds.dtList, "controller_type", "T1", "iComboDataId", 1, "iListCode", 1m);
		Add(ds.dtList, "controller_type", "T1", "iComboDataId", 1, "iListCode", 2m);
		// The order matches the gauges array in the second test: gauge i reads meter M{i}, whose
		// item V{i} sits at register 32 + i.
		string[] types = { "Tempearture", "Speed", "Pressure", "Oil", "Voltage" };
		for (int i = 0; i < types.Length; i++)
		{
			Add(ds.dtMeter, "controller_type", "T1", "cMeterId", "M" + i, "cMeterType", types[i], "cValue", "V" + i);
			Adr(ds, "V" + i, "MONITOR", 32 + i, "dMax", 0m, "dMin", 0m, "cType", "P2"); // dMax 0: no upper limit
		}
		// M5 reads its two alarm items, A1 and A2, at registers 40 and 41.
		Add(ds.dtMeter, "controller_type", "T1", "cMeterId", "M5", "cMeterType", "Alarm", "cAlarm1", "A1", "cAlarm2", "A2");
		Adr(ds, "A1", "MONITOR", 40, "cType", "P2");
		Adr(ds, "A2", "MONITOR", 41, "cType", "P2");
		Add(ds.dtErrorCode, "controller_type", "T1", "iCode", 3);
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
		frmdata.menulanguage.getTextAll();
		frmdata.menulanguage.getTypeTextAll();
		form.Show();
	}

	public void Dispose()
	{
		form.Dispose();
		Directory.Delete(dir, true);
	}

	[Fact]
	public void ItemTabControl_BuildsRowsShowsReadValuesAndFoldsGroups()
	{
		itemTabControl tc = new itemTabControl();
		tc.dsSys1 = frmdata.dssys;
		tc.frmdata = frmdata;
		tc.controller_type = "T1";
		form.Controls.Add(tc);
		tc.definetab();
		tc.setlanguage("English");

		TabPage page = tc.tabControl1.TabPages.Cast<TabPage>().Single();
		Control[] rows = page.Controls.Cast<Control>().ToArray();
		// Six items give six rows, and itemname and itemButton are the two extra rows; the order
		// is ignored.
		Assert.Equal(new[] { "itemname", "itemButton", "itemGroup", "parameter", "parameter", "itemText", "itemDatetime", "itemSetPsw" }.OrderBy(s => s),
			rows.Select(c => c.GetType().Name).OrderBy(s => s));
		Assert.Equal("Number", rows.OfType<itemname>().Single().label1.Text);

		frmdata.htRead["16"] = 123;
		frmdata.htRead["17"] = 2;
		// getdata has to run between writing htRead and readdata.
		frmdata.getdata();
		tc.readdata();
		parameter s1 = rows.OfType<parameter>().Single(p => p.cCode == "S1");
		parameter c1 = rows.OfType<parameter>().Single(p => p.cCode == "C1");
		Assert.Equal(123m, s1.dValue);
		// Value 2 matches the second list entry, hence index 1.
		Assert.Equal(1, c1.comboBox1.SelectedIndex);
		Assert.Equal(2m, c1.dValue);
		tc.setdefault();
		Assert.Equal(12m, s1.dValue);

		itemGroup g1 = rows.OfType<itemGroup>().Single();
		Assert.True(s1.Visible);
		// The group button hides only G1's members, so C1 stays visible; a second click shows them
		// again.
		g1.button1.PerformClick();
		Assert.False(s1.Visible);
		Assert.True(c1.Visible);
		g1.button1.PerformClick();
		Assert.True(s1.Visible);
	}

	[Fact]
	public void Gauges_ShowValuesReadFromHtRead()
	{
		// Same order as the types array, so gauge i gets meter M{i}, and register 32 + i holds 60
		// + i.
		Control[] gauges = { new gbT(), new gbZs(), new gbOp(), new gbOl(), new gbV(), new gbAlarmCode() };
		for (int i = 0; i < gauges.Length; i++)
		{
			Type t = gauges[i].GetType();
			t.GetField("dsSys1").SetValue(gauges[i], frmdata.dssys);
			t.GetField("frmdata").SetValue(gauges[i], frmdata);
			t.GetProperty("controller_type").SetValue(gauges[i], "T1");
			t.GetProperty("cMeterId").SetValue(gauges[i], "M" + i);
			t.GetProperty("cLanguage").SetValue(gauges[i], "English");
			form.Controls.Add(gauges[i]);
			frmdata.htRead[Convert.ToString(32 + i)] = 60 + i;
		}
		gbAlarmCode alarm = (gbAlarmCode)gauges[5];
		// Before any read, the alarm gauge's captions come from the language texts.
		Assert.Equal(frmdata.menulanguage.getText("TEXT_txtPcode1_Text"), alarm.txtPcode1.Text);
		Assert.Equal(frmdata.menulanguage.getText("TEXT_txtCode1_Text"), alarm.txtCode1.Text);

		frmdata.htRead["40"] = 3;
		frmdata.getdata();
		foreach (Control g in gauges) g.GetType().GetMethod("readdata").Invoke(g, null);

		for (int i = 0; i < 5; i++)
			Assert.Equal(Convert.ToString(60 + i), gauges[i].Controls.Find("textBox1", true)[0].Text);
		Assert.Equal("3", alarm.txtPcode.Text);
		// Register 40 holds 3; nothing was written to 41, and it shows as 0.
		Assert.Equal("0", alarm.txtCode.Text);
	}
}
