/*
 * Holds one agenda line of a meeting record: the construction code, date and start time also held
 * by ProceedingsData, a SeqNo, a title number, title and body text, and audit timestamps. Each
 * property is an unchecked pass-through, and XmlSerializer writes them under the
 * ProceedingsDataDetail root.
 */
using System;
using System.Xml.Serialization;

namespace ProcessManagement.DataModel
{
    [XmlRoot("ProceedingsDataDetail")]
    public class ProceedingsDataDetail
    {
        [XmlIgnore]
        private int m_ConstructionCode = 0;
        /// <summary>
        /// [I:工事コード]
        /// </summary>
        public int ConstructionCode {
            get {
                return m_ConstructionCode;
            }
            set {
                m_ConstructionCode = value;
            }
        }
        /// <summary>
        /// The date defaults to DateTime.Now at construction, time included, so a caller must copy
        /// the header's value in for the two to be equal.
        /// </summary>
        [XmlIgnore]
        private DateTime m_ProceedingsDataDate = DateTime.Now;
        /// <summary>
        /// [I:議事データ日付]
        /// </summary>
        public DateTime ProceedingsDataDate {
            get {
                return m_ProceedingsDataDate;
            }
            set {
                m_ProceedingsDataDate = value;
            }
        }
        [XmlIgnore]
        private int m_StartMeetingTime = 0;
        /// <summary>
        /// [I:開始会議時]
        /// </summary>
        public int StartMeetingTime {
            get {
                return m_StartMeetingTime;
            }
            set {
                m_StartMeetingTime = value;
            }
        }
        /// <summary>
        /// SeqNo starts at 0, and the class neither assigns nor checks the order of lines.
        /// </summary>
        [XmlIgnore]
        private int m_SeqNo = 0;
        /// <summary>
        /// [I:明細順位]
        /// </summary>
        public int SeqNo {
            get {
                return m_SeqNo;
            }
            set {
                m_SeqNo = value;
            }
        }
        [XmlIgnore]
        private string m_TitleNo = string.Empty;
        /// <summary>
        /// [I:件名番号]
        /// </summary>
        public string TitleNo {
            get {
                return m_TitleNo;
            }
            set {
                m_TitleNo= value;
            }
        }
        [XmlIgnore]
        private string m_Title = string.Empty;
        /// <summary>
        /// [S:件名]
        /// </summary>
        public string Title {
            get {
                return m_Title;
            }
            set {
                m_Title = value;
            }
        }
        /// <summary>
        /// ContentsText has no length limit here, and the setter accepts null.
        /// </summary>
        [XmlIgnore]
        private string m_ContentsText = string.Empty;
        /// <summary>
        /// [S:内容]
        /// </summary>
        public string ContentsText {
            get {
                return m_ContentsText;
            }
            set {
                m_ContentsText = value;
            }
        }
        /// <summary>
        /// Both timestamps default to the time of construction.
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
