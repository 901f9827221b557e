/*
 * Holds the shared declarations and the sub-form plumbing of the meeting-minutes entry form: enums
 * that fix grid, label and cost-row indexes, per-form state fields, and the handlers that open
 * other process screens and react when they close. Open and close handlers coordinate through the
 * shared table ClsExcute.SubFormHandleList, indexed by a ClsExcute.ProcIndex value. An open
 * handler reuses a form already in its slot; otherwise it creates one, hooks its FormClosed event
 * and passes it to the matching ClsOtherProc.ProcExec_ call. The matching close handler reads the
 * child's flags, releases the slot through ClsOtherProc.ProcFormClose, then either closes this
 * form or refreshes its process menu and brings it forward. Every handler catches exceptions and
 * only logs them.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using log4net;
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using ProcessManagement.Forms;
namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 案件情報入力画面
    /// </summary>
    public partial class FrmProceedings : Form
    {
        #region "列挙型定義"

        /// <summary>
        /// 表示データ列
        /// </summary>
        private enum DispGridColumn
        {
            /// <summary>
            /// 画面表示用番号
            /// </summary>
            区分,
            /// <summary>
            /// 項目タイトル
            /// </summary>
            見出し文,
            /// <summary>
            /// 項目内容
            /// </summary>
            内容明細
        }

        /// <summary>
        /// 表示用LabelのName定義
        /// </summary>
        private enum DspLblCtrlName
        {
            /// <summary>	
            /// 案件コード
            /// </summary>	
            工事コード,
            /// <summary>	
            /// 工事名
            /// </summary>	
            工事名,
            /// <summary>	
            /// 発注者名
            /// </summary>	
            工事発注者名,
            /// <summary>	
            /// 作成者名
            /// </summary>	
            現場代理人,
            /// <summary>	
            /// 打合せ日
            /// </summary>	
            日付,
            /// <summary>	
            /// 開始時間（時）
            /// </summary>	
            開始時間,
            /// <summary>	
            /// 開始時間（分）
            /// </summary>	
            開始分,
            /// <summary>	
            /// 終了時間（時）
            /// </summary>	
            終了時間,
            /// <summary>	
            /// 終了時間（分）
            /// </summary>	
            終了分,
            /// <summary>	
            /// 場所1
            /// </summary>	
            工事現場かどうか,
            /// <summary>	
            /// 場所2
            /// </summary>	
            工事現場ではない場合,
            /// <summary>	
            /// 場所名
            /// </summary>	
            工事現場場所,
            /// <summary>
            /// 現場区分
            /// </summary>
            現場名,
        }

        /// <summary>
        /// データ読み取り区分
        /// </summary>
        private enum ReadData
        {
            /// <summary>
            /// 該当データの最先頭の案件を表示
            /// </summary>
            First,
            /// <summary>
            /// 前データ表示
            /// </summary>
            Previous,
            /// <summary>
            /// 次データ表示
            /// </summary>
            Next,
            /// <summary>
            /// 該当データの最後尾の案件を表示
            /// </summary>
            Final
        }

        /// <summary>
        /// 議事録データ読込項目（ReadMainDataのSELECT順）
        /// </summary>
        private enum MainRecCol
        {
            /// <summary>
            /// Members have no explicit values, so 日付 is 0 and each later member is one higher, up
            /// to 場所一部 at 6; inserting or reordering a member shifts every index after it.
            /// </summary>
            日付,
            開始時間,
            終了時間,
            部署,
            作成者,
            /// <summary>
            /// Casting gives 5 here, so (int)MainRecCol.場所 selects the sixth value in a row laid
            /// out in this member order.
            /// </summary>
            場所,
            場所一部
        }

        /// <summary>
        /// 出席者グリッド列
        /// </summary>
        private enum DispGridColumnPer
        {
            /// <summary>
            /// 所属 is 0 and 出席者 is 1, so these casts address the first and second columns of the
            /// attendee grid.
            /// </summary>
            所属,
            出席者
        }
        #endregion

        #region "列挙型定義"
        /// <summary>
        /// 実工程行
        /// </summary>
        private enum CostsRowLine
        {
            /// <summary>実経費行</summary>
            ExpensesRowLine = 0,
            /// <summary>工事原価行</summary>
            ConstructionCostLine = 1,
            /// <summary>材料購入費行</summary>
            PurchaseCostsRowLine = 2,
            /// <summary>車両リース料行</summary>
            VehicleLeaseFeeRowLine = 3,
            /// <summary>輸送費行</summary>
            TransportationCostsRowLine = 4,
            /// <summary>駐車場代行</summary>
            ParkingCostsRowLine = 5,
            /// <summary>宿泊代行</summary>
            RoomChargeCostsRowLine = 6,
            /// <summary>廃材処分費行</summary>
            DisposeCostsRowLine = 7,
            /// <summary>指導士費行</summary>
            InstructorRowLine = 8,
            /// <summary>人件費行</summary>
            PayrollExpensesRowLine = 9,
            /// <summary>純利益行</summary>
            NetIncomeRowLine = 10,
            /// <summary>総経費行</summary>
            AllTotalRowLine = 11,
            /// <summary>請求額行</summary>
            BillingAmountRowLine = 12,
            /// <summary>現状利益行</summary>
            CurrentProfitRowLine = 13
        }
        #endregion

        #region "フィールド定義"

        /// <summary>
        /// 当クラス用LogManager
        /// </summary>
        private static readonly log4net.ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 打ち合わせ簿シート名
        /// </summary>
        private static readonly string s_SheetName = "打合せ議事録";

        /// <summary>
        /// A single-row, two-column array; s_ShapeSize[0, 0] and s_ShapeSize[0, 1] are both 32, and
        /// GetLength(0) is 1.
        /// </summary>
        private static float[,] s_ShapeSize = { { 32, 32 } };

        /// <summary>
        /// 本プロセスの処理工程No
        /// </summary>
        static int s_CurrentProcessNo = (int)ClsExcute.ProcIndex.Proceedings;

        //見積書の印影
        static float[] s_EstimateSeal1FontSize = new float[] { 10, 10, 10, 8, 6 };

        /// <summary>
        /// 施工体制台帳の本体の印影初期値（表紙から）
        /// </summary>
        static float[,] s_CoverSealPoint = new float[,] { { 405, 63 }, { 460, 63 }, { 515, 63 }, { 570, 63 }, { 625, 63 } };

        /// <summary>
        /// 次回のイメージタグ初期Y値
        /// </summary>
        static float s_NextImageY = 1053;

        /// <summary>
        /// 出席者氏名の最大文字数
        /// </summary>
        static int s_FixAttedStartLine = 20;

        /// <summary>
        /// Starts at 0 and is changed only through the ConstructionCode property in this code; each
        /// open handler below passes whatever value it holds at click time.
        /// </summary>
        private int m_ConstructionCode = 0;
        private int m_OrderNo = 0;
        /// <summary>
        /// Passed as-is to most of the ProcExec_ calls below; the request-print and
        /// payment-confirmation calls take no edit-lock argument.
        /// </summary>
        private bool m_EditLock = false;
        /// <summary>
        /// Exposed through SubForm with no checks; nothing else in this code reads or writes it.
        /// </summary>
        private bool m_SubForm = false;
        /// <summary>
        /// Backs ParentEnd. The close handlers set it to true only when a child reported completion
        /// and judgmentApprovalScreen returned true; nothing here sets it back to false, so once
        /// true it stays true for this instance.
        /// </summary>
        private bool m_ParentEnd = false;
        /// <summary>
        /// Starts true. When a child form reports completion, the close handlers set it to false
        /// just before calling this.Close(); FrmNewOrContinueCopyClosed sets it to true instead
        /// before closing.
        /// </summary>
        private bool m_CloseingProcessOn = true;
        private bool m_bChengeAns = false;
        private bool m_bInitFlg = true;
        /// <summary>
        /// Created here so it is never null; ProcessExecute_DRConstruction and
        /// ProcessExecute_Proceedings read ConstructionPersonCode from it with no null check.
        /// </summary>
        private ConstructionBaseInfo m_ConstructionBaseInfo = new ConstructionBaseInfo();
        /// <summary>
        /// Created with the form, like the field above, so members can read it before any data is
        /// loaded.
        /// </summary>
        private ConstructionBaseInfoDetail m_ConstructionBaseInfoDetail = new ConstructionBaseInfoDetail();
        /// <summary>
        /// Null until assigned; code that indexes it must run after it has been filled.
        /// </summary>
        private Control[] m_DspLabelCtrl = null;
        /// <summary>
        /// Starts empty rather than null, so it can be enumerated or added to without a null check.
        /// </summary>
        private List<Panel> m_ApplPnlList = new List<Panel>();
        /// <summary>
        /// One menu instance per form; the close handlers call UpDateProcessContextMenu(false) to
        /// refresh process entries after most child forms close.
        /// </summary>
        private ContextMenuStrip m_ProcessContextMenuStrip = new ContextMenuStrip();
        /// <summary>
        /// Null until a grid is assigned, so any read must allow for null.
        /// </summary>
        private CustomControls.DataGridViewEX BeforeGrid = null;
        /// <summary>
        /// Null while no help form is held by this instance.
        /// </summary>
        private FrmHelp helpfrm = null;
        /// <summary>
        /// The width and height fields start at 0, so any ratio built on them before they are set
        /// would divide by zero.
        /// </summary>
        private int m_GridWidth = 0;
        private int m_WindowWidth = 0;
        private int m_WindowHeight = 0;
        /// <summary>
        /// Null until assigned; code that indexes it must run after it has been sized.
        /// </summary>
        private double[] m_GridCellWidth = null;

        // 印刷
        private Thread workerThread = null;
        /// <summary>
        /// Null until an Excel helper is created for printing.
        /// </summary>
        private UsedExcel m_UsedExcel = null;
        /// <summary>
        /// Declared volatile, so each read fetches the current value instead of a cached one; this
        /// matters when it is set on one thread and checked on another, such as the one held in
        /// workerThread.
        /// </summary>
        private volatile bool m_Canceled = false;
        /// <summary>
        /// Both counters start at 0.
        /// </summary>
        private int m_ProcessCount = 0;
        private int m_ProgressCount = 0;
        /// <summary>
        /// Starts as Cancel, so a print flow that never stores a dialog result still holds Cancel.
        /// </summary>
        private DialogResult m_PrintresRet = DialogResult.Cancel;
        private int m_PrintRange = 0;
        /// <summary>
        /// DateTime.MinValue here means no date has been stored yet.
        /// </summary>
        private DateTime m_PrintStartDate = DateTime.MinValue;
        private DateTime m_PrintCompDate = DateTime.MinValue;
        /// <summary>
        /// Empty string until a save target is chosen.
        /// </summary>
        private string m_SelectSaveExcel = string.Empty;

        #endregion

        #region "プロパティ定義"

        /// <summary>
        /// 工事番号
        /// </summary>
        public int ConstructionCode
        {
            // Plain pass-through with no validation; 0 or a negative value is stored as given.
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }

        /// <summary>
        /// 編集ロック
        /// </summary>
        public bool EditLock
        {
            // Stored unchecked and read by the open handlers only when they run, so a change takes
            // effect on the next button click and not on forms already open.
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }

        /// <summary>
        /// サブフォームフラグ
        /// </summary>
        public bool SubForm
        {
            // Plain pass-through with no other effect in this code.
            get { return m_SubForm; }
            set { m_SubForm = value; }
        }

        /// <summary>
        /// 親画面終了フラグ
        /// </summary>
        public bool ParentEnd
        {
            // The close handlers in this class read this same property on their child forms, so a
            // form that opened this one can read it in its own FormClosed handler.
            get { return m_ParentEnd; }
            set { m_ParentEnd = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmProceedings()
        {
            // Designer setup must run first so every control exists before any other member or
            // event handler touches it.
            InitializeComponent();
        }

        #region プログレスバーの値変更用 DELEGATE
        /// <summary>
        /// スレッド処理用プログレスバー制御
        /// </summary>
        /// <param name="num">プレグレスバー値</param>
        private delegate void SetProgressValueDelegate(int num);
        /// <summary>
        /// プログレスバー処理キャンセル時デリゲート用
        /// </summary>
        private delegate void ThreadCanceledDelegate();
        /// <summary>
        /// スレッド処理終了デリゲート用
        /// </summary>
        private delegate void ThreadCompletedDelegate();
        #endregion

        #endregion

        #region "キーイベントハンドラ"

        #region 処理工程追加 2021 2/26

        /// <summary>
        /// [見積書印刷]プロセス選択後のイベント処理
        /// <para>工事基本情報入力画面のプロセス実行ボタンをクリックした時のイベント</para>
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">イベント引数</param>
        private void ProcessExecute_EstimatePrint(object sender, EventArgs e)
        {
            // Same flow as every open handler here: look up the shared slot, reuse an open form,
            // or else create, hook and hand over a new one.
            try
            {
                // The enum value is the index into ClsExcute.SubFormHandleList, so this handler
                // and FrmEstimatePrintClosed must use the same member to address one slot.
                int inx = (int)ClsExcute.ProcIndex.EstimatePrint;
                // The explicit cast throws InvalidCastException if the slot holds another form
                // type; the catch below logs it and no form is opened.
                FrmEstimatePrint frm = (FrmEstimatePrint)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                // A non-null handle means an estimate-print window is already registered, so it is
                // brought to the front and no second copy is made.
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                // Computed only on the new-form path; the result is passed straight to
                // ProcExec_EstimatePrint.
                bool linkFlag = CheckconstrLink();
                frm = new FrmEstimatePrint();
                // The handler is attached before the form is handed over, so its FormClosed event
                // runs FrmEstimatePrintClosed however that form is later shown and closed.
                frm.FormClosed += new FormClosedEventHandler(FrmEstimatePrintClosed);
                // Passed by ref, so ClsOtherProc may assign a different instance to frm; this form
                // is passed last as the calling form.
                ClsOtherProc.ProcExec_EstimatePrint(ref frm, m_ConstructionCode, linkFlag, s_CurrentProcessNo, m_EditLock,this);
            }
            catch (Exception ex)
            {
                // Errors are only logged with the method name and message; the user sees nothing,
                // and a failure before the call above leaves no sub-form opened.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// [見積内訳書]プロセス選択後のイベント処理
        /// <para>工事基本情報入力画面のプロセス実行ボタンをクリックした時のイベント</para>
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">イベント引数</param>
        private void ProcessExecute_EstimateBudget(object sender, EventArgs e)
        {
            try
            {
                // Index of the estimate-budget slot, shared with FrmEstimateBudgetClosed.
                int inx = (int)ClsExcute.ProcIndex.EstimateBudget;
                FrmEstimateBudget frm = (FrmEstimateBudget)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                // Already registered: activate it and stop, so at most one estimate-budget window
                // comes from this path.
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                bool linkFlag = CheckconstrLink();
                frm = new FrmEstimateBudget();
                // Hooked before ProcExec_EstimateBudget so closing the child always reaches
                // FrmEstimateBudgetClosed, which can close this form.
                frm.FormClosed += new FormClosedEventHandler(FrmEstimateBudgetClosed);
                ClsOtherProc.ProcExec_EstimateBudget(ref frm, m_ConstructionCode, linkFlag, s_CurrentProcessNo, m_EditLock,this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// [内訳書-実行]プロセス選択後のイベント処理
        /// <para>工事基本情報入力画面のプロセス実行ボタンをクリックした時のイベント</para>
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">イベント引数</param>
        private void ProcessExecute_ConstructionBudget(object sender, EventArgs e)
        {
            try
            {
                // Index of the construction-budget slot; FrmConstructionBudgetClosed reads the
                // same slot.
                int inx = (int)ClsExcute.ProcIndex.ConstructionBudget;
                FrmConstructionBudget frm = (FrmConstructionBudget)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                bool linkFlag = CheckconstrLink();
                frm = new FrmConstructionBudget();
                // Closing this child may end this form too, because FrmConstructionBudgetClosed
                // calls Close when the child's ParentEnd is true.
                frm.FormClosed += new FormClosedEventHandler(FrmConstructionBudgetClosed);
                ClsOtherProc.ProcExec_ConstructionBudget(ref frm, m_ConstructionCode, linkFlag, s_CurrentProcessNo, m_EditLock,this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// [継続工事額一覧]プロセス選択後のイベント処理
        /// <para>工事基本情報入力画面のプロセス実行ボタンをクリックした時のイベント</para>
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">イベント引数</param>
        private void ProcessExecute_ConstructionCopyList(object sender, EventArgs e)
        {
            try
            {
                // Index of the continuation-copy slot; FrmNewOrContinueCopyClosed reads the same
                // slot.
                int inx = (int)ClsExcute.ProcIndex.ConstructionCopyList;
                FrmNewOrContinueCopy frm = (FrmNewOrContinueCopy)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                bool linkFlag = CheckconstrLink();
                frm = new FrmNewOrContinueCopy();
                // When this child closes without Cancel, FrmNewOrContinueCopyClosed closes this
                // form as well.
                frm.FormClosed += new FormClosedEventHandler(FrmNewOrContinueCopyClosed);
                ClsOtherProc.ProcExec_ConstructionCopyList(ref frm, m_ConstructionCode, linkFlag, s_CurrentProcessNo, m_EditLock,this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// [発注書入力]プロセス選択後のイベント処理
        /// <para>工事基本情報入力画面のプロセス実行ボタンをクリックした時のイベント</para>
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">イベント引数</param>
        private void ProcessExecute_PurchaseOrderEntry(object sender, EventArgs e)
        {
            try
            {
                // Index of the purchase-order-entry slot, shared with FrmPurchaseOrderEntryClosed.
                int inx = (int)ClsExcute.ProcIndex.PurchaseOrderEntry;
                FrmPurchaseOrderEntry frm = (FrmPurchaseOrderEntry)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                bool linkFlag = CheckconstrLink();
                frm = new FrmPurchaseOrderEntry();
                // Completion in this child can also set this form's ParentEnd, through
                // judgmentApprovalScreen in FrmPurchaseOrderEntryClosed.
                frm.FormClosed += new FormClosedEventHandler(FrmPurchaseOrderEntryClosed);
                ClsOtherProc.ProcExec_PurchaseOrderEntry(ref frm, m_ConstructionCode, linkFlag, s_CurrentProcessNo, m_EditLock,this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// [発注書印刷]プロセス選択後のイベント処理
        /// <para>工事基本情報入力画面のプロセス実行ボタンをクリックした時のイベント</para>
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">イベント引数</param>
        private void ProcessExecute_PurchaseOrderPrint(object sender, EventArgs e)
        {
            try
            {
                // Declared const here, unlike the other handlers, since a cast of an enum member
                // is a compile-time constant; the value is the same either way.
                const int inx = (int)ClsExcute.ProcIndex.PurchaseOrderPrint;
                FrmPurchaseOrderPrint frm = (FrmPurchaseOrderPrint)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                bool linkFlag = CheckconstrLink();
                frm = new FrmPurchaseOrderPrint();
                // FrmPurchaseOrderPrintClosed closes this form when the child reports completion
                // and otherwise refreshes the menu and reactivates.
                frm.FormClosed += new FormClosedEventHandler(FrmPurchaseOrderPrintClosed);
                ClsOtherProc.ProcExec_PurchaseOrderPrint(ref frm, m_ConstructionCode, linkFlag, s_CurrentProcessNo, m_EditLock,this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 処理工程追加 Start 2021 2/26

        /// <summary>
        /// [工事台帳登録]プロセス選択後のイベント処理
        /// <para>工事基本情報入力画面のプロセス実行ボタンをクリックした時のイベント</para>
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">イベント引数</param>
        private void ProcessExecute_ConstructionLedger(object sender, EventArgs e)
        {
            try
            {
                // Both this method and FrmConstructionLedgerClosed use ProcIndex.GanttChart, so
                // the open check and the close cleanup refer to the same slot entry.
                int inx = (int)ClsExcute.ProcIndex.GanttChart;
                FrmConstructionLedger frm = (FrmConstructionLedger)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                // No CheckconstrLink call on this path; ProcExec_ConstructionLedger takes no link
                // flag.
                frm = new FrmConstructionLedger();
                frm.FormClosed += new FormClosedEventHandler(FrmConstructionLedgerClosed);
                ClsOtherProc.ProcExec_ConstructionLedger(ref frm, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// [人件費及び機械経費]プロセス選択後のイベント処理
        /// <para>工事基本情報入力画面のプロセス実行ボタンをクリックした時のイベント</para>
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">イベント引数</param>
        private void ProcessExecute_TAndPCosts(object sender, EventArgs e)
        {
            try
            {
                int inx = (int)ClsExcute.ProcIndex.TAndPCosts;
                FrmTAndPCosts frm = (FrmTAndPCosts)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmTAndPCosts();
                frm.FormClosed += new FormClosedEventHandler(FrmTAndPCostsClosed);
                // The department and person codes come from the logged-in user in
                // CommonMotions.LoginUserData, not from this form's loaded data.
                int departmentCode = CommonMotions.LoginUserData.DepartmentCode;
                int personCode = CommonMotions.LoginUserData.PersonCode;
                // Both user codes are passed along with the construction code, process number and
                // edit lock.
                ClsOtherProc.ProcExec_TAndPCosts(ref frm, m_ConstructionCode, departmentCode,
                   personCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// [関連工事]プロセス選択後のイベント処理
        /// <para>工事基本情報入力画面のプロセス実行ボタンをクリックした時のイベント</para>
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">イベント引数</param>
        private void ProcessExecute_DRConstruction(object sender, EventArgs e)
        {
            try
            {
                // Index of the related-construction slot, shared with FrmDRConstructionClosed.
                int inx = (int)ClsExcute.ProcIndex.DRConstruction;
                FrmDRConstruction frm = (FrmDRConstruction)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmDRConstruction();
                frm.FormClosed += new FormClosedEventHandler(FrmDRConstructionClosed);
                // Read from m_ConstructionBaseInfo at click time, so it reflects whatever base
                // info this form has loaded into that field; before loading it is the default of a
                // freshly created object.
                int siPersonCode = m_ConstructionBaseInfo.ConstructionPersonCode; //自社仕切担当者コード取得
                ClsOtherProc.ProcExec_DRConstruction(ref frm, m_ConstructionCode, s_CurrentProcessNo, siPersonCode, m_EditLock,this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// [打ち合わせ簿]プロセス選択後のイベント処理
        /// <para>工事基本情報入力画面のプロセス実行ボタンをクリックした時のイベント</para>
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">イベント引数</param>
        private void ProcessExecute_Proceedings(object sender, EventArgs e)
        {
            try
            {
                // Opens a second, separate FrmProceedings instance registered in the Proceedings
                // slot; the check below returns early if that slot already holds a form.
                int inx = (int)ClsExcute.ProcIndex.Proceedings;
                FrmProceedings frm = (FrmProceedings)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmProceedings();
                // This instance handles the child's close through FrmProceedingsClosed, which
                // reads the child's ParentEnd, the same property this class exposes.
                frm.FormClosed += new FormClosedEventHandler(FrmProceedingsClosed);
                int siPersonCode = m_ConstructionBaseInfo.ConstructionPersonCode; //自社仕切担当者コード取得

                // The person code passed here comes from this form's m_ConstructionBaseInfo, as in
                // ProcessExecute_DRConstruction.
                ClsOtherProc.ProcExec_Proceedings(ref frm, m_ConstructionCode, s_CurrentProcessNo, siPersonCode, m_EditLock,this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// [作業指示書]プロセス選択後のイベント処理
        /// <para>工事基本情報入力画面のプロセス実行ボタンをクリックした時のイベント</para>
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">イベント引数</param>
        private void ProcessExecute_DRWork(object sender, EventArgs e)
        {
            try
            {
                // Index of the work-instruction slot, shared with FrmDRWorkClosed.
                int inx = (int)ClsExcute.ProcIndex.DRWork;
                FrmDRWork frm = (FrmDRWork)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmDRWork();
                frm.FormClosed += new FormClosedEventHandler(FrmDRWorkClosed);
                int departmentCode = CommonMotions.LoginUserData.DepartmentCode;
                int personCode = CommonMotions.LoginUserData.PersonCode;
                // This call passes no construction code; only the process number, edit lock and
                // this form go to ProcExec_DRWork.
                ClsOtherProc.ProcExec_DRWork(ref frm, s_CurrentProcessNo, m_EditLock,this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// [材料重機配属届]プロセス選択後のイベント処理
        /// <para>工事基本情報入力画面のプロセス実行ボタンをクリックした時のイベント</para>
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">イベント引数</param>
        private void ProcessExecute_MaterialReserve(object sender, EventArgs e)
        {
            try
            {
                // Index of the material-reserve slot, shared with FrmMaterialReserveClosed.
                int inx = (int)ClsExcute.ProcIndex.MaterialReserve;
                FrmMaterialReserveEntry frm = (FrmMaterialReserveEntry)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmMaterialReserveEntry();
                frm.FormClosed += new FormClosedEventHandler(FrmMaterialReserveClosed);
                // Receives the construction code, process number and edit lock, with this form as
                // caller.
                ClsOtherProc.ProcExec_MaterialReserve(ref frm, m_ConstructionCode, s_CurrentProcessNo, m_EditLock,this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// [資材重機返却依頼]プロセス選択後のイベント処理
        /// <para>工事基本情報入力画面のプロセス実行ボタンをクリックした時のイベント</para>
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">イベント引数</param>
        private void ProcessExecute_MaterialReturn(object sender, EventArgs e)
        {
            try
            {
                // Index of the material-return slot, shared with FrmMaterialReturnClosed.
                int inx = (int)ClsExcute.ProcIndex.MaterialReturn;
                FrmMaterialReturnEntry frm = (FrmMaterialReturnEntry)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmMaterialReturnEntry();
                frm.FormClosed += new FormClosedEventHandler(FrmMaterialReturnClosed);
                // Same argument set as the material-reserve call above.
                ClsOtherProc.ProcExec_MaterialReturn(ref frm, m_ConstructionCode, s_CurrentProcessNo, m_EditLock,this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// [依頼書入力]プロセス選択後のイベント処理
        /// <para>工事基本情報入力画面のプロセス実行ボタンをクリックした時のイベント</para>
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">イベント引数</param>
        private void ProcessExecute_RequestInput(object sender, EventArgs e)
        {
            try
            {
                // Index of the request-input slot, shared with FrmRequestInputClosed.
                int inx = (int)ClsExcute.ProcIndex.RequestInput;
                FrmRequestInput frm = (FrmRequestInput)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmRequestInput();
                frm.FormClosed += new FormClosedEventHandler(FrmRequestInputClosed);
                // FrmRequestInputClosed ends this form only if the child reports ParentEnd.
                ClsOtherProc.ProcExec_RequestInput(ref frm, m_ConstructionCode, s_CurrentProcessNo, m_EditLock,this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// [依頼書印刷]プロセス選択後のイベント処理
        /// <para>工事基本情報入力画面のプロセス実行ボタンをクリックした時のイベント</para>
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">イベント引数</param>
        private void ProcessExecute_RequestPrint(object sender, EventArgs e)
        {
            try
            {
                // Index of the request-print slot, shared with FrmRequestPrintClosed.
                int inx = (int)ClsExcute.ProcIndex.RequestPrint;
                FrmRequestPrintSel frm = (FrmRequestPrintSel)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmRequestPrintSel();
                frm.FormClosed += new FormClosedEventHandler(FrmRequestPrintClosed);
                // No edit-lock flag is passed on this path, unlike the entry screens.
                ClsOtherProc.ProcExec_RequestPrint(ref frm, m_ConstructionCode, s_CurrentProcessNo,this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// [支払額確認]プロセス選択後のイベント処理
        /// <para>工事基本情報入力画面のプロセス実行ボタンをクリックした時のイベント</para>
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">イベント引数</param>
        private void ProcessExecute_PaymentConfirmation(object sender, EventArgs e)
        {
            try
            {
                // Index of the payment-confirmation slot, shared with
                // FrmPaymentConfirmationClosed.
                int inx = (int)ClsExcute.ProcIndex.PaymentConfirmation;
                FrmSelectPayment frm = (FrmSelectPayment)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmSelectPayment();
                frm.FormClosed += new FormClosedEventHandler(FrmPaymentConfirmationClosed);
                // Like the request-print call, this takes no edit-lock flag; the matching close
                // handler always returns to this form.
                ClsOtherProc.ProcExec_PaymentConfirmation(ref frm, m_ConstructionCode, s_CurrentProcessNo,this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 処理後のクローズ後のイベント定義
        /// <summary>
        /// 工事基本情報入力画面が非表示になって時の処理を実行します
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">Closedイベント引数</param>
        private void FrmConstructionBaseInfoClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Looks up the base-info slot and reads the child's ParentEnd and DataChenge
                // flags.
                int inx = (int)ClsExcute.ProcIndex.ConstructionBaseInfo;
                FrmConstructionBaseInfo frm = (FrmConstructionBaseInfo)ClsExcute.SubFormHandleList[inx].SubFormHandle;

                //マネージャ勤怠入力済みフラグ取得
                bool mEnd = frm.ParentEnd;
                // Both flags are copied into locals before ProcFormClose(inx), so the values no
                // longer depend on the slot's contents after that call.
                bool mIsUpDate=(frm.DataChenge);

                // The slot is released before this form is closed or reloaded, so a later click
                // opens a fresh base-info form.
                ClsOtherProc.ProcFormClose(inx);
                if (mEnd)  //勤怠入力済みの場合
                {
                    // Cleared just before Close, the same as the other completion paths in this
                    // class.
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else //未入力の場合
                {
                    // Only this branch reloads data; unlike the other close handlers, this one
                    // does not call UpDateProcessContextMenu.
                    this.Activate();
                    if (mIsUpDate) {
                        // Runs only when the child reports a change: GetBaseInfoData first, then
                        // InitDataLoad. With no change, the form is only brought forward.
                        GetBaseInfoData();
                        InitDataLoad();
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 見積情報入力画面が非表示になって時の処理を実行します
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">Closedイベント引数</param>
        private void FrmEstimateInputClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Index of the estimate-input slot; this handler is not hooked by any open handler
                // in this code.
                int inx = (int)ClsExcute.ProcIndex.EstimateInput;
                FrmEstimateInput frm = (FrmEstimateInput)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                // Captured before ProcFormClose so the flag is kept in a local whatever that call
                // does to the slot.
                bool mEnd = frm.ParentEnd;  //完了ボタン処理済フラグ取得

                ClsOtherProc.ProcFormClose(inx);
                //親画面を終了させるかどうか
                if (mEnd)
                {
                    // Only reached when the child reported completion. If judgmentApprovalScreen
                    // returns true, m_ParentEnd becomes true; if false, m_ParentEnd keeps its
                    // value and the form still closes.
                    if (judgmentApprovalScreen())
                    { m_ParentEnd = true; }

                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else //未入力の場合
                {
                    // The menu is refreshed before Activate, so it is current when this form
                    // regains focus.
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 見積書印刷画面が非表示になって時の処理を実行します
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">Closedイベント引数</param>
        private void FrmEstimatePrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Index of the estimate-print slot opened by ProcessExecute_EstimatePrint.
                int inx = (int)ClsExcute.ProcIndex.EstimatePrint;
                // If the slot is empty, reading frm.ParentEnd throws NullReferenceException; the
                // catch logs it and ProcFormClose is skipped.
                FrmEstimatePrint frm = (FrmEstimatePrint)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                bool mEnd = frm.ParentEnd;  //完了ボタン処理済フラグ取得

                ClsOtherProc.ProcFormClose(inx);
                //親画面を終了させるかどうか
                if (mEnd)
                {
                    // Without judgmentApprovalScreen, completion here closes this form but leaves
                    // m_ParentEnd unchanged.
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else //未入力の場合
                {
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 見積内訳書画面が非表示になって時の処理を実行します
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">Closedイベント引数</param>
        private void FrmEstimateBudgetClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Index of the estimate-budget slot.
                int inx = (int)ClsExcute.ProcIndex.EstimateBudget;
                FrmEstimateBudget frm = (FrmEstimateBudget)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                bool mEnd = frm.ParentEnd;  //完了ボタン処理済フラグ取得

                ClsOtherProc.ProcFormClose(inx);
                //親画面を終了させるかどうか
                if (mEnd)
                {
                    // Example: child ParentEnd true and judgmentApprovalScreen true gives
                    // m_ParentEnd true, m_CloseingProcessOn false, then Close; child ParentEnd
                    // false skips all of this and only refreshes and reactivates.
                    if (judgmentApprovalScreen())
                    { m_ParentEnd = true; }

                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else //未入力の場合
                {
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 内訳書-実行画面が非表示になって時の処理を実行します
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">Closedイベント引数</param>
        private void FrmConstructionBudgetClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Index of the construction-budget slot.
                int inx = (int)ClsExcute.ProcIndex.ConstructionBudget;
                FrmConstructionBudget frm = (FrmConstructionBudget)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                bool mEnd = frm.ParentEnd;  //完了ボタン処理済フラグ取得

                ClsOtherProc.ProcFormClose(inx);

                //親画面を終了させるかどうか
                if (mEnd)
                {
                    // Same approval check as the estimate-budget handler; only these four handlers
                    // call judgmentApprovalScreen: estimate input, estimate budget, construction
                    // budget and purchase-order entry.
                    if (judgmentApprovalScreen())
                    { m_ParentEnd = true; }

                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else //未入力の場合
                {
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 継続工事額一覧画面が非表示になって時の処理を実行します
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">Closedイベント引数</param>
        private void FrmNewOrContinueCopyClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Reads the child's construction code, new-construction flag and closing button
                // before the slot is released.
                int inx = (int)ClsExcute.ProcIndex.ConstructionCopyList;
                FrmNewOrContinueCopy frm = (FrmNewOrContinueCopy)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                int constructionCode = frm.ConstructionCode;
                bool newConstruction = frm.NewConstruction;
                DialogResult endButton = frm.EndButton;

                ClsOtherProc.ProcFormClose(inx);
                // Cancel returns at once, after the slot is released, without reactivating this
                // form or refreshing its menu.
                if (endButton == DialogResult.Cancel)
                { return; }

                // Any result other than Cancel closes this form with m_CloseingProcessOn set to
                // true, the opposite of the completion paths in the other handlers.
                m_CloseingProcessOn = true;
                this.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 発注書入力画面が非表示になって時の処理を実行します
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">Closedイベント引数</param>
        private void FrmPurchaseOrderEntryClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Index of the purchase-order-entry slot.
                int inx = (int)ClsExcute.ProcIndex.PurchaseOrderEntry;
                FrmPurchaseOrderEntry frm = (FrmPurchaseOrderEntry)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                bool mEnd = frm.ParentEnd;  //完了ボタン処理済フラグ取得

                ClsOtherProc.ProcFormClose(inx);
                //親画面を終了させるかどうか
                if (mEnd)
                {
                    // Approval check, as in the budget handlers; a false result leaves m_ParentEnd
                    // unchanged.
                    if (judgmentApprovalScreen())
                    { m_ParentEnd = true; }

                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else //未入力の場合
                {
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 発注書印刷画面が非表示になって時の処理を実行します
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">Closedイベント引数</param>
        private void FrmPurchaseOrderPrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Index of the purchase-order-print slot.
                int inx = (int)ClsExcute.ProcIndex.PurchaseOrderPrint;
                FrmPurchaseOrderPrint frm = (FrmPurchaseOrderPrint)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                bool mEnd = frm.ParentEnd;  //完了ボタン処理済フラグ取得

                ClsOtherProc.ProcFormClose(inx);
                //親画面を終了させるかどうか
                if (mEnd)
                {
                    // Completion closes this form without an approval check.
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else //未入力の場合
                {
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        #region 処理工程追加 Start 2021 2/26
        /// <summary>
        /// 工事台帳入力画面が非表示になって時の処理を実行します
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">Closedイベント引数</param>
        private void FrmConstructionLedgerClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Same GanttChart slot that ProcessExecute_ConstructionLedger checks and fills.
                int inx = (int)ClsExcute.ProcIndex.GanttChart;
                FrmConstructionLedger frm = (FrmConstructionLedger)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                bool mEnd = frm.ParentEnd;  //完了ボタン処理済フラグ取得

                ClsOtherProc.ProcFormClose(inx);
                //親画面を終了させるかどうか
                if (mEnd)
                {
                    // Completion closes this form; m_ParentEnd is left unchanged.
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else //未入力の場合
                {
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 人件費および機械経費入力画面が非表示になって時の処理を実行します
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">Closedイベント引数</param>
        private void FrmTAndPCostsClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Index of the labour and machine-cost slot.
                int inx = (int)ClsExcute.ProcIndex.TAndPCosts;
                FrmTAndPCosts frm = (FrmTAndPCosts)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                bool mEnd = frm.ParentEnd;  //完了ボタン処理済フラグ取得

                ClsOtherProc.ProcFormClose(inx);
                //親画面を終了させるかどうか
                if (mEnd)
                {
                    // The child's completion flag alone decides whether this form closes.
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else //未入力の場合
                {
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 関連工事画面が非表示になって時の処理を実行します
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">Closedイベント引数</param>
        private void FrmDRConstructionClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Index of the related-construction slot.
                int inx = (int)ClsExcute.ProcIndex.DRConstruction;
                FrmDRConstruction frm = (FrmDRConstruction)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                bool mEnd = frm.ParentEnd;  //完了ボタン処理済フラグ取得

                ClsOtherProc.ProcFormClose(inx);
                //親画面を終了させるかどうか
                if (mEnd)
                {
                    // Same completion path: flag cleared, then Close.
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else //未入力の場合
                {
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 打合せ簿画面が非表示になって時の処理を実行します
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">Closedイベント引数</param>
        private void FrmProceedingsClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Index of the Proceedings slot, which holds the separate FrmProceedings instance
                // opened by ProcessExecute_Proceedings.
                int inx = (int)ClsExcute.ProcIndex.Proceedings;
                FrmProceedings frm = (FrmProceedings)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                // Reads that child's ParentEnd, the property backed by m_ParentEnd in the child.
                bool mEnd = frm.ParentEnd;  //完了ボタン処理済フラグ取得

                ClsOtherProc.ProcFormClose(inx);
                //親画面を終了させるかどうか
                if (mEnd)
                {
                    // A child meeting-minutes form that reports completion closes this parent form
                    // as well.
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else //未入力の場合
                {
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 作業指示書画面が非表示になって時の処理を実行します
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">Closedイベント引数</param>
        private void FrmDRWorkClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Index of the work-instruction slot.
                int inx = (int)ClsExcute.ProcIndex.DRWork;
                FrmDRWork frm = (FrmDRWork)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                bool mEnd = frm.ParentEnd;  //完了ボタン処理済フラグ取得

                ClsOtherProc.ProcFormClose(inx);
                //親画面を終了させるかどうか
                if (mEnd)
                {
                    // Completion closes this form; otherwise the menu is refreshed and focus
                    // returns here.
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else //未入力の場合
                {
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 材料重機入力画面が非表示になって時の処理を実行します
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">Closedイベント引数</param>
        private void FrmMaterialReserveClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Index of the material-reserve slot.
                int inx = (int)ClsExcute.ProcIndex.MaterialReserve;
                FrmMaterialReserveEntry frm = (FrmMaterialReserveEntry)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                bool mEnd = frm.ParentEnd;  //完了ボタン処理済フラグ取得

                ClsOtherProc.ProcFormClose(inx);
                //親画面を終了させるかどうか
                if (mEnd)
                {
                    // Same completion handling as the other non-approval handlers.
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else //未入力の場合
                {
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 材料重機返却依頼入力画面が非表示になって時の処理を実行します
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">Closedイベント引数</param>
        private void FrmMaterialReturnClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Index of the material-return slot.
                int inx = (int)ClsExcute.ProcIndex.MaterialReturn;
                FrmMaterialReturnEntry frm = (FrmMaterialReturnEntry)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                bool mEnd = frm.ParentEnd;  //完了ボタン処理済フラグ取得

                ClsOtherProc.ProcFormClose(inx);
                //親画面を終了させるかどうか
                if (mEnd)
                {
                    // Completion closes this form without an approval check.
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else //未入力の場合
                {
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 依頼工数入力画面が非表示になって時の処理を実行します
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">Closedイベント引数</param>
        private void FrmRequestInputClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Index of the request-input slot.
                int inx = (int)ClsExcute.ProcIndex.RequestInput;
                FrmRequestInput frm = (FrmRequestInput)ClsExcute.SubFormHandleList[inx].SubFormHandle;
                bool mEnd = frm.ParentEnd;  //完了ボタン処理済フラグ取得

                ClsOtherProc.ProcFormClose(inx);
                //親画面を終了させるかどうか
                if (mEnd)
                {
                    // Completion closes this form; m_ParentEnd is not touched.
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else //未入力の場合
                {
                    UpDateProcessContextMenu(false);
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 依頼工数印刷画面が非表示になって時の処理を実行します
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">Closedイベント引数</param>
        private void FrmRequestPrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The cast still throws InvalidCastException on a wrong type in the slot, though
                // no flag is read from the form.
                int inx = (int)ClsExcute.ProcIndex.RequestPrint;
                FrmRequestPrintSel frm = (FrmRequestPrintSel)ClsExcute.SubFormHandleList[inx].SubFormHandle;

                // No completion flag is checked, so closing the print selector always returns to
                // this form after the slot is released.
                ClsOtherProc.ProcFormClose(inx);
                UpDateProcessContextMenu(false);
                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 支払額明細画面が非表示になって時の処理を実行します
        /// </summary>
        /// <param name="sender">発信者</param>
        /// <param name="e">Closedイベント引数</param>
        private void FrmPaymentConfirmationClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Index of the payment-confirmation slot; as with request print, no flag is read
                // from the child.
                int inx = (int)ClsExcute.ProcIndex.PaymentConfirmation;
                FrmSelectPayment frm = (FrmSelectPayment)ClsExcute.SubFormHandleList[inx].SubFormHandle;

                ClsOtherProc.ProcFormClose(inx);
                // Always refreshes the menu and then reactivates; this child can never close this
                // form.
                UpDateProcessContextMenu(false);
                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
