/*
 * Holds one holiday entry as a full DateTime plus separate business year, month and day ints,
 * which start at zero or DateTime.MinValue.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class HolidayCalenderMaster
    {
        private int m_BusinessYear = 0;
        private int m_TargetMonth = 0;
        private int m_TargetDay = 0;
        /// <summary>
        /// Nothing keeps Holiday in step with BusinessYear, TargetMonth and TargetDay; a caller
        /// changing one must update the others.
        /// </summary>
        private DateTime m_Holiday = DateTime.MinValue;

        public DateTime Holiday
        {
            get { return m_Holiday; }
            set { m_Holiday = value; }
        }

        public int BusinessYear
        {
            get { return m_BusinessYear; }
            set { m_BusinessYear = value; }
        }

        public int TargetMonth
        {
            get { return m_TargetMonth; }
            set { m_TargetMonth = value; }
        }

        public int TargetDay
        {
            get { return m_TargetDay; }
            set { m_TargetDay = value; }
        }
    }

}
