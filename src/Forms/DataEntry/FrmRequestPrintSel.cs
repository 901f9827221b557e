/*
 * Lists a construction's RequestHead records in a checkbox grid and lets the user tick the ones to
 * print. It then collects the date, addressee and comments through FrmRequestPrint and writes the
 * sheet through FrmEstimatePrint.OutputExcel. Unless EditLock is set, it then inserts one
 * InvoiceData record and stamps its number and date on every ticked request. DataDisplay fills
 * m_RequestList and the grid rows in the same order, and btnPrint_Click relies on a row's Index to
 * find its record, so the two must always be rebuilt together.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 請求書印刷（請求の選択）
    /// 工事の請求（RequestHead）から印刷する請求を選び、請求書の日付・宛名・コメント（FrmRequestPrint）を指定して
    /// Excel（ひな形の「請求書」シート）へ出力する。出力した請求は請求書データ（InvoiceData）に採番して記録する。
    /// </summary>
    public partial class FrmRequestPrintSel : Form
    {
        #region メンバー変数
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// ひな形のシート名
        /// </summary>
        private const string s_SheetName = "請求書";

        /// <summary>
        /// 明細の開始行
        /// </summary>
        private const int s_DetailStartRow = 12;

        /// <summary>
        /// グリッドの列
        /// </summary>
        private enum GridColumn : int
        {
            /// <summary>
            /// These values are the cell indexes of the grid, so they must follow the order in
            /// which the designer adds the columns, starting with the checkbox column at 0.
            /// </summary>
            Select = 0,
            RequestMonth,
            OrderNo,
            OrderersName,
            RequestAmount,
            InvoiceNo,
        }

        /// <summary>
        /// 請求
        /// </summary>
        private List<RequestHead> m_RequestList = new List<RequestHead>();

        /// <summary>
        /// 閉じるときに前の処理へ戻る
        /// </summary>
        private bool m_CloseingProcessOn = true;
        #endregion

        #region プロパティ
        /// <summary>工事コード</summary>
        public int ConstructionCode { get; set; }
        /// <summary>請求回（0..すべて）</summary>
        public int OrderNo { get; set; }
        /// <summary>選択モード（工事の請求をすべて選択対象にする）</summary>
        public bool SelectionMode { get; set; }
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
        public FrmRequestPrintSel()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmRequestPrintSel_Load(object sender, EventArgs e)
        {
            // The header labels are filled before DataDisplay runs, and OutputRequest later reuses
            // lblConstructionName.Text as the construction name on the sheet.
            lblConstructionCode.Text = ConstructionCode.ToString();
            lblConstructionName.Text = FrmEstimatePrint.GetDetailString(ConstructionCode, ConstructionBaseInfoDetail.DataNoDef.ConstructionName);
            DataDisplay();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Commits any cell still being edited, so that a checkbox the user has just clicked
            // has its new Value before the rows are read.
            dgvRequest.EndEdit();
            List<RequestHead> Targets = new List<RequestHead>();
            foreach (DataGridViewRow row in dgvRequest.Rows)
            {
                // Convert.ToBoolean turns an empty cell into false. row.Index is a valid index
                // into m_RequestList only because DataDisplay adds the rows in list order.
                if (Convert.ToBoolean(row.Cells[(int)GridColumn.Select].Value)) Targets.Add(m_RequestList[row.Index]);
            }
            if (Targets.Count == 0)
            {
                MessageBox.Show("印刷する請求を選択してください。", "選択確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // 請求書の日付・宛名・コメント
            FrmRequestPrint frm = new FrmRequestPrint();
            try
            {
                // The addressee starts as the orderer of the first ticked request, and the user
                // may change it in the dialog.
                frm.OrdersName = Targets[0].OrderersName;
                frm.ExcuteDate = DateTime.Today;
                frm.ShowDialog();
                // Only Cancel stops here; any other result is passed to OutputRequest as Answer,
                // which the sheet output receives.
                if (frm.DialogResult == DialogResult.Cancel) return;
                // When output or recording fails, the method returns before DataDisplay, so the
                // ticks stay in place for another try. The finally block still disposes the
                // dialog.
                if (!OutputRequest(Targets, frm.DialogResult, frm.OrdersName, frm.ExcuteDate, frm.DatePrintFlg, frm.CommentData)) return;
            }
            finally
            {
                frm.Dispose();
            }
            // Reloading shows the newly stamped invoice numbers and clears every tick.
            DataDisplay();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmRequestPrintSel_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!SubForm && m_CloseingProcessOn)
            {
                // Runs on every close, including the one from btnEnd, unless the form was opened
                // as a SubForm.
                ClsExcute.BackProcess();
            }
        }
        #endregion

        #region 処理
        /// <summary>
        /// 請求の一覧
        /// </summary>
        private void DataDisplay()
        {
            IORequestHead headDB = new IORequestHead();
            try
            {
                m_RequestList.Clear();
                // In SelectionMode, OrderNo 0 is passed, which by the property's rule selects
                // every order of the construction. The ordering fixes the row order that
                // btnPrint_Click relies on.
                headDB.SelectAction(headDB.CreateSubkeyString(ConstructionCode, SelectionMode ? 0 : OrderNo) + " Order By OrderNo, RequestNo", ref m_RequestList, true);
                dgvRequest.Rows.Clear();
                foreach (RequestHead rec in m_RequestList)
                {
                    // RequestMonth is shown as value / 100, a slash, then value % 100 padded to
                    // two digits; for example, 1234 gives "12/34". An InvoiceNo of 0 or less shows
                    // as blank.
                    dgvRequest.Rows.Add(false, string.Format("{0}/{1:00}", rec.RequestMonth / 100, rec.RequestMonth % 100), rec.OrderNo,
                                        rec.OrderersName, rec.RequestTotalAmount.ToString("#,0"), (rec.InvoiceNo > 0) ? rec.InvoiceNo.ToString() : string.Empty);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so after a failure the grid and the list may be empty or
                // only partly filled.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                headDB.close();
            }
        }

        /// <summary>
        /// 請求書を出力し、請求書データを記録する
        /// </summary>
        /// <param name="Targets">請求</param>
        /// <param name="Answer">Yes..印刷、No..保存</param>
        /// <param name="OrdersName">宛名</param>
        /// <param name="RequestDate">請求書の日付</param>
        /// <param name="bDatePrint">日付を印字する</param>
        /// <param name="Comments">コメント</param>
        private bool OutputRequest(List<RequestHead> Targets, DialogResult Answer, string OrdersName, DateTime RequestDate, bool bDatePrint, string[] Comments)
        {
            // The totals are summed as long. For example, requests of 110,000 (tax 10,000) and
            // 55,000 (tax 5,000) give 165,000 and 15,000, and the same figures go to both the
            // sheet and the invoice record.
            long Total = 0, Tax = 0;
            foreach (RequestHead rec in Targets)
            {
                Total += rec.RequestTotalAmount;
                Tax += rec.TaxAmount;
            }
            bool bOutput = FrmEstimatePrint.OutputExcel(ConstructionCode, "請　求　書", s_SheetName, lblConstructionName.Text, excel =>
            {
                excel.ExcelCellSet("A1", "請　求　書");
                excel.ExcelCellSet("A3", OrdersName + "　御中");
                excel.ExcelCellSet("A5", "工事名称：" + lblConstructionName.Text);
                excel.ExcelCellSet("A6", "ご請求金額：" + Total.ToString("#,0"));
                excel.ExcelCellSet("A7", "（うち消費税：" + Tax.ToString("#,0") + "）");
                if (bDatePrint) excel.ExcelCellSet("E3", RequestDate.ToLongDateString());
                excel.ExcelCellSet("E4", CommonMotions.SystemMasterData.CompanyName1);
                // Each request takes one row from row 12, with five values filling columns A
                // through E. For example, three requests fill rows 12–14, row 15 stays blank, and
                // the comments start at row 16.
                int Row = s_DetailStartRow;
                foreach (RequestHead rec in Targets)
                {
                    excel.ExcelCellSet("A" + Row, new object[,] { { rec.ReqConstructionName, rec.OrderNo, rec.RequestAmount, rec.TaxAmount, rec.RequestTotalAmount } }, "E" + Row);
                    Row++;
                }
                // コメントは明細の下へ1行空けて出力する
                Row++;
                // Writes one row per element of Comments, and a null element becomes an empty
                // cell.
                foreach (string Comment in Comments) excel.ExcelCellSet("A" + (Row++).ToString(), Comment ?? string.Empty);
            }, Answer);
            // A failed output returns false. With EditLock set, a successful output returns true
            // without recording any invoice data.
            if (!bOutput || EditLock) return bOutput;
            return EntryInvoice(Targets, OrdersName, RequestDate, Total, Tax, Comments);
        }

        /// <summary>
        /// 請求書データを採番して登録し、請求に請求書番号と請求日を記録する
        /// </summary>
        private bool EntryInvoice(List<RequestHead> Targets, string OrdersName, DateTime RequestDate, long Total, long Tax, string[] Comments)
        {
            IOInvoiceData invoiceDB = new IOInvoiceData();
            IORequestHead headDB = new IORequestHead();
            try
            {
                // The invoice's orderer and month come from the first ticked request only, yet
                // every ticked request is stamped with this invoice's number.
                RequestHead first = Targets[0];
                InvoiceData rec = new InvoiceData();
                // The invoice number is issued per request month, and SeqNo per orderer division,
                // orderer code and month.
                rec.InvoiceNo = invoiceDB.NumberingInvoiceNo(first.RequestMonth);
                rec.OrderersDivision = first.OrderersDivision;
                rec.OrderersCode = first.OrderersCode;
                rec.RequestMonth = first.RequestMonth;
                rec.SeqNo = invoiceDB.NumberingSeqNo(first.OrderersDivision, first.OrderersCode, first.RequestMonth);
                rec.CretateDate = DateTime.Today;
                rec.RequestDate = RequestDate.Date;
                rec.RequestName = OrdersName;
                rec.TotalAmount = Total;
                rec.TaxAmount = Tax;
                // Comments must hold at least five elements; with fewer, the exception is caught
                // below and the method returns false.
                rec.Comment1 = Comments[0] ?? string.Empty;
                rec.Comment2 = Comments[1] ?? string.Empty;
                rec.Comment3 = Comments[2] ?? string.Empty;
                rec.Comment4 = Comments[3] ?? string.Empty;
                rec.Comment5 = Comments[4] ?? string.Empty;
                // An invoice number below 1 is treated as a numbering failure, and the record is
                // inserted before any request is updated.
                if (rec.InvoiceNo < 1 || !invoiceDB.InsertAction(rec)) return false;
                foreach (RequestHead head in Targets)
                {
                    head.InvoiceNo = rec.InvoiceNo;
                    head.BillingDate = RequestDate.Date;
                    // The heads are the same objects held in m_RequestList, so they are changed in
                    // memory before each update. The loop stops at the first failed update and
                    // leaves the later heads unstamped.
                    if (!headDB.UpdateAction(headDB.CreatePrimarykeyString(head.RequestNo), head)) return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // Both accessors are closed on every path, including the early returns and the
                // catch.
                invoiceDB.close();
                headDB.close();
            }
        }
        #endregion
    }
}
