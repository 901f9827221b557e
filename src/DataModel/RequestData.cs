/*
 * Holds one billing summary row for a request number and main construction code. It carries the
 * contract amount, the amount already received, seven request amount slots, the unclaimed, unpaid
 * and tax amounts, and a note. Every amount is a long and is stored as given. Nothing here adds up
 * the slots or derives the unpaid or unclaimed figures from the others, so callers must keep those
 * relations. Strings default to empty rather than null, and both timestamps take the clock time at
 * construction.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 締請求データ
    /// </summary>
    public class RequestData
    {
        private int m_RequestNo;
        private int m_MainConstructionCode;
        /// <summary>
        /// Starts as an empty string, so reading the name of a new instance gives an empty string,
        /// not null.
        /// </summary>
        private string m_ConstructionName = "";
        /// <summary>
        /// Amounts use long, so whole-unit sums well past the int limit of about 2.1 billion fit
        /// without overflow; fractions cannot be stored.
        /// </summary>
        private long m_ContractAmount;
        private long m_PaidAmount;
        /// <summary>
        /// RequestAmount0 to RequestAmount6 are seven separate fields, not an array, so code that
        /// walks them must name each property; only the first two carry summaries.
        /// </summary>
        private long m_RequestAmount0;
        private long m_RequestAmount1;
        private long m_RequestAmount2;
        private long m_RequestAmount3;
        private long m_RequestAmount4;
        private long m_RequestAmount5;
        private long m_RequestAmount6;
        private long m_UnclaimedAmount;
        private long m_UnpaidAmount;
        private long m_TaxAmount;
        /// <summary>
        /// Uses the same empty default as the construction name.
        /// </summary>
        private string m_Note = "";
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        /// <summary>
        /// 請求番号
        /// </summary>
        public int RequestNo
        {
            get { return m_RequestNo; }
            set { m_RequestNo = value; }
        }

        /// <summary>
        /// 工事コード
        /// </summary>
        public int MainConstructionCode
        {
            get { return m_MainConstructionCode; }
            set { m_MainConstructionCode = value; }
        }

        /// <summary>
        /// 工事名
        /// </summary>
        public string ConstructionName
        {
            get { return m_ConstructionName; }
            set { m_ConstructionName = value; }
        }

        /// <summary>
        /// 契約金額
        /// </summary>
        public long ContractAmount
        {
            get { return m_ContractAmount; }
            set { m_ContractAmount = value; }
        }

        /// <summary>
        /// 受領済額
        /// </summary>
        public long PaidAmount
        {
            get { return m_PaidAmount; }
            set { m_PaidAmount = value; }
        }

        /// <summary>
        /// 今請求金額
        /// </summary>
        public long RequestAmount0
        {
            get { return m_RequestAmount0; }
            set { m_RequestAmount0 = value; }
        }

        /// <summary>
        /// 次請求金額
        /// </summary>
        public long RequestAmount1
        {
            get { return m_RequestAmount1; }
            set { m_RequestAmount1 = value; }
        }

        public long RequestAmount2
        {
            get { return m_RequestAmount2; }
            set { m_RequestAmount2 = value; }
        }

        public long RequestAmount3
        {
            get { return m_RequestAmount3; }
            set { m_RequestAmount3 = value; }
        }

        public long RequestAmount4
        {
            get { return m_RequestAmount4; }
            set { m_RequestAmount4 = value; }
        }

        public long RequestAmount5
        {
            get { return m_RequestAmount5; }
            set { m_RequestAmount5 = value; }
        }

        public long RequestAmount6
        {
            get { return m_RequestAmount6; }
            set { m_RequestAmount6 = value; }
        }

        /// <summary>
        /// 未出来高
        /// </summary>
        public long UnclaimedAmount
        {
            get { return m_UnclaimedAmount; }
            set { m_UnclaimedAmount = value; }
        }

        /// <summary>
        /// 未入金額
        /// </summary>
        public long UnpaidAmount
        {
            get { return m_UnpaidAmount; }
            set { m_UnpaidAmount = value; }
        }

        /// <summary>
        /// 消費税額
        /// </summary>
        public long TaxAmount
        {
            get { return m_TaxAmount; }
            set { m_TaxAmount = value; }
        }

        /// <summary>
        /// 摘要
        /// </summary>
        public string Note
        {
            get { return m_Note; }
            set { m_Note = value; }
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
