/*
 * Drives the site-management Windows Forms screens end to end against a real test database:
 * minutes, safety patrol requests, action and vehicle calendars, headcount totals, daily report
 * and work lists, and the calendar and subcontractor pickers. Each test first clears or seeds its
 * rows with TestDatabase.Execute, then opens a form through Shown, sets controls and calls private
 * handlers through DailyReportUi, and finally checks the saved rows with DailyReportUi.Query or
 * the queued step in ClsExcute. Message boxes are answered through DailyReportUi.AnswerBoxes,
 * whose returned texts the refusal tests search. ClsExcute holds static process state, so tests
 * that use it clear it before and after.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.DataEntry;
using ProcessManagement.Forms.SubForms;
using Xunit;

namespace ProcessManagement.Tests
{
    public class SiteManagementTests
    {
        /// <summary>
        /// Construction code shared by every construction-based test; each such test deletes its
        /// own rows for this code before acting, so results do not depend on earlier runs or on
        /// test order.
        /// </summary>
        private const int Code = 990602;

        /// <summary>
        /// Show raises the form's Load, and DoEvents then drains the queued window messages, so
        /// grids and labels are filled before the caller reads or sets them.
        /// </summary>
        private static T Shown<T>(T frm) where T : Form
        {
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        [Fact]
        public void MinutesWithAttendeesSaveAndReopen()
        {
            // The same code is re-registered with a test-specific name; the list test later reads
            // that name back from the grid, so the name given here is what the screens display.
            DailyReportUi.Construction(Code, "議事録試験工事");
            // Clears the header, attendee and detail tables for the code so the count of two
            // attendees and the reopened values can only come from this save.
            foreach (string t in new[] { "ProceedingsData", "ProceedingsDataAttend", "ProceedingsDataDetail" })
                TestDatabase.Execute(string.Format("DELETE FROM {0} WHERE ConstructionCode = {1}", t, Code));

            FrmProceedings frm = Shown(new FrmProceedings { ConstructionCode = Code });
            // Times are asserted later as hour times 100 plus minute: hour 9 gives
            // StartMeetingTime 900, and hour 10 with minute 30 gives EndMeetingTime 1030.
            DailyReportUi.Get<NumericUpDown>(frm, "numUD1").Value = 9;
            DailyReportUi.Get<NumericUpDown>(frm, "numUD3").Value = 10;
            DailyReportUi.Get<NumericUpDown>(frm, "numUD4").Value = 30;
            DailyReportUi.Get<RadioButton>(frm, "radioButton2").Checked = true;
            DailyReportUi.Get<TextBox>(frm, "textBox1").Text = "本社会議室";
            DataGridViewEX person = DailyReportUi.Get<DataGridViewEX>(frm, "dgvPerson");
            person.Rows[0].Cells[0].Value = "発注者"; person.Rows[0].Cells[1].Value = "佐藤";
            person.Rows[1].Cells[0].Value = "工事部"; person.Rows[1].Cells[1].Value = "鈴木";
            DataGridViewEX detail = DailyReportUi.Get<DataGridViewEX>(frm, "dgvAllDisplay");
            // Detail rows 0 and 2 are filled with row 1 left empty; the reopen check reads row 2
            // back at the same index, so the gap survives the round trip.
            detail.Rows[0].SetValues("1", "工程", "来週から足場組立");
            detail.Rows[2].SetValues("2", "安全", "朝礼で周知");
            frm.ActiveControl = detail;
            // DataEntryProcess is called with one false argument and must return true; the detail
            // grid is made the active control first, as in the refusal test further down.
            Assert.True((bool)DailyReportUi.Call(frm, "DataEntryProcess", false));
            frm.Close();

            object[] head = (object[])DailyReportUi.Query(string.Format("SELECT StartMeetingTime, EndMeetingTime, CreatorCode, PalceFlag, MeetingPalce FROM ProceedingsData WHERE ConstructionCode = {0}", Code))[0];
            // Non-string columns go through Convert.ToInt32 so the comparison holds whatever
            // numeric type the provider returns; with radioButton2 checked the stored PalceFlag is
            // 0 and the place text is kept.
            Assert.Equal(new object[] { 900, 1030, 1, 0, "本社会議室" }, head.Select(x => x is string ? x : (object)Convert.ToInt32(x)).ToArray());
            Assert.Equal(2, DailyReportUi.Query(string.Format("SELECT * FROM ProceedingsDataAttend WHERE ConstructionCode = {0}", Code)).Count);

            // A fresh form instance on the same code must load everything back from the database,
            // proving the save wrote detail rows, attendees and the place text, not just the
            // header.
            FrmProceedings again = Shown(new FrmProceedings { ConstructionCode = Code });
            DataGridViewEX rows = DailyReportUi.Get<DataGridViewEX>(again, "dgvAllDisplay");
            Assert.Equal("朝礼で周知", rows.Rows[2].Cells[2].Value);
            Assert.Equal("鈴木", DailyReportUi.Get<DataGridViewEX>(again, "dgvPerson").Rows[1].Cells[1].Value);
            Assert.Equal("本社会議室", DailyReportUi.Get<TextBox>(again, "textBox1").Text);
            again.Close();
        }

        [Fact]
        public void SafetyPatrolRequestSavesCheckedSubcontractors()
        {
            DailyReportUi.Construction(Code, "安全試験工事");
            // Three tables are cleared: the request header, its detail and the ledger detail that
            // lists which companies belong to the construction.
            TestDatabase.Execute(string.Format("DELETE FROM SFPData WHERE ConstructionCode = {0}", Code));
            TestDatabase.Execute(string.Format("DELETE FROM SFPDataDetail WHERE ConstructionCode = {0}", Code));
            TestDatabase.Execute(string.Format("DELETE FROM ConstructionLedgerDetail WHERE ConstructionCode = {0}", Code));
            DailyReportUi.Companies(99011, "安全建設", 99012, "第二工業");
            // LineCount 1 and 2 place the two companies in that order, which is why grid row 1
            // shows the second company in the assertion that follows.
            TestDatabase.Execute(string.Format("INSERT INTO ConstructionLedgerDetail (ConstructionCode, GroupCount, LineCount, CompanyType, CompanyCode) VALUES ({0}, 1, 1, 1, 99011), ({0}, 1, 2, 1, 99012)", Code));

            FrmSafetyPatrol frm = Shown(new FrmSafetyPatrol { ConstructionCode = Code, PersonCode = 1 });
            DataGridViewEX grid = DailyReportUi.Get<DataGridViewEX>(frm, "dgvMaster");
            Assert.Equal("第二工業", grid.Rows[1].Cells[2].Value);
            // Only row 1 is ticked in column 3, so the detail table must end up with the single
            // company 99012 and not 99011.
            grid.Rows[1].Cells[3].Value = true;
            DailyReportUi.Get<TextBox>(frm, "textBox1").Text = "足場点検";
            Assert.True((bool)DailyReportUi.Call(frm, "DataEntryProcess"));
            frm.Close();

            // DATE(RequestDate) > CURDATE() yields 1 when the stored request date is after today;
            // the form's default date therefore must already be in the future, since this test
            // never sets it.
            object[] head = (object[])DailyReportUi.Query(string.Format("SELECT DataCount, PersonCode, StringValue, DATE(RequestDate) > CURDATE() FROM SFPData WHERE ConstructionCode = {0}", Code))[0];
            Assert.Equal("足場点検", head[2]);
            Assert.Equal(1, Convert.ToInt32(head[3]));
            ArrayList detail = DailyReportUi.Query(string.Format("SELECT CompanyCode FROM SFPDataDetail WHERE ConstructionCode = {0}", Code));
            Assert.Single(detail);
            Assert.Equal(99012, Convert.ToInt32(((object[])detail[0])[0]));
        }

        [Fact]
        public void ActionScheduleEntrySavesTheMonth()
        {
            DailyReportUi.Login();
            // Day 10 exists in every month, so the test runs on any date; the delete below
            // restricts itself to person 1 and this year and month.
            DateTime day = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 10);
            TestDatabase.Execute(string.Format("DELETE FROM ActionScheduleData WHERE PersonCode = 1 AND TargetYear = {0} AND TargetMonth = {1}", day.Year, day.Month));
            FrmActionCalendar frm = Shown(new FrmActionCalendar { SelectPersonCode = 1, ToMounth = day.Month });
            // The cell index is looked up by the day label's text rather than computed from the
            // day, and that same index then selects the matching text box in m_ActionText.
            int cell = DailyReportUi.Get<System.Collections.Generic.List<Label>>(frm, "m_lblDays").FindIndex(l => l.Text == "10");
            DailyReportUi.Get<TextBox[]>(frm, "m_ActionText")[cell].Text = "現場打合せ";
            DailyReportUi.AnswerBoxes(() => DailyReportUi.Call(frm, "btnDataEntry_Click", null, EventArgs.Empty), DialogResult.Yes);

            ArrayList rows = DailyReportUi.Query(string.Format("SELECT ActionSchedule FROM ActionScheduleData WHERE PersonCode = 1 AND TargetDate = '{0:yyyy-MM-dd}'", day));
            Assert.Equal("現場打合せ", ((object[])rows[0])[0]);
            // Saving writes one row per day of the month even though only one day has text, so a
            // 30-day month gives 30 rows and a 31-day month 31.
            Assert.Equal(DateTime.DaysInMonth(day.Year, day.Month), DailyReportUi.Query(string.Format("SELECT * FROM ActionScheduleData WHERE PersonCode = 1 AND TargetYear = {0} AND TargetMonth = {1}", day.Year, day.Month)).Count);
        }

        [Fact]
        public void VehicleBookingSavesMorningSlotForLoginUser()
        {
            DailyReportUi.Login();
            DateTime day = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 12);
            DailyReportUi.Vehicle(9901, "試験車両");
            // DirectFlg is set along with the vehicle and month; m_ReservationPersonName1 is the
            // morning slot here and m_ReservationPersonName2 the afternoon slot in the cancel
            // test.
            FrmVehicleCalendar frm = Shown(new FrmVehicleCalendar { SelectVehicleCode = 9901, ToMounth = day.Month, DirectFlg = true });
            int cell = DailyReportUi.Get<System.Collections.Generic.List<Label>>(frm, "m_lblDays").FindIndex(l => l.Text == "12");
            Label morning = DailyReportUi.Get<Label[]>(frm, "m_ReservationPersonName1")[cell];
            // Double-clicking an empty slot fills it with the logged-in user's name at once,
            // before anything is saved.
            DailyReportUi.Call(frm, "Reservation_DoubleClick", morning, EventArgs.Empty);
            Assert.Equal(CommonMotions.LoginUserData.PersonName, morning.Text);
            DailyReportUi.AnswerBoxes(() => DailyReportUi.Call(frm, "btnDataEntry_Click", null, EventArgs.Empty), DialogResult.Yes);

            // Exactly one row must exist for vehicle 9901, dated the chosen day and owned by the
            // login user; the date is formatted in SQL so it compares as a plain string.
            ArrayList rows = DailyReportUi.Query(string.Format("SELECT DATE_FORMAT(TargetDate, '%Y-%m-%d'), MorningAfternoon, PersonCode FROM VehicleScheduleData WHERE VehicleCode = 9901"));
            Assert.Single(rows);
            Assert.Equal(day.ToString("yyyy-MM-dd"), ((object[])rows[0])[0]);
            Assert.Equal(CommonMotions.LoginUserData.PersonCode, Convert.ToInt32(((object[])rows[0])[2]));
        }

        [Fact]
        public void NumberOfWorkersTotalsHeadcountPerTradeAndMonth()
        {
            DailyReportUi.Construction(Code, "人数試験工事");
            TestDatabase.Execute(string.Format("DELETE FROM DailyDataDetail WHERE ConstructionCode = {0}", Code));
            TestDatabase.Execute("DELETE FROM SubContractorJobCategory WHERE JobCategoryCode = 9911");
            TestDatabase.Execute("INSERT INTO SubContractorJobCategory (JobCategoryCode, JobCategoryName, EntryDate, UpdateDate) VALUES (9911, '型枠工', NOW(), NOW())");
            // Three headcounts for job category 9911 under company -1: January rows 2 and 3, one
            // later row 4. Expected totals are 2+3+4 = 9 overall and 2+3 = 5 for January.
            TestDatabase.Execute(string.Format("INSERT INTO DailyDataDetail (PersonCode, DailyDataDate, ConstructionCode, SeqNo, JobCategoryCode, CompanyCode, TodayHeadCount) VALUES " +
                "(1, '2026-01-10', {0}, 1, 9911, -1, 2), (1, '2026-01-11', {0}, 1, 9911, -1, 3), (1, '2026-02-01', {0}, 1, 9911, -1, 4)", Code));
            FrmNumberOfWorkers frm = Shown(new FrmNumberOfWorkers { ConstructionCode = Code, PersonCode = 1 });
            DataGridViewEX grid = DailyReportUi.Get<DataGridViewEX>(frm, "dgvMain");
            // Row 0 shows the category name, the company -1 rows under the fixed label in cell 4,
            // 9.0 in cell 5 and 5.0 in cell 6; lblCompTotal shows 9 without a decimal.
            Assert.Equal("型枠工", grid.Rows[0].Cells[2].Value);
            Assert.Equal("自　　社", grid.Rows[0].Cells[4].Value);
            Assert.Equal("9.0", grid.Rows[0].Cells[5].Value);
            Assert.Equal("5.0", grid.Rows[0].Cells[6].Value);
            Assert.Equal("9", DailyReportUi.Get<Label>(frm, "lblCompTotal").Text);
            frm.Close();
        }
        [Fact]
        public void DailyReportListOpensNewReportForTheRow()
        {
            DailyReportUi.Construction(Code, "一覧試験工事");
            TestDatabase.Execute(string.Format("DELETE FROM DailyDataConstruction WHERE ConstructionCode = {0}", Code));
            // ClsExcute state is static and shared across tests, so it is reset and seeded with
            // the list step before the form reads it.
            ClsExcute.ClearProcess();
            ClsExcute.NextProcess(ClsExcute.ProcessExecuteNo.DailyReportList);
            FrmDRList frm = Shown(new FrmDRList { ExecuteFlg = (int)ClsExcute.ProcessExecuteNo.DRConstruction });
            DataGridViewEX grid = DailyReportUi.Get<DataGridViewEX>(frm, "dgvMaster");
            // The list holds other constructions too, so the row is found by the code in cell 4
            // instead of by position.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(r.Cells[4].Value) == Code);
            Assert.Equal("一覧試験工事", row.Cells[5].Value);
            grid.CurrentCell = row.Cells[5];
            DailyReportUi.Call(frm, "btnDataEntry_Click", null, EventArgs.Empty);

            // After the entry button the process at the current pointer must be DRConstruction
            // with the code in IntExecParameter[0], 1 in IntExecParameter[3] and
            // BoolExecParameter[0] true.
            ProcessParameter next = ClsExcute.ProcControlPara[ClsExcute.GetNowProcessPoint()];
            Assert.Equal((int)ClsExcute.ProcessExecuteNo.DRConstruction, next.ProcNo);
            Assert.Equal(Code, next.IntExecParameter[0]);
            Assert.Equal(1, next.IntExecParameter[3]);
            Assert.True(next.BoolExecParameter[0]);
            ClsExcute.ClearProcess();
        }

        [Fact]
        public void WorkCalendarQueuesNoticeForChosenDay()
        {
            DailyReportUi.Login();
            ClsExcute.ClearProcess();
            ClsExcute.NextProcess(ClsExcute.ProcessExecuteNo.DRWork);
            FrmDRWorkCalender frm = Shown(new FrmDRWorkCalender { ExceNo = 6 });
            // Starting from tomorrow and skipping Saturday and Sunday gives a future weekday,
            // which the calendar shows white; a weekday not listed as a holiday is assumed.
            DateTime day = DateTime.Today.AddDays(1);
            while (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday) day = day.AddDays(1);
            // The month combo's value is year times 100 plus month, so month 7 of a year ends in
            // 07; m_Labels is then indexed by day minus 1.
            DailyReportUi.Get<ComboBoxEX>(frm, "comboBox1").SelectedValue = day.Year * 100 + day.Month;
            Label label = DailyReportUi.Get<Label[]>(frm, "m_Labels")[day.Day - 1];
            Assert.Equal(System.Drawing.Color.White, label.BackColor);
            DailyReportUi.Call(frm, "LabelDays_DoubleClick", label, EventArgs.Empty);

            // Double-clicking the day queues an AttendanceNotice step carrying ExceNo 6 in
            // IntExecParameter[2] and the picked date in DateExecParameter[0].
            ProcessParameter next = ClsExcute.ProcControlPara[ClsExcute.GetNowProcessPoint()];
            Assert.Equal((int)ClsExcute.ProcessExecuteNo.AttendanceNotice, next.ProcNo);
            Assert.Equal(6, next.IntExecParameter[2]);
            Assert.Equal(day.Date, next.DateExecParameter[0]);
            ClsExcute.ClearProcess();
        }

        [Fact]
        public void WorkReportListShowsEachPersonForTheMonth()
        {
            DailyReportUi.Login();
            DB.IOAccess.IOMPersonInCharge personDB = new DB.IOAccess.IOMPersonInCharge();
            // Person 9601 is deleted before the insert so a leftover from an earlier run cannot
            // make InsertAction fail; the same delete runs again at the end.
            personDB.DeleteAction(personDB.CreatePrimarykeyString(9601));
            Assert.True(personDB.InsertAction(new PersonInChargeMaster { PersonCode = 9601, PersonName = "現場太郎", DepartmentCode = 1, EmployeeClassFlg = 1, WorkingCode = 1, StartDate = new DateTime(2020, 4, 1) }));
            ClsExcute.ClearProcess();
            ClsExcute.NextProcess(ClsExcute.ProcessExecuteNo.AttendanceList);
            FrmDRWorkList frm = Shown(new FrmDRWorkList());
            DataGridViewEX grid = DailyReportUi.Get<DataGridViewEX>(frm, "dgvList");
            // The row is found by person code in cell 0; cell 3 holds the name and cell 4 the
            // report status text asserted for this person.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(r.Cells[0].Value) == 9601);
            Assert.Equal("現場太郎", row.Cells[3].Value);
            Assert.Equal("未作成", row.Cells[4].Value);
            frm.Close();
            ClsExcute.ClearProcess();
            personDB.DeleteAction(personDB.CreatePrimarykeyString(9601));
        }

        [Fact]
        public void ReportCalendarMarksReportDaysAndReturnsThePick()
        {
            DailyReportUi.Construction(Code, "暦試験工事");
            DateTime day = DateTime.Today.AddDays(-3);
            TestDatabase.Execute(string.Format("DELETE FROM DailyDataConstruction WHERE ConstructionCode = {0}", Code));
            // Exactly one report row is seeded three days back, so BoldedDates must contain that
            // single date and nothing else.
            TestDatabase.Execute(string.Format("INSERT INTO DailyDataConstruction (PersonCode, DailyDataDate, ConstructionCode) VALUES (1, '{1:yyyy-MM-dd}', {0})", Code, day));
            FrmSelectCalenderData frm = Shown(new FrmSelectCalenderData { ExecProcNo = (int)ClsExcute.ProcessExecuteNo.DRConstruction, ConstrCode = Code, StartDate = day });
            MonthCalendar cal = DailyReportUi.Get<MonthCalendar>(frm, "calDataDate");
            Assert.Equal(new[] { day.Date }, cal.BoldedDates);
            // btnSelect_Click must close the selection with OK and expose the date the calendar
            // opened on through SelectDate.
            DailyReportUi.Call(frm, "btnSelect_Click", null, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, frm.DialogResult);
            Assert.Equal(day.Date, frm.SelectDate);
        }

        [Fact]
        public void SubcontractorPickerKeepsOnlyTheTradesCompanies()
        {
            DailyReportUi.Login();
            DailyReportUi.Companies(99021, "鳶建設", 99022, "設備工業");
            TestDatabase.Execute("DELETE FROM SubContractorJobLink WHERE CompanyCode IN (99021, 99022)");
            // Each company is linked to a different job category, so filtering on 9922 must leave
            // only company 99022 in the grid.
            TestDatabase.Execute("INSERT INTO SubContractorJobLink (CompanyCode, JobCategoryCode, EntryDate, UpdateDate) VALUES (99021, 9921, NOW(), NOW()), (99022, 9922, NOW(), NOW())");
            FrmSubConJobDiag frm = Shown(new FrmSubConJobDiag { ConstructionCode = Code, JobCateCode = 9922 });
            DataGridViewEX grid = DailyReportUi.Get<DataGridViewEX>(frm, "dgvMaster");
            Assert.Equal(new object[] { 99022 }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value).ToArray());
            // Selecting the only row sets EndButton to OK and puts that company's name in
            // SelectData.
            DailyReportUi.Call(frm, "btnSelect_Click", null, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, frm.EndButton);
            Assert.Equal("設備工業", frm.SelectData.CompanyName);
        }
        [Fact]
        public void MinutesNeedATimeAndAPlaceOffSite()
        {
            DailyReportUi.Construction(Code, "議事録試験工事");
            TestDatabase.Execute(string.Format("DELETE FROM ProceedingsData WHERE ConstructionCode = {0}", Code));
            FrmProceedings frm = Shown(new FrmProceedings { ConstructionCode = Code });
            frm.ActiveControl = DailyReportUi.Get<DataGridViewEX>(frm, "dgvAllDisplay");
            // saved starts as true so Assert.False later proves DataEntryProcess actually returned
            // false rather than never running.
            bool saved = true;
            // With no time set the first call must report the missing-time message; after setting
            // hour 13 and choosing radioButton2 with no place text, the second call must report
            // the missing-place message.
            Assert.Contains(DailyReportUi.AnswerBoxes(() => saved = (bool)DailyReportUi.Call(frm, "DataEntryProcess", false)), t => t.Contains("時間が設定されていません"));
            DailyReportUi.Get<NumericUpDown>(frm, "numUD1").Value = 13;
            DailyReportUi.Get<RadioButton>(frm, "radioButton2").Checked = true;
            Assert.Contains(DailyReportUi.AnswerBoxes(() => saved = (bool)DailyReportUi.Call(frm, "DataEntryProcess", false)), t => t.Contains("打合せ場所が入力されていません"));
            Assert.False(saved);
            // Neither refused call may write a header row; the final close is answered Yes to get
            // past the discard question.
            Assert.Empty(DailyReportUi.Query(string.Format("SELECT * FROM ProceedingsData WHERE ConstructionCode = {0}", Code)));
            DailyReportUi.AnswerBoxes(frm.Close, DialogResult.Yes);
        }

        [Fact]
        public void SafetyPatrolCannotBeRequestedForToday()
        {
            DailyReportUi.Construction(Code, "安全試験工事");
            TestDatabase.Execute(string.Format("DELETE FROM SFPData WHERE ConstructionCode = {0}", Code));
            FrmSafetyPatrol frm = Shown(new FrmSafetyPatrol { ConstructionCode = Code, PersonCode = 1 });
            // Setting the patrol date to today triggers the refusal message and a false result,
            // and no SFPData row is written.
            DailyReportUi.Get<DateTimePicker>(frm, "dtPatrolDate").Value = DateTime.Today;
            bool saved = true;
            Assert.Contains(DailyReportUi.AnswerBoxes(() => saved = (bool)DailyReportUi.Call(frm, "DataEntryProcess")), t => t.Contains("本日以前は申請できません"));
            Assert.False(saved);
            Assert.Empty(DailyReportUi.Query(string.Format("SELECT * FROM SFPData WHERE ConstructionCode = {0}", Code)));
        }

        [Fact]
        public void ActionScheduleLongerThanThirtyCharactersIsRefused()
        {
            DailyReportUi.Login();
            TestDatabase.Execute(string.Format("DELETE FROM ActionScheduleData WHERE PersonCode = 1 AND TargetYear = {0} AND TargetMonth = {1}", DateTime.Today.Year, DateTime.Today.Month));
            FrmActionCalendar frm = Shown(new FrmActionCalendar { SelectPersonCode = 1, ToMounth = DateTime.Today.Month });
            int cell = DailyReportUi.Get<System.Collections.Generic.List<Label>>(frm, "m_lblDays").FindIndex(l => l.Text == "1");
            // 31 characters is one more than the 30 the test name allows; the save answers Yes to
            // the question, then shows the input-error message and writes nothing.
            DailyReportUi.Get<TextBox[]>(frm, "m_ActionText")[cell].Text = new string('予', 31);
            Assert.Contains(DailyReportUi.AnswerBoxes(() => DailyReportUi.Call(frm, "btnDataEntry_Click", null, EventArgs.Empty), DialogResult.Yes), t => t.Contains("入力エラーがあります"));
            Assert.Empty(DailyReportUi.Query(string.Format("SELECT * FROM ActionScheduleData WHERE PersonCode = 1 AND TargetYear = {0} AND TargetMonth = {1}", DateTime.Today.Year, DateTime.Today.Month)));
        }

        [Fact]
        public void DoubleClickOnABookedSlotCancelsTheBooking()
        {
            DailyReportUi.Login();
            DateTime day = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 20);
            DailyReportUi.Vehicle(9902, "予約車両");
            // A booking for person 1 is seeded in slot 2 on day 20, so the afternoon label must
            // show the login user's name when the form opens.
            TestDatabase.Execute(string.Format("INSERT INTO VehicleScheduleData (TargetDate, VehicleCode, MorningAfternoon, PersonCode, TargetYear, TargetMonth, TargetDay, EntryDate, UpdateDate) VALUES ('{0:yyyy-MM-dd}', 9902, 2, 1, {0:yyyy}, {1}, 20, NOW(), NOW())", day, day.Month));
            FrmVehicleCalendar frm = Shown(new FrmVehicleCalendar { SelectVehicleCode = 9902, ToMounth = day.Month, DirectFlg = true });
            int cell = DailyReportUi.Get<System.Collections.Generic.List<Label>>(frm, "m_lblDays").FindIndex(l => l.Text == "20");
            Label afternoon = DailyReportUi.Get<Label[]>(frm, "m_ReservationPersonName2")[cell];
            Assert.Equal(CommonMotions.LoginUserData.PersonName, afternoon.Text);
            // Double-clicking one's own booked slot clears the label, and saving then removes the
            // row from the table.
            DailyReportUi.Call(frm, "Reservation_DoubleClick", afternoon, EventArgs.Empty);
            Assert.Equal("", afternoon.Text);
            DailyReportUi.AnswerBoxes(() => DailyReportUi.Call(frm, "btnDataEntry_Click", null, EventArgs.Empty), DialogResult.Yes);
            Assert.Empty(DailyReportUi.Query("SELECT * FROM VehicleScheduleData WHERE VehicleCode = 9902"));
        }

        [Fact]
        public void WorkCalendarRefusesPastDaysAndHolidaysForLeave()
        {
            DailyReportUi.Login();
            ClsExcute.ClearProcess();
            ClsExcute.NextProcess(ClsExcute.ProcessExecuteNo.DRWork);
            DateTime holiday = DateTime.Today.AddDays(1);
            while (holiday.DayOfWeek == DayOfWeek.Saturday || holiday.DayOfWeek == DayOfWeek.Sunday) holiday = holiday.AddDays(1);
            TestDatabase.Execute(string.Format("DELETE FROM HolidayCalenderMaster WHERE Holiday = '{0:yyyy-MM-dd}'", holiday));
            TestDatabase.Execute(string.Format("INSERT INTO HolidayCalenderMaster (Holiday) VALUES ('{0:yyyy-MM-dd}')", holiday));
            FrmDRWorkCalender frm = Shown(new FrmDRWorkCalender { ExceNo = 6 });
            DailyReportUi.Get<ComboBoxEX>(frm, "comboBox1").SelectedValue = holiday.Year * 100 + holiday.Month;
            Label label = DailyReportUi.Get<Label[]>(frm, "m_Labels")[holiday.Day - 1];
            Assert.Equal(System.Drawing.Color.Red, label.BackColor);
            Assert.Contains(DailyReportUi.AnswerBoxes(() => DailyReportUi.Call(frm, "LabelDays_DoubleClick", label, EventArgs.Empty)), t => t.Contains("休日は選択できません"));
            // Switching back to the current month tests the second rule: today itself is refused
            // with a different message from the holiday one.
            DailyReportUi.Get<ComboBoxEX>(frm, "comboBox1").SelectedValue = DateTime.Today.Year * 100 + DateTime.Today.Month;
            Label today = DailyReportUi.Get<Label[]>(frm, "m_Labels")[DateTime.Today.Day - 1];
            Assert.Contains(DailyReportUi.AnswerBoxes(() => DailyReportUi.Call(frm, "LabelDays_DoubleClick", today, EventArgs.Empty)), t => t.Contains("本日以前の届は作成できません"));
            // Neither refused double-click queues a new step, so the current process is still
            // DRWork; the seeded holiday is removed before state is cleared.
            Assert.Equal((int)ClsExcute.ProcessExecuteNo.DRWork, ClsExcute.ProcControlPara[ClsExcute.GetNowProcessPoint()].ProcNo);
            TestDatabase.Execute(string.Format("DELETE FROM HolidayCalenderMaster WHERE Holiday = '{0:yyyy-MM-dd}'", holiday));
            ClsExcute.ClearProcess();
        }
        [Fact]
        public void DeletingAMonthRemovesOnlyThatPersonsOrVehiclesEntries()
        {
            DailyReportUi.Login();
            DateTime day = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 5);
            // All action rows for the month are cleared, then one is seeded for person 1 and one
            // for 9601, so the deletion must spare the other person.
            TestDatabase.Execute(string.Format("DELETE FROM ActionScheduleData WHERE TargetYear = {0} AND TargetMonth = {1}", day.Year, day.Month));
            TestDatabase.Execute(string.Format("INSERT INTO ActionScheduleData (TargetDate, PersonCode, ActionSchedule, TargetYear, TargetMonth, TargetDay, EntryDate, UpdateDate) VALUES ('{0:yyyy-MM-dd}', 1, '打合せ', {0:yyyy}, {1}, 5, NOW(), NOW()), ('{0:yyyy-MM-dd}', 9601, '研修', {0:yyyy}, {1}, 5, NOW(), NOW())", day, day.Month));
            DailyReportUi.Vehicle(9903, "削除車両");
            DailyReportUi.Vehicle(9904, "残す車両");
            // Vehicles 9903 and 9904 each get a morning booking on day 5; deleting through the
            // 9903 calendar must leave 9904's row.
            TestDatabase.Execute(string.Format("INSERT INTO VehicleScheduleData (TargetDate, VehicleCode, MorningAfternoon, PersonCode, TargetYear, TargetMonth, TargetDay, EntryDate, UpdateDate) VALUES ('{0:yyyy-MM-dd}', 9903, 1, 1, {0:yyyy}, {1}, 5, NOW(), NOW()), ('{0:yyyy-MM-dd}', 9904, 1, 1, {0:yyyy}, {1}, 5, NOW(), NOW())", day, day.Month));

            FrmActionCalendar action = Shown(new FrmActionCalendar { SelectPersonCode = 1, ToMounth = day.Month });
            DailyReportUi.AnswerBoxes(() => DailyReportUi.Call(action, "btnDataDelete_Click", null, EventArgs.Empty), DialogResult.Yes);
            FrmVehicleCalendar vehicle = Shown(new FrmVehicleCalendar { SelectVehicleCode = 9903, ToMounth = day.Month, DirectFlg = true });
            DailyReportUi.AnswerBoxes(() => DailyReportUi.Call(vehicle, "btnDataDelete_Click", null, EventArgs.Empty), DialogResult.Yes);

            // Codes are converted to Int32 before comparing so the check holds whatever numeric
            // type the query returns.
            Assert.Equal(new object[] { 9601 }, DailyReportUi.Query(string.Format("SELECT PersonCode FROM ActionScheduleData WHERE TargetYear = {0} AND TargetMonth = {1}", day.Year, day.Month)).Cast<object[]>().Select(r => (object)Convert.ToInt32(r[0])).ToArray());
            Assert.Equal(new object[] { 9904 }, DailyReportUi.Query("SELECT VehicleCode FROM VehicleScheduleData WHERE VehicleCode IN (9903, 9904)").Cast<object[]>().Select(r => (object)Convert.ToInt32(r[0])).ToArray());
        }

        [Fact]
        public void ClosingAfterBookingASlotAsksBeforeDiscardingIt()
        {
            DailyReportUi.Login();
            DateTime day = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 15);
            DailyReportUi.Vehicle(9905, "確認車両");
            FrmVehicleCalendar frm = Shown(new FrmVehicleCalendar { SelectVehicleCode = 9905, ToMounth = day.Month, DirectFlg = true });
            int cell = DailyReportUi.Get<System.Collections.Generic.List<Label>>(frm, "m_lblDays").FindIndex(l => l.Text == "15");
            DailyReportUi.Call(frm, "Reservation_DoubleClick", DailyReportUi.Get<Label[]>(frm, "m_ReservationPersonName1")[cell], EventArgs.Empty);
            // Answering No to the question keeps the screen and the booking.
            Assert.Contains(DailyReportUi.AnswerBoxes(() => DailyReportUi.Call(frm, "btnEnd_Click", null, EventArgs.Empty), DialogResult.No), t => t.Contains("登録せずに終了"));
            // The form is still visible after the No answer, so closing was cancelled.
            Assert.True(frm.Visible);
            // Closing again and answering Yes discards the unsaved booking, which is why no row
            // exists for vehicle 9905.
            DailyReportUi.AnswerBoxes(() => frm.Close(), DialogResult.Yes);
            Assert.Empty(DailyReportUi.Query("SELECT * FROM VehicleScheduleData WHERE VehicleCode = 9905"));
        }
    }
}
