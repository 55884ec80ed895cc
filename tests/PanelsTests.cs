using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Meter;
using Xunit;

/// <summary>
/// Waves and analog panels, wave-file write, settings dialogs, language, debug window, record and replay,
/// alarm and running records: each through Form1 against the stand-in (ports 5060-5079).
/// </summary>
[Collection("CurrentDirectory")]
public class PanelsTests
{
    /// <summary>
    /// GetField returns null for an unknown name, so a wrong name throws NullReferenceException
    /// here.
    /// </summary>
    static object F(object o, string name)
    {
        return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
    }

    static void Call(object o, string method, params object[] args)
    {
        o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
    }

    /// <summary>Acts on the first shown form of type T once the code opens it (modal dialogs block the caller).</summary>
    static void OnDialog<T>(Action<T> act) where T : Form
    {
        // A Windows Forms timer ticks from the message loop. A modal dialog's own loop keeps that
        // loop running, so the handler runs while Click is blocked.
        Timer t = new Timer();
        t.Interval = 100;
        t.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f is T && f.Visible)
                {
                    // The timer is stopped before act, because act can open its own modal loop.
                    // Without this the timer would keep ticking inside that loop and act on the
                    // same form again.
                    t.Stop();
                    act((T)f);
                    return;
                }
            }
        };
        t.Start();
    }

    static string Ini(ControllerHarness h, string section, string key)
    {
        // Values over 255 characters come back cut, and a missing key gives "".
        StringBuilder sb = new StringBuilder(256);
        frmData.GetPrivateProfileString(section, key, "", sb, sb.Capacity, h.Data.gcSetupiniFile);
        return sb.ToString();
    }

    static ControllerHarness Online(int port, string mode = "NET")
    {
        ControllerHarness h = new ControllerHarness();
        h.Ini("Modem", "LineMode", mode);
        h.Ini("Modem", "PhoneNumber", "127.0.0.1:" + port);
        h.Ini("Monitor", "MonitorTime", "1");
        string com1 = Path.Combine(h.Folder.Path, "COM1");
        h.StartStandin(mode == "COM" ? "--serial " + com1 : "--listen " + port);
        ControllerHarness.Until(() => mode != "COM" || File.Exists(com1), 10000);
        h.Start();
        h.Click("btnLine");
        Assert.True(ControllerHarness.Until(() => h.Data.htRead.ContainsKey("0") && h.Data.htRead["0"].ToString() != "0", 20000), h.StandinLog.ToString());
        return h;
    }

    /// <summary>btnAdr → frmPwd: sets the password (none yet), gives it; OK shows the setup panel pnlAdr</summary>
    static void SetupPanel(ControllerHarness h)
    {
        // This is registered before the click, because the click blocks until the modal frmPwd is
        // closed.
        OnDialog<frmPwd>(f =>
        {
            f.txtNew.Text = "abc";
            f.txtNew2.Text = "abc";
            // No password exists yet, so btnCpws sets one first; it is then entered for OK.
            f.btnCpws.PerformClick();
            f.txtPsw.Text = "abc";
            f.btnOk.PerformClick();
        });
        h.Click("btnAdr");
        Assert.True(((Panel)h.Field("pnlAdr")).Visible);
    }

    static string Reg(ControllerHarness h, int adr)
    {
        return Convert.ToString(h.Data.htRead[adr.ToString()]);
    }

    // cmbWave1 picks "Generator I L1" (register 000E): gauge pnl0a and wave gbWave4 show its live value;
    // cmbLc1 sets the range of both; cmbWave picks a set of three phases; btnD0l / btneWave switch the panels
    [Fact]
    public void GaugeAndWaveFollowTheChosenItem()
    {
        using (ControllerHarness h = Online(5060))
        {
            h.Click("btnD0l");
            Assert.True(((Panel)h.Field("pnleWave")).Visible);
            ComboBox cmb = (ComboBox)h.Field("cmbWave1");
            cmb.SelectedItem = "Generator I L1";
            // Setting SelectedItem from code does not raise SelectionChangeCommitted, so the
            // handler is called directly. The same holds for the other combo boxes below.
            Call(h.Form, "cmbWave1_SelectionChangeCommitted", cmb, EventArgs.Empty);
            global::Meter.Meter g = (global::Meter.Meter)h.Field("pnl0a");
            gbWave w = (gbWave)h.Field("gbWave4");
            Assert.Equal("Generator I L1", g.Bt1);
            Assert.Equal("Generator I L1", w.comboBox1.Text);
            // Reg != "0" rules out a register not yet read. The wave label holds the value
            // followed by a space.
            Assert.True(ControllerHarness.Until(() => g.Value == Convert.ToDecimal(Reg(h, 14)) && Reg(h, 14) != "0"
                && w.label1.Text.StartsWith(Reg(h, 14) + " "), 10000), g.Value + " " + w.label1.Text + " " + Reg(h, 14));

            ComboBox lc = (ComboBox)h.Field("cmbLc1");
            lc.SelectedIndex = 4;   // 0～450
            Call(h.Form, "cmbLc1_SelectionChangeCommitted", lc, EventArgs.Empty);
            Assert.Equal(450m, g.MaxLc);
            // The gauge takes the new range at once and the wave only later, hence the wait.
            Assert.True(ControllerHarness.Until(() => w.eWave1.MaxLc == 450m, 10000));

            ComboBox set = (ComboBox)h.Field("cmbWave");
            set.SelectedIndex = 0;
            Call(h.Form, "cmbWave_SelectionChangeCommitted", set, EventArgs.Empty);
            Assert.NotEqual("Generator I L1", cmb.Text);
            Assert.Equal(cmb.Text, g.Bt1);

            h.Click("btneWave");
            Assert.True(((Panel)h.Field("pnlDl0")).Visible);
        }
    }

    // btnWriWav → frmWav → its Write button: each 256-byte block of the .wav data after the header goes to the
    // stand-in as one write of 128 registers at its block address, then monitoring goes on
    [Theory]
    [InlineData("NET")]
    [InlineData("COM")]
    public void WaveFileIsWrittenToTheController(string mode)
    {
        using (ControllerHarness h = Online(5061, mode))
        {
            string wav = Path.Combine(h.Folder.Path, "t.wav");
            // A 44-byte header plus 300 data bytes makes two 256-byte blocks. Each data byte is
            // block*16 + offset%16, so block 0 starts 00 01 02 and block 1 (offset 256) starts 10
            // 11 12, which is what the write lines are matched against.
            byte[] b = new byte[44 + 300];
            Encoding.ASCII.GetBytes("RIFF").CopyTo(b, 0);
            Encoding.ASCII.GetBytes("WAVEfmt ").CopyTo(b, 8);
            for (int i = 44; i < b.Length; i++)
                b[i] = (byte)((i - 44) / 256 * 16 + (i - 44) % 16);
            File.WriteAllBytes(wav, b);
            SetupPanel(h);
            h.Click("btnWriWav");
            frmWav frm = (frmWav)h.Field("frm");
            frm.textBox1.Text = wav;
            frm.nudFmtlen.Value = 44;
            frm.nudBlocks.Value = 2;
            frm.nudAdr.Value = 0x600;
            frm.btn_wriwav.PerformClick();
            Func<string> log = () => h.StandinLog.ToString();
            // block 0 goes to 0600.., block 1 (bytes 256..299, then zeros) to 0601..
            Assert.True(ControllerHarness.Until(() => log().Contains("FC16 write 0601 x"), 20000), log());
            // A read of 0000 after the last write shows that monitoring resumed.
            Assert.True(ControllerHarness.Until(() => log().IndexOf("FC03 read 0000", log().IndexOf("FC16 write 0601")) > 0, 20000), log());
            string[] writes = log().Split('\n').Where(l => l.Contains("FC16 write")).ToArray();
            // Exactly two writes: the partial second block is sent once and no third block
            // follows.
            Assert.Equal(2, writes.Length);
            // Two bytes form one register, high byte first: bytes 00 01 become 0001.
            Assert.Contains("FC16 write 0600 x128 = 0001 0203 0405 0607 0809 0A0B 0C0D 0E0F ..", writes[0]);
            Assert.Contains("FC16 write 0601 x128 = 1011 1213 1415 1617 1819 1A1B 1C1D 1E1F ..", writes[1]);
            frm.Close();
        }
    }

    // btnAdr → frmPwd (password set, then given) shows pnlAdr; btnSetCom → frmSetupCom OK writes setup.ini and
    // Form1 takes the ID and the monitor interval; btnSetModem → frmModem; line-mode radio buttons, Modbus type, nudjk1
    [Fact]
    public void SettingsDialogsWriteSetupIniAndForm1TakesThem()
    {
        using (ControllerHarness h = new ControllerHarness())
        {
            h.Start();
            SetupPanel(h);

            OnDialog<frmSetupCom>(f =>
            {
                ((NumericUpDown)F(f, "nudID")).Value = 5;
                ((NumericUpDown)F(f, "nudTimer")).Value = 3;
                ((Button)F(f, "bntOk")).PerformClick();
            });
            h.Click("btnSetCom");
            Assert.Equal("5", Ini(h, "Controller", "ID"));
            Assert.Equal("3", Ini(h, "Monitor", "MonitorTime"));
            Assert.Equal(5m, ((NumericUpDown)h.Field("nudID")).Value);
            Assert.Equal("5", h.Data.cID);
            Assert.Equal(3m, ((NumericUpDown)h.Field("nudjk1")).Value);

            OnDialog<frmModem>(f =>
            {
                f.txtPreDial.Text = "ATDP";
                f.btnOk.PerformClick();
            });
            h.Click("btnSetModem");
            Assert.Equal("ATDP", Ini(h, "Modem", "PreDial"));
            Assert.Equal("ATDP", h.Field("gcPreDial"));

            ((RadioButton)h.Field("rbnCom")).Checked = true;
            // Checking the button writes setup.ini within the same call, so no wait is needed.
            Assert.Equal("COM", h.Field("gcLineType"));
            Assert.Equal("COM", Ini(h, "Modem", "LineMode"));
            ((RadioButton)h.Field("rbnNet")).Checked = true;
            Assert.Equal("NET", Ini(h, "Modem", "LineMode"));
            ((ComboBox)h.Field("cmbModbus")).SelectedItem = "RTU";
            Assert.Equal("RTU", Ini(h, "Modem", "ModBusType"));
            ((NumericUpDown)h.Field("nudjk1")).Value = 2;
            Assert.Equal("2", Ini(h, "Monitor", "MonitorTime"));
            // nudjk1 = 2 gives an interval of 4000 ms.
            Assert.Equal(4000d, ((System.Timers.Timer)h.Field("jktimer")).Interval);
            h.Click("btnAdrCos");
            Assert.False(((Panel)h.Field("pnlAdr")).Visible);
        }
    }

    // btnAbout → about.comboBox1 picks Chinese_Simplified: Form1's buttons change their texts, setup.ini keeps it
    [Fact]
    public void LanguageSwitchChangesForm1Texts()
    {
        using (ControllerHarness h = new ControllerHarness())
        {
            h.Start();
            string before = ((Button)h.Field("btnRead")).Text;
            OnDialog<about>(f =>
            {
                f.comboBox1.SelectedItem = "Chinese_Simplified";
                // SelectionChangeCommitted is raised only for user changes, so the protected
                // OnSelectionChangeCommitted is invoked to raise it.
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f.comboBox1, new object[] { EventArgs.Empty });
                f.button4.PerformClick();
            });
            h.Click("btnAbout");
            Assert.Equal("Chinese_Simplified", Ini(h, "Com Setup", "Language"));
            Assert.Equal("Chinese_Simplified", h.Field("cLanguage"));
            Assert.NotEqual(before, ((Button)h.Field("btnRead")).Text);
            Assert.Equal(h.Data.menulanguage.getText("TEXT_btnRead_Text"), ((Button)h.Field("btnRead")).Text);
        }
    }

    // file jamskin in the working directory: Form1 makes the debug window, btnHelp shows it
    [Fact]
    public void HelpShowsTheDebugWindowWithJamskin()
    {
        using (ControllerHarness h = new ControllerHarness())
        {
            File.WriteAllText(Path.Combine(h.Folder.Path, "jamskin"), "");
            // with jamskin every exception is shown in a message box (here: no COM1 at start): close them
            int boxes = 0;
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    // Message boxes are matched by type name, and each tick closes one box.
                    if (f.GetType().Name.Equals("MessageBoxForm"))
                    {
                        boxes++;
                        f.Close();
                        return;
                    }
                }
            };
            t.Start();
            h.Start();
            h.Click("btnHelp");
            // The timer is stopped only after both Start and the click, since boxes may appear
            // during either.
            t.Stop();
            Assert.True(boxes > 0);
            frmdebug d = (frmdebug)h.Field("frmDebug");
            Assert.True(d.Visible);
            Assert.StartsWith("OS:", d.Text);
        }
    }

    // chkRec on line: the monitor replies go to the record buffer; going off line writes yyyyMM/*.rec; frmData.loadrecfile
    // (what loadrec's file dialog leads to) and btnPlay replay it: the trackbar, tbbTop and tbbPlay put the recorded
    // values back into htRead and gauge pnl0a (Generator U L1, register 0008)
    [Fact]
    public void RecordThenReplayPutsRecordedValuesBack()
    {
        using (ControllerHarness h = Online(5062))
        {
            ((CheckBox)h.Field("chkRec")).Checked = true;
            int replies = 0;
            string last = Reg(h, 0);
            // Register 0 changing three times counts as three replies, so the record buffer holds
            // several monitor blocks.
            Assert.True(ControllerHarness.Until(() => { if (Reg(h, 0) != last) { last = Reg(h, 0); replies++; } return replies >= 3; }, 20000), h.StandinLog.ToString());
            h.Click("btnLine");
            // Going off line wrote the file; Single fails if there are none or several.
            string[] files = Directory.GetFiles(h.Folder.Path, "*.rec", SearchOption.AllDirectories);
            Assert.Single(files);
            // records: 7 date bytes, address, byte count, data; the ones of block 0000 hold register 0008 at bytes 16-17
            byte[] b = File.ReadAllBytes(files[0]);
            System.Collections.Generic.List<int> index = new System.Collections.Generic.List<int>();
            System.Collections.Generic.List<string> u1 = new System.Collections.Generic.List<string>();
            // Each record is 10 header bytes (7 date, 2 address, 1 count) plus the data. A count
            // byte of 0 stands for 256, so a count of 32 moves pos by 42 and a count of 0 moves it
            // by 266.
            for (int pos = 0, n = 0; pos + 10 <= b.Length; pos += 10 + (b[pos + 9] == 0 ? 256 : b[pos + 9]), n++)
            {
                if (b[pos + 7] == 0 && b[pos + 8] == 0)
                {
                    index.Add(n);
                    // Data starts at byte 10 and register 0008 is 8 registers in, so its high byte
                    // is at 10 + 8*2 = 26. The value is read high byte first.
                    u1.Add(((b[pos + 26] << 8) + b[pos + 27]).ToString());
                }
            }
            Assert.True(index.Count >= 2);

            h.Data.loadrecfile(files[0]);
            h.Click("btnPlay");
            Assert.True(((ToolBar)h.Field("toolBar1")).Visible);
            TrackBar tbr = (TrackBar)((ToolBar)h.Field("toolBar1")).Controls[0];
            // The trackbar has one step per record.
            Assert.Equal(h.Data.recarray.Count - 1, tbr.Maximum);
            global::Meter.Meter g = (global::Meter.Meter)h.Field("pnl0a");
            // The step is Count-1, so only the first and last block-0000 records are visited. The
            // step is at least 1 because Count >= 2 is asserted above.
            for (int k = 0; k < index.Count; k += index.Count - 1)
            {
                tbr.Value = index[k];
                // Setting Value from code does not raise Scroll, so the handler is called
                // directly.
                Call(h.Form, "tbrRec_Scroll", tbr, EventArgs.Empty);
                Assert.Equal(u1[k], Reg(h, 8));
                Assert.Equal(Convert.ToDecimal(u1[k]), g.Value);
            }
            ToolBar tb = (ToolBar)h.Field("toolBar1");
            Call(h.Form, "toolBar1_ButtonClick", tb, new ToolBarButtonClickEventArgs((ToolBarButton)h.Field("tbbPlay")));
            Assert.True(ControllerHarness.Until(() => elvalia.Module1.iplayrecno >= 2, 5000));
            Call(h.Form, "toolBar1_ButtonClick", tb, new ToolBarButtonClickEventArgs((ToolBarButton)h.Field("tbbStop")));
            Assert.Equal(0, elvalia.Module1.iplayrecno);
            Assert.False(elvalia.Module1.bplaying);
            Call(h.Form, "toolBar1_ButtonClick", tb, new ToolBarButtonClickEventArgs((ToolBarButton)h.Field("tbbReturn")));
            Assert.False(elvalia.Module1.bplay);
        }
    }

    // a low-battery pre-alarm makes the stand-in write an alarm record; button1 reads the alarm records, button3 lists
    // them (frmAlmRecList: cAlmRecIDtype DateTime); button2 reads the data records, button4 lists them (frmRunRecList)
    [Fact]
    public void AlarmAndRunningRecordsAreReadAndListed()
    {
        using (ControllerHarness h = Online(5063))
        {
            // FC06 0109 (low-battery level) = 300 from a second connection: the battery (27.6 V) is now low
            using (System.Net.Sockets.TcpClient c = new System.Net.Sockets.TcpClient("127.0.0.1", 5063))
                c.GetStream().Write(new byte[] { 0, 1, 0, 0, 0, 6, 1, 6, 1, 9, 1, 44 }, 0, 12);
            // The frame sent above is Modbus TCP: transaction 1, protocol 0, length 6, unit 1,
            // function 6, register 0x0109, value 1*256 + 44 = 300.
            Assert.True(ControllerHarness.Until(() => h.StandinLog.ToString().Contains("alarm record 0"), 10000), h.StandinLog.ToString());

            h.Click("button1");
            Assert.True(ControllerHarness.Until(() => h.Data.dsrecords.dtAlarm.Select("PreAlarmCode = 3").Length == 1, 20000), h.StandinLog.ToString());
            // rows stays -1 if the dialog was never handled.
            int rows = -1;
            OnDialog<frmAlmRecList>(f =>
            {
                rows = ((System.Data.DataView)((DataGrid)F(f, "dataGrid1")).DataSource).Count;
                f.Close();
            });
            h.Click("button3");
            Assert.Equal(1, rows);

            h.Click("button2");
            Assert.True(ControllerHarness.Until(() => h.Data.dsDataRec.Tables[0].Rows.Count > 0, 20000), h.StandinLog.ToString());
            rows = -1;
            OnDialog<frmRunRecList>(f =>
            {
                rows = f.dataGrid1.BindingContext[f.dataGrid1.DataSource, f.dataGrid1.DataMember].Count;
                f.Close();
            });
            h.Click("button4");
            Assert.Equal(h.Data.dsDataRec.Tables[0].Rows.Count, rows);
        }
    }
}
