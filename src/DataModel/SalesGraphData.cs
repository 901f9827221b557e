/*
 * Holds one data point for the sales graph. A code and a period select the series, SalesDataDays
 * is the reference date, and DisplayOrder and DataName place and label the point. Four int amounts
 * carry the figures. Nothing here computes one amount from another; each is stored exactly as set.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 売上グラフデータモデル
    /// </summary>
    public class SalesGraphData
    {
        private int m_GraphDataCode = 0;
        /// <summary>
        /// グラフデータコード
        /// </summary>
        public int GraphDataCode
        {
            get { return this.m_GraphDataCode; }
            set { this.m_GraphDataCode = value; }
        }
        private int m_ConstructionPeriod = 0;
        /// <summary>
        /// 工期
        /// </summary>
        public int ConstructionPeriod
        {
            get { return this.m_ConstructionPeriod; }
            set { this.m_ConstructionPeriod = value; }
        }
        /// <summary>
        /// DateTime.MinValue marks an unset reference date.
        /// </summary>
        private DateTime m_SalesDataDays = DateTime.MinValue;
        /// <summary>
        /// 基準日付
        /// </summary>
        public DateTime SalesDataDays
        {
            get { return this.m_SalesDataDays; }
            set { this.m_SalesDataDays = value; }
        }
        private int m_DisplayOrder = 0;
        /// <summary>
        /// 表示順
        /// </summary>
        public int DisplayOrder
        {
            get { return this.m_DisplayOrder; }
            set { this.m_DisplayOrder = value; }
        }
        private string m_DataName = string.Empty;
        /// <summary>
        /// データ名称
        /// </summary>
        public string DataName
        {
            get { return this.m_DataName; }
            set { this.m_DataName = value; }
        }
        /// <summary>
        /// Each amount is an int, so it holds at most 2,147,483,647 and may be negative. Adding
        /// several large amounts in int arithmetic can exceed that range.
        /// </summary>
        private int m_SalesAmount = 0;
        /// <summary>
        /// 売上金額
        /// </summary>
        public int SalesAmount
        {
            get { return this.m_SalesAmount; }
            set { this.m_SalesAmount = value; }
        }
        private int m_AdministrativeExpense = 0;
        /// <summary>
        /// 販管費
        /// </summary>
        public int AdministrativeExpense
        {
            get { return this.m_AdministrativeExpense; }
            set { this.m_AdministrativeExpense = value; }
        }
        /// <summary>
        /// GrossProfit and NetIncome are stored independently of the other amounts. For example,
        /// setting SalesAmount to 1000 and AdministrativeExpense to 300 leaves GrossProfit at 0
        /// until it is set itself.
        /// </summary>
        private int m_GrossProfit = 0;
        /// <summary>
        /// 粗利
        /// </summary>
        public int GrossProfit
        {
            get { return this.m_GrossProfit; }
            set { this.m_GrossProfit = value; }
        }
        private int m_NetIncome = 0;
        /// <summary>
        /// 経常利益
        /// </summary>
        public int NetIncome
        {
            get { return this.m_NetIncome; }
            set { this.m_NetIncome = value; }
        }
        private DateTime m_EntryDate = DateTime.Now;
        /// <summary>
        /// 登録日付
        /// </summary>
        public DateTime EntryDate
        {
            get { return this.m_EntryDate; }
            set { this.m_EntryDate = value; }
        }
        private DateTime m_UpdateDate = DateTime.Now;
        /// <summary>
        /// 更新日付
        /// </summary>
        public DateTime UpdateDate
        {
            get { return this.m_UpdateDate; }
            set { this.m_UpdateDate = value; }
        }
    }
}
