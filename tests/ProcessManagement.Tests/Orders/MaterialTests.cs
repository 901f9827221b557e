/*
 * Exercises the lending (reserve) and return screens for scaffold materials end to end against the
 * test database. Materials seeds a construction, a kind 49 with items 4901 (stock 20) and 4902
 * (stock 5), and their stock rows. OpenReserve registers process 26 for the construction and shows
 * the lending form, and SelectItem adds an item through the select dialog. Tests then edit cells
 * of dgvMaster and press btnDataEntry inside PurchaseOrderUi.Drive, whose returned list holds the
 * message texts shown. Each check reads ConstructionMaterialInfo, MaterialInfo and
 * MaterialRecordInfo, with returns made through process 27 and FrmMaterialReturnEntry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.DataEntry;
using Xunit;

namespace ProcessManagement.Tests
{
    public class MaterialTests
    {
        /// <summary>
        /// Every seeded and queried row for a construction hangs off this one code.
        /// </summary>
        private const int Code = 2099000402;

        /// <summary>Two scaffold items: 4901 (20 in stock) and 4902 (5 in stock).</summary>
        private static void Materials()
        {
            PurchaseOrderUi.Login();
            PurchaseOrderUi.Construction(Code, "資材テスト工事");
            // The item master, stock and record rows for both items are deleted first, so every
            // test starts from stock 20 and 5.
            foreach (string t in new[] { "MaterialItemMaster", "MaterialInfo", "MaterialRecordInfo" })
                TestDatabase.Execute(string.Format("DELETE FROM {0} WHERE MaterialItemCode IN (4901, 4902)", t));
            TestDatabase.Execute("INSERT IGNORE INTO MaterialKindMaster (MaterialKindCode, MaterialKindName, DisplayOrder) VALUES (49, 'P4足場', 49)");
            TestDatabase.Execute("INSERT INTO MaterialItemMaster (MaterialItemCode, MaterialKindCode, MaterialItemName, DisplayOrder) VALUES (4901, 49, '単管', 1), (4902, 49, 'クランプ', 2)");
            // MaterialCount and RentCount start equal. RentCount falls as items are lent, e.g. 20
            // to 15 after lending 5.
            TestDatabase.Execute("INSERT INTO MaterialInfo (MaterialItemCode, MaterialCount, RentCount) VALUES (4901, 20, 20), (4902, 5, 5)");
            PurchaseOrderUi.FixDates("MaterialKindMaster", "MaterialKindCode = 49");
            PurchaseOrderUi.FixDates("MaterialItemMaster", "MaterialKindCode = 49");
            PurchaseOrderUi.FixDates("MaterialInfo", "MaterialItemCode IN (4901, 4902)");
        }

        private static FrmMaterialReserveEntry OpenReserve()
        {
            // The process is registered before the form is created and shown.
            PurchaseOrderUi.Process(26, Code);
            FrmMaterialReserveEntry frm = new FrmMaterialReserveEntry { ConstructionCode = Code };
            frm.Show();
            return frm;
        }

        /// <summary>Picks the item in the material select dialog (0: ends it); returns the items it listed.</summary>
        private static List<string> SelectItem(FrmMaterialReserveEntry frm, int itemCode)
        {
            List<string> listed = new List<string>();
            PurchaseOrderUi.Drive(() => PurchaseOrderUi.Call(frm, "btnMaterialSelect_Click", null, EventArgs.Empty), f =>
            {
                // Forms other than the select dialog are ignored.
                if (!(f is FrmMaterialSelect)) return;
                foreach (DataGridViewRow r in PurchaseOrderUi.Get<DataGridViewEX>(f, "dgvMaster").Rows)
                {
                    listed.Add((string)r.Cells[2].Value);
                    // Only the row whose column 6 equals itemCode is ticked, and column 2's name
                    // is collected for every row. With 0 no row matches, and btnEnd closes the
                    // dialog without a pick.
                    r.Cells[0].Value = Convert.ToInt32(r.Cells[6].Value) == itemCode;
                }
                PurchaseOrderUi.Get<Button>(f, itemCode == 0 ? "btnEnd" : "btnSelect").PerformClick();
            });
            return listed;
        }

        [Fact]
        public void MaterialsAreLentWithSelectAndHistoryThenReturned()
        {
            Materials();
            FrmMaterialReserveEntry frm = OpenReserve();
            Assert.Contains("単管", SelectItem(frm, 4901));
            DataGridViewEX grid = PurchaseOrderUi.Get<DataGridViewEX>(frm, "dgvMaster");
            DataGridViewRow row = grid.Rows[0];
            Assert.Equal("単管", row.Cells[6].Value);
            // Column 6 holds the name and column 8 the assignable count, which equals the whole
            // stock of 20.
            Assert.Equal(20, row.Cells[8].Value);
            // Column 9 takes the count to lend and column 12 the date, one week ahead.
            row.Cells[9].Value = "5";
            row.Cells[12].Value = DateTime.Today.AddDays(7).ToString("yyyy/MM/dd");
            PurchaseOrderUi.Drive(() => PurchaseOrderUi.Get<Button>(frm, "btnDataEntry").PerformClick());

            // The construction holds 5, and the stock's RentCount drops from 20 to 15.
            Assert.Equal(5, Convert.ToInt32(PurchaseOrderUi.Scalar(string.Format("SELECT RentCount FROM ConstructionMaterialInfo WHERE ConstructionCode = {0} AND MaterialItemCode = 4901", Code))));
            Assert.Equal(15, Convert.ToInt32(PurchaseOrderUi.Scalar("SELECT RentCount FROM MaterialInfo WHERE MaterialItemCode = 4901")));
            // the item already on the screen is not offered again
            Assert.DoesNotContain("単管", SelectItem(frm, 0));

            grid.CurrentCell = grid.Rows[0].Cells[6];
            List<string> history = new List<string>();
            PurchaseOrderUi.Drive(() => PurchaseOrderUi.Call(frm, "btnMaterialHistory_Click", null, EventArgs.Empty), f =>
            {
                if (!(f is FrmMaterialHistory)) return;
                // The first entry is the dialog's MaterialAssignableCount, followed by one
                // kind:construction:count entry per history row.
                history.Add(((FrmMaterialHistory)f).MaterialAssignableCount);
                foreach (DataGridViewRow r in PurchaseOrderUi.Get<DataGridViewEX>(f, "dgvMaster").Rows)
                    history.Add(r.Cells[1].Value + ":" + r.Cells[3].Value + ":" + r.Cells[5].Value);
                f.Close();
            });
            Assert.Equal(new List<string> { "15", "貸出:資材テスト工事:5" }, history);
            PurchaseOrderUi.Drive(() => frm.Close());

            PurchaseOrderUi.Process(27, Code);
            FrmMaterialReturnEntry ret = new FrmMaterialReturnEntry { ConstructionCode = Code };
            ret.Show();
            DataGridViewEX rgrid = PurchaseOrderUi.Get<DataGridViewEX>(ret, "dgvMaster");
            // Column 9 of the return screen shows the 5 lent.
            Assert.Equal(5, rgrid.Rows[0].Cells[9].Value);
            // Column 12 takes 4 returned and column 13 takes 1, stored as JunkCount.
            rgrid.Rows[0].Cells[12].Value = "4";
            rgrid.Rows[0].Cells[13].Value = "1";
            PurchaseOrderUi.Drive(() => PurchaseOrderUi.Get<Button>(ret, "btnDataEntry").PerformClick());
            object[] cmi = (object[])PurchaseOrderUi.Query(string.Format("SELECT RepayCount, JunkCount, CompleteFlg FROM ConstructionMaterialInfo WHERE ConstructionCode = {0}", Code))[0];
            // With 4 + 1 matching the 5 lent, CompleteFlg is 1.
            Assert.Equal(new[] { 4, 1, 1 }, cmi.Select(Convert.ToInt32).ToArray());
            object[] info = (object[])PurchaseOrderUi.Query("SELECT MaterialCount, RentCount FROM MaterialInfo WHERE MaterialItemCode = 4901")[0];
            // MaterialCount drops from 20 to 19 for the junked one, and RentCount rises from 15 to
            // 19 for the four returned.
            Assert.Equal(new[] { 19, 19 }, info.Select(Convert.ToInt32).ToArray());
            // After one lend entry and one return entry, three MaterialRecordInfo rows exist for
            // the construction.
            Assert.Equal(3L, Convert.ToInt64(PurchaseOrderUi.Scalar(string.Format("SELECT COUNT(*) FROM MaterialRecordInfo WHERE ConstructionCode = {0}", Code))));
            PurchaseOrderUi.Drive(() => ret.Close());
        }

        [Fact]
        public void LendingMoreThanAssignableAndReturningMoreThanLentAreRefused()
        {
            Materials();
            FrmMaterialReserveEntry frm = OpenReserve();
            SelectItem(frm, 4902);
            DataGridViewRow row = PurchaseOrderUi.Get<DataGridViewEX>(frm, "dgvMaster").Rows[0];
            // Asking for 6 exceeds item 4902's stock of 5.
            row.Cells[9].Value = "6";
            row.Cells[12].Value = DateTime.Today.AddDays(7).ToString("yyyy/MM/dd");
            List<string> boxes = PurchaseOrderUi.Drive(() => PurchaseOrderUi.Get<Button>(frm, "btnDataEntry").PerformClick());
            Assert.Contains(boxes, b => b.Contains("割当可能数を超えて"));
            // A null scalar means no ConstructionMaterialInfo row was written for the refused
            // entry.
            Assert.Null(PurchaseOrderUi.Scalar(string.Format("SELECT RentCount FROM ConstructionMaterialInfo WHERE ConstructionCode = {0}", Code)));

            row.Cells[9].Value = "5";
            PurchaseOrderUi.Drive(() => PurchaseOrderUi.Get<Button>(frm, "btnDataEntry").PerformClick());
            PurchaseOrderUi.Drive(() => frm.Close());
            PurchaseOrderUi.Process(27, Code);
            FrmMaterialReturnEntry ret = new FrmMaterialReturnEntry { ConstructionCode = Code };
            ret.Show();
            // Returning 6 exceeds the 5 lent.
            PurchaseOrderUi.Get<DataGridViewEX>(ret, "dgvMaster").Rows[0].Cells[12].Value = "6";
            boxes = PurchaseOrderUi.Drive(() => PurchaseOrderUi.Get<Button>(ret, "btnDataEntry").PerformClick());
            Assert.Contains(boxes, b => b.Contains("貸出した資材数を超えて"));
            // All 5 remain out, so the stock's RentCount stays at 0.
            Assert.Equal(0, Convert.ToInt32(PurchaseOrderUi.Scalar("SELECT RentCount FROM MaterialInfo WHERE MaterialItemCode = 4902")));
            PurchaseOrderUi.Drive(() => ret.Close());
        }

        [Fact]
        public void NegativeReturnCountIsRefused()
        {
            Materials();
            FrmMaterialReserveEntry frm = OpenReserve();
            SelectItem(frm, 4902);
            DataGridViewRow row = PurchaseOrderUi.Get<DataGridViewEX>(frm, "dgvMaster").Rows[0];
            row.Cells[9].Value = "5";
            row.Cells[12].Value = DateTime.Today.AddDays(7).ToString("yyyy/MM/dd");
            PurchaseOrderUi.Drive(() => PurchaseOrderUi.Get<Button>(frm, "btnDataEntry").PerformClick());
            PurchaseOrderUi.Drive(() => frm.Close());
            PurchaseOrderUi.Process(27, Code);
            FrmMaterialReturnEntry ret = new FrmMaterialReturnEntry { ConstructionCode = Code };
            ret.Show();
            // A negative return count is rejected by the integer check.
            PurchaseOrderUi.Get<DataGridViewEX>(ret, "dgvMaster").Rows[0].Cells[12].Value = "-1";
            List<string> boxes = PurchaseOrderUi.Drive(() => PurchaseOrderUi.Get<Button>(ret, "btnDataEntry").PerformClick());
            Assert.Contains(boxes, b => b.Contains("整数値を入力してください"));
            // RepayCount stays at 0, so nothing was returned.
            Assert.Equal(0, Convert.ToInt32(PurchaseOrderUi.Scalar(string.Format("SELECT RepayCount FROM ConstructionMaterialInfo WHERE ConstructionCode = {0}", Code))));
            PurchaseOrderUi.Drive(() => ret.Close());
        }

        [Fact]
        public void LentCountIsLoweredWhileTheWholeStockIsOut()
        {
            Materials();
            FrmMaterialReserveEntry frm = OpenReserve();
            SelectItem(frm, 4902);
            DataGridViewEX grid = PurchaseOrderUi.Get<DataGridViewEX>(frm, "dgvMaster");
            grid.Rows[0].Cells[9].Value = "5";
            grid.Rows[0].Cells[12].Value = DateTime.Today.AddDays(7).ToString("yyyy/MM/dd");
            PurchaseOrderUi.Drive(() => PurchaseOrderUi.Get<Button>(frm, "btnDataEntry").PerformClick());

            // The lend count of row 0 is lowered from 5 to 3 by typing into the cell rather than
            // by setting Value, while the stock's RentCount is 0.
            BillingTestData.Type(grid, 9, 0, "3");
            List<string> boxes = PurchaseOrderUi.Drive(() => PurchaseOrderUi.Get<Button>(frm, "btnDataEntry").PerformClick());
            // Lowering the count is accepted even though nothing is assignable.
            Assert.DoesNotContain(boxes, b => b.Contains("割当可能数を超えて"));
            Assert.Equal(3, Convert.ToInt32(PurchaseOrderUi.Scalar(string.Format("SELECT RentCount FROM ConstructionMaterialInfo WHERE ConstructionCode = {0}", Code))));
            // The 2 taken back raise the stock's RentCount from 0 to 2.
            Assert.Equal(2, Convert.ToInt32(PurchaseOrderUi.Scalar("SELECT RentCount FROM MaterialInfo WHERE MaterialItemCode = 4902")));
            PurchaseOrderUi.Drive(() => frm.Close());
        }

        [Fact]
        public void MaterialsListShowsTheConstructionAndOpensLending()
        {
            Materials();
            // The list runs in the WkOrderInstruction mode, both as process parameter and as
            // ExecuteFlg.
            PurchaseOrderUi.Process(38, (int)ClsExcute.DocOpenMode.WkOrderInstruction);
            FrmConstrMATLList frm = new FrmConstrMATLList { ExecuteFlg = (int)ClsExcute.DocOpenMode.WkOrderInstruction };
            frm.Show();
            DataGridViewEX grid = PurchaseOrderUi.Get<DataGridViewEX>(frm, "dgvMaster");
            // Single fails unless exactly one row carries the test construction's name in column
            // 5.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => "資材テスト工事".Equals(r.Cells[5].Value));
            grid.CurrentCell = row.Cells[5];
            // The double-click handler is invoked directly on that row.
            PurchaseOrderUi.Call(frm, "dgvMaster_CellDoubleClick", grid, new DataGridViewCellEventArgs(5, row.Index));
            ProcessParameter next = ClsExcute.ProcControlPara.Last();
            // The handler registers process 26 for this construction, the same parameters
            // OpenReserve uses, and disposes the list form.
            Assert.Equal(26, next.ProcNo);
            Assert.Equal(Code, next.IntExecParameter[0]);
            Assert.True(frm.IsDisposed);
        }
    }
}
