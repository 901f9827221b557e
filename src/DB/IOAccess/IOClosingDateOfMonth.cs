/*
 * Reads and writes rows of the ClosingDateOfMonth table by building SQL text and passing it to
 * ExecuteReader or ExecuteNonQuery, inherited from MySqlProcess, on the connection string from
 * DBCommon.Instance. The TableColumn enum produces the column lists for SELECT and INSERT.
 * Reader2Struct and the INSERT value lists follow the same order by fixed position, so the four
 * must stay aligned. Callers pass WHERE or ORDER text that is appended straight after the table
 * name, and CreatePrimarykeyString builds such a clause from TargetDate and an optional SeqNo. The
 * select, insert, update and delete methods and UpdateFeild catch exceptions, log the SQL built so
 * far, and return false instead of throwing.
 */
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;
using ProcessManagement.Common;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// データベースクラス締め日テーブル
    /// </summary>
    public class IOClosingDateOfMonth : MySqlProcess
    {
        #region フィールド、列挙
        /// <summary>
        /// One log4net logger shared by all instances, named after the declaring type found by
        /// reflection, which is this class.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// ClosingDateOfMonthテーブルのカラム
        /// </summary>
        public enum TableColumn
        {
            /// <summary>
            /// Each member's numeric value is its position in the SELECT list, the index
            /// Reader2Struct reads, and the FeildNo that UpdateFeild matches. Reordering or
            /// inserting a member changes the generated column lists at once. The hard-coded
            /// indexes in Reader2Struct and the value order in InsertAction must then be edited by
            /// hand.
            /// </summary>
            TargetDate = 0,
            SeqNo,
            StartDate,
            CompDate,
            PayPlansDate,
            EntryDate,
            /// <summary>
            /// Last column, read at index 6 by Reader2Struct.
            /// </summary>
            UpdateDate  // 最終更新日
        }
        #endregion フィールド、列挙

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOClosingDateOfMonth() : base(DBCommon.Instance.DBConnectString)
        {
        }

        #endregion 初期化

        #region 取得系

        /// <summary>
        /// SELECT文生成
        /// </summary>
        /// <returns>SQL</returns>
        private string CreateSelectSQL()
        {
            // Produces "SELECT TargetDate, SeqNo, StartDate, CompDate, PayPlansDate,
            // DATE_FORMAT(EntryDate, ...), DATE_FORMAT(UpdateDate, ...) FROM ClosingDateOfMonth".
            // The comma goes before every column but the first.
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append("SELECT");
            bool first = true;
            string nm = string.Empty;

            foreach (TableColumn Item in Enum.GetValues(typeof(TableColumn)))
            {
                nm = Item.ToString();
                if (!first)
                    sbSQL.Append(",");
                // The two timestamp columns are turned into "year/month/day hour:minute:second"
                // text in the database, so Reader2Struct gets a string it can give to
                // DateTime.Parse.
                if (nm.Equals("EntryDate") || nm.Equals("UpdateDate"))
                {
                    sbSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", nm);
                }
                else
                {
                    sbSQL.AppendFormat(" {0}", nm);
                }
                first = false;
            }


            // No trailing space is added, so any AddSQLString appended after this must begin with
            // a space, as CreatePrimarykeyString's output does.
            sbSQL.Append(" FROM ClosingDateOfMonth");


            return sbSQL.ToString();
        }

        /// <summary>
        /// DBの締日テーブルから指定条件で取り出し(複数要素)
        /// </summary>
        /// <param name="AddSQLString">追加条件</param>
        /// <param name="data">取り出したリスト</param>
        /// <param name="bConnect">DB接続状態</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool SelectAction(string AddSQLString, ref List<ClosingDateOfMonth> data, bool bConnect = true)
        {
            // Result rows are appended to the caller's list, not replacing it. Zero matching rows
            // returns true with the list unchanged.
            StringBuilder sbSQL = new StringBuilder();
            ArrayList readerArray = new ArrayList();

            try
            {
                // SELECT文生成
                sbSQL.Append(CreateSelectSQL());
                // 条件文の追加
                sbSQL.Append(AddSQLString);
                // クエリ実行
                if (!ExecuteReader(sbSQL.ToString(), ref readerArray, bConnect))
                    return false;

                // ExecuteReader fills readerArray with one object[] per row, in SELECT column
                // order. Each row becomes a new object through Reader2Struct.
                foreach (object[] temparray in readerArray)
                {
                    // Reader2Struct logs parse failures itself and does not rethrow, so an object
                    // whose later fields failed to parse is still added here.
                    ClosingDateOfMonth tempwrk = new ClosingDateOfMonth();
                    Reader2Struct(temparray, ref tempwrk);
                    data.Add(tempwrk);
                }

                return true;
            }
            catch (Exception ex)
            {
                // The logged SQL shows how far building got. It is empty if CreateSelectSQL threw
                // before anything was appended.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// DBの締日テーブルから指定条件で取り出し(１要素)
        /// </summary>
        /// <param name="AddSQLString">追加条件</param>
        /// <param name="data">取り出したリスト</param>
        /// <param name="bConnect">DB接続状態</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool SelectAction(string AddSQLString, ref ClosingDateOfMonth data, bool bConnect = true)
        {
            // Unlike the list overload, an empty result returns false, so false means either a
            // failed query or no match. The caller must pass an existing object, whose properties
            // Reader2Struct overwrites.
            StringBuilder sbSQL = new StringBuilder();
            ArrayList readerArray = new ArrayList();

            try
            {
                // SELECT文生成
                sbSQL.Append(CreateSelectSQL());
                // 条件文の追加
                sbSQL.Append(AddSQLString);
                // クエリ実行
                if (!ExecuteReader(sbSQL.ToString(), ref readerArray, bConnect))
                    return false;

                if (readerArray.Count == 0)
                    return false;

                // Only the first row is copied, and the break stops the loop after it. Any further
                // matching rows are ignored, so AddSQLString should include an ORDER BY if the
                // choice matters.
                foreach (object[] temparray in readerArray)
                {

                    Reader2Struct(temparray, ref data);
                    break;

                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }

        }

        #endregion 取得系

        #region 挿入

        /// <summary>
        /// DBに締日テーブルに登録
        /// </summary>
        /// <param name="work">入力データ</param>
        /// <param name="bConnect">DB接続状態</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool InsertAction(ClosingDateOfMonth work, bool bConnect = true)
        {
            // Column names come from the enum loop, while the values below are written in a fixed
            // order that must match it.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Append("INSERT INTO ClosingDateOfMonth");
                sbSQL.Append("(");
                bool first = true;

                foreach (TableColumn Item in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!first)
                        sbSQL.Append(", ");
                    sbSQL.Append(Item.ToString());
                    first = false;
                }
                sbSQL.Append(") VALUES (");
                // TargetDate and SeqNo are written unquoted as plain numbers.
                sbSQL.AppendFormat("  {0}", work.TargetDate);                                   // 対象年月
                sbSQL.AppendFormat(", {0}", work.SeqNo);                                        // 連番
                // ToShortDateString follows the current culture, while STR_TO_DATE expects
                // year/month/day with slashes. The value is read correctly only when the machine's
                // short date pattern is yyyy/MM/dd.
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.StartDate.ToShortDateString());     // 集計開始日
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.CompDate.ToShortDateString());       // 締日
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.PayPlansDate.ToShortDateString());   // 支払予定日

                // EntryDate and UpdateDate are formatted by AppendFormat with the culture's
                // default date-time text and must match the '%Y/%m/%d %H:%i:%s' pattern. Here the
                // caller's timestamps are stored as given.
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);      // 登録日とか最終更新日は、QueryTimeは、対象のDBが2014/10/1以降対応なので、一旦NOW()関数取得しない
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sbSQL.Append(")");

                // クエリ実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// DBに締日テーブルに登録
        /// </summary>
        /// <param name="data">入力データ</param>
        /// <param name="bConnect">DB接続状態</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool InsertAction(List<ClosingDateOfMonth> data, bool bConnect = true)
        {
            // All rows go into one multi-row "INSERT ... VALUES (...), (...)" statement run by a
            // single ExecuteNonQuery call.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                bool first = true;

                sbSQL.Append("INSERT INTO ClosingDateOfMonth");
                sbSQL.Append(" (");

                foreach (TableColumn Item in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!first)
                        sbSQL.Append(", ");
                    sbSQL.Append(Item.ToString());
                    first = false;
                }
                sbSQL.Append(") VALUES");

                // True only before the first tuple, so every tuple except the first is preceded by
                // a comma. With three rows the text is " (..), (..), (..)".
                bool Kugiri = true;

                // An empty list leaves the statement ending at " VALUES" with no row tuple.
                foreach (var work in data)
                {
                    if (Kugiri)
                        sbSQL.Append(" (");
                    else
                        sbSQL.Append(", (");

                    sbSQL.AppendFormat("  {0}", work.TargetDate);                                   // 対象年月
                    sbSQL.AppendFormat(", {0}", work.SeqNo);                                        // 連番
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.StartDate.ToShortDateString());     // 集計開始日
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.CompDate.ToShortDateString());       // 締日
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.PayPlansDate.ToShortDateString());   // 支払予定日

                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);      // 登録日とか最終更新日は、QueryTimeは、対象のDBが2014/10/1以降対応なので、一旦NOW()関数取得しない
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sbSQL.Append(")");

                    Kugiri = false;
                }

                // クエリ実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }
        #endregion 挿入

        #region 更新

        /// <summary>
        /// DBに締日テーブルを更新
        /// </summary>
        /// <param name="AddSQLString">更新追加条件</param>
        /// <param name="data">入力データ</param>
        /// <param name="bConnect">DB接続状態</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool UpdateAction(string AddSQLString, ClosingDateOfMonth data, bool bConnect = true)
        {
            // Every key and date column is rewritten from data, and EntryDate is left as it was.
            // AddSQLString supplies the WHERE clause. Under standard SQL, an empty string makes
            // the update apply to every row in the table.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Append("UPDATE ClosingDateOfMonth");
                sbSQL.Append(" SET");
                sbSQL.AppendFormat(" TargetDate = {0}", data.TargetDate);                                   // 対象年月
                sbSQL.AppendFormat(", SeqNo = {0}", data.SeqNo);                                        // 連番
                sbSQL.AppendFormat(", StartDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.StartDate.ToShortDateString());     // 集計開始日
                sbSQL.AppendFormat(", CompDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.CompDate.ToShortDateString());       // 締日
                sbSQL.AppendFormat(", PayPlansDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.PayPlansDate.ToShortDateString());   // 支払予定日

                // UpdateDate comes from the server clock here, whereas both InsertAction overloads
                // store the caller's value.
                sbSQL.Append(", UpdateDate = NOW()");
                sbSQL.Append(AddSQLString);

                // クエリ実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        #endregion 更新

        #region 削除
        /// <summary>
        /// DBに締日テーブルから削除
        /// </summary>
        /// <param name="AddSQLString">追加条件</param>
        /// <param name="bConnect">DB接続状態</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // AddSQLString follows the table name directly, so it needs a leading space. An
                // empty string deletes every row.
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM ClosingDateOfMonth", AddSQLString);

                // クエリ実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// DBに表示年月と順番で指定指定フィールドを更新する
        /// </summary>
        /// <param name="TargetDate">対象年月</param>
        /// <param name="QCode">表示順</param>
        /// <param name="FeildNo">フィールド番号</param>
        /// <param name="value">値</param>
        /// <param name="bConnect">DB接続状態</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool UpdateFeild(int TargetDate, int QCode, int FeildNo, object value, bool bConnect = true)
        {
            // QCode is used as the SeqNo condition. FeildNo selects one column by its TableColumn
            // value: 0 TargetDate, 1 SeqNo, 2 StartDate, 3 CompDate, 4 PayPlansDate. value must
            // box an int for 0 and 1 and a DateTime for 2 to 4. Any other boxed type throws
            // InvalidCastException, which is caught and returns false.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Append("UPDATE ClosingDateOfMonth");
                sbSQL.Append(" SET");

                // Only the five columns above have a case. EntryDate and UpdateDate cannot be set
                // through this method.
                switch (FeildNo)
                {
                    case (int)TableColumn.TargetDate: 
                        sbSQL.AppendFormat(" TargetDate = {0}", (int)value);
                        break;

                    case (int)TableColumn.SeqNo: 
                        sbSQL.AppendFormat(" SeqNo = {0}", (int)value);
                        break;

                    case (int)TableColumn.StartDate: 
                        // For example, FeildNo 3 with a DateTime builds " SET CompDate =
                        // STR_TO_DATE('<short date>','%Y/%m/%d'), UpdateDate = NOW() WHERE
                        // TargetDate = 100 AND SeqNo = 2" for TargetDate 100 and QCode 2.
                        sbSQL.AppendFormat(" StartDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;

                    case (int)TableColumn.CompDate: 
                        sbSQL.AppendFormat(" CompDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;

                    case (int)TableColumn.PayPlansDate: 
                        sbSQL.AppendFormat(" PayPlansDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                }

                sbSQL.Append(", UpdateDate = NOW()");

                // A QCode of -1 drops the SeqNo condition, so every row with that TargetDate is
                // updated.
                sbSQL.Append(CreatePrimarykeyString(TargetDate, QCode));

                // クエリ実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        #endregion 削除

        #region その他（内部処理）

        /// <summary>
        /// クエリ結果をクラスに格納
        /// </summary>
        /// <param name="objwrk">クエリ結果</param>
        /// <param name="wrk">格納先クラス</param>
        public void Reader2Struct(object[] objwrk, ref ClosingDateOfMonth wrk)
        {
            // Maps one result row by position in TableColumn order, converting each value through
            // ToString and then parsing it. A failure is logged and swallowed. Fields assigned
            // before the failing one keep their new values, the rest keep their old ones, and the
            // caller is not told.
            try
            {
                wrk.TargetDate = int.Parse(objwrk[0].ToString());
                wrk.SeqNo = int.Parse(objwrk[1].ToString());
                // DateTime.Parse uses the current culture, so the text the provider returns for
                // these date columns must be readable in it.
                wrk.StartDate = DateTime.Parse(objwrk[2].ToString());
                wrk.CompDate = DateTime.Parse(objwrk[3].ToString());
                wrk.PayPlansDate = DateTime.Parse(objwrk[4].ToString());
                // Indexes 5 and 6 hold the text that DATE_FORMAT produced in CreateSelectSQL.
                wrk.EntryDate = DateTime.Parse(objwrk[5].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[6].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException mySqlEx)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), mySqlEx.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
        }


        /// <summary>
        /// 検索条件文字列作成
        /// </summary>
        /// <param name="TargetDate">対象年月（YYYYMM）</param>
        /// <param name="SeqNo">連番</param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int TargetDate, int SeqNo = -1)
        {
            // Returns a clause with a leading space so it can be appended straight after a table
            // name. (100, 0) gives " WHERE TargetDate = 100 AND SeqNo = 0", while (100) with the
            // default -1 gives " WHERE TargetDate = 100". Unlike the billing table's version,
            // SeqNo 0 is a valid filter here.
            StringBuilder sb = new StringBuilder();

            try
            {
                
                sb.AppendFormat(" WHERE TargetDate = {0}", TargetDate);
                if (SeqNo > -1)
                {
                    sb.AppendFormat(" AND SeqNo = {0}", SeqNo);
                }
                
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb);
            }

            return sb.ToString();
        }



        #endregion その他（内部処理）
    }
}
