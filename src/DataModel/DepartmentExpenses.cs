/*
 * Holds one expense line for a department and period: a name code with its text, a display order,
 * a ratio, a delete flag and entry and update timestamps, all behind unchecked get/set properties.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class DepartmentExpenses
    {
        private int m_DepartmentCode;
        private int m_ExpensesPeriod;
        private int m_NameCode;
        private int m_DisplayOrder;
        /// <summary>
        /// The ratio is a double stored as given, and no range is enforced; a value such as 0.05
        /// and one such as 5 are both accepted, so callers must agree on the scale.
        /// </summary>
        private double m_ExpensesRaito;
        /// <summary>
        /// DeleteFlg starts at 0 and is only a stored int; setting it changes nothing else in this
        /// object.
        /// </summary>
        private int m_DeleteFlg;
        private string m_NameString = string.Empty;
        private DateTime m_EntryDate = System.DateTime.Now;
        private DateTime m_UpdateDate = System.DateTime.Now;

        public int DepartmentCode
        {
            get { return m_DepartmentCode; }
            set { m_DepartmentCode = value; }
        }

        public int ExpensesPeriod
        {
            get { return m_ExpensesPeriod; }
            set { m_ExpensesPeriod = value; }
        }

        public int NameCode
        {
            get { return m_NameCode; }
            set { m_NameCode = value; }
        }

        public string NameString
        {
            get { return m_NameString; }
            set { m_NameString = value; }
        }

        public int DisplayOrder
        {
            get { return m_DisplayOrder; }
            set { m_DisplayOrder = value; }
        }

        public double ExpensesRaito
        {
            get { return m_ExpensesRaito; }
            set { m_ExpensesRaito = value; }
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
    }
}
