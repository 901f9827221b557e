/*
 * Looks up a column's declared size in MySQL's INFORMATION_SCHEMA, and copies or deletes all
 * records sharing one integer code across a group of related tables. Each copy and delete method
 * creates one accessor object per table and calls its RecordCopyAction or DeleteAction in a fixed
 * order. It stops at the first call that returns false and closes every accessor in a finally
 * block. Type A covers the construction base information table and its detail table, and type B
 * covers the three estimate tables. Each public method logs an exception and returns false or 0
 * instead of rethrowing it.
 */
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using System;
using System.Collections;
using System.Reflection;

namespace ProcessManagement.DB.IOAccess
{

    /// <summary>
    /// MySQLデータベースアクセスクラス
    /// </summary>
    public class DBCommonMotions : MySqlProcess
    {
        /// <summary>
        /// One static logger for the class, named after the declaring type and shared by every
        /// instance.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DBCommonMotions()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// テーブルの指定項目列サイズ取得
        /// </summary> 
        /// <param name="TabelName">テーブル名</param>
        /// <param name="ColumnName">列名</param>
        /// <param name="bConnect">接続／切断フラグ true:有り false:無し</param>
        /// <returns>列サイズ（エラー時は0）</returns>
        public int GetTableColumnLength(string TabelName, string ColumnName, bool bConnect = true)
        {
            try
            {
                // ExecuteReader fills this with one object[] per result row, with columns in
                // SELECT order: DATA_TYPE at index 0, DATA_LENGTH at index 1 and COLUMN_NAME at
                // index 2.
                ArrayList DataList = new ArrayList();

                string work = "";

                work = "SELECT DATA_TYPE,";

                // The reported size depends on the data type. The listed numeric types give
                // NUMERIC_PRECISION, DATETIME gives its fractional-second precision, and every
                // other type gives CHARACTER_MAXIMUM_LENGTH. For example, a DECIMAL(10,2) column
                // yields 10 and a VARCHAR(50) column yields 50.
                work += " CASE WHEN DATA_TYPE = 'DECIMAL' THEN NUMERIC_PRECISION";
                work += " WHEN DATA_TYPE = 'INT' THEN NUMERIC_PRECISION";
                work += " WHEN DATA_TYPE = 'MEDIUMINT' THEN NUMERIC_PRECISION";
                work += " WHEN DATA_TYPE = 'SMALLINT' THEN NUMERIC_PRECISION";
                work += " WHEN DATA_TYPE = 'TINYINT' THEN NUMERIC_PRECISION";
                work += " WHEN DATA_TYPE = 'DATETIME' THEN DATETIME_PRECISION";
                work += " ELSE CHARACTER_MAXIMUM_LENGTH END DATA_LENGTH,";

                work += " COLUMN_NAME";
                work += " FROM INFORMATION_SCHEMA.COLUMNS";
                // Both names are upper-cased, then escaped with MySqlHelper.EscapeString, and only
                // then placed inside quotes in the WHERE clause.
                work += string.Format(" WHERE TABLE_NAME = '{0}'", MySqlHelper.EscapeString(TabelName.ToUpper()));
                work += string.Format(" AND COLUMN_NAME = '{0}'", MySqlHelper.EscapeString(ColumnName.ToUpper()));

                //SQL実行
                if (!ExecuteReader(work, ref DataList, bConnect))
                {
                    // A failed query reports size 0, the same value the catch block returns for
                    // any error.
                    return 0;
                }

                // Only the first row is read, and the size is taken from DATA_LENGTH at index 1.
                // When no column matches, DataList is empty, so indexing it throws and the catch
                // below returns 0.
                return CommonMotions.cnvInt(((object[])DataList[0])[1]);
            }
            catch (Exception err)
            {
                // The method name from GetMethodName(2) and the exception message go to the log,
                // and the caller receives 0 instead of an exception.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), err.Message);

                return 0;
            }
        }

        /// <summary>
        /// データ全レコードコピー(タイプA)
        /// </summary>
        /// <param name="FromCode">コピー元コード</param>
        /// <param name="ToCode">コピー先コード</param>
        /// <param name="bConnect">true：接続有り　false：接続切り</param>
        /// <returns>true：OK false：エラー</returns>
        public bool RecordCopyTypeA(int FromCode, int ToCode, bool bConnect = true)
        {
            // Both accessors are created before the try so that the finally block can close them
            // on every exit path, including the early returns.
            IOConstructionBaseInfo data = new IOConstructionBaseInfo();
            IOConstructionBaseInfoDetail dataDetail = new IOConstructionBaseInfoDetail();

            // The base information copy runs first, and the detail copy is attempted only if it
            // succeeded. A false result can therefore mean the base copy was done and the detail
            // copy was not.
            try
            {
                //工事基本情報
                if (!data.RecordCopyAction(FromCode, ToCode, bConnect))
                {
                    return false;
                }

                //工事基本情報詳細
                if (!dataDetail.RecordCopyAction(FromCode, ToCode, bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), err.Message);

                return false;
            }
            finally
            {
                // close runs on each accessor whether the copy succeeded, returned false or threw.
                data.close();
                data = null;

                dataDetail.close();
                dataDetail = null;
            }
        }

        /// <summary>
        /// データ全レコード削除(タイプA)
        /// </summary>
        /// <param name="TergetCode">削除コード</param>
        /// <param name="bConnect">true：接続有り　false：接続切り</param>
        /// <returns>true：OK false：エラー</returns>
        public bool RecordDeleteTypeA(int TergetCode, bool bConnect = true)
        {
            IOConstructionBaseInfo data = new IOConstructionBaseInfo();
            IOConstructionBaseInfoDetail dataDetail = new IOConstructionBaseInfoDetail();

            try
            {
                // A single key string, built by the base information accessor from TergetCode,
                // serves as the delete condition for both tables.
                string addString = data.CreatePrimarykeyString(TergetCode);

                //工事基本情報
                if (!data.DeleteAction(addString, bConnect))
                {
                    // Reached when the base information delete fails, in which case the detail
                    // delete is never attempted.
                    return false;
                }

                //工事基本情報詳細
                if (!dataDetail.DeleteAction(addString, bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), err.Message);

                return false;
            }
            finally
            {
                data.close();
                data = null;

                dataDetail.close();
                dataDetail = null;
            }
        }

        /// <summary>
        /// データ全レコードコピー(タイプB)
        /// </summary>
        /// <param name="FromCode">コピー元コード</param>
        /// <param name="ToCode">コピー先コード</param>
        /// <param name="bConnect">true：接続有り　false：接続切り</param>
        /// <returns>true：OK false：エラー</returns>
        public bool RecordCopyTypeB(int FromCode, int ToCode, bool bConnect = true)
        {
            // One accessor per estimate table, all of them closed in the finally block.
            IOEstimateData data = new IOEstimateData();
            IOEstimateDataBody dataBody = new IOEstimateDataBody();
            IOEstimateDataDetail dataDetail = new IOEstimateDataDetail();

            // Copies run in order: base data, then body, then detail. The first false ends the
            // chain, and later tables are left uncopied.
            try
            {
                // 見積基本情報
                if (!data.RecordCopyAction(FromCode, ToCode, bConnect))
                {
                    return false;
                }

                // 見積データ本体
                if (!dataBody.RecordCopyAction(FromCode, ToCode, bConnect))
                {
                    return false;
                }

                // 見積データ詳細
                if (!dataDetail.RecordCopyAction(FromCode, ToCode, bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), err.Message);

                return false;
            }
            finally
            {
                data.close();
                data = null;

                dataBody.close();
                dataBody = null;

                dataDetail.close();
                dataDetail = null;
            }
        }

        /// <summary>
        /// データ全レコード削除(タイプB)
        /// </summary>
        /// <param name="TergetCode">削除コード</param>
        /// <param name="bConnect">true：接続有り　false：接続切り</param>
        /// <returns>true：OK false：エラー</returns>
        public bool RecordDeleteTypeB(int TergetCode, bool bConnect = true)
        {
            IOEstimateData data = new IOEstimateData();
            IOEstimateDataBody dataBody = new IOEstimateDataBody();
            IOEstimateDataDetail dataDetail = new IOEstimateDataDetail();

            try
            {
                // 見積基本情報
                string addString = data.CreatePrimarykeyString(TergetCode, 0);
                // The key string comes from the base estimate accessor with 0 as its second
                // argument. It is reused unchanged as the condition for the body and detail
                // deletes.
                if (!data.DeleteAction(addString, bConnect))
                {
                    return false;
                }

                // 見積データ本体
                if (!dataBody.DeleteAction(addString, bConnect))
                {
                    return false;
                }

                // 見積データ詳細
                if (!dataDetail.DeleteAction(addString, bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), err.Message);

                return false;
            }
            finally
            {
                data.close();
                data = null;

                dataBody.close();
                dataBody = null;

                dataDetail.close();
                dataDetail = null;
            }
        }
    }
}
