/*
 * Drives each printing screen through its own print button against the test database, then reads
 * back the workbook it wrote and checks it cell by cell. Each test seeds its rows, opens the form
 * and hands Print a start action. Print runs that action under MasterUi.Drive, waits until the
 * form's private workerThread is null or finished, and loads PrintPreview.xlsx with ClosedXML. The
 * caller owns the returned XLWorkbook and disposes it with using. Seeded rows are deleted
 * afterwards, largely through RemoveConstruction.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClosedXML.Excel;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.DataEntry;
using ProcessManagement.Forms.Master;
using Xunit;

namespace ProcessManagement.Tests
{
    /// <summary>
    /// Each Excel output is started from its screen's own print path; the Excel stand-in writes
    /// the printed book as PrintPreview.xlsx beside the program, which is read back here.
    /// </summary>
    public class ExcelOutputTests
    {
        /// <summary>Runs the print (answering its boxes with Yes), waits for the print thread and opens the printed book.</summary>
        private static XLWorkbook Print(Form f, Action start, Action<Form> onForm = null)
        {
            // Any earlier PrintPreview.xlsx is deleted first, so the File.Exists check below fails
            // when this print wrote nothing instead of passing on a book left by another test.
            // File.Delete does not throw when the file is absent.
            string file = Path.Combine(TestDatabase.BinDirectory, "PrintPreview.xlsx");
            File.Delete(file);
            // Drive answers message boxes raised inside the action with DialogResult.Yes and hands
            // other shown forms to onForm. The estimate, order and work report tests use onForm to
            // press btnPrint on the print dialog.
            MasterUi.Drive(() =>
            {
                start();
                // the screens print on their own thread; the category list prints at once
                FieldInfo worker = f.GetType().GetField("workerThread", BindingFlags.Instance | BindingFlags.NonPublic);
                // Polls for up to 30000 ms. A form without a workerThread field gives a null
                // worker, and a field holding null counts as finished, so both pass on the first
                // check.
                Assert.True(EstimateUi.Pump(() => { Thread t = worker == null ? null : (Thread)worker.GetValue(f); return t == null || !t.IsAlive; }, 30000));
                // The condition never holds, so this call only spends its 300 ms limit pumping
                // messages. This lets work queued after the thread ends run before the file is
                // checked.
                EstimateUi.Pump(() => false, 300);
            }, DialogResult.Yes, onForm);
            Assert.True(File.Exists(file), "nothing was printed");
            // The book is loaded here, so callers may close the form and delete rows before they
            // read the cells.
            return new XLWorkbook(file);
        }

        [Fact]
        public void HolidayCalendarPrintsTheSavedHolidayInRed()
        {
            FrmCalendar f = MasterUi.Open(new FrmCalendar());
            CalenderDate page = MasterUi.Get<CalenderDate>(f, "m_CalendPage");
            // Turns the first month title into a date by replacing 年 and 月 with slashes and
            // appending 01. A title of the form Y年M月 becomes Y/M/01.
            DateTime first = DateTime.Parse(page.lblMonthTitle[0].Text.Replace("年", "/").Replace("月", "/") + "01");
            // The holiday is the tenth day of that month (first + 9 days).
            DateTime holiday = first.AddDays(9);
            // This is a FROM … WHERE clause covering the first to the last day of the month (first
            // + 1 month − 1 day). Prefixed with DELETE, it empties the month before and after the
            // test, so the inserted date is the month's only holiday.
            string month = string.Format(" FROM HolidayCalenderMaster WHERE Holiday BETWEEN '{0:yyyy-MM-dd}' AND '{1:yyyy-MM-dd}'", first, first.AddMonths(1).AddDays(-1));
            TestDatabase.Execute("DELETE" + month);
            TestDatabase.Execute("INSERT INTO HolidayCalenderMaster (Holiday) VALUES ('" + holiday.ToString("yyyy-MM-dd") + "')");
            // DisplayCalender is invoked so the screen rereads the holidays written just above
            // before printing.
            MasterUi.Call(f, "DisplayCalender");

            using (XLWorkbook book = Print(f, () => MasterUi.Click(f, "btnPrint_Click")))
            {
                IXLWorksheet ws = book.Worksheet("営業カレンダー");
                Assert.Equal(page.lblMonthTitle[0].Text, ws.Cell("A4").GetString());
                // in the month of the saved holiday only that day is red
                IXLCell day = ws.Range("A6:G11").CellsUsed().Single(c => c.Style.Fill.BackgroundColor == XLColor.Red);
                Assert.Equal(holiday.Day.ToString(), day.GetString());
                // The text of the lblHolidyas label must reach D37 unchanged.
                Assert.Equal(MasterUi.Get<Label>(f, "lblHolidyas").Text, ws.Cell("D37").GetString());
            }
            f.Dispose();
            // The same clause clears the seeded holiday again.
            TestDatabase.Execute("DELETE" + month);
        }

        [Fact]
        public void CategoryListPrintsTheNamesOfTheChosenTypeInDisplayOrder()
        {
            // Deleting before inserting keeps these seeds repeatable when an earlier run left rows
            // behind.
            TestDatabase.Execute("DELETE FROM DivisionMaster WHERE NameCode = 98");
            TestDatabase.Execute("INSERT INTO DivisionMaster (DivisionCode, NameCode, DisplayOrder, NameString) VALUES (9, 98, 98, '区分98')");
            TestDatabase.Execute("DELETE FROM CategoryNameMaster WHERE NameCode = 98");
            // Name type 98 has three names: 外壁 (code 1, order 2), 屋根 (code 2, order 1) and 削除済
            // with DeleteFlg 1.
            TestDatabase.Execute("INSERT INTO CategoryNameMaster (NameCode, CategoryCode, DisplayOrder, CategoryName, DeleteFlg) VALUES"
                + " (98, 1, 2, '外壁', 0), (98, 2, 1, '屋根', 0), (98, 3, 3, '削除済', 1)");
            FrmCategoryName f = MasterUi.Open(new FrmCategoryName());
            // Choosing type 98 in the combo decides which names are printed and which division
            // name lands in B2.
            MasterUi.Get<ComboBox>(f, "cmbDisplayType").SelectedValue = 98;

            using (XLWorkbook book = Print(f, () => MasterUi.Click(f, "btnPrint_Click")))
            {
                IXLWorksheet ws = book.Worksheet("カテゴリ名称");
                Assert.Equal("区分98", ws.Cell("B2").GetString());
                // Each row is read as column A|B|C. Row 4 is "1|2|屋根": running number 1, code 2
                // and the name with the lowest DisplayOrder. Row 5 is "2|1|外壁". Row 6 must be
                // empty, so the DeleteFlg 1 name is not printed.
                Assert.Equal(new[] { "1|2|屋根", "2|1|外壁", "||" },
                             new[] { 4, 5, 6 }.Select(r => string.Join("|", ws.Cell(r, 1).GetString(), ws.Cell(r, 2).GetString(), ws.Cell(r, 3).GetString())));
            }
            MasterUi.Close(f);
        }

        [Fact]
        public void EstimateRequestPrintsEachPageWithItsDetailLines()
        {
            const int code = 2024090101;
            EstimateUi.SeedConstruction(code);
            EstimateUi.SeedEstimate(code, 0);
            using (XLWorkbook book = PrintEstimate(code))
            {
                // The sheet is named after the page. A1 holds the construction name, row 3 the two
                // headings, and rows 4 and 5 the first two lines as item, spec, count and unit
                // from columns B to E.
                IXLWorksheet ws = book.Worksheet("仮設工事");
                Assert.Equal("試験工事", ws.Cell("A1").GetString());
                Assert.Equal("建築工事|仮設工事", ws.Cell("B3").GetString() + "|" + ws.Cell("C3").GetString());
                Assert.Equal("足場|枠組|10|m2", string.Join("|", "BCDE".Select(c => ws.Cell(c + "4").GetString())));
                Assert.Equal("養生|シート|20|m2", string.Join("|", "BCDE".Select(c => ws.Cell(c + "5").GetString())));
                // H26 is the label at the foot of the first block.
                Assert.Equal("Ｎｏ２", ws.Cell("H26").GetString());
            }
        }

        /// <summary>Opens the estimate input and prints the estimate request, answering the print confirmation with 印刷.</summary>
        private static XLWorkbook PrintEstimate(int code)
        {
            FrmEstimateInput f = new FrmEstimateInput { ConstructionCode = code };
            f.Show();
            // Printing starts only once TabCollections holds three pages.
            Assert.True(EstimateUi.Pump(() => EstimateUi.Find<TabControl>(f, "TabCollections").TabPages.Count == 3));
            // onForm presses btnPrint on the confirmation dialog.
            XLWorkbook book = Print(f, () => MasterUi.Click(f, "btnRequestPrint_Click"), d => EstimateUi.Find<Button>(d, "btnPrint").PerformClick());
            MasterUi.Close(f);
            // The construction is removed before the book is returned. This is harmless because
            // Print has already loaded the file.
            RemoveConstruction(code);
            return book;
        }

        /// <summary>Takes the try's construction out again, so that it shows in no other test's lists.</summary>
        private static void RemoveConstruction(int code)
        {
            // Every table keyed by ConstructionCode that the estimate tests touch is cleared for
            // the given code.
            foreach (string t in new[] { "ConstructionBaseInfo", "ConstructionBaseInfoDetail", "EstimateData", "EstimateDataBody", "EstimateDataDetail", "ConstructionLedger", "ConstructionLedgerExcute" })
                TestDatabase.Execute("DELETE FROM " + t + " WHERE ConstructionCode = " + code);
        }

        [Fact]
        public void EstimatePageLongerThanOneBlockContinuesInACopiedBlock()
        {
            const int code = 2024090102;
            EstimateUi.SeedConstruction(code);
            EstimateUi.SeedEstimate(code, 0);
            // 27 lines on the item page: 22 fill the first block, the rest go to a copy of the template rows
            EstimateUi.Sql("INSERT INTO estimatedatadetail (ConstructionCode, PageCount, LineCount, DataType, ItemName, UnitCount, UnitName) WITH RECURSIVE n (i) AS"
                + " (SELECT 3 UNION ALL SELECT i + 1 FROM n WHERE i < 27) SELECT " + code + ", 2, i, 3, CONCAT('品目', i), i, 'm' FROM n");
            using (XLWorkbook book = PrintEstimate(code))
            {
                IXLWorksheet ws = book.Worksheet("仮設工事");
                Assert.Equal("品目22|Ｎｏ２", ws.Cell("B25").GetString() + "|" + ws.Cell("H26").GetString());
                // The copied block starts at row 27, so its heading 名称 reappears in row 28. This
                // is row 2 of the template shifted by 26 rows.
                Assert.Equal("名称", ws.Cell("B28").GetString());
                Assert.Equal("品目23|品目27|Ｎｏ３", ws.Cell("B29").GetString() + "|" + ws.Cell("B33").GetString() + "|" + ws.Cell("H52").GetString());
                // The single print area grows to cover both 26-row blocks, A1 to H52.
                Assert.Equal("$A$1:$H$52", ws.PageSetup.PrintAreas.Single().RangeAddress.ToString());
            }
        }

        [Fact]
        public void ConstructionOnHandPrintsTheOrdererPriceAndThisMonthsDeposit()
        {
            const int code = 2024090201;
            PurchaseOrderUi.Login();
            PurchaseOrderUi.Construction(code, "手持試験工事");
            TestDatabase.Execute("DELETE FROM OrderersMaster WHERE OrderersCode = 901");
            // Orderer 901 is seeded under category 1, matching OrderersDivision 1 set on the
            // construction below.
            TestDatabase.Execute("INSERT INTO OrderersMaster (OrderCotegory, OrderersCode, OrderersName1, EntryDate, UpdateDate) VALUES (1, 901, '試験発注者', NOW(), NOW())");
            // The contract price is 2,000,000, which is expected in column T with thousands
            // separators.
            TestDatabase.Execute("UPDATE ConstructionBaseInfo SET OrderersDivision = 1, OrderersCode = 901, OrdersDecisionPrice = 2000000 WHERE ConstructionCode = " + code);
            TestDatabase.Execute("INSERT INTO ConstructionLedger (ConstructionCode, ConstructionPeriod) VALUES (" + code + ", 1)");
            TestDatabase.Execute("DELETE FROM ConstructionLedgerExcute WHERE ConstructionCode = " + code);
            // A single deposit of 500,000 is dated on the first day of the current month, so it
            // counts both in the deposits to date and in this month's column.
            TestDatabase.Execute("INSERT INTO ConstructionLedgerExcute (ConstructionCode, GroupCount, LineCount, ColumnCount, PaymentAmount, TargetMonth, EntryDate, UpdateDate)"
                + " VALUES (" + code + ", 16, 1, 1, 500000, DATE_FORMAT(CURDATE(), '%Y-%m-01'), NOW(), NOW())");
            PurchaseOrderUi.FixDates("ConstructionLedger", "ConstructionCode = " + code);
            // The process is registered before the form opens.
            PurchaseOrderUi.Process(55);
            FrmOnHandVolume f = MasterUi.Open(new FrmOnHandVolume());

            using (XLWorkbook book = Print(f, () => MasterUi.Click(f, "btnExecProc1_Click")))
            {
                IXLWorksheet ws = book.Worksheet("手持工事残高（前金用）");
                // Z5 holds the previous month's number. In January this expects "12", because
                // AddMonths(-1) crosses the year.
                Assert.Equal(DateTime.Today.AddMonths(-1).Month.ToString(), ws.Cell("Z5").GetString());
                // The construction's row is found by its name in column G. Single fails if the
                // construction is listed twice or not at all.
                IXLRow row = ws.Column("G").CellsUsed().Single(c => c.GetString() == "手持試験工事").WorksheetRow();
                Assert.Equal("試験発注者", row.Cell("B").GetString());
                // The period is expected as MM/dd from today to three months on, joined by ～.
                Assert.Equal(DateTime.Today.ToString("MM/dd") + "～" + DateTime.Today.AddMonths(3).ToString("MM/dd"), row.Cell("P").GetString());
                // price, deposits so far, and this month's deposit in the second month column
                Assert.Equal("2,000,000|500,000|500,000", string.Join("|", row.Cell("T").GetString(), row.Cell("X").GetString(), row.Cell("AB").GetString()));
            }
            MasterUi.Close(f);
            // The construction rows go first, and then the orderer seeded above.
            RemoveConstruction(code);
            TestDatabase.Execute("DELETE FROM OrderersMaster WHERE OrderersCode = 901");
        }

        [Fact]
        public void PurchaseOrderPrintWritesEachTickedOrderOnItsOwnSheetAndNoOther()
        {
            const int code = 2024090301;
            PurchaseOrderUi.Login();
            PurchaseOrderUi.Construction(code, "注文書試験工事");
            // INSERT IGNORE leaves company rows that already exist as they are. FixDates runs on
            // them either way.
            TestDatabase.Execute("INSERT IGNORE INTO SubContractorMaster (CompanyCode, DisplayOrder, CompanyName) VALUES (931, 931, '甲建設'), (932, 932, '乙工業')");
            // Orders 1 and 2 go to companies 931 and 932, for 300,000 and 150,000, each with one
            // detail line.
            TestDatabase.Execute(string.Format("INSERT INTO PurchaseOrder (ConstructionCode, SeqNo, CompanyCode, OrderPrice) VALUES ({0}, 1, 931, 300000), ({0}, 2, 932, 150000)", code));
            TestDatabase.Execute(string.Format("INSERT INTO PurchaseOrderDetail (ConstructionCode, SeqNo, GroupCount, LineCount, FirstString) VALUES ({0}, 1, 1, 1, '足場'), ({0}, 2, 1, 1, '塗装')", code));
            PurchaseOrderUi.FixDates("SubContractorMaster", "CompanyCode IN (931, 932)");
            foreach (string t in new[] { "PurchaseOrder", "PurchaseOrderDetail" }) PurchaseOrderUi.FixDates(t, "ConstructionCode = " + code);
            // The process is registered with the construction code. ProcControlPara.Last() below
            // then returns this parameter.
            PurchaseOrderUi.Process((int)ClsExcute.ProcessExecuteNo.PurchaseOrderPrint, code);
            // The private static factory builds the screen from that last parameter, the same way
            // the process runner would.
            MethodInfo create = typeof(ClsExcute).GetMethod("CreateProcessForm", BindingFlags.Static | BindingFlags.NonPublic);
            Form f = MasterUi.Open((Form)create.Invoke(null, new object[] { ClsExcute.ProcControlPara.Last() }));
            // Column 0 of every order row is ticked, so both orders are printed.
            foreach (DataGridViewRow row in MasterUi.Get<DataGridView>(f, "dgvOrder").Rows) row.Cells[0].Value = true;

            // both orders ticked and printed: one sheet each, with its company, amount and line
            using (XLWorkbook book = Print(f, () => MasterUi.Click(f, "btnPrint_Click"), d => EstimateUi.Find<Button>(d, "btnPrint").PerformClick()))
            {
                // Comparing the whole sequence fails on any extra sheet or a different order. Each
                // sheet holds the company followed by 御中 in A3, the amount in A6 and the detail
                // line in A10.
                Assert.Equal(new[] { "甲建設　御中|注文金額：300,000|足場", "乙工業　御中|注文金額：150,000|塗装" },
                             book.Worksheets.Select(ws => string.Join("|", ws.Cell("A3").GetString(), ws.Cell("A6").GetString(), ws.Cell("A10").GetString())));
            }
            MasterUi.Close(f);
            // The process parameters registered above are cleared, so no later test reads them
            // through ProcControlPara.Last().
            ClsExcute.ClearProcess();
            RemoveConstruction(code);
            foreach (string t in new[] { "PurchaseOrder", "PurchaseOrderDetail" }) TestDatabase.Execute("DELETE FROM " + t + " WHERE ConstructionCode = " + code);
            TestDatabase.Execute("DELETE FROM SubContractorMaster WHERE CompanyCode IN (931, 932)");
        }

        [Fact]
        public void WorkReportListPrintsThePersonsDayReport()
        {
            DateTime day = DateTime.Today.AddMonths(-1);
            // The day is the 2nd of last month, so the report line is expected to start with 2日.
            day = new DateTime(day.Year, day.Month, 2);
            TestDatabase.Initialize();
            IOMPersonInCharge personDB = new IOMPersonInCharge();
            // Any earlier person 9901 is deleted first. Otherwise InsertAction could fail and the
            // Assert.True below would trip.
            personDB.DeleteAction(personDB.CreatePrimarykeyString(9901));
            Assert.True(personDB.InsertAction(new PersonInChargeMaster { PersonCode = 9901, PersonName = "日報花子", DepartmentCode = 1, EmployeeClassFlg = 1, WorkingCode = 1, StartDate = new DateTime(2020, 4, 1) }));
            // INSERT IGNORE keeps an existing working code 1. Person 9901 refers to it through
            // WorkingCode = 1.
            TestDatabase.Execute("INSERT IGNORE INTO WorkingTime (WorkingCode, WorkingName, StartTime, CompTime, OverStartTime, EntryDate, UpdateDate)"
                + " VALUES (1, '通常', '2000-01-01 08:00', '2000-01-01 17:00', '2000-01-01 17:00', NOW(), NOW())");
            TestDatabase.Execute("DELETE FROM AttendanceDailyData WHERE PersonCode = 9901");
            TestDatabase.Execute(string.Format("INSERT INTO AttendanceDailyData (PersonCode, AttendanceDate, SeqNo, ActionResult, StartTime, CompTime, DayTimes, WorkKindFlg, EntryDate, UpdateDate)"
                + " VALUES (9901, '{0:yyyy-MM-dd}', 1, '足場組立', '{0:yyyy-MM-dd} 08:00', '{0:yyyy-MM-dd} 17:00', 8, 1, NOW(), NOW())", day));
            ClsExcute.ClearProcess();
            // AttendanceList is registered as the next process before the form is created.
            ClsExcute.NextProcess(ClsExcute.ProcessExecuteNo.AttendanceList);
            FrmDRWorkList f = MasterUi.Open(new FrmDRWorkList());
            // The combo's value is year × 100 + month. Month 3 of year Y selects Y*100+3.
            MasterUi.Get<ComboBox>(f, "comboBox1").SelectedValue = day.Year * 100 + day.Month;

            // the print conditions are answered with 印刷 for everyone
            using (XLWorkbook book = Print(f, () => MasterUi.Click(f, "btnPrint_Click"), d => EstimateUi.Find<Button>(d, "btnPrint").PerformClick()))
            {
                // Sheets are named by kind plus the person's name. Here both the day report and
                // the 出勤交通費 sheet are expected for 日報花子.
                IXLWorksheet ws = book.Worksheet("出勤日報 日報花子");
                Assert.Equal("日報花子", ws.Cell("S5").GetString());
                Assert.Equal("2日|足場組立", ws.Cell("A9").GetString() + "|" + ws.Cell("D9").GetString());
                Assert.True(book.Worksheets.Contains("出勤交通費 日報花子"));
            }
            MasterUi.Close(f);
            ClsExcute.ClearProcess();
            personDB.DeleteAction(personDB.CreatePrimarykeyString(9901));
        }
    }
}
