/*
 * Edits the division rows of the qualification master, which are the rows with Qcode 0, and shows
 * for each whether any detail rows (Qcode above 0) share its DCode. Load fills the grid from the
 * database and pads it with blank lines. Typing, adding, clearing and reordering rows change only
 * the grid: each row's state is kept in the hidden NewFlg column, and codes to delete are
 * collected in m_DelDataList. The register button checks the names, then DataEntry turns the
 * tagged rows into inserts, updates and logical deletes in one transaction and reloads the grid.
 * m_StopEvents mutes the grid handlers while code writes cells, and m_bChengeAns drives the
 * unsaved-changes prompt on close.
 */
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.DataEntry;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ProcessManagement.Common;

namespace ProcessManagement.Forms.Master
{
    /// <summary>
    /// 資格マスタ区分表示フォーム
    /// </summary>
    public partial class FrmQualificationDivi : Form
    {
        /// <summary>
        /// Every catch block in this form logs through this logger and does not rethrow, so most
        /// failures show up only in the log.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// リストGrid表示最大行数
        /// </summary>
        private const int s_ListMaxLineCount = 24;    // リストGrid表示最大行数

        /// <summary>
        /// Backing field for EditLock, read by InitEditLock, which runs only during Load; the lock
        /// must be set before the form is shown to change the screen.
        /// </summary>
        private bool m_EditLock;
        public bool EditLock
        {
            set { m_EditLock = value; }
            get { return m_EditLock; }
        }

        /// <summary>
        /// Unsaved-change flag, set by cell edits, row adds, clears, deletes and reorders; it is
        /// reset by the initial load and by a completed register, and FormClosing checks it.
        /// </summary>
        private bool m_bChengeAns;
        /// <summary>
        /// While true, CellValueChanged, CellValidating and CellEnter return at once, so cells
        /// written by code are not handled as user input; each method that sets it resets it to
        /// false in a finally block.
        /// </summary>
        private bool m_StopEvents;

        /// <summary>
        /// The open help window; while it is non-null a second help window is not opened, and it is
        /// cleared when that window closes.
        /// </summary>
        private FrmHelp helpfrm;

        /// <summary>
        /// 削除データリスト
        /// </summary>
        private List<int> m_DelDataList = new List<int>();

        /// <summary>
        /// 画面列項目
        /// </summary>
        private enum DispColumn
        {
            /// <summary>
            /// Each value is a cell index and follows the designer's column order Column1, Column2,
            /// Column3, Column4, Column6, Column5, so DisplayOrder is Column6 and NewFlg is
            /// Column5; changing either order breaks every Cells[(int)...] lookup.
            /// </summary>
            No,                 //通番
            NameCode,           //コード
            NameString,         //名称
            /// <summary>
            /// Shows 有 or 無; it is filled on load and never saved.
            /// </summary>
            DataExists,         //データ有
            DisplayOrder,       //表示順
            /// <summary>
            /// Holds a DataRowState: Unchanged for loaded or blank rows, Added for a new named row,
            /// Modified for an edited or renumbered stored row; DataEntry saves only rows that are
            /// not Unchanged.
            /// </summary>
            NewFlg,             //新規フラグ
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmQualificationDivi()
        {
            InitializeComponent();
        }

        // メモリ使用量削減
        ~FrmQualificationDivi()
        {
            // Forces a full collection from the finalizer; any exception is logged here and does
            // not leave the finalizer.
            try
            {
                GC.Collect();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// フォームクローズ前イベントハンドラ
        /// </summary>
        private void FrmDivision_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Asks only when there are unsaved grid changes; answering No cancels the close
                // and skips BackProcess.
                if (m_bChengeAns)
                {
                    if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？", 
                                        "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                // Runs on every close that is not cancelled; an exception from it is logged and
                // does not stop the close.
                ClsExcute.BackProcess();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 終了ボタンクリックイベントハンドラ
        /// </summary>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Closing goes through FrmDivision_FormClosing, so the unsaved-changes prompt applies
            // here too.
            this.Close();
        }

        /// <summary>
        /// 行追加ボタンクリックイベントハンドラ
        /// </summary>
        private void btnLineEntry_Click(object sender, EventArgs e)
        {
            try
            {
                CustomControls.DataGridViewEX dgv = this.dgvMaster;

                // An empty grid has no current row to insert around, so this branch only asks for
                // confirmation and appends one row.
                if (dgv.RowCount == 0)
                {
                    if (MessageBox.Show("行を追加します", "追加確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                    {
                        return;
                    }
                    //新行追加(初期表示)
                    int nRow = dgvMaster.Rows.Add(1);
                    // Blank rows start Unchanged and become Added only when a name is typed,
                    // through CellValueChanged.
                    dgv.Rows[nRow].Cells[(int)DispColumn.NewFlg].Value = DataRowState.Unchanged;
                    LineReNumbering();
                    m_bChengeAns = true;
                    dgvMaster.Focus();
                    return;
                }
                // The custom box relabels No as insert-before and Yes as insert-after; Cancel
                // leaves the grid as it is.
                var buttontextform = new BtnTextCustomMessageBox();
                buttontextform.ButtonText.No = "前へ追加";
                buttontextform.ButtonText.Yes = "後へ追加";
                buttontextform.ButtonText.Cancel = "キャンセル";
                DialogResult dr = buttontextform.Show("行の前・後を選択してください。",
                                                      "追加確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                if (dr == DialogResult.Cancel)
                {
                    return;
                }

                int nIndex = dgv.CurrentRow.Index;

                // On the last row, insert-after appends with Add and nIndex takes the new row's
                // index, while insert-before inserts at the current index and pushes the current
                // row down.
                if (nIndex == dgv.RowCount - 1)
                {
                    if (dr == DialogResult.No)      // 前へ追加
                    {
                        dgvMaster.Rows.Insert(nIndex, new object[] { });
                    }
                    else if (dr == DialogResult.Yes)// 後へ追加
                    {
                        nIndex = dgvMaster.Rows.Add(1);
                    }
                }
                else
                {
                    // Elsewhere both choices use Insert: with the cursor at index 2, after inserts
                    // at index 3 and moves the old index-3 row to 4, and before inserts at index
                    // 2.
                    if (dr == DialogResult.Yes)     // 後へ追加
                    {
                        nIndex++;
                    }
                    dgvMaster.Rows.Insert(nIndex, new object[] { });
                }
                //新行
                dgv.Rows[nIndex].Cells[(int)DispColumn.NewFlg].Value = DataRowState.Unchanged;
                // The new row is blank, so numbering skips it and named rows keep their numbers.
                LineReNumbering();
                m_bChengeAns = true;
                dgvMaster.Focus();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 資格マスタ区分表示フォーム Loadイベントハンドラ
        /// </summary>
        private void FrmDivision_Load(object sender, EventArgs e)
        {
            // Keeps maximizing within the form's current bounds; the grid is then loaded before
            // InitEditLock, so the lock affects only buttons and grid editing, not what is loaded.
            this.MaximizedBounds = new System.Drawing.Rectangle(this.Left, this.Top, this.Width, this.Height);
            // データロード
            this.InitDataLoad();
            // 編集可／不可
            this.InitEditLock();
        }

        /// <summary>
        /// 編集ロック情報に基づいて初期化 
        /// </summary>
        private void InitEditLock()
        {
            try
            {
                // Locked hides the reorder, register, add and delete buttons and makes the whole
                // grid read-only, which leaves only end and help usable.
                if (m_EditLock)
                {
                    // ボタンを表示しない
                    this.btnDispUp.Visible = false;
                    this.btnDispDown.Visible = false;
                    this.btnDataEntry.Visible = false;
                    this.btnLineEntry.Visible = false;
                    this.btnLineDelete.Visible = false;
                    // データグリッドビューを編集不可
                    this.dgvMaster.ReadOnly = true;
                }
                else
                {
                    // ボタンを表示する
                    this.btnDispUp.Visible = true;
                    this.btnDispDown.Visible = true;
                    this.btnDataEntry.Visible = true;
                    this.btnLineEntry.Visible = true;
                    this.btnLineDelete.Visible = true;
                    // データグリッドビューを編集可
                    this.dgvMaster.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 行番号再設定
        /// </summary>
        private void LineReNumbering()
        {
            try
            {
                // Muted so that writing No and NewFlg cells does not re-enter CellValueChanged,
                // which itself calls this method.
                m_StopEvents = true;
                int nCount = 1;
                foreach (DataGridViewRow dgvRow in dgvMaster.Rows)
                {
                    // Every number is cleared first, so blank, cleared or hidden rows end up with
                    // no number.
                    dgvRow.Cells[(int)DispColumn.No].Value = string.Empty;
                    // Only visible rows with a non-empty name are counted; names in rows 1, 3 and
                    // 4 with row 2 cleared get numbers 1, 2 and 3.
                    if (!CommonMotions.chkObjectIsNull(dgvRow.Cells[(int)DispColumn.NameString].Value) && CommonMotions.cnvString(dgvRow.Cells[(int)DispColumn.NameString].Value).Length != 0 && dgvRow.Visible)
                    {
                        dgvRow.Cells[(int)DispColumn.No].Value = string.Format("{0}", nCount);
                        int nDisplayOrder = CommonMotions.cnvInt(dgvRow.Cells[(int)DispColumn.DisplayOrder].Value);
                        // A loaded row whose new number differs from its stored DisplayOrder is
                        // marked Modified, so DataEntry saves the new order; in the example the
                        // rows stored as 3 and 4 become Modified, and Added rows stay Added.
                        if (nCount != nDisplayOrder && dgvRow.Cells[(int)DispColumn.NewFlg].Value.Equals(DataRowState.Unchanged))
                        {
                            dgvRow.Cells[(int)DispColumn.NewFlg].Value = DataRowState.Modified;
                        }
                        nCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                m_StopEvents = false;
            }
        }

        /// <summary>
        /// Cell編集後処理
        /// </summary>
        private void dgvMaster_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (m_StopEvents)
                {
                    return;
                }
                // Header cells report index -1.
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                DataGridViewEX dgv = (DataGridViewEX)sender;
                DataGridViewRow dgvRow = dgvMaster.Rows[e.RowIndex];
                //入力された行が空白行か
                if (CommonMotions.chkObjectIsNull(dgvRow.Cells[(int)DispColumn.NameString].Value))
                {
                    return;
                }

                // Only an Unchanged row changes state here; Added and Modified rows keep theirs.
                if (dgvRow.Cells[(int)DispColumn.NewFlg].Value.Equals(DataRowState.Unchanged))
                {
                    // A positive NameCode means the row was loaded from the database, so an edit
                    // is an update; a row with no code becomes Added and is renumbered, giving it
                    // the No that DataEntry saves as its display order.
                    if (CommonMotions.cnvInt(dgvRow.Cells[(int)DispColumn.NameCode].Value) > 0)
                    {
                        dgvRow.Cells[(int)DispColumn.NewFlg].Value = DataRowState.Modified;
                    }
                    else
                    {
                        dgvRow.Cells[(int)DispColumn.NewFlg].Value = DataRowState.Added;
                        LineReNumbering();   //行番号再設定
                    }
                }
                // Keeps the tooltip equal to the new value, as DispGridData does for loaded names.
                dgvRow.Cells[e.ColumnIndex].ToolTipText = CommonMotions.cnvString(dgvRow.Cells[e.ColumnIndex].Value);
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Cell変更バリデーションイベントハンドラ
        /// </summary>
        private void dgvMaster_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (m_StopEvents)
                {
                    return;
                }
                // Only the name column is checked; every other column is read-only in the
                // designer.
                if (e.ColumnIndex != (int)DispColumn.NameString)     //名称項目をチェックする
                {
                    return;
                }
                DataGridViewEX dgv = (DataGridViewEX)sender;
                DataGridViewRow dgvRow = dgv.Rows[e.RowIndex];

                // Only an emptied name is handled, by GridNameFieldClear; non-empty values pass
                // through.
                if (CommonMotions.cnvString(e.FormattedValue).Length < 1)
                {
                    GridNameFieldClear(sender, e);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Gridコンボボックスセル値変更クリア処理
        /// </summary>
        private void GridNameFieldClear(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                DataGridViewEX dgv = (DataGridViewEX)sender;
                DataGridViewRow dgvRow = dgv.Rows[e.RowIndex];

                // A new row that never had a code is set back to Unchanged, so saving skips it and
                // nothing is queued for deletion.
                if (CommonMotions.cnvInt(dgvRow.Cells[(int)DispColumn.NameCode].Value) < 1
                    && dgvRow.Cells[(int)DispColumn.NewFlg].Value.Equals(DataRowState.Added))
                {
                    dgvRow.Cells[(int)DispColumn.NewFlg].Value = DataRowState.Unchanged;
                }
                else if (CommonMotions.cnvInt(dgvRow.Cells[(int)DispColumn.NameCode].Value) > 0
                        && !dgvRow.Cells[(int)DispColumn.NewFlg].Value.Equals(DataRowState.Added))
                {
                    // Gridコンボボックスセル値変更警告
                    if (MessageBox.Show("区分が削除されます、確認してください", "削除確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    {
                        // Cancel restores the cell's previous value through CancelEdit, so the
                        // name is not cleared.
                        dgv.CancelEdit();
                        return;
                    }
                    // OK queues the row's code for a logical delete at register time, then blanks
                    // the whole row, which leaves it Unchanged and without a number.
                    m_DelDataList.Add(CommonMotions.cnvInt(dgvRow.Cells[(int)DispColumn.NameCode].Value));
                    // Gridコンボボックスセル値変更クリア処理
                    SetRowClearData(e.RowIndex);
                    // 行番号再設定
                    LineReNumbering();
                    // 変更フラグ
                    m_bChengeAns = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                m_StopEvents = false;
            }
        }

        /// <summary>
        /// Gridコンボボックスセル値変更クリア処理
        /// </summary>
        private void SetRowClearData(int nIndex)
        {
            try
            {
                DataGridViewRow dgRow = dgvMaster.Rows[nIndex];
                // Muted so that blanking each cell does not fire CellValueChanged for the row.
                m_StopEvents = true;
                foreach (DataGridViewCell row in dgRow.Cells)
                {
                    row.Value = string.Empty;
                }
                // All cells, NameCode and DisplayOrder included, now hold empty strings; NewFlg
                // goes back to Unchanged, so DataEntry ignores the blank row.
                dgRow.Cells[(int)DispColumn.NewFlg].Value = DataRowState.Unchanged;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                m_StopEvents = false;
            }
        }

        /// <summary>
        /// Gridセル行削除処理
        /// </summary>
        private void btnLineDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // A row with a blank name has nothing to delete.
                if (CommonMotions.chkCellBlank(dgvMaster.CurrentRow.Cells[(int)DispColumn.NameString].Value))
                {
                    return;
                }

                if (MessageBox.Show("選択した行データを削除します。", 
                                    "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                {
                    return;
                }

                DataGridViewRow dgvRow = this.dgvMaster.CurrentRow;
                m_StopEvents = true;
                // The code is only queued here; the database row is marked deleted when DataEntry
                // runs and its transaction commits.
                m_DelDataList.Add(CommonMotions.cnvInt(dgvRow.Cells[(int)DispColumn.NameCode].Value));
                // 行内容クリア
                SetRowClearData(dgvRow.Index);
                // 行番号再設定
                LineReNumbering();
                // 変更フラグ
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                m_StopEvents = false;
            }
        }

        /// <summary>
        /// 登録ボタンクリックイベントハンドラ
        /// </summary>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            // The steps run in this order: check the names, confirm, save, report, reload, then
            // restore the scroll position taken before saving.
            if (dgvMaster.Rows.Count == 0)
            {
                return;
            }
            try
            {
                //表示項目入力チェック
                if (!DispFeildCheck())
                {
                    return;
                }
                //選択された行のデータベースに登録する
                if (MessageBox.Show("表示中のデータを登録します。", "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                // 登録前スクリーンポジションの退避
                int beforeIndex = dgvMaster.FirstDisplayedScrollingRowIndex;
                //データ登録
                if (!DataEntry())
                {
                    // On a failed save the grid and the change flag stay as they were, so the
                    // unsaved edits remain on screen.
                    return;
                }
                //登録終了メッセージ
                CommonMotions.EntryEndMessage(string.Format("{0}データ", this.lblTitle.Text));
                //明細一覧表示
                if (!DispGridData())
                {
                    return;
                }
                // 登録前スクリーンポジションを復元
                dgvMaster.FirstDisplayedScrollingRowIndex = beforeIndex;
                // The flag is cleared only after both the save and the reload succeed.
                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Cellにカーソル移動された場合のイベントハンドラ
        /// </summary>
        private void dgvMaster_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (m_StopEvents)
                {
                    return;
                }
                DataGridViewEX dgv = (DataGridViewEX)sender;
                // Read-only cells leave the IME mode as it was.
                if (dgv.CurrentCell.ReadOnly)
                {
                    return;
                }
                int nCellNo = e.ColumnIndex;

                // The IME is switched on for the name column, and any other editable cell disables
                // it.
                if (nCellNo == (int)DispColumn.NameString)
                {
                    dgv.ImeMode = ImeMode.On;
                    return;
                }
                dgv.ImeMode = ImeMode.Disable;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 表示順上移動処理
        /// </summary>
        private void btnDispUp_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewEX dgv = (DataGridViewEX)dgvMaster;

                DataGridViewRow row = dgv.CurrentRow;
                // The first row cannot move up, and rows with no name are not moved.
                if (row.Index < 1)
                {
                    return;
                }
                int nIndex = row.Index;
                if (CommonMotions.chkObjectIsNull(row.Cells[(int)DispColumn.NameString].Value))
                {
                    return;
                }
                // DataGridViewEX does the move and is given the NameCode and NewFlg column
                // indices; the change flag is set afterwards.
                dgv.GridRowUpAction((int)DispColumn.NameCode, (int)DispColumn.NewFlg);
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(),ex.Message);
            }
        }

        /// <summary>
        /// 表示順下移動処理
        /// </summary>
        private void btnDispDown_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewEX dgv = (DataGridViewEX)dgvMaster;

                DataGridViewRow row = dgv.CurrentRow;
                // The last row cannot move down, and rows with no name are not moved.
                if (row.Index + 1 >= dgv.RowCount)
                {
                    return;
                }
                int nIndex = row.Index;
                if (CommonMotions.chkObjectIsNull(row.Cells[(int)DispColumn.NameString].Value))
                {
                    return;
                }
                dgv.GridRowDownAction((int)DispColumn.NameCode, (int)DispColumn.NewFlg);
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }

        }

        /// <summary>
        /// KeyDown時のイベントハンドラー
        /// </summary>
        private void FrmDivision_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview=Trueにしておく
            // 以下の制御で有効になる
            if (!this.ActiveControl.Name.Equals("dgvMaster"))
            {
                // KeyPreview sends every key here first; only keys pressed while the grid has
                // focus go on to GridLastLine.
                return;
            }
            // 最終行行追加処理
            GridLastLine();

        }

        /// <summary>
        /// 初期データロード
        /// </summary>
        private void InitDataLoad()
        {
            try
            {
                // The change flag is reset after this whatever DispGridData returns.
                dgvMaster.Rows.Clear();
                //明細一覧表示
                DispGridData();
                // 変更フラグ
                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 明細一覧表示
        /// </summary>
        private bool DispGridData()
        {
            IOMQualificationMaster accMstQua = new IOMQualificationMaster();
            DataGridView dgv = dgvMaster;

            try
            {
                //初期化
                dgv.Rows.Clear();

                // Lists division rows (Qcode 0, not deleted) in DisplayOrder, each left-joined to
                // the number of detail rows (Qcode above 0) with its DCode; the columns come back
                // as DCode, Qcode, Qualification, DisplayOrder, DetailCount and are read by index
                // below.
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.Append("Select");
                sbSQL.Append(" A.DCode");
                sbSQL.Append(", A.Qcode");
                sbSQL.Append(", A.Qualification");
                sbSQL.Append(", A.DisplayOrder");
                sbSQL.Append(", B.DetailCount");
                sbSQL.Append(" From qualificationmaster As A");
                sbSQL.Append("      Left Join(Select BB.DCode");
                sbSQL.Append("                     , Count(*) As DetailCount");
                sbSQL.Append("                From qualificationmaster As BB");
                sbSQL.Append("                Where BB.Qcode > 0");
                sbSQL.Append("                Group By BB.DCode) As B");
                sbSQL.Append("      On B.DCode = A.DCode");
                sbSQL.Append(" Where A.Qcode = 0");
                sbSQL.AppendFormat(" And DeleteFlg = {0}", 0);
                sbSQL.Append(" Order By A.DisplayOrder");

                ArrayList list = new ArrayList();
                // Each row arrives as an object[] in select order; if the query fails the grid
                // stays cleared, and the finally block still pads it with blank rows.
                if (!accMstQua.ExecuteReader(sbSQL.ToString(), ref list, true))
                {
                    return false;
                }
                dgv.SuspendLayout();
                int nCount = 1;
                // Muted while filling so that cell writes are not handled as edits.
                m_StopEvents = true;
                foreach (object[] oaRow in list)
                {
                    int nRow = dgv.Rows.Add(1);
                    // No restarts at 1 in query order, while DisplayOrder keeps the stored value;
                    // stored orders 2, 5, 9 show as 1, 2, 3, and the next renumbering marks all
                    // three Modified.
                    dgv.Rows[nRow].Cells[(int)DispColumn.No].Value = string.Format("{0}", nCount++);
                    dgv.Rows[nRow].Cells[(int)DispColumn.NameCode].Value = CommonMotions.cnvInt(oaRow[0]);
                    dgv.Rows[nRow].Cells[(int)DispColumn.NameString].Value = CommonMotions.cnvString(oaRow[2]);
                    dgv.Rows[nRow].Cells[(int)DispColumn.DisplayOrder].Value = CommonMotions.cnvInt(oaRow[3]);
                    dgv.Rows[nRow].Cells[(int)DispColumn.NewFlg].Value = DataRowState.Unchanged;
                    // A division with no detail rows gets NULL from the left join; only a
                    // converted count above zero shows 有.
                    if (CommonMotions.cnvInt(oaRow[4]) > 0)
                    {
                        dgv.Rows[nRow].Cells[(int)DispColumn.DataExists].Value = "有";
                    }
                    else
                    {
                        dgv.Rows[nRow].Cells[(int)DispColumn.DataExists].Value = "無";
                    }
                    dgvMaster.Rows[nRow].Cells[(int)DispColumn.NameString].ToolTipText = CommonMotions.cnvString(oaRow[2]);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
            finally
            {
                // Runs on success, failure and exception alike: it closes the connection and pads
                // the grid to s_ListMaxLineCount visible rows.
                accMstQua.close();
                accMstQua = null;
                //行足し処理
                GridPaddingRow(dgvMaster, s_ListMaxLineCount);
                dgv.ResumeLayout();
                dgv.CellValueChanged += dgvMaster_CellValueChanged;
                m_StopEvents = false;
            }
            return true;
        }

        /// <summary>
        /// 空白行追加
        /// </summary>
        private void GridPaddingRow(DataGridView dgv, int PadRowCount)
        {
            try
            {
                // visibleCount counts the hidden rows, so linecount is how many visible rows are
                // missing against PadRowCount: 30 rows with 10 hidden gives 24 - 20 = 4 added, and
                // 10 loaded rows with none hidden gives 14.
                int visibleCount = dgv.Rows.Cast<DataGridViewRow>().Where(x => !x.Visible).Count();
                int firstrow = dgv.RowCount;
                int linecount = PadRowCount - (dgv.RowCount - visibleCount);

                if (linecount > 0)
                {
                    // Raising RowCount appends blank rows after index firstrow - 1.
                    dgv.RowCount += linecount;
                }
                if (linecount < 1)
                {
                    return;
                }

                // Only the appended rows get NewFlg Unchanged; existing rows keep their state.
                for (int i = firstrow; i < dgv.RowCount; i++)
                {
                    dgv.Rows[i].Cells[(int)DispColumn.NewFlg].Value = DataRowState.Unchanged;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 項目入力チェック処理
        /// </summary>
        /// <returns>成功：true, 失敗：false</returns>
        private bool DispFeildCheck()
        {
            bool bRetValue = true;
            bool bChkFlg = true;
            try
            {
                foreach (DataGridViewRow dgvRow in dgvMaster.Rows)
                {
                    bChkFlg = true;     // システム的エラー初期値
                    if (!CommonMotions.chkObjectIsNull(dgvRow.Cells[(int)DispColumn.NameString].Value)
                        && CommonMotions.cnvString(dgvRow.Cells[(int)DispColumn.NameString].Value).Length != 0)
                    {
                        //名称チェック
                        bChkFlg = CommonMotions.chkStringLength(dgvRow.Cells[(int)DispColumn.NameString].Value.ToString(), 120);
                        // The name cell's back colour is set from the result for every checked
                        // row, whether it passed or failed.
                        CommonMotions.chgBackColor(dgvRow.Cells[(int)DispColumn.NameString], bChkFlg);
                        // Combined with AND so every row is still checked and coloured after the
                        // first failure; blank rows are skipped and never fail.
                        bRetValue &= bChkFlg;
                    }
                }
                // One message is shown for all failures, after the loop.
                if (bRetValue == false)
                {
                    //入力エラーメッセージ
                    MessageBox.Show("入力エラーがあります、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return bRetValue;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// データ登録処理
        /// </summary>
        /// <returns>成功：true, 失敗：false</returns>
        private bool DataEntry()
        {
            IOMQualificationMaster accMstQua = new IOMQualificationMaster();
            try
            {
                List<ProcessManagement.DataModel.QualificationMaster> listInsQuaMst = new List<ProcessManagement.DataModel.QualificationMaster>();
                List<ProcessManagement.DataModel.QualificationMaster> listUpdQuaMst = new List<ProcessManagement.DataModel.QualificationMaster>();
                
                // Collects the work from the grid before connecting; rows that are still
                // Unchanged, blank and cleared rows included, are skipped.
                foreach (DataGridViewRow dgRow in dgvMaster.Rows)
                {
                    if (!dgRow.Cells[(int)DispColumn.NewFlg].Value.Equals(DataRowState.Unchanged))
                    {
                        // The saved display order is the row's current No from LineReNumbering,
                        // not the DisplayOrder cell; a loaded row stored as 5 and now numbered 3
                        // is saved with 3.
                        int dispOrder = CommonMotions.cnvInt(dgRow.Cells[(int)DispColumn.No].Value);
                        int dCode = CommonMotions.cnvInt(dgRow.Cells[(int)DispColumn.NameCode].Value);
                        string strQua = CommonMotions.cnvString(dgRow.Cells[(int)DispColumn.NameString].Value);
                        //データ登録
                        if (dgRow.Cells[(int)DispColumn.NewFlg].Value.Equals(DataRowState.Added))
                        {
                            ProcessManagement.DataModel.QualificationMaster mdlQuaMst = new DataModel.QualificationMaster();
                            // New divisions always use QCode 0; their DCode is assigned later in
                            // the insert loop.
                            mdlQuaMst.QCode = 0;                    // DCode（区分コード内で）＋QCodeがユニーク
                            mdlQuaMst.Qualification = strQua;       // 資格区分
                            mdlQuaMst.DisplayOrder = dispOrder;     // 表示順
                            listInsQuaMst.Add(mdlQuaMst);
                        }
                        else if (dgRow.Cells[(int)DispColumn.NewFlg].Value.Equals(DataRowState.Modified))
                        {
                            //名称描き込み
                            ProcessManagement.DataModel.QualificationMaster mdlQuaMst = new DataModel.QualificationMaster();
                            mdlQuaMst.DCode = dCode;                  // DCode（区分コード内で）＋QCodeがユニーク
                            mdlQuaMst.QCode = 0;                      // 資格コード
                            mdlQuaMst.Qualification = strQua;         // 資格区分
                            mdlQuaMst.DisplayOrder = dispOrder;       // 表示順
                            listUpdQuaMst.Add(mdlQuaMst);
                        }
                        // データ削除リスト
                        else if (dgRow.Cells[(int)DispColumn.NewFlg].Value.Equals(DataRowState.Deleted))
                        {
                            // Rows tagged Deleted are added to the codes already queued by
                            // clearing or deleting rows.
                            m_DelDataList.Add(dCode);
                        }
                    }
                }
                // Inserts, updates and deletes share one transaction; the first call that reports
                // failure rolls all of them back, shows a message and returns false.
                accMstQua.connect();
                accMstQua.beginTran();
                StringBuilder sbSql = new StringBuilder();
                //データ登録
                if (listInsQuaMst.Count > 0)
                {
                    foreach (ProcessManagement.DataModel.QualificationMaster RowDataIns in listInsQuaMst)
                    {
                        // Each new DCode is one above what SelectMaxDCodeCount returns, queried
                        // again before every insert on the open transaction.
                        RowDataIns.DCode = accMstQua.SelectMaxDCodeCount(string.Empty, false) + 1;
                        if (!accMstQua.InsertAction(RowDataIns, false))
                        {
                            accMstQua.rollback();
                            MessageBox.Show("資格分類データ追加エラーです", "追加エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                }
                // データ更新
                if (listUpdQuaMst.Count > 0)
                {
                    foreach (ProcessManagement.DataModel.QualificationMaster RowDataUpd in listUpdQuaMst)
                    {
                        sbSql.Clear();
                        sbSql.Append("UPDATE QualificationMaster SET");
                        // The name is escaped with MySqlHelper.EscapeString and a null name is
                        // written as an empty string; UpdateDate comes from the server's NOW().
                        sbSql.AppendFormat(" Qualification = '{0}'", MySqlHelper.EscapeString(RowDataUpd.Qualification ?? string.Empty));
                        sbSql.AppendFormat(", DisplayOrder = {0}"  , RowDataUpd.DisplayOrder);
                        sbSql.Append(", UpdateDate = NOW()");
                        // The key condition is built by CreatePrimarykeyString from the row's
                        // DCode and QCode 0.
                        sbSql.Append(accMstQua.CreatePrimarykeyString(RowDataUpd.DCode, RowDataUpd.QCode));
                        if (!accMstQua.ExecuteNonQuery(sbSql.ToString(),false))
                        {
                            accMstQua.rollback();
                            MessageBox.Show("資格分類データ更新エラーです", "更新エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                }

                if (m_DelDataList.Count > 0)
                {
                    // By its comment, category 4 is the delete-flag field, and UpdateFeild sets it
                    // to 1 for key (id, 0); DispGridData lists only rows with DeleteFlg 0, so
                    // these rows are gone after the reload.
                    int ctg = 4;    // 削除フラグ項目

                    foreach (int id in m_DelDataList)
                    {
                        // データ削除
                        if (!accMstQua.UpdateFeild(id, 0, ctg, 1, false))
                        {
                            accMstQua.rollback();
                            MessageBox.Show("資格分類データ削除エラーです", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                }
                // The changes become permanent only here, and the finally block closes the
                // connection on every path.
                accMstQua.commit();
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
            finally
            {
                accMstQua.close();
                accMstQua = null;
            }
        }


        /// <summary>
        /// 最終行チェック処理
        /// </summary>
        private void GridLastLine()
        {
            try
            {
                // 行追加処理
                DataGridViewEX dgv = dgvMaster;
                DataGridViewRow row = dgv.CurrentRow as DataGridViewRow;
                DataGridViewCell cell = dgv.CurrentCell as DataGridViewCell;
                // Adds a row only when the cursor is on the grid's last row and in the name
                // column; any key pressed there triggers it, so the grid can grow past the padded
                // lines.
                if (row.Index != dgv.RowCount - 1)
                {
                    return;
                }
                if (cell.ColumnIndex != (int)DispColumn.NameString)
                {
                    return;
                }
                // The new row starts Unchanged, like padded rows.
                int nRow = dgvMaster.Rows.Add(1);
                dgv.Rows[nRow].Cells[(int)DispColumn.NewFlg].Value = DataRowState.Unchanged;
                LineReNumbering();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// データが存在する時に、入力エリアを表示不可
        /// </summary>
        private void ExecReadOnly()
        {
            try
            {
                // ボタン制御
                foreach (Control ctl in this.Controls)
                {
                    // Disables each control whose exact type is Button, except the end button, so
                    // the form can still be closed; controls inside containers are not visited.
                    if (ctl.GetType().Equals(typeof(Button)) && !ctl.Name.Equals(btnEnd.Name))
                    {
                        ctl.Enabled = false;
                    }
                }
                dgvMaster.ReadOnly = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// ヘルプボタンクリックイベントハンドラ
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one help window at a time; a click while one is open does nothing.
                if (this.helpfrm != null)
                {
                    return;
                }
                this.helpfrm = new FrmHelp();
                this.helpfrm.FormClosed += FrmHelp_FormClosed;
                this.helpfrm.ProcessNo = 134;
                this.helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                this.helpfrm.Dispose();
                this.helpfrm = null;
            }
        }

        // ヘルプフォーム閉じるイベントハンドラ
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Disposes the closed help window and clears the field, so btnHelp_Click opens a
                // new one next time, then brings this form back to the front.
                this.helpfrm.Dispose();
                this.helpfrm = null;
                GC.Collect();
                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
    }
}
