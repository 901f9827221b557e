/*
 * Holds one consumption-tax rate with the date range it applies to, a delete flag and timestamps,
 * as plain properties with no selection logic.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 消費税モデルクラス
    /// </summary>
    public class ConsumptionTax
    {
        #region フィールド

        /// <summary>
        /// The defaults MinValue and MaxValue make a new instance span every representable date
        /// until real bounds are set.
        /// </summary>
        private DateTime m_StartDate = DateTime.MinValue;

        private DateTime m_ComplateDate = DateTime.MaxValue;

        /// <summary>
        /// Decimal, so a rate such as 0.1 is stored exactly; whether it holds a fraction or a
        /// percent is up to the caller.
        /// </summary>
        private decimal m_TaxRate;

        private int m_DeleteFlg;

        private DateTime m_EntryDate = DateTime.Now;

        private DateTime m_UpdateDate = DateTime.Now;

        #endregion

        #region プロパティ

        public DateTime StartDate
        {
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }

        public DateTime ComplateDate
        {
            get { return m_ComplateDate; }
            set { m_ComplateDate = value; }
        }

        public decimal TaxRate
        {
            get { return m_TaxRate; }
            set { m_TaxRate = value; }
        }

        public int DeleteFlg
        {
            get { return m_DeleteFlg; }
            set { m_DeleteFlg = value; }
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
