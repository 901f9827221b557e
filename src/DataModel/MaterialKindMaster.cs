/*
 * Describes one material kind with a code, a name, a display order, a delete flag and timestamps.
 * Its code has the same name and type as the kind code on MaterialItemMaster.
 */
using System;

namespace ProcessManagement.DataModel
{
	public class MaterialKindMaster
	{
		private int m_MaterialKindCode;

		/// <summary>
		/// Starts empty rather than null, though the setter accepts null.
		/// </summary>
		private string m_MaterialKindName = string.Empty;

		private int m_DisplayOrder;

		/// <summary>
		/// An int that defaults to 0; this class gives its values no meaning.
		/// </summary>
		private int m_DeleteFlg;

		private System.DateTime m_EntryDate = System.DateTime.Now;

		private System.DateTime m_UpdateDate = System.DateTime.Now;

		public int MaterialKindCode
		{
			get { return m_MaterialKindCode; }
			set { m_MaterialKindCode = value; }
		}

		public string MaterialKindName
		{
			get { return m_MaterialKindName; }
			set { m_MaterialKindName = value; }
		}

		public int DisplayOrder
		{
			get { return m_DisplayOrder; }
			set { m_DisplayOrder = value; }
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
