namespace ProcessManagement.DataModel
{
    using System;

    /// <summary>
    /// 入金データクラス
    /// </summary>
    /// <remarks></remarks>
    public class DepositData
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
            // OrderersDivision with OrderersCode identifies the client the deposit came from.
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
            // TargetDate is an int-encoded date, with TargetDate and SeqNo separating deposits for
            // the same client.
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
        /// 業務期
        /// </summary>
        /// <remarks></remarks>
        private int m_BusinessPeriod = 0;
        /// <summary>
        /// 業務期
        /// </summary>
        /// <param name="value">業務期</param>
        public int BusinessPeriod
        {
            // BusinessPeriod is a plain int period number.
            get
            {
                return m_BusinessPeriod;
            }
            set
            {
                m_BusinessPeriod = value;
            }
        }

        /// <summary>
        /// 入金日付
        /// </summary>
        /// <remarks></remarks>
        private DateTime m_DepositDate = DateTime.MinValue;
        /// <summary>
        /// 入金日付
        /// </summary>
        /// <param name="value">入金日付</param>
        public DateTime DepositDate
        {
            // The deposit date defaults to MinValue, meaning no deposit date has been entered.
            get
            {
                return m_DepositDate;
            }
            set
            {
                m_DepositDate = value;
            }
        }

        /// <summary>
        /// 入金金額
        /// </summary>
        /// <remarks></remarks>
        private Int64 m_DepositAmount = 0;
        /// <summary>
        /// 入金金額
        /// </summary>
        /// <param name="value">入金金額</param>
        public Int64 DepositAmount
        {
            // DepositAmount is stored on its own and is not computed from the cash and bill parts;
            // for example, cash 300000 plus bill 200000 matches an amount of 500000 only if the
            // caller keeps them in step.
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
        /// 入金金額（現金）
        /// </summary>
        /// <remarks></remarks>
        private Int64 m_DepositAmountCash = 0;
        /// <summary>
        /// 入金金額（現金）
        /// </summary>
        /// <param name="value">入金金額（現金）</param>
        public Int64 DepositAmountCash
        {
            get
            {
                return m_DepositAmountCash;
            }
            set
            {
                m_DepositAmountCash = value;
            }
        }

        /// <summary>
        /// 入金金額（手形）
        /// </summary>
        /// <remarks></remarks>
        private Int64 m_DepositAmountBill = 0;
        /// <summary>
        /// 入金金額（手形）
        /// </summary>
        /// <param name="value">入金金額（手形）</param>
        public Int64 DepositAmountBill
        {
            get
            {
                return m_DepositAmountBill;
            }
            set
            {
                m_DepositAmountBill = value;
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
            // Fees and OtherAdjustments are separate Int64 values, and how they combine with the
            // deposit is left to the callers.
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
        /// 消込残
        /// </summary>
        /// <remarks></remarks>
        private Int64 m_RemainingClearing = 0;
        /// <summary>
        /// 消込残
        /// </summary>
        /// <param name="value">消込残</param>
        public Int64 RemainingClearing
        {
            // RemainingClearing is the amount left to clear, stored rather than derived, so it
            // must be recomputed whenever the amounts change.
            get
            {
                return m_RemainingClearing;
            }
            set
            {
                m_RemainingClearing = value;
            }
        }

        /// <summary>
        /// 入力者コード
        /// </summary>
        /// <remarks></remarks>
        private int m_DepositPersonCode = 0;
        /// <summary>
        /// 入力者コード
        /// </summary>
        /// <param name="value">入力者コード</param>
        public int DepositPersonCode
        {
            // DepositPersonCode is the code of the person who entered the deposit.
            get
            {
                return m_DepositPersonCode;
            }
            set
            {
                m_DepositPersonCode = value;
            }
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
