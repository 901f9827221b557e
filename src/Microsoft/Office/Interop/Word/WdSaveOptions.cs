/*
 * Local copy of the Word save-options enum, matched to the type library type so Word interop calls
 * accept it.
 */
namespace Microsoft.Office.Interop.Word {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///_WdSaveOptions
    ///</summary>
    [TypeIdentifierAttribute("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdSaveOptions")]
    public enum WdSaveOptions {

        wdDoNotSaveChanges = 0,
    }
}
