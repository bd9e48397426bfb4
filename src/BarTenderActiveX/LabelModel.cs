/*
 * Holds the label fields that Print reads from JSON, one string property per named substring in
 * the format.
 */
namespace BarTenderActiveX
{
    public class LabelModel
    {
        /// <summary>
        /// Json.NET binds JSON keys to these names, and a key missing from the JSON leaves its
        /// property null.
        /// </summary>
        public string BarCode { get; set; }

        public string Color { get; set; }

        public string Date { get; set; }

        public string EPC { get; set; }

        public string Fabric { get; set; }

        public string Grade { get; set; }

        public string GrossWT { get; set; }

        public string Lot { get; set; }

        public string Meter { get; set; }

        public string NetWT { get; set; }

        public string No { get; set; }

        public string Order { get; set; }

        public string QC { get; set; }

        public string UHFUSER { get; set; }

        public string Width { get; set; }

        public string WkNo { get; set; }
        public string WT { get; set; }

        public string YD { get; set; }
    }
}
