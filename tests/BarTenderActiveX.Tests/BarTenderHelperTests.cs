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
            int running = BarTender.Application.Running;
            try
            {
                Assert.True(new BarTenderHelper().Print(path, Label));
            }
            finally
            {
                // Restoring standard output in finally keeps a failed assertion from sending later
                // output into this buffer.
                Console.SetOut(console);
                File.Delete(path);
            }
            Assert.Equal(running, BarTender.Application.Running);
            string printed = output.ToString();
            // "to printer" shows that Print left PrintToFile false.
            Assert.StartsWith("Label " + Path.GetFileName(path) + " to printer", printed);
            Assert.Contains("BarCode=R2026-0001", printed);
            Assert.Contains("Color=Navy", printed);
            Assert.Contains("Meter=50", printed);
        }

        [Fact]
        public void PrintAnswersFalseWhenTheFormatFileIsMissing()
        {
            int running = BarTender.Application.Running;
            Assert.False(new BarTenderHelper().Print(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".btw"), Label));
            Assert.Equal(running, BarTender.Application.Running);
        }

        [Fact]
        public void TestPrintAnswersTheBarCode()
        {
            Assert.Equal("R2026-0001", new BarTenderHelper().TestPrint(Label));
        }

        /// <summary>
        /// IDispatch should report option 1 as enabled and the second interface option 2, while any
        /// other interface gets E_NOINTERFACE and nothing enabled.
        /// </summary>
        [Theory]
        [InlineData("00020400-0000-0000-C000-000000000046", 0, 1)]
        [InlineData("37D84F60-42CB-11CE-8135-00AA004BB851", 0, 2)]
        [InlineData("00000000-0000-0000-C000-000000000046", unchecked((int)0x80004002), 0)]
        public void GetInterfaceSafetyOptionsAnswersPerInterface(string iid, int answer, int enabled)
        {
            Guid riid = new Guid(iid);
            int supported = 0;
            int enabledOptions = 0;
            Assert.Equal(answer, new BarTenderHelper().GetInterfaceSafetyOptions(ref riid, ref supported, ref enabledOptions));
            Assert.Equal(enabled, enabledOptions);
        }

        /// <summary>
        /// Option 1 is accepted with 0, but option 2 on IDispatch gets E_FAIL.
        /// </summary>
        [Theory]
        [InlineData(1, 0)]
        [InlineData(2, unchecked((int)0x80004005))]
        public void SetInterfaceSafetyOptionsForIDispatchAllowsOnlyTheCallerOption(int option, int answer)
        {
            Guid riid = new Guid("00020400-0000-0000-C000-000000000046");
            Assert.Equal(answer, new BarTenderHelper().SetInterfaceSafetyOptions(ref riid, option, option));
        }
    }
}
