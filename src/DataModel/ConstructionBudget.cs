/*
 * Carries one construction budget record keyed by ConstructionCode. It holds three staff roles
 * (creator, assistant, instructor), each with a code, a name and a cost, along with salary flag
 * and day counts, time figures, start and end dates and the order decision price. Every property
 * is a plain field wrapper. Nothing here validates ranges or keeps related values consistent, so
 * callers set and read each value directly and own any rule between them.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class ConstructionBudget
    {
        private int m_ConstructionCode;
        private int m_CreatorCode;
        /// <summary>
        /// Names start as empty strings rather than null, so a fresh object can be displayed or
        /// concatenated without a null check; a setter can still store null.
        /// </summary>
        private string m_CreatorName = string.Empty;
        /// <summary>
        /// Costs are doubles, so sums of currency amounts can pick up binary rounding; code that
        /// compares totals for equality should round first.
        /// </summary>
        private double m_CreatorCosts;
        private int m_AssistantCode;
        private string m_AssistantName = string.Empty;
        private double m_AssistantCosts;
        private int m_InstructorCode;
        private string m_InstructorName = string.Empty;
        private double m_InstructorCosts;
        private DateTime m_CreateDate = System.DateTime.Now;
        /// <summary>
        /// ConstructionTimes and InstructorTimes are doubles, so fractional amounts are kept
        /// exactly as given.
        /// </summary>
        private double m_ConstructionTimes;
        /// <summary>
        /// Start and end default to DateTime.MinValue, unlike CreateDate, EntryDate and UpdateDate,
        /// which take DateTime.Now. Code reading a new instance sees MinValue here until a value is
        /// assigned, and nothing checks that the end is not before the start.
        /// </summary>
        private DateTime m_ConstructionStart = DateTime.MinValue;
        private DateTime m_ConstructionEnd = DateTime.MinValue;
        private double m_InstructorTimes;
        /// <summary>
        /// The flag and day count come in three independent int pairs: unprefixed, A_ and I_. Each
        /// pair is zero on a new object, and no setter ties a flag to its day count.
        /// </summary>
        private int m_SalaryFlg;
        private int m_SalaryDays;
        private int m_A_SalaryFlg;
        private int m_A_SalaryDays;
        private int m_I_SalaryFlg;
        private int m_I_SalaryDays;
        /// <summary>
        /// ConstructionListData also has an OrdersDecisionPrice double; nothing in either class
        /// copies one value into the other.
        /// </summary>
        private double m_OrdersDecisionPrice;
        private DateTime m_EntryDate = System.DateTime.Now;
        private DateTime m_UpdateDate = System.DateTime.Now;
        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }
        public int CreatorCode
        {
            get { return m_CreatorCode; }
            set { m_CreatorCode = value; }
        }
        public string CreatorName
        {
            get { return m_CreatorName; }
            set { m_CreatorName = value; }
        }
        public double CreatorCosts
        {
            get { return m_CreatorCosts; }
            set { m_CreatorCosts = value; }
        }
        public int AssistantCode
        {
            get { return m_AssistantCode; }
            set { m_AssistantCode = value; }
        }
        public string AssistantName
        {
            get { return m_AssistantName; }
            set { m_AssistantName = value; }
        }
        public double AssistantCosts
        {
            get { return m_AssistantCosts; }
            set { m_AssistantCosts = value; }
        }
        public int InstructorCode
        {
            get { return m_InstructorCode; }
            set { m_InstructorCode = value; }
        }
        public string InstructorName
        {
            get { return m_InstructorName; }
            set { m_InstructorName = value; }
        }
        public double InstructorCosts
        {
            get { return m_InstructorCosts; }
            set { m_InstructorCosts = value; }
        }
        public DateTime CreateDate
        {
            get { return m_CreateDate; }
            set { m_CreateDate = value; }
        }
        public double ConstructionTimes
        {
            get { return m_ConstructionTimes; }
            set { m_ConstructionTimes = value; }
        }
        public DateTime ConstructionStart
        {
            get { return m_ConstructionStart; }
            set { m_ConstructionStart = value; }
        }
        public DateTime ConstructionEnd
        {
            get { return m_ConstructionEnd; }
            set { m_ConstructionEnd = value; }
        }
        public double InstructorTimes
        {
            get { return m_InstructorTimes; }
            set { m_InstructorTimes = value; }
        }
        public int SalaryFlg
        {
            get { return m_SalaryFlg; }
            set { m_SalaryFlg = value; }
        }
        public int SalaryDays
        {
            get { return m_SalaryDays; }
            set { m_SalaryDays = value; }
        }
        public int A_SalaryFlg
        {
            get { return m_A_SalaryFlg; }
            set { m_A_SalaryFlg = value; }
        }
        public int A_SalaryDays
        {
            get { return m_A_SalaryDays; }
            set { m_A_SalaryDays = value; }
        }
        public int I_SalaryFlg
        {
            get { return m_I_SalaryFlg; }
            set { m_I_SalaryFlg = value; }
        }
        public int I_SalaryDays
        {
            get { return m_I_SalaryDays; }
            set { m_I_SalaryDays = value; }
        }
        public double OrdersDecisionPrice
        {
            get { return m_OrdersDecisionPrice; }
            set { m_OrdersDecisionPrice = value; }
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
