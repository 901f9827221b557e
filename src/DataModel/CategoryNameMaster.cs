/*
 * Holds one entry of a category name list as plain properties: a name code, the category it
 * belongs to, its display order, the name text and a delete flag.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// カテゴリ名マスタのデータ構造クラス
    /// </summary>
    public class CategoryNameMaster
    {
        private int m_NameCode;
        private int m_CategoryCode;
        /// <summary>
        /// DisplayOrder is only stored, and the class does no sorting. Like both codes, it starts
        /// at 0.
        /// </summary>
        private int m_DisplayOrder;
        /// <summary>
        /// CategoryName starts as an empty string rather than null.
        /// </summary>
        private string m_CategoryName = string.Empty;
        private int m_DeleteFlg;
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        /// <summary>名称コード</summary>
        public int NameCode { get => m_NameCode; set => m_NameCode = value; }
        /// <summary>カテゴリコード</summary>
        public int CategoryCode { get => m_CategoryCode; set => m_CategoryCode = value; }
        /// <summary>表示順</summary>
        public int DisplayOrder { get => m_DisplayOrder; set => m_DisplayOrder = value; }
        public string CategoryName { get => m_CategoryName; set => m_CategoryName = value; }
        /// <summary>削除フラグ</summary>
        public int DeleteFlg { get => m_DeleteFlg; set => m_DeleteFlg = value; }
        /// <summary>作成年月日</summary>
        public DateTime EntryDate { get => m_EntryDate; set => m_EntryDate = value; }
        /// <summary>更新年月日</summary>
        public DateTime UpdateDate { get => m_UpdateDate; set => m_UpdateDate = value; }
    }
}
