/*
 * Lists which pages of a Word document a print-out covers: all pages, odd pages only or even pages
 * only.
 */
namespace Microsoft.Office.Interop.Word {
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using Microsoft.Office.Interop;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;



    /// <summary>
    ///_WdPrintOutPages
    ///</summary>
    [TypeIdentifierAttribute("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdPrintOutPages")]
    [GuidAttribute("359EAB69-7EA9-3179-B5D8-808A3CA74365")]
    public enum WdPrintOutPages {

        /// <summary>
        /// The members take the implicit values 0, 1 and 2 in order, so reordering them changes
        /// their numbers.
        /// </summary>
        wdPrintAllPages,

        wdPrintOddPagesOnly,

        wdPrintEvenPagesOnly,
    }
}
