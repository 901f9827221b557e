/*
 * Works the person-in-charge master form as a user would, then checks the rows it writes. The
 * constructor clears codes 20190401–20190499 in every related table, so persons entered in the
 * 2019/04 entry month are numbered from 20190401 again. It also seeds qualification division 9 for
 * the picker, logs in person 1 and makes the person-in-charge process current. Tests open the
 * form, add persons through Add and pick rows with Select. They then compare the database rows and
 * the messages answered.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.Master;
using ProcessManagement.Forms.SubForms;
using Xunit;

namespace ProcessManagement.Tests
{
    /// <summary>
    /// The person-in-charge master (FrmPersonInCharge) with its qualification picker
    /// (FrmQualificationDiag).
    /// </summary>
    public class PersonInChargeTests : IDisposable
    {
        /// <summary>
        /// The tests expect the first two persons entered with this month to get codes 20190401 and
        /// 20190402.
        /// </summary>
        private const string Month = "2019/04";     // the entry month of the persons added here

        public PersonInChargeTests()
        {
            TestDatabase.Initialize();
            foreach (string t in new[] { "PersonInChargeMaster", "PersonSalaryMaster", "ChgChargeDep", "PersonDepartmentMaster", "PersonQualification" })
                TestDatabase.Execute(string.Format("DELETE FROM {0} WHERE PersonCode BETWEEN 20190401 AND 20190499", t));
            IOMQualificationMaster qualification = new IOMQualificationMaster();
            // Division 9 is deleted by key first, so the inserts don't clash with rows left by an
            // earlier run. Both rows sit under division 9, and the tests expect the first picker
            // row ticked to be stored as 一級建築士.
            qualification.DeleteAction(qualification.CreatePrimarykeyString(9));
            Assert.True(qualification.InsertAction(new QualificationMaster { DCode = 9, QCode = 0, Qualification = "建築", DisplayOrder = 1 }));
            Assert.True(qualification.InsertAction(new QualificationMaster { DCode = 9, QCode = 1, Qualification = "一級建築士", DisplayOrder = 1 }));
            ApprovalUi.Login(1);
            // The process list is reset and the person-in-charge process pushed before any form
            // opens, so the form is shown with that process current.
            ClsExcute.ClearProcess();
            ClsExcute.NextProcess((int)ClsExcute.ProcessExecuteNo.PersonInCharge);
        }

        public void Dispose()
        {
            ApprovalUi.CloseAll();
        }

        private static FrmPersonInCharge Open()
        {
            FrmPersonInCharge frm = new FrmPersonInCharge();
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        /// <summary>Types into a box and leaves it, as the user does.</summary>
        private static void Type(Form frm, string box, string text, string validated = "txtInput_Validated")
        {
            // Validated normally fires only when focus leaves the box, which never happens without
            // a user. So the named handler is invoked directly with the box as sender, and callers
            // pass a different handler name where the box uses one.
            TextBox txt = ApprovalUi.Get<TextBox>(frm, box);
            txt.Text = text;
            ApprovalUi.Call(frm, validated, txt, EventArgs.Empty);
        }

        private static void Select(FrmPersonInCharge frm, int personCode)
        {
            DataGridView list = ApprovalUi.Get<DataGridView>(frm, "dgvMaster");
            // Column 1 holds the person code. The current cell is set in column 2 of that row
            // before the select button is clicked, and First throws if the person isn't listed.
            list.CurrentCell = list.Rows.Cast<DataGridViewRow>().First(r => CommonMotions.cnvInt(r.Cells[1].Value) == personCode).Cells[2];
            ApprovalUi.Click(frm, "btnDataSelect_Click");
        }

        /// <summary>A new person through the entry form: names, entry date, rights, department, salary and a qualification.</summary>
        private static int Add(FrmPersonInCharge frm, string name, string given, string kana, string givenKana)
        {
            // Opens a blank entry line. Names go through their TextChanged handler, and the
            // department and the salary are each added to their own list with an add button before
            // saving.
            ApprovalUi.Click(frm, "btnDataLineEntry_Click");
            Type(frm, "txtInput1", name, "txtInput_TextChanged");
            Type(frm, "txtInput2", given, "txtInput_TextChanged");
            Type(frm, "textBox10", kana, "txtInput_TextChanged");
            Type(frm, "textBox4", givenKana, "txtInput_TextChanged");
            // The entry date (txtInput4), the department start (txtInput13) and the salary start
            // (txtInput10) all use the first of the entry month, 2019/04/01.
            Type(frm, "txtInput4", Month + "/01");
            ApprovalUi.Get<ComboBox>(frm, "cmbSecManage").SelectedValue = 1;
            ApprovalUi.Get<ComboBox>(frm, "cmbDepartment").SelectedValue = 1;
            Type(frm, "txtInput13", Month + "/01");
            ApprovalUi.Click(frm, "BtnDepartMentAdd_Click");
            Type(frm, "txtInput10", Month + "/01");
            Type(frm, "txtInput6", "300000", "txtInputSalary_Validated");
            ApprovalUi.Click(frm, "btnSalaryAdd_Click");

            PickQualification(frm);

            // The code is read from the label before saving, while the new entry is still shown.
            int code = CommonMotions.cnvInt(ApprovalUi.Get<Label>(frm, "lblPersonCode").Text);
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnDataEntry_Click"));
            return code;
        }

        /// <summary>Double-clicks the first qualification name and picks 一級建築士 in FrmQualificationDiag.</summary>
        private static void PickQualification(FrmPersonInCharge frm)
        {
            DataGridView qualification = ApprovalUi.Get<DataGridView>(frm, "dgvQualification");
            // Double-clicks column 1, row 0. The fill callback returns false for any other form,
            // leaving it to the default answer; for the picker it picks division 9, ticks the
            // first row and confirms.
            ApprovalUi.Answer(() => ApprovalUi.Call(frm, "dgvQualification_CellDoubleClick", qualification, new DataGridViewCellEventArgs(1, 0)), fill: f =>
            {
                if (!(f is FrmQualificationDiag)) return false;
                ApprovalUi.Get<ComboBox>(f, "cmbDivision").SelectedValue = 9;
                ApprovalUi.Get<DataGridView>(f, "dgvQualification").Rows[0].Cells[0].Value = true;
                ApprovalUi.Click(f, "btnSelect_Click");
                return true;
            });
        }

        private static object[] Row(string sql, int code)
        {
            // The code fills {0}, and only the first result row is returned.
            return (object[])ApprovalUi.Query(string.Format(sql, code))[0];
        }

        [Fact]
        public void AddTwoChangeOneAndDeleteOne()
        {
            FrmPersonInCharge frm = Open();
            int first = Add(frm, "山田", "一郎", "ヤマダ", "イチロウ");
            int second = Add(frm, "鈴木", "花子", "スズキ", "ハナコ");
            Assert.Equal(new[] { 20190401, 20190402 }, new[] { first, second });
            // The full name is family and given name joined by a full-width space, and the
            // password is the code as text. Non-string columns are converted to int so they
            // compare with the expected ints.
            Assert.Equal(new object[] { "山田　一郎", "ヤマダ　イチロウ", first.ToString(), 1, 1 },
                Row("SELECT PersonName, PersonNameKana, PassWord, SecCode, DepartmentCode FROM PersonInChargeMaster WHERE PersonCode = {0}", first).Select(v => v is string ? v : (object)CommonMotions.cnvInt(v)).ToArray());
            Assert.Equal("一級建築士", Row("SELECT Qualification, DCode, QCode FROM PersonQualification WHERE PersonCode = {0}", second)[0]);
            // The salary entered lands both in the salary history and in the master's
            // MonthlySalary.
            Assert.Equal(300000, CommonMotions.cnvInt(Row("SELECT MonthlySalary FROM PersonSalaryMaster WHERE PersonCode = {0}", first)[0]));
            Assert.Equal(300000, CommonMotions.cnvInt(Row("SELECT MonthlySalary FROM PersonInChargeMaster WHERE PersonCode = {0}", first)[0]));
            Assert.Equal(1, CommonMotions.cnvInt(Row("SELECT DepartmentCode FROM ChgChargeDep WHERE PersonCode = {0}", second)[0]));

            Select(frm, first);
            Assert.Equal("山田", ApprovalUi.Get<TextBox>(frm, "txtInput1").Text);
            Type(frm, "txtInput11", "03-1234-5678", "txtInput_TextChanged");
            PickQualification(frm);     // a second qualification, picked from the one already held
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnDataEntry_Click"));
            Assert.Equal("03-1234-5678", Row("SELECT PhoneNumber FROM PersonInChargeMaster WHERE PersonCode = {0}", first)[0]);
            // The person now holds two qualifications: the one from entry and the one just picked.
            Assert.Equal(2L, Convert.ToInt64(Row("SELECT COUNT(*) FROM PersonQualification WHERE PersonCode = {0}", first)[0]));

            Select(frm, second);
            // Deletion needs a retirement date in txtInput3. It becomes EndDate, DeleteFlg becomes
            // 1 and the person drops out of the list.
            Type(frm, "txtInput3", "2024/03/31");
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnDataDelete_Click"));
            object[] deleted = Row("SELECT DeleteFlg, DATE(EndDate) FROM PersonInChargeMaster WHERE PersonCode = {0}", second);
            Assert.Equal(1, CommonMotions.cnvInt(deleted[0]));
            Assert.Equal(new DateTime(2024, 3, 31), CommonMotions.cnvDate(deleted[1]));
            Assert.DoesNotContain(ApprovalUi.Get<DataGridView>(frm, "dgvMaster").Rows.Cast<DataGridViewRow>(), r => CommonMotions.cnvInt(r.Cells[1].Value) == second);
        }
    
        [Fact]
        public void ARaiseFromNextMonthLeavesTheCurrentSalaryInTheMaster()
        {
            FrmPersonInCharge frm = Open();
            int code = Add(frm, "山田", "一郎", "ヤマダ", "イチロウ");
            Select(frm, code);
            // A raise starting on the first of next month gives the history a second row. The
            // master keeps the salary in force today, 300000.
            Type(frm, "txtInput10", DateTime.Today.AddMonths(1).ToString("yyyy/MM/01"));
            Type(frm, "txtInput6", "400000", "txtInputSalary_Validated");
            ApprovalUi.Click(frm, "btnSalaryAdd_Click");
            ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnDataEntry_Click"));
            Assert.Equal(2L, Convert.ToInt64(Row("SELECT COUNT(*) FROM PersonSalaryMaster WHERE PersonCode = {0}", code)[0]));
            Assert.Equal(300000, CommonMotions.cnvInt(Row("SELECT MonthlySalary FROM PersonInChargeMaster WHERE PersonCode = {0}", code)[0]));
        }

        [Fact]
        public void PersonWithoutConstructionsMovesToAnotherDepartment()
        {
            TestDatabase.Execute("DELETE FROM DepartmentMaster WHERE DepartmentCode = 2");
            // Department 2 is valid from 2000 to 9999, so a move dated today falls inside it. The
            // finally block removes it even when an assertion fails.
            Assert.True(new IOMDepartment().InsertAction(new System.Collections.Generic.List<DepartmentMaster> { new DepartmentMaster { DepartmentCode = 2, DisplayOrder = 2, DepartmentString = "営業部", StartDate = new DateTime(2000, 1, 1), CompDate = new DateTime(9999, 12, 31) } }));
            try
            {
                FrmPersonInCharge frm = Open();
                int code = Add(frm, "山田", "一郎", "ヤマダ", "イチロウ");
                Select(frm, code);
                ApprovalUi.Get<ComboBox>(frm, "cmbDepartment").SelectedValue = 2;
                Type(frm, "txtInput13", DateTime.Today.ToString("yyyy/MM/dd"));
                ApprovalUi.Click(frm, "BtnDepartMentAdd_Click");
                // Answer returns the messages shown; a registration error among them would mean
                // the save was refused.
                Assert.DoesNotContain("登録エラー", ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnDataEntry_Click")));
                Assert.Equal(2, CommonMotions.cnvInt(Row("SELECT DepartmentCode FROM PersonInChargeMaster WHERE PersonCode = {0}", code)[0]));
            }
            finally
            {
                TestDatabase.Execute("DELETE FROM DepartmentMaster WHERE DepartmentCode = 2");
            }
        }

        [Fact]
        public void EntryNeedsADepartmentAndDeletionARetirementDate()
        {
            FrmPersonInCharge frm = Open();
            ApprovalUi.Click(frm, "btnDataLineEntry_Click");
            Type(frm, "txtInput1", "佐藤", "txtInput_TextChanged");
            Type(frm, "txtInput4", Month + "/01");
            ApprovalUi.Get<ComboBox>(frm, "cmbSecManage").SelectedValue = 1;
            // Saving without a department shows only the check message and writes no row.
            Assert.Equal(new[] { "データ確認" }, ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnDataEntry_Click")));
            Assert.Empty(ApprovalUi.Query("SELECT * FROM PersonInChargeMaster WHERE PersonCode = 20190401"));

            // The change of row discards the unsaved entry, and Answer handles any prompt that
            // raises.
            ApprovalUi.Answer(() => Select(frm, 1));   // the unsaved entry is discarded
            // Deleting without a retirement date gives an input error and leaves DeleteFlg at 0.
            Assert.Equal(new[] { "入力エラー" }, ApprovalUi.Answer(() => ApprovalUi.Click(frm, "btnDataDelete_Click")));
            Assert.Equal(0, CommonMotions.cnvInt(ApprovalUi.Scalar("SELECT DeleteFlg FROM PersonInChargeMaster WHERE PersonCode = 1")));
        }
    }
}
