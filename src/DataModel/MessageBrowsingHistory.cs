/*
 * Holds one bulletin-board browsing record. The record number, branch number and sequence number
 * identify the viewed message entry, the browsing code identifies the viewer, and three timestamps
 * follow. The properties only store values; nothing links or checks them.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 掲示板閲覧履歴データモデル
    /// </summary>
    public class MessageBrowsingHistory
    {
        /// <summary>
        /// RecordNumber, BranchNumber and SeqNum are plain ints that default to 0; the caller must
        /// keep them unique where needed.
        /// </summary>
        private int m_RecordNumber = 0;
        /// <summary>
        /// レコード番号
        /// </summary>
        public int RecordNumber
        {
            get { return this.m_RecordNumber; }
            set { this.m_RecordNumber = value; }
        }
        private int m_BranchNumber = 0;
        /// <summary>
        /// 枝番号
        /// </summary>
        public int BranchNumber
        {
            get { return this.m_BranchNumber; }
            set { this.m_BranchNumber = value; }
        }
        private int m_SeqNum = 0;
        /// <summary>
        /// 連番
        /// </summary>
        public int SeqNum
        {
            get { return this.m_SeqNum; }
            set { this.m_SeqNum = value; }
        }
        private int m_BrowsingCode = 0;
        /// <summary>
        /// 閲覧者コード
        /// </summary>
        public int BrowsingCode
        {
            get { return this.m_BrowsingCode; }
            set { this.m_BrowsingCode = value; }
        }
        /// <summary>
        /// BrowsingDate starts at DateTime.MinValue, meaning not yet set. EntryDate and UpdateDate
        /// instead start at construction time, so a fresh object already has stamps but no browsing
        /// date.
        /// </summary>
        private DateTime m_BrowsingDate = DateTime.MinValue;
        /// <summary>
        /// 閲覧日時
        /// </summary>
        public DateTime BrowsingDate
        {
            get { return this.m_BrowsingDate; }
            set { this.m_BrowsingDate = value; }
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
