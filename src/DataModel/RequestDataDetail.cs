/*
 * Holds one breakdown line of a billing request, linking a request number and main construction
 * code to a single construction code. The line also carries that construction's kind, request
 * amount and tax amount.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 締請求データ明細
    /// </summary>
    public class RequestDataDetail
    {
        private int m_RequestNo;
        private int m_MainConstructionCode;
        private int m_ConstructionCode;
        /// <summary>
        /// Original has value 0 and Additional has value 1 because no explicit numbers are given;
        /// reordering the members would swap the numbers stored in ConstructionKind.
        /// </summary>
        public enum ConstructionKindDef
        {
            Original			// 現場工事
            ,Additional		// 追加工事
        }
        /// <summary>
        /// Stored as int, not ConstructionKindDef, so a default instance has kind 0, which is
        /// Original, and values other than 0 and 1 are not rejected.
        /// </summary>
        private int m_ConstructionKind;
        /// <summary>
        /// Long amounts are taken as given; no tax is computed here.
        /// </summary>
        private long m_RequestAmount;
        private long m_TaxAmount;
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        /// <summary>
        /// 請求番号
        /// </summary>
        public int RequestNo
        {
            get { return m_RequestNo; }
            set { m_RequestNo = value; }
        }

        /// <summary>
        /// 工事コード
        /// </summary>
        public int MainConstructionCode
        {
            get { return m_MainConstructionCode; }
            set { m_MainConstructionCode = value; }
        }

        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }

        public int ConstructionKind
        {
            get { return m_ConstructionKind; }
            set { m_ConstructionKind = value; }
        }

        public long RequestAmount
        {
            get { return m_RequestAmount; }
            set { m_RequestAmount = value; }
        }

        public long TaxAmount
        {
            get { return m_TaxAmount; }
            set { m_TaxAmount = value; }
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

    }
}
