/*
 * Holds one billing request header: request number, construction code, order number, billing
 * month, orderer details, totals, tax, unpaid amount, a note, an invoice number and dates. The
 * fields are plain and independent, so RequestTotalAmount is not computed from RequestAmount and
 * TaxAmount here, and callers must fill them consistently. The billing and confirmation dates
 * begin at DateTime.MinValue, while the entry and update dates take the clock time at
 * construction. String fields start empty rather than null.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 請求ヘッダー
    /// </summary>
    public class RequestHead
    {
        private int m_RequestNo;
        private int m_ReqConstructionCode;
        private int m_OrderNo;
        /// <summary>
        /// The month is an int, not a date, so its format is set by whatever code fills it; no
        /// check applies here.
        /// </summary>
        private int m_RequestMonth;
        /// <summary>
        /// OrderersDivision has no summary or enum here; it is a plain int defaulting to 0.
        /// </summary>
        private int m_OrderersDivision;
        private int m_OrderersCode;
        private string m_OrderersName = "";
        private string m_ReqConstructionName = "";
        /// <summary>
        /// All amounts are long, and a header built by hand has every amount at 0 until set.
        /// </summary>
        private long m_RequestTotalAmount;
        private long m_RequestAmount;
        private long m_TaxAmount;
        private long m_UnpaidAmount;
        private string m_Note = "";
        /// <summary>
        /// Both dates start at DateTime.MinValue, so a new header holds that value in each until a
        /// caller assigns a real date.
        /// </summary>
        private System.DateTime m_BillingDate = DateTime.MinValue;
        private System.DateTime m_BillConfirmDate = DateTime.MinValue;
        /// <summary>
        /// AssignedFlg and InvoiceNo default to 0, and nothing here ties InvoiceNo to the request
        /// number.
        /// </summary>
        private int m_AssignedFlg;
        private int m_InvoiceNo;
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        /// <summary>
        /// 請求番号
        /// </summary>
        public int RequestNo
        {
            get { return m_RequestNo; }
            set { m_RequestNo = value; }
        }

        /// <summary>
        /// 工事コード
        /// </summary>
        public int ReqConstructionCode
        {
            get { return m_ReqConstructionCode; }
            set { m_ReqConstructionCode = value; }
        }

        /// <summary>
        /// 受注番号
        /// </summary>
        public int OrderNo
        {
            get { return m_OrderNo; }
            set { m_OrderNo = value; }
        }

        /// <summary>
        /// 請求月
        /// </summary>
        public int RequestMonth
        {
            get { return m_RequestMonth; }
            set { m_RequestMonth = value; }
        }

        public int OrderersDivision
        {
            get { return m_OrderersDivision; }
            set { m_OrderersDivision = value; }
        }
        /// <summary>
        /// 発注者コード
        /// </summary>
        public int OrderersCode
        {
            get { return m_OrderersCode; }
            set { m_OrderersCode = value; }
        }

        /// <summary>
        /// 発注者名
        /// </summary>
        public string OrderersName
        {
            get { return m_OrderersName; }
            set { m_OrderersName = value; }
        }

        /// <summary>
        /// 工事名
        /// </summary>
        public string ReqConstructionName
        {
            get { return m_ReqConstructionName; }
            set { m_ReqConstructionName = value; }
        }

        /// <summary>
        /// 請求総合計
        /// </summary>
        public long RequestTotalAmount
        {
            get { return m_RequestTotalAmount; }
            set { m_RequestTotalAmount = value; }
        }

        /// <summary>
        /// 請求金額
        /// </summary>
        public long RequestAmount
        {
            get { return m_RequestAmount; }
            set { m_RequestAmount = value; }
        }

        /// <summary>
        /// 消費税額
        /// </summary>
        public long TaxAmount
        {
            get { return m_TaxAmount; }
            set { m_TaxAmount = value; }
        }

        /// <summary>
        /// 未受領額
        /// </summary>
        public long UnpaidAmount
        {
            get { return m_UnpaidAmount; }
            set { m_UnpaidAmount = value; }
        }

        /// <summary>
        /// 摘要
        /// </summary>
        public string Note
        {
            get { return m_Note; }
            set { m_Note = value; }
        }

        public int AssignedFlg
        {
            get { return m_AssignedFlg; }
            set { m_AssignedFlg = value; }
        }

        public int InvoiceNo
        {
            get { return m_InvoiceNo; }
            set { m_InvoiceNo = value; }
        }
        /// <summary>
        /// 請求日
        /// </summary>
        public DateTime BillingDate
        {
            get { return m_BillingDate; }
            set { m_BillingDate = value; }
        }

        public DateTime BillConfirmDate
        {
            get { return m_BillConfirmDate; }
            set { m_BillConfirmDate = value; }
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
