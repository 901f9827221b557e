/*
 * Handles the qualification grid, the form's lifecycle and the buttons of a screen that registers
 * people under one of two kinds, each with its own title, label text and colour. The qualification
 * grid lets the user add rows from a selection dialog, delete the current row after confirming,
 * enter cells with a suitable IME mode, normalize dates, and validate cells while colouring the
 * invalid ones. Several flags are shared across handlers. m_bChengeAns marks unsaved edits and
 * drives the close prompt. m_bEventStop mutes the section combo handler while the form loads.
 * m_EditLock blocks edits. The save, delete and class-change buttons all reload the master grid
 * and keep its scroll position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.DataEntry;
using ProcessManagement.Forms.SubForms;

namespace ProcessManagement.Forms.Master
{
    /// <summary>
    /// 担当者情報画面
    /// </summary>
    public partial class FrmPersonInCharge : System.Windows.Forms.Form
    {
        /// <summary>
        /// 画面名称ラベル
        /// </summary>
        /// <remarks>
        /// 0：担当者登録画面
        /// 1：常用者登録画面
        /// </remarks>
        string[] s_Title = new string[2] { "担　当　者　登　録　画　面", "常　用　者　登　録　画　面" };
        /// <summary>
        /// メインコード表示
        /// </summary>
        /// <remarks>
        /// 0：担当者コード
        /// 1：常用者コード
        /// </remarks>
        string[] s_label1 = new string[2] { "担当者コード", "常用者コード" };
        /// <summary>
        /// メイン名称表示
        /// </summary>
        /// <remarks>
        /// 0：担当者名
        /// 1：常用者名
        /// </remarks>
        string[] s_label2 = new string[2] { "担当者名", "常用者名" };
        /// <summary>
        /// ラベル背景色
        /// </summary>
        Color[] s_LabelColor = new Color[2] { Color.FromArgb(255, 255, 128), Color.Aquamarine };
        /// <summary>
        /// データベース部参照保持
        /// </summary>
        int m_DBDepartment = -1;
        /// <summary>
        /// 集計台帳設定名称
        /// </summary>
        /// <remarks>
        /// 0：設定OFF
        /// 1：設定ON
        /// </remarks>
        string[] PersonLedgerDivNoName = new string[2] { "計算対象外", "計算対象" };
        /// <summary>
        /// ボタン表示文字列
        /// </summary>
        string[,] ButtonString = new string[,] { { "内容登録", "内容削除" }, { "削除解除", "完全削除" } };

        /// <summary>
        /// Starts at -1 and keeps that value until a caller assigns EntryMode.
        /// </summary>
        private int m_EntryMode = -1;                      // 画面起動モードを保持
        private DataTable m_cmbData = new DataTable();     // クリア用のコンボボックスデータ保持用
        /// <summary>
        /// 画面起動モード
        /// </summary>
        public int EntryMode
        {
            get { return m_EntryMode; }
            set { m_EntryMode = value; }
        }
        /// <summary>
        /// Deletes the current row of the qualification grid after an OK/Cancel prompt that names
        /// the qualification in column 1. Whatever happens, the finally block pads the grid back to
        /// five rows, so cancelling or failing also re-runs the padding.
        /// </summary>
        private void DelQualificationRows()
        {
            DataGridView targetGrid = this.dgvQualification;

            try
            {
                // If the grid has no current row, CurrentRow is null and this throws. The catch
                // below logs the error, and the finally block still pads the grid.
                int currentRow = targetGrid.CurrentRow.Index;
                string text = CommonMotions.cnvString(targetGrid.Rows[currentRow].Cells[1].Value);
                string message = string.Empty;

                // When column 1 is empty, a generic prompt is shown instead of "<name>を削除します".
                if (text.Length < 1)
                { message = "選択行を削除します"; }
                else { message = string.Format("{0}を削除します", text); }

                DialogResult iAns =
                    MessageBox.Show(message, "削除確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                // Returning here still runs the finally block, so GridPaddingRow is called even
                // when nothing was removed.
                if (iAns.Equals(DialogResult.Cancel)) { return; }

                targetGrid.Rows.RemoveAt(currentRow);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                GridPaddingRow(dgvQualification, 5);
            }
        }
        /// <summary>
        /// Opens the qualification selection dialog and appends each chosen qualification as a new
        /// grid row. The dialog is always disposed and the grid re-padded to five rows in the
        /// finally block, even on cancel, edit lock or error.
        /// </summary>
        private void SelectQualificationList()
        {
            FrmQualificationDiag diag = new FrmQualificationDiag();

            try
            {
                #region 編集制限

                // With edit lock on, the method leaves before the dialog is created or shown, but
                // the finally block still disposes diag and pads the grid.
                if (m_EditLock) return;

                #endregion

                //資格選択画面を開く
                diag.InitDispDivisonCode = 1;
                // The dialog is given this same List instance, and the loop below reads it after
                // the dialog closes. The rows appended are therefore whatever the list holds at
                // that point; an empty list adds none.
                List<QualificationMaster> from = new List<QualificationMaster>();
                diag.SelectData = from;
                // Cancel adds nothing and skips the trimming of blank rows as well.
                if (diag.ShowDialog() == DialogResult.Cancel) return;

                DataGridView targetGrid = this.dgvQualification;

                // Blank rows at the bottom are dropped before the chosen qualifications are
                // appended. The scan stops at the last row whose columns 1 and 3 both hold text,
                // so rows above it are kept even if they have gaps. GridPaddingRow in the finally
                // block adds padding back afterwards.
                for (int x = targetGrid.RowCount - 1; 0 <= x; x--)
                {
                    string s0 = CommonMotions.cnvString(targetGrid.Rows[x].Cells[1].Value);
                    string s1 = CommonMotions.cnvString(targetGrid.Rows[x].Cells[3].Value);

                    if (s0.Length > 0 && s1.Length > 0) break;
                    targetGrid.Rows.RemoveAt(x);
                }

                foreach (QualificationMaster f0 in from)
                {
                    // Rows.Add(1) returns the index of the newly added row, which is used to fill
                    // that row's cells.
                    int li = targetGrid.Rows.Add(1);
                    targetGrid.Rows[li].Cells[1].Value = f0.Qualification;
                    // Columns 3 and 4 take the codes from the master record, and column 1 takes
                    // the display name. The non-empty check on columns 1 and 3 in the trimming
                    // loop is what later keeps these rows.
                    targetGrid.Rows[li].Cells[3].Value = f0.DCode;
                    targetGrid.Rows[li].Cells[4].Value = f0.QCode;

                    // Only column 0 (date) and column 2 stay editable. The name and code columns
                    // are locked so they stay as selected from the master.
                    foreach (DataGridViewCell cell in targetGrid.Rows[li].Cells)
                    {
                        if (cell.ColumnIndex == 0 || cell.ColumnIndex == 2)
                        {
                            cell.ReadOnly = false; continue;
                        }
                        cell.ReadOnly = true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Runs on every path, including the early edit-lock return, so the dialog object
                // is always released.
                if (diag != null)
                {
                    diag.Dispose();
                    diag = null;
                }

                GridPaddingRow(dgvQualification, 5);
            }
        }
        //******************************************************************
        // グリッドセル進入処理
        //******************************************************************
        private void CellEnter_Process_dgvQualification(Object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewEX workDgv = (DataGridViewEX)sender;
                // Read-only cells, such as the name and code columns of rows added from the
                // dialog, get neither an IME change nor edit mode.
                if (workDgv[e.ColumnIndex, e.RowIndex].ReadOnly) return;

                // The date column disables the IME so digits go in directly. Columns 1 and 2 turn
                // the IME on for text entry, and any other column disables it.
                switch (e.ColumnIndex)
                {
                    case 0: //日付
                        workDgv.ImeMode = ImeMode.Disable;
                        break;
                    case 1:
                    case 2: //名称
                        workDgv.ImeMode = ImeMode.On;
                        break;
                    default:
                        workDgv.ImeMode = ImeMode.Disable;
                        break;
                }

                // BeginEdit(true) selects the whole cell text, so typing replaces the existing
                // value instead of appending to it.
                workDgv.BeginEdit(true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        //******************************************************************
        // グリッドデータ処理（空欄時部分の編集）
        //******************************************************************
        private void CellValidated_dgvQualification(Object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewEX dgv = (DataGridViewEX)sender;
                // Read-only cells are not reformatted, so values set from the selection dialog
                // stay as they are.
                if (dgv[e.ColumnIndex, e.RowIndex].ReadOnly) return;

                DataGridViewCell cell = dgv.CurrentCell;
                // Empty cells are left empty instead of being turned into a date.
                if (CommonMotions.cnvString(cell.Value).Length < 1) return;

                switch (e.ColumnIndex)
                {
                    case 0:
                        // The date column is rewritten through cnvDate as a short date string, so
                        // the value saved later is in one consistent format.
                        cell.Value = CommonMotions.cnvDate(cell.Value).ToShortDateString();
                        break;
                    case 1:
                    case 2:
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        //******************************************************************
        // グリッドセル内容チェック
        //******************************************************************
        private bool CheckdgvQualification()
        {
            try
            {
                // Checks every cell of the qualification grid and returns true only if all of them
                // pass. Any exception returns false, so a save that depends on this result stops.
                DataGridViewEX dgv = this.dgvQualification;
                // b0 collects results with &= instead of returning early, so every invalid cell is
                // coloured in one pass and the user can correct them all at once.
                bool b0 = true;

                //入力チェック
                foreach (DataGridViewRow row in dgv.Rows) //エラー内容を全て訂正してもらうのでfalseが含まれていないか判定する。
                {
                    for (int li = 0; li < dgv.ColumnCount; li++)
                    {
                        bool b1 = true;
                        // Null or empty cells are skipped entirely: they count as valid and their
                        // background is not changed.
                        if (CommonMotions.chkObjectIsNull(row.Cells[li].Value)) continue;
                        if (CommonMotions.cnvString(row.Cells[li].Value).Length < 1) continue;

                        // Column 0 must parse as a date, and columns 1 and 2 are checked by
                        // chkStringLength with a limit of 120. Columns 3 and beyond keep b1 =
                        // true, so they always pass and are coloured as valid.
                        switch (li)
                        {
                            case 0: //取得日
                                b1 = CommonMotions.chkDate(CommonMotions.cnvString(row.Cells[li].Value));
                                break;
                            case 1: //資格名
                                b1 = CommonMotions.chkStringLength(CommonMotions.cnvString(row.Cells[li].Value),120, false);
                                break;
                            case 2:
                                b1 = CommonMotions.chkStringLength(CommonMotions.cnvString(row.Cells[li].Value),120, false);
                                break;
                        }

                        // Each checked cell is recoloured by its own result, so a cell that passes
                        // now has its error colour replaced.
                        CommonMotions.chgBackColor(
                            row.Cells[li], b1, false
                            );

                        b0 &= b1;
                    }
                }

                return b0;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 担当者・常用者コード設定　プロパティ（他の画面からの変更）
        /// </summary>
        public int PersonCode
        {
            // Write-only: other screens set the code to open with, and this form reads
            // m_PersonCode itself.
            set { m_PersonCode = value; }
        }
        /// <summary>
        /// パスワード入力フラグ設定　プロパティ（他の画面からの変更）
        /// </summary>
        public bool PasswordInputFlg
        {
            set { m_PasswordInputFlg = value; }
        }
        /// <summary>
        /// 編集制限フラグ取得
        /// </summary>
        public bool EditLock
        {
            // When set before loading, the load handler calls ExecReadOnly. valueChange and
            // SelectQualificationList also check this flag and refuse edits.
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }
        //******************************************************************
        // 以下コントロールごとのイベント
        //******************************************************************

        #region 画面表示時・画面終了時

        private void FrmPersonInCharge_FormClosing(object sender, FormClosingEventArgs e)
        {
            #region 終了ボタン
            //'終了ボタンでのFormClose発生時は、確認画面を表示しないで終了
            if (m_EndButton) return;
            #endregion

            #region 入力問い合わせ
            // A close started by the end-button path (m_EndButton) returns before this prompt and
            // also skips BackProcess below.
            if (m_bChengeAns)
            {
                if (System.Windows.Forms.MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？",
                    "終了確認", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation)
                    == System.Windows.Forms.DialogResult.No)
                {
                    // Cancelling FormClosing keeps the form open with its unsaved input still
                    // shown.
                    e.Cancel = true;
                    return;
                }
            }
            #endregion

            #region 前画面へ戻す
            // Runs only when the close goes ahead: either nothing changed or the user answered
            // Yes.
            ClsExcute.BackProcess();
            #endregion
        }
        #endregion

        #region ボタン部

        private void btnEnd_Click(object sender, EventArgs e)
        {
            // This handler does not set m_EndButton, so FormClosing still applies the
            // unsaved-change prompt.
            this.Close();
        }
        #endregion

        #region 基本制御

        /// <summary>
        /// フォームイベント
        /// </summary>
        public FrmPersonInCharge()
        {
            InitializeComponent();
        }
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~FrmPersonInCharge()
        {
            try
            {
                GC.Collect();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        private void FrmPersonInCharge_Load(object sender, EventArgs e)
        {
            // Setting MaximizedBounds to the current bounds makes maximizing keep the window's
            // present position and size.
            this.MaximizedBounds = new Rectangle(this.Left, this.Top, this.Width, this.Height);

            // While true, handlers such as cmbSecManage_SelectedValueChanged return at once, so
            // filling controls during load does not trigger their logic.
            m_bEventStop = true;

            // The order matters. Controls and styles are set up first, then the master grid is
            // filled, then the input area is cleared and unlocked. Edit lock is applied last so it
            // overrides the unlocked state.
            SetDisplayObject();
            InitFixControl();
            SetInitStyle();
            DispGridData();
            ClearDisplay();
            DispSalaryDataOnOff();
            ControlLock(false);

            #region 編集ロックモードでの起動
            if (m_EditLock)
            {
                ExecReadOnly();
            }
            #endregion

            // Handlers react to user changes only after every load step has finished.
            m_bEventStop = false;
        }
        private void valueChange(object sender, System.EventArgs e)
        {
            #region 編集ロック制御
            // Under edit lock, changes never mark the form dirty, so closing does not ask for
            // confirmation.
            if (m_EditLock) return;
            #endregion

            // This shared dirty flag is read by FormClosing and cleared after a successful save,
            // delete or class change.
            m_bChengeAns = true;
        }

        #endregion

        #region 登録ボタン

        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            try
            {
                // Mode 1 validates and saves the displayed data. Mode 2 calls RelaseRemoveData
                // instead. If either step returns false, the method leaves with the input and the
                // dirty flag untouched. If neither radio button is checked, nothing is saved but
                // the display is still cleared and reloaded.
                if (rdbMode1.Checked)
                {
                    if (!DispFeildCheck()) { return; }
                    if (!DataEntry()) { return; }
                    CommonMotions.EntryEndMessage("担当者情報データ");
                }
                else if (rdbMode2.Checked) 
                {
                    if (!RelaseRemoveData()) { return; }
                    CommonMotions.EntryEndMessage("担当者削除データ", "削除解除");
                }
                //表示のクリア
                ClearDisplay();
                ControlLock(false);
                // DispGridData rebuilds the master grid, so the first visible row is saved and
                // restored. For example, if row 12 was at the top before the reload, row 12 is at
                // the top again afterwards.
                int iRow = dgvMaster.FirstDisplayedScrollingRowIndex;
                DispGridData();
                dgvMaster.FirstDisplayedScrollingRowIndex = iRow;
                dgvMaster.Focus();
                // Cleared only after the whole success path, so a failed save leaves the close
                // prompt active.
                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        private void btnDataDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // DataRemoveCheck runs before the prompt, so the user is asked only when it
                // passes.
                if (!DataRemoveCheck()) { return; }

                DialogResult iAns =
                    MessageBox.Show("表示中のデータを削除します。", "削除確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                // Any answer other than Yes, including closing the box, leaves the data untouched.
                if (iAns != DialogResult.Yes) { return; }

                // Mode 1 calls RemoveData and mode 2 calls DeleteRemoveData. The completion
                // message and refresh follow only if that call returns true.
                if (rdbMode1.Checked)
                {
                    if (!RemoveData()) { return; }
                }
                else if (rdbMode2.Checked) 
                {
                    if (!DeleteRemoveData()) { return; }
                }

                CommonMotions.RemoveEndMessage("担当者情報データ");
                //表示のクリア
                ClearDisplay();
                ControlLock(false);
                int iRow = dgvMaster.FirstDisplayedScrollingRowIndex;
                DispGridData();
                dgvMaster.FirstDisplayedScrollingRowIndex = iRow;
                dgvMaster.Focus();
                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
        //******************************************************************
        // キー押し下げイベント抑止
        //******************************************************************
        private void FrmPersonInCharge_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter without Alt or Ctrl moves focus like Tab, and Shift+Enter moves backwards
            // because ProcessTabKey receives !e.Shift. SuppressKeyPress stops the key from
            // reaching the focused control.
            if (e.KeyCode == Keys.Enter && !e.Alt && !e.Control)
            {
                ProcessTabKey(!e.Shift);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }
        private void dgvMaster_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataSelectRow();
        }
        private void btnDataSelect_Click(object sender, EventArgs e)
        {
            DataSelectRow();
        }
        private void btnDataLineEntry_Click(object sender, EventArgs e)
        {
            // A code of 0 marks a new record; btnChrgToEmp and btnEmpToChrg refuse to run while it
            // is 0.
            m_PersonCode = 0;
            ClearDisplay();
            ControlLock(true);
            // Control 0 shows the new-entry mode text, and focus goes to control 22 as the first
            // input.
            m_dispControl[0].Text = CommonDefine.EditModeStringNew;
            m_dispControl[22].Focus();
        }
        private void btnDispUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Moving a master grid row up changes the saved order, so the form is marked
                // dirty.
                dgvMaster.GridRowUpAction(1,4);
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        private void btnDispDown_Click(object sender, EventArgs e)
        {
            try
            {
                // Same as moving up but in the other direction; it also marks the form dirty.
                dgvMaster.GridRowDownAction(1, 4);
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        private void cmbSecManage_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Ignored during load while m_bEventStop is set, so CtrlRefDepDisp runs only for
                // user changes.
                if (m_bEventStop) return;

                CtrlRefDepDisp();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        private void txtInputSalary_Validated(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            // Rewrites the amount with thousands separators and no decimals, e.g. "1234567"
            // becomes "1,234,567".
            box.Text = CommonMotions.cnvDouble(box.Text).ToString("#,0");
            // Only the amount box at control 7 also updates control 8, with its value times
            // s_MonthCount, rounded. For example, 250,000 with s_MonthCount of 12 gives
            // "3,000,000".
            if (box.Name == m_dispControl[7].Name)
            {
                m_dispControl[8].Text = CommonMotions.cnvRound(CommonMotions.cnvDouble(box.Text) * s_MonthCount).ToString("#,#0");
            }
        }
        private void txtInputDecimal_Validated(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            // Formats the value with exactly one decimal place, e.g. "8" becomes "8.0".
            box.Text = CommonMotions.cnvDouble(box.Text).ToString("0.0");
        }
        private void txtInput_Validated(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            InputDateField(box);
        }
        private void txtInput_TextChanged(object sender, EventArgs e)
        {
            // Any text change sets m_bDateChange; InputDateField and the other date handling use
            // it.
            m_bDateChange = true;
        }
        private void btnSalaryAdd_Click(object sender, EventArgs e)
        {
            SalaryGridDataAdd();
        }
        private void btnSalaryDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewEX dgv = dgvSalary;
                DataGridViewRow row = dgv.CurrentRow;
                // If the grid has no current row, this throws and the catch logs the error, so
                // nothing is removed.
                int rowIndex = dgv.CurrentRow.Index;
                if (CommonMotions.cnvDate(row.Cells[0].Value).ToShortDateString().Length == 0) return;

                SalaryGridDataRemove(rowIndex);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        private void btnRefDepAdd_Click(object sender, EventArgs e)
        {
            RefDepGridDataAdd();
        }
        private void btnRefDepDel_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewEX dgv = dgvRefDepartment;
                // Works like the salary delete, but the date is read from column 1 of the
                // reference department grid.
                int rowIndex = dgv.CurrentRow.Index;
                if (CommonMotions.cnvDate(dgv.Rows[rowIndex].Cells[1].Value).ToShortDateString().Length == 0) return;

                RefDepGridDataRemove(rowIndex);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        private void BtnDepartMentAdd_Click(object sender, EventArgs e)
        {
            AssignGridDataAdd();
        }
        private void BtnDepartMentDel_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewEX dgv = dgvAssignment;
                DataGridViewRow row = dgv.CurrentRow;
                int rowIndex = dgv.CurrentRow.Index;
                if (CommonMotions.cnvDate(row.Cells[0].Value).ToShortDateString().Length == 0) return;

                AssignGridDataRemove(rowIndex);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        private void btnChrgToEmp_Click(object sender, EventArgs e)
        {
            // Does nothing until a record is selected or loaded, because 0 marks a new or empty
            // entry.
            if (m_PersonCode == 0) return;

            // Passes class 2, while btnEmpToChrg passes 1. Both then clear, reload the grid at the
            // same scroll row and reset the dirty flag, just as a save does.
            ChangeEmployClass(2);
            //表示のクリア
            ClearDisplay();
            ControlLock(false);
            int iRow = dgvMaster.FirstDisplayedScrollingRowIndex;
            DispGridData();
            dgvMaster.FirstDisplayedScrollingRowIndex = iRow;
            dgvMaster.Focus();
            m_bChengeAns = false;
        }
        private void btnEmpToChrg_Click(object sender, EventArgs e)
        {
            if (m_PersonCode == 0) return;

            ChangeEmployClass(1);
            //表示のクリア
            ClearDisplay();
            ControlLock(false);
            int iRow = dgvMaster.FirstDisplayedScrollingRowIndex;
            DispGridData();
            dgvMaster.FirstDisplayedScrollingRowIndex = iRow;
            dgvMaster.Focus();
            m_bChengeAns = false;
        }
        private void rdbMode_CheckedChanged(object sender, EventArgs e)
        {
            RadioButtonChanged();
        }
        private void btnSerchZip_Click(object sender, EventArgs e)
        {
            SerchAddress(sender, e);
        }
        private void btnQuaNewRow_Click(object sender, EventArgs e)
        {
            AddQualificationRows();
        }
        private void btnQuaDelRow_Click(object sender, EventArgs e)
        {
            DelQualificationRows();
        }
        private void dgvQualification_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only a double-click on the name column opens the selection dialog; other columns are
            // edited in place.
            if (e.ColumnIndex != 1) return;

            SelectQualificationList();
        }
        private void dgvQualification_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            CellEnter_Process_dgvQualification(sender, e);
        }
        private void dgvQualification_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            CellValidated_dgvQualification(sender, e);
        }
        private void cmbWorkingType_TextChanged(object sender, EventArgs e)
        {
            SetWorkingValue();
        }
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Allows one help window at a time; the reference is cleared in
                // FrmHelp_FormClosed, so the button works again after that window closes.
                if (helpfrm != null) return;

                helpfrm = new FrmHelp();
                // The closed handler releases helpfrm; without it the button would never open help
                // again.
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);
                helpfrm.ProcessNo = 103;
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                helpfrm.Dispose();
                helpfrm = null;
            }
        }
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Disposes the closed help window and nulls the field so btnHelp_Click can create
                // a new one, then reactivates this form.
                helpfrm.Dispose();
                helpfrm = null;
                GC.Collect();
                Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only on explicit disposal, not from the
            // finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
