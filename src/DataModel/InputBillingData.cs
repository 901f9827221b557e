/*
 * Holds the header of one entered bill: a company, a target date, a sequence number, a
 * construction code, two names and three amounts, plus a delete flag and timestamps. CompanyCode,
 * TargetDate and SeqNo are the three int fields it shares with InputBillingDataDetail and
 * InputBillingStatus. Nothing here sums the amounts or checks them against detail rows.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 入力済請求書データモデルクラス
    /// </summary>
    public class InputBillingData
    {
        #region フィールド

        private int m_CompanyCode;

        /// <summary>
        /// An int rather than a DateTime, matching the TargetDate field of the detail and status
        /// models.
        /// </summary>
        private int m_TargetDate;

        private int m_SeqNo;

        private int m_ConstructionCode;

        private string m_FieldName = string.Empty;

        private string m_PersonName = string.Empty;

        /// <summary>
        /// The three amounts are long, so they hold whole units only; BillPrice and ConsumptionTax
        /// are stored side by side and no total is derived.
        /// </summary>
        private long m_BillPrice;

        private long m_ConsumptionTax;

        private long m_OtherPrice;

        /// <summary>
        /// Starts at 0; it is only stored and filters nothing in this class.
        /// </summary>
        private int m_DeleteFlg = 0;

        private DateTime m_EntryDate = DateTime.Now;

        private DateTime m_UpdateDate = DateTime.Now;

        #endregion

        #region プロパティ

        public int CompanyCode
        {
            get { return m_CompanyCode; }
            set { m_CompanyCode = value; }
        }

        public int TargetDate
        {
            get { return m_TargetDate; }
            set { m_TargetDate = value; }
        }

        public int SeqNo
        {
            get { return m_SeqNo; }
            set { m_SeqNo = value; }
        }

        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }

        public string FieldName
        {
            get { return m_FieldName; }
            set { m_FieldName = value; }
        }

        public string PersonName
        {
            get { return m_PersonName; }
            set { m_PersonName = value; }
        }

        public long BillPrice
        {
            get { return m_BillPrice; }
            set { m_BillPrice = value; }
        }

        public long ConsumptionTax
        {
            get { return m_ConsumptionTax; }
            set { m_ConsumptionTax = value; }
        }

        public long OtherPrice
        {
            get { return m_OtherPrice; }
            set { m_OtherPrice = value; }
        }

        public int DeleteFlg
        {
            get { return m_DeleteFlg; }
            set { m_DeleteFlg = value; }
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
