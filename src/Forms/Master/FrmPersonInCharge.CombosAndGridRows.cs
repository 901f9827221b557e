/*
 * Maintains a person-in-charge record on this form. It maps DispCtrl indexes to on-screen
 * controls, fills the security, department, ledger and blood-type combo boxes, and edits the
 * assignment, salary, viewable-department and qualification grids in memory. Grid edits only
 * change the grids and set m_bChengeAns. RemoveData, RelaseRemoveData, DeleteRemoveData and
 * ChangeEmployClass are the methods that write to the database. The three two-table methods open
 * an IOMPersonInCharge and an IOMChgChargeDep connection, start a transaction on each, commit both
 * only after every step succeeds, and close both in finally. SetDisplayObject must run first,
 * because the other methods read their fields through m_dispControl by DispCtrl index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.ControlsAction;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Common;
using System.Data;

namespace ProcessManagement.Forms.Master
{
    public partial class FrmPersonInCharge : Form
    {
        /// <summary>
        /// 担当者マスタ、担当者部署履歴データテーブルからデータを削除します。
        /// </summary>
        /// 
        /// <returns>
        /// 削除されたのなら true を、そうでないなら false を返します。
        /// </returns>
        private bool RemoveData()
        {
            // There is one data-access object per table. Each gets its own connect and beginTran,
            // so each transaction must be committed or rolled back on its own.
            IOMPersonInCharge ioPerson = new IOMPersonInCharge();
            IOMChgChargeDep   ioDepart = new IOMChgChargeDep();
            try
            {
                ioPerson.connect();
                ioPerson.beginTran();
                ioDepart.connect();
                ioDepart.beginTran();

                // The person code comes from the code label on screen, so the record affected is
                // whichever one is displayed. The same number keys both tables.
                int i_person = CommonMotions.cnvInt(m_dispControl[(int)DispCtrl.PersonCode].Text);
                StringBuilder sql = new StringBuilder();
                // The same WHERE text serves both reads. The master read uses it as it stands, and
                // the history read appends an ORDER BY to it below.
                sql.AppendFormat(" Where PersonCode = {0}", i_person);

                PersonInChargeMaster dat_person = new PersonInChargeMaster();
                // The master row is read first so its PersonCode drives the updates. If the read
                // fails, the method returns false before anything is written.
                if (!ioPerson.SelectAction(sql.ToString(), ref dat_person, false))
                {
                    MessageBox.Show("担当者マスタ：削除確認に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

                // Sorting by StartDate descending makes lst_chd[0] the most recent assignment,
                // which is the row the final update closes. For example, with history rows
                // starting in two different years, the later one comes first.
                sql.Append(" Order By StartDate DESC");

                List<ChgChargeDep> lst_chd = new List<ChgChargeDep>();
                // If this read succeeds but returns no rows, lst_chd[0] below throws. The catch
                // logs it, the method returns false, and no commit is reached.
                if (!ioDepart.SelectAction(sql.ToString(), ref lst_chd, false))
                {
                    MessageBox.Show("担当者部署履歴データ：削除確認に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

                //----- 削除フラグを更新
                if (!ioPerson.UpdateFeild(dat_person.PersonCode, (int)IOMPersonInCharge.ColumnCnt.DeleteFlg, 1, false))
                {
                    // At this point only the master transaction holds changes, so only it is
                    // rolled back. The record is kept and marked with DeleteFlg 1 rather than
                    // removed.
                    ioPerson.rollback();
                    MessageBox.Show("担当者マスタ：削除に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

                // The end date defaults to today, and a typed end date replaces it. The same value
                // is written to the master's EndDate and to the newest history row, so both tables
                // carry one end date.
                DateTime dateTime = DateTime.Today;
                if (m_dispControl[(int)DispCtrl.EndDate].Text.Length != 0)
                {
                    dateTime = CommonMotions.cnvDate(m_dispControl[(int)DispCtrl.EndDate].Text);
                }
                //----- 退社日付を更新
                if (!ioPerson.UpdateFeild(dat_person.PersonCode, (int)IOMPersonInCharge.ColumnCnt.EndDate, dateTime, false))
                {
                    // Only master updates have run so far, so rolling back the master transaction
                    // undoes the flag change made just before.
                    ioPerson.rollback();
                    MessageBox.Show("担当者マスタ：削除に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

                //----- 最新の配属部署の終了日付を更新
                if (!ioDepart.UpdateFeild(i_person, lst_chd[0].StartDate, 2, dateTime, false))
                {
                    // Both transactions are rolled back here, so neither table keeps the earlier
                    // master updates or a partial history change.
                    ioPerson.rollback();
                    ioDepart.rollback();
                    MessageBox.Show("担当者部署履歴データ：削除に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                // The commits are reached only after all three updates succeed. The master commits
                // before the history.
                ioPerson.commit();
                ioDepart.commit();

                return true;
            }
            catch (Exception ex)
            {
                // Exceptions, such as an empty history list, are logged without a message box, and
                // the caller just receives false.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // Both connections are closed on every exit path, including the early returns
                // after a message box and the exception path.
                ioPerson.close();
                ioPerson = null;
                ioDepart.close();
                ioDepart = null;
            }
        }

        /// <summary>
        /// 表示制御するコントロールの配列を設定します。
        /// </summary>
        private void SetDisplayObject()
        {
            try
            {
                // The array length follows the number of DispCtrl names. For every member to fit,
                // the enum values must run from zero without gaps; a value at or above the name
                // count would throw here when assigned.
                int iCount = Enum.GetNames(typeof(DispCtrl)).Length;
                m_dispControl = new Control[iCount];

                // Any DispCtrl member not assigned below stays null, and a later m_dispControl
                // lookup on it would give null.
                m_dispControl[(int)DispCtrl.EditMode] = lblEditMode;
                m_dispControl[(int)DispCtrl.PersonCode] = lblPersonCode;
                m_dispControl[(int)DispCtrl.PersonName1] = txtInput1;
                m_dispControl[(int)DispCtrl.PersonNameKana1] = textBox10;
                m_dispControl[(int)DispCtrl.PersonName2] = txtInput2;
                m_dispControl[(int)DispCtrl.EndDate] = txtInput3;
                m_dispControl[(int)DispCtrl.StartDate] = txtInput4;
                m_dispControl[(int)DispCtrl.MonthlySalary] = txtInput6;
                m_dispControl[(int)DispCtrl.YearSalary] = txtInput7;
                m_dispControl[(int)DispCtrl.SalaryStDate] = txtInput10;
                // The slots hold combo boxes and labels as well as text boxes. Callers either use
                // only Text or cast, as CtrlRefDepDisp does with the SecManage slot.
                m_dispControl[(int)DispCtrl.SecManage] = cmbSecManage;
                m_dispControl[(int)DispCtrl.Department] = cmbDepartment;
                m_dispControl[(int)DispCtrl.PassWord] = txtInput5;
                m_dispControl[(int)DispCtrl.Birthday] = txtInput9;
                m_dispControl[(int)DispCtrl.LedgerFlg] = cmbLedgerFlg;
                m_dispControl[(int)DispCtrl.SecRank] = lblSecRank;
                m_dispControl[(int)DispCtrl.SecRange] = lblSecRange;
                m_dispControl[(int)DispCtrl.RefDepartment] = cmbRefDepartment;
                m_dispControl[(int)DispCtrl.SecurityManegement] = lblSecurtyManegement;
                m_dispControl[(int)DispCtrl.PhoneNumber] = txtInput11;
                m_dispControl[(int)DispCtrl.DisplayString] = txtInput12;
                m_dispControl[(int)DispCtrl.AssignStDate] = txtInput13;
                m_dispControl[(int)DispCtrl.SealPrintName] = textBox1;
                m_dispControl[(int)DispCtrl.CommutingDistance] = textBox9;
                m_dispControl[(int)DispCtrl.BloodType] = comboBoxEX1;
                m_dispControl[(int)DispCtrl.CommuteCosts] = textBox2;
                m_dispControl[(int)DispCtrl.Age] = lblAge;
                m_dispControl[(int)DispCtrl.ZipCode] = textBox3;
                m_dispControl[(int)DispCtrl.PersonNameKana2] = textBox4;
                m_dispControl[(int)DispCtrl.Address1] = textBox5;
                m_dispControl[(int)DispCtrl.Address2] = textBox6;
                m_dispControl[(int)DispCtrl.Address3] = textBox7;
                m_dispControl[(int)DispCtrl.WorkingPeriod] = lblWorkingPeriod;
                m_dispControl[(int)DispCtrl.EmgPhoneNumber] = textBox11;
                m_dispControl[(int)DispCtrl.EmgContact] = textBox12;
                m_dispControl[(int)DispCtrl.WorkingType] = cmbWorkingType;
                m_dispControl[(int)DispCtrl.WorkingTimeSt] = lblStartTime;
                m_dispControl[(int)DispCtrl.WorkingTimeEd] = lblCompTime;
                m_dispControl[(int)DispCtrl.VacationDays] = textBox8;
                m_dispControl[(int)DispCtrl.VacationDaysPrev] = textBox13;
            }
            catch (Exception ex)
            {
                // An exception part-way leaves the remaining slots null. Later lookups into those
                // slots would then fail where they are used.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// セキュリティ管理をコンボボックスに設定します。
        /// </summary>
        private void SetSecurityManagementCombBox()
        {
            // The flag is raised for the whole refill and lowered in finally, so it is cleared
            // even when the query fails or an exception occurs.
            m_bEventStop = true;
            IOMSecurity ioSecurity = new IOMSecurity();

            try
            {
                // DataSource is cleared before Items.Clear because WinForms does not allow the
                // Items collection to be changed while a data source is bound.
                cmbSecManage.DataSource = null;
                cmbSecManage.Items.Clear();
                cmbSecManage.Text = string.Empty;

                // There is no filter, only an order, so every security row is listed in
                // DisplayOrder sequence.
                string sqlWhere = " Order By DisplayOrder";
                List<SecurityMaster> lstMst = new List<SecurityMaster>();
                // When the read fails, the method returns and the combo stays empty, as cleared
                // above. The finally block still closes the connection and lowers the flag.
                if (!ioSecurity.SelectAction(sqlWhere, ref lstMst, true))
                {
                    return;
                }

                List<KeyValuePair<int, string>> lstCombo = new List<KeyValuePair<int, string>>();
                // The first entry has key 0 and empty text, which gives a blank choice above the
                // real security entries.
                lstCombo.Add(new KeyValuePair<int, string>(0, string.Empty));
                foreach (SecurityMaster mst in lstMst)
                {
                    // SecCode becomes the combo value and SecName the shown text. CtrlRefDepDisp
                    // later converts this value back to an int security code.
                    KeyValuePair<int, string> pair = new KeyValuePair<int, string>(mst.SecCode, mst.SecName);
                    lstCombo.Add(pair);
                }

                ComboBoxAction.InitDataSetCombBox(cmbSecManage, lstCombo, true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ioSecurity.close();
                ioSecurity = null;

                m_bEventStop = false;
            }

        }

        /// <summary>
        /// 部署名をコンボボックスに設定します。
        /// </summary>
        /// 
        /// <param name="cmbBox">
        /// 格納するコンボボックス
        /// </param>
        /// <param name="bDspExistsData">
        /// 存在するデータのみ取得する場合は true を、そうでないのなら false を指定します。
        /// </param>
        private void SetDepartmentCombBox(ComboBox cmbBox, bool bDspExistsData = true)
        {
            IOMDepartment ioDepart = new IOMDepartment();
            // The flag works as in the security combo and is lowered in finally whatever the
            // outcome.
            m_bEventStop = true;

            try
            {
                // The binding is cleared before Items, for the same WinForms rule as in the
                // security combo.
                cmbBox.DataSource = null;
                cmbBox.Items.Clear();
                cmbBox.Text = string.Empty;
                int iPeriodYear = CommonMotions.GetPeriodYear();

                StringBuilder sql = new StringBuilder();
                if (bDspExistsData)
                {
                    // With bDspExistsData true, only rows with DeleteFlg 0 are listed. With false,
                    // every row is listed, flag 0 first, because the flag is sorted before
                    // DisplayOrder. For example, two flagged and three unflagged departments show
                    // the three unflagged ones first, each group in DisplayOrder.
                    sql.AppendFormat(" Where DeleteFlg = {0} Order By DisplayOrder ASC", 0);
                }
                else
                {
                    sql.Append(" Order By DeleteFlg ASC, DisplayOrder ASC");
                }

                List<DepartmentMaster> lstMst = new List<DepartmentMaster>();
                if (!ioDepart.SelectAction(sql.ToString(), ref lstMst, true))
                {
                    return;
                }

                // Unlike the security combo, no blank entry is added, so the first listed
                // department is a real choice.
                List<KeyValuePair<int, string>> lstCombo = new List<KeyValuePair<int, string>>();
                foreach (DepartmentMaster mst in lstMst)
                {
                    KeyValuePair<int, string> pair = new KeyValuePair<int, string>(mst.DepartmentCode, mst.DepartmentString);
                    lstCombo.Add(pair);
                }

                ComboBoxAction.InitDataSetCombBox(cmbBox, lstCombo, true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ioDepart.close();
                ioDepart = null;

                m_bEventStop = false;
            }

        }

        /// <summary>
        /// 経理対象をコンボボックスに設定します。
        /// </summary>
        private void SetCalcLedgerCombBox()
        {
            // This combo is filled from the in-memory PersonLedgerDivNoName array, so it needs no
            // database access. The event flag still guards the refill.
            m_bEventStop = true;
            try
            {
                cmbLedgerFlg.DataSource = null;
                cmbLedgerFlg.Items.Clear();
                cmbLedgerFlg.Text = string.Empty;

                List<KeyValuePair<int, string>> lstCombo = new List<KeyValuePair<int, string>>();
                for (int iLoop = 0; iLoop < PersonLedgerDivNoName.Length; iLoop++)
                {
                    // The key is the array index, so an entry's position is the value the combo
                    // returns. Element 0 has key 0, element 1 has key 1, and so on.
                    KeyValuePair<int, string> pair = new KeyValuePair<int, string>(iLoop, PersonLedgerDivNoName[iLoop]);
                    lstCombo.Add(pair);
                }

                ComboBoxAction.InitDataSetCombBox(cmbLedgerFlg, lstCombo, true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                m_bEventStop = false;
            }

        }

        /// <summary>
        /// 血液名をコンボボックスに設定します。
        /// </summary>
        private void SetBloodTypeCombBox()
        {
            m_bEventStop = true;
            try
            {
                comboBoxEX1.DataSource = null;
                comboBoxEX1.Items.Clear();
                comboBoxEX1.Text = string.Empty;

                List<KeyValuePair<string, string>> lstCombo = new List<KeyValuePair<string, string>>();
                // An empty key with empty text comes first, so no blood type is a valid selection.
                lstCombo.Add(new KeyValuePair<string, string>(string.Empty, string.Empty));
                foreach (var item in PersonInChargeMaster.BloodTypeDef)
                {
                    // The key is the blood-type code itself. The shown text right-aligns that key
                    // in six characters, then adds a full-width colon and the value. For example,
                    // key "AB" displays as four spaces, "AB", "：" and its value.
                    KeyValuePair<string, string> pair = new KeyValuePair<string, string>(item.Key, string.Format("{0, 6}：{1}", item.Key, item.Value));
                    lstCombo.Add(pair);
                }
                ComboBoxAction.InitDataSetCombBox(comboBoxEX1, lstCombo, true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                m_bEventStop = false;
            }

        }

        /// <summary>
        /// 所属部署グリッドに入力された部署の行を追加します。
        /// </summary>
        private void AssignGridDataAdd()
        {
            try
            {
                // Every assignment cell's background is reset with true, the same value given to a
                // field before it is checked. false is what marks a failed field below.
                foreach (var item in dgvAssignment.Rows)
                {
                    foreach (DataGridViewCell cell in ((DataGridViewRow)item).Cells)
                    {
                        CommonMotions.chgBackColor(cell, true);
                    }
                }

                bool bStat = true;
                // Each check is combined with &= so all of them run and mark their own field. Any
                // single failure stops the add.
                bStat &= CommonMotions.DispFieldDateCheck(m_dispControl[(int)DispCtrl.AssignStDate], true);
                CommonMotions.chgBackColor(cmbDepartment, true);
                // The department is checked by its text, so an empty combo text fails even if a
                // value was set.
                if (cmbDepartment.Text.Length < 1)
                {
                    bStat = false;
                    CommonMotions.chgBackColor(cmbDepartment, false);
                }

                if (!bStat)
                {
                    MessageBox.Show("選択されていません、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                DataGridViewEX     dgvAssignmetnt = dgvAssignment;
                // The duplicate test compares calendar dates rather than text. Two differently
                // written strings for the same day therefore still count as the same date. Each
                // existing row's cell is converted through cnvDate.
                DateTime           dtJoinDate     = CommonMotions.cnvDate(m_dispControl[(int)DispCtrl.AssignStDate].Text);
                if (dgvAssignmetnt.Rows.Cast<DataGridViewRow>().Where(x => CommonMotions.cnvDate(x.Cells[(int)AssignGridColumn.StartData].Value).Date == dtJoinDate.Date).ToArray().Count() > 0)
                {
                    MessageBox.Show("同じ日付があります、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // Inserting at index 0 puts the newest addition on top. Its cells are then made
                // read-only, so grid content changes only through these add and remove methods.
                dgvAssignmetnt.Rows.Insert(0, 1);
                // The start-date cell stores the typed text, not a DateTime. DepCode stores the
                // combo's selected value, and DepName stores its shown text.
                dgvAssignmetnt.Rows[0].Cells[(int)AssignGridColumn.StartData].Value       = m_dispControl[(int)DispCtrl.AssignStDate].Text;
                dgvAssignmetnt.Rows[0].Cells[(int)AssignGridColumn.DepName].Value = cmbDepartment.Text;
                dgvAssignmetnt.Rows[0].Cells[(int)AssignGridColumn.DepCode].Value = cmbDepartment.SelectedValue;
                foreach (var cell in dgvAssignmetnt.Rows[0].Cells)
                {
                    ((DataGridViewCell)cell).ReadOnly = true;
                }
                // Only the date input is cleared. The department combo keeps its selection unless
                // the rule below resets it.
                m_dispControl[(int)DispCtrl.AssignStDate].Text = string.Empty;

                // When the new assignment starts after today and m_DBDepartment is above 0, the
                // combo is set back to m_DBDepartment. For example, a start date a week ahead with
                // m_DBDepartment 5 sets the value to 5, while a start date of today leaves the new
                // choice. RelaseRemoveData and DeleteRemoveData set m_DBDepartment to -1, which
                // turns this rule off.
                if (DateTime.Today.Date < dtJoinDate.Date && m_DBDepartment > 0)
                {
                    cmbDepartment.SelectedValue = m_DBDepartment;
                }

                // The form is marked as changed, but nothing is saved to the database here.
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 所属部署グリッドから選択行を削除します。
        /// </summary>
        /// 
        /// <param name="RowCnt">
        /// 削除する行番号
        /// </param>
        private void AssignGridDataRemove(int RowCnt)
        {
            try
            {
                // Cancel returns before any change is made, but the finally padding still runs.
                DialogResult res = MessageBox.Show("選択行のデータが削除されます、確認してください。", "削除確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (res == DialogResult.Cancel)
                {
                    return;
                }

                DataGridViewEX dgvAssignmetnt = dgvAssignment;
                // An out-of-range RowCnt makes RemoveAt throw. The exception is caught and logged,
                // and the padding below still runs.
                dgvAssignmetnt.Rows.RemoveAt(RowCnt);
                // Column 0 is made sortable only for this Sort call and is then locked again, so
                // header clicks cannot re-sort it. The cells hold the stored text, so the
                // descending order follows those values.
                dgvAssignmetnt.Columns[0].SortMode = DataGridViewColumnSortMode.Automatic;
                dgvAssignmetnt.Sort(dgvAssignmetnt.Columns[0], ListSortDirection.Descending);
                dgvAssignmetnt.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // This keeps the grid at no fewer than four rows. With RowCount 2, Padding is 2
                // and the grid grows to 4; with 5 rows, Padding is -1 and nothing changes.
                int Padding = 4 - dgvAssignment.RowCount;
                if (Padding > 0)
                {
                    dgvAssignment.RowCount = dgvAssignment.RowCount + Padding;
                }
            }
        }

        /// <summary>
        /// 給与履歴グリッドに入力された給与の行を追加します。
        /// </summary>
        private void SalaryGridDataAdd()
        {
            try
            {
                bool bStat = true;
                // All three checks run and mark their own fields: the start date and both salary
                // amounts.
                bStat &= CommonMotions.DispFieldDateCheck(m_dispControl[(int)DispCtrl.SalaryStDate], true);
                bStat &= CommonMotions.DispFieldDoubleCheck(m_dispControl[(int)DispCtrl.MonthlySalary], true);
                bStat &= CommonMotions.DispFieldDoubleCheck(m_dispControl[(int)DispCtrl.YearSalary], true);

                if (!bStat)
                {
                    MessageBox.Show("入力エラーがあります、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                string strDate = m_dispControl[(int)DispCtrl.SalaryStDate].Text;
                // Duplicates are found by exact text match on the start date, unlike the
                // assignment grid's date comparison. The same day written in a different format is
                // not caught.
                foreach(DataGridViewRow row in dgvSalary.Rows)
                {
                    if (CommonMotions.cnvString(row.Cells[(int)SalaryGridColumn.StartData].Value).Equals(strDate))
                    {
                        bStat = false;
                        break;
                    }
                }

                if (!bStat)
                {
                    MessageBox.Show("同じ日付があります、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                DataGridViewEX dgvSalaryList = dgvSalary;
                // The new row goes on top and is locked read-only, the same as in the assignment
                // grid.
                dgvSalaryList.Rows.Insert(0, 1);
                dgvSalaryList.Rows[0].Cells[(int)SalaryGridColumn.StartData].Value = m_dispControl[(int)DispCtrl.SalaryStDate].Text;
                dgvSalaryList.Rows[0].Cells[(int)SalaryGridColumn.MonthlySalary].Value = m_dispControl[(int)DispCtrl.MonthlySalary].Text;
                dgvSalaryList.Rows[0].Cells[(int)SalaryGridColumn.YearSalary].Value = m_dispControl[(int)DispCtrl.YearSalary].Text;
                foreach (var cell in dgvSalaryList.Rows[0].Cells)
                {
                    ((DataGridViewCell)cell).ReadOnly = true;
                }
                // All three inputs are cleared only after the row has been added.
                m_dispControl[(int)DispCtrl.SalaryStDate].Text = string.Empty;
                m_dispControl[(int)DispCtrl.MonthlySalary].Text = string.Empty;
                m_dispControl[(int)DispCtrl.YearSalary].Text = string.Empty;

                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }


        /// <summary>
        /// 給与履歴グリッドから選択行を削除します。
        /// </summary>
        /// 
        /// <param name="RowCnt">
        /// 削除する行番号
        /// </param>
        private void SalaryGridDataRemove(int RowCnt)
        {
            try
            {
                if (MessageBox.Show("選択行のデータが削除されます、確認してください。", "削除確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return;
                }

                DataGridViewEX dgvSalaryList = dgvSalary;
                // The removal is followed by the same temporary-sortable descending sort on column
                // 0 as in the assignment grid.
                dgvSalaryList.Rows.RemoveAt(RowCnt);
                dgvSalaryList.Columns[0].SortMode = DataGridViewColumnSortMode.Automatic;
                dgvSalaryList.Sort(dgvSalaryList.Columns[0], ListSortDirection.Descending);
                dgvSalaryList.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // The same padding to four rows runs on every exit, including cancel and
                // exceptions.
                int GridPadding = 4 - dgvSalary.RowCount;
                if (GridPadding > 0)
                {
                    dgvSalary.RowCount = dgvSalary.RowCount + GridPadding;
                }
            }
        }

        /// <summary>
        /// 閲覧可能部署グリッドに選択された部署の行を追加します。
        /// </summary>
        private void RefDepGridDataAdd()
        {
            DataGridViewEX dgvRefDepList = dgvRefDepartment;
            try
            {
                bool bStat = true;
                // The viewable-department combo is the only required field here.
                bStat &= CommonMotions.DispFieldIndispensable(m_dispControl[(int)DispCtrl.RefDepartment]);

                if (!bStat)
                {
                    MessageBox.Show("入力エラーがあります、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // The assignment department comes from cmbDepartment and is compared with the
                // department being added for viewing.
                int   iMastDepartCode = CommonMotions.cnvInt(cmbDepartment.SelectedValue);
                int   iSelectedDepartCode = CommonMotions.cnvInt(cmbRefDepartment.SelectedValue);
                int   iGridRowCount = 0;
                int   iReason = 0;
                foreach (DataGridViewRow row in dgvRefDepList.Rows)
                {
                    int dataValue = CommonMotions.cnvInt(row.Cells[(int)RefDepGridColumn.DepCode].Value);

                    // Only rows with a department name are counted, so blank padding rows are not
                    // included. Counting stops at a break, but a break always leads to a return.
                    if (CommonMotions.cnvString(row.Cells[(int)RefDepGridColumn.DepName].Value).Length != 0)
                    {
                        iGridRowCount++;
                    }

                    // This comparison does not depend on the row. It therefore runs only when the
                    // grid has at least one row, and it stops on the first row.
                    if (iMastDepartCode == iSelectedDepartCode)
                    {
                        bStat = false;
                        iReason = 1;
                        break;
                    }

                    // Reason 2 means the department is already listed. The row's code is compared
                    // as an int after cnvInt.
                    if (dataValue == iSelectedDepartCode)
                    {
                        bStat = false;
                        iReason = 2;
                        break;
                    }
                }

                if (!bStat)
                {
                    string strOut = string.Empty;
                    switch (iReason)
                    {
                    case 1:
                        strOut = "所属部署は登録できません、確認してください。";
                        break;

                    case 2:
                        strOut = "同じ部署があります、確認してください。";
                        break;

                    default:
                        break;
                    }

                    MessageBox.Show(strOut, "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // The grid is cut to the counted filled rows before the new row is added. This
                // relies on filled rows coming before blank ones. For example, 2 filled rows plus
                // 2 blank rows gives RowCount 2, so the new row lands at index 2.
                dgvRefDepList.RowCount = iGridRowCount;
                // Rows.Add returns the index of the row it created, and the two cells are written
                // there.
                int newRow = dgvRefDepList.Rows.Add(1);
                dgvRefDepList.Rows[newRow].Cells[(int)RefDepGridColumn.DepCode].Value = iSelectedDepartCode;
                dgvRefDepList.Rows[newRow].Cells[(int)RefDepGridColumn.DepName].Value = cmbRefDepartment.Text;

                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // This runs on every exit, then locks every cell in the grid read-only, including
                // padding rows, not only the new one.
                GridPaddingRow(dgvRefDepartment, 4);

                foreach(DataGridViewRow row in dgvRefDepList.Rows)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        cell.ReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// 閲覧可能部署グリッドから選択行を削除します。
        /// </summary>
        /// 
        /// <param name="RowCnt">
        /// 削除する行番号
        /// </param>
        private void RefDepGridDataRemove(int RowCnt)
        {
            try
            {
                if (MessageBox.Show("選択行の【部署】が削除されます、確認してください。", "削除確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return;
                }

                DataGridViewEX dgvRefDepart = dgvRefDepartment;
                // Unlike the assignment and salary grids, there is no re-sort here, so the
                // remaining rows keep their order.
                dgvRefDepart.Rows.RemoveAt(RowCnt);
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // The same four-row minimum is kept on every exit.
                int GridPadding = 4 - dgvRefDepartment.RowCount;
                if (GridPadding > 0)
                {
                    dgvRefDepartment.RowCount = dgvRefDepartment.RowCount + GridPadding;
                }
            }
        }

        /// <summary>
        /// 閲覧可能部署の表示を制御します。
        /// </summary>
        private void CtrlRefDepDisp()
        {
            try
            {
                // If SelectedValue is null, ToString throws. The catch then logs it, and neither
                // the rank text nor the viewable list is updated.
                int   iSecurityManageCode = CommonMotions.cnvInt(((ComboBox)m_dispControl[(int)DispCtrl.SecManage]).SelectedValue.ToString());
                int   iBelongDepartment   = 0;
                // GetDataAccessRank returns the rank and writes the department through ref.
                // iBelongDepartment keeps 0 if the call does not assign it.
                int   iSecurityrank       = ClsSecurityPermission.GetDataAccessRank(iSecurityManageCode, ref iBelongDepartment);

                SetSecRankString(iSecurityrank);
                // The rank name is shown first, then RefDepartmentData is called with the
                // department obtained above.
                RefDepartmentData(iBelongDepartment);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// セキュリティランクの名称を表示します。
        /// </summary>
        /// 
        /// <param name="SecRank">
        /// セキュリティランク
        /// </param>
        private void SetSecRankString(int SecRank)
        {
            try
            {
                KeyValuePair<int, string> stRankNo;
                // Rank 0 uses the fixed entry at index 3 of CommonDefine.SecurityRankList. Any
                // other rank is looked up through SearchSecurityRankList.
                if (SecRank == 0)
                {
                    stRankNo = CommonDefine.SecurityRankList[3];
                }
                else
                {
                    stRankNo = CommonMotions.SearchSecurityRankList(SecRank);
                }

                // Only the entry's Value, its name text, is shown. The key is not used here.
                m_dispControl[(int)DispCtrl.SecRank].Text = stRankNo.Value;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 表示コントロールを全て使用不能にします。
        /// </summary>
        private void ExecReadOnly()
        {
            try
            {
                //----- 表示専用
                ControlLock(false);
                // After ControlLock(false), the five action buttons are hidden, so no entry,
                // delete, line entry or reordering is offered.
                btnDataEntry.Visible = false;
                btnDataDelete.Visible = false;
                btnDataLineEntry.Visible = false;
                btnDispUp.Visible = false;
                btnDispDown.Visible = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// 雇用区分を変更を処理します。
        /// </summary>
        /// 
        /// <param name="EmployFlg">
        /// 更新内容
        /// </param>
        private void ChangeEmployClass(int EmployFlg)
        {
            IOMPersonInCharge ioPerson = new IOMPersonInCharge();
            try
            {
                // The update is keyed by the person code in the on-screen label, the same as the
                // other database methods.
                int iPerson = CommonMotions.cnvInt(m_dispControl[(int)DispCtrl.PersonCode].Text.ToString());

                //----- 雇用区分を更新
                if (!ioPerson.UpdateFeild(iPerson, (int)IOMPersonInCharge.ColumnCnt.EmployeeClassFlg, EmployFlg, true))
                {
                    // A failure shows a message only. The method returns nothing, so the caller
                    // cannot tell whether the update happened.
                    MessageBox.Show("担当者マスタ更新に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// ラジオボタンの状態が変更したことを通知します。
        /// </summary>
        private void RadioButtonChanged()
        {
            try
            {
                // The display is cleared and the grid reloaded before the buttons are adjusted.
                ClearDisplay();
                DispGridData();

                // ボタンの表示状態を更新
                btnDataEntry.Text  = ButtonString[0, 0];
                // Row 0 of ButtonString holds the normal texts, column 0 for the entry button and
                // column 1 for the delete button. Row 1 replaces them below for privileged users.
                btnDataDelete.Text = ButtonString[0, 1];

                bool blVisible = true;
                if (rdbMode2.Checked)
                {
                    blVisible = false;
                }

                // In mode 2 every editing control is hidden. In any other mode they are all shown.
                panel3.Visible           = blVisible;
                btnDataLineEntry.Visible = blVisible;
                btnDataEntry.Visible     = blVisible;
                btnDataDelete.Visible    = blVisible;

                btnSalaryAdd.Visible  = blVisible;
                btnSalaryDel.Visible  = blVisible;
                btnRefDepAdd.Visible  = blVisible;
                btnRefDepDel.Visible  = blVisible;

                if (rdbMode2.Checked)
                {
                    // The top rank is the key of the first SecurityRankList entry.
                    int iTopSecurityrank = CommonDefine.SecurityRankList[0].Key;
                    // In mode 2, only the AdminCode user or a top-rank user gets the entry and
                    // delete buttons back, with the row 1 texts.
                    if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode ||
                        CommonMotions.LoginUserSecurity.SecRank == iTopSecurityrank)
                    {
                        btnDataEntry.Text  = ButtonString[1, 0];
                        btnDataDelete.Text = ButtonString[1, 1];

                        btnDataEntry.Visible   = true;
                        btnDataDelete.Visible  = true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 担当者マスタ、担当者部署履歴データの削除状態を解除します。
        /// </summary>
        /// 
        /// <returns>
        /// 解除されたのなら true を、そうでないなら false を返します。
        /// </returns>
        private bool RelaseRemoveData()
        {
            IOMPersonInCharge ioPerson  = new IOMPersonInCharge();
            IOMChgChargeDep   ioDepart  = new IOMChgChargeDep();
            try
            {
                int i_person = CommonMotions.cnvInt(m_dispControl[(int)DispCtrl.PersonCode].Text); ;
                ioPerson.connect();
                ioPerson.beginTran();
                ioDepart.connect();
                ioDepart.beginTran();

                StringBuilder sql = new StringBuilder();
                // The UPDATE is built as text. Its WHERE part comes from CreatePrimarykeyString
                // for this person.
                sql.Append("UPDATE PersonInChargeMaster");
                // EndDate is set from DateTime.MinValue's short date string. Its format follows
                // the current culture, and DATE() converts it in the query.
                sql.AppendFormat(" SET EndDate = DATE('{0}')", DateTime.MinValue.ToShortDateString());
                // DeleteFlg is set back to 0, undoing the 1 that RemoveData writes.
                sql.AppendFormat(", DeleteFlg = {0}", 0);
                sql.Append("      , UpdateDate = NOW()");
                sql.Append(ioPerson.CreatePrimarykeyString(i_person));
                if (!ioPerson.ExecuteNonQuery(sql.ToString(), false))
                {
                    ioPerson.rollback();
                    MessageBox.Show("担当者マスタ：更新に失敗しました。", "更新エラー", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

                // The builder is cleared so the history UPDATE reuses it.
                sql.Clear();

                sql.Append("UPDATE ChgChargeDep");
                // CompDate is set from DateTime.MaxValue's date. The WHERE text comes from
                // ioPerson's key string but runs on ioDepart's connection, and it updates every
                // history row that matches, whereas RemoveData touches only the newest row.
                sql.AppendFormat(" SET CompDate = DATE('{0}')", DateTime.MaxValue.ToShortDateString());
                sql.Append("      , UpdateDate = NOW()");
                sql.Append(ioPerson.CreatePrimarykeyString(i_person));
                if (!ioDepart.ExecuteNonQuery(sql.ToString(), false))
                {
                    ioPerson.rollback();
                    ioDepart.rollback();
                    MessageBox.Show("担当者部署履歴データ：更新に失敗しました。", "更新エラー", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

                // -1 is set before the commits. This disables AssignGridDataAdd's restore rule,
                // which acts only for values above 0.
                m_DBDepartment = -1;
                ioPerson.commit();
                ioDepart.commit();
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                ioPerson.close();
                ioPerson = null;
                ioDepart.close();
                ioDepart = null;
            }
        }

        /// <summary>
        /// 担当者マスタ、担当者部署履歴データテーブルからデータを削除します。
        /// </summary>
        /// 
        /// <returns>
        /// 削除されたのなら true を、そうでないなら false を返します。
        /// </returns>
        private bool DeleteRemoveData()
        {
            IOMPersonInCharge ioPerson = new IOMPersonInCharge();
            IOMChgChargeDep   ioDepart = new IOMChgChargeDep();
            try
            {
                ioPerson.connect();
                ioPerson.beginTran();
                ioDepart.connect();
                ioDepart.beginTran();

                int i_person = CommonMotions.cnvInt(m_dispControl[(int)DispCtrl.PersonCode].Text);
                StringBuilder sql = new StringBuilder();
                // One key clause from ioPerson is built once and used for the DELETE on both
                // tables.
                sql.AppendFormat(ioPerson.CreatePrimarykeyString(i_person));
                // Rows are deleted outright here, unlike RemoveData, which only sets DeleteFlg and
                // end dates.
                if (!ioPerson.DeleteAction(sql.ToString(), false))
                {
                    MessageBox.Show("担当者マスタ：削除に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                if (!ioDepart.DeleteAction(sql.ToString(), false))
                {
                    MessageBox.Show("担当者部署履歴データ：削除に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                // m_DBDepartment is cleared to -1 as in RelaseRemoveData, and then both commits
                // follow.
                m_DBDepartment = -1;
                ioPerson.commit();
                ioDepart.commit();

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                ioPerson.close();
                ioPerson = null;
                ioDepart.close();
                ioDepart = null;
            }
        }

        /// <summary>
        /// [保有資格]グリッドに行を追加します。
        /// </summary>
        private void AddQualificationRows()
        {
            DataGridView dgvQualificationList = dgvQualification;

            try
            {
                // Rows.Add() returns the new row's index, which is used both to unlock that row's
                // cells and to scroll to it.
                int newRow = dgvQualificationList.Rows.Add();
                foreach (DataGridViewCell cell in dgvQualificationList.Rows[newRow].Cells)
                {
                    //----- 新規追加行のみ書き込み許可
                    cell.ReadOnly = false;
                }

                //----- 表示スクロールを合わせる
                dgvQualificationList.FirstDisplayedScrollingRowIndex = newRow;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }

    }
}
