namespace ProcessManagement.Common
{
    /// <summary>
    /// 画面共通の識別子
    /// </summary>
    public static class CommonIdentifier
    {
        /// <summary>
        /// コメント入力画面の入力区分（FrmInputComment.EditFlag）
        /// </summary>
        public enum nomalInputType
        {
            new_inputData = 0,      // 新規入力
            edit_enable = 1,        // 編集
        }
    }
}
