/*
 * Holds the title and body text of one mail type, selected by the int MailDelivery code, with
 * timestamps; it has no template or send logic.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// メール内容マスタモデルクラス
    /// </summary>
    public class MailContentsMaster
    {
        #region フィールド

        /// <summary>
        /// Uses the same code name as SubContrMailDelivery, whose MailDeliveryDef starts at 1, so
        /// the default 0 matches no defined type.
        /// </summary>
        private int m_MailDelivery;

        /// <summary>
        /// Title and body both start as empty strings.
        /// </summary>
        private string m_MailTitle = string.Empty;

        private string m_MailContent = string.Empty;

        private DateTime m_EntryDate = DateTime.Now;

        private DateTime m_UpdateDate = DateTime.Now;

        #endregion

        #region プロパティ

        public int MailDelivery
        {
            get { return m_MailDelivery; }
            set { m_MailDelivery = value; }
        }

        public string MailTitle
        {
            get { return m_MailTitle; }
            set { m_MailTitle = value; }
        }

        public string MailContent
        {
            get { return m_MailContent; }
            set { m_MailContent = value; }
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
