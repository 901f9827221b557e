/*
 * Drives the department cost entry screen and the department expenses list through their private
 * controls and handlers, then checks what reaches the database. Each cost test first clears
 * department 1's cost lines and makes sure a ledger person in department 1 exists, so department 1
 * can be chosen and its grid starts empty. Lines are filled by writing grid cells directly,
 * handlers are invoked by name through MasterUi, and every save runs inside MasterUi.Drive so its
 * confirmation boxes are answered. Stored rows are then read back with one WHERE clause built from
 * department 1 and the screen's period.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.DataEntry;
using Xunit;

namespace ProcessManagement.Tests
{
    public class DepartmentCostTests
    {
        [Fact]
        public void DepartmentCostLineIsEnteredChangedAndDeleted()
        {
            TestDatabase.Initialize();
            TestDatabase.Execute("DELETE FROM CostDataOfDepartment WHERE DepartmentCode = 1");
            // the department list shows departments with ledger people or constructions in the period
            TestDatabase.Execute("INSERT IGNORE INTO PersonInChargeMaster (PersonCode, PersonName, DepartmentCode, LedgerFlg) VALUES (801, '試験社員', 1, 1)");
            FrmDepCost f = MasterUi.Open(new FrmDepCost());
            // The period is read from the screen's own spinner after Load, so the dates and the
            // WHERE clause below follow whatever period the screen starts on.
            int period = (int)MasterUi.Get<NumericUpDown>(f, "numUDConstPro").Value;
            MasterUi.Get<ComboBox>(f, "cmbDepartment").SelectedValue = 1;
            // Pumping lets any work that the department change posts run before the grid's rows
            // are read.
            MasterUi.Pump();
            DataGridViewEX dgv = MasterUi.Get<DataGridViewEX>(f, "dgvMaster");
            DataGridViewRow row = dgv.Rows[0];
            // Three days after the date GetOpeningEndDate returns for the period with true; it is
            // written into the date cell in yyyy/MM/dd form.
            DateTime day = CommonMotions.GetOpeningEndDate(period, true).AddDays(3);
            // the current cell stays on the button column, so no text cell is left in edit mode
            dgv.CurrentCell = row.Cells[5];
            row.Cells[1].Value = day.ToString("yyyy/MM/dd");
            row.Cells[3].Value = "試験文具店";
            row.Cells[4].Value = "事務用品";
            row.Cells[11].Value = "文具";
            // The handler is called directly with column 5 and row 0, the same arguments a click
            // on that row's button cell would bring.
            MasterUi.Call(f, "dgvMaster_CellContentClick", dgv, new DataGridViewCellEventArgs(5, 0));
            // the amount is typed; leaving the cell works out the amount with tax
            dgv.CurrentCell = row.Cells[9];
            // BeginEdit puts a real editing control in the cell, so the text typed into
            // EditingControl is committed by the grid's own end-edit path when the current cell
            // moves; with 1000 typed, column 10 must then read 1,100.
            dgv.BeginEdit(true);
            dgv.EditingControl.Text = "1000";
            dgv.CurrentCell = row.Cells[5];
            Assert.Equal("1,100", row.Cells[10].Value);
            // The save runs inside Drive so each confirmation it raises is answered Yes and the
            // save goes ahead.
            MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));

            // Shared tail for the queries below: each SELECT puts its columns in front of it, and
            // Count puts SELECT COUNT(*) in front.
            string key = " FROM CostDataOfDepartment WHERE DepartmentCode = 1 AND ConstrYear = " + period;
            // CONCAT_WS joins the stored fields with '|', so one assert covers supplier, content,
            // the flag -1, the price 1000 and the amount with tax 1100.
            Assert.Equal("試験文具店|事務用品|-1|1000|1100", MasterUi.Scalar("SELECT CONCAT_WS('|', SuppliersName, PaymentContent, SendReceiveFlg, EntryPrice, EntryTax)" + key));
            // Only the date parts are compared, so any time part in the stored value does not
            // matter.
            Assert.Equal(day.Date, Convert.ToDateTime(MasterUi.Scalar("SELECT CostDate" + key)).Date);

            // reloaded, changed and saved
            MasterUi.Get<ComboBox>(f, "cmbDepartment").SelectedValue = 0;
            // Setting 0 first and then 1 makes SelectedValue really change, so the screen reloads
            // department 1 from the database; assigning 1 again with nothing in between would not
            // be a change.
            MasterUi.Get<ComboBox>(f, "cmbDepartment").SelectedValue = 1;
            row = dgv.Rows[0];
            dgv.CurrentCell = row.Cells[5];
            Assert.Equal("試験文具店", row.Cells[3].Value);
            // After the reload the amount with tax comes back formatted with a thousands
            // separator.
            Assert.Equal("1,100", row.Cells[10].Value);
            row.Cells[4].Value = "コピー用紙";
            MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));
            Assert.Equal("コピー用紙", MasterUi.Scalar("SELECT PaymentContent" + key));

            // the save shows the stored lines again
            row = dgv.Rows[0];
            // a changed line removed with 行削除 is deleted on save
            row.Cells[11].Value = "取消";
            // btnLineDel_Click is called with the current cell on row 0, the line just marked.
            dgv.CurrentCell = row.Cells[5];
            MasterUi.Click(f, "btnLineDel_Click");
            MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));
            // No row with the key is left after this save, so the line was deleted from the table
            // and not only cleared on screen.
            Assert.Equal(0, MasterUi.Count(key));
            MasterUi.Close(f);
        }

        [Fact]
        public void SavedLineIsStoredOnceAndANewLineDeletedBeforeSavingIsNotStored()
        {
            TestDatabase.Initialize();
            TestDatabase.Execute("DELETE FROM CostDataOfDepartment WHERE DepartmentCode = 1");
            TestDatabase.Execute("INSERT IGNORE INTO PersonInChargeMaster (PersonCode, PersonName, DepartmentCode, LedgerFlg) VALUES (801, '試験社員', 1, 1)");
            FrmDepCost f = MasterUi.Open(new FrmDepCost());
            int period = (int)MasterUi.Get<NumericUpDown>(f, "numUDConstPro").Value;
            MasterUi.Get<ComboBox>(f, "cmbDepartment").SelectedValue = 1;
            MasterUi.Pump();
            DataGridViewEX dgv = MasterUi.Get<DataGridViewEX>(f, "dgvMaster");
            string day = CommonMotions.GetOpeningEndDate(period, true).AddDays(3).ToString("yyyy/MM/dd");
            // Fills line i by writing cells directly, including the already formatted amount 1,000
            // and amount with tax 1,100, so no editing control or recalculation is involved, then
            // calls the button handler for that row as a click would.
            Action<int, string> enter = (i, shop) =>
            {
                DataGridViewRow row = dgv.Rows[i];
                dgv.CurrentCell = row.Cells[5];
                row.Cells[1].Value = day;
                row.Cells[3].Value = shop;
                row.Cells[4].Value = "事務用品";
                row.Cells[9].Value = "1,000";
                row.Cells[10].Value = "1,100";
                MasterUi.Call(f, "dgvMaster_CellContentClick", dgv, new DataGridViewCellEventArgs(5, i));
            };
            enter(0, "試験文具店");
            MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));

            // a second line is entered and removed with 行削除, then the screen is saved again
            enter(1, "取消文具店");
            MasterUi.Click(f, "btnLineDel_Click");
            MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));

            string key = " FROM CostDataOfDepartment WHERE DepartmentCode = 1 AND ConstrYear = " + period;
            Assert.Equal("試験文具店", MasterUi.Scalar("SELECT GROUP_CONCAT(SuppliersName)" + key));
            MasterUi.Close(f);
        }

        [Fact]
        public void ExpensesListShowsTheDepartmentsOrderAmountOfItsLedgerPerson()
        {
            TestDatabase.Initialize();
            // The construction and ledger rows below are seeded for the period that GetPeriodYear
            // returns.
            int period = CommonMotions.GetPeriodYear();
            const int code = 2099000801;
            // Person 801 is deleted and reinserted with a range from 2000-01-01 to 9999-12-31, so
            // the row is valid on any run date and no earlier INSERT IGNORE row can keep other
            // column values.
            TestDatabase.Execute("DELETE FROM PersonInChargeMaster WHERE PersonCode = 801");
            TestDatabase.Execute("INSERT INTO PersonInChargeMaster (PersonCode, PersonName, DepartmentCode, LedgerFlg, StartDate, EndDate) VALUES (801, '試験社員', 1, 1, '2000-01-01', '9999-12-31')");
            TestDatabase.Execute("DELETE FROM ChgChargeDep WHERE PersonCode = 801");
            TestDatabase.Execute("INSERT INTO ChgChargeDep (PersonCode, StartDate, CompDate, DepartmentCode, DepartmentName) VALUES (801, '2000-01-01', '9999-12-31', 1, '工事部')");
            TestDatabase.Execute("DELETE FROM ConstructionBaseInfo WHERE ConstructionCode = " + code);
            // Construction 2099000801 is placed in the period with status 4, person 801 in charge
            // and department 1; its ledger row below carries an order decision price of 1234567.
            TestDatabase.Execute(string.Format("INSERT INTO ConstructionBaseInfo (ConstructionCode, ConstructionPeriod, ConstructionYear, ConstructionStatusFlg, ConstructionPersonCode, ConstrDepCode) VALUES ({0}, {1}, {1}, 4, 801, 1)", code, period));
            TestDatabase.Execute("DELETE FROM ConstructionLedger WHERE ConstructionCode = " + code);
            TestDatabase.Execute(string.Format("INSERT INTO ConstructionLedger (ConstructionCode, ConstructionPeriod, OrdersDecisionPrice, TotalPayment) VALUES ({0}, {1}, 1234567, 1000000)", code, period));

            ClsExcute.ClearProcess();
            // The process state is cleared and set to DepartmentLedgerList before the form is
            // created, and cleared again at the end so no later test starts inside this process.
            ClsExcute.NextProcess((int)ClsExcute.ProcessExecuteNo.DepartmentLedgerList);
            FrmDepExpenssList f = MasterUi.Open(new FrmDepExpenssList());
            DataGridView dgv = MasterUi.Get<DataGridView>(f, "dgvMaster");
            // the list is read once the screen has been shown (half a second later)
            for (int i = 0; i < 100 && !dgv.Rows.Cast<DataGridViewRow>().Any(r => Convert.ToString(r.Cells[2].Value) == "工事部"); i++) MasterUi.Pump();
            DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[2].Value) == "工事部");
            // Column 3 shows the seeded order decision price 1234567 as 1,234,567.
            Assert.Equal("1,234,567", row.Cells[3].Value);
            ClsExcute.ClearProcess();
            MasterUi.Close(f);
        }
    }
}
