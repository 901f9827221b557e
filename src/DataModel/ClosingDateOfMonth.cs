namespace ProcessManagement.DataModel
{
    using System;

    /// <summary>
    /// 月末締日データクラス
    /// </summary>
    /// <remarks></remarks>
    public class ClosingDateOfMonth
    {
        /// <summary>
        /// 対象月日
        /// </summary>
        /// <remarks></remarks>
        private int m_TargetDate = 0;
        /// <summary>
        /// SEQNO　
        /// </summary>
        /// <remarks></remarks>
        private int m_SeqNo = 0;
        /// <summary>
        /// 処理開始日付　
        /// </summary>
        /// <remarks></remarks>
        private DateTime m_StartDate = DateTime.MinValue;
        /// <summary>
        /// 処理終了日付　
        /// </summary>
        /// <remarks></remarks>
        private DateTime m_CompDate = DateTime.MinValue;
        /// <summary>
        /// 支出予定入力可能日　
        /// </summary>
        /// <remarks></remarks>
        private DateTime m_PayPlansDate = DateTime.MinValue;
        /// <summary>
        /// 登録日付　
        /// </summary>
        /// <remarks></remarks>
        private DateTime m_EntryDate = DateTime.Now;
        /// <summary>
        /// 更新日付　
        /// </summary>
        /// <remarks></remarks>
        private DateTime m_UpdateDate = DateTime.Now;

        /// <summary>
        /// 対象月日
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int TargetDate
        {
            // TargetDate is an int-encoded date rather than a DateTime, so comparisons on it are
            // numeric.
            get
            {
                return this.m_TargetDate;
            }
            set
            {
                this.m_TargetDate = value;
            }
        }

        /// <summary>
        /// SEQNO
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int SeqNo
        {
            // SeqNo separates several closing records for the same TargetDate.
            get
            {
                return this.m_SeqNo;
            }
            set
            {
                this.m_SeqNo = value;
            }
        }

        /// <summary>
        /// 処理開始日付
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime StartDate
        {
            // StartDate defaults to MinValue, meaning processing has not started.
            get
            {
                return this.m_StartDate;
            }
            set
            {
                this.m_StartDate = value;
            }
        }

        /// <summary>
        /// 処理終了日付
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime CompDate
        {
            // CompDate stays MinValue until processing finishes, so a closing with a start date
            // and CompDate still at MinValue has started but not completed.
            get
            {
                return this.m_CompDate;
            }
            set
            {
                this.m_CompDate = value;
            }
        }
        
        /// <summary>
        /// 支出予定入力可能日
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime PayPlansDate
        {
            // PayPlansDate defaults to MinValue; read that as "no date set" rather than a real
            // limit.
            get
            {
                return this.m_PayPlansDate;
            }
            set
            {
                this.m_PayPlansDate = value;
            }
        }

        /// <summary>
        /// 登録日付
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime EntryDate
        {
            // Both dates default to DateTime.Now at construction.
            get
            {
                return this.m_EntryDate;
            }
            set
            {
                this.m_EntryDate = value;
            }
        }

        /// <summary>
        /// 更新日付
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime UpdateDate
        {
            get
            {
                return this.m_UpdateDate;
            }
            set
            {
                this.m_UpdateDate = value;
            }
        }
    }
}
