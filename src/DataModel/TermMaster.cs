/*
 * Describes one rule of the schedule-check master. FieldNo picks which construction date to watch,
 * CheckSchdule picks the kind of notice, and TermDays gives the day offset. The title, message and
 * two colour strings say what to send and how to show it. The constants here are the valid values
 * for FieldNo and CheckSchdule, and PalceOfColorDef selects background or foreground when a colour
 * is applied. The properties store raw ints, so a value outside the constant ranges is kept
 * unchanged.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 工期設定マスタモデル
    /// </summary>
    public class TermMaster
    {
        /// <summary>
        /// 色の適用先（CommonMotions.getBackForeColor の引数）
        /// </summary>
        public enum PalceOfColorDef
        {
            /// <summary>背景色</summary>
            BackColor = 0,
            /// <summary>前景色</summary>
            ForeColor,
        }

        // FieldNo: 0 means "no field" in PeriodAvoidance, so the date fields start at 1.
        /// <summary>見積依頼日</summary>
        public const int def_RequestedDate = 1;
        /// <summary>見積書締切日</summary>
        public const int def_EstimatesSubmitDeadline = 2;
        /// <summary>見積書提出日</summary>
        public const int def_EstimatesSubmittedDate = 3;
        /// <summary>発注日</summary>
        public const int def_OrderDate = 4;
        /// <summary>工事着工期日</summary>
        public const int def_OrderStartingDate = 5;
        /// <summary>工事完了期日</summary>
        public const int def_OrderCompletionDate = 6;
        /// <summary>準備工事着工日</summary>
        public const int def_PreparationStartDate = 7;
        /// <summary>工事着工日</summary>
        public const int def_ConstructionStartingDate = 8;
        /// <summary>工事完了日</summary>
        public const int def_ConstructionCompletionDate = 9;
        /// <summary>工事引継日</summary>
        public const int def_TransferConstructionDate = 10;
        /// <summary>見積書有効日</summary>
        public const int def_EstimatesExpirationDate = 11;
        /// <summary>施工工期（着工日）</summary>
        public const int def_ConstructionPeriodStart = 12;
        /// <summary>施工工期（竣工日）</summary>
        public const int def_ConstructionPeriodEnd = 13;
        /// <summary>請求処理日From</summary>
        public const int def_BillingStartDate = 14;
        /// <summary>請求処理日To</summary>
        public const int def_BillingDate = 15;

        // CheckSchdule: ClsSystemOnceExecute.MaterualStatusCheck uses 1 for "due today" and 3
        // for "overdue, every day".
        /// <summary>工程通知（TermDays 日前）</summary>
        public const int def_NoticeOfProgress = 0;
        /// <summary>直前通知（当日）</summary>
        public const int def_ImmediatelyPriorNotice = 1;
        /// <summary>超過通知（TermDays 日超過した日）</summary>
        public const int def_TransgressionNotice = 2;
        /// <summary>超過繰り返し通知（TermDays 日超過以降毎日）</summary>
        public const int def_TransgressionRepetitionNotice = 3;

        /// <summary>
        /// ConstructionStatusFlg is a raw int; this class defines no values for it and checks none.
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
        /// <summary>
        /// The default 0 lies outside the range 1 to 15, so a fresh object points at no date field
        /// until FieldNo is set. For example, FieldNo 9 selects def_ConstructionCompletionDate.
        /// </summary>
        private int m_FieldNo = 0;
        /// <summary>
        /// チェック対象日付のフィールドＮｏ（def_RequestedDate～def_BillingDate）
        /// </summary>
        public int FieldNo
        {
            get { return this.m_FieldNo; }
            set { this.m_FieldNo = value; }
        }
        /// <summary>
        /// SeqNo and DisplayOrder are separate numbers; changing the display order does not
        /// renumber SeqNo.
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
        private int m_DisplayOrder = 0;
        /// <summary>
        /// 表示順
        /// </summary>
        public int DisplayOrder
        {
            get { return this.m_DisplayOrder; }
            set { this.m_DisplayOrder = value; }
        }
        /// <summary>
        /// The default 0 equals def_NoticeOfProgress, so a CheckSchdule that is never set reads as
        /// a progress notice, not as "no notice".
        /// </summary>
        private int m_CheckSchdule = 0;
        /// <summary>
        /// 通知区分（def_NoticeOfProgress～def_TransgressionRepetitionNotice）
        /// </summary>
        public int CheckSchdule
        {
            get { return this.m_CheckSchdule; }
            set { this.m_CheckSchdule = value; }
        }
        /// <summary>
        /// Per the notice constants, TermDays acts as an offset from the watched date. With a date
        /// of the 10th and TermDays 3, a progress notice falls on the 7th and an overdue notice on
        /// the 13th. Repeated overdue notices come every day from the 13th, and the prior notice
        /// falls on the 10th itself.
        /// </summary>
        private int m_TermDays = 0;
        /// <summary>
        /// 期間日数
        /// </summary>
        public int TermDays
        {
            get { return this.m_TermDays; }
            set { this.m_TermDays = value; }
        }
        /// <summary>
        /// Title and message are free text, stored as given and empty by default.
        /// </summary>
        private string m_SendTitle = string.Empty;
        /// <summary>
        /// 送信タイトル（列名は SendTitile）
        /// </summary>
        public string SendTitle
        {
            get { return this.m_SendTitle; }
            set { this.m_SendTitle = value; }
        }
        private string m_SendMessage = string.Empty;
        /// <summary>
        /// 送信メッセージ
        /// </summary>
        public string SendMessage
        {
            get { return this.m_SendMessage; }
            set { this.m_SendMessage = value; }
        }
        /// <summary>
        /// Colours are kept as strings; this class does not parse or check them. PalceOfColorDef
        /// selects which of the two is used.
        /// </summary>
        private string m_BackColor = string.Empty;
        /// <summary>
        /// 背景色
        /// </summary>
        public string BackColor
        {
            get { return this.m_BackColor; }
            set { this.m_BackColor = value; }
        }
        private string m_ForeColor = string.Empty;
        /// <summary>
        /// 文字色
        /// </summary>
        public string ForeColor
        {
            get { return this.m_ForeColor; }
            set { this.m_ForeColor = value; }
        }
        /// <summary>
        /// EntryDate and UpdateDate take DateTime.Now at construction.
        /// </summary>
        private DateTime m_EntryDate = DateTime.Now;
        /// <summary>
        /// 登録日時
        /// </summary>
        public DateTime EntryDate
        {
            get { return this.m_EntryDate; }
            set { this.m_EntryDate = value; }
        }
        private DateTime m_UpdateDate = DateTime.Now;
        /// <summary>
        /// 更新日時
        /// </summary>
        public DateTime UpdateDate
        {
            get { return this.m_UpdateDate; }
            set { this.m_UpdateDate = value; }
        }
    }
}
