/*
 * Reads and writes rows of the ActionScheduleData table, each holding schedule text for one date
 * and worker along with separate year, month and day columns. Every statement is built as SQL
 * text. Select, update and delete take a caller-supplied condition appended right after the table
 * name, in the leading-space " Where ..." form that CreatePrimarykeyString and CreateSubkeyString
 * produce. The NameColumn enum links these pieces: its member order is both the INSERT column list
 * and the index of each value in a selected row, and the SELECT lists its columns in that same
 * order. Failures are logged and surface as false or an empty string.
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
    /// 行動予定
    /// </summary>
    public class IOActionScheduleData : MySqlProcess

    {
        private static readonly ILog logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        //データベースでの列名定義
        public enum NameColumn
        {
            /// <summary>
            /// Declaration order must match the SELECT column order in SelectAction, because
            /// Reader2Struct indexes rows by these values. The member names are also written
            /// verbatim as the INSERT column list, so reordering or renaming members changes both.
            /// </summary>
            TargetDate,                 //対象年月日
            PersonCode,                 //作業者コード
            ActionSchedule,             //行動予定
            TargetYear,                 //年
            TargetMonth,                //月
            TargetDay,                  //日
            ENTRYDATE,                  //登録日時
            UPDATEDATE,                 //更新日時
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOActionScheduleData() : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// 指定キーで取得(複数）
        /// </summary>
        /// <param name="AddSQLString">SQL接続文字列</param>
        /// <param name="data">行動予定</param>
        /// <param name="bConnect">接続／切断フラグ true:有り false:無し</param>
        /// <returns>true：OK false：エラー</returns>
        public bool SelectAction(
            string AddSQLString,
            ref List<ActionScheduleData> data,
            bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();
            ArrayList DataList = new ArrayList();

            try
            {
                builder.Append("SELECT");
                // Dates come back as text in slash-separated year/month/day form, which
                // Reader2Struct then reads with DateTime.Parse.
                builder.Append(" DATE_FORMAT(TargetDate, '%Y/%m/%d')");
                builder.Append(", PersonCode");
                builder.Append(", ActionSchedule");
                builder.Append(", TargetYear");
                builder.Append(", TargetMonth");
                builder.Append(", TargetDay");
                builder.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
                builder.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
                builder.Append(" FROM ActionScheduleData");
                // AddSQLString is appended directly after the table name, so it must begin with a
                // space, as the condition builders below ensure. An empty string selects every
                // row.
                builder.Append(AddSQLString);

                //SQL実行
                if (!ExecuteReader(builder.ToString(), ref DataList, bConnect))
                {
                    return false;
                }

                // Rows are appended to the caller's list, which is not cleared first. A query that
                // returns no rows still returns true and adds nothing.
                foreach (object[] objwork in DataList)
                {
                    //編集
                    ActionScheduleData dataWk = new ActionScheduleData();
                    // Reader2Struct logs conversion errors and swallows them, so a row with a bad
                    // value is still added, carrying whatever fields were set before the failure.
                    Reader2Struct(objwork, ref dataWk);

                    data.Add(dataWk);
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, builder.ToString());
                return false;
            }
        }

        /// <summary>
        /// データ挿入
        /// </summary>
        /// <param name="data">行動予定</param>
        /// <param name="bConnect">接続／切断フラグ true:有り false:無し</param>
        /// <returns>true：OK false：エラー</returns>
        public bool InsertAction(List<ActionScheduleData> data, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                bool bFlg = true;

                builder.Append("INSERT INTO ActionScheduleData");
                builder.Append(" (");
                // Column names come from NameColumn in declaration order, and bFlg places a comma
                // before every name except the first.
                foreach (var item in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFlg)
                    {
                        builder.Append(", ");
                    }

                    builder.Append(item.ToString());
                    bFlg = false;
                }

                builder.Append(") VALUES");

                //一括Insert
                bool bFlg2 = true;
                // All items go into one multi-row INSERT. The first value group opens with " ("
                // and each later one with ", (", so two items give "VALUES ( ... ), ( ... )". An
                // empty list leaves nothing after VALUES.
                foreach (var item in data)
                {
                    if (bFlg2)
                    {
                        builder.Append(" (");
                    }
                    else
                    {
                        builder.Append(", (");
                    }

                    // STR_TO_DATE reads this only if the short date string is in slash-separated
                    // year/month/day order, which depends on the current culture's short date
                    // pattern.
                    builder.AppendFormat(" STR_TO_DATE('{0}','%Y/%m/%d')", item.TargetDate.ToShortDateString());
                    builder.AppendFormat(", {0}", item.PersonCode.ToString());
                    // A null schedule is written as an empty string. The text is escaped and
                    // quoted, while the numeric fields that follow are written unquoted.
                    builder.AppendFormat(", '{0}'" , MySqlHelper.EscapeString(item.ActionSchedule ?? string.Empty));
                    builder.AppendFormat(", {0}", item.TargetYear.ToString());
                    builder.AppendFormat(", {0}", item.TargetMonth.ToString());
                    builder.AppendFormat(", {0}", item.TargetDay.ToString());
                    // Both timestamps use their default string form, and STR_TO_DATE parses it
                    // with the "%Y/%m/%d %H:%i:%s" pattern, so that form must follow the pattern.
                    builder.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", item.EntryDate);
                    builder.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", item.UpdateDate);

                    builder.Append(")");

                    bFlg2 = false;
                }

                //SQL実行
                if (!ExecuteNonQuery(builder.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, builder.ToString());

                return false;
            }
        }

        /// <summary>
        /// データ挿入
        /// </summary>
        /// <param name="data">行動予定</param>
        /// <param name="bConnect">接続／切断フラグ true:有り false:無し</param>
        /// <returns>true：OK false：エラー</returns>
        public bool InsertAction(ActionScheduleData data, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                bool bFlg = true;

                builder.Append("INSERT INTO ActionScheduleData");
                builder.Append(" (");
                foreach (var item in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFlg)
                    {
                        builder.Append(", ");
                    }

                    builder.Append(item.ToString());
                    bFlg = false;
                }

                // Single-row version of the list overload, with the same column list and value
                // formatting but exactly one VALUES group.
                builder.Append(") VALUES (");

                builder.AppendFormat(" STR_TO_DATE('{0}','%Y/%m/%d')", data.TargetDate.ToShortDateString());
                builder.AppendFormat(", {0}", data.PersonCode.ToString());
                builder.AppendFormat(", '{0}'", MySqlHelper.EscapeString(data.ActionSchedule ?? string.Empty));
                builder.AppendFormat(", {0}", data.TargetYear.ToString());
                builder.AppendFormat(", {0}", data.TargetMonth.ToString());
                builder.AppendFormat(", {0}", data.TargetDay.ToString());
                builder.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                builder.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);

                builder.Append(")");

                //SQL実行
                if (!ExecuteNonQuery(builder.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, builder.ToString());

                return false;
            }
        }

        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="data">行動予定</param>
        /// <param name="bConnect">接続／切断フラグ true:有り false:無し</param>
        /// <returns>true：OK false：エラー</returns>
        public bool UpdateAction(string AddSQLString, ActionScheduleData data, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                builder.Append("UPDATE ActionScheduleData");
                builder.Append(" SET");
                // Every column except EntryDate is rewritten, including TargetDate and PersonCode,
                // which CreatePrimarykeyString filters on. UpdateDate comes from the server clock
                // through NOW(), not from data.
                builder.AppendFormat(" TargetDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.TargetDate.ToShortDateString());
                builder.AppendFormat(",PersonCode = {0}", data.PersonCode.ToString());
                builder.AppendFormat(",ActionSchedule = '{0}'", MySqlHelper.EscapeString(data.ActionSchedule ?? string.Empty));
                builder.AppendFormat(",TargetYear = {0}", data.TargetYear.ToString());
                builder.AppendFormat(",TargetMonth = {0}", data.TargetMonth.ToString());
                builder.AppendFormat(",TargetDay = {0}", data.TargetDay.ToString());
                builder.Append(", UpdateDate = NOW()");
                // AddSQLString acts as the WHERE clause, and an empty string applies the update to
                // every row in the table.
                builder.Append(AddSQLString);

                //SQL実行
                if (!ExecuteNonQuery(builder.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, builder.ToString());

                return false;
            }
        }

        /// <summary>
        /// データ削除
        /// </summary>  
        /// <param name="AddSQLString">検索条件</param>
        /// <param name="bConnect">接続／切断フラグ true:有り false:無し</param>
        /// <returns>true：OK false：エラー</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            string work = "";

            try
            {
                // The condition is appended directly after the table name. A non-empty condition
                // needs its leading space, and an empty string deletes every row.
                work = string.Format("{0}{1}", "DELETE FROM ActionScheduleData", AddSQLString);

                if (!ExecuteNonQuery(work, bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, work);

                return false;
            }
        }

        /// <summary>
        ///  データ格納
        /// </summary>
        /// <param name="objwrk">取得データ</param>
        /// <param name="wrk">行動予定</param>
        public void Reader2Struct(object[] objwrk, ref ActionScheduleData wrk)
        {
            try
            {
                // Each field is set only when chkCellBlank does not report its cell as blank, so a
                // blank cell leaves the field at its previous value. Indexes come from NameColumn,
                // which matches the SELECT order.
                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.TargetDate])) wrk.TargetDate = DateTime.Parse(objwrk[(int)NameColumn.TargetDate].ToString());
                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.PersonCode])) wrk.PersonCode = int.Parse(objwrk[(int)NameColumn.PersonCode].ToString());
                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.ActionSchedule])) wrk.ActionSchedule = objwrk[(int)NameColumn.ActionSchedule].ToString();
                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.TargetYear])) wrk.TargetYear = int.Parse(objwrk[(int)NameColumn.TargetYear].ToString());
                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.TargetMonth])) wrk.TargetMonth = int.Parse(objwrk[(int)NameColumn.TargetMonth].ToString());
                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.TargetDay])) wrk.TargetDay = int.Parse(objwrk[(int)NameColumn.TargetDay].ToString());
                
                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.ENTRYDATE])) wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.ENTRYDATE].ToString());
                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.UPDATEDATE])) wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UPDATEDATE].ToString());
            }
            catch (MySqlException err)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
            catch (Exception err)
            {
                // A parse failure stops at that field: earlier fields keep their new values, later
                // ones stay as they were, and the error is only logged.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }

        /// <summary>
        /// メンバーのクリア
        /// </summary>
        /// <param name="wrk">行動予定</param>
        public void ClearStruct(ref ActionScheduleData wrk)
        {
            try
            {
                // Codes and date parts reset to 0 and TargetDate to DateTime.MinValue. The two
                // timestamps are set to the current local time, so a cleared record inserted as is
                // gets "now" for both entry and update times.
                wrk.TargetDate = DateTime.MinValue;
                wrk.PersonCode = 0;
                wrk.ActionSchedule = string.Empty;
                wrk.TargetYear = 0;
                wrk.TargetMonth = 0;
                wrk.TargetDay = 0;

                wrk.EntryDate = DateTime.Now;
                wrk.UpdateDate = DateTime.Now;
            }
            catch (MySqlException err)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }

        /// <summary>
        /// 主キー部分のSQL文を作成する
        /// </summary>
        /// <param name="TargetDate">対象年月日</param>
        /// <param name="PersonCode">作業者コード</param>
        /// <returns>SQL文</returns> 
        public string CreatePrimarykeyString(DateTime TargetDate, int PersonCode = 0)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                // DATE() drops the time part of the stored value, so any time on the given day
                // matches. A PersonCode of 0 adds no worker filter: code 15 appends " And
                // PersonCode = 15", while code 0 leaves only the date condition.
                builder.AppendFormat(" Where DATE(TargetDate) = STR_TO_DATE('{0}','%Y/%m/%d')", TargetDate.ToShortDateString());

                if (PersonCode != 0)
                {
                    builder.AppendFormat(" And PersonCode = {0}", PersonCode.ToString());
                }

                return builder.ToString();
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, builder.ToString());

                return string.Empty;
            }
        }

        /// <summary>
        /// サブキー部分のSQL文を作成する
        /// </summary>
        /// <param name="TargetYear">年</param>
        /// <param name="TargetMonth">月</param>
        /// <param name="TargetDay">日</param>
        /// <param name="PersonCode">作業者コード</param>
        /// <returns>SQL文</returns>
        public string CreateSubkeyString(int TargetYear, int TargetMonth = 0, int TargetDay = 0, int PersonCode = 0)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                // TargetYear is always filtered, and each later argument is skipped when it is 0.
                // For example, month 3, day 0 and worker 7 give " Where TargetYear = ... And
                // TargetMonth = 3 And PersonCode = 7".
                builder.AppendFormat(" Where TargetYear = {0}", TargetYear.ToString());

                if (TargetMonth != 0)
                {
                    builder.AppendFormat(" And TargetMonth = {0}",TargetMonth.ToString());
                }

                if (TargetDay != 0)
                {
                    builder.AppendFormat(" And TargetDay = {0}",TargetDay.ToString());
                }

                if (PersonCode != 0)
                {
                    builder.AppendFormat(" And PersonCode = {0}",PersonCode.ToString());
                }

                return builder.ToString();
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, builder.ToString());

                return string.Empty;
            }
        }
    }
}
