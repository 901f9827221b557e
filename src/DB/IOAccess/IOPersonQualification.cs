/*
 * Reads and writes rows of the PersonQualification table by building SQL text and running it
 * through the inherited ExecuteReader and ExecuteNonQuery. The NameColumn enum's value order
 * drives the generated SELECT and INSERT column lists and the row indexes read by Reader2Struct,
 * so these must change together. Callers pass condition text as AddSQLString, and
 * CreatePrimarykeyString builds a PersonCode/SeqNo tail for it. ClearStruct resets a record to
 * zero, empty and minimum-date values. The Select, Insert, Update and Delete actions catch
 * exceptions, log them with the SQL built so far, and return false.
 */
using System;
using System.Reflection;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using log4net;
using ProcessManagement.DataModel;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;
using ProcessManagement.Common;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// ＩＯアクセス
    /// </summary>
    public class IOPersonQualification : MySqlProcess
    {
        /// <summary>
        /// ロガーの取得
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region　**************** 列挙型構造体 ****************
        /// <summary>
        /// 列挙構造体 (フィールド配置と同順で設定)
        /// </summary>
        public enum NameColumn : int
        {
            /// <summary>
            /// UpdateDate has no explicit value and so takes 8, one more than EntryDate. It is read
            /// at objwrk[8] in Reader2Struct, so inserting a member before it shifts that index.
            /// </summary>
            PersonCode = 0,
            SeqNo = 1,
            DCode = 2,
            QCode = 3,
            DateOfAcquisition = 4,
            Qualification = 5,
            Notes = 6,
            EntryDate = 7,
            UpdateDate,
        }
        #endregion

        #region　**************** 構築子 ****************
        /// <summary>
        /// 構築子
        /// </summary>
        public IOPersonQualification() : base(DBCommon.Instance.DBConnectString)
        {
        }
        #endregion

        #region　**************** 共通関数 ****************
        /// <summary>
        /// 検索用ＳＱＬを作成する
        /// </summary>
        /// <returns></returns>
        private string CreateSelectSQL()
        {
            //--
            StringBuilder sbSQL = new StringBuilder();
            // Columns are appended with a leading space, so nothing follows SELECT directly.
            sbSQL.Append("SELECT");

            //--
            bool firstFlag = true;
            string strColumnName = string.Empty;
            // Enum.GetValues returns members in value order, which yields "SELECT PersonCode,
            // SeqNo, DCode, QCode, DATE_FORMAT(DateOfAcquisition, '%Y/%m/%d'), Qualification,
            // Notes, DATE_FORMAT(EntryDate, ...), DATE_FORMAT(UpdateDate, ...) FROM
            // PersonQualification".
            foreach (NameColumn citem in Enum.GetValues(typeof(NameColumn)))
            {
                strColumnName = citem.ToString();

                //--
                if (!firstFlag)
                {
                    sbSQL.Append(","); //additional comma
                }
                //--
                if (strColumnName.Equals("EntryDate")
                 || strColumnName.Equals("UpdateDate"))
                {
                    // The timestamps come back as "yyyy/MM/dd HH:mm:ss" text, which Reader2Struct
                    // parses with DateTime.Parse.
                    sbSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", strColumnName);
                }
                else if (strColumnName.Equals("DateOfAcquisition"))
                {
                    // DateOfAcquisition is returned as date-only text and read back by
                    // CommonMotions.cnvDate.
                    sbSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d')", strColumnName);
                }
                else
                {
                    sbSQL.AppendFormat(" {0}", strColumnName);
                }
                //--
                firstFlag = false;
            }
            //--
            sbSQL.Append(" FROM PersonQualification");

            //--
            return sbSQL.ToString();
        }
        #endregion

        #region　**************** 実行処理 ****************
        /// <summary>
        /// 検索処理
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        public bool SelectAction(string AddSQLString, ref List<PersonQualification> data, bool bConnect = true)
        {
            //--
            StringBuilder sbSQL = new StringBuilder();
            ArrayList readarr = new ArrayList();

            // AddSQLString is appended directly after the table name, so it needs its own leading
            // space, as CreatePrimarykeyString provides.
            try
            {
                //--
                sbSQL.Append(CreateSelectSQL());
                //--
                sbSQL.Append(AddSQLString);

                //--
                if (ExecuteReader(sbSQL.ToString(), ref readarr, bConnect) == false) return false;

                //--
                foreach (object[] objwrk in readarr)
                {
                    // Each row becomes a new record appended to the caller's list. The list is not
                    // cleared, so earlier entries remain.
                    PersonQualification wrk = new PersonQualification();
                    // Reader2Struct logs conversion failures instead of throwing, so a row that
                    // fails partway is still added with only some fields set.
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }
            }
            catch (Exception ex)
            {
                // The log carries the SQL text built so far, so the exact statement can be
                // inspected.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                                    CommonMotions.GetMethodName(),
                                    ex.Message,
                                    sbSQL.ToString());
                return false;
            }
            return true;
        }
        /// <summary>
        /// 検索処理
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        public bool SelectAction(string AddSQLString, ref PersonQualification data, bool bConnect = true)
        {
            //--
            StringBuilder sbSQL = new StringBuilder();
            ArrayList readarr = new ArrayList();

            try
            {
                //--
                sbSQL.Append(CreateSelectSQL());
                //--
                sbSQL.Append(AddSQLString);

                //--
                if (ExecuteReader(sbSQL.ToString(), ref readarr, bConnect) == false) return false;

                //--
                if (readarr.Count == 0) return false;

                //--
                object[] objwrk = (object[])readarr[0];
                // Only the first row is used. With zero rows the method has already returned
                // false, leaving data as the caller passed it.
                Reader2Struct(objwrk, ref data);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                                    CommonMotions.GetMethodName(),
                                    ex.Message,
                                    sbSQL.ToString());
                return false;
            }
            return true;
        }
        /// <summary>
        /// 追加処理
        /// </summary>
        /// <param name="data"></param>
        public bool InsertAction(PersonQualification data, bool bConnect = true)
        {
            //--
            StringBuilder sbSQL = new StringBuilder();

            // The column list comes from NameColumn, while the VALUES below are written by hand in
            // the same nine-column order.
            try
            {
                //--
                bool firstFlag = true;
                //--
                sbSQL.Append("INSERT INTO PersonQualification");
                //--
                sbSQL.Append(" (");

                //--
                foreach (NameColumn citem in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!firstFlag)
                    {
                        sbSQL.Append(", "); //additionalcomma
                    }
                    //--
                    sbSQL.Append(citem.ToString());
                    //--
                    firstFlag = false;
                }
                //--
                sbSQL.Append(") VALUES (");

                // The four code columns are inserted unquoted, using their default string form.
                sbSQL.AppendFormat(" {0}", data.PersonCode);
                sbSQL.AppendFormat(", {0}", data.SeqNo);
                sbSQL.AppendFormat(", {0}", data.DCode);
                sbSQL.AppendFormat(", {0}", data.QCode);
                // The short date text depends on the current culture. It must follow
                // year/month/day for STR_TO_DATE with '%Y/%m/%d' to read it.
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.DateOfAcquisition.ToShortDateString());
                // The text columns are escaped and quoted, and a null value becomes ''.
                sbSQL.AppendFormat(",'{0}'", EscapeSqlText(data.Qualification));
                sbSQL.AppendFormat(",'{0}'", EscapeSqlText(data.Notes));
                // EntryDate and UpdateDate use default DateTime formatting under the current
                // culture. That text must match '%Y/%m/%d %H:%i:%s'.
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);

                sbSQL.Append(")");

                //--
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect)) return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                                    CommonMotions.GetMethodName(),
                                    ex.Message,
                                    sbSQL.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// 追加処理　＊データがある場合に一括挿入
        /// </summary>
        /// <param name="data"></param>
        public bool InsertAction(List<PersonQualification> data, bool bConnect = true)
        {
            //--
            StringBuilder sbSQL = new StringBuilder();

            // Every list item is sent in one INSERT statement, with one parenthesised tuple per
            // item.
            try
            {
                //--
                bool firstFlag = true;
                //--
                sbSQL.Append("INSERT INTO PersonQualification");
                //--
                sbSQL.Append(" (");

                //--
                foreach (NameColumn citem in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!firstFlag)
                    {
                        sbSQL.Append(", "); //additionalcomma
                    }
                    //--
                    sbSQL.Append(citem.ToString());
                    //--
                    firstFlag = false;
                }
                //--
                sbSQL.Append(") VALUES");
                //--
                bool firstData = true;
                //--
                foreach (PersonQualification PersonQualification in data)
                {
                    // Only the first tuple has no leading comma. Three items produce "VALUES (
                    // ...), ( ...), ( ...)". An empty list leaves nothing after VALUES, so pass at
                    // least one item.
                    if (firstData)
                    {
                        sbSQL.Append(" (");
                    }
                    else
                    {
                        sbSQL.Append(", (");
                    }

                    // Each tuple repeats the single-row InsertAction values in the same order and
                    // formatting.
                    sbSQL.AppendFormat(" {0}", PersonQualification.PersonCode);
                    sbSQL.AppendFormat(", {0}", PersonQualification.SeqNo);
                    sbSQL.AppendFormat(", {0}", PersonQualification.DCode);
                    sbSQL.AppendFormat(", {0}", PersonQualification.QCode);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", PersonQualification.DateOfAcquisition.ToShortDateString());
                    sbSQL.AppendFormat(",'{0}'", EscapeSqlText(PersonQualification.Qualification));
                    sbSQL.AppendFormat(",'{0}'", EscapeSqlText(PersonQualification.Notes));
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", PersonQualification.EntryDate);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", PersonQualification.UpdateDate);

                    sbSQL.Append(")");

                    //--
                    firstData = false;
                }

                //--
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect)) return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                                    CommonMotions.GetMethodName(),
                                    ex.Message,
                                    sbSQL.ToString());
                return false;
            }
            return true;
        }
        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        public bool UpdateAction(string AddSQLString, PersonQualification data, bool bConnect = true)
        {
            //--
            StringBuilder sbSQL = new StringBuilder();

            // SET also rewrites PersonCode and SeqNo, the columns CreatePrimarykeyString filters
            // on, so the values in data can move a row to a new key. EntryDate is left untouched.
            // An empty AddSQLString leaves no condition and updates every row.
            try
            {
                //--
                sbSQL.Append("UPDATE PersonQualification");
                sbSQL.Append(" SET");
                sbSQL.AppendFormat(" PersonCode = {0}", data.PersonCode);
                sbSQL.AppendFormat(", SeqNo = {0}", data.SeqNo);
                sbSQL.AppendFormat(", DCode =  {0}", data.DCode);
                sbSQL.AppendFormat(", QCode = {0}", data.QCode);
                sbSQL.AppendFormat(", DateOfAcquisition = STR_TO_DATE('{0}','%Y/%m/%d')", data.DateOfAcquisition.ToShortDateString());
                // Here the strings go to EscapeSqlText directly without ToString(), so a null
                // Qualification or Notes is stored as '' rather than raising an exception.
                sbSQL.AppendFormat(", Qualification = '{0}'", EscapeSqlText(data.Qualification));
                sbSQL.AppendFormat(", Notes = '{0}'", EscapeSqlText(data.Notes));
                // UpdateDate is set to the server's current time, and data.UpdateDate is ignored.
                sbSQL.Append(", UpdateDate = NOW()");

                //--
                sbSQL.Append(AddSQLString);

                //--
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect)) return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                                    CommonMotions.GetMethodName(),
                                    ex.Message,
                                    sbSQL.ToString());
                return false;
            }
            return true;
        }
        /// <summary>
        /// 削除処理
        /// </summary>
        /// <param name="AddSQLString"></param>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            //--
            StringBuilder sbSQL = new StringBuilder();

            // The condition comes only from AddSQLString. Passing an empty string deletes every
            // row in the table.
            try
            {
                //--
                sbSQL.AppendFormat("{0}{1}",
                                    "DELETE FROM PersonQualification",
                                    AddSQLString);

                //--
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect)) return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                                    CommonMotions.GetMethodName(),
                                    ex.Message,
                                    sbSQL.ToString());
                return false;
            }
            return true;
        }
        #endregion

        #region　**************** 共通 ****************
        /// <summary> 情報格納 </summary>
        /// <remarks>
        /// オーバーライドしてデータベースに格納されているフィールドの順番から 
        /// 用意された構造体の要素に値を格納させます。 
        /// </remarks>
        public void Reader2Struct(object[] objwrk, ref PersonQualification wrk)
        {
            //-- データベースの情報を工程情報構造体に格納 
            try
            {
                // The indexes 0 to 8 follow NameColumn. The first seven values go through the
                // CommonMotions conversion helpers.
                wrk.PersonCode = CommonMotions.cnvInt(objwrk[0]);
                wrk.SeqNo = CommonMotions.cnvInt(objwrk[1]);
                wrk.DCode = CommonMotions.cnvInt(objwrk[2]);
                wrk.QCode = CommonMotions.cnvInt(objwrk[3]);
                wrk.DateOfAcquisition = CommonMotions.cnvDate(objwrk[4]);
                wrk.Qualification = CommonMotions.cnvString(objwrk[5]);
                wrk.Notes = CommonMotions.cnvString(objwrk[6]);
                // The two timestamps use DateTime.Parse on the formatted text from
                // CreateSelectSQL. A value that will not parse throws into the catch below,
                // leaving EntryDate or UpdateDate as they were.
                wrk.EntryDate = DateTime.Parse(objwrk[7].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[8].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException mex)
            {
                // Errors are only logged, so a caller gets back a partly filled struct with no
                // failure signal.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}",
                                    CommonMotions.GetMethodName(),
                                    mex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                                    CommonMotions.GetMethodName(),
                                    ex.Message);
            }
        }
        /// <summary>
        /// 構造体初期化
        /// </summary>
        /// <returns></returns>
        public void ClearStruct(ref PersonQualification wrk)
        {
            // Numbers are reset to 0, text to empty strings and dates to DateTime.MinValue. This
            // gives a known starting state before filling or comparing a record.
            wrk.PersonCode = 0;
            wrk.SeqNo = 0;
            wrk.DCode = 0;
            wrk.QCode = 0;
            wrk.DateOfAcquisition = DateTime.MinValue.Date;
            wrk.Qualification = string.Empty;
            wrk.Notes = string.Empty;
            wrk.EntryDate = DateTime.MinValue;
            wrk.UpdateDate = DateTime.MinValue;
        }

        /// <summary>
        /// 主キー条件文生成
        /// </summary>
        /// <param name="PersonCode"></param>
        /// <param name="SeqNo"></param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int PersonCode, int SeqNo = 0)
        {
            //--
            StringBuilder sbSQL = new StringBuilder();

            // The clause starts with a space so it can follow the table name directly. PersonCode
            // 12 with SeqNo 3 gives " Where PersonCode = 12 AND SeqNo = 3".
            try
            {
                //--
                sbSQL.AppendFormat(" Where PersonCode = {0}", PersonCode);
                // Any SeqNo other than 0, including a negative one, adds the condition. The
                // default of 0 matches all rows for the person.
                if (SeqNo != 0)
                {
                    sbSQL.AppendFormat(" AND SeqNo = {0}", SeqNo);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                                    CommonMotions.GetMethodName(),
                                    ex.Message,
                                    sbSQL.ToString());
            }
            return sbSQL.ToString();
        }
        /// <summary>
        /// 文字列値をＳＱＬ用にエスケープする
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlText(string value)
        {
            // A null value becomes an empty string, so callers always wrap a non-null string in
            // quotes.
            if (value == null) return string.Empty;
            // MySqlHelper.EscapeString escapes quote and backslash characters, so the value stays
            // inside the single quotes placed around it.
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }
        #endregion　共通
    }
}
