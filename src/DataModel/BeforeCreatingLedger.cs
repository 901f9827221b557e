/*
 * Holds one pre-ledger row, with creation and update timestamps: a construction code, a group
 * count, a target month and a payment amount. It has plain properties only, and nothing is
 * computed or validated.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 元帳作成前モデルクラス
    /// </summary>
    public class BeforeCreatingLedger
    {
        #region フィールド

        private int m_ConstructionCode;

        private int m_GroupCount;

        /// <summary>
        /// An int, not a DateTime; its format is left to whoever fills it.
        /// </summary>
        private int m_TargetMonth;

        /// <summary>
        /// Decimal keeps the amount exact in base ten, free of binary floating-point rounding.
        /// </summary>
        private decimal m_PaymentAmount;

        private DateTime m_EntryDate = DateTime.Now;

        private DateTime m_UpdateDate = DateTime.Now;

        #endregion

        #region プロパティ

        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }

        public int GroupCount
        {
            get { return m_GroupCount; }
            set { m_GroupCount = value; }
        }

        public int TargetMonth
        {
            get { return m_TargetMonth; }
            set { m_TargetMonth = value; }
        }

        public decimal PaymentAmount
        {
            get { return m_PaymentAmount; }
            set { m_PaymentAmount = value; }
        }

        public DateTime EntryDate
        {
            get { return m_EntryDate; }
            set { m_EntryDate = value; }
        }

        public DateTime UpdateDate
        {
            get { return m_UpdateDate; }
            set { m_UpdateDate = value; }
        }

        #endregion

    }
}
