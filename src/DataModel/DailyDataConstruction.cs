/*
 * Holds the weather entry of a daily report for one person, report date and construction code,
 * with entry and update timestamps. The type is marked for XmlSerializer under the
 * DailyDataConstruction root.
 */
using System;
using System.Xml.Serialization;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// This class has no SeqNo, so it holds one row per person, date and construction code.
    /// </summary>
    [XmlRoot("DailyDataConstruction")]
    public class DailyDataConstruction
    {
        /// <summary>
        /// XmlSerializer writes the public properties, including the timestamps; it never writes
        /// private fields such as this one.
        /// </summary>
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
        /// Stays DateTime.MinValue until assigned.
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
        /// Weather is free text and defaults to an empty string rather than null.
        /// </summary>
        [XmlIgnore]
        private string m_Weather = string.Empty;
        /// <summary>
        /// [S:日報ー施工_天候]
        /// </summary>
        public string Weather {
            get {
                return m_Weather;
            }
            set {
                m_Weather = value;
            }
        }
        /// <summary>
        /// Without an access modifier this field is private like the others. It defaults to the
        /// local time at construction, as m_UpdateDate does.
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
