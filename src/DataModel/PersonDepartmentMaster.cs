/*
 * Links one person code to one department code, with an int flag and registration and update
 * timestamps. Each property only stores or returns its field, and XmlSerializer writes the public
 * properties under the PersonDepartmentMaster root.
 */
using System;
using System.Xml.Serialization;

namespace ProcessManagement.DataModel
{
    [XmlRoot("PersonDepartmentMaster")]
    public class PersonDepartmentMaster
    {
        [XmlIgnore]
        private int m_PersonCode = 0;
        /// <summary>
        /// [I:個人コード]
        /// </summary>
        public int PersonCode {
            get {
                return m_PersonCode;
            }
            set {
                m_PersonCode = value;
            }
        }
        [XmlIgnore]
        private int m_DepartmentCode = 0;
        /// <summary>
        /// [I:部署コード]
        /// </summary>
        public int DepartmentCode {
            get {
                return m_DepartmentCode;
            }
            set {
                m_DepartmentCode = value;
            }
        }
        /// <summary>
        /// AffiliationFlg is an int that defaults to 0, and the class does not restrict it to 0 or
        /// 1, so whatever value is set is kept as it is.
        /// </summary>
        [XmlIgnore]
        private int m_AffiliationFlg = 0;
        /// <summary>
        /// [I:担当部フラグ]
        /// </summary>
        public int AffiliationFlg {
            get {
                return m_AffiliationFlg;
            }
            set {
                m_AffiliationFlg = value;
            }
        }
        /// <summary>
        /// Both timestamps default to the moment of construction from DateTime.Now rather than to a
        /// fixed value.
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
