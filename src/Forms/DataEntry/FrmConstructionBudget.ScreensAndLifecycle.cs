/*
 * Opens the screens that the construction budget screen can launch, handles each of them closing,
 * and runs this screen's own closing, resizing and first display. Every launcher and closed
 * handler shares ClsExcute.SubFormHandleList. A launcher checks its slot so that it never opens a
 * second copy. The matching closed handler reads the child from that same slot and then calls
 * ClsOtherProc.ProcFormClose on the index. A closed handler either brings this screen back or
 * closes it, and the m_CloseingProcessOn value it sets first decides whether FormClosing calls
 * ClsExcute.BackProcess. The public properties carry the construction code, edit lock, sub-form
 * flag and chained-end request between screens.
 */
#region Using Directives

using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.SubForms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

#endregion Using Directives

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 工事予算処理画面
    /// </summary>
    public partial class FrmConstructionBudget : Form
    {
        #region Private Methods
        #region 入力機能関連

        #region 進行処理関連

        /// <summary>
        /// 工事予算処理 画面起動
        /// </summary>
        private void ProcessExecute_ConstructionBudget(object sender, EventArgs e)
        {
            // The whole launcher body sits in one try block. Any failure, including a failed cast
            // of the handle-list slot, is logged, and the click then does nothing more. The user
            // sees no message.
            try
            {
                // Every launcher follows one pattern. If the handle list already holds a form at
                // this index, that form is brought forward and no second copy is opened. The
                // FormClosed handler is attached before ProcExec_* runs so the close is always
                // seen.
                int FormIdx = (int)ClsExcute.ProcIndex.ConstructionBudget;
                // An explicit cast lets a null slot through as null. If the slot holds a form of
                // another type, the cast throws InvalidCastException, the catch logs it, and no
                // screen opens.
                var ConstructionBudget =
                    (FrmConstructionBudget)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                if (ConstructionBudget != null)
                {
                    // Activate brings the open budget screen forward. The early return means no
                    // new form is built, no handler is attached and ProcExec is not called a
                    // second time.
                    ConstructionBudget.Activate();
                    return;
                }

                // Computed only after the duplicate check returns, so CheckconstrLink is skipped
                // when the screen is already open.
                bool ExecuteFlag = CheckconstrLink();

                // A new form is built on every launch that gets past the duplicate check, so
                // nothing carries over from a screen of this kind that closed earlier.
                ConstructionBudget = new FrmConstructionBudget();
                ConstructionBudget.FormClosed += FrmConstructionBudgetClosed;
                // The form is passed by ref, followed by m_ConstructionCode, the CheckconstrLink
                // result, s_CurrentProcessNo, m_EditLock and this screen. The local is not read
                // after the call, so the closed handler works only from the handle-list slot and
                // never from this variable.
                ClsOtherProc.ProcExec_ConstructionBudget(ref ConstructionBudget,
                    m_ConstructionCode, ExecuteFlag, s_CurrentProcessNo,
                    m_EditLock, this);
            }
            catch (Exception ex)
            {
                // Only the method name and the exception message are logged. The stack trace is
                // dropped and nothing appears on screen, so a failed launch looks like a click
                // that did nothing.
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 工事台帳コピー 画面起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_ConstructionCopyList(object sender, EventArgs e)
        {
            // The copy list uses the same launch steps in slot ProcIndex.ConstructionCopyList. Its
            // closed handler is the one that looks at EndButton instead of ParentEnd.
            try
            {
                int FormIdx = (int)ClsExcute.ProcIndex.ConstructionCopyList;
                var ConstructionCopyList =
                    (FrmNewOrContinueCopy)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                if (ConstructionCopyList != null)
                {
                    ConstructionCopyList.Activate();
                    return;
                }

                // CheckconstrLink runs again on every new launch. Its result therefore reflects
                // the state when the user clicks and is never kept between launches.
                bool ExecuteFlag = CheckconstrLink();

                ConstructionCopyList = new FrmNewOrContinueCopy();
                ConstructionCopyList.FormClosed += FrmNewOrContinueCopyClosed;
                ClsOtherProc.ProcExec_ConstructionCopyList(ref ConstructionCopyList,
                    m_ConstructionCode, ExecuteFlag, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 発注入力 画面起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_PurchaseOrderEntry(object sender, EventArgs e)
        {
            // Purchase order entry follows the same steps. Its closed handler is one of the four
            // that can set m_ParentEnd through judgmentApprovalScreen when the child asks its
            // parents to end.
            try
            {
                int FormIdx = (int)ClsExcute.ProcIndex.PurchaseOrderEntry;
                var PurchaseOrderEntry =
                    (FrmPurchaseOrderEntry)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                if (PurchaseOrderEntry != null)
                {
                    PurchaseOrderEntry.Activate();
                    return;
                }

                bool ExecuteFlag = CheckconstrLink();

                PurchaseOrderEntry = new FrmPurchaseOrderEntry();
                PurchaseOrderEntry.FormClosed += FrmPurchaseOrderEntryClosed;
                ClsOtherProc.ProcExec_PurchaseOrderEntry(ref PurchaseOrderEntry,
                    m_ConstructionCode, ExecuteFlag, s_CurrentProcessNo,
                    m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 発注書印刷 画面起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_PurchaseOrderPrint(object sender, EventArgs e)
        {
            try
            {
                // The print screen has its own slot, ProcIndex.PurchaseOrderPrint. If a print
                // screen is already open it is only reactivated, and CheckconstrLink is not
                // called.
                int FormIdx = (int)ClsExcute.ProcIndex.PurchaseOrderPrint;
                var PurchaseOrderPrint =
                    (FrmPurchaseOrderPrint)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                if (PurchaseOrderPrint != null)
                {
                    PurchaseOrderPrint.Activate();
                    return;
                }

                bool ExecuteFlag = CheckconstrLink();

                PurchaseOrderPrint = new FrmPurchaseOrderPrint();
                PurchaseOrderPrint.FormClosed += FrmPurchaseOrderPrintClosed;
                ClsOtherProc.ProcExec_PurchaseOrderPrint(ref PurchaseOrderPrint,
                    m_ConstructionCode, ExecuteFlag, s_CurrentProcessNo, m_EditLock,
                    this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 工事台帳 画面起動
        /// </summary>
        private void ProcessExecute_ConstructionLedger(object sender, EventArgs e)
        {
            try
            {
                // The ledger's slot is ProcIndex.GanttChart, and FrmConstructionLedgerClosed reads
                // the same index. Both places must name the same slot, or the duplicate check and
                // the close handling would look at different entries.
                int FormIdx = (int)ClsExcute.ProcIndex.GanttChart;
                var ConstructionLedger =
                    (FrmConstructionLedger)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                if (ConstructionLedger != null)
                {
                    ConstructionLedger.Activate();
                    return;
                }

                // The ledger launcher passes no CheckconstrLink flag. Launchers from here down
                // skip that check too.
                ConstructionLedger = new FrmConstructionLedger();
                ConstructionLedger.FormClosed += FrmConstructionLedgerClosed;
                // The arguments are the budget launcher's without the flag: construction code,
                // process number, edit lock, and this screen last.
                ClsOtherProc.ProcExec_ConstructionLedger(ref ConstructionLedger,
                    m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Ｔ＆Ｐ諸経費画面起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_TAndPCosts(object sender, EventArgs e)
        {
            try
            {
                // T&P costs uses slot ProcIndex.TAndPCosts. Its ProcExec call places the
                // department and person codes between the construction code and the process
                // number.
                int FormIdx = (int)ClsExcute.ProcIndex.TAndPCosts;
                var TAndPCosts =
                    (FrmTAndPCosts)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                if (TAndPCosts != null)
                {
                    TAndPCosts.Activate();
                    return;
                }

                // The handler is attached before the login codes are read. If reading
                // LoginUserData throws, the catch logs it and ProcExec never runs, so the new form
                // is not shown.
                TAndPCosts = new FrmTAndPCosts();
                TAndPCosts.FormClosed += FrmTAndPCostsClosed;
                // DepartmentCode and PersonCode come from the logged-in user for T&P costs. The
                // daily report and progress screens below use the construction's own person code
                // instead.
                int DepartmentCode = CommonMotions.LoginUserData.DepartmentCode;
                int PersonCode = CommonMotions.LoginUserData.PersonCode;
                ClsOtherProc.ProcExec_TAndPCosts(ref TAndPCosts, m_ConstructionCode,
                    DepartmentCode, PersonCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 建設ＤＲ画面起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_DRConstruction(object sender, EventArgs e)
        {
            try
            {
                // The DR construction call passes the person code after s_CurrentProcessNo.
                // ProcExec_TAndPCosts takes its codes before the process number, so the two calls
                // do not share an argument order.
                int FormIdx = (int)ClsExcute.ProcIndex.DRConstruction;
                var DRConstruction =
                    (FrmDRConstruction)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                if (DRConstruction != null)
                {
                    DRConstruction.Activate();
                    return;
                }

                DRConstruction = new FrmDRConstruction();
                DRConstruction.FormClosed += FrmDRConstructionClosed;
                // ConstructionPersonCode is read from m_ConstructionBaseInfo as it stands at click
                // time. The field is created together with the form, so this read works even
                // before any data load and then gives that object's starting value.
                int PersonCode = m_ConstructionBaseInfo.ConstructionPersonCode;
                ClsOtherProc.ProcExec_DRConstruction(ref DRConstruction, m_ConstructionCode,
                    s_CurrentProcessNo, PersonCode, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 施工経過処理画面起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_Proceedings(object sender, EventArgs e)
        {
            try
            {
                // Proceedings repeats the DR construction launch with the same argument order. Its
                // person code also comes from m_ConstructionBaseInfo, not from the logged-in user.
                int FormIdx = (int)ClsExcute.ProcIndex.Proceedings;
                var Proceedings =
                    (FrmProceedings)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                if (Proceedings != null)
                {
                    Proceedings.Activate();
                    return;
                }

                Proceedings = new FrmProceedings();
                Proceedings.FormClosed += FrmProceedingsClosed;
                int PersonCode = m_ConstructionBaseInfo.ConstructionPersonCode;
                ClsOtherProc.ProcExec_Proceedings(ref Proceedings, m_ConstructionCode,
                    s_CurrentProcessNo, PersonCode, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 日報作成画面起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_DRWork(object sender, EventArgs e)
        {
            try
            {
                // Slot ProcIndex.DRWork. Its closed handler either returns focus here or closes
                // this screen on ParentEnd, and it never passes a chained end upward.
                int FormIdx = (int)ClsExcute.ProcIndex.DRWork;
                var DRWork =
                    (FrmDRWork)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                if (DRWork != null)
                {
                    DRWork.Activate();
                    return;
                }

                DRWork = new FrmDRWork();
                DRWork.FormClosed += FrmDRWorkClosed;
                // These two values are read but not passed on; ProcExec_DRWork receives no
                // construction code or person code.
                int DepartmentCode = CommonMotions.LoginUserData.DepartmentCode;
                int PersonCode = CommonMotions.LoginUserData.PersonCode;
                ClsOtherProc.ProcExec_DRWork(ref DRWork, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 部材予約画面起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_MaterialReserve(object sender, EventArgs e)
        {
            try
            {
                // The material reserve and return launchers use the plain argument set:
                // construction code, process number, edit lock and this screen. They pass no flag
                // and no person code.
                int FormIdx = (int)ClsExcute.ProcIndex.MaterialReserve;
                var MaterialReserve =
                    (FrmMaterialReserveEntry)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                if (MaterialReserve != null)
                {
                    MaterialReserve.Activate();
                    return;
                }

                MaterialReserve = new FrmMaterialReserveEntry();
                MaterialReserve.FormClosed += FrmMaterialReserveClosed;
                ClsOtherProc.ProcExec_MaterialReserve(ref MaterialReserve,
                    m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 部材返品画面起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_MaterialReturn(object sender, EventArgs e)
        {
            try
            {
                // Return entry has its own slot, ProcIndex.MaterialReturn. Each launcher checks
                // only its own slot, so a reserve screen and a return screen can be open at the
                // same time.
                int FormIdx = (int)ClsExcute.ProcIndex.MaterialReturn;
                var MaterialReturn =
                    (FrmMaterialReturnEntry)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                if (MaterialReturn != null)
                {
                    MaterialReturn.Activate();
                    return;
                }

                MaterialReturn = new FrmMaterialReturnEntry();
                MaterialReturn.FormClosed += FrmMaterialReturnClosed;
                ClsOtherProc.ProcExec_MaterialReturn(ref MaterialReturn,
                    m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 請求入力 画面起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_RequestInput(object sender, EventArgs e)
        {
            try
            {
                // Request input still receives m_EditLock, and it is the last launcher here that
                // does.
                int FormIdx = (int)ClsExcute.ProcIndex.RequestInput;
                var RequestInput =
                    (FrmRequestInput)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                if (RequestInput != null)
                {
                    RequestInput.Activate();
                    return;
                }

                RequestInput = new FrmRequestInput();
                RequestInput.FormClosed += FrmRequestInputClosed;
                ClsOtherProc.ProcExec_RequestInput(ref RequestInput,
                    m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 請求書印刷画面起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_RequestPrint(object sender, EventArgs e)
        {
            try
            {
                // The form type here is FrmRequestPrintSel. This cast, the cast in
                // FrmRequestPrintClosed and the new form below must all use that same type.
                int FormIdx = (int)ClsExcute.ProcIndex.RequestPrint;
                var RequestPrint =
                    (FrmRequestPrintSel)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                if (RequestPrint != null)
                {
                    RequestPrint.Activate();
                    return;
                }

                RequestPrint = new FrmRequestPrintSel();
                RequestPrint.FormClosed += FrmRequestPrintClosed;
                // The request print and payment screens receive no m_EditLock.
                ClsOtherProc.ProcExec_RequestPrint(ref RequestPrint,
                    m_ConstructionCode, s_CurrentProcessNo, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 入金確認 画面起動
        /// </summary>
        private void ProcessExecute_PaymentConfirmation(object sender, EventArgs e)
        {
            try
            {
                int FormIdx = (int)ClsExcute.ProcIndex.PaymentConfirmation;
                var SelectPayment =
                    (FrmSelectPayment)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                if (SelectPayment != null)
                {
                    SelectPayment.Activate();
                    return;
                }

                SelectPayment = new FrmSelectPayment();
                SelectPayment.FormClosed += FrmPaymentConfirmationClosed;
                // Payment confirmation passes only the construction code, process number and this
                // screen, the same shape as the request print call.
                ClsOtherProc.ProcExec_PaymentConfirmation(ref SelectPayment,
                    m_ConstructionCode, s_CurrentProcessNo, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        #region 各画面終了時処理

        /// <summary>
        /// 工事基本情報終了処理
        /// </summary>
        private void FrmConstructionBaseInfoClosed(object sender, FormClosedEventArgs e)
        {
            // Handles the close of the base-info child. Unlike the other handlers, on a normal
            // return it can reload this screen's data, and it does not refresh the process context
            // menu.
            try
            {
                int FormIdx = (int)ClsExcute.ProcIndex.ConstructionBaseInfo;
                var ConstructionBaseInfo =
                    (FrmConstructionBaseInfo)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                // Read ParentEnd and DataChenge before ProcFormClose, since the values come from
                // the child form held in the handle list and are not read again after
                // ProcFormClose.
                bool ParentEnd = ConstructionBaseInfo.ParentEnd;
                bool DataChenge = ConstructionBaseInfo.DataChenge;
                ClsOtherProc.ProcFormClose(FormIdx);
                // When the child asks its parents to end, this screen closes too, without
                // BackProcess.
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
                    // Close runs with m_CloseingProcessOn false, so FormClosing skips
                    // ClsExcute.BackProcess. This path makes no judgmentApprovalScreen check and
                    // leaves m_ParentEnd unchanged.
                    Close();
                }
                else
                {
                    // Activate runs before any reload, so this screen is already in front while
                    // GetBaseInfoData and the loads below run.
                    Activate();
                    // Reload only when the child reports changed data. The base info is read first
                    // because the expenses condition below reads
                    // m_ConstructionBaseInfo.ConstructionPeriod.
                    if (DataChenge)
                    {
                        GetBaseInfoData();

                        // The expenses list is loaded for any ProductType other than 0. When
                        // ProductType is 0, it loads only if ConstructionPeriod is 16 or more, so
                        // 15 skips it and 16 loads it.
                        if (ProductDefine.ProductType != 0 || m_ConstructionBaseInfo.ConstructionPeriod >= 16)
                        {
                            GetExpensesList();
                        }

                        // InitDataLoad runs whenever DataChenge is true, whether or not the
                        // expenses list was reloaded, and always after GetBaseInfoData.
                        InitDataLoad();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 工事積算内訳画面 終了処理
        /// </summary>
        private void FrmEstimateInputClosed(object sender, FormClosedEventArgs e)
        {
            // Handles the close of the estimate input child. It is one of four handlers that can
            // pass a chained end upward; the other three handle estimate budget, construction
            // budget and purchase order entry.
            try
            {
                int FormIdx = (int)ClsExcute.ProcIndex.EstimateInput;
                var EstimateInput =
                    (FrmEstimateInput)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                // ParentEnd is read from the form in the handle-list slot and not from sender.
                // Only the slot decides which child's flag is used.
                bool ParentEnd = EstimateInput.ParentEnd;
                ClsOtherProc.ProcFormClose(FormIdx);
                if (ParentEnd)
                {
                    // m_ParentEnd is set only when judgmentApprovalScreen returns true. Whoever
                    // handles this screen's own close then reads ParentEnd through the property
                    // and can end in turn.
                    if (judgmentApprovalScreen())
                    {
                        m_ParentEnd = true; // 連鎖終了
                    }
                    // With m_CloseingProcessOn cleared before Close, FormClosing skips BackProcess
                    // on this path whether or not m_ParentEnd was set.
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    // On a normal return, the process context menu is refreshed through
                    // UpDateProcessContextMenu(false), and only then does Activate bring this
                    // screen forward.
                    UpDateProcessContextMenu(false);
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        // 工事積算印刷-----
        private void FrmEstimatePrintClosed(object sender, FormClosedEventArgs e)
        {
            // For estimate print, ParentEnd still closes this screen, but judgmentApprovalScreen
            // is never called. m_ParentEnd keeps its current value, so a parent reading it sees no
            // new end request from this path.
            try
            {
                int FormIdx = (int)ClsExcute.ProcIndex.EstimatePrint;
                var EstimatePrint =
                    (FrmEstimatePrint)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                bool ParentEnd = EstimatePrint.ParentEnd;
                ClsOtherProc.ProcFormClose(FormIdx);
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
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
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        // 工事積算見積書出力指定-----
        private void FrmEstimateBudgetClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int FormIdx = (int)ClsExcute.ProcIndex.EstimateBudget;
                var EstimateBudget =
                    (FrmEstimateBudget)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                bool ParentEnd = EstimateBudget.ParentEnd;
                ClsOtherProc.ProcFormClose(FormIdx);
                if (ParentEnd)
                {
                    // judgmentApprovalScreen runs only once ParentEnd is true, so it never runs on
                    // an ordinary return. When it returns false, this screen still closes but does
                    // not ask its own parent to end.
                    if (judgmentApprovalScreen())
                    {
                        m_ParentEnd = true; // 連鎖終了
                    }
                    m_CloseingProcessOn = false;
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
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        // 工事予算
        private void FrmConstructionBudgetClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Handles a second FrmConstructionBudget opened from this one. That instance
                // exposes the same ParentEnd property as this class, so a chained end can pass
                // through several budget screens in turn.
                int FormIdx = (int)ClsExcute.ProcIndex.ConstructionBudget;
                var ConstructionBudget =
                    (FrmConstructionBudget)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                bool ParentEnd = ConstructionBudget.ParentEnd;
                ClsOtherProc.ProcFormClose(FormIdx);
                if (ParentEnd)
                {
                    if (judgmentApprovalScreen())
                    {
                        m_ParentEnd = true; // 連鎖終了
                    }
                    m_CloseingProcessOn = false;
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
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        // 工事台帳コピー-----
        private void FrmNewOrContinueCopyClosed(object sender, FormClosedEventArgs e)
        {
            // Only the copy screen's EndButton decides whether this screen stays open.
            try
            {
                int FormIdx = (int)ClsExcute.ProcIndex.ConstructionCopyList;
                var NewOrContinueCopy =
                    (FrmNewOrContinueCopy)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                // ConstructionCode and NewConstruction are read here but not used further in this
                // method.
                int ConstructionCode = NewOrContinueCopy.ConstructionCode;
                bool NewConstruction = NewOrContinueCopy.NewConstruction;
                // EndButton holds the DialogResult the copy screen recorded. Only
                // DialogResult.Cancel keeps this screen open; None, OK and every other value close
                // it.
                DialogResult EndButton = NewOrContinueCopy.EndButton;
                ClsOtherProc.ProcFormClose(FormIdx);
                // Cancel on the copy screen leaves this screen open. Any other result closes it
                // with m_CloseingProcessOn set true, so FormClosing runs BackProcess.
                if (EndButton == DialogResult.Cancel) return;
                m_CloseingProcessOn = true;
                Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        // 発注入力-----
        private void FrmPurchaseOrderEntryClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The purchase order entry close uses the same chained-end steps as the estimate
                // budget handler.
                int FormIdx = (int)ClsExcute.ProcIndex.PurchaseOrderEntry;
                var PurchaseOrderEntry =
                    (FrmPurchaseOrderEntry)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                bool ParentEnd = PurchaseOrderEntry.ParentEnd;
                ClsOtherProc.ProcFormClose(FormIdx);
                if (ParentEnd)
                {
                    if (judgmentApprovalScreen())
                    {
                        m_ParentEnd = true; // 連鎖終了
                    }
                    m_CloseingProcessOn = false;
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
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        // 発注書印刷-----
        private void FrmPurchaseOrderPrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // A purchase order print close with ParentEnd ends this screen without setting
                // m_ParentEnd.
                int FormIdx = (int)ClsExcute.ProcIndex.PurchaseOrderPrint;
                var PurchaseOrderPrint =
                    (FrmPurchaseOrderPrint)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                bool ParentEnd = PurchaseOrderPrint.ParentEnd;
                ClsOtherProc.ProcFormClose(FormIdx);
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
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
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        // 工事台帳
        private void FrmConstructionLedgerClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The index is ProcIndex.GanttChart to match ProcessExecute_ConstructionLedger,
                // and the cast is to FrmConstructionLedger, the type that launcher creates.
                int FormIdx = (int)ClsExcute.ProcIndex.GanttChart;
                var ConstructionLedger =
                    (FrmConstructionLedger)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                bool ParentEnd = ConstructionLedger.ParentEnd;
                ClsOtherProc.ProcFormClose(FormIdx);
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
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
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        // Ｔ＆Ｐ諸経費
        private void FrmTAndPCostsClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // From T&P costs through request input, every handler uses the same two-way branch
                // with no judgmentApprovalScreen. When ParentEnd is true, this screen closes
                // without BackProcess. When it is false, the menu is refreshed and focus returns
                // here.
                int FormIdx = (int)ClsExcute.ProcIndex.TAndPCosts;
                var TAndPCosts =
                    (FrmTAndPCosts)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                bool ParentEnd = TAndPCosts.ParentEnd;
                ClsOtherProc.ProcFormClose(FormIdx);
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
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
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        // 建設ＤＲ
        private void FrmDRConstructionClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The DR construction launcher passed the construction's person code, but this
                // handler reads nothing from the child except ParentEnd.
                int FormIdx = (int)ClsExcute.ProcIndex.DRConstruction;
                var DRConstruction =
                    (FrmDRConstruction)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                bool ParentEnd = DRConstruction.ParentEnd;
                ClsOtherProc.ProcFormClose(FormIdx);
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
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
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        // 施工経過処理
        private void FrmProceedingsClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int FormIdx = (int)ClsExcute.ProcIndex.Proceedings;
                var Proceedings =
                    (FrmProceedings)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                bool ParentEnd = Proceedings.ParentEnd;
                ClsOtherProc.ProcFormClose(FormIdx);
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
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
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        // 日報作成
        private void FrmDRWorkClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The daily report close reads only ParentEnd from the child.
                int FormIdx = (int)ClsExcute.ProcIndex.DRWork;
                var DRWork =
                    (FrmDRWork)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                bool ParentEnd = DRWork.ParentEnd;
                ClsOtherProc.ProcFormClose(FormIdx);
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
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
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        // 部材予約入力　登録処理
        private void FrmMaterialReserveClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int FormIdx = (int)ClsExcute.ProcIndex.MaterialReserve;
                var FrmMaterialReserve =
                    (FrmMaterialReserveEntry)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                // ParentEnd from the reserve entry form alone decides whether this budget screen
                // ends.
                bool ParentEnd = FrmMaterialReserve.ParentEnd;
                ClsOtherProc.ProcFormClose(FormIdx);
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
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
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        // 部材返品入力　登録処理
        private void FrmMaterialReturnClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The material return close mirrors the reserve handler, using its own slot
                // ProcIndex.MaterialReturn.
                int FormIdx = (int)ClsExcute.ProcIndex.MaterialReturn;
                var FrmMaterialReturn =
                    (FrmMaterialReturnEntry)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                bool ParentEnd = FrmMaterialReturn.ParentEnd;
                ClsOtherProc.ProcFormClose(FormIdx);
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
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
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        // 請求入力
        private void FrmRequestInputClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int FormIdx = (int)ClsExcute.ProcIndex.RequestInput;
                var RequestInput =
                    (FrmRequestInput)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                bool ParentEnd = RequestInput.ParentEnd;
                ClsOtherProc.ProcFormClose(FormIdx);
                if (ParentEnd)
                {
                    m_CloseingProcessOn = false;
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
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        // 請求書印刷
        private void FrmRequestPrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int FormIdx = (int)ClsExcute.ProcIndex.RequestPrint;
                // The cast still runs even though the local is never used. A slot holding another
                // form type throws before ProcFormClose is reached, and the catch logs it.
                var RequestPrint =
                    (FrmRequestPrintSel)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                // The request print and payment screens expose no ParentEnd here, so their close
                // always returns to this screen and never closes it.
                ClsOtherProc.ProcFormClose(FormIdx);
                // The menu is refreshed before Activate, the same order as the non-ending branch
                // of the other handlers.
                UpDateProcessContextMenu(false);
                Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        // 入金確認
        private void FrmPaymentConfirmationClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int FormIdx = (int)ClsExcute.ProcIndex.PaymentConfirmation;
                var SelectPayment =
                    (FrmSelectPayment)
                        ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                // ProcFormClose, the menu refresh and Activate always run here in this order, with
                // no branch.
                ClsOtherProc.ProcFormClose(FormIdx);
                UpDateProcessContextMenu(false);
                Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        #endregion 各画面終了時処理

        #endregion 入力機能関連
        #endregion Private Methods

        #region Public Properties

        /// <summary>
        /// 識別コードプロパティの設定/取得
        /// </summary>
        public int ConstructionCode
        {
            // Every launcher in this class reads m_ConstructionCode, so a value set through this
            // property applies to every screen launched after it.
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }

        /// <summary>
        /// 編集ロックを設定/取得
        /// </summary>
        public bool EditLock
        {
            // m_EditLock goes to every launcher except request print and payment confirmation.
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }

        /// <summary>
        /// 子画面フラグを設定/取得
        /// </summary>
        public bool SubForm
        {
            // m_SubForm is read in two places. In FormClosing, true suppresses BackProcess. In
            // btnEnd_Click, false forces the back-navigation flag on.
            get { return m_SubForm; }
            set { m_SubForm = value; }
        }

        /// <summary>
        /// 親画面終了指示を設定/取得
        /// </summary>
        public bool ParentEnd
        {
            // A closed handler in the parent screen reads this after this screen closes. Within
            // this class it is set to true only when a child asked for a parent end and
            // judgmentApprovalScreen then returned true.
            get { return m_ParentEnd; }
            set { m_ParentEnd = value; }
        }

        /// <summary>
        /// Write-only. The stored value is the index GetTitleString uses into s_GroupTitle.
        /// </summary>
        public int GetTitileParametar
        {
            set { m_GetTitileParametar = value; }
        }

        /// <summary>
        /// タイトル文字列プロパティ
        /// </summary>
        public string GetTitleString
        {
            get
            {
                // m_GetTitileParametar must be a valid index into s_GroupTitle, or this getter
                // throws IndexOutOfRangeException. It can only be set through GetTitileParametar.
                return s_GroupTitle[m_GetTitileParametar];
            }
        }

        #endregion Public Properties

        #region Private Fields

        /// <summary>
        /// Labels for a five-entry row menu: copy, paste, delete one row, insert one row and add
        /// one row.
        /// </summary>
        string[] ContextM = new string[] { "コピー", "貼り付け", "１行削除", "１行挿入", "１行追加" };

        /// <summary>
        /// プロセスコンテキストメニュー
        /// </summary>
        private ContextMenuStrip m_ProcessContextMenuStrip = new ContextMenuStrip();

        /// <summary>
        /// 「済」、「中」表示用
        /// </summary>
        private string[] s_NegoStr = { "", "済", "中" };

        /// <summary>
        /// [ ]内の表示項目の背景色を設定
        /// </summary>
        Color[] m_GridColor = new Color[]
            {
                Color.FromArgb(255, 255, 192),
                Color.FromArgb(255, 224, 192)
            };

        /// <summary>
        /// 初期化処理を通るフォームロードの最初
        /// </summary>
        bool m_bInitFlg = true;

        /// <summary>
        /// 発注入力への移動に利用
        /// </summary>
        bool m_CloseingProcessOn = true;

        /// <summary>
        /// 諸経費一覧
        /// </summary>
        ArrayList m_ExpensesList = new ArrayList();

        /// <summary>
        /// 工事基本情報
        /// </summary>
        ConstructionBaseInfo m_ConstructionBaseInfo = new ConstructionBaseInfo();

        /// <summary>
        /// 親工事情報
        /// </summary>
        ConstructionBaseInfo m_ParentBaseInfo = new ConstructionBaseInfo();

        /// <summary>
        /// 共通入力処理
        /// </summary>
        ClsCommonCosts m_CommonCosts = new ClsCommonCosts();

        /// <summary>
        /// A second ContextMenuStrip, separate from m_ProcessContextMenuStrip. It is created with
        /// the form and so is never null when a handler runs.
        /// </summary>
        private ContextMenuStrip m_ExecMenuStrip = new ContextMenuStrip();

        /// <summary>
        /// 申請ボタンのPnlリスト化
        /// </summary>
        private System.Collections.Generic.List<Panel> m_ApplPnlList = new System.Collections.Generic.List<Panel>();

        /// <summary>
        /// -1 marks these values as not yet recorded.
        /// </summary>
        private int m_BeforeColumnCount = -1;
        /// <summary>
        /// Starts at -1 like m_BeforeColumnCount, so a recorded row count of 0 can be told apart
        /// from no count recorded yet.
        /// </summary>
        private int m_BeforeRowCount = -1;
        /// <summary>
        /// Also starts at -1. Grid rows are numbered from 0, so -1 cannot be mistaken for a real
        /// row position.
        /// </summary>
        private int m_BeforeGridRow = -1;
        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmConstructionBudget()
        {
            // InitializeComponent creates the designer controls. The handlers in this class rely
            // on those controls existing, so it stays the constructor's only step.
            InitializeComponent();
        }

        ~FrmConstructionBudget()
        {
            try
            {
                // Runs on the finalizer thread during garbage collection.
                GC.Collect();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        #endregion Constructors

        #region Event Handlers

        /// <summary>
        /// 画面が閉じるときに呼ばれます
        /// </summary>
        private void FrmConstructionBudget_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing order: confirm unsaved changes, clear the back-navigation flag for a sub
            // form, run TerminatingProcess, close the authorizer list, then go back only if
            // m_CloseingProcessOn is still true.
            try
            {
                // If the user answers No, e.Cancel stops the close and the return skips
                // TerminatingProcess and BackProcess. The screen then stays open exactly as it
                // was.
                if (m_bChengeAns)
                {
                    // The prompt appears only when m_bChengeAns is true. A close with no pending
                    // changes goes straight on to the sub-form and termination steps.
                    const string Message = "データに変更があります、登録せずに終了してよろしいでしょうか？";
                    const string Caption = "終了確認";
                    // The box is modal and offers only Yes and No, so any answer other than No
                    // lets the close continue.
                    if (MessageBox.Show(
                        Message, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                            DialogResult.No)
                    {
                        // When the close is cancelled, any m_CloseingProcessOn or m_ParentEnd
                        // value that a child-closed handler set before calling Close stays as it
                        // was.
                        e.Cancel = true;
                        return;
                    }
                }

                // A screen opened as a sub form never calls ClsExcute.BackProcess on close,
                // whatever the flag held before.
                if (m_SubForm)
                {
                    m_CloseingProcessOn = false;
                }
                // TerminatingProcess runs before the authorizer list is closed and before
                // BackProcess, and only after the prompt has let the close go ahead.
                TerminatingProcess();
                // The null check relies on FrmApprovalAuthorizerList_FormClosed, which clears
                // m_frmAuthorizerList after disposing it. When the list has already closed that
                // way, this step does nothing.
                if (m_frmAuthorizerList != null)
                {
                    // 承認書出力画面が起動されていたら、それを強制的に閉じる
                    m_frmAuthorizerList.Close();
                }
                // Each child-closed handler sets this flag before calling Close. False means this
                // screen closes without going back, and true means it returns through
                // ClsExcute.BackProcess.
                if (m_CloseingProcessOn)
                {
                    // Sub forms and every path where a child handler cleared the flag skip this
                    // call. A plain top-level close keeps the starting value true and goes back.
                    ClsExcute.BackProcess();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 終了ボタンが押されたときの処理
        /// </summary>
        private void btnEnd_Click(System.Object sender, System.EventArgs e)
        {
            // A top-level screen always goes back on the end button. A sub form keeps its current
            // flag, and FormClosing clears that flag anyway.
            if (!m_SubForm)
            {
                m_CloseingProcessOn = true;
            }
            // Close raises FormClosing, and the unsaved-changes prompt there can still cancel it.
            Close();
        }

        /// <summary>
        /// キーが押されたときの処理
        /// </summary>
        private void FrmConstructionBudget_KeyDown(object sender, KeyEventArgs e)
        {
        }


        /// <summary>
        /// フォームがロードされるときのイベント
        /// </summary>
        private void FrmConstructionBudget_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 画面サイズが変更（全画面）した時の処理
        /// </summary>
        private void FrmConstructionBudget_SizeChanged(object sender, EventArgs e)
        {
            // A minimized window is skipped, so cell sizes are not recalculated for it. Maximized
            // passes false and Normal passes true.
            if (WindowState != FormWindowState.Minimized)
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    CellSizeChangesWhenChangingScreenSize(false);
                }
                else if (WindowState == FormWindowState.Normal)
                {
                    CellSizeChangesWhenChangingScreenSize(true);
                }
            }
        }

        /// <summary>
        /// フォームが表示されたときに呼ばれます
        /// フォームのLoad後にオープンに伴いロードされた部材情報などを利用を始める
        /// </summary>
        private async void FrmConstructionBudget_Shown(object sender, EventArgs e)
        {
            try
            {
                // The 500 ms delay lets the Shown message return before InitFormLoad runs. The
                // handler is async void, so exceptions are caught here; nothing else would observe
                // them.
                await Task.Delay(500);
                // The await resumes on the UI thread through the Windows Forms synchronization
                // context, so InitFormLoad can use the controls directly.
                InitFormLoad();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Runs when the approval authorizer list closes. Read ExecApprovalScreen before Dispose,
        /// because the form is released and the field cleared right after; this screen closes only
        /// when that flag is true.
        /// </summary>
        private void FrmApprovalAuthorizerList_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Activate comes first, so this screen is in front whether it stays open or closes
                // below.
                Activate();
                bool isExecApprovalScreen = m_frmAuthorizerList.ExecApprovalScreen;

                // Clearing m_frmAuthorizerList here keeps FormClosing from calling Close on a
                // disposed form, since FormClosing only checks the field for null.
                m_frmAuthorizerList.Dispose();
                m_frmAuthorizerList = null;

                // If the list closed without ExecApprovalScreen set, this screen stays open and
                // keeps focus.
                if (!isExecApprovalScreen) return;

                // 閉じていいパターンはここに入る
                m_CloseingProcessOn = false;

                // With m_CloseingProcessOn false, FormClosing runs TerminatingProcess but not
                // BackProcess, and it finds m_frmAuthorizerList already null. The unsaved-changes
                // prompt can still cancel this close.
                Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        #endregion Event Handlers
    }
}
