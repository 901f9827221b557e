/*
 * Holds one detail row of a daily report for a person, a date and a construction. It carries job
 * and company codes, today's, cumulative and next-day head counts, and free text for today's and
 * tomorrow's work. It is an XmlSerializer data class rooted at DailyDataDetail, each public
 * property maps to an element, and each setter only stores its value.
 */
using System;
using System.Xml.Serialization;

namespace ProcessManagement.DataModel
{
    [XmlRoot("DailyDataDetail")]
    public class DailyDataDetail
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
        /// Defaults to DateTime.Now, unlike DailyDataField and DailyDataVehicles, whose
        /// DailyDataDate starts at MinValue. A new object therefore carries today's date and the
        /// current time of day, with no truncation to midnight.
        /// </summary>
        [XmlIgnore]
        private DateTime m_DailyDataDate = DateTime.Now;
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
        /// SeqNo starts at 0 and is neither incremented nor made unique here; the ordering value is
        /// whatever the caller assigns.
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
        [XmlIgnore]
        private int m_JobCategoryCode = 0;
        /// <summary>
        /// [I:職種コード]
        /// </summary>
        public int JobCategoryCode {
            get {
                return m_JobCategoryCode;
            }
            set {
                m_JobCategoryCode = value;
            }
        }
        [XmlIgnore]
        private int m_CompanyCode = 0;
        /// <summary>
        /// [I:会社コード]
        /// </summary>
        public int CompanyCode {
            get {
                return m_CompanyCode;
            }
            set {
                m_CompanyCode = value;
            }
        }
        /// <summary>
        /// Head counts are double, so fractional counts such as 0.5 can be stored. Nothing here
        /// keeps TotalHeadCount equal to a running sum of TodayHeadCount.
        /// </summary>
        [XmlIgnore]
        private double m_TodayHeadCount = 0;
        /// <summary>
        /// [d:工事指示書_工事情報_数量_本日人員]
        /// </summary>
        public double TodayHeadCount {
            get {
                return m_TodayHeadCount;
            }
            set {
                m_TodayHeadCount = value;
            }
        }
        /// <summary>
        /// Stored independently: setting TodayHeadCount to 3 leaves a TotalHeadCount of, say, 10
        /// unchanged until it is set as well.
        /// </summary>
        [XmlIgnore]
        private double m_TotalHeadCount = 0;
        /// <summary>
        /// [d:工事指示書_工事情報_数量_累計人員]
        /// </summary>
        public double TotalHeadCount {
            get {
                return m_TotalHeadCount;
            }
            set {
                m_TotalHeadCount = value;
            }
        }
        /// <summary>
        /// TodayWork and NextdayWork start as empty strings. An empty element reads back as an
        /// empty string, while XmlSerializer writes nothing for a null set here.
        /// </summary>
        [XmlIgnore]
        private string m_TodayWork = string.Empty;
        /// <summary>
        /// [S:日報ー施工ー本日工事]
        /// </summary>
        public string TodayWork {
            get {
                return m_TodayWork;
            }
            set {
                m_TodayWork = value;
            }
        }
        [XmlIgnore]
        private string m_NextdayWork = string.Empty;
        /// <summary>
        /// [S:日報ー施工ー翌日工事]
        /// </summary>
        public string NextdayWork {
            get {
                return m_NextdayWork;
            }
            set {
                m_NextdayWork = value;
            }
        }
        /// <summary>
        /// A plain double with no link to NextdayWork.
        /// </summary>
        [XmlIgnore]
        private double m_NextdayHeadCount = 0;
        /// <summary>
        /// [d:工事指示書_工事情報_数量_翌日人員]
        /// </summary>
        public double NextdayHeadCount {
            get {
                return m_NextdayHeadCount;
            }
            set {
                m_NextdayHeadCount = value;
            }
        }
        /// <summary>
        /// DailyDataDate, EntryDate and UpdateDate each read DateTime.Now in declaration order
        /// during construction, so on a new object they may differ by a few ticks.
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
