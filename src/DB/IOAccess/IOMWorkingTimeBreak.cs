/*
 * Reads and writes rows of the MySQL WorkingTimeBreak table, where each row is one numbered break
 * under a working code. SQL text is assembled here and run through the ExecuteReader and
 * ExecuteNonQuery calls inherited from MySqlProcess. The TableColumn enum fixes the column order
 * for SELECT and INSERT, and Reader2Struct mirrors that order by position. Caller clauses are
 * appended as raw text, and CreatePrimarykeyString builds them from a working code and an optional
 * break number. Exceptions are logged and turned into false, empty text or -1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 休憩モデルテーブル管理クラス
    /// </summary>
    public class IOMWorkingTimeBreak : MySqlProcess
    {
        /// <summary>
        /// 休憩モデルテーブルのカラム項目
        /// </summary>
        public enum TableColumn
        {
            /// <summary>
            /// Declaration order fixes the SELECT and INSERT column order, the Reader2Struct
            /// indexes 0 to 5 and the FeildNo values UpdateFeild accepts. CreatePrimarykeyString
            /// filters on WorkingCode and BreakNo together.
            /// </summary>
            WorkingCode,            // 勤務体系コード
            BreakNo,                // 休憩№
            StartTime,              // 開始時刻
            CompTime,               // 終了時刻
            EntryDate,              // 登録日時
            UpdateDate              // 更新日時
        }

        // 共通エラー出力ロガー
        private static readonly log4net.ILog logger
            = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // コンストラクタ
        public IOMWorkingTimeBreak() : base(Core.DBCommon.Instance.DBConnectString) { }

        /// <summary>
        /// SQLのそれぞれの句を組み込む
        /// </summary>
        /// <returns>作成したSQL文</returns>
        private string CreateSelectSQL()
        {
            StringBuilder SQL = new StringBuilder();

            try
            {
                // Selectの作成
                SQL.Append("SELECT ");

                bool bFirstRow = true;
                string strMember = string.Empty;
                // Columns come out in enum order, as "SELECT  WorkingCode, BreakNo,
                // DATE_FORMAT(StartTime, '%Y/%m/%d %H:%i:%s'), ..."; " FROM WorkingTimeBreak" is
                // appended with nothing after it, so clauses must start with a space.
                foreach (TableColumn clm in Enum.GetValues(typeof(TableColumn)))
                {
                    strMember = clm.ToString();

                    if (!bFirstRow)
                    {
                        SQL.Append(",");
                    }
                    // All four time columns are returned as yyyy/MM/dd HH:mm:ss text, which
                    // DateTime.Parse in Reader2Struct reads; only WorkingCode and BreakNo reach
                    // the plain branch.
                    if (strMember.Equals("EntryDate") || strMember.Equals("UpdateDate"))
                    {
                        // 開始終了日時の場合は秒まで表示
                        SQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", strMember);
                    }
                    else if (strMember.Equals("StartTime") || strMember.Equals("CompTime"))
                    {
                        // 開始終了時刻は時分秒まで表示
                        SQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", strMember);
                    }
                    else
                    {
                        SQL.AppendFormat(" {0}", strMember);
                    }

                    bFirstRow = false;
                }

                // Fromの作成
                SQL.Append(" FROM WorkingTimeBreak");

                return SQL.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, SQL.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Select文を作成
        /// 検索結果取得
        /// </summary>
        /// <param name="AddSQLString">Where文以降の追加 Group by以降の追加 等</param>
        /// <param name="data">戻り値</param>
        /// <param name="bConnect">True:DBをConnect/Close False:DBをConnectしたままにする</param>
        /// <returns>True:成功 False:失敗</returns>
        public bool SelectAction(string AddSQLString, ref List<WorkingTimeBreak> data, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            ArrayList wrk = new ArrayList();

            try
            {
                SQL.Append(CreateSelectSQL());
                SQL.Append(AddSQLString);
                if (ExecuteReader(SQL.ToString(), ref wrk, bConnect) == false)
                {
                    return false;
                }
                // Each row is converted into a new record and appended to the caller's list, which
                // is not cleared; an empty result still returns true. No ORDER BY is added, so
                // break order must come from the caller's clause.
                foreach (object[] outdata in wrk)
                {
                    WorkingTimeBreak Record = new WorkingTimeBreak();
                    this.Reader2Struct(outdata, ref Record);
                    data.Add(Record);
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, SQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// Select文を作成
        /// 検索結果取得
        /// </summary>
        /// <param name="AddSQLString">Where文以降の追加 Group by以降の追加 等</param>
        /// <param name="data">戻り値</param>
        /// <param name="bConnect">True:DBをConnect/Close False:DBをConnectしたままにする</param>
        /// <returns>True:成功 False:失敗</returns>
        public bool SelectAction(string AddSQLString, ref WorkingTimeBreak data, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            ArrayList wrk = new ArrayList();

            try
            {
                SQL.Append(CreateSelectSQL());
                SQL.Append(AddSQLString);
                if (ExecuteReader(SQL.ToString(), ref wrk, bConnect) == false)
                {
                    return false;
                }
                // No matching rows returns false and leaves data unchanged; when several rows
                // match, only the first is read.
                if (wrk.Count == 0)
                {
                    return false;
                }
                foreach (object[] outdata in wrk)
                {
                    this.Reader2Struct(outdata, ref data);
                    break;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, SQL.ToString());
                return false;
            }
        }
        /// <summary>
        /// Inserts one break row with all six columns, taking EntryDate and UpdateDate from data;
        /// the hand-written value order must match the enum-driven column list.
        /// </summary>
        public bool InsertAction(WorkingTimeBreak data, bool bConnect=true)
        {
            StringBuilder SQL = new StringBuilder();

            try
            {
                SQL.Append("INSERT INTO WorkingTimeBreak");
                SQL.Append("(");
                bool bFirstRow = true;
                foreach (TableColumn clm in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirstRow)
                    {
                        SQL.Append(", ");
                    }
                    SQL.Append(clm.ToString());

                    bFirstRow = false;
                }
                SQL.Append(") VALUES (");
                SQL.AppendFormat("  {0}", data.WorkingCode);
                SQL.AppendFormat(", {0}", data.BreakNo);
                // Times are inserted through their default ToString text, which STR_TO_DATE must
                // be able to read with the pattern given here.
                SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.StartTime);
                SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.CompTime);
                SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                SQL.Append(")");

                if (ExecuteNonQuery(SQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, SQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 一括書き込み
        /// </summary>
        /// <param name="data">List型 データ</param>
        /// <param name="bConnect">True:DBをConnect/Close False:DBをConnectしたままにする</param>
        /// <returns>True:成功 False:失敗</returns>
        public bool InsertAction(List<WorkingTimeBreak> data, bool bConnect = true)
        {
            var SQL = new StringBuilder();

            try
            {
                bool bFirstRow = true;

                // Tabelクラスからカラム項目を取得します
                SQL.Append("INSERT INTO WorkingTimeBreak");
                SQL.Append(" (");
                foreach (TableColumn clm in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirstRow)
                    {
                        SQL.Append(", ");
                    }
                    SQL.Append(clm.ToString());

                    bFirstRow = false;
                }
                SQL.Append(") VALUES");

                bool bFirstLine = true;
                // All breaks in the list go into one statement run by a single ExecuteNonQuery
                // call; two breaks under code 1 give "VALUES (  1, 1, …), (  1, 2, …)".
                foreach (WorkingTimeBreak clmdata in data)
                {
                    if (bFirstLine)
                    {
                        SQL.Append(" (");
                    }
                    else
                    {
                        SQL.Append(", (");
                    }

                    SQL.AppendFormat("  {0}", clmdata.WorkingCode);
                    SQL.AppendFormat(", {0}", clmdata.BreakNo);
                    SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", clmdata.StartTime);
                    SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", clmdata.CompTime);
                    SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", clmdata.EntryDate);
                    SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", clmdata.UpdateDate);
                    SQL.Append(")");

                    bFirstLine = false;
                }

                if (ExecuteNonQuery(SQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, SQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 休憩モデルテーブルの全てを更新するメソッド
        /// </summary>
        /// <param name="AddSQLString">Where</param>
        /// <param name="data">データ</param>
        /// <param name="bConnect">True:DBをConnect/Close False:DBをConnectしたままにする</param>
        /// <returns>True:成功 False:失敗</returns>
        public bool UpdateAction(string AddSQLString, WorkingTimeBreak data, bool bConnect=true)
        {
            // Sets WorkingCode, BreakNo, StartTime and CompTime from data and UpdateDate to NOW(),
            // leaving EntryDate untouched. The clause decides the target:
            // CreatePrimarykeyString(2, 3) targets break 3 of code 2, while
            // CreatePrimarykeyString(2) writes the same values into every break of code 2.
            var SQL = new StringBuilder();

            try
            {
                // Updateの作成
                SQL.Append("UPDATE WorkingTimeBreak");

                // Setの作成
                SQL.Append(" SET");
                SQL.AppendFormat(" WorkingCode = {0}", data.WorkingCode);
                SQL.AppendFormat(", BreakNo = {0}", data.BreakNo);
                SQL.AppendFormat(", StartTime = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.StartTime);
                SQL.AppendFormat(", CompTime = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.CompTime);
                SQL.Append(", UpdateDate = NOW()");

                // Whereの作成
                SQL.Append(AddSQLString);

                if (ExecuteNonQuery(SQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, SQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 休憩モデルテーブルを削除するメソッド
        /// </summary>
        /// <param name="AddSQLString">Where文</param>
        /// <param name="bConnect">True:DBをConnect/Close False:DBをConnectしたままにする</param>
        /// <returns>True:成功 False:失敗</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect=true)
        {
            StringBuilder SQL = new StringBuilder();

            try
            {
                // An empty clause deletes every break in the table; CreatePrimarykeyString(2)
                // removes all breaks of code 2, and (2, 3) removes only break 3.
                SQL.AppendFormat("{0}{1}", "DELETE FROM WorkingTimeBreak", AddSQLString);

                if (ExecuteNonQuery(SQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, SQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// Object配列を休憩モデルテーブル構造体に変換を行うメソッド
        /// </summary>
        /// <param name="objwrk">Object配列</param>
        /// <param name="wrk">変換構造体</param>
        public void Reader2Struct(object[] objwrk, ref WorkingTimeBreak wrk)
        {
            try
            {
                // Indexes 0 to 5 follow TableColumn; the four time values are DATE_FORMAT text
                // that DateTime.Parse reads.
                wrk.WorkingCode         = int.Parse(objwrk[0].ToString());
                wrk.BreakNo             = int.Parse(objwrk[1].ToString());
                wrk.StartTime           = DateTime.Parse(objwrk[2].ToString());
                wrk.CompTime            = DateTime.Parse(objwrk[3].ToString());
                wrk.EntryDate           = DateTime.Parse(objwrk[4].ToString());
                wrk.UpdateDate          = DateTime.Parse(objwrk[5].ToString());
            }
            catch(global::MySql.Data.MySqlClient.MySqlException db)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), db.Message);
            }
            catch (Exception ex)
            {
                // On a conversion failure the error is logged and the method returns normally, so
                // fields after the failing index keep their previous values and SelectAction still
                // returns or adds the record.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        
        /// <summary>
        /// 全休憩モデルテーブルの対象カラム項目を更新するメソッド
        /// </summary>
        /// <param name="WorkingCode">キー</param>
        /// <param name="FeildNo">更新対象のカラムNo（enum番号）</param>
        /// <param name="value">数値</param>
        /// <param name="bConnect">True:DBをConnect/Close False:DBをConnectしたままにする</param>
        /// <returns>True:成功 False:失敗</returns>
        public bool UpdateFeild(int WorkingCode, int FeildNo, object value, bool bConnect=true)
        {
            // Changes one column, chosen by FeildNo as a TableColumn value from 0 to 3, and stamps
            // UpdateDate. The WHERE clause is built with BreakNo 0, so only WorkingCode filters,
            // and every break under that code gets the same value; UpdateFeild(2, 2, t) sets
            // StartTime on all breaks of code 2.
            var SQL = new StringBuilder();

            try
            {
                // Updateの作成
                SQL.Append("UPDATE WorkingTimeBreak");

                // Setの作成
                SQL.Append(" SET");

                // 更新したいカラムごとにFeildNoで設定値を変える
                switch (FeildNo)
                {
                    case 0:
                        // value must be a boxed int; any other type makes the cast throw, which is
                        // logged and returned as false before any SQL runs.
                        SQL.AppendFormat(" WorkingCode = {0}", ((int)value).ToString());
                        break;
                    case 1:
                        // BreakNo is written from value.ToString() without a cast, so any value
                        // whose text is a number is accepted; a boxed long 4 writes "BreakNo = 4".
                        SQL.AppendFormat(" BreakNo = {0}", value.ToString());
                        break;
                    case 2:
                        // Invariant-culture formatting produces exactly the pattern STR_TO_DATE
                        // reads, whatever the machine's culture.
                        SQL.AppendFormat(" StartTime = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", ((DateTime)value).ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                        break;
                    case 3:
                        SQL.AppendFormat(" CompTime = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", ((DateTime)value).ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                        break;
                    default:
                        break;
                }

                // Updateのカラム指定
                SQL.Append(", UpdateDate = NOW()");

                // Whereの作成
                SQL.Append(CreatePrimarykeyString(WorkingCode, 0));

                if (ExecuteNonQuery(SQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, SQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 休憩モデルテーブルのMax件数を取得するメソッド
        /// </summary>
        /// <param name="AddSQLString">Where文以降の追加 Group by以降の追加 等</param>
        /// <param name="bConnect">True:DBをConnect/Close False:DBをConnectしたままにする</param>
        /// <returns>Max件数</returns>
        public int SelectMaxBreakCodeCount(string AddSQLString, bool bConnect=true)
        {
            StringBuilder SQL = new StringBuilder();
            ArrayList objRows = new ArrayList();

            // エラー時はマイナスを返す
            int iMaxCount = -1;

            try
            {
                // With the clause from CreatePrimarykeyString(2) and breaks 1 and 2 stored, the
                // result is 2; when code 2 has no breaks, IFNULL makes it 0. -1 is kept for
                // failures.
                SQL.Append("SELECT IFNULL(MAX(BreakNo), 0) FROM WorkingTimeBreak");
                SQL.Append(AddSQLString);

                if (ExecuteReader(SQL.ToString(), ref objRows, bConnect) == false)
                {
                    return iMaxCount;
                }

                // The aggregate normally returns one row; a GROUP BY in the clause returns
                // several, and the value from the last row wins.
                foreach (object[] objRow in objRows)
                {
                    if (objRow[0].ToString().Equals("null"))
                    {
                        iMaxCount = -1;
                    }
                    else
                    {
                        iMaxCount = int.Parse(objRow[0].ToString());
                    }
                }

                return iMaxCount;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, SQL.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Where文以降の作成
        /// </summary>
        /// <param name="WorkingCode">勤務体系コード</param>
        /// <param name="BreakNo">休憩№</param>
        /// <returns>作成したプライマリキー文</returns>
        public string CreatePrimarykeyString(int WorkingCode, int BreakNo = 0)
        {
            StringBuilder SQL = new StringBuilder();
            try
            {
                // Whereの作成
                SQL.AppendFormat(" Where WorkingCode = {0}", WorkingCode);

                // BreakNoが入ってたら追加
                if (BreakNo > 0)
                {
                    // Zero, the default, or any negative number omits the BreakNo test. So (2, 3)
                    // gives " Where WorkingCode = 2 And BreakNo = 3", and (2) gives " Where
                    // WorkingCode = 2", which matches every break of that code.
                    SQL.AppendFormat(" And BreakNo = {0}", BreakNo);
                }

                return SQL.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, SQL.ToString());
                return string.Empty;
            }
        }
    }
}
