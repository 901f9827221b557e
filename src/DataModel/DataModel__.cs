using System;
using System.Xml.Serialization;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// XmlRoot names the element only when this type is the document root. XmlSerializer writes the
    /// public properties below as child elements, so renaming a property changes the XML it reads
    /// and writes.
    /// </summary>
    [XmlRoot("PersonApproval")]
    public class PersonApproval
    {
        /// <summary>
        /// 申請の種類（承認コード）
        /// 出勤確認・発注者登録・協力会社登録の申請は承認コード8～10、それ以外はこの製品に承認コードの無い申請
        /// </summary>
        public enum ProcessKindData
        {
            ATTENDANCE = 8,             // 出勤簿
            COMPLETIONREPORT = 9,       // 完了届（顧客登録）
            SUBCONSTPERFORM = 10,       // 完成届（協力業者登録）
            EXPENDITURE = 101,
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

        /// <summary>
        /// XmlSerializer never touches private fields, so this attribute changes nothing. Data
        /// moves through the public property, and its name is the element name.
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
            // There is no validation on any setter in this class. Negative or zero codes are
            // stored as given.
            set {
                m_PersonCode = value;
            }
        }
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
        /// MinValue is the default, so a record that never had this set can be told apart from a
        /// real date by comparing with DateTime.MinValue.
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
        /// DateTime.Now runs on every construction, including the one XmlSerializer makes before
        /// reading. If the XML has no EntryDate element, the object keeps the time it was
        /// deserialized rather than a stored time.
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
        /// <summary>
        /// Same as EntryDate: it defaults to construction time, and XML or the caller overwrite it
        /// only when they supply a value.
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
    /// <summary>
    /// This class has the same key fields as PersonApproval, plus CommentNo and ParentNo. The code
    /// does not link these two types to each other.
    /// </summary>
    [XmlRoot("PersonApprovalComment")]
    public class PersonApprovalComment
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
        private int m_CommentNo = 0;
        /// <summary>
        /// [I:コメント順位]
        /// </summary>
        public int CommentNo {
            get {
                return m_CommentNo;
            }
            set {
                m_CommentNo = value;
            }
        }
        [XmlIgnore]
        private int m_ParentNo = 0;
        /// <summary>
        /// [I:親番号]
        /// </summary>
        public int ParentNo {
            get {
                return m_ParentNo;
            }
            set {
                m_ParentNo = value;
            }
        }
        /// <summary>
        /// This starts as String.Empty, but the setter accepts null, so readers cannot assume a
        /// non-null value after assignment.
        /// </summary>
        [XmlIgnore]
        private String m_ApproValComment = String.Empty;
        /// <summary>
        /// [S:承認者コメント(最大255文字)]
        /// </summary>
        public String ApproValComment {
            get {
                return m_ApproValComment;
            }
            // No length check is done here. The 255-character limit in the doc comment is not
            // enforced by this class.
            set {
                m_ApproValComment = value;
            }
        }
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
    /// <summary>
    /// An instance holds one person-to-department pair. Nothing here prevents the same pair from
    /// being held twice.
    /// </summary>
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
        /// This is a plain int. Nothing in the class restricts it to 0 or 1.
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
        /// MinValue marks an unset start date. It is the earliest value DateTime can hold, so any
        /// real date compares later than it.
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
        /// The monthly and yearly amounts are independent fields. Setting one does not update the
        /// other.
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
    /// <summary>
    /// The detail, attendance and header meeting classes all carry ConstructionCode,
    /// ProceedingsDataDate and StartMeetingTime, so these three values must match across them for
    /// one meeting.
    /// </summary>
    [XmlRoot("ProceedingsDataDetail")]
    public class ProceedingsDataDetail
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
        /// <summary>
        /// This date defaults to construction time, not MinValue, so a new detail that never has
        /// this set still carries today's date and time.
        /// </summary>
        [XmlIgnore]
        private DateTime m_ProceedingsDataDate = DateTime.Now;
        /// <summary>
        /// [I:議事データ日付]
        /// </summary>
        public DateTime ProceedingsDataDate {
            get {
                return m_ProceedingsDataDate;
            }
            set {
                m_ProceedingsDataDate = value;
            }
        }
        /// <summary>
        /// This is an int, not a DateTime, so its unit and format are decided by callers.
        /// </summary>
        [XmlIgnore]
        private int m_StartMeetingTime = 0;
        /// <summary>
        /// [I:開始会議時]
        /// </summary>
        public int StartMeetingTime {
            get {
                return m_StartMeetingTime;
            }
            set {
                m_StartMeetingTime = value;
            }
        }
        [XmlIgnore]
        private int m_SeqNo = 0;
        /// <summary>
        /// [I:明細順位]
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
        /// The doc comment marks this as an integer, but the field is a string. It starts empty,
        /// and the setter also accepts null.
        /// </summary>
        [XmlIgnore]
        private string m_TitleNo = string.Empty;
        /// <summary>
        /// [I:件名番号]
        /// </summary>
        public string TitleNo {
            get {
                return m_TitleNo;
            }
            set {
                m_TitleNo= value;
            }
        }
        [XmlIgnore]
        private string m_Title = string.Empty;
        /// <summary>
        /// [S:件名]
        /// </summary>
        public string Title {
            get {
                return m_Title;
            }
            set {
                m_Title = value;
            }
        }
        [XmlIgnore]
        private string m_ContentsText = string.Empty;
        /// <summary>
        /// [S:内容]
        /// </summary>
        public string ContentsText {
            get {
                return m_ContentsText;
            }
            set {
                m_ContentsText = value;
            }
        }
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
    /// <summary>
    /// 議事データ出席情報
    /// </summary>
    [XmlRoot("ProceedingsDataAttend")]
    public class ProceedingsDataAttend
    {
        /// <summary>
        /// One instance is one attendee. SeqNo orders attendees within the meeting identified by
        /// the three key fields.
        /// </summary>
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
        /// This defaults to construction time, like the other meeting classes.
        /// </summary>
        [XmlIgnore]
        private DateTime m_ProceedingsDataDate = DateTime.Now;
        /// <summary>
        /// [I:議事データ日付]
        /// </summary>
        public DateTime ProceedingsDataDate {
            get {
                return m_ProceedingsDataDate;
            }
            set {
                m_ProceedingsDataDate = value;
            }
        }
        [XmlIgnore]
        private int m_StartMeetingTime = 0;
        /// <summary>
        /// [I:開始会議時]
        /// </summary>
        public int StartMeetingTime {
            get {
                return m_StartMeetingTime;
            }
            set {
                m_StartMeetingTime = value;
            }
        }
        [XmlIgnore]
        private int m_SeqNo = 0;
        /// <summary>
        /// [I:明細順位]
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
        private string m_Department = string.Empty;
        /// <summary>
        /// [S:出席_所属先]
        /// </summary>
        public string Department {
            get {
                return m_Department;
            }
            set {
                m_Department= value;
            }
        }
        [XmlIgnore]
        private string m_AttendName = string.Empty;
        /// <summary>
        /// [S:出席_氏名]
        /// </summary>
        public string AttendName {
            get {
                return m_AttendName;
            }
            set {
                m_AttendName = value;
            }
        }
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
    [XmlRoot("ProceedingsData")]
    public class ProceedingsData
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
        private DateTime m_ProceedingsDataDate = DateTime.Now;
        /// <summary>
        /// [I:議事データ日付]
        /// </summary>
        public DateTime ProceedingsDataDate {
            get {
                return m_ProceedingsDataDate;
            }
            set {
                m_ProceedingsDataDate = value;
            }
        }
        [XmlIgnore]
        private int m_StartMeetingTime = 0;
        /// <summary>
        /// [I:開始会議時]
        /// </summary>
        public int StartMeetingTime {
            get {
                return m_StartMeetingTime;
            }
            set {
                m_StartMeetingTime = value;
            }
        }
        /// <summary>
        /// No check ties this to StartMeetingTime. An end before the start is stored as given.
        /// </summary>
        [XmlIgnore]
        private int m_EndMeetingTime = 0;
        /// <summary>
        /// [I:終了会議時]
        /// </summary>
        public int EndMeetingTime {
            get {
                return m_EndMeetingTime;
            }
            set {
                m_EndMeetingTime = value;
            }
        }
        [XmlIgnore]
        private int m_CreatorCode = 0;
        /// <summary>
        /// [I:作成者コード]
        /// </summary>
        public int CreatorCode {
            get {
                return m_CreatorCode;
            }
            set {
                m_CreatorCode = value;
            }
        }
        /// <summary>
        /// The default is 1, unlike the other int fields in this file, which default to 0. The
        /// setter takes any int, not only the three listed values.
        /// </summary>
        [XmlIgnore]
        private int m_PalceFlag = 1;
        /// <summary>
        /// [I:会場フラグ(1:社内、2:客先、3:その他)]
        /// </summary>
        public int PalceFlag {
            get {
                return m_PalceFlag;
            }
            set {
                m_PalceFlag = value;
            }
        }
        /// <summary>
        /// The element name follows the property spelling MeetingPalce, so stored XML must use that
        /// exact spelling.
        /// </summary>
        [XmlIgnore]
        private string m_MeetingPalce = string.Empty;
        /// <summary>
        /// [S:会場]
        /// </summary>
        public string MeetingPalce {
            get {
                return m_MeetingPalce;
            }
            set {
                m_MeetingPalce = value;
            }
        }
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
    /// <summary>
    /// This class and the other DailyData classes are keyed by PersonCode, DailyDataDate,
    /// ConstructionCode and, where present, SeqNo.
    /// </summary>
    [XmlRoot("DailyDataField")]
    public class DailyDataField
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
        /// MinValue here is the unset marker, as in the other DailyData classes.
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
        /// PatrolTime is a full DateTime. Only the part callers fill in is meaningful, and an unset
        /// value is MinValue.
        /// </summary>
        [XmlIgnore]
        private DateTime m_PatrolTime = DateTime.MinValue;
        /// <summary>
        /// [I:日報_巡回時刻]
        /// </summary>
        public DateTime PatrolTime {
            get {
                return m_PatrolTime;
            }
            set {
                m_PatrolTime = value;
            }
        }
        [XmlIgnore]
        private string m_ContentsText = string.Empty;
        /// <summary>
        /// [S:日報_巡回内容]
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
        /// With no access modifier, this field is private, the default for class members.
        /// XmlSerializer still uses the public property.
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
    /// <summary>
    /// One instance holds one subcontractor entry. SeqNo orders entries within the same report key.
    /// </summary>
    [XmlRoot("DailyDataSubcontractors")]
    public class DailyDataSubcontractors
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
    /// <summary>
    /// The quantity and the status columns in this class are free text, so no arithmetic is done on
    /// them here.
    /// </summary>
    [XmlRoot("DailyDataMaterials")]
    public class DailyDataMaterials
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
    /// <summary>
    /// One instance is one vehicle or machine line within a daily report.
    /// </summary>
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
        /// Both working times default to construction time, not MinValue. An untouched record
        /// therefore shows a zero-length span at its creation moment.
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
        /// <summary>
        /// No check ties this to StartWorkingTime. An end before the start is stored as given.
        /// </summary>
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
    /// <summary>
    /// Unlike the other DailyData classes, DailyDataDate here defaults to DateTime.Now rather than
    /// MinValue.
    /// </summary>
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
        /// Because this default is the construction time, a missing date in XML becomes the time of
        /// deserialization.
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
        /// Head counts are doubles, so fractional values such as 0.5 can be stored.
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
        /// TotalHeadCount is a separate field. Nothing here sums TodayHeadCount into it.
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
        /// This is independent of TodayHeadCount. Nothing here carries it over to the next day's
        /// record.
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
    /// <summary>
    /// This class has no SeqNo, so it holds one row per person, date and construction code.
    /// </summary>
    [XmlRoot("DailyDataConstruction")]
    public class DailyDataConstruction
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
        [XmlIgnore]
        private string m_Weather = string.Empty;
        /// <summary>
        /// [S:日報ー施工_天候]
        /// </summary>
        public string Weather {
            get {
                return m_Weather;
            }
            set {
                m_Weather = value;
            }
        }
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
    /// <summary>
    /// The three codes form a large, middle and item hierarchy. The class does not check that a
    /// MiddleCode belongs to its LargeCode.
    /// </summary>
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
    /// <summary>
    /// 工事台帳実行予算管理のクラス
    /// </summary>
    [XmlRoot("ConstructionLedgerExcute")]
    public class ConstructionLedgerExcute
    {
        /// <summary>
        /// ConstructionCode, GroupCount, LineCount and ColumnCount together locate one cell of the
        /// ledger grid. The same first three values appear in ConstructionLedgerDetail.
        /// </summary>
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
        /// Payment amounts are doubles, and negative values are accepted.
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
        /// Only the year and month are meant here, but the full DateTime is stored. Callers
        /// comparing months should ignore the day and time parts.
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
    /// <summary>
    /// 工事台帳実行予算明細データのクラス
    /// </summary>
    [XmlRoot("ConstructionLedgerDetail")]
    public class ConstructionLedgerDetail
    {
        /// <summary>
        /// [I:仕入先種別]
        /// </summary>
        public enum CompanyTypeDef
        {
            /// <summary>
            /// なし
            /// </summary>
            UnKnown = 0,
            /// <summary>
            /// 仕入先
            /// </summary>
            Subconstractor = 1,
            /// <summary>
            /// 個人
            /// </summary>
            Person = 2,
        }
        /// <summary>
        /// フラグ[I:変動フラグ]
        /// </summary>
        public enum FlucFlgDef
        {
            /// <summary>
            /// 通常
            /// </summary>
            Normal = 0,
            /// <summary>
            /// 変動
            /// </summary>
            Fluctuates = 1,
        }
        /// <summary>
        /// フラグ[I:親業者フラグ]
        /// </summary>
        public enum IndependentFlgDef
        {
            /// <summary>
            /// 下請
            /// </summary>
            LowOrder = 0,
            /// <summary>
            /// 親業者
            /// </summary>
            Independent = 1,
        }
        /// <summary>
        /// 行状態
        /// </summary>
        public enum InvalidLineDef
        {
            /// <summary>
            /// 有効な行
            /// </summary>
            ValidData = 0,
            /// <summary>
            /// 無効な行
            /// </summary>
            InValidData = 1
        }
        /// <summary>
        /// [I:発注書作成フラグ]
        /// </summary>
        public enum PurOrderFlgDef
        {
            /// <summary>
            /// 不明
            /// </summary>
            ChangeOld = -1,
            /// <summary>
            /// 不要
            /// </summary>
            NoCreate = 0,
            /// <summary>
            /// 未作成
            /// </summary>
            Making = 1,
            /// <summary>
            /// 作成対象外
            /// </summary>
            NotMakingData = 9
        }
        /// <summary>
        /// [I:作業完了進行中区分]
        /// </summary>
        public enum SalOpeKindDef
        {
            /// <summary>
            /// 作業完了
            /// </summary>
            Complate = 0,
            /// <summary>
            /// 作業進行中
            /// </summary>
            Oparateing = 1,
        }
        /// <summary>
        /// The enums above are not used as property types. Every flag below is a plain int, so XML
        /// holds the number and any int is accepted.
        /// </summary>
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
        [XmlIgnore]
        private string m_FirstString = string.Empty;
        /// <summary>
        /// [I:先行文字列]
        /// </summary>
        public string FirstString {
            get {
                return m_FirstString;
            }
            set {
                m_FirstString = value;
            }
        }
        [XmlIgnore]
        private string m_SecondString = string.Empty;
        /// <summary>
        /// [I:後続文字列]
        /// </summary>
        public string SecondString {
            get {
                return m_SecondString;
            }
            set {
                m_SecondString = value;
            }
        }
        /// <summary>
        /// The initializer casts the enum to int, so the stored default is UnKnown, which is 0.
        /// </summary>
        [XmlIgnore]
        private int m_CompanyType = (int)CompanyTypeDef.UnKnown;
        /// <summary>
        /// [I:仕入先種別]
        /// </summary>
        public int CompanyType {
            get {
                return m_CompanyType;
            }
            set {
                m_CompanyType = value;
            }
        }
        /// <summary>
        /// CompanyCode is read together with CompanyType. The same code number can refer to a
        /// supplier or a person depending on the type.
        /// </summary>
        [XmlIgnore]
        private int m_CompanyCode = 0;
        /// <summary>
        /// [I:仕入先コード]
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
        /// CompanyName is stored alongside CompanyCode. Changing one does not update the other.
        /// </summary>
        [XmlIgnore]
        private string m_CompanyName = string.Empty;
        /// <summary>
        /// [S:仕入先名]
        /// </summary>
        public string CompanyName {
            get {
                return m_CompanyName;
            }
            set {
                m_CompanyName = value;
            }
        }
        [XmlIgnore]
        private double m_EstimatePrice = 0;
        /// <summary>
        /// [d:見積単価]
        /// </summary>
        public double EstimatePrice {
            get {
                return m_EstimatePrice;
            }
            set {
                m_EstimatePrice = value;
            }
        }
        [XmlIgnore]
        private double m_ExecutionAmount = 0;
        /// <summary>
        /// [d:実行予算額]
        /// </summary>
        public double ExecutionAmount {
            get {
                return m_ExecutionAmount;
            }
            set {
                m_ExecutionAmount = value;
            }
        }
        /// <summary>
        /// Rates are stored as given. No range such as 0 to 1, or 0 to 100, is enforced here.
        /// </summary>
        [XmlIgnore]
        private double m_AmountConfigRate = 0;
        /// <summary>
        /// [d:額配分比率]
        /// </summary>
        public double AmountConfigRate {
            get {
                return m_AmountConfigRate;
            }
            set {
                m_AmountConfigRate = value;
            }
        }
        /// <summary>
        /// Rates are stored as given. No range such as 0 to 1, or 0 to 100, is enforced here.
        /// </summary>
        [XmlIgnore]
        private double m_PaymentBurden = 0;
        /// <summary>
        /// [d:支払負担率]
        /// </summary>
        public double PaymentBurden {
            get {
                return m_PaymentBurden;
            }
            set {
                m_PaymentBurden = value;
            }
        }
        [XmlIgnore]
        private int m_FixDataFlg = 0;
        /// <summary>
        /// [I:確定データフラグ]
        /// </summary>
        public int FixDataFlg {
            get {
                return m_FixDataFlg;
            }
            set {
                m_FixDataFlg = value;
            }
        }
        /// <summary>
        /// The meanings of 0 and 1 are listed in IndependentFlgDef. Other values are stored without
        /// complaint.
        /// </summary>
        [XmlIgnore]
        private int m_IndependentFlg = 0;
        /// <summary>
        /// [I:親業者フラグ]
        /// </summary>
        public int IndependentFlg {
            get {
                return m_IndependentFlg;
            }
            set {
                m_IndependentFlg = value;
            }
        }
        /// <summary>
        /// The meanings of 0 and 1 are listed in FlucFlgDef. Other values are stored without
        /// complaint.
        /// </summary>
        [XmlIgnore]
        private int m_FluctuationFlg = 0;
        /// <summary>
        /// [I:変動フラグ]
        /// </summary>
        public int FluctuationFlg {
            get {
                return m_FluctuationFlg;
            }
            set {
                m_FluctuationFlg = value;
            }
        }
        [XmlIgnore]
        private int m_SalaryFlg = 0;
        /// <summary>
        /// [I:給与計上フラグ]
        /// </summary>
        public int SalaryFlg {
            get {
                return m_SalaryFlg;
            }
            set {
                m_SalaryFlg = value;
            }
        }
        /// <summary>
        /// This is an int. Whether it holds a day of the month or a count of days is decided by
        /// callers.
        /// </summary>
        [XmlIgnore]
        private int m_SalaryDays = 0;
        /// <summary>
        /// [I:給与支給日]
        /// </summary>
        public int SalaryDays {
            get {
                return m_SalaryDays;
            }
            set {
                m_SalaryDays = value;
            }
        }
        /// <summary>
        /// The values follow SalOpeKindDef, so 0 means complete and 1 means in progress. The field
        /// defaults to 0, which is complete.
        /// </summary>
        [XmlIgnore]
        private int m_OperatingFlg = 0;
        /// <summary>
        /// [I:作業完了進行中区分]
        /// </summary>
        public int OperatingFlg {
            get {
                return m_OperatingFlg;
            }
            set {
                m_OperatingFlg = value;
            }
        }
        [XmlIgnore]
        private int m_SourceCode = 0;
        /// <summary>
        /// [I:出処コード]
        /// </summary>
        public int SourceCode {
            get {
                return m_SourceCode;
            }
            set {
                m_SourceCode = value;
            }
        }
        [XmlIgnore]
        private int m_JoinTitleFlg = 0;
        /// <summary>
        /// [I:費目結合フラグ]
        /// </summary>
        public int JoinTitleFlg {
            get {
                return m_JoinTitleFlg;
            }
            set {
                m_JoinTitleFlg = value;
            }
        }
        [XmlIgnore]
        private double m_SalaryOnRegist = 0;
        /// <summary>
        /// [d:給与登録]
        /// </summary>
        public double SalaryOnRegist {
            get {
                return m_SalaryOnRegist;
            }
            set {
                m_SalaryOnRegist = value;
            }
        }
        /// <summary>
        /// PurOrderFlgDef uses -1, 0, 1 and 9, so the values are not contiguous. Casting an
        /// unlisted int to the enum does not throw, which means range checks must be explicit.
        /// </summary>
        [XmlIgnore]
        private int m_PurchaseOrderFlg = 0;
        /// <summary>
        /// [I:発注書作成フラグ]
        /// </summary>
        public int PurchaseOrderFlg {
            get {
                return m_PurchaseOrderFlg;
            }
            set {
                m_PurchaseOrderFlg = value;
            }
        }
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
        /// <summary>
        /// DetailCount is still a public property, so XmlSerializer writes and reads it like the
        /// rest.
        /// </summary>
        [XmlIgnore]
        private int m_DetailCount = 0;
        /// <summary>
        /// 明細番号(非DB)
        /// </summary>
        public int DetailCount {
            get {
                return m_DetailCount;
            }
            set {
                m_DetailCount = value;
            }
        }
        /// <summary>
        /// The default is ValidData, which is 0. This class never changes the value itself, so any
        /// switch to InValidData and back is done by callers.
        /// </summary>
        [XmlIgnore]
        private int m_InvalidLine = (int)InvalidLineDef.ValidData;
        /// <summary>
        /// 無効な行であること(一度取得すると再取得されるまでは無効状態となる)
        /// </summary>
        public int InvalidLine {
            get {
                return m_InvalidLine;
            }
            set {
                m_InvalidLine = value;
            }
        }
    }

}
