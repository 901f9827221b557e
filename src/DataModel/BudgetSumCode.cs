namespace ProcessManagement.DataModel
{
	using System;

	/// <summary>
	/// 費目コードマスタクラス
	/// </summary>
	/// <remarks></remarks>
	public class BudgetSumCode
	{
		/// <summary>
		/// ブロック
		/// </summary>
		/// <remarks></remarks>
		private int m_BlockCode = 0;
		/// <summary>
		/// グループ
		/// </summary>
		/// <remarks></remarks>
		private int m_GroupCode = 0;
		/// <summary>
		/// 項目コード
		/// </summary>
		/// <remarks></remarks>
		private int m_ComponentCode = 0;
		/// <summary>
		/// アイテムコード
		/// </summary>
		/// <remarks></remarks>
		private int m_ItemCode = 0;
		/// <summary>
		/// 要素名
		/// </summary>
		/// <remarks></remarks>
		private string m_ElementsName = string.Empty;
		/// <summary>
		/// 登録日付
		/// </summary>
		/// <remarks></remarks>
		private DateTime m_EntryDate = DateTime.Now;
		/// <summary>
		/// 更新日付
		/// </summary>
		/// <remarks></remarks>
		private DateTime m_UpdateDate = DateTime.Now;

		/// <summary>
		/// ブロック
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		public int BlockCode
		{
			// BlockCode, GroupCode, ComponentCode and ItemCode form a four-level code hierarchy,
			// all defaulting to 0.
			get
			{
				return this.m_BlockCode;
			}
			set
			{
				this.m_BlockCode = value;
			}
		}

		/// <summary>
		/// グループ
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		public int GroupCode
		{
			get
			{
				return this.m_GroupCode;
			}
			set
			{
				this.m_GroupCode = value;
			}
		}

		/// <summary>
		/// 項目コード
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		public int ComponentCode
		{
			get
			{
				return this.m_ComponentCode;
			}
			set
			{
				this.m_ComponentCode = value;
			}
		}

		/// <summary>
		/// アイテムコード
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		public int ItemCode
		{
			get
			{
				return this.m_ItemCode;
			}
			set
			{
				this.m_ItemCode = value;
			}
		}

		/// <summary>
		/// 要素名
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		public string ElementsName
		{
			// ElementsName defaults to string.Empty; the setter accepts null.
			get
			{
				return this.m_ElementsName;
			}
			set
			{
				this.m_ElementsName = value;
			}
		}

		/// <summary>
		/// 登録日付
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		public DateTime EntryDate
		{
			// The entry and update dates default to DateTime.Now at construction.
			get
			{
				return this.m_EntryDate;
			}
			set
			{
				this.m_EntryDate = value;
			}
		}

		/// <summary>
		/// 更新日付
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		public DateTime UpdateDate
		{
			get
			{
				return this.m_UpdateDate;
			}
			// RepairFlgDef below (0 new build, 1 repair) has no matching field in this class, so
			// the flag value must come from elsewhere.
			set
			{
				this.m_UpdateDate = value;
			}
		}

		/// <summary>
		/// 新築・修繕フラグDefine
		/// </summary>
		/// <remarks></remarks>
		public enum RepairFlgDef
		{
			/// <summary>
			/// 新築フラグ
			/// </summary>
			/// <remarks></remarks>
			NewBuild = 0,
			/// <summary>
			/// 修繕フラグ
			/// </summary>
			/// <remarks></remarks>
			Repair = 1
		}
	}
}
