/*
 * Fills two DataGridViews on the menu form: one lists constructions whose status is "非 受 注" for
 * the chosen period or year, and the other lists completed constructions with a blank row at each
 * change of month and price totals shown only to administrators. Each display method builds a
 * SELECT that joins CONSTRUCTIONBASEINFO (A) with its detail rows (B, detail numbers up to 6) and
 * the person master. It adds a WHERE clause from a helper, optional search conditions and a
 * department filter, then reads the whole result into an ArrayList. A construction comes back as
 * one row per detail row, so the loops add a grid row only when ConstructionCode changes, and they
 * rely on the ORDER BY to keep those rows together. The shared m_AllData flag drops the year
 * filter for one refresh and is reset in each finally block, while m_NonOrderYear and
 * m_CompletionYear record the spinner value each department combo box was built for.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Text;

using log4net;

using ProcessManagement.Common;

using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms
{
    public partial class FrmMenu : Form
    {
        #region プライベート関数
        /// <summary>
        /// 未対応以外の見積提出期限が変動しうるステータスの工事を列挙したSQL文
        /// ・依頼受け中、見積提出、一般補修工事、仮受注、受注、部署引継、施工準備、施工開始、施工完了、請求準備、空家補修工事、HITs-V工事
        /// </summary>
        /// <returns>見積提出期限が変動するのSQL文</returns>
        private string CreateFluctuationProjectsSQL()
        {
            // strSQL is declared outside the try so the catch block can log whatever had been
            // built before the failure.
            string strSQL = string.Empty;

            try
            {
                List<int> lstFluctuationProject = new List<int>();

                // 依頼受け中
                lstFluctuationProject.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("依頼受け中")).Key);
                // 見積提出
                lstFluctuationProject.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("見積提出")).Key);
                // 一般補修工事
                lstFluctuationProject.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("一般補修工事")).Key);
                // 仮受注
                lstFluctuationProject.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("仮 受 注")).Key);
                // 受注
                lstFluctuationProject.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("受　　注")).Key);
                // 部署引継
                lstFluctuationProject.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("部署引継")).Key);
                // 施工準備
                lstFluctuationProject.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("施工準備")).Key);
                // 施工開始
                lstFluctuationProject.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("施工開始")).Key);
                // 施工完了
                lstFluctuationProject.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("施工完了")).Key);
                // 請求準備
                lstFluctuationProject.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("請求準備")).Key);
                // 空家補修工事
                lstFluctuationProject.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("空家補修工事")).Key);
                // HITs-V工事
                lstFluctuationProject.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("Hit'sV工事")).Key);

                // SQl文の作成 FluctuationProjectを作成し、それ以外のステータスもその後に追加する
                strSQL += CreateListSQLFluctuation(true, "");

                // ここで改めて指定したステータス以外を抽出する
                strSQL += CreateListSQL(lstFluctuationProject, false, "");

                // The result is the CreateListSQLFluctuation fragment followed directly by the
                // CreateListSQL fragment for the twelve keys collected above, with nothing
                // inserted between them.
                return strSQL;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", ex.Message, strSQL);
                // After a failure the method returns an empty string instead of a partial
                // fragment.
                return string.Empty;
            }
        }

        /// <summary>
        /// 未受注確認
        /// </summary>
        private void DispNonOrders()
        {
            // Both IO objects are closed in the finally block whether the method returns early,
            // finishes or throws.
            IOConstructionBaseInfo ioDB = new IOConstructionBaseInfo();
            IOMPersonInCharge Personio = new IOMPersonInCharge();
            var grid = dgvNonOrders;

            try
            {
                // Column 2 takes its heading from GridTitleString, indexed by the system master's
                // ConstructionNoBase value; the loop below fills that column with the period or
                // year value.
                grid.Columns[2].HeaderText = FrmMenu.GridTitleString[CommonMotions.SystemMasterData.ConstructionNoBase];

                // Layout stays suspended while rows are added and is resumed in the finally block.
                grid.SuspendLayout();

                if (m_AllData == false)
                {
                    if (m_bConstrSearchFlg)
                    {
                        // When a search is active and the all-data flag is off, the spinner is set
                        // to m_Period with its handler detached, so this change made by code does
                        // not run numUDNonOrder_ValueChanged while the grid is being rebuilt.
                        numUDNonOrder.ValueChanged -= numUDNonOrder_ValueChanged;
                        numUDNonOrder.Value = m_Period;
                        numUDNonOrder.ValueChanged += numUDNonOrder_ValueChanged;
                    }
                }

                // Old rows are removed before the query; an early return still reaches the finally
                // block, which pads the grid again with blank rows.
                grid.Rows.Clear();

                GC.Collect();

                // The seven leading columns fix the positions the loop reads: 0 code, 1 period or
                // year, 2 detail number, 3 detail text, 4 status, 5 estimate deadline, 6 sales
                // person name; A.* follows them.
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.Append("SELECT");
                sbSQL.Append(" A.ConstructionCode");

                // BasePeriodYear picks which field fills position 1, and CreateNonOrdersSQL uses
                // the same switch for its filter.
                if (CommonMotions.BasePeriodYear() == true)
                {
                    sbSQL.Append(", A.ConstructionPeriod");
                }
                else
                {
                    sbSQL.Append(", A.ConstructionYear");
                }

                sbSQL.Append(", B.DETAILNO");
                sbSQL.Append(", B.DETAILSTRING");
                sbSQL.Append(", A.ConstructionStatusFlg");
                sbSQL.Append(", A.EstimatesSubmitDeadline");
                sbSQL.Append(", C.PERSONNAME, A.* ");

                sbSQL.Append(" FROM CONSTRUCTIONBASEINFO A");
                // Search joins from DispSearchDataSQL go directly after table A, before the
                // comma-joined B and C tables.
                if (m_bConstrSearchFlg)
                {
                    DispSearchDataSQL(ref sbSQL);
                }

                sbSQL.Append(", CONSTRUCTIONBASEINFODETAIL B");
                sbSQL.Append(", PERSONINCHARGEMASTER C");
                // CreateNonOrdersSQL supplies the WHERE keyword, so every condition appended after
                // it starts with AND.
                sbSQL.Append(CreateNonOrdersSQL());

                sbSQL.Append(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                // A construction returns one result row per detail numbered up to 6; for example,
                // three such details give three result rows, which the loop reduces to one grid
                // row.
                sbSQL.AppendFormat(" AND B.DETAILNO <= {0}", 6);
                // C is effectively an inner join, so a construction whose sales person code has no
                // entry in PERSONINCHARGEMASTER returns no rows at all.
                sbSQL.Append(" AND C.PERSONCODE = A.SALESPERSONCODE");

                if (m_bConstrSearchFlg)
                {
                    DispSearchDataSQLWhere(ref sbSQL);
                }

                // 部署
                if (comboBox6.Items.Count > 0 && m_NonOrderYear == numUDNonOrder.Value)
                {
                    // The department filter is applied only when the combo box was already built
                    // for the current spinner value; a selected value of 0 or less means no
                    // department filter.
                    int Depcode;
                    Depcode = CommonMotions.cnvInt(this.comboBox6.SelectedValue);
                    if (Depcode > 0)
                    {
                        sbSQL.AppendFormat(" AND A.SalesDepCode = {0}", Depcode);
                    }
                }
                else
                {
                    // When the spinner value differs from the one the combo was built for, or the
                    // combo is empty, the old selection is cleared with TextChanged detached so no
                    // reload fires; the combo is rebuilt after the query.
                    this.comboBox6.TextChanged -= new EventHandler(comboBox6_TextChanged);
                    comboBox6.SelectedIndex = -1;
                    this.comboBox6.TextChanged += new EventHandler(comboBox6_TextChanged);
                }

                // Sorting by NonOrderDate and then by code keeps all detail rows of one
                // construction adjacent, which the ConstructionCode != oldcode check depends on;
                // the same code appearing again further down would create a second grid row.
                sbSQL.Append(" Order By A.NonOrderDate Desc, A.ConstructionCode Desc, B.DETAILNO ASC");

                ArrayList arConstructionDec = new ArrayList();

                // 表示項目のフラグをリセット
                Array.Clear(m_bDispFlag, 0, m_bDispFlag.Length);
                // m_bDispFlag is form-wide state; after this reset, entries 0 to 2 are true and
                // all others are false.
                m_bDispFlag[0] = true;
                m_bDispFlag[1] = true;
                m_bDispFlag[2] = true;

                // The progress bar is shown before the query and hidden again in the finally
                // block.
                DisplayControlProgressBar(true);

                // 存在チェック
                if (ioDB.ExecuteReader(sbSQL.ToString(), ref arConstructionDec, true) == false)
                {
                    return;
                }

                // An empty result returns before the department combo is rebuilt, so
                // m_NonOrderYear keeps its old value.
                if (arConstructionDec.Count == 0)
                {
                    return;
                }

                // The maximum counts result rows, not constructions, so iNow stays below it when a
                // construction has several detail rows; the assignment after the loop fills the
                // bar.
                this.MainProgressBar.Maximum = arConstructionDec.Count;

                // 部署のcombobooxの初期化
                if (comboBox6.Items.Count < 1 || m_NonOrderYear != numUDNonOrder.Value)
                {
                    // The column position passed to CreateDepCodeArray is the DBColumn3 name count
                    // plus 18, an offset into the A.* block, which starts after the leading
                    // columns.
                    int iColumnCount = Enum.GetNames(typeof(FrmMenu.DBColumn3)).Length + 18;
                    List<int> lstDepCode = new List<int>();
                    CreateDepCodeArray(arConstructionDec, iColumnCount, ref lstDepCode);

                    this.comboBox6.TextChanged -= new EventHandler(comboBox6_TextChanged);
                    SetcmbDepartment(comboBox6, lstDepCode);
                    this.comboBox6.TextChanged += new EventHandler(comboBox6_TextChanged);

                    // Recording the spinner value here lets the next call with the same value keep
                    // the department filter instead of clearing it.
                    m_NonOrderYear = numUDNonOrder.Value;
                }

                int iNow = 1;
                List<string> detailStrings = new List<string>();

                int PeriodCount;
                int oldperiod;
                int iColumnLength4DB;
                PeriodCount = 0;
                // oldperiod starts at the first row's period, so no separator goes above the first
                // group; a blank row is added each time the period changes, for example between
                // the rows of period 12 and those of period 11.
                oldperiod = CommonMotions.cnvInt(((object[])arConstructionDec[0])[1]);
                // The DBColumn3 name count is used as the number of leading columns, so A.* is
                // copied from that index onward.
                iColumnLength4DB = Enum.GetNames(typeof(FrmMenu.DBColumn3)).Length;
                int oldcode = 0;
                int icolum;

                // obj_close is sized for the base-info table columns and reused for every
                // construction; it is cleared before each copy so no value carries over from the
                // previous construction.
                icolum = Enum.GetNames(typeof(IOConstructionBaseInfo.TableColumn)).Length;
                object[] obj_close = new object[icolum];
                ConstructionBaseInfo dbclose = new ConstructionBaseInfo();

                // データの逐次取り出し
                foreach (object[] obj in arConstructionDec)
                {
                    int i = 0;

                    // i is always 0 here, so obj[i] and obj[i + 6] are simply positions 0 and 6.
                    int ConstructionCode = CommonMotions.cnvInt(obj[i]);
                    int Period = CommonMotions.cnvInt(obj[1]);
                    // Position 6 is C.PERSONNAME in the select list above, so strOrderDate carries
                    // the sales person name into cell 4.
                    string strOrderDate = CommonMotions.cnvString(obj[i + 6]);

                    if (ConstructionCode != oldcode)
                    {
                        // getDetailStrings collects this code's detail texts from the whole
                        // result; indexes 0 to 4 are read below, so a list with fewer than five
                        // entries throws, and the catch block logs it.
                        getDetailStrings(ConstructionCode, arConstructionDec, ref detailStrings);
                        oldcode = ConstructionCode;

                        // 表示用に配列整理
                        Array.Clear(obj_close, 0, obj_close.Length);
                        for (int no2 = 0; no2 < obj.Length - iColumnLength4DB; no2++)
                        {
                            obj_close[no2] = obj[no2 + iColumnLength4DB];
                        }
                        // Reader2Struct maps the copied A.* values into dbclose; this grid uses
                        // only its ConstructionCode.
                        ioDB.Reader2Struct(obj_close, ref dbclose);

                        if (oldperiod != Period)
                        {
                            oldperiod = Period;
                            grid.Rows.Add();
                            PeriodCount++;
                        }

                        int rowIndex;
                        rowIndex = grid.Rows.Add(1);

                        System.Windows.Forms.DataGridViewRow imagerow2 = grid.Rows[rowIndex];
                        imagerow2.Cells[0].Value = dbclose.ConstructionCode;//コードセット
                        // iNow numbers constructions 1, 2, 3 and so on, and separator rows get no
                        // number.
                        imagerow2.Cells[1].Value = iNow;
                        imagerow2.Cells[2].Value = Period;
                        imagerow2.Cells[3].Value = detailStrings[0];
                        imagerow2.Cells[4].Value = strOrderDate;
                        imagerow2.Cells[5].Value = detailStrings[4];
                        // Details 1 to 3 are joined with no separator between them.
                        imagerow2.Cells[6].Value = detailStrings[1] + detailStrings[2] + detailStrings[3];

                        PeriodCount++;

                        // iNow is written to the bar first and then advanced, so it also serves as
                        // the next row number.
                        this.MainProgressBar.Value = iNow++;
                        this.MainProgressBar.Update();
                    }
                }

                grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

                MainProgressBar.Value = MainProgressBar.Maximum;
                MainProgressBar.Update();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // m_AllData is reset on every exit, so a request for all data covers only one
                // refresh.
                m_AllData = false;

                if (CommonDefine.s_MaxInitLineCount > grid.RowCount)
                {
                    // Blank rows pad the grid up to s_MaxInitLineCount; for example, 12 filled
                    // rows with a limit of 30 gain 18 blank rows, and a grid already at or above
                    // the limit is left unchanged.
                    grid.RowCount += CommonDefine.s_MaxInitLineCount - grid.RowCount;
                }

                foreach (DataGridViewColumn clm in grid.Columns)
                {
                    // Sorting by header click is turned on for every column before GridSortExcute
                    // is called.
                    clm.SortMode = DataGridViewColumnSortMode.Automatic;
                }

                GridSortExcute(grid);

                ioDB.close();
                ioDB = null;

                Personio.close();
                Personio = null;


                // This call balances the SuspendLayout made at the start of the try block.
                grid.ResumeLayout();

                DisplayControlProgressBar(false);
                // Clearing CurrentCell leaves no cell selected after the refresh.
                grid.CurrentCell = null;
            }
        }
        #endregion

        /// <summary>
        /// 未受注条件作成
        /// </summary>
        /// <returns>条件文</returns>
        private string CreateNonOrdersSQL()
        {
            // The builder is declared outside the try so the catch block can log the partial text.
            StringBuilder sbCreateNonOrderSQL = new StringBuilder();

            try
            {
                // The single status key is found by the exact text "非 受 注"; if it is missing,
                // First throws and the method returns an empty string, so the WHERE clause
                // disappears.
                List<int> lstNotOrder = new List<int>();

                // 未受注
                lstNotOrder.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key);

                sbCreateNonOrderSQL.Append(" WHERE (");
                sbCreateNonOrderSQL.Append(CreateListSQL(lstNotOrder, false, ""));
                // With m_AllData true the period or year condition is left out and every non-order
                // construction is listed; for example, with the spinner at 2024 and BasePeriodYear
                // false, " And ConstructionYear = 2024" is added.
                if (m_AllData == false)
                {
                    if (CommonMotions.BasePeriodYear())
                    {
                        sbCreateNonOrderSQL.AppendFormat(" And CONSTRUCTIONPERIOD = {0}", numUDNonOrder.Value);
                    }
                    else
                    {
                        sbCreateNonOrderSQL.AppendFormat(" And ConstructionYear = {0}", numUDNonOrder.Value);
                    }
                }

                return sbCreateNonOrderSQL.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", ex.Message, sbCreateNonOrderSQL.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// 工事一覧グリッド設定（部署選択で変更）
        /// </summary>
        private void DispCompletionOfConstruction()
        {
            // Both IO objects are closed in the finally block on every exit path.
            IOConstructionBaseInfo ioDB = new IOConstructionBaseInfo();
            IOMPersonInCharge Personio = new IOMPersonInCharge();
            var grid = dgvCompletionOfConstruction;

            try
            {
                if (m_AllData == false)
                {
                    if (m_bConstrSearchFlg)
                    {
                        // As in DispNonOrders, the spinner takes m_Period with
                        // numUDCompletion_ValueChanged detached, so setting it from code does not
                        // start another refresh.
                        numUDCompletion.ValueChanged -= numUDCompletion_ValueChanged;
                        numUDCompletion.Value = m_Period;
                        numUDCompletion.ValueChanged += numUDCompletion_ValueChanged;
                    }
                }

                grid.Rows.Clear();

                GC.Collect();

                // Here there are eight leading columns: code, period or year, detail number,
                // detail text, status, completion date, sales person name (C) and construction
                // person name (D), followed by A.* and Btbl.*; DispCompOfConstrGrid reads
                // positions 6 and 7 as the two names.
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.Append("SELECT");
                sbSQL.Append(" A.ConstructionCode");

                if (CommonMotions.BasePeriodYear() == true)
                {
                    sbSQL.Append(", A.ConstructionPeriod");
                }
                else
                {
                    sbSQL.Append(", A.ConstructionYear");
                }

                sbSQL.Append(", B.DETAILNO");
                sbSQL.Append(", B.DETAILSTRING");
                sbSQL.Append(", A.ConstructionStatusFlg");  //工事ステータス
                sbSQL.Append(", A.ConstructionCompletionDate"); //完工日
                sbSQL.Append(", C.PERSONNAME");         //担当者
                sbSQL.Append(", D.PERSONNAME");
                sbSQL.Append(", A.*, Btbl.*");

                sbSQL.Append(" FROM CONSTRUCTIONBASEINFO A");
                // D is a LEFT JOIN, so a construction with no matching construction person still
                // appears, with a null name.
                sbSQL.Append(" LEFT JOIN  PERSONINCHARGEMASTER D"); //工事担当者名取得
                sbSQL.Append(" ON D.PERSONCODE = A.CONSTRUCTIONPERSONCODE");

                if (m_bConstrSearchFlg)
                {
                    DispSearchDataSQL(ref sbSQL);
                }

                // PeriodAvoidance is joined on both code and current status, so its columns are
                // null when no record exists for the construction's present status.
                sbSQL.Append(" Left Join PeriodAvoidance As Btbl");
                sbSQL.Append("    On Btbl.ConstructionCode = A.ConstructionCode");
                sbSQL.Append("    And Btbl.ConstructionStatusFlg = A.ConstructionStatusFlg");

                sbSQL.Append(", CONSTRUCTIONBASEINFODETAIL B");
                sbSQL.Append(", PERSONINCHARGEMASTER C");
                // CreateCompletionOfConstructionSQL with the "A." prefix supplies the WHERE
                // clause, so the conditions after it start with AND.
                sbSQL.Append(CreateCompletionOfConstructionSQL("A."));

                sbSQL.AppendFormat(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE AND B.DETAILNO <= {0}", 6);
                sbSQL.Append(" AND C.PERSONCODE = A.SALESPERSONCODE");

                if (m_bConstrSearchFlg)
                {
                    DispSearchDataSQLWhere(ref sbSQL);
                }

                // 部署
                if (comboBox7.Items.Count > 0 && m_CompletionYear == numUDCompletion.Value)
                {
                    // This list filters on the construction department ConstrDepCode, while the
                    // non-order list filters on SalesDepCode.
                    int Depcode;
                    Depcode = CommonMotions.cnvInt(this.comboBox7.SelectedValue);
                    if (Depcode > 0)
                    {
                        sbSQL.AppendFormat(" AND A.ConstrDepCode = {0}", Depcode);
                    }
                }
                else
                {
                    this.comboBox7.TextChanged -= new EventHandler(comboBox7_TextChanged);
                    comboBox7.SelectedIndex = -1;
                    this.comboBox7.TextChanged += new EventHandler(comboBox7_TextChanged);
                }

                // Each construction sorts by RevCompleteDate, falling back to BillingDate and then
                // to ConstructionCompletionDate when a date is unset; for example, a construction
                // with no revised date but with a billing date sorts by the billing date, newest
                // first.
                sbSQL.Append(" Order By");
                sbSQL.Append(" Case DATE_FORMAT(A.RevCompleteDate, '%Y/%m/%d')");
                // The unset-date test compares the DATE_FORMAT text with DateTime.MinValue's short
                // date in the current culture, so it matches only where that culture's pattern
                // gives the same year/month/day text, such as 0001/01/01.
                sbSQL.AppendFormat(" When '{0}'", DateTime.MinValue.Date.ToShortDateString());
                sbSQL.Append(" Then");
                sbSQL.Append("      (Case DATE_FORMAT(A.BillingDate, '%Y/%m/%d')");
                sbSQL.AppendFormat("       When '{0}' then A.ConstructionCompletionDate", DateTime.MinValue.Date.ToShortDateString());
                sbSQL.Append("             Else A.BillingDate End)");
                sbSQL.Append(" else A.RevCompleteDate End Desc");
                // Within the same date, code, status and detail number in ascending order keep
                // each construction's detail rows adjacent for the grid loop.
                sbSQL.Append(", A.ConstructionCode Asc");
                sbSQL.Append(", A.ConstructionStatusFlg Asc");

                sbSQL.Append(", B.DETAILNO ASC");

                ArrayList arConstruction = new ArrayList();

                // 表示項目のフラグをリセット
                Array.Clear(m_bDispFlag, 0, m_bDispFlag.Length);
                m_bDispFlag[0] = true;
                m_bDispFlag[1] = true;
                m_bDispFlag[2] = true;

                // グリッド設定
                DisplayControlProgressBar(true);

                // 存在チェック
                if (ioDB.ExecuteReader(sbSQL.ToString(), ref arConstruction, true) == false)
                {
                    return;
                }

                // An empty or failed result returns here, before the total labels are hidden, so
                // they keep the visibility the previous refresh left.
                if (arConstruction.Count == 0)
                {
                    return;
                }

                this.MainProgressBar.Maximum = arConstruction.Count;

                // 部署のcombobooxの初期化
                if (comboBox7.Items.Count < 1 || m_CompletionYear != numUDCompletion.Value)
                {
                    // The department column position is the DBColumn4 name count plus 22, an
                    // offset into the A.* block after the eight leading columns.
                    int iColumnCout = Enum.GetNames(typeof(FrmMenu.DBColumn4)).Length + 22;
                    List<int> lstDepCode = new List<int>();
                    CreateDepCodeArray(arConstruction, iColumnCout, ref lstDepCode);

                    this.comboBox7.TextChanged -= new EventHandler(comboBox7_TextChanged);
                    SetcmbDepartment(comboBox7, lstDepCode);
                    this.comboBox7.TextChanged += new EventHandler(comboBox7_TextChanged);

                    m_CompletionYear = numUDCompletion.Value;
                }

                // Every total label is hidden first and shown again below only for administrators.
                lblCompTitle01.Visible = false;
                lblCompTitle02.Visible = false;
                lblCompTitle03.Visible = false;
                lblCompTitle04.Visible = false;
                lblCompTotal01.Visible = false;
                lblCompTotal02.Visible = false;
                lblCompTotal03.Visible = false;
                lblCompTotal04.Visible = false;

                if (arConstruction.Count != 0)
                {
                    // DispCompOfConstrGrid logs its own exceptions, so the totals below are
                    // computed even if filling the grid fails.
                    DispCompOfConstrGrid(ioDB, arConstruction);
                }

                grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

                MainProgressBar.Value = MainProgressBar.Maximum;
                MainProgressBar.Update();

                //請求準備件数
                int[] iDivStatusList = new int[] {
                        CommonDefine.ProjectsStatus.First(x => x.Value.Equals("請求準備")).Key,
                        CommonDefine.ProjectsStatus.First(x => x.Value.Equals("請求確認")).Key
                };

                // 昨年度分の受注集計額表示
                long[] bPrice = new long[iDivStatusList.Length];
                // bPrice is filled for the spinner value minus one, and fPrice for the spinner
                // value itself.
                CalcOrdersDecisionPrice(numUDCompletion.Value - 1, iDivStatusList, ref bPrice);
                long[] fPrice = new long[iDivStatusList.Length];
                CalcOrdersDecisionPrice(numUDCompletion.Value, iDivStatusList, ref fPrice);

                // Label 01 shows last year's sum over both statuses, 02 this year's sum, and 03
                // and 04 this year's amounts for each status; for example, 1234567 shows as
                // \1,234,567- with a leading backslash and a trailing hyphen.
                lblCompTotal01.Text = "\\" + (bPrice[0] + bPrice[1]).ToString("#,0") + "-";
                lblCompTotal02.Text = "\\" + (fPrice[0] + fPrice[1]).ToString("#,0") + "-";
                lblCompTotal03.Text = "\\" + fPrice[0].ToString("#,0") + "-";
                lblCompTotal04.Text = "\\" + fPrice[1].ToString("#,0") + "-";

                bool isAdmin = false;
                // A user counts as administrator when their person code equals AdminCode or their
                // security rank equals the first entry of SecurityRankList.
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode || CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[0].Key)
                {
                    isAdmin = true;
                }

                if (isAdmin)
                {
                    lblCompTitle01.Visible = true;
                    lblCompTitle02.Visible = true;
                    lblCompTitle03.Visible = true;
                    lblCompTitle04.Visible = true;
                    lblCompTotal01.Visible = true;
                    lblCompTotal02.Visible = true;
                    lblCompTotal03.Visible = true;
                    lblCompTotal04.Visible = true;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // m_AllData is reset on every exit, so the all-data request applies to this one
                // refresh only.
                m_AllData = false;

                if (CommonDefine.s_MaxInitLineCount > grid.RowCount)
                {
                    // Blank rows pad the grid up to s_MaxInitLineCount, and a grid already at that
                    // size or larger is left unchanged.
                    grid.RowCount += CommonDefine.s_MaxInitLineCount - grid.RowCount;
                }

                foreach (DataGridViewColumn clm in grid.Columns)
                {
                    clm.SortMode = DataGridViewColumnSortMode.Automatic;
                }

                GridSortExcute(grid);
                // This ResumeLayout balances the SuspendLayout call made inside
                // DispCompOfConstrGrid.
                grid.ResumeLayout();

                ioDB.close();
                ioDB = null;

                Personio.close();
                Personio = null;


                DisplayControlProgressBar(false);
                grid.CurrentCell = null;
            }

        }


        /// <summary>
        /// 工事一覧グリッド表示
        /// </summary>
        /// <param name="cbiDB"></param>
        /// <param name="arData"></param>
        private void DispCompOfConstrGrid(IOConstructionBaseInfo cbiDB, ArrayList arData)
        {
            // Adds one grid row per construction, with a blank row wherever the chosen completion
            // month changes; arData must be the caller's result, sorted by the same date fallback,
            // or the month separators will not fall in order.
            var grid = dgvCompletionOfConstruction;
            grid.Columns[2].HeaderText = FrmMenu.GridTitleString[CommonMotions.SystemMasterData.ConstructionNoBase];

            try
            {
                // Layout suspended here is resumed in the caller's finally block, not in this
                // method.
                grid.SuspendLayout();

                int iNow = 1;

                List<string> detailStrings = new List<string>();

                //修正のため年度月数を取得
                int monthry = GetMonthryCount();

                if (monthry > 2)
                {
                    monthry--;
                }

                int iColumnLength4DB;
                // The DBColumn4 name count is the number of leading columns, so exactly field A.*
                // values are copied starting from that index.
                iColumnLength4DB = Enum.GetNames(typeof(FrmMenu.DBColumn4)).Length;
                int field = Enum.GetNames(typeof(IOConstructionBaseInfo.TableColumn)).Length;
                object[] obj_close = new object[field];
                // q points one column past the end of the A.* block, inside the PeriodAvoidance
                // columns; row[q] and row[q + 1] fill objmonthly.
                int q = iColumnLength4DB + field + 1;
                ConstructionBaseInfo dbclose = new ConstructionBaseInfo();
                PeriodAvoidance objmonthly = new PeriodAvoidance();

                // arData[0] is read without a count check; the caller only gets here after
                // rejecting an empty result.
                object[] obj = (object[])arData[0];

                // The first row's three date columns at these offsets seed CompleteDate, falling
                // back from the third to the second to the first when unset, so the first
                // construction gets a separator only if its month differs from this seed.
                DateTime MaxDate = CommonMotions.cnvDate(obj[iColumnLength4DB + 14]);  //rev
                DateTime BillingDate = CommonMotions.cnvDate(obj[iColumnLength4DB + 49]);     //bill
                DateTime CompleteDate = CommonMotions.cnvDate(obj[iColumnLength4DB + 55]);     //comple

                if (CompleteDate == DateTime.MinValue.Date)
                {
                    CompleteDate = BillingDate.Date == DateTime.MinValue.Date ? MaxDate : BillingDate;
                }


                int oldcode = 0;
                int icheck = 0;

                foreach (object[] row in arData)
                {
                    int ConstructionCode = CommonMotions.cnvInt(row[0]);
                    // Positions 6 and 7 are C.PERSONNAME and D.PERSONNAME in the caller's select
                    // list, and they fill cells 6 and 7.
                    string ConstructionName = CommonMotions.cnvString(row[6]);
                    string OwnerName = CommonMotions.cnvString(row[7]);

                    // An empty construction person name is displayed as s_UndecidedString.
                    if (OwnerName.Length == 0)
                    {
                        OwnerName = CommonDefine.s_UndecidedString;
                    }

                    // Only the first result row of each code produces a grid row; the rows after
                    // it are the same construction's other details.
                    if (ConstructionCode != oldcode)
                    {
                        getDetailStrings(ConstructionCode, arData, ref detailStrings);
                        oldcode = ConstructionCode;

                        // 表示用に配列整理
                        Array.Clear(obj_close, 0, obj_close.Length);
                        for (int no = 0; no < field; no++)
                        {
                            obj_close[no] = row[no + iColumnLength4DB];
                        }
                        cbiDB.Reader2Struct(obj_close, ref dbclose);

                        // objmonthly is reused for every construction and passed to
                        // DispErrorSubmittedDateRow together with dbclose.
                        objmonthly.ConstructionCode = CommonMotions.cnvInt(row[q]);
                        objmonthly.ConstructionStatusFlg = CommonMotions.cnvInt(row[q + 1]);
                        objmonthly.FieldNo = CommonMotions.cnvInt(row[q + 1]);

                        // groupdatetime is the previous construction's month as a six-digit
                        // year-and-month number, so the comparison ignores the day.
                        int groupdatetime = CommonMotions.cnvInt(CompleteDate.ToString("yyyyMM"));

                        DateTime RevCompDate = dbclose.ConstructionCompletionDate;
                        DateTime BillDate = dbclose.BillingDate;
                        DateTime CompDate = dbclose.RevCompleteDate;
                        // RevCompDate holds ConstructionCompletionDate and CompDate holds
                        // RevCompleteDate, so the chosen date follows the same fallback order as
                        // the ORDER BY: revised completion date, else billing date, else
                        // completion date.
                        CompDate = CompDate == DateTime.MinValue.Date ? (BillDate.Date == DateTime.MinValue.Date ? RevCompDate : BillDate) : CompDate;
                        int rowdatetime = CommonMotions.cnvInt(CompDate.ToString("yyyyMM"));

                        // 月の切り替わりがわかるように行追加
                        if (groupdatetime != rowdatetime)
                        {
                            // Because rows are sorted by this date in descending order, each blank
                            // row marks a step back to an earlier month.
                            grid.Rows.Add();
                            icheck++;
                        }

                        DateTime Rev = dbclose.ConstructionCompletionDate;
                        DateTime Bill = dbclose.BillingDate;
                        CompleteDate = dbclose.RevCompleteDate;
                        // CompleteDate gets the same fallback result and becomes the basis of
                        // comparison for the next construction.
                        CompleteDate = CompleteDate == DateTime.MinValue.Date ? (Bill.Date == DateTime.MinValue.Date ? Rev : Bill) : CompleteDate;

                        int BizcountYear = 0;
                        if (CommonMotions.BasePeriodYear())
                        {
                            // Cell 2 shows the period or the year, following the same
                            // BasePeriodYear switch as the SQL.
                            BizcountYear = dbclose.ConstructionPeriod;
                        }
                        else
                        {
                            BizcountYear = dbclose.ConstructionYear;
                        }

                        //新規行作成+値の代入
                        int gridindex = grid.Rows.Add(1);

                        DataGridViewRow imagerow = grid.Rows[gridindex];
                        imagerow.Cells[0].Value = dbclose.ConstructionCode.ToString();
                        imagerow.Cells[1].Value = iNow;
                        imagerow.Cells[2].Value = BizcountYear;
                        imagerow.Cells[3].Value = detailStrings[0];
                        imagerow.Cells[4].Value = string.Empty;
                        // The status text is looked up in ProjectsStatus by the construction's
                        // status flag.
                        imagerow.Cells[5].Value = CommonDefine.ProjectsStatus[dbclose.ConstructionStatusFlg];
                        imagerow.Cells[6].Value = ConstructionName;
                        imagerow.Cells[7].Value = OwnerName;
                        imagerow.Cells[8].Value = CommonMotions.cnvDateToUndecidedString(dbclose.OrderDate);
                        imagerow.Cells[9].Value = CommonMotions.cnvDateToUndecidedString(dbclose.RevCompleteDate);
                        imagerow.Cells[10].Value = CommonMotions.cnvDateToUndecidedString(dbclose.BillingDate);
                        imagerow.Cells[11].Value = CommonMotions.cnvDateToUndecidedString(dbclose.ConstructionStartingDate);
                        imagerow.Cells[12].Value = CommonMotions.cnvDateToUndecidedString(dbclose.ConstructionCompletionDate);
                        imagerow.Cells[13].Value = detailStrings[1] + detailStrings[2] + detailStrings[3];
                        imagerow.Cells[14].Value = detailStrings[4];
                        DataGridViewRow errchk = dgvCompletionOfConstruction.Rows[gridindex];
                        // errchk is the same row as imagerow; DispErrorSubmittedDateRow receives
                        // it together with dbclose and the PeriodAvoidance values.
                        DispErrorSubmittedDateRow(grid, errchk, dbclose, objmonthly);
                        icheck++;
                        // iNow is shown on the progress bar and then advanced, so it also numbers
                        // the next construction.
                        MainProgressBar.Value = iNow++;
                        MainProgressBar.Update();
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows added before a failure stay in the grid, and control returns to the caller,
                // which goes on to the totals.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
    }
}
