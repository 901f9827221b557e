/*
 * Holds one record per labour kind with a deadline, a pay day, a note, a delete flag and
 * timestamps, and only stores values.
 */
using System;

namespace ProcessManagement.DataModel
{
	public class DeadLineMaster
	{
		private int m_LabourKind;

		/// <summary>
		/// DeadLine and PayDay are plain ints whose ranges are not checked here.
		/// </summary>
		private int m_DeadLine;

		private int m_PayDay;

		private string m_Note = "";

		/// <summary>
		/// An int rather than a bool, so any integer is accepted and the class gives the values no
		/// meaning.
		/// </summary>
		private int m_DeleteFlg;

		/// <summary>
		/// Entry and update dates start at the time of construction.
		/// </summary>
		private System.DateTime m_EntryDate = System.DateTime.Now;

		private System.DateTime m_UpdateDate = System.DateTime.Now;

		public int LabourKind
		{
			get { return m_LabourKind; }
			set { m_LabourKind = value; }
		}

		public int DeadLine
		{
			get { return m_DeadLine; }
			set { m_DeadLine = value; }
		}

		public int PayDay
		{
			get { return m_PayDay; }
			set { m_PayDay = value; }
		}

		public string Note
		{
			get { return m_Note; }
			set { m_Note = value; }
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
