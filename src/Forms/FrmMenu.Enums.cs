/*
 * Gives names to the integer positions used by the FrmMenu form for its grid columns, data-row
 * fields, fixed header rows, tabs, buttons and approval states, so other parts of the form can
 * index cells by name instead of by bare number. Most of these enums are 0-based and contiguous,
 * so each value can also serve as an index; the exceptions are noted at their members. Several
 * enums describe the same fields at different positions, for example a grid layout and the data
 * row it is filled from, so a value from one enum cannot stand in for another. Only TabNameEnum is
 * public and reachable from outside the form.
 */
using System;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DataModel;

namespace ProcessManagement.Forms
{
    public partial class FrmMenu : Form
    {
        /// <summary>
        /// 工程申請データグリッド列挙
        /// </summary>
        private enum ConstrAppGridCount : int
        {
            /// <summary>
            /// These are 0-based cell positions, and C# has no implicit conversion from an enum to
            /// int, so a member must be cast with (int) before it can index a column collection.
            /// </summary>
            ConstructionCode    = 0,
            ApprovalCode        = 1,
            OrderNo             = 2,
            DisplayNo           = 3,
            /// <summary>
            /// From here the values are implicit, each one more than the one before:
            /// ConstructionName is 4, ApprovalName 5, PetitionName 6, PetitionDate 7,
            /// ApprovalLimitDate 8, and ApprovalPerson1 to ApprovalPerson5 are 9 to 13. Inserting a
            /// member here shifts every later index.
            /// </summary>
            ConstructionName,
            ApprovalName,
            PetitionName,
            PetitionDate,
            ApprovalLimitDate,
            ApprovalPerson1,
            ApprovalPerson2,
            ApprovalPerson3,
            ApprovalPerson4,
            ApprovalPerson5,
        }

        /// <summary>
        /// 個人申請データグリッド列挙
        /// </summary>
        private enum PersonAppGridCount : int
        {
            /// <summary>
            /// This grid has many of the same fields as the construction grid at different
            /// positions; ApprovalCode is 2 here but 1 there, so the two enums cannot be swapped.
            /// </summary>
            PersonCode          = 0,
            DepartmentCode      = 1,
            ApprovalCode        = 2,
            OrderDate           = 3,
            OrderNo             = 4,
            DataSearchKey1      = 5,
            DataSearchKey2      = 6,

            /// <summary>
            /// The explicit 7 restarts the implicit run: PetitionDetail is 8, ApprovalName 9,
            /// AppPersonName 10, PetitionDate 11, ApprovalLimitDate 12, and ApprovalPerson1 to
            /// ApprovalPerson5 are 13 to 17.
            /// </summary>
            DisplayNo           = 7,
            PetitionDetail,
            ApprovalName,
            AppPersonName,
            PetitionDate,
            ApprovalLimitDate,
            ApprovalPerson1,
            ApprovalPerson2,
            ApprovalPerson3,
            ApprovalPerson4,
            ApprovalPerson5,
        }

        /// <summary>
        /// 工程申請データ列挙
        /// </summary>
        private enum ConstrAppDataList : int
        {
            /// <summary>
            /// These are positions in a data row, independent of the grid layout; ConstructionCode
            /// is 2 here but 0 in ConstrAppGridCount, so a grid index must not be read through this
            /// enum.
            /// </summary>
            ApprovalCode            = 0,
            OrderNo                 = 1,
            ConstructionCode        = 2,
            PetitionapprovalDate    = 3,
            EntryDate               = 4,
            ApprovalLimitDates      = 5,
            PersonCode              = 6,
            PersonName              = 7,
            ConstructionName        = 8,
            DepartmentCode          = 9,
            ApprovalPersonCode      = 10,
            DisplayOrder            = 11,
            ApprovalPersonName      = 12,
            ApprovalStatus          = 13,
        }

        /// <summary>
        /// 個人申請データ列挙
        /// </summary>
        private enum PersonAppDataList : int
        {
            /// <summary>
            /// The personal row shares field names with ConstrAppDataList at other positions:
            /// ApprovalStatus is 15 here against 13 there, and PersonCode is 3 against 6.
            /// </summary>
            ApprovalCode            = 0,
            OrderDate               = 1,
            OrderNo                 = 2,
            PersonCode              = 3,
            PersonName              = 4,
            PetitionapprovalDate    = 5,
            EntryDate               = 6,
            ApprovalLimitDates      = 7,
            AppPersonCode           = 8,
            AppPersonName           = 9,
            DepartmentCode          = 10,
            DepartmentName          = 11,
            ApprovalPersonCode      = 12,
            DisplayOrder            = 13,
            ApprovalPersonName      = 14,
            ApprovalStatus          = 15,
            /// <summary>
            /// Indexes 16 to 22 exist only in the personal application row and have no counterpart
            /// in ConstrAppDataList.
            /// </summary>
            AttendanceMonth         = 16,
            CostomerDataMode        = 17,
            CostomerRegistKey1      = 18,
            CostomerRegistKey2      = 19,
            SubConstrDataMode       = 20,
            SubConstrRegistKey1     = 21,
            SubConstrRegistKey2     = 22,
        }

        /// <summary>
        /// DB設定データ(受注企画列挙）
        /// </summary>
        private enum DBColumn1 : int
        {
            /// <summary>
            /// DBColumn1 to DBColumn5 all share positions 0 to 4, ConstructionCode through
            /// ConstructionStatusFlg, and then diverge, so the right enum depends on which layout
            /// the row was read with.
            /// </summary>
            ConstructionCode            = 0,
            ConstructionPeriod          = 1,
            DETAILNO                    = 2,
            DETAILSTRING                = 3,
            ConstructionStatusFlg       = 4,
            EstimatesSubmitDeadline     = 5,
            S_PERSONNAME                = 6,
            C_PERSONNAME                = 7,
            STARTDATE                   = 8,
            ENDDATE                     = 9,
            /// <summary>
            /// ApprovalCode and ApprovalSTatus are 10 and 11 here but 11 and 12 in DBColumn2, where
            /// positions 8 to 10 hold two more person names and DepartmentCode instead of STARTDATE
            /// and ENDDATE.
            /// </summary>
            ApprovalCode                = 10,
            ApprovalSTatus              = 11,
        }

        /// <summary>
        /// DB設定データ(工事企画列挙）
        /// </summary>
        private enum DBColumn2 : int
        {
            ConstructionCode            = 0,
            ConstructionPeriod          = 1,
            DETAILNO                    = 2,
            DETAILSTRING                = 3,
            ConstructionStatusFlg       = 4,
            EstimatesSubmitDeadline     = 5,
            S_PERSONNAME                = 6,
            C_PERSONNAME                = 7,
            CS_PERSONNAME               = 8,
            I_PERSONNAME                = 9,
            DepartmentCode              = 10,
            ApprovalCode                = 11,
            ApprovalSTatus              = 12,
        }

        /// <summary>
        /// DB設定データ(入札・契約業務列挙）
        /// </summary>
        private enum DBColumn3 : int
        {
            ConstructionCode            = 0,
            ConstructionPeriod          = 1,
            DETAILNO                    = 2,
            DETAILSTRING                = 3,
            ConstructionStatusFlg       = 4,
            EstimatesSubmitDeadline     = 5,
            /// <summary>
            /// This layout ends with a single person name at 6, so it has no approval columns.
            /// </summary>
            PERSONNAME                  = 6,
        }

        /// <summary>
        /// DB設定データ(施工管理　工事管理：受注企画列挙）
        /// </summary>
        private enum DBColumn4 : int
        {
            ConstructionCode            = 0,
            ConstructionPeriod          = 1,
            DETAILNO                    = 2,
            DETAILSTRING                = 3,
            ConstructionStatusFlg       = 4,
            /// <summary>
            /// Position 5 holds CompletionDate where DBColumn1, 2, 3 and 5 hold
            /// EstimatesSubmitDeadline, and no approval columns follow the two person names.
            /// </summary>
            CompletionDate              = 5,
            S_PERSONNAME                = 6,
            C_PERSONNAME                = 7,
        }

        /// <summary>
        /// DB設定データ(施工管理　工事管理：工事企画列挙）
        /// </summary>
        private enum DBColumn5 : int
        {
            /// <summary>
            /// Members 0 to 12 match DBColumn2 in both name and value, so a row indexed through
            /// DBColumn2 reads the same way here.
            /// </summary>
            ConstructionCode            = 0,
            ConstructionPeriod          = 1,
            DETAILNO                    = 2,
            DETAILSTRING                = 3,
            ConstructionStatusFlg       = 4,
            EstimatesSubmitDeadline     = 5,
            S_PERSONNAME                = 6,
            C_PERSONNAME                = 7,
            CS_PERSONNAME               = 8,
            I_PERSONNAME                = 9,
            DepartmentCode              = 10,
            ApprovalCode                = 11,
            ApprovalSTatus              = 12,
            ///// 表示用専用列
            C_CodeUpper                 = 13,
            /// <summary>
            /// Together with C_CodeUpper, this makes the layout two positions wider than DBColumn2,
            /// at 13 and 14.
            /// </summary>
            C_CodeLower                 = 14,
        }

        /// <summary>
        /// ボタンフラグ定義
        /// </summary>
        private enum DispButtonDef : int
        {
            /// <summary>
            /// The values run 0, 1, 2 in sequence, so they work as array positions but not as bit
            /// flags; 0 sets no bit, so they cannot be combined with |.
            /// </summary>
            btnCopyFlg = 0,
            btnReloadFlg = 1,
            btnSearchFlg = 2,
        }


        /// <summary>
        /// メニューデータグリッド列挙
        /// </summary>
        private enum MenuGridCount : int
        {
            /// <summary>
            /// There are seven positions, 0 to 6, each set explicitly, so a member inserted in
            /// between needs the later values renumbered by hand.
            /// </summary>
            ConstructionCode        = 0,
            ConstrNo                = 1,
            ConstrPeriod            = 2,
            ConstrName              = 3,
            ExpectedOrder           = 4,
            ConstrStatus            = 5,
            ConstrApproval          = 6,

        }

        /// <summary>
        /// システム更新タイプ
        /// </summary>
        private enum SystemUpdate : int
        {
            /// <summary>
            /// ExecNormal is 0, which is also the value of default(SystemUpdate), so an unassigned
            /// field of this type reads as ExecNormal.
            /// </summary>
            ExecNormal  = 0,
            ExecUpdate  = 1,
            Abort       = 2,
        }

        /// <summary>
        /// メニュータブ表示定義
        /// </summary>
        private enum MenuTabAssign : int
        {
            /// <summary>
            /// Tab positions here are 0-based, while the same names in TabNameEnum are 1-based, so
            /// a tab's TabNameEnum value is its value here plus one; SalesInProjects, for example,
            /// is 4 here and 5 there.
            /// </summary>
            BusinessMessage             = 0,
            MessageBoard                = 1,
            ConstructApproval           = 2,
            PersonApproval              = 3,
            SalesInProjects             = 4,
            Tenders                     = 5,
            BudgetUpProjects            = 6,
            ConstructionProjects        = 7,
            FluctuationProjects         = 8,
            NonOrders                   = 9,
            CompletionOfConstruction    = 10,
            ActionSchedule              = 11,
            StaffAssignment             = 12,
            SalesGraph                  = 13,
            OrderMenu                   = 14,
            ConstructionMenu            = 15,
            Affairs                     = 16,
            MassProductionMenu1         = 17,
            MassProductionMenu2         = 18,
            DocumentsToBeBubmitted      = 19,
            MentenanceMenu              = 20,
        }

        /// <summary>
        /// This is the only public enum here, reachable as FrmMenu.TabNameEnum. Its numbering
        /// starts at 1, so casting a 0-based tab position to it without adding one names the wrong
        /// tab: position 2 would read as MessageBoard, not ConstructApproval. default(TabNameEnum)
        /// is 0, which matches no member.
        /// </summary>
        public enum TabNameEnum : int
        {
            BusinessMessage = 1,
            MessageBoard = 2,
            ConstructApproval = 3,
            PersonApproval = 4,
            SalesInProjects = 5,
            Tenders = 6,
            BudgetUpProjects = 7,
            ConstructionProjects = 8,
            FluctuationProjects = 9,
            NonOrders = 10,
            CompletionOfConstruction = 11,
            ActionSchedule = 12,
            StaffAssignment = 13,
            SalesGraph = 14,
            OrderMenu = 15,
            ConstructionMenu = 16,
            Affairs = 17,
            MassProductionMenu1 = 18,
            MassProductionMenu2 = 19,
            DocumentsToBeBubmitted = 20,
            MentenanceMenu = 21
        }

        /// <summary>
        /// 掲示板（メッセージ）グリッド列挙
        /// </summary>
        private enum MessageGridCount : int
        {
            /// <summary>
            /// RecordNumber and BranchNumber at 0 and 1 come first; this layout has no
            /// MessageContent column, unlike MessageGridCount2.
            /// </summary>
            RecordNumber    = 0,
            BranchNumber    = 1,
            FromName        = 2,
            ToName          = 3,
            MessageTitle    = 4,
            WritingDate     = 5,
            Writer          = 6,
        }

        /// <summary>
        /// スタッフ配置スケジュールグリッド列挙
        /// </summary>
        private enum StaffAssignmentGridCount : int
        {
            DepartmentCode  = 0,
            DepartmentName  = 1,
            PersonCode      = 2,
            PersonName      = 3,
            ConstructionCode= 4,
            ConstructionName= 5,
            Action          = 6,
            /// <summary>
            /// Days1 at 7 is where the day columns begin, after the seven fixed columns at 0 to 6.
            /// </summary>
            Days1           = 7,//配置期間開始日（１カ月分）
        }

        /// <summary>
        /// 行動予定入力グリッド列挙
        /// </summary>
        private enum ActionScheduleGridCount : int
        {
            DepartmentCode  = 0,
            VehicleCode     = 1,
            Department      = 2,
            PersonCode      = 3,
            PersonName      = 4,
            PlanAndResult   = 5,
            /// <summary>
            /// The day columns start at 6, one earlier than Days1 in the staff grid, because this
            /// grid has six fixed columns instead of seven.
            /// </summary>
            start           = 6,//配置期間開始日（１カ月分）
        }

        /// <summary>
        /// 行動予定グリッドの固定行（月・日・曜日）
        /// </summary>
        private enum ActionScheduleGridUseRow : int
        {
            /// <summary>
            /// This grid has three fixed header rows, while StaffAssignGridUseRow has only Month
            /// and Day, so WeekDay at 2 has no counterpart there.
            /// </summary>
            Month   = 0,
            Day     = 1,
            WeekDay = 2,
        }

        /// <summary>
        /// スタッフ配置グリッドの固定行（s_StaffAssignMonthLine・s_StaffAssignDaysLine）
        /// </summary>
        private enum StaffAssignGridUseRow : int
        {
            /// <summary>
            /// Month and Day have the same values, 0 and 1, as in ActionScheduleGridUseRow, so both
            /// grids keep their first two header rows in the same order.
            /// </summary>
            Month   = 0,
            Day     = 1,
        }

        /// <summary>
        /// 行動予定データの列（CreateActionSQLの並び）
        /// </summary>
        private enum ActionScheduleDataCount : int
        {
            /// <summary>
            /// Because these positions follow a query's select order, changing that query's column
            /// order means changing these values with it. ActionDate at 6 and AttendanceDate at 8
            /// each come just before their value column, ActionPlan at 7 and ActionResult at 9.
            /// </summary>
            DepartmentCode      = 0,
            DepartmentString    = 1,
            DepartmentOrder     = 2,
            PersonCode          = 3,
            PersonName          = 4,
            PersonOrder         = 5,
            ActionDate          = 6,
            ActionPlan          = 7,
            AttendanceDate      = 8,
            ActionResult        = 9,
            SeqNo               = 10,
        }

        /// <summary>
        /// 課巡視データの列（DispPatrolのSQLの並び）
        /// </summary>
        private enum PatrolGridCount : int
        {
            /// <summary>
            /// If the query these positions follow gains or reorders columns, these four values, 0
            /// to 3, must change with it.
            /// </summary>
            ResKbn      = 0,
            ResDate     = 1,
            ResTime     = 2,
            ResValue    = 3,
        }

        /// <summary>
        /// 課巡視の承認コードと承認状態
        /// </summary>
        private enum ProcessApprovalNo : int
        {
            /// <summary>
            /// The two values are not consecutive, so this enum cannot be walked by incrementing,
            /// and casting another int such as 1 gives a value with no named member.
            /// </summary>
            無し        = 0,     // 申請（承認待ち）
            パトロール  = 13,    // 安全パトロール承認
        }

        /// <summary>
        /// 個人申請の承認状態（CommonDefine.ApprovalStatusStringの位置）
        /// </summary>
        private enum ApprovalStatus : int
        {
            /// <summary>
            /// The values 0 to 5 are contiguous and serve as positions in an array, so their order
            /// must stay in step with it; APPROVAL, for example, must remain 2.
            /// </summary>
            UNAPPROVAL  = 0,    // 申請
            REMIND      = 1,    // 保留
            APPROVAL    = 2,    // 承認
            REMAND      = 3,    // 不承認
            REVERT      = 4,    // 取消
            NONE        = 5,    // 未処理
        }

        /// <summary>
        /// 予算取り案件グリッドの列
        /// </summary>
        private enum GridLineNo1 : int
        {
            /// <summary>
            /// ConstructionCode to ApprovalStatus at 0 to 6 match GridLineNo2 exactly; positions 7
            /// to 13 exist only in this grid, so indexes above 6 are valid here alone.
            /// </summary>
            ConstructionCode    = 0,
            LineNo              = 1,
            YearOrPeriod        = 2,
            Place               = 3,
            ProgressRate        = 4,
            Status              = 5,
            ApprovalStatus      = 6,
            Detail1             = 7,    // 見積提出期限
            Detail2             = 8,    // 営業担当者
            SubmittedDate       = 9,    // 工事担当者
            CompletionDate      = 10,   // 着工日
            ExcelPath           = 11,   // 完工日
            EffortsSign         = 12,   // 施工場所
            SalesMan            = 13,   // 発注者
        }

        /// <summary>
        /// 受注工事グリッドの列
        /// </summary>
        private enum GridLineNo2 : int
        {
            ConstructionCode    = 0,
            LineNo              = 1,
            YearOrPeriod        = 2,
            Place               = 3,
            ProgressRate        = 4,
            Status              = 5,
            ApprovalStatus      = 6,
        }

        /// <summary>
        /// 実行権限を確認する処理番号
        /// </summary>
        private enum SecurityProcessName : int
        {
            /// <summary>
            /// The member name has the same digits as its value, 202.
            /// </summary>
            G0202 = 202,        // 工程管理
        }

        /// <summary>
        /// メニューボタンから起動する処理（ClsExcute.ProcessExecuteNo、画面の無い処理は0）
        /// </summary>
        private enum DataTableName : int
        {
            /// <summary>
            /// Each value is taken from ClsExcute.ProcessExecuteNo at compile time, so renumbering
            /// that enum renumbers these. The names here differ from the names they take, so the
            /// right-hand side shows which process is meant.
            /// </summary>
            ProcLift                        = (int)ClsExcute.ProcessExecuteNo.ConstructionList,
            ProcessManagementMG             = (int)ClsExcute.ProcessExecuteNo.ApprovalList,
            OrderProcInput                  = (int)ClsExcute.ProcessExecuteNo.ConstructionJoin,
            /// <summary>
            /// EstimateProcInput and DocGroup both take MainMenu and so have equal values.
            /// Enum.ToString cannot tell them apart, and a switch with a separate case for each
            /// would not compile.
            /// </summary>
            EstimateProcInput               = (int)ClsExcute.ProcessExecuteNo.MainMenu,
            ConstructionProcAdministrate    = (int)ClsExcute.ProcessExecuteNo.DepartmentLedgerList,
            ConstructionLedger              = (int)ClsExcute.ProcessExecuteNo.LedgerList,
            ConstructionLedgerList          = (int)ClsExcute.ProcessExecuteNo.DailyReportList,
            DailyReport                     = (int)ClsExcute.ProcessExecuteNo.TAndPCosts,
            DevelopMaterial                 = (int)ClsExcute.ProcessExecuteNo.AttendanceList,
            Action                          = (int)ClsExcute.ProcessExecuteNo.ActionSchedule,
            ActionCollectManage             = (int)ClsExcute.ProcessExecuteNo.VehicleReservation,
            DocGroup                        = (int)ClsExcute.ProcessExecuteNo.MainMenu,
            WkOrderInstruction              = (int)ClsExcute.ProcessExecuteNo.MaterialEntryList,
            LayoutDrowings                  = (int)ClsExcute.ProcessExecuteNo.PurchaseOrderStatus,
            ReceiptInspection               = (int)ClsExcute.ProcessExecuteNo.RequestInputList,
            EndingProceProcInput            = (int)ClsExcute.ProcessExecuteNo.RequestPrintList,
            DeliveInspection                = (int)ClsExcute.ProcessExecuteNo.BillingStatus,
            StockProperty                   = (int)ClsExcute.ProcessExecuteNo.PaymentConfirmation,
            ConstructionCompleIFacePrintPage = (int)ClsExcute.ProcessExecuteNo.PaymentList,
            CorrectionProcInput             = (int)ClsExcute.ProcessExecuteNo.DepartmentCost,
        }

        /// <summary>
        /// メッセージデータグリッド列挙
        /// </summary>
        private enum MessageGridCount2 : int
        {
            /// <summary>
            /// This is the same layout as MessageGridCount with MessageContent inserted at 5, which
            /// moves WritingDate from 5 to 6 and Writer from 6 to 7.
            /// </summary>
            RecordNumber    = 0,
            BranchNumber    = 1,
            FromName        = 2,
            ToName          = 3,
            MessageTitle    = 4,
            MessageContent  = 5,
            WritingDate     = 6,
            Writer          = 7,
        }

        /// <summary>
        /// 参照スタッフ日付定義
        /// </summary>
        private enum ReadStaffDate : int
        {
            /// <summary>
            /// There are thirteen positions, 0 to 12. OrderDate2 and PeriodEnd2 come last at 11 and
            /// 12, after the two display orders, not next to OrderDate at 4 and PeriodEnd at 3.
            /// </summary>
            C_Code              = 0,
            PersonCode          = 1,
            PeriodStart         = 2,
            PeriodEnd           = 3,
            OrderDate           = 4,
            OrderCompletionDate = 5,
            BillingStartDate    = 6,
            OrderStartingDate   = 7,
            EmployeeClassFlg    = 8,
            D_DISPLAYORDER      = 9,
            P_DISPLAYORDER      = 10,
            OrderDate2          = 11,
            PeriodEnd2          = 12,
        }

        /// <summary>
        /// 積算高計算列挙
        /// </summary>
        private enum TotalCal : int
        {
            /// <summary>
            /// There are only four positions, 0 to 3, so a field at index 4 or higher in a row read
            /// through this enum has no name here.
            /// </summary>
            DEPARTMENTCODE              = 0,
            DEPARTMENTSTRING            = 1,
            ORDERSDECISIONPRICE         = 2,
            DISPLAYORDER                = 3,
        }
    }
}
