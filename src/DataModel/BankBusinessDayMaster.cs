/*
 * Holds one month's bank business day setting with a note and a delete flag, as plain properties
 * that compute and check nothing.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class BankBusinessDayMaster
    {
        private int m_YearMonth;
        /// <summary>
        /// YearMonth and BankBusinessDay are bare ints, so any value is accepted, including 0 on a
        /// default instance.
        /// </summary>
        private int m_BankBusinessDay;
        private string m_Note = "";
        private int m_DeleteFlg;
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        /// <summary>当月</summary>
        public int YearMonth { get => m_YearMonth; set => m_YearMonth = value; }
        /// <summary>銀行営業日</summary>
        public int BankBusinessDay { get => m_BankBusinessDay; set => m_BankBusinessDay = value; }
        /// <summary>備考</summary>
        public string Note { get => m_Note; set => m_Note = value; }
        /// <summary>削除フラグ</summary>
        public int DeleteFlg { get => m_DeleteFlg; set => m_DeleteFlg = value; }
        /// <summary>作成年月日</summary>
        public DateTime EntryDate { get => m_EntryDate; set => m_EntryDate = value; }
        /// <summary>更新年月日</summary>
        public DateTime UpdateDate { get => m_UpdateDate; set => m_UpdateDate = value; }
    }
}
