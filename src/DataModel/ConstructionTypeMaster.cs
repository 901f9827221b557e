/*
 * Defines four nested enums that name int codes, and a record whose get/set properties store those
 * codes as plain ints. The compiler does not tie the enums to the properties, so callers cast:
 * (int)RepairFlgDef.Modify gives 2 for RepairFlg, and reading a value back needs the reverse cast.
 * Dates start at construction time and NameString at string.Empty.
 */
using System;

namespace ProcessManagement.DataModel
{
	/// <summary>
	/// テーブル:ConstructionTypeMaster
	/// </summary>
	public class ConstructionTypeMaster
	{
		/// <summary>
		/// 公共建築区分
		/// </summary>
		public enum PublicFlgDef
		{
			/// <summary>
			/// なし
			/// </summary>
			Other = 0,
			/// <summary>
			/// 一般
			/// </summary>
			Community = 1,
			/// <summary>
			/// 官公庁
			/// </summary>
			Popular = 2
		}

		/// <summary>
		/// 補修区分
		/// </summary>
		public enum RepairFlgDef
		{
			/// <summary>
			/// なし
			/// </summary>
			Default = 0,
			/// <summary>
			/// 新築
			/// </summary>
			Create = 1,
			/// <summary>
			/// 補修
			/// </summary>
			Modify = 2
		}

		/// <summary>
		/// 費用連携
		/// </summary>
		public enum ExpensesLinkDef
		{
			/// <summary>
			/// 部門別
			/// </summary>
			ByDepartment = 0,
			/// <summary>
			/// 種類別
			/// </summary>
			PerType = 1
		}

		/// <summary>
		/// 物件区分
		/// </summary>
		public enum CompanyPropDef
		{
			/// <summary>
			/// 一般
			/// </summary>
			Normal = 0,
			/// <summary>
			/// 自社物件
			/// </summary>
			OwnProp = 1
		}

		#region 工事種類マスタ情報

		private int m_TypeCode;

		public int TypeCode
		{
			get { return m_TypeCode; }
			set { m_TypeCode = value; }
		}

		private int m_DisplayOrder;

		public int DisplayOrder
		{
			get { return m_DisplayOrder; }
			set { m_DisplayOrder = value; }
		}

		public string NameString
		{
			get { return m_NameString; }
			set { m_NameString = value; }
		}
		private string m_NameString = string.Empty;

		/// <summary>
		/// Holds a PublicFlgDef code. The default 0 equals PublicFlgDef.Other, so a new instance
		/// reads as Other until it is set.
		/// </summary>
		private int m_PublicFlg;

		public int PublicFlg
		{
			get { return m_PublicFlg; }
			set { m_PublicFlg = value; }
		}

		/// <summary>
		/// The default 0 equals RepairFlgDef.Default, and values outside 0 to 2 are stored without
		/// a check.
		/// </summary>
		private int m_RepairFlg;

		public int RepairFlg
		{
			get { return m_RepairFlg; }
			set { m_RepairFlg = value; }
		}

		private int m_SecRank;

		public int SecRank
		{
			get { return m_SecRank; }
			set { m_SecRank = value; }
		}

		/// <summary>
		/// The default 0 equals ExpensesLinkDef.ByDepartment, so an unset record casts back to that
		/// member.
		/// </summary>
		private int m_ExpensesLink;

		public int ExpensesLink
		{
			get { return m_ExpensesLink; }
			set { m_ExpensesLink = value; }
		}

		/// <summary>
		/// The default 0 equals CompanyPropDef.Normal.
		/// </summary>
		private int m_CompanyProp;

		public int CompanyProp
		{
			get { return m_CompanyProp; }
			set { m_CompanyProp = value; }
		}

		private int m_DeleteFlg;

		public int DeleteFlg
		{
			get { return m_DeleteFlg; }
			set { m_DeleteFlg = value; }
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
