/*
 * Prints or saves an estimate detail sheet to Excel from a Windows Forms screen. PrintProcess runs
 * on the UI thread: it asks whether to print or save, sizes the progress bar, hides the form's
 * buttons and starts PrintMain on a background thread. PrintMain opens the template workbook, has
 * PrintDetail read the estimate pages and lines from the database and write them into sheets, then
 * prints or saves the book. Every path out of PrintMain invokes ThreadCompleted on the UI thread,
 * which restores the buttons and reports the result. The two threads share m_Canceled, m_rtAns,
 * m_ProgressCount, m_UsedExcel and the chosen dialog result, and the remaining helpers build SQL
 * text and count rows.
 */
using Microsoft.VisualBasic;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.SubForms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using log4net;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmEstimateInput : Form
    {
        /// <summary>
        /// Created anew by each PrintProcess call and runs PrintMain, so UI work from it has to go
        /// through Invoke.
        /// </summary>
        private Thread workerThread;                                    // 印刷スレッド
        /// <summary>
        /// Created at the start of PrintMain and invoked with Invoke so the progress bar is updated
        /// on the UI thread; nulled again in PrintMain's finally.
        /// </summary>
        private SetProgressValueDelegate m_progressDlg;					// プログレスバー表示
        private ThreadCompletedDelegate m_completeDlg;					// 印刷正常終了処理
        private ThreadCanceledDelegate m_canceledDlg;					// 印刷キャンセル時の処理
        /// <summary>
        /// Opened in PrintMain, closed and set to null in PrintMain's finally block, so it only
        /// holds a workbook while a print run is active.
        /// </summary>
        private UsedExcel m_UsedExcel;									// 納品書Excel書き込み用クラス
        /// <summary>
        /// Advanced by one per finished stage; every value passed to SetProgressValue has to stay
        /// within the PrintProgress range that PrintProcess sets.
        /// </summary>
        private int m_ProgressCount = 0;								// プログレスバー操作用
        /// <summary>
        /// Read on the worker thread between stages; volatile makes each read see the latest value
        /// written by another thread.
        /// </summary>
        private volatile bool m_Canceled;								// キャンセルフラグ
        /// <summary>
        /// Written by PrintMain before ThreadCompleted runs; Answer0 means success and each other
        /// code is turned into an error message there.
        /// </summary>
        private CommonDefine.RetunAnswer m_rtAns;					    // 印刷終了時エラーコード格納用

        #region 商品・明細初期データ
        private const int s_OrderersOtherCode = 0;				// 取引先用のダミーコード 破壊
        private const int s_ItemNameLength = 120;				// 項目名称の長さ
        private const int s_SpecNameLength = 120;				// 規格名称の長さ
        /// <summary>
        /// 999999.99 allows six integer digits and two decimals.
        /// </summary>
        private const double s_UnitCountDigit = 999999.99;		// 数量の桁数
        private const int s_UnitNameLength = 30;				// 単位名称の長さ
        /// <summary>
        /// 9999999.99 allows seven integer digits and two decimals.
        /// </summary>
        private const double s_UnitPriceDigit = 9999999.99;	// 単価の桁数
        /// <summary>
        /// Ten-digit upper bound for a line subtotal.
        /// </summary>
        private const long s_LineTotalDigit = 9999999999;		// 小計の桁数
        private const long s_LineSoukeiTotalDigit = 9999999999;	// 小計（繰越）の桁数
        private const int s_NoteLength = 60;					// 備考の長さ
        private const int s_MaxPageCount = 9999;				// ページ数の最大値
        private const int s_MaxLineCount = 999;					// 行数の最大値

        #endregion

        /// <summary>
        /// Key for every database query here: GetProcessCount, PrintDetail and GetBaseInfoData all
        /// filter on it, and it is passed to the print confirmation dialog.
        /// </summary>
        private int m_ConstructionCode = 0;						// 工事コード
        private bool m_EditLock = false;						// 編集ロック中フラグ
        private bool m_DataChangeFlg = false;					// 別画面を開いた時等の、データ変更フラグ
        private bool m_DualModeFlg = false;						// 内外織表示モードフラグ
        private bool m_bChengeAns = false;

        private Control[] m_dispLabelControl;					// 明細計算の表示領域
        private int m_ConsumptionTaxFlg = 0;					// 消費税：商品毎の積上げ：1、明細単位:2

        //// 金額配賦
        private ProcessManagement.Forms.SubForms.FrmAmountAllocation m_frmAmountAllocation;

        #region ヘルパー
        // Help FrmEstimateInput間引き継ぎData
        private FrmEstimateInput m_frmParent;	// 親画面
        #endregion

        #region 承認共通
        // 承認情報
        private bool m_ApprovalFlag = false;
        #endregion

        #region 状態遷移
        //Edit auth
        private ToolTip toolTip1;
        private bool m_SubForm = false;
        private bool m_ParentEnd = false;
        private bool m_CheckForm = false;
        #endregion

        #region 印刷
        // 工程数
        private int m_ProcessCount = 0;
        #endregion

        #region DB I/O定義
        #region 見積依頼/入力
        /// <summary>
        /// 必要なクラスの構造体
        /// </summary>
        public struct ClassUse
        {
            public bool UsedMaterialEstimateHeader;
            public bool UsedMaterialEstimateBody;
            public bool UsedClassificationDefine;
            public bool UsedMaterialEstimateCopy;
            public bool UsedRequestStructure;
            public bool UsedPlantStructure;
            public bool UsedEndUserStructure;
            public bool UsedWork;
        }
        #endregion
        #endregion

        #region 明細印刷
        private object m_ObjBeforeGrid = null;							// 明細グリッド 日付表示用
        #endregion

        private FrmHelp helpfrm;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDataDelete;
        private System.Windows.Forms.Button btnDataEntry;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.Panel panel1;
        private ProcessManagement.Forms.CustomControls.TabControlEX TabCollections;
        private System.Windows.Forms.TabPage tabPage1;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvEntryData;
        private System.Windows.Forms.Label lblConstructionCodelabel;
        private System.Windows.Forms.Label lblLabel01;
        private System.Windows.Forms.Label lblLabel02;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblLabel06;
        private System.Windows.Forms.Label lblLabel05;
        private System.Windows.Forms.Label lblLabel04;
        private System.Windows.Forms.Button btnTop;
        private System.Windows.Forms.Button btnStructure;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblDispCnt02;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblDispCnt01;
        private System.Windows.Forms.Button btnLineDel;
        private System.Windows.Forms.Button btnLineAdd;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblDispCnt03;
        private System.Windows.Forms.Button btnDispDown;
        private System.Windows.Forms.Button btnDispUp;
        private System.Windows.Forms.Button btnMasterIn;
        private System.Windows.Forms.Label lblCellTotal;
        private System.Windows.Forms.Button btnAmountList;
        private System.Windows.Forms.Label lblWrok;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnOtherProc;
        private System.Windows.Forms.Panel pnlApprovalButton;
        private System.Windows.Forms.Button btnOnApproval;
        private System.Windows.Forms.Button btnNotApproval;
        private System.Windows.Forms.Button btnOnHold;
        private System.Windows.Forms.Panel pnlApproval;
        private System.Windows.Forms.Label lblApprovalCount;
        private System.Windows.Forms.Button btnPetition;
        private System.Windows.Forms.Button btnApproval;
        private System.Windows.Forms.Button btnSubConstructor;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnParent;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblLabel07;
        private System.Windows.Forms.Button btnRequestPrint;
        /// <summary>
        /// Its Minimum and Maximum are set by PrintProcess before the worker starts; values outside
        /// that range make ProgressBar.Value throw.
        /// </summary>
        private System.Windows.Forms.ProgressBar PrintProgress;
        /// <summary>
        /// Shown only while printing, at the position of btnEnd; PrintButtonVisbleControl moves and
        /// shows or hides it.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column03;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column01;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column02;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column04;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column05;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column06;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column07;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column08;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column09;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private System.Windows.Forms.Button btnHelp;

        #region PrintMain
        /// <summary>
        /// 印刷スレッドクラス
        /// </summary>
        private void PrintProcess()
        {
            // Both dialogs are created before the try so the finally block can close them on every
            // exit, including the early Cancel returns.
            FrmSaveFilePath frmPath = new FrmSaveFilePath();
            FrmPrintConfirmation frmPrintSelect = new FrmPrintConfirmation();

            try
            {
                frmPrintSelect.ConstructionCode = m_ConstructionCode;
                frmPrintSelect.ProcessName = "見　積　依　頼";
                frmPrintSelect.DispRenge = false;
                // Modal; its EndButton decides the run: Yes prints the sheet, No saves the book to
                // a folder, Cancel stops here.
                frmPrintSelect.ShowDialog();
                m_PrintresRet = frmPrintSelect.EndButton;

                // Returning here happens before any progress bar or button changes, so nothing
                // needs restoring.
                if (m_PrintresRet == DialogResult.Cancel) return;
                else if (m_PrintresRet == DialogResult.No)
                {
                    // The folder dialog is opened in Excel save mode, and the chosen folder is
                    // kept for PrintMain to build the save path.
                    frmPath.SaveType = (int)CommonDefine.eSaveType.Excel;
                    frmPath.ShowDialog();
                    if (frmPath.EndButton == DialogResult.Cancel) return;

                    m_SelectSaveExcel = frmPath.SelectPath;
                }

                // ProgressBarをVisibleする
                m_ProcessCount = GetProcessCount() + 3;
                // The maximum is the number of estimate pages plus 3: PrintMain steps twice,
                // PrintDetail once after loading the list name, then once per page whose lines
                // load. With 5 pages the steps reach 2 + 1 + 5 = 8, which equals the maximum.
                PrintProgress.Visible = true;
                PrintProgress.Minimum = 0;
                PrintProgress.Maximum = m_ProcessCount;
                PrintProgress.Value = 0;
                // Repaints the panel at once so the bar is visible before the worker thread
                // starts.
                panel2.Update();

                // Cleared before each run so a cancel from an earlier run does not stop this one.
                m_Canceled = false;
                // 印刷中に使用させないボタン等を使用不能にする。
                PrintButtonVisbleControl(true);

                m_ProgressCount = 0;
                // スレッドの生成
                workerThread = new Thread(new ThreadStart(this.PrintMain));
                // A background thread does not keep the process alive if the application exits
                // while printing.
                workerThread.IsBackground = true;
                // PrintProcess returns right after Start; the run ends in ThreadCompleted, which
                // PrintMain invokes from its finally block.
                workerThread.Start();

                return;
            }
            catch (Exception ex)
            {
                // Errors here are only logged; the user sees no message and the buttons have not
                // been hidden yet.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                // Closes both dialogs on every path; they are modal and already dismissed by this
                // point.
                frmPath.Close();
                frmPath = null;
                frmPrintSelect.Close();
                frmPrintSelect = null;
            }
        }

        /// <summary>
        /// 印刷処理
        /// </summary>
        public void PrintMain()
        {
            // These delegates are passed to Control.Invoke, which runs them on the form's UI
            // thread and blocks the worker until they return.
            m_progressDlg = new SetProgressValueDelegate(SetProgressValue);
            m_completeDlg = new ThreadCompletedDelegate(ThreadCompleted);
            m_canceledDlg = new ThreadCanceledDelegate(ThreadCanceled);

            try
            {
                m_UsedExcel = new UsedExcel();
                m_ProgressCount = 0;
                // First progress step, shown before the template is opened.
                Invoke(m_progressDlg, new object[] { ++m_ProgressCount });

                // ひな形ファイルが無い場合
                if (!m_UsedExcel.ExcelBookOpen(System.Environment.CurrentDirectory + CommonDefine.s_ExcelOriginalFileName))
                {
                    // Answer5 is shown as "印刷オブジェクト取得エラー"; the return still goes through finally,
                    // so ThreadCompleted runs and the buttons come back.
                    m_rtAns = CommonDefine.RetunAnswer.Answer5;
                    return;
                }
                Invoke(m_progressDlg, new object[] { ++m_ProgressCount });

                // Filled by PrintDetail with the construction name; in save mode its parts are
                // joined into the file name.
                List<string> strHeader = new List<string>();
                CommonDefine.RetunAnswer rtAnsBK = CommonDefine.RetunAnswer.Answer0;

                //2. Detailの印刷
                if (m_Canceled) return;
                //見積明細***************************************************
                rtAnsBK = PrintDetail(strHeader);
                // Any non-zero code from PrintDetail ends the run before printing or saving and is
                // passed on to ThreadCompleted.
                if (rtAnsBK != CommonDefine.RetunAnswer.Answer0)
                {
                    m_rtAns = rtAnsBK;
                    return;
                }
                //***********************************************************

                //6.印刷
                if (m_Canceled) return;
                // Yes, from the confirmation dialog, sends the prepared sheet to ExcelSheetPrint.
                if (m_PrintresRet == DialogResult.Yes)
                {
                    //----------------------------------------------------------
                    // プレビューの場合
                    //----------------------------------------------------------

                    m_UsedExcel.ExcelSheetPrint();
                }
                else if (m_PrintresRet == DialogResult.No)
                {
                    //----------------------------------------------------------
                    // 指定フォルダに保存する場合
                    //----------------------------------------------------------

                    string savePath = m_SelectSaveExcel;
                    // The book is saved only when ChkDirPath accepts the chosen folder.
                    if (CommonMotions.ChkDirPath(savePath, true))
                    {
                        string fileName;

                        // Every saved name starts with the fixed prefix "1-1." followed by the
                        // header parts; with the header "ABC工事" the name becomes "1-1.ABC工事"
                        // before characters are removed.
                        fileName = "1-1.";

                        // 保存SAVE
                        foreach (string str in strHeader)
                        {
                            fileName += str;
                        }

                        // 不正な文字列の[\ / : * ? " ' <> |]は除外
                        for (int i = 0; i < m_UsedExcel.ExcelBadCharcter.Length; i++)
                        {
                            // Deletes each character in ExcelBadCharcter from the name, so "A/B"
                            // becomes "AB".
                            fileName = fileName.Replace(m_UsedExcel.ExcelBadCharcter[i], "");
                        }

                        // The final path is the folder, a backslash, the cleaned name and the
                        // s_ExcelBookName suffix.
                        savePath = savePath + @"\" + fileName + s_ExcelBookName;

                        // SaveSwitch is set right before ExcelSaveBook is called.
                        m_UsedExcel.SaveSwitch = true;
                        m_UsedExcel.ExcelSaveBook(savePath);
                    }
                }
                // Reached after printing, after saving, or after a failed folder check; all report
                // success.
                m_rtAns = CommonDefine.RetunAnswer.Answer0;
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // Answer1 is shown as "システムエラー" by ThreadCompleted.
                m_rtAns = CommonDefine.RetunAnswer.Answer1;
                return;
            }
            finally
            {
                // Runs first on every exit path, so the UI is restored and the result shown before
                // the workbook is closed below.
                Invoke(m_completeDlg);
                // m_UsedExcel can still be null if creating it threw.
                if (m_UsedExcel != null)
                {
                    m_UsedExcel.ExcelBookClose();
                }
                m_UsedExcel = null;
                m_progressDlg = null;
                m_completeDlg = null;
                m_canceledDlg = null;
                // Forces a full collection after the Excel wrapper and delegates have been
                // released.
                System.GC.Collect();
            }
        }

        /// <summary>
        /// プログレスバーへの表示を行います
        /// </summary>
        /// <param name="num">数値</param>
        private void SetProgressValue(int num)
        {
            // Runs on the UI thread through Invoke; num must stay within PrintProgress.Minimum and
            // Maximum.
            PrintProgress.Value = num;
            PrintProgress.Update();
        }

        /// <summary>
        /// スレッド終了処理
        /// </summary>
        private void ThreadCompleted()
        {
            try
            {
                // Hides the bar and restores the buttons whatever the outcome, before any message
                // is shown.
                PrintProgress.Visible = false;
                panel2.Update();

                // 印刷中に使用させないボタン等を使用可能にする。
                PrintButtonVisbleControl(false);

                if (m_rtAns == CommonDefine.RetunAnswer.Answer0)
                {
                    // Success is reported only in save mode; a print run ends without a message.
                    if (m_PrintresRet == DialogResult.No)
                        System.Windows.Forms.MessageBox.Show("保存が終了しました。", "終　了", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                else
                {
                    string strResult = "";
                    // Codes Answer1 to Answer8 each get a text; any other code leaves strResult
                    // empty and the error box still appears.
                    switch (m_rtAns)
                    {
                        case CommonDefine.RetunAnswer.Answer1:
                            strResult = "システムエラー";
                            break;
                        case CommonDefine.RetunAnswer.Answer2:
                            strResult = "工事基本情報取得エラー";
                            break;
                        case CommonDefine.RetunAnswer.Answer3:
                            strResult = "工事基本情報明細取得エラー";
                            break;
                        case CommonDefine.RetunAnswer.Answer4:
                            strResult = "工事基本情報印刷データ無";
                            break;
                        case CommonDefine.RetunAnswer.Answer5:
                            strResult = "印刷オブジェクト取得エラー";
                            break;
                        case CommonDefine.RetunAnswer.Answer6:
                            strResult = "積算見積データ取得エラー";
                            break;
                        case CommonDefine.RetunAnswer.Answer7:
                            strResult = "積算見積データ印刷データ無";
                            break;
                        case CommonDefine.RetunAnswer.Answer8:
                            strResult = "積算見積ページデータ取得エラー";
                            break;
                    }
                    System.Windows.Forms.MessageBox.Show(strResult, "印刷エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // Only records the failure; no message is shown for an error raised here.
                m_rtAns = CommonDefine.RetunAnswer.Answer1;
            }
        }

        /// <summary>
        /// 印刷キャンセル時の処理
        /// </summary>
        private void ThreadCanceled()
        {
            // Restores the same UI as ThreadCompleted but shows no result message.
            PrintProgress.Visible = false;
            panel2.Update();

            // 印刷中に使用させないボタン等を使用可能にする。
            PrintButtonVisbleControl(false);
        }
        #endregion

        #region クラス固有印刷補助処理

        /// <summary>
        /// 項目作成用SQL文作成
        /// </summary>
        /// <remarks>
        /// <para>Createdate : 2009/05/01</para>
        /// <para>Modifydate : 2009/05/04</para>
        /// </remarks>
        /// <param name="Alias">代表テーブルのエイリアス</param>
        /// <returns></returns>
        private string CreatePersonSQL(string Alias)
        {
            try
            {
                // Builds a comma-separated select list from the names in
                // IOMPersonInCharge.ColumnCnt, in enum order. Alias is joined directly to each
                // name, so it must include its own separator, such as "P.".
                StringBuilder sb = new System.Text.StringBuilder();
                bool bFirst = true;
                String strName = String.Empty;

                foreach (object WhoObj in Enum.GetValues(typeof(IOMPersonInCharge.ColumnCnt)))
                {
                    strName = WhoObj.ToString();
                    // bFirst keeps a comma from being added before the first column.
                    if (!bFirst)
                        sb.Append(", ");
                    // Date columns are formatted with DATE_FORMAT: StartDate and EndDate as date
                    // only, EntryDate and UpdateDate with time. With Alias "P." the text begins "
                    // DATE_FORMAT(P.StartDate, '%Y/%m/%d')".
                    if (strName.Equals("StartDate") || strName.Equals("EndDate"))
                        sb.AppendFormat(" DATE_FORMAT({0}{1}, '%Y/%m/%d')", Alias, strName);
                    else if (strName.Equals("EntryDate") || strName.Equals("UpdateDate"))
                        sb.AppendFormat(" DATE_FORMAT({0}{1}, '%Y/%m/%d %H:%i:%s')", Alias, strName);
                    else
                        sb.AppendFormat(" {0}{1}", Alias, strName);
                    bFirst = false;
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // An empty string is returned on error, so the caller gets no column list.
                return string.Empty;
            }
        }

        /// <summary>
        /// ディクショナリのメンバを返すStaticメソッド
        /// 取得できなかった場合は空Stringを返す
        /// </summary>
        /// <remarks>
        /// <para>CreateDate: 2009/04/25 </para>
        /// <para>ModifyDate: 2009/04/25</para>
        /// </remarks>
        /// <param name="Dic">[Dictionary]実際にデータを格納しているDictionary</param>
        /// <param name="Number">[Int]Dictionary内の要素キー</param>
        /// <returns>[String] 取得した要素</returns>
        private string GetDictionaryMember(Dictionary<int, string> Dic, int Number)
        {
            try
            {
                // A missing key throws KeyNotFoundException and a null dictionary throws as well;
                // both end in the catch and return an empty string.
                return Dic[Number];
            }
            catch (Exception ex)
            {
                // Logged at Debug level, unlike the Error level used elsewhere, because a missing
                // key is an expected case here.
                logger.DebugFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 工程数取得処理
        /// </summary>
        private int GetProcessCount()
        {
            IOEstimateDataBody ioEstimateDataBody = new IOEstimateDataBody();
            int processCount = 0;
            try
            {
                ArrayList HitList = new ArrayList();
                // Counts the ESTIMATEDATABODY rows of the current construction; PrintProcess uses
                // the result to size the progress bar.
                string strSQL = string.Format("Select "
                                          + "count(*) "
                                          + "from "
                                          + "ESTIMATEDATABODY "
                                          + "Where CONSTRUCTIONCODE = {0}"
                                          , this.m_ConstructionCode);
                // A failed query or an empty result gives 0, so the bar maximum becomes 3.
                if (!ioEstimateDataBody.ExecuteReader(strSQL, ref HitList, true)) return processCount;
                if (HitList.Count == 0) return processCount;

                // count(*) returns a single row; the loop keeps the value of the last row read.
                foreach (object[] row in HitList)
                {
                    processCount = CommonMotions.cnvInt(row[0].ToString());
                }

                return processCount;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return processCount;
            }
            finally
            {
                // The reader object is closed on every path, including after an exception.
                ioEstimateDataBody.close();
                ioEstimateDataBody = null;
            }
        }
        #endregion

        #region PrintMain

        #region FooterTitle
        /// <summary>
        /// フッター印刷
        /// </summary>
        /// <param name="objPrint"></param>
        /// <param name="CompanyName"></param>
        /// <param name="PageCountAll"></param>
        private void FooterTitle(ref object[,] objPrint, string CompanyName, int PageCountAll)
        {
            try
            {
                // Row s_DetailNumberOfLine is the extra last row of the page array, kept for the
                // footer: column 2 gets the company name, column 7 the page number.
                objPrint[s_DetailNumberOfLine, 2] = CompanyName;
                // StrConv with VbStrConv.Wide turns the page number full-width, so page 12 becomes
                // "Ｎｏ１２".
                objPrint[s_DetailNumberOfLine, 7] = "Ｎｏ" + Strings.StrConv(PageCountAll.ToString(), VbStrConv.Wide, 0);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 明細印刷
        /// </summary>
        /// <param name="strParaList"></param>
        private CommonDefine.RetunAnswer PrintDetail(List<string> strParaList)
        {
            // Six database objects are created; four are connected below and all six are closed in
            // the finally block.
            IOEstimateData ioEstimateData = new IOEstimateData();
            IOEstimateDataBody ioEstimateDataBody = new IOEstimateDataBody();
            IOEstimateDataDetail ioEstimateDataDetail = new IOEstimateDataDetail();
            IOMComponent ioMComponent = new IOMComponent();
            IOMComponentLink ioMComponentLink = new IOMComponentLink();
            IOConstructionBaseInfoDetail ioMConstructionBaseInfoDetail = new IOConstructionBaseInfoDetail();

            List<EstimateData> estimateDataList = new List<EstimateData>();
            List<EstimateDataBody> estimateDataBodyList = new List<EstimateDataBody>();
            List<EstimateDataDetail> estimateDataDetailList = new List<EstimateDataDetail>();
            try
            {

                // DB接続 処理
                estimateDataList = new List<EstimateData>();
                estimateDataBodyList = new List<EstimateDataBody>();
                estimateDataDetailList = new List<EstimateDataDetail>();


                ioEstimateData.connect();
                ioEstimateDataBody.connect();
                ioEstimateDataDetail.connect();
                ioMComponent.connect();

                StringBuilder sb = new StringBuilder();
                sb.Append(ioEstimateData.CreatePrimarykeyString(m_ConstructionCode, 0));
                sb.Append(" Order By LineCount");
                // Estimate header lines are read in LineCount order only to check that data
                // exists: a failed query returns Answer6 and no rows returns Answer7.
                if (!ioEstimateData.SelectAction(sb.ToString(), ref estimateDataList, false)) return CommonDefine.RetunAnswer.Answer6;

                if (estimateDataList.Count == 0) return CommonDefine.RetunAnswer.Answer7;

                // 工事基本情報明細２の取得
                List<ConstructionBaseInfoDetail> estimationListNameDetail = new List<ProcessManagement.DataModel.ConstructionBaseInfoDetail>();
                sb.Clear();
                sb.AppendFormat(" Where ConstructionCode = {0}", m_ConstructionCode);
                sb.AppendFormat(" And DetailNo = {0}", (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName);
                // Reads the construction name detail row; a failed query returns Answer3.
                if (!ioMConstructionBaseInfoDetail.SelectAction(sb.ToString(), ref estimationListNameDetail, true))
                {
                    return CommonDefine.RetunAnswer.Answer3;
                }

                // 明細計算表の名称
                string strMaikuraEstimationListName = estimationListNameDetail[0].DetailString;
                // Adds the name to the caller's list, which PrintMain later uses in the file name.
                strParaList.Add(strMaikuraEstimationListName);

                int RowCnt = (int)CommonDefine.ExcelRowPosition.indexRow2;
                // Not reset per page, so footer page numbers continue across all sheets of the
                // book.
                int PageCountAll = 0;
                int iGoodIndex = 0;
                int CopyCnt = 0; // 複写回数

                // Third progress step, after the name has been loaded.
                Invoke(m_progressDlg, new object[] { ++m_ProgressCount });
                // A cancel returns Answer0, so PrintMain goes on to its own cancel check and stops
                // without an error message.
                if (m_Canceled) return CommonDefine.RetunAnswer.Answer0;

                #region シート編集
                // 各ページ毎に印刷

                estimateDataBodyList.Clear();
                sb.Clear();
                sb.Append(ioEstimateDataBody.CreatePrimarykeyString(m_ConstructionCode, 0));
                sb.Append(" Order By PageCount");
                
                // Estimate pages are read in PageCount order; a failed query returns Answer8, and
                // no pages returns Answer0 with nothing written.
                if (!ioEstimateDataBody.SelectAction(sb.ToString(), ref estimateDataBodyList, false))
                    return CommonDefine.RetunAnswer.Answer8;

                if (estimateDataBodyList.Count == 0)
                    return CommonDefine.RetunAnswer.Answer0;
                
                // Declared outside the loop so the number given to a heading page (SelectComponent
                // 0) is reused by the component pages after it: if it is "B", a following page
                // with DetailLineCount 2 is numbered "B-2".
                string strPrintNumber = "";

                StringBuilder Snm;
                foreach (EstimateDataBody peb in estimateDataBodyList)
                {

                    // One row more than the lines per page: rows 0 to s_DetailNumberOfLine - 1
                    // hold the heading and lines, and the last row holds the footer written by
                    // FooterTitle.
                    object[,] obj2DPrint = new object[s_DetailNumberOfLine + 1, s_EstimateDetailColumCount];
                    RowCnt = 0;

                    //見積No.発行画面のExport処理にてSheet作成済み               
                    m_UsedExcel.ExcelSheetGet(s_SheetName[1], true, peb.PageTitle);
                    
                    // A page with SelectComponent 0 is a heading: its number comes from
                    // GetTotalPageRow and its title goes into the Item column.
                    if (peb.SelectComponent == 0)
                    {
                        strPrintNumber = CommonMotions.cnvNumberToAlphaCharacter(GetTotalPageRow(peb.PageTitle));
                        obj2DPrint[RowCnt, 0] = strPrintNumber;
                        obj2DPrint[RowCnt, (int)eManagement.Item] = CommonMotions.ComentSucstring(peb.PageTitle, "※");
                    }
                    else
                    {
                        // For a component page the component name is looked up by SelectComponent
                        // and written to Item, and the page title goes to Spec.
                        obj2DPrint[RowCnt, 0] = strPrintNumber + "-" + peb.DetailLineCount;
                        #region 工程名称取得
                        Snm = new StringBuilder();
                        Snm.Append(ioMComponent.CreatePrimarykeyString(peb.SelectComponent));
                        ComponentMaster Su = new ComponentMaster();
                        ioMComponent.SelectAction(Snm.ToString(), ref Su, true);
                        obj2DPrint[RowCnt, (int)eManagement.Item] = CommonMotions.ComentSucstring(Su.ComponentName, "※");

                        obj2DPrint[RowCnt, (int)eManagement.Spec] = peb.PageTitle;
                        #endregion
                    }
                    // Row 0 holds the heading, so detail lines start at row 1.
                    RowCnt++;
                    estimateDataDetailList.Clear();
                    sb.Clear();
                    sb.Append(ioEstimateDataDetail.CreatePrimarykeyString(peb.ConstructionCode, peb.PageCount, 0));
                    sb.Append(" Order By LineCount");
                    // When the lines of a page cannot be read, the page is skipped and no progress
                    // step is taken for it.
                    if (ioEstimateDataDetail.SelectAction(sb.ToString(), ref estimateDataDetailList, false))
                    {
                        //①1ページ当たりの行数を計算して、2ページ目以降があるかを調べる。
                        // 行数の計算　明細の行数＋　製品規格　＋　小計　を入れてその商で調べることができる。
                        int iExpandPage = CommonMotions.cnvRoundUp((double)(estimateDataDetailList.Count + 1 + 1) / (double)s_DetailNumberOfLine);
                        if (iExpandPage > 1)
                        {
                            // Rows 1 to s_NumberOfRowInDetail form one page block and are copied
                            // once per extra page; with 25 rows and 2 pages the source is "1:25",
                            // the target "26:50" and the area "$A$1:$H$50".
                            string strSourceRow = string.Format("{0}:{1}", 1, s_NumberOfRowInDetail);
                            string strDestRow = string.Format("{0}:{1}", s_NumberOfRowInDetail + 1, s_NumberOfRowInDetail * iExpandPage);
                            string strExpand = string.Format("$A$1:$H${0}", s_NumberOfRowInDetail * iExpandPage);
                            m_UsedExcel.ExcelSheetGet(s_SheetName[1], false, "");
                            m_UsedExcel.ExcelCopyRow(strSourceRow, strDestRow, strExpand, iExpandPage);
                        }

                        // The cancel check comes after the row copy, so a cancel here leaves the
                        // copied rows in the sheet.
                        if (m_Canceled) return CommonDefine.RetunAnswer.Answer0;

                        #region 連番の発行可否を決めるためのCommonCategoryの項目が何を持つためにつなぎなのかを検証する。
                        //構成部品か否か : true 構成部品、false 全てが無貢 
                        bool consList = true;
                        // Only Category1 pages can number their lines; they lose numbering when
                        // the component has no link rows. A failed link query leaves numbering on.
                        if (peb.Category == (int)eCategoryComposition.Category1)
                        {
                            string keys = ioMComponentLink.CreatePrimarykeyString(peb .ComponentCode, 0);
                            List<ComponentLinkMaster> list = new List<ComponentLinkMaster>();
                            if (ioMComponentLink.SelectAction(keys, ref list, true))
                            {
                                if (list.Count == 0)
                                {
                                    consList = false;
                                }
                            }
                        }
                        #endregion

                        // Reset per page: each page starts writing at the top block of its own
                        // sheet.
                        CopyCnt = 0; 
                        // Line numbers start at 1 for each page and continue across page breaks
                        // within it.
                        int iLineCount = 1;
                        foreach (EstimateDataDetail ped in estimateDataDetailList)
                        {
                            #region ObjPrint 印刷実行
                            obj2DPrint[RowCnt, (int)eManagement.Item] = CommonMotions.ComentSucstring(ped .ItemName, "※");
                            obj2DPrint[RowCnt, (int)eManagement.Spec] = ped .SpecName;
                            // The "#,#.##" format turns 1234.5 into "1,234.5" and 0 into an empty
                            // string.
                            obj2DPrint[RowCnt, (int)eManagement.Quantity] = ped .UnitCount.ToString("#,#.##");
                            obj2DPrint[RowCnt, (int)eManagement.Unit] = ped .UnitName;
                            obj2DPrint[RowCnt, (int)eManagement.Biko] = ped .Note;
                            // Both conditions use the bool & operator, so numbering applies only
                            // to Category1 pages with component links.
                            if (peb .Category == (int)eCategoryComposition.Category1 & consList == true) obj2DPrint[RowCnt, (int)eManagement.No] = iLineCount++;
                            #endregion

                            RowCnt++;

                            #region check
                            // When the array is full it is written as one page block and the next
                            // lines start a new block with no heading row.
                            if (RowCnt >= s_DetailNumberOfLine)
                            {
                                // 印刷
                                m_UsedExcel.ExcelCellSet("A1", strMaikuraEstimationListName, "");
                                FooterTitle(ref obj2DPrint, CommonMotions.SystemMasterData.CompanyName1.Trim(), ++PageCountAll);
                                // Start row = CopyCnt * s_NumberOfRowInDetail +
                                // s_DetailNumberOfStartLine and end row = (CopyCnt + 1) *
                                // s_NumberOfRowInDetail, so each page lands in its own copied
                                // block; with 25 rows per block and CopyCnt 1 the block ends at
                                // row 50.
                                iGoodIndex = CopyCnt * s_NumberOfRowInDetail + s_DetailNumberOfStartLine;
                                int iGoodIndex2DArray = CopyCnt * s_NumberOfRowInDetail + s_NumberOfRowInDetail;
                                m_UsedExcel.ExcelCellSet("A" + iGoodIndex,
                                            obj2DPrint,
                                            "H" + iGoodIndex2DArray);

                                #region 精査必要
                                // 明細情報用の初期化
                                RowCnt = 0;
                                // Moves to the next copied block for the following page.
                                CopyCnt++;

                                // 2次元配列の行を初期化
                                obj2DPrint = new object[s_DetailNumberOfLine + 1, s_EstimateDetailColumCount];
                                #endregion
                            }
                            if (m_Canceled) return CommonDefine.RetunAnswer.Answer0;
                            #endregion
                        }

                        // 残りの明細を印刷
                        m_UsedExcel.ExcelCellSet("A1", strMaikuraEstimationListName, "");
                        FooterTitle(ref obj2DPrint, CommonMotions.SystemMasterData.CompanyName1.Trim(), ++PageCountAll);
                        iGoodIndex = CopyCnt * s_NumberOfRowInDetail + s_DetailNumberOfStartLine;
                        int iIndex2DArray = CopyCnt * s_NumberOfRowInDetail + s_NumberOfRowInDetail;
                        m_UsedExcel.ExcelCellSet("A" + iGoodIndex,
                            obj2DPrint,
                            "H" + iIndex2DArray);

                        // One progress step per estimate page whose lines were read.
                        Invoke(m_progressDlg, new object[] { ++m_ProgressCount });
                    }
                }
                // Sets the bar to its maximum whatever number of steps were taken, such as when
                // pages were skipped.
                Invoke(m_progressDlg, new object[] { m_ProcessCount });
            #endregion
            
       
                return CommonDefine.RetunAnswer.Answer0;               
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // Any exception while reading or writing is reported as Answer1.
                return CommonDefine.RetunAnswer.Answer1;
            }
            finally
            {
                // DB切断
                ioEstimateData.close();
                // Each database object is closed and released on every path, including early
                // returns.
                ioEstimateData = null;
                ioEstimateDataBody.close();
                ioEstimateDataBody = null;
                ioEstimateDataDetail.close();
                ioEstimateDataDetail = null;
                ioMComponent.close();
                ioMComponent = null;
                ioMComponentLink.close();
                ioMComponentLink = null;
                ioMConstructionBaseInfoDetail.close();
                ioMConstructionBaseInfoDetail = null;
            }
        }

        /// <summary>
        /// 明細の見出し毎のページ暗黙合計計算と
        ///  納品書の明細単位の同名ページ数計算処理
        /// </summary>
        /// <remarks>
        /// <para>CreateDate: 2009/04/25 </para>
        /// <para>ModifyDate: 2009/04/25</para>
        /// <para>明細計算のページ合計行の印刷で使用する。</para>
        /// </remarks>
        /// <param name="strName">
        /// [String]明細の計算対象の商品名称
        /// </param>
        /// <returns>引数と同名の商品行数</returns>
        private int GetTotalPageRow(string strName)
        {
            try
            {
                int cnt = 0;
                // Counts grid rows from the top until the Sub cell is empty or matches strName, so
                // it returns the index of the first matching row. With Sub values "A", "B", "C"
                // and strName "C" the result is 2.
                foreach (DataGridViewRow dr in this.dgvEntryData.Rows)
                {
                    // An empty Sub cell ends the count, so rows below the first empty one are
                    // never compared.
                    if (CommonMotions.chkObjectIsNull (dr.Cells[(int)eManagement.Sub].Value)) break;
                    string pageName = CommonMotions.ComentSucstring(strName, "※");
                    // Both names go through ComentSucstring with "※" before comparison, so they
                    // are compared in the same form.
                    string compare = CommonMotions.ComentSucstring(CommonMotions.cnvString(dr.Cells[(int)eManagement.Sub].Value), "※");
                    if (pageName.Equals(compare)) break;
                    cnt += 1;
                }
                return cnt;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // An error returns 0, the same value as a match on the first row.
                return 0;
            }
        }

        /// <summary>
        /// 工事基本情報を取得する
        /// </summary>
        /// <remarks>
        /// <para>Createdate : 2009/05/01</para>
        /// <para>Modifydate : 2009/05/08</para>
        /// </remarks>
        /// <returns></returns>
        private bool GetBaseInfoData()
        {
            IOConstructionBaseInfo ioBase = new IOConstructionBaseInfo();
            try
            {
                string strKeys = ioBase.CreatePrimarykeyString(m_ConstructionCode);
                // Fills m_ConstructionBaseInfo for the current construction; false means the query
                // failed or threw.
                if (!ioBase.SelectAction(strKeys, ref m_ConstructionBaseInfo, true)) return false;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // The database object is closed whether or not the query succeeded.
                ioBase.close();
                ioBase = null;
            }
        }
        #endregion

        private void PrintButtonVisbleControl(bool bprint)
        {
            // All controls of the form are collected, including nested ones, but only direct
            // children of the form are touched below.
            Control[] ctrls = CommonMotions.GetAllControls(this);

            if (bprint)
            {
                PrintProgress.Visible = true;

                // 印刷・保存ボタンVisibleリストを生成
                m_PrintSaveButton.Clear();
                foreach (Control ctl in ctrls)
                {
                    // A control is hidden only if it is visible, its type name is exactly "Button"
                    // and its parent is the form; buttons inside panels stay visible while panel1
                    // is disabled.
                    if (ctl.Visible)											// 見えてて
                        if (ctl.GetType().Name.ToString().Equals("Button"))		// ボタンで
                            if (ctl.Parent.Equals(this))						// 自分の直下コントロール
                            {
                                ctl.Visible = false;
                                this.m_PrintSaveButton.Add(ctl);
                            }
                }

                // The Cancel button takes the End button's place while printing.
                btnCancel.Location = btnEnd.Location;
                btnCancel.Visible = true;
            }
            else
            {
                this.PrintProgress.Visible = false;
                // Shows again only the buttons recorded when printing started, so buttons that
                // were hidden before stay hidden.
                foreach (Control ctl in this.m_PrintSaveButton)
                {
                    ctl.Visible = true;
                }
                this.btnCancel.Visible = false;
            }
            // panel1 is disabled while printing and enabled again afterwards.
            this.panel1.Enabled = !bprint;
        }

        /// <summary>
        /// ファイルカテゴリの作成
        /// </summary>
        /// <param name="bSubForm"></param>
        private void CreateProcessContextMenu(bool bSubForm)
        {
            try
            {

                // Passes bSubForm on to UpDateProcessContextMenu; an exception there is logged and
                // the form carries on.
                UpDateProcessContextMenu(bSubForm);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
    }//Class
}//Space
