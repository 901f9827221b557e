/*
 * Holds a withdrawn request. It keeps the withdrawal's own number, date, person and comment, then
 * the withdrawn request's number, construction, order, orderer, amounts, assigned flag and invoice
 * number. Values are kept as set, and nothing is computed between the amount fields.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 取下請求クラス
    /// </summary>
    public class RemoveRequest
    {
        private int m_RemoveNo;
        /// <summary>
        /// RemoveDate and RequestMonth are ints while EntryDate and UpdateDate are DateTime, so any
        /// conversion between them is left to callers.
        /// </summary>
        private int m_RemoveDate;
        private int m_RemovePersonCode;
        /// <summary>
        /// Text fields start as empty strings, so none is null unless a caller sets it to null.
        /// </summary>
        private string m_RemoveComment = string.Empty;
        private int m_RequestNo;
        private int m_ReqConstructionCode;
        private int m_OrderNo;
        private int m_RequestMonth;
        /// <summary>
        /// OrderersDivision and OrderersCode start at 0 and sit beside OrderersName, which is not
        /// looked up from them, so the code and name can disagree.
        /// </summary>
        private int m_OrderersDivision;
        private int m_OrderersCode;
        private string m_OrderersName = "";
        private string m_ReqConstructionName = "";
        /// <summary>
        /// The four amounts are long and independent. RequestTotalAmount is not derived here from
        /// RequestAmount and TaxAmount, and nothing keeps them in step.
        /// </summary>
        private long m_RequestTotalAmount;
        private long m_RequestAmount;
        private long m_TaxAmount;
        private long m_UnpaidAmount;
        private string m_Note = "";
        /// <summary>
        /// AssignedFlg is a bare int starting at 0, and no enum or check limits its value.
        /// </summary>
        private int m_AssignedFlg;
        private int m_InvoiceNo;
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        /// <summary>コンストラクタ</summary>
        public RemoveRequest() { }
        /// <summary>取下番号</summary>
        public int RemoveNo { get => m_RemoveNo; set => m_RemoveNo = value; }
        /// <summary>取下年月日</summary>
        public int RemoveDate { get => m_RemoveDate; set => m_RemoveDate = value; }
        /// <summary>取下担当者コード</summary>
        public int RemovePersonCode { get => m_RemovePersonCode; set => m_RemovePersonCode = value; }
        /// <summary>取下内容</summary>
        public string RemoveComment { get => m_RemoveComment; set => m_RemoveComment = value; }
        /// <summary>請求番号</summary>
        public int RequestNo { get => m_RequestNo; set => m_RequestNo = value; }
        /// <summary>工事コード</summary>
        public int ReqConstructionCode { get => m_ReqConstructionCode; set => m_ReqConstructionCode = value; }
        /// <summary>注文書番号</summary>
        public int OrderNo { get => m_OrderNo; set => m_OrderNo = value; }
        /// <summary>要求月</summary>
        public int RequestMonth { get => m_RequestMonth; set => m_RequestMonth = value; }
        /// <summary>発注先区分</summary>
        public int OrderersDivision { get => m_OrderersDivision; set => m_OrderersDivision = value; }
        /// <summary>発注先コード</summary>
        public int OrderersCode { get => m_OrderersCode; set => m_OrderersCode = value; }
        /// <summary>発注先名</summary>
        public string OrderersName { get => m_OrderersName; set => m_OrderersName = value; }
        /// <summary>工事名</summary>
        public string ReqConstructionName { get => m_ReqConstructionName; set => m_ReqConstructionName = value; }
        /// <summary>要求合計金額</summary>
        public long RequestTotalAmount { get => m_RequestTotalAmount; set => m_RequestTotalAmount = value; }
        /// <summary>要求金額</summary>
        public long RequestAmount { get => m_RequestAmount; set => m_RequestAmount = value; }
        /// <summary>消費税</summary>
        public long TaxAmount { get => m_TaxAmount; set => m_TaxAmount = value; }
        /// <summary>相殺金額</summary>
        public long UnpaidAmount { get => m_UnpaidAmount; set => m_UnpaidAmount = value; }
        /// <summary>備　考</summary>
        public string Note { get => m_Note; set => m_Note = value; }
        /// <summary>割当額有無フラグ</summary>
        public int AssignedFlg { get => m_AssignedFlg; set => m_AssignedFlg = value; }
        /// <summary>支払番号</summary>
        public int InvoiceNo { get => m_InvoiceNo; set => m_InvoiceNo = value; }
        /// <summary>作成年月日</summary>
        public DateTime EntryDate { get => m_EntryDate; set => m_EntryDate = value; }
        /// <summary>更新年月日</summary>
        public DateTime UpdateDate { get => m_UpdateDate; set => m_UpdateDate = value; }
    }
}
