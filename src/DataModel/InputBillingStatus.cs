/*
 * Records the submission state of one entered bill, keyed by CompanyCode, TargetDate and SeqNo
 * like InputBillingData, with a status code and timestamps.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 入力済請求書ステータスモデルクラス
    /// </summary>
    public class InputBillingStatus
    {
        #region Enum
        /// <summary>
        /// NotSubmitted is 0, the default of the int Status field, so a new instance reads as not
        /// submitted until Status is set.
        /// </summary>
        public enum StatusDef
        {
            NotSubmitted = 0, 
            Submitted = 1,
            Merged = 2,
        }
        #endregion

        #region フィールド

        private int m_CompanyCode;

        private int m_TargetDate;

        private int m_SeqNo;

        /// <summary>
        /// Stored as an int, so any value is accepted, including one outside StatusDef such as 3.
        /// </summary>
        private int m_Status;

        private DateTime m_EntryDate = DateTime.Now;

        private DateTime m_UpdateDate = DateTime.Now;

        #endregion

        #region プロパティ

        public int CompanyCode
        {
            get { return m_CompanyCode; }
            set { m_CompanyCode = value; }
        }

        public int TargetDate
        {
            get { return m_TargetDate; }
            set { m_TargetDate = value; }
        }

        public int SeqNo
        {
            get { return m_SeqNo; }
            set { m_SeqNo = value; }
        }

        public int Status
        {
            get { return m_Status; }
            set { m_Status = value; }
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
