/*
 * Keeps one job category master row, made up of a code, a display order, a name and a delete flag,
 * as get/set properties with no logic. The name starts as string.Empty and both dates at
 * construction time.
 */
using System;

namespace ProcessManagement.DataModel
{
	/// <summary>
	/// テーブル:SubContractorJobCategory
	/// </summary>
	public class SubContractorJobCategory
	{
		#region 工種マスタ情報

		private int m_JobCategoryCode;

		public int JobCategoryCode
		{
			get { return m_JobCategoryCode; }
			set { m_JobCategoryCode = value; }
		}

		private int m_DisplayOrder;

		public int DisplayOrder
		{
			get { return m_DisplayOrder; }
			set { m_DisplayOrder = value; }
		}

		public string JobCategoryName
		{
			get { return m_JobCategoryName; }
			set { m_JobCategoryName = value; }
		}
		private string m_JobCategoryName = string.Empty;

		/// <summary>
		/// No enum is defined for this flag, so any int, not only 0 or 1, is stored as given.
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
