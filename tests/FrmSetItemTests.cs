/*
 * Drives frmSetItem on a one-row dtAdr for controller type T1, then reads data/setupdata.xml back
 * to see what the toolbar's save wrote. The constructor writes the XML, builds frmData with the
 * current directory moved there only for that call, and hands the form the same dataset; Dispose
 * closes the form and deletes the folder.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Meter;
using Xunit;

// frmSetItem (the dtAdr item editor) on a controller type written by the test into data/setupdata.xml
[Collection("CurrentDirectory")]
public class FrmSetItemTests : IDisposable
{
	readonly string dir = Path.Combine(Path.GetTempPath(), "setitem" + Guid.NewGuid().ToString("N"));
	readonly frmData frmdata;
	readonly frmSetItem form = new frmSetItem();

	static void Add(DataTable t, params object[] kv)
	{
		DataRow r = t.NewRow();
		for (int i = 0; i < kv.Length; i += 2) r[(string)kv[i]] = kv[i + 1];
		t.Rows.Add(r);
	}

	public FrmSetItemTests()
	{
		Directory.CreateDirectory(Path.Combine(dir, "data"));
		Directory.CreateDirectory(Path.Combine(dir, "Language"));
		dsSys ds = new dsSys();
		Add(ds.data_address, "controller_type", "T1");
		Add(ds.dtType, "controller_type", "T1", "cType", "P1", "iDispNumber", 1);
		Add(ds.dtAdr, "controller_type", "T1", "cCode", "01", "cJkType", "SETUP", "cType", "P1");
		ds.WriteXml(Path.Combine(dir, "data", "setupdata.xml"));
		string cwd = Directory.GetCurrentDirectory();
		Directory.SetCurrentDirectory(dir);
		// frmData loads setupdata.xml from the current directory, so the directory is switched for
		// this call alone.
		try { frmdata = new frmData(); }
		finally { Directory.SetCurrentDirectory(cwd); }
		form.controller_type = "T1";
		form.frmdata = frmdata;
		form.dsSys1 = frmdata.dssys;
		form.Show();
	}

	public void Dispose()
	{
		form.Dispose();
		Directory.Delete(dir, true);
	}

	T Field<T>(string name) => (T)typeof(frmSetItem).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

	/// <summary>
	/// ToolBar buttons have no PerformClick, so the protected OnButtonClick is invoked by
	/// reflection with the button at that index.
	/// </summary>
	void Click(int button)
	{
		ToolBar bar = Field<ToolBar>("toolBar1");
		typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(bar.Buttons[button]) });
	}

	[Fact]
	public void NewItem_EditedAndSaved_IsInSetupData()
	{
		Click(5);	// new
		Field<TextBox>("textBox2").Text = "温度";
		Field<TextBox>("textBox3").Text = "Temperature";
		Field<ComboBox>("comboBox1").Text = "MONITOR";
		Field<CheckBox>("chkBit4").Checked = true;
		Field<CheckBox>("chkBit0").Checked = true;
		form.ValidateChildren();	// the fields are left, as when the user moves on to the toolbar
		Click(11);	// save

		dsSys saved = new dsSys();
		saved.ReadXml(frmdata.gcSetupFile);
		// The new item gets code 02 beside the existing 01.
		DataRow r = saved.dtAdr.Rows.Find(new object[] { "T1", "02" });
		Assert.NotNull(r);
		Assert.Equal("温度", r["cNameCn"]);
		Assert.Equal("Temperature", r["cNameEn"]);
		Assert.Equal("MONITOR", r["cJkType"]);
		// Bit 4 and bit 0 give 16 + 1 = 17.
		Assert.Equal(17, r["iMarkValue"]);
		Assert.Equal(2, saved.dtAdr.Rows.Count);
	}

	[Fact]
	public void NewItem_Undone_IsNotSaved()
	{
		Click(5);	// new
		Click(9);	// undo
		Click(11);	// save

		dsSys saved = new dsSys();
		saved.ReadXml(frmdata.gcSetupFile);
		// Only the row written by the constructor remains.
		Assert.Equal(1, saved.dtAdr.Rows.Count);
	}
}
