/*
 * Carries a back color, fore color and font for one DataGridView cell style, as plain properties.
 */
using System.Drawing;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// DataGridView上でセルの表示色変更の情報を扱う
    /// 取得したデータはこのクラスに格納して利用する
    /// </summary>
    public class GridCellStyleMember
    {
        private Color m_DrowBackColor = SystemColors.Control;
        /// <summary>
        /// The font starts null and both colors start as SystemColors.Control. The class only holds
        /// the Font reference and never disposes it.
        /// </summary>
        private Font m_DrowFont;
        private Color m_DrowForeColor = SystemColors.Control;
        public Color DrowBackColor { get => m_DrowBackColor; set => m_DrowBackColor = value; }
        public Font DrowFont { get => m_DrowFont; set => m_DrowFont = value; }
        public Color DrowForeColor { get => m_DrowForeColor; set => m_DrowForeColor = value; }
    }
}
