/*
 * Keeps a material count, a rent count, a delete flag and timestamps for one material item code,
 * and stores them with no logic.
 */
using System;

namespace ProcessManagement.DataModel
{
	public class MaterialInfo
	{
		private int m_MaterialItemCode;

		/// <summary>
		/// MaterialCount and RentCount are set independently; nothing here keeps RentCount within
		/// MaterialCount.
		/// </summary>
		private int m_MaterialCount;

		private int m_RentCount;

		/// <summary>
		/// An int rather than a bool, starting at 0.
		/// </summary>
		private int m_DeleteFlg;

		private System.DateTime m_EntryDate = System.DateTime.Now;

		private System.DateTime m_UpdateDate = System.DateTime.Now;


		public int MaterialItemCode
		{
			get { return m_MaterialItemCode; }
			set { m_MaterialItemCode = value; }
		}

		public int MaterialCount
		{
			get { return m_MaterialCount; }
			set { m_MaterialCount = value; }
		}

		public int RentCount
		{
			get { return m_RentCount; }
			set { m_RentCount = value; }
		}

		public int DeleteFlg
		{
			get { return m_DeleteFlg; }
			set { m_DeleteFlg = value; }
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
