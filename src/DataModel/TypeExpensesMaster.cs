/*
 * Keeps one row with a type code, a period, a name code, a double value and a delete flag, as
 * get/set properties with no logic. The ints start at 0 and both dates at construction time.
 */
using System;

namespace ProcessManagement.DataModel
{
	/// <summary>
	/// テーブル:TypeExpensesMaster
	/// </summary>
	public class TypeExpensesMaster
	{
		#region 工種経費マスタ情報

		private int m_TypeCode;

		public int TypeCode
		{
			get { return m_TypeCode; }
			set { m_TypeCode = value; }
		}

		private int m_ExpensesPeriod;

		public int ExpensesPeriod
		{
			get { return m_ExpensesPeriod; }
			set { m_ExpensesPeriod = value; }
		}

		private int m_NameCode;

		public int NameCode
		{
			get { return m_NameCode; }
			set { m_NameCode = value; }
		}

		/// <summary>
		/// A double with no range check, and nothing in the class applies it to an amount.
		/// </summary>
		private double m_ExpensesRaito;

		public double ExpensesRaito
		{
			get { return m_ExpensesRaito; }
			set { m_ExpensesRaito = value; }
		}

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
