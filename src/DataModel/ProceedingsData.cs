/*
 * Holds the header of one meeting record: the construction code it belongs to, its date, its start
 * and end times, the creator, a venue kind and venue text, and audit timestamps. The detail and
 * attendance records repeat ConstructionCode, ProceedingsDataDate and StartMeetingTime, so those
 * three values can match them to a row here. Each property is a plain pass-through, and
 * XmlSerializer writes them under the ProceedingsData root.
 */
using System;
using System.Xml.Serialization;

namespace ProcessManagement.DataModel
{
    [XmlRoot("ProceedingsData")]
    public class ProceedingsData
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
        /// The date defaults to DateTime.Now, including the time of day, so two instances built a
        /// moment apart will generally not compare equal on it unless a caller sets it.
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
        /// <summary>
        /// Meeting times are ints that default to 0, and nothing here checks that EndMeetingTime
        /// comes after StartMeetingTime.
        /// </summary>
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
        [XmlIgnore]
        private int m_EndMeetingTime = 0;
        /// <summary>
        /// [I:終了会議時]
        /// </summary>
        public int EndMeetingTime {
            get {
                return m_EndMeetingTime;
            }
            set {
                m_EndMeetingTime = value;
            }
        }
        [XmlIgnore]
        private int m_CreatorCode = 0;
        /// <summary>
        /// [I:作成者コード]
        /// </summary>
        public int CreatorCode {
            get {
                return m_CreatorCode;
            }
            set {
                m_CreatorCode = value;
            }
        }
        /// <summary>
        /// The flag defaults to 1, the first value in the summary's list, but the setter stores any
        /// int, including values outside 1 to 3.
        /// </summary>
        [XmlIgnore]
        private int m_PalceFlag = 1;
        /// <summary>
        /// [I:会場フラグ(1:社内、2:客先、3:その他)]
        /// </summary>
        public int PalceFlag {
            get {
                return m_PalceFlag;
            }
            set {
                m_PalceFlag = value;
            }
        }
        /// <summary>
        /// MeetingPalce starts empty and is free text that is kept independently of PalceFlag.
        /// </summary>
        [XmlIgnore]
        private string m_MeetingPalce = string.Empty;
        /// <summary>
        /// [S:会場]
        /// </summary>
        public string MeetingPalce {
            get {
                return m_MeetingPalce;
            }
            set {
                m_MeetingPalce = value;
            }
        }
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
