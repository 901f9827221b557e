/*
 * Holds one row that pairs a construction code with a status flag and a field number, as get/set
 * properties over private fields. All ints start at 0 and both dates at the instant of
 * construction, and nothing is validated or derived.
 */
using System;

namespace ProcessManagement.DataModel
{
	/// <summary>
	/// テーブル:PeriodAvoidance
	/// </summary>
	public class PeriodAvoidance
	{
		#region 工期停止情報

		private int m_ConstructionCode;

		public int ConstructionCode
		{
			get { return m_ConstructionCode; }
			set { m_ConstructionCode = value; }
		}

		/// <summary>
		/// No enum is defined for this flag, so any int is stored as given.
		/// </summary>
		private int m_ConstructionStatusFlg;

		public int ConstructionStatusFlg
		{
			get { return m_ConstructionStatusFlg; }
			set { m_ConstructionStatusFlg = value; }
		}

		private int m_FieldNo;

		public int FieldNo
		{
			get { return m_FieldNo; }
			set { m_FieldNo = value; }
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
