/*
 * Exercises the data-access layer against a live test database: inserts, selects, a single-field
 * update, primary-key strings, a rollback, the free-SQL reader and startup initialisation from the
 * definition file. Each test first deletes the rows for the keys it uses (9001 and up) through
 * TestDatabase.Execute, so a rerun starts from the same rows whatever an earlier run left behind.
 * Failures are checked as false return values from the IO methods. The last test changes the
 * current directory and the shared static state set by CommonMotions.Initialize, and restores both
 * before it ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.IOAccess;
using Xunit;

namespace ProcessManagement.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void IOClassInsertsRowsAndSelectsThemBack()
        {
            // Removes rows an earlier run may have left, so the insert and the read-back see only
            // this test's two rows.
            TestDatabase.Execute("DELETE FROM UnitMaster WHERE UnitKey IN (9001, 9002)");
            var io = new IOMUnit();
            var rows = new List<UnitMaster>
            {
                new UnitMaster { UnitKey = 9001, DisplayOrder = 1, UnitName = "ｍ２" },
                new UnitMaster { UnitKey = 9002, DisplayOrder = 2, UnitName = "式" },
            };
            Assert.True(io.InsertAction(rows));

            var read = new List<UnitMaster>();
            // The condition is passed with its leading space and WHERE keyword. ORDER BY UnitKey
            // fixes the order that the index 0 and index 1 asserts below rely on.
            Assert.True(io.SelectAction(" WHERE UnitKey IN (9001, 9002) ORDER BY UnitKey", ref read));
            Assert.Equal(new[] { "ｍ２", "式" }, read.ConvertAll(x => x.UnitName));
            Assert.Equal(2, read[1].DisplayOrder);
        }

        [Fact]
        public void TransactionRollbackDiscardsRows()
        {
            TestDatabase.Execute("DELETE FROM UnitMaster WHERE UnitKey = 9003");
            var io = new IOMUnit();
            io.connect();
            io.beginTran();
            // The insert is made with the second argument false, inside the transaction begun on
            // the io object's own connection.
            Assert.True(io.InsertAction(new List<UnitMaster> { new UnitMaster { UnitKey = 9003, UnitName = "本" } }, false));
            Assert.True(io.rollback());
            io.close();

            // The same io object is read from after close, and the select still returns true.
            // Finding no row shows that the rollback took the insert with it.
            var read = new List<UnitMaster>();
            Assert.True(io.SelectAction(" WHERE UnitKey = 9003", ref read));
            Assert.Empty(read);
        }

        [Fact]
        public void BadSqlReportsFailure()
        {
            TestDatabase.Initialize();
            var list = new System.Collections.ArrayList();
            // A column that does not exist makes the reader return false, and that result is what
            // is asserted.
            Assert.False(new IOAllFreeSQL().ExecuteReader("SELECT NoSuchColumn FROM UnitMaster", ref list));
        }

        [Fact]
        public void PaymentDetailKeyWithoutLabourKindCoversEveryLabourKind()
        {
            TestDatabase.Execute("DELETE FROM PaymentDataDetail WHERE CompanyCode = 9001");
            var io = new IOPaymentDataDetail();
            Assert.True(io.InsertAction(new PaymentDataDetail { CompanyCode = 9001, TargetDate = 209901, SeqNo = 1, LineCount = 1, LabourKind = 0 }));
            Assert.True(io.InsertAction(new PaymentDataDetail { CompanyCode = 9001, TargetDate = 209901, SeqNo = 1, LineCount = 1, LabourKind = 1 }));
            // The key string is built from company code and target value only, leaving out SeqNo,
            // LineCount and LabourKind. It therefore matches both rows, which differ only in
            // LabourKind 0 and 1, and DataCount returns 2.
            Assert.Equal(2, io.DataCount(io.CreatePrimarykeyString(9001, 209901)));
        }

        [Fact]
        public void EstimateLineFieldUpdateLeavesTheOtherLines()
        {
            TestDatabase.Execute("DELETE FROM EstimateData WHERE ConstructionCode = 9001");
            var io = new IOEstimateData();
            Assert.True(io.InsertAction(new List<EstimateData>
            {
                new EstimateData { ConstructionCode = 9001, LineCount = 1, ItemName = "足場" },
                new EstimateData { ConstructionCode = 9001, LineCount = 2, ItemName = "塗装" },
            }));
            Assert.True(io.UpdateFeild(9001, 1, (int)IOEstimateData.TableColumn.ItemName, "仮設足場"));

            var read = new List<EstimateData>();
            Assert.True(io.SelectAction(io.CreatePrimarykeyString(9001) + " ORDER BY LineCount", ref read));
            Assert.Equal(new[] { "仮設足場", "塗装" }, read.ConvertAll(x => x.ItemName));
        }

        [Fact]
        public void PersonRowThatFailsToParseFailsTheSelect()
        {
            TestDatabase.Execute("DELETE FROM PersonInChargeMaster WHERE PersonCode = 9001");
            var io = new IOMPersonInCharge();
            Assert.True(io.InsertAction(new PersonInChargeMaster { PersonCode = 9001, PersonName = "試験" }));
            // Setting Birthday to NULL outside the IO class leaves a row it cannot parse into a
            // PersonInChargeMaster. That one row makes the whole SelectAction return false.
            TestDatabase.Execute("UPDATE PersonInChargeMaster SET Birthday = NULL WHERE PersonCode = 9001");

            var read = new List<PersonInChargeMaster>();
            Assert.False(io.SelectAction(io.CreatePrimarykeyString(9001), ref read));
            // The row is removed again, so later reads of this table do not meet the unparsable
            // row.
            TestDatabase.Execute("DELETE FROM PersonInChargeMaster WHERE PersonCode = 9001");
        }

        [Fact]
        public void AttendanceNoticeRowThatFailsToParseFailsTheSelect()
        {
            TestDatabase.Execute("DELETE FROM AttendanceNotice WHERE PersonCode = 9001");
            var io = new IOAttendanceNotice();
            Assert.True(io.InsertAction(new AttendanceNotice { PersonCode = 9001, AttendanceNo = 1, AttendanceMonth = 209901, OrderNo = 1 }));
            // A NULL TransferDay makes the row unparsable in the same way as the person test
            // above.
            TestDatabase.Execute("UPDATE AttendanceNotice SET TransferDay = NULL WHERE PersonCode = 9001");

            var read = new List<AttendanceNotice>();
            Assert.False(io.SelectAction(io.CreatePrimarykeyString(9001), ref read));
        }

        [Fact]
        public void InitializeReadsDefinitionFileAndSystemMaster()
        {
            TestDatabase.Initialize();
            // The connection string carries the database name read from the definition file. The
            // system master with code 1 and a non-empty consumption tax list are loaded as well.
            Assert.Contains("Database=" + CommonMotions.DFRModel.DataBaseConnect.DataBase + ";", DBCommon.Instance.DBConnectString);
            Assert.Equal(1, CommonMotions.SystemMasterData.SystemCode);
            Assert.NotEmpty(CommonMotions.ConsumptionTax);
        }

        [Fact]
        public void InitializeFailsWhenDefinitionFileNamesMissingDatabase()
        {
            TestDatabase.Initialize();
            // A fresh folder for each run holds a copy of the real definition file whose DataBase
            // element names a database that does not exist.
            string dir = Path.Combine(Path.GetTempPath(), "pm-deffile-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string xml = System.Text.RegularExpressions.Regex.Replace(
                File.ReadAllText(Path.Combine(TestDatabase.BinDirectory, CommonDefine.s_DefinitionFileName)),
                "<DataBase>[^<]*</DataBase>", "<DataBase>pm_no_such_database</DataBase>");
            File.WriteAllText(Path.Combine(dir, CommonDefine.s_DefinitionFileName), xml);
            try
            {
                // Initialize reads the definition file from the current directory, so switching to
                // the temporary folder makes it read the altered copy and fail.
                Environment.CurrentDirectory = dir;
                Assert.False(CommonMotions.Initialize());
            }
            finally
            {
                Environment.CurrentDirectory = TestDatabase.BinDirectory;
                // The program reads the definition file once and leaves its stream to the
                // finalizer; the first read's stream must be gone before it is opened again.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // Re-initialising from the real file restores the shared connection string and
                // masters for the tests that follow. The temporary folder is deleted only after
                // that.
                Assert.True(CommonMotions.Initialize());
                Directory.Delete(dir, true);
            }
        }
    }
}
