/*
 * Keeps construction ledgers (CONSTRUCTIONLEDGER) in step with their per-month execution rows
 * (CONSTRUCTIONLEDGEREXCUTE), which are keyed by construction, group, line and column.
 * LedgerRecalculate sums those rows by group and writes the payment, allowance and profit figures
 * back to the ledger row. Columns come from CalcTargetMonthToColumn, which counts months from the
 * earliest stored month and column of a construction. CalculatePayment fills expense and allowance
 * rows, MakeLedgerData fills per-person monthly cost sums, and EntryExecuteData and
 * ModifyExecuteData store grid edits; each of these recalculates the constructions it touched
 * unless it failed first. Other public methods drive a hidden FrmConstructionLedger to build, add
 * to, join or unjoin ledger data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using log4net;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.DataEntry;

namespace ProcessManagement.Common
{
    /// <summary>
    /// Static helpers with no state besides the logger. Methods either use IO objects passed in by
    /// the caller, leaving the connection and transaction to the caller, or create their own
    /// accessors.
    /// </summary>
    public static class ClsChangeLedgerData
    {
        /// <summary>
        /// Logger named after this class. Every catch block writes the calling method name
        /// (CommonMotions.GetMethodName(1)) and the exception message through it.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region R_ConstructionLedgerExcuteの変更を工事台帳に反映したい
        /// <summary>
        /// 再計算を行う
        /// </summary>
        /// <param name="LedgerExcuteDB">請求金額データアクセス</param>
        /// <param name="ConstrCodeList">工事コードリスト</param>
        /// <returns>true:正常登録       false：異常登録</returns>
        private static bool LedgerRecalculate(IOConstructionLedgerExcute LedgerExcuteDB, List<int> ConstrCodeList)
        {
            // Recomputes the CONSTRUCTIONLEDGER figures of each construction code from
            // PAYMENTAMOUNT summed per GROUPCOUNT. It uses the caller's LedgerExcuteDB and never
            // commits or closes it, so its UPDATEs join whatever transaction the caller holds. It
            // returns false at the first failed UPDATE and on any exception.
            try
            {
                StringBuilder strSql = new StringBuilder();
                bool bRet = true;

                // The lists are created empty on every call and SetGroupCodeList appends to them.
                // A code listed twice would be summed twice by CalcGetTotal.
                List<int> MaterialList = new List<int>();
                List<int> ExpenseList = new List<int>();
                List<int> AllowancesList = new List<int>();
                List<int> SellingList = new List<int>();
                SetGroupCodeList(ref MaterialList , ref ExpenseList , ref AllowancesList , ref SellingList);

                // Duplicate codes in ConstrCodeList (MakeLedgerData can pass them) repeat the same
                // query and UPDATE and give the same result.
                foreach (int ConstrCode in ConstrCodeList)
                {
                    strSql.Clear();
                    // The query returns one row per GROUPCOUNT: column 0 is the group and column 1
                    // the summed payments. This is the shape CalcGetTotal reads.
                    strSql.Append("SELECT GROUPCOUNT, SUM(PAYMENTAMOUNT)");
                    strSql.Append(" FROM CONSTRUCTIONLEDGEREXCUTE");
                    strSql.AppendFormat(" WHERE CONSTRUCTIONCODE = {0}", ConstrCode);
                    strSql.Append(" GROUP BY GROUPCOUNT");
                    strSql.Append(" ORDER BY GROUPCOUNT");

                    // A fresh list per construction keeps rows of earlier codes out of this code's
                    // totals.
                    ArrayList aryData = new ArrayList();
                    // A failed read, or a construction with no execution rows, is skipped without
                    // touching its ledger row and without setting bRet to false.
                    if (LedgerExcuteDB.ExecuteReader(strSql.ToString() , ref aryData , false) && aryData.Count != 0)
                    {
                        // Worked example: rows (1,100), (9,20), (11,5) and (14,300) give
                        // TotalPayment 100, TotalCost 20, Allowance 5 and Selling 300.
                        int TotalPayment = CalcGetTotal(aryData, MaterialList);
                        int TotalCost = CalcGetTotal(aryData, ExpenseList);
                        int Allowance = CalcGetTotal(aryData, AllowancesList);
                        int Selling = CalcGetTotal(aryData, SellingList) ;

                        strSql.Clear();
                        strSql.Append("UPDATE CONSTRUCTIONLEDGER SET");
                        strSql.AppendFormat(" TOTALPAYMENT = {0}", TotalPayment);
                        // Gross profit subtracts only the groups 1–8 total; with the example above
                        // it is 300 - 100 = 200.
                        strSql.AppendFormat(", GROSSPROFIT = {0}", Selling - TotalPayment);
                        strSql.AppendFormat(", Allowance = {0}", Allowance);
                        // Net profit also subtracts the allowance and the groups 9–10 total: 300 -
                        // (100 + 5 + 20) = 175.
                        strSql.AppendFormat(", NETPROFIT = {0}", Selling - (TotalPayment + Allowance + TotalCost));
                        strSql.AppendFormat(" WHERE CONSTRUCTIONCODE = {0}", ConstrCode);

                        // Stops at the first failed UPDATE. Codes after it are not recalculated
                        // and the method returns false.
                        if (!LedgerExcuteDB.ExecuteNonQuery(strSql.ToString(), false)) { bRet = false; break; }
                    }
                }

                return bRet;
            }
            #region 例外処理
            catch (Exception ex) 
            { 
                // Any exception, including one from a failed cast inside the loops, ends the whole
                // batch with false.
                logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , ex.Message);
                return false; 
            }
            #endregion
        }
        private static void SetGroupCodeList(ref List<int> GroupCodeList1 , ref List<int> GroupCodeList2 , ref List<int> GroupCodeList3 , ref List<int> GroupCodeList4)
        {
            // Fills the four lists in the order LedgerRecalculate passes them: groups 1–8, 9–10,
            // 11 and 14. A group missing from every list, such as 12 or 13, is read by the
            // recalculation query but counts toward no figure. Changing these codes changes the
            // ledger figures at the next recalculation.
            try
            {
                #region 資材
                GroupCodeList1.Add(1);
                GroupCodeList1.Add(2);
                GroupCodeList1.Add(3);
                GroupCodeList1.Add(4);
                GroupCodeList1.Add(5);
                GroupCodeList1.Add(6);
                GroupCodeList1.Add(7);
                GroupCodeList1.Add(8);
                #endregion

                #region 雑費
                GroupCodeList2.Add(9);
                GroupCodeList2.Add(10);
                #endregion

                #region 手当
                GroupCodeList3.Add(11);
                #endregion

                #region 売上
                GroupCodeList4.Add(14);
                #endregion
            }
            #region 例外処理
            catch (Exception ex) 
            { 
                logger.ErrorFormat("システムエラー：{0}：{1}" , CommonMotions.GetMethodName(1) , ex.Message);
            }
            #endregion
        }
        private static int CalcGetTotal(ArrayList InData , List<int> GroupCodeList)
        {
            // Sums column 1 of every row whose column 0, converted by cnvInt, equals a code in
            // GroupCodeList. Codes form the outer loop and rows the inner loop; with one row per
            // group, each code matches at most once. Example: codes {9,10} over rows (9,20),
            // (10,7) and (14,300) give 27.
            try
            {
                int Total = 0;
                // TargetNo keeps only the last row's group between iterations; nothing reads it
                // after the loops.
                int TargetNo = -1;

                foreach (int nValue in GroupCodeList)
                {
                    foreach (object[] RecList in InData)
                    {
                        TargetNo = CommonMotions.cnvInt(RecList[0]);

                        if (nValue == TargetNo)
                        {
                            Total = Total + CommonMotions.cnvInt(RecList[1]);
                        }
                    }
                }

                return Total;
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // An exception, such as a row that is not an object[], makes the whole total 0
                // rather than a partial sum.
                return 0;
            }
            #endregion
        }

        /// <summary>
        /// 工事台帳のグループを取得
        /// </summary>
        /// <param name="TargetData">TargetData：1入荷 2払出 3棚卸増 4棚卸減</param>
        /// <returns>工事台帳のグループ</returns>
        public static int GetConstructionLedgerGroupNo(int TargetData)
        {            
            // Maps a cost data type to a ledger group: 1→3, 2→4, 3→5, 4→6, 5→7 and 6→8. Any other
            // value, including 0, gives 0. MakeLedgerData relies on the range 3–8 both for its
            // delete and for its inserts.
            int nRetNo = 0;

            switch (TargetData)
            {
                case 1:  // 1入荷
                    nRetNo = 3;
                    break;
                case 2:  // 2払出
                    nRetNo = 4;
                    break;
                case 3:  // 3棚卸増
                    nRetNo = 5;
                    break;
                case 4:  // 4棚卸減
                    nRetNo = 6;
                    break;
                case 5:  // 5検収
                    nRetNo = 7;
                    break;
                case 6:  // 6手当
                    nRetNo = 8;
                    break;
            }

            // Callers get 0 for an unknown type, and 0 is not among the groups MakeLedgerData
            // deletes or fills.
            return nRetNo;
        }
        /// <summary>
        /// 工事台帳の列数を取得する
        /// </summary>
        /// <returns>工事台帳の列数</returns>
        public static int GetLedgerColumnCount()
        {
            try
            {
                // Counts the GridColumn enum names and subtracts one. CalcSalaryDevisionDaysInput
                // computes the same value inline as its default column.
                return Enum.GetNames(typeof(FrmConstructionLedger.GridColumn)).Length - 1;
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
            #endregion
        }

        /// <summary>
        /// 指定月を工事台帳の列に相当する月に変換する
        /// </summary>
        /// <param name="execDB">IOConstructionLedgerExcute</param>
        /// <param name="bConnect">テーブルを接続／切断</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="TargetMonth">計算対象年月</param>
        /// <returns>工事台帳の列番号</returns>
        public static int CalcTargetMonthToColumn(IOConstructionLedgerExcute execDB , bool bConnect , int ConstrCode , DateTime TargetMonth)
        {
            #region 初期値
            StringBuilder strSql = new StringBuilder();
            #endregion

            try
            {
                // The two MINs are taken independently, so the earliest month and the smallest
                // column need not come from the same row. The result treats the smallest column as
                // the column of the earliest month.
                strSql.Append("SELECT MIN(A.TargetMonth), MIN(A.ColumnCount) FROM ConstructionLedgerExcute AS A");
                strSql.AppendFormat(" WHERE A.ConstructionCode = {0}", ConstrCode);
                strSql.Append(" GROUP BY A.ConstructionCode");

                ArrayList aryData = new ArrayList();
                // A failed read, a construction with no execution rows, and an exception all
                // return 0, so callers cannot tell them from a real column 0.
                if (!execDB.ExecuteReader(strSql.ToString() , ref aryData , bConnect)) { return 0; }
                if (aryData.Count < 1) { return 0; }

                // The single grouped row holds the earliest month at index 0 and the smallest
                // column at index 1.
                object[] o = (object[])aryData[0];
                DateTime MinTarget = CommonMotions.cnvDate(o[0]);
                int MinCnt = CommonMotions.cnvInt(o[1]);
                // TargetMonth is cut to the first of its month before the months are counted.
                // Example: if the earliest month sits at column 3 and GetElapsedMonths reports 2
                // months up to the target, the column is 3 + 2 = 5.
                DateTime Target = new DateTime(TargetMonth.Year , TargetMonth.Month, 1 );
                return MinCnt + DateTimeUtil.GetElapsedMonths(MinTarget , Target);
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
            #endregion
        }

        /// <summary>
        /// 雑費、手当の計算を行う
        /// </summary>
        /// <param name="LedgerList">工事台帳リスト</param>
        /// <returns>true:正常終了       false:エラー終了</returns>
        public static bool CalculatePayment(List<ConstructionLedger> LedgerList)
        {
            #region テーブルアクセスを定義
            // The three accessors live only for this call. Each is connected and given its own
            // transaction below, and all three are closed in finally.
            IOConstructionLedgerDetail DetailDB = new IOConstructionLedgerDetail();
            IOConstructionLedgerExcute ExecDB = new IOConstructionLedgerExcute();
            IOMPersonInCharge PersonDB = new IOMPersonInCharge();
            #endregion

            try
            {
                // bRet combines the results of every salary calculation, and any false skips the
                // recalculation.
                bool bRet = true;
                List<int> ConstrCodeList = new List<int>();

                #region テーブルアクセスを初期化
                // Every accessor is connected and in a transaction before the first read. The
                // salary helpers then receive ExecDB and PersonDB already open and pass false as
                // the connect argument.
                DetailDB.connect();
                DetailDB.beginTran();
                ExecDB.connect();
                ExecDB.beginTran();
                PersonDB.connect();
                PersonDB.beginTran();
                #endregion

                StringBuilder strwhere = new StringBuilder();
                foreach (ConstructionLedger VData in LedgerList)
                {
                    List<ConstructionLedgerDetail> RecList = new List<ConstructionLedgerDetail>();

                    #region 工事台帳明細情報を取得
                    strwhere.Clear();
                    // Narrows this construction's detail rows to operating rows (OperatingFlg 1)
                    // of groups 9, 10 and 11 whose SALARYFLG is not 1.
                    strwhere.Append(DetailDB.CreatePrimarykeyString(VData.ConstructionCode, 0, 0, ""));
                    strwhere.AppendFormat(" AND OperatingFlg = {0}", 1);
                    strwhere.AppendFormat(" AND SALARYFLG != {0}", 1);
                    strwhere.AppendFormat(" AND GROUPCOUNT IN ({0},{1},{2})", 9, 10, 11);
                    #endregion

                    #region 工事台帳明細情報を取得
                    if (DetailDB.SelectAction(strwhere.ToString() , ref RecList , false) && RecList.Count != 0)
                    {
                        // Today's date is both the month whose column is filled and the
                        // CalcEndtDate bound of the whole-period calculation. The column is
                        // computed once per ledger, before the row loop.
                        DateTime dtNow = System.DateTime.Now.Date;
                        int ColNo = CalcTargetMonthToColumn(ExecDB , false, VData.ConstructionCode, dtNow);
                        foreach (ConstructionLedgerDetail CurRec in RecList)
                        {
                            // Rows must have CompanyType 2 and a nonzero CompanyCode. The
                            // OperatingFlg test repeats the SQL filter.
                            if (CurRec.CompanyType != 2) continue;
                            if (CurRec.CompanyCode == 0) continue;
                            if (CurRec.OperatingFlg == 0) continue;

                            // SalaryFlg 0 prorates from the month start, or a later construction
                            // start, up to today or an earlier construction end in this month.
                            // Flag 2 uses the day count in SalaryDays. Any other value writes
                            // nothing.
                            switch (CurRec.SalaryFlg)
                            {
                                case 0:
                                    // bRet keeps a failure from any processed row, so one failed
                                    // row is still seen by the check before
                                    // recalculation.
                                    bRet &= CalcSalaryDevisionAll(ExecDB , PersonDB , VData , CurRec , dtNow.Date , ColNo);
                                    break;
                                case 2:
                                    bRet &= CalcSalaryDevisionDaysInput(ExecDB , PersonDB , VData , CurRec);
                                    break;
                                default:
                                    break;
                            }
                        }
                        // The code is queued for recalculation once per ledger that returned
                        // detail rows, even if the checks above skipped every row.
                        ConstrCodeList.Add(VData.ConstructionCode);
                    }
                    #endregion
                }

                if (bRet)
                {
                    // Recalculation runs inside ExecDB's transaction, after all salary rows for
                    // all ledgers are written.
                    bRet = LedgerRecalculate(ExecDB , ConstrCodeList);
                }

                if (!bRet) { ExecDB.rollback(); }
                ExecDB.commit();

                return bRet;
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            #endregion
            #region 終了処理
            finally
            {
                // Closing in finally runs on success, failure and exception alike.
                DetailDB.close(); DetailDB = null;
                ExecDB.close(); ExecDB = null;
                PersonDB.close(); PersonDB = null;
            }
            #endregion
        }
        /// <summary>
        /// 雑費、手当の按分計算（全期間計算）
        /// </summary>
        /// <param name="LedgerExDB">工事台帳実行データアクセス</param>
        /// <param name="PersonDB">担当者データアクセス</param>
        /// <param name="LedgerRec">工事台帳データ</param>
        /// <param name="CurRec">工事台帳明細データ</param>
        /// <param name="CalcEndtDate">工期終了月の末日</param>
        /// <param name="ColPoint">工事台帳の列番号</param>
        /// <returns>true:正常終了      false:エラー終了</returns>
        private static bool CalcSalaryDevisionAll(IOConstructionLedgerExcute LedgerExDB, IOMPersonInCharge PersonDB, ConstructionLedger LedgerRec, ConstructionLedgerDetail CurRec, DateTime CalcEndtDate, int ColPoint)
        {
            #region 初期値
            // Every branch below assigns both dates, so these starting values are always replaced.
            DateTime dtStart = DateTime.Now;
            DateTime dtEnd = DateTime.Now;
            #endregion

            try
            {
                #region 計算開始年月の算出
                // Start rule: the construction start is used only when it falls in the same year
                // and month as CalcEndtDate; otherwise the first of CalcEndtDate's month is used.
                // Example: a construction begun in an earlier month, with CalcEndtDate on the
                // 12th, gives dtStart on the 1st of this month.
                if (LedgerRec.ConstructionStart.Year == CalcEndtDate.Year)
                {
                    if (LedgerRec.ConstructionStart.Month == CalcEndtDate.Month)
                    {
                        dtStart = LedgerRec.ConstructionStart;
                    }
                    else
                    {
                        // The date is built as a "year/month/1" string and parsed, which gives
                        // midnight on the first of that month.
                        dtStart = DateTime.Parse(string.Format("{0}/{1}/{2}", CalcEndtDate.Year, CalcEndtDate.Month, 1));
                    }
                }
                else
                {
                    dtStart = DateTime.Parse(string.Format("{0}/{1}/{2}", CalcEndtDate.Year, CalcEndtDate.Month, 1));
                }
                #endregion

                #region 計算終了年月の算出
                // End rule: a construction end in CalcEndtDate's month that is already before
                // today is used. Any other end, including one later this month or in another year,
                // caps the range at CalcEndtDate, which CalculatePayment sets to today.
                if (LedgerRec.ConstructionEnd.Year == CalcEndtDate.Year)
                {
                    if (LedgerRec.ConstructionEnd.Month == CalcEndtDate.Month)
                    {
                        if(LedgerRec.ConstructionEnd.Date < DateTime.Today.Date)
                        {
                            dtEnd = LedgerRec.ConstructionEnd;
                        }
                        else
                        {
                            dtEnd = CalcEndtDate;
                        }
                    }
                    else
                    {
                        dtEnd = CalcEndtDate;
                    }
                }
                else
                {
                    dtEnd = CalcEndtDate;
                }
                #endregion

                // Holds the amount for this month's column. It stays 0 for any group other than 9,
                // 10 and 11, and that 0 is still written below.
                int MonthrySalary = 0;
                // The daily rate divides by the length of CalcEndtDate's month, so the same
                // monthly cost gives a different daily rate in a 28-day month and a 31-day month.
                int DaysOfMonth = DateTimeUtil.EndOfMonth(CalcEndtDate).Day;
                // Days are counted inclusively below by adding 1: from the 1st to the 10th,
                // dtDis.Days is 9 and 10 days are paid. TimeSpan.Days drops any part day left
                // over.
                TimeSpan dtDis = dtEnd - dtStart;

                switch (CurRec.GroupCount)
                {
                    case 9:
                        // Worked example: a monthly cost of 300000 in a 30-day month rounds to
                        // 10000 a day, and over 10 days gives 100000. Rounding comes before the
                        // multiply, so any rounding error grows with the day count.
                        MonthrySalary = CommonMotions.cnvRound((double)CommonDefine.InstructorMonthryCost / (double)DaysOfMonth);
                        MonthrySalary = MonthrySalary * (dtDis.Days + 1);
                        break;
                    case 10:
                        MonthrySalary = CommonMotions.cnvRound((double)CommonDefine.AssistantMonthryCost / (double)DaysOfMonth);
                        MonthrySalary = MonthrySalary * (dtDis.Days + 1);
                        break;
                    case 11:
                        // Group 11 takes its amount straight from CalcElapsedSalary over the same
                        // dtStart to dtEnd range for CurRec.CompanyCode, with no daily-rate step
                        // here.
                        MonthrySalary = CommonMotions.CalcElapsedSalary(PersonDB, dtStart, dtEnd, CurRec.CompanyCode, false);
                        break;
                }

                // The row is keyed by ColPoint and stamped with the first of CalcEndtDate's month.
                // AddOrSetSalary replaces an existing amount rather than adding to it, so a rerun
                // on the same day leaves the same value.
                DateTime dtColumn = new DateTime(CalcEndtDate.Year, CalcEndtDate.Month, 1);
                if (!AddOrSetSalary(LedgerExDB , CurRec.ConstructionCode , CurRec.GroupCount , CurRec.LineCount , ColPoint , MonthrySalary, dtColumn))
                    return false;

                return true;
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            #endregion
        }
        /// <summary>
        /// 雑費、手当の按分計算（計算なし）
        /// </summary>
        /// <param name="LedgerExDB">工事台帳実行データアクセス</param>
        /// <param name="CurRec">工事台帳明細データ</param>
        /// <param name="CalcEndtDate">工期終了月の末日</param>
        /// <param name="ColPoint">工事台帳の列番号</param>
        /// <returns>true:正常終了      false:エラー終了</returns>
        private static bool CalcSalaryDevisionNoting(IOConstructionLedgerExcute LedgerExDB, ConstructionLedgerDetail CurRec, DateTime CalcEndtDate, int ColPoint)
        {
            try
            {
                // Writes an amount of 0 to the given column, stamped with the first of
                // CalcEndtDate's month. This clears any amount stored there.
                DateTime dtColumn = new DateTime(CalcEndtDate.Year, CalcEndtDate.Month, 1);
                if (!AddOrSetSalary(LedgerExDB, CurRec.ConstructionCode, CurRec.GroupCount, CurRec.LineCount, ColPoint, 0, dtColumn))
                    return false;

                return true;
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            #endregion
        }
        /// <summary>
        /// 雑費、手当の按分計算（日付を入力する）
        /// </summary>
        /// <param name="LedgerExDB">工事台帳実行データアクセス</param>
        /// <param name="PersonDB">担当者データアクセス</param>
        /// <param name="LedgerRec">工事台帳データ</param>
        /// <param name="CurRec">工事台帳明細データ</param>
        /// <returns>true:正常終了      false:エラー終了</returns>
        private static bool CalcSalaryDevisionDaysInput(IOConstructionLedgerExcute LedgerExDB, IOMPersonInCharge PersonDB, ConstructionLedger LedgerRec, ConstructionLedgerDetail CurRec)
        {
            #region テーブルアクセスを初期化
            // ApprovalDB belongs to this call and is closed in finally; the other accessors belong
            // to the caller.
            IOProcessApproval ApprovalDB = new IOProcessApproval();
            #endregion

            try
            {
                #region 計算金額を算出
                int MonthrySalary = 0;
                // The daily rate always uses the length of the construction start month, whichever
                // month the row is finally written to.
                int DaysOfMonth = DateTimeUtil.EndOfMonth(LedgerRec.ConstructionStart).Day;

                switch (CurRec.GroupCount)
                {
                    case 9:
                        MonthrySalary = CommonMotions.cnvRound((double)CommonDefine.InstructorMonthryCost / (double)DaysOfMonth);
                        // Example: 300000 over a 30-day month rounds to 10000 a day; with
                        // SalaryDays 4 the amount is 40000.
                        MonthrySalary = MonthrySalary * CurRec.SalaryDays;
                        break;
                    case 10:
                        MonthrySalary = CommonMotions.cnvRound((double)CommonDefine.AssistantMonthryCost / (double)DaysOfMonth);
                        MonthrySalary = MonthrySalary * CurRec.SalaryDays;
                        break;
                    case 11:
                        // For group 11, the elapsed salary is requested for the single day
                        // ConstructionStart and then multiplied by SalaryDays.
                        MonthrySalary = CommonMotions.CalcElapsedSalary(PersonDB, LedgerRec.ConstructionStart, LedgerRec.ConstructionStart, CurRec.CompanyCode, false);
                        MonthrySalary = MonthrySalary * CurRec.SalaryDays;
                        break;
                }
                #endregion

                #region 登録する月度＆列番号を算出
                #region 稟議書情報を取得
                StringBuilder strwhere = new StringBuilder();
                // The approval row is found from the detail's SourceCode with the fixed key parts
                // 3, the default order number and 1. If it cannot be read, the row fails even when
                // its date is not used below.
                strwhere.Append(ApprovalDB.CreatePrimarykeyString(CurRec.SourceCode, 3, CommonDefine.s_Default_OrderNo, 1, ""));

                ProcessApproval ApprovalRec = new ProcessApproval();
                if (!ApprovalDB.SelectAction(strwhere.ToString() , ref ApprovalRec , true)) { return false; }
                #endregion

                // Default placement is the last grid column (the enum name count minus one, as in
                // GetLedgerColumnCount), stamped with the construction start month.
                DateTime dtColumn = new DateTime(LedgerRec.ConstructionStart.Year, LedgerRec.ConstructionStart.Month, 1);
                int ColPoint = Enum.GetNames(typeof(FrmConstructionLedger.GridColumn)).Length - 1;
                // Only a SourceCode whose last digit is 2 or more moves the amount to the approval
                // month. Example: 1232 % 10 is 2, so the approval date decides; 1231 gives 1 and
                // keeps the default.
                if (CurRec.SourceCode % 10 > 1)
                {
                    #region 出金の時は別扱い
                    DateTime MinDate = GetConstructionLedgerStartDate(LedgerExDB, CurRec.ConstructionCode, false).Date;

                    // The approval date becomes a column in the same way as any other month,
                    // counted from the earliest execution row of this construction.
                    ColPoint = CalcTargetMonthToColumn(LedgerExDB , false , LedgerRec.ConstructionCode , ApprovalRec.PetitionApprovalDate);
                    dtColumn = new DateTime(ApprovalRec.PetitionApprovalDate.Year, ApprovalRec.PetitionApprovalDate.Month, 1);
                    #endregion
                }
                #endregion

                #region 工事台帳実行データを編集
                if (!AddOrSetSalary(LedgerExDB, CurRec.ConstructionCode, CurRec.GroupCount, CurRec.LineCount, ColPoint, MonthrySalary, dtColumn))
                    return false;
                #endregion

                return true;
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            #endregion
            #region 終了処理
            finally
            {
                ApprovalDB.close(); ApprovalDB = null;
            }
            #endregion
        }
        /// <summary>
        /// 雑費、手当の値をチェックを行う
        /// </summary>
        /// <param name="CurRec">工事台帳明細データ</param>
        /// <returns>true:エラーあり       false:エラーなし</returns>
        private static bool CheckPaymentValue(ConstructionLedgerDetail CurRec)
        {
            #region テーブルアクセスを初期化
            IOConstructionLedgerExcute ExecDB = new IOConstructionLedgerExcute();
            #endregion

            try
            {
                #region 請求金額と実行値の比較
                ArrayList aryRec = new ArrayList();
                // Sums PAYMENTAMOUNT over every column and month of this one detail line.
                string strSql = "SELECT SUM(PAYMENTAMOUNT) FROM CONSTRUCTIONLEDGEREXCUTE";
                     strSql += string.Format(" WHERE CONSTRUCTIONCODE = {0}", CurRec.ConstructionCode);
                     strSql += string.Format(" AND GROUPCOUNT = {0}", CurRec.GroupCount);
                     strSql += string.Format(" AND LINECOUNT = {0}", CurRec.LineCount);
                if (!ExecDB.ExecuteReader(strSql, ref aryRec, true) || aryRec.Count == 0) { return false; }

                int nValue = CommonMotions.cnvInt(((object[])aryRec[0])[0]);
                bool bFlg = false;
                // True means the summed payments are still below ExecutionAmount; equal or higher
                // gives false. Example: 80000 paid against 100000 gives true. A failed or empty
                // read and an exception also give false.
                if (nValue < CurRec.ExecutionAmount)
                {
                    bFlg = true;
                }
                #endregion

                return bFlg;
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            #endregion
        }

        /// <summary>
        /// 工事台帳実行データを登録／更新する
        /// </summary>
        /// <param name="LedgerExDB">IOConstructionLedgerExcuteクラス</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="GroupCount">ｸﾞﾙｰﾌﾟNo</param>
        /// <param name="ColumnCount">列No</param>
        /// <param name="DaySalary">請求金額</param>
        /// <returns>true：異常なし       false：異常あり</returns>
        private static bool AddOrSetSalary(IOConstructionLedgerExcute LedgerExDB, int ConstrCode, int GroupCount, int LineCount, int ColumnCount, int DaySalary, DateTime ColumnDate)
        {
            try
            {
                StringBuilder strWhere = new StringBuilder();
                // The key covers construction, group, line and column, so each column of a line
                // has its own row. Only the first row found is compared below.
                strWhere.Append(LedgerExDB.CreatePrimarykeyString(ConstrCode , GroupCount , LineCount , ColumnCount));

                List<ConstructionLedgerExcute> ExecRec = new List<ConstructionLedgerExcute>();
                if (LedgerExDB.SelectAction(strWhere.ToString() , ref ExecRec , false) && ExecRec.Count > 0)
                {
                    // An existing row has field 4 replaced with DaySalary, not increased by it.
                    if (!LedgerExDB.UpdateFeild(ConstrCode, GroupCount, LineCount, ColumnCount, 4, (double)DaySalary, false)) { return false; }
                    // Field 5 is written with ColumnDate only when the stored month differs, which
                    // saves an UPDATE when the row already carries this month.
                    if (ExecRec[0].TargetMonth.Date != ColumnDate.Date)
                    {
                        if (!LedgerExDB.UpdateFeild(ConstrCode, GroupCount, LineCount, ColumnCount, 5, ColumnDate, false)) { return false; }
                    }
                }
                else
                {
                    // When no row is found, or the lookup itself fails, a new row is inserted with
                    // the amount and month.
                    ConstructionLedgerExcute ExecRecord = new ConstructionLedgerExcute();
                    ExecRecord.ConstructionCode = ConstrCode;
                    ExecRecord.GroupCount = GroupCount;
                    ExecRecord.LineCount = LineCount;
                    ExecRecord.ColumnCount = ColumnCount;
                    ExecRecord.PaymentAmount = DaySalary;
                    ExecRecord.TargetMonth = ColumnDate;

                    if (!LedgerExDB.InsertAction(ExecRecord , false)) { return false; }
                }

                return true;
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            #endregion
        }
        #endregion

        #region 工事内訳明細の新規発番用使用
        /// <summary>
        /// 工事内訳明細の新規発番情報を取得する
        /// </summary>
        /// <param name="DetailDB">IOConstructionLedgerDetailクラス</param>
        /// <param name="bConnect">テーブルを接続／切断</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <returns>最大明細No</returns>
        public static int GetNewDetailcout(IOConstructionLedgerDetail DetailDB, bool bConnect, int ConstrCode)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();

                // The next detail number within group 2 of the construction is the highest
                // DetailCount plus one, for example 7 when details 1–6 exist. The aggregate
                // returns one row even when nothing matches, with NewNo NULL, and the value
                // returned then depends on how cnvInt converts NULL.
                strSql.Append("Select ConstructionCode, (MAX(DetailCount) + 1) As NewNo From constructionledgerdetail");
                strSql.AppendFormat(" Where ConstructionCode = {0}", ConstrCode);
                strSql.AppendFormat(" And GroupCount = {0}", 2);

                ArrayList aryData = new ArrayList();
                // A failed read, an empty result and an exception all give 0.
                if (!DetailDB.ExecuteReader(strSql.ToString() , ref aryData , bConnect)) { return 0; }
                if (aryData.Count < 1) { return 0; }
                  
                object[] o = (object[])aryData[0];
                return CommonMotions.cnvInt(o[1]);
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
            #endregion
        }
        #endregion

        #region 工事台帳データを作るためのWindow呼び出し
        /// <summary>
        /// 工事台帳を作り直す
        /// </summary>
        /// <param name="ConstructionCode">変更対象工事コード</param>
        /// <returns>true:正常終了   false:異常終了</returns>
        public static bool MakingLedgerData(int ConstructionCode)
        {
            #region テーブルアクセスを初期化
            // The accessor and the form are released in finally, whichever way the method leaves.
            IOConstructionLedger LedgerDB = new IOConstructionLedger();
            #endregion

            #region ﾌｫｰﾑの初期値
            FrmConstructionLedger LedgerFrm = new FrmConstructionLedger();
            #endregion

            try
            {
                // Code 0 is refused. An existing ledger row returns true at once, so the form only
                // builds a ledger that is not there yet.
                if (ConstructionCode == 0) { return false; }

                string strWhere = LedgerDB.CreatePrimarykeyString(ConstructionCode);
                List<ConstructionLedger> LedgerList = new List<ConstructionLedger>();
                LedgerDB.SelectAction(strWhere , ref LedgerList , true);
                if (LedgerList.Count > 0) { return true; }


                // ConstructionCode is set before Show, and the form is kept out of sight:
                // minimized, off the taskbar and with OnVisible false.
                LedgerFrm.ConstructionCode = ConstructionCode;
                LedgerFrm.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                LedgerFrm.ShowInTaskbar = false;
                LedgerFrm.OnVisible = false;
                LedgerFrm.Show();

                bool bRet = true;
                // The result is the value of SaveLedgerData, read after Show. The form is closed
                // before returning either way.
                if (!LedgerFrm.SaveLedgerData) { bRet = false; }
                LedgerFrm.Close();

                return bRet;
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            #endregion
            #region 終了処理
            finally
            {
                LedgerFrm.Dispose(); LedgerFrm = null;
                LedgerDB.close(); LedgerDB = null;
            }
            #endregion
        }
        /// <summary>
        /// 歩掛も含めた値で工事台帳を作り直す
        /// </summary>
        /// <param name="ConstructionCode">変更対象工事コード</param>
        /// <returns>true:正常終了   false:異常終了</returns>
        public static bool AddingLedgerData(int ConstructionCode)
        {
            #region テーブルアクセスを初期化
            IOConstructionLink LinkDB = new IOConstructionLink();
            IOConstructionLedger LedgerDB = new IOConstructionLedger();
            #endregion

            #region ﾌｫｰﾑの初期値
            FrmConstructionLedger LedgerFrm = new FrmConstructionLedger();
            #endregion

            try
            {
                if (ConstructionCode == 0) { return false; }

                // ConstructionCode here is the changed construction. The link row whose
                // FluctuationCode equals it supplies the base ConstructionCode whose ledger is
                // extended.
                string strWhere = string.Format(" WHERE FluctuationCode = {0}", ConstructionCode);
                ConstructionLink LinkRec = new ConstructionLink();
                if (!LinkDB.SelectAction(strWhere , ref LinkRec , true)) { return false; }

                strWhere = LedgerDB.CreatePrimarykeyString(LinkRec.ConstructionCode);
                ConstructionLedger LedgerRec = new ConstructionLedger();
                // The base ledger must exist; its record is read only as that check.
                if (!LedgerDB.SelectAction(strWhere , ref LedgerRec , true)) { return false; }


                // The form opens on the base construction. AddingConstrCode is set after Show and
                // before AddDataLedger is read.
                LedgerFrm.ConstructionCode = LinkRec.ConstructionCode;
                LedgerFrm.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                LedgerFrm.ShowInTaskbar = false;
                LedgerFrm.OnVisible = false;
                LedgerFrm.Show();

                LedgerFrm.AddingConstrCode = ConstructionCode;

                // SaveLedgerData is read only when AddDataLedger was true. Either false ends the
                // call with false, and finally closes and disposes the form.
                if (!LedgerFrm.AddDataLedger) { return false; }
                if (!LedgerFrm.SaveLedgerData) { return false; }

                return true;
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            #endregion
            #region 終了処理
            finally
            {
                LedgerFrm.Close();
                LedgerFrm.Dispose(); LedgerFrm = null;

                LedgerDB.close(); LedgerDB = null;
                LinkDB.close(); LinkDB = null;
            }
            #endregion
        }

        /// <summary>
        /// 指定の工事には工事台帳情報が存在するか
        /// </summary>
        /// <param name="ConstrCode">工事コード</param>
        /// <returns>true:存在あり   false:存在なし</returns>
        public static bool CheckExistenceLedger(int ConstrCode)
        {
            #region テーブルアクセスを初期化
            IOConstructionLedger LedgerDB = new IOConstructionLedger();
            #endregion

            try
            {
                // Returns true only when the key query succeeds and finds at least one ledger row;
                // a failed read counts as no ledger.
                StringBuilder strWhere = new StringBuilder();
                strWhere.Append(LedgerDB.CreatePrimarykeyString(ConstrCode));

                List<ConstructionLedger> LedgerRec = new List<ConstructionLedger>();
                if (!LedgerDB.SelectAction(strWhere.ToString() , ref LedgerRec , true)) { return false; }
                if (LedgerRec.Count < 1) { return false; }

                return true;
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                LedgerDB.rollback();
                return false;
            }
            #endregion
            #region 終了処理
            finally
            {
                LedgerDB.close(); LedgerDB = null;
            }
            #endregion
        }
        #endregion

        #region 工事台帳を人で作る処理
        /// <summary>
        /// 人ベースで台帳を作る
        /// </summary>
        /// <param name="PersonCode">人コード</param>
        /// <param name="TargetMonth">対象月</param>
        /// <returns>true:正常終了   false:エラー終了</returns>
        public static bool MakeLedgerData(int PersonCode , string TargetMonth)
        {
            #region テーブルアクセスを初期化
            IOCostDataOfPerson CostDB = new IOCostDataOfPerson();
            IOConstructionLedger LedgerDB = new IOConstructionLedger();
            IOConstructionLedgerDetail DetailDB = new IOConstructionLedgerDetail();
            IOConstructionLedgerExcute ExecDB = new IOConstructionLedgerExcute();
            #endregion

            try
            {
                // Collects every construction with a nonzero monthly sum, so it can be
                // recalculated. Duplicates are not removed.
                List<int> ConstrCodeList = new List<int>();
                // TargetMonth is expected in the "year/month" form that DATE_FORMAT '%Y/%m'
                // produces. Backslashes and single quotes are doubled so the text stays inside the
                // quoted SQL literals below, and null becomes empty first.
                string SqlMonth = (TargetMonth ?? string.Empty).Replace("\\", "\\\\").Replace("'", "''");

                #region テーブルアクセスを初期化
                CostDB.connect();
                LedgerDB.connect();
                DetailDB.connect();
                ExecDB.connect();

                // Only ExecDB holds a transaction; the other three accessors are used only for
                // reads.
                ExecDB.beginTran();
                #endregion

                #region 工事に該当する工事台帳実行データを削除
                StringBuilder strSql = new StringBuilder();
                // Before rebuilding, the month's execution rows in groups 3–8 are deleted for
                // every construction where the person is the sales, construction, sub or
                // instructor person. A rerun for the same month therefore replaces the amounts
                // instead of doubling them.
                strSql.Append("DELETE FROM CONSTRUCTIONLEDGEREXCUTE");
                strSql.Append(" WHERE CONSTRUCTIONCODE IN");
                strSql.Append(" (SELECT A1.CONSTRUCTIONCODE FROM CONSTRUCTIONBASEINFO A1");
                strSql.AppendFormat(" WHERE (A1.SALESPERSONCODE = {0}", PersonCode);
                strSql.AppendFormat(" OR A1.CONSTRUCTIONPERSONCODE = {0}", PersonCode);
                strSql.AppendFormat(" OR A1.CONSTRSUBPERSONCODE = {0}", PersonCode);
                strSql.AppendFormat(" OR A1.CONSTRUCTIONINSTRUCTOR = {0}))", PersonCode);
                // The six groups come from GetConstructionLedgerGroupNo(1) to
                // GetConstructionLedgerGroupNo(6), that is 3 to 8, which are the same groups the
                // loop below inserts into.
                strSql.AppendFormat(" AND GROUPCOUNT IN ({0}, {1}, {2}, {3}, {4}, {5})", GetConstructionLedgerGroupNo(1), GetConstructionLedgerGroupNo(2), GetConstructionLedgerGroupNo(3), GetConstructionLedgerGroupNo(4), GetConstructionLedgerGroupNo(5), GetConstructionLedgerGroupNo(6));
                strSql.AppendFormat(" AND DATE(TARGETMONTH) = DATE('{0}{1}')", SqlMonth , "/01");

                ExecDB.ExecuteNonQuery(strSql.ToString() , false);
                #endregion

                #region 工事台帳を作る
                // Runs one query per data type 1–6, each returning one summed ENTRYPRICE per
                // construction for the month.
                for (int nType = 1; nType <= 6; nType++)
                {
                    strSql.Clear();
                    strSql.Append("SELECT CONSTRUCTIONCODE, DATATYPE, DATE_FORMAT(ACTIONDATE,'%Y/%m'), SUM(ENTRYPRICE) FROM COSTDATAOFPERSON");
                    strSql.AppendFormat(" WHERE DATE_FORMAT(ACTIONDATE,'%Y/%m') = '{0}'", SqlMonth);
                    strSql.AppendFormat(" AND DATATYPE = {0}", nType);
                    strSql.Append(" AND CONSTRUCTIONCODE IN (SELECT A1.CONSTRUCTIONCODE FROM CONSTRUCTIONBASEINFO A1");
                    strSql.AppendFormat(" WHERE (A1.SALESPERSONCODE = {0}", PersonCode);
                    strSql.AppendFormat(" OR A1.CONSTRUCTIONPERSONCODE = {0}", PersonCode);
                    strSql.AppendFormat(" OR A1.CONSTRSUBPERSONCODE = {0}", PersonCode);
                    strSql.AppendFormat(" OR A1.CONSTRUCTIONINSTRUCTOR = {0}))", PersonCode);
                    strSql.Append(" GROUP BY CONSTRUCTIONCODE, DATATYPE, DATE_FORMAT(ACTIONDATE,'%Y/%m')");
                    strSql.Append(" ORDER BY CONSTRUCTIONCODE, DATATYPE");
                    ArrayList CostList = new ArrayList();
                    if (CostDB.ExecuteReader(strSql.ToString() , ref CostList , false) && CostList.Count != 0)
                    {
                        foreach (object[] RecList in CostList)
                        {
                            int nAmount = CommonMotions.cnvInt(RecList[3]);
                            // A zero sum neither inserts a row nor queues the construction.
                            if (nAmount != 0)
                            {
                                int ConstrCode = CommonMotions.cnvInt(RecList[0]);
                                ConstrCodeList.Add(ConstrCode);

                                int nGroupCount = GetConstructionLedgerGroupNo(nType);
                                int nLineCount = 0;
                                int nColumnCount = 0;
                                // When the ledger or a detail line for that group cannot be found,
                                // the amount is skipped and the loop moves on.
                                if (SearchTatgetConstructionLedger(LedgerDB, DetailDB, ExecDB, ConstrCode, nGroupCount, TargetMonth, ref nLineCount, ref nColumnCount))
                                {
                                    ConstructionLedgerExcute LedgerRec = new ConstructionLedgerExcute();
                                    LedgerRec.ConstructionCode = ConstrCode;
                                    LedgerRec.GroupCount = nGroupCount;
                                    LedgerRec.LineCount = nLineCount;
                                    LedgerRec.ColumnCount = nColumnCount;
                                    LedgerRec.PaymentAmount = nAmount;
                                    // The row's month is the first of TargetMonth, the same date
                                    // the delete above compares against.
                                    LedgerRec.TargetMonth = CommonMotions.cnvDate(TargetMonth + "/01");

                                    // A failed insert rolls back the delete and every insert made
                                    // so far.
                                    if (!ExecDB.InsertAction(LedgerRec , false)) { ExecDB.rollback(); return false; }
                                }
                            }
                        }
                    }
                }
                #endregion

                // Recalculation reads the rows inserted above inside the same transaction, and
                // then everything is committed together.
                if (!LedgerRecalculate(ExecDB , ConstrCodeList)) { ExecDB.rollback(); return false; }
                ExecDB.commit(); 


                return true;
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                ExecDB.rollback();
                return false;
            }
            #endregion
            #region 終了処理
            finally
            {
                CostDB.close(); CostDB = null;
                LedgerDB.close(); LedgerDB = null;
                DetailDB.close(); DetailDB = null;
                ExecDB.close(); ExecDB = null;
            }
            #endregion
        }
        /// <summary>
        /// 出金タイプの工事台帳を検索する
        /// </summary>
        /// <param name="LedgerDB">IOConstructionLedgerクラス</param>
        /// <param name="LedgerDetailDB">IOConstructionLedgerDetailクラス</param>
        /// <param name="LedgerExcuteDB">IOConstructionLedgerExcuteクラス</param>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="GroupNo">グループコード</param>
        /// <param name="TargetMonth">対象月</param>
        /// <param name="LineCnt">明細行</param>
        /// <param name="ColCnt">列コード</param>
        /// <returns>true：取得成功       False：取得失敗</returns>
        private static bool SearchTatgetConstructionLedger(IOConstructionLedger LedgerDB, IOConstructionLedgerDetail LedgerDetailDB, IOConstructionLedgerExcute LedgerExcuteDB, int ConstructionCode, int GroupNo, string TargetMonth, ref int LineCnt, ref int ColCnt)
        {
            try
            {
                // The ledger row is read only to confirm it exists; a missing ledger returns
                // false.
                string strWhere = LedgerDB.CreatePrimarykeyString(ConstructionCode);
                ConstructionLedger LedgerRec = new ConstructionLedger();
                if (!LedgerDB.SelectAction(strWhere , ref LedgerRec , false)) { return false; }

                // TargetMonth plus "/01" gives the first of the month, which
                // CalcTargetMonthToColumn turns into a column counted from the earliest execution
                // row.
                DateTime dtSelectDate = CommonMotions.cnvDate(TargetMonth + "/01");
                DateTime MinDate = GetConstructionLedgerStartDate(LedgerExcuteDB, ConstructionCode, false);

                ColCnt = CalcTargetMonthToColumn(LedgerExcuteDB , false, ConstructionCode, dtSelectDate);

                // The line number comes from the first detail row returned for the group, so when
                // a group has several lines the amount goes to that first one. An empty result
                // ends in the catch block and returns false.
                strWhere = LedgerDetailDB.CreatePrimarykeyString(ConstructionCode, GroupNo, 0 , "");
                List<ConstructionLedgerDetail> Detailrec = new List<ConstructionLedgerDetail>();
                if (!LedgerDetailDB.SelectAction(strWhere , ref Detailrec , false)) { return false; }

                LineCnt = Detailrec[0].LineCount;

                return true;
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            #endregion
        }

        /// <summary>
        /// 工事台帳に登録されている最古の日付を取得する
        /// </summary>
        /// <param name="LedgerExcuteDB">IOConstructionLedgerExcuteクラス</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <returns>最古の対象月</returns>
        public static DateTime GetConstructionLedgerStartDate(IOConstructionLedgerExcute LedgerExcuteDB, int ConstrCode, bool bTableConnect = true)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();

                // Returns the TargetMonth column of the single aggregate row. DateTime.MinValue
                // marks a failed read, no row, or an exception. bTableConnect defaults to true,
                // but every call in this file passes false.
                strSql.Append("SELECT MIN(ColumnCount), TargetMonth From constructionledgerexcute");
                strSql.AppendFormat(" Where ConstructionCode = {0}", ConstrCode);

                ArrayList aryData = new ArrayList();
                if (!LedgerExcuteDB.ExecuteReader(strSql.ToString() , ref aryData , bTableConnect)) { return DateTime.MinValue; }
                if (aryData.Count < 1) { return DateTime.MinValue; }

                object[] o = (object[])aryData[0];
                return CommonMotions.cnvDate(o[1]);
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return DateTime.MinValue;
            }
            #endregion
        }
        #endregion

        #region 予算のデータを結合させる
        /// <summary>
        /// 予算データを結合させる
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="DateCodeList">変更対象リスト</param>
        /// <returns>true:正常終了   false:異常終了</returns>
        public static bool MakeJoinForBudgetData(int ConstructionCode , List<int> DateCodeList)
        {
            #region ﾌｫｰﾑの初期値
            FrmConstructionLedger LedgerFrm = new FrmConstructionLedger();
            #endregion

            try
            {
                // Code 0 is refused before the form is used.
                if (ConstructionCode == 0) { return false; }

                LedgerFrm.ConstructionCode = ConstructionCode;
                LedgerFrm.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                LedgerFrm.ShowInTaskbar = false;
                LedgerFrm.OnVisible = false;
                LedgerFrm.Show();

                bool bRet = true;
                // JoiningCodeList is set after Show. The three properties are then read in the
                // order join, save, remove, and the first false ends the call with false.
                LedgerFrm.JoiningCodeList = DateCodeList;
                if (!LedgerFrm.JoinDataLedger) { bRet = false; return bRet; }
                if (!LedgerFrm.SaveLedgerData) { bRet = false; return bRet; }
                if (!LedgerFrm.RemoveJoinLedger) { bRet = false; return bRet; }

                return bRet;
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            #endregion
            #region 終了処理
            finally
            {
                LedgerFrm.Close();
                LedgerFrm.Dispose(); LedgerFrm = null;
            }
            #endregion
        }
        /// <summary>
        /// 結合させた予算データを元に戻す（予算台帳データ情報をメモリのみで結合を解除する。DBデータへの影響はなし）
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="DateCodeList">変更対象リスト</param>
        /// <returns>true:正常終了   false:異常終了</returns>
        public static bool PseudoRollBackForBudgetData(int ConstructionCode, List<int> DateCodeList)
        {
            #region ﾌｫｰﾑの初期値
            FrmConstructionLedger LedgerFrm = new FrmConstructionLedger();
            #endregion

            try
            {
                if (ConstructionCode == 0) { return false; }

                bool bRet = true;
                // Here ConstructionCode, JoiningCodeList and SetRollBackFlg are all set before
                // Show. The form is hidden by setting Visible to false after Show, not through
                // OnVisible or ShowInTaskbar.
                LedgerFrm.ConstructionCode = ConstructionCode;
                LedgerFrm.JoiningCodeList = DateCodeList;
                LedgerFrm.SetRollBackFlg = true;
                LedgerFrm.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                LedgerFrm.Show();
                LedgerFrm.Visible = false;

                // Only RemoveJoinLedger is read. The form is disposed in finally without a
                // separate Close.
                if (!LedgerFrm.RemoveJoinLedger) { bRet = false; return bRet; }

                return bRet;
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            #endregion
            #region 終了処理
            finally
            {
                LedgerFrm.Dispose(); LedgerFrm = null;
            }
            #endregion
        }
        #endregion

        #region 請求金額の値が歩掛りを超え無いようにチェック
        /// <summary>
        /// 請求金額が歩掛りを超えていないか
        /// </summary>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="DetailNo">工事台帳明細No</param>
        /// <param name="CurrentValue">入力値</param>
        /// <param name="CompanyCode">外注先コード</param>
        /// <returns>true:超えいない   false:超えている</returns>
        public static bool OverExecAmount(int ConstrCode , int DetailNo , int CurrentValue , int TargetDate , int CompanyCode = 0)
        {
            #region テーブルアクセスを初期化
            IOConstructionLedgerDetail LedgerDB = new IOConstructionLedgerDetail();
            #endregion

            try
            {
                // A detail number below 1 is not checked and is reported as within the limit.
                if (DetailNo < 1) { return true; }

                #region 工事台帳情報を取得
                StringBuilder strWhere = new StringBuilder();

                // ExecDays holds the detail group 2 used in the WHERE clause below.
                int ExecDays = 2;

                strWhere.Append("Select");
                strWhere.Append(" A.ConstructionCode,");
                strWhere.Append(" A.CompanyCode,");
                strWhere.Append(" A.ExecutionAmount,");
                // Sums this line's payments over every month except TargetDate, which is compared
                // as year-and-month digits as DATE_FORMAT '%Y%m' gives them. Leaving that month
                // out lets CurrentValue stand in for its stored amount instead of counting it
                // twice.
                strWhere.Append(" SUM(ifnull(B.PaymentAmount, 0)), ");
                // The limit grosses the order line price up by the welfare rate: price / (100 -
                // rate) × 100, rounded. Example: 90000 at rate 10 gives 100000. With no matching
                // order the price is 0, so any positive total exceeds it.
                strWhere.Append(" Round((Ifnull(Odr.OrdersLinePrice, 0) / (100.0 - ifnull(Odr2.StatutoryWelfareRate, 0))) * 100.0, 0) As OrderPrice");
                strWhere.Append(" From constructionledgerdetail AS A");
                strWhere.Append("      LEFT JOIN constructionledgerexcute AS B");
                strWhere.Append("           ON B.ConstructionCode = A.ConstructionCode");
                strWhere.Append("           AND B.GroupCount = A.GroupCount");
                strWhere.Append("           AND B.LineCount = A.LineCount");
                strWhere.AppendFormat("     AND DATE_FORMAT(B.TargetMonth ,'%Y%m') <> '{0}'", TargetDate);
                strWhere.Append("      LEFT JOIN PurchaseOrderDetail As Odr");
                // The order detail is matched crosswise: its ConstructionCode equals the ledger
                // detail's SourceCode and its SourceCode equals this construction, on the same
                // detail count and order group 0.
                strWhere.Append("           ON Odr.ConstructionCode = A.SourceCode");
                strWhere.Append("           And Odr.SourceCode = A.ConstructionCode");
                strWhere.Append("           And Odr.SourceDetailCnt = A.DetailCount");
                strWhere.AppendFormat("     And Odr.GroupCount = {0}", 0);
                strWhere.Append("           And A.DetailCount > 0");    // エラー対策
                // A second row of the same order, with group 9, supplies StatutoryWelfareRate.
                strWhere.Append("      LEFT JOIN PurchaseOrderDetail As Odr2");
                strWhere.Append("           ON Odr2.ConstructionCode = Odr.ConstructionCode");
                strWhere.Append("           And Odr2.SeqNo = Odr.SeqNo");
                strWhere.AppendFormat("     And Odr2.GroupCount = {0}", 9);
                strWhere.AppendFormat(" WHERE A.ConstructionCode = {0}", ConstrCode);
                strWhere.AppendFormat(" AND A.GroupCount = {0}", ExecDays);
                strWhere.AppendFormat(" AND A.DetailCount = {0}", DetailNo);
                // CompanyCode 0 means no company filter.
                if (CompanyCode != 0) { strWhere.AppendFormat(" AND A.CompanyCode = {0}", CompanyCode); }


                ArrayList aryData = new ArrayList();
                // A failed read or no row gives false, the same answer as an amount over the
                // limit.
                if (!LedgerDB.ExecuteReader(strWhere.ToString() , ref aryData , true)) { return false; }
                if (aryData.Count == 0) { return false; }

                object[] o = (object[])aryData[0];
                int GetTotal = CommonMotions.cnvInt(o[3]);
                int OrderPrice = CommonMotions.cnvInt(o[4]);
                #endregion

                // Example: a limit of 100000, 70000 in other months and a CurrentValue of 40000
                // make 110000, so the result is false; a total of exactly 100000 still passes.
                if (OrderPrice < (GetTotal + CurrentValue)) { return false; }

                return true;
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            #endregion
            #region 終了処理
            finally
            {
                LedgerDB.close(); LedgerDB = null;
            }
            #endregion
        }
        #endregion

        #region 工事台帳Datagridviewの入力値をDBに登録する
        /// <summary>
        /// 工事台帳Datagridviewの入力値をDBに登録する
        /// </summary>
        /// <param name="DetailDB">IOConstructionLedgerDetailクラス</param>
        /// <param name="ExecDB">IOConstructionLedgerExcuteクラス</param>
        /// <param name="EntryList">工事台帳明細情報と工事台帳情報のリスト</param>
        /// <returns>true:正常終了   false:異常終了</returns>
        public static bool EntryExecuteData(IOConstructionLedgerDetail DetailDB, IOConstructionLedgerExcute ExecDB, ArrayList EntryList)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                bool bSelectFlg = true;
                bool bRet = true;
                List<int> ConstrCodeList = new List<int>();
                
                ArrayList aryData = new ArrayList();

                // Each EntryList item must be an object[] with the detail record at index 0 and
                // the execution record at index 1. Both records are changed in place with the line
                // and detail numbers assigned here.
                foreach (object[] RecList in EntryList)
                {
                    ConstructionLedgerDetail DetailRec = (ConstructionLedgerDetail)RecList[0];
                    ConstructionLedgerExcute ExcuteRec = (ConstructionLedgerExcute)RecList[1];

                    // Items with construction or group 0 are skipped without error.
                    if (ExcuteRec.ConstructionCode == 0) continue;
                    if (ExcuteRec.GroupCount == 0) continue;

                    // Finds the detail row by DetailCount and, through the left join, any
                    // execution row already stored at this column.
                    strSql.Clear();
                    strSql.Append("Select");
                    strSql.Append(" A.ConstructionCode");
                    strSql.Append(", A.GroupCount");
                    strSql.Append(", A.LineCount");
                    strSql.Append(", B.ColumnCount");
                    strSql.Append(", B.TargetMonth");
                    strSql.Append(" From");
                    strSql.Append(" constructionledgerdetail AS A");
                    strSql.Append(" Left Join constructionledgerexcute AS B");
                    strSql.Append("    On B.ConstructionCode = A.ConstructionCode");
                    strSql.Append("    And B.GroupCount = A.GroupCount");
                    strSql.Append("    And B.LineCount = A.LineCount");
                    strSql.AppendFormat("    And B.ColumnCount = {0}", ExcuteRec.ColumnCount);
                    strSql.AppendFormat(" Where A.ConstructionCode = {0}", ExcuteRec.ConstructionCode);
                    strSql.AppendFormat(" And A.GroupCount = {0}", ExcuteRec.GroupCount);
                    strSql.AppendFormat(" And A.DetailCount = {0}", DetailRec.DetailCount);

                    aryData.Clear();
                    // When the read fails, the item is skipped entirely: nothing is written and
                    // its construction is not queued for recalculation.
                    if (ExecDB.ExecuteReader(strSql.ToString() , ref aryData , false))
                    {
                        // bSelectFlg becomes true only when the joined ColumnCount is nonzero,
                        // which marks an existing execution row at this column; without a match
                        // the joined columns are NULL.
                        bSelectFlg = false;
                        if (aryData.Count > 0)
                        {
                            object[] o = (object[])aryData[0];
                            // An existing detail supplies its LineCount, which then keys the
                            // UPDATE or INSERT.
                            ExcuteRec.LineCount = CommonMotions.cnvInt(o[2]);
                            DetailRec.LineCount = ExcuteRec.LineCount;

                            if (CommonMotions.cnvInt(o[3]) != 0) { bSelectFlg = true; }
                        }

                        if (bSelectFlg)
                        {
                            // For an existing cell, field 4 is overwritten with PaymentAmount.
                            if (!ExecDB.UpdateFeild(ExcuteRec.ConstructionCode, ExcuteRec.GroupCount, ExcuteRec.LineCount, ExcuteRec.ColumnCount, 4, ExcuteRec.PaymentAmount, false))
                            {
                                bRet = false;
                                break;
                            }
                        }
                        else
                        {
                            #region DetailCount再取得
                            strSql.Clear();
                            strSql.Append(DetailDB.CreatePrimarykeyString(ExcuteRec.ConstructionCode, ExcuteRec.GroupCount, 0, ""));
                            // For an existing detail the extra DetailCount filter makes the new line
                            // number the next one within this detail; a new detail is numbered
                            // across the whole group.
                            if (aryData.Count > 0) strSql.AppendFormat(" And DetailCount = {0}", DetailRec.DetailCount);

                            ExcuteRec.LineCount = DetailDB.SelectMaxLineCount(strSql.ToString() , false) + 1;
                            DetailRec.LineCount = ExcuteRec.LineCount;
                            #endregion

                            #region ExecファーストロウのINSERTのみDetailのINSERTをALLOWする
                            if (aryData.Count < 1)
                            {
                                // The new detail number is taken with the same filter, across
                                // the whole group.
                                DetailRec.DetailCount = DetailDB.SelectMaxDetailCount(strSql.ToString() , false) + 1;
                                if (!DetailDB.InsertAction(DetailRec, false))
                                {
                                    bRet = false;
                                    break;
                                }
                            }
                            #endregion

                            // The execution row is inserted with the line number just assigned,
                            // whether its detail is new or existing.
                            if (!ExecDB.InsertAction(ExcuteRec , false))
                            {
                                bRet = false;
                                break;
                            }
                        }
                    
                        /******************************
                         * 対象工事台帳再計算用待避 START
                         ******************************/
                        bool bFlg = true;
                        // Keeps ConstrCodeList free of duplicates so each construction is
                        // recalculated once after the loop.
                        foreach(int nPoint in ConstrCodeList)
                        {
                            if (nPoint == ExcuteRec.ConstructionCode)
                            {
                                bFlg = false;
                                break;
                            }
                        }
                        if (bFlg) ConstrCodeList.Add(ExcuteRec.ConstructionCode);
                        /******************************
                         * 対象工事台帳再計算用待避  END
                         ******************************/
                    }
                }

                // A failure that broke out of the loop skips recalculation and returns false.
                // Writes made before it stay in the caller's transaction.
                if (bRet && !LedgerRecalculate(ExecDB , ConstrCodeList)) { bRet = false; }

                return bRet;
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            #endregion
        }

        /// <summary>
        /// 工事台帳Datagridviewの入力値から対象データをDBに登録する
        /// </summary>
        /// <param name="DetailDB">IOConstructionLedgerDetailクラス</param>
        /// <param name="ExecDB">IOConstructionLedgerExcuteクラス</param>
        /// <param name="DetailRec">工事台帳明細情報</param>
        /// <param name="ExcuteRec">工事台帳情報</param>
        /// <returns>true:正常終了   false:異常終了</returns>
        public static bool EntryExecuteData(IOConstructionLedgerDetail DetailDB, IOConstructionLedgerExcute ExecDB, ConstructionLedgerDetail DetailRec, ConstructionLedgerExcute ExcuteRec)
        {
            try
            {
                // Construction or group 0 is treated as nothing to save and returns true.
                if (ExcuteRec.ConstructionCode == 0) { return true; }
                if (ExcuteRec.GroupCount == 0) { return true; }

                StringBuilder strSql = new StringBuilder();
                strSql.Append("Select");
                strSql.Append(" A.ConstructionCode");
                strSql.Append(", A.GroupCount");
                strSql.Append(", A.LineCount");
                strSql.Append(", B.ColumnCount");
                strSql.Append(", B.TargetMonth");
                strSql.Append(" From");
                strSql.Append(" constructionledgerdetail AS A");
                strSql.Append(" Left Join constructionledgerexcute AS B");
                strSql.Append("    On B.ConstructionCode = A.ConstructionCode");
                strSql.Append("    And B.GroupCount = A.GroupCount");
                strSql.Append("    And B.LineCount = A.LineCount");
                strSql.AppendFormat("    And B.ColumnCount = {0}", ExcuteRec.ColumnCount);
                strSql.AppendFormat(" Where A.ConstructionCode = {0}", ExcuteRec.ConstructionCode);
                strSql.AppendFormat(" And A.GroupCount = {0}", ExcuteRec.GroupCount);
                strSql.AppendFormat(" And A.DetailCount = {0}", DetailRec.DetailCount);

                ArrayList aryData = new ArrayList();
                // Unlike the list overload, a failed read here returns false.
                if (!ExecDB.ExecuteReader(strSql.ToString() , ref aryData , false)) { return false; }

                bool bSelectFlg = false;
                if (aryData.Count > 0)
                {
                    object[] o = (object[])aryData[0];
                    ExcuteRec.LineCount = CommonMotions.cnvInt(o[2]);
                    DetailRec.LineCount = ExcuteRec.LineCount;

                    if (CommonMotions.cnvInt(o[3]) != 0) { bSelectFlg = true; }
                }

                if (bSelectFlg)
                {
                    if (!ExecDB.UpdateFeild(ExcuteRec.ConstructionCode, ExcuteRec.GroupCount, ExcuteRec.LineCount, ExcuteRec.ColumnCount, 4, ExcuteRec.PaymentAmount, false)) { return false; }
                }
                else
                {
                    #region 外注を選択した場合、DetailCount再取得
                    // Only a new detail gets new line and detail numbers, both taken across the
                    // whole group, and is inserted. An existing detail with no value at this
                    // column keeps its own LineCount.
                    if(aryData.Count < 1)
                    {
                        #region DetailCount再取得
                        strSql.Clear();
                        strSql.Append(DetailDB.CreatePrimarykeyString(ExcuteRec.ConstructionCode, ExcuteRec.GroupCount, 0, ""));

                        ExcuteRec.LineCount = DetailDB.SelectMaxLineCount(strSql.ToString() , false) + 1;
                        DetailRec.LineCount = ExcuteRec.LineCount;
                        DetailRec.DetailCount = DetailDB.SelectMaxDetailCount(strSql.ToString() , false) + 1;
                        #endregion

                        if (!DetailDB.InsertAction(DetailRec , false)) { return false; }
                    }
                    #endregion

                    #region 外注で分ける必要があるとき（２次下請けが商品名を使っている場合）
                    else if (DetailRec.SecondString.Length > 0)
                    {
                        // An existing detail with a nonempty SecondString has field 6 replaced
                        // with it before the new execution row is added.
                        if (!DetailDB.UpdateFeild(DetailRec.ConstructionCode, DetailRec.GroupCount, DetailRec.LineCount, 6, DetailRec.SecondString, false)) { return false; }
                    }
                    #endregion

                    if (!ExecDB.InsertAction(ExcuteRec , false)) { return false; }
                }
                
                // Recalculates only this construction.
                List<int> ConstrCodeList = new List<int>();
                ConstrCodeList.Add(ExcuteRec.ConstructionCode);
                if (!LedgerRecalculate(ExecDB , ConstrCodeList)) { return false; }

                return true;
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            #endregion
        }

        /// <summary>
        /// 工事台帳入力値の修正を行う
        /// </summary>
        /// <param name="DetailDB">IOConstructionLedgerDetailクラス</param>
        /// <param name="ExecDB">IOConstructionLedgerExcuteクラス</param>
        /// <param name="DetailRec">工事台帳明細情報</param>
        /// <param name="ExcuteRec">工事台帳情報</param>
        /// <param name="bRemove">前の値を削除するか</param>
        /// <returns>true:正常終了   false:異常終了</returns>
        public static bool ModifyExecuteData(IOConstructionLedgerDetail DetailDB, IOConstructionLedgerExcute ExecDB, ConstructionLedgerDetail DetailRec, ConstructionLedgerExcute ExcuteRec, bool bRemove)
        {
            try
            {
                // Unlike EntryExecuteData, construction or group 0 returns false here.
                if (ExcuteRec.ConstructionCode == 0) { return false; }
                if (ExcuteRec.GroupCount == 0) { return false; }

                StringBuilder strSql = new StringBuilder();
                strSql.Append("Select");
                strSql.Append(" A.ConstructionCode");
                strSql.Append(", A.GroupCount");
                strSql.Append(", A.LineCount");
                strSql.Append(", B.ColumnCount");
                strSql.Append(", B.TargetMonth");
                strSql.Append(" From");
                strSql.Append(" constructionledgerdetail AS A");
                strSql.Append(" Left Join constructionledgerexcute AS B");
                strSql.Append("    On B.ConstructionCode = A.ConstructionCode");
                strSql.Append("    And B.GroupCount = A.GroupCount");
                strSql.Append("    And B.LineCount = A.LineCount");
                strSql.AppendFormat("    And B.ColumnCount = {0}", ExcuteRec.ColumnCount);
                strSql.AppendFormat(" Where A.ConstructionCode = {0}", ExcuteRec.ConstructionCode);
                strSql.AppendFormat(" And A.GroupCount = {0}", ExcuteRec.GroupCount);
                strSql.AppendFormat(" And A.DetailCount = {0}", DetailRec.DetailCount);

                ArrayList aryData = new ArrayList();
                if (!ExecDB.ExecuteReader(strSql.ToString() , ref aryData , false)) { return false; }
                // No matching detail row means there is nothing to modify, and the method returns
                // true without recalculating.
                if (aryData.Count < 1) { return true; }
                  
                object[] o = (object[])aryData[0];
                ExcuteRec.LineCount = CommonMotions.cnvInt(o[2]);
                DetailRec.LineCount = ExcuteRec.LineCount;

                // A nonempty SecondString is written to the detail (field 6) before the execution
                // row is touched.
                if (DetailRec.SecondString.Length > 0 && !DetailDB.UpdateFeild(DetailRec.ConstructionCode, DetailRec.GroupCount, DetailRec.LineCount, 6, DetailRec.SecondString, false)) { return false; }

                // With no execution row at this column yet, the record is inserted with its own
                // PaymentAmount, whatever bRemove says.
                if (CommonMotions.cnvInt(o[3]) == 0)
                {
                    if (!ExecDB.InsertAction(ExcuteRec , false)) { return false; }
                }
                else
                {
                    // For an existing cell, the month (field 5) is rewritten first, then the
                    // amount, which becomes 0 when bRemove is true. Example: bRemove true with
                    // PaymentAmount 5000 stores 0.
                    if (!ExecDB.UpdateFeild(ExcuteRec.ConstructionCode, ExcuteRec.GroupCount, ExcuteRec.LineCount, ExcuteRec.ColumnCount, 5, ExcuteRec.TargetMonth, false)) { return false; }

                    double nValue = 0;
                    if (!bRemove) nValue = ExcuteRec.PaymentAmount;
                    if (!ExecDB.UpdateFeild(ExcuteRec.ConstructionCode, ExcuteRec.GroupCount, ExcuteRec.LineCount, ExcuteRec.ColumnCount, 4, nValue, false)) { return false; }
                }

                List<int> ConstrCodeList = new List<int>();
                ConstrCodeList.Add(ExcuteRec.ConstructionCode);
                if (!LedgerRecalculate(ExecDB , ConstrCodeList)) { return false; }

                return true;
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            #endregion
        }
        /// <summary>
        /// 工事台帳入力値を保存する
        /// </summary>
        /// <param name="LedgerDB">IOConstructionLedgerクラス</param>
        /// <param name="ExecDB">IOConstructionLedgerExcuteクラス</param>
        /// <param name="nConstrCode">工事コード</param>
        /// <param name="TargetMonth">対象日付</param>
        /// <param name="lValue">請求金額</param>
        /// <param name="nGroupCount">ｸﾞﾙｰﾌﾟ№</param>
        /// <param name="DspMsg">true:エラー表示する   false：エラー表示しない</param>
        /// <returns>true：正常終了         false：異常終了</returns>
        public static bool ModifyExecuteValue(IOConstructionLedger LedgerDB, IOConstructionLedgerExcute ExecDB, int nConstrCode, string TargetMonth, long lValue, int nGroupCount , bool DspMsg = true)
        {
            try
            {
                #region 工事台帳情報取得
                StringBuilder strWhere = new StringBuilder();
                strWhere.Append(LedgerDB.CreatePrimarykeyString(nConstrCode));

                ConstructionLedger LedgerRec = new ConstructionLedger();
                // With DspMsg true, each failure shows a message box before returning false; an
                // empty detail result returns false without one.
                if (!LedgerDB.SelectAction(strWhere.ToString() , ref LedgerRec , false))
                {
                    if (DspMsg) System.Windows.Forms.MessageBox.Show("工事詳細台帳データ：台帳データ取得に失敗しました。", "データ取得エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }

                // TargetMonth in "year/month" form becomes the first of that month and then a
                // column, as in the other placement methods.
                DateTime dtSelectDate = CommonMotions.cnvDate(string.Format("{0}/01", TargetMonth));
                DateTime MinDate = GetConstructionLedgerStartDate(ExecDB, nConstrCode, false);

                int ColCnt = CalcTargetMonthToColumn(ExecDB , false, nConstrCode, dtSelectDate);
                int nGroup = nGroupCount;
                int nLine = 0;
                #endregion

                #region 工事台帳実行情報取得
                strWhere.Clear();
                strWhere.Append("Select");
                strWhere.Append(" A.ConstructionCode");
                strWhere.Append(", A.GroupCount");
                strWhere.Append(", A.LineCount");
                // ifnull turns a missing execution row into column -1, which selects the insert
                // branch below. Any stored column, including 0, selects the update.
                strWhere.Append(", ifnull(B.ColumnCount, -1)");
                strWhere.Append(", B.PaymentAmount");
                strWhere.Append(", B.TargetMonth");
                strWhere.Append(", A.FirstString");
                strWhere.Append(", A.SecondString");
                strWhere.Append(" From constructionledgerdetail As A");
                strWhere.Append("      Left Join constructionledgerexcute As B");
                strWhere.Append("            On B.ConstructionCode = A.ConstructionCode");
                strWhere.Append("            And B.GroupCount = A.GroupCount");
                strWhere.Append("            And B.LineCount = A.LineCount");
                strWhere.AppendFormat("      And B.ColumnCount = {0}", ColCnt);
                strWhere.AppendFormat(" Where A.ConstructionCode = {0}", nConstrCode);
                strWhere.AppendFormat(" And A.GroupCount = {0}", nGroup);

                ArrayList aryRec = new ArrayList();
                if (!ExecDB.ExecuteReader(strWhere.ToString() , ref aryRec , false))
                {
                    if (DspMsg) System.Windows.Forms.MessageBox.Show("工事詳細台帳明細データ：請求金額データ取得に失敗しました。", "データ取得エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }
                if (aryRec.Count < 1) { return false; }
                  
                object[] o = (object[])aryRec[0];
                // The first detail row of the group supplies the line number, so when a group has
                // several lines only the first is edited.
                nLine = CommonMotions.cnvInt(o[2]);
                #endregion

                if (CommonMotions.cnvInt(o[3]) >= 0)
                {
                    #region 必須項目のみの編集
                    strWhere.Clear();
                    strWhere.Append(ExecDB.CreatePrimarykeyString(nConstrCode , nGroup , nLine , ColCnt));
                    // The amount is written through the key-string overload of UpdateFeild, with
                    // the long value unchanged.
                    if (!ExecDB.UpdateFeild(strWhere.ToString(), 4, lValue, false))
                    {
                        if (DspMsg) System.Windows.Forms.MessageBox.Show("工事詳細台帳実行データ：請求金額更新に失敗しました。", "更新エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return false;
                    }
                    #endregion
                }
                else
                {
                    // Creates a new row for the cell, stamped with the first of TargetMonth.
                    ConstructionLedgerExcute ExcuteRec = new ConstructionLedgerExcute();
                    ExcuteRec.ConstructionCode = nConstrCode;
                    ExcuteRec.GroupCount = nGroup;
                    ExcuteRec.LineCount = nLine;
                    ExcuteRec.ColumnCount = ColCnt;
                    ExcuteRec.PaymentAmount = lValue;
                    ExcuteRec.TargetMonth = dtSelectDate;
                    if (!ExecDB.InsertAction(ExcuteRec , false))
                    {
                        if (DspMsg) System.Windows.Forms.MessageBox.Show("工事詳細台帳実行データ：請求金額登録に失敗しました。", "登録エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return false;
                    }
                }

                // No recalculation happens here, so the CONSTRUCTIONLEDGER figures stay as they
                // were until a recalculating method runs for this construction.
                return true;
            }
            #region 例外処理
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            #endregion
        }
        #endregion
    }
}
