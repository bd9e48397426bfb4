/*
 * Defines a COM-visible helper that a scripting host calls to print labels. The IObjectSafety
 * methods answer the host's per-interface option queries from two boolean fields. Print parses a
 * JSON string into a LabelModel, copies its eighteen fields into named substrings of a BarTender
 * format file and prints it. Each Print call creates its own BarTender application object and
 * quits it in a finally block, so no print state carries over between calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace BarTenderActiveX
{
    /// <summary>
    /// PreserveSig keeps the raw HRESULT as the int return instead of turning failures into
    /// exceptions.
    /// </summary>
    [ComImport]
    [Guid("CB5BDC81-93C1-11CF-8F20-00805F2CD064")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IObjectSafety
    {
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetInterfaceSafetyOptions(
            ref Guid riid,
            [MarshalAs(UnmanagedType.U4)]ref int pdwSupportedOptions,
            [MarshalAs(UnmanagedType.U4)]ref int pdwEnabledOptions);

        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int SetInterfaceSafetyOptions(
            ref Guid riid,
            [MarshalAs(UnmanagedType.U4)]int dwOptionSetMask,
            [MarshalAs(UnmanagedType.U4)]int dwEnabledOptions);
    }

    [Guid("BB8C1575-E2D1-4B43-8C57-298A4C0AA222")]
    public class BarTenderHelper : IObjectSafety
    {

        /// <summary>
        /// These IDs use the upper-case braced form so they match the normalized riid strings in
        /// the switch statements.
        /// </summary>
        private const string _IID_IDispatch = "{00020400-0000-0000-C000-000000000046}";
        private const string _IID_IDispatchEx = "{A6EF9860-C720-11D0-9337-00A0C90DCAA9}";
        private const string _IID_IPersistStorage = "{0000010A-0000-0000-C000-000000000046}";
        private const string _IID_IPersistStream = "{00000109-0000-0000-C000-000000000046}";
        private const string _IID_IPersistPropertyBag = "{37D84F60-42CB-11CE-8135-00AA004BB851}";

        private const int INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001;
        private const int INTERFACESAFE_FOR_UNTRUSTED_DATA = 0x00000002;

        private const int S_OK = 0;
        private const int E_FAIL = unchecked((int)0x80004005);
        private const int E_NOINTERFACE = unchecked((int)0x80004002);

        /// <summary>
        /// Nothing in this class assigns these fields, so both stay true and each known interface
        /// gets its flag.
        /// </summary>
        private bool _fSafeForScripting = true;
        private bool _fSafeForInitializing = true;

        /// <summary>
        /// Supported options are set to both flags before the switch, even for an unknown IID.
        /// E_FAIL is only a starting value, because every switch branch replaces it.
        /// </summary>
        public int GetInterfaceSafetyOptions(ref Guid riid, ref int pdwSupportedOptions, ref int pdwEnabledOptions)
        {
            int retval = E_FAIL;

            // Guid.ToString("B") gives lower-case hex in braces, so the value must be upper-cased
            // for the case labels to match.
            string iid = riid.ToString("B").ToUpperInvariant();
            pdwSupportedOptions = INTERFACESAFE_FOR_UNTRUSTED_CALLER | INTERFACESAFE_FOR_UNTRUSTED_DATA;

            switch (iid)
            {
                case _IID_IDispatch:
                case _IID_IDispatchEx:
                    retval = S_OK;
                    pdwEnabledOptions = 0;
                    if (_fSafeForScripting == true)
                        pdwEnabledOptions = INTERFACESAFE_FOR_UNTRUSTED_CALLER;
                    break;
                case _IID_IPersistStorage:
                case _IID_IPersistStream:
                case _IID_IPersistPropertyBag:
                    retval = S_OK;
                    pdwEnabledOptions = 0;
                    if (_fSafeForInitializing == true)
                        pdwEnabledOptions = INTERFACESAFE_FOR_UNTRUSTED_DATA;
                    break;
                // An unknown interface leaves pdwEnabledOptions as the caller passed it.
                default:
                    retval = E_NOINTERFACE;
                    break;
            }

            return retval;
        }

        /// <summary>
        /// Returns S_OK only when the masked options equal the single flag for that interface group
        /// and its field is true; otherwise E_FAIL stays. For example, mask 3 with enabled 1 on
        /// IDispatch gives 1 &amp; 3 = 1, which matches. Enabled 3 gives 3, which fails.
        /// </summary>
        public int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions)
        {
            int retval = E_FAIL;

            string iid = riid.ToString("B").ToUpperInvariant();

            switch (iid)
            {
                case _IID_IDispatch:
                case _IID_IDispatchEx:
                    if (((dwEnabledOptions & dwOptionSetMask) == INTERFACESAFE_FOR_UNTRUSTED_CALLER) && (_fSafeForScripting == true))
                        retval = S_OK;
                    break;
                case _IID_IPersistStorage:
                case _IID_IPersistStream:
                case _IID_IPersistPropertyBag:
                    if (((dwEnabledOptions & dwOptionSetMask) == INTERFACESAFE_FOR_UNTRUSTED_DATA) && (_fSafeForInitializing == true))
                        retval = S_OK;
                    break;
                default:
                    retval = E_NOINTERFACE;
                    break;
            }

            return retval;
        }

        /// <summary>
        /// Returns true only if every step ran without throwing; the int from PrintOut is not
        /// checked. Bad JSON, null data or a JSON null (model null, failing at the first property
        /// read) all yield false.
        /// </summary>
        public bool Print(string path, string data)
        {
            BarTender.Application app = null;
            try
            {
                LabelModel model = JsonConvert.DeserializeObject<LabelModel>(data);

                // The application is created after parsing, so bad JSON fails before BarTender
                // starts and app is still null for the finally check.
                app = new BarTender.Application();
                BarTender.Format format = app.Formats.Open(path, true, "");
                format.SetNamedSubStringValue("BarCode", model.BarCode);
                format.SetNamedSubStringValue("Color", model.Color);
                format.SetNamedSubStringValue("Date", model.Date);
                format.SetNamedSubStringValue("EPC", model.EPC);
                format.SetNamedSubStringValue("Fabric", model.Fabric);
                format.SetNamedSubStringValue("Grade", model.Grade);
                format.SetNamedSubStringValue("GrossWT", model.GrossWT);
                format.SetNamedSubStringValue("Lot", model.Lot);
                format.SetNamedSubStringValue("Meter", model.Meter);
                format.SetNamedSubStringValue("NetWT", model.NetWT);
                format.SetNamedSubStringValue("No", model.No);
                format.SetNamedSubStringValue("Order", model.Order);
                format.SetNamedSubStringValue("QC", model.QC);
                format.SetNamedSubStringValue("UHFUSER", model.UHFUSER);
                format.SetNamedSubStringValue("Width", model.Width);
                format.SetNamedSubStringValue("WkNo", model.WkNo);
                format.SetNamedSubStringValue("WT", model.WT);
                format.SetNamedSubStringValue("YD", model.YD);
                // Output goes to the printer, not a file, and PrintOut runs with no status window
                // and no dialog.
                format.PrintSetup.PrintToFile = false;
                format.PrintOut(false, false);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Quit runs on success and on failure.
                if (app != null)
                    app.Quit();
            }
        }

        /// <summary>
        /// Parses the JSON and returns its BarCode without starting BarTender. Unlike Print, it
        /// catches nothing, so invalid JSON throws to the caller.
        /// </summary>
        public string TestPrint(string str)
        {
            LabelModel model = JsonConvert.DeserializeObject<LabelModel>(str);
            return model.BarCode;
        }
    }
}
