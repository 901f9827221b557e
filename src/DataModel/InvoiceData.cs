/*
 * Holds one invoice record with the following values. There is an invoice number, the orderer
 * division and code, a request month and sequence number, creation and request dates, and a
 * request name. It also holds total and tax amounts, five comment lines, a completion flag and
 * timestamps. No property computes or checks anything; every value is stored as set.
 */
using System;

namespace ProcessManagement.DataModel
{
/// <summary>
///  請求書データ
/// </summary>
	public class InvoiceData
	{
		/// <summary>
		/// Values meant for CompleteFlg. Because that property is an int, compare against casts
		/// such as (int)CompleteFlgDef.Printed, and note that a deleted record holds -1, below both
		/// print states.
		/// </summary>
		public enum CompleteFlgDef : int
		{
			Deleted		= -1,		// 削除伝票
			NoPrint		= 0,		// 未出力
			Printed		= 1			// 印刷済み
		}

		private int m_InvoiceNo;

		private int m_OrderersDivision;

		private int m_OrderersCode;

		private int m_RequestMonth;

		private int m_SeqNo;

		/// <summary>
		/// CretateDate and RequestDate start at DateTime.MinValue, which callers can test for,
		/// while EntryDate and UpdateDate start at the current time.
		/// </summary>
		private DateTime m_CretateDate = DateTime.MinValue;

		private DateTime m_RequestDate = DateTime.MinValue;

		private string m_RequestName = string.Empty;

		/// <summary>
		/// Amounts are long, so values above the int limit of 2,147,483,647 still fit; TotalAmount
		/// and TaxAmount are kept separately and never added together here.
		/// </summary>
		private long m_TotalAmount;

		private long m_TaxAmount;

		/// <summary>
		/// The five comments start empty and are independent fields, so code that handles all of
		/// them must name each one.
		/// </summary>
		private string m_Comment1 = string.Empty;

		private string m_Comment2 = string.Empty;

		private string m_Comment3 = string.Empty;

		private string m_Comment4 = string.Empty;

		private string m_Comment5 = string.Empty;

		/// <summary>
		/// Starts at 0, which is NoPrint, so a new invoice counts as not printed until a caller
		/// sets the flag.
		/// </summary>
		private int m_CompleteFlg;

		private DateTime m_EntryDate = DateTime.Now;

		private DateTime m_UpdateDate = DateTime.Now;

	  public int InvoiceNo
		{
			get
			{
				return m_InvoiceNo;
			}
			set
			{
				m_InvoiceNo = value;
			}
		}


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


		public int RequestMonth
		{
			get
			{
				return m_RequestMonth;
			}
			set
			{
				m_RequestMonth = value;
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


		public DateTime CretateDate
		{
			get
			{
				return m_CretateDate;
			}
			set
			{
				m_CretateDate = value;
			}
		}


		public DateTime RequestDate
		{
			get
			{
				return m_RequestDate;
			}
			set
			{
				m_RequestDate = value;
			}
		}


		public string RequestName
		{
			get
			{
				return m_RequestName;
			}
			set
			{
				m_RequestName = value;
			}
		}


		public long TotalAmount
		{
			get
			{
				return m_TotalAmount;
			}
			set
			{
				m_TotalAmount = value;
			}
		}


		public long TaxAmount
		{
			get
			{
				return m_TaxAmount;
			}
			set
			{
				m_TaxAmount = value;
			}
		}


		public string Comment1
		{
			get
			{
				return m_Comment1;
			}
			set
			{
				m_Comment1 = value;
			}
		}


		public string Comment2
		{
			get
			{
				return m_Comment2;
			}
			set
			{
				m_Comment2 = value;
			}
		}


		public string Comment3
		{
			get
			{
				return m_Comment3;
			}
			set
			{
				m_Comment3 = value;
			}
		}


		public string Comment4
		{
			get
			{
				return m_Comment4;
			}
			set
			{
				m_Comment4 = value;
			}
		}


		public string Comment5
		{
			get
			{
				return m_Comment5;
			}
			set
			{
				m_Comment5 = value;
			}
		}


		public int CompleteFlg
		{
			get
			{
				return m_CompleteFlg;
			}
			set
			{
				m_CompleteFlg = value;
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
