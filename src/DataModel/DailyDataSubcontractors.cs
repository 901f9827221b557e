/*
 * Holds one subcontractor line of a daily report as plain get/set properties, read and written as
 * XML under the DailyDataSubcontractors root element. No property validates or derives anything,
 * so callers own every value. The person code, report date, construction code and SeqNo together
 * place the entry, and the two text fields carry its attendee and contents. The entry and update
 * stamps are taken when the object is constructed.
 */
using System;
using System.Xml.Serialization;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// One instance holds one subcontractor entry. SeqNo orders entries within the same report key.
    /// </summary>
    [XmlRoot("DailyDataSubcontractors")]
    public class DailyDataSubcontractors
    {
        /// <summary>
        /// XmlSerializer writes only public members, so this value is read and written through
        /// PersonCode, and it stays 0 when nothing sets it.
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
        /// DateTime.MinValue is the unset value, so check for it before treating this field as a
        /// real report date.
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
        /// Nothing here assigns, checks or de-duplicates SeqNo; the caller chooses the number.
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
        /// Both text fields start as empty strings rather than null, but their setters accept null.
        /// </summary>
        [XmlIgnore]
        private string m_Attendee = string.Empty;
        /// <summary>
        /// [S:日報_協力会社_出席者]
        /// </summary>
        public string Attendee {
            get {
                return m_Attendee;
            }
            set {
                m_Attendee = value;
            }
        }
        [XmlIgnore]
        private string m_ContentsText = string.Empty;
        /// <summary>
        /// [S:日報_協力会社_内容]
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
        /// DateTime.Now is read once, when the instance is constructed; a deserialized object keeps
        /// that time only if the XML has no element for this property.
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
