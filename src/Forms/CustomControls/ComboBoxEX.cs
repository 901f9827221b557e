using System.Windows.Forms;

namespace ProcessManagement.Forms.CustomControls
{
    /// <summary>
    /// 画面共通のコンボボックス
    /// </summary>
    public class ComboBoxEX : ComboBox
    {
    }
}
