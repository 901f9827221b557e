namespace ProcessManagement.DataModel
{
    using System;

    /// <summary>
    /// Reminder record for an invoice, holding who sent the reminder, when, and the comment.
    /// </summary>
    public class RemInvoiceData
    {
        /// <summary>
        /// 請求NO
        /// </summary>
        /// <remarks></remarks>
        private int m_InvoiceNo = 0;
        /// <summary>
        /// 請求NO
        /// </summary>
        /// <value>請求NO</value>
        public int InvoiceNo
        {
            get { return m_InvoiceNo; }
            set { m_InvoiceNo = value; }
        }

        /// <summary>
        /// 督促者コード
        /// </summary>
        /// <remarks></remarks>
        private int m_RemPerson = 0;
        /// <summary>
        /// 督促者コード
        /// </summary>
        /// <value>督促者コード</value>
        public int RemPerson
        {
            // RemPerson is the code of the person who sent the reminder.
            get { return m_RemPerson; }
            set { m_RemPerson = value; }
        }

        /// <summary>
        /// 督促日
        /// </summary>
        /// <remarks></remarks>
        private DateTime m_RemDate = DateTime.Today;
        /// <summary>
        /// 督促日
        /// </summary>
        /// <value>督促日</value>
        public DateTime RemDate
        {
            // RemDate defaults to DateTime.Today, so it is midnight of the creation day, unlike
            // the DateTime.Now defaults elsewhere.
            get { return m_RemDate; }
            set { m_RemDate = value; }
        }

        /// <summary>
        /// 督促コメント
        /// </summary>
        /// <remarks></remarks>
        private string m_RemComment = string.Empty;
        /// <summary>
        /// 督促コメント
        /// </summary>
        /// <value>督促コメント</value>
        public string RemComment
        {
            get { return m_RemComment; }
            set { m_RemComment = value; }
        }

        /// <summary>
        /// 登録日付
        /// </summary>
        /// <remarks></remarks>
        private DateTime m_EntryDate = DateTime.Now;
        /// <summary>
        /// 登録日付
        /// </summary>
        /// <value>登録日付</value>
        public DateTime EntryDate
        {
            // Both dates default to DateTime.Now at construction.
            get { return m_EntryDate; }
            set { m_EntryDate = value; }
        }

        /// <summary>
        /// 更新日付
        /// </summary>
        /// <remarks></remarks>
        private DateTime m_UpdateDate = DateTime.Now;
        /// <summary>
        /// 更新日付
        /// </summary>
        /// <value>更新日付</value>
        public DateTime UpdateDate
        {
            get { return m_UpdateDate; }
            set { m_UpdateDate = value; }
        }
    }
}
