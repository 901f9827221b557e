/*
 * Holds one unit price keyed by four codes (type, component, item and spec), with entry and update
 * timestamps. Each property stores and returns its field unchanged.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 小項目単価マスタモデル
    /// UnitPrice is a double like ConstructionSpecMaster.UnitPrice, which FrmEstimateInput copies into it.
    /// </summary>
    public class ConstructionSpecUnitPrice
    {
        /// <summary>
        /// All four key codes default to 0; the class does not check that a combination is unique
        /// or exists.
        /// </summary>
        private int m_TypeCode = 0;
        /// <summary>
        /// 施工形態コード
        /// </summary>
        public int TypeCode
        {
            get { return this.m_TypeCode; }
            set { this.m_TypeCode = value; }
        }
        private int m_ComponentCode = 0;
        /// <summary>
        /// 製品コード
        /// </summary>
        public int ComponentCode
        {
            get { return this.m_ComponentCode; }
            set { this.m_ComponentCode = value; }
        }
        private int m_ItemCode = 0;
        /// <summary>
        /// 項目コード
        /// </summary>
        public int ItemCode
        {
            get { return this.m_ItemCode; }
            set { this.m_ItemCode = value; }
        }
        private int m_SpecCode = 0;
        /// <summary>
        /// 仕様コード
        /// </summary>
        public int SpecCode
        {
            get { return this.m_SpecCode; }
            set { this.m_SpecCode = value; }
        }
        /// <summary>
        /// The price is a double, so a value such as 0.1 is stored approximately, and equality
        /// tests on prices can differ by tiny amounts.
        /// </summary>
        private double m_UnitPrice = 0;
        /// <summary>
        /// 単価
        /// </summary>
        public double UnitPrice
        {
            get { return this.m_UnitPrice; }
            set { this.m_UnitPrice = value; }
        }
        /// <summary>
        /// Defaults to the local time at construction, as UpdateDate does.
        /// </summary>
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
