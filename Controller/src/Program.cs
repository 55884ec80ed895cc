using System.Windows.Forms;

static class Program
{
    /// <summary>
    /// Windows Forms expects the UI thread to run in a single-threaded COM apartment.
    /// </summary>
    [System.STAThread]
    static void Main()
    {
        // Run blocks until Form1 closes.
        Application.Run(new elvalia.Form1());
    }
}
