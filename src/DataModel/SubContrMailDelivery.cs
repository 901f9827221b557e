/*
 * Holds one mail delivery setting: a CompanyCode and a SeqNo paired with one MailDelivery code
 * from MailDeliveryDef, plus timestamps.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// メール配信先モデルクラス
    /// </summary>
    public class SubContrMailDelivery
    {
        #region Enum

        /// <summary>
        /// Codes run from 1 to 4, so 0, the default of the int MailDelivery field, matches none of
        /// them.
        /// </summary>
        public enum MailDeliveryDef
        {
            Bulletin = 1, // お知らせ
            PurchaseOrder = 2, // 発注書
            BilledMonthly = 3, // 当月請求のお知らせ
            PaymentNotice = 4 // 支払通知書
        }

        #endregion

        #region フィールド

        private int m_CompanyCode;

        private int m_SeqNo;

        /// <summary>
        /// Stored as an int; values outside 1 to 4 are accepted without a check.
        /// </summary>
        private int m_MailDelivery;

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

        public int MailDelivery
        {
            get { return m_MailDelivery; }
            set { m_MailDelivery = value; }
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
