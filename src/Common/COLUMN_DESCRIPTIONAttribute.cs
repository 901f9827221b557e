/*
 * Attribute that puts a column heading on one field of a table enumeration; the heading is held in
 * BAND_TITLE and is an empty string until it is set.
 */
using System;

namespace ProcessManagement.Common
{
    /// <summary>
    /// テーブル列挙子に列の見出し（項目名）を付ける属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class COLUMN_DESCRIPTIONAttribute : Attribute
    {
        private string m_BAND_TITLE = string.Empty;
        /// <summary>
        /// 列の見出し
        /// </summary>
        public string BAND_TITLE
        {
            get { return this.m_BAND_TITLE; }
            set { this.m_BAND_TITLE = value; }
        }
    }
}
