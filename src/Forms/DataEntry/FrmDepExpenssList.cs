/*
 * Shows a per-period ledger summary in dgvMaster, with one row per department when the department
 * combo holds 0, or one row per person in charge for the chosen department, and fills a payroll
 * panel above the grid. Loading starts from Shown after a short delay. InitFormLoad sets up the
 * period spinner and department combo. DataDisplay then rebuilds the expense columns, gathers
 * salary and personnel-cost work lists, and runs two queries: one for current rows and one for
 * deleted departments or departed persons. Each query's rows go through CreateRowBlock and
 * GridDataSet, which add one grid row per code plus a subtotal, and a grand-total row comes last.
 * Period and department changes detach the two change handlers, clear and reload, then reattach
 * them. Child windows opened from here are tagged in ClsExcute.SubFormHandleList with this
 * screen's process number, which lets TerminatingProcess close them when this screen closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.ControlsAction;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 部署別台帳一覧画面クラス
    /// </summary>
    public class FrmDepExpenssList : Form
    {
        /// <summary>ロガー</summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region "定義"

        /// <summary>列の位置情報グループ(前半)</summary>
        private enum DCFirstHalf : int
        {
            /// <summary>
            /// Fixed leading column indexes: hidden code, running number, name, ordered amount.
            /// Expense columns are inserted right after OrdersDecisionPrice, so the first expense
            /// column is always index 4 and the next ones follow in m_ExpList order.
            /// </summary>
            SelectionCode = 0, No = 1, SelectionName = 2, OrdersDecisionPrice = 3,
        }

        /// <summary>列の位置情報グループ(後半)</summary>
        private enum DCLatterHalf : int
        {
            /// <summary>
            /// Negative offsets added to the current column count, so the last three columns are
            /// found however many expense columns sit between them. With 10 columns, TotalPayment
            /// resolves to 7, GrossProfit to 8 and NetProfit to 9; with 11 columns each moves right
            /// by one.
            /// </summary>
            TotalPayment = -3, GrossProfit = -2, NetProfit = -1
        }

        /// <summary>列ヘッダ </summary>
        private string[] GridColumnHeader = new[] { "部　　　署", "担　当　者" };

        /// <summary>経費情報一覧</summary>
        private List<KeyValuePair<int, string>> m_ExpList = new List<KeyValuePair<int, string>>();

        /// <summary>部門経費データテーブルワークレコード格納領域</summary>
        private List<DepartmentExpenses> m_DepExpList = new List<DepartmentExpenses>();

        /// <summary>画面サイズ</summary>
        private List<int> m_CellSize = new List<int>();

        /// <summary>行の色を変更するインデクス</summary>
        private int m_BeforeGridRow = -1;

        /// <summary>作成済FlexGRIDのカラム情報</summary>
        private List<DataGridViewColumn> m_GridExpColList = new List<DataGridViewColumn>();

        /// <summary>作成済FlexGRIDのセルスタイル情報</summary>
        private List<DataGridViewCellStyle> m_GridExpCellStyleList = new List<DataGridViewCellStyle>();

        /// <summary>表示データ 列コード </summary>
        private enum DispDataTypeCode : int
        {
            /// <summary>
            /// AllTotal (0) is chosen when the department combo value is 0 and gives department
            /// rows; Department (1) gives person rows for one department. The value also indexes
            /// GridColumnHeader to relabel the name column.
            /// </summary>
            AllTotal = 0, Department = 1,
        }

        /// <summary>データ読込み列</summary>
        private enum DBGetData : int
        {
            /// <summary>
            /// Positions inside each record returned by CreateSQL, in the same order as its SELECT
            /// list: code, name, display order, the four summed ledger amounts, a constant class
            /// flag, then the expense sequence, kind code, rate, summed value, kind name and kind
            /// display order.
            /// </summary>
            DepartmentCode = 0, DepartmentString, DisplayOrder,
            OrdersDecisionprice, TotalPayment, GrossProfit,
            NetProfit, EmployeeClassFlg,
            /// <summary>
            /// In per-person mode the SELECT puts person code, person name and person display order
            /// into the first three positions, so the DepartmentCode slot then holds a person code.
            /// </summary>
            ExpSeqNo, ExpCode, ExpRaito, ExpValue, ExpNameString, ExpDisplayOrder,
        }

        /// <summary>行見出し</summary>
        private enum RowTitleNum : int
        {
            /// <summary>
            /// Indexes into s_TotalTitleArray1 and s_TotalTitleArray2: the subtotal of the current
            /// block, the subtotal of the deleted or departed block, and the grand total.
            /// </summary>
            Incumbents, Retiree, AllTotal,
        }

        /// <summary>選択行表示色 背景</summary>
        private static Color s_RowSelectBackColor = Color.Blue;

        /// <summary>選択行表示色 前景</summary>
        private static Color s_RowSelectForeColor = Color.White;

        /// <summary>集計行表示色 背景</summary>
        private static Color s_RowTotalBackColor = Color.Black;

        /// <summary>集計行表示色 前景</summary>
        private static Color s_RowTotalForeColor = Color.White;

        /// <summary>集計項目文字列</summary>
        private static string[] s_TotalTitleArray1 = new[] { "＊現　部　署　合　計＊", "＊廃　部　署　合　計＊", "＊＊　総　合　計　＊＊" };

        /// <summary>集計項目文字列</summary>
        private static string[] s_TotalTitleArray2 = new[] { "＊担　当　者　合　計＊", "＊退　職　者　合　計＊", "＊＊　総　合　計　＊＊" };

        private static string[] s_GroupTitle = new string[] { "副担当者振分", "指 導 員 振 分", "担当者給与差額" };

        /// <summary>処理No</summary>
        private static int s_CurrentProcessNo = (int)CommonDefine.ProcName.DepartmentLedgerList;

        #endregion "定義"

        #region "プロパティ"

        /// <summary>実行区分(0:未実行 1:引用 2:参照 3:修正)</summary>
        private int m_ExecuteFlg = 0;

        /// <summary>実行区分(0:未実行 1:引用 2:参照 3:修正)</summary>
        public int ExecuteFlg
        {
            get { return (m_ExecuteFlg); }
            set { m_ExecuteFlg = value; }
        }

        /// <summary>画面 初回表示フラグ</summary>
        private bool m_DataAddtionButton = false;

        /// <summary>一覧表末尾 行追加ボタン活性化 非活性化フラグ</summary>
        public bool DataAddtionButton { get { return (m_DataAddtionButton); } set { m_DataAddtionButton = value; } }

        /// <summary>終了処理スキップ</summary>
        private bool m_CloseingProcessOff = false;

        /// <summary>作成当時の画面サイズ情報</summary>
        private Int32 m_FormWidthSize = 0;

        /// <summary>作成当時の画面サイズ情報</summary>
        private Int32 m_GridWidthSize = 0;

        #endregion "プロパティ"

        #region "コンストラクタ・デストラクタ"

        // ヘルプ画面
        private FrmHelp helpfrm = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmDepExpenssList()
        {
            // Building controls is all the constructor does; queries and grid setup wait for the
            // Shown event.
            InitializeComponent();
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~FrmDepExpenssList()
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

        #endregion "コンストラクタ・デストラクタ"

        #region "イベント処理関係"

        /// <summary>
        /// 画面終了イベントです
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">FormClosingEventArgs</param>
        private void FrmDepExpenssList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Child windows tagged with this screen's process number are closed before the shared
            // process stack is popped, so none outlives the list they were opened from.
            TerminatingProcess();

            // The flag lets a close skip ClsExcute.BackProcess; it starts false, so an ordinary
            // close pops this screen's process entry.
            if (!m_CloseingProcessOff)
            {
                ClsExcute.BackProcess();
            }
        }

        /// <summary>
        /// 「終了」ボタン Clickイベントです
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Cleanup is left to FormClosing, which Close raises.
            Close();
        }

        /// <summary>
        /// 画面の初期化処理です。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void FrmDepExpenssList_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 画面の表示イベントです。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private async void FrmDepExpenssList_Shown(object sender, EventArgs e)
        {
            // The await hands control back to the message loop for 500 ms, so the form can paint
            // before InitFormLoad runs its synchronous queries on the UI thread; execution resumes
            // on the UI thread afterwards.
            await System.Threading.Tasks.Task.Delay(500);
            InitFormLoad();
        }

        /// <summary>
        /// 一覧表 :　セルをダブルクリック
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">DataGridViewCellEventArgs</param>
        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on the column header arrive with RowIndex -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridViewEX ThisGrid = dgvMaster;
            DataGridViewRow CurrentRow = ThisGrid.CurrentRow;
            // An empty grid has no row to open.
            if (ThisGrid.RowCount == 0)
            {
                return;
            }

            // Padding rows added by DataDisplay's finally block and blank separator rows from
            // CreateRowBlock have no code, so double-clicking them does nothing.
            if (CommonMotions.chkCellBlank(CurrentRow.Cells[(int)DCFirstHalf.SelectionCode].Value))
            {
                return;
            }

            // Subtotal and grand-total rows carry a title but no code, so the code check above
            // already stops them; this check also stops any row that has a code but no name.
            if (CommonMotions.chkCellBlank(CurrentRow.Cells[(Int32)DCFirstHalf.SelectionName].Value))
            {
                return;
            }

            // In whole-company mode the row code is a department code. Double-clicking drills down
            // by selecting that department in the combo, and the attached TextChanged handler
            // reloads the grid as a person list when the combo text changes.
            if (this.GetDepartmentCode() == 0)
            {
                int nNowCode = CommonMotions.cnvInt(CurrentRow.Cells[(int)DCFirstHalf.SelectionCode].Value);

                cmbDepartment.SelectedValue = nNowCode;
            }
            else
            {
                // In per-department mode the code cell holds a person code. It is converted by
                // cnvIntFromStringCode with "-" as the separator argument, and SubProcessExecute
                // opens the ledger list for that person.
                string strCode = CurrentRow.Cells[0].Value.ToString();
                int codeValue = CommonMotions.cnvIntFromStringCode(strCode, "-");

                SubProcessExecute(codeValue);
            }
        }

        /// <summary>
        /// キーイベントです
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">KeyEventArgs</param>
        private void FrmDepExpenssList_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter without Alt or Ctrl moves focus like Tab, and Shift+Enter moves backwards.
            // KeyPreview is on, so the form sees the key before the focused control. The key press
            // is then suppressed so the control does not also handle it.
            if (e.KeyCode == Keys.Return && !e.Alt && !e.Control)
            {
                this.ProcessTabKey(!e.Shift);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// 画面のリサイズ イベントです。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void FrmDepExpenssList_SizeChanged(object sender, EventArgs e)
        {
            // Minimizing is ignored so the widths saved in m_CellSize are left untouched and can
            // be restored later.
            if (this.WindowState != FormWindowState.Minimized)
            {
                if (this.WindowState == FormWindowState.Maximized)
                {
                    // 最大化
                    CellSizeChangesWhenChangingScreenSize(false);
                }
                else if (this.WindowState == FormWindowState.Normal)
                {
                    // 標準サイズに戻る
                    CellSizeChangesWhenChangingScreenSize(true);
                }
            }
        }

        /// <summary>
        /// グリッド マウスUpイベントです
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">MouseEventArgs</param>
        private void dgvMaster_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The grid is taken from the sender rather than the field; this handler is wired
                // only to dgvMaster.
                DataGridViewEX ThisGrid = (DataGridViewEX)sender;

                lblCellTotal.Text = string.Empty;

                // The status label shows the average, count and sum of the selected non-blank
                // cells. Non-numeric cells count as non-blank and add whatever cnvDouble returns
                // to the sum, but do not raise nNumCount, which is the divisor of the average.
                double nSum = 0;
                int nNonBlank = 0;
                int nNumCount = 0;
                foreach (DataGridViewCell cell in ThisGrid.SelectedCells)
                {
                    if (CommonMotions.chkObjectIsNull(ThisGrid.Rows[cell.RowIndex].Cells[cell.ColumnIndex]))
                    {
                        continue;
                    }

                    if (CommonMotions.chkCellBlank(ThisGrid.Rows[cell.RowIndex].Cells[cell.ColumnIndex].Value))
                    {
                        continue;
                    }

                    ++nNonBlank;
                    nSum += CommonMotions.cnvDouble(ThisGrid.Rows[cell.RowIndex].Cells[cell.ColumnIndex].Value);
                    if (CommonMotions.chkNumeric(ThisGrid.Rows[cell.RowIndex].Cells[cell.ColumnIndex].Value)) ++nNumCount;
                }

                // Nothing is shown for a single cell, a zero sum or no numeric cell. Example: two
                // numeric cells worth 1000 and 2500 give nNonBlank 2, nSum 3500 and nNumCount 2,
                // so 1,750, 2 and 3,500 go into s_CalculateCellFormat.
                if (nNonBlank <= 1) return;
                if (nSum == 0) return;
                if (nNumCount == 0) return;

                // The sum is shown truncated, or with two decimals when it has a fraction; 3500.5
                // becomes "3,500.50". The average is always truncated, and an average that
                // truncates to 0 formats as an empty string under "#,#".
                String work1 = CommonMotions.cnvTruncate(nSum).ToString("#,#");
                if ((nSum - Math.Floor(nSum)) != 0) work1 = nSum.ToString("#,#.00");
                String work = string.Format(CommonDefine.s_CalculateCellFormat,
                    CommonMotions.cnvTruncate( nSum / nNumCount).ToString("#,#"),
                    nNonBlank.ToString("#,#"), work1);

                lblCellTotal.Text = work;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// グリッド SelectionChangedイベントです
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void dgvMaster_SelectionChanged(object sender, EventArgs e)
        {
            // The highlighted row is painted through cell styles. Rows whose name matches a
            // subtotal or grand-total title are never highlighted, so their black total colours
            // stay as set.
            DataGridViewEX ThisGrid = dgvMaster;
            DataGridViewRow CurrentRow = ThisGrid.CurrentRow;
            if (ThisGrid.RowCount == 0)
            {
                return;
            }

            string strNameString = CommonMotions.cnvString(CurrentRow.Cells[(int)DCFirstHalf.SelectionName].Value);

            // 部署合計・総計行かを判定
            bool totalFlag = false;
            // The grand-total title appears in both arrays; checking both covers the
            // department-mode and person-mode subtotal titles.
            foreach (var Title in s_TotalTitleArray1)
            {
                if (strNameString.Equals(Title) == true)
                {
                    totalFlag = true;
                    break;
                }
            }

            if (totalFlag == false)
            {
                foreach (var Title in s_TotalTitleArray2)
                {
                    if (strNameString.Equals(Title) == true)
                    {
                        totalFlag = true;
                        break;
                    }
                }
            }

            // 前回行上色を戻す
            if (m_BeforeGridRow >= 0)
            {
                // Restores alternating colours on the previously highlighted row first.
                // DefaultRowChangeColor ignores an index past the end, which can remain after a
                // reload leaves fewer rows.
                DefaultRowChangeColor(m_BeforeGridRow);
            }

            if (totalFlag == false)
            {
                // 色を変更
                m_BeforeGridRow = ThisGrid.CurrentRow.Index;
                // The index is stored only for highlighted rows, so the next selection change
                // knows which row to restore; selecting a total row leaves the previous index in
                // place.
                SelectRowChangeColor(m_BeforeGridRow);
            }
        }

        /// <summary>
        /// グリッド FlexGrid離脱 イベントです
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void dgvMaster_Leave(object sender, EventArgs e)
        {
            // The statistics belong to the current selection, so they are cleared when focus
            // leaves the grid.
            lblCellTotal.Text = string.Empty;
        }

        /// <summary>
        /// 期 ValueChanged イベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void numUDConstPro_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Handlers are detached first because SetcmbDepartment rebinds the combo and
                // clears its text, which would otherwise raise cmbDepartment_TextChanged and start
                // a second reload partway through this one. The finally block reattaches them even
                // if loading throws.
                SubControlEvent();

                // A new period can change which departments exist, so the combo is rebuilt before
                // the data reload; SetcmbDepartment tries to restore the earlier selection.
                this.ClearDisplay();

                SetcmbDepartment();

                DataDisplay();
            }
            finally
            {
                SetControlEvent();
            }
        }

        /// <summary>
        /// cmbDepartment_TextChangedイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void cmbDepartment_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Same detach, clear, reload, reattach sequence as the period handler, but the
                // department list is left as it is; errors are logged here instead of propagating.
                SubControlEvent();
                this.ClearDisplay();

                this.DataDisplay();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                SetControlEvent();
            }
        }

        /// <summary>工事台帳一覧作成　ボタンイベント処理</summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void btnLedgerStatus_Click(object sender, EventArgs e)
        {
            // Opens the unfinished-ledger window for the current period, or brings an open one
            // forward.
            DispPriceOfBudget();
        }

        // ヘルプボタン ClickEvent
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one help window at a time; FrmHelp_FormClosed resets helpfrm to null, which
                // re-enables this button.
                if (helpfrm != null)
                {
                    // すでに開いていたら何もせず戻る
                    return;
                }
                // The closed handler is attached before Show so that closing the help window
                // always clears the reference.
                helpfrm = new FrmHelp();
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);
                helpfrm.ProcessNo = (int)CommonDefine.ProcName.DepartmentLedgerList;
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                helpfrm.Dispose();
                helpfrm = null;
            }
        } // End Of btnHelp_Click

        // ヘルプフォーム終了時
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Disposing and clearing the reference lets the next click open a fresh help
                // window; Activate returns focus to this list.
                helpfrm.Dispose();
                helpfrm = null; // フォームを終了
                System.GC.Collect(); // ガーベジコレクションの呼出

                Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        } // End Of FrmHelp_FormClosed

        /// <summary>デバッグボタンイベント処理</summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void button1_Click(object sender, EventArgs e)
        {
            // This button is hidden at design time and runs the bulk department rewrite in
            // SetDepartmentCode.
            SetDepartmentCode();
        }

        #endregion "イベント処理関係"

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            this.btnEnd = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCellTotal = new System.Windows.Forms.Label();
            this.ProgressBar = new System.Windows.Forms.ProgressBar();
            this.btnLedgerStatus = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.dgvMaster = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new ProcessManagement.Forms.CustomControls.GroupBoxEx();
            this.pnlPayroll = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTotalCalcValue2 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblTotalCalcValue1 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.lblTotalCalcValue = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblTotalValue2 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblCalcValue2 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblCalcValue3 = new System.Windows.Forms.Label();
            this.lblTotalValue = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblPayroll = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblCalcValue1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbDepartment = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numUDConstPro = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.pnlPayroll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDConstPro)).BeginInit();
            this.SuspendLayout();
            // 
            // btnEnd
            // 
            this.btnEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(1210, 622);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.TabIndex = 8;
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(420, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(500, 20);
            this.label1.TabIndex = 6;
            this.label1.Text = "部　署　別　台　帳　一　覧";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCellTotal
            // 
            this.lblCellTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCellTotal.AutoSize = true;
            this.lblCellTotal.BackColor = System.Drawing.Color.Black;
            this.lblCellTotal.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCellTotal.ForeColor = System.Drawing.Color.White;
            this.lblCellTotal.Location = new System.Drawing.Point(200, 628);
            this.lblCellTotal.Name = "lblCellTotal";
            this.lblCellTotal.Size = new System.Drawing.Size(0, 13);
            this.lblCellTotal.TabIndex = 29;
            // 
            // ProgressBar
            // 
            this.ProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ProgressBar.Location = new System.Drawing.Point(5, 622);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(388, 30);
            this.ProgressBar.TabIndex = 30;
            this.ProgressBar.Visible = false;
            // 
            // btnLedgerStatus
            // 
            this.btnLedgerStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLedgerStatus.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnLedgerStatus.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnLedgerStatus.ForeColor = System.Drawing.Color.Black;
            this.btnLedgerStatus.Location = new System.Drawing.Point(1150, 5);
            this.btnLedgerStatus.Name = "btnLedgerStatus";
            this.btnLedgerStatus.Size = new System.Drawing.Size(150, 30);
            this.btnLedgerStatus.TabIndex = 48;
            this.btnLedgerStatus.Text = "未作成台帳確認";
            this.btnLedgerStatus.UseVisualStyleBackColor = false;
            this.btnLedgerStatus.Click += new System.EventHandler(this.btnLedgerStatus_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(881, 622);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(120, 30);
            this.button1.TabIndex = 49;
            this.button1.Text = "デバッグ";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // dgvMaster
            // 
            this.dgvMaster.AllowUserToAddRows = false;
            this.dgvMaster.AllowUserToDeleteRows = false;
            this.dgvMaster.AllowUserToResizeColumns = false;
            this.dgvMaster.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgvMaster.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvMaster.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvMaster.BackgroundColor = System.Drawing.Color.White;
            this.dgvMaster.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column10});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.LightSeaGreen;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMaster.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgvMaster.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvMaster.EnableHeadersVisualStyles = false;
            this.dgvMaster.Location = new System.Drawing.Point(5, 170);
            this.dgvMaster.Name = "dgvMaster";
            this.dgvMaster.RowHeadersVisible = false;
            this.dgvMaster.RowHeadersWidth = 20;
            this.dgvMaster.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvMaster.RowTemplate.Height = 21;
            this.dgvMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvMaster.Size = new System.Drawing.Size(1330, 446);
            this.dgvMaster.TabIndex = 5;
            this.dgvMaster.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellDoubleClick);
            this.dgvMaster.SelectionChanged += new System.EventHandler(this.dgvMaster_SelectionChanged);
            this.dgvMaster.Leave += new System.EventHandler(this.dgvMaster_Leave);
            this.dgvMaster.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvMaster_MouseUp);
            // 
            // Column1
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle8;
            this.Column1.Frozen = true;
            this.Column1.HeaderText = "コード";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Visible = false;
            this.Column1.Width = 5;
            // 
            // Column2
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle9;
            this.Column2.Frozen = true;
            this.Column2.HeaderText = "№";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 50;
            // 
            // Column3
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle10;
            this.Column3.Frozen = true;
            this.Column3.HeaderText = "部　署";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 280;
            // 
            // Column4
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Century", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Column4.DefaultCellStyle = dataGridViewCellStyle11;
            this.Column4.Frozen = true;
            this.Column4.HeaderText = "受注金額";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column4.Width = 140;
            // 
            // Column5
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Century", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Column5.DefaultCellStyle = dataGridViewCellStyle12;
            this.Column5.HeaderText = "会社経費";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column5.Width = 140;
            // 
            // Column6
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Century", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Column6.DefaultCellStyle = dataGridViewCellStyle13;
            this.Column6.HeaderText = "部署経費";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column6.Width = 140;
            // 
            // Column7
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Century", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Column7.DefaultCellStyle = dataGridViewCellStyle14;
            this.Column7.HeaderText = "営業経費";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column7.Width = 140;
            // 
            // Column8
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Century", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Column8.DefaultCellStyle = dataGridViewCellStyle15;
            this.Column8.HeaderText = "総支払額";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column8.Width = 140;
            // 
            // Column9
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Century", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Column9.DefaultCellStyle = dataGridViewCellStyle16;
            this.Column9.HeaderText = "粗　利";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column9.Width = 140;
            // 
            // Column10
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Century", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Column10.DefaultCellStyle = dataGridViewCellStyle17;
            this.Column10.HeaderText = "純利益";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column10.Width = 140;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.groupBox1.BorderColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.pnlPayroll);
            this.groupBox1.Controls.Add(this.cmbDepartment);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.numUDConstPro);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(5, 38);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1330, 128);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // pnlPayroll
            // 
            this.pnlPayroll.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pnlPayroll.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlPayroll.Controls.Add(this.label18);
            this.pnlPayroll.Controls.Add(this.lblEndDate);
            this.pnlPayroll.Controls.Add(this.lblStartDate);
            this.pnlPayroll.Controls.Add(this.label8);
            this.pnlPayroll.Controls.Add(this.label3);
            this.pnlPayroll.Controls.Add(this.lblTotalCalcValue2);
            this.pnlPayroll.Controls.Add(this.label23);
            this.pnlPayroll.Controls.Add(this.label11);
            this.pnlPayroll.Controls.Add(this.lblTotalCalcValue1);
            this.pnlPayroll.Controls.Add(this.label19);
            this.pnlPayroll.Controls.Add(this.label25);
            this.pnlPayroll.Controls.Add(this.label16);
            this.pnlPayroll.Controls.Add(this.label24);
            this.pnlPayroll.Controls.Add(this.lblTotalCalcValue);
            this.pnlPayroll.Controls.Add(this.label12);
            this.pnlPayroll.Controls.Add(this.label22);
            this.pnlPayroll.Controls.Add(this.lblTotalValue2);
            this.pnlPayroll.Controls.Add(this.label14);
            this.pnlPayroll.Controls.Add(this.lblCalcValue2);
            this.pnlPayroll.Controls.Add(this.label20);
            this.pnlPayroll.Controls.Add(this.label13);
            this.pnlPayroll.Controls.Add(this.lblCalcValue3);
            this.pnlPayroll.Controls.Add(this.lblTotalValue);
            this.pnlPayroll.Controls.Add(this.label17);
            this.pnlPayroll.Controls.Add(this.label6);
            this.pnlPayroll.Controls.Add(this.lblPayroll);
            this.pnlPayroll.Controls.Add(this.label15);
            this.pnlPayroll.Controls.Add(this.lblCalcValue1);
            this.pnlPayroll.Controls.Add(this.label9);
            this.pnlPayroll.Location = new System.Drawing.Point(6, 37);
            this.pnlPayroll.Name = "pnlPayroll";
            this.pnlPayroll.Size = new System.Drawing.Size(1318, 84);
            this.pnlPayroll.TabIndex = 46;
            // 
            // label18
            // 
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label18.ForeColor = System.Drawing.Color.Red;
            this.label18.Location = new System.Drawing.Point(942, 59);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(345, 19);
            this.label18.TabIndex = 56;
            this.label18.Text = "※当期人件費のおおよその計算です";
            // 
            // lblEndDate
            // 
            this.lblEndDate.BackColor = System.Drawing.Color.White;
            this.lblEndDate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblEndDate.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblEndDate.ForeColor = System.Drawing.Color.Black;
            this.lblEndDate.Location = new System.Drawing.Point(1104, 28);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(140, 25);
            this.lblEndDate.TabIndex = 54;
            this.lblEndDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStartDate
            // 
            this.lblStartDate.BackColor = System.Drawing.Color.White;
            this.lblStartDate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStartDate.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblStartDate.ForeColor = System.Drawing.Color.Black;
            this.lblStartDate.Location = new System.Drawing.Point(1104, 3);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(140, 25);
            this.lblStartDate.TabIndex = 54;
            this.lblStartDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Ivory;
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label8.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(994, 28);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(110, 25);
            this.label8.TabIndex = 53;
            this.label8.Text = "給与計算終了日";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Ivory;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(994, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 25);
            this.label3.TabIndex = 53;
            this.label3.Text = "給与計算開始日";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotalCalcValue2
            // 
            this.lblTotalCalcValue2.BackColor = System.Drawing.Color.White;
            this.lblTotalCalcValue2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotalCalcValue2.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTotalCalcValue2.ForeColor = System.Drawing.Color.Black;
            this.lblTotalCalcValue2.Location = new System.Drawing.Point(489, 53);
            this.lblTotalCalcValue2.Name = "lblTotalCalcValue2";
            this.lblTotalCalcValue2.Size = new System.Drawing.Size(140, 25);
            this.lblTotalCalcValue2.TabIndex = 52;
            this.lblTotalCalcValue2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Orange;
            this.label23.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label23.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label23.ForeColor = System.Drawing.Color.White;
            this.label23.Location = new System.Drawing.Point(379, 53);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(110, 25);
            this.label23.TabIndex = 51;
            this.label23.Text = "担当外収益";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label11.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(645, 34);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(25, 16);
            this.label11.TabIndex = 48;
            this.label11.Text = "＝";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotalCalcValue1
            // 
            this.lblTotalCalcValue1.BackColor = System.Drawing.Color.White;
            this.lblTotalCalcValue1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotalCalcValue1.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTotalCalcValue1.ForeColor = System.Drawing.Color.Black;
            this.lblTotalCalcValue1.Location = new System.Drawing.Point(796, 28);
            this.lblTotalCalcValue1.Name = "lblTotalCalcValue1";
            this.lblTotalCalcValue1.Size = new System.Drawing.Size(140, 25);
            this.lblTotalCalcValue1.TabIndex = 50;
            this.lblTotalCalcValue1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Orange;
            this.label19.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label19.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label19.ForeColor = System.Drawing.Color.White;
            this.label19.Location = new System.Drawing.Point(686, 28);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(110, 25);
            this.label19.TabIndex = 49;
            this.label19.Text = "担当外収益";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label25.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.ForeColor = System.Drawing.Color.Black;
            this.label25.Location = new System.Drawing.Point(338, 59);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(25, 16);
            this.label25.TabIndex = 47;
            this.label25.Text = "＋";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label16.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(645, 59);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(25, 16);
            this.label16.TabIndex = 31;
            this.label16.Text = "＝";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label24.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(338, 34);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(25, 16);
            this.label24.TabIndex = 31;
            this.label24.Text = "＋";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotalCalcValue
            // 
            this.lblTotalCalcValue.BackColor = System.Drawing.Color.White;
            this.lblTotalCalcValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotalCalcValue.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTotalCalcValue.ForeColor = System.Drawing.Color.Black;
            this.lblTotalCalcValue.Location = new System.Drawing.Point(796, 53);
            this.lblTotalCalcValue.Name = "lblTotalCalcValue";
            this.lblTotalCalcValue.Size = new System.Drawing.Size(140, 25);
            this.lblTotalCalcValue.TabIndex = 33;
            this.lblTotalCalcValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label12.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(338, 7);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(25, 16);
            this.label12.TabIndex = 2;
            this.label12.Text = "－";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.Navy;
            this.label22.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label22.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label22.ForeColor = System.Drawing.Color.Yellow;
            this.label22.Location = new System.Drawing.Point(686, 53);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(110, 25);
            this.label22.TabIndex = 32;
            this.label22.Text = "当期人件費損益";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotalValue2
            // 
            this.lblTotalValue2.BackColor = System.Drawing.Color.White;
            this.lblTotalValue2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotalValue2.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTotalValue2.ForeColor = System.Drawing.Color.Black;
            this.lblTotalValue2.Location = new System.Drawing.Point(489, 28);
            this.lblTotalValue2.Name = "lblTotalValue2";
            this.lblTotalValue2.Size = new System.Drawing.Size(140, 25);
            this.lblTotalValue2.TabIndex = 33;
            this.lblTotalValue2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.label14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label14.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label14.ForeColor = System.Drawing.Color.DarkRed;
            this.label14.Location = new System.Drawing.Point(72, 53);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(110, 25);
            this.label14.TabIndex = 32;
            this.label14.Text = "経過給与差額";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCalcValue2
            // 
            this.lblCalcValue2.BackColor = System.Drawing.Color.White;
            this.lblCalcValue2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCalcValue2.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCalcValue2.ForeColor = System.Drawing.Color.Black;
            this.lblCalcValue2.Location = new System.Drawing.Point(182, 28);
            this.lblCalcValue2.Name = "lblCalcValue2";
            this.lblCalcValue2.Size = new System.Drawing.Size(140, 25);
            this.lblCalcValue2.TabIndex = 46;
            this.lblCalcValue2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.label20.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label20.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(72, 28);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(110, 25);
            this.label20.TabIndex = 11;
            this.label20.Text = "副担当収益";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label13.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(645, 7);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(25, 16);
            this.label13.TabIndex = 3;
            this.label13.Text = "＝";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCalcValue3
            // 
            this.lblCalcValue3.BackColor = System.Drawing.Color.White;
            this.lblCalcValue3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCalcValue3.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCalcValue3.ForeColor = System.Drawing.Color.Black;
            this.lblCalcValue3.Location = new System.Drawing.Point(182, 53);
            this.lblCalcValue3.Name = "lblCalcValue3";
            this.lblCalcValue3.Size = new System.Drawing.Size(140, 25);
            this.lblCalcValue3.TabIndex = 7;
            this.lblCalcValue3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalValue
            // 
            this.lblTotalValue.BackColor = System.Drawing.Color.White;
            this.lblTotalValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotalValue.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTotalValue.ForeColor = System.Drawing.Color.Black;
            this.lblTotalValue.Location = new System.Drawing.Point(796, 3);
            this.lblTotalValue.Name = "lblTotalValue";
            this.lblTotalValue.Size = new System.Drawing.Size(140, 25);
            this.lblTotalValue.TabIndex = 5;
            this.lblTotalValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.OldLace;
            this.label17.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label17.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(379, 28);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(110, 25);
            this.label17.TabIndex = 6;
            this.label17.Text = "指導員収益";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Black;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(379, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(110, 25);
            this.label6.TabIndex = 0;
            this.label6.Text = "当期予測給与";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPayroll
            // 
            this.lblPayroll.BackColor = System.Drawing.Color.White;
            this.lblPayroll.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPayroll.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPayroll.ForeColor = System.Drawing.Color.Black;
            this.lblPayroll.Location = new System.Drawing.Point(489, 3);
            this.lblPayroll.Name = "lblPayroll";
            this.lblPayroll.Size = new System.Drawing.Size(140, 25);
            this.lblPayroll.TabIndex = 0;
            this.lblPayroll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.label15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label15.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label15.ForeColor = System.Drawing.Color.DarkRed;
            this.label15.Location = new System.Drawing.Point(686, 3);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(110, 25);
            this.label15.TabIndex = 4;
            this.label15.Text = "経過給与差額";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCalcValue1
            // 
            this.lblCalcValue1.BackColor = System.Drawing.Color.White;
            this.lblCalcValue1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCalcValue1.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCalcValue1.ForeColor = System.Drawing.Color.Black;
            this.lblCalcValue1.Location = new System.Drawing.Point(182, 3);
            this.lblCalcValue1.Name = "lblCalcValue1";
            this.lblCalcValue1.Size = new System.Drawing.Size(140, 25);
            this.lblCalcValue1.TabIndex = 1;
            this.lblCalcValue1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Blue;
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label9.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(72, 3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(110, 25);
            this.label9.TabIndex = 0;
            this.label9.Text = "振分済給与";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbDepartment
            // 
            this.cmbDepartment.BackColor = System.Drawing.Color.White;
            this.cmbDepartment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDepartment.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbDepartment.FormattingEnabled = true;
            this.cmbDepartment.Location = new System.Drawing.Point(408, 11);
            this.cmbDepartment.Name = "cmbDepartment";
            this.cmbDepartment.Size = new System.Drawing.Size(200, 23);
            this.cmbDepartment.TabIndex = 41;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(280, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 25);
            this.label5.TabIndex = 42;
            this.label5.Text = "担当部署";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(6, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 25);
            this.label2.TabIndex = 38;
            this.label2.Text = "営業期";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numUDConstPro
            // 
            this.numUDConstPro.BackColor = System.Drawing.Color.White;
            this.numUDConstPro.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numUDConstPro.ForeColor = System.Drawing.Color.Black;
            this.numUDConstPro.Location = new System.Drawing.Point(159, 11);
            this.numUDConstPro.Name = "numUDConstPro";
            this.numUDConstPro.ReadOnly = true;
            this.numUDConstPro.Size = new System.Drawing.Size(80, 23);
            this.numUDConstPro.TabIndex = 0;
            this.numUDConstPro.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(239, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 16);
            this.label4.TabIndex = 0;
            this.label4.Text = "期";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(134, 14);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(25, 16);
            this.label7.TabIndex = 0;
            this.label7.Text = "第";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.BackColor = System.Drawing.Color.Black;
            this.btnHelp.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Location = new System.Drawing.Point(1309, 0);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(30, 30);
            this.btnHelp.TabIndex = 112;
            this.btnHelp.TabStop = false;
            this.btnHelp.Text = "？";
            this.btnHelp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FrmDepExpenssList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1340, 657);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnLedgerStatus);
            this.Controls.Add(this.ProgressBar);
            this.Controls.Add(this.lblCellTotal);
            this.Controls.Add(this.dgvMaster);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnEnd);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FrmDepExpenssList";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDepExpenssList_FormClosing);
            this.Load += new System.EventHandler(this.FrmDepExpenssList_Load);
            this.Shown += new System.EventHandler(this.FrmDepExpenssList_Shown);
            this.SizeChanged += new System.EventHandler(this.FrmDepExpenssList_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDepExpenssList_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlPayroll.ResumeLayout(false);
            this.pnlPayroll.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDConstPro)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.Label label1;
        private ProcessManagement.Forms.CustomControls.GroupBoxEx groupBox1;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Starts with 10 designer columns. CreateExpensesColumn replaces the three between the
        /// order amount and the trailing three (indexes 4 to 6) with one column per expense kind,
        /// and there are at least three of these.
        /// </summary>
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvMaster;
        /// <summary>
        /// Holds the fiscal period; its value feeds every query on this screen, and
        /// SetInitnumUDConstPro gives it a range before a value.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numUDConstPro;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Receives the selection average, count and sum from dgvMaster_MouseUp and is emptied on
        /// Leave.
        /// </summary>
        private System.Windows.Forms.Label lblCellTotal;
        /// <summary>
        /// Visible only while DataDisplay runs; DataDisplay sets its Maximum to 10.
        /// </summary>
        private System.Windows.Forms.ProgressBar ProgressBar;
        /// <summary>
        /// Value 0 is the whole-company entry added by SetcmbDepartment; any other value is a
        /// department code.
        /// </summary>
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbDepartment;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Labels here whose names contain "lbl" hold payroll figures; ClearDisplay blanks them and
        /// SetPayrollData fills them.
        /// </summary>
        private System.Windows.Forms.Panel pnlPayroll;
        private System.Windows.Forms.Label lblTotalCalcValue2;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblTotalCalcValue1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label lblTotalCalcValue;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblTotalValue2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblCalcValue2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblCalcValue3;
        private System.Windows.Forms.Label lblTotalValue;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblPayroll;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblCalcValue1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnLedgerStatus;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.Button btnHelp;

        #endregion Windows フォーム デザイナで生成されたコード

        #region "private関数群"

        /// <summary>
        /// 画面の初期表示処理
        /// </summary>
        private void InitFormLoad()
        {
            // The order matters. The spinner needs its range and value before SetcmbDepartment
            // queries departments for that period, and the change handlers are attached only at
            // the end, so the value changes made during start-up do not trigger reloads.
            try
            {
                // Besides setting the button's visibility by permission, this records the current
                // form width.
                SetDisplayObject();

                SetInitnumUDConstPro();

                SetcmbDepartment();

                // InitDataLoad may replace the period with a saved parameter; because handlers are
                // not attached yet, that change does not itself start a reload.
                InitDataLoad();

                SetControlEvent();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}", ex.Message);
            }
        }

        /// <summary>グリッド後半部列インデックス生成</summary>
        /// <param name="dCLHNum">算出基準値</param>
        /// <returns>インデックス値</returns>
        private int GetGridColLatterHalf(int dCLHNum)
        {
            // Adds a negative DCLatterHalf offset to the current column count. With 4 fixed, 3
            // expense and 3 trailing columns (10 in total), GrossProfit (-2) gives 8. It must run
            // after CreateExpensesColumn so the count includes the current expense columns.
            int nColCount = dgvMaster.ColumnCount;
            try
            {
                return nColCount + dCLHNum;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return nColCount;
            }
        }

        /// <summary>
        /// 画面範囲情報 退避
        /// </summary>
        private void SetGridInfo()
        {
            // Saves form width, grid width and every column width.
            // CellSizeChangesWhenChangingScreenSize restores from these, so the saved state is
            // valid only if this runs after the last column rebuild; CreateExpensesColumn calls it
            // as its final step.
            try
            {
                m_FormWidthSize = this.Width;

                DataGridViewEX ThisGrid = dgvMaster;
                m_GridWidthSize = ThisGrid.Width;

                // Cleared first so each entry stays at the same index as its grid column.
                m_CellSize.Clear();
                foreach (var column in dgvMaster.Columns)
                {
                    DataGridViewColumn col = (DataGridViewColumn)column;
                    m_CellSize.Add(col.Width);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}", ex.Message);
            }
        }

        /// <summary>権限により操作ボタンの使用可否設定を行う</summary>
        private void SetDisplayObject()
        {
            try
            {
                // Form width is also recorded in SetGridInfo, which runs later during loading and
                // overwrites this value.
                m_FormWidthSize = this.Width;

                int PersonCode = 0;
                // The ledger-check button is shown only when GetExecutePermission grants the
                // DepCostDetail process; the person code it returns by ref is not used here.
                btnLedgerStatus.Visible = ClsSecurityPermission.GetExecutePermission((int)CommonDefine.ProcName.DepCostDetail, ref PersonCode);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>コントロールイベント設定</summary>
        private void SetControlEvent()
        {
            try
            {
                // Each call adds another subscription, so it must follow a SubControlEvent; two
                // calls in a row would make every change reload twice.
                numUDConstPro.ValueChanged += new EventHandler(numUDConstPro_ValueChanged);
                cmbDepartment.TextChanged += new EventHandler(cmbDepartment_TextChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>コントロールイベント解除</summary>
        private void SubControlEvent()
        {
            try
            {
                // Removing with a new delegate still unsubscribes the existing one, because
                // delegates to the same method on the same instance compare equal; removing a
                // handler that is not attached does nothing.
                numUDConstPro.ValueChanged -= new EventHandler(numUDConstPro_ValueChanged);
                cmbDepartment.TextChanged -= new EventHandler(cmbDepartment_TextChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>台帳一覧作成処理プロセスの起動</summary>
        /// <param name="para_PersonCode">コード</param>
        private void SubProcessExecute(int para_PersonCode = 0)
        {
            try
            {
                // Opens the ledger list for one person in reference mode through the single
                // ConstructionList slot, which means at most one such window at a time.
                bool bMove = false;
                int nSubFormHandleKey = (int)CommonDefine.PreserveKey.ConstructionList;
                FrmLedgerList EditFormHandle = (FrmLedgerList)ClsExcute.SubFormHandleList[nSubFormHandleKey].SubFormHandle;

                if (EditFormHandle != null)
                {
                    // When the open window already shows the requested person it is only brought
                    // forward.
                    if (EditFormHandle.NowPersonCode == para_PersonCode)
                    {
                        EditFormHandle.Activate();
                        return;
                    }

                    // For a different person, TerminatingProcess closes every child window this
                    // screen owns, including the open ledger list. bMove then makes the
                    // replacement open at this screen's desktop location.
                    bMove = true;
                    TerminatingProcess();
                }

                // 実行プロセスを次へ送る
                int nNextPoint = ClsExcute.NextProcess((int)CommonDefine.ProcName.ConstructionList);
                // The reference level and then false (no updates) are appended to the process
                // entry at the index NextProcess returned; the order of these appended values is
                // fixed.
                ClsExcute.ProcControlPara[nNextPoint].IntExecParameter.Add((int)CommonDefine.ReferLevelCode.Refer);
                ClsExcute.ProcControlPara[nNextPoint].BoolExecParameter.Add(false); // 更新不可

                EditFormHandle = new FrmLedgerList();
                // Tagging the slot with this screen's process number is what lets
                // TerminatingProcess on this screen find and close the window.
                ClsExcute.SubFormHandleList[nSubFormHandleKey].ProcessNo = s_CurrentProcessNo;
                ClsExcute.SubFormHandleList[nSubFormHandleKey].SubFormHandle = EditFormHandle;

                EditFormHandle.ExecuteFlg = (int)CommonDefine.ReferLevelCode.Refer;
                EditFormHandle.FirstStartFlg = false;
                // The child starts on this screen's period and department; in per-department mode
                // para_PersonCode is the person from the double-clicked row.
                EditFormHandle.FirstStartPeriod = (int)numUDConstPro.Value;
                int Dep = GetDepartmentCode();
                EditFormHandle.FirstStartDepartmentCode = Dep;
                EditFormHandle.FirstStartPersonCode = para_PersonCode;
                EditFormHandle.ShowInTaskbar = true;       // タスクバーに表示
                // When the child closes, FrmConstructionLedgerListClosed disposes it, frees the
                // slot and pops the process entry pushed above.
                EditFormHandle.FormClosed += new FormClosedEventHandler(FrmConstructionLedgerListClosed);
                EditFormHandle.Show();
                // A replacement window takes this screen's exact desktop location; a first window
                // is placed at the point SetFormPosion returns for this screen's location.
                if (bMove)
                {
                    Point bkPoint = this.DesktopLocation;
                    EditFormHandle.DesktopLocation = bkPoint;
                }
                else
                {
                    EditFormHandle.Location = CommonMotions.SetFormPosion(this.Location);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>台帳一覧の終了処理</summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void FrmConstructionLedgerListClosed(object sender, EventArgs e)
        {
            try
            {
                // Frees the ConstructionList slot filled by SubProcessExecute. Setting ProcessNo
                // to NotExistsPro stops TerminatingProcess from matching it later.
                int nSubFormHandleKey = (int)CommonDefine.PreserveKey.ConstructionList;
                FrmLedgerList EditFormHandle = (FrmLedgerList)ClsExcute.SubFormHandleList[nSubFormHandleKey].SubFormHandle;

                // 子プロセスハンドルを解放
                if (ClsExcute.SubFormHandleList[nSubFormHandleKey].SubFormHandle != null)
                {
                    ClsExcute.SubFormHandleList[nSubFormHandleKey].SubFormHandle.Dispose();
                    ClsExcute.SubFormHandleList[nSubFormHandleKey].SubFormHandle = null;
                    ClsExcute.SubFormHandleList[nSubFormHandleKey].ProcessNo = (int)CommonDefine.ProcName.NotExistsPro;
                }

                // Pops the process entry that SubProcessExecute pushed with NextProcess, then
                // returns focus to this list.
                ClsExcute.BackProcess();
                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>登録済みの全フォームを閉じる</summary>
        private void TerminatingProcess()
        {
            try
            {
                // Visits every slot and acts only on those tagged with this screen's process
                // number.
                for (int nCounter = 0; nCounter < ClsExcute.SubFormHandleList.Length; nCounter++)
                {
                    PreserveSubFormHandle SubHandleRec = ClsExcute.SubFormHandleList[nCounter];
                    if (SubHandleRec.ProcessNo == s_CurrentProcessNo)
                    {
                        // The slot whose index equals this screen's process number is only cleared
                        // and untagged, not closed.
                        if (nCounter == s_CurrentProcessNo)
                        {
                            ClsExcute.SubFormHandleList[nCounter].SubFormHandle = null;
                            ClsExcute.SubFormHandleList[nCounter].ProcessNo = (int)CommonDefine.ProcName.NotExistsPro;
                        }
                        else
                        {
                            if (SubHandleRec.SubFormHandle != null)
                            {
                                // Other tagged slots have their window closed and disposed, and
                                // the slot reference is cleared; their ProcessNo is left as it is
                                // here.
                                SubHandleRec.SubFormHandle.Close();
                                if (SubHandleRec.SubFormHandle != null)
                                {
                                    SubHandleRec.SubFormHandle.Dispose();
                                }

                                ClsExcute.SubFormHandleList[nCounter].SubFormHandle = null;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>グリッドに1レコードを表示する</summary>
        /// <param name="ExecCode">当該コード</param>
        /// <param name="arData">該当部署の台帳レコードリスト</param>
        /// <param name="ino">連番</param>
        /// <param name="TotalArea">合計行退避用</param>
        /// <param name="TargetList">該当部署の全工種別金額退避用</param>
        /// <param name="dtDefaultStart">規定なし時はMinValue</param>
        /// <param name="dtDefaultEnd">規定なし時はMaxValue</param>
        /// <param name="SalaryDB">給与取得用</param>
        /// <param name="LedgerDB">台帳取得用</param>
        /// <param name="CostDB">工事原価明細取得用</param>
        /// <param name="ArrarySalary">全給与ワークテーブル</param>
        /// <param name="ArraryCost">全人件費ワークテーブル</param>
        private void GridDataSet(int ExecCode, ArrayList arData, ref int ino, ref long[] TotalArea, ArrayList TargetList,
            DateTime dtDefaultStart, DateTime dtDefaultEnd, IOMPersonInCharge SalaryDB, IOConstructionLedger LedgerDB, IOCostDataOfPerson CostDB,
            List<SalaryClass> ArrarySalary, List<PersonExpensesCost> ArraryCost)
        {
            try
            {
                DataGridViewEX ThisGrid = dgvMaster;

                ArrayList LocalArrayList = new ArrayList();
                Object[] LocalObject = null;
                Int64 LocalVersion = -1;

                // Collects every record for this code, one per expense kind, and keeps the record
                // with the largest summed ordered amount as the source of the row's name and
                // amounts. For sums 500 and 800 the 800 record is used; ties keep the first
                // record, and LocalVersion starts at -1, so a zero sum is still chosen.
                // CreateRowBlock passes only codes taken from arData.
                foreach (Object[] oo in arData)
                {
                    if (CommonMotions.cnvInt(oo[(int)DBGetData.DepartmentCode]) == ExecCode)
                    {
                        LocalArrayList.Add(oo);
                        Int64 TempVersion = CommonMotions.cnvLong(oo[(int)DBGetData.OrdersDecisionprice]);
                        if (LocalVersion < TempVersion)
                        {
                            LocalObject = oo;
                            LocalVersion = TempVersion;
                        }
                    }
                }

                // Sized to the DBGetData count so it can be indexed by the same enum. Only slots 3
                // to 6 (ordered amount, total payment, gross and net profit) are filled; the other
                // slots stay 0, which matters for the Sum check below.
                long[] RecValue = new long[System.Enum.GetNames(typeof(DBGetData)).Length];
                for (int ino1 = (int)DBGetData.OrdersDecisionprice; ino1 <= (int)DBGetData.NetProfit; ino1++)
                {
                    RecValue[ino1] = CommonMotions.cnvLong(LocalObject[ino1]);
                }

                // With the combo at 0 the row code is a department and PersonCode stays 0;
                // otherwise the combo supplies the department and the row code is a person.
                int DepCode = this.GetDepartmentCode();
                int PersonCode = 0;

                if (DepCode == 0)
                {
                    DepCode = CommonMotions.cnvInt(LocalObject[(int)DBGetData.DepartmentCode]);
                }
                else
                {
                    PersonCode = CommonMotions.cnvInt(LocalObject[(int)DBGetData.DepartmentCode]);
                }

                // 人件費算出
                Int32 Year = (Int32)numUDConstPro.Value;

                // 人件費
                Int64 nMonthCost = 0;

                // 担当者給与
                Int64 nMonthSalary = 0;

                // 担当外収益
                Int64 nOutCharge = 0;

                // PersonCode 0 totals cost and salary for the whole department. Otherwise only
                // entries matching both the department and that person are taken from the
                // in-memory lists built once by DataDisplay.
                if (PersonCode == 0)
                {
                    // 担当者人件費取得
                    nMonthCost = ArraryCost.Where(x => x.DepartmentCode == DepCode).Sum(x => x.CostValue.Sum());

                    // 担当者給与取得
                    nMonthSalary = ArrarySalary.Where(x => x.DepartmentCode == DepCode).Sum(y => y.SalaryValue);

                    // 担当外収益
                    CommonLedgerData.ProfitGeneral(LedgerDB, Year, DepCode, 0, ref nOutCharge);
                }
                else
                {
                    // 担当者人件費取得
                    nMonthCost = ArraryCost.Where(x =>
                                        x.DepartmentCode == DepCode
                                        && x.PersonCode == PersonCode).Sum(x => x.CostValue.Sum());

                    // 給与取得
                    nMonthSalary = ArrarySalary.Where(x => x.DepartmentCode == DepCode && x.PersonCode == PersonCode).Sum(y => y.SalaryValue);

                    // Out-of-charge profit for this person in this department is returned by ref
                    // into nOutCharge.
                    CommonLedgerData.ProfitGeneral(LedgerDB, Year, DepCode, PersonCode, ref nOutCharge);
                }

                // Personnel cost raises total payment and lowers gross and net profit. Example:
                // total payment 1,000,000, gross 300,000, net 200,000 and cost 50,000 become
                // 1,050,000, 250,000 and 150,000.
                RecValue[(int)DBGetData.TotalPayment] += nMonthCost; // 総支払額
                RecValue[(int)DBGetData.GrossProfit] -= nMonthCost; // 粗利
                RecValue[(int)DBGetData.NetProfit] -= nMonthCost; // 純利益

                // 担当者給与差額
                Int64 nPersonChgDiff = nMonthSalary - nOutCharge;
                // Net profit also loses salary minus out-of-charge profit. Salary 400,000 and
                // out-of-charge profit 100,000 take another 300,000 off, and a negative difference
                // raises net profit.
                RecValue[(int)DBGetData.NetProfit] -= nPersonChgDiff;

                // Two auxiliary amounts are filled by ref and their sum is added back to net
                // profit; SetPayrollData shows the same two amounts separately.
                int[] SubProfit = new int[2];
                CommonLedgerData.GetPersonAuxiliaryCostValue(Year, DepCode, PersonCode, ref SubProfit);
                RecValue[(int)DBGetData.NetProfit] += SubProfit.Sum();

                if (PersonCode == 0)
                {
                    // A department row whose four amounts sum to zero, such as all zero, is
                    // neither added nor counted in the totals. Person rows are added even when
                    // every amount is zero.
                    if (RecValue.Sum() == 0)
                    {
                        return;
                    }
                }

                // 行索引準備
                int ThisRow = ThisGrid.Rows.Add(1);

                ThisGrid.Rows[ThisRow].Cells[(int)DCFirstHalf.SelectionCode].Value = LocalObject[(int)DBGetData.DepartmentCode];
                // ino is raised only after a row is really added, so skipped departments leave no
                // gap in the numbering.
                ThisGrid.Rows[ThisRow].Cells[(int)DCFirstHalf.No].Value = ino++;
                ThisGrid.Rows[ThisRow].Cells[(int)DCFirstHalf.SelectionName].Value = CommonMotions.cnvString(LocalObject[(int)DBGetData.DepartmentString]);
                // "#,0" shows zero as "0" and negatives with a leading minus, such as "-1,234".
                ThisGrid.Rows[ThisRow].Cells[(int)DCFirstHalf.OrdersDecisionPrice].Value = RecValue[(int)DBGetData.OrdersDecisionprice].ToString("#,0");
                // The trailing columns are found from the end through GetGridColLatterHalf because
                // the number of expense columns before them varies.
                ThisGrid.Rows[ThisRow].Cells[GetGridColLatterHalf((int)DCLatterHalf.TotalPayment)].Value = RecValue[(int)DBGetData.TotalPayment].ToString("#,0");
                ThisGrid.Rows[ThisRow].Cells[GetGridColLatterHalf((int)DCLatterHalf.GrossProfit)].Value = RecValue[(int)DBGetData.GrossProfit].ToString("#,0");
                ThisGrid.Rows[ThisRow].Cells[GetGridColLatterHalf((int)DCLatterHalf.NetProfit)].Value = RecValue[(int)DBGetData.NetProfit].ToString("#,0");

                // Every named expense column starts at 0, so a kind with no record shows 0 instead
                // of blank. Padding columns have an empty header and stay blank.
                for (int ii = 0; ii < m_ExpList.Count; ii++)
                {
                    int nCellIndex = (Int32)DCFirstHalf.OrdersDecisionPrice + (ii + 1);      // 列インデックス

                    if (ThisGrid.Columns[nCellIndex].HeaderText.Length >= 1)
                    {
                        ThisGrid.Rows[ThisRow].Cells[nCellIndex].Value = 0;
                    }
                }

                // Each record's expense value goes into the column whose position in m_ExpList
                // matches its kind code. nSeq counts from 1, so the first kind lands in column 4
                // and the third in column 6.
                foreach (object[] oa in LocalArrayList)
                {
                    int NameCode = CommonMotions.cnvInt(oa[(int)DBGetData.ExpCode]);
                    int ExpValue = CommonMotions.cnvInt(oa[(int)DBGetData.ExpValue]);

                    int nSeq = 0;

                    foreach (var kvp in m_ExpList)
                    {
                        nSeq++;

                        // A matching key with an empty header (padding, key 0) is passed over and
                        // the search continues.
                        if (kvp.Key == NameCode)
                        {
                            int nCellIndex = (Int32)DCFirstHalf.OrdersDecisionPrice + nSeq;      // 列インデックス

                            if (ThisGrid.Columns[nCellIndex].HeaderText.Length >= 1)
                            {
                                ThisGrid.Rows[ThisRow].Cells[nCellIndex].Value = ExpValue.ToString("#,0");

                                // 合計行
                                TotalArea[nCellIndex] += ExpValue;

                                // Stops at the first match; apart from padding, m_ExpList keys are
                                // unique because GetExpensesList skips duplicates.
                                break;
                            }
                        }
                    }
                }

                // Totals accumulate by grid column index, so TotalArea must be at least
                // ColumnCount long; DataDisplay sizes it from ColumnCount after the columns are
                // rebuilt.
                TotalArea[(Int32)DCFirstHalf.OrdersDecisionPrice] += RecValue[(int)DBGetData.OrdersDecisionprice];                          // 受注金額集計
                TotalArea[GetGridColLatterHalf((int)DCLatterHalf.TotalPayment)] += RecValue[(int)DBGetData.TotalPayment];       // 総支払額
                TotalArea[GetGridColLatterHalf((int)DCLatterHalf.GrossProfit)] += RecValue[(int)DBGetData.GrossProfit];                   // 粗利
                TotalArea[GetGridColLatterHalf((int)DCLatterHalf.NetProfit)] += RecValue[(int)DBGetData.NetProfit];                      // 純利益

                GC.Collect();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>期 の 初期化 最小値 最大値 設定</summary>
        private void SetInitnumUDConstPro()
        {
            try
            {
                // 最小最大値取り込み
                int iLFrom = 0;
                int iLTo = 0;
                // Both bounds are returned by ref.
                CommonMotions.GetPeriodYearMinMax(ref iLFrom, ref iLTo);

                // Minimum and Maximum are set before Value because NumericUpDown throws when Value
                // falls outside the current range.
                numUDConstPro.Minimum = iLFrom;
                numUDConstPro.Maximum = iLTo;

                numUDConstPro.Value = CommonMotions.GetPeriodYear();

                // count title
                CommonMotions.SetSerchTitle(label2, label7, numUDConstPro, label4);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>一覧表の　初回検索</summary>
        private void InitDataLoad()
        {
            try
            {
                int ProcStckPnt = ClsExcute.GetNowProcessPoint();

                // A period saved in the current process entry's first StringSaveParameter
                // overrides the default period; with none saved, the default from
                // SetInitnumUDConstPro stays.
                if (ClsExcute.ProcControlPara[ProcStckPnt].StringSaveParameter.Count > 0)
                {
                    numUDConstPro.Value = CommonMotions.cnvInt(ClsExcute.ProcControlPara[ProcStckPnt].StringSaveParameter[0]);
                }

                DataDisplay();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 担当部署リスト作成
        /// </summary>
        private void SetcmbDepartment()
        {
            IOMDepartment pIODepartment = new IOMDepartment();
            try
            {
                // The selection is remembered before rebinding and restored afterwards, so a
                // period change keeps the same department when it still exists.
                int beforeDepartmentCode = CommonMotions.cnvInt(cmbDepartment.SelectedValue);
                int iPeriod = (int)numUDConstPro.Value;               // 会計期

                StringBuilder strSQL = new StringBuilder();
                CommonMotions.CreateDepCombBoxSQL(ref strSQL, iPeriod, false, false, true);

                ArrayList arData = new ArrayList();
                bool bRet = pIODepartment.ExecuteReader(strSQL.ToString(), ref arData);
                // If the read fails the combo keeps its previous items and selection.
                if (bRet == false)
                {
                    return;
                }

                List<KeyValuePair<int, string>> GridList = new List<KeyValuePair<int, string>>();
                // Entry 0 is the whole-company choice; code 0 switches DataDisplay and GridDataSet
                // to department rows.
                GridList.Add(new KeyValuePair<int, string>(0, "　全　社　"));
                foreach (Object[] oo in arData)
                {
                    KeyValuePair<int, string> GridList1 = new KeyValuePair<int, string>(CommonMotions.cnvInt(oo[0]), CommonMotions.cnvString(oo[1]));
                    GridList.Add(GridList1);
                }

                // DataSource is detached before Items.Clear, since a bound ComboBox does not allow
                // its Items to be cleared.
                cmbDepartment.DataSource = null;
                cmbDepartment.Items.Clear();
                cmbDepartment.Text = "";
                ComboBoxAction.InitDataSetCombBox(cmbDepartment, GridList);
                cmbDepartment.SelectedValue = beforeDepartmentCode;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // The connection is closed in finally, so it is released even after a failed read.
                pIODepartment.close();
                pIODepartment = null;
            }
        }

        /// <summary>担当部署取得</summary>
        /// <returns>コード</returns>
        private int GetDepartmentCode()
        {
            try
            {
                // Any exception returns 0, which callers treat as the whole-company choice.
                return CommonMotions.cnvInt(cmbDepartment.SelectedValue);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}", ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 画面サイズの変更に伴うセルサイズ変更
        /// </summary>
        /// <param name="bNormal">true:標準 false:最大化</param>
        private void CellSizeChangesWhenChangingScreenSize(bool bNormal)
        {
            // In the normal state the widths saved by SetGridInfo are restored unchanged. In the
            // maximized state the grid's growth is shared evenly: from 1330 to 1890 wide with 9
            // visible columns, 560 / 9 = 62 by integer division is added to every column, hidden
            // ones included. Shrinking is clamped to no change.
            try
            {
                DataGridViewEX ThisGrid = dgvMaster;

                int nSizeRate = 0;
                if (!bNormal)
                {
                    int nVisibleCount = 0;
                    int nSizeCount = 0;
                    int nInvisibleWidthSum = 0;
                    for (int ino = 0; ino < m_CellSize.Count; ino++)
                    {
                        nSizeCount += m_CellSize[ino];
                        if (ThisGrid.Columns[ino].Visible)
                        {
                            nVisibleCount++;
                        }
                        else
                        {
                            nInvisibleWidthSum += m_CellSize[ino];
                        }
                    }

                    int nColWidthDiff = ThisGrid.Width - m_GridWidthSize;
                    if (nColWidthDiff < 1)
                    {
                        nColWidthDiff = 0;
                    }

                    // Integer division drops the remainder, so up to nVisibleCount - 1 pixels of
                    // the extra width stay unused.
                    nSizeRate = nColWidthDiff / nVisibleCount;
                }

                for (int ino = 0; ino < ThisGrid.ColumnCount; ino++)
                {
                    // m_CellSize must have an entry for every current column, which holds when
                    // SetGridInfo ran after the last column rebuild.
                    ThisGrid.Columns[ino].Width = m_CellSize[ino] + nSizeRate;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 指定行に色をセットします
        /// </summary>
        /// <param name="CurRow">行Obj</param>
        /// <param name="BackColor">背景色</param>
        /// <param name="ForeColor">文字色</param>
        private void SetRowColor(DataGridViewRow CurRow, System.Drawing.Color BackColor, System.Drawing.Color ForeColor)
        {
            try
            {
                DataGridViewEX ThisGrid = dgvMaster;
                // Colours are written into each cell's own style, which overrides the grid's
                // default and alternating row styles until reset.
                for (int ii = 0; ii < ThisGrid.ColumnCount; ii++)
                {
                    CurRow.Cells[ii].Style.BackColor = BackColor;
                    CurRow.Cells[ii].Style.ForeColor = ForeColor;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 選択行に色をセットします
        /// </summary>
        /// <param name="CurrentRow">インデクス</param>
        private void SelectRowChangeColor(int CurrentRow)
        {
            try
            {
                // 選択行
                DataGridViewRow CurRow = dgvMaster.Rows[CurrentRow];
                SetRowColor(CurRow, s_RowSelectBackColor, s_RowSelectForeColor);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 色を戻す
        /// </summary>
        /// <param name="CurrentRow">インデクス</param>
        private void DefaultRowChangeColor(int CurrentRow)
        {
            try
            {
                DataGridViewEX ThisGrid = dgvMaster;
                // Indexes past the last row, left over after a reload, are ignored.
                if (CurrentRow >= ThisGrid.RowCount) return;

                // 選択行
                DataGridViewRow CurRow = ThisGrid.Rows[CurrentRow];

                Color BackColor = Color.White;
                Color ForeColor = Color.Black;

                // Odd rows take the alternating style (light green) and even rows the default row
                // style, matching the grid's own alternation; row 3 returns to the alternating
                // colour.
                if ((CurrentRow % 2) != 0)
                {
                    BackColor = ThisGrid.AlternatingRowsDefaultCellStyle.BackColor;
                    ForeColor = ThisGrid.AlternatingRowsDefaultCellStyle.ForeColor;
                }
                else
                {
                    BackColor = ThisGrid.RowsDefaultCellStyle.BackColor;
                    ForeColor = ThisGrid.RowsDefaultCellStyle.ForeColor;
                }

                SetRowColor(CurRow, BackColor, ForeColor);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>プログレスバー 表示 スタイル</summary>
        /// <remarks>
        ///   検索・登録・更新・削除  Trueで表示風景 Falseで通常風景
        /// </remarks>
        /// <param name="bDisp">true：プログレスバー false：抹消</param>
        private void DisplayControlProgressBar(bool bDisp)
        {
            try
            {
                // Finish is hidden and ledger-check and the selectors disabled while loading, so
                // no new load or window starts partway through.
                ProgressBar.Visible = bDisp;
                // Value is reset to 0 each time; the caller sets Maximum.
                ProgressBar.Minimum = 0;
                ProgressBar.Value = 0;
                btnEnd.Visible = !bDisp;
                btnLedgerStatus.Enabled = !bDisp;
                numUDConstPro.Enabled = !bDisp;
                cmbDepartment.Enabled = !bDisp;

                // Repaints now, because the load that follows runs on the UI thread without
                // handing control back to the message loop.
                this.Update();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>画面の入力欄をクリアする</summary>
        private void ClearDisplay()
        {
            try
            {
                foreach (Control ct in pnlPayroll.Controls)
                {
                    // Only panel labels whose names contain "lbl" are blanked, so caption labels
                    // such as label6 keep their text.
                    if (ct.Name.IndexOf("lbl") >= 0)
                    {
                        ct.Text = String.Empty;
                    }
                }

                dgvMaster.Rows.Clear();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 一覧表の　デスプレイ
        /// </summary>
        private void DataDisplay()
        {
            // Three data-access objects are created up front and closed in finally on every path.
            IOConstructionLedger LedgerDB = new IOConstructionLedger();
            IOMPersonInCharge SalaryDB = new IOMPersonInCharge();
            IOCostDataOfPerson CostDB = new IOCostDataOfPerson();
            DataGridViewEX ThisGrid = dgvMaster;
            ProgressBar PrgBar = ProgressBar;

            int dataIndex = 0;

            try
            {
                ThisGrid.SuspendLayout();

                // Rows are cleared before the columns change, so the column rebuild never works on
                // filled rows.
                ThisGrid.Rows.Clear();

                // 表示する期
                int iCarryDate = (int)numUDConstPro.Value;

                // 経費の見出し
                GetExpensesList(iCarryDate, CommonMotions.cnvInt(cmbDepartment.SelectedValue));

                // Columns are rebuilt before anything reads ColumnCount, because
                // GetGridColLatterHalf and both totals arrays depend on the final count.
                CreateExpensesColumn();

                // プログレスバー
                DisplayControlProgressBar(true);
                // Maximum is 10 steps: four below, one after the main query and two per
                // CreateRowBlock call. When both blocks run the bar ends at 9.
                PrgBar.Maximum = 10;

                // 当期に在籍してる人
                ArrayList TempArray = new ArrayList();
                // TempArray is filled for the period and the selected department. It is then
                // reused by the salary and cost steps, the payroll panel and CreateRowBlock's
                // filter.
                CommonLedgerData.GetPersonInDepartment(iCarryDate, GetDepartmentCode(), 0, ref TempArray);

                PrgBar.Value++;
                PrgBar.Update();

                // 給与計算
                List<SalaryClass> AllSalaryClass = new List<SalaryClass>();
                // Salary and cost lists are built once for everyone, so GridDataSet only filters
                // them in memory for each row.
                CommonLedgerData.GetElapsedSalaryAll(SalaryDB, iCarryDate, ref TempArray, ref AllSalaryClass);

                PrgBar.Value++;
                PrgBar.Update();

                // 人件費計算
                List<PersonExpensesCost> AllPersList = new List<PersonExpensesCost>();
                CommonLedgerData.GetPersonExpensesCostValueAll(CostDB, iCarryDate, TempArray, AllSalaryClass, ref AllPersList);

                PrgBar.Value++;
                PrgBar.Update();

                // 人件費表示
                SetPayrollData(TempArray, LedgerDB, AllSalaryClass);

                PrgBar.Value++;
                PrgBar.Update();

                // Combo 0 builds department rows; any other code builds person rows for that
                // department.
                int Dmode = 0;

                // 全社 → 部署別 / 部署指定 → 担当者別
                if (CommonMotions.cnvInt(cmbDepartment.SelectedValue) == 0)
                {
                    Dmode = (int)DispDataTypeCode.AllTotal;
                }
                else
                {
                    Dmode = (int)DispDataTypeCode.Department;
                }

                StringBuilder strSQL = new StringBuilder();

                switch (Dmode)
                {
                    case (int)DispDataTypeCode.AllTotal:
                        CreateSQL(ref strSQL, true); // 部署別
                        break;

                    case (int)DispDataTypeCode.Department:
                        CreateSQL(ref strSQL, false); // 担当者別
                        break;
                }

                ArrayList arData = new ArrayList();
                // A failed main query returns early; finally still pads the grid and restores the
                // controls.
                bool bRet = LedgerDB.ExecuteReader(strSQL.ToString(), ref arData);
                if (bRet == false)
                {
                    return;
                }

                PrgBar.Value++;
                PrgBar.Update();

                // dataIndex takes the record count of the main query.
                dataIndex = arData.Count;

                // 列数
                Int32 ColCount = ThisGrid.ColumnCount;
                // One total per grid column, indexed like the grid, for the current block.
                long[] TotAreaR = new long[ColCount];
                Array.Clear(TotAreaR, 0, TotAreaR.Length);

                DateTime dtDefaultStart = ProcessManagement.Common.CommonMotions.GetOpeningEndDate(iCarryDate, true);
                DateTime dtDefaultEnd = ProcessManagement.Common.CommonMotions.GetOpeningEndDate(iCarryDate, false);

                // ino is shared by both blocks, so numbering continues from the current rows into
                // the deleted or departed rows.
                int ino = 1;
                if (arData.Count >= 1)
                {
                    // The current block (IncumbentsFlg true) adds into TotAreaR and gets its own
                    // subtotal row.
                    CreateRowBlock(Dmode, arData, ref ino, ref TotAreaR, TempArray, dtDefaultStart, dtDefaultEnd, true,
                        SalaryDB, LedgerDB, CostDB, AllSalaryClass, AllPersList);
                }

                // arData is cleared so the second query can reuse it.
                arData.Clear();

                // Deleted departments or departed persons total into TotAreaG, giving their block
                // a separate subtotal before it is folded into the grand total.
                Int64[] TotAreaG = new Int64[ColCount];
                this.GetType2DeleteData(LedgerDB, Dmode, ref arData);

                if (arData.Count > 0)
                {
                    CreateRowBlock(Dmode, arData, ref ino, ref TotAreaG, TempArray, dtDefaultStart, dtDefaultEnd, false,
                        SalaryDB, LedgerDB, CostDB, AllSalaryClass, AllPersList);

                    // 合計作成 廃止分も加算する
                    for (int i102 = 0; i102 < TotAreaR.Length; i102++)
                    {
                        // A current 5,000,000 and a deleted 1,200,000 in the order column give a
                        // grand total of 6,200,000.
                        TotAreaR[i102] += TotAreaG[i102];
                    }
                }

                // 合計行 作成
                int ThisRow = ThisGrid.Rows.Add(1);
                // The grand-total title comes from s_TotalTitleArray2 in both modes; its AllTotal
                // entry has the same text as in s_TotalTitleArray1.
                ThisGrid.Rows[ThisRow].Cells[(int)DCFirstHalf.SelectionName].Value = s_TotalTitleArray2[(int)RowTitleNum.AllTotal];
                SetRowColor(ThisGrid.Rows[ThisRow], s_RowTotalBackColor, s_RowTotalForeColor);
                // Only columns with a header get a total, so padding expense columns stay blank.
                for (int ii = (Int32)DCFirstHalf.OrdersDecisionPrice; ii < ThisGrid.ColumnCount; ii++)
                {
                    if (ThisGrid.Columns[ii].HeaderText.Length >= 1)
                    {
                        ThisGrid.Rows[ThisRow].Cells[ii].Value = TotAreaR[ii].ToString("#,0");
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // This runs even after an early return or an exception. Past s_MaxInitLineCount
                // rows, columns become sortable. Otherwise blank rows are added until the grid
                // holds that many rows.
                if (CommonDefine.s_MaxInitLineCount < ThisGrid.RowCount)
                {
                    foreach (var column in ThisGrid.Columns)
                    {
                        DataGridViewColumn col = (DataGridViewColumn)column;
                        col.SortMode = DataGridViewColumnSortMode.Automatic;
                    }
                }
                else
                {
                    // RowCount grows by the shortfall, so the grid ends at exactly
                    // s_MaxInitLineCount rows; an equal count adds none.
                    ThisGrid.RowCount += (CommonDefine.s_MaxInitLineCount - ThisGrid.RowCount);
                }

                LedgerDB.close();
                LedgerDB = null;

                SalaryDB.close();
                SalaryDB = null;

                CostDB.close();
                CostDB = null;

                ThisGrid.ResumeLayout();

                // Re-enables the selectors and Finish even after an early return or an error.
                DisplayControlProgressBar(false);
            }
        }

        /// <summary>検索項目 ブロック 表示</summary>
        /// <param name="DispType">検索項目（明細：集計）</param>
        /// <param name="arData">台帳レコードリスト</param>
        /// <param name="ino">連番</param>
        /// <param name="TotalArea">合計行用集計値</param>
        /// <param name="TargetList">在籍者リスト</param>
        /// <param name="dtDefaultStart">規定なし時はMinValue</param>
        /// <param name="dtDefaultEnd">規定なし時はMaxValue</param>
        /// <param name="IncumbentsFlg">在職者退職者の集計が別れる</param>
        /// <param name="SalaryDB">給与取得用</param>
        /// <param name="LedgerDB">台帳取得用</param>
        /// <param name="CostDB">工事原価明細取得用</param>
        /// <param name="ArrarySalary">全給与ワークテーブル</param>
        /// <param name="ArraryCost">全人件費ワークテーブル</param>
        private void CreateRowBlock(int DispType, ArrayList arData, ref int ino, ref long[] TotalArea, ArrayList TargetList,
            DateTime dtDefaultStart, DateTime dtDefaultEnd, bool IncumbentsFlg,
            IOMPersonInCharge SalaryDB, IOConstructionLedger LedgerDB, IOCostDataOfPerson CostDB,
            List<SalaryClass> ArrarySalary, List<PersonExpensesCost> ArraryCost)
        {
            DataGridViewEX ThisGrid = dgvMaster;
            ProgressBar PrgBar = ProgressBar;
            try
            {
                // Records are grouped by their first column, a department or person code, and each
                // group yields at most one grid row through GridDataSet.
                foreach (var grp in arData.Cast<object[]>().GroupBy(y => CommonMotions.cnvInt(y[(int)DBGetData.DepartmentCode])).ToArray())
                {
                    int nKeyCode = CommonMotions.cnvInt(grp.Key);
                    // Codes below 1 are skipped.
                    if (nKeyCode >= 1)
                    {
                        int TargetColNum = -1;
                        // Department codes are matched against column 0 of the people list and
                        // person codes against column 1, so only codes in the period's people list
                        // get a row.
                        if (DispType == (Int32)DispDataTypeCode.AllTotal)
                        {
                            TargetColNum = (Int32)DBGetData.DepartmentCode;
                        }
                        else
                        {
                            TargetColNum = 1;   // 担当者コード
                        }

                        int nRecCount = TargetList.Cast<object[]>().Where(x => CommonMotions.cnvInt(x[TargetColNum]) == nKeyCode).Count();
                        if (nRecCount >= 1)
                        {
                            // The full arData is passed; GridDataSet filters it by nKeyCode itself
                            // and adds into TotalArea.
                            GridDataSet(nKeyCode, arData, ref ino, ref TotalArea, TargetList, dtDefaultStart, dtDefaultEnd,
                                SalaryDB, LedgerDB, CostDB, ArrarySalary, ArraryCost);
                        }
                    }
                }

                // The name column header is relabelled for the current mode from GridColumnHeader.
                ThisGrid.Columns[2].HeaderText = GridColumnHeader[DispType];

                PrgBar.Value += 1;
                PrgBar.Update();

                int Dep = GetDepartmentCode();

                // A subtotal row is added whenever the block had records, even if every group was
                // filtered out, in which case it shows zeros.
                if (arData.Count > 0)
                {
                    // 合計行
                    int ThisRow = ThisGrid.Rows.Add(1);

                    if (DispType == (Int32)DispDataTypeCode.AllTotal)
                    {
                        // The title depends on the mode and on whether this is the current or the
                        // deleted or departed block.
                        if (IncumbentsFlg)
                        {
                            ThisGrid.Rows[ThisRow].Cells[(int)DCFirstHalf.SelectionName].Value = s_TotalTitleArray1[(int)RowTitleNum.Incumbents];
                        }
                        else
                        {
                            ThisGrid.Rows[ThisRow].Cells[(int)DCFirstHalf.SelectionName].Value = s_TotalTitleArray1[(int)RowTitleNum.Retiree];
                        }
                    }
                    else
                    {
                        if (IncumbentsFlg)
                        {
                            ThisGrid.Rows[ThisRow].Cells[(int)DCFirstHalf.SelectionName].Value = s_TotalTitleArray2[(int)RowTitleNum.Incumbents];
                        }
                        else
                        {
                            ThisGrid.Rows[ThisRow].Cells[(int)DCFirstHalf.SelectionName].Value = s_TotalTitleArray2[(int)RowTitleNum.Retiree];
                        }
                    }

                    SetRowColor(ThisGrid.Rows[ThisRow], s_RowTotalBackColor, s_RowTotalForeColor);
                    // Each block gets its own TotalArea from DataDisplay, so the subtotal covers
                    // only this block.
                    for (int ii = (Int32)DCFirstHalf.OrdersDecisionPrice; ii < ThisGrid.ColumnCount; ii++)
                    {
                        if (ThisGrid.Columns[ii].HeaderText.Length >= 1)
                        {
                            ThisGrid.Rows[ThisRow].Cells[ii].Value = TotalArea[ii].ToString("#,0");
                        }
                    }
                }

                // A blank separator row always follows the block, including when it had no
                // records.
                ThisGrid.Rows.Add();

                PrgBar.Value += 1;
                PrgBar.Update();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>SQL作成</summary>
        /// <param name="strSQL">SQL応答域</param>
        /// <param name="bDepartment">true：部署単位 false：技術者単位</param>
        /// <param name="bExistsFlg">退職を集計に含めるのはfalse</param>
        private void CreateSQL(ref StringBuilder strSQL, bool bDepartment = true, bool bExistsFlg = true)
        {
            try
            {
                // The non-ordered status code is found by its display text. First throws if no
                // status has that exact text, and the catch then logs and returns with strSQL
                // still empty.
                int NonOrderCode = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key;

                int Dep = CommonMotions.cnvInt(cmbDepartment.SelectedValue);

                // CompDate or EndDate values equal to DateTime.MinValue are swapped for MaxValue
                // inside the query, so an unset end date counts as open-ended.
                string dt0 = DateTime.MinValue.ToShortDateString();
                string dt6 = DateTime.MaxValue.ToShortDateString();

                int Wyear = (int)numUDConstPro.Value;

                // The period's opening and closing dates bound every overlap test below.
                DateTime s_WorkMonthOfPreviousMonth = CommonMotions.GetOpeningEndDate(Wyear, true);
                DateTime s_WorkMonthEndMonth = CommonMotions.GetOpeningEndDate(Wyear, false);

                string s_strWorkMonthOfPreviousMonth = s_WorkMonthOfPreviousMonth.ToShortDateString();
                string s_strWorkMonthEndMonth = s_WorkMonthEndMonth.ToShortDateString();

                // Three code, name and display-order columns are selected first, by department or
                // by person; DBGetData relies on this order.
                strSQL.Append(@"SELECT");

                if (bDepartment == true)
                {
                    strSQL.Append(@" D.DepartmentCode");
                    strSQL.Append(@", D.DepartmentString");
                    strSQL.Append(@", D.DISPLAYORDER AS DISPLAYORDER");
                }
                else
                {
                    strSQL.Append(@" C.PersonCode");
                    strSQL.Append(@", C.PersonName");
                    strSQL.Append(@", C.DISPLAYORDER AS DISPLAYORDER");
                }

                strSQL.Append(@", SUM(A.ORDERSDECISIONPRICE)");
                strSQL.Append(@", SUM(A.TOTALPAYMENT)");
                strSQL.Append(@", SUM(A.GROSSPROFIT)");
                strSQL.Append(@", SUM(A.NETPROFIT)");
                // The class flag is a literal constant, identical on every record.
                strSQL.AppendFormat(@", {0} As EMPLOYEECLASSFLG", (int)CommonDefine.EmployeeClass.Control);

                strSQL.Append(@", F.SeqNo As ExpSeqNo");
                strSQL.Append(@", F.NameCode As ExpCode");
                strSQL.Append(@", F.ExpensesRaito As ExpRaito");
                strSQL.Append(@", SUM(F.ExpensesValue) AS ExpValue");
                strSQL.Append(@", G.NameString");
                strSQL.Append(@", G.DisplayOrder");

                strSQL.Append(@" FROM");
                strSQL.Append(@" (Select DepartmentCode");
                strSQL.Append(@"       , DisplayOrder");
                strSQL.Append(@"       , DepartmentString");
                strSQL.Append(@"       , StartDate");

                strSQL.AppendFormat(@", Case WHEN DATE(CompDate) = DATE('{0}') Then DATE('{1}')", dt0, dt6);
                strSQL.Append(@"             Else DATE(CompDate) End As CompDate");

                strSQL.Append(@"       , DeleteFlg");
                strSQL.Append(@"       From departmentmaster) As D");

                strSQL.Append(" INNER JOIN(Select PersonCode");
                strSQL.Append("                  , StartDate");
                strSQL.AppendFormat("            , Case WHEN DATE(CompDate) = DATE('{0}') Then DATE('{1}')", dt0, dt6);
                strSQL.Append("                         Else DATE(CompDate) End As CompDate");
                strSQL.Append("                  , DepartmentCode");
                strSQL.Append("                  , DepartmentName");
                strSQL.Append("                 From chgchargedep) As ChgDep");
                strSQL.Append("        On ChgDep.DepartmentCode = D.DepartmentCode");
                // An assignment counts if it overlaps the period: it starts on or before the
                // period end and ends on or after the period start, so one ending on the period's
                // first day still matches.
                strSQL.AppendFormat("  And(DATE(ChgDep.StartDate) <= DATE('{0}')", s_strWorkMonthEndMonth);
                strSQL.AppendFormat("  And DATE('{0}') <= DATE(ChgDep.CompDate))", s_strWorkMonthOfPreviousMonth);

                strSQL.Append(@" INNER JOIN(Select PersonCode");
                strSQL.Append(@"                , DisplayOrder");
                strSQL.Append(@"                , PersonName");
                strSQL.Append(@"                , StartDate");
                strSQL.AppendFormat(@"          , Case WHEN DATE(EndDate) = DATE('{0}') Then DATE('{1}')", dt0, dt6);
                strSQL.Append(@"                       Else DATE(EndDate) End As EndDate");
                strSQL.Append(@"                , EmployeeClassFlg");
                strSQL.Append(@"                , LedgerFlg");
                strSQL.Append(@"                , DeleteFlg");
                strSQL.Append(@"             From PERSONINCHARGEMASTER) AS C");
                strSQL.Append(@"       ON C.PersonCode = ChgDep.PersonCode");
                // Only persons whose LedgerFlg marks them as ledger persons are joined.
                strSQL.AppendFormat(@" AND C.LedgerFlg = {0}", (int)CommonDefine.TargetPerson.LedgerPerson);

                // LEFT JOINs from here on keep persons and departments without constructions;
                // their summed amounts come back null.
                strSQL.Append(@" LEFT JOIN CONSTRUCTIONBASEINFO AS B");
                strSQL.Append(@"        ON B.CONSTRUCTIONPERSONCODE = C.PERSONCODE");
                strSQL.Append(@"        AND B.ConstrDepCode = D.DepartmentCode");

                // Constructions are filtered either by construction period or by construction
                // year, as BasePeriodYear decides.
                if (CommonMotions.BasePeriodYear() == true)
                {
                    strSQL.AppendFormat(@" AND B.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                }
                else
                {
                    strSQL.AppendFormat(@" AND B.ConstructionYear = {0}", numUDConstPro.Value);
                }

                // These exclusions are in the ON clause, so non-ordered and order-scheduled
                // constructions drop out of the sums without removing the person's row.
                strSQL.AppendFormat(@" AND B.CONSTRUCTIONSTATUSFLG != {0}", NonOrderCode);
                strSQL.AppendFormat(@" AND B.TyingFlg != {0}", (int)CommonDefine.TyingFlg.OrderScheduled);

                strSQL.Append(@" LEFT JOIN constructionbaseinfodetail AS E");
                strSQL.Append(@"       On E.ConstructionCode = B.ConstructionCode");
                strSQL.AppendFormat("       And E.DetailNo = {0}", (int)CommonDefine.DetailNumber.ConstructionOrderAmount);

                strSQL.Append(@" LEFT JOIN CONSTRUCTIONLEDGER AS A");
                strSQL.Append(@"       ON A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");

                // Expense rows are joined per construction, and the division master supplies each
                // expense kind's name and display order.
                strSQL.Append(@" LEFT JOIN constrledgerexpenses AS F");
                strSQL.Append(@"        ON F.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");

                strSQL.Append(@" LEFT JOIN divisionmaster AS G");
                strSQL.AppendFormat(@"  ON G.DivisionCode = {0}", (int)CommonDefine.DivisionMaster.LedgerExpensesKind);
                strSQL.Append(@"        And G.NameCode = F.NameCode");

                strSQL.Append(@" WHERE");
                // The department must overlap the period as well.
                strSQL.AppendFormat(@" (DATE(D.StartDate) <= DATE('{0}')", s_strWorkMonthEndMonth);
                strSQL.AppendFormat(@" And DATE('{0}') <= DATE(D.CompDate))", s_strWorkMonthOfPreviousMonth);

                if (bDepartment == true)
                {
                    // bExistsFlg picks existing departments (true) for the current block or
                    // deleted ones (false) for the second block.
                    if (bExistsFlg == true)
                    {
                        strSQL.AppendFormat(@" AND D.DeleteFlg = {0}", (int)CommonDefine.DeleteFlg.Exists); // 存在している
                    }
                    else
                    {
                        strSQL.AppendFormat(@" AND D.DeleteFlg = {0}", (int)CommonDefine.DeleteFlg.Deleted); // 存在していない
                    }

                    strSQL.AppendFormat(@" AND (DATE(D.StartDate) <= DATE('{0}')", s_strWorkMonthEndMonth);
                    strSQL.AppendFormat(@"  AND DATE('{0}') <= DATE(C.ENDDATE))", s_strWorkMonthOfPreviousMonth);
                    // Grouping by department and expense kind returns one record per kind;
                    // GridDataSet merges them into one row.
                    strSQL.Append(@" GROUP BY D.DepartmentCode, F.NameCode");
                    strSQL.Append(@" ORDER BY D.DISPLAYORDER ASC, D.DepartmentCode ASC, G.DisplayOrder ASC");
                }
                else
                {
                    // Person mode is limited to assignments in the selected department.
                    strSQL.AppendFormat(@" AND ChgDep.DepartmentCode = {0}", Dep);

                    // With bExistsFlg true: active persons whose end date is today or later, or
                    // anyone whose end date is on or after the period end. With false: deleted
                    // persons who left within the period, or active persons whose end date has
                    // passed.
                    if (bExistsFlg == true)
                    {
                        // 在籍
                        strSQL.AppendFormat(@" AND ((C.DeleteFlg = {0}", (int)CommonDefine.DeleteFlg.Exists);
                        strSQL.AppendFormat(@"  AND DATE(NOW()) <= DATE(C.ENDDATE))", dt6);
                        strSQL.AppendFormat(@" OR (DATE('{0}') <= DATE(C.ENDDATE)))", s_strWorkMonthEndMonth);  // 期の終わり <= 退職日
                    }
                    else
                    {
                        // 退職者
                        strSQL.AppendFormat(@" AND ((C.DeleteFlg = {0}", (int)CommonDefine.DeleteFlg.Deleted);
                        strSQL.AppendFormat(@"   AND DATE('{0}') <= DATE(C.ENDDATE)", s_strWorkMonthOfPreviousMonth); // 期の始まり <=
                        strSQL.AppendFormat(@"   AND DATE(C.EndDate) <= DATE('{0}'))", s_strWorkMonthEndMonth);         // 退職日   <= 期の終わり
                        strSQL.AppendFormat(@" OR (C.DeleteFlg = {0}", (int)CommonDefine.DeleteFlg.Exists);
                        strSQL.AppendFormat(@"   AND DATE(C.ENDDATE) < DATE(NOW())))", dt6);
                    }

                    // Adding the person to the grouping returns each person's expense kinds as
                    // separate records.
                    strSQL.Append(@" GROUP BY D.DepartmentCode, C.PersonCode, F.NameCode");
                    strSQL.Append(@" ORDER BY D.DISPLAYORDER ASC, C.DisplayOrder ASC, G.DisplayOrder ASC, D.DepartmentCode ASC");
                }
            }
            catch (Exception ex)
            {
                // The log includes whatever SQL was built before the failure.
                logger.ErrorFormat("システムエラー：{0}：{1}", ex.Message, strSQL);
            }
        }

        /// <summary>併合内容</summary>
        /// <param name="LedgerDB">台帳取得用</param>
        /// <param name="DispType">検索項目（明細：集計）</param>
        /// <param name="arData">台帳配列</param>
        private void GetType2DeleteData(IOConstructionLedger LedgerDB, int DispType, ref ArrayList arData)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                // Builds the same query with bExistsFlg false, which selects deleted departments
                // or departed persons, and fills the caller's arData. The read's result flag is
                // not used, so the caller goes by arData.Count.
                if (DispType == (int)DispDataTypeCode.AllTotal)
                {
                    CreateSQL(ref strSQL, true, false); // 部署別
                }
                else
                {
                    CreateSQL(ref strSQL, false, false); // 担当者別
                }

                LedgerDB.ExecuteReader(strSQL.ToString(), ref arData);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ex.Message, strSQL);
            }
        }

        /// <summary>人件費表示を空白にする</summary>
        private void SetUnreachedPeriod()
        {
            try
            {
                // Every figure is reset to "0" and both dates to blank, and SetPayrollData then
                // overwrites them.
                lblCalcValue1.Text = "0";
                lblPayroll.Text = "0";
                lblTotalValue.Text = "0";
                lblCalcValue3.Text = "0";

                lblCalcValue2.Text = "0";
                lblTotalValue2.Text = "0";

                lblTotalCalcValue1.Text = "0";
                lblTotalCalcValue2.Text = "0";
                lblTotalCalcValue.Text = "0";

                lblStartDate.Text = "";
                lblEndDate.Text = "";

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>人件費を人件費ラベルに表示させる</summary>
        /// <param name="TargetList">在籍者リスト</param>
        /// <param name="LedgerDB">台帳格納用</param>
        /// <param name="ArrarySalary">給与ワークテーブル</param>
        private void SetPayrollData(ArrayList TargetList, IOConstructionLedger LedgerDB, List<SalaryClass> ArrarySalary)
        {
            try
            {
                int Dep = this.GetDepartmentCode();
                // PerCode stays 0, so the panel always shows department or whole-company figures,
                // never one person's.
                int PerCode = 0;

                DateTime AreaST = DateTime.Today;
                DateTime AreaED = DateTime.Today;
                
                DateTime dtST = DateTime.MaxValue;
                DateTime dtED = DateTime.MinValue;

                int nPayroll = 0;

                // Each people-list row adds its person's salary and widens the date range; columns
                // 5 and 6 are read as start and end dates and column 1 as the person code.
                foreach (Object[] oo in TargetList)
                {
                    AreaST = CommonMotions.cnvDate(oo[5]);
                    AreaED = CommonMotions.cnvDate(oo[6]);

                    // 当期予測給与
                    int nPersonCode = CommonMotions.cnvInt(oo[1]);
                    nPayroll += ArrarySalary.Where(x => x.PersonCode == nPersonCode).Sum(y => y.SalaryValue);

                    // dtST starts at MaxValue and dtED at MinValue, so the first row sets both.
                    // With an empty list they keep those extremes and are printed as such.
                    if (dtST > AreaST)
                    {
                        dtST = AreaST;
                    }

                    if (dtED < AreaED)
                    {
                        dtED = AreaED;
                    }
                }

                // The reset runs after the loop and before the labels are filled, so no label
                // keeps a value from the previous load.
                SetUnreachedPeriod();

                // 振分済給与
                long nPRToTalCosts = 0;
                // Allocated salary comes from ProfitGeneral with its trailing flag set to false.
                CommonLedgerData.ProfitGeneral(LedgerDB, (int)numUDConstPro.Value, Dep, PerCode, ref nPRToTalCosts, false);
                lblCalcValue1.Text = nPRToTalCosts.ToString("#,0");

                // 当期予測給与
                lblPayroll.Text = nPayroll.ToString("#,0");

                // 経過給与差額
                long nPersChgDiff = nPRToTalCosts - nPayroll;
                // Difference = allocated - forecast: 3,000,000 allocated against a 3,200,000
                // forecast shows -200,000 in both difference labels.
                lblTotalValue.Text = nPersChgDiff.ToString("#,0");
                lblCalcValue3.Text = nPersChgDiff.ToString("#,0");

                // 副担当収益 指導員収益
                int[] SubProfit = new int[2];
                CommonLedgerData.GetPersonAuxiliaryCostValue((int)numUDConstPro.Value, Dep, PerCode, ref SubProfit);
                // The two auxiliary amounts are the same ones GridDataSet adds back to net profit.
                lblCalcValue2.Text = SubProfit[0].ToString("#,0");
                lblTotalValue2.Text = SubProfit[1].ToString("#,0");

                // 小計
                int nSubCalc = SubProfit[0] + SubProfit[1];
                // The two amounts are summed once and the result is shown in both subtotal labels.
                lblTotalCalcValue1.Text = nSubCalc.ToString("#,0");
                lblTotalCalcValue2.Text = nSubCalc.ToString("#,0");

                // 当期人件費損益
                Int64 nPersProfitLoss = nPersChgDiff + nSubCalc;
                // Profit or loss = difference + subtotal; with the example above and a subtotal of
                // 150,000 it shows -50,000.
                lblTotalCalcValue.Text = nPersProfitLoss.ToString("#,0");

                // 計算期間
                lblStartDate.Text = dtST.ToShortDateString();
                // Shows the earliest start date and latest end date found in the people list.
                lblEndDate.Text = dtED.ToShortDateString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>工事台帳一覧作成　未作成台帳表示処理 起動</summary>
        private void DispPriceOfBudget()
        {
            try
            {
                // A single ConstructionCostBoasting slot is used, so an open window is only
                // activated, even if this screen's period has changed since it opened.
                int nSubFormHandleKey = (int)CommonDefine.PreserveKey.ConstructionCostBoasting;
                FrmPriceOfBudget EditFormHandle = (FrmPriceOfBudget)ClsExcute.SubFormHandleList[nSubFormHandleKey].SubFormHandle;

                if (EditFormHandle != null)
                {
                    EditFormHandle.Activate();
                    return;
                }

                EditFormHandle = new FrmPriceOfBudget();
                // Tagging with this screen's process number lets TerminatingProcess close it
                // together with this screen.
                ClsExcute.SubFormHandleList[nSubFormHandleKey].ProcessNo = s_CurrentProcessNo;
                ClsExcute.SubFormHandleList[nSubFormHandleKey].SubFormHandle = EditFormHandle;

                // The window receives this form's top-right corner as LocationPoint and the
                // current period as its starting period.
                EditFormHandle.LocationPoint = new Point(this.Right, this.Top);
                EditFormHandle.FirstStartPeriod = (int)numUDConstPro.Value;

                EditFormHandle.FormClosed += new FormClosedEventHandler(FrmPriceOfBudget_FormClosed);

                EditFormHandle.Show();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>工事台帳一覧作成　未作成台帳表示画面の終了処理</summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void FrmPriceOfBudget_FormClosed(object sender, EventArgs e)
        {
            try
            {
                // Frees the slot as FrmConstructionLedgerListClosed does, but calls no
                // BackProcess, because DispPriceOfBudget pushed no process entry.
                int nSubFormHandleKey = (int)CommonDefine.PreserveKey.ConstructionCostBoasting;
                FrmPriceOfBudget EditFormHandle = (FrmPriceOfBudget)ClsExcute.SubFormHandleList[nSubFormHandleKey].SubFormHandle;

                // 子プロセスハンドルを解放
                if (ClsExcute.SubFormHandleList[nSubFormHandleKey].SubFormHandle != null)
                {
                    ClsExcute.SubFormHandleList[nSubFormHandleKey].SubFormHandle.Dispose();
                    ClsExcute.SubFormHandleList[nSubFormHandleKey].SubFormHandle = null;
                    ClsExcute.SubFormHandleList[nSubFormHandleKey].ProcessNo = (int)CommonDefine.ProcName.NotExistsPro;
                }

                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>経費リストの作成</summary>
        /// <param name="Preiod">会計期</param>
        /// <param name="DepCode">部門</param>
        /// <returns>true：成功 false：失敗</returns>
        private bool GetExpensesList(int Preiod, int DepCode)
        {
            try
            {
                // Records are read with columns 0 to 3 taken as name, rate, kind code and
                // department code.
                ArrayList ExpensesList = new ArrayList();

                CommonMotions.GetExpensesList(Preiod, DepCode, ref ExpensesList);

                // Both lists are rebuilt on every call, so they always match the current period
                // and department.
                m_DepExpList.Clear();
                m_ExpList.Clear();

                foreach (var wk in ExpensesList)
                {
                    Object[] obj = (Object[])wk;
                    DepartmentExpenses DepExpRec = new DepartmentExpenses();

                    DepExpRec.DepartmentCode = CommonMotions.cnvInt(obj[3]);     // 部署コード
                    DepExpRec.ExpensesPeriod = Preiod;
                    DepExpRec.NameString = CommonMotions.cnvString(obj[0]);      // 経費名称
                    DepExpRec.ExpensesRaito = CommonMotions.cnvDouble(obj[1]);   // 経費率
                    DepExpRec.NameCode = CommonMotions.cnvInt(obj[2]);           // 名称コード
                    m_DepExpList.Add(DepExpRec);

                    // Kinds that appear in several departments keep one column, placed in order of
                    // first appearance.
                    if (!m_ExpList.Exists(x => x.Key == DepExpRec.NameCode))
                    {
                        m_ExpList.Add(new KeyValuePair<int, string>(DepExpRec.NameCode, DepExpRec.NameString));
                    }
                }

                // At least three expense columns always exist: one kind found gives two padding
                // entries with key 0 and an empty name, which become blank-headed columns.
                if (m_ExpList.Count < 3)
                {
                    int nLen = 3 - m_ExpList.Count;

                    for (int nCounter = 0; nCounter < nLen; nCounter++)
                    {
                        m_ExpList.Add(new KeyValuePair<int, string>(0, string.Empty));
                    }
                }

                return (true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return (false);
            }
        }

        /// <summary>後半部インデックスの算出</summary>
        /// <param name="LHalf">算出基準値</param>
        /// <returns>インデックス</returns>
        private int CalcLatterPoint(int LHalf)
        {
            try
            {
                // Same arithmetic as GetGridColLatterHalf, except that an error returns 0 instead
                // of the column count.
                return (dgvMaster.ColumnCount + LHalf);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return (0);
            }
        }

        /// <summary>経費見出し列をグリッドコントロールへ展開</summary>
        private void CreateExpensesColumn()
        {
            try
            {
                DataGridViewEX ThisGrid = dgvMaster;

                Int32 FHalfNum = Enum.GetNames(typeof(DCFirstHalf)).Length;
                Int32 LHalfNum = Enum.GetNames(typeof(DCLatterHalf)).Length;
                // 4 leading plus 3 trailing gives 7 fixed columns; anything beyond that is an
                // expense column.
                Int32 nFixSum = FHalfNum + LHalfNum;

                // グリッド再生成
                if (ThisGrid.ColumnCount > nFixSum)
                {
                    // Removes every column between the order amount and the trailing three,
                    // walking backwards so the remaining indexes stay valid. With 10 columns
                    // DeleteCount is 10 - 3 - 1 = 6, and columns 6, 5 and 4 are removed.
                    int DeleteCount = this.CalcLatterPoint((Int32)DCLatterHalf.TotalPayment) - 1;
                    for (int nBuff = (Int32)DCFirstHalf.OrdersDecisionPrice, ii = DeleteCount;
                            ii > nBuff; ii--)
                    {
                        ThisGrid.Columns.RemoveAt(ii);
                    }
                }

                int nCountSum = m_ExpList.Count;

                // New column and style objects are created on every rebuild; the lists hold only
                // the current set.
                m_GridExpColList.Clear();
                m_GridExpCellStyleList.Clear();

                for (var ii = 0; ii < nCountSum; ii++)
                {
                    m_GridExpCellStyleList.Add(new DataGridViewCellStyle());
                    m_GridExpCellStyleList[ii].Alignment = DataGridViewContentAlignment.MiddleRight;
                    m_GridExpCellStyleList[ii].Font = new Font("Century",
                        9,
                        FontStyle.Bold,
                        GraphicsUnit.Point,
                        ((byte)(0)));

                    m_GridExpColList.Add(new DataGridViewColumn());
                    m_GridExpColList[ii].CellTemplate = new DataGridViewTextBoxCell();

                    // Inserted at 4, 5, 6 and onward in m_ExpList order, which is the order
                    // GridDataSet's nSeq counts in.
                    ThisGrid.Columns.Insert((int)DCFirstHalf.OrdersDecisionPrice + (ii + 1), m_GridExpColList[ii]);

                    {
                        m_GridExpColList[ii].CellTemplate = new DataGridViewTextBoxCell();
                        m_GridExpColList[ii].DefaultCellStyle = m_GridExpCellStyleList[ii];
                        // Header text comes from m_ExpList; padding entries give an empty header,
                        // which the totals and row code use to skip the column.
                        m_GridExpColList[ii].HeaderText = m_ExpList[ii].Value;
                        m_GridExpColList[ii].Name = string.Format("ColExpenses{0}", ii + 1);
                        m_GridExpColList[ii].ReadOnly = true;
                        m_GridExpColList[ii].Resizable = DataGridViewTriState.False;
                        m_GridExpColList[ii].SortMode = DataGridViewColumnSortMode.NotSortable;
                        m_GridExpColList[ii].Width = 120;
                    }
                }

                // Every column from the order amount to the end, trailing ones included, is set to
                // 120 pixels.
                for (var ii = (Int32)DCFirstHalf.OrdersDecisionPrice; ii < ThisGrid.ColumnCount; ii++)
                {
                    ThisGrid.Columns[ii].Width = 120;
                }

                // ここから下部作成
                int nWidth = 0;
                // Sums the widths of visible columns other than the name column, and gives every
                // column right of it an 8-point font.
                for (int ii = 0; ii < ThisGrid.ColumnCount; ii++)
                {
                    if (ii != (Int32)DCFirstHalf.SelectionName)
                    {
                        if (ThisGrid.Columns[ii].Visible == true)
                        {
                            nWidth += ThisGrid.Columns[ii].Width;
                        }

                        if (ii > ((Int32)DCFirstHalf.SelectionName))
                        {
                            ThisGrid.Columns[ii].DefaultCellStyle.Font = new Font("Century",
                                            8,
                                            FontStyle.Bold,
                                            GraphicsUnit.Point,
                                            ((byte)(0)));
                        }
                    }
                }

                // The name column takes the remaining width, with a minimum of 100. A grid 1330
                // wide with No at 50, seven 120-wide columns (840) and a row-header width of 20
                // leaves 1330 - 910 = 420.
                ThisGrid.Columns[(Int32)DCFirstHalf.SelectionName].Width = ThisGrid.Width - (nWidth + ThisGrid.RowHeadersWidth);
                if (ThisGrid.Columns[(Int32)DCFirstHalf.SelectionName].Width < 100)
                {
                    ThisGrid.Columns[(Int32)DCFirstHalf.SelectionName].Width = 100;
                }

                // Saving the widths last makes the resize handler restore this layout.
                SetGridInfo(); // この段階で表示列情報を作成しておく
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>工事原価明細の項目を最新にする</summary>
        private void ReCalculate()
        {
            IOConstructionBaseInfo wIO = new IOConstructionBaseInfo();
            try
            {
                // For every construction returned, a ledger form is opened invisibly, its
                // RecalculateLedger property is read, and the form is then closed and disposed.
                // The query filters on fixed literal period and status values.
                MessageBox.Show("再計算処理を開始します。");

                StringBuilder strSQL = new StringBuilder();
                strSQL.Append("Select");
                strSQL.Append(" ConstructionCode");
                strSQL.Append(" From");
                strSQL.Append(" constructionbaseinfo");
                strSQL.Append(" Where");
                strSQL.Append(" ConstructionPeriod = 17");
                strSQL.Append(" And ConstructionStatusFlg != 11");

                strSQL.Append(" Order By ConstructionCode");
                ArrayList arKey = new ArrayList();
                wIO.ExecuteReader(strSQL.ToString(), ref arKey);
                foreach (Object[] oo in arKey)
                {
                    FrmConstructionLedger wfrm = new FrmConstructionLedger();
                    wfrm.ConstructionCode = CommonMotions.cnvInt(oo[0]);
                    // Shown minimized and then hidden, so each form loads without appearing on
                    // screen.
                    wfrm.WindowState = FormWindowState.Minimized;
                    wfrm.Show();
                    wfrm.Visible = false;
                    bool bRet = wfrm.RecalculateLedger;
                    wfrm.Close();
                    wfrm.Dispose();
                }
                
                MessageBox.Show("再計算処理が終了しました。");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                MessageBox.Show("再計算処理がアボートしました。");
            }
            finally
            {
                // The connection is closed in finally whether or not the loop finished.
                wIO.close();
                wIO = null;
            }
        }

        /// <summary>原価明細の担当部門を担当者の所属部門へ一括変換する</summary>
        private void SetDepartmentCode()
        {
            IOMPersonInCharge ePer = new IOMPersonInCharge();
            IOConstructionLedgerDetail eCostDetail = new IOConstructionLedgerDetail();

            try
            {
                // All changes below run in one transaction on eCostDetail and are committed
                // together at the end.
                MessageBox.Show("変換処理開始");

                List<PersonInChargeMaster> outData = new List<PersonInChargeMaster>();
                // Loads every person master record, each of which supplies a person code and
                // department code.
                ePer.SelectAction("", ref outData, true);

                eCostDetail.connect();
                eCostDetail.beginTran();
                StringBuilder strSQL = new StringBuilder();

                List<ConstructionLedgerDetail> outCostData = new List<ConstructionLedgerDetail>();

                //担当者部門の更新
                foreach (var wk in outData)
                {
                    strSQL.Clear();
                    strSQL.Append(" where CompanyType = 2 AND GroupCount IN(11, 10, 9)");
                    strSQL.AppendFormat(" And CompanyCode = {0}", wk.PersonCode);

                    outCostData.Clear();
                    // For each person, ComponentCode in matching detail rows (CompanyType 2,
                    // GroupCount 9 to 11, CompanyCode equal to the person code) becomes that
                    // person's department; the update runs only when a select with the same filter
                    // finds rows.
                    if (eCostDetail.SelectAction(strSQL.ToString(), ref outCostData, false))
                    {
                        if (outCostData.Count >= 1)
                        {
                            strSQL.Clear();
                            strSQL.Append("update constructionledgerdetail");
                            strSQL.AppendFormat(" set ComponentCode = {0}", wk.DepartmentCode);
                            strSQL.Append(" where CompanyType = 2 AND GroupCount IN(11, 10, 9)");
                            strSQL.AppendFormat(" And CompanyCode = {0}", wk.PersonCode);
                            // A failed update rolls back everything done so far in the transaction
                            // and stops the process.
                            if (!eCostDetail.ExecuteNonQuery(strSQL.ToString(), false))
                            {
                                eCostDetail.rollback();
                                MessageBox.Show("一括更新エラー");
                                return;
                            }
                        }
                    }
                }

                // 個別の部門変更
                strSQL.Clear();
                // These fixed updates run after the per-person pass, so they override it for the
                // listed codes, limited by construction period. Order matters where a code appears
                // twice: one code is set to 3 for periods up to 17 and later to 1 for periods up
                // to 16, ending as 1 up to 16 and 3 at 17.
                strSQL.Append("update constructionledgerdetail As A, constructionbaseinfo As B");
                strSQL.Append(" set ComponentCode = 3");
                strSQL.Append(" where CompanyType = 2 AND GroupCount IN(11, 10, 9)");
                strSQL.Append(" And CompanyCode = 20010104");
                strSQL.Append(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                strSQL.Append(" And B.CONSTRUCTIONPERIOD <= 17");
                eCostDetail.ExecuteNonQuery(strSQL.ToString(), false);

                strSQL.Clear();
                strSQL.Append("update constructionledgerdetail As A, constructionbaseinfo As B");
                strSQL.Append(" set ComponentCode = 3");
                strSQL.Append(" where CompanyType = 2 AND GroupCount IN(11, 10, 9) And CompanyCode = 20160602");
                strSQL.Append(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                strSQL.Append(" And B.CONSTRUCTIONPERIOD <= 17");
                eCostDetail.ExecuteNonQuery(strSQL.ToString(), false);

                strSQL.Clear();
                strSQL.Append("update constructionledgerdetail As A, constructionbaseinfo As B");
                strSQL.Append(" set ComponentCode = 9");
                strSQL.Append(" where CompanyType = 2 AND GroupCount IN(11, 10, 9)");
                strSQL.Append(" And CompanyCode = 20160901");
                strSQL.Append(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                strSQL.Append(" And B.CONSTRUCTIONPERIOD <= 17");
                eCostDetail.ExecuteNonQuery(strSQL.ToString(), false);

                strSQL.Clear();
                strSQL.Append("update constructionledgerdetail As A, constructionbaseinfo As B");
                strSQL.Append(" set ComponentCode = 9");
                strSQL.Append(" where CompanyType = 2 AND GroupCount IN(11, 10, 9)");
                strSQL.Append(" And CompanyCode = 20160601");
                strSQL.Append(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                strSQL.Append(" And B.CONSTRUCTIONPERIOD <= 17");
                eCostDetail.ExecuteNonQuery(strSQL.ToString(), false);

                strSQL.Clear();
                strSQL.Append("update constructionledgerdetail As A, constructionbaseinfo As B");
                strSQL.Append(" set ComponentCode = 1");
                strSQL.Append(" where CompanyType = 2 AND GroupCount IN(11, 10, 9)");
                strSQL.Append(" And CompanyCode = 20160602");
                strSQL.Append(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                strSQL.Append(" And B.CONSTRUCTIONPERIOD <= 16");
                eCostDetail.ExecuteNonQuery(strSQL.ToString(), false);

                strSQL.Clear();
                strSQL.Append("update constructionledgerdetail As A, constructionbaseinfo As B");
                strSQL.Append(" set ComponentCode = 1");
                strSQL.Append(" where CompanyType = 2 AND GroupCount IN(11, 10, 9)");
                strSQL.Append(" And CompanyCode = 20160701");
                strSQL.Append(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                strSQL.Append(" And B.CONSTRUCTIONPERIOD <= 16");
                eCostDetail.ExecuteNonQuery(strSQL.ToString(), false);

                strSQL.Clear();
                strSQL.Append("update constructionledgerdetail As A, constructionbaseinfo As B");
                strSQL.Append(" set ComponentCode = 2");
                strSQL.Append(" where CompanyType = 2 AND GroupCount IN(11, 10, 9)");
                strSQL.Append(" And CompanyCode = 20150701");
                strSQL.Append(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                strSQL.Append(" And B.CONSTRUCTIONPERIOD <= 16");
                eCostDetail.ExecuteNonQuery(strSQL.ToString(), false);

                // Commits only after every update has run.
                eCostDetail.commit();
                MessageBox.Show("変換処理終了");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Both connections are closed in finally.
                ePer.close();
                ePer = null;

                eCostDetail.close();
                eCostDetail = null;
            }
        }

        #endregion "private関数群"


    }
}
