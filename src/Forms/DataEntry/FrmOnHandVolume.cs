/*
 * Lets the user choose one of two report variants with the radio buttons, then either print it or
 * save it as a workbook. ReportPrint collects the choices into member fields, asks for a folder
 * when saving, sizes the progress bar from a row-count query, and starts PrintMain on a background
 * thread. The worker reads those fields (m_SelectSheet, m_PrintresRet, m_SelectSaveExcel,
 * m_Canceled) and writes its outcome to m_rtAns. It updates controls only through Invoke, so all
 * UI changes, including the final ThreadCompleted, run on the UI thread. At load,
 * SetnumUDYearOrMonth fills the hidden year and month spinners from the construction years stored
 * in the database.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Linq;
using System.Text;

using ProcessManagement.DB;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmOnHandVolume : System.Windows.Forms.Form
    {
        #region 列挙型宣言

        /// <summary>
        /// シート名定義
        /// </summary>
        private enum SheetNameDef
        {
            /// <summary>
            /// Values are indexes into s_SheetName and the values of m_SelectSheet: radioButton1
            /// gives 0, and PrintMain then runs PrintType1; any other value runs PrintType2.
            /// </summary>
            手持工事残高１ = 0,
            手持工事残高２
        }

        /// <summary>
        /// タイプ別列定義
        /// </summary>
        private enum ColumnCountType1 : int
        {
            /// <summary>
            /// Indexes into the second dimension of the per-page object[,] that SetArrayRowData
            /// fills and SetExcelRowData reads; its 12 members match s_PrintType1MaxColumns.
            /// T1Columns8 to T1Columns11 are the four monthly columns, starting at the previous
            /// month.
            /// </summary>
            T1Columns1 = 0,
            T1Columns2,
            T1Columns3,
            T1Columns4,
            T1Columns5,
            T1Columns6,
            T1Columns7,
            T1Columns8,
            T1Columns9,
            T1Columns10,
            T1Columns11,
            T1Columns12
        }
        /// <summary>
        /// タイプ別列定義
        /// </summary>
        private enum ColumnCountType2 : int
        {
            T2Columns1 = 0,
            T2Columns2,
            T2Columns3,
            T2Columns4,
            T2Columns5,
            T2Columns6,
            T2Columns7,
            T2Columns8,
            T2Columns9,
            T2Columns10,
            T2Columns11,
            T2Columns12
        }

        /// <summary>
        /// PrintSortDataの列属性
        /// </summary>
        private enum GetDataDef
        {
            /// <summary>
            /// Order must match the column order of FetchData's Select list, because rows are read
            /// by position. For example, index 5 (UpDownFlg) is C.TyingFlg and index 12
            /// (DepositMonth) is the 入金月 column; reordering either side shifts every later field.
            /// </summary>
            OrderersName = 0,
            ConstrCode,
            ConstrName,
            DecisionPrice,
            ConstrStatus,
            UpDownFlg,
            PeriodStart,
            PeriodStart2,
            PeriodEnd,
            PeriodEnd2,
            BillVal,
            DepositVal,
            DepositMonth,
            MonthAmount,
            SumBudVal,
            SumExeVal
        }

        #endregion

        #region プロパティ定義

        /// <summary> 処理種別区分を設定 </summary>
        public int ExecuteFlg
        {
            get { return m_ExecuteFlg; }
            set { m_ExecuteFlg = value; }
        }
        #endregion

        #region メンバ変数定義

        /// <summary>
        /// 処理種別区分
        /// </summary>
        private int m_ExecuteFlg = 0;

        // ヘルプフォームの表示
        private FrmHelp helpfrm = null;
        /// <summary>
        /// Holds yyyyMM from GetTargetMonth, for example 2024 and 5 give 202405.
        /// </summary>
        private int m_TargetDate;

        private String m_SelectSaveExcel = "";
        /// <summary>
        /// Yes makes PrintMain print the sheet; No makes it save the book under m_SelectSaveExcel
        /// and show the completion message in its finally block.
        /// </summary>
        private System.Windows.Forms.DialogResult m_PrintresRet = System.Windows.Forms.DialogResult.Cancel;
        /// <summary>
        /// Stays -1 until ReportPrint sets it to 0 or 1.
        /// </summary>
        private int m_SelectSheet = -1;

        //スレッド処理
        private System.Threading.Thread workerThread = null;

        // デリゲート作成
        private SetProgressValueDelegate m_progressDlg = null;
        private ThreadCompletedDelegate m_completeDlg = null;
        private ThreadCanceledDelegate m_canceledDlg = null;

        #endregion

        #region 定数宣言
        private const int s_PrintDataLine = 2;                          // 印刷列
        /// <summary>
        /// Month-header row of each page: page n (zero-based) writes it at n * page height + 5.
        /// </summary>
        private const int s_PrintHeadLine = 5;                          // 印刷日付行
        private const int s_PrintStartLine = 6;                         // 開始行
        /// <summary>
        /// Number of data rows buffered before one page is written to the sheet; the page is
        /// flushed when the row counter reaches this value.
        /// </summary>
        private const int s_PrintType1MaxRows = 10;                     // 印刷用Type１最大ページ行数
        private const int s_PrintType2MaxRows = 29;                     // 印刷用Type２最大ページ行数
        /// <summary>
        /// Sheet rows per printed page for type 1; the second page's data starts at 35 + 6 = 41.
        /// </summary>
        private const int s_Type1MaxRows = 35;                          // 印刷用Type１最大ページ行数
        private const int s_Type2MaxRows = 38;                          // 印刷用Type２最大ページ行数
        private const int s_PrintType1MaxColumns = 12;                  // 印刷用Type１最大ページ列数
        private const int s_PrintType2MaxColumns = 12;                  // 印刷用Type２最大ページ列数

        #endregion

        #region 共有変数定義
        /// <summary> ログ出力 </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary> 出力シート名称 </summary>
        private static readonly string[] s_SheetName = new string[] { "手持工事残高（前金用）", "手持工事残高（銀行用）" };

        /// <summary> 表計算のＤＬＬクラス </summary>
        private ProcessManagement.Common.UsedExcel m_UsedExcel;

        /// <summary> 印刷ボタンプログレスバーカウンター </summary>
        private int m_ProgressCount;
        /// <summary>
        /// volatile because the UI thread writes it and the worker thread reads it before output.
        /// </summary>
        private volatile Boolean m_Canceled;
        /// <summary>
        /// Written by the worker and read by ThreadCompleted on the UI thread; Answer0 means
        /// success and suppresses the error box.
        /// </summary>
        private ProcessManagement.Common.CommonDefine.RetunAnswer m_rtAns
                                        = Common.CommonDefine.RetunAnswer.Answer0;      // 関数戻り値
        #endregion

        #region メンバ関数定義

        /// <summary>
        /// コンボボックスの初期化
        /// </summary>
        private void SetnumUDYearOrMonth()
        {
            DB.IOAccess.IOAllFreeSQL clGetSQLIO = new DB.IOAccess.IOAllFreeSQL();
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Select Distinct B.ConstructionYear From constructionledger As A");
                sb.Append(" Inner Join constructionbaseinfo As B On B.ConstructionCode = A.ConstructionCode");
                sb.Append(" Order By B.ConstructionYear");
                ArrayList clArrayList = new ArrayList();

                // コンボボックス用データ取得
                if (!clGetSQLIO.ExecuteReader(sb.ToString(), ref clArrayList, true))
                {

                    return;
                }
                // The query sorts years in ascending order, so the first row gives the minimum. If
                // no rows come back, indexing [0] throws, and the catch logs it, leaving the
                // spinners at their designer defaults.
                int nMinValue = Common.CommonMotions.cnvInt((object[])clArrayList[0]);
                int nMaxValue = clArrayList.Cast<object[]>().Max(x => Common.CommonMotions.cnvInt(x[0]));
                // Raising the maximum to the current year keeps the Value assignment below inside
                // the range.
                if(nMaxValue < DateTime.Today.Year)
                {
                    nMaxValue = DateTime.Today.Year;
                }
                // 各月の最小,最大,初期値の設定
                numUDYear.Minimum = (decimal)nMinValue;
                numUDYear.Maximum = (decimal)(nMaxValue);
                numUDYear.Value = (decimal)DateTime.Today.Year;
                numUDMonth.Minimum = (decimal)1;
                numUDMonth.Maximum = (decimal)12;
                numUDMonth.Value = (decimal)DateTime.Today.Month;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                clGetSQLIO.close();
                clGetSQLIO = null;
            }
        }

        /// <summary>
        /// 印刷処理中のコントロール表示制御
        /// </summary>
        private void PrintButtonVisbleControl(bool bprint)
        {
            // true while a run is active: it hides the print and save buttons and shows the
            // progress bar and cancel button. ThreadCompleted and ThreadCanceled pass false to
            // restore the normal controls.
            groupBox1.Enabled = !bprint;// グループボックスボタン押した直後に非活性に
            btnCancel.Visible = bprint;
            panel1.Visible = !bprint;
            PrintProgress.Visible = bprint;
            if (bprint)
            {
                PrintProgress.BringToFront();
            }
            else
            {
                PrintProgress.SendToBack();
            }
        }

        /// <summary>
        /// 対象年月の取得
        /// </summary>
        /// <returns>対象年月(yyyyMM)</returns>
        private int GetTargetMonth()
        {
            try
            {
                return (int)(numUDYear.Value * 100 + numUDMonth.Value);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 印刷ボタン押下時の処理
        /// </summary>
        /// <param name="bSave">保存指定</param>
        private void ReportPrint(bool bSave)
        {
            ProcessManagement.Forms.SubForms.FrmSaveFilePath clNextFrm = new ProcessManagement.Forms.SubForms.FrmSaveFilePath();
            try
            {
                m_TargetDate = GetTargetMonth();
                if (this.radioButton1.Checked)
                {
                    m_SelectSheet = 0;
                }
                else
                {
                    m_SelectSheet = 1;
                }
                m_PrintresRet = System.Windows.Forms.DialogResult.Yes; // プレビュー表示

                if (bSave)        // 印刷ボタン押下して保存選択
                {
                    clNextFrm.SaveType = 0;
                    clNextFrm.ShowDialog();
                    // Cancelling the folder dialog returns before any thread starts; the finally
                    // block still disposes the dialog.
                    if (clNextFrm.EndButton == DialogResult.Cancel)  // 印刷前中止して戻る
                    {
                        return;     // 印刷前中止
                    }
                    m_SelectSaveExcel = clNextFrm.SelectPath;
                    // Only the copied path is used afterwards, so disposing the dialog in finally
                    // does not affect the worker.
                    m_PrintresRet = System.Windows.Forms.DialogResult.No; // Excel保存
                }
                PrintProgress.Visible = true;
                PrintProgress.Minimum = 0;      // 印刷ボタンプログレスバー初期設定
                // PrintMain adds one step after setup, one after the workbook opens, and one per
                // construction code. The extra 10 gives headroom over the count returned by
                // GetDataCount.
                PrintProgress.Maximum = GetDataCount() + 10;
                PrintProgress.Value = 0;
                // Reset before the thread starts so the worker never sees a flag left over from an
                // earlier run.
                m_Canceled = false;

                // コントロール表示制御
                PrintButtonVisbleControl(true);

                // プログレスバーカウンター初期化
                m_ProgressCount = 0;

                // スレッド開始
                this.workerThread = new System.Threading.Thread(PrintMain);
                // バックグラウンド設定
                this.workerThread.IsBackground = true;
                // スレッドの開始
                this.workerThread.Start();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                clNextFrm.Dispose();
                clNextFrm = null;
            }
        }

        #endregion
    }
}
