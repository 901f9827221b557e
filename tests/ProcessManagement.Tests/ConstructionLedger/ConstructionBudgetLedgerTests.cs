/*
 * Drives the program's construction screens (budget, ledger, ledger list, construction list, join,
 * tying and picker dialogs, and the personal costs screen) against the test database, then checks
 * both their grids and the rows they save. Seed resets the two sample constructions and anything
 * joined from them and logs in person 1; almost every test calls it first, so the tests share
 * database rows and the static login, security and product-type settings, which several of them
 * change and restore in finally blocks. Screens are shown and their messages pumped with Pump,
 * while private members are reached by reflection through Call and Field. Message boxes and modal
 * dialogs are handled by WinForms timers from Answer, Press and Pick, which tick while the test
 * thread waits inside a modal loop. Helpers chain the screens in a user's order: budget, then
 * ledger, then approval or join.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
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
    /// <summary>
    /// Construction budget, ledger, list and join. The screens run under Xvfb and save to the
    /// test database; message boxes are answered from a timer.
    /// </summary>
    public class ConstructionBudgetLedgerTests
    {
        /// <summary>
        /// The two construction codes that Seed inserts: Constr1 with an order of 10,000,000 and
        /// Constr2 with 5,000,000, both of the current year, department 1 and person 1.
        /// </summary>
        internal const int Constr1 = 1000000101;
        internal const int Constr2 = 1000000102;

        #region helpers
        /// <summary>Two constructions of department 1 / person 1 and the expense masters.</summary>
        internal static void Seed()
        {
            // Runs before the deletes below, which clear only this class's constructions rather
            // than whole tables.
            TestDatabase.Initialize();
            // Only these tests' constructions, the ones joined from them and their rows are removed.
            const string Mine = "(1000000101, 1000000102)";
            // Subquery for combined constructions made from the sample ones, i.e. those whose
            // ConstructionLink row has a sample code as FluctuationCode; it also catches
            // 1000000100 left by the joined-price test.
            const string Joined = "(SELECT ConstructionCode FROM ConstructionLink WHERE FluctuationCode IN " + Mine + ")";
            // The links are removed only after both loops, so the Joined subquery can still find
            // the combined constructions while their rows are being deleted; deleting the links
            // first would leave those rows behind.
            foreach (string codes in new[] { Joined, Mine })
            {
                foreach (string table in new[] { "ConstructionBaseInfo", "ConstructionBaseInfoDetail", "ConstructionBudget",
                         "ConstructionBudgetDetail", "ConstructionLedger", "ConstructionLedgerDetail", "ConstructionLedgerExcute",
                         "CostDataOfPerson", "ProcessApproval" })
                {
                    // Each listed table is cleared by ConstructionCode; an IN over an empty
                    // subquery simply deletes nothing.
                    TestDatabase.Execute("DELETE FROM " + table + " WHERE ConstructionCode IN " + codes);
                }
            }
            // Links are removed whether a sample construction is the parent or the child, which
            // covers combined constructions and the tie made by the tying test.
            TestDatabase.Execute("DELETE FROM ConstructionLink WHERE ConstructionCode IN " + Mine + " OR FluctuationCode IN " + Mine);
            // Both rows start on 1 January of the current year; Constr1 ends five months later and
            // Constr2 three, so a construction combined from both ends on Constr1's end date.
            // Status flag 4 and the 1 codes for department, person, orderer and type are what the
            // list and join screens filter on here.
            TestDatabase.Execute("INSERT INTO ConstructionBaseInfo (ConstructionCode, ConstructionPeriod, ConstructionYear, ConstrDepCode,"
                + " ConstructionPersonCode, SalesDepCode, SalesPersonCode, ConstructionStatusFlg, ConstructionType, OrdersDecisionPrice,"
                + " ConstructionPeriodStart, ConstructionPeriodEnd, OrderersDivision, OrderersCode, EntryDate, UpdateDate) VALUES"
                + " (1000000101, 1, YEAR(CURDATE()), 1, 1, 1, 1, 4, 1, 10000000, MAKEDATE(YEAR(CURDATE()), 1), MAKEDATE(YEAR(CURDATE()), 1) + INTERVAL 5 MONTH, 1, 1, NOW(), NOW()),"
                + " (1000000102, 1, YEAR(CURDATE()), 1, 1, 1, 1, 4, 1, 5000000, MAKEDATE(YEAR(CURDATE()), 1), MAKEDATE(YEAR(CURDATE()), 1) + INTERVAL 3 MONTH, 1, 1, NOW(), NOW())");
            // The program writes every date; unset ones are the minimum date.
            ArrayList cols = new ArrayList();
            // Lists every date and datetime column of constructionbaseinfo in the current schema;
            // each result row is an object[] with the column name at index 0.
            new IOAllFreeSQL().ExecuteReader("SELECT column_name FROM information_schema.columns WHERE table_schema = DATABASE()"
                + " AND table_name = 'constructionbaseinfo' AND data_type IN ('date', 'datetime')", ref cols);
            // Builds one UPDATE that sets each such column to IFNULL(column, '0001-01-01'), e.g.
            // "ConstructionPeriodStart = IFNULL(ConstructionPeriodStart, '0001-01-01'), …"; the
            // list is never empty because the INSERT above sets date columns.
            TestDatabase.Execute("UPDATE ConstructionBaseInfo SET "
                + string.Join(", ", cols.Cast<object[]>().Select(c => string.Format("{0} = IFNULL({0}, '0001-01-01')", c[0]))));
            // Detail number 2 holds the construction name that the list, join and picker tests
            // look rows up by; number 4 holds an address text, and numbers 101 and 102 a
            // department text.
            TestDatabase.Execute("INSERT INTO ConstructionBaseInfoDetail (ConstructionCode, DetailNo, DetailString) VALUES"
                + " (1000000101, 2, '見本ビル新築工事'), (1000000101, 4, '東京都千代田区'),"
                + " (1000000102, 2, '見本倉庫改修工事'), (1000000102, 4, '東京都港区'),"
                + " (1000000101, 101, '工事部'), (1000000101, 102, '工事部'), (1000000102, 101, '工事部'), (1000000102, 102, '工事部')");
            // The INSERT leaves the entry and update dates out, so they are stamped afterwards for
            // both constructions.
            TestDatabase.Execute("UPDATE ConstructionBaseInfoDetail SET EntryDate = NOW(), UpdateDate = NOW() WHERE ConstructionCode IN " + Mine);
            // INSERT IGNORE keeps division 3 if it is already there; the tests that delete
            // division 3 get it back on the next Seed.
            TestDatabase.Execute("INSERT IGNORE INTO DivisionMaster (DivisionCode, NameCode, DisplayOrder, NameString) VALUES"
                + " (3, 1, 1, '営業経費'), (3, 2, 2, '部署経費'), (3, 3, 3, '会社経費')");
            // The department's period-1 expense rates are replaced on each run with 2, 3 and 5 %,
            // 10 % in all; on Constr1's 10,000,000 that gives 200,000, 300,000 and 500,000, the
            // figures the budget and ledger tests check.
            TestDatabase.Execute("DELETE FROM DepartmentExpensesMaster WHERE DepartmentCode = 1 AND ExpensesPeriod = 1");
            TestDatabase.Execute("INSERT INTO DepartmentExpensesMaster (DepartmentCode, ExpensesPeriod, NameCode, NameString, DisplayOrder, ExpensesRaito) VALUES"
                + " (1, 1, 1, '営業経費', 1, 2), (1, 1, 2, '部署経費', 2, 3), (1, 1, 3, '会社経費', 3, 5)");
            // Loads person 1 by primary key and makes it the logged-in user that the screens read;
            // tests that log in as someone else put the saved user back afterwards.
            var io = new IOMPersonInCharge();
            var person = new PersonInChargeMaster();
            io.SelectAction(io.CreatePrimarykeyString(1), ref person);
            CommonMotions.LoginUserData = person;
        }

        /// <summary>Lets the screen's own timers and delayed loading run.</summary>
        internal static void Pump(int ms)
        {
            // The test thread owns the message loop, so DoEvents every 20 ms is what lets form
            // timers, load handlers and queued messages run; Pump(1500) gives about 75 such
            // rounds.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>Answers every message box that opens while the returned timer runs.</summary>
        internal static Timer Answer(DialogResult answer)
        {
            // A WinForms timer ticks only while this thread pumps messages: during Pump or
            // DoEvents, or inside a modal loop such as a message box or ShowDialog. Disposing it
            // in a using block stops it.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Message boxes are recognised by the class name MessageBoxForm; the matches are
                // copied to a list because a click closes the box and changes OpenForms during the
                // loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // Takes the button whose DialogResult equals the answer, else the first
                    // button, so an OK-only error box answered with Yes is still closed.
                    Button button = box.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == answer)
                                    ?? box.Controls.OfType<Button>().First();
                    button.PerformClick();
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Invokes an instance method by name, private ones included, choosing the first method
        /// whose parameter count equals args.Length; parameter types are not compared, and a void
        /// method yields null. Exceptions from the method arrive wrapped in a
        /// TargetInvocationException.
        /// </summary>
        internal static object Call(object target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length);
            return info.Invoke(target, args);
        }

        /// <summary>
        /// Reads a non-public instance field declared on the object's runtime type; a wrong name
        /// gives a null FieldInfo and a NullReferenceException, and T must match the field's type
        /// or the cast throws.
        /// </summary>
        internal static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>
        /// Runs the query, asserts that it succeeded and returns only its first row as object[], or
        /// null when there is none.
        /// </summary>
        internal static object[] Row(string sql)
        {
            ArrayList rows = new ArrayList();
            Assert.True(new IOAllFreeSQL().ExecuteReader(sql, ref rows));
            return rows.Count == 0 ? null : (object[])rows[0];
        }
        #endregion

        /// <summary>
        /// Fills a budget line by hand, checks the totals it drives, saves, and reads the line back
        /// from a new screen.
        /// </summary>
        [Fact]
        public void BudgetRowsTotalsSaveAndReopen()
        {
            Seed();
            using (FrmConstructionBudget frm = new FrmConstructionBudget { ConstructionCode = Constr1 })
            {
                frm.Show();
                // Lets the budget screen finish its delayed loading before the grid is read.
                Pump(1500);
                DataGridViewEX dgv = Field<DataGridViewEX>(frm, "dgvAllDisplay");
                // The expense rows come from the department's rates: 2 % of 10,000,000.
                DataGridViewRow expense = dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[0].Value) == "1-1");
                Assert.Equal("200,000", expense.Cells[14].Value);

                // A self-construction line of 1,500,000 lowers the gross profit.
                DataGridViewRow title = dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[0].Value) == "4");
                // The current cell is set on the row just under title "4" before AddLineData, and
                // the test then reads the new line at that same index.
                dgv.CurrentCell = dgv.Rows[title.Index + 1].Cells[5];
                Call(frm, "AddLineData");
                DataGridViewRow line = dgv.Rows[title.Index + 1];
                line.Cells[5].Value = "基礎工事";
                line.Cells[14].Value = "1500000";
                // Runs the cell-validated handler directly, as leaving the cell would; it formats
                // the amount and fills the rate column with 1,500,000 / 10,000,000 = 15.00 %.
                Call(frm, "GridCellValidated", dgv, new DataGridViewCellEventArgs(14, line.Index));
                Assert.Equal("1,500,000", line.Cells[14].Value);
                Assert.Equal("15.00", line.Cells[15].Value);

                // Message boxes raised by the save are answered Yes, and the timer stops when the
                // using block ends.
                using (Answer(DialogResult.Yes))
                {
                    Assert.True((bool)Call(frm, "DataEntryProcess"));
                }
            }
            // Read after the screen is disposed, so this checks what was written; the line is
            // found by its text, saved as FirstString.
            object[] saved = Row("SELECT ExecutionAmount FROM ConstructionBudgetDetail WHERE ConstructionCode = 1000000101 AND FirstString = '基礎工事'");
            Assert.Equal(1500000.0, Convert.ToDouble(saved[0]));
            // Group 11 is the gross profit: 10,000,000 less the expenses of 1,000,000 less the new
            // line of 1,500,000 = 7,500,000.
            object[] profit = Row("SELECT ExecutionAmount FROM ConstructionBudgetDetail WHERE ConstructionCode = 1000000101 AND GroupCount = 11");
            Assert.Equal(7500000.0, Convert.ToDouble(profit[0]));

            // A fresh screen loads from the database, so the line must show again with its
            // formatted amount.
            using (FrmConstructionBudget frm = new FrmConstructionBudget { ConstructionCode = Constr1 })
            {
                frm.Show();
                Pump(1500);
                DataGridViewEX dgv = Field<DataGridViewEX>(frm, "dgvAllDisplay");
                Assert.Contains(dgv.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells[5].Value) == "基礎工事"
                                                                       && Convert.ToString(r.Cells[14].Value) == "1,500,000");
            }
        }

        /// <summary>Saves a budget for the construction through the budget screen.</summary>
        internal static void SaveBudget(int code)
        {
            // Saves whatever budget the screen builds for the construction by default; the ledger,
            // list and join tests need a saved budget first.
            using (FrmConstructionBudget frm = new FrmConstructionBudget { ConstructionCode = code })
            {
                frm.Show();
                Pump(1500);
                using (Answer(DialogResult.Yes))
                {
                    Assert.True((bool)Call(frm, "DataEntryProcess"));
                }
            }
        }

        /// <summary>
        /// The caller owns the returned screen and must dispose it.
        /// </summary>
        internal static FrmConstructionLedger OpenLedger(int code)
        {
            FrmConstructionLedger frm = new FrmConstructionLedger { ConstructionCode = code };
            frm.Show();
            Pump(1500);
            return frm;
        }

        /// <summary>
        /// Builds the ledger from a saved budget, saves it, and checks the saved head and payment
        /// rows and the screen built again from them.
        /// </summary>
        [Fact]
        public void LedgerBuiltFromBudgetSavesAndReopens()
        {
            Seed();
            SaveBudget(Constr1);
            using (FrmConstructionLedger frm = OpenLedger(Constr1))
            {
                DataGridViewEX dgv = Field<DataGridViewEX>(frm, "dgvAllDisplay");
                DataGridViewRow expense = dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[0].Value) == "1-1");
                // The ledger shows the expense amount in column 13, one to the left of the
                // budget's column 14.
                Assert.Equal("200,000", expense.Cells[13].Value);
                // The expense is booked in the first month of the works.
                Assert.Equal("200,000", expense.Cells[(int)FrmConstructionLedger.GridColumn.DspPayment].Value);
                using (Answer(DialogResult.Yes))
                {
                    // This screen's DataEntryProcess takes one bool argument, passed as false here
                    // and in SaveLedger.
                    Assert.True((bool)Call(frm, "DataEntryProcess", false));
                }
            }
            // The ledger head takes the construction's order price of 10,000,000.
            object[] head = Row("SELECT OrdersDecisionPrice FROM ConstructionLedger WHERE ConstructionCode = 1000000101");
            Assert.Equal(10000000.0, Convert.ToDouble(head[0]));
            // The group-1 payment rows are ordered by LineCount, so the first one belongs to the
            // first expense row.
            object[] paid = Row("SELECT PaymentAmount, TargetMonth FROM ConstructionLedgerExcute WHERE ConstructionCode = 1000000101 AND GroupCount = 1 ORDER BY LineCount");
            Assert.Equal(200000.0, Convert.ToDouble(paid[0]));

            using (FrmConstructionLedger frm = OpenLedger(Constr1))
            {
                DataGridViewEX dgv = Field<DataGridViewEX>(frm, "dgvAllDisplay");
                DataGridViewRow expense = dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[0].Value) == "1-1");
                Assert.Equal("200,000", expense.Cells[(int)FrmConstructionLedger.GridColumn.DspPayment].Value);
                // the labour groups 9 to 11 stand under one title again
                Assert.Single(dgv.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells[(int)FrmConstructionLedger.GridColumn.TitleName].Value) == "人　　件　　費");
                // The screen must be left enabled once it has loaded the saved ledger.
                Assert.True(frm.Enabled);
            }
        }

        /// <summary>
        /// Lists saved ledgers by period, department and person, and opens a ledger by
        /// double-clicking its row.
        /// </summary>
        [Fact]
        public void LedgerListShowsSavedLedgersAndOpensOne()
        {
            Seed();
            SaveBudget(Constr1);
            SaveLedger(Constr1);
            // With FirstStartFlg false the list starts from these presets: current period,
            // department 1 and person 1; only Constr1 has a ledger, so exactly one row is
            // expected.
            using (FrmLedgerList frm = new FrmLedgerList { FirstStartFlg = false, FirstStartPeriod = CommonMotions.GetPeriodYear(),
                                                           FirstStartDepartmentCode = 1, FirstStartPersonCode = 1 })
            {
                frm.Show();
                Pump(300);
                DataGridViewEX dgv = Field<DataGridViewEX>(frm, "dgvList");
                DataGridViewRow row = Assert.Single(dgv.Rows.Cast<DataGridViewRow>());
                // Column 1 holds the code as an int, column 2 the name and column 6 the formatted
                // order price.
                Assert.Equal(Constr1, row.Cells[1].Value);
                Assert.Equal("見本ビル新築工事", row.Cells[2].Value);
                Assert.Equal("10,000,000", row.Cells[6].Value);
                Assert.Equal(1, frm.NowPersonCode);

                // Double-clicking the row opens its ledger.
                Timer closer = new Timer { Interval = 300 };
                int opened = 0;
                closer.Tick += (s, e) =>
                {
                    FrmConstructionLedger ledger = Application.OpenForms.OfType<FrmConstructionLedger>().FirstOrDefault();
                    if (ledger == null) return;
                    opened = ledger.ConstructionCode;
                    closer.Stop();
                    ledger.Close();
                };
                closer.Start();
                // The assertion right after this call needs the timer to have fired while the
                // handler was still running, so it depends on the handler pumping messages while
                // the ledger is open.
                Call(frm, "dgvList_CellDoubleClick", dgv, new DataGridViewCellEventArgs(0, 0));
                Assert.Equal(Constr1, opened);
            }
            // The next period lists nothing.
            using (FrmLedgerList frm = new FrmLedgerList { FirstStartFlg = false, FirstStartPeriod = CommonMotions.GetPeriodYear() + 1,
                                                           FirstStartDepartmentCode = 1 })
            {
                frm.Show();
                Pump(300);
                Assert.Equal(0, Field<DataGridViewEX>(frm, "dgvList").RowCount);
            }
        }

        /// <summary>
        /// The ledger opened from the list must show one error and close when the expense divisions
        /// are gone.
        /// </summary>
        [Fact]
        public void LedgerWithoutExpensesClosesAfterItsMessage()
        {
            Seed();
            SaveBudget(Constr1);
            SaveLedger(Constr1);
            // 施工経費区分 (division 3) taken away: the ledger opened from the list shows its error and closes.
            TestDatabase.Execute("DELETE FROM DivisionMaster WHERE DivisionCode = 3");
            using (FrmLedgerList frm = new FrmLedgerList { FirstStartFlg = false, FirstStartPeriod = CommonMotions.GetPeriodYear(),
                                                           FirstStartDepartmentCode = 1, FirstStartPersonCode = 1 })
            {
                frm.Show();
                Pump(300);
                // A ledger still open 10 s on is closed here, so the test ends and names it.
                DateTime limit = DateTime.Now.AddSeconds(10);
                // Expects exactly one message, titled エラー表示, answered OK while the double-click
                // runs; the lambda returns false before the limit and afterwards enables the form,
                // closes it and returns true.
                Assert.Equal(new[] { "エラー表示" }, ApprovalUi.Answer(() => Call(frm, "dgvList_CellDoubleClick", Field<DataGridViewEX>(frm, "dgvList"),
                    new DataGridViewCellEventArgs(0, 0)), DialogResult.OK, f =>
                    {
                        if (DateTime.Now < limit) return false;
                        f.Enabled = true;
                        f.Close();
                        return true;
                    }));
            }
        }

        /// <summary>
        /// Opens the construction list from the queued process and checks that a double-click
        /// queues the construction screen with the chosen code.
        /// </summary>
        [Fact]
        public void ConstructionListShowsThePeriodAndHandsTheChosenCodeOn()
        {
            Seed();
            // ProcControlPara is static, so it is cleared to make the Last() below see only what
            // this test queues.
            ClsExcute.ProcControlPara.Clear();
            // Registers the list as the running process and adds the construction screen's process
            // number to its parameters, as the process to hand the choice on to.
            int point = ClsExcute.NextProcess((int)ClsExcute.ProcessExecuteNo.ConstructionList);
            ClsExcute.ProcControlPara[point].IntExecParameter.Add((int)ClsExcute.ProcessExecuteNo.ConstructionBaseInfo);
            using (FrmConstructionList frm = new FrmConstructionList { ExecuteFlg = (int)ClsExcute.ProcessExecuteNo.ConstructionBaseInfo })
            {
                frm.Show();
                Pump(1500);
                DataGridViewEX dgv = Field<DataGridViewEX>(frm, "dgvMaster");
                // In this grid column 5 holds the construction name; both sample constructions
                // must be listed.
                DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[5].Value) == "見本ビル新築工事");
                Assert.Contains(dgv.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells[5].Value) == "見本倉庫改修工事");
                dgv.CurrentCell = row.Cells[5];
                Call(frm, "dgvMaster_CellDoubleClick", dgv, new DataGridViewCellEventArgs(5, row.Index));
            }
            // The construction screen is queued with the chosen construction.
            ProcessParameter next = ClsExcute.ProcControlPara.Last();
            Assert.Equal((int)ClsExcute.ProcessExecuteNo.ConstructionBaseInfo, next.ProcNo);
            Assert.Equal(Constr1, next.IntExecParameter[0]);
            // Cleared again so later tests do not find this entry.
            ClsExcute.ProcControlPara.Clear();
        }

        /// <summary>Clicks a named button of the first open form of type T from a timer.</summary>
        internal static Timer Press<T>(string button) where T : Form
        {
            // Waits every 300 ms until a form of type T is open, stops itself so the click happens
            // only once, and then clicks the named button; Find searches nested controls, and [0]
            // throws if there is no such button.
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (form == null) return;
                timer.Stop();
                ((Button)form.Controls.Find(button, true)[0]).PerformClick();
            };
            timer.Start();
            return timer;
        }

        /// <summary>Joins the two constructions on 工事結合 as a user does; the product type (0) and the login are the caller's.</summary>
        internal static void Join()
        {
            // Picking department 1 and person 1 loads the grid; rows 0 and 1 are then expected to
            // be the two sample constructions.
            using (FrmConstructionJoin frm = new FrmConstructionJoin())
            {
                frm.Show();
                Pump(300);
                Field<ComboBox>(frm, "cmbDepartment").SelectedValue = 1;
                Field<ComboBox>(frm, "cmbConstructionPerson").SelectedValue = 1;
                // The search button is enabled once both selections are made.
                Assert.True(Field<Button>(frm, "btnSerchWork").Enabled);
                DataGridViewEX dgv = Field<DataGridViewEX>(frm, "dgvMaster");
                foreach (int i in new[] { 0, 1 })
                {
                    // Column 5 is the check box column; the value-changed handler is then called
                    // with the same column and row.
                    dgv.CurrentCell = dgv.Rows[i].Cells[5];
                    dgv.Rows[i].Cells[5].Value = true;
                    Call(frm, "dgvMaster_CellValueChanged", dgv, new DataGridViewCellEventArgs(5, i));
                }
                // The name of the new construction is taken from the first checked one.
                using (Press<FrmJoinSelect>("btnOK"))
                {
                    Call(frm, "NewOrdererCreate");
                }
                Assert.Equal("見本ビル新築工事", Field<string>(frm, "m_ConstructionName"));
                // DataCheck must pass before JoinData is called; JoinData's message boxes are
                // answered OK.
                Assert.True((bool)Call(frm, "DataCheck"));
                using (Answer(DialogResult.OK))
                {
                    Assert.True((bool)Call(frm, "JoinData"));
                }
            }
        }

        /// <summary>
        /// Joins two constructions under product type 0 and checks the combined construction, its
        /// links and its ledger.
        /// </summary>
        [Fact]
        public void JoiningTwoConstructionsCreatesTheCombinedOne()
        {
            Seed();
            SeedForJoin();
            // Under type 0 the 人件費 lines come from period 16: the yearly rollover has set it, and both constructions are of it.
            TestDatabase.Execute("UPDATE SystemMaster SET BusinessPeriod = 16");
            TestDatabase.Execute("UPDATE ConstructionBaseInfo SET ConstructionPeriod = 16 WHERE ConstructionCode IN (1000000101, 1000000102)");
            CommonMotions.SetSystemMaster();
            // a user whose range is all departments picks both the department and the person
            SecurityMaster before = CommonMotions.LoginUserSecurity;
            // Uses the first entry of SecurityRangeList as the range, the one with which both
            // pickers must show.
            CommonMotions.LoginUserSecurity = new SecurityMaster { SecRange = CommonDefine.SecurityRangeList[0].Key };
            using (FrmConstructionJoin all = new FrmConstructionJoin())
            {
                all.Show();
                Assert.True(Field<ComboBox>(all, "cmbDepartment").Visible && Field<ComboBox>(all, "cmbConstructionPerson").Visible);
            }
            // 工事結合 is shown for product type 0 only. Person 1 logs in with security 1, which is general
            // affairs, so nothing is preselected: the list loads when the department and the person are picked.
            int productType = ProductDefine.ProductType;
            ProductDefine.ProductType = 0;
            SecurityMaster security = new SecurityMaster();
            // Loads the security of person 1's SecCode and makes it the login security for the
            // steps below.
            new IOMSecurity().SelectAction(new IOMSecurity().CreatePrimarykeyString(CommonMotions.LoginUserData.SecCode), ref security);
            CommonMotions.LoginUserSecurity = security;
            try
            {
                // The second construction's budget was made by person 2, with a 担当者給与 line of 1,062,500 (21.25 % of
                // its 5,000,000); then it was handed to person 1 on 工事情報入力, joined, and its budget approved.
                TestDatabase.Execute("UPDATE ConstructionBaseInfo SET ConstructionPersonCode = 2 WHERE ConstructionCode = 1000000102");
                SaveBudget(Constr1);
                SaveBudget(Constr2);
                // Group 14 of Constr2's budget is set to 1,062,500 at 21.25 %, i.e. 1,062,500 /
                // 5,000,000.
                TestDatabase.Execute("UPDATE ConstructionBudgetDetail SET ExecutionAmount = 1062500, AmountConfigRate = 21.25 WHERE ConstructionCode = 1000000102 AND GroupCount = 14");
                TestDatabase.Execute("UPDATE ConstructionBaseInfo SET ConstructionPersonCode = 1 WHERE ConstructionCode = 1000000102");
                // Constr1 is approved before the join and Constr2 after it.
                ApproveBudget(Constr1);
                Join();
                ApproveBudget(Constr2);
            }
            finally
            {
                ProductDefine.ProductType = productType;
                CommonMotions.LoginUserSecurity = before;
                // The period goes back to 1 and the system master is reloaded, so other tests see
                // period 1 again.
                TestDatabase.Execute("UPDATE SystemMaster SET BusinessPeriod = 1");
                CommonMotions.SetSystemMaster();
            }
            // The combined construction is found through its link from Constr1, together with its
            // JoinFlg and its detail-2 name.
            object[] joined = Row("SELECT A.ConstructionCode, A.JoinFlg, B.DetailString FROM ConstructionBaseInfo A"
                + " INNER JOIN ConstructionBaseInfoDetail B ON B.ConstructionCode = A.ConstructionCode AND B.DetailNo = 2"
                + " WHERE A.ConstructionCode IN (SELECT ConstructionCode FROM ConstructionLink WHERE FluctuationCode = 1000000101)");
            Assert.Equal(1, Convert.ToInt32(joined[1]));
            Assert.Equal("見本ビル新築工事", joined[2]);
            int code = Convert.ToInt32(joined[0]);
            // Two links point from the combined construction, one to each sample construction.
            Assert.Equal(2, Convert.ToInt32(Row("SELECT COUNT(*) FROM ConstructionLink WHERE ConstructionCode = " + code)[0]));
            // ClsChangeLedgerData makes the combined construction's ledger through the ledger screen.
            Assert.NotNull(Row("SELECT * FROM ConstructionLedger WHERE ConstructionCode = " + code));
            // Both sample constructions are marked JoinFlg 2 after the join.
            Assert.Equal(2, Convert.ToInt32(Row("SELECT COUNT(*) FROM ConstructionBaseInfo WHERE JoinFlg = 2 AND ConstructionCode IN (1000000101, 1000000102)")[0]));
            // The combined works run over both periods: Jan to June.
            Assert.Equal(Row("SELECT ConstructionPeriodEnd FROM ConstructionBaseInfo WHERE ConstructionCode = 1000000101")[0],
                         Row("SELECT ConstructionPeriodEnd FROM ConstructionBaseInfo WHERE ConstructionCode = " + code)[0]);
            // Person 2's 担当者給与 line, new to the combined ledger, has its share of the combined order: 1,062,500 of 15,000,000.
            Assert.Equal(7.08, Convert.ToDouble(Row("SELECT AmountConfigRate FROM ConstructionLedgerDetail WHERE GroupCount = 11 AND CompanyCode = 2 AND ConstructionCode = " + code)[0]));
        }

        /// <summary>The orderer that the join compares and the 発注者 detail that a budget's approval request needs.</summary>
        internal static void SeedForJoin()
        {
            // Orderer 1 is the OrderersCode that Seed gives both constructions.
            TestDatabase.Execute("INSERT IGNORE INTO OrderersMaster (OrderCotegory, OrderersCode, OrderersName1, OrderersName2) VALUES (1, 1, '見本不動産', '株式会社')");
            // Only rows without dates are stamped, so orderer rows that already exist keep theirs.
            TestDatabase.Execute("UPDATE OrderersMaster SET EntryDate = NOW(), UpdateDate = NOW() WHERE EntryDate IS NULL");
            // Detail number 1 carries the orderer name for both constructions; Seed deletes all
            // their details, so re-running adds no duplicates.
            TestDatabase.Execute("INSERT INTO ConstructionBaseInfoDetail (ConstructionCode, DetailNo, DetailString, EntryDate, UpdateDate) VALUES"
                + " (1000000101, 1, '見本不動産', NOW(), NOW()), (1000000102, 1, '見本不動産', NOW(), NOW())");
            // Sets up person 2 through ApprovalUi with a display name.
            ApprovalUi.Person(2, "承認　太郎");
        }

        /// <summary>Person 1 requests the budget's approval and person 2, the only one on the route, approves it.</summary>
        internal static void ApproveBudget(int code)
        {
            // The login user and security are saved here and restored at the end, since both
            // people log in in turn.
            PersonInChargeMaster user = CommonMotions.LoginUserData;
            SecurityMaster security = CommonMotions.LoginUserSecurity;
            // Sets up approval route 3 with person 2 on it.
            ApprovalUi.Route(3, 2);
            // Person 1 files the request first; only then can person 2 approve it.
            foreach (int person in new[] { 1, 2 })
            {
                ApprovalUi.Login(person);
                // Approval code 3 is also the code the joined-price test writes into
                // ProcessApproval.
                using (FrmApprovalScreen frm = new FrmApprovalScreen { ConstructionCode = code, ApprovalCode = 3, OrderNo = CommonDefine.s_Default_OrderNo })
                {
                    frm.Show();
                    Application.DoEvents();
                    // A date one week ahead, in the current culture's short date format.
                    ApprovalUi.Get<TextBox>(frm, "txtHoppesDate").Text = DateTime.Today.AddDays(7).ToShortDateString();
                    // Person 1 presses the request button and person 2 the approval button;
                    // ApprovalUi handles the message boxes.
                    ApprovalUi.Answer(() => ApprovalUi.Click(frm, person == 1 ? "btnPetition_Click" : "btnApproval_Click"));
                }
            }
            // The route is deleted afterwards so it does not carry over to other tests.
            TestDatabase.Execute("DELETE FROM ApprovalMaster WHERE ApprovalCode = 3 AND DepartmentCode = 1");
            CommonMotions.LoginUserData = user;
            CommonMotions.LoginUserSecurity = security;
        }

        /// <summary>
        /// Joins two approved budgets with outsourced lines under type 0 and checks the combined
        /// ledger's lines and totals.
        /// </summary>
        [Fact]
        public void ConstructionsWithApprovedBudgetsAreJoinedUnderProductTypeZero()
        {
            Seed();
            SeedForJoin();
            int productType = ProductDefine.ProductType;
            SecurityMaster before = CommonMotions.LoginUserSecurity;
            ProductDefine.ProductType = 0;
            try
            {
                foreach (int code in new[] { Constr1, Constr2 })
                {
                    // Each budget is saved by the screen first; its outsourced lines are then
                    // inserted straight into group 2 with line numbers 5 and 6.
                    SaveBudget(code);
                    // 外注 lines of 500,000 and 200,000 on the first budget, 300,000 on the second
                    TestDatabase.Execute("INSERT INTO ConstructionBudgetDetail (ConstructionCode, GroupCount, LineCount, FirstString, ExecutionAmount, EntryDate, UpdateDate) VALUES"
                        + (code == Constr1 ? " (1000000101, 2, 5, '基礎工事', 500000, NOW(), NOW()), (1000000101, 2, 6, '内装工事', 200000, NOW(), NOW())"
                                           : " (1000000102, 2, 5, '屋根工事', 300000, NOW(), NOW())"));
                    ApproveBudget(code);
                }
                // Period 1 under type 0 takes the old expenses: 一般管理費 8 % of 10,000,000.
                Assert.Equal(800000.0, Convert.ToDouble(Row("SELECT ExecutionAmount FROM ConstructionBudgetDetail WHERE ConstructionCode = 1000000101 AND GroupCount = 1 AND ComponentCode = 1")[0]));
                // Logs person 1 back in for the join, as ApproveBudget last logged in person 2.
                ApprovalUi.Login(1);
                Join();
                // The combined order is 15,000,000; its gross profit is that less the expenses (16 %, 2,400,000) and the 外注 lines (1,000,000).
                using (FrmConstructionLedger frm = OpenLedger(Convert.ToInt32(Row("SELECT ConstructionCode FROM ConstructionLink WHERE FluctuationCode = 1000000101")[0])))
                {
                    // Column 4 holds the group number; the single group-12 row shows 15,000,000 −
                    // 2,400,000 − 1,000,000 = 11,600,000.
                    Assert.Equal(new[] { "11,600,000" }, Field<DataGridViewEX>(frm, "dgvAllDisplay").Rows.Cast<DataGridViewRow>()
                        .Where(r => Convert.ToInt32(r.Cells[4].Value) == 12).Select(r => Convert.ToString(r.Cells[13].Value)));
                }
            }
            finally
            {
                ProductDefine.ProductType = productType;
                CommonMotions.LoginUserSecurity = before;
            }
            // The combined construction has no budget: its ledger takes the three old expense rows itself.
            const string Combined = " AND ConstructionCode = (SELECT ConstructionCode FROM ConstructionLink WHERE FluctuationCode = 1000000101)";
            // Three group-1 rows, one for each old expense.
            Assert.Equal(3L, Convert.ToInt64(Row("SELECT COUNT(*) FROM ConstructionLedgerDetail WHERE GroupCount = 1" + Combined)[0]));
            // The joined constructions' 経費 rows went with their ledgers; the combined ledger's stand in for them.
            Assert.Equal(0L, Convert.ToInt64(Row("SELECT COUNT(*) FROM ConstrLedgerExpenses WHERE ConstructionCode IN (1000000101, 1000000102)")[0]));
            Assert.Equal(3L, Convert.ToInt64(Row("SELECT COUNT(*) FROM ConstrLedgerExpenses WHERE 1 = 1" + Combined)[0]));
            // Each joined construction's lines keep their amounts under its title row, and the saved gross profit counts them.
            ArrayList lines = new ArrayList();
            // Group 2 lines of the combined ledger, in LineCount order, joined with spaces for
            // comparison.
            new IOAllFreeSQL().ExecuteReader("SELECT SourceCode, JoinTitleFlg, FirstString, ExecutionAmount FROM ConstructionLedgerDetail WHERE GroupCount = 2" + Combined + " ORDER BY LineCount", ref lines);
            // Each construction gets a title row (JoinTitleFlg 1, amount 0) followed by its own
            // lines with their amounts.
            Assert.Equal(new[] { "1000000101 1 見本ビル新築工事 0", "1000000101 0 基礎工事 500000", "1000000101 0 内装工事 200000",
                                 "1000000102 1 見本倉庫改修工事 0", "1000000102 0 屋根工事 300000" }, lines.Cast<object[]>().Select(r => string.Join(" ", r)));
            Assert.Equal(11600000.0, Convert.ToDouble(Row("SELECT ExecutionAmount FROM ConstructionLedgerDetail WHERE GroupCount = 12" + Combined)[0]));
            // Each construction's 外注 line has its share of the combined order, 500,000 and 300,000 of 15,000,000.
            Assert.Equal(new[] { 3.33, 2.0 }, new[] { "基礎工事", "屋根工事" }.Select(s => Convert.ToDouble(Row("SELECT AmountConfigRate FROM ConstructionLedgerDetail WHERE FirstString = '" + s + "'" + Combined)[0])));
        }

        /// <summary>Picks the grid row whose cell shows the text and presses the select button.</summary>
        internal static Timer Pick<T>(string grid, int column, object value) where T : Form
        {
            // Waits for a form of type T, selects the first row whose cell equals value and
            // presses btnSelect. object.Equals compares boxed values, so value must be of the
            // cell's runtime type (an int code, for example), and First throws if no row matches.
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (form == null) return;
                timer.Stop();
                DataGridView dgv = Field<DataGridView>(form, grid);
                DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().First(r => Equals(r.Cells[column].Value, value));
                dgv.CurrentCell = row.Cells[column];
                ((Button)form.Controls.Find("btnSelect", true)[0]).PerformClick();
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// The tying dialog offers a parent and its tied construction, and takes an untied
        /// construction without asking.
        /// </summary>
        [Fact]
        public void TyingDialogOffersTheParentAndItsTiedConstruction()
        {
            Seed();
            // Constr2 is flagged as tied and linked as a child of Constr1 with LinkType 0.
            TestDatabase.Execute("UPDATE ConstructionBaseInfo SET TyingFlg = 2 WHERE ConstructionCode = 1000000102");
            TestDatabase.Execute("INSERT INTO ConstructionLink (ConstructionCode, FluctuationCode, LinkType, EntryDate, UpdateDate) VALUES (1000000101, 1000000102, 0, NOW(), NOW())");
            ClsProcessExist.ConstructionCode = Constr2;
            // ShowDialog blocks until Pick selects Constr1 in column 1, which the dialog then
            // returns.
            using (FrmTyingConstrDiag diag = new FrmTyingConstrDiag { ParentAdd = true, ConstructionCode = Constr2 })
            using (Pick<FrmTyingConstrDiag>("dgvMaster", 1, Constr1))
            {
                diag.ShowDialog();
                Assert.Equal(DialogResult.OK, diag.EndButton);
                Assert.Equal(Constr1, diag.ConstructionCode);
            }
            // A construction tied to nothing is taken as it is, without asking.
            ClsProcessExist.ConstructionCode = Constr1;
            // Every ConstructionLink row is deleted, not only this test's.
            TestDatabase.Execute("DELETE FROM ConstructionLink");
            using (FrmTyingConstrDiag diag = new FrmTyingConstrDiag { ParentAdd = true, ConstructionCode = Constr1 })
            {
                // No Pick timer here: the dialog must close with OK by itself and keep Constr1.
                diag.ShowDialog();
                Assert.Equal(DialogResult.OK, diag.EndButton);
                Assert.Equal(Constr1, diag.ConstructionCode);
            }
        }

        /// <summary>
        /// The construction picker returns the code and name of the chosen row.
        /// </summary>
        [Fact]
        public void ConstructionPickerReturnsTheChosenConstruction()
        {
            Seed();
            // The picker offers the person's constructions whose ledger is still open.
            SaveBudget(Constr2);
            SaveLedger(Constr2);
            using (FrmConstructionDiag diag = new FrmConstructionDiag { PersonCode = 1, ProcessNo = 14, SelectType = 1, PersonCharge = 2 })
            using (Pick<FrmConstructionDiag>("dgvMaster", 2, "見本倉庫改修工事"))
            {
                diag.ShowDialog();
                Assert.Equal(DialogResult.OK, diag.EndButton);
                Assert.Equal(Constr2, diag.ConstructionCode);
                Assert.Equal("見本倉庫改修工事", diag.ConstructionName);
            }
        }

        [Fact]
        public void ExpenseRateChangeReachesTheBudget()
        {
            Seed();
            using (FrmConstructionBudget frm = new FrmConstructionBudget { ConstructionCode = Constr1 })
            {
                frm.Show();
                Pump(1500);
                // The sales expense goes from 2 % to 4 % of the 10,000,000 order in the dialog.
                Timer editor = new Timer { Interval = 300 };
                editor.Tick += (s, e) =>
                {
                    FrmChangeExpenses dialog = Application.OpenForms.OfType<FrmChangeExpenses>().FirstOrDefault();
                    if (dialog == null) return;
                    editor.Stop();
                    DataGridView grid = Field<DataGridView>(dialog, "dgvMaster");
                    grid.CurrentCell = grid.Rows[0].Cells[3];
                    grid.Rows[0].Cells[3].Value = "4";
                    Assert.Equal("400,000", grid.Rows[0].Cells[4].Value);
                    ((Button)dialog.Controls.Find("btnExecProc1", true)[0]).PerformClick();
                };
                editor.Start();
                // Opens the expense dialog modally and returns once the timer has pressed its OK;
                // the timer is then disposed.
                Call(frm, "DspChangeExpens");
                editor.Dispose();
                DataGridViewEX dgv = Field<DataGridViewEX>(frm, "dgvAllDisplay");
                DataGridViewRow expense = dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[0].Value) == "1-1");
                // The expense row's name carries the new rate with two decimals.
                Assert.Equal("営業経費(4.00%)", expense.Cells[5].Value);
                Assert.Equal("400,000", expense.Cells[14].Value);
                using (Answer(DialogResult.Yes))
                {
                    Assert.True((bool)Call(frm, "DataEntryProcess"));
                }
            }
            object[] saved = Row("SELECT ExecutionAmount, AmountConfigRate FROM ConstructionBudgetDetail WHERE ConstructionCode = 1000000101 AND GroupCount = 1 AND ComponentCode = 1");
            Assert.Equal(400000.0, Convert.ToDouble(saved[0]));
            // The rate is saved as 4 alongside the amount of 400,000.
            Assert.Equal(4.0, Convert.ToDouble(saved[1]));
            // The profit rows follow the new expenses: 10,000,000 - (400,000 + 300,000 + 500,000).
            object[] profits = Row("SELECT (SELECT ExecutionAmount FROM ConstructionBudgetDetail WHERE ConstructionCode = 1000000101 AND GroupCount = 11),"
                + " (SELECT ExecutionAmount FROM ConstructionBudgetDetail WHERE ConstructionCode = 1000000101 AND GroupCount = 15)");
            // Groups 11 and 15 both hold 10,000,000 − (400,000 + 300,000 + 500,000) = 8,800,000.
            Assert.Equal(8800000.0, Convert.ToDouble(profits[0]));
            Assert.Equal(8800000.0, Convert.ToDouble(profits[1]));
        }

        /// <summary>
        /// A non-numeric amount makes the save return false, and no budget head is written.
        /// </summary>
        [Fact]
        public void BudgetWithANonNumericAmountIsNotSaved()
        {
            Seed();
            using (FrmConstructionBudget frm = new FrmConstructionBudget { ConstructionCode = Constr1 })
            {
                frm.Show();
                Pump(1500);
                DataGridViewEX dgv = Field<DataGridViewEX>(frm, "dgvAllDisplay");
                DataGridViewRow expense = dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[0].Value) == "1-1");
                // Typed straight into the amount cell, without the validated handler.
                expense.Cells[14].Value = "abc";
                using (Answer(DialogResult.OK))
                {
                    // The error message is answered OK.
                    Assert.False((bool)Call(frm, "DataEntryProcess"));
                }
            }
            // Seed deleted any earlier budget, so no row at all means nothing was saved.
            Assert.Null(Row("SELECT * FROM ConstructionBudget WHERE ConstructionCode = 1000000101"));
        }

        [Fact]
        public void CostsRowWithContentButNoPriceIsRefused()
        {
            Seed();
            // Opens the costs screen for Constr1, person 1 and department 1 with InitSetFlag set.
            using (FrmTAndPCosts frm = new FrmTAndPCosts { ConstructionCode = Constr1, PersonCode = 1, InitSetFlag = true, DepartmentCode = 1 })
            {
                frm.Show();
                Pump(500);
                DataGridViewEX dgv = Field<DataGridViewEX>(frm, "dgvPage2");
                // Row 3 gets content in column 4 and column 8 set to 0, while its price column 10
                // stays empty.
                dgv.Rows[3].Cells[4].Value = "資材購入";
                dgv.Rows[3].Cells[8].Value = 0;
                using (Answer(DialogResult.OK))
                {
                    Assert.False((bool)Call(frm, "DataEntryProcess"));
                }
                // The price cell of the faulty row is marked.
                Assert.NotEqual(dgv.Rows[2].Cells[10].Style.BackColor, dgv.Rows[3].Cells[10].Style.BackColor);
            }
            // Nothing is saved for person 1 on Constr1.
            Assert.Null(Row("SELECT * FROM CostDataOfPerson WHERE PersonCode = 1 AND ConstructionCode = 1000000101"));
        }

        [Fact]
        public void PastMonthsOfCostsAreReadOnly()
        {
            Seed();
            // No ConstructionCode is given here.
            using (FrmTAndPCosts frm = new FrmTAndPCosts { PersonCode = 1, InitSetFlag = true, DepartmentCode = 1 })
            {
                frm.Show();
                Pump(500);
                DataGridViewEX dgv = Field<DataGridViewEX>(frm, "dgvPage1");
                Assert.False(dgv.ReadOnly);
                // Selecting index 2 of comboBox1 is expected to make the day grid read-only; Pump
                // lets the change handler run.
                Field<ComboBox>(frm, "comboBox1").SelectedIndex = 2;
                Pump(100);
                Assert.True(dgv.ReadOnly);
            }
        }

        /// <summary>
        /// The join must refuse to check a second construction with another orderer.
        /// </summary>
        [Fact]
        public void JoinRefusesAConstructionOfAnotherOrderer()
        {
            Seed();
            TestDatabase.Execute("INSERT IGNORE INTO OrderersMaster (OrderCotegory, OrderersCode, OrderersName1) VALUES (1, 1, '見本不動産'), (1, 2, '見本商事')");
            TestDatabase.Execute("UPDATE OrderersMaster SET EntryDate = NOW(), UpdateDate = NOW() WHERE EntryDate IS NULL");
            // Constr2 is given orderer 2, unlike Constr1.
            TestDatabase.Execute("UPDATE ConstructionBaseInfo SET OrderersCode = 2 WHERE ConstructionCode = 1000000102");
            using (FrmConstructionJoin frm = new FrmConstructionJoin())
            {
                frm.Show();
                Pump(300);
                DataGridViewEX dgv = Field<DataGridViewEX>(frm, "dgvMaster");
                using (Answer(DialogResult.OK))
                {
                    // Checks every row whose check cell holds a value; messages raised on the way
                    // are answered OK.
                    foreach (DataGridViewRow row in dgv.Rows.Cast<DataGridViewRow>().Where(r => r.Cells[5].Value != null).ToList())
                    {
                        dgv.CurrentCell = row.Cells[5];
                        row.Cells[5].Value = true;
                        Call(frm, "dgvMaster_CellValueChanged", dgv, new DataGridViewCellEventArgs(5, row.Index));
                    }
                }
                // Only the first checked construction stays checked.
                Assert.Equal(1, dgv.Rows.Cast<DataGridViewRow>().Count(r => true.Equals(r.Cells[5].Value)));
            }
        }

        [Fact]
        public void JoinedConstructionNeedsAName()
        {
            // Pressing OK with no name shows a message, answered OK; the dialog must stay open
            // with a Cancel result.
            using (FrmJoinSelect frm = new FrmJoinSelect())
            {
                frm.Show();
                using (Answer(DialogResult.OK))
                {
                    ((Button)frm.Controls.Find("btnOK", true)[0]).PerformClick();
                }
                Assert.Equal(DialogResult.Cancel, frm.Result);
                Assert.True(frm.Visible);
            }
        }

        [Fact]
        public void CostsTypesPostToLedgerGroupsThreeToEight()
        {
            // Cost types 1 to 6 map to ledger groups 3 to 8 (type + 2), while 0 and 7 map to 0.
            Assert.Equal(new[] { 0, 3, 4, 5, 6, 7, 8, 0 }, Enumerable.Range(0, 8).Select(ClsChangeLedgerData.GetConstructionLedgerGroupNo));
            // The ledger's month columns start right after its fixed columns.
            Assert.Equal((int)FrmConstructionLedger.GridColumn.DspPayment, ClsChangeLedgerData.GetLedgerColumnCount());
        }

        /// <summary>
        /// Opens the ledger of a construction that already has a budget, saves it with Yes answers,
        /// and disposes it.
        /// </summary>
        internal static void SaveLedger(int code)
        {
            using (FrmConstructionLedger frm = OpenLedger(code))
            using (Answer(DialogResult.Yes))
            {
                Assert.True((bool)Call(frm, "DataEntryProcess", false));
            }
        }

        /// <summary>
        /// A cost entered on the costs screen opened from the ledger is saved and then shown in and
        /// posted to the ledger.
        /// </summary>
        [Fact]
        public void TransportCostEnteredFromTheLedgerIsPostedToIt()
        {
            Seed();
            SaveBudget(Constr1);
            SaveLedger(Constr1);
            // Year and month of today, compared later with the saved TargetMonth and with
            // DATE_FORMAT '%Y/%m'.
            string month = DateTime.Today.ToString("yyyy/MM");
            using (FrmConstructionLedger ledger = OpenLedger(Constr1))
            {
                // The costs screen opens from the ledger's menu as its sub screen.
                Call(ledger, "ProcessExecute_TAndPCosts", null, EventArgs.Empty);
                Pump(500);
                FrmTAndPCosts frm = (FrmTAndPCosts)ClsExcute.SubFormHandleList[(int)ClsExcute.ProcIndex.TAndPCosts].SubFormHandle;
                DataGridViewEX dgv = Field<DataGridViewEX>(frm, "dgvPage1");
                // The day grid has one row per day of the current month.
                Assert.Equal(DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month), dgv.RowCount);
                DataGridViewRow day1 = dgv.Rows[0];
                // Column 2 holds the construction code, 4 the content and 10 the amount.
                day1.Cells[2].Value = Constr1;
                day1.Cells[4].Value = "高速代";
                day1.Cells[10].Value = "12000";
                // A click on column 6, the cash button, then validation of the amount cell.
                Call(frm, "dgvPage_CellClick", dgv, new DataGridViewCellEventArgs(6, 0));
                Call(frm, "dgvPage_CellValidated", dgv, new DataGridViewCellEventArgs(10, 0));
                // The cash button sets the payment type and the cash total of the tab.
                Assert.Equal(1, day1.Cells[8].Value);
                Assert.Equal("12,000", Field<Label[,]>(frm, "m_label_TabTotal")[0, 1].Text);
                using (Answer(DialogResult.Yes))
                {
                    Assert.True((bool)Call(frm, "DataEntryProcess"));
                }
                // Closing the sub screen makes the ledger read its data again.
                frm.Close();
                // The ledger is read again and shows the cost in its month.
                DataGridViewEX grid = Field<DataGridViewEX>(ledger, "dgvAllDisplay");
                // The month column is found by its header text, year and month in yyyy年MM月 form.
                int column = grid.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == DateTime.Today.ToString("yyyy年MM月")).Index;
                // Column 4 is the group number; the 12,000 shows in a group-3 row.
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => Convert.ToInt32(r.Cells[4].Value) == 3 && Convert.ToString(r.Cells[column].Value) == "12,000");
            }
            object[] cost = Row("SELECT EntryPrice, PaymentType, DataType, TargetMonth FROM CostDataOfPerson WHERE PersonCode = 1 AND ConstructionCode = 1000000101");
            Assert.Equal(12000, Convert.ToInt32(cost[0]));
            Assert.Equal(1, Convert.ToInt32(cost[1]));
            Assert.Equal(month, Convert.ToString(cost[3]));
            // Transport (data type 1) is posted to ledger group 3 in that month.
            object[] posted = Row("SELECT PaymentAmount FROM ConstructionLedgerExcute WHERE ConstructionCode = 1000000101 AND GroupCount = 3"
                + " AND DATE_FORMAT(TargetMonth, '%Y/%m') = '" + month + "'");
            Assert.Equal(12000.0, Convert.ToDouble(posted[0]));
        }

        /// <summary>
        /// A combined construction's total counts each construction once and leaves out
        /// integrations that are not approved.
        /// </summary>
        [Fact]
        public void JoinedPriceCountsEachConstructionOnceAndOnlyApprovedIntegrations()
        {
            Seed();
            // 1000000100 is joined from the first construction, which has integrated the second (approved) and 1000000103 (not approved).
            TestDatabase.Execute("DELETE FROM ConstructionBaseInfo WHERE ConstructionCode = 1000000103");
            TestDatabase.Execute("INSERT INTO ConstructionBaseInfo (ConstructionCode, OrdersDecisionPrice) VALUES (1000000103, 2000000)");
            // 1000000100 is joined from Constr1 (LinkType 1); Constr1 has integrated Constr2 and
            // 1000000103 (LinkType 0); Seed clears these links on the next run through Constr1.
            TestDatabase.Execute("INSERT INTO ConstructionLink (ConstructionCode, FluctuationCode, LinkType) VALUES"
                + " (1000000100, 1000000101, 1), (1000000101, 1000000102, 0), (1000000101, 1000000103, 0)");
            // Status 2 under approval code 3 for Constr1 and Constr2, but no row for 1000000103.
            TestDatabase.Execute("INSERT INTO ProcessApproval (ConstructionCode, ApprovalCode, OrderNo, SeqNo, ApprovalStatus) VALUES"
                + " (1000000101, 3, 1, 1, 2), (1000000102, 3, 1, 1, 2)");
            try
            {
                // 10,000,000 of the first and 5,000,000 of the second
                using (FrmConstructionLedger frm = new FrmConstructionLedger { ConstructionCode = 1000000100 })
                {
                    // The screen is not shown; GetJoinTotal is called directly and returns
                    // 10,000,000 + 5,000,000, without 1000000103's 2,000,000.
                    Assert.Equal(15000000, (int)Call(frm, "GetJoinTotal"));
                }
            }
            finally
            {
                TestDatabase.Execute("DELETE FROM ConstructionBaseInfo WHERE ConstructionCode = 1000000103");
            }
        }

        /// <summary>
        /// Adding a variation whose labour line belongs to a new company copies that line's
        /// estimate and amount into the parent ledger.
        /// </summary>
        [Fact]
        public void VariationLabourOfANewCompanyAddsItsEstimateToTheLedger()
        {
            Seed();
            SaveBudget(Constr1);
            SaveBudget(Constr2);
            // 外注 lines on both budgets
            TestDatabase.Execute("INSERT INTO ConstructionBudgetDetail (ConstructionCode, GroupCount, LineCount, FirstString, ExecutionAmount, EntryDate, UpdateDate) VALUES"
                + " (1000000101, 2, 5, '基礎工事', 500000, NOW(), NOW()), (1000000102, 2, 5, '屋根工事', 300000, NOW(), NOW())");
            // Only Constr1 gets a ledger; Constr2's data is added to it below.
            SaveLedger(Constr1);
            // The second construction is a variation of the first; its 担当者給与 line is person 2's, estimated 300,000 and run at 250,000.
            TestDatabase.Execute("UPDATE ConstructionBudgetDetail SET CompanyCode = 2, EstimatePrice = 300000, ExecutionAmount = 250000 WHERE ConstructionCode = 1000000102 AND GroupCount = 14");
            TestDatabase.Execute("INSERT INTO ConstructionLink (ConstructionCode, FluctuationCode, LinkType) VALUES (1000000101, 1000000102, 0)");
            // With the link in place, AddingLedgerData(Constr2) must succeed and add the line to
            // Constr1's ledger as a group-11 line of company 2.
            Assert.True(ClsChangeLedgerData.AddingLedgerData(Constr2));
            object[] line = Row("SELECT EstimatePrice, ExecutionAmount FROM ConstructionLedgerDetail WHERE ConstructionCode = 1000000101 AND GroupCount = 11 AND CompanyCode = 2");
            Assert.Equal(new[] { 300000.0, 250000.0 }, line.Select(Convert.ToDouble));
        }

        /// <summary>工事結合 for department 1 / person 1 with the named constructions checked.</summary>
        internal static FrmConstructionJoin JoinChecking(params string[] names)
        {
            // Shows the join screen for department 1 and person 1 and checks each named
            // construction, found by its name in column 2; the caller must dispose the returned
            // screen.
            FrmConstructionJoin frm = new FrmConstructionJoin();
            frm.Show();
            Pump(300);
            Field<ComboBox>(frm, "cmbDepartment").SelectedValue = 1;
            Field<ComboBox>(frm, "cmbConstructionPerson").SelectedValue = 1;
            DataGridViewEX dgv = Field<DataGridViewEX>(frm, "dgvMaster");
            foreach (string name in names)
            {
                DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().First(r => Equals(r.Cells[2].Value, name));
                dgv.CurrentCell = row.Cells[5];
                row.Cells[5].Value = true;
                Call(frm, "dgvMaster_CellValueChanged", dgv, new DataGridViewCellEventArgs(5, row.Index));
            }
            return frm;
        }

        /// <summary>
        /// Joining moves the same-day reports of every person to the combined construction and
        /// keeps each patrol in its own slot.
        /// </summary>
        [Fact]
        public void JoiningMovesEveryPersonsDailyReportOfTheSameDayAndKeepsEachPatrolInItsSlot()
        {
            Seed();
            SeedForJoin();
            int productType = ProductDefine.ProductType;
            ProductDefine.ProductType = 0;
            // Person 1 wrote today's report on the first construction and patrolled it at the second
            // AM slot; person 2 wrote one on the second construction and patrolled it at the first
            // PM slot (the daily report's patrol grid rows 4 and 7).
            TestDatabase.Execute("INSERT INTO DailyDataConstruction (PersonCode, DailyDataDate, ConstructionCode) VALUES (1, CURDATE(), 1000000101), (2, CURDATE(), 1000000102)");
            TestDatabase.Execute("INSERT INTO DailyDataField (PersonCode, DailyDataDate, ConstructionCode, SeqNo, ContentsText) VALUES"
                + " (1, CURDATE(), 1000000101, 4, '足場点検'), (2, CURDATE(), 1000000102, 7, '養生確認')");
            try
            {
                using (FrmConstructionJoin frm = JoinChecking("見本ビル新築工事", "見本倉庫改修工事"))
                {
                    using (Press<FrmJoinSelect>("btnOK"))
                    {
                        Call(frm, "NewOrdererCreate");
                    }
                    using (Answer(DialogResult.OK))
                    {
                        Assert.True((bool)Call(frm, "JoinData"));
                    }
                }
                // The combined construction is found through its link to Constr2.
                int code = Convert.ToInt32(Row("SELECT ConstructionCode FROM ConstructionLink WHERE FluctuationCode = 1000000102")[0]);
                // Both reports are now the combined construction's.
                Assert.Equal("1,2", Convert.ToString(Row("SELECT GROUP_CONCAT(PersonCode ORDER BY PersonCode) FROM DailyDataConstruction"
                    + " WHERE DailyDataDate = CURDATE() AND ConstructionCode = " + code)[0]));
                // Each patrol keeps its slot: person 1 at 4 and person 2 at 7.
                Assert.Equal("1:4,2:7", Convert.ToString(Row("SELECT GROUP_CONCAT(PersonCode, ':', SeqNo ORDER BY PersonCode) FROM DailyDataField"
                    + " WHERE DailyDataDate = CURDATE() AND ConstructionCode = " + code)[0]));
            }
            finally
            {
                ProductDefine.ProductType = productType;
                // The reports are removed even if the join fails.
                TestDatabase.Execute("DELETE FROM DailyDataConstruction WHERE PersonCode IN (1, 2) AND DailyDataDate = CURDATE()");
                TestDatabase.Execute("DELETE FROM DailyDataField WHERE PersonCode IN (1, 2) AND DailyDataDate = CURDATE()");
            }
        }

        /// <summary>
        /// A failed addition to a combined construction must leave the combined construction and
        /// its first link as they were.
        /// </summary>
        [Fact]
        public void FailedAdditionToACombinedConstructionKeepsTheCombinedOne()
        {
            Seed();
            SeedForJoin();
            int productType = ProductDefine.ProductType;
            ProductDefine.ProductType = 0;
            // Starts at 0 so the cleanup in finally still runs if the first join fails.
            int code = 0;
            try
            {
                // The first construction alone is combined.
                using (FrmConstructionJoin frm = JoinChecking("見本ビル新築工事"))
                {
                    using (Press<FrmJoinSelect>("btnOK"))
                    {
                        Call(frm, "NewOrdererCreate");
                    }
                    using (Answer(DialogResult.OK))
                    {
                        Assert.True((bool)Call(frm, "JoinData"));
                    }
                }
                // The combined construction made from Constr1 alone.
                code = Convert.ToInt32(Row("SELECT ConstructionCode FROM ConstructionLink WHERE FluctuationCode = 1000000101")[0]);
                // Person 1 has written today's report on the combined construction and on the second one, so adding the
                // second one fails at the reports, after its link is written.
                TestDatabase.Execute(string.Format("INSERT INTO DailyDataConstruction (PersonCode, DailyDataDate, ConstructionCode) VALUES (1, CURDATE(), {0}), (1, CURDATE(), 1000000102)", code));
                using (FrmConstructionJoin frm = JoinChecking("見本倉庫改修工事"))
                {
                    using (Pick<FrmConstructionDiag>("dgvMaster", 2, "見本ビル新築工事"))
                    {
                        // The search button opens the construction picker, where Pick chooses the
                        // combined construction, which carries Constr1's name.
                        Call(frm, "btnSerchWork_Click", null, EventArgs.Empty);
                    }
                    // The screen now targets the combined construction.
                    Assert.Equal(code, Field<int>(frm, "m_ConstructionCode"));
                    using (Answer(DialogResult.OK))
                    {
                        // JoinData must return false; its messages are answered OK.
                        Assert.False((bool)Call(frm, "JoinData"));
                    }
                }
            }
            finally
            {
                ProductDefine.ProductType = productType;
                // Removes the reports of both constructions, whatever the outcome.
                TestDatabase.Execute("DELETE FROM DailyDataConstruction WHERE ConstructionCode IN (1000000102, " + code + ")");
            }
            // The combined construction keeps its rows and its first link; only the second construction is let go.
            Assert.NotNull(Row("SELECT * FROM ConstructionBaseInfo WHERE JoinFlg = 1 AND ConstructionCode = " + code));
            Assert.NotNull(Row("SELECT * FROM ConstructionBaseInfoDetail WHERE DetailNo = 2 AND DetailString = '見本ビル新築工事' AND ConstructionCode = " + code));
            Assert.NotNull(Row("SELECT * FROM ConstructionLedger WHERE ConstructionCode = " + code));
            // Its only link is still to Constr1, and Constr2 goes back to JoinFlg 0.
            Assert.Equal("1000000101", Convert.ToString(Row("SELECT GROUP_CONCAT(FluctuationCode) FROM ConstructionLink WHERE ConstructionCode = " + code)[0]));
            Assert.Equal(0, Convert.ToInt32(Row("SELECT JoinFlg FROM ConstructionBaseInfo WHERE ConstructionCode = 1000000102")[0]));
        }
    }
}
