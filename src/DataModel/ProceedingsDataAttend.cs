/*
 * Holds one attendee line of a meeting record: the construction code, date and start time that
 * ProceedingsData also holds, a SeqNo for the line, the attendee's affiliation and name as free
 * text, and audit timestamps. Each property stores its value unchecked, and XmlSerializer writes
 * them under the ProceedingsDataAttend root.
 */
using System;
using System.Xml.Serialization;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 議事データ出席情報
    /// </summary>
    [XmlRoot("ProceedingsDataAttend")]
    public class ProceedingsDataAttend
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
        /// Like the header's date, this defaults to DateTime.Now with the time of day included, so
        /// it generally differs from a header's value until a caller copies that value in.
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
        /// SeqNo defaults to 0 on every new line, and its uniqueness within one meeting is not
        /// checked here.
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
        /// <summary>
        /// Department and AttendName are plain text that starts empty, with no link to a department
        /// code or person code.
        /// </summary>
        [XmlIgnore]
        private string m_Department = string.Empty;
        /// <summary>
        /// [S:出席_所属先]
        /// </summary>
        public string Department {
            get {
                return m_Department;
            }
            set {
                m_Department= value;
            }
        }
        [XmlIgnore]
        private string m_AttendName = string.Empty;
        /// <summary>
        /// [S:出席_氏名]
        /// </summary>
        public string AttendName {
            get {
                return m_AttendName;
            }
            set {
                m_AttendName = value;
            }
        }
        /// <summary>
        /// Both timestamps are set from DateTime.Now at construction.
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
