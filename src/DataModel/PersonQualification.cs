namespace ProcessManagement.DataModel
{
    using System;

    /// <summary>
    /// 資格免許情報
    /// </summary>
    /// <remarks></remarks>
    public class PersonQualification
    {
        /// <summary>
        /// 人コード
        /// </summary>
        /// <remarks></remarks>
        private int m_PersonCode;
        /// <summary>
        /// シーケンス番号
        /// </summary>
        /// <remarks></remarks>
        private int m_SeqNo;
        /// <summary>
        /// ソートコード
        /// </summary>
        /// <remarks></remarks>
        private int m_DCode;
        /// <summary>
        /// 資格コード
        /// </summary>
        /// <remarks></remarks>
        private int m_QCode;
        /// <summary>
        /// 取得日付
        /// </summary>
        /// <remarks></remarks>
        private DateTime m_DateOfAcquisition = DateTime.MinValue;
        /// <summary>
        /// 免許・資格名称
        /// </summary>
        /// <remarks></remarks>
        private string m_Qualification = string.Empty;
        /// <summary>
        /// 備考
        /// </summary>
        /// <remarks></remarks>
        private string m_Notes = string.Empty;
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
        /// 人コード
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int PersonCode
        {
            // PersonCode and SeqNo key one qualification held by one person. Unlike the other
            // classes, these int fields have no explicit initializer but still start at 0.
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
        /// シーケンス番号
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int SeqNo
        {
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
        /// ソートコード
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int DCode
        {
            // DCode and QCode repeat the master codes, and the Qualification name is a copy of the
            // master name that is not kept in sync here.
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
        /// 取得日付
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime DateOfAcquisition
        {
            // The acquisition date defaults to MinValue when it has not been entered.
            get
            {
                return this.m_DateOfAcquisition;
            }
            set
            {
                this.m_DateOfAcquisition = value;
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
        /// 備考
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string Notes
        {
            // Notes defaults to string.Empty.
            get
            {
                return this.m_Notes;
            }
            set
            {
                this.m_Notes = value;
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
