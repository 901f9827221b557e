/*
 * Carries a construction code, data count, sequence number and company code. The first two match
 * SFPData's fields by name, and the class stores values only and checks nothing.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class SFPDataDetail
    {
        private int m_ConstructionCode;
        private int m_DataCount;
        private int m_SeqNo;
        private int m_CompanyCode;
        /// <summary>
        /// Both timestamps read DateTime.Now separately at construction, so on a new object they
        /// may differ by a few ticks.
        /// </summary>
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        public int ConstructionCode { get => m_ConstructionCode; set => m_ConstructionCode = value; }
        public int DataCount { get => m_DataCount; set => m_DataCount = value; }
        public int SeqNo { get => m_SeqNo; set => m_SeqNo = value; }
        /// <summary>会社コード</summary>
        public int CompanyCode { get => m_CompanyCode; set => m_CompanyCode = value; }
        /// <summary>作成年月日</summary>
        public DateTime EntryDate { get => m_EntryDate; set => m_EntryDate = value; }
        /// <summary>更新年月日</summary>
        public DateTime UpdateDate { get => m_UpdateDate; set => m_UpdateDate = value; }
    }
}
