/*
 * Holds the in-memory records of the payment-amount form and the handlers that open related
 * sub-forms from its context menu and react when they close. The nested classes carry orderer,
 * request, deposit and deposit-detail values, while OrderData keeps only grid keys and a count.
 * Each launcher looks up a shared slot in ClsExcute.SubFormHandleList by a fixed number. A live
 * form in that slot is only activated; otherwise a new one is created, its FormClosed handler is
 * attached, and a ClsOtherProc method opens it with s_CurrentProcessNo and, in most cases,
 * m_ConstructionCode. Close handlers read results from the same slot, release it through
 * ProcFormClose, then either close this form or refresh the menu and reactivate it. Two helpers
 * load the current construction number from the grid and its base information through
 * IOConstructionBaseInfo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 入金金額設定
    /// </summary>
    public partial class FrmSelectPayment : Form
    {
        #region "定義"
        #region Log4net設定
        /// <summary>Log4net Logger</summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region エラーメッセージID合致テーブル
        /// <summary>
        /// Static lookup table of 48 entries, each -1 or a small non-negative value. Because it is
        /// static and not readonly, every instance of this form shares the one array, and a write
        /// through any instance would be seen by all of them.
        /// </summary>
        private static int[] m_mc = {-1, -1, -1, -1, -1, -1, 0, 2, 2, 5, 2, 
                                            2, 2, 2, 2, 2, -1, -1, 1, 1, 
                                            1, 1, 1, 1, -1, -1, -1, -1, 
                                            3, 3, 3, 3, 3, 3, 3, 3, 3, 3,
                                            3, -1, -1, -1, -1, -1, -1, -1, 3, 4};
        #endregion

        #region フォーム変数定義
        /// <summary>表示中のプロセス番号</summary>
        private static int s_CurrentProcessNo = 30;
        #endregion

        #region 作業用クラス
        /// <summary>
        /// 発注者情報
        /// </summary>
        /// <remarks>
        /// 発注者マスタの内容。
        /// </remarks>
        private class OrderersKey
        {
            /// <summary>見出】NO</summary> 
            public int No;
            /// <summary>発注者区分</summary> 
            public int OrderersDivision;
            /// <summary>発注者コード</summary> 
            public int OrderersCode;
            /// <summary>
            /// Empty constructor, so No, OrderersDivision and OrderersCode all start at 0 until the
            /// caller assigns them.
            /// </summary>
            public OrderersKey() { }
        }

        /// <summary>
        /// 発注者情報
        /// </summary>
        /// <remarks>
        /// 発注者マスタの内容。
        /// </remarks>
        private class DepositOrderer
        {
            /// <summary>「工事、協力業者」を区別するための値（工事＝0、協力業者＝1）</summary> 
            public int KB;
            /// <summary>見出】NO</summary> 
            public int No;
            /// <summary>請求年月</summary> 
            public int RequestMonth;
            /// <summary>発注者区分</summary> 
            public int OrderersDivision;
            /// <summary>発注者コード</summary> 
            public int OrderersCode;
            /// <summary>発注者名</summary> 
            public string OrderersName = string.Empty;

            /// <summary>
            /// Created empty with the object, so callers can Add at once without a null check, and
            /// each DepositOrderer owns its own list rather than sharing one.
            /// </summary>
            public List<Deposit> Deposits = new List<Deposit>();
            /// <summary>
            /// Also created empty per instance; an orderer with no requests keeps a zero-length
            /// list, not null.
            /// </summary>
            public List<Request> Requests = new List<Request>();
            /// <summary>
            /// Empty per instance like the two lists above; the Added, Editted and Visible flags on
            /// each entry carry its edit state.
            /// </summary>
            public List<DepositDetail> DepositDetails = new List<DepositDetail>();

        }


        /// <summary>
        /// One request row for an orderer. Amount fields are long, so totals above Int32.MaxValue
        /// (2,147,483,647) do not overflow. BillingCategoryLabel starts at -1 rather than 0, which
        /// lets an unset category be told apart from a category whose value is 0.
        /// </summary>
        private class Request
        {
            /// <summary>請求年月</summary>
            public int RequestMonth;
            /// <summary>請求り№</summary>
            public int RequestNo;
            /// <summary>発注りN0</summary>
            public int OrderNo;
            /// <summary>発注年月日</summary>
            public string BillCreationDate = string.Empty;
            /// <summary>請負金額</summary>
            public long BillPrice;
            /// <summary>消費税金額</summary>
            public long TaxPrice;
            /// <summary>差引残り金額</summary>
            public long UnPaidAmount;
            /// <summary>前月までの累計金額</summary>
            public long PrevMonthValue;
            /// <summary>部課コード</summary>
            public int DepartmentCode;
            /// <summary>F_工事N0</summary>
            public int ConstructionCode;
            /// <summary>担当者コード</summary>
            public int ConstructionPersonCode;
            /// <summary>補助担当者コード</summary>
            public int ConstrSubPersonCode;
            /// <summary>工事事務所（工事_支店コード）</summary>
            public int ConstructionInstructor;
            /// <summary>工事名</summary>
            public string ConstructionName = string.Empty;
            /// <summary>請求書種類</summary>
            public int BillingCategoryLabel = -1;
            /// <summary>承認者</summary>
            public string ConfirmationPersonName = string.Empty;
        }

        /// <summary>
        /// 入金情報
        /// </summary>
        /// <remarks>
        /// 入金処理の入金テーブルの内容をあらわす。
        /// </remarks>
        private class Deposit
        {
            /// <summary>見出】入金月</summary> 
            public int DepositMonth;
            /// <summary>見出】SQN</summary> 
            public int SeqNo;
            /// <summary>現金計</summary>
            public long DepositAmountCash;
            /// <summary>見出】手形計</summary>
            public long DepositAmountBill;
            /// <summary>見出】自摂費用</summary>
            public long Fees;
            /// <summary>見出】外摂費用調整額</summary>
            public long OtherAdjustments;
            /// <summary>見出】工事原価</summary>
            public long CnstrPrice;
            /// <summary>見出】自摂費用（前月まで）</summary>
            public long Fees_Prev;
            /// <summary>見出】外摂費用調整額（前月まで）</summary>
            public long OtherAdjustments_Prev;
            /// <summary>見出】工事原価（前月まで）</summary>
            public long CnstrPrice_Prev;
            /// <summary>見出】請負残高（前月まで）</summary>
            public long RemainingValue_Prev;
            /// <summary>入金日</summary> 
            public string DepositDate = string.Empty;
            /// <summary>見出】備考</summary> 
            public string Note = string.Empty;
        }

        /// <summary>
        /// 入金詳細情報
        /// </summary>
        /// <remarks>
        /// 入金詳細処理の入金詳細テーブルの内容をあらわす。
        /// </remarks>
        private class DepositDetail
        {
            /// <summary>「新たに追加された行」を意味するフラグ</summary>
            public bool Added;// 画面表示前にグリッド内容との比較をする「比較項目確定」時に、[Added]のみセットする。

            /// <summary>「編集された行」を意味するフラグ</summary>
            public bool Editted;// 画面表示前にグリッド内容との比較をする「比較項目確定」時に、[Editted]のみセットする。
            /// <summary>「削除された行」を意味するフラグ</summary>
            public bool Deleted;// 「この機能には必要なし」冗長性確保のため保留。

            /// <summary>見出】請求NO</summary> 
            public int RequestNo;
            /// <summary>見出】発注NO</summary> 
            public int OrderNo;// 　PK
            /// <summary>見出】発注NO</summary> 変更前発注No。入金月、請求年月等(入力できない項目)が変更された場合に旧データを特定する。
            public int OrderNo_Prev;
            /// <summary>見出】入金月</summary> 
            public int DepositMonth;// 　PK
            /// <summary>見出】SQN</summary> 
            public int SeqNo;// 　PK
            /// <summary>見出】入金額</summary>
            public long DepositAmount;
            /// <summary>見出】消費税金額</summary>
            public long TaxAmount;
            /// <summary>見出】割引額</summary>
            public long DiscountAmount;
            /// <summary>見出】工事原価</summary>
            public long CnstrPrice;
            /// <summary>見出】自摂費用</summary>
            public long Fees;
            /// <summary>見出】外摂費用調整額</summary>
            public long OtherAdjustments;
            /// <summary>見出】差引過不足金</summary>
            public long DifferenceAmount;
            /// <summary>決裁者（所長）</summary>
            public int ConfirmationPersonCode;
            /// <summary>承認可否</summary>
            public int ConfirmationEndFlg;
            /// <summary>・レコードの存在を意味するフラグ（テーブルのデフォルトデータを開いて内容をセットするため）</summary>
            public bool Visible = true;// 画面操作に適用されたら自動的に0になるべきフラグ。確実にこのフラグを設定できる機会に限定して立てる。
            /// <summary>決裁日</summary> 
            public string ConfirmationDate = string.Empty;
            /// <summary>見出】備考</summary> 
            public string Note = string.Empty;
            /// <summary>見出】入力日</summary> 
            public string EntryDate = string.Empty;
        }

        /// <summary>
        /// Key-only record joining orderer division and code with request month (TargetDate),
        /// request number, order number, deposit month and SeqNo. It has no constructor, so every
        /// field starts at 0 until assigned.
        /// </summary>
        class DataDetaiKey
        {    
            /// <summary>発注者区分</summary> 
            public int OrderersDivision;
            /// <summary>発注者コード</summary> 
            public int OrderersCode;
            /// <summary>請求年月</summary>
            public int TargetDate;//請求年月
            /// <summary>請求NO</summary>
            public int RequestNo;
            /// <summary>発注NO</summary>
            public int OrderNo;
            /// <summary>入金月</summary>
            public int DepositMonth;//入金月
            /// <summary>見出】SQN</summary> 
            public int SeqNo;
        }
        #endregion

        #endregion

        #region グリッド定義
        /// <summary>
        /// 表示用データキー
        /// </summary>
        /// <remarks>
        /// 実データをもたないのでDataGridViewの構成とは関係なく表示用データのキーを保持する。
        /// </remarks>
        class OrderData
        {
            /// <summary>
            /// Backing fields for the properties below; all start at 0 and are overwritten by the
            /// constructor.
            /// </summary>
            private int m_DivisionCode = 0;
            private int m_OrderCode = 0;
            private int m_DataCount = 0;

            /// <summary>
            /// Count is optional, so new OrderData(1, 25) gives DivisionCode 1, OrderCode 25 and
            /// DataCount 0.
            /// </summary>
            public OrderData(int Code1, int Code2, int Count = 0)
            {
                m_DivisionCode = Code1;
                m_OrderCode = Code2;
                m_DataCount = Count;
            }
            /// <summary>
            /// Plain pass-through properties with no validation, so any int, including a negative
            /// one, is stored as given, and the keys can be changed after construction.
            /// </summary>
            public int DivisionCode
            {
                get { return m_DivisionCode; }
                set { m_DivisionCode = value; }
            }
            public int OrderCode
            {
                get { return m_OrderCode; }
                set { m_OrderCode = value; }
            }
            public int DataCount
            {
                get { return m_DataCount; }
                set { m_DataCount = value; }
            }
        }
        #endregion

        #region 機能プロセス

        #region コンテキストメニュー

        #region 項目設定の編集
        /// <summary>
        /// 打合せ簿入力プロセス
        /// </summary>
        /// <remarks>
        /// 施工管理登録画面の打合せ簿入力プロセスを実行する
        /// </remarks>
        private void ProcessExecute_ConstructionCopyList(object sender, EventArgs e)
        {
            // Opens the meeting-record copy sub-form, allowing one instance at a time through slot
            // 8. If the slot holds a form of another type, the cast throws and the catch below
            // only logs it, so no form opens and the user sees no message.
            try
            {
                // Slot number 8 must match the NID used in FrmNewOrContinueCopyClosed, which reads
                // its results from the same slot.
                const int NID = 8;
                FrmNewOrContinueCopy frm = (FrmNewOrContinueCopy)ClsExcute.SubFormHandleList[NID].SubFormHandle;
                // A non-null slot means the sub-form is already open. It is brought to the front,
                // and no second instance is created.
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                //【画面開発方針】このプロパティを追加しOnLoad処理中に任意の編集制御を可能とする
                bool clink = CheckconstrLink();

                // Reached only when the slot is empty; a fresh form is built before ClsOtherProc
                // receives it.
                frm = new FrmNewOrContinueCopy();
                // The close handler is attached before the form is handed over, so it is already
                // in place however soon the form is shown or closed.
                frm.FormClosed += new FormClosedEventHandler(FrmNewOrContinueCopyClosed);
                // The form is passed by ref, so ClsOtherProc can replace the local reference. The
                // link flag from CheckconstrLink, the edit lock and this form as owner go along
                // with the construction number.
                ClsOtherProc.ProcExec_ConstructionCopyList(ref frm, m_ConstructionCode, clink, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                // Logs the method name and exception message in the shared "system error" format
                // and swallows the exception, so the menu click simply has no effect.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 発注書入力
        /// <summary>
        /// 発注書入力プロセス
        /// </summary>
        /// <remarks>
        /// 施工管理登録画面の発注書入力プロセスを実行する
        /// </remarks>
        private void ProcessExecute_PurchaseOrderEntry(object sender, EventArgs e)
        {
            // Opens the purchase-order entry sub-form through slot 9 with the same single-instance
            // pattern as the launcher above, including the CheckconstrLink flag.
            try
            {
                // Must match NID 9 in FrmPurchaseOrderEntryClosed.
                const int NID = 9;
                FrmPurchaseOrderEntry frm = (FrmPurchaseOrderEntry)ClsExcute.SubFormHandleList[NID].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                //【画面開発方針】このプロパティを追加しOnLoad処理中に任意の編集制御を可能とする
                bool clink = CheckconstrLink();

                frm = new FrmPurchaseOrderEntry();
                frm.FormClosed += new FormClosedEventHandler(FrmPurchaseOrderEntryClosed);
                // Passes the same argument set as the copy-list launcher, so the entry form gets
                // the construction number, link flag, process number and edit lock.
                ClsOtherProc.ProcExec_PurchaseOrderEntry(ref frm, m_ConstructionCode, clink, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 発注書印刷
        /// <summary>
        /// 発注書印刷プロセス
        /// </summary>
        /// <remarks>
        /// 施工管理登録画面の発注書印刷プロセスを実行する
        /// </remarks>
        private void ProcessExecute_PurchaseOrderPrint(object sender, EventArgs e)
        {
            // Opens the purchase-order print sub-form through slot 10 with the same
            // single-instance pattern and link flag.
            try
            {
                // Must match NID 10 in FrmPurchaseOrderPrintClosed.
                const int NID = 10;
                FrmPurchaseOrderPrint frm = (FrmPurchaseOrderPrint)ClsExcute.SubFormHandleList[NID].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                //【画面開発方針】このプロパティを追加しOnLoad処理中に任意の編集制御を可能とする
                bool clink = CheckconstrLink();

                frm = new FrmPurchaseOrderPrint();
                frm.FormClosed += new FormClosedEventHandler(FrmPurchaseOrderPrintClosed);
                ClsOtherProc.ProcExec_PurchaseOrderPrint(ref frm, m_ConstructionCode, clink, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 工事台帳
        /// <summary>
        /// 工事台帳処理
        /// </summary>
        /// <remarks>
        /// 工事台帳プロセスを実行する
        /// </remarks>
        private void ProcessExecute_ConstructionLedger(object sender, EventArgs e)
        {
            // Opens the construction ledger through slot 13. Unlike the order launchers, it
            // computes no link flag.
            try
            {
                // Must match NID 13 in FrmConstructionLedgerClosed.
                const int NID = 13;
                FrmConstructionLedger frm = (FrmConstructionLedger)ClsExcute.SubFormHandleList[NID].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                frm = new FrmConstructionLedger();
                frm.FormClosed += new FormClosedEventHandler(FrmConstructionLedgerClosed);
                // Only the construction number, process number, edit lock and owner are passed.
                ClsOtherProc.ProcExec_ConstructionLedger(ref frm, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 工数及び労務原理
        /// <summary>
        /// 工数及び労務原理処理
        /// </summary>
        /// <remarks>
        /// 工数及び労務原理プロセスを実行する
        /// </remarks>
        private void ProcessExecute_TAndPCosts(object sender, EventArgs e)
        {
            // Opens the man-hour and labour-cost sub-form through slot 14, using the logged-in
            // user's codes rather than anything read from the grid.
            try
            {
                // Must match NID 14 in FrmTAndPCostsClosed.
                const int NID = 14;
                FrmTAndPCosts frm = (FrmTAndPCosts)ClsExcute.SubFormHandleList[NID].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                frm = new FrmTAndPCosts();
                frm.FormClosed += new FormClosedEventHandler(FrmTAndPCostsClosed);

                // Department and person come from CommonMotions.LoginUserData at click time, so
                // they follow whoever is logged in, not the selected construction.
                int iDepartmentCode = CommonMotions.LoginUserData.DepartmentCode;
                int iPersonCode = CommonMotions.LoginUserData.PersonCode;

                // The two login codes are passed between the construction number and the process
                // number.
                ClsOtherProc.ProcExec_TAndPCosts(ref frm, m_ConstructionCode, iDepartmentCode, iPersonCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region DR(工事)
        /// <summary>
        /// DR(工事)処理
        /// </summary>
        /// <remarks>
        /// DR(工事)プロセスを実行する
        /// </remarks>
        private void ProcessExecute_DRConstruction(object sender, EventArgs e)
        {
            // Opens the construction DR sub-form through slot 16, passing the person in charge of
            // the construction.
            try
            {
                // Must match NID 16 in FrmDRConstructionClosed.
                const int NID = 16;
                FrmDRConstruction frm = (FrmDRConstruction)ClsExcute.SubFormHandleList[NID].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                frm = new FrmDRConstruction();
                frm.FormClosed += new FormClosedEventHandler(FrmDRConstructionClosed);
                // Read from m_ConstructionBaseInfo at click time, so it reflects whatever that
                // object holds then, such as the last load by GetBaseInfoData.
                int iConstructionPersonCode = m_ConstructionBaseInfo.ConstructionPersonCode;

                ClsOtherProc.ProcExec_DRConstruction(ref frm, m_ConstructionCode, s_CurrentProcessNo, iConstructionPersonCode, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 議事録(工事)
        /// <summary>
        /// 議事録(工事)処理
        /// </summary>
        /// <remarks>
        /// 議事録(工事)プロセスを実行する
        /// </remarks>
        private void ProcessExecute_Proceedings(object sender, EventArgs e)
        {
            // Opens the construction minutes sub-form through slot 17; its arguments match the
            // construction DR launcher.
            try
            {
                // Must match NID 17 in FrmProceedingsClosed.
                const int NID = 17;
                FrmProceedings frm = (FrmProceedings)ClsExcute.SubFormHandleList[NID].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                frm = new FrmProceedings();
                frm.FormClosed += new FormClosedEventHandler(FrmProceedingsClosed);
                // Taken from m_ConstructionBaseInfo in the same way as for the construction DR
                // form.
                int iConstructionPersonCode = m_ConstructionBaseInfo.ConstructionPersonCode;

                ClsOtherProc.ProcExec_Proceedings(ref frm, m_ConstructionCode, s_CurrentProcessNo, iConstructionPersonCode, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region DR(社内)
        /// <summary>
        /// DR(社内)処理
        /// </summary>
        /// <remarks>
        /// DR(社内)プロセスを実行する
        /// </remarks>
        private void ProcessExecute_DRWork(object sender, EventArgs e)
        {
            // Opens the in-house DR sub-form through slot 18.
            try
            {
                // Must match NID 18 in FrmDRWorkClosed.
                const int NID = 18;
                FrmDRWork frm = (FrmDRWork)ClsExcute.SubFormHandleList[NID].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                frm = new FrmDRWork();
                frm.FormClosed += new FormClosedEventHandler(FrmDRWorkClosed);
                int iDepartmentCode = CommonMotions.LoginUserData.DepartmentCode;
                int iPersonCode = CommonMotions.LoginUserData.PersonCode;

                // Unlike most launchers, no construction number is passed; the form gets only the
                // process number, edit lock and owner.
                ClsOtherProc.ProcExec_DRWork(ref frm, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 材料充当
        /// <summary>
        /// 材料充当プロセス
        /// </summary>
        /// <remarks>
        /// 施工管理登録画面の材料充当プロセスを実行する
        /// </remarks>
        private void ProcessExecute_MaterialReserve(object sender, EventArgs e)
        {
            // Opens the material allocation sub-form through slot 26 with the common
            // single-instance pattern.
            try
            {
                // Must match NID 26 in FrmMaterialReserveClosed.
                const int NID = 26;
                FrmMaterialReserveEntry frm = (FrmMaterialReserveEntry)ClsExcute.SubFormHandleList[NID].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmMaterialReserveEntry();
                frm.FormClosed += new FormClosedEventHandler(FrmMaterialReserveClosed);
                ClsOtherProc.ProcExec_MaterialReserve(ref frm, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 材料返し及び残材
        /// <summary>
        /// 材料返し及び残材プロセス
        /// </summary>
        /// <remarks>
        /// 施工管理登録画面の材料返し及び残材プロセスを実行する
        /// </remarks>
        private void ProcessExecute_MaterialReturn(object sender, EventArgs e)
        {
            // Opens the material return and leftover sub-form through slot 27 with the common
            // single-instance pattern.
            try
            {
                // Must match NID 27 in FrmMaterialReturnClosed.
                const int NID = 27;
                FrmMaterialReturnEntry frm = (FrmMaterialReturnEntry)ClsExcute.SubFormHandleList[NID].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmMaterialReturnEntry();
                frm.FormClosed += new FormClosedEventHandler(FrmMaterialReturnClosed);
                ClsOtherProc.ProcExec_MaterialReturn(ref frm, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 請求入力処理
        /// <summary>
        /// 請求入力処理
        /// </summary>
        /// <remarks>
        /// 施工管理登録画面の請求入力プロセスを実行する
        /// </remarks>
        private void ProcessExecute_RequestInput(object sender, EventArgs e)
        {
            // Opens the request input sub-form through slot 31 with the common single-instance
            // pattern.
            try
            {
                // Must match NID 31 in FrmRequestInputClosed.
                const int NID = 31;
                FrmRequestInput frm = (FrmRequestInput)ClsExcute.SubFormHandleList[NID].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                frm = new FrmRequestInput();
                frm.FormClosed += new FormClosedEventHandler(FrmRequestInputClosed);
                ClsOtherProc.ProcExec_RequestInput(ref frm, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 請求印刷処理
        /// <summary>
        /// 請求印刷処理
        /// </summary>
        private void ProcessExecute_RequestPrint(object sender, EventArgs e)
        {
            // Opens the request print selection sub-form through slot 32.
            try
            {
                // Must match NID 32 in FrmRequestPrintClosed.
                const int NID = 32;
                FrmRequestPrintSel frm = (FrmRequestPrintSel)ClsExcute.SubFormHandleList[NID].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                frm = new FrmRequestPrintSel();
                frm.FormClosed += new FormClosedEventHandler(FrmRequestPrintClosed);
                // No edit lock is passed here, unlike the input launchers; the form gets only the
                // construction number, process number and owner.
                ClsOtherProc.ProcExec_RequestPrint(ref frm, m_ConstructionCode, s_CurrentProcessNo, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 入金金額設定
        /// <summary>
        /// 入金金額設定処理
        /// </summary>
        /// <remarks>
        /// 入金金額設定画面のプロセスを起動する
        /// </remarks>
        private void ProcessExecute_PaymentConfirmation(object sender, EventArgs e)
        {
            // Opens another instance of this same form class through slot 30, the same number held
            // in s_CurrentProcessNo.
            try
            {
                // 他の機能からこの機能を呼び出して同時に表示するときに、機能番号が必要。
                const int NID = 30;
                // If slot 30 already holds a FrmSelectPayment, possibly this very instance, it is
                // only activated.
                FrmSelectPayment frm = (FrmSelectPayment)ClsExcute.SubFormHandleList[NID].SubFormHandle;
                // プロセスが起動済みなら有効化して
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                // A new instance of this class is created only when slot 30 is empty.
                frm = new FrmSelectPayment();
                frm.FormClosed += new FormClosedEventHandler(FrmPaymentConfirmationClosed);
                // No edit lock is passed, matching the request print launcher.
                ClsOtherProc.ProcExec_PaymentConfirmation(ref frm, m_ConstructionCode, s_CurrentProcessNo, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #endregion

        #region プロセスから戻ったときの画面表示状態の決定

        #region 基本情報
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmConstructionBaseInfoClosed(object sender, FormClosedEventArgs e)
        {
            // Handles the base-information sub-form closing. It either closes this form or
            // reactivates it and reloads the data when the sub-form changed it.
            try
            {
                //閉じる際に、戻りパラメータを処理
                const int NID = 2;
                // If slot 2 is empty, frm is null and the property reads below throw. The catch
                // only logs, and ProcFormClose is then skipped.
                FrmConstructionBaseInfo frm = (FrmConstructionBaseInfo)ClsExcute.SubFormHandleList[NID].SubFormHandle;
                bool parentEnd = frm.ParentEnd;
                bool Is_DataChenge = frm.DataChenge;
                // Both flags are captured before the slot's display state is released, so the
                // decision below never depends on the slot after the release.
                ClsOtherProc.ProcFormClose(NID); //プロセス表示状態の解除

                // A sub-form that asks its parent to end makes this form close as well, and
                // nothing is reloaded.
                if (parentEnd)
                {
                    // Set before Close() so the flag is already in place when this form's closing
                    // code runs.
                    m_CloseingProcessOff = true;
                    this.Close();
                    return;
                }

                // This path does not call UpDateProcessContextMenu, unlike the other close
                // handlers; it only reactivates and reloads.
                this.Activate();
                // Reloading happens only when the sub-form reports a change, which avoids a
                // database read after a view-only visit.
                if (Is_DataChenge)
                {
                    // The base info must be reloaded before DisplayData so the screen shows the
                    // new values. The boolean result is not checked, so DisplayData runs even when
                    // the load fails.
                    GetBaseInfoData();//DBから表示用工事基本情報の取得
                    DisplayData();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 概算見積入力
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmEstimateInputClosed(object sender, FormClosedEventArgs e)
        {
            // Handles the estimate input sub-form closing through slot 3. Ending the parent also
            // checks judgmentApprovalScreen.
            try
            {
                //閉じる際に、戻りパラメータを処理
                const int NID = 3;
                // ParentEnd is read before ProcFormClose releases slot 3.
                bool parent_End = ((FrmEstimateInput)ClsExcute.SubFormHandleList[NID].SubFormHandle).ParentEnd;
                ClsOtherProc.ProcFormClose(NID); //プロセス表示状態の解除

                // When the sub-form asks the parent to end, this form closes instead of refreshing
                // its menu.
                if (parent_End)
                {
                    #region 工事台帳表示確認
                    // Only this handler and those for slots 5, 6 and 9 set m_ParentEnd, and only
                    // when judgmentApprovalScreen() returns true; the other handlers close without
                    // touching it.
                    if (judgmentApprovalScreen())
                    {
                        m_ParentEnd = true;
                    }
                    #endregion
                    // Set before Close() so this form's closing code sees it.
                    m_CloseingProcessOff = true;
                    this.Close();
                    return;
                }

                // On the normal path the context menu is recomputed before activation, so it
                // reflects the state after the sub-form has closed.
                UpDateProcessContextMenu(false);// 親メニュー状態再計算
                this.Activate();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        #endregion

        #region 概算見積印刷
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmEstimatePrintClosed(object sender, FormClosedEventArgs e)
        {
            // Handles the estimate print sub-form closing through slot 4. A parent-end request
            // closes this form; otherwise the menu is recomputed and this form is reactivated.
            try
            {
                //閉じる際に、戻りパラメータを処理
                const int NID = 4;
                bool parent_End = ((FrmEstimatePrint)ClsExcute.SubFormHandleList[NID].SubFormHandle).ParentEnd;
                ClsOtherProc.ProcFormClose(NID); //プロセス表示状態の解除

                // Unlike slots 3, 5, 6 and 9, no judgmentApprovalScreen check is made before
                // closing.
                if (parent_End)
                {
                    m_CloseingProcessOff = true;
                    this.Close();
                    return;
                }

                UpDateProcessContextMenu(false);// 親メニュー状態再計算
                this.Activate();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 工事予算書入力
        // <param name="sender"></param>
        // <param name="e"></param>
        private void FrmEstimateBudgetClosed(object sender, FormClosedEventArgs e)
        {
            // Handles the budget input sub-form closing through slot 5 with the same steps as the
            // estimate input handler.
            try
            {
                //閉じる際に、戻りパラメータを処理
                const int NID = 5;
                bool parent_End = ((FrmEstimateBudget)ClsExcute.SubFormHandleList[NID].SubFormHandle).ParentEnd;
                ClsOtherProc.ProcFormClose(NID); //プロセス表示状態の解除

                if (parent_End)
                {
                    #region 工事台帳表示確認
                    // m_ParentEnd is set only when judgmentApprovalScreen() returns true;
                    // otherwise it keeps its earlier value.
                    if (judgmentApprovalScreen())
                    {
                        m_ParentEnd = true;
                    }
                    #endregion
                    m_CloseingProcessOff = true;
                    this.Close();
                    return;
                }

                UpDateProcessContextMenu(false);// 親メニュー状態再計算
                this.Activate();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 工事原価推移
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmConstructionBudgetClosed(object sender, FormClosedEventArgs e)
        {
            // Handles the cost-trend sub-form closing through slot 6 with the same steps as the
            // estimate input handler.
            try
            {
                //閉じる際に、戻りパラメータを処理
                const int NID = 6;
                bool parent_End = ((FrmConstructionBudget)ClsExcute.SubFormHandleList[NID].SubFormHandle).ParentEnd;
                ClsOtherProc.ProcFormClose(NID); //プロセス表示状態の解除

                if (parent_End)
                {
                    #region 工事台帳表示確認
                    // m_ParentEnd is set only when judgmentApprovalScreen() returns true.
                    if (judgmentApprovalScreen())
                    {
                        m_ParentEnd = true;
                    }
                    #endregion
                    m_CloseingProcessOff = true;
                    this.Close();
                    return;
                }

                UpDateProcessContextMenu(false);// 親メニュー状態再計算
                this.Activate();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 打合せ簿
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmNewOrContinueCopyClosed(object sender, FormClosedEventArgs e)
        {
            // Handles the copy-list sub-form closing through slot 8. Its result button, not a
            // ParentEnd flag, decides whether this form stays open.
            try
            {
                //閉じる際に、戻りパラメータを処理
                const int NID = 8;
                // The construction code and new-construction flag are read from the slot before
                // ProcFormClose releases it; this handler uses only EndButton.
                FrmNewOrContinueCopy frm = (FrmNewOrContinueCopy)ClsExcute.SubFormHandleList[NID].SubFormHandle;
                int cd = frm.ConstructionCode;
                bool newConstr = frm.NewConstruction;
                // EndButton holds the DialogResult the sub-form recorded, read before the slot is
                // released.
                DialogResult res = frm.EndButton;
                ClsOtherProc.ProcFormClose(NID); //プロセス表示状態の解除

                // Cancel leaves this form open but, unlike the other handlers, neither refreshes
                // the menu nor activates it.
                if (res == DialogResult.Cancel)
                {
                    return;
                }

                // Any other result closes this form with the flag set to false, the opposite of
                // the ParentEnd paths elsewhere, so the closing code sees a different value.
                m_CloseingProcessOff = false;
                this.Close();
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 発注書入力
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPurchaseOrderEntryClosed(object sender, FormClosedEventArgs e)
        {
            // Handles the purchase-order entry sub-form closing through slot 9 with the same steps
            // as the estimate input handler.
            try
            {
                //閉じる際に、戻りパラメータを処理
                const int NID = 9;
                bool parent_End = ((FrmPurchaseOrderEntry)ClsExcute.SubFormHandleList[NID].SubFormHandle).ParentEnd;
                ClsOtherProc.ProcFormClose(NID); //プロセス表示状態の解除

                if (parent_End)
                {
                    #region 工事台帳表示確認
                    // m_ParentEnd is set only when judgmentApprovalScreen() returns true.
                    if (judgmentApprovalScreen())
                    {
                        m_ParentEnd = true;
                    }
                    #endregion
                    m_CloseingProcessOff = true;
                    this.Close();
                    return;
                }

                UpDateProcessContextMenu(false);// 親メニュー状態再計算
                this.Activate();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 発注書印刷
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPurchaseOrderPrintClosed(object sender, FormClosedEventArgs e)
        {
            // Handles the purchase-order print sub-form closing through slot 10. A parent-end
            // request closes this form without any approval check; otherwise the menu is
            // recomputed and this form is reactivated.
            try
            {
                //閉じる際に、戻りパラメータを処理
                const int NID = 10;
                bool parent_End = ((FrmPurchaseOrderPrint)ClsExcute.SubFormHandleList[NID].SubFormHandle).ParentEnd;
                ClsOtherProc.ProcFormClose(NID); //プロセス表示状態の解除

                if (parent_End)
                {
                    m_CloseingProcessOff = true;
                    this.Close();
                    return;
                }

                UpDateProcessContextMenu(false);// 親メニュー状態再計算
                this.Activate();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 工事台帳
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmConstructionLedgerClosed(object sender, FormClosedEventArgs e)
        {
            // Handles the construction ledger closing through slot 13 with the same parent-end or
            // refresh steps as the print handler.
            try
            {
                //閉じる際に、戻りパラメータを処理
                const int NID = 13;
                bool parent_End = ((FrmConstructionLedger)ClsExcute.SubFormHandleList[NID].SubFormHandle).ParentEnd;
                ClsOtherProc.ProcFormClose(NID); //プロセス表示状態の解除

                if (parent_End)
                {
                    m_CloseingProcessOff = true;
                    this.Close();
                    return;
                }

                UpDateProcessContextMenu(false);// 親メニュー状態再計算
                this.Activate();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 工数及び労務原理
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmTAndPCostsClosed(object sender, FormClosedEventArgs e)
        {
            // Handles the man-hour and labour-cost sub-form closing through slot 14 with the same
            // parent-end or refresh steps.
            try
            {
                //閉じる際に、戻りパラメータを処理
                const int NID = 14;
                bool parent_End = ((FrmTAndPCosts)ClsExcute.SubFormHandleList[NID].SubFormHandle).ParentEnd;
                ClsOtherProc.ProcFormClose(NID); //プロセス表示状態の解除

                if (parent_End)
                {
                    m_CloseingProcessOff = true;
                    this.Close();
                    return;
                }

                UpDateProcessContextMenu(false);// 親メニュー状態再計算
                this.Activate();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region DR(工事)
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDRConstructionClosed(object sender, FormClosedEventArgs e)
        {
            // Handles the construction DR sub-form closing through slot 16 with the same
            // parent-end or refresh steps.
            try
            {
                //閉じる際に、戻りパラメータを処理
                const int NID = 16;
                bool parent_End = ((FrmDRConstruction)ClsExcute.SubFormHandleList[NID].SubFormHandle).ParentEnd;
                ClsOtherProc.ProcFormClose(NID); //プロセス表示状態の解除

                if (parent_End)
                {
                    m_CloseingProcessOff = true;
                    this.Close();
                    return;
                }

                UpDateProcessContextMenu(false);// 親メニュー状態再計算
                this.Activate();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 議事録(工事)
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmProceedingsClosed(object sender, FormClosedEventArgs e)
        {
            // Handles the construction minutes sub-form closing through slot 17 with the same
            // parent-end or refresh steps.
            try
            {
                //閉じる際に、戻りパラメータを処理
                const int NID = 17;
                bool parent_End = ((FrmProceedings)ClsExcute.SubFormHandleList[NID].SubFormHandle).ParentEnd;
                ClsOtherProc.ProcFormClose(NID); //プロセス表示状態の解除

                if (parent_End)
                {
                    m_CloseingProcessOff = true;
                    this.Close();
                    return;
                }

                UpDateProcessContextMenu(false);// 親メニュー状態再計算
                this.Activate();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region DR(社内)
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDRWorkClosed(object sender, FormClosedEventArgs e)
        {
            // Handles the in-house DR sub-form closing through slot 18 with the same parent-end or
            // refresh steps.
            try
            {
                //閉じる際に、戻りパラメータを処理
                const int NID = 18;
                bool parent_End = ((FrmDRWork)ClsExcute.SubFormHandleList[NID].SubFormHandle).ParentEnd;
                ClsOtherProc.ProcFormClose(NID); //プロセス表示状態の解除

                if (parent_End)
                {
                    m_CloseingProcessOff = true;
                    this.Close();
                    return;
                }

                UpDateProcessContextMenu(false);// 親メニュー状態再計算
                this.Activate();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 材料充当
        /// <summary>
        /// 材料充当プロセスから戻ったときにプロセス起動状態を解除しメニュー表示状態を変更する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMaterialReserveClosed(object sender, FormClosedEventArgs e)
        {
            // Reads ParentEnd from slot 26 before releasing it; ending the parent closes this
            // form, and otherwise the menu is recomputed.
            try
            {
                //閉じる際に、戻りパラメータを処理
                const int NID = 26;
                bool parent_End = ((FrmMaterialReserveEntry)ClsExcute.SubFormHandleList[NID].SubFormHandle).ParentEnd;
                ClsOtherProc.ProcFormClose(NID); //プロセス表示状態の解除

                if (parent_End)
                {
                    m_CloseingProcessOff = true;
                    this.Close();
                    return;
                }

                UpDateProcessContextMenu(false);// 親メニュー状態再計算
                this.Activate();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 材料返し及び残材
        /// <summary>
        /// 材料返し残材プロセスから戻ったときにプロセス起動状態を解除しメニュー表示状態を変更する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMaterialReturnClosed(object sender, FormClosedEventArgs e)
        {
            // Reads ParentEnd from slot 27 before releasing it; ending the parent closes this
            // form, and otherwise the menu is recomputed.
            try
            {
                //閉じる際に、戻りパラメータを処理
                const int NID = 27;
                bool parent_End = ((FrmMaterialReturnEntry)ClsExcute.SubFormHandleList[NID].SubFormHandle).ParentEnd;
                ClsOtherProc.ProcFormClose(NID); //プロセス表示状態の解除

                if (parent_End)
                {
                    m_CloseingProcessOff = true;
                    this.Close();
                    return;
                }

                UpDateProcessContextMenu(false);// 親メニュー状態再計算
                this.Activate();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 請求入力
        /// <summary>
        /// 請求入力プロセスから戻ったときにプロセス起動状態を解除しメニュー表示状態を変更する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmRequestInputClosed(object sender, FormClosedEventArgs e)
        {
            // Reads ParentEnd from slot 31 before releasing it; ending the parent closes this
            // form, and otherwise the menu is recomputed.
            try
            {
                //閉じる際に、戻りパラメータを処理
                const int NID = 31;
                bool parent_End = ((FrmRequestInput)ClsExcute.SubFormHandleList[NID].SubFormHandle).ParentEnd;
                ClsOtherProc.ProcFormClose(NID); //プロセス表示状態の解除

                if (parent_End)
                {
                    m_CloseingProcessOff = true;
                    this.Close();
                    return;
                }

                UpDateProcessContextMenu(false);// 親メニュー状態再計算
                this.Activate();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 請求印刷
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmRequestPrintClosed(object sender, FormClosedEventArgs e)
        {
            // The request print form cannot close this form. Slot 32 is released and the menu
            // refreshed on every close, and the frm reference is not used further.
            try
            {
                //閉じる際に、戻りパラメータを処理
                const int NID = 32;
                FrmRequestPrintSel frm = (FrmRequestPrintSel)ClsExcute.SubFormHandleList[NID].SubFormHandle;
                ClsOtherProc.ProcFormClose(NID); //プロセス表示状態の解除

                // Runs after the slot is released, so the recomputed menu no longer treats the
                // print form as open.
                UpDateProcessContextMenu(false);// 親メニュー状態再計算
                this.Activate();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 入金金額設定
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPaymentConfirmationClosed(object sender, FormClosedEventArgs e)
        {
            // Like the print handler, this handler never closes this form. Slot 30 is released,
            // and the menu is recomputed on every close.
            try
            {
                //閉じる際に、戻りパラメータを処理
                const int NID = 30;
                FrmSelectPayment frm = (FrmSelectPayment)ClsExcute.SubFormHandleList[NID].SubFormHandle;
                ClsOtherProc.ProcFormClose(NID); //プロセス表示状態の解除

                // Runs after ProcFormClose(30), so the menu is computed with the payment form's
                // slot already released.
                UpDateProcessContextMenu(false);// 親メニュー状態再計算
                this.Activate();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #endregion

        #region その他関数

        #region Getファンクション

        /// <summary>
        /// 工事番号の取得
        /// </summary>
        /// <remarks></remarks>
        private void GetConstructionCode()
        {
            // Reads the construction number from column index 17 of the current grid row into
            // m_ConstructionCode, which the launchers pass on.
            try
            {
                // Reset first, so if the read below throws, for example when no row is current and
                // dgvr is null, m_ConstructionCode is left at 0 rather than the previous row's
                // value.
                m_ConstructionCode = 0;
                // CurrentRow is null when the grid has no current row; the Cells access then
                // throws and the catch logs it.
                DataGridViewRow dgvr = dgvMaster.CurrentRow;
                // Column 17 is fixed by index, so reordering or inserting grid columns changes
                // which value is read. The cell value goes through CommonMotions.cnvInt rather
                // than a direct cast.
                m_ConstructionCode = CommonMotions.cnvInt(dgvr.Cells[17].Value);
            }
            catch (Exception ex)
            {
                // The error is only logged; callers get no return value and can detect failure
                // only by m_ConstructionCode being 0.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 表示用工事基本情報の取得
        /// </summary>
        /// <remarks></remarks>
        private Boolean GetBaseInfoData()
        {
            // Created outside the try so the finally block can always close it, whether the method
            // returns true, returns false or catches an exception.
            IOConstructionBaseInfo ioInfo = new IOConstructionBaseInfo();
            try
            {
                // The primary key is built from m_ConstructionCode, so GetConstructionCode or
                // another assignment must have set that field first; a value of 0 is used as it
                // stands.
                String strKey = ioInfo.CreatePrimarykeyString(m_ConstructionCode);
                // SelectAction fills m_ConstructionBaseInfo through ref; a false result makes this
                // method return false.
                if (!ioInfo.SelectAction(strKey, ref m_ConstructionBaseInfo, true))
                {
                    return false;
                }
                // True only when the select call itself reports success.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into false, so callers see failure the same
                // way as a failed select.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
            finally
            {
                // Runs on every path after the return value is decided, so the connection is
                // closed even on the early false return and after an exception.
                ioInfo.close();
                ioInfo = null;
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
