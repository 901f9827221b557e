/*
 * Keeps one period-history record as get/set properties over private fields, with no logic between
 * them. Every DateTime field starts at DateTime.Now when the instance is built, so a new object
 * carries its creation time in all four dates until a caller overwrites them.
 */
using System;

namespace ProcessManagement.DataModel
{
	/// <summary>
	/// テーブル:BizPeriodHistory
	/// </summary>
	public class BizPeriodHistory
	{
		/// <summary>
		/// 事業期数_データ種別
		/// </summary>
		public enum PeriodFlagDef
		{
			/// <summary>
			/// 事業期間
			/// </summary>
			BizPeriod = 0,
			/// <summary>
			/// 年度別
			/// </summary>
			ConstrYear = 1
		}

		#region 事業期間履歴管理情報

		private int m_PeriodYear;

		public int PeriodYear
		{
			get { return m_PeriodYear; }
			set { m_PeriodYear = value; }
		}

		/// <summary>
		/// Kept as an int rather than as PeriodFlagDef, and the setter stores any value: 0 and 1
		/// match the enum, while a value such as 5 is stored without a check.
		/// </summary>
		private int m_PeriodFlag;

		public int PeriodFlag
		{
			get { return m_PeriodFlag; }
			set { m_PeriodFlag = value; }
		}

		public DateTime BeginDate
		{
			get { return m_BeginDate; }
			set { m_BeginDate = value; }
		}
		private DateTime m_BeginDate = DateTime.Now;

		public DateTime CompleteDate
		{
			get { return m_CompleteDate; }
			set { m_CompleteDate = value; }
		}
		private DateTime m_CompleteDate = DateTime.Now;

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
