/*
 * Runs Form1's Load on a hand-written setupdata.xml with two controller types and a setup.ini, and
 * checks what Load puts on screen and into frmData. A second test drives the alarm-change check in
 * elvalia.functions. The constructor builds the folder and makes it the current directory; Dispose
 * restores the old directory and deletes the folder.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Meter;
using Xunit;

/// <summary>
/// Groups the classes that move the process's current directory, so xUnit runs them one after
/// another.
/// </summary>
[Collection("CurrentDirectory")]
public class Form1Tests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "form1" + Guid.NewGuid().ToString("N"));
    readonly string olddir = Directory.GetCurrentDirectory();

    public Form1Tests()
    {
        Directory.CreateDirectory(Path.Combine(dir, "data"));
        Directory.CreateDirectory(Path.Combine(dir, "Language"));
        dsSys ds = new dsSys();
        foreach (string ct in new string[] { "GU331A", "GU320" })
        {
            DataRow dr = ds.data_address.NewRow();
            dr["controller_type"] = ct;
            foreach (DataColumn c in ds.data_address.Columns)
            {
                // Every column whose name starts with adr is set to 0; the alarm fields below are
                // the only other columns filled.
                if (c.ColumnName.StartsWith("adr"))
                    dr[c] = 0;
            }
            dr["adrJks"] = 4096;
            dr["adrJke"] = 4100;
            dr["adrAlms"] = 4101;
            dr["adrAlme"] = 4102;
            dr["iAlmRecPointer"] = 12288;
            dr["iAlmRecAdrStart"] = 12352;
            dr["iAlmRecAdrEnd"] = 12416;
            dr["iAlmRecPageSize"] = 64;
            dr["cAlmRecIDtype"] = "Number";
            ds.data_address.Rows.Add(dr);
        }
        ds.WriteXml(Path.Combine(dir, "data", "setupdata.xml"));
        File.WriteAllText(Path.Combine(dir, "data", "setup.ini"),
            "[Com Setup]\nLanguage=English\n[Controller]\nID=7\nControllerType=GU320\n[Monitor]\nMonitorTime=3\n"
            + "[Modem]\nLineMode=NET\nPhoneNumber=127.0.0.1:5020\nModBusType=TCP\n");
        Directory.SetCurrentDirectory(dir);
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(olddir);
        Directory.Delete(dir, true);
    }

    static object field(object o, string name)
    {
        return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
    }

    [Fact]
    public void LoadShowsControllerTypesTextsAndConnectionSettings()
    {
        elvalia.Form1 f = new elvalia.Form1();
        f.Show();
        try
        {
            ComboBox types = (ComboBox)field(f, "cmbcontroller");
            Assert.Equal(2, types.Items.Count);
            Assert.Equal("GU320", types.Text);
            Assert.Equal("Read", ((Button)field(f, "btnRead")).Text);
            Assert.Equal("Type:", ((Label)field(f, "label31")).Text);
            Assert.Equal("IP Address:", ((Label)field(f, "label30")).Text);
            Assert.True(((RadioButton)field(f, "rbnNet")).Checked);
            Assert.Equal("127.0.0.1:5020", ((TextBox)field(f, "txtPhoneNumber")).Text);
            Assert.Equal(7m, ((NumericUpDown)field(f, "nudID")).Value);
            Assert.Equal(3m, ((NumericUpDown)field(f, "nudjk1")).Value);
            Assert.Equal("TCP", ((ComboBox)field(f, "cmbModbus")).Text);
            frmData frmdata = (frmData)field(f, "frmdata");
            Assert.Equal(12352, frmdata.giAlmRecAdrStart);
            Assert.Equal("Number", frmdata.gcAlmRecIDtype);
            // No data-record start was written, and frmData reports it as -1.
            Assert.Equal(-1, frmdata.giDataRecAdrStart);
        }
        finally
        {
            ControllerHarness.Until(() => field(f, "rtulistener") != null, 3000); // else its listener takes 502 after Close
            f.Close();
        }
    }

    [Fact]
    public void AlarmChangeIsSeenUntilTheAlarmsAreTakenOver()
    {
        // The alarm block starts at 4101 and is two words long, so 4101 and 4102 are watched;
        // htAlm holds the values last taken over by getalmdata.
        frmData frmdata = new frmData();
        frmdata.giadrAlms = 4101;
        frmdata.giadrAlmLen = 2;
        frmdata.giadrAlms1 = 0;
        frmdata.giadrAlmLen1 = 1;
        elvalia.functions.frmdata = frmdata;
        elvalia.functions.htAlm = new Hashtable();
        frmdata.htRead["4102"] = "5";
        // htAlm is empty, so a 5 at 4102 counts as a change.
        Assert.True(elvalia.functions.balmchanged());
        elvalia.functions.getalmdata();
        Assert.False(elvalia.functions.balmchanged());
        frmdata.htRead["4101"] = "0";
        // After the takeover, a 0 at 4101, where nothing was stored, reads as no change, while a 1
        // does.
        Assert.False(elvalia.functions.balmchanged());
        frmdata.htRead["4101"] = "1";
        Assert.True(elvalia.functions.balmchanged());
    }
}
