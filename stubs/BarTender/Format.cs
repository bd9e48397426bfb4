// Stand-in for a format opened by the label program's automation server: it keeps the sub-string values it is
// given, and "prints" them to standard output instead of to a printer.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;

namespace BarTender
{
    public class Format : IBtFormat
    {
        private readonly string _fileName;
        private readonly OrderedDictionary _subStrings = new OrderedDictionary();

        public Format(string fileName)
        {
            _fileName = fileName;
        }

        public PrintSetup PrintSetup { get; } = new PrintSetup();

        public void SetNamedSubStringValue(string SubStringName, string Value)
        {
            _subStrings[SubStringName] = Value;
        }

        public int PrintOut(bool ShowStatusWindow = false, bool ShowPrintDialog = false)
        {
            Console.WriteLine("Label {0} to {1}", Path.GetFileName(_fileName), PrintSetup.PrintToFile ? "file" : "printer");
            foreach (DictionaryEntry subString in _subStrings)
                Console.WriteLine("{0}={1}", subString.Key, subString.Value);
            return 0;
        }
    }
}
