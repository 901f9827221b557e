/*
 * Tests for master-data rules, each checked against the database after the screen or data-access
 * call runs. Screens are opened through MasterUi. Their private click handlers are invoked
 * directly, their message boxes are counted, and the effect is read with row counts. Other tests
 * call the IOM classes directly. Each test first deletes or resets the rows it seeds, using keys
 * such as 9081 or 98101, so a rerun starts from the same state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.DataEntry;
using ProcessManagement.Forms.Master;
using ProcessManagement.Forms.SubForms;
using Xunit;

namespace ProcessManagement.Tests
{
    public class MasterRuleTests
    {
        [Fact]
        public void CallsThatConnectThemselvesJoinAnOpenTransaction()
        {
            // Removes rows left by an earlier run, which would otherwise break the 0 and 1 counts
            // at the end.
            TestDatabase.Execute("DELETE FROM UnitMaster WHERE UnitKey IN (9081, 9082)");
            IOMUnit io = new IOMUnit();
            // The connection and transaction are opened here, while InsertAction is called without
            // them. The final counts hold only if each insert runs inside the transaction that is
            // current at the time.
            io.connect();
            io.beginTran();
            Assert.True(io.InsertAction(new List<UnitMaster> { new UnitMaster { UnitKey = 9081, UnitName = "取消" } }));
            // Rolling back must discard the 9081 insert, so its count is 0 afterwards.
            io.rollback();
            // A second transaction is begun on the same open connection after the rollback, and
            // its insert of 9082 is committed.
            io.beginTran();
            Assert.True(io.InsertAction(new List<UnitMaster> { new UnitMaster { UnitKey = 9082, UnitName = "確定" } }));
            io.commit();
            io.close();
            Assert.Equal(0, MasterUi.Count("FROM UnitMaster WHERE UnitKey = 9081"));
            Assert.Equal(1, MasterUi.Count("FROM UnitMaster WHERE UnitKey = 9082"));
        }

        [Fact]
        public void SubContractorWithBadZipCodeOrNoInputIsNotSaved()
        {
            TestDatabase.Initialize();
            FrmSubContractor f = MasterUi.Open(new FrmSubContractor());
            int before = MasterUi.Count("FROM SubContractorMaster");
            // A new entry is started and saved with nothing typed, which must raise exactly one
            // message box (checked below).
            MasterUi.Click(f, "btnDataLineEntry_Click");
            List<string> empty = MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));
            // Name, zip code, address and phone are filled in, and a second save is tried. The
            // test expects this input to be refused with one message box.
            MasterUi.Get<TextBox>(f, "txtInput02").Text = "試験建設誤";
            MasterUi.Get<TextBox>(f, "txtInput08").Text = "1000001";
            MasterUi.Get<TextBox>(f, "txtInput09").Text = "東京都";
            MasterUi.Get<TextBox>(f, "txtInput13").Text = "03-1234-5678";
            List<string> bad = MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));
            Assert.Single(empty);
            Assert.Single(bad);
            // Neither save attempt may add a row.
            Assert.Equal(before, MasterUi.Count("FROM SubContractorMaster"));
            // The refused zip box is expected to be marked by a background colour other than
            // white.
            Assert.NotEqual(System.Drawing.Color.White, MasterUi.Get<TextBox>(f, "txtInput08").BackColor);
            MasterUi.Close(f);
        }

        [Fact]
        public void SubContractorListIsFilteredByJobItem()
        {
            TestDatabase.Initialize();
            TestDatabase.Execute("DELETE FROM SubContractorMaster WHERE CompanyCode IN (98101, 98102)");
            TestDatabase.Execute("DELETE FROM SubContractorJobItem WHERE CompanyCode IN (98101, 98102)");
            // INSERT IGNORE keeps an existing item 902 rather than failing on a duplicate key.
            TestDatabase.Execute("INSERT IGNORE INTO SubContractorItemMaster (ItemCode, DisplayOrder, ItemName) VALUES (902, 902, '塗装工事')");
            // Two companies are seeded, and only 98101 is linked to item 902 below. With the
            // filter, 98101 should appear and 98102 should not.
            TestDatabase.Execute("INSERT INTO SubContractorMaster (CompanyCode, CompanyName, CEOName) VALUES (98101, '塗装店', ''), (98102, '電気店', '')");
            TestDatabase.Execute("INSERT INTO SubContractorJobItem (CompanyCode, ItemCode, DisplayOrder) VALUES (98101, 902, 1)");
            FrmSubContractor f = MasterUi.Open(new FrmSubContractor());
            // Column 1 of the grid holds the company code. Values are compared as strings, so
            // 98101 is matched as "98101".
            Func<List<string>> listed = () => MasterUi.Get<DataGridView>(f, "dgvMaster").Rows.Cast<DataGridViewRow>()
                                                .Select(r => Convert.ToString(r.Cells[1].Value)).ToList();
            Assert.Contains("98102", listed());
            // The list is read straight after setting the value, so the refilter must happen
            // within this assignment.
            MasterUi.Get<ComboBox>(f, "cmbItemType").SelectedValue = 902;
            Assert.Contains("98101", listed());
            Assert.DoesNotContain("98102", listed());
            MasterUi.Close(f);
        }

        [Fact]
        public void AddressSearchWithUnknownZipKeepsTheAddressAndCancelChangesNothing()
        {
            TestDatabase.Initialize();
            // The dialog starts with a zip code that has no match and an existing address, which
            // must survive the search.
            FrmAddressSearch d = new FrmAddressSearch { ZipCodeArea = "999-9999", AddressArea1 = "元の住所" };
            d.Show();
            // Drive answers the not-found box with OK. Exactly one box is expected, and the
            // address is left unchanged.
            List<string> boxes = MasterUi.Drive(() => MasterUi.Click(d, "btnSearch_Click"), DialogResult.OK);
            Assert.Single(boxes);
            Assert.Equal("元の住所", d.AddressArea1);
            // Cancel only has to set CancelButtonClick. The dialog was shown without ShowDialog,
            // so it is disposed by hand.
            MasterUi.Click(d, "btnCancel_Click");
            Assert.True(d.CancelButtonClick);
            d.Dispose();
        }

        [Fact]
        public void DepartmentCostLineDatedOutsideThePeriodIsRejected()
        {
            TestDatabase.Initialize();
            // Clears department 1's cost lines so the final count of 0 shows the rejected line was
            // not written.
            TestDatabase.Execute("DELETE FROM CostDataOfDepartment WHERE DepartmentCode = 1");
            // Seeds a person in department 1 with LedgerFlg 1. INSERT IGNORE leaves an existing
            // person 801 in place.
            TestDatabase.Execute("INSERT IGNORE INTO PersonInChargeMaster (PersonCode, PersonName, DepartmentCode, LedgerFlg) VALUES (801, '試験社員', 1, 1)");
            FrmDepCost f = MasterUi.Open(new FrmDepCost());
            // The period is read from the screen, so the date below follows whichever period the
            // screen opened on.
            int period = (int)MasterUi.Get<NumericUpDown>(f, "numUDConstPro").Value;
            MasterUi.Get<ComboBox>(f, "cmbDepartment").SelectedValue = 1;
            DataGridViewEX dgv = MasterUi.Get<DataGridViewEX>(f, "dgvMaster");
            DataGridViewRow row = dgv.Rows[0];
            dgv.CurrentCell = row.Cells[5];
            // The date is the day after GetOpeningEndDate for that period, which places it just
            // past the period's end.
            row.Cells[1].Value = CommonMotions.GetOpeningEndDate(period, false).AddDays(1).ToString("yyyy/MM/dd");
            row.Cells[3].Value = "試験文具店";
            row.Cells[4].Value = "事務用品";
            row.Cells[7].Value = -1;
            // Amounts are entered as formatted strings with a thousands comma, as a user would
            // type them.
            row.Cells[9].Value = "1,000";
            row.Cells[10].Value = "1,100";
            List<string> boxes = MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));
            // The out-of-period date must produce exactly one message box and no saved row.
            Assert.Single(boxes);
            Assert.Equal(0, MasterUi.Count("FROM CostDataOfDepartment WHERE DepartmentCode = 1"));
            MasterUi.Close(f);
        }

        [Fact]
        public void ComponentLinkFieldUpdateChangesOnlyTheGivenItem()
        {
            TestDatabase.Execute("DELETE FROM ComponentLinkMaster WHERE ComponentCode = 9101");
            // Two items are seeded under component 9101. Only item 2 is updated, so exactly one
            // row may end up with DisplayOrder 5.
            TestDatabase.Execute("INSERT INTO ComponentLinkMaster (ComponentCode, ItemCode, DisplayOrder) VALUES (9101, 1, 1), (9101, 2, 2)");
            Assert.True(new IOMComponentLink().UpdateFeild(9101, 2, (int)IOMComponentLink.NameColumn.DisplayOrder, 5));
            Assert.Equal(1, MasterUi.Count("FROM ComponentLinkMaster WHERE ComponentCode = 9101 AND DisplayOrder = 5"));
        }

        [Fact]
        public void BudgetSumCodeFieldUpdateChangesOnlyTheGivenRecord()
        {
            TestDatabase.Execute("DELETE FROM BudgetSumCode WHERE BlockCode = 9102");
            // Two rows differ only in ItemCode, so the count of 1 shows the update's key includes
            // all four codes.
            TestDatabase.Execute("INSERT INTO BudgetSumCode (BlockCode, GroupCode, ComponentCode, ItemCode, ElementsName) VALUES (9102, 1, 1, 1, '元一'), (9102, 1, 1, 2, '元二')");
            Assert.True(new IOMBudgetSumCode().UpdateFeild(9102, 1, 1, 2, (int)IOMBudgetSumCode.TableColumn.ElementsName, "新名"));
            Assert.Equal(1, MasterUi.Count("FROM BudgetSumCode WHERE BlockCode = 9102 AND ElementsName = '新名'"));
        }

        [Fact]
        public void DepartmentExpensesLogicalDeleteFlagsTheNameCode()
        {
            TestDatabase.Execute("DELETE FROM DepartmentExpensesMaster WHERE NameCode = 9103 OR DepartmentCode = 9103");
            // 9103 appears once as NameCode and once as DepartmentCode. Only the NameCode row may
            // be flagged, which shows the delete keys on NameCode.
            TestDatabase.Execute("INSERT INTO DepartmentExpensesMaster (DepartmentCode, ExpensesPeriod, NameCode, EntryDate, UpdateDate) VALUES (1, 1, 9103, NOW(), NOW()), (9103, 1, 1, NOW(), NOW())");
            Assert.True(new IOMDepartmentExpenses().LogicalDeleteAction(9103));
            Assert.Equal(1, MasterUi.Count("FROM DepartmentExpensesMaster WHERE NameCode = 9103 AND DeleteFlg = 1"));
            Assert.Equal(0, MasterUi.Count("FROM DepartmentExpensesMaster WHERE DepartmentCode = 9103 AND DeleteFlg = 1"));
        }

        [Fact]
        public void ExpensesLogicalDeleteFlagsTheNameCode()
        {
            TestDatabase.Execute("DELETE FROM ExpensesMaster WHERE NameCode = 9104 OR DivisionCode = 9104");
            // As above, but 9104 is placed in NameCode and in DivisionCode.
            TestDatabase.Execute("INSERT INTO ExpensesMaster (DivisionCode, NameCode, EntryDate, UpdateDate) VALUES (1, 9104, NOW(), NOW()), (9104, 1, NOW(), NOW())");
            Assert.True(new IOMExpenses().LogicalDeleteAction(9104));
            Assert.Equal(1, MasterUi.Count("FROM ExpensesMaster WHERE NameCode = 9104 AND DeleteFlg = 1"));
            Assert.Equal(0, MasterUi.Count("FROM ExpensesMaster WHERE DivisionCode = 9104 AND DeleteFlg = 1"));
        }

        [Fact]
        public void TypeExpensesLogicalDeleteFlagsTheNameCode()
        {
            TestDatabase.Execute("DELETE FROM TypeExpensesMaster WHERE NameCode = 9105 OR TypeCode = 9105");
            // As above, but 9105 is placed in NameCode and in TypeCode.
            TestDatabase.Execute("INSERT INTO TypeExpensesMaster (TypeCode, ExpensesPeriod, NameCode, EntryDate, UpdateDate) VALUES (1, 1, 9105, NOW(), NOW()), (9105, 1, 1, NOW(), NOW())");
            Assert.True(new IOMTypeExpenses().LogicalDeleteAction(9105));
            Assert.Equal(1, MasterUi.Count("FROM TypeExpensesMaster WHERE NameCode = 9105 AND DeleteFlg = 1"));
            Assert.Equal(0, MasterUi.Count("FROM TypeExpensesMaster WHERE TypeCode = 9105 AND DeleteFlg = 1"));
        }
    }
}
