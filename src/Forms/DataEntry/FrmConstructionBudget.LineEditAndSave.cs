/*
 * Handles row editing in the construction-budget grid (dgvAllDisplay) and saving or removing the
 * budget in the database. Rows are grouped by the type code in column 2; only rows of types 3, 4
 * and 5 can be added, deleted or moved. m_CostsRowCount holds, for each group, the grid row just
 * before that group's first numbered row, so every insert or delete must shift the later entries.
 * Saving runs DispFeildCheck, then writes the header record and then rebuilds all detail records,
 * each in its own transaction. m_bChengeAns is set by every grid edit here and cleared only after
 * a successful commit.
 */
namespace ProcessManagement.Forms.DataEntry
{
    using ProcessManagement.Common;
    using ProcessManagement.DataModel;
    using ProcessManagement.DB.IOAccess;
    using ProcessManagement.Forms.CustomControls;
    using ProcessManagement.Forms.SubForms;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class FrmConstructionBudget : Form
    {
        #region グリッドコントロールの行データ処理機能

        /// <summary>
        /// 行追加処理
        /// </summary>
        private void AddLineData()
        {
            try
            {
                DataGridViewEX dgvAllDisplay = this.dgvAllDisplay;

                // The new row's position and group both come from the row the user has selected.
                DataGridViewRow addrow = dgvAllDisplay.CurrentRow;
                int indx = 0;
                int type = 0;

                // 追加位置 
                type = CommonMotions.cnvInt(addrow.Cells[2].Value);
                // Types 3, 4 and 5 are the editable detail groups, so the new row goes directly
                // below the selected row.
                if ((type == 5) || (type == 3) ||
                    (type == 4))
                {
                    // 選択行の下位置へ追加
                    indx = addrow.Index + 1;
                }
                else if (type == 0)
                {
                    // 一覧の上位行が明細行なら該当位置へ追加
                    type = CommonMotions.cnvInt(dgvAllDisplay.Rows[dgvAllDisplay.CurrentRow.Index - 1].Cells[2].Value);
                    // type now holds the group of the row above, so an insert on a type-0 row just
                    // below a detail row joins that row's group. Example: the selected row is at
                    // index 8 with type 0 and row 7 has type 4, so indx = 8 and the new row
                    // becomes group 4.
                    if ((type == 5) || (type == 3) ||
                        (type == 4))
                    {
                        indx = addrow.Index;
                    }
                }
                // indx stays 0 whenever neither case matched, so a valid insert always has a
                // position greater than 0.
                if (indx == 0)
                {   // 無効項目
                    return ;
                }

                // 行追加
                dgvAllDisplay.CreateNewLine(ref indx);

                //項目番号データ作成
                int iGropu = 0;
                // Renumbers column 0 of the whole group after the insert, so the new row and every
                // row below it get sequential numbers.
                if (type == 3)
                {
                    int inCnt = 1;
                    // The walk starts one past the group's stored boundary row and goes down. It
                    // ends at the first program-fixed row (column 18 equal to 1), or at the end of
                    // the grid if there is none.
                    iGropu = m_CostsRowCount[0] + 1;
                    for (int ix = iGropu; ix < dgvAllDisplay.RowCount; ix++)
                    {
                        if (CommonMotions.cnvInt(dgvAllDisplay.Rows[ix].Cells[18].Value) == 1)
                        {
                            break;
                        }
                        // Example: the first three rows of group 3 get "3-1", "3-2" and "3-3".
                        dgvAllDisplay.Rows[ix].Cells[0].Value = string.Format("{0}-{1}", type, inCnt);
                        inCnt++;
                    }
                    // From here iGropu means the group's slot in m_CostsRowCount: 0 for type 3, 1
                    // for type 4, 2 for type 5.
                    iGropu = 0;
                }
                else if (type == 4)
                {
                    int inCnt = 1;
                    iGropu = m_CostsRowCount[1] + 1;
                    for (int ix = iGropu; ix < dgvAllDisplay.RowCount; ix++)
                    {
                        if (CommonMotions.cnvInt(dgvAllDisplay.Rows[ix].Cells[18].Value) == 1)
                        {
                            break;
                        }
                        dgvAllDisplay.Rows[ix].Cells[0].Value = string.Format("{0}-{1}", type, inCnt);
                        inCnt++;
                    }
                    iGropu = 1;
                }
                else if (type == 5)
                {
                    int inCnt = 1;
                    iGropu = m_CostsRowCount[2] + 1;
                    for (int ix = iGropu; ix < dgvAllDisplay.RowCount; ix++)
                    {
                        if (CommonMotions.cnvInt(dgvAllDisplay.Rows[ix].Cells[18].Value) == 1)
                        {
                            break;
                        }
                        dgvAllDisplay.Rows[ix].Cells[0].Value = string.Format("{0}-{1}", type, inCnt);
                        inCnt++;
                    }
                    iGropu = 2;
                }

                // 初期値セット
                DataGridViewRow row = dgvAllDisplay.Rows[indx];
                // The new row starts as a plain detail row. Estimate cells are blank, amounts are
                // zero, the rate is "0.00", and the total, summary and fixed flags (columns 16,
                // 17, 18) are all "0".
                row.Cells[2].Value = type;
                row.Cells[10].Value = "";					//見積希望額
                row.Cells[11].Value = "";					//見積査定額
                row.Cells[12].Value = "0";					//注文希望額
                row.Cells[14].Value = "0";					//実行予定額	
                row.Cells[15].Value = string.Format("0.00");//実行時の査定率	
                dgvAllDisplay.Rows[indx].Cells[16].Value = "0";			//合計行
                dgvAllDisplay.Rows[indx].Cells[17].Value = "0";			//集計行
                dgvAllDisplay.Rows[indx].Cells[18].Value = "0";			//プログラム固定行

                // 行ロック制御
                RowLocking(row, type);
                // These unlocks run after RowLocking, so they override whatever it set on columns
                // 5, 6, 12 and 14.
                dgvAllDisplay.Rows[indx].Cells[6].ReadOnly = false;
                dgvAllDisplay.Rows[indx].Cells[5].ReadOnly = false;
                row.Cells[12].ReadOnly = false;
                row.Cells[14].ReadOnly = false;
                bool ret = false;
                // The login rank is compared with the key at position 3 of SecurityRankList. A
                // match makes the execution amount (column 14) read-only again.
                int bType = ProcessManagement.Common.CommonDefine.SecurityRankList[3].Key;
                if (CommonMotions.LoginUserSecurity.SecRank == bType)
                {	// ダミー権限
                    ret = true;
                }
                row.Cells[14].ReadOnly = ret;

                // 数量(行数)管理
                for (int ix = (iGropu + 1); ix < (m_CostsRowCount.Length); ix++)
                {
                    // Every group after the edited one has moved down one row, so its boundary
                    // index goes up by one. A zero entry is left alone and stays 0. Example: with
                    // {5, 12, 20} and an insert into group 3 (slot 0), the array becomes {5, 13,
                    // 21}.
                    if (m_CostsRowCount[ix] != 0)
                    {
                        m_CostsRowCount[ix]++;
                    }
                }

                // This marks the grid as changed; the flag is cleared only by a committed save or
                // delete.
                m_bChengeAns = true;

                // 行の色の初期化
                DefaultALLRowChangeColor();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
        }

        /// <summary>
        /// 行削除処理
        /// </summary>
        private void DelLineData()
        {
            try
            {
                DataGridViewEX dgvAllDisplay = this.dgvAllDisplay;

                // Only a detail row of type 3, 4 or 5 can be deleted, and the row is always the
                // current row.
                DataGridViewRow delrow = dgvAllDisplay.CurrentRow;
                int indx = 0;
                int type = CommonMotions.cnvInt(delrow.Cells[2].Value);

                // 削除位置 
                if ((type == 5) || (type == 3) ||
                    (type == 4))
                {
                    // 選択行を位置へ削除
                    indx = delrow.Index;
                }
                // Total rows (column 16 equal to 1) can never be deleted, even inside a detail
                // group.
                if (CommonMotions.cnvInt(delrow.Cells[16].Value) == 1)
                {   //合計行は削除不可
                    indx = 0;
                }
                // An index of 0 blocks the delete. This covers wrong types, total rows and row 0
                // itself.
                if (indx == 0)
                {   // 無効項目
                    return;
                }

                // 行削除
                dgvAllDisplay.Rows.RemoveAt(indx);

                //項目番号データ作成
                int iGropu = 0;
                // The group is renumbered from its stored boundary. This runs before the boundary
                // array is decremented, which is fine because the group's own boundary does not
                // move.
                if (type == 3)
                {
                    int inCnt = 1;
                    iGropu = m_CostsRowCount[0] + 1;
                    for (int ix = iGropu; ix < dgvAllDisplay.RowCount; ix++)
                    {
                        if (CommonMotions.cnvInt(dgvAllDisplay.Rows[ix].Cells[18].Value) == 1)
                        {
                            break;
                        }
                        dgvAllDisplay.Rows[ix].Cells[0].Value = string.Format("{0}-{1}", type, inCnt);
                        inCnt++;
                    }
                    iGropu = 0;
                }
                else if (type == 4)
                {
                    int inCnt = 1;
                    iGropu = m_CostsRowCount[1] + 1;
                    for (int ix = iGropu; ix < dgvAllDisplay.RowCount; ix++)
                    {
                        if (CommonMotions.cnvInt(dgvAllDisplay.Rows[ix].Cells[18].Value) == 1)
                        {
                            break;
                        }
                        dgvAllDisplay.Rows[ix].Cells[0].Value = string.Format("{0}-{1}", type, inCnt);
                        inCnt++;
                    }
                    iGropu = 1;
                }
                else if (type == 5)
                {
                    int inCnt = 1;
                    iGropu = m_CostsRowCount[2] + 1;
                    for (int ix = iGropu; ix < dgvAllDisplay.RowCount; ix++)
                    {
                        if (CommonMotions.cnvInt(dgvAllDisplay.Rows[ix].Cells[18].Value) == 1)
                        {
                            break;
                        }
                        dgvAllDisplay.Rows[ix].Cells[0].Value = string.Format("{0}-{1}", type, inCnt);
                        inCnt++;
                    }
                    iGropu = 2;
                }

                // 数量(行数)管理
                for (int ix = (iGropu + 1); ix < (m_CostsRowCount.Length); ix++)
                {
                    // This mirrors the insert: boundaries of later groups move up one row, and
                    // zero entries stay 0.
                    if (m_CostsRowCount[ix] != 0)
                    {
                        m_CostsRowCount[ix]--;
                    }
                }

                // A deleted row may have held amounts, so the gross-profit, net-income and overall
                // totals are all rebuilt below. AddLineData skips this step because its new row
                // holds only zero amounts.
                m_bChengeAns = true;

                // 行の色の初期化
                DefaultALLRowChangeColor();

                // 合計再作成
                CreateGrossProfit(false);
                CreateNetIncome(false);
                CreateAllTotal(false);

                // The line buttons are refreshed for the new current row after the delete.
                DispControlLineButton();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
        }

        /// <summary>
        /// 行移動：位置上処理
        /// </summary>
        private void UpLineData()
        {
            try
            {
                DataGridViewEX dgvAllDisplay = this.dgvAllDisplay;

                DataGridViewRow moverow = dgvAllDisplay.CurrentRow;
                int indx = 0;
                int type = CommonMotions.cnvInt(moverow.Cells[2].Value);

                // 移動位置
                if ((type == 5) || (type == 3) ||
                    (type == 4))
                {
                    // 選択行を位置へ移動
                    indx = moverow.Index;
                    // Reads the row above the current one. A detail row can only be moved up when
                    // neither it nor the row above is a total row.
                    DataGridViewRow row = dgvAllDisplay.Rows[dgvAllDisplay.CurrentRow.Index - 1];
                    if (CommonMotions.cnvInt(moverow.Cells[16].Value) == 1)
                    {   // 移動指定が合計行なら移動不可
                        indx = 0;
                    }
                    else if (CommonMotions.cnvInt(row.Cells[16].Value) == 1)
                    {   // 置換え判定先が合計行なら移動不可
                        indx = 0;
                    }
                }
                if (indx == 0)
                {   // 無効項目
                    return;
                }
                // The grid's own row swap does the move. No renumbering or change to
                // m_CostsRowCount happens here.
                dgvAllDisplay.GridRowUpAction(1, 18);

                // 行の色の初期化
                DefaultALLRowChangeColor();

                m_bChengeAns = true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
        }

        /// <summary>
        /// 行移動：位置下処理
        /// </summary>
        private void DownLineData()
        {
            try
            {
                DataGridViewEX dgvAllDisplay = this.dgvAllDisplay;

                DataGridViewRow moverow = dgvAllDisplay.CurrentRow;
                int indx = 0;
                int type = CommonMotions.cnvInt(moverow.Cells[2].Value);

                // 移動位置
                if ((type == 5) || (type == 3) ||
                    (type == 4))
                {
                    // 選択行を位置へ移動
                    indx = moverow.Index;
                    // Reads the row below the current one. A move down is refused when the row
                    // below has type 0, so a detail row cannot pass out of its group.
                    DataGridViewRow row = dgvAllDisplay.Rows[dgvAllDisplay.CurrentRow.Index + 1];
                    if (CommonMotions.cnvInt(moverow.Cells[16].Value) == 1)
                    {   // 移動指定が合計行なら移動不可
                        indx = 0;
                    }
                    else if (CommonMotions.cnvInt(row.Cells[2].Value) == 0)
                    {   // 置換え判定先が項目行なら移動不可
                        indx = 0;
                    }
                }
                if (indx == 0)
                {   // 無効項目
                    return ;
                }
                // This is the downward counterpart of GridRowUpAction, called with the same
                // arguments.
                dgvAllDisplay.GridRowDownAction(1, 18);

                // 行の色の初期化
                DefaultALLRowChangeColor();

                m_bChengeAns = true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
        }
        #endregion

        /// <summary>
        /// 一覧画面からのデータ登録処理画面
        /// </summary>
        /// <returns></returns>
        private bool DataEntryProcess()
        {
            // Both table accessors are created before the try block so that the finally block can
            // always close them.
            IOConstructionBudget BudgetDB = new IOConstructionBudget();
            IOConstructionBudgetDetail DetailDB = new IOConstructionBudgetDetail();
            try
            {
                // 画面チェック
                if (!DispFeildCheck())
                {
                    return false;
                }
                // Nothing touches the database unless validation passes and the user answers Yes.
                if (MessageBox.Show("工事予算書データを更新します、よろしいでしょうか？", "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return false;
                }

                // 制御データ更新
                BudgetDB.connect();
                // The header and detail tables each open their own connection and transaction.
                // They are committed one after the other, so the two commits do not form a single
                // atomic unit.
                BudgetDB.beginTran();
                DetailDB.connect();
                DetailDB.beginTran();

                // 工事予算書データの更新
                if (!ConstructionBudgetDataEntry(BudgetDB))
                {
                    // The detail transaction has not written anything yet at this point, so only
                    // the header is rolled back.
                    BudgetDB.rollback();
                    return false;
                }
                // 工事予算書明細データの更新
                if (!ConstructionBudgetDetailEntry(DetailDB))
                {
                    // A failed detail rebuild rolls back both transactions. That also undoes the
                    // detail delete run inside ConstructionBudgetDetailEntry.
                    BudgetDB.rollback();
                    DetailDB.rollback();
                    return false;
                }

                // 制御データ更新 COMMIT
                BudgetDB.commit();
                DetailDB.commit();
                // Clearing the change flag only after both commits means a failed save still
                // counts as unsaved.
                m_bChengeAns = false;

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return false;
            }
            finally
            {
                // Both connections are closed on every path: success, failure and exception.
                BudgetDB.close();
                BudgetDB = null;

                DetailDB.close();
                DetailDB = null;
            }
        }

        /// <summary>
        /// 工事予算書データ：対象レコードへの書込み処理
        /// </summary>
        /// <param name="BudgetDB">工事予算書テーブル：ＤＢアクセスポインタ</param>
        /// <returns>戻り値：　true＝正常終了、false＝異常終了</returns>
        private bool ConstructionBudgetDataEntry(IOConstructionBudget BudgetDB)
        {
            try
            {
                // Builds the header record from form fields and display labels. The
                // responsible-person codes and monthly costs come from form state, and their names
                // come from labels 3 to 5.
                ConstructionBudget cb = new ConstructionBudget();
                List<ConstructionBudget> cbList = new List<ConstructionBudget>();
                
                // 転送
                cb.ConstructionCode = m_ConstructionCode;
                cb.CreatorCode = m_Constructor;
                cb.CreatorName = m_DspLabelCtrl[3].Text;
                cb.CreatorCosts = m_CreatorMonthryCost;
                cb.AssistantCode = m_SubConstractor;
                cb.AssistantName = m_DspLabelCtrl[4].Text;
                cb.AssistantCosts = m_AssistantMonthryCost;
                cb.InstructorCode = m_Instructor;
                cb.InstructorName = m_DspLabelCtrl[5].Text;
                cb.InstructorCosts = m_InstructorMonthryCost;

                // Label 10 supplies both ConstructionTimes and InstructorTimes. Labels 8 and 9
                // supply the start and end dates, which DispFeildCheck has already required to be
                // decided.
                cb.ConstructionTimes = CommonMotions.cnvDouble(m_DspLabelCtrl[10].Text);
                cb.ConstructionStart = CommonMotions.cnvDate(m_DspLabelCtrl[8].Text);
                cb.ConstructionEnd = CommonMotions.cnvDate(m_DspLabelCtrl[9].Text);
                cb.InstructorTimes = CommonMotions.cnvDouble(m_DspLabelCtrl[10].Text);

                int iVal = 0;
                int fVal = 0;
                // iVal and fVal are filled by this call, but the shown code does not read them
                // afterwards.
                GetCreatorLineValue(ref iVal, ref fVal);
                // The creator's pay type comes from the radio group: 0 monthly, 1 daily, 2 fixed.
                // SalaryDays is set only for the fixed case, from textBox1, which DispFeildCheck
                // limits to 9999.
                if (radioButton1.Checked == true)
                {   //月給
                    cb.SalaryFlg = 0;
                }
                else if (radioButton2.Checked == true)
                {   //日給
                    cb.SalaryFlg = 1;
                }
                else if (radioButton3.Checked == true)
                {   // 定額
                    cb.SalaryFlg = 2;
                    cb.SalaryDays = CommonMotions.cnvInt(textBox1.Text);
                }

                iVal = 0;
                fVal = 0;
                // The assistant's pay type uses the second radio group with the same 0/1/2 codes,
                // and A_SalaryDays comes from textBox2.
                GetAssistantLineValue(ref iVal, ref fVal);
                if (radioButton4.Checked == true)
                {   //月給
                    cb.A_SalaryFlg = 0;
                }
                else if (radioButton5.Checked == true)
                {   //日給
                    cb.A_SalaryFlg = 1;
                }
                else if (radioButton6.Checked == true)
                {
                    cb.A_SalaryFlg = 2;
                    cb.A_SalaryDays = CommonMotions.cnvInt(textBox2.Text);
                }

                // SalaryFlag 0 is written for the instructor only when an instructor code is set.
                if (m_Instructor != 0)
                {   
                    //担当役員は月給
                    cb.I_SalaryFlg = 0;
                }

                string prmString;

                //工事予算書データを取得
                prmString = BudgetDB.CreatePrimarykeyString(cb.ConstructionCode);
                // A lookup by construction code decides between insert and update. A failed lookup
                // aborts the save with an error message.
                if (BudgetDB.SelectAction(prmString, ref cbList, false) == false)
                {
                    MessageBox.Show("工事予算書データ：登録確認に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // 受注決定金額
                cb.OrdersDecisionPrice = CommonMotions.cnvDouble(m_DspLabelCtrl[7].Text);
                // No existing record means a new budget, so a creation timestamp is stamped before
                // the insert.
                if (cbList.Count == 0)
                {   // 追加
                    cb.CreateDate = DateTime.Now;
                    if (BudgetDB.InsertAction(cb, false) == false)
                    {
                        MessageBox.Show("工事予算書データ：追加登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {   // 更新
                    // An existing record is overwritten by primary key. CreateDate is not assigned
                    // on this path.
                    if (BudgetDB.UpdateAction(prmString, cb, false) == false)
                    {
                        MessageBox.Show("工事予算書データ：更新登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return false;
            }
        }

        /// <summary>
        /// 工事予算書明細データ：対象レコードへの書込み処理
        /// </summary>
        /// <param name="DetailDB">工事予算書明細テーブル：ＤＢアクセスポインタ</param>
        /// <returns>戻り値：　true＝正常終了、false＝異常終了</returns>
        private bool ConstructionBudgetDetailEntry(IOConstructionBudgetDetail DetailDB)
        {
            try
            {
                string prmString;

                // 既存明細データの削除
                prmString = DetailDB.CreatePrimarykeyString(m_ConstructionCode, 0, 0, "");
                // All detail rows for this construction are deleted first, then every valid grid
                // row is inserted again. A save therefore replaces the stored details with what
                // the grid shows.
                DetailDB.DeleteAction(prmString,false);

                // 更新データ作成
                foreach (DataGridViewRow row in dgvAllDisplay.Rows)
                {
                    // The first row of type 16 ends the scan, so no row below it is ever saved.
                    if (CommonMotions.cnvInt(row.Cells[2].Value) == 16)
                    {
                        break;
                    }
                    // Rows of type 0 or below, such as header rows, are skipped but do not stop
                    // the scan.
                    int iType = CommonMotions.cnvInt(row.Cells[2].Value);
                    if (iType < 1)
                    {
                        continue;
                    }
                    // A row is written only when its summary flag is 0, it is not a total row, it
                    // is not program-fixed, none of those flags is null, and BlankLine does not
                    // report it as blank.
                    ConstructionBudgetDetail cbData = new ConstructionBudgetDetail();

                    // 合計判定　不正行データは転送させない
                    if ((!CommonMotions.chkObjectIsNull(row.Cells[17].Value)) &&
                        (CommonMotions.cnvInt(row.Cells[17].Value) == 0) &&
                        (!CommonMotions.chkObjectIsNull(row.Cells[16].Value)) &&
                        (CommonMotions.cnvInt(row.Cells[16].Value) != 1) &&
                        (!CommonMotions.chkObjectIsNull(row.Cells[18].Value)) &&
                        (CommonMotions.cnvInt(row.Cells[18].Value) != 1) &&
                        (BlankLine(row.Index) == false))
                    {

                        // 転送
                        cbData.ConstructionCode = m_ConstructionCode;
                        cbData.GroupCount = iType;
                        cbData.LineCount = row.Index + 1;
                        cbData.ComponentCode = CommonMotions.cnvInt(row.Cells[3].Value);
                        cbData.ItemCode = CommonMotions.cnvInt(row.Cells[4].Value);
                        cbData.FirstString = CommonMotions.cnvString(row.Cells[5].Value);
                        cbData.SecondString = CommonMotions.cnvString(row.Cells[6].Value);
                        cbData.CompanyType = CommonMotions.cnvInt(row.Cells[7].Value);
                        cbData.CompanyCode = CommonMotions.cnvInt(row.Cells[8].Value);
                        cbData.CompanyName = CommonMotions.cnvString(row.Cells[9].Value);
                        cbData.EstimatePrice = CommonMotions.cnvDouble(row.Cells[10].Value);
                        cbData.NegotiationPrice = CommonMotions.cnvDouble(row.Cells[11].Value);
                        cbData.OrderDesiredAmount = CommonMotions.cnvDouble(row.Cells[12].Value);
                        cbData.ExecutionAmount = CommonMotions.cnvDouble(row.Cells[14].Value);
                        cbData.AmountConfigRate = CommonMotions.cnvDouble(row.Cells[15].Value);
                        string value = CommonMotions.cnvString(row.Cells[13].Value);
                        // The negotiation label in column 13 is mapped to a flag by matching
                        // s_NegoStr entries: entry 2 gives 2, entry 1 gives 1, and anything else
                        // gives 0.
                        if( value.Equals(s_NegoStr[2]) == true)
                        {
                            cbData.NegotiateFlg = 2;
                        }
                        else if (value.Equals(s_NegoStr[1]) == true)
                        {
                            cbData.NegotiateFlg = 1;
                        }
                        else 
                        {
                            cbData.NegotiateFlg = 0;
                        }

                        // 対象レコードへの書込み
                        if (DetailDB.InsertAction(cbData, false) == false)
                        {
                            // One failed insert aborts the rebuild. The caller then rolls back
                            // both transactions, so the earlier delete is undone too.
                            MessageBox.Show("工事予算書明細データ：追加登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return false;
            }
        }

        /// <summary>
        /// 画面入力チェック
        /// </summary>
        /// <returns></returns>
        private bool DispFeildCheck()
        {
            bool retCheck = true;
            bool inputCheck = true;
            int errindx = 0;

            try
            {
                // 入力日付
                string stDate = CommonMotions.cnvString(m_DspLabelCtrl[8].Text);
                string edDate = CommonMotions.cnvString(m_DspLabelCtrl[9].Text);
                // inputCheck is not reset between the two date tests. An undecided start date
                // therefore also marks the end-date label as an error.
                inputCheck = true;
                if (stDate.Equals(CommonDefine.s_UndecidedString) == true)
                {
                    inputCheck = false;
                }
                CommonMotions.chgBackColor(m_DspLabelCtrl[8], inputCheck, false);    //入力日付
                if (edDate.Equals(CommonDefine.s_UndecidedString) == true)
                {
                    inputCheck = false;
                }
                CommonMotions.chgBackColor(m_DspLabelCtrl[9], inputCheck, false);    //入力日付
                // An undecided period stops validation at once with its own message, before any
                // other field is checked.
                if (inputCheck == false)
                {
                    MessageBox.Show("工期未定は登録できません。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                retCheck = (retCheck && inputCheck);

                // 月⇔定額
                inputCheck = true;
                // The fixed-amount field is checked only when the fixed-pay option is chosen. It
                // must be numeric and no more than 9999.
                if (radioButton3.Checked == true)
                {
                    int num = 0;
                    inputCheck = CommonMotions.chkNumeric(textBox1.Text, ref num, true);	//金額	
                    if ((inputCheck == true) && (num > 9999))
                    {
                        inputCheck = false;
                    }
                }
                // The field's background is reset even when fixed pay is not selected, so an
                // earlier error colour is cleared.
                CommonMotions.chgBackColor(textBox1, inputCheck, false);    //入力金額
                retCheck = (retCheck && inputCheck);

                //無効行以外の数量チェック
                inputCheck = true;
                foreach (DataGridViewRow row in dgvAllDisplay.Rows)
                {
                    // Only editable detail rows are validated: flags 16, 17 and 18 must be
                    // non-null and 0, and the row must not be blank. Rows of type 0 or below are
                    // then skipped.
                    if ((!CommonMotions.chkObjectIsNull(row.Cells[17].Value)) &&
                        (CommonMotions.cnvInt(row.Cells[17].Value) == 0) &&
                        (!CommonMotions.chkObjectIsNull(row.Cells[16].Value)) &&
                        (CommonMotions.cnvInt(row.Cells[16].Value) == 0) &&
                        (!CommonMotions.chkObjectIsNull(row.Cells[18].Value)) &&
                        (CommonMotions.cnvInt(row.Cells[18].Value) == 0) &&
                        (BlankLine(row.Index) == false))
                    {
                        int iType = CommonMotions.cnvInt(row.Cells[2].Value);
                        if (iType < 1)
                        {
                            continue;
                        }

                        // Each row starts as valid, so one bad row clears retCheck for good, but
                        // it does not affect how later rows are judged.
                        inputCheck = true;

                        //実行予定額入力エラー
                        if (CommonMotions.chkNumeric(row.Cells[14].Value, false) == false)	//金額
                        {
                            // errindx keeps the index of the last row that failed any amount
                            // check.
                            errindx = row.Index;
                            inputCheck = false;
                        }
                        //注文希望額入力エラー
                        if (CommonMotions.chkNumeric(row.Cells[12].Value, false) == false)	//金額
                        {
                            errindx = row.Index;
                            inputCheck = false;
                        }

                        //見積額のチェック対象
                        if ((iType == 2) ||
                            (iType == 3) ||
                            (iType == 4))
                        {
                            //見積査定額入力エラー
                            if (CommonMotions.chkNumeric(row.Cells[11].Value, false) == false)  //金額
                            {
                                errindx = row.Index;
                                inputCheck = false;
                            }
                            //見積希望額入力エラー
                            if (CommonMotions.chkNumeric(row.Cells[10].Value, false) == false)  //金額
                            {
                                errindx = row.Index;
                                inputCheck = false;
                            }
                        }
                        
                        retCheck = (retCheck && inputCheck);
                    }
                }
                // Every failure, from the fixed-amount field or any row, ends up here with a
                // single message. The failing cells are not highlighted by this loop.
                if (retCheck == false)
                {
                    MessageBox.Show("入力エラーがあります、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                else
                {
                    // On success errindx is still 0, because it is set only when a check fails. So
                    // this always scrolls the grid back to the first row.
                    dgvAllDisplay.FirstDisplayedScrollingRowIndex = errindx;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return false;
            }
        }

        /// <summary>
        ///  一覧画面からのデータ削除処理画面
        /// </summary>
        /// <returns></returns>
        private bool DataRemoveProcess()
        {
            // Deletion follows the same pattern as saving: two table accessors, separate
            // transactions, and a close in finally.
            IOConstructionBudget BudgetDB = new IOConstructionBudget();
            IOConstructionBudgetDetail DetailDB = new IOConstructionBudgetDetail();
            try
            {
                // 削除確認
                if (MessageBox.Show("表示中のデータを削除します。", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                {
                    return false;
                }
                // A second confirmation is required. Answering No to either prompt leaves the
                // database untouched.
                if (MessageBox.Show("「はい(Y)」を選択すると表示中の予算データは削除されます！！\n本当によろしいでしょうか？", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                {
                    return false;
                }

                // 制御データ更新
                BudgetDB.connect();
                // The header is deleted before the details. The two transactions are committed in
                // that order.
                BudgetDB.beginTran();
                DetailDB.connect();
                DetailDB.beginTran();

                // 工事予算書データの削除
                if (!ConstructionBudgetDelete(BudgetDB))
                {
                    // A failed header delete rolls back the header only, because no detail change
                    // has been made yet.
                    BudgetDB.rollback();
                    return false;
                }
                // 工事予算書明細データの削除
                if (!ConstructionBudgetDetailDelete(DetailDB))
                {
                    // If the detail delete fails, both transactions are rolled back, so the header
                    // record survives.
                    BudgetDB.rollback();
                    DetailDB.rollback();
                    return false;
                }

                // 制御データ更新 COMMIT
                BudgetDB.commit();
                DetailDB.commit();
                // After a successful delete the grid no longer counts as having unsaved changes.
                m_bChengeAns = false;

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                // This catch path returns false, like the entry path.
                return false;
            }
            finally
            {
                BudgetDB.close();
                BudgetDB = null;

                DetailDB.close();
                DetailDB = null;
            }
        }

        /// <summary>
        /// 工事予算書データ：対象レコードの削除処理
        /// </summary>
        /// <param name="BudgetDB">工事予算書テーブル：ＤＢアクセスポインタ</param>
        /// <returns>戻り値：　true＝正常終了、false＝異常終了</returns>
        private bool ConstructionBudgetDelete(IOConstructionBudget BudgetDB)
        {
            try
            {
                // The header is looked up by construction code before deleting, so a missing
                // record can be told apart from a failed delete.
                List<ConstructionBudget> cbList = new List<ConstructionBudget>();

                // 削除PK
                string prmString = BudgetDB.CreatePrimarykeyString(m_ConstructionCode);

                // データを取得
                if (BudgetDB.SelectAction(prmString, ref cbList, false) == false)
                {
                    MessageBox.Show("工事予算書データ：削除確認に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // An absent record counts as success, so deleting a budget that was never saved
                // still completes the process.
                if (cbList.Count == 0)
                {
                    return true;
                }

                // 対象レコードの削除処理
                if (BudgetDB.DeleteAction(prmString, false) == false)
                {
                    MessageBox.Show("工事予算書データ：削除に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return false;
            }
        }

        /// <summary>
        /// 工事予算書明細データ：対象レコードの削除処理
        /// </summary>
        /// <param name="detialDB">工事予算書明細テーブル：ＤＢアクセスポインタ</param>
        /// <returns>戻り値：　true＝正常終了、false＝異常終了</returns>
        private bool ConstructionBudgetDetailDelete(IOConstructionBudgetDetail detialDB)
        {
            try
            {
                List<ConstructionBudgetDetail> cbList = new List<ConstructionBudgetDetail>();

                // 削除PK
                string prmString = detialDB.CreatePrimarykeyString(m_ConstructionCode,0,0,"");

                // データを取得
                if (detialDB.SelectAction(prmString, ref cbList, false) == false)
                {
                    MessageBox.Show("工事予算書明細データ：削除確認に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // When no detail rows exist the delete counts as successful, just as for the
                // header.
                if (cbList.Count == 0)
                {
                    return true;
                }

                // 対象レコードの削除処理
                if (detialDB.DeleteAction(prmString, false) == false)
                {
                    MessageBox.Show("工事予算書明細データ：削除に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return false;
            }
        }

        /// <summary>
        /// 対象行の空白行が判定
        /// </summary>
        /// <param name="LineCnt">対象行</param>
        /// <returns>true:空白行またはプログラム固定行、false:違う</returns>
        private bool BlankLine(int LineCnt)
        {
            // A row counts as blank when column 18 is empty according to chkCellBlank, or when it
            // is a program-fixed row (value 1). Any other value counts as a normal row.
            DataGridViewRow row = dgvAllDisplay.Rows[LineCnt];

            // 空白フラグ確認
            if (CommonMotions.chkCellBlank(row.Cells[18].Value))
            {   // 空白状態
                return true;
            }
            else if (CommonMotions.cnvInt(row.Cells[18].Value) == 1)
            {   // プログラム固定行
                return true;
            }

            return false;
        }

        /// <summary>
        /// 下請け指定ダイアログ
        /// </summary>
        private void ShowSubConstructorDiag()
        {
            // The modal child form is disposed in finally on every path, including cancel and
            // exception.
            FrmSubContractorDiag childForm = new FrmSubContractorDiag();
            try
            {
                DataGridViewEX dgvAllDisplay = this.dgvAllDisplay;

                // 工事コードセット
                childForm.ConstructionCode = m_ConstructionCode;
                // The dialog gets the construction code and a startup-source value of 6.
                childForm.StartupSource = 6;
                childForm.ShowDialog();
                // Closing the dialog with anything other than OK leaves the current row and the
                // change flag untouched.
                if (childForm.EndButton != DialogResult.OK)
                {
                    return;
                }

                // 協力業者データを転送
                SubContractorMaster data = childForm.SelectData;
                // The chosen contractor's type, code and name go into columns 7, 8 and 9 of the
                // current row, the same columns the supplier dialog fills.
                dgvAllDisplay.CurrentRow.Cells[7].Value = childForm.DataType;
                dgvAllDisplay.CurrentRow.Cells[8].Value = data.CompanyCode;
                dgvAllDisplay.CurrentRow.Cells[9].Value = data.CompanyName;

                m_bChengeAns = true;

                return;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return;
            }
            finally
            {
                childForm.Dispose();
                childForm = null;
            }
        }

        /// <summary>
        /// 専門業者指定ダイアログ
        /// </summary>
        private void ShowSuppliersDiag()
        {
            // Chooses a supplier for the current row. The dialog is disposed in finally whatever
            // the outcome.
            FrmSuppliersDiag childForm = new FrmSuppliersDiag();
            try
            {
                DataGridViewEX dgvAllDisplay = this.dgvAllDisplay;

                // 工事コードセット
                childForm.ConstructionCode = m_ConstructionCode;
                childForm.ShowDialog();
                if (childForm.EndButton == DialogResult.OK)
                {
                    // 業者データマスタ
                    SuppliersMaster data = childForm.SelectData;
                    // Supplier rows always get company type 0. The display name is made of both
                    // name parts joined by a space.
                    dgvAllDisplay.CurrentRow.Cells[7].Value = 0;
                    dgvAllDisplay.CurrentRow.Cells[8].Value = data.SuppliersCode;
                    dgvAllDisplay.CurrentRow.Cells[9].Value = data.SuppliersName1 + " " + data.SuppliersName2;
                    m_bChengeAns = true;
                }

                return;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return;
            }
            finally
            {
                childForm.Dispose();
                childForm = null;
            }
        }

        /// <summary>
        /// カレントセルのデータ表示変更
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント状態</param>
        private void GridCellValidated(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewEX dgvAllDisplay = this.dgvAllDisplay;

                // 空白チェック
                DataGridViewRow row = dgvAllDisplay.Rows[e.RowIndex];
                // Recalculation runs only for editable detail rows. It needs flags 17, 16 and 18
                // to be non-null and 0, and a non-blank row; any other row returns at once.
                if (CommonMotions.chkObjectIsNull(row.Cells[17].Value))
                {
                    return;
                }
                if (CommonMotions.cnvInt(row.Cells[17].Value) != 0)
                {
                    return ;
                }
                if (CommonMotions.chkObjectIsNull(row.Cells[16].Value))
                {
                    return ;
                }
                if (CommonMotions.cnvInt(row.Cells[16].Value) != 0)
                {
                    return;
                }
                if (CommonMotions.chkObjectIsNull(row.Cells[18].Value))
                {
                    return;
                }
                if (CommonMotions.cnvInt(row.Cells[18].Value) != 0)
                {
                    return;
                }
                if(BlankLine(e.RowIndex) == true)
                {
                    return;
                }

                // カレントセル
                DataGridViewCell cell = dgvAllDisplay.Rows[e.RowIndex].Cells[e.ColumnIndex];

                int currval;
                // Only edits to the order-desired amount (12) and the execution amount (14)
                // trigger work. Any other column returns without recalculating.
                switch (e.ColumnIndex)
                {
                    case 12:    // 注文希望額
                    case 14:    // 実行予定額
                        // The edited value is converted to an integer and redisplayed with
                        // thousands separators, so fractions from cnvInt's conversion are not
                        // shown.
                        cell.Value = CommonMotions.cnvInt(cell.Value).ToString("#,0");
                        int iCurrval = CommonMotions.cnvInt(row.Cells[12].Value);
                        int fCurrval = CommonMotions.cnvInt(row.Cells[14].Value);
                        // When the order-desired amount is below a nonzero execution amount, or
                        // either is 0, column 14 takes the edited value. For example, editing
                        // column 12 to 300 while column 14 holds 500 lowers column 14 to 300.
                        // Editing column 14 itself only reassigns the same value.
                        if ((fCurrval == 0) || (iCurrval < fCurrval)|| (iCurrval == 0))
                        {
                            row.Cells[14].Value = cell.Value;
                        }
                        break;
                    default:
                        return ;
                }
                // The assessment rate in column 15 is always recomputed from the final execution
                // amount. The three totals are then rebuilt, just as after a row delete.
                currval = CommonMotions.cnvInt(row.Cells[14].Value);
                row.Cells[15].Value = CalculattionPercent(currval).ToString("0.00");

                // 合計再作成
                CreateGrossProfit(false);
                CreateNetIncome(false);
                CreateAllTotal(false);
            }
            catch (Exception se)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), se.Message);
            }
        }
    }
}
