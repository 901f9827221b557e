/*
 * Edits the qualification master table one category at a time. The combo box lists category rows
 * (QCode 0), and picking one loads that category's qualification rows (QCode above 0) into the
 * grid, padded with blank rows. Each grid row carries its database keys and a DataRowState in the
 * hidden NewFlg column; edits, renumbering and clears move that state between Unchanged, Added and
 * Modified, while deletions queue (DCode, QCode) pairs in m_DelDataList. Saving validates names,
 * then turns Added rows into inserts, Modified rows into updates and the queue into field updates
 * inside one transaction, and reloads the grid. m_StopEvents stops the grid handlers from treating
 * code-written cells as edits, and m_bChengeAns tracks unsaved edits for the close prompt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using log4net;
using MySql.Data.MySqlClient;

using ProcessManagement.Common;
using ProcessManagement.Forms.DataEntry;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.ControlsAction;

namespace ProcessManagement.Forms.Master
{
    public partial class FrmQualification : Form
    {
        /// <summary>クラスインスタンス</summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>画面移動ボタン表示列情報</summary>
        private enum DispColumn
        {
            /// <summary>
            /// Member order matches the designer's column order (Column1, Column2, Column4,
            /// Column3, Column6, Column5), so casting a member to int gives the cell index; for
            /// example NameString is 3, the visible 名称 column, and NewFlg is 5, the hidden NewFlg
            /// column.
            /// </summary>
            No,
            DCode,
            QCode,
            NameString,
            DisplayOrder,
            NewFlg,
        }
        /// <summary>
        /// Row count that GridPaddingRow fills the grid up to after each load; with 10 fetched
        /// records, 14 blank rows are appended.
        /// </summary>
        private const int s_ListMaxLineCount = 24;
        // 他の画面から参照できるように
        public bool EditLock
        {
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }
        /// <summary>
        /// Read only by InitEditLock during Load, so EditLock must be set before the form is shown
        /// for it to hide the edit buttons and lock the grid.
        /// </summary>
        private bool m_EditLock = false;
        // 削除対象データ
        private List<KeyValuePair<int, int>> m_DelDataList = new List<KeyValuePair<int, int>>();
        /// <summary>
        /// Unsaved-change flag: set by the edit handlers, cleared by InitDataLoad or after a
        /// successful save and reload, and checked by the FormClosing prompt.
        /// </summary>
        private bool m_bChengeAns = false;
        /// <summary>
        /// Re-entrancy guard: while true, CellValueChanged, CellValidating and CellEnter return at
        /// once, so cells written by code are not taken as user edits.
        /// </summary>
        private bool m_StopEvents = false;

        /// <summary>
        /// The open help window; non-null while it is shown, which blocks opening a second one, and
        /// set back to null by FrmHelp_FormClosed.
        /// </summary>
        private FrmHelp helpfrm;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmQualification()
        {
            InitializeComponent();
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~FrmQualification()
        {
            try
            {
                System.GC.Collect();
            }
            catch (Exception ex)
            {
                //エラーログ
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 終了ボタンの処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void FrmDivision_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // データ未登録なら終了確認
                if (m_bChengeAns)
                {
                    // Asked only when m_bChengeAns is set; No cancels the close and skips
                    // BackProcess, Yes closes and discards the grid edits.
                    if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？", "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                // Runs on every close that is not cancelled, including closes with no changes.
                ClsExcute.BackProcess();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// 終了ボタンの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 行追加ボタンの処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void btnLineEntry_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewEX dgv = dgvMaster;
                int newIdx;
                // An empty grid has no current row to place the new row around, so a plain
                // OK/Cancel confirmation replaces the before/after choice.
                if (dgv.RowCount == 0)
                {
                    if (MessageBox.Show("行を追加します", "追加確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                        return;

                    newIdx = dgvMaster.Rows.Add(1);
                    // Every new row gets NewFlg Unchanged at once, because LineReNumbering,
                    // CellValueChanged and DataEntry call Equals on that cell's value; the row
                    // becomes Added through CellValueChanged once it has a name.
                    dgv.Rows[newIdx].Cells[(int)DispColumn.NewFlg].Value = DataRowState.Unchanged;

                    LineReNumbering();
                    m_bChengeAns = true;
                    dgvMaster.Focus();
                    return;
                }

                DialogResult ans;
                // The custom box relabels Yes as 後へ追加 (after) and No as 前へ追加 (before); Cancel
                // leaves the grid untouched.
                BtnTextCustomMessageBox cm = new BtnTextCustomMessageBox();
                cm.ButtonText.No = "前へ追加";
                cm.ButtonText.Yes = "後へ追加";
                cm.ButtonText.Cancel = "キャンセル";
                ans = cm.Show("行の前・後を選択してください。", "追加確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                if (ans == DialogResult.Cancel)
                    return;

                int CurrentIdx = dgv.CurrentRow.Index;
                // On the last row, "after" appends with Add, and "before" inserts at the current
                // index, pushing the current row down; either way CurrentIdx ends up on the new
                // row.
                if (CurrentIdx == dgv.RowCount - 1)
                {
                    // 最終行にいる時
                    if (ans == DialogResult.No)
                    {
                        // ①前に追加
                        dgvMaster.Rows.Insert(CurrentIdx);
                    }
                    else if (ans == DialogResult.Yes)
                    {
                        // ②後に追加
                        newIdx = dgvMaster.Rows.Add(1);
                        CurrentIdx = newIdx;
                    }
                }
                else
                {
                    // 途中にいる時
                    // ①前に追加
                    // ②後に追加
                    if (ans == DialogResult.Yes) CurrentIdx++;
                    // In the middle of the grid, "after" inserts one index lower: with the cursor
                    // on index 3, Yes inserts at 4, while No inserts at 3 and moves the old row to
                    // 4.
                    dgvMaster.Rows.Insert(CurrentIdx);
                }
                dgv.Rows[CurrentIdx].Cells[(int)DispColumn.NewFlg].Value = DataRowState.Unchanged;

                // Renumbering leaves the new blank row without a №; it gets one after a name is
                // entered.
                LineReNumbering();
                m_bChengeAns = true;
                dgvMaster.Focus();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 「Form_Load」のイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDivision_Load(object sender, EventArgs e)
        {
            // Pins the maximized bounds to the current window, so a maximize request keeps the
            // form at its loaded position and size.
            this.MaximizedBounds = new Rectangle(this.Left, this.Top, this.Width, this.Height);

            //--------初期表示動作------------------
            InitDataLoad();
            // Runs after InitDataLoad; the grid is still empty here, because rows are fetched only
            // when the combo box text changes.
            InitEditLock();
        }

        /// <summary>
        /// 編集禁止処理
        /// </summary>
        private void InitEditLock()
        {
            try
            {
                // 上下移動ボタン表示中
                btnDispUp.Visible = !m_EditLock;
                btnDispDown.Visible = !m_EditLock;
                btnDataEntry.Visible = !m_EditLock;
                btnLineEntry.Visible = !m_EditLock;
                btnLineDelete.Visible = !m_EditLock;

                dgvMaster.ReadOnly = m_EditLock;
                // Leaves m_StopEvents set, so the grid handlers stay inert until a method that
                // clears the flag in its finally block runs, such as DispGridData on the first
                // category selection.
                m_StopEvents = true;
            }
            catch (Exception ex)
            {
                //エラーログ
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 行番号再設定処理
        /// </summary>
        private void LineReNumbering()
        {
            try
            {
                // イベント停止
                m_StopEvents = true;

                // Only visible rows with a name are counted, so blank and hidden rows get an empty
                // № and use no number: rows A, blank, B get 1, empty, 2.
                int idx = 1;
                foreach (DataGridViewRow row in dgvMaster.Rows)
                {
                    row.Cells[(int)DispColumn.No].Value = string.Empty;
                    // 行に名称が無ければ空白行
                    if (CommonMotions.chkObjectIsNull(row.Cells[(int)DispColumn.NameString].Value) || CommonMotions.cnvString(row.Cells[(int)DispColumn.NameString].Value).Length == 0)
                        continue;
                    if (!row.Visible)
                        continue;

                    row.Cells[(int)DispColumn.No].Value = string.Format("{0}", idx);
                    // A saved row whose stored DisplayOrder no longer equals its new number
                    // becomes Modified so that the save writes the new order; for example, a row
                    // loaded with DisplayOrder 3 that now numbers 2. Added rows stay Added, and
                    // the № written here is what DataEntry saves as DisplayOrder.
                    int tmpIdx = CommonMotions.cnvInt(row.Cells[(int)DispColumn.DisplayOrder].Value);
                    if (idx != tmpIdx && row.Cells[(int)DispColumn.NewFlg].Value.Equals(DataRowState.Unchanged))
                        row.Cells[(int)DispColumn.NewFlg].Value = DataRowState.Modified;
                    idx++;
                }
            }
            catch (Exception ex)
            {
                //エラーログ
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // イベント有効
                m_StopEvents = false;
            }
        }

        /// <summary>
        /// 「CellValueChanged」のイベント処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void dgvMaster_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // イベント処理中か
                if (m_StopEvents)
                    return;

                // Header cells report index -1 and are ignored.
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                    return;

                DataGridViewEX dgv = (DataGridViewEX)sender;
                // Only rows that are still Unchanged change state below; rows already Added or
                // Modified keep their state on later edits.
                DataGridViewRow row = dgvMaster.Rows[e.RowIndex];

                // 名称欄がブランク
                if (CommonMotions.chkObjectIsNull(row.Cells[(int)DispColumn.NameString].Value))
                    return;

                // 新フラグが未変更の場合
                if (row.Cells[(int)DispColumn.NewFlg].Value.Equals(DataRowState.Unchanged))
                {
                    // 分類コードが有る場合
                    if (CommonMotions.cnvInt(row.Cells[(int)DispColumn.DCode].Value) > 0)
                    {
                        // A positive DCode means the row came from the database, so an edit marks
                        // it Modified.
                        row.Cells[(int)DispColumn.NewFlg].Value = DataRowState.Modified;
                    }
                    else
                    {
                        // A row without a DCode is new: it becomes Added and is renumbered, so it
                        // gets a № that DataEntry saves as its display order.
                        row.Cells[(int)DispColumn.NewFlg].Value = DataRowState.Added;
                        LineReNumbering();
                    }
                }
                // ToolTip
                row.Cells[e.ColumnIndex].ToolTipText = CommonMotions.cnvString(row.Cells[e.ColumnIndex].Value);
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                //エラーログ
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 「Validating」のイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMaster_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // イベント処理中か
                if (m_StopEvents)
                    return;

                // Only the name column is validated here; emptying a name counts as clearing the
                // row.
                if (e.ColumnIndex != (int)DispColumn.NameString)
                    return;

                DataGridViewEX dgv = (DataGridViewEX)sender;
                DataGridViewRow row = dgv.Rows[e.RowIndex];

                // FormattedValue holds the text being committed, not yet the cell value, so the
                // check sees the user's new input.
                if (CommonMotions.cnvString(e.FormattedValue).Length < 1)
                {
                    GridNameFieldClear(sender, e);
                }
            }
            catch (Exception ex)
            {
                //エラーログ
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 名称欄クリアの処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void GridNameFieldClear(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                DataGridViewEX dgv = (DataGridViewEX)sender;
                DataGridViewRow row = dgv.Rows[e.RowIndex];

                // イベント停止
                m_StopEvents = true;

                // 分類コードが未登録の場合
                if (CommonMotions.cnvInt(row.Cells[(int)DispColumn.DCode].Value) < 1 && row.Cells[(int)DispColumn.NewFlg].Value.Equals(DataRowState.Added))
                {
                    // A row that was never saved and is now blanked goes back to Unchanged, so
                    // DataEntry skips it instead of inserting an empty name.
                    row.Cells[(int)DispColumn.NewFlg].Value = DataRowState.Unchanged;
                }
                else if (CommonMotions.cnvInt(row.Cells[(int)DispColumn.DCode].Value) > 0 && !row.Cells[(int)DispColumn.NewFlg].Value.Equals(DataRowState.Added))
                {
                    // Blanking a saved row means deleting it: Cancel reverts the edit through
                    // CancelEdit, and OK queues the row's keys and blanks it. Any other
                    // combination of DCode and NewFlg is left as it is.
                    if (MessageBox.Show("区分が削除されます、確認してください", "削除確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    {
                        dgv.CancelEdit();
                        return;
                    }
                    // 削除データにキー情報追加
                    int dCode = CommonMotions.cnvInt(row.Cells[(int)DispColumn.DCode].Value);
                    int qCode = CommonMotions.cnvInt(row.Cells[(int)DispColumn.QCode].Value);
                    // m_DelDataList collects (DCode, QCode) pairs; DataEntry passes each one to
                    // UpdateFeild on save, and DispGridData empties the list on every reload.
                    m_DelDataList.Add(new KeyValuePair<int, int>(dCode, qCode));

                    // 行情報をクリア
                    SetRowClearData(e.RowIndex);

                    LineReNumbering();
                    m_bChengeAns = true;
                 }
            }
            catch (Exception ex)
            {
                //エラーログ
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // イベント有効
                m_StopEvents = false;
            }
        }

        /// <summary>
        /// 行情報をクリアの処理
        /// </summary>
        /// <param name="nIndex">行情報</param>
        private void SetRowClearData(int nIndex)
        {
            try
            {
                // Every cell, including DCode and QCode, is set to an empty string, then NewFlg is
                // restored to Unchanged, so DataEntry skips the blanked row and it stays in the
                // grid as a padding row.
                DataGridViewRow row = dgvMaster.Rows[nIndex];
                // イベント停止
                m_StopEvents = true;
                // 行情報をクリア
                foreach (DataGridViewCell cell in row.Cells)
                    cell.Value = string.Empty;
                row.Cells[(int)DispColumn.NewFlg].Value = DataRowState.Unchanged;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // イベント有効
                m_StopEvents = false;
            }
        }

        /// <summary>
        /// 行削除の押下処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void btnLineDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // A blank current row has nothing to delete, so the button does nothing there.
                if (CommonMotions.chkCellBlank(dgvMaster.CurrentRow.Cells[(int)DispColumn.NameString].Value))
                    return;

                if (MessageBox.Show("選択した行データを削除します。", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                    return;

                DataGridViewRow row = dgvMaster.CurrentRow;
                // イベント停止
                m_StopEvents = true;

                // 削除データにキー情報追加
                int dCode = CommonMotions.cnvInt(row.Cells[(int)DispColumn.DCode].Value);
                int qCode = CommonMotions.cnvInt(row.Cells[(int)DispColumn.QCode].Value);
                // The row is not removed from the grid; its keys are queued for DataEntry and its
                // cells are blanked.
                m_DelDataList.Add(new KeyValuePair<int, int>(dCode, qCode));

                // 行情報をクリア
                SetRowClearData(row.Index);

                LineReNumbering();
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                //エラーログ
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // イベント有効
                m_StopEvents = false;
            }
        }

        /// <summary>
        /// 「登録」のイベント処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            // With no rows, nothing is validated or saved and no prompt appears.
            if (dgvMaster.Rows.Count == 0)
                return;

            try
            {
                // 入力チェック
                if (!DispFeildCheck())
                    return;

                if (MessageBox.Show("表示中のデータを登録します。", "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                // 表示位置測定
                int nIndex = dgvMaster.FirstDisplayedScrollingRowIndex;

                // データ登録
                if (!DataEntry())
                    return;

                // 登録終了メッセージ！
                CommonMotions.EntryEndMessage(string.Format("{0}データ", lblTitle.Text));

                // 資格情報取得・グリッド表示
                if (!DispGridData())
                {
                    return;
                }

                // Restores the scroll position taken before DataEntry, because DispGridData
                // rebuilt every row; this runs only when the reload succeeds.
                dgvMaster.FirstDisplayedScrollingRowIndex = nIndex;
                // The change flag is cleared only after both the save and the reload succeed; any
                // earlier return leaves it set for the close prompt.
                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 「CellEnter」のイベント処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void dgvMaster_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // イベント処理中か
                if (m_StopEvents)
                    return;

                DataGridViewEX dgv = (DataGridViewEX)sender;
                // Read-only cells keep the previous IME setting.
                if (dgv.CurrentCell.ReadOnly)
                    return;

                // 列により入力モードを決める
                // 日本語入力が必要な列
                int columns = e.ColumnIndex;
                // Japanese input is turned on only in the name column; the other editable columns
                // disable the IME.
                if (columns == (int)DispColumn.NameString)
                    dgv.ImeMode = ImeMode.On;
                else
                    dgv.ImeMode = ImeMode.Disable;
            }
            catch (Exception ex)
            {
                //エラーログ
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 上行移動の処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void btnDispUp_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewEX dgv = dgvMaster;
                DataGridViewRow row = dgv.CurrentRow;

                // 引数チェック
                if (row.Index < 1)
                    return;
                int Index = row.Index;

                // 区分が選択されているか
                if (CommonMotions.chkObjectIsNull(row.Cells[(int)DispColumn.NameString].Value))
                    return;

                // Delegates the move to DataGridViewEX, passing the NewFlg column index; the first
                // row and rows without a name are rejected before this call.
                dgv.GridRowUpAction(1, (int)DispColumn.NewFlg);
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 下行移動の処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void btnDispDown_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewEX dgv = dgvMaster;
                DataGridViewRow row = dgv.CurrentRow;

                // 引数チェック
                if ((row.Index + 1) >= dgv.RowCount)
                    return;
                int Index = row.Index;

                // 区分が選択されているか
                if (CommonMotions.chkObjectIsNull(row.Cells[(int)DispColumn.NameString].Value))
                    return;

                // Mirrors the move-up handler, but rejects the last row instead of the first.
                dgv.GridRowDownAction(1, (int)DispColumn.NewFlg);
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 「キー押下」のイベント処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void FrmDivision_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees each key before the grid; any key pressed while
            // the grid has focus reaches GridLastLine, which decides whether to act.
            if (!this.ActiveControl.Name.Equals("dgvMaster"))
                return;

            GridLastLine();
        }

        /// <summary>
        /// サービスデータロードの処理
        /// </summary>
        private void InitDataLoad()
        {
            try
            {
                // 初期化
                dgvMaster.Rows.Clear();

                // コンボボックスのエントリー
                SetInitCombBox();

                // Starts with no unsaved changes; edits can only begin once a category is loaded.
                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 資格情報を表示の処理
        /// </summary>
        private bool DispGridData()
        {
            IOMQualificationMaster iomQualificationMaster = new IOMQualificationMaster();
            DataGridView dgv = dgvMaster;
            try
            {
                dgv.Rows.Clear();
                // Reloading discards every grid row and the deletion queue, so unsaved edits from
                // the previous category are dropped.
                m_DelDataList.Clear();

                // The selected category's DCode filters the query; QCode above 0 excludes the
                // category row itself, which SetInitCombBox reads with QCode 0.
                int tmpDCode = CommonMotions.cnvInt(comboBox1.SelectedValue);
                StringBuilder sb = new StringBuilder();
                sb.Append(iomQualificationMaster.CreatePrimarykeyString(tmpDCode, -1));
                sb.Append(" And QCode > 0");
                sb.AppendFormat(" And DeleteFlg = {0}", 0);
                sb.Append(" Order By DisplayOrder");

                List<QualificationMaster> recset = new List<QualificationMaster>();
                // On a failed select the method returns false, but the finally block still pads
                // the grid to 24 blank rows.
                if (!iomQualificationMaster.SelectAction(sb.ToString(), ref recset, true))
                {
                    return false;
                }

                // 描画の一時中止
                dgv.SuspendLayout();

                // 行数確保
                dgv.Rows.Add(recset.Count);
                int idx = 1;
                // Suppresses CellValueChanged while the cells are filled, so loaded values are not
                // marked as edits.
                m_StopEvents = true;
                foreach (var rec in recset)
                {
                    int gIdx = idx - 1;
                    // № follows the query order, which is DisplayOrder, so a fresh load numbers
                    // rows 1 to n consecutively.
                    dgv.Rows[gIdx].Cells[(int)DispColumn.No].Value = string.Format("{0}", idx++);
                    dgv.Rows[gIdx].Cells[(int)DispColumn.DCode].Value = rec.DCode;
                    dgv.Rows[gIdx].Cells[(int)DispColumn.QCode].Value = rec.QCode;
                    dgv.Rows[gIdx].Cells[(int)DispColumn.NameString].Value = rec.Qualification;
                    dgv.Rows[gIdx].Cells[(int)DispColumn.DisplayOrder].Value = rec.DisplayOrder;
                    // Loaded rows start Unchanged; edits or renumbering promote them to Modified.
                    dgv.Rows[gIdx].Cells[(int)DispColumn.NewFlg].Value = DataRowState.Unchanged;
                    dgvMaster.Rows[gIdx].Cells[(int)DispColumn.NameString].ToolTipText = rec.Qualification;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                iomQualificationMaster.close();
                iomQualificationMaster = null;

                // グリッドに空白行を追加
                GridPaddingRow(dgvMaster, s_ListMaxLineCount);

                // 描画の再開
                dgv.ResumeLayout();

                dgv.CellValueChanged += new DataGridViewCellEventHandler(dgvMaster_CellValueChanged);
                m_StopEvents = false;
            }
        }

        /// <summary>
        /// グリッドに空白行を追加
        /// 非表示行を除く表示行が指定行数に足らない場合、指定行数になるまで追加する
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="PadRowCount"></param>
        private void GridPaddingRow(DataGridView dgv, int PadRowCount)
        {
            try
            {
                // visibleRow holds the number of hidden rows, and nCount is 24 minus the shown
                // rows: 10 shown rows give 14 new rows, while 30 give a negative count and none.
                int visibleRow = dgv.Rows.Cast<DataGridViewRow>().Where(x => x.Visible == false).Count();
                int startRow = dgv.RowCount;
                int nCount = PadRowCount - (dgv.RowCount - visibleRow);
                if (nCount > 0)
                {
                    // Raising RowCount appends blank rows; only those rows, from startRow on, get
                    // NewFlg Unchanged, and existing rows keep their states.
                    dgv.RowCount = dgv.RowCount + nCount;
                }
                if (nCount < 1)
                    return;
                for (int i = startRow; i < dgv.RowCount; i++)
                {
                    dgv.Rows[i].Cells[(int)DispColumn.NewFlg].Value = DataRowState.Unchanged;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 入力エラーチェック
        /// </summary>
        private bool DispFeildCheck()
        {
            bool bRet = true;
            bool result = true;

            try
            {
                foreach (DataGridViewRow row in dgvMaster.Rows)
                {
                    result = true;

                    // 名称欄がブランク
                    if (CommonMotions.chkObjectIsNull(row.Cells[(int)DispColumn.NameString].Value) || CommonMotions.cnvString(row.Cells[(int)DispColumn.NameString].Value).Length == 0)
                        continue;
                    // Each non-blank name is length-checked against 120 and its cell is recoloured
                    // by the result; blank names are skipped and keep their colour.
                    result = CommonMotions.chkStringLength(row.Cells[(int)DispColumn.NameString].Value.ToString(), 120, false);
                    CommonMotions.chgBackColor(row.Cells[(int)DispColumn.NameString], result, false);
                    // Results are ANDed rather than returned early, so every row is checked and
                    // coloured and a single message covers all errors.
                    bRet &= result;
                }
                if (!bRet)
                {
                    MessageBox.Show("入力エラーがあります、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return bRet;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// データエントリーの処理
        /// </summary>
        private bool DataEntry()
        {
            IOMQualificationMaster iomQualificationMaster = new IOMQualificationMaster();
            try
            {
                List<QualificationMaster> addMaseterDatas = new List<QualificationMaster>();
                List<QualificationMaster> modMaseterDatas = new List<QualificationMaster>();
                // New rows take the selected category's DCode because their DCode cell is empty;
                // modified rows keep the DCode stored in the row.
                int dCode = CommonMotions.cnvInt(comboBox1.SelectedValue);

                foreach (DataGridViewRow row in dgvMaster.Rows)
                {
                    // 新フラグが未変更の場合は対象行ではない
                    if (row.Cells[(int)DispColumn.NewFlg].Value.Equals(DataRowState.Unchanged))
                        continue;

                    // The № column, as set by LineReNumbering, becomes the saved DisplayOrder.
                    int dispOrder = CommonMotions.cnvInt(row.Cells[(int)DispColumn.No].Value);

                    // id取得
                    int tmpDcode = CommonMotions.cnvInt(row.Cells[(int)DispColumn.DCode].Value);
                    int tmpQcode = CommonMotions.cnvInt(row.Cells[(int)DispColumn.QCode].Value);

                    // 名称
                    string conent = CommonMotions.cnvString(row.Cells[(int)DispColumn.NameString].Value);

                    if (row.Cells[(int)DispColumn.NewFlg].Value.Equals(DataRowState.Added))
                    {
                        QualificationMaster tmp = new QualificationMaster();
                        tmp.DCode = dCode;
                        tmp.Qualification = conent;
                        tmp.DisplayOrder = dispOrder;
                        addMaseterDatas.Add(tmp);
                    }
                    else if (row.Cells[(int)DispColumn.NewFlg].Value.Equals(DataRowState.Modified))
                    {
                        QualificationMaster tmp = new QualificationMaster();
                        tmp.DCode = tmpDcode;
                        tmp.QCode = tmpQcode;
                        tmp.Qualification = conent;
                        tmp.DisplayOrder = dispOrder;
                        modMaseterDatas.Add(tmp);
                    }
                    else if (row.Cells[(int)DispColumn.NewFlg].Value.Equals(DataRowState.Deleted))
                    {
                        KeyValuePair<int, int> tmp = new KeyValuePair<int, int>(tmpDcode, tmpQcode);
                        m_DelDataList.Add(tmp);
                    }
                }

                // トランザクション開始
                iomQualificationMaster.connect();
                // Rows are sorted into lists before connecting, so nothing is written if reading
                // the grid throws; all writes then share one transaction.
                iomQualificationMaster.beginTran();

                StringBuilder sb = new StringBuilder();

                // 登録SQL
                if (addMaseterDatas.Count > 0)
                {
                    foreach (QualificationMaster tmpRecord in addMaseterDatas)
                    {
                        // 最大ＩＤ取得・登録
                        tmpRecord.QCode = iomQualificationMaster.SelectMaxQCodeCount(tmpRecord.DCode, false) + 1;
                        if (!iomQualificationMaster.InsertAction(tmpRecord, false))
                        {
                            // Any failed statement rolls back the whole transaction, shows an
                            // error and returns false, so btnDataEntry skips the reload and keeps
                            // the change flag.
                            iomQualificationMaster.rollback();
                            MessageBox.Show("資格マスタ追加エラーです", "追加エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
                // 修正SQL
                if (modMaseterDatas.Count > 0)
                {
                    foreach (QualificationMaster tmp in modMaseterDatas)
                    {
                        sb.Clear();
                        sb.Append("UPDATE QualificationMaster SET");
                        // The name is escaped with MySqlHelper.EscapeString before it goes into
                        // the quoted literal; a null name is written as an empty string.
                        sb.AppendFormat(" Qualification = '{0}'", MySqlHelper.EscapeString(tmp.Qualification ?? string.Empty));
                        sb.AppendFormat(", DisplayOrder = {0}", tmp.DisplayOrder);
                        sb.Append(", UpdateDate = NOW()");
                        // The key string for this row's DCode and QCode is appended after the SET
                        // list and limits the update to that row.
                        sb.Append(iomQualificationMaster.CreatePrimarykeyString(tmp.DCode, tmp.QCode));

                        if (!iomQualificationMaster.ExecuteNonQuery(sb.ToString(), false))
                        {
                            iomQualificationMaster.rollback();
                            MessageBox.Show("資格マスタ更新エラーです", "更新エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
                // 削除対象のをフラグ変更
                if (m_DelDataList.Count > 0)
                {
                    int nFeild = 4;
                    foreach (KeyValuePair<int, int> kvp in m_DelDataList)
                    {
                        // Each queued (DCode, QCode) pair is passed to UpdateFeild with field
                        // number 4 and value 1, inside the same transaction.
                        if (!iomQualificationMaster.UpdateFeild(kvp.Key, kvp.Value, nFeild, 1, false))
                        {
                            iomQualificationMaster.rollback();
                            MessageBox.Show("資格マスタ削除エラーです", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }

                // トランザクション終了
                iomQualificationMaster.commit();
                // The commit happens only after the inserts, updates and queued deletions have all
                // succeeded.
                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                iomQualificationMaster.close();
                iomQualificationMaster = null;
            }
        }

        /// <summary>
        /// 最終行の挿入
        /// </summary>
        private void GridLastLine()
        {
            try
            {
                DataGridViewEX dgv = dgvMaster;
                DataGridViewRow row = dgv.CurrentRow;
                DataGridViewCell col = dgv.CurrentCell;

                // 最終行チェック
                if (row.Index != dgv.RowCount - 1)
                    return;

                // Only a key pressed in the name cell of the last row appends one blank row,
                // flagged Unchanged like every other new row.
                if (col.ColumnIndex != (int)DispColumn.NameString)
                    return;
                int newIdx = dgvMaster.Rows.Add(1);
                dgvMaster.Rows[newIdx].Cells[(int)DispColumn.NewFlg].Value = DataRowState.Unchanged;
                LineReNumbering();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 画面ロック
        /// </summary>
        private void ExecReadOnly()
        {
            try
            {
                foreach (Control control in this.Controls)
                {
                    // Only direct children of the form are checked, and only controls whose type
                    // is exactly Button; btnEnd stays enabled so the form can still be closed.
                    if (control.GetType().Equals(typeof(System.Windows.Forms.Button)) && !control.Name.Equals(btnEnd.Name))
                        control.Enabled = false;
                }
                dgvMaster.ReadOnly = true;
            }
            catch (Exception ex)
            {
                //エラーログ
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 分類コンボボックスの初期設定
        /// </summary>
        private void SetInitCombBox()
        {
            IOMQualificationMaster iomFacMaster = new IOMQualificationMaster();
            // TextChanged is detached while the list is rebuilt, so setting DataSource and
            // SelectedIndex does not trigger DispGridData; the finally block reattaches it even
            // when the select fails.
            comboBox1.TextChanged -= new EventHandler(comboBox1_TextChanged);
            try
            {
                comboBox1.DataSource = null;
                comboBox1.Items.Clear();

                StringBuilder sb = new StringBuilder();
                // Category rows are those with QCode 0; their Qualification column supplies the
                // label shown in the combo box.
                sb.Append(" Where QCode = 0 And DeleteFlg = 0 Order By DisplayOrder");

                List<QualificationMaster> recset = new List<QualificationMaster>();
                if (!iomFacMaster.SelectAction(sb.ToString(), ref recset, true))
                {
                    return;
                }

                List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
                // A leading (0, empty) entry lets the user choose no category; selecting it passes
                // DCode 0 to DispGridData's query.
                list.Add(new KeyValuePair<int, string>(0, ""));
                foreach (var rec in recset)
                {
                    KeyValuePair<int, string> item = new KeyValuePair<int, string>(rec.DCode, rec.Qualification);
                    list.Add(item);
                }

                ComboBoxAction.InitDataSetCombBox(comboBox1, list, true);
                // No item is selected at start, so the grid stays empty until the user picks a
                // category.
                comboBox1.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                //エラーログ
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                iomFacMaster.close();
                iomFacMaster = null;

                comboBox1.TextChanged += new EventHandler(comboBox1_TextChanged);
            }
        }

        /// <summary>
        /// コンボボックス変更時のイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void comboBox1_TextChanged(object sender, EventArgs e)
        {
            // Any text change, including choosing another category, reloads the grid and drops
            // unsaved edits and queued deletions without asking.
            DispGridData();
        }

        /// <summary>
        /// ヘルプボタン押下時処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one help window is allowed at a time; clicking again while it is open does
                // nothing.
                if (helpfrm != null) return;

                helpfrm = new FrmHelp();
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);
                helpfrm.ProcessNo = 135;
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                //エラーログ
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                helpfrm.Dispose();
                helpfrm = null;
            }
        }
        /// <summary>
        /// ヘルプ画面クローズ時処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベント引数</param>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Clearing helpfrm here lets the help button open a new window, and Activate
                // brings this form back to the front.
                helpfrm.Dispose();
                helpfrm = null;
                System.GC.Collect();

                // 最前面に移動
                this.Activate();
            }
            catch (Exception ex)
            {
                //エラーログ
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
    }
}
