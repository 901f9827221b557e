/*
 * Records one input-time search history row as five integer properties with no logic. Every value
 * defaults to 0, and nothing checks ranges, so zero and negative codes are stored as given.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 入力時検索履歴データモデル
    /// </summary>
    public class InputSearchLogData
    {
        private int m_ConstructionCode = 0;
        /// <summary>
        /// 工事コード
        /// </summary>
        public int ConstructionCode
        {
            get { return this.m_ConstructionCode; }
            set { this.m_ConstructionCode = value; }
        }
        private int m_UsedProcessNo = 0;
        /// <summary>
        /// 使用工程番号
        /// </summary>
        public int UsedProcessNo
        {
            get { return this.m_UsedProcessNo; }
            set { this.m_UsedProcessNo = value; }
        }
        /// <summary>
        /// Nothing in this class sorts by DisplayOrder; it only carries the position.
        /// </summary>
        private int m_DisplayOrder = 0;
        /// <summary>
        /// 表示順
        /// </summary>
        public int DisplayOrder
        {
            get { return this.m_DisplayOrder; }
            set { this.m_DisplayOrder = value; }
        }
        /// <summary>
        /// DataType is a raw int with no enum here, so its meaning is fixed outside this class.
        /// </summary>
        private int m_DataType = 0;
        /// <summary>
        /// データタイプ
        /// </summary>
        public int DataType
        {
            get { return this.m_DataType; }
            set { this.m_DataType = value; }
        }
        private int m_InputCode = 0;
        /// <summary>
        /// 入力コード
        /// </summary>
        public int InputCode
        {
            get { return this.m_InputCode; }
            set { this.m_InputCode = value; }
        }
    }
}
