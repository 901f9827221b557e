/*
 * Covers the approval, cancellation and context-menu work of the invoice-input form. The methods
 * share class state: m_ConstructionCode, m_nMaxOrderNo (which picks the latest entry of
 * m_lstRequestHead and m_lstRequestDataDetail), m_bDirty and s_CurrentProcessNo. Approval either
 * queues parameters for the main menu or drives the approval screen directly. Cancelling runs a
 * deposit check, a reason dialog, a two-table insert and a reload, in that order. The menu
 * handlers open other process screens through ClsExcute.SubFormHandleList and bring an open screen
 * forward before creating a new one. Failures are logged and returned as false, not rethrown.
 */
namespace ProcessManagement.Forms.DataEntry
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Text;

    using System.IO.Compression;

    using log4net;

    using ProcessManagement.Common;
    using ProcessManagement.DataModel;
    using ProcessManagement.DB.IOAccess;
    /// <summary>
    /// 請求入力クラスです。
    /// </summary>
    public partial class FrmRequestInput : Form
    {
        #region メソッド定義
        /// <summary>
        /// 入金データ明細データの取得
        /// </summary>
        /// <param name="nRequestNo">請求番号</param>
        /// <param name="lstDepData">入金データ明細情報</param>
        /// <returns>成功か失敗か</returns>
        private bool GetDepositDataDetail(int nRequestNo, ref List<DepositDataDetail> lstDepData)
        {
            // Loads every deposit row for one invoice number into the caller's list. It returns
            // false when the select fails or throws, and the finally block closes the accessor on
            // every path.
            IODepositDataDetail ioDD = new IODepositDataDetail();
            try
            {
                // Subkey 0 is passed together with the invoice number to build the key.
                string strSQL = ioDD.CreateSubkeyString(nRequestNo, 0);

                if (!ioDD.SelectAction(strSQL, ref lstDepData, true))
                {
                    return false;
                }
                
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
                return false;
            }
            finally
            {
                ioDD.close();
                ioDD = null;
            }

            // True means only that the select succeeded; the list may still be empty when no
            // deposit exists.
            return true;
        }
        /// <summary>
        /// 工事進捗管理データの取得
        /// -------------------------------------------------
        /// 1)工事コード をキーに工事進捗管理から該当データを抽出しDictionaryインスタンスに編集する
        /// </summary>
        /// <param name="constructionCode">工事コード</param>
        /// <param name="datas">進捗情報ディクショナリー</param>
        private bool GetConstructionProgressDate(int constructionCode
                                                , ref Dictionary<int, ConstructionProgressDate> datas)
        {
            // Loads every progress row for one construction code and files each one in the
            // caller's dictionary under its status flag, so callers can look up a stage by flag.
            // Entries already in the dictionary stay unless a row with the same flag replaces
            // them.
            IOConstructionProgressDate ioCPD = new IOConstructionProgressDate();
            try
            {
                List<ConstructionProgressDate> lstProgressDates 
                    = new List<ConstructionProgressDate>();

                string strSQL = ioCPD.CreatePrimarykeyString(constructionCode);

                //工事進捗管理データの取得
                if (!ioCPD.SelectAction(strSQL, ref lstProgressDates, true))
                {
                    // On a failed select the dictionary is left untouched and false is returned.
                    return false;
                }
                //進捗情報の編集処理
                foreach (ConstructionProgressDate cpRec in lstProgressDates)
                {
                    // The indexer is used so a repeated flag overwrites the earlier row instead of
                    // throwing, as Add would.
                    datas[cpRec.ConstructionStatusFlg] = cpRec;
                }
                
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
                return false;
            }
            finally
            {
                ioCPD.close();
                ioCPD = null;
            }

            return true;
        }
        /// <summary>
        /// 承認依頼
        /// </summary>
        /// <returns></returns>
        private bool PettionProcess()
        {
            // Queues a 請求承認 approval request for the main menu's process control. After the two
            // checks it saves unsaved input if the user agrees, then appends three integers to the
            // parameter list of the next process slot. Nothing is shown to approve here; the menu
            // acts on the queued entry.
            IOPurchaseOrder ioPC = new IOPurchaseOrder();
            IOProcessApproval ioAP = new IOProcessApproval();

            try
            {
                //「請求」の行が、属性：CONTRACT、ステータス：承認依頼情報 の承認していない
                //最大行であるかチェックする
                if (!CheckPettion())
                {
                    return false;
                }
                // Both checks must pass, in this order, before anything is saved; a false result
                // from either returns without any message from this method.
                if (!CheckApprovalOrder())
                {
                    return false;
                }
                //1)請求画面で入力した内容をＤＢへ登録する
                StringBuilder sb = new StringBuilder();
                // The key is the construction code with 0 as its second part. Only whether a
                // purchase order row exists matters here; the content of poRec is never read.
                sb.Append(ioPC.CreatePrimarykeyString(m_ConstructionCode
                                                     , 0));

                PurchaseOrder poRec = new PurchaseOrder();
                //キーを元に発注書情報を検索する
                if (!ioPC.SelectAction(sb.ToString(), ref poRec, true))
                {
                    // A missing purchase order counts as unsaved input, so the save prompt appears
                    // even when nothing was edited.
                    m_bDirty = true;
                }
                if (m_bDirty)
                {
                    DialogResult dlgResult = ShowMessageBox("データが保存されます。よろしいでしょうか？"
                                                            , "保存確認"
                                                            , MessageBoxButtons.YesNo
                                                            , MessageBoxIcon.Information);
                    // Answering No, or a failed AcceptData, stops before any parameter is queued;
                    // when m_bDirty is false the save step is skipped entirely.
                    if (DialogResult.No == dlgResult)
                    {
                        return false;
                    }
                    if (!AcceptData())
                    {
                        return false;
                    }
                }
                //メインメニューの処理順制御に入る
                int processNumber = ClsExcute.NextProcess((int)ClsExcute.CommandNumber.PETTION_PROC);

                ClsExcute.ProcControlPara[processNumber]
                            .IntExecParameter.Add(m_ConstructionCode);

                // First throws InvalidOperationException when no AppovalList entry has the value
                // 請求承認. The catch turns that into false, even though AcceptData may already have
                // saved the data.
                int iProcKey
                    = ClsExcute.AppovalList.First(x => x.Value.Equals("請求承認")).Key;
                ClsExcute.ProcControlPara[processNumber]
                            .IntExecParameter.Add(iProcKey);

                // This is the same latest-invoice number that the cancel methods use to pick the
                // request head.
                ClsExcute.ProcControlPara[processNumber]
                            .IntExecParameter.Add(m_nMaxOrderNo);

                // True means the parameters were queued, not that anything was approved.
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
                return false;
            }
            finally
            {
                ioPC.close();
                ioPC = null;
                ioAP.close();
                ioAP = null;
            }
        }
        /// <summary>
        /// 承認
        /// </summary>
        /// <returns></returns>
        private bool OneApprovalProcess()
        {
            // Confirms the 請求承認 step at once instead of queuing it. It uses the same checks and
            // save prompt as PettionProcess, then a final confirmation, then drives
            // FrmApprovalScreen off-screen. The form is created before the try block so the
            // finally block can close and dispose it on every early return.
            FrmApprovalScreen frmAppv = new FrmApprovalScreen();
            IOPurchaseOrder ioPC = new IOPurchaseOrder();
            IOProcessApproval ioAP = new IOProcessApproval();

            try
            {
                //「請求」の行が、属性：CONTRACT、ステータス：承認依頼情報 の承認していない
                //最大行であるかチェックする
                if (!CheckPettion())
                {
                    return false;
                }
                if (!CheckApprovalOrder())
                {
                    return false;
                }
                //1)請求画面で入力した内容をＤＢへ登録する
                StringBuilder sb = new StringBuilder();
                sb.Append(ioPC.CreatePrimarykeyString(m_ConstructionCode
                                                     , 0));

                PurchaseOrder poRec = new PurchaseOrder();
                //キーを元に発注書情報を検索する
                if (!ioPC.SelectAction(sb.ToString(), ref poRec, true))
                {
                    m_bDirty = true;
                }
                if (m_bDirty)
                {
                    DialogResult dlgResult = ShowMessageBox("データが保存されます。よろしいでしょうか？"
                                                            , "保存確認"
                                                            , MessageBoxButtons.YesNo
                                                            , MessageBoxIcon.Information);
                    if (DialogResult.No == dlgResult)
                    {
                        return false;
                    }
                    if (!AcceptData())
                    {
                        return false;
                    }
                }
                //確認処理
                if (DialogResult.Yes != MessageBox.Show("確認処理を行います、確認後は変更できません。\r\n" +
                                                        "よろしいでしょうか？",
                                                        "処理確認",
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Question))
                {
                    return false;
                }

                //画面インスタンスの生成
                frmAppv.ConstructionCode = m_ConstructionCode;
                // The same lookup as in PettionProcess; a missing 請求承認 entry throws here and ends
                // in the catch.
                int iProcKey
                    = ClsExcute.AppovalList.First(x => x.Value.Equals("請求承認")).Key;
                //プロパティの初期化
                frmAppv.ApprovalCode = iProcKey;
                // The approval screen receives the construction code, the approval key and the
                // latest invoice number, the same three values PettionProcess queues.
                frmAppv.OrderNo = m_nMaxOrderNo;

                // The approval form is shown minimized and then hidden, so its load logic runs
                // without the user seeing or clicking it. The finally block always closes and
                // disposes it.
                frmAppv.WindowState = FormWindowState.Minimized;
                frmAppv.Show();
                //確認ボタンはクリックしない
                frmAppv.Visible = false;

                //確認処理 
                if (!frmAppv.OneApprovalProcess)
                {
                    return false;
                }

                //処理終了メッセージ表示
                CommonMotions.EntryEndMessage("請求承認",
                                              "確認");
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
                return false;
            }
            finally
            {
                frmAppv.Close();
                frmAppv.Dispose();
                frmAppv = null;
                ioPC.close();
                ioPC = null;
                ioAP.close();
                ioAP = null;
            }
        }
        /// <summary>
        /// 請求取消処理
        /// </summary>
        /// <returns></returns>
        private bool RequestRemoveProc()
        {
            // Cancels the latest invoice in four steps that must run in order: the deposit check,
            // the reason dialog, the insert of cancel records, and DataDisplay to reload the
            // screen. Any failure returns false, and the dialog is disposed in the finally block.
            FrmCancelRequest frmCR = new FrmCancelRequest();
            try
            {
                // NotCancelCheck also returns false when the query fails or throws, so those cases
                // show the same "payment received" message and also block the cancel.
                if (!NotCancelCheck())
                {
                    MessageBox.Show("入金処理がされているものは請求取消できません。",
                                    "取消エラー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return false;
                }

                //取り消しルーチンに入る
                frmCR.RequestCount = m_nMaxOrderNo;
                // The list index is zero-based, while m_nMaxOrderNo counts from one. For example,
                // m_nMaxOrderNo = 3 reads element 2.
                frmCR.RequestPrice = m_lstRequestHead[m_nMaxOrderNo - 1].RequestAmount;

                // Only Cancel stops here. Any other result goes on and uses frmCR.Reason as the
                // cancel comment.
                if (frmCR.ShowDialog() == DialogResult.Cancel)
                {
                    return false;
                }

                string strRetText = frmCR.Reason;

                //request削除実行
                if (!ExecRemoveRequest(strRetText))
                {
                    // The reload runs only when both inserts committed; a failed insert leaves the
                    // screen as it was.
                    return false;
                }
                //画面の初期化・データの赤文字再取得
                DataDisplay();
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
                return false;
            }
            finally
            {
                frmCR.Dispose();
                frmCR = null;
            }
        }
        /// <summary>
        /// 中止処理チェック
        /// </summary>
        /// <returns></returns>
        private bool NotCancelCheck()
        {
            // Returns true when the latest invoice has no deposit row with a positive amount,
            // which is what allows the cancel. The invoice comes from
            // m_lstRequestHead[m_nMaxOrderNo - 1], and its orderer division, orderer code, month
            // and number filter the joined rows.
            IODepositDataDetail ioDD = new IODepositDataDetail();
            try
            {
                // Starts as true, so an empty result permits the cancel.
                bool bIsNormal = true;

                StringBuilder sb = new StringBuilder();
                // An m_nMaxOrderNo of 0 gives index -1. The resulting ArgumentOutOfRangeException
                // is caught and reported as false, which blocks the cancel.
                RequestHead rqRec = m_lstRequestHead[m_nMaxOrderNo - 1];

                sb.Append("select * ");
                sb.Append("       from depositdatadetail As A");
                sb.Append("            Inner Join requesthead As B On B.REQUESTNO = A.REQUESTNO");
                // Values are formatted straight into the SQL text, so they must be numeric for the
                // statement to parse.
                sb.AppendFormat(" Where A.ORDERERSDIVISION = {0}", rqRec.OrderersDivision);
                sb.AppendFormat(" And A.ORDERERSCODE = {0}", rqRec.OrderersCode);
                // TARGETDATE is compared with the invoice's RequestMonth, so deposit rows must
                // carry the same month value as the request head to be found.
                sb.AppendFormat(" And A.TARGETDATE = {0}", rqRec.RequestMonth);
                sb.AppendFormat(" And A.REQUESTNO = {0}", rqRec.RequestNo);
                //中止にする場合は入金がされていないものに限る。
                //入金がされているものは取消入力画面は起動できない。
                sb.Append("       And A.DEPOSITAMOUNT > 0");

                ArrayList arrReqDD = new ArrayList();
                if (!ioDD.ExecuteReader(sb.ToString(), ref arrReqDD, true))
                {
                    return false;
                }
                // One row with a positive deposit is enough to block the cancel; rows with zero or
                // negative amounts never block it.
                if (arrReqDD.Count > 0)
                {
                    bIsNormal = false;
                }

                return bIsNormal;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
                return false;
            }
            finally
            {
                ioDD.close();
                ioDD = null;
            }
        }
        /// <summary>
        /// 削除請求POSTゲート
        /// </summary>
        /// <param name="strRetText"></param>
        /// <returns></returns>
        private bool ExecRemoveRequest(string strRetText)
        {
            // Writes one RemoveRequest header and its RemoveRequestDetail rows. Each accessor has
            // its own connection and transaction, both opened before any insert. A failed insert
            // rolls back both and shows an error message; an exception is logged and returns
            // false. Both accessors are closed in the finally block.
            IORemoveRequest ioRMR = new IORemoveRequest();
            IORemoveRequestDetail ioRMRD = new IORemoveRequestDetail();
            
            try
            {
                ioRMR.connect();
                ioRMR.beginTran();

                ioRMRD.connect();
                ioRMRD.beginTran();

                // RemoveDate取得
                int iRemoveDate = CommonMotions.cnvInt(DateTime.Today.ToShortDateString().Replace("/", ""));
                // RemoveNO取得　cnvInt
                int iRemoveNo = ioRMR.NumberingRemoveNo(iRemoveDate, false);
                
                // 工事取消マスタ用
                RemoveRequest rrRec = new RemoveRequest();
                // SetRemoveRec catches its own exceptions, so if copying fails partway, the insert
                // still receives whatever fields were already set.
                SetRemoveRec(iRemoveNo, iRemoveDate, strRetText, ref rrRec);

                if (!ioRMR.InsertAction(rrRec, false))
                {
                    ioRMR.rollback();
                    ioRMRD.rollback();

                    MessageBox.Show("請求取消データ作成に失敗しました。",
                                    "請求取消エラー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return false;
                }

                List<RemoveRequestDetail> lstRMRD = new List<RemoveRequestDetail>();
                // 工事取消明細用
                SetRemoveDetailRec(iRemoveNo, ref lstRMRD);

                // Every detail row goes in with one call. If SetRemoveDetailRec added nothing, the
                // empty list is still passed on.
                if (!ioRMRD.InsertAction(lstRMRD, false))
                {
                    ioRMR.rollback();
                    ioRMRD.rollback();

                    MessageBox.Show("請求取消データ明細作成に失敗しました。",
                                    "請求取消エラー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return false;
                }

                // The header commits before the detail. If the detail commit fails, the header
                // stays committed.
                ioRMR.commit();
                ioRMRD.commit();

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
                return false;
            }
            finally
            {
                ioRMR.close();
                ioRMR = null;
                ioRMRD.close();
                ioRMRD = null;
            }
        }
        /// <summary>
        /// 工事見積取消テーブルのデータセット
        /// </summary>
        /// <param name="KeyNo"></param>
        /// <param name="RemoveDate"></param>
        /// <param name="strRetText"></param>
        /// <param name="rrRec"></param>
        private void SetRemoveRec(int KeyNo,
                                  int RemoveDate,
                                  string strRetText,
                                  ref RemoveRequest rrRec)
        {
            try
            {
                // Uses the same m_nMaxOrderNo - 1 index as NotCancelCheck, so the record copied is
                // the one that was checked for deposits. The caller's object is filled in place;
                // it is not replaced.
                RequestHead rqRec = m_lstRequestHead[m_nMaxOrderNo - 1];

                rrRec.RemoveNo = KeyNo;
                rrRec.RemoveDate = RemoveDate;
                // The person code comes from the shared login data, so the cancel is recorded
                // under the user currently logged in.
                rrRec.RemovePersonCode = CommonMotions.LoginUserData.PersonCode;
                rrRec.RemoveComment = strRetText;
                rrRec.RequestNo = rqRec.RequestNo;
                rrRec.ReqConstructionCode = rqRec.ReqConstructionCode;
                rrRec.OrderNo = rqRec.OrderNo;
                rrRec.RequestMonth = rqRec.RequestMonth;
                rrRec.OrderersDivision = rqRec.OrderersDivision;
                rrRec.OrderersCode = rqRec.OrderersCode;
                rrRec.OrderersName = rqRec.OrderersName;
                rrRec.ReqConstructionName = rqRec.ReqConstructionName;
                // Amounts are copied as stored in the request head, so the cancel record keeps the
                // totals, tax and unpaid amount as they were at cancel time.
                rrRec.RequestTotalAmount = rqRec.RequestTotalAmount;
                rrRec.RequestAmount = rqRec.RequestAmount;
                rrRec.TaxAmount = rqRec.TaxAmount;
                rrRec.UnpaidAmount = rqRec.UnpaidAmount;
                rrRec.Note = rqRec.Note;
                rrRec.AssignedFlg = rqRec.AssignedFlg;
                rrRec.InvoiceNo = rqRec.InvoiceNo;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
            }



        }
        /// <summary>
        /// 明細データのインスタンス化
        /// </summary>
        /// <param name="KeyNo"></param>
        /// <param name="rrdRec"></param>
        private void SetRemoveDetailRec(int KeyNo,
                                        ref List<RemoveRequestDetail> rrdRec)
        {
            try
            {
                // Each entry of m_lstRequestDataDetail is a dictionary of detail lists for one
                // invoice. Every list in it is flattened into one sequence of cancel rows that
                // share KeyNo.
                Dictionary<int, List<RequestDataDetail>> dicRDD = m_lstRequestDataDetail[m_nMaxOrderNo - 1];

                // Numbering runs across all keys in the dictionary's enumeration order. For
                // example, keys holding 2 and 3 details give SeqNo 1 through 5.
                int iSeqNo = 0;
                foreach (KeyValuePair<int, List<RequestDataDetail>> kv in dicRDD)
                {
                    for (int i = 0; i < kv.Value.Count; i++)
                    {
                        RemoveRequestDetail rrRec = new RemoveRequestDetail();

                        rrRec.RemoveNo = KeyNo;
                        // Pre-increment makes the first SeqNo 1, not 0.
                        rrRec.SeqNo = ++iSeqNo;
                        rrRec.RequestNo = kv.Value[i].RequestNo;
                        rrRec.MainConstructionCode = kv.Value[i].MainConstructionCode;
                        rrRec.ConstructionCode = kv.Value[i].ConstructionCode;
                        rrRec.ConstructionKind = kv.Value[i].ConstructionKind;
                        rrRec.RequestAmount = kv.Value[i].RequestAmount;
                        rrRec.TaxAmount = kv.Value[i].TaxAmount;
                        
                        // Rows are appended to the caller's list, so entries already in it are
                        // kept and come first.
                        rrdRec.Add(rrRec);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
            }
        }
        /// <summary>
        /// リストコントロールの画面表示
        /// </summary>
        private void DispCancelListControl()
        {
            try
            {
                //メインの画面右下に表示する
                m_FrmCancelDisplay = new FrmCancelDisplay();
                // For a top-level form, Right and Bottom are screen coordinates, so the display is
                // given this form's lower-right corner.
                m_FrmCancelDisplay.LocationPoint = new Point(this.Right, this.Bottom);
                m_FrmCancelDisplay.ConstrCode = m_ConstructionCode;
                // Each call creates a new display with its own closed handler and stores it in
                // m_FrmCancelDisplay, replacing the reference held there before.
                m_FrmCancelDisplay.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmCancelDisplay_FormClosed);
                m_FrmCancelDisplay.Show();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
            }
        }
        /// <summary>
        /// コンテキストメニューの生成
        /// </summary>
        private void CreateProcessContextMenu(bool bSubForm)
        {
            try
            {
                //処理更新
                UpDateProcessContextMenu(bSubForm);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
            }
        }

        /// <summary>
        /// コンテキストメニューを更新する
        /// </summary>
        private void UpDateProcessContextMenu(bool bSubForm = false)
        {
            try
            {
                List<KeyValuePair<int, string>> s_DataEventList = new List<KeyValuePair<int, string>>();

                // ConstructionCode is static shared state. It is set just before the call so that
                // the list is fetched for this form's construction.
                ClsProcessExist.ConstructionCode = m_ConstructionCode;
                ClsProcessExist.GetProcessList(ref s_DataEventList,
                                               s_CurrentProcessNo);

                //コンテキストメニューの初期化
                m_ProcessContextMenuStrip.Items.Clear();

                //Strip ContextMenuStrip生成
                ToolStripMenuItem tsmiMainAppli = new ToolStripMenuItem("メニューへ戻る",null, new EventHandler(ProcessExecute_MainMenu));
                // The strip was cleared just above, so each rebuild starts with this return item
                // and then the three group headers. The headers are added even when no process
                // falls under them.
                m_ProcessContextMenuStrip.Items.Add(tsmiMainAppli);
                //コンテキスメニューに各処理を振分ける
                ToolStripMenuItem tsmiKijun = new ToolStripMenuItem();
                tsmiKijun.Text = "受注管理";
                m_ProcessContextMenuStrip.Items.Add(tsmiKijun);

                ToolStripMenuItem tsmiSekou = new ToolStripMenuItem();
                tsmiSekou.Text = "施工管理";
                m_ProcessContextMenuStrip.Items.Add(tsmiSekou);

                ToolStripMenuItem tsmiAdmin = new ToolStripMenuItem();
                tsmiAdmin.Text = "業務管理";
                m_ProcessContextMenuStrip.Items.Add(tsmiAdmin);
                // One flag per group, in header order: 0 受注管理, 1 施工管理, 2 業務管理. A flag becomes true
                // after the group's first item, so later items in that group get a separator
                // before them.
                bool[] isFirst = new bool[3];
                // The loop starts at 1, so the first entry returned by GetProcessList never
                // becomes a menu item.
                for (int i = 1; i < s_DataEventList.Count; i++)
                {
                    KeyValuePair<int, string> kvproc = s_DataEventList[i];

                    // The current screen is left out, and so is any process not reported as
                    // implemented. Keys without a case below are ignored.
                    if (kvproc.Key != s_CurrentProcessNo
                        && ClsExcute.GetImplementationProcess(kvproc.Key))
                    {
                        // Group assignment per key is fixed. 受注管理 gets the construction
                        // information and estimate screens. 施工管理 gets the budget, order, ledger,
                        // completion, registration, confirmation and request screens. 業務管理 gets
                        // page copy, the cost table, settlement and the material screens.
                        switch (kvproc.Key)
                        {
                            case (int)(ClsExcute.CommandNumber.INFORMATION_PROC): //工事台帳入力/修正
                                // The item text is the name from GetProcessList, not the label in
                                // the case comment.
                                SetDropDownItems(kvproc.Value,
                                                 new EventHandler(ProcessExecute_ConstructionBaseInfo),
                                                 ref tsmiKijun,
                                                 ref isFirst[0]);
                                break;
                            
                            case (int)(ClsExcute.CommandNumber.TAKE_AN_ESTIMATE_PROC): //見積入力
                                SetDropDownItems(kvproc.Value,
                                                 new EventHandler(ProcessExecute_EstimateInput),
                                                 ref tsmiKijun,
                                                 ref isFirst[0]);
                                break;

                            case (int)(ClsExcute.CommandNumber.PRINT_A_ESTIMATE_PROC): //見積書印刷
                                SetDropDownItems(kvproc.Value,
                                                 new EventHandler(ProcessExecute_EstimatePrint),
                                                 ref tsmiKijun,
                                                 ref isFirst[0]);
                                break;

                            case (int)(ClsExcute.CommandNumber.ESTIMATE_PROC): //見積作成
                                SetDropDownItems(kvproc.Value,
                                                 new EventHandler(ProcessExecute_EstimateBudget),
                                                 ref tsmiKijun,
                                                 ref isFirst[0]);
                                break;

                            case (int)(ClsExcute.CommandNumber.BUDGET_PROC): //工事予算
                                SetDropDownItems(kvproc.Value,
                                                 new EventHandler(ProcessExecute_ConstructionBudget),
                                                 ref tsmiSekou,
                                                 ref isFirst[1]);
                                break;

                            // Page copy goes under 業務管理, not with the budget items under 施工管理.
                            case (int)(ClsExcute.CommandNumber.PAGE_COPY_PROC): //予算ページコピー
                                SetDropDownItems(kvproc.Value,
                                                 new EventHandler(ProcessExecute_ConstructionCopyList),
                                                 ref tsmiAdmin,
                                                 ref isFirst[2]);
                                break;

                            case (int)(ClsExcute.CommandNumber.ORDER_PROC): //発注書入力
                                SetDropDownItems(kvproc.Value,
                                                 new EventHandler(ProcessExecute_PurchaseOrderEntry),
                                                 ref tsmiSekou,
                                                 ref isFirst[1]);
                                break;

                            case (int)(ClsExcute.CommandNumber.ORDER_PRINT): //発注書印刷
                                SetDropDownItems(kvproc.Value,
                                                 new EventHandler(ProcessExecute_PurchaseOrderPrint),
                                                 ref tsmiSekou,
                                                 ref isFirst[1]);
                                break;

                            case (int)(ClsExcute.CommandNumber.KOUJI_DAICHO): //工事台帳出力
                                SetDropDownItems(kvproc.Value,
                                                 new EventHandler(ProcessExecute_ConstructionLedger),
                                                 ref tsmiSekou,
                                                 ref isFirst[1]);
                                break;

                            case (int)(ClsExcute.CommandNumber.TP_COST_PRINT): //材工原価表出力
                                SetDropDownItems(kvproc.Value,
                                                 new EventHandler(ProcessExecute_TAndPCosts),
                                                 ref tsmiAdmin,
                                                 ref isFirst[2]);
                                break;

                            case (int)(ClsExcute.CommandNumber.CTRCT_COMPL_REGISTRATION): //工事完了登録
                                SetDropDownItems(kvproc.Value,
                                                 new EventHandler(ProcessExecute_DRConstruction),
                                                 ref tsmiSekou,
                                                 ref isFirst[1]);
                                break;
                            
                            case (int)(ClsExcute.CommandNumber.PROCEEDINGS_PROC): //工事台帳登録
                                SetDropDownItems(kvproc.Value,
                                                 new EventHandler(ProcessExecute_Proceedings),
                                                 ref tsmiSekou,
                                                 ref isFirst[1]);
                                break;

                            case (int)(ClsExcute.CommandNumber.CTRCT_INPUT): //精算入力
                                SetDropDownItems(kvproc.Value,
                                                 new EventHandler(ProcessExecute_DRWork),
                                                 ref tsmiAdmin,
                                                 ref isFirst[2]);
                                break;

                            case (int)(ClsExcute.CommandNumber.T_MTRL_COST_MNG): //材料費予定表
                                SetDropDownItems(kvproc.Value,
                                                 new EventHandler(ProcessExecute_MaterialReserve),
                                                 ref tsmiAdmin,
                                                 ref isFirst[2]);
                                break;

                            case (int)(ClsExcute.CommandNumber.MTRL_STCK_RTN_MNG): //材料返品
                                SetDropDownItems(kvproc.Value,
                                                 new EventHandler(ProcessExecute_MaterialReturn),
                                                 ref tsmiAdmin,
                                                 ref isFirst[2]);
                                break;

                            // This menu entry opens the payment-confirmation handler.
                            case (int)(ClsExcute.CommandNumber.ORDER_CONFIRMATION): //発注承認
                                SetDropDownItems(kvproc.Value,
                                                 new EventHandler(ProcessExecute_PaymentConfirmation),
                                                 ref tsmiSekou,
                                                 ref isFirst[1]);
                                break;

                            case (int)(ClsExcute.CommandNumber.REQUEST_INPUT): //請求入力
                                SetDropDownItems(kvproc.Value,
                                                 new EventHandler(ProcessExecute_RequestInput),
                                                 ref tsmiSekou,
                                                 ref isFirst[1]);
                                break;

                            case (int)(ClsExcute.CommandNumber.REQUEST_PRINT): //請求書印刷
                                SetDropDownItems(kvproc.Value,
                                                 new EventHandler(ProcessExecute_RequestPrint),
                                                 ref tsmiSekou,
                                                 ref isFirst[1]);
                                break;

                            default:
                                break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
            }
        }
        /// <summary>
        /// 呼出サブフォームのコンテキストメニューを作成
        /// </summary>
        /// <param name="strEventName"> 呼出サブフォーム名</param>
        /// <param name="eventHandler"> イベント</param>
        /// <param name="tsi"></param>
        /// <param name="bFirst"></param>
        private void SetDropDownItems(string strEventName, 
                                      EventHandler eventHandler,
                                      ref ToolStripMenuItem tsi,
                                      ref bool bFirst)
        {
            try
            {
                // The separator state carries over between calls through the ref flag of each
                // group. For example, three items in one group come out as item, separator, item,
                // separator, item.
                if (bFirst)
                {
                    // When "-" is passed as the text, a drop-down's item collection creates a
                    // ToolStripSeparator instead of a menu item.
                    tsi.DropDownItems.Add("-");
                }

                ToolStripMenuItem newItem = new ToolStripMenuItem(strEventName,null, eventHandler);
                // The handler runs when the item is clicked and opens the matching process screen.
                tsi.DropDownItems.Add(newItem);

                // Set after every add, so every later call for this group adds a separator first.
                bFirst = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
            }
        }
        /// <summary>
        /// フォーム起動時の終了処理
        /// </summary>
        private void TerminatingProcess()
        {
            try
            {
                // Slots are indexed by process number. ProcessNo is compared with this screen's
                // number, so the loop finds both this screen's own slot and screens opened from
                // it.
                for (int i = 0; i <  ClsExcute.SubFormHandleList.Length; ++i)
                {
                     PreserveSubFormHandle procElement = ClsExcute.SubFormHandleList[i];

                     //実行された処理を終了する(現処理後は終了)
                     if (procElement.ProcessNo == s_CurrentProcessNo 
                         && procElement.SubFormHandle != null)
                     {
                         // This slot belongs to this form itself. Closing it again from here would
                         // re-enter its own close, so only the handle and process number are
                         // cleared.
                         if (i == s_CurrentProcessNo)
                         {
                             //虫されるフォームの場合はプロパティの初期化
                             procElement.SubFormHandle = null;
                             // Clearing ProcessNo keeps a later pass from matching this slot
                             // again, unless s_CurrentProcessNo is itself 0.
                             procElement.ProcessNo = 0;
                         }
                         else
                         {
                             //自フォームから起動した
                             procElement.SubFormHandle.Close();
                             //保持している子フォームの開放
                             ClsOtherProc.ProcFormClose(i);
                         }
                     }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
            }
        }
        /// <summary>
        /// 承認画面からの遷移か確認する
        /// </summary>
        private bool judgmentApprovalScreen()
        {
            // Returns true only when the process-control entry at the current point is the
            // PETTION_PROC step. An empty queue, any other step, or an exception gives false.
            try
            {
                // Guards the index below. GetNowProcessPoint is not called when nothing is queued.
                if (ClsExcute.ProcControlPara.Count < 1)
                {
                    return false;
                }
                //承認画面から遷移してきたか
                if (ClsExcute.ProcControlPara[ClsExcute.GetNowProcessPoint()].ProcNo 
                        == (int)ClsExcute.CommandNumber.PETTION_PROC)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
            }
            return false;
        }
        #region ProcessExec

        /// <summary>
        /// メニューへ戻る
        /// </summary>
        private void ProcessExecute_MainMenu(Object sender, EventArgs e)
        {
            // The finally block runs even when the menu call throws, so this form always closes.
            // The two flags are set first so that they are in place before Close raises the
            // closing events.
            try
            {
                ClsOtherProc.ProcExec_MainMenu();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
            }
            finally
            {
                m_ParentEnd = true;
                m_CloseingProcessOn = false;
                this.Close();
            }
        }

        /// <summary>
        /// 工事リンクチェック(紐付・結合)
        /// </summary>
        /// <returns></returns>
        private bool CheckconstrLink()
        {
            // Reports whether the construction is tied or joined; a non-zero value in either flag
            // gives true. It reads m_ConstructionBaseInfo, so that must be loaded first. An
            // exception is caught and gives false, which treats the construction as unlinked.
            try
            {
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
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 工事台帳処理へ
        /// </summary>
        private void ProcessExecute_ConstructionBaseInfo(Object sender, EventArgs e)
        {
            try
            {
                // Every handler below uses the same steps. It looks up the slot for its process
                // number, and if a screen is already open, brings it to the front and returns.
                // Otherwise it computes the link flag, creates the screen, hooks its closed
                // handler, and lets ClsOtherProc show it with this screen's values.
                int nProcessNo = (int)ClsExcute.CommandNumber.INFORMATION_PROC;
                //処理インスタンスが生成されているか
                FrmConstructionBaseInfo f = (FrmConstructionBaseInfo)ClsExcute.SubFormHandleList[nProcessNo].SubFormHandle;
                if (f != null)
                {
                    //あれば最前面に
                    f.Activate();
                    return;
                }
                //工事リンクチェック(紐付・結合)
                bool bLink = CheckconstrLink();
                f = new FrmConstructionBaseInfo();
                f.FormClosed
                    += new System.Windows.Forms.FormClosedEventHandler(this.FrmConstructionBaseInfoClosed);
                // The construction code, link flag, this screen's process number, m_bEdit and this
                // form are passed through unchanged.
                ClsOtherProc.ProcExec_ConstructionBaseInfo(ref f,
                                                           m_ConstructionCode,
                                                           bLink,
                                                           s_CurrentProcessNo,
                                                           m_bEdit,
                                                           this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
            }
        }

        /// <summary>
        /// 見積入力処理へ
        /// </summary>
        private void ProcessExecute_EstimateInput(Object sender, EventArgs e)
        {
            try
            {
                int nProcessNo = (int)ClsExcute.CommandNumber.TAKE_AN_ESTIMATE_PROC;
                // The screen is looked up in the TAKE_AN_ESTIMATE_PROC slot; an open estimate
                // input screen is brought to the front instead of a second one being created.
                FrmEstimateInput f = (FrmEstimateInput)ClsExcute.SubFormHandleList[nProcessNo].SubFormHandle;
                if (f != null)
                {
                    //あれば最前面に
                    f.Activate();
                    return;
                }
                //工事リンクチェック(紐付・結合)
                bool bLink = CheckconstrLink();
                f = new FrmEstimateInput();
                f.FormClosed
                    += new System.Windows.Forms.FormClosedEventHandler(this.FrmEstimateInputClosed);
                ClsOtherProc.ProcExec_EstimateInput(ref f,
                                                    m_ConstructionCode,
                                                    bLink,
                                                    s_CurrentProcessNo,
                                                    m_bEdit,
                                                    this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
            }
        }

        /// <summary>
        /// 見積書印刷処理へ
        /// </summary>
        private void ProcessExecute_EstimatePrint(Object sender, EventArgs e)
        {
            try
            {
                int nProcessNo = (int)ClsExcute.CommandNumber.PRINT_A_ESTIMATE_PROC;
                // The lookup uses the PRINT_A_ESTIMATE_PROC slot; FrmEstimatePrintClosed is
                // attached so that this form learns when the print screen closes.
                FrmEstimatePrint f = (FrmEstimatePrint)ClsExcute.SubFormHandleList[nProcessNo].SubFormHandle;
                if (f != null)
                {
                    //あれば最前面に
                    f.Activate();
                    return;
                }
                //工事リンクチェック(紐付・結合)
                bool bLink = CheckconstrLink();
                f = new FrmEstimatePrint();
                f.FormClosed
                    += new System.Windows.Forms.FormClosedEventHandler(this.FrmEstimatePrintClosed);
                ClsOtherProc.ProcExec_EstimatePrint(ref f,
                                                    m_ConstructionCode,
                                                    bLink,
                                                    s_CurrentProcessNo,
                                                    m_bEdit,
                                                    this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
            }
        }

        /// <summary>
        /// 見積作成処理へ
        /// </summary>
        private void ProcessExecute_EstimateBudget(Object sender, EventArgs e)
        {
            try
            {
                int nProcessNo = (int)ClsExcute.CommandNumber.ESTIMATE_PROC;
                // The ESTIMATE_PROC slot holds FrmEstimateBudget, so the cast matches only when
                // that slot was filled by this kind of screen.
                FrmEstimateBudget f = (FrmEstimateBudget)ClsExcute.SubFormHandleList[nProcessNo].SubFormHandle;
                if (f != null)
                {
                    //あれば最前面に
                    f.Activate();
                    return;
                }
                //工事リンクチェック(紐付・結合)
                bool bLink = CheckconstrLink();
                f = new FrmEstimateBudget();
                f.FormClosed
                    += new System.Windows.Forms.FormClosedEventHandler(this.FrmEstimateBudgetClosed);
                ClsOtherProc.ProcExec_EstimateBudget(ref f,
                                                     m_ConstructionCode,
                                                     bLink,
                                                     s_CurrentProcessNo,
                                                     m_bEdit,
                                                     this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
            }
        }

        /// <summary>
        /// 工事予算作成処理へ
        /// </summary>
        private void ProcessExecute_ConstructionBudget(Object sender, EventArgs e)
        {
            try
            {
                int nProcessNo = (int)ClsExcute.CommandNumber.BUDGET_PROC;
                // The screen is keyed by BUDGET_PROC. The link flag is computed only when no
                // screen is open, since the early return skips it.
                FrmConstructionBudget f = (FrmConstructionBudget)ClsExcute.SubFormHandleList[nProcessNo].SubFormHandle;
                if (f != null)
                {
                    //あれば最前面に
                    f.Activate();
                    return;
                }
                //工事リンクチェック(紐付・結合)
                bool bLink = CheckconstrLink();
                f = new FrmConstructionBudget();
                f.FormClosed
                    += new System.Windows.Forms.FormClosedEventHandler(this.FrmConstructionBudgetClosed);
                ClsOtherProc.ProcExec_ConstructionBudget(ref f,
                                                         m_ConstructionCode,
                                                         bLink,
                                                         s_CurrentProcessNo,
                                                         m_bEdit,
                                                         this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
            }
        }

        /// <summary>
        /// 案件コピー処理へ
        /// </summary>
        private void ProcessExecute_ConstructionCopyList(Object sender, EventArgs e)
        {
            try
            {
                int nProcessNo = (int)ClsExcute.CommandNumber.PAGE_COPY_PROC;
                // The page copy screen lives in the PAGE_COPY_PROC slot, although the menu places
                // it under 業務管理 rather than with the budget items.
                FrmNewOrContinueCopy f = (FrmNewOrContinueCopy)ClsExcute.SubFormHandleList[nProcessNo].SubFormHandle;
                if (f != null)
                {
                    //あれば最前面に
                    f.Activate();
                    return;
                }
                //工事リンクチェック(紐付・結合)
                bool bLink = CheckconstrLink();
                f = new FrmNewOrContinueCopy();
                f.FormClosed
                    += new System.Windows.Forms.FormClosedEventHandler(this.FrmNewOrContinueCopyClosed);
                ClsOtherProc.ProcExec_ConstructionCopyList(ref f,
                                                           m_ConstructionCode,
                                                           bLink,
                                                           s_CurrentProcessNo,
                                                           m_bEdit,
                                                           this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
            }
        }

        /// <summary>
        /// 発注書作成処理へ
        /// </summary>
        private void ProcessExecute_PurchaseOrderEntry(Object sender, EventArgs e)
        {
            try
            {
                int nProcessNo = (int)ClsExcute.CommandNumber.ORDER_PROC;
                FrmPurchaseOrderEntry f = (FrmPurchaseOrderEntry)ClsExcute.SubFormHandleList[nProcessNo].SubFormHandle;
                if (f != null)
                {
                    //あれば最前面に
                    f.Activate();
                    return;
                }
                //工事リンクチェック(紐付・結合)
                bool bLink = CheckconstrLink();
                f = new FrmPurchaseOrderEntry();
                f.FormClosed
                    += new System.Windows.Forms.FormClosedEventHandler(this.FrmPurchaseOrderEntryClosed);
                
                // Order entry receives the same arguments as the other screens, including m_bEdit
                // unchanged.
                ClsOtherProc.ProcExec_PurchaseOrderEntry(ref f,
                                                         m_ConstructionCode,
                                                         bLink,
                                                         s_CurrentProcessNo,
                                                         m_bEdit,
                                                         this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
            }
        }

        /// <summary>
        /// 発注書印刷処理へ
        /// </summary>
        private void ProcessExecute_PurchaseOrderPrint(Object sender, EventArgs e)
        {
            try
            {
                int nProcessNo = (int)ClsExcute.CommandNumber.ORDER_PRINT;
                FrmPurchaseOrderPrint f = (FrmPurchaseOrderPrint)ClsExcute.SubFormHandleList[nProcessNo].SubFormHandle;
                if (f != null)
                {
                    //あれば最前面に
                    f.Activate();
                    return;
                }
                //工事リンクチェック(紐付・結合)
                bool bLink = CheckconstrLink();
                f = new FrmPurchaseOrderPrint();
                f.FormClosed
                    += new System.Windows.Forms.FormClosedEventHandler(this.FrmPurchaseOrderPrintClosed);

                // This is the last handler here. Like the others, it returns without error when a
                // print screen is already open, after bringing it to the front.
                ClsOtherProc.ProcExec_PurchaseOrderPrint(ref f,
                                                         m_ConstructionCode,
                                                         bLink,
                                                         s_CurrentProcessNo,
                                                         m_bEdit,
                                                         this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                               CommonMotions.GetMethodName(1),
                               ex.Message);
            }
        }
        #endregion
        #endregion
    }
}
