/*
 * Holds one message board post with its identifying numbers, sender, title and body, link details,
 * write date, person code, flags, colours and timestamps. LinkType, ShareFlag and MessageFlag take
 * the values listed by the nested LinkTypeDef, Share and MessageFlgDef enums. They are stored as
 * ints, so callers cast between the int and the enum.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class MessageBoardData
    {
        private int m_RecordNumber = 0;
        private int m_BranchNumber = 0;
        private int m_FromCode = 0;
        private string m_FromName = string.Empty;
        private string m_MessageTitle = string.Empty;
        private string m_MessageContent = string.Empty;
        /// <summary>
        /// LinkType, ShareFlag and MessageFlag all default to 0, which is Nothing, NotShared and
        /// Normal in their enums. A new post therefore has no link, is not shared and is a normal
        /// message.
        /// </summary>
        private int m_LinkType = 0;
        private string m_LinkMessage = string.Empty;
        /// <summary>
        /// LinkCode is a string, not an int, so whatever key the link points at is kept as text
        /// even when it is numeric.
        /// </summary>
        private string m_LinkCode = string.Empty;
        /// <summary>
        /// WritingDate starts at DateTime.MinValue, while EntryDate and UpdateDate start at the
        /// construction time, so an unset write date stays distinguishable from the record
        /// timestamps.
        /// </summary>
        private DateTime m_WritingDate = DateTime.MinValue;
        private int m_PersonCode = 0;
        private int m_ShareFlag = 0;
        /// <summary>
        /// Both colours are kept as strings, with empty as the default; nothing here parses or
        /// checks them.
        /// </summary>
        private string m_MessageColor = string.Empty;
        private string m_BackColor = string.Empty;
        private int m_MessageFlag = 0;
        private DateTime m_EntryDate = System.DateTime.Now;
        private DateTime m_UpdateDate = System.DateTime.Now;
        /// <summary>
        /// リンク種別
        /// </summary>
        public enum LinkTypeDef
        {
            /// <summary>
            /// These numbers match the LinkType list in the property comment, so casting
            /// (LinkTypeDef)LinkType maps 3 to ProcessApproval. A value outside 0 to 4 casts
            /// without error and matches no name.
            /// </summary>
            Nothing = 0, //なし
            ConstructionInfo = 1, //現場情報へ
            MaterialInfo = 2, //資材情報へ
            ProcessApproval = 3, //見積承認へ
            PaymentEntry = 4 //支払い入力へ
        }
        public enum MessageFlgDef
        {
            Normal = 0,
            Secretary = 1
        }
        /// <summary>
        /// 共有化フラグ（ShareFlag）
        /// </summary>
        public enum Share
        {
            NotShared = 0,
            Shared = 1
        }

        #region プロパティ
        /// <summary>
        /// 今回のレコードの番号です
        /// 連番管理用のレコード番号。ただの連番（キー）なので中身に意味はありません。
        /// </summary>
        public int RecordNumber
        {
            get { return m_RecordNumber; }
            set { m_RecordNumber = value; }
        }
        /// <summary>
        /// 子番です。つまり、今回の掲示板事態のレコード番号です。
        /// </summary>
        public int BranchNumber
        {
            get { return m_BranchNumber; }
            set { m_BranchNumber = value; }
        }
        /// <summary>
        /// 発信元の社員コード
        /// </summary>
        public int FromCode
        {
            get { return m_FromCode; }
            set { m_FromCode = value; }
        }
        public string FromName
        {
            get { return m_FromName; }
            set { m_FromName = value; }
        }
        public string MessageTitle
        {
            get { return m_MessageTitle; }
            set { m_MessageTitle = value; }
        }
        public string MessageContent
        {
            get { return m_MessageContent; }
            set { m_MessageContent = value; }
        }
        /// <summary>
        /// リンク種類
        /// 0:なし
        /// 1:現場情報へ
        /// 2:資材発注へ
        /// 3:見積書承認へ
        /// 4:支払い入力へ
        /// </summary>
        public int LinkType
        {
            get { return m_LinkType; }
            set { m_LinkType = value; }
        }
        public string LinkMessage
        {
            get { return m_LinkMessage; }
            set { m_LinkMessage = value; }
        }
        public string LinkCode
        {
            get { return m_LinkCode; }
            set { m_LinkCode = value; }
        }
        public DateTime WritingDate
        {
            get { return m_WritingDate; }
            set { m_WritingDate = value; }
        }
        /// <summary>
        /// 担当者コード
        /// </summary>
        public int PersonCode
        {
            get { return m_PersonCode; }
            set { m_PersonCode = value; }
        }
        public int ShareFlag
        {
            get { return m_ShareFlag; }
            set { m_ShareFlag = value; }
        }
        public string MessageColor
        {
            get { return m_MessageColor; }
            set { m_MessageColor = value; }
        }
        public string BackColor
        {
            get { return m_BackColor; }
            set { m_BackColor = value; }
        }
        public int MessageFlag
        {
            get { return m_MessageFlag; }
            set { m_MessageFlag = value; }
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
        #endregion
    }
}
