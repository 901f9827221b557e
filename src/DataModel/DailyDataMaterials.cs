/*
 * Holds one materials line of a daily report, keyed by person, report date, construction code and
 * SeqNo. It carries the material name, quantity, production, delivery and quality-control text,
 * plus entry and update timestamps. The type is marked for XmlSerializer under the
 * DailyDataMaterials root, and every property only stores and returns its field.
 */
using System;
using System.Xml.Serialization;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// The quantity and the status columns in this class are free text, so no arithmetic is done on
    /// them here.
    /// </summary>
    [XmlRoot("DailyDataMaterials")]
    public class DailyDataMaterials
    {
        /// <summary>
        /// XmlSerializer writes the public properties below; it never writes private fields such as
        /// this one.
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
        /// Defaults to 0; nothing in this class assigns or checks it, so numbering the lines is
        /// left to the caller.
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
        /// All text columns default to an empty string, so a property of a new object is never null
        /// unless a caller assigns null.
        /// </summary>
        [XmlIgnore]
        private string m_Materials = string.Empty;
        /// <summary>
        /// [S:日報_資材_資材]
        /// </summary>
        public string Materials {
            get {
                return m_Materials;
            }
            set {
                m_Materials = value;
            }
        }
        /// <summary>
        /// Quantity is a string, so values like "10" and "10.0" are different when compared.
        /// </summary>
        [XmlIgnore]
        private string m_Quantity = string.Empty;
        /// <summary>
        /// [S:日報_資材_数量]
        /// </summary>
        public string Quantity {
            get {
                return m_Quantity;
            }
            set {
                m_Quantity = value;
            }
        }
        /// <summary>
        /// Production, Delivery and QualityControl are stored exactly as given and are never
        /// parsed.
        /// </summary>
        [XmlIgnore]
        private string m_Production = string.Empty;
        /// <summary>
        /// [S:日報_資材_製作]
        /// </summary>
        public string Production {
            get {
                return m_Production;
            }
            set {
                m_Production = value;
            }
        }
        [XmlIgnore]
        private string m_Delivery = string.Empty;
        /// <summary>
        /// [S:日報_資材_納品]
        /// </summary>
        public string Delivery {
            get {
                return m_Delivery;
            }
            set {
                m_Delivery = value;
            }
        }
        [XmlIgnore]
        private string m_QualityControl = string.Empty;
        /// <summary>
        /// [S:日報_資材_品質管理]
        /// </summary>
        public string QualityControl {
            get {
                return m_QualityControl;
            }
            set {
                m_QualityControl = value;
            }
        }
        /// <summary>
        /// Without an access modifier this field is private. It and m_UpdateDate take the local
        /// time at construction, so after XmlSerializer deserializes an object, they hold the XML
        /// values only if the XML supplies both timestamps.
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
