/*
 * Drives the estimate-budget screen's reload, save, approval and navigation steps. Saved detail
 * records are matched back onto grid rows to restore prices and notes. The same grid is compared
 * with the database, so a petition or one-step approval first saves unsaved edits, then checks
 * that the estimate is complete and the prior approval is settled before queueing the next process
 * or running the hidden approval form. Subcontractor swaps chosen in a dialog are collected in
 * m_ChangeOutSourceList and later written as bulk company-code updates. The context menu is
 * rebuilt from the process list, and its handlers reuse a sub-form already held in
 * ClsExcute.SubFormHandleList before creating a new one.
 */
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO.Compression;
using System.Linq;
using ProcessManagement.Forms.CustomControls;
using System.Security.AccessControl;
using System.Text;
using System.Windows.Forms;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmEstimateBudget : Form
    {
        #region ディスプレイ表示処理
        /// <summary>
        /// 工程編集画面再表示
        /// </summary>
        private void RestoreDspData(List<EstimateBudgetDetail> DetailDataList)
        {
            // Walks every grid row. Group-total rows are recalculated through CalcGroupTotal, and
            // ordinary detail rows get their saved negotiation price, estimate and notes copied
            // back from DetailDataList. Any exception is logged, and rows not yet reached keep
            // their current cell values.
            try
            {
                //工期
                m_dispLabelControl[5].Text = m_ConstructionTimes.ToString("0.00");

                //各明細に単価を設定
                DataGridViewEX dgvPro = dgvAllDisplay;
                // These lookup keys are reused across rows; each is overwritten from the current
                // row's cells before the lookup.
                int GroupNo = 0;
                int CompCode = 0;
                int ItemNo = 0;
                string PubCost = string.Empty;
                string Num = string.Empty;
                // -1 is the "no saved record" value returned by GetSaveDataToNegotiationPrice and
                // tested below.
                int Cost = -1;
                // Passed by ref and set only when a component-group record matches; it is not
                // reset between rows, so it can carry a value from an earlier row.
                int Estimate = 0;

                foreach (DataGridViewRow row in dgvPro.Rows)
                {
                    int RowPoint = row.Index;
                    // A non-zero group-total flag recalculates that group's total, and the row
                    // itself is never filled from saved data.
                    if (CommonMotions.cnvInt(dgvPro.Rows[RowPoint].Cells[(int)DataGridInfo.ColEstimate.GroupTotalFlg].Value) != 0)
                    {//グループ合計
                        CalcGroupTotal(CommonMotions.cnvInt(dgvPro.Rows[RowPoint].Cells[(int)DataGridInfo.ColEstimate.GroupNo].Value));
                        continue;
                    }
                    // Blank spacer lines between details have nothing to look up.
                    if (BlankLine(row.Index))
                    {//明細の空白行
                        continue;
                    }
                    // Each of the three flag tests needs a non-null cell, so a row with any of
                    // these flags missing is skipped as well as deleted and total rows.
                    if (!CommonMotions.chkObjectIsNull(row.Cells[(int)DataGridInfo.ColEstimate.GroupTotalFlg].Value)
                        && CommonMotions.cnvInt(row.Cells[(int)DataGridInfo.ColEstimate.GroupTotalFlg].Value) == 0)
                    {//グループ合計行は対象外
                        if (!CommonMotions.chkObjectIsNull(row.Cells[(int)DataGridInfo.ColEstimate.NonDispFlg].Value)
                            && CommonMotions.cnvInt(row.Cells[(int)DataGridInfo.ColEstimate.NonDispFlg].Value) != 1 )
                        {//削除行は表示しない
                            if (!CommonMotions.chkObjectIsNull(row.Cells[(int)DataGridInfo.ColEstimate.TotalLineFlg].Value)
                                &&  CommonMotions.cnvInt(row.Cells[(int)DataGridInfo.ColEstimate.TotalLineFlg].Value) != 1)
                            {//Total行表示しない
                                string Notes = String.Empty;
                                GroupNo = CommonMotions.cnvInt(row.Cells[(int)DataGridInfo.ColEstimate.GroupNo].Value);
                                CompCode = CommonMotions.cnvInt(row.Cells[(int)DataGridInfo.ColEstimate.CompCode].Value);
                                // The value read from the CompanyCode column is the one compared
                                // with the record's CompanyCode for the direct-cost group.
                                ItemNo = CommonMotions.cnvInt(row.Cells[(int)DataGridInfo.ColEstimate.CompanyCode].Value);
                                PubCost = CommonMotions.cnvString(row.Cells[(int)DataGridInfo.ColEstimate.PubCost].Value);
                                Num = CommonMotions.cnvString(row.Cells[(int)DataGridInfo.ColEstimate.Num].Value);
                                Cost = -1;
                                // Cost is -1 when no saved record in the row's group matches,
                                // otherwise the matching record's negotiation price.
                                Cost = GetSaveDataToNegotiationPrice(DetailDataList, GroupNo, CompCode, ItemNo, PubCost, Num, ref Notes, ref Estimate);
                                // Notes is written before the price test, so it is cleared when
                                // no saved record matched.
                                row.Cells[(int)DataGridInfo.ColEstimate.Notes].Value = Notes;
                                if (Cost != -1)
                                {
                                    // Formatted with thousands separators, e.g. 1234567 is shown
                                    // as "1,234,567".
                                    row.Cells[(int)DataGridInfo.ColEstimate.Cost].Value = Cost.ToString("#,0");
                                    // 手入力の見積金額（積み上げ現場管理費）も保存値を表示する
                                    if (!row.Cells[(int)DataGridInfo.ColEstimate.Estimate].ReadOnly)
                                    {
                                        // Only an editable estimate cell is overwritten; read-only
                                        // estimate cells keep their current value.
                                        row.Cells[(int)DataGridInfo.ColEstimate.Estimate].Value = Estimate.ToString("#,0");
                                    }
                                    continue;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return;
            }
        }

        /// <summary>
        /// データベースからデータ取得
        /// </summary>
        private int GetSaveDataToNegotiationPrice(List<EstimateBudgetDetail> DetailDataList
                                         , int GroupNo,int para1, int para2, string para3, string para4, ref string Notes, ref int Estimate)
        {
            // Scans DetailDataList in list order and stops at the first record of the same group
            // that matches under that group's rule. Returns -1 if nothing matched and 0 if an
            // exception is thrown. RestoreDspData tests only for -1, so in the exception case it
            // shows a price of 0.
            try
            {
                int Cost = -1;
                bool bSearch = false;
                foreach (EstimateBudgetDetail RecordSet in DetailDataList)
                {
                    // Records of other groups are passed over without any further test.
                    if (GroupNo == RecordSet.GroupCount)
                    {
                        // A group number not listed in any case never matches, so Cost stays -1
                        // for it.
                        switch (GroupNo)
                        {
                            case (int)CommonDefine.Grp.NoCost:        //直工
                                // Direct-cost rows are matched by company code alone (para2), so
                                // the first record in the group with that code wins.
                                if (RecordSet.CompanyCode == para2)
                                {                                    //協力会社コード
                                    Cost = (int)RecordSet.NegotiationPrice;
                                    bSearch = true;
                                }
                                break;
                            case (int)CommonDefine.Grp.Estimate:      //見積
                            case (int)CommonDefine.Grp.Clearn:        //清掃
                            case (int)CommonDefine.Grp.Demolition:    //解体
                            case (int)CommonDefine.Grp.Attachment:    //仮設
                            case (int)CommonDefine.Grp.Direct:        //直接
                            case (int)CommonDefine.Grp.Indirect:      //間接
                            case (int)CommonDefine.Grp.Adjustment:    //調整
                            case (int)CommonDefine.Grp.CompleteRepair://完補
                            case (int)CommonDefine.Grp.ExClusively:   //運搬
                            case (int)CommonDefine.Grp.Other:
                                // Other groups need the component code and both strings to match.
                                // Only the parameter strings are trimmed; the record strings are
                                // compared as stored, with ordinal, case-sensitive equality.
                                if (RecordSet.ComponentCode == para1 && RecordSet.FirstString.Equals(para3.Trim()) 
                                    && RecordSet.SecondString.Equals(para4.Trim()))
                                {                                    //歩掛パラメータ
                                    Cost = (int)RecordSet.NegotiationPrice;
                                    // Estimate is set only on this path; in the direct-cost case
                                    // it keeps the value the caller passed in.
                                    Estimate = (int)RecordSet.EstimatePrice;
                                    bSearch = true;
                                }
                                break;
                        }
                        // Notes is copied from the matching record only, and the loop ends there,
                        // so later duplicates are ignored.
                        if (bSearch)
                        {
                            // Notes is taken from the matching record only.
                            Notes = RecordSet.Notes;
                            break;
                        }
                    }
                }
                return Cost;
            }
            catch (Exception Except)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), Except.Message);
                return 0;
            }
        }
        #endregion
        /// <summary>
        /// サブ構成画面表示
        /// </summary>
        /// <returns></returns>
        private void ShowSubConstructorDiag()
        {
            // Lets the user pick a replacement subcontractor for the current grid row. It records
            // the old and new company codes so that ChangeEstimateData can apply the swap to saved
            // estimate details later. The dialog is disposed in finally whether or not it was
            // confirmed.
            Forms.SubForms.FrmSubContractorDiag SubContractorDiag = new Forms.SubForms.FrmSubContractorDiag();
            try
            {
                DataGridViewEX dgvPro = dgvAllDisplay;
                SubContractorDiag.ConstructionCode = m_ConstructionCode;//パラメータは直接セット
                SubContractorDiag.StartupSource = (int)CommonDefine.DiagStartupSource.EstimateBudget;   //積算予算書からの呼び出し
                SubContractorDiag.ShowDialog();
                // Only an OK result changes anything; cancelling leaves the row and
                // m_ChangeOutSourceList untouched.
                if (SubContractorDiag.EndButton == DialogResult.OK)
                {
                    SubContractorMaster MasterRecord = SubContractorDiag.SelectData;
                    // Each entry is an int array indexed by ChangeOutSource: old company code, new
                    // company code, and the row's component code.
                    int[] WrkDat = new int[(int)CommonDefine.ChangeOutSource.CountNum];
                    // The old code must be read before the cell is overwritten below, or both
                    // slots would hold the new code. A null CurrentRow throws here, and the catch
                    // logs it.
                    WrkDat[(int)CommonDefine.ChangeOutSource.OldCode] = CommonMotions.cnvInt(dgvPro.CurrentRow.Cells[(int)DataGridInfo.ColEstimate.CompanyCode].Value);
                    WrkDat[(int)CommonDefine.ChangeOutSource.NewCode] = MasterRecord.CompanyCode;
                    WrkDat[(int)CommonDefine.ChangeOutSource.GroupCode] = CommonMotions.cnvInt(dgvPro.CurrentRow.Cells[(int)DataGridInfo.ColEstimate.CompCode].Value);
                    // Entries accumulate in selection order, and ChangeEstimateData replays them
                    // in that same order.
                    m_ChangeOutSourceList.Add(WrkDat);
                    // The PubCost cell receives the company name, so the row shows the new
                    // subcontractor straight away.
                    dgvPro.CurrentRow.Cells[(int)DataGridInfo.ColEstimate.CompanyCode].Value = MasterRecord.CompanyCode;
                    dgvPro.CurrentRow.Cells[(int)DataGridInfo.ColEstimate.PubCost].Value = MasterRecord.CompanyName;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return;
            }
            finally
            {
                // Runs on every path, including after an exception in the dialog handling.
                SubContractorDiag.Dispose();
                SubContractorDiag = null;
            }
        }
        /// <summary>
        /// 歩掛データ修正
        /// </summary>
        private bool ChangeEstimateData(IOEstimateDataDetail DetailDB)
        {
            // Writes every recorded subcontractor swap to EstimateDataDetail through the caller's
            // DetailDB, one UPDATE per entry, unless the approval check at the start says to skip.
            try
            {
                // The approval key is found by the display text of its AppovalList entry. First
                // throws if no entry has that text, and the catch then returns false.
                int Key = ClsExcute.AppovalList
                    .First(x => x.Value.Equals("積算予算書承認")).Key;

                // When CheckProcessApproval returns true, the method reports success without
                // issuing any update.
                if (ClsCommonApproval.CheckProcessApproval(m_ConstructionCode, Key, CommonDefine.s_Default_OrderNo))
                {//解除処理許可「１：解除処理未許可」
                    return true;
                }

                // Entries are applied in order, so a swap of A to B followed by B to C leaves rows
                // that were A set to C.
                foreach (int[] WrkDat in m_ChangeOutSourceList)
                {
                    StringBuilder SqlString = new StringBuilder();
                    // The WHERE clause filters only on construction code and old company code, so
                    // every detail row of this construction with that company is changed, whatever
                    // component code the entry holds.
                    SqlString.AppendFormat("UPDATE EstimateDataDetail SET CompanyCode = {0}", WrkDat[(int)CommonDefine.ChangeOutSource.NewCode]);
                    SqlString.AppendFormat(" WHERE CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                    SqlString.AppendFormat(" AND COMPANYCODE = {0}", WrkDat[(int)CommonDefine.ChangeOutSource.OldCode]);

                    // The first failed update shows an error and returns false; updates already
                    // executed are not undone by this method.
                    if (!DetailDB.ExecuteNonQuery(SqlString.ToString(),false))
                    {
                        MessageBox.Show("積算予算書明細データ：協力会社コード更新に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception Except)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), Except.Message);
                return false;
            }
        }
        /// <summary>
        /// 登録処理前チェック（見積書と直工件名処理が完了しているか）
        /// </summary>
        /// <returns>True:チェックOK</returns>
        private bool EstimateLinkCheck()
        {
            // Decides whether the budget may go forward. A finished estimate approval passes at
            // once. Otherwise the estimate details must have no unassigned builder or material
            // lines, and the preceding approval in the sequence must be settled. Both data objects
            // are closed in finally.
            IOProcessApproval IOProcApproval = new IOProcessApproval();
            IOEstimateDataDetail IOEstimateDetail = new IOEstimateDataDetail();
            try
            {
                StringBuilder SqlString = new StringBuilder();
                //見積書承認のチェック
                SqlString.Append(IOProcApproval.CreatePrimarykeyString(m_ConstructionCode, 1, CommonDefine.s_Default_OrderNo, (int)CommonDefine.ApprovalState.Approval,""));
                ProcessApproval WrkRec = new ProcessApproval();
                // The key is built from the construction code, 1, the default order number and the
                // Approval state. A found record whose status is EndofApproval ends the check with
                // success.
                if (IOProcApproval.SelectAction(SqlString.ToString(), ref WrkRec, true))
                {
                    if (WrkRec.ApprovalStatus == (int)CommonDefine.ApprovalState.EndofApproval)
                    {
                        return true;
                    }
                }
                //見積書未入力のチェック
                SqlString.Clear();
                // Counts detail lines with company code 0 and a non-zero line total: builder lines
                // whose input flag is Input, plus material lines. The common temporary component,
                // own-expense lines and the company code s_AmountMoney[1].Key are excluded.
                SqlString.Append(@"SELECT");
                SqlString.Append(@" count(*)");
                SqlString.Append(@" FROM ESTIMATEDATADETAIL A");
                SqlString.AppendFormat(@" WHERE A.CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                SqlString.AppendFormat(@" And A.COMPONENTCODE != {0}", m_CommonCosts.CommonTemporyPublic);
                SqlString.Append(@" And A.MYEXPENSESFLG = 0");
                SqlString.AppendFormat(@" And A.COMPANYCODE != {0}", CommonDefine.s_AmountMoney[1].Key);
                SqlString.AppendFormat(@" And ((A.DataType = {0} And  A.InputFlg = {1} And A.CompanyCode = 0 And A.LineTotal != 0)"
                                                , (int)CommonDefine.DataType.Builder, (int)CommonDefine.DataEntryStatus.Input);
                SqlString.AppendFormat(@" Or (A.DataType = {0} And A.CompanyCode = 0 And A.LineTotal != 0))", (int)CommonDefine.DataType.Material);
                ArrayList ReadRow = new ArrayList();
                IOEstimateDetail.ExecuteReader(SqlString.ToString(), ref ReadRow, true);
                // count(*) without grouping yields one row, so ReadRow[0] holds the count. Any
                // non-zero count opens the estimate input screen and blocks the petition.
                if (CommonMotions.cnvInt(((object[])ReadRow[0])[0]) != 0)
                {
                    EstimateInputErrorDisp();
                    return false;
                }
                //一つ前の承認子のチェック
                if (!ClsCommonApproval.CheckProcessApprovalSequence(m_ConstructionCode, 2, 1))
                {
                    // Reached only when the estimate approval is not finished and no lines are
                    // missing, and the step before this one is not yet settled.
                    MessageBox.Show("１つ前の承認が確定していません。", "承認順番エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception Except)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), Except.Message);
                return false;
            }
            finally
            {
                // Both objects are closed on every path, including the early returns above.
                IOProcApproval.close();
                IOProcApproval = null;
                IOEstimateDetail.close();
                IOEstimateDetail = null;
            }
        }
        /// <summary>
        /// 見積画面表示（見積未入力処理）
        /// </summary>
        private void EstimateInputErrorDisp()
        {
            try
            {
                // Opens the estimate input screen modeless so the user can fill in the missing
                // lines. It is registered in SubFormHandleList under the current process number,
                // so the menu handler for that screen activates it instead of creating another.
                // Show does not block, so EstimateLinkCheck returns false straight away.
                int cnstPt = CommonDefine.ProcessEditScreenOfEstimateInput;
                Forms.DataEntry.FrmEstimateInput SubForm = new Forms.DataEntry.FrmEstimateInput();
                ClsExcute.SubFormHandleList[cnstPt].ProcessNo = s_CurrentProcessNo;
                ClsExcute.SubFormHandleList[cnstPt].SubFormHandle = SubForm;
                SubForm.ConstructionCode = m_ConstructionCode;
                SubForm.EditLock = m_EditLock;
                SubForm.SubForm = true;
                SubForm.ShowInTaskbar = true;
                SubForm.CheckForm = true;
                // This is the same close handler that ProcessExecute_EstimateInput attaches, so
                // both ways of opening the form share one close path.
                SubForm.FormClosed += new FormClosedEventHandler(FrmEstimateInputClosed);//クローズイベントの登録
                SubForm.Show();
            }
            catch (Exception Except)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), Except.Message);
            }
        }
        /// <summary>
        /// ディスプレイチェック
        /// </summary>
        private bool CheckBudgetData()
        {
            // Reports whether the grid still matches what is saved. It is true only if the header
            // and detail records load and each saved detail finds at least one grid row equal in
            // all nine compared fields. Grid rows without a saved counterpart do not make it
            // false, and an empty detail list returns true.
            IOEstimateBudget IOEstBudget = new IOEstimateBudget();
            IOEstimateBudgetDetail IOEstBudgetDetail = new IOEstimateBudgetDetail();
            try
            {
                string WrkPrimarykey = IOEstBudget.CreatePrimarykeyString(m_ConstructionCode);
                //積算情報レコードの取得
                EstimateBudget EstBudget = new EstimateBudget();
                // A missing header or a failed detail read returns false, which both approval
                // paths treat as unsaved changes and offer to save.
                if (!IOEstBudget.SelectAction(WrkPrimarykey, ref EstBudget, true))
                {
                    return false;
                }
                //積算明細レコードの取得
                List<EstimateBudgetDetail> DetailDataList = new List<EstimateBudgetDetail>();
                if (!IOEstBudgetDetail.SelectAction(WrkPrimarykey, ref DetailDataList, true))
                {
                    return false;
                }
                //明細をチェック
                CustomControls.DataGridViewEX dgvPro = dgvAllDisplay;
                bool bCheckFlg = true;
                foreach (EstimateBudgetDetail WrkRec in DetailDataList)
                {
                    // Only the grid side is trimmed before string comparison. Price cells go
                    // through cnvInt, so a formatted cell must convert back to the stored integer
                    // for the row to count.
                    int count = dgvPro.Rows.Cast<DataGridViewRow>()
                    .Where(x => WrkRec.GroupCount == CommonMotions.cnvInt(x.Cells[(int)DataGridInfo.ColEstimate.GroupNo].Value)
                              && WrkRec.ComponentCode == CommonMotions.cnvInt(x.Cells[(int)DataGridInfo.ColEstimate.CompCode].Value)
                              && WrkRec.ItemCode == CommonMotions.cnvInt(x.Cells[(int)DataGridInfo.ColEstimate.ItemNo].Value)
                              && WrkRec.CompanyCode == CommonMotions.cnvInt(x.Cells[(int)DataGridInfo.ColEstimate.CompanyCode].Value)
                              && WrkRec.FirstString == CommonMotions.cnvString(x.Cells[(int)DataGridInfo.ColEstimate.PubCost].Value).Trim()
                              && WrkRec.SecondString == CommonMotions.cnvString(x.Cells[(int)DataGridInfo.ColEstimate.Num].Value).Trim()
                              && WrkRec.EstimatePrice == CommonMotions.cnvInt(x.Cells[(int)DataGridInfo.ColEstimate.Estimate].Value)
                              && WrkRec.NegotiationPrice == CommonMotions.cnvInt(x.Cells[(int)DataGridInfo.ColEstimate.Cost].Value)
                              && WrkRec.Notes == CommonMotions.cnvString(x.Cells[(int)DataGridInfo.ColEstimate.Notes].Value).Trim())
                    .ToArray()
                    .Count();
                    // The first saved record with no matching row ends the scan.
                    if (count < 1)
                    {//データ不一致が発生
                        bCheckFlg = false;
                        break;
                    }
                }

                return bCheckFlg;
            }
            catch (Exception Except)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), Except.Message);
                return false;
            }
            finally
            {
                IOEstBudget.close();
                IOEstBudget = null;
                IOEstBudgetDetail.close();
                IOEstBudgetDetail = null;
            }
        }
        /// <summary>
        /// ダイアログ無しの積算予算書データベース書込み
        /// </summary>
        private bool SilentBudgerSave()
        {
            // Saves the header and the details on two connections, each in its own transaction,
            // passing true to both entry methods.
            IOEstimateBudget IOEstBudget = new IOEstimateBudget();
            IOEstimateBudgetDetail IOEstBudgetDetail = new IOEstimateBudgetDetail();
            try
            {
                IOEstBudget.connect();
                IOEstBudget.beginTran();

                IOEstBudgetDetail.connect();
                IOEstBudgetDetail.beginTran();

                //積算情報処理
                if (!EstimateBudgetDataEntry(IOEstBudget, true))
                {
                    // The detail step has not run yet, so only the header transaction needs
                    // rolling back.
                    IOEstBudget.rollback();
                    return false; 
                }

                //積算明細処理
                if (!EstimateBudgetDetailEntry(IOEstBudgetDetail,true))
                {
                    // A detail failure rolls back both transactions, so neither the header nor the
                    // details change.
                    IOEstBudget.rollback();
                    IOEstBudgetDetail.rollback();
                    return false;
                }

                // Commit order follows write order: header first, then details.
                IOEstBudget.commit();
                IOEstBudgetDetail.commit();
                return true;
            }
            catch (Exception Except)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), Except.Message);
                return false;
            }
            finally
            {
                // Both objects are closed on every path, including after an exception.
                IOEstBudget.close();
                IOEstBudget = null;
                IOEstBudgetDetail.close();
                IOEstBudgetDetail = null;
            }
        }
        /// <summary>
        /// 申請処理
        /// </summary>
        /// <returns></returns>
        private bool PettionProcess()
        {
            // Submits the budget for approval. Unsaved grid changes are offered for saving, the
            // estimate linkage is checked, and then a submission process is queued with its
            // parameters. Returns false at the first refused or failed step, before anything is
            // queued.
            try
            {
                //フォーム内容と登録内容に違いが合ったら
                bool bSilent = true;
                // A grid that differs from the database forces a save with dialogs shown (bSilent
                // false). Otherwise a save runs silently only if m_bChengeAns was already set by
                // earlier edits.
                if (!CheckBudgetData())
                {
                    DialogResult DiagAns = MessageBox.Show("表示内容で登録されていません、更新しますか？", "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DiagAns != DialogResult.Yes)
                    {
                        return false;
                    }
                    // Stays set on the form after this call, so later saves also treat the data as
                    // changed.
                    m_bChengeAns = true;    //変更扱いにする
                    bSilent = false;        //ダイアログ表示する                    
                }

                if (m_bChengeAns)
                {
                    if (!DataEntryProcess(bSilent))
                    {
                        return false;
                    }
                }

                //見積と直工件名の紐付きチェック
                if (!EstimateLinkCheck())
                {
                    return false;
                }

                //一連の申請処理に入る
                int execpoint = ClsExcute.NextProcess(CommonDefine.ProcessExecuteSubmissionPetition);
                ClsExcute.ProcControlPara[execpoint].IntExecParameter.Add(m_ConstructionCode);
                int Key = ClsExcute.AppovalList
                    .First(x => x.Value.Equals("積算予算書承認")).Key;
                ClsExcute.ProcControlPara[execpoint].IntExecParameter.Add(Key);
                ClsExcute.ProcControlPara[execpoint].IntExecParameter.Add(CommonDefine.s_Default_OrderNo);
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }
        /// <summary>
        /// １承起動処理
        /// </summary>
        /// <returns></returns>
        private bool OneApprovalProcess()
        {
            // Confirms the budget in one step. It uses the same save-if-changed logic as
            // PettionProcess, asks a final yes/no question, then runs an approval form that is
            // shown minimized and hidden, reading its OneApprovalProcess property as the result.
            FrmApprovalScreen OneApprovalProcess = new FrmApprovalScreen();
            try
            {
                //フォーム内容と登録内容に違いが合ったら
                bool bSilent = true;
                if (!CheckBudgetData())
                {
                    DialogResult DiagAns = MessageBox.Show("表示内容で登録されていません、更新しますか？", "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DiagAns != DialogResult.Yes)
                    {
                        return false;
                    }
                    m_bChengeAns = true;    //変更扱いにする
                    bSilent = false;        //ダイアログ表示する                    
                }

                if (m_bChengeAns)
                {
                    if (!DataEntryProcess(bSilent))
                    {
                        return false;
                    }
                }

                //正式承認する
                DialogResult DiagAnsr = MessageBox.Show("確認処理を行います、確認後は変更できません。\r\nよろしいでしょうか？", "処理確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Declining here returns false after any save above has already been made.
                if (DiagAnsr != DialogResult.Yes)
                {
                    return false;
                }

                //承認レコードの取得
                OneApprovalProcess.ConstructionCode = m_ConstructionCode;
                int Key = ClsExcute.AppovalList
                    .First(x => x.Value.Equals("積算予算書承認")).Key;
                OneApprovalProcess.ApprovalCode = Key;
                OneApprovalProcess.OrderNo = CommonDefine.s_Default_OrderNo;
                OneApprovalProcess.WindowState = FormWindowState.Minimized;
                OneApprovalProcess.Show();
                OneApprovalProcess.Visible = false;         //正式承認を見せない

                // A false result from the approval form is returned as is, with no end message
                // shown.
                if (!OneApprovalProcess.OneApprovalProcess)
                {
                    return false;
                }

                CommonMotions.EntryEndMessage("積算予算書", "確認");
                return true;
            }
            catch (Exception Except)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), Except.Message);
                return false;
            }
            finally
            {
                // The approval form is closed and disposed on every path, including early returns
                // before it was shown.
                OneApprovalProcess.Close();
                OneApprovalProcess.Dispose();
                OneApprovalProcess = null;
            }
        }
        /// <summary>
        /// コンテキストメニュー生成
        /// </summary>
        private void CreateProcessContextMenu(bool bSubForm)
        {
            try
            {
                // Delegates entirely to UpDateProcessContextMenu, so building and refreshing the
                // menu go through the same code.
                UpDateProcessContextMenu(bSubForm);
            }
            catch (Exception Except)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), Except.Message);
                return;
            }
        }
        /// <summary>
        /// コンテキストメニュー更新
        /// </summary>
        private void UpDateProcessContextMenu(bool bSubForm = false)
        {
            try
            {
                // Rebuilds m_ProcessContextMenuStrip from scratch. It holds a return-to-menu item,
                // three category headers, and one drop-down entry for each implemented process
                // other than the current one, placed under the category its case assigns.
                List<KeyValuePair<int, string>> ProcessNameList = new List<KeyValuePair<int, string>>();
                ClsProcessExist.ConstructionCode = m_ConstructionCode;
                // GetProcessList works from the construction code set on ClsProcessExist on the
                // line above, so that assignment must come first.
                ClsProcessExist.GetProcessList(ref ProcessNameList, s_CurrentProcessNo);

                // Clearing first lets the method run repeatedly without duplicating items.
                m_ProcessContextMenuStrip.Items.Clear();
                m_ProcessContextMenuStrip.Items.Add(new ToolStripMenuItem(
                           "メニューへ戻る",
                           null, ProcessExecute_MainMenu));     //メニューへ戻る

                ToolStripMenuItem tsiOrder = new ToolStripMenuItem();
                tsiOrder.Text = "受注管理";        //受注管理
                m_ProcessContextMenuStrip.Items.Add(tsiOrder);

                ToolStripMenuItem tsiConstruction = new ToolStripMenuItem();
                tsiConstruction.Text = "施工管理";   //施工管理
                m_ProcessContextMenuStrip.Items.Add(tsiConstruction);

                ToolStripMenuItem tsiOperationsManagement = new ToolStripMenuItem();
                tsiOperationsManagement.Text = "業務管理";     //業務管理
                m_ProcessContextMenuStrip.Items.Add(tsiOperationsManagement);

                // One flag per category records whether an entry has already been added, so
                // SetDropDownItems can put a separator before every entry after the first.
                bool[] bFirst = new bool[3];
                bFirst[(int)CommonDefine.CategoryOfContextMenu.Order] = false;
                bFirst[(int)CommonDefine.CategoryOfContextMenu.Construction] = false;
                bFirst[(int)CommonDefine.CategoryOfContextMenu.OperationsManagement] = false;
                // Starts at index 1, so the first entry of ProcessNameList never gets a menu item.
                for (int i = 1; i < ProcessNameList.Count; i++)
                {
                    KeyValuePair<int, string> Recset = ProcessNameList[i];
                    // The current process gets no entry, since this screen is already open.
                    if (Recset.Key != s_CurrentProcessNo)
                    {
                        //実装処理ならば
                        if (ClsExcute.GetImplementationProcess(Recset.Key))
                        {
                            // Each case picks the click handler and the category; a process number
                            // with no case is dropped without an entry.
                            switch (Recset.Key) 
                            {
                                case CommonDefine.ProcessEditScreenOfConstructionBaseInfo:
                                    SetDropDownItems(Recset.Value, new System.EventHandler(ProcessExecute_ConstructionBaseInfo), ref tsiOrder, ref bFirst[(int)CommonDefine.CategoryOfContextMenu.Order]);
                                    break;
                                case CommonDefine.ProcessEditScreenOfEstimateInput:
                                    SetDropDownItems(Recset.Value, new System.EventHandler(ProcessExecute_EstimateInput), ref tsiOrder, ref bFirst[(int)CommonDefine.CategoryOfContextMenu.Order]);
                                    break;
                                case CommonDefine.ProcessEditScreenOfEstimatePrint:
                                    SetDropDownItems(Recset.Value, new System.EventHandler(ProcessExecute_EstimatePrint), ref tsiOrder, ref bFirst[(int)CommonDefine.CategoryOfContextMenu.Order]);
                                    break;
                                case CommonDefine.ProcessEditScreenOfEstimateBudget:
                                    SetDropDownItems(Recset.Value, new System.EventHandler(ProcessExecute_EstimateBudget), ref tsiOrder, ref bFirst[(int)CommonDefine.CategoryOfContextMenu.Order]);
                                    break;
                                case CommonDefine.ProcessEditScreenOfConstructionBudget:
                                    SetDropDownItems(Recset.Value, new System.EventHandler(ProcessExecute_ConstructionBudget), ref tsiConstruction, ref bFirst[(int)CommonDefine.CategoryOfContextMenu.Construction]);
                                    break;
                                 case CommonDefine.ProcessEditScreenCopiedConstruction:
                                    SetDropDownItems(Recset.Value, new System.EventHandler(ProcessExecute_ConstructionCopyList), ref tsiOperationsManagement, ref bFirst[(int)CommonDefine.CategoryOfContextMenu.OperationsManagement]);
                                    break;
                                case CommonDefine.ProcessEditScreenOfPurchaseOrderInput:
                                    SetDropDownItems(Recset.Value, new System.EventHandler(ProcessExecute_PurchaseOrderEntry), ref tsiConstruction, ref bFirst[(int)CommonDefine.CategoryOfContextMenu.Construction]);
                                    break;
                                case CommonDefine.ProcessEditScreenOfPurchaseOrderPrint:
                                    SetDropDownItems(Recset.Value, new System.EventHandler(ProcessExecute_PurchaseOrderPrint), ref tsiConstruction, ref bFirst[(int)CommonDefine.CategoryOfContextMenu.Construction]);
                                    break;
                                case CommonDefine.ProcessEditScreenOfConstructionLedger:
                                    SetDropDownItems(Recset.Value, new System.EventHandler(ProcessExecute_ConstructionLedger), ref tsiConstruction, ref bFirst[(int)CommonDefine.CategoryOfContextMenu.Construction]);
                                    break;
                                case CommonDefine.ProcessEditScreenOfTandPCostBudget:
                                    SetDropDownItems(Recset.Value, new System.EventHandler(ProcessExecute_TAndPCosts), ref tsiOperationsManagement, ref bFirst[(int)CommonDefine.CategoryOfContextMenu.OperationsManagement]);
                                    break;
                                case CommonDefine.ProcessEditScreenOfDirectRequest:
                                    SetDropDownItems(Recset.Value, new System.EventHandler(ProcessExecute_DRConstruction), ref tsiConstruction, ref bFirst[(int)CommonDefine.CategoryOfContextMenu.Construction]);
                                    break;
                                case CommonDefine.ProcessEditScreenOfProceedings:
                                    SetDropDownItems(Recset.Value, new System.EventHandler(ProcessExecute_Proceedings), ref tsiConstruction, ref bFirst[(int)CommonDefine.CategoryOfContextMenu.Construction]);
                                    break;
                                case CommonDefine.ProcessEditScreenOfDailyReportInput:
                                    SetDropDownItems(Recset.Value, new System.EventHandler(ProcessExecute_DRWork), ref tsiOperationsManagement, ref bFirst[(int)CommonDefine.CategoryOfContextMenu.OperationsManagement]);
                                    break;
                                case CommonDefine.ProcessEditScreenOfMaterialReserveInput:
                                    SetDropDownItems(Recset.Value, new System.EventHandler(ProcessExecute_MaterialReserve), ref tsiOperationsManagement, ref bFirst[(int)CommonDefine.CategoryOfContextMenu.OperationsManagement]);
                                    break;
                                case CommonDefine.ProcessEditScreenOfMaterialReturnInput:
                                    SetDropDownItems(Recset.Value, new System.EventHandler(ProcessExecute_MaterialReturn), ref tsiOperationsManagement, ref bFirst[(int)CommonDefine.CategoryOfContextMenu.OperationsManagement]);
                                    break;
                                case CommonDefine.ProcessEditScreenOfPaymentConfirmation:
                                    SetDropDownItems(Recset.Value, new System.EventHandler(ProcessExecute_PaymentConfirmation), ref tsiConstruction, ref bFirst[(int)CommonDefine.CategoryOfContextMenu.Construction]);
                                    break;
                                case CommonDefine.ProcessEditScreenOfRequestInput:
                                    SetDropDownItems(Recset.Value, new System.EventHandler(ProcessExecute_RequestInput), ref tsiConstruction, ref bFirst[(int)CommonDefine.CategoryOfContextMenu.Construction]);
                                    break;
                                case CommonDefine.ProcessEditScreenOfRequestPrint:
                                    SetDropDownItems(Recset.Value, new System.EventHandler(ProcessExecute_RequestPrint), ref tsiConstruction, ref bFirst[(int)CommonDefine.CategoryOfContextMenu.Construction]);
                                    break;
                                default:    //見つからなかった
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception Except)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), Except.Message);
                return;
            }
        }

        /// <summary>
        /// コンテキストメニューのドロップダウンを登録
        /// </summary>
        /// <param name="strEventName">イベント名称</param>
        /// <param name="eventHandler">イベントハンドラ</param>
        /// <param name="tsi">メインコンテキストメニュー名称</param>
        /// <param name="bFirst">メインメニューの先頭判定</param>
        private void SetDropDownItems(string strEventName, System.EventHandler eventHandler, ref ToolStripMenuItem tsi, ref bool bFirst)
        {
            try
            {
                // For example, the first Order entry finds bFirst false and is added alone. The
                // second finds it true and gets a "-" separator first, giving item, separator,
                // item. bFirst is ref, so the state carries across calls.
                if (bFirst)
                {
                    tsi.DropDownItems.Add("-");      //「－」セパレータ
                }
                ToolStripMenuItem tmpToolStripMenuItem = new ToolStripMenuItem(strEventName, null, eventHandler);
                tsi.DropDownItems.Add(tmpToolStripMenuItem);
                bFirst = true;
            }
            catch (Exception Except)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), Except.Message);
                return;
            }
        }

        /// <summary>
        /// 起動中サブフォーム終了処理
        /// </summary>
        private void TerminatingProcess()
        {
            try
            {
                // Closes every sub-form registered under the current process number. The slot
                // whose index equals s_CurrentProcessNo is only released, by clearing its handle
                // and process number, not closed. Entries with a null handle are left alone.
                for (int Index = 0; Index < ClsExcute.SubFormHandleList.Length; Index++)
                {
                    PreserveSubFormHandle SubForm = ClsExcute.SubFormHandleList[Index];
                    if (SubForm.ProcessNo == s_CurrentProcessNo)//現在の工程番号で確認
                    {
                        if (SubForm.SubFormHandle != null)
                        {
                            if (Index == s_CurrentProcessNo)
                            {//自分自身 ウィンドウハンドルは使いまわし
                                SubForm.SubFormHandle = null;
                                SubForm.ProcessNo = 0;
                            }
                            else
                            {
                                SubForm.SubFormHandle.Close();
                                ClsOtherProc.ProcFormClose(Index);
                            }
                        }
                    }
                }
            }
            catch (Exception Except)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), Except.Message);
                return;
            }
        }
        /// <summary>
        /// 申請承認者判定
        /// </summary>
        /// <returns></returns>
        private bool judgmentApprovalScreen()
        {
            try
            {
                // True only when the process queue is non-empty and the step at GetNowProcessPoint
                // is the submission petition. An empty queue returns false before any indexing.
                if (ClsExcute.ProcControlPara.Count < 1)
                {
                    return false;
                }
                if (ClsExcute.ProcControlPara[ClsExcute.GetNowProcessPoint()].ProcNo == CommonDefine.ProcessExecuteSubmissionPetition)
                {
                    return true;
                }
                return false;
            }
            catch (Exception Except)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), Except.Message);
                return false;
            }
        }
        #region EventHandler
        private void ProcessExecute_MainMenu(Object sender, EventArgs e)
        {
            try
            {
                // The finally block closes this form even if returning to the main menu throws.
                // Both flags are set before Close, which raises this form's closing events.
                ClsOtherProc.ProcExec_MainMenu();
            }
            catch (Exception Except)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), Except.Message);
                return;
            }
            finally
            {
                m_ParentEnd = true;
                m_CloseingProcessOn = false;
                this.Close();
            }
        }
        /// <summary>
        /// 積算連動チェック
        /// </summary>
        private bool CheckconstrLink()
        {
            try
            {
                // Either flag being non-zero marks the construction as linked. The result is
                // passed to each sub-form launcher below.
                bool bConstruction = false;
                if (m_ConstructionBaseInfo.TyingFlg != 0 || m_ConstructionBaseInfo.JoinFlg != 0)
                {
                    bConstruction = true;
                }
                return bConstruction;
            }
            catch (Exception Except)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), Except.Message);
                return false;
            }
        }

        private void ProcessExecute_ConstructionBaseInfo(Object sender, EventArgs e)
        {
            try
            {
                // Activates an open instance if one is registered in the slot. Otherwise it
                // creates one, attaches its close handler before handing it to ClsOtherProc, and
                // passes the construction code, link flag, process number, edit lock and this
                // form.
                int cnstPt = CommonDefine.ProcessEditScreenOfConstructionBaseInfo;
                Forms.DataEntry.FrmConstructionBaseInfo SubForm = (Forms.DataEntry.FrmConstructionBaseInfo)ClsExcute.SubFormHandleList[cnstPt].SubFormHandle;
                if (SubForm != null)
                {
                    SubForm.Activate();
                    return;
                }
                bool bConstruction = CheckconstrLink();
                SubForm = new Forms.DataEntry.FrmConstructionBaseInfo();
                SubForm.FormClosed += new FormClosedEventHandler(FrmConstructionBaseInfoClosed);//クローズイベントの登録
                ClsOtherProc.ProcExec_ConstructionBaseInfo(ref SubForm, m_ConstructionCode, bConstruction, s_CurrentProcessNo ,m_EditLock,this);
            }
            catch (Exception Except)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), Except.Message);
            }
        }
        private void ProcessExecute_EstimateInput(Object sender, EventArgs e)
        {
            try
            {
                // Same reuse-or-create pattern for the estimate input slot, which
                // EstimateInputErrorDisp also fills.
                int cnstPt = CommonDefine.ProcessEditScreenOfEstimateInput;
                Forms.DataEntry.FrmEstimateInput SubForm = (Forms.DataEntry.FrmEstimateInput)ClsExcute.SubFormHandleList[cnstPt].SubFormHandle;
                if (SubForm != null)
                {
                    SubForm.Activate();
                    return;
                }
                bool bConstruction = CheckconstrLink();
                SubForm = new Forms.DataEntry.FrmEstimateInput();
                SubForm.FormClosed += new FormClosedEventHandler(FrmEstimateInputClosed);//クローズイベントの登録
                ClsOtherProc.ProcExec_EstimateInput(ref SubForm, m_ConstructionCode, bConstruction, s_CurrentProcessNo, m_EditLock,this);
            }
            catch (Exception Except)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), Except.Message);
            }
        }
        private void ProcessExecute_EstimatePrint(Object sender, EventArgs e)
        {
            try
            {
                // Same reuse-or-create pattern for the estimate print slot.
                int cnstPt = CommonDefine.ProcessEditScreenOfEstimatePrint;
                Forms.DataEntry.FrmEstimatePrint SubForm = (Forms.DataEntry.FrmEstimatePrint)ClsExcute.SubFormHandleList[cnstPt].SubFormHandle;
                if (SubForm != null)
                {
                    SubForm.Activate();
                    return;
                }
                bool bConstruction = CheckconstrLink();
                SubForm = new Forms.DataEntry.FrmEstimatePrint();
                SubForm.FormClosed += new FormClosedEventHandler(FrmEstimatePrintClosed);//クローズイベントの登録
                ClsOtherProc.ProcExec_EstimatePrint(ref SubForm, m_ConstructionCode, bConstruction, s_CurrentProcessNo, m_EditLock,this);
            }
            catch (Exception Except)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), Except.Message);
            }
        }
        private void ProcessExecute_EstimateBudget(Object sender, EventArgs e)
        {
            try
            {
                // A new estimate-budget form is created only if this slot holds no handle;
                // otherwise the registered one is brought to the front.
                int cnstPt = CommonDefine.ProcessEditScreenOfEstimateBudget;
                Forms.DataEntry.FrmEstimateBudget SubForm = (Forms.DataEntry.FrmEstimateBudget)ClsExcute.SubFormHandleList[cnstPt].SubFormHandle;
                if (SubForm != null)
                {
                    SubForm.Activate();
                    return;
                }
                bool bConstruction = CheckconstrLink();
                SubForm = new Forms.DataEntry.FrmEstimateBudget();
                SubForm.FormClosed += new FormClosedEventHandler(FrmEstimateBudgetClosed);//クローズイベントの登録
                ClsOtherProc.ProcExec_EstimateBudget(ref SubForm, m_ConstructionCode, bConstruction, s_CurrentProcessNo, m_EditLock,this);
            }
            catch (Exception Except)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), Except.Message);
            }
        }
        private void ProcessExecute_ConstructionBudget(Object sender, EventArgs e)
        {
            try
            {
                // Same reuse-or-create pattern for the construction budget slot.
                int cnstPt = CommonDefine.ProcessEditScreenOfConstructionBudget;
                Forms.DataEntry.FrmConstructionBudget SubForm = (Forms.DataEntry.FrmConstructionBudget)ClsExcute.SubFormHandleList[cnstPt].SubFormHandle;
                if (SubForm != null)
                {
                    SubForm.Activate();
                    return;
                }
                bool bConstruction = CheckconstrLink();
                SubForm = new Forms.DataEntry.FrmConstructionBudget();
                SubForm.FormClosed += new FormClosedEventHandler(FrmConstructionBudgetClosed);//クローズイベントの登録
                ClsOtherProc.ProcExec_ConstructionBudget(ref SubForm, m_ConstructionCode, bConstruction, s_CurrentProcessNo, m_EditLock,this);
            }
            catch (Exception Except)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), Except.Message);
            }
        }        
        #endregion
    }
}
