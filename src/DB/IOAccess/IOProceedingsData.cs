/*
 * Reads and writes rows of the ProceedingsData MySQL table. It builds SQL text and hands it to
 * ExecuteReader and ExecuteNonQuery, inherited from MySqlProcess and bound to
 * DBCommon.Instance.DBConnectString. The TableColumn enum is the shared column map: its order
 * names the INSERT columns and gives the array index Reader2Struct reads, so it must match the
 * SELECT list in CreateSelectSQL. Callers get a WHERE clause from CreatePrimarykeyString and pass
 * it as AddSQLString to the select, update and delete methods, which append it unchanged. Each
 * public action catches exceptions, logs the message with the SQL text built so far, and returns
 * false instead of throwing.
 */
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 議事一括登録 テーブルアクセスクラス
    /// </summary>
    public class IOProceedingsData : MySqlProcess
    {
        // *************************************************************
        // メンバ定義
        // *************************************************************
        // ﾛｸﾞ出力
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // ﾃｰﾌﾞﾙ構造体
        public enum TableColumn
        {
            /// <summary>
            /// Order matters: ConstructionCode is 0 and UpdateDate is 8. These ordinals are both
            /// positions in the SELECT result and the INSERT column order, so adding or moving a
            /// member needs the same change in CreateSelectSQL, both InsertAction methods and
            /// Reader2Struct.
            /// </summary>
            ConstructionCode,               // 工事コード
            ProceedingsDataDate,            // 議事日
            StartMeetingTime,               // 開始時間
            EndMeetingTime,               // 終了時間
            CreatorCode,             // 作成者コード    
            PalceFlag,                      // 開催場所区分
            MeetingPalce,                   // 開催場所
            EntryDate,                      // 登録日付
            UpdateDate,                     // 更新日付
        };

        // *************************************************************
        // メソッド定義
        // *************************************************************
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOProceedingsData() : base(DBCommon.Instance.DBConnectString)
        {
        }

        #region プライベートメソッド
        /// <summary>
        /// SELECT定義
        /// </summary>
        private string CreateSelectSQL()
        {
            // The column list ends at the table name with no WHERE clause; callers append one.
            // Dates come back as formatted text, which is why Reader2Struct parses them with
            // DateTime.Parse.
            StringBuilder sb = new StringBuilder();
            // 選択
            sb.Append("SELECT");
            sb.Append("  ConstructionCode");
            // Day only, the time part is dropped; EntryDate and UpdateDate below keep time to the
            // second.
            sb.Append(", DATE_FORMAT(ProceedingsDataDate, '%Y/%m/%d')");
            sb.Append(", StartMeetingTime");
            sb.Append(", EndMeetingTime");
            sb.Append(", CreatorCode");
            sb.Append(", PalceFlag");
            sb.Append(", MeetingPalce");
            sb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // テーブル
            sb.Append(" FROM ProceedingsData");

            return sb.ToString();
        }

        /// <summary>
        /// 文字列値のエスケープ
        /// </summary>
        private static string EscapeValue(string value)
        {
            // A null stays null; the callers format it into '{0}', and String.Format writes null
            // as empty text, so a null string is stored as ''.
            if (value == null) return null;
            // Escapes characters such as quotes so the value can sit inside the single quotes the
            // callers put around it.
            return MySqlHelper.EscapeString(value);
        }
        #endregion

        #region アクションSQL処理

        /// <summary>
        /// 検索アクションSQL
        /// </summary>
        /// <param name="data">取得行リスト</param>
        /// <returns>true:取得,false=取得せず,エラーあり</returns>
        public bool SelectAction(string AddSQLString, ref List<ProceedingsData> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arrayLogData = new ArrayList();

            try
            {
                // SQL定義
                sbSQL.Append(CreateSelectSQL());
                // AddSQLString goes straight after "FROM ProceedingsData", so it must begin with a
                // space, as the text from CreatePrimarykeyString does.
                sbSQL.Append(AddSQLString);

                // ﾃﾞｰﾀ取得処理
                if (ExecuteReader(sbSQL.ToString(), ref arrayLogData, bConnect) == false)
                {
                    // A false from ExecuteReader is returned as is, and data gets no new items.
                    return false;
                }
                // データクラスにセット
                foreach (Object[] objwrk in arrayLogData)
                {
                    // Each row is an object array in SELECT column order; a new object is filled
                    // per row and added.
                    ProceedingsData wrk = new ProceedingsData();
                    Reader2Struct(objwrk, ref wrk);
                    // The list is not cleared first, so results are added after whatever the
                    // caller already put in it.
                    data.Add(wrk);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
            // True also when no row matched; an empty result shows only as no items added.
            return true;

        }

        /// <summary>
        /// 検索アクションSQL
        /// </summary>
        /// <param name="data">取得行リスト</param>
        /// <returns>true:取得,false=取得せず,エラーあり</returns>
        public bool SelectAction(string AddSQLString, ref ProceedingsData data, bool bConnect = true)
        {
            // Unlike the list overload, an empty result returns false and only the first row is
            // read, so the filter should single out one row, for example the full key from
            // CreatePrimarykeyString.
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arrayLogData = new ArrayList();

            try
            {
                // SQL定義
                sbSQL.Append(CreateSelectSQL());
                sbSQL.Append(AddSQLString);

                // ﾃﾞｰﾀ取得処理
                if (ExecuteReader(sbSQL.ToString(), ref arrayLogData, bConnect) == false)
                {
                    return false;
                }
                // 取得データがなければ終わり
                if (arrayLogData.Count == 0)
                {
                    // No matching row is reported as false, the same as a query error, and data is
                    // left as passed in.
                    return false;
                }
                // データクラスにセット
                foreach (Object[] objwrk in arrayLogData)
                {
                    // Only the first row is copied into the caller's object; the break skips any
                    // further rows.
                    Reader2Struct(objwrk, ref data);
                    break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
            return true;

        }


        /// <summary>
        /// 挿入アクションSQL
        /// </summary>
        /// <param name="work">データ</param>
        /// <returns>true:成功、false:エラー有</returns>
        public bool InsertAction(ProceedingsData work, bool bConnect = true)
        {
            // Writes one row with every column, EntryDate and UpdateDate included, both taken from
            // the object rather than the server clock.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // INSERT定義
                sbSQL.Append("INSERT INTO ProceedingsData");
                sbSQL.Append(" (");
                bool bFirst = true;
                // Column names come from TableColumn in declaration order, and the VALUES below
                // are written in that same order.
                foreach (TableColumn column in Enum.GetValues(typeof(TableColumn)))
                {
                    // The comma goes before each name but the first, so the list has no leading or
                    // trailing comma.
                    if (bFirst == false)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(column.ToString());
                    bFirst = false;
                }
                sbSQL.Append(") VALUES (");
                // Numbers go in without quotes; only MeetingPalce is quoted and escaped.
                sbSQL.AppendFormat("{0}", work.ConstructionCode);
                // STR_TO_DATE reads year/month/day with slashes, so the text from
                // ToShortDateString must come out in that order for the date to be read.
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ProceedingsDataDate.ToShortDateString());
                sbSQL.AppendFormat(", {0}", work.StartMeetingTime);
                sbSQL.AppendFormat(", {0}", work.EndMeetingTime);
                sbSQL.AppendFormat(", {0}", work.CreatorCode);
                sbSQL.AppendFormat(", {0}", work.PalceFlag);
                sbSQL.AppendFormat(",'{0}'", EscapeValue(work.MeetingPalce));
                // EntryDate is written with the default DateTime string and read back with the
                // year/month/day hour:minute:second pattern, so that default text must fit the
                // pattern.
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sbSQL.Append(")");

                // ﾃﾞｰﾀ取得処理
                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
            return true;

        }

        /// <summary>
        /// 挿入アクションSQL
        /// </summary>
        /// <param name="data">データ</param>
        /// <returns>true:成功、false:エラー有</returns>
        public bool InsertAction(List<ProceedingsData> data, bool bConnect = true)
        {
            // Sends every item in one multi-row INSERT, so the whole list costs one
            // ExecuteNonQuery call and gets one true or false.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // INSERT定義
                bool bFirst = true;
                sbSQL.Append("INSERT INTO ProceedingsData");
                sbSQL.Append(" (");
                foreach (TableColumn column in Enum.GetValues(typeof(TableColumn)))
                {
                    if (bFirst == false)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(column.ToString());
                    bFirst = false;
                }
                sbSQL.Append(") VALUES");

                // bFirstLine puts ", " between row groups: three items give VALUES (...), (...),
                // (...).
                bool bFirstLine = true;
                // An empty list appends no group, and the text ends at VALUES.
                foreach (ProceedingsData work in data)
                {
                    if (bFirstLine)
                    {
                        sbSQL.Append(" (");
                    }
                    else
                    {
                        sbSQL.Append(", (");
                    }
                    // Same value order and quoting as the single-row insert; a change to one must
                    // be made in the other.
                    sbSQL.AppendFormat("{0}", work.ConstructionCode);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ProceedingsDataDate.ToShortDateString());
                    sbSQL.AppendFormat(", {0}", work.StartMeetingTime);
                    sbSQL.AppendFormat(", {0}", work.EndMeetingTime);
                    sbSQL.AppendFormat(", {0}", work.CreatorCode);
                    sbSQL.AppendFormat(", {0}", work.PalceFlag);
                    sbSQL.AppendFormat(",'{0}'", EscapeValue(work.MeetingPalce));
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sbSQL.Append(")");

                    bFirstLine = false;
                }

                // ﾃﾞｰﾀ処理
                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
            return true;

        }


        /// <summary>
        /// 更新アクションSQL
        /// </summary>
        /// <param name="data">データ</param>
        /// <returns>true:成功、false:エラー有</returns>
        public bool UpdateAction(string AddSQLString, ProceedingsData data, bool bConnect = true)
        {
            // Every column but EntryDate is overwritten from data. EntryDate keeps its stored
            // value, and UpdateDate is set by the server with NOW() instead of data.UpdateDate.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // UPDATE定義
                sbSQL.Append("UPDATE ProceedingsData");
                sbSQL.Append(" SET");
                // Key columns are written too, so when data's key differs from the one in
                // AddSQLString the row is moved to the new key.
                sbSQL.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode);
                sbSQL.AppendFormat(",ProceedingsDataDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.ProceedingsDataDate.ToShortDateString());
                sbSQL.AppendFormat(",StartMeetingTime = {0}", data.StartMeetingTime);
                sbSQL.AppendFormat(",EndMeetingTime = {0}", data.EndMeetingTime);
                sbSQL.AppendFormat(",CreatorCode = {0}", data.CreatorCode);
                sbSQL.AppendFormat(",PalceFlag = {0}", data.PalceFlag);
                sbSQL.AppendFormat(",MeetingPalce = '{0}'", EscapeValue(data.MeetingPalce));
                // AddSQLString, with its leading space, follows NOW() directly as the WHERE
                // clause; an empty AddSQLString leaves no WHERE, and the UPDATE applies to every
                // row.
                sbSQL.Append(", UpdateDate = NOW()");

                // KEY部
                sbSQL.Append(AddSQLString);

                // ﾃﾞｰﾀ取得処理
                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
            return true;

        }


        /// <summary>
        /// 削除アクションSQL
        /// </summary>
        /// <param name="AddSQLString">KEYデータ</param>
        /// <returns>true:成功、false:エラー有</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            // AddSQLString selects the rows to delete: CreatePrimarykeyString(1001,
            // DateTime.MinValue) gives " WHERE ConstructionCode = 1001", which removes every
            // meeting of that code. An empty string removes every row.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // SQL定義
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM ProceedingsData", AddSQLString);

                // ﾃﾞｰﾀ取得処理
                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
            return true;

        }
        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 構造体変換処理
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        public void Reader2Struct(Object[] objwrk, ref ProceedingsData wrk)
        {
            // objwrkの順番は、select文の項目順と同一
            try
            {
                // Each value is fetched by enum ordinal, so objwrk[1] is the formatted
                // ProceedingsDataDate; every value goes through ToString and a parse, so text that
                // does not parse throws here.
                wrk.ConstructionCode = int.Parse(objwrk[(int)IOProceedingsData.TableColumn.ConstructionCode].ToString());
                wrk.ProceedingsDataDate = DateTime.Parse(objwrk[(int)IOProceedingsData.TableColumn.ProceedingsDataDate].ToString());
                wrk.StartMeetingTime = int.Parse(objwrk[(int)IOProceedingsData.TableColumn.StartMeetingTime].ToString());
                wrk.EndMeetingTime = int.Parse(objwrk[(int)IOProceedingsData.TableColumn.EndMeetingTime].ToString());
                wrk.CreatorCode = int.Parse(objwrk[(int)IOProceedingsData.TableColumn.CreatorCode].ToString());
                wrk.PalceFlag = int.Parse(objwrk[(int)IOProceedingsData.TableColumn.PalceFlag].ToString());
                // Plain text, taken with no parse.
                wrk.MeetingPalce = objwrk[(int)IOProceedingsData.TableColumn.MeetingPalce].ToString();
                wrk.EntryDate = DateTime.Parse(objwrk[(int)IOProceedingsData.TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)IOProceedingsData.TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException myex)
            {
                // Errors are logged and swallowed: wrk keeps the fields set before the failing one
                // and its old values after it, and the calling SelectAction still counts the row
                // as read.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), myex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
        }

        /// <summary>
        /// プライマリキーを設定
        /// </summary>
        /// <returns></returns>
        public string CreatePrimarykeyString(int ConstructionCode, DateTime ProceedingsDataDate, int StartMeetingTime = 0)
        {
            // Builds a WHERE clause with a leading space, narrowing by each key part that is
            // given. For example, (1001, MinValue) yields " WHERE ConstructionCode = 1001", while
            // a real date and a nonzero start time add both AND terms.
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                sbSQL.AppendFormat(" WHERE ConstructionCode = {0}", ConstructionCode);
                // DateTime.MinValue means no date given, so the date term is left out.
                if (ProceedingsDataDate != DateTime.MinValue)
                {
                    sbSQL.AppendFormat(" AND ProceedingsDataDate = STR_TO_DATE('{0}','%Y/%m/%d')", ProceedingsDataDate.ToShortDateString());
                }
                // 0 means no start time given, so a meeting stored with StartMeetingTime 0 cannot
                // be singled out by start time here.
                if (StartMeetingTime != 0)
                {
                    sbSQL.AppendFormat(" AND StartMeetingTime = {0}", StartMeetingTime);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
            }
            // After an exception the clause built so far is returned, so the result is never null.
            return sbSQL.ToString();
        }
        #endregion
    }
}
