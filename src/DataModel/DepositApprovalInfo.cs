/*
 * Holds one approval step for a deposit. It carries an orderer division and code, a target date, a
 * sequence number and a line count. It also records an approval number, the approver's code and
 * name, an authority level, an approval date and timestamps. All properties store values as given.
 */
using System;

namespace ProcessManagement.DataModel
{
/// <summary>
/// 入金稟議情報
/// </summary>
	public class DepositApprovalInfo
	{

		private int m_OrderersDivision;

		private int m_OrderersCode;

		/// <summary>
		/// A string starting empty, whereas PaymentApprovalInfo keeps TargetDate as an int, so
		/// callers must convert when comparing the two.
		/// </summary>
		private string m_TargetDate = string.Empty;

		private int m_SeqNo;

		private int m_LineCount;

		private int m_ApprovalNo;

		/// <summary>
		/// ApprovalPerson and ApprovalAuthority start at 0 and ApprovalPersonName starts empty, so
		/// an unset approver reads as code 0 with no name.
		/// </summary>
		private int m_ApprovalPerson = 0;

		private string m_ApprovalPersonName = string.Empty;

		private int m_ApprovalAuthority = 0;

		/// <summary>
		/// Starts at DateTime.MinValue rather than the current time, so a MinValue check tells that
		/// no approval date was set; PaymentApprovalInfo instead defaults this date to the creation
		/// time.
		/// </summary>
		private DateTime m_ApprovalDate = DateTime.MinValue;

		/// <summary>
		/// Entry and update times read the clock at construction.
		/// </summary>
		private DateTime m_EntryDate = DateTime.Now;

		private DateTime m_UpdateDate = DateTime.Now;

		public int OrderersDivision
		{
			get
			{
				return m_OrderersDivision;
			}
			set
			{
				m_OrderersDivision = value;
			}
		}


		public int OrderersCode
		{
			get
			{
				return m_OrderersCode;
			}
			set
			{
				m_OrderersCode = value;
			}
		}


		public string TargetDate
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
				return m_ApprovalPerson;
			}
			set
			{
				m_ApprovalPerson = value;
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


		public DateTime ApprovalDate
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
