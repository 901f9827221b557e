/*
 * Links one company code to one item code with a display order, as a plain record whose properties
 * copy values in and out of private fields. Both timestamps are set from the local clock when the
 * object is constructed.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 作業モデル
    /// </summary>
    public class SubContractorJobItem
    {
        /// <summary>
        /// Together with ItemCode this forms the pair the class records, and nothing here stops the
        /// same pair appearing in two instances.
        /// </summary>
        private int m_CompanyCode = default(int);
        /// <summary>
        /// 業者コード
        /// </summary>
        public int CompanyCode
        {
            get { return this.m_CompanyCode; }
            set { this.m_CompanyCode = value; }
        }
        private int m_ItemCode = default(int);
        /// <summary>
        /// 作業コード
        /// </summary>
        public int ItemCode
        {
            get { return this.m_ItemCode; }
            set { this.m_ItemCode = value; }
        }
        /// <summary>
        /// Starts at 0 and is not checked for duplicates, so two items can share an order value.
        /// </summary>
        private int m_DisplayOrder = default(int);
        /// <summary>
        /// 表示順序
        /// </summary>
        public int DisplayOrder
        {
            get { return this.m_DisplayOrder; }
            set { this.m_DisplayOrder = value; }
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
