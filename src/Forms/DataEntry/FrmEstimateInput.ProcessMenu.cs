/*
 * Builds this form's process-switching context menu, and opens and reacts to the other process
 * forms that the menu links to. UpDateProcessContextMenu empties m_ProcessContextMenuStrip and
 * adds a return-to-menu item and three group items. It then files each process number from
 * ClsProcessExist's list under one group through SetDropDownItems, with one ProcessExecute_
 * handler as the click target. Each ProcessExecute_ handler treats ClsExcute.SubFormHandleList[n]
 * as a one-form-per-process slot: a form already there is activated; otherwise a new form is
 * created, its FormClosed is wired to the matching Closed handler, and ClsOtherProc starts it. The
 * Closed handlers read the child's results from that slot and call ClsOtherProc.ProcFormClose,
 * then either close this form or refresh the menu and reactivate it. Every method catches and logs
 * its own exceptions instead of rethrowing.
 */
namespace ProcessManagement.Forms.DataEntry
{
    using log4net;
    using ProcessManagement;
    using ProcessManagement.Common;
    using ProcessManagement.DataModel;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// 見積入力（メニューフォーム）
    /// </summary>
    public partial class FrmEstimateInput : Form
    {
        #region メソッド
        /// <summary>
        /// プロセスコンテキストメニュー更新
        /// </summary>
        /// <param name="bSubForm">
        /// true:子画面から呼出し
        /// false:子画面の時以外
        /// </param>
        private void UpDateProcessContextMenu(bool bSubForm = false)
        {
            // Rebuilds the whole menu from scratch on each call, so it can be called again after a
            // child form closes without leaving duplicate items; the bSubForm parameter is not
            // read in this body.
            try
            {
                // 表示済みプロセス読込
                List<KeyValuePair<int, string>> PTitleList = new List<KeyValuePair<int, string>>();
                // The construction code must be set on ClsProcessExist before GetProcessList runs,
                // because the list is filled through the static class rather than from arguments.
                ClsProcessExist.ConstructionCode = m_ConstructionCode;
                // PTitleList is filled by reference with pairs of process number and display
                // title; s_CurrentProcessNo is passed alongside it.
                ClsProcessExist.GetProcessList(ref PTitleList, s_CurrentProcessNo);

                // 渡されたコンテキストメニューを空にする
                m_ProcessContextMenuStrip.Items.Clear();

                #region メニューに戻る
                // The first item always returns to the main menu and is added even when the
                // process list is empty.
                m_ProcessContextMenuStrip.Items.Add(new ToolStripMenuItem(
                                                                 "メニューへ戻る",
                                                                 null,
                                                                 ProcessExecute_MainMenu));
                #endregion

                #region 受注処理
                // Group item 受注管理 gets processes 2 to 5 as drop-down entries; it is added even if
                // no entry ends up under it, in which case it has an empty drop-down.
                ToolStripMenuItem tsProcNo01 = new ToolStripMenuItem();
                tsProcNo01.Text = "受注管理";
                m_ProcessContextMenuStrip.Items.Add(tsProcNo01);
                #endregion

                #region 施工処理
                // Group item 施工管理 gets processes 6, 9, 10, 13, 16, 17, 30, 31 and 32.
                ToolStripMenuItem tsProcNo02 = new ToolStripMenuItem();
                tsProcNo02.Text = "施工管理";
                m_ProcessContextMenuStrip.Items.Add(tsProcNo02);
                #endregion

                #region 業務処理
                // Group item 業務管理 gets processes 8, 14, 18, 26 and 27.
                ToolStripMenuItem tsProcNo03 = new ToolStripMenuItem();
                tsProcNo03.Text = "業務管理";
                m_ProcessContextMenuStrip.Items.Add(tsProcNo03);
                #endregion

                // ドロップダウンに初期項目が登録されているかの確認用FLAG
                bool[] bFirst = new bool[3] { false, false, false };

                // The loop starts at index 1, so the first pair in PTitleList never becomes a menu
                // entry; with a list of one or zero pairs no drop-down entries are added at all.
                for (int i = 1; i < PTitleList.Count; i++)
                {
                    // Key is the process number that selects the group and click handler below;
                    // Value is the text shown on the entry.
                    KeyValuePair<int, string> kvpPTitle = PTitleList[i];

                    // 実装が未完成段階の物は表示しない
                    if (kvpPTitle.Key == s_CurrentProcessNo ||  // 自分自身
                        !ClsExcute.GetImplementationProcess(kvpPTitle.Key))
                    {
                        // Skips the form's own process and every process for which
                        // ClsExcute.GetImplementationProcess returns false, so neither can be
                        // opened from this menu.
                        continue;
                    }

                    // Process numbers with no case here, such as 7, 11 or 12, fall through the
                    // switch and get no entry. Each case passes the group item together with that
                    // group's own bFirst slot: index 0 for 受注管理, 1 for 施工管理, 2 for 業務管理.
                    switch (kvpPTitle.Key)
                    {
                        #region 受注処理
                        // Process 2 opens the base-information form under 受注管理.
                        case 2:     // 基本情報入力
                            SetDropDownItems(kvpPTitle.Value,
                                                ProcessExecute_ConstructionBaseInfo,
                                                ref tsProcNo01,
                                                ref bFirst[0]);
                            break;

                        // Process 3 opens another estimate-input form; it only appears here when
                        // the current process number is not 3.
                        case 3:     // 見積入力
                            SetDropDownItems(kvpPTitle.Value,
                                                ProcessExecute_EstimateInput,
                                                ref tsProcNo01,
                                                ref bFirst[0]);
                            break;

                        // Process 4 opens the estimate-print form under 受注管理.
                        case 4:     // 見積印刷
                            SetDropDownItems(kvpPTitle.Value,
                                                ProcessExecute_EstimatePrint,
                                                ref tsProcNo01,
                                                ref bFirst[0]);
                            break;

                        // Process 5 opens the estimate-summary form under 受注管理.
                        case 5:     // 見積集計
                            SetDropDownItems(kvpPTitle.Value,
                                                ProcessExecute_EstimateBudget,
                                                ref tsProcNo01,
                                                ref bFirst[0]);
                            break;

                        // Although this case sits in the 受注処理 region, process 6 is filed under
                        // 施工管理 (tsProcNo02, bFirst[1]).
                        case 6:     // 工事予算入力
                            SetDropDownItems(kvpPTitle.Value,
                                                ProcessExecute_ConstructionBudget,
                                                ref tsProcNo02,
                                                ref bFirst[1]);
                            break;
                        #endregion

                        #region 施工処理
                        #region 必要書類作成
                        // Although this case sits in the 施工処理 region, process 8 is filed under
                        // 業務管理 (tsProcNo03, bFirst[2]).
                        case 8:     // 必要書類作成
                            SetDropDownItems(kvpPTitle.Value,
                                                ProcessExecute_ConstructionCopyList,
                                                ref tsProcNo03,
                                                ref bFirst[2]);
                            break;
                        #endregion

                        #region 発注補助
                        // Processes 9, 10 and 13 share the 施工管理 group and its separator flag.
                        case 9:     // 発注補助
                            SetDropDownItems(kvpPTitle.Value,
                                                ProcessExecute_PurchaseOrderEntry,
                                                ref tsProcNo02,
                                                ref bFirst[1]);
                            break;
                        case 10:    // 発注書印刷
                            SetDropDownItems(kvpPTitle.Value,
                                                ProcessExecute_PurchaseOrderPrint,
                                                ref tsProcNo02,
                                                ref bFirst[1]);
                            break;
                        case 13:    // 工事台帳
                            SetDropDownItems(kvpPTitle.Value,
                                                ProcessExecute_ConstructionLedger,
                                                ref tsProcNo02,
                                                ref bFirst[1]);
                            break;
                        #endregion

                        #region 出張旅費関係
                        // Process 14 is filed under 業務管理.
                        case 14:    // 出張旅費決裁区分設定
                            SetDropDownItems(kvpPTitle.Value,
                                                ProcessExecute_TAndPCosts,
                                                ref tsProcNo03,
                                                ref bFirst[2]);
                            break;
                        #endregion

                        #region 工事日報
                        // Processes 16 and 17 are filed under 施工管理.
                        case 16:    // 工事日報
                            SetDropDownItems(kvpPTitle.Value,
                                                ProcessExecute_DRConstruction,
                                                ref tsProcNo02,
                                                ref bFirst[1]);
                            break;
                        #endregion

                        #region 工事履歴入力
                        case 17:    // 工事履歴入力
                            SetDropDownItems(kvpPTitle.Value,
                                                ProcessExecute_Proceedings,
                                                ref tsProcNo02,
                                                ref bFirst[1]);
                            break;
                        #endregion

                        #region 日報関係処理
                        // Process 18 is filed under 業務管理.
                        case 18:    // 日報関係処理
                            SetDropDownItems(kvpPTitle.Value,
                                                ProcessExecute_DRWork,
                                                ref tsProcNo03,
                                                ref bFirst[2]);
                            break;
                        #endregion

                        #region 材料払出処理
                        // Processes 26 and 27 are both filed under 業務管理, so the second of them
                        // gets a separator in front of it.
                        case 26:    // 材料払出
                            SetDropDownItems(kvpPTitle.Value,
                                                ProcessExecute_MaterialReserve,
                                                ref tsProcNo03,
                                                ref bFirst[2]);
                            break;
                        case 27:    // 材料返品
                            SetDropDownItems(kvpPTitle.Value,
                                                ProcessExecute_MaterialReturn,
                                                ref tsProcNo03,
                                                ref bFirst[2]);
                            break;
                        #endregion

                        #region 請求確認処理
                        // Processes 30, 31 and 32 are filed under 施工管理, in the order they appear
                        // in PTitleList rather than in case order.
                        case 30:    // 支払確認
                            SetDropDownItems(kvpPTitle.Value,
                                                ProcessExecute_PaymentConfirmation,
                                                ref tsProcNo02,
                                                ref bFirst[1]);
                            break;

                        case 31:    // 請求書入力
                            SetDropDownItems(kvpPTitle.Value,
                                                ProcessExecute_RequestInput,
                                                ref tsProcNo02,
                                                ref bFirst[1]);
                            break;

                        case 32:    // 請求書印刷
                            SetDropDownItems(kvpPTitle.Value,
                                                ProcessExecute_RequestPrint,
                                                ref tsProcNo02,
                                                ref bFirst[1]);
                            break;
                            #endregion
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here is logged and swallowed; because Items.Clear already ran, the
                // menu can be left holding only the items added before the failure.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// サブメニューのドロップダウン項目登録
        /// </summary>
        /// <param name="strEventName">登録処理名</param>
        /// <param name="eventHandler">登録先イベントメソッド名</param>
        /// <param name="tsi">コンテキストメニュー</param>
        /// <param name="bFirst">登録済みFLAG</param>
        private void SetDropDownItems(string strEventName, EventHandler eventHandler, ref ToolStripMenuItem tsi, ref bool bFirst)
        {
            // Adds one clickable entry under a group item and keeps that group's flag, so that
            // entries after the first are divided by separators. Example for three entries in one
            // group: the first call sees false, adds the entry and sets the flag; the second and
            // third calls each add "-" and then their entry. The result is entry, separator,
            // entry, separator, entry.
            try
            {
                // The flag belongs to the caller's bool array element through ref, so it persists
                // across calls for the same group within one menu rebuild.
                if (bFirst)
                {
                    //2件目以降はセパレーターを付ける
                    tsi.DropDownItems.Add("-");
                }

                // The event handler passed in becomes the item's Click handler, so clicking the
                // entry calls the matching ProcessExecute_ method on this form.
                ToolStripMenuItem tsmItem = new ToolStripMenuItem(strEventName, null, eventHandler);
                tsi.DropDownItems.Add(tsmItem);
                // Set only after the add succeeds; if the add throws, the flag stays as it was and
                // the next entry in the group gets no leading separator.
                bFirst = true;
            }
            catch(Exception ex)
            {
                // Failures are logged and swallowed, so one bad entry does not stop the caller's
                // loop from adding the rest.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }


        /// <summary>
        /// 子画面を閉じる
        /// </summary>
        private void TerminatingProcess()
        {
            try
            {
                // Walks every slot of ClsExcute.SubFormHandleList by index; the index is the
                // process number, as in the ProcessExecute_ handlers.
                for (int subFormNo = 0; subFormNo < ClsExcute.SubFormHandleList.Length; subFormNo++)
                {
                    // Slots are acted on only when their ProcessNo equals this form's process
                    // number and they hold a form.
                    PreserveSubFormHandle subForm = ClsExcute.SubFormHandleList[subFormNo];

                    //画面が表示されているか
                    if (subForm.ProcessNo == s_CurrentProcessNo && subForm.SubFormHandle != null)
                    {
                        // The slot whose index equals the current process number is only cleared,
                        // not closed, so this method never calls Close on the form registered at
                        // that index.
                        if (subFormNo == s_CurrentProcessNo)  //自分自身だったら
                        {
                            // Clearing both the handle and the process number marks the slot
                            // empty, so a later ProcessExecute_ call for it creates a new form.
                            subForm.SubFormHandle = null;
                            subForm.ProcessNo = 0;
                        }
                        else
                        {
                            // Any other matching slot has its form closed first, then its slot
                            // released through ClsOtherProc.ProcFormClose with the same index.
                            subForm.SubFormHandle.Close();

                            //設定画面クローズ処理
                            ClsOtherProc.ProcFormClose(subFormNo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the walk, so slots after the failing one are left untouched.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 承認書類を経由してきたかの判定
        /// </summary>
        private bool judgmentApprovalScreen() 
        {
            // Returns true only when the process entry at ClsExcute.GetNowProcessPoint() has
            // process number 205.
            try
            {
                //申請書類読み込み
                if (ClsExcute.ProcControlPara.Count < 1)
                {
                    // An empty ProcControlPara list means nothing to inspect, so the answer is
                    // false without calling GetNowProcessPoint.
                    return false;
                }

                //現在の処理が承認書類か
                if (ClsExcute.ProcControlPara[ClsExcute.GetNowProcessPoint()].ProcNo == 205)
                {
                    // Example: if GetNowProcessPoint returns 0 and ProcControlPara[0].ProcNo is
                    // 205, the result is true; any other number gives false.
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // Any exception, including an index outside ProcControlPara, is logged and treated
                // as false.
                return false;
            }
        }
        #endregion

        #region クリックイベントメソッド
        #region メニューに戻る
        /// <summary>
        /// 「メニューへ戻る」クリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_MainMenu(object sender, EventArgs e)
        {
            // Calls ClsOtherProc.ProcExec_MainMenu, then always closes this form through the
            // finally block.
            try
            {
                //メニューへ戻る処理呼出し
                ClsOtherProc.ProcExec_MainMenu();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                //戻る処理に移るので
                m_ParentEnd = true;
                // The finally block runs whether or not ProcExec_MainMenu throws, so m_ParentEnd
                // becomes true and the form closes even after a logged failure.
                m_CloseingProcessOn = false;
                //終了
                Close();
            }
        }
        #endregion

        #region 受注処理
        /// <summary>
        /// 工事情報リンクのチェック
        /// </summary>
        private bool CheckconstrLink()
        {
            // Returns whether either linking flag on m_ConstructionBaseInfo is non-zero; the
            // result is passed to several ProcExec_ calls.
            try
            {
                // Example: TyingFlg 0 and JoinFlg 1 give true; both 0 give false.
                bool bFlg = false;

                //工事情報選択ﾀﾞｲｱﾛｸﾞから来た場合
                if (m_ConstructionBaseInfo.TyingFlg != 0 || m_ConstructionBaseInfo.JoinFlg != 0)
                {
                    bFlg = true;    //工事情報リンク
                }
                // Only a non-zero flag changes the result, so negative values also count as
                // linked.
                return bFlg;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // If m_ConstructionBaseInfo is null, the exception is logged and the method
                // answers false.
                return false;
            }
        }

        /// <summary>
        /// 基本情報入力 呼出し処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_ConstructionBaseInfo(object sender, EventArgs e)
        {
            try
            {
                // Slot 2 of SubFormHandleList holds this child form; the same index is used again
                // in FrmConstructionBaseInfoClosed.
                const int sprocessnumber = 2;

                //処理の重複起動チェック 重複していたら元の処理に戻る
                FrmConstructionBaseInfo FormHandle = (FrmConstructionBaseInfo)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //初期値はnull 
                //画面存在チェック
                if (FormHandle != null)
                {
                    // An open form for this process is brought to the front instead of being
                    // opened a second time.
                    FormHandle.Activate();
                    return;
                }

                //工事情報選択ﾀﾞｲｱﾛｸﾞから来た場合
                bool bConstrType = CheckconstrLink();

                //画面の生成
                FormHandle = new FrmConstructionBaseInfo();
                // The FormClosed handler must be attached before ProcExec_ starts the form, so
                // that closing it always reaches FrmConstructionBaseInfoClosed.
                FormHandle.FormClosed += new FormClosedEventHandler(FrmConstructionBaseInfoClosed);

                //起動処理
                ClsOtherProc.ProcExec_ConstructionBaseInfo(ref FormHandle, m_ConstructionCode, bConstrType, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                // If the slot holds a form of another type, the cast throws and is logged here,
                // and no form is opened.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 見積入力 呼出し処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_EstimateInput(object sender, EventArgs e)
        {
            try
            {
                // Slot 3 holds the estimate-input form; this form itself is of that class, so the
                // cast also matches when the slot holds it.
                const int sprocessnumber = 3;

                //処理の重複起動チェック 重複していたら元の処理に戻る
                FrmEstimateInput FormHandle = (FrmEstimateInput)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //初期値はnull 
                //画面存在チェック
                if (FormHandle != null)
                {
                    FormHandle.Activate();
                    return;
                }

                //工事情報選択ﾀﾞｲｱﾛｸﾞから来た場合
                bool bConstrType = CheckconstrLink();

                //画面の生成
                FormHandle = new FrmEstimateInput();
                // Follows the same check, create, wire, start order as the base-information
                // handler, with FrmEstimateInputClosed as the close handler.
                FormHandle.FormClosed += new FormClosedEventHandler(FrmEstimateInputClosed);

                //起動処理
                ClsOtherProc.ProcExec_EstimateInput(ref FormHandle, m_ConstructionCode, bConstrType, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 見積印刷 呼出し処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_EstimatePrint(object sender, EventArgs e)
        {
            try
            {
                // Slot 4 holds the estimate-print form.
                const int sprocessnumber = 4;

                //処理の重複起動チェック 重複していたら元の処理に戻る
                FrmEstimatePrint FormHandle = (FrmEstimatePrint)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //初期値はnull 
                //画面存在チェック
                if (FormHandle != null)
                {
                    FormHandle.Activate();
                    return;
                }

                //工事情報選択ﾀﾞｲｱﾛｸﾞから来た場合
                bool bConstrType = CheckconstrLink();

                //画面の生成
                FormHandle = new FrmEstimatePrint();
                // FrmEstimatePrintClosed will read ParentEnd from this slot when the form closes.
                FormHandle.FormClosed += new FormClosedEventHandler(FrmEstimatePrintClosed);

                //起動処理
                ClsOtherProc.ProcExec_EstimatePrint(ref FormHandle, m_ConstructionCode, bConstrType, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 見積集計 呼出し処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_EstimateBudget(object sender, EventArgs e)
        {
            try
            {
                // Slot 5 holds the estimate-summary form.
                const int sprocessnumber = 5;

                //処理の重複起動チェック 重複していたら元の処理に戻る
                FrmEstimateBudget FormHandle = (FrmEstimateBudget)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //初期値はnull 
                //画面存在チェック
                if (FormHandle != null)
                {
                    FormHandle.Activate();
                    return;
                }

                //工事情報選択ﾀﾞｲｱﾛｸﾞから来た場合
                bool bConstrType = CheckconstrLink();

                //画面の生成
                FormHandle = new FrmEstimateBudget();
                // FrmEstimateBudgetClosed will read ParentEnd from this slot when the form closes.
                FormHandle.FormClosed += new FormClosedEventHandler(FrmEstimateBudgetClosed);

                //起動処理
                ClsOtherProc.ProcExec_EstimateBudget(ref FormHandle, m_ConstructionCode, bConstrType, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事予算入力 呼出し処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_ConstructionBudget(object sender, EventArgs e)
        {
            try
            {
                // Slot 6 holds the construction-budget form.
                const int sprocessnumber = 6;

                //処理の重複起動チェック 重複していたら元の処理に戻る
                FrmConstructionBudget FormHandle = (FrmConstructionBudget)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //初期値はnull 
                //画面存在チェック
                if (FormHandle != null)
                {
                    FormHandle.Activate();
                    return;
                }

                //工事情報選択ﾀﾞｲｱﾛｸﾞから来た場合
                bool bConstrType = CheckconstrLink();

                //画面の生成
                FormHandle = new FrmConstructionBudget();
                // FrmConstructionBudgetClosed will read ParentEnd from this slot when the form
                // closes.
                FormHandle.FormClosed += new FormClosedEventHandler(FrmConstructionBudgetClosed);

                //起動処理
                ClsOtherProc.ProcExec_ConstructionBudget(ref FormHandle, m_ConstructionCode, bConstrType, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region 施工処理
        #region 必要書類作成
        /// <summary>
        /// 必要書類作成 呼出し処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_ConstructionCopyList(object sender, EventArgs e)
        {
            try
            {
                // Slot 8 holds FrmNewOrContinueCopy; its close handler reads EndButton rather than
                // ParentEnd.
                const int sprocessnumber = 8;

                //処理の重複起動チェック 重複していたら元の処理に戻る
                FrmNewOrContinueCopy FormHandle = (FrmNewOrContinueCopy)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //初期値はnull 
                //画面存在チェック
                if (FormHandle != null)
                {
                    FormHandle.Activate();
                    return;
                }

                //工事情報選択ﾀﾞｲｱﾛｸﾞから来た場合
                bool bConstrType = CheckconstrLink();

                //画面の生成
                FormHandle = new FrmNewOrContinueCopy();
                // FrmNewOrContinueCopyClosed decides from the dialog result whether this form
                // closes.
                FormHandle.FormClosed += new FormClosedEventHandler(FrmNewOrContinueCopyClosed);

                //起動処理
                ClsOtherProc.ProcExec_ConstructionCopyList(ref FormHandle, m_ConstructionCode, bConstrType, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region 発注補助
        /// <summary>
        /// 発注入力 呼出し処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_PurchaseOrderEntry(object sender, EventArgs e)
        {
            try
            {
                // Slot 9 holds the purchase-order entry form.
                const int sprocessnumber = 9;

                //処理の重複起動チェック 重複していたら元の処理に戻る
                FrmPurchaseOrderEntry FormHandle = (FrmPurchaseOrderEntry)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //初期値はnull 
                //画面存在チェック
                if (FormHandle != null)
                {
                    FormHandle.Activate();
                    return;
                }

                //工事情報選択ﾀﾞｲｱﾛｸﾞから来た場合
                bool bConstrType = CheckconstrLink();

                //画面の生成
                FormHandle = new FrmPurchaseOrderEntry();
                // FrmPurchaseOrderEntryClosed will read ParentEnd from this slot when the form
                // closes.
                FormHandle.FormClosed += new FormClosedEventHandler(FrmPurchaseOrderEntryClosed);

                //起動処理
                ClsOtherProc.ProcExec_PurchaseOrderEntry(ref FormHandle, m_ConstructionCode, bConstrType, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 発注書印刷 呼出し処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_PurchaseOrderPrint(object sender, EventArgs e)
        {
            try
            {
                // Slot 10 holds the purchase-order print form.
                const int sprocessnumber = 10;

                //処理の重複起動チェック 重複していたら元の処理に戻る
                FrmPurchaseOrderPrint FormHandle = (FrmPurchaseOrderPrint)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //初期値はnull 
                //画面存在チェック
                if (FormHandle != null)
                {
                    FormHandle.Activate();
                    return;
                }

                //工事情報選択ﾀﾞｲｱﾛｸﾞから来た場合
                bool bConstrType = CheckconstrLink();

                //画面の生成
                FormHandle = new FrmPurchaseOrderPrint();
                FormHandle.FormClosed += new FormClosedEventHandler(FrmPurchaseOrderPrintClosed);

                //起動処理
                ClsOtherProc.ProcExec_PurchaseOrderPrint(ref FormHandle, m_ConstructionCode, bConstrType, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事台帳 呼出し処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_ConstructionLedger(object sender, EventArgs e)
        {
            try
            {
                // Slot 13 holds the construction-ledger form; unlike slots 2 to 10, this handler
                // does not call CheckconstrLink and passes no link flag to
                // ProcExec_ConstructionLedger.
                const int sprocessnumber = 13;

                //処理の重複起動チェック 重複していたら元の処理に戻る
                FrmConstructionLedger FormHandle = (FrmConstructionLedger)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //初期値はnull 
                //画面存在チェック
                if (FormHandle != null)
                {
                    FormHandle.Activate();
                    return;
                }

                //画面の生成
                FormHandle = new FrmConstructionLedger();
                // FrmConstructionLedgerClosed will read ParentEnd from this slot when the form
                // closes.
                FormHandle.FormClosed += new FormClosedEventHandler(FrmConstructionLedgerClosed);

                //起動処理
                ClsOtherProc.ProcExec_ConstructionLedger(ref FormHandle, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region 出張旅費
        /// <summary>
        /// 出張旅費関係処理 呼出し処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_TAndPCosts(object sender, EventArgs e)
        {
            try
            {
                // Slot 14 holds FrmTAndPCosts; its close handler, FrmTAndPCostsClosed, is not
                // among the Closed handlers in this part of the class.
                const int sprocessnumber = 14;

                //処理の重複起動チェック 重複していたら元の処理に戻る
                FrmTAndPCosts FormHandle = (FrmTAndPCosts)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //初期値はnull 
                //画面存在チェック
                if (FormHandle != null)
                {
                    FormHandle.Activate();
                    return;
                }

                //画面の生成
                FormHandle = new FrmTAndPCosts();
                FormHandle.FormClosed += new FormClosedEventHandler(FrmTAndPCostsClosed);

                //ログインユーザ情報から発生源取得
                int iSpartsCode = CommonMotions.LoginUserData.DepartmentCode;
                // The department and person codes come from the logged-in user rather than from
                // the construction record, and both are passed to ProcExec_TAndPCosts.
                int iPersonCode = CommonMotions.LoginUserData.PersonCode;

                //起動処理
                ClsOtherProc.ProcExec_TAndPCosts(ref FormHandle, m_ConstructionCode, iSpartsCode, iPersonCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region 工事日報
        /// <summary>
        /// 工事日報 呼出し処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_DRConstruction(object sender, EventArgs e)
        {
            try
            {
                // Slot 16 holds FrmDRConstruction.
                const int sprocessnumber = 16;

                //処理の重複起動チェック 重複していたら元の処理に戻る
                FrmDRConstruction FormHandle = (FrmDRConstruction)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //初期値はnull 
                //画面存在チェック
                if (FormHandle != null)
                {
                    FormHandle.Activate();
                    return;
                }

                //画面の生成
                FormHandle = new FrmDRConstruction();
                // The person code passed on comes from
                // m_ConstructionBaseInfo.ConstructionPersonCode, so a null base record throws and
                // is logged before the form is started.
                FormHandle.FormClosed += new FormClosedEventHandler(FrmDRConstructionClosed);

                //工事基本情報から社員コード取得
                int intPersonCode = m_ConstructionBaseInfo.ConstructionPersonCode;

                //起動処理
                ClsOtherProc.ProcExec_DRConstruction(ref FormHandle, m_ConstructionCode, s_CurrentProcessNo, intPersonCode, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
        #region 工事履歴

        /// <summary>
        /// 工事履歴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_Proceedings(object sender, EventArgs e)
        {
            try
            {
                // Slot 17 holds FrmProceedings, started with the same person code from the base
                // record as slot 16.
                const int sprocessnumber = 17;

                //処理の重複起動チェック 重複していたら元の処理に戻る
                FrmProceedings FormHandle = (FrmProceedings)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //初期値はnull 
                //画面存在チェック
                if (FormHandle != null)
                {
                    FormHandle.Activate();
                    return;
                }

                //画面の生成
                FormHandle = new FrmProceedings();
                FormHandle.FormClosed += new FormClosedEventHandler(FrmProceedingsClosed);

                //工事基本情報から社員コード取得
                int intPersonCode = m_ConstructionBaseInfo.ConstructionPersonCode;

                //起動処理
                ClsOtherProc.ProcExec_Proceedings(ref FormHandle, m_ConstructionCode, s_CurrentProcessNo, intPersonCode, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region 日報関係処理
        /// <summary>
        /// 日報関係処理 呼出し処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_DRWork(object sender, EventArgs e)
        {
            try
            {
                // Slot 18 holds FrmDRWork.
                const int sprocessnumber = 18;

                //処理の重複起動チェック 重複していたら元の処理に戻る
                FrmDRWork FormHandle = (FrmDRWork)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //初期値はnull 
                //画面存在チェック
                if (FormHandle != null)
                {
                    FormHandle.Activate();
                    return;
                }

                //画面の生成
                FormHandle = new FrmDRWork();
                FormHandle.FormClosed += new FormClosedEventHandler(FrmDRWorkClosed);

                //ログインユーザから部署・発生源の取得
                int iSpartsCode = CommonMotions.LoginUserData.DepartmentCode;
                // These two user codes are read, but the ProcExec_DRWork call below passes neither
                // them nor m_ConstructionCode.
                int iPersonCode = CommonMotions.LoginUserData.PersonCode;

                //起動処理
                ClsOtherProc.ProcExec_DRWork(ref FormHandle, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region 材料払出処理
        /// <summary>
        /// 材料払出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_MaterialReserve(object sender, EventArgs e)
        {
            try
            {
                // Slot 26 holds the material-issue entry form.
                const int sprocessnumber = 26;

                //処理の重複起動チェック 重複していたら元の処理に戻る
                FrmMaterialReserveEntry FormHandle = (FrmMaterialReserveEntry)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //初期値はnull 
                //画面存在チェック
                if (FormHandle != null)
                {
                    FormHandle.Activate();
                    return;
                }

                //画面の生成
                FormHandle = new FrmMaterialReserveEntry();
                // FrmMaterialReserveClosed is the close handler for this form.
                FormHandle.FormClosed += new FormClosedEventHandler(FrmMaterialReserveClosed);

                //起動処理
                ClsOtherProc.ProcExec_MaterialReserve(ref FormHandle, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 材料返品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_MaterialReturn(object sender, EventArgs e)
        {
            try
            {
                // Slot 27 holds the material-return entry form.
                const int sprocessnumber = 27;

                //処理の重複起動チェック 重複していたら元の処理に戻る
                FrmMaterialReturnEntry FormHandle = (FrmMaterialReturnEntry)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //初期値はnull 
                //画面存在チェック
                if (FormHandle != null)
                {
                    FormHandle.Activate();
                    return;
                }

                //画面の生成
                FormHandle = new FrmMaterialReturnEntry();
                // FrmMaterialReturnClosed is the close handler for this form.
                FormHandle.FormClosed += new FormClosedEventHandler(FrmMaterialReturnClosed);

                //起動処理
                ClsOtherProc.ProcExec_MaterialReturn(ref FormHandle, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion 材料払出処理

        #region 請求確認処理
        /// <summary>
        /// 請求書入力 呼出し処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_RequestInput(object sender, EventArgs e)
        {
            try
            {
                // Slot 31 holds the request-input form.
                const int sprocessnumber = 31;

                //処理の重複起動チェック 重複していたら元の処理に戻る
                FrmRequestInput FormHandle = (FrmRequestInput)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //初期値はnull 
                //画面存在チェック
                if (FormHandle != null)
                {
                    FormHandle.Activate();
                    return;
                }

                //画面の生成
                FormHandle = new FrmRequestInput();
                // FrmRequestInputClosed is the close handler for this form.
                FormHandle.FormClosed += new FormClosedEventHandler(FrmRequestInputClosed);

                //起動処理
                ClsOtherProc.ProcExec_RequestInput(ref FormHandle, m_ConstructionCode, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 請求書印刷 呼出し処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_RequestPrint(object sender, EventArgs e)
        {
            try
            {
                // Slot 32 holds FrmRequestPrintSel; ProcExec_RequestPrint is called without
                // m_EditLock.
                const int sprocessnumber = 32;

                //処理の重複起動チェック 重複していたら元の処理に戻る
                FrmRequestPrintSel FormHandle = (FrmRequestPrintSel)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //初期値はnull 
                //画面存在チェック
                if (FormHandle != null)
                {
                    FormHandle.Activate();
                    return;
                }

                //画面の生成
                FormHandle = new FrmRequestPrintSel();
                // FrmRequestPrintClosed is the close handler for this form.
                FormHandle.FormClosed += new FormClosedEventHandler(FrmRequestPrintClosed);

                //起動処理
                ClsOtherProc.ProcExec_RequestPrint(ref FormHandle, m_ConstructionCode, s_CurrentProcessNo, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 支払確認 呼出し処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessExecute_PaymentConfirmation(object sender, EventArgs e)
        {
            try
            {
                // Slot 30 holds FrmSelectPayment; ProcExec_PaymentConfirmation is also called
                // without m_EditLock.
                const int sprocessnumber = 30;

                //処理の重複起動チェック 重複していたら元の処理に戻る
                FrmSelectPayment FormHandle = (FrmSelectPayment)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //初期値はnull 
                //画面存在チェック
                if (FormHandle != null)
                {
                    FormHandle.Activate();
                    return;
                }

                //画面の生成
                FormHandle = new FrmSelectPayment();
                // FrmPaymentConfirmationClosed is the close handler for this form.
                FormHandle.FormClosed += new FormClosedEventHandler(FrmPaymentConfirmationClosed);

                //起動処理
                ClsOtherProc.ProcExec_PaymentConfirmation(ref FormHandle, m_ConstructionCode, s_CurrentProcessNo, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
        #endregion
        #endregion

        #region 子画面終了時イベント
        #region 受注処理
        /// <summary>
        /// 基本情報入力 終了後処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmConstructionBaseInfoClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The same slot index as in ProcessExecute_ConstructionBaseInfo, so the handle
                // read here is the form that just closed.
                const int sprocessnumber = 2;

                // The closed form is taken from the shared slot rather than from sender.
                FrmConstructionBaseInfo FormHandle = (FrmConstructionBaseInfo)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //戻る画面判定用
                bool bParentEnd = FormHandle.ParentEnd;
                // Both result flags are copied before ProcFormClose(sprocessnumber) runs, so the
                // decisions below do not depend on what that call does to the slot.
                bool dateChenge = FormHandle.DataChenge;

                //設定画面クローズ処理
                ClsOtherProc.ProcFormClose(sprocessnumber);

                //このメソッド内に持っている情報を終了させる
                if (bParentEnd == true)
                {
                    // When the child asks the parent to end, m_CloseingProcessOn is cleared and
                    // this form closes too.
                    m_CloseingProcessOn = false;
                    //終了
                    Close();
                }
                else
                {
                    // Unlike the other Closed handlers, this branch does not rebuild the context
                    // menu.
                    Activate();
                    // Only when the child reports changed data are the base-information fields
                    // reloaded through GetBaseInfoData, followed by InitDataLoad to redraw the
                    // screen; the order matters because InitDataLoad shows the values just
                    // fetched.
                    if (dateChenge)
                    {
                        //情報を取得しなおしたのでGlobal変数を上書きする
                        GetBaseInfoData();
                        //画面の文字列を表示しなおす
                        InitDataLoad();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 見積入力 終了後処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmEstimateInputClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 3 is read, matching ProcessExecute_EstimateInput.
                const int sprocessnumber = 3;

                // ParentEnd is copied before ProcFormClose(sprocessnumber) runs.
                FrmEstimateInput FormHandle = (FrmEstimateInput)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //戻る画面判定用
                bool bParentEnd = FormHandle.ParentEnd;

                //設定画面クローズ処理
                ClsOtherProc.ProcFormClose(sprocessnumber);

                //このメソッド内に持っている情報を終了させる
                if (bParentEnd == true)
                {
                    //承認書類を経由していたら
                    if (judgmentApprovalScreen())
                    {
                        // m_ParentEnd is raised only when the current process entry is 205;
                        // otherwise it keeps its existing value while the form still closes.
                        m_ParentEnd = true;
                    }

                    // m_CloseingProcessOn is cleared before Close is called.
                    m_CloseingProcessOn = false;
                    //終了
                    Close();
                }
                else
                {
                    //コンテキストメニュー更新
                    UpDateProcessContextMenu();

                    // The menu is rebuilt before activation, so entries reflect the current
                    // process list when the form comes back to the front.
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 見積印刷 終了後処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmEstimatePrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 4 is read, matching ProcessExecute_EstimatePrint; this handler does not
                // check judgmentApprovalScreen.
                const int sprocessnumber = 4;

                FrmEstimatePrint FormHandle = (FrmEstimatePrint)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //戻る画面判定用
                bool bParentEnd = FormHandle.ParentEnd;

                //設定画面クローズ処理
                ClsOtherProc.ProcFormClose(sprocessnumber);

                //このメソッド内に持っている情報を終了させる
                if (bParentEnd == true)
                {
                    // m_CloseingProcessOn is cleared without touching m_ParentEnd, then this form
                    // closes.
                    m_CloseingProcessOn = false;
                    //終了
                    Close();
                }
                else
                {
                    //コンテキストメニュー更新
                    UpDateProcessContextMenu();

                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 見積集計 終了後処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmEstimateBudgetClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 5 is read, matching ProcessExecute_EstimateBudget.
                const int sprocessnumber = 5;

                FrmEstimateBudget FormHandle = (FrmEstimateBudget)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //戻る画面判定用
                bool bParentEnd = FormHandle.ParentEnd;

                //設定画面クローズ処理
                ClsOtherProc.ProcFormClose(sprocessnumber);

                //このメソッド内に持っている情報を終了させる
                if (bParentEnd == true)
                {
                    //承認書類を経由していたら
                    if (judgmentApprovalScreen())
                    {
                        // As in FrmEstimateInputClosed, m_ParentEnd is raised only when the
                        // current process entry is 205.
                        m_ParentEnd = true;
                    }

                    m_CloseingProcessOn = false;
                    //終了
                    Close();
                }
                else
                {
                    //コンテキストメニュー更新
                    UpDateProcessContextMenu();

                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事予算入力 終了後処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmConstructionBudgetClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 6 is read, matching ProcessExecute_ConstructionBudget, and the approval
                // check is applied the same way as for slots 3 and 5.
                const int sprocessnumber = 6;

                FrmConstructionBudget FormHandle = (FrmConstructionBudget)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //戻る画面判定用
                bool bParentEnd = FormHandle.ParentEnd;

                //設定画面クローズ処理
                ClsOtherProc.ProcFormClose(sprocessnumber);

                //このメソッド内に持っている情報を終了させる
                if (bParentEnd == true)
                {
                    //承認書類を経由していたら
                    if (judgmentApprovalScreen())
                    {
                        m_ParentEnd = true;
                    }

                    m_CloseingProcessOn = false;
                    //終了
                    Close();
                }
                else
                {
                    //コンテキストメニュー更新
                    UpDateProcessContextMenu();

                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region 施工処理
        #region 必要書類作成
        /// <summary>
        /// 必要書類作成 終了後処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmNewOrContinueCopyClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 8 is read, matching ProcessExecute_ConstructionCopyList.
                const int sprocessnumber = 8;

                // The returned values are read from the form before ProcFormClose(sprocessnumber)
                // runs.
                FrmNewOrContinueCopy FormHandle = (FrmNewOrContinueCopy)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //戻り値が必要なのでここで情報を受け取る
                int intConstructionCode = FormHandle.ConstructionCode;
                // ConstructionCode and NewConstruction are copied into locals here, but nothing
                // below reads them.
                bool bNewConstruction = FormHandle.NewConstruction;

                // EndButton is the only result that decides what happens next.
                DialogResult dialogResult = FormHandle.EndButton;

                //設定画面クローズ処理
                ClsOtherProc.ProcFormClose(sprocessnumber);

                //キャンセルなら処理を抜ける
                if (dialogResult == DialogResult.Cancel)
                {
                    // Cancel leaves this form open and unchanged, without rebuilding the menu or
                    // activating it.
                    return;
                }

                // Any result other than Cancel sets m_CloseingProcessOn to true before closing,
                // whereas the other Closed handlers set it to false.
                m_CloseingProcessOn = true;
                //終了
                Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region 発注補助
        /// <summary>
        /// 発注入力 終了後処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPurchaseOrderEntryClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 9 is read, matching ProcessExecute_PurchaseOrderEntry, and the approval
                // check is applied as for slots 3, 5 and 6.
                const int sprocessnumber = 9;

                FrmPurchaseOrderEntry FormHandle = (FrmPurchaseOrderEntry)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //戻る画面判定用
                bool bParentEnd = FormHandle.ParentEnd;

                //設定画面クローズ処理
                ClsOtherProc.ProcFormClose(sprocessnumber);

                //このメソッド内に持っている情報を終了させる
                if (bParentEnd == true)
                {
                    //承認書類を経由していたら
                    if (judgmentApprovalScreen())
                    {
                        m_ParentEnd = true;
                    }

                    // m_CloseingProcessOn is cleared before this form closes.
                    m_CloseingProcessOn = false;
                    //終了
                    Close();
                }
                else
                {
                    //コンテキストメニュー更新
                    UpDateProcessContextMenu();

                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 発注書印刷 終了後処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPurchaseOrderPrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 10 is read, matching ProcessExecute_PurchaseOrderPrint; no approval check
                // is made here.
                const int sprocessnumber = 10;

                FrmPurchaseOrderPrint FormHandle = (FrmPurchaseOrderPrint)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //戻る画面判定用
                bool bParentEnd = FormHandle.ParentEnd;

                //設定画面クローズ処理
                ClsOtherProc.ProcFormClose(sprocessnumber);

                //このメソッド内に持っている情報を終了させる
                if (bParentEnd == true)
                {
                    // m_CloseingProcessOn is cleared without touching m_ParentEnd, then this form
                    // closes.
                    m_CloseingProcessOn = false;
                    //終了
                    Close();
                }
                else
                {
                    //コンテキストメニュー更新
                    UpDateProcessContextMenu();

                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事台帳 終了後処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmConstructionLedgerClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Slot 13 is read, matching ProcessExecute_ConstructionLedger; no approval check
                // is made here.
                const int sprocessnumber = 13;

                FrmConstructionLedger FormHandle = (FrmConstructionLedger)ClsExcute.SubFormHandleList[sprocessnumber].SubFormHandle;

                //戻る画面判定用
                bool bParentEnd = FormHandle.ParentEnd;

                //設定画面クローズ処理
                ClsOtherProc.ProcFormClose(sprocessnumber);

                //このメソッド内に持っている情報を終了させる
                if (bParentEnd == true)
                {
                    // m_CloseingProcessOn is cleared without touching m_ParentEnd, then this form
                    // closes.
                    m_CloseingProcessOn = false;
                    //終了
                    Close();
                }
                else
                {
                    //コンテキストメニュー更新
                    UpDateProcessContextMenu();

                    // The context menu is rebuilt before Activate, so it matches the current
                    // process list when this form returns to the front.
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
