/*
 * Runs full add, change and delete cycles on the subcontractor and supplier screens, and a mail
 * removal on the subcontractor screen. Dialogs opened by a button, such as the item and job
 * category pickers or the address search, are driven through the onForm callback of MasterUi.Drive
 * with Pick or SearchAddress. A saved entry is reloaded into the right panel by putting the list's
 * current cell on its row and calling DataSelectRow; the fields and grids are then compared with
 * what was entered and the stored row is read back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ProcessManagement.Forms.Master;
using ProcessManagement.Forms.SubForms;
using Xunit;

namespace ProcessManagement.Tests
{
    public class SubContractorTests
    {
        /// <summary>Ticks the named row of a picker's list and presses its 登録 (select) button.</summary>
        private static Action<Form> Pick(string name)
        {
            // The picker row is found by column 2's text, and First throws if it is absent; the
            // current cell moves to it before column 3 is ticked and btnDataEntry_Click confirms
            // the choice.
            return d =>
            {
                DataGridView g = MasterUi.Get<DataGridView>(d, "dgvMaster");
                DataGridViewRow r = g.Rows.Cast<DataGridViewRow>().First(x => Convert.ToString(x.Cells[2].Value) == name);
                g.CurrentCell = r.Cells[2];
                r.Cells[3].Value = true;
                MasterUi.Click(d, "btnDataEntry_Click");
            };
        }

        private static void Text(Form f, string box, string text)
        {
            MasterUi.Get<TextBox>(f, box).Text = text;
        }

        /// <summary>Focuses a field of the right panel, checks that it is scrolled into the panel's view, and types into it.</summary>
        private static void Reach(Form f, string box, string text)
        {
            TextBox t = MasterUi.Get<TextBox>(f, box);
            // Focus lets the panel scroll the box into view; the bounds are then checked against
            // the panel's client area, and a failure names the box and its bounds.
            t.Focus();
            Assert.True(MasterUi.Get<TableLayoutPanel>(f, "tableLayoutPanel1").ClientRectangle.Contains(t.Bounds), box + " " + t.Bounds);
            t.Text = text;
        }

        [Fact]
        public void SubContractorIsAddedWithItemAndJobCategoryThenChangedAndDeleted()
        {
            TestDatabase.Initialize();
            // Earlier test companies, and the item, job category and business type with code 901,
            // are removed and reseeded so each pick finds exactly one row.
            TestDatabase.Execute("DELETE FROM SubContractorMaster WHERE CompanyName LIKE '試験建設%'");
            TestDatabase.Execute("DELETE FROM SubContractorItemMaster WHERE ItemCode = 901");
            TestDatabase.Execute("DELETE FROM SubContractorJobCategory WHERE JobCategoryCode = 901");
            TestDatabase.Execute("DELETE FROM BusinessTypeMaster WHERE BusinessTypeCode = 901");
            TestDatabase.Execute("INSERT INTO SubContractorItemMaster (ItemCode, DisplayOrder, ItemName) VALUES (901, 901, '足場工事')");
            TestDatabase.Execute("INSERT INTO SubContractorJobCategory (JobCategoryCode, DisplayOrder, JobCategoryName) VALUES (901, 901, '鳶工')");
            TestDatabase.Execute("INSERT INTO BusinessTypeMaster (BusinessTypeCode, DisplayOrder, BusinessTypeName) VALUES (901, 901, '株式会社')");

            FrmSubContractor f = MasterUi.Open(new FrmSubContractor());
            MasterUi.Click(f, "btnDataLineEntry_Click");
            // The new line's company code is read from the label and used in every later query.
            int code = int.Parse(MasterUi.Get<Label>(f, "lblCompanyCode").Text);
            MasterUi.Get<RadioButton>(f, "rdbPoint2").Checked = true;
            // The corporate status is set by text, matching the business type seeded as 901.
            MasterUi.Get<ComboBox>(f, "cmbCorporateStatus").Text = "株式会社";
            Text(f, "txtInput02", "試験建設");
            Text(f, "txtInput08", "100-0001");
            Text(f, "txtInput09", "東京都千代田区");
            Text(f, "txtInput13", "03-1234-5678");
            // 業者区分, 備考 and the bank fields lie below the panel's edge
            MasterUi.Get<RadioButton>(f, "rdbPayment02").Checked = true;
            Reach(f, "txtInput21", "足場専門");
            Reach(f, "txtInput44", "三菱UFJ銀行");
            Reach(f, "txtInput49", "440");
            // 口座種別: each radio stands clear of the next, so its circle shows (Mono's AutoSize radio is 104 px wide at least)
            RadioButton[] kinds = Enumerable.Range(1, 4).Select(i => MasterUi.Get<RadioButton>(f, "rdbAccountKind" + i)).ToArray();
            // Each radio's right edge must lie at or left of the next radio's left edge.
            for (int i = 1; i < 4; i++) Assert.True(kinds[i - 1].Right <= kinds[i].Left, kinds[i - 1].Bounds + " " + kinds[i].Bounds);
            // The fourth kind is checked, and the stored BankAccountKind is expected to be 3.
            kinds[3].Checked = true;
            // Each add button opens a picker; Pick ticks the seeded entry and confirms it, and
            // boxes are answered Yes.
            MasterUi.Drive(() => MasterUi.Click(f, "btnItemAdd_Click"), DialogResult.Yes, Pick("足場工事"));
            MasterUi.Drive(() => MasterUi.Click(f, "btnJobLinkAdd_Click"), DialogResult.Yes, Pick("鳶工"));
            MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));

            string key = " FROM SubContractorMaster WHERE CompanyCode = " + code;
            // With rdbPoint2 checked the row is expected to hold CorporateStatusPoint 1, and the
            // status and company names come back joined by a space.
            Assert.Equal("株式会社 試験建設", MasterUi.Scalar("SELECT CONCAT(CorporateStatusName, ' ', CompanyName)" + key + " AND CorporateStatusPoint = 1 AND DeleteFlg = 0"));
            Assert.Equal(901, Convert.ToInt32(MasterUi.Scalar("SELECT ItemCode FROM SubContractorJobItem WHERE CompanyCode = " + code)));
            Assert.Equal(901, Convert.ToInt32(MasterUi.Scalar("SELECT JobCategoryCode FROM SubContractorJobLink WHERE CompanyCode = " + code)));
            Assert.Equal("1|足場専門|三菱UFJ銀行|440|3", MasterUi.Scalar("SELECT CONCAT_WS('|', labourKind, Note, BankName, TransferFees, BankAccountKind)" + key));

            // change: pick it in the list, rename, save
            DataGridView list = MasterUi.Get<DataGridView>(f, "dgvMaster");
            Action select = () =>
            {
                // The row is found by the company code in column 1, and the current cell goes to
                // column 3 before DataSelectRow loads it.
                list.CurrentCell = list.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[1].Value) == code.ToString()).Cells[3];
                MasterUi.Call(f, "DataSelectRow");
            };
            select();
            // After the reload the job item grid, the payment and account kind radios and the bank
            // fields must show what was saved.
            Assert.Equal("足場工事", MasterUi.Get<DataGridView>(f, "dgvJobItem").Rows[0].Cells[1].Value);
            Assert.True(MasterUi.Get<RadioButton>(f, "rdbPayment02").Checked && kinds[3].Checked);
            Assert.Equal("足場専門|三菱UFJ銀行|440", string.Join("|", new[] { "txtInput21", "txtInput44", "txtInput49" }.Select(b => MasterUi.Get<TextBox>(f, b).Text)));
            Text(f, "txtInput02", "試験建設改");
            MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));
            Assert.Equal("試験建設改", MasterUi.Scalar("SELECT CompanyName" + key));
            // Saving the renamed company must keep exactly one SubContractorJobItem row, so the
            // item is not inserted a second time.
            Assert.Equal(1, MasterUi.Count("FROM SubContractorJobItem WHERE CompanyCode = " + code));

            // delete: the company is flagged and leaves the list
            select();
            MasterUi.Drive(() => MasterUi.Click(f, "btnDataDelete_Click"));
            // Deleting sets DeleteFlg to 1 rather than removing the row, and the company then no
            // longer appears in the list.
            Assert.Equal(1, Convert.ToInt32(MasterUi.Scalar("SELECT DeleteFlg" + key)));
            Assert.DoesNotContain(list.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells[1].Value) == code.ToString());
            MasterUi.Close(f);
        }

        [Fact]
        public void MailAddressRemovedFromTheMailGridIsDeletedOnSave()
        {
            TestDatabase.Initialize();
            // Company 902's rows in the master, mail and delivery tables are cleared, then seeded
            // with one address and its delivery row at SeqNo 1.
            foreach (string table in new[] { "SubContractorMaster", "SubContractorMail", "SubContrMailDelivery" })
                TestDatabase.Execute("DELETE FROM " + table + " WHERE CompanyCode = 902");
            TestDatabase.Execute("INSERT INTO SubContractorMaster (CompanyCode, DisplayOrder, CompanyName, ZipCode, Address1, PhoneNumber) VALUES (902, 902, '試験建設便', '100-0001', '東京都千代田区', '03-1234-5678')");
            TestDatabase.Execute("INSERT INTO SubContractorMail (CompanyCode, SeqNo, MailAddress) VALUES (902, 1, 'info@example.jp')");
            TestDatabase.Execute("INSERT INTO SubContrMailDelivery (CompanyCode, SeqNo, MailDelivery) VALUES (902, 1, 1)");
            int productType = ProcessManagement.Common.ProductDefine.ProductType;
            // ProductType is a static shared by every test, so its value is saved, set to 0 here,
            // and restored in finally even when an assertion fails.
            ProcessManagement.Common.ProductDefine.ProductType = 0;
            try
            {
                FrmSubContractor f = MasterUi.Open(new FrmSubContractor());
                DataGridView list = MasterUi.Get<DataGridView>(f, "dgvMaster");
                list.CurrentCell = list.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[1].Value) == "902").Cells[3];
                MasterUi.Call(f, "DataSelectRow");
                DataGridView mail = MasterUi.Get<DataGridView>(f, "dgvMail");
                Assert.Equal("info@example.jp", mail.Rows[0].Cells[2].Value);
                mail.CurrentCell = mail.Rows[0].Cells[2];
                // btnMailDel_Click runs with the current cell on the address; the following save
                // must leave no row in either the mail or the delivery table.
                MasterUi.Drive(() => MasterUi.Click(f, "btnMailDel_Click"));
                MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));
                Assert.Equal(0, MasterUi.Count("FROM SubContractorMail WHERE CompanyCode = 902"));
                Assert.Equal(0, MasterUi.Count("FROM SubContrMailDelivery WHERE CompanyCode = 902"));
                MasterUi.Close(f);
            }
            finally
            {
                ProcessManagement.Common.ProductDefine.ProductType = productType;
            }
        }

        /// <summary>Types the zip code into the address search, searches and accepts.</summary>
        private static void SearchAddress(Form d)
        {
            // The zip is typed in hyphenated form, the search fills the address, and the third
            // address line is typed before OK.
            MasterUi.Get<TextBox>(d, "txtZipCode").Text = "160-0023";
            MasterUi.Click(d, "btnSearch_Click");
            MasterUi.Get<TextBox>(d, "txtAddress3").Text = "2-8-1";
            MasterUi.Click(d, "btnOK_Click");
        }

        [Fact]
        public void SupplierIsAddedWithSearchedAddressThenChangedAndDeleted()
        {
            TestDatabase.Initialize();
            TestDatabase.Execute("DELETE FROM SuppliersMaster WHERE SuppliersName1 LIKE '試験商事%'");
            FrmSuppliers f = MasterUi.Open(new FrmSuppliers());
            MasterUi.Click(f, "btnDataLineEntry_Click");
            int code = int.Parse(MasterUi.Get<Label>(f, "lblSuppliersCode").Text);
            Text(f, "txtInput01", "試験商事");
            // The address dialog the button opens is handed to SearchAddress through Drive.
            MasterUi.Drive(() => MasterUi.Click(f, "btnSerchZip_Click"), DialogResult.Yes, SearchAddress);
            Text(f, "txtInput06", "03-5321-1111");
            MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));
            string key = " FROM SuppliersMaster WHERE SuppliersCode = " + code;
            // The first two address fields are expected from the zip search and the third from the
            // text typed in the dialog.
            Assert.Equal("試験商事|160-0023|東京都新宿区|西新宿|2-8-1",
                         MasterUi.Scalar("SELECT CONCAT_WS('|', SuppliersName1, ZipCode, Address1, Address2, Address3)" + key + " AND DeleteFlg = 0"));

            DataGridView list = MasterUi.Get<DataGridView>(f, "dgvMaster");
            Action select = () =>
            {
                // The supplier list's current cell goes to column 2 of the row, where the
                // subcontractor list used column 3.
                list.CurrentCell = list.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[1].Value) == code.ToString()).Cells[2];
                MasterUi.Call(f, "DataSelectRow");
            };
            select();
            Text(f, "txtInput01", "試験商事改");
            MasterUi.Drive(() => MasterUi.Click(f, "btnDataEntry_Click"));
            Assert.Equal("試験商事改", MasterUi.Scalar("SELECT SuppliersName1" + key));

            select();
            MasterUi.Drive(() => MasterUi.Click(f, "btnDataDelete_Click"));
            // A deleted supplier stays in the table with DeleteFlg 1.
            Assert.Equal(1, Convert.ToInt32(MasterUi.Scalar("SELECT DeleteFlg" + key)));
            MasterUi.Close(f);
        }
    }
}
