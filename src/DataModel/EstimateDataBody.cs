/*
 * Describes one page of an estimate: ConstructionCode and PageCount identify the page, and the
 * other fields record its category, component and item codes, a selection flag, its title and its
 * count of detail lines. Each property maps one-to-one onto a private field. The two timestamps
 * are stamped with local time when the object is created.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 見積頁情報モデル
    /// </summary>
    public class EstimateDataBody
    {
        private int m_ConstructionCode = default(int);
        /// <summary>
        /// 定工事コード
        /// </summary>
        public int ConstructionCode
        {
            get { return this.m_ConstructionCode; }
            set { this.m_ConstructionCode = value; }
        }
        private int m_PageCount = default(int);
        /// <summary>
        /// 見積書頁
        /// </summary>
        public int PageCount
        {
            get { return this.m_PageCount; }
            set { this.m_PageCount = value; }
        }
        private int m_Category = default(int);
        /// <summary>
        /// カテゴリコード
        /// </summary>
        public int Category
        {
            get { return this.m_Category; }
            set { this.m_Category = value; }
        }
        /// <summary>
        /// Independent of ComponentCode below, so setting one leaves the other unchanged.
        /// </summary>
        private int m_UnionComponentCode = default(int);
        /// <summary>
        /// 合成単価コード
        /// </summary>
        public int UnionComponentCode
        {
            get { return this.m_UnionComponentCode; }
            set { this.m_UnionComponentCode = value; }
        }
        private int m_ComponentCode = default(int);
        /// <summary>
        /// 代表交換対象コード
        /// </summary>
        public int ComponentCode
        {
            get { return this.m_ComponentCode; }
            set { this.m_ComponentCode = value; }
        }
        private int m_ItemCode = default(int);
        /// <summary>
        /// ﾒﾆｭｰ詳細
        /// </summary>
        public int ItemCode
        {
            get { return this.m_ItemCode; }
            set { this.m_ItemCode = value; }
        }
        /// <summary>
        /// An int flag with no enum defined for it; it starts at 0.
        /// </summary>
        private int m_SelectComponent = default(int);
        /// <summary>
        /// 代表交換受入フラグ
        /// </summary>
        public int SelectComponent
        {
            get { return this.m_SelectComponent; }
            set { this.m_SelectComponent = value; }
        }
        private string m_PageTitle = string.Empty;
        /// <summary>
        /// 見積書題名
        /// </summary>
        public string PageTitle
        {
            get { return this.m_PageTitle; }
            set { this.m_PageTitle = value; }
        }
        /// <summary>
        /// Holds whatever count was last assigned. Nothing here links it to any set of
        /// EstimateDataDetail objects, so adding or removing lines does not change it.
        /// </summary>
        private int m_DetailLineCount = default(int);
        /// <summary>
        /// 内訳行数
        /// </summary>
        public int DetailLineCount
        {
            get { return this.m_DetailLineCount; }
            set { this.m_DetailLineCount = value; }
        }
        private DateTime m_EntryDate = DateTime.Now;
        /// <summary>
        /// 登録日時
        /// </summary>
        public DateTime EntryDate
        {
            get { return this.m_EntryDate; }
            set { this.m_EntryDate = value; }
        }
        private DateTime m_UpdateDate = DateTime.Now;
        /// <summary>
        /// 更新日時
        /// </summary>
        public DateTime UpdateDate
        {
            get { return this.m_UpdateDate; }
            set { this.m_UpdateDate = value; }
        }
    }
}
