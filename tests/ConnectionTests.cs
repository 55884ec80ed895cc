using Xunit;

public class ConnectionTests
{
    // NET, PC as client: Line connects to the stand-in and the monitor values reach htRead
    [Fact]
    public void NetClientConnectsAndMonitors()
    {
        using (ControllerHarness h = new ControllerHarness())
        {
            h.Ini("Modem", "PhoneNumber", "127.0.0.1:5021");
            h.Ini("Monitor", "MonitorTime", "1");
            h.StartStandin("--listen 5021");
            h.Start();
            h.Click("btnLine");
            Assert.True(ControllerHarness.Until(() => h.Data.htRead.ContainsKey("0") && h.Data.htRead["0"].ToString() != "0", 20000), h.StandinLog.ToString());
        }
    }
}
