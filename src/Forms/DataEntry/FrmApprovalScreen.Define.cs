/*
 * Holds the constants and small enums that only the approval screen's partial class can see,
 * because each is nested and private. The approval codes, status positions and enum values are
 * fixed numbers that must match stored data and lookup tables. The process numbers and product
 * types copy members of shared enums into const ints, which lets them serve as switch case labels.
 */
using ProcessManagement.Common;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 工事承認画面の定義
    /// </summary>
    public partial class FrmApprovalScreen
    {
        /// <summary>
        /// 承認コード（ClsExcute.AppovalListのキー）
        /// </summary>
        private static class ApprovalOrder
        {
            /// <summary>
            /// The codes are not contiguous (1 to 5, then 9, 10 and 13), so code using them must
            /// not treat them as a dense range or as array indices.
            /// </summary>
            public const int Estimate = 1;              // 積算見積書承認
            public const int Tenderest = 2;             // 積算予算書承認
            public const int Construction = 3;          // 工事予算書承認
            public const int Purchase = 4;              // 注文書承認
            public const int Attendance = 5;            // 請求承認
            public const int Process = 9;               // 工程表承認
            public const int ChangeOfCondition = 10;    // 条件変更申請
            public const int Safetyandhealth = 13;      // 安全パトロール承認
        }

        /// <summary>
        /// 承認状態（CommonDefine.ApprovalStatusStringの位置）
        /// </summary>
        private static class ApprovalPersonStat
        {
            /// <summary>
            /// Numbering starts at 2, so positions 0 and 1 of the status list have no name in this
            /// class.
            /// </summary>
            public const int StatusSyounin = 2;         // 承認
            public const int StatusHusyounin = 3;       // 不承認
            public const int StatusNonecom = 4;         // 工事なし
            public const int StatusMasta = 5;           // 未処理
        }

        /// <summary>
        /// 申請ボタンの表示位置（s_ButtonPositionの位置）
        /// </summary>
        private enum RePetitionSelect
        {
            /// <summary>
            /// Members start at 1, so the default value 0 of this enum matches no member.
            /// </summary>
            RePetition = 1,
            factoryHusyouninteit = 2,
        }

        /// <summary>
        /// 承認対象データの処理番号
        /// </summary>
        private static class ProcessNoData
        {
            /// <summary>
            /// These constants take their values from ProcessExecuteNo at compile time, so
            /// renumbering that enum changes them with no edit here.
            /// </summary>
            public const int Condition = (int)ClsExcute.ProcessExecuteNo.ConstructionBaseInfo;
            public const int Normal = (int)ClsExcute.ProcessExecuteNo.EstimateInput;
            public const int Tender = (int)ClsExcute.ProcessExecuteNo.EstimateBudget;
            public const int Purchase = (int)ClsExcute.ProcessExecuteNo.PurchaseOrderEntry;
            public const int Schedule = (int)ClsExcute.ProcessExecuteNo.ConstructionLedger;
            public const int SFPPlan = (int)ClsExcute.ProcessExecuteNo.SafetyPatrol;
        }

        /// <summary>
        /// 製品種別（ProductDefine.ProductType）
        /// </summary>
        private static class ProductType
        {
            /// <summary>
            /// Being const, these values can appear in case labels, which the shared enum members
            /// could not do without a cast each time.
            /// </summary>
            public const int Anzen = (int)ProductDefine.ProductTypeDef.ProductsModelType2_1;
            public const int Koutaku = (int)ProductDefine.ProductTypeDef.ProductsModelType2_2;
            public const int Kantan = (int)ProductDefine.ProductTypeDef.ProductsModelType1;
            public const int MiniKoutaku = (int)ProductDefine.ProductTypeDef.Originals;
        }

        /// <summary>
        /// 工事詳細台帳のグループ（売上）
        /// </summary>
        private enum PaymentLine
        {
            /// <summary>
            /// The value 14 must equal the stored group number and only the sales group is named,
            /// so other groups need new members with their exact numbers.
            /// </summary>
            SalesAmount = 14,
        }

        /// <summary>
        /// 協力会社メール種別（subconmailqueue.MailDelivery）
        /// </summary>
        private enum MailInfo
        {
            /// <summary>
            /// The fixed value 2 is compared with stored mail kinds, so it must not be renumbered.
            /// </summary>
            PurchaseOrder = 2,
        }

        /// <summary>
        /// 注文書画面への受渡し区分
        /// </summary>
        private enum PurchaseOrderEdit
        {
            /// <summary>
            /// The only hand-off mode declared, and it starts at 1 so that 0 is left unused.
            /// </summary>
            Print = 1,
        }
    }
}
