/*
 * Declares the constants behind the costs entry form: a class logger, enums naming button actions,
 * data columns, grid columns, payment types, input tabs and controls, plus static color and label
 * arrays. Enum members take implicit values counting up from 0, so any numeric use depends on
 * declaration order. The tab color and data-type label arrays each hold six entries, as
 * InputTabCount has six members, and the payment label array holds three, as PaymentType has
 * three.
 */
#region UsingDirective
using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using System.Reflection;
#endregion 

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmTAndPCosts : Form
    {
        #region define

        // カレントのログ取得
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// ボタンアクション
        /// </summary>
        private enum ButtonAction
        {
            /// <summary>
            /// NewData is 0 and DelData is 1.
            /// </summary>
            NewData,
            DelData
        }

        /// <summary>
        /// データ項目列番号
        /// </summary>
        private enum CostsDataCol
        {
            /// <summary>
            /// Implicit values run from 0 to 12, so EntryPrice is 4. Inserting a member here shifts
            /// every later value.
            /// </summary>
            Day,
            DataType,
            ConstructionCode,
            PaymentContent,
            EntryPrice,
            EntryPriceInTax,
            SuppliersCode,
            SuppliersName,
            ComplateFlg,
            ApprovalFlg,
            SlipNumber,
            PaymentType,
            ConstrName
        }

        /// <summary>
        /// グリッド表示列
        /// </summary>
        private enum DispGridColumn
        {   
            /// <summary>
            /// Values run from 0 to 17, so EntryPrice is 10 here but 4 in CostsDataCol. A cast
            /// between the two enums would pick the wrong column.
            /// </summary>
            DispDays,
            Days,
            ConstractionCode,
            ConstractionName,
            PaymentContent,
            PaymentButton1,
            PaymentButton2,
            PaymentButton3,
            PaymentType,
            PaymentTypeName,
            EntryPrice,
            EntryPriceInTax,
            SuppliersCode,
            SuppliersName,
            FixFlg,
            SlipNo,
            ApprovalCount1,
            ApprovalCount2
        }

        /// <summary>
        /// 支払種別値
        /// </summary>
        private enum PaymentType
        {
            /// <summary>
            /// PersonalCredit is 0, Cash is 1 and CorporateCredit is 2, the same order as the three
            /// labels in s_PaymentTypeString.
            /// </summary>
            PersonalCredit,
            Cash,
            CorporateCredit
        }

        /// <summary>
        /// 入力タブ設定
        /// </summary>
        private enum InputTabCount
        {
            /// <summary>
            /// Transport is 0 through DisposalCost at 5, the same order as the six entries of
            /// s_TabColor and s_DataTypeString.
            /// </summary>
            Transport,
            Purchase,
            Lease,
            StoragePlace,
            Lodging,
            DisposalCost
        }

        /// <summary>
        /// 各種コントロール名称
        /// </summary>
        private enum DispControl
        {
            /// <summary>
            /// ActionMonthly is 0 and ParsonCode is 1.
            /// </summary>
            ActionMonthly,
            ParsonCode
        }

        /// <summary>
        /// 入力タブの各色設定
        /// </summary>
        private static Color[] s_TabColor = new Color[]
        { Color.LightSalmon, Color.LightGreen, Color.LightBlue, Color.Khaki, Color.LemonChiffon, Color.LightGray };

        /// <summary>
        /// 入力タブが持つデータそれぞれの日本語設定
        /// </summary>
        private static String[] s_DataTypeString = new String[]
            { "交通費", "購入品費", "車両リース代", "駐車場・資材置き場代", "宿泊費", "処分費" };

        /// <summary>
        /// 支払種別の各文言
        /// </summary>
        private static String[] s_PaymentTypeString = new String[]
            { "個人クレジット", "現　　金", "法人クレジット" };

        #endregion
    }
}
