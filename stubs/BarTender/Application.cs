// Stand-in for the label program's automation server, which can't run here: it hands out the formats it opens.
namespace BarTender
{
    public class Application
    {
        public Formats Formats { get; } = new Formats();
    }
}
