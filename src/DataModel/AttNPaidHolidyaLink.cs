/*
 * Holds one record of integers that identify a person and an attendance entry, plus three decimal
 * amounts and two timestamps. Every public property simply reads or writes its private field with
 * no checks.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class AttNPaidHolidyaLink
    {

        public enum CompletedDef : int
        {
            /// <summary>
            /// Exists is 0 and Completed is 1. The Completed property is a decimal, so comparing it
            /// with these members needs a cast.
            /// </summary>
            Exists = 0,
            Completed
        }


        #region PrivateValue

        private int m_PersonCode;
        private int m_AttendanceNo;
        private int m_AttendanceMonth;
        private int m_OrderNo;
        /// <summary>
        /// PreviousYear, CurrentYear and Completed are decimal, so fractional amounts such as 0.5
        /// are held exactly.
        /// </summary>
        private decimal m_PreviousYear;
        private decimal m_CurrentYear;
        private decimal m_Completed;

        #endregion


        #region PublicProperty

        public int PersonCode
        {
            get { return m_PersonCode; }
            set { m_PersonCode = value; }
        }

        public int AttendanceNo
        {
            get { return m_AttendanceNo; }
            set { m_AttendanceNo = value; }
        }

        public int AttendanceMonth
        {
            get { return m_AttendanceMonth; }
            set { m_AttendanceMonth = value; }
        }

        public int OrderNo
        {
            get { return m_OrderNo; }
            set { m_OrderNo = value; }
        }

        public decimal PreviousYear
        {
            get { return m_PreviousYear; }
            set { m_PreviousYear = value; }
        }

        public decimal CurrentYear
        {
            get { return m_CurrentYear; }
            set { m_CurrentYear = value; }
        }

        public decimal Completed
        {
            get { return m_Completed; }
            set { m_Completed = value; }
        }

        /// <summary>
        /// Both timestamps start as DateTime.Now when the object is created, so a new instance
        /// carries its creation time until a caller sets another value.
        /// </summary>
        private DateTime m_EntryDate = DateTime.Now;
        public DateTime EntryDate
        {
            get { return m_EntryDate; }
            set { m_EntryDate = value; }
        }

        /// <summary>
        /// 更新日
        /// </summary>
        private DateTime m_UpdateDate = DateTime.Now;
        public DateTime UpdateDate
        {
            get { return m_UpdateDate; }
            set { m_UpdateDate = value; }
        }

        #endregion

    }
}
