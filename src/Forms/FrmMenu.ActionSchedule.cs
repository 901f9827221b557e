/*
 * Builds the action-schedule grid dgvActionSchedule and the header columns of dgvStaffAssignment.
 * DispActionList drives the schedule grid: it resets the grid and adds three frozen calendar rows.
 * It then appends, in this order, the company event row, the patrol row from DispPatrol, a
 * plan/result row pair per own-company person, the same for permanent laborers via
 * DispAlwaysEmployment, and one row pair per vehicle via DispVehicleReservation; each step appends
 * at the end of the grid, so the order decides the layout. Every section maps a date to a column
 * by counting days from now minus s_CalenderDisplayDays, offset by the first date column. The
 * per-person and per-vehicle helpers scan a shared result list forward and stop at the next person
 * or vehicle, so they depend on the ORDER BY of the queries. The staff-assignment part removes and
 * rebuilds twelve months of one-column-per-day columns and records in member arrays where each
 * month and each ten-day block begins.
 */
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using IOAccess = ProcessManagement.DB.IOAccess;


namespace ProcessManagement.Forms
{
    public partial class FrmMenu : Form
    {
        #region 工事予定状況（dgvActionSchedule）処理

        /// <summary>
        /// 巡視予定状況：全社行動予定
        /// </summary>
        /// <param name="DepartmentCode">部門コード</param>
        /// <param name="iCode">行動コード</param>
        /// <param name="sName">名称</param>
        private void DispPatrol(int DepartmentCode, int iCode, string sName)
        {
            // Created before the try so the finally block can close it on every exit path,
            // including the early return after a failed read and any caught exception.
            IOAccess.IOActionScheduleData IOActionScheduleData = new IOAccess.IOActionScheduleData();
            try
            {
                // The visible window runs s_CalenderDisplayDays before and after the current
                // moment, and date column i stands for CalenderStartDate plus i days; with a
                // window of 30 days, for example, today falls at i = 30.
                DateTime CalenderStartDate = DateTime.Now.AddDays(-ProcessManagement.Common.CommonDefine.s_CalenderDisplayDays);
                DateTime CalenderEndDate = DateTime.Now.AddDays(ProcessManagement.Common.CommonDefine.s_CalenderDisplayDays);

                StringBuilder SQLString = new StringBuilder();

                // First branch of the UNION: this person's own non-empty schedule entries in the
                // window, tagged with the constant 1 so they sort before approval entries on the
                // same date.
                SQLString.Append("(Select 1");
                SQLString.Append(", DATE_FORMAT(TargetDate, '%Y/%m/%d') AS ResDate");
                SQLString.Append(", DATE_FORMAT(TargetDate, '%H:%i') As ResTime");
                SQLString.Append(", ActionSchedule as ResValue");
                SQLString.Append(" From actionscheduledata");
                //日付の範囲指定
                SQLString.AppendFormat(" Where (STR_TO_DATE('{0}','%Y/%m/%d') <= DATE(TargetDate)", CalenderStartDate.ToShortDateString());
                // Dates are written with ToShortDateString and read back by STR_TO_DATE with
                // '%Y/%m/%d', so the range only matches while the short date pattern has that
                // year/month/day shape.
                SQLString.AppendFormat(" AND DATE(TargetDate) <= STR_TO_DATE('{0}','%Y/%m/%d'))", CalenderEndDate.ToShortDateString());
                //活動都道指定用予定配置チェックが入っているかどうか
                SQLString.AppendFormat(" And length(ActionSchedule) <> 0");
                // iCode selects whose schedule entries appear; the closing parenthesis ends the
                // first SELECT of the UNION.
                SQLString.AppendFormat(" And PersonCode = {0})", iCode);
                //全データ
                SQLString.Append(" Union (Select 2");
                // Second branch: request dates from sfpdata in the window, labeled with detail
                // number 2 of the construction's base info, kept only when approval step SeqNo 1
                // of the same construction and order has the patrol approval code and status
                // ProcessApprovalNo.無し. These rows carry the constant 2.
                SQLString.Append(", DATE_FORMAT(A.RequestDate, '%Y/%m/%d') AS ResDate");
                SQLString.Append(", DATE_FORMAT(A.RequestDate, '%H:%i') As ResTime");
                SQLString.Append(", B.DetailString as ResValue");
                SQLString.Append(" From sfpdata AS A, constructionbaseinfodetail AS B, processapproval AS C");
                //日付の範囲指定
                SQLString.AppendFormat(" Where (STR_TO_DATE('{0}', '%Y/%m/%d') <= DATE (A.RequestDate)", CalenderStartDate.ToShortDateString());
                SQLString.AppendFormat(" AND DATE (A.RequestDate) <= STR_TO_DATE('{0}', '%Y/%m/%d'))", CalenderEndDate.ToShortDateString());
                SQLString.Append(" AND B.ConstructionCode = A.ConstructionCode");
                SQLString.AppendFormat(" AND B.DetailNo = {0}", 2);
                SQLString.Append(" And C.ConstructionCode = A.ConstructionCode");
                SQLString.AppendFormat(" And C.ApprovalCode = {0}", (int)ProcessApprovalNo.パトロール);
                SQLString.Append(" And C.OrderNo = A.OrderNo");
                SQLString.Append(" And C.SeqNo = 1");
                SQLString.AppendFormat(" And C.ApprovalStatus = {0})", (int)ProcessApprovalNo.無し);
                // Sorts by ResDate, then by the kind constant, then by ResTime, so on each day the
                // schedule text comes before patrol entries and patrol entries run in time order.
                // UNION without ALL drops identical rows.
                SQLString.Append(" order by 2 Asc, 1 asc, 3 Asc");

                ArrayList DataList = new ArrayList();
                // On a failed read the method returns before adding its row, so the grid is left
                // unchanged.
                if (!IOActionScheduleData.ExecuteReader(SQLString.ToString(), ref DataList))
                {
                    return;
                }

                // The returned index is the new last row, and every cell write below targets it.
                int iAddRow = dgvActionSchedule.Rows.Add();                         //行区切り用行生成

                #region 巡視：固定値設定
                // A frozen DataGridView row also freezes every row above it, so the calendar rows
                // and this row stay in place while scrolling vertically.
                dgvActionSchedule.Rows[iAddRow].Frozen = true;
                dgvActionSchedule.Rows[iAddRow].Cells[(int)ActionScheduleGridCount.DepartmentCode].Value = DepartmentCode;
                dgvActionSchedule.Rows[iAddRow].Cells[(int)ActionScheduleGridCount.PersonCode].Value = iCode;
                dgvActionSchedule.Rows[iAddRow].Cells[(int)ActionScheduleGridCount.PersonName].Value = sName;
                // Uses the first fixed caption in green, the same as each person's plan row, so
                // this row reads as a plan row.
                dgvActionSchedule.Rows[iAddRow].Cells[(int)ActionScheduleGridCount.PlanAndResult].Value = s_ActionSchduleFixed[0];
                dgvActionSchedule.Rows[iAddRow].Cells[(int)ActionScheduleGridCount.PlanAndResult].Style.ForeColor = Color.Green;
                dgvActionSchedule.Rows[iAddRow].ReadOnly = true;
                #endregion
                #region 表示内容設定
                // GetHashCode on the enum yields its integer value, so start is the index of the
                // first date column and iColCnt the number of date columns after it.
                int iColCnt = dgvActionSchedule.ColumnCount - ActionScheduleGridCount.start.GetHashCode();
                StringBuilder FormatString = new StringBuilder();
                // Reassigned from the current row on every inner iteration; the initial value is
                // not read.
                DateTime ActionDate = DateTime.MinValue;

                // Each result row is compared with every date column; a row whose date lies
                // outside the window matches none and is dropped.
                foreach (object[] Obj in DataList)
                {
                    for (int i = 0; i < iColCnt; i++)
                    {
                        ActionDate = CommonMotions.cnvDate(Obj[(int)PatrolGridCount.ResDate]);
                        if (CalenderStartDate.AddDays(i).Date == ActionDate.Date)
                        {
                            FormatString.Clear();
                            // Reads back what is already in the cell so several entries on one day
                            // accumulate: the first is written bare and each later one follows a
                            // full-width colon. Example: schedule text A, then a patrol entry B,
                            // gives A：B followed by its time and より.
                            FormatString.Append(CommonMotions.cnvString(dgvActionSchedule.Rows[iAddRow].Cells[i + ActionScheduleGridCount.start.GetHashCode()].Value));
                            if (FormatString.Length > 0)
                            {
                                FormatString.Append("：");
                            }
                            FormatString.AppendFormat("{0}", CommonMotions.cnvString(Obj[(int)PatrolGridCount.ResValue]));
                            // The kind value is the constant selected first in each branch, 1 or
                            // 2, so only the approval (patrol) entries get their start time
                            // appended.
                            if (CommonMotions.cnvInt(Obj[(int)PatrolGridCount.ResKbn]) > 1)
                            {
                                FormatString.AppendFormat("{0}より", CommonMotions.cnvDate(Obj[(int)PatrolGridCount.ResTime]).ToShortTimeString());
                            }
                            dgvActionSchedule.Rows[iAddRow].Cells[i + ActionScheduleGridCount.start.GetHashCode()].Value = FormatString.ToString();
                        }
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                // Any exception is logged and swallowed, so the row may be left partly filled.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return;
            }
            finally
            {
                IOActionScheduleData.close();
                IOActionScheduleData = null;
            }
        }

        /// <summary>
        /// Fills strSQL with the person-and-schedule query shared by DispActionList and
        /// DispAlwaysEmployment, which differ only by EmployeeClass. Each result row is one person
        /// joined to one schedule day and, through that day, one attendance row, in the column
        /// order noted on each select item; the ActionScheduleDataCount indexes used by the callers
        /// have to follow that order.
        /// </summary>
        private void CreateActionSQL(DateTime ColenderStartDate, DateTime ColenderEndDate, int EmployeeClass, ref StringBuilder strSQL)
        {
            try
            {
                #region 工事担当者の取得
                // The caller's builder is cleared first, so anything it held is discarded; if an
                // exception is caught the builder may hold a partial query.
                strSQL.Clear();
                strSQL.Append("SELECT");
                strSQL.Append(" A.DEPARTMENTCODE,");                            //部門コード                    :0
                strSQL.Append(" A.DEPARTMENTSTRING,");                          //部門名                       :1
                strSQL.Append(" A.DISPLAYORDER,");                              //部門表示順                    :2
                strSQL.Append(" B.PERSONCODE,");                                //工事担当者コード               :3
                strSQL.Append(" B.PERSONNAME,");                                //工事担当者名                  :4
                strSQL.Append(" B.DISPLAYORDER,");                              //工事担当者表示順              :5
                strSQL.Append(" DATE_FORMAT(C.TargetDate, '%Y/%m/%d') AS DateC,");  //対象日時（年月日）          :6
                strSQL.Append(" C.ActionSchedule,");                            //作業予定                     :7
                strSQL.Append(" DATE_FORMAT(D.AttendanceDate, '%Y/%m/%d') AS DateD,");  //出勤日時（年月日）   :8
                strSQL.Append(" D.ActionResult,");                              //作業実績                     :9
                strSQL.Append(" D.SeqNo");                                      //勤怠管理_日次データ.連番     :10
                // The LEFT JOINs keep each qualifying person even with no schedule in range,
                // giving one row with null schedule and attendance columns, so that person still
                // gets a row pair in the grid.
                strSQL.Append(" FROM DEPARTMENTMASTER A, PERSONINCHARGEMASTER B");
                strSQL.Append(" LEFT JOIN ACTIONSCHEDULEDATA C ON C.PERSONCODE = B.PERSONCODE");            //作業予実
                // The date range sits in the join condition rather than in WHERE, so schedule rows
                // outside the window are dropped without dropping the person.
                strSQL.AppendFormat(" AND (DATE('{0}') <= DATE(C.TargetDate) AND DATE(C.TargetDate) <= DATE('{1}'))", ColenderStartDate.ToShortDateString(), ColenderEndDate.ToShortDateString());
                // Attendance rows join on the schedule's date, so a day with several attendance
                // entries repeats the schedule row once per entry; the plan scan keeps one text
                // per date and the result scan joins the entries.
                strSQL.Append(" LEFT JOIN AttendanceDailyData AS D ON D.PersonCode = B.PERSONCODE AND DATE(D.AttendanceDate) = DATE(C.TargetDate)");    //勤怠管理_日次データ
                // Only departments flagged for the action schedule, and persons of the requested
                // employee class who are not deleted, are listed.
                strSQL.AppendFormat(" Where A.ACTIONSCHEDULEFLG = {0}", CommonDefine.s_ActionScheduleFlgON);
                strSQL.Append(" AND A.DEPARTMENTCODE = B.DEPARTMENTCODE");
                strSQL.AppendFormat(" And B.EmployeeClassFlg = {0}", EmployeeClass.ToString());
                strSQL.AppendFormat(" AND B.DELETEFLG = {0}", CommonDefine.s_DeleteFlgOff);
                // The sort keeps each person's rows together and ordered by date, then SeqNo;
                // SetActionPalnList and SetActionResultList rely on this, since they scan forward
                // and stop at the first row of another person.
                strSQL.Append(" Order By A.DISPLAYORDER ASC, B.DISPLAYORDER ASC, DateC ASC, DateD ASC, D.SeqNo ASC");
                #endregion
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                //何もしない
            }
        }

        /// <summary>
        /// 工事予定状況表を作成
        /// </summary>
        private void DispActionList()
        {
            // The department and person-in-charge accessors are only closed in the finally block;
            // all reads here go through IOActionScheduleData.
            IOAccess.IOMDepartment IOMDepartment = new IOAccess.IOMDepartment();
            IOAccess.IOMPersonInCharge IOMPersonInCharge = new IOAccess.IOMPersonInCharge();
            IOAccess.IOActionScheduleData IOActionScheduleData = new IOAccess.IOActionScheduleData();

            // Layout is suspended while many rows are added and resumed in the finally block on
            // every exit path.
            this.dgvActionSchedule.SuspendLayout();
            try
            {
                #region 初期化
                int nStartPosition = 0;
                DataGridViewEX ActionSchedule = this.dgvActionSchedule;
                // The grid is emptied before rebuilding, so the rows added next start at index
                // zero.
                this.ClearActionList();
                System.GC.Collect();
                //3行分作る
                dgvActionSchedule.Rows.Add();
                // With the add above, these are rows 0 to 2, which the Month, Day and WeekDay
                // values of ActionScheduleGridUseRow index.
                dgvActionSchedule.Rows.Add();
                dgvActionSchedule.Rows.Add();
                //固定行設定
                dgvActionSchedule.Rows[(int)ActionScheduleGridUseRow.Month].Frozen = true;
                dgvActionSchedule.Rows[(int)ActionScheduleGridUseRow.Day].Frozen = true;
                dgvActionSchedule.Rows[(int)ActionScheduleGridUseRow.WeekDay].Frozen = true;
                //月・日・曜日
                dgvActionSchedule.Rows[(int)ActionScheduleGridUseRow.Month].Cells[(int)ActionScheduleGridCount.PersonName].Value = "月";
                dgvActionSchedule.Rows[(int)ActionScheduleGridUseRow.Day].Cells[(int)ActionScheduleGridCount.PersonName].Value = "日";
                dgvActionSchedule.Rows[(int)ActionScheduleGridUseRow.WeekDay].Cells[(int)ActionScheduleGridCount.PersonName].Value = "曜日";
                DateTime CalenderStartDate = DateTime.Now.AddDays(-CommonDefine.s_CalenderDisplayDays);
                DateTime CalenderEndDate = DateTime.Now.AddDays(CommonDefine.s_CalenderDisplayDays);
                // Number of date columns: the total column count minus the index of the first date
                // column.
                int ColCnt = dgvActionSchedule.ColumnCount - ActionScheduleGridCount.start.GetHashCode();
                #endregion

                //月・日・曜日の取得
                if (!DispActionCalender())
                {
                    // If the calendar header cannot be built, nothing else is drawn; the finally
                    // block still resumes layout and hides the progress bar.
                    return;
                }

                //スクロールポジションの初期化、現在日付を表示
                dgvActionSchedule.FirstDisplayedScrollingColumnIndex = 18;

                #region 全社行動計画：固定表示
                // The company event row comes first, and its index is read right after as the last
                // row of the grid, which is the row DispCompanyEvent appended.
                this.DispCompanyEvent(CommonDefine.s_CompanyActionCode, CommonDefine.s_CompanyActionCode, CommonDefine.s_CompanyActionName);
                this.m_CompanyActionRow = ActionSchedule.RowCount - 1;

                //課巡視：固定表示
                this.DispPatrol(CommonDefine.s_CompanyActionCode, CommonDefine.s_DivisionActionCode, CommonDefine.s_DivisionActionName);
                // The division patrol row follows, and its index is taken the same way from the
                // row count.
                this.m_DivisionActionRow = ActionSchedule.RowCount - 1;

                #endregion

                StringBuilder SQLString = new StringBuilder();

                #region 工事予定状況表の表示（自社）
                // Own-company staff come first; the permanent-labor and vehicle sections are
                // appended after this loop.
                CreateActionSQL(CalenderStartDate, CalenderEndDate, CommonDefine.s_EmployeeClassOwnCompanyID, ref SQLString);

                // All display flags are reset, and then only the reload flag is set.
                Array.Clear(m_bDispFlag, 0, m_bDispFlag.Length);

                m_bDispFlag[(int)DispButtonDef.btnReloadFlg] = true;
                DisplayControlProgressBar(true);

                ArrayList DataList = new ArrayList();

                // A failed read ends the build here, leaving only the calendar, company and patrol
                // rows.
                if (!IOActionScheduleData.ExecuteReader(SQLString.ToString(), ref DataList))
                {
                    return;
                }

                // The progress bar counts result rows, not persons, and is advanced only when a
                // new person starts.
                this.MainProgressBar.Maximum = DataList.Count;
                // These records are reused as scratch holders for each row's converted values.
                DepartmentMaster DepartmentRec = new DepartmentMaster();
                PersonInChargeMaster PersonRec = new PersonInChargeMaster();
                ActionScheduleData DataRec = new ActionScheduleData();

                // ListLine holds the last department code shown and starts at -1, so the first
                // person's department is written; iPersonCode holds the last person handled.
                int ListLine = -1;
                int iPersonCode = 0;
                for (int iListCnt = 0; iListCnt < DataList.Count; iListCnt++)
                {
                    object[] Obj = (object[])DataList[iListCnt];

                    #region オブジェクトのConvert
                    DepartmentRec.DepartmentCode = CommonMotions.cnvInt(Obj[(int)ActionScheduleDataCount.DepartmentCode]);
                    DepartmentRec.DepartmentString = CommonMotions.cnvString(Obj[(int)ActionScheduleDataCount.DepartmentString]);
                    PersonRec.PersonCode = CommonMotions.cnvInt(Obj[(int)ActionScheduleDataCount.PersonCode]);
                    PersonRec.PersonName = CommonMotions.cnvString(Obj[(int)ActionScheduleDataCount.PersonName]);
                    #endregion

                    // Only a person's first result row creates grid rows; that person's remaining
                    // rows are consumed by the two helpers below and skipped here because the code
                    // is unchanged.
                    if (iPersonCode != PersonRec.PersonCode)
                    {
                        //グリッド行の追加
                        int PlansLineCnt = ActionSchedule.Rows.Add();
                        // Rows.Add returns the new index, so the result row is PlansLineCnt + 1,
                        // which is why the code below addresses it that way.
                        int ResultLineCnt = ActionSchedule.Rows.Add();

                        #region 工事関係者の部門を表示
                        // The login user's plan row is remembered for the final scroll; row 0 is
                        // the Month header, so 0 can stand for not found.
                        if (CommonMotions.LoginUserData.PersonCode == PersonRec.PersonCode)       //ログイン者を埋めました。救出のため
                        {
                            nStartPosition = PlansLineCnt;
                        }

                        // The department name appears only on the first person of each department.
                        // Example: persons in departments 10, 10 and 20 show it on the first and
                        // third only.
                        if (ListLine != DepartmentRec.DepartmentCode)
                        {
                            ActionSchedule.Rows[PlansLineCnt].Cells[(int)ActionScheduleGridCount.Department].Value = DepartmentRec.DepartmentString;
                            ListLine = DepartmentRec.DepartmentCode;
                        }
                        #endregion

                        #region 予定行の部門コード、職員予定行の表示
                        ActionSchedule.Rows[PlansLineCnt].Cells[(int)ActionScheduleGridCount.DepartmentCode].Value = DepartmentRec.DepartmentCode;
                        ActionSchedule.Rows[PlansLineCnt].Cells[(int)ActionScheduleGridCount.PlanAndResult].Value = s_ActionSchduleFixed[0];
                        ActionSchedule.Rows[PlansLineCnt].Cells[(int)ActionScheduleGridCount.PlanAndResult].Style.ForeColor = Color.Green;
                        ActionSchedule.Rows[PlansLineCnt].ReadOnly = true;
                        // The second row of the pair is the result row: the second fixed caption
                        // in blue, carrying the person code but no name.
                        ActionSchedule.Rows[PlansLineCnt + 1].Cells[(int)ActionScheduleGridCount.PlanAndResult].Value = s_ActionSchduleFixed[1];
                        ActionSchedule.Rows[PlansLineCnt + 1].Cells[(int)ActionScheduleGridCount.PlanAndResult].Style.ForeColor = Color.Blue;
                        ActionSchedule.Rows[PlansLineCnt + 1].ReadOnly = true;

                        ActionSchedule.Rows[PlansLineCnt + 1].Cells[(int)ActionScheduleGridCount.PersonCode].Value = PersonRec.PersonCode;

                        ActionSchedule.Rows[PlansLineCnt].Cells[(int)ActionScheduleGridCount.PersonCode].Value = PersonRec.PersonCode;
                        ActionSchedule.Rows[PlansLineCnt].Cells[(int)ActionScheduleGridCount.PersonName].Value = PersonRec.PersonName;
                        #endregion

                        // Both helpers start at iListCnt, this person's first result row, and stop
                        // at the next person; the plan row is filled from the schedule columns and
                        // the result row from the attendance columns.
                        SetActionPalnList(PersonRec.PersonCode, iListCnt, PlansLineCnt, ColCnt, CalenderStartDate, DataList);
                        SetActionResultList(PersonRec.PersonCode, iListCnt, ResultLineCnt, ColCnt, CalenderStartDate, DataList);

                        iPersonCode = PersonRec.PersonCode;

                        //プログレスバー値更新
                        this.MainProgressBar.Value = iListCnt;
                        // Repaints the bar immediately while this loop keeps the thread busy.
                        this.MainProgressBar.Update();
                    }
                }
                #endregion

                #region 外注扱い（常雇工）表示
                //ここに来るまでにやらないと、dataGridの配置が崩れることになる。
                DispAlwaysEmployment();
                #endregion

                #region 車両管理予定表表示
                // Vehicle rows are appended last, below the permanent-labor rows.
                DispVehicleReservation();
                #endregion

                //スクロール位置の制御
                if (nStartPosition != 0)
                {
                    // Runs after the other sections, so an own-company login row overrides any
                    // position DispAlwaysEmployment set.
                    ActionSchedule.FirstDisplayedScrollingRowIndex = nStartPosition;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                IOMDepartment.close();
                IOMDepartment = null;
                IOMPersonInCharge.close();
                IOMPersonInCharge = null;
                IOActionScheduleData.close();
                IOActionScheduleData = null;
                dgvActionSchedule.ResumeLayout();
                // The progress bar is hidden on every exit, including exits before it was shown.
                DisplayControlProgressBar(false);
            }
        }

        /// <summary>
        /// 予定・実績用日付設定
        /// </summary>
        /// <param name="ColumnCount">日付変化リスト数</param>
        /// <param name="SetRowCount">設定用行番号</param>
        /// <param name="StartDate">表示開始日</param>
        /// <param name="CurrentDate">変化日付</param>
        /// <param name="SetValue">設定用文字列</param>
        private void SetDaysValue(int ColumnCount, int SetRowCount, DateTime StartDate, DateTime CurrentDate, string SetValue)
        {
            // Writes SetValue into this row's column for CurrentDate, replacing whatever was
            // there; a date outside the window writes nothing.
            try
            {
                DataGridViewEX ActionSchedule = (DataGridViewEX)dgvActionSchedule;
                //スケジュールリストを全部検索
                for (int j = 0; j < ColumnCount; j++)
                {
                    // Only the loop side takes .Date; CurrentDate is compared with its time of
                    // day, so a value that is not at midnight matches no column.
                    if (StartDate.AddDays(j).Date == CurrentDate)
                    {
                        ActionSchedule.Rows[SetRowCount].Cells[j + ActionScheduleGridCount.start.GetHashCode()].Value = SetValue;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                //何もしない
            }
        }

        /// <summary>
        /// 作業予定表の作成
        /// </summary>
        /// <param name="PersonCode">工事担当者コード</param>
        /// <param name="iListCnt">リストカウンタ</param>
        /// <param name="PlansLineCnt">作業予定行カウンタ</param>
        /// <param name="ColCnt">日付表示数</param>
        /// <param name="StartDate">表示開始日</param>
        /// <param name="DataList">作業データリスト</param>
        private void SetActionPalnList(int PersonCode, int iListCnt, int PlansLineCnt, int ColCnt, DateTime StartDate, ArrayList DataList)
        {
            // Collapses a person's consecutive rows into one plan per date: each date gets the
            // text of its first row, written when the date changes and once more after the loop.
            try
            {
                DataGridViewEX ActionSchedule = (DataGridViewEX)dgvActionSchedule;
                bool bChk = true;
                DateTime bActionDate = DateTime.MinValue;
                DateTime ActionDate = DateTime.MinValue;
                string strNowPlan = string.Empty;
                string strPlan = string.Empty;

                //自分の利用数分ループ
                for (int k = iListCnt; k < DataList.Count; k++)
                {
                    object[] chkObj = (object[])DataList[k];

                    #region オブジェクトをConvert
                    ActionDate = CommonMotions.cnvDate(chkObj[(int)ActionScheduleDataCount.ActionDate]);
                    strNowPlan = CommonMotions.cnvString(chkObj[(int)ActionScheduleDataCount.ActionPlan]);
                    #endregion

                    //日付最初の1回目のみ処理
                    if (bChk == true)
                    {
                        // Seeds the current date and text from the starting row, which the caller
                        // passes as this person's first row.
                        bActionDate = ActionDate;
                        strPlan = strNowPlan;
                        bChk = false;
                    }

                    //登録者コードと違ったら終わり
                    if (PersonCode != CommonMotions.cnvInt(chkObj[(int)ActionScheduleDataCount.PersonCode]))
                    {
                        // Reaching another person ends the scan; the query's ORDER BY keeps each
                        // person's rows together.
                        break;
                    }

                    //編集しようとしている日付の予定と違った場合
                    if (bActionDate != ActionDate)
                    {
                        // The date changed, so the finished date is written before tracking the
                        // new one; repeated rows of one date keep the first text. Trace: rows
                        // (D1,A), (D1,A), (D2,B), then another person: A is written at D1 here,
                        // and B after the loop.
                        SetDaysValue(ColCnt, PlansLineCnt, StartDate, bActionDate, strPlan);
                        bActionDate = ActionDate;
                        strPlan = strNowPlan;
                    }
                }
                // No final write when the last date's text is empty, for example for a person with
                // no schedule rows at all.
                if (strPlan.Length != 0)
                {
                    SetDaysValue(ColCnt, PlansLineCnt, StartDate, bActionDate, strPlan);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                //何もしない
            }
        }

        /// <summary>
        /// 作業実績表の作成
        /// </summary>
        /// <param name="PersonCode">工事担当者コード</param>
        /// <param name="iListCnt">リストカウンタ</param>
        /// <param name="ResultLineCnt">作業実績行カウンタ</param>
        /// <param name="ColCnt">日付表示数</param>
        /// <param name="StartDate">表示開始日</param>
        /// <param name="DataList">作業データリスト</param>
        private void SetActionResultList(int PersonCode, int iListCnt, int ResultLineCnt, int ColCnt, DateTime StartDate, ArrayList DataList)
        {
            // Works like the plan scan, but keyed on the attendance date and joining all result
            // texts of one date with a space.
            try
            {
                DataGridViewEX ActionSchedule = (DataGridViewEX)dgvActionSchedule;
                bool bChk = true;
                DateTime bActionDate = DateTime.MinValue;
                DateTime ActionDate = DateTime.MinValue;
                string strNowResult = string.Empty;
                string strResult = string.Empty;

                //自分の利用数分ループ
                for (int k = iListCnt; k < DataList.Count; k++)
                {
                    object[] chkObj = (object[])DataList[k];

                    #region オブジェクトをConvert
                    ActionDate = CommonMotions.cnvDate(chkObj[(int)ActionScheduleDataCount.AttendanceDate]);
                    strNowResult = CommonMotions.cnvString(chkObj[(int)ActionScheduleDataCount.ActionResult]);
                    #endregion

                    //最初の1回目のみ
                    if (bChk == true)
                    {
                        // Only the date is seeded; the text starts empty, and the first row is
                        // then added by the same-date branch below.
                        bActionDate = ActionDate;
                        bChk = false;
                    }

                    //登録者コードと違ったら終わり
                    if (PersonCode != CommonMotions.cnvInt(chkObj[(int)ActionScheduleDataCount.PersonCode]))
                    {
                        break;
                    }

                    //日付が違ったら、その日付をセットし、次の日付へ
                    if (bActionDate == ActionDate)
                    {
                        // Trace: rows (D1,x), (D1,y), (D2,z) give x y at D1 and z at D2.
                        if (strResult.Length != 0)
                        {
                            strResult = strResult + " ";
                        }
                        strResult = strResult + strNowResult;
                    }
                    else
                    {
                        // The finished date is written even when its text is empty, storing an
                        // empty string in that column.
                        SetDaysValue(ColCnt, ResultLineCnt, StartDate, bActionDate, strResult);
                        bActionDate = ActionDate;
                        strResult = strNowResult;
                    }
                }
                //最後の日付を追加
                if (strResult.Length != 0)
                {
                    SetDaysValue(ColCnt, ResultLineCnt, StartDate, bActionDate, strResult);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                //何もしない
            }
        }

        /// <summary>
        /// 外注扱い（常雇工）表示
        /// </summary>
        private void DispAlwaysEmployment()
        {
            // The person-in-charge accessor is only closed in the finally block; reads go through
            // IOActionScheduleData.
            IOAccess.IOMPersonInCharge IOMPersonInCharge = new IOAccess.IOMPersonInCharge();
            IOAccess.IOActionScheduleData IOActionScheduleData = new IOAccess.IOActionScheduleData();
            try
            {
                DataGridViewEX ActionSchedule = (DataGridViewEX)this.dgvActionSchedule;
                // Row index of the login user's plan row in this section; 0 means not found.
                int nStartPosition = 0;
                DateTime CalenderStartDate = DateTime.Now.AddDays(-CommonDefine.s_CalenderDisplayDays);
                DateTime CalenderEndDate = DateTime.Now.AddDays(CommonDefine.s_CalenderDisplayDays);
                int ColCnt = dgvActionSchedule.ColumnCount - ActionScheduleGridCount.start.GetHashCode();

                #region 工事担当者の取得
                StringBuilder SQLString = new StringBuilder();
                // Same query as the own-company section, but for the permanent-labor employee
                // class.
                CreateActionSQL(CalenderStartDate, CalenderEndDate, CommonDefine.s_EmployeeClassPermanentLaborID, ref SQLString);

                ArrayList DataList = new ArrayList();
                if (!IOActionScheduleData.ExecuteReader(SQLString.ToString(), ref DataList))
                {
                    return;
                }
                #endregion

                #region 工事関係者ごとに予定表生成

                DepartmentMaster DepartmentRec = new DepartmentMaster();
                PersonInChargeMaster PersonRec = new PersonInChargeMaster();
                ActionScheduleData DataRec = new ActionScheduleData();

                //次回部門挿入か
                int iTempPrsonuserCode = 0;
                // bInit puts the section caption on the first person's plan row only, and
                // iTempPrsonuserCode tracks the last person so each person gets one row pair.
                bool bInit = true;

                for (int i = 0; i < DataList.Count; i++)
                {
                    object[] rslt = (object[])DataList[i];

                    #region オブジェクトのConvert
                    DepartmentRec.DepartmentCode = CommonMotions.cnvInt(rslt[(int)ActionScheduleDataCount.DepartmentCode]);
                    DepartmentRec.DepartmentString = CommonMotions.cnvString(rslt[(int)ActionScheduleDataCount.DepartmentString]);
                    PersonRec.PersonCode = CommonMotions.cnvInt(rslt[(int)ActionScheduleDataCount.PersonCode]);
                    PersonRec.PersonName = CommonMotions.cnvString(rslt[(int)ActionScheduleDataCount.PersonName]);
                    #endregion

                    if (iTempPrsonuserCode != PersonRec.PersonCode)
                    {

                        //グリッド行の追加
                        int PlansLineCnt = ActionSchedule.Rows.Add();
                        int ResultLineCnt = ActionSchedule.Rows.Add();
                        //データグリッドビューにてログインしている場合に最初に表示する部分
                        if (CommonMotions.LoginUserData.PersonCode == PersonRec.PersonCode)
                        {
                            nStartPosition = PlansLineCnt;
                        }
                        //外注スキル部門表示
                        if (bInit)
                        {
                            // The caption is fixed text rather than the department name from the
                            // query, so all permanent laborers appear under one heading whatever
                            // their department.
                            dgvActionSchedule.Rows[PlansLineCnt].Cells[(int)ActionScheduleGridCount.Department].Value = "外注扱い（常雇工）";
                            bInit = false;
                        }
                        #region 予定行の部門コード、職員予定行の表示

                        // The department code cell holds the class id and s_EmployeeClass joined
                        // as one string rather than a department number, which sets these rows
                        // apart from own-company rows.
                        ActionSchedule.Rows[PlansLineCnt].Cells[(int)ActionScheduleGridCount.DepartmentCode].Value = string.Format("{0}{1}", CommonDefine.s_EmployeeClassPermanentLaborID, s_EmployeeClass);
                        ActionSchedule.Rows[PlansLineCnt].Cells[(int)ActionScheduleGridCount.PlanAndResult].Value = s_ActionSchduleFixed[0];
                        ActionSchedule.Rows[PlansLineCnt].Cells[(int)ActionScheduleGridCount.PlanAndResult].Style.ForeColor = Color.Green;
                        ActionSchedule.Rows[PlansLineCnt].ReadOnly = true;
                        ActionSchedule.Rows[PlansLineCnt + 1].Cells[(int)ActionScheduleGridCount.PlanAndResult].Value = s_ActionSchduleFixed[1];
                        ActionSchedule.Rows[PlansLineCnt + 1].Cells[(int)ActionScheduleGridCount.PlanAndResult].Style.ForeColor = Color.Blue;
                        ActionSchedule.Rows[PlansLineCnt + 1].ReadOnly = true;

                        ActionSchedule.Rows[PlansLineCnt + 1].Cells[(int)ActionScheduleGridCount.PersonCode].Value = PersonRec.PersonCode;

                        ActionSchedule.Rows[PlansLineCnt].Cells[(int)ActionScheduleGridCount.PersonCode].Value = PersonRec.PersonCode;
                        ActionSchedule.Rows[PlansLineCnt].Cells[(int)ActionScheduleGridCount.PersonName].Value = PersonRec.PersonName;
                        #endregion

                        // Same per-person scans as in DispActionList, starting at this person's
                        // first row.
                        SetActionPalnList(PersonRec.PersonCode, i, PlansLineCnt, ColCnt, CalenderStartDate, DataList);
                        SetActionResultList(PersonRec.PersonCode, i, ResultLineCnt, ColCnt, CalenderStartDate, DataList);

                        iTempPrsonuserCode = PersonRec.PersonCode;
                    }
                }
                #endregion

                // Scrolls to the login row if found here; DispActionList may scroll again
                // afterwards.
                if (nStartPosition != 0)
                {
                    ActionSchedule.FirstDisplayedScrollingRowIndex = nStartPosition;
                }
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                IOMPersonInCharge.close();
                IOMPersonInCharge = null;
                IOActionScheduleData.close();
                IOActionScheduleData = null;
            }
        }
        #endregion

        #region 車両管理
        /// <summary>
        /// 車両管理予約表表示
        /// </summary>
        private void DispVehicleReservation()
        {
            // All three accessors are used: the vehicle one runs the query, and all three parse
            // slices of each joined row in SetVehicleArrayListToRec.
            IOAccess.IOMVehicle IOIOMVehicle = new IOAccess.IOMVehicle();
            IOAccess.IOVehicleScheduleData IOVehicleScheduleData = new IOAccess.IOVehicleScheduleData();
            IOAccess.IOMPersonInCharge IOMPersonInCharge = new IOAccess.IOMPersonInCharge();
            try
            {
                DateTime dStartDate = DateTime.Now.AddDays(-CommonDefine.s_CalenderDisplayDays);
                DateTime dEndDate = DateTime.Now.AddDays(CommonDefine.s_CalenderDisplayDays);

                #region 車両外、スケジュールデータ、ログインメンバーの取得
                // SELECT * returns the vehicle columns, then the schedule columns, then the person
                // columns; SetVehicleArrayListToRec splits each row at those boundaries using the
                // column counts of the accessors' enums, so the tables and the enums have to
                // agree.
                string sSQL = "SELECT * FROM VEHICLEMASTER A";
                sSQL += " LEFT JOIN VEHICLESCHEDULEDATA B ON A.VEHICLECODE = B.VEHICLECODE";
                // The date range is in the join condition, so a vehicle with no reservation in the
                // window still appears once with null schedule and person columns.
                sSQL += string.Format(" AND (STR_TO_DATE('{0}','%Y/%m/%d') <= DATE(TargetDate) AND DATE(TargetDate) <= STR_TO_DATE('{1}','%Y/%m/%d'))", dStartDate.ToShortDateString(), dEndDate.ToShortDateString());
                sSQL += " LEFT JOIN PERSONINCHARGEMASTER C ON B.PERSONCODE = C.PERSONCODE";
                sSQL += " WHERE VehicleScheduleFlg = 0";
                // Sorting by display order first keeps each vehicle's rows together, then orders
                // them by date and by morning/afternoon.
                sSQL += " Order By A.DisplayOrder Asc, B.TargetDate ASC, B.MorningAfternoon ASC";

                ArrayList DataList = new ArrayList();
                if (!IOIOMVehicle.ExecuteReader(sSQL, ref DataList))
                {
                    return;
                }
                #endregion

                //予定日対象リスト数
                DataGridViewEX ActionSchedule = (DataGridViewEX)this.dgvActionSchedule;
                // Number of date columns after the fixed columns.
                int iColCnt = dgvActionSchedule.ColumnCount - ActionScheduleGridCount.start.GetHashCode();

                //オブジェクトのConvert受渡し用
                VehicleMaster VehicleRec = new VehicleMaster();
                VehicleScheduleData VehicleSRec = new VehicleScheduleData();
                PersonInChargeMaster PersonRec = new PersonInChargeMaster();

                //次回部門挿入か
                bool bInit = true;
                //前回処理時の車両
                int iNowVehicle = 0;

                // Only the first row of each vehicle is acted on here; its full reservation list
                // is gathered separately by GetVehicleReserveList.
                foreach (object[] Obj in DataList)
                {
                    #region 格納データのコンバート
                    SetVehicleArrayListToRec(IOIOMVehicle, IOVehicleScheduleData, IOMPersonInCharge, Obj, ref VehicleRec, ref VehicleSRec, ref PersonRec);

                    #endregion

                    if (iNowVehicle != VehicleRec.VehicleCode)
                    {//車両切替時

                        //行追加と挿入行保管
                        int ReservseLineCnt = ActionSchedule.Rows.Add();
                        // The second row directly follows the first, so ReservseLineCnt + 1 below
                        // refers to this row.
                        int ResultLineCnt = ActionSchedule.Rows.Add();
                        if (bInit)
                        {
                            //停止部門表示
                            dgvActionSchedule.Rows[ReservseLineCnt].Cells[(int)ActionScheduleGridCount.Department].Value = "車両管理";
                            bInit = false;
                        }

                        //固定値設定
                        //予約行の表示
                        ActionSchedule.Rows[ReservseLineCnt].Cells[(int)ActionScheduleGridCount.PlanAndResult].Value = s_VehiicleReservationFixed[0];
                        ActionSchedule.Rows[ReservseLineCnt].Cells[(int)ActionScheduleGridCount.PlanAndResult].Style.ForeColor = Color.Green;
                        ActionSchedule.Rows[ReservseLineCnt].ReadOnly = true;
                        ActionSchedule.Rows[ReservseLineCnt + 1].Cells[(int)ActionScheduleGridCount.PlanAndResult].Value = s_VehiicleReservationFixed[1];
                        ActionSchedule.Rows[ReservseLineCnt + 1].Cells[(int)ActionScheduleGridCount.PlanAndResult].Style.ForeColor = Color.Blue;
                        ActionSchedule.Rows[ReservseLineCnt + 1].ReadOnly = true;
                        //車両コード行の内容
                        ActionSchedule.Rows[ReservseLineCnt].Cells[(int)ActionScheduleGridCount.VehicleCode].Value = VehicleRec.VehicleCode;
                        // Both rows carry the vehicle code; only the first shows the vehicle name.
                        ActionSchedule.Rows[ReservseLineCnt + 1].Cells[(int)ActionScheduleGridCount.VehicleCode].Value = VehicleRec.VehicleCode;
                        ActionSchedule.Rows[ReservseLineCnt].Cells[(int)ActionScheduleGridCount.PersonName].Value = VehicleRec.VehicleName;

                        #region 予約リストを取得する
                        // A fresh list per vehicle, since GetVehicleReserveList only appends to
                        // it.
                        List<VehicleResurveData> ReserveList = new List<VehicleResurveData>();
                        //予定日の走査
                        GetVehicleReserveList(IOIOMVehicle, IOVehicleScheduleData, IOMPersonInCharge, VehicleRec.VehicleCode, DataList, ref ReserveList);
                        #endregion

                        //予定に日付を埋め込む
                        foreach (VehicleResurveData Data in ReserveList)
                        {
                            for (int i = 0; i < iColCnt; i++)
                            {
                                // Each reservation lands in the column for its date; dates outside
                                // the window are dropped.
                                if (dStartDate.AddDays(i).Date == Data.TargetDate.Date)
                                {
                                    // MorningAfternoon 1 fills the first row and any other value
                                    // fills the second; a later reservation for the same date and
                                    // half replaces the earlier name.
                                    if (Data.MorningAfternoon == 1)
                                    {
                                        //予約見通日、午前残値設定
                                        ActionSchedule.Rows[ReservseLineCnt].Cells[i + ActionScheduleGridCount.start.GetHashCode()].Value = Data.PersonName;
                                    }
                                    else
                                    {
                                        //予約見通日、午後残値設定
                                        ActionSchedule.Rows[(ReservseLineCnt) + 1].Cells[i + ActionScheduleGridCount.start.GetHashCode()].Value = Data.PersonName;
                                    }
                                }
                            }
                        }
                        iNowVehicle = VehicleRec.VehicleCode;
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                IOIOMVehicle.close();
                IOIOMVehicle = null;
                IOVehicleScheduleData.close();
                IOVehicleScheduleData = null;
                IOMPersonInCharge.close();
                IOMPersonInCharge = null;
            }
        }

        /// <summary>
        /// 車両予約リスト転送
        /// </summary>
        /// <param name="IOIOMVehicle">車両データI/O</param>
        /// <param name="IOVehicleScheduleData">車両予約データI/O</param>
        /// <param name="IOMPersonInCharge">要員データI/O</param>
        /// <param name="InData">格納データ</param>
        /// <param name="VehicleRec">車両データ</param>
        /// <param name="VehicleSRec">車両予約データ</param>
        /// <param name="PersonRec">要員データ</param>
        private void SetVehicleArrayListToRec(IOAccess.IOMVehicle IOIOMVehicle, IOAccess.IOVehicleScheduleData IOVehicleScheduleData, IOAccess.IOMPersonInCharge IOMPersonInCharge, object[] InData, ref VehicleMaster VehicleRec, ref VehicleScheduleData VehicleSRec, ref PersonInChargeMaster PersonRec)
        {
            // Splits one joined row into three records using column counts from each accessor's
            // enum. Example: with V vehicle names and S schedule names, schedule data is read from
            // InData[V] to InData[V+S-1] and person data from InData[V+S] onward.
            try
            {
                int iVehicleColCnt = Enum.GetNames(typeof(IOAccess.IOMVehicle.NameColumn)).Length;
                int iVehicleScheduleColCnt = Enum.GetNames(typeof(IOAccess.IOVehicleScheduleData.NameColumn)).Length;
                int iPersonColCnt = Enum.GetNames(typeof(IOAccess.IOMPersonInCharge.ColumnCnt)).Length;

                // All three records are cleared first, so a section missing from this row leaves
                // its record cleared rather than holding values from the previous row.
                IOIOMVehicle.ClearStruct(ref VehicleRec);
                IOVehicleScheduleData.ClearStruct(ref VehicleSRec);
                IOMPersonInCharge.ClearStruct(ref PersonRec);

                //車両データの格納
                IOIOMVehicle.Reader2Struct(InData, ref VehicleRec);
                //車両データ分増分
                int i = iVehicleColCnt;
                //車両予約データの有無

                if (!CommonMotions.chkObjectIsNull(InData[i]) && InData[i].ToString().Length != 0)
                {
                    // Reached only when the first schedule column is neither null nor empty; a row
                    // from an unmatched LEFT JOIN skips the schedule record.
                    object[] Data = new object[iVehicleScheduleColCnt];
                    for (int j = 0; j < iVehicleScheduleColCnt; j++)
                    {
                        Data[j] = InData[i];
                        i++;
                    }
                    IOVehicleScheduleData.Reader2Struct(Data, ref VehicleSRec);
                }

                //予約データ分増分
                i = iVehicleColCnt + iVehicleScheduleColCnt;
                //要員データの有無
                if (CommonMotions.chkObjectIsNull(InData[i]))
                {
                    return;
                }
                if (InData[i].ToString().Length == 0)
                {
                    return;
                }
                // Reached only when the first person column holds a non-empty value; otherwise
                // PersonRec stays cleared and the method returns.
                object[] PData = new object[iPersonColCnt];
                for (int j = 0; j < iPersonColCnt; j++)
                {
                    PData[j] = InData[i];
                    i++;
                }
                IOMPersonInCharge.Reader2Struct(PData, ref PersonRec);
            }
            catch (Exception ex)
            {
                // Any exception, such as a row shorter than the three column counts together, is
                // logged and leaves the records partly filled.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 車両予約リスト取得
        /// </summary>
        /// <param name="IOIOMVehicle">車両データI/O</param>
        /// <param name="IOVehicleScheduleData">車両予約データI/O</param>
        /// <param name="IOMPersonInCharge">要員データI/O</param>
        /// <param name="VehicleCode">車両コード</param>
        /// <param name="DataList">検索データ</param>
        /// <param name="ReserveList">リザーブリスト</param>
        private void GetVehicleReserveList(IOAccess.IOMVehicle IOIOMVehicle, IOAccess.IOVehicleScheduleData IOVehicleScheduleData, IOAccess.IOMPersonInCharge IOMPersonInCharge, int VehicleCode, ArrayList DataList, ref List<VehicleResurveData> ReserveList)
        {
            // Collects one entry per row of the given vehicle by scanning DataList from the start:
            // rows of earlier vehicles are skipped, and the first row of another vehicle after a
            // match ends the scan, which relies on the vehicle's rows being contiguous.
            try
            {
                VehicleMaster VehicleRec = new VehicleMaster();
                VehicleScheduleData VehicleSRec = new VehicleScheduleData();
                PersonInChargeMaster PersonRec = new PersonInChargeMaster();

                bool bIsVehicle = false;
                foreach (object[] Obj in DataList)
                {
                    //検索データの移項    検索頻度：小
                    SetVehicleArrayListToRec(IOIOMVehicle, IOVehicleScheduleData, IOMPersonInCharge, Obj, ref VehicleRec, ref VehicleSRec, ref PersonRec);

                    if (VehicleCode != VehicleRec.VehicleCode)
                    {
                        if (bIsVehicle)
                        {
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    //該当車両コード有
                    bIsVehicle = true;

                    // Date, code, half and person code come from the schedule record and the name
                    // from the person record; a vehicle row with no reservation still yields an
                    // entry holding the cleared values.
                    VehicleResurveData VehicleReserveRec = new VehicleResurveData();
                    //移項
                    VehicleReserveRec.TargetDate = VehicleSRec.TargetDate;
                    VehicleReserveRec.VehicleCode = VehicleSRec.VehicleCode;
                    VehicleReserveRec.MorningAfternoon = VehicleSRec.MorningAfternoon;
                    VehicleReserveRec.PersonCode = VehicleSRec.PersonCode;
                    VehicleReserveRec.PersonName = PersonRec.PersonName;

                    // Appended to the caller's list, which is not cleared here.
                    ReserveList.Add(VehicleReserveRec);

                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region 工事予定状況表の「工事担当予定」欄（dgvStaffAssignment）処理

        /// <summary>
        /// 工事担当予定Delete
        /// </summary>
        private void ClearStaffAssignList()
        {
            // Removes every row, then every column from the last down to the index one below the
            // StaffAssignmentGridCount name count. Example: with 6 enum names, columns 0 to 4 stay
            // and columns 5 onward go; removing from the end keeps the indexes still to be removed
            // unchanged.
            try
            {
                dgvStaffAssignment.Rows.Clear();
                for (int iStartCol = Enum.GetNames(typeof(StaffAssignmentGridCount)).Length - 1, SubCnt = dgvStaffAssignment.ColumnCount - 1; SubCnt >= iStartCol; SubCnt--)
                {
                    dgvStaffAssignment.Columns.RemoveAt(SubCnt);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事担当予定の年月＆日付列を生成する
        /// </summary>
        /// <returns>2か月前の月の表示位置</returns>
        private int SetStaffAssignmentGridTitle()
        {
            // Appends one column per day for twelve months starting five months back, labels
            // months and ten-day points in the header rows, and returns the offset of the first
            // column of the month two months back, counted from the first added day column.
            try
            {
                int ret = 0;
                DataGridView dgv = this.dgvStaffAssignment;

                #region 工事担当状況増設
                // Returns 0 without adding anything when fewer columns than the fixed ones kept by
                // ClearStaffAssignList are present.
                if (Enum.GetNames(typeof(StaffAssignmentGridCount)).Length - 1 > dgv.ColumnCount)
                {
                    return 0;
                }

                //開始年月を調査
                DateTime SystemDate = DateTime.Now;
                // First day of the month five months before now; loop month i is this plus i
                // months, so i = 3 is the month two months back and i = 5 the current month.
                DateTime dNow = new DateTime(SystemDate.AddMonths(-5).Year, SystemDate.AddMonths(-5).Month, 1);
                //增設する列位置設定
                int iAddPositonCount = 0;

                //年月の数だけループ
                for (int i = 0; i < 12; i++)
                {
                    // Month label as the year, a slash and the month number without zero padding,
                    // stored per month.
                    m_StaffAssignmentMonth[i] = dNow.AddMonths(i).Year.ToString() + "/" + dNow.AddMonths(i).Month.ToString();
                    //該当年月の日付を取得
                    int days = DateTime.DaysInMonth(dNow.AddMonths(i).Year, dNow.AddMonths(i).Month);
                    //該当年月が2か月前の年月と同じ場合その列を記憶しておく
                    if (SystemDate.AddMonths(-2).Year == dNow.AddMonths(i).Year)
                    {
                        if (SystemDate.AddMonths(-2).Month == dNow.AddMonths(i).Month)
                        {
                            // iAddPositonCount is the number of day columns added so far, so ret
                            // is relative to the first added column rather than an absolute grid
                            // index. Example: if the first three months have 31, 30 and 31 days,
                            // ret is 92.
                            ret = iAddPositonCount;
                        }
                    }

                    //指定年月の日付の数だけループ
                    for (int j = 0; j < days; iAddPositonCount++, j++)
                    {
                        //日付分増設
                        DataGridViewTextBoxColumn DataColumn = new DataGridViewTextBoxColumn();
                        // Names are built from the month and day index, so they are unique across
                        // all twelve months.
                        DataColumn.Name = string.Format("StaffColumn{0}_{1}", i, j);
                        DataColumn.HeaderText = string.Format("StaffColumn{0}_{1}", i, j);
                        // Each day column is as narrow as a column can be (2 pixels); only the
                        // labels at the 10-day split points show.
                        DataColumn.MinimumWidth = 2;
                        DataColumn.Width = 2;

                        //増設列
                        int iColadd = dgv.Columns.Add(DataColumn);
                        // Styles row 0 of the new column, so at least one row must exist
                        // beforehand; otherwise the indexer throws and the catch returns 0.
                        dgv[iColadd, 0].Style.BackColor = Color.White;
                        dgv[iColadd, 0].Style.ForeColor = Color.Black;
                        dgv[iColadd, 0].Style.SelectionBackColor = Color.White;
                        // The selection colors are white as well, so a selected cell in row 0
                        // shows white on white.
                        dgv[iColadd, 0].Style.SelectionForeColor = Color.White;

                        switch (j)
                        {
                            // Each ten-day block is labeled on its first day with the day it ends
                            // on: the first day shows 10, the eleventh 20, the twenty-first the
                            // month's length. m_StaffAssignmentMonthLastLine[i] receives the
                            // month's first column; m_StaffAssignmentDaySplitLine gets three
                            // entries per month at i*3 to i*3+2, so it needs 36 slots and the
                            // month arrays 12.
                            case 0:
                                //月開始位置
                                m_StaffAssignmentMonthLastLine[i] = iColadd;
                                //年月の表示
                                dgv.Rows[(int)StaffAssignGridUseRow.Month].Cells[iColadd].Value = m_StaffAssignmentMonth[i];
                                //10日までの表示
                                dgv.Rows[(int)StaffAssignGridUseRow.Day].Cells[iColadd].Value = "10";
                                //順に格納（10日単位）
                                m_StaffAssignmentDaySplitLine[i * 3] = iColadd;
                                break;
                            case 10:
                                //20日までの表示
                                dgv.Rows[(int)StaffAssignGridUseRow.Day].Cells[iColadd].Value = "20";
                                //順に格納（10日単位）
                                m_StaffAssignmentDaySplitLine[i * 3 + 1] = iColadd;
                                break;
                            case 20:
                                //月の末尾の日付
                                dgv.Rows[(int)StaffAssignGridUseRow.Day].Cells[iColadd].Value = days.ToString();
                                //順に格納（10日単位）
                                m_StaffAssignmentDaySplitLine[i * 3 + 2] = iColadd;
                                break;
                        }
                    }
                }
                #endregion

                #region 工事担当者予定表スクロールバー
                // Finds the grid's horizontal scroll bar among its child controls and keeps the
                // first one found; if there is none, the field keeps its previous value.
                foreach (Control subcnt in dgvStaffAssignment.Controls)
                {
                    if (subcnt.GetType().Equals(typeof(HScrollBar)))
                    {
                        m_StaffAssignVScroll = (HScrollBar)subcnt;
                        break;
                    }
                }
                #endregion

                return ret;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as position 0, the same value as the early
                // return.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
        }
        #endregion
    }
}
