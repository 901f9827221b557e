/*
 * Defines the position numbers and code values that FrmSelectPayment uses for fetched deposit
 * rows, detail grid columns, header groups and grid row kinds. GetDataFirst numbers the fields of
 * a fetched row from 0 to 41, and DispColumn numbers the grid columns from 0 to 47. Inserting or
 * reordering a member in either enum shifts every later index. The row-kind enums are chained:
 * DataKbn takes its values from EnumKB, which takes them from PaymentLineClass, so renumbering
 * PaymentLineClass changes all three at once. GridHeaderDef starts at -1, which makes FixDisplay
 * 0, BillingFix 1 and Important 5.
 */
#region 名前空間
using ProcessManagement.Common;
using System.Windows.Forms;
using ProcessManagement.DataModel;
#endregion

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmSelectPayment : Form
    {
        #region enum 入金データ取得用
        /// <summary>
        /// 入金データ取得用
        /// </summary>
        enum GetDataFirst
        {
            /// <summary>発注者名称</summary>
            OrderersName = 0,
            /// <summary>請求月</summary>
            RequestMonth = 1,
            /// <summary>請求番号</summary>
            RequestNo = 2,
            /// <summary>発注者区分</summary>
            OrderersDivision = 3,
            /// <summary>発注者コード</summary>
            OrderersCode = 4,
            /// <summary>工番</summary>
            OrderNo = 5,
            /// <summary>請求日</summary>
            BillCreationDate = 6,
            /// <summary>工事コード</summary>
            ConstructionCode = 7,
            /// <summary>工事名</summary>
            ConstructionName = 8,
            /// <summary>請求価格</summary>
            BillPrice = 9,
            /// <summary>消費税</summary>
            TaxPrice = 10,
            /// <summary>未入金額</summary>
            UnPaidAmount = 11,
            /// <summary>くりこみ額</summary>
            CalcValue = 12,
            /// <summary>券種</summary>
            KB = 13,
            /// <summary>汎用データ２</summary>
            SeqNoD = 14,
            /// <summary>入金日</summary>
            DepositDate = 15,
            /// <summary>入金額(現金)</summary>
            DepositAmountCash = 16,
            /// <summary>入金額(手形)</summary>
            DepositAmountBill = 17,
            /// <summary>入金担当者名</summary>
            DepositPersonCode = 18,
            /// <summary>備考</summary>
            NoteD = 19,
            /// <summary>入金年月</summary>
            DepositMonth = 20,
            /// <summary>入金連番</summary>
            SeqNoD2 = 21,
            /// <summary>請求番号</summary>
            RequestNo2 = 22,
            /// <summary>工番</summary>
            OrderNo2 = 23,
            /// <summary>入金額合計</summary>
            DepositAmount = 24,
            /// <summary>消費税</summary>
            TaxAmount = 25,
            /// <summary>値引額</summary>
            DiscountAmount = 26,
            /// <summary>工事価格</summary>
            CnstrPrice = 27,
            /// <summary>手数料</summary>
            Fees = 28,
            /// <summary>その他調整</summary>
            OtherAdjustments = 29,
            /// <summary>差異金額</summary>
            DifferentAmount = 30,
            /// <summary>査定担当者</summary>
            ConfirmationPersonCode = 31,
            /// <summary>査定日</summary>
            ConfirmationDate = 32,
            /// <summary>精算済みフラグ</summary>
            ConfirmationEndFlg = 33,
            /// <summary>備考</summary>
            NoteDD = 34,
            /// <summary>入力日</summary>
            EntryDate = 35,
            /// <summary>担当者</summary>
            ConstructionPersonCode = 36,
            /// <summary>担当者</summary>
            ConstrSubPersonCode = 37,
            /// <summary>担当指示者</summary>
            ConstructionInstructor = 38,
            /// <summary>分割フラグ</summary>
            BillingSpritFlg = 39,
    /// <summary>担当者名</summary>
    PersonName = 40,
            /// <summary>部署C</summary>
            DepartmentCode = 41,
        }
        /// <summary>
        /// 入金データ取得用 固定種別コード
        /// </summary>
        enum GetDataFirstKBDef
        {
            /// <summary>入金データ</summary>
            DepositData = 1,
            /// <summary>入金明細データ</summary>
            DepositDetailData = 2,
        }
        #endregion
        #region enum グリッド列定義
        /// <summary>
        /// 入金明細グリッド用の各列順番定義
        /// </summary>
        private enum DispColumn
        {
            /// <summary>入金ヘッダーFLG[0:明細,1:入金,2:発注者計,3:請求月計,4:請求番号計,5,入金月計,6:0埋</summary>
            KB = 0,
            /// <summary>請求月</summary>
            RequestMonth = 1,
            /// <summary>請求先区分</summary>
            OrderersDivision = 2,
            /// <summary>請求先</summary>
            OrderersCode = 3,
            /// <summary>入金年月</summary>
            DepositMonth = 4,
            /// <summary>入金連番</summary>
            DepositSeqNo = 5,
            /// <summary>No.※日付降順</summary>
            No = 6,
            /// <summary>入金日</summary>
            DepositDay = 7,
            /// <summary>入金合計</summary>
            DepositAmountTotal = 8,
            /// <summary>くりこみ額</summary>
            CalcDeposit = 9,
            /// <summary>入金額(現金)</summary>
            DepositAmountCash = 10,
            /// <summary>入金額(手形)</summary>
            DepositAmountBill = 11,
            /// <summary>手数料</summary>
            Fees = 12,
            /// <summary>その他調整</summary>
            OtherAdjustments = 13,
            /// <summary>工事価格</summary>
            CnstrPrice = 14,
            /// <summary>入金消化合計</summary>
            ExpensesTotal = 15,
            /// <summary>請求番号</summary>
            RequestNo = 16,
            /// <summary>工事コード</summary>
            ConstructionCode = 17,
            /// <summary>請求日</summary>
            BillingDate = 18,
            /// <summary>請求区分</summary>
            BillingCate = 19,
            /// <summary>工事名</summary>
            ConstructionName = 20,
            /// <summary>請求価格</summary>
            BillPrice = 21,
            /// <summary>消費税</summary>
            TaxPrice = 22,
            /// <summary>請求額</summary>
            BillingAmount = 23,
            /// <summary>入金明細-請求先-請求番号</summary>
            DetailRequestNo = 24,
            /// <summary>入金明細-請求先-受注番号</summary>
            DetailOrderNo = 25,
            /// <summary>入金明細-入金年月</summary>
            DetailDepositMonth = 26,
            /// <summary>入金明細-入金連番</summary>
            DetailSeqNo = 27,
            /// <summary>入金明細-入金年月日</summary>
            DepositSetDate = 28,
            /// <summary>入金明細-入金区分値</summary>
            DepositSetValue = 29,
            /// <summary>入金明細-入金額</summary>
            DepositAmount = 30,
            /// <summary>入金明細-消費税</summary>
            TaxAmount = 31,
            /// <summary>入金明細-入金消化合計</summary>
            DepositTotal = 32,
            /// <summary>入金明細-値引額</summary>
            DiscountAmount = 33,
            /// <summary>入金明細-手数料</summary>
            DetailFees = 34,
            /// <summary>入金明細-その他調整</summary>
            DetailOtherAdjustments = 35,
            /// <summary>入金明細-工事価格</summary>
            DetailCnstrPrice = 36,
            /// <summary>入金明細-差引請求消込額</summary>
            BillClearingAmount = 37,
            /// <summary>入金明細-差異金額</summary>
            DifferentAmount = 38,
            /// <summary>入金明細-査定担当者</summary>
            ConfirmationPersonCode = 39,
            /// <summary>入金明細-査定日</summary>
            ConfirmationDate = 40,
            /// <summary>入金明細-精算済みフラグ</summary>
            ConfirmationEndFlg = 41,
            /// <summary>入金明細-担当者コード</summary>
            ConstructionPersonCode = 42,
            /// <summary>入金明細-担当者コード(副担当)</summary>
            ConstrSubPersonCode = 43,
            /// <summary>入金明細-担当指示者</summary>
            ConstructionInstructor = 44,
            /// <summary>入金明細-部署コード</summary>
            DepartmentCode = 45,
            /// <summary>担当者名</summary>
            PersonName = 46,
            /// <summary>備考</summary>
            NoteDD = 47,
        }
        #endregion
        #region enum 入金列青色ヘッダー
        /// <summary>
        /// 入金列青色ヘッダー
        /// </summary>
        private enum GridHeaderDef
        {
            /// <summary>非表示</summary>
            NonDisplay = -1,
            /// <summary>固定表示</summary>
            FixDisplay,
            /// <summary>請求書固定列</summary>
            BillingFix,
            /// <summary>私のデータ</summary>
            GeneralAffairs,
            /// <summary>工技連携</summary>
            Construction,
            /// <summary>個別管理</summary>
            Other,
            /// <summary>他社連携登録用</summary>
            Important,
        }
        #endregion
        #region enum 出金明細行種別
        /// <summary>
        /// 出金明細行種別
        /// </summary>
        private enum PaymentLineClass
        {
            /// <summary>発注者ライン</summary>
            ordererLine = 1,
            /// <summary>明細ライン</summary>
            detailLine = 2,
            /// <summary>集計ライン</summary>
            sumLine = 3,
            /// <summary>空ライン</summary>
            EmptyLine = 4
        }
        #endregion
        #region enum 行区分
        /// <summary>
        /// グリッド行のKB（PaymentLineClassと同じ値）
        /// </summary>
        private enum EnumKB
        {
            /// <summary>注文者</summary>
            KB_ORDERES = PaymentLineClass.ordererLine,
            /// <summary>明細</summary>
            KB_DETAIL = PaymentLineClass.detailLine,
            /// <summary>小計</summary>
            KB_SUMLINE = PaymentLineClass.sumLine,
            /// <summary>空行</summary>
            KB_EMPTY = PaymentLineClass.EmptyLine,
        }
        /// <summary>
        /// 入金データの行区分（見出し・明細・合計）
        /// </summary>
        private enum DataKbn
        {
            /// <summary>
            /// ContractHead resolves through EnumKB.KB_ORDERES to PaymentLineClass.ordererLine, so
            /// its value is 1. This is the same number that EnumKB and PaymentLineClass use for the
            /// orderer line. Because the value is borrowed from those members rather than written
            /// as a literal, comparing a DataKbn with either of them as an int gives equal results
            /// for as long as PaymentLineClass keeps its numbering.
            /// </summary>
            ContractHead = EnumKB.KB_ORDERES,
            /// <summary>
            /// DataBody resolves through EnumKB.KB_DETAIL to PaymentLineClass.detailLine, so its
            /// value is 2, the detail line value.
            /// </summary>
            DataBody = EnumKB.KB_DETAIL,
            /// <summary>
            /// Total resolves through KB_SUMLINE to sumLine, so its value is 3. DataKbn has no
            /// member for the empty line value 4. Casting 4 to DataKbn therefore gives an unnamed
            /// value whose ToString is "4" and which Enum.IsDefined reports as not defined.
            /// </summary>
            Total = EnumKB.KB_SUMLINE,
        }
        /// <summary>
        /// 工事台帳の入金のグループ番号
        /// </summary>
        private enum LedgerGroupCount
        {
            /// <summary>
            /// CallingDetails is the sole member, with the value 16. Because no member is 0, a
            /// default or uninitialised LedgerGroupCount is an unnamed value rather than
            /// CallingDetails.
            /// </summary>
            CallingDetails = 16,
        }
        /// <summary>
        /// 工事状態（CommonDefine.ProjectsStatusのキー）
        /// </summary>
        private enum ConstructionStatus
        {
            /// <summary>非 受 注</summary>
            Rejection = 11,
        }
        #endregion
    }
}
