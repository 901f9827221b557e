using System.Windows.Forms;

namespace ProcessManagement.Forms.CustomControls
{
    /// <summary>
    /// 画面共通のテキストボックス
    /// </summary>
    public class TextBoxEX : TextBox
    {
    }
}
