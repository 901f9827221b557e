/*
 * Reads and writes rows of the DailyDataField table by building SQL text and running it through
 * the inherited ExecuteReader and ExecuteNonQuery. The select, update, delete and max-SeqNo
 * methods take a condition string, usually from CreatePrimarykeyString, and append it directly
 * after the table name or SET list. Query rows come back as object arrays whose positions follow
 * CreateSelectSQL's column order, and Reader2Struct copies them by index into DailyDataField
 * objects. Each public method catches exceptions, logs the message together with the SQL built so
 * far, and reports failure as false, or as 0 for the max query, instead of throwing.
 */
using System;
using System.Reflection;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using log4net;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.Common;


namespace ProcessManagement.DB.IOAccess
{
#region "DailyDataFieldのIO機能クラス定義"
    /// <summary>
    /// 機　能　　名：日報（現場巡回）テーブルIO機能実装クラス
    /// 機能説明　　：
    /// 備　　　考　：
    /// </summary>
    public class IODailyDataField : MySqlProcess
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IODailyDataField() : base(DBCommon.Instance.DBConnectString)
        {

        }

        /// <summary>
        /// テーブルカラム定義
        /// </summary>
        public enum TableColumn
        {
            /// <summary>
            /// The declaration order of these names is the INSERT column order. Both InsertAction
            /// overloads append their values in this same fixed order, so adding, removing or
            /// reordering a member without changing those value lists shifts values into the wrong
            /// columns.
            /// </summary>
            PersonCode,
            DailyDataDate,
            ConstructionCode,
            SeqNo,
            PatrolTime,
            ContentsText,
            EntryDate,
            UpdateDate
        }

        /// <summary>
        /// A single logger shared by all instances and named after the declaring type, so every
        /// error from this class is recorded under that type's name.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region "検索ＳＱＬ作成ロジック"
        /// <summary>
        /// 検索ＳＱＬ作成ロジック
        /// </summary>
        /// <returns>検索用ＳＱＬ</returns>
        private string CreateSelectSQL()
        {
            // The eight columns are read back by index 0 to 7 in Reader2Struct, so their order
            // here must match it. DATE_FORMAT turns the date and datetime columns into
            // year/month/day text, which DateTime.Parse reads back there.
            StringBuilder SQLString = new StringBuilder();

            // 検索部
            SQLString.Append("SELECT" +
                "  PersonCode" +
                ", DATE_FORMAT(DailyDataDate, '%Y/%m/%d')" +
                ", ConstructionCode" +
                ", SeqNo" +
                ", DATE_FORMAT(PatrolTime, '%Y/%m/%d %H:%i:%s')" +
                ", ContentsText" +
                ", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')" +
                ", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')" +
                " FROM DailyDataField"
                );

            // No WHERE or ORDER BY is added here. The text ends right after the table name and
            // callers append their own condition.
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
        public bool SelectAction(string AddSQLString, ref List<DailyDataField> data, bool bConnect = true)
        {
            StringBuilder SQLString = new StringBuilder();
            // ExecuteReader fills this with one object array per result row.
            ArrayList RtnArray = new ArrayList();

            try
            {
                // SQL実行
                SQLString.Append(this.CreateSelectSQL());
                // The condition is appended with no separator, so it must begin with a space, as
                // the strings from CreatePrimarykeyString do. An empty string selects the whole
                // table.
                SQLString.Append(AddSQLString);

                // クエリーを実行して、ビューを取得
                if (!this.ExecuteReader(SQLString.ToString(), ref RtnArray, bConnect))
                {
                    // On a failed query the list is left as it was and false is returned.
                    return false;
                }

                // 1行ごとに転送
                foreach (object[] objwrk in RtnArray)
                {
                    // A new object is made for each row and appended to the caller's list. The
                    // list is not cleared first, so calling twice with the same list accumulates
                    // rows from both calls.
                    DailyDataField work = new DailyDataField();

                    // Strcutに転送。
                    this.Reader2Struct(objwrk, ref work);

                    // ジェネリックのリストに登録。
                    data.Add(work);
                }

                // A query that matches no rows still returns true and leaves the list unchanged.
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
        public bool SelectAction(string AddSQLString, ref DailyDataField data, bool bConnect = true)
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
                    // No matching row returns false, which is the same value as a failed query,
                    // and data keeps its previous contents. The return value alone therefore does
                    // not tell "not found" apart from an error.
                    return false;
                }

                // 1行ごとに転送
                foreach (object[] objwrk in RtnArray)
                {
                    // Strcutに転送。
                    this.Reader2Struct(objwrk, ref data);
                    // Only the first row is copied. The query has no ORDER BY, so if the condition
                    // matches several rows, which one is used depends on the order MySQL returns
                    // them.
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
        public bool InsertAction(DailyDataField work, bool bConnect = true)
        {
            StringBuilder SQLString = new StringBuilder();

            try
            {
                // IsFirst makes the loop put a comma before every column name except the first,
                // e.g. "PersonCode, DailyDataDate, ConstructionCode, ...".
                bool IsFirst = true;

                // INSERT SQLの作成
                SQLString.Append("INSERT INTO DailyDataField");
                SQLString.Append(" (");

                // カラム定義はenumから取得
                foreach (object CulmnWrk in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!IsFirst)
                    {
                        SQLString.Append(", ");
                    }
                    // ToString on an enum value gives the member name, and that name is used as
                    // the column name.
                    SQLString.Append(CulmnWrk.ToString());
                    IsFirst = false;
                }

                SQLString.Append(") VALUES (");

                // The numeric fields are written unquoted in their default string form.
                SQLString.AppendFormat("  {0}", work.PersonCode);
                // Only the date part of DailyDataDate is sent. STR_TO_DATE parses it with a
                // year/month/day pattern, so the text from ToShortDateString has to come in that
                // order.
                SQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.DailyDataDate.ToShortDateString());
                SQLString.AppendFormat(", {0}", work.ConstructionCode);
                SQLString.AppendFormat(", {0}", work.SeqNo);
                // PatrolTime keeps both date and time and is parsed with the full datetime
                // pattern.
                SQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.PatrolTime.ToString());
                // ContentsText is escaped with MySqlHelper.EscapeString and placed inside quotes.
                // A null becomes an empty string, so the column receives '' rather than NULL.
                SQLString.AppendFormat(",'{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(work.ContentsText ?? string.Empty));
                // EntryDate and UpdateDate are written as the caller set them. Unlike
                // UpdateAction, this insert does not use NOW(), so the caller supplies both
                // timestamps.
                SQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                SQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);

                SQLString.Append(")");

                // 実行
                if (!ExecuteNonQuery(SQLString.ToString(), bConnect))
                {
                    // A false from ExecuteNonQuery is passed straight back. Only exceptions reach
                    // the logging in the catch block below.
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
        public bool InsertAction(List<DailyDataField> data, bool bConnect = true)
        {
            // Builds one multi-row INSERT, so every element of the list is sent in a single
            // statement.
            StringBuilder SQLString = new StringBuilder();

            try
            {
                bool IsFirst = true;

                // INSERT SQLの作成
                SQLString.Append("INSERT INTO DailyDataField");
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

                // VALUES is written without a tuple. Each list element then appends its own
                // parenthesised group.
                SQLString.Append(") VALUES");

                bool LoopFirst = true;
                // データごとに登録する値を設定する
                foreach (DailyDataField work in data)
                {
                    // The first group opens with " (" and later ones with ", (", giving "VALUES
                    // (...), (...), (...)" for three elements. With an empty list the loop adds
                    // nothing, so the statement sent ends at VALUES.
                    if (LoopFirst)
                    {
                        SQLString.Append(" (");
                    }
                    else
                    {
                        SQLString.Append(", (");
                    }

                    // The value order is the same as in the single-row overload and in
                    // TableColumn.
                    SQLString.AppendFormat("  {0}", work.PersonCode);
                    SQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.DailyDataDate.ToShortDateString());
                    SQLString.AppendFormat(", {0}", work.ConstructionCode);
                    SQLString.AppendFormat(", {0}", work.SeqNo);
                    SQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.PatrolTime.ToString());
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
        public bool UpdateAction(string AddSQLString, DailyDataField data, bool bConnect = true)
        {
            StringBuilder SQLString = new StringBuilder();

            try
            {
                // UPDATE SQLの作成
                SQLString.Append("UPDATE DailyDataField");
                SQLString.Append(" SET");
                // Every listed column is overwritten, including the four columns
                // CreatePrimarykeyString filters on, so an update can move a row to new key
                // values. EntryDate is never changed.
                SQLString.AppendFormat(" PersonCode = {0}", data.PersonCode);
                SQLString.AppendFormat(",DailyDataDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.DailyDataDate.ToShortDateString());
                SQLString.AppendFormat(",ConstructionCode = {0}", data.ConstructionCode);
                // The trailing space inside this fragment does not affect the SQL.
                SQLString.AppendFormat(",SeqNo =  {0} ", data.SeqNo);
                SQLString.AppendFormat(",PatrolTime = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.PatrolTime.ToString());
                SQLString.AppendFormat(",ContentsText = '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(data.ContentsText ?? string.Empty));
                // UpdateDate comes from the server clock through NOW(), so data.UpdateDate is not
                // used here.
                SQLString.Append(", UpdateDate = NOW()");
                // The condition follows the SET list directly, so it must start with a space. An
                // empty condition applies the update to every row of the table.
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
                SQLString.AppendFormat("{0}{1}", "DELETE FROM DailyDataField", AddSQLString);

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
        public void Reader2Struct(object[] objwrk, ref DailyDataField wrk)
        {
            // Indices 0 to 7 follow the column order of CreateSelectSQL: PersonCode,
            // DailyDataDate, ConstructionCode, SeqNo, PatrolTime, ContentsText, EntryDate,
            // UpdateDate.
            try
            {
                // Structに転送
                wrk.PersonCode = int.Parse(objwrk[0].ToString());
                // Parses the year/month/day text that DATE_FORMAT produced in the SELECT.
                wrk.DailyDataDate = DateTime.Parse(objwrk[1].ToString());
                wrk.ConstructionCode = int.Parse(objwrk[2].ToString());
                wrk.SeqNo = int.Parse(objwrk[3].ToString());
                // The datetime columns carry hours, minutes and seconds, so they keep their time
                // of day when parsed.
                wrk.PatrolTime = DateTime.Parse(objwrk[4].ToString());
                wrk.ContentsText = objwrk[5].ToString();
                wrk.EntryDate = DateTime.Parse(objwrk[6].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[7].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException objErr)
            {
                // Exceptions are logged here and not rethrown. Fields assigned before the failing
                // one keep their new values and the rest keep what wrk held, and the calling
                // SelectAction still uses the object and returns true.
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
            // Builds a WHERE clause in which PersonCode is always included, even when it is 0. The
            // other three arguments are optional filters.
            StringBuilder SQLString = new StringBuilder();

            try
            {
                // 画面から要員コードを渡す。
                SQLString.AppendFormat(" WHERE PersonCode = {0}", PersonCode);
                // 画面から日報日付を渡す
                if (DailyDataDetailDate != DateTime.MinValue)
                {
                    // DateTime.MinValue means any date, so this clause is left out.
                    SQLString.AppendFormat(" AND DailyDataDate = STR_TO_DATE('{0}','%Y/%m/%d')",
                        DailyDataDetailDate.ToShortDateString()
                    );
                }
                // 画面から工事コードを渡す
                if (ConstructionCode != 0)
                {
                    // A value of 0 means any construction code.
                    SQLString.AppendFormat(" AND ConstructionCode = {0}", ConstructionCode);
                }
                // 画面から情報シリアルを渡す
                if (SeqNo != 0)
                {
                    // A value of 0 means any SeqNo. For example, (12, MinValue, 0, 3) yields "
                    // WHERE PersonCode = 12 AND SeqNo = 3".
                    SQLString.AppendFormat(" AND SeqNo = {0}", SeqNo);
                }

                // The leading space lets callers append the result directly after a table name or
                // SET list.
                return SQLString.ToString();
            }
            catch (Exception Err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2),
                    Err.Message,
                    SQLString.ToString()
                );
                // If an exception occurs the method returns an empty string, and passing that to
                // the select, update or delete methods applies no filter at all.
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
            // Returns the largest SeqNo among the rows that match the condition. For example,
            // matching SeqNo values 1, 2 and 5 give 5.
            StringBuilder SQLString = new StringBuilder();
            ArrayList arrRet = new ArrayList();

            // 戻り値用
            int iRet = 0;

            try
            {
                // SQL実行
                SQLString.AppendFormat("SELECT IFNULL(MAX(SeqNo), 0) FROM DailyDataField{0}", AddSQLString);

                // クエリーを実行して、ビューを取得
                if (!this.ExecuteReader(SQLString.ToString(), ref arrRet, bConnect))
                {
                    return iRet;
                }

                // The aggregate query returns one row, and the loop keeps the value from the last
                // row it reads.
                foreach (object[] objwrk in arrRet)
                {
                    // Text equal to "null" is also mapped to 0, in addition to the IFNULL in the
                    // query.
                    if (objwrk[0].ToString().Equals("null"))
                    {
                        iRet = 0;
                    }
                    else
                    {
                        // If int.Parse throws on text that is not a number, the catch block logs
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
