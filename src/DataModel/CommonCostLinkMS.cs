/*
 * Holds three integer codes plus entry and update timestamps, shaped for XmlSerializer. The class
 * name is the root element, and each public property round-trips as a child element of the same
 * name. The private backing fields only hold the values. No property validates or derives
 * anything: every setter stores exactly what it is given.
 */
using System;
using System.Xml.Serialization;

namespace ProcessManagement.DataModel
{
    [XmlRoot("CommonCostLinkMS")]
    public class CommonCostLinkMS
    {
        [XmlIgnore]
        private int m_LargeCode = 0;
        /// <summary>
        /// [I:大項目コード]
        /// </summary>
        public int LargeCode {
            get {
                return m_LargeCode;
            }
            set {
                m_LargeCode = value;
            }
        }
        [XmlIgnore]
        private int m_MiddleCode = 0;
        /// <summary>
        /// [I:中項目コード]
        /// </summary>
        public int MiddleCode {
            get {
                return m_MiddleCode;
            }
            set {
                m_MiddleCode = value;
            }
        }
        [XmlIgnore]
        private int m_ItemCode = 0;
        /// <summary>
        /// [I:項目コード]
        /// </summary>
        public int ItemCode {
            get {
                return m_ItemCode;
            }
            set {
                m_ItemCode = value;
            }
        }
        /// <summary>
        /// Declared without an access modifier, so it is private like the other backing fields.
        /// Both timestamps start as DateTime.Now read at construction. After deserialization they
        /// keep that value whenever the XML has no matching element.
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
