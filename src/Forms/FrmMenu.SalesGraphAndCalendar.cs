/*
 * Builds the SQL behind the completed-construction search, totals order and sales amounts per
 * status for one period, and drives the order-status column chart and the one-month action
 * calendar on the menu form. The chart path runs DispSalesGraph, then SetPeriodYear and
 * SetcmbDepartment (on first display only), then GetData, which runs the SQL from
 * CreateGraphDataSQL and adds salary, expense and outsourcing figures row by row. The calendar
 * path is ClearActionList, then DispActionCalender for the header rows, then DispCompanyEvent once
 * per person row. Every method logs and swallows its own exceptions, so callers see an empty or
 * partial result rather than an error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using log4net;


using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.DataEntry;
using ProcessManagement.Forms.ControlsAction;


using IOAccess = ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Forms
{
    public partial class FrmMenu : Form
    {
        /// <summary>
        /// Returns the text of the completed-construction search, built for the two statuses "請求準備"
        /// and "請求確認", or an empty string if building it throws (for example when either status
        /// name is absent from ProjectsStatus, because First then throws).
        /// </summary>
        private String CreateCompletionOfConstructionSQL(String strArias = "")
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                //施工完了検索初期プロセスを指定
                List<int> lstCan = new List<int>();
                // Status codes are looked up by their display text, so renaming an entry in
                // ProjectsStatus breaks this search.
                lstCan.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("請求準備")).Key);
                lstCan.Add(CommonDefine.ProjectsStatus.First(x => x.Value.Equals("請求確認")).Key);

                // The two helper outputs are concatenated in this order; the year filter below is
                // appended straight onto the end of the combined text and refers to alias A.
                strSQL.Append(CreateListSQLFluctuation(false, strArias));
                strSQL.Append(CreateListSQL(lstCan, false, strArias));

                // With m_AllData set no year filter is added and every matching period is listed;
                // otherwise numUDCompletion decides the period or year.
                if (!m_AllData)
                {
                    //年度指定
                    if (CommonMotions.BasePeriodYear())
                        strSQL.AppendFormat(" And A.CONSTRUCTIONPERIOD = {0}", numUDCompletion.Value);
                    else
                        strSQL.AppendFormat(" And A.ConstructionYear = {0}", numUDCompletion.Value);
                }
                return strSQL.ToString();
            }
            catch (Exception ex)
            {
                // The partly built SQL is logged with the error so the failing statement can be
                // seen.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// 受注金額計算
        /// </summary>
        /// <param name="Period">期</param>
        /// <param name="Status">引合・(受注後)プロセスの値を配列で渡してください</param>
        /// <param name="lArrayRet">計算結果（ポインタ渡し Status 個数分）</param>
        private void CalcOrdersDecisionPrice(Decimal Period, int[] Status, ref long[] lArrayRet)
        {
            // The connection is closed in finally, so every exit path, including the early returns
            // below, releases it.
            IOAccess.IOConstructionBaseInfo ioCstrBase = new IOAccess.IOConstructionBaseInfo();
            try
            {
                StringBuilder sbSql = new StringBuilder();
                // Selected columns are read by position further down: 0 status, 1 base-info order
                // price, 2 ledger order price, 3 billed amount.
                sbSql.Append("SELECT");
                sbSql.Append(" A.CONSTRUCTIONSTATUSFLG");
                sbSql.Append(", SUM(A.ORDERSDECISIONPRICE)");
                sbSql.Append(", SUM(B.ORDERSDECISIONPRICE)");
                sbSql.Append(", SUM(C.REQUESTAMOUNT)");
                sbSql.Append(" FROM CONSTRUCTIONBASEINFO A");
                sbSql.Append(" LEFT JOIN CONSTRUCTIONLEDGER B ON B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");

                // Billing is summed per construction code inside the subquery first, so several
                // billing heads for one construction add up instead of multiplying the joined
                // rows.
                sbSql.Append(" LEFT JOIN (SELECT CX.REQCONSTRUCTIONCODE, SUM(CX.REQUESTAMOUNT) AS REQUESTAMOUNT FROM REQUESTHEAD CX");
                sbSql.Append(" Group By CX.REQCONSTRUCTIONCODE) As C");
                sbSql.Append(" ON C.REQCONSTRUCTIONCODE = A.CONSTRUCTIONCODE");

                // BasePeriodYear chooses whether Period is matched against the period column or
                // the year column.
                if (CommonMotions.BasePeriodYear())
                    sbSql.AppendFormat(" WHERE A.CONSTRUCTIONPERIOD = {0}", Period);
                else
                    sbSql.AppendFormat(" WHERE A.ConstructionYear = {0}", Period);

                // Rows whose JOINFLG is 2 are left out of both totals.
                sbSql.AppendFormat(" AND A.JOINFLG != {0}", 2); //非連動

                // Builds the IN list from every Status entry; for Status {5, 7} the text becomes "
                // AND A.CONSTRUCTIONSTATUSFLG IN ( 5, 7)".
                sbSql.Append(" AND A.CONSTRUCTIONSTATUSFLG IN (");
                for (int i = 0; i < Status.Length; i++)
                {
                    if (i != 0)
                        sbSql.Append(",");
                    sbSql.AppendFormat(" {0}", Status[i]);
                }
                sbSql.Append(")");
                sbSql.Append(" GROUP BY A.CONSTRUCTIONSTATUSFLG");
                sbSql.Append(" ORDER BY A.CONSTRUCTIONSTATUSFLG");

                // On a failed read or an empty result the method returns before the output array
                // is cleared, so lArrayRet keeps whatever the caller put in it.
                ArrayList alRetList = new ArrayList();
                if (!ioCstrBase.ExecuteReader(sbSql.ToString(), ref alRetList))
                    return;

                if (alRetList.Count == 0)
                    return;

                // After the clear, a status with no row in the result leaves its slot at 0.
                long iPrice1 = 0;
                long iPrice2 = 0;
                long iPrice3 = 0;

                //出力配列初期化
                Array.Clear(lArrayRet, 0, lArrayRet.Length);

                // Each result row is one status group; only groups that match Status[0] or
                // Status[1] write a value, so lArrayRet needs at least two elements and further
                // Status entries only widen the query.
                foreach (object[] row in alRetList)
                {
                    // cnvLong is applied to each sum, including ones that come back null from the
                    // left joins when no ledger or billing row exists.
                    iPrice1 = CommonMotions.cnvLong(row[1]);
                    iPrice2 = CommonMotions.cnvLong(row[2]);
                    iPrice3 = CommonMotions.cnvLong(row[3]);
                    // A Status[0] row fills slot 0 (order amount) and a Status[1] row fills slot 1
                    // (sales amount); which of the three sums is used depends on the product type
                    // and, for construction, on the period.
                    if (CommonMotions.cnvInt(row[0]) == Status[0])
                    {
                        //受注金額
                        switch (ProductDefine.ProductType)
                        {
                            case ProductDefine.ProductTypes.Construction: //工事
                                // For construction, periods from 16 on take the ledger order price
                                // and earlier ones the base-info price; period 15 therefore gives
                                // iPrice1 and period 16 gives iPrice2.
                                if (Period >= 16)
                                    lArrayRet[0] = iPrice2;
                                else
                                    lArrayRet[0] = iPrice1;
                                break;
                            case ProductDefine.ProductTypes.Product: //製品
                                lArrayRet[0] = iPrice2;
                                break;
                            case ProductDefine.ProductTypes.Development: //開発
                                lArrayRet[0] = iPrice2;
                                break;
                            case ProductDefine.ProductTypes.Manufacture: //製造
                                lArrayRet[0] = iPrice3;
                                break;
                        }
                    }
                    else if (CommonMotions.cnvInt(row[0]) == Status[1])
                    {
                        //売上金額
                        switch (ProductDefine.ProductType)
                        {
                            case ProductDefine.ProductTypes.Construction: //工事
                                // Construction sales from period 16 on come from the billed total,
                                // earlier ones from the base-info order price.
                                if (Period >= 16)
                                    lArrayRet[1] = iPrice3;
                                else
                                    lArrayRet[1] = iPrice1;
                                break;
                            // Product, development and manufacture share one branch and always
                            // report the billed total as sales.
                            case ProductDefine.ProductTypes.Product: //製品
                            case ProductDefine.ProductTypes.Development: //開発
                            case ProductDefine.ProductTypes.Manufacture: //製造
                                lArrayRet[1] = iPrice3;
                                break;
                        }
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                // Errors only log; lArrayRet may be left cleared with only some slots written.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                ioCstrBase.close();
                ioCstrBase = null;
            }
        }

        #region　受注状況

        //受注状況データ表示
        private void DispSalesGraph(Boolean bInitFlg = false)
        {
            try
            {
                // Refreshes the search-title labels from the period currently in SalseGraphNum
                // before the chart is rebuilt.
                CommonMotions.SetSerchTitle(label36, label38, this.SalseGraphNum, label37);

                // Layout is suspended while series are replaced and resumed in finally, so it
                // resumes even when building fails.
                chartSalesGraph.SuspendLayout();

                //値をクリアする。
                chartSalesGraph.Series.Clear();

                System.GC.Collect();

                // On first display the period control is set up before the department list,
                // because the department query is built from the period value.
                if (bInitFlg)
                {
                    // bGraphNotDrow stays true only while the period and department controls are
                    // being repopulated.
                    this.bGraphNotDrow = true;
                    //期
                    SetPeriodYear();

                    //部署
                    SetcmbDepartment();

                    this.bGraphNotDrow = false;
                }

                // GetData returns a table with a name column and seven amount columns; it may have
                // no rows when the query fails or finds nothing.
                DataSet ds = GetData();

                chartSalesGraph.DataSource = ds;
                //繰り返し、第1フィールドを除外し、第2フィールドから合計金額をChartに表示する。
                for (int i = 1; i < ds.Tables[0].Columns.Count; i++)
                {
                    // One column series is created per amount column, named after the column, so
                    // the legend shows the column headings.
                    string seriesName = ds.Tables[0].Columns[i].ColumnName;
                    chartSalesGraph.Series.Add(seriesName);

                    // Column type with the Cylinder drawing style set further down gives each
                    // series rounded bars.
                    chartSalesGraph.Series[seriesName].ChartType = SeriesChartType.Column;

                    //X軸は現場代理人コード。Y軸は合計金額を設定する。
                    chartSalesGraph.Series[seriesName].XValueMember = ds.Tables[0].Columns[0].ColumnName.ToString();

                    //目盛りを非表示に設定する。
                    chartSalesGraph.ChartAreas[0].AxisX.MajorGrid.Enabled = false;
                    chartSalesGraph.ChartAreas[0].AxisX.MinorGrid.Enabled = false;

                    // Binds each series to its own column by name; the points are only read in by
                    // DataBind at the end.
                    chartSalesGraph.Series[seriesName].YValueMembers = seriesName;

                    //色の設定
                    switch (i)
                    {
                        // Colours follow column position, so the seven amount columns from GetData
                        // get seven distinct colours; an eighth column would fall to the default
                        // branch and get the chart's default colour.
                        case 1: chartSalesGraph.Series[seriesName].Color = Color.Lime; break;
                        case 2: chartSalesGraph.Series[seriesName].Color = Color.Yellow; break;
                        case 3: chartSalesGraph.Series[seriesName].Color = Color.Cyan; break;
                        case 4: chartSalesGraph.Series[seriesName].Color = Color.Blue; break;
                        case 5: chartSalesGraph.Series[seriesName].Color = Color.SkyBlue; break;
                        case 6: chartSalesGraph.Series[seriesName].Color = Color.NavajoWhite; break;
                        case 7: chartSalesGraph.Series[seriesName].Color = Color.Orange; break;
                        default: break;
                    }

                    chartSalesGraph.Series[seriesName].SetCustomProperty("DrawingStyle", "Cylinder");
                }

                // The Y axis shows thousands separators and the yen unit, for example 1234567 as
                // "1,234,567円".
                chartSalesGraph.ChartAreas[0].AxisY.LabelStyle.Format = "#,##0円";

                //value代入
                chartSalesGraph.DataBind();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                // Runs even after an exception, so the chart is never left with layout suspended.
                chartSalesGraph.ResumeLayout();
            }
        }

        //部署
        private void SetcmbDepartment()
        {
            // Fills the department combo for the selected period, with a leading blank entry of
            // code 0 that the graph SQL treats as the whole company.
            IOAccess.IOMDepartment ioMDepartment = new IOAccess.IOMDepartment();
            try
            {
                // TextChanged is detached while the list is rebuilt so clearing and rebinding do
                // not fire the handler; finally reattaches it on every path.
                cmbDepartment.TextChanged -= new System.EventHandler(this.cmbDepartment_TextChanged);
                // The current selection is saved first and reapplied after rebinding; if that code
                // is not in the new list the selection is not kept.
                int iCode = CommonMotions.cnvInt(cmbDepartment.SelectedValue);

                // The department list depends on the period, which is why SetPeriodYear must run
                // before this.
                int iPeriod = CommonMotions.cnvInt(this.SalseGraphNum.Value);

                StringBuilder sbSQL = new StringBuilder();
                CommonMotions.CreateDepCombBoxSQL(ref sbSQL, iPeriod, false, false, true);

                ArrayList alList = new ArrayList();
                // A failed read returns early with the existing items left in place, and finally
                // still reattaches the handler.
                if (!ioMDepartment.ExecuteReader(sbSQL.ToString(), ref alList))
                    return;

                List<KeyValuePair<int, string>> lstItems = new List<KeyValuePair<int, string>>();
                // Code 0 with empty text is always the first item, whatever the query returns.
                lstItems.Add(new KeyValuePair<int, string>(0, ""));
                foreach (object[] workitem in alList)
                {
                    KeyValuePair<int, string> workPair
                        = new KeyValuePair<int, string>(CommonMotions.cnvInt(workitem[0]), CommonMotions.cnvString(workitem[1]));
                    lstItems.Add(workPair);
                }
                // DataSource is cleared before Items, because the items of a data-bound combo
                // cannot be cleared directly.
                cmbDepartment.DataSource = null;
                cmbDepartment.Items.Clear();
                cmbDepartment.Text = "";
                //コンボボックス初期化
                ComboBoxAction.InitDataSetCombBox(cmbDepartment, lstItems, true);
                cmbDepartment.SelectedValue = iCode;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                ioMDepartment.close();
                ioMDepartment = null;
                // The handler is added back exactly once per call, matching the single removal
                // above, so repeated calls do not stack handlers.
                cmbDepartment.TextChanged += new System.EventHandler(this.cmbDepartment_TextChanged);
            }
        }

        //グラフ表示SQL作成
        private void CreateGraphDataSQL(ref StringBuilder strSQL)
        {
            try
            {
                // Department code 0 (the blank entry) groups the result by department; any other
                // code groups by person within that department.
                int iDepartment = CommonMotions.cnvInt(cmbDepartment.SelectedValue);
                // The code of the "非 受 注" status is looked up by text so those constructions can
                // be dropped in the join condition.
                int iNonOrder = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key;
                // GetData reads this result by column position: 0 code, 1 name, 2 billed amount, 3
                // to 5 the three expense sums, 6 total cost, 7 and 8 gross and net profit, 9 and
                // 10 the two update dates, 11 order amount; adding or moving a column shifts all
                // of these.
                strSQL.Append("SELECT");

                if (iDepartment == 0)
                {
                    strSQL.Append(" B.ConstrDepCode");
                    strSQL.Append(", E.DetailString"); //部署略称
                }
                else
                {
                    strSQL.Append(" C.PersonCode AS PersonCode");
                    strSQL.Append(", C.PersonName AS PerName");
                }
                // The billed amount is the first summed column, directly after the two grouping
                // columns, in both layouts.
                strSQL.Append(", SUM(G.REQUESTAMOUNT) As Amount");  //請求金額
                strSQL.Append(", SUM(A.COMPANYEXPENSES)");          //会社経費
                strSQL.Append(", SUM(A.DEPARTMENTEXPENSES)");       //部署経費
                strSQL.Append(", SUM(A.SALESEXPENSES)");            //営業経費
                strSQL.Append(", SUM(A.TOTALPAYMENT)");             //原価総計
                strSQL.Append(", SUM(A.GROSSPROFIT)");              //粗利益
                strSQL.Append(", SUM(A.NETPROFIT)");                //純利益（損益）
                // Both dates are formatted as yyyy/mm/dd text; GetData converts them back to dates
                // to keep the latest one.
                strSQL.Append(", DATE_FORMAT(MAX(G.UPDATEDATE), '%Y/%m/%d') AS ReqDate");     //更新日
                strSQL.Append(", DATE_FORMAT(MAX(A.UPDATEDATE), '%Y/%m/%d') AS LedgerDate");     //更新日
                strSQL.Append(", SUM(A.ORDERSDECISIONPRICE)"); //受注金額
                strSQL.Append(" FROM");
                // The query starts from the person master and left joins the constructions each
                // person is in charge of, with the period, status and flag filters inside the join
                // condition.
                strSQL.Append(" PERSONINCHARGEMASTER AS C");
                strSQL.Append(" LEFT JOIN CONSTRUCTIONBASEINFO AS B");
                strSQL.Append("       ON B.CONSTRUCTIONPERSONCODE = C.PERSONCODE");
                // The period filter uses the period or the year column according to
                // BasePeriodYear, the same choice made in the other queries here.
                if (CommonMotions.BasePeriodYear())
                    strSQL.AppendFormat(" AND B.CONSTRUCTIONPERIOD = {0}", this.SalseGraphNum.Value);
                else
                    strSQL.AppendFormat(" AND B.ConstructionYear = {0}", this.SalseGraphNum.Value);
                strSQL.AppendFormat(" AND B.CONSTRUCTIONSTATUSFLG <> {0}", iNonOrder); //非受注除外
                strSQL.AppendFormat(" AND B.TyingFlg != {0}", 2);//非連動
                strSQL.Append(" LEFT JOIN constructionbaseinfodetail AS E");
                strSQL.Append("       On E.ConstructionCode = B.ConstructionCode");
                strSQL.AppendFormat(" And E.DetailNo = {0}", 102); //部署略称
                strSQL.Append(" LEFT JOIN CONSTRUCTIONLEDGER AS A");
                strSQL.Append("       ON A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                // Billing detail is summed per main construction code in a subquery first, so one
                // construction with several detail rows still joins only once.
                strSQL.Append(" LEFT JOIN(");
                strSQL.Append("       Select");
                strSQL.Append("         G1.MAINCONSTRUCTIONCODE");
                strSQL.Append("       , SUM(G1.REQUESTAMOUNT) AS REQUESTAMOUNT");
                strSQL.Append("       , G1.UPDATEDATE");
                strSQL.Append("       From requestdatadetail As G1");
                strSQL.Append("           Group By G1.MAINCONSTRUCTIONCODE) AS G"); //元請抜き
                strSQL.Append("       ON G.MAINCONSTRUCTIONCODE = B.ConstructionCode");
                // The department master is joined with a comma and tied in the WHERE clause, so
                // only person rows that matched a construction with a known department are kept.
                strSQL.Append(", DEPARTMENTMASTER D");
                strSQL.Append(" WHERE");
                strSQL.Append("  D.DEPARTMENTCODE = B.ConstrDepCode");
                // A specific department further narrows the result to constructions of that
                // department.
                if (iDepartment != 0)
                {
                    strSQL.AppendFormat(" AND B.ConstrDepCode = {0}", iDepartment);
                }
                strSQL.Append(" GROUP BY");
                // Department mode orders by the department display order and person mode by the
                // person display order.
                if (iDepartment == 0)
                {
                    strSQL.Append("  B.ConstrDepCode, D.DISPLAYORDER");

                    strSQL.Append(" ORDER BY D.DISPLAYORDER ASC"); //並び順
                }
                else
                {
                    strSQL.Append("  C.PersonCode, D.DISPLAYORDER");

                    strSQL.Append(" ORDER BY C.DISPLAYORDER ASC"); //並び順
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Builds the table behind the order-status chart: one row per department, or per person
        /// when a department is selected, holding order and billed amounts, three expense sums, and
        /// gross and net profit.
        /// </summary>
        private System.Data.DataSet GetData()
        {
            // The DataSet is created up front so every exit, including a failed query or an
            // exception, returns a usable table with the eight columns and whatever rows were
            // added.
            DataSet ds = new DataSet();
            //加工列を作って、表示しやすいように加工する。

            //新しいテーブルを作って、それにinsert。
            DataTable dt = new DataTable();
            System.Data.DataRow dr;
            IOAccess.IORequestDataDetail ioReqDatDetail = new IOAccess.IORequestDataDetail();
            IOAccess.IOMPersonInCharge ioPerson = new IOAccess.IOMPersonInCharge();
            IOAccess.IOCostDataOfPerson ioCost = new IOAccess.IOCostDataOfPerson();
            IOAccess.IOConstructionLedger ioCLedger = new IOAccess.IOConstructionLedger();
            try
            {
                //８列追加
                dt.Columns.Add("対象名", System.Type.GetType("System.String"));
                // Column order here matches the chart colours in DispSalesGraph and the dr[...]
                // index writes in the loop below.
                dt.Columns.Add("受注金額", System.Type.GetType("System.Int64"));
                dt.Columns.Add("売上金額", System.Type.GetType("System.Int64"));
                dt.Columns.Add("会社経費", System.Type.GetType("System.Int64"));
                dt.Columns.Add("部署経費", System.Type.GetType("System.Int64"));
                dt.Columns.Add("営業経費", System.Type.GetType("System.Int64"));
                dt.Columns.Add("粗利益", System.Type.GetType("System.Int64"));
                dt.Columns.Add("純利益（損益）", System.Type.GetType("System.Int64"));
                ds.Tables.Add(dt);

                // All display flags are reset and only index 1 is set before the progress bar is
                // shown.
                Array.Clear(this.m_bDispFlag, 0, this.m_bDispFlag.Length);
                this.m_bDispFlag[1] = true; //最大件数表示

                DisplayControlProgressBar(true);

                StringBuilder sbSQLReqDataDetail = new StringBuilder();
                // The SQL is built from the current department combo and period control values.
                CreateGraphDataSQL(ref sbSQLReqDataDetail);

                ArrayList alReqDatDetList = new ArrayList();
                // A failed read returns the table with columns but no rows; finally still closes
                // the readers and hides the progress bar.
                if (!ioReqDatDetail.ExecuteReader(sbSQLReqDataDetail.ToString(), ref alReqDatDetList))
                    return ds;

                // The progress maximum equals the row count, and the loop sets the value 1, 2, …
                // so it reaches the maximum on the last row.
                MainProgressBar.Maximum = alReqDatDetList.Count;
                this.tabPage14.Update();

                //期首日、期末日を取得
                CommonMotions.GetOpeningEndDate((int)this.SalseGraphNum.Value
                                                                                    , true); //TargetLastDate
                // The opening and closing dates of the selected period are requested before the
                // loop, once for each flag value.
                CommonMotions.GetOpeningEndDate((int)this.SalseGraphNum.Value
                                                                                    , false);  //TargetFirstDate

                // Tracks the latest of the billing and ledger update dates seen across all rows.
                DateTime dtLedgerUpdateData = DateTime.MinValue; //受注台帳＞給与台帳、原価台帳 更新日取得用
                int iPerson = 0;
                int iDepartment = 0;

                // Progress starts at 1 so the first processed row already moves the bar.
                int iProgress = 1; //進捗バー用
                // Blank department (0) means whole-company mode, where column 0 of each row is a
                // department code; otherwise column 0 is a person code.
                int iGraphDepartmentSelectIndex = CommonMotions.cnvInt(cmbDepartment.SelectedValue);
                int iPeriod = (int)SalseGraphNum.Value;

                //----メインループ
                foreach (object[] row in alReqDatDetList)
                {
                    //抽出条件辻褄併せ
                    if (iGraphDepartmentSelectIndex == 0) //全社の場合
                    {
                        // In whole-company mode the person is 0, so the helper calls below work on
                        // the whole department.
                        iDepartment = CommonMotions.cnvInt(row[0]);
                        iPerson = 0;
                    }
                    else
                    {
                        // In department mode the department comes from the combo and the person
                        // from the row, narrowing the helpers to that one person.
                        iDepartment = iGraphDepartmentSelectIndex;
                        iPerson = CommonMotions.cnvInt(row[0]);
                    }

                    ArrayList alPerson = new ArrayList();
                    // The people found for this department and person are the input to both the
                    // salary and the cost lookups below.
                    CommonLedgerData.GetPersonInDepartment(iPeriod, iDepartment, iPerson, ref alPerson);

                    //直接雇用者給与支出合計
                    List<SalaryClass> salarylist = new List<SalaryClass>();
                    // Salary entries for those people are collected and summed into salarySum,
                    // which is taken off only the net profit.
                    CommonLedgerData.GetElapsedSalaryAll(ioPerson, iPeriod, ref alPerson, ref salarylist);
                    long salarySum = salarylist.Sum(y => y.SalaryValue);

                    //原価データを取得する
                    List<PersonExpensesCost> expensesCostList = new List<PersonExpensesCost>();
                    // Every cost value of every person entry is added up; this total is taken off
                    // both gross and net profit.
                    CommonLedgerData.GetPersonExpensesCostValueAll(ioCost, iPeriod, alPerson, salarylist, ref expensesCostList);
                    long expenses = 0;
                    foreach (PersonExpensesCost item in expensesCostList)
                    {
                        expenses += item.CostValue.Sum();
                    }

                    //外注者明細金額合計
                    int outersum = 0;
                    // Outsourcing rows give count, number and unit value; only count and value are
                    // used, as value times count.
                    ArrayList alOuter = new ArrayList();
                    CommonLedgerData.GetPersonOuterCostValue(iPeriod, iDepartment, iPerson, ref alOuter);

                    foreach (object[] outerRow in alOuter)
                    {
                        int outerCount = CommonMotions.cnvInt(outerRow[0]);
                        int outerNo = CommonMotions.cnvInt(outerRow[1]);
                        int outerValue = CommonMotions.cnvInt(outerRow[2]);
                        // For example count 3 and value 20,000 add 60,000; the sum is int
                        // arithmetic.
                        outersum += outerValue * outerCount;
                    }

                    // Name, order amount, billed amount and the three expenses are copied from the
                    // query; the two profit columns are recomputed here rather than taken from
                    // query columns 7 and 8.
                    dr = ds.Tables[0].NewRow();
                    dr[0] = CommonMotions.cnvString(row[1]);     //名前
                    // The order amount is the last query column (11) but goes into the first
                    // amount column.
                    dr[1] = CommonMotions.cnvLong(row[11]);    //受注金額
                    long iTotalContrPrice = CommonMotions.cnvLong(row[2]);    //請求金額
                    dr[2] = iTotalContrPrice;
                    dr[3] = CommonMotions.cnvLong(row[3]);
                    dr[4] = CommonMotions.cnvLong(row[4]);
                    dr[5] = CommonMotions.cnvLong(row[5]);
                    long totalpayment = CommonMotions.cnvLong(row[6]); //原価総計
                    // Gross profit is billed minus total cost minus person costs; billed
                    // 1,000,000, cost 600,000 and person costs 100,000 give 300,000.
                    dr[6] = iTotalContrPrice - totalpayment - expenses;
                    // Net profit further removes salaries and adds back outsourcing; with salaries
                    // 200,000 and outsourcing 50,000 the example above gives 300,000 − 200,000 +
                    // 50,000 = 150,000.
                    dr[7] = iTotalContrPrice - totalpayment - expenses - salarySum + outersum;
                    ds.Tables[0].Rows.Add(dr);

                    // cnvDate turns the formatted date text of columns 9 and 10 back into dates,
                    // and the larger one replaces the running value.
                    if (dtLedgerUpdateData < CommonMotions.cnvDate(row[9]))
                    {
                        dtLedgerUpdateData = CommonMotions.cnvDate(row[9]);
                    }

                    if (dtLedgerUpdateData < CommonMotions.cnvDate(row[10]))
                    {
                        dtLedgerUpdateData = CommonMotions.cnvDate(row[10]);
                    }

                    //進捗させ
                    MainProgressBar.Value = iProgress++;
                    MainProgressBar.Update();
                }

                // Forces the bar to full at the end, which also covers a result with no rows.
                MainProgressBar.Value = MainProgressBar.Maximum;
                MainProgressBar.Update();

                return ds;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                // All four readers are closed and the progress bar is hidden on every exit path,
                // including after an exception.
                ioReqDatDetail.close();
                ioReqDatDetail = null;
                ioPerson.close();
                ioPerson = null;
                ioCost.close();
                ioCost = null;
                ioCLedger.close();
                ioCLedger = null;
                // Hiding the progress bar here pairs with the show call near the start, so it
                // never stays on screen.
                DisplayControlProgressBar(false);
                btnConstrSearch.Visible = false;
            }
            // Reached only after an exception; returns the rows built up to the failing one.
            return ds;
        }

        /// <summary>
        /// 期選択領域のセットアップ
        /// </summary>
        private void SetPeriodYear()
        {
            // ValueChanged is detached while range and value are set so these assignments do not
            // start a redraw through the handler; finally reattaches it on every path.
            try
            {
                this.SalseGraphNum.ValueChanged -= new System.EventHandler(this.SalseGraphNum_ValueChanged);

                int iMin = 0;
                int iMax = 0;
                // The range is set before Value because NumericUpDown throws when Value is outside
                // Minimum to Maximum; such a throw is caught and logged and leaves the old value.
                CommonMotions.GetPeriodYearMinMax(ref iMin, ref iMax);
                this.SalseGraphNum.Minimum = iMin;
                this.SalseGraphNum.Maximum = iMax;
                // Starts the control on the current period.
                this.SalseGraphNum.Value = CommonMotions.GetPeriodYear();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                this.SalseGraphNum.ValueChanged += new System.EventHandler(this.SalseGraphNum_ValueChanged);
            }
        }
        #endregion

        #region 月別工事予定

        /// <summary>
        /// カレンダーの画面表示をクリアする。
        /// </summary>
        private void ClearActionList()
        {
            // Removes every schedule row and resets the day columns so the colours of an earlier
            // display do not carry over.
            try
            {
                //計画リストをクリア
                this.dgvActionSchedule.Rows.Clear();

                //カレンダーの表示色をクリア
                for (int i = 6; i < 37; i++)
                {
                    // Columns 6 to 36 are the 31 day columns; columns 0 to 5 hold fixed
                    // information and are not touched.
                    this.dgvActionSchedule.Columns[i].Visible = true;
                    // DispActionCalender colours only holiday columns, so this white reset is what
                    // gives ordinary days their colour.
                    this.dgvActionSchedule.Columns[i].DefaultCellStyle.BackColor = Color.White;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        /// <summary>
        /// カレンダー画面に日付と曜日を表示し、休日のうち土曜は薄い青、それ以外は薄い赤で表示する。
        /// </summary>
        /// <returns></returns>
        private bool DispActionCalender()
        {
            // Fills the three header rows (month, day, weekday) for a 31-day window centred on
            // today and colours holiday columns; returns false when the holiday read fails, finds
            // nothing, or throws.
            IOAccess.IOMHolidayCalender ioHolidayCalender = new IOAccess.IOMHolidayCalender();
            try
            {
                // The window runs from 15 days before to 15 days after the current moment, which
                // matches the 31 day columns.
                DateTime dtStart = DateTime.Now.AddDays(-15);
                DateTime dtEnd = DateTime.Now.AddDays(15);


                //祝日マスタを取得し
                string strWhere = string.Format(" Where STR_TO_DATE('{0}','%Y/%m/%d') <= DATE(Holiday)", dtStart.ToShortDateString());
                // Both ends are compared on the date part only, so the time of day in Now does not
                // exclude holidays on the first or last day.
                strWhere += string.Format(" And DATE(Holiday) <= STR_TO_DATE('{0}','%Y/%m/%d')", dtEnd.ToShortDateString());

                List<HolidayCalenderMaster> lstHoliday = new List<HolidayCalenderMaster>();
                if (!ioHolidayCalender.SelectAction(strWhere, ref lstHoliday))
                    return false;

                // With no holidays in the window the method stops here, before any header cell is
                // written.
                if (lstHoliday.Count == 0)
                    return false;

                // Everything after the first six columns is a day column; column i + 6 shows
                // dtStart plus i days.
                int iColumnLen = this.dgvActionSchedule.ColumnCount - 6;
                int iDisplayMonth = 0;

                // Rows 0, 1 and 2 of the grid must already exist, since their cells are written
                // directly.
                for (int i = 0; i < iColumnLen; i++)
                {
                    //日付
                    DateTime dt = dtStart.AddDays(i);
                    string strDt = dt.ToShortDateString();

                    // The month is shown only on the first column, wherever the month changes, and
                    // on today; starting with 0 forces the first column to show it.
                    if (strDt.Equals(DateTime.Now.ToShortDateString()) || iDisplayMonth != dt.Month)
                    {
                        this.dgvActionSchedule.Rows[0].Cells[i + 6].Value = dt.Month.ToString();
                        iDisplayMonth = dt.Month;
                    }

                    // Row 1 shows the day of the month and row 2 the weekday text looked up by the
                    // DayOfWeek number (Sunday = 0).
                    this.dgvActionSchedule.Rows[1].Cells[i + 6].Value = dt.Day.ToString();

                    //曜日
                    DayOfWeek week = dt.DayOfWeek;
                    this.dgvActionSchedule.Rows[2].Cells[i + 6].Value = CommonDefine.DayOfTheWeekString[(int)week];

                    // Each day is checked against every holiday in the window by date part only.
                    bool holiday = false;

                    foreach (var item in lstHoliday)
                    {
                        if (dt.Date == item.Holiday.Date) //比較
                        {
                            holiday = true;
                            break;
                        }
                    }

                    // Only holiday columns are coloured; ordinary days keep the white set in
                    // ClearActionList.
                    if (holiday)
                    {
                        // Holidays on Saturday get light blue and all others light pink; the whole
                        // column takes the colour through its default cell style.
                        if (week == DayOfWeek.Saturday)
                        {
                            // The month cell in row 0 is set back to white so the month label is
                            // not covered by the holiday colour.
                            this.dgvActionSchedule.Columns[i + 6].DefaultCellStyle.BackColor = Color.LightSkyBlue;
                            this.dgvActionSchedule.Rows[0].Cells[i + 6].Style.BackColor = Color.White;
                        }
                        else
                        {
                            this.dgvActionSchedule.Columns[i + 6].DefaultCellStyle.BackColor = Color.LightPink;
                            this.dgvActionSchedule.Rows[0].Cells[i + 6].Style.BackColor = Color.White;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
            finally
            {
                // The holiday reader is closed on every exit, including the early false returns.
                ioHolidayCalender.close();
                ioHolidayCalender = null;
            }
        }

        /// <summary>
        /// Adds one frozen, read-only row for a person and writes each of that person's schedule
        /// entries in the window into the matching day column.
        /// </summary>
        private void DispCompanyEvent(int DepartmentCode, int iCode, String sName)
        {
            IOAccess.IOActionScheduleData ioActData = new IOAccess.IOActionScheduleData();
            try
            {
                // The same 31-day window as DispActionCalender is used, so entries line up with
                // the header dates.
                DateTime dtStart = DateTime.Now.AddDays(-15);
                DateTime dtEnd = DateTime.Now.AddDays(15);

                //データ取得
                List<ActionScheduleData> lstActionSchedule = new List<ActionScheduleData>();

                // Entries are limited to this person's code and the window's dates, and sorted by
                // date.
                var strWhere = new StringBuilder();
                strWhere.AppendFormat(" Where (STR_TO_DATE('{0}','%Y/%m/%d') <= DATE(TargetDate) AND DATE(TargetDate) <= STR_TO_DATE('{1}','%Y/%m/%d'))", dtStart.ToShortDateString(), dtEnd.ToShortDateString());
                strWhere.AppendFormat(" And PersonCode = {0}", iCode);
                strWhere.Append(" ORDER BY TargetDate ASC");
                // If the read fails, no row is added for this person.
                if (!ioActData.SelectAction(strWhere.ToString(), ref lstActionSchedule))
                    return;

                // The row is added even when the person has no entries in the window, so every
                // person in the list still appears.
                int rowIndex = dgvActionSchedule.Rows.Add();

                // Frozen rows stay in view while the grid scrolls.
                dgvActionSchedule.Rows[rowIndex].Frozen = true;

                dgvActionSchedule.Rows[rowIndex].Cells[0].Value = DepartmentCode;
                dgvActionSchedule.Rows[rowIndex].Cells[3].Value = iCode;
                dgvActionSchedule.Rows[rowIndex].Cells[4].Value = sName;
                // Column 5 holds the first fixed label, shown in green; columns 1 and 2 are left
                // empty.
                dgvActionSchedule.Rows[rowIndex].Cells[5].Value = s_ActionSchduleFixed[0];
                dgvActionSchedule.Rows[rowIndex].Cells[5].Style.ForeColor = Color.Green;

                dgvActionSchedule.Rows[rowIndex].ReadOnly = true;

                // iLimit covers the day columns only; an entry dated outside the window matches no
                // column and is not shown.
                int iLimit = dgvActionSchedule.ColumnCount - 6;

                // Each entry is checked against every day column by date part; if two entries fall
                // on the same day, the later one in the list overwrites the earlier.
                foreach (var item in lstActionSchedule)
                {
                    for (int i = 0; i < iLimit; i++)
                    {
                        // For example, an entry dated today matches i = 15 and lands in cell 21.
                        if (dtStart.AddDays(i).Date == item.TargetDate.Date)
                            dgvActionSchedule.Rows[rowIndex].Cells[i + 6].Value = item.ActionSchedule;
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                // Errors are only logged; a row already added stays in the grid.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return;
            }
            finally
            {
                ioActData.close();
                ioActData = null;
            }
        }
        #endregion
    }
}
