/*
 * Holds one mail address of a company, keyed by CompanyCode and SeqNo, with timestamps; the
 * address is a plain string with no format check.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 協力会社メールアドレスモデルクラス
    /// </summary>
    public class SubContractorMail
    {
        #region フィールド

        private int m_CompanyCode;

        /// <summary>
        /// A plain int that defaults to 0; nothing here assigns it or rejects a duplicate
        /// CompanyCode and SeqNo pair.
        /// </summary>
        private int m_SeqNo;

        /// <summary>
        /// Starts empty and is never null unless a caller sets null.
        /// </summary>
        private string m_MailAddress = string.Empty;

        private DateTime m_EntryDate = DateTime.Now;

        private DateTime m_UpdateDate = DateTime.Now;

        #endregion

        #region プロパティ

        public int CompanyCode
        {
            get { return m_CompanyCode; }
            set { m_CompanyCode = value; }
        }

        public int SeqNo
        {
            get { return m_SeqNo; }
            set { m_SeqNo = value; }
        }

        public string MailAddress
        {
            get { return m_MailAddress; }
            set { m_MailAddress = value; }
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

        #endregion

    }
}
