/*
 * Declares the COM dual interface for an opened label format. BarTenderHelper.Print uses it in a
 * fixed order: it fills named substrings with SetNamedSubStringValue, turns off file output
 * through PrintSetup, then calls PrintOut.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BarTender
{
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("A27F12A1-4305-11D2-BE48-004005A04EDF")]
    public interface IBtFormat
    {
        /// <summary>
        /// DispId values must match the dispatch numbers the COM server uses; a changed number
        /// sends the call to another member.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int PrintOut([In] bool ShowStatusWindow=false, [In] bool ShowPrintDialog=false);
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetNamedSubStringValue([MarshalAs(UnmanagedType.BStr), In] string SubStringName, [MarshalAs(UnmanagedType.BStr), In] string Value);

        [DispId(38)]
        PrintSetup PrintSetup { [DispId(38)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
