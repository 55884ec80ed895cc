static class Program
{
    [System.STAThread]
    static void Main()
    {
        AppFunctionClassThing.MyAppMainFunction();
    }
}
