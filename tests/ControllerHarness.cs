using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Meter;

/// <summary>
/// The Controller as Main starts it, on a copy of the shipped data folder, beside the stand-in
/// generator-set controller (stubs/GensetController) started as a process on 127.0.0.1.
/// </summary>
public class ControllerHarness : IDisposable
{
    public readonly TempDataFolder Folder = new TempDataFolder();
    public elvalia.Form1 Form;
    public frmData Data;
    Process standin;
    public readonly System.Text.StringBuilder StandinLog = new System.Text.StringBuilder();

    /// <summary>Writes a setup.ini value before the form starts.</summary>
    public void Ini(string section, string key, string value)
    {
        // Writes to the copy's setup.ini, so the shipped data folder is never changed.
        frmData.WritePrivateProfileString(section, key, value, Path.Combine(Folder.Path, "data/setup.ini"));
    }

    /// <summary>Starts the stand-in with its options (e.g. "--listen 5020") and waits for its first line.</summary>
    public void StartStandin(string options)
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        // Walks up from the test binaries until it reaches the folder that holds
        // stubs/GensetController.
        while (!Directory.Exists(Path.Combine(dir, "stubs/GensetController")))
            dir = Path.GetDirectoryName(dir.TrimEnd('/'));
        ProcessStartInfo psi = new ProcessStartInfo("mono", Path.Combine(dir, "stubs/GensetController/bin/Debug/net48/GensetController.exe") + " " + options);
        psi.UseShellExecute = false;
        psi.RedirectStandardOutput = true;
        standin = Process.Start(psi);
        // Runs on a thread other than the test's, hence the lock. The null Data that comes at the
        // end of output adds an empty line.
        standin.OutputDataReceived += (s, e) => { lock (StandinLog) StandinLog.AppendLine(e.Data); };
        standin.BeginOutputReadLine();
        Until(() => StandinLog.Length > 0, 10000);
    }

    /// <summary>Creates Form1 as Main does and runs its Load.</summary>
    public elvalia.Form1 Start()
    {
        // UserClient's events are static: only this Form may listen (Forms of earlier tests stay subscribed)
        foreach (string e in new[] { "onLineReceived", "onNoline" })
            typeof(UserClient).GetField(e, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        Form = new elvalia.Form1();
        Form.Show();
        Data = (frmData)Field("frmdata");
        return Form;
    }

    public object Field(string name)
    {
        // Reads private fields as well. An unknown name gives null from GetField and then throws.
        return typeof(elvalia.Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
    }

    public void Click(string button)
    {
        ((Button)Field(button)).PerformClick();
    }

    /// <summary>Runs the message loop until the condition holds; false on time-out.</summary>
    public static bool Until(Func<bool> condition, int ms)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (!condition())
        {
            if (sw.ElapsedMilliseconds > ms)
                return false;
            // Pumps the form's events (timers, controls) while waiting. A condition already true
            // returns without any wait.
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return true;
    }

    public void Dispose()
    {
        // in NET mode the form's listeners bind 502 a second after Load: wait for them before stopping
        if (Form != null && "NET".Equals(Field("gcLineType")) && Until(() => Field("rtulistener") != null, 3000))
            Thread.Sleep(300);
        // The listener is stopped before the form is disposed. Errors are swallowed so that the
        // Kill and the folder cleanup below still run.
        try { if (Form != null) { ((System.Net.Sockets.TcpListener)Field("rtulistener"))?.Stop(); ((Thread)Field("rtulistenerThread"))?.Abort(); Form.Dispose(); } } catch (Exception) { } // frees 502
        if (standin != null && !standin.HasExited)
            standin.Kill();
        Folder.Dispose();
    }
}
