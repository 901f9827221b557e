namespace ProcessManagement.DataModel
{
    using System;

    /// <summary>
    /// 入金データ明細クラス
    /// </summary>
    /// <remarks></remarks>
    public class DepositDataDetail
    {
        /// <summary>
        /// 発注者区分
        /// </summary>
        /// <remarks></remarks>
        private int m_OrderersDivision = 0;
        /// <summary>
        /// 発注者区分
        /// </summary>
        /// <param name="value">発注者区分</param>
        public int OrderersDivision
        {
            // The client division, client code and target date match the parent DepositData row
            // that this detail belongs to.
            get
            {
                return m_OrderersDivision;
            }
            set
            {
                m_OrderersDivision = value;
            }
        }

        /// <summary>
        /// 発注者コード
        /// </summary>
        /// <remarks></remarks>
        private int m_OrderersCode = 0;
        /// <summary>
        /// 発注者コード
        /// </summary>
        /// <param name="value">発注者コード</param>
        public int OrderersCode
        {
            get
            {
                return m_OrderersCode;
            }
            set
            {
                m_OrderersCode = value;
            }
        }

        /// <summary>
        /// 対象年月日
        /// </summary>
        /// <remarks></remarks>
        private int m_TargetDate = 0;
        /// <summary>
        /// 対象年月日
        /// </summary>
        /// <param name="value">対象年月日</param>
        public int TargetDate
        {
            get
            {
                return m_TargetDate;
            }
            set
            {
                m_TargetDate = value;
            }
        }

        /// <summary>
        /// 請求NO
        /// </summary>
        /// <remarks></remarks>
        private int m_RequestNo = 0;
        /// <summary>
        /// 請求NO
        /// </summary>
        /// <param name="value">請求NO</param>
        public int RequestNo
        {
            // RequestNo and OrderNo link the detail to a request and an order; nothing here checks
            // that they exist.
            get
            {
                return m_RequestNo;
            }
            set
            {
                m_RequestNo = value;
            }
        }

        /// <summary>
        /// 受注NO
        /// </summary>
        /// <remarks></remarks>
        private int m_OrderNo = 0;
        /// <summary>
        /// 受注NO
        /// </summary>
        /// <param name="value">受注NO</param>
        public int OrderNo
        {
            get
            {
                return m_OrderNo;
            }
            set
            {
                m_OrderNo = value;
            }
        }

        /// <summary>
        /// 入金月
        /// </summary>
        /// <remarks></remarks>
        private int m_DepositMonth = 0;
        /// <summary>
        /// 入金月
        /// </summary>
        /// <param name="value">入金月</param>
        public int DepositMonth
        {
            // DepositMonth is an int month value, distinct from TargetDate.
            get
            {
                return m_DepositMonth;
            }
            set
            {
                m_DepositMonth = value;
            }
        }

        /// <summary>
        /// SEQNO
        /// </summary>
        /// <remarks></remarks>
        private int m_SeqNo = 0;
        /// <summary>
        /// SEQNO
        /// </summary>
        /// <param name="value">SEQNO</param>
        public int SeqNo
        {
            get
            {
                return m_SeqNo;
            }
            set
            {
                m_SeqNo = value;
            }
        }

        /// <summary>
        /// 入金額
        /// </summary>
        /// <remarks></remarks>
        private Int64 m_DepositAmount = 0;
        /// <summary>
        /// 入金額
        /// </summary>
        /// <param name="value">入金額</param>
        public Int64 DepositAmount
        {
            // DepositAmount, TaxAmount and DiscountAmount are independent Int64 fields; any total
            // built from them is computed elsewhere.
            get
            {
                return m_DepositAmount;
            }
            set
            {
                m_DepositAmount = value;
            }
        }

        /// <summary>
        /// 入金額（税額金額）
        /// </summary>
        /// <remarks></remarks>
        private Int64 m_TaxAmount = 0;
        /// <summary>
        /// 入金額（税額金額）
        /// </summary>
        /// <param name="value">入金額（税額金額）</param>
        public Int64 TaxAmount
        {
            get
            {
                return m_TaxAmount;
            }
            set
            {
                m_TaxAmount = value;
            }
        }

        /// <summary>
        /// 入金額（控除金額）
        /// </summary>
        /// <remarks></remarks>
        private Int64 m_DiscountAmount = 0;
        /// <summary>
        /// 入金額（控除金額）
        /// </summary>
        /// <param name="value">入金額（控除金額）</param>
        public Int64 DiscountAmount
        {
            get
            {
                return m_DiscountAmount;
            }
            set
            {
                m_DiscountAmount = value;
            }
        }

        /// <summary>
        /// 工事価格
        /// </summary>
        /// <remarks></remarks>
        private Int64 m_CnstrPrice = 0;
        /// <summary>
        /// 工事価格
        /// </summary>
        /// <param name="value">工事価格</param>
        public Int64 CnstrPrice
        {
            get
            {
                return m_CnstrPrice;
            }
            set
            {
                m_CnstrPrice = value;
            }
        }

        /// <summary>
        /// 手数料
        /// </summary>
        /// <remarks></remarks>
        private Int64 m_Fees = 0;
        /// <summary>
        /// 手数料
        /// </summary>
        /// <param name="value">手数料</param>
        public Int64 Fees
        {
            get
            {
                return m_Fees;
            }
            set
            {
                m_Fees = value;
            }
        }

        /// <summary>
        /// その他調整
        /// </summary>
        /// <remarks></remarks>
        private Int64 m_OtherAdjustments = 0;
        /// <summary>
        /// その他調整
        /// </summary>
        /// <param name="value">その他調整</param>
        public Int64 OtherAdjustments
        {
            get
            {
                return m_OtherAdjustments;
            }
            set
            {
                m_OtherAdjustments = value;
            }
        }

        /// <summary>
        /// 差額
        /// </summary>
        /// <remarks></remarks>
        private Int64 m_DifferenceAmount = 0;
        /// <summary>
        /// 差額
        /// </summary>
        /// <param name="value">差額</param>
        public Int64 DifferenceAmount
        {
            // DifferenceAmount is stored, not calculated here, so it goes stale if the other
            // amounts change without it being recomputed.
            get
            {
                return m_DifferenceAmount;
            }
            set
            {
                m_DifferenceAmount = value;
            }
        }

        /// <summary>
        /// 確認者コード
        /// </summary>
        /// <remarks></remarks>
        private int m_ConfirmationPersonCode = 0;
        /// <summary>
        /// 確認者コード
        /// </summary>
        /// <param name="value">確認者コード</param>
        public int ConfirmationPersonCode
        {
            get
            {
                return m_ConfirmationPersonCode;
            }
            set
            {
                m_ConfirmationPersonCode = value;
            }
        }

        /// <summary>
        /// 確認日
        /// </summary>
        /// <remarks></remarks>
        private DateTime m_ConfirmationDate = DateTime.MinValue;
        /// <summary>
        /// 確認日
        /// </summary>
        /// <param name="value">確認日</param>
        public DateTime ConfirmationDate
        {
            // The confirmation date stays MinValue until someone confirms the detail.
            get
            {
                return m_ConfirmationDate;
            }
            set
            {
                m_ConfirmationDate = value;
            }
        }

        /// <summary>
        /// 確認終了フラグ
        /// </summary>
        /// <remarks></remarks>
        private int m_ConfirmationEndFlg = 0;
        /// <summary>
        /// 確認終了フラグ
        /// </summary>
        /// <param name="value">確認終了フラグ</param>
        public int ConfirmationEndFlg
        {
            // ConfirmationEndFlg holds ConfirmationEndFlgDef values: 0 not confirmed, 1 confirmed.
            // It is an int, so other values are stored unchecked.
            get
            {
                return m_ConfirmationEndFlg;
            }
            set
            {
                m_ConfirmationEndFlg = value;
            }
        }

        /// <summary>
        /// 確認終了フラグ区分
        /// </summary>
        /// <remarks></remarks>
        public enum ConfirmationEndFlgDef
        {
            /// <summary>
            /// 未確認
            /// </summary>
            NoConfirmation = 0,
            /// <summary>
            /// 未整理
            /// </summary>
            Confirmation = 1,
        }

        /// <summary>
        /// 備考
        /// </summary>
        /// <remarks></remarks>
        private string m_Note = string.Empty;
        /// <summary>
        /// 備考
        /// </summary>
        /// <param name="value">備考</param>
        public string Note
        {
            get
            {
                return m_Note;
            }
            set
            {
                m_Note = value;
            }
        }

        /// <summary>
        /// 登録日付
        /// </summary>
        /// <remarks></remarks>
        private DateTime m_EntryDate = DateTime.Now;
        /// <summary>
        /// 登録日付
        /// </summary>
        /// <param name="value">登録日付</param>
        public DateTime EntryDate
        {
            // Both dates default to DateTime.Now at construction.
            get
            {
                return m_EntryDate;
            }
            set
            {
                m_EntryDate = value;
            }
        }

        /// <summary>
        /// 更新日付
        /// </summary>
        /// <remarks></remarks>
        private DateTime m_UpdateDate = DateTime.Now;
        /// <summary>
        /// 更新日付
        /// </summary>
        /// <param name="value">更新日付</param>
        public DateTime UpdateDate
        {
            get
            {
                return m_UpdateDate;
            }
            set
            {
                m_UpdateDate = value;
            }
        }
    }
}
