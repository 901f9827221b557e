/*
 * Checks the screens that follow an approved request: printing it, the approval status and the
 * billing status. The constructor resets the construction, deletes orderer 9-5's invoices and
 * saves an approved first instalment through RequestTests.ApprovedRequest. Each test opens its
 * form through Open, which sets the matching process step first. Dispose closes every form a test
 * left open.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.DataEntry;
using Xunit;

namespace ProcessManagement.Tests
{
    public class RequestStatusTests : IDisposable
    {
        private readonly int m_RequestNo;

        /// <summary>An approved first instalment of 300,000 (330,000 with tax) of the split-billed construction.</summary>
        public RequestStatusTests()
        {
            BillingTestData.Construction();
            TestDatabase.Execute("DELETE FROM InvoiceData WHERE OrderersDivision = 9 AND OrderersCode = 5");
            // The returned request number is yyyyMM * 1000 plus a sequence, so m_RequestNo / 1000
            // gives its month.
            m_RequestNo = RequestTests.ApprovedRequest();
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
        }

        private static T Open<T>(ClsExcute.ProcessExecuteNo proc, T frm) where T : Form
        {
            // The process chain is reset and proc set as its step; the form is then shown and
            // DoEvents lets it process its pending messages before it is read.
            ClsExcute.ClearProcess();
            ClsExcute.NextProcess((int)proc);
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        private static object[] Cells(DataGridViewRow row)
        {
            return row.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
        }

        [Fact]
        public void RequestIsPrintedWithItsAddressAndCommentAndNumbered()
        {
            FrmRequestPrintSel frm = Open(ClsExcute.ProcessExecuteNo.RequestPrint, new FrmRequestPrintSel { ConstructionCode = BillingTestData.Code, OrderNo = 1 });
            DataGridView grid = ApprovalUi.Get<DataGridView>(frm, "dgvRequest");
            // Column 0 is the row's selection check.
            grid[0, 0].Value = true;
            string address = null;
            // DialogResult.OK is passed to Answer for the dialogs it meets. The fill callback
            // reads the address on FrmRequestPrint, types the comment and queues the print click.
            var texts = ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnPrint_Click"), DialogResult.OK, f =>
            {
                if (!(f is FrmRequestPrint)) return false;
                address = ApprovalUi.Get<TextBox>(f, "txtOrderersName").Text;
                ApprovalUi.Get<TextBox>(f, "txtComment1").Text = "毎度ありがとうございます";
                f.BeginInvoke((Action)(() => ApprovalUi.Click(f, "btnExecProc1_Click")));
                return true;
            });
            // The print form comes first in the collected texts, then the print confirmation.
            Assert.Equal(new[] { "FrmRequestPrint", "印刷確認" }, texts);
            // the comment stands below the detail line, under the sheet's own heading row
            using (XLWorkbook book = new XLWorkbook(Path.Combine(TestDatabase.BinDirectory, "PrintPreview.xlsx")))
            {
                IXLWorksheet ws = book.Worksheets.First();
                Assert.Equal("工事名称", ws.Cell("A11").GetString());
                Assert.Equal("毎度ありがとうございます", ws.Cell("A14").GetString());
            }
            Assert.Equal("発注者商事", address);
            object[] invoice = BillingTestData.Row("SELECT InvoiceNo, RequestName, TotalAmount, TaxAmount, Comment1 FROM InvoiceData WHERE OrderersDivision = 9 AND OrderersCode = 5");
            // The invoice number is skipped because it is generated. Numbers are widened to long
            // so that database integer types compare equal.
            Assert.Equal(new object[] { "発注者商事", 330000L, 30000L, "毎度ありがとうございます" }, invoice.Skip(1).Select(x => x is string ? x : (object)Convert.ToInt64(x)).ToArray());
            Assert.Equal(invoice[0], ApprovalUi.Scalar(string.Format("SELECT InvoiceNo FROM RequestHead WHERE RequestNo = {0}", m_RequestNo)));
            // The request grid shows the new invoice number as text in column 5.
            Assert.Equal(Convert.ToString(invoice[0]), grid[5, 0].Value);
        }

        [Fact]
        public void ApprovalStatusShowsWhatIsBilledAndWhatRemains()
        {
            FrmReqApprovalStatus frm = Open(ClsExcute.ProcessExecuteNo.RequestStatus, new FrmReqApprovalStatus());
            DataGridViewRow row = ApprovalUi.Get<DataGridViewEX>(frm, "dgvMaster").Rows[0];
            // Cells 2 to 6 are the name, the billing kind, the 1,000,000 contract price, the
            // 300,000 billed and the 700,000 remaining (1,000,000 - 300,000).
            Assert.Equal(new object[] { "請求試験工事", "出 来 高", "1,000,000", "300,000", "700,000" }, Cells(row).Skip(2).Take(5).ToArray());
            Assert.Equal(BillingTestData.Code, CommonMotions.cnvInt(row.Cells[8].Value));
        }

        [Fact]
        public void ApprovalStatusListsTheConstructionForAUserLimitedToTheDepartment()
        {
            // The login's security range is set to the third entry of SecurityRangeList before the
            // form opens.
            CommonMotions.LoginUserSecurity.SecRange = CommonDefine.SecurityRangeList[2].Key;
            FrmReqApprovalStatus frm = Open(ClsExcute.ProcessExecuteNo.RequestStatus, new FrmReqApprovalStatus());
            Assert.Equal(BillingTestData.Code, CommonMotions.cnvInt(ApprovalUi.Get<DataGridViewEX>(frm, "dgvMaster").Rows[0].Cells[8].Value));
        }

        [Fact]
        public void BillingStatusListsThePrintedRequestsOfItsBillingKindOnly()
        {
            // RequestMonth is taken from the request number, m_RequestNo / 1000.
            Assert.True(new IOInvoiceData().InsertAction(new InvoiceData { InvoiceNo = 99502, OrderersDivision = 9, OrderersCode = 5, RequestMonth = m_RequestNo / 1000, SeqNo = 1, RequestDate = DateTime.Today, RequestName = "発注者商事", TotalAmount = 330000, TaxAmount = 30000 }));
            TestDatabase.Execute(string.Format("UPDATE RequestHead SET InvoiceNo = 99502 WHERE RequestNo = {0}", m_RequestNo));

            FrmReqBillingStatus split = Open(ClsExcute.ProcessExecuteNo.BillingStatus, new FrmReqBillingStatus { BillingSplitFlg = 1 });
            DataGridViewRow row = ApprovalUi.Get<DataGridViewEX>(split, "dgvMaster").Rows[0];
            // Cells 3 to 8 are the department, the person, the orderer, the construction, the
            // 300,000 amount and the construction code.
            Assert.Equal(new object[] { "工事部", "管理者", "発注者商事", "請求試験工事", "300,000", BillingTestData.Code }, Cells(row).Skip(3).Take(6).ToArray());
            Assert.Equal(99502, row.Cells[12].Value);
            split.Close();

            FrmReqBillingStatus whole = Open(ClsExcute.ProcessExecuteNo.BillingStatus, new FrmReqBillingStatus { BillingSplitFlg = 0 });
            // With BillingSplitFlg 0 the split-billed request is not shown, so the invoice cell of
            // the first row is blank.
            Assert.True(CommonMotions.chkCellBlank(ApprovalUi.Get<DataGridViewEX>(whole, "dgvMaster")[12, 0].Value));
        }
    }
}
