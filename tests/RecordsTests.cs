using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Meter;
using Xunit;

public class RecordsTests
{
    // frmData for the shipped GU331A controller with the record layout Form1's defineRecData sets:
    // alarm records of 8 bytes (yy MM dd HH mm ss alarm prealarm), data records of 4 registers (date BCD at 0..2, a value at 3)
    static frmData Data()
    {
        frmData d = new frmData();
        d.controller_type = "GU331A";
        d.menulanguage.controller_type = "GU331A";
        d.datarow = d.dssys.data_address.Rows.Find("GU331A");
        d.gcAlmRecIDtype = "DateTime";
        d.giAlmRecPageSize = 64;
        d.giAlmRecAdrLength = 8;
        d.giDataRecPageSize = 8;
        d.giDataRecAdrLength = 8;
        d.giDataRecToAdrStart1 = 0;
        d.giDataRecToAdrEnd1 = 3;
        d.giAddressDatetime = 0;
        d.definedtdatarec();
        return d;
    }

    // FC03 reply: id, 03, byte count, data, CRC (not checked by the record readers)
    static byte[] Reply(params byte[] data)
    {
        byte[] b = new byte[data.Length + 5];
        b[0] = 1; b[1] = 3; b[2] = (byte)data.Length;
        data.CopyTo(b, 3);
        return b;
    }

    static readonly byte[] AlarmPage = Reply(24, 5, 17, 10, 30, 0, 11, 1, 24, 6, 2, 8, 0, 0, 0, 2);

    // a page of alarm records goes into dtAlarm with its texts, is saved as .alm and loads back
    [Fact]
    public void AlarmRecordsListSaveAndLoad()
    {
        using (TempDataFolder folder = new TempDataFolder())
        {
            frmData d = Data();
            d.readAlmRecdata(AlarmPage, 0, 1);
            DataRow r = d.dsrecords.dtAlarm.Rows.Find(new DateTime(2024, 5, 17, 10, 30, 0));
            Assert.Equal(11, r["AlarmCode"]);
            Assert.Equal("High water temperature shutdown", r["Alarm"]);
            Assert.Equal("High water temperature", r["PreAlarm"]);
            Assert.Equal("202405", r["ym"]);
            d.savealmrecdata();
            string alm = Directory.GetFiles(folder.Path, "*.alm", SearchOption.AllDirectories)[0];
            Assert.Equal(16, new FileInfo(alm).Length);

            frmData d2 = Data();
            Assert.Equal(1, d2.loadrecfile(alm));
            Assert.Equal(2, d2.dsrecords.dtAlarm.Rows.Count);
            Assert.Equal(2, d2.dsrecords.dtAlarm.Rows.Find(new DateTime(2024, 6, 2, 8, 0, 0))["PreAlarmCode"]);
        }
    }

    // a page of two data records gives two times and values; the .sta reloads with the same records
    [Fact]
    public void DataRecordPageAndStaFile()
    {
        using (TempDataFolder folder = new TempDataFolder())
        {
            frmData d = Data();
            byte[] page = Reply(0x24, 0x05, 0x17, 0x10, 0x30, 0x00, 0x01, 0x2C,
                                0x24, 0x05, 0x17, 0x10, 0x31, 0x00, 0x01, 0x90);
            Assert.Equal(0, d.readDataRecdata(page, 0));
            DataTable dt = d.dsDataRec.Tables["dtDatarec"];
            Assert.Equal(2, dt.Rows.Count);
            Assert.NotNull(dt.Rows.Find(new DateTime(2024, 5, 17, 10, 31, 0)));
            d.savedatarecdata();
            string sta = Directory.GetFiles(folder.Path, "*.sta", SearchOption.AllDirectories)[0];

            frmData d2 = Data();
            d2.loadrecfile(sta);
            Assert.Equal(2, d2.recarray.Count);
            readrecdata rec = d2.recarray.get_Itemindex(1);
            Assert.Equal("2024-05-17 10:31:00", rec.cDateTime);
            rec.readdata();
            Assert.Equal("400", d2.htRead["3"]);
            Assert.Equal(2, d2.dsDataRec.Tables["dtDatarec"].Rows.Count);
        }
    }

    // the alarm list on records read by the test: filter, statistics by event and year, XML export and import
    [Fact]
    public void AlarmListFilterStatisticsExportImport()
    {
        using (TempDataFolder folder = new TempDataFolder())
        {
            frmData d = Data();
            d.readAlmRecdata(AlarmPage, 0, 1);
            frmAlmRecList f = new frmAlmRecList();
            f.frmdata = d;
            f.Show();
            Set(f, "checkBox4", "Checked", true);
            Set(f, "comboBox2", "Text", "High water temperature shutdown");
            Call(f, "button6_Click");
            Assert.Equal(1, Field<DataView>(f, "dr").Count);

            Set(f, "checkBox2", "Checked", true);
            Set(f, "checkBox5", "Checked", true);
            Set(f, "comboBox3", "Text", d.menulanguage.getText("frmAlmRecList_comboBox3_Items_3"));
            Set(f, "comboBox4", "Text", d.menulanguage.getText("frmAlmRecList_comboBox3_Items_0"));
            Call(f, "button8_Click");
            DataTable sum = Field<DataTable>(f, "sumTable");
            Assert.Equal(1, sum.Rows.Find(new object[] { "", "High water temperature shutdown-2024" })["iSum"]);

            string xml = Path.Combine(folder.Path, "alarms.xml");
            using (Answer(xml))
            {
                Call(f, "button1_Click");
                d.dsrecords.dtAlarm.Clear();
                Call(f, "button10_Click");
            }
            f.Close();
            Assert.Equal(1, d.dsrecords.dtAlarm.Rows.Count);
            Assert.Equal(11, d.dsrecords.dtAlarm.Rows.Find(new DateTime(2024, 5, 17, 10, 30, 0))["AlarmCode"]);
        }
    }

    // numbered alarm records (ID, alarm, prealarm): an .alm file loads, and the numbered list exports and imports them with their IDs
    [Fact]
    public void NumberedAlarmRecordsAlmAndListImport()
    {
        using (TempDataFolder folder = new TempDataFolder())
        {
            frmData d = Data();
            d.gcAlmRecIDtype = "Number";
            d.giAlmRecAdrLength = 4;
            d.giAlmRecIDlen = 2;
            d.readAlmRecdata(Reply(0, 7, 11, 1, 0, 8, 0, 2), 0, 1);
            d.savealmrecdata();
            frmData d2 = Data();
            d2.gcAlmRecIDtype = "Number";
            d2.giAlmRecAdrLength = 4;
            d2.giAlmRecIDlen = 2;
            Assert.Equal(1, d2.loadrecfile(Directory.GetFiles(folder.Path, "*.alm", SearchOption.AllDirectories)[0]));
            Assert.Equal(2, d2.dsrecords.dtAlarm1.Rows.Count);

            frmAlmRecList1 f = new frmAlmRecList1();
            f.frmdata = d;
            f.Show();
            using (Answer(Path.Combine(folder.Path, "alarms.xml")))
            {
                Call(f, "button1_Click");
                d.dsrecords.dtAlarm1.Clear();
                Call(f, "button10_Click");
            }
            f.Close();
            Assert.Equal(2, d.dsrecords.dtAlarm1.Rows.Count);
            Assert.Equal(11, d.dsrecords.dtAlarm1.Select("alarmID = 7")[0]["AlarmCode"]);
        }
    }

    // print preview of the form page through printOut.printclick and frmPrintSet
    [Fact]
    public void PrintPreviewBuildsPages()
    {
        using (new TempDataFolder())
        {
            frmData d = Data();
            printOut p = new printOut();
            p.frmdata = d;
            int pages = 0;
            p.printDoc.PrintPage += (s, e) => pages++;
            using (Answer(null))
                p.printclick();
            Assert.Equal(2, d.intPrintOrView);
            Assert.Equal(1, pages);
        }
    }

    // form page and curve page in one job: each page gets its orientation before it is drawn; the curve page
    // draws the power-factor curves (dWave 0.3 of the 0..1 scale: 70 of the box's 100 units down)
    [Fact]
    public void PrintBothPagesTurnsEachPageAndDrawsPowerFactorCurves()
    {
        using (new TempDataFolder())
        {
            frmData d = Data();
            d.bPrintFormPage = d.bPrintToPage = true;
            d.giWaven = d.giWavewn = 20;
            for (int i = 0; i < 20; i++)
                d.dWave[i] = 0.3m;
            printOut p = new printOut();
            p.frmdata = d;
            p.printDoc.DefaultPageSettings.Landscape = true; // as printclick sets it when the form page is chosen
            System.Drawing.Printing.PreviewPrintController preview = new System.Drawing.Printing.PreviewPrintController();
            p.printDoc.PrintController = preview;
            System.Collections.Generic.List<System.Drawing.Rectangle> bounds = new System.Collections.Generic.List<System.Drawing.Rectangle>();
            p.printDoc.PrintPage += (s, e) => bounds.Add(e.MarginBounds);
            p.printDoc.Print();
            Assert.Equal(2, bounds.Count);
            Assert.True(bounds[0].Width > bounds[0].Height, "form page landscape");
            Assert.True(bounds[1].Width < bounds[1].Height, "curve page portrait");
            System.Drawing.Bitmap page = (System.Drawing.Bitmap)preview.GetPreviewPageInfo()[1].Image;
            int left = bounds[1].Left - 35 + 85 + 215, top = bounds[1].Top - 75 + 40 + 6 * 130; // L2 power factor box
            bool drawn = false;
            for (int x = left + 5; x < left + 195; x++)
                for (int y = top + 65; y < top + 75; y++)
                    drawn |= page.GetPixel(x, y).R < 64;
            Assert.True(drawn, "power factor curve");
        }
    }

    static readonly FieldInfo Shown = typeof(Form).GetField("shown_raised", BindingFlags.NonPublic | BindingFlags.Instance); // Mono: Load and Shown have run

    // accepts each modal dialog the job opens (closes it when it has no accept button); a file dialog gets path in its name box
    static Timer Answer(string path)
    {
        Timer t = new Timer { Interval = 300 };
        Form last = null;
        t.Tick += (s, e) =>
        {
            Form top = null;
            foreach (Form f in Application.OpenForms)
                if (f.Modal && f.Visible && (bool)Shown.GetValue(f))
                    top = f;
            if (top == null || top == last)
                return;
            last = top;
            foreach (Control c in top.Controls)
                if (path != null && c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                    c.Text = path;
            if (top.AcceptButton != null)
                ((Button)top.AcceptButton).PerformClick();
            else
                top.Close();
        };
        t.Start();
        return t;
    }

    static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    static void Set(object o, string control, string property, object value)
    {
        object c = Field<object>(o, control);
        c.GetType().GetProperty(property).SetValue(c, value);
    }

    static void Call(object o, string handler)
    {
        o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
    }
}
