/*
 * Holds one step of an approval chain for construction documents. The construction code and
 * approval code select the chain, OrderNo and SeqNo place the step, and the person, dates, status
 * and comment describe it. The class stores values only; it neither orders the steps nor moves the
 * status forward.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 工程書類承認データモデル
    /// </summary>
    public class ProcessApproval
    {
        /// <summary>
        /// 承認ステータス
        /// </summary>
        public enum enmStatus
        {
            /// <summary>申請</summary>
            Query_Request = 0,
        }

        /// <summary>
        /// ConstructionCode defaults to 0, and no lookup or check is made against it here.
        /// </summary>
        private int m_ConstructionCode = 0;
        /// <summary>
        /// 工事コード
        /// </summary>
        public int ConstructionCode
        {
            get { return this.m_ConstructionCode; }
            set { this.m_ConstructionCode = value; }
        }
        private int m_ApprovalCode = 0;
        /// <summary>
        /// 承認コード
        /// </summary>
        public int ApprovalCode
        {
            get { return this.m_ApprovalCode; }
            set { this.m_ApprovalCode = value; }
        }
        private int m_OrderNo = 0;
        /// <summary>
        /// 順序番号
        /// </summary>
        public int OrderNo
        {
            get { return this.m_OrderNo; }
            set { this.m_OrderNo = value; }
        }
        private int m_SeqNo = 0;
        /// <summary>
        /// 連番（1は申請者）
        /// </summary>
        public int SeqNo
        {
            get { return this.m_SeqNo; }
            set { this.m_SeqNo = value; }
        }
        private int m_PersonCode = 0;
        /// <summary>
        /// 担当者コード
        /// </summary>
        public int PersonCode
        {
            get { return this.m_PersonCode; }
            set { this.m_PersonCode = value; }
        }
        /// <summary>
        /// Both approval dates default to DateTime.MinValue, the unset marker. A limit date left at
        /// MinValue is earlier than any real date, so a plain comparison with today treats it as
        /// already past.
        /// </summary>
        private DateTime m_PetitionApprovalDate = DateTime.MinValue;
        /// <summary>
        /// 申請承認日
        /// </summary>
        public DateTime PetitionApprovalDate
        {
            get { return this.m_PetitionApprovalDate; }
            set { this.m_PetitionApprovalDate = value; }
        }
        private DateTime m_ApprovalLimitDates = DateTime.MinValue;
        /// <summary>
        /// 承認制限日
        /// </summary>
        public DateTime ApprovalLimitDates
        {
            get { return this.m_ApprovalLimitDates; }
            set { this.m_ApprovalLimitDates = value; }
        }
        /// <summary>
        /// Stored as int, not enmStatus, so compare with a cast: (enmStatus)ApprovalStatus ==
        /// enmStatus.Query_Request is true for the default 0. Numbers with no enum member are also
        /// kept unchanged.
        /// </summary>
        private int m_ApprovalStatus = 0;
        /// <summary>
        /// 承認ステータス
        /// </summary>
        public int ApprovalStatus
        {
            get { return this.m_ApprovalStatus; }
            set { this.m_ApprovalStatus = value; }
        }
        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        private string m_InputComment = string.Empty;
        /// <summary>
        /// 入力コメント
        /// </summary>
        public string InputComment
        {
            get { return this.m_InputComment; }
            set { this.m_InputComment = value; }
        }
        private DateTime m_EntryDate = DateTime.Now;
        /// <summary>
        /// 登録日時
        /// </summary>
        public DateTime EntryDate
        {
            get { return this.m_EntryDate; }
            set { this.m_EntryDate = value; }
        }
        private DateTime m_UpdateDate = DateTime.Now;
        /// <summary>
        /// 更新日時
        /// </summary>
        public DateTime UpdateDate
        {
            get { return this.m_UpdateDate; }
            set { this.m_UpdateDate = value; }
        }
    }
}
