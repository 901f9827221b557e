namespace ProcessManagement.DataModel
{
    using System;

    /// <summary>
    /// お知らせデータクラス
    /// </summary>
    /// <remarks></remarks>
    public class NotificationMessage
    {
        /// <summary>
        /// お知らせ発生日付
        /// </summary>
        /// <remarks></remarks>
        private DateTime m_MessageDate = DateTime.MinValue;
        /// <summary>
        /// シーケンシャル番号
        /// </summary>
        /// <remarks></remarks>
        private int m_SeqNo = 0;
        /// <summary>
        /// メッセージタイトル
        /// </summary>
        /// <remarks></remarks>
        private string m_MessageTitle = string.Empty;
        /// <summary>
        /// メッセージ内容
        /// </summary>
        /// <remarks></remarks>
        private string m_MessageContent = string.Empty;
        /// <summary>
        /// 作成者コードコード
        /// </summary>
        /// <remarks></remarks>
        private int m_PersonCode = 0;
        /// <summary>
        /// 送信形態フラグ
        /// </summary>
        /// <remarks></remarks>
        private int m_ShareFlag = 0;
        /// <summary>
        /// 表示フォント色
        /// </summary>
        /// <remarks></remarks>
        private string m_MessageColor = string.Empty;
        /// <summary>
        /// 背景色
        /// </summary>
        /// <remarks></remarks>
        private string m_BackColor = string.Empty;
        /// <summary>
        /// アンケートシーケンス番号
        /// </summary>
        /// <remarks></remarks>
        private int m_QueSeqNo = 0;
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
        /// お知らせ発生日付
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime MessageDate
        {
            // MessageDate and SeqNo together key a notice. MessageDate defaults to MinValue, so
            // new notices need a real date assigned.
            get
            {
                return this.m_MessageDate;
            }
            set
            {
                this.m_MessageDate = value;
            }
        }

        /// <summary>
        /// シーケンシャル番号
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int SeqNo
        {
            // SeqNo is likely drawn from RecordKey's MessageKey counter; it defaults to 0 here.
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
        /// メッセージタイトル
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string MessageTitle
        {
            get
            {
                return this.m_MessageTitle;
            }
            set
            {
                this.m_MessageTitle = value;
            }
        }

        /// <summary>
        /// メッセージ内容
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string MessageContent
        {
            get
            {
                return this.m_MessageContent;
            }
            set
            {
                this.m_MessageContent = value;
            }
        }

        /// <summary>
        /// 作成者コード
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int PersonCode
        {
            // PersonCode is the code of the person who created the notice.
            get
            {
                return this.m_PersonCode;
            }
            set
            {
                this.m_PersonCode = value;
            }
        }

        /// <summary>
        /// 送信形態フラグ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int ShareFlag
        {
            // ShareFlag holds the send mode as a bare int; no enum is defined here.
            get
            {
                return this.m_ShareFlag;
            }
            set
            {
                this.m_ShareFlag = value;
            }
        }

        /// <summary>
        /// 表示フォント色
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string MessageColor
        {
            // Both colours are strings defaulting to string.Empty, so anything that turns them
            // into a Color has to deal with an empty value.
            get
            {
                return this.m_MessageColor;
            }
            set
            {
                this.m_MessageColor = value;
            }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string BackColor
        {
            get
            {
                return this.m_BackColor;
            }
            set
            {
                this.m_BackColor = value;
            }
        }

        /// <summary>
        /// アンケートシーケンス番号
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int QueSeqNo
        {
            // QueSeqNo links the notice to a survey sequence number; 0 by default.
            get
            {
                return this.m_QueSeqNo;
            }
            set
            {
                this.m_QueSeqNo = value;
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
