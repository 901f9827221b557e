/*
 * Holds one approver comment on an order's petition: the petitioner and approval code, the order's
 * date and number, the comment's position (CommentNo) and a ParentNo, the text, and audit
 * timestamps. Each property passes its value straight to its backing field with no validation, and
 * XmlSerializer writes the public properties under the PersonApprovalComment root.
 */
using System;
using System.Xml.Serialization;

namespace ProcessManagement.DataModel
{
    [XmlRoot("PersonApprovalComment")]
    public class PersonApprovalComment
    {
        [XmlIgnore]
        private int m_PersonCode = 0;
        /// <summary>
        /// [I:担当者コード]
        /// </summary>
        public int PersonCode {
            get {
                return m_PersonCode;
            }
            set {
                m_PersonCode = value;
            }
        }
        [XmlIgnore]
        private int m_ApprovalCode = 0;
        /// <summary>
        /// [I:承認コード]
        /// </summary>
        public int ApprovalCode {
            get {
                return m_ApprovalCode;
            }
            set {
                m_ApprovalCode = value;
            }
        }
        [XmlIgnore]
        private int m_OrderDate = 0;
        /// <summary>
        /// [I:受注日付]
        /// </summary>
        public int OrderDate {
            get {
                return m_OrderDate;
            }
            set {
                m_OrderDate = value;
            }
        }
        [XmlIgnore]
        private int m_OrderNo = 0;
        /// <summary>
        /// [I:受注単位番号]
        /// </summary>
        public int OrderNo {
            get {
                return m_OrderNo;
            }
            set {
                m_OrderNo = value;
            }
        }
        [XmlIgnore]
        private int m_CommentNo = 0;
        /// <summary>
        /// [I:コメント順位]
        /// </summary>
        public int CommentNo {
            get {
                return m_CommentNo;
            }
            set {
                m_CommentNo = value;
            }
        }
        /// <summary>
        /// ParentNo and CommentNo are separate ints that both default to 0, and nothing here
        /// requires ParentNo to match an existing CommentNo or to differ from this comment's own
        /// number.
        /// </summary>
        [XmlIgnore]
        private int m_ParentNo = 0;
        /// <summary>
        /// [I:親番号]
        /// </summary>
        public int ParentNo {
            get {
                return m_ParentNo;
            }
            set {
                m_ParentNo = value;
            }
        }
        /// <summary>
        /// The comment starts as String.Empty rather than null, but the setter accepts null and any
        /// length, so the 255-character limit in the summary is not enforced by this class.
        /// </summary>
        [XmlIgnore]
        private String m_ApproValComment = String.Empty;
        /// <summary>
        /// [S:承認者コメント(最大255文字)]
        /// </summary>
        public String ApproValComment {
            get {
                return m_ApproValComment;
            }
            set {
                m_ApproValComment = value;
            }
        }
        /// <summary>
        /// Both timestamps take DateTime.Now at construction, so a comment built now and one built
        /// a moment later carry different values even before either is saved.
        /// </summary>
        [XmlIgnore]
        private DateTime m_EntryDate = DateTime.Now;
        /// <summary>
        /// [I:登録日時]
        /// </summary>
        public DateTime EntryDate {
            get {
                return m_EntryDate;
            }
            set {
                m_EntryDate = value;
            }
        }
        [XmlIgnore]
        private DateTime m_UpdateDate = DateTime.Now;
        /// <summary>
        /// [I:更新日時]
        /// </summary>
        public DateTime UpdateDate {
            get {
                return m_UpdateDate;
            }
            set {
                m_UpdateDate = value;
            }
        }
    }
}
