/*
 * Supports the construction ledger form's grid editing and saving: deleting a row, moving a row up
 * or down, re-running a parent row's calculation, and writing the grid to the database. Each grid
 * operation reads the current row's cells by fixed index. Cell 4 holds the group, 16 the
 * completion flag, 18 the total flag, 19 the parent flag and 20 the linked child count. After a
 * row is removed, SetCostsRowCount must run so that m_CostsRowCount points at the shifted rows
 * again. DataEntryProcess opens four database accessors, each with its own transaction, and runs
 * the ledger, detail, execution and expenses writers in that order. It commits only when all four
 * succeed, and every method logs exceptions instead of letting them escape.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.DataModel;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 工事詳細台帳Form
    /// </summary>
    public partial class FrmConstructionLedger : Form
    {
        // 行削除
        private void DelLineData()
        {
            // Deletes or clears the current row, depending on its group and flags, and then
            // renumbers whatever the removal shifted. Any exception is logged, and the grid may
            // then be left partly renumbered. Only group 2 and groups 9 and 10 get past the first
            // switch; all other groups leave the grid untouched.
            try
            {
                //メソッド使用
                DataGridViewEX grd = dgvAllDisplay;

                // 表示用クラス取得
                DataGridViewRow dgvRow = grd.CurrentRow;
                // グループ
                int GroupCode = CommonMotions.cnvInt(dgvRow.Cells[4].Value);
                // 自動連動用フラグ
                int nhideLineFlg = CommonMotions.cnvInt(dgvRow.Cells[16].Value);
                // 行区分
                string strItmGubn = CommonMotions.cnvString(dgvRow.Cells[2].Value);

                switch (GroupCode)
                {
                    // Group 2 rows go straight on to the removal checks below.
                    case 2:

                        break;

                    // In groups 9 and 10, a row flagged complete is kept as it is.
                    case 9:
                    case 10:

                        // 完成より下は削除出来ない。
                        if (nhideLineFlg == 1) return;

                        // 明細行は削除出来ない。
                        if (strItmGubn.Equals("*"))
                        {
                            // A "*" row in group 9 or 10 is emptied in place rather than removed,
                            // so the row count and every stored row index stay valid. It still
                            // counts as a change.
                            GridRowClear(dgvRow);
                            m_bChengeAns = true;
                            return;
                        }
                        break;

                    default:
                        return;
                }

                // 自動連動行数
                int nChildLines = CommonMotions.cnvInt(dgvRow.Cells[20].Value);
 
                // 削除開始行・・・親行
                int nDelLine = dgvRow.Index;

                // 完成行は削除対象外
                if (CommonMotions.cnvInt(dgvRow.Cells[16].Value) == 1)
                {
                    // A completion row is never removed. Setting the index to 0 reuses the
                    // "nothing to delete" exit below.
                    nDelLine = 0;
                }

                // 合計行は削除対象外
                if (CommonMotions.cnvInt(dgvRow.Cells[18].Value) == 1)
                {
                    // A total row (cell 18 = 1) is protected in the same way.
                    nDelLine = 0;
                }

                // 削除対象無しの場合は戻る
                if (nDelLine == 0)
                {
                    // Index 0 doubles as the "no deletion" marker, so the grid's first row can
                    // never be removed by this method either.
                    return;
                }

                // 一行削除
                grd.Rows.RemoveAt(nDelLine);

                // 親行位置
                int nParentLine = 0;

                // 内訳・経費内の行削除の場合のみ
                if (nChildLines == 0)
                {
                    // 親行毎に機械計算行を再計算
                    int iStartRow = 0;
                    // Parent rows get numbers from "Group-1" upward in grid order. For example, in
                    // group 2 the first and second parent rows found become "2-1" and "2-2".
                    int nSubLine = 1;
                    // Holds the key of the most recent parent row. Child rows met before any
                    // parent is renumbered are passed this empty key.
                    string strNextKey = string.Empty;

                    switch (GroupCode)
                    {
                        case 2:

                            // For group 2, renumbering starts from the row index stored in
                            // m_CostsRowCount[1]. That index was taken before the removal, because
                            // SetCostsRowCount only runs further down.
                            iStartRow = m_CostsRowCount[1];
                            break;

                        case 9:
                        case 10:

                            // Groups 9 and 10 start renumbering from row 0.
                            break;

                        default:

                            for (int k = nDelLine; k > 0; k--)
                            {
                                if (CommonMotions.cnvInt(grd.Rows[k].Cells[16].Value) != 0)
                                {
                                    iStartRow = k;
                                    break;
                                }
                            }
                            break;
                            
                    }

                    // 削除後を再計算
                    for (int i = iStartRow; i < grd.RowCount; i++)
                    {
                        // The scan stops at the first total row, so only the block before it is
                        // renumbered.
                        if (CommonMotions.cnvInt(grd.Rows[i].Cells[18].Value) == 1)
                        {
                            break;
                        }

                        // 完成空白行を除外
                        if (CommonMotions.cnvInt(grd.Rows[i].Cells[26].Value) == 1)
                        {
                            // The scan also stops at a row whose cell 26 is 1.
                            break;
                        }

                        // 通常行の場合
                        if (CommonMotions.cnvInt(grd.Rows[i].Cells[19].Value) != 1)
                        {
                            // 行番号移動
                            SetDependentItemLineNo(nParentLine + 1, strNextKey);
                            // Each non-parent row passes the latest parent's position plus one and
                            // that parent's key to SetDependentItemLineNo. The call therefore
                            // repeats once for every child row under the same parent.
                            continue;
                        }
                        else
                        {
                            // 親行は行番号再設定
                            grd.Rows[i].Cells[0].Value = string.Format("{0}-{1}", GroupCode, nSubLine);
                            // The newly written number is read back and used as the key for the
                            // child rows that follow.
                            strNextKey = CommonMotions.cnvString(grd.Rows[i].Cells[0].Value);
                            nParentLine = i;
                            nSubLine++;
                        }
                    }
                }
                else
                {
                    // 親行探し
                    for (int i = nDelLine; i > 0; i--)
                    {
                        // After RemoveAt, nDelLine points at the row that followed the deleted
                        // one, so the walk upward starts there. It never tests row 0; if no parent
                        // flag is found, nParentLine stays 0.
                        if (CommonMotions.cnvInt(grd.Rows[i].Cells[19].Value) == 1)
                        {
                            nParentLine = i;
                            break;
                        }
                    }

                    // 行番キー取得
                    string strNextKeys = CommonMotions.cnvString(grd.Rows[nParentLine].Cells[0].Value).Trim();

                    // 移動後の行を再設定
                    SetDependentItemLineNo(nParentLine + 1, strNextKeys);

                }

                //再計算用設定
                SetCostsRowCount();

                // 行毎に色を変える。
                DefaultALLRowChangeColor();

                // データ変更あり
                m_bChengeAns = true;

                // 内訳・経費の行は削除ボタンを非表示
                btnLineDel.Visible = false;

                // 削除ボタン表示
                if (!CommonMotions.cnvString(grd.CurrentRow.Cells[2].Value).Equals("*"))
                {
                    if (CommonMotions.cnvInt(grd.CurrentRow.Cells[18].Value) == 1)
                    {
                        return;
                    }

                    btnLineDel.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the method name and message only. The caller gets no
                // signal that the delete failed.
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        // 親子行連動計算
        private void CalculateChildLine(int ParentLine)
        {
            //メソッド使用
            DataGridViewEX grd = dgvAllDisplay;

            // Moves the current cell to column 7 of the given parent row. It then calls the
            // CellValidated handler directly with matching arguments, so the recalculation runs as
            // if that cell had just been edited. An index outside the grid throws, and the
            // exception is logged.
            try
            {
                grd.CurrentCell = grd.Rows[ParentLine].Cells[7];
                dgvAllDisplay_CellValidated(dgvAllDisplay, new DataGridViewCellEventArgs(7, ParentLine));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        // 行アップ処理
        private void UpLineData()
        {
            // Swaps the current row with the one above it, but only for groups 2 and 4. Any other
            // group does nothing. The row colours are recomputed after a move.
            try
            {
                //メソッド使用
                DataGridViewEX grd = dgvAllDisplay;

                // 表示用クラス取得
                DataGridViewRow dgvRow = grd.CurrentRow;
                // グループ情報
                int GroupCode = CommonMotions.cnvInt(dgvRow.Cells[4].Value);

                // 移動開始行
                int nRowUpStart = 0;

                switch (GroupCode)
                {
                    case 2:
                    case 4:

                        // 自動連動行数
                        int nChildLineCnt = CommonMotions.cnvInt(dgvRow.Cells[20].Value);

                        // 選択行
                        nRowUpStart = dgvRow.Index;

                        // ひとつ上の行
                        DataGridViewRow UpRow = grd.Rows[grd.CurrentRow.Index - 1];

                        // 自動連動行
                        if (nChildLineCnt != 0 && CommonMotions.cnvInt(UpRow.Cells[19].Value) != 0)
                        {
                            // A row that has linked child rows cannot move above a row whose
                            // parent flag (cell 19) is nonzero.
                            return;
                        }

                        // 完成で移動させない
                        if (CommonMotions.cnvInt(dgvRow.Cells[16].Value) == 1)
                        {
                            // Completion rows are never moved.
                            nRowUpStart = 0;
                        }
                        
                        // 完成より上には移動させない
                        else if (CommonMotions.cnvInt(UpRow.Cells[16].Value) == 1)
                        {
                            // A row may not move above a completion row, so the completion row
                            // stays below the rows that sit above it.
                            nRowUpStart = 0;
                        }

                        if (nRowUpStart == 0)
                        {
                            // Index 0 also ends up here, so the top row can never move up.
                            return;
                        }

                        // 行アップ退避
                        dgvAllDisplay.GridRowUpAction(2, dgvAllDisplay.ColumnCount - 1);
                        
                        //　行毎の色設定
                        DefaultALLRowChangeColor();

                        break;


                    default:

                        break;

                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        // 行ダウン処理
        private void DownLineData()
        {
            // Mirrors UpLineData for moving a row down, with the same group 2 and group 4
            // restriction.
            try
            {
                //メソッド使用
                DataGridViewEX grd = dgvAllDisplay;

                // 表示用クラス取得
                DataGridViewRow dgvRow = grd.CurrentRow;
                // グループ情報
                int GroupCode = CommonMotions.cnvInt(dgvRow.Cells[4].Value);

                // 移動開始行
                int nRowUpStart = 0;

                switch (GroupCode)
                {
                    case 2:
                    case 4:

                        // 自動連動行数
                        int nChildLineCnt = CommonMotions.cnvInt(dgvRow.Cells[20].Value);

                        // 選択行
                        nRowUpStart = dgvRow.Index;

                        // ひとつ下の行
                        DataGridViewRow DownRow = grd.Rows[grd.CurrentRow.Index + 1];

                        // 自動連動行
                        if (nChildLineCnt != 0 && CommonMotions.cnvInt(DownRow.Cells[19].Value) != 0)
                        {
                            return;
                        }

                        // 完成で移動させない
                        if (CommonMotions.cnvInt(dgvRow.Cells[16].Value) == 1)
                        {
                            nRowUpStart = 0;
                        }

                        // 次行が合計が場合は移動不可
                        else if (CommonMotions.cnvInt(DownRow.Cells[4].Value) == 0)
                        {
                            // A row below whose group is 0 blocks the move. The check runs only
                            // when the current row is not a completion row.
                            nRowUpStart = 0;
                        }

                        if (nRowUpStart == 0)
                        {
                            // Because index 0 is the "no move" marker, the top row cannot be moved
                            // down either.
                            return;
                        }

                        // 行ダウン退避
                        dgvAllDisplay.GridRowDownAction(2, dgvAllDisplay.ColumnCount - 1);

                        //　行毎の色設定
                        DefaultALLRowChangeColor();

                        break;


                    default:

                        break;

                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 入力情報登録処理
        /// </summary>
        private bool DataEntryProcess(bool Display = true)
        {
            // The four accessors are created outside the try so that the finally block can close
            // each one, whatever path the method leaves by.
            ProcessManagement.DB.IOAccess.IOConstructionLedger IOLedger = new ProcessManagement.DB.IOAccess.IOConstructionLedger();
            ProcessManagement.DB.IOAccess.IOConstructionLedgerDetail IOLedgerDetail = new ProcessManagement.DB.IOAccess.IOConstructionLedgerDetail();
            ProcessManagement.DB.IOAccess.IOConstructionLedgerExcute IOLedgerExcute = new ProcessManagement.DB.IOAccess.IOConstructionLedgerExcute();
            ProcessManagement.DB.IOAccess.IOConstrLedgerExpenses IOLedgerExpenses = new ProcessManagement.DB.IOAccess.IOConstrLedgerExpenses();

            try
            {
                // DispFeildCheck runs first, so a failed check opens no connections and writes
                // nothing.
                if (!DispFeildCheck())
                {
                    return false;
                }

                // When Display is false the confirmation dialog is skipped, so a caller can save
                // without asking the user.
                if (Display)
                {
                    // 登録確認
                    if (MessageBox.Show("工事詳細台帳データを更新します、よろしいでしょうか？",
                        "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return false;
                    }
                }

                // 工事台帳登録
                IOLedger.connect();
                // Each accessor connects and begins its own transaction before any data is
                // written. The four transactions are committed separately at the end, one after
                // another.
                IOLedger.beginTran();

                // 工事台帳詳細登録
                IOLedgerDetail.connect();
                IOLedgerDetail.beginTran();

                // 工事台帳実行文登録
                IOLedgerExcute.connect();
                IOLedgerExcute.beginTran();

                // 工事台帳経費登録
                IOLedgerExpenses.connect();
                IOLedgerExpenses.beginTran();

                // 工事台帳データ登録
                if (!ConstructionLedgerDataEntry(IOLedger))
                {
                    // Each failure branch rolls back the ledger accessor and the accessors of the
                    // steps that ran before it, then returns false. The connections are still
                    // closed by the finally block.
                    IOLedger.rollback();
                    return false;
                }

                // 工事台帳詳細登録
                if (!ConstructionLedgerDetailEntry(IOLedgerDetail))
                {
                    IOLedger.rollback();
                    IOLedgerDetail.rollback();
                    return false;
                }

                // 工事台帳実行文データ登録
                if (!ConstructionLedgerExcuteEntry(IOLedgerExcute))
                {
                    IOLedger.rollback();
                    IOLedgerDetail.rollback();
                    IOLedgerExcute.rollback();

                    return false;
                }

                // 工事台帳経費登録
                if (!ConstrLedgerExpensesEntry(IOLedgerExpenses))
                {
                    IOLedger.rollback();
                    IOLedgerDetail.rollback();
                    IOLedgerExcute.rollback();
                    IOLedgerExpenses.rollback();

                    return false;
                }

                // The commits happen only after all four writers have returned true, in the same
                // order the writers ran.
                IOLedger.commit();
                IOLedgerDetail.commit();
                IOLedgerExcute.commit();
                IOLedgerExpenses.commit();

                // Clearing the change flag here means only a fully committed save marks the form
                // as unchanged.
                m_bChengeAns = false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
                // On an exception the method returns false without calling rollback itself.
                // Closing the connections in the finally block is the only cleanup on that path.
                return false;
            }
            finally
            {
                // 接続を解除
                IOLedger.close();
                IOLedger = null;

                IOLedgerDetail.close();
                IOLedgerDetail = null;

                IOLedgerExcute.close();
                IOLedgerExcute = null;

                IOLedgerExpenses.close();
                IOLedgerExpenses = null;
            }
        }

        /// <summary>
        /// 工事台帳登録処理
        /// </summary>
        private bool ConstructionLedgerDataEntry(ProcessManagement.DB.IOAccess.IOConstructionLedger LedgerDB)
        {
            // Builds one ConstructionLedger record from the form labels and from sums over the
            // grid, then inserts it or updates it by primary key. It returns false after showing a
            // message box when a database step fails.
            try
            {
                DataGridViewEX grd = dgvAllDisplay;

                int estimateTotal = 0;
                int executionTotal = 0;
                double rateTotal = 0;

                int totalAmount = 0;
                int balanceAmount = 0;

                // One slot per column beyond the first 30. For example, a grid with 42 columns
                // gives an array of 12.
                int[] monthTotals = new int[grd.ColumnCount - 30];

                // 内訳合計行取得
                GetDetailTotal(ref estimateTotal, ref executionTotal, ref rateTotal, ref totalAmount, ref balanceAmount, ref monthTotals);

 
                ConstructionLedger Ledger = new ConstructionLedger();
                List<ConstructionLedger> temp = new List<ConstructionLedger>();


                Ledger.ConstructionCode = m_ConstructionCode;

                if (CommonMotions.BasePeriodYear())
                {
                    Ledger.ConstructionPeriod = m_ConstructionBaseInfo.ConstructionPeriod;
                }
                else
                {
                    // BasePeriodYear decides whether the period field holds the base info's period
                    // or its year.
                    Ledger.ConstructionPeriod = m_ConstructionBaseInfo.ConstructionYear;
                }

                Ledger.CreatorCode = m_ConstructionBaseInfo.ConstructionPersonCode;
                Ledger.CreatorName = m_DspLabelCtrl[3].Text;

                Ledger.CreateDate = CommonMotions.cnvDate(m_DspLabelCtrl[6].Text);
                Ledger.ConstructionTimes = CommonMotions.cnvDouble(m_DspLabelCtrl[10].Text);

                Ledger.ConstructionStart = CommonMotions.cnvDate(m_DspLabelCtrl[8].Text);
                Ledger.ConstructionEnd = CommonMotions.cnvDate(m_DspLabelCtrl[9].Text);
                Ledger.OrdersDecisionPrice = CommonMotions.cnvDouble(m_DspLabelCtrl[7].Text);
                
                // 合計列位置
                int TotalPoint = (grd.ColumnCount - 4);

                // 経費明細抽出
                GetExpenss("会社", 3);
                GetExpenss("部署", 2);
                GetExpenss("営業", 1);

                int nGrpNo = 4;
                // The three expense amounts sum the total column of group 1 rows whose cell 5 is
                // 3, 2 or 1 respectively. With no matching rows each sum is 0.
                Ledger.CompanyExpenses = grd.Rows.Cast<DataGridViewRow>()
                    .Where(x => CommonMotions.cnvInt(x.Cells[nGrpNo].Value) == 1 && CommonMotions.cnvInt(x.Cells[5].Value) == 3).ToArray()
                    .Sum(y => CommonMotions.cnvDouble(y.Cells[TotalPoint].Value));

                Ledger.DepartmentExpenses = grd.Rows.Cast<DataGridViewRow>()
                    .Where(x => CommonMotions.cnvInt(x.Cells[nGrpNo].Value) == 1 && CommonMotions.cnvInt(x.Cells[5].Value) == 2).ToArray()
                    .Sum(y => CommonMotions.cnvDouble(y.Cells[TotalPoint].Value));

                Ledger.SalesExpenses = grd.Rows.Cast<DataGridViewRow>()
                    .Where(x => CommonMotions.cnvInt(x.Cells[nGrpNo].Value) == 1 && CommonMotions.cnvInt(x.Cells[5].Value) == 1).ToArray()
                    .Sum(y => CommonMotions.cnvDouble(y.Cells[TotalPoint].Value));


                // 登録後は修正不可
                if (CommonMotions.CheckCreateLedgerData(m_ConstructionBaseInfo.ConstructionStatusFlg, m_ConstructionBaseInfo.ConstructionType))
                {
                    // IntegrationFlg is only ever set to 1 here. When CheckCreateLedgerData
                    // returns false, the record keeps the value it was constructed with.
                    Ledger.IntegrationFlg = 1;
                }


                // 契約額
                double dTotalPayment;
                double dGrossProfit;


                // 諸経費合計
                DataGridViewRow[] expensesArray = grd.Rows.Cast<DataGridViewRow>()
                    .Where(x => CommonMotions.cnvInt(x.Cells[nGrpNo].Value) == 11).ToArray();

                if (expensesArray.Count() > 0)
                {
                    // Allowance sums the total column of group 11 rows. With no such rows it keeps
                    // the value it was constructed with.
                    Ledger.Allowance = expensesArray.Sum(y => CommonMotions.cnvDouble(y.Cells[TotalPoint].Value));
                } 


                // 完成行
                double dCompleteTotal = 0;
                DataGridViewRow[] dgvCompleteRow = grd.Rows.Cast<DataGridViewRow>()
                    .Where(x => CommonMotions.cnvInt(x.Cells[nGrpNo].Value) == 10).ToArray();

                if (dgvCompleteRow.Count() > 0)
                {
                    dCompleteTotal = dgvCompleteRow.Sum(y => CommonMotions.cnvDouble(y.Cells[TotalPoint].Value));
                }
                

                // 完成空白行
                double dBlankTotal = 0;
                DataGridViewRow[] dgvBlankRow = grd.Rows.Cast<DataGridViewRow>()
                    .Where(x => CommonMotions.cnvInt(x.Cells[nGrpNo].Value) == 9).ToArray();

                if (dgvBlankRow.Count() > 0)
                {
                    dBlankTotal = dgvBlankRow.Sum(y => CommonMotions.cnvDouble(y.Cells[TotalPoint].Value));
                }


                // 契約額
                double dTotalExpenses = Ledger.Allowance + dCompleteTotal + dBlankTotal;

                if (dTotalExpenses < 0)
                {
                    dTotalExpenses *= -1;
                }


                dTotalPayment = totalAmount - dTotalExpenses;
                Ledger.TotalPayment = dTotalPayment;


                // 粗利
                int nRowTotal = m_CostsRowCount[13];
                double dTotalUtil = 0;

                if (nRowTotal > 0)
                {
                    // Gross profit takes the total-column value of the row indexed by
                    // m_CostsRowCount[13], and only when that index is above 0. This value is
                    // converted with cnvInt, so any fractional part does not carry through.
                    dTotalUtil = CommonMotions.cnvInt(grd.Rows[nRowTotal].Cells[TotalPoint].Value);
                }

                // The same difference as the payment is taken as an absolute value. For example,
                // with the value read above at 300, totalAmount 1000 and parts summing to 200,
                // gross profit is 300 - 800 = -500.
                double dTotalZero = totalAmount - (Ledger.Allowance + dCompleteTotal + dBlankTotal);
                if (dTotalZero < 0)
                {
                    dTotalZero *= -1;
                }


                dGrossProfit = dTotalUtil - dTotalZero;
                Ledger.GrossProfit = dGrossProfit;


                // 利益
                int nRowNetProfit = m_CostsRowCount[14];
                // Net profit is copied from the row at m_CostsRowCount[14] only when that index is
                // above 0. Otherwise NetProfit is left unset.
                if (nRowNetProfit > 0)
                {
                    double dNetValue = CommonMotions.cnvDouble(grd.Rows[nRowNetProfit].Cells[TotalPoint].Value);
                    Ledger.NetProfit = dNetValue;
                }


                // 状態
                if (lblComplate.Text.Equals(s_ComplateString[1]))
                {
                    // The completion flag follows the status label's text. It is set only when the
                    // text equals s_ComplateString[1].
                    Ledger.ComplateFlg = 1;
                }

                // 登録実行
                string sWhere = LedgerDB.CreatePrimarykeyString(Ledger.ConstructionCode);

                // The primary key select decides between insert and update. If the select itself
                // fails, nothing is written.
                if (!LedgerDB.SelectAction(sWhere, ref temp, false))
                {
                    MessageBox.Show("工事詳細台帳データ：登録確認に失敗しました。",
                            "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }

                if (temp.Count == 0)
                {
                    // The current time replaces the label date only on insert. An update keeps the
                    // date parsed from the label.
                    Ledger.CreateDate = DateTime.Now;
                    
                    // 登録
                    if (!LedgerDB.InsertAction(Ledger, false))
                    {
                        MessageBox.Show("工事詳細台帳データ：追加登録に失敗しました。",
                            "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                }
                else
                {
                    // 更新登録
                    if (!LedgerDB.UpdateAction(sWhere, Ledger, false))
                    {
                        MessageBox.Show("工事詳細台帳データ：更新登録に失敗しました。",
                            "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }

        // 経費名明細項目抽出
        private int GetExpenss(string Terget, int ExpensesCode)
        {
            // Scans rows from 0 up to the index stored in m_CostsRowCount[2]. It returns the first
            // row whose cell 7 contains the target text or whose cell 5 equals the expense code. A
            // result of 0 means either a match on row 0 or no match at all; an exception also
            // returns 0.
            try
            {
                int nChildLines = 0;
                DataGridViewEX grd = dgvAllDisplay;

                for (int i = 0; i < m_CostsRowCount[2]; i++)
                {
                    if (CommonMotions.cnvString(grd.Rows[i].Cells[7].Value).IndexOf(Terget) >= 0
                        || CommonMotions.cnvInt(grd.Rows[i].Cells[5].Value) == ExpensesCode)
                    {
                        nChildLines = i;
                        break;
                    }
                }

                return nChildLines;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 工事台帳経費登録処理
        /// </summary>
        private bool ConstrLedgerExpensesEntry(ProcessManagement.DB.IOAccess.IOConstrLedgerExpenses ExpDB)
        {

            // Writes one expense record for each group 1 grid row, in ascending order of cell 3.
            // For every row it selects by key and then inserts or updates. The first failure shows
            // a message and returns false, and records written before it stay inside the open
            // transaction.
            try
            {
                DataGridViewEX grd = dgvAllDisplay;

                int nGroupCount = 4;
                int nLineCnt = 3;

                DataGridViewRow[] dgvDetailAnser = grd.Rows.Cast<DataGridViewRow>()
                    .Where(x => CommonMotions.cnvInt(x.Cells[nGroupCount].Value) == 1)
                    .OrderBy(y => CommonMotions.cnvInt(y.Cells[nLineCnt].Value)).ToArray();

                int nSeqNo = 1;
                StringBuilder SB = new StringBuilder();
                List<ConstrLedgerExpenses> temp = new List<ConstrLedgerExpenses>();

                foreach (DataGridViewRow DR in dgvDetailAnser)
                {
                    ConstrLedgerExpenses ConstrLedgerEx = new ConstrLedgerExpenses();

                    ConstrLedgerEx.ConstructionCode = m_ConstructionCode;
                    // The sequence number advances before the name-code check. A skipped row
                    // therefore still uses up a number: with name codes 0 and 2, the second row is
                    // saved with SeqNo 2.
                    ConstrLedgerEx.SeqNo = nSeqNo++;

                    int nTmpIdx = 5;
                    ConstrLedgerEx.NameCode = CommonMotions.cnvInt(DR.Cells[nTmpIdx].Value);

                    // Rows whose name code converts below 1 are not saved.
                    if (ConstrLedgerEx.NameCode < 1) continue;

                    nTmpIdx = 14;
                    ConstrLedgerEx.ExpensesRaito = CommonMotions.cnvDouble(DR.Cells[nTmpIdx].Value);

                    nTmpIdx = grd.ColumnCount - 4;
                    // The amount comes from the same total column, four from the right, that the
                    // ledger sums use.
                    ConstrLedgerEx.ExpensesValue = CommonMotions.cnvLong(DR.Cells[nTmpIdx].Value);

                    //工事台帳経費登録
                    SB.Clear();
                    // The key is built from the construction code, 0 and the row's name code. The
                    // builder and the list are cleared on each pass so the key and the select
                    // result belong only to this row.
                    SB.Append(ExpDB.CreatePrimarykeyString(ConstrLedgerEx.ConstructionCode, 0, ConstrLedgerEx.NameCode));

                    temp.Clear();

                    //工事台帳経費表に対象データがあるか確認
                    if (!ExpDB.SelectAction(SB.ToString(), ref temp, false))
                    {
                        MessageBox.Show("工事詳細台帳経費データ：登録確認に失敗しました。",
                                "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }

                    if (temp.Count == 0)
                    {
                        // 登録
                        if (!ExpDB.InsertAction(ConstrLedgerEx, false))
                        {
                            MessageBox.Show("工事詳細台帳経費データ：追加登録に失敗しました。",
                                "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            return false;
                        }

                    }
                    else
                    {
                        // 更新登録
                        if (!ExpDB.UpdateAction(SB.ToString(), ConstrLedgerEx, false))
                        {
                            MessageBox.Show("工事詳細台帳経費データ：更新登録に失敗しました。",
                                "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            return false;
                        }

                    }
                }

                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 工事台帳詳細登録処理
        /// </summary>
        private bool ConstructionLedgerDetailEntry(ProcessManagement.DB.IOAccess.IOConstructionLedgerDetail DetailDB)
        {
            // Deletes the detail rows matched by the key built below, then collects the grid's
            // qualifying rows and inserts them in a single batch. The result of the delete is not
            // checked.
            try
            {
                string strWhere;

                strWhere = DetailDB.CreatePrimarykeyString(m_ConstructionCode, 0, 0, "");

                // 一旦削除
                DetailDB.DeleteAction(strWhere, false);

                DataGridViewEX grd = dgvAllDisplay;

                int dMaxCnt = 0;

                List<ConstructionLedgerDetail> temp = new List<ConstructionLedgerDetail>();

                foreach (DataGridViewRow row in grd.Rows)
                {
                    // The counter increases for every grid row, skipped or not, so each saved row
                    // receives its 1-based grid position. For example, the third row gets 3 even
                    // if the first two were skipped.
                    dMaxCnt++;

                    // Only rows with a non-null cell 17 that converts to 0 are saved.
                    if (CommonMotions.chkObjectIsNull(row.Cells[17].Value)) continue;
                    if (CommonMotions.cnvInt(row.Cells[17].Value) != 0) continue;
                    if (CommonMotions.chkObjectIsNull(row.Cells[16].Value)) continue;
                    // Completion rows (cell 16 = 1) and rows whose cell 16 is null are left out of
                    // the details.
                    if (CommonMotions.cnvInt(row.Cells[16].Value) == 1) continue;

                    if (CommonMotions.chkCellBlank(row.Cells[7].Value)
                        && CommonMotions.chkCellBlank(row.Cells[8].Value)
                        && CommonMotions.chkCellBlank(row.Cells[11].Value)
                        && CommonMotions.chkCellBlank(row.Cells[12].Value)
                        && CommonMotions.chkCellBlank(row.Cells[13].Value)
                        )
                    {
                        continue;
                    }

                    // This second test also drops rows whose text cells 7, 8 and 11 are empty and
                    // whose cells 12 and 13 convert to 0. That is a case the blank check above may
                    // let through.
                    if (CommonMotions.cnvString(row.Cells[7].Value).Length == 0
                        && CommonMotions.cnvString(row.Cells[8].Value).Length == 0
                        && CommonMotions.cnvString(row.Cells[11].Value).Length == 0
                        && CommonMotions.cnvInt(row.Cells[12].Value) == 0
                        && CommonMotions.cnvInt(row.Cells[13].Value) == 0
                        )
                    {
                        continue;
                    }

                    // BlankLine gets the final say on whether a row still counts as empty.
                    if (BlankLine(row.Index)) continue;

                    // 工事台帳詳細登録処理
                    CreateInsertRowData(row, dMaxCnt, ref temp);

                }

                // When no row qualifies nothing is inserted and the method returns true, so the
                // delete above leaves the details empty.
                if (temp.Count > 0)
                {
                    // 登録
                    if (!DetailDB.InsertAction(temp, false))
                    {
                        MessageBox.Show("工事詳細台帳明細データ：追加登録に失敗しました。",
                            "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }

    }
}
