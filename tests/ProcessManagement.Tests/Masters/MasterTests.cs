/*
 * Test helpers plus grid-master screen tests. MasterUi reaches private fields and handlers by
 * reflection. It runs actions while a WinForms timer answers any message box that opens, opens
 * screens under a seeded login, and counts rows through IOAllFreeSQL. GridMaster runs one add,
 * rename and delete cycle on a screen, checking row counts after each save. MasterTests applies
 * that cycle to each grid master. Further tests cover blank and appended rows, switching divisions
 * with a pending delete, prompts about unsaved edits, sales-graph periods, and saves that fail
 * because a temporary trigger signals an error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.Master;
using Xunit;

namespace ProcessManagement.Tests
{
    /// <summary>
    /// Master test helpers: private members of the screens, answering their message boxes, reading MariaDB.
    /// </summary>
    internal static class MasterUi
    {
        /// <summary>
        /// Base types are searched one by one because private fields of a base class are not
        /// returned by GetField on the derived type. Throws MissingFieldException if no level
        /// declares the name.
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
            // Looks only at non-public instance methods of the runtime type. A public handler, or
            // one declared privately on a base type, makes GetMethod return null, and Invoke then
            // fails.
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        /// <summary>Calls a handler (sender null, empty args).</summary>
        public static void Click(object o, string handler)
        {
            // Handlers get a null sender, so the code under test must not rely on the sender.
            Call(o, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the action while a timer answers every message box and plain prompt form with the
        /// answer, and hands other new forms to onForm. Returns the texts of the answered boxes.
        /// </summary>
        public static List<string> Drive(Action action, DialogResult answer = DialogResult.Yes, Action<Form> onForm = null)
        {
            List<string> texts = new List<string>();
            // Forms already open are marked seen, so only forms that appear during the action
            // reach onForm.
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            // A Windows Forms timer ticks on the UI thread, and the message loop of a modal box
            // still dispatches those ticks. That is what lets it answer boxes while the action is
            // blocked inside them.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // A copy of OpenForms is iterated because closing a form changes the collection.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Matches any type whose full name contains MessageBox, and also plain Form
                    // instances built in code. Each control's text is joined with "|", so a box
                    // with a label "Saved" and a button "OK" records "Saved|OK".
                    if (f.GetType().FullName.Contains("MessageBox") || f.GetType() == typeof(Form))
                    {
                        texts.Add(string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text)));
                        // DialogResult is set before Close so the caller's ShowDialog returns the
                        // given answer.
                        f.DialogResult = answer;
                        f.Close();
                    }
                    else if (f.Visible && seen.Add(f) && onForm != null)
                    {
                        // queued, so a message box it opens is answered by a later tick
                        Form form = f;
                        // seen.Add returns false for a form already handled, so onForm runs at
                        // most once per form and only once it is visible.
                        f.BeginInvoke((Action)(() => onForm(form)));
                    }
                }
            };
            timer.Start();
            // The timer is stopped in finally so it does not keep closing boxes in later tests,
            // even when the action throws.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        /// <summary>Logs in as the seeded person 1, shows the screen as the dispatcher does and lets its Load run.</summary>
        public static T Open<T>(T f) where T : Form
        {
            // Resets the test database before every screen is opened, and fails the test if person
            // 1 cannot be read.
            TestDatabase.Initialize();
            ProcessManagement.DataModel.PersonInChargeMaster login = new ProcessManagement.DataModel.PersonInChargeMaster();
            Assert.True(new IOMPersonInCharge().SelectAction(" Where PersonCode = 1", ref login));
            ProcessManagement.Common.CommonMotions.LoginUserData = login;
            // Shown non-modally, then pumped, so Load and the messages it queues run before the
            // test touches controls.
            f.Show();
            Pump();
            return f;
        }

        public static void Pump()
        {
            // Five rounds of DoEvents with 10 ms pauses, roughly 50 ms of message processing.
            for (int i = 0; i < 5; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }

        /// <summary>Closes a screen without its end prompt.</summary>
        public static void Close(Form f)
        {
            // Closing inside Drive answers any closing question with Yes, and the form is then
            // disposed.
            Drive(() => f.Close());
            f.Dispose();
        }

        public static ArrayList Query(string sql)
        {
            ArrayList rows = new ArrayList();
            // The SQL text is the assertion message, so a failing query is named in the test
            // output.
            Assert.True(new IOAllFreeSQL().ExecuteReader(sql, ref rows), sql);
            return rows;
        }

        public static object Scalar(string sql)
        {
            ArrayList rows = Query(sql);
            // Returns the first column of the first row, or null when nothing comes back.
            return rows.Count == 0 ? null : ((object[])rows[0])[0];
        }

        public static int Count(string sql)
        {
            // Callers pass the text from FROM onward. Count("FROM UnitMaster WHERE UnitKey =
            // 9082") runs SELECT COUNT(*) FROM UnitMaster WHERE UnitKey = 9082.
            return Convert.ToInt32(Scalar("SELECT COUNT(*) " + sql));
        }

        /// <summary>
        /// One grid master's list, add, change and delete: adds a line after the last one, names
        /// it and saves; renames it and saves; deletes it. After each step the table is read.
        /// </summary>
        public static void GridMaster(Func<Form> open, int nameColumn, string from, string nameField, bool saveDelete = false)
        {
            // "from" must already contain a WHERE clause because " AND " is appended, which is why
            // callers pass "WHERE 1 = 1". This removes '試験' rows from an earlier run before the
            // baseline count.
            TestDatabase.Execute("DELETE " + from + " AND " + nameField + " LIKE '試験%'");
            int before = Count(from);
            Form f = open();
            DataGridView dgv = Get<DataGridView>(f, "dgvMaster");
            // The name comes from characters 3 to 6 of the form's type name. For FrmUnitMaster
            // that gives "試験Unit" and "試験Unit改", so the type name needs at least seven characters.
            string name = "試験" + f.GetType().Name.Substring(3, 4), name2 = name + "改";
            // The current cell is put on the last row so the new line is entered after it. On an
            // empty grid there is no row to choose.
            if (dgv.Rows.Count > 0) dgv.CurrentCell = dgv.Rows[dgv.Rows.Count - 1].Cells[nameColumn];
            Drive(() => Click(f, "btnLineEntry_Click"));
            // The new line is taken at the current cell, or the last row if no cell is current.
            DataGridViewRow row = dgv.Rows[dgv.CurrentCell == null ? dgv.Rows.Count - 1 : dgv.CurrentCell.RowIndex];
            row.Cells[nameColumn].Value = name;
            Drive(() => Click(f, "btnDataEntry_Click"));
            // Exactly one row carries the name and the total rose by one, so the save inserted a
            // single row.
            Assert.Equal(1, Count(from + " AND " + nameField + " = '" + name + "'"));
            Assert.Equal(before + 1, Count(from));

            // The row is found again by its name because the save may have rebuilt the grid.
            row = dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[nameColumn].Value) == name);
            row.Cells[nameColumn].Value = name2;
            Drive(() => Click(f, "btnDataEntry_Click"));
            Assert.Equal(1, Count(from + " AND " + nameField + " = '" + name2 + "'"));
            // The total stays at before + 1, so the rename updated the row rather than adding one.
            Assert.Equal(before + 1, Count(from));

            row = dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[nameColumn].Value) == name2);
            dgv.CurrentCell = row.Cells[nameColumn];
            // The row is both made current and selected, so the delete handler finds it either
            // way.
            row.Selected = true;
            Drive(() => Click(f, "btnLineDelete_Click"));
            // For screens that only store a delete when Save is pressed. Passing false there would
            // leave the count at before + 1.
            if (saveDelete) Drive(() => Click(f, "btnDataEntry_Click"));
            Assert.Equal(before, Count(from));
            Close(f);
        }
    }

    public class MasterTests
    {
        [Fact]
        public void UnitMasterAddsRenamesAndDeletesUnits()
        {
            // The name is in column 2, and "WHERE 1 = 1" lets GridMaster append its conditions.
            MasterUi.GridMaster(() => MasterUi.Open(new FrmUnitMaster()), 2, "FROM UnitMaster WHERE 1 = 1", "UnitName");
        }

        [Fact]
        public void QualificationDivisionsAreAddedRenamedAndFlaggedDeleted()
        {
            // Divisions are the rows with QCode 0. DeleteFlg = 0 drops flagged rows from the
            // count, so a logical delete counts as a removal.
            MasterUi.GridMaster(() => MasterUi.Open(new FrmQualificationDivi()), 2, "FROM QualificationMaster WHERE QCode = 0 AND DeleteFlg = 0", "Qualification", true);
        }

        [Fact]
        public void QualificationDivisionTypedIntoABlankRowOfTheOpenedScreenIsSaved()
        {
            string from = "FROM QualificationMaster WHERE QCode = 0 AND DeleteFlg = 0 AND Qualification = '試験空行'";
            TestDatabase.Execute("DELETE " + from);
            FrmQualificationDivi f = MasterUi.Open(new FrmQualificationDivi());
            DataGridView dgv = MasterUi.Get<DataGridView>(f, "dgvMaster");
            // Uses the first row whose name cell is empty. First throws if the opened screen shows
            // no such row.
            dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[2].Value) == "").Cells[2].Value = "試験空行";
            MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));
            Assert.Equal(1, MasterUi.Count(from));
            MasterUi.Close(f);
        }

        [Fact]
        public void QualificationDivisionTypedIntoTheRowAppendedFromTheLastRowIsSaved()
        {
            string from = "FROM QualificationMaster WHERE QCode = 0 AND DeleteFlg = 0 AND Qualification = '試験末尾区分'";
            TestDatabase.Execute("DELETE " + from);
            FrmQualificationDivi f = MasterUi.Open(new FrmQualificationDivi());
            DataGridView dgv = MasterUi.Get<DataGridView>(f, "dgvMaster");
            // GridLastLine runs with the current cell on the last row, and the appended row is
            // expected at the end of the grid.
            dgv.CurrentCell = dgv.Rows[dgv.Rows.Count - 1].Cells[2];
            MasterUi.Call(f, "GridLastLine");
            dgv.Rows[dgv.Rows.Count - 1].Cells[2].Value = "試験末尾区分";
            MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));
            Assert.Equal(1, MasterUi.Count(from));
            MasterUi.Close(f);
        }

        [Fact]
        public void QualificationsOfTheChosenDivisionAreAddedRenamedAndFlaggedDeleted()
        {
            TestDatabase.Execute("DELETE FROM QualificationMaster WHERE DCode = 99");
            // Division 99 is seeded as its QCode 0 row. Choosing it in comboBox1 makes the grid
            // list its qualifications, QCode > 0, with the name in column 3.
            TestDatabase.Execute("INSERT INTO QualificationMaster (DCode, QCode, Qualification, DisplayOrder) VALUES (99, 0, '試験分類', 99)");
            MasterUi.GridMaster(() =>
            {
                FrmQualification f = MasterUi.Open(new FrmQualification());
                MasterUi.Get<ComboBox>(f, "comboBox1").SelectedValue = 99;
                return f;
            }, 3, "FROM QualificationMaster WHERE DCode = 99 AND QCode > 0 AND DeleteFlg = 0", "Qualification", true);
        }

        [Fact]
        public void QualificationTypedIntoTheRowAppendedFromTheLastRowIsSaved()
        {
            TestDatabase.Execute("DELETE FROM QualificationMaster WHERE DCode = 98");
            // Same as the appended-row test for divisions, but under division 98 with the name in
            // column 3.
            TestDatabase.Execute("INSERT INTO QualificationMaster (DCode, QCode, Qualification, DisplayOrder) VALUES (98, 0, '試験分類末', 98)");
            FrmQualification f = MasterUi.Open(new FrmQualification());
            MasterUi.Get<ComboBox>(f, "comboBox1").SelectedValue = 98;
            DataGridView dgv = MasterUi.Get<DataGridView>(f, "dgvMaster");
            dgv.CurrentCell = dgv.Rows[dgv.Rows.Count - 1].Cells[3];
            MasterUi.Call(f, "GridLastLine");
            dgv.Rows[dgv.Rows.Count - 1].Cells[3].Value = "試験末尾行";
            MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));
            Assert.Equal(1, MasterUi.Count("FROM QualificationMaster WHERE DCode = 98 AND QCode > 0 AND Qualification = '試験末尾行'"));
            MasterUi.Close(f);
        }

        [Fact]
        public void QualificationDeletionDiscardedBySwitchingTheDivisionIsNotSavedLater()
        {
            TestDatabase.Execute("DELETE FROM QualificationMaster WHERE DCode IN (96, 97)");
            // Division 96 has one qualification and 97 has none. The test deletes 96's row,
            // switches to 97 before saving, types into 97's first row, and then saves.
            TestDatabase.Execute("INSERT INTO QualificationMaster (DCode, QCode, Qualification, DisplayOrder) VALUES (96, 0, '試験分類甲', 96), (96, 1, '試験資格甲', 1), (97, 0, '試験分類乙', 97)");
            FrmQualification f = MasterUi.Open(new FrmQualification());
            ComboBox combo = MasterUi.Get<ComboBox>(f, "comboBox1");
            DataGridView dgv = MasterUi.Get<DataGridView>(f, "dgvMaster");
            combo.SelectedValue = 96;
            dgv.CurrentCell = dgv.Rows[0].Cells[3];
            MasterUi.Drive(() => MasterUi.Click(f, "btnLineDelete_Click"));
            combo.SelectedValue = 97;
            dgv.Rows[0].Cells[3].Value = "試験資格乙";
            MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));
            // 97 gains its one qualification, and 96's QCode 1 must still be unflagged, because
            // the switch dropped the pending delete.
            Assert.Equal(1, MasterUi.Count("FROM QualificationMaster WHERE DCode = 97 AND QCode > 0 AND DeleteFlg = 0"));
            Assert.Equal(1, MasterUi.Count("FROM QualificationMaster WHERE DCode = 96 AND QCode = 1 AND DeleteFlg = 0"));
            MasterUi.Close(f);
        }

        [Fact]
        public void OrderDivisionsAreAddedRenamedAndDeleted()
        {
            // DivisionCode is set before Open, so the screen loads that division's rows.
            MasterUi.GridMaster(() => MasterUi.Open(new FrmDivision { DivisionCode = (int)ProcessManagement.DataModel.DivisionMaster.DivisionMasterCodeDef.OrderDivision }),
                          2, "FROM DivisionMaster WHERE DivisionCode = " + (int)ProcessManagement.DataModel.DivisionMaster.DivisionMasterCodeDef.OrderDivision + " AND DeleteFlg = 0", "NameString", true);
        }

        [Fact]
        public void CategoryNamesAreAddedRenamedAndDeleted()
        {
            TestDatabase.Execute("DELETE FROM DivisionMaster WHERE NameCode = 99");
            // Seeds a DivisionCode 9 entry with NameCode 99 so cmbDisplayType can be set to 99.
            // Category names are then counted by that NameCode.
            TestDatabase.Execute("INSERT INTO DivisionMaster (DivisionCode, NameCode, DisplayOrder, NameString) VALUES (9, 99, 99, '区分99')");
            MasterUi.GridMaster(() =>
            {
                FrmCategoryName f = MasterUi.Open(new FrmCategoryName());
                MasterUi.Get<ComboBox>(f, "cmbDisplayType").SelectedValue = 99;
                return f;
            }, 2, "FROM CategoryNameMaster WHERE NameCode = 99 AND DeleteFlg = 0", "CategoryName", true);
        }

        [Fact]
        public void MaterialTypesAreAddedRenamedAndDeleted()
        {
            // On the materials screen the name is in column 4, and a delete only reaches the table
            // on save.
            MasterUi.GridMaster(() => MasterUi.Open(new FrmMaterialTypesMaster()), 4, "FROM MaterialKindMaster WHERE DeleteFlg = 0", "MaterialKindName", true);
        }

        [Fact]
        public void BusinessTypesAreAddedRenamedAndDeleted()
        {
            MasterUi.GridMaster(() => MasterUi.Open(new FrmBusinessTypeMaster()), 2, "FROM BusinessTypeMaster WHERE 1 = 1", "BusinessTypeName");
        }

        [Fact]
        public void BusinessTypeCellLeftWithoutTypingDoesNotCountAsAnUnsavedEdit()
        {
            TestDatabase.Initialize();
            TestDatabase.Execute("DELETE FROM BusinessTypeMaster WHERE BusinessTypeCode = 99 OR BusinessTypeName LIKE '試験%'");
            // Seeds one row so the cell can be entered and left without any edit.
            TestDatabase.Execute("INSERT INTO BusinessTypeMaster (BusinessTypeCode, DisplayOrder, BusinessTypeName) VALUES (99, 99, '試験乙')");
            FrmBusinessTypeMaster f = MasterUi.Open(new FrmBusinessTypeMaster());
            DataGridView dgv = MasterUi.Get<DataGridView>(f, "dgvMaster");
            // Entering the cell starts its edit; leaving it untouched ends the edit with no input.
            dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[2].Value) == "試験乙").Cells[2];
            // BeginEdit and EndEdit with no typing must not count as a change. Otherwise an
            // unsaved-changes question would push the box count above 2.
            dgv.BeginEdit(true);
            dgv.EndEdit();
            List<string> boxes = MasterUi.Drive(() => MasterUi.Click(f, "btnLineDelete_Click"));
            Assert.Equal(2, boxes.Count);     // the delete question and the completed message only
            MasterUi.Close(f);
        }

        /// <summary>lead: the values before the name, {0} the row's code, {1} the current period.</summary>
        [Theory]
        [InlineData(typeof(FrmBusinessTypeMaster), 2, "BusinessTypeMaster (BusinessTypeCode, DisplayOrder, BusinessTypeName)", "{0}, {0}", 3)]
        [InlineData(typeof(FrmUnitMaster), 2, "UnitMaster (UnitKey, DisplayOrder, UnitName)", "{0}, {0}", 3)]
        [InlineData(typeof(FrmSubContractorItem), 2, "SubContractorItemMaster (ItemCode, DisplayOrder, ItemName)", "{0}, {0}", 3)]
        [InlineData(typeof(FrmSubContractorJobCategory), 2, "SubContractorJobCategory (JobCategoryCode, DisplayOrder, JobCategoryName)", "{0}, {0}", 3)]
        [InlineData(typeof(FrmDivision), 2, "DivisionMaster (DivisionCode, NameCode, DisplayOrder, NameString)", "1, {0}, {0}", 3)]
        [InlineData(typeof(FrmMaterialTypesMaster), 4, "MaterialKindMaster (MaterialKindCode, DisplayOrder, MaterialKindName)", "{0}, {0}", 2)]
        [InlineData(typeof(FrmSalesGraphData), 3, "SalesGraphData (GraphDataCode, ConstructionPeriod, SalesDataDays, DisplayOrder, DataName)", "{0}, {1}, CURDATE(), {0}", 3)]
        public void GridMasterDeleteAsksFirstWhileAnotherRowHoldsAnUnsavedEdit(Type form, int nameColumn, string table, string lead, int boxCount)
        {
            TestDatabase.Initialize();
            int period = ProcessManagement.Common.CommonMotions.GetPeriodYear();
            // The last word of table, minus ")", is the name column. From "BusinessTypeMaster
            // (BusinessTypeCode, DisplayOrder, BusinessTypeName)" it gives BusinessTypeName, and
            // the first word gives the table name.
            string nameField = table.Substring(table.LastIndexOf(' ') + 1).TrimEnd(')');
            TestDatabase.Execute("DELETE FROM " + table.Split(' ')[0] + " WHERE " + nameField + " LIKE '試験%'");
            // lead is formatted with code 98 or 99 and the period. "{0}, {0}" gives VALUES (98,
            // 98, '試験甲'), (99, 99, '試験乙'). For sales graph, "{0}, {1}, CURDATE(), {0}" gives 98,
            // the period, CURDATE(), 98.
            TestDatabase.Execute(string.Format("INSERT INTO " + table + " VALUES ({0}, '試験甲'), ({1}, '試験乙')", string.Format(lead, 98, period), string.Format(lead, 99, period)));
            Form f = (Form)Activator.CreateInstance(form);
            // Matches the DivisionCode 1 written by FrmDivision's lead "1, {0}, {0}", so the
            // seeded rows are shown.
            if (f is FrmDivision) ((FrmDivision)f).DivisionCode = 1;
            MasterUi.Open(f);
            DataGridView dgv = MasterUi.Get<DataGridView>(f, "dgvMaster");
            // 試験甲 is renamed without saving, then 試験乙 is made current and deleted while that edit
            // is still pending.
            dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[nameColumn].Value) == "試験甲").Cells[nameColumn].Value = "試験甲改";
            dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[nameColumn].Value) == "試験乙").Cells[nameColumn];
            List<string> boxes = MasterUi.Drive(() => MasterUi.Click(f, "btnLineDelete_Click"));
            Assert.Equal(boxCount, boxes.Count);     // the unsaved-changes question, the delete question and the completed message (none on the materials screen, whose delete waits for the save)
            MasterUi.Close(f);
        }

        [Fact]
        public void SubContractorItemsAreAddedRenamedAndDeleted()
        {
            MasterUi.GridMaster(() => MasterUi.Open(new FrmSubContractorItem()), 2, "FROM SubContractorItemMaster WHERE DeleteFlg = 0", "ItemName");
        }

        [Fact]
        public void JobCategoriesAreAddedRenamedAndDeleted()
        {
            MasterUi.GridMaster(() => MasterUi.Open(new FrmSubContractorJobCategory()), 2, "FROM SubContractorJobCategory WHERE DeleteFlg = 0", "JobCategoryName");
        }

        [Fact]
        public void SalesGraphLinesOfThePeriodAreAddedRenamedAndDeletedLeavingOtherPeriods()
        {
            TestDatabase.Initialize();
            int period = ProcessManagement.Common.CommonMotions.GetPeriodYear();
            TestDatabase.Execute(string.Format("DELETE FROM SalesGraphData WHERE ConstructionPeriod IN ({0}, {1})", period - 1, period));
            TestDatabase.Execute(string.Format("INSERT INTO SalesGraphData (GraphDataCode, ConstructionPeriod, SalesDataDays, DisplayOrder, DataName) VALUES (1, {0}, CURDATE(), 1, '前期売上'), (2, {0}, CURDATE(), 2, '前期経費'), (1, {1}, CURDATE(), 1, '当期売上')", period - 1, period));
            // Only the current period is counted. The two previous-period rows are checked
            // separately afterwards to show the cycle left them alone.
            MasterUi.GridMaster(() => MasterUi.Open(new FrmSalesGraphData()), 3, "FROM SalesGraphData WHERE ConstructionPeriod = " + period, "DataName");
            Assert.Equal(2, MasterUi.Count("FROM SalesGraphData WHERE ConstructionPeriod = " + (period - 1)));
        }

        [Fact]
        public void SalesGraphLineOfACurrentPeriodNewerThanEveryStoredPeriodIsSavedToIt()
        {
            TestDatabase.Initialize();
            int period = ProcessManagement.Common.CommonMotions.GetPeriodYear();
            // The table is emptied except for one previous-period row. The screen must still open
            // on the current period, not on the newest stored one.
            TestDatabase.Execute("DELETE FROM SalesGraphData");
            TestDatabase.Execute(string.Format("INSERT INTO SalesGraphData (GraphDataCode, ConstructionPeriod, SalesDataDays, DisplayOrder, DataName) VALUES (1, {0}, CURDATE(), 1, '前期売上')", period - 1));
            FrmSalesGraphData f = MasterUi.Open(new FrmSalesGraphData());
            Assert.Equal(period, (int)MasterUi.Get<NumericUpDown>(f, "numUDConstPro").Value);
            DataGridView dgv = MasterUi.Get<DataGridView>(f, "dgvMaster");
            // The last row of the grid takes the new line, and it must be stored under the current
            // period.
            dgv.Rows[dgv.Rows.Count - 1].Cells[3].Value = "当期売上";
            MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));
            Assert.Equal(1, MasterUi.Count("FROM SalesGraphData WHERE DataName = '当期売上' AND ConstructionPeriod = " + period));
            MasterUi.Close(f);
        }

        [Fact]
        public void SalesGraphSaveWhoseDeleteFailsKeepsTheStoredLinesAlone()
        {
            TestDatabase.Initialize();
            int period = ProcessManagement.Common.CommonMotions.GetPeriodYear();
            TestDatabase.Execute("DELETE FROM SalesGraphData WHERE ConstructionPeriod = " + period);
            // The stored line is dated the day before. The trigger then makes every delete on the
            // table fail with SQLSTATE 45000.
            TestDatabase.Execute(string.Format("INSERT INTO SalesGraphData (GraphDataCode, ConstructionPeriod, SalesDataDays, DisplayOrder, DataName) VALUES (1, {0}, CURDATE() - INTERVAL 1 DAY, 1, '当期売上')", period));
            TestDatabase.Execute("CREATE TRIGGER SalesGraphDataDeleteFails BEFORE DELETE ON SalesGraphData FOR EACH ROW SIGNAL SQLSTATE '45000'");
            try
            {
                FrmSalesGraphData f = MasterUi.Open(new FrmSalesGraphData());
                MasterUi.Get<DataGridView>(f, "dgvMaster").Rows[0].Cells[3].Value = "当期売上改";
                MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));
                // After a failed delete the original line must stay alone. A count of 2 would mean
                // the new line was added beside it.
                Assert.Equal(1, MasterUi.Count("FROM SalesGraphData WHERE ConstructionPeriod = " + period));   // not the old line and the new one side by side
                MasterUi.Close(f);
            }
            finally
            {
                // The trigger is dropped in finally so a failed assertion does not leave deletes
                // blocked for other tests.
                TestDatabase.Execute("DROP TRIGGER IF EXISTS SalesGraphDataDeleteFails");
            }
        }

        [Fact]
        public void SalesGraphLineWhoseInsertFailsStaysInTheGridWithoutTheCompletedMessage()
        {
            TestDatabase.Initialize();
            int period = ProcessManagement.Common.CommonMotions.GetPeriodYear();
            TestDatabase.Execute("DELETE FROM SalesGraphData WHERE ConstructionPeriod = " + period);
            TestDatabase.Execute(string.Format("INSERT INTO SalesGraphData (GraphDataCode, ConstructionPeriod, SalesDataDays, DisplayOrder, DataName) VALUES (1, {0}, CURDATE(), 1, '当期売上')", period));
            // This trigger makes every insert fail, so saving the new line in the last row cannot
            // succeed.
            TestDatabase.Execute("CREATE TRIGGER SalesGraphDataInsertFails BEFORE INSERT ON SalesGraphData FOR EACH ROW SIGNAL SQLSTATE '45000'");
            try
            {
                FrmSalesGraphData f = MasterUi.Open(new FrmSalesGraphData());
                DataGridView dgv = MasterUi.Get<DataGridView>(f, "dgvMaster");
                dgv.Rows[dgv.Rows.Count - 1].Cells[3].Value = "試験失敗";
                List<string> boxes = MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));
                Assert.Equal(2, boxes.Count);     // the confirmation and the error, no completed message
                // The line that failed to save must remain in the grid so it is not lost.
                Assert.Contains(dgv.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells[3].Value) == "試験失敗");
                MasterUi.Close(f);
            }
            finally
            {
                TestDatabase.Execute("DROP TRIGGER IF EXISTS SalesGraphDataInsertFails");
            }
        }
    }
}
