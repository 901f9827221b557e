/*
 * Records a send date for a construction code and invoice number, with entry and update
 * timestamps, as plain settable properties.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class RequestOrderDate
    {
        private int m_ConstructionCode;
        private int m_InvoiceNo;
        /// <summary>
        /// SendDate starts at DateTime.MinValue, so a new instance holds that value until a caller
        /// sets the actual date.
        /// </summary>
        private System.DateTime m_SendDate = System.DateTime.MinValue;
        /// <summary>
        /// Entry and update times are read from the clock when the object is built.
        /// </summary>
        private System.DateTime m_EntryDate = System.DateTime.Now;
        private System.DateTime m_UpdateDate = System.DateTime.Now;

        public int ConstructionCode
        {
            set { m_ConstructionCode = value; }
            get { return m_ConstructionCode; }
        }

        public int InvoiceNo
        {
            set { m_InvoiceNo = value; }
            get { return m_InvoiceNo; }
        }

        public System.DateTime SendDate
        {
            set { m_SendDate = value; }
            get { return m_SendDate; }
        }

        public System.DateTime EntryDate
        {
            set { m_EntryDate = value; }
            get { return m_EntryDate; }
        }

        public System.DateTime UpdateDate
        {
            set { m_UpdateDate = value; }
            get { return m_UpdateDate; }
        }

    }
}
