/*
 * Reads and writes TranceportDailyData rows, which are identified by PersonCode, AttendanceDate
 * and SeqNo, using MySqlProcess and SQL built from strings in the same way as IORecordKey. The
 * SELECT list is written out by hand, while the INSERT column list comes from the TableColumn
 * enum. Reader2Struct reads each row by enum ordinal, so all three depend on one shared column
 * order. AttendanceDate is passed as date-only 'yyyy/MM/dd' text, and distances are converted
 * through CommonMotions.cnvDouble. CreatePrimarykeyString narrows a condition by date and SeqNo
 * only when those arguments are set, and SelectMaxAddDataCount reads the highest SeqNo matching a
 * caller's condition.
 */
using log4net;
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
    /// Each instance opens its own MySqlProcess on the connection string held by DBCommon.Instance.
    /// </summary>
    public class IOTranceportDailyData :
        MySqlProcess
    {
        #region 定数定義

        #endregion

        //ロガー
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOTranceportDailyData() :
            base(DBCommon.Instance.DBConnectString)
        {
        }

        #endregion

        #region private

        //テーブルのカラムEnum
        public enum TableColumn
        {
              /// <summary>
              /// The ordinals run from PersonCode 0 to UpdateDate 11 and index each result row.
              /// SeqNo is not a member, so it appears in neither the SELECT list nor the INSERT
              /// column list; it is used only in key conditions and in the MAX query.
              /// </summary>
              PersonCode = 0
            , AttendanceDate
            , StartDistance           
            , ComplateDistance
            , TotalDistance            
            , OfficeGoFlg
            , OfficeOutFlg
            , TrancePayGoFlg
            , TrancePayOutFlg
            , WareHouseFlg
            , EntryDate
            , UpdateDate
        }

        /// <summary>
        /// Select文作成
        /// </summary>
        /// <returns>SQL文</returns>
        private string CreateSelectSQL()
        {

            StringBuilder sqlString = new StringBuilder();

            // The columns are listed by hand in the same order as TableColumn. Adding a column
            // means changing both this list and the enum, or Reader2Struct will read the wrong
            // cells.
            sqlString.Append("SELECT");
            sqlString.Append("  PersonCode");
            // AttendanceDate comes back as date-only text, while EntryDate and UpdateDate include
            // the time. All three strings are parsed by DateTime.Parse in Reader2Struct.
            sqlString.Append(", DATE_FORMAT(AttendanceDate, '%Y/%m/%d')");
            sqlString.Append(", StartDistance");
            sqlString.Append(", ComplateDistance");
            sqlString.Append(", TotalDistance");
            sqlString.Append(", OfficeGoFlg");
            sqlString.Append(", OfficeOutFlg");
            sqlString.Append(", TrancePayGoFlg");
            sqlString.Append(", TrancePayOutFlg");
            sqlString.Append(", WareHouseFlg");
            sqlString.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sqlString.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // The text ends at the table name with no trailing space, so callers' AddSQLString
            // must begin with a space.
            sqlString.Append(" FROM TranceportDailyData");


            return sqlString.ToString();
        }

        #endregion

        #region public

        /// <summary>
        /// リスト取得
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref List<TranceportDailyData> data, bool bConnect = true)
        {
            StringBuilder sqlString = new StringBuilder();

            ArrayList arrWork = new ArrayList();

            try
            {

                sqlString.Append(this.CreateSelectSQL());
                // The caller's clause follows the table name directly. For example, " WHERE
                // PersonCode = 10" selects all of that person's rows.
                sqlString.Append(AddSQLString);

                if (!this.ExecuteReader(sqlString.ToString(), ref arrWork, bConnect))
                {
                    return false;
                }

                // Rows are added to the caller's list, not written over it. An empty result
                // returns true and leaves the list unchanged.
                foreach (object[] sWork in arrWork)
                {
                    TranceportDailyData wrk = new TranceportDailyData();
                    // Conversion errors inside Reader2Struct are logged there, so a row that fails
                    // partway is still added with the fields set before the error.
                    this.Reader2Struct(sWork, ref wrk);

                    data.Add(wrk);
                }

                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                            CommonMotions.GetMethodName(2), ex.Message, sqlString.ToString());

                return false;
            }
        }

        /// <summary>
        /// データ取得
        /// </summary>
        /// <param name="AddSQLString">SQL文</param>
        /// <param name="data">データ</param>
        /// <param name="bConnect">接続有無</param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref TranceportDailyData data, bool bConnect = true)
        {
            StringBuilder sqlString = new StringBuilder();

            ArrayList arrWork = new ArrayList();

            try
            {

                sqlString.Append(this.CreateSelectSQL());
                sqlString.Append(AddSQLString);

                if (!this.ExecuteReader(sqlString.ToString(), ref arrWork, bConnect))
                {
                    return false;
                }

                // With zero rows the method returns false and data is not changed, unlike the list
                // overload, which returns true.
                if (arrWork.Count == 0)
                {
                    return false;
                }

                // Only the first row is copied into data. Further rows from a condition that
                // matches more than one row are ignored.
                foreach (object[] sWork in arrWork)
                {
                    this.Reader2Struct(sWork, ref data);
                    break;
                }

                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                            CommonMotions.GetMethodName(2), ex.Message, sqlString.ToString());

                return false;
            }
        }



        /// <summary>
        /// 単一データ追加
        /// </summary>
        /// <param name="work">データ</param>
        /// <param name="bConnect">接続有無</param>
        /// <returns></returns>
        public bool InsertAction(TranceportDailyData work, bool bConnect = true)
        {

            StringBuilder sqlString = new StringBuilder();

            try
            {

                bool first = true;
                sqlString.Append("INSERT INTO TranceportDailyData");
                sqlString.Append(" (");

                // The enum produces all twelve columns, from PersonCode to UpdateDate. The values
                // appended below must match that order one for one.
                foreach (TableColumn sWork in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!first)
                    {
                        sqlString.Append(", ");
                    }
                    sqlString.Append(sWork.ToString());
                    first = false;
                }

                sqlString.Append(") VALUES (");
                sqlString.AppendFormat("  {0}", work.PersonCode);
                // ToShortDateString follows the current culture's short date pattern, while
                // STR_TO_DATE expects '%Y/%m/%d'. The value is stored correctly only when the
                // culture's short date uses that year/month/day layout.
                sqlString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.AttendanceDate.ToShortDateString());
                // The distances and the five flags are written unquoted with their default string
                // conversion, in enum order.
                sqlString.AppendFormat(", {0}", work.StartDistance);
                sqlString.AppendFormat(", {0}", work.ComplateDistance);
                sqlString.AppendFormat(", {0}", work.TotalDistance);
                sqlString.AppendFormat(", {0}", work.OfficeGoFlg);
                sqlString.AppendFormat(", {0}", work.OfficeOutFlg);
                sqlString.AppendFormat(", {0}", work.TrancePayGoFlg);
                sqlString.AppendFormat(", {0}", work.TrancePayOutFlg);
                sqlString.AppendFormat(", {0}", work.WareHouseFlg);
                // EntryDate and UpdateDate are written as full timestamps, parsed with the same
                // pattern that CreateSelectSQL uses to format them.
                sqlString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sqlString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sqlString.Append(")");

                if (!ExecuteNonQuery(sqlString.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                            CommonMotions.GetMethodName(2), ex.Message, sqlString.ToString());

                return false;
            }
        }


        /// <summary>
        /// 複数データ追加
        /// </summary>
        /// <param name="data">データ</param>
        /// <param name="bConnect">接続有無</param>
        /// <returns></returns>
        public bool InsertAction(List<TranceportDailyData> data, bool bConnect = true)
        {

            StringBuilder sqlString = new StringBuilder();

            try
            {

                bool first = true;
                sqlString.Append("INSERT INTO TranceportDailyData");
                sqlString.Append(" (");

                foreach (TableColumn sWork in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!first)
                    {
                        sqlString.Append(", ");
                    }
                    sqlString.Append(sWork.ToString());
                    first = false;
                }

                sqlString.Append(") VALUES");

                bool first2 = true;
                // Each element adds one tuple, with a comma before every tuple after the first, so
                // the whole list goes to the server as a single INSERT. An empty list leaves the
                // text ending at "VALUES".
                foreach (TranceportDailyData wrk in data)
                {
                    if (first2)
                    {
                        sqlString.Append(" (");
                    }
                    else
                    {
                        sqlString.Append(", (");
                    }
                    sqlString.AppendFormat("  {0}", wrk.PersonCode);
                    sqlString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.AttendanceDate.ToShortDateString());
                    sqlString.AppendFormat(", {0}", wrk.StartDistance);
                    sqlString.AppendFormat(", {0}", wrk.ComplateDistance);
                    sqlString.AppendFormat(", {0}", wrk.TotalDistance);
                    sqlString.AppendFormat(", {0}", wrk.OfficeGoFlg);
                    sqlString.AppendFormat(", {0}", wrk.OfficeOutFlg);
                    sqlString.AppendFormat(", {0}", wrk.TrancePayGoFlg);
                    sqlString.AppendFormat(", {0}", wrk.TrancePayOutFlg);
                    sqlString.AppendFormat(", {0}", wrk.WareHouseFlg);
                    sqlString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.EntryDate);
                    sqlString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.UpdateDate);

                    sqlString.Append(")");

                    first2 = false;
                }

                // ExecuteNonQuery receives the caller's bConnect, and its false result is returned
                // unchanged.
                if (!ExecuteNonQuery(sqlString.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                            CommonMotions.GetMethodName(2), ex.Message, sqlString.ToString());

                return false;
            }
        }


        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="AddSQLString">SQL</param>
        /// <param name="data">更新内容</param>
        /// <param name="bConnect">接続有無</param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, TranceportDailyData data, bool bConnect = true)
        {
            StringBuilder sqlString = new StringBuilder();
            try
            {


                sqlString.Append("UPDATE TranceportDailyData");

                sqlString.Append(" SET");
                // Every column except EntryDate is rewritten from data, including the key columns
                // PersonCode and AttendanceDate. UpdateDate always takes the server's NOW(). The
                // row choice comes only from AddSQLString, such as a clause built by
                // CreatePrimarykeyString; an empty clause updates every row.
                sqlString.AppendFormat(" PersonCode = {0}", data.PersonCode);
                sqlString.AppendFormat(",AttendanceDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.AttendanceDate.ToShortDateString());
                sqlString.AppendFormat(",StartDistance = {0} ", data.StartDistance);
                sqlString.AppendFormat(",ComplateDistance = {0} ", data.ComplateDistance);
                sqlString.AppendFormat(",TotalDistance = {0} ", data.TotalDistance);
                sqlString.AppendFormat(",OfficeGoFlg = {0} ", data.OfficeGoFlg);
                sqlString.AppendFormat(",OfficeOutFlg = {0} ", data.OfficeOutFlg);
                sqlString.AppendFormat(",TrancePayGoFlg = {0} ", data.TrancePayGoFlg);
                sqlString.AppendFormat(",TrancePayOutFlg = {0} ", data.TrancePayOutFlg);
                sqlString.AppendFormat(",WareHouseFlg = {0} ", data.WareHouseFlg);

                sqlString.Append(", UpdateDate = NOW()");


                sqlString.Append(AddSQLString);


                if (!ExecuteNonQuery(sqlString.ToString(), bConnect))
                {
                    return false;
                }


                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                            CommonMotions.GetMethodName(2), ex.Message, sqlString.ToString());

                return false;
            }
        }

        /// <summary>
        /// データ削除
        /// </summary>
        /// <param name="AddSQLString">SQL文</param>
        /// <param name="bConnect">接続有無</param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sqlString = new StringBuilder();
            try
            {


                //削除
                sqlString.AppendFormat("{0}{1}", "DELETE FROM TranceportDailyData", AddSQLString);


                // The statement is "DELETE FROM TranceportDailyData" followed by AddSQLString
                // verbatim, so an empty string removes every row.
                if (!ExecuteNonQuery(sqlString.ToString(), bConnect))
                {
                    return false;
                }


                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                            CommonMotions.GetMethodName(2), ex.Message, sqlString.ToString());

                return false;
            }
        }

        /// <summary>
        /// 単一項目更新
        /// </summary>
        /// <param name="PersonCode">キー</param>
        /// <param name="AttendanceDate">キー</param>
        /// <param name="SeqNo">キー</param>
        /// <param name="FeildNo">フィールド</param>
        /// <param name="value">バリュー</param>
        /// <param name="bConnect">connect</param>
        /// <returns></returns>
        public bool UpdateFeild(int PersonCode, DateTime AttendanceDate, int SeqNo, int FeildNo, object value, bool bConnect = true)
        {
            StringBuilder sqlString = new StringBuilder();
            try
            {


                sqlString.Append("UPDATE TranceportDailyData");

                sqlString.Append(" SET");
                // FeildNo is compared against TableColumn ordinals, and value's type must fit the
                // chosen case: int for PersonCode and the flags, DateTime for AttendanceDate, and
                // anything cnvDouble accepts for the distances. A wrong type throws
                // InvalidCastException, which is caught and returns false. For example, FeildNo
                // (int)TableColumn.OfficeGoFlg with value 1 writes "SET OfficeGoFlg = 1,
                // UpdateDate = NOW()".
                switch (FeildNo)
                {
                    case (int)TableColumn.PersonCode:
                        sqlString.AppendFormat(" PersonCode = {0}", (int)value);
                        break;
                    case (int)TableColumn.AttendanceDate:
                        sqlString.AppendFormat(" AttendanceDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.StartDistance:
                        sqlString.AppendFormat(" StartDistance = {0}", CommonMotions.cnvDouble(value));
                        break;
                    case (int)TableColumn.ComplateDistance:
                        sqlString.AppendFormat(" ComplateDistance = {0}", CommonMotions.cnvDouble(value));
                        break;
                    case (int)TableColumn.TotalDistance:
                        sqlString.AppendFormat(" TotalDistance = {0}", CommonMotions.cnvDouble(value));
                        break;
                    case (int)TableColumn.OfficeGoFlg:
                        sqlString.AppendFormat(" OfficeGoFlg = {0}", (int)value);
                        break;
                    case (int)TableColumn.OfficeOutFlg:
                        sqlString.AppendFormat(" OfficeOutFlg = {0}", (int)value);
                        break;
                    case (int)TableColumn.TrancePayGoFlg:
                        sqlString.AppendFormat(" TrancePayGoFlg = {0}", (int)value);
                        break;
                    case (int)TableColumn.TrancePayOutFlg:
                        sqlString.AppendFormat(" TrancePayOutFlg = {0}", (int)value);
                        break;
                    case (int)TableColumn.WareHouseFlg:
                        sqlString.AppendFormat(" WareHouseFlg = {0}", (int)value);
                        break;           
                }                
                sqlString.Append(", UpdateDate = NOW()");
                // The key clause comes from the three key arguments. A DateTime.MinValue date or a
                // SeqNo of 0 drops that condition, so the update then reaches every matching date
                // or sequence for the person.
                sqlString.Append(CreatePrimarykeyString(PersonCode, AttendanceDate, SeqNo));

                if (!ExecuteNonQuery(sqlString.ToString(), bConnect))
                {
                    return false;
                }


                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                            CommonMotions.GetMethodName(2), ex.Message, sqlString.ToString());

                return false;
            }
        }


        /// <summary>
        /// 取得データ変換
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        public void Reader2Struct(object[] objwrk, ref TranceportDailyData wrk)
        {
            try
            {
                // Each field is read by enum ordinal. Any exception is only logged, so wrk keeps
                // new values up to the failing field and its previous values after it.
                wrk.PersonCode = int.Parse(objwrk[(int)TableColumn.PersonCode].ToString());
                wrk.AttendanceDate = DateTime.Parse(objwrk[(int)TableColumn.AttendanceDate].ToString());
                // Distances go through CommonMotions.cnvDouble, which takes the raw cell object;
                // the flags are parsed as int from their text.
                wrk.StartDistance = CommonMotions.cnvDouble(objwrk[(int)TableColumn.StartDistance]); 
                wrk.ComplateDistance = CommonMotions.cnvDouble(objwrk[(int)TableColumn.ComplateDistance]);
                wrk.TotalDistance = CommonMotions.cnvDouble(objwrk[(int)TableColumn.TotalDistance]);
                wrk.OfficeGoFlg = int.Parse(objwrk[(int)TableColumn.OfficeGoFlg].ToString());
                wrk.OfficeOutFlg = int.Parse(objwrk[(int)TableColumn.OfficeOutFlg].ToString());
                wrk.TrancePayGoFlg = int.Parse(objwrk[(int)TableColumn.TrancePayGoFlg].ToString());
                wrk.TrancePayOutFlg = int.Parse(objwrk[(int)TableColumn.TrancePayOutFlg].ToString());
                wrk.WareHouseFlg = int.Parse(objwrk[(int)TableColumn.WareHouseFlg].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                // UpdateDate is the last member, at index 11, so each row must carry at least
                // twelve cells.
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException e)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), e.Message);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), e.Message);
            }
        }

        /// <summary>
        /// プライマリキー文作成
        /// </summary>
        /// <param name="PersonCode">キー</param>
        /// <param name="AttendanceDate">キー</param>
        /// <param name="SeqNo">キー</param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int PersonCode, DateTime AttendanceDate, int SeqNo = 0)
        {
            StringBuilder sqlString = new StringBuilder();

            try
            {
                //条件作成
                sqlString.AppendFormat(" WHERE PersonCode = {0}"
                                        , PersonCode);

                // DateTime.MinValue means "any date". For example, (10, DateTime.MinValue, 0)
                // yields " WHERE PersonCode = 10", which covers all of that person's rows.
                if (AttendanceDate != DateTime.MinValue)
                {
                    sqlString.AppendFormat(" AND AttendanceDate = STR_TO_DATE('{0}','%Y/%m/%d')"
                                            , AttendanceDate.ToShortDateString());
                }

                // A SeqNo of 0 adds no condition. Because 0 is the default, a two-argument call
                // matches every SeqNo for that person and date.
                if (SeqNo != 0)
                {
                    sqlString.AppendFormat(" AND SeqNo = {0}"
                                            , SeqNo);
                }                

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                            CommonMotions.GetMethodName(2), ex.Message, sqlString.ToString());
            }
            return sqlString.ToString();
        }

        /// <summary>
        /// その日最大数を取得
        /// </summary>
        /// <param name="AddSQLString">条件</param>
        /// <param name="bConnect">接続有無</param>
        /// <returns></returns>
        public int SelectMaxAddDataCount(string AddSQLString,bool bConnect = true)
        {
            StringBuilder sqlString = new StringBuilder();
            ArrayList arrWork = new ArrayList();

            int iAnswer = 0;

            try
            {
                // IFNULL turns the MAX of an empty match into 0. For example, matching rows with
                // SeqNo 1, 2 and 3 give 3. The format puts a space after the table name, so
                // AddSQLString can begin directly with WHERE.
                sqlString.AppendFormat("SELECT IFNULL(MAX(SeqNo), 0) FROM TranceportDailyData {0}", AddSQLString);

                if (!this.ExecuteReader(sqlString.ToString(), ref arrWork, bConnect))
                {
                    // A reader failure, a parse failure and no matching rows all return the same
                    // value, 0.
                    return iAnswer;
                }

                // The aggregate yields a single row, so the loop assigns iAnswer once from that
                // row's only column.
                foreach (object[] sWork in arrWork)
                {
                    if (sWork[0].ToString().Equals("null"))
                    {
                        iAnswer = 0;
                    }
                    else
                    {
                        iAnswer = int.Parse(sWork[0].ToString());
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                            CommonMotions.GetMethodName(2), ex.Message, sqlString.ToString());
            }

            return iAnswer;
        }

        #endregion
    }
}
