/*
 * Carries one payment amount for a construction, group, line and column, tagged with a target
 * month and entry and update times. It is an XmlSerializer data class rooted at
 * ConstructionLedgerExcute. The first three codes share names with ConstructionLedgerDetail, and
 * ColumnCount and TargetMonth are added, but nothing in the class links the two types. Setters
 * store values unchecked.
 */
using System;
using System.Xml.Serialization;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 工事台帳実行予算管理のクラス
    /// </summary>
    [XmlRoot("ConstructionLedgerExcute")]
    public class ConstructionLedgerExcute
    {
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
        [XmlIgnore]
        private int m_GroupCount = 0;
        /// <summary>
        /// [I:積上番号]
        /// </summary>
        public int GroupCount {
            get {
                return m_GroupCount;
            }
            set {
                m_GroupCount = value;
            }
        }
        [XmlIgnore]
        private int m_LineCount = 0;
        /// <summary>
        /// [I:行番号]
        /// </summary>
        public int LineCount {
            get {
                return m_LineCount;
            }
            set {
                m_LineCount = value;
            }
        }
        [XmlIgnore]
        private int m_ColumnCount = 0;
        /// <summary>
        /// [I:列番号]
        /// </summary>
        public int ColumnCount {
            get {
                return m_ColumnCount;
            }
            set {
                m_ColumnCount = value;
            }
        }
        /// <summary>
        /// A double amount with no rounding, so fractional values are held as binary
        /// approximations.
        /// </summary>
        [XmlIgnore]
        private double m_PaymentAmount = 0;
        /// <summary>
        /// [d:支払金額]
        /// </summary>
        public double PaymentAmount {
            get {
                return m_PaymentAmount;
            }
            set {
                m_PaymentAmount = value;
            }
        }
        /// <summary>
        /// Starts at DateTime.MinValue (0001-01-01 00:00) rather than the current time, so an unset
        /// month can be told apart from a real one. Nothing truncates an assigned value to the
        /// first of a month: a mid-month day or a time of day is kept as given.
        /// </summary>
        [XmlIgnore]
        private DateTime m_TargetMonth = DateTime.MinValue;
        /// <summary>
        /// [I:対象年月]
        /// </summary>
        public DateTime TargetMonth {
            get {
                return m_TargetMonth;
            }
            set {
                m_TargetMonth = value;
            }
        }
        /// <summary>
        /// Declared without a modifier, hence private. EntryDate and UpdateDate each capture
        /// DateTime.Now at construction.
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
