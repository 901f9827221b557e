/*
 * Exercises the message board reader on one test message stored under a fixed record number.
 * Message clears and reinserts that message with its single recipient, and Reader opens the reader
 * on it with the record, branch and writer. The first test checks what the reader shows and that a
 * reading is recorded only once; the second follows a linked message into the PeriodAvoidance
 * picker, ticking and then unticking the check for one construction.
 */
using System;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.SubForms;
using Xunit;

namespace ProcessManagement.Tests
{
    public class MessageBoardTests
    {
        /// <summary>
        /// One record number for every row these tests write, so each can be cleared with a single
        /// condition.
        /// </summary>
        private const int Record = 98001;

        /// <summary>A message from person 2 to person 1; flagged ones link to a construction.</summary>
        private static void Message(int flag, string title, string content, string linkCode = "")
        {
            // Earlier rows in all three tables, the reading history included, are deleted first so
            // the counts start at zero.
            foreach (string t in new[] { "MessageBoardData", "MessageBoardTerget", "MessageBrowsingHistory" })
                TestDatabase.Execute(string.Format("DELETE FROM {0} WHERE RecordNumber = {1}", t, Record));
            // LinkType is 1 only when a link code is given and 0 otherwise; the writer is person 2
            // and the message flag is the caller's.
            TestDatabase.Execute(string.Format("INSERT INTO MessageBoardData (RecordNumber, BranchNumber, FromCode, FromName, MessageTitile, MessageContent, LinkType, LinkMessage, LinkCode, WritingDate, PersonCode, MessageFlag) VALUES ({0}, 0, 2, '試験送信者', '{1}', '{2}', {3}, '工事へ', '{4}', NOW(), 2, {5})",
                                               Record, title, content, linkCode.Length > 0 ? 1 : 0, linkCode, flag));
            // The only recipient is person 1, the person MasterUi.Open logs in as.
            TestDatabase.Execute(string.Format("INSERT INTO MessageBoardTerget (RecordNumber, BranchNumber, SeqNum, ToCode, ToName) VALUES ({0}, 0, 1, 1, '管理者')", Record));
        }

        private static FrmMessageBoardReader Reader()
        {
            // as the dispatcher does: record number, branch number, writer
            return MasterUi.Open(new FrmMessageBoardReader { RecordNumber = Record, BranchNumber = 0, WritingCode = 2 });
        }

        [Fact]
        public void ReaderShowsTheMessageAndRecordsTheFirstReading()
        {
            TestDatabase.Initialize();
            Message(0, "試験のお知らせ", "明日は休みです");
            FrmMessageBoardReader f = Reader();
            Assert.Equal("試験のお知らせ", MasterUi.Get<Label>(f, "lblTitle").Text);
            Assert.Equal("明日は休みです", MasterUi.Get<TextBox>(f, "txtMessage").Text);
            Assert.Equal("管理者", MasterUi.Get<ListBox>(f, "lstRecipient").Items[0]);
            MasterUi.Close(f);
            string read = "FROM MessageBrowsingHistory WHERE RecordNumber = " + Record + " AND BrowsingCode = 1";
            // After the reader has been opened and closed, one reading must be recorded for
            // BrowsingCode 1, the logged-in person.
            Assert.Equal(1, MasterUi.Count(read));

            // a second reading is not recorded again
            MasterUi.Close(Reader());
            Assert.Equal(1, MasterUi.Count(read));
        }

        [Fact]
        public void DeadlineMessageLiftsTheConstructionsCheckThroughPeriodAvoidance()
        {
            TestDatabase.Initialize();
            const int code = 2099000802;
            TestDatabase.Execute("DELETE FROM PeriodAvoidance WHERE ConstructionCode = " + code);
            // TermMaster gets a single row for status 4 and field 6 with the same title and text
            // as the message, replacing any earlier row for that pair.
            TestDatabase.Execute("DELETE FROM TermMaster WHERE ConstructionStatusFlg = 4 AND FieldNo = 6");
            TestDatabase.Execute("INSERT INTO TermMaster (ConstructionStatusFlg, FieldNo, SeqNo, SendTitile, SendMessage) VALUES (4, 6, 1, '工期超過', '完了期日を過ぎています')");
            Message(1, "工期超過", "完了期日を過ぎています", code.ToString());
            // The login gets the rank at index 0 of SecurityRankList; with it btnPA must be
            // visible.
            CommonMotions.LoginUserSecurity = new SecurityMaster { SecRank = CommonDefine.SecurityRankList[0].Key };
            FrmMessageBoardReader f = Reader();
            Assert.True(MasterUi.Get<Button>(f, "btnPA").Visible);

            string shown = null;
            // The picker opened by btnPA_Click is handed to the lambda, which reads its first row,
            // ticks column 0 and saves; boxes along the way are answered OK.
            MasterUi.Drive(() => MasterUi.Click(f, "btnPA_Click"), DialogResult.OK, d =>
            {
                DataGridView g = MasterUi.Get<DataGridView>(d, "dgvList");
                shown = Convert.ToString(g.Rows[0].Cells[1].Value) + "|" + Convert.ToString(g.Rows[0].Cells[3].Value);
                g.Rows[0].Cells[0].Value = true;
                MasterUi.Click(d, "btnDataEntry_Click");
            });
            // Column 1 holds the construction code and column 3 the status text at index 4 of
            // ProjectsStatus, matching the seeded status 4.
            Assert.Equal(code + "|" + CommonDefine.ProjectsStatus[4], shown);
            Assert.Equal(1, MasterUi.Count("FROM PeriodAvoidance WHERE ConstructionCode = " + code + " AND ConstructionStatusFlg = 4"));

            // the lifted check shows ticked next time; unticking it restores the check
            object ticked = null;
            MasterUi.Drive(() => MasterUi.Click(f, "btnPA_Click"), DialogResult.OK, d =>
            {
                DataGridView g = MasterUi.Get<DataGridView>(d, "dgvList");
                ticked = g.Rows[0].Cells[0].Value;
                g.Rows[0].Cells[0].Value = false;
                MasterUi.Click(d, "btnDataEntry_Click");
            });
            // The first cell comes back as the boolean true, showing the saved check.
            Assert.Equal(true, ticked);
            Assert.Equal(0, MasterUi.Count("FROM PeriodAvoidance WHERE ConstructionCode = " + code));
            // The security is reset to an empty SecurityMaster so later tests do not keep the rank
            // set here.
            CommonMotions.LoginUserSecurity = new SecurityMaster();
            MasterUi.Close(f);
        }
    }
}
