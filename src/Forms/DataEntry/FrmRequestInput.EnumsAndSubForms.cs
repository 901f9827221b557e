/*
 * Keeps the invoice-entry form's index enums and the code that opens and closes its companion
 * screens. Each companion form is tracked in ClsExcute.SubFormHandleList under a fixed slot
 * number. A launch method reads that slot and brings an existing form to the front if there is
 * one. Otherwise it creates the form, hooks its FormClosed handler and passes it to a ClsOtherProc
 * launcher together with this screen's number, s_CurrentProcessNo. The matching close handler
 * reads the same slot, takes values such as ParentEnd from the child and calls
 * ClsOtherProc.ProcFormClose, then either closes this screen or refreshes its context menu and
 * reactivates it. Every handler catches all exceptions and only logs them.
 */
using log4net;
using ProcessManagement.Common;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 請求書入力Form
    /// </summary>
    public partial class FrmRequestInput : Form
    {
        #region メンバ属性
        /// <summary>
        /// The logger is created once for the type. GetCurrentMethod runs inside this class's
        /// static field initializer, so DeclaringType is FrmRequestInput and every partial file of
        /// the form writes under that one logger.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger
                                             (MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>アクティブになる処理番号</summary>
        private static int s_CurrentProcessNo = 31;
        #endregion

        #region プロセス起動

        /// <summary>
        /// Grid column indices, each one after the previous: No is 0 and Request01 is 9. Inserting
        /// a member shifts every later index.
        /// </summary>
        private enum ColumnName1
        {
            /// <summary>
            /// Each later member is the one before it plus one. That gives ConstrCode 2, ConstrType
            /// 3, ConstrName 4, ConstrAmount 5, AmountType 6, Heading 7 and Sum 8.
            /// </summary>
            No = 0,
            /// <summary>
            /// DgvKind is 1. It shares its name with the dgvKind row enum below, but the two are
            /// separate types, so comparing them needs an explicit cast to int.
            /// </summary>
            DgvKind = No + 1,
            ConstrCode = DgvKind + 1,
            ConstrType = ConstrCode + 1,
            ConstrName = ConstrType + 1,
            ConstrAmount = ConstrName + 1,
            AmountType = ConstrAmount + 1,
            Heading = AmountType + 1,
            /// <summary>
            /// Sum at 8 puts Request01 at 9. A member inserted before Sum moves both Sum and
            /// Request01 up by one.
            /// </summary>
            Sum = Heading + 1,
            /// <summary>
            /// Request01 is the first request column. Any further request columns follow from index
            /// 9.
            /// </summary>
            Request01 = Sum + 1,
        }

        /// <summary>
        /// These values are negative, so they cannot be used directly as column indices.
        /// </summary>
        private enum ColumnName2
        {
            /// <summary>
            /// Balance stays one below Comment. Changing either value alone alters the spacing
            /// between the two.
            /// </summary>
            Balance = -2,
            Comment = -1,
        }

        /// <summary>
        /// メインセルの列挙型
        /// </summary>
        private enum dgvKind
        {
            /// <summary>年月、承認状態</summary>
            Header = 0,

            /// <summary>本体工事「項」</summary>
            BodyMainConstruction,

            /// <summary>本体工事「工事名」</summary>
            BodySubConstruction,

            /// <summary>本体工事「項」と「工事名」を除く通常のデータ行</summary>
            Body,

            /// <summary>請入増等の合計額（最下部）</summary>
            Footer,
        }


        /// <summary>
        /// Header row indices run from 0 (RequestMonth) to 6 (BillingDate), in declaration order.
        /// </summary>
        private enum HeaderRowIndex
        {
			/// <summary>年月</summary>
            RequestMonth = 0,
			/// <summary>承認状態</summary>
			ApprovalState,
			/// <summary>請求額（税込）</summary>
			RequestTotalAmount,
			/// <summary>請求額</summary>
			RequestAmount,
			/// <summary>消費税額</summary>
			TaxAmount,
			/// <summary>入金済額</summary>
			UnpaidAmount,
			/// <summary>請求日</summary>
			BillingDate,
        }

        /// <summary>
        /// フッター部の行の列挙型
        /// </summary>
        private enum FooterRowIndex
        {
            /// <summary>Rowインデックス：支払日</summary>
            PayDate = -5,
            /// <summary>Rowインデックス：支払い予定</summary>
            PayValue = -4,
            /// <summary>Rowインデックス：調整</summary>
            Adjustment = -3,
            /// <summary>Rowインデックス：差額</summary>
            Difference = -2,
            /// <summary>Rowインデックス：確認</summary>
            Confirmation = -1,
        }

        /// <summary>
        /// 支払確認状況コード
        /// </summary>
        private enum DepositState
        {
            /// <summary>
            /// None is 0, so an unset field defaults to None.
            /// </summary>
            None = 0,
            /// <summary>
            /// Done is 1 and None is 0. Casting any other integer to DepositState still succeeds in
            /// C#, but the result matches neither member.
            /// </summary>
            Done = 1,
        }

        /// <summary>
        ///  請求額区分の列挙型
        /// </summary>
        private enum AmountTypeDef
        {
            /// <summary>
            /// None is 0, the default for a row with no amount type.
            /// </summary>
            None = 0,
            /// <summary>請求額</summary>
            Amount = 1,
            /// <summary>消費税</summary>
            Tax = 2,
        }

        /// <summary>
        /// 編集タイプの列挙型
        /// </summary>
        private enum EditType
        {
            /// <summary>編集できない列</summary>
            NotEdit,

            /// <summary>項・工事名列</summary>
            Name,

            /// <summary>金額列</summary>
            Amount,

            /// <summary>備考列</summary>
            Comment,

            /// <summary>請求月、請求日</summary>
            DateString,
        }

        /// <summary>
        /// チェック処理（整合性チェック等）によって返ってくる処理結果
        /// </summary>
        private enum CheckResult
        {
            /// <summary>
            /// エラー無し
            /// </summary>
            NoError,

            /// <summary>
            /// 警告(未整合)エラー
            /// </summary>
            WarningUnmatch,

            /// <summary>
            /// 警告：基準値超過
            /// </summary>
            WarningOver,

            // エラー：ステータス
            ErrorStatus,

            //予期しないエラー
            UnknownError = 99,
        }

        /// <summary>
        /// 承認コード（ClsExcute.AppovalListのキー）
        /// </summary>
        private enum ApprovalProcessID
        {
            /// <summary>請求承認</summary>
            BILLING = 5,
        }

        /// <summary>
        /// 工事状態（CommonDefine.ProjectsStatusのキー）
        /// </summary>
        private enum ConstructionStatus
        {
            /// <summary>請求準備</summary>
            Zumi = 9,
        }
        #endregion

        /// <summary>
        /// Opens the construction ledger for this project under slot 13 of
        /// ClsExcute.SubFormHandleList, the same number FrmConstructionLedgerClosed uses to find
        /// and release it.
        /// </summary>
        private void ProcessExecute_ConstructionLedger(object sender, EventArgs e)
        {
            // The slot number is also the index into ClsExcute.SubFormHandleList. An index the
            // list does not hold raises an exception, which the catch below only logs, so nothing
            // opens.
            int thisProcessNo = 13;

            // The cast sits inside the try as well. If slot 13 holds a form of another type, the
            // InvalidCastException is caught and logged, and no ledger opens.
            try
            {
                //別プロセスが起動している場合はブロックする
                FrmConstructionLedger wk = (FrmConstructionLedger)
                              ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle;

                // A non-null handle in the slot means a ledger form is already open, so it is only
                // brought to the front and no second copy is made.
                if (wk != null)
                {
                    wk.Activate();
                    // Returning here skips creating a form and skips attaching another FormClosed
                    // handler, so each open ledger has only one close handler.
                    return;
                }

                // Nothing in this method stores wk into SubFormHandleList. The close handler reads
                // its form back from the slot rather than from sender.
                wk = new FrmConstructionLedger();
                // The close handler is attached before ProcExec_ConstructionLedger starts the
                // form, so a form that closes right away still reaches FrmConstructionLedgerClosed
                // and its slot is released.
                wk.FormClosed += new
                      FormClosedEventHandler(FrmConstructionLedgerClosed);
                //別プロセス起動処理
                ClsOtherProc.ProcExec_ConstructionLedger(ref wk, m_ConstructionCode, s_CurrentProcessNo, m_bEdit, this);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed launch leaves this screen open and
                // usable. Only the message is logged, not the stack trace.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// Opens FrmTAndPCosts under slot 14. Besides the construction code and edit flag, it
        /// passes the logged-in user's department and person codes.
        /// </summary>
        private void ProcessExecute_TAndPCosts(object sender, EventArgs e)
        {
            // Slot 14 must match the number in FrmTAndPCostsClosed, or the close handler reads and
            // releases the wrong slot.
            int thisProcessNo = 14;

            try
            {
                //別プロセスが起動している場合はブロックする
                FrmTAndPCosts wk = (FrmTAndPCosts)
                              ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle;

                if (wk != null)
                {
                    wk.Activate();
                    return;
                }

                wk = new FrmTAndPCosts();
                wk.FormClosed += new
                      FormClosedEventHandler(FrmTAndPCostsClosed);
                //別プロセス起動処理
                int departmentCode = CommonMotions.LoginUserData.DepartmentCode;
                int personCode = CommonMotions.LoginUserData.PersonCode;

                // Here the caller number comes after the two user codes. In
                // ProcExec_DRConstruction and ProcExec_Proceedings it comes before the person
                // code, so argument order differs from launcher to launcher.
                ClsOtherProc.ProcExec_TAndPCosts(ref wk, m_ConstructionCode,
                                     departmentCode, personCode, s_CurrentProcessNo, m_bEdit, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Opens FrmDRConstruction under slot 16. It passes the person code from
        /// m_ConstructionBaseInfo instead of the logged-in user's code.
        /// </summary>
        private void ProcessExecute_DRConstruction(object sender, EventArgs e)
        {
            // Slot 16 must match FrmDRConstructionClosed.
            int thisProcessNo = 16;

            try
            {
                //別プロセスが起動している場合はブロックする
                FrmDRConstruction wk = (FrmDRConstruction)
                              ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle;

                // Activating an existing form passes it no arguments, so a form that is already
                // open keeps the person code and edit flag it started with.
                if (wk != null)
                {
                    wk.Activate();
                    return;
                }

                wk = new FrmDRConstruction();
                wk.FormClosed += new
                      FormClosedEventHandler(FrmDRConstructionClosed);
                //別プロセス起動処理
                int personCode = m_ConstructionBaseInfo.ConstructionPersonCode;
                // Arguments run construction code, caller number, person code, then edit flag. A
                // change to this launcher's parameter list must keep that order.
                ClsOtherProc.ProcExec_DRConstruction(ref wk, m_ConstructionCode, s_CurrentProcessNo, personCode, m_bEdit, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Opens FrmProceedings under slot 17, with the same argument set and order as the
        /// FrmDRConstruction launch.
        /// </summary>
        private void ProcessExecute_Proceedings(object sender, EventArgs e)
        {
            // Slot 17 must match FrmProceedingsClosed.
            int thisProcessNo = 17;

            try
            {
                //別プロセスが起動している場合はブロックする
                FrmProceedings wk = (FrmProceedings)
                              ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle;

                if (wk != null)
                {
                    wk.Activate();
                    return;
                }

                wk = new FrmProceedings();
                wk.FormClosed += new
                      FormClosedEventHandler(FrmProceedingsClosed);
                //別プロセス起動処理
                int personCode = m_ConstructionBaseInfo.ConstructionPersonCode;
                ClsOtherProc.ProcExec_Proceedings(ref wk, m_ConstructionCode, s_CurrentProcessNo, personCode, m_bEdit, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Opens FrmDRWork under slot 18. The launcher gets only the caller number, the edit flag
        /// and this form.
        /// </summary>
        private void ProcessExecute_DRWork(object sender, EventArgs e)
        {
            // Slot 18 must match FrmDRWorkClosed.
            int thisProcessNo = 18;

            try
            {
                //別プロセスが起動している場合はブロックする
                FrmDRWork wk = (FrmDRWork)
                              ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle;

                if (wk != null)
                {
                    wk.Activate();
                    return;
                }

                wk = new FrmDRWork();
                wk.FormClosed += new
                      FormClosedEventHandler(FrmDRWorkClosed);
                //別プロセス起動処理
                int departmentCode = CommonMotions.LoginUserData.DepartmentCode;
                int personCode = CommonMotions.LoginUserData.PersonCode;
                // Unlike the other launches, no construction code is passed here.
                ClsOtherProc.ProcExec_DRWork(ref wk, s_CurrentProcessNo, m_bEdit, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Opens FrmMaterialReserveEntry under slot 26. The close handler is named
        /// FrmMaterialReserveClosed, so pair launch and close by slot number rather than by form
        /// name.
        /// </summary>
        private void ProcessExecute_MaterialReserve(object sender, EventArgs e)
        {
            // Slot 26 must match FrmMaterialReserveClosed.
            int thisProcessNo = 26;

            try
            {
                //別プロセスが起動している場合はブロックする
                FrmMaterialReserveEntry wk = (FrmMaterialReserveEntry)
                              ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle;

                if (wk != null)
                {
                    wk.Activate();
                    return;
                }

                wk = new FrmMaterialReserveEntry();
                wk.FormClosed += new
                      FormClosedEventHandler(FrmMaterialReserveClosed);
                //別プロセス起動処理
                ClsOtherProc.ProcExec_MaterialReserve(ref wk, m_ConstructionCode, s_CurrentProcessNo, m_bEdit, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Opens FrmMaterialReturnEntry under slot 27. Its close handler, FrmMaterialReturnClosed,
        /// reads the same slot.
        /// </summary>
        private void ProcessExecute_MaterialReturn(object sender, EventArgs e)
        {
            // Slot 27 must match FrmMaterialReturnClosed.
            int thisProcessNo = 27;

            try
            {
                //別プロセスが起動している場合はブロックする
                FrmMaterialReturnEntry wk = (FrmMaterialReturnEntry)
                              ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle;

                if (wk != null)
                {
                    wk.Activate();
                    return;
                }

                wk = new FrmMaterialReturnEntry();
                wk.FormClosed += new
                      FormClosedEventHandler(FrmMaterialReturnClosed);
                //別プロセス起動処理
                ClsOtherProc.ProcExec_MaterialReturn(ref wk, m_ConstructionCode, s_CurrentProcessNo, m_bEdit, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Opens a second FrmRequestInput under slot 31, and that instance is closed through
        /// FrmRequestInput2Closed.
        /// </summary>
        private void ProcessExecute_RequestInput(object sender, EventArgs e)
        {
            // Slot 31 is this screen's own number, so when this screen is already registered the
            // call only activates that instance and returns.
            int thisProcessNo = 31;

            try
            {
                //別プロセスが起動している場合はブロックする
                FrmRequestInput wk = (FrmRequestInput)
                              ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle;

                if (wk != null)
                {
                    wk.Activate();
                    return;
                }

                // The new instance shares the static s_CurrentProcessNo and logger with this one.
                // A change to the static number would affect both.
                wk = new FrmRequestInput();
                wk.FormClosed += new
                      FormClosedEventHandler(FrmRequestInput2Closed);
                //別プロセス起動処理
                ClsOtherProc.ProcExec_RequestInput(ref wk, m_ConstructionCode, s_CurrentProcessNo, m_bEdit, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Opens FrmRequestPrintSel under slot 32. Unlike the entry launches, it passes no m_bEdit
        /// flag.
        /// </summary>
        private void ProcessExecute_RequestPrint(object sender, EventArgs e)
        {
            // Slot 32 must match FrmRequestPrintClosed.
            int thisProcessNo = 32;

            try
            {
                //別プロセスが起動している場合はブロックする
                FrmRequestPrintSel wk = (FrmRequestPrintSel)
                              ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle;

                if (wk != null)
                {
                    wk.Activate();
                    return;
                }

                wk = new FrmRequestPrintSel();
                wk.FormClosed += new
                      FormClosedEventHandler(FrmRequestPrintClosed);
                //別プロセス起動処理
                ClsOtherProc.ProcExec_RequestPrint(ref wk, m_ConstructionCode, s_CurrentProcessNo, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Opens FrmSelectPayment under slot 30, also without the edit flag. Its close handler is
        /// FrmPaymentConfirmationClosed.
        /// </summary>
        private void ProcessExecute_PaymentConfirmation(object sender, EventArgs e)
        {
            // Slot 30 must match FrmPaymentConfirmationClosed.
            int thisProcessNo = 30;

            try
            {
                //別プロセスが起動している場合はブロックする
                FrmSelectPayment wk = (FrmSelectPayment)
                              ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle;

                if (wk != null)
                {
                    wk.Activate();
                    return;
                }

                wk = new FrmSelectPayment();
                wk.FormClosed += new
                      FormClosedEventHandler(FrmPaymentConfirmationClosed);
                //別プロセス起動処理
                ClsOtherProc.ProcExec_PaymentConfirmation(ref wk, m_ConstructionCode, s_CurrentProcessNo, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #region 共通クローズ処理

        /// <summary>
        /// 工事基本情報登録情報参照クローズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmConstructionBaseInfoClosed(object sender, FormClosedEventArgs e)
        {
            // If slot 2 is empty when this runs, reading ParentEnd throws and the catch logs it.
            // In that case ProcFormClose is never called for the slot.
            try
            {
                // Slot 2 must match the number the base-info form was registered under.
                int thisProcessNo = 2;

                //クローズしたFormオブジェクトを取得
                FrmConstructionBaseInfo wkForm =
                  (FrmConstructionBaseInfo)ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle;

                //終了ボタンを取得
                bool parentEnd = wkForm.ParentEnd;

                //データ発生区分を取得
                bool chenge = wkForm.DataChenge;

                //クローズ処理
                ClsOtherProc.ProcFormClose(thisProcessNo);

                //終了ボタンチェック
                if (parentEnd)
                {
                    // The flag is cleared before Close so that this screen's own closing path sees
                    // it off when the child asked for the whole chain to end.
                    m_CloseingProcessOn = false; //終了時処理判定をオフ
                    // Close here also ends this screen, so the child's end button closes both
                    // windows, one after the other.
                    Close();
                }
                else
                {
                    // Focus returns on every non-end close. The reload that follows depends only
                    // on the DataChenge value read before ProcFormClose.
                    Activate();
                    // Base info is reloaded only when the child reports a change, which avoids a
                    // reload on every close. This handler does not refresh the context menu,
                    // unlike the others.
                    if (chenge) { GetBaseInfoData(); }
                }
            }
            catch (Exception ex)
            {
                // All steps share one try, so an exception from GetBaseInfoData is logged the same
                // way as one from reading the slot.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 概算見積り登録情報参照クローズ
        /// </summary>
        private void FrmEstimateInputClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The cast and the ParentEnd read happen in one expression before ProcFormClose. A
                // null or mismatched handle in slot 3 throws first and leaves the slot untouched.
                int thisProcessNo = 3;

                //終了ボタンを取得
                bool parentEnd = ((FrmEstimateInput)
                   ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle).ParentEnd;
                //クローズ処理
                ClsOtherProc.ProcFormClose(thisProcessNo);

                //終了ボタンチェック
                if (parentEnd)
                {
                    // Only the estimate, budget, contract and purchase-order closes set
                    // m_ParentEnd. It is set only when judgmentApprovalScreen returns true, and
                    // before Close runs.
                    if (judgmentApprovalScreen()) { m_ParentEnd = true; }
                    m_CloseingProcessOn = false; //終了時処理判定をオフ
                    Close();
                }
                else
                {
                    // When the child did not end the chain, the context menu is rebuilt and focus
                    // goes back to this screen.
                    UpDateProcessContextMenu(false);
                    // Activate runs after UpDateProcessContextMenu(false), so the menu is rebuilt
                    // before focus comes back to this screen.
                    Activate();
                }
            }
            catch (Exception ex)
            {
                // An exception from judgmentApprovalScreen or UpDateProcessContextMenu is caught
                // here too. By then ProcFormClose has already run for slot 3.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 概算見積り印刷クローズ
        /// </summary>
        private void FrmEstimatePrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The estimate print close in slot 4 ends the chain without calling
                // judgmentApprovalScreen, so m_ParentEnd keeps whatever value it had.
                int thisProcessNo = 4;

                //終了ボタンを取得
                bool parentEnd = ((FrmEstimatePrint)
                     ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle).ParentEnd;
                //クローズ処理
                ClsOtherProc.ProcFormClose(thisProcessNo);

                //終了ボタンチェック
                if (parentEnd)
                {
                    m_CloseingProcessOn = false; //終了時処理判定をオフ
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 概算見積(予算)登録情報参照クローズ
        /// </summary>
        private void FrmEstimateBudgetClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 5 is handled like the estimate-input close: the approval check decides
                // m_ParentEnd before this screen closes.
                int thisProcessNo = 5;

                //終了ボタンを取得
                bool parentEnd = ((FrmEstimateBudget)
                   ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle).ParentEnd;
                //クローズ処理
                ClsOtherProc.ProcFormClose(thisProcessNo);

                //終了ボタンチェック
                if (parentEnd)
                {
                    if (judgmentApprovalScreen()) { m_ParentEnd = true; }
                    m_CloseingProcessOn = false; //終了時処理判定をオフ
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 請負契約登録情報参照クローズ
        /// </summary>
        private void FrmConstructionBudgetClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 6 is cast to FrmConstructionBudget. Whatever fills this slot must be that
                // type, or the cast throws and this screen neither closes nor refreshes.
                int thisProcessNo = 6;

                //終了ボタンを取得
                bool parentEnd = ((FrmConstructionBudget)
                   ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle).ParentEnd;
                //クローズ処理
                ClsOtherProc.ProcFormClose(thisProcessNo);

                //終了ボタンチェック
                if (parentEnd)
                {
                    if (judgmentApprovalScreen()) { m_ParentEnd = true; }
                    m_CloseingProcessOn = false; //終了時処理判定をオフ
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 新規工事or継続工事指定画面クローズ
        /// </summary>
        private void FrmNewOrContinueCopyClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 8 works differently from the others. The child reports a DialogResult
                // through EndButton instead of a ParentEnd flag.
                int thisProcessNo = 8;

                //終了ボタンを取得
                FrmNewOrContinueCopy wkForm = (FrmNewOrContinueCopy)
                               ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle;

                // These values are copied out before ProcFormClose releases the slot.
                int constructionCode = wkForm.ConstructionCode;
                bool newConstruction = wkForm.NewConstruction;
                // On Cancel the method returns before any menu refresh or Activate, so the screen
                // is left exactly as it was.
                DialogResult endButton = wkForm.EndButton;
                //クローズ処理
                ClsOtherProc.ProcFormClose(thisProcessNo);

                //キャンセルボタンチェック
                if (endButton == DialogResult.Cancel) return;
                // This is the one path that sets the flag to true before closing, the opposite of
                // the ParentEnd paths.
                m_CloseingProcessOn = true;
                // Close runs for every EndButton value other than Cancel, including OK, None or
                // any other DialogResult.
                Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 注文書作成クローズ
        /// </summary>
        private void FrmPurchaseOrderEntryClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 9 is the purchase-order entry close. It applies the same approval check as
                // the estimate and budget closes before ending this screen.
                int thisProcessNo = 9;

                //終了ボタンを取得
                bool parentEnd = ((FrmPurchaseOrderEntry)
                   ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle).ParentEnd;
                //クローズ処理
                ClsOtherProc.ProcFormClose(thisProcessNo);

                //終了ボタンチェック
                if (parentEnd)
                {
                    if (judgmentApprovalScreen()) { m_ParentEnd = true; }
                    m_CloseingProcessOn = false; //終了時処理判定をオフ
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 注文書印刷クローズ
        /// </summary>
        private void FrmPurchaseOrderPrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 10 is the purchase-order print close. Like the estimate print close, it
                // leaves m_ParentEnd unchanged.
                int thisProcessNo = 10;

                //終了ボタンを取得
                bool parentEnd = ((FrmPurchaseOrderPrint)
                   ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle).ParentEnd;
                //クローズ処理
                ClsOtherProc.ProcFormClose(thisProcessNo);

                //終了ボタンチェック
                if (parentEnd)
                {
                    m_CloseingProcessOn = false; //終了時処理判定をオフ
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事台帳クローズ
        /// </summary>
        private void FrmConstructionLedgerClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Uses the same slot 13 as ProcessExecute_ConstructionLedger, which attaches this
                // handler, so the two numbers must change together.
                int thisProcessNo = 13;

                //終了ボタンを取得
                bool parentEnd = ((FrmConstructionLedger)
                   ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle).ParentEnd;
                //クローズ処理
                ClsOtherProc.ProcFormClose(thisProcessNo);

                //終了ボタンチェック
                if (parentEnd)
                {
                    m_CloseingProcessOn = false; //終了時処理判定をオフ
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 旅費交通費料金入力クローズ
        /// </summary>
        private void FrmTAndPCostsClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 14 pairs with ProcessExecute_TAndPCosts, which reads and activates the same
                // slot.
                int thisProcessNo = 14;

                //終了ボタンを取得
                bool parentEnd = ((FrmTAndPCosts)
                   ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle).ParentEnd;
                //クローズ処理
                ClsOtherProc.ProcFormClose(thisProcessNo);

                //終了ボタンチェック
                if (parentEnd)
                {
                    m_CloseingProcessOn = false; //終了時処理判定をオフ
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事日誌入力クローズ
        /// </summary>
        private void FrmDRConstructionClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 16 pairs with ProcessExecute_DRConstruction.
                int thisProcessNo = 16;

                //終了ボタンを取得
                bool parentEnd = ((FrmDRConstruction)
                   ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle).ParentEnd;
                //クローズ処理
                ClsOtherProc.ProcFormClose(thisProcessNo);

                //終了ボタンチェック
                if (parentEnd)
                {
                    m_CloseingProcessOn = false; //終了時処理判定をオフ
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 打合せ議事録入力クローズ
        /// </summary>
        private void FrmProceedingsClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 17 pairs with ProcessExecute_Proceedings.
                int thisProcessNo = 17;

                //終了ボタンを取得
                bool parentEnd = ((FrmProceedings)
                   ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle).ParentEnd;
                //クローズ処理
                ClsOtherProc.ProcFormClose(thisProcessNo);

                //終了ボタンチェック
                if (parentEnd)
                {
                    m_CloseingProcessOn = false; //終了時処理判定をオフ
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 作業日誌入力クローズ
        /// </summary>
        private void FrmDRWorkClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 18 pairs with ProcessExecute_DRWork.
                int thisProcessNo = 18;

                //終了ボタンを取得
                bool parentEnd = ((FrmDRWork)
                   ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle).ParentEnd;
                //クローズ処理
                ClsOtherProc.ProcFormClose(thisProcessNo);

                //終了ボタンチェック
                if (parentEnd)
                {
                    m_CloseingProcessOn = false; //終了時処理判定をオフ
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 資材予約クローズ
        /// </summary>
        private void FrmMaterialReserveClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 26 pairs with ProcessExecute_MaterialReserve, and the cast type
                // FrmMaterialReserveEntry must match the form created there.
                int thisProcessNo = 26;

                //終了ボタンを取得
                bool parentEnd = ((FrmMaterialReserveEntry)
                   ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle).ParentEnd;
                //クローズ処理
                ClsOtherProc.ProcFormClose(thisProcessNo);

                //終了ボタンチェック
                if (parentEnd)
                {
                    m_CloseingProcessOn = false; //終了時処理判定をオフ
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 資材返却クローズ
        /// </summary>
        private void FrmMaterialReturnClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 27 pairs with ProcessExecute_MaterialReturn, and the cast type
                // FrmMaterialReturnEntry must match the form created there.
                int thisProcessNo = 27;

                //終了ボタンを取得
                bool parentEnd = ((FrmMaterialReturnEntry)
                   ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle).ParentEnd;
                //クローズ処理
                ClsOtherProc.ProcFormClose(thisProcessNo);

                //終了ボタンチェック
                if (parentEnd)
                {
                    m_CloseingProcessOn = false; //終了時処理判定をオフ
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 請求実績書作成クローズ
        /// </summary>
        private void FrmRequestInput2Closed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Reads slot 31, the slot ProcessExecute_RequestInput checks. If the second
                // instance closes with ParentEnd set, the instance that opened it closes as well.
                int thisProcessNo = 31;

                //終了ボタンを取得
                bool parentEnd = ((FrmRequestInput)
                   ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle).ParentEnd;
                //クローズ処理
                ClsOtherProc.ProcFormClose(thisProcessNo);

                //終了ボタンチェック
                if (parentEnd)
                {
                    m_CloseingProcessOn = false; //終了時処理判定をオフ
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// 請求書印刷クローズ
        /// </summary>
        private void FrmRequestPrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Print and payment closes have no ParentEnd check, so they always return to this
                // screen.
                int thisProcessNo = 32;

                //クローズしたFormオブジェクトを取得
                FrmRequestPrintSel wkForm = (FrmRequestPrintSel)
                   ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle;
                //クローズ処理
                ClsOtherProc.ProcFormClose(thisProcessNo);
                // The menu is refreshed after ProcFormClose so it reflects the released slot.
                UpDateProcessContextMenu(false);
                Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 支払確認作成クローズ
        /// </summary>
        private void FrmPaymentConfirmationClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 30 pairs with ProcessExecute_PaymentConfirmation. Like the print close,
                // this path never closes this screen.
                int thisProcessNo = 30;

                //クローズしたFormオブジェクトを取得
                FrmSelectPayment wkForm = (FrmSelectPayment)
                   ClsExcute.SubFormHandleList[thisProcessNo].SubFormHandle;
                //クローズ処理
                ClsOtherProc.ProcFormClose(thisProcessNo);
                // The refresh and the activation run after ProcFormClose, in the same order as in
                // the print close.
                UpDateProcessContextMenu(false);
                Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }


        #endregion

    }
}
