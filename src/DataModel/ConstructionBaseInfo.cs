/*
 * Holds one construction job's base record as a mutable object: job codes, flags kept as ints,
 * staff and orderer codes, two amounts and a long series of milestone dates, each behind a get/set
 * property over a private field. The nested enums give the meaning of the int flags, but the
 * properties take any int, so callers cast between the two. Every date starts at DateTime.MinValue
 * except EntryDate and UpdateDate, which read DateTime.Now when the object is built. The two
 * static dictionaries form a two-step lookup from a DateNoDef number to a key and then to a
 * display label, and they are shared by all code that reads them.
 */
using System;
using System.Collections.Generic;

namespace ProcessManagement.DataModel {
    /// <summary>
    /// Setting one property never touches another field, so consistency between related values is
    /// the caller's job: OrdersDecisionPrice against OrdersDecisionPriceInTax, a period start
    /// against its end, or a date against the flag that goes with it.
    /// </summary>
    public class ConstructionBaseInfo {
        /// <summary>タイイング区分</summary>
        public enum TyingFlgDef {
            /// <summary>通常</summary>
            Standard = 0,
            /// <summary>親</summary>
            Parent = 1,
            /// <summary>子</summary>
            Tying = 2
        }
        /// <summary>JV区分</summary>
        public enum JoinFlgDef {
            /// <summary>通常</summary>
            Standard = 0,
            /// <summary>JV親</summary>
            JoinParent = 1,
            /// <summary>JV子</summary>
            JoinChildren = 2
        }
        /// <summary>日付欄名定義</summary>
        public enum DateNoDef {
            /// <summary>依頼受日</summary>
            RequestedDate = 1,
            /// <summary>見積提出期限</summary>
            EstimatesSubmitDeadline = 2,
            /// <summary>見積提出日</summary>
            EstimatesSubmittedDate = 3,
            /// <summary>受注日</summary>
            OrderDate = 4,
            /// <summary>注文書記載開始日</summary>
            OrderStartingDate = 5,
            /// <summary>注文書記載完了日</summary>
            OrderCompletionDate = 6,
            /// <summary>施工開始日</summary>
            ConstructionStartingDate = 7,
            /// <summary>施工完了日</summary>
            ConstructionCompletionDate = 8,
            /// <summary>工事移管日</summary>
            TransferConstructionDate = 9,
            /// <summary>見積有効期限</summary>
            EstimatesExpirationDate = 10,
            /// <summary>請負契約工期開始</summary>
            ConstructionPeriodStart = 11,
            /// <summary>請負契約工期完了</summary>
            ConstructionPeriodEnd = 12,
            /// <summary>請求準備開始日</summary>
            BillingStartDate = 13,
            /// <summary>請求日</summary>
            BillingDate = 14,
            /// <summary>施工開始準備日</summary>
            ConstrPreparationDate = 15,
            /// <summary>検査予定日</summary>
            InspectPlanningDate = 16,
            /// <summary>検査実施日</summary>
            InspectExecuteDate = 17,
            /// <summary>是正完了日</summary>
            RevCompleteDate = 18
        }
        /// <summary>
        /// First lookup step: maps each DateNoDef number to a string key that equals the enum
        /// member's own name, the same text DateNoDef.ToString() returns. Callers cast first, so
        /// (int)DateNoDef.OrderDate is 4 and yields "OrderDate". The indexer throws
        /// KeyNotFoundException for numbers with no entry, such as 0 or 19, and TryGetValue avoids
        /// that. The field is public, static and not readonly, so it can be replaced or edited at
        /// run time, and every reader sees the change.
        /// </summary>
        public static Dictionary<int, string> DateNameNoDic = new Dictionary<int, string> {
            { (int)DateNoDef.RequestedDate, "RequestedDate" },
            { (int)DateNoDef.EstimatesSubmitDeadline, "EstimatesSubmitDeadline" },
            { (int)DateNoDef.EstimatesSubmittedDate, "EstimatesSubmittedDate" },
            { (int)DateNoDef.OrderDate, "OrderDate" },
            { (int)DateNoDef.OrderStartingDate, "OrderStartingDate" },
            { (int)DateNoDef.OrderCompletionDate, "OrderCompletionDate" },
            { (int)DateNoDef.ConstructionStartingDate, "ConstructionStartingDate" },
            { (int)DateNoDef.ConstructionCompletionDate, "ConstructionCompletionDate" },
            { (int)DateNoDef.TransferConstructionDate, "TransferConstructionDate" },
            { (int)DateNoDef.EstimatesExpirationDate, "EstimatesExpirationDate" },
            { (int)DateNoDef.ConstructionPeriodStart, "ConstructionPeriodStart" },
            { (int)DateNoDef.ConstructionPeriodEnd, "ConstructionPeriodEnd" },
            { (int)DateNoDef.BillingStartDate, "BillingStartDate" },
            { (int)DateNoDef.BillingDate, "BillingDate" },
            { (int)DateNoDef.ConstrPreparationDate, "ConstrPreparationDate" },
            { (int)DateNoDef.InspectPlanningDate, "InspectPlanningDate" },
            { (int)DateNoDef.InspectExecuteDate, "InspectExecuteDate" },
            { (int)DateNoDef.RevCompleteDate, "RevCompleteDate" }
        };
        /// <summary>
        /// Second lookup step: takes a key from DateNameNoDic and returns the label shown to users,
        /// so 4 becomes "OrderDate" and then "受注日". Keys use the default case-sensitive comparer,
        /// so "orderdate" is not found. Labels here need not match the summaries on DateNoDef;
        /// OrderStartingDate shows "開始予定日", for example, so displayed text is changed here. A new
        /// DateNoDef member needs an entry in both dictionaries, or the two-step lookup throws at
        /// its second or first step.
        /// </summary>
        public static Dictionary<string, string> DateNameDic = new Dictionary<string, string> {
            {"RequestedDate", "依頼受け日" },
            {"EstimatesSubmitDeadline", "見積提出期限" },
            {"EstimatesSubmittedDate", "見積提出日" },
            {"OrderDate", "受注日" },
            {"OrderStartingDate", "開始予定日" },
            {"OrderCompletionDate", "完了予定日" },
            {"ConstructionStartingDate", "施工開始日" },
            {"ConstructionCompletionDate", "施工完了日" },
            {"TransferConstructionDate", "工事移管日" },
            {"EstimatesExpirationDate", "見積有効期限" },
            {"ConstructionPeriodStart", "契約工期開始" },
            {"ConstructionPeriodEnd", "契約工期完了" },
            {"BillingStartDate", "請求準備開始日" },
            {"BillingDate", "請求日" },
            {"ConstrPreparationDate", "施工開始準備日" },
            {"InspectPlanningDate", "検査予定日" },
            {"InspectExecuteDate", "検査実行日" },
            {"RevCompleteDate", "検査是正完了日" }
        };
        /// <summary>一式請求／分割請求区分</summary>
        public enum BillingSplitFlgDef {
            /// <summary>一式請求</summary>
            AllOnBilling = 0,
            /// <summary>分割請求</summary>
            SplitBilling = 1
        }

        /// <summary>消費税区分</summary>
        public enum ConsumptionTaxFlgDef {
            /// <summary>別立て</summary>
            NotInclue = 0,
            /// <summary>含む</summary>
            Include = 1
        }

        /// <summary>売上経費区分</summary>
        public enum SalesCostFlgDef {
            /// <summary>なし</summary>
            NotOn = 0,
            /// <summary>あり</summary>
            On = 1
        }
        /// <summary>
        /// Values stored in EstimateType. A new instance starts at Didding (1), not at the zero
        /// member Normal.
        /// </summary>
        public enum EstimateTypeDef {
            Normal = 0,
            Didding = 1,
            GetBudget = 2
        }
        /// <summary>
        /// The setters accept any int, so the six digits noted here are not enforced. A value such
        /// as 1234567 is stored as given.
        /// </summary>
        private int m_ConstructionCode;//工事コード(6桁)
        /// <summary>
        /// Stores a TyingFlgDef value as a plain int. (TyingFlgDef)TyingFlg turns it back into the
        /// enum, and an int outside 0–2 casts without error to an unnamed enum value.
        /// </summary>
        private int m_TyingFlg;//タイイング区分(0:標準　1:親　2:子)
        /// <summary>
        /// Stores a JoinFlgDef value as an int, with the same cast rules as the tying flag.
        /// </summary>
        private int m_JoinFlg;//JV区分(0:標準　1:JV親　2:JV子)
        private int m_ConstructionYear;//会計年度
        private int m_ConstructionPeriod;//工事番号

        /// <summary>
        /// Every date from here on starts at DateTime.MinValue. Because DateTime is a value type
        /// and cannot be null, a date that was never entered shows up as equal to
        /// DateTime.MinValue.
        /// </summary>
        private DateTime m_RequestedDate = DateTime.MinValue;//依頼受け日
        private DateTime m_EstimatesSubmitDeadline = DateTime.MinValue;//見積もり期限
        private DateTime m_EstimatesSubmittedDate = DateTime.MinValue;//見積提出日
        /// <summary>
        /// Has no DateNoDef number, so it cannot be reached through DateNameNoDic or labelled
        /// through DateNameDic.
        /// </summary>
        private DateTime m_ProvisionalOrderDate = DateTime.MinValue;//暫定受注日
        private DateTime m_OrderDate = DateTime.MinValue;//受注日
        private DateTime m_OrderStartingDate = DateTime.MinValue;//注文書記載開始日
        private DateTime m_OrderCompletionDate = DateTime.MinValue;//注文書社記載完了日
        /// <summary>
        /// DateNoDef calls this date ConstrPreparationDate (15). The key from DateNameNoDic
        /// therefore differs from this property's name, and code that matches keys to property
        /// names must handle this pair by hand.
        /// </summary>
        private DateTime m_PreparationStartDate = DateTime.MinValue;//施工開始準備日
        private DateTime m_ConstructionStartingDate = DateTime.MinValue;//施工開始日
        private DateTime m_ConstructionCompletionDate = DateTime.MinValue;//施工完了日
        /// <summary>
        /// Like the provisional order date, this date has no DateNoDef number or label.
        /// </summary>
        private DateTime m_NonOrderDate = DateTime.MinValue;//受注なし日

        /// <summary>
        /// The two amounts are stored independently; nothing here derives the tax-inclusive amount
        /// from the other, so both must be assigned.
        /// </summary>
        private double m_OrdersDecisionPrice;//請渡決定バックデータ
        private double m_OrdersDecisionPriceInTax;//請渡合計決定バックデータ
        /// <summary>
        /// The sales, construction and instruction staff are kept as pairs of a department code and
        /// a person code. Each value is set on its own, and nothing checks that a person belongs to
        /// the department paired with them.
        /// </summary>
        private int m_SalesDepCode;//担当課コード        
        private int m_SalesPersonCode;//営業担当者コード
        private int m_SalesSubDepCode;// 営業副グループコード
        private int m_SalesSubPersonCode;// 営業副担当者コード
        private int m_ConstrDepCode; // 工務課コード
        private int m_ConstructionPersonCode;// 工事担当者コード
        private int m_ConstrSubDepCode;// 工務副グループコード
        private int m_ConstrSubPersonCode;// 工務副担当者コード
        private int m_ConstrInstrDepCode; // 工事指示課コード
        private int m_ConstructionInstructor; // 工事指示者コード
        /// <summary>
        /// Holds a person code; the date of the transfer is the separate TransferConstructionDate,
        /// DateNoDef number 9.
        /// </summary>
        private int m_TransferConstruction; // 工事移管者コード
        private DateTime m_TransferConstructionDate = DateTime.MinValue; // 工事移管日
        private int m_OrderersDivision; // 発注者題目番号
        private int m_OrderersCode; // 発注者コード
        private DateTime m_EstimatesExpirationDate = DateTime.MinValue; // 見積有効期限
        /// <summary>
        /// First contract period, DateNoDef numbers 11 and 12. ConstructionPeriodStart2 and
        /// ConstructionPeriodEnd2 hold a second period, which has no DateNoDef number. Nothing
        /// checks that a start falls before its end.
        /// </summary>
        private DateTime m_ConstructionPeriodStart = DateTime.MinValue; // 工事の納期日・請負契約工期第１日
        private DateTime m_ConstructionPeriodEnd = DateTime.MinValue; // 工事の納期日・・請負契約工期最終日
        private DateTime m_ConstructionPeriodStart2 = DateTime.MinValue;// 契約工期・工期第２日
        private DateTime m_ConstructionPeriodEnd2 = DateTime.MinValue;//  契約工期・工期最終日第２日
        /// <summary>
        /// These two dates and the purchase-order dates below have no DateNoDef entries, so they
        /// have no shared label lookup.
        /// </summary>
        private DateTime m_StartDate = DateTime.MinValue;// 納品書記載工期自
        private DateTime m_EndDate = DateTime.MinValue;// 納品書記載工期至
        private DateTime m_PurchaseOrderMailingDate = DateTime.MinValue;// 発注書発送日
        private DateTime m_PurchaseOrderReturnDate = DateTime.MinValue;// 発注書返送日
        private DateTime m_PurchaseOrderReturnCheckDate = DateTime.MinValue;// 発注書返送改定日
        /// <summary>
        /// These defaults differ from the int default of 0: tax Include (1), PrimeContractorFlg 1,
        /// SalesCostFlg On (1), EstimateType Didding (1) and BillingSplitFlg SplitBilling (1). A
        /// caller that builds a record and sets none of them gets these values, not the zero
        /// members of the enums.
        /// </summary>
        private int m_ConsumptionTaxFlg = (int)ConsumptionTaxFlgDef.Include; // 消費税区分
        private int m_PrimeContractorFlg = 1;// 元請・実行・全請区分
        private int m_SalesCostFlg = (int)SalesCostFlgDef.On; // 売上経費を別立てで管理/経費を管理
        /// <summary>
        /// Starts at -1, a value that no enum here names, so a fresh record can be told apart from
        /// one whose status was set to 0.
        /// </summary>
        private int m_ConstructionStatusFlg = -1;//工事状況
        private int m_EstimateType = (int)EstimateTypeDef.Didding; // 見積区分
        private DateTime m_BillingStartDate = DateTime.MinValue;//請求準備開始日
        private DateTime m_BillingDate = DateTime.MinValue;//請求日
        private int m_BillingSplitFlg = (int)BillingSplitFlgDef.SplitBilling;//一式請求／分割請求（０：一式請求　１：分割請求）
        private DateTime m_BillingSendDate = DateTime.MinValue;//請求書送付日
        private DateTime m_LedgerComplateDate = DateTime.MinValue;//台帳完成日
        private DateTime m_InspectPlanningDate = DateTime.MinValue;//検査予定日
        private DateTime m_InspectExecuteDate = DateTime.MinValue;//検査実行日
        private DateTime m_RevCompleteDate = DateTime.MinValue;//検査是正完了日
        /// <summary>
        /// Works like every property in this class: the getter returns the field, and the setter
        /// stores the value unchanged, with no validation, no change notification and no UpdateDate
        /// refresh.
        /// </summary>
        public int ConstructionCode {
            get {
                return m_ConstructionCode;
            }
            set {
                m_ConstructionCode = value;
            }
        }

        /// <summary>
        /// タイイング区分
        /// </summary>
        public int TyingFlg {
            get {
                return m_TyingFlg;
            }
            set {
                m_TyingFlg = value;
            }
        }

        /// <summary>
        /// JV区分(0:標準　1:JV親　2:JV子)
        /// </summary>
        public int JoinFlg {
            get {
                return m_JoinFlg;
            }
            set {
                m_JoinFlg = value;
            }
        }

        public int ConstructionYear {
            get {
                return m_ConstructionYear;
            }
            set {
                m_ConstructionYear = value;
            }
        }
        public int ConstructionPeriod {
            get {
                return m_ConstructionPeriod;
            }
            set {
                m_ConstructionPeriod = value;
            }
        }
        /// <summary>
        /// Dates are stored with whatever time of day and DateTimeKind the caller passes. No
        /// property truncates a value to the date, so equality between two dates can fail on
        /// time-of-day differences alone.
        /// </summary>
        public DateTime RequestedDate {
            get {
                return m_RequestedDate;
            }
            set {
                m_RequestedDate = value;
            }
        }
        public DateTime EstimatesSubmitDeadline {
            get {
                return m_EstimatesSubmitDeadline;
            }
            set {
                m_EstimatesSubmitDeadline = value;
            }
        }
        public DateTime EstimatesSubmittedDate {
            get {
                return m_EstimatesSubmittedDate;
            }
            set {
                m_EstimatesSubmittedDate = value;
            }
        }
        public DateTime ProvisionalOrderDate {
            get {
                return m_ProvisionalOrderDate;
            }
            set {
                m_ProvisionalOrderDate = value;
            }
        }
        public DateTime OrderDate {
            get {
                return m_OrderDate;
            }
            set {
                m_OrderDate = value;
            }
        }
        public DateTime OrderStartingDate {
            get {
                return m_OrderStartingDate;
            }
            set {
                m_OrderStartingDate = value;
            }
        }
        public DateTime OrderCompletionDate {
            get {
                return m_OrderCompletionDate;
            }
            set {
                m_OrderCompletionDate = value;
            }
        }
        public DateTime PreparationStartDate {
            get {
                return m_PreparationStartDate;
            }
            set {
                m_PreparationStartDate = value;
            }
        }
        public DateTime ConstructionStartingDate {
            get {
                return m_ConstructionStartingDate;
            }
            set {
                m_ConstructionStartingDate = value;
            }
        }
        public DateTime ConstructionCompletionDate {
            get {
                return m_ConstructionCompletionDate;
            }
            set {
                m_ConstructionCompletionDate = value;
            }
        }
        public DateTime NonOrderDate {
            get {
                return m_NonOrderDate;
            }
            set {
                m_NonOrderDate = value;
            }
        }
        /// <summary>
        /// Reads and writes only the amount without tax; updating this does not recompute
        /// OrdersDecisionPriceInTax.
        /// </summary>
        public double OrdersDecisionPrice {
            get {
                return m_OrdersDecisionPrice;
            }
            set {
                m_OrdersDecisionPrice = value;
            }
        }

        public double OrdersDecisionPriceInTax {
            get {
                return m_OrdersDecisionPriceInTax;
            }
            set {
                m_OrdersDecisionPriceInTax = value;
            }
        }
        public int SalesDepCode {
            get {
                return m_SalesDepCode;
            }
            set {
                m_SalesDepCode = value;
            }
        }
        public int SalesPersonCode {
            get {
                return m_SalesPersonCode;
            }
            set {
                m_SalesPersonCode = value;
            }
        }
        public int SalesSubDepCode {
            get {
                return m_SalesSubDepCode;
            }
            set {
                m_SalesSubDepCode = value;
            }
        }
        public int SalesSubPersonCode {
            get {
                return m_SalesSubPersonCode;
            }
            set {
                m_SalesSubPersonCode = value;
            }
        }
        public int ConstrDepCode {
            get {
                return m_ConstrDepCode;
            }
            set {
                m_ConstrDepCode = value;
            }
        }
        public int ConstructionPersonCode {
            get {
                return m_ConstructionPersonCode;
            }
            set {
                m_ConstructionPersonCode = value;
            }
        }
        public int ConstrSubDepCode {
            get {
                return m_ConstrSubDepCode;
            }
            set {
                m_ConstrSubDepCode = value;
            }
        }
        public int ConstrSubPersonCode {
            get {
                return m_ConstrSubPersonCode;
            }
            set {
                m_ConstrSubPersonCode = value;
            }
        }
        public int ConstrInstrDepCode {
            get {
                return m_ConstrInstrDepCode;
            }
            set {
                m_ConstrInstrDepCode = value;
            }
        }
        public int ConstructionInstructor {
            get {
                return m_ConstructionInstructor;
            }
            set {
                m_ConstructionInstructor = value;
            }
        }
        public int TransferConstruction {
            get {
                return m_TransferConstruction;
            }
            set {
                m_TransferConstruction = value;
            }
        }
        public DateTime TransferConstructionDate {
            get {
                return m_TransferConstructionDate;
            }
            set {
                m_TransferConstructionDate = value;
            }
        }
        public int OrderersDivision {
            get {
                return m_OrderersDivision;
            }
            set {
                m_OrderersDivision = value;
            }
        }
        public int OrderersCode {
            get {
                return m_OrderersCode;
            }
            set {
                m_OrderersCode = value;
            }
        }
        public DateTime EstimatesExpirationDate {
            get {
                return m_EstimatesExpirationDate;
            }
            set {
                m_EstimatesExpirationDate = value;
            }
        }
        public DateTime ConstructionPeriodStart {
            get {
                return m_ConstructionPeriodStart;
            }
            set {
                m_ConstructionPeriodStart = value;
            }
        }
        public DateTime ConstructionPeriodEnd {
            get {
                return m_ConstructionPeriodEnd;
            }
            set {
                m_ConstructionPeriodEnd = value;
            }
        }
        public DateTime ConstructionPeriodStart2 {
            get {
                return m_ConstructionPeriodStart2;
            }
            set {
                m_ConstructionPeriodStart2 = value;
            }
        }
        public DateTime ConstructionPeriodEnd2 {
            get {
                return m_ConstructionPeriodEnd2;
            }
            set {
                m_ConstructionPeriodEnd2 = value;
            }
        }
        public DateTime StartDate {
            get {
                return m_StartDate;
            }
            set {
                m_StartDate = value;
            }
        }
        public DateTime EndDate {
            get {
                return m_EndDate;
            }
            set {
                m_EndDate = value;
            }
        }
        public DateTime PurchaseOrderMailingDate {
            get {
                return m_PurchaseOrderMailingDate;
            }
            set {
                m_PurchaseOrderMailingDate = value;
            }
        }
        public DateTime PurchaseOrderReturnDate {
            get {
                return m_PurchaseOrderReturnDate;
            }
            set {
                m_PurchaseOrderReturnDate = value;
            }
        }
        public DateTime PurchaseOrderReturnCheckDate {
            get {
                return m_PurchaseOrderReturnCheckDate;
            }
            set {
                m_PurchaseOrderReturnCheckDate = value;
            }
        }
        /// <summary>
        /// Holds a ConsumptionTaxFlgDef value as an int. The getter returns whatever was last set,
        /// including values outside 0 and 1.
        /// </summary>
        public int ConsumptionTaxFlg {
            get {
                return m_ConsumptionTaxFlg;
            }
            set {
                m_ConsumptionTaxFlg = value;
            }
        }
        public int PrimeContractorFlg {
            get {
                return m_PrimeContractorFlg;
            }
            set {
                m_PrimeContractorFlg = value;
            }
        }
        public int SalesCostFlg {
            get {
                return m_SalesCostFlg;
            }
            set {
                m_SalesCostFlg = value;
            }
        }
        public int ConstructionStatusFlg {
            get {
                return m_ConstructionStatusFlg;
            }
            set {
                m_ConstructionStatusFlg = value;
            }
        }

        /// <summary>
        /// Its backing field is declared below this property. Field initializers run before any
        /// constructor whatever their position, so the value still starts at 0.
        /// </summary>
        public int ConstructionType {
            get {
                return m_ConstructionType;
            }
            set {
                m_ConstructionType = value;
            }
        }
        private int m_ConstructionType = 0;

        public int EstimateType {
            get {
                return m_EstimateType;
            }
            set {
                m_EstimateType = value;
            }
        }

        public DateTime BillingStartDate {
            get {
                return m_BillingStartDate;
            }
            set {
                m_BillingStartDate = value;
            }
        }
        public DateTime BillingDate {
            get {
                return m_BillingDate;
            }
            set {
                m_BillingDate = value;
            }
        }

        /// <summary>
        /// Starts at SplitBilling (1). A caller that wants AllOnBilling must assign 0 explicitly.
        /// </summary>
        public int BillingSplitFlg {
            get {
                return m_BillingSplitFlg;
            }
            set {
                m_BillingSplitFlg = value;
            }
        }
        public DateTime BillingSendDate {
            get {
                return m_BillingSendDate;
            }
            set {
                m_BillingSendDate = value;
            }
        }
        public DateTime LedgerComplateDate {
            get {
                return m_LedgerComplateDate;
            }
            set {
                m_LedgerComplateDate = value;
            }
        }
        public DateTime InspectPlanningDate {
            get {
                return m_InspectPlanningDate;
            }
            set {
                m_InspectPlanningDate = value;
            }
        }
        public DateTime InspectExecuteDate {
            get {
                return m_InspectExecuteDate;
            }
            set {
                m_InspectExecuteDate = value;
            }
        }
        /// <summary>
        /// RevCompleteDate carries the highest DateNoDef number, 18, and is the last entry in both
        /// lookup dictionaries.
        /// </summary>
        public DateTime RevCompleteDate {
            get {
                return m_RevCompleteDate;
            }
            set {
                m_RevCompleteDate = value;
            }
        }

        /// <summary>
        /// プロセス表や見積もり時の表示で使用するかどうかのフラグ
        /// </summary>
        public int ExpectedOrder {
            // Starts at -1, so a record on which this was never set differs from one that was set
            // to 0 or 1.
            get {
                return m_ExpectedOrder;
            }
            set {
                m_ExpectedOrder = value;
            }
        }
        private int m_ExpectedOrder = -1;
        /// <summary>
        /// DateTime.Now is read once per instance, in local time, when the object is constructed. A
        /// record loaded from storage keeps this construction time unless the loader assigns
        /// EntryDate.
        /// </summary>
        private DateTime m_EntryDate = DateTime.Now;
        public DateTime EntryDate {
            get {
                return m_EntryDate;
            }
            set {
                m_EntryDate = value;
            }
        }

        /// <summary>
        /// Set at construction like the entry date. No setter in this class refreshes it, so code
        /// that saves a changed record must assign UpdateDate itself.
        /// </summary>
        private DateTime m_UpdateDate = DateTime.Now;
        /// <summary>
        /// 更新日
        /// </summary>
        public DateTime UpdateDate {
            get {
                return m_UpdateDate;
            }
            set {
                m_UpdateDate = value;
            }
        }
    }
}
