/*
 * Loads, checks, rebuilds and deletes a construction's ledger data, using the grid dgvAllDisplay
 * as the working copy and m_ConstructionCode as the key for every database call. Deletion removes
 * ledger, detail and execution records through three connections, and each connection gets its own
 * transaction. The execution records are rebuilt from the monthly amount columns, which start at
 * cell 30 and stop before ColumnCount-4. The last grid columns hold derived amounts: ColumnCount-4
 * is an alternative execution amount, ColumnCount-3 and ColumnCount-2 are compared for
 * over-payment, and ColumnCount-1 is the payment burden. The m_bChengeAns flag is set by edits
 * made through the dialogs and cleared after a successful delete.
 */
namespace ProcessManagement.Forms.DataEntry
{
    using log4net;
    using ProcessManagement.Common;
    using ProcessManagement.DataModel;
    using ProcessManagement.DB.IOAccess;
    using ProcessManagement.Forms;
    using ProcessManagement.Forms.CustomControls;
    using ProcessManagement.Forms.SubForms;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FrmConstructionLedger : Form
    {
        /// <summary>
        /// Reports whether a row counts as blank, meaning cell 18 is empty or converts to 1. The
        /// entry and validation loops use it to skip such rows.
        /// </summary>
        private bool BlankLine(int LineCnt)
        {
            DataGridViewRow row = this.dgvAllDisplay.Rows[LineCnt];
            bool flag = false;
            if (CommonMotions.chkCellBlank(row.Cells[0x12].Value))
            {
                flag = true;
            }
            // This check runs after the blank check and does not replace it, so a row passes as
            // blank when either test holds.
            if (CommonMotions.cnvInt(row.Cells[0x12].Value) == 1)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Decides whether the login user may edit order values. The admin person code always gets
        /// true, whatever its rank. The rank at SecurityRankList index 0 also gets true. Ranks at
        /// index 1 and 2 defer to ClsSecurityPermission.PersonDataAccess for this construction. The
        /// rank at index 3, any other rank and any exception all give false.
        /// </summary>
        private bool CheckLeaderOrUser()
        {
            IOMPersonInCharge charge = new IOMPersonInCharge();
            try
            {
                bool flag = false;
                int index = 0;
                int num2 = 1;
                int num3 = 2;
                int num4 = 3;
                // The admin test runs before the rank tests, so an admin is allowed even when its
                // rank would be refused.
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode)
                {
                    return true;
                }
                if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[index].Key)
                {
                    return true;
                }
                if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[num2].Key)
                {
                    return ClsSecurityPermission.PersonDataAccess(this.m_ConstructionCode, true);
                }
                if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[num3].Key)
                {
                    return ClsSecurityPermission.PersonDataAccess(this.m_ConstructionCode, true);
                }
                // flag already starts false, so this branch and a rank that matches nothing return
                // the same result.
                if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[num4].Key)
                {
                    flag = false;
                }
                return flag;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                return false;
            }
            finally
            {
                // The finally block closes the connection object on every path, including the
                // early returns inside the try.
                charge.close();
                charge = null;
            }
        }

        /// <summary>
        /// Deletes the ledger header for the current construction on a connection and transaction
        /// that the caller has opened. It neither commits nor rolls back. It selects with the same
        /// key it deletes with, so only the rows it found are removed. A failed select or delete
        /// shows an error box and returns false, and an exception is logged and returns false.
        /// </summary>
        private bool ConstructionLedgerDelete(IOConstructionLedger LedgerDB)
        {
            try
            {
                List<ConstructionLedger> ledgerList = new List<ConstructionLedger>();
                string primaryKeyString = LedgerDB.CreatePrimarykeyString(this.m_ConstructionCode);
                if (!LedgerDB.SelectAction(primaryKeyString, ref ledgerList, false))
                {
                    MessageBox.Show("工事詳細台帳データ：削除確認に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // Finding no header rows counts as success, so the caller can still go on to
                // remove detail and execution rows.
                if (ledgerList.Count == 0)
                {
                    return true;
                }
                if (!LedgerDB.DeleteAction(primaryKeyString, false))
                {
                    MessageBox.Show("工事詳細台帳データ：削除に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Deletes the detail rows the same way as the header delete: select by key, return true
        /// when nothing is found, then delete with that same key. The key is built from the
        /// construction code with 0, 0 and an empty string for the remaining parts.
        /// </summary>
        private bool ConstructionLedgerDetailDelete(IOConstructionLedgerDetail detialDB)
        {
            try
            {
                List<ConstructionLedgerDetail> detailList = new List<ConstructionLedgerDetail>();
                string primarykeyString = detialDB.CreatePrimarykeyString(this.m_ConstructionCode, 0, 0, "");
                if (!detialDB.SelectAction(primarykeyString, ref detailList, false))
                {
                    MessageBox.Show("工事詳細台帳明細データ：削除確認に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (detailList.Count == 0)
                {
                    return true;
                }
                if (!detialDB.DeleteAction(primarykeyString, false))
                {
                    MessageBox.Show("工事詳細台帳明細データ：削除に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Deletes the execution rows using the same select-then-delete pattern. The key is built
        /// from the construction code with three zero parts.
        /// </summary>
        private bool ConstructionLedgerExcutelDelete(IOConstructionLedgerExcute ExcuteDB)
        {
            try
            {
                List<ConstructionLedgerExcute> excuteList = new List<ConstructionLedgerExcute>();
                string primarykeyString = ExcuteDB.CreatePrimarykeyString(this.m_ConstructionCode, 0, 0, 0);
                if (!ExcuteDB.SelectAction(primarykeyString, ref excuteList, false))
                {
                    MessageBox.Show("工事詳細台帳実行データ：削除確認に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (excuteList.Count == 0)
                {
                    return true;
                }
                if (!ExcuteDB.DeleteAction(primarykeyString, false))
                {
                    MessageBox.Show("工事詳細台帳実行データ：削除に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Rebuilds all execution records for the construction from the grid. It first deletes the
        /// existing ones without checking the result. It then adds one record for each nonzero
        /// monthly cell in each qualifying row, and inserts them all in one call. It returns true
        /// when there is nothing to insert. A failed insert shows an error box and returns false.
        /// </summary>
        private bool ConstructionLedgerExcuteEntry(IOConstructionLedgerExcute ExcuteDB)
        {
            try
            {
                string primarykeyString = ExcuteDB.CreatePrimarykeyString(this.m_ConstructionCode, 0, 0, 0);
                ExcuteDB.DeleteAction(primarykeyString, false);
                DataGridViewEX dgvDsp = this.dgvAllDisplay;
                // This is an exclusive upper bound. For example, with 46 columns the monthly cells
                // are columns 30 to 41, which is twelve columns.
                int num6 = dgvDsp.ColumnCount - 4;
                int lineCnt = 0;
                List<ConstructionLedgerExcute> newList = new List<ConstructionLedgerExcute>();
                foreach (DataGridViewRow row in dgvDsp.Rows)
                {
                    // The counter goes up before the row filter, so skipped rows still use up a
                    // line number. The third grid row always gets LineCount 30, even when rows one
                    // and two were skipped.
                    lineCnt++;
                    // A row qualifies when its group in cell 4 is not 12, 13 or 15, cell 17 is
                    // non-null and 0, cell 16 is non-null and not 1, and BlankLine is false.
                    if (((CommonMotions.cnvInt(row.Cells[4].Value) != 12) && (CommonMotions.cnvInt(row.Cells[4].Value) != 13)) && ((CommonMotions.cnvInt(row.Cells[4].Value) != 15) && !CommonMotions.chkObjectIsNull(row.Cells[0x11].Value)) && (((CommonMotions.cnvInt(row.Cells[0x11].Value) == 0) && !CommonMotions.chkObjectIsNull(row.Cells[0x10].Value)) && ((CommonMotions.cnvInt(row.Cells[0x10].Value) != 1) && !this.BlankLine(row.Index))))
                    {
                        for (int i = 30; i < num6; i++)
                        {
                            if (CommonMotions.cnvInt(row.Cells[i].Value) != 0)
                            {
                                // The line count passed here is already multiplied by ten.
                                // SetRowToSQL stores it unchanged.
                                this.SetRowToSQL(row, lineCnt * 10, i, ref newList);
                            }
                        }
                    }
                }
                // The old rows were already deleted above, so a grid with no nonzero monthly
                // amounts leaves the construction with no execution records.
                if (newList.Count < 1)
                {
                    return true;
                }
                if (!ExcuteDB.InsertAction(newList, false))
                {
                    MessageBox.Show("工事詳細台帳実行データ：追加登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                return false;
            }
        }

        private void CreateInsertRowData(DataGridViewRow wrkRow, int RowLineCnt, ref List<ConstructionLedgerDetail> NewList)
        {
            try
            {
                // index is the last column, which holds the payment burden. num2 is the first
                // column after the monthly range, and it supplies the execution amount for groups
                // 14 and 15.
                int index = this.dgvAllDisplay.ColumnCount - 1;
                int num2 = this.dgvAllDisplay.ColumnCount - 4;
                ConstructionLedgerDetail item = new ConstructionLedgerDetail();
                item.ConstructionCode = this.m_ConstructionCode;
                int num3 = item.GroupCount = CommonMotions.cnvInt(wrkRow.Cells[4].Value);
                item.LineCount = RowLineCnt * 10;
                item.ComponentCode = CommonMotions.cnvInt(wrkRow.Cells[5].Value);
                item.ItemCode = CommonMotions.cnvInt(wrkRow.Cells[6].Value);
                item.FirstString = CommonMotions.cnvString(wrkRow.Cells[7].Value);
                item.SecondString = CommonMotions.cnvString(wrkRow.Cells[8].Value);
                item.CompanyType = CommonMotions.cnvInt(wrkRow.Cells[9].Value);
                item.CompanyCode = CommonMotions.cnvInt(wrkRow.Cells[10].Value);
                item.CompanyName = CommonMotions.cnvString(wrkRow.Cells[11].Value);
                item.EstimatePrice = CommonMotions.cnvDouble(wrkRow.Cells[12].Value);
                // For example, a group 14 row with 46 columns takes its execution amount from
                // column 42 instead of cell 13.
                if ((num3 == 14) || (num3 == 15))
                {
                    item.ExecutionAmount = CommonMotions.cnvDouble(wrkRow.Cells[num2].Value);
                }
                else
                {
                    item.ExecutionAmount = CommonMotions.cnvDouble(wrkRow.Cells[13].Value);
                }
                item.AmountConfigRate = CommonMotions.cnvDouble(wrkRow.Cells[14].Value);
                // Group 1 rows always store a zero payment burden, whatever the last column shows.
                if (num3 == 1)
                {
                    item.PaymentBurden = 0.0;
                }
                else
                {
                    item.PaymentBurden = CommonMotions.cnvDouble(wrkRow.Cells[index].Value);
                }
                // Only a cell 2 value of exactly "*" sets FixDataFlg to 1. Empty text or any other
                // text gives 0.
                if (CommonMotions.cnvString(wrkRow.Cells[2].Value).Equals("*"))
                {
                    item.FixDataFlg = 1;
                }
                else
                {
                    item.FixDataFlg = 0;
                }
                item.IndependentFlg = CommonMotions.cnvInt(wrkRow.Cells[0x13].Value);
                item.FluctuationFlg = CommonMotions.cnvInt(wrkRow.Cells[0x15].Value);
                // Groups 9, 10 and 11 take the salary flag, days and operating flag from cells 22
                // to 24. They also overwrite the SecondString read from cell 8 with an empty
                // string. All other groups store zeros for the three salary fields.
                if (((num3 == 9) || (num3 == 11)) || (num3 == 10))
                {
                    item.SalaryFlg = CommonMotions.cnvInt(wrkRow.Cells[0x16].Value);
                    item.SalaryDays = CommonMotions.cnvInt(wrkRow.Cells[0x17].Value);
                    item.OperatingFlg = CommonMotions.cnvInt(wrkRow.Cells[0x18].Value);
                    item.SecondString = string.Empty;
                }
                else
                {
                    item.SalaryFlg = 0;
                    item.SalaryDays = 0;
                    item.OperatingFlg = 0;
                }
                item.SourceCode = CommonMotions.cnvInt(wrkRow.Cells[0x19].Value);
                item.JoinTitleFlg = CommonMotions.cnvInt(wrkRow.Cells[0x1a].Value);
                item.SalaryOnRegist = CommonMotions.cnvDouble(wrkRow.Cells[0x1b].Value);
                item.PurchaseOrderFlg = CommonMotions.cnvInt(wrkRow.Cells[0x1c].Value);
                item.DetailCount = CommonMotions.cnvInt(wrkRow.Cells[0x1d].Value);
                item.InvalidLine = 0;
                // Cell 1 is read as a boolean, and true marks the line as invalid.
                if (CommonMotions.cnvBool(wrkRow.Cells[1].Value))
                {
                    item.InvalidLine = 1;
                }
                // The item is added only after every field is set. If an exception occurs earlier,
                // it is logged and NewList stays unchanged.
                NewList.Add(item);
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }

        /// <summary>
        /// Deletes all ledger data for the displayed construction after two Yes/No confirmations.
        /// It opens three connections, each with its own transaction, and deletes the header, the
        /// detail rows and the execution rows in that order. It commits only after all three
        /// deletes succeed, and then clears the unsaved-changes flag.
        /// </summary>
        private bool DataRemoveProcess()
        {
            IOConstructionLedger ioDB = new IOConstructionLedger();
            IOConstructionLedgerDetail detialDB = new IOConstructionLedgerDetail();
            IOConstructionLedgerExcute excuteDB = new IOConstructionLedgerExcute();
            try
            {
                // Answering anything but Yes to either prompt returns false before any connection
                // is opened.
                if (MessageBox.Show("表示中のデータを削除します。", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes)
                {
                    return false;
                }
                if (MessageBox.Show("「はい(Y)」を選択すると表示中の詳細台帳データは削除されます！！\n本当によろしいでしょうか？", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes)
                {
                    return false;
                }
                ioDB.connect();
                ioDB.beginTran();
                detialDB.connect();
                detialDB.beginTran();
                excuteDB.connect();
                excuteDB.beginTran();
                // When a stage fails, rollback runs on the connections used up to that stage and
                // the method returns false without committing anything.
                if (!this.ConstructionLedgerDelete(ioDB))
                {
                    ioDB.rollback();
                    return false;
                }
                if (!this.ConstructionLedgerDetailDelete(detialDB))
                {
                    ioDB.rollback();
                    detialDB.rollback();
                    return false;
                }
                if (!this.ConstructionLedgerExcutelDelete(excuteDB))
                {
                    ioDB.rollback();
                    detialDB.rollback();
                    excuteDB.rollback();
                    return false;
                }
                // The three commits run one after another on separate connections, and each commit
                // covers only its own table's deletes.
                ioDB.commit();
                detialDB.commit();
                excuteDB.commit();
                // Clearing m_bChengeAns marks the form as having no unsaved edits once the data is
                // gone.
                this.m_bChengeAns = false;
                return true;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                return false;
            }
            finally
            {
                // The finally block closes all three connection objects on every path, including a
                // refused confirmation or an exception.
                ioDB.close();
                ioDB = null;
                detialDB.close();
                detialDB = null;
                excuteDB.close();
                excuteDB = null;
            }
        }

        /// <summary>
        /// Checks the editable cells of every row before saving. A row is checked when cells 16 and
        /// 17 are both non-null and 0 and BlankLine is false. Text cells 7, 8 and 11 are checked
        /// against s_InputStringMax1. Amount cells 12 and 13 and the monthly cells must be numeric
        /// and lie within ±s_InputDoubleMax1. Failing cells are coloured. Any failure shows one
        /// message and returns false.
        /// </summary>
        private bool DispFeildCheck()
        {
            bool flag = true;
            bool flag2 = true;
            int firstDisplayedScrollingRowIndex = 0;
            try
            {
                DataGridViewEX dgvDsp = this.dgvAllDisplay;
                foreach (DataGridViewRow row in this.dgvAllDisplay.Rows)
                {
                    // Unlike the entry loop, this filter requires cell 16 to equal 0 and does not
                    // exclude any group in cell 4.
                    if (((!CommonMotions.chkObjectIsNull(row.Cells[0x11].Value) && (CommonMotions.cnvInt(row.Cells[0x11].Value) == 0)) && (!CommonMotions.chkObjectIsNull(row.Cells[0x10].Value) && (CommonMotions.cnvInt(row.Cells[0x10].Value) == 0))) && !this.BlankLine(row.Index))
                    {
                        DataGridViewTextBoxCell cell = null;
                        cell = (DataGridViewTextBoxCell) row.Cells[7];
                        // Each text cell follows the same steps: test the length, colour the cell
                        // with chgBackColor, reset the row colour if it passes, and record the row
                        // index if it fails.
                        flag2 = CommonMotions.chkStringLength(CommonMotions.cnvString(cell.Value), s_InputStringMax1, false);
                        CommonMotions.chgBackColor(cell, flag2, false);
                        if (flag2)
                        {
                            this.DefaultRowChangeColor(cell.RowIndex);
                        }
                        if (!flag2)
                        {
                            firstDisplayedScrollingRowIndex = row.Index;
                        }
                        // The bitwise AND keeps checking every remaining cell after a failure, so
                        // all bad cells get coloured in one pass.
                        flag &= flag2;
                        cell = (DataGridViewTextBoxCell) row.Cells[8];
                        flag2 = CommonMotions.chkStringLength(CommonMotions.cnvString(cell.Value), s_InputStringMax1, false);
                        CommonMotions.chgBackColor(cell, flag2, false);
                        if (flag2)
                        {
                            this.DefaultRowChangeColor(cell.RowIndex);
                        }
                        if (!flag2)
                        {
                            firstDisplayedScrollingRowIndex = row.Index;
                        }
                        flag &= flag2;
                        cell = (DataGridViewTextBoxCell) row.Cells[11];
                        flag2 = CommonMotions.chkStringLength(CommonMotions.cnvString(cell.Value), s_InputStringMax1, false);
                        CommonMotions.chgBackColor(cell, flag2, false);
                        if (flag2)
                        {
                            this.DefaultRowChangeColor(cell.RowIndex);
                        }
                        if (!flag2)
                        {
                            firstDisplayedScrollingRowIndex = row.Index;
                        }
                        flag &= flag2;
                        // chkNumeric writes the parsed value into compareMax, and the range test
                        // below reads it back. The same variable is reused for every cell.
                        double compareMax = 0.0;
                        for (int i = 12; i <= 13; i++)
                        {
                            flag2 = true;
                            // Null or empty amount cells are skipped and count as valid, so blank
                            // amounts are accepted.
                            if (!CommonMotions.chkObjectIsNull(row.Cells[i].Value) && (row.Cells[i].Value.ToString().Length != 0))
                            {
                                cell = (DataGridViewTextBoxCell) row.Cells[i];
                                flag2 = CommonMotions.chkNumeric(cell.Value, ref compareMax, false);
                                // The range is symmetric. If s_InputDoubleMax1 were 1000, then
                                // -1000 and 1000 would pass and 1000.5 would fail, even though it
                                // is numeric.
                                if ((compareMax < -s_InputDoubleMax1) || (s_InputDoubleMax1 < compareMax))
                                {
                                    flag2 = false;
                                }
                                if (flag2)
                                {
                                    this.DefaultRowChangeColor(cell.RowIndex);
                                }
                                else
                                {
                                    CommonMotions.chgBackColor(cell, flag2, false);
                                    firstDisplayedScrollingRowIndex = row.Index;
                                }
                                flag &= flag2;
                            }
                        }
                        // This is the same monthly column range that the execution rebuild reads,
                        // so every value that gets saved has been checked here first.
                        int num3 = dgvDsp.ColumnCount - 4;
                        for (int j = 30; j < num3; j++)
                        {
                            flag2 = true;
                            if (!CommonMotions.chkObjectIsNull(row.Cells[j].Value) && (row.Cells[j].Value.ToString().Length != 0))
                            {
                                cell = (DataGridViewTextBoxCell) row.Cells[j];
                                flag2 = CommonMotions.chkNumeric(cell.Value, ref compareMax, false);
                                if ((compareMax < -s_InputDoubleMax1) || (s_InputDoubleMax1 < compareMax))
                                {
                                    flag2 = false;
                                }
                                if (flag2)
                                {
                                    this.DefaultRowChangeColor(cell.RowIndex);
                                }
                                else
                                {
                                    CommonMotions.chgBackColor(cell, flag2, false);
                                    firstDisplayedScrollingRowIndex = row.Index;
                                }
                                flag &= flag2;
                            }
                        }
                    }
                }
                // The message appears only once, after every row has been checked and coloured.
                if (!flag)
                {
                    MessageBox.Show("入力エラーがあります、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // The scroll index changes only when a cell fails, so on success it is still 0 and
                // the grid scrolls to the top.
                this.dgvAllDisplay.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
                return true;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Reloads the ledger without showing it, then saves it through DataEntryProcess(false).
        /// The steps run in this order: settings, display objects, clearing the display, base info,
        /// header, rows, save. Any step that returns false stops the chain and returns false.
        /// </summary>
        private bool NonDspLedgerRecalculate()
        {
            try
            {
                this.InitSettingLoad();
                this.SetDisplayObject();
                this.ClearDisplay();
                if (!this.GetBaseInfoData())
                {
                    return false;
                }
                if (!this.DispHeader())
                {
                    return false;
                }
                // The rows are cleared before InitDispData fills the grid, so the reloaded rows do
                // not pile up after the old ones.
                this.dgvAllDisplay.Rows.Clear();
                if (!this.InitDispData())
                {
                    return false;
                }
                if (!this.DataEntryProcess(false))
                {
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Saves the current grid through DataEntryProcess(false) without reloading. An exception
        /// is logged and returns false.
        /// </summary>
        private bool NonDspLedgerSave()
        {
            try
            {
                return this.DataEntryProcess(false);
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Opens the order value dialog, prefilled with the construction code, the amount in label
        /// 7, and an edit flag from CheckLeaderOrUser. On OK it writes the new amount back to label
        /// 7 and recalculates every row. Group 1 rows go through ReCalculateExpensess and all other
        /// rows through RowReCalculate on column 13. It then marks the form as changed.
        /// </summary>
        private void OpenOrderPriceChangeWindow()
        {
            FrmValueOfOrderDiag diag = new FrmValueOfOrderDiag();
            try
            {
                diag.ConstructionCode = this.m_ConstructionCode;
                diag.EditFalg = this.CheckLeaderOrUser();
                int num = CommonMotions.cnvInt(this.m_DspLabelCtrl[7].Text);
                diag.OrdersDecisionPrice = CommonMotions.cnvInt(num);
                diag.ShowDialog();
                if (diag.EndButton == DialogResult.OK)
                {
                    int ordersDecisionPrice = diag.OrdersDecisionPrice;
                    // The label is written with a backslash prefix and thousands separators. For
                    // example, 1234567 is shown as \1,234,567.
                    this.m_DspLabelCtrl[7].Text = @"\" + ordersDecisionPrice.ToString("#,0");
                    foreach (DataGridViewRow row in this.dgvAllDisplay.Rows)
                    {
                        if (CommonMotions.cnvInt(row.Cells[4].Value) == 1)
                        {
                            this.ReCalculateExpensess(row);
                        }
                        else
                        {
                            // Rows are recalculated in grid order, one call per row.
                            this.RowReCalculate(row, row.Index, 13);
                        }
                    }
                    this.m_bChengeAns = true;
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
            finally
            {
                // The dialog is disposed on every path, including when it is cancelled and when an
                // exception occurs.
                diag.Dispose();
                diag = null;
            }
        }

        /// <summary>
        /// This method has the FormClosed handler signature. It rebuilds the grid through
        /// InitDispData and then puts back the previous first visible row. If the rebuilt grid has
        /// too few rows for that index, the assignment throws and the catch logs it.
        /// </summary>
        private void ReLoadLedgerData(object sender, FormClosedEventArgs e)
        {
            try
            {
                int firstDisplayedScrollingRowIndex = this.dgvAllDisplay.FirstDisplayedScrollingRowIndex;
                this.dgvAllDisplay.Rows.Clear();
                this.InitDispData();
                this.dgvAllDisplay.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }

        /// <summary>
        /// bEditable true allows editing. The default false gives a read-only view with the edit
        /// buttons hidden and both panels disabled.
        /// </summary>
        private void SeeModeLock(bool bEditable = false)
        {
            try
            {
                // The grid's ReadOnly is the inverse of the flag, while the buttons and panels
                // follow the flag directly, so one call switches the whole edit surface either
                // way.
                this.dgvAllDisplay.ReadOnly = !bEditable;
                this.btnDataEntry.Visible = bEditable;
                this.btnLineAdd.Visible = bEditable;
                this.btnLineDel.Visible = bEditable;
                this.btnComplate.Visible = bEditable;
                this.btnDispUp.Visible = bEditable;
                this.btnDispDown.Visible = bEditable;
                this.btnReLoadData.Visible = bEditable;
                this.pnlGroup1.Enabled = bEditable;
                this.pnlGroup2.Enabled = bEditable;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }

        /// <summary>
        /// Fills the title and responsible person of a budget detail record for one group. When the
        /// record has no company code, groups 9, 10 and 11 take their department and person codes
        /// from m_ConstructionBaseInfo. If a person code is then set and found in the person
        /// master, the title gets the person's seal name appended and the department comes from the
        /// master.
        /// </summary>
        private void SetFirstStringName(int GroupNo, ref ConstructionBudgetDetail DetailRec)
        {
            IOMPersonInCharge charge = new IOMPersonInCharge();
            try
            {
                // s_GroupTitle is indexed by the group number. A group outside the table throws
                // before anything is assigned, and the exception is logged.
                DetailRec.FirstString = s_GroupTitle[GroupNo];
                if (DetailRec.CompanyCode == 0)
                {
                    switch (GroupNo)
                    {
                        case 9:
                            DetailRec.ComponentCode = this.m_ConstructionBaseInfo.ConstrInstrDepCode;
                            DetailRec.CompanyCode = this.m_ConstructionBaseInfo.ConstructionInstructor;
                            break;

                        case 10:
                            DetailRec.ComponentCode = this.m_ConstructionBaseInfo.ConstrSubDepCode;
                            DetailRec.CompanyCode = this.m_ConstructionBaseInfo.ConstrSubPersonCode;
                            break;

                        case 11:
                            DetailRec.ComponentCode = this.m_ConstructionBaseInfo.ConstrDepCode;
                            DetailRec.CompanyCode = this.m_ConstructionBaseInfo.ConstructionPersonCode;
                            break;
                    }
                }
                // CompanyType is set to 2 for every group, even when no person code is found.
                DetailRec.CompanyType = 2;
                if (DetailRec.CompanyCode != 0)
                {
                    string primaryKey = charge.CreatePrimarykeyString(DetailRec.CompanyCode);
                    PersonInChargeMaster master = new PersonInChargeMaster();
                    // If the master lookup fails, FirstString stays as the plain group title and
                    // the department from the base info is kept.
                    if (charge.SelectAction(primaryKey, ref master, true))
                    {
                        DetailRec.FirstString = string.Format("{0}【{1}氏】", s_GroupTitle[GroupNo], master.SealPrintName);
                        DetailRec.ComponentCode = master.DepartmentCode;
                    }
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
            finally
            {
                // The person-master connection object is closed on every path.
                charge.close();
                charge = null;
            }
        }

        /// <summary>
        /// Marks over-payment in one row. It compares column ColumnCount-3 and writes the result
        /// into ColumnCount-2. For example, with 46 columns, a value of -5000 in column 43 and
        /// 12000 in cell 13 turns column 43 red and copies -5000 into column 44, also in red. A
        /// negative cell 13, or a non-negative column 43, leaves "0" in black in column 44.
        /// </summary>
        private void SetOverPayment(int RowCnt)
        {
            try
            {
                DataGridViewEX dgvDsp = this.dgvAllDisplay;
                int index = dgvDsp.ColumnCount - 3;
                int num2 = dgvDsp.ColumnCount - 2;
                DataGridViewRow row = dgvDsp.Rows[RowCnt];
                if (CommonMotions.cnvInt(row.Cells[index].Value) < 0)
                {
                    row.Cells[index].Style.ForeColor = Color.Red;
                    // The test > -1 means a cell 13 value of zero or more, so a zero execution
                    // amount still carries the negative value across.
                    if (CommonMotions.cnvInt(row.Cells[13].Value) > -1)
                    {
                        row.Cells[num2].Style.ForeColor = Color.Red;
                        row.Cells[num2].Value = row.Cells[index].Value;
                    }
                    else
                    {
                        row.Cells[num2].Style.ForeColor = Color.Black;
                        row.Cells[num2].Value = "0";
                    }
                }
                else
                {
                    row.Cells[index].Style.ForeColor = Color.Black;
                    row.Cells[num2].Style.ForeColor = Color.Black;
                    row.Cells[num2].Value = "0";
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }

        /// <summary>
        /// Copies the salary flag, days and operating flag from cells 22 to 24 into the record.
        /// Unlike CreateInsertRowData, it does this whatever the group.
        /// </summary>
        private void SetPaymentData(DataGridViewRow wrkRow, ref ConstructionLedgerDetail DataRec)
        {
            try
            {
                DataRec.SalaryFlg = CommonMotions.cnvInt(wrkRow.Cells[0x16].Value);
                DataRec.SalaryDays = CommonMotions.cnvInt(wrkRow.Cells[0x17].Value);
                DataRec.OperatingFlg = CommonMotions.cnvInt(wrkRow.Cells[0x18].Value);
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }

        /// <summary>
        /// Builds one execution record for one monthly cell and appends it. It records the group
        /// from cell 4, the given line count unchanged, the column index and the cell amount.
        /// TargetMonth comes from the column header. An exception is logged and adds nothing.
        /// </summary>
        private void SetRowToSQL(DataGridViewRow wrkRow, int RowLineCnt, int ColCnt, ref List<ConstructionLedgerExcute> NewList)
        {
            try
            {
                ConstructionLedgerExcute item = new ConstructionLedgerExcute();
                item.ConstructionCode = this.m_ConstructionCode;
                item.GroupCount = CommonMotions.cnvInt(wrkRow.Cells[4].Value);
                item.LineCount = RowLineCnt;
                item.ColumnCount = ColCnt;
                item.PaymentAmount = CommonMotions.cnvDouble(wrkRow.Cells[ColCnt].Value);
                // The year and month markers in the header become slashes, and "01" is appended. A
                // header shaped like YYYY年M月 becomes YYYY/M/01, which cnvDate turns into the first
                // day of that month.
                string s = CommonMotions.cnvString(this.dgvAllDisplay.Columns[ColCnt].HeaderCell.Value).Replace("年", "/").Replace("月", "/");
                s = s + "01";
                item.TargetMonth = CommonMotions.cnvDate(s);
                NewList.Add(item);
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
        }

        /// <summary>
        /// Opens the subcontractor picker for this construction with StartupSource 13. On OK it
        /// writes the chosen type, code and name into cells 9, 10 and 11 of the current row, which
        /// are the cells CreateInsertRowData reads as CompanyType, CompanyCode and CompanyName. It
        /// then marks the form as changed.
        /// </summary>
        private void ShowSubConstructorDiag()
        {
            FrmSubContractorDiag diag = new FrmSubContractorDiag();
            try
            {
                DataGridViewEX dgvDsp = this.dgvAllDisplay;
                diag.ConstructionCode = this.m_ConstructionCode;
                diag.StartupSource = 13;
                diag.ShowDialog();
                if (diag.EndButton == DialogResult.OK)
                {
                    SubContractorMaster selectData = diag.SelectData;
                    // If the grid has no current row, these writes throw and the catch logs the
                    // error, so none of the three cells is changed.
                    dgvDsp.CurrentRow.Cells[9].Value = diag.DataType;
                    dgvDsp.CurrentRow.Cells[10].Value = selectData.CompanyCode;
                    dgvDsp.CurrentRow.Cells[11].Value = selectData.CompanyName;
                    this.m_bChengeAns = true;
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exception.Message);
            }
            finally
            {
                // The dialog is disposed on every path, including after a cancel.
                diag.Dispose();
                diag = null;
            }
        }
    }
}
