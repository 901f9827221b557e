/*
 * Holds one approval comment keyed by construction code, approval code, order number and comment
 * number, as plain mutable fields. ParentNo is a separate number stored alongside CommentNo, and
 * no code here checks that it refers to an existing comment.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 承認コメント
    /// </summary>
    public class ProcessApprovalComment
    {
        private int m_ConstructionCode;
        private int m_ApprovalCode;
        /// <summary>
        /// OrderNo starts at 1 rather than 0, so a new comment carries order 1 until a caller sets
        /// another value.
        /// </summary>
        private int m_OrderNo = 1;
        private int m_CommentNo;
        private int m_ParentNo;
        private string m_ApproValComment = string.Empty;
        /// <summary>
        /// Both timestamps are taken from the clock once per instance, at construction.
        /// </summary>
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }

        public int ApprovalCode
        {
            get { return m_ApprovalCode; }
            set { m_ApprovalCode = value; }
        }

        public int OrderNo
        {
            get { return m_OrderNo; }
            set { m_OrderNo = value; }
        }

        public int CommentNo
        {
            get { return m_CommentNo; }
            set { m_CommentNo = value; }
        }

        public int ParentNo
        {
            get { return m_ParentNo; }
            set { m_ParentNo = value; }
        }

        public string ApproValComment
        {
            get { return m_ApproValComment; }
            set { m_ApproValComment = value; }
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
