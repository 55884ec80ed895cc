using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Meter;
using Xunit;

/// <summary>Parameters, calibration, register test, save/load, print and import/export of controller types through Form1 against the stand-in (NET, RTU).</summary>
public class ParamsTests
{
    /// <summary>
    /// xml is read in pairs, and each xml[i] is replaced by xml[i + 1] throughout the copied
    /// setupdata.xml before the form starts; CalibrationWindowReadsAndWrites passes three pairs
    /// this way.
    /// </summary>
    static ControllerHarness Online(int port, params string[] xml)
    {
        ControllerHarness h = new ControllerHarness();
        string data = Path.Combine(h.Folder.Path, "data/setupdata.xml");
        for (int i = 0; i < xml.Length; i += 2)
            File.WriteAllText(data, File.ReadAllText(data).Replace(xml[i], xml[i + 1]));
        h.Ini("Modem", "PhoneNumber", "127.0.0.1:" + port);
        h.Ini("Monitor", "MonitorTime", "60");
        h.StartStandin("--listen " + port);
        h.Start();
        // Both password dialogs get "1" ahead of time, so the later answers of "1" to frmPwd and
        // frmCanshuPsw match.
        h.Data.cPsw("frmPwd", "1");
        h.Data.cPsw("frmCanshuPsw", "1");
        h.Click("btnLine");
        Assert.True(ControllerHarness.Until(() => h.Data.htRead.ContainsKey("0") && ((Button)h.Field("btnLine")).ImageIndex == 4, 20000), Log(h));
        return h;
    }

    static string Log(ControllerHarness h)
    {
        // Reads the text under a lock on the StringBuilder itself, so it is not read while another
        // holder of that lock is appending to it.
        lock (h.StandinLog)
            return h.StandinLog.ToString();
    }

    static bool Logged(ControllerHarness h, string line)
    {
        // Polls for up to 15 s for a substring anywhere in the log, so a line logged earlier also
        // satisfies it; CalibrationWindowReadsAndWrites checks only the part after a saved length
        // for that reason.
        return ControllerHarness.Until(() => Log(h).Contains(line), 15000);
    }

    static parameter Row(frmSetParam f, string code)
    {
        // Searches the parameter controls of every tab page for the given cCode; First throws if
        // no row has it.
        return f.itemTabControl1.tabControl1.TabPages.Cast<TabPage>().SelectMany(p => p.Controls.OfType<parameter>()).First(p => p.cCode == code);
    }

    /// <summary>
    /// When reads this field so it acts only after a dialog's Load and Shown have run.
    /// </summary>
    static readonly System.Reflection.FieldInfo Shown = typeof(Form).GetField("shown_raised", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance); // Mono: Load and Shown have run

    /// <summary>Runs act on the next shown modal dialog of type T (from inside its modal loop).</summary>
    static void When<T>(Action<T> act) where T : Form
    {
        Timer t = new Timer { Interval = 100 };
        t.Tick += (s, e) =>
        {
            // LastOrDefault takes the newest matching form, so with T = Form the file dialog
            // opened over a modal window is chosen, not the window itself.
            T f = Application.OpenForms.OfType<T>().LastOrDefault(x => x.Visible && x.Modal && (bool)Shown.GetValue(x));
            if (f == null)
                return;
            // Disposing the timer before act runs means act runs once, even though act's own
            // clicks can start nested modal loops in which ticks would go on firing.
            t.Dispose();
            act(f);
        };
        t.Start();
    }

    static void Password(string psw)
    {
        When<frmPwd>(p => { p.txtPsw.Text = psw; p.btnOk.PerformClick(); });
    }

    /// <summary>Answers the next file dialog with path.</summary>
    static void FileName(string path)
    {
        // With T = Form any modal dialog matches, so the file dialog has to be the next dialog
        // shown after this call.
        When<Form>(f =>
        {
            Func<Control, System.Collections.Generic.IEnumerable<Control>> all = null;
            // all is declared as null first so the lambda can call itself; it yields every
            // descendant control, depth first.
            all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
            // The file name box is taken to be the first editable ComboBox of exactly that type,
            // with subclasses left out; the AcceptButton then confirms the name as Enter would.
            all(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            ((Button)f.AcceptButton).PerformClick();
        });
    }

    // Read all (btnRead) fills the parameter rows; print preview (btnPrn) of the values read builds its page
    [Fact]
    public void ReadAllFillsParameterRowsAndPrints()
    {
        using (ControllerHarness h = Online(5040))
        {
            frmSetParam f = (frmSetParam)h.Field("frmsetparam");
            h.Click("btnRead");
            // Each comparison fails until the read reply has been shown in that parameter row.
            Assert.True(ControllerHarness.Until(() => Row(f, "S00").dValue == 1500m && Row(f, "S02").dValue == 50.0m, 20000), Log(h));
            int pages = 0;
            // The print settings dialog opens before the preview, so it is answered first. After
            // that, InvalidatePreview renders the page again, and the PrintPage handler counts it.
            When<frmPrintSet>(p => ((Button)p.AcceptButton).PerformClick());
            When<PrintPreviewDialog>(d =>
            {
                d.Document.PrintPage += (s, e) => pages++;
                d.PrintPreviewControl.InvalidatePreview();
                ControllerHarness.Until(() => pages > 0, 10000);
                d.Close();
            });
            h.Click("btnPrn");
            Assert.Equal(2, h.Data.intPrintOrView);
            Assert.True(pages > 0);
        }
    }

    // the parameter window: authorize, write one row, write the page, write all, defaults
    [Fact]
    public void ParameterWindowWritesItemAndPage()
    {
        using (ControllerHarness h = Online(5041))
        {
            h.Click("btnRead");
            Assert.True(ControllerHarness.Until(() => h.Data.htRead.ContainsKey("266"), 20000), Log(h));
            bool done = false;
            // The whole sequence runs inside frmSetParam's modal loop, because btnSet returns only
            // when the window closes; done shows that it ran.
            When<frmSetParam>(f =>
            {
                Password("1");
                f.btnPsw.PerformClick();
                Row(f, "S01").dValue = 240m;
                Row(f, "S01").button1.PerformClick();
                // 240 is written to register 0x0101 as 00F0. htRead keys are decimal, so the value
                // read back appears under "257".
                Assert.True(Logged(h, "FC16 write 0101 x1 = 00F0"), Log(h));
                Assert.True(ControllerHarness.Until(() => "240".Equals(h.Data.htRead["257"]), 15000));
                Row(f, "S03").dValue = 210m;
                // The first itemButton on page 0 writes the page. Here S03 = 210 reaches 0x0103 as
                // 00D2.
                f.itemTabControl1.tabControl1.TabPages[0].Controls.OfType<itemButton>().First().button1.PerformClick();
                Assert.True(Logged(h, "FC16 write 0103 x1 = 00D2"), Log(h));
                f.itemTabControl1.tabControl1.SelectedIndex = 1;
                // The date-time item writes three registers at 0x0030 and then reads them back.
                f.itemTabControl1.tabControl1.TabPages[1].Controls.OfType<itemDatetime>().First().button2.PerformClick();
                Assert.True(Logged(h, "FC16 write 0030 x3"), Log(h));
                Assert.True(Logged(h, "FC03 read 0030 x3"), Log(h));
                Row(f, "S01").dValue = 245m;
                Row(f, "S04").dValue = 90m;
                // The new values go out as 245 = 00F5 and 90 = 005A.
                f.btnSetup.PerformClick(); // Write All: what the rows show
                Assert.True(Logged(h, "FC16 write 0101 x1 = 00F5"), Log(h));
                Assert.True(Logged(h, "FC16 write 0104 x1 = 005A"), Log(h));
                f.btnPreset.PerformClick();
                Assert.Equal(Row(f, "S03").dPreValue, Row(f, "S03").dValue);
                done = true;
                f.btnClose.PerformClick();
            });
            h.Click("btnSet");
            Assert.True(done);
        }
    }

    // the calibration window (btnAdj): read all fills its rows (calibration in two blocks), a row writes the gain, write all the gains
    [Fact]
    public void CalibrationWindowReadsAndWrites()
    {
        // These pairs set the calibration ends to 527 (0x020F), 528 (0x0210) and 543 (0x021F). The
        // calibration is therefore read as a block ending at 0x020F and a block of 16 from 0x0210.
        using (ControllerHarness h = Online(5042, "<adrAdje>543<", "<adrAdje>527<", "<adrAdjs1>0<", "<adrAdjs1>528<", "<adrAdje1>0<", "<adrAdje1>543<"))
        {
            bool done = false;
            When<frmSetCalib>(f =>
            {
                f.btnRead.PerformClick();
                Assert.True(ControllerHarness.Until(() => Row(f, "C00").dValue == 1.000m, 20000), Log(h));
                Assert.True(Logged(h, "FC03 read 0210 x16"), Log(h));
                Password("1");
                f.btnPsw.PerformClick();
                Row(f, "C00").dValue = 1.002m;
                Row(f, "C00").button1.PerformClick();
                // A gain of 1.002 is sent as 1002 = 03EA, so gains are scaled by 1000.
                Assert.True(Logged(h, "FC16 write 0200 x1 = 03EA"), Log(h));
                Row(f, "C01").dValue = 0.995m;
                Row(f, "C05").dValue = 1.008m;
                // at marks the end of the log before Write All, so the check below covers only the
                // writes that Write All causes.
                int at = Log(h).Length;
                f.btnSetup.PerformClick(); // Write All: the gains only
                // 0.995 becomes 995 = 03E3, and 1.008 becomes 1008 = 03F0.
                Assert.True(Logged(h, "FC16 write 0201 x1 = 03E3"), Log(h));
                Assert.True(Logged(h, "FC16 write 0205 x1 = 03F0"), Log(h));
                // No 01xx write here means the parameter rows were not written along with the
                // gains.
                Assert.DoesNotContain("FC16 write 01", Log(h).Substring(at));
                done = true;
                f.btnClose.PerformClick();
            });
            h.Click("btnAdj");
            Assert.True(done);
        }
    }

    // register test on the address panel (btnAdr): read one register, write it, read back
    [Fact]
    public void RegisterTestReadsAndWrites()
    {
        using (ControllerHarness h = Online(5043))
        {
            Password("1");
            h.Click("btnAdr");
            Assert.True(((Panel)h.Field("pnlAdr")).Visible);
            NumericUpDown adr = (NumericUpDown)h.Field("nudTestAdr"), data = (NumericUpDown)h.Field("nudTestData0");
            adr.Value = 0x104;
            h.Click("btnTestRead");
            Assert.True(ControllerHarness.Until(() => data.Value == 95m, 15000), Log(h));
            ControllerHarness.Until(() => false, 300); // let the reply's display finish before typing
            data.Value = 90m;
            h.Click("btnWrite");
            Assert.True(Logged(h, "FC16 write 0104 x1 = 005A"), Log(h));
            Assert.True(Logged(h, "FC03 read 0104 x1 -> 005A"), Log(h));
        }
    }

    // COM: the length is given in decimal (10 = 5 registers) and sent as such
    [Fact]
    public void RegisterTestOverComSendsTheDecimalLength()
    {
        using (ControllerHarness h = new ControllerHarness())
        {
            h.Ini("Modem", "LineMode", "COM");
            h.Ini("Monitor", "MonitorTime", "60");
            string com1 = Path.Combine(h.Folder.Path, "COM1");
            h.StartStandin("--serial " + com1);
            ControllerHarness.Until(() => File.Exists(com1), 10000);
            h.Start();
            h.Click("btnLine");
            Assert.True(ControllerHarness.Until(() => h.Data.htRead.ContainsKey("0"), 20000), Log(h));
            h.Data.cPsw("frmPwd", "1");
            Password("1");
            h.Click("btnAdr");
            NumericUpDown adr = (NumericUpDown)h.Field("nudTestAdr"), len = (NumericUpDown)h.Field("nudTestLen"), data = (NumericUpDown)h.Field("nudTestData0");
            adr.Value = 0x104;
            len.Value = 10;
            h.Click("btnTestRead");
            Assert.True(ControllerHarness.Until(() => data.Value == 95m, 15000), Log(h));
            Assert.True(Logged(h, "FC03 read 0104 x5"), Log(h));
        }
    }

    // save the values read (btnSave), change a setting on the controller, load them again (btnLoad) and write all (btnWri)
    [Fact]
    public void SavedValuesLoadAndWriteAll()
    {
        using (ControllerHarness h = Online(5044))
        {
            string file = Path.Combine(h.Folder.Path, "values.hsn");
            h.Click("btnRead");
            Assert.True(ControllerHarness.Until(() => "95".Equals(h.Data.htRead["260"]), 20000), Log(h));
            // The save dialog blocks btnSave, so its answer is queued first.
            FileName(file);
            h.Click("btnSave");
            Assert.True(File.Exists(file));
            Password("1");
            h.Click("btnAdr");
            ((NumericUpDown)h.Field("nudTestAdr")).Value = 0x104;
            ((NumericUpDown)h.Field("nudTestData0")).Value = 90m;
            h.Click("btnWrite");
            // The controller now holds 90, while the saved file still has 95.
            Assert.True(ControllerHarness.Until(() => "90".Equals(h.Data.htRead["260"]), 15000), Log(h));
            FileName(file);
            h.Click("btnLoad");
            // Loading puts the saved 95 back into the GU331A/S04 row of dtAdr. The write-all that
            // follows must send 95 = 005F.
            Assert.Equal(95L, Convert.ToInt64(h.Data.dssys.dtAdr.Rows.Find(new object[] { "GU331A", "S04" })["iValue"]));
            When<frmCanshuPsw>(p => { p.txtPsw.Text = "1"; p.btnOk.PerformClick(); });
            h.Click("btnWri");
            Assert.True(Logged(h, "FC16 write 0104 x1 = 005F"), Log(h));
            Assert.True(ControllerHarness.Until(() => "95".Equals(h.Data.htRead["260"]), 15000), Log(h));
        }
    }

    // setup panel → Import And Export (frmDataIO): GU331A copied to the export list and saved to a file;
    // the file opened in the window again, its type imported under a new name and saved to setupdata.xml
    [Fact]
    public void DataIOExportsAndImportsAControllerType()
    {
        using (ControllerHarness h = new ControllerHarness())
        {
            h.Start();
            h.Data.cPsw("frmPwd", "1");
            Password("1");
            h.Click("btnAdr");
            string file = Path.Combine(h.Folder.Path, "GU331A.adr");
            When<frmDataIO>(f =>
            {
                Find<RadioButton>(f, "radioButton2").Checked = true; // the export list's tables, empty yet
                Find<Button>(f, "btnTodown").PerformClick(); // nothing to import yet
                // btnToup asks for a name through frmInputString, and here the default is
                // accepted.
                When<frmInputString>(i => i.AcceptButton.PerformClick());
                Find<Button>(f, "btnToup").PerformClick();
                FileName(file);
                Find<Button>(f, "btnOut").PerformClick();
                f.Close();
            });
            h.Click("btnIoData");
            Assert.Contains("<cCode>S01</cCode>", File.ReadAllText(file));
            When<frmDataIO>(f =>
            {
                FileName(file);
                Find<Button>(f, "btnOpen").PerformClick();
                // The imported type is given the new name GU331B.
                When<frmInputString>(i => { Find<TextBox>(i, "textBox1").Text = "GU331B"; i.AcceptButton.PerformClick(); });
                Find<Button>(f, "btnTodown").PerformClick();
                Find<Button>(f, "btnSave").PerformClick();
                f.Close();
            });
            h.Click("btnIoData");
            dsSys saved = new dsSys();
            saved.ReadXml(h.Data.gcSetupFile);
            // The copy has as many dtAdr rows as GU331A, plus exactly one data_address row of its
            // own.
            Assert.Equal(saved.dtAdr.Select("controller_type = 'GU331A'").Length, saved.dtAdr.Select("controller_type = 'GU331B'").Length);
            Assert.Single(saved.data_address.Select("controller_type = 'GU331B'"));
        }
    }

    static T Find<T>(Control c, string name) where T : Control
    {
        // Searches all descendants by name; indexing [0] throws if no control has that name.
        return (T)c.Controls.Find(name, true)[0];
    }
}
