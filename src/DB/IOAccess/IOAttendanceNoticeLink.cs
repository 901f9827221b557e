/*
 * Reads and writes rows of the AttendanceNoticeLink table through MySqlProcess, following the same
 * pattern as the notice accessor. SQL is built as text, the column order comes from the
 * TableColumn enum, and callers supply the trailing WHERE clause, usually from
 * CreatePrimarykeyString. Each row holds the four notice key columns plus DailyDate and SeqNo.
 * Public methods catch and log their errors and report failure as false, while Reader2Struct logs
 * conversion errors and returns normally, so a failed row does not stop a select.
 */
using System;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
//
using ProcessManagement.Common;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;
//
using log4net;                         // ログ出力用

//
using System.Drawing.Imaging;
using ProcessManagement.DB.Core;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// Keeps no per-instance data of its own; each call builds a new statement for the inherited
    /// execute methods.
    /// </summary>
    public class IOAttendanceNoticeLink : MySqlProcess
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 出退表データ項目
        /// </summary>
        public enum TableColumn
        {
            /// <summary>
            /// Member values are the positions used by CreateSelectSQL, both INSERT methods,
            /// Reader2Struct (objwrk[0] to objwrk[7]) and UpdateFeild. The names are written into
            /// SQL as column names, so all of these must change together.
            /// </summary>
            [COLUMN_DESCRIPTION(BAND_TITLE = "従業員コード")]
            PersonCode = 0,
            [COLUMN_DESCRIPTION(BAND_TITLE = "出退表No")]
            AttendanceNo = 1,
            [COLUMN_DESCRIPTION(BAND_TITLE = "出退表年月")]
            AttendanceMonth = 2,
            [COLUMN_DESCRIPTION(BAND_TITLE = "並番")]
            OrderNo = 3,
            [COLUMN_DESCRIPTION(BAND_TITLE = "出退表日付")]
            DailyDate = 4,
            [COLUMN_DESCRIPTION(BAND_TITLE = "通番")]
            SeqNo = 5,
            [COLUMN_DESCRIPTION(BAND_TITLE = "登録日時")]
            EntryDate = 6,
            [COLUMN_DESCRIPTION(BAND_TITLE = "更新日時")]
            UpdateDate = 7,
        };


        /// <summary>
        /// Uses the same shared connection string from DBCommon.Instance as the other accessors.
        /// </summary>
        public IOAttendanceNoticeLink()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// Select文作成
        /// </summary>
        /// <param name=""></param>
        private String CreateSelectSQL()
        {
            StringBuilder sbSQL = new StringBuilder();

            sbSQL.Append("SELECT");
            Boolean bFirst = true;
            String wstr = String.Empty;
            // Columns come out in ascending enum value order. EntryDate and UpdateDate are turned
            // into year/month/day hour:minute:second text so DateTime.Parse in Reader2Struct gets
            // a fixed layout.
            foreach (TableColumn iToEnum in Enum.GetValues(typeof(TableColumn)))
            {
                wstr = iToEnum.ToString();
                if (!bFirst) { sbSQL.Append(","); }
                if (wstr.Equals("EntryDate") || wstr.Equals("UpdateDate"))
                {
                    sbSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", wstr);
                }
                else
                {
                    sbSQL.AppendFormat(" {0}", wstr);
                }
                bFirst = false;
            }
            // The caller's clause is appended without a separator and must start with a space.
            sbSQL.Append(" FROM AttendanceNoticeLink");
            return sbSQL.ToString();
        }

        /// <summary>
        /// AttendanceNoticeLinkテーブルから出退表取出し
        /// </summary>
        /// <param name="data"></param>
        public Boolean SelectAction(
            String AddSQLString,
            ref List<AttendanceNoticeLink> data,
            Boolean bConnect = true)
        {
            StringBuilder workstr = new StringBuilder();
            ArrayList pSelectBuff = new ArrayList();
            try
            {
                workstr.Append(CreateSelectSQL());
                workstr.Append(AddSQLString);

                // データ取得
                if (ExecuteReader(workstr.ToString(), ref pSelectBuff, bConnect) == false)
                {
                    //NG
                    return false;
                }

                // Rows are added to the existing list without clearing it, and no rows still
                // returns true. Because Reader2Struct here swallows conversion errors, a row that
                // fails to parse is still added with whatever fields were set before the failure,
                // and the select reports success.
                foreach (var objwork in pSelectBuff)
                {
                    AttendanceNoticeLink wrk = new AttendanceNoticeLink();
                    Reader2Struct(((object[])objwork), ref wrk);
                    data.Add(wrk);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from ExecuteReader or from casting a row to object[] are logged with
                // the statement and returned as false.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, workstr.ToString());
                return false;
            }
        }

        /// <summary>
        /// Key情報から出退表データ取り出し
        /// </summary>
        /// <param name="data"></param>
        public Boolean SelectAction(
            String AddSQLString,
            ref AttendanceNoticeLink data,
            Boolean bConnect = true)
        {
            StringBuilder workstr = new StringBuilder();
            ArrayList pSelectBuff = new ArrayList();

            try
            {
                workstr.Append(CreateSelectSQL());
                workstr.Append(AddSQLString);

                // データ取得
                if (ExecuteReader(workstr.ToString(), ref pSelectBuff, bConnect) == false)
                {
                    //NG
                    return false;
                }

                // Zero rows returns false and leaves data as it was passed in.
                if (pSelectBuff.Count == 0)
                {
                    return false;
                }

                // Only the first row is used. A failed conversion leaves data partly updated and
                // still returns true.
                foreach (var objwork in pSelectBuff)
                {
                    // データを格納
                    Reader2Struct(((object[])objwork), ref data);
                    break;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, workstr.ToString());
                return false;
            }
        }

        /// <summary>
        /// AttendanceLinkテーブルに新規挿入(中間)
        /// </summary>
        /// <param name="data"></param>
        public Boolean InsertAction(AttendanceNoticeLink work, Boolean bConnect = true)
        {
            StringBuilder workstr = new StringBuilder();

            try
            {
                workstr.Append("INSERT INTO AttendanceNoticeLink");
                workstr.Append("(");
                Boolean bFirst = true;
                // Column names come from the enum, and the values below are written by hand in the
                // same order; both lists must stay aligned.
                foreach (TableColumn iToEnum in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst) { workstr.Append(", "); }
                    workstr.Append(iToEnum.ToString());
                    bFirst = false;
                }
                workstr.Append(") VALUES (");
                workstr.AppendFormat("  {0}", work.PersonCode);
                workstr.AppendFormat(", {0}", work.AttendanceNo);
                workstr.AppendFormat(", {0}", work.AttendanceMonth);
                workstr.AppendFormat(", {0}", work.OrderNo);
                // DailyDate is reduced to the culture's short date text, which must match
                // '%Y/%m/%d'.
                workstr.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.DailyDate.ToShortDateString());
                workstr.AppendFormat(", {0}", work.SeqNo);
                // EntryDate and UpdateDate use the default DateTime text for STR_TO_DATE and are
                // taken from the object, not from NOW().
                workstr.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                workstr.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                workstr.Append(")");

                // 処理実行
                if (ExecuteNonQuery(workstr.ToString(), bConnect) == false)
                {
                    //NG
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged with the statement built so far and returned as false.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, workstr.ToString());
                return false;
            }
        }

        /// <summary>
        /// AttendanceLinkテーブルに新規挿入(複数)
        /// </summary>
        /// <param name="data"></param>
        public Boolean InsertAction(List<AttendanceNoticeLink> data, Boolean bConnect = true)
        {
            StringBuilder workstr = new StringBuilder();

            try
            {
                // 処理取りまとめのための境界を作る
                Boolean bFirst = true;

                // All rows go into one INSERT with a comma-separated value tuple per row, sent
                // through one ExecuteNonQuery call.
                workstr.Append("INSERT INTO AttendanceNoticeLink");
                workstr.Append(" (");
                foreach (TableColumn iToEnum in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst) { workstr.Append(", "); }
                    workstr.Append(iToEnum.ToString());
                    bFirst = false;
                }
                workstr.Append(") VALUES");

                // データをセット
                bFirst = true;
                // bFirst, reset after the column list, suppresses the comma only before the first
                // tuple, so three rows give " (...), (...), (...)".
                foreach (var iData in data)
                {
                    if (bFirst)
                    { workstr.Append(" ("); }
                    else
                    { workstr.Append(", ("); }

                    // This layout must match the single-row InsertAction field for field.
                    workstr.AppendFormat("  {0}", iData.PersonCode);
                    workstr.AppendFormat(", {0}", iData.AttendanceNo);
                    workstr.AppendFormat(", {0}", iData.AttendanceMonth);
                    workstr.AppendFormat(", {0}", iData.OrderNo);
                    workstr.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", iData.DailyDate.ToShortDateString());
                    workstr.AppendFormat(", {0}", iData.SeqNo);
                    workstr.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", iData.EntryDate);
                    workstr.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", iData.UpdateDate);
                    workstr.Append(")");

                    bFirst = false;
                }

                // 処理実行
                if (ExecuteNonQuery(workstr.ToString(), bConnect) == false)
                {
                    //NG
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, workstr.ToString());
                return false;
            }
        }

        /// <summary>
        /// AttendanceLinkテーブル更新
        /// </summary>
        /// <param name="data"></param>
        public Boolean UpdateAction(
            String AddSQLString,
            AttendanceNoticeLink data,
            Boolean bConnect = true)
        {
            StringBuilder workstr = new StringBuilder();

            try
            {
                // All columns except EntryDate are overwritten, key columns included, and
                // UpdateDate is set to NOW() rather than taken from data.
                workstr.Append("UPDATE AttendanceNoticeLink");
                workstr.Append(" SET");
                workstr.AppendFormat(" PersonCode = {0}", data.PersonCode);
                workstr.AppendFormat(", AttendanceNo = {0}", data.AttendanceNo);
                workstr.AppendFormat(", AttendanceMonth = {0}", data.AttendanceMonth);
                workstr.AppendFormat(", OrderNo = {0}", data.OrderNo);
                workstr.AppendFormat(", DailyDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.DailyDate.ToShortDateString());
                workstr.AppendFormat(", SeqNo = {0}", data.SeqNo);
                workstr.Append(", UpdateDate = NOW()");
                // AddSQLString supplies the WHERE clause and must begin with a space; an empty
                // string updates every row.
                workstr.Append(AddSQLString);

                // 処理実行
                if (ExecuteNonQuery(workstr.ToString(), bConnect) == false)
                {
                    //NG
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, workstr.ToString());
                return false;
            }
        }

        /// <summary>
        /// AttendanceLinkテーブル削除
        /// </summary>
        /// <param name="data"></param>
        public Boolean DeleteAction(
            String AddSQLString,
            Boolean bConnect = true)
        {
            StringBuilder workstr = new StringBuilder();

            try
            {
                // An empty AddSQLString removes every row of the table, while the clause from
                // CreatePrimarykeyString(100) removes all link rows for person 100.
                workstr.AppendFormat("{0}{1}", "DELETE FROM AttendanceNoticeLink", AddSQLString);

                // 処理実行
                if (ExecuteNonQuery(workstr.ToString(), bConnect) == false)
                {
                    //NG
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, workstr.ToString());
                return false;
            }
        }

        /// <summary>
        /// AttendanceLinkテーブル単項目更新
        /// </summary>
        public Boolean UpdateFeild(
            String strWhere,
            Int32 FeildNo,
            Object value,
            Boolean bConnect = true)
        {
            StringBuilder workstr = new StringBuilder();

            try
            {
                workstr.Append("UPDATE AttendanceNoticeLink");
                workstr.Append(" SET");
                // FeildNo is a TableColumn value. value is unboxed to int or DateTime per column,
                // and a boxed value of any other type throws InvalidCastException, which is logged
                // and returned as false.
                switch (FeildNo)
                {
                    case (int)TableColumn.PersonCode:
                        workstr.AppendFormat(" PersonCode = {0}", (int)value);
                        break;
                    case (int)TableColumn.AttendanceNo:
                        workstr.AppendFormat(" AttendanceNo = {0}", (int)value);
                        break;
                    case (int)TableColumn.AttendanceMonth:
                        workstr.AppendFormat(" AttendanceMonth = {0}", (int)value);
                        break;
                    case (int)TableColumn.OrderNo:          
                        workstr.AppendFormat(" OrderNo = {0}", (int)value);
                        break;
                    case (int)TableColumn.DailyDate:
                        // Only the date part of DailyDate is written, in the culture's short date
                        // form.
                        workstr.AppendFormat(" DailyDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.SeqNo:
                        workstr.AppendFormat(" SeqNo = {0}", (int)value);
                        break;
                }
                // UpdateDate is refreshed with every single-field change.
                workstr.Append(", UpdateDate = NOW()");
                // strWhere follows directly and needs a leading space.
                workstr.Append(strWhere);

                // 処理実行
                if (ExecuteNonQuery(workstr.ToString(), bConnect) == false)
                {
                    //NG
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, workstr.ToString());
                return false;
            }
        }

        /// <summary>
        /// リードしてきたデータをAttendanceLink構造に値を入れる
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        public void Reader2Struct(Object[] objwrk, ref AttendanceNoticeLink wrk)
        {
            // Reads positions 0 to 7 in CreateSelectSQL's order through ToString and Parse. A NULL
            // column or unparsable text throws at that field, leaving the earlier fields already
            // assigned.
            try
            {
                wrk.PersonCode = Int32.Parse(objwrk[0].ToString());
                wrk.AttendanceNo = Int32.Parse(objwrk[1].ToString());
                wrk.AttendanceMonth = Int32.Parse(objwrk[2].ToString());
                wrk.OrderNo = Int32.Parse(objwrk[3].ToString());
                wrk.DailyDate = DateTime.Parse(objwrk[4].ToString());
                wrk.SeqNo = Int32.Parse(objwrk[5].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[6].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[7].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                // Errors are logged but not rethrown, so callers cannot see that the row was only
                // partly converted.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
                return;
            }
            catch (Exception ex)
            {
                // Other exceptions, such as a FormatException from Parse, are handled the same
                // way.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
                return;
            }
        }

        /// <summary>
        /// 主キー文字列作成
        /// </summary>
        /// <param name="PersonCode"></param>
        /// <param name="OrderNo"></param>
        /// <returns></returns>
        public String CreatePrimarykeyString(
            Int32 PersonCode, 
            Int32 AttendanceNo = 0,
            Int32 AttendanceMonth = 0,
            Int32 OrderNo = 0)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // Starts with a space so it can be appended directly after a table name or SET
                // list.
                sbSQL.AppendFormat(" WHERE PersonCode = {0}", PersonCode);
                // Each zero argument drops its condition; (100, 0, 0, 3) gives " WHERE PersonCode
                // = 100 AND OrderNo = 3".
                if (AttendanceNo != 0)
                {
                    sbSQL.AppendFormat(" AND AttendanceNo = {0}", AttendanceNo);
                }
                if (AttendanceMonth != 0)
                {
                    sbSQL.AppendFormat(" AND AttendanceMonth = {0}", AttendanceMonth);
                }
                if (OrderNo != 0)
                {
                    sbSQL.AppendFormat(" AND OrderNo = {0}", OrderNo);
                }
            }
            catch (Exception ex)
            {
                // On error the clause built so far is still returned.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL);
            }
            return sbSQL.ToString();
        }
    }
}
