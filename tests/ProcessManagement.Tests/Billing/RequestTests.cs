/*
 * Tests the billing request screens end to end against a database. They write a fixed construction
 * through the program's IO classes, drive the forms by setting grid cells and invoking handlers by
 * name, and read the saved rows back with SQL. BillingTestData owns the fixture: Construction
 * wipes and rebuilds construction 990501 with its orderer 9/5, Billing sets up a labour-kind
 * company's monthly closing, and OpenRequestInput, Type and Row are the steps each test repeats.
 * RequestTests rebuilds the construction before every test. Amounts assume a 10% tax: 500,000
 * becomes 50,000 tax and a 550,000 total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.DataEntry;
using Xunit;

namespace ProcessManagement.Tests
{
    /// <summary>
    /// Billing test data: a construction that can be billed, written through the program's own IO classes.
    /// </summary>
    internal static class BillingTestData
    {
        /// <summary>
        /// Every table below is cleared and filled by this construction code, so a test can leave
        /// its rows behind; the next fixture run deletes them.
        /// </summary>
        public const int Code = 990501;

        /// <summary>
        /// Must run before any request screen opens, because the form reads this construction's
        /// header and detail rows when it loads.
        /// </summary>
        public static void Construction()
        {
            ApprovalUi.Login(1);
            // Each table family keys the construction under a different column name, so the
            // deletes are grouped by that column.
            foreach (string t in new[] { "ConstructionBaseInfo", "ConstructionBaseInfoDetail", "ConstructionLedger", "ConstructionLedgerDetail", "ConstructionLedgerExcute" })
                TestDatabase.Execute(string.Format("DELETE FROM {0} WHERE ConstructionCode = {1}", t, Code));
            foreach (string t in new[] { "RequestHead", "RemoveRequest" })
                TestDatabase.Execute(string.Format("DELETE FROM {0} WHERE ReqConstructionCode = {1}", t, Code));
            foreach (string t in new[] { "RequestData", "RequestDataDetail", "RemoveRequestDetail" })
                TestDatabase.Execute(string.Format("DELETE FROM {0} WHERE MainConstructionCode = {1}", t, Code));
            TestDatabase.Execute(string.Format("DELETE FROM ProcessApproval WHERE ConstructionCode = {0}", Code));
            // The deposit tables are cleared by orderer rather than construction, because the
            // deposit test files its deposit under orderer 9/5.
            TestDatabase.Execute("DELETE FROM DepositData WHERE OrderersDivision = 9 AND OrderersCode = 5");
            TestDatabase.Execute("DELETE FROM DepositDataDetail WHERE OrderersDivision = 9 AND OrderersCode = 5");
            // The contract is 1,000,000 before tax and 1,100,000 with it. This is the figure the
            // request grid shows as the construction amount.
            Assert.True(new IOConstructionBaseInfo().InsertAction(new ConstructionBaseInfo { ConstructionCode = Code, OrdersDecisionPrice = 1000000, OrdersDecisionPriceInTax = 1100000, OrderersDivision = 9, OrderersCode = 5, ConstructionPersonCode = 1, ConstrDepCode = 1, SalesPersonCode = 1, SalesDepCode = 1, ConstructionStatusFlg = 9, ConstructionPeriod = CommonMotions.GetPeriodYear(), ConstructionYear = CommonMotions.GetPeriodYear() }));
            // Detail 1 becomes RequestHead.OrderersName and detail 2 the line name shown in grid
            // column 4; the tests that delete detail 2 check the screen without a name.
            Assert.True(new IOConstructionBaseInfoDetail().InsertAction(new List<ConstructionBaseInfoDetail> {
                new ConstructionBaseInfoDetail { ConstructionCode = Code, DetailNo = 1, DetailString = "発注者商事" },
                new ConstructionBaseInfoDetail { ConstructionCode = Code, DetailNo = 2, DetailString = "請求試験工事" },
                new ConstructionBaseInfoDetail { ConstructionCode = Code, DetailNo = 101, DetailString = "工事部" },
                new ConstructionBaseInfoDetail { ConstructionCode = Code, DetailNo = 102, DetailString = "工事部" } }));
        }

        /// <summary>
        /// This month's closing for labour-kind (手間) companies, and one such company billing
        /// 200,000 for the construction with its payment assessed at the same amount.
        /// </summary>
        public static int Billing()
        {
            ApprovalUi.Login(1);
            // The current month as a yyyyMM integer, the same form as TargetDate and the month
            // part of a request number.
            int month = CommonMotions.cnvInt(DateTime.Today.ToString("yyyyMM"));
            DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            TestDatabase.Execute("DELETE FROM ClosingDateOfMonth WHERE SeqNo = 1");
            foreach (string t in new[] { "SubContractorMaster", "BillingDataDetail", "PaymentDataDetail", "InputBillingDataDetail" })
                TestDatabase.Execute(string.Format("DELETE FROM {0} WHERE CompanyCode = 9951", t));
            IOClosingDateOfMonth closing = new IOClosingDateOfMonth();
            // Two closing periods, this month and the next. Each ends on its month's last day, and
            // its payment plan date is the 25th of the following month (first day plus 24).
            for (int i = 0; i < 2; i++)
                Assert.True(closing.InsertAction(new ClosingDateOfMonth { TargetDate = CommonMotions.cnvInt(first.AddMonths(i).ToString("yyyyMM")), SeqNo = 1, StartDate = first.AddMonths(i), CompDate = first.AddMonths(i + 1).AddDays(-1), PayPlansDate = first.AddMonths(i + 1).AddDays(24) }));
            // Company 9951 is labour kind 1, matching LabourKind on the billing and payment lines
            // below.
            Assert.True(new IOMSubContractor().InsertAction(new SubContractorMaster { CompanyCode = 9951, CompanyName = "手間工業", JapaneseSyllabary = "てま", labourKind = 1 }));
            Assert.True(new IOBillingDataDetail().InsertAction(new BillingDataDetail { CompanyCode = 9951, TargetDate = month, SeqNo = 1, LineCount = 1, LabourKind = 1, ConstructionCode = Code, FieldName = "請求試験工事", BillPrice = 200000 }));
            Assert.True(new IOPaymentDataDetail().InsertAction(new PaymentDataDetail { CompanyCode = 9951, TargetDate = month, SeqNo = 1, LineCount = 1, LabourKind = 1, BillPrice = 200000, ApprovalPersonCode = 1 }));
            // Returns the yyyyMM month so a caller can query the lines filed under it.
            return month;
        }

        /// <summary>Opens the request input screen the way the dispatcher does.</summary>
        public static FrmRequestInput OpenRequestInput()
        {
            // EditFlg false opens the screen for a new request on this construction.
            FrmRequestInput frm = new FrmRequestInput { ConstructionCode = Code, EditFlg = false };
            frm.Show();
            // Pumps the message queue so the form's load handlers fill the grid before a test
            // reads it.
            Application.DoEvents();
            return frm;
        }

        /// <summary>Types an amount into a cell of the request grid as a user does.</summary>
        public static void Type(DataGridView grid, int col, int row, string text)
        {
            grid.CurrentCell = grid[col, row];
            // EditingControl exists only while a cell is in edit mode, so BeginEdit must come
            // before the text is set.
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            // EndEdit commits the text to the cell, which raises the grid's own handlers, such as
            // the one that recomputes the tax row.
            grid.EndEdit();
            Application.DoEvents();
        }

        public static object[] Row(string sql)
        {
            System.Collections.ArrayList rows = ApprovalUi.Query(sql);
            // A query with no rows gives null, which is what tests assert when nothing should have
            // been saved.
            return rows.Count == 0 ? null : (object[])rows[0];
        }
    }

    /// <summary>
    /// xUnit creates a new instance for each test, so the constructor rebuilds the fixture before
    /// every test.
    /// </summary>
    public class RequestTests
    {
        // Request grid: rows 0-6 are the header (6 the billing date), 7 and 8 the construction's
        // amount and tax rows; column 9 is the first instalment.
        private const int FirstRound = 9, BillingDateRow = 6, AmountRow = 7, TaxRow = 8;

        public RequestTests()
        {
            BillingTestData.Construction();
        }

        [Fact]
        public void RequestInputBillsTheConstructionWithItsTaxRow()
        {
            FrmRequestInput frm = BillingTestData.OpenRequestInput();
            DataGridView grid = ApprovalUi.Get<DataGridViewEX>(frm, "dgv1");
            Assert.Equal("請求試験工事", grid[4, AmountRow].Value);
            // The construction amount shows the pre-tax contract price with digit grouping.
            Assert.Equal("1,000,000", grid[5, AmountRow].Value);

            BillingTestData.Type(grid, FirstRound, AmountRow, "500000");
            // Typing 500,000 in the first instalment fills its tax row with 10%, 50,000.
            Assert.Equal("50,000", grid[FirstRound, TaxRow].Value);
            // Row 2 of the instalment column holds the instalment's total with tax, 500,000 +
            // 50,000.
            Assert.Equal("550,000", grid[FirstRound, 2].Value);

            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnEntry_Click"));
            object[] head = BillingTestData.Row(string.Format("SELECT OrderNo, RequestTotalAmount, RequestAmount, TaxAmount, OrderersName FROM RequestHead WHERE ReqConstructionCode = {0}", BillingTestData.Code));
            // Numeric columns may come back as different numeric types, so every value except an
            // int or string is widened to long before the array is compared; OrderNo 1 stays an
            // int.
            Assert.Equal(new object[] { 1, 550000L, 500000L, 50000L, "発注者商事" }, head.Select(x => x is int || x is string ? x : (object)Convert.ToInt64(x)).ToArray());
            object[] detail = BillingTestData.Row(string.Format("SELECT RequestAmount, TaxAmount FROM RequestDataDetail WHERE MainConstructionCode = {0}", BillingTestData.Code));
            Assert.Equal(500000L, Convert.ToInt64(detail[0]));
            Assert.Equal(50000L, Convert.ToInt64(detail[1]));
        }
        [Fact]
        public void RequestWithoutAnAmountIsRefusedAndNothingIsSaved()
        {
            FrmRequestInput frm = BillingTestData.OpenRequestInput();
            // Saving with no amount typed must produce only the input error message; the Answer
            // call returns the messages that came up.
            List<string> texts = ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnEntry_Click"));
            Assert.Equal(new[] { "入力エラー" }, texts);
            Assert.Null(BillingTestData.Row(string.Format("SELECT RequestNo FROM RequestHead WHERE ReqConstructionCode = {0}", BillingTestData.Code)));
        }

        /// <summary>Saves a first instalment of 300,000 and marks it approved, as the approver would.</summary>
        internal static int ApprovedRequest()
        {
            FrmRequestInput frm = BillingTestData.OpenRequestInput();
            BillingTestData.Type(ApprovalUi.Get<DataGridViewEX>(frm, "dgv1"), FirstRound, AmountRow, "300000");
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnEntry_Click"));
            // Approval code 5 with status 2 marks this request approved, which is the state the
            // cancel tests need.
            Assert.True(new IOProcessApproval().InsertAction(new ProcessApproval { ConstructionCode = BillingTestData.Code, ApprovalCode = 5, OrderNo = 1, SeqNo = 1, PersonCode = 1, ApprovalStatus = 2 }));
            // The request number is read back from the saved header, because the screen assigns it
            // at save time.
            return CommonMotions.cnvInt(BillingTestData.Row(string.Format("SELECT RequestNo FROM RequestHead WHERE ReqConstructionCode = {0}", BillingTestData.Code))[0]);
        }

        [Fact]
        public void SavedRequestMovedToAnotherMonthIsNumberedInThatMonthWithItsLines()
        {
            FrmRequestInput frm = BillingTestData.OpenRequestInput();
            BillingTestData.Type(ApprovalUi.Get<DataGridViewEX>(frm, "dgv1"), FirstRound, AmountRow, "500000");
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnEntry_Click"));
            // Closing and reopening makes the second save edit the stored request rather than the
            // open form's state.
            frm.Close();

            frm = BillingTestData.OpenRequestInput();
            DateTime next = DateTime.Today.AddMonths(1);
            // Moving the billing date into next month must renumber the request under that month.
            BillingTestData.Type(ApprovalUi.Get<DataGridViewEX>(frm, "dgv1"), FirstRound, BillingDateRow, next.ToString("yyyy/MM/dd"));
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnEntry_Click"));
            int month = CommonMotions.cnvInt(next.ToString("yyyyMM"));
            object[] head = BillingTestData.Row(string.Format("SELECT RequestNo, RequestMonth FROM RequestHead WHERE ReqConstructionCode = {0}", BillingTestData.Code));
            // Request numbers carry the yyyyMM month in the digits above the last three, so
            // dividing by 1000 recovers it.
            Assert.Equal(month, CommonMotions.cnvInt(head[0]) / 1000);
            Assert.Equal(month, CommonMotions.cnvInt(head[1]));
            Assert.Equal(500000L, Convert.ToInt64(BillingTestData.Row(string.Format("SELECT RequestAmount0 FROM RequestData WHERE RequestNo = {0}", head[0]))[0]));
            frm.Close();
        }

        private static List<string> CancelRequest(FrmRequestInput frm)
        {
            // The fill callback answers only the cancel-reason dialog: it enters the reason and
            // presses OK. Returning false leaves any other form to Answer's default handling.
            return ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnDelRequest_Click"), fill: f =>
            {
                if (!(f is FrmCancelRequest)) return false;
                ApprovalUi.Get<TextBox>(f, "txtReason").Text = "金額誤り";
                ApprovalUi.Click(f, "btnOK_Click");
                return true;
            });
        }

        [Fact]
        public void ApprovedRequestIsCancelledWithAReasonAndListed()
        {
            int requestNo = ApprovedRequest();
            FrmRequestInput frm = BillingTestData.OpenRequestInput();
            Assert.True(ApprovalUi.Get<Button>(frm, "btnDelRequest").Enabled);
            CancelRequest(frm);

            object[] removed = BillingTestData.Row(string.Format("SELECT RequestNo, RemoveComment, RequestTotalAmount FROM RemoveRequest WHERE ReqConstructionCode = {0}", BillingTestData.Code));
            Assert.Equal(requestNo, CommonMotions.cnvInt(removed[0]));
            Assert.Equal("金額誤り", removed[1]);
            // The removed request keeps the approved total with tax, 300,000 + 30,000.
            Assert.Equal(330000L, Convert.ToInt64(removed[2]));

            Assert.True(ApprovalUi.Get<Button>(frm, "btnCancelDsp").Visible);
            ApprovalUi.Click(frm, "btnCancelDsp_Click");
            FrmCancelDisplay list = Application.OpenForms.OfType<FrmCancelDisplay>().Single();
            DataGridView grid = ApprovalUi.Get<DataGridViewEX>(list, "dgvData");
            // The cancel list shows the instalment label, the grouped total and the reason in
            // columns 1, 3 and 5 of its first row.
            Assert.Equal(new object[] { "1回目", "330,000", "金額誤り" }, new[] { grid[1, 0].Value, grid[3, 0].Value, grid[5, 0].Value });
            frm.Close();
            // Closing the request screen must also close the cancel list it opened.
            Assert.Empty(Application.OpenForms.OfType<FrmCancelDisplay>());
        }

        [Fact]
        public void RequestWithAReceivedDepositCannotBeCancelled()
        {
            int requestNo = ApprovedRequest();
            // Same yyyyMM-times-1000 numbering: the month is taken from the request number to file
            // the deposit in it.
            int month = requestNo / 1000;
            Assert.True(new IODepositDataDetail().InsertAction(new DepositDataDetail { OrderersDivision = 9, OrderersCode = 5, TargetDate = month, RequestNo = requestNo, OrderNo = 1, DepositMonth = month, SeqNo = 1, DepositAmount = 300000 }));
            FrmRequestInput frm = BillingTestData.OpenRequestInput();
            // A deposit recorded against the request must block the cancellation with the cancel
            // error message.
            Assert.Equal(new[] { "取消エラー" }, CancelRequest(frm));
            Assert.Null(BillingTestData.Row(string.Format("SELECT RemoveNo FROM RemoveRequest WHERE ReqConstructionCode = {0}", BillingTestData.Code)));
        }
        [Fact]
        public void RequestInputListShowsEachConstructionBeforeItsFirstRequestAndOpensTheChosenOne()
        {
            // a second ordered construction (not a branch of the first), also without a request
            const int second = BillingTestData.Code + 300;
            TestDatabase.Execute(string.Format("DELETE FROM ConstructionBaseInfo WHERE ConstructionCode = {0}", second));
            TestDatabase.Execute(string.Format("DELETE FROM ConstructionBaseInfoDetail WHERE ConstructionCode = {0}", second));
            // This construction has only a name detail (DetailNo 2), which is enough for it to
            // appear in the list.
            Assert.True(new IOConstructionBaseInfo().InsertAction(new ConstructionBaseInfo { ConstructionCode = second, OrdersDecisionPrice = 2000000, OrdersDecisionPriceInTax = 2200000, OrderersDivision = 9, OrderersCode = 5, ConstructionPersonCode = 1, ConstrDepCode = 1, SalesPersonCode = 1, SalesDepCode = 1, ConstructionStatusFlg = 9, ConstructionPeriod = CommonMotions.GetPeriodYear(), ConstructionYear = CommonMotions.GetPeriodYear() }));
            Assert.True(new IOConstructionBaseInfoDetail().InsertAction(new ConstructionBaseInfoDetail { ConstructionCode = second, DetailNo = 2, DetailString = "請求試験第二工事" }));
            // The process stack is reset and the list pushed, as the menu does, so that the
            // double-click below pushes the request input as the next process.
            ClsExcute.ClearProcess();
            ClsExcute.NextProcess((int)ClsExcute.ProcessExecuteNo.RequestInputList);
            // The menu passes the next process and the billing kind (1: progress billing, the construction's kind).
            FrmReqInputList frm = new FrmReqInputList { ExecuteFlg = (int)ClsExcute.ProcessExecuteNo.RequestInput, ExecuteSubFlg = 1 };
            frm.Show();
            Application.DoEvents();
            DataGridView grid = ApprovalUi.Get<DataGridViewEX>(frm, "dgvEntry");
            Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => "請求試験第二工事".Equals(r.Cells[5].Value));
            // The second construction's header is removed once the list shows it, so it does not
            // stay in the table for later runs.
            TestDatabase.Execute(string.Format("DELETE FROM ConstructionBaseInfo WHERE ConstructionCode = {0}", second));
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => "請求試験工事".Equals(r.Cells[5].Value));
            grid.CurrentCell = row.Cells[5];
            // The double-click handler is called directly with the chosen row's cell, as a user's
            // double-click would raise it.
            ApprovalUi.Call(frm, "dgvMaster_CellDoubleClick", null, new DataGridViewCellEventArgs(5, row.Index));

            // The chosen construction is handed on as the first integer parameter of the process
            // now current.
            ProcessParameter next = ClsExcute.ProcControlPara[ClsExcute.GetNowProcessPoint()];
            Assert.Equal((int)ClsExcute.ProcessExecuteNo.RequestInput, next.ProcNo);
            Assert.Equal(BillingTestData.Code, next.IntExecParameter[0]);
            // The list hides itself once it has passed control to the next screen.
            Assert.False(frm.Visible);
        }

        [Fact]
        public void NoteAndNameTypedOnTheRequestLineAreSavedWithTheAmounts()
        {
            FrmRequestInput frm = BillingTestData.OpenRequestInput();
            DataGridView grid = ApprovalUi.Get<DataGridViewEX>(frm, "dgv1");
            // The note is the grid's last column, so it is located by count rather than by a fixed
            // number.
            int noteCol = grid.ColumnCount - 1;
            BillingTestData.Type(grid, FirstRound, AmountRow, "500000");
            BillingTestData.Type(grid, noteCol, AmountRow, "前払い分");
            BillingTestData.Type(grid, 4, AmountRow, "本社ビル改修工事");
            Assert.Equal("50,000", grid[FirstRound, TaxRow].Value);
            // only the request line's name and note are opened: the tax line's name and the billing
            // date row's note take no typing
            foreach (DataGridViewCell cell in new[] { grid[4, TaxRow], grid[noteCol, BillingDateRow] })
            {
                grid.CurrentCell = cell;
                // BeginEdit returns false when the cell is read-only, which is how the test
                // confirms these cells take no typing.
                Assert.False(grid.BeginEdit(true));
            }

            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnEntry_Click"));
            object[] saved = BillingTestData.Row(string.Format("SELECT Note, RequestAmount0, TaxAmount, ConstructionName FROM RequestData WHERE MainConstructionCode = {0}", BillingTestData.Code));
            Assert.Equal(new object[] { "前払い分", 500000L, 50000L, "本社ビル改修工事" }, new[] { saved[0], Convert.ToInt64(saved[1]), Convert.ToInt64(saved[2]), saved[3] });
            frm.Close();
            // Reopening the screen shows the note is reloaded from the saved request, not left
            // over in the old form.
            grid = ApprovalUi.Get<DataGridViewEX>(BillingTestData.OpenRequestInput(), "dgv1");
            Assert.Equal("前払い分", grid[noteCol, AmountRow].Value);
        }

        [Fact]
        public void JobWithoutANameEntryOpensWithItsLines()
        {
            TestDatabase.Execute(string.Format("DELETE FROM ConstructionBaseInfoDetail WHERE ConstructionCode = {0} AND DetailNo = 2", BillingTestData.Code));
            DataGridView grid = ApprovalUi.Get<DataGridViewEX>(BillingTestData.OpenRequestInput(), "dgv1");
            // Without a detail 2 row the name cell in the header is an empty string, yet the
            // construction amount still loads.
            Assert.Equal("", grid[4, 0].Value);
            Assert.Equal("1,000,000", grid[5, AmountRow].Value);
        }

        [Fact]
        public void JobWithoutANameEntryIsSavedWithTheTypedAmount()
        {
            TestDatabase.Execute(string.Format("DELETE FROM ConstructionBaseInfoDetail WHERE ConstructionCode = {0} AND DetailNo = 2", BillingTestData.Code));
            FrmRequestInput frm = BillingTestData.OpenRequestInput();
            BillingTestData.Type(ApprovalUi.Get<DataGridViewEX>(frm, "dgv1"), FirstRound, AmountRow, "500000");
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnEntry_Click"));
            object[] saved = BillingTestData.Row(string.Format("SELECT RequestAmount0, TaxAmount FROM RequestData WHERE MainConstructionCode = {0}", BillingTestData.Code));
            // With no name entry the request still saves the typed amount and its 10% tax.
            Assert.Equal(new[] { 500000L, 50000L }, saved.Select(Convert.ToInt64).ToArray());
        }
    }
}
