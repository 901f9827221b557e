/*
 * Sets up the menu form's startup state and runs its login-time checks. InitAdministrator fills
 * the shared login user, security and permission records with administrator values.
 * InitSubFormHandleList, SetInitObject and InitTabDispControl size the child-form slots, record
 * each tab grid's width and column widths, and hide tabs by product type. SetInitNumUDData sets a
 * year picker's range and starting value while its ValueChanged handler is detached, and
 * GetMonthryCount and GetPeriodCount count grouped rows in CONSTRUCTIONBASEINFO. The sort helpers
 * share m_SortColumns and m_SortModes, where -1 means nothing is saved, and most methods log
 * exceptions and carry on rather than rethrow.
 */
namespace ProcessManagement.Forms
{
    #region using
    using ProcessManagement.Common;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using ProcessManagement.Forms.CustomControls;
    using ProcessManagement.Forms.ControlsAction;
    using ProcessManagement.DataModel;
    using ProcessManagement.DB.IOAccess;
    using ProcessManagement.Forms.DataEntry;
    #endregion

    /// <summary>
    /// メニューフォームクラス
    /// </summary>
    public partial class FrmMenu : Form
    {
        #region Private Methods
        /// <summary>
        /// 管理者初期設定
        /// </summary>
        private void InitAdministrator()
        {
            // Overwrites the shared login records in CommonMotions, so anything that reads the
            // current user's code, security rank or permissions afterwards sees the administrator;
            // an exception part way leaves the earlier fields already set and is only logged.
            try
            {
                CommonMotions.LoginUserData.PersonCode = CommonDefine.AdminCode;
                CommonMotions.LoginUserData.PersonName = CommonDefine.AdminUser;
                CommonMotions.LoginUserData.PassWord = CommonDefine.AdminPass;
                CommonMotions.LoginUserData.SecCode = CommonDefine.AdminSecurityManagement;
                CommonMotions.LoginUserData.SecurityManagement = CommonDefine.AdminSecurityManagement;
                CommonMotions.LoginUserSecurity.SecCode = CommonDefine.AdminSecurityManagement;
                CommonMotions.LoginUserSecurity.DisplayOrder = 0;
                CommonMotions.LoginUserSecurity.SecName = "システム管理者";
                // Rank and range take the first entry of each list, so the administrator's level
                // depends on the order in which CommonDefine builds those lists.
                CommonMotions.LoginUserSecurity.SecRank = CommonDefine.SecurityRankList[0].Key;
                CommonMotions.LoginUserSecurity.SecRange = CommonDefine.SecurityRangeList[0].Key;
                // Formats each channel of white as two uppercase hex digits, giving the string
                // "0xFFFFFF".
                CommonMotions.LoginUserSecurity.SelectBackColor = $"0x{Color.White.R:X2}{Color.White.G:X2}{Color.White.B:X2}";

                // Cleared first so that calling this again rebuilds the permission list instead of
                // appending duplicate entries.
                CommonMotions.LoginUserProcExe.Clear();
                foreach (KeyValuePair<int, string> Item in ClsExcute.ProcessExecuteName)
                {
                    // Key 0 is skipped in both dictionaries, so only non-zero process numbers get
                    // a permission entry.
                    if (Item.Key != 0)
                    {
                        ProcessExcute ProcExecuteData = new ProcessExcute();
                        ProcExecuteData.SecCode = CommonDefine.AdminSecurityManagement;
                        ProcExecuteData.ExecCode = Item.Key;
                        // EditFlg 1 is set on every granted entry, giving the administrator edit
                        // rights on each process and maintenance screen listed.
                        ProcExecuteData.EditFlg = 1;
                        CommonMotions.LoginUserProcExe.Add(ProcExecuteData);
                    }
                }
                // Same grant for the maintenance screens; both loops add to one list, so a key
                // present in both dictionaries appears twice.
                foreach (KeyValuePair<int, string> Item in ClsExcute.MaintenanceExecuteName)
                {
                    if (Item.Key != 0)
                    {
                        ProcessExcute ProcExecuteData = new ProcessExcute();
                        ProcExecuteData.SecCode = CommonDefine.AdminSecurityManagement;
                        ProcExecuteData.ExecCode = Item.Key;
                        ProcExecuteData.EditFlg = 1;
                        CommonMotions.LoginUserProcExe.Add(ProcExecuteData);
                    }
                }                
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 期選択の初期値設定
        /// </summary>
        /// <param name="numUPObject">NumericUpObject</param>
        private void SetInitNumUDData(NumericUpDown numUPObject)
        {
            ///ValueChangedイベント一時開放
            if (numUPObject == numUDConstPro)
            {
                // Handlers are detached so that changing Minimum, Maximum and Value below does not
                // run the picker's normal ValueChanged processing; the matching += in finally
                // reattaches them even after an exception.
                numUDConstPro.ValueChanged -= new System.EventHandler(this.numUDConstPro_ValueChanged);
            }
            else if(numUPObject==numUDNonOrder)
            {
                numUDNonOrder.ValueChanged -= new System.EventHandler(this.numUDNonOrder_ValueChanged);
            }
            else if (numUPObject == numUDCompletion)
            {
                numUDCompletion.ValueChanged -= new System.EventHandler(this.numUDCompletion_ValueChanged);
            }

            // A picker that is none of the three known controls still gets its range and default
            // set, but no handler is detached or reattached and no title label is updated.
            try
            {
                //本会計期自動取得フラグ初期化
                m_bInitFlg = true;

                // A current Value of 0 is taken as the first display, and only then is the current
                // period pushed into the picker; a picker that already shows a year keeps it,
                // clamped to the new range.
                bool bInitFlg = false;
                //最初の表示を設定
                if (numUPObject.Value == 0)
                {
                    bInitFlg = true;
                }
                //最小年
                int intMinYear = 0;
                //最大年
                int intMaxYear = 0;
                //対象年の最大値と最小値を取得
                CommonMotions.GetPeriodYearMinMax(ref intMinYear, ref intMaxYear);
                //最小値と最大値を設定する
                numUPObject.Minimum = intMinYear;
                // NumericUpDown moves Value into the new range when Minimum or Maximum crosses it,
                // so a picker at 0 already shows intMinYear here before the default below is
                // applied.
                numUPObject.Maximum = intMaxYear;
                //本会計期自動取得フラグを再設定
                if (bInitFlg)
                {
                    //期設定値を取得
                    int nValue = CommonMotions.GetPeriodYear();
                    //有効な値なら本期の値を設定
                    if (nValue > 0)
                    {
                        // The period is only applied when it is positive and no larger than
                        // Maximum; a value below Minimum would make the Value setter throw, which
                        // the catch logs while finally still restores the handlers.
                        if (numUPObject.Maximum >= nValue)
                        {
                            numUPObject.Value = nValue;
                        }
                    }
                }

                //期表示の初期化
                if (numUPObject == numUDConstPro)
                {
                    // Each picker refreshes its own caption labels, so the labels match the value
                    // set above without waiting for a ValueChanged event.
                    lblPeriod.Text = CommonMotions.GetYearTitle(true);
                }
                else if (numUPObject == numUDNonOrder)
                {
                    CommonMotions.SetSerchTitle(this.label39, this.label41, this.numUDNonOrder, this.label40);
                }
                else if(numUPObject==numUDCompletion)
                {
                    CommonMotions.SetSerchTitle(this.label9, this.label17, this.numUDCompletion, this.label10);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                //本会計期自動取得フラグ初期化
                m_bInitFlg = false;

                //ValueChangedイベント開放
                if (numUPObject == numUDConstPro)
                {
                    numUDConstPro.ValueChanged += new System.EventHandler(this.numUDConstPro_ValueChanged);
                }
                else if (numUPObject == numUDNonOrder)
                {
                    numUDNonOrder.ValueChanged += new System.EventHandler(this.numUDNonOrder_ValueChanged);
                }
                else if (numUPObject == numUDCompletion)
                {
                    numUDCompletion.ValueChanged += new System.EventHandler(this.numUDCompletion_ValueChanged);
                }
            }
        }

        /// <summary>
        /// 指定した状態の工事の月別データ数取得
        /// </summary>
        private int GetMonthryCount()
        {
            //現場基本情報を操作するためのクラスのインスタンスを作成
            IOConstructionBaseInfo IOHandle = new IOConstructionBaseInfo();
            // IOHandle is created before try so that finally can always close it, including on the
            // early return when the reader fails.
            try
            {
                int nMCount = 0;
                //ステータスリストを初期化
                List<int> StatusList = new List<int>();
                //施工完了のキーを取得してステータスリストに格納する
                StatusList.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("施工完了")).Key);
                //請求準備のキーを取得してステータスリストに格納する
                StatusList.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("請求準備")).Key);
                //請求確認のキーを取得してステータスリストに格納する
                StatusList.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("請求確認")).Key);

                //SQL文格納領域
                StringBuilder strbSQL = new StringBuilder();

                // Rows are grouped by completion month formatted as year/month, so each result row
                // is one month that has at least one matching construction.
                strbSQL.Append("SELECT DATE_FORMAT(ConstructionCompletionDate,'%Y/%m'), count(*) FROM CONSTRUCTIONBASEINFO");
                //担当者別フィルターを作成する
                strbSQL.Append(CreateListSQLFluctuation(false, ""));

                //Where節を作る
                strbSQL.Append(CreateListSQL(StatusList, false, ""));
                // BasePeriodYear chooses whether the selected number is compared with
                // CONSTRUCTIONPERIOD or with ConstructionYear; the condition starts with And, so
                // the text returned by CreateListSQL must already have opened a WHERE clause.
                if (CommonMotions.BasePeriodYear())
                {
                    strbSQL.AppendFormat(" And CONSTRUCTIONPERIOD = {0}", numUDCompletion.Value);
                }
                else
                {
                    strbSQL.AppendFormat(" And ConstructionYear = {0}", numUDCompletion.Value);
                }
                //group by
                strbSQL.Append(" GROUP BY DATE_FORMAT(ConstructionCompletionDate,'%Y/%m')");
                // Sorting puts the latest month first; only the row count is used below, so the
                // order does not change the result.
                strbSQL.Append(" Order By DATE_FORMAT(ConstructionCompletionDate,'%Y/%m') Desc");

                //テーブルのデータを取り出す
                ArrayList AryEmployee = new ArrayList();
                // A failed read is treated the same as no data and returns 0.
                if (!IOHandle.ExecuteReader(strbSQL.ToString(), ref AryEmployee, true))
                {
                    return 0;
                }
                //取得したデータ数を取得
                nMCount = AryEmployee.Count;
                // Counts of two or fewer are reduced by one: 2 months gives 1, 1 month gives 0,
                // and an empty result gives -1, while 3 or more months are returned unchanged.
                if (nMCount <= 2)
                {
                    nMCount--;
                }
                //テーブルのデータ数を返す
                return nMCount;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
            finally
            {
                IOHandle.close();
                // close runs on every path, including both early returns and the catch's return,
                // because return values are decided before finally runs.
                IOHandle = null;
            }
        }

        /// <summary>
        /// 年別のデータ数カウント用ＳＱＬ文取得
        /// </summary>
        /// <param name="strWhere">SQL文</param>
        private int GetPeriodCount(string strWhere)
        {
            //現場基本情報を操作するためのクラスのインスタンスを作成
            IOConstructionBaseInfo IOHandle = new IOConstructionBaseInfo();
            // strWhere is appended straight after the table name, so the caller must pass text
            // that begins with a space and its own WHERE condition.
            try
            {
                //SQL文格納領域
                StringBuilder strbSQL = new StringBuilder();

                // BasePeriodYear is read twice, once for the SELECT column and once for GROUP BY,
                // and both reads must agree for the grouped column to match the selected one.
                if (CommonMotions.BasePeriodYear())
                {
                    strbSQL.Append("SELECT ConstructionPeriod, Count(*) FROM CONSTRUCTIONBASEINFO");
                }
                else
                {
                    strbSQL.Append("SELECT ConstructionYear, Count(*) FROM CONSTRUCTIONBASEINFO");
                }
                strbSQL.Append(strWhere);
                if (CommonMotions.BasePeriodYear())
                {
                    strbSQL.Append(" GROUP BY ConstructionPeriod");
                }
                else
                {
                    strbSQL.Append(" GROUP BY ConstructionYear");
                }
                //テーブルのデータを取り出す
                ArrayList AryEmployee = new ArrayList();
                // The result is the number of distinct periods or years that have rows, not the
                // number of rows; for example, rows in two different years give 2.
                if (!IOHandle.ExecuteReader(strbSQL.ToString(), ref AryEmployee, true))
                {
                    return 0;
                }
                //テーブルのデータ数を返す
                return AryEmployee.Count;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
            finally
            {
                IOHandle.close();
                IOHandle = null;
            }
        }

        /// <summary>
        /// グリッド表示行ごとのソートの状態を設定
        /// </summary>
        /// <param name="ExeGrid">実行対象グリッド</param>
        private void GridSortExcute(DataGridViewEX ExeGrid)
        {
            try
            {
                // -1 in either field means no sort has been saved, or ClearGridSortStatus has
                // reset it, so the grid is left as loaded.
                if (m_SortColumns == -1 || m_SortModes == -1)
                {
                    // The stored column is an index, so it only points at the same column while
                    // the grid keeps its layout; an index out of range throws and is logged.
                    return;
                }
                //ソート条件
                DataGridViewColumn column = ExeGrid.Columns[m_SortColumns];
                //昇順または降順
                ListSortDirection direction = m_SortModes == 1 ? ListSortDirection.Ascending : ListSortDirection.Descending;
                //グリッドをソート
                ExeGrid.Sort(column, direction);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// グリッド表示行ごとのソートの状態を解除
        /// </summary>
        /// <param name="ClearGrid">実行対象グリッド</param>
        private void ClearGridSortStatus(DataGridViewEX ClearGrid)
        {
            //前回のソート状況取得
            DataGridViewColumn column = ClearGrid.SortedColumn;
            // SortedColumn is null when the grid was never sorted, so only an existing glyph is
            // cleared.
            if (column != null)
            {
                column.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            //前回のソート状態もクリア
            m_SortColumns = -1;
            // After this reset GridSortExcute does nothing until GetGridSortStatus saves a new
            // sort.
            m_SortModes = -1;
        }

        /// <summary>
        /// グリッド表示行ごとのソートの状態を取得
        /// </summary>
        /// <param name="GetGrid">実行対象グリッド</param>
        private void GetGridSortStatus(DataGridViewEX GetGrid)
        {
            //前回のソート状況取得
            if (GetGrid.SortedColumn != null)
            {
                // Nothing is stored when the grid is unsorted, so values from an earlier capture
                // stay in the fields.
                m_SortColumns = GetGrid.SortedColumn.Index;
                // The SortOrder enum value is kept as an int, so Ascending is stored as 1 and
                // Descending as 2, matching the test in GridSortExcute.
                m_SortModes = (int)GetGrid.SortOrder;
            }
        }

        /// <summary>
        /// 初期化　子画面情報
        /// </summary>
        private void InitSubFormHandleList()
        {
            try
            {
                // One slot is created per name in ProcessExecuteNo, so the array length follows
                // the number of names in that enum rather than its highest value.
                ClsExcute.SubFormHandleList = new PreserveSubFormHandle[Enum.GetNames(typeof(ClsExcute.ProcessExecuteNo)).Length];

                for (int i = 0; i < ClsExcute.SubFormHandleList.Length; i++)
                {
                    // Each slot gets a fresh object with ProcessNo 0 and no form, which marks it
                    // as empty; any handles kept in the old array are dropped without being
                    // closed.
                    ClsExcute.SubFormHandleList[i] = new PreserveSubFormHandle();
                    ClsExcute.SubFormHandleList[i].ProcessNo = 0;
                    ClsExcute.SubFormHandleList[i].SubFormHandle = null;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 表示対象全オブジェクトのセルサイズ情報取得
        /// </summary>
        private void SetInitObject()
        {
            try
            {
                // The form width and each grid's width are stored at startup, together with the
                // column widths below, as reference sizes for the grids.
                m_FormWidthSize = this.Width;                       //Form幅情報保存
                // Arrays are sized by the tab count, so slot i belongs to tab i, and tabs without
                // a grid keep a null entry and a width of 0.
                int nCntSize = tabMenu.TabCount;                    //全体数の取得
                m_Alldgv = new DataGridViewEX[nCntSize];            //Listviewオブジェクトの生成
                m_GridWidthSize = new int[nCntSize];                //表示幅情報保存
                Array.Clear(m_Alldgv, 0, m_Alldgv.Length);          //ArrayList初期化
                Array.Clear(m_GridWidthSize, 0, m_GridWidthSize.Length);

                int nUsingNumber = 0;
                for (int i = 0; i < nCntSize; i++)
                {
                    nUsingNumber = i + 1;
                    // Tab numbers are 1-based, so case 1 is slot 0; no grid is assigned to tab 9
                    // or to tabs past 13, so those slots stay null.
                    switch (nUsingNumber)
                    {
                        case 1:
                            m_GridWidthSize[i] = dgvBusinessMessage.Width;
                            m_Alldgv[i] = dgvBusinessMessage;
                            break;
                        case 2:
                            m_GridWidthSize[i] = dgvMessageBoard.Width;
                            m_Alldgv[i] = dgvMessageBoard;
                            break;
                        case 3:
                            m_GridWidthSize[i] = dgvApproval.Width;
                            m_Alldgv[i] = dgvApproval;
                            break;
                        case 4:
                            m_GridWidthSize[i] = dgvPersonApp.Width;
                            m_Alldgv[i] = dgvPersonApp;
                            break;
                        case 5:
                            m_GridWidthSize[i] = dgvSalesInProjects.Width;
                            m_Alldgv[i] = dgvSalesInProjects;
                            break;
                        case 6:
                            m_GridWidthSize[i] = dgvTenders.Width;
                            m_Alldgv[i] = dgvTenders;
                            break;
                        case 7:
                            m_GridWidthSize[i] = dgvBudgetUp.Width;
                            m_Alldgv[i] = dgvBudgetUp;
                            break;
                        case 8:
                            m_GridWidthSize[i] = dgvConstructionProjects.Width;
                            m_Alldgv[i] = dgvConstructionProjects;
                            break;
                        case 10:
                            m_GridWidthSize[i] = dgvNonOrders.Width;
                            m_Alldgv[i] = dgvNonOrders;
                            break;
                        case 11:
                            m_GridWidthSize[i] = dgvCompletionOfConstruction.Width;
                            m_Alldgv[i] = dgvCompletionOfConstruction;
                            break;
                        case 12:
                            m_GridWidthSize[i] = dgvActionSchedule.Width;
                            m_Alldgv[i] = dgvActionSchedule;
                            break;
                        case 13:
                            m_GridWidthSize[i] = dgvStaffAssignment.Width;
                            m_Alldgv[i] = dgvStaffAssignment;
                            break;
                    }
                }
                //最も列数が多いデータテーブルを探す
                int nSizeX = 0;

                // Finds the largest column count so one rectangular array can hold every grid's
                // widths; null slots are skipped, and if every slot is null the second dimension
                // is 0.
                foreach (DataGridViewEX dgv in m_Alldgv)
                {
                    if (dgv == null)
                    {
                        continue;
                    }
                    if (nSizeX < dgv.ColumnCount)
                    {
                        nSizeX = dgv.ColumnCount;
                    }
                }
                //格納用配列を必要な分を生成する
                m_CellSize = new int[nCntSize, nSizeX];
                //配列を初期化する
                for (int i = 0; i < m_CellSize.GetLength(0); i++)
                {
                    for (int j = 0; j < m_CellSize.GetLength(1); j++)
                    {
                        // -1 marks cells with no matching column; in that example the 2-column
                        // grid's row holds -1 from column 2 to 7.
                        m_CellSize[i, j] = -1;
                    }
                }
                //列情報格納
                for (int i = 0; i < nCntSize; i++)
                {
                    DataGridView dgv = m_Alldgv[i];
                    if (dgv != null)
                    {
                        for (int j = 0; j < dgv.ColumnCount; j++)
                        {
                            m_CellSize[i, j] = dgv.Columns[j].Width;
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
        /// 承認者として未承認のデータをチェックする。
        /// </summary>
        private void CheckApprovalData()
        {
            //入出力用クラスのハンドルを取得
            IOProcessApproval IOHandle = new IOProcessApproval();
            // bMsgFlg is read in finally, so the message box appears after the handle is closed on
            // both the early return and the normal end.
            bool bMsgFlg = false;
            try
            {
                //非受注のステータスキーを求める
                int nStatusKeyNoOth = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key;

                // SQL文格納用のメモリストリームを作成
                StringBuilder strbSQL = new StringBuilder();
                // The first query counts approval requests where step 1's status is anything other
                // than NotApproval and the login user is the approver configured for the
                // requester's department.
                strbSQL.Append("SELECT count(*) FROM");
                strbSQL.Append("  PROCESSAPPROVAL A");
                strbSQL.Append(", PERSONINCHARGEMASTER B");
                strbSQL.Append(", APPROVALMASTER C");
                // D names CONSTRUCTIONBASEINFO in the outer query; the subquery below reuses D for
                // PROCESSAPPROVAL, and that alias applies only inside the subquery.
                strbSQL.Append(", CONSTRUCTIONBASEINFO As D");
                //１番目の承認者が未承認なら対象にする。
                strbSQL.AppendFormat(" WHERE (A.SEQNO = 1 AND A.APPROVALSTATUS <> {0})", (int)CommonDefine.ApprovalStatus.NotApproval);
                //かつ自分以外の承認者の中に非承認者がいないか。
                strbSQL.Append(" AND NOT EXISTS (SELECT * FROM PROCESSAPPROVAL D");
                // The NOT EXISTS excludes requests where the login user, at a step other than 1,
                // already holds the NotApproval status.
                strbSQL.Append("                         WHERE D.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                strbSQL.Append("                         AND D.APPROVALCODE = A.APPROVALCODE");
                strbSQL.Append("                         AND D.ORDERNO = A.ORDERNO");
                strbSQL.Append("                         AND D.SEQNO <> 1");
                strbSQL.AppendFormat("                   AND D.PERSONCODE = {0}", CommonMotions.LoginUserData.PersonCode);
                strbSQL.AppendFormat("                   AND D.APPROVALSTATUS = {0})", (int)CommonDefine.ApprovalStatus.NotApproval);
                strbSQL.Append(" AND B.PERSONCODE = A.PERSONCODE");
                // The approver is found through the requester's department, so the same approval
                // code can have a different approver per department.
                strbSQL.Append(" AND (C.APPROVALCODE = A.APPROVALCODE AND C.DEPARTMENTCODE = B.DEPARTMENTCODE)");
                strbSQL.AppendFormat(" AND C.APPROVALPERSON = {0}", CommonMotions.LoginUserData.PersonCode);
                
                //追加　非受注の工事は判定に入れない
                strbSQL.Append(" And D.ConstructionCode= A.ConstructionCode");
                // Outside the subquery D is the construction table again, so constructions whose
                // status is the non-order status are left out of the count.
                strbSQL.AppendFormat(" And D.ConstructionStatusFlg <> {0}", nStatusKeyNoOth);

                //テーブルのデータを取り出す
                ArrayList AryEmployee = new ArrayList();
                // A failed read returns before any message is raised, and no tab is switched.
                if (!IOHandle.ExecuteReader(strbSQL.ToString(), ref AryEmployee, true))
                {
                    return;
                }
                //未承認者リストがあれば
                if (CommonMotions.cnvInt(((object[])AryEmployee[0])[0]) != 0)
                {
                    //タブメニューの承認未承認に移動する。
                    this.tabMenu.SelectedIndex = 2;
                    //メッセージを表示する。
                    bMsgFlg = true;
                    return;
                }
                // The builder is reused for the second query, which checks personal approval
                // requests instead of process approvals.
                strbSQL.Clear();

                #region SQL文
                strbSQL.Append("Select");
                strbSQL.Append(" A.ApprovalCode,");
                strbSQL.Append(" A.PersonCode,");
                strbSQL.Append(" A.SeqNo,");
                strbSQL.Append(" C.DepartmentCode,");
                strbSQL.Append(" C.DisplayOrder,");
                strbSQL.Append(" C.ApprovalPerson,");
                strbSQL.Append(" C.ApprovalAuthority,");
                strbSQL.Append(" D.PersonCode,");
                strbSQL.Append(" D.ApprovalCode,");
                strbSQL.Append(" D.OrderDate,");
                strbSQL.Append(" D.OrderNo,");
                strbSQL.Append(" D.SeqNo,");
                strbSQL.Append(" D.ApprovalStatus");
                strbSQL.Append(" From");
                strbSQL.Append(" PERSONAPPROVAL A ");
                strbSQL.Append(" LEFT JOIN PERSONINCHARGEMASTER B ON B.PersonCode = A.PersonCode");
                strbSQL.Append(" LEFT JOIN APPROVALMASTER C ON C.ApprovalCode = A.ApprovalCode");
                // C is limited to the departments the requester belonged to when the request was
                // made, using the person's department history in chgchargedep.
                strbSQL.Append(" AND C.DepartmentCode In");
                strbSQL.Append("(Select BX.DepartmentCode From personinchargemaster As AX");
                strbSQL.Append("                Inner Join chgchargedep As BX");
                strbSQL.Append("                      On BX.PersonCode = AX.PersonCode");
                strbSQL.Append("           Where AX.PersonCode = A.PersonCode");
                //期間を考慮しないといけない
                strbSQL.Append("           AND ((DATE(BX.STARTDATE) <= DATE (Concat((A.OrderDate * 10), 1)))");
                strbSQL.Append("           AND (DATE (Concat((A.OrderDate * 10), 1)) <= DATE(BX.CompDate)");
                // A department record whose CompDate equals the date of DateTime.MinValue also
                // passes the end bound, so such a record counts as current for any later order
                // date.
                strbSQL.AppendFormat("     OR DATE('{0}') = DATE(BX.CompDate))))", DateTime.MinValue.ToShortDateString());

                // D joins the requester's own rows for the same request at steps other than 1,
                // limited to the step whose approving person is C's approver.
                strbSQL.Append(" LEFT JOIN PERSONAPPROVAL D");
                strbSQL.Append(" ON D.PersonCode = A.PersonCode");
                strbSQL.Append(" And D.ApprovalCode = A.ApprovalCode");
                strbSQL.Append(" And D.OrderDate = A.OrderDate");
                strbSQL.Append(" And D.OrderNo = A.OrderNo");
                strbSQL.Append(" And D.SeqNo != 1");
                strbSQL.Append(" And D.PersonCodeApproval = C.ApprovalPerson");
                strbSQL.Append(" Where");
                // Like the first query, step 1 must hold a status other than NotApproval, and C's
                // approver must be the login user.
                strbSQL.AppendFormat(" (A.SEQNO = 1 AND A.ApprovalStatus != {0})", (int)CommonDefine.ApprovalStatus.NotApproval);
                strbSQL.AppendFormat("  And C.ApprovalPerson = {0}", CommonMotions.LoginUserData.PersonCode);
                #endregion
                //テーブルのデータを取り出す
                ArrayList AryEmployee2 = new ArrayList();
                // A failed read leaves bMsgFlg false, so no message appears.
                if (!IOHandle.ExecuteReader(strbSQL.ToString(), ref AryEmployee2, true))
                {
                    return;
                }

                // Column 12 is D.ApprovalStatus, the thirteenth selected field; any row whose
                // value is not NotApproval marks the personal approval tab.
                bool bMsgFlg2 = false;
                //未承認者リストがあれば
                foreach (object[] ObjectAry in AryEmployee2)
                {
                    //承認状態が承認依頼、差戻しなら対象にする。
                    if (CommonMotions.cnvInt(ObjectAry[12]) != (int)CommonDefine.ApprovalStatus.NotApproval)
                    {
                        bMsgFlg2 = true;
                    }
                }

                // Switches to tab index 3 and raises the message; with no matching row, neither
                // happens.
                if (bMsgFlg2)
                {
                    //タブメニューの承認未承認に移動する。
                    this.tabMenu.SelectedIndex = 3;
                    //メッセージを表示する。
                    bMsgFlg = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                IOHandle.close();
                IOHandle = null;
                // The message box is shown in finally so that it follows the tab switch made in
                // either branch.
                if (bMsgFlg)
                {
                    MessageBox.Show("未承認のデータがあります、確認してください。", "承認確認", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// 外注業者締め日チェック
        /// </summary>
        private void CheckSubContractorClosingDate()
        {
            //ＷＥＢＥＤＩ締め画面呼び出し
            ProcessManagement.Forms.DataEntry.FrmWebEDIClose frmWebEDIClose = new ProcessManagement.Forms.DataEntry.FrmWebEDIClose();

            //入出力用クラスのハンドルを取得
            IOClosingDateOfMonth IOHandle = new IOClosingDateOfMonth();
            // frmWebEDIClose is created before the checks and disposed in finally, so it is built
            // and released even when it is never shown.
            try
            {
                // Only the administrator code, or a user whose security rank equals the first
                // entry of SecurityRankList, goes on; everyone else returns at once.
                int nCheckKey = 0;
                //管理者でなければ
                if (CommonMotions.LoginUserData.PersonCode != CommonDefine.AdminCode
                    && CommonMotions.LoginUserSecurity.SecRank != CommonDefine.SecurityRankList[nCheckKey].Key)
                {
                    //何も表示しない
                    return;
                }

                //前月の年月を計算
                int intValue = CommonMotions.cnvInt(DateTime.Today.AddMonths(-1).ToString("yyyyMM"));

                //データリストを初期化
                List<ClosingDateOfMonth> DataList = new List<ClosingDateOfMonth>();

                // SQL文格納用のメモリストリームを作成
                StringBuilder strbSQL = new StringBuilder();
                //主キー情報でSELECT文構築
                strbSQL.Append(IOHandle.CreatePrimarykeyString(intValue, -1));
                //編集処理を実行
                IOHandle.SelectAction(strbSQL.ToString(), ref DataList, true);

                //ミリ秒単位の比較は年月単位まで不要なので年月日単位で比較
                bool bDispFlg = false;
                //もし配列が０でなければ
                if (DataList.Count > 0)
                {
                    // A record whose start date or completion date is still the minimum date
                    // counts as not closed; either one is enough to show the dialog.
                    foreach (ClosingDateOfMonth itemData in DataList)
                    {
                        //例外判定するために最小値で比較
                        if (itemData.StartDate.Date == DateTime.MinValue.Date)
                        {
                            //フラグを立てる
                            bDispFlg = true;
                        }

                        //例外判定するために最小値で比較
                        if (itemData.CompDate.Date == DateTime.MinValue.Date)
                        {
                            //フラグを立てる
                            bDispFlg = true;
                        }
                    }
                }
                else
                {
                    //無条件にフラグを立てる
                    bDispFlg = true;
                }

                //もし表示フラグが立っていなければ
                if (!bDispFlg)
                {
                    //帰る
                    return;
                }

                //対象年月を設定する
                frmWebEDIClose.EntryYMDate = intValue;
                //ＷＥＢＥＤＩ締めポップフォームを表示
                frmWebEDIClose.ShowDialog();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                IOHandle.close();
                IOHandle = null;
                frmWebEDIClose.Dispose();
                frmWebEDIClose = null;
                // A forced garbage collection runs after each check, whether or not the dialog was
                // shown.
                GC.Collect();
            }
        }

        /// <summary>
        /// 車両情報選択ポップ
        /// </summary>
        private bool VehicleCodeSelector(ref int VehicleCode)
        {
            //車両情報選択ポップフォーム呼び出し
            ProcessManagement.Forms.SubForms.FrmVehicleSelector frmVehicleSelector = new ProcessManagement.Forms.SubForms.FrmVehicleSelector();
            // The selector is modal, and VehicleCode is only written when the user did not cancel,
            // so on false the caller's variable keeps its old value.
            try
            {
                //車両情報選択ポップフォームを表示
                frmVehicleSelector.ShowDialog();
                // EndButton is checked for Cancel only, so any other result is treated as a
                // confirmed choice.
                if (frmVehicleSelector.EndButton == DialogResult.Cancel)
                {
                    return false;
                }

                VehicleCode = frmVehicleSelector.VehicleCode;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // An exception is reported the same way as a cancel.
                return false;
            }
            finally
            {
                frmVehicleSelector.Dispose();
                // Disposed on every path, after the selected code has been copied into
                // VehicleCode.
                frmVehicleSelector = null;
            }
        }

        /// <summary>
        /// 新規決裁に紐づく担当者が承認者になれるかチェック
        /// </summary>
        /// <param name="CurRow">仮登録の１行</param>
        private bool CheckPetAppPerson(DataGridViewRow CurRow)
        {
            //入出力用クラスのハンドルを取得
            IOMPersonInCharge IOHandle = new IOMPersonInCharge();
            // Cell 2 holds the approval code and cell 0 the person code of the pending row; values
            // that cnvInt cannot read become whatever it returns.
            try
            {
                int nApprovalCode = CommonMotions.cnvInt(CurRow.Cells[2].Value);
                int nPersonCode = CommonMotions.cnvInt(CurRow.Cells[0].Value);
                //自分がなるなら
                if (nPersonCode == CommonMotions.LoginUserData.PersonCode)
                {
                    // A row that belongs to the login user passes without a database query.
                    return true;
                }
                StringBuilder strbSQL = new StringBuilder();
                strbSQL.Append("Select");
                strbSQL.Append(" A.PersonCode,");
                strbSQL.Append(" A.PersonName,");
                strbSQL.Append(" A.DepartmentCode,");
                strbSQL.Append(" B.ApprovalCode,");
                strbSQL.Append(" B.SeqNo,");
                strbSQL.Append(" B.ApprovalPerson");
                strbSQL.Append(" From personinchargemaster as A, approvalmaster as B");
                // Pairs the person's own department with the approval settings for that code, so
                // only approvers configured for that department are checked.
                strbSQL.AppendFormat(" Where A.PersonCode = {0}", nPersonCode);
                strbSQL.AppendFormat(" And B.ApprovalCode = {0}", nApprovalCode);
                strbSQL.Append(" AND B.DepartmentCode = A.DepartmentCode");
                ArrayList AryEmployee = new ArrayList();
                if (!IOHandle.ExecuteReader(strbSQL.ToString(), ref AryEmployee, true))
                {
                    // A failed read and an empty result both give false, so the person is rejected
                    // when nothing is configured.
                    return false;
                }
                //テーブルのデータ数がゼロなら抜ける
                if (AryEmployee.Count == 0)
                {
                    return false;
                }
                bool bRes = false;
                //最初の管理者が自分なら
                foreach (object[] Odata in AryEmployee)
                {
                    // Column 5 is B.ApprovalPerson; the check passes if the login user is the
                    // approver on any returned row, not only the first.
                    if (CommonMotions.LoginUserData.PersonCode == CommonMotions.cnvInt(Odata[5]))
                    {
                        bRes = true;
                        break;
                    }
                }
                return bRes;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                IOHandle.close();
                IOHandle = null;
            }

        }
        /// <summary>
        /// 派生元に合わせてタブコントロールを表示非表示設定する。
        /// </summary>
        private void InitTabDispControl()
        {
            try
            {
                //派生元種類別の処理
                switch ((int)ProductDefine.ProductType)
                {
                    // The product type picks which tab pages to hide; any value other than 0 to 4
                    // hides nothing, and indexes 2 and 3 share one branch.
                    case 0:
                        //BI分析非表示
                        m_tabManager.PageArray[17].Visible = false;
                        // PageArray indexes stand for fixed tab positions, so adding or reordering
                        // tabs means updating these numbers.
                        m_tabManager.PageArray[18].Visible = false;
                        break;
                    case 1:
                        //日報非表示
                        m_tabManager.PageArray[2].Visible = false;
                        m_tabManager.PageArray[3].Visible = false;
                        //Web納品書取込非表示
                        m_tabManager.PageArray[5].Visible = false;
                        //WebEDI連携品番リスト非表示
                        m_tabManager.PageArray[6].Visible = false;
                        //車両日報非表示
                        m_tabManager.PageArray[11].Visible = false;
                        //現場日報承認，現場日報承認状況非表示
                        m_tabManager.PageArray[13].Visible = false;
                        m_tabManager.PageArray[14].Visible = false;
                        //現場経費承認状況非表示
                        m_tabManager.PageArray[15].Visible = false;
                        //単価調整非表示
                        m_tabManager.PageArray[16].Visible = false;
                        //BI分析非表示
                        m_tabManager.PageArray[18].Visible = false;
                        m_tabManager.PageArray[19].Visible = false;

                        //グリッドのタイトルを検針用に合わせる。
                        SetType1GridHeader();
                        break;
                    case 2:
                    case 3:
                        //日報非表示
                        m_tabManager.PageArray[3].Visible = false;
                        //Web納品書取込非表示
                        m_tabManager.PageArray[5].Visible = false;
                        //WebEDI連携品番リスト非表示
                        m_tabManager.PageArray[6].Visible = false;
                        //車両日報非表示
                        m_tabManager.PageArray[11].Visible = false;
                        //現場日報承認非表示
                        m_tabManager.PageArray[13].Visible = false;
                        //現場経費承認状況非表示
                        m_tabManager.PageArray[15].Visible = false;
                        //単価調整非表示
                        m_tabManager.PageArray[16].Visible = false;
                        //BI分析非表示
                        m_tabManager.PageArray[17].Visible = false;
                        m_tabManager.PageArray[19].Visible = false;
                        break;
                    case 4:
                        //現場日報承認非表示
                        m_tabManager.PageArray[13].Visible = false;
                        //現場経費承認状況非表示
                        m_tabManager.PageArray[16].Visible = false;
                        //単価調整非表示
                        m_tabManager.PageArray[17].Visible = false;
                        //BI分析非表示
                        m_tabManager.PageArray[18].Visible = false;
                        m_tabManager.PageArray[19].Visible = false;
                        break;
                }
                // Visibility is only set on PageArray above; this call applies it to the tab
                // control, so it must run after the switch.
                m_tabManager.ChangeTabPageVisible();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 検針用のグリッドのタイトルを設定
        /// </summary>
        private void SetType1GridHeader()
        {
            try
            {
                // Column index 6 must exist in all three grids; if one is shorter, the throw skips
                // the remaining renames and is logged.
                dgvSalesInProjects.Columns[6].HeaderText = "確認状況";
                dgvConstructionProjects.Columns[6].HeaderText= "確認状況";
                dgvFluctuationProjects.Columns[6].HeaderText= "確認状況";
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 参照ボタン不可視＆プログレスバーＯＮ
        /// </summary>
        /// <param name="bDisp">表示状態</param>
        private void DisplayControlProgressBar(bool bDisp)
        {
            try
            {
                // The bar is reset to 0 whether it is being shown or hidden, so each run starts
                // from empty.
                MainProgressBar.Visible = bDisp;
                //最小値の初期化
                this.MainProgressBar.Minimum = 0;
                //現在値の初期化
                this.MainProgressBar.Value = 0;

                if (bDisp)
                {
                    // While the bar shows, End, LogOut, DataCopy, ReLoad and ConstrSearch are
                    // hidden so they cannot be pressed mid-run.
                    btnEnd.Visible = false;
                    btnLogOut.Visible = false;
                    btnDataCopy.Visible = false;
                    btnReLoadData.Visible = false;
                    btnConstrSearch.Visible = false;
                }
                else
                {
                    btnEnd.Visible = true;
                    btnLogOut.Visible = true;
                    // End and LogOut always come back, while the other three return to the states
                    // saved in m_bDispFlag entries 0 to 2.
                    btnDataCopy.Visible = m_bDispFlag[0];
                    btnReLoadData.Visible = m_bDispFlag[1];
                    btnConstrSearch.Visible = m_bDispFlag[2];
                }
                // Update repaints at once, so the change shows even while the calling code keeps
                // the UI thread busy.
                this.Update();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
    }
}
