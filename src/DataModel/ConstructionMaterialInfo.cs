/*
 * Records counts for one construction code and material item code: how many were rented, repaid
 * and junked. It also holds a process date, a completion flag and timestamps. Every property is a
 * plain read and write with no checks.
 */
using System;

namespace ProcessManagement.DataModel
{
	public class ConstructionMaterialInfo
	{
		/// <summary>
		/// Values meant for CompleteFlg; that property is an int, so the enum is not enforced and
		/// the default 0 equals ToLend.
		/// </summary>
		public enum CompleteFlgDef : int
		{
			ToLend		= 0,		// 貸し出し中
			Completed	= 1			// 返納済み
		}

		/// <summary>
		/// All three dates default to the moment the object is built, so a caller that never sets
		/// them stores creation time.
		/// </summary>
		private System.DateTime m_ProcessDate = System.DateTime.Now;

		private System.DateTime m_EntryDate = System.DateTime.Now;

		private System.DateTime m_UpdateDate = System.DateTime.Now;

		private int m_ConstructionCode;

		private int m_MaterialItemCode;

		/// <summary>
		/// The three counts are set independently; nothing here checks RepayCount plus JunkCount
		/// against RentCount.
		/// </summary>
		private int m_RentCount;

		private int m_RepayCount;

		private int m_JunkCount;

		private int m_CompleteFlg;
		

		public int ConstructionCode
		{
			get { return m_ConstructionCode; }
			set { m_ConstructionCode = value; }
		}

		public int MaterialItemCode
		{
			get { return m_MaterialItemCode; }
			set { m_MaterialItemCode = value; }
		}

		public System.DateTime ProcessDate
		{
			get { return m_ProcessDate; }
			set { m_ProcessDate = value; }
		}

		public int RentCount
		{
			get { return m_RentCount; }
			set { m_RentCount = value; }
		}

		public int RepayCount
		{
			get { return m_RepayCount; }
			set { m_RepayCount = value; }
		}

		public int JunkCount
		{
			get { return m_JunkCount; }
			set { m_JunkCount = value; }
		}

		public int CompleteFlg
		{
			get { return m_CompleteFlg; }
			set { m_CompleteFlg = value; }
		}

		public System.DateTime EntryDate
		{
			get { return m_EntryDate; }
			set { m_EntryDate = value; }
		}

		public System.DateTime UpdateDate
		{
			get { return m_UpdateDate; }
			set { m_UpdateDate = value; }
		}
	}
}
