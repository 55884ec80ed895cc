using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>Each connection mode of the Controller against the stand-in (stubs/GensetController).
/// COM and MODEM need the stand-in's libptyshim.so preloaded into the test process (.ci/test does it).</summary>
public class ConnectionTests
{
    // NET, PC as client: Line connects to the stand-in
    [Fact]
    public void NetClientConnectsAndMonitors()
    {
        using (ControllerHarness h = new ControllerHarness())
        {
            h.Ini("Modem", "PhoneNumber", "127.0.0.1:5024");
            h.StartStandin("--listen 5024");
            MonitorCommandDisconnect(h, true, "closed");
        }
    }

    // NET, PC listening on 502 (from Load on): the stand-in dials in, no Line needed
    [Fact]
    public void NetListenerOn502TakesTheDialIn()
    {
        using (ControllerHarness h = new ControllerHarness())
        {
            h.Ini("Modem", "PhoneNumber", "127.0.0.1:5022");
            h.Ini("Monitor", "MonitorTime", "1");
            h.Start();
            Assert.True(ControllerHarness.Until(() => h.Field("rtulistener") != null, 5000), "port 502 is taken");
            h.StartStandin("--dial 127.0.0.1:502");
            MonitorCommandDisconnect(h, false, "closed");
        }
    }

    // COM: the pseudo-terminal linked as COM1 in the working folder
    [Fact]
    public void ComConnectsAndMonitors()
    {
        using (ControllerHarness h = new ControllerHarness())
        {
            h.Ini("Modem", "LineMode", "COM");
            StartSerial(h);
            MonitorCommandDisconnect(h, true, null);
            Assert.False(((System.IO.Ports.SerialPort)h.Field("serialport1")).IsOpen);
        }
    }

    // MODEM: Hayes dialling, CONNECT, then Modbus RTU; Line again hangs up; a new number while online hangs up
    // with no poll after it (a monitor tick queued during the hang-up is dropped), and the next Line dials it
    [Fact]
    public void ModemDialsMonitorsAndHangsUp()
    {
        using (ControllerHarness h = new ControllerHarness())
        {
            h.Ini("Modem", "LineMode", "MODEM");
            h.Ini("Modem", "PhoneNumber", "5551234");
            StartSerial(h);
            MonitorCommandDisconnect(h, true, "NO CARRIER");
            Assert.Contains("modem -> CONNECT 9600 (dialled 5551234)", h.StandinLog.ToString());
            h.Click("btnLine");
            Assert.True(ControllerHarness.Until(() => elvalia.Module1.bline, 30000), Log(h));
            int at = Log(h).Length;
            ((TextBox)h.Field("txtPhoneNumber")).Text = "5559876";
            ControllerHarness.Until(() => false, 3000);
            Assert.DoesNotContain("FC03", Log(h).Substring(Log(h).IndexOf("NO CARRIER", at)));
            Assert.Equal("Telephone number has changed", ((TextBox)h.Field("txtStaus")).Text);
            h.Click("btnLine");
            Assert.True(ControllerHarness.Until(() => Log(h).Contains("(dialled 5559876)"), 20000), Log(h));
        }
    }

    // CLIENT: through the relay server to RTU 10010
    [Fact]
    public void ClientConnectsThroughTheRelay()
    {
        using (ControllerHarness h = new ControllerHarness())
        {
            h.Ini("Modem", "LineMode", "CLIENT");
            h.Ini("CLIENT", "ServerPort", "5023");
            h.StartStandin("--relay 5023");
            MonitorCommandDisconnect(h, true, "disconnect request");
        }
    }

    // CLIENT: UserClient splits what it reads into the relay's messages by their length, however TCP cuts them
    [Fact]
    public void ClientSplitsRelayMessagesByLength()
    {
        System.Net.Sockets.TcpListener server = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        server.Start();
        Meter.UserClient.cServer = "127.0.0.1";
        Meter.UserClient.iport = ((System.Net.IPEndPoint)server.LocalEndpoint).Port;
        System.Collections.Generic.List<string> got = new System.Collections.Generic.List<string>();
        Meter.UserClient.LineReceived take = (c, data, buffer, n) => { lock (got) got.Add(System.BitConverter.ToString(buffer, 0, n)); };
        Meter.UserClient.onLineReceived += take;
        try
        {
            Meter.UserClient.runconnect();
            using (System.Net.Sockets.Socket relay = server.AcceptSocket())
            {
                byte[] a = Message(1, 3, 2, 0, 7), b = Message(1, 3, 2, 0, 8);
                relay.Send(a.Concat(b).Concat(b.Take(10)).ToArray());
                System.Threading.Thread.Sleep(300);
                relay.Send(b.Skip(10).ToArray());
                Assert.True(ControllerHarness.Until(() => { lock (got) return got.Count >= 3; }, 5000), string.Join(" ", got));
                Assert.Equal(new[] { "01-03-02-00-07", "01-03-02-00-08", "01-03-02-00-08" }, got);
            }
        }
        finally
        {
            Meter.UserClient.onLineReceived -= take;
            Meter.UserClient.close();
            server.Stop();
        }
    }

    // a relay message with command 0 (Modbus): 16-byte header, length in bytes 14-15, then the payload
    static byte[] Message(params byte[] payload)
    {
        byte[] m = new byte[16 + payload.Length];
        m[15] = (byte)payload.Length;
        payload.CopyTo(m, 16);
        return m;
    }

    static void StartSerial(ControllerHarness h)
    {
        string com1 = Path.Combine(h.Folder.Path, "COM1");
        h.StartStandin("--serial " + com1);
        Assert.True(ControllerHarness.Until(() => File.Exists(com1), 10000));
    }

    /// <summary>Connects (Line), waits for the lamp buttons to show the stand-in's lamp register, presses Stop
    /// and sees the command register written and the lamps follow, then Line again disconnects.</summary>
    static void MonitorCommandDisconnect(ControllerHarness h, bool clickLine, string afterDisconnect)
    {
        if (h.Form == null)
        {
            h.Ini("Monitor", "MonitorTime", "1");
            h.Start();
        }
        if (clickLine)
            h.Click("btnLine");
        Button load = (Button)h.Field("btnCont"), stop = (Button)h.Field("btnStop");
        Hashtable lit = (Hashtable)h.Field("htbtnImage2");
        Assert.True(ControllerHarness.Until(() => load.BackgroundImage == lit["00"] && stop.BackgroundImage != lit["05"], 30000), Log(h));
        Assert.NotEqual("0", h.Data.htRead["0"]);
        Meter.gbLamp status = ((Hashtable)h.Field("htMeters")).Values.OfType<Meter.gbLamp>().First(g => g.GetType() == typeof(Meter.gbLamp));
        Assert.Equal(System.Drawing.Color.Lime, status.listView1.Items[0].BackColor); // Mains normal, bit 7 of 0x0042
        h.Click("btnStop");
        Assert.True(ControllerHarness.Until(() => Log(h).Contains("command register = 0x0020 (stop)"), 20000), Log(h));
        Assert.True(ControllerHarness.Until(() => stop.BackgroundImage == lit["05"] && load.BackgroundImage != lit["00"], 20000), Log(h));
        int at = Log(h).Length;
        h.Click("btnLine");
        Assert.True(ControllerHarness.Until(() => !elvalia.Module1.bline && (afterDisconnect == null || Log(h).IndexOf(afterDisconnect, at) >= 0), 20000), Log(h));
    }

    static string Log(ControllerHarness h)
    {
        lock (h.StandinLog)
            return h.StandinLog.ToString();
    }
}
