/*
 * Shows a construction's estimate lines in a read-only grid and writes them into the 見積書 sheet of
 * the Excel template, either to print it or to save it. Load reads the lines into m_EstimateList,
 * sorted by LineCount. The print handler reuses that same list, so the sheet matches the grid.
 * OutputExcel runs the print-or-save choice, opens the template and cleans up, and it takes the
 * sheet contents as a callback. GetDetailString supplies detail texts such as the construction and
 * orderer names.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.SubForms;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 積算見積書印刷
    /// 工事の見積データ（EstimateData）を表示し、見積書をExcel（ひな形の「見積書」シート）へ出力して印刷・保存する。
    /// </summary>
    public partial class FrmEstimatePrint : Form
    {
        #region メンバー変数
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// ひな形のシート名
        /// </summary>
        private const string s_SheetName = "見積書";

        /// <summary>
        /// 明細の開始行
        /// </summary>
        private const int s_DetailStartRow = 8;

        /// <summary>
        /// 見積データ
        /// </summary>
        private List<EstimateData> m_EstimateList = new List<EstimateData>();

        /// <summary>
        /// 閉じるときに前の処理へ戻る
        /// </summary>
        private bool m_CloseingProcessOn = true;
        #endregion

        #region プロパティ
        /// <summary>工事コード</summary>
        public int ConstructionCode { get; set; }
        /// <summary>編集禁止</summary>
        public bool EditLock { get; set; }
        /// <summary>子画面として開かれた（処理の戻りを行わない）</summary>
        public bool SubForm { get; set; }
        /// <summary>親画面も終了させる</summary>
        public bool ParentEnd { get; set; }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmEstimatePrint()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmEstimatePrint_Load(object sender, EventArgs e)
        {
            IOEstimateData estimateDB = new IOEstimateData();
            try
            {
                lblConstructionCode.Text = ConstructionCode.ToString();
                lblConstructionName.Text = GetDetailString(ConstructionCode, ConstructionBaseInfoDetail.DataNoDef.ConstructionName);
                // The key string gets an Order By clause appended, so rows arrive sorted by
                // LineCount; both the grid and the printed sheet keep that order.
                estimateDB.SelectAction(estimateDB.CreatePrimarykeyString(ConstructionCode) + " Order By LineCount", ref m_EstimateList, true);
                // Total stays 0 when no line has FixedItemCode "E".
                double Total = 0;
                foreach (EstimateData rec in m_EstimateList)
                {
                    // The price gets thousands separators for display only; the print handler
                    // writes the raw PriceValue instead.
                    dgvEstimate.Rows.Add(rec.LineCount, rec.ItemName, rec.SpecName, rec.PriceValue.ToString("#,0"), rec.Note);
                    // The total is taken from one line rather than summed; if several lines have
                    // code "E", the last one in LineCount order wins.
                    if (rec.FixedItemCode == "E") Total = rec.PriceValue;    // 総計
                }
                lblTotal.Text = Total.ToString("#,0");
                // With no estimate lines there is nothing to print, so the button is disabled.
                btnPrint.Enabled = m_EstimateList.Count > 0;
            }
            catch (Exception ex)
            {
                // Errors are only logged; the form stays open with whatever was filled in before
                // the failure.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Closing in finally releases the connection even when the select throws.
                estimateDB.close();
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            string Orderer = GetDetailString(ConstructionCode, ConstructionBaseInfoDetail.DataNoDef.OrderersName);
            // The construction name from the label becomes the saved file name, after OutputExcel
            // strips the characters the Excel helper lists as bad.
            bool bOutput = OutputExcel(ConstructionCode, "見　積　書", s_SheetName, lblConstructionName.Text, excel =>
            {
                excel.ExcelCellSet("A1", "御　見　積　書");
                excel.ExcelCellSet("A3", Orderer + "　御中");
                excel.ExcelCellSet("A4", "工事名称：" + lblConstructionName.Text);
                excel.ExcelCellSet("A5", "見積金額：" + lblTotal.Text);
                excel.ExcelCellSet("E3", DateTime.Today.ToLongDateString());
                excel.ExcelCellSet("E4", CommonMotions.SystemMasterData.CompanyName1);
                int Row = s_DetailStartRow;
                foreach (EstimateData rec in m_EstimateList)
                {
                    // Each line fills columns A to E of one row in a single range write, starting
                    // at row 8; for example, the third line goes to A10:E10.
                    excel.ExcelCellSet("A" + Row, new object[,] { { rec.LineCount, rec.ItemName, rec.SpecName, rec.PriceValue, rec.Note } }, "E" + Row);
                    Row++;
                }
            });
            // 出力した見積書は見積提出日を記録する（見積書印刷の一覧の「印刷済」）
            if (bOutput) new IOConstructionBaseInfo().UpdateFeild(ConstructionCode, (int)IOConstructionBaseInfo.TableColumn.EstimatessubmittedDate, DateTime.Today);
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmEstimatePrint_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Returning to the previous process is skipped when the form was opened as a sub form.
            if (!SubForm && m_CloseingProcessOn)
            {
                ClsExcute.BackProcess();
            }
        }
        #endregion

        #region 共通処理
        /// <summary>
        /// 工事の明細文字列（工事名称・発注者名など）
        /// </summary>
        internal static string GetDetailString(int ConstrCode, ConstructionBaseInfoDetail.DataNoDef DetailNo)
        {
            IOConstructionBaseInfoDetail detailDB = new IOConstructionBaseInfoDetail();
            try
            {
                ConstructionBaseInfoDetail rec = new ConstructionBaseInfoDetail();
                // When no detail row matches the code and number, an empty string is returned
                // rather than the text of an empty record.
                if (!detailDB.SelectAction(detailDB.CreatePrimarykeyString(ConstrCode, (int)DetailNo), ref rec, true)) return string.Empty;
                return rec.DetailString;
            }
            finally
            {
                detailDB.close();
            }
        }

        /// <summary>
        /// 帳票をひな形のシートへ出力して印刷（プレビュー）または保存する
        /// </summary>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="ProcessName">印刷確認に表示する帳票名</param>
        /// <param name="SheetName">ひな形のシート名</param>
        /// <param name="BookName">保存するファイル名</param>
        /// <param name="Write">シートへの書込み</param>
        /// <param name="Answer">Yes..印刷、No..保存（None..印刷確認で選ばせる）</param>
        /// <returns>出力した</returns>
        internal static bool OutputExcel(int ConstrCode, string ProcessName, string SheetName, string BookName, Action<UsedExcel> Write,
                                         DialogResult Answer = DialogResult.None)
        {
            FrmPrintConfirmation frmPrintSelect = new FrmPrintConfirmation();
            FrmSaveFilePath frmPath = new FrmSaveFilePath();
            UsedExcel excel = null;
            try
            {
                // Callers that pass Yes or No skip the confirmation dialog; only None asks the
                // user.
                if (Answer == DialogResult.None)
                {
                    frmPrintSelect.ConstructionCode = ConstrCode;
                    frmPrintSelect.ProcessName = ProcessName;
                    frmPrintSelect.DispRenge = false;
                    frmPrintSelect.ShowDialog();
                    Answer = frmPrintSelect.EndButton;
                }
                // Cancel in the confirmation dialog ends the call before Excel is touched.
                if (Answer == DialogResult.Cancel) return false;
                // Saving needs a folder, so the path dialog is shown only for No; its SelectPath
                // is used when the file name is built below.
                if (Answer == DialogResult.No)
                {
                    frmPath.SaveType = (int)CommonDefine.eSaveType.Excel;
                    frmPath.ShowDialog();
                    if (frmPath.EndButton == DialogResult.Cancel) return false;
                }

                excel = new UsedExcel();
                // The template path is relative to the current working directory, so if that
                // directory changes the template is not found.
                if (!excel.ExcelBookOpen(Environment.CurrentDirectory + CommonDefine.s_ExcelOriginalFileName))
                {
                    MessageBox.Show("帳票のひな形がありません。", "印刷エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                excel.ExcelSheetGet(SheetName, true, SheetName);
                Write(excel);
                // Any answer reaching this point other than Yes is No, because None was replaced
                // and Cancel already returned.
                if (Answer == DialogResult.Yes)
                {
                    excel.ExcelSheetPrint();
                }
                else
                {
                    string FileName = BookName;
                    foreach (string bad in excel.ExcelBadCharcter) FileName = FileName.Replace(bad, "");
                    excel.SaveSwitch = true;
                    excel.ExcelSaveBook(frmPath.SelectPath + @"\" + ProcessName.Replace("　", "") + FileName);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure in the dialogs, the template or the write returns false, so the
                // caller does not record the submitted date.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // excel is still null when the user cancelled before the book was created.
                if (excel != null) excel.ExcelBookClose();
                // Both dialogs are created up front, so both are disposed here whether or not they
                // were shown.
                frmPrintSelect.Dispose();
                frmPath.Dispose();
            }
        }
        #endregion
    }
}
