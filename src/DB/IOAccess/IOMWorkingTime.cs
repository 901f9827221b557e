/*
 * Reads and writes rows of the MySQL WorkingTime table by building SQL text and passing it to the
 * ExecuteReader and ExecuteNonQuery calls inherited from MySqlProcess. The TableColumn enum
 * supplies the column list for every SELECT and INSERT. Reader2Struct reads result values by
 * position, so the enum order, the order in which values are appended and the array indexes must
 * stay aligned. Callers pass WHERE or later clauses as raw text, typically from
 * CreatePrimarykeyString, whose leading space lets it be appended directly. Each public method
 * catches exceptions, logs them and returns false, empty text or -1 instead of throwing.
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
    /// 勤務体系テーブル管理クラス
    /// </summary>
    public class IOMWorkingTime : MySqlProcess
    {
        /// <summary>
        /// 勤務体系テーブルのカラム項目
        /// </summary>
        public enum TableColumn
        {
            /// <summary>
            /// Declaration order here is the column order used by CreateSelectSQL and both
            /// InsertAction overloads. Each member's numeric value is also the index Reader2Struct
            /// reads and the FeildNo number UpdateFeild accepts, so reordering or inserting a
            /// member shifts all of these at once.
            /// </summary>
            WorkingCode,            // 勤務体系コード
            DisplayOrder,           // 表示順
            WorkingName,            // 勤務体系名称
            StartTime,              // 始業時刻
            CompTime,               // 終業時刻
            OverStartTime,          // 残業開始時刻
            OnCalender,             // 稼働日を暦に従う
            MonValue,               // 月稼働データ
            TueValue,               // 火稼働データ
            WedValue,               // 水稼働データ
            ThuValue,               // 木稼働データ
            FriValue,               // 金稼働データ
            SatValue,               // 土稼働データ
            SunValue,               // 日稼働データ
            Note,                   // 備考
            DeleteFlg,              // 削除フラグ
            EntryDate,              // 登録日時
            UpdateDate              // 更新日時
        }

        // 共通エラー出力ロガー
        private static readonly log4net.ILog logger
            = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // コンストラクタ
        public IOMWorkingTime() : base(Core.DBCommon.Instance.DBConnectString) { }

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
                // Enum.GetValues returns the members sorted by value, which is declaration order
                // here, so the selected columns land in the positions Reader2Struct expects, for
                // example WorkingName at index 2 and EntryDate at index 16.
                foreach (TableColumn clm in Enum.GetValues(typeof(TableColumn)))
                {
                    strMember = clm.ToString();

                    if (!bFirstRow)
                    {
                        SQL.Append(",");
                    }
                    // These four time columns are returned as yyyy/MM/dd HH:mm:ss text, which
                    // DateTime.Parse in Reader2Struct reads back; both branches emit the same
                    // expression, and no alias is given, so only the result position identifies
                    // the column.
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
                        // Every other column, OverStartTime included, is selected as MySQL returns
                        // it and is converted later from its ToString text.
                        SQL.AppendFormat(" {0}", strMember);
                    }

                    bFirstRow = false;
                }

                // Fromの作成
                SQL.Append(" FROM WorkingTime");

                // For the first two members the text reads "SELECT  WorkingCode, DisplayOrder";
                // bFirstRow suppresses only the first comma, and nothing follows "FROM
                // WorkingTime", so any appended clause must begin with a space.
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
        public bool SelectAction(string AddSQLString, ref List<WorkingTime> data, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            ArrayList wrk = new ArrayList();

            try
            {
                // The caller's clause follows the table name directly, so an empty string selects
                // every row and " Where WorkingCode = 3" selects one code; no ORDER BY is added
                // here, so any row order must come from the clause.
                SQL.Append(CreateSelectSQL());
                SQL.Append(AddSQLString);
                if (ExecuteReader(SQL.ToString(), ref wrk, bConnect) == false)
                {
                    return false;
                }
                // Each row becomes a new WorkingTime appended to the caller's list, which is not
                // cleared first; zero rows still return true and leave the list as it was. If a
                // row fails to convert, Reader2Struct logs the error and the partly filled record
                // is still added.
                foreach (object[] outdata in wrk)
                {
                    WorkingTime Record = new WorkingTime();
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
        public bool SelectAction(string AddSQLString, ref WorkingTime data, bool bConnect = true)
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
                // Unlike the list overload, an empty result counts as failure here, and data is
                // left untouched.
                if (wrk.Count == 0)
                {
                    return false;
                }
                // Only the first row is converted even when the clause matches several, so the
                // clause must single out the wanted row, for example with CreatePrimarykeyString.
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
        /// Inserts one row with every TableColumn value taken from data, including EntryDate and
        /// UpdateDate as given. The column list comes from the enum while the values are appended
        /// by hand, so both must be kept in the same order.
        /// </summary>
        public bool InsertAction(WorkingTime data, bool bConnect=true)
        {
            StringBuilder SQL = new StringBuilder();

            try
            {
                SQL.Append("INSERT INTO WorkingTime");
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
                SQL.AppendFormat(", {0}", data.DisplayOrder);
                // Text columns are escaped with MySqlHelper.EscapeString and quoted; a null
                // WorkingName is written as an empty string, not as SQL NULL.
                SQL.AppendFormat(", '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(data.WorkingName ?? string.Empty));
                // DateTime fields are inserted through their default ToString text, which
                // STR_TO_DATE must be able to read with the year/month/day hour:minute:second
                // pattern given here.
                SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.StartTime);
                SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.CompTime);
                SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.OverStartTime);
                SQL.AppendFormat(", {0}", data.OnCalender);
                SQL.AppendFormat(", {0}", data.MonValue);
                SQL.AppendFormat(", {0}", data.TueValue);
                SQL.AppendFormat(", {0}", data.WedValue);
                SQL.AppendFormat(", {0}", data.ThuValue);
                SQL.AppendFormat(", {0}", data.FriValue);
                SQL.AppendFormat(", {0}", data.SatValue);
                SQL.AppendFormat(", {0}", data.SunValue);
                SQL.AppendFormat(", '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(data.Note ?? string.Empty));
                SQL.AppendFormat(", {0}", data.DeleteFlg);
                SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                SQL.Append(")");

                // The whole row is sent as one statement, and true is returned only when
                // ExecuteNonQuery reports success.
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
        public bool InsertAction(List<WorkingTime> data, bool bConnect = true)
        {
            var SQL = new StringBuilder();

            try
            {
                bool bFirstRow = true;

                // Tabelクラスからカラム項目を取得します
                SQL.Append("INSERT INTO WorkingTime");
                SQL.Append(" (");
                // The column list matches the single-row overload, and all records are written by
                // one multi-row INSERT passed to a single ExecuteNonQuery call.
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
                foreach (WorkingTime clmdata in data)
                {
                    if (bFirstLine)
                    {
                        SQL.Append(" (");
                    }
                    else
                    {
                        // Each record after the first is preceded by a comma, so two records give
                        // "VALUES ( …), ( …)"; inside each tuple the value order follows the enum
                        // exactly as in the single-row insert.
                        SQL.Append(", (");
                    }

                    SQL.AppendFormat("  {0}", clmdata.WorkingCode);
                    SQL.AppendFormat(", {0}", clmdata.DisplayOrder);
                    SQL.AppendFormat(", '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(clmdata.WorkingName ?? string.Empty));
                    SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", clmdata.StartTime);
                    SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", clmdata.CompTime);
                    SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", clmdata.OverStartTime);
                    SQL.AppendFormat(", {0}", clmdata.OnCalender);
                    SQL.AppendFormat(", {0}", clmdata.MonValue);
                    SQL.AppendFormat(", {0}", clmdata.TueValue);
                    SQL.AppendFormat(", {0}", clmdata.WedValue);
                    SQL.AppendFormat(", {0}", clmdata.ThuValue);
                    SQL.AppendFormat(", {0}", clmdata.FriValue);
                    SQL.AppendFormat(", {0}", clmdata.SatValue);
                    SQL.AppendFormat(", {0}", clmdata.SunValue);
                    SQL.AppendFormat(", '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(clmdata.Note ?? string.Empty));
                    SQL.AppendFormat(", {0}", clmdata.DeleteFlg);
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
        /// 勤務体系テーブルの全てを更新するメソッド
        /// </summary>
        /// <param name="AddSQLString">Where</param>
        /// <param name="data">データ</param>
        /// <param name="bConnect">True:DBをConnect/Close False:DBをConnectしたままにする</param>
        /// <returns>True:成功 False:失敗</returns>
        public bool UpdateAction(string AddSQLString, WorkingTime data, bool bConnect=true)
        {
            // Rewrites every column except EntryDate, which keeps its stored value; UpdateDate is
            // set by NOW() on the server, and data.UpdateDate is not used.
            var SQL = new StringBuilder();

            try
            {
                // Updateの作成
                SQL.Append("UPDATE WorkingTime");

                // Setの作成
                SQL.Append(" SET");
                // WorkingCode is part of the SET list, so the caller's clause decides which rows
                // change, and a data.WorkingCode that differs from the filtered code moves the row
                // to that new code.
                SQL.AppendFormat(" WorkingCode = {0}", data.WorkingCode);
                SQL.AppendFormat(", DisplayOrder = {0}", data.DisplayOrder);
                SQL.AppendFormat(", WorkingName = '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(data.WorkingName ?? string.Empty));
                SQL.AppendFormat(", StartTime = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.StartTime);
                SQL.AppendFormat(", CompTime = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.CompTime);
                SQL.AppendFormat(", OverStartTime = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.OverStartTime);
                SQL.AppendFormat(", OnCalender = {0}", data.OnCalender);
                SQL.AppendFormat(", MonValue = {0}", data.MonValue);
                SQL.AppendFormat(", TueValue = {0}", data.TueValue);
                SQL.AppendFormat(", WedValue = {0}", data.WedValue);
                SQL.AppendFormat(", ThuValue = {0}", data.ThuValue);
                SQL.AppendFormat(", FriValue = {0}", data.FriValue);
                SQL.AppendFormat(", SatValue = {0}", data.SatValue);
                SQL.AppendFormat(", SunValue = {0}", data.SunValue);
                SQL.AppendFormat(", Note = '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(data.Note ?? string.Empty));
                SQL.AppendFormat(", DeleteFlg = {0}", data.DeleteFlg);
                SQL.Append(", UpdateDate = NOW()");

                // Whereの作成
                SQL.Append(AddSQLString);

                // With CreatePrimarykeyString(3) as the clause, the statement ends "...,
                // UpdateDate = NOW() Where WorkingCode = 3"; an empty clause writes the same
                // values into every row.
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
        /// 勤務体系テーブルを削除するメソッド
        /// </summary>
        /// <param name="AddSQLString">Where文</param>
        /// <param name="bConnect">True:DBをConnect/Close False:DBをConnectしたままにする</param>
        /// <returns>True:成功 False:失敗</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect=true)
        {
            StringBuilder SQL = new StringBuilder();

            try
            {
                // The clause is concatenated directly after the table name: " Where WorkingCode =
                // 3" removes one code, and an empty string removes every row of the table.
                SQL.AppendFormat("{0}{1}", "DELETE FROM WorkingTime", AddSQLString);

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
        /// Object配列を勤務体系テーブル構造体に変換を行うメソッド
        /// </summary>
        /// <param name="objwrk">Object配列</param>
        /// <param name="wrk">変換構造体</param>
        public void Reader2Struct(object[] objwrk, ref WorkingTime wrk)
        {
            // Indexes 0 to 17 follow the TableColumn order used by CreateSelectSQL. Each value is
            // converted from its ToString text, using int.Parse for numbers and DateTime.Parse for
            // times.
            try
            {
                wrk.WorkingCode         = int.Parse(objwrk[0].ToString());
                wrk.DisplayOrder        = int.Parse(objwrk[1].ToString());
                wrk.WorkingName         = objwrk[2].ToString();
                // StartTime and CompTime arrive as yyyy/MM/dd HH:mm:ss text produced by
                // DATE_FORMAT in CreateSelectSQL.
                wrk.StartTime           = DateTime.Parse(objwrk[3].ToString());
                wrk.CompTime            = DateTime.Parse(objwrk[4].ToString());
                wrk.OverStartTime       = DateTime.Parse(objwrk[5].ToString());
                wrk.OnCalender          = int.Parse(objwrk[6].ToString());
                wrk.MonValue            = int.Parse(objwrk[7].ToString());
                wrk.TueValue            = int.Parse(objwrk[8].ToString());
                wrk.WedValue            = int.Parse(objwrk[9].ToString());
                wrk.ThuValue            = int.Parse(objwrk[10].ToString());
                wrk.FriValue            = int.Parse(objwrk[11].ToString());
                wrk.SatValue            = int.Parse(objwrk[12].ToString());
                wrk.SunValue            = int.Parse(objwrk[13].ToString());
                wrk.Note                = objwrk[14].ToString();
                wrk.DeleteFlg           = int.Parse(objwrk[15].ToString());
                wrk.EntryDate           = DateTime.Parse(objwrk[16].ToString());
                wrk.UpdateDate          = DateTime.Parse(objwrk[17].ToString());
            }
            catch(global::MySql.Data.MySqlClient.MySqlException db)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), db.Message);
            }
            catch (Exception ex)
            {
                // A failed conversion, such as a NULL cell or non-numeric text, is logged and the
                // method returns normally. Fields before the failing index hold the new values,
                // and later fields keep whatever wrk already held.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        
        /// <summary>
        /// 勤務体系テーブルの対象カラム項目を更新するメソッド
        /// </summary>
        /// <param name="WorkingCode">キー</param>
        /// <param name="FeildNo">更新対象のカラムNo（enum番号）</param>
        /// <param name="value">数値</param>
        /// <param name="bConnect">True:DBをConnect/Close False:DBをConnectしたままにする</param>
        /// <returns>True:成功 False:失敗</returns>
        public bool UpdateFeild(int WorkingCode, int FeildNo, object value, bool bConnect=true)
        {
            // Changes a single column of the row with key WorkingCode and stamps UpdateDate with
            // NOW(). FeildNo is the TableColumn value, so passing (int)TableColumn.Note, which is
            // 14, selects the Note case.
            var SQL = new StringBuilder();

            try
            {
                // Updateの作成
                SQL.Append("UPDATE WorkingTime");

                // Setの作成
                SQL.Append(" SET");

                // 更新したいカラムごとにFeildNoで設定値を変える
                switch (FeildNo)
                {
                    case 0:
                        // value must be a boxed int; a long or a string makes the cast throw, and
                        // the catch block logs the error and returns false before any SQL is sent.
                        SQL.AppendFormat(" WorkingCode = {0}", ((int)value).ToString());
                        break;
                    case 1:
                        SQL.AppendFormat(" DisplayOrder = {0}", ((int)value).ToString());
                        break;
                    case 2:
                        // Text values are escaped and quoted; a null value throws at ToString and
                        // ends in false.
                        SQL.AppendFormat(" WorkingName = '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value.ToString()));
                        break;
                    case 3:
                        // The time is formatted with the invariant culture in the same yyyy/MM/dd
                        // HH:mm:ss pattern that STR_TO_DATE reads, so 8:30 in the morning becomes
                        // "... 08:30:00" whatever the machine's culture.
                        SQL.AppendFormat(" StartTime = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", ((DateTime)value).ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                        break;
                    case 4:
                        SQL.AppendFormat(" CompTime = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", ((DateTime)value).ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                        break;
                    case 5:
                        SQL.AppendFormat(" OverStartTime = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", ((DateTime)value).ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                        break;
                    case 6:
                        SQL.AppendFormat(" OnCalender = {0}", ((int)value).ToString());
                        break;
                    case 7:
                        SQL.AppendFormat(" MonValue = {0}", ((int) value).ToString());
                        break;
                    case 8:
                        SQL.AppendFormat(" TueValue = {0}", ((int)value).ToString());
                        break;
                    case 9:
                        SQL.AppendFormat(" WedValue = {0}", ((int)value).ToString());
                        break;
                    case 10:
                        SQL.AppendFormat(" ThuValue = {0}", ((int)value).ToString());
                        break;
                    case 11:
                        SQL.AppendFormat(" FriValue = {0}", ((int)value).ToString());
                        break;
                    case 12:
                        SQL.AppendFormat(" SatValue = {0}", ((int)value).ToString());
                        break;
                    case 13:
                        SQL.AppendFormat(" SunValue = {0}", ((int)value).ToString());
                        break;
                    case 15:
                        SQL.AppendFormat(" DeleteFlg = {0}", ((int)value).ToString());
                        break;
                    case 14:
                        SQL.AppendFormat(" Note = '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value.ToString()));
                        break;
                    default:
                        break;
                }

                // Updateのカラム指定
                SQL.Append(", UpdateDate = NOW()");

                // Whereの作成
                SQL.Append(CreatePrimarykeyString(WorkingCode));

                // Example: UpdateFeild(3, 1, 5) sends "UPDATE WorkingTime SET DisplayOrder = 5,
                // UpdateDate = NOW() Where WorkingCode = 3".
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
        /// 勤務体系テーブルのMax件数を取得するメソッド
        /// </summary>
        /// <param name="AddSQLString">Where文以降の追加 Group by以降の追加 等</param>
        /// <param name="bConnect">True:DBをConnect/Close False:DBをConnectしたままにする</param>
        /// <returns>Max件数</returns>
        public int SelectMaxWorkingCodeCount(string AddSQLString, bool bConnect=true)
        {
            StringBuilder SQL = new StringBuilder();
            ArrayList objRows = new ArrayList();

            // エラー時はマイナスを返す
            int iMaxCount = -1;

            try
            {
                // IFNULL turns the NULL that MAX returns over no rows into 0. An empty table, or a
                // clause matching nothing, therefore yields 0, while -1 is reserved for failures;
                // stored codes 1, 3 and 7 yield 7.
                SQL.Append("SELECT IFNULL(MAX(WorkingCode), 0) FROM WorkingTime");
                SQL.Append(AddSQLString);

                if (ExecuteReader(SQL.ToString(), ref objRows, bConnect) == false)
                {
                    return iMaxCount;
                }

                // The aggregate normally returns a single row; if the clause adds GROUP BY, each
                // row overwrites iMaxCount and the value from the last row is returned.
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
        /// <returns>作成したプライマリキー文</returns>
        public string CreatePrimarykeyString(int WorkingCode)
        {
            StringBuilder SQL = new StringBuilder();

            try
            {
                // Whereの作成
                SQL.AppendFormat(" Where WorkingCode = {0}", WorkingCode);

                // Passing 3 returns " Where WorkingCode = 3"; the leading space lets the text
                // follow a table name or a SET list directly, as UpdateFeild uses it.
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
