/*
 * Keeps a grid of job category records and, when opened as a picker, returns the rows the user
 * chooses. On Load, InitDataLoad calls DispGridData, which reads the records ordered by
 * DisplayOrder through IOMSubContractorJobCategory and pads the grid with blank rows; the column
 * and button layout is then set for the mode. Edits, added rows and up/down moves set
 * m_bChengeAns, which FormClosing and the delete button use to warn about unsaved work. Saving and
 * deleting each run in one transaction and then reload the grid. DialogUsed, MultiSelect and
 * EditLock are read during Load, so callers set them before showing the form and read SelectData
 * and EndButton after it closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Reflection;
using System.Drawing;

using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using ProcessManagement.Forms.DataEntry;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.Master
{
    /// <summary>
    /// 協力会社職種マスタ
    /// </summary>
    public partial class FrmSubContractorJobCategory : Form
    {
        /// <summary>
        /// 最大タブキー入力行数
        /// </summary>
        private const int s_ListMaxLineCount = 53;

        /// <summary>
        /// Grid column indices, in the order the columns are added to dgvMaster: the number column,
        /// the hidden key column, the name column (the one named "Column3") and the check box
        /// column.
        /// </summary>
        private enum DispColumn : int
        {
            DisplayOrder = 0,
            JobCode = 1,
            NameString = 2,
            Check = 3
        }

        /// <summary>
        /// 変更有無
        /// </summary>
        private bool m_bChengeAns;

        /// <summary>
        /// 初期データ数
        /// </summary>
        private int m_initDataCount;

        /// <summary>
        /// ダイアログ使用中
        /// </summary>
        private bool m_DialogFlg;

        /// <summary>
        /// 表示リストコード
        /// </summary>
        private int m_ItemCode;

        /// <summary>
        /// ダイアログ使用時表示名称
        /// </summary>
        private string m_ItemName = string.Empty;

        /// <summary>
        /// ダイアログ使用時選択リスト
        /// </summary>
        private List<KeyValuePair<int, string>> m_SelectData = new List<KeyValuePair<int, string>>();

        /// <summary>
        /// 戻るボタン使用
        /// </summary>
        private bool m_EndButton;

        /// <summary>
        /// 複数選択可能
        /// </summary>
        private bool m_MultiSelect = true;

        /// <summary>
        /// 編集不可
        /// </summary>
        private bool m_EditLock;

        /// <summary>
        /// ヘルプ画面
        /// </summary>
        private FrmHelp helpfrm;

        /// <summary>
        /// ログ出力宣言
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// ダイアログ使用ブール値
        /// </summary>
        public bool DialogUsed
        {
            // Write-only. Set it before the form loads, because InitDataLoad, DispGridData and
            // ButtonVisble read the flag during Load.
            set { this.m_DialogFlg = value; }
        }

        /// <summary>
        /// ダイアログ使用時表示名称
        /// </summary>
        public string ItemName
        {
            get { return this.m_ItemName; }
        }

        /// <summary>
        /// 表示リストコード
        /// </summary>
        public int ItemCode
        {
            get { return this.m_ItemCode; }
        }

        /// <summary>
        /// ダイアログ使用時選択リスト
        /// </summary>
        public List<KeyValuePair<int, string>> SelectData
        {
            // Returns the form's own list, so the caller sees what DataSelectProc last filled in.
            // The list is cleared and refilled on each selection.
            get { return m_SelectData; }
        }

        /// <summary>
        /// 戻るボタン使用
        /// </summary>
        public bool EndButton
        {
            // True once the end button was pressed, which lets a caller tell that close apart from
            // a close that follows a selection.
            get { return this.m_EndButton; }
        }

        /// <summary>
        /// 複数選択可能
        /// </summary>
        public bool MultiSelect
        {
            // Defaults to true. When false in dialog mode, the check column is hidden and a
            // double-click picks one row and closes the form.
            get
            {
                return m_MultiSelect;
            }
            set
            {
                m_MultiSelect = value;
            }
        }

        /// <summary>
        /// 編集不可
        /// </summary>
        public bool EditLock
        {
            // Read in Load after the grid is filled. When true, ExecReadOnly runs and overrides
            // the button layout set for the mode.
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }
        /// <summary>
        /// 初期化
        /// </summary>
        public FrmSubContractorJobCategory()
        {
            // Only builds the controls and wires the handlers; the grid data is loaded later by
            // the Load handler.
            InitializeComponent();

        }
        ~FrmSubContractorJobCategory()
        {
            try
            {
                System.GC.Collect();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #region タスクセクション
        /// <summary>
        /// 終了可能判断
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSubContractorJobCategory_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The flag is set by edits, row adds and moves. Answering No cancels the close and
            // leaves the grid as it is.
            if (m_bChengeAns)
            {
                if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？", "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
            // Runs on every close that is not cancelled above, including closes started by a
            // selection in dialog mode.
            ClsExcute.BackProcess();
        }

        /// <summary>
        /// 終了ボタン動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Set before Close, so it stays true even if the user then cancels the close at the
            // unsaved-changes prompt.
            m_EndButton = true;
            Close();
        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSubContractorJobCategory_Load(object sender, EventArgs e)
        {
            // Fills the grid and sets up the columns before the button layout below, which also
            // depends on the dialog flag.
            InitDataLoad();

            // Pins the maximized bounds to the form's current position and size.
            MaximizedBounds = new Rectangle(this.Left, this.Top, this.Width, this.Height);

            // Passes the form itself, so only buttons placed directly on the form are shown or
            // hidden.
            ButtonVisble(this);

            // Applied last, so read-only mode hides buttons even after ButtonVisble has made them
            // visible.
            if (m_EditLock) { ExecReadOnly(); }

        }

        /// <summary>
        /// 指定行データクリア
        /// </summary>
        /// <param name="iIndex"></param>
        private void SetRowClearData(int iIndex)
        {
            // Writes empty strings instead of leaving nulls. The check cell is left as it is.
            dgvMaster[(int)DispColumn.JobCode, iIndex].Value = "";
            dgvMaster[(int)DispColumn.DisplayOrder, iIndex].Value = "";
            dgvMaster[(int)DispColumn.NameString, iIndex].Value = "";
        }

        /// <summary>
        /// 行再番号
        /// </summary>
        private void LineReNumbering()
        {
            // Visible rows are numbered from 1 in grid order and hidden rows get "0"; for visible,
            // hidden, visible the numbers are "1", "0", "2".
            int num = 1;
            foreach (DataGridViewRow row in dgvMaster.Rows)
            {
                if (row.Visible)
                {
                    row.Cells[(int)DispColumn.DisplayOrder].Value = (num++).ToString();
                }
                else
                {
                    row.Cells[(int)DispColumn.DisplayOrder].Value = "0";
                }
            }
        }

        /// <summary>
        /// 行追加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLineEntry_Click(object sender, EventArgs e)
        {
            // Empty grid: after the user confirms, a single cleared row is added and the method
            // stops, with no before/after choice.
            if (dgvMaster.Rows.Count == 0)
            {
                if (MessageBox.Show("行を追加します", "追加確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                {
                    return;
                }
                dgvMaster.Rows.Add();
                SetRowClearData(0);
                LineReNumbering();
                valueChange(sender, e);

                dgvMaster.Focus();

                return;
            }
            // In the custom box, No means insert before the current row and Yes means insert after
            // it.
            BtnTextCustomMessageBox form = new BtnTextCustomMessageBox();
            form.ButtonText.No = "前へ追加";
            form.ButtonText.Yes = "後へ追加";
            form.ButtonText.Cancel = "キャンセル";

            DialogResult ret = form.Show("行の前・後を選択してください。", "追加確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);

            if (ret == DialogResult.Cancel) { return; }

            int iLine = dgvMaster.CurrentRow.Index;
            // On the last row, "after" appends with Add and points iLine at the new last row. For
            // 5 rows with row 4 current, Yes adds row 5, while No inserts at 4 and pushes the old
            // row 4 down to 5.
            if (iLine == dgvMaster.RowCount - 1)
            {
                if (ret == DialogResult.No)
                {
                    dgvMaster.Rows.Insert(iLine);
                }
                else if (ret == DialogResult.Yes)
                {
                    dgvMaster.Rows.Add();
                    iLine = dgvMaster.RowCount - 1;
                }
            }
            else
            {
                // Not the last row: "after" moves the insert point one down, so with row 2
                // current, Yes inserts at 3, right below it.
                if (ret == DialogResult.Yes) { iLine++; }
                dgvMaster.Rows.Insert(iLine);
            }
            // iLine now points at the new row in every branch, so the row that gets cleared is the
            // one just inserted.
            SetRowClearData(iLine);
            LineReNumbering();
            valueChange(sender, e);

            dgvMaster.Focus();
        }

        /// <summary>
        /// 変更有無設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void valueChange(object sender, EventArgs e)
        {
            m_bChengeAns = true;
        }

        /// <summary>
        /// グリッドデータ変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMaster_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report negative indices and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            // A null value sets neither the tooltip nor the change flag.
            if (dgvMaster.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null) return;

            // The tooltip mirrors the cell text, so long names can be read in full.
            dgvMaster.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = CommonMotions.cnvString(((DataGridViewEX)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
              
            m_bChengeAns = true;
        }

        /// <summary>
        /// 行削除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLineDelete_Click(object sender, EventArgs e)
        {
            // Created outside the try so the finally block can close it on every path.
            IOMSubContractorJobCategory db = new IOMSubContractorJobCategory();

            try
            {
                // フォーカスチェック
                if (CommonMotions.chkCellBlank(dgvMaster.CurrentRow.Cells[(int)DispColumn.NameString].Value))
                {
                    return;
                }

                // 削除後の再表示で未登録の変更は破棄されるため確認する
                if (m_bChengeAns && MessageBox.Show("データに変更があります、登録せずに削除してよろしいでしょうか？", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }

                //ユーザーに通知
                if (MessageBox.Show("選択した行データを削除します。", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                {
                    return;
                }

                // The scroll position is kept so it can be restored after the grid is reloaded.
                int iLine = dgvMaster.FirstDisplayedScrollingRowIndex;

                db.connect();
                db.beginTran();

                // The key comes from the hidden code column of the current row.
                string key = db.CreatePrimarykeyString(CommonMotions.cnvInt(dgvMaster.CurrentRow.Cells[(int)DispColumn.JobCode].Value));

                // On failure, the transaction is rolled back and the grid is not reloaded.
                if (!db.DeleteAction(key, false))
                {
                    db.rollback();
                    MessageBox.Show("削除に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                db.commit();

                CommonMotions.RemoveEndMessage("協力会社職種データ行");

                // Reloads from the database, which drops any unsaved grid edits; that is why the
                // first prompt is shown.
                if (!DispGridData()) { return; }

                dgvMaster.FirstDisplayedScrollingRowIndex = iLine;

                // The reloaded grid matches the database, so nothing counts as changed.
                m_bChengeAns = false;

            }
            catch (Exception ex)
            {
                // Exceptions are only logged; the user sees no message.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                db.close();
                db = null;
            }
        }

        /// <summary>
        /// Dialog時のデータ編集
        /// </summary>
        private void DataSelectProc()
        {
            try
            {
                // Cleared first, so the list holds only the rows checked at the time of this call.
                m_SelectData.Clear();

                foreach (DataGridViewRow row in dgvMaster.Rows)
                {
                    // Blank check cells are skipped before the cast, so a row that was never
                    // toggled is not cast from a null value.
                    if (!CommonMotions.chkCellBlank(row.Cells[(int)DispColumn.Check].Value) && (bool)row.Cells[(int)DispColumn.Check].Value)
                    {
                        int wcode = CommonMotions.cnvInt(row.Cells[(int)DispColumn.JobCode].Value);
                        string wname = CommonMotions.cnvString(row.Cells[(int)DispColumn.NameString].Value);

                        m_SelectData.Add(new KeyValuePair<int, string>(wcode, wname));
                    }
                }
                // The check toggles went through CellValueChanged and set the flag; clearing it
                // keeps FormClosing from asking about unsaved data after a selection.
                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// データ登録
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            try
            {
                // Dialog mode: the current row is checked first, so it is always part of the
                // selection along with any rows checked earlier by double-click.
                if (m_DialogFlg)
                {
                    dgvMaster.CurrentRow.Cells[(int)DispColumn.Check].Value = true;
                    DataSelectProc();
                    // Setting the check cell raises CellValueChanged, which sets the flag again,
                    // so it is cleared once more before Close.
                    m_bChengeAns = false;
                    Close();
                    return;
                }

                // 入力エラーチェック
                if (!DispFeildCheck()) { return; }

                //ユーザーに通知
                if (MessageBox.Show("表示中のデータを登録します。", "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                // Kept so the view returns to the same first visible row after the reload.
                int iLine = dgvMaster.FirstDisplayedScrollingRowIndex;

                // 登録
                if (SubContractorJobCategoryDataEntry())
                {
                    CommonMotions.EntryEndMessage("協力会社職種データ");
                }
                else { return; }

                // Reloading shows the codes given to new rows and drops the padding rows'
                // contents.
                if (!DispGridData()) { return; }

                dgvMaster.FirstDisplayedScrollingRowIndex = iLine;

                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// グリッドセルアクティブ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMaster_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                DataGridViewEX dgv = (DataGridViewEX)sender;

                // Read-only cells, such as the number column, keep the current input mode.
                if (dgv.CurrentCell.ReadOnly) { return; }

                // The input method is turned on for the name column and disabled for the other
                // editable cells.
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
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// セルダブルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Rows without a name, such as padding rows, can't be selected.
            if (CommonMotions.chkCellBlank(dgvMaster.CurrentRow.Cells[(int)DispColumn.NameString].Value)) { return; }
            bool bChangeAns = m_bChengeAns;

            // Multi-select toggles the current row's check; a blank check cell counts as
            // unchecked, so the first double-click checks it.
            if (m_MultiSelect)
            {
                bool wCheck = false;
                if (!CommonMotions.chkCellBlank(dgvMaster.CurrentRow.Cells[(int)DispColumn.Check].Value))
                {
                    wCheck = (bool)dgvMaster.CurrentRow.Cells[(int)DispColumn.Check].Value;
                }
                if (wCheck)
                {
                    dgvMaster.CurrentRow.Cells[(int)DispColumn.Check].Value = false;
                }
                else
                {
                    dgvMaster.CurrentRow.Cells[(int)DispColumn.Check].Value = true;
                }
            }
            else
            {
                // Single-select picks this row alone, collects it into SelectData and closes the
                // form at once.
                dgvMaster.CurrentRow.Cells[(int)DispColumn.Check].Value = true;
                DataSelectProc();
                this.Close();
            }
            // Toggling the check cell goes through CellValueChanged and sets the flag. Selection
            // is not a data edit, so the flag gets back its earlier value.
            m_bChengeAns = bChangeAns;
        }

        /// <summary>
        /// グリッド行上移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDispUp_Click(object sender, EventArgs e)
        {
            try
            {
                
                // The first row can't move up.
                if (dgvMaster.CurrentRow.Index.Equals(0)) { return; }

                int iLine = dgvMaster.CurrentRow.Index;

                if (iLine == 0) { return; }
                // The row above must have a non-null name, so a row can't move up into an unfilled
                // row.
                if (CommonMotions.chkObjectIsNull(dgvMaster.Rows[iLine - 1].Cells[(int)DispColumn.NameString].Value))
                {
                    return;
                }

                // The move is done by the grid itself, which gets the code and name column
                // indices.
                dgvMaster.GridRowUpAction((int)DispColumn.JobCode, (int)DispColumn.NameString);

                // Grid order becomes DisplayOrder on save, so a move counts as a change.
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// グリッド行下移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDispDown_Click(object sender, EventArgs e)
        {
            try
            {
                // The last row can't move down.
                if (dgvMaster.CurrentRow.Index + 1 == dgvMaster.Rows.Count)
                {
                    return;
                }

                int iLine = dgvMaster.CurrentRow.Index;

                // The row below must hold a non-empty name; blank padding rows below the data
                // block the move.
                if (CommonMotions.chkObjectIsNull(dgvMaster.Rows[iLine + 1].Cells[(int)DispColumn.NameString].Value))
                {
                    return;
                }

                if (CommonMotions.cnvString(dgvMaster.Rows[iLine + 1].Cells[(int)DispColumn.NameString].Value).Length == 0)
                {
                    return;
                }

                // The move is done by the grid itself, which gets the code and name column
                // indices.
                dgvMaster.GridRowDownAction((int)DispColumn.JobCode, (int)DispColumn.NameString);

                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// TabキーをEnterキーに置換
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSubContractorJobCategory_KeyDown(object sender, KeyEventArgs e)
        {
            //gridの時
            if (this.ActiveControl.Name.Equals("dgvMaster")) { return; }

            // Enter without Alt or Ctrl moves focus like Tab, and Shift+Enter moves backwards.
            // KeyPreview is on, so this runs before the focused control; suppressing the key keeps
            // the control from also getting Enter.
            if (e.KeyCode == Keys.Return && !e.Alt && !e.Control)
            {
                this.ProcessTabKey(!e.Shift);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Gridのキーダウン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMaster_KeyDown(object sender, KeyEventArgs e)
        {
            // Down arrow may append a row when the current cell is the name cell of the last row.
            if (e.KeyCode == Keys.Down)
            {
                GridLastLine();
            }
        }
        #endregion

        #region 共通ロジック


        /// <summary>
        /// 初期データロード
        /// </summary>
        private void InitDataLoad()
        {
            try
            {
                dgvMaster.Rows.Clear();
                // If the read fails, the column layout below is skipped and the change flag is
                // left as it was.
                if (!DispGridData()) { return; }

                if (m_DialogFlg)
                {
                    label1.Text = "協 力 会 社 職 種 検 索";
                    // コードモードなら名称列を広げて、チェック列を見えなくする
                    if (!m_MultiSelect)
                    {
                        // The check column's width is added to the name column's. With 440 and 60,
                        // the name column becomes 500 and the check column is hidden. The check
                        // column therefore shows only in dialog mode with multi-select.
                        dgvMaster.Columns[(int)DispColumn.NameString].Width =
                        dgvMaster.Columns[(int)DispColumn.NameString].Width + dgvMaster.Columns[(int)DispColumn.Check].Width;
                        dgvMaster.Columns[(int)DispColumn.Check].Visible = false;
                    }
                }
                else
                {
                    // 通常モードでも、チェック列を見えなくする
                    dgvMaster.Columns[(int)DispColumn.NameString].Width =
                    dgvMaster.Columns[(int)DispColumn.NameString].Width + dgvMaster.Columns[(int)DispColumn.Check].Width;
                    dgvMaster.Columns[(int)DispColumn.Check].Visible = false;
                }
                // The freshly loaded grid counts as unchanged.
                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 入力エラーチェック
        /// </summary>
        /// <returns></returns>
        private bool DispFeildCheck()
        {
            // bResult collects the result of every row, so all rows are checked and every bad cell
            // is colored, not just the first one.
            bool bResult = true;
            bool bCheck = true;

            try
            {
                foreach (DataGridViewRow row in dgvMaster.Rows)
                {
                    bCheck = true;

                    // A null name passes; only names that are present are checked against the
                    // length of 30.
                    if (row.Cells[(int)DispColumn.NameString].Value != null)
                    {
                        bCheck = CommonMotions.chkStringLength(CommonMotions.cnvString(row.Cells[(int)DispColumn.NameString].Value), 30, false);
                    }
                    // The back color is set for valid cells too, so cells marked by an earlier
                    // failed check are reset.
                    CommonMotions.chgBackColor(row.Cells[(int)DispColumn.NameString], bCheck, false);
                    bResult &= bCheck;
                }
                if (!bResult)
                {
                    MessageBox.Show("入力エラーがあります、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }


                return bResult;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 登録データ取得
        /// </summary>
        /// <returns></returns>
        private bool SubContractorJobCategoryDataEntry()
        {
            IOMSubContractorJobCategory db = new IOMSubContractorJobCategory();
            try
            {
                // First pass: DisplayOrder is renumbered from grid position for rows whose name is
                // not null, so moves become the saved order. For names A, null, C the numbers are
                // 1, unchanged, 2.
                int index = 0;

                foreach (DataGridViewRow row in dgvMaster.Rows)
                {
                    if (!CommonMotions.chkObjectIsNull(row.Cells[(int)DispColumn.NameString].Value))
                    {
                        row.Cells[(int)DispColumn.DisplayOrder].Value = (++index).ToString();
                    }
                }

                // All inserts and updates share one transaction, committed only after the last
                // row.
                db.connect();
                db.beginTran();

                foreach (DataGridViewRow row in dgvMaster.Rows)
                {
                    // Rows with a null or empty name are skipped and never saved.
                    if ((CommonMotions.chkObjectIsNull(row.Cells[(int)DispColumn.NameString].Value)) || (CommonMotions.cnvString(row.Cells[(int)DispColumn.NameString].Value).Length == 0))
                    {
                        continue;
                    }

                    SubContractorJobCategory data = new SubContractorJobCategory();

                    // A row without a code is new and gets the value from SelectMaxJobCodeCount
                    // plus one; if that returns 12, the row gets 13.
                    if (CommonMotions.chkCellBlank(row.Cells[(int)DispColumn.JobCode].Value))
                    {
                        // 新規データ番号発番
                        data.JobCategoryCode = db.SelectMaxJobCodeCount(string.Empty, false) + 1;
                    }
                    else
                    {
                        data.JobCategoryCode = CommonMotions.cnvInt(row.Cells[(int)DispColumn.JobCode].Value);
                    }
                    data.DisplayOrder = CommonMotions.cnvInt(row.Cells[(int)DispColumn.DisplayOrder].Value);
                    data.JobCategoryName = CommonMotions.cnvString(row.Cells[(int)DispColumn.NameString].Value);

                    string key = db.CreatePrimarykeyString(data.JobCategoryCode);
                    List<SubContractorJobCategory> temp = new List<SubContractorJobCategory>();

                    // A failed lookup rolls back the whole transaction, so rows written earlier in
                    // this loop are not kept either.
                    if (!db.SelectAction(key, ref temp, false))
                    {
                        db.rollback();
                        MessageBox.Show("登録確認に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // No record with this key means insert; the temp list is reused as a one-item
                    // list for InsertAction. Otherwise the record is updated under the same key.
                    if (temp.Count == 0)
                    {
                        temp.Clear();
                        temp.Add(data);
                        if (!db.InsertAction(temp, false))
                        {
                            db.rollback();
                            MessageBox.Show("登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    else
                    {
                        if (!db.UpdateAction(key, data, false))
                        {
                            db.rollback();
                            MessageBox.Show("更新に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
                db.commit();
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported as false; the finally block closes the
                // connection.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                db.close();
                db = null;
            }
        }

        /// <summary>
        /// グリッドデータロード
        /// </summary>
        /// <returns></returns>
        private bool DispGridData()
        {
            IOMSubContractorJobCategory db = new IOMSubContractorJobCategory();
            List<SubContractorJobCategory> data = new List<SubContractorJobCategory>();
            try
            {
                // The grid is cleared here too, so this method can be called alone to reload.
                dgvMaster.Rows.Clear();
                // The clause holds only an ordering, so the records are read with no filter, by
                // DisplayOrder.
                string strWhere = " Order By DisplayOrder ASC";
                // Only a failed read returns false; the finally block still closes the connection.
                if (!db.SelectAction(strWhere, ref data, true)) { return false; }

                int iLine = 0;
                foreach (SubContractorJobCategory y in data)
                {
                    // The values fill the number, code and name columns in order. The number is
                    // rewritten by LineReNumbering below.
                    dgvMaster.Rows.Add(iLine + 1, y.JobCategoryCode, y.JobCategoryName);

                    dgvMaster.Rows[iLine].Cells[(int)DispColumn.NameString].ToolTipText = y.JobCategoryName;
                    // The check cell of each loaded row has ReadOnly cleared, so it can be
                    // toggled.
                    dgvMaster.Rows[iLine].Cells[(int)DispColumn.Check].ReadOnly = false;

                    if (m_DialogFlg)
                    {
                        // Dialog mode locks the number and name cells, so loaded rows can only be
                        // selected.
                        dgvMaster.Rows[iLine].Cells[(int)DispColumn.DisplayOrder].ReadOnly = true;
                        dgvMaster.Rows[iLine].Cells[(int)DispColumn.NameString].ReadOnly = true;
                    }
                    iLine++;
                }
                LineReNumbering();
                // Pads with blank rows up to the configured count. For example, with a count of 20
                // and 5 loaded rows, 15 rows are added. One more cleared row is always added after
                // that.
                if (dgvMaster.Rows.Count <= CommonDefine.s_MaxInitLineCountMastamente)
                {
                    int iFigure = CommonDefine.s_MaxInitLineCountMastamente - dgvMaster.Rows.Count;
                    for (int i = 0; i < iFigure; i++)
                    {
                        dgvMaster.Rows.Add();
                    }
                }
                dgvMaster.Rows.Add();
                SetRowClearData(dgvMaster.Rows.Count - 1);

                // Counts only the records read from the database, not the padding rows.
                m_initDataCount = data.Count;
            }
            catch (Exception ex)
            {
                // After a caught exception the method still returns true below.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                db.close();
                db = null;
            }
            return true;
        }

        /// <summary>
        ///  コントロールに所属するボタン類のVisibleをOff
        /// </summary>
        private void ButtonVisble(Control Parent)
        {
            // Buttons other than the end and entry buttons are shown only outside dialog mode.
            bool wFlg = true;
            if (m_DialogFlg)
            {
                wFlg = false;
            }
            else
            {
                wFlg = true;
            }

            foreach (Control child in Parent.Controls)
            {
                // The exact type is compared, so only plain Button controls that are direct
                // children of Parent are affected.
                if (child.GetType().Equals(typeof(Button)) && (!child.Name.Equals(btnEnd.Name)) && (!child.Name.Equals(btnDataEntry.Name)))
                {
                    child.Visible = wFlg;
                }
            }

            // In dialog mode the entry button becomes the select button and takes the delete
            // button's place.
            if (m_DialogFlg)
            {
                btnDataEntry.Text = "選　択";
                btnDataEntry.Location = btnLineDelete.Location;
            }
        }
        /// <summary>
        /// タブキーで最終行名称カラムに移動した場合、行を追加する
        /// </summary>
        private void GridLastLine()
        {
            // Acts only when the current cell is the name cell of the last row; the change flag is
            // not set.
            if (this.dgvMaster.CurrentCell.RowIndex == this.dgvMaster.Rows.Count - 1 && 
                this.dgvMaster.CurrentCell.ColumnIndex ==  (int)DispColumn.NameString) 
            {
                this.dgvMaster.Rows.Add();
                SetRowClearData(this.dgvMaster.Rows.Count - 1);
                LineReNumbering();
            }
        }

        /// <summary>
        /// 編集不可
        /// </summary>
        private void ExecReadOnly()
        {
            try
            {
                // Every direct-child Button except btnEnd is hidden, including the entry, help and
                // arrow buttons.
                foreach (Control child in this.Controls)
                {
                    if (child.GetType().Equals(typeof(Button)) && (!child.Name.Equals(btnEnd.Name)))
                    {
                        child.Visible = false;
                    }
                }
                // The grid itself becomes read-only, so no cell can be edited.
                dgvMaster.ReadOnly = true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// ヘルプ表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one help window at a time: the field stays set until FrmHelp_FormClosed
                // clears it.
                if (helpfrm != null) { return; }

                helpfrm = new FrmHelp();
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);
                helpfrm.ProcessNo = 123;
                // Shown modeless with this form as owner, so the grid stays usable while help is
                // open.
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // Disposes a help form that failed partway, so a later click can create a new one.
                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        /// <summary>
        /// feomHelpObject.Dispose()解放
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                helpfrm.Dispose();
                // Clearing the field lets the help button open a new window.
                helpfrm = null;
                GC.Collect();
                // Gives focus back to this form after the help window closes.
                Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

    }
}
