/*
 * Holds one subcontractor item master row: item code, display order, item name, delete flag and
 * entry and update timestamps, each behind a plain get/set property with no checks.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class SubContractorItemMaster
    {
        private int m_ItemCode;
        private int m_DisplayOrder;
        private string m_ItemName = string.Empty;
        /// <summary>
        /// DeleteFlg defaults to 0 and the name to an empty string, while both timestamps take
        /// DateTime.Now at construction; setting the flag changes nothing else here.
        /// </summary>
        private int m_DeleteFlg;
        private DateTime m_EntryDate = System.DateTime.Now;
        private DateTime m_UpdateDate = System.DateTime.Now;


        public int ItemCode
        {
            get { return m_ItemCode; }
            set { m_ItemCode = value; }
        }

        public int DisplayOrder
        {
            get { return m_DisplayOrder; }
            set { m_DisplayOrder = value; }
        }

        public string ItemName
        {
            get { return m_ItemName; }
            set { m_ItemName = value; }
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
    }
}
