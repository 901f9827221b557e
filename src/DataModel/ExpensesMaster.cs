/*
 * Holds one expense master row keyed by division and name code, with a display order, a ratio, a
 * delete flag and timestamps. It has the same ratio and flag fields as DepartmentExpenses but no
 * department, period or name text.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class ExpensesMaster
    {
        private int m_DivisionCode;
        private int m_NameCode;
        private int m_DisplayOrder;
        /// <summary>
        /// The ratio is a double with no enforced range, stored exactly as the caller gives it.
        /// </summary>
        private double m_ExpensesRaito;
        /// <summary>
        /// DeleteFlg starts at 0 and is a stored int only; setting it changes nothing else in this
        /// object.
        /// </summary>
        private int m_DeleteFlg;
        private DateTime m_EntryDate = System.DateTime.Now;
        private DateTime m_UpdateDate = System.DateTime.Now;

        public int DivisionCode
        {
            get { return m_DivisionCode; }
            set { m_DivisionCode = value; }
        }

        public int NameCode
        {
            get { return m_NameCode; }
            set { m_NameCode = value; }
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
