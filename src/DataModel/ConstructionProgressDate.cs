/*
 * Records one change of a construction's status: the new and previous status flags, the date of
 * the change and who made it, plus entry and update timestamps. Properties are plain stored values
 * with no validation.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 工事進捗日データモデル
    /// </summary>
    public class ConstructionProgressDate
    {
        private int m_ConstructionCode = 0;
        /// <summary>
        /// 工事コード
        /// </summary>
        public int ConstructionCode
        {
            get { return this.m_ConstructionCode; }
            set { this.m_ConstructionCode = value; }
        }
        /// <summary>
        /// Both status flags are plain ints; nothing here limits them to particular values or links
        /// one to the other.
        /// </summary>
        private int m_ConstructionStatusFlg = 0;
        /// <summary>
        /// 工事状況フラグ
        /// </summary>
        public int ConstructionStatusFlg
        {
            get { return this.m_ConstructionStatusFlg; }
            set { this.m_ConstructionStatusFlg = value; }
        }
        private int m_PreviousStatusFlg = 0;
        /// <summary>
        /// 前回状況
        /// </summary>
        public int PreviousStatusFlg
        {
            get { return this.m_PreviousStatusFlg; }
            set { this.m_PreviousStatusFlg = value; }
        }
        /// <summary>
        /// Unlike the timestamps, ChangeDate starts at DateTime.MinValue, so an object that is
        /// never given a date still holds that minimum value.
        /// </summary>
        private DateTime m_ChangeDate = DateTime.MinValue;
        /// <summary>
        /// 状況変更日
        /// </summary>
        public DateTime ChangeDate
        {
            get { return this.m_ChangeDate; }
            set { this.m_ChangeDate = value; }
        }
        private int m_ChangePersonCode = 0;
        /// <summary>
        /// 状況変更者
        /// </summary>
        public int ChangePersonCode
        {
            get { return this.m_ChangePersonCode; }
            set { this.m_ChangePersonCode = value; }
        }
        /// <summary>
        /// EntryDate and UpdateDate take the local time at which the object is constructed.
        /// </summary>
        private DateTime m_EntryDate = DateTime.Now;
        /// <summary>
        /// 登録日付
        /// </summary>
        public DateTime EntryDate
        {
            get { return this.m_EntryDate; }
            set { this.m_EntryDate = value; }
        }
        private DateTime m_UpdateDate = DateTime.Now;
        /// <summary>
        /// 更新日付
        /// </summary>
        public DateTime UpdateDate
        {
            get { return this.m_UpdateDate; }
            set { this.m_UpdateDate = value; }
        }
    }
}
