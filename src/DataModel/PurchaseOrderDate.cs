/*
 * Records three dates of a send-and-return exchange for a given construction code, sequence number
 * and company code, along with entry and update timestamps. The three exchange dates begin at
 * DateTime.MinValue, so a new instance has none of them set until a caller assigns them.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class PurchaseOrderDate
    {
        private int m_ConstructionCode;
        private int m_SeqNo;
        private int m_CompanyCode;
        /// <summary>
        /// The fully qualified System.DateTime is the same type as DateTime.
        /// </summary>
        private System.DateTime m_SendDate = DateTime.MinValue;
        private System.DateTime m_ReturnDate = DateTime.MinValue;
        private System.DateTime m_ReturnCheckDate = DateTime.MinValue;
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        public int ConstructionCode
        {
            // Setters come before getters in these properties; the order has no effect on
            // behaviour.
            set { m_ConstructionCode = value; }
            get { return m_ConstructionCode; }
        }

        public int SeqNo
        {
            set { m_SeqNo = value; }
            get { return m_SeqNo; }
        }

        public int CompanyCode
        {
            set { m_CompanyCode = value; }
            get { return m_CompanyCode; }
        }

        public DateTime SendDate
        {
            set { m_SendDate = value; }
            get { return m_SendDate; }
        }

        public DateTime ReturnDate
        {
            set { m_ReturnDate = value; }
            get { return m_ReturnDate; }
        }

        public DateTime ReturnCheckDate
        {
            set { m_ReturnCheckDate = value; }
            get { return m_ReturnCheckDate; }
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
