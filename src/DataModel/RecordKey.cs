namespace ProcessManagement.DataModel
{
    using System;

    /// <summary>
    /// キーの管理番号データクラス
    /// </summary>
    /// <remarks></remarks>
    public class RecordKey
    {
        /// <summary>
        /// キーの最大最小値
        /// </summary>
        /// <remarks></remarks>
        public static Int64[] MaxRecCountDef = new long[] { 0, 999999 };
        /// <summary>
        /// キー区分
        /// </summary>
        /// <remarks></remarks>
        public enum KeyNoDef
        {
            /// <summary>
            /// お知らせキー
            /// </summary>
            /// <remarks></remarks>
            MessageKey = 1,
        }

        /// <summary>
        /// キー番号
        /// </summary>
        /// <remarks></remarks>
        private int m_KeyNo = 0;
        /// <summary>
        /// レコード件数
        /// </summary>
        /// <remarks></remarks>
        private int m_RecordNumber = 0;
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
        /// キー番号
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int KeyNo
        {
            // KeyNo takes KeyNoDef values; only MessageKey (1) is defined here.
            get { return m_KeyNo; }
            set { m_KeyNo = value; }
        }
        /// <summary>
        /// 番号
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int RecordNumber
        {
            // RecordNumber is the last number issued for this key. MaxRecCountDef gives the bounds
            // 0 and 999999 for issued numbers, and the range check is left to the code that
            // increments it.
            get { return m_RecordNumber; }
            set { m_RecordNumber = value; }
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
            get { return m_EntryDate; }
            set { m_EntryDate = value; }
        }
        /// <summary>
        /// 更新日付
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime UpdateDate
        {
            get { return m_UpdateDate; }
            set { m_UpdateDate = value; }
        }

    }
}
