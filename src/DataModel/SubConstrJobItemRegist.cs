/*
 * Holds one item reference row keyed by person code, creation date and sequence number, carrying
 * an item code and a display order, as plain mutable fields.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 見積登録で入力した明細行、業務項目マスターの参照情報
    /// </summary>
    public class SubConstrJobItemRegist
    {
        private int m_PersonCode;
        /// <summary>
        /// CreateDate, EntryDate and UpdateDate each read the clock separately at construction, so
        /// their values can differ slightly.
        /// </summary>
        private DateTime m_CreateDate = DateTime.Now;
        private int m_SeqNo; //Int32
        private int m_ItemCode; //Int32
        /// <summary>
        /// Display order is a plain int with no uniqueness check, so sorting rows by it is left to
        /// callers.
        /// </summary>
        private int m_DisplayOrder; //Int32
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        public int PersonCode
        {
            get { return m_PersonCode; }
            set { m_PersonCode = value; }
        }
        public DateTime CreateDate
        {
            get { return m_CreateDate; }
            set { m_CreateDate = value; }
        }
        public int SeqNo
        {
            get { return m_SeqNo; }
            set { m_SeqNo = value; }
        }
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
