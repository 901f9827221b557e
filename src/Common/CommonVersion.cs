namespace ProcessManagement.Common
{
    /// <summary>
    /// 共通分定義クラス
    /// </summary>
    public static class CommonVersion
    {
        /// <summary>システムバージョン</summary>
        public static int s_SystemVersion = 1;

        /// <summary>アップデートコピー用バージョン</summary>
        public static int s_UpDateCopyVersion = 2;
    }
}
