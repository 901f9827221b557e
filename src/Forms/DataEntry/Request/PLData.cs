namespace ProcessManagement.Forms.DataEntry.Request
{
    /// <summary>
    /// 機能ごとの担当部署
    /// </summary>
    public static class PLData
    {
        /// <summary>
        /// 機能ごとの担当部署コード（DepartmentMaster.DepartmentCode）
        /// </summary>
        public enum FuncTypeCode
        {
            /// <summary>入金の連絡先（総務）</summary>
            Payment = 1,
        }
    }
}
