/*
 * Reads and writes rows of the SystemExecute table using SQL text built in a StringBuilder and run
 * through the inherited ExecuteReader and ExecuteNonQuery, with bConnect passed through. Both
 * SelectAction overloads start from CreateSelectSQL and map rows by position with Reader2Struct:
 * one fills a list, the other fills a single record. Inserts take their column list from the
 * TableColumn enum. UpdateFeild also uses that enum's integer values to choose which column to
 * set, and CreatePrimarykeyString supplies its Where clause. Methods that run SQL catch
 * exceptions, log them with the statement text, and return false.
 */
using System;
using System.Reflection;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using log4net;
using MySql.Data.MySqlClient;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// Data-access class for the SystemExecute table, opened on the connection string held by
    /// DBCommon.Instance when it is constructed.
    /// </summary>
    public class IOSystemExecute : MySqlProcess
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOSystemExecute()
            : base(DBCommon.Instance.DBConnectString)
        { }

        #region <<valiable>>
        /// <summary>
        /// Member order is the INSERT column order, and each member's implicit integer value,
        /// PrimaryCode 0 through UpdateDate 5, is the field number that UpdateFeild compares
        /// against.
        /// </summary>
        public enum TableColumn
        {
            PrimaryCode,
            TargetDate,
            SystemVersion,
            UpDateCopyVersion,
            EntryDate,
            UpdateDate,
        }
        #endregion

        #region << Interface >>
        /// <summary>
        /// Select文作成
        /// </summary>
        /// <returns></returns>
        private String CreateSelectSQL()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT");
            sb.Append("  PrimaryCode");
            // TargetDate comes back as date-only text and the timestamps with time, so
            // Reader2Struct can parse each with Convert.ToDateTime. The order of these six columns
            // fixes the indices Reader2Struct reads.
            sb.Append(", DATE_FORMAT(TargetDate, '%Y/%m/%d')");
            sb.Append(", SystemVersion");
            sb.Append(", UpDateCopyVersion");
            sb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            sb.Append(" FROM SystemExecute");

            return sb.ToString();
        }
        /// <summary>
        /// SystemExecuteテーブルデータの情報を返す
        /// </summary>
        /// <param name="AddSQLString">付加する"Where"句</param>
        /// <param name="data">結果が返されるリストデータ</param>
        /// <returns>成功    True
        ///          失敗    False</returns>
        public bool SelectAction(String AddSQLString, ref List<SystemExecute> data ,bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList arlist = new ArrayList();
            try
            {
                sb.Append(CreateSelectSQL());
                // AddSQLString must begin with a space, as the string from CreatePrimarykeyString
                // does. Results are appended to data, which is not cleared first.
                sb.Append(AddSQLString);
                if (ExecuteReader(sb.ToString(), ref arlist, bConnect) == false)
                {
                    return false;
                }
                foreach (object[] objwrk in arlist)
                {
                    SystemExecute wrk = new SystemExecute();
                    Reader2Struct(objwrk, ref wrk);

                    data.Add(wrk);
                }
                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sb.ToString());
                return false;
            }
        }
        /// <summary>
        /// SystemExecuteテーブルデータの情報を返す
        /// </summary>
        /// <param name="AddSQLString">付加する"Where"句</param>
        /// <param name="data">結果が返されるデータ</param>
        /// <returns>成功    True
        ///          失敗    False</returns>
        public bool SelectAction(String AddSQLString, ref SystemExecute data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList arlist = new ArrayList();
            try
            {
                sb.Append(CreateSelectSQL());
                sb.Append(AddSQLString);
                if (ExecuteReader(sb.ToString(), ref arlist, bConnect) == false)
                {
                    return false;
                }
                // No matching row counts as failure, and data is left as it was.
                if (arlist.Count == 0)
                {
                    return false;
                }
                foreach (object[] objwrk in arlist)
                {
                    SystemExecute wrk = new SystemExecute();
                    // Only the first row is read, straight into the caller's data; any further
                    // rows are ignored.
                    Reader2Struct(objwrk, ref data);

                    break;
                }
                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// データベースへのINSERT処理
        /// </summary>
        /// <param name="data">変更データ</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool InsertAction(
            List<SystemExecute> data
            , bool bConnect = true
            )
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                bool blflg = true;
                sb.Append("INSERT INTO SystemExecute");
                sb.Append(" (");
                foreach (TableColumn wrk in Enum.GetValues(typeof(TableColumn)))
                {
                    if (blflg == false)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(wrk);
                    blflg = false;
                }
                sb.Append(") VALUES");
                // stfflg makes the first row tuple open with ' (' and each later one with ', ('.
                // With an empty list, nothing follows VALUES.
                bool stfflg = true;
                foreach (SystemExecute wrk in data)
                {
                    if (stfflg == true)
                    {
                        sb.Append(" (");
                    }
                    else
                    {
                        sb.Append(", (");
                    }
                    // Values follow TableColumn order. The integers go in unquoted, and none of
                    // these columns is text, so nothing is escaped.
                    sb.AppendFormat("{0}", wrk.PrimaryCode);
                    // TargetDate is written through ToShortDateString, so the current culture's
                    // short date must read as year/month/day for STR_TO_DATE. The timestamps use
                    // the DateTime's default string form against the longer pattern.
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.TargetDate.ToShortDateString());
                    sb.AppendFormat(",{0}", wrk.SystemVersion);
                    sb.AppendFormat(",{0}", wrk.UpDateCopyVersion);
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.EntryDate);
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.UpdateDate);
                    sb.Append(")");
                    stfflg = false;
                }
                if (ExecuteNonQuery(sb.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// データベースへのINSERT処理
        /// </summary>
        /// <param name="data">変更データ</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool InsertAction(
            SystemExecute data
            , bool bConnect = true
            )
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                bool blflg = true;
                sb.Append("INSERT INTO SystemExecute");
                sb.Append(" (");
                foreach (TableColumn eWrk in Enum.GetValues(typeof(TableColumn)))
                {
                    if (blflg == false)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(eWrk);
                    blflg = false;
                }
                sb.Append(") VALUES (");
                // Same value order and date handling as the list overload, applied to a single
                // row.
                sb.AppendFormat("{0}", data.PrimaryCode);
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.TargetDate.ToShortDateString());
                sb.AppendFormat(",{0}", data.SystemVersion);
                sb.AppendFormat(",{0}", data.UpDateCopyVersion);
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                sb.Append(")");

                if (ExecuteNonQuery(sb.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// データベースへのUPDATE処理
        /// </summary>
        /// <param name="AddSQLString">Key条件</param>
        /// <param name="data">変更データ</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool UpdateAction(String AddSQLString, 
            SystemExecute data
            , bool bConnect = true
            )
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append("UPDATE SystemExecute");
                sb.Append(" SET");
                // PrimaryCode itself can be rewritten, since the row is matched through
                // AddSQLString. EntryDate is left as stored, and UpdateDate takes the server's
                // NOW().
                sb.AppendFormat(" PrimaryCode = {0}", data.PrimaryCode);
                sb.AppendFormat(", TargetDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.TargetDate.ToShortDateString());
                sb.AppendFormat(", SystemVersion = {0}", data.SystemVersion);
                sb.AppendFormat(", UpDateCopyVersion = {0}", data.UpDateCopyVersion);
                sb.Append(", UpdateDate = NOW()");
                // If AddSQLString holds no Where clause, every SystemExecute row is updated.
                sb.Append(AddSQLString);

                if (ExecuteNonQuery(sb.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// SystemExecuteテーブルデータの削除
        /// </summary>
        /// <param name="AddSQLString">Key条件</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool DeleteAction(String AddSQLString
            , bool bConnect = true
        )
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                //  実行文生成
                sb.AppendFormat("{0}{1}", "DELETE FROM SystemExecute", AddSQLString);
                // DELETE FROM SystemExecute is followed directly by AddSQLString, so an empty
                // string removes all rows.
                if (ExecuteNonQuery(sb.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 指定フィールドの更新
        /// </summary>
        /// <param name="PrimaryCode">Key条件</param>
        /// <param name="FeildNo">指定フィールド</param>
        /// <param name="value">変更データ</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool UpdateFeild(int PrimaryCode, Int32 FeildNo, Object value
            , bool bConnect = true
            )
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append("UPDATE SystemExecute");
                sb.Append(" SET");
                // FeildNo is compared with TableColumn integer values, and value is cast to that
                // column's type: int for 0, 2 and 3, DateTime for 1. A mismatched type throws
                // InvalidCastException, which is caught and gives false. For example,
                // UpdateFeild(1, 2, 7) builds 'UPDATE SystemExecute SET SystemVersion = 7,
                // UpdateDate = NOW() Where PrimaryCode = 1'.
                switch (FeildNo)
                {
                    case ((int)TableColumn.PrimaryCode):
                        sb.AppendFormat(" PrimaryCode = {0}", ((int)value).ToString());
                        break;
                    case ((int)TableColumn.TargetDate):
                        sb.AppendFormat(" TargetDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case ((int)TableColumn.SystemVersion):
                        sb.AppendFormat(" SystemVersion = {0}", ((int)value).ToString());
                        break;
                    case ((int)TableColumn.UpDateCopyVersion):
                        sb.AppendFormat(" UpDateCopyVersion = {0}", ((int)value).ToString());
                        break;
                }
                sb.Append(", UpdateDate = NOW()");
                // The row is matched by the PrimaryCode argument, so when field 0 is set, the row
                // found by that code is the one given the new code.
                sb.Append(CreatePrimarykeyString(PrimaryCode));

                if (ExecuteNonQuery(sb.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// Readerデータを構造体に設定
        /// </summary>
        /// <param name="objwrk">Reader</param>
        /// <param name="wrk">変更データ</param>
        public void Reader2Struct(object[] objwrk, ref SystemExecute wrk)
        {
            try
            {
                // Indices 0 to 5 follow CreateSelectSQL's column order. Exceptions are logged and
                // swallowed, so wrk keeps only the fields set before a failure.
                wrk.PrimaryCode = int.Parse(objwrk[0].ToString());
                wrk.TargetDate = Convert.ToDateTime(objwrk[1].ToString());
                wrk.SystemVersion = int.Parse(objwrk[2].ToString());
                wrk.UpDateCopyVersion = int.Parse(objwrk[3].ToString());
                wrk.EntryDate = Convert.ToDateTime(objwrk[4].ToString());
                wrk.UpdateDate = Convert.ToDateTime(objwrk[5].ToString());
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
        /// Key用のWhere句を作成
        /// </summary>
        /// <param name="PrimaryCode"></param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int PrimaryCode)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // The leading space lets the result be appended straight after a statement; for
                // example, 7 gives ' Where PrimaryCode = 7'.
                sb.AppendFormat(" Where PrimaryCode = {0}", PrimaryCode);
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sb.ToString());
            }
            return sb.ToString();
        }
        #endregion
    }
}
