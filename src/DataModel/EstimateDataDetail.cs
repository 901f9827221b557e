/*
 * Represents one line on an estimate page, located by ConstructionCode, PageCount and LineCount,
 * with codes, names, quantity, unit, unit price, amount, note, company code and two flags.
 * LineTotal is stored on its own and is never computed from UnitCount and UnitPrice, so keeping
 * the three consistent is up to the code that assigns them. The nested EstimateType enum has a
 * single member whose value, 0, is also the default of every int field in this class.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 見積頁詳細モデル
    /// </summary>
    public class EstimateDataDetail
    {
        /// <summary>
        /// 見積明細の検索区分（頁指定なし）
        /// </summary>
        public enum EstimateType
        {
            /// <summary>
            /// The only member, with value 0; casting it gives the same number a new instance holds
            /// in PageCount.
            /// </summary>
            MYCOMMON = 0,
        }
        private int m_ConstructionCode = default(int);
        /// <summary>
        /// 定工事コード
        /// </summary>
        public int ConstructionCode
        {
            get { return this.m_ConstructionCode; }
            set { this.m_ConstructionCode = value; }
        }
        private int m_PageCount = default(int);
        /// <summary>
        /// 見積書頁
        /// </summary>
        public int PageCount
        {
            get { return this.m_PageCount; }
            set { this.m_PageCount = value; }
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
        /// An untyped int with no enum in this class; a new line reports 0.
        /// </summary>
        private int m_DataType = default(int);
        /// <summary>
        /// データ種類
        /// </summary>
        public int DataType
        {
            get { return this.m_DataType; }
            set { this.m_DataType = value; }
        }
        private int m_ComponentCode = default(int);
        /// <summary>
        /// 代表交換対象コード
        /// </summary>
        public int ComponentCode
        {
            get { return this.m_ComponentCode; }
            set { this.m_ComponentCode = value; }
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
        private int m_SpecCode = default(int);
        /// <summary>
        /// 仕様コード
        /// </summary>
        public int SpecCode
        {
            get { return this.m_SpecCode; }
            set { this.m_SpecCode = value; }
        }
        private string m_ItemName = string.Empty;
        /// <summary>
        /// 項目名
        /// </summary>
        public string ItemName
        {
            get { return this.m_ItemName; }
            set { this.m_ItemName = value; }
        }
        private string m_SpecName = string.Empty;
        /// <summary>
        /// 仕様名
        /// </summary>
        public string SpecName
        {
            get { return this.m_SpecName; }
            set { this.m_SpecName = value; }
        }
        /// <summary>
        /// Quantity as double, so fractional amounts such as 2.5 are allowed and negative values
        /// are not rejected.
        /// </summary>
        private double m_UnitCount = default(double);
        /// <summary>
        /// 数量
        /// </summary>
        public double UnitCount
        {
            get { return this.m_UnitCount; }
            set { this.m_UnitCount = value; }
        }
        /// <summary>
        /// Stores the unit's text rather than UnitMaster.UnitKey, so a later change to a UnitMaster
        /// name is not reflected in lines already built.
        /// </summary>
        private string m_UnitName = string.Empty;
        /// <summary>
        /// 単位名称
        /// </summary>
        public string UnitName
        {
            get { return this.m_UnitName; }
            set { this.m_UnitName = value; }
        }
        private double m_UnitPrice = default(double);
        /// <summary>
        /// 単価
        /// </summary>
        public double UnitPrice
        {
            get { return this.m_UnitPrice; }
            set { this.m_UnitPrice = value; }
        }
        /// <summary>
        /// Not recalculated: with UnitCount 2.5 and UnitPrice 1000, LineTotal keeps its previous
        /// value (0 on a new object) until 2500 is assigned. Rounding of that product is also left
        /// to the caller.
        /// </summary>
        private double m_LineTotal = default(double);
        /// <summary>
        /// 金額
        /// </summary>
        public double LineTotal
        {
            get { return this.m_LineTotal; }
            set { this.m_LineTotal = value; }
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
        /// Starts at 0, and nothing in this class checks that the code names an existing company or
        /// matches a SubContractorJobItem pairing.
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
        private int m_MyExpensesFlg = default(int);
        /// <summary>
        /// 施工経費フラグ
        /// </summary>
        public int MyExpensesFlg
        {
            get { return this.m_MyExpensesFlg; }
            set { this.m_MyExpensesFlg = value; }
        }
        /// <summary>
        /// Like MyExpensesFlg, a plain int with no enum defined in this class, starting at 0.
        /// </summary>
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
