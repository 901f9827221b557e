/*
 * Removes data rows from the grouped grid dgvData, where rows with a nonzero column 5 are group
 * title rows and rows with 0 are data rows, grouped by company or by construction code depending
 * on rdbCompany and rdbProject. RemoveCompany and RemoveProject both start with
 * ExceRemoveConfirmation, which highlights the target rows; on Cancel it restores them and
 * repaints their approval cells through ResetApprovalListColor. A removal is refused while the
 * target rows hold a positive amount total. Otherwise rows in state Added are taken out, the rest
 * are marked Deleted in column 3, set to 0 in column 4 and hidden, and title rows left without
 * data are dropped. CheckDataDelete later reads those Deleted rows and compares stored UpdateDate
 * values with column 2 of modified rows, while GetDispRowCount, CreateEntryErrorMsg and
 * SetGroupingNameReset supply row counts, error texts and title-row names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using log4net;
using ProcessManagement.Common;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmReqSumList : Form
    {
        /// <summary>
        /// Returns true only when a stored detail line that matches a grid row still pending as
        /// modified has an UpdateDate different from the one held in column 2 of that row. Only
        /// groups that hold at least one row marked Deleted are checked. A false result can also
        /// mean nothing was checked. A failed check also returns false but sets bError, so the
        /// caller must test bError before saving goes on.
        /// </summary>
        private bool CheckDataDelete(IOBillingDataDetail IoBdD, ref List<BillingDataDetail> BdDList, ref bool bError)
        {
            try
            {
                bool bChange = false;

                DataGridViewEX grid = dgvData;
                // Deleted data rows (column 5 is 0) are grouped by company code in column 11 and
                // sequence number in column 7, so each stored record is read once per group; the
                // query is deferred and walks the grid again at each ToArray call.
                var DelRows = from c in grid.Rows.Cast<DataGridViewRow>()
                                where CommonMotions.cnvInt(c.Cells[5].Value) == 0
                                      && cnvRowState(c.Cells[3].Value) == DataRowState.Deleted
                                group c by new
                                {
                                    CompanyCode = CommonMotions.cnvInt(c.Cells[11].Value),
                                    SeqNo = CommonMotions.cnvInt(c.Cells[7].Value)
                                };

                StringBuilder sbWheres = new StringBuilder();

                if (DelRows.ToArray().Count() == 0)
                    return false;

                foreach (var dataGroup in DelRows.ToArray())
                {
                    sbWheres.Clear();
                    // Values are formatted straight into the text; for company 12 and SeqNo 3 the
                    // clause reads Where CompanyCode = 12 and TargetDate = (m_SelTargetDate as
                    // text) and SeqNo = 3, followed by the order by part.
                    sbWheres.AppendFormat(" Where CompanyCode = {0}", dataGroup.Key.CompanyCode);
                    sbWheres.AppendFormat(" and TargetDate = {0}", m_SelTargetDate);
                    sbWheres.AppendFormat(" and SeqNo = {0}", dataGroup.Key.SeqNo);
                    sbWheres.Append(" order by CompanyCode, SeqNo, LineCount");
                    // BdDList is cleared before each read, so when the method returns it holds
                    // only the lines of the last group read, not those of every group.
                    BdDList.Clear();
                    // A failed read ends the whole check at once: the message is shown, bError is
                    // set and the remaining groups are not read.
                    if (!IoBdD.SelectAction(sbWheres.ToString(), ref BdDList, false))
                    {
                        MessageBox.Show("登録確認に失敗しました。",
                                    "登録エラー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                        bError = true;
                        return false;
                    }

                    if (BdDList.Count != 0)
                    {

                        foreach (BillingDataDetail listRow in BdDList)
                        {
                            // Each stored line is matched to Modified data rows by company code
                            // (column 11), SeqNo (column 7) and line count (column 8); when
                            // several rows match, only the first is compared.
                            DataGridViewRow[] rows = (from c in grid.Rows.Cast<DataGridViewRow>()
                                                      where CommonMotions.cnvInt(c.Cells[5].Value) == 0
                                                           && cnvRowState(c.Cells[3].Value) == DataRowState.Modified
                                                           && CommonMotions.cnvInt(c.Cells[11].Value) == listRow.CompanyCode
                                                           && CommonMotions.cnvInt(c.Cells[7].Value) == listRow.SeqNo
                                                           && CommonMotions.cnvInt(c.Cells[8].Value) == listRow.LineCount
                                                      select c).ToArray();

                            if (rows.Count() != 0)
                            {
                                DateTime dDate = CommonMotions.cnvDate(rows[0].Cells[2].Value);
                                // DateTime equality is exact, so any difference between the stored
                                // value and the grid value, however small, counts as a change.
                                if (listRow.UpdateDate != dDate)
                                {
                                    MessageBox.Show("他のユーザーによって更新されています。データを再表示して下さい。",
                                        "登録エラー",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                                    bChange = true;
                                    // break leaves only this group's line loop; the outer loop
                                    // still reads the remaining groups, and a changed line in a
                                    // later group shows the message again.
                                    break;
                                }
                            }
                        }
                    }
                }

                return bChange;

            }
            catch (Exception ex)
            {
                // Any exception is logged and reported through bError with a false result.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                bError = true;
                return false;
            }

        }

        /// <summary>
        /// Handles a cell double-click; a negative RowIndex is a click on the column header, which
        /// is ignored.
        /// </summary>
        private void GridDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // 行のダブルクリックで手入力請求書の入力一覧を開く（開いている間は開き直さない）
            if (e.RowIndex < 0 || m_FrmWebInput != null) return;
            DspInputBillingdata();
        }
        /// <summary>
        /// データ削除確認
        /// </summary>
        /// <returns>削除実行の有無 true:実行 false:中止</returns>
        private bool ExceRemoveConfirmation(ExceRemDataDef SelExec)
        {
            try
            {
                DataGridViewEX grid = dgvData;
                DataGridViewRow currentRow = grid.CurrentRow;

                // A group title row (column 5 not 0) is turned away before anything is
                // highlighted; a null CurrentRow throws here instead, and the catch also returns
                // false.
                if (CommonMotions.cnvInt(currentRow.Cells[5].Value) != 0)
                    return false;

                // One style array, sized to the column count and prepared by InitSavrGridRow, is
                // passed to every ChangeGridRow call below, both the highlighting pass and the
                // restoring pass on Cancel.
                GridCellStyleMember[] grdCellStyle = new GridCellStyleMember[grid.ColumnCount];
                CommonMotions.InitSavrGridRow(ref grdCellStyle);
                DataGridViewRow[] gridRows = null;
                // The rows depend on both the caller and the grouping option: SelCompany with
                // rdbCompany takes all data rows whose column 10 equals the current row's column
                // 11, SelProject without rdbCompany takes all data rows sharing column 13, and the
                // other two pairings take only the current row.
                if (SelExec == ExceRemDataDef.SelCompany)
                {
                    if (rdbCompany.Checked)
                    {
                        int SelData = CommonMotions.cnvInt(currentRow.Cells[11].Value);
                        gridRows = (from x in grid.Rows.Cast<DataGridViewRow>()
                                    where CommonMotions.cnvInt(x.Cells[10].Value) == SelData
                                          && CommonMotions.cnvInt(x.Cells[5].Value) == 0
                                    select x).ToArray();
                    }
                    else
                    {
                        gridRows = new DataGridViewRow[1];
                        gridRows[0] = currentRow;
                    }
                }
                else if (SelExec == ExceRemDataDef.SelProject)
                {
                    if (rdbCompany.Checked)
                    {
                        gridRows = new DataGridViewRow[1];
                        gridRows[0] = currentRow;
                    }
                    else
                    {
                        int SelData = CommonMotions.cnvInt(currentRow.Cells[13].Value);
                        gridRows = (from x in grid.Rows.Cast<DataGridViewRow>()
                                    where CommonMotions.cnvInt(x.Cells[13].Value) == SelData
                                          && CommonMotions.cnvInt(x.Cells[5].Value) == 0
                                    select x).ToArray();
                    }
                }

                // Any SelExec value other than the two tested leaves gridRows null, so this loop
                // throws and the catch returns false.
                foreach (DataGridViewRow currentLine in gridRows)
                {
                    CommonMotions.ChangeGridRow(grid, currentLine, ref grdCellStyle, true);
                }

                // On OK the rows stay highlighted and true lets the caller go on with the removal.
                if (MessageBox.Show("選択行が当月の支払いより削除されます。\r\n削除は登録後確定されます。",
                                "削除確認",
                                MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Warning
                ) == DialogResult.Cancel)
                {
                    foreach (DataGridViewRow currentLine in gridRows)
                    {
                        // On Cancel each row's styles are restored from the shared array and its
                        // approval cells are recoloured from their status values.
                        CommonMotions.ChangeGridRow(grid, currentLine, ref grdCellStyle, false);
                        ResetApprovalListColor(currentLine);
                    }

                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }

        }
        /// <summary>
        /// 選択リストの色ｶﾗｰ退避しなおす
        /// </summary>
        /// <param name="CurRow"></param>
        private void ResetApprovalListColor(DataGridViewRow CurRow)
        {
            try
            {
                int ApprovalStatus = 0;
                // Approval blocks start at column 42 and repeat every s_ShoninBlockCnt columns
                // while the start is at most 96; in a block the start cell holds the application
                // value, start+5 holds the status and its visibility, and start+1 is the cell that
                // gets coloured.
                for (int colIdx = 42; colIdx <= 96; colIdx += s_ShoninBlockCnt)
                {
                    ApprovalStatus = colIdx;
                    DataGridViewCell gridcol = CurRow.Cells[ApprovalStatus];
                    // 申請欄が空または0ならbreak
                    if (CommonMotions.cnvInt(gridcol.Value) < 1)
                        break;

                    // 表示フラグ
                    gridcol = CurRow.Cells[ApprovalStatus + 5];
                    // The scan stops at the first block that is empty or whose status cell is
                    // hidden; blocks after it keep whatever colours they had.
                    if (!gridcol.Visible)
                        break;

                    // 承認状態読込み
                    int ApprovalStatusData = CommonMotions.cnvInt(gridcol.Value);

                    // 色情報準備
                    gridcol = CurRow.Cells[ApprovalStatus + 1];

                    int nNo = 0;
                    // Every status value other than 2 falls to row 0 of ShoninColor.
                    if (ApprovalStatusData == 2)    //　状態が２(承認済)ならNo=1
                        nNo = 1;
                    else
                        nNo = 0;        //　それ以外

                    gridcol.Style.ForeColor = ShoninColor[nNo, 0];    // 前景色
                    gridcol.Style.BackColor = ShoninColor[nNo, 1];    // 背景色
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; cells already recoloured before the error keep their new
                // colours.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);

            }
        }

        /// <summary>
        /// データ削除
        /// </summary>
        private void RemoveCompany()
        {
            try
            {
                DataGridViewEX grid = dgvData;

                DataGridViewRow currentRow = grid.CurrentRow;

                // Confirmation returns false for a title row, a null current row or Cancel, and
                // the method then changes nothing.
                if (!ExceRemoveConfirmation(ExceRemDataDef.SelCompany))
                {
                    return;
                }

                int nCompanyCode = CommonMotions.cnvInt(currentRow.Cells[11].Value);
                int nConstrCode = CommonMotions.cnvInt(currentRow.Cells[13].Value);

                DataGridViewRow[] rows = null;
                // In company grouping every data row with the current row's company code in column
                // 11 is removed; in project grouping only the current data row is removed.
                if (rdbCompany.Checked)
                {
                    rows = (from x in grid.Rows.Cast<DataGridViewRow>()
                            where CommonMotions.cnvInt(x.Cells[11].Value) == nCompanyCode
                                  && CommonMotions.cnvInt(x.Cells[5].Value) == 0
                            select x).ToArray();
                }
                else
                {
                    if (CommonMotions.cnvInt(currentRow.Cells[5].Value) != 0)
                        return;

                    rows = new DataGridViewRow[1];
                    rows[0] = currentRow;
                }

                if (rows.Count() < 1)
                    return;

                //　工種の合計値を確認する
                long lCostSum = 0;
                // Columns 20 to 28, except 27, are summed over all target rows, and the removal is
                // refused only when that total is above zero.
                foreach (DataGridViewRow row in rows)
                {
                    var lstData = from x in row.Cells.Cast<DataGridViewCell>()
                                  where x.ColumnIndex >= 20
                                       && x.ColumnIndex < 29
                                       && x.ColumnIndex != 27
                                  select x;
                    foreach (DataGridViewCell cell in lstData)
                    {
                        lCostSum += CommonMotions.cnvLong(cell.Value);
                    }
                }
                if (lCostSum > 0)
                {
                    MessageBox.Show("金額が入力されているため、削除できません。",
                                    "データ確認",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return;

                }
                // The row after the current one is null when the current row is the last grid row.
                DataGridViewRow rowNext = currentRow.Index + 1 < grid.Rows.Count ? grid.Rows[currentRow.Index + 1] : null;
                // In project grouping, when the current row is the first data row under a title
                // (row 0, or preceded by a title row) and the next row is a data row, columns 9
                // and 15 are copied down so the row that becomes first in the block carries the
                // current row's values.
                if (rdbProject.Checked && rowNext != null)
                {
                    if (CommonMotions.cnvInt(rowNext.Cells[5].Value) == 0)
                    {
                        bool bAns = false;
                        if (currentRow.Index == 0)
                        {
                            bAns = true;
                        }
                        else
                        {
                            DataGridViewRow rowPre = grid.Rows[currentRow.Index - 1];
                            if (CommonMotions.cnvInt(rowPre.Cells[5].Value) != 0)
                                bAns = true;
                        }
                        if (bAns)
                        {
                            rowNext.Cells[9].Value = currentRow.Cells[9].Value;
                            rowNext.Cells[15].Value = currentRow.Cells[15].Value;
                        }
                    }
                }

                List<DataGridViewRow> rowRemList = new List<DataGridViewRow>();
                foreach (DataGridViewRow row in rows)
                {
                    // Rows still in state Added are collected and later taken out of the grid; any
                    // other row stays but is marked Deleted in column 3, gets 0 in column 4 and is
                    // hidden, which is what CheckDataDelete and GetDispRowCount look for.
                    if (cnvRowState(row.Cells[3].Value) == DataRowState.Added)
                    {
                        rowRemList.Add(row);
                    }
                    else
                    {
                        row.Cells[3].Value = DataRowState.Deleted;
                        row.Cells[4].Value = 0;
                        row.Visible = false;
                    }
                }

                foreach (DataGridViewRow row in rowRemList)
                {
                    grid.Rows.Remove(row);
                }

                // Title rows are dropped next: in company grouping every title row whose column 10
                // holds the company code, in project grouping those whose column 13 holds the
                // construction code, but only when no data row of that code still has 1 in column
                // 4.
                DataGridViewRow[] rowCons = null;
                if (rdbCompany.Checked)
                {
                    rowCons = (from x in grid.Rows.Cast<DataGridViewRow>()
                               where CommonMotions.cnvInt(x.Cells[10].Value) == nCompanyCode
                                     && CommonMotions.cnvInt(x.Cells[5].Value) != 0
                               select x).ToArray();
                }
                else
                {
                    int suu = (from x in grid.Rows.Cast<DataGridViewRow>()
                               where CommonMotions.cnvInt(x.Cells[13].Value) == nConstrCode
                                     && CommonMotions.cnvInt(x.Cells[4].Value) == 1
                                     && CommonMotions.cnvInt(x.Cells[5].Value) == 0
                               select x).ToArray().Count();
                    if (suu < 1 )
                    {
                        rowCons = (from x in grid.Rows.Cast<DataGridViewRow>()
                                   where CommonMotions.cnvInt(x.Cells[13].Value) == nConstrCode
                                         && CommonMotions.cnvInt(x.Cells[5].Value) != 0
                                   select x).ToArray();
                    }
                }
                if (rowCons != null)
                {
                    foreach (DataGridViewRow row in rowCons)
                    {
                        grid.Rows.Remove(row);
                    }
                }

                // Renumbering, the edit-button visibility and m_bChengeAns follow only a completed
                // removal; every early return above skips them.
                ResetNo();

                // 編集ボタンの可視制御
                DispEditButton();

                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        /// <summary>
        /// データ行削除
        /// </summary>
        private void RemoveProject()
        {
            try
            {
                DataGridViewEX grid = dgvData;
                // Unlike RemoveCompany, a null grid, a null current row and a title row are turned
                // away here before the confirmation is shown.
                if (grid == null)
                    return;
                DataGridViewRow currentRow = grid.CurrentRow;
                if (currentRow == null)
                    return;
                if (CommonMotions.cnvInt(currentRow.Cells[5].Value) != 0)
                    return;

                if (!ExceRemoveConfirmation(ExceRemDataDef.SelProject))
                {
                    return;
                }

                int nCompanyCode = CommonMotions.cnvInt(currentRow.Cells[11].Value);
                int nConstrCode = CommonMotions.cnvInt(currentRow.Cells[13].Value);

                DataGridViewRow[] rows = null;
                // The grouping options work the other way round from RemoveCompany: company
                // grouping removes only the current row, project grouping removes every data row
                // with the current construction code in column 13.
                if (rdbCompany.Checked)
                {
                    rows = new DataGridViewRow[1];
                    rows[0] = currentRow;
                }
                else
                {
                    rows = (from x in grid.Rows.Cast<DataGridViewRow>()
                            where CommonMotions.cnvInt(x.Cells[13].Value) == nConstrCode
                                  && CommonMotions.cnvInt(x.Cells[5].Value) == 0
                            select x).ToArray();
                }
                if (rows.Count() < 1)
                    return;

                //　工種の合計値を確認する
                long lCostSum = 0;
                // Same amount check as RemoveCompany: a positive total over columns 20 to 28,
                // except 27, blocks the removal.
                foreach (DataGridViewRow row in rows)
                {

                    var lstData = from x in row.Cells.Cast<DataGridViewCell>()
                                  where x.ColumnIndex >= 20
                                       && x.ColumnIndex < 29
                                       && x.ColumnIndex != 27
                                  select x;
                    foreach (DataGridViewCell cell in lstData)
                    {
                        lCostSum += CommonMotions.cnvLong(cell.Value);
                    }
                }
                if (lCostSum > 0)
                {
                    MessageBox.Show("金額が入力されているため、削除できません。",
                                    "データ確認",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return;
                }
                // Same read of the next row as in RemoveCompany.
                DataGridViewRow rowNext = currentRow.Index + 1 < grid.Rows.Count ? grid.Rows[currentRow.Index + 1] : null;
                // The values of the first data row are handed down in company grouping here,
                // copying columns 9 and 12 rather than 9 and 15.
                if (rdbCompany.Checked && rowNext != null)
                {
                    if (CommonMotions.cnvInt(rowNext.Cells[5].Value) == 0)
                    {
                        bool bAns = false;
                        if (currentRow.Index == 0)
                        {
                            bAns = true;
                        }
                        else
                        {
                            DataGridViewRow rowPre = grid.Rows[currentRow.Index - 1];
                            if (CommonMotions.cnvInt(rowPre.Cells[5].Value) != 0)
                                bAns = true;
                        }
                        if (bAns)
                        {
                            rowNext.Cells[9].Value = currentRow.Cells[9].Value;
                            rowNext.Cells[12].Value = currentRow.Cells[12].Value;
                        }
                    }
                }

                List<DataGridViewRow> rowRemList = new List<DataGridViewRow>();
                foreach (DataGridViewRow row in rows)
                {
                    // Added rows are removed and the others marked Deleted, set to 0 in column 4
                    // and hidden, exactly as in RemoveCompany.
                    if (cnvRowState(row.Cells[3].Value) == DataRowState.Added)
                    {
                        rowRemList.Add(row);
                    }
                    else
                    {
                        row.Cells[3].Value = DataRowState.Deleted;
                        row.Cells[4].Value = 0;
                        row.Visible = false;
                    }
                }

                foreach (DataGridViewRow row in rowRemList)
                {
                    grid.Rows.Remove(row);
                }

                DataGridViewRow[] rowCons = null;
                // In project grouping every data row of the code is gone, so its title rows
                // (column 13) are dropped at once; in company grouping the company's title rows
                // (column 10) go only when no data row with that code in column 11 still has 1 in
                // column 4.
                if (rdbProject.Checked)
                {
                    rowCons = (from x in grid.Rows.Cast<DataGridViewRow>()
                               where CommonMotions.cnvInt(x.Cells[13].Value) == nConstrCode
                                     && CommonMotions.cnvInt(x.Cells[5].Value) != 0
                               select x).ToArray();
                }
                else
                {
                    int suu = (from x in grid.Rows.Cast<DataGridViewRow>()
                              where CommonMotions.cnvInt(x.Cells[11].Value) == nCompanyCode
                                    && CommonMotions.cnvInt(x.Cells[4].Value) == 1
                                    && CommonMotions.cnvInt(x.Cells[5].Value) == 0
                              select x).ToArray().Count();
                    if (suu < 1 )
                    {
                        rowCons = (from x in grid.Rows.Cast<DataGridViewRow>()
                                   where CommonMotions.cnvInt(x.Cells[10].Value) == nCompanyCode
                                         && CommonMotions.cnvInt(x.Cells[5].Value) != 0
                                   select x).ToArray();
                    }
                }

                if (rowCons != null)
                {
                    foreach (DataGridViewRow row in rowCons)
                    {
                        grid.Rows.Remove(row);
                    }
                }

                ResetNo();

                // 編集ボタンの可視制御
                DispEditButton();

                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// グリッド表示件数を取得
        /// </summary>
        /// <returns></returns>
        private int GetDispRowCount()
        {
            try
            {
                DataGridViewEX grid = dgvData;

                // Counts every row, title or data, whose column 4 is 1; rows marked Deleted by the
                // remove methods hold 0 there and drop out. On any error the count is 0.
                var rows = (from x in grid.Rows.Cast<DataGridViewRow>()
                            where CommonMotions.cnvInt(x.Cells[4].Value) == 1
                            select x).Count();
                return rows;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return 0;
            }
        }
        /// <summary>処理エラーメッセージ取得</summary>
        /// <returns>string</returns>
        /// <param name="ErrorCode">int</param>
        /// <param name="TableName">string</param>
        /// <param name="ProcName">string</param>
        private string CreateEntryErrorMsg(int ErrorCode, string TableName, string ProcName = "")
        {
            try
            {
                string outMsg = string.Empty;
                // Codes 1 to 8 each pick a message that starts with TableName; ProcName is used
                // only by code 1, and any other code yields an empty string, the same result as an
                // exception.
                switch (ErrorCode)
                {
                    case 1:
                        outMsg = string.Format("{0}：{1}処理に失敗しました。", TableName, ProcName);
                        break;
                    case 2:
                        outMsg = string.Format("{0}：既にデータが存在します。", TableName);
                        break;
                    case 3:
                        outMsg = string.Format("{0}：更新データがありません。", TableName);
                        break;
                    case 4:
                        outMsg = string.Format("{0}：データ作成に失敗しました。", TableName);
                        break;
                    case 5:
                        outMsg = string.Format("{0}：データ更新に失敗しました。", TableName);
                        break;
                    case 6:
                        outMsg = string.Format("{0}：データ削除に失敗しました。", TableName);
                        break;
                    case 7:
                        outMsg = string.Format("{0}：他のユーザで編集中のため、処理できません。", TableName);
                        break;
                    case 8:
                        outMsg = string.Format("{0}：システムエラーが発生しました。", TableName);
                        break;
                }
                return outMsg;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// グループタイトルの発注者コードをユーザー名を、上書きする
        /// </summary>
        /// <param name="TargetRows"></param>
        private void SetGroupingNameReset(DataGridViewRow[] TargetRows)
        {
            try
            {
                int rescd = 0;
                int resnm = 0;
                // Company grouping pairs code column 11 with name column 12; project grouping
                // pairs column 13 with column 15.
                if (rdbCompany.Checked)
                {
                    rescd = 11;
                    resnm = 12;
                }
                else
                {
                    rescd = 13;
                    resnm = 15;
                }

                // Each data row in TargetRows supplies its code and name, and every title row in
                // TargetRows with the same code receives that name; when several data rows share a
                // code, the last one's name is the one left.
                var resRows = (from r in TargetRows.Cast<DataGridViewRow>()
                                where CommonMotions.cnvInt(r.Cells[5].Value) == 0
                                select r).ToArray();

                foreach (DataGridViewRow row in resRows)
                {
                    int wrkCode = CommonMotions.cnvInt(row.Cells[rescd].Value);
                    string wrkName = CommonMotions.cnvString(row.Cells[resnm].Value);

                    var setRows = (from r in TargetRows.Cast<DataGridViewRow>()
                                    where CommonMotions.cnvInt(r.Cells[rescd].Value) == wrkCode
                                    select r).ToArray();

                    // Select assigns the name as a side effect and runs only when ToList
                    // enumerates it; without ToList no cell would change.
                    setRows.Cast<DataGridViewRow>()
                           .Where(x => CommonMotions.cnvInt(x.Cells[5].Value) != 0)
                           .Select(x => x.Cells[resnm].Value = wrkName)
                           .ToList();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
    }
}
