/*
 * Gathers the shared constants of the estimate input form: the two sheet names, enums that number
 * grid columns, print columns, cover labels, menu items and buttons, the total-row titles keyed A
 * to E, column widths for three grid layouts, selection colours and delegate signatures for
 * progress reporting. Most values are static, so every instance of the form sees the same
 * settings, and a mutable one such as the current page number changes for all instances at once.
 * Several enums and arrays depend on position, so member values and array orders must stay aligned
 * when either is edited.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using ProcessManagement.Common;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 単価見積書入力画面
    /// </summary>    
    public partial class FrmEstimateInput : Form
    {
        // シート名
        private readonly static string[] s_SheetName = { "積算見積書表紙", "積算見積書内訳" };

        /// <summary>シートNO</summary>
        private enum enumSheetName
        {
            /// <summary>
            /// Cover and Detail index s_SheetName, so Cover picks the first name and Detail the
            /// second; reordering either one swaps the sheets.
            /// </summary>
            Cover = 0,
            Detail = 1
        }

        /// <summary>
        /// 現在、明細入力頁ページNO
        /// </summary>
        private static int s_CurrentProcessNo = 3;
        /// <summary>
        /// 各タブ名
        /// </summary>
        public static string staticTabName = "tabPage";

        /// <summary>
        /// DataViewの名称
        /// </summary>
        public static string staticGridDataViewName = "dgvEntryData";

        /// <summary>
        /// Columの名称
        /// </summary>
        public static string staticColumnName = "Column";

        /// <summary>内訳詳細　Gridの見出し記号定義</summary>
        private enum DetailColumCharctor
        {
            /// <summary>
            /// Print column letters A to H map to 0 to 7, and eManagement takes its values from
            /// these members.
            /// </summary>
            ColumA = 0,
            ColumB = 1,
            ColumC = 2,
            ColumD = 3,
            ColumE = 4,
            ColumF = 5,
            ColumG = 6,
            ColumH = 7
        }

        /// <summary>内訳詳細　印刷列(A~H)とグリッドの名称列</summary>
        private enum eManagement
        {
            /// <summary>
            /// Each member carries the integer of a print letter, so No is 0 and Biko is 7; ColumF
            /// (5) has no member here.
            /// </summary>
            No = DetailColumCharctor.ColumA,
            Item = DetailColumCharctor.ColumB,
            Spec = DetailColumCharctor.ColumC,
            Quantity = DetailColumCharctor.ColumD,
            Unit = DetailColumCharctor.ColumE,
            Biko = DetailColumCharctor.ColumH,
            /// <summary>
            /// Sub takes GridTotalColumn.ItemName, which is 6, the same number as ColumG, so Sub
            /// lines up with print column G.
            /// </summary>
            Sub = GridTotalColumn.ItemName
        }

        /// <summary>明細ページの区分</summary>
        private enum eCategoryComposition
        {
            /// <summary>
            /// The value comes from CommonDefine.TabCotegory.Component, so changing that constant
            /// changes Category1 as well.
            /// </summary>
            Category1 = CommonDefine.TabCotegory.Component
        }

        /// <summary>メニュー番号</summary>
        private enum ConMenuNo
        {
            /// <summary>
            /// Members are numbered 0 to 4 in order, so a member inserted in the middle would shift
            /// every later number.
            /// </summary>
            ExecCopy = 0,
            ExecPaste = 1,
            ExecOnceDel = 2,
            ExecOnceInsert = 3,
            ExecOnceAdd = 4,
        }

        /// <summary>内訳ボタン有効無効</summary>
        private enum ButtonEnable
        {
            AddData = 0,
            DelData = 1,
            DataEntry = 2,
            DataDelete = 3
        }

        /// <summary>表紙ラベル番号</summary>
        private enum DispLabel
        {
            /// <summary>
            /// Cover label numbers run 0 to 9 in order, with GridTotal last at 9.
            /// </summary>
            ConstructionCode = 0,
            ConstructionName1 = 1,
            EstimatesSubmittedDate = 2,
            ConstructionStartDate = 3,
            ConstructionEndDate = 4,
            OrdersName = 5,
            ComponentCount = 6,
            ItemCount = 7,
            WorkCount = 8,
            GridTotal = 9
        }

        /// <summary>積上げ金額番号</summary>
        private enum PageLabelCount
        {
            /// <summary>
            /// GridTotal here is 4, not 9 as in DispLabel; the two enums are separate numberings.
            /// </summary>
            Label = 0,
            Total = 1,
            ItemLabel = 2,
            ComponentLabel = 3,
            GridTotal = 4
        }

        /// <summary>内訳詳細Grid Column番号(部位)</summary>
        private enum GridComponentColumn
        {
            /// <summary>
            /// Seventeen columns, 0 to 16; the first thirteen, LineCount to Note, have the same
            /// numbers in GridItemColumn and GridTotalColumn.
            /// </summary>
            LineCount = 0,
            ConstructionCode = 1,
            PageCount = 2,
            ComponentCode = 3,
            ItemCode = 4,
            SpecCode = 5,
            ItemName = 6,
            SpecName = 7,
            UnitCount = 8,
            UnitName = 9,
            UnitPrice = 10,
            LineTotal = 11,
            Note = 12,
            SubConstractorCode = 13,
            SubConstractorName = 14,
            ExpensesFlg = 15,
            InputFlg = 16
        }

        /// <summary>内訳詳細Grid Column番号(品目)</summary>
        private enum GridItemColumn
        {
            LineCount = 0,
            ConstructionCode = 1,
            PageCount = 2,
            ComponentCode = 3,
            ItemCode = 4,
            SpecCode = 5,
            ItemName = 6,
            SpecName = 7,
            UnitCount = 8,
            UnitName = 9,
            UnitPrice = 10,
            LineTotal = 11,
            Note = 12,
            SubConstractorCode = 13,
            SubConstractorName = 14,
            /// <summary>
            /// MasterIn takes 15, the number that ExpensesFlg has in the component grid.
            /// </summary>
            MasterIn = 15
        }

        /// <summary>内訳詳細Grid Column番号(積み上げ)</summary>
        private enum GridTotalColumn
        {
            LineCount = 0,
            ConstructionCode = 1,
            PageCount = 2,
            ComponentCode = 3,
            ItemCode = 4,
            SpecCode = 5,
            ItemName = 6,
            SpecName = 7,
            UnitCount = 8,
            UnitName = 9,
            UnitPrice = 10,
            LineTotal = 11,
            Note = 12,
            /// <summary>
            /// ExpensesFlg and InputFlg are 13 and 14 here, two lower than in GridComponentColumn,
            /// because this enum has no subcontractor columns.
            /// </summary>
            ExpensesFlg = 13,
            InputFlg = 14
        }

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger
            = LogManager.GetLogger(
                MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 合計タイトル名
        /// </summary>
        public static readonly Dictionary<string, string> TotalTitleName = new Dictionary<string, string>()
        {
            {"A", "合　　　　　計"},
            {"B", "端　数　処　理"},
            {"C", "改　め　合　計"},
            {"D", "消費税相当額"},
            {"E", "総　　　　　計"}
        };

        /// <summary>
        /// 合計タイトルキー配列
        /// </summary>
        public static List<string> TotalTitleKeysList = new List<string>(TotalTitleName.Keys);

        /// <summary>
        /// A two-valued code: 0 for Other and 1 for Expenses.
        /// </summary>
        private enum MyExpenses
        {
            Other = 0,
            Expenses = 1
        }

        /// <summary>
        /// グリッドデータビューのタイプ1の幅のサイズ
        /// </summary>
        private static int s_PageType1GridWidthSize = 1278;

        /// <summary>内訳詳細セルサイズ(タイプ1)</summary>
        private static int[] s_PageType1CellSize = { 60, 0, 0, 0, 0, 0, 280, 280, 120, 80, 120, 150, 166 };

        /// <summary>内訳詳細セルサイズ(タイプ2)</summary>
        private static int[] s_PageType2CellSize = { 60, 0, 0, 0, 0, 0, 280, 280, 120, 80, 120, 150, 166, 0, 240 };

        /// <summary>内訳詳細セルサイズ(タイプ3)</summary>
        private static int[] PageType3CellSize = { 60, 0, 0, 0, 0, 0, 280, 280, 120, 80, 120, 150, 166, 0, 240, 50 };

        /// <summary>
        /// 積み上げ帳票のラベル座標
        /// </summary>
        private static int[] PageTotalLabelPoint = { 702, 942 };

        /// <summary>
        /// 選択行の背景色
        /// </summary>
        private static Color s_RowBackSelectColor = System.Drawing.SystemColors.Highlight;

        /// <summary>
        /// 選択行の文字色
        /// </summary>
        private static Color s_RowForeSelectColor = System.Drawing.SystemColors.HighlightText;

        /// <summary>
        /// プログレスダイアログデリゲート
        /// </summary>
        private delegate void SetProgressValueDelegate(int num);
        /// <summary>
        /// These two signatures take no arguments, unlike SetProgressValueDelegate, which passes
        /// one int.
        /// </summary>
        private delegate void ThreadCanceledDelegate();
        private delegate void ThreadCompletedDelegate();
    }
}
