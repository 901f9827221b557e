namespace ProcessManagement.DataModel
{
    using System;

    /// <summary>
    /// 項目-工種データクラス
    /// </summary>
    /// <remarks></remarks>
    public class ComponentToTypeMaster
    {
        /// <summary>
        /// 工種コード
        /// </summary>
        /// <remarks></remarks>
        private int m_TypeCode = 0;
        /// <summary>
        /// 項目コード
        /// </summary>
        /// <remarks></remarks>
        private int m_ComponentCode = 0;
        /// <summary>
        /// 表示順
        /// </summary>
        /// <remarks></remarks>
        private int m_DisplayOrder = 0;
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
        /// 工種コード
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int TypeCode
        {
            // TypeCode and ComponentCode together link an item to a work type; this class does not
            // check for duplicate pairs.
            get { return m_TypeCode; }
            set { m_TypeCode = value; }
        }

        /// <summary>
        /// 項目コード
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int ComponentCode
        {
            get { return m_ComponentCode; }
            set { m_ComponentCode = value; }
        }

        /// <summary>
        /// 表示順
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int DisplayOrder
        {
            // The display order orders items within a type, and no range is enforced here.
            get { return m_DisplayOrder; }
            set { m_DisplayOrder = value; }
        }

        /// <summary>
        /// 登録日付
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime EntryDate
        {
            // DateTime.Now at construction is the default for both dates, so an unassigned record
            // gets its build time.
            get { return m_EntryDate; }
            set { m_EntryDate = value; }
        }
        /// <summary>
        /// 更新日付
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime UpdateDate
        {
            get { return m_UpdateDate; }
            set { m_UpdateDate = value; }
        }
    }

}
