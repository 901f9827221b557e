namespace ProcessManagement.DataModel
{
    using System;

    /// <summary>
    /// 請求データ明細
    /// </summary>
    /// <remarks></remarks>
    public class RemInvoiceDataDetail
    {
        /// <summary>
        /// 請求No
        /// </summary>
        /// <remarks></remarks>
        private int m_InvoiceNo = 0;
        /// <summary>
        /// SEQno
        /// </summary>
        /// <remarks></remarks>
        private int m_SeqNo;
        /// <summary>
        /// 請求（受注）No
        /// </summary>
        /// <remarks></remarks>
        private int m_RequestNo;
        /// <summary>
        /// 登録日付
        /// </summary>
        /// <remarks></remarks>
        private DateTime m_EntryDate = DateTime.Now;
        /// <summary>
        /// 更新日付
        /// </summary>
        /// <remarks></remarks>
        private DateTime m_UpdateDate = DateTime.Now;

        /// <summary>
        /// 請求No
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int InvoiceNo
        {
            // InvoiceNo with SeqNo keys one detail line under an invoice.
            get
            {
                return this.m_InvoiceNo;
            }
            set
            {
                this.m_InvoiceNo = value;
            }
        }

        /// <summary>
        /// SEQno
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int SeqNo
        {
            get
            {
                return this.m_SeqNo;
            }
            set
            {
                this.m_SeqNo = value;
            }
        }

        /// <summary>
        /// 請求（受注）No
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int RequestNo
        {
            // RequestNo points to the request or order that the line bills for.
            get
            {
                return this.m_RequestNo;
            }
            set
            {
                this.m_RequestNo = value;
            }
        }

        /// <summary>
        /// 登録日付
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime EntryDate
        {
            // Both dates default to DateTime.Now at construction.
            get
            {
                return this.m_EntryDate;
            }
            set
            {
                this.m_EntryDate = value;
            }
        }

        /// <summary>
        /// 更新日付
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime UpdateDate
        {
            get
            {
                return this.m_UpdateDate;
            }
            set
            {
                this.m_UpdateDate = value;
            }
        }
    }
}
