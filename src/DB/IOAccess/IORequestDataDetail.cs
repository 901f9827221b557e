/*
 * Reads, inserts, updates and deletes rows of the RequestDataDetail table by building SQL text and
 * running it through the inherited ExecuteReader and ExecuteNonQuery. Callers usually build a
 * WHERE fragment with CreatePrimarykeyString and pass it as AddSQLString to SelectAction or
 * DeleteAction, which append it directly after the table name. SelectAction turns each returned
 * object[] row into a RequestDataDetail through Reader2Struct, whose indexes follow the SELECT
 * column order. The SQL-running methods report failure by returning false, after logging any
 * caught exception together with the SQL text built so far. The bConnect flag is passed unchanged
 * to the base class on each call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
    public class IORequestDataDetail : MySqlProcess
    {
        #region =============== ロガー ===============

        /// <summary>
        /// One logger for the class, named after the declaring type and shared by all instances;
        /// every catch block in the class writes through it.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region =============== コンストラクタ ===============

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IORequestDataDetail() : base(DBCommon.Instance.DBConnectString)
        {
        }

        #endregion

        #region =============== 公開メソッド ===============

        /// <summary>
        /// レコード抽出
        /// </summary>
        /// <param name="AddSQLString">条件SQL</param>
        /// <param name="data">抽出構造体配列</param>
        /// <param name="bConnect">Connect／Close（true:する　false::しない）</param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref List<RequestDataDetail> data, bool bConnect = true)
        {
            // Declared outside the try so the catch block can log the partial SQL text that was
            // being built when the failure happened.
            StringBuilder strSQL = new StringBuilder();
            // Receives the result rows from ExecuteReader; each element is read below as an
            // object[] holding one row's columns in SELECT order.
            ArrayList workList = new ArrayList();

            try
            {
                strSQL.Append("SELECT");
                strSQL.Append(" RequestNo");
                strSQL.Append(", MainConstructionCode");
                strSQL.Append(", ConstructionCode");
                strSQL.Append(", ConstructionKind");
                strSQL.Append(", RequestAmount");
                strSQL.Append(", TaxAmount");
                // The two timestamps come back as year/month/day hour:minute:second text, which
                // Reader2Struct parses back into DateTime values.
                strSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
                strSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
                strSQL.Append(" FROM RequestDataDetail");
                // AddSQLString follows the table name with nothing in between, so it must start
                // with a space, e.g. " Where RequestNo = 5" from CreatePrimarykeyString(5); an
                // empty string selects every row.
                strSQL.Append(AddSQLString);

                //SQL実行
                if (!ExecuteReader(strSQL.ToString(), ref workList, bConnect))
                {
                    // When the query fails, nothing has been added to data yet.
                    return false;
                }

                //取得データを構造体へ転送
                foreach (object[] workObj in workList)
                {
                    // A new object is created for each row, so each list element holds its own
                    // values.
                    RequestDataDetail wrk = new RequestDataDetail();
                    // This class's Reader2Struct logs conversion errors without rethrowing, so a
                    // row that fails to parse is still added, with the fields from the failing
                    // column onward left at the values new RequestDataDetail() gave them.
                    Reader2Struct(workObj, ref wrk);

                    // Rows are appended, so anything the caller already had in data is kept and
                    // results build up across calls.
                    data.Add(wrk);
                }

                return  true;
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// レコード追加
        /// </summary>
        /// <param name="data">追加用構造体配列</param>
        /// <param name="bConnect">Connect／Close（true:する　false::しない）</param>
        /// <returns></returns>
        public bool InsertAction(List<RequestDataDetail> data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                //構造体データループ
                foreach (RequestDataDetail wrk in data)
                {
                    // Each element is inserted with its own statement, and the loop stops at the
                    // first failure; elements inserted before it are not removed here and the rest
                    // are not tried.
                    if (!InsertAction(wrk, bConnect))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }
        /// <summary>
        /// レコード追加
        /// </summary>
        /// <param name="data">追加用構造体</param>
        /// <param name="bConnect">Connect／Close（true:する　false::しない）</param>
        /// <returns></returns>
        public bool InsertAction(RequestDataDetail data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // VALUES is positional with no column list, so the six values and the two NOW()
                // timestamps must follow the table's own column order.
                strSQL.Append("INSERT INTO RequestDataDetail");
                strSQL.Append(" VALUES (");
                strSQL.AppendFormat(" {0}"  , data.RequestNo.ToString());
                strSQL.AppendFormat(", {0}" , data.MainConstructionCode.ToString());
                strSQL.AppendFormat(", {0}" , data.ConstructionCode.ToString());
                strSQL.AppendFormat(", {0}" , data.ConstructionKind.ToString());
                strSQL.AppendFormat(", {0}" , data.RequestAmount.ToString());
                strSQL.AppendFormat(", {0}" , data.TaxAmount.ToString());
                // EntryDate and UpdateDate both come from the database server clock at insert
                // time; the object's own date fields are not sent.
                strSQL.Append(", NOW()");
                strSQL.Append(", NOW()");
                strSQL.Append(")");

                //SQL実行
                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// レコード更新
        /// </summary>
        /// <param name="AddSQLString">条件SQL</param>
        /// <param name="data">更新用構造体</param>
        /// <param name="bConnect">Connect／Close（true:する　false::しない）</param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, RequestDataDetail data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                //SQL文生成
                strSQL.Append("UPDATE RequestDataDetail");
                strSQL.Append(" SET");

                // Only ConstructionKind and the two amounts are changed; the three key columns
                // appear only in the WHERE clause, and EntryDate is not touched.
                strSQL.AppendFormat(" ConstructionKind = '{0}'"    , data.ConstructionKind.ToString());
                strSQL.AppendFormat(",RequestAmount = {0}"         , data.RequestAmount.ToString());
                strSQL.AppendFormat(",TaxAmount = {0}"             , data.TaxAmount.ToString());
                strSQL.Append(", UpdateDate = NOW()");
                // The WHERE clause on the three key fields is built here, so AddSQLString can only
                // narrow it and has to start with " And ..."; a fragment from
                // CreatePrimarykeyString would add a second Where.
                strSQL.AppendFormat(" Where RequestNo = {0}"                , data.RequestNo.ToString());
                strSQL.AppendFormat("  And MainConstructionCode = {0}"      , data.MainConstructionCode.ToString());
                strSQL.AppendFormat("  And ConstructionCode = {0} "         , data.ConstructionCode.ToString());

                //リクエストNo、工事No、追加条件指定
                strSQL.Append(AddSQLString);

                //SQL実行
                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// レコード更新
        /// </summary>
        /// <param name="lst">更新用構造体配列</param>
        /// <param name="bConnect">Connect／Close（true:する　false::しない）</param>
        /// <returns></returns>
        public bool UpdateAction(List<RequestDataDetail> lst, bool bConnect = true)
        {
            // Each element is matched by its own three key fields with no extra condition; the
            // loop stops at the first failed update, and the updates before it stay in place.
            foreach (RequestDataDetail wrk in lst)
            {
                //更新処理実行（Primarykey条件は更新処理内で指定）
                if (!UpdateAction(string.Empty, wrk, bConnect))
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// レコード削除
        /// </summary>
        /// <param name="AddSQLString">条件SQL</param>
        /// <param name="bConnect">Connect／Close（true:する　false::しない）</param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // The fragment is the only condition, so an empty AddSQLString deletes every row
                // of the table.
                strSQL.AppendFormat("{0}{1}", "DELETE FROM RequestDataDetail", AddSQLString);

                //SQL実行
                if (! ExecuteNonQuery(strSQL.ToString(),bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }


        /// <summary>
        /// レコードから構造体へデータ転送
        /// </summary>
        /// <param name="objwrk">読込データ</param>
        /// <param name="wrk">データ転送先</param>
        public void Reader2Struct(object[] objwrk, ref RequestDataDetail wrk)
        {
            try
            {
                // Indexes 0-7 follow the SELECT column order in SelectAction and the NameColumn
                // values, so a change to the select list must be repeated here.
                wrk.RequestNo               = int.Parse(objwrk[0].ToString());
                wrk.MainConstructionCode    = int.Parse(objwrk[1].ToString());
                wrk.ConstructionCode        = int.Parse(objwrk[2].ToString());
                wrk.ConstructionKind        = int.Parse(objwrk[3].ToString());
                wrk.RequestAmount           = long.Parse(objwrk[4].ToString());
                wrk.TaxAmount               = long.Parse(objwrk[5].ToString());
                // Parses the text produced by DATE_FORMAT using the current culture's date rules.
                wrk.EntryDate               = DateTime.Parse(objwrk[6].ToString());
                wrk.UpdateDate              = DateTime.Parse(objwrk[7].ToString());
            }
            catch (MySqlException mex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}"
                                  , CommonMotions.GetMethodName(2), mex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}"
                                  , CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 構造体クリア
        /// </summary>
        /// <param name="wrk">構造体</param>
        public void ClearStruct(ref RequestDataDetail wrk)
        {
            try
            {
                // Resets the keys and amounts to 0 and both timestamps to the current local time
                // rather than to a fixed value.
                wrk.RequestNo               = 0;
                wrk.MainConstructionCode    = 0;
                wrk.ConstructionCode        = 0;
                wrk.ConstructionKind        = 0;
                wrk.RequestAmount           = 0;
                wrk.TaxAmount               = 0;
                wrk.EntryDate               = DateTime.Now;
                wrk.UpdateDate              = DateTime.Now;
            }
            catch (MySqlException mex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}"
                                  , CommonMotions.GetMethodName(2), mex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}"
                                  , CommonMotions.GetMethodName(1), ex.Message);
            }
        }


        /// <summary>
        /// Primarykey文字列作成
        /// </summary>
        /// <param name="RequestNo">リクエストNo</param>
        /// <param name="MainConstructionCode">主工事No</param>
        /// <param name="ConstructionCode">工事No</param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int RequestNo, int MainConstructionCode = 0, int ConstructionCode = 0)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                // The leading space lets the fragment follow "FROM RequestDataDetail" or "DELETE
                // FROM RequestDataDetail" directly.
                strSQL.AppendFormat(" Where RequestNo = {0}"                , RequestNo.ToString());

                // A code of 0 or less counts as not given and is left out, so (5, 0, 3) gives "
                // Where RequestNo = 5 And ConstructionCode = 3", which matches every main
                // construction code.
                if (MainConstructionCode > 0)
                {
                    strSQL.AppendFormat(" And MainConstructionCode = {0}"       ,MainConstructionCode.ToString());
                }

                if (ConstructionCode > 0)
                {
                    strSQL.AppendFormat(" And ConstructionCode = {0}"           , ConstructionCode.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
            }

            return strSQL.ToString();
        }
        #endregion

        #region =============== 列挙型 ===============

        /// <summary>
        /// Values 0-7 match the positions of the SELECT columns and the objwrk indexes read in
        /// Reader2Struct.
        /// </summary>
        public enum NameColumn
        {
            RequestNo               = 0,    // リクエストNo
            MainConstructionCode       ,    // 主工事No
            ConstructionCode           ,    // 工事No
            ConstructionKind           ,    // 工事費区分
            RequestAmount              ,    // リクエスト
            TaxAmount                  ,    // 消費税
            ENTRYDATE                  ,    // 登録日
            UPDATEDATE                 ,    // 更新日

        }
        #endregion

    }
}
