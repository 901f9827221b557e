/*
 * Pairs a person and department with an int salary value over a date range, all five values
 * supplied through the single constructor.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    ///  日給記録クラス
    /// </summary>
    public class SalaryClass
    {
        private int m_DepartmentCode;
        private int m_PersonCode;
        private int m_SalaryValue;
        private DateTime m_StartDate = DateTime.MaxValue;
        private DateTime m_CompDate = DateTime.MaxValue;

        /// <summary>
        /// Arguments are stored as given with no checks, so a StartDate later than CompDate, or a
        /// negative SalaryValue, is kept. The properties can still change each value afterwards.
        /// </summary>
        public SalaryClass(int DepartmentCode, int PersonCode, int SalaryValue, DateTime StartDate, DateTime CompDate)
        {
            m_DepartmentCode = DepartmentCode;
            m_PersonCode = PersonCode;
            m_SalaryValue = SalaryValue;
            m_StartDate = StartDate;
            m_CompDate = CompDate;
        }

        public int DepartmentCode { get => m_DepartmentCode; set => m_DepartmentCode = value; }
        public int PersonCode { get => m_PersonCode; set => m_PersonCode = value; }
        public int SalaryValue { get => m_SalaryValue; set => m_SalaryValue = value; }
        public DateTime StartDate { get => m_StartDate; set => m_StartDate = value; }
        public DateTime CompDate { get => m_CompDate; set => m_CompDate = value; }
    }
}
