/*
 * Reads and writes rows of the EstimateBudgetDetail MySQL table by building SQL text and passing
 * it to the ExecuteReader and ExecuteNonQuery methods inherited from MySqlProcess. Reads start
 * from the fixed column list of CreateSelectSQL plus a caller-supplied tail. Each returned row is
 * an object array in that column order, and Reader2Struct copies it into an EstimateBudgetDetail.
 * Inserts take their column list from the TableColumn enum and their values from the record in the
 * same order, so the enum, the SELECT list, Reader2Struct and the value lists must all keep one
 * column order. Updates and deletes take their WHERE clause as a string, which
 * CreatePrimarykeyString can build from the three key parts, and every public action logs its own
 * exceptions with the SQL it built and reports them as false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using System.Text;
using log4net;

#pragma warning disable 1591

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// The class holds no row state of its own, only the static logger, so records go in and out
    /// through method arguments alone.
    /// </summary>
    public class IOEstimateBudgetDetail : MySql.MySqlProcess 
    {
        /// <summary>
        /// The connection string comes from the shared DBCommon instance, so every instance of this
        /// class addresses the same configured database.
        /// </summary>
        public IOEstimateBudgetDetail() : base(DBCommon.Instance.DBConnectString)
        {
        }
        /// <summary>
        /// One log4net logger per class, named after the declaring type and shared by all
        /// instances; every catch block below writes through it.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Enum
        ///----------------------------------------------------------------
        /// <summary>
        ///	列挙型宣言：EstimateBudgetDetail テーブル		2016/03/30	ADD
        ///             NAME        : プロパティ名
        ///             TYPE        : プロパティ型
        ///             PERM        : Primary key（PRI_INDEX_00)
        ///             LENGTH      : カラム長
        ///             DEFAULT     : デフォルト値
        ///             INITIALIZE  : 初期値
        ///             PROPATEINE  : プロパティ名称
        ///             REMARKS     : 備考
        ///---------------------------------------------------------------
        public enum TableColumn
        {
            ///-------------------------------------------------------------
            /// NAME		: ConstructionCode
            /// TYPE 		: int
            /// PERM		: "PRI_INDEX_00"
            /// LENGTH		: 4
            /// NULLABLE	: "NO"
            /// PROPATEINE	: 工事コード
            ///-------------------------------------------------------------
            ConstructionCode,
            ///-------------------------------------------------------------
            /// NAME		: GroupCount
            /// TYPE 		: int
            /// PERM		: "PRI_INDEX_00"
            /// LENGTH		: 4
            /// NULLABLE	: "NO"
            /// PROPATEINE	: グループ大項目数
            ///-------------------------------------------------------------
            GroupCount,
            ///-------------------------------------------------------------
            /// NAME		: LineCount
            /// TYPE 		: int
            /// PERM		: "PRI_INDEX_00"
            /// LENGTH		: 4
            /// NULLABLE	: "NO"
            /// PROPATEINE	: 行数
            ///-------------------------------------------------------------
            LineCount,
            ///-------------------------------------------------------------
            /// NAME		: ComponentCode
            /// TYPE 		: int
            /// PERM		: 
            /// LENGTH		: 4
            /// NULLABLE	: "NO"
            /// PROPATEINE	: 構成品目コード
            ///-------------------------------------------------------------
            ComponentCode,
            ///-------------------------------------------------------------
            /// NAME		: ItemCode
            /// TYPE 		: int
            /// PERM		: 
            /// LENGTH		: 4
            /// NULLABLE	: "NO"
            /// PROPATEINE	: 品種コード
            ///-------------------------------------------------------------
            ItemCode,
            ///-------------------------------------------------------------
            /// NAME		: CompanyCode
            /// TYPE 		: int
            /// PERM		: 
            /// LENGTH		: 4
            /// NULLABLE	: "NO"
            /// PROPATEINE	: 会社コード
            ///-------------------------------------------------------------
            CompanyCode,
            ///-------------------------------------------------------------
            /// NAME		: FirstString
            /// TYPE 		: string
            /// PERM		: 
            /// LENGTH		: 50
            /// NULLABLE	: "YES"
            /// PROPATEINE	: 第一文字列
            ///-------------------------------------------------------------
            FirstString,
            ///-------------------------------------------------------------
            /// NAME		: SecondString
            /// TYPE 		: string
            /// PERM		: 
            /// LENGTH		: 50
            /// NULLABLE	: "YES"
            /// PROPATEINE	: 第二文字列
            ///-------------------------------------------------------------
            SecondString,
            ///-------------------------------------------------------------
            /// NAME		: EstimatePrice
            /// TYPE 		: double
            /// PERM		: 
            /// LENGTH		: 8
            /// NULLABLE	: "YES"
            /// PROPATEINE	: 見積金額
            ///-------------------------------------------------------------
            EstimatePrice,
            ///-------------------------------------------------------------
            /// NAME		: NegotiationPrice
            /// TYPE 		: double
            /// PERM		: 
            /// LENGTH		: 8
            /// NULLABLE	: "YES"
            /// PROPATEINE	: 交渉金額
            ///-------------------------------------------------------------
            NegotiationPrice,
            ///-------------------------------------------------------------
            /// NAME		: Notes
            /// TYPE 		: string
            /// PERM		: 
            /// LENGTH		: 256
            /// NULLABLE	: "YES"
            /// PROPATEINE	: 備考
            ///-------------------------------------------------------------
            Notes,
            ///-------------------------------------------------------------
            /// NAME		: EntryDate
            /// TYPE 		: DateTime
            /// PERM		: 
            /// LENGTH		: 19
            /// NULLABLE	: "NO"
            /// PROPATEINE	: 登録日
            ///-------------------------------------------------------------
            EntryDate,
            ///-------------------------------------------------------------
            /// NAME		: UpdateDate
            /// TYPE 		: DateTime
            /// PERM		: 
            /// LENGTH		: 19
            /// NULLABLE	: "NO"
            /// PROPATEINE	: 更新日
            ///-------------------------------------------------------------
            UpdateDate,
        }
        #endregion

        #region SELECT：ＳＥＬＥＣＴ
        ///---------------------------------------------------------------
        /// <summary>
        ///	ＳＥＬＥＣＴ句の生成 ＳＱＬ文
        /// </summary>
        /// -------------------------------------------------------------
        private string CreateSelectSQL()
        {
            // The column order here fixes the index layout Reader2Struct reads: ConstructionCode
            // is index 0, Notes is 10 and UpdateDate is 12, so adding or moving a column means
            // changing both methods together.
            StringBuilder work = new StringBuilder();

            work.Append("SELECT");
            work.Append("  ConstructionCode");
            work.Append(", GroupCount");
            work.Append(", LineCount");
            work.Append(", ComponentCode");
            work.Append(", ItemCode");
            work.Append(", CompanyCode");
            work.Append(", FirstString");
            work.Append(", SecondString");
            work.Append(", EstimatePrice");
            work.Append(", NegotiationPrice");
            work.Append(", Notes");
            // Dates come back as text in year/month/day hour:minute:second form rather than as
            // DateTime values, and Reader2Struct turns that text back into DateTime with
            // DateTime.Parse.
            work.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            work.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // No trailing space or WHERE is added here; the caller's AddSQLString is appended
            // directly, so it must begin with a space, as the output of CreatePrimarykeyString
            // does.
            work.Append(" FROM EstimateBudgetDetail");

            return work.ToString();
        }
        #endregion

        #region Action：ＤＢアクション
        ///---------------------------------------------------------------
        /// <summary>
        ///	ＤＢアクション Select
        /// </summary>
        /// <returns>EstimateBudgetDetail 型（配列）データ有無 TRUE：データあり　FALSE：データなし</returns>
        /// -------------------------------------------------------------
        public bool SelectAction(string AddSQLString, ref List<EstimateBudgetDetail> data, bool bConnect = true)
        {
            // Rows are appended to the caller's list without clearing it first. Zero matching rows
            // still return true with the list unchanged, and only a failed query or an exception
            // returns false.
            StringBuilder strsql = new StringBuilder();
            ArrayList objwork = new ArrayList();
            try
            {
                strsql.Append(CreateSelectSQL());
                // The tail carries the WHERE, ORDER BY or other clauses, for example " Where
                // ConstructionCode = 5 Order By GroupCount, LineCount"; an empty tail selects the
                // whole table.
                strsql.Append(AddSQLString);

                //SELECT文の実行
                if (!ExecuteReader(strsql.ToString(), ref objwork, bConnect))
                {
                    return false;
                }
                //構造体配列にコピー
                foreach (object[] work in objwork)
                {
                    // A fresh record is filled for each row before being added to the list.
                    EstimateBudgetDetail wrowk = new EstimateBudgetDetail();
                    // Reader2Struct logs and swallows its own parse errors, so a row that fails
                    // part-way is still added, with the fields assigned before the failure set and
                    // the rest left at their defaults.
                    Reader2Struct(work, ref wrowk);

                    data.Add(wrowk);
                }
                return true;
            }
            catch (Exception ex)
            {
                // The log line holds the method name, the exception message and the SQL text built
                // so far, and the caller sees only false.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strsql.ToString());
                return false;
            }
        }
        ///---------------------------------------------------------------
        /// <summary>
        ///	ＤＢアクション Select
        /// </summary>
        /// <returns>EstimateBudgetDetail データ有無 TRUE：データあり　FALSE：データなし</returns>
        /// -------------------------------------------------------------
        public bool SelectAction(string AddSQLString, ref EstimateBudgetDetail data, bool bConnect = true)
        {
            // Unlike the list overload, this one returns false when the query finds no rows, so
            // true always means the record was filled; on false the caller's record is left as it
            // was.
            StringBuilder strwk = new StringBuilder();
            ArrayList objwork = new ArrayList();
            try
            {
                strwk.Append(CreateSelectSQL());
                strwk.Append(AddSQLString);


                //SELECT文の実行
                if (!ExecuteReader(strwk.ToString(), ref objwork, bConnect))
                {
                    return false;
                }
                //データ有無の確認
                if (objwork.Count.Equals(0))
                {
                    return false;
                }

                //構造体配列にコピー
                foreach (object[] work in objwork)
                {
                    // Only the first returned row is copied. If the tail matches several rows, the
                    // one used depends on the order the query returns them in.
                    Reader2Struct(work, ref data);		//ただ１レコードを処理
                    break;								//１レコードのみ返す
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strwk.ToString());
                return false;
            }
        }
        ///---------------------------------------------------------------
        /// <summary>
        ///	ＤＢアクション INSERT ＡＬＬ
        /// </summary>
        /// <returns>データ有無 TRUE：成功　FALSE：失敗</returns>
        /// -------------------------------------------------------------
        public bool InsertAction(EstimateBudgetDetail work, bool bConnect = true)
        {
            // Builds one INSERT whose column list is generated from TableColumn and whose values
            // are written in the same order by hand below; the two lists must stay aligned one to
            // one.
            StringBuilder strsql = new StringBuilder();

            try
            {
                // comma starts true so no separator goes before the first name; each later name is
                // preceded by ", ", giving "ConstructionCode, GroupCount, ... , UpdateDate".
                bool comma = true;

                strsql.Append("INSERT INTO EstimateBudgetDetail");
                strsql.Append(" (");
                // Enum member names serve as column names, so renaming or reordering a TableColumn
                // member changes the INSERT text.
                foreach (int a in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!comma)
                    {
                        strsql.Append(", ");
                    }
                    strsql.Append(((TableColumn)a).ToString());
                    comma = false;
                }
                strsql.Append(") VALUES (");
                strsql.AppendFormat("  {0}", work.ConstructionCode);
                strsql.AppendFormat(", {0}", work.GroupCount);
                strsql.AppendFormat(", {0}", work.LineCount);
                strsql.AppendFormat(", {0}", work.ComponentCode);
                strsql.AppendFormat(", {0}", work.ItemCode);
                strsql.AppendFormat(", {0}", work.CompanyCode);
                // String columns are escaped and wrapped in single quotes; a null string is
                // written as '' because EscapeSQLString maps null to empty.
                strsql.AppendFormat(",'{0}'", EscapeSQLString(work.FirstString));
                strsql.AppendFormat(",'{0}'", EscapeSQLString(work.SecondString));
                // Numeric values are written unquoted, using their default ToString.
                strsql.AppendFormat(", {0}", work.EstimatePrice);
                strsql.AppendFormat(", {0}", work.NegotiationPrice);
                strsql.AppendFormat(",'{0}'", EscapeSQLString(work.Notes));
                // The DateTime is written through its default ToString, whose text has to match
                // the '%Y/%m/%d %H:%i:%s' pattern for STR_TO_DATE to read it. Both dates come from
                // the record here, whereas the UPDATE methods take UpdateDate from the server
                // clock.
                strsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                strsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                strsql.Append(")");

                // bConnect is passed unchanged to the base-class executor, and a false result from
                // it is passed on as false.
                if (!ExecuteNonQuery(strsql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strsql.ToString());
                return false;
            }
        }
        ///---------------------------------------------------------------
        /// <summary>
        ///	ＤＢアクション INSERT ＡＬＬ
        /// </summary>
        /// <returns>データ有無 TRUE：成功　FALSE：失敗</returns>
        /// -------------------------------------------------------------
        public bool InsertAction(List<EstimateBudgetDetail> data, bool bConnect = true)
        {
            // Sends the whole list as one multi-row INSERT statement, using the same column list
            // and the same per-value formatting as the single-record overload.
            StringBuilder strsql = new StringBuilder();

            try
            {
                bool comma = true;

                strsql.Append("INSERT INTO EstimateBudgetDetail");
                strsql.Append(" (");
                //ＳＱＬ文作成
                foreach (int a in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!comma)
                    {
                        strsql.Append(", ");
                    }
                    strsql.Append(((TableColumn)a).ToString());
                    comma = false;
                }
                strsql.Append(") VALUES");

                // comma1 does for value tuples what comma does for names: the first tuple opens
                // with " (" and each later one with ", (". Two records give "VALUES ( ...), (
                // ...)". With an empty list, nothing follows VALUES.
                bool comma1 = true;
                foreach (EstimateBudgetDetail work in data)
                {
                    if (comma1)
                    {
                        strsql.Append(" (");
                    }
                    else
                    {
                        strsql.Append(", (");
                    }
                    strsql.AppendFormat("  {0}", work.ConstructionCode);
                    strsql.AppendFormat(", {0}", work.GroupCount);
                    strsql.AppendFormat(", {0}", work.LineCount);
                    strsql.AppendFormat(", {0}", work.ComponentCode);
                    strsql.AppendFormat(", {0}", work.ItemCode);
                    strsql.AppendFormat(", {0}", work.CompanyCode);
                    strsql.AppendFormat(",'{0}'", EscapeSQLString(work.FirstString));
                    strsql.AppendFormat(",'{0}'", EscapeSQLString(work.SecondString));
                    strsql.AppendFormat(", {0}", work.EstimatePrice);
                    strsql.AppendFormat(", {0}", work.NegotiationPrice);
                    strsql.AppendFormat(",'{0}'", EscapeSQLString(work.Notes));
                    strsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    strsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    strsql.Append(")");
                    comma1 = false;
                }
                if (!ExecuteNonQuery(strsql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strsql.ToString());
                return false;
            }
        }
        ///---------------------------------------------------------------
        /// <summary>
        ///	ＤＢアクション UPDATE
        /// </summary>
        /// <returns>データ有無 TRUE：成功　FALSE：失敗</returns>
        /// -------------------------------------------------------------
        public bool UpdateAction(string AddSQLString, EstimateBudgetDetail data, bool bConnect = true)
        {
            // Rewrites every column except EntryDate from data, including the three key columns,
            // and stamps UpdateDate with the server's NOW(); the record's own UpdateDate is not
            // used.
            StringBuilder strsql = new StringBuilder();

            try
            {
                strsql.Append("UPDATE EstimateBudgetDetail");
                strsql.Append(" SET");
                // Because key columns are set too, a WHERE on the old key with new key values in
                // data moves the row to the new key.
                strsql.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode);
                strsql.AppendFormat(", GroupCount = {0}", data.GroupCount);
                strsql.AppendFormat(", LineCount = {0}", data.LineCount);
                strsql.AppendFormat(", ComponentCode = {0}", data.ComponentCode);
                strsql.AppendFormat(", ItemCode = {0}", data.ItemCode);
                strsql.AppendFormat(", CompanyCode = {0}", data.CompanyCode);
                strsql.AppendFormat(", FirstString = '{0}'", EscapeSQLString(data.FirstString));
                strsql.AppendFormat(", SecondString = '{0}'", EscapeSQLString(data.SecondString));
                strsql.AppendFormat(", EstimatePrice = {0}", data.EstimatePrice);
                strsql.AppendFormat(", NegotiationPrice = {0}", data.NegotiationPrice);
                strsql.AppendFormat(", Notes = '{0}'", EscapeSQLString(data.Notes));
                strsql.Append(", UpdateDate = NOW()");
                // AddSQLString supplies the WHERE clause, usually from CreatePrimarykeyString; an
                // empty string leaves the statement without one, so it applies to every row in the
                // table.
                strsql.Append(AddSQLString);

                if (!ExecuteNonQuery(strsql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strsql.ToString());

                return false;
            }
        }
        ///---------------------------------------------------------------
        /// <summary>
        ///	ＤＢアクション DELETE
        /// </summary>
        /// <returns>データ有無 TRUE：成功　FALSE：失敗</returns>
        /// -------------------------------------------------------------
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder strsql = new StringBuilder();

            try
            {
                // The caller's tail is appended straight after the table name; with an empty tail
                // every row of EstimateBudgetDetail is deleted.
                strsql.AppendFormat("{0}{1}", "DELETE FROM EstimateBudgetDetail", AddSQLString);

                if (!ExecuteNonQuery(strsql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strsql.ToString());
                return false;
            }
        }
        ///---------------------------------------------------------------
        /// <summary>
        ///	ＤＢアクション UpdateFeild
        /// </summary>
        /// <returns>データ有無 TRUE：成功　FALSE：失敗</returns>
        /// -------------------------------------------------------------
        public bool UpdateFeild(int ConstructionCode, int GroupCount, int LineCount, int FeildNo, object value, bool bConnect = true)
        {
            // Changes one column of the rows matching the key. FeildNo follows TableColumn order
            // from 0 (ConstructionCode) to 10 (Notes), and EntryDate and UpdateDate have no case
            // here.
            StringBuilder strsql = new StringBuilder();

            try
            {
                strsql.Append("UPDATE EstimateBudgetDetail");
                strsql.Append(" SET");
                switch (FeildNo)
                {
                    case 0:
                        // Integer columns unbox value with (int), so value must be a boxed int; a
                        // long or a string throws InvalidCastException, which the catch below
                        // turns into false.
                        strsql.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
                        break;
                    case 1:
                        strsql.AppendFormat(" GroupCount = {0}", ((int)value).ToString());
                        break;
                    case 2:
                        strsql.AppendFormat(" LineCount = {0}", ((int)value).ToString());
                        break;
                    case 3:
                        strsql.AppendFormat(" ComponentCode = {0}", ((int)value).ToString());
                        break;
                    case 4:
                        strsql.AppendFormat(" ItemCode = {0}", ((int)value).ToString());
                        break;
                    case 5:
                        strsql.AppendFormat(" CompanyCode = {0}", ((int)value).ToString());
                        break;
                    case 6:
                        // String columns take value.ToString(), so any non-null object is
                        // accepted; a null value throws NullReferenceException and ends in false.
                        strsql.AppendFormat(" FirstString = '{0}'", EscapeSQLString((value).ToString()));
                        break;
                    case 7:
                        strsql.AppendFormat(" SecondString = '{0}'", EscapeSQLString((value).ToString()));
                        break;
                    case 8:
                        strsql.AppendFormat(" EstimatePrice = {0}", Convert.ToDouble(value).ToString());
                        break;
                    case 9:
                        strsql.AppendFormat(" NegotiationPrice = {0}", Convert.ToDouble(value).ToString());
                        break;
                    case 10:
                        strsql.AppendFormat(" Notes = '{0}'", EscapeSQLString((value).ToString()));
                        break;
                }
                // UpdateDate is refreshed to NOW() on every single-field change, whichever column
                // was chosen.
                strsql.Append(", UpdateDate = NOW()");
                // The WHERE comes from CreatePrimarykeyString, so a GroupCount or LineCount of 0
                // drops that condition. For example, (7, 2, 0) changes every line of group 2 in
                // construction 7.
                strsql.Append(CreatePrimarykeyString(ConstructionCode, GroupCount, LineCount));

                if (!ExecuteNonQuery(strsql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strsql.ToString());
                return false;
            }
        }
        #endregion

        #region ReaderData：構造体へ代入
        ///---------------------------------------------------------------
        /// <summary>
        ///	構造体へ代入
        /// </summary>
        /// -------------------------------------------------------------
        public void Reader2Struct(object[] objwrk, ref EstimateBudgetDetail wrk)
        {
            // Reads indexes 0 to 12 in CreateSelectSQL order. Any parse or cast failure is logged
            // and the method returns normally, keeping the fields assigned before the failing one
            // and leaving the rest as they were.
            try
            {
                // Integer columns go through ToString and int.Parse, so each value must be
                // non-null and in plain integer text form.
                wrk.ConstructionCode = int.Parse(objwrk[0].ToString());
                wrk.GroupCount = int.Parse(objwrk[1].ToString());
                wrk.LineCount = int.Parse(objwrk[2].ToString());
                wrk.ComponentCode = int.Parse(objwrk[3].ToString());
                wrk.ItemCode = int.Parse(objwrk[4].ToString());
                wrk.CompanyCode = int.Parse(objwrk[5].ToString());
                wrk.FirstString = objwrk[6].ToString();
                wrk.SecondString = objwrk[7].ToString();
                wrk.EstimatePrice = CommonMotions.cnvDouble(objwrk[8]);
                wrk.NegotiationPrice = CommonMotions.cnvDouble(objwrk[9]);
                wrk.Notes = objwrk[10].ToString();
                // Parses the text produced by DATE_FORMAT in the SELECT back into a DateTime.
                wrk.EntryDate = DateTime.Parse(objwrk[11].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[12].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
        }
        ///---------------------------------------------------------------
        /// <summary>
        ///	文字列の作成　Where 句の生成　主キー
        /// </summary>
        /// <returns>検索文字列</returns>
        /// -------------------------------------------------------------
        public string CreatePrimarykeyString(int ConstructionCode, int GroupCount = 0, int LineCount = 0)
        {
            // Always filters on ConstructionCode and adds GroupCount and LineCount only when they
            // are non-zero, so 0 means any value for those parts and a real key part of 0 cannot
            // be matched here. For (5, 2, 0) the result is " Where ConstructionCode = 5 And
            // GroupCount = 2"; the leading space lets it follow a table name or SET list directly.
            StringBuilder sw = new StringBuilder();

            try
            {
                sw.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);
                if (GroupCount != 0) sw.AppendFormat(" And GroupCount = {0}", GroupCount);
                if (LineCount != 0) sw.AppendFormat(" And LineCount = {0}", LineCount);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sw.ToString());
                return string.Empty;
            }
            return sw.ToString();
        }
        ///---------------------------------------------------------------
        /// <summary>
        ///	データレコードクリア
        /// </summary>
        /// -------------------------------------------------------------
        public void RecClear(ref EstimateBudgetDetail DataRec)
        {
            // Resets numbers to 0 and strings to empty rather than null, so a cleared record
            // written by the insert methods produces '' in its string columns.
            DataRec.ConstructionCode = 0;
            DataRec.GroupCount = 0;
            DataRec.LineCount = 0;
            DataRec.ComponentCode = 0;
            DataRec.ItemCode = 0;
            DataRec.CompanyCode = 0;
            DataRec.FirstString = string.Empty;
            DataRec.SecondString = string.Empty;
            DataRec.EstimatePrice = 0;
            DataRec.NegotiationPrice = 0;
            DataRec.Notes = string.Empty;
            // Both dates are set to the current local time rather than a minimum value, so a
            // cleared record carries the moment it was cleared.
            DataRec.EntryDate = DateTime.Now;
            DataRec.UpdateDate = DateTime.Now;
        }
        ///---------------------------------------------------------------
        /// <summary>
        ///	ＳＱＬ文字列リテラル用エスケープ
        /// </summary>
        /// -------------------------------------------------------------
        private static string EscapeSQLString(string value)
        {
            // Null becomes an empty string, so a null string field is stored as '' rather than
            // NULL.
            if (value == null) return string.Empty;
            // MySqlHelper.EscapeString escapes quotes, backslashes and similar characters so the
            // value stays inside the single quotes the callers put around it.
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }
        #endregion
    }
}
