/*
 * Holds one construction-ledger expense line as plain get/set properties: each setter stores its
 * value unchanged, with no validation and nothing derived from the other fields.
 */
namespace ProcessManagement.DataModel
{
    using System;

    /// <summary>
    /// 工事台帳-経費項目クラス
    /// </summary>
    /// <remarks></remarks>
    public class ConstrLedgerExpenses
    {
        private int m_ConstructionCode = 0;
        /// <summary>
        /// 工事コード
        /// </summary>
        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }

        private int m_SeqNo = 0;
        /// <summary>
        /// シーケンス番号
        /// </summary>
        public int SeqNo
        {
            get { return m_SeqNo; }
            set { m_SeqNo = value; }
        }

        private int m_NameCode = 0;
        /// <summary>
        /// 経費項目コード
        /// </summary>
        public int NameCode
        {
            get { return m_NameCode; }
            set { m_NameCode = value; }
        }

        /// <summary>
        /// The float literal 0F widens to a double 0.0. The ratio is kept as a double while the
        /// amount below is an integral long, and nothing here computes one from the other.
        /// </summary>
        private double m_ExpensesRaito = 0F;
        /// <summary>
        /// 歩掛り
        /// </summary>
        public double ExpensesRaito
        {
            get { return m_ExpensesRaito; }
            set { m_ExpensesRaito = value; }
        }

        private long m_ExpensesValue = 0;
        /// <summary>
        /// 経費額
        /// </summary>
        public long ExpensesValue
        {
            get { return m_ExpensesValue; }
            set { m_ExpensesValue = value; }
        }

        /// <summary>
        /// DateTime.Now is read once per field when the object is constructed, so a new instance
        /// shows its creation time in both dates until a caller overwrites them. The two reads are
        /// separate and can differ by a few ticks.
        /// </summary>
        private DateTime m_EntryDate = DateTime.Now;
        /// <summary>
        /// 登録日付
        /// </summary>
        public DateTime EntryDate
        {
            get { return m_EntryDate; }
            set { m_EntryDate = value; }
        }

        private DateTime m_UpdateDate = DateTime.Now;
        /// <summary>
        /// 更新日付 
        /// </summary>
        public DateTime UpdateDate
        {
            get { return m_UpdateDate; }
            set { m_UpdateDate = value; }
        }
    }
}
