/*
 * Holds one person-in-charge record as plain get/set properties over private fields. Alongside it
 * are lookup tables for its coded values: a dictionary from blood-type codes to display names, and
 * enums for the sole-proprietor, employee-class, ledger, paid-leave and sex codes. The coded
 * properties are stored as int or string, so nothing here ties them to those tables. No setter
 * validates or transforms its input. The only logic is in the field initialisers, which give
 * strings an empty default, dates DateTime.MinValue, LedgerFlg 1 and the two timestamps the moment
 * of construction.
 */
using System;
using System.Collections.Generic;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 担当者用データクラス
    /// </summary>
    public class PersonInChargeMaster
    {
        #region パブリック定数
        #region 血液型
        /// <summary>
        /// 血液型
        /// </summary>
        public static readonly Dictionary<string, string> BloodTypeDef = new Dictionary<string, string>()
        {
            { "A", "Ａ型" },
	        { "B", "Ｂ型" },
	        { "O", "Ｏ型" },
	        { "AB", "ＡＢ型" },
	        { "Oh", "(Bombay) ボンベイ" },
	        { "p", "スモールピー" },
	        { "-D-", "バーディーバー" },
	        { "K0", "ケーゼロ" },
            { "Fy(a-)", "ダッフィエーマイナス" },
            { "Di(B-)", "ディエゴビーマイナス" },
	        { "Jr(a-)", "ジェーアールエーマイナス" }
        };
        #endregion

        #region 個人／事業主区分定義
        /// <summary>
        /// 個人／事業主区分定義
        /// </summary>
        public enum AffiFlgDef
        {
            /// <summary>その他</summary>
            Ohter = 0,
            /// <summary>個人／事業主</summary>
            Affiliation
        }
        #endregion

        #region 社員区分定義
        /// <summary>
        /// 社員区分定義
        /// </summary>
        public enum EmployeeClassFlgDef
        {
            /// <summary>未設定</summary>
            None = 0,
            /// <summary>社員</summary>
            Regular,
            /// <summary>社外労務／協力会社社員</summary>
            OutSource
        }
        #endregion
        #region 台帳集計区分定義
        /// <summary>
        /// 台帳集計区分No.定義
        /// </summary>
        public enum LedgerDivNoDef
        {
            /// <summary>対象外</summary>
            CalcOuter = 0,
            /// <summary>対象</summary>
            CalcTarget
        }
        #endregion
        #region 有給休暇対象
        /// <summary>
        /// 有給休暇対象
        /// </summary>
        public enum PaidDayOffFlgDef
        {
            /// <summary>対象</summary>
            Available = 0,
            /// <summary>対象外</summary>
            NotAvailable
        }
        #endregion
        #region 性別
        /// <summary>
        /// 性別
        /// </summary>
        public enum SexDef
        {
            /// <summary>男性</summary>
            Man = 0,
            /// <summary>女性</summary>
            Women
        }
        /// <summary>
        /// 初期化
        /// </summary>
        #endregion
        public PersonInChargeMaster()
        {
        }
        #endregion
        #region パブリックプロパティ
        #region 担当者コード(PersonCode)プロパティ
        /// <summary>
        ///  担当者コード(PersonCode)プロパティ
        /// </summary>
        private int m_PersonCode;
        /// <summary>
        /// A plain int that starts at 0. The class does not check it for uniqueness or sign.
        /// </summary>
        public int PersonCode
        {
            set { m_PersonCode = value; }
            get { return m_PersonCode; }
        }
        #endregion
        #region 表示順(DisplayOrder)プロパティ
        /// <summary>
        ///  表示順(DisplayOrder)プロパティ
        /// </summary>
        private int m_DisplayOrder;
        /// <summary>
        /// Stored as given, with equal or negative values accepted. The class itself never sorts or
        /// compares instances by it.
        /// </summary>
        public int DisplayOrder
        {
            set { m_DisplayOrder = value; }
            get { return m_DisplayOrder; }
        }
        #endregion
        #region 担当者名称(PersonName)プロパティ
        /// <summary>
        ///  担当者名称(PersonName)プロパティ
        /// </summary>
        private string m_PersonName = string.Empty;
        /// <summary>
        /// Initialised to string.Empty, so a fresh instance reads as empty text rather than null.
        /// The setter accepts null, after which the getter returns null.
        /// </summary>
        public string PersonName
        {
            set { m_PersonName = value; }
            get { return m_PersonName; }
        }
        #endregion
        #region 担当者名称フリガナ(PersonNameKana)プロパティ
        /// <summary>
        ///  担当者名称フリガナ(PersonNameKana)プロパティ
        /// </summary>
        private string m_PersonNameKana = string.Empty;
        /// <summary>
        /// Kept separately from PersonName with no conversion between them, so each must be set on
        /// its own.
        /// </summary>
        public string PersonNameKana
        {
            set { m_PersonNameKana = value; }
            get { return m_PersonNameKana; }
        }
        #endregion
        #region 性別(Sex)プロパティ
        /// <summary>
        ///  性別(Sex)プロパティ
        /// </summary>
        private int m_Sex;
        /// <summary>
        /// The default 0 equals SexDef.Man, so an instance never assigned a value reads as that
        /// member. Values outside the enum are stored unchanged.
        /// </summary>
        public int Sex
        {
            set { m_Sex = value; }
            get { return m_Sex; }
        }
        #endregion
        #region 血液型(BloodType)プロパティ
        /// <summary>
        ///  血液型(BloodType)プロパティ
        /// </summary>
        private string m_BloodType = string.Empty;
        /// <summary>
        /// A plain string with no check against BloodTypeDef. The keys there are case-sensitive
        /// under the default comparer, so 'Oh' and 'OH' would look up differently.
        /// </summary>
        public string BloodType
        {
            set { m_BloodType = value; }
            get { return m_BloodType; }
        }
        #endregion
        #region 生年月日(Birthday)プロパティ
        /// <summary>
        ///  生年月日(Birthday)プロパティ
        /// </summary>
        private DateTime m_Birthday = DateTime.MinValue;
        /// <summary>
        /// Starts at DateTime.MinValue until assigned. A consumer that reads it before a value is
        /// set gets the earliest representable date rather than null.
        /// </summary>
        public DateTime Birthday
        {
            set { m_Birthday = value; }
            get { return m_Birthday; }
        }
        #endregion
        #region 郵便番号(ZipCode)プロパティ
        /// <summary>
        ///  郵便番号(ZipCode)プロパティ
        /// </summary>
        private string m_ZipCode = string.Empty;
        /// <summary>
        /// Stored as text, so leading zeros and separators are kept exactly as entered.
        /// </summary>
        public string ZipCode
        {
            set { m_ZipCode = value; }
            get { return m_ZipCode; }
        }
        #endregion
        #region 住 所1(Address1)プロパティ
        /// <summary>
        ///  住所1(Address1)プロパティ
        /// </summary>
        private string m_Address1 = string.Empty;
        /// <summary>
        /// Address1 to Address3 are three independent strings, each starting empty, with no joining
        /// logic here.
        /// </summary>
        public string Address1
        {
            set { m_Address1 = value; }
            get { return m_Address1; }
        }
        #endregion
        #region 住 所2(Address2)プロパティ
        /// <summary>
        ///  住所2(Address2)プロパティ
        /// </summary>
        private string m_Address2 = string.Empty;
        public string Address2
        {
            set { m_Address2 = value; }
            get { return m_Address2; }
        }
        #endregion
        #region 住 所3(Address3)プロパティ
        /// <summary>
        ///  住所3(Address3)プロパティ
        /// </summary>
        private string m_Address3 = string.Empty;
        public string Address3
        {
            set { m_Address3 = value; }
            get { return m_Address3; }
        }
        #endregion
        #region 電話番号(PhoneNumber)プロパティ
        /// <summary>
        ///  電話番号(PhoneNumber)プロパティ
        /// </summary>
        private string m_PhoneNumber = string.Empty;
        /// <summary>
        /// Text with no format check; the same holds for EmgPhoneNumber and EmgContact below.
        /// </summary>
        public string PhoneNumber
        {
            set { m_PhoneNumber = value; }
            get { return m_PhoneNumber; }
        }
        #endregion
        #region 携帯番号(EmgPhoneNumber)プロパティ
        /// <summary>
        ///  携帯番号(EmgPhoneNumber)プロパティ
        /// </summary>
        private string m_EmgPhoneNumber = string.Empty;
        public string EmgPhoneNumber
        {
            set { m_EmgPhoneNumber = value; }
            get { return m_EmgPhoneNumber; }
        }
        #endregion
        #region 緊急連絡先(EmgContact)プロパティ
        /// <summary>
        ///  緊急連絡先(EmgContact)プロパティ
        /// </summary>
        private string m_EmgContact = string.Empty;
        public string EmgContact
        {
            set { m_EmgContact = value; }
            get { return m_EmgContact; }
        }
        #endregion
        #region 使用開始日(StartDate)プロパティ
        /// <summary>
        ///  使用開始日(StartDate)プロパティ
        /// </summary>
        private DateTime m_StartDate = DateTime.MinValue;
        /// <summary>
        /// StartDate and EndDate both start at DateTime.MinValue and are not checked against each
        /// other, so an end earlier than the start is accepted.
        /// </summary>
        public DateTime StartDate
        {
            set { m_StartDate = value; }
            get { return m_StartDate; }
        }
        #endregion
        #region 使用終了日(EndDate)プロパティ
        /// <summary>
        ///  使用終了日(EndDate)プロパティ
        /// </summary>
        private DateTime m_EndDate = DateTime.MinValue;
        public DateTime EndDate
        {
            set { m_EndDate = value; }
            get { return m_EndDate; }
        }
        #endregion
        #region パスワード(PassWord)プロパティ
        /// <summary>
        ///  パスワード(PassWord)プロパティ
        /// </summary>
        private string m_PassWord = string.Empty;
        public string PassWord
        {
            set { m_PassWord = value; }
            get { return m_PassWord; }
        }
        #endregion
        #region セキュリティー管理有無(SecurityManagement)プロパティ
        /// <summary>
        ///  セキュリティー管理有無(SecurityManagement)プロパティ
        /// </summary>
        private int m_SecurityManagement;
        public int SecurityManagement
        {
            set { m_SecurityManagement = value; }
            get { return m_SecurityManagement; }
        }
        #endregion
        #region セキュリティーマスターコード(m_SecCode)プロパティ
        /// <summary>
        ///  セキュリティーマスターコード(m_SecCode)プロパティ
        /// </summary>
        private int m_SecCode;
        /// <summary>
        /// Like SecurityManagement, an int defaulting to 0, with no link enforced between the two.
        /// </summary>
        public int SecCode
        {
            set { m_SecCode = value; }
            get { return m_SecCode; }
        }
        #endregion
        #region 編集中メッセージ(MsgBackColor)プロパティ
        /// <summary>
        /// 編集中メッセージ(MsgBackColor)プロパティ
        /// </summary>
        private string m_MsgBackColor = string.Empty;
        public string MsgBackColor
        {
            set { m_MsgBackColor = value; }
            get { return m_MsgBackColor; }
        }
        #endregion
        #region 表示文字列(DisplayString)プロパティ
        /// <summary>
        /// 表示文字列(DisplayString)プロパティ
        /// </summary>
        private string m_DisplayString = string.Empty;
        /// <summary>
        /// Independent of PersonName: setting one does not update the other.
        /// </summary>
        public string DisplayString
        {
            set { m_DisplayString = value; }
            get { return m_DisplayString; }
        }
        #endregion
        /// <summary>
        /// 部署コード(DepartmentCode)プロパティ
        /// </summary>
        private int m_DepartmentCode;
        /// <summary>
        /// An int code defaulting to 0; no department lookup happens here.
        /// </summary>
        public int DepartmentCode
        {
            set { m_DepartmentCode = value; }
            get { return m_DepartmentCode; }
        }

        /// <summary>
        /// 月給(MonthlySalary)プロパティ
        /// </summary>
        private double m_MonthlySalary;
        public double MonthlySalary
        {
            set { m_MonthlySalary = value; }
            get { return m_MonthlySalary; }
        }

        /// <summary>
        /// 年収(YearSalary)プロパティ
        /// </summary>
        private double m_YearSalary;
        /// <summary>
        /// Stored independently of MonthlySalary, and neither is derived from the other. A caller
        /// that changes one must update the other itself if the two are to agree.
        /// </summary>
        public double YearSalary
        {
            set { m_YearSalary = value; }
            get { return m_YearSalary; }
        }

        #region 保有資格(Qualification)プロパティ
        /// <summary>
        ///  保有資格(Qualification)プロパティ
        /// </summary>
        private string m_Qualification = string.Empty;
        public string Qualification
        {
            set { m_Qualification = value; }
            get { return m_Qualification; }
        }
        #endregion
        #region 印影名称(SealPrintName)プロパティ
        /// <summary>
        ///  印影名称(SealPrintName)プロパティ
        /// </summary>
        private string m_SealPrintName = string.Empty;
        public string SealPrintName
        {
            set { m_SealPrintName = value; }
            get { return m_SealPrintName; }
        }
        #endregion
        #region 社員区分(EmployeeClassFlg)プロパティ
        /// <summary>
        /// 社員区分(EmployeeClassFlg)プロパティ
        /// </summary>
        private int m_EmployeeClassFlg;
        /// <summary>
        /// The default 0 equals EmployeeClassFlgDef.None.
        /// </summary>
        public int EmployeeClassFlg
        {
            set { m_EmployeeClassFlg = value; }
            get { return m_EmployeeClassFlg; }
        }
        #endregion
        #region 台帳集計区分(LedgerFlg)プロパティ
        /// <summary>
        /// 台帳集計区分(LedgerFlg)プロパティ
        /// </summary>
        private int m_LedgerFlg = 1;    // 既定値は対象とする
        /// <summary>
        /// The initial 1 is the value of LedgerDivNoDef.CalcTarget, the member that follows
        /// CalcOuter = 0.
        /// </summary>
        public int LedgerFlg
        {
            set { m_LedgerFlg = value; }
            get { return m_LedgerFlg; }
        }
        #endregion

        #region 通勤距離／km(CommutingDistance)プロパティ
        /// <summary>
        /// 通勤距離／km(CommutingDistance)プロパティ
        /// </summary>
        private double m_CommutingDistance;
        /// <summary>
        /// A double, so fractional distances are kept, while CommuteCosts below is an int. The
        /// class does not compute one from the other.
        /// </summary>
        public double CommutingDistance
        {
            set { m_CommutingDistance = value; }
            get { return m_CommutingDistance; }
        }
        #endregion
        #region 通勤費／円(CommuteCosts)プロパティ
        /// <summary>
        /// 通勤費／円(CommuteCosts)プロパティ
        /// </summary>
        private int m_CommuteCosts;
        /// <summary>
        /// Whole units only, so a fractional amount has to be rounded before assignment.
        /// </summary>
        public int CommuteCosts
        {
            set { m_CommuteCosts = value; }
            get { return m_CommuteCosts; }
        }
        #endregion
        #region 有給休暇取得日数(PaidVacationDays)プロパティ
        /// <summary>
        /// 有給休暇取得日数(PaidVacationDays)プロパティ
        /// </summary>
        private decimal m_PaidVacationDays;
        /// <summary>
        /// decimal keeps fractional day counts such as 0.5 exact.
        /// </summary>
        public decimal PaidVacationDays
        {
            set { m_PaidVacationDays = value; }
            get { return m_PaidVacationDays; }
        }
        #endregion
        #region 前年度有給休暇繰越日数(PaidVacationDaysPrev)プロパティ
        /// <summary>
        /// 前年度有給休暇繰越日数(PaidVacationDaysPrev)プロパティ
        /// </summary>
        private decimal m_PaidVacationDaysPrev;
        /// <summary>
        /// Held separately from PaidVacationDays; the class neither adds nor carries one into the
        /// other.
        /// </summary>
        public decimal PaidVacationDaysPrev
        {
            set { m_PaidVacationDaysPrev = value; }
            get { return m_PaidVacationDaysPrev; }
        }
        #endregion
        #region 勤務体系コード(WorkingCode)プロパティ
        /// <summary>
        /// 勤務体系コード(WorkingCode)プロパティ
        /// </summary>
        private int m_WorkingCode;
        public int WorkingCode
        {
            set { m_WorkingCode = value; }
            get { return m_WorkingCode; }
        }
        #endregion
        #region 削除フラグ(DeleteFlg)プロパティ
        /// <summary>
        /// 削除フラグ(DeleteFlg)プロパティ
        /// </summary>
        private int m_DeleteFlg;
        /// <summary>
        /// An int flag defaulting to 0. The class applies no behaviour to it, so setting it changes
        /// nothing here.
        /// </summary>
        public int DeleteFlg
        {
            set { m_DeleteFlg = value; }
            get { return m_DeleteFlg; }
        }
        #endregion
        #region 有給休暇制度適用有無フラグ(PaidDayOffFlg)プロパティ
        /// <summary>
        /// 有給休暇制度適用有無フラグ(PaidDayOffFlg)プロパティ
        /// </summary>
        private int m_PaidDayOffFlg;
        /// <summary>
        /// The default 0 is PaidDayOffFlgDef.Available. In this enum 0 is the applicable case and 1
        /// the excluded one, the reverse of LedgerDivNoDef, where 0 is CalcOuter.
        /// </summary>
        public int PaidDayOffFlg
        {
            set { m_PaidDayOffFlg = value; }
            get { return m_PaidDayOffFlg; }
        }
        #endregion

        #region 登録日時プロパティ
        /// <summary>
        /// 登録日時プロパティ
        /// </summary>
        private DateTime m_EntryDate = DateTime.Now;
        /// <summary>
        /// Set from DateTime.Now in local time when the instance is constructed. An object built to
        /// hold existing data therefore carries the construction time until the stored value is
        /// assigned.
        /// </summary>
        public DateTime EntryDate
        {
            set { m_EntryDate = value; }
            get { return m_EntryDate; }
        }
        #endregion
        #region 更新日時プロパティ
        /// <summary>更新日時</summary>
        private DateTime m_UpdateDate = DateTime.Now;
        /// <summary>
        /// Initialised by a separate DateTime.Now read, so on a new instance it can differ from
        /// EntryDate by a few ticks.
        /// </summary>
        public DateTime UpdateDate
        {
            set { m_UpdateDate = value; }
            get { return m_UpdateDate; }
        }
        #endregion
        #endregion
    }
}
