namespace ProcessManagement.Common
{
    /// <summary>
    /// 製品別の機能調整で判定する製品種別
    /// ProductDefine.ProductTypeDef の製品構成には無い製品のため、どの ProductType とも一致しない値を持つ
    /// </summary>
    public static class ProductTypeDefine
    {
        /// <summary>
        /// 機能を絞った製品
        /// </summary>
        public enum ProductTypeValue
        {
            Gosei = 101,
            GoseiNet = 102,
            Chihou = 103,
        }
    }
}
