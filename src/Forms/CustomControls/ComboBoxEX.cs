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

        /// <summary>
        /// .NET はキーで選択が変わっても SelectionChangeCommitted を起こすが、Mono はリストをマウスで選んだときしか起こさないため、
        /// Mono ではキーで選択が変わったときに起こす（プログラムが選択を変えたときは .NET と同じく起こさない）。
        /// </summary>
        protected override bool ProcessKeyEventArgs(ref Message m)
        {
            int index = SelectedIndex;
            bool bResult = base.ProcessKeyEventArgs(ref m);
            if (s_OnMono && SelectedIndex != index) OnSelectionChangeCommitted(EventArgs.Empty);
            return bResult;
        }

        /// <summary>
        /// Mono はホイールで選択が変わっても（OnMouseWheel から呼ばれる自身のハンドラで変える）SelectionChangeCommitted を起こさないため、
        /// キーと同じく Mono ではホイールで選択が変わったときに起こす。
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            int index = SelectedIndex;
            base.OnMouseWheel(e);
            if (s_OnMono && SelectedIndex != index) OnSelectionChangeCommitted(EventArgs.Empty);
        }
    }
}
