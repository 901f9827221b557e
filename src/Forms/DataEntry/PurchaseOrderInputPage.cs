/*
 * Holds the WinForms controls, grid columns and cell styles for one company's tab on the purchase
 * order entry screen, together with the company code, the tab's display order and a change flag.
 * Field initializers create the single controls and every array. The constructor fills each array
 * with new instances, so no array slot is null once construction ends. Nothing here sets layout or
 * text, wires events or nests controls; callers read the properties and configure the instances
 * themselves. Every control property returns the stored reference itself, so a change made through
 * one caller is seen by every other holder of this page.
 */
using System;
using System.Windows.Forms;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 発注入力画面ページクラス
    /// </summary>
    public class PurchaseOrderInputPage : Object
    {
        /// <summary>
        /// 発注先会社コード
        /// </summary>
        /// <remarks>会社情報のタブを一意に識別するコード</remarks>
        private int m_OrderCompanyCode;

        /// <summary>
        /// タブ表示順番
        /// </summary>
        private int m_SeqNo;

        /// <summary>
        /// 会社タブの表示="0"、削除状態="1"
        /// </summary>
        private bool m_CompanyChange = false;

        /// <summary>
        /// 発注先会社コード
        /// </summary>
        public int OrderCompanyCode
        {
            // The value is only stored. Nothing here checks it, so zero or the same code on two
            // pages is kept as given, and the uniqueness the remark describes is not enforced by
            // this class.
            get { return m_OrderCompanyCode; }
            set { m_OrderCompanyCode = value; }
        }

        /// <summary>
        /// タブの表示順番
        /// </summary>
        public int SeqNo
        {
            // The order is only stored. This class never sorts or renumbers tabs, so reordering
            // pages means updating SeqNo on each page from outside.
            get { return m_SeqNo; }
            set { m_SeqNo = value; }
        }

        /// <summary>
        /// 会社タブの表示="0"、削除状態="1"
        /// </summary>
        public bool CompanyChange
        {
            // Starts as false from its initializer, and this class changes it only through this
            // setter.
            get { return m_CompanyChange; }
            set { m_CompanyChange = value; }
        }

        /// <summary>
        /// 入力タブ
        /// </summary>
        private TabPage m_EntryTab = new TabPage();

        /// <summary>
        /// 入力タブ
        /// </summary>
        public TabPage EntryTab
        {
            // Returns the TabPage made by the field initializer. The base panel and group boxes
            // are not added to its Controls here, so that nesting has to be done outside this
            // class.
            get { return m_EntryTab; }
            // Assigning a new tab drops this page's reference to the old one. Controls already
            // placed on the old tab stay in its Controls collection.
            set { m_EntryTab = value; }
        }

        /// <summary>
        /// ページの基本パネル
        /// </summary>
        private Panel m_BasePanel = new Panel();

        /// <summary>
        /// ページの基本パネル
        /// </summary>
        public Panel BasePanel
        {
            get { return m_BasePanel; }
            set { m_BasePanel = value; }
        }

        /// <summary>
        /// ページ編集のテキストボックス
        /// </summary>
        private TextBox m_PageTextBox = new TextBox();

        /// <summary>
        /// ページ編集のテキストボックス
        /// </summary>
        public TextBox PageTextBox
        {
            get { return m_PageTextBox; }
            set { m_PageTextBox = value; }
        }

        /// <summary>
        /// ページで利用している固定項目
        /// </summary>
        private Label[] m_PageFixItem = new Label[2];

        /// <summary>
        /// ページで利用している固定項目
        /// </summary>
        public Label[] PageFixItem
        {
            get { return m_PageFixItem; }
            // A replacement array is stored as is. The constructor's fill loops have already run,
            // so any null slots in the new array stay null, and code reading its elements must
            // allow for that.
            set { m_PageFixItem = value; }
        }

        /// <summary>
        /// ページで利用している可変項目
        /// </summary>
        private Label[] m_PageValueItem = new Label[4];

        /// <summary>
        /// ページで利用している可変項目
        /// </summary>
        public Label[] PageValueItem
        {
            // Holds four labels, indexes 0 to 3, all created in the constructor.
            get { return m_PageValueItem; }
            set { m_PageValueItem = value; }
        }

        /// <summary>
        /// 入力グループボックス
        /// </summary>
        private GroupBoxEx[] m_EntryGroupBox = new GroupBoxEx[5];

        /// <summary>
        /// 入力グループボックス
        /// </summary>
        public GroupBoxEx[] EntryGroupBox
        {
            // Holds five GroupBoxEx instances, filled by the constructor's first loop.
            get { return m_EntryGroupBox; }
            set { m_EntryGroupBox = value; }
        }

        /// <summary>
        /// グループ１：入力項目固定部
        /// </summary>
        private Label[] m_Group1Fix = new Label[2];

        /// <summary>
        /// グループ１：入力項目固定部
        /// </summary>
        public Label[] Group1Fix
        {
            get { return m_Group1Fix; }
            set { m_Group1Fix = value; }
        }

        /// <summary>
        /// グループ１：見積番号入力テキストボックス
        /// </summary>
        private TextBox m_Group1TextBox = new TextBox();

        /// <summary>
        /// グループ１：見積番号入力テキストボックス
        /// </summary>
        public TextBox Group1TextBox
        {
            // Created by its field initializer rather than in the constructor, so it already
            // exists when the constructor body starts.
            get { return m_Group1TextBox; }
            set { m_Group1TextBox = value; }
        }

        /// <summary>
        /// グループ１：見積経過
        /// </summary>
        private Label m_Group1Label = new Label();

        /// <summary>
        /// グループ１：見積経過
        /// </summary>
        public Label Group1Label
        {
            get { return m_Group1Label; }
            set { m_Group1Label = value; }
        }

        /// <summary>
        /// グループ1：ボタン
        /// </summary>
        private Button[] m_Group1Button = new Button[2];

        /// <summary>
        /// グループ1：ボタン
        /// </summary>
        public Button[] Group1Button
        {
            // Holds two buttons. Nothing in this class attaches Click handlers to them.
            get { return m_Group1Button; }
            set { m_Group1Button = value; }
        }

        /// <summary>
        /// グループ１：グリッド
        /// </summary>
        private DataGridViewEX m_Group1DataGridView = new DataGridViewEX();

        /// <summary>
        /// グループ１：グリッド
        /// </summary>
        public DataGridViewEX Group1DataGridView
        {
            // The Group1TextBoxColumn objects are created in the constructor but are never added
            // to this grid's Columns here, so attaching them is left to the code that builds the
            // screen.
            get { return m_Group1DataGridView; }
            set { m_Group1DataGridView = value; }
        }

        /// <summary>
        /// グループ１：グリッド基本セルスタイル
        /// </summary>
        private DataGridViewCellStyle m_Group1CellDefaultStyle = new DataGridViewCellStyle();

        /// <summary>
        /// グループ１：グリッド基本セルスタイル
        /// </summary>
        public DataGridViewCellStyle Group1CellDefaultStyle
        {
            // A separate instance from the per-column styles in Group1CellStyle. Nothing here
            // links them, so editing this style does not change those.
            get { return m_Group1CellDefaultStyle; }
            set { m_Group1CellDefaultStyle = value; }
        }

        /// <summary>
        /// グループ１：グリッドテキストボックスカラムの配列
        /// </summary>
        private DataGridViewTextBoxColumn[] m_Group1TextBoxColumn = new DataGridViewTextBoxColumn[FrmPurchaseOrderEntry.GridColumnCount];

        /// <summary>
        /// グループ１：グリッドテキストボックスカラムの配列
        /// </summary>
        public DataGridViewTextBoxColumn[] Group1TextBoxColumn
        {
            // The length is FrmPurchaseOrderEntry.GridColumnCount, read when the field initializer
            // runs. A count of zero gives an empty array and its fill loop is skipped. A negative
            // count makes the array creation throw OverflowException, so construction fails.
            get { return m_Group1TextBoxColumn; }
            set { m_Group1TextBoxColumn = value; }
        }

        /// <summary>
        /// グループ１：各グリッドセルスタイル
        /// </summary>
        private DataGridViewCellStyle[] m_Group1CellStyle = new DataGridViewCellStyle[FrmPurchaseOrderEntry.GridColumnCount];

        /// <summary>
        /// グループ１：各グリッドセルスタイル
        /// </summary>
        public DataGridViewCellStyle[] Group1CellStyle
        {
            // Has the same length as Group1TextBoxColumn, so index i in both arrays refers to the
            // same grid column.
            get { return m_Group1CellStyle; }
            set { m_Group1CellStyle = value; }
        }

        /// <summary>
        /// グループ１：グリッド合計値
        /// </summary>
        private Label m_Group1CellTotal = new Label();

        /// <summary>
        /// グループ１：グリッド合計値
        /// </summary>
        public Label Group1CellTotal
        {
            // A single label. Nothing in this class computes or refreshes the total it displays.
            get { return m_Group1CellTotal; }
            set {
                // Only the reference is swapped. The old label stays wherever it was already
                // placed.
                m_Group1CellTotal = value;
            }
        }

        /// <summary>
        /// グループ２：税区分ラジオボタン
        /// </summary>
        private RadioButton[] m_Group2RadioButton = new RadioButton[2];

        /// <summary>
        /// グループ２：税区分ラジオボタン
        /// </summary>
        public RadioButton[] Group2RadioButton
        {
            // Holds two radio buttons. WinForms makes radio buttons mutually exclusive only within
            // a shared parent container, so they act as one choice only once placed together.
            get { return m_Group2RadioButton; }
            set { m_Group2RadioButton = value; }
        }

        /// <summary>
        /// グループ２：入力項目固定部
        /// </summary>
        private Label[] m_Group2Fix = new Label[4];

        /// <summary>
        /// グループ２：入力項目固定部
        /// </summary>
        public Label[] Group2Fix
        {
            get { return m_Group2Fix; }
            set { m_Group2Fix = value; }
        }

        /// <summary>
        /// グループ２：諸経費率、端数設定テキストボックス
        /// </summary>
        private TextBox[] m_Group2TextBox = new TextBox[2];

        /// <summary>
        /// グループ２：諸経費率、端数設定テキストボックス
        /// </summary>
        public TextBox[] Group2TextBox
        {
            // Holds two text boxes. Their text is not parsed or validated in this class.
            get { return m_Group2TextBox; }
            set { m_Group2TextBox = value; }
        }

        /// <summary>
        /// グループ３：チェックボックス
        /// </summary>
        private CheckBox[] m_Group3CheckBox = new CheckBox[3];

        /// <summary>
        /// グループ３：チェックボックス
        /// </summary>
        public CheckBox[] Group3CheckBox
        {
            // Holds three check boxes. They start unchecked, since nothing here sets Checked.
            get { return m_Group3CheckBox; }
            set { m_Group3CheckBox = value; }
        }

        /// <summary>
        /// グループ３：入力項目固定部
        /// </summary>
        private Label[] m_Group3Fix = new Label[16];

        /// <summary>
        /// グループ３：入力項目固定部
        /// </summary>
        public Label[] Group3Fix
        {
            // Holds sixteen labels, the longest array on the page.
            get { return m_Group3Fix; }
            set { m_Group3Fix = value; }
        }

        /// <summary>
        /// グループ３：テキストボックス
        /// </summary>
        private TextBox[] m_Group3TextBox = new TextBox[11];

        /// <summary>
        /// グループ３：テキストボックス
        /// </summary>
        public TextBox[] Group3TextBox
        {
            // Holds eleven text boxes, all created by the constructor.
            get { return m_Group3TextBox; }
            set { m_Group3TextBox = value; }
        }

        /// <summary>
        /// グループ4：グリッド
        /// </summary>
        private DataGridViewEX m_Group4DataGridView = new DataGridViewEX();

        /// <summary>
        /// グループ4：グリッド
        /// </summary>
        public DataGridViewEX Group4DataGridView
        {
            // The second grid. As with the group 1 grid, this class adds no columns to it.
            get { return m_Group4DataGridView; }
            set { m_Group4DataGridView = value; }
        }

        /// <summary>
        /// グループ4：グリッド基本セルスタイル
        /// </summary>
        private DataGridViewCellStyle m_Group4CellDefaultStyle = new DataGridViewCellStyle();

        /// <summary>
        /// グループ4：グリッド基本セルスタイル
        /// </summary>
        public DataGridViewCellStyle Group4CellDefaultStyle
        {
            get { return m_Group4CellDefaultStyle; }
            set { m_Group4CellDefaultStyle = value; }
        }

        /// <summary>
        /// グループ4：グリッドテキストボックスカラムの配列
        /// </summary>
        private DataGridViewTextBoxColumn[] m_Group4TextBoxColumn = new DataGridViewTextBoxColumn[2];

        /// <summary>
        /// グループ4：グリッドテキストボックスカラムの配列
        /// </summary>
        public DataGridViewTextBoxColumn[] Group4TextBoxColumn
        {
            // Fixed at two columns, whatever the value of GridColumnCount.
            get { return m_Group4TextBoxColumn; }
            set { m_Group4TextBoxColumn = value; }
        }

        /// <summary>
        /// グループ4：各グリッドセルスタイル
        /// </summary>
        private DataGridViewCellStyle[] m_Group4CellStyle = new DataGridViewCellStyle[2];

        /// <summary>
        /// グループ4：各グリッドセルスタイル
        /// </summary>
        public DataGridViewCellStyle[] Group4CellStyle
        {
            // Holds two separate style instances, paired by index with Group4TextBoxColumn.
            get { return m_Group4CellStyle; }
            set { m_Group4CellStyle = value; }
        }

        /// <summary>
        /// グループ5：入力項目固定部
        /// </summary>
        private Label[] m_Group5Fix = new Label[4];

        /// <summary>
        /// グループ5：入力項目固定部
        /// </summary>
        public Label[] Group5Fix
        {
            get { return m_Group5Fix; }
            set { m_Group5Fix = value; }
        }

        /// <summary>
        /// グループ5：テキストボックス
        /// </summary>
        private TextBox m_Group5TextBox = new TextBox();

        /// <summary>
        /// グループ5：テキストボックス
        /// </summary>
        public TextBox Group5TextBox
        {
            // A single text box made by its field initializer.
            get { return m_Group5TextBox; }
            set { m_Group5TextBox = value; }
        }

        /// <summary>
        /// グループ5：コンボボックス
        /// </summary>
        private ComboBox[] m_Group5ComboBox = new ComboBox[2];

        /// <summary>
        /// グループ5：コンボボックス
        /// </summary>
        public ComboBox[] Group5ComboBox
        {
            // Holds two combo boxes. No items are added to them here.
            get { return m_Group5ComboBox; }
            set { m_Group5ComboBox = value; }
        }

        /// <summary>
        /// When this body starts, the field initializers have already run, so every array exists at
        /// its declared length with all slots null. Each loop below fills one array with new
        /// instances. The loop order does not matter, because no loop reads another array.
        /// </summary>
        public PurchaseOrderInputPage()
        {
            // One index variable serves every loop. Each loop resets it to 0, so no value carries
            // over from the previous loop.
            int offset;
            //参照型配列の要素のインスタンス作成
            //グループボックスの実体作成
            for (offset = 0; offset <= m_EntryGroupBox.Length - 1; offset++)
            {
                // The condition offset <= Length - 1 is the same as offset < Length. For an empty
                // array it tests 0 <= -1, so the body never runs. With length 5, offset runs from
                // 0 to 4.
                m_EntryGroupBox[offset] = new GroupBoxEx();
            }
            //固定ラベルの実体作成
            for (offset = 0; offset <= m_PageFixItem.Length - 1; offset++)
            {
                m_PageFixItem[offset] = new Label();
            }
            //可変ラベルの実体作成
            for (offset = 0; offset <= m_PageValueItem.Length - 1; offset++)
            {
                m_PageValueItem[offset] = new Label();
            }

            //グループ１
            //内訳書番号固定ラベルの実体作成
            for (offset = 0; offset <= m_Group1Fix.Length - 1; offset++)
            {
                m_Group1Fix[offset] = new Label();
            }
            //ページ操作ボタンの実体作成
            for (offset = 0; offset <= m_Group1Button.Length - 1; offset++)
            {
                m_Group1Button[offset] = new Button();
            }
            //テキストボックスの実体作成
            for (offset = 0; offset <= m_Group1TextBoxColumn.Length - 1; offset++)
            {
                // Columns are created with default settings. Header text, width and data binding
                // are not set here.
                m_Group1TextBoxColumn[offset] = new DataGridViewTextBoxColumn();
            }
            for (offset = 0; offset <= m_Group1CellStyle.Length - 1; offset++)
            {
                // Each column gets its own style object, so a change to one column's style does
                // not spread to the others.
                m_Group1CellStyle[offset] = new DataGridViewCellStyle();
            }


            //グループ２
            //ラジオボタンの実体作成
            for (offset = 0; offset <= m_Group2RadioButton.Length - 1; offset++)
            {
                m_Group2RadioButton[offset] = new RadioButton();
            }
            //ラベルの実体作成
            for (offset = 0; offset <= m_Group2Fix.Length - 1; offset++)
            {
                m_Group2Fix[offset] = new Label();
            }
            //テキストボックスの実体作成
            for (offset = 0; offset <= m_Group2TextBox.Length - 1; offset++)
            {
                m_Group2TextBox[offset] = new TextBox();
            }

            //グループ３
            //チェックボックスの実体作成
            for (offset = 0; offset <= m_Group3CheckBox.Length - 1; offset++)
            {
                m_Group3CheckBox[offset] = new CheckBox();
            }
            //ラベルの実体作成
            for (offset = 0; offset <= m_Group3Fix.Length - 1; offset++)
            {
                m_Group3Fix[offset] = new Label();
            }
            //テキストボックスの実体作成
            for (offset = 0; offset <= m_Group3TextBox.Length - 1; offset++)
            {
                m_Group3TextBox[offset] = new TextBox();
            }

            //グループ５
            //ラベルの実体作成
            for (offset = 0; offset <= m_Group5Fix.Length - 1; offset++)
            {
                m_Group5Fix[offset] = new Label();
            }
            //コンボボックスの実体作成
            for (offset = 0; offset <= m_Group5ComboBox.Length - 1; offset++)
            {
                // Group 5 is filled before group 4. This is harmless, because the arrays are
                // independent.
                m_Group5ComboBox[offset] = new ComboBox();
            }

            //グループ4
            //テキストボックスの実体作成
            for (offset = 0; offset <= m_Group4TextBoxColumn.Length - 1; offset++)
            {
                m_Group4TextBoxColumn[offset] = new DataGridViewTextBoxColumn();
            }
            // This is the last loop. Once it finishes, all seventeen arrays are filled, and no
            // instance appears in two slots.
            for (offset = 0; offset <= m_Group4CellStyle.Length - 1; offset++)
            {
                m_Group4CellStyle[offset] = new DataGridViewCellStyle();
            }
        }
    }
}
