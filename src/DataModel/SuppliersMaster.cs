/*
 * Keeps one supplier master row as get/set properties over private fields: two name parts, address
 * parts, phone and fax, a note and a delete flag. Every string starts as string.Empty, the ints at
 * 0 and both dates at construction time, and no setter checks or reshapes its value.
 */
using System;

namespace ProcessManagement.DataModel
{
	/// <summary>
	/// テーブル:SuppliersMaster
	/// </summary>
	public class SuppliersMaster
	{
		#region 仕入先マスタ情報

		private int m_SuppliersCode;

		public int SuppliersCode
		{
			get { return m_SuppliersCode; }
			set { m_SuppliersCode = value; }
		}

		private int m_DisplayOrder;

		public int DisplayOrder
		{
			get { return m_DisplayOrder; }
			set { m_DisplayOrder = value; }
		}

		/// <summary>
		/// The two name parts are stored separately, and the class never joins them.
		/// </summary>
		public string SuppliersName1
		{
			get { return m_SuppliersName1; }
			set { m_SuppliersName1 = value; }
		}
		private string m_SuppliersName1 = string.Empty;

		public string SuppliersName2
		{
			get { return m_SuppliersName2; }
			set { m_SuppliersName2 = value; }
		}
		private string m_SuppliersName2 = string.Empty;

		public string ZipCode
		{
			get { return m_ZipCode; }
			set { m_ZipCode = value; }
		}
		private string m_ZipCode = string.Empty;

		public string Address1
		{
			get { return m_Address1; }
			set { m_Address1 = value; }
		}
		private string m_Address1 = string.Empty;

		public string Address2
		{
			get { return m_Address2; }
			set { m_Address2 = value; }
		}
		private string m_Address2 = string.Empty;

		public string Address3
		{
			get { return m_Address3; }
			set { m_Address3 = value; }
		}
		private string m_Address3 = string.Empty;

		public string PhoneNumber
		{
			get { return m_PhoneNumber; }
			set { m_PhoneNumber = value; }
		}
		private string m_PhoneNumber = string.Empty;

		public string FaxNumber
		{
			get { return m_FaxNumber; }
			set { m_FaxNumber = value; }
		}
		private string m_FaxNumber = string.Empty;

		/// <summary>
		/// The backing field here is m_note, which starts with a lower-case n unlike the other
		/// fields, so code inside the class must use that spelling.
		/// </summary>
		public string Note
		{
			get { return m_note; }
			set { m_note = value; }
		}
		private string m_note = string.Empty;

		/// <summary>
		/// A plain int with no enum, so any value is stored as given.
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
