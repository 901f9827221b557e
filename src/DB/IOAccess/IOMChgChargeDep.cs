/*
 * Reads and writes rows of the ChgChargeDep table, converting between result rows and ChgChargeDep
 * objects, through the connection handling inherited from MySqlProcess. Every statement is built
 * as text. A fixed statement head is followed by a caller-supplied tail, such as the WHERE clause
 * from CreatePrimarykeyString, so that tail must begin with a space. The SELECT column order, the
 * ColumnCnt order and the indexes read in Reader2Struct all describe the same seven columns and
 * must change together. Each public action catches exceptions, logs the statement text and reports
 * failure as false instead of throwing.
 */
using System;
using System.Collections;
using System.Text;
using System.Reflection;
using log4net;
using System.Collections.Generic;
using MySql.Data.Types;
using MySql.Data.MySqlClient;
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// Holds no state of its own apart from the logger; the connection string is taken from
    /// DBCommon.Instance when an instance is constructed and handed to MySqlProcess.
    /// </summary>
    public class IOMChgChargeDep:MySqlProcess
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Lists the column names in table order. InsertAction emits them through Enum.GetValues,
        /// which returns members sorted by value, so PersonCode (0) through UpdateDate (6) come out
        /// in the same order as each VALUES tuple. UpdateFeild's field numbers 0 to 4 follow the
        /// same numbering.
        /// </summary>
        public enum ColumnCnt
        {
            PersonCode        =  0,
            StartDate         ,
            CompDate          ,
            DepartmentCode    ,
            DepartmentName    ,
            EntryDate         ,
            UpdateDate        ,
        }

        /// <summary>
        /// インスタンス生成処理
        /// </summary>
        public IOMChgChargeDep()
            : base(ProcessManagement.DB.Core.DBCommon.Instance.DBConnectString)
        { }

        /// <summary>
        /// SELECT文生成
        /// </summary>
        /// <returns>SELECT文</returns>
        private String CreateSelectSQL()
        {
            StringBuilder SQL = new StringBuilder();

            // 構造体に格納されたデータをSQL構文に連結していく。
            SQL.Append("SELECT");
            SQL.Append("  PersonCode");
            // Dates come back as year/month/day text with slashes, which Reader2Struct turns into
            // DateTime with DateTime.Parse; the position of each column in this list is the index
            // it reads.
            SQL.Append(", DATE_FORMAT(StartDate, '%Y/%m/%d')");
            SQL.Append(", DATE_FORMAT(CompDate, '%Y/%m/%d')");
            SQL.Append(", DepartmentCode");
            SQL.Append(", DepartmentName");
            SQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            SQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // No WHERE clause or trailing space is added, so the caller's tail is appended
            // directly after the table name.
            SQL.Append(" FROM ChgChargeDep");

            return SQL.ToString();
        }

        /// <summary>
        /// SELECT文実行処理
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="data">取得データ</param>
        /// <returns>true:正常終了,false:異常終了</returns>
        public bool SelectAction(string AddSQLString, ref List<ChgChargeDep> data, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            ArrayList ReadAL = new ArrayList();
            try
            {
                SQL.Append(CreateSelectSQL());
                // AddSQLString is appended verbatim; an empty string selects every row.
                SQL.Append(AddSQLString);
                // ExecuteReader fills ReadAL with one object[] per row; a false result ends the
                // method before data is touched.
                if (!this.ExecuteReader(SQL.ToString(), ref ReadAL, bConnect)) { return false; }
                // Rows are appended to whatever data already holds, because the caller's list is
                // not cleared; zero rows still returns true.
                foreach (var item in ReadAL)
                {
                    ChgChargeDep wrk = new ChgChargeDep();
                    // Reader2Struct logs parse errors itself and does not rethrow, so a row that
                    // fails to parse is still added, with only the fields set before the failure.
                    this.Reader2Struct((object[])item, ref wrk);
                    data.Add(wrk);
                }
                return true;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, SQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// SELECT文実行処理
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="data">取得データ</param>
        /// <param name="bConnect">接続状態（true:自動接続/切断,false:手動接続/切断</param>
        /// <returns>true:正常終了,false:異常終了</returns>
        public bool SelectAction(string AddSQLString, ref ChgChargeDep data, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            ArrayList ReadAL = new ArrayList();
            try
            {
                SQL.Append(CreateSelectSQL());
                SQL.Append(AddSQLString);
                if (!this.ExecuteReader(SQL.ToString(), ref ReadAL, bConnect)) { return false; }
                // Unlike the list overload, finding no row is reported as false, the same result a
                // failed query gives.
                if (ReadAL.Count == 0) { return false; }
                // Only the first row is copied into data; any further rows matched by the tail are
                // ignored.
                object[] objwrk = (object[])ReadAL[0];
                this.Reader2Struct(objwrk, ref data);
                return true;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, SQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// INSERT文実行処理
        /// </summary>
        /// <param name="work">挿入データ</param>
        /// <returns>true:正常終了,false:異常終了</returns>
        public bool InsertAction(ChgChargeDep work, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            try
            {
                // 構造体に格納されたデータをSQL構文に連結していく。
                SQL.Append("INSERT INTO ChgChargeDep");
                SQL.Append(" (");
                //カラムリスト挿入
                bool bFirst = true;
                // Builds the column list from the enum names, giving "PersonCode, StartDate,
                // CompDate, DepartmentCode, DepartmentName, EntryDate, UpdateDate".
                foreach (int value in Enum.GetValues(typeof(ColumnCnt)))
                {
                    if (!bFirst) { SQL.Append(", "); }
                    SQL.Append(((ColumnCnt)value).ToString());
                    bFirst = false;
                }
                SQL.Append(") VALUES (");
                SQL.AppendFormat("  {0}", work.PersonCode);
                // ToShortDateString follows the current culture, and STR_TO_DATE only accepts the
                // result when that culture writes dates as year/month/day with slashes.
                SQL.AppendFormat(", STR_TO_DATE('{0}', '%Y/%m/%d')", work.StartDate.ToShortDateString());
                SQL.AppendFormat(", STR_TO_DATE('{0}', '%Y/%m/%d')", work.CompDate.ToShortDateString());
                SQL.AppendFormat(", {0}", work.DepartmentCode);
                // DepartmentName is escaped and quoted; null is stored as an empty string rather
                // than NULL.
                SQL.AppendFormat(",'{0}'", MySqlHelper.EscapeString(work.DepartmentName ?? string.Empty));
                // EntryDate and UpdateDate are written from the object through the default
                // DateTime string, so the same culture rule applies, here with a time part of
                // hours, minutes and seconds.
                SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                SQL.Append(")");
                // 挿入文を実行し担当部署変更情報を挿入する。
                if (!this.ExecuteNonQuery(SQL.ToString(), bConnect)) { return false; }
                return true;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, SQL.ToString());
                return false;
            }
        }


        /// <summary>
        /// INSERT文実行処理
        /// </summary>
        /// <param name="data">挿入データ</param>
        /// <returns>true:正常終了,false:異常終了</returns>
        public bool InsertAction(List<ChgChargeDep> data, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            try
            {
                // 構造体に格納されたデータをSQL構文に連結していく。
                bool bFirst = true;
                SQL.Append("INSERT INTO ChgChargeDep");
                SQL.Append(" (");
                //カラムリスト挿入
                bFirst = true;
                foreach (int value in Enum.GetValues(typeof(ColumnCnt)))
                {
                    if (!bFirst) { SQL.Append(", "); }
                    SQL.Append(((ColumnCnt)value).ToString());
                    bFirst = false;
                }
                SQL.Append(") VALUES");
                bFirst = true;
                // All items go into one multi-row INSERT, so two items give "VALUES (...), (...)"
                // in a single statement; an empty list leaves nothing after VALUES.
                foreach (ChgChargeDep work in data)
                {
                    if (bFirst) SQL.Append(" (");
                    else        SQL.Append(", (");
                    SQL.AppendFormat("  {0}", work.PersonCode);
                    SQL.AppendFormat(", STR_TO_DATE('{0}', '%Y/%m/%d')", work.StartDate.ToShortDateString());
                    SQL.AppendFormat(", STR_TO_DATE('{0}', '%Y/%m/%d')", work.CompDate.ToShortDateString());
                    SQL.AppendFormat(", {0}", work.DepartmentCode);
                    SQL.AppendFormat(",'{0}'", MySqlHelper.EscapeString(work.DepartmentName ?? string.Empty));
                    SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    SQL.Append(")");
                    bFirst = false;
                }
                // 挿入文を実行し担当部署変更情報を挿入する。
                if (!this.ExecuteNonQuery(SQL.ToString(), bConnect)) { return false; }
                return true;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, SQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// UPDATE文実行処理
        /// </summary>
        /// <param name="AddSQLString">更新条件</param>
        /// <param name="data">更新データ</param>
        /// <returns>true:正常終了,false:異常終了</returns>
        public bool UpdateAction(String AddSQLString, ChgChargeDep data, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            try
            {
                // 構造体に格納されたデータをSQL構文に連結していく。
                SQL.Append("UPDATE ChgChargeDep");
                SQL.Append(" SET");
                // Every column except EntryDate is overwritten from data; EntryDate keeps its
                // stored value, and UpdateDate is set from the server clock rather than from
                // data.UpdateDate.
                SQL.AppendFormat("  PersonCode = {0}", data.PersonCode);
                SQL.AppendFormat(", StartDate = STR_TO_DATE('{0}' ,'%Y/%m/%d')", data.StartDate.ToShortDateString());
                SQL.AppendFormat(", CompDate = STR_TO_DATE('{0}' ,'%Y/%m/%d')", data.CompDate.ToShortDateString());
                SQL.AppendFormat(", DepartmentCode = {0}", data.DepartmentCode);
                SQL.AppendFormat(", DepartmentName = '{0}'", MySqlHelper.EscapeString(data.DepartmentName ?? string.Empty));
                SQL.Append(", UpdateDate = NOW()");
                // The tail decides which rows change. The output of CreatePrimarykeyString limits
                // the update to the key it was built from, while an empty tail updates every row
                // of the table.
                SQL.Append(AddSQLString);
                // 更新文を実行して担当部署変更情報を更新する。
                if (!this.ExecuteNonQuery(SQL.ToString(), bConnect)) { return false; }
                return true;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, SQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// DELETE文実行処理
        /// </summary>
        /// <param name="AddSQLString">削除条件</param>
        /// <returns>true:正常終了,false:異常終了</returns>
        public Boolean DeleteAction(String AddSQLString, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            try
            {
                // 構造体に格納されたデータをSQL構文に連結していく。
                SQL.AppendFormat("{0}{1}", "DELETE FROM ChgChargeDep", AddSQLString);
                if (!this.ExecuteNonQuery(SQL.ToString(), bConnect)) { return false; }
                return true;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, SQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// UPDATE文実行処理
        /// </summary>
        /// <param name="PersonCode">社員番号</param>
        /// <param name="StartDate">開始日</param>
        /// <param name="FeildNo">フィールド番号</param>
        /// <param name="value">登録データ</param>
        /// <returns>true:正常終了,false:異常終了</returns>
        public Boolean UpdateFeild(int PersonCode, DateTime StartDate, int FeildNo, object value, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            try
            {
                // 構造体に格納されたデータをSQL構文に連結していく。
                SQL.Append("UPDATE ChgChargeDep");
                SQL.Append(" SET");
                // FeildNo picks the single column to set, numbered as in ColumnCnt. value must
                // have that column's type: int for 0 and 3, DateTime for 1 and 2. Otherwise the
                // cast throws and the catch returns false. A number outside 0 to 4 appends
                // nothing, which leaves SET followed directly by the comma below.
                switch (FeildNo)
                {
                    case 0: SQL.AppendFormat(" PersonCode = {0}", ((int)value).ToString()); break;
                    case 1: SQL.AppendFormat(" StartDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString()); break;
                    case 2: SQL.AppendFormat(" CompDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString()); break;
                    case 3: SQL.AppendFormat(" DepartmentCode = {0}", ((int)value).ToString()); break;
                    // Case 4 takes value.ToString(), so any type is accepted here; the text is
                    // escaped before it is quoted.
                    case 4: SQL.AppendFormat(" DepartmentName = '{0}'", MySqlHelper.EscapeString(value.ToString())); break;
                }
                SQL.Append(", UpdateDate = NOW()");
                // The WHERE clause comes from the key arguments. For example, PersonCode 12 with
                // StartDate DateTime.MinValue yields " Where PersonCode = 12", which updates every
                // row of that person.
                SQL.Append(CreatePrimarykeyString(PersonCode, StartDate));

                if (!this.ExecuteNonQuery(SQL.ToString(), bConnect)) { return false; }
                return true;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, SQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 汎用出庫文字列から構造体へ変換
        /// </summary>
        /// <param name="objwrk">汎用出庫文字列</param>
        /// <param name="wrk">構造体</param>
        public void Reader2Struct(object[] objwrk, ref ChgChargeDep wrk)
        {
            // Columns are read by position in the order CreateSelectSQL emits them. Assignment
            // stops at the first value that fails to parse; the error is logged and swallowed, so
            // wrk keeps the fields set before that point and its earlier contents for the rest.
            try
            {
                wrk.PersonCode                  = int.Parse(objwrk[0].ToString());
                wrk.StartDate                   = DateTime.Parse(objwrk[1].ToString());
                wrk.CompDate                    = DateTime.Parse(objwrk[2].ToString());
                wrk.DepartmentCode              = int.Parse(objwrk[3].ToString());
                wrk.DepartmentName              = objwrk[4].ToString();
                wrk.EntryDate                   = DateTime.Parse(objwrk[5].ToString());
                wrk.UpdateDate                  = DateTime.Parse(objwrk[6].ToString());
            }
            catch (MySqlException exp)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), exp.Message);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), exp.Message);
            }
        }

        /// <summary>
        /// 構造体クリア
        /// </summary>
        /// <param name="wrk">構造体</param>
        public void ClearStruct(ref ChgChargeDep wrk)
        {
            // Resets every field to an empty value; DateTime.MinValue is also the value
            // CreatePrimarykeyString treats as having no start date.
            wrk.PersonCode                  = 0;
            wrk.StartDate                   = DateTime.MinValue;
            wrk.CompDate                    = DateTime.MinValue;
            wrk.DepartmentCode              = 0;
            wrk.DepartmentName              = string.Empty;
            wrk.EntryDate                   = DateTime.MinValue;
            wrk.UpdateDate                  = DateTime.MinValue;
        }

        /// <summary>
        /// プライマリキー条件の文字列を生成
        /// </summary>
        /// <param name="PersonCode">社員番号</param>
        /// <param name="StartDate">開始日</param>
        public String CreatePrimarykeyString(int PersonCode, DateTime StartDate)
        {
            StringBuilder work = new StringBuilder();
            try
            {
                // PersonCode is always part of the condition; the leading space lets the result be
                // appended directly after a table name or a SET list.
                work.AppendFormat(" Where PersonCode = {0}", PersonCode);
                // StartDate narrows the condition only when it differs from DateTime.MinValue;
                // otherwise every row for the person matches.
                if (StartDate != DateTime.MinValue) work.AppendFormat(" And StartDate = STR_TO_DATE('{0}','%Y/%m/%d')", StartDate.ToShortDateString());
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, work.ToString());
            }
            return work.ToString();
        }
    }
}
