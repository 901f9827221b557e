/*
 * Records one change to an order price for a construction code. It holds a change number, date and
 * person, and the value before and after, each with and without tax, plus a comment and
 * timestamps. The class stores what callers set; it computes no tax and does not compare the
 * before and after values.
 */
using System;

namespace ProcessManagement.DataModel
{
	public class OrdersPriceData
	{
		private int m_ConstructionCode;

		private int m_ChangeNo;

		/// <summary>
		/// Starts at DateTime.MinValue, while EntryDate and UpdateDate start at the current time.
		/// </summary>
		private DateTime m_ChangeDate = DateTime.MinValue;

		/// <summary>
		/// Both the code and the name of the changing person are stored, and this class does not
		/// keep them in step.
		/// </summary>
		private int m_ChangePersonCode;

		private string m_ChangePersonName = string.Empty;

		/// <summary>
		/// The four values are int, unlike the long amounts in InvoiceData and PaymentDataDetail,
		/// so they must stay within int range; callers supply the in-tax values rather than having
		/// them derived.
		/// </summary>
		private int m_BeforeValue;

		private int m_BeforeValueInTax;

		private int m_AfterValue;

		private int m_AfterValueInTax;

		private string m_ChangeComment = string.Empty;

		private DateTime m_EntryDate = DateTime.Now;

		private DateTime m_UpdateDate = DateTime.Now;

		public int ConstructionCode
		{
			get
			{
				return m_ConstructionCode;
			}
			set
			{
				m_ConstructionCode = value;
			}
		}


		public int ChangeNo
		{
			get
			{
				return m_ChangeNo;
			}
			set
			{
				m_ChangeNo = value;
			}
		}


		public DateTime ChangeDate
		{
			get
			{
				return m_ChangeDate;
			}
			set
			{
				m_ChangeDate = value;
			}
		}


		public int ChangePersonCode
		{
			get
			{
				return m_ChangePersonCode;
			}
			set
			{
				m_ChangePersonCode = value;
			}
		}


		public string ChangePersonName
		{
			get
			{
				return m_ChangePersonName;
			}
			set
			{
				m_ChangePersonName = value;
			}
		}


		public int BeforeValue
		{
			get
			{
				return m_BeforeValue;
			}
			set
			{
				m_BeforeValue = value;
			}
		}


		public int BeforeValueInTax
		{
			get
			{
				return m_BeforeValueInTax;
			}
			set
			{
				m_BeforeValueInTax = value;
			}
		}


		public int AfterValue
		{
			get
			{
				return m_AfterValue;
			}
			set
			{
				m_AfterValue = value;
			}
		}


		public int AfterValueInTax
		{
			get
			{
				return m_AfterValueInTax;
			}
			set
			{
				m_AfterValueInTax = value;
			}
		}


		public string ChangeComment
		{
			get
			{
				return m_ChangeComment;
			}
			set
			{
				m_ChangeComment = value;
			}
		}


		public DateTime EntryDate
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


		public DateTime UpdateDate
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
