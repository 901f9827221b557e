/*
 * Reads and writes rows of the ConstructionBaseInfoDetail table by building MySQL statements as
 * text and running them through ExecuteReader or ExecuteNonQuery inherited from MySqlProcess.
 * Every method that takes AddSQLString appends it directly after the table name or SET list, so
 * callers usually pass the output of CreatePrimarykeyString, which starts with a space. Reads go
 * through CreateSelectSQL, whose five columns come back in the index order Reader2Struct expects,
 * with both dates already turned into text. Writes put text through EscapeString and dates through
 * STR_TO_DATE. The statement-running methods catch any exception, log it with the statement text
 * and return false instead of throwing.
 */
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using System;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using log4net;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;
using MySql.Data.MySqlClient;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// Built with the shared connection string from DBCommon.Instance, so every instance uses the
    /// same database; the bConnect flag on each method is passed unchanged to the base class calls.
    /// </summary>
    public class IOConstructionBaseInfoDetail : MySqlProcess
    {

        #region 列挙体
        /// <summary>
        /// カラムNo
        /// </summary>
        public enum TableColumn { CONSTRUCTIONCODE, DETAILNO, DETAILSTRING, ENTRYDATE, UPDATEDATE };

        #endregion

        #region フィールド
        /// <summary>
        /// One log4net logger per class, named after the declaring type found by reflection and
        /// shared by all instances.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region 初期処理
        /// <summary>
        /// 工事基本情報明細ＤＢ接続文字列を受け取りクラスを初期化する（引継ぎ有りの場合）
        /// </summary>
        public IOConstructionBaseInfoDetail() : base(DBCommon.Instance.DBConnectString)
        {
        }
        #endregion
        #region クエリ文処理

        /// <summary>
        /// Selectクエリを組み立てる
        /// </summary>
        /// <returns></returns>
        private string CreateSelectSQL()
        {
            // Column order here is the contract with Reader2Struct: index 0 ConstructionCode, 1
            // DetailNo, 2 DetailString, 3 EntryDate, 4 UpdateDate. RecordCopyAction also rewrites
            // this exact text, so any change here must keep that rewrite producing valid SQL.
            StringBuilder wSb = new StringBuilder();
            wSb.Append("SELECT");
            wSb.Append("  ConstructionCode, DetailNo");
            wSb.Append(", DetailString");
            // DATE_FORMAT returns the dates as text in the same pattern the inserts hand to
            // STR_TO_DATE, and Reader2Struct parses that text back with DateTime.Parse.
            wSb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            wSb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // There is no trailing space or WHERE, because the caller's AddSQLString is joined
            // right after the table name; it must therefore begin with a space, for example "
            // Where ConstructionCode = 12 Order By DetailNo".
            wSb.Append(" FROM ConstructionBaseInfoDetail");
            return wSb.ToString();
        }

        /// <summary>
        /// 工事基本情報明細を取得する
        /// クエリ文字列を引数で受け取ります
        /// </summary>
        /// <param name="AddSQLString">Sql文の追加文字列</param>
        /// <param name="data">返り値</param>
        /// <param name="bConnect">接続切断のフラグ</param>
        /// <returns>登録成功時 true</returns>
        public bool SelectAction(string AddSQLString, ref ConstructionBaseInfoDetail data, bool bConnect = true)
        {
            // Single-row read: data is filled from the first row only, and false comes back when
            // the query fails or finds nothing, with data left untouched in both cases.
            StringBuilder query = new StringBuilder();
            ArrayList read_array = new ArrayList();
            try
            {
                query.Append(CreateSelectSQL());
                query.Append(AddSQLString);
                if (ExecuteReader(query.ToString(), ref read_array, bConnect) == false)
                {
                    return false;
                }
                if (read_array.Count == 0)
                {
                    // 読込データ無し
                    return false;
                }
                // The loop with an immediate break just takes read_array[0]; any further rows
                // matched by AddSQLString are ignored.
                foreach (object[] objwrk in read_array)
                {
                    // Reader2Struct handles its own conversion errors, so true can be returned
                    // with only some fields filled.
                    Reader2Struct(objwrk, ref data);
                    break;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, query.ToString());
                return false;
            }
        }

        /// <summary>
        /// 工事基本情報明細を取得する
        /// クエリ文字列を引数で受け取ります
        /// </summary>
        /// <param name="AddSQLString">Sql文の追加文字列</param>
        /// <param name="data">返り値</param>
        /// <param name="bConnect">接続切断のフラグ</param>
        /// <returns>登録成功時 true</returns>
        public bool SelectAction(string AddSQLString, ref List<ConstructionBaseInfoDetail> data, bool bConnect = true)
        {
            // List read: each row becomes a new object appended to the caller's list, which is not
            // cleared first, so repeated calls accumulate rows.
            StringBuilder query = new StringBuilder();
            ArrayList read_array = new ArrayList();
            try
            {
                query.Append(CreateSelectSQL());
                query.Append(AddSQLString);
                if (ExecuteReader(query.ToString(), ref read_array, bConnect) == false)
                {
                    return false;
                }
                // Zero matching rows still counts as success here: the loop does nothing and true
                // is returned, unlike the single-row overload.
                foreach (object[] objwrk in read_array)
                {
                    ConstructionBaseInfoDetail wrk = new ConstructionBaseInfoDetail();
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, query.ToString());
                return false;
            }
        }

        /// <summary>
        /// 工事基本情報明細を登録する。
        /// </summary>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns>登録成功時 true</returns>
        public bool InsertAction(ConstructionBaseInfoDetail data, bool bConnect = true)
        {
            // Builds one INSERT whose column list comes from the TableColumn names in declaration
            // order. MySQL compares column names without regard to case, so the upper-case names
            // match the table. The VALUES below must stay in the same order as the enum.
            StringBuilder wSb = new StringBuilder();
            try
            {
                bool isFirst = true;
                wSb.Append("INSERT INTO ConstructionBaseInfoDetail");
                wSb.Append(" (");
                foreach (TableColumn wrk in Enum.GetValues(typeof(TableColumn)))
                {
                    if (isFirst == false)
                    {
                        wSb.Append(", ");
                    }
                    wSb.Append(wrk.ToString());
                    isFirst = false;
                }
                wSb.Append(") VALUES (");
                // Numbers are written without quotes and DetailString is escaped and quoted. Each
                // DateTime is written with its default ToString under the current culture, and
                // that text has to fit the year/month/day hour:minute:second layout that
                // STR_TO_DATE is told to expect.
                wSb.AppendFormat("  {0}", data.ConstructionCode);
                wSb.AppendFormat(", {0}", data.DetailNo);
                wSb.AppendFormat(",'{0}'", EscapeString(data.DetailString));
                wSb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                wSb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                wSb.Append(")");
                if (ExecuteNonQuery(wSb.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, wSb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 工事基本情報明細を登録する。
        /// </summary>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns>登録成功時 true</returns>
        public bool InsertAction(List<ConstructionBaseInfoDetail> data, bool bConnect = true)
        {
            // Bulk insert: all items go into one multi-row INSERT statement, so a single
            // ExecuteNonQuery call carries every row.
            StringBuilder wSb = new StringBuilder();
            try
            {
                bool isFirst = true;
                wSb.Append("INSERT INTO ConstructionBaseInfoDetail");
                wSb.Append(" (");
                foreach (TableColumn wrk in Enum.GetValues(typeof(TableColumn)))
                {
                    if (isFirst == false)
                    {
                        wSb.Append(", ");
                    }
                    wSb.Append(wrk.ToString());
                    isFirst = false;
                }
                wSb.Append(") VALUES");
                // bFirst puts a comma before every tuple except the first, giving " (...), (...),
                // (...)" for three items.
                bool bFirst = true;
                foreach (ConstructionBaseInfoDetail work in data)
                {
                    if (bFirst == true)
                    {
                        wSb.Append(" (");
                    }
                    else
                    {
                        wSb.Append(", (");
                    }
                    wSb.AppendFormat("  {0}", work.ConstructionCode);
                    wSb.AppendFormat(", {0}", work.DetailNo);
                    wSb.AppendFormat(",'{0}'", EscapeString(work.DetailString));
                    wSb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    wSb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    wSb.Append(")");
                    bFirst = false;
                }
                if (ExecuteNonQuery(wSb.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, wSb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 工事基本情報明細更新
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, ConstructionBaseInfoDetail data, bool bConnect = true)
        {
            // Rewrites the key columns and DetailString from data and stamps UpdateDate with the
            // server's NOW(); EntryDate keeps its stored value. AddSQLString supplies the WHERE
            // clause, so an empty one applies the update to every row of the table.
            StringBuilder wSb = new StringBuilder();
            try
            {
                wSb.Append("UPDATE ConstructionBaseInfoDetail");
                wSb.Append(" SET");
                wSb.AppendFormat("  ConstructionCode = {0}", data.ConstructionCode);
                wSb.AppendFormat(", DetailNo = {0}", data.DetailNo);
                wSb.AppendFormat(", DetailString = '{0}'", EscapeString(data.DetailString));
                wSb.Append(", UpdateDate = NOW()");
                wSb.Append(AddSQLString);
                if (ExecuteNonQuery(wSb.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, wSb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 工事基本情報明細削除
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            // AddSQLString is the whole filter. For example, " Where ConstructionCode = 12" from
            // CreatePrimarykeyString(12) removes every detail of that construction, and an empty
            // string empties the table.
            StringBuilder wSb = new StringBuilder();
            string wSql;
            try
            {
                wSql = "DELETE FROM ConstructionBaseInfoDetail";
                wSb.AppendFormat("{0}{1}", wSql, AddSQLString);
                if (ExecuteNonQuery(wSb.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, wSb.ToString());
                return false;
            }
        }

        /// <summary>
        /// objから工事基本情報明細
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        public void Reader2Struct(object[] objwrk, ref ConstructionBaseInfoDetail wrk)
        {
            // Indexes follow CreateSelectSQL's column order. If a conversion throws, the error is
            // logged and not rethrown, so fields set before it keep their new values and the rest
            // keep what they had.
            try
            {
                wrk.ConstructionCode = int.Parse(objwrk[0].ToString());
                wrk.DetailNo = int.Parse(objwrk[1].ToString());
                wrk.DetailString = objwrk[2].ToString();
                // The text parsed here was produced by DATE_FORMAT in CreateSelectSQL, so
                // DateTime.Parse must accept that pattern under the current culture.
                wrk.EntryDate = DateTime.Parse(objwrk[3].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[4].ToString());
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
        }

        /// <summary>
        /// 工事基本情報明細の項目を更新する。
        /// </summary>
        /// <param name="ConstructionCode"></param>
        /// <param name="DetailNo"></param>
        /// <param name="FeildNo"></param>
        /// <param name="value"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool UpdateFeild(int ConstructionCode, int DetailNo, int FeildNo, object value, bool bConnect = true)
        {
            // Updates one column chosen by FeildNo, which is compared with the TableColumn
            // ordinals: 0 ConstructionCode, 1 DetailNo, 2 DetailString. The two number cases unbox
            // value as int, so a value of another type throws and the call returns false. Example:
            // UpdateFeild(12, 3, 2, "abc") sends "UPDATE ConstructionBaseInfoDetail SET
            // DetailString = 'abc', UpdateDate = NOW() Where ConstructionCode = 12 And DetailNo =
            // 3".
            StringBuilder wSb = new StringBuilder();
            try
            {
                wSb.Append("UPDATE ConstructionBaseInfoDetail");
                wSb.Append(" SET");
                switch (FeildNo)
                {
                    case (int)TableColumn.CONSTRUCTIONCODE:
                        wSb.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.DETAILNO:
                        wSb.AppendFormat(" DetailNo = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.DETAILSTRING:
                        wSb.AppendFormat(" DetailString = '{0}'", EscapeString(value.ToString()));
                        break;
                }
                wSb.Append(", UpdateDate = NOW()");
                // Passing DetailNo 0 drops the DetailNo condition, so the change reaches every
                // detail row of that construction.
                wSb.Append(CreatePrimarykeyString(ConstructionCode, DetailNo));
                if (ExecuteNonQuery(wSb.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, wSb.ToString());
                return false;
            }
        }

        /// <summary>
        /// プライマリーキーによるwhere文作成
        /// </summary>
        /// <param name="ConstructionCode">工事番号</param>
        /// <param name="DetailNo">明細番号</param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int ConstructionCode, int DetailNo = 0)
        {
            // Returns a WHERE clause with a leading space so it can be appended after a table name
            // or SET list. DetailNo 0 means all details: (12, 0) gives " Where ConstructionCode =
            // 12", while (12, 3) also adds " And DetailNo = 3".
            StringBuilder wSb = new StringBuilder();
            try
            {
                wSb.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);
                if (DetailNo != 0)
                {
                    wSb.AppendFormat(" And DetailNo = {0}", DetailNo);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, wSb.ToString());
            }
            return wSb.ToString();
        }

        /// <summary>
        /// 工事基本情報明細を複写して登録する
        /// 引数で工事番号を指定
        /// </summary>
        /// <param name="FromCode"></param>
        /// <param name="ToCode"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool RecordCopyAction(int FromCode, int ToCode, bool bConnect = true)
        {
            // Copies every detail row of FromCode to ToCode in one INSERT ... SELECT, keeping
            // DetailNo, DetailString and both stored dates.
            StringBuilder wSb = new StringBuilder();
            try
            {
                wSb.Append("Insert Into ConstructionBaseInfoDetail ");
                // Turns the read query into the copy source. Replacing ConstructionCode with
                // ToCode makes that column a constant, and stripping "DATE_FORMAT(" and its
                // pattern suffix leaves the raw EntryDate and UpdateDate. For ToCode 7 the text
                // becomes "SELECT  7, DetailNo, DetailString, EntryDate, UpdateDate FROM
                // ConstructionBaseInfoDetail". The INSERT names no columns, so these five values
                // must line up with the table's column order.
                wSb.Append(CreateSelectSQL().Replace("ConstructionCode",ToCode.ToString()).Replace("DATE_FORMAT(", "").Replace(", '%Y/%m/%d')", "").Replace(", '%Y/%m/%d %H:%i:%s')", ""));
                // The WHERE is appended after the Replace calls, so its ConstructionCode stays a
                // column name and selects the FromCode rows.
                wSb.Append(CreatePrimarykeyString(FromCode));
                if (ExecuteNonQuery(wSb.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, wSb.ToString());
                return false;
            }
        }

        /// <summary>
        /// SQL文字列のエスケープ
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeString(string value)
        {
            // Null becomes an empty string, so a null text field is stored as ''. Otherwise
            // MySqlHelper.EscapeString escapes quotes and backslashes so the value can sit inside
            // the single quotes the callers add.
            if (value == null)
            {
                return string.Empty;
            }
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }
        #endregion

    }
}
