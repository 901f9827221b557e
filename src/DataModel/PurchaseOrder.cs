/*
 * Models one order header as get/set properties over private fields: the order amount, payment
 * split terms, assigned staff, print state and a block of order-status dates. No logic links the
 * fields, so PrePaymentsPrice, PartialPaymentPrice and CompletionPaymentPrice are never summed or
 * checked against OrderPrice. Dates have two defaults: CreateDate, EntryDate and UpdateDate start
 * at construction time, and the others start at DateTime.MinValue, which reading code cannot tell
 * apart from a real DateTime.MinValue.
 */
using System;

namespace ProcessManagement.DataModel
{
	/// <summary>
	/// テーブル:PurchaseOrder
	/// </summary>
	public class PurchaseOrder
	{
		/// <summary>
		/// 注文情報_出力確認
		/// </summary>
		public enum OrderStatusDef
		{
			/// <summary>
			/// なし
			/// </summary>
			NoStatus = 0,
			/// <summary>
			/// 有
			/// </summary>
			Order = 1,
			/// <summary>
			/// 無
			/// </summary>
			NonOrder = 2

		}

		#region 注文情報

		private int m_ConstructionCode;

		public int ConstructionCode
		{
			get { return m_ConstructionCode; }
			set { m_ConstructionCode = value; }
		}

		private int m_SeqNo;

		public int SeqNo
		{
			get { return m_SeqNo; }
			set { m_SeqNo = value; }
		}

		private int m_CompanyCode;

		public int CompanyCode
		{
			get { return m_CompanyCode; }
			set { m_CompanyCode = value; }
		}

		public DateTime CreateDate
		{
			get { return m_CreateDate; }
			set { m_CreateDate = value; }
		}
		private DateTime m_CreateDate = DateTime.Now;

		/// <summary>
		/// Stored as given; the class derives it from no other property.
		/// </summary>
		private double m_OrderPrice;

		public double OrderPrice
		{
			get { return m_OrderPrice; }
			set { m_OrderPrice = value; }
		}

		public DateTime LastRowStringDate
		{
			get { return m_LastRowStringDate; }
			set { m_LastRowStringDate = value; }
		}
		/// <summary>
		/// Starts at DateTime.MinValue rather than at the current time, unlike CreateDate, so a new
		/// instance has no real date here until a caller sets one.
		/// </summary>
		private DateTime m_LastRowStringDate = DateTime.MinValue;

		private int m_OrderSheetType;

		public int OrderSheetType
		{
			get { return m_OrderSheetType; }
			set { m_OrderSheetType = value; }
		}

		private int m_PaymentTerms;

		public int PaymentTerms
		{
			get { return m_PaymentTerms; }
			set { m_PaymentTerms = value; }
		}

		/// <summary>
		/// A double with no range check; the class does not bound it to a fraction or a percentage,
		/// so its scale is whatever the caller stores.
		/// </summary>
		private double m_CashRatio;

		public double CashRatio
		{
			get { return m_CashRatio; }
			set { m_CashRatio = value; }
		}

		private int m_BillPeriod;

		public int BillPeriod
		{
			get { return m_BillPeriod; }
			set { m_BillPeriod = value; }
		}

		private int m_PrePayments;

		public int PrePayments
		{
			get { return m_PrePayments; }
			set { m_PrePayments = value; }
		}

		private int m_PrePaymentsDays;

		public int PrePaymentsDays
		{
			get { return m_PrePaymentsDays; }
			set { m_PrePaymentsDays = value; }
		}

		/// <summary>
		/// Independent of PrePayments and PrePaymentsDays; for example, setting PrePayments to 0
		/// leaves an earlier PrePaymentsPrice unchanged.
		/// </summary>
		private double m_PrePaymentsPrice;

		public double PrePaymentsPrice
		{
			get { return m_PrePaymentsPrice; }
			set { m_PrePaymentsPrice = value; }
		}

		private int m_PartialPayment;

		public int PartialPayment
		{
			get { return m_PartialPayment; }
			set { m_PartialPayment = value; }
		}

		private int m_PartialPaymentMounth;

		public int PartialPaymentMounth
		{
			get { return m_PartialPaymentMounth; }
			set { m_PartialPaymentMounth = value; }
		}

		/// <summary>
		/// Two separate day values are kept, and nothing orders them, so PartialPaymentDay2 may be
		/// smaller than PartialPaymentDay1.
		/// </summary>
		private int m_PartialPaymentDay1;

		public int PartialPaymentDay1
		{
			get { return m_PartialPaymentDay1; }
			set { m_PartialPaymentDay1 = value; }
		}

		private int m_PartialPaymentDay2;

		public int PartialPaymentDay2
		{
			get { return m_PartialPaymentDay2; }
			set { m_PartialPaymentDay2 = value; }
		}

		private double m_PartialPaymentPrice;

		public double PartialPaymentPrice
		{
			get { return m_PartialPaymentPrice; }
			set { m_PartialPaymentPrice = value; }
		}

		private int m_CompletionPayment;

		public int CompletionPayment
		{
			get { return m_CompletionPayment; }
			set { m_CompletionPayment = value; }
		}

		private int m_CompletionPaymentDays;

		public int CompletionPaymentDays
		{
			get { return m_CompletionPaymentDays; }
			set { m_CompletionPaymentDays = value; }
		}

		private double m_CompletionPaymentPrice;

		public double CompletionPaymentPrice
		{
			get { return m_CompletionPaymentPrice; }
			set { m_CompletionPaymentPrice = value; }
		}

		private int m_LeadEngineerCode;

		public int LeadEngineerCode
		{
			get { return m_LeadEngineerCode; }
			set { m_LeadEngineerCode = value; }
		}

		/// <summary>
		/// Stored next to LeadEngineerCode but not looked up from it, so changing the code leaves
		/// the name as it was.
		/// </summary>
		public string LeadEngineerName
		{
			get { return m_LeadEngineerName; }
			set { m_LeadEngineerName = value; }
		}
		private string m_LeadEngineerName = string.Empty;

		private int m_SafetyOfficerCode;

		public int SafetyOfficerCode
		{
			get { return m_SafetyOfficerCode; }
			set { m_SafetyOfficerCode = value; }
		}

		/// <summary>
		/// Likewise independent of SafetyOfficerCode.
		/// </summary>
		public string SafetyOfficerName
		{
			get { return m_SafetyOfficerName; }
			set { m_SafetyOfficerName = value; }
		}
		private string m_SafetyOfficerName = string.Empty;

		private int m_WorkersCount;

		public int WorkersCount
		{
			get { return m_WorkersCount; }
			set { m_WorkersCount = value; }
		}

		public DateTime PrintoutDate
		{
			get { return m_PrintoutDate; }
			set { m_PrintoutDate = value; }
		}
		/// <summary>
		/// Remains DateTime.MinValue until set, so in a comparison it sorts before any real date.
		/// </summary>
		private DateTime m_PrintoutDate = DateTime.MinValue;

		/// <summary>
		/// A plain int with no enum in this class, so any value is kept.
		/// </summary>
		private int m_RePrintFlag;

		public int RePrintFlag
		{
			get { return m_RePrintFlag; }
			set { m_RePrintFlag = value; }
		}

		#endregion

		#region 出力確認用

		public DateTime OrderDate
		{
			get { return m_OrderDate; }
			set { m_OrderDate = value; }
		}
		private DateTime m_OrderDate = DateTime.MinValue;

		/// <summary>
		/// Holds an OrderStatusDef code as an int. The default 0 equals OrderStatusDef.NoStatus,
		/// and (int)OrderStatusDef.NonOrder gives 2.
		/// </summary>
		private int m_OrderStatus;

		public int OrderStatus
		{
			get { return m_OrderStatus; }
			set { m_OrderStatus = value; }
		}

		public DateTime OrderStDate
		{
			get { return m_OrderStDate; }
			set { m_OrderStDate = value; }
		}
		/// <summary>
		/// Starts at DateTime.MinValue like OrderEdDate, and nothing keeps it on or before
		/// OrderEdDate.
		/// </summary>
		private DateTime m_OrderStDate = DateTime.MinValue;

		public DateTime OrderEdDate
		{
			get { return m_OrderEdDate; }
			set { m_OrderEdDate = value; }
		}
		private DateTime m_OrderEdDate = DateTime.MinValue;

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
