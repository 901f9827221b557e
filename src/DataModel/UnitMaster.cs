/*
 * Holds one unit entry, made of a key, a display order and a name, each kept in its own private
 * field with no validation. Both timestamps take the local time at construction.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 単位マスタモデル
    /// </summary>
    public class UnitMaster
    {
        /// <summary>
        /// Defaults to 0, and keys are not checked for range or uniqueness.
        /// </summary>
        private int m_UnitKey = default(int);
        /// <summary>
        /// 単位キー
        /// </summary>
        public int UnitKey
        {
            get { return this.m_UnitKey; }
            set { this.m_UnitKey = value; }
        }
        private int m_DisplayOrder = default(int);
        /// <summary>
        /// 表示順序
        /// </summary>
        public int DisplayOrder
        {
            get { return this.m_DisplayOrder; }
            set { this.m_DisplayOrder = value; }
        }
        /// <summary>
        /// Starts as an empty string rather than null, so reading UnitName on a new instance yields
        /// null only if null has been assigned.
        /// </summary>
        private string m_UnitName = string.Empty;
        /// <summary>
        /// 単位マスタ名
        /// </summary>
        public string UnitName
        {
            get { return this.m_UnitName; }
            set { this.m_UnitName = value; }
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
