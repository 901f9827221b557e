/*
 * Carries one customer registration entry. It records who created it and when, a data mode, a
 * source category and code, order details, and a corporate status name and point. It also holds
 * two orderer names, a department, a person, an address in three parts, phone, fax and mail, and
 * timestamps. Strings start empty rather than null and numbers start at 0. Properties pass values
 * straight through with no validation.
 */
using System;

namespace ProcessManagement.DataModel
{
/// <summary>
/// 顧客登録
/// </summary>
	public class CostomerRegist
	{
		/// <summary>申請の種類（DataMode）</summary>
		public enum enumDataMode
		{
			cdmAdd = 0,		// 新規登録
			cdmModify = 1,	// 修正
		}

		private int m_CreatePersonCode = 0;

		/// <summary>
		/// CreateDate, EntryDate and UpdateDate each read the clock on their own at construction,
		/// so they can differ by a few ticks.
		/// </summary>
		private System.DateTime m_CreateDate = System.DateTime.Now;

		/// <summary>
		/// The only number without an initializer, though the language still starts it at 0.
		/// </summary>
		private int m_SeqNo;

		/// <summary>
		/// Holds an enumDataMode value as an int. The default 0 matches cdmAdd and 1 matches
		/// cdmModify, and other integers are accepted without a check.
		/// </summary>
		private int m_DataMode = 0;

		/// <summary>
		/// Starts at 0 like SourceCode; this class does not relate the two values.
		/// </summary>
		private int m_SourceCotegory = 0;

		private int m_SourceCode = 0;

		private int m_PetitionPeriod = 0;

		private int m_OrderFlg = 0;

		private string m_CorporateStatusName = string.Empty;

		private int m_CorporateStatusPoint = 0;

		private string m_OrderersName1 = string.Empty;

		private string m_OrderersName2 = string.Empty;

		private string m_DepartmentName = string.Empty;

		private string m_PersonName = string.Empty;

		private string m_ZipCode = string.Empty;

		private string m_Address1 = string.Empty;

		private string m_Address2 = string.Empty;

		private string m_Address3 = string.Empty;

		private string m_PhoneNumber = string.Empty;

		private string m_FaxNumber = string.Empty;

		private string m_MailAddress = string.Empty;

		private string m_note = string.Empty;

		private int m_OrderCotegory = 0;

		/// <summary>
		/// OrderDate is an int, not a DateTime, so any conversion to a date is left to callers; it
		/// starts at 0.
		/// </summary>
		private int m_OrderDate = 0;

		private int m_OrderNo = 0;

		/// <summary>
		/// The department code and name are stored separately, and nothing here keeps them in step.
		/// </summary>
		private int m_CreateDepartmentCode = 0;

		private string m_CreateDepartmentName = string.Empty;

		 private System.DateTime m_EntryDate = System.DateTime.Now;

		private System.DateTime m_UpdateDate = System.DateTime.Now;

		public int CreatePersonCode
		{
			get
			{
				return m_CreatePersonCode;
			}
			set
			{
				m_CreatePersonCode = value;
			}
		}


		public System.DateTime CreateDate
		{
			get
			{
				return m_CreateDate;
			}
			set
			{
				m_CreateDate = value;
			}
		}



		public int SeqNo
		{
			get
			{
				return m_SeqNo;
			}
			set
			{
				m_SeqNo = value;
			}
		}


		public int DataMode
		{
			get
			{
				return m_DataMode;
			}
			set
			{
				m_DataMode = value;
			}
		}


		public int SourceCotegory
		{
			get
			{
				return m_SourceCotegory;
			}
			set
			{
				m_SourceCotegory = value;
			}
		}


		public int SourceCode
		{
			get
			{
				return m_SourceCode;
			}
			set
			{
				m_SourceCode = value;
			}
		}


		public int PetitionPeriod
		{
			get
			{
				return m_PetitionPeriod;
			}
			set
			{
				m_PetitionPeriod = value;
			}
		}


		public int OrderFlg
		{
			get
			{
				return m_OrderFlg;
			}
			set
			{
				m_OrderFlg = value;
			}
		}


		/// <summary>
		/// Setters accept null, so a string property can become null even though its field starts
		/// empty.
		/// </summary>
		public string CorporateStatusName
		{
			get
			{
				return m_CorporateStatusName;
			}
			set
			{
				m_CorporateStatusName = value;
			}
		}


		public int CorporateStatusPoint
		{
			get
			{
				return m_CorporateStatusPoint;
			}
			set
			{
				m_CorporateStatusPoint = value;
			}
		}


		public string OrderersName1
		{
			get
			{
				return m_OrderersName1;
			}
			set
			{
				m_OrderersName1 = value;
			}
		}


		public string OrderersName2
		{
			get
			{
				return m_OrderersName2;
			}
			set
			{
				m_OrderersName2 = value;
			}
		}


		public string DepartmentName
		{
			get
			{
				return m_DepartmentName;
			}
			set
			{
				m_DepartmentName = value;
			}
		}


		public string PersonName
		{
			get
			{
				return m_PersonName;
			}
			set
			{
				m_PersonName = value;
			}
		}


		public string ZipCode
		{
			get
			{
				return m_ZipCode;
			}
			set
			{
				m_ZipCode = value;
			}
		}


		public string Address1
		{
			get
			{
				return m_Address1;
			}
			set
			{
				m_Address1 = value;
			}
		}


		public string Address2
		{
			get
			{
				return m_Address2;
			}
			set
			{
				m_Address2 = value;
			}
		}


		public string Address3
		{
			get
			{
				return m_Address3;
			}
			set
			{
				m_Address3 = value;
			}
		}


		public string PhoneNumber
		{
			get
			{
				return m_PhoneNumber;
			}
			set
			{
				m_PhoneNumber = value;
			}
		}


		public string FaxNumber
		{
			get
			{
				return m_FaxNumber;
			}
			set
			{
				m_FaxNumber = value;
			}
		}


		public string MailAddress
		{
			get
			{
				return m_MailAddress;
			}
			set
			{
				m_MailAddress = value;
			}
		}


		public string Note
		{
			get
			{
				return m_note;
			}
			set
			{
				m_note = value;
			}
		}


		public int OrderCotegory
		{
			get
			{
				return m_OrderCotegory;
			}
			set
			{
				m_OrderCotegory = value;
			}
		}


		public int OrderDate
		{
			get
			{
				return m_OrderDate;
			}
			set
			{
				m_OrderDate = value;
			}
		}


		public int OrderNo
		{
			get
			{
				return m_OrderNo;
			}
			set
			{
				m_OrderNo = value;
			}
		}


		public int CreateDepartmentCode
		{
			get
			{
				return m_CreateDepartmentCode;
			}
			set
			{
				m_CreateDepartmentCode = value;
			}
		}


		public string CreateDepartmentName
		{
			get
			{
				return m_CreateDepartmentName;
			}
			set
			{
				m_CreateDepartmentName = value;
			}
		}


		public System.DateTime EntryDate
		{
			get
			{
				return m_EntryDate;
			}
			set
			{
				m_EntryDate = value;
			}
		}


		/// <summary>
		/// No setter in this class touches UpdateDate, so callers must set it themselves when they
		/// change other values.
		/// </summary>
		public System.DateTime UpdateDate
		{
			get
			{
				return m_UpdateDate;
			}
			set
			{
				m_UpdateDate = value;
			}
		}
	}
}
