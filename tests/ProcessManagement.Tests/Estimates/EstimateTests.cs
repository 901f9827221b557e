/*
 * Drives the estimate screens end to end against the test database. Each test seeds master and
 * estimate rows with raw SQL, opens a form, clicks its buttons and types into its grids, then
 * checks both the grid text and the saved rows. EstimateUi is the shared harness: its timer
 * answers modal dialogs while a test runs, recording message-box texts in Messages and handing
 * registered pickers to the answers given through On. Its static helpers find controls, pump the
 * message loop until a condition holds, and run SQL. Each test opens its screens inside a using
 * block, so the timer stops and every open form is disposed before the database is checked
 * afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.DataEntry;
using Xunit;

namespace ProcessManagement.Tests
{
    /// <summary>
    /// Drives the estimate screens as a user would: modal dialogs (message boxes and pickers) are
    /// answered from a timer while the test clicks the screen's own buttons.
    /// </summary>
    internal sealed class EstimateUi : IDisposable
    {
        /// <summary>
        /// Texts of the message boxes the timer has answered, in the order they were seen. Tests
        /// assert on these instead of reading the boxes themselves.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread through the message loop. It therefore
        /// fires while a modal dialog runs its own loop, or while Pump calls DoEvents.
        /// </summary>
        private readonly System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer { Interval = 100 };
        /// <summary>
        /// Answers for picker dialogs, keyed by the form's type name.
        /// </summary>
        private readonly Dictionary<string, Action<Form>> m_Dialogs = new Dictionary<string, Action<Form>>();
        /// <summary>
        /// Forms already handed to their answer. The timer can tick again before an answered picker
        /// has closed, and this set keeps it from being answered a second time.
        /// </summary>
        private readonly HashSet<Form> m_Answered = new HashSet<Form>();

        public EstimateUi()
        {
            // Initialize runs for each harness, so each screen opens with the connection and
            // masters loaded from the definition file.
            TestDatabase.Initialize();
            m_Timer.Tick += (s, e) =>
            {
                // ToArray copies the list first, because setting DialogResult or pressing a select
                // button closes forms and changes Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToArray())
                {
                    // Mono shows a message box as a form that keeps its text in msgbox_text.
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        Messages.Add((string)text.GetValue(f));
                        // Every message box gets Yes, so confirmation prompts go ahead. Setting
                        // any DialogResult other than None on a modal form closes it, so a box
                        // without a Yes button closes too.
                        f.DialogResult = DialogResult.Yes;
                    }
                    else if (m_Dialogs.ContainsKey(f.GetType().Name) && m_Answered.Add(f))
                    {
                        // HashSet.Add returns false for a form seen before, so each picker
                        // instance gets its answer once. The same type opened again later is a new
                        // instance and is answered again.
                        m_Dialogs[f.GetType().Name](f);
                    }
                }
            };
            m_Timer.Start();
        }

        /// <summary>How a picker dialog of the given type is answered.</summary>
        public void On(string dialog, Action<Form> answer) { m_Dialogs[dialog] = answer; }

        /// <summary>Ticks the rows with the given codes (second column) in a picker and presses its select button.</summary>
        public static void Pick(Form dialog, params int[] codes)
        {
            DataGridView g = Find<DataGridView>(dialog, "dgvMaster");
            // The tick column is found as the first checkbox column, wherever it sits in the grid.
            int col = g.Columns.Cast<DataGridViewColumn>().First(c => c is DataGridViewCheckBoxColumn).Index;
            foreach (DataGridViewRow r in g.Rows)
                if (codes.Select(c => c.ToString()).Contains(Convert.ToString(r.Cells[1].Value))) r.Cells[col].Value = true;
            // The dialog's own select button collects the ticked rows and closes it, as a user's
            // click would.
            Find<Button>(dialog, "btnSelect").PerformClick();
        }

        /// <summary>
        /// Waits without blocking the screen. It runs pending window messages, checks done and
        /// sleeps 20 ms, until done is true or ms milliseconds pass. The final check gives a
        /// condition that became true during the last sleep one more chance. Passing () =&gt; false
        /// just lets the screen process events for the full time.
        /// </summary>
        public static bool Pump(Func<bool> done, int ms = 5000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                if (done()) return true;
                Thread.Sleep(20);
            }
            return done();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Controls.Find with true searches all descendants. [0] throws when no control has the
            // name, so a missing control fails the test at the lookup.
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static DataGridView PageGrid(Form frm, int page)
        {
            // Takes the first grid placed directly on the given tab page. Page 0 is the summary
            // page, and later pages are the ones added for components and items.
            return Find<TabControl>(frm, "TabCollections").TabPages[page].Controls.OfType<DataGridView>().First();
        }

        /// <summary>Types a value into a grid cell and presses Enter (the cell below becomes current).</summary>
        public static void Type(DataGridView g, int row, int col, string value)
        {
            g.CurrentCell = g.Rows[row].Cells[col];
            g.BeginEdit(true);
            g.EditingControl.Text = value;
            g.EndEdit();
            // Moving the current cell to the row below ends the entry as Enter would. Rows[row +
            // 1] must exist, so the last row of a grid cannot be typed into with this helper.
            g.CurrentCell = g.Rows[row + 1].Cells[col];
            // A short pump lets the screen's cell handlers, such as the line-total recalculation,
            // run before the caller reads cells.
            Pump(() => false, 200);
        }

        public static string Cell(DataGridView g, int row, int col)
        {
            return Convert.ToString(g.Rows[row].Cells[col].Value);
        }

        /// <summary>Runs the statements, then gives every date the program reads a value, as its own inserts do.</summary>
        public static void Sql(params string[] statements)
        {
            foreach (string s in statements) TestDatabase.Execute(s);
            ArrayList cols = new ArrayList();
            // information_schema lists the date and datetime columns of the current database's
            // tables. Table names are compared in lower case, as the database reports them here.
            Assert.True(new IOAllFreeSQL().ExecuteReader("SELECT table_name, column_name FROM information_schema.columns WHERE table_schema = DATABASE()"
                + " AND data_type IN ('date', 'datetime') AND table_name IN ('constructionbaseinfo', 'constructionbaseinfodetail', 'componentmaster',"
                + " 'constructionitemmaster', 'componentlinkmaster', 'constructionspecmaster', 'subcontractormaster', 'estimatedata', 'estimatedatabody',"
                + " 'estimatedatadetail', 'constructiontypemaster', 'componenttotypemaster', 'budgetsumcode')", ref cols));
            // Grouping by table gives one UPDATE per table that covers all its date columns.
            // IFNULL keeps any date that already has a value and fills only the NULL ones with
            // 0001-01-01.
            foreach (IGrouping<string, object[]> t in cols.Cast<object[]>().GroupBy(c => Convert.ToString(c[0])))
                TestDatabase.Execute("UPDATE " + t.Key + " SET " + string.Join(", ", t.Select(c => c[1] + " = IFNULL(" + c[1] + ", '0001-01-01')")));
        }

        public static object[] Row(string sql)
        {
            ArrayList rows = new ArrayList();
            Assert.True(new IOAllFreeSQL().ExecuteReader(sql, ref rows));
            // Returns the first row's values, or null when the query finds nothing. Callers index
            // the result directly, so they expect a row unless they assert null.
            return rows.Count == 0 ? null : (object[])rows[0];
        }

        /// <summary>A construction (work type 2001) with its name, and the component/item/spec masters.</summary>
        public static void SeedConstruction(int code)
        {
            // The construction's estimate and budget rows, and the shared masters that are
            // reinserted, are deleted first, so the inserts never meet leftover keys. The
            // construction gets type 2001, period and year 99, status 1, and detail 2 as its name.
            // Components 2010 and 2020 belong to type 2001, and items 2101 and 2102 link to 2010.
            // Item 2101 has specs 1 and 2 at 1,500 and 300 per m2, and 2102 has spec 1 at 800.
            // Type 2091 is seeded with PublicFlg and RepairFlg set.
            Sql("DELETE FROM constructionbaseinfo WHERE ConstructionCode = " + code,
                "DELETE FROM constructionbaseinfodetail WHERE ConstructionCode = " + code,
                "DELETE FROM estimatedata WHERE ConstructionCode = " + code,
                "DELETE FROM estimatedatabody WHERE ConstructionCode = " + code,
                "DELETE FROM estimatedatadetail WHERE ConstructionCode = " + code,
                "DELETE FROM estimatebudget WHERE ConstructionCode = " + code,
                "DELETE FROM estimatebudgetdetail WHERE ConstructionCode = " + code,
                "INSERT INTO constructionbaseinfo (ConstructionCode, ConstructionType, ConstructionPeriod, ConstructionYear, ConstructionStatusFlg) VALUES (" + code + ", 2001, 99, 99, 1)",
                "INSERT INTO constructionbaseinfodetail (ConstructionCode, DetailNo, DetailString) VALUES (" + code + ", 2, '試験工事')",
                "DELETE FROM subcontractormaster WHERE CompanyCode = 2005",
                "INSERT INTO subcontractormaster (CompanyCode, DisplayOrder, CompanyName, DeleteFlg) VALUES (2005, 1, '山田建設', 0)",
                "DELETE FROM constructiontypemaster WHERE TypeCode IN (2001, 2091)",
                "INSERT INTO constructiontypemaster (TypeCode, DisplayOrder, NameString, PublicFlg, RepairFlg, DeleteFlg) VALUES (2001, 2001, '試験種別', 0, 0, 0), (2091, 2091, '公共新設', 1, 1, 0)",
                "DELETE FROM componenttotypemaster WHERE TypeCode = 2001",
                "INSERT INTO componenttotypemaster (TypeCode, ComponentCode, DisplayOrder) VALUES (2001, 2010, 1), (2001, 2020, 2)",
                "DELETE FROM componentmaster WHERE ComponentCode IN (2010, 2020)",
                "DELETE FROM constructionitemmaster WHERE ItemCode IN (2101, 2102)",
                "DELETE FROM componentlinkmaster WHERE ComponentCode IN (2010, 2020)",
                "DELETE FROM constructionspecmaster WHERE ItemCode IN (2101, 2102)",
                "INSERT INTO componentmaster (ComponentCode, DisplayOrder, ComponentName, SubitemsFlg, DeleteFlg) VALUES (2010, 1, '建築工事', 1, 0), (2020, 2, '設備工事', 1, 0)",
                "INSERT INTO constructionitemmaster (ItemCode, DisplayOrder, ItemName, SubitemsFlg, DeleteFlg) VALUES (2101, 1, '仮設工事', 1, 0), (2102, 2, '基礎工事', 1, 0)",
                "INSERT INTO componentlinkmaster (ComponentCode, ItemCode, DisplayOrder) VALUES (2010, 2101, 1), (2010, 2102, 2)",
                "INSERT INTO constructionspecmaster (ItemCode, SpecCode, DisplayOrder, ItemName, SpecName, UnitName, UnitPrice, DeleteFlg) VALUES (2101, 1, 1, '足場', '枠組', 'm2', 1500, 0), (2101, 2, 2, '養生', 'シート', 'm2', 300, 0), (2102, 1, 1, '掘削', '', 'm3', 800, 0)");
        }

        /// <summary>The saved estimate the input screen writes for 10 m2 at 1,500 and 20 m2 at 300 by company.</summary>
        public static void SeedEstimate(int code, int company)
        {
            Sql("INSERT INTO estimatedata (ConstructionCode, LineCount, ComponentCode, FixedItemCode, ItemName, PriceValue) VALUES (" + code + ", 1, 2010, '0', '建築工事', 21000), (" + code + ", 2, 0, 'A', '合　　　　　計', 21000), (" + code + ", 3, 0, 'B', '端　数　処　理', 0), (" + code + ", 4, 0, 'C', '改　め　合　計', 21000), (" + code + ", 5, 0, 'D', '消費税相当額', 2100), (" + code + ", 6, 0, 'E', '総　　　　　計', 23100)",
                "INSERT INTO estimatedatabody (ConstructionCode, PageCount, Category, UnionComponentCode, ComponentCode, ItemCode, SelectComponent, PageTitle, DetailLineCount) VALUES (" + code + ", 1, 1, 2010, 2010, 0, 0, '建築工事', 1), (" + code + ", 2, 2, 2010, 2010, 2101, 2010, '仮設工事', 1)",
                "INSERT INTO estimatedatadetail (ConstructionCode, PageCount, LineCount, DataType, ComponentCode, ItemCode, SpecCode, ItemName, SpecName, UnitCount, UnitName, UnitPrice, LineTotal, CompanyCode) VALUES (" + code + ", 1, 1, 2, 2010, 2101, 0, '仮設工事', '', 1, '式', 0, 21000, " + company + "), (" + code + ", 2, 1, 3, 2010, 2101, 1, '足場', '枠組', 10, 'm2', 1500, 15000, " + company + "), (" + code + ", 2, 2, 3, 2010, 2101, 2, '養生', 'シート', 20, 'm2', 300, 6000, " + company + ")");
        }

        public void Dispose()
        {
            // The timer stops before any form is disposed, so no tick touches a disposed form.
            m_Timer.Stop();
            // Every open form is disposed, so no screen from one test is left in
            // Application.OpenForms to be answered during the next.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
            m_Timer.Dispose();
        }
    }

    public class EstimateTests
    {
        [Fact]
        public void EstimateInputBuildsTwoItemRowsTotalsThemSavesAndReopens()
        {
            const int code = 2024020101;
            EstimateUi.SeedConstruction(code);
            using (EstimateUi ui = new EstimateUi())
            {
                // These are answers for the three pickers the new estimate goes through: component
                // 2010, item 2101, and specs 1 and 2 for the item rows.
                ui.On("FrmComponentDiag", d => EstimateUi.Pick(d, 2010));
                ui.On("FrmConstructionItemDiag", d => EstimateUi.Pick(d, 2101));
                ui.On("FrmConstructionSpecDiag", d => EstimateUi.Pick(d, 1, 2));
                FrmEstimateInput frm = new FrmEstimateInput { ConstructionCode = code };
                frm.Show();
                TabControl tabs = EstimateUi.Find<TabControl>(frm, "TabCollections");
                // With no saved estimate, the screen opens with the summary and component pages.
                // It also shows the new-estimate message, which the timer answers.
                Assert.True(EstimateUi.Pump(() => tabs.TabPages.Count == 2));
                Assert.Contains("新規見積りを作成します。", ui.Messages);

                // component page: add the item page, then two spec rows on it
                tabs.SelectedIndex = 1;
                // Adding a line on the component page goes through the item picker, and its choice
                // becomes the third page.
                EstimateUi.Find<Button>(frm, "btnLineAdd").PerformClick();
                Assert.True(EstimateUi.Pump(() => tabs.TabPages.Count == 3));
                tabs.SelectedIndex = 2;
                EstimateUi.Find<Button>(frm, "btnLineAdd").PerformClick();
                DataGridView items = EstimateUi.PageGrid(frm, 2);
                // Waiting for the second spec's name in column 6 shows that both picked specs were
                // added, as rows 0 and 1.
                Assert.True(EstimateUi.Pump(() => EstimateUi.Cell(items, 1, 6) == "養生"));
                // Column 8 takes the quantity: 10 for the row priced at 1,500, and 20 for the row
                // priced at 300.
                EstimateUi.Type(items, 0, 8, "10");
                EstimateUi.Type(items, 1, 8, "20");
                items.CurrentCell = items.Rows[3].Cells[6];     // click an empty row
                EstimateUi.Pump(() => false, 200);
                // Column 11 holds the line total with thousands separators: 10 × 1,500 = 15,000
                // and 20 × 300 = 6,000.
                Assert.Equal("15,000", EstimateUi.Cell(items, 0, 11));
                Assert.Equal("6,000", EstimateUi.Cell(items, 1, 11));

                tabs.SelectedIndex = 0;
                EstimateUi.Pump(() => false, 300);
                DataGridView summary = EstimateUi.PageGrid(frm, 0);
                // Back on the summary page, the component line adds the item page: 15,000 + 6,000
                // = 21,000.
                Assert.Equal("21,000", EstimateUi.Cell(summary, 0, 11));

                EstimateUi.Find<Button>(frm, "btnDataEntry").PerformClick();
                // A successful save hides the form. The using block then disposes it before the
                // saved rows are read.
                Assert.True(EstimateUi.Pump(() => !frm.Visible));
            }
            // Fixed item A, the total line, was saved as 21,000.
            Assert.Equal(21000.0, Convert.ToDouble(EstimateUi.Row("SELECT PriceValue FROM estimatedata WHERE ConstructionCode = " + code + " AND FixedItemCode = 'A'")[0]));
            object[] row = EstimateUi.Row("SELECT UnitCount, UnitPrice, LineTotal FROM estimatedatadetail WHERE ConstructionCode = " + code + " AND PageCount = 2 AND LineCount = 2");
            Assert.Equal(new[] { 20.0, 300.0, 6000.0 }, row.Select(Convert.ToDouble).ToArray());

            using (EstimateUi ui = new EstimateUi())
            {
                FrmEstimateInput frm = new FrmEstimateInput { ConstructionCode = code };
                frm.Show();
                TabControl tabs = EstimateUi.Find<TabControl>(frm, "TabCollections");
                // Reopening with saved rows goes straight to three pages and does not show the
                // new-estimate message.
                Assert.True(EstimateUi.Pump(() => tabs.TabPages.Count == 3));
                Assert.DoesNotContain("新規見積りを作成します。", ui.Messages);
                Assert.Equal("21,000", EstimateUi.Cell(EstimateUi.PageGrid(frm, 0), 0, 11));
                DataGridView items = EstimateUi.PageGrid(frm, 2);
                Assert.Equal("足場", EstimateUi.Cell(items, 0, 6));
                Assert.Equal("15,000", EstimateUi.Cell(items, 0, 11));
            }
        }

        [Fact]
        public void EstimatePrintListsTheLinesWithTheGrandTotal()
        {
            const int code = 2024020110, other = 2024020111;
            EstimateUi.SeedConstruction(other);
            EstimateUi.SeedConstruction(code);
            // Only code gets an estimate. The other construction is seeded bare, so the list holds
            // an unprinted construction to compare against.
            EstimateUi.SeedEstimate(code, 0);
            // both are on the list of 積算見積書印刷: this period, 積算見積書承認 approved
            int period = ProcessManagement.Common.CommonMotions.GetPeriodYear();
            // Period and year are set to GetPeriodYear's value in place of the seeded 99. Approval
            // code 1 with status 2 is inserted for both constructions.
            EstimateUi.Sql("UPDATE constructionbaseinfo SET ConstructionPeriod = " + period + ", ConstructionYear = " + period + " WHERE ConstructionCode IN (" + code + ", " + other + ")",
                        "DELETE FROM processapproval WHERE ConstructionCode IN (" + code + ", " + other + ")",
                        "INSERT INTO processapproval (ConstructionCode, ApprovalCode, OrderNo, SeqNo, ApprovalStatus) VALUES (" + code + ", 1, 1, 1, 2), (" + other + ", 1, 1, 1, 2)");
            using (EstimateUi ui = new EstimateUi())
            {
                FrmEstimatePrint frm = new FrmEstimatePrint { ConstructionCode = code };
                frm.Show();
                // The grid shows the six estimatedata lines, and the total label shows fixed item
                // E, 23,100.
                Assert.Equal(6, EstimateUi.Find<DataGridView>(frm, "dgvEstimate").Rows.Count);
                Assert.Equal("23,100", EstimateUi.Find<Label>(frm, "lblTotal").Text);

                // printing records the submission date, which the print list shows as 印刷済
                ui.On("FrmPrintConfirmation", d => EstimateUi.Find<Button>(d, "btnPrint").PerformClick());
                EstimateUi.Find<Button>(frm, "btnPrint").PerformClick();
            }
            // Printing stored today's date as EstimatesSubmittedDate on the printed construction
            // only.
            Assert.Equal(DateTime.Today, Convert.ToDateTime(EstimateUi.Row("SELECT EstimatesSubmittedDate FROM constructionbaseinfo WHERE ConstructionCode = " + code)[0]));

            // the list opened as the menu opens it: 印刷済 in the 印刷 column of the printed one only
            ProcessManagement.Common.ClsExcute.ProcControlPara.Clear();
            // The entry that follows ConstructionList gets EstimatePrint as its parameter, which
            // is the mode the list is opened in below.
            ProcessManagement.Common.ClsExcute.ProcControlPara[ProcessManagement.Common.ClsExcute.NextProcess((int)ProcessManagement.Common.ClsExcute.ProcessExecuteNo.ConstructionList)]
                .IntExecParameter.Add((int)ProcessManagement.Common.ClsExcute.ProcessExecuteNo.EstimatePrint);
            using (EstimateUi ui = new EstimateUi())
            {
                FrmConstructionList list = new FrmConstructionList { ExecuteFlg = (int)ProcessManagement.Common.ClsExcute.ProcessExecuteNo.EstimatePrint };
                list.Show();
                DataGridView grid = EstimateUi.Find<DataGridView>(list, "dgvMaster");
                // Column 9 shows the construction code formatted by cnvStringCodeFromInt with
                // dashes, so rows are looked up by the code formatted the same way.
                Func<int, DataGridViewRow> row = c => grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells[9].Value) == ProcessManagement.Common.CommonMotions.cnvStringCodeFromInt(c, "-", 8));
                Assert.True(EstimateUi.Pump(() => row(code) != null && row(other) != null));
                // Column 7 is the print column.
                Assert.Equal("印刷済", row(code).Cells[7].Value);
                Assert.Equal("", row(other).Cells[7].Value);
            }
            ProcessManagement.Common.ClsExcute.ProcControlPara.Clear();
        }

        [Fact]
        public void EstimateInputRowWithAmountButNoUnitGivesInputErrorAndSavesNothing()
        {
            const int code = 2024020102;
            EstimateUi.SeedConstruction(code);
            EstimateUi.SeedEstimate(code, 0);
            using (EstimateUi ui = new EstimateUi())
            {
                FrmEstimateInput frm = new FrmEstimateInput { ConstructionCode = code };
                frm.Show();
                TabControl tabs = EstimateUi.Find<TabControl>(frm, "TabCollections");
                Assert.True(EstimateUi.Pump(() => tabs.TabPages.Count == 3));
                tabs.SelectedIndex = 2;
                // Clearing column 9, the unit, on the first item row leaves that row with an
                // amount but no unit.
                EstimateUi.Type(EstimateUi.PageGrid(frm, 2), 0, 9, "");
                tabs.SelectedIndex = 0;                                 // 登録 is on the first page
                EstimateUi.Find<Button>(frm, "btnDataEntry").PerformClick();
                // The save is refused with the input-error message, and the form stays open.
                Assert.True(EstimateUi.Pump(() => ui.Messages.Contains("入力エラーがあります、確認してください。")));
                Assert.True(frm.Visible);
            }
            // The saved unit is still m2, so nothing from the refused save reached the database.
            Assert.Equal("m2", EstimateUi.Row("SELECT UnitName FROM estimatedatadetail WHERE ConstructionCode = " + code + " AND PageCount = 2 AND LineCount = 1")[0]);
        }

        [Fact]
        public void EstimateBudgetIsBuiltFromTheEstimateAndKeepsTheNegotiatedPrice()
        {
            const int code = 2024020103;
            EstimateUi.SeedConstruction(code);
            // Here every estimate line goes to subcontractor 2005.
            EstimateUi.SeedEstimate(code, 2005);
            using (EstimateUi ui = new EstimateUi())
            {
                FrmEstimateBudget frm = new FrmEstimateBudget { ConstructionCode = code };
                frm.Show();
                DataGridView grid = EstimateUi.Find<DataGridView>(frm, "dgvAllDisplay");
                Assert.True(EstimateUi.Pump(() => grid.Rows.Count > 2));
                // Row 1 shows the subcontractor name with a leading space in column 6, the item in
                // column 7, and the estimate amount in column 8.
                Assert.Equal(" 山田建設", EstimateUi.Cell(grid, 1, 6));
                Assert.Equal("仮設工事", EstimateUi.Cell(grid, 1, 7));
                Assert.Equal("21,000", EstimateUi.Cell(grid, 1, 8));
                grid.CurrentCell = grid[8, 1];                          // the estimate's amount takes no typing
                // BeginEdit returns false because this cell does not open for editing.
                Assert.False(grid.BeginEdit(true));
                // textBox1 is the construction time, saved below as ConstructionTime 3. The next
                // test shows that the save is refused without it.
                EstimateUi.Find<TextBox>(frm, "textBox1").Text = "3";
                // Column 9 is the negotiated price.
                EstimateUi.Type(grid, 1, 9, "18000");
                Assert.Equal("18,000", EstimateUi.Cell(grid, 2, 9));       // the outsourcing total follows
                EstimateUi.Find<Button>(frm, "btnDataEntry").PerformClick();
                Assert.True(EstimateUi.Pump(() => !frm.Visible));
                // The save first asks for confirmation, which the timer answers with Yes.
                Assert.Contains("積算予算データを登録します、よろしいでしょうか？", ui.Messages);
            }
            object[] row = EstimateUi.Row("SELECT CompanyCode, EstimatePrice, NegotiationPrice FROM estimatebudgetdetail WHERE ConstructionCode = " + code + " AND GroupCount = 1");
            // Group 1 keeps company 2005, the 21,000 estimate and the typed 18,000 negotiated
            // price.
            Assert.Equal(new[] { 2005.0, 21000.0, 18000.0 }, row.Select(Convert.ToDouble).ToArray());
            Assert.Equal(3.0, Convert.ToDouble(EstimateUi.Row("SELECT ConstructionTime FROM estimatebudget WHERE ConstructionCode = " + code)[0]));

            using (EstimateUi ui = new EstimateUi())
            {
                FrmEstimateBudget frm = new FrmEstimateBudget { ConstructionCode = code };
                frm.Show();
                DataGridView grid = EstimateUi.Find<DataGridView>(frm, "dgvAllDisplay");
                Assert.True(EstimateUi.Pump(() => grid.Rows.Count > 2));
                // The reopened screen shows the saved negotiated price, 18,000.
                Assert.Equal("18,000", EstimateUi.Cell(grid, 1, 9));
            }
        }

        [Fact]
        public void EstimateBudgetWithoutConstructionPeriodIsRefused()
        {
            const int code = 2024020104;
            EstimateUi.SeedConstruction(code);
            EstimateUi.SeedEstimate(code, 2005);
            using (EstimateUi ui = new EstimateUi())
            {
                FrmEstimateBudget frm = new FrmEstimateBudget { ConstructionCode = code };
                frm.Show();
                DataGridView grid = EstimateUi.Find<DataGridView>(frm, "dgvAllDisplay");
                Assert.True(EstimateUi.Pump(() => grid.Rows.Count > 2));
                // textBox1 is left empty, so the save fails with the input-error message.
                EstimateUi.Find<Button>(frm, "btnDataEntry").PerformClick();
                Assert.True(EstimateUi.Pump(() => ui.Messages.Contains("入力エラーがあります、確認してください。")));
                Assert.True(frm.Visible);
            }
            // No budget header was written for the construction.
            Assert.Null(EstimateUi.Row("SELECT * FROM estimatebudget WHERE ConstructionCode = " + code));
        }

        [Fact]
        public void PriceOfBudgetListsAnOrderedConstructionWithoutBudget()
        {
            const int code = 2024020105;
            EstimateUi.SeedConstruction(code);
            int period = ProcessManagement.Common.CommonMotions.GetPeriodYear();
            // The construction is given status flag 4 and an order price of 1,234,000 in the
            // current period, and no budget is seeded for it.
            EstimateUi.Sql("UPDATE constructionbaseinfo SET ConstructionPeriod = " + period + ", ConstructionYear = " + period
                        + ", ConstructionStatusFlg = 4, OrdersDecisionPrice = 1234000 WHERE ConstructionCode = " + code);
            using (EstimateUi ui = new EstimateUi())
            {
                FrmPriceOfBudget frm = new FrmPriceOfBudget();
                frm.Show();
                DataGridView grid = EstimateUi.Find<DataGridView>(frm, "dgvMain");
                Assert.True(EstimateUi.Pump(() => grid.Rows.Count > 0));
                // Column 4 holds the unformatted construction code, and column 5 its name.
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[4].Value) == code.ToString());
                Assert.Equal("試験工事", row.Cells[5].Value);
                // The order price appears in some cell of the row, formatted with thousands
                // separators.
                Assert.Contains("1,234,000", row.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)));
            }
        }

        [Fact]
        public void ItemPickerReturnsOnlyItemsNotYetOnThePage()
        {
            EstimateUi.SeedConstruction(2024020106);
            using (EstimateUi ui = new EstimateUi())
            {
                ui.On("FrmConstructionItemDiag", d => EstimateUi.Pick(d, 2101, 2102));
                var picker = new ProcessManagement.Forms.SubForms.FrmConstructionItemDiag
                {
                    ComponentCode = 2010,
                    ItemCodeArray = new List<int> { 2101 },
                };
                // ShowDialog runs its own message loop, during which the timer's tick ticks the
                // rows and presses select.
                picker.ShowDialog();
                Assert.Equal(DialogResult.OK, picker.EndButton);
                Assert.Equal(new[] { 2102 }, picker.ConstructionItem.Select(x => x.ItemCode).ToArray());
            }
        }

        [Fact]
        public void PickersReturnTheTickedItemAfterItsRowIsMovedDown()
        {
            EstimateUi.SeedConstruction(2024020106);
            // The first row is made current and moved down before the code is ticked. The result
            // must still be the ticked item, not the one that now sits at the first row.
            Action<Form, int> moveFirstDownAndPick = (d, code) =>
            {
                DataGridView g = EstimateUi.Find<DataGridView>(d, "dgvMaster");
                g.CurrentCell = g.Rows[0].Cells[2];
                EstimateUi.Find<Button>(d, "btnDispDown").PerformClick();
                EstimateUi.Pick(d, code);
            };
            using (EstimateUi ui = new EstimateUi())
            {
                ui.On("FrmConstructionItemDiag", d => moveFirstDownAndPick(d, 2101));
                ui.On("FrmComponentDiag", d => moveFirstDownAndPick(d, 2010));
                var items = new ProcessManagement.Forms.SubForms.FrmConstructionItemDiag { ComponentCode = 2010, ItemCodeArray = new List<int>() };
                items.ShowDialog();
                Assert.Equal(new[] { 2101 }, items.ConstructionItem.Select(x => x.ItemCode).ToArray());
                // An empty ComponentInput means no component is on the estimate yet.
                var components = new ProcessManagement.Forms.SubForms.FrmComponentDiag { ConstrTypeCode = 2001, ComponentInput = new List<int>() };
                components.ShowDialog();
                Assert.Equal(new[] { 2010 }, components.ComponentOutPut.Select(x => x.ComponentCode).ToArray());
            }
        }

        [Fact]
        public void OrderValueChangeUpdatesTheOrderPriceAndKeepsTheHistory()
        {
            const int code = 2024020107;
            EstimateUi.SeedConstruction(code);
            EstimateUi.Sql("UPDATE constructionbaseinfo SET OrdersDecisionPrice = 1000000 WHERE ConstructionCode = " + code,
                        "DELETE FROM orderspricedata WHERE ConstructionCode = " + code);
            using (EstimateUi ui = new EstimateUi())
            {
                // EditFalg true opens the dialog for editing, starting from the current price of
                // 1,000,000.
                var diag = new ProcessManagement.Forms.SubForms.FrmValueOfOrderDiag { ConstructionCode = code, EditFalg = true, OrdersDecisionPrice = 1000000 };
                diag.Show();
                // This waits until the current-price label is filled in. Its result is not
                // asserted.
                EstimateUi.Pump(() => EstimateUi.Find<Label>(diag, "lbl001").Text == "1,000,000");
                // textBox001 takes the new order price, which the history later shows as the after
                // value. textBox002 takes a second amount.
                EstimateUi.Find<TextBox>(diag, "textBox001").Text = "1200000";
                EstimateUi.Find<TextBox>(diag, "textBox002").Text = "1320000";
                EstimateUi.Find<Button>(diag, "btnEntry").PerformClick();
                // With no reason in textBox003, the entry is refused with the reason-error
                // message.
                Assert.True(EstimateUi.Pump(() => ui.Messages.Contains("変更理由にエラーがあります。")));
                EstimateUi.Find<TextBox>(diag, "textBox003").Text = "追加工事";
                EstimateUi.Find<Button>(diag, "btnEntry").PerformClick();
                Assert.True(EstimateUi.Pump(() => !diag.Visible));
                Assert.Equal(DialogResult.OK, diag.EndButton);
                // The dialog hands the new price back to its caller through OrdersDecisionPrice.
                Assert.Equal(1200000, diag.OrdersDecisionPrice);
            }
            Assert.Equal(1200000.0, Convert.ToDouble(EstimateUi.Row("SELECT OrdersDecisionPrice FROM constructionbaseinfo WHERE ConstructionCode = " + code)[0]));
            object[] hist = EstimateUi.Row("SELECT ChangeNo, BeforeValue, AfterValue, ChangeComment FROM orderspricedata WHERE ConstructionCode = " + code);
            // The history row holds change 1, from 1,000,000 to 1,200,000, with the typed reason.
            // The values are compared as text.
            Assert.Equal(new object[] { "1", "1000000", "1200000", "追加工事" }, hist.Select(Convert.ToString).ToArray());
        }

        [Fact]
        public void AmountAllocationShowsTheAmountPerSubcontractor()
        {
            const int code = 2024020108;
            EstimateUi.SeedConstruction(code);
            EstimateUi.SeedEstimate(code, 2005);
            using (EstimateUi ui = new EstimateUi())
            {
                FrmEstimateInput frm = new FrmEstimateInput { ConstructionCode = code };
                frm.Show();
                TabControl tabs = EstimateUi.Find<TabControl>(frm, "TabCollections");
                Assert.True(EstimateUi.Pump(() => tabs.TabPages.Count == 3));
                // The amount list opens as its own form, found by name among the open forms.
                EstimateUi.Find<Button>(frm, "btnAmountList").PerformClick();
                Form list = null;
                Assert.True(EstimateUi.Pump(() => (list = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "FrmAmountAllocation")) != null));
                DataGridView grid = EstimateUi.Find<DataGridView>(list, "dgvAmount");
                DataGridViewRow company = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[0].Value) == "山田建設");
                // Every line goes to 2005, so its amount and the list total are both 21,000.
                Assert.Equal("21,000", company.Cells[1].Value);
                Assert.Equal("21,000", EstimateUi.Find<Label>(list, "lblTotal").Text);
            }
        }

        [Fact]
        public void CostCalculationFromThePublicWorksBudgetWritesItsRatesAndAmounts()
        {
            const int code = 2024020109;
            EstimateUi.SeedConstruction(code);
            EstimateUi.SeedEstimate(code, 2005);
            // public works (type 2091, new construction): the estimate holds the seeded bidding
            // components 3 (共通仮設費) and 4 (現場管理費 1,500,000)
            EstimateUi.Sql("UPDATE estimatedatadetail SET LineTotal = LineTotal * 1000 WHERE ConstructionCode = " + code,
                        "INSERT INTO estimatedata (ConstructionCode, LineCount, ComponentCode, FixedItemCode, ItemName, PriceValue) VALUES (" + code + ", 7, 4, '0', '現場管理費', 1500000)",
                        "INSERT INTO estimatedatadetail (ConstructionCode, PageCount, LineCount, DataType, ComponentCode, ItemName) VALUES (" + code + ", 3, 1, 1, 3, '共通仮設費')",
                        "UPDATE constructionbaseinfo SET ConstructionType = 2091, ConstrDepCode = 1, ConstructionPersonCode = 1 WHERE ConstructionCode = " + code,
                        "INSERT IGNORE INTO DivisionMaster (DivisionCode, NameCode, DisplayOrder, NameString) VALUES (3, 1, 1, '営業経費')",
                        "INSERT IGNORE INTO DepartmentExpensesMaster (DepartmentCode, ExpensesPeriod, NameCode, NameString, DisplayOrder, ExpensesRaito) VALUES (1, 99, 1, '営業経費', 1, 2)");
            var login = ProcessManagement.Common.CommonMotions.LoginUserData;
            // The login user is switched to the admin code for this test. The finally block puts
            // the original back even when an assert fails.
            ProcessManagement.Common.CommonMotions.LoginUserData = new ProcessManagement.DataModel.PersonInChargeMaster { PersonCode = ProcessManagement.Common.CommonDefine.AdminCode };
            // Finds a grid row by its text in column 6. First throws if no such row exists.
            Func<DataGridView, string, DataGridViewRow> line = (g, name) => g.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[6].Value) == name);
            string total;
            try
            {
                using (EstimateUi ui = new EstimateUi())
                {
                    FrmEstimateBudget frm = new FrmEstimateBudget { ConstructionCode = code };
                    frm.Show();
                    DataGridView grid = EstimateUi.Find<DataGridView>(frm, "dgvAllDisplay");
                    Assert.True(EstimateUi.Pump(() => grid.Rows.Count > 2));
                    EstimateUi.Find<TextBox>(frm, "textBox1").Text = "3";
                    EstimateUi.Find<Button>(frm, "btnCommonTemporary").PerformClick();
                    Form calc = null;
                    // The cost calculation opens as its own form and is found by name once it
                    // shows.
                    Assert.True(EstimateUi.Pump(() => (calc = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "FrmCostCalculation")) != null));
                    DataGridView rates = EstimateUi.Find<DataGridView>(calc, "dgvCalc");
                    // There are three rate rows. On the first, column 1 holds the base, column 5
                    // the rate and column 6 the computed amount.
                    Assert.True(EstimateUi.Pump(() => rates.Rows.Count == 3));
                    Assert.Equal("21,000,000", EstimateUi.Cell(rates, 0, 1));
                    string rate = EstimateUi.Cell(rates, 0, 5), amount = EstimateUi.Cell(rates, 0, 6);
                    Assert.NotEqual("0", amount);
                    EstimateUi.Find<Button>(calc, "btnDataEntry").PerformClick();
                    Assert.True(EstimateUi.Pump(() => calc.IsDisposed));
                    // Entering the calculation closes it and puts its amount on the rate-cost line
                    // of the budget grid.
                    Assert.Equal(amount, line(grid, "　共通仮設算定率費　").Cells[8].Value);
                    // the piled-up site management cost is typed in both amounts
                    int pileUp = line(grid, " 積み上げ現場管理費").Index;
                    EstimateUi.Type(grid, pileUp, 8, "250000");
                    EstimateUi.Type(grid, pileUp, 9, "200000");
                    // The construction total is captured before saving, so the reopened screen can
                    // be compared with it.
                    total = Convert.ToString(line(grid, "　工　　事　　費　　計").Cells[8].Value);
                    EstimateUi.Find<Button>(frm, "btnDataEntry").PerformClick();
                    Assert.True(EstimateUi.Pump(() => !frm.Visible));
                    // The rate shown in the calculation is saved as RetValue2.
                    Assert.Equal(double.Parse(rate), Convert.ToDouble(EstimateUi.Row("SELECT RetValue2 FROM estimatebudget WHERE ConstructionCode = " + code)[0]));
                }
                // reopened: the typed amounts are shown again and counted in the total
                using (EstimateUi ui = new EstimateUi())
                {
                    FrmEstimateBudget frm = new FrmEstimateBudget { ConstructionCode = code };
                    frm.Show();
                    DataGridView grid = EstimateUi.Find<DataGridView>(frm, "dgvAllDisplay");
                    Assert.True(EstimateUi.Pump(() => grid.Rows.Count > 2));
                    DataGridViewRow pileUp = line(grid, " 積み上げ現場管理費");
                    Assert.Equal(new[] { "250,000", "200,000" }, new[] { pileUp.Cells[8].Value, pileUp.Cells[9].Value });
                    Assert.Equal(total, line(grid, "　工　　事　　費　　計").Cells[8].Value);
                }
                // 工事予算書作成 counts the pile-up in its 現場管理費 line (見積)
                using (EstimateUi ui = new EstimateUi())
                {
                    FrmConstructionBudget frm = new FrmConstructionBudget { ConstructionCode = code };
                    frm.Show();
                    DataGridView grid = EstimateUi.Find<DataGridView>(frm, "dgvAllDisplay");
                    DataGridViewRow field = null;
                    Assert.True(EstimateUi.Pump(() => (field = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells[5].Value) == "現　場　管　理　費")) != null));
                    Assert.Equal("1,750,000", field.Cells[10].Value);      // 1,500,000 + 250,000
                }
            }
            finally
            {
                ProcessManagement.Common.CommonMotions.LoginUserData = login;
            }
        }

        [Fact]
        public void SavingTheEstimateAgainRefreshesAnExistingBudgetAndKeepsItsNegotiatedPrice()
        {
            const int code = 2024020110;
            EstimateUi.SeedConstruction(code);
            EstimateUi.SeedEstimate(code, 2005);
            // An existing budget already holds group 1 with a 21,000 estimate and a negotiated
            // price of 18,000.
            EstimateUi.Sql("INSERT INTO estimatebudget (ConstructionCode, ConstructionTime, DataCreateDate) VALUES (" + code + ", 3, NOW())",
                        "INSERT INTO estimatebudgetdetail (ConstructionCode, GroupCount, LineCount, ComponentCode, ItemCode, CompanyCode, FirstString, SecondString, EstimatePrice, NegotiationPrice, Notes)"
                        + " VALUES (" + code + ", 1, 2, 2010, 0, 2005, '山田建設', '仮設工事', 21000, 18000, '')");
            using (EstimateUi ui = new EstimateUi())
            {
                FrmEstimateInput frm = new FrmEstimateInput { ConstructionCode = code };
                frm.Show();
                TabControl tabs = EstimateUi.Find<TabControl>(frm, "TabCollections");
                Assert.True(EstimateUi.Pump(() => tabs.TabPages.Count == 3));
                tabs.SelectedIndex = 2;
                DataGridView items = EstimateUi.PageGrid(frm, 2);
                EstimateUi.Type(items, 0, 8, "20");                        // 20 x 1,500 = 30,000
                tabs.SelectedIndex = 0;
                EstimateUi.Pump(() => false, 300);
                EstimateUi.Find<Button>(frm, "btnDataEntry").PerformClick();
                Assert.True(EstimateUi.Pump(() => !frm.Visible));
            }
            object[] row = EstimateUi.Row("SELECT EstimatePrice, NegotiationPrice FROM estimatebudgetdetail WHERE ConstructionCode = " + code + " AND GroupCount = 1");
            // Group 1's estimate is refreshed to 30,000 + 6,000 = 36,000, while the negotiated
            // 18,000 stays.
            Assert.Equal(new[] { 36000.0, 18000.0 }, row.Select(Convert.ToDouble).ToArray());
        }

        [Fact]
        public void NewEstimateOpensOnTheSeededComponentAndItemMasters()
        {
            const int code = 2024020120;
            // This construction uses type 1, whose components and items come from master rows
            // already in the database. The type 2001 links are deleted, so none of
            // SeedConstruction's components join the list.
            EstimateUi.Sql("DELETE FROM constructionbaseinfo WHERE ConstructionCode = " + code,
                "DELETE FROM constructionbaseinfodetail WHERE ConstructionCode = " + code,
                "DELETE FROM componenttotypemaster WHERE TypeCode = 2001",
                "INSERT INTO constructionbaseinfo (ConstructionCode, ConstructionType, ConstructionPeriod, ConstructionYear, ConstructionStatusFlg) VALUES (" + code + ", 1, 99, 99, 1)",
                "INSERT INTO constructionbaseinfodetail (ConstructionCode, DetailNo, DetailString) VALUES (" + code + ", 2, '種別見本工事')");
            List<string> offered = new List<string>();
            // Before picking, each answer records every non-blank code the picker offered,
            // prefixed with the dialog's type name.
            Action<Form, int> pick = (d, c) =>
            {
                offered.AddRange(EstimateUi.Find<DataGridView>(d, "dgvMaster").Rows.Cast<DataGridViewRow>()
                    .Where(r => Convert.ToString(r.Cells[1].Value) != "").Select(r => d.GetType().Name + ":" + r.Cells[1].Value));
                EstimateUi.Pick(d, c);
            };
            using (EstimateUi ui = new EstimateUi())
            {
                ui.On("FrmComponentDiag", d => pick(d, 1));
                ui.On("FrmConstructionItemDiag", d => pick(d, 2));
                FrmEstimateInput frm = new FrmEstimateInput { ConstructionCode = code };
                frm.Show();
                TabControl tabs = EstimateUi.Find<TabControl>(frm, "TabCollections");
                Assert.True(EstimateUi.Pump(() => tabs.TabPages.Count == 2));
                tabs.SelectedIndex = 1;
                EstimateUi.Find<Button>(frm, "btnLineAdd").PerformClick();
                Assert.True(EstimateUi.Pump(() => tabs.TabPages.Count == 3));
                // The page created for item 2 is checked by its trimmed title.
                Assert.Equal("内装工事", tabs.TabPages[2].Text.Trim());
            }
            Assert.Contains("FrmComponentDiag:1", offered);
            Assert.Contains("FrmComponentDiag:2", offered);
            // The item picker offered exactly items 1 and 2, in that order.
            Assert.Equal(new[] { "FrmConstructionItemDiag:1", "FrmConstructionItemDiag:2" }, offered.Where(o => o.StartsWith("FrmConstructionItemDiag")));
        }

        [Fact]
        public void EstimateBudgetListsEachSubcontractorOfTheItemRowsAndSavesThem()
        {
            const int code = 2024020111;
            EstimateUi.SeedConstruction(code);
            EstimateUi.SeedEstimate(code, 0);
            // the item page gives 足場 to 山田建設 and 養生 to 内装サービス; the component sum row has no company
            EstimateUi.Sql("DELETE FROM subcontractormaster WHERE CompanyCode = 2006",
                        "INSERT INTO subcontractormaster (CompanyCode, DisplayOrder, CompanyName, DeleteFlg) VALUES (2006, 2, '内装サービス', 0)",
                        "UPDATE estimatedatadetail SET CompanyCode = 2004 + LineCount WHERE ConstructionCode = " + code + " AND PageCount = 2");
            using (EstimateUi ui = new EstimateUi())
            {
                FrmEstimateBudget frm = new FrmEstimateBudget { ConstructionCode = code };
                frm.Show();
                DataGridView grid = EstimateUi.Find<DataGridView>(frm, "dgvAllDisplay");
                Assert.True(EstimateUi.Pump(() => grid.Rows.Count > 2));
                // Each row is reduced to trimmed name and amount text, so the two subcontractor
                // lines can be found in any order.
                string[] lines = grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[6].Value).Trim() + ":" + Convert.ToString(r.Cells[8].Value)).ToArray();
                Assert.Contains("山田建設:15,000", lines);
                Assert.Contains("内装サービス:6,000", lines);
                EstimateUi.Find<TextBox>(frm, "textBox1").Text = "3";
                EstimateUi.Find<Button>(frm, "btnDataEntry").PerformClick();
                Assert.True(EstimateUi.Pump(() => !frm.Visible));
            }
            ArrayList rows = new ArrayList();
            Assert.True(new IOAllFreeSQL().ExecuteReader("SELECT CompanyCode, EstimatePrice FROM estimatebudgetdetail WHERE ConstructionCode = " + code + " AND GroupCount = 1 ORDER BY CompanyCode", ref rows));
            // One saved detail for each subcontractor, ordered by code: 15,000 for 2005 and 6,000
            // for 2006.
            Assert.Equal(new[] { "2005:15000", "2006:6000" }, rows.Cast<object[]>().Select(r => r[0] + ":" + r[1]).ToArray());
        }

        [Fact]
        public void EstimateBudgetListsAFixedCommonItemOnceWhenItsItemIsAlsoUsedUnderAnotherComponent()
        {
            const int code = 2024020121;
            EstimateUi.SeedConstruction(code);
            EstimateUi.SeedEstimate(code, 2005);
            // public works: 運搬費 (item 4) is 50,000 under 共通仮設費 (3) and 100,000 under 建築工事 (2010)
            EstimateUi.Sql("INSERT INTO componentlinkmaster (ComponentCode, ItemCode, DisplayOrder) VALUES (2010, 4, 3)",
                        "INSERT INTO estimatedatadetail (ConstructionCode, PageCount, LineCount, DataType, ComponentCode, ItemCode, ItemName, UnitCount, UnitName, LineTotal, CompanyCode) VALUES ("
                        + code + ", 3, 1, 2, 3, 4, '運搬費', 1, '式', 50000, 2005), (" + code + ", 1, 2, 2, 2010, 4, '運搬費', 1, '式', 100000, 2005)");
            using (EstimateUi ui = new EstimateUi())
            {
                FrmEstimateBudget frm = new FrmEstimateBudget { ConstructionCode = code };
                frm.Show();
                DataGridView grid = EstimateUi.Find<DataGridView>(frm, "dgvAllDisplay");
                Assert.True(EstimateUi.Pump(() => grid.Rows.Count > 2));
                // These are the rows with item code 4 in column 1 and that name in column 6.
                // Exactly one is expected, carrying the 50,000 from component 3.
                string[] fixedItems = grid.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells[1].Value) == "4" && Convert.ToString(r.Cells[6].Value).Trim() == "運搬費")
                    .Select(r => Convert.ToString(r.Cells[8].Value)).ToArray();
                Assert.Equal(new[] { "50,000" }, fixedItems);
            }
        }

        [Fact]
        public void EstimateBudgetShowsSavedNotesOnlyOnTheSubcontractorRowTheyWereSavedFor()
        {
            const int code = 2024020122;
            EstimateUi.SeedConstruction(code);
            EstimateUi.SeedEstimate(code, 0);
            // 足場 goes to 山田建設, whose budget row was saved with a note; 養生 to 内装サービス, not yet saved
            EstimateUi.Sql("DELETE FROM subcontractormaster WHERE CompanyCode = 2006",
                        "INSERT INTO subcontractormaster (CompanyCode, DisplayOrder, CompanyName, DeleteFlg) VALUES (2006, 2, '内装サービス', 0)",
                        "UPDATE estimatedatadetail SET CompanyCode = 2004 + LineCount WHERE ConstructionCode = " + code + " AND PageCount = 2",
                        "INSERT INTO estimatebudget (ConstructionCode, ConstructionTime, DataCreateDate) VALUES (" + code + ", 3, NOW())",
                        "INSERT INTO estimatebudgetdetail (ConstructionCode, GroupCount, LineCount, ComponentCode, ItemCode, CompanyCode, FirstString, SecondString, EstimatePrice, NegotiationPrice, Notes)"
                        + " VALUES (" + code + ", 1, 1, 2010, 0, 2005, '山田建設', '仮設工事', 15000, 14000, '先行手配')");
            using (EstimateUi ui = new EstimateUi())
            {
                FrmEstimateBudget frm = new FrmEstimateBudget { ConstructionCode = code };
                frm.Show();
                DataGridView grid = EstimateUi.Find<DataGridView>(frm, "dgvAllDisplay");
                Assert.True(EstimateUi.Pump(() => grid.Rows.Count > 2));
                Func<string, DataGridViewRow> line = name => grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[6].Value).Trim() == name);
                // Column 10 holds notes. The saved note appears on company 2005's row, and company
                // 2006's row is empty.
                Assert.Equal("先行手配", line("山田建設").Cells[10].Value);
                Assert.Equal("", line("内装サービス").Cells[10].Value);
            }
        }
    }
}
