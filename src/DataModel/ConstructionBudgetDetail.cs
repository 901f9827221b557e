/*
 * Defines two line-item records for a construction's budget, both placed by ConstructionCode,
 * GroupCount and LineCount and classified by ComponentCode and ItemCode. ConstructionBudgetDetail
 * adds the company type, code and name, the current execution amount, the execution-to-estimate
 * rate and a negotiate flag. EstimateBudgetDetail drops those and adds Notes. Both are plain
 * get/set wrappers, so any rule linking their amounts is kept by the caller.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class ConstructionBudgetDetail
    {
        /// <summary>
        /// Construction, group and line numbers together place a row; nothing here checks that the
        /// combination is unique.
        /// </summary>
        private int m_ConstructionCode;
        private int m_GroupCount;
        private int m_LineCount;
        private int m_ComponentCode;
        private int m_ItemCode;
        private string m_FirstString = string.Empty;
        private string m_SecondString = string.Empty;
        /// <summary>
        /// CompanyType holds an int rather than CompanyTypeDef. Casting with (CompanyTypeDef)value
        /// gives UnKnown for the default 0, and the cast does not reject numbers outside 0 to 2.
        /// </summary>
        private int m_CompanyType;
        private int m_CompanyCode;
        private string m_CompanyName = string.Empty;
        private double m_EstimatePrice;
        private double m_NegotiationPrice;
        private double m_OrderDesiredAmount;
        /// <summary>
        /// The setter only stores the figure. Starting it equal to OrderDesiredAmount and raising
        /// or lowering it on each approved estimate is left to whoever writes this property.
        /// </summary>
        private double m_ExecutionAmount;
        /// <summary>
        /// The rate is not derived here. An execution amount of 800000 over an estimate price of
        /// 1000000 fits the formula when 0.8 is stored. Because these are doubles, dividing by an
        /// estimate price of 0 without a check would give Infinity or NaN rather than an exception.
        /// </summary>
        private double m_AmountConfigRate;
        /// <summary>
        /// NegotiateFlg is a raw int starting at 0; no enum or check here limits its values.
        /// </summary>
        private int m_NegotiateFlg;
        private DateTime m_EntryDate = System.DateTime.Now;
        private DateTime m_UpdateDate = System.DateTime.Now;

        public enum CompanyTypeDef
        {
            UnKnown = 0,
            Subconstractor = 1,
            Person = 2
        }

        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }
        public int GroupCount
        {
            get { return m_GroupCount; }
            set { m_GroupCount = value; }
        }
        public int LineCount
        {
            get { return m_LineCount; }
            set { m_LineCount = value; }
        }
        public int ComponentCode
        {
            get { return m_ComponentCode; }
            set { m_ComponentCode = value; }
        }
        public int ItemCode
        {
            get { return m_ItemCode; }
            set { m_ItemCode = value; }
        }
        /// <summary>
        /// 工種表示用
        /// </summary>
        public string FirstString
        {
            get { return m_FirstString; }
            set { m_FirstString = value; }
        }
        /// <summary>
        /// 品名
        /// </summary>
        public string SecondString
        {
            get { return m_SecondString; }
            set { m_SecondString = value; }
        }
        public int CompanyType
        {
            get { return m_CompanyType; }
            set { m_CompanyType = value; }
        }
        public int CompanyCode
        {
            get { return m_CompanyCode; }
            set { m_CompanyCode = value; }
        }
        public string CompanyName
        {
            get { return m_CompanyName; }
            set { m_CompanyName = value; }
        }
        public double EstimatePrice
        {
            get { return m_EstimatePrice; }
            set { m_EstimatePrice = value; }
        }
        public double NegotiationPrice
        {
            get { return m_NegotiationPrice; }
            set { m_NegotiationPrice = value; }
        }
        public double OrderDesiredAmount
        {
            get { return m_OrderDesiredAmount; }
            set { m_OrderDesiredAmount = value; }
        }
        /// <summary>
        /// 現在の契約額
        /// 予算を取り込んだ当初は、発注希望額と同じ額を記録し、発見積、変更見積が承認される毎に増額減額してゆく
        /// </summary>
        public double ExecutionAmount
        {
            get { return m_ExecutionAmount; }
            set { m_ExecutionAmount = value; }
        }
        /// <summary>
        /// 掛け率 = 実行金額/見積金額
        /// </summary>
        public double AmountConfigRate
        {
            get { return m_AmountConfigRate; }
            set { m_AmountConfigRate = value; }
        }
        public int NegotiateFlg
        {
            get { return m_NegotiateFlg; }
            set { m_NegotiateFlg = value; }
        }
        public DateTime EntryDate
        {
            get { return m_EntryDate; }
            set { m_EntryDate = value; }
        }
        public DateTime UpdateDate
        {
            get { return m_UpdateDate; }
            set { m_UpdateDate = value; }
        }
    }
    /// <summary>
    /// Shares the keys, codes, strings and two prices of ConstructionBudgetDetail but keeps only
    /// CompanyCode, not type or name. It has Notes in place of the execution amount, rate and flag,
    /// and neither class converts into the other.
    /// </summary>
    public class EstimateBudgetDetail
    {
        private int m_ConstructionCode;
        private int m_GroupCount;
        private int m_LineCount;
        private int m_ComponentCode;
        private int m_ItemCode;
        private string m_FirstString = string.Empty;
        private string m_SecondString = string.Empty;
        private int m_CompanyCode;
        private double m_EstimatePrice;
        private double m_NegotiationPrice;
        /// <summary>
        /// Notes starts empty rather than null, like the other string fields in both classes.
        /// </summary>
        private string m_Notes = string.Empty;
        private DateTime m_EntryDate = System.DateTime.Now;
        private DateTime m_UpdateDate = System.DateTime.Now;
        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }
        public int GroupCount
        {
            get { return m_GroupCount; }
            set { m_GroupCount = value; }
        }
        public int LineCount
        {
            get { return m_LineCount; }
            set { m_LineCount = value; }
        }
        public int ComponentCode
        {
            get { return m_ComponentCode; }
            set { m_ComponentCode = value; }
        }
        public int ItemCode
        {
            get { return m_ItemCode; }
            set { m_ItemCode = value; }
        }
        public int CompanyCode
        {
            get { return m_CompanyCode; }
            set { m_CompanyCode = value; }
        }
        /// <summary>
        /// 工種表示用
        /// </summary>
        public string FirstString
        {
            get { return m_FirstString; }
            set { m_FirstString = value; }
        }
        /// <summary>
        /// 品名
        /// </summary>
        public string SecondString
        {
            get { return m_SecondString; }
            set { m_SecondString = value; }
        }
        public double EstimatePrice
        {
            get { return m_EstimatePrice; }
            set { m_EstimatePrice = value; }
        }
        public double NegotiationPrice
        {
            get { return m_NegotiationPrice; }
            set { m_NegotiationPrice = value; }
        }
        public string Notes
        {
            get { return m_Notes; }
            set { m_Notes = value; }
        }
        public DateTime EntryDate
        {
            get { return m_EntryDate; }
            set { m_EntryDate = value; }
        }
        public DateTime UpdateDate
        {
            get { return m_UpdateDate; }
            set { m_UpdateDate = value; }
        }
    }
}
