/*
 * Local copy of the Word print-out item enum, tied to the Word type library by TypeIdentifier so
 * COM calls accept it.
 */
namespace Microsoft.Office.Interop.Word {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///_WdPrintOutItem
    ///</summary>
    [TypeIdentifierAttribute("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdPrintOutItem")]
    public enum WdPrintOutItem {

        wdPrintDocumentContent = 0,
    }
}
