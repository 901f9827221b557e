/*
 * Handles the FormClosed events of this estimate screen's child windows and runs the screen's
 * load-time setup. Each close handler uses a ProcIndex value as its index into
 * ClsExcute.SubFormHandleList, casts that slot's stored handle back to the child form, and
 * releases the slot through ClsOtherProc.ProcFormClose. Most children also carry a ParentEnd flag
 * that decides whether this form closes too or refreshes its process context menu and takes focus
 * back. InitFormLoad builds menus and display items, checks the estimate approval state, loads
 * data, then applies locking, dual-mode and linked-slip handling in that order.
 * InitDspParentButton decides whether the join/tie judgement panel is shown.
 */
#region 使用クラス
using ProcessManagement.Common;
using System;
using System.Linq;
using System.Windows.Forms;
#endregion
namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 見積入力画面
    /// </summary>
    public partial class FrmEstimateInput : Form
    {
        #region 子ウィンドウClosedイベント
        //--------------------------------------------------
        // 明細合計書子ウィンドウClosedイベント
        //--------------------------------------------------
        private void FrmTAndPCostsClosed(object sender, FormClosedEventArgs e)
        {
            // Any exception from the lookup, the cast or the close steps is caught and logged
            // here, so it never escapes the FormClosed event.
            try
            {
                // The enum value is the slot number in SubFormHandleList, and the same number is
                // passed to ProcFormClose, so both steps act on the same child entry.
                int iIndex = (int)ClsExcute.ProcIndex.TAndPCosts;
                // ParentEnd is read through the stored handle before ProcFormClose runs, because
                // that call deletes the handle from this slot.
                FrmTAndPCosts oFrmTAndPCosts = (FrmTAndPCosts)ClsExcute.SubFormHandleList[iIndex].SubFormHandle;
                //親子Form間制御フラグ取得
                bool ExitFlag = oFrmTAndPCosts.ParentEnd;

                //ハンドル削除とサブフォーム起動フラグ初期化
                ClsOtherProc.ProcFormClose(iIndex);

                // ParentEnd true means the child has asked the parent to end as well, so this form
                // closes instead of being refreshed and reactivated.
                if (ExitFlag)
                {
                    // The flag is cleared before Close() is called, so this form's own closing
                    // handling sees it as false.
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    //親ウィンドウのプロセスコンテキストメニュー更新
                    UpDateProcessContextMenu(false);

                    // 子ウインドウから戻ったらアクティブ化
                    Activate();
                }
            }
            catch (Exception ex)
            {
                // If the exception happens before ProcFormClose, the slot is not released and
                // nothing is rethrown; only the log line records the failure.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        //--------------------------------------------------
        // 請負契約書子ウィンドウClosedイベント
        //--------------------------------------------------
        private void FrmDRConstructionClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Follows the same steps as the details-total handler, keyed on the DRConstruction
                // slot and its contract child form.
                int iIndex = (int)ClsExcute.ProcIndex.DRConstruction;
                FrmDRConstruction oFrmDRConstruction = (FrmDRConstruction)ClsExcute.SubFormHandleList[iIndex].SubFormHandle;
                //親子Form間制御フラグ取得
                bool ExitFlag = oFrmDRConstruction.ParentEnd;

                //ハンドル削除とサブフォーム起動フラグ初期化
                ClsOtherProc.ProcFormClose(iIndex);

                // When ExitFlag is true, the context menu is not refreshed and the form is not
                // activated; only Close() runs.
                if (ExitFlag)
                {
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    //親ウィンドウのプロセスコンテキストメニュー更新
                    UpDateProcessContextMenu(false);

                    // 子ウインドウから戻ったらアクティブ化
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        //--------------------------------------------------
        // 御見積書/請求書子ウィンドウClosedイベント
        //--------------------------------------------------
        private void FrmProceedingsClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Follows the same steps again, using the Proceedings slot shared by the estimate
                // and invoice child window.
                int iIndex = (int)ClsExcute.ProcIndex.Proceedings;
                FrmProceedings oFrmProceedings = (FrmProceedings)ClsExcute.SubFormHandleList[iIndex].SubFormHandle;
                //親子Form間制御フラグ取得
                bool ExitFlag = oFrmProceedings.ParentEnd;

                //ハンドル削除とサブフォーム起動フラグ初期化
                ClsOtherProc.ProcFormClose(iIndex);

                // The branch taken here matches the other handlers: end the parent, or refresh its
                // menu and reactivate it.
                if (ExitFlag)
                {
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    //親ウィンドウのプロセスコンテキストメニュー更新
                    UpDateProcessContextMenu(false);

                    // 子ウインドウから戻ったらアクティブ化
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        //--------------------------------------------------
        // 工事打ち合せ記録子ウィンドウClosedイベント
        //--------------------------------------------------
        private void FrmDRWorkClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Follows the same steps, keyed on the DRWork slot for the meeting-record child
                // form.
                int iIndex = (int)ClsExcute.ProcIndex.DRWork;
                FrmDRWork oFrmDRWork = (FrmDRWork)ClsExcute.SubFormHandleList[iIndex].SubFormHandle;
                //親子Form間制御フラグ取得
                bool ExitFlag = oFrmDRWork.ParentEnd;

                //ハンドル削除とサブフォーム起動フラグ初期化
                ClsOtherProc.ProcFormClose(iIndex);

                if (ExitFlag)
                {
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    //親ウィンドウのプロセスコンテキストメニュー更新
                    UpDateProcessContextMenu(false);

                    // 子ウインドウから戻ったらアクティブ化
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        //--------------------------------------------------
        // 支給材入力子ウィンドウClosedイベント
        //--------------------------------------------------
        private void FrmMaterialReserveClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The MaterialReserve slot holds an FrmMaterialReserveEntry, so the cast type
                // differs from the slot name.
                int iIndex = (int)ClsExcute.ProcIndex.MaterialReserve;
                FrmMaterialReserveEntry oFrmMaterialReserveEntry = (FrmMaterialReserveEntry)ClsExcute.SubFormHandleList[iIndex].SubFormHandle;
                //親子Form間制御フラグ取得
                bool ExitFlag = oFrmMaterialReserveEntry.ParentEnd;

                //ハンドル削除とサブフォーム起動フラグ初期化
                ClsOtherProc.ProcFormClose(iIndex);

                if (ExitFlag)
                {
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    //親ウィンドウのプロセスコンテキストメニュー更新
                    UpDateProcessContextMenu(false);

                    // 子ウインドウから戻ったらアクティブ化
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        //--------------------------------------------------
        // 支給返却入力子ウィンドウClosedイベント
        //--------------------------------------------------
        private void FrmMaterialReturnClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The MaterialReturn slot holds an FrmMaterialReturnEntry and follows the same
                // close sequence.
                int iIndex = (int)ClsExcute.ProcIndex.MaterialReturn;
                FrmMaterialReturnEntry oFrmMaterialReturnEntry = (FrmMaterialReturnEntry)ClsExcute.SubFormHandleList[iIndex].SubFormHandle;
                //親子Form間制御フラグ取得
                bool ExitFlag = oFrmMaterialReturnEntry.ParentEnd;

                //ハンドル削除とサブフォーム起動フラグ初期化
                ClsOtherProc.ProcFormClose(iIndex);

                if (ExitFlag)
                {
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    //親ウィンドウのプロセスコンテキストメニュー更新
                    UpDateProcessContextMenu(false);

                    // 子ウインドウから戻ったらアクティブ化
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        //--------------------------------------------------
        // 材料要求書子ウィンドウClosedイベント
        //--------------------------------------------------
        private void FrmRequestInputClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Follows the same steps for the RequestInput slot.
                int iIndex = (int)ClsExcute.ProcIndex.RequestInput;
                FrmRequestInput oFrmRequestInput = (FrmRequestInput)ClsExcute.SubFormHandleList[iIndex].SubFormHandle;
                //親子Form間制御フラグ取得
                bool ExitFlag = oFrmRequestInput.ParentEnd;

                //ハンドル削除とサブフォーム起動フラグ初期化
                ClsOtherProc.ProcFormClose(iIndex);

                if (ExitFlag)
                {
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    //親ウィンドウのプロセスコンテキストメニュー更新
                    UpDateProcessContextMenu(false);

                    // 子ウインドウから戻ったらアクティブ化
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        //--------------------------------------------------
        // 材料要求書 出力形式選択画面Closedイベント
        //--------------------------------------------------
        private void FrmRequestPrintClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The print-format selection window has no ParentEnd check, so closing it never
                // closes this form; it always releases the slot, refreshes the menu and
                // reactivates.
                int iIndex = (int)ClsExcute.ProcIndex.RequestPrint;
                FrmRequestPrintSel oFrmRequestPrintSel = (FrmRequestPrintSel)ClsExcute.SubFormHandleList[iIndex].SubFormHandle;
                //ハンドル削除とサブフォーム起動フラグ初期化
                ClsOtherProc.ProcFormClose(iIndex);

                //親ウィンドウのプロセスコンテキストメニュー更新
                UpDateProcessContextMenu(false);

                // 子ウインドウから戻ったらアクティブ化
                Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        //--------------------------------------------------
        // 入金確認書/支払確認書 出力形式選択画面Closedイベント
        //--------------------------------------------------
        private void FrmPaymentConfirmationClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Follows the same simplified sequence as the print-format handler: no exit check,
                // always refresh and activate.
                int iIndex = (int)ClsExcute.ProcIndex.PaymentConfirmation;
                FrmSelectPayment oFrmRequestPrintSel = (FrmSelectPayment)ClsExcute.SubFormHandleList[iIndex].SubFormHandle;
                //ハンドル削除とサブフォーム起動フラグ初期化
                ClsOtherProc.ProcFormClose(iIndex);

                //親ウィンドウのプロセスコンテキストメニュー更新
                UpDateProcessContextMenu(false);

                // 子ウインドウから戻ったらアクティブ化
                Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
        #region 画面初期化
        //--------------------------------------------------
        // 画面初期化
        //--------------------------------------------------
        private void InitFormLoad()
        {

            // Steps run in a fixed order: the approval state must be known before InitDataLoad,
            // and the locking and menu steps depend on data having loaded.
            try
            {
                // メニューストリップ設定
                SetExecMenuStrip();

                // 画面表示項目設定
                SetDisplayObject();

                //稟議申請パネルの表示制御
                ClsCommonApproval.CtrlConstrAppPanel(ClsExcute.AppovalList.First(x => x.Value.Equals("積算見積書承認")).Key,
                                                     m_ConstructionCode, CommonDefine.s_Default_OrderNo, m_ApplPnlList);

                // 承認状態確認
                if (ClsCommonApproval.CheckProcessApproval(m_ConstructionCode,
                                     ClsExcute.AppovalList.First(x => x.Value.Equals("積算見積書承認")).Key, CommonDefine.s_Default_OrderNo))
                {
                    //承認状態にする
                    m_ApprovalFlag     = true;
                    // m_EditLock only records the lock at this point; the controls are made
                    // read-only further down, after the data load succeeds.
                    m_EditLock         = true;
                }

                // 初期データの取得
                if (!InitDataLoad())
                {
                    // A failed load returns before read-only handling, context-menu creation,
                    // dual-mode hiding and linked-slip loading, so none of those steps run.
                    return;
                }
                //確認申請  取消  画面制御
                if (m_EditLock)
                {
                    // The read-only switch is called only when the approval check set the lock;
                    // otherwise the controls keep the editable state that set-up gave them.
                    EstimaiteInputReadOnly(true);
                }

                // コンテキストメニューへ上書き保存ボタンを追加
                CreateProcessContextMenu(m_SubForm);

                // 予算、入出金連携中は画面の制御を行う
                if (m_DualModeFlg)
                {
                    // 「入力結果」、「承認者」を非表示にする
                    pnlApprovalButton.Visible = false;
                    // In dual mode both approval panels are hidden whatever the approval state
                    // found above, so an approved estimate also shows no approval buttons.
                    pnlApproval.Visible       = false;
                }

                //明細書登録済みの制御
                bAmountAllocationStopFlg = false;

                // 連携伝票情報取得
                if (m_CheckForm)
                {
                    // Linked slip information is loaded only when m_CheckForm is set, and it is
                    // the last step of initialisation.
                    LinkBudgetPetitionProc();
                }

            }
            catch (Exception ex)
            {
                // An exception at any step skips all later steps and is only logged, so the form
                // can open partly initialised.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        //--------------------------------------------------
        // 親相手先がある場合の表示ボタン制御
        //--------------------------------------------------
        private void InitDspParentButton()
        {
            // panel3 is hidden first, so both early returns below leave it hidden rather than in
            // its previous state.
            try
            {
                // 判断パネルは一旦非表示
                this.panel3.Visible = false;

                // 合流・紐付の親情報のみ表示
                if(m_Panel3Visible == false)
                {
                    // When m_Panel3Visible is false, the panel stays hidden regardless of the join
                    // or tie flags.
                    return;
                }

                // 合流・紐付がない場合
                if (m_ConstructionBaseInfo.TyingFlg == 0
                    && m_ConstructionBaseInfo.JoinFlg == 0)
                {
                    // The panel is shown only if at least one flag is nonzero; for example,
                    // TyingFlg 0 and JoinFlg 1 passes this check, while both 0 returns with the
                    // panel hidden.
                    return;
                }

                // 判断パネルの制御
                this.panel3.Visible = true;
            }
            catch (Exception ex)
            {
                // Failures here are logged only; the panel keeps whatever visibility had been set
                // when the exception occurred.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
    }

}
