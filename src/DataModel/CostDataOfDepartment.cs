namespace ProcessManagement.DataModel
{
    using System;


    /// <summary>
    /// Cost record for a department: department code, year and SeqNo identify one entry of spending
    /// or revenue.
    /// </summary>
    public class CostDataOfDepartment
    {
        /// <summary>
        /// 部門コード
        /// </summary>
        private int m_DepartmentCode = 0;
        /// <summary>
        /// 部門コード
        /// <param name="value">部門コード</param>
        /// </summary>
        public int DepartmentCode
        {
            get { return m_DepartmentCode; }
            set { m_DepartmentCode = value; }
        }

        /// <summary>
        /// 年度
        /// </summary>
        private int m_ConstrYear = 0;
        /// <summary>
        /// 年度 
        /// <param name="value">年度</param>
        /// </summary>
        public int ConstrYear
        {
            get { return m_ConstrYear; }
            set { m_ConstrYear = value; }
        }

        /// <summary>
        /// シーケンシャル番号
        /// </summary>
        private int m_SeqNo = 0;
        /// <summary>
        /// シーケンシャル番号
        /// <param name="value">シーケンシャル番号</param>
        /// </summary>
        public int SeqNo
        {
            // SeqNo defaults to 0 and must be assigned to separate entries within a department and
            // year.
            get { return m_SeqNo; }
            set { m_SeqNo = value; }
        }

        /// <summary>
        /// 発生経緯日
        /// </summary>
        private DateTime m_CostDate = DateTime.Now;
        /// <summary>
        /// 発生経緯日
        /// <param name="value">発生経緯日</param>
        /// </summary>
        public DateTime CostDate
        {
            // CostDate defaults to DateTime.Now rather than MinValue, so an unassigned record
            // looks dated today.
            get { return m_CostDate; }
            set { m_CostDate = value; }
        }

        /// <summary>
        /// 業者コード
        /// </summary>
        private int m_SuppliersCode = 0;
        /// <summary>
        /// 業者コード
        /// <param name="value">業者コード</param>
        /// </summary>
        public int SuppliersCode
        {
            get { return m_SuppliersCode; }
            set { m_SuppliersCode = value; }
        }

        /// <summary>
        /// 部門名称
        /// </summary>
        private string m_DepartmentName = string.Empty;
        /// <summary>
        /// 部門名称
        /// <param name="value">部門名称</param>
        /// </summary>
        public string DepartmentName
        {
            // DepartmentName and SuppliersName are copied text kept alongside the codes; nothing
            // here keeps them in step with the codes.
            get { return m_DepartmentName; }
            set { m_DepartmentName = value; }
        }

        /// <summary>
        /// 業者名称
        /// </summary>
        private string m_SuppliersName = string.Empty;
        /// <summary>
        /// 業者名称
        /// <param name="value">業者名称</param>
        /// </summary>
        public string SuppliersName
        {
            get { return m_SuppliersName; }
            set { m_SuppliersName = value; }
        }

        /// <summary>
        /// 支出内容
        /// </summary>
        private string m_PaymentContent = string.Empty;
        /// <summary>
        /// 支出内容
        /// <param name="value">支出内容</param>
        /// </summary>
        public string PaymentContent
        {
            get { return m_PaymentContent; }
            set { m_PaymentContent = value; }
        }

        /// <summary>
        /// 経費区分（-1:支払い、0:未設定、1:金額）
        /// </summary>
        private int m_SendReceiveFlg = 0;
        /// <summary>
        /// 経費区分（-1:支払い、0:未設定、1:金額）
        /// <param name="value">経費区分（-1:支払い、0:未設定、1:金額）</param>
        /// </summary>
        public int SendReceiveFlg
        {
            // SendReceiveFlg holds SendReceiveFlgDef values: -1 payment, 0 unset, 1 revenue. The
            // field is an int, so values outside the enum are stored without complaint.
            get { return m_SendReceiveFlg; }
            set { m_SendReceiveFlg = value; }
        }

        /// <summary>
        /// 経費区分
        /// </summary>
        public enum SendReceiveFlgDef
        {
            /// <summary>
            /// 支払い
            /// </summary>
            Payment = -1,
            /// <summary>
            /// 未設定
            /// </summary>
            NonData = 0,
            /// <summary>
            /// 金額
            /// </summary>
            Revenue = 1,
        }

        /// <summary>
        /// 経費（金額）
        /// </summary>
        private double m_EntryPrice = 0;
        /// <summary>
        /// 経費（金額）
        /// <param name="value">経費（金額）</param>
        /// </summary>
        public double EntryPrice
        {
            // EntryPrice and EntryTax are doubles, unlike the Int64 amounts in other records, so
            // they can hold fractions and need rounding wherever they are compared with whole
            // amounts.
            get { return m_EntryPrice; }
            set { m_EntryPrice = value; }
        }

        /// <summary>
        /// 消費税
        /// </summary>
        private double m_EntryTax = 0;
        /// <summary>
        /// 消費税
        /// <param name="value">消費税</param>
        /// </summary>
        public double EntryTax
        {
            // The tax is held separately from EntryPrice and is not derived from it here; for
            // example, price 10000 with tax 1000 gives 11000 only if the caller adds them.
            get { return m_EntryTax; }
            set { m_EntryTax = value; }
        }

        /// <summary>
        /// コメント
        /// </summary>
        private string m_Coment = string.Empty;
        /// <summary>
        /// コメント
        /// <param name="value">コメント</param>
        /// </summary>
        public string Coment
        {
            // The property is spelled Coment; keep that name as it stands, because other code
            // binds to it.
            get { return m_Coment; }
            set { m_Coment = value; }
        }

        /// <summary>
        /// 登録日付
        /// </summary>
        private DateTime m_EntryDate = DateTime.Now;
        /// <summary>
        /// 登録日付
        /// <param name="value">登録日付</param>
        /// </summary>
        public DateTime EntryDate
        {
            // Both dates default to DateTime.Now at construction.
            get { return m_EntryDate; }
            set { m_EntryDate = value; }
        }

        /// <summary>
        /// 更新日付
        /// </summary>
        private DateTime m_UpdateDate = DateTime.Now;
        /// <summary>
        /// 更新日付
        /// <param name="value">更新日付</param>
        /// </summary>
        public DateTime UpdateDate
        {
            get { return m_UpdateDate; }
            set { m_UpdateDate = value; }
        }
    }
}
