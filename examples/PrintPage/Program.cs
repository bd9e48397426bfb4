// Does the web page's part: creates the control, asks whether it may be scripted, then prints a label.
// Usage: PrintPage <format file> <label JSON>
using System;
using BarTenderActiveX;

namespace PrintPage
{
    public static class Program
    {
        private static readonly Guid IID_IDispatch = new Guid("00020400-0000-0000-C000-000000000046");
        private const int INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001;

        public static int Main(string[] args)
        {
            BarTenderHelper control = new BarTenderHelper();
            Guid riid = IID_IDispatch;
            Console.WriteLine("Safe for scripting: 0x{0:X8}", control.SetInterfaceSafetyOptions(ref riid, INTERFACESAFE_FOR_UNTRUSTED_CALLER, INTERFACESAFE_FOR_UNTRUSTED_CALLER));
            Console.WriteLine("TestPrint: {0}", control.TestPrint(args[1]));
            bool printed = control.Print(args[0], args[1]);
            Console.WriteLine("Print: {0}", printed);
            return printed ? 0 : 1;
        }
    }
}
