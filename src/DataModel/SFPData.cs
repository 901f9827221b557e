/*
 * Holds a numbered data entry for a construction as plain properties: a count, a request date, a
 * person, a text value and an order number.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class SFPData
    {
        private int m_ConstructionCode;
        private int m_DataCount;
        /// <summary>
        /// RequestDate starts at DateTime.MinValue, so an unset date sorts before any real one.
        /// EntryDate and UpdateDate instead take the construction moment.
        /// </summary>
        private DateTime m_RequestDate = DateTime.MinValue;
        private int m_PersonCode;
        private string m_StringValue = string.Empty;
        private int m_OrderNo;
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        public int ConstructionCode { get => m_ConstructionCode; set => m_ConstructionCode = value; }
        public int DataCount { get => m_DataCount; set => m_DataCount = value; }
        public DateTime RequestDate { get => m_RequestDate; set => m_RequestDate = value; }
        public int PersonCode { get => m_PersonCode; set => m_PersonCode = value; }
        public string StringValue { get => m_StringValue; set => m_StringValue = value; }
        public int OrderNo { get => m_OrderNo; set => m_OrderNo = value; }
        /// <summary>作成年月日</summary>
        public DateTime EntryDate { get => m_EntryDate; set => m_EntryDate = value; }
        /// <summary>更新年月日</summary>
        public DateTime UpdateDate { get => m_UpdateDate; set => m_UpdateDate = value; }
    }
}
