/*
 * Describes one budget line of a construction ledger as a plain XmlSerializer data class. It holds
 * identifying codes, supplier data, price and ratio figures, a set of integer flags and two
 * timestamps. The nested enums name the values some flag fields take, but those fields are typed
 * int, so callers cast, as in (int)FlucFlgDef.Fluctuates, and any integer is accepted unchecked.
 * The root element is ConstructionLedgerDetail, each public property maps to a child element of
 * the same name, and setters only store values.
 */
using System;
using System.Xml.Serialization;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 工事台帳実行予算明細データのクラス
    /// </summary>
    [XmlRoot("ConstructionLedgerDetail")]
    public class ConstructionLedgerDetail
    {
        /// <summary>
        /// [I:仕入先種別]
        /// </summary>
        public enum CompanyTypeDef
        {
            /// <summary>
            /// なし
            /// </summary>
            UnKnown = 0,
            /// <summary>
            /// 仕入先
            /// </summary>
            Subconstractor = 1,
            /// <summary>
            /// 個人
            /// </summary>
            Person = 2,
        }
        /// <summary>
        /// フラグ[I:変動フラグ]
        /// </summary>
        public enum FlucFlgDef
        {
            /// <summary>
            /// 通常
            /// </summary>
            Normal = 0,
            /// <summary>
            /// 変動
            /// </summary>
            Fluctuates = 1,
        }
        /// <summary>
        /// フラグ[I:親業者フラグ]
        /// </summary>
        public enum IndependentFlgDef
        {
            /// <summary>
            /// 下請
            /// </summary>
            LowOrder = 0,
            /// <summary>
            /// 親業者
            /// </summary>
            Independent = 1,
        }
        /// <summary>
        /// 行状態
        /// </summary>
        public enum InvalidLineDef
        {
            /// <summary>
            /// 有効な行
            /// </summary>
            ValidData = 0,
            /// <summary>
            /// 無効な行
            /// </summary>
            InValidData = 1
        }
        /// <summary>
        /// [I:発注書作成フラグ]
        /// </summary>
        public enum PurOrderFlgDef
        {
            /// <summary>
            /// 不明
            /// </summary>
            ChangeOld = -1,
            /// <summary>
            /// 不要
            /// </summary>
            NoCreate = 0,
            /// <summary>
            /// 未作成
            /// </summary>
            Making = 1,
            /// <summary>
            /// 作成対象外
            /// </summary>
            NotMakingData = 9
        }
        /// <summary>
        /// [I:作業完了進行中区分]
        /// </summary>
        public enum SalOpeKindDef
        {
            /// <summary>
            /// 作業完了
            /// </summary>
            Complate = 0,
            /// <summary>
            /// 作業進行中
            /// </summary>
            Oparateing = 1,
        }
        /// <summary>
        /// Like the other int codes, this starts at 0 and is stored unchecked. Nothing in the class
        /// ties ConstructionCode, GroupCount and LineCount together or checks that they are set.
        /// </summary>
        [XmlIgnore]
        private int m_ConstructionCode = 0;
        /// <summary>
        /// [I:工事コード]
        /// </summary>
        public int ConstructionCode {
            get {
                return m_ConstructionCode;
            }
            set {
                m_ConstructionCode = value;
            }
        }
        [XmlIgnore]
        private int m_GroupCount = 0;
        /// <summary>
        /// [I:積上番号]
        /// </summary>
        public int GroupCount {
            get {
                return m_GroupCount;
            }
            set {
                m_GroupCount = value;
            }
        }
        [XmlIgnore]
        private int m_LineCount = 0;
        /// <summary>
        /// [I:行番号]
        /// </summary>
        public int LineCount {
            get {
                return m_LineCount;
            }
            set {
                m_LineCount = value;
            }
        }
        /// <summary>
        /// ComponentCode and ItemCode are independent int fields. ItemCode shares its name with the
        /// property in CommonCostLinkMS, but nothing here links the two.
        /// </summary>
        [XmlIgnore]
        private int m_ComponentCode = 0;
        /// <summary>
        /// [I:積上コード]
        /// </summary>
        public int ComponentCode {
            get {
                return m_ComponentCode;
            }
            set {
                m_ComponentCode = value;
            }
        }
        [XmlIgnore]
        private int m_ItemCode = 0;
        /// <summary>
        /// [I:項目コード]
        /// </summary>
        public int ItemCode {
            get {
                return m_ItemCode;
            }
            set {
                m_ItemCode = value;
            }
        }
        /// <summary>
        /// FirstString and SecondString start as empty strings rather than null. A null assigned
        /// through the setter is kept, and XmlSerializer then writes no element for it.
        /// </summary>
        [XmlIgnore]
        private string m_FirstString = string.Empty;
        /// <summary>
        /// [I:先行文字列]
        /// </summary>
        public string FirstString {
            get {
                return m_FirstString;
            }
            set {
                m_FirstString = value;
            }
        }
        [XmlIgnore]
        private string m_SecondString = string.Empty;
        /// <summary>
        /// [I:後続文字列]
        /// </summary>
        public string SecondString {
            get {
                return m_SecondString;
            }
            set {
                m_SecondString = value;
            }
        }
        /// <summary>
        /// Initialized from CompanyTypeDef.UnKnown, which is 0, so a new object equals the numeric
        /// default. Because the field is int, compare it with (int)CompanyTypeDef.Subconstractor
        /// (1) or (int)CompanyTypeDef.Person (2), not with the enum itself.
        /// </summary>
        [XmlIgnore]
        private int m_CompanyType = (int)CompanyTypeDef.UnKnown;
        /// <summary>
        /// [I:仕入先種別]
        /// </summary>
        public int CompanyType {
            get {
                return m_CompanyType;
            }
            set {
                m_CompanyType = value;
            }
        }
        [XmlIgnore]
        private int m_CompanyCode = 0;
        /// <summary>
        /// [I:仕入先コード]
        /// </summary>
        public int CompanyCode {
            get {
                return m_CompanyCode;
            }
            set {
                m_CompanyCode = value;
            }
        }
        /// <summary>
        /// Kept as text alongside CompanyCode; setting one does not update the other.
        /// </summary>
        [XmlIgnore]
        private string m_CompanyName = string.Empty;
        /// <summary>
        /// [S:仕入先名]
        /// </summary>
        public string CompanyName {
            get {
                return m_CompanyName;
            }
            set {
                m_CompanyName = value;
            }
        }
        /// <summary>
        /// The price, amount and ratio fields are double, so fractional inputs such as 0.1 are
        /// stored as the nearest binary value. No setter rounds or clamps, and none relates
        /// ExecutionAmount to EstimatePrice.
        /// </summary>
        [XmlIgnore]
        private double m_EstimatePrice = 0;
        /// <summary>
        /// [d:見積単価]
        /// </summary>
        public double EstimatePrice {
            get {
                return m_EstimatePrice;
            }
            set {
                m_EstimatePrice = value;
            }
        }
        [XmlIgnore]
        private double m_ExecutionAmount = 0;
        /// <summary>
        /// [d:実行予算額]
        /// </summary>
        public double ExecutionAmount {
            get {
                return m_ExecutionAmount;
            }
            set {
                m_ExecutionAmount = value;
            }
        }
        /// <summary>
        /// No range is enforced. Nothing here converts between a rate written as 0.25 and one
        /// written as 25, so the scale is whatever the caller stores.
        /// </summary>
        [XmlIgnore]
        private double m_AmountConfigRate = 0;
        /// <summary>
        /// [d:額配分比率]
        /// </summary>
        public double AmountConfigRate {
            get {
                return m_AmountConfigRate;
            }
            set {
                m_AmountConfigRate = value;
            }
        }
        /// <summary>
        /// PaymentBurden, like AmountConfigRate, starts at 0, so on an object never assigned it,
        /// any product using it yields zero.
        /// </summary>
        [XmlIgnore]
        private double m_PaymentBurden = 0;
        /// <summary>
        /// [d:支払負担率]
        /// </summary>
        public double PaymentBurden {
            get {
                return m_PaymentBurden;
            }
            set {
                m_PaymentBurden = value;
            }
        }
        /// <summary>
        /// A plain int with no matching enum in this class; its default is 0.
        /// </summary>
        [XmlIgnore]
        private int m_FixDataFlg = 0;
        /// <summary>
        /// [I:確定データフラグ]
        /// </summary>
        public int FixDataFlg {
            get {
                return m_FixDataFlg;
            }
            set {
                m_FixDataFlg = value;
            }
        }
        /// <summary>
        /// Values follow IndependentFlgDef: the default 0 is LowOrder and 1 is Independent. Other
        /// integers are stored as given.
        /// </summary>
        [XmlIgnore]
        private int m_IndependentFlg = 0;
        /// <summary>
        /// [I:親業者フラグ]
        /// </summary>
        public int IndependentFlg {
            get {
                return m_IndependentFlg;
            }
            set {
                m_IndependentFlg = value;
            }
        }
        /// <summary>
        /// The default 0 matches FlucFlgDef.Normal. Set (int)FlucFlgDef.Fluctuates, which is 1, to
        /// mark the line as fluctuating.
        /// </summary>
        [XmlIgnore]
        private int m_FluctuationFlg = 0;
        /// <summary>
        /// [I:変動フラグ]
        /// </summary>
        public int FluctuationFlg {
            get {
                return m_FluctuationFlg;
            }
            set {
                m_FluctuationFlg = value;
            }
        }
        /// <summary>
        /// Another bare int flag. SalaryDays beside it is an int day value, not a DateTime, so no
        /// calendar check applies.
        /// </summary>
        [XmlIgnore]
        private int m_SalaryFlg = 0;
        /// <summary>
        /// [I:給与計上フラグ]
        /// </summary>
        public int SalaryFlg {
            get {
                return m_SalaryFlg;
            }
            set {
                m_SalaryFlg = value;
            }
        }
        [XmlIgnore]
        private int m_SalaryDays = 0;
        /// <summary>
        /// [I:給与支給日]
        /// </summary>
        public int SalaryDays {
            get {
                return m_SalaryDays;
            }
            set {
                m_SalaryDays = value;
            }
        }
        /// <summary>
        /// Values follow SalOpeKindDef. The default 0 is Complate, so a fresh object reads as
        /// completed until it is set to 1 (Oparateing).
        /// </summary>
        [XmlIgnore]
        private int m_OperatingFlg = 0;
        /// <summary>
        /// [I:作業完了進行中区分]
        /// </summary>
        public int OperatingFlg {
            get {
                return m_OperatingFlg;
            }
            set {
                m_OperatingFlg = value;
            }
        }
        /// <summary>
        /// SourceCode and JoinTitleFlg are plain ints that default to 0 and have no enum in this
        /// class.
        /// </summary>
        [XmlIgnore]
        private int m_SourceCode = 0;
        /// <summary>
        /// [I:出処コード]
        /// </summary>
        public int SourceCode {
            get {
                return m_SourceCode;
            }
            set {
                m_SourceCode = value;
            }
        }
        [XmlIgnore]
        private int m_JoinTitleFlg = 0;
        /// <summary>
        /// [I:費目結合フラグ]
        /// </summary>
        public int JoinTitleFlg {
            get {
                return m_JoinTitleFlg;
            }
            set {
                m_JoinTitleFlg = value;
            }
        }
        /// <summary>
        /// Unlike the int flags around it, this is a double amount defaulting to 0.
        /// </summary>
        [XmlIgnore]
        private double m_SalaryOnRegist = 0;
        /// <summary>
        /// [d:給与登録]
        /// </summary>
        public double SalaryOnRegist {
            get {
                return m_SalaryOnRegist;
            }
            set {
                m_SalaryOnRegist = value;
            }
        }
        /// <summary>
        /// Values follow PurOrderFlgDef, whose members are -1, 0, 1 and 9, not a contiguous range.
        /// The default 0 is NoCreate, and a test of only 0 and 1 misses ChangeOld (-1) and
        /// NotMakingData (9).
        /// </summary>
        [XmlIgnore]
        private int m_PurchaseOrderFlg = 0;
        /// <summary>
        /// [I:発注書作成フラグ]
        /// </summary>
        public int PurchaseOrderFlg {
            get {
                return m_PurchaseOrderFlg;
            }
            set {
                m_PurchaseOrderFlg = value;
            }
        }
        /// <summary>
        /// Both timestamps read DateTime.Now as separate field initializers, run in declaration
        /// order. On a new object UpdateDate can therefore be a few ticks later than EntryDate.
        /// Neither changes afterwards unless it is set.
        /// </summary>
        [XmlIgnore]
        DateTime m_EntryDate = DateTime.Now;
        ///<summary>
        //[I:登録日時]
        ///</summary>
        public DateTime EntryDate {
            get {
                return m_EntryDate;
            }
            set {
                m_EntryDate = value;
            }
        }
        [XmlIgnore]
        private DateTime m_UpdateDate = DateTime.Now;
        /// <summary>
        /// [I:更新日時]
        /// </summary>
        public DateTime UpdateDate {
            get {
                return m_UpdateDate;
            }
            set {
                m_UpdateDate = value;
            }
        }
        /// <summary>
        /// Starts at 0 and is serialized like every other public property. The class gives it no
        /// relation to LineCount.
        /// </summary>
        [XmlIgnore]
        private int m_DetailCount = 0;
        /// <summary>
        /// 明細番号(非DB)
        /// </summary>
        public int DetailCount {
            get {
                return m_DetailCount;
            }
            set {
                m_DetailCount = value;
            }
        }
        /// <summary>
        /// Defaults to ValidData (0). The getter is a plain read, so an InValidData value (1) stays
        /// only as long as no caller overwrites it.
        /// </summary>
        [XmlIgnore]
        private int m_InvalidLine = (int)InvalidLineDef.ValidData;
        /// <summary>
        /// 無効な行であること(一度取得すると再取得されるまでは無効状態となる)
        /// </summary>
        public int InvalidLine {
            get {
                return m_InvalidLine;
            }
            // Any int is accepted, including values outside InvalidLineDef.
            set {
                m_InvalidLine = value;
            }
        }
    }

}
