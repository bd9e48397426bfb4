// Stand-in for the label program's automation server, which can't run here: each instance stands for a running
// label program, counted in Running until it quits, and hands out the formats it opens.
namespace BarTender
{
    public class Application
    {
        public Application()
        {
            Running++;
        }

        public static int Running { get; private set; }

        public Formats Formats { get; } = new Formats();

        public void Quit()
        {
            Running--;
        }
    }
}
