/*
 * Opens the child windows that the main menu launches and records each one in
 * ClsExcute.SubFormHandleList under its ProcIndex slot. Each ProcExec method takes a form instance
 * from the caller. Some first run the modal DispTyingForm dialog to settle a construction code.
 * Then the method registers the form through ExecFormEntry, copies codes and flags onto it, shows
 * it and places it relative to the parent form. ProcFormClose disposes whatever form a slot holds
 * and clears that slot. Every method here catches any exception and only logs it, so callers get
 * no error signal except DispTyingForm's false result.
 */
using System;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;

using ProcessManagement.Forms.DataEntry;
using ProcessManagement.Forms.SubForms;
using System.Reflection;

namespace ProcessManagement.Common
{
    /// <summary>
    /// FrmMainMenuにて呼び出される処理の実行ロジック
    /// </summary>
    public static class ClsOtherProc
    {
        /// <summary>
        /// ILogオブジェクト
        /// </summary>
        private static readonly log4net.ILog logger =
                    log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region 選択された処理の呼出し

        /// <summary>
        /// メインメニューの仕掛り工事を初期化する
        /// </summary>
        public static void ProcExec_MainMenu()
        {
            // Wrapping ClearProcess in try keeps any failure from propagating to the caller; the
            // reset is simply logged and skipped.
            try
            {
                ClsExcute.ClearProcess();
            }
            catch (Exception ex)
            {
                // Logs at error level with the method name and message only; nothing is rethrown,
                // so the caller cannot tell whether ClearProcess succeeded.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 工事基本情報の実行
        /// </summary>
        /// <param name="frm">外部フォーム</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="bLinkFlg">工事紐付遷移フラグ</param>
        /// <param name="CurProcNo">処理ナンバー</param>
        /// <param name="EditLock">編集ロック</param>
        /// <param name="ParentsForm">親フォーム</param>
        public static void ProcExec_ConstructionBaseInfo(ref FrmConstructionBaseInfo frm, int ConstrCode, 
                            bool bLinkFlg, int CurProcNo, bool EditLock, Form ParentsForm)
        {
            // The linked methods share one sequence: an optional tying dialog, then registration,
            // then the property hand-off, Show and positioning. A cancel in the dialog leaves the
            // form unregistered and hidden.
            try
            {
                //処理Noの定義
                int ProcessNo = (int)ClsExcute.ProcIndex.ConstructionBaseInfo;
                // A local copy is used so DispTyingForm can replace the code through its ref
                // parameter. Without the dialog, the caller's code goes through unchanged.
                int buffConstrCode = ConstrCode;

                //工事選択（工事紐付きフォームの場合のみ）
                if (bLinkFlg)
                {
                    // Returning here comes before ExecFormEntry, so a cancelled or failed
                    // selection neither registers nor shows frm.
                    if (DispTyingForm(ProcessNo, ref buffConstrCode) == false) return;
                }

                //子画面を前面に
                ExecFormEntry(ProcessNo, CurProcNo, frm);

                // These properties are set before Show, so on a form not yet shown they are
                // already in place when its Load handling first runs.
                frm.ConstructionCode = buffConstrCode;      //工事コード
                frm.EditLock = EditLock;                    //編集ロック
                frm.SubForm = true;                         //子画面フラグ..ON
                // ShowInTaskbar gives the child window its own taskbar button.
                frm.ShowInTaskbar = true;

                // Location is assigned only after Show. It replaces whatever position the
                // StartPosition setting produced when the window appeared.
                frm.Show();
                // SetFormPosion derives the position from the parent's current location. A null
                // ParentsForm throws here after frm is already registered and shown, so the window
                // stays open where Windows put it and the error is only logged.
                frm.Location = CommonMotions.SetFormPosion(ParentsForm.Location);       //表示座標
                // Only this method calls Activate to bring its window to the foreground; the other
                // ProcExec methods rely on Show alone.
                frm.Activate();
                
            }
            catch (Exception ex)
            {
                // Only the method name from GetMethodName and the exception message are logged;
                // the stack trace is not passed to the logger.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 見積入力の実行
        /// </summary>
        /// <param name="frm">外部フォーム</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="bLinkFlg">工事紐付遷移フラグ</param>
        /// <param name="CurProcNo">処理ナンバー</param>
        /// <param name="EditLock">編集ロック</param>
        /// <param name="ParentsForm">親フォーム</param>
        public static void ProcExec_EstimateInput(ref FrmEstimateInput frm, int ConstrCode,
                            bool bLinkFlg, int CurProcNo, bool EditLock, Form ParentsForm)
        {
            // Follows the base-info sequence for the estimate input form in the EstimateInput
            // slot, without the final Activate call.
            try
            {
                //処理Noの定義
                int ProcessNo = (int)ClsExcute.ProcIndex.EstimateInput;
                int buffConstrCode = ConstrCode;

                //工事選択（工事紐付きフォームの場合のみ）
                if (bLinkFlg)
                {
                    // Example: with bLinkFlg true and the dialog closed with DialogResult.No,
                    // DispTyingForm returns false and nothing further happens. With bLinkFlg
                    // false, the dialog is skipped entirely.
                    if (DispTyingForm(ProcessNo, ref buffConstrCode) == false) return;
                }

                //子画面を前面に
                ExecFormEntry(ProcessNo, CurProcNo, frm);

                // buffConstrCode is either the caller's ConstrCode or the code chosen in the tying
                // dialog.
                frm.ConstructionCode = buffConstrCode;      //工事コード
                frm.EditLock = EditLock;                    //編集ロック
                frm.SubForm = true;                         //子画面フラグ..ON
                frm.ShowInTaskbar = true;

                frm.Show();
                frm.Location = CommonMotions.SetFormPosion(ParentsForm.Location);       //表示座標

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 見積印刷の実行
        /// </summary>
        /// <param name="frm">外部フォーム</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="bLinkFlg">工事紐付遷移フラグ</param>
        /// <param name="CurProcNo">処理ナンバー</param>
        /// <param name="EditLock">編集ロック</param>
        /// <param name="ParentsForm">親フォーム</param>
        public static void ProcExec_EstimatePrint(ref FrmEstimatePrint frm, int ConstrCode,
                            bool bLinkFlg, int CurProcNo, bool EditLock, Form ParentsForm)
        {

            // Estimate print uses the same linked flow and registers under
            // ProcIndex.EstimatePrint.
            try
            {
                //処理Noの定義
                int ProcessNo = (int)ClsExcute.ProcIndex.EstimatePrint;
                int buffConstrCode = ConstrCode;

                //工事選択（工事紐付きフォームの場合のみ）
                if (bLinkFlg)
                {
                    // If DispTyingForm fails internally, it logs the error and returns false, so
                    // this method stops here rather than showing the form.
                    if (DispTyingForm(ProcessNo, ref buffConstrCode) == false) return;
                }

                //子画面を前面に
                ExecFormEntry(ProcessNo, CurProcNo, frm);

                frm.ConstructionCode = buffConstrCode;      //工事コード
                // The print form receives the same EditLock value that the entry forms get.
                frm.EditLock = EditLock;                    //編集ロック
                frm.SubForm = true;                         //子画面フラグ..ON
                frm.ShowInTaskbar = true;

                frm.Show();
                frm.Location = CommonMotions.SetFormPosion(ParentsForm.Location);       //表示座標

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }


        /// <summary>
        /// 見積予算入力の実行
        /// </summary>
        /// <param name="frm">外部フォーム</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="bLinkFlg">工事紐付遷移フラグ</param>
        /// <param name="CurProcNo">処理ナンバー</param>
        /// <param name="EditLock">編集ロック</param>
        /// <param name="ParentsForm">親フォーム</param>
        public static void ProcExec_EstimateBudget(ref FrmEstimateBudget frm, int ConstrCode,
                            bool bLinkFlg, int CurProcNo, bool EditLock, Form ParentsForm)
        {
            // Same flow for the estimate budget form, keyed by ProcIndex.EstimateBudget, so
            // ProcFormClose with that index disposes this window.
            try
            {
                //処理Noの定義
                int ProcessNo = (int)ClsExcute.ProcIndex.EstimateBudget;
                int buffConstrCode = ConstrCode;

                //工事選択（工事紐付きフォームの場合のみ）
                if (bLinkFlg)
                {
                    if (DispTyingForm(ProcessNo, ref buffConstrCode) == false) return;
                }

                //子画面を前面に
                ExecFormEntry(ProcessNo, CurProcNo, frm);

                frm.ConstructionCode = buffConstrCode;      //工事コード
                frm.EditLock = EditLock;                    //編集ロック
                frm.SubForm = true;                         //子画面フラグ..ON
                frm.ShowInTaskbar = true;

                // Show comes after ExecFormEntry, so the slot already points at this form while it
                // is opening.
                frm.Show();
                frm.Location = CommonMotions.SetFormPosion(ParentsForm.Location);       //表示座標

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 工事予算入力の実行
        /// </summary>
        /// <param name="frm">外部フォーム</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="bLinkFlg">工事紐付遷移フラグ</param>
        /// <param name="CurProcNo">処理ナンバー</param>
        /// <param name="EditLock">編集ロック</param>
        /// <param name="ParentsForm">親フォーム</param>
        public static void ProcExec_ConstructionBudget(ref FrmConstructionBudget frm, int ConstrCode,
                            bool bLinkFlg, int CurProcNo, bool EditLock, Form ParentsForm)
        {
            // Same linked flow for the construction budget form in the ConstructionBudget slot.
            try
            {
                //処理Noの定義
                int ProcessNo = (int)ClsExcute.ProcIndex.ConstructionBudget;
                int buffConstrCode = ConstrCode;

                //工事選択（工事紐付きフォームの場合のみ）
                if (bLinkFlg)
                {
                    // The dialog receives the ConstructionBudget index as its OperationProcess, so
                    // it knows which menu item started it.
                    if (DispTyingForm(ProcessNo, ref buffConstrCode) == false) return;
                }

                //子画面を前面に
                ExecFormEntry(ProcessNo, CurProcNo, frm);

                frm.ConstructionCode = buffConstrCode;      //工事コード
                frm.EditLock = EditLock;                    //編集ロック
                frm.SubForm = true;                         //子画面フラグ..ON
                frm.ShowInTaskbar = true;

                frm.Show();
                frm.Location = CommonMotions.SetFormPosion(ParentsForm.Location);       //表示座標

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }



        /// <summary>
        /// 工事複写の実行
        /// </summary>
        /// <param name="frm">外部フォーム</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="bLinkFlg">工事紐付遷移フラグ</param>
        /// <param name="CurProcNo">処理ナンバー</param>
        /// <param name="EditLock">編集ロック</param>
        /// <param name="ParentsForm">親フォーム</param>
        public static void ProcExec_ConstructionCopyList(ref FrmNewOrContinueCopy frm, int ConstrCode,
                            bool bLinkFlg, int CurProcNo, bool EditLock, Form ParentsForm)
        {
            // Copy-list flow: a tying dialog when linked, then registration under
            // ConstructionCopyList, then the code and child flags before Show.
            try
            {
                //処理Noの定義
                int ProcessNo = (int)ClsExcute.ProcIndex.ConstructionCopyList;
                int buffConstrCode = ConstrCode;

                //工事選択（工事紐付きフォームの場合のみ）
                if (bLinkFlg)
                {
                    if (DispTyingForm(ProcessNo, ref buffConstrCode) == false) return;
                }

                //子画面を前面に
                ExecFormEntry(ProcessNo, CurProcNo, frm);

                // Unlike the other forms, this one gets no EditLock; the project code is handed
                // over.
                frm.ConstructionCode = buffConstrCode;      //工事コード
                frm.SubForm = true;                         //子画面フラグ..ON
                frm.ShowInTaskbar = true;

                frm.Show();
                frm.StartPosition = FormStartPosition.CenterParent;       //表示座標

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }



        /// <summary>
        /// 発注書入力の実行
        /// </summary>
        /// <param name="frm">外部フォーム</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="bLinkFlg">工事紐付遷移フラグ</param>
        /// <param name="CurProcNo">処理ナンバー</param>
        /// <param name="EditLock">編集ロック</param>
        /// <param name="ParentsForm">親フォーム</param>
        public static void ProcExec_PurchaseOrderEntry(ref FrmPurchaseOrderEntry frm, int ConstrCode,
                            bool bLinkFlg, int CurProcNo, bool EditLock, Form ParentsForm)
        {
            // Purchase order entry uses the linked flow under the PurchaseOrderEntry slot.
            try
            {
                //処理Noの定義
                int ProcessNo = (int)ClsExcute.ProcIndex.PurchaseOrderEntry;
                int buffConstrCode = ConstrCode;

                //工事選択（工事紐付きフォームの場合のみ）
                if (bLinkFlg)
                {
                    // A cancel here leaves any form already registered in the PurchaseOrderEntry
                    // slot untouched, because ExecFormEntry is never reached.
                    if (DispTyingForm(ProcessNo, ref buffConstrCode) == false) return;
                }

                //子画面を前面に
                ExecFormEntry(ProcessNo, CurProcNo, frm);

                frm.ConstructionCode = buffConstrCode;      //工事コード
                frm.EditLock = EditLock;                    //編集ロック
                frm.SubForm = true;                         //子画面フラグ..ON
                frm.ShowInTaskbar = true;

                frm.Show();
                // Positioning comes last, so a failure in SetFormPosion leaves a shown, registered
                // form at its initial position.
                frm.Location = CommonMotions.SetFormPosion(ParentsForm.Location);       //表示座標

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 発注書印刷の実行
        /// </summary>
        /// <param name="frm">外部フォーム</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="bLinkFlg">工事紐付遷移フラグ</param>
        /// <param name="CurProcNo">処理ナンバー</param>
        /// <param name="EditLock">編集ロック</param>
        /// <param name="ParentsForm">親フォーム</param>
        public static void ProcExec_PurchaseOrderPrint(ref FrmPurchaseOrderPrint frm, int ConstrCode,
                            bool bLinkFlg, int CurProcNo, bool EditLock, Form ParentsForm)
        {
            // Purchase order print repeats the linked flow under ProcIndex.PurchaseOrderPrint.
            try
            {
                //処理Noの定義
                int ProcessNo = (int)ClsExcute.ProcIndex.PurchaseOrderPrint;
                int buffConstrCode = ConstrCode;

                //工事選択（工事紐付きフォームの場合のみ）
                if (bLinkFlg)
                {
                    if (DispTyingForm(ProcessNo, ref buffConstrCode) == false) return;
                }

                //子画面を前面に
                ExecFormEntry(ProcessNo, CurProcNo, frm);

                // buffConstrCode still holds the caller's ConstrCode when bLinkFlg is false,
                // because the dialog never ran.
                frm.ConstructionCode = buffConstrCode;      //工事コード
                frm.EditLock = EditLock;                    //編集ロック
                frm.SubForm = true;                         //子画面フラグ..ON
                frm.ShowInTaskbar = true;

                frm.Show();
                frm.Location = CommonMotions.SetFormPosion(ParentsForm.Location);       //表示座標

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }


        /// <summary>
        /// 工事台帳印刷の実行
        /// </summary>
        /// <param name="frm">外部フォーム</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="CurProcNo">処理ナンバー</param>
        /// <param name="EditLock">編集ロック</param>
        /// <param name="ParentsForm">親フォーム</param>
        public static void ProcExec_ConstructionLedger(ref FrmConstructionLedger frm, int ConstrCode,
                             int CurProcNo, bool EditLock, Form ParentsForm)
        {
            // No tying dialog runs here and no bLinkFlg parameter is taken. The code for the form
            // is always derived from ConstrCode through ClsProcessExist.GetParentConstrCode.
            try
            {
                //処理Noの定義
                int ProcessNo = (int)ClsExcute.ProcIndex.GanttChart;

                //子画面を前面に
                ExecFormEntry(ProcessNo, CurProcNo, frm);

                // The ledger form receives the result of GetParentConstrCode, not ConstrCode
                // itself.
                frm.ConstructionCode = ClsProcessExist.GetParentConstrCode(ConstrCode);      //工事コード
                frm.SubForm = true;                         //子画面フラグ..ON
                frm.ShowInTaskbar = true;

                frm.Show();
                frm.Location = CommonMotions.SetFormPosion(ParentsForm.Location);       //表示座標

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 交通費雑費経費入力
        /// </summary>
        /// <param name="frm">外部フォーム</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="DepCode">部署コード</param>
        /// <param name="PersonCode">社員コード</param>
        /// <param name="CurProcNo">処理ナンバー</param>
        /// <param name="EditLock">編集ロック</param>
        /// <param name="ParentsForm">親フォーム</param>
        public static void ProcExec_TAndPCosts(ref FrmTAndPCosts frm, int ConstrCode, int DepCode, int PersonCode,
                             int CurProcNo, bool EditLock, Form ParentsForm)
        {
            // Unlinked flow with extra department and person codes. Unlike the other unlinked
            // methods that take a code, ConstrCode is handed over as given, without the
            // GetParentConstrCode lookup.
            try
            {
                //処理Noの定義
                int ProcessNo = (int)ClsExcute.ProcIndex.TAndPCosts;

                //子画面を前面に
                ExecFormEntry(ProcessNo, CurProcNo, frm);

                // InitSetFlag is raised together with the codes and the lock, all before Show.
                frm.InitSetFlag = true;                         //初期設定を行なう
                frm.ConstructionCode = ConstrCode;              //工事コード
                frm.DepartmentCode = DepCode;                   //部署コード
                frm.PersonCode = PersonCode;                    //社員コード
                frm.EditLock = EditLock;                        //編集ロック

                frm.SubForm = true;                         //子画面フラグ..ON
                frm.ShowInTaskbar = true;

                frm.Show();
                frm.Location = CommonMotions.SetFormPosion(ParentsForm.Location);       //表示座標

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// D&R工事写真
        /// </summary>
        /// <param name="frm">外部フォーム</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="CurProcNo">処理ナンバー</param>
        /// <param name="PersonCode">現場人員</param>
        /// <param name="EditLock">編集ロック</param>
        /// <param name="ParentsForm">親フォーム</param>
        public static void ProcExec_DRConstruction(ref FrmDRConstruction frm, int ConstrCode,
                             int CurProcNo, int PersonCode, bool EditLock, Form ParentsForm)
        {
            // PersonCode is the site-staff code supplied by the caller. DRWork, by contrast, takes
            // the person code from the logged-in user.
            try
            {
                //処理Noの定義
                int ProcessNo = (int)ClsExcute.ProcIndex.DRConstruction;

                //子画面を前面に
                ExecFormEntry(ProcessNo, CurProcNo, frm);

                // The construction code is resolved through GetParentConstrCode before Show, as in
                // the ledger method.
                frm.ConstructionCode = ClsProcessExist.GetParentConstrCode(ConstrCode);    //工事コード
                frm.PersonCode = PersonCode;                                                //現場人員
                frm.EditLock = EditLock;                    //編集ロック

                frm.SubForm = true;                         //子画面フラグ..ON
                frm.ShowInTaskbar = true;

                frm.Show();
                frm.Location = CommonMotions.SetFormPosion(ParentsForm.Location);       //表示座標

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }


        /// <summary>
        /// 議事録の実行
        /// </summary>
        /// <param name="frm">外部フォーム</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="CurProcNo">処理ナンバー</param>
        /// <param name="PersonCode">社員コード</param>
        /// <param name="EditLock">編集ロック</param>
        /// <param name="ParentsForm">親フォーム</param>
        public static void ProcExec_Proceedings(ref FrmProceedings frm, int ConstrCode,
                             int CurProcNo, int PersonCode, bool EditLock, Form ParentsForm)
        {
            // Proceedings form: unlinked flow, with the construction code resolved through
            // GetParentConstrCode and the edit lock set before Show.
            try
            {
                //処理Noの定義
                int ProcessNo = (int)ClsExcute.ProcIndex.Proceedings;

                //子画面を前面に
                ExecFormEntry(ProcessNo, CurProcNo, frm);

                frm.ConstructionCode = ClsProcessExist.GetParentConstrCode(ConstrCode);     //工事コード
                frm.EditLock = EditLock;                    //編集ロック

                frm.SubForm = true;                         //子画面フラグ..ON
                frm.ShowInTaskbar = true;

                frm.Show();
                frm.Location = CommonMotions.SetFormPosion(ParentsForm.Location);       //表示座標

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// D&R作業の実行
        /// </summary>
        /// <param name="frm">外部フォーム</param>
        /// <param name="CurProcNo">処理ナンバー</param>
        /// <param name="EditLock">編集ロック</param>
        /// <param name="ParentsForm">親フォーム</param>
        public static void ProcExec_DRWork(ref FrmDRWork frm,
                            int CurProcNo, bool EditLock, Form ParentsForm)
        {
            // Takes no construction code. The form is tied to a person instead, and nothing in
            // this flow asks for a project.
            try
            {
                //処理Noの定義
                int ProcessNo = (int)ClsExcute.ProcIndex.DRWork;

                //子画面を前面に
                ExecFormEntry(ProcessNo, CurProcNo, frm);

                // LoginUserData is read at call time, so the person code is whoever is logged in
                // when the menu item runs.
                frm.PersonCode = CommonMotions.LoginUserData.PersonCode;    //社員コード

                frm.EditLock = EditLock;                    //編集ロック

                frm.SubForm = true;                         //子画面フラグ..ON
                frm.ShowInTaskbar = true;

                frm.Show();
                frm.Location = CommonMotions.SetFormPosion(ParentsForm.Location);       //表示座標

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }



        /// <summary>
        /// 材料発注の実行
        /// </summary>
        /// <param name="frm">外部フォーム</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="CurProcNo">処理ナンバー</param>
        /// <param name="EditLock">編集ロック</param>
        /// <param name="ParentsForm">親フォーム</param>
        public static void ProcExec_MaterialReserve(ref FrmMaterialReserveEntry frm, int ConstrCode,
                            int CurProcNo, bool EditLock, Form ParentsForm)
        {

            // Material reserve form: unlinked flow in the MaterialReserve slot, using the
            // GetParentConstrCode result.
            try
            {
                //処理Noの定義
                int ProcessNo = (int)ClsExcute.ProcIndex.MaterialReserve;

                //子画面を前面に
                ExecFormEntry(ProcessNo, CurProcNo, frm);

                frm.ConstructionCode = ClsProcessExist.GetParentConstrCode(ConstrCode);    //工事コード
                frm.EditLock = EditLock;                    //編集ロック

                frm.SubForm = true;                         //子画面フラグ..ON
                frm.ShowInTaskbar = true;

                frm.Show();
                frm.Location = CommonMotions.SetFormPosion(ParentsForm.Location);       //表示座標

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }


        /// <summary>
        /// 返品返材の実行
        /// </summary>
        /// <param name="frm">外部フォーム</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="CurProcNo">処理ナンバー</param>
        /// <param name="EditLock">編集ロック</param>
        /// <param name="ParentsForm">親フォーム</param>
        public static void ProcExec_MaterialReturn(ref FrmMaterialReturnEntry frm, int ConstrCode,
                            int CurProcNo, bool EditLock, Form ParentsForm)
        {

            // Material return form: same unlinked flow, in the MaterialReturn slot.
            try
            {
                //処理Noの定義
                int ProcessNo = (int)ClsExcute.ProcIndex.MaterialReturn;

                //子画面を前面に
                ExecFormEntry(ProcessNo, CurProcNo, frm);

                frm.ConstructionCode = ClsProcessExist.GetParentConstrCode(ConstrCode);    //工事コード
                frm.EditLock = EditLock;                    //編集ロック

                frm.SubForm = true;                         //子画面フラグ..ON
                frm.ShowInTaskbar = true;

                frm.Show();
                frm.Location = CommonMotions.SetFormPosion(ParentsForm.Location);       //表示座標

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }


        /// <summary>
        /// 請求書入力の実行
        /// </summary>
        /// <param name="frm">外部フォーム</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="CurProcNo">処理ナンバー</param>
        /// <param name="EditLock">編集ロック</param>
        /// <param name="ParentsForm">親フォーム</param>
        public static void ProcExec_RequestInput(ref FrmRequestInput frm, int ConstrCode,
                            int CurProcNo, bool EditLock, Form ParentsForm)
        {
            // Invoice input form: unlinked flow under ProcIndex.RequestInput, with the code from
            // GetParentConstrCode.
            try
            {
                //処理Noの定義
                int ProcessNo = (int)ClsExcute.ProcIndex.RequestInput;

                //子画面を前面に
                ExecFormEntry(ProcessNo, CurProcNo, frm);

                frm.ConstructionCode = ClsProcessExist.GetParentConstrCode(ConstrCode);    //工事コード
                frm.EditFlg = EditLock;                    //編集ロック

                frm.SubForm = true;                         //子画面フラグ..ON
                frm.ShowInTaskbar = true;

                frm.Show();
                frm.Location = CommonMotions.SetFormPosion(ParentsForm.Location);       //表示座標

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 請求書印刷の実行
        /// </summary>
        /// <param name="frm">外部フォーム</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="CurProcNo">処理ナンバー</param>
        /// <param name="ParentsForm">親フォーム</param>
        public static void ProcExec_RequestPrint(ref FrmRequestPrintSel frm, int ConstrCode,
                            int CurProcNo, Form ParentsForm)
        {
            // Invoice print selection: unlinked flow that takes no EditLock parameter and opens
            // the form with SelectionMode set to true.
            try
            {
                //処理Noの定義
                int ProcessNo = (int)ClsExcute.ProcIndex.RequestPrint;

                //子画面を前面に
                ExecFormEntry(ProcessNo, CurProcNo, frm);

                frm.ConstructionCode = ClsProcessExist.GetParentConstrCode(ConstrCode);    //工事コード
                frm.SelectionMode = true;                   // 選択モード

                frm.ShowInTaskbar = true;

                frm.Show();
                frm.Location = CommonMotions.SetFormPosion(ParentsForm.Location);       //表示座標

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        
        /// <summary>
        /// 支払い確認の実行
        /// </summary>
        /// <param name="frm">外部フォーム</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="CurProcNo">処理ナンバー</param>
        /// <param name="ParentsForm">親フォーム</param>
        public static void ProcExec_PaymentConfirmation(ref FrmSelectPayment frm, int ConstrCode,
                            int CurProcNo, Form ParentsForm)
        {
            // The payment form takes its code through a property named ConstrCode rather than
            // ConstructionCode, and it also gets SelectionMode and the SubForm flag.
            try
            {
                //処理Noの定義
                int ProcessNo = (int)ClsExcute.ProcIndex.PaymentConfirmation;

                //子画面を前面に
                ExecFormEntry(ProcessNo, CurProcNo, frm);

                frm.ConstrCode = ClsProcessExist.GetParentConstrCode(ConstrCode);    //工事コード
                frm.SelectionMode = true;                   // 選択モード
                frm.SubForm = true;                         //子画面フラグ..ON

                frm.ShowInTaskbar = true;

                frm.Show();
                frm.Location = CommonMotions.SetFormPosion(ParentsForm.Location);       //表示座標

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        #endregion

        #region 子画面のwindowを閉じる

        /// <summary>
        /// 子画面のwindowを閉じる
        /// </summary>
        /// <param name="ProcessNo">処理ナンバー</param>
        public static void ProcFormClose(int ProcessNo)
        {
            // An out-of-range ProcessNo, or an exception from Dispose, ends in the catch block and
            // is only logged. In those cases the slot fields below are not cleared.
            try
            {
                //子画面ハンドルを取得する
                 PreserveSubFormHandle PreserveCurFormHandle = ClsExcute.SubFormHandleList[ProcessNo];

                 //子画面ハンドルがNULLの場合は終了
                 if (PreserveCurFormHandle.SubFormHandle == null) return;

                 // Disposing is true only while Dispose is already running on the form, so this
                 // guard avoids calling Dispose again from inside that call.
                 if (PreserveCurFormHandle.SubFormHandle.Disposing == false)                      
                 {
                     // After this, any other reference to the form, such as the one passed to a
                     // ProcExec method, points at a disposed object that cannot be shown again.
                     PreserveCurFormHandle.SubFormHandle.Dispose();      //子画面を閉じる
                 }
                
                
                 //子画面の情報をクリアする
                 PreserveCurFormHandle.SubFormHandle = null;
                 PreserveCurFormHandle.ProcessNo = 0;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                // The finally block forces a full collection on every call. That includes the
                // early return for an empty slot and the path after a logged exception.
                GC.Collect();
            }
        }

        #endregion





        /// <summary>
        /// 工事紐付き確認フォームの表示
        /// </summary>
        /// <param name="ProcessNo">処理ナンバー</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <returns>TRUE..実行可能/FALSE..実行不可</returns>
        private static bool DispTyingForm(int ProcessNo, ref int ConstrCode)
        {

            // The dialog is created outside the try, so the finally block can always dispose it.
            // If the constructor throws, the exception goes to the calling ProcExec method, whose
            // catch logs it.
            FrmTyingConstrDiag TyingForm = new FrmTyingConstrDiag();

            try
            {
                // ParentAdd is set to true, and OperationProcess carries the calling method's
                // ProcIndex value. The current code is passed in before the dialog opens.
                TyingForm.ParentAdd = true;                     //親工事追加
                TyingForm.OperationProcess = ProcessNo;         //処理ナンバー
                TyingForm.ConstructionCode = ConstrCode;        //工事コード
                // ShowDialog blocks until the dialog closes. Its return value is ignored, and the
                // outcome is read from the dialog's EndButton property.
                TyingForm.ShowDialog();

                //キャンセルボタンが押された場合
                if (TyingForm.EndButton == DialogResult.No) return false;

                // Any EndButton value other than DialogResult.No counts as acceptance, and the
                // dialog's code replaces the caller's through the ref parameter. For example, 100
                // passed in and 250 chosen leaves 250 in buffConstrCode.
                ConstrCode = TyingForm.ConstructionCode;

                return true;
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);

                // Returning false after an error makes the calling method stop before registering
                // or showing its form, exactly as a cancel does.
                return false;
            }
            finally
            {
                // The dialog is disposed on every path. The read of its ConstructionCode above
                // must therefore stay inside the try, before this finally runs.
                TyingForm.Dispose();
                TyingForm = null;
            }
        }


        /// <summary>
        /// サブフォームの登録
        /// </summary>
        /// <param name="ProcessNo">処理ナンバー</param>
        /// <param name="CurProcNo">処理ナンバー</param>
        /// <param name="CurForm">サブフォーム</param>
        private static void ExecFormEntry(int ProcessNo, int CurProcNo, Form CurForm)
        {
            // The slot index is the ProcIndex value of the form type. The slot's ProcessNo field
            // receives the caller's CurProcNo, not the index.
            try
            {

                //処理をSubFormHandleListに追加する
                ClsExcute.SubFormHandleList[ProcessNo].ProcessNo = CurProcNo;
                // A form already held in this slot is replaced without being disposed here; only
                // ProcFormClose disposes a slot's form.
                ClsExcute.SubFormHandleList[ProcessNo].SubFormHandle = CurForm;
            }
            catch (Exception ex)
            {
                // Because the failure is only logged, the calling method carries on and shows the
                // form even when registration fails, for example for an index outside the list.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
    }
}
