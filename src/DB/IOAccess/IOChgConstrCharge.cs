/*
 * Builds MySQL statements for the ChgConstrCharge table as plain text and runs them through the
 * base class's ExecuteReader and ExecuteNonQuery. The TableColumn enum sets the one column order
 * that everything shares. CreateSelectSQL and both INSERT column lists walk the enum, the VALUES
 * lists repeat that order by hand, and Reader2Struct reads result cells at fixed positions 0 to
 * 10. Adding or moving a column therefore means changing all of these together. Callers supply any
 * WHERE or other trailing clause as raw text, such as the one CreatePrimarykeyString returns.
 * Every public method catches its own exceptions, logs them and reports failure as false or 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;

using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;
using ProcessManagement.DataModel;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 工事連絡 担当者入力担当者のデータベースアクセスクラスです。
    /// </summary>
    public class IOChgConstrCharge : MySqlProcess
    {
        /// <summary>ロガー</summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region 定数定義

        #region column

        /// <summary>
        /// テーブルの項目名を定義です。
        /// </summary>
        public enum TableColumn
        {
            /// <summary>工事コード</summary>
            ConstructionCode = 0
            /// <summary>分類</summary>
            ,Division
            /// <summary>SEQNO</summary>
            ,SeqNo
            /// <summary>部課コード</summary>
            ,DepartmentCode
            /// <summary>社員コード</summary>
            ,PersonCode
            /// <summary>工期開始</summary>
            ,StartDate
            /// <summary>工期終了</summary>
            ,CompDate
            /// <summary>出処コード</summary>
            ,SourceCode
            /// <summary>削除フラグ</summary>
            ,DeleteFlg
            /// <summary>作成日時</summary>
            ,EntryDate
            /// <summary>更新日時</summary>
            ,UpdateDate
        }

        #endregion

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public IOChgConstrCharge()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        #endregion

        #region private メソッド

        /// <summary>
        /// SELECT SQLを作成します。
        /// </summary>
        /// <returns>SQL文字列</returns>
        private string CreateSelectSQL()
        {
            // Builds the column list by walking TableColumn, so the SELECT list always has the
            // same order and count as the enum, and Reader2Struct's indexes 0 to 10 line up with
            // it.
            StringBuilder sbSql = new StringBuilder();
            // Keeps the comma out of the first column only; it is cleared at the end of every
            // pass, so every later column gets a leading comma.
            bool bFirst = true;
            string strColumn = string.Empty;

            sbSql.Append("SELECT");

            // Enum.GetValues returns the members sorted by value, here 0 to 10, which is the
            // declaration order.
            foreach (TableColumn item in Enum.GetValues(typeof(TableColumn)))
            {
                // The member name is used directly as the column name, so renaming an enum member
                // renames the column in every generated statement.
                strColumn = item.ToString();
                if (!bFirst)
                {
                    sbSql.Append(",");
                }

                //作成日や更新日はYYYY／MM／DD hh：mm：ssの形式に変換する
                if (strColumn.Equals(TableColumn.EntryDate.ToString())
                    || strColumn.Equals(TableColumn.UpdateDate.ToString()))
                {
                    // Returns the two timestamps as year/month/day hour:minute:second text, which
                    // Reader2Struct turns back into DateTime with DateTime.Parse; StartDate and
                    // CompDate are selected as raw values.
                    sbSql.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", strColumn);
                }
                else
                {
                    sbSql.AppendFormat(" {0}", strColumn);
                }

                bFirst = false;
            }

            // No space follows the table name, so any clause appended after this text must begin
            // with a space, for example " WHERE ConstructionCode = 100".
            sbSql.Append(" FROM ChgConstrCharge");

            return sbSql.ToString();
        }
        #endregion

        #region public メソッド

        /// <summary>
        /// ChgConstrChargeテーブルから指定条件のデータを取得します。
        /// </summary>
        /// <param name="AddSQLString">条件句</param>
        /// <param name="data">取得データ保存先List</param>
        /// <param name="bConnect">データベースに接続の有無</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool SelectAction(string AddSQLString, ref List<ChgConstrCharge> data, bool bConnect = true)
        {
            // Rows are appended to the caller's list without clearing it first, so existing
            // entries stay and repeated calls accumulate.
            StringBuilder sbSql = new StringBuilder();
            ArrayList readerData = new ArrayList();

            try
            {
                sbSql.Append(CreateSelectSQL());
                // The caller's clause is appended as is; an empty string selects every row of the
                // table.
                sbSql.Append(AddSQLString);

                // When the query fails, the method returns before anything is added to data.
                if (!ExecuteReader(sbSql.ToString(), ref readerData, bConnect))
                {
                    return false;
                }

                // Each row arrives as an object array whose cells follow the SELECT list order
                // built above.
                foreach (object[] objwrk in readerData)
                {
                    ChgConstrCharge wrk = new ChgConstrCharge();
                    // Reader2Struct in this class logs conversion errors and returns without
                    // throwing, so each row is still added even if some of its fields were left
                    // unset.
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception ex)
            {
                // The log line carries the full SQL text, so the failing statement can be read
                // from the log.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// ChgConstrChargeテーブルから指定条件のデータを取得します。
        /// </summary>
        /// <param name="AddSQLString">条件句</param>
        /// <param name="data">取得データ保存先Struct</param>
        /// <param name="bConnect">データベースに接続の有無</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool SelectAction(string AddSQLString, ref ChgConstrCharge data, bool bConnect = true)
        {
            // Fills the caller's struct in place through ref instead of returning a new value.
            StringBuilder sbSql = new StringBuilder();
            ArrayList readerData = new ArrayList();

            try
            {
                sbSql.Append(CreateSelectSQL());
                sbSql.Append(AddSQLString);

                if (!ExecuteReader(sbSql.ToString(), ref readerData, bConnect))
                {
                    return false;
                }

                // An empty result returns false, the same value as a failed query, and data is
                // left unchanged in both cases.
                if (readerData.Count == 0)
                {
                    return false;
                }

                // Only the first row is copied and the rest are ignored, so the clause should
                // match one row, such as the full key from CreatePrimarykeyString(100, 2, 3).
                foreach (object[] objwrk in readerData)
                {
                    Reader2Struct(objwrk, ref data);
                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// ChgConstrChargeテーブルにデータを追加します。
        /// </summary>
        /// <param name="work">INSERT値保持Struct</param>
        /// <param name="bConnect">データベースに接続の有無</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool InsertAction(ChgConstrCharge work, bool bConnect = true)
        {
            // Writes one row with every column, including EntryDate and UpdateDate taken from the
            // struct.
            StringBuilder sbSql = new StringBuilder();

            try
            {
                bool bFirst = true;

                sbSql.Append("INSERT INTO ChgConstrCharge");
                sbSql.Append(" (");

                // The column list comes from the enum; the VALUES list below is written by hand
                // and must keep the same 11-column order.
                foreach (TableColumn item in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst)
                    {
                        sbSql.Append(", ");
                    }

                    sbSql.Append(item.ToString());

                    bFirst = false;
                }

                sbSql.Append(") VALUES (");
                // Integer fields are placed inline without quotes.
                sbSql.AppendFormat("  {0}", work.ConstructionCode);
                sbSql.AppendFormat(", {0}", work.Division);
                sbSql.AppendFormat(", {0}", work.SeqNo);
                sbSql.AppendFormat(", {0}", work.DepartmentCode);
                sbSql.AppendFormat(", {0}", work.PersonCode);
                // ToShortDateString uses the current culture's short date pattern, while
                // STR_TO_DATE expects year/month/day separated by slashes, so the two agree only
                // under a culture whose short date has that form.
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.StartDate.ToShortDateString());
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.CompDate.ToShortDateString());
                sbSql.AppendFormat(", {0}", work.SourceCode);
                sbSql.AppendFormat(", {0}", work.DeleteFlg);

                #region 作成日・更新日
                // Timestamps are written through the DateTime's default ToString for the current
                // culture and read back with a pattern that includes hour, minute and second.
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                #endregion

                sbSql.Append(")");

                // A false result from ExecuteNonQuery is passed straight back to the caller.
                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// ChgConstrChargeテーブルに複数データを追加します。
        /// </summary>
        /// <param name="data">INSERT値保持Struct</param>
        /// <param name="bConnect">データベースに接続の有無</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool InsertAction(List<ChgConstrCharge> data, bool bConnect = true)
        {
            // Sends all rows in one INSERT statement that is executed once.
            StringBuilder sbSql = new StringBuilder();

            try
            {
                bool bFirst = true;

                sbSql.Append("INSERT INTO ChgConstrCharge");
                sbSql.Append(" (");

                foreach (TableColumn item in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst)
                    {
                        sbSql.Append(", ");
                    }

                    sbSql.Append(item.ToString());

                    bFirst = false;
                }

                // The column list is built once; each element of data then adds one parenthesised
                // tuple.
                sbSql.Append(") VALUES");

                // bFirst is reused here so that every tuple except the first is preceded by ", ".
                bFirst = true;
                // With an empty list the text ends at VALUES with no tuple, the database rejects
                // it, and the method returns false.
                foreach (ChgConstrCharge work in data)
                {
                    if (bFirst)
                    {
                        sbSql.Append(" (");
                    }
                    else
                    {
                        sbSql.Append(", (");
                    }

                    // Values follow the same order and formatting as the single-row InsertAction.
                    sbSql.AppendFormat("  {0}", work.ConstructionCode);
                    sbSql.AppendFormat(", {0}", work.Division);
                    sbSql.AppendFormat(", {0}", work.SeqNo);
                    sbSql.AppendFormat(", {0}", work.DepartmentCode);
                    sbSql.AppendFormat(", {0}", work.PersonCode);
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.StartDate.ToShortDateString());
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.CompDate.ToShortDateString());
                    sbSql.AppendFormat(", {0}", work.SourceCode);
                    sbSql.AppendFormat(", {0}", work.DeleteFlg);

                    #region 作成日・更新日
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    #endregion

                    sbSql.Append(")");
                    bFirst = false;
                }

                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// ChgConstrChargeテーブルの指定条件のデータを更新します。
        /// </summary>
        /// <param name="AddSQLString">条件句</param>
        /// <param name="data">UPDATE値保持Struct</param>
        /// <param name="bConnect">データベースに接続の有無</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool UpdateAction(string AddSQLString, ChgConstrCharge data, bool bConnect = true)
        {
            // Sets every column except EntryDate, then appends the caller's clause to choose the
            // rows.
            StringBuilder sbSql = new StringBuilder();

            try
            {
                sbSql.Append("UPDATE ChgConstrCharge");
                sbSql.Append(" SET");
                // The key columns ConstructionCode, Division and SeqNo are written as well, so a
                // clause that matches the old key moves the row to the key values held in data.
                sbSql.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode);
                sbSql.AppendFormat(", Division = {0}", data.Division);
                sbSql.AppendFormat(", SeqNo = {0}", data.SeqNo);
                sbSql.AppendFormat(", DepartmentCode = {0}", data.DepartmentCode);
                sbSql.AppendFormat(", PersonCode = {0}", data.PersonCode);
                sbSql.AppendFormat(", StartDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.StartDate.ToShortDateString());
                sbSql.AppendFormat(", CompDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.CompDate.ToShortDateString());
                sbSql.AppendFormat(", SourceCode = {0}", data.SourceCode);
                sbSql.AppendFormat(", DeleteFlg = {0}", data.DeleteFlg);

                #region 更新日
                // UpdateDate is taken from the server clock with NOW(), and data.UpdateDate is
                // ignored.
                sbSql.Append(", UpdateDate = NOW()");
                #endregion

                // The clause follows the SET list directly; an empty clause updates every row in
                // the table.
                sbSql.Append(AddSQLString);

                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// ChgConstrChargeテーブルから指定条件のデータを削除します。
        /// </summary>
        /// <param name="AddSQLString">条件句</param>
        /// <param name="bConnect">データベースに接続の有無</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();

            try
            {
                // The caller's clause is appended directly after the table name; an empty clause
                // deletes every row.
                sbSql.AppendFormat("{0}{1}", "DELETE FROM ChgConstrCharge", AddSQLString);

                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// ChgConstrChargeテーブルから指定フィールドのみUPDATEします。
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="Division">分類</param>
        /// <param name="SeqNo">SEQNO</param>
        /// <param name="FeildNo">フィールド番号</param>
        /// <param name="value">変更後の値</param>
        /// <param name="bConnect">データベースに接続の有無</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool UpdateFeild(int ConstructionCode, int Division, int SeqNo, int FeildNo, object value, bool bConnect = true)
        {
            // Changes one column of the rows matched by the key values and stamps UpdateDate with
            // NOW().
            StringBuilder sbSql = new StringBuilder();

            try
            {
                sbSql.Append("UPDATE ChgConstrCharge");
                sbSql.Append(" SET");

                // FeildNo uses the TableColumn numbers 0 to 8; EntryDate and UpdateDate (9 and 10)
                // cannot be set here.
                switch (FeildNo)
                {
                    // フィールドの型変更の場合はここを書き換える
                    case 0:
                        // Unboxing with (int) needs a boxed int exactly; a boxed long, short or
                        // string throws InvalidCastException, which is caught below and returns
                        // false.
                        sbSql.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
                        break;

                    case 1:
                        sbSql.AppendFormat(" Division = {0}", ((int)value).ToString());
                        break;

                    case 2:
                        sbSql.AppendFormat(" SeqNo = {0}", ((int)value).ToString());
                        break;

                    case 3:
                        sbSql.AppendFormat(" DepartmentCode = {0}", ((int)value).ToString());
                        break;

                    case 4:
                        sbSql.AppendFormat(" PersonCode = {0}", ((int)value).ToString());
                        break;

                    case 5:
                        // Cases 5 and 6 need a boxed DateTime, and the date goes through the same
                        // short-date text and STR_TO_DATE pair as InsertAction.
                        sbSql.AppendFormat(" StartDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;

                    case 6:
                        sbSql.AppendFormat(" CompDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;

                    case 7:
                        sbSql.AppendFormat(" SourceCode = {0}", ((int)value).ToString());
                        break;

                    case 8:
                        sbSql.AppendFormat(" DeleteFlg = {0}", ((int)value).ToString());
                        break;
                }

                #region 更新日
                // Written with a leading comma, so it follows the single assignment added by the
                // switch.
                sbSql.Append(", UpdateDate = NOW()");
                #endregion

                // Zero for Division or SeqNo drops that filter, so UpdateFeild(100, 0, 0, 8, 1)
                // sets DeleteFlg to 1 on every row with ConstructionCode 100.
                sbSql.Append(CreatePrimarykeyString(ConstructionCode, Division, SeqNo));

                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Unlike the other handlers in this class, this log line leaves out the SQL text.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// IOManageメソッドの戻り値からStructへ変換します
        /// </summary>
        /// <param name="objwrk">数値</param>
        /// <param name="wrk">値保持Struct</param>
        public void Reader2Struct(object[] objwrk, ref ChgConstrCharge wrk)
        {
            // Reads cells by fixed position 0 to 10, which matches the TableColumn order that
            // CreateSelectSQL uses. Every cell goes through ToString and then a Parse.
            try
            {
                // Fields are assigned in order; if a Parse throws, the fields after it keep the
                // values wrk already had.
                wrk.ConstructionCode = int.Parse(objwrk[0].ToString());
                wrk.Division = int.Parse(objwrk[1].ToString());
                wrk.SeqNo = int.Parse(objwrk[2].ToString());
                wrk.DepartmentCode = int.Parse(objwrk[3].ToString());
                wrk.PersonCode = int.Parse(objwrk[4].ToString());
                // StartDate and CompDate arrive as raw column values, so DateTime.Parse reads
                // whatever text their ToString gives under the current culture.
                wrk.StartDate = DateTime.Parse(objwrk[5].ToString());
                wrk.CompDate = DateTime.Parse(objwrk[6].ToString());
                wrk.SourceCode = int.Parse(objwrk[7].ToString());
                wrk.DeleteFlg = int.Parse(objwrk[8].ToString());

                #region 作成日・更新日
                // The timestamps come in as the slash-separated text that DATE_FORMAT produces in
                // CreateSelectSQL.
                wrk.EntryDate = DateTime.Parse(objwrk[9].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[10].ToString());
                #endregion
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller cannot tell that
                // conversion failed.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 引数の値を元に、データベースから取得する際に使用するプライマリーキーの文字列を作成します
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="Division">分類</param>
        /// <param name="SeqNo">SEQNO</param>
        /// <returns>作成した文字列</returns>
        public string CreatePrimarykeyString(int ConstructionCode, int Division = 0, int SeqNo = 0)
        {
            // Returns a clause that starts with a space, so it can be appended directly to the
            // SELECT, UPDATE and DELETE text. A zero Division or SeqNo means the value is not
            // filtered: (100, 2, 0) gives " WHERE ConstructionCode = 100 AND Division = 2". Any
            // nonzero value, including a negative one, is filtered. A stored Division or SeqNo of
            // 0 cannot be picked out on its own.
            StringBuilder sbSql = new StringBuilder();

            try
            {
                sbSql.AppendFormat(" WHERE ConstructionCode = {0}", ConstructionCode);

                if (Division != 0)
                {
                    sbSql.AppendFormat(" AND Division = {0}", Division);
                }
                if (SeqNo != 0)
                {
                    sbSql.AppendFormat(" AND SeqNo = {0}", SeqNo);
                }

                return sbSql.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return string.Empty;
            }
            finally
            {
            }
        }

        /// <summary>
        /// ChgConstrChargeテーブルからSEQNOの最大値を取得します
        /// </summary>
        /// <param name="AddSQLString">条件句</param>
        /// <param name="bConnect">データベースに接続の有無</param>
        /// <returns>SEQNOの最大値</returns>
        public int SelectMaxAddDataCount(string AddSQLString, bool bConnect = true)
        {
            // Returns the largest SeqNo among the rows matching the clause.
            StringBuilder sbSql = new StringBuilder();
            ArrayList readerData = new ArrayList();

            // Stays 0 when the query fails, throws, or matches no rows, so the caller sees the
            // same value in all three cases.
            int maxDataCount = 0;   // 最大値

            try
            {

                // A space separates the table name from the clause here. IFNULL turns the NULL
                // maximum of an empty match into 0: no rows gives 0, and SeqNo values 1, 2 and 5
                // give 5.
                sbSql.AppendFormat("SELECT IFNULL(MAX({0}), 0) FROM ChgConstrCharge {1}", TableColumn.SeqNo.ToString(), AddSQLString);

                if (!ExecuteReader(sbSql.ToString(), ref readerData, bConnect))
                {
                    return maxDataCount;
                }

                // The aggregate returns one row; if more arrived, the last one would win.
                foreach (object[] objwrk in readerData)
                {
                    // A cell whose text is "null" counts as 0.
                    if (objwrk[0].ToString().Equals("null"))
                    {
                        maxDataCount = 0;
                    }
                    else
                    {
                        // A value that does not fit in an int throws here; the catch below logs
                        // it, and the 0 set earlier is returned.
                        maxDataCount = int.Parse(objwrk[0].ToString());
                    }                    
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
            }
            finally 
            {

            }            

            return maxDataCount;

        }

        #endregion

    }
}
