/*
 * Drives the payment-confirmation screen for one printed request of orderer 9-5 and checks what
 * reaches the database. The constructor resets the construction through BillingTestData, then
 * writes the orderer, the invoice, the request head and the ledger with its deposit line. Each
 * test opens FrmSelectPayment through OpenPaymentConfirmation and works its grid. A test either
 * enters a new deposit, chooses a stored one and clears the request against it, or shows the
 * refusal on the heading row. Dispose closes every form a test left open, so the next test starts
 * with none.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.DataEntry;
using ProcessManagement.Forms.DataEntry.Request;
using Xunit;

namespace ProcessManagement.Tests
{
    public class DepositTests : IDisposable
    {
        // Payment confirmation grid: row 1 is the request of orderer 9-5, column 30/31 its
        // cleared amount and tax.
        private const int RequestRow = 1;
        /// <summary>
        /// The current month as a yyyyMM integer; it keys the invoice, the request head and the
        /// deposit rows.
        /// </summary>
        private readonly int m_Month = CommonMotions.cnvInt(DateTime.Today.ToString("yyyyMM"));
        /// <summary>
        /// Built as m_Month * 1000 + 1, the first request number of the month; dividing it by 1000
        /// gives the month back.
        /// </summary>
        private readonly int m_RequestNo;

        /// <summary>
        /// A printed request of 330,000 (invoice 99501) for orderer 9-5, and the construction's
        /// ledger with its deposit line (group 16).
        /// </summary>
        public DepositTests()
        {
            BillingTestData.Construction();
            m_RequestNo = m_Month * 1000 + 1;
            // Rows from an earlier run would clash with the fixed invoice number and orderer key,
            // so they are deleted before the inserts.
            TestDatabase.Execute("DELETE FROM InvoiceData WHERE InvoiceNo = 99501");
            TestDatabase.Execute("DELETE FROM OrderersMaster WHERE OrderCotegory = 9 AND OrderersCode = 5");
            Assert.True(new IOMOrderers().InsertAction(new OrderersMaster { OrderCotegory = 9, OrderersCode = 5, OrderersName1 = "発注者商事", OrderersName2 = "本社" }));
            Assert.True(new IOInvoiceData().InsertAction(new InvoiceData { InvoiceNo = 99501, OrderersDivision = 9, OrderersCode = 5, RequestMonth = m_Month, SeqNo = 1, RequestDate = DateTime.Today, TotalAmount = 330000, TaxAmount = 30000 }));
            // The unpaid amount starts at the full 330,000, the 300,000 request plus its 30,000
            // tax; the deposit tests clear it to 0.
            Assert.True(new IORequestHead().InsertAction(new RequestHead { RequestNo = m_RequestNo, ReqConstructionCode = BillingTestData.Code, OrderNo = 1, RequestMonth = m_Month, OrderersDivision = 9, OrderersCode = 5, OrderersName = "発注者商事", ReqConstructionName = "請求試験工事", RequestTotalAmount = 330000, RequestAmount = 300000, TaxAmount = 30000, UnpaidAmount = 330000, InvoiceNo = 99501, BillingDate = DateTime.Today }));
            // Steps back to the first of the month: on the 17th, AddDays(1 - 17) moves back 16
            // days to the 1st.
            DateTime first = DateTime.Today.AddDays(1 - DateTime.Today.Day);
            // The ledger runs from the first of this month to the first of the month two months
            // on.
            Assert.True(new IOConstructionLedger().InsertAction(new ConstructionLedger { ConstructionCode = BillingTestData.Code, CreateDate = first, ConstructionStart = first, ConstructionEnd = first.AddMonths(2) }));
            // Group 16 is the ledger line that ChosenDepositClearsTheRequestAndIsPostedToTheLedger
            // later reads PaymentAmount from.
            Assert.True(new IOConstructionLedgerDetail().InsertAction(new ConstructionLedgerDetail { ConstructionCode = BillingTestData.Code, GroupCount = 16, LineCount = 1, FirstString = "入金" }));
        }

        public void Dispose()
        {
            // OpenForms changes as each form closes, so the forms are copied with ToList before
            // closing; enumerating the live collection would throw.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
        }

        /// <summary>
        /// Payment confirmation from the request input's process menu: the request is picked in
        /// FrmReqPrtSelContruction, which opens FrmSelectPayment.
        /// </summary>
        private static FrmSelectPayment OpenPaymentConfirmation()
        {
            FrmRequestInput req = BillingTestData.OpenRequestInput();
            // The process-menu click is answered by picking the request in
            // FrmReqPrtSelContruction. The fill callback returns false for any other form and
            // leaves it unanswered.
            ApprovalUi.Answer(() => { ApprovalUi.Click(req, "ProcessExecute_PaymentConfirmation"); Application.DoEvents(); }, fill: f =>
            {
                if (!(f is FrmReqPrtSelContruction)) return false;
                ApprovalUi.Click(f, "btnSelect_Click");
                return true;
            });
            // Single throws unless exactly one payment confirmation form is open.
            return Application.OpenForms.OfType<FrmSelectPayment>().Single();
        }

        [Fact]
        public void DepositIsEnteredForTheOrdererAndListed()
        {
            FrmSelectPayment frm = OpenPaymentConfirmation();
            DataGridView grid = ApprovalUi.Get<DataGridViewEX>(frm, "dgvMaster");
            Assert.Equal("請求試験工事", grid[20, RequestRow].Value);
            // Column 23 shows the request's total with tax; column 20 holds the construction name
            // and is where the deposit buttons look for the current request.
            Assert.Equal("330,000", grid[23, RequestRow].Value);

            grid.CurrentCell = grid[20, RequestRow];
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnDeposit_Click"), fill: f =>
            {
                if (!(f is FrmEntryDeposit)) return false;
                DataGridView dep = ApprovalUi.Get<DataGridViewEX>(f, "dgv1");
                // The deposit grid's first row takes the date in column 5 and the cash amount in
                // column 6.
                BillingTestData.Type(dep, 5, 0, DateTime.Today.ToString("yyyy/MM/dd"));
                BillingTestData.Type(dep, 6, 0, "330000");
                // The accept click is queued with BeginInvoke, so it runs from the deposit form's
                // message loop after fill has returned.
                f.BeginInvoke((Action)(() => ApprovalUi.Click(f, "btnAccept_Click")));
                return true;
            });
            object[] deposit = BillingTestData.Row("SELECT SeqNo, DepositAmountCash, DepositAmount, RemainingClearing, DepositPersonCode FROM DepositData WHERE OrderersDivision = 9 AND OrderersCode = 5");
            // SeqNo 1 is the orderer's first deposit. The whole 330,000 counts as cash, as the
            // deposit and as the amount still to clear, and the depositor is user 1, the login set
            // by BillingTestData.Construction.
            Assert.Equal(new long[] { 1, 330000, 330000, 330000, 1 }, deposit.Select(Convert.ToInt64).ToArray());
            // Column 8 of the request row shows the deposit just entered.
            Assert.Equal("330,000", grid[8, RequestRow].Value);

            object[] listed = null;
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "button1_Click"), fill: f =>
            {
                if (!(f is FrmSimpleSelPay)) return false;
                // The first row of the simple payment list is copied before the form is closed,
                // because its cells are read after Answer returns.
                listed = ApprovalUi.Get<DataGridView>(f, "dgvData").Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
                f.Close();
                return true;
            });
            // The orderer's two name parts are joined by a full-width space.
            Assert.Equal("発注者商事　本社", listed[1]);
            Assert.Equal("330,000", listed[6]);
        }

        [Fact]
        public void DepositDateTypedAsMonthAndDayIsSavedInThisYear()
        {
            FrmSelectPayment frm = OpenPaymentConfirmation();
            DataGridView grid = ApprovalUi.Get<DataGridViewEX>(frm, "dgvMaster");
            grid.CurrentCell = grid[20, RequestRow];
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnDeposit_Click"), fill: f =>
            {
                if (!(f is FrmEntryDeposit)) return false;
                DataGridView dep = ApprovalUi.Get<DataGridViewEX>(f, "dgv1");
                // Only month and day are typed as four digits; the saved date must still be today,
                // so the current year is supplied.
                BillingTestData.Type(dep, 5, 0, DateTime.Today.ToString("MMdd"));
                BillingTestData.Type(dep, 6, 0, "330000");
                f.BeginInvoke((Action)(() => ApprovalUi.Click(f, "btnAccept_Click")));
                return true;
            });
            Assert.Equal(DateTime.Today, Convert.ToDateTime(ApprovalUi.Scalar("SELECT DepositDate FROM DepositData WHERE OrderersDivision = 9 AND OrderersCode = 5")));
        }

        [Fact]
        public void ChosenDepositClearsTheRequestAndIsPostedToTheLedger()
        {
            // A stored deposit of 330,000 is inserted so that the selection screen has one to
            // pick.
            Assert.True(new IODepositData().InsertAction(new DepositData { OrderersDivision = 9, OrderersCode = 5, TargetDate = m_Month, SeqNo = 1, BusinessPeriod = 1, DepositDate = DateTime.Today, DepositAmount = 330000, DepositAmountCash = 330000, RemainingClearing = 330000, DepositPersonCode = 1 }));
            FrmSelectPayment frm = OpenPaymentConfirmation();
            DataGridView grid = ApprovalUi.Get<DataGridViewEX>(frm, "dgvMaster");
            grid.CurrentCell = grid[20, RequestRow];
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnDepositSel_Click"), fill: f =>
            {
                if (!(f is FrmEntryDeposit)) return false;
                // DataSelection is called on the deposit form in place of a user's choice;
                // BeginInvoke defers the call until fill has returned.
                f.BeginInvoke((Action)(() => ApprovalUi.Call(f, "DataSelection")));
                return true;
            });
            // After the choice, column 24 of the request row holds the request number.
            Assert.Equal(m_RequestNo, CommonMotions.cnvInt(grid[24, RequestRow].Value));
            BillingTestData.Type(grid, 30, RequestRow, "300000");
            BillingTestData.Type(grid, 31, RequestRow, "30000");
            // Column 38 shows what remains: 330,000 less 300,000 cleared and 30,000 tax is 0.
            Assert.Equal("0", grid[38, RequestRow].Value);

            // Registering raises a confirmation and then a completion message, in that order.
            Assert.Equal(new[] { "登録確認", "登録完了メッセージ" }, ApprovalUi.Answer(() => ApprovalUi.Click(frm, "Registration_Click")));
            object[] detail = BillingTestData.Row(string.Format("SELECT DepositMonth, SeqNo, DepositAmount, TaxAmount FROM DepositDataDetail WHERE RequestNo = {0}", m_RequestNo));
            Assert.Equal(new long[] { m_Month, 1, 300000, 30000 }, detail.Select(Convert.ToInt64).ToArray());
            Assert.Equal(0L, Convert.ToInt64(ApprovalUi.Scalar(string.Format("SELECT UnpaidAmount FROM RequestHead WHERE RequestNo = {0}", m_RequestNo))));
            // The ledger's deposit line (group 16) receives 300,000, the cleared amount without
            // tax.
            Assert.Equal(300000L, Convert.ToInt64(ApprovalUi.Scalar(string.Format("SELECT PaymentAmount FROM ConstructionLedgerExcute WHERE ConstructionCode = {0} AND GroupCount = 16", BillingTestData.Code))));
        }

        [Fact]
        public void DepositCannotBeChosenOnTheOrdererHeading()
        {
            FrmSelectPayment frm = OpenPaymentConfirmation();
            DataGridView grid = ApprovalUi.Get<DataGridViewEX>(frm, "dgvMaster");
            // Row 0 is the orderer's heading, not a request.
            grid.CurrentCell = grid[20, 0];
            // The fill callback closes whatever form appears; the error text is the only one
            // expected.
            Assert.Equal(new[] { "選択エラー" }, ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnDepositSel_Click"), fill: f => { f.Close(); return true; }));
        }
    }
}
