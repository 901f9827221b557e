/*
 * Holds one record of figures for a construction code and period as plain mutable fields behind
 * get/set properties. It does no calculation and no checks of its own. The money amounts, such as
 * gross profit, allowance and net profit, are stored independently, so the code that fills them
 * must keep any relation between them. The creation, entry and update timestamps take the clock
 * time when the object is built, while the start and end dates begin at DateTime.MinValue until
 * assigned.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class ConstructionLedger
    {
        private int m_ConstructionCode;
        private int m_ConstructionPeriod;
        private int m_CreatorCode;
        private string m_CreatorName = String.Empty;
        /// <summary>
        /// Read from the clock once per instance at construction, so a ledger built later gets a
        /// later value even before anything is set.
        /// </summary>
        private DateTime m_CreateDate = DateTime.Now;
        private double m_ConstructionTimes;
        /// <summary>
        /// Start and end begin at DateTime.MinValue, not the current time, so an unassigned date
        /// can be told from a real one by comparing against that value.
        /// </summary>
        private DateTime m_ConstructionStart = DateTime.MinValue;
        private DateTime m_ConstructionEnd = DateTime.MinValue;
        private double m_OrdersDecisionPrice;
        private double m_CompanyExpenses;
        private double m_DepartmentExpenses;
        private double m_SalesExpenses;
        private double m_TotalPayment;
        private double m_GrossProfit;
        private double m_Allowance;
        private double m_NetProfit;
        /// <summary>
        /// Plain int, not typed as CompFlagDef, so any integer can be stored; the enum only names 0
        /// and 1.
        /// </summary>
        private int m_ComplateFlg;
        private int m_IntegrationFlg;
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        /// <summary>
        /// Names the values 0 and 1: casting a flag gives Operateing for 0 and Complated for 1,
        /// while other numbers cast through as unnamed enum values.
        /// </summary>
        public enum CompFlagDef
        {
            Operateing = 0
            , Complated = 1
        }

        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }
        public int ConstructionPeriod
        {
            get { return m_ConstructionPeriod; }
            set { m_ConstructionPeriod = value; }
        }
        public int CreatorCode
        {
            get { return m_CreatorCode; }
            set { m_CreatorCode = value; }
        }
        public string CreatorName
        {
            get { return m_CreatorName; }
            set { m_CreatorName = value; }
        }

        public DateTime CreateDate
        {
            get { return m_CreateDate; }
            set { m_CreateDate = value; }
        }
        public double ConstructionTimes
        {
            get { return m_ConstructionTimes; }
            set { m_ConstructionTimes = value; }
        }
        public DateTime ConstructionStart
        {
            get { return m_ConstructionStart; }
            set { m_ConstructionStart = value; }
        }
        public DateTime ConstructionEnd
        {
            get { return m_ConstructionEnd; }
            set { m_ConstructionEnd = value; }
        }
        public double OrdersDecisionPrice
        {
            get { return m_OrdersDecisionPrice; }
            set { m_OrdersDecisionPrice = value; }
        }
        public double CompanyExpenses
        {
            get { return m_CompanyExpenses; }
            set { m_CompanyExpenses = value; }
        }
        public double DepartmentExpenses
        {
            get { return m_DepartmentExpenses; }
            set { m_DepartmentExpenses = value; }
        }
        public double SalesExpenses
        {
            get { return m_SalesExpenses; }
            set { m_SalesExpenses = value; }
        }
        public double TotalPayment
        {
            get { return m_TotalPayment; }
            set { m_TotalPayment = value; }
        }
        public double GrossProfit
        {
            get { return m_GrossProfit; }
            set { m_GrossProfit = value; }
        }
        public double Allowance
        {
            get { return m_Allowance; }
            set { m_Allowance = value; }
        }
        public double NetProfit
        {
            get { return m_NetProfit; }
            set { m_NetProfit = value; }
        }

        public int ComplateFlg
        {
            get { return m_ComplateFlg; }
            set { m_ComplateFlg = value; }
        }
        public int IntegrationFlg
        {
            get { return m_IntegrationFlg; }
            set { m_IntegrationFlg = value; }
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
