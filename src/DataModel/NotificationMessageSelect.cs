/*
 * Defines two notification records built only from get/set properties, with no logic in either.
 * Both carry a message date, a sequence number and a company code, like the MessageDate and SeqNo
 * pair in NotificationMessage, and NotificationMessageBrowsing adds an integer browsing flag.
 * Nothing here links the two types or checks any value, so keeping them consistent is left to the
 * code that fills them.
 */
namespace ProcessManagement.DataModel
{
    using System;

    /// <summary>
    /// お知らせ情報抽出データクラス
    /// </summary>
    /// <remarks></remarks>
    public class NotificationMessageSelect
    {
        /// <summary>
        /// Starts at DateTime.MinValue rather than the current time, so a date that was never
        /// assigned can be spotted by comparing it with MinValue.
        /// </summary>
        private DateTime m_MessageDate = DateTime.MinValue;
        /// <summary>
        /// お知らせ発生日付
        /// </summary>
        public DateTime MessageDate
        {
            get
            {
                return m_MessageDate;
            }
            set
            {
                m_MessageDate = value;
            }
        }

        private int m_SeqNo = 0;
        /// <summary>
        /// 【参照】シーケンシャル番号
        /// </summary>
        public int SeqNo
        {
            get
            {
                return m_SeqNo;
            }
            set
            {
                m_SeqNo = value;
            }
        }

        /// <summary>
        /// Defaults to 0, and the setter accepts any int, including negatives, without a check.
        /// </summary>
        private int m_CompanyCode = 0;
        /// <summary>
        /// 会社コード
        /// </summary>
        public int CompanyCode
        {
            get
            {
                return m_CompanyCode;
            }
            set
            {
                m_CompanyCode = value;
            }
        }
        

        /// <summary>
        /// Unlike MessageDate, both audit dates are filled from DateTime.Now at construction, so on
        /// a new instance they are not MinValue unless a caller sets them that way.
        /// </summary>
        private DateTime m_EntryDate = DateTime.Now;
        /// <summary>
        /// 登録日付
        /// </summary>
        /// <remarks></remarks>
        public DateTime EntryDate
        {
            get
            {
                return m_EntryDate;
            }
            set
            {
                m_EntryDate = value;
            }
        }

        private DateTime m_UpdateDate = DateTime.Now;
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
                return m_UpdateDate;
            }
            set
            {
                m_UpdateDate = value;
            }
        }
    }

    /// <summary>
    /// お知らせ情報閲覧データクラス
    /// </summary>
    /// <remarks></remarks>
    public class NotificationMessageBrowsing
    {
        /// <summary>
        /// Uses the same MinValue default as NotificationMessageSelect, so both types mark an unset
        /// message date the same way.
        /// </summary>
        private DateTime m_MessageDate = DateTime.MinValue;
        /// <summary>
        /// お知らせ発生日付
        /// </summary>
        public DateTime MessageDate
        {
            get
            {
                return m_MessageDate;
            }
            set
            {
                m_MessageDate = value;
            }
        }

        /// <summary>
        /// Its only default is 0, so a browsing record built without setting it reads as sequence
        /// 0.
        /// </summary>
        private int m_SeqNo = 0;
        /// <summary>
        /// 【参照】シーケンシャル番号
        /// </summary>
        public int SeqNo
        {
            get
            {
                return m_SeqNo;
            }
            set
            {
                m_SeqNo = value;
            }
        }

        private int m_CompanyCode = 0;
        /// <summary>
        /// 会社コード
        /// </summary>
        public int CompanyCode
        {
            get
            {
                return m_CompanyCode;
            }
            set
            {
                m_CompanyCode = value;
            }
        }

        /// <summary>
        /// Stored as a plain int that defaults to 0; no enumeration or range limits the values the
        /// setter accepts.
        /// </summary>
        private int m_BrowsingFlag = 0;
        /// <summary>
        /// メッセージ閲覧フラグ
        /// </summary>
        public int BrowsingFlag
        {
            get
            {
                return m_BrowsingFlag;
            }
            set
            {
                m_BrowsingFlag = value;
            }
        }
        
        private DateTime m_EntryDate = DateTime.Now;
        /// <summary>
        /// 登録日付
        /// </summary>
        /// <remarks></remarks>
        public DateTime EntryDate
        {
            get
            {
                return m_EntryDate;
            }
            set
            {
                m_EntryDate = value;
            }
        }

        /// <summary>
        /// Read from DateTime.Now separately from EntryDate when the object is created, so the two
        /// starting values may differ slightly.
        /// </summary>
        private DateTime m_UpdateDate = DateTime.Now;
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
                return m_UpdateDate;
            }
            set
            {
                m_UpdateDate = value;
            }
        }
    }
}
