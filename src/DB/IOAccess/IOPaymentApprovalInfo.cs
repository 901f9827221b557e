/*
 * Reads and writes rows of the PaymentApprovalInfo table, where each row is one approval step
 * keyed by company code, target date, sequence number, line count and approval order. It does this
 * by building SQL text for the ExecuteReader and ExecuteNonQuery methods inherited from
 * MySqlProcess. The NameColumn enum drives both the SELECT list in CreateSelectSQL and the column
 * list of the single-row insert, and its values are also the positions Reader2Struct reads from
 * each returned row. Callers pass the WHERE part of most statements as text, normally from
 * CreatePrimarykeyString, while RowLock takes a FOR UPDATE lock on one fully keyed step.
 * Exceptions are logged with the statement built so far and turned into a false or empty result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using MySql.Data.MySqlClient;

using log4net;

using ProcessManagement.Common;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 支払補助資料登録データクラス
    /// </summary>
    public class IOPaymentApprovalInfo : MySqlProcess
    {
        /// <summary>
        /// log4net
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 登録項目名を示すenum
        /// </summary>
        public enum NameColumn : int
        {
            /// <summary>
            /// 会社コード
            /// </summary>
            CompanyCode,
            /// <summary>
            /// 対象日付
            /// </summary>
            TargetDate,
            /// <summary>
            /// 連番
            /// </summary>
            SeqNo,
            /// <summary>
            /// 行数
            /// </summary>
            LineCount,
            /// <summary>
            /// 承認順
            /// </summary>
            ApprovalNo,
            /// <summary>
            /// 承認者コード
            /// </summary>
            ApprovalPerson,
            /// <summary>
            /// 承認者名
            /// </summary>
            ApprovalPersonName,
            /// <summary>
            /// 承認権限
            /// </summary>
            ApprovalAuthority,
            /// <summary>
            /// 承認日時
            /// </summary>
            ApprovalDate,
            /// <summary>
            /// エントリー日時
            /// </summary>
            EntryDate,
            /// <summary>
            /// 更新日時
            /// </summary>
            UpdateDate
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public IOPaymentApprovalInfo() : base(DBCommon.Instance.DBConnectString) { }

        /// <summary>
        /// SQL文字列リテラル用に値をエスケープします。
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>エスケープ済み文字列</returns>
        private static string EscapeSqlValue(string value)
        {
            // A null approver name becomes an empty string, so the quoted literal around it is
            // stored as ''.
            if (value == null)
            {
                return string.Empty;
            }
            // MySqlHelper.EscapeString escapes quote and backslash characters so the value can sit
            // inside the single quotes the callers add.
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// テーブルのＳｅｌｅｃｔ ＳＱＬ文のひな形を取得します。
        /// </summary>
        /// <returns>SQL文</returns>
        private string CreateSelectSQL()
        {
            // The SELECT list is built from NameColumn and comes out as "SELECT CompanyCode,
            // TargetDate, ..., DATE_FORMAT(ApprovalDate, '%Y/%m/%d'), DATE_FORMAT(EntryDate, ...),
            // DATE_FORMAT(UpdateDate, ...) FROM PaymentApprovalInfo".
            StringBuilder sbuf = new StringBuilder();

            try
            {
                sbuf.Append("SELECT");

                bool bFirst = true;

                string name = string.Empty;

                // Enum.GetValues yields the members in value order, 0 to 10, so each column's
                // position in a result row equals the NameColumn value Reader2Struct uses for it.
                foreach (NameColumn column in Enum.GetValues(typeof(NameColumn)))
                {
                    name = column.ToString();

                    if (!bFirst)
                    {
                        sbuf.Append(",");
                    }

                    // The checks compare enum member names as text, so renaming a member changes
                    // both the selected column and whether these branches match it.
                    if (name.Equals("EntryDate") || name.Equals("UpdateDate"))
                    {
                        sbuf.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", name);
                    }
                    else if (name.Equals("ApprovalDate"))
                    {
                        // ApprovalDate comes back without a time of day, so the DateTime parsed
                        // from it in Reader2Struct is at midnight.
                        sbuf.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d')", name);
                    }
                    else
                    {
                        sbuf.AppendFormat(" {0}", name);
                    }


                    bFirst = false;
                }

                sbuf.Append(" FROM PaymentApprovalInfo");

                return sbuf.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbuf.ToString());

                // On an exception the template is empty, and SelectAction then sends only the
                // AddSQLString text.
                return string.Empty;
            }
        }

        /// <summary>
        /// テーブルのＳｅｌｅｃｔ処理を行います。
        /// </summary>
        /// <param name="AddSQLString">Where句以下のSQL文</param>
        /// <param name="data">取得データリスト</param>
        /// <param name="bConnect">Connect状態(true:接続, false：切断)</param>
        /// <returns>("True:正常", "False:異常")</returns>
        public bool SelectAction(string AddSQLString, ref List<PaymentApprovalInfo> data, bool bConnect = true)
        {
            StringBuilder sbuf = new StringBuilder();
            ArrayList retVal = new ArrayList();
            
            try
            {
                sbuf.Append(this.CreateSelectSQL());
                // AddSQLString follows the table name directly and needs a leading space, which
                // CreatePrimarykeyString output already has; an empty string selects every row.
                sbuf.Append(AddSQLString);

                if (!this.ExecuteReader(sbuf.ToString(), ref retVal, bConnect))
                {
                    return false;
                }

                // Rows are appended after any items already in data. A row that fails to parse is
                // still added, with only the fields Reader2Struct set before the error.
                foreach (object[] strwrk in retVal)
                {
                    PaymentApprovalInfo work = new PaymentApprovalInfo();
                    this.Reader2Struct(strwrk, ref work);
                    data.Add(work);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbuf.ToString());
                return false;
            }
        }

        /// <summary>
        /// テーブルのＳｅｌｅｃｔ処理を行います。
        /// </summary>
        /// <param name="AddSQLString">Where句以下のSQL文</param>
        /// <param name="data">取得データ</param>
        /// <param name="bConnect">Connect状態(true:接続, false：切断)</param>
        /// <returns>("True:正常", "False:異常")</returns>
        public bool SelectAction(string AddSQLString, ref PaymentApprovalInfo data, bool bConnect = true)
        {
            StringBuilder sbuf = new StringBuilder();
            ArrayList retVal = new ArrayList();
            
            try
            {
                sbuf.Append(this.CreateSelectSQL());
                sbuf.Append(AddSQLString);

                // An empty result still returns true here and leaves data as it was, so true alone
                // does not mean a row was found.
                if (!this.ExecuteReader(sbuf.ToString(), ref retVal, bConnect))
                {
                    return false;
                }

                // Only the first row is copied; the clause should match one row, for example a
                // CreatePrimarykeyString call with all five key parts.
                foreach (object[] strwrk in retVal)
                {
                    this.Reader2Struct(strwrk, ref data);
                    break;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbuf.ToString());
                return false;
            }
        }

        /// <summary>
        /// テーブルのＩｎｓｅｒｔ処理を行います。
        /// </summary>
        /// <param name="data">更新データリスト</param>
        /// <param name="bConnect">Connect状態(true:接続, false：切断)</param>
        /// <returns>("True:正常", "False:異常")</returns>
        public bool InsertAction(List<PaymentApprovalInfo> data, bool bConnect = true)
        {
            StringBuilder sbuf = new StringBuilder();
            try
            {
                // Each element gets its own INSERT and its own ExecuteNonQuery call. On the first
                // failure the method returns false, and statements already run for earlier
                // elements are not undone here.
                foreach(PaymentApprovalInfo work in data)
                {
                    // Clearing at the start of each pass keeps the logged SQL limited to the
                    // element that failed.
                    sbuf.Clear();

                    sbuf.Append("INSERT INTO PaymentApprovalInfo");
                    // With no column list, MySQL maps the values to the table's columns in their
                    // defined order, so this value order must match the table's column order.
                    sbuf.Append(" VALUES (");

                    sbuf.AppendFormat("  {0}", work.CompanyCode.ToString());
                    // TargetDate is an int, documented in this class as YYYYMM, and is written
                    // unquoted.
                    sbuf.AppendFormat(", {0}", work.TargetDate.ToString());
                    sbuf.AppendFormat(", {0}", work.SeqNo.ToString());
                    sbuf.AppendFormat(", {0}", work.LineCount.ToString());
                    sbuf.AppendFormat(", {0}", work.ApprovalNo.ToString());
                    sbuf.AppendFormat(", {0}", work.ApprovalPerson.ToString());
                    sbuf.AppendFormat(", '{0}'", EscapeSqlValue(work.ApprovalPersonName));
                    sbuf.AppendFormat(", {0}", work.ApprovalAuthority.ToString());
                    // ApprovalDate keeps only its date part and is read by STR_TO_DATE with
                    // '%Y/%m/%d', so the short date string must come out in year/month/day order
                    // under the current culture.
                    sbuf.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ApprovalDate.ToShortDateString());
                    // EntryDate and UpdateDate both come from NOW(), so the timestamps held in the
                    // object are not written.
                    sbuf.Append(", NOW()");
                    sbuf.Append(", NOW()");

                    sbuf.Append(")");

                    if (!this.ExecuteNonQuery(sbuf.ToString(), bConnect))
                    {
                        return false;
                    }
                } 

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbuf.ToString());
                return false;
            }
        }

        /// <summary>
        /// テーブルのＩｎｓｅｒｔ処理を行います。
        /// </summary>
        /// <param name="data">ワーク構造体</param>
        /// <param name="bConnect">Connect状態(true:接続, false：切断)</param>
        /// <returns>("True:正常", "False:異常")</returns>
        public bool InsertAction(PaymentApprovalInfo data, bool bConnect = true)
        {
            StringBuilder sbuf = new StringBuilder();
            try
            {
                sbuf.Append("INSERT INTO PaymentApprovalInfo");
                sbuf.Append("(");

                var first = true;

                // The column list here comes from NameColumn in value order, so the values
                // appended below must follow the enum order.
                foreach (NameColumn column in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!first)
                    {
                        sbuf.Append(", ");
                    }

                    sbuf.Append(column.ToString());

                    first = false;
                }

                sbuf.Append(") VALUES (");

                sbuf.AppendFormat("  {0}", data.CompanyCode.ToString());
                sbuf.AppendFormat(", {0}", data.TargetDate.ToString());
                sbuf.AppendFormat(", {0}", data.SeqNo.ToString());
                sbuf.AppendFormat(", {0}", data.LineCount.ToString());
                sbuf.AppendFormat(", {0}", data.ApprovalNo.ToString());
                sbuf.AppendFormat(", {0}", data.ApprovalPerson.ToString());
                sbuf.AppendFormat(", '{0}'", EscapeSqlValue(data.ApprovalPersonName));
                sbuf.AppendFormat(", {0}", data.ApprovalAuthority.ToString());
                sbuf.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.ApprovalDate.ToShortDateString());
                sbuf.Append(", NOW()");
                sbuf.Append(", NOW()");

                sbuf.Append(")");

                if (!this.ExecuteNonQuery(sbuf.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbuf.ToString());
                return false;
            }
        }

        /// <summary>
        /// テーブルのＵｐｄａｔｅ処理を行います。
        /// </summary>
        /// <param name="AddSQLString">Where句以下のSQL文</param>
        /// <param name="data">更新データ</param>
        /// <param name="bConnect">Connect状態(true:接続, false：切断)</param>
        /// <returns>("True:正常", "False:異常")</returns>
        public bool UpdateAction(string AddSQLString, PaymentApprovalInfo data, bool bConnect = true)
        {
            StringBuilder sbuf = new StringBuilder();
            try
            {
                sbuf.Append("UPDATE PaymentApprovalInfo");
                sbuf.Append(" SET");

                // All five key columns are rewritten along with the other fields, so data must
                // carry the row's current key unless the key is meant to change; EntryDate is left
                // as it is.
                sbuf.AppendFormat("  CompanyCode = {0}", data.CompanyCode);
                sbuf.AppendFormat(", TargetDate = {0}", data.TargetDate);
                sbuf.AppendFormat(", SeqNo = {0}", data.SeqNo);
                sbuf.AppendFormat(", LineCount = {0}", data.LineCount);
                sbuf.AppendFormat(", ApprovalNo = {0}", data.ApprovalNo);
                sbuf.AppendFormat(", ApprovalPerson = {0}", data.ApprovalPerson);
                sbuf.AppendFormat(", ApprovalPersonName = '{0}'", EscapeSqlValue(data.ApprovalPersonName));
                sbuf.AppendFormat(", ApprovalAuthority = {0}", data.ApprovalAuthority);
                sbuf.AppendFormat(", ApprovalDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.ApprovalDate.ToShortDateString());
                // UpdateDate takes the server time, not data.UpdateDate.
                sbuf.Append(", UpdateDate = NOW()");

                // AddSQLString supplies the WHERE clause, and CreatePrimarykeyString output can be
                // appended directly; an empty string updates every row in the table.
                sbuf.Append(AddSQLString);

                if (!ExecuteNonQuery(sbuf.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbuf.ToString());
                return false;
            }
        }

        /// <summary>
        /// テーブルのＤｅｌｅｔｅ処理を行います。
        /// </summary>
        /// <param name="AddSQLString">Where句以下のSQL文</param>
        /// <param name="bConnect">Connect状態(true:接続, false：切断)</param>
        /// <returns>("True:正常", "False:異常")</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbuf = new StringBuilder();
            try
            {
                // The clause follows the table name directly, so it needs its leading space; with
                // an empty string every row of the table is deleted.
                sbuf.AppendFormat("{0}{1}", "DELETE FROM PaymentApprovalInfo", AddSQLString);

                if (!ExecuteNonQuery(sbuf.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbuf.ToString());
                return false;
            }
        }

        /// <summary>
        /// カラム情報を構造体にセットします。
        /// </summary>
        /// <param name="objwrk">System.Collection.ArrayListのメンバ</param>
        /// <param name="wrk">PaymentApprovalInfo</param>
        public void Reader2Struct(object[] objwrk, ref PaymentApprovalInfo wrk)
        {
            try
            {
                // Positions come from NameColumn and match CreateSelectSQL. A parse error is
                // logged and not rethrown, so the fields before it hold new values while the rest
                // keep what wrk already had.
                wrk.CompanyCode = int.Parse(objwrk[(int)NameColumn.CompanyCode].ToString());
                // TargetDate is stored and read as an integer, such as 202404, not as a date.
                wrk.TargetDate  = int.Parse(objwrk[(int)NameColumn.TargetDate].ToString());
                wrk.SeqNo       = int.Parse(objwrk[(int)NameColumn.SeqNo].ToString());
                wrk.LineCount   = int.Parse(objwrk[(int)NameColumn.LineCount].ToString());
                wrk.ApprovalNo  = int.Parse(objwrk[(int)NameColumn.ApprovalNo].ToString());
                wrk.ApprovalPerson = int.Parse(objwrk[(int)NameColumn.ApprovalPerson].ToString());
                wrk.ApprovalPersonName = objwrk[(int)NameColumn.ApprovalPersonName].ToString();
                wrk.ApprovalAuthority = int.Parse(objwrk[(int)NameColumn.ApprovalAuthority].ToString());
                wrk.ApprovalDate = DateTime.Parse(objwrk[(int)NameColumn.ApprovalDate].ToString());
                wrk.EntryDate   = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());
                wrk.UpdateDate  = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());
            }
            catch (MySqlException myex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), myex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 現在行をロックします
        /// </summary>
        /// <param name="CompanyCode">工事場所コード</param>
        /// <param name="TargetDate">YYYYMM</param>
        /// <param name="SeqNo">連番</param>
        /// <param name="LineCount">行数</param>
        /// <param name="ApprovalNo">承認順</param>
        /// <param name="bConnect">Connect状態(true:接続, false：切断)</param>
        /// <returns>("True:正常", "False:異常")</returns>
        public bool RowLock(int CompanyCode, int TargetDate, int SeqNo, int LineCount, int ApprovalNo,bool bConnect = true)
        {
            StringBuilder sbuf = new StringBuilder();
            ArrayList retVal = new ArrayList();

            try
            {
                // SELECT ... FOR UPDATE holds row locks until the enclosing transaction ends, so
                // the caller needs an open transaction on this connection for the lock to last;
                // under autocommit it is released once the statement completes. All five key parts
                // are always used here.
                sbuf.AppendFormat("select * from PaymentApprovalInfo Where CompanyCode = {0} and " +
                    "TargetDate = {1} and " +
                    "SeqNo = {2} and " +
                    "LineCount = {3} and " +
                    "ApprovalNo = {4} for update;", CompanyCode, TargetDate, SeqNo, LineCount,ApprovalNo);

                // The returned rows are discarded, and the method returns true even when no row
                // matches, so success only means the statement ran.
                if (!this.ExecuteReader(sbuf.ToString(), ref retVal, bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbuf.ToString());
                return false;
            }
        }

        /// <summary>
        /// 主キーの文字列を作成します。
        /// </summary>
        /// <param name="CompanyCode">主キー 工事場所コード</param>
        /// <param name="TargetDate">主キー YYYYMM</param>
        /// <param name="SeqNo">主キー 連番</param>
        /// <param name="LineCount">主キー 行数</param>
        /// <param name="ApprovalNo">主キー 承認順</param>
        /// <returns>主キー文字列文</returns>
        public string CreatePrimarykeyString(int CompanyCode, int TargetDate = -1, int SeqNo = -1, int LineCount = -1, int ApprovalNo = -1)
        {
            StringBuilder sbuf = new StringBuilder();
            try
            {
                // The result starts with a space so it can be appended directly after a table name
                // or SET list; CompanyCode is always included.
                sbuf.AppendFormat(" Where CompanyCode = {0}", CompanyCode);
                // Each later part is tested on its own, and any value above -1, including 0, adds
                // a condition. For example, (10, 202404, -1, 2) gives " Where CompanyCode = 10 and
                // TargetDate = 202404 and LineCount = 2", with SeqNo and ApprovalNo skipped.
                if (TargetDate > -1)
                {
                    sbuf.AppendFormat(" and TargetDate = {0}", TargetDate);
                }
                if (SeqNo > -1)
                {
                    sbuf.AppendFormat(" and SeqNo = {0}", SeqNo);
                }
                if (LineCount > -1)
                {
                    sbuf.AppendFormat(" and LineCount = {0}", LineCount);
                }
                if (ApprovalNo > -1)
                {
                    sbuf.AppendFormat(" and ApprovalNo = {0}", ApprovalNo);
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbuf.ToString());
            }
            return sbuf.ToString();
        }
    }
}
