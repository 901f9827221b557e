/*
 * Gives names to the numeric codes that the approval form compares or stores: status positions,
 * applicant approval codes, the send flag and the labour kind of payment detail rows.
 */
namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 申請承認画面の定義
    /// </summary>
    public partial class FrmApprovalPerson
    {
        /// <summary>
        /// 申請データの承認状態（CommonDefine.ApprovalStatusStringの位置）
        /// </summary>
        private enum ApprovalStatusKind
        {
            /// <summary>
            /// Later members count up by one, so OnHold is 1 and Cancel is 4.
            /// </summary>
            Petition = 0,           // 申請
            OnHold,                 // 保留
            Approval,               // 承認
            NotApproval,            // 不承認
            Cancel,                 // 取消
        }

        /// <summary>
        /// 担当者申請の承認コード（CommonDefine.ApprovalCodeEnumと同じ番号）
        /// </summary>
        private enum AppCode
        {
            AttConfir = 8,          // 出勤確認申請
            OrdAdd = 9,             // 発注者登録申請
            SubOrdAdd = 10,         // 協力会社登録申請
            AccTranConfir = 11,     // 手間支払承認
            PurNoTranConfir = 12,   // 業者支払承認
            /// <summary>
            /// Members after this one count up by one, so PurDispConfir is 23; no member has the
            /// value 13.
            /// </summary>
            DailyTranConfir = 14,   // 勤怠届出（14～23）
            OtherTranConfir,
            AccExpTranConfir,
            AccDispTranConfir,
            PurExpTranConfir,
            PurDispTranConfir,
            AccExpConfir,
            PurExpConfir,
            AccDispConfir,
            PurDispConfir,
        }

        /// <summary>
        /// 支払明細の承認送信区分（PaymentDataDetail.APPROVALENDFLG）
        /// </summary>
        private enum AppCodeSend
        {
            /// <summary>
            /// Only 0 and 1 are named; any other value matches no member of this enum.
            /// </summary>
            NoSend = 0,             // 申請
            send = 1,               // 承認送信
        }

        /// <summary>
        /// 支払明細の労働区分（PaymentDataDetail.LABOURKIND）
        /// </summary>
        private enum LabourKindCode
        {
            /// <summary>
            /// Numbering starts at 1, so 0 is not a named labour kind.
            /// </summary>
            NoTeam = 1,             // 手間
            Team = 2,               // 業者
        }
    }
}
