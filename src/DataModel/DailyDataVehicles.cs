/*
 * Records one vehicle or machine entry of a daily report. It holds the person, date, construction
 * and sequence codes, the model, capacity, owner and driver as text, and working start and end
 * times. It is a plain XmlSerializer class rooted at DailyDataVehicles, and its public properties
 * round-trip as elements. Setters store values without validation.
 */
using System;
using System.Xml.Serialization;

namespace ProcessManagement.DataModel
{
    [XmlRoot("DailyDataVehicles")]
    public class DailyDataVehicles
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
        /// Starts at MinValue, while the working times below start at DateTime.Now. A new object
        /// therefore has working times on today's date but a report date of 0001-01-01.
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
        /// SeqNo defaults to 0 and is not assigned anywhere in this class.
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
        /// The four descriptive fields are free strings defaulting to empty. Performance is text,
        /// not a number, so no unit or numeric check applies.
        /// </summary>
        [XmlIgnore]
        private string m_Model = string.Empty;
        /// <summary>
        /// [S:日報_車両・機械_型式]
        /// </summary>
        public string Model {
            get {
                return m_Model;
            }
            set {
                m_Model = value;
            }
        }
        [XmlIgnore]
        private string m_Performance = string.Empty;
        /// <summary>
        /// [S:日報_車両・機械_能力]
        /// </summary>
        public string Performance {
            get {
                return m_Performance;
            }
            set {
                m_Performance = value;
            }
        }
        [XmlIgnore]
        private string m_Owner = string.Empty;
        /// <summary>
        /// [S:日報_車両・機械_保有先]
        /// </summary>
        public string Owner {
            get {
                return m_Owner;
            }
            set {
                m_Owner = value;
            }
        }
        [XmlIgnore]
        private string m_Driver = string.Empty;
        /// <summary>
        /// [S:日報_車両・機械_運転手]
        /// </summary>
        public string Driver {
            get {
                return m_Driver;
            }
            set {
                m_Driver = value;
            }
        }
        /// <summary>
        /// StartWorkingTime and EndWorkingTime read DateTime.Now separately in declaration order,
        /// so they may differ by a few ticks on a new object. Nothing enforces End &gt;= Start:
        /// start 17:00 with end 08:00 the same day makes End - Start -9 hours.
        /// </summary>
        [XmlIgnore]
        private DateTime m_StartWorkingTime = DateTime.Now;
        /// <summary>
        /// [I:稼働_開始時間]
        /// </summary>
        public DateTime StartWorkingTime {
            get {
                return m_StartWorkingTime;
            }
            set {
                m_StartWorkingTime = value;
            }
        }
        [XmlIgnore]
        private DateTime m_EndWorkingTime = DateTime.Now;
        /// <summary>
        /// [I:稼働_終了時間]
        /// </summary>
        public DateTime EndWorkingTime {
            get {
                return m_EndWorkingTime;
            }
            set {
                m_EndWorkingTime = value;
            }
        }
        /// <summary>
        /// EntryDate and UpdateDate likewise capture the construction time and change only when
        /// set.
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
