/*
 * Holds one history record for a vehicle. The vehicle code and division code say which vehicle and
 * what kind of event, and SeqNo numbers the records within them. The date, mileage, content and
 * cost describe the event. Values are stored as set, without checks.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 車両記録データモデル
    /// </summary>
    public class VehicleRecordData
    {
        private int m_VehicleCode = 0;
        /// <summary>
        /// 車番コード
        /// </summary>
        public int VehicleCode
        {
            get { return this.m_VehicleCode; }
            set { this.m_VehicleCode = value; }
        }
        /// <summary>
        /// An int, so codes outside the five listed are kept unchanged. The default 0 means a fresh
        /// record reads as the first listed kind.
        /// </summary>
        private int m_DivisionCode = 0;
        /// <summary>
        /// 区分コード(0=車検、1=保険、2=定期点検、3=マセク、4=故障)
        /// </summary>
        public int DivisionCode
        {
            get { return this.m_DivisionCode; }
            set { this.m_DivisionCode = value; }
        }
        /// <summary>
        /// SeqNo is not assigned here; the caller numbers the records.
        /// </summary>
        private int m_SeqNo = 0;
        /// <summary>
        /// 連番
        /// </summary>
        public int SeqNo
        {
            get { return this.m_SeqNo; }
            set { this.m_SeqNo = value; }
        }
        /// <summary>
        /// DateTime.MinValue marks that no record date is set.
        /// </summary>
        private DateTime m_RecordDate = DateTime.MinValue;
        /// <summary>
        /// 記録日
        /// </summary>
        public DateTime RecordDate
        {
            get { return this.m_RecordDate; }
            set { this.m_RecordDate = value; }
        }
        /// <summary>
        /// Mileage and PaymentCost are ints: they hold at most 2,147,483,647, and negative values
        /// are not rejected.
        /// </summary>
        private int m_Mileage = 0;
        /// <summary>
        /// 走行距離
        /// </summary>
        public int Mileage
        {
            get { return this.m_Mileage; }
            set { this.m_Mileage = value; }
        }
        /// <summary>
        /// Content starts as an empty string, not null.
        /// </summary>
        private string m_Content = string.Empty;
        /// <summary>
        /// 事項
        /// </summary>
        public string Content
        {
            get { return this.m_Content; }
            set { this.m_Content = value; }
        }
        private int m_PaymentCost = 0;
        /// <summary>
        /// 支払い金額
        /// </summary>
        public int PaymentCost
        {
            get { return this.m_PaymentCost; }
            set { this.m_PaymentCost = value; }
        }
        /// <summary>
        /// Both stamps take DateTime.Now at construction and keep it until set.
        /// </summary>
        private DateTime m_EntryDate = DateTime.Now;
        /// <summary>
        /// 登録日
        /// </summary>
        public DateTime EntryDate
        {
            get { return this.m_EntryDate; }
            set { this.m_EntryDate = value; }
        }
        private DateTime m_UpdateDate = DateTime.Now;
        /// <summary>
        /// 更新日
        /// </summary>
        public DateTime UpdateDate
        {
            get { return this.m_UpdateDate; }
            set { this.m_UpdateDate = value; }
        }
    }
}
