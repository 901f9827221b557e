/*
 * Carries one estimate detail line, keyed by ConstructionCode and LineCount. It holds a component
 * code, a fixed item code, item and spec names, a price, a note and two flags. Every property
 * simply reads or writes its own private field, and no value is checked, rounded or derived from
 * another. Both timestamps take the local time at construction until a caller assigns them.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 見積詳細モデル
    /// </summary>
    public class EstimateData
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
        private int m_LineCount = default(int);
        /// <summary>
        /// 行番号
        /// </summary>
        public int LineCount
        {
            get { return this.m_LineCount; }
            set { this.m_LineCount = value; }
        }
        /// <summary>
        /// Backs ComponentCode despite the different spelling, so code inside the class that reads
        /// the field directly must use m_ComponenteCode.
        /// </summary>
        private int m_ComponenteCode = default(int);
        /// <summary>
        /// 内訳対象コード
        /// </summary>
        public int ComponentCode
        {
            get { return this.m_ComponenteCode; }
            set { this.m_ComponenteCode = value; }
        }
        /// <summary>
        /// Kept as a string, unlike the int codes in this class, so leading zeros survive, and
        /// comparing it with an int code needs a conversion.
        /// </summary>
        private string m_FixedItemCode = string.Empty;
        /// <summary>
        /// 単価固定コード
        /// </summary>
        public string FixedItemCode
        {
            get { return this.m_FixedItemCode; }
            set { this.m_FixedItemCode = value; }
        }
        private string m_ItemName = string.Empty;
        /// <summary>
        /// 単価名
        /// </summary>
        public string ItemName
        {
            get { return this.m_ItemName; }
            set { this.m_ItemName = value; }
        }
        private string m_SpecName = string.Empty;
        /// <summary>
        /// 単価仕様詳細名
        /// </summary>
        public string SpecName
        {
            get { return this.m_SpecName; }
            set { this.m_SpecName = value; }
        }
        /// <summary>
        /// Stored as double, so decimal amounts are binary approximations: adding 0.1 three times
        /// gives 0.30000000000000004, not 0.3.
        /// </summary>
        private double m_PriceValue = default(double);
        /// <summary>
        /// 単価金額
        /// </summary>
        public double PriceValue
        {
            get { return this.m_PriceValue; }
            set { this.m_PriceValue = value; }
        }
        private string m_Note = string.Empty;
        /// <summary>
        /// 備考
        /// </summary>
        public string Note
        {
            get { return this.m_Note; }
            set { this.m_Note = value; }
        }
        /// <summary>
        /// Both this flag and InputFlg are plain ints with no enum attached in this class, and a
        /// new instance holds 0 in each.
        /// </summary>
        private int m_MyExpensesFlg = default(int);
        /// <summary>
        /// 施工経費フラグ
        /// </summary>
        public int MyExpensesFlg
        {
            get { return this.m_MyExpensesFlg; }
            set { this.m_MyExpensesFlg = value; }
        }
        private int m_InputFlg = default(int);
        /// <summary>
        /// 直接入力フラグ
        /// </summary>
        public int InputFlg
        {
            get { return this.m_InputFlg; }
            set { this.m_InputFlg = value; }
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
