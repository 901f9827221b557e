namespace ProcessManagement.DataModel
{
    using System;

    /// <summary>
    /// 一般管理設定マスタクラス
    /// </summary>
    /// <remarks></remarks>
    public class CommonCostLarge
    {
        /// <summary>
        /// 大項目コード
        /// </summary>
        /// <remarks></remarks>
        private int m_LargeCode = 0;
        /// <summary>
        /// 大項目名コード
        /// </summary>
        /// <remarks></remarks>
        private string m_LargeName = string.Empty;
        /// <summary>
        /// コメント
        /// </summary>
        /// <remarks></remarks>
        private string m_CommentText = string.Empty;
        /// <summary>
        /// 表示順
        /// </summary>
        /// <remarks></remarks>
        private int m_DisplayOrder = 0;
        /// <summary>
        /// 削除フラグ
        /// </summary>
        /// <remarks></remarks>
        private int m_DeleteFlg = 0;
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
        /// 大項目コード
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int LargeCode
        {
            // The large-item code defaults to 0, so a record built with new and never assigned
            // carries code 0 until the caller sets it.
            get
            {
                return this.m_LargeCode;
            }
            set
            {
                this.m_LargeCode = value;
            }
        }

        /// <summary>
        /// 大項目名
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string LargeName
        {
            // The name defaults to string.Empty, not null, so string operations on a fresh
            // instance do not throw; the setter still accepts null and stores it as given.
            get
            {
                return this.m_LargeName;
            }
            set
            {
                this.m_LargeName = value;
            }
        }

        /// <summary>
        /// コメント
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string CommentText
        {
            // The comment text starts as string.Empty; nothing here trims it or limits its length.
            get
            {
                return this.m_CommentText;
            }
            set
            {
                this.m_CommentText = value;
            }
        }

        /// <summary>
        /// 表示順
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int DisplayOrder
        {
            // The display order is stored as given, so duplicates or negative values are kept, and
            // any ordering rule belongs to the code that sorts these records.
            get
            {
                return this.m_DisplayOrder;
            }
            set
            {
                this.m_DisplayOrder = value;
            }
        }

        /// <summary>
        /// 削除フラグ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int DeleteFlg
        {
            // The delete flag is a plain int with 0 as the default, and the setter accepts any
            // value without checking.
            get
            {
                return this.m_DeleteFlg;
            }
            set
            {
                this.m_DeleteFlg = value;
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
            // The entry date defaults to DateTime.Now, taken when the instance is created, not
            // when it is saved, so a record built early and stored later carries the earlier time.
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
            // The update date is set to DateTime.Now at construction like the entry date, so the
            // two start out at almost the same moment, and nothing here refreshes it on change.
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

    /// <summary>
    /// 一般管理中項目データクラス
    /// </summary>
    /// <remarks></remarks>
    public class CommonCostMiddle
    {
        /// <summary>
        /// 大項目コード
        /// </summary>
        /// <remarks></remarks>
        private int m_LargeCode = 0;
        /// <summary>
        /// 中項目コード
        /// </summary>
        /// <remarks></remarks>
        private int m_MiddleCode = 0;
        /// <summary>
        /// 中項目名
        /// </summary>
        /// <remarks></remarks>
        private string m_MiddlwName = string.Empty;
        /// <summary>
        /// コメント
        /// </summary>
        /// <remarks></remarks>
        private string m_CommentText = string.Empty;
        /// <summary>
        /// 表示順
        /// </summary>
        /// <remarks></remarks>
        private int m_DisplayOrder = 0;
        /// <summary>
        /// 削除フラグ
        /// </summary>
        /// <remarks></remarks>
        private int m_DeleteFlg = 0;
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
        /// 大項目コード
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int LargeCode
        {
            // The large code is the parent key of this middle item; this class does not check that
            // a matching large record exists.
            get
            {
                return this.m_LargeCode;
            }
            set
            {
                this.m_LargeCode = value;
            }
        }

        /// <summary>
        /// 中項目コード
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int MiddleCode
        {
            // Middle codes are paired with LargeCode, so the same middle code can appear under
            // different large codes.
            get
            {
                return this.m_MiddleCode;
            }
            set
            {
                this.m_MiddleCode = value;
            }
        }

        /// <summary>
        /// 中項目名
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string MiddleName
        {
            // The property is MiddleName while its backing field is m_MiddlwName, so a search for
            // the property name alone will not find the field.
            get
            {
                return this.m_MiddlwName;
            }
            set
            {
                this.m_MiddlwName = value;
            }
        }

        /// <summary>
        /// コメント
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string CommentText
        {
            get
            {
                return this.m_CommentText;
            }
            set
            {
                this.m_CommentText = value;
            }
        }

        /// <summary>
        /// 表示順
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int DisplayOrder
        {
            // Display order is not checked for range or uniqueness within a large code.
            get
            {
                return this.m_DisplayOrder;
            }
            set
            {
                this.m_DisplayOrder = value;
            }
        }

        /// <summary>
        /// 削除フラグ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int DeleteFlg
        {
            // The delete flag defaults to 0; the setter takes any int.
            get
            {
                return this.m_DeleteFlg;
            }
            set
            {
                this.m_DeleteFlg = value;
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
            // Both dates default to DateTime.Now taken at construction, so a loaded record needs
            // them assigned to keep its stored values.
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
