/*
 * Holds the application's shared constants, code tables and small enums, so that screens and
 * helpers read one definition instead of repeating literal numbers and strings. Almost everything
 * is a compile-time constant or a readonly table, so any thread can read it at any time. The
 * production flag and the FTP connection strings are mutable static fields, so one assignment
 * changes the value for every reader in the process. Many enums serve as positions into the lists
 * and arrays declared beside them, so an enum value and the table it selects have to change
 * together. Several enums also give one number more than one name, and those names cannot be told
 * apart at run time.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ProcessManagement.Common
{
    /// <summary>
    /// 共通定義（定数・区分・固定リスト）
    /// </summary>
    public static class CommonDefine
    {
        #region 実行環境
        /// <summary>
        /// 本番実行（true:処理画面の表示中はメニューを隠す）
        /// </summary>
        public static bool m_ProductionExecution = true;

        /// <summary>
        /// 定義ファイル名（実行フォルダ）
        /// </summary>
        public const string s_DefinitionFileName = "ProcessManagement.xml";

        /// <summary>
        /// Excel帳票の原本ファイル（実行フォルダ＋この名前）
        /// </summary>
        public const string s_ExcelOriginalFileName = @"\ExcelOriginal.xlsx";

        /// <summary>
        /// 郵便番号ファイル（CSV：2列目郵便番号、6～8列目住所）
        /// </summary>
        public const string s_AddressFilePath = "KEN_ALL.CSV";

        /// <summary>
        /// 更新用ＦＴＰ接続情報（定義ファイルから設定）
        /// </summary>
        public static string m_FTP_SERVER_PATH = string.Empty;
        /// <summary>
        /// Like the server path, the user name and password start as empty strings. Because they
        /// are static and writable, whatever assigns them changes the value seen by every caller in
        /// the process.
        /// </summary>
        public static string m_FTP_USER_NAME = string.Empty;
        public static string m_FTP_PASSWORD = string.Empty;

        /// <summary>
        /// システムマスタのシステムコード
        /// </summary>
        public const int def_SystemMasterCode = 1;

        /// <summary>
        /// システム実行情報のキー
        /// </summary>
        public static readonly Dictionary<int, string> ExePrimaryCode = new Dictionary<int, string>()
        {
            { 1, "システムバージョン" },
            { 2, "初回起動日付" },
        };

        /// <summary>
        /// テキストボックスの透かし文字設定メッセージ（EM_SETCUEBANNER）
        /// </summary>
        public const int EM_SETCUEBANNER = 0x1501;
        #endregion

        #region 管理者
        /// <summary>
        /// 特別ログイン（管理者）の担当者コード
        /// </summary>
        public const int AdminCode = 999999;
        /// <summary>
        /// 管理者名
        /// </summary>
        public const string AdminUser = "管理者";
        /// <summary>
        /// 管理者パスワード（担当者未選択で入力）
        /// </summary>
        public const string AdminPass = "admin";
        /// <summary>
        /// 管理者のセキュリティコード
        /// </summary>
        public const int AdminSecurityManagement = 999;
        #endregion

        #region セキュリティ
        /// <summary>
        /// 権限ランク（0:管理者 ～ 3:一般）
        /// </summary>
        public static readonly List<KeyValuePair<int, string>> SecurityRankList = new List<KeyValuePair<int, string>>()
        {
            new KeyValuePair<int, string>(1, "システム管理者"),
            new KeyValuePair<int, string>(2, "管理者"),
            new KeyValuePair<int, string>(3, "責任者"),
            new KeyValuePair<int, string>(4, "一般"),
        };

        /// <summary>
        /// データ範囲（キーはClsSecurityPermission.SecRangeTypeと同じ）
        /// </summary>
        public static readonly List<KeyValuePair<int, string>> SecurityRangeList = new List<KeyValuePair<int, string>>()
        {
            new KeyValuePair<int, string>(1, "全部署"),
            new KeyValuePair<int, string>(2, "指定部署"),
            new KeyValuePair<int, string>(3, "所属部署"),
            new KeyValuePair<int, string>(4, "担当範囲"),
        };

        /// <summary>
        /// SecurityRangeListの位置
        /// </summary>
        public enum SecurityRange
        {
            /// <summary>
            /// These members are positions 0 to 3 in SecurityRangeList, not its keys 1 to 4. For
            /// example, SecurityRangeList[(int)SecurityRange.Anyone] is the pair with key 4.
            /// Inserting or reordering list entries therefore shifts what every member selects.
            /// </summary>
            Individual = 0,
            Part,
            Department,
            Anyone,
        }

        /// <summary>
        /// SecurityRankListの位置
        /// </summary>
        public enum SecurityRank
        {
            /// <summary>
            /// ITmanager and GeneralAffairs share position 3, which is the pair with key 4 in
            /// SecurityRankList. The two names are equal as values, and converting 3 back to a name
            /// may give either one.
            /// </summary>
            ITmanager = 3,
            GeneralAffairs = 3,
            /// <summary>責任者</summary>
            TeamLeader = 2,
        }

        /// <summary>
        /// SecurityRankListの位置（暫定権限）
        /// </summary>
        public enum SecurityRankCode
        {
            /// <summary>
            /// Position 3 selects the same rank entry as SecurityRank.ITmanager and
            /// SecType.CorporateUser. The three compare equal once each is cast to int.
            /// </summary>
            Limit = 3,
        }

        /// <summary>
        /// SecurityRankListの位置（一般利用者）
        /// </summary>
        public enum SecType
        {
            CorporateUser = 3,
        }

        /// <summary>
        /// 権限階層（ClsSecurityPermission.SetUserTypeが設定）
        /// </summary>
        public enum SecurityRankPos
        {
            /// <summary>
            /// Illegal is 0, the default value of an unassigned field of this type, so a field that
            /// was never set reads as Illegal. The members after it count up from 1 to 4.
            /// </summary>
            Illegal = 0,
            SpecialAuthority,
            FreeAuthority,
            LimitedAuthority,
            NormalAuthority,
            /// <summary>最上位（管理者ランク）</summary>
            CompleteAuthority = SpecialAuthority,
            /// <summary>
            /// CompleteAuthority and CreatorAuthority are aliases of SpecialAuthority (value 1). A
            /// check against any of these three names tests the same number.
            /// </summary>
            CreatorAuthority = SpecialAuthority,
        }

        /// <summary>
        /// 総務権限など
        /// </summary>
        public enum OnOff
        {
            /// <summary>
            /// Only 1 has a name here. A stored 0, or any other value, has no member of this enum.
            /// </summary>
            On = 1,
        }
        #endregion

        #region 工事状態
        /// <summary>
        /// 工事状態（キーは工事基本情報のConstructionStatusFlg、進捗順）
        /// </summary>
        public static readonly Dictionary<int, string> ProjectsStatus = new Dictionary<int, string>()
        {
            { 0, "依頼受け中" },
            { 1, "見積提出" },
            { 2, "一般補修工事" },
            { 3, "仮 受 注" },
            { 4, "受　　注" },
            { 5, "部署引継" },
            { 6, "施工準備" },
            { 7, "施工開始" },
            { 8, "施工完了" },
            { 9, "請求準備" },
            { 10, "請求確認" },
            { 11, "非 受 注" },
            { 12, "総務入金確認" },
            { 13, "担当者入金確認完了" },
            { 14, "空家補修工事" },
            { 15, "Hit'sV工事" },
        };
        #endregion

        #region 承認
        /// <summary>
        /// 承認状態表示（ApprovalStatusの値で参照）
        /// </summary>
        public static readonly string[] ApprovalStatusString = { "申　請", "保　留", "承　認", "不承認", "取　消", "未処理" };
        /// <summary>
        /// 承認状態表示（確認運用）
        /// </summary>
        public static readonly string[] ApprovalStatusString2 = { "申　請", "保　留", "確　認", "不確認", "取　消", "未処理" };

        /// <summary>
        /// 承認状態の背景色
        /// </summary>
        public static readonly Color[] ApprovalBackStatusColor =
        {
            Color.FromArgb(255, 255, 192),
            Color.FromArgb(255, 224, 192),
            Color.FromArgb(192, 255, 192),
            Color.FromArgb(255, 192, 192),
            Color.FromArgb(224, 224, 224),
            Color.White,
        };
        /// <summary>
        /// 承認状態の文字色
        /// </summary>
        public static readonly Color[] ApprovalForeStatusColor =
        {
            Color.Black,
            Color.Blue,
            Color.Black,
            Color.Red,
            Color.Gray,
            Color.Black,
        };

        /// <summary>
        /// 申請ボタン表示（0:未申請、1:申請済）
        /// </summary>
        public static readonly string[] PetitionButtonString = { "申　請", "申請済" };
        /// <summary>
        /// 申請ボタン表示（確認運用）
        /// </summary>
        public static readonly string[] PetitionButtonString2 = { "確　認", "確認済" };
        /// <summary>
        /// 承認ボタン表示
        /// </summary>
        public static readonly string[] ApprovalButtonString = { "承　認", "承認済" };

        /// <summary>
        /// 承認状態（processapproval.ApprovalStatus）
        /// </summary>
        public enum ApprovalStatus
        {
            Input = 0,
            Approved = 2,
            Approval = 2,
            /// <summary>
            /// No member reaches index 5, the 未処理 entry with a white back colour and black text.
            /// </summary>
            NotApproved = 3,
            /// <summary>承認依頼・差戻しを対象に残すときに除く状態（承認済）</summary>
            NotApproval = 2,
            /// <summary>保留（ApprovalStatusString[1]）</summary>
            Hold = 1,
            /// <summary>取消（ApprovalStatusString[4]）</summary>
            Cancel = 4,
        }

        /// <summary>
        /// 承認状態
        /// </summary>
        public enum Approval
        {
            /// <summary>
            /// Submitted (0) and Approved (2) have the same numbers as ApprovalStatus.Input and
            /// ApprovalStatus.Approved, so values of the two enums compare equal once cast to int.
            /// </summary>
            Submitted = 0,
            Approved = 2,
            /// <summary>工事予算書承認の承認コード</summary>
            ConstBudgetMatching = 3,
        }

        /// <summary>
        /// 申請行の順番と承認完了状態
        /// </summary>
        public enum ApprovalState
        {
            /// <summary>申請行（SeqNo）</summary>
            Approval = 1,
            /// <summary>
            /// EndofApproval has the same value, 2, as the approved status in ApprovalStatus.
            /// </summary>
            EndofApproval = 2,
        }

        /// <summary>
        /// ReqApprovalStatus, AppStatus and ApprovalStatusClass each name only the value 2, which
        /// is the approved position in ApprovalStatusString. APPROVAL_STATUS names only 3, the
        /// not-approved position.
        /// </summary>
        public enum ReqApprovalStatus
        {
            ApprovalRelease = 2,
        }

        public enum AppStatus
        {
            Finish = 2,
        }

        public enum APPROVAL_STATUS
        {
            APPROVAL_NG = 3,
        }

        /// <summary>
        /// ApprovalStatusStringの位置
        /// </summary>
        public enum ApprovalStatusClass
        {
            Determined = 2,
        }

        /// <summary>
        /// 承認画面への更新区分
        /// </summary>
        public static class CommonState
        {
            public const int Suspend = 1;
            public const int Approval = 2;
            public const int Deny = 3;
        }

        /// <summary>
        /// 承認コード（1:積算見積書 2:積算予算書 3:工事予算書 4:注文書 5:請求）
        /// </summary>
        public enum AppDivisionKind
        {
            /// <summary>
            /// Only code 1 is named here. ProcessKind.ConstructionBudget,
            /// ProjectStatusInfo.BudgetComp and Approval.ConstBudgetMatching each hold 3, the
            /// construction budget code in the summary's list.
            /// </summary>
            ApprExpenses = 1,
        }

        /// <summary>
        /// Each of these single-member enums exposes one code as a typed constant. Comparing one
        /// with a stored int requires a cast.
        /// </summary>
        public enum APPROVAL_KIND_VALUE
        {
            CONSTRUCTION = 2,
        }

        public enum ProcessKind
        {
            ConstructionBudget = 3,
        }

        public enum ProjectStatusInfo
        {
            BudgetComp = 3,
        }

        /// <summary>
        /// 工事一覧で見る承認コード
        /// </summary>
        public enum ExecApprovaryDiv
        {
            /// <summary>
            /// Price to Order are 1 to 4, the first four approval codes listed on AppDivisionKind.
            /// Construction (3) therefore equals ProcessKind.ConstructionBudget when both are cast
            /// to int.
            /// </summary>
            Price = 1,
            CompleteFixed = 2,
            Construction = 3,
            Order = 4,
        }

        /// <summary>
        /// 担当者申請の承認コード
        /// </summary>
        public enum ApprovalCodeEnum
        {
            /// <summary>
            /// The codes start at 8 and skip 13. A stored 13 has no member here, so Enum.IsDefined
            /// returns false for it.
            /// </summary>
            IK_KessaiShinsei = 8,
            OnlyKoujiShinsei = 9,
            KoujiShinseiKeiyakusha = 10,
            /// <summary>
            /// AttendanceSeicho (11) and AttendanceSeichoHihon (12) are the sources of APPROVALCODE
            /// below, so changing either number also moves that enum.
            /// </summary>
            AttendanceSeicho = 11,
            AttendanceSeichoHihon = 12,
            Labor_Faithfulness = 14,
            LaborMoney_Faithfulness = 15,
            Sonota_CustomerPay = 16,
            Tool_LeaseFee = 17,
            Tool_PurchaseFee = 18,
            Tool_ReCreationFee = 19,
            Tool_MonthlyPayment = 20,
            Sonota_Tool_MonthlyPayment = 21,
            Sonota_TenkinKyuYo = 22,
            SiharaiKeyaku = 23,
        }

        /// <summary>
        /// 支払集計の承認コード（11:手間支払承認、12:業者支払承認）
        /// </summary>
        public enum APPROVALCODE
        {
            /// <summary>
            /// Deriving these values from ApprovalCodeEnum keeps the two enums in step.
            /// ANYKOUSEIKYUUAPPROVAL is 11 and ANYKOUNOUSYOAPPROVAL is 12, matching the codes given
            /// in the summary.
            /// </summary>
            ANYKOUSEIKYUUAPPROVAL = (int)ApprovalCodeEnum.AttendanceSeicho,
            ANYKOUNOUSYOAPPROVAL = (int)ApprovalCodeEnum.AttendanceSeichoHihon,
        }

        /// <summary>
        /// 承認順の初期値
        /// </summary>
        public const int s_Default_OrderNo = 1;
        /// <summary>
        /// 担当者申請の申請行
        /// </summary>
        public const int s_Default_ChargeNo = 1;

        public enum ProcessTypeCode
        {
            /// <summary>
            /// CommonApproveType takes the value of s_Default_OrderNo (1), so changing that
            /// constant changes this member as well. This works because a const is a compile-time
            /// value that an enum member can use.
            /// </summary>
            CommonApproveType = s_Default_OrderNo,
        }
        #endregion

        #region 処理番号
        /// <summary>
        /// 処理番号（ClsExcute.NextProcessの番号）
        /// </summary>
        public enum e_ProcessDispNo
        {
            /// <summary>
            /// The numbers have gaps: there is no 7, 11, 12, 15, 19 to 25, 28 or 29. The same
            /// numbers appear again in Proc and in the ProcessEditScreenOf constants, so a
            /// renumbering has to be made in all three places to keep them equal.
            /// </summary>
            EstimateInput = 3,
            EstimatePrint = 4,
            ManagementBudgetEstimate = 5,
            ConstructionBudgetExcecute = 6,
            ConstructionApprovalEntry = 8,
            PurchaseOrderEntry = 9,
            PurchaseOrderPrint = 10,
            ConstructionLedger = 13,
            TAndPCosts = 14,
            WorkForm = 16,
            Proceedings = 17,
            DRWork = 18,
            MaterialReserve = 26,
            MaterialReturn = 27,
            /// <summary>
            /// PaymentConfirmation, RequestInput and RequestPrint (30 to 32) are consecutive. Any
            /// new process number placed between them would collide with one of them.
            /// </summary>
            PaymentConfirmation = 30,
            RequestInput = 31,
            RequestPrint = 32,
        }

        /// <summary>
        /// Proc matches e_ProcessDispNo number for number, and also adds ConstructionBaseInfoInput
        /// (2) and the approval screen (205).
        /// </summary>
        public enum Proc
        {
            ConstructionBaseInfoInput = 2,
            EstimateInput = 3,
            EstimatePrint = 4,
            EstimateBudget = 5,
            ConstructionBudget = 6,
            /// <summary>
            /// ConstructionCopy is 8, the same number that e_ProcessDispNo calls
            /// ConstructionApprovalEntry.
            /// </summary>
            ConstructionCopy = 8,
            PurchaseOrder = 9,
            PurchaseOrderP = 10,
            ConstructionRecord = 13,
            TAndPcost = 14,
            DailyReport = 16,
            Progress = 17,
            DailyRReport = 18,
            MaterialReserve = 26,
            MaterialReturn = 27,
            PaymentConfirmation = 30,
            RequestInput = 31,
            RequestPrint = 32,
            /// <summary>承認画面</summary>
            ConstructionBudgetApproval = 205,
        }

        /// <summary>
        /// These are plain int copies of the Proc numbers, usable wherever an int is needed without
        /// a cast. For example, ProcessEditScreenOfConstructionBudget is 6, the same as
        /// Proc.ConstructionBudget and e_ProcessDispNo.ConstructionBudgetExcecute.
        /// </summary>
        public const int ProcessEditScreenOfConstructionBaseInfo = 2;
        public const int ProcessEditScreenOfEstimateInput = 3;
        public const int ProcessEditScreenOfEstimatePrint = 4;
        public const int ProcessEditScreenOfEstimateBudget = 5;
        public const int ProcessEditScreenOfConstructionBudget = 6;
        public const int ProcessEditScreenCopiedConstruction = 8;
        public const int ProcessEditScreenOfPurchaseOrderInput = 9;
        public const int ProcessEditScreenOfPurchaseOrderPrint = 10;
        public const int ProcessEditScreenOfConstructionLedger = 13;
        public const int ProcessEditScreenOfTandPCostBudget = 14;
        public const int ProcessEditScreenOfDirectRequest = 16;
        public const int ProcessEditScreenOfProceedings = 17;
        public const int ProcessEditScreenOfDailyReportInput = 18;
        public const int ProcessEditScreenOfMaterialReserveInput = 26;
        public const int ProcessEditScreenOfMaterialReturnInput = 27;
        public const int ProcessEditScreenOfPaymentConfirmation = 30;
        public const int ProcessEditScreenOfRequestInput = 31;
        public const int ProcessEditScreenOfRequestPrint = 32;

        /// <summary>
        /// 承認申請（承認画面）
        /// </summary>
        public const int ProcessExecuteSubmissionPetition = 205;

        /// <summary>
        /// No205 equals ProcessExecuteSubmissionPetition and Proc.ConstructionBudgetApproval. No209
        /// matches no other member of this class.
        /// </summary>
        public enum ExecProgramNo
        {
            No205 = 205,
            No209 = 209,
        }

        /// <summary>
        /// 担当者申請の対象表示画面
        /// </summary>
        public enum ProcessNo
        {
            /// <summary>支払確認（手間・業者支払承認の対象）</summary>
            MI003 = (int)ClsExcute.ProcessExecuteNo.PaymentList,
            /// <summary>出勤管理（出勤簿の承認の対象）</summary>
            MI004 = (int)ClsExcute.ProcessExecuteNo.AttendanceList,
            /// <summary>表示画面なし（0は表示しない）</summary>
            MI005 = 0,
            /// <summary>
            /// MI006 is 0 like MI005, so both mean "no screen" and compare equal. A lookup by value
            /// cannot tell them apart.
            /// </summary>
            MI006 = 0,
            /// <summary>勤怠届出</summary>
            MI052 = 52,
        }

        public enum ProcName
        {
            /// <summary>処理なし（サブフォーム登録の解除）</summary>
            NotExistsPro = 0,
            /// <summary>
            /// DepartmentLedgerList (11) is reused as ProcListName.SpareDivision, and
            /// ConstructionList (12) is reused as PreserveKey.ConstructionList. Changing these
            /// numbers moves those members too.
            /// </summary>
            DepartmentLedgerList = 11,
            /// <summary>工事台帳一覧</summary>
            ConstructionList = 12,
            /// <summary>出納帳入力</summary>
            DepCostDetail = 50,
        }

        /// <summary>
        /// ClsExcute.SubFormHandleListの位置
        /// </summary>
        public enum PreserveKey
        {
            /// <summary>
            /// ConstructionList takes its value, 12, from ProcName, so the sub-form position equals
            /// the process number. ConstructionCostBoasting uses the fixed position 21 instead.
            /// </summary>
            ConstructionList = (int)ProcName.ConstructionList,
            ConstructionCostBoasting = 21,
        }

        public enum ProcNum
        {
            /// <summary>お知らせ入力</summary>
            ProcMessBoardAdd = 49,
            /// <summary>
            /// This member takes its number from ClsExcute.ProcessExecuteNo.MessageReader, so it
            /// always follows whatever value that member has.
            /// </summary>
            ProcMessBoardEntry = (int)ClsExcute.ProcessExecuteNo.MessageReader,
        }

        /// <summary>
        /// 他部署参照の実行権限
        /// </summary>
        public enum ProcListName
        {
            SpareDivision = (int)ProcName.DepartmentLedgerList,
        }

        /// <summary>
        /// ヘルプ番号
        /// </summary>
        public enum ManualNo
        {
            /// <summary>
            /// The help number reuses the process number of e_ProcessDispNo.Proceedings, 17, so
            /// changing that process number also changes which help entry is opened.
            /// </summary>
            打合せ登録 = (int)e_ProcessDispNo.Proceedings,
        }

        public enum ReferLevelCode
        {
            Refer = 1,
        }

        /// <summary>
        /// 右クリックメニューの分類（受注管理・施工管理・業務管理）
        /// </summary>
        public enum CategoryOfContextMenu
        {
            /// <summary>
            /// Order, Construction and OperationsManagement count 0 to 2, in the same order as the
            /// three categories in the summary. Order, as 0, is also the default of an unset field.
            /// </summary>
            Order = 0,
            Construction,
            OperationsManagement,
        }

        /// <summary>
        /// 処理結果
        /// </summary>
        public enum RetunAnswer
        {
            /// <summary>
            /// Answer0 to Answer8 run 0 to 8 in order, so (RetunAnswer)n gives the member AnswerN
            /// for any n from 0 to 8. A cast from a value outside that range still succeeds but has
            /// no name.
            /// </summary>
            Answer0 = 0,
            Answer1,
            Answer2,
            Answer3,
            Answer4,
            Answer5,
            Answer6,
            Answer7,
            Answer8,
        }
        #endregion

        #region 工事基本情報詳細（DetailNo）
        /// <summary>
        /// This constant is 2, the same value as BasicInfoDetailNo.ConstructionName,
        /// ConstructionInfo.Construction, Detail.ConstructionString, ItemNumber.constructionName
        /// and BDetailType.Name.
        /// </summary>
        public const int constDetailNo2 = 2;

        public enum BDetailType
        {
            Orderer = 1,
            Name = 2,
        }

        public enum BasicInfoDetailNo
        {
            /// <summary>
            /// SalesDepName (101) and ConstrDepName (102) sit far above the ordinary detail
            /// numbers. ConstructionInfo.Department repeats 102.
            /// </summary>
            ConstructionName = 2,
            SalesDepName = 101,
            ConstrDepName = 102,
        }

        public enum ConstructionInfo
        {
            Construction = 2,
            Department = 102,
        }

        public enum Detail
        {
            ConstructionString = 2,
        }

        public enum ItemNumber
        {
            constructionName = 2,
            /// <summary>
            /// fieldMemo is detail number 16. DetailNumber.ConstructionOrderAmount uses 18, so the
            /// two are separate details.
            /// </summary>
            fieldMemo = 16,
        }

        public enum DetailNumber
        {
            ConstructionOrderAmount = 18,
        }

        /// <summary>
        /// DetailDivNo and DetailNo share ConstMain (4). Normal (2) and Memo (7) have no
        /// counterpart in DetailNo.
        /// </summary>
        public enum DetailDivNo
        {
            Normal = 2,
            ConstMain = 4,
            Memo = 7,
        }

        public enum DetailNo
        {
            /// <summary>
            /// ConstMain, ConstSub and ConstMainSub are the consecutive numbers 4, 5 and 6.
            /// </summary>
            ConstMain = 4,
            ConstSub = 5,
            ConstMainSub = 6,
        }

        /// <summary>
        /// 更新列（DetailString）
        /// </summary>
        public enum DataAcsess
        {
            Character = 2,
        }
        #endregion

        #region 工事区分
        /// <summary>
        /// 結合フラグ：なし
        /// </summary>
        public const int flgFalse = 0;

        /// <summary>
        /// JoinConst, TyingConst, ConstructionTying and TyingFlg each name only the value 2, under
        /// different member names, so all four compare equal as ints.
        /// </summary>
        public enum JoinConst
        {
            Introduction = 2,
        }

        public enum TyingConst
        {
            Introduction = 2,
        }

        public enum ConstructionTying
        {
            Additional = 2,
        }

        public enum TyingFlg
        {
            OrderScheduled = 2,
        }

        /// <summary>
        /// 工事リンク種別（ConstructionLink.DataTypeDef）
        /// </summary>
        public enum Link
        {
            /// <summary>
            /// Link and ConstLinkType both use 0 and 1. Cast to int, ExistLinkIndependent equals
            /// Integration and Joined equals Merge.
            /// </summary>
            ExistLinkIndependent = 0,
            Joined = 1,
        }

        public enum ConstLinkType
        {
            Integration = 0,
            Merge = 1,
        }

        public enum ConstructionState
        {
            Complate = 1,
        }

        /// <summary>
        /// 工事台帳完了フラグ
        /// </summary>
        public enum ProcessStatus
        {
            /// <summary>
            /// Ongoing is 0, the default of an unset field of this type. A ledger whose flag was
            /// never written therefore reads as ongoing.
            /// </summary>
            Ongoing = 0,
        }
        #endregion

        #region 見積・予算
        /// <summary>
        /// 見積入力のページ種類（0:総括 1:構成 2:明細）
        /// </summary>
        public enum TabCotegory
        {
            /// <summary>
            /// Total (0), Component (1) and Item (2) are the page positions. Large, Small, Summary
            /// and Ending are aliases of Total, so they all select page 0 and compare equal to it.
            /// </summary>
            Total = 0,
            Component = 1,
            Item = 2,
            Large = Total,
            Small = Total,
            Summary = Total,
            Ending = Total,
        }

        /// <summary>
        /// 見積明細データ種別（ページ種類＋1）
        /// </summary>
        public enum DataType
        {
            /// <summary>
            /// Following the summary's rule of page position plus one, Total (0) gives 1 and Item
            /// (2) gives 3. Material repeats 3 and Builder repeats 2, so a switch on this enum
            /// cannot have separate case labels for members with equal values.
            /// </summary>
            ESTIMATE_DATA_TOTALCHK = 1,
            ESTIMATE_DATA_OTHER = 3,
            ESTIMATE_DATA_ITEM = 2,
            Material = 3,
            Builder = 2,
        }

        public enum InputFlg
        {
            MANUAL = 1,
        }

        public enum DataEntryStatus
        {
            Input = 1,
        }

        /// <summary>
        /// 見積配分の固定先（協力会社コード、名称）
        /// </summary>
        public static readonly KeyValuePair<int, string>[] s_AmountMoney =
        {
            new KeyValuePair<int, string>(0, "未割当"),
            new KeyValuePair<int, string>(-1, "自社施工"),
            new KeyValuePair<int, string>(-2, "諸経費"),
            new KeyValuePair<int, string>(-3, "端数"),
        };

        /// <summary>
        /// s_AmountMoneyの位置
        /// </summary>
        public enum SeparationValue
        {
            /// <summary>
            /// Both members are 3, the position of the 端数 pair (code -3) in s_AmountMoney.
            /// Positions 0 to 2 hold 未割当 (0), 自社施工 (-1) and 諸経費 (-2).
            /// </summary>
            SplitCategory = 3,
            ConstructionWorksFraction = 3,
        }

        /// <summary>
        /// 積算予算書のグループ
        /// </summary>
        public enum Grp
        {
            /// <summary>
            /// The groups count up from NoCost (1) to Other (11), and 0 has no member. A stored
            /// group number has a name only within 1 to 11.
            /// </summary>
            NoCost = 1,
            Estimate,
            Clearn,
            Demolition,
            Attachment,
            Direct,
            Indirect,
            Adjustment,
            CompleteRepair,
            ExClusively,
            Other,
        }

        /// <summary>
        /// 協力会社変更（旧コード、新コード、グループ）
        /// </summary>
        public enum ChangeOutSource
        {
            /// <summary>
            /// OldCode, NewCode and GroupCode are positions 0 to 2 in one change record. CountNum
            /// (3) is the count of those positions and can serve as the array length.
            /// </summary>
            OldCode = 0,
            NewCode,
            GroupCode,
            CountNum,
        }

        public enum DiagStartupSource
        {
            EstimateBudget = 1,
        }

        public enum EstimateDivNo
        {
            BeforeMaster = 0,
        }

        public enum EstimateTotalSeqNo
        {
            ToTal1 = 0,
        }

        /// <summary>
        /// 見積合計欄の固定項目コード（"A"～）
        /// </summary>
        public static string GetEstimateTotalSeqNo(EstimateTotalSeqNo SeqNo)
        {
            // Adds the member's int value to 'A' and casts the result back to char. ToTal1 (0)
            // gives "A", and a value of 2 would give "C". Values above 25 run past 'Z' into other
            // characters.
            return ((char)('A' + (int)SeqNo)).ToString();
        }

        public enum ExcelRowPosition
        {
            indexRow2 = 2,
        }

        public enum eSaveType
        {
            Excel = 1,
        }

        /// <summary>
        /// 工事予算書のグループ
        /// </summary>
        public enum GroupCount
        {
            ItemName = 3,
            SubTotal = 4,
            MinorItem = 5,
        }

        public enum ConstructionNumber
        {
            Gr1 = 1,
        }

        /// <summary>
        /// 工期が短いときの経費（名称、掛率％）
        /// </summary>
        public static readonly KeyValuePair<string, double>[] BeforeExpenses =
        {
            new KeyValuePair<string, double>("一般管理費", 8.0),
            new KeyValuePair<string, double>("現場管理費", 5.0),
            new KeyValuePair<string, double>("仮設・雑材料", 3.0),
        };

        /// <summary>
        /// 副担当者・指導員の月額
        /// </summary>
        public const int AssistantMonthryCost = 250000;
        /// <summary>
        /// These are monthly amounts in whole currency units, stored as int. For scale, 300000
        /// divided by s_ManHourUnitMonth (20.0) is 15000.0 per working day.
        /// </summary>
        public const int InstructorMonthryCost = 300000;
        #endregion

        #region 工事台帳
        public enum SalaryFlg
        {
            /// <summary>
            /// Simply (0), Worker (1) and Direct (2) count up in order. An unset field of this type
            /// reads as Simply.
            /// </summary>
            Simply = 0,
            Worker,
            Direct,
        }

        public enum EnumConstructionLedgerSeq
        {
            ConstructionLedger1GroupFirst = 10,     // 副担当者給与
            ConstructionLedger1GroupSecond = 11,    // 担当者給与
        }

        /// <summary>
        /// 台帳の月別列の開始位置
        /// </summary>
        public enum SalryStartKind
        {
            /// <summary>
            /// Column 30 is where the monthly columns of the ledger begin.
            /// </summary>
            NormalCost = 30,
        }

        public enum MakerKindFlg
        {
            Maker = 1,
        }

        /// <summary>
        /// 台帳明細行の列（ComponentCode）
        /// </summary>
        public enum ConsCostList
        {
            ComponentCode = 3,
        }

        /// <summary>
        /// 注文書明細のグループ
        /// </summary>
        public enum PoGrpCnt
        {
            Base = 1,
            Table1 = 2,
        }

        /// <summary>
        /// 台帳ヘッダーの工事金額ラベル
        /// </summary>
        public enum TOTAL_SECTION_DEFINE
        {
            EXPENSE_AMOUNT = 7,
        }

        /// <summary>
        /// 経費名称の区分コード
        /// </summary>
        public enum VariousDivisions
        {
            /// <summary>
            /// VariousDivisions.ExpensesName and DivisionMaster.LedgerExpensesKind are both 3, so
            /// they select the same division code.
            /// </summary>
            ExpensesName = 3,
        }

        public enum DivisionMaster
        {
            LedgerExpensesKind = 3,
        }

        public enum EmployeeClass
        {
            Control = 0,
        }

        public enum TargetPerson
        {
            LedgerPerson = 1,
        }
        #endregion

        #region 請求・支払
        public enum DepositState
        {
            Request = 1,
        }

        public enum LABOURKIND
        {
            COMPO = 1,
        }

        public enum ClientRequest
        {
            /// <summary>
            /// ReqGeneral takes its value from LABOURKIND.COMPO (1), and ReqHiHon is 2. Changing
            /// COMPO moves ReqGeneral with it.
            /// </summary>
            ReqGeneral = (int)LABOURKIND.COMPO,
            ReqHiHon = 2,
        }

        public enum DELETEFLG
        {
            Invalid = 0,
        }

        /// <summary>
        /// 請求入力の編集種類
        /// </summary>
        public enum EDIT_TYPE
        {
            /// <summary>
            /// TEXT to DATE run 1 to 4, and 0 has no member. A default-initialised field of this
            /// type therefore holds an unnamed value.
            /// </summary>
            TEXT = 1,
            INTEGER = 2,
            MULTILINE = 3,
            DATE = 4,
        }
        #endregion

        #region 担当者申請
        /// <summary>
        /// 承認対象データの起動元（支払確認の StartSource.FromApproval：申請者の支払を表示）
        /// </summary>
        public enum ClassDisp
        {
            NomalDisp = 1,
        }

        /// <summary>
        /// 支払確認の業者区分（1：手間支払承認、0：業者支払承認）
        /// </summary>
        public enum PaymentLabourKind
        {
            /// <summary>
            /// All (1) and Casual (0) match the summary's 1 for labour-payment approval and 0 for
            /// contractor-payment approval. Casual is also the default of an unset field.
            /// </summary>
            All = 1,
            Casual = 0,
        }

        /// <summary>
        /// 所属部署の列
        /// </summary>
        public enum AppPerson
        {
            DepartmentCode = 3,
        }
        #endregion

        #region 画面共通
        public enum DeleteFlg
        {
            /// <summary>
            /// Exists and OFF both equal 0, as do s_DeleteFlgOff and DELETEFLG.Invalid. A flag of 0
            /// marks a record as present, and 1 marks it as deleted.
            /// </summary>
            Exists = 0,
            OFF = 0,
            Deleted = 1,
        }

        public const int s_DeleteFlgOff = 0;
        /// <summary>
        /// The schedule flag is on at 1, mirroring the delete flag's use of 0 for off.
        /// </summary>
        public const int s_ActionScheduleFlgON = 1;

        /// <summary>
        /// 部署コンボ用SQLの列
        /// </summary>
        public enum GetDepartmentCombBox
        {
            /// <summary>
            /// Code (0) and Name (1) are column indexes into a row from the department combo query.
            /// Reading a row with them expects the code in the first column and the name in the
            /// second.
            /// </summary>
            Code = 0,
            Name,
        }

        /// <summary>
        /// 画面状態保存値の位置
        /// </summary>
        public enum SaveDatasPerson
        {
            /// <summary>
            /// Disp starts at 2 and the others follow: Row is 3, SortCol 4 and SortOrder 5.
            /// Positions 0 and 1 have no member here.
            /// </summary>
            Disp = 2,
            Row,
            SortCol,
            SortOrder,
        }

        public const string EditModeStringNew = "新規";
        public const string EditModeStringEdit = "変更";
        public const string EditModeStringRef = "参照";

        /// <summary>
        /// 未定日付の表示
        /// </summary>
        public const string s_UndecidedString = "未定";

        /// <summary>
        /// 選択セルの集計表示（平均、個数、合計）
        /// </summary>
        public const string s_CalculateCellFormat = "平均：{0}　データの個数：{1}　合計：{2}";

        /// <summary>
        /// 給与内容表示（月数・日数、月額）
        /// </summary>
        public const string s_SalaryCostMonthlyFormat = "{0} × {1}";

        /// <summary>
        /// 給与補正率
        /// </summary>
        public const double s_SalaryCorrection = 1.0;

        /// <summary>
        /// 1か月の稼働日数
        /// </summary>
        public const double s_ManHourUnitMonth = 20.0;

        /// <summary>
        /// 子画面の表示ずらし量
        /// </summary>
        public const int s_DefalutShiftValue = 20;

        /// <summary>
        /// 一覧の初期行数
        /// </summary>
        public const int s_MaxInitLineCount = 20;
        /// <summary>
        /// s_MaxInitLineCountMastamente is 30, ten rows more than s_MaxInitLineCount.
        /// </summary>
        public const int s_MaxInitLineCountMastamente = 30;

        /// <summary>
        /// 外注発注書の印刷対象額（民間、公共）
        /// </summary>
        public const int s_PrintOutPrice = 1000000;
        /// <summary>
        /// Public work uses the lower threshold: 500000, against 1000000 for private work.
        /// </summary>
        public const int s_PrintOutPricePublic = 500000;

        /// <summary>
        /// These are the normal, error and warning colours. Because Color is a struct, readonly
        /// fixes each value and a caller cannot change the shared colour through this field.
        /// </summary>
        public static readonly Color s_clrNormal = Color.White;
        public static readonly Color s_clrError = Color.Red;
        public static readonly Color s_clrWarning = Color.Yellow;

        /// <summary>
        /// Index 0 is Sunday, as in DayOfWeek, so DayOfTheWeekString[(int)date.DayOfWeek] gives the
        /// one-character day name. For a Wednesday (3) it gives 水.
        /// </summary>
        public static readonly string[] DayOfTheWeekString = { "日", "月", "火", "水", "木", "金", "土" };

        /// <summary>
        /// 年表示（期／年度）
        /// </summary>
        public static readonly string[] Type1YearString = { "第", "期" };
        /// <summary>
        /// Each pair is a prefix and a suffix placed around a year number. Type1 turns 12 into
        /// 第12期, and Type2, with its empty prefix, turns 5 into 5年度.
        /// </summary>
        public static readonly string[] Type2YearString = { "", "年度" };

        /// <summary>
        /// 識別色
        /// </summary>
        public static readonly Color[] DefineColorList =
        {
            Color.FromArgb(255, 204, 204), Color.FromArgb(204, 255, 204), Color.FromArgb(204, 204, 255),
            Color.FromArgb(255, 255, 204), Color.FromArgb(204, 255, 255), Color.FromArgb(255, 204, 255),
            Color.FromArgb(255, 229, 204), Color.FromArgb(229, 204, 255), Color.FromArgb(204, 255, 229),
            Color.FromArgb(255, 204, 229), Color.FromArgb(229, 255, 204), Color.FromArgb(204, 229, 255),
            Color.FromArgb(255, 178, 178), Color.FromArgb(178, 255, 178), Color.FromArgb(178, 178, 255),
            Color.FromArgb(255, 255, 178), Color.FromArgb(178, 255, 255), Color.FromArgb(255, 178, 255),
            Color.FromArgb(255, 216, 178), Color.FromArgb(216, 178, 255), Color.FromArgb(178, 255, 216),
            Color.FromArgb(255, 178, 216), Color.FromArgb(216, 255, 178), Color.FromArgb(178, 216, 255),
            Color.FromArgb(240, 240, 240), Color.FromArgb(224, 224, 224), Color.FromArgb(240, 230, 200),
            Color.FromArgb(200, 230, 240), Color.FromArgb(230, 200, 240), Color.FromArgb(200, 240, 230),
        };
        #endregion

        #region メッセージボード・予定
        /// <summary>
        /// 掲示板の表示区分（1:業務連絡 2:掲示板）
        /// </summary>
        public enum DispType
        {
            /// <summary>
            /// Messageflg1 (1) and News (2) follow the summary. sMessageflg uses 0 and 1 for board
            /// and news instead, so DispType.News (2) and sMessageflg.News (1) differ by one.
            /// </summary>
            Messageflg1 = 1,
            News = 2,
        }

        public enum sMessageflg
        {
            Board = 0,
            News = 1,
        }

        public enum LinkType
        {
            Construction = 1,
        }

        /// <summary>
        /// 全員宛の宛先コード
        /// </summary>
        public const int s_AllMembersCode = 0;
        /// <summary>
        /// システムからのメッセージの差出人コード
        /// </summary>
        public const int s_MsgBoardSystemCode = -1;
        /// <summary>
        /// The {0} placeholder takes a name, so string.Format with a name X gives X（システム）.
        /// </summary>
        public const string s_MsgBoardSystemNameFormat = "{0}（システム）";

        /// <summary>
        /// 引継中メッセージの背景色
        /// </summary>
        public static readonly Color s_SuccessionBackColor = Color.FromArgb(255, 255, 192);

        /// <summary>
        /// 予定表の表示日数（前後）
        /// </summary>
        public const int s_CalenderDisplayDays = 15;

        /// <summary>
        /// 予定表の会社行事・パトロール行
        /// </summary>
        public const int s_CompanyActionCode = -1;
        /// <summary>
        /// Both special schedule rows use negative codes, -1 and -2, so they cannot clash with any
        /// zero or positive code. The -1 is the same number as s_MsgBoardSystemCode.
        /// </summary>
        public const string s_CompanyActionName = "会社行事";
        public const int s_DivisionActionCode = -2;
        public const string s_DivisionActionName = "安全パトロール";

        /// <summary>
        /// 雇用区分（0:自社 1:専属）
        /// </summary>
        public const int s_EmployeeClassOwnCompanyID = 0;
        /// <summary>
        /// Own company is 0 and dedicated is 1. Since 0 is also the default int, an unset class
        /// value reads as own company.
        /// </summary>
        public const int s_EmployeeClassPermanentLaborID = 1;
        #endregion
    }
}
