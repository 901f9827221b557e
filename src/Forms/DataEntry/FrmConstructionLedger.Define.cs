/*
 * Holds the fixed numbers, labels and colours that the construction ledger form uses to address
 * its grid, row positions and cost groups. Most entries are enums whose values are column or row
 * indexes, and several enums reuse the same numbers under other names, so one index may have many
 * names. The string arrays are looked up by those numbers, so their order is part of the contract.
 * Nothing here changes at run time except through the static fields, which all instances of the
 * form share.
 */
using System.Drawing;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 工事詳細台帳：定数定義
    /// </summary>
    public partial class FrmConstructionLedger
    {
        #region ログ出力
        /// <summary>
        /// One logger for the class type, resolved by reflection and shared by every instance of
        /// the form.
        /// </summary>
        private static readonly log4net.ILog logger =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region グリッド列定義
        /// <summary>
        /// 台帳グリッドの固定列（0～29）。DspPaymentは最初の支払月列で、名前の数－１が台帳の列数になる
        /// </summary>
        public enum GridColumn
        {
            DisplayNo = 0,              // 表示No
            colAccount = 1,             // 無効行チェック
            LineMark = 2,               // 固定行マーク
            RowKind = 3,                // 行番号
            GroupCount = 4,             // 請負区分
            /// <summary>
            /// Names that share a value here are aliases for the same grid column, so changing one
            /// of them moves only that name and leaves the others where they were.
            /// </summary>
            colDivision = 4,
            TitleName = 7,              // 項目名
            colItemName = 7,
            SUJECT = 7,
            ItemName = 8,               // 内容
            colSpecification = 8,
            colRemarks = 8,
            FOREMANORORDERS = 8,
            colUnitPrice = 12,          // 見積金額
            UnitPriceA = 12,
            BUDGET = 12,
            UnitPriceB = 13,            // 実行金額
            SALARY = 13,
            BUDGETORDER = 14,           // 構成率
            colQuantity = 15,           // 契約金額
            SpecificationCount = 15,
            GroupTitle = 16,            // 見出し行
            colShowGroup = 16,
            RowStyle = 17,              // 行種別
            TitlePosition = 18,         // 空白行
            TotalRow = 20,
            EXPENSESFLG = 20,
            IndicatedRow = 21,          // 変動フラグ
            SourceCode = 25,            // 元工事コード
            DetailCount = 29,           // 明細番号
            /// <summary>
            /// The payment month columns start here; COLUMN_DEFINE.SET_EXPENSE_MONTH_START and
            /// EColumnConstructionLedger4e.MonthKindStart use the same 30.
            /// </summary>
            DspPayment = 30,            // 支払月列開始
        }

        /// <summary>
        /// 支払欄の合計列（右端からの位置）
        /// </summary>
        private enum ColPayTotal
        {
            /// <summary>
            /// The highest value is the leftmost of the four totals. The order matches
            /// s_ColumnsTitle, so title index i goes with value 4 - i; for example Balance (3) is
            /// index 1, 支払残額.
            /// </summary>
            PayTotal = 4,               // 支払済額
            Balance = 3,                // 支払残額
            AmountConfigRate = 2,       // 指定額
            PaymentBurden = 1,          // 支払負担額
        }

        /// <summary>
        /// 右端からの表示列
        /// </summary>
        private enum GridHiddenColumn
        {
            AmountConfigRate = 3,
            PayTotalAfterCalc = 1,
        }

        private enum GridRowKind
        {
            /// <summary>
            /// Members after the first take consecutive values, so AreaMeasuring through AreaC are
            /// 1 to 4.
            /// </summary>
            Detail = 0,
            AreaMeasuring,
            AreaA,
            AreaB,
            AreaC,
        }

        private enum GridRowStyle
        {
            NormalLine = 0,
            Comment,
            BlackLine,
        }

        private enum GridTitlePosition
        {
            NoTitle = 1,
        }

        private enum GridGroupTitle
        {
            Title = 1,
        }

        /// <summary>
        /// 結合・追加処理で使用する列
        /// </summary>
        private enum DATA_TABLE_COLUMN_ID
        {
            /// <summary>
            /// These indexes can repeat; CONTENTS and BUD1 both name column 7.
            /// </summary>
            USER_LINE_COUNT = 0,
            ADD_COLUMN = 2,
            LINE_COUNT = 3,
            TYPE_NO = 4,
            CONSTRUCTION_NO = 5,
            CONTENTS = 7,
            BUD1 = 7,
            BUD2 = 8,
            CT_TY = 9,
            CT_NO = 10,
            CT_NAME = 11,
            PRICE = 16,
            PRICE_ESTIMATE = 17,
            AMOUNT_ESTIMATE = 12,
            PRICE_AMOUNT = 18,
            AMOUNT = 13,
            OUTPUT = 19,
            SALARY_FLG = 22,
            SALARY_DAYS = 23,
            OPERATING_FLG = 24,
            PROCESS_PK_VALUE = 25,
            JOIN_TITLE_FLG = 26,
            PURCHASE_FLG = 28,
            DETAIL_LINE_COUNT = 29,
        }

        private enum COLUMN_DEFINE
        {
            EX_CURR_EXPESS = 13,
            EX_COMP_RATE_AMOUNT = 14,
            GL_TOT_RATIO = 14,
            SET_EXPENSE_MONTH_START = 30,
            /// <summary>
            /// These three right-edge offsets have the same values as PayTotal, Balance and
            /// PaymentBurden in ColPayTotal.
            /// </summary>
            SET_TOTAL_COLUMN = 4,       // 右端から
            SET_BALANCE_COLUMN = 3,
            SET_PAYMENT_COLUMN = 1,
        }

        private enum COLUMN_CONSTANTS
        {
            ESTIMATION_AMOUNT = 0,
            CALCULATION_AMOUNT,
            /// <summary>
            /// MAXCOL is 2 through implicit numbering, which equals the count of the members before
            /// it.
            /// </summary>
            MAXCOL,
        }

        /// <summary>
        /// 工事詳細台帳（9e系）の列
        /// </summary>
        private enum EColumnConstructionLedger4e
        {
            HatchingLineFlag = 1,
            LineCount = 3,
            GroupId = 4,
            CompanyType = 9,
            CompanyCode = 10,
            EstimatedAmount = 12,
            RealAmount = 13,
            ConstructionRate = 14,
            EmployeeDiv = 22,
            GoupCountSub = 25,
            Wd39 = 27,
            SortRank = 29,
            MonthKindStart = 30,
        }

        private enum EWd
        {
            NoEnter = 0,
            Siwake,
            No39,
        }

        private enum ETitleRowFixedField4ce
        {
            Cc_Order_price = 7,         // ヘッダ：発注決定額
        }
        #endregion

        #region ヘッダ表示ラベル
        private enum DspLblCtrlName
        {
            /// <summary>
            /// Values follow declaration order, not the digits in the names: ctrlLabel20 is 4 and
            /// ctrlLabel06 is 13.
            /// </summary>
            ctrlLabel01 = 0,            // 工事番号
            ctrlLabel02,                // 工事名称
            ctrlLabel03,                // 施工場所
            ctrlLabel04,                // 担当者
            ctrlLabel20,                // 副担当者
            ctrlLabel21,                // 指導員
            ctrlLabel22,                // 作成日
            ctrlLabel23,                // 発注決定額
            ctrlLabel24,                // 工期開始
            ctrlLabel25,                // 工期終了
            ctrlLabel26,                // 工期
            ctrlLabel27,                // 工事種別
            ctrlLabel28,                // 予算超過額
            ctrlLabel06,                // 経費率
        }
        #endregion

        #region 行位置（m_CostsRowCount）
        private enum CostsRowLine
        {
            /// <summary>
            /// Implicit values run from 0 (ExpensesLine) to 15 (DepositLine), so inserting a member
            /// shifts every row after it.
            /// </summary>
            ExpensesLine = 0,
            WorkLine,
            MaterialLine,
            MachineLine,
            Others1Line,
            Others2Line,
            Others3Line,
            LostLine,
            InstructorLine,
            AssistantLine,
            PersonLine,
            GrossProfitLine,
            AllTotalLine,
            BillingLine,
            ProfitLine,
            DepositLine,
        }

        private enum GET_ROW_COUNT_SEC
        {
            /// <summary>
            /// START_SF is 8 and START_MEMBERS is 10, the same as InstructorLine and PersonLine in
            /// CostsRowLine.
            /// </summary>
            START_EXPENSE = 0,
            START_WORK,
            START_MATERIAL,
            START_MACHIN,
            START_OHTERS_1,
            START_OHTERS_2,
            START_OHTERS_3,
            START_LOST,
            START_SF,
            START_SOUB,
            START_MEMBERS,
        }

        private enum EGoup4CE
        {
            Material = 2,
            LPm = 8,
            LPtm = 9,
            LP = 10,
        }
        #endregion

        #region 請負区分
        /// <summary>
        /// 台帳の請負区分（GroupCount）
        /// </summary>
        private enum COST_KINDS
        {
            /// <summary>
            /// These values index s_GroupTitle directly; COST_LOST (8) reads 発生材処分費等 and
            /// COST_SONOTA_1 (3) reads 交通費（通行料・電車代）.
            /// </summary>
            COST_EXPESS = 1,
            COST_WORK = 2,
            COST_SONOTA_1 = 3,
            COST_MATERIAL = 4,
            COST_MACHIN = 5,
            COST_SONOTA_2 = 6,
            COST_SONOTA_3 = 7,
            COST_LOST = 8,
        }

        /// <summary>
        /// 工事予算書の請負区分
        /// </summary>
        private enum BUDGET_GROUP_NO
        {
            WORK_1 = 2,
            WORK_2 = 3,
            WORK_3 = 4,
            MATERIAL = 5,
            MACHIN = 6,
            SONOTA_1 = 7,
            SONOTA_2 = 8,
            SONOTA_3 = 9,
            LOST = 10,
        }

        private enum CONSTRUCTIONGROUPINFO
        {
            GROUP_APPORTIONEDEXPENSES = 1,
            GROUP_PRODUCTSARRANGEMENT = 2,
            GROUP_LABORCOST = 3,
            GROUP_CONSTRUCTIONCOOPERATIONCOMPANY = 4,
            GROUP_MATERIALCOST = 5,
            GROUP_OFFICIAL = 12,
            GROUP_NONPERMANENTEMPLOYEE = 13,
            GROUP_OTHERPERMANENTEMPLOYEE = 14,
        }

        private enum EGroup4AddCE
        {
            LaborCstPm = 9,
            LaborCstPtm = 10,
            LaborCstP = 11,
        }

        /// <summary>
        /// 給与行（台帳9～11、予算書は＋3）
        /// </summary>
        private enum DISP_BLOCK_RELATE_GROUP
        {
            NOTRELATE = 0,
            /// <summary>
            /// Adding 3 gives 12, 13 and 14, the values of GROUP_OFFICIAL,
            /// GROUP_NONPERMANENTEMPLOYEE and GROUP_OTHERPERMANENTEMPLOYEE in
            /// CONSTRUCTIONGROUPINFO. As s_GroupTitle indexes, 9 to 11 select the three salary
            /// titles.
            /// </summary>
            SF = 9,
            SOUB = 10,
            MEMBERS = 11,
        }

        private enum DISPLAY_BLOCK_NO
        {
            CONSTRUCTION = 2,
            MEMBERS = 4,
        }

        /// <summary>
        /// 積上げデータの取得元
        /// </summary>
        private enum ITEMSOURCE_DEFINE
        {
            /// <summary>
            /// With implicit numbering, BUDGET is 1 and LEDGER is 2.
            /// </summary>
            NODATA = 0,
            BUDGET,
            LEDGER,
        }

        private enum FIXDATA_VALUE
        {
            OFF = 0,
            ON,
        }
        #endregion

        #region 表示文字列
        /// <summary>
        /// 請負区分名称（GroupCountで引く）
        /// </summary>
        private static string[] s_GroupTitle =
        {
            "", "経　　費", "外　　注　　費", "交通費（通行料・電車代）", "購　　入　　品"
            , "車両リース代", "駐車場・資材置き場", "宿　　泊　　費", "発生材処分費等"
            , "指 導 員 給 与", "副 担 当 者 給 与", "担 当 者 給 与", "粗　　利　　益"
            , "合　計　金　額", "請　求　金　額", "現　在　利　益", "入　金　金　額",
        };

        /// <summary>
        /// The entry at index 0 is empty so that group numbers, which start at 1, can index the
        /// array without an offset. Entries 12 to 16 hold the summary rows, from gross profit to
        /// deposits.
        /// </summary>
        private static string s_PersonnelExpensesGroup = "人　　件　　費";

        /// <summary>
        /// Index 0 means input is in progress and index 1 means input is complete.
        /// </summary>
        private static string[] s_ComplateString = { "入力中", "入力完了" };

        private static string[] s_ColumnsTitle = { "支払済額", "支払残額", "指定額", "支払負担額" };

        /// <summary>
        /// A composite format string that puts the year in {0} and the month in {1}.
        /// </summary>
        private static string s_TargetYmFormt = "{0}年{1}月";

        private static int s_InputStringMax1 = 120;
        /// <summary>
        /// Ten nines, the largest ten-digit whole number, which a double stores exactly.
        /// </summary>
        private static double s_InputDoubleMax1 = 9999999999;
        #endregion

        #region 色
        private static Color s_TitleRowBackColor = Color.LightGoldenrodYellow;
        /// <summary>
        /// Selection colours come from the system palette, so they follow the user's display
        /// settings and not a fixed colour.
        /// </summary>
        private static Color s_RowBackSelectColor = SystemColors.Highlight;
        private static Color s_RowForeSelectColor = SystemColors.HighlightText;
        #endregion
    }
}
