/*
 * Holds the company-wide settings record as get/set properties over private fields, with two enums
 * for the construction-number base and the operation setting. The constructor is the only logic.
 * It sets every string to empty and the four period dates to DateTime.MinValue. It gives two rates
 * and the construction-number base fixed starting values and sets both timestamps to the current
 * time. Fields it does not touch keep their type defaults, and no property validates or derives
 * anything.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 自社システムマスター用データクラス
    /// </summary>
    public class SystemMaster
    {
        /// <summary>コンストラクタ</summary>
        public SystemMaster()
        {
            // 文字列初期化
            m_CompanyName1 = string.Empty;
            m_CompanyName2 = string.Empty;
            m_CEOName = string.Empty;
            m_CEOPositionName = string.Empty;
            m_ZipCode = string.Empty;
            m_Address1 = string.Empty;
            m_Address2 = string.Empty;
            m_Address3 = string.Empty;
            m_PhoneNumber = string.Empty;
            m_FaxNumber = string.Empty;
            m_HomePageURL = string.Empty;
            // CooperationRate and StatutoryWelfareRate are the only double fields given starting
            // values. ConsumptionTax, FuelPrice and AreaDistance stay 0 until assigned.
            m_CooperationRate = 0.5;
            m_StatutoryWelfareRate = 8;
            m_ExcelSavePath = string.Empty;
            // DateTime.MinValue is already at midnight, so .Date leaves it unchanged, and the four
            // period dates start equal to DateTime.MinValue.
            m_BusinessBeginDate = DateTime.MinValue.Date;
            m_ConstrBeginDate = DateTime.MinValue.Date;
            m_BusinessCompDate = DateTime.MinValue.Date;
            m_ConstrCompDate = DateTime.MinValue.Date;
            // -1 matches neither ConstrNoBaseDef member (0 or 1), so a new instance reads as
            // neither BusinessPeriod nor ConstructionYear until a value is assigned.
            m_ConstructionNoBase = -1;
            m_SloganString1 = string.Empty;
            m_SloganString2 = string.Empty;
            m_SloganString3 = string.Empty;

            // Two separate DateTime.Now reads in local time, so EntryDate and UpdateDate may
            // differ by a few ticks on a fresh instance.
            m_EntryDate = System.DateTime.Now;
            m_UpdateDate = System.DateTime.Now;
        }

        #region 施工No.基数を定義
        /// <summary>
        /// 施工No.基数を定義
        /// </summary>
        public enum ConstrNoBaseDef
        {
            /// <summary>事業期間</summary>
            BusinessPeriod = 0,
            /// <summary>施工年度</summary>
            ConstructionYear
        }
        #endregion
        #region 運用設定区分定義
        /// <summary>
        /// 運用設定区分定義
        /// </summary>
        public enum OperationFlgDef
        {
            /// <summary>
            /// Explicit values 0 and 1. OperationFlg is an int that starts at 0, which equals
            /// Approval.
            /// </summary>
            Approval = 0,
            Confirmation = 1
        }
        #endregion
        #region プロパティ
        private int m_SystemCode;
        /// <summary>
        /// Never set by the constructor, so it is 0 until assigned.
        /// </summary>
        public int SystemCode
        {
            get { return m_SystemCode; }
            set { m_SystemCode = value; }
        }
        private string m_CompanyName1;
        public string CompanyName1
        {
            get { return m_CompanyName1; }
            set { m_CompanyName1 = value; }
        }
        private string m_CompanyName2;
        public string CompanyName2
        {
            get { return m_CompanyName2; }
            set { m_CompanyName2 = value; }
        }
        private string m_CEOName;
        public string CEOName
        {
            get { return m_CEOName; }
            set { m_CEOName = value; }
        }
        private string m_CEOPositionName;
        public string CEOPositionName
        {
            get { return m_CEOPositionName; }
            set { m_CEOPositionName = value; }
        }
        private string m_ZipCode;
        public string ZipCode
        {
            get { return m_ZipCode; }
            set { m_ZipCode = value; }
        }
        private string m_Address1;
        public string Address1
        {
            get { return m_Address1; }
            set { m_Address1 = value; }
        }
        private string m_Address2;
        public string Address2
        {
            get { return m_Address2; }
            set { m_Address2 = value; }
        }
        private string m_Address3;
        public string Address3
        {
            get { return m_Address3; }
            set { m_Address3 = value; }
        }
        private string m_PhoneNumber;
        public string PhoneNumber
        {
            get { return m_PhoneNumber; }
            set { m_PhoneNumber = value; }
        }
        private string m_FaxNumber;
        public string FaxNumber
        {
            get { return m_FaxNumber; }
            set { m_FaxNumber = value; }
        }
        private string m_HomePageURL;
        /// <summary>
        /// Stored as text, without URL parsing.
        /// </summary>
        public string HomePageURL
        {
            get { return m_HomePageURL; }
            set { m_HomePageURL = value; }
        }
        private double m_ConsumptionTax;
        /// <summary>
        /// Left at 0 by the constructor, unlike the two rates below.
        /// </summary>
        public double ConsumptionTax
        {
            get { return m_ConsumptionTax; }
            set { m_ConsumptionTax = value; }
        }
        private double m_CooperationRate;
        public double CooperationRate
        {
            get { return m_CooperationRate; }
            set { m_CooperationRate = value; }
        }
        private double m_StatutoryWelfareRate;
        public double StatutoryWelfareRate
        {
            get { return m_StatutoryWelfareRate; }
            set { m_StatutoryWelfareRate = value; }
        }
        private double m_FuelPrice;
        public double FuelPrice
        {
            get { return m_FuelPrice; }
            set { m_FuelPrice = value; }
        }
        private double m_AreaDistance;
        public double AreaDistance
        {
            get { return m_AreaDistance; }
            set { m_AreaDistance = value; }
        }
        private string m_ExcelSavePath;
        /// <summary>
        /// A plain string with no path checks; it starts empty.
        /// </summary>
        public string ExcelSavePath
        {
            get { return m_ExcelSavePath; }
            set { m_ExcelSavePath = value; }
        }
        private int m_BusinessPeriod;
        /// <summary>
        /// BusinessPeriod and ConstrYear are plain ints starting at 0. Nothing here keeps them
        /// consistent with the begin and completion dates.
        /// </summary>
        public int BusinessPeriod
        {
            get { return m_BusinessPeriod; }
            set { m_BusinessPeriod = value; }
        }
        private int m_ConstrYear;
        public int ConstrYear
        {
            get { return m_ConstrYear; }
            set { m_ConstrYear = value; }
        }
        private DateTime m_BusinessBeginDate;
        /// <summary>
        /// BusinessBeginDate through ConstrCompDate are not checked against each other, so a
        /// completion date before its begin date is accepted.
        /// </summary>
        public DateTime BusinessBeginDate
        {
            get { return m_BusinessBeginDate; }
            set { m_BusinessBeginDate = value; }
        }
        private DateTime m_ConstrBeginDate;
        public DateTime ConstrBeginDate
        {
            get { return m_ConstrBeginDate; }
            set { m_ConstrBeginDate = value; }
        }
        private DateTime m_BusinessCompDate;
        public DateTime BusinessCompDate
        {
            get { return m_BusinessCompDate; }
            set { m_BusinessCompDate = value; }
        }
        private DateTime m_ConstrCompDate;
        public DateTime ConstrCompDate
        {
            get { return m_ConstrCompDate; }
            set { m_ConstrCompDate = value; }
        }
        private int m_ConstructionNoBase;
        /// <summary>
        /// Typed int rather than ConstrNoBaseDef, so values outside the enum, including the -1
        /// start, are stored unchanged.
        /// </summary>
        public int ConstructionNoBase
        {
            get { return m_ConstructionNoBase; }
            set { m_ConstructionNoBase = value; }
        }
        private string m_SloganString1;
        public string SloganString1
        {
            get { return m_SloganString1; }
            set { m_SloganString1 = value; }
        }
        private string m_SloganString2;
        public string SloganString2
        {
            get { return m_SloganString2; }
            set { m_SloganString2 = value; }
        }
        private string m_SloganString3;
        public string SloganString3
        {
            get { return m_SloganString3; }
            set { m_SloganString3 = value; }
        }
        private int m_OperationFlg;
        public int OperationFlg
        {
            get { return m_OperationFlg; }
            set { m_OperationFlg = value; }
        }
        private DateTime m_EntryDate;
        public DateTime EntryDate
        {
            get { return m_EntryDate; }
            set { m_EntryDate = value; }
        }
        private DateTime m_UpdateDate;
        /// <summary>
        /// The setter overwrites the construction-time value, and nothing here refreshes it when
        /// other properties change.
        /// </summary>
        public DateTime UpdateDate
        {
            get { return m_UpdateDate; }
            set { m_UpdateDate = value; }
        }
        #endregion
    }
}
