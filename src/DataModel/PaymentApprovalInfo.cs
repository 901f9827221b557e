/*
 * Holds one approval step for a payment. It carries a company code, a target date, a sequence
 * number, a line count, an approval number, the approver's code and name, an authority level, an
 * approval date and timestamps. It has no logic.
 */
using System;

namespace ProcessManagement.DataModel
{
/// <summary>
/// 支払稟議情報
/// </summary>
	public class PaymentApprovalInfo
	{
		private int m_CompanyCode;

		/// <summary>
		/// An int here, whereas DepositApprovalInfo keeps TargetDate as a string, so matching the
		/// two needs a conversion.
		/// </summary>
		private int m_TargetDate;

		private int m_SeqNo;

		private int m_LineCount;

		private int m_ApprovalNo;

		/// <summary>
		/// Backs the property named ApprovalPerson, so the field and property names differ;
		/// PaymentDataDetail exposes the same kind of code as ApprovalPersonCode.
		/// </summary>
		private int m_ApprovalPersonCode;

		private string m_ApprovalPersonName = "";

		private int m_ApprovalAuthority;

		/// <summary>
		/// Defaults to the creation time, unlike DepositApprovalInfo and PaymentDataDetail, which
		/// start at DateTime.MinValue, so a MinValue check will not detect an unset date here.
		/// </summary>
		private System.DateTime m_ApprovalDate = System.DateTime.Now;

		private System.DateTime m_EntryDate = System.DateTime.Now;

		private System.DateTime m_UpdateDate = System.DateTime.Now;
		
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


		public int LineCount
		{
			get
			{
				return m_LineCount;
			}
			set
			{
				m_LineCount = value;
			}
		}


		public int ApprovalNo
		{
			get
			{
				return m_ApprovalNo;
			}
			set
			{
				m_ApprovalNo = value;
			}
		}


		public int ApprovalPerson
		{
			get
			{
				return m_ApprovalPersonCode;
			}
			set
			{
				m_ApprovalPersonCode = value;
			}
		}


		public string ApprovalPersonName
		{
			get
			{
				return m_ApprovalPersonName;
			}
			set
			{
				m_ApprovalPersonName = value;
			}
		}


		public int ApprovalAuthority
		{
			get
			{
				return m_ApprovalAuthority;
			}
			set
			{
				m_ApprovalAuthority = value;
			}
		}


		public System.DateTime ApprovalDate
		{
			get
			{
				return m_ApprovalDate;
			}
			set
			{
				m_ApprovalDate = value;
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
