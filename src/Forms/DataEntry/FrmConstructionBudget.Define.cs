/*
 * Private enums that give names to grid column positions, contract-division numbers and approval
 * states for the budget grid's input rules. Most members take their values from GridColumn,
 * DataGroup or CommonDefine.CommonState, so they follow those definitions and hold no numbers of
 * their own.
 */
using ProcessManagement.Common;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 工事予算書：定数定義（グリッドの列・行区分）
    /// </summary>
    public partial class FrmConstructionBudget
    {
        /// <summary>
        /// 入力規制で参照する列
        /// </summary>
        private enum enumCBColumns
        {
            /// <summary>
            /// Each member is cast from GridColumn, so it holds the same column index and can be
            /// used as an int to address grid cells.
            /// </summary>
            ComIndex = (int)GridColumn.GroupCount,           // 請負区分
            ComVal = (int)GridColumn.ItemName,               // 項目
            ComUntprc = (int)GridColumn.TextName,            // 内容
            ComDetailCntVal = (int)GridColumn.CompanyType,   // 業者区分
            ComDetailVal = (int)GridColumn.CompanyCode,      // 業者コード
            ComVarstr = (int)GridColumn.CompanyName,         // 業者名
            ComNegotiat = (int)GridColumn.Negotiation,       // 交渉
            ApprovalStatus = (int)GridColumn.TitleFlg,       // 見出し行
        }

        /// <summary>
        /// 請負区分（業者を選ぶ行・明細を消去する行）
        /// </summary>
        private enum enumCBComNO
        {
            /// <summary>
            /// No3 is set to 3 and each later member adds one, so No8 is 8.
            /// </summary>
            No3 = 3,
            No4,
            No5,
            No6,
            No7,
            No8,
        }

        /// <summary>
        /// 行追加・削除ができる請負区分
        /// </summary>
        private enum GridGroupName
        {
            /// <summary>
            /// Members alias DataGroup values, so a row's group can be compared to them directly.
            /// </summary>
            DATA_INPUT = (int)DataGroup.Empty,
            EXPLANATORY_TITLE = (int)DataGroup.OutSourceCosts,
            ACCOUNTING_EXPENSES = (int)DataGroup.MyConstruction,
            PURCHASER_COST = (int)DataGroup.PurchaseCosts,
            CREATOR_COST = (int)DataGroup.PayrollExpenses,
        }

        /// <summary>
        /// 共通仮設費見出しの率表示列
        /// </summary>
        private enum ExpensesRateString
        {
            DivisionName = (int)GridColumn.EstimatePrice,
            AccountName = (int)GridColumn.NegotiationPrice,
            GeneralName = (int)GridColumn.HopePrice,
            CalumusName = (int)GridColumn.Negotiation,
            TemporaryCost = (int)GridColumn.ExecPrice,
        }

        /// <summary>
        /// 承認画面への更新区分（保留１・承認２・否認３）、見出し行は承認対象外
        /// </summary>
        private enum enumApprovalStatus
        {
            Hold = CommonDefine.CommonState.Suspend,
            Approval = CommonDefine.CommonState.Approval,
            NotApproval = CommonDefine.CommonState.Deny,
            /// <summary>
            /// Completion is fixed at 1 instead of being taken from CommonState.
            /// </summary>
            Completion = 1,
        }
    }
}
