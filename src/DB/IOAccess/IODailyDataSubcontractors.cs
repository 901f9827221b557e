/*
 * Reads and writes rows of the DailyDataSubcontractors table by building SQL strings and running
 * them with the inherited ExecuteReader and ExecuteNonQuery. A condition string, usually from
 * CreatePrimarykeyString, is appended directly after the table name or SET list for selecting,
 * updating, deleting and finding the largest SeqNo. Query rows arrive as object arrays in
 * CreateSelectSQL's column order, and Reader2Struct copies them by position into
 * DailyDataSubcontractors objects. Public methods catch exceptions, log the message together with
 * the SQL text so far, and return false, or 0 for the max query, instead of throwing.
 */
using System;
using System.Reflection;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using log4net;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;
using ProcessManagement.DataModel;
using ProcessManagement.Common;


namespace ProcessManagement.DB.IOAccess
{
#region "DailyDataSubcontractorsのIO機能クラス定義"
    /// <summary>
    /// 機　能　　名：日報（協力業者）テーブルIO機能実装クラス
    /// 機能説明　　：
    /// 備　　　考　：
    /// </summary>
    public class IODailyDataSubcontractors : MySqlProcess
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IODailyDataSubcontractors() : base(DBCommon.Instance.DBConnectString)
        {

        }

        /// <summary>
        /// テーブルカラム定義
        /// </summary>
        public enum TableColumn
        {
            /// <summary>
            /// The member order here decides the INSERT column list. Both InsertAction overloads
            /// write values in this same order, so any change to the members requires the same
            /// change to their value lists.
            /// </summary>
            PersonCode,
            DailyDataDate,
            ConstructionCode,
            SeqNo,
            Attendee,
            ContentsText,
            EntryDate,
            UpdateDate
        }

        /// <summary>
        /// A single logger for the class, shared by all instances and named after the declaring
        /// type.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region "検索ＳＱＬ作成ロジック"
        /// <summary>
        /// 検索ＳＱＬ作成ロジック
        /// </summary>
        /// <returns>検索用ＳＱＬ</returns>
        private string CreateSelectSQL()
        {
            // Reader2Struct reads the selected columns by index 0 to 7, so their order here is
            // fixed. The date columns are formatted as year/month/day text so that DateTime.Parse
            // can read them back.
            StringBuilder SQLString = new StringBuilder();

            // 検索部
            SQLString.Append("SELECT" +
                "  PersonCode" +
                ", DATE_FORMAT(DailyDataDate, '%Y/%m/%d')" +
                ", ConstructionCode" +
                ", SeqNo" +
                ", Attendee" +
                ", ContentsText" +
                ", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')" +
                ", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')" +
                " FROM DailyDataSubcontractors"
                );

            // The text ends right after the table name. Any WHERE or ORDER BY comes from the
            // caller.
            return SQLString.ToString();
        }
        #endregion

        #region "検索処理"
        /// <summary>
        /// 検索処理（検索条件は引数によってことなる）
        /// </summary>
        /// <param name="AddSQLString">検索条件ＳＱＬ（プライマリーキーなど）</param>
        /// <param name="data">検索結果（構造体リスト）返却用の変数</param>
        /// <param name="bConnect">実行部でＤＢ接続するかどうか</param>
        /// <returns>true:正常終了 false:エラー終了</returns>
        public bool SelectAction(string AddSQLString, ref List<DailyDataSubcontractors> data, bool bConnect = true)
        {
            StringBuilder SQLString = new StringBuilder();
            // ExecuteReader fills this with one object array per result row.
            ArrayList RtnArray = new ArrayList();

            try
            {
                // SQL実行
                SQLString.Append(this.CreateSelectSQL());
                // The condition is attached with no separator, so it needs a leading space. An
                // empty string returns every row of the table.
                SQLString.Append(AddSQLString);

                // クエリーを実行して、ビューを取得
                if (!this.ExecuteReader(SQLString.ToString(), ref RtnArray, bConnect))
                {
                    // On a failed query the caller's list is left untouched and false is returned.
                    return false;
                }

                // 1行ごとに転送
                foreach (object[] objwrk in RtnArray)
                {
                    // A new object is made for each row and appended to the caller's list. The
                    // list is not emptied first, so repeated calls with the same list accumulate
                    // rows.
                    DailyDataSubcontractors work = new DailyDataSubcontractors();

                    // Strcutに転送。
                    this.Reader2Struct(objwrk, ref work);

                    // ジェネリックのリストに登録。
                    data.Add(work);
                }

                // A query with no matching rows still returns true, leaving the list as it was.
                return true;
            }
            catch (Exception Err)
            {
                // エラーログの出力
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2),
                    Err.Message,
                    SQLString.ToString()
                );

                return false;
            }
        }
        /// <summary>
        /// 検索処理（検索条件は引数によってことなる）
        /// </summary>
        /// <param name="AddSQLString">検索条件ＳＱＬ（プライマリーキーなど）</param>
        /// <param name="data">検索結果（構造体）返却用の変数</param>
        /// <param name="bConnect">実行部でＤＢ接続するかどうか</param>
        /// <returns>true:正常終了 false:エラー終了</returns>
        public bool SelectAction(string AddSQLString, ref DailyDataSubcontractors data, bool bConnect = true)
        {
            StringBuilder SQLString = new StringBuilder();
            ArrayList RtnArray = new ArrayList();

            try
            {
                // SQL実行
                SQLString.Append(this.CreateSelectSQL());
                SQLString.Append(AddSQLString);

                // クエリーを実行して、ビューを取得
                if (!this.ExecuteReader(SQLString.ToString(), ref RtnArray, bConnect))
                {
                    return false;
                }

                // 読み込み０件
                if (RtnArray.Count == 0)
                {
                    // No matching row returns false, the same value as a query failure, and data
                    // keeps its earlier contents.
                    return false;
                }

                // 1行ごとに転送
                foreach (object[] objwrk in RtnArray)
                {
                    // Strcutに転送。
                    this.Reader2Struct(objwrk, ref data);
                    // Only the first row is copied into data. Without an ORDER BY, the row used
                    // when several match depends on the order MySQL returns them.
                    break;
                }

                return true;
            }
            catch (Exception Err)
            {
                // エラーログの出力
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2),
                    Err.Message,
                    SQLString.ToString()
                );

                return false;
            }
        }
        #endregion

        #region "新規更新処理"
        /// <summary>
        /// 新規処理
        /// </summary>
        /// <param name="work">登録データ</param>
        /// <param name="bConnect">実行部でＤＢ接続するかどうか</param>
        /// <returns>true:正常終了 false:エラー終了</returns>
        public bool InsertAction(DailyDataSubcontractors work, bool bConnect = true)
        {
            StringBuilder SQLString = new StringBuilder();

            try
            {
                // IsFirst puts a comma before each column name except the first, giving e.g.
                // "PersonCode, DailyDataDate, ...".
                bool IsFirst = true;

                // INSERT SQLの作成
                SQLString.Append("INSERT INTO DailyDataSubcontractors");
                SQLString.Append(" (");

                // カラム定義はenumから取得
                foreach (object CulmnWrk in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!IsFirst)
                    {
                        SQLString.Append(", ");
                    }
                    // An enum member's ToString gives its name, and that name is used as the
                    // column name.
                    SQLString.Append(CulmnWrk.ToString());
                    IsFirst = false;
                }

                SQLString.Append(") VALUES (");

                // PersonCode, ConstructionCode and SeqNo are written unquoted as numbers.
                SQLString.AppendFormat("  {0}", work.PersonCode);
                // Only the date part is sent. STR_TO_DATE reads it with a year/month/day pattern,
                // so ToShortDateString's text has to come in that order.
                SQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.DailyDataDate.ToShortDateString());
                SQLString.AppendFormat(", {0}", work.ConstructionCode);
                SQLString.AppendFormat(", {0}", work.SeqNo);
                // Attendee and ContentsText are both escaped with MySqlHelper.EscapeString and
                // quoted. A null becomes an empty string, so the column stores '' rather than
                // NULL.
                SQLString.AppendFormat(",'{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(work.Attendee ?? string.Empty));
                SQLString.AppendFormat(",'{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(work.ContentsText ?? string.Empty));
                // Both timestamps are written as the caller set them. There is no NOW() here,
                // unlike in UpdateAction.
                SQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                SQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);

                SQLString.Append(")");

                // 実行
                if (!ExecuteNonQuery(SQLString.ToString(), bConnect))
                {
                    // A false from ExecuteNonQuery is returned as is. Only exceptions reach the
                    // logging below.
                    return false;
                }

                return true;
            }
            catch (Exception Err)
            {
                // エラーログの出力
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2),
                    Err.Message,
                    SQLString.ToString()
                );

                return false;
            }
        }

        /// <summary>
        /// 一括新規処理
        /// </summary>
        /// <param name="data">登録データ</param>
        /// <param name="bConnect">実行部でＤＢ接続するかどうか</param>
        /// <returns>true:正常終了 false:エラー終了</returns>
        public bool InsertAction(List<DailyDataSubcontractors> data, bool bConnect = true)
        {
            // Sends all list elements in one multi-row INSERT statement.
            StringBuilder SQLString = new StringBuilder();

            try
            {
                bool IsFirst = true;

                // INSERT SQLの作成
                SQLString.Append("INSERT INTO DailyDataSubcontractors");
                SQLString.Append(" (");

                // カラム定義はenumから取得
                foreach (object CulmnWrk in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!IsFirst)
                    {
                        SQLString.Append(", ");
                    }
                    SQLString.Append(CulmnWrk.ToString());
                    IsFirst = false;
                }

                // No tuple follows VALUES yet. Each element below adds its own parenthesised
                // group.
                SQLString.Append(") VALUES");

                bool LoopFirst = true;
                // データごとに登録する値を設定する
                foreach (DailyDataSubcontractors work in data)
                {
                    // The first group opens with " (" and each later one with ", (", giving
                    // "VALUES (...), (...)" for two elements. An empty list adds no group, so the
                    // statement sent ends at VALUES.
                    if (LoopFirst)
                    {
                        SQLString.Append(" (");
                    }
                    else
                    {
                        SQLString.Append(", (");
                    }

                    // The values are appended in the same order as in the single-row overload and
                    // in TableColumn.
                    SQLString.AppendFormat("  {0}", work.PersonCode);
                    SQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.DailyDataDate.ToShortDateString());
                    SQLString.AppendFormat(", {0}", work.ConstructionCode);
                    SQLString.AppendFormat(", {0}", work.SeqNo);
                    // Each text field is escaped and quoted, with null treated as an empty string.
                    SQLString.AppendFormat(",'{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(work.Attendee ?? string.Empty));
                    SQLString.AppendFormat(",'{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(work.ContentsText ?? string.Empty));
                    SQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    SQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);

                    SQLString.Append(")");

                    LoopFirst = false;
                }

                // 実行
                if (!ExecuteNonQuery(SQLString.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception Err)
            {
                // エラーログの出力
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2),
                    Err.Message,
                    SQLString.ToString()
                );

                return false;
            }
        }

        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="AddSQLString">更新条件ＳＱＬ</param>
        /// <param name="data">更新データ</param>
        /// <param name="bConnect">実行部でＤＢ接続するかどうか</param>
        /// <returns>true:正常終了 false:エラー終了</returns>
        public bool UpdateAction(string AddSQLString, DailyDataSubcontractors data, bool bConnect = true)
        {
            StringBuilder SQLString = new StringBuilder();

            try
            {
                // UPDATE SQLの作成
                SQLString.Append("UPDATE DailyDataSubcontractors");
                SQLString.Append(" SET");
                // All listed columns are overwritten, including the four columns
                // CreatePrimarykeyString filters on, so an update can change a row's key values.
                // EntryDate is left as it is.
                SQLString.AppendFormat(" PersonCode = {0}", data.PersonCode);
                SQLString.AppendFormat(",DailyDataDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.DailyDataDate.ToShortDateString());
                SQLString.AppendFormat(",ConstructionCode = {0}", data.ConstructionCode);
                // The trailing space inside this fragment has no effect on the SQL.
                SQLString.AppendFormat(",SeqNo =  {0} ", data.SeqNo);
                SQLString.AppendFormat(",Attendee = '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(data.Attendee ?? string.Empty));
                SQLString.AppendFormat(",ContentsText = '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(data.ContentsText ?? string.Empty));
                // UpdateDate is set by the server through NOW(), so data.UpdateDate is not used.
                SQLString.Append(", UpdateDate = NOW()");
                // The condition follows the SET list directly and needs a leading space. An empty
                // string updates every row in the table.
                SQLString.Append(AddSQLString);

                // 実行
                if (!ExecuteNonQuery(SQLString.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception Err)
            {
                // エラーログの出力
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2),
                    Err.Message,
                    SQLString.ToString()
                );

                return false;
            }
        }
        #endregion


        #region "削除処理"
        /// <summary>
        /// 削除処理
        /// </summary>
        /// <param name="AddSQLString">削除条件ＳＱＬ</param>
        /// <param name="bConnect">実行部でＤＢ接続するかどうか</param>
        /// <returns>true:正常終了 false:エラー終了</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder SQLString = new StringBuilder();

            try
            {
                // DELETE SQLの作成
                SQLString.AppendFormat("{0}{1}", "DELETE FROM DailyDataSubcontractors", AddSQLString);

                // 実行
                if (!ExecuteNonQuery(SQLString.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception Err)
            {
                // エラーログの出力
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2),
                    Err.Message,
                    SQLString.ToString()
                );

                return false;
            }
        }
        #endregion


        #region "内部メソッド"
        /// <summary>
        /// 検索結果の行データを構造体に転送する処理
        /// </summary>
        /// <param name="objwrk">データテーブル</param>
        /// <param name="wrk">検索結果（構造体）返却用の変数</param>
        public void Reader2Struct(object[] objwrk, ref DailyDataSubcontractors wrk)
        {
            // Indices 0 to 7 follow CreateSelectSQL: PersonCode, DailyDataDate, ConstructionCode,
            // SeqNo, Attendee, ContentsText, EntryDate, UpdateDate.
            try
            {
                // Structに転送
                wrk.PersonCode = int.Parse(objwrk[0].ToString());
                // Reads the year/month/day text that DATE_FORMAT produced.
                wrk.DailyDataDate = DateTime.Parse(objwrk[1].ToString());
                wrk.ConstructionCode = int.Parse(objwrk[2].ToString());
                wrk.SeqNo = int.Parse(objwrk[3].ToString());
                // Attendee is taken as plain text, like ContentsText, with no parsing.
                wrk.Attendee = objwrk[4].ToString();
                wrk.ContentsText = objwrk[5].ToString();
                wrk.EntryDate = DateTime.Parse(objwrk[6].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[7].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException objErr)
            {
                // Errors are logged and not rethrown. Fields set before the failure keep their new
                // values, the others keep their old ones, and SelectAction still adds or returns
                // the object as a success.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), objErr.Message);
            }
            catch (Exception Err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), Err.Message);
            }
        }


        /// <summary>
        /// プライマリキーで検索する際に条件を生成する処理
        /// </summary>
        /// <param name="PersonCode">要員コード</param>
        /// <param name="DailyDataDetailDate">日報日付</param>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="SeqNo">連番</param>
        /// <returns>WHEREからはじめるＳＱＬ文字列</returns>
        public string CreatePrimarykeyString(int PersonCode, DateTime DailyDataDetailDate, int ConstructionCode, int SeqNo)
        {
            // PersonCode is always part of the WHERE clause, even when it is 0. The other three
            // arguments add a clause only when they are set.
            StringBuilder SQLString = new StringBuilder();

            try
            {
                // 画面から要員コードを渡す。
                SQLString.AppendFormat(" WHERE PersonCode = {0}", PersonCode);
                // 画面から日報日付を渡す
                if (DailyDataDetailDate != DateTime.MinValue)
                {
                    // DateTime.MinValue stands for any date and leaves this clause out.
                    SQLString.AppendFormat(" AND DailyDataDate = STR_TO_DATE('{0}','%Y/%m/%d')",
                        DailyDataDetailDate.ToShortDateString()
                    );
                }
                // 画面から工事コードを渡す
                if (ConstructionCode != 0)
                {
                    // A value of 0 stands for any construction code.
                    SQLString.AppendFormat(" AND ConstructionCode = {0}", ConstructionCode);
                }
                // 画面から情報シリアルを渡す
                if (SeqNo != 0)
                {
                    // A value of 0 stands for any SeqNo. For example, (7, MinValue, 40, 0) gives "
                    // WHERE PersonCode = 7 AND ConstructionCode = 40".
                    SQLString.AppendFormat(" AND SeqNo = {0}", SeqNo);
                }

                // The leading space allows the result to be appended straight after a table name.
                return SQLString.ToString();
            }
            catch (Exception Err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2),
                    Err.Message,
                    SQLString.ToString()
                );
                // On an exception an empty string is returned, and used as a condition it matches
                // every row.
                return String.Empty;
            }
        }

        /// <summary>
        /// 現場で最大連番を取るためのロジック
        /// </summary>
        /// <param name="AddSQLString">WHERE文</param>
        /// <param name="bConnect">DB接続時使用するかどうか</param>
        /// <returns>最大連番</returns>
        public int SelectMaxAddDataCount(string AddSQLString, bool bConnect = true)
        {
            // Returns the largest SeqNo among rows matching the condition. For example, matching
            // SeqNo values 3 and 8 give 8.
            StringBuilder SQLString = new StringBuilder();
            ArrayList arrRet = new ArrayList();

            // 戻り値用
            int iRet = 0;

            try
            {
                // SQL実行
                SQLString.AppendFormat("SELECT IFNULL(MAX(SeqNo), 0) FROM DailyDataSubcontractors{0}", AddSQLString);

                // クエリーを実行して、ビューを取得
                if (!this.ExecuteReader(SQLString.ToString(), ref arrRet, bConnect))
                {
                    return iRet;
                }

                // The aggregate returns a single row, and iRet ends up holding the last row's
                // value.
                foreach (object[] objwrk in arrRet)
                {
                    // Text equal to "null" is also treated as 0, as a second guard besides IFNULL.
                    if (objwrk[0].ToString().Equals("null"))
                    {
                        iRet = 0;
                    }
                    else
                    {
                        // If int.Parse fails on text that is not a number, the catch block logs
                        // the error and iRet keeps 0.
                        iRet = int.Parse(objwrk[0].ToString());
                    }
                }
            }
            catch (Exception Err)
            {
                // エラーログの出力
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2),
                    Err.Message,
                    SQLString.ToString()
                );
            }

            return iRet;
        }

        #endregion
    }
    #endregion
}
