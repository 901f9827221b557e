/*
 * Records a person's salary in effect from a start date, as a monthly and a yearly amount, plus
 * audit timestamps. Each property is a bare pass-through to its field, and XmlSerializer writes
 * them under the PersonSalaryMaster root.
 */
using System;
using System.Xml.Serialization;

namespace ProcessManagement.DataModel
{
    [XmlRoot("PersonSalaryMaster")]
    public class PersonSalaryMaster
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
        /// <summary>
        /// StartDate defaults to DateTime.MinValue, which sorts before any real date, so a row left
        /// unset would come first in a list ordered by date.
        /// </summary>
        [XmlIgnore]
        private DateTime m_StartDate = DateTime.MinValue;
        /// <summary>
        /// [I:適用開始年月日]
        /// </summary>
        public DateTime StartDate {
            get {
                return m_StartDate;
            }
            set {
                m_StartDate = value;
            }
        }
        /// <summary>
        /// The two amounts are independent doubles: setting MonthlySalary to 300000 leaves
        /// YearSalary at its last value, which stays 0 on a new instance rather than becoming
        /// 3600000.
        /// </summary>
        [XmlIgnore]
        private double m_MonthlySalary = 0;
        /// <summary>
        /// [I:給与(月額)]
        /// </summary>
        public double MonthlySalary {
            get {
                return m_MonthlySalary;
            }
            set {
                m_MonthlySalary = value;
            }
        }
        [XmlIgnore]
        private double m_YearSalary = 0;
        /// <summary>
        /// [I:給与(年額)]
        /// </summary>
        public double YearSalary {
            get {
                return m_YearSalary;
            }
            set {
                m_YearSalary = value;
            }
        }
        /// <summary>
        /// Both timestamps come from DateTime.Now at construction.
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
