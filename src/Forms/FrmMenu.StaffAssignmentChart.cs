/*
 * Builds the staff assignment chart: a grid with two header rows, then one seven-row block for
 * each construction record. Each block has day-by-day colored bars covering a twelve-month window.
 * DispStaffAssignment drives the whole build. It saves the scroll position, adds the header rows,
 * runs one grouped query, looks up the detail, person and department for each record, writes the
 * labels, and calls the BarChartDrowing methods with the calendar range and a target row. Columns
 * 0 to 6 hold codes, names and row labels, and column 7 onward holds one column per calendar day
 * from the window start. GridDisplayDetail is a cell-painting helper that hides horizontal borders
 * inside blocks and draws dividers between them. Every method catches and logs its own exceptions
 * instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;


using log4net;

using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using static ProcessManagement.Common.CommonDefine;

namespace ProcessManagement.Forms
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class FrmMenu : Form
    {
        #region "共通メソッド"
        /// <summary>
        /// グリッドビューセルをカスタマイズ
        /// </summary>
        /// <param name="e"></param>
        /// <param name="dgv"></param>
        private void GridDisplayDetail(DataGridViewCellPaintingEventArgs e, Forms.CustomControls.DataGridViewEX dgv)
        {
            try
            {
                // Columns 1 and 3 hold the department and person names on row i+1 of each block.
                // From a block's last row (i+6), two rows ahead is the next block's name row
                // (i+8). So a bottom line is drawn only where the next block shows a new name, and
                // a run of blocks for the same person reads as one merged cell.
                if (e.ColumnIndex == 1)
                {
                    e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
                    e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
                    // Forces white on every paint, overriding the gray row shading that
                    // DispStaffAssignment applies to alternate blocks.
                    dgvStaffAssignment[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.White;
                    // Near the bottom of the grid there is no row two ahead, so no divider is
                    // drawn.
                    if (e.RowIndex + 2 >= dgv.RowCount) return;
                    if (CommonMotions.chkCellBlank(dgvStaffAssignment[e.ColumnIndex, e.RowIndex + 2].Value)) return;
                    e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;
                }
                else if (e.ColumnIndex == 3)
                {
                    e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
                    e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
                    dgvStaffAssignment[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.White;
                    if (e.RowIndex + 2 >= dgv.RowCount) return;
                    if (CommonMotions.chkCellBlank(dgvStaffAssignment[e.ColumnIndex, e.RowIndex + 2].Value)) return;
                    e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;
                }
                else if (e.ColumnIndex == 5)
                {
                    // Column 5 holds the construction name on row i+3. From a block's last row
                    // (i+6), four rows ahead is the next block's name row (i+10), so every block
                    // followed by another gets a divider. This column keeps its gray shading.
                    e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
                    e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
                    if (e.RowIndex + 4 >= dgv.RowCount) return;
                    if (CommonMotions.chkCellBlank(dgvStaffAssignment[e.ColumnIndex, e.RowIndex + 4].Value)) return;
                    e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;
                }
                else if (e.ColumnIndex == 6)
                {
                    // Column 6 tests column 5 instead of its own cells, so its divider appears at
                    // the same block boundaries as column 5.
                    e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
                    e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
                    if (e.RowIndex + 4 >= dgv.RowCount) return;
                    if (CommonMotions.chkCellBlank(dgvStaffAssignment[5, e.RowIndex + 4].Value)) return;
                    e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;
                }
                else
                {
                    // Every other column, including the day columns, also tests column 5, so the
                    // divider runs across the full row width.
                    e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
                    e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
                    if (e.RowIndex + 4 >= dgv.RowCount) return;
                    if (CommonMotions.chkCellBlank(dgvStaffAssignment[5, e.RowIndex + 4].Value)) return;
                    e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;
                }
            }
            catch (Exception ex)
            {
                // Painting errors are logged and swallowed so one bad cell does not stop the grid
                // from drawing.
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }
        /// <summary>
        /// 担務一覧を表示
        /// </summary>
        private void DispStaffAssignment(int HScroll = 0)
        {
            // Returns without touching the grid while m_bEndingFlg is set.
            if (m_bEndingFlg) return;

            // All five IO objects are created before the try so the finally block can close each
            // one on every exit path, including the early returns after an empty query.
            IOConstructionBaseInfo IOConstructionBaseInfo = new IOConstructionBaseInfo();
            IOConstructionBaseInfoDetail IOConstructionBaseInfoDetail = new IOConstructionBaseInfoDetail();
            IOMDepartment IOMDepartment = new IOMDepartment();
            IOMPersonInCharge IOMPersonInCharge = new IOMPersonInCharge();
            IOMHolidayCalender IOMHolidayCalender = new IOMHolidayCalender();
            int iX = -1, iY = -1;
            Forms.CustomControls.DataGridViewEX dgv = dgvStaffAssignment;

            try
            {
                // Saves the first visible column and row so the view can be restored after the
                // rebuild; -1 means nothing was captured.
                iX = dgv.FirstDisplayedScrollingColumnIndex; iY = dgv.FirstDisplayedScrollingRowIndex;

                ClearStaffAssignList();
                System.GC.Collect();

                // The two header rows (month line and day line) are frozen so they stay visible
                // during vertical scrolling. Column 6 carries their titles, and columns 1, 3 and 5
                // on the day line carry the column headings.
                dgv.Rows.Add(); dgv.Rows.Add();
                dgv.Rows[s_StaffAssignMonthLine].Frozen = true;
                dgv.Rows[s_StaffAssignDaysLine].Frozen = true;
                Font TitleFont = new Font("ＭＳ ゴシック", 10, FontStyle.Bold);
                dgv.Rows[s_StaffAssignMonthLine].Cells[6].Value = "年月";
                dgv.Rows[s_StaffAssignMonthLine].Cells[6].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgv.Rows[s_StaffAssignMonthLine].Cells[6].Style.Font = TitleFont;
                dgv.Rows[s_StaffAssignDaysLine].Cells[6].Value = "日";
                dgv.Rows[s_StaffAssignDaysLine].Cells[6].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgv.Rows[s_StaffAssignDaysLine].Cells[6].Style.Font = TitleFont;

                dgv.Rows[s_StaffAssignDaysLine].Cells[1].Value = "部署名";
                dgv.Rows[s_StaffAssignDaysLine].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgv.Rows[s_StaffAssignDaysLine].Cells[1].Style.Font = TitleFont;
                dgv.Rows[s_StaffAssignDaysLine].Cells[3].Value = "担当者名";
                dgv.Rows[s_StaffAssignDaysLine].Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgv.Rows[s_StaffAssignDaysLine].Cells[3].Style.Font = TitleFont;
                dgv.Rows[s_StaffAssignDaysLine].Cells[5].Value = "工事名";
                dgv.Rows[s_StaffAssignDaysLine].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgv.Rows[s_StaffAssignDaysLine].Cells[5].Style.Font = TitleFont;

                // 対象年月
                DateTime dtDate = System.DateTime.Now;
                // Window start is day 1 of the month five months back. If the current month is M,
                // the window runs from the first of M-5 through the last day of M+6, twelve months
                // in all.
                DateTime dtCalenderMin = new DateTime(dtDate.AddMonths(-5).Year, dtDate.AddMonths(-5).Month, 1);
                DateTime dtCalenderMax = new DateTime(dtDate.AddMonths(6).Year, dtDate.AddMonths(6).Month, DateTime.DaysInMonth(dtDate.AddMonths(6).Year, dtDate.AddMonths(6).Month));

                int wStartLine = 0;
                // 月日
                wStartLine = SetStaffAssignmentGridTitle();

                // Makes the two header rows read-only.
                dgv.Rows[0].ReadOnly = true;
                dgv.Rows[1].ReadOnly = true;

                #region "工事基本情報"
                //********************************************
                //  工事基本情報
                //********************************************
                ArrayList arrayConstInfo = new ArrayList();
                StringBuilder SQL = new StringBuilder();
                // The outer query groups on every column except A3 and A4. Several inner rows for
                // the same record therefore collapse into one, with the earliest period start and
                // the latest period end.
                SQL.Append("SELECT A1, A2, MIN(A3), MAX(A4), A5, A6, A7, A8, A9, A10, A11, A12, A13 FROM");

                SQL.Append(" (SELECT A.ConstructionCode A1,");
                SQL.Append(" A.ConstructionPersonCode A2,");
                SQL.Append(" DATE_FORMAT(A.ConstructionPeriodStart, '%Y/%m/%d') A3,");
                SQL.Append(" DATE_FORMAT(A.ConstructionPeriodEnd, '%Y/%m/%d') A4,");
                SQL.Append(" DATE_FORMAT(A.OrderDate, '%Y/%m/%d') A5,");
                SQL.Append(" DATE_FORMAT(A.OrderCompletionDate, '%Y/%m/%d') A6,");
                SQL.Append(" DATE_FORMAT(A.BillingStartDate, '%Y/%m/%d') A7,");
                SQL.Append(" DATE_FORMAT(A.OrderStartingDate, '%Y/%m/%d') A8,");
                SQL.Append(" B.EmployeeClassFlg A9,");
                SQL.Append(" C.DISPLAYORDER A10,");
                SQL.Append(" B.DISPLAYORDER A11,");
                SQL.Append(" A.OrderDate A12,");
                SQL.Append(" DATE_FORMAT(A.ConstructionPeriodEnd2, '%Y/%m/%d') A13");
                SQL.Append(" FROM ConstructionBaseInfo A, PERSONINCHARGEMASTER B, DEPARTMENTMASTER C");

                //******************************************************
                // 変化点
                //******************************************************
                List<int> statusList = new List<int>();
                // Status keys are found by their display text in ProjectsStatus. If any text is
                // absent, First throws; the catch below logs it and the grid keeps only its header
                // rows.
                statusList.Add(ProjectsStatus.First(x => x.Value.Equals("一般補修工事")).Key);//一般補修工事
                statusList.Add(ProjectsStatus.First(x => x.Value.Equals("仮 受 注")).Key);//仮 受 注
                statusList.Add(ProjectsStatus.First(x => x.Value.Equals("受　　注")).Key);//受　　注
                statusList.Add(ProjectsStatus.First(x => x.Value.Equals("部署引継")).Key);//部署引継
                statusList.Add(ProjectsStatus.First(x => x.Value.Equals("施工準備")).Key);//施工準備
                statusList.Add(ProjectsStatus.First(x => x.Value.Equals("施工開始")).Key);//施工開始
                statusList.Add(ProjectsStatus.First(x => x.Value.Equals("施工完了")).Key);//施工完了
                statusList.Add(ProjectsStatus.First(x => x.Value.Equals("空家補修工事")).Key);//空家補修工事
                statusList.Add(ProjectsStatus.First(x => x.Value.Equals("Hit'sV工事")).Key);//Hit'sV工事

                SQL.Append(CreateListSQLFluctuation());
                SQL.Append(CreateListSQL(statusList));

                //******************************************************
                SQL.Append(" And A.CONSTRUCTIONPERSONCODE = B.PERSONCODE");
                SQL.Append(" And B.DEPARTMENTCODE = C.DEPARTMENTCODE");
                // Only departments whose StaffAssignFlg is 0 take part in the chart.
                SQL.AppendFormat(" And C.StaffAssignFlg = {0}) Data", 0);
                SQL.Append(" GROUP BY A1, A2, A5, A6, A7, A8, A9, A10, A11, A12, A13");
                // Ordinals refer to A9 (employee class flag), A10 (department display order), A11
                // (person display order) and A12 (raw OrderDate). This order keeps each person's
                // records adjacent, which the name-loading logic below relies on.
                SQL.Append(" Order By 9 Asc, 10 Asc, 11 Asc, 12 Asc");

                // m_bDispFlag is cleared and then only index 1 is set.
                Array.Clear(m_bDispFlag, 0, m_bDispFlag.Length);

                m_bDispFlag[1] = true;

                DisplayControlProgressBar(true);
                // If the query fails or returns no rows, the method returns early; the finally
                // block still closes connections, restores scroll and hides the progress bar.
                if (!IOConstructionBaseInfo.ExecuteReader(SQL.ToString(), ref arrayConstInfo)) return;
                if (arrayConstInfo.Count == 0) return;
                MainProgressBar.Maximum = arrayConstInfo.Count;

                // i is the grid row where the next seven-row block begins; it starts just after
                // the header rows.
                int i = dgv.RowCount;
                // iPersonCode and iDepartmentCode remember the last codes looked up. Master
                // lookups and name writes happen only when these codes change, and the two flags
                // mark that the current block should carry the new labels.
                int iPersonCode = 0, iDepartmentCode = 0;
                bool bNameLoad = false, bDepartmentLoad = false;
                DataGridViewCellStyle ws = new DataGridViewCellStyle();
                int iWork = 1;

                foreach (object[] oConstInfo in arrayConstInfo)
                {
                    int iConstructionCode = CommonMotions.cnvInt(oConstInfo[0]);         // 工事番号
                    int iPersonInCharge = CommonMotions.cnvInt(oConstInfo[1]);             // 担当者
                    // Only detail record 2 is read, and its DetailString becomes the construction
                    // name. A record without it is skipped and adds no rows.
                    string sWhereText = string.Format(" Where (ConstructionCode = {0} And DETAILNO = {1})", iConstructionCode, 2.ToString());
                    List<ConstructionBaseInfoDetail> lstConstDetail = new List<ConstructionBaseInfoDetail>();
                    if (!IOConstructionBaseInfoDetail.SelectAction(sWhereText, ref lstConstDetail)) continue;
                    if (lstConstDetail.Count == 0) continue;

                    List<PersonInChargeMaster> lstPersonInCharge = new List<PersonInChargeMaster>();
                    List<DepartmentMaster> lstDepartment = new List<DepartmentMaster>();
                    // The person is looked up only when the code differs from the previous
                    // record's. Because of the sort order, a person's consecutive blocks show the
                    // name only on the first one.
                    if (iPersonCode != iPersonInCharge)
                    {
                        string whereText = string.Format(" Where PersonCode = {0} And DeleteFlg = {1}", iPersonInCharge, 0);
                        if (!IOMPersonInCharge.SelectAction(whereText, ref lstPersonInCharge)) continue;
                        if (lstPersonInCharge.Count == 0) continue;
                        iPersonCode = iPersonInCharge;
                        // The department is queried only when this person's department differs
                        // from the last one loaded.
                        if (iDepartmentCode != lstPersonInCharge[0].DepartmentCode)
                        {
                            string whereText2 = string.Format(" Where DepartmentCode = {0} And DeleteFlg = {1}", lstPersonInCharge[0].DepartmentCode, 0);
                            if (!IOMDepartment.SelectAction(whereText2, ref lstDepartment)) continue;
                            if (lstDepartment.Count == 0) continue;
                            iDepartmentCode = lstPersonInCharge[0].DepartmentCode;
                            bDepartmentLoad = true;
                        }
                        bNameLoad = true;
                    }
                    // Each record takes seven rows with heights 3, 15, 6, 15, 6, 15 and 3. That
                    // gives three 15-pixel bar rows at i+1, i+3 and i+5, separated by thin spacer
                    // rows.
                    for (int j = 0; j < 7; j++) { dgv.Rows.Add(); }

                    dgv.Rows[i].Height = 3;
                    dgv.Rows[i + 1].Height = 15;
                    dgv.Rows[i + 2].Height = 6;
                    dgv.Rows[i + 3].Height = 15;
                    dgv.Rows[i + 4].Height = 6;
                    dgv.Rows[i + 5].Height = 15;
                    dgv.Rows[i + 6].Height = 3;

                    for (int k = 0; k < 7; k++) { dgv.Rows[i + k].ReadOnly = true; }

                    // If the first block starts at row 2, blocks begin at rows 2, 9, 16, 23 and so
                    // on. (i-9)%14 == 0 then picks rows 9, 23, 37, so every second block is shaded
                    // gray.
                    if (i > 2 && (i - 9) % 14 == 0)
                    {
                        for (int k = 0; k < 7; k++) { dgv.Rows[i + k].DefaultCellStyle.BackColor = Color.FromArgb(224, 224, 224); }
                    }

                    // Writes the person code and name only on the block where the person changed.
                    if (bNameLoad)
                    {
                        dgv.Rows[i + 1].Cells[2].Value = lstPersonInCharge[0].PersonCode;
                        dgv.Rows[i + 1].Cells[3].Value = lstPersonInCharge[0].PersonName;
                        dgv.Rows[i + 1].Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dgv.Rows[i + 1].Cells[3].ToolTipText = lstPersonInCharge[0].PersonName;
                        bNameLoad = false;
                    }
                    if (bDepartmentLoad)
                    {
                        dgv.Rows[i + 1].Cells[0].Value = lstDepartment[0].DepartmentCode;
                        dgv.Rows[i + 1].Cells[1].Value = lstDepartment[0].DepartmentString;
                        dgv.Rows[i + 1].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        dgv.Rows[i + 1].Cells[1].ToolTipText = lstDepartment[0].DepartmentString;
                        bDepartmentLoad = false;
                    }

                    // Column 6 of each bar row shows a red label from s_StaffAssignmentFixed, with
                    // indices 0 to 2 matching rows i+1, i+3 and i+5.
                    dgv.Rows[i + 1].Cells[6].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgv.Rows[i + 1].Cells[6].Value = s_StaffAssignmentFixed[0];
                    dgv.Rows[i + 1].Cells[6].Style.ForeColor = Color.Red;

                    dgv.Rows[i + 3].Cells[6].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgv.Rows[i + 3].Cells[6].Value = s_StaffAssignmentFixed[1];
                    dgv.Rows[i + 3].Cells[6].Style.ForeColor = Color.Red;

                    dgv.Rows[i + 5].Cells[6].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgv.Rows[i + 5].Cells[6].Value = s_StaffAssignmentFixed[2];
                    dgv.Rows[i + 5].Cells[6].Style.ForeColor = Color.Red;

                    // The construction code is stored in column 4 of all seven rows, so any
                    // clicked row of a block maps back to its record.
                    for (int k = 0; k < 7; k++)
                    {
                        dgv.Rows[i + k].Cells[4].Value = iConstructionCode; //更新日付保持のため、工事番号設定。
                    }

                    dgv.Rows[i + 3].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgv.Rows[i + 3].Cells[5].Value = lstConstDetail[0].DetailString;
                    dgv.Rows[i + 3].Cells[5].ToolTipText = lstConstDetail[0].DetailString;

                    // Indices follow the SELECT order (A1 is index 0). A cnvDate result of
                    // DateTime.MinValue is treated as "no date", and the bar methods then draw
                    // nothing.
                    DateTime dtConstructionPeriodStart = CommonMotions.cnvDate(oConstInfo[2].ToString());        // 工期開始予定日
                    DateTime dtConstructionPeriodEnd = CommonMotions.cnvDate(oConstInfo[3].ToString());          // 工期終了予定日
                    DateTime dtConstructionPeriodEnd2 = CommonMotions.cnvDate(oConstInfo[12].ToString());        // 工期終了変更日
                    // 工期終了変更日が入力されていた場合工期終了予定日と差し替え
                    if (dtConstructionPeriodEnd2 != DateTime.MinValue)
                    {
                        // A changed end date (A13) replaces the planned end, both for this bar and
                        // for the end later passed to BarChartDrowing4.
                        dtConstructionPeriodEnd = dtConstructionPeriodEnd2;
                    }
                    // Row i+1 shows the contract period bar in yellow.
                    BarChartDrowing1(dtCalenderMin, dtCalenderMax, dtConstructionPeriodStart, dtConstructionPeriodEnd, i + 1);


                    // Row i+3 falls back to the order date (A5) for a missing start and the order
                    // completion date (A6) for a missing end.
                    DateTime dtConSngPeriodStart = dtConstructionPeriodStart;    // 工期開始予定日（旧）
                    if (dtConSngPeriodStart.Date == DateTime.MinValue.Date)
                    {
                        dtConSngPeriodStart = CommonMotions.cnvDate(oConstInfo[4].ToString());                    //  契約受注日
                    }

                    DateTime dtConSngPeriodEnd = dtConstructionPeriodEnd;        // 工期終了予定日（旧）
                    if (dtConSngPeriodEnd.Date == DateTime.MinValue.Date)
                    {
                        dtConSngPeriodEnd = CommonMotions.cnvDate(oConstInfo[5].ToString());                      // 契約受注完了予定日
                    }

                    BarChartDrowing2(dtCalenderMin, dtCalenderMax, dtConSngPeriodStart, dtConSngPeriodEnd, i + 3);

                    // Row i+5 starts at A8 (OrderStartingDate), or at A5 when A8 is missing.
                    DateTime dtConditionStatusStart = CommonMotions.cnvDate(oConstInfo[7].ToString());           // 契約受注開始日
                    if (dtConditionStatusStart.Date == DateTime.MinValue.Date)
                    {
                        dtConditionStatusStart = CommonMotions.cnvDate(oConstInfo[4].ToString());                    //  契約受注日
                    }

                    // Row i+5 ends at A7 (BillingStartDate). When A7 is missing it ends today, so
                    // an open item's red bar grows up to the current day.
                    DateTime dtConditionStatusEnd = CommonMotions.cnvDate(oConstInfo[6].ToString());             // 引渡完了予定日
                    if (dtConditionStatusEnd.Date == DateTime.MinValue.Date)
                    {
                        dtConditionStatusEnd = System.DateTime.Now.Date;
                    }

                    BarChartDrowing3(dtCalenderMin, dtCalenderMax, dtConditionStatusStart, dtConditionStatusEnd, i + 5);

                    DateTime dtDeliveryDate = CommonMotions.cnvDate(oConstInfo[4].ToString());                   //  契約受注日
                    DateTime dtBillingStartDate = CommonMotions.cnvDate(oConstInfo[7].ToString());               // 受注開始日
                    DateTime dtOrderCompletionDate = CommonMotions.cnvDate(oConstInfo[5].ToString());            //  契約受注完了予定日
                    DateTime dtConstructionEndDate = dtConstructionPeriodEnd;    // 工期終了予定日
                    // BarChartDrowing4 gets A5, A8, A6 and the effective end date, and paints row
                    // i+5 after the red bar, so whatever it sets on those cells is applied last.
                    BarChartDrowing4(dtCalenderMin, dtCalenderMax, dtDeliveryDate, dtBillingStartDate, dtOrderCompletionDate, dtConstructionEndDate, i + 5);

                    // Moves to the next block; progress counts one step per processed record.
                    i += 7;
                    MainProgressBar.Value = iWork++;
                    MainProgressBar.Update();
                }
                #endregion

                MainProgressBar.Value = MainProgressBar.Maximum;
                MainProgressBar.Update();
                // HScroll 0 means "scroll to the start column from SetStaffAssignmentGridTitle";
                // any other value is used directly as the column index.
                if (HScroll == 0)
                {
                    dgv.FirstDisplayedScrollingColumnIndex = wStartLine + 7;
                }
                else
                {
                    dgv.FirstDisplayedScrollingColumnIndex = HScroll;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                IOConstructionBaseInfo.close(); IOConstructionBaseInfo = null;
                IOConstructionBaseInfoDetail.close(); IOConstructionBaseInfoDetail = null;
                IOMDepartment.close(); IOMDepartment = null;
                IOMPersonInCharge.close(); IOMPersonInCharge = null;
                IOMHolidayCalender.close(); IOMHolidayCalender = null;

                // The finally block runs after the scroll above. When a column was saved at entry,
                // it overrides the HScroll or default scroll. The row is restored only while still
                // within RowCount, since the rebuilt grid may be shorter.
                if (iX != -1) { dgv.FirstDisplayedScrollingColumnIndex = iX; }
                if (iY != -1 && iY < dgv.RowCount) { dgv.FirstDisplayedScrollingRowIndex = iY; }

                // Hides the progress bar and repaints the form on every exit path.
                DisplayControlProgressBar(false);
                this.Refresh();
            }
        }

        /// <summary>
        /// 工期表示
        /// </summary>
        /// <param name="CalenderStartDate"></param>
        /// <param name="CalenderEndDate"></param>
        /// <param name="BarStartDate"></param>
        /// <param name="BarEndDate"></param>
        /// <param name="LineCnt"></param>
        private void BarChartDrowing1(DateTime CalenderStartDate, DateTime CalenderEndDate, DateTime BarStartDate, DateTime BarEndDate, int LineCnt)
        {
            try
            {
                // Guards against a target row past the grid's end.
                if (dgvStaffAssignment.RowCount < LineCnt) return;
                // A missing start or end date (MinValue) draws no bar at all.
                if (BarStartDate.Date == DateTime.MinValue.Date || BarEndDate.Date == DateTime.MinValue.Date) return;

                int iStart = 0;
                // The default end covers every day column (ColumnCount minus the seven fixed
                // columns) for bars reaching past the window end.
                int iEnd = dgvStaffAssignment.ColumnCount - 7;

                if (CalenderStartDate.Date <= BarStartDate.Date)
                {
                    // iStart is the day offset from the window start, and the bar's first cell is
                    // column 7 + iStart.
                    iStart = (BarStartDate - CalenderStartDate).Days;
                }
                else if (CalenderStartDate.Date > BarStartDate.Date)
                {
                    // A bar starting before the window is clipped to start at the window start,
                    // with offset 0.
                    BarStartDate = CalenderStartDate;
                }
                if (BarEndDate.Date < CalenderEndDate.Date)
                {
                    TimeSpan wSpan = BarEndDate - BarStartDate;
                    // The span is measured from the possibly clipped start. If the bar ends before
                    // the window starts, iEnd falls below iStart and the loop draws nothing.
                    iEnd = iStart + wSpan.Days;
                }
                // Makes the end day inclusive. Example: window starts on day 1, bar runs from day
                // 10 to day 14. Then iStart = 9 and iEnd = 9 + 4 + 1 = 14, coloring columns 16 to
                // 20, which is five days.
                iEnd++;

                // The tooltip shows the clipped start date but the unclipped end date.
                string tipText = string.Format("契約工期:{0}～{1}"
                    , BarStartDate.Date.ToShortDateString(), BarEndDate.Date.ToShortDateString());

                // Keeps the loop inside the day columns when the end reaches or passes the window
                // end.
                if (dgvStaffAssignment.ColumnCount < iEnd + 7) iEnd = dgvStaffAssignment.ColumnCount - 7;

                // A bar starting after the window end has iStart ≥ iEnd after clamping, so nothing
                // is drawn.
                for (int i = iStart; i < iEnd; i++)
                {
                    dgvStaffAssignment.Rows[LineCnt].Cells[7 + i].Style.BackColor = System.Drawing.Color.Yellow;
                    dgvStaffAssignment.Rows[LineCnt].Cells[7 + i].ToolTipText = tipText;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 旧工期表示
        /// </summary>
        /// <param name="CalenderStartDate"></param>
        /// <param name="CalenderEndDate"></param>
        /// <param name="BarStartDate"></param>
        /// <param name="BarEndDate"></param>
        /// <param name="LineCnt"></param>
        private void BarChartDrowing2(DateTime CalenderStartDate, DateTime CalenderEndDate, DateTime BarStartDate, DateTime BarEndDate, int LineCnt)
        {
            try
            {
                // Row guard, date checks and start/end clipping work exactly as in
                // BarChartDrowing1.
                if (dgvStaffAssignment.RowCount < LineCnt) return;
                if (BarStartDate.Date == DateTime.MinValue.Date || BarEndDate.Date == DateTime.MinValue.Date) return;

                int iStart = 0;
                int iEnd = dgvStaffAssignment.ColumnCount - 7;

                if (CalenderStartDate.Date <= BarStartDate.Date)
                {
                    iStart = (BarStartDate - CalenderStartDate).Days;
                }
                else if (CalenderStartDate.Date > BarStartDate.Date)
                {
                    BarStartDate = CalenderStartDate;
                }
                if (BarEndDate.Date < CalenderEndDate.Date)
                {
                    TimeSpan wSpan = BarEndDate - BarStartDate;
                    iEnd = iStart + wSpan.Days;
                }
                iEnd++;

                // The term is measured from the clipped start to the unclipped end, so the phases
                // divide that span even when its right part lies past the window.
                TimeSpan term = BarEndDate - BarStartDate;

                // Phase boundaries fall at 10%, 20% and 90% of the term, rounded. Example: a
                // 30-day term gives 3, 6 and 27.
                int iOnePoint = (int)Math.Round(term.Days * 0.1);
                int iTwoPoint = (int)Math.Round(term.Days * 0.2);
                int iNinePoint = (int)Math.Round(term.Days * 0.9);

                // Boundaries are converted to absolute day offsets. With the 30-day example
                // starting at offset 0: offsets 0–2 are cyan, 3–5 green, 6–26 orange, and 27–30
                // slate blue.
                int iJunbi = iStart + iOnePoint;
                int iKousei = iStart + iTwoPoint;
                int iJisshi = iStart + iNinePoint;

                string tipText = "";

                if (dgvStaffAssignment.ColumnCount < iEnd + 7) iEnd = dgvStaffAssignment.ColumnCount - 7;

                // Each cell's phase is picked by comparing its day offset with the boundaries in
                // order, and its color and tooltip are set to match.
                for (int i = iStart; i < iEnd; i++)
                {
                    int wStart = 7 + i;

                    if (i < iJunbi)
                    {
                        tipText = "準備期間";
                        dgvStaffAssignment.Rows[LineCnt].Cells[wStart].Style.BackColor = System.Drawing.Color.Cyan;
                        dgvStaffAssignment.Rows[LineCnt].Cells[wStart].ToolTipText = tipText;
                    }
                    else if (i < iKousei)
                    {
                        tipText = "書類作成期間";
                        dgvStaffAssignment.Rows[LineCnt].Cells[wStart].Style.BackColor = System.Drawing.Color.Green;
                        dgvStaffAssignment.Rows[LineCnt].Cells[wStart].ToolTipText = tipText;
                    }
                    else if (i < iJisshi)
                    {
                        tipText = "実施施工期間";
                        dgvStaffAssignment.Rows[LineCnt].Cells[wStart].Style.BackColor = System.Drawing.Color.Orange;
                        dgvStaffAssignment.Rows[LineCnt].Cells[wStart].ToolTipText = tipText;
                    } else
                    {
                        tipText = "完成書類作成期間";
                        dgvStaffAssignment.Rows[LineCnt].Cells[wStart].Style.BackColor = Color.FromArgb(128,128,192);
                        dgvStaffAssignment.Rows[LineCnt].Cells[wStart].ToolTipText = tipText;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }


        /// <summary>
        /// 施工状況表示
        /// </summary>
        /// <param name="CalenderStartDate"></param>
        /// <param name="CalenderEndDate"></param>
        /// <param name="BarStartDate"></param>
        /// <param name="BarEndDate"></param>
        /// <param name="LineCnt"></param>
        private void BarChartDrowing3(DateTime CalenderStartDate, DateTime CalenderEndDate, DateTime BarStartDate, DateTime BarEndDate, int LineCnt)
        {
            try
            {
                // Same geometry as BarChartDrowing1: row guard, skip on a missing date, clip to
                // the window, and treat the end day as inclusive.
                if (dgvStaffAssignment.RowCount < LineCnt) return;
                if (BarStartDate.Date == DateTime.MinValue.Date || BarEndDate.Date == DateTime.MinValue.Date) return;

                int iStart = 0;
                int iEnd = dgvStaffAssignment.ColumnCount - 7;

                if (CalenderStartDate.Date <= BarStartDate.Date)
                {
                    iStart = (BarStartDate - CalenderStartDate).Days;
                }
                else if (CalenderStartDate.Date > BarStartDate.Date)
                {
                    BarStartDate = CalenderStartDate;
                }
                if (BarEndDate.Date < CalenderEndDate.Date)
                {
                    TimeSpan wSpan = BarEndDate - BarStartDate;
                    iEnd = iStart + wSpan.Days;
                }
                iEnd++;

                string tipText = string.Format("経過状況:{0}～{1}"
                    , BarStartDate.Date.ToShortDateString(), BarEndDate.Date.ToShortDateString());

                // Keeps the red bar within the day columns.
                if (dgvStaffAssignment.ColumnCount < iEnd + 7) iEnd = dgvStaffAssignment.ColumnCount - 7;

                for (int i = iStart; i < iEnd; i++)
                {
                    dgvStaffAssignment.Rows[LineCnt].Cells[7 + i].Style.BackColor = System.Drawing.Color.Red;
                    dgvStaffAssignment.Rows[LineCnt].Cells[7 + i].ToolTipText = tipText;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the method name and the bar is left as far as it got.
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion //共通メソッド
    }
}
