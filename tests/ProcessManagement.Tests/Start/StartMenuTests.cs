/*
 * Drives the application's start-up, menu and related forms against the test database by creating
 * forms, showing them, and reaching their private fields and handlers through reflection, so each
 * step runs without a user. Each test seeds data with direct SQL or the IO* data-access classes,
 * drives a form step, then reads the result back from a grid, a control or the database. Screens
 * that open while ProcesscExecute or a select handler is still running are answered by a WinForms
 * Timer whose Tick runs only while a message loop pumps. Construction codes 2026900000 to
 * 2026900999 are the tests' own range, and SeedConstructions clears that range before each use.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms;
using ProcessManagement.Forms.DataEntry;
using ProcessManagement.Forms.Master;
using ProcessManagement.Forms.SubForms;
using Xunit;

namespace ProcessManagement.Tests
{
    /// <summary>
    /// Start and menu: log in, the menu's construction lists and search, the process dispatch, copy and log cleaning.
    /// </summary>
    public class StartMenuTests
    {
        /// <summary>
        /// The base construction code. Integer division by 1000 gives 2026900, the key every
        /// cleanup statement here matches, so s_Code, s_Code + 1 and the copied branch s_Code + 2
        /// all fall in the cleared range.
        /// </summary>
        private const int s_Code = 2026900101;

        /// <summary>
        /// Reads a non-public instance or static field by name, and writes it first when value is
        /// not null. A null value therefore only reads, and this helper cannot set a field to null.
        /// GetField returns null for an unknown name, and the next line then throws
        /// NullReferenceException.
        /// </summary>
        private static object Field(object o, string name, object value = null)
        {
            FieldInfo f = o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic);
            if (value != null) f.SetValue(o, value);
            return f.GetValue(o);
        }

        /// <summary>
        /// Invokes a non-public instance method by name and returns its result boxed; public or
        /// static methods are not found. Event handlers are called here with null as sender and
        /// EventArgs.Empty.
        /// </summary>
        private static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        /// <summary>A key pressed on a control as the message loop hands it over: PreProcessMessage, then its WndProc.</summary>
        private static void Key(Control c, Keys key)
        {
            // 0x100 is WM_KEYDOWN, with the key code as wParam. Reading c.Handle creates the
            // window handle if the control has none yet.
            Message m = Message.Create(c.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            // PreProcessMessage returns true when the control or its parents consume the key as a
            // dialog or input key. Only then is WndProc skipped, which matches how the message
            // loop routes it.
            if (!c.PreProcessMessage(ref m)) typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { m });
        }

        /// <summary>The mouse wheel turned on a control as the message loop hands it over (WM_MOUSEWHEEL to its WndProc; a notch up is 120).</summary>
        private static void Wheel(Control c, int delta)
        {
            // The wheel delta goes in the high word of wParam, so a notch up, 120, becomes 120 <<
            // 16 = 7864320; the low word of key states stays zero.
            Message m = Message.Create(c.Handle, 0x20A, (IntPtr)(delta << 16), IntPtr.Zero);
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { m });
        }

        /// <summary>
        /// Reads the DetailString of detail row 2 of a construction. Tests compare it with the name
        /// they wrote, so they rely on row 2 being the name row. A missing row leaves rec as newly
        /// constructed.
        /// </summary>
        private static string Name(int code)
        {
            ConstructionBaseInfoDetail rec = new ConstructionBaseInfoDetail();
            new IOConstructionBaseInfoDetail().SelectAction(string.Format(" Where ConstructionCode = {0} And DetailNo = 2", code), ref rec);
            return rec.DetailString;
        }

        /// <summary>Two constructions of the seeded person: 本社 and its branch 倉庫.</summary>
        private static void SeedConstructions()
        {
            // DIV is MySQL integer division, so this clears codes 2026900000 through 2026900999
            // before seeding again, including the branches that the copy test creates.
            TestDatabase.Execute("DELETE FROM ConstructionBaseInfo WHERE ConstructionCode DIV 1000 = 2026900");
            TestDatabase.Execute("DELETE FROM ConstructionBaseInfoDetail WHERE ConstructionCode DIV 1000 = 2026900");
            // s_Code gets 本社 and s_Code + 1, its next branch number, gets 倉庫. Both names begin
            // with P1テスト, so later filters ignore other rows of the shared database.
            foreach (int code in new[] { s_Code, s_Code + 1 })
            {
                ConstructionBaseInfo info = new ConstructionBaseInfo();
                info.ConstructionCode = code;
                info.ConstructionYear = 2026;
                info.ConstructionPeriod = 1;
                info.ConstructionStatusFlg = 0;
                info.EstimateType = 0;
                info.SalesPersonCode = 1;
                info.SalesDepCode = 1;
                // Asserting each insert stops the test at the seeding step if the data-access call
                // reports failure, rather than failing later on a missing row.
                Assert.True(new IOConstructionBaseInfo().InsertAction(info));
                ConstructionBaseInfoDetail detail = new ConstructionBaseInfoDetail();
                detail.ConstructionCode = code;
                detail.DetailNo = (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName;
                detail.DetailString = (code == s_Code) ? "P1テスト本社" : "P1テスト倉庫";
                Assert.True(new IOConstructionBaseInfoDetail().InsertAction(detail));
            }
        }

        [Fact]
        public void Login_AcceptsTheSeededPasswordAndRefusesAWrongOne()
        {
            TestDatabase.Initialize();
            // The using block disposes the form, so it does not stay in Application.OpenForms
            // where the Timer-driven tests search.
            using (FrmLogin frm = new FrmLogin())
            {
                frm.Show();
                ((ComboBox)Field(frm, "cmbUserList")).SelectedValue = 1;
                TextBox pass = (TextBox)Field(frm, "txtPassWord");
                pass.Text = "wrong";
                Assert.False((bool)Call(frm, "chkPassWord"));
                pass.Text = "pass";
                Assert.True((bool)Call(frm, "chkPassWord"));
                // A successful chkPassWord also leaves the chosen person in
                // CommonMotions.LoginUserData.
                Assert.Equal(1, CommonMotions.LoginUserData.PersonCode);
            }
        }

        [Fact]
        public void MenuSalesList_ShowsTheConstructionsAndTheSearchFindsOneByName()
        {
            SeedConstructions();
            using (FrmMenu menu = new FrmMenu("/NOCHECK"))
            {
                // The menu is built with "/NOCHECK", and its m_CheckProc is filled by hand before
                // SetInitObject runs.
                Field(menu, "m_CheckProc", new ClsSystemOnceExecute());
                Call(menu, "SetInitObject");
                DataGridView dgv = (DataGridView)Field(menu, "dgvSalesInProjects");
                // Column 3 holds the construction name. Keeping only names that start with P1テスト
                // makes the expected arrays independent of other rows in the list.
                Func<string[]> names = () => dgv.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[3].Value)).Where(s => s.StartsWith("P1テスト")).ToArray();

                Call(menu, "DispSalesInProjects");
                // The expected order puts the branch s_Code + 1 (倉庫) before s_Code (本社).
                Assert.Equal(new[] { "P1テスト倉庫", "P1テスト本社" }, names());

                // With the search flag set, the next DispSalesInProjects filters by
                // m_ConstructionName. "倉庫" is part of only one seeded name, so one row remains.
                Field(menu, "m_bConstrSearchFlg", true);
                Field(menu, "m_ConstructionName", "倉庫");
                Call(menu, "DispSalesInProjects");
                Assert.Equal(new[] { "P1テスト倉庫" }, names());
            }
        }

        [Fact]
        public void Dispatch_OpensTheProcessScreenWithItsParametersAndReturnsWhenItCloses()
        {
            SeedConstructions();
            string shown = null;
            // System.Windows.Forms.Timer ticks on the UI thread only while messages are pumped, so
            // it can act while ProcesscExecute waits on the opened screen. If no loop runs, shown
            // stays null and the assertion fails.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                FrmConstructionBaseInfo frm = Application.OpenForms.OfType<FrmConstructionBaseInfo>().FirstOrDefault();
                // Ticks that come before the screen exists or is visible return early and wait 200
                // ms for the next one.
                if (frm == null || !frm.Visible) return;
                shown = frm.ConstructionCode + ":" + ((TextBox)Field(frm, "txtConstructionName")).Text;
                // Calling the end handler closes the screen, which lets ProcesscExecute go on and
                // return.
                Call(frm, "btnEnd_Click", null, EventArgs.Empty);
            };
            // The process queue is static, so clearing it first keeps entries left by other tests
            // from running here. NextProcess adds an entry and returns its index, and the screen
            // reads that entry's integer parameters, here the construction code.
            ClsExcute.ClearProcess();
            int point = ClsExcute.NextProcess(ClsExcute.ProcessExecuteNo.ConstructionBaseInfo);
            ClsExcute.ProcControlPara[point].IntExecParameter.Add(s_Code);
            timer.Start();
            // The finally block disposes the timer so it cannot tick into later tests.
            try { ClsExcute.ProcesscExecute(); }
            finally { timer.Dispose(); }

            Assert.Equal(s_Code + ":P1テスト本社", shown);
            // After the screen closes, the dispatch has removed its entry, so the queue is empty
            // again.
            Assert.Empty(ClsExcute.ProcControlPara);
        }

        /// <summary>The dispatch hands on what the menu and the purchase-order petition queue.</summary>
        [Fact]
        public void Dispatch_HandsThePaymentListNoticeCalendarPetitionAndMessageTheirParameters()
        {
            TestDatabase.Initialize();
            // CreateProcessForm is a private static factory. Calling it directly builds the form
            // for a ProcessParameter without showing it or running the dispatch loop.
            MethodInfo create = typeof(ClsExcute).GetMethod("CreateProcessForm", BindingFlags.Static | BindingFlags.NonPublic);
            Func<ClsExcute.ProcessExecuteNo, int[], Form> open = (no, ints) =>
            {
                // ProcNo selects the form, and the integers are added in the order the form reads
                // them.
                ProcessParameter para = new ProcessParameter { ProcNo = (int)no };
                para.IntExecParameter.AddRange(ints);
                return (Form)create.Invoke(null, new object[] { para });
            };
            // The integer parameters map in order: 0 to StartSourceFlg, 1 to Labourkind and 7 to
            // PayPersonCode.
            using (FrmReqSumList pay = (FrmReqSumList)open(ClsExcute.ProcessExecuteNo.PaymentList, new[] { 0, 1, 7 }))
                Assert.Equal("0:1:7", pay.StartSourceFlg + ":" + pay.Labourkind + ":" + pay.PayPersonCode);
            using (FrmDRWorkCalender cal = (FrmDRWorkCalender)open(ClsExcute.ProcessExecuteNo.NoticeCalendar, new[] { 8 }))
                Assert.Equal(8, cal.ExceNo);
            // After the construction code, 4 and 1, the remaining integers 11 and 12 come back as
            // the PurchaseOrderSeqNo list.
            using (FrmApprovalScreen app = (FrmApprovalScreen)open(ClsExcute.ProcessExecuteNo.ApprovalScreen, new[] { s_Code, 4, 1, 11, 12 }))
                Assert.Equal(new[] { 11, 12 }, app.PurchaseOrderSeqNo);
            // a message chosen on the menu opens in the reader with record, branch and writer
            using (FrmMessageBoardReader msg = (FrmMessageBoardReader)open((ClsExcute.ProcessExecuteNo)CommonDefine.ProcNum.ProcMessBoardEntry, new[] { 5, 0, 2 }))
                Assert.Equal("5:0:2", msg.RecordNumber + ":" + msg.BranchNumber + ":" + msg.WritingCode);
        }

        /// <summary>A new construction keeps its name and the persons' department names that the lists read,
        /// and its 工期, tax-included order price, construction type and orderer where the later screens read them;
        /// the orderer picked with the keyboard (Down and Return on the open list) fills 発注者名, which is stored and shown again on reopening.</summary>
        [Fact]
        public void BaseInfo_NewConstructionSavesItsNameAndDepartments()
        {
            TestDatabase.Initialize();
            using (FrmConstructionBaseInfo frm = new FrmConstructionBaseInfo())
            {
                // Show raises the form's Load, and only then are the controls set through
                // reflection.
                frm.Show();
                ((TextBox)Field(frm, "txtConstructionName")).Text = "P1新規工事";
                ((ComboBox)Field(frm, "cmbSalesPerson")).SelectedValue = 1;
                ((ComboBox)Field(frm, "cmbConstrPerson")).SelectedValue = 1;
                ((NumericUpDown)Field(frm, "numOrdersPrice")).Value = 3000000;
                // Checked is set before Value so the picker counts as filled. The period from
                // 2026-04-01 to 2026-09-30 is read back below as ConstructionPeriodStart and
                // ConstructionPeriodEnd.
                DateTimePicker start = (DateTimePicker)Field(frm, "dtpStartDate");
                start.Checked = true;
                start.Value = new DateTime(2026, 4, 1);
                DateTimePicker end = (DateTimePicker)Field(frm, "dtpEndDate");
                end.Checked = true;
                end.Value = new DateTime(2026, 9, 30);
                ComboBox type = (ComboBox)Field(frm, "cmbConstructionType");
                // FindStringExact gives the index of the item whose text is exactly 公共工事, and the
                // saved ConstructionType for it is expected to be 2.
                type.SelectedIndex = type.FindStringExact("公共工事");
                ComboBox orderer = (ComboBox)Field(frm, "cmbOrderers");
                // With the list dropped down, two Down keys move the selection two places and
                // Return confirms it, which is the path that fills txtOrderersName. The entry
                // reached is stored as division 1, code 2.
                orderer.DroppedDown = true;
                Key(orderer, Keys.Down);
                Key(orderer, Keys.Down);
                Key(orderer, Keys.Return);
                Assert.Equal("見本不動産株式会社", ((TextBox)Field(frm, "txtOrderersName")).Text);
                // DataEntry returns true on a successful save and gives frm the ConstructionCode
                // that the reads below use.
                Assert.True((bool)Call(frm, "DataEntry"));
                Assert.Equal("P1新規工事", Name(frm.ConstructionCode));
                ConstructionBaseInfoDetail dep = new ConstructionBaseInfoDetail();
                // Detail row 102 is expected to hold 工事部, the department name of person 1, written
                // at save time.
                new IOConstructionBaseInfoDetail().SelectAction(string.Format(" Where ConstructionCode = {0} And DetailNo = 102", frm.ConstructionCode), ref dep);
                Assert.Equal("工事部", dep.DetailString);
                ConstructionBaseInfo info = new ConstructionBaseInfo();
                Assert.True(new IOConstructionBaseInfo().SelectAction(string.Format(" Where ConstructionCode = {0}", frm.ConstructionCode), ref info));
                Assert.Equal(new DateTime(2026, 4, 1), info.ConstructionPeriodStart);
                Assert.Equal(new DateTime(2026, 9, 30), info.ConstructionPeriodEnd);
                // The 3,000,000 entered is stored as 3,300,000 in OrdersDecisionPriceInTax, which
                // is 1.1 times the price.
                Assert.Equal(3300000, info.OrdersDecisionPriceInTax);
                Assert.Equal(2, info.ConstructionType);
                Assert.Equal("1:2", info.OrderersDivision + ":" + info.OrderersCode);
                // ConstructionCode is set in the initializer before Show, so the second form loads
                // the saved record, and the orderer name must come back from storage.
                using (FrmConstructionBaseInfo again = new FrmConstructionBaseInfo { ConstructionCode = frm.ConstructionCode })
                {
                    again.Show();
                    Assert.Equal("見本不動産株式会社", ((TextBox)Field(again, "txtOrderersName")).Text);
                }
            }
        }

        /// <summary>The print dialog beside 出勤日報一覧: a 部署 picked with the keyboard (Down on the closed list) or with the mouse wheel lists that department's persons.</summary>
        [Fact]
        public void PrintInfomation_DepartmentPickedWithTheKeyboardOrTheWheelListsItsPersons()
        {
            TestDatabase.Initialize();
            IOMPersonInCharge personDB = new IOMPersonInCharge();
            // Deleting person 9902 before inserting lets the test run again after a failed run
            // left the row behind.
            personDB.DeleteAction(personDB.CreatePrimarykeyString(9902));
            // Person 9902 belongs to department 2. It is listed under 全部署 but drops out once
            // another department is chosen.
            Assert.True(personDB.InsertAction(new PersonInChargeMaster { PersonCode = 9902, PersonName = "他部署太郎", DepartmentCode = 2 }));
            try
            {
                using (FrmPrintInfomation frm = new FrmPrintInfomation { DisplayRangeStyle = 1 })
                {
                    frm.Show();
                    ((RadioButton)Field(frm, "rdoSelect")).Checked = true;
                    ComboBox dep = (ComboBox)Field(frm, "cmbDep");
                    ComboBox person = (ComboBox)Field(frm, "cmbPerson");
                    Assert.Contains("他部署太郎", person.Items.Cast<object>().Select(person.GetItemText));
                    // Down on the closed list moves from 全部署 to the next entry, 工事部. The person
                    // list is then rebuilt with only 全担当者 and that department's person.
                    Key(dep, Keys.Down);
                    Assert.Equal("工事部", dep.Text);
                    Assert.Equal(new[] { "全担当者", "管理者" }, person.Items.Cast<object>().Select(person.GetItemText).ToArray());
                    // A wheel notch up, delta 120, moves the selection back one entry to 全部署,
                    // which lists person 9902 again.
                    Wheel(dep, 120);
                    Assert.Equal("全部署", dep.Text);
                    Assert.Contains("他部署太郎", person.Items.Cast<object>().Select(person.GetItemText));
                }
            }
            finally
            {
                personDB.DeleteAction(personDB.CreatePrimarykeyString(9902));
            }
        }

        /// <summary>The copy dialog's picker lists the ordinary constructions; 複写 copies the picked one as new or as its next branch.</summary>
        [Fact]
        public void Copy_PicksAnOrdinaryConstructionAndCopiesItAsNewOrAsTheNextBranch()
        {
            SeedConstructions();
            // Setting person 1 as construction person and adding ledger rows with ComplateFlg 0
            // make both seeded codes ordinary constructions that the picker lists.
            TestDatabase.Execute("UPDATE ConstructionBaseInfo SET ConstructionPersonCode = 1 WHERE ConstructionCode DIV 1000 = 2026900");
            TestDatabase.Execute("DELETE FROM ConstructionLedger WHERE ConstructionCode DIV 1000 = 2026900");
            TestDatabase.Execute(string.Format("INSERT INTO ConstructionLedger (ConstructionCode, ComplateFlg) VALUES ({0}, 0), ({1}, 0)", s_Code, s_Code + 1));
            string[] listed = null;
            Timer timer = new Timer { Interval = 200 };
            // The picker FrmConstructionDiag opens while btnSelect_Click is still running, so this
            // tick handler reads it. It takes the names from column 2, sorted ordinally so the
            // order is fixed, then selects the 倉庫 row, or closes the picker with its end handler
            // when that row is missing.
            timer.Tick += (s, e) =>
            {
                FrmConstructionDiag diag = Application.OpenForms.OfType<FrmConstructionDiag>().FirstOrDefault();
                if (diag == null || !diag.Visible) return;
                DataGridView dgv = (DataGridView)Field(diag, "dgvMaster");
                listed = dgv.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[2].Value)).Where(n => n.StartsWith("P1テスト")).OrderBy(n => n, StringComparer.Ordinal).ToArray();
                DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells[2].Value) == "P1テスト倉庫");
                if (row != null) dgv.CurrentCell = row.Cells[2];
                Call(diag, row != null ? "btnSelect_Click" : "btnEnd_Click", null, EventArgs.Empty);
            };
            Func<bool, int> copy = bNew =>
            {
                // SubForm and NewConstruction are set before Show. bNew true copies the pick as a
                // new construction, and false copies it as the next branch of the picked one.
                using (FrmNewOrContinueCopy frm = new FrmNewOrContinueCopy { SubForm = true, NewConstruction = bNew })
                {
                    frm.Show();
                    // listed is reset so the assertion sees only the names the picker showed in
                    // this round, not those of the previous copy.
                    listed = null;
                    Call(frm, "btnSelect_Click", null, EventArgs.Empty);
                    Assert.Equal(new[] { "P1テスト倉庫", "P1テスト本社" }, listed);
                    // btnOK_Click makes the copy and leaves its code in ConstructionCode.
                    Call(frm, "btnOK_Click", null, EventArgs.Empty);
                    return frm.ConstructionCode;
                }
            };
            timer.Start();
            int created, branch;
            try
            {
                created = copy(true);
                branch = copy(false);
            }
            finally { timer.Dispose(); }

            // Dividing by 100 drops the last two digits, so s_Code / 100 is 20269001. A new
            // construction must get a code outside that group while keeping the copied name.
            Assert.NotEqual(s_Code / 100, created / 100);
            Assert.Equal("P1テスト倉庫", Name(created));
            // The picked 倉庫 is s_Code + 1, so the next branch is s_Code + 2. That code lies in the
            // test range, and the next SeedConstructions removes it.
            Assert.Equal(s_Code + 2, branch);
            Assert.Equal("P1テスト倉庫", Name(branch));
            TestDatabase.Execute("DELETE FROM ConstructionLedger WHERE ConstructionCode DIV 1000 = 2026900");
            // The new construction's code lies outside the test range, so its rows are deleted by
            // exact code.
            TestDatabase.Execute("DELETE FROM ConstructionBaseInfoDetail WHERE ConstructionCode = " + created);
            TestDatabase.Execute("DELETE FROM ConstructionBaseInfo WHERE ConstructionCode = " + created);
        }

        [Fact]
        public void DRWork_SavesTheDaysThatHaveInputForThePersonAndMonth()
        {
            // Clearing person 1's February 2026 rows first means that only the two days entered
            // below can be found afterwards.
            TestDatabase.Execute("DELETE FROM AttendanceDailyData WHERE PersonCode = 1 AND AttendanceDate BETWEEN '2026-02-01' AND '2026-02-28'");
            using (FrmDRWork frm = new FrmDRWork { PersonCode = 1, TargetDate = 202602 })
            {
                frm.Show();
                DataGridView dgv = (DataGridView)Field(frm, "dgvDays");
                // TargetDate 202602 is February 2026, which has 28 days, and the grid has one row
                // per day.
                Assert.Equal(28, dgv.Rows.Count);
                // Row index 2 is day 3, and column 5 holds the construction code. From 8:30 to
                // 17:00 is 8.5 hours, the value expected in DayTimes.
                dgv.Rows[2].Cells[3].Value = "8:30";
                dgv.Rows[2].Cells[4].Value = "17:00";
                dgv.Rows[2].Cells[5].Value = s_Code;
                // Row index 3 (day 4) gets only a day kind, the text from s_WorkKindString indexed
                // by the enum value, and it is saved even without times.
                dgv.Rows[3].Cells[2].Value = FrmDRWork.s_WorkKindString[(int)AttendanceDailyData.WorkKindFlgDef.PaidHolidays];
                Assert.True((bool)Call(frm, "DataEntry"));
            }
            System.Collections.Generic.List<AttendanceDailyData> saved = new System.Collections.Generic.List<AttendanceDailyData>();
            new IOAttendanceDailyData().SelectAction(" Where PersonCode = 1 And AttendanceDate BETWEEN '2026-02-01' AND '2026-02-28' Order By AttendanceDate", ref saved);
            // Only days with input become rows, so the ordered result is days 3 and 4, and the
            // other 26 days are not stored.
            Assert.Equal(new[] { 3, 4 }, saved.Select(r => r.AttendanceDate.Day).ToArray());
            Assert.Equal(8.5m, saved[0].DayTimes);
            Assert.Equal(s_Code, saved[0].ConstructionCode);
            Assert.Equal((int)AttendanceDailyData.WorkKindFlgDef.PaidHolidays, saved[1].WorkKindFlg);
        }

        /// <summary>The day after the business year closes, the start's daily job writes the closing periods of the year that begins.</summary>
        [Fact]
        public void StartJob_WritesTheClosingPeriodsOfTheNewYear()
        {
            // first is the current month as yyyyMM, for example 202605, the key of the first
            // closing period of the year that begins.
            int first = CommonMotions.cnvInt(DateTime.Today.ToString("yyyyMM"));
            // Setting the business-year end to yesterday makes today the first day of a new
            // business year, which is the case the daily job handles.
            TestDatabase.Execute("UPDATE SystemMaster SET BusinessCompDate = CURDATE() - INTERVAL 1 DAY WHERE SystemCode = 1");
            try
            {
                // The job runs on a fresh ClsSystemOnceExecute, without the menu.
                Call(new ClsSystemOnceExecute(), "CreateClosingDateofMonth");
                ClosingDateOfMonth period = new ClosingDateOfMonth();
                Assert.True(new IOClosingDateOfMonth().SelectAction(new IOClosingDateOfMonth().CreatePrimarykeyString(first, 0), ref period));
                // The expected start date of the period is the 25th of the current month.
                Assert.Equal(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 25), period.StartDate.Date);
            }
            finally
            {
                // This restores the year end to 31 December of the current year: MAKEDATE(year, 1)
                // is 1 January, plus one year, minus one day.
                TestDatabase.Execute("UPDATE SystemMaster SET BusinessCompDate = MAKEDATE(YEAR(CURDATE()), 1) + INTERVAL 1 YEAR - INTERVAL 1 DAY WHERE SystemCode = 1");
                // yyyyMM plus 100 is the same month one year later. For example, the range from
                // 202605 up to but not including 202705 removes the twelve periods written.
                TestDatabase.Execute(string.Format("DELETE FROM ClosingDateOfMonth WHERE TargetDate >= {0} AND TargetDate < {1}", first, first + 100));
            }
        }

        [Fact]
        public void RequestPrint_NumbersTheInvoiceAndMarksTheRequests()
        {
            // Earlier rows of month 209912 are removed so that the invoice numbering starts again
            // at the first number.
            TestDatabase.Execute("DELETE FROM InvoiceData WHERE RequestMonth = 209912");
            TestDatabase.Execute("DELETE FROM RequestHead WHERE RequestNo IN (990001, 990002)");
            // Two requests of one construction and month: 110,000 with 10,000 tax, and 55,000 with
            // 5,000 tax. Together they total 165,000 and 15,000, the amounts passed to
            // EntryInvoice.
            TestDatabase.Execute("INSERT INTO RequestHead (RequestNo, ReqConstructionCode, OrderNo, RequestMonth, OrderersName, RequestTotalAmount, TaxAmount) VALUES (990001, " + s_Code + ", 1, 209912, 'P1商事', 110000, 10000), (990002, " + s_Code + ", 2, 209912, 'P1商事', 55000, 5000)");
            using (FrmRequestPrintSel frm = new FrmRequestPrintSel { ConstructionCode = s_Code, SelectionMode = true })
            {
                frm.Show();
                // m_RequestList is filled when the form opens in selection mode for the
                // construction code, and both inserted heads must be in it.
                System.Collections.Generic.List<RequestHead> heads = (System.Collections.Generic.List<RequestHead>)Field(frm, "m_RequestList");
                Assert.Equal(2, heads.Count);
                // The five strings are passed as nulls.
                Assert.True((bool)Call(frm, "EntryInvoice", heads, "P1商事", new DateTime(2099, 12, 20), 165000L, 15000L, new string[5]));
            }
            InvoiceData invoice = new InvoiceData();
            Assert.True(new IOInvoiceData().SelectAction(" Where RequestMonth = 209912", ref invoice));
            // The invoice number is the request month times 1000 plus a counter: 209912 * 1000 + 1
            // = 209912001 for the first invoice of the month.
            Assert.Equal(209912001, invoice.InvoiceNo);
            Assert.Equal(165000, invoice.TotalAmount);
            RequestHead head = new RequestHead();
            new IORequestHead().SelectAction(" Where RequestNo = 990002", ref head);
            // The second request is checked too, which shows that every request in the list is
            // marked with the invoice number.
            Assert.Equal(209912001, head.InvoiceNo);
        }

        [Fact]
        public void CleanLogFile_RemovesRolledLogsAndKeepsTheActiveOne()
        {
            TestDatabase.Initialize();
            // Logs is under the current working directory, where the cleanup is expected to look
            // for the files.
            string dir = Path.Combine(Directory.GetCurrentDirectory(), "Logs");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Error.log"), "active");
            // A name with a date suffix is the rolled form of the log, while "Error.log" without a
            // suffix is the active one.
            File.WriteAllText(Path.Combine(dir, "Error.log.20200101"), "old");

            ClsCleanUp.CleanLogFile();

            Assert.True(File.Exists(Path.Combine(dir, "Error.log")));
            Assert.False(File.Exists(Path.Combine(dir, "Error.log.20200101")));
        }

        [Fact]
        public void Help_ShowsTwoPagesOfOneScreenOneAfterTheOther()
        {
            // ProcessNo 9901 is used only here, and its old rows are removed so the two inserts
            // below do not clash.
            TestDatabase.Execute("DELETE FROM HelpPage WHERE ProcessNo = 9901");
            for (int page = 1; page <= 2; page++)
            {
                // Each page's text is written to a file in the binary directory and registered as
                // HelpFilePath under page numbers 1 and 2.
                string file = Path.Combine(TestDatabase.BinDirectory, "help9901_" + page + ".txt");
                File.WriteAllText(file, "ページ" + page);
                Assert.True(new IOMHelpPage().InsertAction(new HelpPage { ProcessNo = 9901, HelpPageNo = page, HelpFilePath = file }));
            }
            // ProcessNo selects the screen whose pages are shown, and the form opens at page 1.
            using (FrmHelp frm = new FrmHelp { ProcessNo = 9901, SubExecNo = 1 })
            {
                frm.Show();
                RichTextBox text = (RichTextBox)Field(frm, "rtbHelp");
                Assert.Equal("ページ1", text.Text);
                ((Button)Field(frm, "btnNext")).PerformClick();
                Assert.Equal("ページ2", text.Text);
                // lblPage shows the current page over the page count.
                Assert.Equal("2 / 2", ((Label)Field(frm, "lblPage")).Text);
                ((Button)Field(frm, "btnPrev")).PerformClick();
                Assert.Equal("ページ1", text.Text);
            }
        }

        /// <summary>A day kind picked in the grid's combo cell (the first edit on the screen) is saved and read back.</summary>
        [Fact]
        public void DRWork_SavesTheDayKindPickedInTheComboCell()
        {
            TestDatabase.Execute("DELETE FROM AttendanceDailyData WHERE PersonCode = 1 AND AttendanceDate BETWEEN '2026-03-01' AND '2026-03-31'");
            string paid = FrmDRWork.s_WorkKindString[(int)AttendanceDailyData.WorkKindFlgDef.PaidHolidays];
            using (FrmDRWork frm = new FrmDRWork { PersonCode = 1, TargetDate = 202603 })
            {
                frm.Show();
                DataGridView dgv = (DataGridView)Field(frm, "dgvDays");
                // Row index 4 of March 2026 is the 5th, and column 2 is the day-kind combo cell.
                dgv.CurrentCell = dgv.Rows[4].Cells[2];
                // BeginEdit(true) returns true only when the cell entered edit mode, which makes
                // EditingControl the grid's combo box.
                Assert.True(dgv.BeginEdit(true));
                ((ComboBox)dgv.EditingControl).SelectedItem = paid;
                // The cell is still in edit mode when DataEntry runs, so the stored kind has to
                // come from the edit control's choice.
                Assert.True((bool)Call(frm, "DataEntry"));
            }
            AttendanceDailyData saved = new AttendanceDailyData();
            Assert.True(new IOAttendanceDailyData().SelectAction(" Where PersonCode = 1 And AttendanceDate BETWEEN '2026-03-01' AND '2026-03-31'", ref saved));
            Assert.Equal(new DateTime(2026, 3, 5), saved.AttendanceDate.Date);
            Assert.Equal((int)AttendanceDailyData.WorkKindFlgDef.PaidHolidays, saved.WorkKindFlg);
            // A second form for the same person and month reads the stored row back into the same
            // cell.
            using (FrmDRWork frm = new FrmDRWork { PersonCode = 1, TargetDate = 202603 })
            {
                frm.Show();
                Assert.Equal(paid, ((DataGridView)Field(frm, "dgvDays")).Rows[4].Cells[2].Value);
            }
        }

        /// <summary>A department chosen in the 工事案件 drop-down list filters the list at once (its TextChanged handler runs).</summary>
        [Fact]
        public void MenuSalesList_ChoosingADepartmentFiltersTheListAtOnce()
        {
            SeedConstructions();
            // Moving s_Code + 1 to sales department 2 makes the department filter leave only 倉庫.
            TestDatabase.Execute("UPDATE ConstructionBaseInfo SET SalesDepCode = 2 WHERE ConstructionCode = " + (s_Code + 1));
            // Department 2 is added with validity from 2000 to 9999 so that it is listed, and the
            // finally block deletes it again.
            Assert.True(new IOMDepartment().InsertAction(new System.Collections.Generic.List<DepartmentMaster> { new DepartmentMaster { DepartmentCode = 2, DisplayOrder = 2, DepartmentString = "営業部", StartDate = new DateTime(2000, 1, 1), CompDate = new DateTime(9999, 12, 31) } }));
            try
            {
                using (FrmMenu menu = new FrmMenu("/NOCHECK"))
                {
                    Field(menu, "m_CheckProc", new ClsSystemOnceExecute());
                    Call(menu, "SetInitObject");
                    DataGridView dgv = (DataGridView)Field(menu, "dgvSalesInProjects");
                    Call(menu, "DispSalesInProjects");

                    ((ComboBox)Field(menu, "comboBox1")).SelectedValue = 2;
                    // DispSalesInProjects is not called after SelectedValue is set, so the combo's
                    // TextChanged handler must refresh the grid on its own.
                    Assert.Equal(new[] { "P1テスト倉庫" }, dgv.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[3].Value)).Where(s => s.StartsWith("P1テスト")).ToArray());
                }
            }
            finally
            {
                TestDatabase.Execute("DELETE FROM DepartmentMaster WHERE DepartmentCode = 2");
            }
        }

        /// <summary>Two months' applications of one person, kind and number, made the same day, are two rows of the 個人承認 tab, each with its own approvers.</summary>
        [Fact]
        public void MenuPersonApprovals_ListTwoMonthsOfOneKindAndNumberAsTwoApplications()
        {
            TestDatabase.Initialize();
            // Person 2 and the route for approval code 20 are set up through ApprovalUi. The
            // finally block deletes person 2's rows from three tables and the ApprovalMaster
            // route.
            ApprovalUi.Person(2, "承認　太郎");
            ApprovalUi.Route(20, 2, 1);
            TestDatabase.Execute("DELETE FROM PersonApproval WHERE PersonCode = 1 AND ApprovalCode = 20");
            // The two applications differ only in OrderDate, 202404 and 202405, and share kind 20,
            // number 1 and the petition date, so the listing must keep the months apart.
            foreach (int month in new[] { 202404, 202405 })
                TestDatabase.Execute("INSERT INTO PersonApproval (PersonCode, ApprovalCode, OrderDate, OrderNo, SeqNo, PersonCodeApproval, PetitionApprovalDate, ApprovalStatus, EntryDate, UpdateDate)"
                    + " VALUES (1, 20, " + month + ", 1, 1, 1, CURDATE(), 0, NOW(), NOW())");
            try
            {
                using (FrmMenu menu = new FrmMenu("/NOCHECK"))
                {
                    Field(menu, "m_CheckProc", new ClsSystemOnceExecute());
                    Call(menu, "SetInitObject");
                    Call(menu, "DispPersonApp");
                    DataGridView dgv = (DataGridView)Field(menu, "dgvPersonApp");
                    // Column 2 is the kind and column 3 the month. Counting non-empty cells from
                    // index 13 counts the approvers shown, which is 2 for each row, with the newer
                    // month first.
                    Assert.Equal(new[] { "202405:2", "202404:2" }, dgv.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells[2].Value) == "20")
                        .Select(r => r.Cells[3].Value + ":" + r.Cells.Cast<DataGridViewCell>().Skip(13).Count(c => Convert.ToString(c.Value).Length > 0)).ToArray());
                }
            }
            finally
            {
                TestDatabase.Execute("DELETE FROM PersonApproval WHERE PersonCode = 1 AND ApprovalCode = 20");
                TestDatabase.Execute("DELETE FROM ApprovalMaster WHERE ApprovalCode = 20 AND DepartmentCode = 1");
                foreach (string t in new[] { "PersonInChargeMaster", "ChgChargeDep", "PersonDepartmentMaster" })
                    TestDatabase.Execute("DELETE FROM " + t + " WHERE PersonCode = 2");
            }
        }

        /// <summary>Two received constructions of one department with the same price both count in the 工事案件 order total.</summary>
        [Fact]
        public void MenuOrderTotal_CountsTwoConstructionsWithTheSameDepartmentAndPrice()
        {
            SeedConstructions();
            using (FrmMenu menu = new FrmMenu("/NOCHECK"))
            {
                Field(menu, "m_CheckProc", new ClsSystemOnceExecute());
                Call(menu, "SetInitObject");
                Label total = (Label)Field(menu, "lblTotal03");
                // Each call recomputes the total and parses the label after trimming '\\' and '-'
                // characters from its ends.
                Func<long> shown = () => { Call(menu, "ConstructionTotalCalc"); return CommonMotions.cnvLong(total.Text.Trim('\\', '-')); };
                // before includes whatever other constructions contribute, so only the increase is
                // checked.
                long before = shown();
                // Both seeded codes get status 4, department 1 and price 1,200,000. Their year or
                // period column, chosen by BasePeriodYear, is set to the value in numUDConstPro,
                // so both fall in the total.
                TestDatabase.Execute(string.Format("UPDATE ConstructionBaseInfo SET ConstructionStatusFlg = 4, ConstrDepCode = 1, OrdersDecisionPrice = 1200000, {0} = {1} WHERE ConstructionCode IN ({2}, {3})",
                    CommonMotions.BasePeriodYear() ? "ConstructionPeriod" : "ConstructionYear", ((NumericUpDown)Field(menu, "numUDConstPro")).Value, s_Code, s_Code + 1));
                // Two identical constructions add 2 × 1,200,000 = 2,400,000, whereas counting only
                // one would add 1,200,000.
                Assert.Equal(before + 2400000, shown());
            }
        }
    }
}
