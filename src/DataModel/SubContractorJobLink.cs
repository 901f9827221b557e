/*
 * Keeps one row that links a CompanyCode to a JobCategoryCode with a DisplayOrder, as get/set
 * properties with no logic. Nothing here checks that either code exists or that a pair is unique,
 * and both dates start at construction time.
 */
using System;

namespace ProcessManagement.DataModel
{
	/// <summary>
	/// テーブル:SubContractorJobLink
	/// </summary>
	public class SubContractorJobLink
	{
		#region 外注先×工種情報

		private int m_CompanyCode;

		public int CompanyCode
		{
			get { return m_CompanyCode; }
			set { m_CompanyCode = value; }
		}

		private int m_JobCategoryCode;

		public int JobCategoryCode
		{
			get { return m_JobCategoryCode; }
			set { m_JobCategoryCode = value; }
		}

		/// <summary>
		/// Defaults to 0, so new links share a single order value until each one is set.
		/// </summary>
		private int m_DisplayOrder;

		public int DisplayOrder
		{
			get { return m_DisplayOrder; }
			set { m_DisplayOrder = value; }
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
