namespace ProcessManagement.DataModel
{
    using System;

    /// <summary>
    /// 資格免許マスタクラス
    /// </summary>
    /// <remarks></remarks>
    public class QualificationMaster
    {
        /// <summary>
        /// ソートコード
        /// </summary>
        /// <remarks></remarks>
        private int m_DCode = 0;
        /// <summary>
        /// 資格コード
        /// </summary>
        /// <remarks></remarks>
        private int m_QCode = 0;
        /// <summary>
        /// 免許・資格名称
        /// </summary>
        /// <remarks></remarks>
        private string m_Qualification = string.Empty;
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
        /// ソートコード
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int DCode
        {
            // DCode is a sort code and QCode the qualification code; the display order is a third
            // value, separate from both.
            get
            {
                return this.m_DCode;
            }
            set
            {
                this.m_DCode = value;
            }
        }

        /// <summary>
        /// 資格コード
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int QCode
        {
            get
            {
                return this.m_QCode;
            }
            set
            {
                this.m_QCode = value;
            }
        }

        /// <summary>
        /// 免許・資格名称
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string Qualification
        {
            // The qualification name defaults to string.Empty.
            get
            {
                return this.m_Qualification;
            }
            set
            {
                this.m_Qualification = value;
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
            // The delete flag defaults to 0 and is not checked on set.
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
