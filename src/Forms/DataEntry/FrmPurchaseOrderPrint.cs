/*
 * Lists a construction's purchase orders and writes the checked ones into an Excel workbook, one
 * sheet per order. Load and every successful print call DataDisplay, which refills m_OrderList and
 * rebuilds the grid in the same SeqNo order, so a grid row index is also an index into
 * m_OrderList. The print handler collects the checked orders, has FrmEstimatePrint.OutputExcel run
 * a callback that calls WriteOrder for each one, and then records print dates through
 * SetPrintoutDate unless EditLock is set. Company names are looked up one at a time by
 * GetCompanyName.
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
    /// 注文書印刷
    /// 工事の注文書（PurchaseOrder・PurchaseOrderDetail）を一覧し、選択した注文書をExcel（ひな形の「注文書」シート）へ出力する。
    /// 印刷した注文書には印刷日を、2回目以降は再発行フラグを記録する。
    /// </summary>
    public partial class FrmPurchaseOrderPrint : Form
    {
        #region メンバー変数
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// ひな形のシート名
        /// </summary>
        private const string s_SheetName = "注文書";

        /// <summary>
        /// 明細の開始行
        /// </summary>
        private const int s_DetailStartRow = 10;

        /// <summary>
        /// グリッドの列
        /// </summary>
        private enum GridColumn : int
        {
            /// <summary>
            /// Values follow the order in which the columns are added to dgvOrder, so Select = 0
            /// indexes the checkbox column when reading row.Cells.
            /// </summary>
            Select = 0,
            SeqNo,
            CompanyName,
            OrderPrice,
            CreateDate,
            PrintoutDate,
        }

        /// <summary>
        /// 注文書
        /// </summary>
        private List<PurchaseOrder> m_OrderList = new List<PurchaseOrder>();

        /// <summary>
        /// 閉じるときに前の処理へ戻る
        /// </summary>
        private bool m_CloseingProcessOn = true;
        #endregion

        #region プロパティ
        /// <summary>工事コード</summary>
        public int ConstructionCode { get; set; }
        /// <summary>受付番号</summary>
        public int OrderNo { get; set; }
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
        public FrmPurchaseOrderPrint()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmPurchaseOrderPrint_Load(object sender, EventArgs e)
        {
            lblConstructionCode.Text = ConstructionCode.ToString();
            // The construction name shown here is also used as the workbook title and as the 工事名称
            // line on each sheet.
            lblConstructionName.Text = FrmEstimatePrint.GetDetailString(ConstructionCode, ConstructionBaseInfoDetail.DataNoDef.ConstructionName);
            DataDisplay();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Commits a pending checkbox edit; without it, the box the user just clicked may still
            // read as unchecked.
            dgvOrder.EndEdit();
            List<PurchaseOrder> Targets = new List<PurchaseOrder>();
            foreach (DataGridViewRow row in dgvOrder.Rows)
            {
                // Relies on DataDisplay keeping the grid rows and m_OrderList in the same order
                // and length.
                if (Convert.ToBoolean(row.Cells[(int)GridColumn.Select].Value)) Targets.Add(m_OrderList[row.Index]);
            }
            if (Targets.Count == 0)
            {
                MessageBox.Show("印刷する注文書を選択してください。", "選択確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            bool bOutput = FrmEstimatePrint.OutputExcel(ConstructionCode, "注　文　書", s_SheetName, lblConstructionName.Text, excel =>
            {
                foreach (PurchaseOrder rec in Targets)
                {
                    // 1枚目はOutputExcelがコピーしたシートへ、2枚目からはひな形をコピーしたシートへ書く
                    if (rec != Targets[0]) excel.ExcelSheetGet(s_SheetName, true, string.Format("{0}-{1}", s_SheetName, rec.SeqNo));
                    WriteOrder(excel, rec, GetCompanyName(rec.CompanyCode));
                }
            });
            // If output failed or was cancelled, no print dates are recorded and the grid keeps
            // its checks.
            if (!bOutput) return;
            if (!EditLock) SetPrintoutDate(Targets);
            // Reloading clears every checkbox and shows the new print dates.
            DataDisplay();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmPurchaseOrderPrint_FormClosing(object sender, FormClosingEventArgs e)
        {
            // BackProcess runs only when the form was not opened as a sub-form and
            // m_CloseingProcessOn is still true.
            if (!SubForm && m_CloseingProcessOn)
            {
                ClsExcute.BackProcess();
            }
        }
        #endregion

        #region 処理
        /// <summary>
        /// 注文書の一覧
        /// </summary>
        private void DataDisplay()
        {
            IOPurchaseOrder orderDB = new IOPurchaseOrder();
            try
            {
                m_OrderList.Clear();
                // Rows are sorted by SeqNo, which fixes the row-to-list mapping that
                // btnPrint_Click depends on.
                orderDB.SelectAction(orderDB.CreatePrimarykeyString(ConstructionCode) + " Order By SeqNo", ref m_OrderList, true);
                dgvOrder.Rows.Clear();
                foreach (PurchaseOrder rec in m_OrderList)
                {
                    dgvOrder.Rows.Add(false, rec.SeqNo, GetCompanyName(rec.CompanyCode), rec.OrderPrice.ToString("#,0"),
                                      CommonMotions.cnvDateToUndecidedString(rec.CreateDate), CommonMotions.cnvDateToUndecidedString(rec.PrintoutDate));
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the list and grid may be left partly filled or empty.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                orderDB.close();
            }
        }

        /// <summary>
        /// 協力会社名
        /// </summary>
        private static string GetCompanyName(int CompanyCode)
        {
            IOMSubContractor companyDB = new IOMSubContractor();
            try
            {
                SubContractorMaster rec = new SubContractorMaster();
                // An unknown company code yields an empty name rather than an error. Each call
                // opens and closes its own connection.
                if (!companyDB.SelectAction(companyDB.CreatePrimarykeyString(CompanyCode), ref rec, true)) return string.Empty;
                return rec.CompanyName;
            }
            finally
            {
                companyDB.close();
            }
        }

        /// <summary>
        /// 注文書1枚をシートへ書く
        /// </summary>
        private void WriteOrder(UsedExcel excel, PurchaseOrder rec, string CompanyName)
        {
            IOPurchaseOrderDetail detailDB = new IOPurchaseOrderDetail();
            try
            {
                excel.ExcelCellSet("A1", "注　文　書");
                excel.ExcelCellSet("A3", CompanyName + "　御中");
                excel.ExcelCellSet("A5", "工事名称：" + lblConstructionName.Text);
                excel.ExcelCellSet("A6", "注文金額：" + rec.OrderPrice.ToString("#,0"));
                // Prints today's date in the long date format, not the stored CreateDate.
                excel.ExcelCellSet("E3", DateTime.Today.ToLongDateString());
                excel.ExcelCellSet("E4", CommonMotions.SystemMasterData.CompanyName1);
                List<PurchaseOrderDetail> details = new List<PurchaseOrderDetail>();
                // Details are ordered by GroupCount and then LineCount so that sheet rows follow
                // the entry order of groups and lines.
                detailDB.SelectAction(detailDB.CreatePrimarykeyString(ConstructionCode, rec.SeqNo) + " Order By GroupCount, LineCount", ref details, true);
                int Row = s_DetailStartRow;
                foreach (PurchaseOrderDetail line in details)
                {
                    // Each detail fills columns A through F of a single row. For example, the
                    // third detail goes to A12:F12, because rows start at 10 and increase by one
                    // with no upper limit.
                    excel.ExcelCellSet("A" + Row, new object[,] { { line.FirstString, line.SecondString, line.UnitCount, line.UnitName, line.UnitPrice, line.OrdersLinePrice } }, "F" + Row);
                    Row++;
                }
            }
            finally
            {
                detailDB.close();
            }
        }

        /// <summary>
        /// 印刷日・再発行フラグを記録する
        /// </summary>
        private void SetPrintoutDate(List<PurchaseOrder> Targets)
        {
            IOPurchaseOrder orderDB = new IOPurchaseOrder();
            try
            {
                foreach (PurchaseOrder rec in Targets)
                {
                    // PrintoutDate comes from the data loaded before printing. An order whose date
                    // was still the minimum value gets only a print date on its first print, and
                    // gets RePrintFlag = 1 as well on any later print.
                    if (rec.PrintoutDate.Date != DateTime.MinValue.Date)
                    {
                        orderDB.UpdateFeild(ConstructionCode, rec.SeqNo, (int)IOPurchaseOrder.TableColumn.RePrintFlag, 1);
                    }
                    // The print date is overwritten with today on every print, so it always holds
                    // the latest print, not the first.
                    orderDB.UpdateFeild(ConstructionCode, rec.SeqNo, (int)IOPurchaseOrder.TableColumn.PrintoutDate, DateTime.Today);
                }
            }
            finally
            {
                orderDB.close();
            }
        }
        #endregion
    }
}
