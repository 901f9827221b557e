/*
 * Lists construction jobs for one approval function, chosen by ApprovalCode (1 to 5), and merges
 * jobs not yet applied for with jobs already recorded in PROCESSAPPROVAL. After the form is shown,
 * InitFormLoad sets the period and fills the department and person combo boxes. It then restores
 * any filter saved in ClsExcute.ProcControlPara at the current process point and calls
 * DataDisplay, which runs the SQL built by CreateSQL, its per-function builders and
 * CreateSecuritySQL, and fills dgvMaster. Changing the period, department or person rebuilds the
 * combo boxes and the grid through handlers that are attached only once initialisation has filled
 * the controls. Opening a row saves the filter and sort back to the current process point, queues
 * the next process with its parameters and closes the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.ControlsAction;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 承認申請一覧
    /// </summary>
    public partial class FrmApprovalList : Form
    {
        #region 共通宣言部

        /// <summary>ロガー</summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 承認機能番号
        /// </summary>
        public int ApprovalCode { set => m_ApprovalCode = value; get => m_ApprovalCode; }
        /// <summary>
        /// Backing field for ApprovalCode. CreateSQL reads it to pick the query builder,
        /// InitDataLoad uses it for the title, DataDisplay uses it to format names, and
        /// SubProcessExecute uses it for the zero-order case; it is also passed to the help form. A
        /// value outside 1 to 5 makes CreateSQL append nothing.
        /// </summary>
        private int m_ApprovalCode;

        /// <summary>
        /// 汎用表示種別
        /// </summary>
        public int AllPurposeKinds { set => m_AllPurposeKinds = value; get => m_AllPurposeKinds; }
        /// <summary>
        /// Backing field for AllPurposeKinds, used only when ApprovalCode is 5. CreateSQL05
        /// compares it with B.BillingSplitFlg in both halves of its query, and InitDataLoad picks
        /// the title prefix from it when it is 0 or 1.
        /// </summary>
        private int m_AllPurposeKinds;

        /// <summary>
        /// プロセス終了時に余分な処理をさせない
        /// </summary>
        private bool m_CloseingProcessOff;

        /// <summary>
        /// Width of every grid column, recorded by InitDisplayStyle after the first load and
        /// indexed by column position. CellSizeChangesWhenChangingScreenSize rebuilds all widths
        /// from this array, so until InitFormLoad has finished it is still null.
        /// </summary>
        private int[] m_CellSize; // Cellの幅を格納
        private int m_FormWidthSize;     //フォーム幅
        /// <summary>
        /// Grid width at the moment InitDisplayStyle ran. When the form is maximised, any width the
        /// grid has gained beyond this value is spread over the visible columns.
        /// </summary>
        private int m_GridWidthSize;     //グリッドビュー幅
        /// <summary>
        /// The open help window, or null. btnHelp_Click opens at most one at a time, and
        /// FrmHelp_FormClosed disposes and clears it so that a later click can open a new one.
        /// </summary>
        FrmHelp helpfrm;

        #region コンボボックスのコードをセットするための列挙値

        /// <summary>
        /// 工事検索条件の列の定義
        /// </summary>
        enum GetDataColumns
        {
            /// <summary>工事コード</summary>
            ConstructionCode = 0,
            /// <summary>承認種別</summary>
            ApprovalCode,
            /// <summary>順序</summary>
            OrderNo,
            /// <summary>工事名称</summary>
            ConstructionName,
            /// <summary>承認状態</summary>
            ApprovalStatus,
            /// <summary>申請者</summary>
            PersonName,
            /// <summary>申請日</summary>
            ApprovalDate,
            /// <summary>最終承認希望日</summary>
            LimitDate,
            /// <summary>工事状態</summary>
            ConstructionStatus,
            /// <summary>部署コード(非表示)</summary>
            DepartmentCode,
            /// <summary>部署表示順(非表示)</summary>
            DepartmentDispNo,
            /// <summary>担当者表示順(非表示)</summary>
            PersontDispNo,
        }

        /// <summary>
        /// グリッドの列の定義
        /// </summary>
        enum DispColumn
        {
            /// <summary>工事コード</summary>

            ConstructionCode = 0,
            /// <summary>承認種別</summary>
            ApprovalNo,
            /// <summary>順序</summary>
            OrderNo,
            /// <summary>順番</summary>
            DisplayNo,
            /// <summary>工事名称</summary>
            ConstructionName,
            /// <summary>承認状態</summary>
            ApprovalStatus,
            /// <summary>申請者</summary>
            PetitionName,
            /// <summary>申請日</summary>
            PetitionDate,
            /// <summary>最終承認希望日</summary>
            LimitDate,
            /// <summary>工事状態</summary>
            ConstructionStatus,

        }
        #endregion

        #endregion

        /// <summary>
        /// 自クラス呼出
        /// </summary>
        public FrmApprovalList()
        {
            // Builds the layout and wires the button, grid, key and form-lifecycle handlers. The
            // period handler and both combo box TextChanged handlers are attached later by code in
            // this class, so nothing reloads while the controls are still empty.
            InitializeComponent();
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~FrmApprovalList()
        {
            try
            {
                GC.Collect();
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        ///----------------------------------------------------------------
        /// <summary>
        ///     プロセス終了処理 </summary>
        /// <param name="sender">
        ///     制御元のオブジェクト(Form)</param>
        /// <param name="e">
        ///     イベントデータ</param>
        ///----------------------------------------------------------------
        private void FrmApprovalList_FormClosing(object sender, FormClosingEventArgs e)
        {
            //プロセス即時終了時は、以下の処理をしない。
            if (m_CloseingProcessOff == true)
            {
                // SubProcessExecute sets the flag after queuing the next process, and btnEnd_Click
                // sets it after calling BackProcess itself, so on those paths this handler
                // returns. Closing the form any other way, such as with the window's close box,
                // leaves the flag false and runs BackProcess once here.
                return;
            }
            // プロセス終了処理
            ClsExcute.BackProcess();
        }

        ///----------------------------------------------------------------
        /// <summary>
        ///     終了ボタン[Click]処理 </summary>
        /// <param name="sender">
        ///     制御元のオブジェクト(btnEnd)</param>
        /// <param name="e">
        ///     イベントデータ</param>
        ///----------------------------------------------------------------
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // プロセス終了処理
            ClsExcute.BackProcess();
            // Set after BackProcess and before Close, because Close raises
            // FrmApprovalList_FormClosing; with the flag set, that handler returns at once instead
            // of calling BackProcess a second time.
            m_CloseingProcessOff = true;
            this.Close();
        }

        ///-------------------------------------------------------------------
        /// <summary>
        ///     データ選択ボタンClick処理 </summary>
        /// <param name="sender">
        ///     制御元のオブジェクト(btnDataSelect)</param>
        /// <param name="e">
        ///     イベントデータ</param>
        ///-------------------------------------------------------------------
        private void btnDataSelect_Click(object sender, EventArgs e)
        {
            // With no rows CurrentRow is null, so this return keeps the cell access below from
            // failing. In practice DataDisplay always leaves at least 21 rows, most of them blank.
            if (dgvMaster.RowCount == 0)
            {
                return;
            }
            //工事名称
            if (CommonMotions.chkCellBlank(dgvMaster.CurrentRow.Cells[(int)DispColumn.ConstructionName].Value))
            {
                // The blank separator and padding rows that DataDisplay adds have no construction
                // name, so selecting one does nothing and the form stays open.
                return;
            }
            // From here the form always closes, even when the row turns out to have no usable
            // codes.
            SubProcessExecute();
        }

        ///-------------------------------------------------------------------
        /// <summary>
        ///     最新状態に更新する </summary>
        /// <param name="sender">
        ///     制御元のオブジェクト(btnDataUpDate)</param>
        /// <param name="e">
        ///     イベントデータ</param>
        ///-------------------------------------------------------------------
        private void btnDataUpDate_Click(object sender, EventArgs e)
        {
            // Re-runs the query with the current period, department and person filters.
            // DataDisplay clears the rows and resets every column to not sortable, so any sort the
            // user applied is dropped.
            DataDisplay();
        }

        /// <summary>
        ///     フォーム起動時処理 </summary>
        /// <param name="sender">
        ///     制御元のオブジェクト(Form)</param>
        /// <param name="e">
        ///     イベントデータ</param>
        private void FrmApprovalList_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        ///     フォーム表示時処理 </summary>
        /// <param name="sender">
        ///     制御元のオブジェクト(Form)</param>
        /// <param name="e">
        ///     イベントデータ</param>
        private async void FrmApprovalList_Shown(object sender, EventArgs e)
        {
            // The delay lets the form finish painting before the database work in InitFormLoad
            // starts. The await resumes on the UI thread, so InitFormLoad can touch the controls
            // directly.
            await Task.Delay(500);
            // InitFormLoad catches and logs its own exceptions, so nothing escapes this async void
            // handler.
            InitFormLoad();
        }

        ///-------------------------------------------------------------------
        /// <summary>
        ///     グリッドダブルクリック処理 </summary>
        /// <param name="sender">
        ///     制御元のオブジェクト(dgvMaster)</param>
        /// <param name="e">
        ///     イベントデータ</param>
        ///-------------------------------------------------------------------
        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on the column header arrive with RowIndex -1 and are ignored. Data
            // rows go through the same checks as the select button. In this layout that button is
            // hidden, so the double-click is what opens a row.
            if (e.RowIndex < 0)
            {
                return;
            }
            // A fresh EventArgs is passed because btnDataSelect_Click ignores its arguments; the
            // grid is passed on as sender.
            EventArgs ce = new EventArgs();
            btnDataSelect_Click(sender, ce);
        }

        /// <summary>
        /// キーボード処理
        /// </summary>
        /// <param name="sender">使用しない</param>
        /// <param name="e">イベントデータ</param>
        private void FrmConstructionBaseInfoList_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Enter before the focused control does. Alt+Enter
            // and Ctrl+Enter are left to the control.
            if (e.KeyCode == Keys.Return && e.Alt == false && e.Control == false)
            {
                //Enter キーで Tabと同じ動作
                //シフトキー＋Tabで逆戻り
                ProcessTabKey(!e.Shift);
                // ProcessTabKey(true) moves focus forward. Shift+Enter passes false and moves
                // focus back one control.
                e.Handled = true;
                // Marking the key handled and suppressing the key press keeps the focused control
                // from also receiving the Enter press.
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// 工事期変更処理
        /// </summary>
        /// <param name="sender">制御元のオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void numUDConstPro_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The department and person lists depend on the period, so both are rebuilt before
                // anything else. Each builder reads its current selection first and sets it again
                // on the new list.
                SetcmbDepartment();
                SetcmbPersons();
                // When a person is selected but no department is in effect, this looks up that
                // person's department for the new period. A failed lookup or an empty result
                // returns false, and the grid is then left as it was.
                if (SetPerosonToDepartment() == false)
                {
                    return;
                }
                // Runs only after the filters are consistent with the new period.
                DataDisplay();
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 部署ComboBox変更処理
        /// </summary>
        /// <param name="sender">制御元のオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void cmbDepartment_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The person list is filtered by the chosen department, so it is rebuilt before
                // the grid reloads. If the new department value is below 1, SetcmbPersons also
                // drops the selected person.
                SetcmbPersons();
                DataDisplay();
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 工事担当者ComboBox変更処理
        /// </summary>
        /// <param name="sender">制御元のオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void cmbConstructionPerson_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Picking a person while no department is in effect fills in that person's
                // department. SetPerosonToDepartment detaches the department handler while it does
                // so, and SetcmbPersons detaches this handler, so neither change re-enters here.
                if (SetPerosonToDepartment() == false)
                {
                    return;
                }
                // Reached when there was nothing to look up or the lookup succeeded.
                DataDisplay();
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Form画面サイズ変更処理
        /// </summary>
        /// <param name="sender">制御元のオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void FrmApprovalList_SizeChanged(object sender, EventArgs e)
        {
            // The designer wires this handler to dgvMaster.SizeChanged, but it branches on the
            // form's WindowState. A minimised form leaves the column widths untouched.
            if (WindowState == FormWindowState.Minimized)
            {
            }
            else
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    // Maximised: the visible columns are widened to share the extra grid width.
                    // The return skips the Normal check below.
                    CellSizeChangesWhenChangingScreenSize(false);
                    return;
                }
                if (WindowState == FormWindowState.Normal)
                {
                    // Normal: the widths recorded by InitDisplayStyle are restored. If the grid
                    // resizes before InitDisplayStyle has run, m_CellSize is still null; the call
                    // then throws inside its own try block and only logs.
                    CellSizeChangesWhenChangingScreenSize(true);
                }
            }

        }

        /// <summary>
        /// ヘルプボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // While a help form is open, further clicks do nothing.
                if (helpfrm != null) { return; }
                helpfrm = new FrmHelp();
                // The closed handler disposes the help form and clears helpfrm, which is what lets
                // this button open it again.
                helpfrm.FormClosed += FrmHelp_FormClosed;
                // Fixed process number for this screen; the sub number tells the help form which
                // approval function the list is showing.
                helpfrm.ProcessNo = 7;
                helpfrm.SubExecNo = m_ApprovalCode;
                // Shown with this form as owner, so it stays in front of the list without blocking
                // it.
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        /// <summary>
        /// ヘルプフォームClosed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmHelp_FormClosed(object sender, EventArgs e)
        {
            try
            {
                // Clearing the field lets btnHelp_Click create a new help form. Activate then
                // returns focus to the list.
                helpfrm.Dispose();
                helpfrm = null;
                GC.Collect();
                this.Activate();
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 画面初期処理
        /// </summary>
        private void InitFormLoad()
        {
            // Order matters here. The period bounds and value are set first because the department
            // and person queries read numUDConstPro.Value. The combo boxes are filled before
            // InitDepPersonCode selects entries in them. InitDisplayStyle runs after the grid is
            // loaded so it records the initial column widths. SetControlEvent runs last so the
            // period values set by the earlier steps do not trigger numUDConstPro_ValueChanged.
            try
            {
                // 営業期の初期設定
                SetInitnumUDConstPro();
                // 部署コンボボックス設定
                SetcmbDepartment();
                // 担当者コンボボックス設定
                SetcmbPersons();
                // コンボボックス表示制御
                InitCombBox();
                // 部署・担当者の初期値設定
                InitDepPersonCode();
                // データ読込
                InitDataLoad();
                // 表示スタイル保存
                InitDisplayStyle();
                // イベント設定
                SetControlEvent();
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// コントロールイベント設定
        /// </summary>
        private void SetControlEvent()
        {
            try
            {
                // Attached here rather than in InitializeComponent so that SetInitnumUDConstPro,
                // InitDepPersonCode and InitDataLoad can set the value without reloading the grid
                // each time. It is called only from InitFormLoad, which runs once from the Shown
                // handler.
                numUDConstPro.ValueChanged += numUDConstPro_ValueChanged;
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// グリッド列ヘッダースタイル設定
        /// </summary>
        private void SetGridColumnHeaderStyle()
        {
            try
            {
                // Gives the last-approval-date column header a 10-point font instead of the grid's
                // 11.25-point header font. The column is located by its DispColumn position, so
                // reordering the grid columns means updating that enum.
                dgvMaster.Columns[(int)DispColumn.LimitDate].HeaderCell.Style.Font = new Font("ＭＳ 明朝", 10, FontStyle.Bold);
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 選択データの処理起動
        /// </summary>
        private void SubProcessExecute()
        {
            try
            {
                // 現在の処理ポイントへ表示条件を保存する
                int NowPoint = ClsExcute.GetNowProcessPoint();
                // After ClearSaveParameter, values are added in a fixed layout that InitDataLoad
                // and InitDepPersonCode read back by position. String slot 0 holds the period. Int
                // slots 0 and 1 hold the department and person combo indexes. Slots 2 and 3 hold
                // the sorted column index and SortOrder.
                ClsExcute.ClearSaveParameter(NowPoint);
                ClsExcute.ProcControlPara[NowPoint].StringSaveParameter.Add(numUDConstPro.Value.ToString());
                ClsExcute.ProcControlPara[NowPoint].IntSaveParameter.Add(cmbDepartment.SelectedIndex);
                ClsExcute.ProcControlPara[NowPoint].IntSaveParameter.Add(cmbConstructionPerson.SelectedIndex);
                // Only a sorted grid adds int slots 2 and 3. This is why InitDataLoad checks for
                // more than two int values before it tries to restore a sort.
                if (dgvMaster.SortedColumn != null)
                {
                    ClsExcute.ProcControlPara[NowPoint].IntSaveParameter.Add(dgvMaster.SortedColumn.Index);
                    ClsExcute.ProcControlPara[NowPoint].IntSaveParameter.Add((int)dgvMaster.SortOrder);
                }

                // 工事コード
                int ConstructionCode = CommonMotions.cnvInt(dgvMaster.CurrentRow.Cells[(int)DispColumn.ConstructionCode].Value);
                // Rows with no construction code stop here. The filter state has already been
                // saved, and the finally block still closes the form.
                if (ConstructionCode == 0)
                {
                    return;
                }
                // 承認機能番号
                int ApprovalNo = CommonMotions.cnvInt(dgvMaster.CurrentRow.Cells[(int)DispColumn.ApprovalNo].Value);
                if (ApprovalNo == 0)
                {
                    return;
                }
                // 受付番号
                int OrderNo = CommonMotions.cnvInt(dgvMaster.CurrentRow.Cells[(int)DispColumn.OrderNo].Value);
                // An order number of 0 is accepted only for approval function 4, whose
                // not-yet-applied rows CreateSQL04 selects with a literal 0. For any other
                // function the method stops here, and the form still closes.
                if (OrderNo == 0)
                {
                    if (m_ApprovalCode != 4)
                    {
                        return;
                    }
                    // Such rows queue process 9 with the construction code and the two flags false
                    // and true, instead of the approval-detail process used below.
                    NowPoint = ClsExcute.NextProcess(9);
                    ClsExcute.ProcControlPara[NowPoint].IntExecParameter.Add(ConstructionCode);
                    ClsExcute.ProcControlPara[NowPoint].BoolExecParameter.Add(false);
                    ClsExcute.ProcControlPara[NowPoint].BoolExecParameter.Add(true);
                    return;
                }

                // Rows with an order number queue process 205 with the construction code, approval
                // number and order number in that order, followed by the one flag added below.
                NowPoint = ClsExcute.NextProcess(205);
                ClsExcute.ProcControlPara[NowPoint].IntExecParameter.Add(ConstructionCode);
                ClsExcute.ProcControlPara[NowPoint].IntExecParameter.Add(ApprovalNo);
                ClsExcute.ProcControlPara[NowPoint].IntExecParameter.Add(OrderNo);

                // 承認者判定
                int ApprovalDep = ClsCommonApproval.GetFromConstrAndAppTheDep(ConstructionCode, ApprovalNo, OrderNo);
                // The flag passed on stays true unless CheckUserForApprover accepts the login user
                // for this approval number and the department returned by
                // GetFromConstrAndAppTheDep.
                bool bNotApprover = true;
                if (ClsCommonApproval.CheckUserForApprover(ApprovalNo, ApprovalDep))
                {
                    bNotApprover = false;
                }
                ClsExcute.ProcControlPara[NowPoint].BoolExecParameter.Add(bNotApprover);
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                // Runs on every path, including the early returns and a caught exception. The flag
                // is set first so that FrmApprovalList_FormClosing does not call BackProcess after
                // the next process has been queued.
                m_CloseingProcessOff = true;
                this.Close();
            }
        }

        /// <summary>
        /// 初期データ読込
        /// </summary>
        private void InitDataLoad()
        {
            try
            {
                int NowPoint = ClsExcute.GetNowProcessPoint();
                // If SubProcessExecute saved a period at this process point, it is put back before
                // anything else in this method, repeating what InitDepPersonCode did.
                if (ClsExcute.ProcControlPara[NowPoint].StringSaveParameter.Count > 0)
                {
                    // The value must lie within the Minimum and Maximum set by
                    // SetInitnumUDConstPro. An out-of-range saved value throws, and the catch
                    // below then skips the rest of the load, including the title and the grid
                    // fill.
                    numUDConstPro.Value = CommonMotions.cnvInt(ClsExcute.ProcControlPara[NowPoint].StringSaveParameter[0]);
                }
                if (ClsExcute.ProcControlPara[NowPoint].IntSaveParameter.Count > 0)
                {
                    // Both slots are read together because SubProcessExecute always writes the
                    // department and person as a pair. Setting them can fire the combo box
                    // TextChanged handlers, which are already attached and reload the grid.
                    cmbDepartment.SelectedIndex = ClsExcute.ProcControlPara[NowPoint].IntSaveParameter[0];
                    cmbConstructionPerson.SelectedIndex = ClsExcute.ProcControlPara[NowPoint].IntSaveParameter[1];
                }

                // タイトル表示
                lblProcessTitil.Text = ClsExcute.AppovalList[m_ApprovalCode];
                if (m_ApprovalCode == 5)
                {
                    switch (m_AllPurposeKinds)
                    {
                        case 0:
                            lblProcessTitil.Text = string.Format("完了後 {0}", ClsExcute.AppovalList[m_ApprovalCode]);
                            break;
                        case 1:
                            lblProcessTitil.Text = string.Format("出来高 {0}", ClsExcute.AppovalList[m_ApprovalCode]);
                            break;
                    }
                }

                dgvMaster.Rows.Clear();
                SetGridColumnHeaderStyle();
                // The grid is loaded before the saved sort is restored, so there are rows to sort.
                DataDisplay();

                // 保存されたソート状態を復元する
                if (ClsExcute.ProcControlPara[NowPoint].IntSaveParameter.Count > 2)
                {
                    // Slot 2 is a column index and slot 3 the stored SortOrder value. Anything
                    // other than Ascending, including None, is restored as Descending.
                    DataGridViewColumn SortColumn = dgvMaster.Columns[ClsExcute.ProcControlPara[NowPoint].IntSaveParameter[2]];
                    ListSortDirection Direction = (ClsExcute.ProcControlPara[NowPoint].IntSaveParameter[3] == (int)SortOrder.Ascending)
                                                    ? ListSortDirection.Ascending : ListSortDirection.Descending;
                    dgvMaster.Sort(SortColumn, Direction);
                }
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 部署コード取得
        /// </summary>
        /// <returns>部署コード</returns>
        private int GetDepartmentCode()
        {
            try
            {
                // Selects the fourth entry of SecurityRankList; InitDepPersonCode tests the same
                // entry.
                int RankIndex = 3;
                // More than two items means the blank entry plus at least two departments. For a
                // user with that rank, 0 is then returned whatever is selected. Example: with
                // items blank, 10, 20 and department 10 selected, that rank gets 0 and any other
                // rank gets 10. With items blank, 10, every rank gets 10.
                if (cmbDepartment.Items.Count > 2)
                {
                    if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[RankIndex].Key)
                    {
                        return 0;
                    }
                }
                // The blank first entry has value 0, which the SQL builders read as no department
                // filter.
                return CommonMotions.cnvInt(cmbDepartment.SelectedValue);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}", ex.Message);
                // Any failure also yields 0, the same as no filter.
                return 0;
            }
        }

        /// <summary>
        /// 担当者コード取得
        /// </summary>
        /// <returns>担当者コード</returns>
        private int GetConstructionPersonCode()
        {
            try
            {
                // The blank first entry gives 0, which every SQL builder treats as no person
                // filter.
                return CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}", ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 部署名称をSQL文字列用にエスケープする
        /// </summary>
        /// <returns>エスケープ済み部署名称</returns>
        private string GetEscapedDepartmentName()
        {
            // The department name is placed inside single quotes by the SQL builders, so it is
            // passed through MySqlHelper.EscapeString, which escapes quote characters in the text.
            return MySqlHelper.EscapeString(cmbDepartment.Text);
        }

        /// <summary>
        /// コンボボックスの表示制御
        /// </summary>
        private void InitCombBox()
        {
            try
            {
                // Positions in CommonDefine.SecurityRangeList; CreateSecuritySQL uses the same
                // four positions to pick its SQL clause.
                int RangeAll = 0;
                int RangeDepartment = 1;
                int RangePersonDep = 2;
                int RangePerson = 3;
                // The administrator and the first two ranges see both combo boxes. The third range
                // hides only the department pair, and the fourth hides both pairs. Any other range
                // leaves the layout as built. Hidden combo boxes still hold whatever
                // InitDepPersonCode selects, and that selection still filters the query.
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode
                    || CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[RangeAll].Key)
                {
                    DispAllCombBoxControl(true);
                }
                else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[RangeDepartment].Key)
                {
                    DispAllCombBoxControl(true);
                }
                else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[RangePersonDep].Key)
                {
                    NonDispDepCombBox();
                }
                else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[RangePerson].Key)
                {
                    DispAllCombBoxControl(false);
                }
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 部署コンボボックス設定
        /// </summary>
        private void SetcmbDepartment()
        {
            IOMDepartment DepDB = new IOMDepartment();
            try
            {
                // The current selection is read before the list is replaced, so it can be selected
                // again afterwards.
                int SelectCode = CommonMotions.cnvInt(cmbDepartment.SelectedValue);
                // The department list is built for the selected period.
                int nTargetCount = (int)numUDConstPro.Value;

                StringBuilder strSQL = new StringBuilder();
                CommonMotions.CreateDepCombBoxSQL(ref strSQL, nTargetCount, true, false, true);

                ArrayList arList = new ArrayList();
                if (!DepDB.ExecuteReader(strSQL.ToString(), ref arList, true))
                {
                    // If the query fails, the method returns with the old list and the handler
                    // left as they were; the finally block still closes the reader.
                    return;
                }

                List<KeyValuePair<int, string>> ItemList = new List<KeyValuePair<int, string>>();
                // Entry 0 with an empty name is the no-filter choice; GetDepartmentCode and the
                // SQL builders treat 0 as no department.
                ItemList.Add(new KeyValuePair<int, string>(0, ""));
                foreach (object[] objRec in arList)
                {
                    // Column 0 of each record supplies the code and column 1 the display name.
                    KeyValuePair<int, string> Item = new KeyValuePair<int, string>(CommonMotions.cnvInt(objRec[0]), CommonMotions.cnvString(objRec[1]));
                    ItemList.Add(Item);
                }

                // The handler is detached while the list is replaced, so clearing and reselecting
                // do not rebuild the person list and reload the grid part-way through. Removing it
                // before adding it back also means it is attached exactly once, including on the
                // first call.
                cmbDepartment.TextChanged -= cmbDepartment_TextChanged;
                cmbDepartment.DataSource = null;
                cmbDepartment.Items.Clear();
                cmbDepartment.Text = "";
                ComboBoxAction.InitDataSetCombBox(cmbDepartment, ItemList, true);
                cmbDepartment.SelectedValue = SelectCode;
                cmbDepartment.TextChanged += cmbDepartment_TextChanged;
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                // The reader is closed on every path, including the early return.
                DepDB.close();
                DepDB = null;
            }
        }

        /// <summary>
        /// 部署コンボボックスを非表示にする
        /// </summary>
        private void NonDispDepCombBox()
        {
            try
            {
                label2.Visible = false;
                cmbDepartment.Visible = false;

                // Point is a value type, so it is copied, changed and assigned back. The person
                // label moves to the old department label position plus 10 pixels, and the combo
                // box follows 10 pixels after the label. With the designer sizes, label3 moves
                // from x 638 to 304, and cmbConstructionPerson moves from 766 to 304 + 120 + 10 =
                // 434.
                Point LabelPoint = label3.Location;
                LabelPoint.X = label2.Location.X + 10;
                label3.Location = LabelPoint;

                Point ComboPoint = cmbConstructionPerson.Location;
                ComboPoint.X = label3.Location.X + label3.Width + 10;
                cmbConstructionPerson.Location = ComboPoint;
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 部署・担当者コンボボックスの表示切替
        /// </summary>
        /// <param name="bDsp">表示フラグ</param>
        private void DispAllCombBoxControl(bool bDsp)
        {
            try
            {
                // Passing false, as the person-only range does, hides both labels and both combo
                // boxes together.
                label2.Visible = bDsp;
                cmbDepartment.Visible = bDsp;
                label3.Visible = bDsp;
                cmbConstructionPerson.Visible = bDsp;
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 担当者コンボボックス設定
        /// </summary>
        private void SetcmbPersons()
        {
            IOMPersonInCharge PersonDB = new IOMPersonInCharge();
            try
            {
                int SelectCode = CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
                // When no department is selected, the previous person is dropped, so the rebuilt
                // list starts with the blank entry.
                if (CommonMotions.cnvInt(cmbDepartment.SelectedValue) < 1)
                {
                    SelectCode = 0;
                }
                int nTargetCount = (int)numUDConstPro.Value;
                // GetDepartmentCode decides the department passed to the query, not the raw
                // selection, so its rank rule can widen this list beyond the selected department.
                int nDepCode = GetDepartmentCode();

                StringBuilder strSQL = new StringBuilder();
                CommonMotions.CreateManCombBoxSQL(ref strSQL, nTargetCount, nDepCode, 0, false, false, true);

                ArrayList arList = new ArrayList();
                if (!PersonDB.ExecuteReader(strSQL.ToString(), ref arList, true))
                {
                    // On query failure the old list and handler are left as they were.
                    return;
                }

                List<KeyValuePair<int, string>> ItemList = new List<KeyValuePair<int, string>>();
                // As in SetcmbDepartment, code 0 with an empty name is the no-filter entry.
                ItemList.Add(new KeyValuePair<int, string>(0, ""));
                PersonInChargeMaster PersonRec = new PersonInChargeMaster();
                foreach (object[] objRec in arList)
                {
                    // Each record is mapped through Reader2Struct into one reused
                    // PersonInChargeMaster; only its code and name go into the list.
                    PersonDB.Reader2Struct(objRec, ref PersonRec);
                    KeyValuePair<int, string> Item = new KeyValuePair<int, string>(PersonRec.PersonCode, PersonRec.PersonName);
                    ItemList.Add(Item);
                }

                // Same detach, rebuild, reselect and reattach sequence as SetcmbDepartment, so
                // cmbConstructionPerson_TextChanged does not run during the rebuild and stays
                // attached exactly once.
                cmbConstructionPerson.TextChanged -= cmbConstructionPerson_TextChanged;
                cmbConstructionPerson.DataSource = null;
                cmbConstructionPerson.Items.Clear();
                cmbConstructionPerson.Text = "";
                ComboBoxAction.InitDataSetCombBox(cmbConstructionPerson, ItemList, true);
                cmbConstructionPerson.SelectedValue = SelectCode;
                cmbConstructionPerson.TextChanged += cmbConstructionPerson_TextChanged;
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                PersonDB.close();
                PersonDB = null;
            }
        }

        /// <summary>
        /// 一覧データ表示
        /// </summary>
        private void DataDisplay()
        {
            IOConstructionBaseInfoDetail DetailDB = new IOConstructionBaseInfoDetail();
            IOMPersonInCharge PersonDB = new IOMPersonInCharge();
            IOProcessApproval ApprovalDB = new IOProcessApproval();
            try
            {
                // Every column is made unsortable before reloading. Sorting is switched back on at
                // the end only when the list holds more than s_MaxInitLineCount rows.
                foreach (DataGridViewColumn GridColumn in dgvMaster.Columns)
                {
                    GridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                // Clearing the rows also discards the previous row order.
                dgvMaster.Rows.Clear();

                StringBuilder strSQL = new StringBuilder();
                CreateSQL(ref strSQL);

                ArrayList arList = new ArrayList();
                if (!DetailDB.ExecuteReader(strSQL.ToString(), ref arList, true))
                {
                    // On query failure the grid is left empty, and the finally block still pads it
                    // to 21 rows.
                    return;
                }

                // nLineCount numbers the data rows from 1 and also tells whether any row has been
                // added yet. BackDepCode and BackPersonOrder hold the previous record's department
                // code and person display order.
                int nLineCount = 1;
                int BackDepCode = 0;
                int BackPersonOrder = 0;
                string strConstrName = string.Empty;
                foreach (object[] objRec in arList)
                {
                    // 部署・担当者が変わったら空行を入れる
                    if (BackDepCode != CommonMotions.cnvInt(objRec[(int)GetDataColumns.DepartmentCode]))
                    {
                        // A blank separator row goes in when the department changes, or when the
                        // person display order changes within the same department, but never
                        // before the first record. Example: records (dept 10, person order 1),
                        // (10, 2), (20, 1) produce rows 1, blank, 2, blank, 3.
                        if (nLineCount > 1)
                        {
                            dgvMaster.Rows.Add(1);
                        }
                    }
                    else if (BackPersonOrder != CommonMotions.cnvInt(objRec[(int)GetDataColumns.PersontDispNo]) && nLineCount > 1)
                    {
                        dgvMaster.Rows.Add(1);
                    }
                    // Separators follow the row order of the SQL. For functions 4 and 5 the query
                    // orders by construction code first, so departments can alternate and add more
                    // separators.
                    BackDepCode = CommonMotions.cnvInt(objRec[(int)GetDataColumns.DepartmentCode]);
                    BackPersonOrder = CommonMotions.cnvInt(objRec[(int)GetDataColumns.PersontDispNo]);

                    // 工事名称
                    switch (m_ApprovalCode)
                    {
                        // For functions 4 and 5 the name gets the order number appended. Order 2
                        // gives "name：2回目", and 0 or less gives "name：未申請".
                        case 4:
                        case 5:
                            {
                                int nOrderNo = CommonMotions.cnvInt(objRec[(int)GetDataColumns.OrderNo]);
                                string strOrder = string.Empty;
                                if (nOrderNo > 0)
                                {
                                    strOrder = string.Format("{0}回目", nOrderNo);
                                }
                                else
                                {
                                    strOrder = "未申請";
                                }
                                strConstrName = string.Format("{0}：{1}", CommonMotions.cnvString(objRec[(int)GetDataColumns.ConstructionName]), strOrder);
                            }
                            break;
                        default:
                            strConstrName = CommonMotions.cnvString(objRec[(int)GetDataColumns.ConstructionName]);
                            break;
                    }

                    // Values are added in DispColumn order, which differs from GetDataColumns: the
                    // running nLineCount is inserted at position 3, and the last three query
                    // columns only drive separators and ordering. Status codes become text through
                    // CommonDefine.ApprovalStatusString and ProjectsStatus. nLineCount++ adds the
                    // current number, then advances it.
                    dgvMaster.Rows.Add(CommonMotions.cnvInt(objRec[(int)GetDataColumns.ConstructionCode]),
                                        CommonMotions.cnvInt(objRec[(int)GetDataColumns.ApprovalCode]),
                                        CommonMotions.cnvInt(objRec[(int)GetDataColumns.OrderNo]),
                                        nLineCount++,
                                        strConstrName,
                                        CommonDefine.ApprovalStatusString[CommonMotions.cnvInt(objRec[(int)GetDataColumns.ApprovalStatus])],
                                        CommonMotions.cnvString(objRec[(int)GetDataColumns.PersonName]),
                                        CommonMotions.cnvString(objRec[(int)GetDataColumns.ApprovalDate]),
                                        CommonMotions.cnvString(objRec[(int)GetDataColumns.LimitDate]),
                                        CommonDefine.ProjectsStatus[CommonMotions.cnvInt(objRec[(int)GetDataColumns.ConstructionStatus])]);
                }

                // If the row count, separators included, exceeds s_MaxInitLineCount, sorting is
                // enabled. Otherwise blank rows are added until the count reaches
                // s_MaxInitLineCount plus the number of separators. Example: 5 records and 1
                // separator give 6 rows, and 6 + (s_MaxInitLineCount − 5) leaves
                // s_MaxInitLineCount + 1 rows.
                if (CommonDefine.s_MaxInitLineCount < dgvMaster.RowCount)
                {
                    foreach (DataGridViewColumn GridColumn in dgvMaster.Columns)
                    {
                        GridColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    }
                }
                else
                {
                    dgvMaster.RowCount += CommonDefine.s_MaxInitLineCount - arList.Count;
                }
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                DetailDB.close();
                DetailDB = null;
                PersonDB.close();
                PersonDB = null;
                ApprovalDB.close();
                ApprovalDB = null;
                // Whatever happened above, including a failed query or an exception, the grid ends
                // with at least 21 rows. For example, 6 rows gain 15 blank ones.
                if (21 > dgvMaster.RowCount)
                {
                    dgvMaster.RowCount += 21 - dgvMaster.RowCount;
                }
            }
        }

        /// <summary>
        /// セキュリティ条件SQL作成
        /// </summary>
        /// <param name="strSQL">SQL文字列</param>
        private void CreateSecuritySQL(ref StringBuilder strSQL)
        {
            try
            {
                int RangeAll = 0;
                int RangeDepartment = 1;
                int RangePersonDep = 2;
                int RangePerson = 3;
                // The administrator and the all-data range get no extra condition, so the builders
                // then apply only their own filters.
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode) return;
                if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[RangeAll].Key) return;

                int PersonCode = CommonMotions.LoginUserData.PersonCode;
                // For the two department ranges, a job is kept if any of these holds. The user is
                // its sales person or belongs to its sales department. Its status is at least 見積提出
                // and the user or a department of theirs is its construction, sub or instructor
                // person or department. Its status is at least that and no construction person is
                // set. Its status is 部署引継 and TransferConstruction equals the user's department.
                if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[RangeDepartment].Key
                    || CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[RangePersonDep].Key)
                {
                    // First throws if no status carries this label. Nothing of this branch has
                    // been appended at that point, so the catch logs it and the caller receives no
                    // security clause.
                    int EstimateStatus = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("見積提出")).Key;
                    int TransferStatus = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("部署引継")).Key;

                    // The clause begins with " And (", so it must follow an existing WHERE
                    // condition. Every builder appends it at the end of each half of its UNION.
                    strSQL.Append(" And (");
                    strSQL.AppendFormat("(B.SalesPersonCode = {0}", PersonCode);
                    strSQL.Append("    Or B.SalesDepCode IN(SELECT A1.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A1");
                    strSQL.AppendFormat("                   WHERE A1.PERSONCODE = {0}))", PersonCode);
                    strSQL.AppendFormat(" Or (B.ConstructionStatusFlg >= {0}", EstimateStatus);
                    strSQL.Append(" And (");
                    strSQL.AppendFormat("(B.ConstructionPersonCode = {0}", PersonCode);
                    strSQL.Append("    Or B.ConstrDepCode IN(SELECT A2.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A2");
                    strSQL.AppendFormat("                    WHERE A2.PERSONCODE = {0}))", PersonCode);
                    strSQL.AppendFormat(" Or (B.CONSTRSUBPERSONCODE = {0}", PersonCode);
                    strSQL.Append("        Or B.ConstrSubDepCode IN(SELECT A3.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A3");
                    strSQL.AppendFormat("                          WHERE A3.PERSONCODE = {0}))", PersonCode);
                    strSQL.AppendFormat(" Or (B.ConstructionInstructor = {0}", PersonCode);
                    strSQL.Append("        Or B.ConstrInstrDepCode IN(SELECT A4.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A4");
                    strSQL.AppendFormat("                          WHERE A4.PERSONCODE = {0}))", PersonCode);
                    strSQL.Append("))");
                    strSQL.AppendFormat(" Or (B.ConstructionStatusFlg >= {0} And B.ConstructionPersonCode = 0)", EstimateStatus);
                    strSQL.AppendFormat(" Or (B.ConstructionStatusFlg = {0}", TransferStatus);
                    strSQL.AppendFormat(" And B.TransferConstruction = {0}))", CommonMotions.LoginUserData.DepartmentCode);
                }
                else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[RangePerson].Key)
                {
                    int EstimateStatus = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("見積提出")).Key;

                    // The person range keeps a job when the user is its sales person. It also
                    // keeps a job whose status is strictly beyond 見積提出 when the user is the
                    // construction person, sub person or instructor. Department membership plays
                    // no part here.
                    strSQL.AppendFormat(" And (B.SalesPersonCode = {0}", PersonCode);
                    strSQL.AppendFormat(" Or (B.ConstructionStatusFlg > {0}", EstimateStatus);
                    strSQL.AppendFormat(" And (B.ConstructionPersonCode = {0}", PersonCode);
                    strSQL.AppendFormat(" Or B.CONSTRSUBPERSONCODE = {0}", PersonCode);
                    strSQL.AppendFormat(" Or B.ConstructionInstructor = {0})))", PersonCode);
                }
            }
            catch (Exception ex)
            {
                // Logs the message together with the SQL built up to the failure.
                logger.ErrorFormat("システムエラー：{0}：{1}", ex.Message, strSQL);
            }
        }

        /// <summary>
        /// 承認機能1のSQL作成
        /// </summary>
        /// <param name="strSQL">SQL文字列</param>
        private void CreateSQL01(ref StringBuilder strSQL)
        {
            try
            {
                // Not-yet-applied jobs for this function are limited to statuses no later than the
                // one labelled 見積提出.
                int nStatusFlg = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("見積提出")).Key;
                int nDepCode = GetDepartmentCode();
                int nPersonCode = GetConstructionPersonCode();
                StringBuilder strSecurity = new StringBuilder();
                // Built once into its own buffer and appended to both halves of the UNION, so both
                // halves are filtered the same way.
                CreateSecuritySQL(ref strSecurity);

                // 未申請分
                strSQL.Append("SELECT");
                // The select list must follow GetDataColumns order, because DataDisplay reads each
                // record by those positions. Both halves of the UNION keep that order.
                strSQL.Append(" A.CONSTRUCTIONCODE,");
                // Rows in this half carry the current approval code, s_Default_OrderNo as order
                // number, status 5 and the text 未定 in both date columns.
                strSQL.AppendFormat(" {0},", m_ApprovalCode);
                strSQL.AppendFormat(" {0},", CommonDefine.s_Default_OrderNo);
                strSQL.Append(" C.DetailString,");
                strSQL.AppendFormat("{0},", 5);
                strSQL.Append(" PERSON.PERSONNAME,");
                strSQL.Append(" '未定',");
                strSQL.Append(" '未定',");
                strSQL.Append(" B.CONSTRUCTIONSTATUSFLG,");
                strSQL.Append(" B.SalesDepCode,");
                // Jobs whose department has no DEPARTMENTMASTER row get display order 99999. They
                // sort after every department with a smaller display order.
                strSQL.Append(" ifnull(DEP.DISPLAYORDER, 99999),");
                strSQL.Append(" PERSON.DISPLAYORDER");
                strSQL.Append(" FROM ESTIMATEDATA A");
                strSQL.Append(", CONSTRUCTIONBASEINFO B");
                strSQL.Append(" Left Join DEPARTMENTMASTER DEP On DEP.DepartmentCode = B.SalesDepCode");
                strSQL.Append(" Left Join CONSTRUCTIONBASEINFODETAIL DepName");
                strSQL.Append("       On DepName.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                // The DepName join picks the job's detail row 101, whose text the department
                // filter compares with the combo box name.
                strSQL.AppendFormat(" And DepName.DetailNo = {0}", 101);
                strSQL.Append(", CONSTRUCTIONBASEINFODETAIL C");
                strSQL.Append(", PERSONINCHARGEMASTER PERSON");
                // Only ESTIMATEDATA rows with LINECOUNT 1 are read in this half.
                strSQL.Append(" WHERE A.LINECOUNT = 1");
                // Jobs that already have any PROCESSAPPROVAL row for this approval code are left
                // out here; they come from the second half instead.
                strSQL.AppendFormat(" AND NOT EXISTS(SELECT * FROM PROCESSAPPROVAL APP WHERE APP.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE AND APP.ApprovalCode = {0})", m_ApprovalCode);
                strSQL.Append(" AND A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                // BasePeriodYear decides whether the spinner value is matched against
                // CONSTRUCTIONPERIOD or ConstructionYear. Every half of every builder makes the
                // same choice.
                if (CommonMotions.BasePeriodYear())
                {
                    strSQL.AppendFormat(" AND B.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                }
                else
                {
                    strSQL.AppendFormat(" AND B.ConstructionYear = {0}", numUDConstPro.Value);
                }
                strSQL.AppendFormat(" AND B.CONSTRUCTIONSTATUSFLG <= {0}", nStatusFlg);
                // Detail row 2 of alias C supplies the DetailString shown as the construction
                // name.
                strSQL.AppendFormat(" AND (A.CONSTRUCTIONCODE = C.CONSTRUCTIONCODE AND C.DetailNo = {0})", 2);
                strSQL.Append(" AND B.SALESPERSONCODE = PERSON.PERSONCODE");
                // The department filter requires both the sales department code and the name in
                // detail row 101 to match the combo box selection.
                if (nDepCode != 0)
                {
                    strSQL.AppendFormat(" AND (B.SalesDepCode = {0}", nDepCode);
                    strSQL.AppendFormat(" AND DepName.DetailString = '{0}')", GetEscapedDepartmentName());
                }
                if (nPersonCode != 0)
                {
                    strSQL.AppendFormat(" AND B.SALESPERSONCODE = {0}", nPersonCode);
                }
                strSQL.Append(strSecurity.ToString());

                // 申請済分
                strSQL.Append(" UNION SELECT");
                // The second half lists jobs already applied for: only PROCESSAPPROVAL rows with
                // SEQNO 1, with their own approval code, order number and status, and both dates
                // formatted as yyyy/mm/dd.
                strSQL.Append(" A.CONSTRUCTIONCODE,");
                strSQL.Append(" A.APPROVALCODE,");
                strSQL.Append(" A.ORDERNO,");
                strSQL.Append(" C.DETAILSTRING,");
                strSQL.Append(" A.APPROVALSTATUS,");
                strSQL.Append(" PERSON.PERSONNAME,");
                strSQL.Append(" DATE_FORMAT(A.ENTRYDATE,'%Y/%m/%d'),");
                strSQL.Append(" DATE_FORMAT(A.APPROVALLIMITDATES,'%Y/%m/%d'),");
                strSQL.Append(" B.CONSTRUCTIONSTATUSFLG,");
                strSQL.Append(" B.SalesDepCode,");
                strSQL.Append(" ifnull(DEP.DISPLAYORDER, 99999),");
                strSQL.Append(" PERSON.DISPLAYORDER");
                strSQL.Append(" FROM PROCESSAPPROVAL A");
                strSQL.Append(", CONSTRUCTIONBASEINFO B");
                strSQL.Append(" Left Join DEPARTMENTMASTER DEP On DEP.DepartmentCode = B.SalesDepCode");
                strSQL.Append(" Left Join CONSTRUCTIONBASEINFODETAIL DepName On DepName.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                strSQL.AppendFormat(" And DepName.DetailNo = {0}", 101);
                strSQL.Append(", CONSTRUCTIONBASEINFODETAIL C");
                strSQL.Append(", PERSONINCHARGEMASTER PERSON");
                // Unlike the first half, this half places no upper limit on the job status.
                strSQL.AppendFormat(" WHERE A.APPROVALCODE = {0} AND A.SEQNO = 1", m_ApprovalCode);
                strSQL.Append(" AND A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                if (CommonMotions.BasePeriodYear())
                {
                    strSQL.AppendFormat(" AND B.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                }
                else
                {
                    strSQL.AppendFormat(" AND B.ConstructionYear = {0}", numUDConstPro.Value);
                }
                strSQL.AppendFormat(" AND (B.CONSTRUCTIONCODE = C.CONSTRUCTIONCODE AND C.DetailNo = {0})", 2);
                strSQL.Append(" AND B.SALESPERSONCODE = PERSON.PERSONCODE");
                if (nDepCode != 0)
                {
                    strSQL.AppendFormat(" AND (B.SalesDepCode = {0}", nDepCode);
                    strSQL.AppendFormat(" AND DepName.DetailString = '{0}')", GetEscapedDepartmentName());
                }
                if (nPersonCode != 0)
                {
                    strSQL.AppendFormat(" AND B.SALESPERSONCODE = {0}", nPersonCode);
                }
                strSQL.Append(strSecurity.ToString());
                // ORDER BY uses 1-based column positions, hence each enum value plus 1. That gives
                // approval code 2, status 9, department order 11, person order 12 and name 4. The
                // ordering applies to the whole UNION result, and UNION also drops identical rows.
                strSQL.AppendFormat(" ORDER BY {0} ASC, {1} ASC, {2} ASC, {3} ASC, {4} ASC",
                                        (int)GetDataColumns.ApprovalCode + 1,
                                        (int)GetDataColumns.ConstructionStatus + 1,
                                        (int)GetDataColumns.DepartmentDispNo + 1,
                                        (int)GetDataColumns.PersontDispNo + 1,
                                        (int)GetDataColumns.ConstructionName + 1);
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 承認機能2のSQL作成
        /// </summary>
        /// <param name="strSQL">SQL文字列</param>
        private void CreateSQL02(ref StringBuilder strSQL)
        {
            try
            {
                // Same status ceiling as CreateSQL01.
                int nStatusFlg = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("見積提出")).Key;
                int nDepCode = GetDepartmentCode();
                int nPersonCode = GetConstructionPersonCode();
                StringBuilder strSecurity = new StringBuilder();
                CreateSecuritySQL(ref strSecurity);

                // 未申請分
                strSQL.Append("SELECT");
                strSQL.Append(" A.CONSTRUCTIONCODE,");
                strSQL.AppendFormat(" {0},", m_ApprovalCode);
                strSQL.AppendFormat(" {0},", CommonDefine.s_Default_OrderNo);
                strSQL.Append(" C.DetailString,");
                strSQL.AppendFormat("{0},", 5);
                strSQL.Append(" PERSON.PERSONNAME,");
                strSQL.Append(" '未定',");
                strSQL.Append(" '未定',");
                strSQL.Append(" B.CONSTRUCTIONSTATUSFLG,");
                strSQL.Append(" B.SalesDepCode,");
                strSQL.Append(" ifnull(DEP.DISPLAYORDER, 99999),");
                strSQL.Append(" PERSON.DISPLAYORDER");
                strSQL.Append(" FROM ESTIMATEDATA A");
                strSQL.Append(", CONSTRUCTIONBASEINFO B");
                strSQL.Append(" Left Join DEPARTMENTMASTER DEP On DEP.DepartmentCode = B.SalesDepCode");
                strSQL.Append(" Left Join CONSTRUCTIONBASEINFODETAIL DepName On DepName.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                strSQL.AppendFormat(" And DepName.DetailNo = {0}", 101);
                strSQL.Append(", CONSTRUCTIONBASEINFODETAIL C");
                strSQL.Append(", PERSONINCHARGEMASTER PERSON");
                strSQL.AppendFormat(" WHERE NOT EXISTS(SELECT * FROM PROCESSAPPROVAL APP WHERE APP.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE AND APP.ApprovalCode = {0})", m_ApprovalCode);
                strSQL.Append(" AND A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                if (CommonMotions.BasePeriodYear())
                {
                    strSQL.AppendFormat(" AND B.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                }
                else
                {
                    strSQL.AppendFormat(" AND B.ConstructionYear = {0}", numUDConstPro.Value);
                }
                strSQL.AppendFormat(" AND B.CONSTRUCTIONSTATUSFLG <= {0}", nStatusFlg);
                strSQL.AppendFormat(" AND (A.CONSTRUCTIONCODE = C.CONSTRUCTIONCODE AND C.DetailNo = {0})", 2);
                strSQL.Append(" AND B.SALESPERSONCODE = PERSON.PERSONCODE");
                if (nDepCode != 0)
                {
                    strSQL.AppendFormat(" AND (B.SalesDepCode = {0}", nDepCode);
                    strSQL.AppendFormat(" AND DepName.DetailString = '{0}')", GetEscapedDepartmentName());
                }
                if (nPersonCode != 0)
                {
                    strSQL.AppendFormat(" AND B.SALESPERSONCODE = {0}", nPersonCode);
                }
                strSQL.Append(strSecurity.ToString());

                // 申請済分
                strSQL.Append(" UNION SELECT");
                strSQL.Append(" A.CONSTRUCTIONCODE,");
                strSQL.Append(" A.APPROVALCODE,");
                strSQL.Append(" A.ORDERNO,");
                strSQL.Append(" C.DETAILSTRING,");
                strSQL.Append(" A.APPROVALSTATUS,");
                strSQL.Append(" PERSON.PERSONNAME,");
                strSQL.Append(" DATE_FORMAT(A.ENTRYDATE,'%Y/%m/%d'),");
                strSQL.Append(" DATE_FORMAT(A.APPROVALLIMITDATES,'%Y/%m/%d'),");
                strSQL.Append(" B.CONSTRUCTIONSTATUSFLG,");
                strSQL.Append(" B.SalesDepCode,");
                strSQL.Append(" ifnull(DEP.DISPLAYORDER, 99999),");
                strSQL.Append(" PERSON.DISPLAYORDER");
                strSQL.Append(" FROM PROCESSAPPROVAL A");
                strSQL.Append(", CONSTRUCTIONBASEINFO B");
                strSQL.Append(" Left Join DEPARTMENTMASTER DEP On DEP.DepartmentCode = B.SalesDepCode");
                strSQL.Append(" Left Join CONSTRUCTIONBASEINFODETAIL DepName On DepName.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                strSQL.AppendFormat(" And DepName.DetailNo = {0}", 101);
                strSQL.Append(", CONSTRUCTIONBASEINFODETAIL C");
                strSQL.Append(", PERSONINCHARGEMASTER PERSON");
                strSQL.AppendFormat(" WHERE A.APPROVALCODE = {0} AND A.SEQNO = 1", m_ApprovalCode);
                strSQL.Append(" AND A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                if (CommonMotions.BasePeriodYear())
                {
                    strSQL.AppendFormat(" AND B.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                }
                else
                {
                    strSQL.AppendFormat(" AND B.ConstructionYear = {0}", numUDConstPro.Value);
                }
                strSQL.AppendFormat(" AND (B.CONSTRUCTIONCODE = C.CONSTRUCTIONCODE AND C.DetailNo = {0})", 2);
                strSQL.Append(" AND B.SALESPERSONCODE = PERSON.PERSONCODE");
                if (nDepCode != 0)
                {
                    strSQL.AppendFormat(" AND (B.SalesDepCode = {0}", nDepCode);
                    strSQL.AppendFormat(" AND DepName.DetailString = '{0}')", GetEscapedDepartmentName());
                }
                if (nPersonCode != 0)
                {
                    strSQL.AppendFormat(" AND B.SALESPERSONCODE = {0}", nPersonCode);
                }
                strSQL.Append(strSecurity.ToString());
                // Same ordering positions as CreateSQL01.
                strSQL.AppendFormat(" ORDER BY {0} ASC, {1} ASC, {2} ASC, {3} ASC, {4} ASC",
                                        (int)GetDataColumns.ApprovalCode + 1,
                                        (int)GetDataColumns.ConstructionStatus + 1,
                                        (int)GetDataColumns.DepartmentDispNo + 1,
                                        (int)GetDataColumns.PersontDispNo + 1,
                                        (int)GetDataColumns.ConstructionName + 1);
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 承認機能3のSQL作成
        /// </summary>
        /// <param name="strSQL">SQL文字列</param>
        private void CreateSQL03(ref StringBuilder strSQL)
        {
            try
            {
                // Unapplied jobs come from CONSTRUCTIONBUDGET and are limited to statuses no later
                // than the one labelled 施工開始.
                int nStatusFlg = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("施工開始")).Key;
                int nDepCode = GetDepartmentCode();
                int nPersonCode = GetConstructionPersonCode();
                StringBuilder strSecurity = new StringBuilder();
                CreateSecuritySQL(ref strSecurity);

                // 未申請分
                strSQL.Append("SELECT");
                strSQL.Append(" A.CONSTRUCTIONCODE,");
                strSQL.AppendFormat(" {0},", m_ApprovalCode);
                strSQL.AppendFormat(" {0},", CommonDefine.s_Default_OrderNo);
                strSQL.Append(" C.DetailString,");
                strSQL.AppendFormat("{0},", 5);
                strSQL.Append(" PERSON.PERSONNAME,");
                strSQL.Append(" '未定',");
                strSQL.Append(" '未定',");
                strSQL.Append(" B.CONSTRUCTIONSTATUSFLG,");
                // From here on, the construction department ConstrDepCode replaces the sales
                // department for grouping, ordering and filtering. The person shown is the
                // construction person.
                strSQL.Append(" B.ConstrDepCode,");
                strSQL.Append(" ifnull(DEP.DISPLAYORDER, 99999),");
                strSQL.Append(" PERSON.DISPLAYORDER");
                strSQL.Append(" FROM CONSTRUCTIONBUDGET A");
                strSQL.Append(", CONSTRUCTIONBASEINFO B");
                strSQL.Append(" LEFT JOIN DEPARTMENTMASTER DEP On DEP.DEPARTMENTCODE = B.ConstrDepCode");
                strSQL.Append(" Left Join CONSTRUCTIONBASEINFODETAIL DepName On DepName.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                // For functions 3 to 5 the department name compared with the combo box text comes
                // from detail row 102.
                strSQL.AppendFormat(" And DepName.DetailNo = {0}", 102);
                strSQL.Append(", CONSTRUCTIONBASEINFODETAIL C");
                strSQL.Append(", PERSONINCHARGEMASTER PERSON");
                strSQL.AppendFormat(" WHERE NOT EXISTS(SELECT * FROM PROCESSAPPROVAL APP WHERE APP.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE AND APP.ApprovalCode = {0})", m_ApprovalCode);
                strSQL.Append(" AND A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                if (CommonMotions.BasePeriodYear())
                {
                    strSQL.AppendFormat(" AND B.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                }
                else
                {
                    strSQL.AppendFormat(" AND B.ConstructionYear = {0}", numUDConstPro.Value);
                }
                strSQL.AppendFormat(" AND B.CONSTRUCTIONSTATUSFLG <= {0}", nStatusFlg);
                strSQL.AppendFormat(" AND (A.CONSTRUCTIONCODE = C.CONSTRUCTIONCODE AND C.DetailNo = {0})", 2);
                strSQL.Append(" AND B.CONSTRUCTIONPERSONCODE = PERSON.PERSONCODE");
                if (nDepCode != 0)
                {
                    strSQL.AppendFormat(" AND (B.ConstrDepCode = {0}", nDepCode);
                    strSQL.AppendFormat(" AND DepName.DetailString = '{0}')", GetEscapedDepartmentName());
                }
                if (nPersonCode != 0)
                {
                    // The person filter uses ConstructionPersonCode here, matching the person join
                    // above.
                    strSQL.AppendFormat(" AND B.ConstructionPersonCode = {0}", nPersonCode);
                }
                strSQL.Append(strSecurity.ToString());

                // 申請済分
                strSQL.Append(" UNION SELECT");
                strSQL.Append(" A.CONSTRUCTIONCODE,");
                strSQL.Append(" A.APPROVALCODE,");
                strSQL.Append(" A.ORDERNO,");
                strSQL.Append(" C.DETAILSTRING,");
                strSQL.Append(" A.APPROVALSTATUS,");
                strSQL.Append(" PERSON.PERSONNAME,");
                strSQL.Append(" DATE_FORMAT(A.ENTRYDATE,'%Y/%m/%d'),");
                strSQL.Append(" DATE_FORMAT(A.APPROVALLIMITDATES,'%Y/%m/%d'),");
                strSQL.Append(" B.CONSTRUCTIONSTATUSFLG,");
                strSQL.Append(" B.ConstrDepCode,");
                strSQL.Append(" ifnull(DEP.DISPLAYORDER, 99999),");
                strSQL.Append(" PERSON.DISPLAYORDER");
                strSQL.Append(" FROM PROCESSAPPROVAL A");
                strSQL.Append(", CONSTRUCTIONBASEINFO B");
                strSQL.Append(" LEFT JOIN DEPARTMENTMASTER DEP On DEP.DEPARTMENTCODE = B.ConstrDepCode");
                strSQL.Append(" Left Join CONSTRUCTIONBASEINFODETAIL DepName On DepName.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                strSQL.AppendFormat(" And DepName.DetailNo = {0}", 102);
                strSQL.Append(", CONSTRUCTIONBASEINFODETAIL C");
                strSQL.Append(", PERSONINCHARGEMASTER PERSON");
                strSQL.AppendFormat(" WHERE A.APPROVALCODE = {0} AND A.SEQNO = 1", m_ApprovalCode);
                strSQL.Append(" AND A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                if (CommonMotions.BasePeriodYear())
                {
                    strSQL.AppendFormat(" AND B.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                }
                else
                {
                    strSQL.AppendFormat(" AND B.ConstructionYear = {0}", numUDConstPro.Value);
                }
                strSQL.AppendFormat(" AND (B.CONSTRUCTIONCODE = C.CONSTRUCTIONCODE AND C.DetailNo = {0})", 2);
                strSQL.Append(" AND B.CONSTRUCTIONPERSONCODE = PERSON.PERSONCODE");
                if (nDepCode != 0)
                {
                    strSQL.AppendFormat(" AND (B.ConstrDepCode = {0}", nDepCode);
                    strSQL.AppendFormat(" AND DepName.DetailString = '{0}')", GetEscapedDepartmentName());
                }
                if (nPersonCode != 0)
                {
                    strSQL.AppendFormat(" AND B.ConstructionPersonCode = {0}", nPersonCode);
                }
                strSQL.Append(strSecurity.ToString());
                // Same ordering positions as CreateSQL01.
                strSQL.AppendFormat(" ORDER BY {0} ASC, {1} ASC, {2} ASC, {3} ASC, {4} ASC",
                                        (int)GetDataColumns.ApprovalCode + 1,
                                        (int)GetDataColumns.ConstructionStatus + 1,
                                        (int)GetDataColumns.DepartmentDispNo + 1,
                                        (int)GetDataColumns.PersontDispNo + 1,
                                        (int)GetDataColumns.ConstructionName + 1);
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 承認機能4のSQL作成
        /// </summary>
        /// <param name="strSQL">SQL文字列</param>
        private void CreateSQL04(ref StringBuilder strSQL)
        {
            try
            {
                // Same 施工開始 status ceiling as CreateSQL03 for unapplied jobs.
                int nStatusFlg = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("施工開始")).Key;
                int nDepCode = GetDepartmentCode();
                int nPersonCode = GetConstructionPersonCode();
                StringBuilder strSecurity = new StringBuilder();
                CreateSecuritySQL(ref strSecurity);

                // 未申請分
                strSQL.Append("SELECT");
                strSQL.Append(" A.CONSTRUCTIONCODE,");
                strSQL.AppendFormat(" {0},", m_ApprovalCode);
                // Unapplied rows get order number 0. DataDisplay shows that as 未申請, and
                // SubProcessExecute routes it to process 9.
                strSQL.Append(" 0,");
                strSQL.Append(" C.DetailString,");
                strSQL.AppendFormat("{0},", 5);
                strSQL.Append(" PERSON.PERSONNAME,");
                strSQL.Append(" '未定',");
                strSQL.Append(" '未定',");
                strSQL.Append(" B.CONSTRUCTIONSTATUSFLG,");
                strSQL.Append(" B.ConstrDepCode,");
                strSQL.Append(" ifnull(DEP.DISPLAYORDER, 99999),");
                strSQL.Append(" PERSON.DISPLAYORDER");
                strSQL.Append(" FROM PURCHASEORDER A");
                strSQL.Append(", CONSTRUCTIONBASEINFO B");
                strSQL.Append(" LEFT JOIN DEPARTMENTMASTER DEP On DEP.DepartmentCode = B.ConstrDepCode");
                strSQL.Append(" Left Join CONSTRUCTIONBASEINFODETAIL DepName On DepName.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                strSQL.AppendFormat(" And DepName.DetailNo = {0}", 102);
                strSQL.Append(", CONSTRUCTIONBASEINFODETAIL C");
                strSQL.Append(", PERSONINCHARGEMASTER PERSON");
                // A job appears in this half when it has a ledger detail with PurchaseOrderFlg 1
                // and CompanyCode above 0 that no purchase order detail links to a
                // processapprovaldetail of code 4. There is no PROCESSAPPROVAL check here, so the
                // same job can appear in both halves. Several such details give identical rows,
                // which UNION merges.
                strSQL.Append(", constructionledgerdetail As LedgerDetail");
                strSQL.Append(" WHERE");
                strSQL.Append(" LedgerDetail.SourceCode = A.ConstructionCode");
                strSQL.AppendFormat(" And LedgerDetail.PurchaseOrderFlg = {0}", 1);
                strSQL.Append(" And LedgerDetail.CompanyCode > 0");
                strSQL.Append(" And NOT EXISTS(Select * From purchaseorderdetail As OdrDe");
                strSQL.Append(" Inner Join processapprovaldetail As Exe");
                strSQL.Append(" ON Exe.ConstructionCode = OdrDe.SourceCode");
                strSQL.AppendFormat(" And Exe.ApprovalCode = {0}", 4);
                strSQL.Append(" And Exe.LinkCode = OdrDe.SeqNo");
                strSQL.Append(" Where OdrDe.ConstructionCode = LedgerDetail.SourceCode");
                strSQL.Append(" And OdrDe.SourceDetailCnt = LedgerDetail.DetailCount)");
                strSQL.Append(" AND A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                if (CommonMotions.BasePeriodYear())
                {
                    strSQL.AppendFormat(" AND B.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                }
                else
                {
                    strSQL.AppendFormat(" AND B.ConstructionYear = {0}", numUDConstPro.Value);
                }
                strSQL.AppendFormat(" AND B.CONSTRUCTIONSTATUSFLG <= {0}", nStatusFlg);
                strSQL.AppendFormat(" AND (A.CONSTRUCTIONCODE = C.CONSTRUCTIONCODE AND C.DetailNo = {0})", 2);
                strSQL.Append(" AND B.CONSTRUCTIONPERSONCODE = PERSON.PERSONCODE");
                if (nDepCode != 0)
                {
                    strSQL.AppendFormat(" AND (B.ConstrDepCode = {0}", nDepCode);
                    strSQL.AppendFormat(" AND DepName.DetailString = '{0}')", GetEscapedDepartmentName());
                }
                if (nPersonCode != 0)
                {
                    strSQL.AppendFormat(" AND B.ConstructionPersonCode = {0}", nPersonCode);
                }
                strSQL.Append(strSecurity.ToString());

                // 申請済分
                strSQL.Append(" UNION SELECT");
                strSQL.Append(" A.CONSTRUCTIONCODE,");
                strSQL.Append(" A.APPROVALCODE,");
                strSQL.Append(" A.ORDERNO,");
                strSQL.Append(" C.DETAILSTRING,");
                strSQL.Append(" A.APPROVALSTATUS,");
                strSQL.Append(" PERSON.PERSONNAME,");
                strSQL.Append(" DATE_FORMAT(A.ENTRYDATE,'%Y/%m/%d'),");
                strSQL.Append(" DATE_FORMAT(A.APPROVALLIMITDATES,'%Y/%m/%d'),");
                strSQL.Append(" B.CONSTRUCTIONSTATUSFLG,");
                strSQL.Append(" B.ConstrDepCode,");
                strSQL.Append(" ifnull(DEP.DISPLAYORDER, 99999),");
                strSQL.Append(" PERSON.DISPLAYORDER");
                strSQL.Append(" FROM PROCESSAPPROVAL A");
                strSQL.Append(", CONSTRUCTIONBASEINFO B");
                strSQL.Append(" LEFT JOIN DEPARTMENTMASTER DEP On DEP.DepartmentCode = B.ConstrDepCode");
                strSQL.Append(" Left Join CONSTRUCTIONBASEINFODETAIL DepName On DepName.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                strSQL.AppendFormat(" And DepName.DetailNo = {0}", 102);
                strSQL.Append(", CONSTRUCTIONBASEINFODETAIL C");
                strSQL.Append(", PERSONINCHARGEMASTER PERSON");
                strSQL.AppendFormat(" WHERE A.APPROVALCODE = {0} AND A.SEQNO = 1", m_ApprovalCode);
                strSQL.Append(" AND A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                if (CommonMotions.BasePeriodYear())
                {
                    strSQL.AppendFormat(" AND B.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                }
                else
                {
                    strSQL.AppendFormat(" AND B.ConstructionYear = {0}", numUDConstPro.Value);
                }
                strSQL.AppendFormat(" AND (B.CONSTRUCTIONCODE = C.CONSTRUCTIONCODE AND C.DetailNo = {0})", 2);
                strSQL.Append(" AND B.CONSTRUCTIONPERSONCODE = PERSON.PERSONCODE");
                if (nDepCode != 0)
                {
                    strSQL.AppendFormat(" AND (B.ConstrDepCode = {0}", nDepCode);
                    strSQL.AppendFormat(" AND DepName.DetailString = '{0}')", GetEscapedDepartmentName());
                }
                if (nPersonCode != 0)
                {
                    strSQL.AppendFormat(" AND B.ConstructionPersonCode = {0}", nPersonCode);
                }
                strSQL.Append(strSecurity.ToString());
                // This GROUP BY belongs to the second SELECT. It keeps one row per construction
                // code, approval code and order number (positions 1, 2 and 3).
                strSQL.AppendFormat(" Group By {0}, {1}, {2}",
                                        (int)GetDataColumns.ConstructionCode + 1,
                                        (int)GetDataColumns.ApprovalCode + 1,
                                        (int)GetDataColumns.OrderNo + 1);
                // Construction code descending comes first, then order number ascending. This puts
                // a job's 0 row before its numbered rounds. Status, department order and person
                // order follow. The ordering applies to the whole UNION.
                strSQL.AppendFormat(" ORDER BY {0} DESC, {1} ASC, {2} ASC, {3} ASC, {4} ASC",
                                        (int)GetDataColumns.ConstructionCode + 1,
                                        (int)GetDataColumns.OrderNo + 1,
                                        (int)GetDataColumns.ConstructionStatus + 1,
                                        (int)GetDataColumns.DepartmentDispNo + 1,
                                        (int)GetDataColumns.PersontDispNo + 1);
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 承認機能5のSQL作成
        /// </summary>
        /// <param name="strSQL">SQL文字列</param>
        private void CreateSQL05(ref StringBuilder strSQL)
        {
            // This builder has no try block of its own; its exceptions are caught and logged by
            // CreateSQL.
            int nStatusFlg = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("施工開始")).Key;
            int nDepCode = GetDepartmentCode();
            int nPersonCode = GetConstructionPersonCode();
            StringBuilder strSecurity = new StringBuilder();
            CreateSecuritySQL(ref strSecurity);

            // 未申請分
            strSQL.Append("SELECT");
            // Unapplied rows come from requesthead keyed by REQCONSTRUCTIONCODE and carry
            // requesthead's own ORDERNO instead of a fixed value.
            strSQL.Append(" A.REQCONSTRUCTIONCODE,");
            strSQL.AppendFormat(" {0},", m_ApprovalCode);
            strSQL.Append(" A.ORDERNO,");
            strSQL.Append(" C.DetailString,");
            strSQL.AppendFormat("{0},", 5);
            strSQL.Append(" PERSON.PERSONNAME,");
            strSQL.Append(" '未定',");
            strSQL.Append(" '未定',");
            strSQL.Append(" B.CONSTRUCTIONSTATUSFLG,");
            strSQL.Append(" B.ConstrDepCode,");
            strSQL.Append(" ifnull(DEP.DISPLAYORDER, 99999),");
            strSQL.Append(" PERSON.DISPLAYORDER");
            strSQL.Append(" FROM requesthead A");
            strSQL.Append(", CONSTRUCTIONBASEINFO B");
            strSQL.Append(" LEFT JOIN DEPARTMENTMASTER DEP  On DEP.DepartmentCode = B.ConstrDepCode");
            strSQL.Append(" Left Join CONSTRUCTIONBASEINFODETAIL DepName On DepName.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
            strSQL.AppendFormat(" And DepName.DetailNo = {0}", 102);
            strSQL.Append(", CONSTRUCTIONBASEINFODETAIL C");
            strSQL.Append(", PERSONINCHARGEMASTER PERSON");
            // A job needs at least one requestdata row whose MAINCONSTRUCTIONCODE is the job.
            // Several such rows give identical results, which UNION merges.
            strSQL.Append(", requestdata AS Req");
            strSQL.AppendFormat(" WHERE NOT EXISTS(SELECT * FROM PROCESSAPPROVAL APP WHERE APP.CONSTRUCTIONCODE = A.REQCONSTRUCTIONCODE AND APP.ApprovalCode = {0})", m_ApprovalCode);
            strSQL.Append(" AND A.REQCONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
            if (CommonMotions.BasePeriodYear())
            {
                strSQL.AppendFormat(" AND B.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
            }
            else
            {
                strSQL.AppendFormat(" AND B.ConstructionYear = {0}", numUDConstPro.Value);
            }
            // Here the status bound is a floor: only jobs at or beyond the status labelled 施工開始
            // are listed.
            strSQL.AppendFormat(" AND B.CONSTRUCTIONSTATUSFLG >= {0}", nStatusFlg);
            // Both halves are limited to jobs whose BillingSplitFlg equals AllPurposeKinds.
            strSQL.AppendFormat(" AND B.BillingSplitFlg = {0}", m_AllPurposeKinds);
            strSQL.AppendFormat(" AND (A.REQCONSTRUCTIONCODE = C.CONSTRUCTIONCODE AND C.DetailNo = {0})", 2);
            strSQL.Append(" AND B.CONSTRUCTIONPERSONCODE = PERSON.PERSONCODE");
            strSQL.Append(" AND Req.MAINCONSTRUCTIONCODE = A.REQCONSTRUCTIONCODE");
            if (nDepCode != 0)
            {
                strSQL.AppendFormat(" AND (B.ConstrDepCode = {0}", nDepCode);
                strSQL.AppendFormat(" AND DepName.DetailString = '{0}')", GetEscapedDepartmentName());
            }
            if (nPersonCode != 0)
            {
                strSQL.AppendFormat(" AND B.ConstructionPersonCode = {0}", nPersonCode);
            }
            strSQL.Append(strSecurity.ToString());

            // 申請済分
            strSQL.Append(" UNION SELECT");
            strSQL.Append(" A.CONSTRUCTIONCODE,");
            strSQL.Append(" A.APPROVALCODE,");
            strSQL.Append(" A.ORDERNO,");
            strSQL.Append(" C.DETAILSTRING,");
            strSQL.Append(" A.APPROVALSTATUS,");
            strSQL.Append(" PERSON.PERSONNAME,");
            strSQL.Append(" DATE_FORMAT(A.ENTRYDATE,'%Y/%m/%d'),");
            strSQL.Append(" DATE_FORMAT(A.APPROVALLIMITDATES,'%Y/%m/%d'),");
            strSQL.Append(" B.CONSTRUCTIONSTATUSFLG,");
            strSQL.Append(" B.ConstrDepCode,");
            strSQL.Append(" ifnull(DEP.DISPLAYORDER, 99999),");
            strSQL.Append(" PERSON.DISPLAYORDER");
            strSQL.Append(" FROM PROCESSAPPROVAL A");
            strSQL.Append(", CONSTRUCTIONBASEINFO B");
            strSQL.Append(" LEFT JOIN DEPARTMENTMASTER DEP  On DEP.DepartmentCode = B.ConstrDepCode");
            strSQL.Append(" Left Join CONSTRUCTIONBASEINFODETAIL DepName On DepName.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
            strSQL.AppendFormat(" And DepName.DetailNo = {0}", 102);
            strSQL.Append(", CONSTRUCTIONBASEINFODETAIL C");
            strSQL.Append(", PERSONINCHARGEMASTER PERSON");
            strSQL.AppendFormat(" WHERE A.APPROVALCODE = {0} AND A.SEQNO = 1", m_ApprovalCode);
            strSQL.Append(" AND A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
            if (CommonMotions.BasePeriodYear())
            {
                strSQL.AppendFormat(" AND B.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
            }
            else
            {
                strSQL.AppendFormat(" AND B.ConstructionYear = {0}", numUDConstPro.Value);
            }
            strSQL.AppendFormat(" AND B.BillingSplitFlg = {0}", m_AllPurposeKinds);
            strSQL.AppendFormat(" AND (B.CONSTRUCTIONCODE = C.CONSTRUCTIONCODE AND C.DetailNo = {0})", 2);
            strSQL.Append(" AND B.CONSTRUCTIONPERSONCODE = PERSON.PERSONCODE");
            // The applied half also requires the construction person's department to equal the
            // department found through DEP. When DEP has no master row, the comparison with NULL
            // is not true and the job is left out.
            strSQL.Append(" AND PERSON.DEPARTMENTCODE = DEP.DEPARTMENTCODE");
            if (nDepCode != 0)
            {
                strSQL.AppendFormat(" AND (B.ConstrDepCode = {0}", nDepCode);
                strSQL.AppendFormat(" AND DepName.DetailString = '{0}')", GetEscapedDepartmentName());
            }
            if (nPersonCode != 0)
            {
                strSQL.AppendFormat(" AND B.ConstructionPersonCode = {0}", nPersonCode);
            }
            strSQL.Append(strSecurity.ToString());
            // Positions 1 DESC, 3, 11, 12 and 4: like CreateSQL04, except the name replaces status
            // among the tie-breakers.
            strSQL.AppendFormat(" ORDER BY {0} DESC, {1} ASC, {2} ASC, {3} ASC, {4} ASC",
                                    (int)GetDataColumns.ConstructionCode + 1,
                                    (int)GetDataColumns.OrderNo + 1,
                                    (int)GetDataColumns.DepartmentDispNo + 1,
                                    (int)GetDataColumns.PersontDispNo + 1,
                                    (int)GetDataColumns.ConstructionName + 1);
        }

        /// <summary>
        /// 承認機能別のSQL作成
        /// </summary>
        /// <param name="strSQL">SQL文字列</param>
        private void CreateSQL(ref StringBuilder strSQL)
        {
            try
            {
                // Approval codes outside 1 to 5 leave strSQL empty.
                switch (m_ApprovalCode)
                {
                    case 1:
                        CreateSQL01(ref strSQL);
                        break;
                    case 2:
                        CreateSQL02(ref strSQL);
                        break;
                    case 3:
                        CreateSQL03(ref strSQL);
                        break;
                    case 4:
                        CreateSQL04(ref strSQL);
                        break;
                    case 5:
                        CreateSQL05(ref strSQL);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Logs the message with the SQL built so far, including exceptions raised by
                // CreateSQL05.
                logger.ErrorFormat("システムエラー：{0}：{1}", ex.Message, strSQL.ToString());
            }
        }

        /// <summary>
        /// 初期表示サイズの保存
        /// </summary>
        private void InitDisplayStyle()
        {
            // Runs once, after the first grid load in InitFormLoad. The sizes recorded here are
            // the baseline the resize handler works from.
            m_FormWidthSize = this.Width;
            DataGridViewEX dgv = dgvMaster;
            m_GridWidthSize = dgv.Width;
            int nColCount = dgv.ColumnCount;
            m_CellSize = new int[nColCount];
            foreach (DataGridViewColumn GridColumn in dgv.Columns)
            {
                // Indexed by column position, so index i here matches dgv.Columns[i] in
                // CellSizeChangesWhenChangingScreenSize.
                m_CellSize[GridColumn.Index] = GridColumn.Width;
            }
        }

        /// <summary>
        /// 画面サイズ変更時のセル幅変更
        /// </summary>
        /// <param name="bNormal">通常サイズ時true</param>
        private void CellSizeChangesWhenChangingScreenSize(bool bNormal)
        {
            try
            {
                DataGridViewEX dgv = dgvMaster;
                int AddWidth = 0;
                // In the normal state AddWidth stays 0, so the loop below restores the recorded
                // widths exactly.
                if (!bNormal)
                {
                    int VisibleCount = 0;
                    int HiddenWidth = 0;
                    for (int i = 0; i < m_CellSize.Length; i++)
                    {
                        if (dgv.Columns[i].Visible)
                        {
                            VisibleCount++;
                        }
                        else
                        {
                            // Hidden columns are counted by their recorded width. With the
                            // designer layout, the three hidden code columns give 5 + 5 + 5 = 15.
                            HiddenWidth += m_CellSize[i];
                        }
                    }
                    // The grid's current width minus the recorded grid width less the hidden
                    // widths is shared equally by the visible columns, using integer division.
                    // Example with the designer sizes: (1900 − (1260 − 15)) / 7 = 93 per column.
                    // If no column were visible, the division by zero would be caught and logged
                    // below.
                    AddWidth = (dgv.Width - (m_GridWidthSize - HiddenWidth)) / VisibleCount;
                }
                for (int i = 0; i < dgv.ColumnCount; i++)
                {
                    // Every column, hidden ones included, is set to its recorded width plus
                    // AddWidth.
                    dgv.Columns[i].Width = m_CellSize[i] + AddWidth;
                }
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 営業期の初期設定
        /// </summary>
        private void SetInitnumUDConstPro()
        {
            try
            {
                int MinValue = 0;
                int MaxValue = 0;
                // The bounds are set before the value because NumericUpDown throws when a value
                // lies outside Minimum and Maximum. The spinner is ReadOnly, so users can change
                // the period only with its arrows.
                CommonMotions.GetPeriodYearMinMax(ref MinValue, ref MaxValue);
                numUDConstPro.Minimum = MinValue;
                numUDConstPro.Maximum = MaxValue;
                numUDConstPro.Value = CommonMotions.GetPeriodYear();
                CommonMotions.SetSerchTitle(label4, label7, numUDConstPro, label5);
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 部署・担当者の初期値設定
        /// </summary>
        private void InitDepPersonCode()
        {
            try
            {
                int NowPoint = ClsExcute.GetNowProcessPoint();
                // With saved state at this process point, the period is put back first and the
                // department list rebuilt for it before the saved department slot is applied. The
                // person list is then rebuilt for that department before the person slot is
                // applied.
                if (ClsExcute.ProcControlPara[NowPoint].StringSaveParameter.Count > 0)
                {
                    // 保存条件を復元する
                    numUDConstPro.Value = CommonMotions.cnvInt(ClsExcute.ProcControlPara[NowPoint].StringSaveParameter[0]);
                    SetcmbDepartment();
                    if (ClsExcute.ProcControlPara[NowPoint].IntSaveParameter.Count > 0)
                    {
                        cmbDepartment.SelectedValue = ClsExcute.ProcControlPara[NowPoint].IntSaveParameter[0];
                    }
                    SetcmbPersons();
                    if (ClsExcute.ProcControlPara[NowPoint].IntSaveParameter.Count > 1)
                    {
                        cmbConstructionPerson.SelectedValue = ClsExcute.ProcControlPara[NowPoint].IntSaveParameter[1];
                    }
                }
                else
                {
                    // Without saved state, a user with GeneralAffairs 1 starts with no department
                    // or person selected.
                    if (CommonMotions.LoginUserSecurity.GeneralAffairs == 1)
                    {
                        return;
                    }
                    int RankIndex = 3;
                    // Same rank and item-count test as GetDepartmentCode. With more than two
                    // entries, only the rank at index 3 continues. With two or fewer entries every
                    // remaining user continues, and the login user's department and person are
                    // preselected.
                    if (cmbDepartment.Items.Count > 2)
                    {
                        if (CommonMotions.LoginUserSecurity.SecRank != CommonDefine.SecurityRankList[RankIndex].Key)
                        {
                            return;
                        }
                    }
                    // ログインユーザーの部署・担当者を選択する
                    cmbDepartment.SelectedValue = CommonMotions.LoginUserData.DepartmentCode;
                    // Setting the department can already fire cmbDepartment_TextChanged, which
                    // rebuilds the persons and reloads the grid. The explicit rebuild makes sure
                    // the login user is in the person list before being selected.
                    SetcmbPersons();
                    cmbConstructionPerson.SelectedValue = CommonMotions.LoginUserData.PersonCode;
                }
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 担当者の所属部署を部署コンボボックスへ設定する
        /// </summary>
        /// <returns>成功時true</returns>
        private bool SetPerosonToDepartment()
        {
            IOMPersonInCharge PersonDB = new IOMPersonInCharge();
            try
            {
                int nPersonCode = GetConstructionPersonCode();
                // With no person selected there is nothing to look up. True is returned so callers
                // go on to DataDisplay.
                if (nPersonCode < 1)
                {
                    return true;
                }
                int nTargetCount = (int)numUDConstPro.Value;
                // A department already in effect, as GetDepartmentCode reports it, is kept. Where
                // that method's rank rule returns 0, the lookup runs whatever department is shown.
                if (GetDepartmentCode() > 0)
                {
                    return true;
                }

                StringBuilder strSQL = new StringBuilder();
                CommonMotions.CreateMan2DepInfoSQL(ref strSQL, nTargetCount, nPersonCode, DateTime.MinValue);

                ArrayList arList = new ArrayList();
                if (!PersonDB.ExecuteReader(strSQL.ToString(), ref arList, true))
                {
                    return false;
                }
                // An empty result returns false, so the calling handler skips DataDisplay.
                if (arList.Count < 1)
                {
                    return false;
                }

                object[] objRec = (object[])arList[0];
                PersonInChargeMaster PersonRec = new PersonInChargeMaster();
                // Only the department code, read from column 2 of the first record, is used.
                PersonRec.DepartmentCode = CommonMotions.cnvInt(objRec[2]);

                // The department handler is detached while the value is set, so it neither
                // rebuilds the list nor reloads the grid. The caller reloads once after this
                // returns true.
                cmbDepartment.TextChanged -= cmbDepartment_TextChanged;
                cmbDepartment.SelectedValue = PersonRec.DepartmentCode;
                cmbDepartment.TextChanged += cmbDepartment_TextChanged;
                // Rebuilds the persons for the new department. SetcmbPersons carries the current
                // person selection over to the new list.
                SetcmbPersons();
                return true;
            }
            catch (Exception ex)
            {
                //呼出プログラム名
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                // Exceptions also return false, so the caller skips the reload.
                return false;
            }
            finally
            {
                // The reader is closed on every path, including the early returns.
                PersonDB.close();
                PersonDB = null;
            }
        }
    }
}
