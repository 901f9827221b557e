/*
 * Drives personal applications end to end through the approval form and then checks the database.
 * The constructor makes person 2 the approver, gives the applicant 10 paid days, routes the tested
 * codes to person 2 and clears the applicant's rows, so every test starts from the same state.
 * Each test stores a notice or attendance book, runs ApplyAndApprove (the applicant applies, then
 * the approver approves) and sometimes rejects afterwards. It then reads the attendance, balance
 * and approval tables to see what the approval carried over or gave back.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.DataEntry;
using Xunit;

namespace ProcessManagement.Tests
{
    /// <summary>
    /// Personal applications: the applicant applies on FrmApprovalPerson, the approver decides on
    /// it, and the approval carries the notice over to the attendance records.
    /// </summary>
    public class PersonApprovalTests : IDisposable
    {
        private const int Applicant = 3;
        private const int Leave = 19;           // 有給休暇届承認
        private const int Overtime = 15;        // 残業届承認
        private const int Attendance = 8;       // 出勤確認申請
        /// <summary>
        /// Day is always the 10th of the current month at 08:00, so a notice a few days long stays
        /// inside the month. Month is its yyyyMM number, e.g. 10 May 2024 gives 2024 * 100 + 5 =
        /// 202405, the order date every application here uses.
        /// </summary>
        private static readonly DateTime Day = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 10, 8, 0, 0);
        private static readonly int Month = Day.Year * 100 + Day.Month;
        /// <summary>A payment month applied for that the payment list would not open on by itself</summary>
        private static readonly int AppliedMonth = CommonMotions.cnvInt(Day.AddMonths(-3).ToString("yyyyMM"));

        public PersonApprovalTests()
        {
            TestDatabase.Initialize();
            ApprovalUi.Person(2, "承認　太郎");
            ApprovalUi.Person(Applicant, "申請　花子");
            TestDatabase.Execute(string.Format("UPDATE PersonInChargeMaster SET PaidVacationDays = 10 WHERE PersonCode = {0}", Applicant));
            // Only the notice codes are routed here; the payment codes 11 and 12 get their route
            // inside the one test that uses them.
            foreach (int code in new[] { Leave, Overtime, Attendance }) ApprovalUi.Route(code, 2);
            // Every table the approval writes is cleared for the applicant, so counts such as the
            // two daily records stay exact whatever earlier tests left.
            foreach (string t in new[] { "PersonApproval", "PersonApprovalComment", "AttendanceNotice", "AttendanceNoticeLink", "AttendanceDailyData", "AttendanceData", "AttNPaidHolidyaLink" })
                TestDatabase.Execute(string.Format("DELETE FROM {0} WHERE PersonCode = {1}", t, Applicant));
        }

        /// <summary>The routes made here are taken away again, so other tests see no route.</summary>
        public void Dispose()
        {
            ApprovalUi.CloseAll();
            // Codes 11 and 12 are included because the target-data test routes them itself; only
            // department 1 routes are removed.
            TestDatabase.Execute("DELETE FROM ApprovalMaster WHERE ApprovalCode IN (8, 11, 12, 15, 19) AND DepartmentCode = 1");
        }

        /// <summary>A notice as the attendance notice screen leaves it, waiting for its application.</summary>
        private static void Notice(int approvalCode, int days, int holidayReason = 0)
        {
            // For days > 0 the notice runs from Day to the same hour days later, with NoticePeriod
            // days; e.g. days 2 gives the 10th 08:00 to the 12th 08:00. Days 0 instead spans 08:00
            // to 11:00 of Day with period 3, which the overtime test expects back as 3 hours.
            Assert.True(new IOAttendanceNotice().InsertAction(new AttendanceNotice
            {
                PersonCode = Applicant, AttendanceNo = ClsConvertCode.ConvAppToWorkingNo(approvalCode), AttendanceMonth = Month, OrderNo = 1,
                HolidayReason = holidayReason, FromDate = Day, ToDate = Day.AddDays(days).AddHours(days > 0 ? 0 : 3),
                NoticePeriod = days > 0 ? days : 3, Reason = "私用",
            }));
        }

        private static FrmApprovalPerson Open(int person, int approvalCode, int orderDate = 0)
        {
            // The login decides who acts, while PersonCode stays the applicant, so both sides open
            // the same application key. DoEvents lets the form's load handling run before controls
            // are read.
            ApprovalUi.Login(person);
            FrmApprovalPerson frm = new FrmApprovalPerson { PersonCode = Applicant, ApprovalCode = approvalCode, OrderDate = orderDate > 0 ? orderDate : Month, OrderNo = 1, DepartmentCode = 1 };
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        private static int Status(int approvalCode, int seqNo)
        {
            // A missing row gives -1 because the null scalar is replaced before conversion, which
            // keeps "no row" apart from status 0.
            return CommonMotions.cnvInt(ApprovalUi.Scalar(string.Format("SELECT ApprovalStatus FROM PersonApproval WHERE PersonCode = {0} AND ApprovalCode = {1} AND OrderDate = {2} AND SeqNo = {3}", Applicant, approvalCode, Month, seqNo)) ?? -1);
        }

        /// <summary>The applicant applies, then the approver approves.</summary>
        private static void ApplyAndApprove(int approvalCode)
        {
            FrmApprovalPerson frm = Open(Applicant, approvalCode);
            ApprovalUi.Get<TextBox>(frm, "txtHoppesDate").Text = DateTime.Today.AddDays(5).ToShortDateString();
            // Answer handles the message boxes the click raises, so the handler runs through
            // without a user.
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnPetition_Click"));
            // After applying, the applicant's row, seq 1, has status 0.
            Assert.Equal(0, Status(approvalCode, 1));

            frm = Open(2, approvalCode);
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnApproval_Click"));
            // Approval writes status 2 on the approver's seq 2 row and also raises the applicant's
            // seq 1 row to 2.
            Assert.Equal(2, Status(approvalCode, 2));
            Assert.Equal(2, Status(approvalCode, 1));
        }

        [Fact]
        public void ApprovedLeaveBecomesDailyRecordsAndUsesPaidDays()
        {
            // A two-day leave with holiday reason 1 must give one daily record per day with
            // WorkKindFlg 6. It must also take the balance from 10 to 8 and stamp the notice's
            // ApprovalDate with Month.
            Notice(Leave, 2, 1);
            ApplyAndApprove(Leave);

            Assert.Equal(2L, Convert.ToInt64(ApprovalUi.Scalar(string.Format("SELECT COUNT(*) FROM AttendanceDailyData WHERE PersonCode = {0} AND WorkKindFlg = 6", Applicant))));
            Assert.Equal(8m, Convert.ToDecimal(ApprovalUi.Scalar(string.Format("SELECT PaidVacationDays FROM PersonInChargeMaster WHERE PersonCode = {0}", Applicant))));
            Assert.Equal(Month, CommonMotions.cnvInt(ApprovalUi.Scalar(string.Format("SELECT ApprovalDate FROM AttendanceNotice WHERE PersonCode = {0}", Applicant))));
        }

        [Fact]
        public void ApprovedLeaveEndingEarlierInItsDayThanItStartedHasARecordOnItsLastDay()
        {
            Notice(Leave, 2, 1);
            // From 13:00 to 12:00 two days later the span is just under two whole days, yet the
            // 12th must still get its record.
            TestDatabase.Execute(string.Format("UPDATE AttendanceNotice SET FromDate = '{0:yyyy-MM-dd} 13:00', ToDate = '{1:yyyy-MM-dd} 12:00' WHERE PersonCode = {2}", Day, Day.AddDays(2), Applicant));
            ApplyAndApprove(Leave);

            Assert.Equal(1L, Convert.ToInt64(ApprovalUi.Scalar(string.Format("SELECT COUNT(*) FROM AttendanceDailyData WHERE PersonCode = {0} AND DATE(AttendanceDate) = '{1:yyyy-MM-dd}'", Applicant, Day.AddDays(2)))));
        }

        [Fact]
        public void ApprovedOvertimeIsRecordedAsOvertime()
        {
            // Days 0 makes a 3-hour notice on Day, so one daily record on Day.Date with Overtime 3
            // is expected.
            Notice(Overtime, 0);
            ApplyAndApprove(Overtime);

            object[] day = (object[])ApprovalUi.Query(string.Format("SELECT DATE(AttendanceDate), DayTimes, Overtime FROM AttendanceDailyData WHERE PersonCode = {0}", Applicant))[0];
            Assert.Equal(Day.Date, CommonMotions.cnvDate(day[0]));
            Assert.Equal(3m, Convert.ToDecimal(day[2]));
        }

        [Fact]
        public void ApprovedAttendanceBookIsMarkedAsApproved()
        {
            // Approval links this book for Month to the application by writing the application's
            // OrderDate and OrderNo into it.
            Assert.True(new IOAttendanceData().InsertAction(new AttendanceData { PersonCode = Applicant, AttendanceMonth = Month, AttendDayCount = 20 }));
            ApplyAndApprove(Attendance);

            object[] book = (object[])ApprovalUi.Query(string.Format("SELECT OrderDate, OrderNo FROM AttendanceData WHERE PersonCode = {0}", Applicant))[0];
            Assert.Equal(new object[] { Month, 1 }, new object[] { CommonMotions.cnvInt(book[0]), CommonMotions.cnvInt(book[1]) });
        }
    
        [Fact]
        public void RejectingAnApprovedLeaveGivesBackThePaidDaysAndItsRecords()
        {
            Notice(Leave, 2, 1);
            ApplyAndApprove(Leave);
            // The approver reopens the approved application and rejects it. Every effect of the
            // approval must be undone: seq 1 becomes 3, the daily records go, the balance returns
            // to 10 and ApprovalDate to 0.
            ApprovalUi.Answer(() => ApprovalUi.Click(Open(2, Leave), "btnNotApproval_Click"));

            Assert.Equal(3, Status(Leave, 1));
            Assert.Equal(0L, Convert.ToInt64(ApprovalUi.Scalar(string.Format("SELECT COUNT(*) FROM AttendanceDailyData WHERE PersonCode = {0}", Applicant))));
            Assert.Equal(10m, Convert.ToDecimal(ApprovalUi.Scalar(string.Format("SELECT PaidVacationDays FROM PersonInChargeMaster WHERE PersonCode = {0}", Applicant))));
            Assert.Equal(0, CommonMotions.cnvInt(ApprovalUi.Scalar(string.Format("SELECT ApprovalDate FROM AttendanceNotice WHERE PersonCode = {0}", Applicant))));
        }

        [Fact]
        public void RejectingALeaveLargerThanBothBalancesGivesBackExactlyWhatItTook()
        {
            // With 1 current and 0 previous days, the 2-day leave takes more than is held.
            // Rejecting it must restore exactly 1 and 0, not add back the full 2 days.
            TestDatabase.Execute(string.Format("UPDATE PersonInChargeMaster SET PaidVacationDays = 1, PaidVacationDaysPrev = 0 WHERE PersonCode = {0}", Applicant));
            Notice(Leave, 2, 1);
            ApplyAndApprove(Leave);
            ApprovalUi.Answer(() => ApprovalUi.Click(Open(2, Leave), "btnNotApproval_Click"));

            object[] man = (object[])ApprovalUi.Query(string.Format("SELECT PaidVacationDays, PaidVacationDaysPrev FROM PersonInChargeMaster WHERE PersonCode = {0}", Applicant))[0];
            Assert.Equal(new[] { 1m, 0m }, new[] { Convert.ToDecimal(man[0]), Convert.ToDecimal(man[1]) });
        }

        [Fact]
        public void TargetDataOfAPaymentApplicationOpensThePaymentListAndOfAnAttendanceBookTheAttendanceList()
        {
            foreach (int code in new[] { 11, 12, Attendance })
            {
                // Each round starts from an empty process list, so GetNowProcessPoint points at
                // the entry the click adds.
                ClsExcute.ClearProcess();
                ApprovalUi.Route(code, 2);
                // AppliedMonth is three months before Day, e.g. 10 May 2024 gives 202402. The list
                // would not pick that month by itself, so the combo check proves it came from the
                // application.
                ApprovalUi.Click(Open(2, code, AppliedMonth), "btnTargetData_Click");
                ProcessParameter next = ClsExcute.ProcControlPara[ClsExcute.GetNowProcessPoint()];
                if (code == Attendance)
                    Assert.Equal((int)ClsExcute.ProcessExecuteNo.AttendanceList, next.ProcNo);
                else
                {
                    // 11 手間支払承認 and 12 業者支払承認 open the applicant's labour or trade payments of the month applied for, from the approval
                    Assert.Equal((int)ClsExcute.ProcessExecuteNo.PaymentList, next.ProcNo);
                    // The first three int parameters are 1, then 1 for code 11 or 0 for code 12,
                    // then the applicant.
                    Assert.Equal(new[] { 1, code == 11 ? 1 : 0, Applicant }, next.IntExecParameter.GetRange(0, 3));
                    // CreateProcessForm is non-public, so reflection builds the list form from the
                    // same parameter the process list holds.
                    using (Form list = (Form)typeof(ClsExcute).GetMethod("CreateProcessForm", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { next }))
                    {
                        ApprovalUi.Answer(() => list.Show());
                        Assert.Equal(AppliedMonth, ApprovalUi.Get<ComboBox>(list, "cmbTargetMonth").SelectedValue);
                    }
                }
            }
        }
    }
}
