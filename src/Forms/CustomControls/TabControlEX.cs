/*
 * Adds a close button to the selected tab and turns Click into a press on that button. OnDrawItem
 * paints the button over the owner-drawn tab, and OnMouseDown records whether the press began
 * inside it. OnMouseUp raises Click through base.OnClick only when the release is inside it as
 * well. The overridden OnClick swallows every other click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProcessManagement.Forms.CustomControls
{
    /// <summary>
    /// 選択中のタブに削除ボタン（×）を描くタブコントロール
    /// タブの描画は DrawMode = OwnerDrawFixed の時に行い、
    /// Click イベントはこのボタンが押された時だけ発生する
    /// </summary>
    public class TabControlEX : TabControl
    {
        /// <summary>ボタンの大きさ</summary>
        private const int s_ButtonSize = 11;

        private bool m_DrawButton = true;
        /// <summary>ボタン上でマウスが押された</summary>
        private bool m_ButtonPressed = false;

        public TabControlEX()
        {
            // 左寄せの見出し文字の右にボタンが入る幅を取る
            Padding = new Point(s_ButtonSize, 3);
        }

        /// <summary>
        /// 削除ボタンを描画する（false の時はボタンを出さず Click も発生しない）
        /// </summary>
        public bool DrawButton
        {
            get { return m_DrawButton; }
            set
            {
                m_DrawButton = value;
                Invalidate();
            }
        }

        /// <summary>
        /// タブのボタン領域
        /// </summary>
        private Rectangle GetButtonRect(int index)
        {
            Rectangle tab = GetTabRect(index);
            // Right-aligned with a 4-pixel margin and centred vertically. For a 20-pixel-high tab,
            // the top offset is (20 - 11) / 2 = 4.
            return new Rectangle(tab.Right - s_ButtonSize - 4,
                                 tab.Top + (tab.Height - s_ButtonSize) / 2,
                                 s_ButtonSize, s_ButtonSize);
        }

        /// <summary>
        /// タブ描画（画面側の DrawItem の後にボタンを重ねる）
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            // Only the selected tab gets a button. It is drawn after base.OnDrawItem, so it sits
            // on top of whatever DrawItem handlers paint.
            if (!m_DrawButton || e.Index != SelectedIndex || e.Index < 0) return;

            Rectangle rect = GetButtonRect(e.Index);
            e.Graphics.FillRectangle(SystemBrushes.Control, rect);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, rect);
            using (Pen pen = new Pen(Color.Black, 2))
            {
                e.Graphics.DrawLine(pen, rect.Left + 3, rect.Top + 3, rect.Right - 3, rect.Bottom - 3);
                e.Graphics.DrawLine(pen, rect.Left + 3, rect.Bottom - 3, rect.Right - 3, rect.Top + 3);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Press and release must both hit the button, so dragging off it before release
            // cancels the click.
            m_ButtonPressed = m_DrawButton && e.Button == MouseButtons.Left
                && SelectedIndex >= 0 && GetButtonRect(SelectedIndex).Contains(e.Location);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_ButtonPressed && m_DrawButton && SelectedIndex >= 0
                && GetButtonRect(SelectedIndex).Contains(e.Location))
            {
                m_ButtonPressed = false;
                base.OnClick(EventArgs.Empty);
            }
            // Cleared on every release, so a stale press cannot combine with a later one.
            m_ButtonPressed = false;
        }

        /// <summary>
        /// タブ見出しのクリックでは Click を発生させない（ボタンの時だけ OnMouseUp から発生）
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
        }
    }
}
