using System;
using System.Windows.Forms;

namespace ProcessManagement.Forms.CustomControls
{
    /// <summary>
    /// 画面共通のテーブルレイアウトパネル
    /// </summary>
    public class TableLayoutPanelEX : TableLayoutPanel
    {
        /// <summary>Mono で動いている</summary>
        private static readonly bool s_OnMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// .NET の AutoScroll はセルに Dock = Fill で置いた子もスクロール範囲に数えるが、Mono は Fill の子を数えず
        /// スクロールバーが出ないため、Mono ではテーブルの必要な大きさをスクロール範囲の最小にする。
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (s_OnMono && AutoScroll) AutoScrollMinSize = PreferredSize;
        }

        /// <summary>
        /// .NET はフォーカスを受けた子をスクロールして見せるが、Mono はフォームしかスクロールしないため、
        /// Mono では子（またはその中の部品）にフォーカスが入ったときにその子をスクロールして見せる。
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (s_OnMono) e.Control.Enter += (sender, args) => ScrollControlIntoView((Control)sender);
        }
    }
}
