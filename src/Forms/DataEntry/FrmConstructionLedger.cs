/*
 * Handles the events of a form that shows a construction ledger in one grid and edits it. Opening
 * the form starts initialization from Load when the form runs hidden, or from Shown when it is
 * visible. While the user edits, the cell events record the cell that was last entered and set a
 * shared change flag, which closing, the Delete key and the other-process menu all read. The end,
 * entry and delete buttons set m_CloseingProcessOn, and the end and entry buttons also set
 * m_EndButton, before calling Close. FormClosing then reads these fields to decide whether to
 * return to the menu through ClsExcute.BackProcess. Reading several of the public boolean
 * properties runs a recalculation, save or join step, so those getters do work rather than return
 * stored state.
 */
#region 名前空間

using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using log4net;
using ProcessManagement;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;

#endregion 名前空間

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmConstructionLedger : Form
    {
        #region クラス変数宣言

        private const int s_CellDefulutWidth = 120;

        #region Get/Set

        /// <summary>
        /// Unsaved-change flag. CellValueChanged sets it for the cell last entered, and the
        /// Delete/Back clearing of a division 2 row sets it too. FormClosing reads it to ask before
        /// discarding changes, and btnOtherProc_Click reads it to save before showing its menu.
        /// </summary>
        private bool m_bChengeAns = false;

        /// <summary>
        /// クラス変数「ConstructionCode」のGet/Set
        /// </summary>
        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }
        private int m_ConstructionCode = 0;

        private ConstructionBaseInfo m_ConstructionBaseInfo = new ConstructionBaseInfo();

        private PersonInChargeMaster m_PersonInChargeMaster = new PersonInChargeMaster();

        /// <summary>
        ///　クラス変数「EndButton」のGet
        /// F8（F10）ボタンが押されたときの状態を応答
        /// </summary>
        public DialogResult EndButton
        {
            // Only btnEnd_Click (Cancel) and btnDataEntry_Click (OK) assign the backing field.
            // After a delete, or when the form closes another way, a caller reads whatever value
            // the field held before, which for a new form is DialogResult.None.
            get { return m_EndButton; }
        }

        /// <summary>
        /// クラス変数「EditLock」のSet/Get
        /// 編集をロックする
        /// </summary>
        public bool EditLock
        {
            get { return this.m_EditLock; }
            set { this.m_EditLock = value; }
        }
        private bool m_EditLock = false;

        /// <summary>
        /// クラス変数「GetGridColumsCount」のGet
        /// 処理カラム数を応答
        /// </summary>
        public int GetGridColumsCount
        {
            get
            {
                // Counts the names declared in the GridColumn enum. The result follows that enum's
                // member count, not the number of columns actually in the grid.
                return Enum.GetNames(typeof(GridColumn)).Length;
            }
        }

        /// <summary>
        /// クラス変数「RecalculateLedger」のGet
        /// </summary>
        public bool RecalculateLedger
        {
            // Each read calls NonDspLedgerRecalculate and returns that call's result, so reading
            // this property twice runs the recalculation twice.
            get { return NonDspLedgerRecalculate(); }
        }

        /// <summary>
        /// クラス変数「SaveLedgerData」のGet
        /// </summary>
        public bool SaveLedgerData
        {
            // Each read runs NonDspLedgerSave and returns its result; nothing is cached.
            get { return NonDspLedgerSave(); }
        }

        /// <summary>
        /// クラス変数「AddingConstrCode」のGet/Set
        /// </summary>
        public int AddingConstrCode
        {
            get { return m_AddingConstrCode; }
            set { m_AddingConstrCode = value; }
        }
        private int m_AddingConstrCode = 0;

        /// <summary>
        /// クラス変数「AddDataLedger」のGet
        /// 追加する詳細データを見積原価管理ファイルに組み込みDBを更新
        /// </summary>
        public bool AddDataLedger
        {
            // Each read runs AdditionLedgerData. That call reads AddingConstrCode, so set that
            // property before reading this one.
            get { return AdditionLedgerData(); }
        }

        /// <summary>
        /// クラス変数「SubForm」のSet/Get
        /// サブ画面を開いて処理するかどうか
        /// </summary>
        public bool SubForm
        {
            get { return m_SubForm; }
            set { m_SubForm = value; }
        }
        private bool m_SubForm = false;

        /// <summary>
        /// クラス変数「ParentEnd」のGet/Set
        /// 親画面から閉じるように指示された
        /// </summary>
        public bool ParentEnd
        {
            get { return this.m_ParentEnd; }
            set { this.m_ParentEnd = value; }
        }
        private bool m_ParentEnd = false;

        /// <summary>
        /// クラス変数「GetTitileParametar」のSet
        /// </summary>
        public int GetTitileParametar
        {
            set { m_GetTitileParametar = value; }
        }
        private int m_GetTitileParametar = 0;

        /// <summary>
        /// クラス変数「GetTitleString」のGet
        /// </summary>
        public string GetTitleString
        {
            // Indexes s_GroupTitle with the value given through the write-only GetTitileParametar,
            // which is 0 until it is set. A value outside the array's bounds throws
            // IndexOutOfRangeException when this property is read.
            get { return s_GroupTitle[m_GetTitileParametar]; }
        }

        /// <summary>
        /// クラス変数「JoiningCodeList」のGet/Set
        /// </summary>
        public List<int> JoiningCodeList
        {
            get { return this.m_JoiningCodeList; }
            set { this.m_JoiningCodeList = value; }
        }
        private List<int> m_JoiningCodeList = new List<int>();

        /// <summary>
        /// クラス変数「JoinDataLedger」のGet
        /// 組込対象コード配列にある詳細データを見積原価管理ファイルに組み込みDBを更新
        /// </summary>
        public bool JoinDataLedger
        {
            // Each read runs JoiningLedgerData, which works from JoiningCodeList, so fill that
            // list before reading this property.
            get { return JoiningLedgerData(); }
        }

        /// <summary>
        /// クラス変数「RemoveJoinLedger」のGet
        /// </summary>
        public bool RemoveJoinLedger
        {
            // Each read runs RemoveJoinLedgerData and returns its result.
            get { return RemoveJoinLedgerData(); }
        }

        /// <summary>
        /// クラス変数「SetRollBackFlg」のGetSet
        /// </summary>
        public bool SetRollBackFlg
        {
            get { return m_RollBackJoinLedger; }
            set { m_RollBackJoinLedger = value; }
        }
        private bool m_RollBackJoinLedger = false;

        /// <summary>
        /// クラス変数「ReViewLedge」のGet
        /// </summary>
        public bool ReViewLedge
        {
            // Each read runs ReViewLedger4TAndPCost and returns its result.
            get { return ReViewLedger4TAndPCost(); }
        }

        private ArrayList m_ExpensesList = new ArrayList();        // 原価リスト

        /// <summary>
        /// クラス変数「OnVisible」のGetSet
        /// 画面表示しない状態にする
        /// </summary>
        public bool OnVisible
        {
            get { return this.m_OnVisible; }
            set { this.m_OnVisible = value; }
        }
        /// <summary>
        /// When false, Load runs InitFormLoad and Shown does nothing. When true, which is the
        /// default, Shown runs it after a delay and Load does nothing.
        /// </summary>
        private bool m_OnVisible = true;

        /// <summary>
        /// クラス変数「ReqSumDialogFlag」のGetSet
        /// 請求書作製用のダイアログ表示
        /// </summary>
        public bool ReqSumDialogFlag
        {
            get { return this.m_ReqSumDialogFlag; }
            set { this.m_ReqSumDialogFlag = value; }
        }
        private bool m_ReqSumDialogFlag = false;

        /// <summary>
        /// クラス変数「ReqSumDspFlag」のGetSet
        /// 請求書作製用の表示
        /// </summary>
        public bool ReqSumDspFlag
        {
            get { return this.m_ReqSumDspFlag; }
            set { this.m_ReqSumDspFlag = value; }
        }
        private bool m_ReqSumDspFlag = false;

        /// <summary>
        /// クラス変数「ReqSumTargetMonth」のGetSet
        /// 請求対象月
        /// </summary>
        public int ReqSumTargetMonth
        {
            get { return this.m_ReqSumTargetMonth; }
            set { this.m_ReqSumTargetMonth = value; }
        }
        private int m_ReqSumTargetMonth = 0;

        /// <summary>
        /// クラス変数「ReqSumCompany」のGetSet
        /// 顧客コード
        /// </summary>
        public int ReqSumCompany
        {
            get { return this.m_ReqSumCompany; }
            set { this.m_ReqSumCompany = value; }
        }
        private int m_ReqSumCompany = 0;

        /// <summary>
        /// クラス変数「TargetDetailNo」のGetSet
        /// 請求明細条項番号
        /// </summary>
        public int TargetDetailNo
        {
            get { return this.m_TargetDetailNo; }
            set { this.m_TargetDetailNo = value; }
        }
        private int m_TargetDetailNo = -1;

        /// <summary>
        /// クラス変数「TargetColumn」のGetSet
        /// 引出し列
        /// </summary>
        public int TargetColumn
        {
            get { return this.m_TargetColumn; }
            set { this.m_TargetColumn = value; }
        }
        private int m_TargetColumn = -1;

        /// <summary>
        /// クラス変数「AddingRequestPrice」のGetSet
        /// 追加請求額
        /// </summary>
        public int AddingRequestPrice
        {
            get { return this.m_AddingRequestPrice; }
            set { this.m_AddingRequestPrice = value; }
        }
        private int m_AddingRequestPrice = -1;

        /// <summary>
        /// クラス変数「BillDetailList」のGetSet
        /// 引出し状態リスト
        /// </summary>
        public List<BillingDataDetail> BillDetailList
        {
            get { return this.m_BillDetailList; }
            set { this.m_BillDetailList = value; }
        }
        private List<BillingDataDetail> m_BillDetailList = new List<BillingDataDetail>();

        /// <summary>
        /// クラス変数「SetGridData」のGet
        /// 見積画面から引き渡されたデータを表示
        /// </summary>
        public bool SetGridData
        {
            // Each read runs SetSumReqData to put the passed-in billing data into the grid and
            // returns its result.
            get { return SetSumReqData(); }
        }
        #endregion Get/Set

        // プログラム固有情報

        private bool m_CloseingProcessOn = true;            // この画面を閉じる場合の最終処理をするかどうか

        private IOConstructionBaseInfoDetail OuterBaseDDB;
        private IOProcessApproval OuterAppDB;
        private IOConstructionLedgerDetail OuterDetailDB;
        private IOConstructionLedgerExcute OuterExcuteDB;
        private IOConstructionBudgetDetail OuterBudgetDDB;

        private ClsCommonCosts m_CommonCosts = new ClsCommonCosts();

        /// <summary>
        /// Position of the last editable cell entered, set in CellEnter. CellValueChanged sets the
        /// change flag only when the changed cell matches this position, so value changes elsewhere
        /// in the grid do not count as user edits. Both fields start at -1, so no cell matches
        /// before the first entry.
        /// </summary>
        private int m_BeforeColumnCount = -1;
        private int m_BeforeRowCount = -1;
        /// <summary>
        /// Index of the row currently drawn in the selection color. SelectionChanged restores the
        /// default color of this row before it highlights the new one, and -1 means no row is
        /// highlighted yet.
        /// </summary>
        private int m_BeforeGridRow = -1;
        private int m_BeforeDispRowIndex = -1;
        private int m_DspLableSize = 0;

        private List<int> m_SourceCodeList = new List<int>();

        int[] m_CostsRowCount;

        DataGridViewColumn[] m_GridPaymentColList;
        DataGridViewCellStyle[] m_GridPaymentCellStyleList;
        DataGridViewColumn[] m_GridTotalColList;
        DataGridViewCellStyle[] m_GridTotalCellStyleList;

        int[] m_CellSize;

        // 使用するラベルコントロールを元画面から持ってくる
        Control[] m_DspLabelCtrl;

        // 元画面のグリッド幅を持ってくる
        int m_GridWidth = 0;

        // 元画面のサイズを持ってくる
        int m_WindowWidth = 0;
        int m_WindowHeight = 0;

        // ToolTip
        private ToolTip m_HeaderToolTip;

        private DialogResult m_EndButton;
        
        #endregion クラス変数宣言

        #region コントロール

        /// <summary>
        /// Designer container, released in Dispose only when disposing is true.
        /// </summary>
        private IContainer components = null;
        private Label label1;
        private Button btnDataDelete;
        private Button btnDataEntry;
        private Button btnEnd;
        private Panel panel1;
        private Button btnLineDel;
        private Button btnLineAdd;
        private Label lblConstructionCodelabel;
        private Label lblLabel01;
        private Label label3;
        private Label lblLabel03;
        private Label lblLabel02;
        private Label label5;
        private Label lblLabel04;
        private Label label9;
        private Label label4;
        private Label label7;
        private Label label11;
        private Label label8;
        private Label label6;
        private Label label2;
        private Panel panel2;
        private Label lblCellTotal;
        private DataGridViewEX dgvAllDisplay;
        private Label label13;
        private Label label12;
        private Button btnDispDown;
        private Button btnDispUp;
        private Label label15;
        private Label label16;
        private Label label14;
        private Label label10;
        private Label label17;
        private Button btnOtherProc;
        private Label label18;
        private Label lblBudgetOverrun;
        private Label lblComplate;
        private Button btnComplate;
        private Label label20;
        private Label label21;
        private Label lblLabel06;
        private Label label23;
        private Button button1;
        private Button button2;
        private Panel pnlGroup2;
        private Label label19;
        private RadioButton radioButton4;
        private TextBox textBox2;
        private RadioButton radioButton5;
        private RadioButton radioButton6;
        private Panel pnlGroup1;
        private Label label22;
        private RadioButton radioButton1;
        private TextBox textBox1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        private Button btnRestore;
        private Button btnSelect;
        private Button btnCreate;
        private GroupBoxEx grpExample1;
        private Label lblReqSumType01;
        private Label lblReqSumType02;
        private Label lblReqSumType03;
        private Button btnReLoadData;
        private ProgressBar DataProgressBar;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewCheckBoxColumn Column30;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column27;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewTextBoxColumn Column15;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column18;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column12;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column29;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn Column16;
        private DataGridViewTextBoxColumn Column17;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column19;
        private DataGridViewTextBoxColumn Column20;
        private DataGridViewTextBoxColumn Column21;
        private DataGridViewTextBoxColumn Column22;
        private DataGridViewTextBoxColumn Column23;
        private DataGridViewTextBoxColumn Column24;
        private DataGridViewTextBoxColumn Column25;
        private DataGridViewTextBoxColumn Column26;
        private DataGridViewTextBoxColumn Column28;
        private Button btnHelp;

        #endregion コントロール

        #region コンストラクタ

        /// <summary>
        /// クラス変数を宣言・初期化を行ったうえでフォームを初期化します。
        /// </summary>
        public FrmConstructionLedger() : base()
        {
            this.InitializeComponent();
        }


        #endregion コンストラクタ

        #region デストラクタ

        /// <summary>
        /// GC実行
        /// </summary>
        ~FrmConstructionLedger()
        {
            // The finalizer asks the runtime for a full collection and logs any exception instead
            // of letting it escape the finalizer thread.
            try
            {
                System.GC.Collect();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The component container is released only on an explicit Dispose and not from the
            // finalizer, while base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion デストラクタ

        #region イベント

        /// <summary>
        /// フォーム終了時に呼び出されるイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmConstructionLedger_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A hidden form, as used for recalculation through the properties, returns before the
            // confirmation, TerminatingProcess and BackProcess, so closing it has no side effects.
            // Exceptions are logged and the close goes on.
            try
            {
                // 再計算時は下記ロジックを通らない
                if (!this.Visible)
                    return;

                // 請求書作製時以外
                if (m_ReqSumDspFlag == false && m_ReqSumDialogFlag == false)
                {
                    // The discard prompt appears only outside the two billing-summary modes.
                    // Answering No cancels the close and returns before TerminatingProcess, so the
                    // form stays usable. A sub form then forces m_CloseingProcessOn to false, so
                    // BackProcess runs only for a top-level form.
                    if (m_bChengeAns == true)
                    {
                        if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？",
                                            "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }

                // サブFormの場合
                if (m_SubForm)
                    m_CloseingProcessOn = false;

                // 終了前処理
                TerminatingProcess();

                // 自メニューを起動させる
                if (m_CloseingProcessOn)
                    ClsExcute.BackProcess();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 終了ボタンが押されたとき
        /// F8押下時の状態を記憶しフォームを閉じる
        /// 親Formに戻る
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(System.Object sender, System.EventArgs e)
        {
            // A top-level form re-arms the return-to-menu step. A sub form leaves the flag as it
            // is, and FormClosing clears it for sub forms anyway.
            if (!m_SubForm)
                m_CloseingProcessOn = true;

            // Cancel tells the caller that the form closed without registering; the change prompt
            // in FormClosing may still stop the close.
            m_EndButton = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmConstructionLedger_KeyDown(object sender, KeyEventArgs e)
        {
        }


        /// <summary>
        /// 画面起動時
        /// 初期化処理を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void FrmConstructionLedger_Shown(object sender, EventArgs e)
        {
            // A form opened hidden skips this path because Load has already initialized it.
            if (m_OnVisible == false)
                return;

            // Awaiting the delay lets Shown return to the message loop so the form paints first.
            // The continuation resumes on the UI thread, so InitFormLoad still runs there.
            await Task.Delay(500);

            // 初期処理
            this.InitFormLoad();
        }

        private void FrmConstructionLedger_Load(object sender, EventArgs e)
        {
            // Uses the opposite test to Shown, so for a given m_OnVisible value at most one of the
            // two handlers calls InitFormLoad.
            if (m_OnVisible == true)
                return;

            // 初期処理
            this.InitFormLoad();
        }

        /// <summary>
        /// CellPainting
        /// 番号が1つ前の行と同じ列の場合セルを連結する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvAllDisplay_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Painting is handed to CellConnective, which merges a cell with the one in the row
            // above when their numbers match.
            CellConnective(sender, e);
        }

        /// <summary>
        /// DeleteKeyされたとき
        /// ｎ次下請け負代金で
        /// 摘要列でなされたらクリアする
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvAllDisplay_KeyDown(object sender, KeyEventArgs e)
        {
            // The type test is exact equality, so focus on any other control, including a subclass
            // of DataGridViewEX, marks the key as handled and stops it here.
            if (this.ActiveControl == null)
                return;

            if (!this.ActiveControl.GetType().Equals(typeof(DataGridViewEX)))
            {
                e.Handled = true;
                return;
            }

            if (e.KeyCode != Keys.Delete && e.KeyCode != Keys.Back)
                return;

            DataGridViewCell dgvcell = dgvAllDisplay.CurrentCell;
            DataGridViewRow dgv = dgvAllDisplay.CurrentRow;
            // Only Delete or Back in the remarks column of a division 2 row clears anything. That
            // row's unit price and quantity become 0 and its remarks become empty. The flag is set
            // explicitly because CellValueChanged counts only the cell last entered, and the price
            // and quantity columns are other cells.
            if (CommonMotions.cnvInt(dgv.Cells[(int)GridColumn.colDivision].Value) != 2)
                return;

            if (dgvcell.ColumnIndex != (int)GridColumn.colRemarks)
                return;

            dgv.Cells[(int)GridColumn.colUnitPrice].Value = 0;
            dgv.Cells[(int)GridColumn.colQuantity].Value = 0;
            dgv.Cells[(int)GridColumn.colRemarks].Value = string.Empty;
            m_bChengeAns = true;
        }

        /// <summary>
        /// セルが確定したとき
        /// 内容を第一行に反映し配列を作成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvAllDisplay_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // Skipped when the form is hidden and when focus has moved to the end button, so
            // leaving by End does not trigger a recalculation. Read-only cells are skipped as
            // well, and any other validated cell recalculates its row.
            try
            {
                // 再計算の場合は処理をタブる
                if (!this.Visible)
                    return;

                // Backコード
                if (this.ActiveControl != null && this.ActiveControl.Name.Equals(this.btnEnd.Name))
                    return;

                // オブジェクトの用意
                DataGridViewEX dgv = this.dgvAllDisplay;
                DataGridViewRow dgvRow = dgv.CurrentRow;
                if (dgv.CurrentCell.ReadOnly)
                    return;

                RowReCalculate(dgvRow, e.RowIndex, e.ColumnIndex);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// セルの編集モードが解除されたとき
        /// 行データを保存するAdd上を判断し伝票番号・支払日・割振科目・摘要の可否設定する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvAllDisplay_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // オブジェクトの用意
            DataGridViewEX dgv = this.dgvAllDisplay;
            // Acts only while the account column of a division 2 row is being edited.
            DataGridViewRow dgvRow = dgv.CurrentRow;

            if (CommonMotions.cnvInt(dgvRow.Cells[(int)GridColumn.colDivision].Value) != 2)
                return;

            if (dgv.CurrentCellAddress.X != (int)GridColumn.colAccount)
                return;

            // The commit writes the pending edit to the cell at once, so InvalidLineOnOff and
            // RowReCalculate see the new account value before the user leaves the cell.
            dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            InvalidLineOnOff();
            RowReCalculate(dgvRow, dgv.CurrentCellAddress.Y, dgv.CurrentCellAddress.X);
        }

        /// <summary>
        /// セルにフォーカスが移動した際動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvAllDisplay_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Runs only while the grid itself has focus. This keeps focus changes made by code or
            // other controls from touching the IME, edit mode or the stored cell position.
            try
            {
                if (this.ActiveControl == null)
                    return;

                if (!this.ActiveControl.GetType().Equals(typeof(DataGridViewEX)))
                    return;

                // オブジェクトの用意
                DataGridViewEX dgv = (DataGridViewEX)sender;

                // 行挿入・削除ボタンの状態制御
                DispControlLineButton();

                // Read-only cells return before the position is stored, so the last editable cell
                // stays the one that CellValueChanged checks.
                if (dgv.CurrentCell.ReadOnly)
                    return;

                int nColpos = e.ColumnIndex;
                // Item name, specification and remarks take typed text with the IME on, and every
                // other column disables it for numeric or code entry.
                if ((nColpos == (int)GridColumn.colItemName) ||         // 品名
                    (nColpos == (int)GridColumn.colSpecification))      // 規格
                {
                    dgv.ImeMode = ImeMode.On;
                }
                else if (nColpos == (int)GridColumn.colRemarks)         // 摘要
                {
                    dgv.ImeMode = ImeMode.On;
                }
                else
                {
                    dgv.ImeMode = ImeMode.Disable;
                }

                // 編集モードに その１
                dgv.BeginEdit(true);

                // 直前のセル位置を保存
                m_BeforeColumnCount = e.ColumnIndex;
                m_BeforeRowCount = e.RowIndex;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// セルの値が変更されたとき
        /// 変更フラグを設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvAllDisplay_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Example: after entering row 4, column 7, a change to that cell sets the flag, while
            // a change written by code to row 4, column 9 does not.
            if (m_BeforeColumnCount == e.ColumnIndex && m_BeforeRowCount == e.RowIndex)
                m_bChengeAns = true;
        }

        /// <summary>
        /// グリッドの行位置を退避
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvAllDisplay_SelectionChanged(object sender, EventArgs e)
        {
            DataGridViewEX dgv = this.dgvAllDisplay;
            // Loading clears the current cell, and selecting row 0 afterwards has no current row.
            if (dgv.CurrentRow == null)
                return;
            // Example: moving from row 3 to row 5 returns row 3 to its default colors, records 5
            // and paints row 5 in the selection color.
            if (m_BeforeGridRow != -1)
            {
                DefaultRowChangeColor(m_BeforeGridRow);
            }

            m_BeforeGridRow = dgv.CurrentRow.Index;
            SelectRowChangeColor(m_BeforeGridRow);

        }

        /// <summary>
        /// セルがダブルクリックされたとき
        /// 社外の費目なら社外原価入力画面を立ち上げる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvAllDisplay_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewEX dgv = this.dgvAllDisplay;
            // Rows whose group marker is 1 ignore double-clicks.
            if (CommonMotions.cnvInt(dgv.CurrentRow.Cells[(int)GridColumn.colShowGroup].Value) == 1)
                return;

            // In the billing dialog mode a double-click does what the select button does, which
            // closes the form when the selection succeeds.
            if (m_ReqSumDialogFlag)
            {
                EventArgs ee = new EventArgs();
                btnSelect_Click(sender, ee);
                return;
            }

            int nCol = e.ColumnIndex;
            if (nCol == (int)GridColumn.colRemarks)
            {

                // Only the remarks column opens anything, and nothing opens when the whole grid is
                // read-only.
                if (dgv.ReadOnly)
                    return;

                // Division 2 opens the subcontractor dialog, divisions 3 to 8 go to
                // ProcessExecute_TAndPCosts, and any other value does nothing. EndEdit then closes
                // the editor that CellEnter opened.
                int nTradeCode = CommonMotions.cnvInt(dgv.CurrentRow.Cells[(int)GridColumn.colDivision].Value);
                switch (nTradeCode)
                {
                    case 2:
                        // n次下請け負代金
                        ShowSubConstructorDiag();
                        break;
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                        // 交際費実績
                        // 家賃実績
                        // ｎ次査定調整
                        // ｎ次支払ｙｙ年ｍｍ月発生
                        // ｎ次源泉徴収
                        // 保証金預かり
                        EventArgs ee = new EventArgs();
                        ProcessExecute_TAndPCosts(sender, ee);
                        break;
                    default:
                        // NOP
                        break;
                }
                dgv.EndEdit();
            }
        }

        /// <summary>
        /// セルをマウスアップでドラッグしたとき
        /// セルの合計値を表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvAllDisplay_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridViewEX dgv = (DataGridViewEX)sender;

                // The label is cleared first, so every early return leaves it empty.
                this.lblCellTotal.Text = string.Empty;
                double dSumValue = 0;
                int nSelectCount = 0;
                int nNomalCount = 0;
                foreach (DataGridViewCell dgvCell in dgv.SelectedCells)
                {

                    // Null and blank cells are skipped. Every other cell raises the displayed
                    // count and adds its converted value to the sum, but only cells that pass
                    // chkNumeric raise the divisor used for the average.
                    if (CommonMotions.chkObjectIsNull(dgv.Rows[dgvCell.RowIndex].Cells[dgvCell.ColumnIndex]))
                        continue;

                    if (CommonMotions.chkCellBlank(dgv.Rows[dgvCell.RowIndex].Cells[dgvCell.ColumnIndex].Value))
                        continue;

                    nSelectCount++;
                    dSumValue += CommonMotions.cnvDouble(dgv.Rows[dgvCell.RowIndex].Cells[dgvCell.ColumnIndex].Value);

                    if (CommonMotions.chkNumeric(dgv.Rows[dgvCell.RowIndex].Cells[dgvCell.ColumnIndex].Value, false))
                        nNomalCount++;
                }

                // The label shows only with at least two non-blank cells, a non-zero sum and at
                // least one numeric cell.
                if (nSelectCount <= 1 || dSumValue == 0 || nNomalCount == 0)
                    return;

                double dSumValue2 = CommonMotions.cnvTruncate(dSumValue);
                string strSumValue = dSumValue2.ToString("#,#");
                // A sum with a fractional part is shown from the untruncated value with two
                // decimals, and a whole sum is shown with group separators only. Example:
                // selecting 1200 and 300 gives the count 2, the sum text 1,500 and an average of
                // 1500 divided by 2.
                if (((double)(dSumValue - Math.Floor(dSumValue))) != 0)
                    strSumValue = dSumValue.ToString("#,#.00");

                double dAvgValue = CommonMotions.cnvTruncate(dSumValue / nNomalCount);
                string strAvgValue = dAvgValue.ToString("#,#");
                string strCount = nSelectCount.ToString("#,#");

                string strLabelValue = string.Format(CommonDefine.s_CalculateCellFormat, strAvgValue, strCount, strSumValue);

                this.lblCellTotal.Text = strLabelValue;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion イベント

        /// <summary>
        /// 行追加ボタンが押されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLineAdd_Click(object sender, EventArgs e)
        {
            AddLineData();
            // After AddLineData the remembered row index moves one down, so the next
            // SelectionChanged restores colors on the row below the index recorded before.
            m_BeforeGridRow++;
        }

        /// <summary>
        /// 行削除ボタンが押されたとき
        /// 現配列を一行削除する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLineDel_Click(object sender, EventArgs e)
        {
            DelLineData();
        }

        /// <summary>
        /// 行並び替え「↑」が押されたとき
        /// 最後尾行が発生原価行ならポインタを上に移動する
        /// そうでなければ最後尾行に追加し再表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDispUp_Click(object sender, EventArgs e)
        {
            UpLineData();
        }

        /// <summary>
        /// 行並び替え「↓」が押されたとき
        /// 最初行が発生原価行ならポインタを下に移動する
        /// そうでなければ最初行に追加し再表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDispDown_Click(object sender, EventArgs e)
        {
            DownLineData();
        }

        /// <summary>
        /// 「登録」ボタンが押されたとき
        /// この画面での登録処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            // 処理結果を戻り値に設定する
            if (!DataEntryProcess(true))
                return;

            // Entry stops here if DataEntryProcess fails, and the form stays open. On success a
            // top-level form returns to its menu when it closes, a sub form does not, and the
            // caller sees OK.
            if (!m_SubForm)
                m_CloseingProcessOn = true;
            else
                m_CloseingProcessOn = false;

            CommonMotions.EntryEndMessage("工事詳細台帳データ");
            m_EndButton = DialogResult.OK;

            this.Close();
        }

        /// <summary>
        /// 「削除」ボタンが押されたとき
        /// この画面での削除処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataDelete_Click(object sender, EventArgs e)
        {
            // 処理結果を戻り値に設定する
            if (!DataRemoveProcess())
                return;

            // Delete follows the same closing rule as entry but leaves m_EndButton unchanged.
            if (!m_SubForm)
                m_CloseingProcessOn = true;
            else
                m_CloseingProcessOn = false;

            CommonMotions.RemoveEndMessage("工事詳細台帳データ");

            this.Close();
        }

        private void btnOtherProc_Click(object sender, EventArgs e)
        {
            try
            {
                // 自動登録
                if (m_bChengeAns == true)
                {
                    // Pending changes are saved first. The save result is not checked, so the menu
                    // opens even when the save fails.
                    DataEntryProcess(true);
                }

                // The negative height offset places the menu above the button, with its bottom
                // edge on the button's top. Example: a menu 120 pixels tall is shown at y = -120
                // relative to the button.
                int pos = m_ProcessContextMenuStrip.Height * -1;
                m_ProcessContextMenuStrip.Show(btnOtherProc, new Point(0, pos));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private ContextMenuStrip m_ProcessContextMenuStrip = new ContextMenuStrip();

        /// <summary>
        /// 完了ボタンが押された
        /// ボタンに表示された工程の入力完了とするかを確認する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnComplate_Click(object sender, EventArgs e)
        {
            SetInputComplate();
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            // The form closes whatever SetComplateRestore does, while the create and select
            // buttons below close only when their step returns true.
            SetComplateRestore();
            this.Close();
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            if (ReqSumNewMakeOutPut() == false)
                return;

            this.Close();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (ReqSumSelectOutPut() == false)
                return;

            this.Close();
        }

        /// <summary>
        /// Reloads the grid data in place without closing the form.
        /// </summary>
        private void btnReLoadData_Click(object sender, EventArgs e)
        {
            // 初期化
            InitDataLoad();
        }


        /// <summary>
        /// Holds the single help window. While it is non-null, further help clicks do nothing, and
        /// FrmHelp_FormClosed clears it so the next click opens a new one.
        /// </summary>
        private FrmHelp helpfrm = null;
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                if (helpfrm != null)
                    return;

                helpfrm = new FrmHelp();

                // そいつが閉じられるとき
                helpfrm.FormClosed += FrmHelp_FormClosed;

                helpfrm.ProcessNo = 13;         // コード指定
                // Show(this) opens the help window as a modeless form owned by this form, so the
                // ledger stays usable.
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        /// <summary>
        /// ヘルプフォームがクローズした
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // つかったやつを処分
                helpfrm.Dispose();
                helpfrm = null;
                // The closed help form is disposed and the field cleared before focus returns to
                // the ledger with Activate.
                System.GC.Collect();

                // フォーカス
                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }


        private void button1_Click(object sender, EventArgs e)
        {
            // Runs PurchaseLineUpdate directly from the button, without checking the change flag
            // first.
            PurchaseLineUpdate();
        }


        private void button2_Click(object sender, EventArgs e)
        {
            // Runs SetBaseCompDate directly from the button.
            this.SetBaseCompDate();
        }
    }
}
