/*
 * Opens and closes the child screens reached from the daily construction report form's detail
 * menu, and loads this form's construction data and starting layout values. Each opener takes a
 * fixed process number, looks up that slot in ClsExcute.SubFormHandleList, and brings an open
 * instance to the front. Otherwise it builds a new form, hooks its FormClosed event to the
 * matching handler, and hands it to a ClsOtherProc.ProcExec_ call along with this form. Most close
 * handlers read the child's ParentEnd flag from the same slot, call ClsOtherProc.ProcFormClose for
 * that number, and then either close this form or update its context menu and reactivate it. An
 * opener and its close handler must use the same process number.
 */
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using log4net;
using System;
using System.Windows.Forms;
using ProcessManagement.DataModel;
using MySql.Data.MySqlClient;


namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 工事日報Formクラス
    /// </summary>
    public partial class FrmDRConstruction : Form
    {
        /// <summary>
        /// 明細：工事コピー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_ConstructionCopyList(object sender, EventArgs e)
        {
            // The try covers the whole open sequence, so a failed lookup, cast or ProcExec call is
            // logged and the click handler still returns normally.
            try
            {
                // Slot 8 is the copy screen; FrmNewOrContinueCopyClosed reads the same slot, so
                // the two numbers must change together.
                int l_Processno = 8;
                // A non-null handle means an instance is already open, so it is activated and no
                // second one is built. If the slot holds a form of a different type, the cast
                // throws InvalidCastException, which the catch below logs.
                FrmNewOrContinueCopy frmConstCopy = (FrmNewOrContinueCopy)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                if (frmConstCopy != null)
                {
                    frmConstCopy.Activate();
                    return;
                }

                //初回作成工事リンク有
                bool l_blnFirstCreateConstr = CheckconstrLink();
                // A new instance is created only when the slot was empty.
                frmConstCopy = new FrmNewOrContinueCopy();
                // The close handler is attached before the form goes to ClsOtherProc, so it is in
                // place whatever that call does with the form.
                frmConstCopy.FormClosed += new FormClosedEventHandler(this.FrmNewOrContinueCopyClosed);
                // The CheckconstrLink result, construction code, current process number, edit lock
                // and this form go along with the new form. Passing by ref lets the call replace
                // the caller's variable.
                ClsOtherProc.ProcExec_ConstructionCopyList(ref frmConstCopy, m_ConstructionCode, l_blnFirstCreateConstr, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception exp)
            {
                // Failures are only logged, using the caller's method name from GetMethodName(1).
                // Nothing is rethrown.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細：メーカー手配入力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_PurchaseOrderEntry(object sender, EventArgs e)
        {
            try
            {
                // Process 9 pairs with FrmPurchaseOrderEntryClosed, which reads the same slot and
                // can also set m_ParentEnd.
                int l_Processno = 9;
                FrmPurchaseOrderEntry frmPurchaseOrderEntry = (FrmPurchaseOrderEntry)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                if (frmPurchaseOrderEntry != null)
                {
                    frmPurchaseOrderEntry.Activate();
                    return;
                }

                //初回作成工事リンク有
                bool l_blnFirstCreateConstr = CheckconstrLink();
                frmPurchaseOrderEntry = new FrmPurchaseOrderEntry();
                frmPurchaseOrderEntry.FormClosed += new FormClosedEventHandler(this.FrmPurchaseOrderEntryClosed);
                // This call takes the same arguments, in the same order, as the copy screen's
                // ProcExec call.
                ClsOtherProc.ProcExec_PurchaseOrderEntry(ref frmPurchaseOrderEntry, m_ConstructionCode, l_blnFirstCreateConstr, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細：メーカー手配書作成
        /// </summary>
        private void ProcessExecute_PurchaseOrderPrint(object sender, EventArgs e)
        {
            try
            {
                // Slot 10 pairs with FrmPurchaseOrderPrintClosed. That handler closes this form on
                // ParentEnd without the approval check that the order entry handler makes.
                int l_Processno = 10;
                FrmPurchaseOrderPrint frmPurchaseOrderPrint = (FrmPurchaseOrderPrint)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                if (frmPurchaseOrderPrint != null)
                {
                    frmPurchaseOrderPrint.Activate();
                    return;
                }

                //初回作成工事リンク有
                bool l_blnFirstCreateConstr = CheckconstrLink();
                frmPurchaseOrderPrint = new FrmPurchaseOrderPrint();
                frmPurchaseOrderPrint.FormClosed += new FormClosedEventHandler(this.FrmPurchaseOrderPrintClosed);
                // The link flag is computed fresh on each open, so a change since the last open is
                // picked up.
                ClsOtherProc.ProcExec_PurchaseOrderPrint(ref frmPurchaseOrderPrint, m_ConstructionCode, l_blnFirstCreateConstr, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細：工事台帳
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_ConstructionLedger(object sender, EventArgs e)
        {
            try
            {
                // Slot 13 pairs with FrmConstructionLedgerClosed.
                int l_Processno = 13;
                FrmConstructionLedger frmConstructionLedger = (FrmConstructionLedger)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                if (frmConstructionLedger != null)
                {
                    frmConstructionLedger.Activate();
                    return;
                }

                frmConstructionLedger = new FrmConstructionLedger();
                frmConstructionLedger.FormClosed += new FormClosedEventHandler(this.FrmConstructionLedgerClosed);
                // The ledger receives only the construction code, process number, edit lock and
                // this form, with no link flag or person code.
                ClsOtherProc.ProcExec_ConstructionLedger(ref frmConstructionLedger, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細：出納表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_TAndPCosts(object sender, EventArgs e)
        {
            try
            {
                // Slot 14 pairs with FrmTAndPCostsClosed.
                int l_Processno = 14;
                FrmTAndPCosts frmTAndPCosts = (FrmTAndPCosts)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                if (frmTAndPCosts != null)
                {
                    frmTAndPCosts.Activate();
                    return;
                }

                frmTAndPCosts = new FrmTAndPCosts();
                frmTAndPCosts.FormClosed += new FormClosedEventHandler(this.FrmTAndPCostsClosed);

                // The cash book screen is given the logged-in user's department and person codes
                // from CommonMotions.LoginUserData. It does not get the construction's person code
                // the way the report and minutes screens do.
                int l_Departmentcode = CommonMotions.LoginUserData.DepartmentCode;
                int l_Personcode = CommonMotions.LoginUserData.PersonCode;

                // The user codes go between the construction code and the process number in this
                // call's argument list.
                ClsOtherProc.ProcExec_TAndPCosts(ref frmTAndPCosts, m_ConstructionCode, l_Departmentcode, l_Personcode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細：工事日報
        /// </summary>
        private void ProcessExecute_DRConstruction(object sender, EventArgs e)
        {
            try
            {
                // Slot 16 holds another instance of this same form class, so a report screen opens
                // a second report screen as its child. FrmDRConstructionClosed handles that
                // child's close.
                int l_Processno = 16;
                FrmDRConstruction frmDRConstruction = (FrmDRConstruction)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                if (frmDRConstruction != null)
                {
                    frmDRConstruction.Activate();
                    return;
                }

                frmDRConstruction = new FrmDRConstruction();
                frmDRConstruction.FormClosed += new FormClosedEventHandler(this.FrmDRConstructionClosed);

                // The person code comes from m_ConstructionBaseInfo, which GetBaseInfoData fills.
                // If that field is null, the dereference throws and the catch logs it without
                // opening the child.
                int l_PersonCode = this.m_ConstructionBaseInfo.ConstructionPersonCode;

                // The construction person code follows the process number here, which is a
                // different argument order from the cash book call.
                ClsOtherProc.ProcExec_DRConstruction(ref frmDRConstruction, m_ConstructionCode, s_CurrentProcessNo, l_PersonCode, m_EditLock, this);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }


        /// <summary>
        /// 明細：議事録
        /// </summary>
        private void ProcessExecute_Proceedings(object sender, EventArgs e)
        {
            try
            {
                // Slot 17 pairs with FrmProceedingsClosed.
                int l_Processno = 17;
                FrmProceedings frmProceedings = (FrmProceedings)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                if (frmProceedings != null)
                {
                    frmProceedings.Activate();
                    return;
                }

                frmProceedings = new FrmProceedings();
                frmProceedings.FormClosed += new FormClosedEventHandler(this.FrmProceedingsClosed);
                // The minutes screen gets the same construction person code as the report screen,
                // read from the same field.
                int l_PersonCode = this.m_ConstructionBaseInfo.ConstructionPersonCode;
                ClsOtherProc.ProcExec_Proceedings(ref frmProceedings, m_ConstructionCode, s_CurrentProcessNo, l_PersonCode, m_EditLock, this);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細：工事日報・工事進捗管理
        /// </summary>
        private void ProcessExecute_DRWork(object sender, EventArgs e)
        {
            try
            {
                // Slot 18 pairs with FrmDRWorkClosed.
                int l_Processno = 18;
                FrmDRWork frmDRWork = (FrmDRWork)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                if (frmDRWork != null)
                {
                    frmDRWork.Activate();
                    return;
                }
                frmDRWork = new FrmDRWork();
                frmDRWork.FormClosed += new FormClosedEventHandler(this.FrmDRWorkClosed);

                int l_Departmentcode = CommonMotions.LoginUserData.DepartmentCode;
                int l_Personcode = CommonMotions.LoginUserData.PersonCode;
                // ProcExec_DRWork gets only the process number, edit lock and this form. It
                // receives no construction code, unlike the other openers.
                ClsOtherProc.ProcExec_DRWork(ref frmDRWork, s_CurrentProcessNo, m_EditLock, this);

            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }
        /// <summary>
        /// 明細：予約出庫入力
        /// </summary>
        private void ProcessExecute_MaterialReserve(object sender, EventArgs e)
        {
            try
            {
                // Slot 26 pairs with FrmMaterialReserveClosed, and slot 27 below pairs with
                // FrmMaterialReturnClosed.
                int l_Processno = 26;
                FrmMaterialReserveEntry frmMaterialReserveEntry = (FrmMaterialReserveEntry)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                if (frmMaterialReserveEntry != null)
                {
                    frmMaterialReserveEntry.Activate();
                    return;
                }

                frmMaterialReserveEntry = new FrmMaterialReserveEntry();
                frmMaterialReserveEntry.FormClosed += new FormClosedEventHandler(this.FrmMaterialReserveClosed);
                // The reserve and return screens take the construction code, process number and
                // edit lock, but no person code.
                ClsOtherProc.ProcExec_MaterialReserve(ref frmMaterialReserveEntry, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }
        /// <summary>
        /// 明細：予約返品入力
        /// </summary>
        private void ProcessExecute_MaterialReturn(object sender, EventArgs e)
        {
            try
            {
                int l_Processno = 27;
                FrmMaterialReturnEntry frmMaterialReturnEntry = (FrmMaterialReturnEntry)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                if (frmMaterialReturnEntry != null)
                {
                    frmMaterialReturnEntry.Activate();
                    return;
                }

                frmMaterialReturnEntry = new FrmMaterialReturnEntry();
                frmMaterialReturnEntry.FormClosed += new FormClosedEventHandler(this.FrmMaterialReturnClosed);
                // Same arguments as the reserve screen, for the return screen in slot 27.
                ClsOtherProc.ProcExec_MaterialReturn(ref frmMaterialReturnEntry, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }



        /// <summary>
        /// 明細：依頼書入力
        /// </summary>
        private void ProcessExecute_RequestInput(object sender, EventArgs e)
        {
            try
            {
                // Slot 31 pairs with FrmRequestInputClosed.
                int l_Processno = 31;
                FrmRequestInput frmRequestInput = (FrmRequestInput)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                if (frmRequestInput != null)
                {
                    frmRequestInput.Activate();
                    return;
                }

                frmRequestInput = new FrmRequestInput();
                frmRequestInput.FormClosed += new FormClosedEventHandler(this.FrmRequestInputClosed);
                // Request input takes the edit lock; the print selection screen below does not.
                ClsOtherProc.ProcExec_RequestInput(ref frmRequestInput, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細：依頼書印刷
        /// </summary>
        private void ProcessExecute_RequestPrint(object sender, EventArgs e)
        {
            try
            {
                // Slot 32 pairs with FrmRequestPrintClosed.
                int l_Processno = 32;
                FrmRequestPrintSel frmRequestPrintSel = (FrmRequestPrintSel)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                if (frmRequestPrintSel != null)
                {
                    frmRequestPrintSel.Activate();
                    return;
                }

                frmRequestPrintSel = new FrmRequestPrintSel();
                frmRequestPrintSel.FormClosed += new FormClosedEventHandler(this.FrmRequestPrintClosed);
                // The print selection call passes no edit lock. Its close handler has no ParentEnd
                // branch, so closing it never closes this form.
                ClsOtherProc.ProcExec_RequestPrint(ref frmRequestPrintSel, m_ConstructionCode, s_CurrentProcessNo, this);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細：支払確認
        /// </summary>
        private void ProcessExecute_PaymentConfirmation(object sender, EventArgs e)
        {
            try
            {
                // Payment confirmation uses slot 30, numbered below the request screens at 31 and
                // 32.
                int l_Processno = 30;
                FrmSelectPayment frmSelectPayment = (FrmSelectPayment)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                if (frmSelectPayment != null)
                {
                    frmSelectPayment.Activate();
                    return;
                }

                frmSelectPayment = new FrmSelectPayment();
                frmSelectPayment.FormClosed += new FormClosedEventHandler(this.FrmPaymentConfirmationClosed);
                // Like print selection, this call gets no edit lock, and its close handler always
                // returns to this form.
                ClsOtherProc.ProcExec_PaymentConfirmation(ref frmSelectPayment, m_ConstructionCode, s_CurrentProcessNo, this);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        #region "子フォームクローズ時処理"
        /// <summary>
        /// 連絡→工事基本情報
        /// </summary>
        private void FrmConstructionBaseInfoClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 2 is the base information screen. This handler is the only one here that
                // also reads a data-changed flag from the child.
                int l_Processno = 2;
                FrmConstructionBaseInfo frmConstructionBaseInfo = (FrmConstructionBaseInfo)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                bool l_blnParentEnd = frmConstructionBaseInfo.ParentEnd;  //親に向かってクローズ指示
                bool l_blnModify = frmConstructionBaseInfo.DataChenge;      //ベースデータ修正

                // Both flags are captured before ProcFormClose runs for slot 2, so the branch
                // below uses the values the child held when it closed.
                ClsOtherProc.ProcFormClose(l_Processno);

                if (l_blnParentEnd)
                {
                    // m_CloseingProcessOn is cleared before Close on this path. Only the copy
                    // handler sets it to true before closing.
                    m_CloseingProcessOn = false;
                    this.Close();
                }
                else
                {
                    // This path does not call UpDateProcessContextMenu, unlike the other handlers.
                    // When the child reports changed data, GetBaseInfoData refreshes
                    // m_ConstructionBaseInfo and its detail before DataLoadAll runs.
                    this.Activate();
                    if (l_blnModify)
                    {
                        //ベースデータ再設定
                        this.GetBaseInfoData();
                        this.DataLoadAll();
                    }
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細→見積書入力
        /// </summary>
        private void FrmEstimateInputClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 3 is the estimate input screen.
                int l_Processno = 3;
                FrmEstimateInput frmEstimateInput = (FrmEstimateInput)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                // 修正時画面非表示時　＝＞　フォームクローズによるイベント(上層のフォーム[ConstClass]へ閉じる)相手へ再依頼
                bool l_blnParentEnd = frmEstimateInput.ParentEnd; //親画面へ終了指示 ※親も一緒に終了
                // ParentEnd is read before the slot is handed to ProcFormClose.
                ClsOtherProc.ProcFormClose(l_Processno);

                if (l_blnParentEnd)
                {
                    // When the child asks its parent to end, m_ParentEnd is set only if
                    // judgmentApprovalScreen returns true. This form then closes whether or not
                    // that check passed.
                    if (judgmentApprovalScreen())
                    {
                        m_ParentEnd = true;
                    }
                    m_CloseingProcessOn = false;
                    //このフォームを終了
                    this.Close();
                }
                else
                {
                    // On the stay-open path, the context menu is refreshed with false before this
                    // form is activated. The handlers below repeat this, except the base
                    // information one.
                    UpDateProcessContextMenu(false);
                    //このフォームをアクティブ化
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }
        /// <summary>
        /// 明細→見積書印刷
        /// </summary>
        private void FrmEstimatePrintClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {

                // Slot 4 is the estimate print screen.
                int l_Processno = 4;

                FrmEstimatePrint frmEstimatePrint = (FrmEstimatePrint)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;

                // 修正時画面非表示時　＝＞　フォームクローズによるイベント(上層のフォーム[ConstClass]へ閉じる)相手へ再依頼
                bool l_blnParentEnd = frmEstimatePrint.ParentEnd;

                ClsOtherProc.ProcFormClose(l_Processno);

                // Estimate print closes this form on ParentEnd without calling
                // judgmentApprovalScreen, so m_ParentEnd is left as it was.
                if (l_blnParentEnd)
                {
                    m_CloseingProcessOn = false;
                    //このフォームを終了
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //このフォームをアクティブ化
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細→実行予算入力
        /// </summary>
        private void FrmEstimateBudgetClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 5 is the execution budget screen.
                int l_Processno = 5;

                FrmEstimateBudget frmEstimateBudget = (FrmEstimateBudget)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;

                // 修正時画面非表示時　＝＞　フォームクローズによるイベント(上層のフォーム[ConstClass]へ閉じる)相手へ再依頼
                bool l_blnParentEnd = frmEstimateBudget.ParentEnd;

                ClsOtherProc.ProcFormClose(l_Processno);

                if (l_blnParentEnd)
                {
                    // Same approval-dependent step as estimate input. The handlers here that use
                    // it are for slots 3, 5, 6 and 9.
                    if (judgmentApprovalScreen())
                    {
                        m_ParentEnd = true;
                    }
                    m_CloseingProcessOn = false;
                    //このフォームを終了
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //画面アクティブ
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細→工事予算入力
        /// </summary>
        private void FrmConstructionBudgetClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 6 is the construction budget screen.
                int l_Processno = 6;

                FrmConstructionBudget frmConstructionBudget = (FrmConstructionBudget)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;

                // 修正時画面非表示時　＝＞　フォームクローズによるイベント(上層のフォーム[ConstClass]へ閉じる)相手へ再依頼
                bool l_blnParentEnd = frmConstructionBudget.ParentEnd;

                ClsOtherProc.ProcFormClose(l_Processno);

                if (l_blnParentEnd)
                {
                    // m_ParentEnd is set only when the approval check passes. The Close below runs
                    // either way.
                    if (judgmentApprovalScreen())
                    {
                        m_ParentEnd = true;
                    }
                    m_CloseingProcessOn = false;
                    //このフォームを終了
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //このフォームをアクティブ化
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細→工事コピー
        /// </summary>
        private void FrmNewOrContinueCopyClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 8 matches ProcessExecute_ConstructionCopyList.
                int l_Processno = 8;
                FrmNewOrContinueCopy frmCopy = (FrmNewOrContinueCopy)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                int l_constrCode = frmCopy.ConstructionCode;    // 作成した工事コード
                bool l_blnNewCreate = frmCopy.NewConstruction;  // 新規作成＝true、継続作成ボタン＝false
                // EndButton and the other values are read from the child before ProcFormClose runs
                // for slot 8.
                DialogResult l_btnEnd = frmCopy.EndButton;    // 終了ボタン押下状態
                // Close処理（プロセス番号指定）
                ClsOtherProc.ProcFormClose(l_Processno);

                // With Cancel, the handler returns without closing or activating this form. Any
                // other DialogResult falls through and closes it.
                if (l_btnEnd == DialogResult.Cancel)
                {
                    return;
                }

                // This is the only close path here that sets m_CloseingProcessOn to true before
                // Close. The ParentEnd paths set it to false.
                m_CloseingProcessOn = true;

                //このフォームを終了
                this.Close();
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細→メーカー手配入力
        /// </summary>
        private void FrmPurchaseOrderEntryClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 9 matches ProcessExecute_PurchaseOrderEntry.
                int l_Processno = 9;
                FrmPurchaseOrderEntry frmPurchaseOrderEntry = (FrmPurchaseOrderEntry)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                // 修正時画面非表示時　＝＞　フォームクローズによるイベント(上層のフォーム[ConstClass]へ閉じる)相手へ再依頼
                bool l_blnParentEnd = frmPurchaseOrderEntry.ParentEnd; //親画面へ終了指示 ※親も一緒に終了

                // Close処理（プロセス番号指定）
                ClsOtherProc.ProcFormClose(l_Processno);

                if (l_blnParentEnd)
                {
                    // Order entry is the one screen past the budget screens that still gates
                    // m_ParentEnd on judgmentApprovalScreen.
                    if (judgmentApprovalScreen())
                    {
                        m_ParentEnd = true;
                    }
                    m_CloseingProcessOn = false;
                    //このフォームを終了
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //このフォームをアクティブ化
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細→メーカー手配書作成
        /// </summary>
        private void FrmPurchaseOrderPrintClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 10 matches ProcessExecute_PurchaseOrderPrint.
                int l_Processno = 10;
                FrmPurchaseOrderPrint frmPurchaseOrderPrint = (FrmPurchaseOrderPrint)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                // 修正時画面非表示時　＝＞　フォームクローズによるイベント(上層のフォーム[ConstClass]へ閉じる)相手へ再依頼
                bool l_blnParentEnd = frmPurchaseOrderPrint.ParentEnd; //親画面へ終了指示 ※親も一緒に終了

                // Close処理（プロセス番号指定）
                ClsOtherProc.ProcFormClose(l_Processno);

                // No approval check here, so only m_CloseingProcessOn is changed before closing.
                if (l_blnParentEnd)
                {
                    m_CloseingProcessOn = false;
                    //このフォームを終了
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //このフォームをアクティブ化
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細→工事台帳
        /// </summary>
        private void FrmConstructionLedgerClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 13 matches ProcessExecute_ConstructionLedger.
                int l_Processno = 13;
                FrmConstructionLedger frmConstructionLedger = (FrmConstructionLedger)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                // 修正時画面非表示時　＝＞　フォームクローズによるイベント(上層のフォーム[ConstClass]へ閉じる)相手へ再依頼
                bool l_blnParentEnd = frmConstructionLedger.ParentEnd; //親画面へ終了指示 ※親も一緒に終了

                // Close処理（プロセス番号指定）
                ClsOtherProc.ProcFormClose(l_Processno);

                // The ledger's end request closes this form directly, leaving m_ParentEnd
                // untouched.
                if (l_blnParentEnd)
                {
                    m_CloseingProcessOn = false;
                    //このフォームを終了
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //このフォームをアクティブ化
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細→出納表
        /// </summary>
        private void FrmTAndPCostsClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 14 matches ProcessExecute_TAndPCosts.
                int l_Processno = 14;
                FrmTAndPCosts frmTAndPCosts = (FrmTAndPCosts)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                // 修正時画面非表示時　＝＞　フォームクローズによるイベント(上層のフォーム[ConstClass]へ閉じる)相手へ再依頼
                bool l_blnParentEnd = frmTAndPCosts.ParentEnd; //親画面へ終了指示 ※親も一緒に終了

                // Close処理（プロセス番号指定）
                ClsOtherProc.ProcFormClose(l_Processno);

                // Same close-or-reactivate branch as the ledger handler.
                if (l_blnParentEnd)
                {
                    m_CloseingProcessOn = false;
                    //このフォームを終了
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //このフォームをアクティブ化
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細→工事日報
        /// </summary>

        private void FrmDRConstructionClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 16 matches ProcessExecute_DRConstruction.
                int l_Processno = 16;
                // The handle is the child report instance, a separate object from this form. Its
                // own ParentEnd decides whether this instance closes too.
                FrmDRConstruction frmDRConstruction = (FrmDRConstruction)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                // 修正時画面非表示時　＝＞　フォームクローズによるイベント(上層のフォーム[ConstClass]へ閉じる)相手へ再依頼
                bool l_blnParentEnd = frmDRConstruction.ParentEnd; //親画面へ終了指示 ※親も一緒に終了

                // Close処理（プロセス番号指定）
                ClsOtherProc.ProcFormClose(l_Processno);

                // If the child closes this form, this form's own FormClosed event then reaches
                // whichever handler its opener attached.
                if (l_blnParentEnd)
                {
                    m_CloseingProcessOn = false;
                    //このフォームを終了
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //このフォームをアクティブ化
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }
        /// <summary>
        /// 明細→議事録
        /// </summary>
        private void FrmProceedingsClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 17 matches ProcessExecute_Proceedings.
                int l_Processno = 17;
                FrmProceedings frmProceedings = (FrmProceedings)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                // 修正時画面非表示時　＝＞　フォームクローズによるイベント(上層のフォーム[ConstClass]へ閉じる)相手へ再依頼
                bool l_blnParentEnd = frmProceedings.ParentEnd; //親画面へ終了指示 ※親も一緒に終了

                // Close処理（プロセス番号指定）
                ClsOtherProc.ProcFormClose(l_Processno);

                if (l_blnParentEnd)
                {
                    m_CloseingProcessOn = false;
                    //このフォームを終了
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //このフォームをアクティブ化
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細→工事日報・工事進捗管理
        /// </summary>
        private void FrmDRWorkClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 18 matches ProcessExecute_DRWork.
                int l_Processno = 18;
                FrmDRWork frmDRWork = (FrmDRWork)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                // 修正時画面非表示時　＝＞　フォームクローズによるイベント(上層のフォーム[ConstClass]へ閉じる)相手へ再依頼
                bool l_blnParentEnd = frmDRWork.ParentEnd; //親画面へ終了指示 ※親も一緒に終了

                // Close処理（プロセス番号指定）
                ClsOtherProc.ProcFormClose(l_Processno);

                if (l_blnParentEnd)
                {
                    m_CloseingProcessOn = false;
                    //このフォームを終了
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //このフォームをアクティブ化
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }
        /// <summary>
        /// 明細→予約出荷入力
        /// </summary>
        private void FrmMaterialReserveClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 26 matches ProcessExecute_MaterialReserve.
                int l_Processno = 26;
                FrmMaterialReserveEntry frmMaterialReserveEntry = (FrmMaterialReserveEntry)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                // 修正時画面非表示時　＝＞　フォームクローズによるイベント(上層のフォーム[ConstClass]へ閉じる)相手へ再依頼
                bool l_blnParentEnd = frmMaterialReserveEntry.ParentEnd; //親画面へ終了指示 ※親も一緒に終了

                // Close処理（プロセス番号指定）
                ClsOtherProc.ProcFormClose(l_Processno);

                if (l_blnParentEnd)
                {
                    m_CloseingProcessOn = false;
                    //このフォームを終了
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //このフォームをアクティブ化
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }
        /// <summary>
        /// 明細→予約返品入力
        /// </summary>
        private void FrmMaterialReturnClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 27 matches ProcessExecute_MaterialReturn.
                int l_Processno = 27;
                FrmMaterialReturnEntry frmMaterialReturnEntry = (FrmMaterialReturnEntry)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                // 修正時画面非表示時　＝＞　フォームクローズによるイベント(上層のフォーム[ConstClass]へ閉じる)相手へ再依頼
                bool l_blnParentEnd = frmMaterialReturnEntry.ParentEnd; //親画面へ終了指示 ※親も一緒に終了

                // Close処理（プロセス番号指定）
                ClsOtherProc.ProcFormClose(l_Processno);

                if (l_blnParentEnd)
                {
                    m_CloseingProcessOn = false;
                    //このフォームを終了
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //このフォームをアクティブ化
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細→依頼書入力
        /// </summary>
        private void FrmRequestInputClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 31 matches ProcessExecute_RequestInput.
                int l_Processno = 31;
                FrmRequestInput frmRequestInput = (FrmRequestInput)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;
                bool l_blnParentEnd = frmRequestInput.ParentEnd;//親画面へ終了指示 ※親も一緒に終了
                //Close処理（プロセス番号指定）
                ClsOtherProc.ProcFormClose(l_Processno);

                if (l_blnParentEnd)
                {
                    m_CloseingProcessOn = false;
                    //このフォームを終了
                    this.Close();
                }
                else
                {
                    UpDateProcessContextMenu(false);
                    //このフォームをアクティブ化
                    this.Activate();
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細→依頼書印刷
        /// </summary>
        private void FrmRequestPrintClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 32 matches ProcessExecute_RequestPrint.
                int l_Processno = 32;
                FrmRequestPrintSel frmRequestPrintSel = (FrmRequestPrintSel)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;

                //Close処理（プロセス番号指定）
                ClsOtherProc.ProcFormClose(l_Processno);
                // There is no ParentEnd check, so whenever ProcFormClose returns normally, the
                // menu is refreshed and this form is activated.
                UpDateProcessContextMenu(false);
                //このフォームをアクティブ化
                this.Activate();
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 明細→支払確認
        /// </summary>
        private void FrmPaymentConfirmationClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 30 matches ProcessExecute_PaymentConfirmation.
                int l_Processno = 30;
                FrmSelectPayment frmSelectPaymen = (FrmSelectPayment)ClsExcute.SubFormHandleList[l_Processno].SubFormHandle;

                //Close処理（プロセス番号指定）
                ClsOtherProc.ProcFormClose(l_Processno);
                // Same as the print selection handler: once ProcFormClose returns, this form stays
                // open and is brought back.
                UpDateProcessContextMenu(false);
                //このフォームをアクティブ化
                this.Activate();
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }
        #endregion

        #region "privateメソッド"
        /// <summary>
        /// 初期値セット処理
        /// </summary>
        private void InitSettingLoad()
        {
            // Saves the grid width and the form's width and height into fields, then sets the
            // create date picker. It uses today's date when m_CreateData is true or m_ReportDate
            // is DateTime.MinValue, and otherwise the date part of m_ReportDate. For example, a
            // report date holding a time of 15:30 becomes midnight of that same day.
            try
            {
                //グリッドの横幅（コンテキストメニュー設定時保存用）
                m_GridWidth = dgvAllDisplay.Width;

                //フォームの横幅（コンテキストメニュー設定時保存用）
                m_WindowWidth = this.Width;

                //フォームの高さ（コンテキストメニュー設定時保存用）
                m_WindowHeight = this.Height;

                //作成日初期値（新規作成でなければ呼出元から渡された日報日付）
                dTPCreateDate.Value = (m_CreateData || m_ReportDate == DateTime.MinValue) ? DateTime.Now.Date : m_ReportDate.Date;
            }
            catch (Exception exp)
            {
                // A failure, such as a date outside the picker's MinDate to MaxDate range, is only
                // logged. Size fields saved before it keep their values.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 工事情報すべて取得
        /// </summary>
        /// <returns></returns>
        private bool GetBaseInfoData()
        {
            // Both IO objects are created before the try so the finally block can reach and close
            // them on every exit path.
            IOConstructionBaseInfo IOCobI = new IOConstructionBaseInfo();
            IOConstructionBaseInfoDetail IOCobID = new IOConstructionBaseInfoDetail();

            try
            {
                //[取得] 工事基本情報
                string l_PrimaryKey = IOCobI.CreatePrimarykeyString(m_ConstructionCode);
                // Base information is selected by construction code into m_ConstructionBaseInfo.
                // On false, the method returns at once and skips the detail query, but the finally
                // block still closes both objects.
                if (!IOCobI.SelectAction(l_PrimaryKey, ref this.m_ConstructionBaseInfo, true))
                {
                    return false;
                }

                //[取得] 工事基本明細情報（工事名称）
                l_PrimaryKey = IOCobID.CreatePrimarykeyString(m_ConstructionCode, (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName);
                // The detail key combines the construction code with the ConstructionName data
                // number, so only that one detail row goes into m_ConstructionBaseInfoDetail.
                if (!IOCobID.SelectAction(l_PrimaryKey, ref this.m_ConstructionBaseInfoDetail, true))
                {
                    return false;
                }
                // True is returned only when both selects succeed.
                return true;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
                // A thrown exception gives the same false result as a failed select, so callers
                // see one outcome for both.
                return false;
            }
            finally
            {
                // Both readers are closed here.
                IOCobI.close();
                IOCobI = null;
                // The detail object is closed after the base object in the same finally block.
                IOCobID.close();
                IOCobID = null;
            }
        }
        #endregion
    }
}
