/*
 * Drives the approval route screens against the test database. The constructor adds two
 * department-1 people, logs in person 1 and empties the routes of codes 3 and 4. Each test opens a
 * form, presses its private handlers through ApprovalUi with message boxes answered Yes, and reads
 * ApprovalMaster back with Route; Dispose closes the forms and deletes the department-1 routes
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.Master;
using Xunit;

namespace ProcessManagement.Tests
{
    /// <summary>
    /// The approval route master (FrmApprovalRoute), the route list (FrmApprovalDisp) and its copy
    /// dialog (FrmAppRouteCopy).
    /// </summary>
    public class ApprovalRouteTests : IDisposable
    {
        private const int Budget = 3;       // 工事予算書承認
        private const int Order = 4;        // 注文書承認

        public ApprovalRouteTests()
        {
            TestDatabase.Initialize();
            ApprovalUi.Person(2, "承認　太郎");
            ApprovalUi.Person(3, "申請　花子");
            ApprovalUi.Login(1);
            TestDatabase.Execute(string.Format("DELETE FROM ApprovalMaster WHERE ApprovalCode IN ({0}, {1})", Budget, Order));
            ClsExcute.ClearProcess();
        }

        /// <summary>The routes made here are taken away again, so other tests see no route.</summary>
        public void Dispose()
        {
            ApprovalUi.CloseAll();
            TestDatabase.Execute("DELETE FROM ApprovalMaster WHERE ApprovalCode IN (3, 4) AND DepartmentCode = 1");
        }

        /// <summary>
        /// Returns department 1's route as {SeqNo, ApprovalPerson, ApprovalAuthority} rows in SeqNo
        /// order, each value passed through cnvInt, so tests can compare it with plain int arrays.
        /// </summary>
        private static List<int[]> Route(int approvalCode)
        {
            return ApprovalUi.Query(string.Format("SELECT SeqNo, ApprovalPerson, ApprovalAuthority FROM ApprovalMaster WHERE ApprovalCode = {0} AND DepartmentCode = 1 ORDER BY SeqNo", approvalCode))
                .Cast<object[]>().Select(r => r.Select(CommonMotions.cnvInt).ToArray()).ToList();
        }

        [Fact]
        public void RouteMasterSavesTheChosenApproversWithTheFinalOne()
        {
            ClsExcute.NextProcess((int)ClsExcute.ProcessExecuteNo.ApprovalRoute);
            FrmApprovalRoute frm = new FrmApprovalRoute { ApprovalNo = Budget, DepartmentCode = 1 };
            frm.Show();
            Application.DoEvents();
            DataGridView staff = ApprovalUi.Get<DataGridView>(frm, "dgvMaster");
            foreach (int person in new[] { 2, 3 })
            {
                // Column 1 holds the person code; the current cell moves to column 3 of that
                // person's row before the select handler runs, so person 2 becomes SeqNo 1 and
                // person 3 SeqNo 2.
                staff.CurrentCell = staff.Rows.Cast<DataGridViewRow>().First(r => CommonMotions.cnvInt(r.Cells[1].Value) == person).Cells[3];
                ApprovalUi.Click(frm, "btnDataSelect_Click");
            }
            // Ticking column 5 of the second chosen row is what makes person 3 the final approver,
            // stored as ApprovalAuthority 1 in the assertion below.
            ApprovalUi.Get<DataGridView>(frm, "dgvGridData").Rows[1].Cells[5].Value = true;
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnDataEntry_Click"));

            Assert.Equal(new[] { new[] { 1, 2, 0 }, new[] { 2, 3, 1 } }, Route(Budget));
        }

        [Fact]
        public void RouteListShowsTheRouteOpensItAndCopiesIt()
        {
            ApprovalUi.Route(Budget, 2, 3);
            int now = ClsExcute.NextProcess((int)ClsExcute.ProcessExecuteNo.ApprovalDisp);
            FrmApprovalDisp frm = new FrmApprovalDisp();
            frm.Show();
            Application.DoEvents();
            DataGridView grid = ApprovalUi.Get<DataGridView>(frm, "dgvProcess");
            // The row is found by department 1 in column 1 and approval code 3 in column 2;
            // columns 4 and 5 carry the two approvers' names.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => CommonMotions.cnvInt(r.Cells[1].Value) == 1 && CommonMotions.cnvInt(r.Cells[2].Value) == Budget);
            Assert.Equal(new[] { "申請　花子", "承認　太郎" }, new[] { row.Cells[4].Value, row.Cells[5].Value });
            grid.CurrentCell = row.Cells[3];

            // The copy dialog is filled with department 1 and code 4, so afterwards Order's route
            // must equal Budget's row for row.
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnLineCopy_Click"), fill: f =>
            {
                if (!(f is FrmAppRouteCopy)) return false;
                ApprovalUi.Get<ComboBox>(f, "cmbDepartment").SelectedValue = 1;
                ApprovalUi.Get<ComboBox>(f, "cmbApproval").SelectedValue = Order;
                // Clicked after this tick returns, so the next ticks can answer its message boxes.
                f.BeginInvoke((Action)(() => ApprovalUi.Click(f, "btnCopy_Click")));
                return true;
            });
            Assert.Equal(Route(Budget), Route(Order));

            // Double-clicking the route row pushes the route master as the next process, with the
            // approval code and department 1 as its int parameters.
            ApprovalUi.Call(frm, "dgvProcess_CellDoubleClick", grid, new DataGridViewCellEventArgs(3, row.Index));
            ProcessParameter next = ClsExcute.ProcControlPara[ClsExcute.GetNowProcessPoint()];
            Assert.Equal((int)ClsExcute.ProcessExecuteNo.ApprovalRoute, next.ProcNo);
            Assert.Equal(new[] { Budget, 1 }, next.IntExecParameter.ToArray());
        }
    }
}
