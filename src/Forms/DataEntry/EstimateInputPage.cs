/*
 * Groups the controls and keys for one estimate entry tab. It holds the page kind, the component
 * and item keys with the keys they belong to, a sub-item flag, and the TabPage, grid, labels, cell
 * styles and columns of the page. It only holds references; nothing here builds, lays out or links
 * the controls.
 */
using System;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 積算見積入力画面ページクラス
    /// </summary>
    public class EstimateInputPage : Object
    {
        /// <summary>
        /// Defaults to Total until a caller sets the page kind.
        /// </summary>
        private CommonDefine.TabCotegory m_Cotegory = CommonDefine.TabCotegory.Total;
        /// <summary>
        /// ページ種別
        /// </summary>
        public CommonDefine.TabCotegory Cotegory
        {
            get { return m_Cotegory; }
            set { m_Cotegory = value; }
        }

        private int m_ComponentCode = 0;
        /// <summary>
        /// 構成キー
        /// </summary>
        public int ComponentCode
        {
            get { return m_ComponentCode; }
            set { m_ComponentCode = value; }
        }

        private int m_ItemCode = 0;
        /// <summary>
        /// 工種キー
        /// </summary>
        public int ItemCode
        {
            get { return m_ItemCode; }
            set { m_ItemCode = value; }
        }

        /// <summary>
        /// Zero, like the other keys, is the value a new page starts with.
        /// </summary>
        private int m_BelongingToComponentCode = 0;
        /// <summary>
        /// 所属する構成キー
        /// </summary>
        public int BelongingToComponentCode
        {
            get { return m_BelongingToComponentCode; }
            set { m_BelongingToComponentCode = value; }
        }

        private int m_BelongingToItemCode = 0;
        /// <summary>
        /// 所属する工種キー
        /// </summary>
        public int BelongingToItemCode
        {
            get { return m_BelongingToItemCode; }
            set { m_BelongingToItemCode = value; }
        }

        /// <summary>
        /// True by default, so a new page uses sub-items unless told otherwise.
        /// </summary>
        private bool m_SubItems = true;
        /// <summary>
        /// 小項目を使用するかどうか
        /// </summary>
        public bool SubItems
        {
            get { return m_SubItems; }
            set { m_SubItems = value; }
        }

        /// <summary>
        /// The TabPage and the DataGridViewEX are created with the object. The setters replace them
        /// without touching the old instances.
        /// </summary>
        private TabPage m_EntryTab = new TabPage();
        /// <summary>
        /// 入力タブ
        /// </summary>
        public TabPage EntryTab
        {
            get { return m_EntryTab; }
            set { m_EntryTab = value; }
        }

        private DataGridViewEX m_EntryDGV = new DataGridViewEX();
        /// <summary>
        /// 入力グリッド
        /// </summary>
        public DataGridViewEX EntryDGV
        {
            get { return m_EntryDGV; }
            set { m_EntryDGV = value; }
        }

        /// <summary>
        /// The array has five slots that all start null; callers must fill each label before use.
        /// </summary>
        private Label[] m_EntryLabel = new Label[5];
        /// <summary>
        /// ページのラベル（ページ計、合計、表題２つ、セル計）
        /// </summary>
        public Label[] EntryLabel
        {
            get { return m_EntryLabel; }
            set { m_EntryLabel = value; }
        }

        /// <summary>
        /// Six null slots, to be filled by the caller.
        /// </summary>
        private DataGridViewCellStyle[] m_EntryCellStyle = new DataGridViewCellStyle[6];
        /// <summary>
        /// グリッドのセルスタイル
        /// </summary>
        public DataGridViewCellStyle[] EntryCellStyle
        {
            get { return m_EntryCellStyle; }
            set { m_EntryCellStyle = value; }
        }

        /// <summary>
        /// Seventeen null slots. Only the array length is fixed here; its contents are left to the
        /// caller.
        /// </summary>
        private DataGridViewTextBoxColumn[] m_EnrtyTextBoxColumn = new DataGridViewTextBoxColumn[17];
        /// <summary>
        /// グリッドのテキストボックスカラム
        /// </summary>
        public DataGridViewTextBoxColumn[] EnrtyTextBoxColumn
        {
            get { return m_EnrtyTextBoxColumn; }
            set { m_EnrtyTextBoxColumn = value; }
        }

        /// <summary>
        /// A single null slot for the one check box column.
        /// </summary>
        private DataGridViewCheckBoxColumn[] m_EnrtyCheckBoxColumn = new DataGridViewCheckBoxColumn[1];
        /// <summary>
        /// グリッドのチェックボックスカラム
        /// </summary>
        public DataGridViewCheckBoxColumn[] EnrtyCheckBoxColumn
        {
            get { return m_EnrtyCheckBoxColumn; }
            set { m_EnrtyCheckBoxColumn = value; }
        }
    }
}
