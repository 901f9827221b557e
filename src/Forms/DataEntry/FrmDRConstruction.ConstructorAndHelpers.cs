/*
 * Runs the construction daily-report entry form. It sets the form up on load, tracks unsaved
 * edits, and handles closing, row editing from a right-click menu, change requests and approval,
 * the report calendar and the start of printing. Head counts are read from and written back to the
 * DAILYDATADETAIL table with SQL text. That text is filtered by the form's person and construction
 * codes and by the date in dTPCreateDate, which GetTargetToday returns as the target day. The
 * m_bChengeAns flag is set by paste and row removal, cleared at the end of loading and checked
 * before closing. The change-request and approval paths also force it on when no saved report
 * exists, so those paths save first. The grids in m_DgvArray at indexes 0 to 4 share the same
 * cell, key and menu handlers, which tell the grids apart by reference; only the first grid gets
 * head-count recalculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

using ProcessManagement.Common;
using ProcessManagement.DB;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.SubForms;
using ProcessManagement.Forms.Master;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmDRConstruction : Form
    {
        private string s_ExcelBookName = "日報";
        private int s_NumberOfRowInDetail = 71;
        /// <summary>
        /// These hold the choices read back from the print dialogs in PrintOutDR: the save path
        /// picked after answering No, the button pressed, and the start and end dates. An empty
        /// string, Cancel and MinValue mean nothing has been chosen yet.
        /// </summary>
        private string m_SelectSaveExcel = "";
        private DialogResult m_PrintresRet = DialogResult.Cancel;
        private DateTime m_PrintStartDate = DateTime.MinValue;
        private DateTime m_PrintCompDate = DateTime.MinValue;
        private ContextMenuStrip m_ProcessContextMenuStrip = new ContextMenuStrip();
        /// <summary>
        /// These are the menu captions (copy, paste, delete one row, insert one row, add one row).
        /// SetExecMenuStrip indexes them by ConMenuNo value, so their order must follow that enum's
        /// order.
        /// </summary>
        private string[] ContextM = new string[] { "コピー", "貼り付け", "１行削除", "１行挿入", "１行追加" };
        private DateTime m_ReportDate = DateTime.Now;
        /// <summary>
        /// When this is true, closing the form also calls ClsExcute.BackProcess after
        /// TerminatingProcess.
        /// </summary>
        private bool m_CloseingProcessOn = true;
        private ConstructionBaseInfo m_ConstructionBaseInfo = new ConstructionBaseInfo();
        private ConstructionBaseInfoDetail m_ConstructionBaseInfoDetail = new ConstructionBaseInfoDetail();
        private ContextMenuStrip m_ExecMenuStrip = new ContextMenuStrip();
        private List<Panel> m_ApplPnlList = new List<Panel>();
        /// <summary>
        /// These are the column and row of the last grid cell entered while editing was allowed,
        /// recorded by dgvAllDisplay_CellEnter. Both stay -1 until such a cell has been entered.
        /// </summary>
        private int m_BeforeColumnCount = -1;
        private int m_BeforeRowCount = -1;
        int FocusGridNo = -1;
        DateTime dtCreateDateAfter = DateTime.MinValue;
        /// <summary>
        /// This is the unsaved-change flag. Paste and row removal set it, and so do the approval
        /// paths when no report is stored for the picked date. Load clears it at the end, and
        /// FormClosing checks it before letting the form go.
        /// </summary>
        private bool m_bChengeAns;
        /// <summary>
        /// This holds the modeless per-job head-count window while it is open and is null
        /// otherwise, because that window's FormClosed handler disposes it and clears this field.
        /// </summary>
        private FrmNumberOfWorkers m_frmNumberOfWorkers;

        #region プロパティ

        /// <summary>
        /// 担当者コード
        /// </summary>
        public int PersonCode
        {
            get { return m_PersonCode; }
            set { m_PersonCode = value; }
        }

        /// <summary>
        /// 工事番号
        /// </summary>
        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }

        /// <summary>
        /// 受注番号
        /// </summary>
        public int OrderNo
        {
            get { return m_OrderNo; }
            set { m_OrderNo = value; }
        }

        /// <summary>
        /// 日報日付
        /// </summary>
        public DateTime ReportDate
        {
            get { return m_ReportDate; }
            set { m_ReportDate = value; }
        }

        /// <summary>
        /// データ作成フラグ
        /// </summary>
        public bool CreateData
        {
            get { return m_CreateData; }
            set { m_CreateData = value; }
        }

        /// <summary>
        /// 編集ロック
        /// </summary>
        public bool EditLock
        {
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }

        /// <summary>
        /// グリッドのカラム数
        /// </summary>
        public int GetGridColumsCount
        {
            // This counts the names of DispGridColumn1, not its distinct values, so two names that
            // share a value are counted twice.
            get { return Enum.GetNames(typeof(DispGridColumn1)).Length; }
        }

        /// <summary>
        /// サブフォームフラグ
        /// </summary>
        public bool SubForm
        {
            get { return m_SubForm; }
            set { m_SubForm = value; }
        }

        /// <summary>
        /// 親画面終了フラグ
        /// </summary>
        public bool ParentEnd
        {
            get { return m_ParentEnd; }
            set { m_ParentEnd = value; }
        }

        #endregion

        public FrmDRConstruction()
        {
            InitializeComponent();
        }

        ~FrmDRConstruction()
        {
            try
            {
                GC.Collect();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void FrmDRConstruction_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {

                // The user is asked before edits are discarded. Answering No cancels the close and
                // skips all the cleanup below, including TerminatingProcess.
                if (m_bChengeAns)
                {
                    if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？",
                                        "終了確認",
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // The modeless head-count window is closed so it does not outlive this form. Its
                // FormClosed handler runs during this call, disposing the window and setting the
                // field to null.
                if (m_frmNumberOfWorkers != null)
                {
                    m_frmNumberOfWorkers.Close();
                }

                TerminatingProcess();

                // BackProcess runs only when m_CloseingProcessOn is still true; it starts true.
                if (m_CloseingProcessOn)
                {
                    ClsExcute.BackProcess();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmDRConstruction_KeyDown(object sender, KeyEventArgs e)
        {
        }

        #region Private Methodsの定義

        /// <summary>
        /// 合計の人数を出力
        /// </summary>
        private double GetTotalHeadCount(bool TotalFlg = true, int JobCode = 0, int CompanyCode = 0)
        {
            // This sums TODAYHEADCOUNT for this person and construction over the days strictly
            // before the target date. A zero JobCode or CompanyCode drops that filter from the
            // query. With TotalFlg false, both codes are required, and a zero in either returns 0
            // without querying. Any exception, such as an empty result list, is logged and gives
            // 0. The connection is closed in every case.
            IODailyDataDetail IO_DailyDataDetail = new IODailyDataDetail();
            try
            {
                if (!TotalFlg)
                {
                    if (JobCode == 0 || CompanyCode == 0)
                    {
                        return 0;
                    }
                }
                string sqlStr = "SELECT SUM(TODAYHEADCOUNT) FROM DAILYDATADETAIL";

                sqlStr = sqlStr + string.Format(" WHERE PersonCode = {0}",
                                                new object[] { m_PersonCode });
                sqlStr = sqlStr + string.Format(" AND ConstructionCode = {0}",
                                                new object[] { m_ConstructionCode });
                if (JobCode != 0)
                {
                    sqlStr = sqlStr + string.Format(" AND JobCategoryCode = {0}",
                                                    new object[] { JobCode });
                }
                if (CompanyCode != 0)
                {
                    sqlStr = sqlStr + string.Format(" AND CompanyCode = {0}",
                                                    new object[] { CompanyCode });
                }
                // Dates are compared as text in year/month/day form, so rows on the target day
                // itself are left out. For example, earlier days holding 1.5 and 2.0 give 3.5.
                sqlStr = sqlStr + string.Format(" AND DATE_FORMAT(DailyDataDate, '%Y/%m/%d') < '{0}'",
                                                new object[] { GetTargetToday().ToShortDateString() });

                ArrayList arrRet = new ArrayList();
                IO_DailyDataDetail.ExecuteReader(sqlStr, ref arrRet, true);

                // The SUM comes back as a single row with a single column, and cnvDouble converts
                // that one value.
                return CommonMotions.cnvDouble(((object[])arrRet[0])[0]);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
            finally
            {
                IO_DailyDataDetail.close();
                IO_DailyDataDetail = null;
            }
        }

        /// <summary>
        /// 対象日の取得
        /// </summary>
        /// <returns>日付</returns>
        private DateTime GetTargetToday()
        {
            // If reading the date picker throws, the value falls back to the current date and
            // time.
            DateTime dt = DateTime.Now;

            try
            {

                dt = dTPCreateDate.Value;
                return dt;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return dt;
            }
        }

        /// <summary>
        /// 合計人数の再計算
        /// </summary>
        private bool ReCalcTotalHeadCount(IODailyDataDetail DetailDB, int JobCode, int CompanyCode, double TotalVal)
        {
            try
            {
                // This rewrites TOTALHEADCOUNT for every later day with the same person,
                // construction, job category and company. It writes a running total seeded with
                // TotalVal, which is meant to be the cumulative count through the target day. It
                // returns false at the first failed query or update, and true otherwise, including
                // when no later days exist. DetailDB belongs to the caller and is not closed here.
                DateTime dt = this.GetTargetToday();

                #region　今日以降のデータチェック
                string sqlStr = "SELECT DATE_FORMAT(DailyDataDate, '%Y/%m/%d'), TODAYHEADCOUNT FROM DAILYDATADETAIL";
                // The filter is built on its own because the SELECT and every UPDATE below reuse
                // it unchanged.
                string strWhere = string.Empty;
                strWhere = string.Format(" WHERE PersonCode = {0}",
                                         new object[] { m_PersonCode });
                strWhere = strWhere + string.Format(" AND ConstructionCode = {0}",
                                                    new object[] { m_ConstructionCode });
                strWhere = strWhere + string.Format(" AND JobCategoryCode = {0}",
                                                    new object[] { JobCode });
                strWhere = strWhere + string.Format(" AND CompanyCode = {0}",
                                                    new object[] { CompanyCode });

                string sqlStr2;

                string sqlDtChk = " AND '{0}' < DATE_FORMAT(DailyDataDate, '%Y/%m/%d')";
                sqlStr2 = string.Format(sqlDtChk, new object[] { GetTargetToday().ToShortDateString() });

                sqlStr = sqlStr + strWhere + sqlStr2 + " ORDER BY DailyDataDate";

                ArrayList GetArrlst = new ArrayList();
                if (!DetailDB.ExecuteReader(sqlStr, ref GetArrlst, false))
                {
                    return false;
                }

                if (GetArrlst.Count == 0)
                {
                    return true;
                }

                #endregion
                //更新
                string sqlStr3;
                double TotalHeadCnt;
                TotalHeadCnt = TotalVal;

                // The running sum depends on rows arriving in date order, which the ORDER BY on
                // the SELECT guarantees.
                foreach (object[] arr in GetArrlst)
                {
                    // For example, a TotalVal of 10 and later days holding 2 and then 3 store
                    // totals of 12 and then 15.
                    TotalHeadCnt = TotalHeadCnt + CommonMotions.cnvDouble(arr[1]);
                    sqlStr3 = string.Format("UPDATE DAILYDATADETAIL SET TOTALHEADCOUNT = {0}",
                                             new object[] { TotalHeadCnt });
                    sqlStr3 = sqlStr3 + strWhere;
                    // The date text read back from the SELECT picks out the single day that this
                    // UPDATE changes.
                    sqlStr3 = sqlStr3 + string.Format(" AND DATE_FORMAT(DailyDataDate, '%Y/%m/%d') = '{0}'",
                                                        new object[] { CommonMotions.cnvString(arr[0]) });

                    if (!DetailDB.ExecuteNonQuery(sqlStr3, false))
                    {
                        return false;
                    }

                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
        
        /// <summary>
        /// 職種毎の人数画面を開く
        /// </summary>
        private void DispConstractorListControl()
        {
            try
            {
                // A new window is created on each call and replaces the field. It is placed at
                // this form's bottom-right corner and given the same construction and person
                // codes.
                m_frmNumberOfWorkers = new FrmNumberOfWorkers();
                m_frmNumberOfWorkers.LocationPoint = new Point(this.Right, this.Bottom);
                m_frmNumberOfWorkers.ConstructionCode = m_ConstructionCode;
                m_frmNumberOfWorkers.PersonCode = m_PersonCode;

                m_frmNumberOfWorkers.FormClosed +=
                    new FormClosedEventHandler(FrmNumberOfWorkers_FormClosed);

                m_frmNumberOfWorkers.Show();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }


        /// <summary>
        /// 職種毎の人数画面を閉じた後の処理
        /// </summary>
        /// <remarks>
        /// 追加元画面へのアクティブを戻す
        /// </remarks>
        void FrmNumberOfWorkers_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Focus returns to the report form once the head-count window has closed.
                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // The window is always disposed and the field cleared, so FormClosing finds no
                // open window to close.
                m_frmNumberOfWorkers.Dispose();
                m_frmNumberOfWorkers = null;
            }
        }

        /// <summary>
        /// グリッドに応じて行編集ボタンの表示を切り替える
        /// </summary>
        private void DisplayLineEditButton(object sender)
        {
            try
            {

                // Grids 0 to 3 show the row add and delete buttons, grid 4 hides them, and any
                // other sender leaves the buttons as they are.
                CustomControls.DataGridViewEX dgv = (CustomControls.DataGridViewEX)sender;
                if (dgv == m_DgvArray[0])
                {
                    btnLineAdd.Visible = true;
                    btnLineDel.Visible = true;
                }
                else if (dgv == m_DgvArray[1])
                {
                    btnLineAdd.Visible = true;
                    btnLineDel.Visible = true;
                }
                else if (dgv == m_DgvArray[2])
                {
                    btnLineAdd.Visible = true;
                    btnLineDel.Visible = true;
                }
                else if (dgv == m_DgvArray[3])
                {
                    btnLineAdd.Visible = true;
                    btnLineDel.Visible = true;
                }
                else if (dgv == m_DgvArray[4])
                {
                    btnLineAdd.Visible = false;
                    btnLineDel.Visible = false;
                }


            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void ExecSubConJob()
        {
            using (FrmSubContractorJobCategory Frm = new FrmSubContractorJobCategory())
            {
                try
                {
                    Frm.ShowDialog();
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                }
            }
        }



        private void SetExecMenuStrip()
        {
            try
            {
                // The menu is cleared first so that calling this method again does not duplicate
                // its items.
                m_ExecMenuStrip.Items.Clear();

                int MItems = Enum.GetNames(typeof(ConMenuNo)).Length;
                for (int MenuItem = 0; MenuItem < MItems; MenuItem++)
                {
                    EventHandler evtMenu = null;

                    switch ((ConMenuNo)MenuItem)
                    {
                        case ConMenuNo.GridRowCopy: evtMenu = new EventHandler(this.GridRowCopyExecute); break;
                        case ConMenuNo.GridRowPaste: evtMenu = new EventHandler(this.GridRowPasteExecute); break;
                        case ConMenuNo.GridRowRemove: evtMenu = new EventHandler(this.GridRowRemoveExecute); break;
                        case ConMenuNo.GridRowInsert: evtMenu = new EventHandler(this.GridRowInsertExecute); break;
                        case ConMenuNo.GridRowAdd: evtMenu = new EventHandler(GridRowAddExecute); break;

                    }
                    // A separator goes before every item except the first, so the item for menu
                    // number n lands at index 2n. dgvMaster_ContextMenu depends on this layout.
                    if (MenuItem > 0)
                    {
                        m_ExecMenuStrip.Items.Add("-");
                    }
                    // ContextM is indexed by the enum value, so ConMenuNo may not have more
                    // entries than ContextM. An extra entry throws, is logged and ends the loop
                    // with a partial menu. A menu number without a case gets a null handler and
                    // does nothing when clicked.
                    m_ExecMenuStrip.Items.Add(new ToolStripMenuItem(ContextM[MenuItem], null, evtMenu));
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }


        /// <summary>
        /// 右クリック時のメニューストリップ
        /// </summary>
        private void dgvMaster_ContextMenu(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // If the menu has no items because SetExecMenuStrip has not run or failed before
                // adding any, no menu is shown.
                if (m_ExecMenuStrip.Items.Count < 1)
                {
                    return;
                }

                DataGridViewEX dgv = (DataGridViewEX)sender;
                int iRow;
                iRow = dgv.CurrentCell.RowIndex;
                // This is the add-row item's position once separators are counted. For example, if
                // GridRowAdd is 4, the item is at index 8.
                int i = (int)ConMenuNo.GridRowAdd * 2;
                // Adding a row is offered only when the current cell is on the grid's last row.
                // The row comes from CurrentCell, not from the click arguments, and a grid with no
                // current cell throws and is logged.
                if (iRow == dgv.RowCount - 1)
                {
                    m_ExecMenuStrip.Items[i].Enabled = true;
                }
                else
                {
                    m_ExecMenuStrip.Items[i].Enabled = false;
                }
                // The menu is shown first and then moved to the cursor position.
                m_ExecMenuStrip.Show();
                Point cpPoint = Control.MousePosition;
                m_ExecMenuStrip.Top = cpPoint.Y;
                m_ExecMenuStrip.Left = cpPoint.X;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// 変更申請対応
        /// </summary>
        private bool PettionProcess()
        {
            // This prepares a change request. It first makes sure the report for the picked date
            // is saved. It then queues process 205 with three integer parameters, in order: the
            // construction code, the code of the approval named 工事日報承認 and the default order
            // number.
            IODailyDataConstruction IO_ConstructionReport = new IODailyDataConstruction();

            try
            {
                DateTime conDate = CommonMotions.cnvDate(this.dTPCreateDate.Text);
                string key = IO_ConstructionReport.CreatePrimarykeyString(this.m_PersonCode, conDate, this.m_ConstructionCode);

                DailyDataConstruction DataConstruction = new DailyDataConstruction();
                // If no report is stored for this person, date and construction, that counts as a
                // change, so the report is saved before the request is made.
                if (!IO_ConstructionReport.SelectAction(key, ref DataConstruction, true))
                {
                    this.m_bChengeAns = true;
                }

                if (this.m_bChengeAns)
                {
                    // DataEntryProcess(true) must succeed before anything is queued; a failed save
                    // returns false.
                    if (!DataEntryProcess(true))
                    {
                        return false;
                    }
                }

                int ProcessNo = ClsExcute.NextProcess(205);
                ClsExcute.ProcControlPara[ProcessNo].IntExecParameter.Add(this.m_ConstructionBaseInfo.ConstructionCode);
                // First throws when no approval has that name, and the catch then returns false.
                int ConRepAppCode = ClsExcute.AppovalList.First(x => x.Value.Equals("工事日報承認")).Key;
                ClsExcute.ProcControlPara[ProcessNo].IntExecParameter.Add(ConRepAppCode);
                ClsExcute.ProcControlPara[ProcessNo].IntExecParameter.Add(CommonDefine.s_Default_OrderNo);

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                IO_ConstructionReport.close();
                IO_ConstructionReport = null;
            }
        }

        /// <summary>
        /// 確認（承認）処理
        /// </summary>
        private bool OneApprovalProcess()
        {
            // This confirms the report. It saves first if needed, asks the user, then runs the
            // approval through FrmApprovalScreen, with the construction code and the approval
            // named 工事日報承認. It returns true only when that screen's OneApprovalProcess is true.
            // Both the screen and the database object are released in finally on every path.
            FrmApprovalScreen Frm = new FrmApprovalScreen();
            IODailyDataConstruction IO_ConstructionReport = new IODailyDataConstruction();

            try
            {
                DateTime conDate = CommonMotions.cnvDate(this.dTPCreateDate.Text);
                string key = IO_ConstructionReport.CreatePrimarykeyString(this.m_PersonCode, conDate, this.m_ConstructionCode);

                DailyDataConstruction DataConstruction = new DailyDataConstruction();
                if (!IO_ConstructionReport.SelectAction(key, ref DataConstruction, true))
                {
                    this.m_bChengeAns = true;
                }

                if (this.m_bChengeAns)
                {
                    if (!DataEntryProcess(true))
                    {
                        return false;
                    }
                }

                // The question comes after saving, so answering No keeps the saved data but
                // records no confirmation.
                if (MessageBox.Show("確認処理を行います、確認後は変更できません。\r\nよろしいでしょうか？",
                                    "処理確認",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return false;
                }

                Frm.ConstructionCode = m_ConstructionCode;
                Frm.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("工事日報承認")).Key;
                Frm.OrderNo = CommonDefine.s_Default_OrderNo;

                // The approval screen is shown minimized and then hidden, so its processing runs
                // without being seen. Its OneApprovalProcess value decides whether confirmation
                // succeeded.
                Frm.WindowState = FormWindowState.Minimized;
                Frm.Show();
                Frm.Visible = false;

                if (!Frm.OneApprovalProcess)
                {
                    return false;
                }

                CommonMotions.EntryEndMessage("工事日報", "確認");
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // The screen is closed and disposed whether or not approval ran.
                Frm.Close();
                Frm.Dispose();
                Frm = null;

                IO_ConstructionReport.close();
                IO_ConstructionReport = null;
            }
        }

        /// <summary>
        /// コンテキストメニュー用コピー
        /// </summary>
        private void GridRowCopyExecute(object sender, System.EventArgs e)
        {
            try
            {
                // Only a focused control whose exact type is DataGridViewEX counts. A subclass or
                // any other focused control makes the action do nothing, and a null ActiveControl
                // throws and is logged.
                if (this.ActiveControl.GetType().Equals(typeof(CustomControls.DataGridViewEX)))
                {
                    CustomControls.DataGridViewEX dgv = (CustomControls.DataGridViewEX)ActiveControl;
                    if (dgv.CurrentRow == null)
                    {
                        return;
                    }

                    dgv.RowCopyAction();

                }
            }
            catch (Exception ex)
            {

                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// コンテキストメニュー用貼り付け
        /// </summary>
        private void GridRowPasteExecute(object sender, System.EventArgs e)
        {
            try
            {
                if (this.ActiveControl.GetType().Equals(typeof(CustomControls.DataGridViewEX)))
                {
                    CustomControls.DataGridViewEX dgv = (CustomControls.DataGridViewEX)ActiveControl;
                    if (dgv.CurrentRow == null)
                    {
                        return;
                    }

                    // Pasting marks the report as changed so that closing asks first.
                    dgv.RowPasteAction(true);
                    m_bChengeAns = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// コンテキストメニュー用行削除
        /// </summary>
        private void GridRowRemoveExecute(object sender, System.EventArgs e)
        {
            try
            {
                if (this.ActiveControl.GetType().Equals(typeof(CustomControls.DataGridViewEX)))
                {
                    CustomControls.DataGridViewEX dgv = (CustomControls.DataGridViewEX)ActiveControl;
                    if (dgv.CurrentRow == null)
                    {
                        return;
                    }

                    // The row is hidden rather than deleted, so it stays in the grid's row
                    // collection. GridReNumber then renumbers the rows after the change.
                    dgv.CurrentRow.Visible = false;
                    GridReNumber(dgv);
                    m_bChengeAns = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// コンテキストメニュー用行挿入
        /// </summary>
        private void GridRowInsertExecute(object sender, System.EventArgs e)
        {

            try
            {
                if (this.ActiveControl.GetType().Equals(typeof(CustomControls.DataGridViewEX)))
                {
                    CustomControls.DataGridViewEX dgv = (CustomControls.DataGridViewEX)ActiveControl;
                    if (dgv.CurrentRow == null)
                    {
                        return;
                    }

                    // The new row is inserted at the current row, and the numbering is redone
                    // afterwards.
                    dgv.RowInsertAction();
                    GridReNumber(dgv);
                    
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// コンテキストメニュー用行追加
        /// </summary>
        private void GridRowAddExecute(object sender, System.EventArgs e)
        {
            try
            {
                if (this.ActiveControl.GetType().Equals(typeof(CustomControls.DataGridViewEX)))
                {
                    CustomControls.DataGridViewEX dgv = (CustomControls.DataGridViewEX)ActiveControl;
                    if (dgv.CurrentRow == null)
                    {
                        return;
                    }
                    // The row-add action runs only when a current row exists, and the numbering is
                    // redone afterwards.
                    dgv.RowAddAction();
                    GridReNumber(dgv);

                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// 日報カレンダー
        /// </summary>
        private void DisplayReportCalender()
        {
            using (FrmSelectCalenderData Frm = new FrmSelectCalenderData())
            {
                try
                {
                    // The calendar opens on the currently picked date for this construction and
                    // the current process number.
                    Frm.ExecProcNo = s_CurrentProcessNo;
                    Frm.ConstrCode = m_ConstructionCode;
                    Frm.StartDate = this.dTPCreateDate.Value;

                    if (Frm.ShowDialog() == DialogResult.Cancel)
                    {
                        return;
                    }

                    // A chosen date replaces the picker value and DataLoadAll reloads the form's
                    // data for that day. A cancelled dialog leaves both the date and the data
                    // unchanged.
                    dTPCreateDate.Value = Frm.SelectDate;
                    DataLoadAll();
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                }
            }
        }

        /// <summary>
        /// 印刷中のボタン表示制御
        /// </summary>
        private void PrintButtonVisbleControl(bool bprint)
        {

            // While printing, the navigation, edit, save, calendar and print buttons are hidden
            // and the input panels disabled, leaving only Cancel. Passing false restores all of
            // them and hides Cancel.
            if (bprint)
            {
                this.panel2.Visible = false;
                this.panel1.Enabled = false;
                this.pnlBase.Enabled = false;
                this.btnOtherProc.Visible = false;
                this.btnFirst.Visible = false;
                this.btnFinal.Visible = false;
                this.btnProv.Visible = false;
                this.btnNext.Visible = false;
                this.btnLineAdd.Visible = false;
                this.btnLineDel.Visible = false;
                this.btnDataEntry.Visible = false;
                this.btnDataDelete.Visible = false;
                this.btnEnd.Visible = false;
                this.btnDispCalender.Visible = false;
                this.btnPrint.Visible = false;
                this.btnCancel.Visible = true;
            }
            else
            {
                this.panel2.Visible = true;
                this.panel1.Enabled = true;
                this.pnlBase.Enabled = true;
                this.btnOtherProc.Visible = true;
                this.btnFirst.Visible = true;
                this.btnFinal.Visible = true;
                this.btnProv.Visible = true;
                this.btnNext.Visible = true;
                this.btnLineAdd.Visible = true;
                this.btnLineDel.Visible = true;
                this.btnDataEntry.Visible = true;
                this.btnDataDelete.Visible = true;
                this.btnEnd.Visible = true;
                this.btnDispCalender.Visible = true;
                this.btnPrint.Visible = true;
                this.btnCancel.Visible = false;
            }
        }

        /// <summary>
        /// 日報の印刷
        /// </summary>
        private void PrintOutDR()
        {
            using (FrmSaveFilePath Frm = new FrmSaveFilePath())
            using (FrmPrintConfirmation Frm2 = new FrmPrintConfirmation())
            {
                try
                {
                    // The confirmation dialog gets this construction and the daily-report process
                    // number, and it supplies the answer, the range and the date span used below.
                    Frm2.ConstructionCode = m_ConstructionCode;
                    Frm2.ExecuteProcNo = (int)ClsExcute.ProcessExecuteNo.DRConstruction;

                    Frm2.ShowDialog();

                    m_PrintresRet = Frm2.EndButton;
                    m_PrintRange = Frm2.PrintRange;
                    m_PrintStartDate = Frm2.StartDate;
                    m_PrintCompDate = Frm2.CompDate;

                    // Cancel stops here. No means the output is saved to a file, so a path is
                    // asked for first and a cancelled path dialog also stops. Any other answer
                    // goes straight on to printing.
                    if (m_PrintresRet == DialogResult.Cancel)
                    {
                        return;
                    }

                    //いいえ押したときは保存ダイアログを表示する
                    if (m_PrintresRet == DialogResult.No)
                    {
                        Frm.SaveType = 0;
                        Frm.ShowDialog();

                        if (Frm.EndButton == DialogResult.Cancel)
                        {
                            return;
                        }
                        m_SelectSaveExcel = Frm.SelectPath;
                    }

                    // The progress maximum is the step count from GetProcessCount plus two more
                    // steps, and progress starts from zero.
                    m_ProcessCount = GetProcessCount() + 2;
                    PrintProgress.Visible = true;
                    PrintProgress.Minimum = 0;
                    PrintProgress.Maximum = m_ProcessCount;
                    PrintProgress.Value = 0;
                    m_Canceled = false;

                    PrintButtonVisbleControl(true);

                    m_ProgressCount = 0;
                    // PrintMain runs on a background thread, so this method returns as soon as the
                    // thread starts. The thread does not keep the application alive on exit.
                    workerThread = new Thread(PrintMain) { IsBackground = true };
                    workerThread.Start();


                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                }
                finally
                {
                    // Both dialogs are closed here, and the using blocks then dispose them.
                    Frm.Close();

                    Frm2.Close();

                }
            }
        }

        #endregion Private Methodsの定義

        #region フォームの初期化処理

        /// <summary>
        /// 初期表示処理
        /// </summary>
        private void FrmDRConstruction_Load(object sender, EventArgs e)
        {
            // The order of steps matters. Base info must exist or the form closes at once. Then
            // settings, display properties, the row menu, clearing and the full data load all run
            // before the lock check, so SeeModeLock acts on controls that are already filled.
            try
            {
                //工事情報読込
                if (!GetBaseInfoData())
                {
                    MessageBox.Show("工事基本情報が存在しません", "エラー表示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                    return;
                }

                //動的生成データ
                InitSettingLoad();
                

                //ディスプレイ　オブジェクトのプロパティ設定
                SetDisplayObject();

                //貼付け行追加等の実装
                SetExecMenuStrip();

                //画面表示を初期化
                ClearDisplay();

                DataLoadAll();

                ////編集ロックがかかってるかどうか
                if (ProcessManagement.Common.ClsCommonApproval.CheckProcessApproval(m_ConstructionCode, 6, CommonDefine.s_Default_OrderNo))
                {
                    m_EditLock = true;
                }

                ////サブフォームの時のみの処理
                CreateProcessContextMenu(m_SubForm);

                ProcessManagement.Common.ClsCommonApproval.CtrlConstrAppPanel(6, this.m_ConstructionCode, 1, m_ApplPnlList);

                if (m_EditLock)
                {
                    SeeModeLock();
                }

                // The flag is cleared last so the form opens with no pending changes, whatever the
                // steps above set.
                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 右クリックでメニュー一覧表示
        /// </summary>
        private void dgvEntryData_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // 右クリック時以外はReturn
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            // The right-click is passed on with the grid that raised it.
            dgvMaster_ContextMenu(sender, e);
        }

        /// <summary>
        /// 画面サイズ変更
        /// </summary>
        private void FrmDRConstruction_SizeChanged(object sender, EventArgs e)
        {
            // Size changes while minimized are ignored. Maximized passes false and normal passes
            // true to the cell resizing.
            if (this.WindowState != FormWindowState.Minimized)
            {
                if (this.WindowState == FormWindowState.Maximized)
                {
                    CellSizeChangesWhenChangingScreenSize(false);
                }
                else if (this.WindowState == FormWindowState.Normal)
                {
                    CellSizeChangesWhenChangingScreenSize(true);
                }
            }
        }

        #endregion

        #region イベント処理

        /// <summary>
        /// グリッドに対するキーダウン
        /// </summary>
        private void dgvAllDisplay_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (this.ActiveControl == null)
            {
                return;
            }
            // Keys pressed while focus is outside a DataGridViewEX are marked handled.
            if (!this.ActiveControl.GetType().Equals(typeof(CustomControls.DataGridViewEX)))
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// 値変更後イベント
        /// </summary>
        private void dgvAllDisplay_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A locked report is not recalculated.
                if (m_EditLock)
                {
                    return;
                }

                // Nothing is recalculated when focus has moved to the End button, so leaving a
                // cell to close the form does no work.
                if (this.ActiveControl.Name.Equals(this.btnEnd.Name))
                {
                    return;
                }

                CustomControls.DataGridViewEX dgv = (CustomControls.DataGridViewEX)sender;
                DataGridViewRow dgvRow = dgv.CurrentRow;
                double dAddUp = 0;
                //手数
                if (m_DgvArray[0] == dgv)
                {
                    // Only the first grid reacts, and only in the rate, today head-count and
                    // cumulative columns. Each handled change ends in CalculateGrid1.
                    switch (e.ColumnIndex)
                    {
                        case (int)Tesuu_Col1.Rate:
                            dAddUp = CommonMotions.cnvDouble(dgvRow.Cells[(int)Tesuu_Col1.Rate].Value);
                            CalculateGrid1(dgv);
                            break;
                        case (int)Tesuu_Col1.TotalHeadCount:
                            double iToday = CommonMotions.cnvDouble(dgvRow.Cells[(int)Tesuu_Col1.TotalHeadCount].Value);
                            // The cumulative value is today's count plus the earlier-day sum for
                            // this row's job category and subcontractor. A row missing either code
                            // gets an earlier sum of 0.
                            double iRuikei = GetTotalHeadCount(TotalFlg: false,
                                                               JobCode: CommonMotions.cnvInt(dgvRow.Cells[(int)Tesuu_Col1.Category].Value),
                                                               CompanyCode: CommonMotions.cnvInt(dgvRow.Cells[(int)Tesuu_Col1.SubContractor].Value));

                            // The format '#,#.#' turns zero into an empty string, so the cell
                            // shows blank. Other values use '#,0.0'; for example, 1234.5 becomes
                            // 1,234.5 and 0.5 becomes 0.5.
                            if (iToday == 0)
                            {
                                dgvRow.Cells[(int)Tesuu_Col1.TotalHeadCount].Value = iToday.ToString("#,#.#");
                            }
                            else
                            {
                                dgvRow.Cells[(int)Tesuu_Col1.TotalHeadCount].Value = iToday.ToString("#,0.0");
                            }
                            // For example, 2 today plus 10.5 from earlier days shows 12.5 in the
                            // cumulative column; a total of zero shows blank.
                            if (iToday + iRuikei == 0)
                            {
                                dgvRow.Cells[(int)Tesuu_Col1.CumulativeCount].Value = (iToday + iRuikei).ToString("#,#.#");
                            }
                            else
                            {
                                dgvRow.Cells[(int)Tesuu_Col1.CumulativeCount].Value = (iToday + iRuikei).ToString("#,0.0");
                            }
                            CalculateGrid1(dgv);
                            break;
                        case (int)Tesuu_Col1.CumulativeCount:
                            CalculateGrid1(dgv);
                            break;
                        default:
                            return;
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// グリッドにフォーカスが当たった時の処理
        /// </summary>
        private void dgvAllDisplay_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                //編集ロックがかかってるかどうか
                if (m_EditLock)
                {
                    // A locked report gets no IME change, no editing and no position record.
                    return;
                }

                if (this.ActiveControl == null)
                {
                    return;
                }
                if (!this.ActiveControl.GetType().Equals(typeof(CustomControls.DataGridViewEX)))
                {
                    return;
                }

                CustomControls.DataGridViewEX dgv = (CustomControls.DataGridViewEX)sender;
                int iControlID = -1;
                // The sender is matched to its position in m_DgvArray. A grid not among the first
                // five keeps -1 and gets no IME change.
                if (dgv == m_DgvArray[0])
                {
                    iControlID = 0;
                }
                if (dgv == m_DgvArray[1])
                {
                    iControlID = 1;
                }
                if (dgv == m_DgvArray[2])
                {
                    iControlID = 2;
                }
                if (dgv == m_DgvArray[3])
                {
                    iControlID = 3;
                }
                if (dgv == m_DgvArray[4])
                {
                    iControlID = 4;
                }

                //IMEを日本語に切り替え                
                switch (iControlID)
                {
                    //手数
                    case 0:
                        // Japanese input is turned on only for the listed column indexes of each
                        // grid and disabled elsewhere. These indexes must follow each grid's
                        // column layout.
                        if (e.ColumnIndex == 7 ||
                            e.ColumnIndex == 8)
                        {
                            dgv.ImeMode = System.Windows.Forms.ImeMode.On;
                        }
                        else
                        {
                            dgv.ImeMode = System.Windows.Forms.ImeMode.Disable;
                        }
                        break;
                    //作業内容
                    case 1:
                        if (e.ColumnIndex >= 1 &&
                            e.ColumnIndex <= 4)
                        {
                            dgv.ImeMode = System.Windows.Forms.ImeMode.On;
                        }
                        else
                        {
                            dgv.ImeMode = System.Windows.Forms.ImeMode.Disable;
                        }
                        break;
                    //施工用機械類
                    case 2:
                        if (e.ColumnIndex >= 1 &&
                            e.ColumnIndex <= 5)
                        {
                            dgv.ImeMode = System.Windows.Forms.ImeMode.On;
                        }
                        else
                        {
                            dgv.ImeMode = System.Windows.Forms.ImeMode.Disable;
                        }
                        break;
                    //下請状況
                    case 3:
                        if (e.ColumnIndex >= 1 &&
                            e.ColumnIndex <= 2)
                        {
                            dgv.ImeMode = System.Windows.Forms.ImeMode.On;
                        }
                        else
                        {
                            dgv.ImeMode = System.Windows.Forms.ImeMode.Disable;
                        }
                        break;
                    //施工用仮設備
                    case 4:
                        if (e.ColumnIndex == 3)
                        {
                            dgv.ImeMode = System.Windows.Forms.ImeMode.On;
                        }
                        else
                        {
                            dgv.ImeMode = System.Windows.Forms.ImeMode.Disable;
                        }
                        break;
                    default:
                        break;
                }

                // Editing starts as soon as the cell is entered, with its text selected, so typing
                // replaces the old value.
                dgv.BeginEdit(true);

                // The position is recorded only after editing has begun; cells entered while
                // locked or while focus is outside a grid leave it unchanged.
                m_BeforeColumnCount = e.ColumnIndex;
                m_BeforeRowCount = e.RowIndex;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion
    }
}
