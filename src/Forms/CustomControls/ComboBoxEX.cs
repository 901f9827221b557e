using System;
using System.Windows.Forms;

namespace ProcessManagement.Forms.CustomControls
{
    /// <summary>
    /// 画面共通のコンボボックス
    /// </summary>
    public class ComboBoxEX : ComboBox
    {
        /// <summary>Mono で動いている</summary>
        private static readonly bool s_OnMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// .NET はドロップダウンリストの選択が変わると SelectedIndexChanged の前に TextChanged を起こすが、
        /// Mono は SelectedIndexChanged だけを起こすため、Mono では同じ順で TextChanged を起こす。
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (s_OnMono && DropDownStyle == ComboBoxStyle.DropDownList) OnTextChanged(EventArgs.Empty);
            base.OnSelectedIndexChanged(e);
        }
    }
}
