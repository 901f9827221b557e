/*
 * Holds one approval step for a petition as a plain record: who petitioned (PersonCode), which
 * kind of petition (ApprovalCode), which order it concerns (OrderDate, OrderNo), the step's rank
 * and approver (SeqNo, PersonCodeApproval), its dates and status, and audit timestamps. Each
 * property only reads or writes its backing field with no checks, so any int or DateTime is
 * accepted. XmlSerializer writes the public properties under the PersonApproval root, since it
 * never serializes private fields.
 */
using System;
using System.Xml.Serialization;

namespace ProcessManagement.DataModel
{
    [XmlRoot("PersonApproval")]
    public class PersonApproval
    {
        /// <summary>
        /// 申請の種類（承認コード）
        /// 出勤確認・発注者登録・協力会社登録の申請は承認コード8～10、それ以外はこの製品に承認コードの無い申請
        /// </summary>
        public enum ProcessKindData
        {
            /// <summary>
            /// Values are fixed explicitly as 8 to 10 for the first three kinds and 101 for
            /// EXPENDITURE, and each later member counts up by one from there, so CONSTCONTRACT is
            /// 102 and CHANGEPROGRESS is 111.
            /// </summary>
            ATTENDANCE = 8,             // 出勤簿
            COMPLETIONREPORT = 9,       // 完了届（顧客登録）
            SUBCONSTPERFORM = 10,       // 完成届（協力業者登録）
            EXPENDITURE = 101,
            /// <summary>
            /// These values come from position alone, so inserting a member here would shift every
            /// later value by one, and a stored code read back would then map to a different kind.
            /// </summary>
            CONSTCONTRACT,
            SPOTCONTRACT,
            CHANGECONTRACT,
            CHANGESPOT,
            CHANGECOSTCUST,
            CHANGEPRODUCTION,
            CHANGECOSTORDER,
            CHANGECOSTBILLORDER,
            CHANGECOSTBILL,
            CHANGEPROGRESS,
        }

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
        /// ApprovalCode is a plain int, not ProcessKindData: a kind is stored by casting, so
        /// (int)ProcessKindData.EXPENDITURE gives 101, and an int that names no member still casts
        /// back without error.
        /// </summary>
        [XmlIgnore]
        private int m_ApprovalCode = 0;
        /// <summary>
        /// [I:承認コード]
        /// </summary>
        public int ApprovalCode {
            get {
                return m_ApprovalCode;
            }
            set {
                m_ApprovalCode = value;
            }
        }
        [XmlIgnore]
        private int m_OrderDate = 0;
        /// <summary>
        /// [I:受注日付]
        /// </summary>
        public int OrderDate {
            get {
                return m_OrderDate;
            }
            set {
                m_OrderDate = value;
            }
        }
        [XmlIgnore]
        private int m_OrderNo = 0;
        /// <summary>
        /// [I:受注単位番号]
        /// </summary>
        public int OrderNo {
            get {
                return m_OrderNo;
            }
            set {
                m_OrderNo = value;
            }
        }
        [XmlIgnore]
        private int m_SeqNo = 0;
        /// <summary>
        /// [I:承認順位]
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
        private int m_PersonCodeApproval = 0;
        /// <summary>
        /// [I:承認者コード]
        /// </summary>
        public int PersonCodeApproval {
            get {
                return m_PersonCodeApproval;
            }
            set {
                m_PersonCodeApproval = value;
            }
        }
        /// <summary>
        /// Both petition dates start at DateTime.MinValue, so a new instance reports the earliest
        /// representable date until a caller sets them.
        /// </summary>
        [XmlIgnore]
        private DateTime m_PetitionApprovalDate = DateTime.MinValue;
        /// <summary>
        /// [I:申請日付]
        /// </summary>
        public DateTime PetitionApprovalDate {
            get {
                return m_PetitionApprovalDate;
            }
            set {
                m_PetitionApprovalDate = value;
            }
        }
        [XmlIgnore]
        private DateTime m_ApprovalLimitDates = DateTime.MinValue;
        /// <summary>
        /// [I:承認期限日付]
        /// </summary>
        public DateTime ApprovalLimitDates {
            get {
                return m_ApprovalLimitDates;
            }
            set {
                m_ApprovalLimitDates = value;
            }
        }
        [XmlIgnore]
        private int m_ApprovalStatus = 0;
        /// <summary>
        /// [I:承認状態]
        /// </summary>
        public int ApprovalStatus {
            get {
                return m_ApprovalStatus;
            }
            set {
                m_ApprovalStatus = value;
            }
        }
        /// <summary>
        /// EntryDate and UpdateDate take DateTime.Now (local clock) when the object is constructed,
        /// so each new instance carries its own creation time in both, and XmlSerializer replaces
        /// them only when the element is present in the input.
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
