/*
 * Holds one recipient of a message board post: the record and branch numbers of the post, a
 * sequence number, the recipient's code and name, and timestamps. Several rows can carry the same
 * RecordNumber and BranchNumber pair, told apart by SeqNum.
 */
using System;


namespace ProcessManagement.DataModel
{
    public class MessageBoardTerget
    {
        private int m_RecordNumber;
        private int m_BranchNumber;
        /// <summary>
        /// SeqNum, RecordNumber and BranchNumber all start at 0; nothing here assigns or checks
        /// them, so the caller numbers each row.
        /// </summary>
        private int m_SeqNum;
        /// <summary>
        /// ToCode and ToName are stored separately, so nothing here keeps the name matching the
        /// code.
        /// </summary>
        private int m_ToCode;
        private string m_ToName = string.Empty;
        private DateTime m_EntryDate = System.DateTime.Now;
        private DateTime m_UpdateDate = System.DateTime.Now;
        /// <summary>
        /// 連番管理用のレコード番号。
        /// ただの連番（キー）なので中身に意味はありません。
        /// </summary>
        public int RecordNumber
        {
            get { return m_RecordNumber; }
            set { m_RecordNumber = value; }
        }
        /// <summary>
        /// 子番です。
        /// つまり、今回の掲示板事態のレコード番号です。
        /// </summary>
        public int BranchNumber
        {
            get { return m_BranchNumber; }
            set { m_BranchNumber = value; }
        }
        /// <summary>
        /// 何番目のメッセージか。
        /// </summary>
        public int SeqNum
        {
            get { return m_SeqNum; }
            set { m_SeqNum = value; }
        }
        /// <summary>
        /// 送信先の社員コード
        /// </summary>
        public int ToCode
        {
            get { return m_ToCode; }
            set { m_ToCode = value; }
        }
        public string ToName
        {
            get { return m_ToName; }
            set { m_ToName = value; }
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
