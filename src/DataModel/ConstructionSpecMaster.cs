/*
 * Carries one item and spec master row as get/set properties over private fields, with no
 * validation and no derived values. Ints and the double start at 0, strings at string.Empty and
 * both dates at the moment the instance is constructed.
 */
using System;

namespace ProcessManagement.DataModel
{
	/// <summary>
	/// テーブル:ConstructionSpecMaster
	/// </summary>
	public class ConstructionSpecMaster
	{
		#region 工事項目規格マスタ情報

		private int m_ItemCode;

		public int ItemCode
		{
			get { return m_ItemCode; }
			set { m_ItemCode = value; }
		}

		private int m_SpecCode;

		public int SpecCode
		{
			get { return m_SpecCode; }
			set { m_SpecCode = value; }
		}

		private int m_DisplayOrder;

		public int DisplayOrder
		{
			get { return m_DisplayOrder; }
			set { m_DisplayOrder = value; }
		}

		public string ItemName
		{
			get { return m_ItemName; }
			set { m_ItemName = value; }
		}
		/// <summary>
		/// Starts as string.Empty, so a new instance never returns null here, but the setter
		/// accepts null and the getter then returns null.
		/// </summary>
		private string m_ItemName = string.Empty;

		public string SpecName
		{
			get { return m_SpecName; }
			set { m_SpecName = value; }
		}
		private string m_SpecName = string.Empty;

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
		/// The class defines no enum for this flag, so any int is stored unchanged.
		/// </summary>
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
