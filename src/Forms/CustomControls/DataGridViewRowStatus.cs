namespace ProcessManagement.Forms.CustomControls
{
    /// <summary>
    /// グリッド行の編集状態（ステータス列に数値で保持する）
    /// </summary>
    public enum DataGridViewRowStatus
    {
        /// <summary>初期表示の空白行（値の無いセルもこの値になる）</summary>
        DefaultRawsCount = 0,
        /// <summary>読込んだまま変更の無い行</summary>
        Display,
        /// <summary>新規作成行</summary>
        Created,
        /// <summary>読込後に変更された行</summary>
        Modified,
        /// <summary>削除された行</summary>
        Removed,
    }
}
