/*
 * Holds one row of the component master as a mutable set of values: each public property reads and
 * writes its own private field, with no checks, conversion or change notification. The three
 * nested enums name the values meant for SubitemsFlg, DirectInputFlg and MyExpensesFlg. Those
 * properties are typed int, though, so callers cast between the enums and the numbers. Every int
 * starts at 0, which is the first member of each enum, and both timestamps start at the moment the
 * instance is built.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 代表交換対象マスタモデル
    /// </summary>
    public class ComponentMaster
    {
        /// <summary>
        /// 代表交換対象区分定義
        /// </summary>
        public enum DirectInputFlgDef
        {
            /// <summary>
            /// 代表入力無
            /// </summary>
            NoneInput,
            /// <summary>
            /// 代表入力有
            /// </summary>
            DirectInput
        }
        /// <summary>
        /// 経費項目フラグ定義
        /// </summary>
        public enum MyExpensesFlgDef
        {
            /// <summary>
            /// 施工原価
            /// </summary>
            ConstrCost,
            /// <summary>
            /// その他
            /// </summary>
            Expenses
        }
        /// <summary>
        /// 細項目有無定義
        /// </summary>
        public enum SubitemsFlgDef
        {
            /// <summary>
            /// 細項目無
            /// </summary>
            NoneData,
            /// <summary>
            /// 細項目有
            /// </summary>
            ExistsData
        }
        /// <summary>
        /// Defaults to 0, and nothing in this class checks that codes are positive or unique across
        /// instances.
        /// </summary>
        private int m_ComponentCode = default(int);
        /// <summary>
        /// 代表交換対象コード
        /// </summary>
        public int ComponentCode
        {
            get { return this.m_ComponentCode; }
            set { this.m_ComponentCode = value; }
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
        private string m_ComponentName = string.Empty;
        /// <summary>
        /// 代表交換対象名
        /// </summary>
        public string ComponentName
        {
            get { return this.m_ComponentName; }
            set { this.m_ComponentName = value; }
        }
        /// <summary>
        /// Stored as int rather than SubitemsFlgDef, so writing (int)SubitemsFlgDef.ExistsData
        /// stores 1. Casting a stored 7 back to the enum gives an unnamed value instead of
        /// throwing.
        /// </summary>
        private int m_SubitemsFlg = default(int);
        /// <summary>
        /// 細項目区分
        /// </summary>
        public int SubitemsFlg
        {
            get { return this.m_SubitemsFlg; }
            set { this.m_SubitemsFlg = value; }
        }
        /// <summary>
        /// Holds DirectInputFlgDef as its number: NoneInput is 0 and DirectInput is 1, so a new
        /// instance reads as NoneInput.
        /// </summary>
        private int m_DirectInputFlg = default(int);
        /// <summary>
        /// 直接入力フラグ
        /// </summary>
        public int DirectInputFlg
        {
            get { return this.m_DirectInputFlg; }
            set { this.m_DirectInputFlg = value; }
        }
        /// <summary>
        /// Compare against (int)MyExpensesFlgDef.Expenses, which is 1; ConstrCost is 0 and is also
        /// the default.
        /// </summary>
        private int m_MyExpensesFlg = default(int);
        /// <summary>
        /// 経費項目フラグ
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
        /// DateTime.Now is read separately for each field when the object is built, so EntryDate
        /// and UpdateDate are local times that can differ by a few ticks. Setting either one leaves
        /// the other unchanged.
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
