/*
 * Reads and writes rows of the PersonSalaryMaster table, which holds a person code, the date a
 * rate starts, and monthly and yearly amounts. Each public method builds an SQL string by hand and
 * passes it to the inherited ExecuteReader or ExecuteNonQuery, whose bConnect flag decides whether
 * the connection stays open for further calls. Reads share one column list from CreateSelectSQL,
 * and Reader2Struct maps each returned row onto a PersonSalaryMaster by position.
 * CreatePrimarykeyString builds the " Where ..." tail that callers pass as AddSQLString to
 * UpdateAction, DeleteAction or SelectAction. Failures are logged and reported as false instead of
 * thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using MySql.Data.MySqlClient;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 単価データテーブルに関する入出力処理を定義するクラス
    /// </summary>
    public class IOMPersonSalary : DB.MySql.MySqlProcess
    {
        /// <summary>
        /// One log4net logger per class, named after the declaring type found through reflection,
        /// so every error line written below is tagged with IOMPersonSalary.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// テーブルの列情報
        /// </summary>
        public enum NameColumn
        {
            /// <summary>
            /// Both InsertAction overloads turn these names into the INSERT column list in
            /// declaration order, so they must match real column names, and the order must match
            /// the order of the appended VALUES.
            /// </summary>
            PersonCode = 0,
            StartDate, MonthlySalary, YearSalary, EntryDate, UpdateDate,
        };

        /// <summary>
        /// コンストラクター
        /// </summary>
        public IOMPersonSalary()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// Select文の作成
        /// </summary>
        /// <returns>作成したSelect文</returns>
        private string CreateSelectSQL()
        {
            // The column order here fixes the row indices that Reader2Struct reads: 0 PersonCode
            // through 5 UpdateDate.
            StringBuilder Sb = new StringBuilder();

            Sb.Append("SELECT");
            Sb.Append("  PersonCode");
            // DATE_FORMAT returns dates as text such as "2020/04/01", which Reader2Struct turns
            // back into a DateTime with DateTime.Parse.
            Sb.Append(", DATE_FORMAT(StartDate, '%Y/%m/%d')");
            Sb.Append(", MonthlySalary");
            Sb.Append(", YearSalary");
            Sb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            Sb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            Sb.Append(" FROM PersonSalaryMaster");

            return Sb.ToString();
        }

        /// <summary>
        /// テーブルを検索しそのレコードの情報を取得する
        /// </summary>
        /// <param name="AddSQLString">付加条件(Where句、Order By 句、Group By 句)</param>
        /// <param name="data">テーブルの情報</param>
        /// <param name="bConnect">True:クローズしない、False:クローズする</param>
        /// <returns>True:正常終了、False:異常終了</returns>
        public bool SelectAction(string AddSQLString, ref List<PersonSalaryMaster> data,
                                    bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            ArrayList arrwkBuf = new ArrayList();

            try
            {
                strSQL.Append(CreateSelectSQL());
                // AddSQLString is appended directly after "FROM PersonSalaryMaster", so it must
                // begin with a space, as the output of CreatePrimarykeyString does; an empty
                // string selects every row.
                strSQL.Append(AddSQLString);

                // On success ExecuteReader fills arrwkBuf with one object[] per row, in the column
                // order of CreateSelectSQL.
                if (!ExecuteReader(strSQL.ToString(), ref arrwkBuf, bConnect))
                {
                    return false;
                }

                // Rows are appended to the caller's list without clearing it first, so a reused
                // list keeps its earlier entries.
                foreach (object[] objwrk in arrwkBuf)
                {
                    PersonSalaryMaster wrk = new PersonSalaryMaster();

                    Reader2Struct(objwrk, ref wrk);

                    data.Add(wrk);
                }
                return true;
            }
            catch (Exception e)
            {
                // The log line includes the SQL text built so far, so the failing statement can be
                // read from the log.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// テーブルを検索しそのレコードの情報を取得する
        /// </summary>
        /// <param name="AddSQLString">付加条件(Where句、Order By 句、Group By 句)</param>
        /// <param name="data">テーブルの情報</param>
        /// <param name="bConnect">True:クローズしない、False:クローズする</param>
        /// <returns>True:正常終了、False:異常終了</returns>
        public bool SelectAction(string AddSQLString, ref PersonSalaryMaster data,
                                    bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            ArrayList arrwkBuf = new ArrayList();

            try
            {
                strSQL.Append(CreateSelectSQL());
                strSQL.Append(AddSQLString);

                if (!ExecuteReader(strSQL.ToString(), ref arrwkBuf, bConnect))
                {
                    return false;
                }

                // An empty result also returns false, so the caller cannot tell "no matching row"
                // apart from a failed query.
                if (arrwkBuf.Count == 0) return false;

                // Only the first row is mapped; any further rows are ignored, so AddSQLString
                // should narrow the result to one record.
                object[] objwrk = (object[])arrwkBuf[0];

                Reader2Struct(objwrk, ref data);

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// テーブルにレコードを挿入する
        /// </summary>
        /// <param name="data">挿入するデータ情報</param>
        /// <param name="bConnect">True:クローズしない、False:クローズする</param>
        /// <returns>True:正常終了、False:異常終了</returns>
        public bool InsertAction(PersonSalaryMaster data,
                                    bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // bNext is true only before the first column name, so a comma goes before every
                // name but the first, giving "(PersonCode, StartDate, ...)".
                bool bNext = true;

                strSQL.Append("INSERT INTO PersonSalaryMaster");
                strSQL.Append(" (");
                foreach (NameColumn c in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bNext) strSQL.Append(", ");
                    strSQL.Append(c.ToString());
                    bNext = false;
                }
                strSQL.Append(") VALUES (");
                strSQL.AppendFormat("  {0}", data.PersonCode);
                // ToShortDateString follows the current culture, so this STR_TO_DATE pattern
                // matches only where that format is year/month/day, e.g. "2020/04/01".
                strSQL.AppendFormat(", STR_TO_DATE('{0}' ,'%Y/%m/%d')", data.StartDate.ToShortDateString());
                strSQL.AppendFormat(", {0}", data.MonthlySalary);
                strSQL.AppendFormat(", {0}", data.YearSalary);
                // The DateTime is formatted with its default culture-dependent ToString, which
                // must fit the '%Y/%m/%d %H:%i:%s' pattern for STR_TO_DATE to parse it.
                strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                strSQL.Append(")");

                // The whole insert is one statement, so any failure reported by ExecuteNonQuery
                // yields false.
                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
                return false;
            }
        }
        /// <summary>
        /// テーブルにレコードを挿入する
        /// </summary>
        /// <param name="data">挿入するデータ情報</param>
        /// <param name="bConnect">True:クローズしない、False:クローズする</param>
        /// <returns>True:正常終了、False:異常終了</returns>
        public bool InsertAction(List<PersonSalaryMaster> data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            bool bFlg;

            try
            {
                bool bNext = true;

                strSQL.Append("INSERT INTO PersonSalaryMaster");
                strSQL.Append(" (");
                foreach (NameColumn c in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bNext) strSQL.Append(", ");
                    strSQL.Append(c.ToString());
                    bNext = false;
                }
                strSQL.Append(") VALUES");

                // bFlg marks the first row so that later rows are joined with ", (", giving one
                // multi-row statement, e.g. two items yield "VALUES ( ...), ( ...)".
                bFlg = true;
                foreach (var wk in data)
                {
                    if (bFlg) strSQL.Append(" (");
                    else strSQL.Append(", (");
                    strSQL.AppendFormat("  {0}", wk.PersonCode);
                    strSQL.AppendFormat(", STR_TO_DATE('{0}' ,'%Y/%m/%d')", wk.StartDate.ToShortDateString());
                    strSQL.AppendFormat(", {0}",wk.MonthlySalary);
                    strSQL.AppendFormat(", {0}",wk.YearSalary);
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')",wk.EntryDate);
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')",wk.UpdateDate);
                    strSQL.Append(")");

                    bFlg = false;
                }

                // All rows go to the server in a single INSERT.
                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// テーブルを更新する
        /// </summary>
        /// <param name="AddSQLString">付加条件(Where句)</param>
        /// <param name="data">テーブルの情報</param>
        /// <param name="bConnect">True:クローズしない、False:クローズする</param>
        /// <returns>True:正常終了、False:異常終了</returns>
        public bool UpdateAction(string AddSQLString, PersonSalaryMaster data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                strSQL.Append("UPDATE PersonSalaryMaster");
                strSQL.Append(" SET");
                // The key columns PersonCode and StartDate are overwritten too, so a record can be
                // moved to a new key. EntryDate is never changed here, and UpdateDate is taken
                // from the server clock by NOW() instead of from data.
                strSQL.AppendFormat("  PersonCode = {0}", data.PersonCode.ToString());
                strSQL.AppendFormat(", StartDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.StartDate.ToShortDateString());
                strSQL.AppendFormat(", MonthlySalary = {0}", data.MonthlySalary.ToString());
                strSQL.AppendFormat(", YearSalary = {0}", data.YearSalary.ToString());
                strSQL.Append(", UpdateDate = NOW()");

                // AddSQLString supplies the WHERE clause; with an empty string the SET values are
                // written to every row of the table.
                strSQL.Append(AddSQLString);

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// テーブルを削除する
        /// </summary>
        /// <param name="AddSQLString">付加条件(Where句、Order By 句、Group By 句)</param>
        /// <param name="bConnect">True:クローズしない、False:クローズする</param>
        /// <returns>True:正常終了、False:異常終了</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // The statement is "DELETE FROM PersonSalaryMaster" followed directly by
                // AddSQLString, so an empty condition deletes every row.
                strSQL.AppendFormat("{0}{1}", "DELETE FROM PersonSalaryMaster", AddSQLString);

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 情報を格納している構造体配列から指定されたフィールドの配列を抽出します。
        /// </summary>
        /// <param name="objwrk">入力文字列</param>
        /// <param name="wrk">構造体</param>
        public void Reader2Struct(object[] objwrk, ref PersonSalaryMaster wrk)
        {
            try
            {
                // The indices follow the SELECT order of CreateSelectSQL; the dates arrive as
                // DATE_FORMAT text and are parsed back here.
                wrk.PersonCode = int.Parse(objwrk[0].ToString());
                wrk.StartDate = DateTime.Parse(objwrk[1].ToString());
                wrk.MonthlySalary = CommonMotions.cnvDouble(objwrk[2]);
                wrk.YearSalary = CommonMotions.cnvDouble(objwrk[3]);
                wrk.EntryDate = DateTime.Parse(objwrk[4].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[5].ToString());
            }
            catch (MySqlException e)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}",
                    CommonMotions.GetMethodName(2), e.Message);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(2), e.Message);
            }
        }

        /// <summary>
        /// 単価構造体をクリアする
        /// </summary>
        /// <param name="wrk">単価構造体</param>
        public void ClearStruct(ref PersonSalaryMaster wrk)
        {
            // DateTime.MinValue is the same "no date" value that CreatePrimarykeyString checks, so
            // a cleared StartDate leaves the date out of the key condition.
            wrk.PersonCode = 0;
            wrk.StartDate = DateTime.MinValue;
            wrk.MonthlySalary = 0;
            wrk.YearSalary = 0;
            wrk.EntryDate = DateTime.MinValue;
            wrk.UpdateDate = DateTime.MinValue;
        }

        /// <summary>
        /// テーブルへ更新する条件文字列を作成する
        /// </summary>
        /// <param name="PersonCode">職人コード</param>
        /// <param name="StartDate">単価適用日</param>
        /// <returns>テーブルへ更新する条件文字列</returns>
        public string CreatePrimarykeyString(int PersonCode, DateTime StartDate)
        {
            StringBuilder strRet = new StringBuilder();

            try
            {
                // The leading space lets the result be appended directly after a table name or SET
                // list.
                strRet.AppendFormat(" Where PersonCode = {0}", PersonCode);
                // Only a real date adds the StartDate condition: (12, 2020/04/01) gives " Where
                // PersonCode = 12 AND StartDate = STR_TO_DATE('2020/04/01','%Y/%m/%d')", while
                // (12, DateTime.MinValue) gives " Where PersonCode = 12" and so matches every
                // start date of that person.
                if (StartDate.Date != DateTime.MinValue)
                {
                    strRet.AppendFormat(" AND StartDate = STR_TO_DATE('{0}','%Y/%m/%d')", StartDate.ToShortDateString());
                }

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), e.Message, strRet.ToString());
            }

            // The string is returned even after a logged exception, holding whatever was built up
            // to that point.
            return strRet.ToString();
        }

    }
}
