/*
 * Checks two config editor forms against a scratch working folder. Each test gets a new temporary
 * folder holding data/setupdata.xml, written from a dsSys with two data_address rows (controller
 * types T1 and T2) and one dtLamp row per type, both with lamp id 00 but different English texts.
 * The constructor makes that folder current, and Dispose restores the previous folder and deletes
 * the scratch one.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Meter;
using Xunit;

/// <summary>
/// xUnit runs the tests of one collection one at a time, so the process-wide current directory that
/// this class changes is not switched under another test in the same collection.
/// </summary>
[Collection("CurrentDirectory")]
public class ConfigEditorsTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "cfged" + Guid.NewGuid().ToString("N"));
    readonly string olddir = Directory.GetCurrentDirectory();

    public ConfigEditorsTests()
    {
        Directory.CreateDirectory(Path.Combine(dir, "data"));
        Directory.CreateDirectory(Path.Combine(dir, "Language"));
        dsSys ds = new dsSys();
        ds.data_address.Rows.Add(row(ds, "data_address", "T1"));
        ds.data_address.Rows.Add(row(ds, "data_address", "T2"));
        DataRow lamp = row(ds, "dtLamp", "T1");
        lamp["cLampId"] = "00";
        lamp["cTxtEn"] = "Run";
        ds.dtLamp.Rows.Add(lamp);
        lamp = row(ds, "dtLamp", "T2");
        lamp["cLampId"] = "00";
        lamp["cTxtEn"] = "Stop";
        ds.dtLamp.Rows.Add(lamp);
        ds.WriteXml(Path.Combine(dir, "data", "setupdata.xml"));
        // This is done last, after the XML is written by absolute path, because the forms are
        // given no folder and reach data and Language through the current directory.
        Directory.SetCurrentDirectory(dir);
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(olddir);
        Directory.Delete(dir, true);
    }

    static DataRow row(dsSys ds, string table, string type)
    {
        DataRow dr = ds.Tables[table].NewRow();
        dr["controller_type"] = type;
        return dr;
    }

    static Control find(Form f, string name)
    {
        // The search includes nested controls; [0] throws when no control has that name, which
        // fails the test.
        return f.Controls.Find(name, true)[0];
    }

    [Fact]
    public void EditorAddsRowOfItsTypeAndSavesSetupdata()
    {
        frmData frmdata = new frmData();
        frmSetLamp setlamp1 = new frmSetLamp();
        setlamp1.controller_type = "T1";
        setlamp1.frmdata = frmdata;
        setlamp1.dsSys1 = frmdata.dssys;
        setlamp1.Show();
        DataGrid grid = (DataGrid)find(setlamp1, "dataGrid1");
        // Of the two seeded lamp rows, only the T1 row is listed.
        Assert.Equal(1, setlamp1.BindingContext[grid.DataSource].Count);

        ((Button)find(setlamp1, "btnAdd")).PerformClick();
        // Column 1 becomes cLampId, as the asserts below read it.
        grid[grid.CurrentRowIndex, 1] = "07";
        ((Button)find(setlamp1, "btnSave")).PerformClick();
        setlamp1.Close();

        dsSys saved = new dsSys();
        saved.ReadXml(Path.Combine(dir, "data", "setupdata.xml"));
        Assert.Single(saved.dtLamp.Select("controller_type = 'T1' AND cLampId = '07'"));
        Assert.Single(saved.dtLamp.Select("controller_type = 'T1' AND cLampId = '00'"));
        Assert.Single(saved.dtLamp.Select("controller_type = 'T2' AND cLampId = '00' AND cTxtEn = 'Stop'"));
        // Two seeded rows plus the added one: the save keeps the T2 row, which this editor never
        // showed.
        Assert.Equal(3, saved.dtLamp.Rows.Count);
    }

    [Fact]
    public void SeleLanToCreatWritesTypeTextsOfChosenLanguage()
    {
        frmData frmdata = new frmData();
        frmSeleLanToCreat frm_creat = new frmSeleLanToCreat();
        frm_creat.frmdata = frmdata;
        frm_creat.gcLanguagepath = frmdata.menulanguage.gcLanguagepath;
        frm_creat.Show();
        ((ComboBox)find(frm_creat, "comboBox1")).SelectedItem = "German";
        ((Button)find(frm_creat, "btnOk")).PerformClick();

        string text = File.ReadAllText(Path.Combine(dir, "Language", "German_typestext.ini"));
        Assert.Contains("[T1_dtLamp]", text);
        // Each key is built from type, table and lamp id, and its value is the English text of
        // that row.
        Assert.Contains("T1_dtLamp_00=Run", text);
        Assert.Contains("T2_dtLamp_00=Stop", text);
    }
}
