/*
 * Entry point: initializes AppKit, then runs the application event loop.
 */
using AppKit;

namespace Meter
{
    static class MainClass
    {
        static void Main(string[] args)
        {
            NSApplication.Init();
            NSApplication.Main(args);
        }
    }
}
