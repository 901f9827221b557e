/*
 * Keeps one person's daily record as get/set properties: start, end and total distance values,
 * five int flags, and the entry and update dates. No value is derived from another, and
 * AttendanceDate, EntryDate and UpdateDate all start at the instant of construction.
 */
using System;

namespace ProcessManagement.DataModel
{
	/// <summary>
	/// テーブル:TranceportDailyData
	/// </summary>
	public class TranceportDailyData
	{
		#region 運賃管理日次情報

		private int m_PersonCode;

		public int PersonCode
		{
			get { return m_PersonCode; }
			set { m_PersonCode = value; }
		}

		public DateTime AttendanceDate
		{
			get { return m_AttendanceDate; }
			set { m_AttendanceDate = value; }
		}
		private DateTime m_AttendanceDate = DateTime.Now;

		private double m_StartDistance;

		public double StartDistance
		{
			get { return m_StartDistance; }
			set { m_StartDistance = value; }
		}

		private double m_ComplateDistance;

		public double ComplateDistance
		{
			get { return m_ComplateDistance; }
			set { m_ComplateDistance = value; }
		}

		/// <summary>
		/// Stored independently: with StartDistance 100 and ComplateDistance 130, TotalDistance
		/// stays 0 until a caller sets it to 30.
		/// </summary>
		private double m_TotalDistance;

		public double TotalDistance
		{
			get { return m_TotalDistance; }
			set { m_TotalDistance = value; }
		}

		/// <summary>
		/// The five flags that follow are plain ints with no enum in this class, so any value is
		/// stored as given.
		/// </summary>
		private int m_OfficeGoFlg;

		public int OfficeGoFlg
		{
			get { return m_OfficeGoFlg; }
			set { m_OfficeGoFlg = value; }
		}

		private int m_OfficeOutFlg;

		public int OfficeOutFlg
		{
			get { return m_OfficeOutFlg; }
			set { m_OfficeOutFlg = value; }
		}

		private int m_TrancePayGoFlg;

		public int TrancePayGoFlg
		{
			get { return m_TrancePayGoFlg; }
			set { m_TrancePayGoFlg = value; }
		}

		private int m_TrancePayOutFlg;

		public int TrancePayOutFlg
		{
			get { return m_TrancePayOutFlg; }
			set { m_TrancePayOutFlg = value; }
		}

		private int m_WareHouseFlg;

		public int WareHouseFlg
		{
			get { return m_WareHouseFlg; }
			set { m_WareHouseFlg = value; }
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
