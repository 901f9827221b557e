/*
 * Models one detail line as get/set properties, with two nested enums naming the codes that
 * GroupCount and DataTypeFlag store as ints. No value is derived from another one. Strings start
 * at string.Empty, numbers at 0 and both dates at construction time.
 */
using System;

namespace ProcessManagement.DataModel
{
	/// <summary>
	/// テーブル:PurchaseOrderDetail
	/// </summary>
	public class PurchaseOrderDetail
	{
		/// <summary>
		/// 見積単位
		/// 注文情報_明細グループID
		/// </summary>
		public enum GroupCountDef
		{
			/// <summary>
			/// 見積単位
			/// </summary>
			Detail = 0,
			/// <summary>
			/// 見積条件
			/// </summary>
			OrderingCondition = 1,
			/// <summary>
			/// 注意事項
			/// </summary>
			InstructionCondition = 2,
			/// <summary>
			/// 法定福利
			/// </summary>
			StatutoryWelfare = 9
		}

		/// <summary>
		/// 注文書_データ種別
		/// </summary>
		public enum DataTypeFlagDef
		{
			/// <summary>
			/// 一般
			/// </summary>
			CommonData = 0,
			/// <summary>
			/// 法定福利
			/// </summary>
			StatutoryWelfare = 1
		}

		#region 注文×明細情報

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

		/// <summary>
		/// Holds a GroupCountDef code. The enum's values are 0, 1, 2 and 9, so a stored int from 3
		/// to 8 matches no member.
		/// </summary>
		private int m_GroupCount;

		public int GroupCount
		{
			get { return m_GroupCount; }
			set { m_GroupCount = value; }
		}

		private int m_LineCount;

		public int LineCount
		{
			get { return m_LineCount; }
			set { m_LineCount = value; }
		}

		private int m_ComponentCode;

		public int ComponentCode
		{
			get { return m_ComponentCode; }
			set { m_ComponentCode = value; }
		}

		private int m_ItemCode;

		public int ItemCode
		{
			get { return m_ItemCode; }
			set { m_ItemCode = value; }
		}

		public string FirstString
		{
			get { return m_FirstString; }
			set { m_FirstString = value; }
		}
		private string m_FirstString = string.Empty;

		public string SecondString
		{
			get { return m_SecondString; }
			set { m_SecondString = value; }
		}
		private string m_SecondString = string.Empty;

		private double m_UnitCount;

		public double UnitCount
		{
			get { return m_UnitCount; }
			set { m_UnitCount = value; }
		}

		public string UnitName
		{
			get { return m_UnitName; }
			set { m_UnitName = value; }
		}
		private string m_UnitName = string.Empty;

		private double m_UnitPrice;

		public double UnitPrice
		{
			get { return m_UnitPrice; }
			set { m_UnitPrice = value; }
		}

		/// <summary>
		/// Kept as given: with UnitCount 2.5 and UnitPrice 1000, this stays at its old value rather
		/// than becoming 2500 until a caller writes it.
		/// </summary>
		private double m_OrdersLinePrice;

		public double OrdersLinePrice
		{
			get { return m_OrdersLinePrice; }
			set { m_OrdersLinePrice = value; }
		}

		/// <summary>
		/// Declared as Int64, so it can hold codes beyond the int range of the other code fields
		/// here.
		/// </summary>
		private Int64 m_SourceCode;

		public Int64 SourceCode
		{
			get { return m_SourceCode; }
			set { m_SourceCode = value; }
		}

		private int m_SourceDetailCnt;

		public int SourceDetailCnt
		{
			get { return m_SourceDetailCnt; }
			set { m_SourceDetailCnt = value; }
		}

		/// <summary>
		/// Holds a DataTypeFlagDef code. StatutoryWelfare is 1 in this enum but 9 in GroupCountDef,
		/// so casting a member of the wrong enum stores a different number.
		/// </summary>
		private int m_DataTypeFlag;

		public int DataTypeFlag
		{
			get { return m_DataTypeFlag; }
			set { m_DataTypeFlag = value; }
		}

		/// <summary>
		/// A double with no range check, and no price in the class is computed from it.
		/// </summary>
		private double m_StatutoryWelfareRate;

		public double StatutoryWelfareRate
		{
			get { return m_StatutoryWelfareRate; }
			set { m_StatutoryWelfareRate = value; }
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
