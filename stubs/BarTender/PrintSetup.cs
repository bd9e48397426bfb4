// Stand-in for the print settings of a format in the label program's automation server.
namespace BarTender
{
    public class PrintSetup
    {
        public bool PrintToFile { get; set; }
    }
}
