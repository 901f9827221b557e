/*
 * Reads and writes rows of the SFPData table. Rows are keyed by a construction code and a
 * per-construction DataCount, and each carries a request date, requester code, free text, display
 * order and entry and update timestamps. Statements are built as text and run through the
 * inherited ExecuteReader or ExecuteNonQuery, with caller WHERE and ORDER BY text appended
 * verbatim. The TableColumn enum drives the SELECT list, the INSERT column list and the row
 * indexes Reader2Struct reads, so all three move together. CreateNextDataCount runs its query on
 * its own short-lived instance and closes it before returning.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

using MySql.Data.MySqlClient;

using ProcessManagement.Common;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;
using ProcessManagement.DataModel;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    ///     子カードデータアクセスを行うクラスです。
    /// </summary>
    public class IOSFPData : MySql.MySqlProcess
    {
        /// <summary>
        /// This is a per-class logger. Each catch records the method name, the message and, where
        /// one exists, the SQL text built so far.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public IOSFPData() : base(Core.DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        ///     テーブルカラム名
        /// </summary>
        public enum TableColumn
        {
            /// <summary>
            /// Member order is the column order of both the generated SELECT and INSERT lists. Each
            /// member's integer value is its slot in a fetched row, from ConstructionCode 0 to
            /// UpdateDate 7. The VALUES lists in both InsertAction overloads are written by hand
            /// and must be kept in this same order.
            /// </summary>
            ConstructionCode,       // 工事コード
            DataCount,              // データカウント
            RequestDate,            // 依頼日
            PersonCode,             // 依頼者コード
            StringValue,            // データ内容
            OrderNo,                // 表示順
            EntryDate,              // 登録日
            UpdateDate              // 更新日
        }

        /// <summary>
        ///     SELECT文字列を生成
        /// </summary>
        /// <returns>
        ///     SELECT文字列
        /// </returns>
        private string CreateSelectSQL()
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT");

            bool bFirst = true;
            string colname = string.Empty;

            // The SELECT list is generated from the enum. The three date columns are detected by
            // name and wrapped in DATE_FORMAT, so Reader2Struct receives year/month/day
            // hour:minute:second text for DateTime.Parse. A new date member needs its own branch
            // here, or it is selected raw.
            foreach (TableColumn colno in Enum.GetValues(typeof(TableColumn)))
            {
                colname = colno.ToString();
                // Each item writes its own leading space, so the separator is a bare comma, giving
                // "SELECT ConstructionCode, DataCount, DATE_FORMAT(RequestDate, ...)".
                if (!bFirst) { strSQL.Append(","); }

                if (colname.Equals(TableColumn.RequestDate.ToString()))
                {
                    strSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", colname);
                }
                else if (colname.Equals(TableColumn.EntryDate.ToString()))
                {
                    strSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", colname);
                }
                else if (colname.Equals(TableColumn.UpdateDate.ToString()))
                {
                    strSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", colname);
                }
                else
                {
                    strSQL.AppendFormat(" {0}", colname);
                }

                bFirst = false;
            }

            // Caller text follows the table name directly and must start with a space. An empty
            // string selects every row.
            strSQL.Append(" FROM SFPData");

            return strSQL.ToString();
        }

        /// <summary>
        ///     データ取得
        /// </summary>
        /// <param name="AddSQLString">
        ///     WHERE句 + ORDER BY句
        /// </param>
        /// <param name="data">
        ///     取得したデータ
        /// </param>
        /// <param name="bConnect">
        ///     開閉ファイル
        /// </param>
        /// <returns>
        ///     true(成功)/false(失敗)
        /// </returns>
        public bool SelectAction(string AddSQLString, ref List<SFPData> data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            ArrayList reader = new ArrayList();

            try
            {
                strSQL.Append(CreateSelectSQL());
                strSQL.Append(AddSQLString);

                if (!ExecuteReader(strSQL.ToString(), ref reader, bConnect))
                {
                    return false;
                }

                // Rows are appended after whatever data already holds, and an empty result returns
                // true with nothing added. Reader2Struct swallows parse errors, so a partly filled
                // record can still be added.
                foreach (object[] objwrk in reader)
                {
                    SFPData work = new SFPData();
                    Reader2Struct(objwrk, ref work);
                    data.Add(work);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        ///     データ取得
        /// </summary>
        /// <param name="AddSQLString">
        ///     WHERE句
        /// </param>
        /// <param name="data">
        ///     取得したデータ
        /// </param>
        /// <param name="bConnect">
        ///     開閉ファイル
        /// </param>
        /// <returns>
        ///     true(成功)/false(失敗)
        /// </returns>
        public bool SelectAction(string AddSQLString, ref SFPData data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            ArrayList reader = new ArrayList();

            try
            {
                strSQL.Append(CreateSelectSQL());
                strSQL.Append(AddSQLString);

                if (!ExecuteReader(strSQL.ToString(), ref reader, bConnect))
                {
                    return false;
                }

                // 該当データなし
                if (reader.Count == 0)
                {
                    // An empty result is reported as false, the same as a read failure, and data
                    // is left as it was.
                    return false;
                }

                // The loop breaks after the first row, so only that row is mapped. An ORDER BY in
                // AddSQLString decides which row comes first.
                foreach (object[] objwrk in reader)
                {
                    Reader2Struct(objwrk, ref data);
                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return false;
            }
        }
        /// <summary>
        ///     登録
        /// </summary>
        /// <param name="data">
        ///     工事情報
        /// </param>
        /// <returns>
        ///     true(登録成功)/false(登録失敗)
        /// </returns>
        public bool InsertAction(List<SFPData> data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                bool bFirst = true;

                // INSERT文
                strSQL.Append("INSERT INTO SFPData");
                strSQL.Append(" (");

                // The column names come from the enum, while the values below are listed by hand.
                // The two lists must agree in order.
                foreach (TableColumn col in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst) { strSQL.Append(", "); }
                    strSQL.Append(col.ToString());
                    bFirst = false;
                }

                strSQL.Append(") VALUES");

                // INSERT文 VALUES値
                bool bFirstRow = true;
                // Each row becomes one parenthesised tuple, the first preceded by " (" and the
                // rest by ", (". The whole list goes out in one multi-row statement, and with an
                // empty list nothing follows VALUES.
                foreach (SFPData row in data)
                {
                    if (bFirstRow)
                    {
                        strSQL.Append(" (");
                    }
                    else
                    {
                        strSQL.Append(", (");
                    }
                    strSQL.AppendFormat("  {0}", row.ConstructionCode);            // 工事コード
                    strSQL.AppendFormat(", {0}", row.DataCount);                   // データカウント
                    // Dates go through STR_TO_DATE, so the text AppendFormat produces for each
                    // DateTime has to fit the '%Y/%m/%d %H:%i:%s' pattern.
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", row.RequestDate);    //依頼日
                    strSQL.AppendFormat(", {0}", row.PersonCode);                  // 依頼者コード
                    // StringValue is the only text column. It is escaped with
                    // MySqlHelper.EscapeString and wrapped in single quotes, and a null is stored
                    // as an empty string.
                    strSQL.AppendFormat(",'{0}'", MySqlHelper.EscapeString(row.StringValue ?? string.Empty));   // データ内容
                    strSQL.AppendFormat(", {0}", row.OrderNo);                     // 表示順
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", row.EntryDate);     // 登録日
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", row.UpdateDate);    // 更新日

                    strSQL.Append(")");

                    bFirstRow = false;
                }

                // One statement and one call carry every row, so a single false result covers the
                // whole list.
                if (!this.ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return false;
            }

            // メインスレッド処理ここまで
        }

        /// <summary>
        ///     登録
        /// </summary>
        /// <param name="data">
        ///     工事情報
        /// </param>
        /// <returns>
        ///     true(登録成功)/false(登録失敗)
        /// </returns>
        public bool InsertAction(SFPData work, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // INSERT文
                strSQL.Append("INSERT INTO SFPData");
                strSQL.Append(" (");

                bool bFirst = true;
                foreach (TableColumn col in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst) { strSQL.Append(", "); }
                    strSQL.Append(col.ToString());
                    bFirst = false;
                }

                strSQL.Append(") VALUES (");

                // INSERT文 VALUES値
                strSQL.AppendFormat("  {0}", work.ConstructionCode);           // 工事コード
                strSQL.AppendFormat(", {0}", work.DataCount);                  // データカウント
                strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.RequestDate);    // 依頼日
                strSQL.AppendFormat(", {0}", work.PersonCode);                 // 依頼者コード
                // This uses the same escaping and null handling as the list overload. A null
                // StringValue later reads back as empty text, not null.
                strSQL.AppendFormat(",'{0}'", MySqlHelper.EscapeString(work.StringValue ?? string.Empty));  // データ内容
                strSQL.AppendFormat(", {0}", work.OrderNo);                    // 表示順
                strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);    // 登録日
                strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);    // 更新日

                strSQL.Append(")");

                if (!this.ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return false;
            }

            // メインスレッド処理ここまで
        }

        /// <summary>
        ///     SFP更新
        /// </summary>
        /// <param name="AddSQLString">
        ///     WHERE文
        /// </param>
        /// <param name="data">
        ///     SFPデータ
        /// </param>
        /// <returns>
        ///     true(更新成功)/false(更新失敗)
        /// </returns>
        public bool UpdateAction(string AddSQLString, SFPData data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                strSQL.Append("UPDATE SFPData");
                strSQL.Append(" SET");
                // Every column except EntryDate is rewritten from data, including the key columns.
                // The WHERE text picks the target rows, and data supplies all of their new values.
                strSQL.AppendFormat("  ConstructionCode = {0}", data.ConstructionCode);     // 工事コード
                strSQL.AppendFormat(", DataCount = {0}", data.DataCount);                   // データカウント
                strSQL.AppendFormat(", RequestDate = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.RequestDate);    // 依頼日
                strSQL.AppendFormat(", PersonCode = {0}", data.PersonCode);                 // 依頼者コード
                strSQL.AppendFormat(", StringValue = '{0}'", MySqlHelper.EscapeString(data.StringValue ?? string.Empty));   // データ内容
                strSQL.AppendFormat(", OrderNo = {0}", data.OrderNo);                       // 表示順
                // UpdateDate is set from the server clock by NOW(), and data.UpdateDate is not
                // used.
                strSQL.Append(", UpdateDate = NOW()");                                      // 更新日

                // This text is appended verbatim and must start with a space. An empty string
                // rewrites every row in SFPData.
                strSQL.Append(AddSQLString);

                if (!this.ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return false;
            }

            // メインスレッド処理ここまで
        }

        /// <summary>
        ///     SFPデータを削除する
        /// </summary>
        /// <param name="AddSQLString">
        ///     WHERE文字列
        /// </param>
        /// <returns>
        ///     true(削除成功)/false(削除失敗)
        /// </returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // An empty AddSQLString deletes every row of SFPData. Text from
                // CreatePrimarykeyString limits the delete to one construction code, or to one row
                // of it.
                strSQL.AppendFormat("{0}{1}", "DELETE FROM SFPData", AddSQLString);

                if (!this.ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        ///     ReaderデータをStructへ置き換える
        /// </summary>
        /// <param name="objwrk">
        ///     Readerのレコードオブジェクト
        /// </param>
        /// <param name="wrk">
        ///     置換え先のStruct
        /// </param>
        public void Reader2Struct(object[] objwrk, ref SFPData wrk)
        {
            try
            {
                // Slots are read by TableColumn index. Numbers go through int.Parse and dates
                // through DateTime.Parse of the DATE_FORMAT text. StringValue is taken as its
                // ToString text, so a DBNull value becomes an empty string rather than failing.
                wrk.ConstructionCode = int.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());
                wrk.DataCount = int.Parse(objwrk[(int)TableColumn.DataCount].ToString());
                wrk.RequestDate = DateTime.Parse(objwrk[(int)TableColumn.RequestDate].ToString());
                wrk.PersonCode = int.Parse(objwrk[(int)TableColumn.PersonCode].ToString());
                wrk.StringValue = objwrk[(int)TableColumn.StringValue].ToString();
                wrk.OrderNo = int.Parse(objwrk[(int)TableColumn.OrderNo].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException ex)
            {
                // Errors are logged and not rethrown. Fields set before the failing one keep their
                // new values, and the later ones keep what wrk already held.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        ///     プライマリキー文字列を作成する
        /// </summary>
        /// <param name="ConstructionCode">
        ///     工事コード
        /// </param>
        /// <param name="DataCount">
        ///     依頼No
        /// </param>
        /// <returns>
        ///     追加WHERE文
        /// </returns>
        public string CreatePrimarykeyString(int ConstructionCode, int DataCount = 0)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // For example, (40, 3) yields " Where ConstructionCode = 40 And DataCount = 3",
                // while (40) or (40, 0) yields " Where ConstructionCode = 40", which covers every
                // DataCount under that construction code.
                strSQL.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);
                if (DataCount != 0)
                {
                    strSQL.AppendFormat(" And DataCount = {0}", DataCount);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
            }

            return strSQL.ToString();
        }

        /// <summary>
        ///     自動採番
        /// </summary>
        /// <param name="ConstrCode">
        ///     工事コード
        /// </param>
        /// <returns>
        ///     次No
        /// </returns>
        public int CreateNextDataCount(int ConstrCode)
        {
            // A separate instance runs the query, so this object's own connection is not used. The
            // finally block calls close() on it on every path, including the early returns.
            IOSFPData dao = new IOSFPData();

            try
            {
                StringBuilder strSQL = new StringBuilder();
                // MAX with no GROUP BY returns one row even when nothing matches, and IFNULL turns
                // that empty maximum into 0. The result is returned with no increment applied:
                // rows with DataCount 1, 2 and 5 give 5, and no rows give 0.
                strSQL.Append("Select IFNULL(MAX(DataCount), 0)");
                strSQL.Append(" FROM SFPData");
                strSQL.AppendFormat(" WHERE CONSTRUCTIONCODE = {0}", ConstrCode);

                ArrayList reader = new ArrayList();
                if (!dao.ExecuteReader(strSQL.ToString(), ref reader, true))
                {
                    // A read failure also returns 0, so it looks the same as a construction code
                    // with no rows.
                    return 0;
                }

                // The aggregate yields exactly one row with one column, so reader[0] slot 0 holds
                // the maximum.
                return CommonMotions.cnvInt(((object[])reader[0])[0]);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
            finally
            {
                dao.close();
                dao = null;
            }
        }

    }
}
