/*
 * Holds one vehicle master row. It has identity fields, the owning department, a flag for
 * inspection-related schedules, and three parallel contact groups for purchase, lease and
 * insurance. Each group holds a company name, a contact person and a phone number. Every property
 * is a plain store; nothing checks that purchase and lease data exclude each other, or that a date
 * and its company go together. Text fields start empty, and dates start at DateTime.MinValue
 * except the entry and update stamps.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 車両マスタモデル
    /// </summary>
    public class VehicleMaster
    {
        /// <summary>
        /// VehicleCode defaults to 0; nothing here makes it unique or nonzero.
        /// </summary>
        private int m_VehicleCode = 0;
        /// <summary>
        /// 車番コード
        /// </summary>
        public int VehicleCode
        {
            get { return this.m_VehicleCode; }
            set { this.m_VehicleCode = value; }
        }
        /// <summary>
        /// DisplayOrder only carries a position; this class sorts nothing by it.
        /// </summary>
        private int m_DisplayOrder = 0;
        /// <summary>
        /// 表示順序
        /// </summary>
        public int DisplayOrder
        {
            get { return this.m_DisplayOrder; }
            set { this.m_DisplayOrder = value; }
        }
        private string m_VehicleName = string.Empty;
        /// <summary>
        /// 車両名
        /// </summary>
        public string VehicleName
        {
            get { return this.m_VehicleName; }
            set { this.m_VehicleName = value; }
        }
        /// <summary>
        /// Registration and chassis numbers are strings, so letters, spaces and leading zeros are
        /// kept unchanged.
        /// </summary>
        private string m_RegistrationNumber = string.Empty;
        /// <summary>
        /// ナンバー
        /// </summary>
        public string RegistrationNumber
        {
            get { return this.m_RegistrationNumber; }
            set { this.m_RegistrationNumber = value; }
        }
        private string m_IdentificationNumber = string.Empty;
        /// <summary>
        /// 車台番号
        /// </summary>
        public string IdentificationNumber
        {
            get { return this.m_IdentificationNumber; }
            set { this.m_IdentificationNumber = value; }
        }
        /// <summary>
        /// ModelCode is text despite its name, so it can hold letters and hyphens.
        /// </summary>
        private string m_ModelCode = string.Empty;
        /// <summary>
        /// 車種型式
        /// </summary>
        public string ModelCode
        {
            get { return this.m_ModelCode; }
            set { this.m_ModelCode = value; }
        }
        /// <summary>
        /// DepartmentCode is only a number here; this class makes no department lookup.
        /// </summary>
        private int m_DepartmentCode = 0;
        /// <summary>
        /// 部署コード
        /// </summary>
        public int DepartmentCode
        {
            get { return this.m_DepartmentCode; }
            set { this.m_DepartmentCode = value; }
        }
        /// <summary>
        /// An int, not a bool, so values other than 0 and 1 are kept. A stored 2 passes a != 0 test
        /// but fails an == 1 test.
        /// </summary>
        private int m_VehicleScheduleFlg = 0;
        /// <summary>
        /// 車検関連スケジュール有無(0=なし、1=あり)
        /// </summary>
        public int VehicleScheduleFlg
        {
            get { return this.m_VehicleScheduleFlg; }
            set { this.m_VehicleScheduleFlg = value; }
        }
        /// <summary>
        /// DateTime.MinValue marks that no purchase date is recorded; LeaseDate follows the same
        /// rule.
        /// </summary>
        private DateTime m_PurchaseDate = DateTime.MinValue;
        /// <summary>
        /// 購入日
        /// </summary>
        public DateTime PurchaseDate
        {
            get { return this.m_PurchaseDate; }
            set { this.m_PurchaseDate = value; }
        }
        private string m_PurchaseName = string.Empty;
        /// <summary>
        /// 購入会社名
        /// </summary>
        public string PurchaseName
        {
            get { return this.m_PurchaseName; }
            set { this.m_PurchaseName = value; }
        }
        /// <summary>
        /// Contact persons are single strings, so several names share one field.
        /// </summary>
        private string m_PurchaseContactPersons = string.Empty;
        /// <summary>
        /// 購入会社担当者
        /// </summary>
        public string PurchaseContactPersons
        {
            get { return this.m_PurchaseContactPersons; }
            set { this.m_PurchaseContactPersons = value; }
        }
        /// <summary>
        /// Phone numbers are free strings with no format check, so hyphens and leading zeros stay
        /// as typed.
        /// </summary>
        private string m_PurchasePhone = string.Empty;
        /// <summary>
        /// 購入会社電話番号
        /// </summary>
        public string PurchasePhone
        {
            get { return this.m_PurchasePhone; }
            set { this.m_PurchasePhone = value; }
        }
        /// <summary>
        /// A vehicle may carry both purchase and lease data; nothing here forces one group to be
        /// empty.
        /// </summary>
        private DateTime m_LeaseDate = DateTime.MinValue;
        /// <summary>
        /// リース日
        /// </summary>
        public DateTime LeaseDate
        {
            get { return this.m_LeaseDate; }
            set { this.m_LeaseDate = value; }
        }
        private string m_LeaseDestination = string.Empty;
        /// <summary>
        /// リース会社名
        /// </summary>
        public string LeaseDestination
        {
            get { return this.m_LeaseDestination; }
            set { this.m_LeaseDestination = value; }
        }
        private string m_LeaseContactPersons = string.Empty;
        /// <summary>
        /// リース会社担当者
        /// </summary>
        public string LeaseContactPersons
        {
            get { return this.m_LeaseContactPersons; }
            set { this.m_LeaseContactPersons = value; }
        }
        private string m_LeasePhone = string.Empty;
        /// <summary>
        /// リース会社電話番号
        /// </summary>
        public string LeasePhone
        {
            get { return this.m_LeasePhone; }
            set { this.m_LeasePhone = value; }
        }
        /// <summary>
        /// The insurance group has no date field, unlike the purchase and lease groups.
        /// </summary>
        private string m_InsuranceCompany = string.Empty;
        /// <summary>
        /// 保険会社名
        /// </summary>
        public string InsuranceCompany
        {
            get { return this.m_InsuranceCompany; }
            set { this.m_InsuranceCompany = value; }
        }
        private string m_InsuranceContactPersons = string.Empty;
        /// <summary>
        /// 保険会社担当者
        /// </summary>
        public string InsuranceContactPersons
        {
            get { return this.m_InsuranceContactPersons; }
            set { this.m_InsuranceContactPersons = value; }
        }
        private string m_InsurancePhone = string.Empty;
        /// <summary>
        /// 保険会社電話番号
        /// </summary>
        public string InsurancePhone
        {
            get { return this.m_InsurancePhone; }
            set { this.m_InsurancePhone = value; }
        }
        /// <summary>
        /// Note is free text and is empty by default.
        /// </summary>
        private string m_Note = string.Empty;
        /// <summary>
        /// 記事
        /// </summary>
        public string Note
        {
            get { return this.m_Note; }
            set { this.m_Note = value; }
        }
        /// <summary>
        /// DateTime.Now is read when the object is built, so both stamps show construction time
        /// until they are overwritten.
        /// </summary>
        private DateTime m_EntryDate = DateTime.Now;
        /// <summary>
        /// 登録日
        /// </summary>
        public DateTime EntryDate
        {
            get { return this.m_EntryDate; }
            set { this.m_EntryDate = value; }
        }
        private DateTime m_UpdateDate = DateTime.Now;
        /// <summary>
        /// 更新日
        /// </summary>
        public DateTime UpdateDate
        {
            get { return this.m_UpdateDate; }
            set { this.m_UpdateDate = value; }
        }
    }
}
