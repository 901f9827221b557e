/*
 * Checks the labour payment list for the month set up by BillingTestData.Billing, and the CSV
 * files it writes. The month set up there has one labour-kind company, 9951, billing 200,000 for
 * the test construction. OpenPaymentList resets the process chain and shows the list. The tests
 * read its grid, open the totals list and the web-input billing list, and save CSV files. SaveTo
 * answers every save-folder dialog with a folder unique to the test instance, and Csv reads the
 * written files back from it. Dispose removes that folder with everything in it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.DataEntry;
using ProcessManagement.Forms.SubForms;
using Xunit;

namespace ProcessManagement.Tests
{
    public class PaymentTests : IDisposable
    {
        private readonly int m_Month;
        /// <summary>
        /// A fresh GUID in the folder name keeps each test's CSV files apart from every other
        /// run's.
        /// </summary>
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "pm-p5-" + Guid.NewGuid().ToString("N"));

        public PaymentTests()
        {
            BillingTestData.Construction();
            // Billing returns the yyyyMM month its rows are keyed by; file names and CSV text are
            // built from it.
            m_Month = BillingTestData.Billing();
        }

        public void Dispose()
        {
            if (Directory.Exists(m_Dir)) Directory.Delete(m_Dir, true);
        }

        /// <summary>Opens the labour payment list as the menu's 手間支払確認 button does.</summary>
        private static FrmReqSumList OpenPaymentList()
        {
            // The process chain is cleared and the payment list set as its step before the form is
            // shown.
            ClsExcute.ClearProcess();
            ClsExcute.NextProcess((int)ClsExcute.ProcessExecuteNo.PaymentList);
            FrmReqSumList frm = new FrmReqSumList { StartSourceFlg = 0, Labourkind = 1, PayPersonCode = 1 };
            frm.Show();
            // DoEvents lets the shown form process its pending messages before the grid is read.
            Application.DoEvents();
            return frm;
        }

        private static DataGridViewRow RowOf(DataGridView grid, string kind)
        {
            // Column 18 carries the row kind. string.Equals(object) is false for a null cell, so
            // such rows are passed over; First throws if no row matches.
            return grid.Rows.Cast<DataGridViewRow>().First(r => kind.Equals(r.Cells[18].Value));
        }

        /// <summary>Answers the save-folder dialog with the test's own folder.</summary>
        private bool SaveTo(Form f)
        {
            // Returning false leaves any other form to the caller.
            if (!(f is FrmSaveFilePath)) return false;
            ApprovalUi.Get<TextBox>(f, "txtPath").Text = m_Dir;
            ApprovalUi.Click(f, "btnOK_Click");
            return true;
        }

        private string[] Csv(string name)
        {
            // Both CSV files are written in Shift_JIS, so they are decoded with it; the result has
            // one array entry per line.
            return File.ReadAllLines(Path.Combine(m_Dir, name), Encoding.GetEncoding("Shift_JIS"));
        }

        [Fact]
        public void PaymentListTotalsTheCompanyAndOpensTheTotalsList()
        {
            FrmReqSumList frm = OpenPaymentList();
            DataGridView grid = ApprovalUi.Get<DataGridViewEX>(frm, "dgvData");
            Assert.Equal("手間工業", grid[12, 0].Value);
            grid.CurrentCell = grid[12, 0];                          // the company's name takes no typing
            // BeginEdit returning false shows the cell could not be edited.
            Assert.False(grid.BeginEdit(true));
            Assert.Equal("200,000", RowOf(grid, "小計").Cells[24].Value);
            Assert.Equal("20,000", RowOf(grid, "消費税").Cells[24].Value);
            // The total row is the subtotal 200,000 plus the 20,000 tax.
            Assert.Equal("220,000", RowOf(grid, "合計").Cells[24].Value);
            Assert.Equal("200,000", RowOf(grid, "総合計").Cells[24].Value);

            ApprovalUi.Click(frm, "btnTotalDsp_Click");
            FrmReqSumTotalList totals = Application.OpenForms.OfType<FrmReqSumTotalList>().Single();
            DataGridView list = ApprovalUi.Get<DataGridViewEX>(totals, "dgvData");
            // The first five cells hold the company code, name, subtotal, tax and total.
            Assert.Equal(new object[] { 9951, "手間工業", "200,000", "20,000", "220,000" }, list.Rows[0].Cells.Cast<DataGridViewCell>().Take(5).Select(c => c.Value).ToArray());

            ApprovalUi.Answer(() => ApprovalUi.Click(totals, "btnCsvOutput_Click"), fill: SaveTo);
            // The totals file is named from the month and the labour kind.
            string[] lines = Csv(string.Format("支払集計{0}_手間.csv", m_Month));
            Assert.StartsWith("取引No,取引日,借方勘定科目", lines[0]);
            Assert.StartsWith("1,", lines[1]);
            Assert.Contains(",工事未払金,手間工業,,,\"220,000\",,諸口,", lines[1]);
            // m_Month % 100 keeps the last two digits of yyyyMM, the month number, with any
            // leading zero dropped.
            Assert.Contains(string.Format("{0}月分手間支払い", m_Month % 100), lines[1]);
            totals.Close();
            frm.Close();
        }

        [Fact]
        public void PaymentListWritesTheJournalOfEachConstruction()
        {
            FrmReqSumList frm = OpenPaymentList();
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnCsvOutput_Click"), fill: SaveTo);
            string[] lines = Csv(string.Format("支払根拠{0}_手間.csv", m_Month));
            // Only one construction is billed, so the journal holds the heading and one line.
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("1,", lines[1]);
            Assert.Contains(",外注費(製),,,工事部,\"220,000\",,工事未払金,手間工業,,,\"220,000\",,請求試験工事,", lines[1]);
            frm.Close();
        }

        [Fact]
        public void WebInputBillIsTakenInAndShownInTheBillingList()
        {
            foreach (string t in new[] { "BillingDataDetail", "PaymentDataDetail", "InputBillingStatus" })
                TestDatabase.Execute(string.Format("DELETE FROM {0} WHERE CompanyCode = 9951", t));
            // Status 1 on the web input is asserted to become 2 once the list has taken it in.
            Assert.True(new IOInputBillingStatus().InsertAction(new InputBillingStatus { CompanyCode = 9951, TargetDate = m_Month, SeqNo = 1, Status = 1 }));
            Assert.True(new IOInputBillingDataDetail().InsertAction(new InputBillingDataDetail { CompanyCode = 9951, TargetDate = m_Month, SeqNo = 1, LineCount = 1, LabourKind = 1, ConstructionCode = BillingTestData.Code, FieldName = "請求試験工事", BillPrice = 150000, HighwPrice = 2000, Note = "Web入力" }));

            // The month's first opening finds nothing to carry over and says so before taking the input in.
            FrmReqSumList frm = null;
            // Opening is wrapped in Answer because this opening raises a message that must be
            // answered.
            ApprovalUi.Answer(() => frm = OpenPaymentList());
            DataGridView grid = ApprovalUi.Get<DataGridViewEX>(frm, "dgvData");
            Assert.Equal("150,000", RowOf(grid, "小計").Cells[20].Value);
            // The web bill is copied into BillingDataDetail with its 150,000.
            Assert.Equal(150000L, Convert.ToInt64(ApprovalUi.Scalar("SELECT BillPrice FROM BillingDataDetail WHERE CompanyCode = 9951")));
            Assert.Equal(2, ApprovalUi.Scalar("SELECT Status FROM InputBillingStatus WHERE CompanyCode = 9951"));

            grid.CurrentCell = grid[12, 0];
            // The double-click handler is called directly, with the grid as sender and the company
            // cell as its arguments.
            ApprovalUi.Call(frm, "GridDoubleClick", grid, new DataGridViewCellEventArgs(12, 0));
            FrmInputBillingList list = Application.OpenForms.OfType<FrmInputBillingList>().Single();
            Assert.Equal(new object[] { "手間工業", "請求試験工事", "150,000", "2,000", "0", "0", "Web入力" }, ApprovalUi.Get<DataGridView>(list, "dgvData").Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray());
            // The label adds the highway cost to the bill: 150,000 + 2,000 = 152,000 yen.
            Assert.Equal("152,000 円", ApprovalUi.Get<Label>(list, "lblTotal").Text);
            list.Close();
            frm.Close();
        }

        /// <summary>A 区分 picked in the grid, whose choices are key and name pairs, is saved as its key.</summary>
        [Fact]
        public void LabourKindPickedInTheGridIsSavedAsItsKey()
        {
            FrmReqSumList frm = OpenPaymentList();
            DataGridView grid = ApprovalUi.Get<DataGridViewEX>(frm, "dgvData");
            grid.CurrentCell = grid[19, 0];
            Assert.True(grid.BeginEdit(true));
            ((ComboBox)grid.EditingControl).SelectedIndex = 1;     // 通常
            Assert.True(grid.EndEdit());                           // the cell is left for 登録
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnDataEntry_Click"));
            // Choice index 1 is stored as its key, 0, not as its index.
            Assert.Equal(0, ApprovalUi.Scalar("SELECT LabourKind FROM BillingDataDetail WHERE CompanyCode = 9951"));
            frm.Close();
        }

        [Fact]
        public void CsvFieldsAreQuotedOnlyWhenTheyWouldBreakTheLine()
        {
            // Plain text is returned unquoted.
            Assert.Equal("工事", ClsCommonOutput.EDQIfNeed("工事"));
            // A comma, an embedded quote, a leading space or a line break causes quoting; an
            // embedded quote is doubled, as the second case shows.
            Assert.Equal("\"1,000\"", ClsCommonOutput.EDQIfNeed("1,000"));
            Assert.Equal("\"a\"\"b\"", ClsCommonOutput.EDQIfNeed("a\"b"));
            Assert.Equal("\" 前空白\"", ClsCommonOutput.EDQIfNeed(" 前空白"));
            Assert.Equal("\"改\n行\"", ClsCommonOutput.EDQIfNeed("改\n行"));
        }
    }
}
