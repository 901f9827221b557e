/*
 * Describes one material item: its code, a kind code, a name, a display order, a delete flag,
 * timestamps and a version number. The kind code shares its name and type with
 * MaterialKindMaster.MaterialKindCode, but no link between them is enforced here.
 */
using System;

namespace ProcessManagement.DataModel
{
	public class MaterialItemMaster
	{
		private int m_MaterialItemCode;

		private int m_MaterialKindCode;

		private string m_MaterialItemName = string.Empty;

		/// <summary>
		/// A plain int; any sorting by it is left to callers.
		/// </summary>
		private int m_DisplayOrder;

		private int m_DeleteFlg;

		private System.DateTime m_EntryDate = System.DateTime.Now;

		private System.DateTime m_UpdateDate = System.DateTime.Now;

		/// <summary>
		/// Starts at 0, and nothing in this class increments it.
		/// </summary>
		private int m_VersionNo;

		public int MaterialItemCode
		{
			get { return m_MaterialItemCode; }
			set { m_MaterialItemCode = value; }
		}

		public int MaterialKindCode
		{
			get { return m_MaterialKindCode; }
			set { m_MaterialKindCode = value; }
		}

		public string MaterialItemName
		{
			get { return m_MaterialItemName; }
			set { m_MaterialItemName = value; }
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

		public int VersionNo
		{
			get { return m_VersionNo; }
			set { m_VersionNo = value; }
		}
	}
}
