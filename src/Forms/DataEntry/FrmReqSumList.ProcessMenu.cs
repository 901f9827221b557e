/*
 * Runs the process menu of the request summary list form. It adds menu items, opens each process
 * screen as a sub form held in a fixed slot of the shared ClsExcute.SubFormHandleList, and reacts
 * when that sub form closes. Each ProcessExecute handler reuses the form already in its slot or
 * creates one. It attaches the Closed handler that reads the same slot and hands the form to a
 * ClsOtherProc launcher with the construction code and s_CurrentProcessNo. Each Closed handler
 * copies the sub form's flags, releases the slot through ProcFormClose, then either closes this
 * form or reactivates it. Every method catches and logs its own exceptions.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO.Compression;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 要求書印刷一覧フォームクラス
    /// </summary>
    public partial class FrmReqSumList : Form
    {
        /// <summary>
        /// プロセス管理ツールメニュー項目作成
        /// </summary>
        /// <param name="strEventName"></param>
        /// <param name="eventHandler"></param>
        /// <param name="tsi"></param>
        /// <param name="bFirst"></param>
        private void SetDropDownItems(string strEventName, EventHandler eventHandler, ref ToolStripMenuItem tsi, ref bool bFirst)
        {
            // bFirst records whether an item has already been added to tsi, and the caller's
            // variable keeps that state between calls through ref. Starting with bFirst false,
            // three calls give item, separator, item, separator, item. So the first entry has no
            // separator before it and each later entry gets one.
            try
            {
                if (bFirst)
                {
                    // The tool strip turns the text "-" into a separator rather than a clickable
                    // item.
                    tsi.DropDownItems.Add("-");
                }
                // The new item shows strEventName with no image and runs eventHandler when
                // clicked; the handler needs the (object, EventArgs) shape that the
                // ProcessExecute_ methods below have.
                ToolStripItem tsi2 = new ToolStripMenuItem(strEventName, null, eventHandler);
                tsi.DropDownItems.Add(tsi2);
                // The flag is set only after the item is in place, so a failing Add leaves it
                // unchanged. A failure on the second Add can leave a separator with no item after
                // it, and the catch only logs.
                bFirst = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 処理終了
        /// </summary>
        private void TerminatingProcess()
        {
            // Walks every slot of the shared sub form list and acts only on entries registered
            // under this form's process number; entries of other process numbers are left alone.
            try
            {
                for (int i = 0; i < ClsExcute.SubFormHandleList.Length; i++)
                {
                    PreserveSubFormHandle psfh = ClsExcute.SubFormHandleList[i];
                    if (psfh.ProcessNo == s_CurrentProcessNo)
                    {
                        if (psfh.SubFormHandle != null)
                        {
                            // The slot whose index equals s_CurrentProcessNo is only emptied, with
                            // its handle set to null and ProcessNo to 0, and no Close call is made
                            // on it.
                            if (i == s_CurrentProcessNo)
                            {
                                psfh.SubFormHandle = null;
                                psfh.ProcessNo = 0;
                            }
                            else
                            {
                                // Every other matching slot has its form closed first and is then
                                // released with ProcFormClose(i).
                                psfh.SubFormHandle.Close();
                                ClsOtherProc.ProcFormClose(i);
                            }
                        }
                    }                    
                }
            }
            catch (Exception ex)
            {
                // An exception in any slot ends the loop, so the slots after it are not visited;
                // the error is only logged.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 見積品(材工合) 承認画面判定
        /// </summary>
        /// <returns></returns>
        private bool judgmentApprovalScreen()
        {
            try
            {
                // An empty ProcControlPara gives false before any indexing is tried.
                if(ClsExcute.ProcControlPara.Count < 1)
                {
                    return false;
                }
                // True only when the entry at the current process point has ProcNo 205. For
                // example, with three entries and GetNowProcessPoint() returning 1, the second
                // entry decides. A point outside the list throws and lands in the catch.
                if(ClsExcute.ProcControlPara[ClsExcute.GetNowProcessPoint()].ProcNo == 205)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // Any failure counts as not the approval screen, so the Closed handlers that call
                // this then skip setting m_ParentEnd.
                return false;
            }
        }

        #region プロセスメニュークリック時

        /// <summary>
        /// メイン・メニュー画面
        /// </summary>
        private void ProcessExecute_MainMenu(object sender, EventArgs e)
        {
            try
            {
                // The main menu is launched first; this form is closed afterwards in the finally
                // block.
                ClsOtherProc.ProcExec_MainMenu();
                // The return still runs the finally block, so the close steps happen after both a
                // successful and a failed launch.
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Both flags are set before Close(), so they are already in place when this form's
                // own closing events run during that call.
                m_ParentEnd = true;
                m_CloseingProcessOn = false;
                Close();
            }
        }

        /// <summary>
        /// 用途連結チェック処理
        /// </summary>
        /// <returns></returns>
        private bool CheckconstrLink()
        {
            try
            {

                // Linked when either TyingFlg or JoinFlg is non-zero. For example, TyingFlg 0 and
                // JoinFlg 2 give true, and both 0 give false.
                bool bLink = false;

                if (m_ConstructionBaseInfo.TyingFlg != 0
                 || m_ConstructionBaseInfo.JoinFlg != 0)
                {
                    bLink = true;
                }

                return bLink;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // If m_ConstructionBaseInfo is null, the member access throws and the method
                // reports false, meaning not linked.
                return false;
            }
        }
        /// <summary>
        /// 工事基本情報
        /// </summary>
        private void ProcessExecute_ConstructionBaseInfo(object sender, EventArgs e)
        {
            try
            {
                // Slot 2 of SubFormHandleList belongs to this screen, and
                // FrmConstructionBaseInfoClosed reads the same index, so both numbers must change
                // together.
                int nProc = 2;
                // The slot content is cast to this screen's type. A form of another type in the
                // slot throws InvalidCastException, which the catch logs without opening anything.
                var frm = (FrmConstructionBaseInfo)ClsExcute.SubFormHandleList[nProc].SubFormHandle;
                if (frm != null)
                {
                    // At most one instance per slot: a form already open is brought to the front
                    // instead of a second one being created.
                    frm.Activate();
                    return;
                }
                // 用途連結の判定
                bool constrLink = CheckconstrLink();

                frm = new FrmConstructionBaseInfo();
                // The Closed handler is attached before the form goes to the launcher, so it is in
                // place whatever the launcher then does with the form.
                frm.FormClosed += FrmConstructionBaseInfoClosed;

                // frm is passed by ref, so the launcher may keep or reassign the instance. The
                // construction code, link flag, current process number, edit lock and this form go
                // along with it.
                ClsOtherProc.ProcExec_ConstructionBaseInfo(ref frm, m_ConstructionCode,
                                                           constrLink, s_CurrentProcessNo,
                                                           m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 見積品入力
        /// </summary>
        private void ProcessExecute_EstimateInput(object sender, EventArgs e)
        {
            try
            {
                // Same reuse-or-create flow as the base info screen, using slot 3, which
                // FrmEstimateInputClosed also reads.
                int nProc = 3;
                var frm = (FrmEstimateInput)ClsExcute.SubFormHandleList[nProc].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                // 用途連結の判定
                bool constrLink = CheckconstrLink();

                frm = new FrmEstimateInput();
                frm.FormClosed += FrmEstimateInputClosed;

                ClsOtherProc.ProcExec_EstimateInput(ref frm, m_ConstructionCode,
                                                    constrLink, s_CurrentProcessNo,
                                                    m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 見積書作成
        /// </summary>
        private void ProcessExecute_EstimatePrint(object sender, EventArgs e)
        {
            try
            {
                // Slot 4, read again by FrmEstimatePrintClosed.
                int nProc = 4;
                var frm = (FrmEstimatePrint)ClsExcute.SubFormHandleList[nProc].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                // 用途連結の判定
                bool constrLink = CheckconstrLink();

                frm = new FrmEstimatePrint();
                frm.FormClosed += FrmEstimatePrintClosed;

                ClsOtherProc.ProcExec_EstimatePrint(ref frm, m_ConstructionCode,
                                                    constrLink, s_CurrentProcessNo,
                                                    m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 見積品予算転記
        /// </summary>
        private void ProcessExecute_EstimateBudget(object sender, EventArgs e)
        {
            try
            {
                // Slot 5, read again by FrmEstimateBudgetClosed.
                int nProc = 5;
                var frm = (FrmEstimateBudget)ClsExcute.SubFormHandleList[nProc].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                // 用途連結の判定
                bool constrLink = CheckconstrLink();

                frm = new FrmEstimateBudget();
                frm.FormClosed += FrmEstimateBudgetClosed;

                ClsOtherProc.ProcExec_EstimateBudget(ref frm, m_ConstructionCode,
                                                    constrLink, s_CurrentProcessNo,
                                                    m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事予算立案
        /// </summary>
        private void ProcessExecute_ConstructionBudget(object sender, EventArgs e)
        {
            try
            {
                // Slot 6, read again by FrmConstructionBudgetClosed.
                int nProc = 6;
                var frm = (FrmConstructionBudget)ClsExcute.SubFormHandleList[nProc].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                // 用途連結の判定
                bool constrLink = CheckconstrLink();

                frm = new FrmConstructionBudget();
                frm.FormClosed += FrmConstructionBudgetClosed;

                ClsOtherProc.ProcExec_ConstructionBudget(ref frm, m_ConstructionCode,
                                                    constrLink, s_CurrentProcessNo,
                                                    m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事台帳
        /// </summary>
        private void ProcessExecute_ConstructionCopyList(object sender, EventArgs e)
        {
            try
            {
                // Slot 8 holds a FrmNewOrContinueCopy. Its Closed handler closes this form for any
                // result other than Cancel.
                int nProc = 8;
                var frm = (FrmNewOrContinueCopy)ClsExcute.SubFormHandleList[nProc].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                // 用途連結の判定
                bool constrLink = CheckconstrLink();

                frm = new FrmNewOrContinueCopy();
                frm.FormClosed += FrmNewOrContinueCopyClosed;

                ClsOtherProc.ProcExec_ConstructionCopyList(ref frm, m_ConstructionCode,
                                                    constrLink, s_CurrentProcessNo,
                                                    m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 見積品発注入力
        /// </summary>
        private void ProcessExecute_PurchaseOrderEntry(object sender, EventArgs e)
        {
            try
            {
                // Slot 9, read again by FrmPurchaseOrderEntryClosed.
                int nProc = 9;
                var frm = (FrmPurchaseOrderEntry)ClsExcute.SubFormHandleList[nProc].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                // 用途連結の判定
                bool constrLink = CheckconstrLink();

                frm = new FrmPurchaseOrderEntry();
                frm.FormClosed += FrmPurchaseOrderEntryClosed;

                ClsOtherProc.ProcExec_PurchaseOrderEntry(ref frm, m_ConstructionCode,
                                                    constrLink, s_CurrentProcessNo,
                                                    m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 見積発注書作成
        /// </summary>
        private void ProcessExecute_PurchaseOrderPrint(object sender, EventArgs e)
        {
            try
            {
                // Slot 10, read again by FrmPurchaseOrderPrintClosed.
                int nProc = 10;
                var frm = (FrmPurchaseOrderPrint)ClsExcute.SubFormHandleList[nProc].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                // 用途連結の判定
                bool constrLink = CheckconstrLink();

                frm = new FrmPurchaseOrderPrint();
                frm.FormClosed += FrmPurchaseOrderPrintClosed;

                ClsOtherProc.ProcExec_PurchaseOrderPrint(ref frm, m_ConstructionCode,
                                                    constrLink, s_CurrentProcessNo,
                                                    m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事台帳確認
        /// </summary>
        private void ProcessExecute_ConstructionLedger(object sender, EventArgs e)
        {
            try
            {
                // Slot 13. From here on, no link check is made and the launchers take no link
                // flag.
                int nProc = 13;
                var frm = (FrmConstructionLedger)ClsExcute.SubFormHandleList[nProc].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                frm = new FrmConstructionLedger();
                frm.FormClosed += FrmConstructionLedgerClosed;

                ClsOtherProc.ProcExec_ConstructionLedger(ref frm, m_ConstructionCode,
                                                         s_CurrentProcessNo,
                                                         m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事報告書入力
        /// </summary>
        private void ProcessExecute_TAndPCosts(object sender, EventArgs e)
        {
            try
            {
                // Slot 14, read again by FrmTAndPCostsClosed.
                int nProc = 14;
                var frm = (FrmTAndPCosts)ClsExcute.SubFormHandleList[nProc].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                frm = new FrmTAndPCosts();
                frm.FormClosed += FrmTAndPCostsClosed;

                // The department and person codes come from the logged-in user, not from the
                // construction record.
                var iDepartCode = CommonMotions.LoginUserData.DepartmentCode;
                var iPersonCode = CommonMotions.LoginUserData.PersonCode;

                ClsOtherProc.ProcExec_TAndPCosts(ref frm, m_ConstructionCode,
                                                        iDepartCode, iPersonCode,
                                                        s_CurrentProcessNo,
                                                        m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }


        //工事報告書入力から実行
        private void ProcessExecute_DRConstruction(object sender, EventArgs e)
        {
            try
            {
                // Slot 16, read again by FrmDRConstructionClosed.
                int nProc = 16;
                var frm = (FrmDRConstruction)ClsExcute.SubFormHandleList[nProc].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                frm = new FrmDRConstruction();
                frm.FormClosed += FrmDRConstructionClosed;

                // The person code comes from the loaded construction base info. If that is null,
                // the access throws after the new form was created and its handler attached, so
                // the form is never launched and the catch only logs.
                var iConstructionPersonCode = m_ConstructionBaseInfo.ConstructionPersonCode;

                ClsOtherProc.ProcExec_DRConstruction(ref frm, m_ConstructionCode,
                                                      s_CurrentProcessNo,
                                                      iConstructionPersonCode, 
                                                      m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工程表入力のクリック実行
        /// </summary>
        private void ProcessExecute_Proceedings(object sender, EventArgs e)
        {
            try
            {
                // Slot 17, read again by FrmProceedingsClosed.
                int nProc = 17;
                var frm = (FrmProceedings)ClsExcute.SubFormHandleList[nProc].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                frm = new FrmProceedings();
                frm.FormClosed += FrmProceedingsClosed;

                // As for slot 16, the construction's own person code is passed rather than the
                // logged-in user's.
                var iConstructionPersonCode = m_ConstructionBaseInfo.ConstructionPersonCode;

                ClsOtherProc.ProcExec_Proceedings(ref frm, m_ConstructionCode,
                                                      s_CurrentProcessNo,
                                                      iConstructionPersonCode,
                                                      m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事日報入力の実行
        /// </summary>
        private void ProcessExecute_DRWork(object sender, EventArgs e)
        {
            try
            {
                // Slot 18, read again by FrmDRWorkClosed.
                int nProc = 18;
                var frm = (FrmDRWork)ClsExcute.SubFormHandleList[nProc].SubFormHandle;
                
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmDRWork();
                frm.FormClosed += FrmDRWorkClosed;

                int iDepartCode = CommonMotions.LoginUserData.DepartmentCode;
                int iPersonCode = CommonMotions.LoginUserData.PersonCode;

                // This launcher gets neither the construction code nor a user code, only the
                // process number, the edit lock and this form.
                ClsOtherProc.ProcExec_DRWork(ref frm, s_CurrentProcessNo,
                                                      m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 材料入庫の実行
        /// </summary>
        private void ProcessExecute_MaterialReserve(object sender, EventArgs e)
        {
            try
            {
                // Slot 26, read again by FrmMaterialReserveClosed.
                int nProc = 26;
                var frm = (FrmMaterialReserveEntry)ClsExcute.SubFormHandleList[nProc].SubFormHandle;
                
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmMaterialReserveEntry();
                frm.FormClosed += FrmMaterialReserveClosed;                

                ClsOtherProc.ProcExec_MaterialReserve(ref frm, m_ConstructionCode,                                                      
                                                      s_CurrentProcessNo,                                                      
                                                      m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 材料返品の実行
        /// </summary>
        private void ProcessExecute_MaterialReturn(object sender, EventArgs e)
        {
            try
            {
                // Slot 27, read again by FrmMaterialReturnClosed.
                int nProc = 27;
                var frm = (FrmMaterialReturnEntry)ClsExcute.SubFormHandleList[nProc].SubFormHandle;

                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmMaterialReturnEntry();
                frm.FormClosed += FrmMaterialReturnClosed;

                ClsOtherProc.ProcExec_MaterialReturn(ref frm, m_ConstructionCode,
                                                      s_CurrentProcessNo,
                                                      m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 要求入力（処理実行）
        /// </summary>
        private void ProcessExecute_RequestInput(object sender, EventArgs e)
        {
            try
            {

                // Slot 31, read again by FrmRequestInputClosed.
                var iProcessNo = 31;
                var frm = (FrmRequestInput)ClsExcute.SubFormHandleList[iProcessNo].SubFormHandle;

                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmRequestInput();
                frm.FormClosed += FrmRequestInputClosed;

                

                ClsOtherProc.ProcExec_RequestInput(ref frm, m_ConstructionCode, 
                                                            s_CurrentProcessNo, 
                                                            m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 要求書印刷（処理実行）
        /// </summary>
        private void ProcessExecute_RequestPrint(object sender, EventArgs e)
        {
            try
            {
                // Slot 32; the form type kept here is FrmRequestPrintSel.
                var iProcessNo = 32;
                var frm = (FrmRequestPrintSel)ClsExcute.SubFormHandleList[iProcessNo].SubFormHandle;

                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                frm = new FrmRequestPrintSel();
                frm.FormClosed += FrmRequestPrintClosed;


                // No edit lock is passed to this launcher.
                ClsOtherProc.ProcExec_RequestPrint(ref frm, m_ConstructionCode,
                                                            s_CurrentProcessNo, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 支払い関連(処理実行)
        /// </summary>
        private void ProcessExecute_PaymentConfirmation(object sender, EventArgs e)
        {
            try
            {
                // Slot 30. As with the request print, the launcher gets no edit lock.
                int nProc = 30;
                var frm = (FrmSelectPayment)ClsExcute.SubFormHandleList[nProc].SubFormHandle;
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }
                frm = new FrmSelectPayment();
                frm.FormClosed += FrmPaymentConfirmationClosed;

                ClsOtherProc.ProcExec_PaymentConfirmation(ref frm, m_ConstructionCode, s_CurrentProcessNo, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }


        #endregion

        #region Close処理

        /// <summary>
        /// 工事基本情報
        /// </summary>
        private void FrmConstructionBaseInfoClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Reads slot 2, the same index that ProcessExecute_ConstructionBaseInfo fills.
                int nProc = 2;

                // The form is taken from the slot rather than from sender. An empty slot makes the
                // next line throw, and the catch then only logs, leaving this form neither closed
                // nor activated.
                FrmConstructionBaseInfo frm = (FrmConstructionBaseInfo)ClsExcute.SubFormHandleList[nProc].SubFormHandle;

                // Both flags are copied before ProcFormClose(nProc) runs, and everything after
                // that call uses only these local copies.
                bool bParentEnd = frm.ParentEnd;
                bool bDataChenge = frm.DataChenge;

                ClsOtherProc.ProcFormClose(nProc);
                // When the sub form asks for its parent to end, m_CloseingProcessOn is cleared and
                // this form closes.
                if (bParentEnd)
                {
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    Activate();
                    // After a change in the base info, the construction data is reloaded first and
                    // the title is set up afterwards. Without a change, the form is only
                    // activated. Unlike the other handlers, this one does not rebuild the process
                    // context menu.
                    if (bDataChenge)
                    {
                        // 工事基本情報の取得
                        GetBaseInfoData();

                        //初期表示処理
                        InitFormTitleSet();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 見積品入力画面Closedイベント
        /// </summary>
        private void FrmEstimateInputClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int nProc = 3;

                // Same order for slot 3: copy the flag, release the slot, then close or
                // reactivate.
                FrmEstimateInput frm = (FrmEstimateInput)ClsExcute.SubFormHandleList[nProc].SubFormHandle;

                bool bParentEnd = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(nProc);

                if (bParentEnd)
                {
                    //見積品(材工合) 承認画面の場合
                    if (judgmentApprovalScreen())
                    {
                        // If the current process entry is the ProcNo 205 screen, m_ParentEnd is
                        // set too before closing. The same check appears in the handlers for slots
                        // 5, 6 and 9.
                        m_ParentEnd = true;
                    }
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    // On the stay-open path, the process context menu is rebuilt with false before
                    // this form is brought back to the front.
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
        /// 見積書作成画面Closedイベント
        /// </summary>
        private void FrmEstimatePrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 4 has no approval check, so ParentEnd only closes this form.
                int nProc = 4;

                FrmEstimatePrint frm = (FrmEstimatePrint)ClsExcute.SubFormHandleList[nProc].SubFormHandle;

                bool bParentEnd = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(nProc);

                if (bParentEnd)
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
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// 見積品転記画面(見積)Closedイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmEstimateBudgetClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 5, with the same approval check as slot 3.
                int nProc = 5;

                FrmEstimateBudget frm = (FrmEstimateBudget)ClsExcute.SubFormHandleList[nProc].SubFormHandle;

                bool bParentEnd = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(nProc);

                if (bParentEnd)
                {
                    //見積品(材工合) 承認画面の場合
                    if (judgmentApprovalScreen())
                    {
                        m_ParentEnd = true;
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
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// 工事予算立案画面(予算)Closedイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void FrmConstructionBudgetClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 6, with the approval check.
                int nProc = 6;

                FrmConstructionBudget frm = (FrmConstructionBudget)ClsExcute.SubFormHandleList[nProc].SubFormHandle;

                bool bParentEnd = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(nProc);

                if (bParentEnd)
                {
                    //見積品(材工合) 承認画面の場合
                    if (judgmentApprovalScreen())
                    {
                        m_ParentEnd = true;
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
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// 新規登録か継続の選択
        /// </summary>
        private void FrmNewOrContinueCopyClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 8, the new-or-continue copy screen.
                int nProc = 8;

                FrmNewOrContinueCopy frm = (FrmNewOrContinueCopy)ClsExcute.SubFormHandleList[nProc].SubFormHandle;

                var iConstructionCode = frm.ConstructionCode;
                var iNewOrContinue = frm.NewConstruction;

                // The sub form's EndButton result is copied before the slot is released.
                DialogResult rslt = frm.EndButton;

                ClsOtherProc.ProcFormClose(nProc);

                //------------- 警告のCANCELの場合、何もしない ---------------
                if (rslt == DialogResult.Cancel)
                {
                    // On Cancel this form stays as it is: no close, no activation and no menu
                    // rebuild.
                    return;
                }
                else
                {
                    //------------- 新規登録の場合、工事情報画面へ移行 ---------------
                    m_CloseingProcessOn = true;
                    // Any other result closes this form. Here m_CloseingProcessOn is set to true,
                    // whereas every other Closed handler and the main menu handler clear it before
                    // Close().
                    Close();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }


        /// <summary>
        /// 見積品発注入力画面Closedイベント
        /// </summary>
        private void FrmPurchaseOrderEntryClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 9, with the approval check.
                int nProc = 9;

                FrmPurchaseOrderEntry frm = (FrmPurchaseOrderEntry)ClsExcute.SubFormHandleList[nProc].SubFormHandle;

                bool bParentEnd = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(nProc);

                if (bParentEnd)
                {
                    //見積品(材工合) 承認画面の場合
                    if (judgmentApprovalScreen())
                    {
                        m_ParentEnd = true;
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
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// 見積発注書作成を閉じる
        /// </summary>
        private void FrmPurchaseOrderPrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 10, with no approval check.
                int nProc = 10;

                FrmPurchaseOrderPrint frm = (FrmPurchaseOrderPrint)ClsExcute.SubFormHandleList[nProc].SubFormHandle;

                bool bParentEnd = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(nProc);

                if (bParentEnd)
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
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// 工事台帳確認画面Closedイベント
        /// </summary>
        private void FrmConstructionLedgerClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 13; this and the handlers below follow the plain pattern of close on
                // ParentEnd, otherwise rebuild the menu and activate.
                int nProc = 13;

                FrmConstructionLedger frm = (FrmConstructionLedger)ClsExcute.SubFormHandleList[nProc].SubFormHandle;

                bool bParentEnd = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(nProc);

                if (bParentEnd)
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
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// 報告書入力隠しを閉じる
        /// </summary>
        private void FrmTAndPCostsClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 14.
                int nProc = 14;

                FrmTAndPCosts frm = (FrmTAndPCosts)ClsExcute.SubFormHandleList[nProc].SubFormHandle;

                bool bParentEnd = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(nProc);

                if (bParentEnd)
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
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// 工事報告書入力を閉じる
        /// </summary>
        private void FrmDRConstructionClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 16.
                int nProc = 16;

                FrmDRConstruction frm = (FrmDRConstruction)ClsExcute.SubFormHandleList[nProc].SubFormHandle;

                bool bParentEnd = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(nProc);

                if (bParentEnd)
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
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// 工程表入力を閉じる
        /// </summary>
        private void FrmProceedingsClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 17.
                int nProc = 17;

                FrmProceedings frm = (FrmProceedings)ClsExcute.SubFormHandleList[nProc].SubFormHandle;

                bool bParentEnd = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(nProc);

                if (bParentEnd)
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
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// 工事日報入力を閉じる
        /// </summary>
        private void FrmDRWorkClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 18.
                int nProc = 18;

                FrmDRWork frm = (FrmDRWork)ClsExcute.SubFormHandleList[nProc].SubFormHandle;

                bool bParentEnd = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(nProc);

                if (bParentEnd)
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
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// 材料入庫を閉じる
        /// </summary>
        private void FrmMaterialReserveClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 26.
                int nProc = 26;

                FrmMaterialReserveEntry frm = (FrmMaterialReserveEntry)ClsExcute.SubFormHandleList[nProc].SubFormHandle;

                bool bParentEnd = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(nProc);

                if (bParentEnd)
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
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 材料返品を閉じる
        /// </summary>
        private void FrmMaterialReturnClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 27.
                int nProc = 27;

                FrmMaterialReturnEntry frm = (FrmMaterialReturnEntry)ClsExcute.SubFormHandleList[nProc].SubFormHandle;

                bool bParentEnd = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(nProc);

                if (bParentEnd)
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
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 要求入力を閉じる
        /// </summary>
        private void FrmRequestInputClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 31, the one that ProcessExecute_RequestInput fills.
                var iProcessNo = 31;

                var frm = (FrmRequestInput)ClsExcute.SubFormHandleList[iProcessNo].SubFormHandle;

                bool bParentEnd = frm.ParentEnd;

                ClsOtherProc.ProcFormClose(iProcessNo);

                if (bParentEnd)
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
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion

    }
}
