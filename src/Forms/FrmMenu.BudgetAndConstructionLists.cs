/*
 * Fills two menu grids, the estimated-project list and the ordered-site list, each from one SQL
 * query built on CONSTRUCTIONBASEINFO with person, approval and period-avoidance joins plus up to
 * six detail rows per project. Each display method builds its SELECT with a fixed block of leading
 * columns, then A.* and Btbl.*, and reads them by position; the member counts of DBColumn1 and
 * DBColumn2 give the width of that leading block. The status filters come from
 * CreateBudgetUpProjectsSQL and CreateConstructionProjectsSQL. Result rows are collapsed to one
 * grid line per construction code, with a blank line wherever the year or period changes. Both
 * display methods share m_bDispFlag, the progress bar and a department combo filter, and their
 * finally blocks pad, sort and resume the grid even when nothing is loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms
{
    public partial class FrmMenu : Form
    {
        #region イベント

        /// <summary>
        /// 見積済案件一覧の表示設定
        /// </summary> 
        private void DispBudgetUpProjects()
        {
            // The reader is closed in finally, so it is released whether the query succeeds,
            // returns nothing or throws.
            var cbiDB = new IOConstructionBaseInfo();
            var dgv = dgvBudgetUp;

            try
            {
                // 年度または期の列見出しを設定
                dgv.Columns[(int)GridLineNo1.YearOrPeriod].HeaderText = GridTitleString[CommonMotions.SystemMasterData.ConstructionNoBase];

                // 非表示させてから表示処理をする
                dgv.SuspendLayout();

                // グリッド一覧の再検索時
                dgv.Rows.Clear();

                System.GC.Collect();

                // The SELECT puts twelve fixed columns first: 0 code, 1 year or period, 2 detail
                // number, 3 detail text, 4 status flag, 5 estimate deadline, 6 sales person, 7
                // construction person, 8 start, 9 end, 10 approval code, 11 approval status. The
                // loop reads them by these positions, so adding a column here shifts every later
                // index.
                var sbSql = new StringBuilder();

                // SQL文を作成
                sbSql.Append("SELECT A.ConstructionCode");

                // CommonMotions.BasePeriodYear() picks period or year here, and the same test
                // picks the ORDER BY column below, so the two must stay in step.
                if (CommonMotions.BasePeriodYear())
                {
                    sbSql.Append(", A.ConstructionPeriod");
                }
                else
                {
                    sbSql.Append(", A.ConstructionYear");
                }

                sbSql.Append(", B.DETAILNO, B.DETAILSTRING, A.ConstructionStatusFlg,");
                sbSql.Append(" A.EstimatesSubmitDeadline, C.PERSONNAME, D.PERSONNAME, A.STARTDATE, A.ENDDATE, G.APPROVALCODE, IFNULL(G.APPROVALSTATUS, -1), A.*, Btbl.*");

                sbSql.Append(" FROM CONSTRUCTIONBASEINFO A");

                // With an active search, DispSearchDataSQL adds its clauses straight after the
                // FROM table and before the joins; its condition part is appended later by
                // DispSearchDataSQLWhere.
                if (m_bConstrSearchFlg)
                {
                    DispSearchDataSQL(ref sbSql);
                }

                sbSql.Append(" LEFT JOIN  PERSONINCHARGEMASTER D  ON D.PERSONCODE = A.CONSTRUCTIONPERSONCODE");
                // The subquery keeps one row per code, sequence and approval status with the
                // highest approval code, and only sequence 1 is joined; several statuses at
                // sequence 1 would give several result rows, which the per-code collapse in the
                // loop reduces to the first.
                sbSql.Append(" LEFT JOIN (SELECT SG.CONSTRUCTIONCODE, SG.SEQNO, SG.APPROVALSTATUS, MAX(SG.APPROVALCODE) APPROVALCODE");
                sbSql.Append(" FROM PROCESSAPPROVAL SG GROUP BY SG.CONSTRUCTIONCODE, SG.SEQNO, SG.APPROVALSTATUS) G");
                sbSql.Append(" ON A.ConstructionCode = G.CONSTRUCTIONCODE AND G.SEQNO = 1");

                //選択期間あふれ除外対応 
                sbSql.Append(" Left Join PeriodAvoidance As Btbl");
                // Period-avoidance rows must match both code and status flag, so the Btbl columns
                // are null when the project's current status has no entry.
                sbSql.Append(" On Btbl.ConstructionCode = A.ConstructionCode");
                sbSql.Append(" And Btbl.ConstructionStatusFlg = A.ConstructionStatusFlg");

                // B and C are comma-joined after the LEFT JOINs; their join conditions come as AND
                // terms after the status filter.
                sbSql.Append(", CONSTRUCTIONBASEINFODETAIL B , PERSONINCHARGEMASTER C");

                // Every condition appended after this starts with AND, so this fragment has to
                // open the WHERE clause.
                sbSql.Append(CreateBudgetUpProjectsSQL("A."));

                // Only detail numbers up to 6 are fetched, so each project brings at most six rows
                // per joined combination, from which getDetailStrings takes the detail texts.
                sbSql.AppendFormat(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE AND B.DETAILNO <= {0}", 6);
                // C is an inner join, so a project whose sales person code has no match in
                // PERSONINCHARGEMASTER is not listed, unlike the left-joined construction person.
                sbSql.Append(" AND C.PERSONCODE = A.SALESPERSONCODE");

                if (m_bConstrSearchFlg)
                    DispSearchDataSQLWhere(ref sbSql);
                
                //入力部署が選択されていれば 
                if (comboBox3.Items.Count > 0)
                {
                    // A selected value of 0 or less adds no filter, so every department is listed.
                    var depCode = CommonMotions.cnvInt(comboBox3.SelectedValue);

                    if (depCode > 0)
                        sbSql.AppendFormat(" AND A.SalesDepCode = {0}", depCode);
                }

                // 今年度順に表示
                if (CommonMotions.BasePeriodYear())
                {
                    sbSql.Append(" Order By A.ConstructionPeriod Desc");
                }
                else
                {
                    sbSql.Append(" Order By A.ConstructionYear Desc");
                }

                // Sorting by code right after the year or period keeps all rows of one project
                // adjacent, which the collapse in the loop depends on; detail number ascending
                // comes last within each run.
                sbSql.Append(", A.ConstructionCode Desc, A.ConstructionStatusFlg Asc, B.DETAILNO ASC");

                var dbInfoArray = new ArrayList();

                // フラグをクリアする.
                Array.Clear(m_bDispFlag, 0, m_bDispFlag.Length);

                // ユーザ権限の設定.
                m_bDispFlag[(int)DispButtonDef.btnCopyFlg] = true;
                // Together with the copy flag just above, reload and search are the only flags
                // left true after the clear.
                m_bDispFlag[(int)DispButtonDef.btnReloadFlg] = true;
                m_bDispFlag[(int)DispButtonDef.btnSearchFlg] = true;

                // プログレスバーを表示.
                DisplayControlProgressBar(true);

                // データベースから取得
                if (!cbiDB.ExecuteReader(sbSql.ToString(), ref dbInfoArray, true))
                    return;
                // Both early returns still run the finally block, which pads the grid, closes the
                // reader and hides the progress bar.
                if (dbInfoArray.Count == 0)
                    return;

                // グリッドに表示する前に表示するデータの件数を設定する
                MainProgressBar.Maximum = dbInfoArray.Count;

                #region 部署情報取得

                //部署情報ボックスに値が入っていなければ、
                if (comboBox3.Items.Count < 1)
                {
                    // 取得結果から部署コードを取得
                    int columns = Enum.GetNames(typeof(DBColumn1)).Length + 18;
                    // The department column index is DBColumn1's member count plus 18, i.e. 18
                    // places into the A.* block. The combo is filled only while it is empty, which
                    // on first load means from the unfiltered query.
                    var listDepCode = new List<int>();
                    CreateDepCodeArray(dbInfoArray, columns, ref listDepCode);

                    // 部署情報を設定
                    comboBox3.TextChanged -= new EventHandler(comboBox3_TextChanged);
                    // The TextChanged handler is detached while items are set, so filling the
                    // combo does not trigger comboBox3_TextChanged, and is attached again
                    // afterwards.
                    SetcmbDepartment(comboBox3, listDepCode);
                    comboBox3.TextChanged += new EventHandler(comboBox3_TextChanged);
                }
                #endregion

                // prec numbers the projects shown and drives the progress bar; as it counts
                // projects rather than result rows, it never exceeds Maximum, which is the row
                // count.
                int prec = 1;
                var listStrings = new List<string>();
                // 先頭行の年度または期
                int nCode = CommonMotions.cnvInt(((object[])dbInfoArray[0])[1]);
                int nRow = 0;
                // A.* begins right after the fixed columns, so its offset is DBColumn1's member
                // count; Btbl.* follows A.*, and nAvoidColumn is one past the start of that block.
                int nStartColumn = Enum.GetNames(typeof(DBColumn1)).Length;
                int nCount = 0;
                ConstructionBaseInfo ConInfo = new ConstructionBaseInfo();
                PeriodAvoidance WrkPar = new PeriodAvoidance();
                int maxBaseColumns = Enum.GetNames(typeof(ProcessManagement.DB.IOAccess.IOConstructionBaseInfo.TableColumn)).Length;
                object[] datatable = new object[maxBaseColumns];
                int nAvoidColumn = nStartColumn + maxBaseColumns + 1;

                foreach (object[] row in dbInfoArray)
                {
                    int nDBCode = CommonMotions.cnvInt(row[0]);
                    int Segment = CommonMotions.cnvInt(row[1]);
                    int state = CommonMotions.cnvInt(row[4]);
                    DateTime deadlineDate = CommonMotions.cnvDate(row[5]);

                    string salesPerson = CommonMotions.cnvString(row[6]);
                    string constrPerson = CommonMotions.cnvString(row[7]);
                    // An empty construction person name is shown as
                    // CommonDefine.s_UndecidedString.
                    if (constrPerson.Length == 0)
                    {
                        constrPerson = CommonDefine.s_UndecidedString;
                    }
                    DateTime startDate = CommonMotions.cnvDate(row[8]);
                    DateTime endDate = CommonMotions.cnvDate(row[9]);

                    int codeCol = CommonMotions.cnvInt(row[10]);
                    string status = string.Empty;

                    // Approval code 0 leaves the status text empty; any other code is looked up in
                    // ClsExcute.AppovalList.
                    if (codeCol != 0)
                    {
                        status = ClsExcute.AppovalList[codeCol];
                    }

                    int vApprovalStatus = CommonMotions.cnvInt(row[11]);

                    // 連続する施工番号は最初の行のみ
                    if (nDBCode != nCount)
                    {
                        // Only the first row of each run of equal codes builds a grid line; the
                        // others are the same project's remaining detail rows. nCount starts at 0
                        // and then holds the last code shown.
                        getDetailStrings(nDBCode, dbInfoArray, ref listStrings);

                        nCount = nDBCode;
                        // A change of year or period adds an empty separator line first: periods
                        // 12, 12, 11 give two project lines, a blank line, then the period 11
                        // line.
                        if (nCode != Segment)
                        {
                            nCode = Segment;
                            dgv.Rows.Add();
                            nRow++;
                        }

                        // The buffer is cleared before copying so nothing from the previous
                        // project survives, then filled with the A.* columns in table order for
                        // Reader2Struct.
                        Array.Clear(datatable, 0, datatable.Length);
                        for (int i = 0; i < maxBaseColumns; i++)
                        {
                            datatable[i] = row[i + nStartColumn];
                        }

                        cbiDB.Reader2Struct(datatable, ref ConInfo);

                        //行ごとに処理
                        int rowIndex = dgv.Rows.Add(1);
                        DataGridViewRow pRow = dgv.Rows[rowIndex];

                        // 施工番号
                        pRow.Cells[0].Value = nDBCode;
                        // No
                        pRow.Cells[(int)GridLineNo1.LineNo].Value = prec;
                        // 年度または期
                        pRow.Cells[(int)GridLineNo1.YearOrPeriod].Value = Segment;
                        // 場所
                        pRow.Cells[(int)GridLineNo1.Place].Value = listStrings[0];
                        // 工程
                        pRow.Cells[(int)GridLineNo1.ProgressRate].Value = SetProgressRate(ConInfo.ExpectedOrder);
                        // 状況
                        pRow.Cells[(int)GridLineNo1.Status].Value = CommonDefine.ProjectsStatus[state];
                        // 承認状態
                        pRow.Cells[(int)GridLineNo1.ApprovalStatus].Value = status;
                        // 見積提出期限
                        pRow.Cells[(int)GridLineNo1.Detail1].Value = CommonMotions.cnvDateToUndecidedString(deadlineDate);
                        // 営業担当者
                        pRow.Cells[(int)GridLineNo1.Detail2].Value = salesPerson;
                        // 工事担当者
                        pRow.Cells[(int)GridLineNo1.SubmittedDate].Value = constrPerson;
                        // 開始日
                        pRow.Cells[(int)GridLineNo1.CompletionDate].Value = CommonMotions.cnvDateToUndecidedString(startDate);
                        // 終了日
                        pRow.Cells[(int)GridLineNo1.ExcelPath].Value = CommonMotions.cnvDateToUndecidedString(endDate);
                        // 詳細文字列
                        pRow.Cells[(int)GridLineNo1.EffortsSign].Value = listStrings[1] + listStrings[2] + listStrings[3];
                        // Entries 1 to 3 of listStrings are joined into one cell and entry 4 fills
                        // the next, so getDetailStrings must leave at least five entries.
                        pRow.Cells[(int)GridLineNo1.SalesMan].Value = listStrings[4];

                        // Period-avoidance values come from the Btbl block at nAvoidColumn and go
                        // with the project data to DispErrorSubmittedDateRow for this line.
                        WrkPar.ConstructionCode = CommonMotions.cnvInt(row[nAvoidColumn]);
                        WrkPar.ConstructionStatusFlg = CommonMotions.cnvInt(row[nAvoidColumn + 1]);
                        WrkPar.FieldNo = CommonMotions.cnvInt(row[nAvoidColumn + 1]);
                        DataGridViewRow pRow3 = dgv.Rows[rowIndex];
                        DispErrorSubmittedDateRow(dgv, pRow3, ConInfo, WrkPar);
                        nRow++;

                        DataGridViewCell pColumn = dgv.Rows[rowIndex].Cells[(int)GridLineNo1.ApprovalStatus];
                        // This list passes true as the last argument to SetCellApprovalColor;
                        // SetConstructionProjectsGrid passes false.
                        SetCellApprovalColor(pColumn, codeCol, vApprovalStatus, true);
                        SetProgressRateColor(pRow, ConInfo.ExpectedOrder);

                        // プログレスバーに進捗度表示
                        MainProgressBar.Value = prec;
                        MainProgressBar.Update();                        
                        prec++;
                    }
                }

                // Auto-sizing of columns and rows and header height resizing are switched off once
                // the rows are in place.
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

                // プログレスバーに最大値を表示
                MainProgressBar.Value = MainProgressBar.Maximum;
                // プログレスバーの更新
                MainProgressBar.Update();
            }
            catch (Exception ex)
            {
                // システムエラーメッセージ
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Blank rows are appended until the grid holds s_MaxInitLineCount rows; if that
                // minimum were 30 and 7 rows were loaded, 23 are added. A larger grid is left as
                // is.
                if (CommonDefine.s_MaxInitLineCount > dgv.RowCount)
                    dgv.RowCount += CommonDefine.s_MaxInitLineCount - dgv.RowCount;

                foreach (DataGridViewColumn pHeader in dgv.Columns)
                    pHeader.SortMode = DataGridViewColumnSortMode.Automatic;

                // Columns are made sortable before GridSortExcute, which runs on every exit path,
                // including an empty or failed load.
                GridSortExcute(dgv);

                // データベース接続を終了
                cbiDB.close();
                cbiDB = null;

                // グリッドの表示を再開させる
                dgv.ResumeLayout();

                // プログレスバー非表示の処理.
                DisplayControlProgressBar(false);
                // CurrentCell is cleared last so no cell shows as selected after the reload.
                dgv.CurrentCell = null;
            } // of try
        }

        #endregion

        /// <summary>
        /// 最終見積済み検索ＳＱＬを作成
        /// </summary>
        /// <returns>SQL文</returns>
        private string CreateBudgetUpProjectsSQL(string strArias = "")
        {
            // Returns the status part of the WHERE clause: the fluctuation fragment followed by
            // the list fragment; strArias ("A." from DispBudgetUpProjects) is handed to both
            // builders.
            string strSQL = string.Empty;

            try
            {
                // Ⅰ.ステータスが見積済
                List<int> l = new List<int>();
                // The list holds the single status GetBudget, and CreateListSQL gets true as its
                // second argument here, whereas CreateConstructionProjectsSQL passes false.
                l.Add((int)ConstructionBaseInfo.EstimateTypeDef.GetBudget);

                // 最終見積済み検索ＳＱＬを作成.
                strSQL += CreateListSQLFluctuation(false, strArias);
                strSQL += CreateListSQL(l, true, strArias);

                return strSQL;
            }
            catch (Exception ex)
            {
                // システムエラーメッセージ
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", ex.Message, strSQL);
                // Any exception is logged and yields an empty string.
                return string.Empty;
            }
        }

        #region イベント

        /// <summary>
        /// 受注済現場一覧の表示設定
        /// </summary> 
        private void DispConstructionProjects()
        {
            // The reader is closed in finally on every exit path.
            var cbiDB = new IOConstructionBaseInfo();
            var imDB = new IOMDepartment();
            var dgv = dgvConstructionProjects;

            try
            {
                // 年度または期の列見出しを設定
                dgv.Columns[(int)GridLineNo2.YearOrPeriod].HeaderText = GridTitleString[CommonMotions.SystemMasterData.ConstructionNoBase];

                // 非表示させてから表示処理をする.
                dgv.SuspendLayout();

                //グリッドを空にする
                dgv.Rows.Clear();
                System.GC.Collect();

                // Fixed columns here are 0 code, 1 year or period, 2 detail number, 3 detail text,
                // 4 status flag, 5 deadline, 6 sales, 7 construction, 8 sub person, 9 instructor,
                // 10 department code, 11 approval code, 12 approval status;
                // SetConstructionProjectsGrid reads these positions and takes DBColumn2's member
                // count as the start of A.*.
                StringBuilder sbSql = new StringBuilder();

                // SQL文を作成
                sbSql.Append("SELECT A.ConstructionCode");
                if (CommonMotions.BasePeriodYear())
                {
                    sbSql.Append(", A.ConstructionPeriod");
                }
                else
                {
                    sbSql.Append(", A.ConstructionYear");
                }
                // 詳細情報
                sbSql.Append(", B.DETAILNO");
                sbSql.Append(", B.DETAILSTRING");
                sbSql.Append(", A.ConstructionStatusFlg");
                sbSql.Append(", A.EstimatesSubmitDeadline");
                sbSql.Append(", C.PERSONNAME");

                // JOINにより担当者名を取得
                sbSql.Append(", D.PERSONNAME");
                sbSql.Append(", E.PERSONNAME");
                sbSql.Append(", F.PERSONNAME");

                // 部署コード
                sbSql.Append(", D.DepartmentCode");
                // 承認状態
                sbSql.Append(", G.APPROVALCODE");
                sbSql.Append(", IFNULL(G.APPROVALSTATUS, -1)");

                // その他カラム
                sbSql.Append(", A.*");

                // 期間あふれ除外情報
                sbSql.Append(", Btbl.*");

                sbSql.Append(" FROM CONSTRUCTIONBASEINFO AS A");

                if (m_bConstrSearchFlg)
                {
                    DispSearchDataSQL(ref sbSql);
                }

                sbSql.Append(" LEFT JOIN PERSONINCHARGEMASTER AS D ON D.PERSONCODE = A.CONSTRUCTIONPERSONCODE");
                sbSql.Append(" LEFT JOIN PERSONINCHARGEMASTER AS E ON E.PERSONCODE = A.CONSTRSUBPERSONCODE");
                // D, E and F are left joins, so a missing construction person, sub person or
                // instructor does not drop the project.
                sbSql.Append(" LEFT JOIN PERSONINCHARGEMASTER AS F ON F.PERSONCODE = A.CONSTRUCTIONINSTRUCTOR");
                sbSql.Append(" LEFT JOIN (");
                sbSql.Append(" SELECT SG.CONSTRUCTIONCODE, SG.SEQNO, SG.APPROVALSTATUS, MAX(SG.APPROVALCODE) APPROVALCODE");
                sbSql.Append("      FROM PROCESSAPPROVAL SG GROUP BY SG.CONSTRUCTIONCODE, SG.SEQNO, SG.APPROVALSTATUS) AS G");
                sbSql.Append(" ON A.ConstructionCode = G.CONSTRUCTIONCODE AND G.SEQNO = 1");

                //選択期間あふれ除外対応 
                sbSql.Append(" Left Join PeriodAvoidance As Btbl");
                sbSql.Append("    On Btbl.ConstructionCode = A.ConstructionCode");
                sbSql.Append("    And Btbl.ConstructionStatusFlg = A.ConstructionStatusFlg");

                // Only the sales person table C is an inner join, so a project without a matching
                // sales person is not listed.
                sbSql.Append(", CONSTRUCTIONBASEINFODETAIL AS B, PERSONINCHARGEMASTER AS C");

                // The status fragment must open the WHERE clause; with true,
                // CreateConstructionProjectsSQL also prepends the fluctuation fragment.
                sbSql.Append(CreateConstructionProjectsSQL("A.", true));

                sbSql.Append(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                sbSql.AppendFormat(" AND B.DETAILNO <= {0}", 6);
                sbSql.Append(" AND C.PERSONCODE = A.SALESPERSONCODE");

                if (m_bConstrSearchFlg)
                    DispSearchDataSQLWhere(ref sbSql);

                //入力部署が選択されていれば 
                if (comboBox4.Items.Count > 0)
                {
                    // This list filters on the construction department (ConstrDepCode), the
                    // estimated list on SalesDepCode; a value of 0 or less adds no filter.
                    var depCode = CommonMotions.cnvInt(comboBox4.SelectedValue);

                    if (depCode > 0)
                        sbSql.AppendFormat(" AND A.ConstrDepCode = {0}", depCode);
                }

                // 今年度順に表示
                if (CommonMotions.BasePeriodYear())
                {
                    sbSql.Append(" Order By A.ConstructionPeriod Desc");
                }
                else
                {
                    sbSql.Append(" Order By A.ConstructionYear Desc");
                }

                // Within a year or period, rows go by status, then newest order date, then code; a
                // project's rows stay adjacent because they share status and order date.
                sbSql.Append(", A.ConstructionStatusFlg Asc, A.ORDERDATE DESC, A.ConstructionCode Asc, B.DETAILNO ASC");

                // 取得結果格納用
                ArrayList dbInfoArray = new ArrayList();

                // フラグをクリアする.
                Array.Clear(m_bDispFlag, 0, m_bDispFlag.Length);

                // ユーザ権限の設定.
                m_bDispFlag[(int)DispButtonDef.btnCopyFlg] = true;
                // Copy, reload and search are the only flags enabled after the clear, the same set
                // as the estimated list.
                m_bDispFlag[(int)DispButtonDef.btnReloadFlg] = true;
                m_bDispFlag[(int)DispButtonDef.btnSearchFlg] = true;

                // プログレスバーを表示.
                DisplayControlProgressBar(true);

                // データベースから取得
                if (!cbiDB.ExecuteReader(sbSql.ToString(), ref dbInfoArray, true))
                {
                    // The period label and up-down control are hidden when the load fails or
                    // returns nothing, and shown only when rows exist.
                    lblPeriod.Visible = false;
                    numUDConstPro.Visible = false;
                    return;
                }
                if (dbInfoArray.Count == 0)
                {
                    lblPeriod.Visible = false;
                    numUDConstPro.Visible = false;
                    return;
                }

                lblPeriod.Visible = true;
                numUDConstPro.Visible = true;

                // グリッドに表示する前に表示するデータの件数を設定する
                MainProgressBar.Maximum = dbInfoArray.Count;

                // 部署情報が設定されていなければ
                if (comboBox4.Items.Count < 1)
                {
                    // 取得結果から部署コードを取得
                    int columns = Enum.GetNames(typeof(DBColumn2)).Length + 22;
                    // The department column is DBColumn2's member count plus 22, i.e. 22 places
                    // into A.*; as in the estimated list, the combo is filled only while empty,
                    // with its TextChanged handler detached.
                    var listDepCode = new List<int>();

                    CreateDepCodeArray(dbInfoArray, columns, ref listDepCode);

                    // 部署情報を設定
                    comboBox4.TextChanged -= new EventHandler(comboBox4_TextChanged);
                    SetcmbDepartment(comboBox4, listDepCode);
                    comboBox4.TextChanged += new EventHandler(comboBox4_TextChanged);
                }
                // 表示の規定行
                int prec = 1;
                // 通常の現場
                SetConstructionProjectsGrid(dbInfoArray, cbiDB, dgv, true, ref prec);

                // 区分け
                dgv.Rows.Add(1);

                // イレギュラー工程
                SetConstructionProjectsGrid(dbInfoArray, cbiDB, dgv, false, ref prec);

                // By now both passes have run over the same result, first the ordinary statuses,
                // then the three irregular ones after one blank line, with prec passed by
                // reference so numbering and progress continue across them.
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

                // 見積金額・工事金額の集計
                ConstructionTotalCalc();

                // プログレスバーに最大値を表示
                MainProgressBar.Value = MainProgressBar.Maximum;
                // プログレスバーの更新
                MainProgressBar.Update();
            }
            catch (Exception ex)
            {
                // システムエラーメッセージ
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Same padding to s_MaxInitLineCount and sorting as the estimated list.
                if (CommonDefine.s_MaxInitLineCount > dgv.RowCount)
                    dgv.RowCount += CommonDefine.s_MaxInitLineCount - dgv.RowCount;

                foreach (DataGridViewColumn pHeader in dgv.Columns)
                    pHeader.SortMode = DataGridViewColumnSortMode.Automatic;

                GridSortExcute(dgv);

                // データベース接続を終了
                cbiDB.close();
                cbiDB = null;

                // データベース接続を終了
                imDB.close();
                // imDB is closed here along with the reader.
                imDB = null;

                // グリッドの表示を再開させる
                dgv.ResumeLayout();
                DisplayControlProgressBar(false);
                dgv.CurrentCell = null;
            } // of try
        }

        /// <summary>
        /// 受注済現場のグリッドに情報設定
        /// </summary>
        /// <param name="bNormal">true:通常工程　false:イレギュラー工程</param>
        private void SetConstructionProjectsGrid(ArrayList arData, ProcessManagement.DB.IOAccess.IOConstructionBaseInfo cbiDB, DataGridViewEX dgv, bool bNormal, ref int ino)
        {
            try
            {
                // Scans the whole result once per call, keeping either the ordinary rows or only
                // the irregular ones according to bNormal, and adds one grid line per construction
                // code; ino continues the caller's numbering.
                var listStrings = new List<string>();
                // The caller returns on an empty result, so row 0 exists. nCode comes from the
                // first result row, not the first kept one, so if the first kept project's year or
                // period differs, a blank line precedes it.
                int nCode = CommonMotions.cnvInt(((object[])arData[0])[1]);
                int nRow = 0;
                int nStartColumn = Enum.GetNames(typeof(DBColumn2)).Length;
                // nCount restarts at 0 on each call, then holds the last code shown in this pass.
                int nCount = 0;

                ConstructionBaseInfo ConstInfo = new ConstructionBaseInfo();
                PeriodAvoidance WrkPar = new PeriodAvoidance();
                int maxBaseColumns = Enum.GetNames(typeof(ProcessManagement.DB.IOAccess.IOConstructionBaseInfo.TableColumn)).Length;
                object[] datatable = new object[maxBaseColumns];
                // i points one column past the start of the Btbl.* block, as nAvoidColumn does in
                // the estimated list.
                int i = nStartColumn + maxBaseColumns + 1;
                // The three irregular statuses are found by display name in
                // CommonDefine.ProjectsStatus; First throws if a name is missing, and the catch
                // logs it and ends this pass.
                int[] exceptionCodes = new int[]{
                    CommonDefine.ProjectsStatus.First(x => x.Value.Equals("一般補修工事")).Key,
                    CommonDefine.ProjectsStatus.First(x => x.Value.Equals("空家補修工事")).Key,
                    CommonDefine.ProjectsStatus.First(x => x.Value.Equals("Hit'sV工事")).Key
                };

                foreach (object[] row in arData)
                {
                    // 例外工程
                    int StatusFlg = CommonMotions.cnvInt(row[4]);

                    // true skips the three irregular statuses and false keeps only them, so each
                    // project falls into exactly one of the two passes.
                    if (bNormal)
                    {
                        if (StatusFlg == exceptionCodes[0] || StatusFlg == exceptionCodes[1])
                            continue;
                        if (StatusFlg == exceptionCodes[2])
                            continue;
                    }
                    else if (StatusFlg != exceptionCodes[0] && StatusFlg != exceptionCodes[1] && StatusFlg != exceptionCodes[2])
                    {
                        continue;
                    }

                    int nDBCode = CommonMotions.cnvInt(row[0]);
                    int Segment = CommonMotions.cnvInt(row[1]);
                    string salesPerson = CommonMotions.cnvString(row[6]);
                    string constrPerson = CommonMotions.cnvString(row[7]);
                    if (constrPerson.Length == 0)
                    {
                        constrPerson = CommonDefine.s_UndecidedString;
                    }
                    // Column 9 holds the instructor (F) and column 8 the sub person (E), matching
                    // the SELECT order.
                    string instructor = CommonMotions.cnvString(row[9]);
                    string subPerson = CommonMotions.cnvString(row[8]);

                    int codeCol = CommonMotions.cnvInt(row[11]);
                    string status = string.Empty;

                    if (codeCol != 0)
                    {
                        status = ClsExcute.AppovalList[codeCol];

                        // For ProductsModelType1 every "承認" in the approval text becomes "確認".
                        if (ProductDefine.ProductType == (int)ProductDefine.ProductTypeDef.ProductsModelType1)
                        {
                            status = ClsExcute.AppovalList[codeCol].Replace("承認", "確認");
                        }
                    }

                    // Column 12 is IFNULL(APPROVALSTATUS, -1), so a project without an approval
                    // row passes -1 to SetCellApprovalColor.
                    int vApprovalStatus = CommonMotions.cnvInt(row[12]);

                    // 連続する施工番号は最初の行のみ
                    if (nDBCode != nCount)
                    {
                        getDetailStrings(nDBCode, arData, ref listStrings);

                        nCount = nDBCode;

                        Array.Clear(datatable, 0, datatable.Length);
                        for (int j = 0; j < maxBaseColumns; j++)
                        {
                            datatable[j] = row[j + nStartColumn];
                        }
                        cbiDB.Reader2Struct(datatable, ref ConstInfo);

                        WrkPar.ConstructionCode = CommonMotions.cnvInt(row[i]);
                        WrkPar.ConstructionStatusFlg = CommonMotions.cnvInt(row[i + 1]);
                        WrkPar.FieldNo = CommonMotions.cnvInt(row[i + 1]);

                        // A blank line is added whenever the year or period differs from that of
                        // the last kept project.
                        if (nCode != Segment)
                        {
                            nCode = Segment;
                            dgv.Rows.Add();
                            nRow++;
                        }

                        // 受注決定金額が存在する場合は金額セットする。
                        string strCons = "";
                        // The text is a backslash, the digits grouped by "#,#" and a trailing
                        // hyphen: 1234567 gives \1,234,567- under a comma-grouping culture. A
                        // price of 0 leaves the cell empty.
                        if (ConstInfo.OrdersDecisionPrice != 0)
                        {
                            strCons = "\\" + ConstInfo.OrdersDecisionPrice.ToString("#,#") + "-";
                        }

                        //行ごとに処理
                        int Flg = ConstInfo.ConstructionStatusFlg;

                        int rowIndex = dgv.Rows.Add(1);
                        DataGridViewRow pRow = dgv.Rows[rowIndex];

                        // 施工番号
                        pRow.Cells[(int)GridLineNo2.ConstructionCode].Value = ConstInfo.ConstructionCode;
                        // No
                        pRow.Cells[(int)GridLineNo2.LineNo].Value = ino;
                        // 年度または期
                        pRow.Cells[(int)GridLineNo2.YearOrPeriod].Value = Segment;
                        // 場所
                        pRow.Cells[(int)GridLineNo2.Place].Value = listStrings[0];
                        // 工程
                        pRow.Cells[(int)GridLineNo2.ProgressRate].Value = string.Empty;
                        // 状況
                        pRow.Cells[(int)GridLineNo2.Status].Value = CommonDefine.ProjectsStatus[Flg];
                        // 承認状態
                        pRow.Cells[(int)GridLineNo2.ApprovalStatus].Value = status;
                        // 営業担当者
                        pRow.Cells[7].Value = salesPerson;
                        // 工事担当者
                        pRow.Cells[8].Value = constrPerson;
                        // 工期開始日
                        pRow.Cells[9].Value = CommonMotions.cnvDateToUndecidedString(ConstInfo.OrderStartingDate);
                        // 工期完了日
                        pRow.Cells[10].Value = CommonMotions.cnvDateToUndecidedString(ConstInfo.OrderCompletionDate);
                        // 工事指導員
                        pRow.Cells[11].Value = instructor;
                        // 工事副担当者
                        pRow.Cells[12].Value = subPerson;
                        // 詳細文字列
                        pRow.Cells[13].Value = listStrings[1] + listStrings[2] + listStrings[3];
                        // Cells 7 to 15 are addressed by number rather than GridLineNo2, so they
                        // depend on the grid's column order; entries 1 to 3 of listStrings share
                        // cell 13 and entry 4 fills cell 14.
                        pRow.Cells[14].Value = listStrings[4];
                        // 受注決定金額
                        pRow.Cells[15].Value = strCons;

                        DataGridViewRow pRow3 = dgv.Rows[rowIndex];
                        // DispErrorSubmittedDateRow gets the new line with this project's data and
                        // period-avoidance values.
                        DispErrorSubmittedDateRow(dgv, pRow3, ConstInfo, WrkPar);
                        nRow++;

                        DataGridViewCell pColumn = dgv.Rows[rowIndex].Cells[(int)GridLineNo2.ApprovalStatus];
                        // Unlike the estimated list, no progress-rate text or colour is set here,
                        // and SetCellApprovalColor gets false as its last argument.
                        SetCellApprovalColor(pColumn, codeCol, vApprovalStatus, false);

                        // プログレスバーの進捗度表示
                        MainProgressBar.Value = ino;
                        // プログレスバーの更新
                        MainProgressBar.Update();

                        // ino is passed by reference, so after the normal pass it holds the next
                        // number for the irregular pass; it also feeds the progress bar, which it
                        // cannot push past Maximum, the result row count.
                        ino++;
                    }
                }
            }
            catch (Exception ex)
            {
                // システムエラーメッセージ
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 施工中検索ＳＱＬを作成
        /// </summary>
        /// <returns>SQL文</returns>
        private string CreateConstructionProjectsSQL(string strArias = "", bool bTyingFlg = true)
        {
            // SQL 文.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // 対象となるステータス
                List<int> l = new List<int>();
                // Nine statuses are looked up by display name, including the three irregular ones
                // that SetConstructionProjectsGrid separates; a missing name throws in First and
                // the method returns an empty string.
                l.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("一般補修工事")).Key);
                l.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("仮 受 注")).Key);
                l.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("受　　注")).Key);
                l.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("部署引継")).Key);
                l.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("施工準備")).Key);
                l.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("施工開始")).Key);
                l.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("施工完了")).Key);
                l.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("空家補修工事")).Key);
                l.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("Hit'sV工事")).Key);

                // 施工中検索ＳＱＬを作成.
                if (bTyingFlg == true)
                {
                    // With bTyingFlg true the fluctuation fragment is prepended, as
                    // CreateBudgetUpProjectsSQL always does; false gives only the status list.
                    sbSQL.Append(CreateListSQLFluctuation(false, strArias));
                }
                // CreateListSQL receives false as its second argument here.
                sbSQL.Append(CreateListSQL(l, false, strArias));
                return sbSQL.ToString();
            }
            catch (Exception ex)
            {
                // システムエラーメッセージ
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", ex.Message, sbSQL);
                return string.Empty;
            }
        }
        #endregion
    }
}
