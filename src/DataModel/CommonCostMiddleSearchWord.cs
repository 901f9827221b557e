namespace ProcessManagement.DataModel
{
    using System;

    /// <summary>
    /// 一般管理設定マスタクラス
    /// </summary>
    /// <remarks></remarks>
    public class CommonCostMiddleSearchWord
    {
        /// <summary>
        /// 大項目コード
        /// </summary>
        /// <remarks></remarks>
        private int m_LargeCode = 0;
        /// <summary>
        /// 中項目コード
        /// </summary>
        /// <remarks></remarks>
        private int m_MiddleCode = 0;
        /// <summary>
        /// シーケンシャル番号
        /// </summary>
        /// <remarks></remarks>
        private int m_SeqNo = 0;
        /// <summary>
        /// 検索文字
        /// </summary>
        /// <remarks></remarks>
        private string m_SearchWord = string.Empty;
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
        /// 大項目コード
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int LargeCode
        {
            // LargeCode and MiddleCode together name the middle item that this search word belongs
            // to.
            get
            {
                return this.m_LargeCode;
            }
            set
            {
                this.m_LargeCode = value;
            }
        }

        /// <summary>
        /// 中項目コード
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int MiddleCode
        {
            get
            {
                return this.m_MiddleCode;
            }
            set
            {
                this.m_MiddleCode = value;
            }
        }

        /// <summary>
        /// シーケンシャル番号
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int SeqNo
        {
            // SeqNo separates several search words under the same large/middle pair and defaults
            // to 0, so new records need a number assigned before they are stored.
            get
            {
                return this.m_SeqNo;
            }
            set
            {
                this.m_SeqNo = value;
            }
        }

        /// <summary>
        /// 検索文字
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string SearchWord
        {
            // The search word defaults to string.Empty; it is stored as given, with no trimming or
            // case folding.
            get
            {
                return this.m_SearchWord;
            }
            set
            {
                this.m_SearchWord = value;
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
            // The entry and update dates default to DateTime.Now taken at construction time.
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
            set
            {
                this.m_UpdateDate = value;
            }
        }
    }
}
