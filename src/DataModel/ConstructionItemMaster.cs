/*
 * Holds one item master row as independent read/write properties with no validation. The nested
 * enums name the 0 and 1 values kept in MyExpensesFlg and SubitemsFlg, which are typed int, so
 * callers cast when reading or writing them. These enums are separate types from the similarly
 * named ones in ComponentMaster, so values pass between the two only through int.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// アイテムマスタモデル
    /// </summary>
    public class ConstructionItemMaster
    {
        /// <summary>
        /// 単価フラグ定義
        /// </summary>
        public enum MyExpensesFlgDef
        {
            /// <summary>
            /// 施工原価
            /// </summary>
            Construction,
            /// <summary>
            /// その他
            /// </summary>
            Expenses
        }
        /// <summary>
        /// 仕様呼出定義
        /// </summary>
        public enum SubitemsFlgDef {
            /// <summary>
            /// なし
            /// </summary>
            None,
            /// <summary>
            /// あり
            /// </summary>
            Exists
        }
        private int m_ItemCode = default(int);
        /// <summary>
        /// アイテムコード
        /// </summary>
        public int ItemCode
        {
            get { return this.m_ItemCode; }
            set { this.m_ItemCode = value; }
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
        private string m_ItemName = string.Empty;
        /// <summary>
        /// アイテム名
        /// </summary>
        public string ItemName
        {
            get { return this.m_ItemName; }
            set { this.m_ItemName = value; }
        }
        /// <summary>
        /// 0 means SubitemsFlgDef.None and 1 means Exists, so a freshly built item reports None.
        /// </summary>
        private int m_SubitemsFlg = default(int);
        /// <summary>
        /// 仕様出力フラグ
        /// </summary>
        public int SubitemsFlg
        {
            get { return this.m_SubitemsFlg; }
            set { this.m_SubitemsFlg = value; }
        }
        /// <summary>
        /// MyExpensesFlgDef.Construction is 0 and Expenses is 1. Comparing with
        /// ComponentMaster.MyExpensesFlgDef needs an int cast on both sides, because the two enums
        /// are distinct types even where their numbers match.
        /// </summary>
        private int m_MyExpensesFlg = default(int);
        /// <summary>
        /// 施工原価区分
        /// </summary>
        public int MyExpensesFlg
        {
            get { return this.m_MyExpensesFlg; }
            set { this.m_MyExpensesFlg = value; }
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
        /// <summary>
        /// Both timestamps are filled from the local clock at construction and change only when
        /// assigned.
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
