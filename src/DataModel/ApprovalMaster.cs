/*
 * Plain holder for one step of an approval route: the department and sequence number it belongs
 * to, its display position, the approver and that approver's authority. Every property only stores
 * and returns its field.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 承認経路マスタモデル
    /// </summary>
    public class ApprovalMaster
    {
        /// <summary>
        /// All codes default to 0 until set; the class does not check that a code refers to an
        /// existing row.
        /// </summary>
        private int m_ApprovalCode = 0;
        /// <summary>
        /// 承認コード
        /// </summary>
        public int ApprovalCode
        {
            get { return this.m_ApprovalCode; }
            set { this.m_ApprovalCode = value; }
        }
        private int m_DepartmentCode = 0;
        /// <summary>
        /// 部署コード
        /// </summary>
        public int DepartmentCode
        {
            get { return this.m_DepartmentCode; }
            set { this.m_DepartmentCode = value; }
        }
        /// <summary>
        /// SeqNo and DisplayOrder are separate fields, so the order in which steps are shown need
        /// not follow their sequence numbers.
        /// </summary>
        private int m_SeqNo = 0;
        /// <summary>
        /// 連番
        /// </summary>
        public int SeqNo
        {
            get { return this.m_SeqNo; }
            set { this.m_SeqNo = value; }
        }
        private int m_DisplayOrder = 0;
        /// <summary>
        /// 表示順
        /// </summary>
        public int DisplayOrder
        {
            get { return this.m_DisplayOrder; }
            set { this.m_DisplayOrder = value; }
        }
        private int m_ApprovalPerson = 0;
        /// <summary>
        /// 承認者
        /// </summary>
        public int ApprovalPerson
        {
            get { return this.m_ApprovalPerson; }
            set { this.m_ApprovalPerson = value; }
        }
        private int m_ApprovalAuthority = 0;
        /// <summary>
        /// 承認権限
        /// </summary>
        public int ApprovalAuthority
        {
            get { return this.m_ApprovalAuthority; }
            set { this.m_ApprovalAuthority = value; }
        }
        /// <summary>
        /// Both timestamps default to the local time at construction. An object built for an update
        /// therefore carries a new EntryDate unless the caller copies the stored one into it.
        /// </summary>
        private DateTime m_EntryDate = DateTime.Now;
        /// <summary>
        /// 登録日
        /// </summary>
        public DateTime EntryDate
        {
            get { return this.m_EntryDate; }
            set { this.m_EntryDate = value; }
        }
        private DateTime m_UpdateDate = DateTime.Now;
        /// <summary>
        /// 更新日
        /// </summary>
        public DateTime UpdateDate
        {
            get { return this.m_UpdateDate; }
            set { this.m_UpdateDate = value; }
        }
    }
}
