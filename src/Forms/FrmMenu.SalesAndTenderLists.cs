/*
 * Fills the menu form's sales-project grid and tender grid, each from one joined query. The two
 * lists differ mainly in the estimate type filter, the department combo and the target grid. Each
 * display method builds the SQL and runs it through IOConstructionBaseInfo. On first load it fills
 * the department combo from the result by way of CreateDepCodeArray and SetcmbDepartment. It then
 * turns the sorted detail rows into one grid row per construction code, and SetProgressRate and
 * SetProgressRateColor format the progress column. The combo's selected code becomes a department
 * condition in the next query, and each finally block pads, sorts and releases the grid however
 * the method exits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using log4net;


using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.ControlsAction;
using ProcessManagement.Forms.CustomControls;

using MySql.Data.MySqlClient;

namespace ProcessManagement.Forms
{
    public partial class FrmMenu : Form
    {
        #region 定数

        #region データベースの列数


        #endregion

        #endregion

        #region メソッド

        #region 工事一覧情報を表示
        #region 進捗率を設定
        /// <summary>
        /// 進捗率を設定
        /// </summary>
        /// <param name="nExpectedOrder"></param>
        private string SetProgressRate(int nExpectedOrder)
        {
            // 進度率初期化
            string strRate = string.Empty;

            // Negative values yield an empty string, so the progress cell stays blank; 0 and above
            // are shown as the plain number, e.g. 75 becomes "75", with no percent sign added.
            try
            {
                // 進度率0以上
                if(nExpectedOrder >= 0)
                {
                    // 見込受注度
                    strRate = nExpectedOrder.ToString();
                }
                return strRate;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}"
                    ,ProcessManagement.Common.CommonMotions.GetMethodName(1)
                    ,ex.Message
                );
                // A failure is logged with the name from GetMethodName(1) and shows as a blank
                // cell rather than stopping the grid fill.
                return string.Empty;
            }
        }
        #endregion
        #region 進捗率列の色を設定
        /// <summary>
        /// 進捗率列の色を設定
        /// </summary>
        /// <param name="CurRow"></param>
        /// <param name="nExpectedOrder"></param>
        private void SetProgressRateColor(DataGridViewRow CurRow, int nExpectedOrder)
        {
            // Only cell 4, the cell filled by SetProgressRate, is coloured; a negative value keeps
            // color at White, so the method returns early and the cell keeps the grid's default
            // style.
            try
            {
                // 色情報
                Color color = Color.White;

                // 進度率0以上
                if(nExpectedOrder >= 0)
                {
                    // 進度率0から
                    if(nExpectedOrder < 1)
                    {
                        // Exactly 0 takes the first entry of the colour table.
                        color = CommonMotions.RGBColor[0];
                    }
                    else
                    {
                        // 進度率(%)を計算
                        int nProrate = (int)((float)nExpectedOrder * 2.55);

                        // The value is scaled by 2.55 and truncated to pick a table index: 50
                        // gives (int)127.5 = 127, 100 gives 255, 1 gives 2. A scaled index outside
                        // CommonMotions.RGBColor throws, is logged below, and leaves the cell
                        // unstyled.
                        color = CommonMotions.RGBColor[nProrate];
                    }
                }

                // 無色
                if (color == Color.White)
                {
                    // A table entry equal to White counts as no colour, so neither foreground nor
                    // background is touched.
                    return;
                }

                // 文字色
                CurRow.Cells[4].Style.ForeColor = CommonMotions.GetComplementaryColor(color);

                // 背景色
                CurRow.Cells[4].Style.BackColor = color;
            }
            catch (Exception ex)
            {
                // Errors only leave the cell uncoloured; the row itself is still displayed.
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}"
                    ,ProcessManagement.Common.CommonMotions.GetMethodName(1)
                    ,ex.Message
                );
            }
        }
        #endregion
        #region 部署コンボ設定

        /// <summary>
        /// コンボボックスに設定する部署コードリスト生成
        /// </summary>
        /// <param name="GetArray"></param>
        /// <param name="GetPoint"></param>
        /// <param name="DepCodeList"></param>
        private void CreateDepCodeArray(
            ArrayList GetArray
            ,int GetPoint
            ,ref List<int> DepCodeList
        ) {
            // Collects distinct codes from column GetPoint of every row in first-seen order; rows
            // with codes 3, 5, 3, 1 give [3, 5, 1]. Codes already in DepCodeList are kept and not
            // added again, and each row must be an object array with an element at GetPoint.
            try
            {
                // 行数分繰り返し
                foreach (object[] list in GetArray)
                {
                    // コード
                    int nDepCode = CommonMotions.cnvInt(list[GetPoint]);
                    // Listの要素数
                    if (DepCodeList.Where(x => x == nDepCode).Cast<int>().Count<int>() <= 0)
                    {
                        // Added only when the Where/Count scan found no equal value, so the check
                        // walks the whole list once per row.
                        DepCodeList.Add(nDepCode);
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the codes added so far stay in the list and the caller continues
                // with them.
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}"
                    ,ProcessManagement.Common.CommonMotions.GetMethodName(1)
                    ,ex.Message
                );
            }
        }
        #endregion

        #region Cmb工事選択　部署選択
        /// <summary>
        /// Cmb工事選択
        /// 部署選択
        /// </summary>
        /// <param name="combo"></param>
        /// <param name="DepCodeList"></param>
        private void SetcmbDepartment(
            ComboBox combo
            , List<int> DepCodeList
        ) {
            // 部署マスタ
            IOMDepartment IODepartment = new IOMDepartment();

            // An empty code list leaves the combo exactly as it was, with no query run.
            try
            {
                // 検索対象なし
                if (DepCodeList.Count < 1)
                {
                    return;
                }
                // 部署コードを取得
                int nDepCode = CommonMotions.cnvInt(combo.SelectedValue);

                // 検索条件
                StringBuilder strSearch = new StringBuilder();

                // 部署番号ループ
                bool bFirst = true;
                // The current selection has been read above so it can be restored after the
                // rebuild. Commas go only between items, so [3, 5] gives " Where DepartmentCode in
                // ( 3,  5) Order By DisplayOrder", which is passed whole to SelectAction.
                strSearch.Append(" Where DepartmentCode in (");
                foreach (int item in DepCodeList)
                {
                    if (!bFirst)
                    {
                        strSearch.Append(", ");
                    }
                    strSearch.AppendFormat(" {0}", item);
                    bFirst = false;
                }
                strSearch.Append(")");

                // DisplayOrder fixes the combo order, independent of the order of DepCodeList.
                strSearch.Append(" Order By DisplayOrder");

                // 部署検索
                List<DepartmentMaster> MasterData = new List<DepartmentMaster>();
                // If the lookup fails the combo keeps its old items; the finally block still
                // closes the department access object.
                if (!IODepartment.SelectAction(strSearch.ToString(), ref MasterData, true))
                {
                    return;
                }

                // リストデータ
                List<KeyValuePair<int, string>> liItems = new List<KeyValuePair<int, string>>();
                // The leading key 0 with empty text is the no-filter entry: the display methods
                // add a department condition only for codes above 0.
                liItems.Add(new KeyValuePair<int, string>(0, ""));
                foreach (DepartmentMaster data in MasterData)
                {
                    // コンボボックスにセット
                    KeyValuePair<int, string> ddd = new KeyValuePair<int, string>(data.DepartmentCode, data.DepartmentString);
                    liItems.Add(ddd);
                }

                // コンボボックスクリア

                combo.DataSource = null;
                // DataSource is cleared first because a ComboBox bound to a DataSource does not
                // allow Items.Clear; clearing Text drops any leftover typed text.
                combo.Items.Clear();
                combo.Text = "";

                ComboBoxAction.InitDataSetCombBox(combo, liItems, true);
                // Restores the code that was selected before the rebuild.
                combo.SelectedValue = nDepCode;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}"
                    ,ProcessManagement.Common.CommonMotions.GetMethodName(1)
                    ,ex.Message
                );
                return;
            }
            finally
            {
                // 終了処理
                IODepartment.close();
                // Closed on every exit path, including the early returns above.
                IODepartment = null;
            }
        }

        #endregion

        #region セールス案件一覧情報表示
        /// <summary>
        /// セールス案件一覧情報表示
        /// </summary>
        private void DispSalesInProjects()
        {
            // 工事基本情報管理
            IOConstructionBaseInfo IOConstructionBaseInfo = new IOConstructionBaseInfo();

            // Steps: build the query, run it, fill the department combo once, then write one grid
            // row per construction code while advancing the progress bar. The finally block
            // completes the grid even when a step returns early or throws.
            try
            {

                // Column 2's header is reset on every call from GridTitleString, indexed by the
                // system setting ConstructionNoBase.
                dgvSalesInProjects.Columns[2].HeaderText = GridTitleString[CommonMotions.SystemMasterData.ConstructionNoBase];

                // 再描画停止
                dgvSalesInProjects.SuspendLayout();

                // グリッドデータをクリアする
                dgvSalesInProjects.Rows.Clear();
                // メモリクリア
                GC.Collect();

                // SQL生成
                StringBuilder SqlCommand = new StringBuilder();
                // The order of these leading columns is the row layout the loop reads by index: 0
                // code, 1 period or year, 2 detail number, 3 detail text, 4 status flag, 5
                // estimate deadline, 6 sales person, 7 construction person, 8 start, 9 end, 10
                // approval code, 11 approval status. Inserting a column here shifts every index
                // used below.
                SqlCommand.Append("SELECT A.ConstructionCode");
                // Column 1 holds the period or the year depending on BasePeriodYear; the same
                // choice drives the ORDER BY and the separator rows in the loop.
                if (CommonMotions.BasePeriodYear())
                {
                    SqlCommand.Append(", A.ConstructionPeriod");
                }
                else
                {
                    SqlCommand.Append(", A.ConstructionYear");
                }

                SqlCommand.Append(", B.DETAILNO");
                SqlCommand.Append(", B.DETAILSTRING");
                SqlCommand.Append(", A.ConstructionStatusFlg");
                SqlCommand.Append(", A.EstimatesSubmitDeadline");
                SqlCommand.Append(", C.PERSONNAME");
                SqlCommand.Append(", D.PERSONNAME");
                SqlCommand.Append(", A.STARTDATE");
                SqlCommand.Append(", A.ENDDATE");
                SqlCommand.Append(", G.APPROVALCODE");
                // With no joined approval row the status comes back as -1 instead of NULL.
                SqlCommand.Append(", IFNULL(G.APPROVALSTATUS, -1)");
                // The loop assumes A.* starts at the index equal to the number of DBColumn1 names
                // and spans as many columns as IOConstructionBaseInfo.TableColumn has names, with
                // Btbl.* right after it.
                SqlCommand.Append(", A.*");
                SqlCommand.Append(", Btbl.*");
                SqlCommand.Append(" FROM CONSTRUCTIONBASEINFO A");
                // Search text is inserted directly after the FROM table and before the joins, so
                // it must be valid SQL in that position.
                if (this.m_bConstrSearchFlg)
                {
                    // 検索
                    DispSearchDataSQL(ref SqlCommand);
                }
                SqlCommand.Append(" LEFT JOIN PERSONINCHARGEMASTER D ON D.PERSONCODE = A.CONSTRUCTIONPERSONCODE");
                // For each construction, SEQNO and status the subquery keeps the highest approval
                // code, and only SEQNO 1 is joined. If SEQNO 1 has rows in several statuses, each
                // detail row comes back once per status; the loop still shows only the first row
                // of each construction.
                SqlCommand.Append(" LEFT JOIN (SELECT SG.CONSTRUCTIONCODE, SG.SEQNO, SG.APPROVALSTATUS, MAX(SG.APPROVALCODE) APPROVALCODE");
                SqlCommand.Append("            FROM PROCESSAPPROVAL SG GROUP BY SG.CONSTRUCTIONCODE, SG.SEQNO, SG.APPROVALSTATUS) G");
                SqlCommand.Append("      ON A.ConstructionCode = G.CONSTRUCTIONCODE AND G.SEQNO = 1");
                SqlCommand.Append(" LEFT JOIN PeriodAvoidance As Btbl");
                SqlCommand.Append("      On Btbl.ConstructionCode = A.ConstructionCode");
                SqlCommand.Append("      And Btbl.ConstructionStatusFlg = A.ConstructionStatusFlg");
                // B and C are joined by comma, with their join conditions placed in the WHERE part
                // that follows.
                SqlCommand.Append(", CONSTRUCTIONBASEINFODETAIL B, PERSONINCHARGEMASTER C");

                // セールス案件一覧検索情報SQL文作成
                SqlCommand.Append(CreateSalesInProjectsSQL("A."));

                // The conditions from here on start with AND, so they rely on the text from
                // CreateSalesInProjectsSQL to open the WHERE clause. Only detail numbers up to 6
                // are fetched, which gives several rows per construction.
                SqlCommand.AppendFormat(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE AND B.DETAILNO <= {0}"
                    , 6);
                SqlCommand.Append(" AND C.PERSONCODE = A.SALESPERSONCODE");
                // Search conditions are appended after the fixed ones.
                if (this.m_bConstrSearchFlg)
                {
                    // 検索
                    DispSearchDataSQLWhere(ref SqlCommand);
                }

                // 検索条件1
                if (comboBox1.Items.Count > 0)
                {
                    // 部署CD
                    int nDepCode = CommonMotions.cnvInt(comboBox1.SelectedValue);
                    // 0 is the blank combo entry and means all departments; an empty combo adds no
                    // filter either, so the first load covers every department.
                    if (nDepCode > 0)
                    {
                        SqlCommand.AppendFormat(" AND A.SalesDepCode = {0}", nDepCode);
                    }
                }

                if (CommonMotions.BasePeriodYear())
                {
                    // Descending period or year, then code descending, status and detail
                    // ascending: all rows of one construction code end up next to each other,
                    // which the change check in the loop needs, and each period or year stays
                    // grouped for the separator rows.
                    SqlCommand.Append(" Order By A.ConstructionPeriod Desc");
                }
                else
                {
                    SqlCommand.Append(" Order By A.ConstructionYear Desc");
                }

                SqlCommand.Append(", A.ConstructionCode Desc, A.ConstructionStatusFlg Asc, B.DETAILNO ASC");

                // 表示フラグ
                Array.Clear(m_bDispFlag, 0, m_bDispFlag.Length);
                // m_bDispFlag is reset and only its first three entries are set for this list.
                m_bDispFlag[0] = true;
                m_bDispFlag[1] = true;
                m_bDispFlag[2] = true;

                // プログレスバー表示
                DisplayControlProgressBar(true);

                // 工事基本情報データ取得
                ArrayList Rows = new ArrayList();
                // A failed query returns at once; the finally block still pads the grid, closes
                // the database object and hides the progress bar.
                if (!IOConstructionBaseInfo.ExecuteReader(SqlCommand.ToString(), ref Rows, true))
                {
                    return;
                }

                // 対象なし
                if (Rows.Count == 0)
                {
                    // An empty result returns before the combo is filled, so the combo stays empty
                    // and is built on a later call.
                    return;
                }

                // コンボボックス設定
                if (comboBox1.Items.Count < 1)
                {
                    // 列数
                    int ColumnIndex = Enum.GetNames(typeof(DBColumn1)).Length + 18;

                    // リストデータ生成
                    List<int> DepCodeList = new List<int>();
                    // The combo is built only while it is empty, so later calls keep its items and
                    // the user's choice. Its codes come from the column 18 places into the A.*
                    // block, read from a result not yet filtered by department.
                    CreateDepCodeArray(Rows, ColumnIndex, ref DepCodeList);

                    // 部署選択コンボ設定
                    comboBox1.TextChanged -= new System.EventHandler(comboBox1_TextChanged);
                    // The handler is detached so filling and reselecting the combo does not raise
                    // comboBox1_TextChanged, and is attached again afterwards.
                    SetcmbDepartment(comboBox1, DepCodeList);
                    comboBox1.TextChanged += new System.EventHandler(comboBox1_TextChanged);
                }

                // プログレスバー最大値
                MainProgressBar.Maximum = Rows.Count;

                // 行番号
                tabPage5.Update();
                // DispCount numbers the shown constructions from 1 and drives the progress bar,
                // whose maximum is the number of fetched rows; each construction has at least one
                // row, so the value stays within the maximum.
                int DispCount = 1;
                List<String> DetailStrings = new List<string>();
                // currentID starts as the first row's period or year, so no separator row is added
                // before the first group.
                int currentID = CommonMotions.cnvInt(((object[])Rows[0])[1]);
                int Col = 0;

                // 列配列番号
                int iColNo = Enum.GetNames(typeof(DBColumn1)).Length;

                // 工事コード
                int ConstructionCodeSave = 0;

                // Bdata, pdata and arr are reused for every construction; arr is cleared before
                // each copy.
                ConstructionBaseInfo Bdata = new ConstructionBaseInfo();
                PeriodAvoidance pdata = new PeriodAvoidance();
                int nConstructionBaseInfoCulomun = Enum.GetNames(typeof(ProcessManagement.DB.IOAccess.IOConstructionBaseInfo.TableColumn)).Length;
                object[] arr = new object[nConstructionBaseInfoCulomun];


                // iColStart points one column past the start of Btbl.*; e.g. with 5 DBColumn1
                // names and 40 table columns, Btbl.* starts at 45 and iColStart is 46.
                int iColStart = iColNo + nConstructionBaseInfoCulomun + 1;
                foreach (object[] row in Rows)
                {
                    // row[0] is the construction code, row[1] the period or year.
                    int recordsetId = CommonMotions.cnvInt(row[0]);
                    int currentId = CommonMotions.cnvInt(row[1]);

                    // 施工種別フラグ
                    int consType = CommonMotions.cnvInt(row[4]);

                    // 見積提出期限
                    DateTime estDate = CommonMotions.cnvDate(row[5]);

                    // 営業担当者名
                    string salesPerson = CommonMotions.cnvString(row[6]);

                    // 工事担当者名
                    string personInCharge = CommonMotions.cnvString(row[7]);
                    // An empty construction person name is shown as
                    // CommonDefine.s_UndecidedString.
                    if (personInCharge.Length == 0)
                    {
                        personInCharge = CommonDefine.s_UndecidedString;
                    }
                    // 着工日
                    DateTime StorageDate = CommonMotions.cnvDate(row[8]);

                    // 完工日
                    DateTime CompDate = CommonMotions.cnvDate(row[9]);

                    // 承認WF
                    int ApprovalCode = CommonMotions.cnvInt(row[10]);
                    string AppovalString = string.Empty;
                    // Code 0 leaves the approval text empty; other codes index
                    // ClsExcute.AppovalList directly, so each code that occurs must exist there.
                    if (ApprovalCode != 0)
                    {
                        AppovalString = ClsExcute.AppovalList[ApprovalCode];
                        // For ProductType 1 the label's 承認 is replaced by 確認; the tender list does
                        // not do this.
                        if (ProductDefine.ProductType == 1)
                        {
                            AppovalString = ClsExcute.AppovalList[ApprovalCode].Replace("承認", "確認");
                        }
                    }

                    // 承認ステータス
                    int ApprovalState = CommonMotions.cnvInt(row[11]);

                    // 明細
                    if (recordsetId != ConstructionCodeSave)
                    {
                        // 工程情報
                        getDetailStrings(recordsetId, Rows, ref DetailStrings);
                        // Only the first row of each construction code makes a grid row; its
                        // remaining detail rows are skipped by this check, and getDetailStrings
                        // reads them from the whole row list.
                        ConstructionCodeSave = recordsetId;
                        // 工事選択変更
                        if (currentID != currentId)
                        {
                            // When the period or year changes between constructions, an empty row
                            // is added first as a break between groups.
                            currentID = currentId;
                            dgvSalesInProjects.Rows.Add();
                            Col++;
                        }
                        // 工事データ初期化
                        Array.Clear(arr, 0, arr.Length);

                        // 工事基本情報取得
                        for (int ColNo = 0; ColNo < nConstructionBaseInfoCulomun; ColNo++)
                        {
                            // Copies the A.* block into arr so Reader2Struct can fill Bdata, whose
                            // ExpectedOrder drives the progress cell.
                            arr[ColNo] = row[ColNo + iColNo];
                        }

                        //構造体に格納
                        IOConstructionBaseInfo.Reader2Struct(arr, ref Bdata);

                        //一行目
                        int nRowNo = dgvSalesInProjects.Rows.Add();
                        DataGridViewRow nRow = dgvSalesInProjects.Rows[nRowNo];

                        // Cells 0 to 13 follow the grid's column order. DetailStrings indexes 0 to
                        // 4 are read, so getDetailStrings must supply at least five entries; cell
                        // 12 joins entries 1 to 3 without separators.
                        nRow.Cells[0].Value = recordsetId;
                        nRow.Cells[1].Value = DispCount;
                        nRow.Cells[2].Value = currentId;
                        nRow.Cells[3].Value = DetailStrings[0];
                        nRow.Cells[4].Value = SetProgressRate(Bdata.ExpectedOrder);         // 見込受注度
                        // consType indexes CommonDefine.ProjectsStatus directly.
                        nRow.Cells[5].Value = CommonDefine.ProjectsStatus[consType];
                        nRow.Cells[6].Value = AppovalString;
                        nRow.Cells[7].Value = CommonMotions.cnvDateToUndecidedString(estDate);
                        nRow.Cells[8].Value = salesPerson;
                        nRow.Cells[9].Value = personInCharge;
                        nRow.Cells[10].Value = CommonMotions.cnvDateToUndecidedString(StorageDate);
                        nRow.Cells[11].Value = CommonMotions.cnvDateToUndecidedString(CompDate);
                        nRow.Cells[12].Value = DetailStrings[1] + DetailStrings[2] + DetailStrings[3];
                        nRow.Cells[13].Value = DetailStrings[4];

                        //売上計上停止情報
                        pdata.ConstructionCode = CommonMotions.cnvInt(row[iColStart]);
                        // These values come from the Btbl.* block at iColStart; with no matching
                        // PeriodAvoidance row the left join leaves those columns NULL.
                        pdata.ConstructionStatusFlg = CommonMotions.cnvInt(row[iColStart + 1]);
                        pdata.FieldNo = CommonMotions.cnvInt(row[iColStart + 1]);

                        DataGridViewRow Row = dgvSalesInProjects.Rows[nRowNo];
                        // DispErrorSubmittedDateRow receives the new row together with the
                        // construction data and these values.
                        DispErrorSubmittedDateRow(dgvSalesInProjects, Row, Bdata, pdata);

                        Col++;

                        // Cell 6 holds the approval text; it is coloured from the approval code
                        // and status, which is -1 when no approval row joined.
                        DataGridViewCell objCell = dgvSalesInProjects.Rows[nRowNo].Cells[6];
                        // 対象セルの承認状態の色をつける
                        SetCellApprovalColor(objCell, ApprovalCode, ApprovalState, true);

                        // 進度率列の色設定
                        SetProgressRateColor(nRow, Bdata.ExpectedOrder);

                        // プログレスバー表示更新
                        MainProgressBar.Value = DispCount++;
                        // Update repaints the bar inside the loop, because the fill runs on the UI
                        // thread without yielding.
                        MainProgressBar.Update();
                    }
                }
                // Auto機能はキャンセルする
                dgvSalesInProjects.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                // Auto sizing is switched off only after the rows are in place.
                dgvSalesInProjects.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                // 上段固定
                dgvSalesInProjects.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing; 

                // プログレスバー非表示
                MainProgressBar.Value = MainProgressBar.Maximum;
                // Set to the maximum at the end, because DispCount counts constructions and
                // usually stops below the row count.
                MainProgressBar.Update();
            }
            catch (Exception ex)
            {
                // An exception stops the loop; rows already added stay in the grid and the finally
                // block still runs.
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}"
                    ,ProcessManagement.Common.CommonMotions.GetMethodName(1)
                    ,ex.Message
                );
            }
            finally
            {
                // 最低表示行数補正
                int rowCnt = 0;
                // Pads the grid with empty rows up to CommonDefine.s_MaxInitLineCount; e.g. 30
                // with 12 filled rows adds 18, and a grid already at or above that size is
                // unchanged.
                if (CommonDefine.s_MaxInitLineCount > dgvSalesInProjects.RowCount)
                {
                    rowCnt = CommonDefine.s_MaxInitLineCount - dgvSalesInProjects.RowCount;
                }
                dgvSalesInProjects.RowCount = dgvSalesInProjects.RowCount + rowCnt;

                // グリッドのカラムは、自動ソート
                foreach (DataGridViewColumn column in this.dgvSalesInProjects.Columns)
                {
                    // Sorting is enabled on every column before GridSortExcute is applied to the
                    // grid.
                    column.SortMode = DataGridViewColumnSortMode.Automatic;
                }

                // グリッドソート処理
                GridSortExcute(dgvSalesInProjects);
                // Close
                IOConstructionBaseInfo.close();
                // The database object is closed on every exit path.
                IOConstructionBaseInfo = null;

                // 再描画再開
                dgvSalesInProjects.ResumeLayout();

                // プログレスバー非表示
                DisplayControlProgressBar(false);

                // Clearing CurrentCell leaves no cell selected after the refresh.
                dgvSalesInProjects.CurrentCell = null;
            }
        }
        #endregion

        #region セールス案件一覧情報SQLを作成

        /// <summary>
        /// セールス案件一覧情報SQLを作成する
        /// </summary>
        private string CreateSalesInProjectsSQL(string strArias = "")
        {
            // Joins the condition text of CreateListSQLFluctuation and CreateListSQL, each given
            // the alias prefix such as "A.". Requesting only the Normal estimate type is what sets
            // this list apart from CreateTendersSQL.
            string SqlCommand = string.Empty;

            try
            {
                // 施工種別リスト
                List<int> typeList = new List<int>();
                typeList.Add((int)ConstructionBaseInfo.EstimateTypeDef.Normal);

                // 変動フラグ リスト
                SqlCommand += CreateListSQLFluctuation(false, strArias);

                // 施工種別リスト
                SqlCommand += CreateListSQL(typeList, true, strArias);

                return SqlCommand;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}：{2}"
                    ,ex.Message
                    ,SqlCommand
                );
                // On failure the error is logged and an empty string returned, so the caller's
                // query is built without these conditions.
                return string.Empty;
            }
        }
        #endregion
        #endregion
        #region 工事見込情報を表示

        /// <summary>
        /// 工事見込情報を表示
        /// </summary>
        private void DispTenders()
        {
            // 工事基本情報管理
            IOConstructionBaseInfo IOConstructionBaseInfo = new IOConstructionBaseInfo();

            // Same steps as DispSalesInProjects, on dgvTenders and comboBox2, with
            // CreateTendersSQL choosing the estimate type; the fixed select columns keep the same
            // order, so every row index read below matches.
            try
            {
                dgvTenders.Columns[2].HeaderText = GridTitleString[CommonMotions.SystemMasterData.ConstructionNoBase];

                // 再描画停止
                dgvTenders.SuspendLayout();

                // グリッドデータをクリアする
                dgvTenders.Rows.Clear();
                // メモリクリア
                GC.Collect();

                // SQL生成
                StringBuilder SqlCommand = new StringBuilder();
                SqlCommand.Append("SELECT A.ConstructionCode");

                if (CommonMotions.BasePeriodYear())
                {
                    SqlCommand.Append(", A.ConstructionPeriod");
                }
                else
                {
                    SqlCommand.Append(", A.ConstructionYear");
                }

                SqlCommand.Append(", B.DETAILNO");
                SqlCommand.Append(", B.DETAILSTRING");
                SqlCommand.Append(", A.ConstructionStatusFlg");
                SqlCommand.Append(", A.EstimatesSubmitDeadline");
                SqlCommand.Append(", C.PERSONNAME");
                SqlCommand.Append(", D.PERSONNAME");
                SqlCommand.Append(", A.STARTDATE");
                SqlCommand.Append(", A.ENDDATE");
                SqlCommand.Append(", G.APPROVALCODE");
                SqlCommand.Append(", IFNULL(G.APPROVALSTATUS, -1)");
                SqlCommand.Append(", A.*");
                SqlCommand.Append(", Btbl.*");
                SqlCommand.Append(" FROM CONSTRUCTIONBASEINFO A");
                if (this.m_bConstrSearchFlg)
                {
                    // 検索
                    DispSearchDataSQL(ref SqlCommand);
                }
                SqlCommand.Append(" LEFT JOIN  PERSONINCHARGEMASTER D  ON D.PERSONCODE = A.CONSTRUCTIONPERSONCODE");
                SqlCommand.Append(" LEFT JOIN (SELECT SG.CONSTRUCTIONCODE, SG.SEQNO, SG.APPROVALSTATUS, MAX(SG.APPROVALCODE) APPROVALCODE");
                SqlCommand.Append("            FROM PROCESSAPPROVAL SG GROUP BY SG.CONSTRUCTIONCODE, SG.SEQNO, SG.APPROVALSTATUS) G");
                SqlCommand.Append("      ON A.ConstructionCode = G.CONSTRUCTIONCODE AND G.SEQNO = 1");
                SqlCommand.Append(" Left Join PeriodAvoidance As Btbl");
                SqlCommand.Append("      On Btbl.ConstructionCode = A.ConstructionCode");
                SqlCommand.Append("      And Btbl.ConstructionStatusFlg = A.ConstructionStatusFlg");
                SqlCommand.Append(", CONSTRUCTIONBASEINFODETAIL B , PERSONINCHARGEMASTER C");

                // 見込案件一覧情報SQL文作成
                SqlCommand.Append(CreateTendersSQL("A."));

                // These conditions follow the WHERE text from CreateTendersSQL; detail rows are
                // again limited to numbers up to 6.
                SqlCommand.Append(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                SqlCommand.AppendFormat(" AND B.DETAILNO <= {0}", 6);
                SqlCommand.Append(" AND C.PERSONCODE = A.SALESPERSONCODE");

                if (this.m_bConstrSearchFlg)
                {
                    // 検索
                    DispSearchDataSQLWhere(ref SqlCommand);
                }

                // 検索条件1
                if (comboBox2.Items.Count > 0)
                {
                    // 部署CD
                    int nDepCode = CommonMotions.cnvInt(comboBox2.SelectedValue);
                    // 0 is the blank entry and means all departments.
                    if (nDepCode > 0)
                    {
                        SqlCommand.AppendFormat(" AND A.SalesDepCode = {0}", nDepCode);
                    }
                }

                // Same ordering as the sales list, keeping each construction's rows together and
                // each period or year grouped.
                if (CommonMotions.BasePeriodYear())
                {
                    SqlCommand.Append(" Order By A.ConstructionPeriod Desc");
                }
                else
                {
                    SqlCommand.Append(" Order By A.ConstructionYear Desc");
                }

                SqlCommand.Append(", A.ConstructionCode Desc, A.ConstructionStatusFlg Asc, B.DETAILNO ASC");

                ArrayList Rows = new ArrayList();

                // 表示フラグ
                Array.Clear(m_bDispFlag, 0, m_bDispFlag.Length);
                m_bDispFlag[0] = true;
                m_bDispFlag[1] = true;
                m_bDispFlag[2] = true;

                // プログレスバー表示
                DisplayControlProgressBar(true);

                // 工事基本情報データ取得
                if (!IOConstructionBaseInfo.ExecuteReader(SqlCommand.ToString(), ref Rows, true))
                {
                    // Early returns still run the finally block; an empty result leaves comboBox2
                    // empty so it is built on a later call.
                    return ;
                }

                // 対象なし
                if (Rows.Count == 0)
                {
                    return ;
                }
                // コンボボックス設定
                if (comboBox2.Items.Count < 1)
                {
                    // 列数
                    int ColumnIndex = Enum.GetNames(typeof(DBColumn1)).Length + 18;

                    // リストデータ生成
                    List<int> DepCodeList = new List<int>();
                    // Built only while comboBox2 is empty, from the column 18 places into the A.*
                    // block.
                    CreateDepCodeArray(Rows, ColumnIndex, ref DepCodeList);

                    // 部署選択コンボ設定
                    comboBox2.TextChanged -= new System.EventHandler(comboBox2_TextChanged);
                    // comboBox2_TextChanged is detached while the combo is rebuilt and attached
                    // again after.
                    SetcmbDepartment(comboBox2, DepCodeList);
                    comboBox2.TextChanged += new System.EventHandler(comboBox2_TextChanged);
                }

                // プログレスバー最大値
                MainProgressBar.Maximum = Rows.Count;

                // 行番号
                int DispCount = 1;
                List<String> DetailStrings = new List<string>();
                // Initial period or year, so the first group gets no separator row.
                int currentID = CommonMotions.cnvInt(((object[])Rows[0])[1]);
                int Col = 0;

                // 列配列番号
                int iColNo = Enum.GetNames(typeof(DBColumn1)).Length;

                // 工事コード
                int ConstructionCodeSave = 0;

                ConstructionBaseInfo Bdata = new ConstructionBaseInfo();
                PeriodAvoidance pdata = new PeriodAvoidance();
                int nConstructionBaseInfoCulomun = Enum.GetNames(typeof(ProcessManagement.DB.IOAccess.IOConstructionBaseInfo.TableColumn)).Length;
                object[] arr = new object[nConstructionBaseInfoCulomun];

                // Same Btbl.* offset as in the sales list.
                int iColStart = iColNo + nConstructionBaseInfoCulomun + 1;
                foreach (object[] row in Rows)
                {
                    int recordsetId = CommonMotions.cnvInt(row[0]);
                    int currentId = CommonMotions.cnvInt(row[1]);

                    // 施工種別フラグ
                    int consType = CommonMotions.cnvInt(row[4]);

                    // 見積提出期限
                    DateTime estDate = CommonMotions.cnvDate(row[5]);

                    // 営業担当者名
                    string salesPerson = CommonMotions.cnvString(row[6]);

                    // 工事担当者名
                    string personInCharge = CommonMotions.cnvString(row[7]);
                    if (personInCharge.Length == 0)
                    {
                        personInCharge = CommonDefine.s_UndecidedString;
                    }
                    // 着工日
                    DateTime StorageDate = CommonMotions.cnvDate(row[8]);

                    // 完工日
                    DateTime CompDate = CommonMotions.cnvDate(row[9]);

                    // 承認WF
                    int ApprovalCode = CommonMotions.cnvInt(row[10]);
                    string AppovalString = string.Empty;
                    if (ApprovalCode != 0)
                    {
                        // No ProductType replacement is applied to the label here.
                        AppovalString = ClsExcute.AppovalList[ApprovalCode];
                    }

                    // 承認ステータス
                    int ApprovalState = CommonMotions.cnvInt(row[11]);

                    // 明細
                    if (recordsetId != ConstructionCodeSave)
                    {
                        // 工程情報
                        getDetailStrings(recordsetId, Rows, ref DetailStrings);
                        // One grid row per construction code; later detail rows of the same code
                        // are skipped.
                        ConstructionCodeSave = recordsetId;
                        // 工事選択変更
                        if (currentID != currentId)
                        {
                            // Empty separator row when the period or year changes.
                            currentID = currentId;
                            dgvTenders.Rows.Add();
                            Col++;
                        }
                        // 工事データ初期化
                        Array.Clear(arr, 0, arr.Length);

                        // 工事基本情報取得
                        for (int ColNo = 0; ColNo < nConstructionBaseInfoCulomun; ColNo++)
                        {
                            arr[ColNo] = row[ColNo + iColNo];
                        }

                        //構造体に格納
                        IOConstructionBaseInfo.Reader2Struct(arr, ref Bdata);

                        //一行目
                        int nRowNo = dgvTenders.Rows.Add();
                        DataGridViewRow nRow = dgvTenders.Rows[nRowNo];

                        // Same cell layout as the sales grid; DetailStrings needs at least five
                        // entries.
                        nRow.Cells[0].Value = recordsetId;
                        nRow.Cells[1].Value = DispCount;
                        nRow.Cells[2].Value = currentId;
                        nRow.Cells[3].Value = DetailStrings[0];
                        nRow.Cells[4].Value = SetProgressRate(Bdata.ExpectedOrder);         // 見込受注度
                        nRow.Cells[5].Value = CommonDefine.ProjectsStatus[consType];
                        nRow.Cells[6].Value = AppovalString;
                        nRow.Cells[7].Value = CommonMotions.cnvDateToUndecidedString(estDate);
                        nRow.Cells[8].Value = salesPerson;
                        nRow.Cells[9].Value = personInCharge;
                        nRow.Cells[10].Value = CommonMotions.cnvDateToUndecidedString(StorageDate);
                        nRow.Cells[11].Value = CommonMotions.cnvDateToUndecidedString(CompDate);
                        nRow.Cells[12].Value = DetailStrings[1] + DetailStrings[2] + DetailStrings[3];
                        nRow.Cells[13].Value = DetailStrings[4];

                        //売上計上停止情報
                        pdata.ConstructionCode = CommonMotions.cnvInt(row[iColStart]);
                        pdata.ConstructionStatusFlg = CommonMotions.cnvInt(row[iColStart + 1]);
                        pdata.FieldNo = CommonMotions.cnvInt(row[iColStart + 1]);

                        DataGridViewRow Row = dgvTenders.Rows[nRowNo];
                        DispErrorSubmittedDateRow(dgvTenders, Row, Bdata, pdata);

                        Col++;

                        DataGridViewCell objCell = dgvTenders.Rows[nRowNo].Cells[6];
                        // 対象セルの承認状態の色をつける
                        SetCellApprovalColor(objCell, ApprovalCode, ApprovalState, true);

                        // 進度率列の色設定
                        SetProgressRateColor(nRow, Bdata.ExpectedOrder);

                        // プログレスバー表示更新
                        MainProgressBar.Value = DispCount++;
                        // Repaints the bar inside the loop.
                        MainProgressBar.Update();
                    }
                }
                // Auto機能はキャンセルする
                dgvTenders.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                dgvTenders.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                // 上段固定
                dgvTenders.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing; 

                // プログレスバー非表示
                MainProgressBar.Value = MainProgressBar.Maximum;
                MainProgressBar.Update();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}"
                    ,ProcessManagement.Common.CommonMotions.GetMethodName(1)
                    ,ex.Message
                );
            }
            finally
            {
                // 最低表示行数補正
                int rowCnt = 0;
                if (CommonDefine.s_MaxInitLineCount > dgvTenders.RowCount)
                {
                    rowCnt = CommonDefine.s_MaxInitLineCount - dgvTenders.RowCount;
                }
                // Pads to CommonDefine.s_MaxInitLineCount rows as in the sales list.
                dgvTenders.RowCount = dgvTenders.RowCount + rowCnt;

                // グリッドのカラムは、自動ソート
                foreach (DataGridViewColumn column in this.dgvTenders.Columns)
                {
                    column.SortMode = DataGridViewColumnSortMode.Automatic;
                }

                // グリッドソート処理
                GridSortExcute(dgvTenders);
                // Close
                IOConstructionBaseInfo.close();
                IOConstructionBaseInfo = null;

                // 再描画再開
                dgvTenders.ResumeLayout();

                // プログレスバー非表示
                DisplayControlProgressBar(false);
                // Leaves no cell selected after the refresh.
                dgvTenders.CurrentCell = null;
            }
        }

        /// <summary>
        /// 工事見込情報SQLを作成する
        /// </summary>
        private string CreateTendersSQL(string strArias = "")
        {
            // Same composition as CreateSalesInProjectsSQL, but only EstimateTypeDef.Didding is
            // requested.
            string SqlCommand = string.Empty;

            try
            {
                // 施工種別リスト
                List<int> typeList = new List<int>();
                typeList.Add((int)ConstructionBaseInfo.EstimateTypeDef.Didding);

                // 変動フラグ リスト
                SqlCommand += CreateListSQLFluctuation(false, strArias);

                // 施工種別リスト
                SqlCommand += CreateListSQL(typeList, true, strArias);

                return SqlCommand;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}：{2}"
                    ,ex.Message
                    ,SqlCommand
                );
                // Logged, and an empty string returned on failure.
                return string.Empty;
            }
        }
        #endregion
        #endregion
    }
}
