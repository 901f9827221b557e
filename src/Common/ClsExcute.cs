/*
 * Defines the process numbers, their display names and the stack that drives screen navigation.
 * Every screen is identified by a ProcessExecuteNo value. The other enums are aliases of those
 * numbers, used as next-process flags or as slot indexes, so their values move whenever
 * ProcessExecuteNo is renumbered. ProcControlPara is a list used as a stack whose last entry is
 * the current process: NextProcess pushes, BackProcess pops, ClearProcess empties it, and
 * ProcesscExecute in the other part of the class shows the top entry until the list is empty.
 * CreateProcessForm reads an entry's parameters and the user's edit permission through IntPara,
 * BoolPara, OrderNoPara and GetEditLock.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ProcessManagement.DataModel;

namespace ProcessManagement.Common
{
    /// <summary>
    /// 子画面ハンドル保持
    /// </summary>
    public class PreserveSubFormHandle
    {
        /// <summary>
        /// 子画面を開いた画面の処理番号（0..空き）
        /// </summary>
        public int ProcessNo { get; set; }

        /// <summary>
        /// 子画面
        /// </summary>
        public Form SubFormHandle { get; set; }
    }

    /// <summary>
    /// 処理実行制御
    /// 画面遷移を処理番号のスタック(ProcControlPara)で管理し、先頭の処理の画面を実行する
    /// </summary>
    public static partial class ClsExcute
    {
        /// <summary>
        /// ILogオブジェクト
        /// </summary>
        private static readonly log4net.ILog logger =
                    log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region 処理番号定義

        /// <summary>
        /// 処理番号（実行コード）
        /// 1～99:業務処理、101～199:マスタメンテナンス、201～:管理者機能
        /// </summary>
        public enum ProcessExecuteNo
        {
            /// <summary>
            /// MainMenu (0) has no case in CreateProcessForm and is not in s_ImplementationProcess,
            /// so pushing it as a process shows the not-implemented message.
            /// </summary>
            MainMenu = 0,                   // メインメニュー
            ConstructionList = 1,           // 工事情報一覧
            ConstructionBaseInfo = 2,       // 工事情報入力
            EstimateInput = 3,              // 積算見積入力
            EstimatePrint = 4,              // 積算見積書印刷
            EstimateBudget = 5,             // 積算予算入力
            ConstructionBudget = 6,         // 工事予算書作成
            ApprovalList = 7,               // 承認申請一覧
            ConstructionCopy = 8,           // 工事情報複写
            PurchaseOrderEntry = 9,         // 注文書作成
            PurchaseOrderPrint = 10,        // 注文書印刷
            DepartmentLedgerList = 11,      // 部署別台帳一覧
            LedgerList = 12,                // 工事台帳一覧
            ConstructionLedger = 13,        // 工事詳細台帳
            TAndPCosts = 14,                // 交通費・購入品入力
            DailyReportList = 15,           // 工事日報・議事録一覧
            DRConstruction = 16,            // 工事日報
            Proceedings = 17,               // 打合わせ議事録
            DRWork = 18,                    // 出勤日報
            PurchaseOrderStatus = 19,       // 注文書発給状況
            ConstructionJoin = 20,          // 工事結合
            /// <summary>
            /// MaterialList has a name but no screen case, so GetImplementationProcess returns
            /// false for 23.
            /// </summary>
            MaterialList = 23,              // 資材一覧
            MaterialReserve = 26,           // 資材貸出
            MaterialReturn = 27,            // 資材返却
            PaymentList = 29,               // 支払確認
            PaymentConfirmation = 30,       // 取引先入金確認
            RequestInput = 31,              // 請求データ作成
            RequestPrint = 32,              // 請求書印刷
            MaterialEntryList = 38,         // 資材貸出・返却一覧
            RequestInputList = 39,          // 請求データ作成一覧
            BillingStatus = 41,             // 請求書発送状況確認
            /// <summary>
            /// BillingSend, PaymentTotalPrint, PaymentEntryClose, NoticeEntry, PaymentDataOutput,
            /// AttendanceNotice and AttendancePrint also have names in ProcessExecuteName but no
            /// screen case and no entry in s_ImplementationProcess.
            /// </summary>
            BillingSend = 42,               // 請求書郵送・手渡し確認
            SafetyPatrol = 43,              // 安全パトロール申請
            PaymentTotalPrint = 44,         // 支払集計表印刷
            RequestPrintList = 45,          // 請求書印刷一覧
            RequestStatus = 47,             // 請求状況確認
            PaymentEntryClose = 48,         // 支払入力終了
            NoticeEntry = 49,               // お知らせ入力
            DepartmentCost = 50,            // 出納帳入力
            PaymentDataOutput = 51,         // 支払データ出力
            AttendanceNotice = 52,          // 勤怠届出
            AttendanceList = 53,            // 出勤管理
            AttendancePrint = 54,           // 出勤日報印刷
            OnHandVolume = 55,              // 手持工事高一覧
            NoticeCalendar = 56,            // 勤怠届出日選択
            /// <summary>
            /// ExecuteMode uses the numbers 57 to 59 without members of this enum, so a new member
            /// given one of those numbers would collide with them.
            /// </summary>
            MessageReader = 60,             // 掲示板データ

            /// <summary>
            /// Numbers from 101 are named in MaintenanceExecuteName rather than ProcessExecuteName.
            /// The numbers from 201 below are named in ProcessExecuteName.
            /// </summary>
            PersonInCharge = 103,           // 担当者登録
            UnitMaster = 108,               // 単位登録
            SubContractor = 109,            // 協力会社登録
            BusinessType = 111,             // 法人格登録
            ApprovalDisp = 112,             // 承認経路一覧
            SubContractorItem = 114,        // 協力会社工種登録
            Calendar = 115,                 // 会社休日登録
            BankBusinessDay = 116,          // 銀行営業日登録
            SalesGraphData = 117,           // 売上グラフデータ入力
            ApprovalRoute = 119,            // 承認経路登録
            Suppliers = 122,                // 購入先登録
            SubContractorJobCategory = 123, // 協力会社職種登録
            OrderDivision = 125,            // 発注者区分登録
            ExpensesDivision = 126,         // 施工経費区分登録
            MaterialTypes = 127,            // 資材種類登録
            CategoryName = 128,             // カテゴリ名称登録
            POConvert = 130,                // 注文書データ変換
            QualificationDivision = 134,    // 資格区分登録
            Qualification = 135,            // 資格登録

            /// <summary>
            /// These numbers are passed unchanged to the permission check in GetEditLock, so
            /// renumbering a member also changes which permission applies to its screen.
            /// </summary>
            ActionSchedule = 203,           // 行動予定入力
            VehicleReservation = 204,       // 車両予約
            ApprovalScreen = 205,           // 工事承認処理
            PersonApproval = 209,           // 申請承認処理
        }

        /// <summary>
        /// 子画面の保持位置（SubFormHandleListの添字）
        /// </summary>
        public enum ProcIndex
        {
            /// <summary>
            /// Each slot index equals the process number. With values no higher than 32, they all
            /// fall inside SubFormHandleList, whose length is the member count of ProcessExecuteNo
            /// (69).
            /// </summary>
            ConstructionBaseInfo = (int)ProcessExecuteNo.ConstructionBaseInfo,
            EstimateInput = (int)ProcessExecuteNo.EstimateInput,
            EstimatePrint = (int)ProcessExecuteNo.EstimatePrint,
            EstimateBudget = (int)ProcessExecuteNo.EstimateBudget,
            ConstructionBudget = (int)ProcessExecuteNo.ConstructionBudget,
            ConstructionCopyList = (int)ProcessExecuteNo.ConstructionCopy,
            PurchaseOrderEntry = (int)ProcessExecuteNo.PurchaseOrderEntry,
            PurchaseOrderPrint = (int)ProcessExecuteNo.PurchaseOrderPrint,
            /// <summary>
            /// GanttChart takes the value 13 of ConstructionLedger.
            /// </summary>
            GanttChart = (int)ProcessExecuteNo.ConstructionLedger,
            TAndPCosts = (int)ProcessExecuteNo.TAndPCosts,
            DRConstruction = (int)ProcessExecuteNo.DRConstruction,
            Proceedings = (int)ProcessExecuteNo.Proceedings,
            DRWork = (int)ProcessExecuteNo.DRWork,
            MaterialReserve = (int)ProcessExecuteNo.MaterialReserve,
            MaterialReturn = (int)ProcessExecuteNo.MaterialReturn,
            PaymentConfirmation = (int)ProcessExecuteNo.PaymentConfirmation,
            RequestInput = (int)ProcessExecuteNo.RequestInput,
            /// <summary>
            /// This enum is evaluated at compile time from ProcessExecuteNo, so a renumbered
            /// process moves its slot too. It must stay below 69 to fit the array.
            /// </summary>
            RequestPrint = (int)ProcessExecuteNo.RequestPrint,
        }

        /// <summary>
        /// 工事関連処理の処理番号
        /// </summary>
        public enum CommandNumber
        {
            /// <summary>
            /// The values are the same process numbers, so each one can be passed straight to
            /// NextProcess(Enum). For example, ORDER_PROC pushes 9.
            /// </summary>
            INFORMATION_PROC = (int)ProcessExecuteNo.ConstructionBaseInfo,       // 工事情報入力
            TAKE_AN_ESTIMATE_PROC = (int)ProcessExecuteNo.EstimateInput,         // 見積入力
            PRINT_A_ESTIMATE_PROC = (int)ProcessExecuteNo.EstimatePrint,         // 見積書印刷
            ESTIMATE_PROC = (int)ProcessExecuteNo.EstimateBudget,                // 積算予算
            BUDGET_PROC = (int)ProcessExecuteNo.ConstructionBudget,              // 工事予算
            PAGE_COPY_PROC = (int)ProcessExecuteNo.ConstructionCopy,             // 工事複写
            ORDER_PROC = (int)ProcessExecuteNo.PurchaseOrderEntry,               // 注文書作成
            ORDER_PRINT = (int)ProcessExecuteNo.PurchaseOrderPrint,              // 注文書印刷
            KOUJI_DAICHO = (int)ProcessExecuteNo.ConstructionLedger,             // 工事台帳
            TP_COST_PRINT = (int)ProcessExecuteNo.TAndPCosts,                    // 交通費・購入品
            CTRCT_COMPL_REGISTRATION = (int)ProcessExecuteNo.DRConstruction,     // 工事日報
            PROCEEDINGS_PROC = (int)ProcessExecuteNo.Proceedings,                // 打合わせ議事録
            CTRCT_INPUT = (int)ProcessExecuteNo.DRWork,                          // 出勤日報
            T_MTRL_COST_MNG = (int)ProcessExecuteNo.MaterialReserve,             // 資材貸出
            MTRL_STCK_RTN_MNG = (int)ProcessExecuteNo.MaterialReturn,            // 資材返却
            ORDER_CONFIRMATION = (int)ProcessExecuteNo.PaymentConfirmation,      // 入金確認
            REQUEST_INPUT = (int)ProcessExecuteNo.RequestInput,                  // 請求入力
            REQUEST_PRINT = (int)ProcessExecuteNo.RequestPrint,                  // 請求書印刷
            /// <summary>
            /// PETTION_PROC maps to 205, the approval screen. It has no counterpart in ProcIndex,
            /// whose values stop at 32.
            /// </summary>
            PETTION_PROC = (int)ProcessExecuteNo.ApprovalScreen,                 // 承認申請
        }

        /// <summary>
        /// 請求一覧の次処理（一覧画面のExecuteFlg）
        /// </summary>
        public enum ExecutionStyle
        {
            /// <summary>
            /// These values reach the request list forms through ExecuteFlg. 31 and 32 are also
            /// real screen cases.
            /// </summary>
            NewData = (int)ProcessExecuteNo.RequestInput,                // 請求データ作成
            FormType_Det = (int)ProcessExecuteNo.RequestPrint,           // 請求書印刷
            /// <summary>
            /// 42 has no screen case in CreateProcessForm, so pushed as a process it would reach
            /// the default branch and show the not-implemented message.
            /// </summary>
            FindConstrName_Det = (int)ProcessExecuteNo.BillingSend,      // 請求書郵送・手渡し確認
        }

        /// <summary>
        /// 工事一覧・台帳一覧の次処理（一覧画面のExecuteFlg）
        /// </summary>
        public enum SelectExecItems
        {
            /// <summary>
            /// The values 2 to 6, 13, 16 and 17 are the process numbers a list's ExecuteFlg
            /// selects, and all of them have screen cases.
            /// </summary>
            OrderInformationLedger_tsmOrder_tsmOrderEdit = (int)ProcessExecuteNo.ConstructionBaseInfo,
            OrderInformationLedger_tsmInquiry_tsmInquiryEdit = (int)ProcessExecuteNo.EstimateInput,
            OrderInformationLedger_tsmEditOrder_tsmOrderEdit = (int)ProcessExecuteNo.EstimatePrint,
            OrderInformationLedger_tsmEditConstr_tsmConstrEdit = (int)ProcessExecuteNo.EstimateBudget,
            ConstructionLedger_tsmEstimation_tsmConstrBudgetEdit = (int)ProcessExecuteNo.ConstructionBudget,
            ConstructionLedger_tsmManage_tsmConstrManageRef = (int)ProcessExecuteNo.ConstructionLedger,
            ConstructionLedger_tsmReference_tsmRationList = (int)ProcessExecuteNo.DRConstruction,
            ConstructionLedger_tsmReference_tsmCostList = (int)ProcessExecuteNo.Proceedings,
        }

        /// <summary>
        /// 注文書の次処理（工事一覧画面のExecuteFlg）
        /// </summary>
        public enum Approval
        {
            /// <summary>
            /// 9 is PurchaseOrderEntry, the only next process this enum offers.
            /// </summary>
            Evaluate = (int)ProcessExecuteNo.PurchaseOrderEntry,
        }

        /// <summary>
        /// 資材一覧の次処理（資材一覧画面のExecuteFlg）
        /// </summary>
        public enum DocOpenMode
        {
            /// <summary>
            /// 26 and 27 tell the material list whether to open lending or return.
            /// </summary>
            WkOrderInstruction = (int)ProcessExecuteNo.MaterialReserve,  // 資材貸出
            EndFile = (int)ProcessExecuteNo.MaterialReturn,              // 資材返却
        }

        /// <summary>
        /// 掲示板からの処理
        /// </summary>
        public enum ExecuteMode
        {
            MessageReader = (int)ProcessExecuteNo.MessageReader,                 // 掲示板データ
            MessageEntry = (int)ProcessExecuteNo.NoticeEntry,                    // お知らせ入力
            ConstructionLedgerEntryMode = (int)ProcessExecuteNo.ConstructionLedger,  // 工事台帳登録
            /// <summary>
            /// 57 to 59 are plain literals, not ProcessExecuteNo members. They sit in the gap
            /// between NoticeCalendar (56) and MessageReader (60), so they collide with no process
            /// number.
            /// </summary>
            MonthScheduleEntry = 57,                                        // 月別スケジュール登録（画面なし）
            MonthlyScheduleEntry = 58,                                      // 月間スケジュール登録（画面なし）
            ScheduleBarChart = 59,                                          // バーチャートスケジュール表（画面なし）
        }

        #endregion

        #region 名称定義

        /// <summary>
        /// 業務処理名称（キー:処理番号）
        /// </summary>
        public static Dictionary<int, string> ProcessExecuteName = new Dictionary<int, string>()
        {
            { (int)ProcessExecuteNo.MainMenu, "メインメニュー" },
            { (int)ProcessExecuteNo.ConstructionList, "工事情報一覧" },
            { (int)ProcessExecuteNo.ConstructionBaseInfo, "工事情報入力" },
            { (int)ProcessExecuteNo.EstimateInput, "積算見積入力" },
            { (int)ProcessExecuteNo.EstimatePrint, "積算見積書印刷" },
            { (int)ProcessExecuteNo.EstimateBudget, "積算予算入力" },
            { (int)ProcessExecuteNo.ConstructionBudget, "工事予算書作成" },
            { (int)ProcessExecuteNo.ApprovalList, "承認申請一覧" },
            { (int)ProcessExecuteNo.ConstructionCopy, "工事情報複写" },
            { (int)ProcessExecuteNo.PurchaseOrderEntry, "注文書作成" },
            { (int)ProcessExecuteNo.PurchaseOrderPrint, "注文書印刷" },
            { (int)ProcessExecuteNo.DepartmentLedgerList, "部署別台帳一覧" },
            { (int)ProcessExecuteNo.LedgerList, "工事台帳一覧" },
            { (int)ProcessExecuteNo.ConstructionLedger, "工事詳細台帳" },
            { (int)ProcessExecuteNo.TAndPCosts, "交通費・購入品入力" },
            { (int)ProcessExecuteNo.DailyReportList, "工事日報・議事録一覧" },
            { (int)ProcessExecuteNo.DRConstruction, "工事日報" },
            { (int)ProcessExecuteNo.Proceedings, "打合わせ議事録" },
            { (int)ProcessExecuteNo.DRWork, "出勤日報" },
            { (int)ProcessExecuteNo.PurchaseOrderStatus, "注文書発給状況" },
            { (int)ProcessExecuteNo.ConstructionJoin, "工事結合" },
            { (int)ProcessExecuteNo.MaterialList, "資材一覧" },
            { (int)ProcessExecuteNo.MaterialReserve, "資材貸出" },
            { (int)ProcessExecuteNo.MaterialReturn, "資材返却" },
            { (int)ProcessExecuteNo.PaymentList, "支払確認" },
            { (int)ProcessExecuteNo.PaymentConfirmation, "取引先入金確認" },
            { (int)ProcessExecuteNo.RequestInput, "請求データ作成" },
            { (int)ProcessExecuteNo.RequestPrint, "請求書印刷" },
            { (int)ProcessExecuteNo.MaterialEntryList, "資材貸出・返却一覧" },
            { (int)ProcessExecuteNo.RequestInputList, "請求データ作成一覧" },
            { (int)ProcessExecuteNo.BillingStatus, "請求書発送状況確認" },
            { (int)ProcessExecuteNo.BillingSend, "請求書郵送・手渡し確認" },
            { (int)ProcessExecuteNo.SafetyPatrol, "安全パトロール申請" },
            { (int)ProcessExecuteNo.PaymentTotalPrint, "支払集計表印刷" },
            { (int)ProcessExecuteNo.RequestPrintList, "請求書印刷一覧" },
            { (int)ProcessExecuteNo.RequestStatus, "請求状況確認" },
            { (int)ProcessExecuteNo.PaymentEntryClose, "支払入力終了" },
            { (int)ProcessExecuteNo.NoticeEntry, "お知らせ入力" },
            { (int)ProcessExecuteNo.DepartmentCost, "出納帳入力" },
            { (int)ProcessExecuteNo.PaymentDataOutput, "支払データ出力" },
            { (int)ProcessExecuteNo.AttendanceNotice, "勤怠届出" },
            { (int)ProcessExecuteNo.AttendanceList, "出勤管理" },
            { (int)ProcessExecuteNo.AttendancePrint, "出勤日報印刷" },
            { (int)ProcessExecuteNo.OnHandVolume, "手持工事高一覧" },
            { (int)ProcessExecuteNo.NoticeCalendar, "勤怠届出日選択" },
            { (int)ProcessExecuteNo.MessageReader, "掲示板データ" },
            { (int)ProcessExecuteNo.ActionSchedule, "行動予定入力" },
            { (int)ProcessExecuteNo.VehicleReservation, "車両予約" },
            { (int)ProcessExecuteNo.ApprovalScreen, "工事承認処理" },
            { (int)ProcessExecuteNo.PersonApproval, "申請承認処理" },
        };

        /// <summary>
        /// マスタメンテナンス名称（キー:処理番号）
        /// </summary>
        public static Dictionary<int, string> MaintenanceExecuteName = new Dictionary<int, string>()
        {
            { (int)ProcessExecuteNo.PersonInCharge, "担当者登録" },
            { (int)ProcessExecuteNo.UnitMaster, "単位登録" },
            { (int)ProcessExecuteNo.SubContractor, "協力会社登録" },
            { (int)ProcessExecuteNo.BusinessType, "法人格登録" },
            { (int)ProcessExecuteNo.ApprovalDisp, "承認経路一覧" },
            { (int)ProcessExecuteNo.SubContractorItem, "協力会社工種登録" },
            { (int)ProcessExecuteNo.Calendar, "会社休日登録" },
            { (int)ProcessExecuteNo.BankBusinessDay, "銀行営業日登録" },
            { (int)ProcessExecuteNo.SalesGraphData, "売上グラフデータ入力" },
            { (int)ProcessExecuteNo.ApprovalRoute, "承認経路登録" },
            { (int)ProcessExecuteNo.Suppliers, "購入先登録" },
            { (int)ProcessExecuteNo.SubContractorJobCategory, "協力会社職種登録" },
            { (int)ProcessExecuteNo.OrderDivision, "発注者区分登録" },
            { (int)ProcessExecuteNo.ExpensesDivision, "施工経費区分登録" },
            { (int)ProcessExecuteNo.MaterialTypes, "資材種類登録" },
            { (int)ProcessExecuteNo.CategoryName, "カテゴリ名称登録" },
            { (int)ProcessExecuteNo.POConvert, "注文書データ変換" },
            { (int)ProcessExecuteNo.QualificationDivision, "資格区分登録" },
            { (int)ProcessExecuteNo.Qualification, "資格登録" },
        };

        /// <summary>
        /// 承認名称（キー:承認コード）
        /// </summary>
        public static Dictionary<int, string> AppovalList = new Dictionary<int, string>()
        {
            { 1, "積算見積書承認" },
            { 2, "積算予算書承認" },
            { 3, "工事予算書承認" },
            { 4, "注文書承認" },
            { 5, "請求承認" },
            { 6, "工事日報承認" },
            { 7, "議事録承認" },
            { 8, "出勤日報承認" },
            { 11, "手間支払承認" },
            { 12, "業者支払承認" },
            { 13, "安全パトロール承認" },
            { 14, "早出届承認" },
            { 15, "残業届承認" },
            { 16, "休日出勤届承認" },
            { 17, "振替休日届承認" },
            { 19, "有給休暇届承認" },
            { 20, "欠勤届承認" },
            { 21, "遅刻届承認" },
            { 22, "早退届承認" },
            { 25, "請求取消" },
        };

        #endregion

        #region 処理制御データ

        /// <summary>
        /// 画面が実装されている処理番号
        /// </summary>
        private static readonly int[] s_ImplementationProcess = new int[]
        {
            (int)ProcessExecuteNo.ConstructionList,
            (int)ProcessExecuteNo.ConstructionBaseInfo,
            (int)ProcessExecuteNo.EstimateInput,
            (int)ProcessExecuteNo.EstimatePrint,
            (int)ProcessExecuteNo.EstimateBudget,
            (int)ProcessExecuteNo.ConstructionBudget,
            (int)ProcessExecuteNo.ApprovalList,
            (int)ProcessExecuteNo.ConstructionCopy,
            (int)ProcessExecuteNo.PurchaseOrderEntry,
            (int)ProcessExecuteNo.PurchaseOrderPrint,
            (int)ProcessExecuteNo.DepartmentLedgerList,
            (int)ProcessExecuteNo.LedgerList,
            (int)ProcessExecuteNo.ConstructionLedger,
            (int)ProcessExecuteNo.TAndPCosts,
            (int)ProcessExecuteNo.DailyReportList,
            (int)ProcessExecuteNo.DRConstruction,
            (int)ProcessExecuteNo.Proceedings,
            (int)ProcessExecuteNo.DRWork,
            (int)ProcessExecuteNo.PurchaseOrderStatus,
            (int)ProcessExecuteNo.ConstructionJoin,
            (int)ProcessExecuteNo.MaterialReserve,
            (int)ProcessExecuteNo.MaterialReturn,
            (int)ProcessExecuteNo.PaymentList,
            (int)ProcessExecuteNo.PaymentConfirmation,
            (int)ProcessExecuteNo.RequestInput,
            (int)ProcessExecuteNo.RequestPrint,
            (int)ProcessExecuteNo.MaterialEntryList,
            (int)ProcessExecuteNo.RequestInputList,
            (int)ProcessExecuteNo.BillingStatus,
            (int)ProcessExecuteNo.SafetyPatrol,
            (int)ProcessExecuteNo.RequestPrintList,
            (int)ProcessExecuteNo.RequestStatus,
            (int)ProcessExecuteNo.DepartmentCost,
            (int)ProcessExecuteNo.AttendanceList,
            (int)ProcessExecuteNo.OnHandVolume,
            (int)ProcessExecuteNo.NoticeCalendar,
            (int)ProcessExecuteNo.MessageReader,
            (int)ProcessExecuteNo.PersonInCharge,
            (int)ProcessExecuteNo.UnitMaster,
            (int)ProcessExecuteNo.SubContractor,
            (int)ProcessExecuteNo.BusinessType,
            (int)ProcessExecuteNo.ApprovalDisp,
            (int)ProcessExecuteNo.SubContractorItem,
            (int)ProcessExecuteNo.Calendar,
            (int)ProcessExecuteNo.BankBusinessDay,
            (int)ProcessExecuteNo.SalesGraphData,
            (int)ProcessExecuteNo.ApprovalRoute,
            (int)ProcessExecuteNo.Suppliers,
            (int)ProcessExecuteNo.SubContractorJobCategory,
            (int)ProcessExecuteNo.OrderDivision,
            (int)ProcessExecuteNo.ExpensesDivision,
            (int)ProcessExecuteNo.MaterialTypes,
            (int)ProcessExecuteNo.CategoryName,
            (int)ProcessExecuteNo.POConvert,
            (int)ProcessExecuteNo.QualificationDivision,
            (int)ProcessExecuteNo.Qualification,
            (int)ProcessExecuteNo.ActionSchedule,
            (int)ProcessExecuteNo.VehicleReservation,
            (int)ProcessExecuteNo.ApprovalScreen,
            (int)ProcessExecuteNo.PersonApproval,
        };

        /// <summary>
        /// 処理パラメータ（処理位置ごと、先頭が現在の処理）
        /// </summary>
        public static List<ProcessParameter> ProcControlPara = new List<ProcessParameter>();

        /// <summary>
        /// 子画面情報
        /// </summary>
        public static PreserveSubFormHandle[] SubFormHandleList = CreateSubFormHandleList();

        #endregion

        #region 処理制御

        /// <summary>
        /// 子画面情報の初期値
        /// </summary>
        private static PreserveSubFormHandle[] CreateSubFormHandleList()
        {
            // The length is the member count of ProcessExecuteNo (69), not its largest value, so
            // valid indexes run from 0 to 68; every ProcIndex value fits.
            PreserveSubFormHandle[] List = new PreserveSubFormHandle[Enum.GetNames(typeof(ProcessExecuteNo)).Length];
            for (int i = 0; i < List.Length; i++)
            {
                // Each slot gets a new object so readers never see null. ProcessNo starts at 0,
                // the free marker, and SubFormHandle starts at null.
                List[i] = new PreserveSubFormHandle();
            }
            return List;
        }

        /// <summary>
        /// 次の処理を登録する
        /// </summary>
        /// <param name="ProcNo">処理番号</param>
        /// <returns>登録した処理位置</returns>
        public static int NextProcess(int ProcNo)
        {
            // The new ProcessParameter carries only the number. The caller fills its execution
            // parameters afterwards through the returned index, for example by adding to
            // ProcControlPara[p].IntExecParameter.
            ProcessParameter Para = new ProcessParameter();
            Para.ProcNo = ProcNo;
            ProcControlPara.Add(Para);
            // The returned index is the position of the new top, for example 2 when two processes
            // were already stacked.
            return ProcControlPara.Count - 1;
        }

        /// <summary>
        /// 次の処理を登録する（列挙値の処理番号）
        /// </summary>
        /// <param name="ProcNo">処理番号</param>
        /// <returns>登録した処理位置</returns>
        public static int NextProcess(Enum ProcNo)
        {
            // Convert.ToInt32 turns any int-backed enum into its number, so ProcIndex,
            // CommandNumber and the other alias enums work here as well as ProcessExecuteNo.
            return NextProcess(Convert.ToInt32(ProcNo));
        }

        /// <summary>
        /// 現在の処理を終了して前の処理へ戻る
        /// </summary>
        public static void BackProcess()
        {
            // The guard makes a call on an empty stack do nothing instead of throwing
            // ArgumentOutOfRangeException.
            if (ProcControlPara.Count > 0)
            {
                // Only the last entry, the current process, is removed. The one below it becomes
                // current and is the next screen ProcesscExecute shows.
                ProcControlPara.RemoveAt(ProcControlPara.Count - 1);
            }
        }

        /// <summary>
        /// 全処理を終了する（メインメニューへ戻る）
        /// </summary>
        public static void ClearProcess()
        {
            // Emptying the list ends the ProcesscExecute loop once the current screen closes,
            // because the loop's final pop test fails and the count check sees 0.
            ProcControlPara.Clear();
        }

        /// <summary>
        /// 現在の処理位置（処理がない場合は-1）
        /// </summary>
        public static int GetNowProcessPoint()
        {
            // Returns -1 on an empty stack, which is not a valid index. ProcesscExecute reads it
            // only while the list is non-empty.
            return ProcControlPara.Count - 1;
        }

        /// <summary>
        /// 処理位置の保持パラメータをクリアする
        /// </summary>
        /// <param name="Point">処理位置</param>
        public static void ClearSaveParameter(int Point)
        {
            // Only the saved values are cleared; the process number and execution parameters stay.
            // A Point outside the list throws ArgumentOutOfRangeException.
            ProcControlPara[Point].IntSaveParameter.Clear();
            ProcControlPara[Point].StringSaveParameter.Clear();
            ProcControlPara[Point].BoolSaveParameter.Clear();
        }

        /// <summary>
        /// 処理の画面が実装されているか
        /// </summary>
        /// <param name="ProcNo">処理番号</param>
        /// <returns>TRUE..実装済/FALSE..未実装</returns>
        public static bool GetImplementationProcess(int ProcNo)
        {
            // Does a linear search of the fixed array. For example, 23 gives false and 1 gives
            // true.
            return Array.IndexOf(s_ImplementationProcess, ProcNo) >= 0;
        }

        #endregion

        #region 実行パラメータ取得

        /// <summary>
        /// 数値パラメータ（ない場合は0）
        /// </summary>
        private static int IntPara(ProcessParameter Para, int Index)
        {
            // A missing slot reads as 0. For example, with {1200}, slot 0 is 1200 and slot 1 is 0,
            // so a 0 passed on purpose cannot be told apart from an absent value.
            return (Index < Para.IntExecParameter.Count) ? Para.IntExecParameter[Index] : 0;
        }

        /// <summary>
        /// 論理パラメータ（ない場合はfalse）
        /// </summary>
        private static bool BoolPara(ProcessParameter Para, int Index)
        {
            // The && short-circuits, so an index past the end returns false before the list is
            // indexed.
            return (Index < Para.BoolExecParameter.Count) && Para.BoolExecParameter[Index];
        }

        /// <summary>
        /// 受付番号パラメータ
        /// 工事コード・受付番号の順、または工事コード・承認コード・受付番号の順で渡される
        /// </summary>
        private static int OrderNoPara(ProcessParameter Para)
        {
            // Reads slot 2 when at least three integers were passed and slot 1 otherwise. With
            // fewer than two integers, IntPara returns 0.
            return IntPara(Para, (Para.IntExecParameter.Count > 2) ? 2 : 1);
        }

        /// <summary>
        /// 実行権限の編集可否から編集ロックを求める
        /// </summary>
        private static bool GetEditLock(int ProcNo)
        {
            // EditFlg starts at 0 and the permission check writes it through ref. A result of 0,
            // including the case where the check leaves it unchanged, means the screen opens
            // locked; any other value unlocks it.
            int EditFlg = 0;
            ClsSecurityPermission.GetExecutePermission(ProcNo, ref EditFlg);
            return EditFlg == 0;
        }

        #endregion
    }
}
