/*
 * Records one material movement: an item code, a process date and sequence number, a record kind,
 * and the construction and person codes. It also holds a count, a planned repay date, a comment
 * and timestamps. RecKind stores a RecKindDef value as a plain int.
 */
using System;

namespace ProcessManagement.DataModel
{
	public class MaterialRecordInfo
	{
		/// <summary>
		/// Nothing here derives the direction of a movement from RecKind or changes MaterialCount
		/// by kind; the kind and count are stored side by side.
		/// </summary>
		public enum RecKindDef : int
		{
			Rental		= 0,	// 貸出
			Return		= 1,	// 返納
			AddTo		= 2,	// 購入
			Discard		= 3,	// 破棄
		}

		private int m_MaterialItemCode;

		private System.DateTime m_ProcessDate = System.DateTime.Now;

		private int m_SeqNo;

		/// <summary>
		/// The default 0 equals Rental, so a record whose kind is never set reads as a rental.
		/// </summary>
		private int m_RecKind;

		private int m_ConstructionCode;

		private int m_PersonCode;

		private int m_MaterialCount;

		/// <summary>
		/// Defaults to the creation time rather than MinValue, so an unset plan date cannot be told
		/// apart from one set to that moment.
		/// </summary>
		private System.DateTime m_RepayPlanDate = System.DateTime.Now;

		/// <summary>
		/// Starts empty, not null.
		/// </summary>
		private string m_CommentText = "";

		private System.DateTime m_EntryDate = System.DateTime.Now;

		private System.DateTime m_UpdateDate = System.DateTime.Now;
		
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

		public int SeqNo
		{
			get { return m_SeqNo; }
			set { m_SeqNo = value; }
		}

		public int RecKind
		{
			get { return m_RecKind; }
			set { m_RecKind = value; }
		}

		public int ConstructionCode
		{
			get { return m_ConstructionCode; }
			set { m_ConstructionCode = value; }
		}

		public int PersonCode
		{
			get { return m_PersonCode; }
			set { m_PersonCode = value; }
		}

		public int MaterialCount
		{
			get { return m_MaterialCount; }
			set { m_MaterialCount = value; }
		}

		public System.DateTime RepayPlanDate
		{
			get { return m_RepayPlanDate; }
			set { m_RepayPlanDate = value; }
		}

		public string CommentText
		{
			get { return m_CommentText; }
			set { m_CommentText = value; }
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
