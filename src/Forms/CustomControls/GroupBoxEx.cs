/*
 * Paints the group box entirely itself, without calling base.OnPaint, so the frame uses
 * BorderColor. The frame is drawn with the caption area clipped out, and the caption is then drawn
 * into that gap.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ProcessManagement.Forms.CustomControls
{
    /// <summary>
    /// 枠線の色を指定できるグループボックス
    /// </summary>
    public class GroupBoxEx : GroupBox
    {
        private Color m_BorderColor = SystemColors.ControlDark;

        /// <summary>
        /// 枠線の色
        /// </summary>
        public Color BorderColor
        {
            get { return m_BorderColor; }
            set
            {
                m_BorderColor = value;
                // Repaints at once, so a colour change shows without waiting for another paint.
                Invalidate();
            }
        }

        /// <summary>
        /// 枠線とタイトルの描画
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Color textColor = Enabled ? ForeColor : SystemColors.GrayText;
            Size textSize = TextRenderer.MeasureText(g, Text, Font);
            Rectangle textRect = new Rectangle(6, 0, textSize.Width, Font.Height);

            // 枠線はタイトルの文字と重ならない様に文字の部分を除いて描く
            int top = Font.Height / 2;
            // The frame's top edge sits at half the font height, so it runs through the middle of
            // the caption. The saved clip is put back afterwards so the caption itself can be
            // drawn.
            Region clip = g.Clip;
            if (Text.Length > 0)
            {
                g.ExcludeClip(textRect);
            }
            using (Pen pen = new Pen(m_BorderColor))
            {
                g.DrawRectangle(pen, 0, top, Width - 1, Height - top - 1);
            }
            g.Clip = clip;

            if (Text.Length > 0)
            {
                TextRenderer.DrawText(g, Text, Font, textRect, textColor);
            }
        }
    }
}
