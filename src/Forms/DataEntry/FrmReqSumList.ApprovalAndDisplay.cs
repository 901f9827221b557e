/*
 * Handles the approval actions and builds the data grid for the requisition summary list form.
 * Approve, hold and reject each ask the user to confirm. They then fill an FrmApprovalPerson with
 * the person code, approval code, target date, default order number and the rows from
 * SetApprovalInfoData, and call ApprovalDataUpDate before closing the form and clearing the
 * process. ApprovalProcess instead saves the entry data and queues the same values on a
 * process-control slot. DispGridData fetches rows through GetDispData and writes detail lines
 * through CreateLineData, SetGridData and SetLineApprovalList, adding a subtotal row whenever the
 * grouping key changes. It then refreshes the approval panel and the petition button.
 * DispReqSumTotalList and its close handler share sub-form slot 44, so a second open request
 * activates the existing window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using log4net;
using System.Windows.Forms;
using System.Drawing;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmReqSumList : Form
    {
        #region ・・・ 私的処理メソッド ・・・

        /// <summary>
        /// 承認処理
        /// </summary>
        private void ApprovalProcess()
        {
            // The entry data is saved first. If DataEntryProcess fails, nothing is queued and the
            // form stays open.
            try
            {
                //申請書データ登録
                if (!DataEntryProcess(false))
                {
                    return;
                }

                //自身の現位置を追加
                string LabourName = s_MyProcessName[m_Labourkind];
                // The four integer parameters are appended in the same order as the PersonCode,
                // ApprovalCode, OrderDate and OrderNo values set on FrmApprovalPerson in the
                // manual handlers below.
                int iNowPara = ClsExcute.NextProcess(209);
                ClsExcute.ProcControlPara[iNowPara].IntExecParameter.Add(GetConstrPersonCode());
                // The approval code is found by matching the display name of the current labour
                // kind against the values of AppovalList. First throws when no entry matches, and
                // that exception ends in the catch below, where it is only logged.
                int iAppCode = ClsExcute.AppovalList.First(x => x.Value.Equals(LabourName)).Key;
                ClsExcute.ProcControlPara[iNowPara].IntExecParameter.Add(iAppCode);
                ClsExcute.ProcControlPara[iNowPara].IntExecParameter.Add(GetTargetDate());
                ClsExcute.ProcControlPara[iNowPara].IntExecParameter.Add(CommonDefine.s_Default_OrderNo);

                ArrayList pData = new ArrayList();
                // The slot's array list is emptied before use, so earlier contents are dropped. An
                // empty pData is not added at all.
                ClsExcute.ProcControlPara[iNowPara].ArrayParameter.Clear();
                SetApprovalInfoData(ref pData, false);
                if (pData.Count > 0)
                {
                    ClsExcute.ProcControlPara[iNowPara].ArrayParameter.Add(pData);
                }

                // The form closes only after the slot holds all its parameters. An exception
                // earlier skips both Close and ClearProcess.
                Close();

                ClsExcute.ClearProcess();

            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so callers get no signal that the
                // approval step failed.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 承認ボタン手動処理
        /// </summary>
        private void OnApprovalProcess()
        {
            // The dialog form is created outside the try so that the finally disposes it on every
            // path, including a No answer.
            FrmApprovalPerson Frm = new FrmApprovalPerson();
            try
            {
                // Answering No returns before anything is written. The finally still disposes the
                // unused FrmApprovalPerson.
                if (MessageBox.Show(string.Format("{0}を承認します、よろしいでしょうか？", s_MyProcessName[m_Labourkind])
                                    , "承認確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    return;
                }

                // These are the same values, in the same order, as the integer parameters queued
                // by ApprovalProcess.
                Frm.PersonCode = GetConstrPersonCode();
                string LabourName = s_MyProcessName[m_Labourkind];
                Frm.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals(LabourName)).Key;
                Frm.OrderDate = GetTargetDate();
                Frm.OrderNo = CommonDefine.s_Default_OrderNo;

                ArrayList pData = new ArrayList();
                Frm.ArrayParam.Clear();
                SetApprovalInfoData(ref pData, false);
                if (pData.Count > 0)
                {
                    Frm.ArrayParam.Add(pData);
                }

                // This handler passes mode 2. OnHoldProcess passes 1 and NotApprovalProcess passes
                // 3. Apart from that and their message texts, the three handlers run the same
                // steps.
                if (!Frm.ApprovalDataUpDate(2, false))
                {
                    // On failure the form stays open and the process is not cleared, so the user
                    // can try again.
                    MessageBox.Show("承認に失敗しました。", "承認エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The completion message is shown before the form closes.
                CommonMotions.EntryEndMessage("承認", "");

                Close();

                ClsExcute.ClearProcess();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                Frm.Dispose();
                Frm = null;
            }


        }


        /// <summary>
        /// 保留ボタン手動処理
        /// </summary>
        private void OnHoldProcess()
        {
            // Runs the same steps as OnApprovalProcess with hold wording. Only the mode passed to
            // ApprovalDataUpDate differs.
            FrmApprovalPerson Frm = new FrmApprovalPerson();
            try
            {
                if (MessageBox.Show(string.Format("{0}を保留とします、よろしいでしょうか？", s_MyProcessName[m_Labourkind])
                                    , "保留確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    return;
                }

                Frm.PersonCode = GetConstrPersonCode();
                string LabourName = s_MyProcessName[m_Labourkind];
                Frm.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals(LabourName)).Key;
                Frm.OrderDate = GetTargetDate();
                Frm.OrderNo = CommonDefine.s_Default_OrderNo;

                ArrayList pData = new ArrayList();
                Frm.ArrayParam.Clear();
                SetApprovalInfoData(ref pData, false);
                if (pData.Count > 0)
                {
                    Frm.ArrayParam.Add(pData);
                }

                // Mode 1 is used for hold.
                if (!Frm.ApprovalDataUpDate(1, false))
                {
                    MessageBox.Show("保留に失敗しました。", "保留エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                CommonMotions.EntryEndMessage("保留", "");

                Close();

                ClsExcute.ClearProcess();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                Frm.Dispose();
                Frm = null;
            }


        }

        /// <summary>
        /// 不承認ボタン手動処理
        /// </summary>
        private void NotApprovalProcess()
        {
            // Runs the same steps as OnApprovalProcess with rejection wording and a different
            // update mode.
            FrmApprovalPerson Frm = new FrmApprovalPerson();
            try
            {
                if (MessageBox.Show(string.Format("{0}を不承認します、よろしいでしょうか？", s_MyProcessName[m_Labourkind])
                                    , "不承認確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    return;
                }

                Frm.PersonCode = GetConstrPersonCode();
                string LabourName = s_MyProcessName[m_Labourkind];
                Frm.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals(LabourName)).Key;
                Frm.OrderDate = GetTargetDate();
                Frm.OrderNo = CommonDefine.s_Default_OrderNo;

                ArrayList pData = new ArrayList();
                Frm.ArrayParam.Clear();
                SetApprovalInfoData(ref pData, false);
                if (pData.Count > 0)
                {
                    Frm.ArrayParam.Add(pData);
                }

                // Mode 3 is used for rejection.
                if (!Frm.ApprovalDataUpDate(3, false))
                {
                    MessageBox.Show("不承認に失敗しました。", "不承認エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                CommonMotions.EntryEndMessage("不承認", "");

                Close();

                ClsExcute.ClearProcess();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                Frm.Dispose();
                Frm = null;
            }


        }

        /// <summary>
        /// 会社集計一覧画面表示処理
        /// </summary>
        private void DispReqSumTotalList()
        {
            try
            {
                // Slot 44 of SubFormHandleList holds this sub-form's handle.
                // FrmReqSumTotalList_FormClosed uses the same index, so the two must stay in step.
                int iSubFormNo = 44;
                FrmReqSumTotalList SubFrm = (FrmReqSumTotalList)ClsExcute.SubFormHandleList[iSubFormNo].SubFormHandle;
                // If a window is already registered, it is brought to the front and no second
                // instance is created.
                if (SubFrm != null)
                {
                    SubFrm.Activate();
                    return;
                }

                SubFrm = new FrmReqSumTotalList();
                // The process number and handle are registered before Show, so a repeated call
                // finds the open window.
                ClsExcute.SubFormHandleList[iSubFormNo].ProcessNo = 29;
                ClsExcute.SubFormHandleList[iSubFormNo].SubFormHandle = SubFrm;
                // The selected month and labour kind are handed over before the window is
                // displayed.
                SubFrm.TargetMonth = m_SelTargetDate;
                SubFrm.Labourkind = m_Labourkind;
                // The close handler clears the slot. Without it, the stored handle would still
                // point at the closed form and the Activate branch above would be taken.
                SubFrm.FormClosed += new FormClosedEventHandler(FrmReqSumTotalList_FormClosed);
                SubFrm.Show();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 会社集計一覧　画面CloseEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmReqSumTotalList_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                //'---サブフォーム停止
                int iSubFormNo = 44;
                // The handle is read from the shared slot, not from sender.
                FrmReqSumTotalList SubFrm = (FrmReqSumTotalList)ClsExcute.SubFormHandleList[iSubFormNo].SubFormHandle;

                if (SubFrm != null)
                {
                    // The form is disposed, ProcessNo is reset to 0 and the handle is set to null,
                    // which frees the slot so the next DispReqSumTotalList call builds a fresh
                    // window.
                    SubFrm.Dispose();
                    SubFrm = null;
                    ClsExcute.SubFormHandleList[iSubFormNo].ProcessNo = 0;
                    ClsExcute.SubFormHandleList[iSubFormNo].SubFormHandle = null;
                    System.GC.Collect();
                }

                // Focus returns to this list form whether or not a handle was found.
                Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 申請ボタン表示制御
        /// </summary>
        /// <param name="bNormal"></param>
        private void DispPetitionButton(bool bNormal)
        {
            // The defaults are a hidden pending-petition indicator and an enabled petition button.
            // They remain when the department or person is missing, or when the query fails or
            // throws.
            IOPersonApproval IOPersonApp = new IOPersonApproval();
            try
            {
                //'---申請待ち表示ボタン表示
                btnChkPetition.Visible = false;
                btnPetition.Enabled = true;

                //'---対象者を特定する
                int iDeptNo = this.GetDepartmentCode();
                int iPersonNo = this.GetConstrPersonCode();
                // A code below 1 means there is no target person, so the method returns with the
                // defaults.
                if (iDeptNo < 1 || iPersonNo < 1)
                {
                    return;
                }

                //'---処理区分を特定する
                int iProcNo = 0;
                // Labour kind 1 selects process number 11. Every other kind selects 12.
                if (m_Labourkind == 1)
                {
                    iProcNo = 11;
                }
                else
                {
                    iProcNo = 12;
                }

                //'---表示対象データを取得する
                StringBuilder sSQL = new StringBuilder();
                // The condition is keyed on the person, the process number and m_SelTargetDate,
                // which DispGridData sets from the month combo before calling here.
                sSQL.Append(IOPersonApp.CreatePrimarykeyString(iPersonNo, iProcNo, m_SelTargetDate,
                                                                CommonDefine.s_Default_OrderNo, 1, ""));

                List<PersonApproval> AppDatas = new List<PersonApproval>();
                // A failed select leaves the defaults in place.
                if (!IOPersonApp.SelectAction(sSQL.ToString(), ref AppDatas, true))
                {
                    return;
                }

                // The indicator is shown and petition disabled only when bNormal is true and no
                // approval record exists. For example, with the first month entry selected and
                // m_StartSourceFlg not 1, zero records gives indicator visible and button
                // disabled.
                if (bNormal && AppDatas.Count < 1)
                {
                    btnChkPetition.Visible = true;
                    btnPetition.Enabled = false;
                    return;

                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // The data access object is closed on every path, including the early returns.
                IOPersonApp.close();
                IOPersonApp = null;
            }
        }

        /// <summary>
        /// 表示データ取得処理
        /// </summary>
        /// <param name="BaseData"></param>
        /// <param name="bNormal"></param>
        /// <returns></returns>
        private bool GetDispData(ref ArrayList BaseData, bool bNormal = true)
        {
            // The SQL is built by CreateListDataSQL and then ordered by SetSQLOrder. DispGridData
            // detects a new group only when the key changes between consecutive rows, so this
            // ordering must keep each group's rows together.
            IOAllFreeSQL IO_All = new IOAllFreeSQL();
            try
            {
                StringBuilder sbSQL = new StringBuilder();
                CreateListDataSQL(ref sbSQL, bNormal);
                SetSQLOrder(ref sbSQL);
                if (!IO_All.ExecuteReader(sbSQL.ToString(), ref BaseData, true))
                {
                    return false;
                }

                // The change flag is reset only after a successful read.
                m_bChengeAns = false;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // The reader is closed on success, failure and exception alike.
                IO_All.close();
                IO_All = null;
                System.GC.Collect();
            }
        }


        /// <summary>
        /// グリッドデータ表示処理
        /// </summary>
        private void DispGridData(bool bLinking = false)
        {
            //'---データグリッドビュー参照
            DataGridViewEX dgvData = this.dgvData;
            // The scroll position is captured before the rows are cleared, so it can be restored
            // at the end.
            try
            {
                //'---展開前のスクロール位置を憶えておく
                m_BeforeDispRowIndex = dgvData.FirstDisplayedScrollingRowIndex;

                //'---更新用
                if (!bLinking)
                {
                    // When not linking, the progress bar is reset to 0..0 and shown. Its Maximum
                    // is set once the row count is known.
                    this.DataProgressBar.Value = 0;
                    this.DataProgressBar.Minimum = 0;
                    this.DataProgressBar.Maximum = 0;
                    ProgressBarCtrl(true);
                }

                // Both elements of each colour array are the same, so SetCombBoxColor receives
                // white backgrounds and black text throughout.
                Color[] BackColor = new Color[2]{
                                                System.Drawing.Color.White,
                                                System.Drawing.Color.White};

                Color[] Forecolor = new Color[2]{
                                                System.Drawing.Color.Black,
                                                System.Drawing.Color.Black};

                SetCombBoxColor(Forecolor, BackColor);

                //'---一覧グリッドビュー固有設定
                dgvData.Rows.Clear();
                // Layout is suspended for the row-by-row build below. The finally resumes it on
                // every path, including the no-data return.
                dgvData.Update();

                System.GC.Collect();

                dgvData.SuspendLayout();
                lblCellTotal.Text = string.Empty;

                this.DataGridView_ReadOnlyChange(dgvData);
                // The month is read from the combo here, so DispPetitionButton later queries the
                // month that is now selected.
                m_SelTargetDate = CommonMotions.cnvInt(cmbTargetMonth.SelectedValue);

                //'---申請待ち表示ボタン表示
                bool bNormal = true;

                // bNormal stays true only when the first month entry is selected and
                // m_StartSourceFlg is not 1. For example, choosing the second entry gives false.
                if (m_StartSourceFlg == 1 || cmbTargetMonth.SelectedIndex != 0)
                {
                    bNormal = false;
                }

                //'---データ取得
                ArrayList BaseData = new ArrayList();
                // A failed query and an empty result are handled the same way: a message is shown
                // and the grid is left empty.
                if (!GetDispData(ref BaseData, bNormal) || BaseData.Count < 1)
                {
                    MessageBox.Show("データが見つかりません。", "データエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //'---プログレスバー値の設定
                if (!bLinking)
                {
                    this.DataProgressBar.Maximum = BaseData.Count;
                }

                int iIndex = 0;
                int nBreakGridCodeColumn = 0;
                // Company mode groups on data column 3 and grid column 10. The other mode groups
                // on data column 7 and grid column 13. These pairs match SetGridData, which writes
                // work[3] to cell 10 and work[7] to cell 13.
                if (this.rdbCompany.Checked)
                {
                    iIndex = 3;
                    nBreakGridCodeColumn = 10;
                }
                else
                {
                    iIndex = 7;
                    nBreakGridCodeColumn = 13;
                }
                int nSetRowCnt = 0;
                int No = 0;
                int iGoukeiSeq = 0;
                // Starting at -1 makes the first row with any non-negative key open a group
                // without emitting a subtotal, because of the iBreakCode >= 0 guard below.
                int iBreakCode = -1;
                int AppMaxCount = 0;
                string strErrorMsg = string.Empty;

                int i;
                for (i = 0; i < BaseData.Count; i++)
                {
                    object[] work = (object[])BaseData[i];
                    int nChekckCode = CommonMotions.cnvInt(work[iIndex]);
                    if (iBreakCode != nChekckCode)
                    {
                        // When the key changes after an earlier group, that group's subtotal row
                        // is built and filled before the new group starts.
                        if (iBreakCode >= 0)
                        {
                            MakeGoukeiGyo(dgvData, iBreakCode, iGoukeiSeq, false, -1);
                            // nSetRowCnt is advanced by the count of RowsTypeDef values minus one.
                            // SetGridData overwrites it with the Rows.Add index on the next detail
                            // row.
                            nSetRowCnt = nSetRowCnt + Enum.GetValues(typeof(RowsTypeDef)).Length - 1;
                            setGoukei_DataDisp(dgvData, iBreakCode, nBreakGridCodeColumn);
                        }

                        // Groups are numbered 1, 2, 3 and so on. iGoukeiSeq advances with the
                        // group number and ends up in cell 6 of each detail row.
                        No = No + 1;
                        iGoukeiSeq = iGoukeiSeq + 1;
                        iBreakCode = nChekckCode;
                        int nKansCode = CommonMotions.cnvInt(work[1]);
                    }

                    // CreateLineData may move i past rows sharing the same detail keys, and the
                    // loop's i++ then lands on the next detail. For example, matches at 5, 6 and 7
                    // leave i at 7, and the loop continues at 8. A false result is rethrown so the
                    // catch logs it and stops the build.
                    if (!CreateLineData(BaseData, No, iGoukeiSeq, ref strErrorMsg, ref i, ref AppMaxCount, ref nSetRowCnt))
                    {
                        throw (new Exception(strErrorMsg));
                    }

                    //'---行Visible制御処理
                    DataGridViewRow NowLine = dgvData.Rows[nSetRowCnt];
                    // nSetRowCnt now holds the index of the row just added by SetGridData.
                    NowLine.Visible = true;

                    NowLine.Cells[4].Value = 1;

                    // work is the row read at the top of this iteration. When its column 27 is 1,
                    // every cell from column 9 to the last becomes read-only.
                    if (CommonMotions.cnvInt(work[27]) == 1)
                    {
                        for (int j = 9; j < dgvData.ColumnCount; j++)
                        {
                            NowLine.Cells[j].ReadOnly = true;
                        }
                    }

                    // The bar advances once per detail line written.
                    DataProgressBar.Value = DataProgressBar.Value + 1;
                    DataProgressBar.Update();
                }

                //'---最終集計行
                if (Enumerable.Count(dgvData.Rows.Cast<DataGridViewRow>().Where(x => CommonMotions.cnvInt(x.Cells[5].Value) == 0
                                                             && CommonMotions.cnvInt(x.Cells[4].Value) == 1
                                                             && CommonMotions.cnvInt(x.Cells[nBreakGridCodeColumn].Value) == iBreakCode)) > 0)
                {
                    // The last group's subtotal and the grand total are added only if some row has
                    // cell 5 = 0, cell 4 = 1 and the last break code, which SetGridData writes for
                    // detail rows. This call passes iGoukeiSeq + 1 and true, unlike the call
                    // inside the loop.
                    MakeGoukeiGyo(dgvData, iBreakCode, iGoukeiSeq + 1, true, -1);
                    setGoukei_DataDisp(dgvData, iBreakCode, nBreakGridCodeColumn);
                    setTotalGoukei();
                }

                // The current cell is set to row 0, which exists because an empty result returned
                // earlier.
                ResetNo();
                dgvData.CurrentCell = dgvData[9, 0];
                DispEditButton();
                m_Select_DataCount = BaseData.Count;
                // This is the same approval-code lookup as in the approval handlers. If the name
                // is absent, First throws and the catch logs it.
                int iAppCode = ClsExcute.AppovalList.First(x => x.Value.Equals(s_MyProcessName[m_Labourkind])).Key;
                ClsCommonApproval.CtrlPersonAppPanel(GetConstrPersonCode(), iAppCode, GetTargetDate(), 1,
                                                  m_ApplPnlList);

                //'---申請ボタン表示
                DispPetitionButton(bNormal);

                //上位処理した後、表示位置を戻す
                if (m_BeforeDispRowIndex < 0)
                {
                    // A negative saved index, meaning no row was displayed before, scrolls to the
                    // top. Otherwise the saved row is shown again.
                    dgvData.FirstDisplayedScrollingRowIndex = 0;
                }
                else
                {
                    dgvData.FirstDisplayedScrollingRowIndex = m_BeforeDispRowIndex;
                }
                // Horizontal scrolling starts at column 21 after every rebuild.
                dgvData.FirstDisplayedScrollingColumnIndex = 21;
                this.m_bChengeAns = false;

                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                // Layout resumes and the progress bar is hidden on every exit path.
                dgvData.ResumeLayout();
                ProgressBarCtrl(false);
                GC.Collect();
            }
        }



        /// <summary>
        /// 明細データ表示処理
        /// </summary>
        /// <param name="RowData"></param>
        /// <param name="iNo"></param>
        /// <param name="iGoukeiSeq"></param>
        /// <param name="strErrorMsg"></param>
        /// <param name="ReadCnt"></param>
        /// <param name="AppMaxCount"></param>
        /// <param name="nSetRowCnt"></param>
        /// <returns></returns>
        private bool CreateLineData(ArrayList RowData, int iNo, int iGoukeiSeq, ref string strErrorMsg, ref int ReadCnt, ref int AppMaxCount, ref int nSetRowCnt)
        {
            // Adds one grid row for the record at ReadCnt. It then collects every record whose
            // columns 3, 7, 41, 59 and 9 equal that record's, and treats them as the approver
            // entries of that single line.
            try
            {
                //'---行データを描画する
                object[] work = (object[])RowData[ReadCnt];
                SetGridData(iNo, iGoukeiSeq, work, ref nSetRowCnt);

                //'---明細Noが連続する行を判定する
                int BreakKey1 = CommonMotions.cnvInt(work[3]);
                int BreakKey2 = CommonMotions.cnvInt(work[7]);
                int BreakKey3 = CommonMotions.cnvInt(work[41]);
                long BreakKey4 = CommonMotions.cnvLong(work[9]);
                int BreakKey5 = CommonMotions.cnvInt(work[59]);

                // The match scans the whole list. Advancing ReadCnt by Count - 1 skips the right
                // records only when every match sits directly after ReadCnt, which the query
                // ordering must guarantee.
                List<object[]> LineRecords = ((IEnumerable)RowData)
                                        .Cast<object[]>()
                                        .Where(x => ((BreakKey1 == CommonMotions.cnvInt(x[3]))
                                                    && (BreakKey2 == CommonMotions.cnvInt(x[7])
                                                    && (BreakKey3 == CommonMotions.cnvInt(x[41])
                                                    && (BreakKey5 == CommonMotions.cnvInt(x[59])
                                                    && (BreakKey4 == CommonMotions.cnvLong(x[9])))))))
                                         .ToList();

                SetLineApprovalList(LineRecords, nSetRowCnt);

                // For example, three matches starting at ReadCnt 4 move ReadCnt to 6.
                if (LineRecords.Count > 1)
                {
                    ReadCnt += (LineRecords.Count - 1);
                }

                // AppMaxCount keeps the largest number of approver entries seen on any line.
                if (AppMaxCount < LineRecords.Count)
                {
                    AppMaxCount = LineRecords.Count;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // The message is handed back so DispGridData can rethrow it.
                strErrorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 各データ行の承認リストを設定する
        /// </summary>
        /// <param name="RowData"></param>
        /// <param name="LineCnt"></param>
        private void SetLineApprovalList(List<object[]> RowData, int LineCnt)
        {
            try
            {
                // An empty list returns without touching the grid.
                if (RowData.Count() < 1)
                {
                    return;
                }

                //'---データグリッドビュー参照
                DataGridViewEX dgvData = this.dgvData;

                // LineCnt is the row index that SetGridData obtained from Rows.Add.
                DataGridViewRow NowLine = dgvData.Rows[LineCnt];
                // Cells 38 to 41 take their base data from the first matching record only.
                object[] work = (object[])RowData[0];


                //'///////////////////////////////////////////////////////////////
                //'   基本データ
                //'///////////////////////////////////////////////////////////////
                NowLine.Cells[38].Value = CommonMotions.cnvInt(work[24]);

                NowLine.Cells[39].Value = CommonMotions.cnvString(work[25]);

                // The cell holds text in the current culture's short date format, unlike the
                // DateTime stored in each approval block.
                DateTime dt = CommonMotions.cnvDate(work[26]);
                NowLine.Cells[40].Value = dt.ToShortDateString();

                // Colour row 0 is used when column 60 is below 1, and row 1 otherwise. In each row
                // of ShoninColor, index 0 is the fore colour and index 1 the back colour.
                if (CommonMotions.cnvInt(work[60]) < 1)
                {
                    NowLine.Cells[39].Style.ForeColor = ShoninColor[0, 0];
                    NowLine.Cells[39].Style.BackColor = ShoninColor[0, 1];
                }
                else
                {
                    NowLine.Cells[39].Style.ForeColor = ShoninColor[1, 0];
                    NowLine.Cells[39].Style.BackColor = ShoninColor[1, 1];
                }

                NowLine.Cells[41].Value = CommonMotions.cnvInt(work[28]);

                //'///////////////////////////////////////////////////////////////
                //'   承認データ
                //'///////////////////////////////////////////////////////////////
                int ColNo = 0;

                for (int i = 0; i < RowData.Count; i++)
                {
                    object[] Approvaldata = (object[])RowData[i];
                    // Record i fills a block of s_ShoninBlockCnt columns starting at 42 + i ×
                    // s_ShoninBlockCnt. The code writes offsets 0 to 5 of each block.
                    ColNo = 42 + (i * s_ShoninBlockCnt);

                    NowLine.Cells[ColNo].Value = CommonMotions.cnvInt(Approvaldata[55]);

                    // The name column of each used block is made visible for the whole grid, not
                    // only for this row.
                    dgvData.Columns[ColNo + 1].Visible = true;
                    DataGridViewCell AppovalNameCell = NowLine.Cells[ColNo + 1];
                    string name = CommonMotions.cnvString(Approvaldata[56]);
                    AppovalNameCell.Value = name;

                    int Appoval = CommonMotions.cnvInt(Approvaldata[49]);

                    int ForeColorDefKind = 0;
                    // Status 2 selects colour row 1. Any other status selects row 0.
                    if (Appoval == 2)
                    {
                        ForeColorDefKind = 1;
                    }
                    else
                    {
                        ForeColorDefKind = 0;
                    }

                    AppovalNameCell.Style.ForeColor = ShoninColor[ForeColorDefKind, 0];
                    AppovalNameCell.Style.BackColor = ShoninColor[ForeColorDefKind, 1];

                    DataGridViewCell AppovalDtCell = NowLine.Cells[ColNo + 2];
                    DateTime dtAppoval = CommonMotions.cnvDate(Approvaldata[50]);
                    AppovalDtCell.Value = dtAppoval;

                    NowLine.Cells[ColNo + 3].Value = CommonMotions.cnvInt(Approvaldata[57]);

                    NowLine.Cells[ColNo + 4].Value = CommonMotions.cnvInt(Approvaldata[54]);

                    // The raw status value is kept at offset 5 of the block.
                    NowLine.Cells[ColNo + 5].Value = Appoval;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }

        /// <summary>
        /// 基本データセット
        /// </summary>
        /// <param name="iNo">No</param>
        /// <param name="iGoukeiSeq">集計順</param>
        /// <param name="work">表示データ</param>
        /// <param name="nSetRowCnt">行数</param>
        private void SetGridData(int iNo, int iGoukeiSeq, object[] work, ref int nSetRowCnt)
        {
            //'---データグリッドビュー参照
            DataGridViewEX dgvData = this.dgvData;

            try
            {
                dgvData = this.dgvData;
                // Rows.Add(1) returns the new row's index, which is passed back through nSetRowCnt
                // for the caller's later cell access.
                nSetRowCnt = dgvData.Rows.Add(1);
                //'---行参照を取得（各列をセットする）
                DataGridViewRow NowLine = dgvData.Rows[nSetRowCnt];
                NowLine.Cells[0].Value = CommonMotions.cnvInt(work[5]);
                NowLine.Cells[1].Value = CommonMotions.cnvInt(work[27]);
                NowLine.Cells[2].Value = CommonMotions.cnvString(work[13]);

                // A record whose column 0 is 0 is marked Added in cell 3; any other value is
                // marked Unchanged.
                if (CommonMotions.cnvInt(work[0]) == 0)
                {
                    NowLine.Cells[3].Value = DataRowState.Added;
                }
                else
                {
                    NowLine.Cells[3].Value = DataRowState.Unchanged;
                }


                // Cell 4 = 1 and cell 5 = 0 are the values DispGridData's final-total check
                // filters on.
                NowLine.Cells[4].Value = 1;
                NowLine.Cells[5].Value = 0;

                NowLine.Cells[6].Value = iGoukeiSeq;

                NowLine.Cells[7].Value = CommonMotions.cnvInt(work[1]);

                NowLine.Cells[8].Value = CommonMotions.cnvInt(work[2]);
                NowLine.Cells[9].Value = iNo;
                int nHachu_Company_No = CommonMotions.cnvInt(work[3]);

                string strHachuCompanyName = CommonMotions.cnvString(work[4]);
                // Cells 10 and 11 both hold the company number. Cell 10 is the break column in
                // company mode.
                NowLine.Cells[10].Value = nHachu_Company_No;   //'タグ(会社No)
                NowLine.Cells[11].Value = nHachu_Company_No;
                // A company number of 0 or below shows s_UnknownString as both value and tooltip,
                // while cell 16 below always receives the raw name.
                NowLine.Cells[12].Value = (nHachu_Company_No > 0 ? strHachuCompanyName : s_UnknownString);   //'ラベル(会社名)
                NowLine.Cells[12].ToolTipText = (nHachu_Company_No > 0 ? strHachuCompanyName : s_UnknownString);   //'ラベル(会社名)
                int iJojyoushokuchoCode = CommonMotions.cnvInt(work[62]);
                // The "#" format prints an empty string for 0, so a missing code leaves the cell
                // blank. For example, 15 gives "15".
                NowLine.Cells[14].Value = iJojyoushokuchoCode.ToString("#");

                int iJyojyoNo = CommonMotions.cnvInt(work[7]);
                string strJojyoName = CommonMotions.cnvString(work[8]);
                // Cell 13 is the break column in the non-company mode.
                NowLine.Cells[13].Value = iJyojyoNo;
                NowLine.Cells[15].Value = strJojyoName;
                NowLine.Cells[15].ToolTipText = strJojyoName;
                NowLine.Cells[16].Value = strHachuCompanyName;
                NowLine.Cells[16].ToolTipText = strHachuCompanyName;

                NowLine.Cells[19].Value = CommonMotions.cnvInt(work[63]);

                // These amounts are stored as text with group separators in the current culture.
                // For example, 1234567 gives "1,234,567" under a comma-grouping culture.
                NowLine.Cells[20].Value = CommonMotions.cnvInt(work[9]).ToString("#,0");
                NowLine.Cells[21].Value = CommonMotions.cnvInt(work[10]).ToString("#,0");
                NowLine.Cells[22].Value = CommonMotions.cnvInt(work[11]).ToString("#,0");
                NowLine.Cells[23].Value = CommonMotions.cnvInt(work[12]).ToString("#,0");
                NowLine.Cells[24].Value = CommonMotions.cnvInt(work[15]).ToString("#,0");
                NowLine.Cells[25].Value = CommonMotions.cnvInt(work[16]).ToString("#,0");
                NowLine.Cells[26].Value = CommonMotions.cnvInt(work[17]).ToString("#,0");
                NowLine.Cells[27].Value = CommonMotions.cnvInt(work[18]).ToString("#,0");
                NowLine.Cells[28].Value = CommonMotions.cnvInt(work[19]).ToString("#,0");
                NowLine.Cells[29].Value = CommonMotions.cnvInt(work[20]).ToString("#,0");
                NowLine.Cells[30].Value = CommonMotions.cnvInt(work[21]).ToString("#,0");
                NowLine.Cells[31].Value = CommonMotions.cnvInt(work[22]).ToString("#,0");

                int nKojyoKikai = CommonMotions.cnvInt(work[23]);
                // Only the value 1 is kept. Anything else is stored as 0.
                NowLine.Cells[33].Value = (nKojyoKikai == 1 ? nKojyoKikai : 0);

                NowLine.Cells[34].Value = CommonMotions.cnvString(work[37]);
                NowLine.Cells[35].Value = CommonMotions.cnvString(work[38]);
                NowLine.Cells[36].Value = CommonMotions.cnvString(work[39]);

                // s_strOverComment is written only when column 64 is 1. Otherwise cell 37 is left
                // untouched.
                if (CommonMotions.cnvInt(work[64]) == 1)
                {
                    NowLine.Cells[37].Value = s_strOverComment;
                }

                NowLine.Cells[102].Value = CommonMotions.cnvString(work[14]);

                int[] iBuffSisu = new int[3];
                iBuffSisu[0] = CommonMotions.cnvInt(work[40]);
                iBuffSisu[1] = CommonMotions.cnvInt(work[41]);
                iBuffSisu[2] = CommonMotions.cnvInt(work[42]);

                // The order is crossed: work[41] goes to cell 106 and work[42] to cell 105.
                // work[41] is also the detail number passed to SetLinkLedgerColor and one of
                // CreateLineData's match keys.
                NowLine.Cells[104].Value = iBuffSisu[0];
                NowLine.Cells[106].Value = iBuffSisu[1];
                NowLine.Cells[105].Value = iBuffSisu[2];

                int Cnt_Zansu = CommonMotions.cnvInt(work[59]);
                int Sum_Zansu = CommonMotions.cnvInt(work[58]);

                string strDispJyocho1 = string.Empty;
                // For example, Cnt_Zansu 35 and Sum_Zansu 12 give (35 − 12) / 10 + 1 = 3 by
                // integer division. That produces "2-3", padded to five characters as "2-3  ". If
                // either value is 0 or below, the cell stays empty.
                if (Cnt_Zansu > 0 && Sum_Zansu > 0)
                {
                    int iBuff1 = (Cnt_Zansu - Sum_Zansu) / 10 + 1;
                    strDispJyocho1 = string.Format("{0}-{1}", 2, iBuff1);
                    strDispJyocho1 = string.Format("{0, -5}", strDispJyocho1);
                }
                NowLine.Cells[17].Value = strDispJyocho1;

                // Column 44 is preferred, with a fallback to column 43 when it is empty. The
                // chosen text goes to both cell 18 and cell 115.
                string DispJyocho1def = CommonMotions.cnvString(work[44]);
                if (DispJyocho1def.Length < 1)
                {
                    DispJyocho1def = CommonMotions.cnvString(work[43]);
                }
                NowLine.Cells[18].Value = DispJyocho1def;
                NowLine.Cells[115].Value = DispJyocho1def;

                NowLine.Cells[108].Value = CommonMotions.cnvString(work[30]);
                NowLine.Cells[107].Value = CommonMotions.cnvInt(work[33]);
                NowLine.Cells[109].Value = CommonMotions.cnvString(work[29]);
                NowLine.Cells[112].Value = CommonMotions.cnvInt(work[34]);
                NowLine.Cells[110].Value = CommonMotions.cnvString(work[31]);
                NowLine.Cells[113].Value = CommonMotions.cnvInt(work[35]);
                NowLine.Cells[111].Value = CommonMotions.cnvString(work[32]);
                NowLine.Cells[114].Value = CommonMotions.cnvInt(work[36]);
                NowLine.Cells[116].Value = CommonMotions.cnvString(work[6]);
                NowLine.Cells[117].Value = CommonMotions.cnvInt(work[65]);

                // Colouring runs after all values are written because it reads cell 1.
                // SetReadOnlyRow is applied last.
                this.SetLinkLedgerColor(NowLine, iBuffSisu[1]);
                SetReadOnlyRow(NowLine);
            }
            catch (Exception ex)
            {
                // Exceptions are logged only, so the caller carries on with whatever cells were
                // set.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 開元簿を開いた時の色変更処理
        /// </summary>
        /// <param name="CurRow"></param>
        private void SetLinkLedgerColor(DataGridViewRow CurRow, int DetailNo)
        {
            try
            {
                // Cell 1 holds record column 27. When it is 1, cell 18 is locked.
                if (CommonMotions.cnvInt(CurRow.Cells[1].Value) == 1)
                {
                    CurRow.Cells[18].ReadOnly = true;
                }

                // Rows with DetailNo below 1 get m_RowBackColor[1] as their background. Other rows
                // use RowDefaultColor[0, 1].
                System.Drawing.Color backcolor = RowDefaultColor[0, 1];
                if (DetailNo < 1)
                {
                    backcolor = this.m_RowBackColor[1];
                }

                // Columns 9 through 37 inclusive receive the default fore colour and the chosen
                // back colour.
                for (int i = 9; i <= 37; i++)
                {
                    CurRow.Cells[i].Style.ForeColor = RowDefaultColor[0, 0];
                    CurRow.Cells[i].Style.BackColor = backcolor;
                }

                // The approval columns are recoloured only for a detail number above 0.
                if (DetailNo > 0)
                {
                    this.ResetApprovalListColor(CurRow);
                }


            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }

        }

        #endregion


    }

}
