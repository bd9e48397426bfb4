// Stand-in for the label program's automation server: opens a format file that exists, as the real server does.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace BarTender
{
    public class Formats : IBtFormats
    {
        private readonly List<Format> _formats = new List<Format>();

        public Format Open(string FileName, bool CloseOutFirstFormat = false, string UsePrinter = "")
        {
            if (!File.Exists(FileName))
                throw new FileNotFoundException("Format file not found", FileName);
            Format format = new Format(FileName);
            _formats.Add(format);
            return format;
        }

        public IEnumerator GetEnumerator()
        {
            return _formats.GetEnumerator();
        }
    }
}
