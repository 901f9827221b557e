/*
 * Holds one billing amount for a company, target date and sequence number, as plain properties
 * without any calculation.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class BillingData
    {
        private int m_CompanyCode;
        private int m_TargetDate;
        private int m_SeqNo;
        /// <summary>
        /// BillPrice is a long, so it holds amounts above int.MaxValue (2,147,483,647). Assigning
        /// it to an int needs an explicit cast.
        /// </summary>
        private long m_BillPrice;
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        public int CompanyCode { get => m_CompanyCode; set => m_CompanyCode = value; }
        public int TargetDate { get => m_TargetDate; set => m_TargetDate = value; }
        public int SeqNo { get => m_SeqNo; set => m_SeqNo = value; }
        public long BillPrice { get => m_BillPrice; set => m_BillPrice = value; }
        /// <summary>作成年月日</summary>
        public DateTime EntryDate { get => m_EntryDate; set => m_EntryDate = value; }
        /// <summary>更新年月日</summary>
        public DateTime UpdateDate { get => m_UpdateDate; set => m_UpdateDate = value; }
    }
}
