/*
 * Lists the parts of a Word document that a print-out can cover: the whole document, the
 * selection, the current page, a from-to span or a range of pages.
 */
namespace Microsoft.Office.Interop.Word {
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using Microsoft.Office.Interop;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;



    /// <summary>
    ///_WdPrintOutRange
    ///</summary>
    [TypeIdentifierAttribute("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdPrintOutRange")]
    [GuidAttribute("64DC8298-B347-32EE-BB16-96C885822088")]
    public enum WdPrintOutRange {

        wdPrintAllDocument,

        wdPrintSelection,

        wdPrintCurrentPage,

        /// <summary>
        /// Members are numbered implicitly from 0, so wdPrintFromTo is 3 and wdPrintRangeOfPages is
        /// 4.
        /// </summary>
        wdPrintFromTo,

        wdPrintRangeOfPages,
    }
}
