/*
 * Tests that build Modbus frames with sendingdata, and tests that round-trip setupdata, calculated
 * rows and recorded replies through frmData. Each frmData test runs inside a TempDataFolder, which
 * copies the shipped data folder into a fresh temporary folder and makes it the current directory
 * until disposal. Test parallelization is turned off for the assembly, which matters because the
 * current directory is shared by the whole process.
 */
using System;
using System.IO;
using Meter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DataModelTests
{
    // sendingdata frames worked out by hand: Modbus CRC-16 low byte first, MBAP with transaction id
    [Fact]
    public void SendingdataFramesRtuAndTcp()
    {
        Assert.Equal("01-03-00-00-00-0A-C5-CD", BitConverter.ToString(new sendingdata(1, 0, 10).Data));
        // Write form (id, start, count, data): the data bytes {0x0A, 0} go out as 00-0A, so each
        // register's bytes are swapped into big-endian order.
        Assert.Equal("01-10-00-01-00-01-02-00-0A-27-86", BitConverter.ToString(new sendingdata(1, 1, 1, new byte[] { 0x0A, 0 }).Data));
        // Adding a transaction id gives a TCP frame with no CRC: MBAP 00-07 transaction, 00-00
        // protocol, 00-06 length, then unit 1, FC03, start 01-00, count 00-02.
        Assert.Equal("00-07-00-00-00-06-01-03-01-00-00-02", BitConverter.ToString(new sendingdata(1, 0x100, 2, 7).Data));
        // MBAP length 9 = unit 1 + function 1 + start 2 + count 2 + byte count 1 + data 2; the
        // data 34,12 is swapped to 12-34 as in the RTU write.
        Assert.Equal("01-02-00-00-00-09-01-10-01-00-00-01-02-12-34", BitConverter.ToString(new sendingdata(1, 0x100, 1, 0x102, new byte[] { 0x34, 0x12 }).Data));
    }

    // setupdata.xml goes through dsSys with its keys and back to the file
    [Fact]
    public void SetupdataRoundTripKeepsKeys()
    {
        using (new TempDataFolder())
        {
            frmData data = new frmData();
            // Find with two values only works on a two-column primary key, so this shows that the
            // keys survived loading.
            Assert.NotNull(data.dssys.dtAdr.Rows.Find(new object[] { "GU331A", "M00" }));
            Assert.NotNull(data.dssys.data_address.Rows.Find("GU331A"));
            data.dssys.dtAdr.Rows.Find(new object[] { "GU331A", "M00" })["cNameEn"] = "Changed";
            data.savedata();
            // A second instance reads the file written by savedata, so the changed name proves the
            // round trip.
            frmData data2 = new frmData();
            Assert.Equal("Changed", data2.dssys.dtAdr.Rows.Find(new object[] { "GU331A", "M00" })["cNameEn"]);
            Assert.NotNull(data2.dssys.dtLamp.Rows.Find(new object[] { "GU331A", "00" }));
        }
    }

    // a calculated row (bTotal, cCal) through getdata: register values, a negative one after * and after -
    [Fact]
    public void CalculatedRowTakesNegativeRegisterValues()
    {
        using (new TempDataFolder())
        {
            frmData data = new frmData { controller_type = "GU331A" };
            System.Data.DataRow row = data.dssys.dtAdr.Rows.Find(new object[] { "GU331A", "M00" });
            row["bTotal"] = true;
            row["iAdr0"] = 900;
            row["iAdr1"] = 901;
            data.htRead["900"] = "3";
            // 65534 is -2 as a signed 16-bit value: 3*-2 = -6, 3-(-2) = 5, 3+(-2)*2 = -1, and 2^-2
            // = 0.25.
            data.htRead["901"] = "65534"; // -2
            foreach (string[] c in new[] { new[] { "V0*V1", "-6" }, new[] { "V0-V1", "5" }, new[] { "V0+V1*2", "-1" }, new[] { "POW(2,V1)", "0.25" } })
            {
                row["cCal"] = c[0];
                data.getdata();
                Assert.Equal(decimal.Parse(c[1], System.Globalization.CultureInfo.InvariantCulture), row["dValue"]);
            }
        }
    }

    // a monitor reply recorded to a .rec file is read back and replayed into htRead
    [Fact]
    public void RecordedReplyReplaysIntoHtRead()
    {
        using (TempDataFolder folder = new TempDataFolder())
        {
            frmData data = new frmData();
            data.definedtdatarec();
            // The reply for start address 0x0100 (256) carries byte count 4 and the registers
            // 0x1234 = 4660 and 0x0007 = 7, which land at 256 and 257.
            data.recdatasave("0100", new byte[] { 1, 3, 4, 0x12, 0x34, 0, 7, 0, 0 });
            data.saverecdata();
            string file = Directory.GetFiles(folder.Path, "*.rec", SearchOption.AllDirectories)[0];
            data.htRead.Clear();
            data.loadrecfile(file);
            Assert.Equal(1, data.recarray.Count);
            readrecdata rec = data.recarray.get_Itemindex(0);
            rec.readdata();
            Assert.Equal("4660", data.htRead["256"]);
            Assert.Equal("7", data.htRead["257"]);
            Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd"), rec.cDateTime);
        }
    }
}

/// <summary>A temporary working folder holding a copy of the Controller's shipped data folder.</summary>
public class TempDataFolder : IDisposable
{
    public readonly string Path;
    private readonly string old = Directory.GetCurrentDirectory();

    public TempDataFolder()
    {
        Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ctl" + Guid.NewGuid().ToString("N"));
        string shipped = AppDomain.CurrentDomain.BaseDirectory;
        // Walks up the parent directories from the test binaries until one of them contains
        // Controller/data.
        while (!Directory.Exists(System.IO.Path.Combine(shipped, "Controller/data")))
            shipped = System.IO.Path.GetDirectoryName(shipped.TrimEnd('/'));
        shipped = System.IO.Path.Combine(shipped, "Controller/data");
        Directory.CreateDirectory(System.IO.Path.Combine(Path, "data"));
        Directory.CreateDirectory(System.IO.Path.Combine(Path, "Language"));
        foreach (string f in Directory.GetFiles(shipped))
            File.Copy(f, System.IO.Path.Combine(Path, "data", System.IO.Path.GetFileName(f)));
        // From here on, relative paths resolve inside the copy until Dispose.
        Directory.SetCurrentDirectory(Path);
    }

    public void Dispose()
    {
        // Restores the directory first, so the folder being deleted is no longer the current
        // directory.
        Directory.SetCurrentDirectory(old);
        Directory.Delete(Path, true);
    }
}
