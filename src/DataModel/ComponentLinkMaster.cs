/*
 * Holds one link from a component code to an item code, with a display order and two timestamps,
 * as a plain record that XmlSerializer reads and writes through its public properties; every
 * setter stores its value unchecked.
 */
using System;
using System.Xml.Serialization;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// DisplayOrder defaults to 0 for every new instance. Records left at the default have no order
    /// among themselves.
    /// </summary>
    [XmlRoot("ComponentLinkMaster")]
    public class ComponentLinkMaster
    {
        [XmlIgnore]
        private int m_ComponentCode = 0;
        /// <summary>
        /// [I:積上コード]
        /// </summary>
        public int ComponentCode {
            get {
                return m_ComponentCode;
            }
            set {
                m_ComponentCode = value;
            }
        }
        /// <summary>
        /// No check ties ItemCode to ComponentCode, so any pairing is stored as given.
        /// </summary>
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
        /// Negative values are accepted as well.
        /// </summary>
        [XmlIgnore]
        private int m_DisplayOrder = 0;
        /// <summary>
        /// [I:表示順]
        /// </summary>
        public int DisplayOrder {
            get {
                return m_DisplayOrder;
            }
            set {
                m_DisplayOrder = value;
            }
        }
        /// <summary>
        /// Both timestamps take the local DateTime.Now at construction; during deserialization,
        /// values present in the XML then replace these defaults.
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
        /// <summary>
        /// Setting other properties does not refresh UpdateDate, so callers must set it themselves.
        /// </summary>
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
