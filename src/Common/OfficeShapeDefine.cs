namespace ProcessManagement.Common
{
    /// <summary>
    /// Excel図形複写定義（UsedExcel.ExcelCopyShapeへ渡す図形情報）
    /// </summary>
    public class OfficeShapeDefine
    {
        /// <summary>
        /// 複写元図形のあるシート名
        /// </summary>
        public string ShapeSheetName { get; set; } = string.Empty;

        /// <summary>
        /// 複写元図形名
        /// </summary>
        public string ShapeName { get; set; } = string.Empty;

        /// <summary>
        /// 貼付け位置（左）
        /// </summary>
        public float ShapeDrowPointX { get; set; }

        /// <summary>
        /// 貼付け位置（上）
        /// </summary>
        public float ShapeDrowPointY { get; set; }

        /// <summary>
        /// 図形の幅
        /// </summary>
        public float ShapeWidth { get; set; }

        /// <summary>
        /// 図形の高さ
        /// </summary>
        public float ShapeHeight { get; set; }

        /// <summary>
        /// 図形に書く文字（空なら書かない）
        /// </summary>
        public string DrowText { get; set; } = string.Empty;

        /// <summary>
        /// 文字サイズ
        /// </summary>
        public float FontSize { get; set; }
    }
}
