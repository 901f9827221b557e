/*
 * Local copy of the Word save-format enum, identified with the Word type library's type so it can
 * be passed straight to COM.
 */
namespace Microsoft.Office.Interop.Word {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///_WdSaveFormat
    ///</summary>
    [TypeIdentifierAttribute("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdSaveFormat")]
    public enum WdSaveFormat {

        wdFormatDocument = 0,

        /// <summary>
        /// The format value Word uses for the XML-based document format.
        /// </summary>
        wdFormatXMLDocument = 12,
    }
}
