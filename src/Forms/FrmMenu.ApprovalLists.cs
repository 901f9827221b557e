/*
 * Fills the two approval-status grids on the menu form, one for construction applications and one
 * for personal applications, and adds a few SQL-fragment and detail-text helpers. Each Disp method
 * clears its grid and fetches records as object arrays. It walks those records and buffers
 * consecutive ones that share the same key fields. Each finished buffer goes to a row routine that
 * writes one grid line, plus one approver column per buffered record, adding columns when needed
 * and storing their widths in m_CellSize. The callers pass BreakCode by ref so each row routine
 * can compare its kind with the previous group's and insert a blank separator row. All of this
 * shares m_bDispFlag and the main progress bar.
 */
using ProcessManagement.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System.Collections;
using log4net;
using Microsoft.VisualBasic;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms
{
    public partial class FrmMenu : Form
    {
        #region
        /// <summary>
        /// 工事申請承認状況表示
        /// </summary>
        private void DispConstrApp()
        {
            // Declared outside the try so the finally block can still pad, sort and reset this
            // grid after an early return or an exception.
            ProcessManagement.Forms.CustomControls.DataGridViewEX dgvCondition = this.dgvApproval;

            try
            {   
                // 初期化
                dgvCondition.Rows.Clear();
                // Every entry of m_bDispFlag is cleared and then only index 1 is set true; any
                // entries past index 2 stay false.
                System.GC.Collect();
                System.Array.Clear(this.m_bDispFlag, 0, this.m_bDispFlag.Length);
                this.m_bDispFlag[0] = false;
                this.m_bDispFlag[1] = true;
                this.m_bDispFlag[2] = false;
                // The progress bar is shown here and hidden in the finally block, so it is hidden
                // again even when the fetch below fails.
                this.DisplayControlProgressBar(true);
                
                // 表示対象データを取得
                System.Collections.ArrayList arList = new System.Collections.ArrayList();
                // On a failed fetch the method returns at once, but the finally block still pads
                // the grid with blank rows and applies sorting.
                if (!GetConstrApp(ref arList))
                {
                    return;
                }

                // プログレスバーに件数設定
                this.MainProgressBar.Maximum = arList.Count;
                this.tabPage3.Update();

                // iRow is the 1-based group number. It is shown in column 3 of each line, and the
                // value 1 tells the row routine to seed BreakCode.
                int iRow = 1;
                // Holds the kind of the previous group between row-routine calls, so a change of
                // kind can be detected across groups.
                int BreakCode = 0;

                if (arList.Count != 0)
                {
                    System.Collections.ArrayList BufferList = new System.Collections.ArrayList();
                    // The first record seeds the key (fields 0, 1 and 2), so it always lands in
                    // the first buffer. Grouping only joins neighbouring records, so equal keys
                    // split by another key become separate lines.
                    object[] arData = (object[])arList[0];
                    int constructionCode = CommonMotions.cnvInt(arData[0]);
                    int orderNo = CommonMotions.cnvInt(arData[2]);
                    int orderDate = CommonMotions.cnvInt(arData[1]);
                    foreach (object[] data in arList)
                    {
                        if (constructionCode == CommonMotions.cnvInt(data[0])
                          && orderDate == CommonMotions.cnvInt(data[1])
                          && orderNo == CommonMotions.cnvInt(data[2]))
                        {
                            BufferList.Add(data);
                        }
                        else
                        {
                            // The group is flushed before the key variables are overwritten,
                            // because the buffer still holds the old key's records.
                            DispConstrAppRowProc(iRow, BufferList, ref BreakCode);
                            constructionCode = CommonMotions.cnvInt(data[0]);
                            orderDate = CommonMotions.cnvInt(data[1]);
                            orderNo = CommonMotions.cnvInt(data[2]);


                            // The same buffer object is reused, so it is cleared only after the
                            // row routine has finished reading it.
                            BufferList.Clear();
                            BufferList.Add(data);

                            // The finished group's number is shown first and then incremented for
                            // the next group.
                            this.MainProgressBar.Value = iRow++;
                            this.MainProgressBar.Update();
                        }
                    }
                    // The last group has no following key change to flush it, so it is written
                    // here.
                    if (BufferList.Count != 0)
                    {
                        DispConstrAppRowProc(iRow, BufferList, ref BreakCode);
                    }
                }

                dgvCondition.ResumeLayout();
                // Forces the bar to full, because per-group steps end below the record count
                // whenever groups hold more than one record.
                this.MainProgressBar.Value = this.MainProgressBar.Maximum;
                this.MainProgressBar.Update();
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
            finally
            {
                // Pads the grid with blank rows up to s_MaxInitLineCount. For example, 3 filled
                // rows and a minimum of 20 add 17 rows; a grid already at or above the minimum is
                // left as is.
                if (CommonDefine.s_MaxInitLineCount > dgvCondition.RowCount)
                {
                    dgvCondition.RowCount += CommonDefine.s_MaxInitLineCount - dgvCondition.RowCount;
                }

                // Covers every column, including the approver columns added by the row routine,
                // before GridSortExcute applies sorting.
                foreach (DataGridViewColumn wrkCell in dgvCondition.Columns)
                {
                    wrkCell.SortMode = DataGridViewColumnSortMode.Automatic;
                }
                this.GridSortExcute(dgvCondition);

                // 画面初期化
                this.DisplayControlProgressBar(false);
                // Leaves no cell selected as current after the refresh.
                dgvCondition.CurrentCell = null;
            }
        }

        /// <summary>
        /// 工事申請承認状況表示行
        /// </summary>
        private void DispConstrAppRowProc(int ino, System.Collections.ArrayList BufferList, ref int BreakCode)
        {
            // Writes the grid line or lines for one buffered group. Inside this routine field 2 is
            // read as the code, field 0 as the kind that indexes the name and colour tables, and
            // field 1 as the number. Any exception is logged and the rest of the group is dropped;
            // the caller then moves on to the next group.
            try
            {
                ProcessManagement.Forms.CustomControls.DataGridViewEX dgvCondition = this.dgvApproval;

                // The first buffered record is always written. Later records are filtered by the
                // check below.
                bool blnFirstFlg = true;
                int lineNo = 0;
                int constructionCode = 0;
                int intOrderDate = 0;
                int intOrderNo = 0;
                string strCustomerPersonName = string.Empty;
                string strCustomerDepName = string.Empty;
                DateTime CreateDate = DateTime.MinValue;
                DateTime UpdateDate = DateTime.MinValue;

                foreach (object[] data in BufferList)
                {
                    constructionCode = CommonMotions.cnvInt(data[2]);
                    intOrderDate = CommonMotions.cnvInt(data[0]);
                    intOrderNo = CommonMotions.cnvInt(data[1]);
                    strCustomerPersonName = CommonMotions.cnvString(data[7]);
                    strCustomerDepName = CommonMotions.cnvString(data[8]);
                    CreateDate = CommonMotions.cnvDate(data[4]);
                    UpdateDate = CommonMotions.cnvDate(data[5].ToString());

                    // After the first record, any kind other than 4 ends the loop, so only kind 4
                    // can produce more than one line. Within kind 4, a record is skipped when its
                    // number equals cell 2 of the last line written. For example, numbers 7, 7, 8
                    // give lines for 7 and 8.
                    if (blnFirstFlg == false)
                    {
                        if (intOrderDate != 4)
                        {
                            break;
                        }
                        else
                        {
                            if (intOrderNo == CommonMotions.cnvInt(dgvCondition.Rows[lineNo].Cells[2].Value))
                            {
                                continue;
                            }
                        }
                    }

                    // 日付fld編集
                    string strUpdateDate = string.Empty;
                    // DateTime.MinValue stands for "no update date", and it leaves column 8 blank.
                    if (UpdateDate != DateTime.MinValue)
                    {
                        strUpdateDate = UpdateDate.ToShortDateString();
                    }

                    // The first group seeds BreakCode with its own kind, so no separator row
                    // appears before the first line.
                    if (ino == 1)
                    {
                        BreakCode = intOrderDate;
                    }

                    // When the kind differs from the previous line's kind, an empty row is added
                    // first. For example, previous kind 2 and current kind 5 give a blank row,
                    // then the line, and BreakCode becomes 5.
                    if (BreakCode != intOrderDate)
                    {
                        dgvCondition.Rows.Add(1);
                        BreakCode = intOrderDate;
                    }

                    // Rows.Add returns the index of the new row, and that index is used for every
                    // cell write below.
                    lineNo = dgvCondition.Rows.Add(1);
                    DataGridViewRow wrkRow = dgvCondition.Rows[lineNo];

                    wrkRow.Cells[0].Value = constructionCode;
                    wrkRow.Cells[1].Value = intOrderDate;
                    wrkRow.Cells[2].Value = intOrderNo;
                    wrkRow.Cells[3].Value = ino;
                    wrkRow.Cells[4].Value = strCustomerDepName;
                    // The kind indexes both AppovalList and DefineColorList. A kind outside either
                    // table throws, which is caught below and leaves this line partly filled.
                    wrkRow.Cells[5].Value = ClsExcute.AppovalList[intOrderDate];
                    wrkRow.Cells[6].Value = strCustomerPersonName;
                    wrkRow.Cells[7].Value = CreateDate.ToShortDateString();
                    wrkRow.Cells[8].Value = strUpdateDate;

                    Color clBack = CommonDefine.DefineColorList[intOrderDate];

                    // 色付け
                    wrkRow.Cells[5].Style.BackColor = clBack;

                    // Finds the MenuTabName key whose value is 3 and reads that value back, so
                    // tabNameColumnCode is 2. First throws if no entry has the value 3.
                    string tabName = MenuTabName.First(x => x.Value.Equals(3)).Key;
                    int tabNameColumnCode = MenuTabName[tabName] - 1;

                    // カラム追加
                    object[] wrkBuffer = null;
                    // Every record in the buffer becomes an approver cell on this line, record
                    // icnt going to column 9+icnt. This is independent of the break and continue
                    // filtering above.
                    for (int icnt = 0; icnt < BufferList.Count; icnt++)
                    {
                        if (icnt == 0)
                        {
                            wrkBuffer = (object[])BufferList[icnt];
                        }
                        wrkBuffer = (object[])BufferList[icnt];
                        intOrderDate = CommonMotions.cnvInt(wrkBuffer[0]);
                        intOrderNo = CommonMotions.cnvInt(wrkBuffer[1]);
                        constructionCode = CommonMotions.cnvInt(wrkBuffer[2]);

                        // A column is added only when index 9+icnt does not exist yet. For
                        // example, a grid with columns 0–9 and three approvers reuses column 9 and
                        // adds 10 and 11. Rows.Clear leaves columns in place, so added columns
                        // persist across refreshes.
                        if (dgvCondition.ColumnCount - 1 < 9 + icnt)
                        {
                            DataGridViewTextBoxColumn wrkColumn = new DataGridViewTextBoxColumn();
                            wrkColumn.Name = string.Format("ApprovalPerson{0}", icnt);
                            // The approver number is converted to wide characters for the header,
                            // using locale 0x411 for the conversion.
                            wrkColumn.HeaderText = string.Format("承認者{0}", Strings.StrConv((icnt + 1).ToString(), VbStrConv.Wide, 0x411));
                            wrkColumn.Width = dgvCondition.Columns[9].Width;
                            // Stores the width in m_CellSize, indexed by the tab's row and the
                            // column index.
                            m_CellSize[tabNameColumnCode, 9 + icnt] = dgvCondition.Columns[9].Width;
                            wrkColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            // This assignment replaces the style adjusted on the line above, so
                            // the new column takes column 9's default cell style.
                            wrkColumn.DefaultCellStyle = dgvCondition.Columns[9].DefaultCellStyle;
                            dgvCondition.Columns.Add(wrkColumn);
                        }

                        // 承認状況
                        int apprv_status = CommonMotions.cnvInt(wrkBuffer[13]);

                        DataGridViewCell wrkCell;
                        wrkCell = dgvCondition.Rows[lineNo].Cells[9 + icnt];
                        
                        wrkCell.Value = CommonMotions.cnvString(wrkBuffer[12]);
                        wrkCell.Style.BackColor = CommonDefine.ApprovalBackStatusColor[apprv_status];
                        wrkCell.Style.ForeColor = CommonDefine.ApprovalForeStatusColor[apprv_status];
                    }

                    // Set only after a record's line is fully written, so the filtering above
                    // applies from the second record on.
                    blnFirstFlg = false;
                }
            }
            catch (Exception exp)
            {
                // The message includes the calling method's name from GetMethodName(1) and the
                // exception text.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }
        #endregion

        #region
        /// <summary>
        /// Follows the same flow as DispConstrApp, but for dgvPersonApp and tabPage4, with a
        /// four-field group key. Its finally block also resumes layout and fills the progress bar,
        /// so those steps run on every return path.
        /// </summary>
        private void DispPersonApp()
        {
            ProcessManagement.Forms.CustomControls.DataGridViewEX dgvCondition = this.dgvPersonApp;

            try
            {
                // 初期化
                dgvCondition.Rows.Clear();
                System.GC.Collect();
                // As in DispConstrApp, every display flag is cleared and then only index 1 is set
                // true.
                System.Array.Clear(m_bDispFlag, 0, m_bDispFlag.Length);
                m_bDispFlag[0] = false;
                m_bDispFlag[1] = true;
                m_bDispFlag[2] = false;
                this.DisplayControlProgressBar(true);

                // 表示対象データを取得
                System.Collections.ArrayList arList = new System.Collections.ArrayList();
                // A failed fetch returns early; the finally block still pads, sorts and hides the
                // progress bar.
                if (!GetPersonApp(ref arList))
                {
                    return;
                }

                // プログレスバーに件数設定
                this.MainProgressBar.Maximum = arList.Count;
                this.tabPage4.Update();

                int iRow = 1;
                int BreakCode = 0;

                // An empty result returns here; the finally block then fills the grid with blank
                // rows up to the minimum count.
                if (arList.Count == 0) return;

                System.Collections.ArrayList BufferList = new System.Collections.ArrayList();
                object[] arData = (object[])arList[0];
                // Seeds the group key from the first record, so that record always joins the first
                // buffer.
                int constructionCode = CommonMotions.cnvInt(arData[0]);
                int orderNo = CommonMotions.cnvInt(arData[3]);
                int orderDate = CommonMotions.cnvInt(arData[2]);
                int orderMonth = CommonMotions.cnvInt(arData[1]);

                // Person approvals are grouped by APPROVALCODE, PERSONCODE, ORDERNO and ORDERDATE
                // (fields 0, 3, 2 and 1). The ORDER BY sorts on all four before DISPLAYORDER, so
                // each application's approver rows arrive next to each other.
                foreach (object[] data in arList)
                {
                    if (constructionCode == CommonMotions.cnvInt(data[0])
                      && orderNo == CommonMotions.cnvInt(data[3])
                      && orderDate == CommonMotions.cnvInt(data[2])
                      && orderMonth == CommonMotions.cnvInt(data[1]))
                    {
                        BufferList.Add(data);
                    }
                    else
                    {
                        // Flushes the finished group before the key variables are reloaded from
                        // the record that broke the group.
                        DispPersonAppRowProc(iRow, BufferList, ref BreakCode);

                        constructionCode = CommonMotions.cnvInt(data[0]);
                        orderNo = CommonMotions.cnvInt(data[3]);
                        orderDate = CommonMotions.cnvInt(data[2]);
                        orderMonth = CommonMotions.cnvInt(data[1]);

                        // The buffer restarts with the record that started the new group.
                        BufferList.Clear();
                        BufferList.Add(data);

                        this.MainProgressBar.Value = iRow++;
                        this.MainProgressBar.Update();
                    }
                }
                if (BufferList.Count != 0)
                {
                    // The last group has no later key change, so it is flushed after the loop.
                    DispPersonAppRowProc(iRow, BufferList, ref BreakCode);
                }
                
                // The finally block still runs after this return.
                return;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
            finally
            {
                // Runs on every path, including the early returns above, so the bar always ends at
                // Maximum.
                dgvCondition.ResumeLayout();
                this.MainProgressBar.Value = this.MainProgressBar.Maximum;
                this.MainProgressBar.Update();

                // Pads the grid up to s_MaxInitLineCount; a grid already at or above that count is
                // left unchanged.
                if (CommonDefine.s_MaxInitLineCount > dgvCondition.RowCount)
                {
                    dgvCondition.RowCount += CommonDefine.s_MaxInitLineCount - dgvCondition.RowCount;
                }

                // Includes the approver columns added by DispPersonAppRowProc, so they can be
                // sorted too.
                foreach (DataGridViewColumn wrkCell in dgvCondition.Columns)
                {
                    wrkCell.SortMode = DataGridViewColumnSortMode.Automatic;
                }
                this.GridSortExcute(dgvCondition);

                // 画面初期化
                this.DisplayControlProgressBar(false);
                // Leaves no current cell after the grid is refreshed.
                dgvCondition.CurrentCell = null;
            }
        }

        /// <summary>
        /// 個人申請情報の取得
        /// </summary>
        private bool GetPersonApp(ref System.Collections.ArrayList arData)
        {
            // Runs one MySQL SELECT and fills arData with one object array per result row, indexed
            // by the numbers in the trailing comments. It returns false when the reader fails or
            // an exception is caught. ioClass is closed in the finally block on every path.
            IOPersonApproval ioClass = new IOPersonApproval();
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT");
                sb.Append(" A.APPROVALCODE,");              //0
                sb.Append(" A.ORDERDATE,");                 //1
                sb.Append(" A.ORDERNO,");                   //2
                sb.Append(" A.PERSONCODE,");                //3
                sb.Append(" C.PERSONNAME,");                //4
                sb.Append(" A.PETITIONAPPROVALDATE,");      //5
                sb.Append(" A.ENTRYDATE,");                 //6
                sb.Append(" A.APPROVALLIMITDATES,");        //7
                sb.Append(" A.PERSONCODEAPPROVAL,");        //8
                sb.Append(" D.PERSONNAME,");                //9
                sb.Append(" E.DEPARTMENTCODE,");            //10
                sb.Append(" B.DEPARTMENTSTRING,");          //11
                sb.Append(" E.APPROVALPERSON,");            //12
                sb.Append(" E.DISPLAYORDER,");              //13
                sb.Append(" F.PERSONNAME,");                //14
                // When no approver record G matches, the status reads as NONE. Field 15 therefore
                // always holds a status value that can index the colour tables.
                sb.AppendFormat(" IFNULL(G.APPROVALSTATUS, {0}),", (int)ApprovalStatus.NONE);  //15
                sb.Append(" J.ATTENDANCEMONTH,");           //16
                sb.Append(" H.DATAMODE,");                  //17
                sb.Append(" H.CREATEDATE,");                //18
                sb.Append(" H.SEQNO,");                     //19
                sb.Append(" I.DATAMODE,");                  //20
                sb.Append(" I.CREATEDATE,");                //21
                sb.Append(" I.SEQNO");                      //22


                sb.Append(" FROM PERSONAPPROVAL A");
                sb.Append(" LEFT JOIN PERSONINCHARGEMASTER C ON C.PERSONCODE = A.PERSONCODE");
                sb.Append(" LEFT JOIN PERSONINCHARGEMASTER D ON D.PERSONCODE = A.PERSONCODEAPPROVAL");
                // E (the approval setup) is joined only for departments the applicant held, so
                // approvers of other departments do not appear.
                sb.Append(" LEFT JOIN APPROVALMASTER E ON E.APPROVALCODE = A.APPROVALCODE");
                sb.Append(" AND E.DEPARTMENTCODE In");
                sb.Append(" (Select BX.DepartmentCode From personinchargemaster As AX");
                sb.Append("                         Inner Join chgchargedep As BX");
                sb.Append("                               On BX.PersonCode = AX.PersonCode");
                sb.Append("                         Where AX.PersonCode = C.PersonCode");
                // A department assignment qualifies when it started on or before the entry date
                // and its completion date is on or after the first day of the ORDERDATE month. For
                // example, ORDERDATE 202404 gives 20240401.
                sb.Append("                         AND ((DATE(BX.STARTDATE) <= DATE(A.EntryDate))");
                sb.Append("                         AND (DATE(((A.ORDERDATE * 100) + 1)) <= DATE(BX.CompDate)");
                // A completion date equal to DateTime.MinValue's short-date text, formatted with
                // the current culture, also qualifies, whatever the month.
                sb.AppendFormat("                   OR DATE('{0}') = DATE(BX.CompDate))))", DateTime.MinValue.ToShortDateString());


                sb.Append(" LEFT JOIN DEPARTMENTMASTER B ON B.DEPARTMENTCODE = E.DEPARTMENTCODE");
                // The same table is joined again as G to find each approver's own record: same
                // applicant, code, date and number, with the approver matching E.APPROVALPERSON
                // and SEQNO not 1.
                sb.Append(" LEFT JOIN PERSONAPPROVAL G");
                sb.Append(" ON G.PERSONCODE = A.PERSONCODE");
                sb.Append(" AND G.APPROVALCODE = A.APPROVALCODE");
                sb.Append(" AND G.ORDERDATE = A.ORDERDATE");
                sb.Append(" AND G.ORDERNO = A.ORDERNO");
                sb.Append(" AND G.PERSONCODEAPPROVAL = E.APPROVALPERSON");
                sb.Append(" AND G.SEQNO != 1");

                sb.Append(" LEFT JOIN AttendanceData J ON J.PERSONCODE = A.PERSONCODE AND J.ORDERDATE = A.ORDERDATE AND J.ORDERNO = A.ORDERNO");

                sb.Append(" LEFT JOIN COSTOMERREGIST H ON H.CREATEPERSONCODE = A.PERSONCODE AND H.ORDERDATE = A.ORDERDATE AND H.ORDERNO = A.ORDERNO");
                sb.Append(" LEFT JOIN SUBCONSTRREGIST I ON I.PERSONCODE = A.PERSONCODE AND I.ORDERDATE = A.ORDERDATE AND I.ORDERNO = A.ORDERNO");

                // An inner join, so a row whose approver has no person-master entry is dropped,
                // including rows where E found no match.
                sb.Append(" INNER JOIN PERSONINCHARGEMASTER F ON F.PERSONCODE = E.APPROVALPERSON");
                // Each OR branch is fully parenthesised and requires SEQNO 1, so A always holds
                // the application record. REVERT rows are kept only if updated within the last 7
                // days, and REMAND rows only within 14 days, compared by whole dates.
                sb.AppendFormat(" WHERE (A.SEQNO = 1 AND A.ApprovalStatus IN ({0}, {1}, {2}, {3}))", (int)ApprovalStatus.UNAPPROVAL, (int)ApprovalStatus.APPROVAL, (int)ApprovalStatus.NONE, (int)ApprovalStatus.REMIND);
                sb.AppendFormat(" OR (A.SEQNO = 1 AND A.ApprovalStatus = {0}", (int)ApprovalStatus.REVERT);
                sb.Append("           AND DATE(A.UPDATEDATE) >= DATE(DATE_SUB(NOW(), INTERVAL 7 DAY)))");
                sb.AppendFormat(" OR (A.SEQNO = 1 AND A.ApprovalStatus = {0}", (int)ApprovalStatus.REMAND);
                sb.Append("           AND DATE(A.UPDATEDATE) >= DATE(DATE_SUB(NOW(), INTERVAL 14 DAY)))");
                // Within one application, approver rows come out by DISPLAYORDER descending. This
                // is the order in which the row routine fills approver columns from column 13 on.
                sb.Append(" ORDER BY A.APPROVALCODE DESC, A.PETITIONAPPROVALDATE DESC, A.PERSONCODE ASC, A.ORDERNO DESC, A.ORDERDATE DESC, E.DISPLAYORDER DESC");

                if (!ioClass.ExecuteReader(sb.ToString(), ref arData, true))
                {
                    return false;
                }
                return true;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
                // Exceptions are logged with the method name and turned into a false result, so
                // callers only need to check the return value.
                return false;
            }
            finally
            {
                ioClass.close(); ioClass = null;
            }
        }

        /// <summary>
        /// 個人承認行
        /// </summary>
        private void DispPersonAppRowProc(int ino, System.Collections.ArrayList BufferList, ref int BreakCode)
        {
            // Writes one line from the group's first record and one approver cell per buffered
            // record. Field 0 (APPROVALCODE) is used as the kind, field 1 (ORDERDATE) as a
            // year-month, field 2 as the number, and field 3 (PERSONCODE) fills column 0. Any
            // exception is logged and ends this group only.
            try
            {
                ProcessManagement.Forms.CustomControls.DataGridViewEX dgvCondition = this.dgvPersonApp;
                int lineNo = 0;

                // 先頭行を取得
                object[] arFirstRow = (object[])BufferList[0];
                // データ取得
                int constructionCode = CommonMotions.cnvInt(arFirstRow[3]);
                int orderNo = CommonMotions.cnvInt(arFirstRow[2]);
                int orderDate = CommonMotions.cnvInt(arFirstRow[0]);
                int processNo = CommonMotions.cnvInt(arFirstRow[1]);
                // Column 11 shows ENTRYDATE (field 6) and column 12 shows APPROVALLIMITDATES
                // (field 7); MinValue leaves column 12 blank.
                DateTime CreateDate = CommonMotions.cnvDate(arFirstRow[6]);
                DateTime UpdateDate = CommonMotions.cnvDate(arFirstRow[7].ToString());

                // 日付fld編集
                string strUpdateDate = string.Empty;
                if (UpdateDate != DateTime.MinValue)
                {
                    strUpdateDate = UpdateDate.ToShortDateString();
                }

                // The first group seeds BreakCode, so no separator row appears above the first
                // line.
                if (ino == 1)
                {
                    BreakCode = orderDate;
                }

                // A change of kind from the previous group inserts one blank row. For example,
                // kind 3 followed by kind 6 puts an empty row between them.
                if (BreakCode != orderDate)
                {
                    dgvCondition.Rows.Add(1);
                    BreakCode = orderDate;
                }
                string currentInfo = string.Empty;
                string orderSituation = string.Empty;
                string revisionCount = string.Empty;

                // Chooses the text for columns 8, 5 and 6 by kind; a kind not listed leaves all
                // three empty.
                switch (orderDate)
                {
                    // 完了届
                    case (int)DataModel.PersonApproval.ProcessKindData.COMPLETIONREPORT:
                        {
                            // For a completion report, H's DATAMODE (field 17) indexes
                            // s_PersonApprovalFixed, and H's CREATEDATE and SEQNO fill columns 5
                            // and 6.
                            currentInfo = s_PersonApprovalFixed[CommonMotions.cnvInt(arFirstRow[17])];
                            orderSituation = CommonMotions.cnvDate(arFirstRow[18]).ToShortDateString();
                            revisionCount = CommonMotions.cnvInt(arFirstRow[19]).ToString();
                            break;
                        }
                    // 完成届
                    case (int)DataModel.PersonApproval.ProcessKindData.SUBCONSTPERFORM:
                        {
                            // This kind reads the same three values from I (fields 20 to 22)
                            // instead of H.
                            currentInfo = s_PersonApprovalFixed[CommonMotions.cnvInt(arFirstRow[20])];
                            orderSituation = CommonMotions.cnvDate(arFirstRow[21]).ToShortDateString();
                            revisionCount = CommonMotions.cnvInt(arFirstRow[22]).ToString();
                            break;
                        }
                    // 契約書
                    case (int)DataModel.PersonApproval.ProcessKindData.CONSTCONTRACT:
                        {
                            // ORDERDATE is split into year and month. For example, 202404 gives
                            // year 2024 and month 04, followed by the applicant's name from field
                            // 4.
                            currentInfo = string.Format("{0}年{1}月度 {2}", CommonMotions.cnvTruncate(processNo / 100), (processNo % 100).ToString("00"), CommonMotions.cnvString(arFirstRow[4]));
                            break;
                        }
                    // 出勤簿
                    case (int)DataModel.PersonApproval.ProcessKindData.ATTENDANCE:
                    case (int)DataModel.PersonApproval.ProcessKindData.EXPENDITURE:
                        {
                            currentInfo = string.Format("{0}年{1}月度 {2}", CommonMotions.cnvTruncate(processNo / 100), (processNo % 100).ToString("00"), CommonMotions.cnvString(arFirstRow[4]));
                            break;
                        }
                    // スポット
                    // 変更契約書
                    // 変更スポット
                    // 工事費変更申請
                    // 変更工程表
                    // 原工事費修正
                    // 請求毎工事費修正
                    // 請求毎工事費
                    // 進捗管理
                    case (int)DataModel.PersonApproval.ProcessKindData.SPOTCONTRACT:
                    case (int)DataModel.PersonApproval.ProcessKindData.CHANGECONTRACT:
                    case (int)DataModel.PersonApproval.ProcessKindData.CHANGESPOT:
                    case (int)DataModel.PersonApproval.ProcessKindData.CHANGECOSTCUST:
                    case (int)DataModel.PersonApproval.ProcessKindData.CHANGEPRODUCTION:
                    case (int)DataModel.PersonApproval.ProcessKindData.CHANGECOSTORDER:
                    case (int)DataModel.PersonApproval.ProcessKindData.CHANGECOSTBILLORDER:
                    case (int)DataModel.PersonApproval.ProcessKindData.CHANGECOSTBILL:
                    case (int)DataModel.PersonApproval.ProcessKindData.CHANGEPROGRESS:
                        {
                            // Adds the number as a count. For example, 202404 with number 3 gives
                            // year 2024, month 04 and 3 ahead of the name.
                            currentInfo = string.Format("{0}年{1}月 {2}回目 {3}", CommonMotions.cnvTruncate(processNo / 100), (processNo % 100).ToString("00"), orderNo, CommonMotions.cnvString(arFirstRow[4]));
                            break;
                        }
                }

                lineNo = dgvCondition.Rows.Add(1);
                DataGridViewRow wrkRow = dgvCondition.Rows[lineNo];
                wrkRow.Cells[0].Value = constructionCode;
                // Field 10 is the department code from E.
                wrkRow.Cells[1].Value = CommonMotions.cnvInt(arFirstRow[10]);
                wrkRow.Cells[2].Value = orderDate;
                wrkRow.Cells[3].Value = processNo;
                wrkRow.Cells[4].Value = orderNo;
                wrkRow.Cells[5].Value = orderSituation;
                wrkRow.Cells[6].Value = revisionCount;
                wrkRow.Cells[7].Value = ino;
                wrkRow.Cells[8].Value = currentInfo;
                // The kind indexes both AppovalList and DefineColorList; an out-of-range kind
                // throws and is logged, leaving this line partly filled.
                wrkRow.Cells[9].Value = ClsExcute.AppovalList[orderDate];
                // Field 9 is the name of the person in PERSONCODEAPPROVAL.
                wrkRow.Cells[10].Value = CommonMotions.cnvString(arFirstRow[9]);
                wrkRow.Cells[11].Value = CreateDate.ToShortDateString();
                wrkRow.Cells[12].Value = strUpdateDate;

                Color clBack = CommonDefine.DefineColorList[orderDate];

                // 色付け
                wrkRow.Cells[9].Style.BackColor = clBack;

                // Finds the key whose value is 4 and reads it back, so tabNameColumnCode is 3.
                string tabName = MenuTabName.First(x => x.Value.Equals(4)).Key;
                int tabNameColumnCode = MenuTabName[tabName] - 1;

                // カラム追加
                object[] wrkBuffer = null;
                for (int icnt = 0; icnt < BufferList.Count; icnt++)
                {
                    if (icnt == 0)
                    {
                        wrkBuffer = (object[])BufferList[icnt];
                    }
                    wrkBuffer = (object[])BufferList[icnt];

                    constructionCode = CommonMotions.cnvInt(wrkBuffer[3]);
                    orderNo = CommonMotions.cnvInt(wrkBuffer[2]);
                    orderDate = CommonMotions.cnvInt(wrkBuffer[0]);

                    // Approver columns start at index 13 here. A missing column is added with
                    // column 13's width and default style, and its width is stored in m_CellSize.
                    if (dgvCondition.ColumnCount - 1 < 13 + icnt)
                    {
                        DataGridViewTextBoxColumn wrkColumn;
                        wrkColumn = new DataGridViewTextBoxColumn();
                        wrkColumn.Name = string.Format("ApprovalPerson{0}", icnt);
                        wrkColumn.HeaderText = string.Format("承認者{0}", Strings.StrConv((icnt + 1).ToString(), VbStrConv.Wide, 0x411));
                        wrkColumn.Width = dgvCondition.Columns[13].Width;

                        // Stores the width under this tab's row in m_CellSize, at the same index
                        // as the new column.
                        m_CellSize[tabNameColumnCode, 13 + icnt] = dgvCondition.Columns[13].Width;

                        wrkColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        // Replaces the style set on the line above, so the new column uses column
                        // 13's default cell style.
                        wrkColumn.DefaultCellStyle = dgvCondition.Columns[13].DefaultCellStyle;
                        dgvCondition.Columns.Add(wrkColumn);
                    }

                    // 承認状況
                    int apprv_status = CommonMotions.cnvInt(wrkBuffer[15]);

                    DataGridViewCell wrkCell;
                    wrkCell = dgvCondition.Rows[lineNo].Cells[13 + icnt];
                    wrkCell.Value = CommonMotions.cnvString(wrkBuffer[14]);
                    wrkCell.Style.BackColor = CommonDefine.ApprovalBackStatusColor[apprv_status];
                    wrkCell.Style.ForeColor = CommonDefine.ApprovalForeStatusColor[apprv_status];
                }

            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }
        #endregion

        #region
        /// <summary>
        /// Returns the start of a WHERE clause: TyingFlg equal to 2 when FluctuationType is true,
        /// otherwise not equal to 2, with strArias as an optional column prefix. It ends with an
        /// open parenthesis that the extra ")" from CreateListSQL closes. For example, (true, "A.")
        /// gives " Where A.TyingFlg = 2 AND (".
        /// </summary>
        private string CreateListSQLFluctuation(bool FluctuationType = false, string strArias = "")
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                if (FluctuationType == true)
                {
                    sb.AppendFormat(" Where {0}TyingFlg = {1}", strArias, 2);
                }
                else
                {
                    sb.AppendFormat(" Where {0}TyingFlg != {1}", strArias, 2);
                }
                sb.Append(" AND (");

                return sb.ToString();

            }
            catch (Exception exp)
            {
                // The partial builder text is logged with the error, and the empty return tells
                // the caller no fragment was built.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(1), exp.Message, sb);
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds the status condition that closes the fragment from CreateListSQLFluctuation,
        /// always ending with one more ")" than it opens. In the estimate branch, both status keys
        /// are looked up by their labels in ProjectsStatus, and Status[0] is used as the
        /// EstimateType value.
        /// </summary>
        private string CreateListSQL(List<int> Status, bool EstimateType = false, string strArias = "")
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                if (EstimateType == true)
                {
                    // First throws when no entry has the label, and Status[0] throws on an empty
                    // list. Both are caught below and turn into an empty string.
                    int orderdStatus = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("依頼受け中")).Key;
                    int submitedStatus = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("見積提出")).Key;

                    sb.AppendFormat("({0}ConstructionStatusFlg = {1} Or {0}ConstructionStatusFlg = {2})", strArias, orderdStatus, submitedStatus);
                    sb.AppendFormat(" And {0}EstimateType = {1}", strArias, Status[0].ToString());
                }
                else
                {
                    // Writes the values comma-separated. For example, [1, 3] with "A." gives "
                    // A.ConstructionStatusFlg IN (1, 3))".
                    sb.AppendFormat(" {0}ConstructionStatusFlg IN (", strArias);

                    bool blnFirst = true;
                    foreach (int intStatus in Status)
                    {
                        if (blnFirst == false)
                        {
                            sb.Append(", ");
                        }
                        sb.AppendFormat("{0}", intStatus);
                        blnFirst = false;
                    }
                    sb.Append(")");
                }
                sb.Append(")");

                return sb.ToString();

            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(1), exp.Message, sb);
                return string.Empty;
            }
        }
        #endregion


        /// <summary>
        /// Runs the construction status check against the current time. When the check returns
        /// false, cell 5 takes the colours of the last message, and its tooltip joins the first
        /// message's title and the last message's text with "／". With an empty message list the
        /// index is -1, so the lookup throws and the error is logged.
        /// </summary>
        private void DispErrorSubmittedDateRow(ProcessManagement.Forms.CustomControls.DataGridViewEX dgv, DataGridViewRow wrkRow, ProcessManagement.DataModel.ConstructionBaseInfo wrkRec, ProcessManagement.DataModel.PeriodAvoidance AvoidanceRec)
        {
            try
            {

                // メッセージデータ用Class
                List<ProcessManagement.DataModel.TermMaster> clsMessage = new List<ProcessManagement.DataModel.TermMaster>();

                // 見積提出期日
                if (!m_CheckProc.ConstructionStatusCheck(wrkRec, AvoidanceRec, DateTime.Now, ref clsMessage))
                {
                    int lastIndex = clsMessage.Count - 1;
                    wrkRow.Cells[5].Style.BackColor = CommonMotions.getBackForeColor(clsMessage[lastIndex].BackColor, DataModel.TermMaster.PalceOfColorDef.BackColor);
                    wrkRow.Cells[5].Style.ForeColor = CommonMotions.getBackForeColor(clsMessage[lastIndex].ForeColor, DataModel.TermMaster.PalceOfColorDef.ForeColor);
                    wrkRow.Cells[5].ToolTipText = clsMessage[0].SendTitle + "／" + clsMessage[lastIndex].SendMessage;

                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}", exp.Message);
            }
        }

        #region
        /// <summary>
        /// 工事台帳の写しを取得する。
        /// </summary>
        private void getDetailStrings(int constructionCode, System.Collections.ArrayList arList, ref List<string> Details)
        {
            // Rebuilds Details as five slots, all empty, then fills them from arList records whose
            // field 0 equals constructionCode. Field 2 picks the slot: 2→0, 4→1, 5→2, 6→3 and 1→4.
            // Other numbers are ignored, and a later record with the same number overwrites an
            // earlier one.
            try
            {
                Details.Clear();
                Details.Add("");
                Details.Add("");
                Details.Add("");
                Details.Add("");
                Details.Add("");

                foreach (object[] arData in arList)
                {
                    int wkCode = CommonMotions.cnvInt(arData[0]);
                    int wkNum = CommonMotions.cnvInt(arData[2]);
                    if (wkCode == constructionCode)
                    {
                        if (wkCode > constructionCode) break;

                        int nData = -1;
                        switch (wkNum)
                        {
                            case 2:
                                {
                                    nData = 0;
                                    break;
                                }
                            case 4:
                                {
                                    nData = 1;
                                    break;
                                }
                            case 5:
                                {
                                    nData = 2;
                                    break;
                                }
                            case 6:
                                {
                                    nData = 3;
                                    break;
                                }
                            case 1:
                                {
                                    nData = 4;
                                    break;
                                }
                        }
                        // nData stays -1 for unlisted numbers, so those records change no slot.
                        if (0 <= nData)
                        {
                            Details[nData] = CommonMotions.cnvString(arData[3]);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }
        #endregion

        #region
        /// <summary>
        /// 工事台帳の写しを取得する(一件単位)。
        /// </summary>
        private void getDetailStrings(int constructionCode, List<string> Details)
        {
            // Fills the caller's list in place with five slots, querying each detail number in
            // turn and taking DetailString from the first row found. The slot order is: requested
            // start, requested completion, start date, planned period and non-operating period. A
            // failed or empty query leaves its slot empty. An exception partway through leaves
            // fewer than five entries. wkIO is closed in the finally block.
            IOConstructionBaseInfoDetail wkIO = new IOConstructionBaseInfoDetail();
            try
            {
                List<DataModel.ConstructionBaseInfoDetail> selList = new List<DataModel.ConstructionBaseInfoDetail>();
                string strWhere;

                // 希望開工
                Details.Clear();
                // Each slot is added just before its query, so the index written after a
                // successful query always exists.
                Details.Add("");
                // constructionCode is an int, so only digits are joined into the filter text.
                strWhere = " Where " +
                           " (ConstructionCode = " + constructionCode + " And " +
                           "  DETAILNO = " + (int)DataModel.ConstructionBaseInfoDetail.ProcessKindData.CONSTRSTART + ")";
                if (wkIO.SelectAction(strWhere, ref selList, true))
                {
                    if (0 < selList.Count)
                    {
                        Details[0] = selList[0].DetailString;
                    }
                }

                // 希望完成
                strWhere = " Where " +
                           " (ConstructionCode = " + constructionCode + " And " +
                           "  DETAILNO = " + (int)DataModel.ConstructionBaseInfoDetail.ProcessKindData.CONSTRWORKEND + ")";
                List<DataModel.ConstructionBaseInfoDetail> selList2 = new List<DataModel.ConstructionBaseInfoDetail>();
                Details.Add("");
                if (wkIO.SelectAction(strWhere, ref selList2, true))
                {
                    if (0 < selList2.Count)
                    {
                        Details[1] = selList2[0].DetailString;
                    }
                }

                // 着工日
                strWhere = " Where " +
                           " (ConstructionCode = " + constructionCode + " And " +
                           "  DETAILNO = " + (int)DataModel.ConstructionBaseInfoDetail.ProcessKindData.CONSTSTARTDATE + ")";
                List<DataModel.ConstructionBaseInfoDetail> selList3 = new List<DataModel.ConstructionBaseInfoDetail>();
                Details.Add("");
                if (wkIO.SelectAction(strWhere, ref selList3, true))
                {
                    if (0 < selList3.Count)
                    {
                        Details[2] = selList3[0].DetailString;
                    }
                }

                // 予定期間
                strWhere = " Where " +
                           " (ConstructionCode = " + constructionCode + " And " +
                           "  DETAILNO = " + (int)DataModel.ConstructionBaseInfoDetail.ProcessKindData.PLANNEDPERIOD + ")";
                List<DataModel.ConstructionBaseInfoDetail> selList4 = new List<DataModel.ConstructionBaseInfoDetail>();
                Details.Add("");
                if (wkIO.SelectAction(strWhere, ref selList4, true))
                {
                    if (0 < selList4.Count)
                    {
                        Details[3] = selList4[0].DetailString;
                    }
                }

                // 非稼働期間
                strWhere = " Where " +
                           " (ConstructionCode = " + constructionCode + " And " +
                           "  DETAILNO = " + (int)DataModel.ConstructionBaseInfoDetail.ProcessKindData.NONOPERATINGPERIOD + ")";
                List<DataModel.ConstructionBaseInfoDetail> selList5 = new List<DataModel.ConstructionBaseInfoDetail>();
                Details.Add("");
                if (wkIO.SelectAction(strWhere, ref selList5, true))
                {
                    if (0 < selList5.Count)
                    {
                        Details[4] = selList5[0].DetailString;
                    }
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
            finally
            {
                // Runs after success or a logged exception, so the IO object is closed on every
                // path.
                wkIO.close(); wkIO = null;
            }
        }
        #endregion
    }
}
