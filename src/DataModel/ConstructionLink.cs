/*
 * Links a construction code to a fluctuation code with a link type and entry and update
 * timestamps, and stores the values with no logic.
 */
using System;

namespace ProcessManagement.DataModel
{
	public class ConstructionLink
	{
		/// <summary>
		/// Named values for LinkType, which is a plain int, so any integer can be stored there and
		/// comparisons need a cast.
		/// </summary>
		public enum DataTypeDef : int
		{
			FluctuationType = 0,	// 変動伝票番号
			JoinType = 1			// 変動伝票と合流
		}

		/// <summary>
		/// Both timestamps read the clock when the instance is created, so each read is separate
		/// and the two may differ slightly.
		/// </summary>
		private System.DateTime m_EntryDate = System.DateTime.Now;
		private System.DateTime m_UpdateDate = System.DateTime.Now;

		private int m_ConstructionCode;

		private int m_FluctuationCode;

		private int m_LinkType;

		public int ConstructionCode
		{
			get { return m_ConstructionCode; }
			set { m_ConstructionCode = value; }
		}

		public int FluctuationCode
		{
			get { return m_FluctuationCode; }
			set { m_FluctuationCode = value; }
		}

		public int LinkType
		{
			get { return m_LinkType; }
			set { m_LinkType = value; }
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
