/*
 * Declares the COM collection of label formats, enumerable through IEnumerable. Its Open loads a
 * format file and returns it as a Format, which BarTenderHelper.Print reaches through
 * Application.Formats.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BarTender
{
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("66E43561-4379-11d2-B7D3-00104B639F6F")]
    public interface IBtFormats : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)]
        Format Open([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] bool CloseOutFirstFormat=false, [In, MarshalAs(UnmanagedType.BStr)] string UsePrinter="");
    }
}
