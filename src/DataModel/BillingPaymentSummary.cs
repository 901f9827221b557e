/*
 * Holds a billing or payment summary for a company and target date. It keeps subtotals for several
 * price groups, a consumption tax rate and amount, a construction price rate and subtotal, and a
 * grand total. Each value is set on its own. The class does not derive the tax, subtotals or total
 * from the rates, so the caller must keep them consistent.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class BillingPaymentSummary
    {
        /// <summary>
        /// 請求支払定義クラス
        /// </summary>
        /// <remarks>
        /// コンボボックス等に使用
        /// </remarks>
        public enum ChargePaymentKindDef
        {
            /// <summary>入金</summary>
            Billing = 0,
            /// <summary>支払</summary>
            Payment
        }

        private int m_CompanyCode;
        private int m_TargetDate;
        /// <summary>
        /// ChargePaymentKind starts at 0, which equals (int)ChargePaymentKindDef.Billing, so an
        /// unset record reads as billing. Payment is 1.
        /// </summary>
        private int m_ChargePaymentKind;
        /// <summary>
        /// Payday starts at the construction moment rather than an empty value, so an unset payday
        /// looks like a real date.
        /// </summary>
        private DateTime m_Payday = DateTime.Now;
        private long m_BillPriceStotal;
        /// <summary>
        /// Rates are double and amounts are long. A long multiplied by a rate gives a double, which
        /// needs an explicit cast back to long, and the caller must choose how to round.
        /// </summary>
        private double m_ConsumptionTaxRate;
        private long m_ConsumptionTaxPrice;
        private long m_HighwPriceStotal;
        private long m_HardwPriceStotal;
        private long m_IndsWasteTaxStotal;
        private double m_CnstrPriceRate;
        private long m_CnstrPriceStotal;
        private long m_BillingPriceTotal;
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        public int CompanyCode { get => m_CompanyCode; set => m_CompanyCode = value; }
        public int TargetDate { get => m_TargetDate; set => m_TargetDate = value; }
        public int ChargePaymentKind { get => m_ChargePaymentKind; set => m_ChargePaymentKind = value; }
        public DateTime Payday { get => m_Payday; set => m_Payday = value; }
        public long BillPriceStotal { get => m_BillPriceStotal; set => m_BillPriceStotal = value; }
        public double ConsumptionTaxRate { get => m_ConsumptionTaxRate; set => m_ConsumptionTaxRate = value; }
        public long ConsumptionTaxPrice { get => m_ConsumptionTaxPrice; set => m_ConsumptionTaxPrice = value; }
        public long HighwPriceStotal { get => m_HighwPriceStotal; set => m_HighwPriceStotal = value; }
        public long HardwPriceStotal { get => m_HardwPriceStotal; set => m_HardwPriceStotal = value; }
        public long IndsWasteTaxStotal { get => m_IndsWasteTaxStotal; set => m_IndsWasteTaxStotal = value; }
        public double CnstrPriceRate { get => m_CnstrPriceRate; set => m_CnstrPriceRate = value; }
        public long CnstrPriceStotal { get => m_CnstrPriceStotal; set => m_CnstrPriceStotal = value; }
        public long BillingPriceTotal { get => m_BillingPriceTotal; set => m_BillingPriceTotal = value; }
        /// <summary>作成年月日</summary>
        public DateTime EntryDate { get => m_EntryDate; set => m_EntryDate = value; }
        /// <summary>更新年月日</summary>
        public DateTime UpdateDate { get => m_UpdateDate; set => m_UpdateDate = value; }
    }
}
