/*
 * Holds one approval detail row identified by construction code, approval code, order number and
 * serial number, plus a LinkCode integer. All are plain get/set fields with no validation.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 承認詳細
    /// </summary>
    public class ProcessApprovalDetail
    {

        private int m_ConstructionCode;
        private int m_ApprovalCode;
        /// <summary>
        /// Defaults to 1, as in ProcessApprovalComment, so a detail and a comment built without
        /// setting OrderNo both carry order 1.
        /// </summary>
        private int m_OrderNo = 1;
        private int m_SerialNo;
        /// <summary>
        /// Plain integer with no reference check here; its meaning is set by the code that fills
        /// it.
        /// </summary>
        private int m_LinkCode;
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }

        public int ApprovalCode
        {
            get { return m_ApprovalCode; }
            set { m_ApprovalCode = value; }
        }

        public int OrderNo
        {
            get { return m_OrderNo; }
            set { m_OrderNo = value; }
        }

        public int SerialNo
        {
            get { return m_SerialNo; }
            set { m_SerialNo = value; }
        }

        public int LinkCode
        {
            get { return m_LinkCode; }
            set { m_LinkCode = value; }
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
