/*
 * Stores one patrol entry of a daily report: who made it, the date and construction, a sequence
 * number, the patrol time and its text, plus entry and update times. XmlSerializer maps it to a
 * DailyDataField root with one element per public property. Setters store values unchecked.
 */
using System;
using System.Xml.Serialization;

namespace ProcessManagement.DataModel
{
    [XmlRoot("DailyDataField")]
    public class DailyDataField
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
        /// <summary>
        /// Both dates in this class start at DateTime.MinValue, so a fresh object shows 0001-01-01
        /// until real values are assigned.
        /// </summary>
        [XmlIgnore]
        private DateTime m_DailyDataDate = DateTime.MinValue;
        /// <summary>
        /// [I:日報データ日付]
        /// </summary>
        public DateTime DailyDataDate {
            get {
                return m_DailyDataDate;
            }
            set {
                m_DailyDataDate = value;
            }
        }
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
        /// A plain int, 0 by default, neither assigned nor checked for duplicates here.
        /// </summary>
        [XmlIgnore]
        private int m_SeqNo = 0;
        /// <summary>
        /// [I:順位]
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
        /// A full DateTime, so a date part is stored along with the time. Nothing here keeps that
        /// date equal to DailyDataDate.
        /// </summary>
        [XmlIgnore]
        private DateTime m_PatrolTime = DateTime.MinValue;
        /// <summary>
        /// [I:日報_巡回時刻]
        /// </summary>
        public DateTime PatrolTime {
            get {
                return m_PatrolTime;
            }
            set {
                m_PatrolTime = value;
            }
        }
        /// <summary>
        /// Starts empty, and text of any length is accepted.
        /// </summary>
        [XmlIgnore]
        private string m_ContentsText = string.Empty;
        /// <summary>
        /// [S:日報_巡回内容]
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
        /// Unlike the two dates above, EntryDate and UpdateDate default to DateTime.Now at
        /// construction.
        /// </summary>
        [XmlIgnore]
        DateTime m_EntryDate = DateTime.Now;
        ///<summary>
        //[I:登録日時]
        ///</summary>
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
