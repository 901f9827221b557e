/*
 * Holds one payment line for a company code, target date, sequence number and line count. It
 * carries a labour kind, a bill price, several other price amounts, a CnstrPrice with a marker,
 * and approval data with timestamps. Amounts are long and stored as given; the class computes no
 * totals. ApprovalEndFlg holds an ApprovalEndFlgDef value as an int.
 */
using System;

namespace ProcessManagement.DataModel
{
/// <summary>
/// 支払データ詳細
/// </summary>
	public class PaymentDataDetail
	{
		/// <summary>
		/// Values for ApprovalEndFlg; its default 0 is UnKown, so a new line reads as UnKown until
		/// set to 1.
		/// </summary>
		public enum ApprovalEndFlgDef : int
		{
			UnKown	= 0,
			Approval = 1
		}

		private int m_CompanyCode;

		private int m_TargetDate;

		private int m_SeqNo;

		private int m_LineCount;

		private int m_labourKind;

		/// <summary>
		/// Each price is an independent long starting at 0; nothing here adds or subtracts
		/// DiscountPrice or OffsetPrice to or from BillPrice.
		/// </summary>
		private long m_BillPrice;

		private long m_DiscountPrice;

		private long m_OffsetPrice;

		private long m_NextCoPrice;

		private long m_HighwPrice;

		private long m_HardwPrice;

		private long m_IndsWasteTax;

		private long m_CnstrPrice;

		/// <summary>
		/// Starts at -1 rather than 0 like the other numbers, so a value never set is distinct from
		/// 0; this class gives -1, 0 and other values no meaning of its own.
		/// </summary>
		private int m_CnstrPriceExist = -1;

		/// <summary>
		/// Starts at 0, and no approver name is stored beside it, unlike PaymentApprovalInfo.
		/// </summary>
		private int m_ApprovalPersonCode;

		/// <summary>
		/// Starts at DateTime.MinValue, so a date never set can be detected by that value.
		/// </summary>
		private System.DateTime m_ApprovalDate = System.DateTime.MinValue;

		private int m_ApprovalEndFlg;

		/// <summary>
		/// Entry and update times read the clock at construction.
		/// </summary>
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


		public int LabourKind
		{
			get
			{
				return m_labourKind;
			}
			set
			{
				m_labourKind = value;
			}
		}


		public long BillPrice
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


		public long DiscountPrice
		{
			get
			{
				return m_DiscountPrice;
			}
			set
			{
				m_DiscountPrice = value;
			}
		}


		public long OffsetPrice
		{
			get
			{
				return m_OffsetPrice;
			}
			set
			{
				m_OffsetPrice = value;
			}
		}


		public long NextCoPrice
		{
			get
			{
				return m_NextCoPrice;
			}
			set
			{
				m_NextCoPrice = value;
			}
		}


		public long HighwPrice
		{
			get
			{
				return m_HighwPrice;
			}
			set
			{
				m_HighwPrice = value;
			}
		}


		public long HardwPrice
		{
			get
			{
				return m_HardwPrice;
			}
			set
			{
				m_HardwPrice = value;
			}
		}


		public long IndsWasteTax
		{
			get
			{
				return m_IndsWasteTax;
			}
			set
			{
				m_IndsWasteTax = value;
			}
		}


		public long CnstrPrice
		{
			get
			{
				return m_CnstrPrice;
			}
			set
			{
				m_CnstrPrice = value;
			}
		}

		public int CnstrPriceExist
		{
			get
			{
				return m_CnstrPriceExist;
			}
			set
			{
				m_CnstrPriceExist = value;
			}
		}

		public int ApprovalPersonCode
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


		public int ApprovalEndFlg
		{
			get
			{
				return m_ApprovalEndFlg;
			}
			set
			{
				m_ApprovalEndFlg = value;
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
