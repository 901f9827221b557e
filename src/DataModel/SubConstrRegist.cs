/*
 * Models one company registration record as get/set properties over private fields, grouped into
 * registration data, fields from existing tables, and the entry and update dates. Text fields
 * start at string.Empty, ints at 0, StartDate at DateTime.MinValue, and CreateDate, EntryDate and
 * UpdateDate at the instant of construction. No field is validated, formatted or derived from
 * another.
 */
using System;

namespace ProcessManagement.DataModel
{
	/// <summary>
	/// テーブル:SubConstrRegist
	/// </summary>
	public class SubConstrRegist
	{
		#region 会社情報

		private int m_PersonCode;

		public int PersonCode
		{
			get { return m_PersonCode; }
			set { m_PersonCode = value; }
		}

		public DateTime CreateDate
		{
			get { return m_CreateDate; }
			set { m_CreateDate = value; }
		}
		private DateTime m_CreateDate = DateTime.Now;

		private int m_SeqNo;

		public int SeqNo
		{
			get { return m_SeqNo; }
			set { m_SeqNo = value; }
		}

		/// <summary>
		/// The class defines no enum for this mode, so any int is stored as given.
		/// </summary>
		private int m_DataMode;

		public int DataMode
		{
			get { return m_DataMode; }
			set { m_DataMode = value; }
		}

		private int m_SourceCode;

		public int SourceCode
		{
			get { return m_SourceCode; }
			set { m_SourceCode = value; }
		}

		/// <summary>
		/// A plain int, and the class defines no unit for it.
		/// </summary>
		private int m_PetitionPeriod;

		public int PetitionPeriod
		{
			get { return m_PetitionPeriod; }
			set { m_PetitionPeriod = value; }
		}

		public string CorporateStatusName
		{
			get { return m_CorporateStatusName; }
			set { m_CorporateStatusName = value; }
		}
		private string m_CorporateStatusName = string.Empty;

		/// <summary>
		/// Stored separately from CorporateStatusName, so changing one does not update the other.
		/// </summary>
		private int m_CorporateStatusPoint;

		public int CorporateStatusPoint
		{
			get { return m_CorporateStatusPoint; }
			set { m_CorporateStatusPoint = value; }
		}

		public string CompanyName
		{
			get { return m_CompanyName; }
			set { m_CompanyName = value; }
		}
		private string m_CompanyName = string.Empty;

		public string CEOPositionName
		{
			get { return m_CEOPositionName; }
			set { m_CEOPositionName = value; }
		}
		private string m_CEOPositionName = string.Empty;

		public string CEOName
		{
			get { return m_CEOName; }
			set { m_CEOName = value; }
		}
		private string m_CEOName = string.Empty;

		public string ContactPersonName
		{
			get { return m_ContactPersonName; }
			set { m_ContactPersonName = value; }
		}
		private string m_ContactPersonName = string.Empty;

		/// <summary>
		/// Free text with no format check; the phone, fax and mail fields below work the same way.
		/// </summary>
		public string ZipCode
		{
			get { return m_ZipCode; }
			set { m_ZipCode = value; }
		}
		private string m_ZipCode = string.Empty;

		/// <summary>
		/// The three address parts are kept separate, and the class never joins them.
		/// </summary>
		public string Address1
		{
			get { return m_Address1; }
			set { m_Address1 = value; }
		}
		private string m_Address1 = string.Empty;

		public string Address2
		{
			get { return m_Address2; }
			set { m_Address2 = value; }
		}
		private string m_Address2 = string.Empty;

		public string Address3
		{
			get { return m_Address3; }
			set { m_Address3 = value; }
		}
		private string m_Address3 = string.Empty;

		public string CellPhoneNumber
		{
			get { return m_CellPhoneNumber; }
			set { m_CellPhoneNumber = value; }
		}
		private string m_CellPhoneNumber = string.Empty;

		public string MailAddress
		{
			get { return m_MailAddress; }
			set { m_MailAddress = value; }
		}
		private string m_MailAddress = string.Empty;

		public string PhoneNumber
		{
			get { return m_PhoneNumber; }
			set { m_PhoneNumber = value; }
		}
		private string m_PhoneNumber = string.Empty;

		public string FaxNumber
		{
			get { return m_FaxNumber; }
			set { m_FaxNumber = value; }
		}
		private string m_FaxNumber = string.Empty;

		public string JapaneseSyllabary
		{
			get { return m_JapaneseSyllabary; }
			set { m_JapaneseSyllabary = value; }
		}
		private string m_JapaneseSyllabary = string.Empty;

		public DateTime StartDate
		{
			get { return m_StartDate; }
			set { m_StartDate = value; }
		}
		/// <summary>
		/// Starts at DateTime.MinValue rather than at the current time, unlike CreateDate, so the
		/// only way to detect an unset start date is to compare it with DateTime.MinValue.
		/// </summary>
		private DateTime m_StartDate = DateTime.MinValue;

		public string Note
		{
			get { return m_Note; }
			set { m_Note = value; }
		}
		private string m_Note = string.Empty;

		#endregion

		#region 既存テーブル情報

		/// <summary>
		/// This property and its field start with a lower-case letter, unlike the rest of the
		/// class, and C# names are case sensitive, so callers must use this exact spelling.
		/// </summary>
		private int m_labourKind;
		public int labourKind
		{
			get { return m_labourKind; }
			set { m_labourKind = value; }
		}
		/// <summary>
		/// Declared as an int, not as a DateTime like CreateDate and StartDate, so callers decide
		/// how a date is encoded in it.
		/// </summary>
		private int m_OrderDate;

		public int OrderDate
		{
			get { return m_OrderDate; }
			set { m_OrderDate = value; }
		}

		private int m_OrderNo;

		public int OrderNo
		{
			get { return m_OrderNo; }
			set { m_OrderNo = value; }
		}
		#endregion

		#region 標準情報(記録者・記録日時／更新者・更新日時)

		public DateTime EntryDate
		{
			get { return m_EntryDate; }
			set { m_EntryDate = value; }
		}
		private DateTime m_EntryDate = DateTime.Now;

		public DateTime UpdateDate
		{
			get { return m_UpdateDate; }
			set { m_UpdateDate = value; }
		}
		private DateTime m_UpdateDate = DateTime.Now;


		#endregion

	}
}
