/*
 * Holds one row of the division master as plain read/write fields with no validation. The static
 * DivisionMasterCode dictionary maps each DivisionMasterCodeDef value, 1 to 3, to its display
 * title. That dictionary is a single object shared by every instance rather than per row, so
 * changing its contents changes what every caller sees.
 */
using System;
using System.Collections.Generic;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 区分マスタモデル
    /// </summary>
    public class DivisionMaster
    {
        /// <summary>
        /// 区分マスタキー定義
        /// </summary>
        public enum DivisionMasterCodeDef
        {
            /// <summary>
            /// 発注者区分登録
            /// </summary>
            OrderDivision = 1,
            /// <summary>
            /// 工事種別登録
            /// </summary>
            ConstructionClass = 2,
            /// <summary>
            /// 施工経費区分登録
            /// </summary>
            ConstructionExpenses = 3
        }
        /// <summary>
        /// 区分マスタキー定義
        /// </summary>
        public static Dictionary<int, string> DivisionMasterCode = new Dictionary<int, string>()
        {
            { (int)DivisionMasterCodeDef.OrderDivision, "発注者区分登録" },
            { (int)DivisionMasterCodeDef.ConstructionClass, "工事種別登録" },
            { (int)DivisionMasterCodeDef.ConstructionExpenses, "施工経費区分登録" }
        };
        /// <summary>
        /// 区分名称コード
        /// </summary>
        private int m_DivisionCode;
        /// <summary>
        /// 区分名称コード
        /// </summary>
        public int DivisionCode
        {
            // Has no initializer, so a new instance holds 0, which matches no
            // DivisionMasterCodeDef member. Looking up 0 with the DivisionMasterCode indexer
            // throws KeyNotFoundException, while TryGetValue returns false.
            get { return this.m_DivisionCode; }
            set { this.m_DivisionCode = value; }
        }
        /// <summary>
        /// Also starts at 0 with no initializer, and nothing here ties it to DivisionCode or checks
        /// its range.
        /// </summary>
        private int m_NameCode;
        /// <summary>
        /// 区分キー
        /// </summary>
        public int NameCode
        {
            get { return this.m_NameCode; }
            set { this.m_NameCode = value; }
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
        /// Holds this row's own name text. The titles in DivisionMasterCode are separate and are
        /// never copied into it.
        /// </summary>
        private string m_NameString = string.Empty;
        /// <summary>
        /// 区分マスタ名称
        /// </summary>
        public string NameString
        {
            get { return this.m_NameString; }
            set { this.m_NameString = value; }
        }
        private int m_DeleteFlg = default(int);
        /// <summary>
        /// 消去フラグ
        /// </summary>
        public int DeleteFlg
        {
            get { return this.m_DeleteFlg; }
            set { this.m_DeleteFlg = value; }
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
