/*
 * Exercises the construction daily report screen against the test database. Seed clears the report
 * tables for one construction and writes the construction, two job categories and two
 * subcontractors. Open then shows FrmDRConstruction for person 1, and FillReport types a full
 * report into its grids. The tests call the screen's private save and cell handlers through
 * DailyReportUi and read the rows back with SQL. Masters are written through the program's own IO
 * classes, and Construction calls Login itself, so Seed is the only setup a test needs.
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
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.DataEntry;
using Xunit;

namespace ProcessManagement.Tests
{
    /// <summary>
    /// Site management test helpers: private members of the screens, and answering the message boxes they show.
    /// </summary>
    internal static class DailyReportUi
    {
        public static T Get<T>(object o, string name)
        {
            // Walks the base types because GetField does not return private fields declared on a
            // base class.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            // Unlike the order helper's Call, public methods are searched too.
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>Answers every message box shown while the action runs, and returns their texts.</summary>
        public static List<string> AnswerBoxes(Action action, DialogResult answer = DialogResult.OK)
        {
            List<string> texts = new List<string>();
            // Only message boxes are handled here; any other form opened by the action is left
            // alone.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Copied because closing a box changes OpenForms while the loop runs.
                foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    if (!f.GetType().FullName.Contains("MessageBox")) continue;
                    // Every private string field of the box is joined with "|", so the body text
                    // is captured without naming the field that holds it.
                    texts.Add(f.Text + ":" + string.Join("|", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f))));
                    f.DialogResult = answer;
                    f.Close();
                }
            };
            timer.Start();
            // The timer is stopped in finally even when the action throws.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        public static ArrayList Query(string sql)
        {
            ArrayList rows = new ArrayList();
            // The SQL becomes the assertion message of a failed query.
            Assert.True(new IOAllFreeSQL().ExecuteReader(sql, ref rows), sql);
            return rows;
        }

        /// <summary>Logs in as person 1, as the login screen does.</summary>
        public static void Login()
        {
            TestDatabase.Initialize();
            PersonInChargeMaster person = new PersonInChargeMaster();
            Assert.True(new IOMPersonInCharge().SelectAction(new IOMPersonInCharge().CreatePrimarykeyString(1), ref person));
            CommonMotions.LoginUserData = person;
            SecurityMaster security = new SecurityMaster();
            // The security row is chosen by the person's own SecCode rather than a fixed code.
            new IOMSecurity().SelectAction(new IOMSecurity().CreatePrimarykeyString(person.SecCode), ref security);
            CommonMotions.LoginUserSecurity = security;
        }

        /// <summary>Subcontractors written by the master's own access class.</summary>
        public static void Companies(params object[] codeAndName)
        {
            IOMSubContractor io = new IOMSubContractor();
            // The arguments are read as code and name pairs; a non-int code or a non-string name
            // throws on the cast. DisplayOrder takes the pair's index: 0, 2 and so on.
            for (int i = 0; i < codeAndName.Length; i += 2)
            {
                // The old row is deleted first so the insert does not collide with an earlier run.
                io.DeleteAction(io.CreatePrimarykeyString((int)codeAndName[i]));
                Assert.True(io.InsertAction(new SubContractorMaster { CompanyCode = (int)codeAndName[i], CompanyName = (string)codeAndName[i + 1], DisplayOrder = i }));
            }
        }

        /// <summary>A vehicle written by the master's own access class.</summary>
        public static void Vehicle(int code, string name)
        {
            IOMVehicle io = new IOMVehicle();
            io.DeleteAction(io.CreatePrimarykeyString(code));
            Assert.True(io.InsertAction(new List<VehicleMaster> { new VehicleMaster { VehicleCode = code, VehicleName = name, VehicleScheduleFlg = 1 } }));
            // The vehicle's schedule rows are cleared along with it.
            TestDatabase.Execute(string.Format("DELETE FROM VehicleScheduleData WHERE VehicleCode = {0}", code));
        }

        /// <summary>A construction with its name row and the person in charge 1.</summary>
        public static void Construction(int code, string name)
        {
            // Logs in first, so a test's Seed also sets the login user.
            Login();
            IOConstructionBaseInfo baseDB = new IOConstructionBaseInfo();
            IOConstructionBaseInfoDetail detailDB = new IOConstructionBaseInfoDetail();
            baseDB.DeleteAction(baseDB.CreatePrimarykeyString(code));
            detailDB.DeleteAction(detailDB.CreatePrimarykeyString(code, 0));
            // Year and period both come from GetPeriodYear. The period runs from a month ago to
            // two months ahead, so today falls inside it.
            Assert.True(baseDB.InsertAction(new ConstructionBaseInfo
            {
                ConstructionCode = code, ConstructionPersonCode = 1, ConstructionYear = CommonMotions.GetPeriodYear(), ConstructionPeriod = CommonMotions.GetPeriodYear(),
                ConstructionStatusFlg = 7, ConstructionPeriodStart = DateTime.Today.AddMonths(-1), ConstructionPeriodEnd = DateTime.Today.AddMonths(2)
            }));
            Assert.True(detailDB.InsertAction(new ConstructionBaseInfoDetail { ConstructionCode = code, DetailNo = 2, DetailString = name }));
        }
    }

    public class DailyReportTests
    {
        private const int Code = 990601;

        private static void Seed()
        {
            DailyReportUi.Construction(Code, "日報試験工事");
            // Clears every daily report table for the construction so earlier runs leave no
            // reports or totals behind.
            foreach (string t in new[] { "DailyDataConstruction", "DailyDataDetail", "DailyDataVehicles", "DailyDataMaterials", "DailyDataSubcontractors", "DailyDataField" })
            {
                TestDatabase.Execute(string.Format("DELETE FROM {0} WHERE ConstructionCode = {1}", t, Code));
            }
            TestDatabase.Execute("DELETE FROM SubContractorJobCategory WHERE JobCategoryCode IN (9901, 9902)");
            // Job categories 9901 and 9902 are recreated, and FillReport enters the same codes and
            // names.
            TestDatabase.Execute("INSERT INTO SubContractorJobCategory (JobCategoryCode, DisplayOrder, JobCategoryName, EntryDate, UpdateDate) VALUES (9901, 1, '鳶工', NOW(), NOW()), (9902, 2, '電工', NOW(), NOW())");
            DailyReportUi.Companies(99001, "足場建設", 99002, "電設工業");
        }

        private static FrmDRConstruction Open(DateTime? reportDate = null)
        {
            FrmDRConstruction frm = new FrmDRConstruction();
            frm.ConstructionCode = Code;
            frm.PersonCode = 1;
            // The report date is set only when given; otherwise the screen keeps its own default.
            if (reportDate.HasValue) frm.ReportDate = reportDate.Value;
            frm.Show();
            // DoEvents lets the shown form finish loading before the tests touch its grids.
            Application.DoEvents();
            return frm;
        }

        private static void FillReport(FrmDRConstruction frm)
        {
            DailyReportUi.Get<TextBox>(frm, "textBox").Text = "晴れ";
            DataGridViewEX workers = DailyReportUi.Get<DataGridViewEX>(frm, "dgvAllDisplay");
            // Each row is written from column 1 onward. The headcount of column 5 is summed into
            // lblGrid1Total1: 3.0 + 2.0 = 5.0 on reopening. Columns 7 and 8 are today's and the
            // next day's work, since the save stores 配線 as TodayWork.
            object[][] rows = { new object[] { 9901, "鳶工", 99001, "足場建設", "3.0", "3.0", "足場組立", "足場解体", "2.0" },
                                new object[] { 9902, "電工", 99002, "電設工業", "2.0", "2.0", "配線", "照明取付", "1.0" } };
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++) workers.Rows[r].Cells[c + 1].Value = rows[r][c];
            DataGridViewEX vehicles = DailyReportUi.Get<DataGridViewEX>(frm, "dataGridViewEX1");
            vehicles.Rows[0].Cells[1].Value = "ユニック車"; vehicles.Rows[0].Cells[3].Value = "自社"; vehicles.Rows[0].Cells[4].Value = "山田";
            vehicles.Rows[0].Cells[5].Value = "8:00"; vehicles.Rows[0].Cells[7].Value = "17:00";
            DataGridViewEX patrol = DailyReportUi.Get<DataGridViewEX>(frm, "dataGridViewEX4");
            // Rows 0, 3, 6 and 9 get a time and a note; blanking row 6 makes the save show
            // 現場巡回は必須入力です.
            foreach (int r in new[] { 0, 3, 6, 9 })
            {
                patrol.Rows[r].Cells[2].Value = "10:00";
                patrol.Rows[r].Cells[3].Value = "異常なし";
            }
            // The worker grid is made the active control before the private save is called.
            frm.ActiveControl = workers;
        }

        [Fact]
        public void DailyReportWithTwoWorkersSavesAndReopens()
        {
            Seed();
            FrmDRConstruction frm = Open();
            FillReport(frm);
            // DataEntryProcess(false) returns true when the report was saved.
            Assert.True((bool)DailyReportUi.Call(frm, "DataEntryProcess", false));
            frm.Close();

            ArrayList detail = DailyReportUi.Query(string.Format("SELECT SeqNo, JobCategoryCode, CompanyCode, TodayHeadCount, TodayWork, NextdayWork FROM DailyDataDetail WHERE ConstructionCode = {0} AND PersonCode = 1 ORDER BY SeqNo", Code));
            Assert.Equal(2, detail.Count);
            // Rows keep their entry order by SeqNo, so the second row is job category 9902.
            Assert.Equal("9902", ((object[])detail[1])[1].ToString());
            Assert.Equal("配線", ((object[])detail[1])[4]);
            Assert.Single(DailyReportUi.Query(string.Format("SELECT Model FROM DailyDataVehicles WHERE ConstructionCode = {0}", Code)));

            FrmDRConstruction again = Open();
            DataGridViewEX workers = DailyReportUi.Get<DataGridViewEX>(again, "dgvAllDisplay");
            Assert.Equal("鳶工", workers.Rows[0].Cells[2].Value);
            Assert.Equal("電設工業", workers.Rows[1].Cells[4].Value);
            Assert.Equal("照明取付", workers.Rows[1].Cells[8].Value);
            Assert.Equal("5.0", DailyReportUi.Get<Label>(again, "lblGrid1Total1").Text);
            Assert.Equal("晴れ", DailyReportUi.Get<TextBox>(again, "textBox").Text);
            Assert.Equal("ユニック車", DailyReportUi.Get<DataGridViewEX>(again, "dataGridViewEX1").Rows[0].Cells[1].Value);
            again.Close();
        }
        [Fact]
        public void SaveIsRefusedWithoutAllFourPatrolsOrWithTooManyWorkers()
        {
            Seed();
            FrmDRConstruction frm = Open();
            FillReport(frm);
            DailyReportUi.Get<DataGridViewEX>(frm, "dataGridViewEX4").Rows[6].SetValues("", "", "", "");
            bool saved = true;
            // The lambda writes the save result into saved while AnswerBoxes answers the
            // required-patrol box.
            Assert.Contains(DailyReportUi.AnswerBoxes(() => saved = (bool)DailyReportUi.Call(frm, "DataEntryProcess", false)), t => t.Contains("現場巡回は必須入力です"));
            Assert.False(saved);

            DailyReportUi.Get<DataGridViewEX>(frm, "dataGridViewEX4").Rows[6].Cells[3].Value = "異常なし";
            // A headcount of 1000 in the first worker row fails validation with 入力エラーがあります.
            DailyReportUi.Get<DataGridViewEX>(frm, "dgvAllDisplay").Rows[0].Cells[5].Value = "1000";
            Assert.Contains(DailyReportUi.AnswerBoxes(() => saved = (bool)DailyReportUi.Call(frm, "DataEntryProcess", false)), t => t.Contains("入力エラーがあります"));
            Assert.False(saved);
            // Neither refused save wrote the report's header row.
            Assert.Empty(DailyReportUi.Query(string.Format("SELECT * FROM DailyDataConstruction WHERE ConstructionCode = {0}", Code)));
            // Closing asks about the unsaved input, and the box is answered Yes.
            DailyReportUi.AnswerBoxes(frm.Close, DialogResult.Yes);
        }

        [Fact]
        public void NextDaysPlanCarriesForwardAndLaterTotalsFollowAnEarlierSave()
        {
            Seed();
            DateTime day = DateTime.Today.AddDays(-2);
            // An existing report for the day after the saved day, with headcount 4 and a
            // cumulative count of 99.
            TestDatabase.Execute(string.Format("INSERT INTO DailyDataDetail (PersonCode, DailyDataDate, ConstructionCode, SeqNo, JobCategoryCode, CompanyCode, TodayHeadCount, TotalHeadCount) VALUES (1, '{1:yyyy-MM-dd}', {0}, 1, 9901, 99001, 4, 99)", Code, day.AddDays(1)));

            FrmDRConstruction frm = Open(day);
            FillReport(frm);
            Assert.True((bool)DailyReportUi.Call(frm, "DataEntryProcess", false));
            frm.Close();
            // 翌日の累計は保存した日の累計＋翌日の人数
            Assert.Equal(7.0, Convert.ToDouble(((object[])DailyReportUi.Query(string.Format("SELECT TotalHeadCount FROM DailyDataDetail WHERE ConstructionCode = {0} AND DailyDataDate = '{1:yyyy-MM-dd}'", Code, day.AddDays(1)))[0])[0]));

            // Reports after the saved day are removed, so today's screen carries forward from the
            // report of two days ago.
            TestDatabase.Execute(string.Format("DELETE FROM DailyDataDetail WHERE ConstructionCode = {0} AND DailyDataDate > '{1:yyyy-MM-dd}'", Code, day));
            FrmDRConstruction today = Open();
            DataGridViewRow row = DailyReportUi.Get<DataGridViewEX>(today, "dgvAllDisplay").Rows[1];
            // Today's row for 電工 takes the saved next-day headcount 1.0 and next-day work 照明取付.
            // Its cumulative count is 2.0 + 1.0 = 3.0.
            Assert.Equal(new object[] { "電工", "1.0", "3.0", "照明取付" }, new[] { row.Cells[2].Value, row.Cells[5].Value, row.Cells[6].Value, row.Cells[7].Value });
            today.Close();
        }
        [Fact]
        public void TodaysHeadcountAddsToTheEarlierDaysForTheCumulativeCount()
        {
            Seed();
            // An earlier report five days back with a cumulative count of 4 for category 9901.
            TestDatabase.Execute(string.Format("INSERT INTO DailyDataDetail (PersonCode, DailyDataDate, ConstructionCode, SeqNo, JobCategoryCode, CompanyCode, TodayHeadCount, TotalHeadCount) VALUES (1, '{1:yyyy-MM-dd}', {0}, 1, 9901, 99001, 4, 4)", Code, DateTime.Today.AddDays(-5)));
            FrmDRConstruction frm = Open();
            DataGridViewEX workers = DailyReportUi.Get<DataGridViewEX>(frm, "dgvAllDisplay");
            // The first worker row gets a headcount of "2" in column 5, and its other text columns
            // are left empty.
            workers.Rows[0].SetValues(1, 9901, "鳶工", 99001, "足場建設", "2", "", "", "", "");
            frm.ActiveControl = workers;
            workers.CurrentCell = workers.Rows[0].Cells[5];
            // Calling the validated handler for column 5 formats the headcount as 2.0 and sets the
            // cumulative count to 4 + 2 = 6.0, which the footer total also shows.
            DailyReportUi.Call(frm, "dgvAllDisplay_CellValidated", workers, new DataGridViewCellEventArgs(5, 0));
            Assert.Equal("2.0", workers.Rows[0].Cells[5].Value);
            Assert.Equal("6.0", workers.Rows[0].Cells[6].Value);
            Assert.Equal("6.0", DailyReportUi.Get<Label>(frm, "lblGrid1Total2").Text);
            DailyReportUi.AnswerBoxes(frm.Close, DialogResult.Yes);
        }
    }
}
