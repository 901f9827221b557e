/*
 * Pairs a person and department with a date range and an array of int cost values, all five
 * supplied at once through the only constructor.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class PersonExpensesCost
    {
        private int m_DepartmentCode;
        private int m_PersonCode;
        private DateTime m_StartDate = DateTime.MaxValue;
        private DateTime m_CompDate = DateTime.MaxValue;
        private int[] m_CostValue = new int[CostDataOfPerson.DataNoStrArrary.Length];

        public PersonExpensesCost(int DepartmentCode, int PersonCode, DateTime StartDate, DateTime CompDate, int[] CostValue)
        {
            m_DepartmentCode = DepartmentCode;
            m_PersonCode = PersonCode;
            m_StartDate = StartDate;
            m_CompDate = CompDate;
            // Stores the caller's array reference, not a copy, so a later change through either
            // reference shows in both. Its length is not checked.
            m_CostValue = CostValue;
        }

        public int DepartmentCode { get => m_DepartmentCode; set => m_DepartmentCode = value; }
        public int PersonCode { get => m_PersonCode; set => m_PersonCode = value; }
        public DateTime StartDate { get => m_StartDate; set => m_StartDate = value; }
        public DateTime CompDate { get => m_CompDate; set => m_CompDate = value; }
        public int[] CostValue { get => m_CostValue; set => m_CostValue = value; }
    }
}
