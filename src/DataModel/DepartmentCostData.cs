namespace ProcessManagement.DataModel
{
    using System;

    /// <summary>
    /// 月間支出データクラス
    /// </summary>
    /// <remarks></remarks>
    public class DepartmentCostData
    {
        /// <summary>
        /// 部課コード
        /// </summary>
        /// <remarks></remarks>
        private int m_DepartmentCode = 0;
        /// <summary>
        /// 工事期間
        /// </summary>
        /// <remarks></remarks>
        private int m_ConstructionPeriod = 0;
        /// <summary>
        /// データ件数
        /// </summary>
        /// <remarks></remarks>
        private int m_DataCount = 0;
        /// <summary>
        /// 登録者コード
        /// </summary>
        /// <remarks></remarks>
        private int m_EntryPersonCode = 0;
        /// <summary>
        /// 業者コード
        /// </summary>
        /// <remarks></remarks>
        private int m_SuppliersCode = 0;
        /// <summary>
        /// 業者名
        /// </summary>
        /// <remarks></remarks>
        private string m_SuppliersName = string.Empty;
        /// <summary>
        /// 支出内容
        /// </summary>
        /// <remarks></remarks>
        private string m_PaymentContent = string.Empty;
        /// <summary>
        /// 請求日付
        /// </summary>
        /// <remarks></remarks>
        private DateTime m_DateOfBilling = DateTime.MinValue;
        /// <summary>
        /// 支払日付
        /// </summary>
        /// <remarks></remarks>
        private DateTime m_DateOfPayment = DateTime.MinValue;
        /// <summary>
        /// 入力金額
        /// </summary>
        /// <remarks></remarks>
        private Int64 m_EntryPrice = 0;
        /// <summary>
        /// 入力額（税込額）
        /// </summary>
        /// <remarks></remarks>
        private Int64 m_EntryPriceInTax = 0;
        /// <summary>
        /// 伝票番号
        /// </summary>
        /// <remarks></remarks>
        private string m_SlipNumber = string.Empty;
        /// <summary>
        /// 入力完了フラグ
        /// </summary>
        /// <remarks></remarks>
        private int m_ComplateFlg = 0;
        /// <summary>
        /// 承認フラグ
        /// </summary>
        /// <remarks></remarks>
        private int m_ApprovalFlg = 0;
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
        /// 部課コード
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public int DepartmentCode
        {
            // Department code with ConstructionPeriod groups these monthly spending rows.
            get
            {
                return this.m_DepartmentCode;
            }
            set
            {
                this.m_DepartmentCode = value;
            }
        }

        /// <summary>
        /// 工事期間
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int ConstructionPeriod
        {
            // ConstructionPeriod is an int period number, not a date.
            get
            {
                return this.m_ConstructionPeriod;
            }
            set
            {
                this.m_ConstructionPeriod = value;
            }
        }

        /// <summary>
        /// データ件数
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int DataCount
        {
            // DataCount is a plain stored count; nothing here keeps it consistent with any
            // collection.
            get
            {
                return this.m_DataCount;
            }
            set
            {
                this.m_DataCount = value;
            }
        }

        /// <summary>
        /// 登録者コード
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int EntryPersonCode
        {
            get
            {
                return this.m_EntryPersonCode;
            }
            set
            {
                this.m_EntryPersonCode = value;
            }
        }

        /// <summary>
        /// 業者コード
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int SuppliersCode
        {
            get
            {
                return this.m_SuppliersCode;
            }
            set
            {
                this.m_SuppliersCode = value;
            }
        }

        /// <summary>
        /// 業者名
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string SuppliersName
        {
            get
            {
                return this.m_SuppliersName;
            }
            set
            {
                this.m_SuppliersName = value;
            }
        }

        /// <summary>
        /// 支出内容
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string PaymentContent
        {
            get
            {
                return this.m_PaymentContent;
            }
            set
            {
                this.m_PaymentContent = value;
            }
        }

        /// <summary>
        /// 請求日付
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime DateOfBilling
        {
            // The billing date defaults to DateTime.MinValue, which marks "not set"; check for
            // MinValue before date arithmetic or display.
            get
            {
                return this.m_DateOfBilling;
            }
            set
            {
                this.m_DateOfBilling = value;
            }
        }

        /// <summary>
        /// 支払日付
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime DateOfPayment
        {
            // The payment date uses MinValue for "not set" as well, so an unpaid row compares
            // earlier than any real date.
            get
            {
                return this.m_DateOfPayment;
            }
            set
            {
                this.m_DateOfPayment = value;
            }
        }

        /// <summary>
        /// 入力金額
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public Int64 EntryPrice
        {
            // EntryPrice is the pre-tax amount and EntryPriceInTax the tax-inclusive one. Both are
            // Int64 and set independently; nothing here derives one from the other.
            get
            {
                return this.m_EntryPrice;
            }
            set
            {
                this.m_EntryPrice = value;
            }
        }

        /// <summary>
        /// 入力額（税込額）
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public Int64 EntryPriceInTax
        {
            get
            {
                return this.m_EntryPriceInTax;
            }
            set
            {
                this.m_EntryPriceInTax = value;
            }
        }

        /// <summary>
        /// 伝票番号
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string SlipNumber
        {
            // The slip number is a string, so leading zeros are kept and ordering by it is
            // textual, not numeric.
            get
            {
                return this.m_SlipNumber;
            }
            set
            {
                this.m_SlipNumber = value;
            }
        }

        /// <summary>
        /// 入力完了フラグ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int ComplateFlg
        {
            // The completion and approval flags are separate ints defaulting to 0; nothing here
            // requires completion before approval.
            get
            {
                return this.m_ComplateFlg;
            }
            set
            {
                this.m_ComplateFlg = value;
            }
        }

        /// <summary>
        /// 承認フラグ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int ApprovalFlg
        {
            get
            {
                return this.m_ApprovalFlg;
            }
            set
            {
                this.m_ApprovalFlg = value;
            }
        }

        /// <summary>
        /// 登録日付
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime EntryDate
        {
            // The entry and update dates default to DateTime.Now at construction.
            get
            {
                return this.m_EntryDate;
            }
            set
            {
                this.m_EntryDate = value;
            }
        }

        /// <summary>
        /// 更新日付
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime UpdateDate
        {
            get
            {
                return this.m_UpdateDate;
            }
            set
            {
                this.m_UpdateDate = value;
            }
        }
    }
}
