/*
 * Runs the helper logic of the meeting-minutes entry form. It refills the department and person
 * combo boxes for the year or period of the meeting date, edits grid rows, and steps between
 * stored meeting dates. It also hands the record to the approval screen, exports or prints the
 * minutes through Excel on a background thread, and builds the context menu that opens other
 * processes. m_bChengeAns marks unsaved edits, and the approval paths save first when it is set.
 * PrintOutProceed stores the dialog choices in fields before starting the worker thread, and
 * PrintMain reads them later. The worker reaches the UI only through Invoke, via SetProgressValue
 * and ThreadCompleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using ProcessManagement.Common;
using ProcessManagement.DB;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.ControlsAction;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.SubForms;

using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using ProcessManagement.DB.Core;

using Microsoft.VisualBasic;
using ProcessID = ProcessManagement.Common.ClsExcute.ProcessExecuteNo;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmProceedings : Form
    {
        /// <summary>
        /// 担当部署の取得
        /// </summary>
        private void SetcmbDepartment()
        {
            // Rebuilds the department list from the database for the year or period of the meeting
            // date, keeping the current selection if it is still listed. m_bInitFlg is raised for
            // the whole refill and put back to its earlier value in finally, so it is restored
            // even on an early return or an exception.
            IOMDepartment DepDB = new IOMDepartment();
            bool bSaveInit = m_bInitFlg;
            m_bInitFlg = true;
            try
            {
                // The selection is read before the data source is replaced, because clearing the
                // combo below loses it; the value is restored at the end of the refill.
                int nowDepartmentCode = CommonMotions.cnvInt(cmbDepartment.SelectedValue);
                int nowYearOrPeriod = CommonMotions.ConvDate2YearOrPeriod(dtMeetingDate.Value);
                System.Text.StringBuilder sbSQL = new StringBuilder();
                CommonMotions.CreateDepCombBoxSQL(ref sbSQL, nowYearOrPeriod, false, false, true);
                System.Collections.ArrayList alResult = new ArrayList();
                // If the query fails, the method returns with the combo untouched; finally still
                // closes the reader and restores m_bInitFlg.
                if (!DepDB.ExecuteReader(sbSQL.ToString(), ref alResult, true))
                    return;

                List<KeyValuePair<int, string>> dpList = new List<KeyValuePair<int, string>>();
                // The leading (0, "") entry gives a blank choice, and code 0 is what the rest of
                // the form treats as no department (see the check for values below 1 in
                // SetcmbPersons).
                dpList.Add(new KeyValuePair<int, string>(0, ""));
                // Each row is an object array whose column 0 is the department code and column 1
                // is the display name.
                foreach (object[] obj in alResult)
                {
                    KeyValuePair<int, string> addValue;
                    addValue = new KeyValuePair<int, string>(
                            CommonMotions.cnvInt(obj[0]),
                            CommonMotions.cnvString(obj[1])
                            );
                    dpList.Add(addValue);
                }

                // The TextChanged handler is detached while the list is swapped and the selection
                // restored, so the refill does not run cmbDepartment_TextChanged; it is attached
                // again once the combo is settled.
                cmbDepartment.TextChanged -= new EventHandler(cmbDepartment_TextChanged);
                // DataSource is cleared before Items.Clear because WinForms does not allow the
                // Items collection to be changed while a data source is bound.
                cmbDepartment.DataSource = null;
                cmbDepartment.Items.Clear();
                cmbDepartment.Text = "";
                ComboBoxAction.InitDataSetCombBox(cmbDepartment, dpList, true);
                cmbDepartment.SelectedValue = nowDepartmentCode;
                cmbDepartment.TextChanged += new EventHandler(cmbDepartment_TextChanged);                
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            { 
               DepDB.close();
               DepDB = null;
               m_bInitFlg = bSaveInit;
            }
        }

        /// <summary>
        /// 作成者の取得
        /// </summary>
        /// <returns></returns>
        private int GetConstructionPersonCode()
        {
            // Picks the author code: the logged-in user's PersonCode when the person combo is
            // hidden, otherwise the selected value converted to int. Any exception is logged and
            // yields 0, the same code as the blank combo entry.
            try
            {
                //コントロールが見えてなかったらログインしている人
                //それ以外は選択された人
                if (!cmbConstructionPerson.Visible)
                {
                    return CommonMotions.LoginUserData.PersonCode;
                }
                else
                {
                    return CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}", ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 担当者コンボ作成
        /// </summary>
        private void SetcmbPersons()
        {
            // Rebuilds the person combo for the selected department and the year or period of the
            // meeting date. It uses the same save-and-restore of m_bInitFlg and the same handler
            // detach pattern as SetcmbDepartment.
            IOMPersonInCharge Persons = new IOMPersonInCharge();
            bool bSaveInit = m_bInitFlg;
            m_bInitFlg = true;
            try
            {
                int nowPersonCode = CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
                // With no department chosen (code 0 or below), the person selection is reset to
                // the blank entry instead of being carried over into the new list.
                if (CommonMotions.cnvInt(cmbDepartment.SelectedValue) < 1)
                {
                    nowPersonCode = 0;
                }
                int nowYearOrPeriod = CommonMotions.ConvDate2YearOrPeriod(dtMeetingDate.Value);
                // The department code passed to the query filters which persons are listed.
                int nowDepartmentCode = GetDepartmentCode();
                System.Text.StringBuilder sbSQL = new StringBuilder();
                CommonMotions.CreateManCombBoxSQL(ref sbSQL, nowYearOrPeriod, nowDepartmentCode, 0, false, false, true);
                System.Collections.ArrayList alResult = new ArrayList();
                if (!Persons.ExecuteReader(sbSQL.ToString(), ref alResult, true))
                    return;
                List<KeyValuePair<int, string>> manList = new List<KeyValuePair<int, string>>();
                manList.Add(new KeyValuePair<int, string>(0, ""));
                // One PersonInChargeMaster is reused for every row. Each pair copies out its int
                // code and string name, so refilling the struct on the next row does not change
                // entries already added.
                DataModel.PersonInChargeMaster ManMas = new DataModel.PersonInChargeMaster();
                foreach (object[] objlist in alResult)
                {
                    Persons.Reader2Struct(objlist, ref ManMas);
                    KeyValuePair<int, string> addValue;
                    addValue = new KeyValuePair<int, string>(
                            ManMas.PersonCode,
                            ManMas.PersonName
                            );
                    manList.Add(addValue);
                }

                // Detaching the handler keeps the refill and the restored selection from firing
                // cmbConstructionPerson_TextChanged.
                cmbConstructionPerson.TextChanged -= new EventHandler(cmbConstructionPerson_TextChanged);
                cmbConstructionPerson.DataSource = null;
                cmbConstructionPerson.Items.Clear();
                cmbConstructionPerson.Text = "";
                ComboBoxAction.InitDataSetCombBox(cmbConstructionPerson, manList, true);
                cmbConstructionPerson.SelectedValue = nowPersonCode;
                cmbConstructionPerson.TextChanged += new EventHandler(cmbConstructionPerson_TextChanged);  
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                Persons.close();
                Persons = null;
                m_bInitFlg = bSaveInit;
            }
        }

        /// <summary>
        /// 担当者が書かれた担当部署を出す
        /// </summary>
        private bool SetPerosonToDepartment()
        {
            // Fills in the department from the chosen person when no department is selected yet.
            // It returns true at once if a department code above 0 is already set. It returns
            // false when the lookup query fails or finds no row.
            IOMPersonInCharge Persons = new IOMPersonInCharge();
            try
            {
                int nowYearOrPeriod = CommonMotions.ConvDate2YearOrPeriod(dtMeetingDate.Value);
                if (GetDepartmentCode() > 0)
                {
                    return true;
                }
                System.Text.StringBuilder sbSQL = new StringBuilder();
                // The lookup is keyed by the author code from GetConstructionPersonCode, so with a
                // hidden person combo it uses the logged-in user.
                CommonMotions.CreateMan2DepInfoSQL(ref sbSQL, nowYearOrPeriod, GetConstructionPersonCode(), DateTime.MinValue);
                System.Collections.ArrayList alResult = new ArrayList();
                if (!Persons.ExecuteReader(sbSQL.ToString(), ref alResult, true))
                    return false;

                if (alResult.Count < 1)
                {
                    return false;
                }

                // Only the first returned row is used, and the department code comes from its
                // column index 2.
                object[] objlist = (object[])alResult[0];

                DataModel.PersonInChargeMaster ManMas = new DataModel.PersonInChargeMaster();
                ManMas.DepartmentCode = CommonMotions.cnvInt(objlist[2]);

                // The handler is detached so setting the department does not trigger its own
                // refill logic. SetcmbPersons is then called directly, so the person list is
                // filtered to that department while keeping the person already chosen.
                cmbDepartment.TextChanged -= new EventHandler(cmbDepartment_TextChanged);
                cmbDepartment.SelectedValue = ManMas.DepartmentCode;
                cmbDepartment.TextChanged += new EventHandler(cmbDepartment_TextChanged);
                SetcmbPersons();
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                Persons.close();
                Persons = null;
            }
        }

        /// <summary>
        /// グリッドの最終行の処理
        /// </summary>
        /// <param name="dgv"></param>
        private void GridLastLine(DataGridViewEX dgv)
        {
            // Appends a row only when the current cell is on the last row. For example, with 10
            // rows, a current index of 9 adds an eleventh row, while an index of 5 does nothing.
            // With no current cell, the null reference is caught and only logged.
            try
            {
                if (dgv.CurrentCell.RowIndex != dgv.Rows.Count - 1)
                {
                    return;
                }
                dgv.Rows.Add();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// グリッドに新規行追加
        /// </summary>
        private void GridInsertLine(DataGridViewEX dgv)
        {
            try
            {
                // Adds a blank row directly below the current row. On the last row it is appended.
                // Otherwise it goes in at nowRow + 1; for example, with current row 3 the new row
                // becomes index 3 + 1 = 4 and the old row 4 moves to 5.
                int nowRow = dgv.CurrentRow.Index;

                if (nowRow == dgv.RowCount - 1)
                {
                    dgv.Rows.Add(1);
                }
                else
                {
                    dgv.Rows.Insert(nowRow + 1, 1);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// グリッドの行消失処理
        /// </summary>
        /// <param name="dgv"></param>
        private void GridRemoveLine(DataGridViewEX dgv)
        {
            try
            {
                int nowRow = dgv.CurrentRow.Index;
                // Row deletion keeps a minimum row count for two grids. On dgvAllDisplay with 40
                // rows or fewer, or on dgvPerson with 4 rows or fewer, the current row is only
                // emptied. For example, dgvPerson with 5 rows loses the row and keeps 4, but with
                // 4 rows its cells are blanked. Every other grid always has the row removed.
                bool bDeleted = true;

                if (dgv == dgvAllDisplay)
                {
                    if (dgv.RowCount <= 40)
                        bDeleted = false;
                }
                else if (dgv == dgvPerson)
                {
                    if (dgv.RowCount <= 4)
                        bDeleted = false;
                }

                if (bDeleted)
                {
                    dgv.Rows.RemoveAt(nowRow);
                }
                else
                {
                    //最終行は消さずに、データだけ消す
                    foreach (DataGridViewCell dgvCell in dgv.Rows[nowRow].Cells)
                    {
                        // Cells are set to string.Empty rather than null, so any later null check
                        // sees them as filled with an empty value.
                        dgvCell.Value = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #region (所議）ライン上移動
        /// <summary>
        /// （所議）ライン上移動
        /// </summary>
        private void UpLineData()
        {
            try
            {
                // Moves the current row of dgvAllDisplay up by one. The top row cannot move, and a
                // row whose first three cells all report null through chkObjectIsNull is left
                // where it is.
                DataGridViewEX tempDgv = dgvAllDisplay;
                if (tempDgv.CurrentRow.Index == 0)
                {
                    return;
                }

                if ((CommonMotions.chkObjectIsNull(tempDgv.CurrentRow.Cells[0].Value))
                        && (CommonMotions.chkObjectIsNull(tempDgv.CurrentRow.Cells[1].Value))
                        && (CommonMotions.chkObjectIsNull(tempDgv.CurrentRow.Cells[2].Value)))
                {
                    return;
                }

                dgvAllDisplay.GridRowUpAction(0, 2);

                // A completed move counts as an unsaved edit, so the approval paths will save
                // before continuing.
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// （所議）ライン下移動
        /// </summary>
        private void DownLineData()
        {
            try
            {
                // Moves the current row of dgvAllDisplay down by one. It skips a row whose first
                // three cells all report null through chkObjectIsNull, and flags the move as an
                // unsaved edit.
                DataGridViewEX tempDgv = dgvAllDisplay;

                if ((CommonMotions.chkObjectIsNull(tempDgv.CurrentRow.Cells[0].Value))
                        && (CommonMotions.chkObjectIsNull(tempDgv.CurrentRow.Cells[1].Value))
                        && (CommonMotions.chkObjectIsNull(tempDgv.CurrentRow.Cells[2].Value)))
                {
                    return;
                }

                dgvAllDisplay.GridRowDownAction(0, 2);

                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 前後のデータを取得
        /// </summary>
        /// <param name="ReadPoint"></param>
        private void GetPrevNextData(int ReadPoint = 0)
        {
            try
            {
                // ReadPoint selects first, previous, next or last, using the ReadData values.
                DateTime FPNDataDate = GetFPNDataDate(ReadPoint);

                // A date later than now leaves the display unchanged. When the lookup fails,
                // GetFPNDataDate returns the DateTime.Now it captured earlier; that is not later
                // than this fresh Now, so the form moves to the current time.
                if (FPNDataDate > System.DateTime.Now)
                {
                    return;
                }

                // A date equal to the MinValue or MaxValue day is replaced by today, so the picker
                // is never set to either extreme.
                if (FPNDataDate.Date == DateTime.MinValue.Date)
                {
                    FPNDataDate = DateTime.Today;
                }

                if (FPNDataDate.Date == DateTime.MaxValue.Date)
                {
                    FPNDataDate = DateTime.Today;
                }

                // The picker is set before InitDataLoad runs, so the reload uses the new meeting
                // date.
                dtMeetingDate.Value = FPNDataDate;
                InitDataLoad();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 議事録データが格納されている日付のうち、
        /// 現在表示している日付の前後、最初の日付を取得する
        /// </summary>
        /// <param name="ReadPoint"></param>
        /// <returns></returns>
        private DateTime GetFPNDataDate(int ReadPoint)
        {
            // Builds one aggregate query per ReadPoint, always limited to m_ConstructionCode.
            // First takes the MIN date and Final the MAX date. Previous takes the MAX date
            // strictly before the displayed day, and Next the MIN date strictly after it. reDate
            // starts as DateTime.Now and is what comes back when the query fails or throws.
            System.DateTime reDate = DateTime.Now;
            IOProceedingsData Procedata = new IOProceedingsData();
            try
            {
                string strSQL = string.Empty;

                switch (ReadPoint)
                {
                    case (int)ReadData.First:
                        strSQL = "SELECT MIN(PROCEEDINGSDATADATE) FROM PROCEEDINGSDATA";
                        strSQL += string.Format(" WHERE CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                        break;
                    case (int)ReadData.Previous:
                        strSQL = "SELECT MAX(PROCEEDINGSDATADATE) FROM PROCEEDINGSDATA";
                        strSQL += string.Format(" WHERE CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                        // DATE() drops the time part, so records on the displayed day itself are
                        // excluded from Previous and Next. The text from ToShortDateString must be
                        // in yyyy/MM/dd order to match the '%Y/%m/%d' pattern of STR_TO_DATE.
                        strSQL += string.Format(" AND DATE(PROCEEDINGSDATADATE) < STR_TO_DATE('{0}','%Y/%m/%d')", dtMeetingDate.Value.ToShortDateString());
                        break;
                    case (int)ReadData.Next:
                        strSQL = "SELECT MIN(PROCEEDINGSDATADATE) FROM PROCEEDINGSDATA";
                        strSQL += string.Format(" WHERE CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                        strSQL += string.Format(" AND DATE(PROCEEDINGSDATADATE) > STR_TO_DATE('{0}','%Y/%m/%d')", dtMeetingDate.Value.ToShortDateString());
                        break;
                    case (int)ReadData.Final:
                        strSQL = "SELECT MAX(PROCEEDINGSDATADATE) FROM PROCEEDINGSDATA";
                        strSQL += string.Format(" WHERE CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                        break;
                }

                ArrayList alResult = new ArrayList();
                if (Procedata.ExecuteReader(strSQL, ref alResult, true))
                {
                    // An aggregate query returns exactly one row, so only row 0, column 0 is read.
                    reDate = CommonMotions.cnvDate(((object[])alResult[0])[0]);
                }
                return reDate;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return reDate;
            }
            finally
            {
                // The data accessor is closed in finally, on the success, failure and exception
                // paths alike.
                Procedata.close();
                Procedata = null;
            }
        }

        /// <summary>
        /// 日報カレンダー呼び出し
        /// </summary>
        private void DisplayReportCalender()
        {
            // Opens the calendar dialog, seeded with the current process number, construction code
            // and displayed date. On Cancel nothing changes. Otherwise the chosen date is applied
            // and DisplayDetail reloads the detail.
            FrmSelectCalenderData frmSCD = new FrmSelectCalenderData();
            try
            {
                //初期値をセット
                frmSCD.ExecProcNo = s_CurrentProcessNo;
                frmSCD.ConstrCode = m_ConstructionCode;
                frmSCD.StartDate = dtMeetingDate.Value;
                if (frmSCD.ShowDialog() == DialogResult.Cancel)               //ダイアログ表示でフォーム入力状態にしてキャンセルしたら
                {
                    return;
                }
                dtMeetingDate.Value = frmSCD.SelectDate;
                DisplayDetail();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here explicitly.
                frmSCD.Dispose();
                frmSCD = null;
            }
        }

        /// <summary>
        /// お願い（複数承認）
        /// </summary>
        private bool PettionProcess()
        {
            // Prepares the multi-person approval request. The sequence number is numUD1 * 100 +
            // numUD2; for example, 2 and 15 give 215. A record missing under that key is treated
            // as changed, so it is saved through DataEntryProcess(true) before any approval
            // parameters are queued. The method returns false if the save fails.
            IOProceedingsData Procedata = new IOProceedingsData();
            try
            {
                int nowProceedingsSeq = (int)(numUD1.Value * 100 + numUD2.Value);
                string PrimaryKey = Procedata.CreatePrimarykeyString(m_ConstructionCode, dtMeetingDate.Value, nowProceedingsSeq);
                DataModel.ProceedingsData outdata = new DataModel.ProceedingsData();
                if (!Procedata.SelectAction(PrimaryKey, ref outdata, true))
                {
                    m_bChengeAns = true;
                }

                if (m_bChengeAns)
                {
                    if (!DataEntryProcess(true))
                    {
                        return false;
                    }
                }

                //承認画面の起動パラメータをセット
                int nextPoint = ClsExcute.NextProcess((int)ProcessID.ApprovalScreen);
                ClsExcute.ProcControlPara[nextPoint].IntExecParameter.Add(m_ConstructionCode);
                // First throws InvalidOperationException when no AppovalList entry has the value
                // "議事録承認". That exception is caught below and the method returns false.
                int approvalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("議事録承認")).Key;
                ClsExcute.ProcControlPara[nextPoint].IntExecParameter.Add(approvalCode);
                ClsExcute.ProcControlPara[nextPoint].IntExecParameter.Add(CommonDefine.s_Default_OrderNo);

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                Procedata.close();
                Procedata = null;
            }
        }

        /// <summary>
        /// 議事録承認
        /// </summary>
        private bool OneApprovalProcess()
        {
            // Runs a single-step confirmation of the minutes. It saves first if needed, asks the
            // user, then drives FrmApprovalScreen without showing it and reports success through
            // EntryEndMessage. The approval form and the data accessor are closed in finally on
            // every path.
            FrmApprovalScreen frmApproval = new FrmApprovalScreen();
            IOProceedingsData Procedata = new IOProceedingsData();
            try
            {
                int nowProceedingsSeq = (int)(numUD1.Value * 100 + numUD2.Value);
                string PrimaryKey = Procedata.CreatePrimarykeyString(m_ConstructionCode, dtMeetingDate.Value, nowProceedingsSeq);
                DataModel.ProceedingsData outdata = new DataModel.ProceedingsData();
                if (!Procedata.SelectAction(PrimaryKey, ref outdata, true))
                {
                    m_bChengeAns = true;
                }

                if (m_bChengeAns)
                {
                    if (!DataEntryProcess(true))
                    {
                        return false;
                    }
                }

                // The save above happens before this prompt, so answering No still leaves the
                // record saved; it only skips the confirmation.
                if (MessageBox.Show("確認処理を行います、確認後は変更できません。\r\nよろしいでしょうか？", "処理確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return false;
                }

                //承認画面の変数へ初期データセット
                frmApproval.ConstructionCode = m_ConstructionCode;
                frmApproval.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("議事録承認")).Key;
                frmApproval.OrderNo = Common.CommonDefine.s_Default_OrderNo;

                //処理実行
                frmApproval.WindowState = FormWindowState.Minimized;
                frmApproval.Show();
                frmApproval.Visible = false;
                if (!frmApproval.OneApprovalProcess)
                {
                    return false;
                }
                CommonMotions.EntryEndMessage("議事録", "確認");

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                frmApproval.Close();
                frmApproval.Dispose();
                frmApproval = null;
                Procedata.close();
                Procedata = null;
            }
        }
        /// <summary>
        /// 印刷ボタン・コントロール状態セット
        /// </summary>
        /// <param name="bprint"></param>
        private void PrintButtonVisbleControl(bool bprint)
        {
            // With true, the form switches to printing mode. It hides panel2 and the navigation,
            // line, entry, delete, end and other-process buttons, disables panel1 and pnlBase, and
            // swaps the Print button for the Cancel button. False restores all of these.
            this.panel2.Visible = !bprint;
            this.panel1.Enabled = !bprint;
            this.pnlBase.Enabled = !bprint;

            btnOtherProc.Visible = !bprint;

            btnFirst.Visible = !bprint;
            btnFinal.Visible = !bprint;
            btnProv.Visible = !bprint;
            btnNext.Visible = !bprint;
            btnLineAdd.Visible = !bprint;
            btnLineDel.Visible = !bprint;
            btnDataEntry.Visible = !bprint;
            btnDataDelete.Visible = !bprint;
            btnEnd.Visible = !bprint;
            if (bprint)
            {
                this.btnPrint.Visible = false;
                this.btnCancel.Visible = true;
            }
            else
            {
                this.btnPrint.Visible = true;
                this.btnCancel.Visible = false;
            }
        }

        #region 印刷処理
        /// <summary>
        /// PDF印刷プロセス
        /// </summary>
        private void PrintOutProceed()
        {
            // Starts an export of the minutes. The confirmation dialog's EndButton decides what
            // happens: Cancel stops, Yes prints, and No saves to Excel after a folder is picked.
            // The choice, range and dates are copied into fields because PrintMain reads them on
            // the worker thread after this method has returned.
            FrmSaveFilePath frmSFP = new FrmSaveFilePath();         //保存先フォーム
            FrmPrintConfirmation FrmPConf = new FrmPrintConfirmation();     //印刷フォーム
            try
            {

                //印刷指定画面を表示
                FrmPConf.ConstructionCode = m_ConstructionCode;
                FrmPConf.ExecuteProcNo = (int)ProcessID.Proceedings;
                FrmPConf.ShowDialog();

                m_PrintresRet = FrmPConf.EndButton;
                m_PrintRange = FrmPConf.PrintRange;
                m_PrintStartDate = FrmPConf.StartDate;
                m_PrintCompDate = FrmPConf.CompDate;

                // Returning here still runs finally, so both dialogs are closed.
                if (m_PrintresRet == DialogResult.Cancel)
                    return;

                if (m_PrintresRet == DialogResult.No)         //Excel保存を選択したら
                {
                    //保存種別
                    frmSFP.SaveType = 0;
                    frmSFP.ShowDialog();
                    if (frmSFP.EndButton == DialogResult.Cancel)
                        return;

                    m_SelectSaveExcel = frmSFP.SelectPath;
                }

                //プログレスバーの進捗ﾌﾟﾛｾｽ数
                m_ProcessCount = GetProcessCount() + 2;

                //プログレスバー表示
                this.PrintProgress.Visible = true;
                this.PrintProgress.Minimum = 0;
                this.PrintProgress.Maximum = m_ProcessCount;
                this.PrintProgress.Value = 0;

                //実行
                m_Canceled = false;
                this.PrintButtonVisbleControl(true);
                m_ProgressCount = 0;
                // The worker is a background thread, so it does not keep the process alive on
                // exit. This method returns right after Start, and the UI is restored later by
                // ThreadCompleted through Invoke.
                workerThread = new Thread(new ThreadStart(this.PrintMain));
                workerThread.IsBackground = true;
                workerThread.Start();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // This finally runs as soon as the thread is started, not when printing ends; the
                // dialogs are only needed for values already copied into fields.
                frmSFP.Close();
                frmSFP = null;
                FrmPConf.Close();
                FrmPConf = null;
            }
        }

        /// <summary>
        /// 印刷対象の議事録件数
        /// </summary>
        private int GetProcessCount()
        {
            return GetPrintMeetings().Count;
        }

        /// <summary>
        /// 打合せ議事録印刷処理（印刷範囲の議事録を1件1シートで出力する）
        /// </summary>
        public void PrintMain()
        {
            // Runs on the worker thread. It opens the workbook template from the current directory
            // and writes one sheet per meeting in the print range. Then it prints, or saves to the
            // chosen folder. All control updates go through Invoke. bError records failure or
            // cancellation for the message shown at the end.
            bool bError = false;
            IOProceedingsDataAttend IOPAtt = new IOProceedingsDataAttend();
            IOProceedingsDataDetail IOPDet = new IOProceedingsDataDetail();
            IOMPersonInCharge IOPerson = new IOMPersonInCharge();
            try
            {
                m_UsedExcel = new UsedExcel();
                // The first progress step comes before the workbook is opened, and the second
                // after it opens successfully.
                this.Invoke(new SetProgressValueDelegate(SetProgressValue), ++m_ProgressCount);
                if (!m_UsedExcel.ExcelBookOpen(Environment.CurrentDirectory + CommonDefine.s_ExcelOriginalFileName))
                {
                    bError = true;
                    return;
                }
                this.Invoke(new SetProgressValueDelegate(SetProgressValue), ++m_ProgressCount);

                foreach (ProceedingsData rec in GetPrintMeetings())
                {
                    // m_Canceled is checked once per meeting, so a cancel takes effect between
                    // sheets. It sets bError, which finally turns into the interruption message.
                    if (m_Canceled)
                    {
                        bError = true;
                        return;
                    }
                    // The sheet name is the meeting date in yyyyMMdd form, an underscore, and the
                    // start time padded to four digits; for example, a start time of 930 becomes
                    // "0930".
                    m_UsedExcel.ExcelSheetGet(s_SheetName, true, rec.ProceedingsDataDate.ToString("yyyyMMdd") + "_" + rec.StartMeetingTime.ToString("0000"));

                    // 見出し：工事・日時・場所・作成者
                    PersonInChargeMaster Creator = new PersonInChargeMaster();
                    IOPerson.SelectAction(IOPerson.CreatePrimarykeyString(rec.CreatorCode), ref Creator, true);
                    m_UsedExcel.ExcelCellSet("C3", string.Format("{0}　{1}", m_ConstructionCode, m_ConstructionBaseInfoDetail.DetailString));
                    m_UsedExcel.ExcelCellSet("C4", rec.ProceedingsDataDate.ToString("yyyy年MM月dd日"));
                    // Times are stored as hhmm integers and split with / 100 and % 100. For
                    // example, 930 and 1200 become "9:30～12:00", with minutes padded to two
                    // digits.
                    m_UsedExcel.ExcelCellSet("H4", string.Format("{0}:{1:00}～{2}:{3:00}", rec.StartMeetingTime / 100, rec.StartMeetingTime % 100, rec.EndMeetingTime / 100, rec.EndMeetingTime % 100));
                    // A PalceFlag of 1 prints the fixed construction-site text; any other value
                    // prints the stored MeetingPalce.
                    m_UsedExcel.ExcelCellSet("C5", rec.PalceFlag == 1 ? "工事現場" : rec.MeetingPalce);
                    m_UsedExcel.ExcelCellSet("H5", Creator.PersonName);

                    // 出席者
                    List<ProceedingsDataAttend> lstAttend = new List<ProceedingsDataAttend>();
                    // The key string gets " ORDER BY SEQNO" appended, so attendees come back in
                    // sequence order.
                    IOPAtt.SelectAction(IOPAtt.CreatePrimarykeyString(m_ConstructionCode, rec.ProceedingsDataDate, 0, 0) + " ORDER BY SEQNO", ref lstAttend, true);
                    // Attendee rows start at sheet row 8, one per attendee, with the department in
                    // column A and the name in column E. For example, three attendees fill rows 8
                    // to 10.
                    int row = 8;
                    foreach (ProceedingsDataAttend att in lstAttend)
                    {
                        m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("A", row), att.Department);
                        m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("E", row), att.AttendName);
                        row++;
                    }

                    // 明細（保存した行位置のまま）
                    List<ProceedingsDataDetail> lstDetail = new List<ProceedingsDataDetail>();
                    IOPDet.SelectAction(IOPDet.CreatePrimarykeyString(m_ConstructionCode, rec.ProceedingsDataDate, 0, 0) + " ORDER BY SEQNO", ref lstDetail, true);
                    foreach (ProceedingsDataDetail det in lstDetail)
                    {
                        // The row number comes from the detail's SeqNo: SeqNo 1 goes to row 20 and
                        // SeqNo 5 to row 20 + 5 - 1 = 24. A gap in SeqNo values leaves a blank row
                        // on the sheet.
                        row = 20 + det.SeqNo - 1;
                        m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("A", row), det.TitleNo);
                        m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("B", row), det.Title);
                        m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString("E", row), det.ContentsText);
                    }
                    this.Invoke(new SetProgressValueDelegate(SetProgressValue), ++m_ProgressCount);
                }

                // Yes prints the sheets. No writes the book, but only when ChkDirPath accepts the
                // selected folder. The file name is the folder, a backslash, the construction code
                // and s_SheetName joined together.
                if (m_PrintresRet == DialogResult.Yes)
                {
                    m_UsedExcel.ExcelSheetPrint();
                }
                else if (m_PrintresRet == DialogResult.No)
                {
                    string filePath = m_SelectSaveExcel;
                    if (CommonMotions.ChkDirPath(filePath, true))
                    {
                        filePath += string.Format("\\{0}{1}", m_ConstructionCode, s_SheetName);
                        m_UsedExcel.SaveSwitch = true;
                        m_UsedExcel.ExcelSaveBook(filePath);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                bError = true;
            }
            finally
            {
                // Cleanup order: the data accessors are closed, then ThreadCompleted runs on the
                // UI thread through Invoke to restore the form, then the workbook is closed and
                // the field cleared. The result message comes last.
                IOPAtt.close();
                IOPDet.close();
                IOPerson.close();
                this.Invoke(new ThreadCompletedDelegate(ThreadCompleted));
                if (m_UsedExcel != null)
                {
                    m_UsedExcel.ExcelBookClose();
                }
                m_UsedExcel = null;
                if (bError)
                {
                    // bError selects the error box, and m_Canceled picks its text (interrupted or
                    // print error). A successful save shows the completion box instead; a
                    // successful print shows nothing.
                    MessageBox.Show(m_Canceled ? "印刷中断" : "印刷エラー", "印刷エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (m_PrintresRet == DialogResult.No)
                {
                    MessageBox.Show("保存が終了しました。", "終　了", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// 印刷範囲の議事録（全期間、または指定期間）
        /// </summary>
        private List<ProceedingsData> GetPrintMeetings()
        {
            // Reads the meetings to print through a parameterized query on a new MySQL connection.
            // m_PrintRange 1 adds an inclusive BETWEEN on the start and end dates, and any other
            // value takes every meeting of the construction. Rows are sorted by date and start
            // time, which also sets the sheet order. Only the six selected columns are filled into
            // each ProceedingsData.
            List<ProceedingsData> lstMeeting = new List<ProceedingsData>();
            string strSql = "SELECT PROCEEDINGSDATADATE, STARTMEETINGTIME, ENDMEETINGTIME, CREATORCODE, PALCEFLAG, MEETINGPALCE FROM PROCEEDINGSDATA WHERE CONSTRUCTIONCODE = @ConstrCode";
            if (m_PrintRange == 1)
            {
                strSql += " AND PROCEEDINGSDATADATE BETWEEN @StartDate AND @CompDate";
            }
            strSql += " ORDER BY PROCEEDINGSDATADATE, STARTMEETINGTIME";

            using (MySqlConnection con = new MySqlConnection(DBCommon.Instance.DBConnectString))
            using (MySqlCommand cmd = new MySqlCommand(strSql, con))
            {
                cmd.Parameters.AddWithValue("@ConstrCode", m_ConstructionCode);
                // .Date removes the time part from both bounds before they are sent as parameters.
                cmd.Parameters.AddWithValue("@StartDate", m_PrintStartDate.Date);
                cmd.Parameters.AddWithValue("@CompDate", m_PrintCompDate.Date);
                con.Open();
                using (MySqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ProceedingsData rec = new ProceedingsData();
                        rec.ConstructionCode = m_ConstructionCode;
                        rec.ProceedingsDataDate = CommonMotions.cnvDate(reader.GetValue(0));
                        rec.StartMeetingTime = CommonMotions.cnvInt(reader.GetValue(1));
                        rec.EndMeetingTime = CommonMotions.cnvInt(reader.GetValue(2));
                        rec.CreatorCode = CommonMotions.cnvInt(reader.GetValue(3));
                        rec.PalceFlag = CommonMotions.cnvInt(reader.GetValue(4));
                        rec.MeetingPalce = CommonMotions.cnvString(reader.GetValue(5));
                        lstMeeting.Add(rec);
                    }
                }
            }
            return lstMeeting;
        }

        /// <summary>
        /// 進捗ゲージの更新
        /// </summary>
        private void SetProgressValue(int num)
        {
            // The value is clamped to Maximum; for example, with Maximum 5, a value of 6 shows as
            // 5. This covers a second query returning more meetings than were counted. Update
            // repaints the bar immediately.
            PrintProgress.Value = Math.Min(num, PrintProgress.Maximum);
            PrintProgress.Update();
        }

        /// <summary>
        /// 印刷終了時の画面復帰
        /// </summary>
        private void ThreadCompleted()
        {
            // Runs on the UI thread through Invoke; it hides the progress bar and takes the form
            // out of printing mode.
            PrintProgress.Visible = false;
            PrintButtonVisbleControl(false);
        }
        #endregion

        #region ＣｏｎｔｅｘｔＭｅｎｕＳｔｒｉｐ
        /// <summary>
        /// 別プロセス実行用のメニューバーを作成
        /// </summary>
        /// <param name="bSubForm">true:本プロセスをSubFormモードで起動</param>
        private void CreateProcessContextMenu(bool bSubForm)
        {
            // Builds the context menu by delegating to UpDateProcessContextMenu, and only adds
            // exception logging around it.
            try
            {
                UpDateProcessContextMenu(bSubForm);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// 別プロセス実行用のメニューバーを更新
        /// </summary>
        /// <param name="bSubForm">true:本プロセスをSubFormモードで起動</param>
        private void UpDateProcessContextMenu(bool bSubForm = false)
        {
            try
            {
                //実行済プロセスを取得
                List<KeyValuePair<int, string>> lstProcessList = new List<KeyValuePair<int, string>>();
                // ClsProcessExist's static ConstructionCode is set before GetProcessList is called
                // with the current process number.
                ClsProcessExist.ConstructionCode = m_ConstructionCode;
                ClsProcessExist.GetProcessList(ref lstProcessList, s_CurrentProcessNo);

                // The menu is cleared and rebuilt on every call. "Return to menu" always comes
                // first, followed by the three group items, which are added even if they end up
                // with no children.
                m_ProcessContextMenuStrip.Items.Clear();
                m_ProcessContextMenuStrip.Items.Add(new ToolStripMenuItem("メニューへ戻る", null, ProcessExecute_MainMenu));

                //大メニュー作成
                ToolStripMenuItem tsmiorder = new ToolStripMenuItem();
                tsmiorder.Text = "受注管理";
                m_ProcessContextMenuStrip.Items.Add(tsmiorder);
                ToolStripMenuItem tsmicons = new ToolStripMenuItem();
                tsmicons.Text = "施工管理";
                m_ProcessContextMenuStrip.Items.Add(tsmicons);
                ToolStripMenuItem tsmibusiness = new ToolStripMenuItem();
                tsmibusiness.Text = "業務管理";
                m_ProcessContextMenuStrip.Items.Add(tsmibusiness);

                // One flag per group: index 0 is order management, 1 is construction management
                // and 2 is business management. SetDropDownItems sets a group's flag after its
                // first child, so every later child in that group gets a separator before it.
                bool[] bFirst = new bool[3];
                // The loop starts at index 1, so element 0 of the process list never becomes a
                // menu item.
                for (int i = 1; i < lstProcessList.Count; i++)
                {
                    KeyValuePair<int, string> prclist = lstProcessList[i];

                    //現プロセスは除く
                    if (prclist.Key == s_CurrentProcessNo)
                    {
                        continue;
                    }

                    //プロセスが実行可能かチェック
                    if (!ClsExcute.GetImplementationProcess(prclist.Key))
                    {
                        continue;
                    }

                    // Each known process number is placed in its group with its own click handler;
                    // keys not listed in this switch add nothing.
                    switch (prclist.Key)
                    {
                        case (int)ProcessID.ConstructionBaseInfo:
                            SetDropDownItems(prclist.Value, ProcessExecute_ConstructionBaseInfo, ref tsmiorder, ref bFirst[0]);
                            continue;
                        case (int)ProcessID.EstimateInput:
                            SetDropDownItems(prclist.Value, ProcessExecute_EstimateInput, ref tsmiorder, ref bFirst[0]);
                            continue;
                        case (int)ProcessID.EstimatePrint:
                            SetDropDownItems(prclist.Value, ProcessExecute_EstimatePrint, ref tsmiorder, ref bFirst[0]);
                            continue;
                        case (int)ProcessID.EstimateBudget:
                            SetDropDownItems(prclist.Value, ProcessExecute_EstimateBudget, ref tsmiorder, ref bFirst[0]);
                            continue;
                        case (int)ProcessID.ConstructionBudget:
                            SetDropDownItems(prclist.Value, ProcessExecute_ConstructionBudget, ref tsmicons, ref bFirst[1]);
                            continue;
                        case (int)ProcessID.ConstructionCopy:
                            SetDropDownItems(prclist.Value, ProcessExecute_ConstructionCopyList, ref tsmibusiness, ref bFirst[2]);
                            continue;
                        case (int)ProcessID.PurchaseOrderEntry:
                            SetDropDownItems(prclist.Value, ProcessExecute_PurchaseOrderEntry, ref tsmicons, ref bFirst[1]);
                            continue;
                        case (int)ProcessID.PurchaseOrderPrint:
                            SetDropDownItems(prclist.Value, ProcessExecute_PurchaseOrderPrint, ref tsmicons, ref bFirst[1]);
                            continue;
                        case (int)ProcessID.ConstructionLedger:
                            SetDropDownItems(prclist.Value, ProcessExecute_ConstructionLedger, ref tsmicons, ref bFirst[1]);
                            continue;
                        case (int)ProcessID.TAndPCosts:
                            SetDropDownItems(prclist.Value, ProcessExecute_TAndPCosts, ref tsmibusiness, ref bFirst[2]);
                            continue;
                        case (int)ProcessID.DRConstruction:
                            SetDropDownItems(prclist.Value, ProcessExecute_DRConstruction, ref tsmicons, ref bFirst[1]);
                            continue;
                        case (int)ProcessID.Proceedings:
                            SetDropDownItems(prclist.Value, ProcessExecute_Proceedings, ref tsmicons, ref bFirst[1]);
                            continue;
                        case (int)ProcessID.DRWork:
                            SetDropDownItems(prclist.Value, ProcessExecute_DRWork, ref tsmibusiness, ref bFirst[2]);
                            continue;
                        case (int)ProcessID.MaterialReserve:
                            SetDropDownItems(prclist.Value, ProcessExecute_MaterialReserve, ref tsmibusiness, ref bFirst[2]);
                            continue;
                        case (int)ProcessID.MaterialReturn:
                            SetDropDownItems(prclist.Value, ProcessExecute_MaterialReturn, ref tsmibusiness, ref bFirst[2]);
                            continue;
                        case (int)ProcessID.PaymentConfirmation:
                            SetDropDownItems(prclist.Value, ProcessExecute_PaymentConfirmation, ref tsmicons, ref bFirst[1]);
                            continue;
                        case (int)ProcessID.RequestInput:
                            SetDropDownItems(prclist.Value, ProcessExecute_RequestInput, ref tsmicons, ref bFirst[1]);
                            continue;
                        case (int)ProcessID.RequestPrint:
                            SetDropDownItems(prclist.Value, ProcessExecute_RequestPrint, ref tsmicons, ref bFirst[1]);
                            continue;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);

            }
        }

        /// <summary>
        /// メニュー項目登録
        /// </summary>
        /// <param name="strEventName"></param>
        /// <param name="eventHandler"></param>
        /// <param name="tsi"></param>
        /// <param name="bFirst"></param>
        private void SetDropDownItems(string strEventName, EventHandler eventHandler, ref ToolStripMenuItem tsi, ref bool bFirst)
        {
            try
            {
                // The separator goes before the item, so two items in a group appear as item,
                // separator, item.
                if (bFirst)
                {
                    tsi.DropDownItems.Add("-");
                }

                ToolStripMenuItem ts2i = new ToolStripMenuItem(strEventName, null, eventHandler);
                tsi.DropDownItems.Add(ts2i);

                // bFirst is passed by ref, so setting it here updates the caller's per-group flag.
                bFirst = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 別プロセス記録呼び出し
        /// </summary>
        private void TerminatingProcess()
        {
            try
            {
                // Walks every subform slot whose ProcessNo equals the current process and whose
                // handle is set. The slot at the index of the current process only has its fields
                // cleared. Every other such slot has its form closed and ProcFormClose called with
                // that slot index.
                for (int i = 0; i < ClsExcute.SubFormHandleList.Length; i++)
                {
                    PreserveSubFormHandle fhl = ClsExcute.SubFormHandleList[i];
                    if (fhl.ProcessNo == s_CurrentProcessNo && fhl.SubFormHandle != null)
                    {
                        if (i == s_CurrentProcessNo)
                        {
                            fhl.SubFormHandle = null;
                            fhl.ProcessNo = 0;
                        }
                        else
                        {
                            fhl.SubFormHandle.Close();
                            ClsOtherProc.ProcFormClose(i);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// ＳＳ１議事録承認画面が呼ばれたかを判断する
        /// </summary>
        /// <returns></returns>
        private bool judgmentApprovalScreen()
        {
            try
            {
                // An empty parameter list means no approval screen is active, so the method
                // returns false without indexing.
                if (ClsExcute.ProcControlPara.Count < 1)
                {
                    return false;
                }

                // Only the entry at GetNowProcessPoint is checked, comparing its ProcNo with the
                // approval-screen process number.
                if (ClsExcute.ProcControlPara[ClsExcute.GetNowProcessPoint()].ProcNo == (int)ProcessID.ApprovalScreen)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);

                return false;
            }
        }

        /// <summary>
        /// メインメニューへ戻る
        /// </summary>
        private void ProcessExecute_MainMenu(object sender, EventArgs e)
        {
            try
            {
                ClsOtherProc.ProcExec_MainMenu();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // These flags are set and the form is closed in finally, so the form closes even
                // when ProcExec_MainMenu throws. The flags are set before Close so the closing
                // handlers see them.
                m_ParentEnd = true;
                m_CloseingProcessOn = false;
                this.Close();
            }
        }

        /// <summary>
        /// 工事の紐付け・結合状態を確認する
        /// </summary>
        /// <returns>true:紐付けまたは結合あり</returns>
        private bool CheckconstrLink()
        {
            try
            {
                // The construction counts as linked when either TyingFlg or JoinFlg is nonzero;
                // for example, TyingFlg 0 with JoinFlg 1 gives true.
                bool bLink = false;
                if (m_ConstructionBaseInfo.TyingFlg != 0 || m_ConstructionBaseInfo.JoinFlg != 0)
                {
                    bLink = true;
                }
                return bLink;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 工事詳細情報呼び出し
        /// </summary>
        private void ProcessExecute_ConstructionBaseInfo(object sender, EventArgs e)
        {
            try
            {
                // A form already registered in this process's subform slot is activated instead of
                // a second one being opened. If the slot holds a different form type, the cast
                // throws, and the exception is caught and logged.
                int procNo = (int)ProcessID.ConstructionBaseInfo;
                FrmConstructionBaseInfo frm = (FrmConstructionBaseInfo)ClsExcute.SubFormHandleList[procNo].SubFormHandle;
                //既に開いていればアクティブにする
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                bool bLink = CheckconstrLink();
                frm = new FrmConstructionBaseInfo();
                // The FormClosed handler is attached before ProcExec_ConstructionBaseInfo opens
                // the form, so this form is notified when the subform closes. The link flag,
                // current process number, edit lock and this form are passed along.
                frm.FormClosed += new FormClosedEventHandler(FrmConstructionBaseInfoClosed);
                ClsOtherProc.ProcExec_ConstructionBaseInfo(ref frm, m_ConstructionCode, bLink, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 積算見積入力呼び出し
        /// </summary>
        private void ProcessExecute_EstimateInput(object sender, EventArgs e)
        {
            try
            {
                // Same open-or-activate pattern as ProcessExecute_ConstructionBaseInfo, for the
                // estimate input form.
                int procNo = (int)ProcessID.EstimateInput;
                FrmEstimateInput frm = (FrmEstimateInput)ClsExcute.SubFormHandleList[procNo].SubFormHandle;
                //既に開いていればアクティブにする
                if (frm != null)
                {
                    frm.Activate();
                    return;
                }

                bool bLink = CheckconstrLink();
                frm = new FrmEstimateInput();
                // The closed handler is hooked up before the form is handed to
                // ProcExec_EstimateInput, along with the link state, the current process number
                // and m_EditLock.
                frm.FormClosed += new FormClosedEventHandler(FrmEstimateInputClosed);
                ClsOtherProc.ProcExec_EstimateInput(ref frm, m_ConstructionCode, bLink, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
    }
}
