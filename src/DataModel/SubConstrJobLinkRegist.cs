/*
 * Has the same shape as SubConstrJobItemRegist, but links a person code, creation date and
 * sequence number to a job category code instead of an item code. It also has its own display
 * order and timestamps. All fields are plain get/set values with no validation, and the three
 * dates are taken from the clock when the object is constructed.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class SubConstrJobLinkRegist
    {
        private int m_PersonCode;               // PersonCode
        private DateTime m_CreateDate = DateTime.Now;       // CreateDate
        private int m_SeqNo;                    // SeqNo
        /// <summary>
        /// Holds the job category code in the place where the item row holds ItemCode, so a caller
        /// filling both kinds of row must set this one separately.
        /// </summary>
        private int m_JobCategoryCode;          // JobCategoryCode
        /// <summary>
        /// Display order defaults to 0, so rows built without setting it all share the same order
        /// value.
        /// </summary>
        private int m_DisplayOrder;             // DisplayOrder
        private DateTime m_EntryDate = DateTime.Now;        // EntryDate
        private DateTime m_UpdateDate = DateTime.Now;       // UpdateDate

        /// <summary>
        /// PersonCode
        /// </summary>
        public int PersonCode
        {
            get { return m_PersonCode; }
            set { m_PersonCode = value; }
        }

        /// <summary>
        /// CreateDate
        /// </summary>
        public DateTime CreateDate
        {
            get { return m_CreateDate; }
            set { m_CreateDate = value; }
        }

        /// <summary>
        /// SeqNo
        /// </summary>
        public int SeqNo
        {
            get { return m_SeqNo; }
            set { m_SeqNo = value; }
        }

        /// <summary>
        /// JobCategoryCode
        /// </summary>
        public int JobCategoryCode
        {
            get { return m_JobCategoryCode; }
            set { m_JobCategoryCode = value; }
        }

        /// <summary>
        /// DisplayOrder
        /// </summary>
        public int DisplayOrder
        {
            get { return m_DisplayOrder; }
            set { m_DisplayOrder = value; }
        }

        /// <summary>
        /// EntryDate
        /// </summary>
        public DateTime EntryDate
        {
            get { return m_EntryDate; }
            set { m_EntryDate = value; }
        }

        /// <summary>
        /// UpdateDate
        /// </summary>
        public DateTime UpdateDate
        {
            get { return m_UpdateDate; }
            set { m_UpdateDate = value; }
        }
    } /* public class SubConstrJobLinkRegist */
}
