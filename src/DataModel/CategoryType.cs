namespace ProcessManagement.DataModel
{
    /// <summary>
    /// カテゴリタイプモデル
    /// </summary>
    public class CategoryType
    {
        /// <summary>
        /// No setter or constructor is shown. Both properties therefore return their initial
        /// values, 0 and empty, unless assigned inside this class.
        /// </summary>
        private int m_categoryid = 0;
        /// <summary>
        /// カテゴリ項目番号
        /// </summary>
        public  int CategoryID
        {
            get { return m_categoryid; }
        }
        /// <summary>
        /// カテゴリ項目名称
        /// </summary>
        public string CategoryName
        {
            get { return m_categoryname; }
        }
        /// <summary>
        /// カテゴリ項目名称
        /// </summary>
        private string m_categoryname = string.Empty; 
    }
}
