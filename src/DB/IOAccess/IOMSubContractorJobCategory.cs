/*
 * Reads and writes rows of the SubContractorJobCategory MySQL table by building SQL text and
 * passing it to the inherited ExecuteReader and ExecuteNonQuery methods. The declaration order of
 * NameColumn sets the SELECT column order, the INSERT column list and the indexes Reader2Struct
 * uses, so the three must be kept in step. Condition strings, typically from
 * CreatePrimarykeyString, are appended after the table name by the select, update, delete and max
 * methods. Reader2Struct logs conversion errors without rethrowing, so the select methods report
 * success even when a row was only partly converted.
 */
using log4net;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 外注業種テーブル型 I/Oクラス
    /// </summary>
    public class IOMSubContractorJobCategory : MySqlProcess
    {
        /// <summary>
        /// ログ出力用
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// データベース名称
        /// </summary>
        public enum NameColumn
        {
            /// <summary>
            /// 外注先の業種コード
            /// </summary>
            JobCategoryCode,
            /// <summary>
            /// 並び順（-1~9999）
            /// </summary>
            DisplayOrder,
            /// <summary>
            /// 名称（漢字５０文字以内）
            /// </summary>
            JobCategoryName,
            /// <summary>
            /// 削除フラグ
            /// </summary>
            DeleteFlg,
            /// <summary>
            /// 登録日
            /// </summary>
            EntryDate,
            /// <summary>
            /// 更新日
            /// </summary>
            UpdateDate
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOMSubContractorJobCategory()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// SQL文字列値のエスケープ
        /// </summary>
        /// <param name="value">文字列値</param>
        /// <returns>エスケープ済み文字列</returns>
        private static string Escape(string value)
        {
            // Null becomes an empty string, so a null JobCategoryName is stored as ''. Other text
            // is escaped by MySqlHelper.EscapeString before the insert and update builders wrap it
            // in single quotes.
            return value == null ? string.Empty : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Select文作成
        /// </summary>
        /// <returns>SQL文</returns>
        private string CreateSelectSQL()
        {
            StringBuilder sb = new StringBuilder();

            // The column order must match NameColumn because Reader2Struct indexes each row by its
            // ordinals. For example, JobCategoryName is read from index 2.
            sb.Append("SELECT");
            sb.Append("  JobCategoryCode");
            sb.Append(", DisplayOrder");
            sb.Append(", JobCategoryName");
            sb.Append(", DeleteFlg");
            // Both timestamps come back as slash-separated text with seconds, which Reader2Struct
            // parses with DateTime.Parse.
            sb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // Nothing follows the table name, so AddSQLString must start with a space, as the
            // result of CreatePrimarykeyString does.
            sb.Append(" FROM SubContractorJobCategory");

            return sb.ToString();
        }

        /// <summary>
        /// Select文作成
        /// </summary>
        /// <param name="AddSQLString">追加Select分</param>
        /// <param name="data">取得データ</param>
        /// <param name="bConnect">接続状態 TRUE:Open FALSE:Close</param>
        /// <returns>TRUE:正常終了 FALSE:異常終了</returns>
        public bool SelectAction(string AddSQLString, ref List<SubContractorJobCategory> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList arrayList = new ArrayList();

            try
            {
                // SQL文作成
                sb.Append(CreateSelectSQL());
                // AddSQLString is appended as it is; an empty string selects every row.
                sb.Append(AddSQLString);

                // SQL文発行
                if (!ExecuteReader(sb.ToString(), ref arrayList, bConnect))
                {
                    return false;
                }

                // 構造体へ格納
                foreach (object[] obj in arrayList)
                {
                    // バッファクリア
                    SubContractorJobCategory wrk = new SubContractorJobCategory();

                    Reader2Struct(obj, ref wrk);

                    data.Add(wrk);
                }
                // Returns true also when no rows matched; the single-record overload returns false
                // in that case.
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// Select文作成
        /// </summary>
        /// <param name="AddSQLString">追加Select分</param>
        /// <param name="data">取得データ</param>
        /// <param name="bConnect">接続状態 TRUE:Open FALSE:Close</param>
        /// <returns>TRUE:正常終了 FALSE:異常終了</returns>
        public bool SelectAction(string AddSQLString, ref SubContractorJobCategory data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList arrayList = new ArrayList();

            try
            {
                // SQL文作成
                sb.Append(CreateSelectSQL());
                sb.Append(AddSQLString);

                // SQL文発行
                if (!ExecuteReader(sb.ToString(), ref arrayList, bConnect))
                {
                    return false;
                }

                // レコード無しならFALSEを返す
                if (arrayList.Count == 0)
                {
                    // An empty result returns false and leaves data unchanged, so false covers
                    // both a failed query and a missing record.
                    return false;
                }

                // 構造体へ格納
                foreach (object[] obj in arrayList)
                {
                    // 構造体へ格納
                    Reader2Struct(obj, ref data);

                    // ループ抜け出し
                    break;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// データ登録
        /// </summary>
        /// <param name="data">登録データ</param>
        /// <param name="bConnect">接続状態 TRUE:Open FALSE:Close</param>
        /// <returns>TRUE:正常終了 FALSE:異常終了</returns>
        public bool InsertAction(SubContractorJobCategory data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            // INSERT文作成
            try
            {
                // 項目部
                bool bFlag = true;
                // The column names come from NameColumn in declaration order, and the values below
                // must follow that same order.
                sb.Append("INSERT INTO ");
                sb.Append("SubContractorJobCategory");
                sb.Append(" (");
                foreach (NameColumn Column in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFlag)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(Column);
                    bFlag = false;
                }
                sb.Append(") VALUES (");
                // Numbers are written unquoted through ToString; only JobCategoryName is quoted,
                // after Escape.
                sb.AppendFormat(" {0}"                                 , data.JobCategoryCode.ToString());
                sb.AppendFormat(", {0}"                                , data.DisplayOrder.ToString());
                sb.AppendFormat(", '{0}'"                              , Escape(data.JobCategoryName));
                sb.AppendFormat(", {0}"                                , data.DeleteFlg.ToString());
                // The dates are formatted with their default ToString, which must give
                // year/month/day hour:minute:second with slashes for this pattern to read them.
                // The caller's timestamps are stored as given.
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')",     data.EntryDate);
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')",     data.UpdateDate);
                sb.Append(")");

                // SQL文発行
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// データ登録
        /// </summary>
        /// <param name="data">登録データ</param>
        /// <param name="bConnect">接続状態 TRUE:Open FALSE:Close</param>
        /// <returns>TRUE:正常終了 FALSE:異常終了</returns>
        public bool InsertAction(List<SubContractorJobCategory> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            // INSERT文作成
            try
            {
                // 項目部
                bool bFlag = true;
                sb.Append("INSERT INTO ");
                sb.Append("SubContractorJobCategory");
                sb.Append(" (");
                foreach (NameColumn Column in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFlag)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(Column);
                    bFlag = false;
                }
                sb.Append(") VALUES");
                // bFlag is reset so the first tuple gets " (" and each later one gets ", (". Three
                // items produce one statement with three tuples, and an empty list leaves nothing
                // after VALUES.
                bFlag = true;
                foreach (SubContractorJobCategory work in data)
                {
                    if (bFlag)
                    {
                        sb.Append(" (");
                    }
                    else
                    {
                        sb.Append(", (");
                    }
                    sb.AppendFormat(" {0}"                                 , work.JobCategoryCode.ToString());
                    sb.AppendFormat(", {0}"                                , work.DisplayOrder.ToString());
                    sb.AppendFormat(", '{0}'"                              , Escape(work.JobCategoryName));
                    sb.AppendFormat(", {0}"                                , work.DeleteFlg.ToString());
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')" , work.EntryDate);
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')" , work.UpdateDate);
                    sb.Append(")");
                    bFlag = false;
                }

                // SQL文発行
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="AddSQLString">追加Select分</param>
        /// <param name="data">更新データ</param>
        /// <param name="bConnect">接続状態 TRUE:Open FALSE:Close</param>
        /// <returns>TRUE:正常終了 FALSE:異常終了</returns>
        public bool UpdateAction(string AddSQLString, SubContractorJobCategory data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            // UPDATE文作成
            try
            {
                sb.Append("UPDATE SubContractorJobCategory");
                sb.Append(" SET");
                // JobCategoryCode is in the SET list too, so an update can change the code of the
                // row that AddSQLString picks. EntryDate is left as stored.
                sb.AppendFormat("  JobCategoryCode = {0}"  , data.JobCategoryCode.ToString());
                sb.AppendFormat(", DisplayOrder = {0}"     , data.DisplayOrder.ToString());
                sb.AppendFormat(", JobCategoryName = '{0}'", Escape(data.JobCategoryName));
                sb.AppendFormat(", DeleteFlg = {0}"        , data.DeleteFlg.ToString());
                // UpdateDate is taken from the server's NOW(), not from data.UpdateDate.
                sb.Append(", UpdateDate = NOW()");
                // This is the WHERE clause; an empty string applies the update to every row.
                sb.Append(AddSQLString);

                // SQL文発行
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// データ削除
        /// </summary>
        /// <param name="AddSQLString">追加Select分</param>
        /// <param name="bConnect">接続状態 TRUE:Open FALSE:Close</param>
        /// <returns>TRUE:正常終了 FALSE:異常終了</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // The condition is appended directly after the table name, so an empty string
                // deletes every row.
                sb.AppendFormat("{0}{1}", "DELETE FROM SubContractorJobCategory", AddSQLString);

                // SQL文発行
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// データ構造体へコンバート
        /// </summary>
        /// <param name="objwrk">MySqlで取得したデータ</param>
        /// <param name="wrk">格納バッファ</param>
        public void Reader2Struct(object[] objwrk, ref SubContractorJobCategory wrk)
        {
            try
            {
                // The integer columns are converted by CommonMotions.cnvInt from the column's
                // string form.
                wrk.JobCategoryCode   = CommonMotions.cnvInt(objwrk[(int)NameColumn.JobCategoryCode].ToString());
                wrk.DisplayOrder      = CommonMotions.cnvInt(objwrk[(int)NameColumn.DisplayOrder].ToString());
                wrk.JobCategoryName   = objwrk[(int)NameColumn.JobCategoryName].ToString();
                wrk.DeleteFlg         = CommonMotions.cnvInt(objwrk[(int)NameColumn.DeleteFlg].ToString());
                // DateTime.Parse reads the slash-separated text that the SELECT produced.
                wrk.EntryDate         = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());
                wrk.UpdateDate        = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());
            }
            catch (MySqlException e)
            {
                // Neither handler rethrows, so the caller gets no sign of a failed conversion.
                // Fields assigned before the failing one hold the new values, and later ones keep
                // what wrk held before.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 外注先の業種コードの最大値取得
        /// </summary>
        /// <param name="AddSQLString">追加Select分</param>
        /// <param name="bConnect">接続状態 TRUE:Open FALSE:Close</param>
        /// <returns>外注先の業種コードの最大値</returns>
        public int SelectMaxJobCodeCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList array = new ArrayList();

            int nCount = 0;

            try
            {
                // SQL文作成
                sb.AppendFormat("SELECT IFNULL(MAX(JobCategoryCode), 0) FROM SubContractorJobCategory{0}", AddSQLString);

                // SQL文発行
                if (!ExecuteReader(sb.ToString(), ref array, bConnect))
                {
                    // A failed query also returns 0, the same result as having no rows.
                    return nCount;
                }

                // 構造体へ格納 最大値取得
                foreach (object[] obj in array)
                {

                    if (obj[0].ToString().Equals(""))
                    {
                        nCount = 0;
                    }
                    else
                    {
                        // For example, codes 1, 4 and 7 in the table give 7.
                        nCount = CommonMotions.cnvInt(obj[0].ToString());
                    }
                }
            }
            catch (Exception e)
            {
                // After an exception the method still returns nCount, which is 0 unless a row had
                // been read.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, sb.ToString());
            }
            return nCount;
        }

        /// <summary>
        /// Where句(主キー)文字列作成関数
        /// </summary>
        ///<param name="JobCategoryCode">JobCategory　外注先の業種コード</param>
        /// <returns>Where句文字列</returns>
        public string CreatePrimarykeyString(int JobCategoryCode)
	    {
            StringBuilder sb = new StringBuilder();
            try
            {
                // 主キー
                sb.AppendFormat(" Where JobCategoryCode = {0}", JobCategoryCode);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, sb.ToString());
            }
            // The return sits outside the try, so after a logged exception whatever text was built
            // is still returned.
            return sb.ToString();
	    }
    }
}
