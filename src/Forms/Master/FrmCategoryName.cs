/*
 * Maintains the category names of one name type at a time. A division list fills the type combo,
 * and choosing a type loads that type's active category rows into the grid, followed by one blank
 * row. The buttons then add, reorder, delete, save and print those rows. Each grid row carries its
 * position number, a hidden category code, the edited name, a hidden copy of the name as loaded,
 * and a new-row flag. Saving compares the two names to decide between updating a record in place
 * and retiring it for a newly coded one. A shared change flag rises on edits, additions and swaps
 * and is lowered after each successful load or save; the end button checks it before closing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;

using log4net;
using log4net.Config;

namespace ProcessManagement.Forms.Master
{
    /// <summary>
    /// System Name  :ｶﾃｺﾞﾘ名称ﾏｽﾀﾒﾝﾃ
    /// file name    :FrmCategryName.cs
    /// outline      :ｶﾃｺﾞﾘ名称ﾏｽﾀﾒﾝﾃﾅﾝｽ画面
    /// Create Date  :2020/12/05
    /// </summary>
    public partial class FrmCategoryName : Form
    {
        /// <summary>
        /// Indexes of the grid's five columns in display order. Cell reads and writes here use
        /// these values, while the IME switch matches the name column by its name and the auto-add
        /// check matches it by index 2.
        /// </summary>
        private enum DispColumn
        {
            /// <summary>
            /// Row position shown as №. Saving writes it as DisplayOrder, so the numbers
            /// LineReNumbering assigns decide the stored order.
            /// </summary>
            No = 0,
            /// <summary>
            /// Hidden category code. It is 0 on rows created in the grid and is replaced by a newly
            /// allocated code on save when the name changed.
            /// </summary>
            CategoryCode,
            /// <summary>
            /// The editable name. Rows where it is empty are skipped by the save loop.
            /// </summary>
            NameString,
            /// <summary>
            /// Hidden copy of the name as read from the database, or "" on new rows. A mismatch
            /// with the edited name marks the row as renamed or new.
            /// </summary>
            EntryName,
            /// <summary>
            /// Hidden flag: 0 on rows read from the database and "1" on rows created in the grid.
            /// Only rows with 0 have a stored record that saving logically deletes.
            /// </summary>
            NewFlg
        }

        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// ﾃﾞｰﾀ変更有りﾌﾗｸﾞ
        private bool m_bChengeAns = false;

        // 初期表示行数
        private int m_initDataCount = 0;
        
        // ﾘｽﾄ表示最大行数ﾃﾞﾌｧﾙﾄ値
        private const int s_ListMaxLineCount = 53;

        // 印刷ひな形のシート名
        private const string s_PrintSheetName = "カテゴリ名称";
 
        // 初期ﾌﾛｰﾌﾗｸﾞ
        private bool m_initFld = true;

        public FrmCategoryName()
        {
            InitializeComponent();
        }

        ~FrmCategoryName()
        {
            try
            {

                // ﾒﾓﾘを開放
                GC.Collect();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);

            }
        }

        /// <summary>
        /// 終了ボタンのクリックイベント
        /// </summary>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // The flag is raised by grid edits, row additions and swaps, and cleared after a
            // successful load or save. While it is raised, closing needs the user to accept losing
            // the unsaved edits.
            if (m_bChengeAns == true)
            {
                if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？",
                    "終了確認", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning) == DialogResult.No)
                    return;
            }

            // 終了
            this.Close();
        }

        /// <summary>
        /// Fills the type combo before clearing the grid. InitDataLoad is what lowers m_initFld, so
        /// change events fired while the combo's data source is bound are ignored.
        /// </summary>
        private void FrmCategoryName_Load(object sender, EventArgs e)
        {
            // 定数テーブルロード
            this.InitCombBox();

            // データ呼び出し
            this.InitDataLoad();

            // Pins the maximized bounds to the form's size and position at load time, so a
            // maximize request keeps the window as laid out.
            MaximizedBounds = new Rectangle(Left, Top, Width, Height);

        }

        /// <summary>
        /// Reloads the grid when the chosen name type changes, which this drop-down list reports
        /// through its text.
        /// </summary>
        private void cmbDisplayType_TextChanged(object sender, EventArgs e)
        {
            // Filling the grid raises CellValueChanged for the written cells, which sets the
            // change flag. The flag is therefore lowered only after DispGridData succeeds.
            try
            {
                // 初期フロー
                if (m_initFld == true)
                {
                    // m_initFld is still true while InitCombBox binds the combo, so populating the
                    // list does not start a database read.
                    return;
                }

                // コンボアイテム未選択の場合復帰
                if (cmbDisplayType.SelectedIndex < 0)
                {
                    return;
                }

                // 表示中のデータ内容をチェック
                if (CommonMotions.cnvInt(cmbDisplayType.SelectedValue.ToString()) < 1)
                {
                    // Type keys that convert to less than 1 leave the grid as it was.
                    return;
                }

                // 画面表示
                if (DispGridData() == false)
                    return;

                // 編集フラグを下げる。
                m_bChengeAns = false;

                // フォーカス移動
                dgvMaster.Focus();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);

            }

        }

        /// <summary>
        /// 行をｸﾘｱする。
        /// </summary>
        /// <param name="iIndex"></param>
        private void SetRowClearData(int iIndex, bool bfront = true)
        {
            // NO
            dgvMaster[(int)DispColumn.No, iIndex].Value = "0";

            // ｺｰﾄﾞ
            dgvMaster[(int)DispColumn.CategoryCode, iIndex].Value = "0";

            // 名称
            dgvMaster[(int)DispColumn.NameString, iIndex].Value = "";
            // EntryName is cleared together with the name, so any name typed later differs from it
            // and the row is saved as a new record.
            dgvMaster[(int)DispColumn.EntryName, iIndex].Value = "";

            // 新規ﾌﾗｸﾞ
            dgvMaster[(int)DispColumn.NewFlg, iIndex].Value = "1";

        }

        /// <summary>
        ///  行を再採番する。
        /// </summary>
        private void LineReNumbering()
        {
            // Numbers visible rows 1, 2, 3 … in grid order and gives hidden (deleted) rows 0. For
            // example, rows that are visible, hidden, visible become 1, 0, 2.
            int iRow = 1;

            foreach (DataGridViewRow dgvr in dgvMaster.Rows)
            {
                if (dgvr.Visible == true)
                {
                    dgvr.Cells[(int)DispColumn.No].Value = (iRow++).ToString();
                }
                else
                {
                    dgvr.Cells[(int)DispColumn.No].Value = "0";
                }
            }

        }

        /// <summary>
        /// 行追加ボタンのクリックイベント
        /// </summary>
        private void btnLineEntry_Click(object sender, EventArgs e)
        {
            // With no type selected there is no list to add rows to.
            if (cmbDisplayType.Text.Length == 0)
                return;

            // An empty grid has no current row to insert next to, so one row is appended after a
            // plain confirmation.
            if (this.dgvMaster.Rows.Count == 0)
            {
                if (MessageBox.Show("行を追加します",
                    "追加確認",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information)
                    == DialogResult.Cancel) return;

                // 行追加
                this.dgvMaster.Rows.Add();
                   
                // 初期値設定
                SetRowClearData(0);
                    
                // 行数再設定
                LineReNumbering();

                // Marks the grid as changed, so ending without saving asks first.
                valueChange(sender, e);

                // フォーカス移動
                dgvMaster.Focus();

                return;
            }

            // The custom box relabels the standard buttons: No inserts before the current row and
            // Yes inserts after it.
            BtnTextCustomMessageBox dlg = new BtnTextCustomMessageBox();
            dlg.ButtonText.No = "前へ追加";
            dlg.ButtonText.Yes = "後へ追加";
            dlg.ButtonText.Cancel = "キャンセル";

            // 前へ追加・後へ追加を選択する
            DialogResult msgVal = dlg.Show("行の前・後を選択してください。",
                "追加確認",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);

            // ｷｬﾝｾﾙならば抜ける
            if (msgVal == DialogResult.Cancel)
                return;

            // 行ｲﾝﾃﾞｯｸｽ取得
            int iIndex = this.dgvMaster.CurrentRow.Index;

            // On the last row, inserting after is done by appending, and iIndex moves to the new
            // last row.
            if (iIndex == this.dgvMaster.RowCount - 1)
            {

                if (msgVal == DialogResult.No)
                {
                    // 現在行へ追加
                    this.dgvMaster.Rows.Insert(iIndex);
                }
                else if (msgVal == DialogResult.Yes)
                {
                    // 行追加
                    this.dgvMaster.Rows.Add();

                    // 行ｲﾝﾃﾞｯｸｽ取得
                    iIndex = this.dgvMaster.RowCount - 1;
                }
            }
            else
            {
                // Elsewhere, inserting after uses the index below the current row. For example,
                // current index 2 with Yes inserts at 3, and the old rows 3 onward shift down by
                // one.
                if (msgVal == DialogResult.Yes)
                {
                    // 次の行へ追加
                    iIndex += 1;
                }

                // 行追加
                this.dgvMaster.Rows.Insert(iIndex);
            }

            // Either branch resets the inserted row to the blank new-row values: № 0, code 0,
            // empty names and NewFlg 1.
            if ((iIndex + 1) >= dgvMaster.Rows.Count)
            {
                // 初期値設定
                SetRowClearData(iIndex);
            }
            else
            {
                SetRowClearData(iIndex, false);
            }

            // 行数再設定
            LineReNumbering();

            valueChange(sender, e);

            // フォーカス移動
            dgvMaster.Focus();
        }

        /// <summary>
        ///  値変更時イベント
        ///  
        ///      ・No変更時の処理
        /// </summary>
        private void valueChange(object sender,EventArgs e)
        {
            // Shared by the add-row paths to raise the change flag.
            m_bChengeAns = true;
        }

        /// <summary>
        ///  データ変更時イベント
        ///  
        ///      ・名称タイプ変更時の処理
        ///  
        /// </summary>
        private void dgvMaster_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report an index of -1 and get no tooltip.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            // Cells without a value leave both the tooltip and the change flag untouched.
            if (dgvMaster.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                return;

            // ツールチップにデータを設定する。
            dgvMaster.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText
                = ((DataGridViewEX)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

            // This also fires for values written by code, such as those from DispGridData,
            // SetRowClearData and the swap buttons.
            m_bChengeAns = true;
        }

        /// <summary>
        /// 行削除ボタンのクリックイベント
        /// </summary>
        private void btnLineDelete_Click(object sender, EventArgs e)
        {
            // 行削除
            if (dgvMaster.SelectedRows.Count == 0)
                return;

            // Deletion is saved at once. Selected rows are hidden and renumbered, then written
            // through CategryNameMasterDataEntry, which logically deletes hidden rows that came
            // from the database. The grid is then reloaded, which drops those rows.
            try
            {
                if (MessageBox.Show("選択した行データを削除します。",
                    "削除確認",
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Information)
                    != DialogResult.Yes) return;

                // グリッドの選択行を非表示にする
                foreach (DataGridViewRow dgvr in dgvMaster.Rows)
                {
                    if (dgvr.Selected)
                    {
                        // Rows are hidden rather than removed, so the save loop still sees them
                        // along with their codes.
                        dgvr.Visible = false;
                    }
                }

                // 行数再設定
                LineReNumbering();

                // 登録処理
                if (CategryNameMasterDataEntry() == false)
                    return;

                // 表示
                if (DispGridData() == false)
                    return;

                // 編集ﾌﾗｸﾞを下げる
                m_bChengeAns = false;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);

            }
        }

        /// <summary>
        /// データ登録ボタンのクリックイベント
        /// </summary>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            // 行が無ければ復帰
            if (this.dgvMaster.Rows.Count == 0)
                return;

            // Validation runs before the confirmation. A failed check has already shown its own
            // message and coloured the offending cells.
            try
            {

                // 正当性確認
                if (DispFeildCheck() == false)
                    return;

                if (MessageBox.Show("表示中のデータを登録します。",
                    "登録確認",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question)
                    != DialogResult.Yes) return;

                // 登録処理
                if (CategryNameMasterDataEntry() == false)
                    return;

                // 表示
                if (DispGridData() == false)
                    return;

                // 編集ﾌﾗｸﾞを下げる
                m_bChengeAns = false;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);

            }

        }

        /// <summary>
        /// 印刷ﾎﾞﾀﾝのｸﾘｯｸｲﾍﾞﾝﾄ処理
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // 集計表印刷
            PrintCategoryMaster();
        }



        /// <summary>
        /// 数量入力時の変更を日本語への変更
        /// </summary>
        private void dgvMaster_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Turns the IME on for the name column and disables it for every other column.
            // Read-only cells keep whatever mode is current.
            try
            {
                // DataGridViewを取得する
                DataGridView dgv = (DataGridView)sender;

                // 入力不可ならば復帰
                if (dgv.CurrentCell.ReadOnly == true)
                    return;

                // 列毎に入力値を制限する
                if (dgv.Columns[e.ColumnIndex].Name.Equals("Column3"))
                {
                    dgv.ImeMode = ImeMode.On;
                }
                else
                {
                    dgv.ImeMode = ImeMode.Disable;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);

            }
        }

        /// <summary>
        /// 表示順変更上げボタンの処理
        /// データグリッドビューの行の順番を一つ上と入れ替える
        /// </summary>
        private void btnDispUp_Click(object sender, EventArgs e)
        {

            // Swaps the data of the current row with the row above, cell by cell. The № cells stay
            // in place, so each position keeps its number and both rows get new display orders on
            // save.
            try
            {

                // すでに上端行であれば
                if (dgvMaster.CurrentRow.Index == 0)
                    // 何もせずに復帰
                    return;

                //対象行
                int iListIndex = dgvMaster.CurrentRow.Index;
                // 現在行
                DataGridViewRow currDgvr = dgvMaster.CurrentRow;
                // 一つ上の行
                DataGridViewRow prevDgvr = dgvMaster.Rows[dgvMaster.CurrentRow.Index - 1];

                // Holds the current row's values as strings while they are overwritten; slot 0 is
                // left unfilled.
                string[] strDisplayData = new string[dgvMaster.ColumnCount];


                // ｺｰﾄﾞ
                strDisplayData[(int)DispColumn.CategoryCode]
                    = currDgvr.Cells[(int)DispColumn.CategoryCode].Value.ToString();

                // 名称
                strDisplayData[(int)DispColumn.NameString]
                    = currDgvr.Cells[(int)DispColumn.NameString].Value.ToString();
                strDisplayData[(int)DispColumn.EntryName]
                    = currDgvr.Cells[(int)DispColumn.EntryName].Value.ToString();

                // 新規ﾌﾗｸﾞ
                strDisplayData[(int)DispColumn.NewFlg]
                    = currDgvr.Cells[(int)DispColumn.NewFlg].Value.ToString();


                // ｺｰﾄﾞ
                dgvMaster[(int)DispColumn.CategoryCode, iListIndex].Value
                    = prevDgvr.Cells[(int)DispColumn.CategoryCode].Value;

                // 名称
                dgvMaster[(int)DispColumn.NameString, iListIndex].Value
                    = prevDgvr.Cells[(int)DispColumn.NameString].Value;
                dgvMaster[(int)DispColumn.EntryName, iListIndex].Value
                    = prevDgvr.Cells[(int)DispColumn.EntryName].Value;

                // 新規ﾌﾗｸﾞ
                dgvMaster[(int)DispColumn.NewFlg, iListIndex].Value
                    = prevDgvr.Cells[(int)DispColumn.NewFlg].Value;




                // 一つ上の対象行にデータを表示
                // ｺｰﾄﾞ
                dgvMaster[(int)DispColumn.CategoryCode,
                    iListIndex - 1].Value
                    = strDisplayData[(int)DispColumn.CategoryCode];

                // 名称
                dgvMaster[(int)DispColumn.NameString,
                    iListIndex - 1].Value
                    = strDisplayData[(int)DispColumn.NameString];
                dgvMaster[(int)DispColumn.EntryName,
                    iListIndex - 1].Value
                    = strDisplayData[(int)DispColumn.EntryName];

                // 新規ﾌﾗｸﾞ
                dgvMaster[(int)DispColumn.NewFlg,
                    iListIndex - 1].Value
                    = strDisplayData[(int)DispColumn.NewFlg];

                // 編集ﾌﾗｸﾞを上げる
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 表示順変更下げボタンの処理
        /// データグリッドビューの行の順番を一つ下と入れ替える
        /// </summary>
        private void btnDispDown_Click(object sender, EventArgs e)
        {
            // Mirrors the up swap using the row below. On the last row there is nothing below, so
            // the click does nothing.
            try
            {
                // すでに最終行であれば
                if (dgvMaster.CurrentRow.Index + 1 == dgvMaster.Rows.Count)
                    // 何もせずに復帰
                    return;


                // 対象行
                int iListIndex = dgvMaster.CurrentRow.Index;
                // 現在行
                DataGridViewRow currDgvr = dgvMaster.CurrentRow;
                //一つ下の行
                DataGridViewRow nextDgvr = dgvMaster.Rows[dgvMaster.CurrentRow.Index + 1];

                // Snapshot of the current row's four data cells, taken before the lower row's
                // values are copied over them.
                string[] strDisplayData = new string[dgvMaster.ColumnCount];


                // ｺｰﾄﾞ
                strDisplayData[(int)DispColumn.CategoryCode]
                    = dgvMaster[(int)DispColumn.CategoryCode, iListIndex].Value.ToString();

                // 名称
                strDisplayData[(int)DispColumn.NameString]
                    = dgvMaster[(int)DispColumn.NameString, iListIndex].Value.ToString();
                strDisplayData[(int)DispColumn.EntryName]
                    = dgvMaster[(int)DispColumn.EntryName, iListIndex].Value.ToString();

                // 新規ﾌﾗｸﾞ
                strDisplayData[(int)DispColumn.NewFlg]
                    = dgvMaster[(int)DispColumn.NewFlg, iListIndex].Value.ToString();




                // ｺｰﾄﾞ
                dgvMaster[(int)DispColumn.CategoryCode, iListIndex].Value
                    = nextDgvr.Cells[(int)DispColumn.CategoryCode].Value;

                // 名称
                dgvMaster[(int)DispColumn.NameString, iListIndex].Value
                    = nextDgvr.Cells[(int)DispColumn.NameString].Value;
                dgvMaster[(int)DispColumn.EntryName, iListIndex].Value
                    = nextDgvr.Cells[(int)DispColumn.EntryName].Value;

                // 新規ﾌﾗｸﾞ
                dgvMaster[(int)DispColumn.NewFlg, iListIndex].Value
                    = nextDgvr.Cells[(int)DispColumn.NewFlg].Value;


                // 一つ下の対象行にデータを表示
                // ｺｰﾄﾞ
                dgvMaster[(int)DispColumn.CategoryCode,
                    iListIndex + 1].Value
                    = strDisplayData[(int)DispColumn.CategoryCode];

                // 名称
                dgvMaster[(int)DispColumn.NameString,
                    iListIndex + 1].Value
                    = strDisplayData[(int)DispColumn.NameString];
                dgvMaster[(int)DispColumn.EntryName,
                    iListIndex + 1].Value
                    = strDisplayData[(int)DispColumn.EntryName];

                // 新規ﾌﾗｸﾞ
                dgvMaster[(int)DispColumn.NewFlg,
                    iListIndex + 1].Value
                    = strDisplayData[(int)DispColumn.NewFlg];

                // 編集ﾌﾗｸﾞを上げる
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// グリッド最終行入力時自動追加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmCategoryName_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see keys before the grid does, so any key pressed while the
            // grid is active may append a row.
            if (ActiveControl.Name.Equals("dgvMaster"))
            {
                GridLastLine();
                return;
            }
        }


        // *****************************以下画面内関数******************************

        /// <summary>
        /// ｺﾝﾎﾞﾎﾞｯｸｽ初期化処理
        /// </summary>
        private void InitCombBox()
        {
            // Each active division, taken in display order, becomes a (NameCode, NameString) pair;
            // the combo shows the name and uses the code as its value.
            IOMDivision iODF = new IOMDivision();

            try
            {
                List<DivisionMaster> DivTbl = new List<DivisionMaster>();

                StringBuilder WhereStr = new StringBuilder();
                WhereStr.AppendFormat(" Where DeleteFlg = {0} Order By DisplayOrder ASC",
                    0);
                // A failed read returns without touching the combo; the finally block still closes
                // the reader.
                if (iODF.SelectAction(WhereStr.ToString(), ref DivTbl, true) == false)
                    return;

                // コンボボックスのデータ設定
                List<KeyValuePair<int, string>> pairs
                    = new List<KeyValuePair<int, string>>();

                foreach (var dbData in DivTbl)
                {
                    KeyValuePair<int, string> strTlblNm
                        = new KeyValuePair<int, string>
                        (dbData.NameCode, dbData.NameString);
                    pairs.Add(strTlblNm);
                }

                // Items are cleared and the text reset before the list is bound as the data
                // source.
                cmbDisplayType.Items.Clear();
                cmbDisplayType.Text = "";

                cmbDisplayType.DataSource = pairs;
                cmbDisplayType.ValueMember = "Key";
                cmbDisplayType.DisplayMember = "Value";

                // Binding a data source selects its first item. Resetting the index to -1 leaves
                // no type chosen, so the user must pick one.
                cmbDisplayType.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);

            }
            finally
            {
                iODF.close();
                iODF = null;
            }
        }

        /// <summary>
        /// 初期表示処理
        /// </summary>
        private void InitDataLoad()
        {
            // Runs after InitCombBox. Lowering m_initFld here is what lets later selections load
            // the grid.
            try
            {

                // 名称ｺﾝﾎﾞﾎﾞｯｸｽ未選択
                this.cmbDisplayType.SelectedIndex = -1;

                // ﾘｽﾄﾋﾞｭｰをｸﾘｱ
                this.dgvMaster.Rows.Clear();

                // ﾌﾛｰﾌﾗｸﾞを下げる
                m_initFld = false;

                // 編集ﾌﾗｸﾞをリセット
                m_bChengeAns = false;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);

            }
        }

        /// <summary>
        /// 画面入力チェック
        /// </summary>
        /// return:エラー無しTRUE
        private bool DispFeildCheck()
        {
            // bAns collects the result over all rows and bRet holds one row's result, so every row
            // is checked and coloured even after the first failure.
            bool bAns = true;
            bool bRet = true;

            try
            {
                // すべてのグリッドの値を正当性チェック
                foreach (DataGridViewRow dgvr in dgvMaster.Rows)
                {

                    bRet = true;

                    // A null name counts as valid. Otherwise the text goes to chkStringLength with
                    // a limit of 100.
                    if (dgvr.Cells[(int)DispColumn.NameString].Value != null)
                    {
                        bRet = CommonMotions.chkStringLength(
                            dgvr.Cells[(int)DispColumn.NameString].Value.ToString(),
                            100, false);
                    }
                    // Called for passing rows too, with that row's result.
                    CommonMotions.chgBackColor(
                        dgvr.Cells[(int)DispColumn.NameString], bRet, false);

                    bAns &= bRet;
                }

                // エラーメッセージ表示
                if (bAns == false)
                {
                    MessageBox.Show("入力エラーがあります、確認してください。",
                        "データ確認",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }

                return bAns;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);

                return false;
            }
        }

        /// <summary>
        /// カテゴリ名称マスタ登録
        /// </summary>
        private bool CategryNameMasterDataEntry()
        {
            // Writes every grid row for the selected type in one transaction. A failed lookup,
            // insert or update rolls back and returns false, and the commit comes only after all
            // rows are written.
            IOMCategoryName iOCNM = new IOMCategoryName();

            try
            {

                iOCNM.connect();
                iOCNM.beginTran();

                // グリッド内部を確認ループ
                foreach (DataGridViewRow dgvr in dgvMaster.Rows)
                {

                    // Rows whose name is empty are skipped, whether visible or hidden.
                    if (dgvr.Cells[(int)DispColumn.NameString].Value.ToString().Length != 0)
                    {

                        CategoryNameMaster dbData = new CategoryNameMaster();

                        // 名称タイプ
                        dbData.NameCode = CommonMotions.cnvInt(
                            cmbDisplayType.SelectedValue.ToString());

                        // カテゴリコード
                        dbData.CategoryCode = CommonMotions.cnvInt(
                            dgvr.Cells[(int)DispColumn.CategoryCode].Value.ToString());

                        // カテゴリ名称
                        dbData.CategoryName = dgvr.Cells[(int)DispColumn.NameString].Value.ToString();

                        // 表示順
                        dbData.DisplayOrder = CommonMotions.cnvInt(
                            dgvr.Cells[(int)DispColumn.No].Value.ToString());

                        // 削除ﾌﾗｸﾞ
                        dbData.DeleteFlg = 0;

                        // A row needs a new code when its name differs from the loaded name or the
                        // row was deleted. For example, a loaded "A" with code 7 renamed to "B"
                        // has record 7 logically deleted, and "B" is saved under a newly allocated
                        // code. An unchanged row keeps code 7 and is updated with its current
                        // position.
                        if ((dgvr.Cells[(int)DispColumn.NameString].Value.ToString()
                                != dgvr.Cells[(int)DispColumn.EntryName].Value.ToString())
                            || (dgvr.Visible == false))
                        {
                            // データの削除ﾌﾗｸﾞを立てる
                            if (CommonMotions.cnvInt(dgvr.Cells[(int)DispColumn.NewFlg].Value.ToString())
                                == 0)
                            {
                                // Only rows read from the database (NewFlg 0) have a stored record
                                // to retire; new rows skip this step.
                                iOCNM.LogicalDeleteAction(
                                    CommonMotions.cnvInt(cmbDisplayType.SelectedValue.ToString()),
                                    CommonMotions.cnvInt(dgvr.Cells[(int)DispColumn.CategoryCode].Value.ToString()),
                                    false);
                            }

                            // Deleted rows stop here, after their stored record has been logically
                            // deleted.
                            if (dgvr.Visible == false)
                            {
                                // 次のﾙｰﾌﾟへ
                                continue;
                            }

                            // The key built with code 0 goes to SelectMaxCategoryHistoryCount, and
                            // the result plus one becomes the row's code; for example, 12 gives
                            // 13.
                            string PrimKey
                                = iOCNM.CreatePrimarykeyString(dbData.NameCode, 0);

                            // 現在以前の使用件数取得
                            dbData.CategoryCode = iOCNM.SelectMaxCategoryHistoryCount(
                                PrimKey, false) + 1;
                        }

                        // プライマリーキーの取得
                        string strPrimaryKey
                            = iOCNM.CreatePrimarykeyString(dbData.NameCode, dbData.CategoryCode);

                        //モデルクラスのﾘｽﾄ宣言
                        List<CategoryNameMaster> Dtab = new List<CategoryNameMaster>();

                        // 登録済みか確認する
                        if (iOCNM.SelectAction(strPrimaryKey, ref Dtab, false))
                        {
                            // データがない時は登録を行う
                            if (Dtab.Count == 0)
                            {
                                // With no record under this key, the row is inserted as a one-item
                                // list.
                                Dtab.Clear();
                                Dtab.Add(dbData);
                                if (iOCNM.InsertAction(Dtab, false) == false)
                                {
                                    iOCNM.rollback();
                                    MessageBox.Show("登録に失敗しました。",
                                        "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                    return false;
                                }
                            }
                            else
                            {
                                // データがあればアップデートを行う
                                if (iOCNM.UpdateAction(strPrimaryKey, dbData, false) == false)
                                {
                                    iOCNM.rollback();
                                    // エラーメッセージ
                                    MessageBox.Show("更新に失敗しました。",
                                        "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            // If the lookup itself fails, as opposed to merely finding nothing,
                            // the whole save is abandoned.
                            iOCNM.rollback();
                            MessageBox.Show("登録確認に失敗しました。",
                                "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            return false;
                        }
                    }
                }
                // Reached only after every non-empty row has been written.
                iOCNM.commit();
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);

                return false;
            }
            finally
            {
                // The connection is closed on every path, after either commit or rollback.
                iOCNM.close();
                iOCNM = null;
            }
        }

        /// <summary>
        /// データグリッドビューに書き込み
        /// </summary>
        /// <returns></returns>
        private bool DispGridData()
        {
            // Rebuilds the grid for the selected type: active records in display order, then one
            // blank row for entry.
            IOMCategoryName iOCNM = new IOMCategoryName();
            List<CategoryNameMaster> MTbl = new List<CategoryNameMaster>();

            try
            {

                // 初期化
                this.dgvMaster.Rows.Clear();

                StringBuilder WherStr = new StringBuilder();
                // The type code comes from the combo's value and is formatted directly into the
                // query text.
                WherStr.AppendFormat(" Where NameCode = {0} And DeleteFlg = {1} Order By DisplayOrder ASC",
                    CommonMotions.cnvInt(cmbDisplayType.SelectedValue.ToString()),
                    0);

                if (iOCNM.SelectAction(WherStr.ToString(), ref MTbl, true) == false)
                    return false;

                int iRow = 0;
                foreach (var dbData in MTbl)
                {
                    // The name is written twice, once to the editable column and once to EntryName
                    // as the loaded copy. NewFlg 0 marks the row as stored.
                    this.dgvMaster.Rows.Add(new object[]
                    {
                        dbData.DisplayOrder,
                        dbData.CategoryCode,
                        dbData.CategoryName.ToString(),
                        dbData.CategoryName.ToString(),
                        0
                    });

                    // iRow tracks the row just added, since the grid was cleared first.
                    dgvMaster.Rows[iRow++].Cells[(int)DispColumn.NameString].ToolTipText
                        = dbData.CategoryName.ToString();

                }
                // 行を追加
                this.dgvMaster.Rows.Add();

                // 初期値設定
                SetRowClearData(dgvMaster.Rows.Count - 1);

                // 行数再設定
                LineReNumbering();

                // 初期表示行数確保
                m_initDataCount = MTbl.Count;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);

                return false;
            }
            finally
            {
                iOCNM.close();
                iOCNM = null;
            }
        }

        /// <summary>
        /// 集計表印刷
        /// </summary>
        private void PrintCategoryMaster()
        {
            // Prints the selected type's active categories read from the database rather than from
            // the grid, so unsaved edits do not appear.
            UsedExcel UsedEx = new UsedExcel();
            IOMCategoryName iOCNM = new IOMCategoryName();

            List<CategoryNameMaster> nRTbl = new List<CategoryNameMaster>();

            try
            {
                // 名称種別未選択
                if (cmbDisplayType.SelectedIndex < 0)
                    return;

                // 表示中の名称種別のカテゴリ名称を表示順に読む
                string WhereStr = iOCNM.CreatePrimarykeyString(CommonMotions.cnvInt(cmbDisplayType.SelectedValue)) + " And DeleteFlg = 0 Order By DisplayOrder ASC";
                if (!iOCNM.SelectAction(WhereStr, ref nRTbl, true))
                    return;

                // Opens the template workbook from the working directory. If that fails it returns
                // without printing, and the finally block still releases resources.
                if (!UsedEx.ExcelBookOpen(Environment.CurrentDirectory + CommonDefine.s_ExcelOriginalFileName))
                    return;

                // Fills the sheet named by s_PrintSheetName: the type name goes in B2 and each
                // record gets its own row, starting at row 4.
                UsedEx.ExcelSheetGet(s_PrintSheetName, true, "");
                UsedEx.ExcelCellSet("B2", cmbDisplayType.Text);
                int Row = 4;
                foreach (CategoryNameMaster rec in nRTbl)
                {
                    // Writes display order, code and name into columns A to C. For example, three
                    // records fill A4:C4, A5:C5 and A6:C6.
                    UsedEx.ExcelCellSet("A" + Row, new object[,] { { rec.DisplayOrder, rec.CategoryCode, rec.CategoryName } }, "C" + Row);
                    Row++;
                }

                // 印刷
                UsedEx.ExcelSheetPrint();
            }
            finally
            {
                // データベースを閉じる
                iOCNM.close();
                iOCNM = null;

                // Excelの解放
                if (UsedEx != null)
                {
                    // Also runs after the early returns; the sheet is released before the book is
                    // closed.
                    UsedEx.ExcelSheetRelease();
                    UsedEx.ExcelBookClose();
                }
                UsedEx = null;
                GC.Collect();
            }
        }




        /// <summary>
        ///  グリッド最終列で入力時に自動で行追加
        /// </summary>
        private void GridLastLine()
        {
            // Triggered when the name cell (index 2) of the last row is current. For example, with
            // 4 rows and row index 3's name cell current, a key adds row 4. The current cell is
            // then no longer on the last row, so the next key adds nothing.
            if (dgvMaster.CurrentCell != null
                && dgvMaster.CurrentCell.RowIndex == dgvMaster.Rows.Count - 1
                && dgvMaster.CurrentCell.ColumnIndex == 2)
            {
                dgvMaster.Rows.Add();
                // The appended row gets the blank new-row values, and renumbering gives it the
                // next №.
                SetRowClearData(dgvMaster.Rows.Count - 1);
                LineReNumbering();
            }
        }
    }
}
