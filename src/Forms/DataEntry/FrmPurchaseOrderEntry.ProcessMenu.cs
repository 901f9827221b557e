/*
 * Builds the right-click process menu for the purchase-order entry form and handles moving from it
 * to other process screens. UpDateProcessContextMenu asks ClsProcessExist for the process list of
 * this form's construction code. It sorts the allowed entries into three group submenus, each item
 * wired to a ProcessExecute_ handler. Each handler either activates the form already held in
 * ClsExcute.SubFormHandleList at its process number, or creates a new one, hooks a matching Closed
 * handler and passes it to ClsOtherProc with the construction code, current process number, edit
 * lock and this form. The Closed handlers read the child's flags from the same list slot, call
 * ProcFormClose, and then either close this form or rebuild the menu and reactivate it. Every
 * method catches its own exceptions and logs them with CommonMotions.GetMethodName(1), so nothing
 * propagates back into WinForms event dispatch.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using log4net;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 工程情報入力画面　業務
    /// </summary>
    public partial class FrmPurchaseOrderEntry : Form
    {
        #region プライベートメソッド

        /// <summary>
        /// グループメニュー作成
        /// </summary>
        /// <param name="bSubForm"></param>
        void CreateProcessContextMenu(bool bSubForm)
        {
            try
            {
                // Passes the flag straight to the update routine. That routine clears the strip
                // before adding items, so the first build and every later rebuild follow the same
                // code path and never append duplicates.
                UpDateProcessContextMenu(bSubForm);
            }
            catch (Exception e)
            {
                // A failure is logged and swallowed here, so the form still opens, possibly with
                // an empty or partly built menu.
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 工程メニュー更新
        /// </summary>
        /// <param name="bSubForm"></param>
        void UpDateProcessContextMenu(bool bSubForm = false)
        {
            try
            {
                // The list is filled through the ref parameter as pairs of process number (Key)
                // and menu text (Value). Keys drive the switch below, and values become the
                // visible item labels.
                var lstItems = new List<KeyValuePair<int, string>>();
                // The construction code is assigned on ClsProcessExist before GetProcessList runs,
                // so that call can see this form's construction; the current process number is
                // passed along with it.
                ClsProcessExist.ConstructionCode = m_ConstructionCode;
                ClsProcessExist.GetProcessList(ref lstItems, s_CurrentProcessNo);

                //コンテクストメニューストリップ作成
                m_ProcessContextMenuStrip.Items.Clear();

                // The return-to-menu entry is always the first top-level item, and it is added
                // regardless of what the process list contains.
                m_ProcessContextMenuStrip.Items.Add(new ToolStripMenuItem(@"メニューへ戻る", null, ProcessExecute_MainMenu));

                // The three group headers are added unconditionally, before any children are
                // known. A group whose processes are all filtered out still shows as a header with
                // an empty drop-down.
                var order = new ToolStripMenuItem { Text = @"受注管理" };
                m_ProcessContextMenuStrip.Items.Add(order);
                var construction = new ToolStripMenuItem { Text = @"施工管理" };
                m_ProcessContextMenuStrip.Items.Add(construction);
                var work = new ToolStripMenuItem { Text = @"業務管理" };
                m_ProcessContextMenuStrip.Items.Add(work);

                // Holds one flag per group: index 0 for the order group, 1 for the construction
                // group and 2 for the work group. Each starts false, and SetDropDownItems sets it
                // true after the first child is added, so later children in that group get a
                // separator first.
                var bFirst = new bool[3];

                //オリジナルのメニューを作成
                //0番の「業務一覧」を除いて
                for (var i = 1; i < lstItems.Count; ++i)
                {
                    // The loop starts at index 1 and skips position 0 of the list by position, not
                    // by key. Entries are then dropped if they are the current process or if
                    // ClsExcute.GetImplementationProcess returns false for them.
                    var item = lstItems[i];
                    //現在の工程のメニューは除く
                    //実装されているメニューは除く
                    if (item.Key != s_CurrentProcessNo && ClsExcute.GetImplementationProcess(item.Key))
                    {
                        // Maps each process number to its handler and group; keys with no case
                        // here add nothing. Example: with list entries at indexes 1 to 3 keyed 3,
                        // 9 and 13, current process 9 and all three implemented, 3 goes under the
                        // order group with no separator, 9 is skipped, and 13 goes under the
                        // construction group.
                        switch (item.Key)
                        {
                            case 2:
                                // Keys 2 to 5 all go into the order group and share bFirst[0], so
                                // their relative order follows their order in lstItems.
                                SetDropDownItems(item.Value, ProcessExecute_ConstructionBaseInfo, ref order, ref bFirst[0]);
                                break;
                            case 3:
                                SetDropDownItems(item.Value, ProcessExecute_EstimateInput, ref order, ref bFirst[0]);
                                break;
                            case 4:
                                SetDropDownItems(item.Value, ProcessExecute_EstimatePrint, ref order, ref bFirst[0]);
                                break;
                            case 5:
                                SetDropDownItems(item.Value, ProcessExecute_EstimateBudget, ref order, ref bFirst[0]);
                                break;
                            case 6:
                                // Keys 6, 9, 10, 13, 16, 17, 30, 31 and 32 go into the
                                // construction group and share bFirst[1], even though their
                                // numbers are not contiguous.
                                SetDropDownItems(item.Value, ProcessExecute_ConstructionBudget, ref construction, ref bFirst[1]);
                                break;
                            case 8:
                                // Keys 8, 14, 18, 26 and 27 go into the work group and share
                                // bFirst[2].
                                SetDropDownItems(item.Value, ProcessExecute_ConstructionCopyList, ref work, ref bFirst[2]);
                                break;
                            case 9:
                                // Key 9 opens another purchase-order entry form. Because the
                                // current process is filtered out above, this item only appears
                                // when s_CurrentProcessNo is not 9.
                                SetDropDownItems(item.Value, ProcessExecute_PurchaseOrderEntry, ref construction, ref bFirst[1]);
                                break;
                            case 10:
                                SetDropDownItems(item.Value, ProcessExecute_PurchaseOrderPrint, ref construction, ref bFirst[1]);
                                break;
                            case 13:
                                SetDropDownItems(item.Value, ProcessExecute_ConstructionLedger, ref construction, ref bFirst[1]);
                                break;
                            case 14:
                                SetDropDownItems(item.Value, ProcessExecute_TAndPCosts, ref work, ref bFirst[2]);
                                break;
                            case 16:
                                SetDropDownItems(item.Value, ProcessExecute_DRConstruction, ref construction, ref bFirst[1]);
                                break;
                            case 17:
                                SetDropDownItems(item.Value, ProcessExecute_Proceedings, ref construction, ref bFirst[1]);
                                break;
                            case 18:
                                SetDropDownItems(item.Value, ProcessExecute_DRWork, ref work, ref bFirst[2]);
                                break;
                            case 26:
                                SetDropDownItems(item.Value, ProcessExecute_MaterialReserve, ref work, ref bFirst[2]);
                                break;
                            case 27:
                                SetDropDownItems(item.Value, ProcessExecute_MaterialReturn, ref work, ref bFirst[2]);
                                break;
                            case 30:
                                SetDropDownItems(item.Value, ProcessExecute_PaymentConfirmation, ref construction, ref bFirst[1]);
                                break;
                            case 31:
                                SetDropDownItems(item.Value, ProcessExecute_RequestInput, ref construction, ref bFirst[1]);
                                break;
                            case 32:
                                SetDropDownItems(item.Value, ProcessExecute_RequestPrint, ref construction, ref bFirst[1]);
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logged and swallowed, so a failure mid-loop leaves the items added so far in
                // place and the rest missing.
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// ドロップダウンメニューアイテム作成
        /// </summary>
        /// <param name="strEventName"></param>
        /// <param name="eventHandler"></param>
        /// <param name="tsi"></param>
        /// <param name="bFirst"></param>
        void SetDropDownItems(string strEventName, EventHandler eventHandler, ref ToolStripMenuItem tsi, ref bool bFirst)
        {
            try
            {
                // A separator is placed before every item except the first in its group. For
                // example, three items give item, separator, item, separator, item.
                if (bFirst)
                {
                    // A drop-down menu creates a ToolStripSeparator when it is given "-" as the
                    // item text, rather than a clickable item.
                    tsi.DropDownItems.Add(@"-");
                }

                // The click handler is bound at creation, so each menu item calls exactly one
                // ProcessExecute_ method.
                var toolStripMenuItem = new ToolStripMenuItem(strEventName, null, eventHandler);
                tsi.DropDownItems.Add(toolStripMenuItem);
                // Because the flag is passed by ref, this write lands in the caller's bFirst array
                // element, and the next item in the same group sees true.
                bFirst = true;
            }
            catch (Exception e)
            {
                // If adding fails, the flag is not set, so the next item in this group is added
                // without a leading separator.
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 工事番号変更に伴う、保持していたハンドルの操作
        /// </summary>
        void TerminatingProcess()
        {
            // Scans every slot of SubFormHandleList. Only slots whose recorded ProcessNo equals
            // the current process number and whose handle is non-null are touched. The slot whose
            // index equals the current process number is only reset, while each other matching
            // slot has its form closed and ProcFormClose called for its index.
            try
            {
                // ReSharper disable once ForCanBeConvertedToForeach
                for (var i = 0; i < ClsExcute.SubFormHandleList.Length; ++i)
                {
                    // The loop index is the slot's process number and is used both to compare with
                    // s_CurrentProcessNo and to call ProcFormClose. Example: with current process
                    // 9, a slot at index 3 recording ProcessNo 9 is closed via ProcFormClose(3),
                    // while slot 9 recording ProcessNo 9 is reset.
                    var preserveSubFormHandle = ClsExcute.SubFormHandleList[i];
                    // 保持されているプロセス番号がこのプロセス番号であるか、null参照でないかを確認する
                    if (preserveSubFormHandle.ProcessNo == s_CurrentProcessNo && (preserveSubFormHandle.SubFormHandle != null))
                    {
                        if (i == s_CurrentProcessNo)
                        {
                            // プロセス番号が一緒　参照を破棄する
                            preserveSubFormHandle.SubFormHandle = null;
                            // Zero is written as the process number so the slot no longer matches
                            // this process on a later scan.
                            preserveSubFormHandle.ProcessNo = 0;
                        }
                        else
                        {
                            // Close() is called on the child before ProcFormClose(i), so the form
                            // is closed before the slot-level close handling runs.
                            preserveSubFormHandle.SubFormHandle.Close();
                            ClsOtherProc.ProcFormClose(i);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception stops the scan at the failing slot, and later slots are left
                // untouched.
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 付番申請書画面に移動するかを判定
        /// </summary>
        /// <returns>True:遷移する、False:遷移しない</returns>
        bool judgmentApprovalScreen()
        {
            try
            {
                // This guard returns false for an empty ProcControlPara before the list is indexed
                // below, which would otherwise throw.
                if (ClsExcute.ProcControlPara.Count < 1)
                {
                    return false;
                }
                //一旦Viewを挟んでいるのでViewのプロセス番号で判断する
                if (ClsExcute.ProcControlPara[ClsExcute.GetNowProcessPoint()].ProcNo == 205)
                {
                    // True only when the entry at ClsExcute.GetNowProcessPoint() has ProcNo 205;
                    // any other process number, including an out-of-range position caught below,
                    // gives false.
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                // Returning false on error means callers treat a failed check the same as no
                // approval-screen transition.
                return false;
            }
        }
        #endregion

        #region コンテクストメニューイベント

        // ReSharper disable once InconsistentNaming
        void ProcessExecute_MainMenu(object sender, EventArgs e)
        {
            try
            {
                // Calls the main-menu launch first; the finally block then closes this form
                // whether or not that call threw.
                ClsOtherProc.ProcExec_MainMenu();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Both flags are set before Close() so they already hold these values when this
                // form's closing begins: the parent-end flag is raised and the closing-process
                // flag cleared.
                m_ParentEnd = true;
                m_CloseingProcessOn = false;
                Close();
            }
        }

        /// <summary>
        /// 連動チェック
        /// </summary>
        /// <returns></returns>
        private bool CheckconstrLink()
        {
            try
            {
                var result = false;
                // Returns true when either TyingFlg or JoinFlg is non-zero. For example, TyingFlg
                // 0 with JoinFlg 1 gives true, and only both 0 gives false.
                if ((m_ConstructionBaseInfo.TyingFlg != 0) || (m_ConstructionBaseInfo.JoinFlg != 0))
                {
                    result = true;
                }
                return result;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // If m_ConstructionBaseInfo is null, the property access throws
                // NullReferenceException, which lands here, so the screens are opened as not
                // linked.
                return false;
            }
        }

        // ReSharper disable once InconsistentNaming
        void ProcessExecute_ConstructionBaseInfo(object sender, EventArgs e)
        {
            try
            {
                // pgNo is the slot index in SubFormHandleList and must match the pgNo in
                // FrmConstructionBaseInfoClosed. That handler reads the form back from this slot
                // rather than from its sender.
                const int pgNo = 2;

                // 同じ画面がすでに開かれているかチェック
                var frmConstructionBaseInfo = (FrmConstructionBaseInfo)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                // A non-null slot means a form is already held for this process, so it is brought
                // to the front instead of a second instance being opened. A slot holding a form of
                // another type would make the cast above throw, and the catch would log it.
                if (frmConstructionBaseInfo != null)
                {
                    frmConstructionBaseInfo.Activate();
                    return;
                }

                // 連動チェック
                var bConstrLink = CheckconstrLink();

                // The close handler is attached before the form is handed to ClsOtherProc, so the
                // close is seen even if the form closes during the ProcExec call.
                frmConstructionBaseInfo = new FrmConstructionBaseInfo();
                frmConstructionBaseInfo.FormClosed += FrmConstructionBaseInfoClosed;

                // 連動工事では新規登録はできない
                ClsOtherProc.ProcExec_ConstructionBaseInfo(ref frmConstructionBaseInfo, m_ConstructionCode, bConstrLink, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // ReSharper disable once InconsistentNaming
        void ProcessExecute_EstimateInput(object sender, EventArgs e)
        {
            try
            {
                // Slot 3 pairs with FrmEstimateInputClosed; the link flag computed below is passed
                // so the estimate screen receives the same linked-construction state as the
                // base-info screen.
                const int pgNo = 3;

                // 同じ画面がすでに開かれているかチェック
                var frmEstimateInput = (FrmEstimateInput)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                if (frmEstimateInput != null)
                {
                    frmEstimateInput.Activate();
                    return;
                }

                // 連動チェック
                var bConstrLink = CheckconstrLink();

                // A fresh instance is created only after the slot check has found nothing, so at
                // most one form per slot is opened from this menu.
                frmEstimateInput = new FrmEstimateInput();
                frmEstimateInput.FormClosed += FrmEstimateInputClosed;

                // 基本情報メニューから呼び出したときだけ連動工事チェックをする
                ClsOtherProc.ProcExec_EstimateInput(ref frmEstimateInput, m_ConstructionCode, bConstrLink, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // ReSharper disable once InconsistentNaming
        void ProcessExecute_EstimatePrint(object sender, EventArgs e)
        {
            try
            {
                // Slot 4 pairs with FrmEstimatePrintClosed, whose close path does not run the
                // approval-screen check.
                const int pgNo = 4;

                // 同じ画面がすでに開かれているかチェック
                var frmEstimatePrint = (FrmEstimatePrint)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                if (frmEstimatePrint != null)
                {
                    frmEstimatePrint.Activate();
                    return;
                }

                // 連動チェック
                var bConstrLink = CheckconstrLink();

                // 画面作成時に "f2" ; (int)eProcessNo.EP_FormRef のハンドルを渡す
                frmEstimatePrint = new FrmEstimatePrint();
                // The handler is hooked before ProcExec_EstimatePrint so the closing of this child
                // always routes back to this form.
                frmEstimatePrint.FormClosed += FrmEstimatePrintClosed;

                // 連動工事では新規登録はできない
                ClsOtherProc.ProcExec_EstimatePrint(ref frmEstimatePrint, m_ConstructionCode, bConstrLink, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // ReSharper disable once InconsistentNaming
        void ProcessExecute_EstimateBudget(object sender, EventArgs e)
        {
            try
            {
                // Slot 5 pairs with FrmEstimateBudgetClosed, which runs the approval-screen check
                // before closing this form.
                const int pgNo = 5;

                // 同じ画面がすでに開かれているかチェック
                var frmEstimateBudget = (FrmEstimateBudget)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                if (frmEstimateBudget != null)
                {
                    frmEstimateBudget.Activate();
                    return;
                }

                // 連動チェック
                var bConstrLink = CheckconstrLink();

                // 画面作成時に "f2" ; (int)eProcessNo.EP_FormRef のハンドルを渡す
                frmEstimateBudget = new FrmEstimateBudget();
                // The handler is hooked before the form is passed on, following the same order as
                // the other handlers.
                frmEstimateBudget.FormClosed += FrmEstimateBudgetClosed;

                // 連動工事では新規登録はできない
                ClsOtherProc.ProcExec_EstimateBudget(ref frmEstimateBudget, m_ConstructionCode, bConstrLink, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // ReSharper disable once InconsistentNaming
        void ProcessExecute_ConstructionBudget(object sender, EventArgs e)
        {
            try
            {
                // Slot 6 pairs with FrmConstructionBudgetClosed; the link flag is computed from
                // m_ConstructionBaseInfo at click time, not cached from when the menu was built.
                const int pgNo = 6;

                // 同じ画面がすでに開かれているかチェック
                var frmConstructionBudget = (FrmConstructionBudget)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                if (frmConstructionBudget != null)
                {
                    frmConstructionBudget.Activate();
                    return;
                }

                // 連動チェック
                var bConstrLink = CheckconstrLink();

                // 画面作成時に "f2" ; (int)eProcessNo.EP_FormRef のハンドルを渡す
                frmConstructionBudget = new FrmConstructionBudget();
                // The handler is hooked before ProcExec_ConstructionBudget, which also receives
                // the edit lock and this form.
                frmConstructionBudget.FormClosed += FrmConstructionBudgetClosed;

                // 連動工事では新規登録はできない
                ClsOtherProc.ProcExec_ConstructionBudget(ref frmConstructionBudget, m_ConstructionCode, bConstrLink, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // ReSharper disable once InconsistentNaming
        void ProcessExecute_ConstructionCopyList(object sender, EventArgs e)
        {
            try
            {
                // Slot 8 pairs with FrmNewOrContinueCopyClosed, which closes this form unless the
                // child reports Cancel.
                const int pgNo = 8;

                // 同じ画面がすでに開かれているかチェック
                var frmNewOrContinueCopy = (FrmNewOrContinueCopy)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                if (frmNewOrContinueCopy != null)
                {
                    frmNewOrContinueCopy.Activate();
                    return;
                }

                // 連動チェック
                var bConstrLink = CheckconstrLink();

                // 画面作成時に "f2" ; (int)eProcessNo.EP_FormRef のハンドルを渡す
                frmNewOrContinueCopy = new FrmNewOrContinueCopy();
                // The close handler is attached before handing the form over, so its EndButton
                // result is read back on close.
                frmNewOrContinueCopy.FormClosed += FrmNewOrContinueCopyClosed;

                // 連動工事では新規登録はできない
                ClsOtherProc.ProcExec_ConstructionCopyList(ref frmNewOrContinueCopy, m_ConstructionCode, bConstrLink, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // ReSharper disable once InconsistentNaming
        void ProcessExecute_PurchaseOrderEntry(object sender, EventArgs e)
        {
            try
            {
                // Slot 9 pairs with FrmPurchaseOrderEntryClosed. The menu only offers this item
                // when the current process is not 9.
                const int pgNo = 9;

                // 同じ画面がすでに開かれているかチェック
                var frmPurchaseOrderEntry = (FrmPurchaseOrderEntry)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                if (frmPurchaseOrderEntry != null)
                {
                    frmPurchaseOrderEntry.Activate();
                    return;
                }

                // 連動チェック
                var bConstrLink = CheckconstrLink();

                // 画面作成時に "f2" ; (int)eProcessNo.EP_FormRef のハンドルを渡す
                frmPurchaseOrderEntry = new FrmPurchaseOrderEntry();
                // The new instance is a separate FrmPurchaseOrderEntry with its own menu; this
                // form receives its close through the handler attached here.
                frmPurchaseOrderEntry.FormClosed += FrmPurchaseOrderEntryClosed;

                // 基本情報メニューから呼び出したときだけ連動工事チェックをする
                ClsOtherProc.ProcExec_PurchaseOrderEntry(ref frmPurchaseOrderEntry, m_ConstructionCode, bConstrLink, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // ReSharper disable once InconsistentNaming
        void ProcessExecute_PurchaseOrderPrint(object sender, EventArgs e)
        {
            try
            {
                // Slot 10 pairs with FrmPurchaseOrderPrintClosed, which, like the estimate-print
                // handler, skips the approval-screen check.
                const int pgNo = 10;

                // 同じ画面がすでに開かれているかチェック
                var frmPurchaseOrderPrint = (FrmPurchaseOrderPrint)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                if (frmPurchaseOrderPrint != null)
                {
                    frmPurchaseOrderPrint.Activate();
                    return;
                }

                // 連動チェック
                var bConstrLink = CheckconstrLink();

                // 画面作成時に "f2" ; (int)eProcessNo.EP_FormRef のハンドルを渡す
                frmPurchaseOrderPrint = new FrmPurchaseOrderPrint();
                // The handler is hooked before ProcExec_PurchaseOrderPrint, so closing always
                // returns control here.
                frmPurchaseOrderPrint.FormClosed += FrmPurchaseOrderPrintClosed;

                // 連動工事では新規登録はできない
                ClsOtherProc.ProcExec_PurchaseOrderPrint(ref frmPurchaseOrderPrint, m_ConstructionCode, bConstrLink, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // ReSharper disable once InconsistentNaming
        void ProcessExecute_ConstructionLedger(object sender, EventArgs e)
        {
            try
            {
                // Slot 13 pairs with FrmConstructionLedgerClosed.
                const int pgNo = 13;

                // 同じ画面がすでに開かれているかチェック
                var frmConstructionLedger = (FrmConstructionLedger)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                if (frmConstructionLedger != null)
                {
                    frmConstructionLedger.Activate();
                    return;
                }

                // 画面作成時に "f2" ; (int)eProcessNo.EP_FormRef のハンドルを渡す
                frmConstructionLedger = new FrmConstructionLedger();
                frmConstructionLedger.FormClosed += FrmConstructionLedgerClosed;

                // No link flag is computed or passed for the ledger; only the construction code,
                // process number, edit lock and this form are passed.
                ClsOtherProc.ProcExec_ConstructionLedger(ref frmConstructionLedger, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // ReSharper disable once InconsistentNaming
        void ProcessExecute_TAndPCosts(object sender, EventArgs e)
        {
            try
            {
                // Slot 14 pairs with FrmTAndPCostsClosed.
                const int pgNo = 14;

                // 同じ画面がすでに開かれているかチェック
                var frmTAndPCosts = (FrmTAndPCosts)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                if (frmTAndPCosts != null)
                {
                    frmTAndPCosts.Activate();
                    return;
                }

                frmTAndPCosts = new FrmTAndPCosts();
                frmTAndPCosts.FormClosed += FrmTAndPCostsClosed;

                // Department and person codes come from the logged-in user rather than from the
                // construction record, and both are passed alongside the construction code.
                var iDepartMentCode = CommonMotions.LoginUserData.DepartmentCode;
                var iPersonCode = CommonMotions.LoginUserData.PersonCode;

                // 連動工事では新規登録はできない
                ClsOtherProc.ProcExec_TAndPCosts(ref frmTAndPCosts, m_ConstructionCode, iDepartMentCode, iPersonCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                // A failure, for example in reading the login data, is logged after the form
                // object has been created and hooked, and that form is not passed on.
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // ReSharper disable once InconsistentNaming
        void ProcessExecute_DRConstruction(object sender, EventArgs e)
        {
            try
            {
                // Slot 16 pairs with FrmDRConstructionClosed.
                const int pgNo = 16;

                // 同じ画面がすでに開かれているかチェック
                var frmDRConstruction = (FrmDRConstruction)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                if (frmDRConstruction != null)
                {
                    frmDRConstruction.Activate();
                    return;
                }

                frmDRConstruction = new FrmDRConstruction();
                frmDRConstruction.FormClosed += FrmDRConstructionClosed;

                // The person code is read from m_ConstructionBaseInfo. If that is null, the
                // exception is logged and no screen is opened.
                var iConstrPersonCode = m_ConstructionBaseInfo.ConstructionPersonCode;

                ClsOtherProc.ProcExec_DRConstruction(ref frmDRConstruction, m_ConstructionCode, s_CurrentProcessNo, iConstrPersonCode, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // ReSharper disable once InconsistentNaming
        void ProcessExecute_Proceedings(object sender, EventArgs e)
        {
            try
            {
                // Slot 17 pairs with FrmProceedingsClosed.
                const int pgNo = 17;

                // 同じ画面がすでに開かれているかチェック
                var frmProceedings = (FrmProceedings)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                if (frmProceedings != null)
                {
                    frmProceedings.Activate();
                    return;
                }

                frmProceedings = new FrmProceedings();
                frmProceedings.FormClosed += FrmProceedingsClosed;

                // As with slot 16, the construction's person code is passed to
                // ProcExec_Proceedings along with the construction code.
                var iConstrPersonCode = m_ConstructionBaseInfo.ConstructionPersonCode;

                ClsOtherProc.ProcExec_Proceedings(ref frmProceedings, m_ConstructionCode, s_CurrentProcessNo, iConstrPersonCode, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // ReSharper disable once InconsistentNaming
        void ProcessExecute_DRWork(object sender, EventArgs e)
        {
            try
            {
                // Slot 18 pairs with FrmDRWorkClosed.
                const int pgNo = 18;

                // 同じ画面がすでに開かれているかチェック
                var frmDRWork = (FrmDRWork)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                if (frmDRWork != null)
                {
                    frmDRWork.Activate();
                    return;
                }

                frmDRWork = new FrmDRWork();
                frmDRWork.FormClosed += FrmDRWorkClosed;

                var iDepartMentCode = CommonMotions.LoginUserData.DepartmentCode;
                var iPersonCode = CommonMotions.LoginUserData.PersonCode;

                // ProcExec_DRWork receives only the form, current process number, edit lock and
                // this form; no construction code or user codes are passed.
                ClsOtherProc.ProcExec_DRWork(ref frmDRWork, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // ReSharper disable once InconsistentNaming
        void ProcessExecute_MaterialReserve(object sender, EventArgs e)
        {
            try
            {
                // Slot 26 pairs with FrmMaterialReserveClosed.
                const int pgNo = 26;

                // 同じ画面がすでに開かれているかチェック
                var frmMaterialReserveEntry = (FrmMaterialReserveEntry)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                if (frmMaterialReserveEntry != null)
                {
                    frmMaterialReserveEntry.Activate();
                    return;
                }

                frmMaterialReserveEntry = new FrmMaterialReserveEntry();
                frmMaterialReserveEntry.FormClosed += FrmMaterialReserveClosed;

                // Receives the construction code, process number, edit lock and this form, with no
                // link flag.
                ClsOtherProc.ProcExec_MaterialReserve(ref frmMaterialReserveEntry, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // ReSharper disable once InconsistentNaming
        void ProcessExecute_MaterialReturn(object sender, EventArgs e)
        {
            try
            {
                // Slot 27 pairs with FrmMaterialReturnClosed.
                const int pgNo = 27;

                // 同じ画面がすでに開かれているかチェック
                var frmMaterialReturnEntry = (FrmMaterialReturnEntry)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                if (frmMaterialReturnEntry != null)
                {
                    frmMaterialReturnEntry.Activate();
                    return;
                }

                frmMaterialReturnEntry = new FrmMaterialReturnEntry();
                frmMaterialReturnEntry.FormClosed += FrmMaterialReturnClosed;

                // Receives the same arguments as the material-reserve call, with no link flag.
                ClsOtherProc.ProcExec_MaterialReturn(ref frmMaterialReturnEntry, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // ReSharper disable once InconsistentNaming
        void ProcessExecute_RequestInput(object sender, EventArgs e)
        {
            try
            {
                // Slot 31 pairs with FrmRequestInputClosed.
                const int pgNo = 31;

                // 同じ画面がすでに開かれているかチェック
                var frmRequestInput = (FrmRequestInput)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                if (frmRequestInput != null)
                {
                    frmRequestInput.Activate();
                    return;
                }

                // 画面作成時に "f2" ; (int)eProcessNo.EP_FormRef のハンドルを渡す
                frmRequestInput = new FrmRequestInput();
                frmRequestInput.FormClosed += FrmRequestInputClosed;

                // The edit lock is passed here, unlike the request-print and payment handlers
                // below.
                ClsOtherProc.ProcExec_RequestInput(ref frmRequestInput, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // ReSharper disable once InconsistentNaming
        void ProcessExecute_RequestPrint(object sender, EventArgs e)
        {
            try
            {
                // Slot 32 holds an FrmRequestPrintSel, and its close goes to
                // FrmRequestPrintClosed.
                const int pgNo = 32;

                // 同じ画面がすでに開かれているかチェック
                var frmRequestPrintSel = (FrmRequestPrintSel)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                if (frmRequestPrintSel != null)
                {
                    frmRequestPrintSel.Activate();
                    return;
                }

                // 画面作成時に "f2" ; (int)eProcessNo.EP_FormRef のハンドルを渡す
                frmRequestPrintSel = new FrmRequestPrintSel();
                frmRequestPrintSel.FormClosed += FrmRequestPrintClosed;

                // Only the construction code, process number and this form are passed; the edit
                // lock is not.
                ClsOtherProc.ProcExec_RequestPrint(ref frmRequestPrintSel, m_ConstructionCode, s_CurrentProcessNo, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        // ReSharper disable once InconsistentNaming
        void ProcessExecute_PaymentConfirmation(object sender, EventArgs e)
        {
            try
            {
                // Slot 30 holds an FrmSelectPayment, and its close goes to
                // FrmPaymentConfirmationClosed.
                const int pgNo = 30;

                // 同じ画面がすでに開かれているかチェック
                var frmSelectPayment = (FrmSelectPayment)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                if (frmSelectPayment != null)
                {
                    frmSelectPayment.Activate();
                    return;
                }

                // 画面作成時に "f2" ; (int)eProcessNo.EP_FormRef のハンドルを渡す
                frmSelectPayment = new FrmSelectPayment();
                frmSelectPayment.FormClosed += FrmPaymentConfirmationClosed;

                // As with request print, no edit lock or link flag is passed.
                ClsOtherProc.ProcExec_PaymentConfirmation(ref frmSelectPayment, m_ConstructionCode, s_CurrentProcessNo, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion

        #region ClosedProcess

        /// <summary>
        /// 工程終了を確認
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">FormClosedEventArgs</param>
        void FrmConstructionBaseInfoClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                const int pgNo = 2;

                // The child is read from slot 2 rather than from sender. ParentEnd and DataChenge
                // are copied into locals before ProcFormClose(pgNo), and every later decision uses
                // those copies.
                var frmClosedProcess = (FrmConstructionBaseInfo)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                var bParentEnd = frmClosedProcess.ParentEnd;
                var bDataChenge = frmClosedProcess.DataChenge;
                ClsOtherProc.ProcFormClose(pgNo);

                // If the child asked the parent to end, this form closes with the closing-process
                // flag cleared; otherwise it comes back to the front.
                if (bParentEnd)
                {
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    // Unlike the other close handlers, this one does not rebuild the process menu;
                    // it only reloads data when the child reports a change.
                    Activate();
                    if (bDataChenge)
                    {
                        // 画面上の工事基本情報再取得
                        GetBaseInfoData();
                        // InitDataLoad runs after GetBaseInfoData, so the reload happens after the
                        // base info has been fetched again. When DataChenge is false, neither call
                        // runs.
                        InitDataLoad();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工程終了を確認
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">FormClosedEventArgs</param>
        void FrmEstimateInputClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                const int pgNo = 3;

                var frmClosedProcess = (FrmEstimateInput)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                // Only ParentEnd is captured before ProcFormClose(3); this handler does not read
                // DataChenge.
                var bParentEnd = frmClosedProcess.ParentEnd;
                ClsOtherProc.ProcFormClose(pgNo);

                if (bParentEnd)
                {
                    //付番が何かを判定して付番申請画面へ遷移
                    if (judgmentApprovalScreen())
                    {
                        // m_ParentEnd is raised only when the approval-screen check returns true;
                        // otherwise it keeps whatever value it already had before Close().
                        m_ParentEnd = true;
                    }
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    // The menu is rebuilt before Activate, so the reactivated form shows the
                    // process list and implementation state as they are when the child closed.
                    UpDateProcessContextMenu();
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工程終了を確認
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">FormClosedEventArgs</param>
        void FrmEstimatePrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                const int pgNo = 4;

                var frmClosedProcess = (FrmEstimatePrint)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                // Slot 4's close does not consult judgmentApprovalScreen, so m_ParentEnd is left
                // unchanged on the parent-end path.
                var bParentEnd = frmClosedProcess.ParentEnd;
                ClsOtherProc.ProcFormClose(pgNo);

                if (bParentEnd)
                {
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    // The rebuild and reactivation are the same as for the other children when the
                    // parent is not ending.
                    UpDateProcessContextMenu();
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工程終了を確認
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">FormClosedEventArgs</param>
        void FrmEstimateBudgetClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                const int pgNo = 5;

                var frmClosedProcess = (FrmEstimateBudget)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                // ParentEnd is captured from slot 5 before the slot is released by ProcFormClose.
                var bParentEnd = frmClosedProcess.ParentEnd;
                ClsOtherProc.ProcFormClose(pgNo);

                if (bParentEnd)
                {
                    //付番が何かを判定して付番申請画面へ遷移
                    if (judgmentApprovalScreen())
                    {
                        // Set only when the current ProcControlPara entry has ProcNo 205, as
                        // determined by judgmentApprovalScreen.
                        m_ParentEnd = true;
                    }
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工程終了を確認
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">FormClosedEventArgs</param>
        void FrmConstructionBudgetClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                const int pgNo = 6;

                var frmClosedProcess = (FrmConstructionBudget)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                // Slot 6 follows the same close sequence as slots 3, 5 and 9: capture, release,
                // then end or refresh.
                var bParentEnd = frmClosedProcess.ParentEnd;
                ClsOtherProc.ProcFormClose(pgNo);

                if (bParentEnd)
                {
                    //付番が何かを判定して付番申請画面へ遷移
                    if (judgmentApprovalScreen())
                    {
                        // Set only on the approval-screen path; the Close() below runs either way.
                        m_ParentEnd = true;
                    }
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    UpDateProcessContextMenu();
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工程終了を確認
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">FormClosedEventArgs</param>
        void FrmNewOrContinueCopyClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                const int pgNo = 8;

                var frmClosedProcess = (FrmNewOrContinueCopy)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                // The child's construction code, new-construction flag and end button are all read
                // before ProcFormClose(8) releases the slot.
                var iNewConstruction = frmClosedProcess.ConstructionCode;
                var bNew = frmClosedProcess.NewConstruction;
                var endButton = frmClosedProcess.EndButton;
                ClsOtherProc.ProcFormClose(pgNo);

                // Cancel returns at once: this form is neither closed, reactivated nor refreshed.
                if (endButton == DialogResult.Cancel)
                {
                    return;
                }

                // 前工程更新
                m_CloseingProcessOn = true;
                // This is the only close path here that sets m_CloseingProcessOn to true before
                // Close(); the others clear it.
                Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工程終了を確認
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">FormClosedEventArgs</param>
        void FrmPurchaseOrderEntryClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                const int pgNo = 9;

                // Reads the child purchase-order form from slot 9; its ParentEnd decides whether
                // this instance ends as well.
                var frmClosedProcess = (FrmPurchaseOrderEntry)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                var bParentEnd = frmClosedProcess.ParentEnd;
                ClsOtherProc.ProcFormClose(pgNo);

                if (bParentEnd)
                {
                    //付番が何かを判定して付番申請画面へ遷移
                    if (judgmentApprovalScreen())
                    {
                        // Set only when judgmentApprovalScreen returns true, as in the estimate
                        // and budget handlers.
                        m_ParentEnd = true;
                    }
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    // Rebuilds the menu so the reactivated form reflects the current process list.
                    UpDateProcessContextMenu();
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工程終了を確認
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">FormClosedEventArgs</param>
        void FrmPurchaseOrderPrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                const int pgNo = 10;

                var frmClosedProcess = (FrmPurchaseOrderPrint)ClsExcute.SubFormHandleList[pgNo].SubFormHandle;
                // Slot 10 follows the print pattern: no approval check, and a plain close when the
                // child asks the parent to end.
                var bParentEnd = frmClosedProcess.ParentEnd;
                ClsOtherProc.ProcFormClose(pgNo);

                if (bParentEnd)
                {
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    // When the parent is not ending, the menu is refreshed before the form is
                    // brought back to the front.
                    UpDateProcessContextMenu();
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(@"システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion
    }
}
