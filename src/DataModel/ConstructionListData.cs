/*
 * Holds one construction record as shown in lists: site, year and period codes, the dated steps
 * from request to completion, the decided order price, person and orderer codes, three flags and a
 * status. A new object already carries non-zero defaults: dates other than the two timestamps
 * start at DateTime.MinValue, the three flags at 1 and the status at -1. The properties store
 * values without validation.
 */
using System;

namespace ProcessManagement.DataModel
{
    ///// <summary>
    ///// 工事データクラス
    ///// </summary>
    public class ConstructionListData
    {
        private int m_ConstructionCode;
        private int m_ConstructionYear;
        private int m_ConstructionPeriod;
        /// <summary>
        /// A date left at DateTime.MinValue has never been assigned. Code that formats, compares or
        /// sorts these dates should test for that value first, since MinValue orders before any
        /// real date.
        /// </summary>
        private DateTime m_RequestedDate = DateTime.MinValue;
        private DateTime m_EstimatesSubmittedDate = DateTime.MinValue;
        private DateTime m_OrderDate = DateTime.MinValue;
        private DateTime m_ConstructionCompletionDate = DateTime.MinValue;
        private double m_OrdersDecisionPrice;
        private int m_SalesPersonCode;
        private int m_ConstructionPersonCode;
        /// <summary>
        /// OrderersDivision and OrderersCode are separate ints; nothing here checks that the code
        /// belongs to the division.
        /// </summary>
        private int m_OrderersDivision;
        private int m_OrderersCode;
        private DateTime m_EstimatesDeadlineDate = DateTime.MinValue;
        private DateTime m_StartDate = DateTime.MinValue;
        private DateTime m_EndDate = DateTime.MinValue;
        /// <summary>
        /// These three flags start at 1, not 0, so an object that is never filled from stored data
        /// reports 1 for each.
        /// </summary>
        private int m_ConsumptionTaxFlg = 1;
        private int m_PrimeContractorFlg = 1;
        private int m_SalesCostFlg = 1;
        /// <summary>
        /// The default of -1 is the lost-order value in the status list on ConstructionStatusFlg,
        /// so a new object reads as lost until a status is assigned. The list gives the period for
        /// a new record, and the caller has to write that value itself.
        /// </summary>
        private int m_ConstructionStatusFlg = -1;
        private DateTime m_EntryDate = System.DateTime.Now;
        private DateTime m_UpdateDate = System.DateTime.Now;
        /// <summary>
        /// 現場コード
        /// </summary>
        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }
        /// <summary>
        /// 工事年次
        /// </summary>
        public int ConstructionYear
        {
            get { return m_ConstructionYear; }
            set { m_ConstructionYear = value; }
        }
        public int ConstructionPeriod
        {
            get { return m_ConstructionPeriod; }
            set { m_ConstructionPeriod = value; }
        }
        public DateTime RequestedDate
        {
            get { return m_RequestedDate; }
            set { m_RequestedDate = value; }
        }
        public DateTime EstimatesSubmittedDate
        {
            get { return m_EstimatesSubmittedDate; }
            set { m_EstimatesSubmittedDate = value; }
        }
        public DateTime OrderDate
        {
            get { return m_OrderDate; }
            set { m_OrderDate = value; }
        }
        public DateTime ConstructionCompletionDate
        {
            get { return m_ConstructionCompletionDate; }
            set { m_ConstructionCompletionDate = value; }
        }
        public double OrdersDecisionPrice
        {
            get { return m_OrdersDecisionPrice; }
            set { m_OrdersDecisionPrice = value; }
        }
        public int SalesPersonCode
        {
            get { return m_SalesPersonCode; }
            set { m_SalesPersonCode = value; }
        }
        public int ConstructionPersonCode
        {
            get { return m_ConstructionPersonCode; }
            set { m_ConstructionPersonCode = value; }
        }
        public int OrderersDivision
        {
            get { return m_OrderersDivision; }
            set { m_OrderersDivision = value; }
        }
        public int OrderersCode
        {
            get { return m_OrderersCode; }
            set { m_OrderersCode = value; }
        }
        public DateTime EstimatesDeadlineDate
        {
            get { return m_EstimatesDeadlineDate; }
            set { m_EstimatesDeadlineDate = value; }
        }
        public DateTime StartDate
        {
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }
        public DateTime EndDate
        {
            get { return m_EndDate; }
            set { m_EndDate = value; }
        }
        public int ConsumptionTaxFlg
        {
            get { return m_ConsumptionTaxFlg; }
            set { m_ConsumptionTaxFlg = value; }
        }
        public int PrimeContractorFlg
        {
            get { return m_PrimeContractorFlg; }
            set { m_PrimeContractorFlg = value; }
        }
        public int SalesCostFlg
        {
            get { return m_SalesCostFlg; }
            set { m_SalesCostFlg = value; }
        }
        /// <summary>
        /// 新規なら期
        /// 失注なら-1
        /// 契約済なら1
        /// 調査中なら2
        /// 工事中なら3
        /// 工事完了なら4
        /// アフターなら5
        /// </summary>
        public int ConstructionStatusFlg
        {
            get { return m_ConstructionStatusFlg; }
            set { m_ConstructionStatusFlg = value; }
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
