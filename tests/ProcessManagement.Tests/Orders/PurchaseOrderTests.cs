/*
 * Runs the purchase-order screens end to end against the test database. Each test logs in as
 * person 1, seeds a construction and its ledger lines with direct SQL, opens a screen, and works
 * its private controls through reflection. It then checks the rows written back. PurchaseOrderUi
 * holds the shared steps. Its Drive method runs a blocking action while a WinForms timer answers
 * message boxes and passes each new form to a callback, so a modal dialog opened by a click does
 * not stall the test. All tests share one construction code, and each Construction call first
 * deletes that code's rows from every related table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
    /// Order test helpers: seed rows, private members of the screens, and driving the dialogs they open.
    /// </summary>
    internal static class PurchaseOrderUi
    {
        /// <summary>
        /// Walks from the runtime type up through its base types, because GetField with NonPublic
        /// does not return private fields declared on a base class. The first declaring type wins.
        /// When no type in the chain has the field, it throws MissingFieldException naming the
        /// runtime type.
        /// </summary>
        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                // The cast throws when T does not match the stored value's type.
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>
        /// Only non-public instance methods of the runtime type are searched, so the handlers named
        /// by the tests must be private or protected and not overloaded. Invoke returns the boxed
        /// result, or null for a void method.
        /// </summary>
        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        /// <summary>
        /// Runs the action while a timer answers message boxes and hands every other new form to
        /// onForm (once per form). Returns the message box texts.
        /// </summary>
        public static List<string> Drive(Action action, Action<Form> onForm = null, DialogResult answer = DialogResult.Yes)
        {
            // Filled from inside the timer ticks, which run on this thread, so no locking is
            // needed.
            List<string> texts = new List<string>();
            // Forms already open before the action are marked as seen, so onForm only ever
            // receives forms opened during the action.
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            // A System.Windows.Forms timer ticks on the UI thread inside whatever message loop is
            // pumping. That includes the modal loop of a MessageBox or a ShowDialog started by the
            // action, so boxes get answered while the action is still blocked in them.
            Timer timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                // OpenForms is copied first because closing a box removes it from the collection
                // during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().FullName.Contains("MessageBox"))
                    {
                        // Recorded as "caption:body", with the body read from the box's private
                        // msgbox_text field; the tests search these strings for the expected
                        // message.
                        texts.Add(f.Text + ":" + Get<string>(f, "msgbox_text"));
                        f.DialogResult = answer;
                        f.Close();
                    }
                    else if (f.Visible && seen.Add(f) && onForm != null)
                    {
                        onForm(f);
                    }
                }
            };
            // Started before the action so a dialog opened synchronously by the action is already
            // being served.
            timer.Start();
            // The finally clause stops and disposes the timer even when the action or an assertion
            // throws, so ticks do not leak into later tests.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        /// <summary>Pumps messages until the condition holds (at most about 10 s).</summary>
        public static void Wait(Func<bool> done)
        {
            // At most 200 rounds of DoEvents followed by a 50 ms sleep. On timeout it returns
            // without failing, so the caller's next assertion reports the problem.
            for (int i = 0; i < 200 && !done(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
        }

        public static ArrayList Query(string sql)
        {
            ArrayList rows = new ArrayList();
            // The SQL is passed as the assertion message so a failing query names itself; each row
            // comes back as an object[], as Scalar and the tests cast it.
            Assert.True(new IOAllFreeSQL().ExecuteReader(sql, ref rows), sql);
            return rows;
        }

        public static object Scalar(string sql)
        {
            ArrayList rows = Query(sql);
            // First column of the first row, or null when the query returns no rows; a COUNT(*)
            // always returns one row.
            return rows.Count == 0 ? null : ((object[])rows[0])[0];
        }

        /// <summary>
        /// Sets the empty date columns of the rows to 0001-01-01, as the program writes DateTime.MinValue,
        /// because the IO classes parse every date they read.
        /// </summary>
        public static void FixDates(string table, string where)
        {
            // Lists the date and datetime columns of the table in the current schema; the table
            // name is lowered before it is compared with TABLE_NAME.
            foreach (object[] c in Query(string.Format("SELECT COLUMN_NAME FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = '{0}' AND DATA_TYPE IN ('date', 'datetime')", table.ToLower())))
                TestDatabase.Execute(string.Format("UPDATE {0} SET {1} = '0001-01-01' WHERE {1} IS NULL AND {2}", table, c[0], where));
        }

        /// <summary>Logs in as the seeded person 1 (security 1: every department).</summary>
        public static void Login()
        {
            // Initialize runs first, so every test that starts with Login gets its database set up
            // before seeding.
            TestDatabase.Initialize();
            PersonInChargeMaster man = new PersonInChargeMaster();
            Assert.True(new IOMPersonInCharge().SelectAction(" Where PersonCode = 1", ref man));
            CommonMotions.LoginUserData = man;
            List<SecurityMaster> sec = new List<SecurityMaster>();
            // Security row 1 is read into a list and sec[0] is taken, so the call throws when that
            // row is absent.
            new IOMSecurity().SelectAction(" Where SecCode = 1", ref sec);
            CommonMotions.LoginUserSecurity = sec[0];
        }

        /// <summary>Registers the process the way the menu does before a screen opens.</summary>
        public static void Process(int procNo, params int[] para)
        {
            // Clears the queued processes; NextProcess's result then indexes ProcControlPara, and
            // the parameters are appended to that entry.
            ClsExcute.ClearProcess();
            ClsExcute.ProcControlPara[ClsExcute.NextProcess(procNo)].IntExecParameter.AddRange(para);
        }

        /// <summary>A construction (type 1, under construction, business period 1) with its name row, in charge of person 1.</summary>
        public static void Construction(int code, string name)
        {
            // Every table a test writes for this code is cleared first, so repeated runs with the
            // same code start from the same rows. A table left off this list would carry rows over
            // between tests.
            foreach (string t in new[] { "ConstructionBaseInfo", "ConstructionBaseInfoDetail", "ConstructionLedgerDetail", "ConstructionLedger", "PurchaseOrder", "PurchaseOrderDetail", "PurchaseOrderDate", "ProcessApproval", "ProcessApprovalDetail", "ConstructionMaterialInfo", "MaterialRecordInfo" })
                TestDatabase.Execute(string.Format("DELETE FROM {0} WHERE ConstructionCode = {1}", t, code));
            // INSERT IGNORE keeps an existing type 1 row instead of failing on the duplicate key.
            TestDatabase.Execute("INSERT IGNORE INTO ConstructionTypeMaster (TypeCode, DisplayOrder, NameString) VALUES (1, 1, '建築')");
            // Status 7, period 1, department 1, a period from today to three months ahead, and the
            // database server's current year.
            TestDatabase.Execute(string.Format("INSERT INTO ConstructionBaseInfo (ConstructionCode, ConstructionType, ConstructionPersonCode, ConstrDepCode, ConstructionYear, ConstructionPeriod, ConstructionStatusFlg, ConstructionPeriodStart, ConstructionPeriodEnd) VALUES ({0}, 1, 1, 1, YEAR(NOW()), 1, 7, CURDATE(), DATE_ADD(CURDATE(), INTERVAL 3 MONTH))", code));
            // The construction name is stored as detail row 2.
            TestDatabase.Execute(string.Format("INSERT INTO ConstructionBaseInfoDetail (ConstructionCode, DetailNo, DetailString) VALUES ({0}, 2, '{1}')", code, name));
            FixDates("ConstructionBaseInfo", "ConstructionCode = " + code);
            FixDates("ConstructionBaseInfoDetail", "ConstructionCode = " + code);
            FixDates("ConstructionTypeMaster", "TypeCode = 1");
        }

        /// <summary>Ledger lines of a construction ordered from a subcontractor (group 2, not yet ordered).</summary>
        public static void LedgerLines(int code, int company, string companyName, params int[] amounts)
        {
            // DisplayOrder is set equal to the company code; INSERT IGNORE lets several tests seed
            // the same company.
            TestDatabase.Execute(string.Format("INSERT IGNORE INTO SubContractorMaster (CompanyCode, DisplayOrder, CompanyName) VALUES ({0}, {0}, '{1}')", company, companyName));
            FixDates("SubContractorMaster", "CompanyCode = " + company);
            for (int i = 0; i < amounts.Length; i++)
                TestDatabase.Execute(string.Format("INSERT INTO ConstructionLedgerDetail (ConstructionCode, GroupCount, LineCount, FirstString, SecondString, CompanyType, CompanyCode, CompanyName, ExecutionAmount, SourceCode, PurchaseOrderFlg, DetailCount) VALUES ({0}, 2, {1}, '工事{1}', '内訳{1}', 1, {2}, '{3}', {4}, {0}, 0, {1})", code, i + 1, company, companyName, amounts[i]));
            FixDates("ConstructionLedgerDetail", "ConstructionCode = " + code);
        }
    }

    public class PurchaseOrderTests
    {
        /// <summary>
        /// Shared by every test in this class; Construction deletes its rows before each test seeds
        /// them again.
        /// </summary>
        private const int Code = 2099000401;

        /// <summary>Selects the order list rows that have a company and runs 実行.</summary>
        private static void PickAllOrders(Form f)
        {
            // Ignores every other form, so it can be passed straight to Drive as the onForm
            // callback.
            if (!(f is FrmOrderEntryList)) return;
            // The list grid fills after the form is shown, so the method waits until some row has
            // a company code in column 10.
            PurchaseOrderUi.Wait(() => PurchaseOrderUi.Get<DataGridViewEX>(f, "dgvAllDisplay").Rows.Cast<DataGridViewRow>().Any(r => r.Cells[10].Value != null));
            foreach (DataGridViewRow r in PurchaseOrderUi.Get<DataGridViewEX>(f, "dgvAllDisplay").Rows)
                if (Convert.ToInt32(r.Cells[10].Value ?? 0) > 0) r.Cells[8].Value = true;
            PurchaseOrderUi.Get<Button>(f, "btnDataEntry").PerformClick();
        }

        private static FrmPurchaseOrderEntry Open()
        {
            // The order entry opens the budget screen beside it unless one is held already; a held
            // (unshown) one keeps these tests to the order screens.
            ClsExcute.SubFormHandleList[(int)ClsExcute.ProcIndex.ConstructionBudget].SubFormHandle = new FrmConstructionBudget();
            FrmPurchaseOrderEntry frm = new FrmPurchaseOrderEntry { ConstructionCode = Code };
            // The form is shown inside Drive because showing it opens the order list, which
            // PickAllOrders answers. The wait ends once the entry has built at least one company
            // tab page.
            PurchaseOrderUi.Drive(() =>
            {
                frm.Show();
                PurchaseOrderUi.Wait(() => PurchaseOrderUi.Get<List<PurchaseOrderInputPage>>(frm, "m_TabPageList").Count > 0);
            }, PickAllOrders);
            return frm;
        }

        [Fact]
        public void OrderForTwoLedgerLinesIsSavedAndReopened()
        {
            PurchaseOrderUi.Login();
            PurchaseOrderUi.Construction(Code, "発注テスト工事");
            // the 工事担当者's salary line as the budget's approval writes it from 担当者登録's monthly
            // salary, under a person code equal to the company's code: not the company's to order
            TestDatabase.Execute(string.Format("INSERT INTO ConstructionLedgerDetail (ConstructionCode, GroupCount, LineCount, FirstString, CompanyType, CompanyCode, ExecutionAmount, SalaryOnRegist, SourceCode) VALUES ({0}, 11, 210, '担当者給与【管理者氏】', 2, 401, 1365000, 300000, {0})", Code));
            PurchaseOrderUi.LedgerLines(Code, 401, "P4協力会社", 100000, 50000);

            FrmPurchaseOrderEntry frm = Open();
            // Single asserts that the entry built exactly one company page, whose first two rows
            // are the two group-2 lines in LineCount order.
            PurchaseOrderInputPage page = PurchaseOrderUi.Get<List<PurchaseOrderInputPage>>(frm, "m_TabPageList").Single();
            Assert.Equal("P4協力会社", page.EntryTab.Text);
            Assert.Equal("工事1", page.Group1DataGridView.Rows[0].Cells[4].Value);
            Assert.Equal("工事2", page.Group1DataGridView.Rows[1].Cells[4].Value);
            // Saving is driven so that every confirmation box is answered Yes. The box texts are
            // joined into the next assertion's message to show why a save did not close the form.
            List<string> boxes = PurchaseOrderUi.Drive(() => PurchaseOrderUi.Get<Button>(frm, "btnDataEntry").PerformClick());
            Assert.True(frm.IsDisposed || !frm.Visible, string.Join("/", boxes));

            object[] order = PurchaseOrderUi.Query(string.Format("SELECT CompanyCode, OrderPrice FROM PurchaseOrder WHERE ConstructionCode = {0}", Code)).Cast<object[]>().Single();
            // The single order is for company 401 at 150000, the sum of the two lines'
            // ExecutionAmount: 100000 + 50000.
            Assert.Equal(new[] { 401, 150000 }, order.Select(o => Convert.ToInt32(o)).ToArray());
            // Only groups 0 and 9 are read. 法定福利費 is expected after the two work lines, in group
            // 9.
            ArrayList lines = PurchaseOrderUi.Query(string.Format("SELECT FirstString, GroupCount, SourceDetailCnt FROM PurchaseOrderDetail WHERE ConstructionCode = {0} AND GroupCount IN (0, 9) ORDER BY LineCount", Code));
            Assert.Equal(new[] { "工事1", "工事2", "法定福利費" }, lines.Cast<object[]>().Select(r => (string)r[0]).ToArray());
            Assert.Equal(9, Convert.ToInt32(((object[])lines[2])[1]));
            // Both ordered ledger lines are now flagged 1, and the count of exactly 2 shows that
            // the salary line was not flagged.
            Assert.Equal(2L, Convert.ToInt64(PurchaseOrderUi.Scalar(string.Format("SELECT COUNT(*) FROM ConstructionLedgerDetail WHERE ConstructionCode = {0} AND PurchaseOrderFlg = 1", Code))));

            // Reopening reads the saved order back, including the 法定福利費 row added when it was
            // saved.
            FrmPurchaseOrderEntry again = Open();
            PurchaseOrderInputPage saved = PurchaseOrderUi.Get<List<PurchaseOrderInputPage>>(again, "m_TabPageList").Single();
            Assert.Equal("P4協力会社", saved.EntryTab.Text);
            Assert.Equal("工事2", saved.Group1DataGridView.Rows[1].Cells[4].Value);
            Assert.Equal("法定福利費", saved.Group1DataGridView.Rows[2].Cells[4].Value);
            // Closed inside Drive so any closing confirmation is answered.
            PurchaseOrderUi.Drive(() => again.Close());
        }

        [Fact]
        public void BudgetWindowBesideTheDispatchedOrderEntryTakesInputAndClosesWithIt()
        {
            PurchaseOrderUi.Login();
            PurchaseOrderUi.Construction(Code, "予算参照テスト工事");
            PurchaseOrderUi.LedgerLines(Code, 401, "P4協力会社", 100000);
            // Expense division names 1 to 3 under division code 3, and ratios 2, 3 and 5 for
            // department 1 in period 1, which match the seeded construction's department and
            // period.
            TestDatabase.Execute("INSERT IGNORE INTO DivisionMaster (DivisionCode, NameCode, DisplayOrder, NameString) VALUES (3, 1, 1, '営業経費'), (3, 2, 2, '部署経費'), (3, 3, 3, '会社経費')");
            TestDatabase.Execute("DELETE FROM DepartmentExpensesMaster WHERE DepartmentCode = 1 AND ExpensesPeriod = 1");
            TestDatabase.Execute("INSERT INTO DepartmentExpensesMaster (DepartmentCode, ExpensesPeriod, NameCode, NameString, DisplayOrder, ExpensesRaito) VALUES (1, 1, 1, '営業経費', 1, 2), (1, 1, 2, '部署経費', 2, 3), (1, 1, 3, '会社経費', 3, 5)");
            // No budget window is held, so the order entry opens a real one beside itself, unlike
            // in Open.
            ClsExcute.SubFormHandleList[(int)ClsExcute.ProcIndex.ConstructionBudget].SubFormHandle = null;
            // Mono's own flag for a window that takes input: ShowDialog's modal loop clears it.
            MethodInfo enabled = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("IsEnabled", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            FrmConstructionBudget budget = null;
            bool takesInput = false;
            // Queues process 9 with the construction code, as the menu does, and ProcesscExecute
            // then opens the screens from that queue.
            PurchaseOrderUi.Process(9, Code);
            PurchaseOrderUi.Drive(ClsExcute.ProcesscExecute, f =>
            {
                // The order list is answered first. When the budget window appears, whether it
                // takes input is recorded at that moment, and then 終了 is clicked on the one open
                // order entry.
                PickAllOrders(f);
                if (!(f is FrmConstructionBudget)) return;
                budget = (FrmConstructionBudget)f;
                takesInput = (bool)enabled.Invoke(null, new object[] { f.Handle });
                PurchaseOrderUi.Get<Button>(Application.OpenForms.OfType<FrmPurchaseOrderEntry>().Single(), "btnEnd").PerformClick();
            });
            // The budget window accepted input while the order entry was up, and closing the entry
            // disposed it.
            Assert.True(takesInput);
            Assert.True(budget.IsDisposed);
        }

        [Fact]
        public void OrderAboveTheLedgerDecidedPriceIsRefused()
        {
            PurchaseOrderUi.Login();
            PurchaseOrderUi.Construction(Code, "発注テスト工事");
            PurchaseOrderUi.LedgerLines(Code, 401, "P4協力会社", 100000, 50000);
            // A ledger row whose decided price of 100000 is below the 150000 the two lines would
            // order, so the save must be refused.
            TestDatabase.Execute(string.Format("INSERT INTO ConstructionLedger (ConstructionCode, ConstructionPeriod, OrdersDecisionPrice) VALUES ({0}, 1, 100000)", Code));
            PurchaseOrderUi.FixDates("ConstructionLedger", "ConstructionCode = " + Code);
            FrmPurchaseOrderEntry frm = Open();
            List<string> boxes = PurchaseOrderUi.Drive(() => PurchaseOrderUi.Get<Button>(frm, "btnDataEntry").PerformClick());
            Assert.Contains(boxes, b => b.Contains("入力エラーがあります"));
            // The refusal leaves no PurchaseOrder row behind.
            Assert.Equal(0L, Convert.ToInt64(PurchaseOrderUi.Scalar(string.Format("SELECT COUNT(*) FROM PurchaseOrder WHERE ConstructionCode = {0}", Code))));
            PurchaseOrderUi.Drive(() => frm.Close());
        }

        [Fact]
        public void OrderListSetsACompanyOutOfOrderingAndRefusesAnEmptySelection()
        {
            PurchaseOrderUi.Login();
            PurchaseOrderUi.Construction(Code, "発注テスト工事");
            PurchaseOrderUi.LedgerLines(Code, 401, "P4協力会社", 100000);
            // The list is built directly, with a fresh entry form as its target that is never
            // shown.
            FrmOrderEntryList list = new FrmOrderEntryList { ConstructionCode = Code, OrderFrm = new FrmPurchaseOrderEntry() };
            PurchaseOrderUi.Process(9, Code);
            list.Show();
            DataGridViewEX grid = PurchaseOrderUi.Get<DataGridViewEX>(list, "dgvAllDisplay");
            PurchaseOrderUi.Wait(() => grid.Rows.Count > 0);

            // With nothing ticked, 実行 shows データが選択されていません and leaves the list open.
            List<string> boxes = PurchaseOrderUi.Drive(() => PurchaseOrderUi.Get<Button>(list, "btnDataEntry").PerformClick());
            Assert.Contains(boxes, b => b.Contains("データが選択されていません"));
            Assert.True(list.Visible);

            // Column 7 is the tick that btnTargetOut acts on. It writes flag 9 to the ledger line
            // and shows 作成対象外 in column 6.
            grid.Rows[0].Cells[7].Value = true;
            PurchaseOrderUi.Get<Button>(list, "btnTargetOut").PerformClick();
            // Only one ledger line was seeded, so Scalar reads that line's flag.
            Assert.Equal(9, Convert.ToInt32(PurchaseOrderUi.Scalar(string.Format("SELECT PurchaseOrderFlg FROM ConstructionLedgerDetail WHERE ConstructionCode = {0}", Code))));
            Assert.Equal("作成対象外", grid.Rows[0].Cells[6].Value);
            list.Close();
        }

        /// <summary>A click on 選択 ticks an ordered company's line, but not a line set out of ordering.</summary>
        [Fact]
        public void OrderListTicksALineOnClickButNotOneOutOfOrdering()
        {
            PurchaseOrderUi.Login();
            PurchaseOrderUi.Construction(Code, "発注テスト工事");
            PurchaseOrderUi.LedgerLines(Code, 401, "P4協力会社", 100000, 50000);
            TestDatabase.Execute("INSERT IGNORE INTO SubContractorMaster (CompanyCode, DisplayOrder, CompanyName) VALUES (403, 403, 'P4対象外会社')");
            PurchaseOrderUi.FixDates("SubContractorMaster", "CompanyCode = 403");
            // The second line is moved to company 403 and already set out of ordering with flag 9.
            TestDatabase.Execute(string.Format("UPDATE ConstructionLedgerDetail SET CompanyCode = 403, CompanyName = 'P4対象外会社', PurchaseOrderFlg = 9 WHERE ConstructionCode = {0} AND LineCount = 2", Code));
            FrmOrderEntryList list = new FrmOrderEntryList { ConstructionCode = Code, OrderFrm = new FrmPurchaseOrderEntry() };
            PurchaseOrderUi.Process(9, Code);
            list.Show();
            DataGridViewEX grid = PurchaseOrderUi.Get<DataGridViewEX>(list, "dgvAllDisplay");
            PurchaseOrderUi.Wait(() => grid.Rows.Count > 0);

            foreach (int company in new[] { 401, 403 })
            {
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells[10].Value ?? 0) == company);
                // The private click handler is called directly with a click on column 8 of that
                // company's row.
                PurchaseOrderUi.Call(list, "dgvAllDisplay_CellClick", grid, new DataGridViewCellEventArgs(8, row.Index));
                // The tick is the bool true for company 401 and the bool false for 403; a null
                // cell would fail the comparison.
                Assert.Equal(company == 401, row.Cells[8].Value);
            }
            list.Close();
        }

        [Fact]
        public void StatusNumbersEachConstructionListsItsApprovedOrdersAndOpensTheChosenOne()
        {
            PurchaseOrderUi.Login();
            TestDatabase.Execute("INSERT IGNORE INTO SubContractorMaster (CompanyCode, DisplayOrder, CompanyName) VALUES (402, 402, 'P4発給先')");
            PurchaseOrderUi.FixDates("SubContractorMaster", "CompanyCode = 402");
            // Two constructions, Code and Code + 5. Each gets order 1 to company 402, printed and
            // sent today, an approval with ApprovalCode 4 and status 2 by person 1, and a detail
            // row linked to order 1.
            foreach (int code in new[] { Code, Code + 5 })
            {
                PurchaseOrderUi.Construction(code, code == Code ? "発給テスト工事" : "発給テスト第二工事");
                TestDatabase.Execute(string.Format("INSERT INTO PurchaseOrder (ConstructionCode, SeqNo, CompanyCode, PrintoutDate) VALUES ({0}, 1, 402, CURDATE())", code));
                TestDatabase.Execute(string.Format("INSERT INTO PurchaseOrderDate (ConstructionCode, SeqNo, CompanyCode, SendDate) VALUES ({0}, 1, 402, CURDATE())", code));
                TestDatabase.Execute(string.Format("INSERT INTO ProcessApproval (ConstructionCode, ApprovalCode, OrderNo, SeqNo, PersonCode, ApprovalStatus) VALUES ({0}, 4, 1, 1, 1, 2)", code));
                TestDatabase.Execute(string.Format("INSERT INTO ProcessApprovalDetail (ConstructionCode, ApprovalCode, OrderNo, SerialNo, LinkCode) VALUES ({0}, 4, 1, 1, 1)", code));
            }
            // Process 19 is queued with parameter 9, and the status screen is opened with the same
            // ExecuteFlg.
            PurchaseOrderUi.Process(19, 9);
            FrmPurchaseOrderStatus frm = new FrmPurchaseOrderStatus { ExecuteFlg = 9 };
            frm.Show();
            DataGridViewEX grid = PurchaseOrderUi.Get<DataGridViewEX>(frm, "dgvMaster");
            // the first construction listed is numbered 1 and named with its person, the next 2
            Assert.Equal(new object[] { 1, "管理者", "1-1" }, new[] { grid.Rows[0].Cells[0].Value, grid.Rows[0].Cells[2].Value, grid.Rows[1].Cells[0].Value });
            // The second construction's heading is at row 3, so the first construction's rows take
            // rows 0 to 2.
            Assert.Equal(new object[] { 2, "管理者", "2-1" }, new[] { grid.Rows[3].Cells[0].Value, grid.Rows[3].Cells[2].Value, grid.Rows[4].Cells[0].Value });
            // The order row is found by company name in column 3 and the value in column 6; Single
            // fails if that pair appears twice.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => "P4発給先".Equals(r.Cells[3].Value) && "20990004-01".Equals(r.Cells[6].Value));
            // The row just above the order row shows 済 in column 4.
            Assert.Equal("済", grid.Rows[row.Index - 1].Cells[4].Value);
            // Column 7 shows the send date seeded as CURDATE(), in the short date format.
            Assert.Equal(DateTime.Today.ToShortDateString(), row.Cells[7].Value);

            grid.CurrentCell = row.Cells[3];
            // Double-clicking the order row queues process 9 with the construction code and the
            // order's SeqNo 1, read back as the last queued entry.
            PurchaseOrderUi.Call(frm, "dgvMaster_CellDoubleClick", grid, new DataGridViewCellEventArgs(3, row.Index));
            ProcessParameter next = ClsExcute.ProcControlPara.Last();
            Assert.Equal(9, next.ProcNo);
            Assert.Equal(new List<int> { Code, 1 }, next.IntExecParameter);
        }

        [Fact]
        public void ConversionRunLeavesTheStoredOrdersAsTheyAre()
        {
            PurchaseOrderUi.Login();
            PurchaseOrderUi.Construction(Code, "変換テスト工事");
            PurchaseOrderUi.LedgerLines(Code, 401, "P4協力会社", 100000);
            FrmPOConvert frm = new FrmPOConvert();
            frm.Show();
            // The conversion run must leave the seeded ledger line as it was, still with LineCount
            // 1.
            PurchaseOrderUi.Get<Button>(frm, "btnDataEntry").PerformClick();
            Assert.Equal(1, Convert.ToInt32(PurchaseOrderUi.Scalar(string.Format("SELECT LineCount FROM ConstructionLedgerDetail WHERE ConstructionCode = {0}", Code))));
            PurchaseOrderUi.Get<Button>(frm, "btnEnd").PerformClick();
            Assert.True(frm.IsDisposed);
        }

        [Fact]
        public void InputImageFollowsTheSheetTypeAndTheFocusedField()
        {
            PurchaseOrderUi.Login();
            PurchaseOrderUi.Construction(Code, "画像テスト工事");
            PurchaseOrderUi.LedgerLines(Code, 401, "P4協力会社", 100000);
            string dir = System.IO.Path.Combine(TestDatabase.BinDirectory, "InputImage");
            System.IO.Directory.CreateDirectory(dir);
            // Images of different widths (30 for 0_0 and 40 for 0_1) show which file the image
            // window loaded.
            new System.Drawing.Bitmap(30, 10).Save(System.IO.Path.Combine(dir, "0_0.png"));
            new System.Drawing.Bitmap(40, 10).Save(System.IO.Path.Combine(dir, "0_1.png"));

            FrmPurchaseOrderEntry frm = Open();
            // The button opens a FrmImage that the entry keeps in m_frmInputImage; the wait covers
            // its showing.
            PurchaseOrderUi.Get<Button>(frm, "btnInputImage").PerformClick();
            FrmImage image = PurchaseOrderUi.Get<FrmImage>(frm, "m_frmInputImage");
            PurchaseOrderUi.Wait(() => image.Visible);
            Assert.Equal(30, PurchaseOrderUi.Get<PictureBox>(image, "picImage").Image.Width);
            PurchaseOrderInputPage page = PurchaseOrderUi.Get<List<PurchaseOrderInputPage>>(frm, "m_TabPageList")[0];
            // Entering the page's text box switches the window from the 0_0 image to the 0_1
            // image.
            PurchaseOrderUi.Call(frm, "txtBoxS001_Enter", page.PageTextBox, EventArgs.Empty);
            Assert.Equal(40, PurchaseOrderUi.Get<PictureBox>(image, "picImage").Image.Width);

            // Choosing the second radio button sets the window's SheetType to 1 and shows its
            // message label.
            PurchaseOrderUi.Get<RadioButton>(frm, "radioButton2").Checked = true;
            Assert.Equal(1, image.SheetType);
            Assert.True(PurchaseOrderUi.Get<Label>(image, "lblMessage").Visible);
            // Closing the entry also disposes the image window it opened.
            PurchaseOrderUi.Drive(() => frm.Close());
            Assert.True(image.IsDisposed);
        }

        [Fact]
        public void OnHandListReadsTheConstructionsUnderWay()
        {
            PurchaseOrderUi.Login();
            PurchaseOrderUi.Construction(Code, "手持テスト工事");
            TestDatabase.Execute("INSERT IGNORE INTO OrderersMaster (OrderCotegory, OrderersCode, OrderersName1) VALUES (1, 401, 'P4発注者')");
            PurchaseOrderUi.FixDates("OrderersMaster", "OrderersCode = 401");
            // Links the construction to orderer 401 of division 1 with a decided price of 2000000,
            // and gives it a single ledger row for period 1.
            TestDatabase.Execute(string.Format("UPDATE ConstructionBaseInfo SET OrderersDivision = 1, OrderersCode = 401, OrdersDecisionPrice = 2000000 WHERE ConstructionCode = {0}", Code));
            TestDatabase.Execute(string.Format("DELETE FROM ConstructionLedger WHERE ConstructionCode = {0}", Code));
            TestDatabase.Execute(string.Format("INSERT INTO ConstructionLedger (ConstructionCode, ConstructionPeriod) VALUES ({0}, 1)", Code));
            PurchaseOrderUi.FixDates("ConstructionLedger", "ConstructionCode = " + Code);
            PurchaseOrderUi.Process(55);
            FrmOnHandVolume frm = new FrmOnHandVolume();
            frm.Show();
            // The year box starts at the current year.
            Assert.Equal(DateTime.Today.Year, (int)PurchaseOrderUi.Get<NumericUpDown>(frm, "numUDYear").Value);

            // The list is passed through an args array so it can be read back after Invoke; for a
            // by-reference parameter, Invoke writes the new value into the array.
            object[] args = { new ArrayList() };
            Assert.True((bool)typeof(FrmOnHandVolume).GetMethod("FetchData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, args));
            // Column 1 holds the construction code, column 0 the orderer name, and column 4 the
            // status text for the seeded status 7.
            object[] row = ((ArrayList)args[0]).Cast<object[]>().Single(r => Convert.ToInt32(r[1]) == Code);
            Assert.Equal("P4発注者", row[0]);
            Assert.Equal("施工開始", row[4]);
            frm.Close();
        }

        [Fact]
        public void ReopenedOrderIsRequestedUnderItsOrderNumber()
        {
            PurchaseOrderUi.Login();
            PurchaseOrderUi.Construction(Code, "申請テスト工事");
            PurchaseOrderUi.LedgerLines(Code, 401, "P4協力会社", 100000);
            FrmPurchaseOrderEntry frm = Open();
            // The first save stores the order, so the second Open finds it and reopens it.
            PurchaseOrderUi.Drive(() => PurchaseOrderUi.Get<Button>(frm, "btnDataEntry").PerformClick());

            // 申請 on the reopened order queues the approval screen, which files the request.
            FrmPurchaseOrderEntry again = Open();
            // The queue is emptied so that the entry queued by PettionProcess is the last one.
            ClsExcute.ClearProcess();
            Assert.True((bool)PurchaseOrderUi.Call(again, "PettionProcess"));
            PurchaseOrderUi.Drive(() => again.Close());
            // The private factory builds the screen for that queued entry, as the dispatcher
            // would.
            MethodInfo create = typeof(ClsExcute).GetMethod("CreateProcessForm", BindingFlags.Static | BindingFlags.NonPublic);
            FrmApprovalScreen app = (FrmApprovalScreen)create.Invoke(null, new object[] { ClsExcute.ProcControlPara.Last() });
            app.Show();
            // A date one week ahead goes in txtHoppesDate before the request is filed.
            PurchaseOrderUi.Get<TextBox>(app, "txtHoppesDate").Text = DateTime.Today.AddDays(7).ToShortDateString();
            // The handler is called with a null sender inside Drive so its message boxes are
            // answered.
            PurchaseOrderUi.Drive(() => PurchaseOrderUi.Call(app, "btnPetition_Click", null, EventArgs.Empty));
            PurchaseOrderUi.Drive(() => app.Close());

            // The filed detail row for approval code 4 and link 1 must carry order number 1.
            object[] filed = PurchaseOrderUi.Query(string.Format("SELECT OrderNo FROM ProcessApprovalDetail WHERE ConstructionCode = {0} AND ApprovalCode = 4 AND LinkCode = 1", Code)).Cast<object[]>().Single();
            Assert.Equal(1, Convert.ToInt32(filed[0]));
        }
    }
}
