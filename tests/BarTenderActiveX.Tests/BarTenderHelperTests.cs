using System;
using System.IO;
using Xunit;

namespace BarTenderActiveX.Tests
{
    public class BarTenderHelperTests
    {
        private const string Label = "{\"BarCode\":\"R2026-0001\",\"Color\":\"Navy\",\"Meter\":\"50\"}";

        [Fact]
        public void PrintFillsTheFormatAndPrintsItToThePrinter()
        {
            string path = Path.GetTempFileName();
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Assert.True(new BarTenderHelper().Print(path, Label));
            }
            finally
            {
                Console.SetOut(console);
                File.Delete(path);
            }
            string printed = output.ToString();
            Assert.StartsWith("Label " + Path.GetFileName(path) + " to printer", printed);
            Assert.Contains("BarCode=R2026-0001", printed);
            Assert.Contains("Color=Navy", printed);
            Assert.Contains("Meter=50", printed);
        }

        [Fact]
        public void PrintAnswersFalseWhenTheFormatFileIsMissing()
        {
            Assert.False(new BarTenderHelper().Print(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".btw"), Label));
        }

        [Fact]
        public void TestPrintAnswersTheBarCode()
        {
            Assert.Equal("R2026-0001", new BarTenderHelper().TestPrint(Label));
        }
    }
}
