/*
 * Builds and runs SQL queries that gather per-person labor ledger data for one business period:
 * who to list, their assignment and ledger date ranges, salaries, expense totals, and payments
 * split by group and by borrowed or lent work. GetPersonInDepartment produces the person record
 * list, and GetPersonTerm mirrors its column positions; the other methods index into those records
 * by position. CalcStartCompDate trims a record's dates to the period, GetTargetPersonRec finds a
 * record's index, and GetElapsedSalaryAll and GetPersonExpensesCostValueAll turn the list into
 * per-person salary and expense entries. Every method catches exceptions, logs them through the
 * shared logger and returns whatever it has so far. Dates go into the SQL text as the current
 * culture's short date strings.
 */
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// Static helpers with no state of their own apart from the logger; callers pass connections,
    /// lists and arrays in and receive results through ref parameters.
    /// </summary>
    public static class CommonLedgerData
    {
        /// <summary>
        /// ログ出力クラス
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 担当者が帳簿に載る請負区分（指導員・副担当者・担当者の給与行）
        /// </summary>
        public enum GroupCountKind
        {
            /// <summary>
            /// Each value is compared directly with the GroupCount column of ledger detail and
            /// execution rows, so the numbers must match what the database stores.
            /// </summary>
            Outsource = 9,
            /// <summary>
            /// Matched to CostValue[0] in GetPersonAuxiliaryCostValue.
            /// </summary>
            Self = 10,
            /// <summary>
            /// ProfitGeneral sums only this group, so it is the group that salary totals come from.
            /// </summary>
            Expenses = 11,
        }

        /// <summary>
        /// 給与行の稼働区分
        /// </summary>
        public enum OperatingFlag
        {
            /// <summary>
            /// Compared with LedgerDetail.OperatingFlg; only rows equal to Use enter the ledger
            /// date subqueries.
            /// </summary>
            NotUse = 0,
            Use = 1,
        }

        /// <summary>
        /// 帳簿データ検索条件
        /// </summary>
        public enum GetPersonTerm
        {
            /// <summary>
            /// The numbers 0 to 13 line up with the order of the columns in GetPersonInDepartment's
            /// SELECT, so this enum can index a returned object[] record; reordering either side
            /// breaks that mapping.
            /// </summary>
            DepartmentCode = 0,
            PersonCode,
            Personname,
            Displayorder,
            MonthlySalary,
            StartDate,
            CompDate,
            HireStartDays,
            HireCompDays,
            NextStartDate,
            NextCompDate,
            /// <summary>
            /// Index 11, the assignment history start date, is read as TargetData[11] in
            /// GetPersonExpensesCostValueAll.
            /// </summary>
            DepHistoryStartDate,
            /// <summary>
            /// Index 12, the assignment history end date, is read as TargetData[12] in
            /// GetPersonExpensesCostValueAll.
            /// </summary>
            DepHistoryCompDate,
            LedgerFlg
        }

        /// <summary>
        /// 担当者情報を一覧で取得
        /// </summary>
        /// <param name="BusinessPeriod">業務期</param>
        /// <param name="DepartmentCode">対象部署コード</param>
        /// <param name="PersonCode">対象者コード</param>
        /// <param name="TargetList">情報リスト</param>
        /// <returns>対象者数</returns>
        /// <remarks>引数DepartmentCode,PersonCodeが0の場合は特定条件指定なし</remarks>
        public static int GetPersonInDepartment(int BusinessPeriod, int DepartmentCode, int PersonCode, ref ArrayList TargetList)
        {
            // Owned by this method and closed in finally, so the caller's connections are not
            // touched.
            IOMPersonInCharge PersonDB = new IOMPersonInCharge();   //データアクセスクラス

            try
            {
                // 未受注は取り扱わない
                int nUnreceiveFlg = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key;

                // データ獲得の為のクエリを作成
                StringBuilder strQ = new StringBuilder();

                // 対象期の開始・終了日
                DateTime dtPeriodStart = CommonMotions.GetOpeningEndDate(BusinessPeriod, true);
                // The query keeps history and hire rows whose range overlaps this start-to-end
                // window.
                DateTime dtPeriodEnd = CommonMotions.GetOpeningEndDate(BusinessPeriod, false);
                // The formatting follows the current culture's short date pattern, and the
                // database's DATE() must be able to parse it.
                string strPeriodStart = dtPeriodStart.ToShortDateString();
                string strPeriodEnd = dtPeriodEnd.ToShortDateString();

                // 前期の開始日
                int nPrevPeriod = BusinessPeriod - 1;
                // Clamps the previous period to 0, so for period 0 the previous-start bound is
                // period 0's own start.
                if (nPrevPeriod < 0)
                {
                    nPrevPeriod = 0;
                }
                // Lower bound on ConstructionStart in the current-period ledger subquery, so
                // ledgers that began in the previous period still count.
                DateTime dtPrevStart = CommonMotions.GetOpeningEndDate(nPrevPeriod, true);
                CommonMotions.GetOpeningEndDate(BusinessPeriod + 1, false);

                // Column order here fixes the object[] positions that GetPersonTerm and later
                // methods depend on: 0 department, 1 person, 5 and 6 ledger start and end, 9 and
                // 10 next-period ledger dates, 11 and 12 assignment dates.
                strQ.Append("Select");
                strQ.Append(" DepHis.DepartmentCode");              // 部署コード
                strQ.Append(", Person.PersonCode");                 // 担当者コード
                strQ.Append(", Person.PersonName");                 // 氏名
                strQ.Append(", Person.DisplayOrder");               // 表示順
                strQ.Append(", Person.MonthlySalary");              // 基準月額報酬
                strQ.Append(", Detail.SDate AS StartDate");         // 帳簿開始日
                strQ.Append(", Detail.EDate AS CompDate");          // 帳簿終了日
                strQ.Append(", Person.StartDate AS HireStartDays"); // 入所日
                strQ.Append(", Person.EndDate AS HireCompDays");    // 退所日
                strQ.Append(", NextDetail.SDate AS NextStart");     // 次期帳簿開始日
                strQ.Append(", NextDetail.EDate AS NextEnd");       // 次期帳簿終了日
                strQ.Append(", DepHis.StartDate");                  // 部署配属履歴情報.開始日
                strQ.Append(", DepHis.CompDate");                   // 部署配属履歴情報.終了日
                strQ.Append(", Person.LedgerFlg");                  // 単独帳簿有無

                // 部署配属和暦情報.有効終了日の取得日変更用
                DateTime CurEndDate = DateTime.MinValue;
                // DateTime.MinValue rendered as a date string; the CASE expressions below match
                // stored end dates equal to it.
                string sCurEndDate = CurEndDate.ToShortDateString(); // 取得日範囲指定用日付文字
                CurEndDate = DateTime.MaxValue;
                // An end date equal to the minimum date is rewritten to the maximum date, so an
                // unset end date counts as open-ended in the overlap tests.
                string eCurEndDate = CurEndDate.ToShortDateString(); // 取得日範囲指定用日付文字

                strQ.Append(" From");
                strQ.Append(" (Select");
                strQ.Append(" PersonCode");            // 担当者コード
                strQ.Append(", DisplayOrder");         // 表示順
                strQ.Append(", PersonName");           // 氏名
                strQ.Append(", StartDate");            // 入所日
                // Example: a person whose EndDate holds the minimum date gets the maximum date
                // instead, and always passes the employment overlap test at the end of the query.
                strQ.AppendFormat(", Case WHEN DATE(EndDate) = DATE('{0}') Then DATE('{1}')", sCurEndDate, eCurEndDate);
                strQ.Append(" Else DATE(EndDate) End As EndDate"); // 退所日
                strQ.Append(", EmployeeClassFlg");      // 雇用形態区分
                strQ.Append(", LedgerFlg");             // 単独帳簿有無
                strQ.Append(", MonthlySalary");         // 基準月額報酬
                // The inner SELECT also exposes EmployeeClassFlg, which ORDER BY uses even though
                // it is not in the outer column list.
                strQ.Append(" From PERSONINCHARGEMASTER) As Person");
                strQ.Append(" INNER JOIN (Select");
                strQ.Append(" PersonCode");             // 担当者コード
                strQ.Append(", StartDate");             // 開始年月日
                strQ.AppendFormat(", Case WHEN DATE(CompDate) = DATE('{0}') Then DATE('{1}')", sCurEndDate, eCurEndDate);
                strQ.Append(" Else DATE(CompDate) End As CompDate"); // 終了年月日
                strQ.Append(", DepartmentCode");        // 部署コード
                strQ.Append(", DepartmentName");        // 部署名
                // The department history rows are normalized the same way, so an open-ended
                // assignment has the maximum date as its CompDate.
                strQ.Append(" From chgchargedep) As DepHis"); // 部署配属履歴情報
                // Inner join: a person appears once per assignment history row that overlaps the
                // period. Someone who moved departments mid-period produces one row per
                // department, and someone with no overlapping assignment is dropped.
                strQ.Append(" ON DepHis.PersonCode = Person.PersonCode");
                // Overlap test of the form start ≤ period end AND period start ≤ end, which also
                // keeps assignments that extend past either boundary.
                strQ.AppendFormat(" AND (DATE(DepHis.STARTDATE) <= DATE('{0}')", strPeriodEnd); // 年度単位
                strQ.AppendFormat(" AND DATE('{0}') <= DATE(DepHis.CompDate))", strPeriodStart); // 年度単位
                // 帳簿開始～終了検索用の詳細情報サブクエリを作成。
                // 帳簿詳細情報から施工・年度単位で最大最小日程を検索し詳細日程を作成


                strQ.Append(" Left Join");
                // Derived table of ledger date spans. For each person, the earliest construction
                // start and latest construction end among ledgers of this period.
                strQ.Append("      (Select LDetail.CompanyCode As PersonCode");                        // 担当者
                strQ.Append("            , MIN(Ledger.ConstructionStart) As SDate");                   // 帳簿開始日
                strQ.Append("            , MAX(Ledger.ConstructionEnd) As EDate");                     // 帳簿終了日
                strQ.Append("       From constructionledgerdetail As LDetail");                        // 帳簿詳細情報
                strQ.Append("            Inner Join constructionledger As Ledger");                    // 帳簿情報
                strQ.Append("                  On Ledger.ConstructionCode = LDetail.ConstructionCode"); // 施工番号
                // Only ledgers that start on or after the previous period's start are considered.
                strQ.AppendFormat("             And DATE('{0}') <= DATE(Ledger.Constructionstart)", dtPrevStart.ToShortDateString());
                strQ.Append("            Inner Join constructionbaseinfo As Base");                    // 施工基本情報
                strQ.Append("                  On Base.ConstructionCode = LDetail.ConstructionCode");  // 施工番号
                // Constructions with the not-received status are excluded, matching the filter
                // used in every other query here.
                strQ.AppendFormat("            And Base.ConstructionStatusFlg <> {0}", nUnreceiveFlg);    // 未受注以外
                // The setting decides whether a construction belongs to a period through
                // ConstructionPeriod or ConstructionYear; the same choice is made in every query
                // in this class.
                if (CommonMotions.BasePeriodYear())
                {
                    // 施工期＝業務期
                    strQ.AppendFormat("            And Base.ConstructionPeriod = {0}", BusinessPeriod); // 期指定
                }
                else
                {
                    // 施工年度＝業務期
                    strQ.AppendFormat("            And Base.ConstructionYear = {0}", BusinessPeriod); // 期指定
                }
                // Only the instructor, sub-handler and handler pay lines in groups 9, 10 and 11
                // tie a person to a ledger.
                strQ.AppendFormat(" Where LDetail.GroupCount IN ({0}, {1}, {2})", (int)GroupCountKind.Outsource, (int)GroupCountKind.Self, (int)GroupCountKind.Expenses); // グループ区分指定
                // CompanyCode holds the person code on these lines. Zero is excluded, so lines
                // with no assigned person do not form a row for code 0.
                strQ.Append("       And LDetail.CompanyCode <> 0");                    // 企業主コード指定
                strQ.AppendFormat(" And LDetail.OperatingFlg = {0}", (int)OperatingFlag.Use);     // 稼働中データのみ対象
                strQ.Append("       Group By PersonCode");                             // 担当者コード単位
                // Left join: people with no ledger lines in the period are still listed, with null
                // StartDate and CompDate.
                strQ.Append("       ) As Detail");                                     // 名称はDetailだが、サブクエリはLedger(YYYY年度なので）とDetail情報
                strQ.Append(" ON Detail.PersonCode = Person.PersonCode");
                // 次期帳簿開始～終了検索用の詳細情報サブクエリを作成。
                strQ.Append(" Left Join");
                // Same span calculation as Detail, but for constructions of the next period
                // (BusinessPeriod + 1). It feeds NextStart and NextEnd, which CalcStartCompDate
                // uses to end the current range before the next one starts.
                strQ.Append("      (Select LDetail2.CompanyCode As PersonCode");                        // 担当者
                strQ.Append("            , MIN(Ledger2.ConstructionStart) As SDate");                  // 帳簿開始日
                strQ.Append("            , MAX(Ledger2.ConstructionEnd) As EDate");                    // 帳簿終了日
                strQ.Append("       From constructionLedgerdetail As LDetail2");                       // 帳簿詳細情報
                strQ.Append("            Inner Join constructionLedger As Ledger2");                   // 帳簿情報
                strQ.Append("                  On Ledger2.ConstructionCode = LDetail2.ConstructionCode"); // 施工番号
                // Here the lower bound is the current period's start, not the previous one.
                strQ.AppendFormat("             And DATE('{0}') <= DATE(Ledger2.Constructionstart)", strPeriodStart);
                strQ.Append("            Inner Join constructionbaseinfo As Base");                    // 施工基本情報
                strQ.Append("                  On Base.ConstructionCode = LDetail2.ConstructionCode");  // 施工番号
                strQ.AppendFormat("            And Base.ConstructionStatusFlg <> {0}", nUnreceiveFlg);    // 未受注以外
                if (CommonMotions.BasePeriodYear())
                {
                    // 施工期＝業務期
                    strQ.AppendFormat("            And Base.ConstructionPeriod = {0}", BusinessPeriod + 1); // 翌期指定
                }
                else
                {
                    // 施工年度＝業務期
                    strQ.AppendFormat("            And Base.ConstructionYear = {0}", BusinessPeriod + 1); // 翌期指定
                }
                strQ.AppendFormat(" Where LDetail2.GroupCount IN ({0}, {1}, {2})", (int)GroupCountKind.Outsource, (int)GroupCountKind.Self, (int)GroupCountKind.Expenses); // グループ区分指定
                strQ.Append("       And LDetail2.CompanyCode <> 0");                    // 企業主コード指定
                strQ.AppendFormat(" And LDetail2.OperatingFlg = {0}", (int)OperatingFlag.Use);     // 稼働中データのみ対象
                strQ.Append("       Group By PersonCode");                              // 担当者コード単位
                strQ.Append("       ) As NextDetail");                                  // 来期分詳細情報
                strQ.Append(" ON NextDetail.PersonCode = Person.PersonCode");
                // 共通抽出条件設定
                strQ.AppendFormat(" Where Person.LEDGERFLG = {0}", (int)IOMPersonInCharge.LedgerFlags.Use); // 単独帳簿有のみ

                // Zero or a negative department code means no department filter.
                if (DepartmentCode > 0)
                {
                    // 指定のみ
                    strQ.AppendFormat(" AND DepHis.DEPARTMENTCODE = {0}", DepartmentCode);
                }
                // Unlike the department test, any non-zero person code filters, including negative
                // ones.
                if (PersonCode != 0)
                {
                    // 指定のみ
                    strQ.AppendFormat(" AND Person.PERSONCODE = {0}", PersonCode);
                }
                // Employment (hire to leave date) must overlap the period as well as the
                // assignment.
                strQ.AppendFormat(" AND (DATE(Person.STARTDATE) <= DATE('{0}')", strPeriodEnd);     // 年度単位
                strQ.AppendFormat(" AND DATE('{0}') <= DATE(Person.ENDDATE))", strPeriodStart); // 年度単位
                // Records come out grouped by department, then employment class, then display
                // order.
                strQ.AppendFormat(" ORDER BY DepHis.DepartmentCode, Person.EmployeeClassFlg, Person.DISPLAYORDER");

                // クエリ実行
                if (!PersonDB.ExecuteReader(strQ.ToString(), ref TargetList, true))
                {
                    // A failed read yields 0 rather than the list size, so callers treat failure
                    // like an empty result.
                    return 0;
                }

                // 担当者数
                return TargetList.Count;
            }
            catch (Exception ex)
            {
                // GetMethodName(1) is passed the value 1 and its result goes into the log message
                // with the exception text.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
            finally
            {
                // Runs on success, failure and exception alike, so the connection opened above is
                // always closed.
                PersonDB.close();
                PersonDB = null;
            }
        }

        /// <summary>
        /// 人件費帳簿の設定用開始・終了日計算設定
        /// </summary>
        /// <param name="BusinessPeriod">業務期</param>
        /// <param name="dtDefaultStart">期間データ開始日</param>
        /// <param name="dtDefaultEnd">期間データ終了日</param>
        /// <param name="HireStartDate">入所日</param>
        /// <param name="HireCompDate">退所日</param>
        /// <param name="NextStartDate">次期データ開始日</param>
        /// <param name="NextCompDate">次期データ終了日</param>
        /// <param name="StartDate">配属開始年月日</param>
        /// <param name="CompDate">配属終了年月日</param>
        /// <remarks>抽出対象データか、次年度用データか判定する</remarks>
        public static void CalcStartCompDate(int BusinessPeriod, DateTime dtDefaultStart, DateTime dtDefaultEnd,
                                             DateTime HireStartDate, DateTime HireCompDate,
                                             DateTime NextStartDate, DateTime NextCompDate,
                                             ref DateTime StartDate, ref DateTime CompDate)
        {
            // Inputs are the period bounds, hire and leave dates, and the next-period ledger
            // start, together with StartDate and CompDate passed by ref. StartDate is adjusted;
            // CompDate's incoming value is ignored and recomputed from the period end. Exceptions
            // are only logged, leaving the ref values as far as they got.
            try
            {
                // A missing start (MinValue, e.g. a null ledger date converted) falls back to the
                // period start.
                if (StartDate == DateTime.MinValue)
                {
                    StartDate = dtDefaultStart;
                }
                else if (dtDefaultStart <= HireStartDate && HireStartDate <= dtDefaultEnd)
                {
                    StartDate = HireStartDate;
                }
                else if (dtDefaultStart < StartDate)
                {
                    StartDate = dtDefaultStart;
                }

                // Strict-inequality repeat of the hire check, so a hire date strictly inside the
                // period wins even when StartDate was MinValue. Example: with the period running
                // from day 1 to day 365, hire on day 100 and StartDate unset, StartDate becomes
                // day 1 and then day 100.
                if (dtDefaultStart < HireStartDate && HireStartDate < dtDefaultEnd)
                {
                    StartDate = HireStartDate;
                }

                // The end always starts from the period end and is only moved earlier below.
                CompDate = dtDefaultEnd;

                // A leave date strictly inside the period ends the range there. A leave date on
                // the period's last day leaves the period end unchanged, which is the same date.
                if (dtDefaultStart < HireCompDate && HireCompDate < dtDefaultEnd)
                {
                    CompDate = HireCompDate;
                }

                // MinValue means the person has no next-period ledger, and the range is not cut.
                if (NextStartDate != DateTime.MinValue)
                {
                    // Example: the range runs from day 1 to day 365 and the next ledger starts on
                    // day 300, so CompDate becomes day 299. The current range then ends the day
                    // before the next one begins and the two do not overlap.
                    if (StartDate < NextStartDate && NextStartDate < CompDate)
                    {
                        CompDate = NextStartDate.AddDays(-1);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}", ex.Message);
            }
        }

        /// <summary>
        /// 報酬の取得
        /// </summary>
        /// <param name="LedgerDB">接続済みデータベースコンテキスト</param>
        /// <param name="TargetYear">対象年</param>
        /// <param name="DepartmentCode">部署分類コード</param>
        /// <param name="PersonCode">担当者分類コード</param>
        /// <param name="OnSalary">報酬</param>
        /// <remarks>現在使用用途を見極めて使用ＳＱＬを選別のこと</remarks>
        public static void ProfitGeneral(IOConstructionLedger LedgerDB, int TargetYear, int DepartmentCode, int PersonCode, ref long OnSalary, bool bExec = true)
        {
            // LedgerDB stays open; the caller owns it. The result is added to OnSalary rather than
            // assigned, so callers must initialize it and can accumulate several calls.
            try
            {
                // 未受注は取り扱わない
                int nUnreceiveFlg = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key;

                // 報酬集計
                StringBuilder strQuery = new StringBuilder();
                // bExec true sums confirmed payment amounts from execution rows; false sums
                // planned ExecutionAmount from the detail lines.
                if (bExec)
                {
                    // 帳簿確定金額ベースを採用
                    strQuery.Append("SELECT");
                    // A single aggregate row comes back, holding one SUM.
                    strQuery.Append(" SUM(A.PAYMENTAMOUNT)");
                    strQuery.Append(" FROM");
                    strQuery.Append("   constructionledgerexcute AS A");
                    strQuery.Append("   Inner Join constructionledgerdetail AS B");
                    strQuery.Append("          On B.ConstructionCode = A.ConstructionCode");
                    // Execution rows are matched to their detail line by construction, group and
                    // line number together.
                    strQuery.Append("          And B.GroupCount = A.GroupCount");
                    strQuery.Append("          And B.LineCount = A.LineCount");
                    strQuery.Append("   Inner Join CONSTRUCTIONBASEINFO As C");
                    strQuery.Append("          On C.ConstructionCode = A.ConstructionCode");
                    if (CommonMotions.BasePeriodYear())
                    {
                        strQuery.AppendFormat(" And C.CONSTRUCTIONPERIOD = {0}", TargetYear);
                    }
                    else
                    {
                        strQuery.AppendFormat(" And C.ConstructionYear = {0}", TargetYear);
                    }
                    // Only received constructions are counted; the status key is the one looked up
                    // above.
                    strQuery.AppendFormat("     AND C.CONSTRUCTIONSTATUSFLG != {0}", nUnreceiveFlg); // 未受注以外

                    strQuery.Append(" Where");
                    // Only the Expenses group (11) is summed.
                    strQuery.AppendFormat("   A.GroupCount = {0}", (int)GroupCountKind.Expenses);
                    if (DepartmentCode > 0)
                    {
                        // Department is matched through the detail line's ComponentCode, and the
                        // person below through CompanyCode.
                        strQuery.AppendFormat(" AND B.ComponentCode = {0}", DepartmentCode);
                    }
                    // Zero or negative codes mean no filter here, for both department and person.
                    if (PersonCode > 0)
                    {
                        strQuery.AppendFormat(" AND B.CompanyCode = {0}", PersonCode);
                    }
                }
                else
                {
                    // 施工内訳書ベースを採用
                    strQuery.Append("SELECT");
                    strQuery.Append(" SUM(A.ExecutionAmount)");
                    strQuery.Append(" From");
                    // In this branch there is no execution table; the detail line amount is summed
                    // directly.
                    strQuery.Append("    CONSTRUCTIONLEDGERDETAIL A");
                    strQuery.Append("    Inner JOIN CONSTRUCTIONBASEINFO As B");
                    strQuery.Append("           On B.ConstructionCode = A.ConstructionCode");
                    if (CommonMotions.BasePeriodYear())
                    {
                        strQuery.AppendFormat("     And B.CONSTRUCTIONPERIOD = {0}", TargetYear);
                    }
                    else
                    {
                        strQuery.AppendFormat("     And B.ConstructionYear = {0}", TargetYear);
                    }
                    strQuery.AppendFormat("     AND B.CONSTRUCTIONSTATUSFLG != {0}", nUnreceiveFlg); // 未受注以外

                    strQuery.Append(" Where");
                    strQuery.AppendFormat(" A.GroupCount = {0}", (int)GroupCountKind.Expenses);
                    if (DepartmentCode > 0)
                    {
                        strQuery.AppendFormat(" AND A.ComponentCode = {0}", DepartmentCode);
                    }
                    if (PersonCode > 0)
                    {
                        strQuery.AppendFormat(" AND A.CompanyCode = {0}", PersonCode);
                    }
                }
                // The list is local, so rows from earlier calls are not mixed in.
                ArrayList TargetList = new ArrayList();
                if (!LedgerDB.ExecuteReader(strQuery.ToString(), ref TargetList, true))
                {
                    // A failed read leaves OnSalary unchanged.
                    return;
                }

                // When no rows match, the SUM is null; the result goes through cnvInt before being
                // added to OnSalary.
                foreach (object[] recData in TargetList)
                {
                    OnSalary += CommonMotions.cnvInt(recData[0]);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 経費（人件費）情報を年度・詳細・基点項目別に集計
        /// </summary>
        /// <param name="CostDB">経費情報DBアクセス</param>
        /// <param name="DepartmentCode">経費算出対象の部署、0:指定なし</param>
        /// <param name="PersonCode">経費集計対象の担当者コード0:指定なし</param>
        /// <param name="dtStart">算定条件集計開始日</param>
        /// <param name="dtEnd">算定条件集計終了日</param>
        /// <param name="CostValue">経費実績記録の経費各詳細内訳</param>
        public static void GetPersonExpensesCostValue(IOCostDataOfPerson CostDB, int DepartmentCode, int PersonCode,
                                                      DateTime dtStart, DateTime dtEnd, ref int[] CostValue)
        {
            // CostValue must be allocated by the caller with at least DataNoStrArrary.Length
            // elements. Totals are added into it and it is not cleared, so several calls
            // accumulate.
            try
            {
                // データ獲得クエリを作成
                StringBuilder strQ = new StringBuilder();

                // 担当者経費情報取得(改良保全活動以外（0を指定）)
                strQ.Append(" SELECT");
                // Rows come out as [person code, data type, summed price]; only columns 1 and 2
                // are read below.
                strQ.Append(" PERSONCODE");                                // 担当者コード
                strQ.Append(", B.DATATYPE AS DATATYPE");                   // データ区分
                strQ.Append(", SUM(B.ENTRYPRICE) AS SUMPRICE");            // 金額(経費）
                strQ.Append(" FROM");
                strQ.Append(" COSTDATAOFPERSON AS B");                     // 担当者経費情報

                strQ.Append(" WHERE");
                // People are selected through a subquery on the person master, so the department
                // filter uses the master's current DepartmentCode, not the assignment history.
                strQ.Append(" B.PERSONCODE IN (SELECT BPerson.PERSONCODE FROM personinchargemaster As BPerson"); // 対象担当者情報

                // The optional conditions are collected separately so the "And" joiner and the
                // inner "Where" are only emitted when there is at least one condition.
                StringBuilder strWhere = new StringBuilder();
                // 追加条件
                if (DepartmentCode != 0)
                {
                    strWhere.AppendFormat(" BPerson.DepartmentCode = {0}", DepartmentCode);  // 部署コード
                }
                if (PersonCode != 0)
                {
                    // The condition is prefixed with And only when a department condition already
                    // precedes it.
                    if (strWhere.ToString().Length > 0)
                    {
                        strWhere.Append(" And");
                    }
                    strWhere.AppendFormat(" BPerson.PersonCode = {0}", PersonCode); // 担当者コード
                }

                // With both codes 0, the subquery has no Where and matches every person in the
                // master.
                if (strWhere.ToString().Length > 0)
                {
                    strQ.Append(" Where");
                    strQ.Append(strWhere.ToString());
                }
                // Closes the IN subquery before the date conditions on B are appended.
                strQ.Append(")");

                // The action date range includes both dtStart and dtEnd.
                strQ.AppendFormat(" AND (DATE('{0}') <= DATE(B.ACTIONDATE)", dtStart.ToShortDateString()); // 集計開始日
                strQ.AppendFormat(" AND DATE(B.ACTIONDATE) <= DATE('{0}'))", dtEnd.ToShortDateString());    // 集計終了日
                // Construction code 0 marks expense entries booked to the ledger rather than to a
                // specific construction.
                strQ.Append(" AND B.CONSTRUCTIONCODE = 0");                // 帳簿(0)指定
                strQ.Append(" GROUP BY B.DATATYPE");                       // データ区分単位

                // 担当者経費情報一覧
                ArrayList TargetList = new ArrayList();

                // クエリ実行
                if (!CostDB.ExecuteReader(strQ.ToString(), ref TargetList, true))
                {
                    return;
                }

                // Data types from 1 to Length−1 are added to the matching CostValue slot; index 0
                // and out-of-range types are ignored. Example: a row with type 3 and sum 5000 adds
                // 5000 to CostValue[3].
                foreach (object[] recData in TargetList)
                {
                    for (int nDetailNo = 1; nDetailNo < CostDataOfPerson.DataNoStrArrary.Length; nDetailNo++)
                    {
                        if (CommonMotions.cnvInt(recData[1]) == nDetailNo)
                        {
                            CostValue[nDetailNo] += CommonMotions.cnvInt(recData[2]);
                            break;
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
        /// 評価済み量情報を一覧で取得
        /// </summary>
        /// <param name="SalaryDB">チェーン取得用データベースコンテキスト</param>
        /// <param name="TargetNum">対象取得数(担当者一覧を取得した数を指定)</param>
        /// <param name="TargetList">存在する担当者レコード一覧</param>
        /// <param name="ArrarySalary">担当者毎の評価済み情報リスト</param>
        /// <remarks>引数Targetnum分の担当者を対象に評価済み情報を取得する</remarks>
        public static void GetElapsedSalaryAll(IOMPersonInCharge SalaryDB, int TargetNum, ref ArrayList TargetList, ref List<SalaryClass> ArrarySalary)
        {
            // SalaryDB stays open. Results are appended to ArrarySalary, which is not cleared.
            // TargetNum is passed on to both CommonMotions calls, and TargetList may be rewritten
            // by the first of them.
            try
            {
                // 管理テーブル側で次期部分までのデータを積上げ計算で作成し、
                // 来期分も含めて取得データと同一化する。

                CommonMotions.CalcSpilledSalaryAll(SalaryDB, TargetNum, ref TargetList); // 来期分含めて経過済み情報作成

                // 帳簿金額情報
                List<KeyValuePair<int, long>> ElapsedBook = new List<KeyValuePair<int, long>>();

                // 帳簿金額情報を取得
                CommonMotions.CalcElapsedSalaryAll(SalaryDB, TargetNum, TargetList, ref ElapsedBook);

                foreach (object[] recData in TargetList)
                {
                    // Columns 0 and 1 are the department and person codes, as in
                    // GetPersonInDepartment's record layout.
                    int DepCode = CommonMotions.cnvInt(recData[0]);         // 部署コード
                    int PerCode = CommonMotions.cnvInt(recData[1]);         // 担当者コード
                    // Example: department 3 and person 25 give 3 × 100000000 + 25 = 300000025.
                    // Keys stay distinct only while person codes are below 100000000 and the
                    // product fits in an int.
                    int nKeyCode = DepCode * 100000000 + PerCode;           // 検索キー
                    // Columns 5 and 6 are read as the range start and end stored in SalaryClass.
                    DateTime dtStart = CommonMotions.cnvDate(recData[5]);   // 対象開始年月日
                    DateTime dtEnd = CommonMotions.cnvDate(recData[6]);     // 対象終了年月日

                    // When no pair has the key, Find returns the default pair, so the person is
                    // added with a salary of 0.
                    KeyValuePair<int, long> Detail = ElapsedBook.Find(x => x.Key == nKeyCode); // 対象担当者情報
                    // The long value is cast to int.
                    ArrarySalary.Add(new SalaryClass(DepCode, PerCode, (int)Detail.Value, dtStart, dtEnd));
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 対象者担当者レコード中、対象担当者レコードのみ返し
        /// </summary>
        /// <param name="TargetList">担当者情報レコード</param>
        /// <param name="nDepCode">部署コード</param>
        /// <param name="nPersonCode">担当者コード</param>
        /// <returns>対象レコードのみ返し、対象が見つからない場合は -1 を返す</returns>
        public static int GetTargetPersonRec(ArrayList TargetList, int nDepCode, int nPersonCode)
        {
            // Linear scan by position. The returned index can be used directly with
            // TargetList[...].
            try
            {
                // Counts records passed so far; it equals the current record's zero-based index.
                int retval = 0;
                foreach (object[] aryData in TargetList)
                {
                    int nDep = CommonMotions.cnvInt(aryData[0]);
                    int nPer = CommonMotions.cnvInt(aryData[1]);

                    // 部署コード、担当者コードが指定と等しい場合
                    if ((nDepCode == nDep) && (nPersonCode == nPer))
                    {
                        // Only the first record matching both codes is returned. A person who
                        // appears in two departments is found by department and person together.
                        return retval;
                    }
                    retval++;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            // Reached when nothing matches, the list is empty, or an exception interrupts the
            // scan.
            return -1;
        }

        /// <summary>
        /// 経費（人件費）情報を一覧で取得
        /// </summary>
        /// <param name="CostDB">経費情報DBアクセス</param>
        /// <param name="nNowYear">対象年度（年）</param>
        /// <param name="TargetList">存在する担当者レコード</param>
        /// <param name="ArrarySalary">担当者毎評価済み情報リスト</param>
        /// <param name="CostValue">担当者毎の経費集計対象リスト</param>
        /// <remarks>対象期間内に経費が発生している場合は年度単位で積上げ集計を行う
        /// 集計対象は担当者、日付の2項目で集計範囲を絞り込む</remarks>
        public static void GetPersonExpensesCostValueAll(IOCostDataOfPerson CostDB, int nNowYear, ArrayList TargetList,
                                                         List<SalaryClass> ArrarySalary, ref List<PersonExpensesCost> CostValue)
        {
            // One SQL statement is built for all people as a UNION of per-person SELECTs and runs
            // in a single round trip. Its rows are then split back into one PersonExpensesCost
            // entry per SalaryClass, appended to CostValue.
            try
            {
                // 対象年度内の開始年月日
                DateTime dtNowStart = CommonMotions.GetOpeningEndDate(nNowYear, true);

                // 対象年度内の終了年月日
                DateTime dtNowEnd = CommonMotions.GetOpeningEndDate(nNowYear, false);

                // Marks the first SELECT, so " UNION " goes only between statements.
                bool bStartFlg = true;

                // データ獲得クエリを作成
                StringBuilder strQ = new StringBuilder();

                // 担当者経費情報取得(人件費経費)
                foreach (SalaryClass CurData in ArrarySalary)
                {
                    // 単独帳簿対象者の設定範囲で経費情報を取得し担当者単位で集計
                    string calcStartDay = dtNowStart.ToShortDateString();  // 取得開始日
                    // Each person's range defaults to the whole year and is narrowed below.
                    string calcEndDay = dtNowEnd.ToShortDateString();      // 取得終了日

                    // 対象経費日付取得設定
                    // 配属期間が年度内ならその日付に設定
                    int nTargetIdx = GetTargetPersonRec(TargetList, CurData.DepartmentCode, CurData.PersonCode);
                    if (nTargetIdx > -1)
                    {
                        object[] TargetData = (object[])TargetList[nTargetIdx];
                        DateTime CalcStart = CommonMotions.cnvDate(TargetData[11]);
                        DateTime CalcEnd = CommonMotions.cnvDate(TargetData[12]);

                        // 年度内期間指定
                        if ((dtNowStart.Date <= CalcStart.Date) && (CalcStart.Date <= dtNowEnd))
                        {
                            calcStartDay = CalcStart.ToShortDateString();
                        }
                        if ((dtNowStart.Date <= CalcEnd.Date) && (CalcEnd.Date <= dtNowEnd))
                        {
                            calcEndDay = CalcEnd.ToShortDateString();
                        }
                    }

                    if (!bStartFlg)
                    {
                        strQ.Append(" UNION ");
                    }

                    // データ獲得クエリを作成
                    strQ.Append("SELECT");
                    // The department code is emitted as a constant first column, so each result
                    // row carries the department it was queried for.
                    if (nTargetIdx > -1)
                    {
                        object[] secData = (object[])TargetList[nTargetIdx];
                        strQ.AppendFormat(" {0}", CommonMotions.cnvInt(secData[0]));
                    }

                    // Rows from the union have the layout [department, person, data type, summed
                    // price], which the matching below relies on.
                    strQ.Append(", PERSONCODE");                                // 担当者コード
                    strQ.Append(", B.DATATYPE AS DATATYPE");                   // データ区分
                    strQ.Append(", SUM(B.ENTRYPRICE) AS SUMPRICE");            // 金額(経費）

                    strQ.Append(" FROM");

                    strQ.Append(" COSTDATAOFPERSON AS B");                   // 担当者経費情報

                    strQ.Append(" WHERE");

                    // 追加条件
                    strQ.AppendFormat(" B.PERSONCODE = {0}", CurData.PersonCode);

                    strQ.AppendFormat(" AND (DATE('{0}') <= DATE(B.ACTIONDATE)", calcStartDay); // 集計開始日
                    strQ.AppendFormat(" AND DATE(B.ACTIONDATE) <= DATE('{0}'))", calcEndDay);   // 集計終了日
                    // Construction code 0 selects ledger-level expense entries, the same as in
                    // GetPersonExpensesCostValue.
                    strQ.Append(" AND B.CONSTRUCTIONCODE = 0");                // 帳簿(0)指定

                    strQ.Append(" GROUP BY B.DATATYPE");                       // データ区分単位

                    // フラグを降ろしておく
                    bStartFlg = false;
                }

                // 担当者毎の経費情報一覧
                ArrayList TargetList2 = new ArrayList();

                // クエリ実行
                if (!CostDB.ExecuteReader(strQ.ToString(), ref TargetList2, true))
                {
                    // On a failed read no entries are added to CostValue.
                    return;
                }

                // One slot per data type; the loop below writes slots 1 to 6 and leaves slot 0 at
                // zero. The array must have at least seven elements.
                int[] CostValue2 = new int[CostDataOfPerson.DataNoStrArrary.Length];

                // 対象追加
                foreach (SalaryClass CurData in ArrarySalary)
                {
                    // The scratch array is reused for every person, so it is cleared first to drop
                    // the previous person's totals.
                    Array.Clear(CostValue2, 0, CostValue2.Length);           // 一時領域クリア

                    foreach (object[] recData in TargetList2)
                    {
                        for (int nDetailNo = 1; nDetailNo <= 6; nDetailNo++)
                        {
                            // Each slot gets the sum of the price column over rows whose
                            // department, person and data type all match. A person with no rows
                            // ends with zeros.
                            CostValue2[nDetailNo] = TargetList2.Cast<object[]>()
                                                               .Where(x => CommonMotions.cnvInt(x[0]) == CurData.DepartmentCode
                                                                        && CommonMotions.cnvInt(x[1]) == CurData.PersonCode
                                                                        && CommonMotions.cnvInt(x[2]) == nDetailNo)
                                                               .Sum(y => CommonMotions.cnvInt(y[3]));
                        }
                    }

                    // A new seven-element array is passed, so each entry keeps its own values
                    // while CostValue2 is reused for the next person.
                    CostValue.Add(new PersonExpensesCost(CurData.DepartmentCode, CurData.PersonCode, CurData.StartDate, CurData.CompDate,
                                                         new int[] { CostValue2[0], CostValue2[1], CostValue2[2],
                                                                     CostValue2[3], CostValue2[4], CostValue2[5],
                                                                     CostValue2[6]}));
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 受払情報を年度単位で取得
        /// 工事との詳細が区分は不要
        /// </summary>
        /// <param name="TargetYear">取得対象年度</param>
        /// <param name="DepartmentCode">受払対象の部署コード</param>
        /// <param name="PersonCode">担当者コード</param>
        /// <param name="CostValue">取得情報</param>
        public static void GetPersonAuxiliaryCostValue(int TargetYear, int DepartmentCode, int PersonCode, ref int[] CostValue)
        {
            // Opens and closes its own ledger detail access object, independent of any caller
            // connection.
            IOConstructionLedgerDetail LedgerDetail = new IOConstructionLedgerDetail();
            try
            {
                // 未受注は取り扱わない
                int nUnreceiveFlg = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key;

                // データ獲得クエリを作成
                StringBuilder strQ = new StringBuilder();

                // クエリ共通項目編集
                strQ.Append("SELECT");
                // Rows come out as [group number, summed payment], one per group.
                strQ.Append(" C.GROUPCOUNT");                    // グループ区分
                strQ.Append(", SUM(B.PAYMENTAMOUNT)");               // 支払金額

                strQ.Append(" FROM");
                strQ.Append(" CONSTRUCTIONLEDGEREXCUTE B");
                // Execution rows are tied to their detail line by construction, group and line, so
                // the department and person filters below can read C.
                strQ.Append(" LEFT JOIN CONSTRUCTIONLEDGERDETAIL C");
                strQ.Append("       ON C.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                strQ.Append("       AND C.GROUPCOUNT = B.GROUPCOUNT");
                strQ.Append("       AND C.LINECOUNT = B.LINECOUNT");
                strQ.Append(" Inner Join CONSTRUCTIONBASEINFO A");
                strQ.Append("        On A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");

                strQ.Append(" WHERE");
                // Only the Outsource and Self groups; the Expenses group is summed separately by
                // ProfitGeneral.
                strQ.AppendFormat(" B.GROUPCOUNT IN ({0}, {1})", (int)GroupCountKind.Outsource, (int)GroupCountKind.Self);

                if (CommonMotions.BasePeriodYear())
                {
                    strQ.AppendFormat(" AND A.ConstructionPeriod = {0}", TargetYear);
                }
                else
                {
                    strQ.AppendFormat(" AND A.ConstructionYear = {0}", TargetYear);
                }
                strQ.AppendFormat(" AND A.ConstructionStatusFlg != {0}", nUnreceiveFlg); // 未受注以外

                // 判別用情報
                if (DepartmentCode > 0)
                {
                    strQ.AppendFormat(" AND C.ComponentCode = {0}", DepartmentCode);          // 部署
                }
                if (PersonCode > 0)
                {
                    strQ.AppendFormat(" AND C.CompanyCode = {0}", PersonCode);          // 担当者
                }

                strQ.Append(" GROUP BY B.GROUPCOUNT");
                // Descending order means group 10 comes before 9; each group goes to its own slot,
                // so the order does not change the result.
                strQ.Append(" ORDER BY B.GROUPCOUNT DESC");

                ArrayList TargetList = new ArrayList();
                // クエリ実行
                if (!LedgerDetail.ExecuteReader(strQ.ToString(), ref TargetList, true))
                {
                    // On a failed read CostValue is left as the caller passed it.
                    return;
                }

                foreach (object[] recData in TargetList)
                {
                    int nGNum = CommonMotions.cnvInt(recData[0]);   // グループ区分
                    int nVal = CommonMotions.cnvInt(recData[1]);    // 取得金額

                    // 帳簿内訳情報.グループ区分
                    // ・10:自社分
                    switch (nGNum)
                    {
                        case (int)GroupCountKind.Self:
                            CostValue[0] = nVal;
                            break;
                        case (int)GroupCountKind.Outsource:
                            CostValue[1] = nVal;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Always closes the object opened at the top of the method.
                LedgerDetail.close();
                LedgerDetail = null;
            }
        }

        /// <summary>
        /// 下請け情報を年度単位で取得 
        /// </summary>
        /// <param name="TargetYear">取得対象年度</param>
        /// <param name="DepartmentCode">対象部署コード</param>
        /// <param name="PersonCode">担当者コード</param>
        /// <param name="CostValue">経費の記録される情報</param>
        /// <remarks>担当者情報では下請け時の部署が混在するため、
        ///          下請け情報は別に取得するための処理
        ///          借用の場合は 作業者＝自分、請負工事の部署＝自分
        /// 　　　　 貸与の場合は 作業者＝対象者、請負工事の部署≠自分</remarks>
        public static void GetPersonOuterCostValue(int TargetYear, int DepartmentCode, int PersonCode, ref ArrayList CostValue)
        {
            // Opens and closes its own access object. Rows are read into the caller's CostValue
            // list as [marker, group, summed payment], with marker −1 for borrowed work and 1 for
            // lent work.
            IOConstructionLedgerDetail LedgerDetail = new IOConstructionLedgerDetail();
            try
            {
                // 未受注は取り扱わない
                int nUnreceiveFlg = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key;

                // データ獲得クエリを作成
                StringBuilder strQ = new StringBuilder();

                // クエリ共通項目編集
                strQ.Append("SELECT");
                // The constant marks rows from this half as borrowed.
                strQ.Append(" -1");                       // 借用は帳簿基点 -1
                strQ.Append(", A.GROUPCOUNT");                 // グループ区分
                strQ.Append(", SUM(A.PAYMENTAMOUNT)");             // 支払金額

                strQ.Append(" FROM");
                strQ.Append(" CONSTRUCTIONLEDGEREXCUTE AS A");
                strQ.Append(" Inner Join constructionledgerdetail AS B");
                strQ.Append("       On B.ConstructionCode = A.ConstructionCode");
                strQ.Append("       And B.GroupCount = A.GroupCount");
                strQ.Append("       And B.LineCount = A.LineCount");
                strQ.Append(" Inner Join constructionbaseinfo AS C");
                // Conditions placed in the ON clause restrict the constructions joined to those of
                // the target period that are received.
                strQ.Append("       On C.ConstructionCode = B.ConstructionCode");
                if (CommonMotions.BasePeriodYear())
                {
                    strQ.AppendFormat(" AND C.ConstructionPeriod = {0}", TargetYear);
                }
                else
                {
                    strQ.AppendFormat(" AND C.ConstructionYear = {0}", TargetYear);
                }
                strQ.AppendFormat(" AND C.ConstructionStatusFlg != {0}", nUnreceiveFlg); // 未受注以外

                // Borrowed: the construction belongs to DepartmentCode, and the department filter
                // is applied unconditionally, even when it is 0.
                strQ.AppendFormat(" AND C.ConstrDepCode = {0}", DepartmentCode);                // 判別用情報


                strQ.Append(" WHERE");
                strQ.AppendFormat(" A.GroupCount IN({0}, {1}, {2})", (int)GroupCountKind.Outsource, (int)GroupCountKind.Self, (int)GroupCountKind.Expenses);
                // The line's ComponentCode must differ from the department, meaning the work was
                // done by another department.
                strQ.AppendFormat(" AND B.ComponentCode != {0}", DepartmentCode);          // 借用は作業者≠自分

                if (PersonCode > 0)
                {
                    // The person filter uses the construction's person in charge, not the line's
                    // CompanyCode, in both halves.
                    strQ.AppendFormat(" AND C.ConstructionPersonCode = {0}", PersonCode);          // 担当者
                }
                strQ.Append(" Group by A.GROUPCOUNT");

                // 貸与
                strQ.Append(" UNION SELECT");
                // The constant marks rows from this half as lent.
                strQ.Append(" 1");                        // 貸与は帳簿基点 1
                strQ.Append(", A.GROUPCOUNT");                 // グループ区分
                strQ.Append(", SUM(A.PAYMENTAMOUNT)");             // 支払金額

                strQ.Append(" FROM");
                strQ.Append(" CONSTRUCTIONLEDGEREXCUTE AS A");
                strQ.Append(" Inner Join constructionledgerdetail AS B");
                strQ.Append("       On B.ConstructionCode = A.ConstructionCode");
                strQ.Append("       And B.GroupCount = A.GroupCount");
                strQ.Append("       And B.LineCount = A.LineCount");
                strQ.Append(" Inner Join constructionbaseinfo AS C");
                strQ.Append("       On C.ConstructionCode = B.ConstructionCode");
                if (CommonMotions.BasePeriodYear())
                {
                    strQ.AppendFormat(" AND C.ConstructionPeriod = {0}", TargetYear);
                }
                else
                {
                    strQ.AppendFormat(" AND C.ConstructionYear = {0}", TargetYear);
                }
                strQ.AppendFormat(" AND C.ConstructionStatusFlg != {0}", nUnreceiveFlg); // 未受注以外

                // Lent: the construction belongs to another department.
                strQ.AppendFormat(" AND C.ConstrDepCode != {0}", DepartmentCode);                // 判別用情報


                strQ.Append(" WHERE");
                strQ.AppendFormat(" A.GroupCount IN({0}, {1}, {2})", (int)GroupCountKind.Outsource, (int)GroupCountKind.Self, (int)GroupCountKind.Expenses);
                // The worker's ComponentCode equals the department, meaning this department's
                // people worked on another department's construction.
                strQ.AppendFormat(" AND B.ComponentCode = {0}", DepartmentCode);          // 貸与は作業者＝対象者


                if (PersonCode > 0)
                {
                    strQ.AppendFormat(" AND C.ConstructionPersonCode = {0}", PersonCode);          // 担当者
                }
                strQ.Append(" Group by A.GROUPCOUNT");

                // The reader writes directly into the caller's CostValue; no rows are reshaped
                // afterwards.
                LedgerDetail.ExecuteReader(strQ.ToString(), ref CostValue, true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Closed on every path, including after an exception while building or running the
                // query.
                LedgerDetail.close();
                LedgerDetail = null;
            }
        }
    }
}
