/*
 * Attaches one display string to a field such as an enum member, at most one per field; the value
 * is fixed at construction and can only be read afterwards.
 */
using System;

namespace ProcessManagement.Common
{
    /// <summary>
    /// 列挙子に表示用文字列（項目名）を付ける属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class StringValueAttribute : Attribute
    {
        private string m_StringValue = string.Empty;
        /// <summary>
        /// 表示用文字列
        /// </summary>
        public string StringValue
        {
            get { return this.m_StringValue; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="value">表示用文字列</param>
        public StringValueAttribute(string value)
        {
            // A null argument is stored as is, so StringValue can return null despite the
            // empty-string default.
            this.m_StringValue = value;
        }
    }
}
