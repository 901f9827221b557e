/*
 * Pairs one company-level record with a list of ConstructionFieldNameDetail rows. The record holds
 * a company code and name, a target date, a sequence number, a bill price and a person in charge.
 * The constructor creates the list empty, so callers can add rows at once.
 */
using System.Collections.Generic;

namespace ProcessManagement.DataModel
{
	public class ConstructionFieldNameHeader
	{
		/// <summary>
		/// Public field, not a property, so callers can replace it, even with null, after
		/// construction.
		/// </summary>
		public System.Collections.Generic.List<ConstructionFieldNameDetail> ConstructionFieldNameDetails;

		private int m_CompanyCode;
		private string m_CompanyName;
		private int m_TargetDate;
		private int m_SeqNo;
		private int m_BillPrice;
		private int m_PersonCharge;

		/// <summary>
		/// CompanyName and BillPrice are not set here, so they start as null and 0, while
		/// CompanyCode starts at -1.
		/// </summary>
		public ConstructionFieldNameHeader()
		{
			m_CompanyCode = -1;
			m_TargetDate = 0;
			m_SeqNo = 0;
			m_PersonCharge = 0;
			ConstructionFieldNameDetails = new List<ConstructionFieldNameDetail>();
			}

		public int CompanyCode
		{
			get
			{
				return m_CompanyCode;
			}
			set
			{
				m_CompanyCode = value;
			}
		}

		public string CompanyName
		{
			get
			{
				return m_CompanyName;
			}
			set
			{
				m_CompanyName = value;
			}
		}

		public int TargetDate
		{
			get
			{
				return m_TargetDate;
			}
			set
			{
				m_TargetDate = value;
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

		/// <summary>
		/// Kept apart from the rows; nothing here sums the rows' BillPrice into it.
		/// </summary>
		public int BillPrice
		{
			get
			{
				return m_BillPrice;
			}
			set
			{
				m_BillPrice = value;
			}
		}

		public int PersonCharge
		{
			get
			{
				return m_PersonCharge;
			}
			set
			{
				m_PersonCharge = value;
			}
		}


	}
}
