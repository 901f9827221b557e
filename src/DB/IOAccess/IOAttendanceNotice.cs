/*
 * Reads and writes rows of the AttendanceNotice table in MySQL. It builds SQL as text and passes
 * it to the ExecuteReader and ExecuteNonQuery methods inherited from MySqlProcess. The TableColumn
 * enum acts as the shared schema: its numeric order fixes the column list of every SELECT and
 * INSERT, the array positions Reader2Struct reads, and the field numbers UpdateFeild accepts.
 * Callers usually build a WHERE clause with CreatePrimarykeyString and pass it as the trailing SQL
 * to the select, update and delete methods, and CreateNewOrderNo uses the same clause to find the
 * next OrderNo. The public methods except Reader2Struct catch their errors, log them with the
 * statement text and report failure through their return value.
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
    /// Holds no per-instance data of its own; each method builds a fresh statement and hands it to
    /// the inherited MySqlProcess execute methods, so one instance can serve any number of calls in
    /// sequence.
    /// </summary>
    public class IOAttendanceNotice : MySqlProcess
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
            /// The numeric values are positions. CreateSelectSQL and both INSERT column lists walk
            /// the members in value order, Reader2Struct reads objwrk[0] to objwrk[16] in that same
            /// order, and UpdateFeild switches on them. Adding, removing or renumbering a member
            /// means changing all of these together. The member names are written into SQL as they
            /// stand, so they must match the table's column names.
            /// </summary>
            [COLUMN_DESCRIPTION(BAND_TITLE = "従業員コード")]
            PersonCode = 0,
            [COLUMN_DESCRIPTION(BAND_TITLE = "出退表No")]
            AttendanceNo = 1,
            [COLUMN_DESCRIPTION(BAND_TITLE = "出退表年月")]
            AttendanceMonth = 2,
            [COLUMN_DESCRIPTION(BAND_TITLE = "並番")]
            OrderNo = 3,
            [COLUMN_DESCRIPTION(BAND_TITLE = "所属コード")]
            DepartmentCode = 4,
            [COLUMN_DESCRIPTION(BAND_TITLE = "休暇理由")]
            HolidayReason = 5,
            [COLUMN_DESCRIPTION(BAND_TITLE = "開始日時")]
            FromDate = 6,
            [COLUMN_DESCRIPTION(BAND_TITLE = "終了日時")]
            ToDate = 7,
            [COLUMN_DESCRIPTION(BAND_TITLE = "届け出期間")]
            NoticePeriod = 8,
            [COLUMN_DESCRIPTION(BAND_TITLE = "勤務移動日")]
            TransferDay = 9,
            [COLUMN_DESCRIPTION(BAND_TITLE = "事由")]
            Reason = 10,
            [COLUMN_DESCRIPTION(BAND_TITLE = "備考")]
            Note = 11,
            [COLUMN_DESCRIPTION(BAND_TITLE = "承認日時")]
            ApprovalDate = 12,
            [COLUMN_DESCRIPTION(BAND_TITLE = "承認者")]
            ApprovalNo = 13,
            [COLUMN_DESCRIPTION(BAND_TITLE = "削除フラグ")]
            DeleteFlg = 14,
            [COLUMN_DESCRIPTION(BAND_TITLE = "登録日時")]
            EntryDate = 15,
            [COLUMN_DESCRIPTION(BAND_TITLE = "更新日時")]
            UpdateDate = 16,
        };

        /// <summary>
        /// Passes the shared connection string from DBCommon.Instance to MySqlProcess, so every
        /// instance talks to the same database.
        /// </summary>
        public IOAttendanceNotice()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// 文字列値のエスケープ
        /// </summary>
        private static String EscapeText(Object value)
        {
            // A null value becomes an empty string, so a null Reason or Note is stored as ''
            // rather than as SQL NULL.
            if (value == null) return String.Empty;
            // MySqlHelper.EscapeString escapes quote and backslash characters; the callers still
            // wrap the result in single quotes themselves.
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value.ToString());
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
            // Enum.GetValues returns the members in ascending numeric order, so the select list
            // runs PersonCode, AttendanceNo, and so on up to UpdateDate, matching the indexes
            // Reader2Struct reads.
            foreach (TableColumn iToEnum in Enum.GetValues(typeof(TableColumn)))
            {
                wstr = iToEnum.ToString();
                if (!bFirst) { sbSQL.Append(","); }
                // EntryDate and UpdateDate are returned as text in the year/month/day
                // hour:minute:second layout, so DateTime.Parse in Reader2Struct receives a fixed
                // format for those two columns.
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
            // Nothing follows the table name; the caller's clause is appended directly, so it must
            // begin with a space.
            sbSQL.Append(" FROM AttendanceNotice");
            return sbSQL.ToString();
        }

        /// <summary>
        /// AttendanceNoticeテーブルから出退表取出し
        /// </summary>
        /// <param name="data"></param>
        public Boolean SelectAction(
            String AddSQLString, 
            ref List<AttendanceNotice> data,
            Boolean bConnect = true)
        {
            StringBuilder workstr = new StringBuilder();
            ArrayList pSelectBuff = new ArrayList();

            try
            {
                // The full statement is the column list plus the caller's clause, for example "
                // WHERE PersonCode = 100" from CreatePrimarykeyString. It is kept in workstr so
                // the catch block can log exactly what was sent.
                workstr.Append(CreateSelectSQL());
                workstr.Append(AddSQLString);

                // データ取得
                if (ExecuteReader(workstr.ToString(), ref pSelectBuff, bConnect) == false)
                {
                    //NG
                    return false;
                }

                // Rows are appended to whatever the list already holds, and the list is never
                // cleared here. A query that matches no rows still returns true with nothing
                // added.
                foreach (var objwork in pSelectBuff)
                {
                    AttendanceNotice wrk = new AttendanceNotice();
                    // If a row fails to parse, Reader2Struct logs and rethrows, so the select
                    // reports failure.
                    Reader2Struct(((object[])objwork), ref wrk);
                    // Because a failing row rethrows, rows converted before it stay in data even
                    // though the method then returns false.
                    data.Add(wrk);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a failed row conversion or a row that cannot be cast to
                // object[], ends here and becomes a false return, so nothing propagates to the
                // caller.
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
            ref AttendanceNotice data,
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

                // No matching row counts as failure, and in that case data keeps the values it had
                // on entry.
                if (pSelectBuff.Count == 0)
                {
                    return false;
                }

                // Only the first row is converted, and any further matches are ignored. The clause
                // should therefore identify one row, for instance by passing all four key parts to
                // CreatePrimarykeyString.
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
        /// AttendanceNoticeテーブルに新規挿入
        /// </summary>
        /// <param name="wrk"></param>
        public Boolean InsertAction(AttendanceNotice work, Boolean bConnect = true)
        {
            StringBuilder workstr = new StringBuilder();

            try
            {
                workstr.Append("INSERT INTO AttendanceNotice");
                workstr.Append("(");
                Boolean bFirst = true;
                // The column list comes from the enum, while the values below are written by hand.
                // Both must stay in the same order, or values land in the wrong columns.
                foreach (TableColumn iToEnum in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst) { workstr.Append(", "); }
                    workstr.Append(iToEnum.ToString());
                    bFirst = false;
                }
                workstr.Append(") VALUES (");
                // Numeric fields are written unquoted, using the default ToString of each value.
                workstr.AppendFormat("  {0}", work.PersonCode);
                workstr.AppendFormat(", {0}", work.AttendanceNo);
                workstr.AppendFormat(", {0}", work.AttendanceMonth);
                workstr.AppendFormat(", {0}", work.OrderNo);
                workstr.AppendFormat(", {0}", work.DepartmentCode);
                workstr.AppendFormat(", {0}", work.HolidayReason);
                // FromDate, ToDate, EntryDate and UpdateDate are written as the DateTime's default
                // text for the current culture. STR_TO_DATE reads that text as year/month/day
                // hour:minute:second, so the culture must produce that layout.
                workstr.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.FromDate);
                workstr.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.ToDate);
                workstr.AppendFormat(", {0}", work.NoticePeriod);
                // TransferDay keeps only its date part, in the culture's short date form, which
                // must match '%Y/%m/%d'.
                workstr.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.TransferDay.ToShortDateString());
                // Only the two text columns are quoted, and only after escaping.
                workstr.AppendFormat(", '{0}'", EscapeText(work.Reason));
                workstr.AppendFormat(", '{0}'", EscapeText(work.Note));
                // ApprovalDate holds an integer in the data object and is written as a plain
                // number, not through STR_TO_DATE.
                workstr.AppendFormat(", {0}", work.ApprovalDate);
                workstr.AppendFormat(", {0}", work.ApprovalNo);
                workstr.AppendFormat(", {0}", work.DeleteFlg);
                // Unlike UpdateAction, the insert takes both EntryDate and UpdateDate from the
                // object rather than from NOW().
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
                // Exceptions raised while formatting or executing are logged together with the
                // statement as far as it was built, and are reported as false.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, workstr.ToString());
                return false;
            }
        }

        /// <summary>
        /// AttendanceNoiceテーブルに新規挿入(複数)
        /// </summary>
        /// <param name="data"></param>
        public Boolean InsertAction(List<AttendanceNotice> data, Boolean bConnect = true)
        {
            StringBuilder workstr = new StringBuilder();

            try
            {
                // 処理取りまとめのための境界を作る
                Boolean bFirst = true;

                // All rows go into one multi-row INSERT statement, which is sent through a single
                // ExecuteNonQuery call rather than one call per row.
                workstr.Append("INSERT INTO AttendanceNotice");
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
                // bFirst is reset after the column list so a comma goes before every row tuple
                // except the first; two rows give " (...), (...)".
                foreach (var iData in data)
                {
                    if (bFirst)
                    { workstr.Append(" ("); }
                    else
                    { workstr.Append(", ("); }

                    // This value layout repeats the single-row InsertAction field for field, so a
                    // change to one must also be made to the other.
                    workstr.AppendFormat("  {0}", iData.PersonCode);
                    workstr.AppendFormat(", {0}", iData.AttendanceNo);
                    workstr.AppendFormat(", {0}", iData.AttendanceMonth);
                    workstr.AppendFormat(", {0}", iData.OrderNo);
                    workstr.AppendFormat(", {0}", iData.DepartmentCode);
                    workstr.AppendFormat(", {0}", iData.HolidayReason);
                    workstr.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", iData.FromDate);
                    workstr.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", iData.ToDate);
                    workstr.AppendFormat(", {0}", iData.NoticePeriod);
                    workstr.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", iData.TransferDay.ToShortDateString());
                    workstr.AppendFormat(", '{0}'", EscapeText(iData.Reason));
                    workstr.AppendFormat(", '{0}'", EscapeText(iData.Note));
                    workstr.AppendFormat(", {0}", iData.ApprovalDate);
                    workstr.AppendFormat(", {0}", iData.ApprovalNo);
                    workstr.AppendFormat(", {0}", iData.DeleteFlg);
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
        /// AttendanceNoticeテーブル更新
        /// </summary>
        /// <param name="data"></param>
        public Boolean UpdateAction(
            String AddSQLString,
            AttendanceNotice data,
            Boolean bConnect = true)
        {
            StringBuilder workstr = new StringBuilder();

            try
            {
                // Every column except EntryDate is overwritten from data, key columns included.
                // Data must therefore carry the row's current key values unless the row is meant
                // to move to a new key.
                workstr.Append("UPDATE AttendanceNotice");
                workstr.Append(" SET");
                workstr.AppendFormat(" PersonCode = {0}", data.PersonCode);
                workstr.AppendFormat(", AttendanceNo = {0}", data.AttendanceNo);
                workstr.AppendFormat(", AttendanceMonth = {0}", data.AttendanceMonth);
                workstr.AppendFormat(", OrderNo = {0}", data.OrderNo);
                workstr.AppendFormat(", DepartmentCode = {0}", data.DepartmentCode);
                workstr.AppendFormat(", HolidayReason = {0}", data.HolidayReason);
                workstr.AppendFormat(", FromDate = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.FromDate);
                workstr.AppendFormat(", ToDate = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.ToDate);
                workstr.AppendFormat(", NoticePeriod = {0}", data.NoticePeriod);
                workstr.AppendFormat(", TransferDay = STR_TO_DATE('{0}','%Y/%m/%d')", data.TransferDay.ToShortDateString());
                workstr.AppendFormat(", Reason = '{0}'", EscapeText(data.Reason));
                workstr.AppendFormat(", Note = '{0}'", EscapeText(data.Note));
                workstr.AppendFormat(", ApprovalDate = {0}", data.ApprovalDate);
                workstr.AppendFormat(", ApprovalNo = {0}", data.ApprovalNo);
                workstr.AppendFormat(", DeleteFlg = {0}", data.DeleteFlg);
                // UpdateDate comes from the database clock; data.UpdateDate is ignored.
                workstr.Append(", UpdateDate = NOW()");
                // AddSQLString follows the SET list directly, so it must start with a space and
                // carry the WHERE clause. An empty string applies the update to every row.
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
        /// AttendanceNoticeテーブル削除
        /// </summary>
        /// <param name="data"></param>
        public Boolean DeleteAction(
            String AddSQLString,
            Boolean bConnect = true)
        {
            StringBuilder workstr = new StringBuilder();

            try
            {
                // The statement is "DELETE FROM AttendanceNotice" followed directly by
                // AddSQLString, for example " WHERE PersonCode = 100 AND AttendanceNo = 2". An
                // empty string deletes every row in the table.
                workstr.AppendFormat("{0}{1}", "DELETE FROM AttendanceNotice", AddSQLString);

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
        /// AttendanceNoticeテーブル単項目更新
        /// </summary>
        public Boolean UpdateFeild(
            String strSQL,
            Int32 FeildNo,
            Object value,
            Boolean bConnect = true)
        {
            StringBuilder workstr = new StringBuilder();

            try
            {
                workstr.Append("UPDATE AttendanceNotice");
                workstr.Append(" SET");
                // FeildNo is a TableColumn value passed as an int. Each case unboxes value to the
                // exact type its column needs, so the boxed type must match. A boxed long for
                // PersonCode or a boxed double for NoticePeriod throws InvalidCastException, which
                // is caught, logged and returned as false.
                switch (FeildNo)
                {
                    case (int)TableColumn.PersonCode:
                        workstr.AppendFormat(" PersonCode = {0}", (int)value);
                        break;
                    case (int)TableColumn.AttendanceMonth:
                        workstr.AppendFormat(" AttendanceMonth = {0}", (int)value);
                        break;
                    case (int)TableColumn.OrderNo:
                        workstr.AppendFormat(" OrderNo = {0}", (int)value);
                        break;
                    case (int)TableColumn.AttendanceNo:
                        workstr.AppendFormat(" AttendanceNo = {0}", (int)value);
                        break;
                    case (int)TableColumn.DepartmentCode:
                        workstr.AppendFormat(" DepartmentCode = {0}", (int)value);
                        break;
                    case (int)TableColumn.HolidayReason:
                        workstr.AppendFormat(" HolidayReason = {0}", (int)value);
                        break;
                    case (int)TableColumn.FromDate:
                        // The date columns use the DateTime's default ToString, which must match
                        // the year/month/day hour:minute:second layout STR_TO_DATE expects.
                        workstr.AppendFormat(" FromDate = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", ((DateTime)value).ToString());
                        break;
                    case (int)TableColumn.ToDate:
                        workstr.AppendFormat(" ToDate = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", ((DateTime)value).ToString());
                        break;
                    case (int)TableColumn.NoticePeriod:
                        workstr.AppendFormat(" NoticePeriod = {0}", (float)value);
                        break;
                    case (int)TableColumn.TransferDay:
                        workstr.AppendFormat(" TransferDay = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.Reason:
                        // Reason and Note go through EscapeText, so any object is accepted, its
                        // ToString text is used, and a null becomes an empty string.
                        workstr.AppendFormat(" Reason = '{0}'", EscapeText(value));
                        break;
                    case (int)TableColumn.Note:
                        workstr.AppendFormat(" Note = '{0}'", EscapeText(value));
                        break;
                    case (int)TableColumn.ApprovalDate:
                        workstr.AppendFormat(" ApprovalDate = {0}", (int)value);
                        break;
                    case (int)TableColumn.ApprovalNo:
                        workstr.AppendFormat(" ApprovalNo = {0}", (int)value);
                        break;
                    case (int)TableColumn.DeleteFlg:
                        workstr.AppendFormat(" DeleteFlg = {0}", (int)value);
                        break;
                }
                // Every single-field update also refreshes UpdateDate.
                workstr.Append(", UpdateDate = NOW()");
                // strSQL is appended right after, so it must begin with a space and hold the WHERE
                // clause.
                workstr.Append(strSQL);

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
        /// リードしてきたデータをAttendance構造に値を入れる
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        public void Reader2Struct(Object[] objwrk, ref AttendanceNotice wrk)
        {
            // Expects a row in CreateSelectSQL's column order. Every value goes through ToString
            // and then a culture-dependent Parse, so a NULL in a parsed column, non-numeric text,
            // or a row shorter than seventeen values throws. Fields assigned before the failing
            // one keep their new values.
            try
            {
                wrk.PersonCode = Int32.Parse(objwrk[0].ToString());
                wrk.AttendanceNo = Int32.Parse(objwrk[1].ToString());
                wrk.AttendanceMonth = Int32.Parse(objwrk[2].ToString());
                wrk.OrderNo = Int32.Parse(objwrk[3].ToString());
                wrk.DepartmentCode = Int32.Parse(objwrk[4].ToString());
                wrk.HolidayReason = Int32.Parse(objwrk[5].ToString());
                // FromDate, ToDate and TransferDay are parsed from whatever text the reader's
                // value produces, while EntryDate and UpdateDate arrive already formatted by
                // DATE_FORMAT.
                wrk.FromDate = DateTime.Parse(objwrk[6].ToString());
                wrk.ToDate = DateTime.Parse(objwrk[7].ToString());
                // NoticePeriod is parsed as a float and can hold fractional values.
                wrk.NoticePeriod = float.Parse(objwrk[8].ToString());
                wrk.TransferDay = DateTime.Parse(objwrk[9].ToString());
                // These two fields rely on the column value not being null. A null throws, and the
                // select then reports failure.
                wrk.Reason = objwrk[10].ToString();
                wrk.Note = objwrk[11].ToString();
                wrk.ApprovalDate = Int32.Parse(objwrk[12].ToString());
                wrk.ApprovalNo = Int32.Parse(objwrk[13].ToString());
                wrk.DeleteFlg = Int32.Parse(objwrk[14].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[15].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[16].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
                // Errors are logged and rethrown, so the calling select reports failure.
                throw;
            }
            catch (Exception ex)
            {
                // Other errors, such as a FormatException from Parse, are logged the same way and
                // rethrown.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
                throw;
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
                // The leading space lets the clause be appended straight after a table name or a
                // SET list.
                sbSQL.AppendFormat(" WHERE PersonCode = {0}", PersonCode);

                // A zero means "not given" and drops that condition, so a key part whose real
                // value is 0 cannot be matched. For example, (100, 5) yields " WHERE PersonCode =
                // 100 AND AttendanceNo = 5".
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
                // On error the partial clause built so far is still returned.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL);
            }
            return sbSQL.ToString();
        }

        /// <summary>
        /// 新しい番号を作成する
        /// </summary>
        /// <param name="PersonCode"></param>
        /// <param name="AtNo"></param>
        /// <param name="AtMonth"></param>
        /// <returns></returns>
        public Int32 CreateNewOrderNo(
            Int32 PersonCode,
            Int32 AtNo,
            Int32 AtMonth,
            Boolean bConnect = true
            )
        {
            try
            {
                // ワークエリア
                StringBuilder sbSQL = new StringBuilder();
                ArrayList pSelectBuff = new ArrayList();

                // 一覧取得SQL作成
                sbSQL.Append("Select ifnull(MAX(OrderNo), 0) + 1 As MaxNo From attendancenotice");
                // OrderNo is passed as 0 so the filter covers every entry for the person, number
                // and month; an AtNo or AtMonth of 0 widens the search further. ifnull turns an
                // empty match into 0 + 1 = 1, and with OrderNo values 1, 2 and 3 present the
                // result is 4.
                sbSQL.Append(this.CreatePrimarykeyString(PersonCode, AtNo, AtMonth, 0));

                // データ取得
                if (ExecuteReader(sbSQL.ToString(), ref pSelectBuff, bConnect) == false)
                {
                    // Every failure path, including a failed query, returns 1, the same value an
                    // empty match gives, so callers cannot tell the two cases apart.
                    return 1;
                }

                if (pSelectBuff.Count == 0)
                {
                    return 1;
                }

                // The single row's single column holds the computed number and is converted with
                // CommonMotions.cnvInt.
                return CommonMotions.cnvInt(((object[])(pSelectBuff[0]))[0]);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 1;
            }
        }
    }
}
