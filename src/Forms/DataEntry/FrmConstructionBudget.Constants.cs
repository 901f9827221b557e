/*
 * Holds the fixed values that the budget entry form shares across its partial class: enums that
 * number cost-code kinds, negotiation states, row groups, cost row lines, context menu entries and
 * grid columns, plus group title strings, a separator string, cell and row colors, and the class
 * logger. Everything here is static or an enum, so every instance of the form sees the same
 * values. The title table and the grid column enum depend on their declared order to map numbers
 * to captions and columns.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using MySql.Data.MySqlClient;
using log4net;
using log4net.Config;
using ProcessManagement;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmConstructionBudget : Form
    {
        #region [項目選択定数］
        //項目Code定数 入力項目（-1）　固定項目(-2)
        private enum ManagementCostCode
        {
            Normal = -1
            ,Field = -2
        }
        #endregion

        #region [起動工程No]
        /// <summary>
        /// Static and not readonly, so the value is shared by every instance of the form, and any
        /// assignment changes it for all of them.
        /// </summary>
        private static int s_CurrentProcessNo = 6;
        #endregion

        #region　[見積/交渉/実行行]
        private enum NegotiateNo
        {
            /// <summary>
            /// Zero is the default for any enum field, so an unassigned NegotiateNo value reads as
            /// Blank.
            /// </summary>
            Blank = 0
        ,Negotiated = 1
        ,NegotiateNot = 2
        }
        #endregion

        #region　[行構成グループ]
        public enum DataGroup
        {
            /// <summary>
            /// Members after Empty are numbered implicitly in declared order, so GrossProfit is 11,
            /// NetIncome is 15 and AllTotal is 16. Inserting a member shifts every later value.
            /// </summary>
            Empty        //          = 0
            ,Expenses
            ,CommonTempCosts           // 共 通 仮 設 費
            ,OutSourceCosts            // 外 注 費
            ,MyConstruction            // 自 社 施 工 費
            ,PurchaseCosts             // 購 入 品
            ,VehicleLeaseFee           // 車両リース代
            ,TransportationCosts       // 交通費（通行料・電車代）
            ,ParkingCosts              // 駐車場・資材置き場
            ,RoomChargeCosts           // 宿　泊　費
            ,DisposeCosts              // 発生材処分費等
            ,GrossProfit               // 粗　利　益  --------------------
            ,InstructorCosts           // 指 導 員 給 与
            ,AssistantCosts            // 副 担 当 者 給 与
            ,PayrollExpenses           // 担 当 者 給 与
            ,NetIncome                 // 純　利　益  --------------------
            ,AllTotal                  // 合　計　金　額
        }
        #endregion

        #region　[各行のグループ判定配列]
        private enum CostsRowLine
        {
            /// <summary>
            /// Numbered independently of DataGroup and in a different order: OutSourceCostsLine is
            /// 0 while DataGroup.OutSourceCosts is 3, so casting one enum to the other gives a
            /// different group.
            /// </summary>
            OutSourceCostsLine       // 外 注 費                 =0
            ,MyConstructionLine      // 自 社 施 工 費
            ,PurchaseCostsRowLine    // 購 入 品
            ,DisposeCostsRowLine     // 発生材処分費等
            ,GrossProfitRowLine      // 粗　利　益
            ,InstructorRowLine       // 指 導 員 給 与
            ,AssistantRowLine        // 副 担 当 者 給 与
            ,ConstructorRowLine      // 担 当 者 給 与
            ,NetIncomeRowLine        // 純　利　益
            ,AllTotalRowLine         // 合　計　金　額
        }
        #endregion

        #region［ グループNo文字列タイトル ］
        /// <summary>
        /// The seventeen entries line up by position with the seventeen DataGroup values, so index
        /// 0 is the empty string for Empty and index 11 is the gross profit title for GrossProfit.
        /// Adding a group needs a matching title at the same position.
        /// </summary>
        private static string[] s_GroupTitle = 
                            {
                               "","経　　費　　","共 通 仮 設 費","外　　注　　費"
                             ,"自 社 施 工 費","購　　入　　品","車両リース代"
                             ,"交通費（通行料・電車代）","駐車場・資材置き場"
                             ,"宿　　泊　　費","発生材処分費等","粗　　利　　益"
                             ,"指 導 員 給 与","副 担 当 者 給 与","担 当 者 給 与"
                             ,"純　　利　　益","合　計　金　額",
                            };
        #endregion

        #region  メニュー構成
        enum ConMenuNo
        {
            /// <summary>
            /// Values run from 0 to 4 in declared order, so reordering the members changes the
            /// number of every entry after the moved one.
            /// </summary>
            ExecCopy = 0
           ,ExecPaste
           ,ExecOnceDel
           ,ExecOnceInsert
           ,ExecOnceAdd
        }
        #endregion

        #region [内訳コード参考文字列]
        private static string s_LinkFixString = "　＋　";
        #endregion

        #region[ グリッド列定義 ] 
        enum GridColumn
        {
            /// <summary>
            /// The columns are numbered 0 to 18, and the aliases below reuse those numbers. For
            /// example, Unit and EstimateAmount both equal EstimatePrice (10), and GroupNo equals
            /// GroupCount (2). Because several names share a value, Enum.ToString on such a value
            /// does not reliably return any particular one of them.
            /// </summary>
            No              // 0
           ,FixFlg          // 1
           ,GroupCount      // 2
           ,ComponentCode   // 3
           ,ItemCode        // 4
           ,ItemName        // 5
           ,TextName        // 6
           ,CompanyType     // 7
           ,CompanyCode     // 8
           ,CompanyName     // 9
           ,EstimatePrice   // 10  見積
           ,NegotiationPrice// 11  交渉
           ,HopePrice       // 12  下請                                
           ,Negotiation     // 13
           ,ExecPrice       // 14  実行
           ,Percent         // 15
           ,TitleFlg        // 16
           ,TotalFlg        // 17
           ,BlankFlg        // 18
           // 同じ列の別名（明細作成・タイトル行で使用）
           ,LineNo = No, TotalNo = No, ORIGINAL_NO = No
           ,Select = FixFlg, Expansion = FixFlg, MeisaiFlg = FixFlg
           ,GroupCode = GroupCount, GroupNo = GroupCount, DisplayNo = GroupCount
           ,Composition = ItemName, Content = ItemName, Reserve5 = ItemName
           ,Specification = TextName, PayrollCreator = TextName, WorkName1 = TextName
           ,DataType = CompanyType
           ,SubCode = CompanyCode
           ,EstimateAmount = EstimatePrice, Unit = EstimatePrice
           ,NegoPrice = NegotiationPrice
           ,OrderDesirePrice = HopePrice, HopeCost = HopePrice
           ,NegoStatus = Negotiation
           ,ExecutePrice = ExecPrice, ExecutionCost = ExecPrice
           ,ExecutePriceRate = Percent, AmountConfigRate = Percent
           ,Reserve16 = TitleFlg
        }
        #endregion


        #region 行選択色
        private static Color s_RowSelectColor     = Color.GreenYellow;
        #endregion

        #region 色設定におけるテーブルの定数
        /// <summary>
        /// Static and not readonly, so these colors are shared by all instances of the form and can
        /// be reassigned at run time.
        /// </summary>
        private static Color s_InputCellColor            = Color.CornflowerBlue;
        private static Color s_TitleRowBackColor         = Color.LightGoldenrodYellow;
        private static Color s_TotalCellBackColor        = Color.Yellow;
        private static Color s_FieldManagePileUpColor    = Color.OrangeRed;
        private static Color s_CommonCalculatedValueBColor = Color.Gray;
        private static Color s_CommonCalculatedValueFColor = Color.White;
        #endregion

        #region プロパティ
        /// <summary>
        /// Inside a static field initializer, the current method is the type initializer, so
        /// DeclaringType is FrmConstructionBudget and the logger is named after this form.
        /// </summary>
        private static readonly log4net.ILog logger =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion
    }
}
