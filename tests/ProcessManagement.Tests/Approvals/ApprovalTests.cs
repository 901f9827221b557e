/*
 * Holds the shared helpers of the approval tests and the tests of the approval screen, the
 * approval list and the approver list. ApprovalUi reaches private fields and handlers by
 * reflection, sets the logged-in person and security in CommonMotions, writes people and routes
 * through the program's own IO classes, and runs handlers under Answer, whose timer closes message
 * boxes and hands modal dialogs to a callback while the handler waits. ApprovalTests seeds
 * construction 990701 with base info, details and an estimate route of person 2; each test applies
 * as person 1 through Petition, then logs in as others and reads ProcessApproval back with Status.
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
using ProcessManagement.Forms.DataEntry;
using ProcessManagement.Forms.SubForms;
using Xunit;

namespace ProcessManagement.Tests
{
    /// <summary>
    /// Approval test helpers: logging in as a person, private members of the screens, and answering the
    /// dialogs they open.
    /// </summary>
    internal static class ApprovalUi
    {
        /// <summary>
        /// Walks up the base types because GetField does not return private fields declared in a
        /// base class; the first match wins, and a name found on no type throws
        /// MissingFieldException.
        /// </summary>
        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            // Only non-public instance methods are searched; an overloaded name throws an
            // ambiguous-match error, a missing one fails with NullReferenceException on Invoke,
            // and an exception in the handler arrives wrapped in TargetInvocationException.
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        public static void Click(object o, string handler)
        {
            // Calls a designer-wired event handler with a null sender and empty EventArgs.
            Call(o, handler, null, EventArgs.Empty);
        }

        /// <summary>Runs the action while a timer answers message boxes and hands other dialogs to fill.</summary>
        public static List<string> Answer(Action action, DialogResult answer = DialogResult.Yes, Func<Form, bool> fill = null)
        {
            List<string> texts = new List<string>();
            HashSet<Form> filled = new HashSet<Form>();
            // A Windows Forms timer ticks on the UI thread, so it only runs while the action pumps
            // messages, as a modal dialog's loop does; an action that shows nothing modal ends
            // before any tick.
            Timer timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Message boxes are found by their type name; their caption goes into the
                    // returned list, which is how the tests check which error was shown, and
                    // closing with answer gives that result to the waiting call.
                    if (f.GetType().FullName.Contains("MessageBox"))
                    {
                        texts.Add(f.Text);
                        f.DialogResult = answer;
                        f.Close();
                    }
                    else if (f.Modal && fill != null && !filled.Contains(f) && fill(f))
                    {
                        // Recording the form stops later ticks from handing it to fill again while
                        // it is still closing; a form that fill declines with false is offered
                        // again on the next tick.
                        filled.Add(f);
                        texts.Add(f.GetType().Name);
                    }
                }
            };
            timer.Start();
            // The timer is stopped and disposed even if the action throws, so no stray tick
            // answers a later test's dialogs.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        /// <summary>Closes the forms a test left open, leaving unsaved input unsaved, so later tests meet no question.</summary>
        public static void CloseAll()
        {
            // The list is copied first because closing a form removes it from OpenForms while it
            // is being walked.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                Answer(() => f.Close());
                f.Dispose();
            }
        }

        public static void Login(int personCode)
        {
            TestDatabase.Initialize();
            PersonInChargeMaster man = new PersonInChargeMaster();
            // The person must exist or the test fails here; a SecCode with no SecurityMaster row
            // leaves an empty SecurityMaster as the login security.
            Assert.True(new IOMPersonInCharge().SelectAction(string.Format(" Where PersonCode = {0}", personCode), ref man));
            CommonMotions.LoginUserData = man;
            List<SecurityMaster> sec = new List<SecurityMaster>();
            new IOMSecurity().SelectAction(string.Format(" Where SecCode = {0}", man.SecCode), ref sec);
            CommonMotions.LoginUserSecurity = sec.Count > 0 ? sec[0] : new SecurityMaster();
        }

        public static ArrayList Query(string sql)
        {
            ArrayList rows = new ArrayList();
            // A failed query fails the test with the SQL text as the message.
            Assert.True(new IOAllFreeSQL().ExecuteReader(sql, ref rows), sql);
            return rows;
        }

        public static object Scalar(string sql)
        {
            ArrayList rows = Query(sql);
            // Null when no row comes back, otherwise the first column of the first row; Status
            // turns that null into -1.
            return rows.Count == 0 ? null : ((object[])rows[0])[0];
        }

        /// <summary>A person in department 1 who can log in, written through the master's own classes.</summary>
        public static void Person(int code, string name, int secCode = 2)
        {
            // Any earlier rows of the same code in all three tables are deleted first, so each run
            // starts from one fresh person.
            TestDatabase.Execute(string.Format("DELETE FROM PersonInChargeMaster WHERE PersonCode = {0}", code));
            TestDatabase.Execute(string.Format("DELETE FROM ChgChargeDep WHERE PersonCode = {0}", code));
            TestDatabase.Execute(string.Format("DELETE FROM PersonDepartmentMaster WHERE PersonCode = {0}", code));
            Assert.True(new IOMPersonInCharge().InsertAction(new PersonInChargeMaster { PersonCode = code, DisplayOrder = code, PersonName = name, StartDate = new DateTime(2000, 1, 1), PassWord = "pass", SecCode = secCode, DisplayString = "課長", DepartmentCode = 1 }));
            // The department period's end lies far in the future, so the person stays current on
            // any day the tests run.
            Assert.True(new IOMChgChargeDep().InsertAction(new ChgChargeDep { PersonCode = code, StartDate = new DateTime(2000, 1, 1), CompDate = new DateTime(9999, 12, 31), DepartmentCode = 1, DepartmentName = "工事部" }));
            Assert.True(new IOMPersonDepartment().InsertAction(new PersonDepartmentMaster { PersonCode = code, DepartmentCode = 1, AffiliationFlg = 1 }));
        }

        /// <summary>The approval route of an approval code in department 1, through the master's own class.</summary>
        public static void Route(int approvalCode, params int[] persons)
        {
            IOMApproval db = new IOMApproval();
            // The code's department-1 route is deleted first, so a second call replaces the route
            // instead of adding to it.
            db.DeleteAction(db.CreatePrimarykeyString(approvalCode, 1));
            for (int i = 0; i < persons.Length; i++)
            {
                // Persons keep their argument order as SeqNo 1, 2, and so on, and only the last
                // gets ApprovalAuthority 1; for example Route(3, 2, 3) writes (1, 2, 0) and (2, 3,
                // 1).
                ApprovalMaster rec = new ApprovalMaster { ApprovalCode = approvalCode, DepartmentCode = 1, SeqNo = i + 1, DisplayOrder = i + 1, ApprovalPerson = persons[i], ApprovalAuthority = i == persons.Length - 1 ? 1 : 0 };
                Assert.True(db.InsertAction(rec));
            }
        }
    }

    public class ApprovalTests : IDisposable
    {
        private const int Code = 990701;
        private const int Estimate = 1;     // 積算見積書承認

        public ApprovalTests()
        {
            TestDatabase.Initialize();
            ApprovalUi.Person(2, "承認　太郎");
            ApprovalUi.Route(Estimate, 2);
            // Old approval, comment, base-info and budget rows of the test construction are
            // removed so that each test starts with no petition.
            foreach (string t in new[] { "ProcessApproval", "ProcessApprovalComment", "ConstructionBaseInfo", "ConstructionBaseInfoDetail", "EstimateBudget" })
                TestDatabase.Execute(string.Format("DELETE FROM {0} WHERE ConstructionCode = {1}", t, Code));
            Assert.True(new IOConstructionBaseInfo().InsertAction(new ConstructionBaseInfo { ConstructionCode = Code, SalesDepCode = 1, SalesPersonCode = 1, ConstrDepCode = 1, ConstructionPersonCode = 1, ConstructionStatusFlg = 1, ConstructionPeriod = CommonMotions.GetPeriodYear(), ConstructionYear = CommonMotions.GetPeriodYear() }));
            IOConstructionBaseInfoDetail detail = new IOConstructionBaseInfoDetail();
            Assert.True(detail.InsertAction(new ConstructionBaseInfoDetail { ConstructionCode = Code, DetailNo = 1, DetailString = "発注者商事" }));
            // Detail 2 is the construction name the approval list shows in its column 4.
            Assert.True(detail.InsertAction(new ConstructionBaseInfoDetail { ConstructionCode = Code, DetailNo = 2, DetailString = "承認試験工事" }));
            Assert.True(detail.InsertAction(new ConstructionBaseInfoDetail { ConstructionCode = Code, DetailNo = 101, DetailString = "工事部" }));
        }

        /// <summary>The routes made here are taken away again, so other tests see no route.</summary>
        public void Dispose()
        {
            ApprovalUi.CloseAll();
            TestDatabase.Execute("DELETE FROM ApprovalMaster WHERE ApprovalCode IN (1, 3) AND DepartmentCode = 1");
        }

        private static FrmApprovalScreen Open(int person)
        {
            // Logging in first makes the screen open as that person; DoEvents runs the messages
            // Show posted before the test reads the controls.
            ApprovalUi.Login(person);
            FrmApprovalScreen frm = new FrmApprovalScreen { ConstructionCode = Code, ApprovalCode = Estimate };
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        private static int Status(int seqNo)
        {
            // -1 means there is no row for that SeqNo; the statuses seen in these tests are 0
            // after a petition, 2 after approval and 3 after a send-back.
            return CommonMotions.cnvInt(ApprovalUi.Scalar(string.Format("SELECT ApprovalStatus FROM ProcessApproval WHERE ConstructionCode = {0} AND ApprovalCode = {1} AND SeqNo = {2}", Code, Estimate, seqNo)) ?? -1);
        }

        private static void Petition()
        {
            FrmApprovalScreen frm = Open(1);
            // Person 1 applies with a desired date a week ahead; the 0 asserted on SeqNo 1 is the
            // applicant's row written by the petition.
            ApprovalUi.Get<TextBox>(frm, "txtHoppesDate").Text = DateTime.Today.AddDays(7).ToShortDateString();
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnPetition_Click"));
            Assert.Equal(0, Status(1));
        }

        [Fact]
        public void ApproverApprovesTheConstructionWithAComment()
        {
            Petition();
            FrmApprovalScreen frm = Open(2);
            // The comment dialog opens modally inside btnEntryComment_Click, so it is filled and
            // confirmed from the timer's fill callback while the handler waits.
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnEntryComment_Click"), fill: f =>
            {
                if (!(f is FrmInputComment)) return false;
                ApprovalUi.Get<TextBox>(f, "txtComment").Text = "内容を確認しました";
                ApprovalUi.Click(f, "btnOK_Click");
                return true;
            });
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnApproval_Click"));

            // Approval by the only route member sets both its own row, SeqNo 2, and the
            // applicant's row to 2.
            Assert.Equal(2, Status(2));
            Assert.Equal(2, Status(1));
            // The stored comment carries the approver's name and a full-width dash before the
            // entered text.
            Assert.Contains("承認　太郎－内容を確認しました", (string)ApprovalUi.Scalar(string.Format("SELECT ApproValComment FROM ProcessApprovalComment WHERE ConstructionCode = {0}", Code)));
        }

        [Fact]
        public void ApproverSendsBackAndTheApplicantAppliesAgainOnANewDate()
        {
            Petition();
            FrmApprovalScreen frm = Open(2);
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnNotApproval_Click"));
            // The send-back marks the applicant's row with 3.
            Assert.Equal(3, Status(1));

            frm = Open(1);
            DateTime date = DateTime.Today.AddDays(3);
            // Reapplying asks for a new date in FrmInputDate; afterwards the applicant's row is
            // back at 0, the approver's row is gone and the petition date is the one chosen.
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnRePetition_Click"), fill: f =>
            {
                if (!(f is FrmInputDate)) return false;
                ApprovalUi.Get<DateTimePicker>(f, "dtpDate").Value = date;
                ApprovalUi.Click(f, "btnOK_Click");
                return true;
            });
            Assert.Equal(0, Status(1));
            Assert.Equal(-1, Status(2));
            Assert.Equal(date, CommonMotions.cnvDate(ApprovalUi.Scalar(string.Format("SELECT PetitionApprovalDate FROM ProcessApproval WHERE ConstructionCode = {0} AND SeqNo = 1", Code))));
        }
    
        [Fact]
        public void ApprovalListShowsTheRequestAndOpensTheApprovalScreen()
        {
            Petition();
            ApprovalUi.Login(2);
            ClsExcute.ClearProcess();
            int now = ClsExcute.NextProcess((int)ClsExcute.ProcessExecuteNo.ApprovalList);
            // The list loads from an async Shown handler, which resumes on the UI context as under Application.Run.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            FrmApprovalList frm = new FrmApprovalList { ApprovalCode = Estimate };
            frm.Show();
            // Pumps messages for three seconds so that the async Shown handler can finish loading
            // before the grid is read.
            for (DateTime end = DateTime.Now.AddSeconds(3); DateTime.Now < end; ) Application.DoEvents();

            // The list opens on the approver's own constructions; the approver picks the applicant.
            ApprovalUi.Get<ComboBox>(frm, "cmbConstructionPerson").SelectedValue = 1;
            ApprovalUi.Click(frm, "btnDataUpDate_Click");
            DataGridView grid = ApprovalUi.Get<DataGridView>(frm, "dgvMaster");
            // Column 0 holds the construction code, column 4 the name from detail 2 and column 5
            // the status text, where status 0 reads as ApprovalStatusString[0].
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => CommonMotions.cnvInt(r.Cells[0].Value) == Code);
            Assert.Equal("承認試験工事", row.Cells[4].Value);
            Assert.Equal(CommonDefine.ApprovalStatusString[0], row.Cells[5].Value);

            grid.CurrentCell = row.Cells[4];
            // Selecting the row pushes the approval screen with the construction code, the
            // approval code and 1 as int parameters and false as its first bool parameter.
            ApprovalUi.Click(frm, "btnDataSelect_Click");
            ProcessParameter next = ClsExcute.ProcControlPara[ClsExcute.GetNowProcessPoint()];
            Assert.Equal((int)ClsExcute.ProcessExecuteNo.ApprovalScreen, next.ProcNo);
            Assert.Equal(new[] { Code, Estimate, 1 }, next.IntExecParameter.ToArray());
            Assert.False(next.BoolExecParameter[0]);
        }
    
        [Fact]
        public void ApproversListShowsTheRouteAndOpensTheApprovalScreen()
        {
            Petition();
            ClsExcute.ClearProcess();
            FrmApprovalAuthorizerList frm = new FrmApprovalAuthorizerList { ConstructionCode = Code, ApprovalCode = Estimate };
            frm.Show();
            Application.DoEvents();
            DataGridView grid = ApprovalUi.Get<DataGridView>(frm, "dgvDispApproval");
            Assert.Equal(new object[] { 2, 1, "承認　太郎", "－", "－" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray());
            Assert.Equal(CommonDefine.ApprovalStatusString[0], ApprovalUi.Get<Label>(frm, "label1").Text);

            grid.CurrentCell = grid.Rows[0].Cells[2];
            // The double-click handler is called directly with the cell the grid points at; it
            // sets ExecApprovalScreen and pushes the same int parameters as the approval list
            // does.
            ApprovalUi.Call(frm, "dgvDispApproval_CellDoubleClick", grid, new DataGridViewCellEventArgs(2, 0));
            Assert.True(frm.ExecApprovalScreen);
            Assert.Equal(new[] { Code, Estimate, 1 }, ClsExcute.ProcControlPara[ClsExcute.GetNowProcessPoint()].IntExecParameter.ToArray());
        }
    
        [Fact]
        public void ApproversKeepTheRouteOrderAndOnlyTheFinalOneSendsBack()
        {
            ApprovalUi.Person(3, "申請　花子");
            ApprovalUi.Route(Estimate, 3, 2);      // 3 acts after 2, who holds the final authority
            FrmApprovalScreen frm = Open(1);
            TextBox date = ApprovalUi.Get<TextBox>(frm, "txtHoppesDate");
            frm.ActiveControl = date;
            // Typed as month and day, 1231 is expanded on validation to December 31 of the current
            // year, as the next assertion checks.
            date.Text = "1231";
            ApprovalUi.Answer(() => ApprovalUi.Call(frm, "txtHoppesDate_Validated", date, EventArgs.Empty));
            Assert.Equal(new DateTime(DateTime.Today.Year, 12, 31).ToShortDateString(), date.Text);
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnPetition_Click"));

            frm = Open(3);
            // Before person 2 has approved, person 3 gets the order error, and a send-back from
            // person 3 is refused; the count of 1 shows that neither wrote a row beside the
            // petition.
            Assert.Equal(new[] { "承認順番エラー" }, ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnApproval_Click")));
            Assert.Equal(new[] { "不承認不可" }, ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnNotApproval_Click")));
            Assert.Equal(1L, Convert.ToInt64(ApprovalUi.Scalar(string.Format("SELECT COUNT(*) FROM ProcessApproval WHERE ConstructionCode = {0}", Code))));

            ApprovalUi.Answer(() => ApprovalUi.Click(Open(2), "btnApproval_Click"));
            // Once person 2 has approved, the same approval by person 3 goes through and sets row
            // 3 to 2.
            ApprovalUi.Answer(() => ApprovalUi.Click(Open(3), "btnApproval_Click"));
            Assert.Equal(2, Status(3));
        }

        [Fact]
        public void ApprovedBudgetOfAnOrdinaryConstructionMakesItsLedger()
        {
            ConstructionBudgetLedgerTests.Seed();
            ConstructionBudgetLedgerTests.SaveBudget(ConstructionBudgetLedgerTests.Constr1);
            // Detail 1 is written for Constr1 just as the constructor writes it for the test
            // construction.
            Assert.True(new IOConstructionBaseInfoDetail().InsertAction(new ConstructionBaseInfoDetail { ConstructionCode = ConstructionBudgetLedgerTests.Constr1, DetailNo = 1, DetailString = "発注者商事" }));
            ConstructionBudgetLedgerTests.ApproveBudget(ConstructionBudgetLedgerTests.Constr1);

            // The ledger is made from the budget: the sales expense line of 200,000 is on it.
            Assert.NotNull(ApprovalUi.Scalar(string.Format("SELECT ConstructionCode FROM ConstructionLedger WHERE ConstructionCode = {0}", ConstructionBudgetLedgerTests.Constr1)));
            // The ledger row for the construction must exist, and its group 1, component 1 line
            // carries the budget's execution amount of 200,000.
            Assert.Equal(200000.0, Convert.ToDouble(ApprovalUi.Scalar(string.Format("SELECT ExecutionAmount FROM ConstructionLedgerDetail WHERE ConstructionCode = {0} AND GroupCount = 1 AND ComponentCode = 1", ConstructionBudgetLedgerTests.Constr1))));
        }

        [Fact]
        public void ApprovedBudgetOfAJoinedConstructionReachesTheCombinedLedger()
        {
            ConstructionBudgetLedgerTests.Seed();
            ConstructionBudgetLedgerTests.SeedForJoin();
            ConstructionBudgetLedgerTests.SaveBudget(ConstructionBudgetLedgerTests.Constr1);
            // Budget group 5 is set to 300,000 and a 500,000 line is added to group 2, the two
            // amounts the asserts below look for in the combined ledger.
            TestDatabase.Execute("UPDATE ConstructionBudgetDetail SET ExecutionAmount = 300000 WHERE ConstructionCode = 1000000101 AND GroupCount = 5");
            TestDatabase.Execute("INSERT INTO ConstructionBudgetDetail (ConstructionCode, GroupCount, LineCount, FirstString, ExecutionAmount, EntryDate, UpdateDate) VALUES (1000000101, 2, 5, '基礎工事', 500000, NOW(), NOW())");
            int productType = ProductDefine.ProductType;
            // ProductType and the login security are static, so both are saved and put back in
            // finally to keep them from leaking into later tests.
            SecurityMaster before = CommonMotions.LoginUserSecurity;
            ProductDefine.ProductType = 0;
            try
            {
                // The join and approval run with ProductType 0 and as person 1.
                ApprovalUi.Login(1);
                ConstructionBudgetLedgerTests.Join();
                ConstructionBudgetLedgerTests.ApproveBudget(ConstructionBudgetLedgerTests.Constr1);
            }
            finally
            {
                ProductDefine.ProductType = productType;
                CommonMotions.LoginUserSecurity = before;
            }
            // The budget's purchases (budget group 5) are added to the combined construction's ledger (its group 4).
            Assert.Equal(300000.0, Convert.ToDouble(ApprovalUi.Scalar("SELECT ExecutionAmount FROM ConstructionLedgerDetail WHERE GroupCount = 4"
                + " AND ConstructionCode = (SELECT ConstructionCode FROM ConstructionLink WHERE FluctuationCode = 1000000101)")));
            // Its 外注 line (budget group 2) is added too, with its amount.
            Assert.Equal(500000.0, Convert.ToDouble(ApprovalUi.Scalar("SELECT ExecutionAmount FROM ConstructionLedgerDetail WHERE GroupCount = 2 AND FirstString = '基礎工事'"
                + " AND ConstructionCode = (SELECT ConstructionCode FROM ConstructionLink WHERE FluctuationCode = 1000000101)")));
        }
    }
}
