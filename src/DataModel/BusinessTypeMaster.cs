/*
 * Holds one business-type master row: an integer code, a display order, a name and two timestamps,
 * each behind a plain get/set property that stores whatever it is given.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class BusinessTypeMaster
    {
        private int m_BusinessTypeCode;
        private int m_DisplayOrder;
        private string m_BusinessTypeName = string.Empty;
        /// <summary>
        /// Both timestamps take DateTime.Now when the object is built, so a new instance carries
        /// its creation time until a loader or caller overwrites them.
        /// </summary>
        DateTime m_EntryDate = System.DateTime.Now;
        DateTime m_UpdateDate = System.DateTime.Now;

        public enum StatusNamePointDef
        {
            None = 0,
            Forword = 1,
            Back = 2
        }
        public int BusinessTypeCode
        {
            get { return m_BusinessTypeCode; }
            set { m_BusinessTypeCode = value; }
        }

        public int DisplayOrder
        {
            get { return m_DisplayOrder; }
            set { m_DisplayOrder = value; }
        }

        public string BusinessTypeName
        {
            get { return m_BusinessTypeName; }
            set { m_BusinessTypeName = value; }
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
