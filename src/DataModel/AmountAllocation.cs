/*
 * Carries one line of an estimate's amount split across companies: a display position, a company
 * code, a name and an amount. Values are stored as given, with no checks.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 積算見積の負担（企業振分）金額データモデル
    /// </summary>
    public class AmountAllocation
    {
        private int m_DispNo = 0;
        /// <summary>
        /// 表示順（固定項目は0）
        /// </summary>
        public int DispNo
        {
            get { return this.m_DispNo; }
            set { this.m_DispNo = value; }
        }
        private int m_Code = 0;
        /// <summary>
        /// 協力会社コード（固定項目は0以下）
        /// </summary>
        public int Code
        {
            get { return this.m_Code; }
            set { this.m_Code = value; }
        }
        private string m_Name = string.Empty;
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return this.m_Name; }
            set { this.m_Name = value; }
        }
        /// <summary>
        /// Held as a double, so a sum of many amounts can pick up binary rounding error.
        /// </summary>
        private double m_Amount = 0;
        /// <summary>
        /// 金額
        /// </summary>
        public double Amount
        {
            get { return this.m_Amount; }
            set { this.m_Amount = value; }
        }
    }
}
