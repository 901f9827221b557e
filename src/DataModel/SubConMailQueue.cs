/*
 * Holds one queued mail for a company: the company code, the mail type code, five text arguments
 * and a send status, with timestamps. Status follows StatusDef, and the arguments are plain
 * strings. Nothing in this class fills, formats or sends them.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// メールキューモデルクラス
    /// </summary>
    public class SubConMailQueue
    {
        #region Enum

        /// <summary>
        /// UnSent is 0, the default of the int Status field, so a new queue entry reads as unsent;
        /// the two failure values separate a failed send from a missing address.
        /// </summary>
        public enum StatusDef
        {
            UnSent = 0, // 未送信
            Sent = 1, // 送信済み
            Failure1 = 2, // 送信失敗
            Failure2 = 3 // 対象メールアドレスなし
        }

        #endregion

        #region フィールド

        private int m_SeqNo;

        private int m_CompanyCode;

        /// <summary>
        /// Holds a MailDelivery code, as in MailContentsMaster and SubContrMailDelivery; the
        /// default 0 matches no MailDeliveryDef value.
        /// </summary>
        private int m_MailDelivery;

        /// <summary>
        /// The five arguments start as empty strings, so an entry that uses fewer of them leaves
        /// the rest empty, not null.
        /// </summary>
        private string m_Argument0 = string.Empty;

        private string m_Argument1 = string.Empty;

        private string m_Argument2 = string.Empty;

        private string m_Argument3 = string.Empty;

        private string m_Argument4 = string.Empty;

        private int m_Status;

        private DateTime m_EntryDate = DateTime.Now;

        private DateTime m_UpdateDate = DateTime.Now;

        #endregion

        #region プロパティ

        public int SeqNo
        {
            get { return m_SeqNo; }
            set { m_SeqNo = value; }
        }

        public int CompanyCode
        {
            get { return m_CompanyCode; }
            set { m_CompanyCode = value; }
        }

        public int MailDelivery
        {
            get { return m_MailDelivery; }
            set { m_MailDelivery = value; }
        }

        public string Argument0
        {
            get { return m_Argument0; }
            set { m_Argument0 = value; }
        }

        public string Argument1
        {
            get { return m_Argument1; }
            set { m_Argument1 = value; }
        }

        public string Argument2
        {
            get { return m_Argument2; }
            set { m_Argument2 = value; }
        }

        public string Argument3
        {
            get { return m_Argument3; }
            set { m_Argument3 = value; }
        }

        public string Argument4
        {
            get { return m_Argument4; }
            set { m_Argument4 = value; }
        }

        public int Status
        {
            get { return m_Status; }
            set { m_Status = value; }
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
