/*
 * Loads, edits, checks and saves the line items of one construction daily report, identified by
 * m_PersonCode, the day from GetTargetToday and m_ConstructionCode, across the grids held in
 * m_DgvArray at indexes 0 to 4. The display methods rebuild grids 2, 3 and 4 from the database and
 * pad them with blank rows toward s_MinRowCountGrid; AddLineData and DelLineData edit the focused
 * grid and set m_bChengeAns. DataEntryProcess first runs DispFeildCheck, then opens six IO
 * objects, each in its own transaction, passes each to one Entry method in a fixed order, and
 * commits all six only when every step returns true. Each line-table Entry method deletes the
 * stored rows for the key and inserts the non-blank grid rows again, so the grid replaces the
 * stored lines rather than merging with them. Grid 4, the patrol grid, is a fixed layout of
 * labelled slots that is never renumbered, grown or shrunk, and its sequence numbers come from row
 * positions.
 */
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmDRConstruction : Form
    {
        /// <summary>
        /// 日報：使用資材データの表示
        /// </summary>
        private void DisplayMaterials()
        {
            // Rebuilds the materials grid, m_DgvArray[2], from the stored rows of the current
            // report key; the IO object is owned here and closed in finally.
            IODailyDataMaterials IOMaterialsDB = new IODailyDataMaterials();
            DataGridViewEX dgvMaterials = m_DgvArray[2];
            try
            {
                // Clearing first means every path below starts from an empty grid, including the
                // early returns that only add blank rows.
                dgvMaterials.Rows.Clear();

                StringBuilder Condition = new StringBuilder();
                // 識別キー情報
                Condition.Append(IOMaterialsDB.CreatePrimarykeyString(m_PersonCode, GetTargetToday(), m_ConstructionCode, 0));

                // The key condition gets an ORDER BY so rows arrive in their saved order; the
                // number shown in column 0 is then counted from 1, not copied from SeqNo.
                Condition.Append(" ORDER BY SEQNO");

                List<DailyDataMaterials> lstData = new List<DailyDataMaterials>();

                // A failed select and an empty result are handled alike: the grid gets
                // s_MinRowCountGrid[2] blank rows so the user still has lines to type into.
                if(!IOMaterialsDB.SelectAction(Condition.ToString(), ref lstData, true))
                {
                    dgvMaterials.Rows.Add(s_MinRowCountGrid[2]);
                    return;
                }
                if(lstData.Count == 0)
                {
                    dgvMaterials.Rows.Add(s_MinRowCountGrid[2]);
                    return;
                }

                int SeqNo = 1;
                foreach(DailyDataMaterials Data in lstData)
                {
                    // Rows.Add() with no argument appends one row and returns its index, which is
                    // used to fill that row.
                    int RowNo = dgvMaterials.Rows.Add();
                    DataGridViewRow DspRow = dgvMaterials.Rows[RowNo];
                    DspRow.Cells[0].Value = SeqNo++;
                    DspRow.Cells[1].Value = Data.Materials;
                    DspRow.Cells[2].Value = Data.Quantity;
                    DspRow.Cells[3].Value = Data.Production;
                    DspRow.Cells[4].Value = Data.Delivery;
                    DspRow.Cells[5].Value = Data.QualityControl;
                    // Text columns also carry their value as a tooltip so long entries can be read
                    // in full; the quantity column gets no tooltip.
                    DspRow.Cells[1].ToolTipText = Data.Materials;
                    DspRow.Cells[3].ToolTipText = Data.Production;
                    DspRow.Cells[4].ToolTipText = Data.Delivery;
                    DspRow.Cells[5].ToolTipText = Data.QualityControl;
                }
                // Pads with blank rows toward the minimum: with a minimum of 5 and 3 loaded rows,
                // RemainCount is 2 and 2 rows are added. The test is greater than 1, so a
                // shortfall of exactly one adds no row, and a list at or above the minimum adds
                // none.
                int RemainCount = s_MinRowCountGrid[2] - dgvMaterials.RowCount;
                if(RemainCount > 1)
                {
                    dgvMaterials.Rows.Add(RemainCount);
                }
            }
            catch(Exception e)
            {
                // Errors are only logged; the method returns normally, keeping whatever rows were
                // added before the exception.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
            finally
            {
                // Runs on every path, including both early returns, so the connection is closed
                // and column 0 is renumbered from 1 even for blank rows.
                IOMaterialsDB.close();
                IOMaterialsDB = null;
                GridReNumber(dgvMaterials);
            }
        }

        /// <summary>
        /// 日報：協力会社指示内容データの表示
        /// </summary>
        private void DisplaySubcontractors()
        {
            // Same flow as DisplayMaterials for the subcontractor instruction grid, m_DgvArray[3],
            // with attendee text in column 1 and instruction text in column 2.
            IODailyDataSubcontractors IOSubcontractorsDB = new IODailyDataSubcontractors();
            DataGridViewEX dgvSubcontractors = m_DgvArray[3];
            try
            {
                dgvSubcontractors.Rows.Clear();

                StringBuilder Condition = new StringBuilder();
                // 識別キー情報
                Condition.Append(IOSubcontractorsDB.CreatePrimarykeyString(m_PersonCode, GetTargetToday(), m_ConstructionCode, 0));
                Condition.Append(" ORDER BY SEQNO");

                List<DailyDataSubcontractors> lstData = new List<DailyDataSubcontractors>();

                // On a failed select or no rows, s_MinRowCountGrid[3] blank rows are added
                // instead, and finally still renumbers them.
                if(!IOSubcontractorsDB.SelectAction(Condition.ToString(), ref lstData, true))
                {
                    dgvSubcontractors.Rows.Add(s_MinRowCountGrid[3]);
                    return;
                }
                if(lstData.Count == 0)
                {
                    dgvSubcontractors.Rows.Add(s_MinRowCountGrid[3]);
                    return;
                }

                int SeqNo = 1;
                foreach(DailyDataSubcontractors Data in lstData)
                {
                    int RowNo = dgvSubcontractors.Rows.Add();
                    DataGridViewRow DspRow = dgvSubcontractors.Rows[RowNo];
                    DspRow.Cells[0].Value = SeqNo++;
                    DspRow.Cells[1].Value = Data.Attendee;
                    DspRow.Cells[2].Value = Data.ContentsText;
                    DspRow.Cells[1].ToolTipText = Data.Attendee;
                    DspRow.Cells[2].ToolTipText = Data.ContentsText;
                }

                // Same padding rule as the materials grid, measured against s_MinRowCountGrid[3].
                int RemainCount = s_MinRowCountGrid[3] - dgvSubcontractors.RowCount;
                if(RemainCount > 1)
                {
                    dgvSubcontractors.Rows.Add(RemainCount);
                }
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
            finally
            {
                IOSubcontractorsDB.close();
                IOSubcontractorsDB = null;
                GridReNumber(dgvSubcontractors);
            }
        }

        /// <summary>
        /// 日報：現場巡回データの表示
        /// </summary>
        private void DisplayField()
        {
            // Fills the patrol grid, m_DgvArray[4], whose rows are slots addressed by position
            // rather than a growing list.
            IODailyDataField IOFieldDB = new IODailyDataField();

            try
            {
                DataGridViewEX dgvField = m_DgvArray[4];
                dgvField.Rows.Clear();

                StringBuilder Condition = new StringBuilder();
                // 識別キー情報
                Condition.Append(IOFieldDB.CreatePrimarykeyString(m_PersonCode, GetTargetToday(), m_ConstructionCode, 0));

                Condition.Append(" ORDER BY SEQNO");

                List<DailyDataField> lstData = new List<DailyDataField>();

                // The select result is not tested: the slot rows and labels are laid out either
                // way, and only rows present in lstData get a time and text.
                IOFieldDB.SelectAction(Condition.ToString(), ref lstData, true);

                // s_MinRowCountGrid[4] must give enough rows for every index written below, up to
                // row 9 and s_FixSubcontrListRow; with fewer rows the indexer throws and the catch
                // only logs it. Column 1 then receives the AM/PM and first/second round labels on
                // rows 0, 1, 3, 4, 6, 7, 9 and s_FixSubcontrListRow; rows 2, 5 and 8 get no label
                // here.
                dgvField.Rows.Add(s_MinRowCountGrid[4]);
                // 区分表示
                dgvField.Rows[0].Cells[1].Value = "ＡＭ";
                dgvField.Rows[1].Cells[1].Value = "１回目";
                dgvField.Rows[3].Cells[1].Value = "ＡＭ";
                dgvField.Rows[4].Cells[1].Value = "２回目";
                dgvField.Rows[6].Cells[1].Value = "ＰＭ";
                dgvField.Rows[7].Cells[1].Value = "１回目";
                dgvField.Rows[9].Cells[1].Value = "ＰＭ";
                dgvField.Rows[s_FixSubcontrListRow].Cells[1].Value = "２回目";

                foreach(DailyDataField Data in lstData)
                {
                    // SeqNo maps back to a row position: DailyDataFieldEntry saves Row.Index + 1,
                    // so SeqNo 4 returns to row 3. A SeqNo of 0 or beyond the row count throws and
                    // ends the loop in the catch.
                    int RowNo = Data.SeqNo - 1;

                    // The time is shown as short time text; DailyDataFieldEntry later joins this
                    // text back onto the day's date when saving.
                    dgvField.Rows[RowNo].Cells[2].Value = Data.PatrolTime.ToShortTimeString();
                    dgvField.Rows[RowNo].Cells[3].Value = Data.ContentsText;
                    dgvField.Rows[RowNo].Cells[3].ToolTipText = Data.ContentsText;
                }
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
            finally
            {
                // No GridReNumber call here, matching GridReNumber's own refusal to renumber the
                // patrol grid.
                IOFieldDB.close();
                IOFieldDB = null;
            }
        }

        /// <summary>
        /// 日報明細：行追加
        /// <remarks>現場巡回は行追加不可となります。</remarks>
        /// </summary>
        private void AddLineData()
        {
            try
            {
                // Inserts a blank line after the current row of the focused grid, using
                // FocusGridNo as the index into m_DgvArray.
                DataGridViewEX dgv = m_DgvArray[FocusGridNo];
                DataGridViewRow CurrentRow = dgv.CurrentRow;
                // The patrol grid has a fixed slot layout, so adding a line there does nothing.
                if(FocusGridNo == 4)
                {
                    return;
                }
                // On an empty grid the insert position defaults to 1; otherwise it is the row
                // after the current one, so current row 2 gives position 3.
                int RowNo = 1;
                if(dgv.RowCount != 0)
                {
                    RowNo = CurrentRow.Index + 1;
                }
                // Positions below 1 are rejected and nothing is inserted or marked as changed.
                if(RowNo < 1)
                {
                    return;
                }

                // RowNo is passed by ref, so the index used on the next lines is whatever
                // CreateNewLine leaves in it.
                m_DgvArray[FocusGridNo].CreateNewLine(ref RowNo);

                // In the vehicles grid column 6 holds the separator mark between start time in
                // column 5 and end time in column 7; a new line gets the mark too.
                if(FocusGridNo == 1)
                {
                    dgv.Rows[RowNo].Cells[6].Value = "～";
                }
                GridReNumber(dgv);

                // Marks the report as changed; DataEntryProcess clears this flag after a
                // successful save.
                m_bChengeAns = true;

            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
        }

        /// <summary>
        /// 日報明細：行削除
        /// </summary>
        private void DelLineData()
        {
            try
            {
                // Deletes or blanks the current row of the focused grid, keeping each grid at or
                // above its minimum row count.
                DataGridViewEX dgv = m_DgvArray[FocusGridNo];
                DataGridViewRow CurrentRow = dgv.CurrentRow;

                // The patrol grid is compared by reference to m_DgvArray[4] and never loses rows.
                if(dgv == m_DgvArray[4])
                {
                    return;
                }
                //データ行が１行しかない時
                if(dgv.RowCount == 1)
                {
                    // A grid down to a single row keeps it; the user gets an error box and nothing
                    // changes.
                    MessageBox.Show("最後の１行は削除できません", "行削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Only a row index inside the grid is acted on; otherwise nothing is changed or
                // flagged.
                int RowNo = CurrentRow.Index;
                if(RowNo >= 0 && dgv.RowCount > RowNo)
                {
                    int MinRowCount = s_MinRowCountGrid[FocusGridNo];

                    // Above the minimum the row is removed; at or below it the row stays and every
                    // cell is set to an empty string, so a grid at its minimum keeps the same row
                    // count after a delete.
                    if(dgv.RowCount > MinRowCount)
                    {
                        dgv.Rows.RemoveAt(RowNo);
                    }
                    else
                    {
                        foreach(var Cell in CurrentRow.Cells)
                        {
                            ((DataGridViewCell)Cell).Value = "";
                        }
                    }
                    // Renumbering runs after either outcome so column 0 stays 1..n with no gaps.
                    GridReNumber(dgv);

                    // Grid 0 totals depend on every row, so they are recomputed after any removal
                    // or blanking; grid 1 gets its separator mark back in the current row, which
                    // blanking would have emptied.
                    switch(FocusGridNo)
                    {
                        case 0:
                            SetGrid1Total();    // 施工体制図総計値の再計算
                            break;

                        case 1: // 車両：終了日時
                            CurrentRow.Cells[6].Value = "～";
                            break;

                        default:
                            break;
                    }

                    // Flags an unsaved change only when a row was actually removed or blanked.
                    m_bChengeAns = true;
                }
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
        }

        /// <summary>
        /// グリッド内の連番更新
        /// </summary>
        /// <param name="dgv"></param>
        /// <remarks>「現場パトロール」については再採番しない。</remarks>
        private void GridReNumber(DataGridViewEX dgv)
        {
            // Writes 1, 2, 3 and so on into column 0 of every row in order, blank rows included.
            int SeqNo = 1;
            try
            {
                // The patrol grid keeps its positional layout, so it is left untouched.
                if(dgv == m_DgvArray[4])
                {
                    return;
                }
                foreach(DataGridViewRow Row in dgv.Rows)
                {
                    Row.Cells[0].Value = SeqNo++;
                }
            }
            catch(Exception e)
            {
                // Failures are logged only; rows numbered before the error keep their new numbers.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
        }

        /// <summary>
        /// グリッド内の内容登録処理
        /// </summary>
        /// <param name="Display"></param>
        /// <returns></returns>
        private bool DataEntryProcess(bool Display = true)
        {
            // Saves the whole report: checks, optional confirmation, then six table writes, each
            // on its own IO object and transaction.
            IODailyDataConstruction IOReportDB = new IODailyDataConstruction();
            IODailyDataDetail IODetailDB = new IODailyDataDetail();
            IODailyDataVehicles IOVehiclesDB = new IODailyDataVehicles();
            IODailyDataMaterials IOMaterialsDB = new IODailyDataMaterials();
            IODailyDataSubcontractors IOSubcontractorsDB = new IODailyDataSubcontractors();
            IODailyDataField IOFieldDB = new IODailyDataField();

            try
            {
                // Checks run before any connection is opened, so a failed check leaves the
                // database untouched.
                if(!DispFeildCheck())
                {
                    return false;
                }

                // Passing false skips the yes/no confirmation; when it is shown, any answer other
                // than Yes cancels without writing.
                if(Display)
                {
                    if(MessageBox.Show("日報データを更新します、よろしいでしょうか？", "登録確認"
                                    , MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return false;
                    }
                }
                // Each IO object is connected and given its own transaction before any write, so
                // the writes can be committed or rolled back together from here.
                IOReportDB.connect();
                IOReportDB.beginTran();

                IODetailDB.connect();
                IODetailDB.beginTran();

                IOVehiclesDB.connect();
                IOVehiclesDB.beginTran();

                IOMaterialsDB.connect();
                IOMaterialsDB.beginTran();

                IOSubcontractorsDB.connect();
                IOSubcontractorsDB.beginTran();

                IOFieldDB.connect();
                IOFieldDB.beginTran();

                // 日報基本
                if(!DailyDataConstructionEntry(IOReportDB))
                {
                    // On each failure the transactions of the failing step and every step before
                    // it are rolled back, in the order they were opened; a failure in the vehicles
                    // step rolls back report, detail and vehicles.
                    IOReportDB.rollback();
                    return false;
                }
                // 日報データ明細
                if(!DailyDataDetailEntry(IODetailDB))
                {
                    IOReportDB.rollback();
                    IODetailDB.rollback();
                    return false;
                }
                // 日報データ車両
                if(!DailyDataVehiclesEntry(IOVehiclesDB))
                {
                    IOReportDB.rollback();
                    IODetailDB.rollback();
                    IOVehiclesDB.rollback();
                    return false;
                }
                // 日報データ資材
                if(!DailyDataMaterialsEntry(IOMaterialsDB))
                {
                    IOReportDB.rollback();
                    IODetailDB.rollback();
                    IOVehiclesDB.rollback();
                    IOMaterialsDB.rollback();
                    return false;
                }
                // 日報データ協力会社指示
                if(!DailyDataSubcontractorsEntry(IOSubcontractorsDB))
                {
                    IOReportDB.rollback();
                    IODetailDB.rollback();
                    IOVehiclesDB.rollback();
                    IOMaterialsDB.rollback();
                    IOSubcontractorsDB.rollback();
                    return false;
                }
                // 日報データ現場巡回
                if(!DailyDataFieldEntry(IOFieldDB))
                {
                    IOReportDB.rollback();
                    IODetailDB.rollback();
                    IOVehiclesDB.rollback();
                    IOMaterialsDB.rollback();
                    IOSubcontractorsDB.rollback();
                    IOFieldDB.rollback();
                    return false;
                }

                // Commits only after all six steps return true, in the same order the transactions
                // were opened.
                IOReportDB.commit();
                IODetailDB.commit();
                IOVehiclesDB.commit();
                IOMaterialsDB.commit();
                IOSubcontractorsDB.commit();
                IOFieldDB.commit();

                // Clears the unsaved-change flag set by AddLineData and DelLineData.
                m_bChengeAns = false;

                return true;
            }
            catch(Exception e)
            {
                // An exception returns false after logging; the finally block then closes all six
                // objects.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return false;
            }
            finally
            {
                // Runs on every path, including the returns before any connect, so each IO object
                // is closed and released.
                IOReportDB.close();
                IOReportDB = null;

                IODetailDB.close();
                IODetailDB = null;

                IOVehiclesDB.close();
                IOVehiclesDB = null;

                IOMaterialsDB.close();
                IOMaterialsDB = null;

                IOSubcontractorsDB.close();
                IOSubcontractorsDB = null;

                IOFieldDB.close();
                IOFieldDB = null;
            }
        }

        /// <summary>
        /// データベースへの登録処理：日報データ
        /// </summary>
        /// <param name="ReportDB"></param>
        /// <returns></returns>
        private bool DailyDataConstructionEntry(IODailyDataConstruction ReportDB)
        {
            try
            {
                // Writes the report header row for the current key, taking the weather text from
                // m_DspControl[3].
                DateTime Today = GetTargetToday();

                DailyDataConstruction Report = new DailyDataConstruction();
                // 識別キー情報
                Report.PersonCode = m_PersonCode;
                Report.ConstructionCode = m_ConstructionCode;
                Report.DailyDataDate = Today;
                Report.Weather = m_DspControl[3].Text;

                // The header key uses the three-argument form, while the line tables pass an extra
                // 0.
                string Primarykey = ReportDB.CreatePrimarykeyString(m_PersonCode, Today, m_ConstructionCode);

                List<DailyDataConstruction> lstData = new List<DailyDataConstruction>();

                // 更新対象データを検索
                if(!ReportDB.SelectAction(Primarykey, ref lstData, false))
                {
                    // If the existence check itself fails, nothing is written and an error box is
                    // shown.
                    MessageBox.Show("日報データ：登録確認に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // Inserts when no row exists for the key and updates it otherwise, so saving twice
                // on the same day keeps one header row.
                if(lstData.Count == 0)
                {
                    // 新規データ
                    if(!ReportDB.InsertAction(Report, false))
                    {
                        MessageBox.Show("日報データ：追加登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    // 更新
                    if(!ReportDB.UpdateAction(Primarykey, Report, false))
                    {
                        MessageBox.Show("日報データ：更新登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                return true;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return false;
            }
        }
        /// <summary>
        /// データベースへの登録処理：日報データ明細
        /// </summary>
        /// <param name="DetailDB"></param>
        /// <returns></returns>
        private bool DailyDataDetailEntry(IODailyDataDetail DetailDB)
        {
            try
            {
                // Replaces the grid 0 lines for the key: all stored lines are deleted, then each
                // non-blank row is inserted again on the same transaction.
                DateTime DailyDate = GetTargetToday();

                // 識別キー情報
                string Primarykey = DetailDB.CreatePrimarykeyString(m_PersonCode, DailyDate, m_ConstructionCode, 0);
                // 指定Primarykeyのデータを削除する
                DetailDB.DeleteAction(Primarykey, false);

                // 施工体制明細
                DataGridViewEX dgv = m_DgvArray[0];

                // SeqNo counts only the rows that are saved, so blank rows are squeezed out; rows
                // 1 and 3 filled with row 2 blank are stored as SeqNo 1 and 2.
                int SeqNo = 1;
                foreach(DataGridViewRow Row in dgv.Rows)
                {
                    string Job = CommonMotions.cnvString(Row.Cells[4].Value);
                    string TodayWork = CommonMotions.cnvString(Row.Cells[7].Value);
                    string NextdayWork = CommonMotions.cnvString(Row.Cells[8].Value);

                    // A row is kept when job, today's work or next day's work has text; a row
                    // holding only codes or head counts is dropped.
                    if(Job.Length != 0 || TodayWork.Length != 0 || NextdayWork.Length != 0)
                    {
                        DailyDataDetail Detail = new DailyDataDetail();
                        // 識別キー情報
                        Detail.PersonCode = m_PersonCode;
                        Detail.ConstructionCode = m_ConstructionCode;
                        Detail.DailyDataDate = DailyDate;
                        Detail.SeqNo = SeqNo++;
                        // Columns 1 and 3 are converted with cnvInt and columns 5, 6 and 9 with
                        // cnvDouble; column 2 is not read here.
                        Detail.JobCategoryCode = CommonMotions.cnvInt(Row.Cells[1].Value);
                        Detail.CompanyCode = CommonMotions.cnvInt(Row.Cells[3].Value);
                        Detail.TodayHeadCount = CommonMotions.cnvDouble(Row.Cells[5].Value);
                        Detail.TotalHeadCount = CommonMotions.cnvDouble(Row.Cells[6].Value);
                        Detail.TodayWork = TodayWork;
                        Detail.NextdayWork = NextdayWork;
                        Detail.NextdayHeadCount = CommonMotions.cnvDouble(Row.Cells[9].Value);

                        // データベースに登録
                        if(!DetailDB.InsertAction(Detail, false))
                        {
                            MessageBox.Show("日報データ(明細)登録：登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        // After each insert ReCalcTotalHeadCount runs on the same IO object with
                        // the row's job category, company and total head count; a false result
                        // aborts the whole detail step.
                        if(!ReCalcTotalHeadCount(DetailDB, Detail.JobCategoryCode, Detail.CompanyCode, Detail.TotalHeadCount))
                        {
                            MessageBox.Show("日報データ(明細)登録：登録２に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
                return true;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return false;
            }
        }
        /// <summary>
        /// データベースへの登録処理：日報データ車両
        /// </summary>
        /// <param name="VehiclesDB"></param>
        /// <returns></returns>
        private bool DailyDataVehiclesEntry(IODailyDataVehicles VehiclesDB)
        {
            try
            {
                // Replaces the vehicle lines from grid 1 with the same delete-then-insert pattern
                // and compacted SeqNo.
                DateTime DailyDate = GetTargetToday();

                // 識別キー情報
                string Primarykey = VehiclesDB.CreatePrimarykeyString(m_PersonCode, DailyDate, m_ConstructionCode, 0);
                // 指定Primarykeyのデータを削除する
                VehiclesDB.DeleteAction(Primarykey, false);

                // 車両明細
                DataGridViewEX dgv = m_DgvArray[1];

                int SeqNo = 1;
                foreach(DataGridViewRow Row in dgv.Rows)
                {
                    string Model = CommonMotions.cnvString(Row.Cells[1].Value);
                    string Owner = CommonMotions.cnvString(Row.Cells[3].Value);
                    string Driver = CommonMotions.cnvString(Row.Cells[4].Value);

                    // A row is saved when model, owner or driver has text; performance or times
                    // alone do not make a row count.
                    if(Model.Length != 0 || Owner.Length != 0 || Driver.Length != 0)
                    {
                        DailyDataVehicles Vehicles = new DailyDataVehicles();
                        // 識別キー情報
                        Vehicles.PersonCode = m_PersonCode;
                        Vehicles.ConstructionCode = m_ConstructionCode;
                        Vehicles.DailyDataDate = DailyDate;
                        Vehicles.SeqNo = SeqNo++;
                        Vehicles.Model = Model;
                        Vehicles.Performance = CommonMotions.cnvString(Row.Cells[2].Value);
                        Vehicles.Owner = Owner;
                        Vehicles.Driver = Driver;
                        // Columns 5 and 7 are the start and end times; column 6 holds only the
                        // separator mark and is not read.
                        string sDate = CommonMotions.cnvString(Row.Cells[5].Value);
                        string eDate = CommonMotions.cnvString(Row.Cells[7].Value);
                        // Each time is joined to the report day as the short date text, a space
                        // and the cell text, then converted with cnvDate; an empty cell leaves
                        // just the date and a space.
                        Vehicles.StartWorkingTime = CommonMotions.cnvDate(DailyDate.ToShortDateString() + " " + sDate);
                        Vehicles.EndWorkingTime = CommonMotions.cnvDate(DailyDate.ToShortDateString() + " " + eDate);

                        // データベースに登録
                        if(!VehiclesDB.InsertAction(Vehicles, false))
                        {
                            MessageBox.Show("日報データ(車両)登録：登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
                return true;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return false;
            }
        }
        /// <summary>
        /// データベースへの登録処理：日報データ資材
        /// </summary>
        /// <param name="MaterialsDB"></param>
        /// <returns></returns>
        private bool DailyDataMaterialsEntry(IODailyDataMaterials MaterialsDB)
        {
            try
            {
                // Replaces the materials lines from grid 2 with the same delete-then-insert
                // pattern and compacted SeqNo.
                DateTime DailyDate = GetTargetToday();

                // 識別キー情報
                string Primarykey = MaterialsDB.CreatePrimarykeyString(m_PersonCode, DailyDate, m_ConstructionCode, 0);
                // 指定Primarykeyのデータを削除する
                MaterialsDB.DeleteAction(Primarykey, false);

                // 資材明細
                DataGridViewEX dgv = m_DgvArray[2];

                int SeqNo = 1;
                foreach(DataGridViewRow Row in dgv.Rows)
                {
                    string Materials = CommonMotions.cnvString(Row.Cells[1].Value);
                    string Quantity = CommonMotions.cnvString(Row.Cells[2].Value);

                    // Only material name and quantity decide whether a row is saved; quantity is
                    // stored as text, not converted to a number.
                    if(Materials.Length != 0 || Quantity.Length != 0)
                    {
                        DailyDataMaterials Materail = new DailyDataMaterials();
                        // 識別キー情報
                        Materail.PersonCode = m_PersonCode;
                        Materail.ConstructionCode = m_ConstructionCode;
                        Materail.DailyDataDate = DailyDate;
                        Materail.SeqNo = SeqNo++;
                        Materail.Materials = Materials;
                        Materail.Quantity = Quantity;
                        Materail.Production = CommonMotions.cnvString(Row.Cells[3].Value);
                        Materail.Delivery = CommonMotions.cnvString(Row.Cells[4].Value);
                        Materail.QualityControl = CommonMotions.cnvString(Row.Cells[5].Value);

                        // データベースに登録
                        if(!MaterialsDB.InsertAction(Materail, false))
                        {
                            MessageBox.Show("日報データ(資材)登録：登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
                return true;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return false;
            }
        }
        /// <summary>
        /// データベースへの登録処理：日報データ協力会社指示
        /// </summary>
        /// <param name="SubcontractorsDB"></param>
        /// <returns></returns>
        private bool DailyDataSubcontractorsEntry(IODailyDataSubcontractors SubcontractorsDB)
        {
            try
            {
                // Replaces the subcontractor instruction lines from grid 3 with the same
                // delete-then-insert pattern and compacted SeqNo.
                DateTime DailyDate = GetTargetToday();

                // 識別キー情報
                string Primarykey = SubcontractorsDB.CreatePrimarykeyString(m_PersonCode, DailyDate, m_ConstructionCode, 0);
                // 指定Primarykeyのデータを削除する
                SubcontractorsDB.DeleteAction(Primarykey, false);

                // 協力会社指示明細
                DataGridViewEX dgv = m_DgvArray[3];

                int SeqNo = 1;
                foreach(DataGridViewRow Row in dgv.Rows)
                {
                    // ASCII apostrophes in attendee and instruction text are replaced by the
                    // full-width mark before the blank test and the insert, so text from these
                    // columns is stored without ASCII apostrophes.
                    string Attendee = CommonMotions.cnvString(Row.Cells[1].Value).Replace("'","’");
                    string ContentsText = CommonMotions.cnvString(Row.Cells[2].Value).Replace("'", "’");

                    if(Attendee.Length != 0 || ContentsText.Length != 0)
                    {
                        DailyDataSubcontractors Subc = new DailyDataSubcontractors();
                        // 識別キー情報
                        Subc.PersonCode = m_PersonCode;
                        Subc.ConstructionCode = m_ConstructionCode;
                        Subc.DailyDataDate = DailyDate;
                        Subc.SeqNo = SeqNo++;
                        Subc.Attendee = Attendee;
                        Subc.ContentsText = ContentsText;

                        // データベースに登録
                        if(!SubcontractorsDB.InsertAction(Subc, false))
                        {
                            MessageBox.Show("日報データ(協力会社指示)登録：登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
                return true;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return false;
            }
        }
        /// <summary>
        /// データベースへの登録処理：日報データ現場巡回
        /// </summary>
        /// <param name="FieldDB"></param>
        /// <returns></returns>
        private bool DailyDataFieldEntry(IODailyDataField FieldDB)
        {
            try
            {
                // Replaces the patrol lines from grid 4; unlike the other tables, blank slots are
                // skipped without shifting the numbers of later slots.
                DateTime DailyDate = GetTargetToday();

                // 識別キー情報
                string Primarykey = FieldDB.CreatePrimarykeyString(m_PersonCode, DailyDate, m_ConstructionCode, 0);
                // 指定Primarykeyのデータを削除する
                FieldDB.DeleteAction(Primarykey, false);

                // 現場巡回明細
                DataGridViewEX dgv = m_DgvArray[4];

                foreach(DataGridViewRow Row in dgv.Rows)
                {
                    string ContentsText = CommonMotions.cnvString(Row.Cells[3].Value);

                    // Only the content text in column 3 decides whether a slot is saved; a time
                    // with no text is dropped.
                    if(ContentsText.Length != 0)
                    {
                        DailyDataField Field = new DailyDataField();
                        // 識別キー情報
                        Field.PersonCode = m_PersonCode;
                        Field.ConstructionCode = m_ConstructionCode;
                        Field.DailyDataDate = DailyDate;
                        // SeqNo is the row position plus one, so gaps stay gaps: text only in rows
                        // 0 and 6 is stored as SeqNo 1 and 7, and DisplayField puts it back in
                        // those rows.
                        Field.SeqNo = Row.Index + 1;
                        string sTime = CommonMotions.cnvString(Row.Cells[2].Value);
                        // The patrol time is built from the day's short date text, a space and the
                        // time cell text, as in the vehicles step.
                        Field.PatrolTime = CommonMotions.cnvDate(DailyDate.ToShortDateString() + " " + sTime);
                        Field.ContentsText = ContentsText;

                        // データベースに登録
                        if(!FieldDB.InsertAction(Field, false))
                        {
                            MessageBox.Show("日報データ(現場巡回)登録：登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
                return true;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return false;
            }
        }
        /// <summary>
        /// 日報データ入力チェック
        /// </summary>
        /// <returns></returns>
        private bool DispFeildCheck()
        {
            // Checks every field and grid before a save, returning false after showing a message
            // when anything fails.
            bool ans = true;
            bool wk = true;

            int FirstErrRow = 0;
            try
            {
                // When the end button holds focus all checks are skipped and true is returned.
                if(this.ActiveControl.Name.Equals(btnEnd.Name))
                {
                    return true;
                }
                ans &= wk;
                // 日報基本情報
                wk = DailyDataCheck();
                // ans collects every result with &=, so all grids are still checked after an
                // earlier failure and each checker can act on its own rows.
                ans &= wk;
                // One flag per patrol slot, filled in by DailyDataFieldCheck through ref; the
                // number of set flags decides the required-patrol test below.
                bool[] bPatrol = new bool[4];
                Array.Clear(bPatrol, 0, bPatrol.Length);
                // 現場パトロール
                ProcessManagement.Common.CommonMotions.chgBackColor(m_DgvArray[4].Rows[0].Cells[3], true, false);
                // The content cells of the four labelled patrol rows 0, 3, 6 and 9 are passed to
                // chgBackColor with true before checking; the same cells get false below when the
                // patrol test fails.
                ProcessManagement.Common.CommonMotions.chgBackColor(m_DgvArray[4].Rows[3].Cells[3], true, false);
                ProcessManagement.Common.CommonMotions.chgBackColor(m_DgvArray[4].Rows[6].Cells[3], true, false);
                ProcessManagement.Common.CommonMotions.chgBackColor(m_DgvArray[4].Rows[9].Cells[3], true, false);
                foreach(DataGridViewEX dgvTmp in m_DgvArray)
                {
                    // FirstErrRow is reset for each grid; each checker may set it by ref, and a
                    // nonzero value scrolls that grid to the row after its loop.
                    FirstErrRow = 0;
                    foreach(DataGridViewRow Row in dgvTmp.Rows)
                    {
                        wk = true;
                        if(dgvTmp == m_DgvArray[0])
                        {
                            // 施工体制明細チェック
                            wk = DailyDataDetailCheck(Row, ref FirstErrRow);
                        }
                        else if(dgvTmp == m_DgvArray[1])
                        {
                            wk = DailyDataVehiclesCheck(Row, ref FirstErrRow);
                            if(FirstErrRow != 0)
                            {
                                // For the vehicles grid the outer control dgvAllDisplay is also
                                // scrolled, from inside the row loop.
                                dgvAllDisplay.FirstDisplayedScrollingRowIndex = FirstErrRow;
                            }
                        }
                        else if(dgvTmp == m_DgvArray[2])
                        {
                            wk = DailyDataMaterialsCheck(Row, ref FirstErrRow);
                        }
                        else if(dgvTmp == m_DgvArray[3])
                        {
                            wk = DailyDataSubcontractorsCheck(Row, ref FirstErrRow);
                        }
                        else if(dgvTmp == m_DgvArray[4])
                        {
                            wk = DailyDataFieldCheck(Row, ref FirstErrRow, ref bPatrol);
                        }
                        ans &= wk;
                    }
                    if(FirstErrRow != 0)
                    {
                        dgvTmp.FirstDisplayedScrollingRowIndex = FirstErrRow;
                    }
                }
                // Field errors are reported before the patrol test, so at most one message is
                // shown per attempt.
                if(!ans)
                {
                    MessageBox.Show("入力エラーがあります、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                int PatrolErrCount = 0;
                for(int i = 0; i < bPatrol.Length; i++)
                {
                    if(bPatrol[i])
                    {
                        PatrolErrCount++;
                    }
                }
                // All four flags must be set; three set flags give a count of 3, the save is
                // refused, and focus moves to dataGridViewEX4.
                if(PatrolErrCount < 4)
                {
                    dataGridViewEX4.Focus();
                    ProcessManagement.Common.CommonMotions.chgBackColor(m_DgvArray[4].Rows[0].Cells[3], false, false);
                    ProcessManagement.Common.CommonMotions.chgBackColor(m_DgvArray[4].Rows[3].Cells[3], false, false);
                    ProcessManagement.Common.CommonMotions.chgBackColor(m_DgvArray[4].Rows[6].Cells[3], false, false);
                    ProcessManagement.Common.CommonMotions.chgBackColor(m_DgvArray[4].Rows[9].Cells[3], false, false);
                    MessageBox.Show("現場巡回は必須入力です、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                return true;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                // An exception counts as a failed check, so DataEntryProcess does not save.
                return false;
            }
        }

        /// <summary>
        /// 日報基本情報データ入力チェック
        /// </summary>
        /// <returns></returns>
        private bool DailyDataCheck()
        {
            try
            {
                bool ans = true;
                bool wk = true;
                wk = true;
                // Only the control whose text DailyDataConstructionEntry saves as weather is
                // checked here, by DispFieldLengthCheck with s_FixFeildStartLine.
                wk = ProcessManagement.Common.CommonMotions.DispFieldLengthCheck(m_DspControl[3], s_FixFeildStartLine, true);
                ans &= wk;
                return ans;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                // An exception counts as a failed check.
                return false;
            }
        }

        /// <summary>
        /// グリッド内の空欄チェック
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private bool FeildEmptyCheck(params string[] values)
        {
            try
            {
                // Returns true only when every value has length 0, and true when no values are
                // passed; a null value throws on Length and the catch also returns true.
                bool ans = true;
                foreach(string val in values)
                {
                    if(val.Length != 0)
                    {
                        ans = false;
                    }
                }
                return ans;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return true;
            }
        }
    }
}
