/*
 * Reads and writes rows of the CommonCostLinkMS table, each linking a large code, a middle code
 * and an item code, with entry and update timestamps. CreateSelectSQL supplies the shared SELECT
 * for both SelectAction overloads, which append a caller-supplied condition, usually built by
 * CreatePrimarykeyString, right after the table name. The NameColumn enum's order defines both the
 * INSERT column list and the index of each value in a selected row, and CreateSelectSQL lists
 * columns in that same order. SelectMaxIDisplayOrderCount runs its own aggregate query. Errors are
 * logged and surface as false, 0 or a partly built string.
 */
using log4net;
using MySql.Data.MySqlClient;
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
    /// 共通原価リンク
    /// </summary>
    public class IOMCommonCostLinkMS : MySqlProcess
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        //データベースでの列名定義
        public enum NameColumn
        {
            /// <summary>
            /// Reader2Struct uses these values as indexes into CreateSelectSQL's column list, and
            /// the insert methods write the member names as the column list, so the order and names
            /// here must stay in step with both.
            /// </summary>
            LargeCode,                  //大分類コード
            MiddleCode,                 //中分類コード
            ItemCode,                   //品目コード
            EntryDate,                  //登録日時
            UpdateDate,                 //更新日時
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOMCommonCostLinkMS()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// 共通原価リンクを取得するSQL文を返す
        /// </summary>
        /// <returns>共通原価リンクを取得するSQL文</returns>
        private string CreateSelectSQL()
        {
            StringBuilder builder = new StringBuilder();

            // Columns are listed in NameColumn order, with timestamps returned as "year/month/day
            // hour:minute:second" text for DateTime.Parse. No WHERE clause is added here, so each
            // caller appends its own.
            builder.Append("SELECT");
            builder.Append("  LargeCode");
            builder.Append(", MiddleCode");
            builder.Append(", ItemCode");
            builder.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            builder.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            builder.Append(" FROM CommonCostLinkMS");

            return builder.ToString();
        }

        /// <summary>
        /// 指定キーで取得(複数）
        /// </summary>
        /// <param name="AddSQLString">SQL接続文字列</param>
        /// <param name="data">共通原価リンク</param>
        /// <param name="bConnect">true：接続有り　false：接続切り</param>
        /// <returns>true：OK false：エラー</returns>
        public bool SelectAction(
            string AddSQLString,
            ref List<CommonCostLinkMS> data,
            bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();
            ArrayList DataList = new ArrayList();

            try
            {
                builder.Append(CreateSelectSQL());
                // The condition follows the table name directly and needs a leading space, and an
                // empty string returns every row. Results are appended to the caller's list, which
                // is not cleared.
                builder.Append(AddSQLString);

                //SQL実行
                if (!ExecuteReader(builder.ToString(), ref DataList, bConnect))
                {
                    return false;
                }

                foreach (object[] objwork in DataList)
                {
                    //編集
                    CommonCostLinkMS dataWk = new CommonCostLinkMS();
                    // Reader2Struct logs conversion errors and swallows them, so the row is still
                    // added even if some fields were not set.
                    Reader2Struct(objwork, ref dataWk);

                    data.Add(dataWk);
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, builder.ToString());
                return false;
            }
        }

        /// <summary>
        /// 指定キーで取得(単一）
        /// </summary>
        /// <param name="AddSQLString">SQL接続文字列</param>
        /// <param name="data">共通原価リンク</param>
        /// <param name="bConnect">true：接続有り　false：接続切り</param>
        /// <returns>true：OK false：エラー</returns>
        public bool SelectAction(
            string AddSQLString,
            ref CommonCostLinkMS data,
            bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();
            ArrayList DataList = new ArrayList();

            try
            {
                builder.Append(CreateSelectSQL());
                builder.Append(AddSQLString);
                
                //SQL実行
                if (!ExecuteReader(builder.ToString(), ref DataList, bConnect))
                {
                    return false;
                }

                //対象なし
                if (DataList.Count == 0)
                {
                    // An empty result returns false and leaves the caller's data untouched.
                    return false;
                }

                //編集
                foreach (object[] objwork in DataList)
                {
                    // Only the first row is mapped, because the break skips any further matches;
                    // with several matches, the first in result order wins.
                    Reader2Struct(objwork, ref data);

                    break;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, builder.ToString());
                return false;
            }
        }

        /// <summary>
        /// データ挿入
        /// </summary>
        /// <param name="work">共通原価リンク</param>
        /// <param name="bConnect">true：接続有り　false：接続切り</param>
        /// <returns>true：OK false：エラー</returns>
        public bool InsertAction(CommonCostLinkMS work, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                bool bFlg = true;

                builder.Append("INSERT INTO CommonCostLinkMS");
                builder.Append(" (");
                // The NameColumn member names form the column list, and bFlg separates them with
                // commas.
                foreach (var item in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFlg)
                    {
                        builder.Append(", ");
                    }

                    builder.Append(item.ToString());
                    bFlg = false;
                }

                builder.Append(") VALUES (");

                // The three codes are written as unquoted numbers. The timestamps use their
                // default string form, which STR_TO_DATE reads with the "year/month/day
                // hour:minute:second" pattern.
                builder.AppendFormat("  {0}", work.LargeCode.ToString());
                builder.AppendFormat(", {0}", work.MiddleCode.ToString());
                builder.AppendFormat(", {0}", work.ItemCode.ToString());
                builder.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                builder.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);

                builder.Append(")");

                //SQL実行
                if (!ExecuteNonQuery(builder.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, builder.ToString());

                return false;
            }
        }

        /// <summary>
        /// データ挿入
        /// </summary>
        /// <param name="data">共通原価リンク</param>
        /// <param name="bConnect">true：接続有り　false：接続切り</param>
        /// <returns>true：OK false：エラー</returns>
        public bool InsertAction(List<CommonCostLinkMS> data, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                bool bFlg = true;

                builder.Append("INSERT INTO CommonCostLinkMS");
                builder.Append(" (");
                foreach (var item in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFlg)
                    {
                        builder.Append(", ");
                    }

                    builder.Append(item.ToString());
                    bFlg = false;
                }

                builder.Append(") VALUES");

                //一括Insert
                bool bFlg2 = true;
                // Builds one multi-row INSERT, where the first value group opens with " (" and
                // each later one with ", (". Three items give three comma-separated groups, and an
                // empty list leaves nothing after VALUES.
                foreach (var item in data)
                {
                    if (bFlg2)
                    {
                        builder.Append(" (");
                    }
                    else
                    {
                        builder.Append(", (");
                    }

                    builder.AppendFormat("  {0}", item.LargeCode.ToString());
                    builder.AppendFormat(", {0}", item.MiddleCode.ToString());
                    builder.AppendFormat(", {0}", item.ItemCode.ToString());
                    builder.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", item.EntryDate);
                    builder.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", item.UpdateDate);
                    
                    builder.Append(")");

                    bFlg2 = false;
                }
                
                //SQL実行
                if (!ExecuteNonQuery(builder.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, builder.ToString());

                return false;
            }
        }

        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="data">共通原価リンク</param>
        /// <param name="bConnect">true：接続有り　false：接続切り</param>
        /// <returns>true：OK false：エラー</returns>
        public bool UpdateAction(string AddSQLString, CommonCostLinkMS data, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                builder.Append("UPDATE CommonCostLinkMS");
                builder.Append(" SET");
                // All three code columns are overwritten from data and EntryDate is kept.
                // UpdateDate comes from the server's NOW().
                builder.AppendFormat(" LargeCode = {0}", data.LargeCode.ToString());
                builder.AppendFormat(",MiddleCode = {0}", data.MiddleCode.ToString());
                builder.AppendFormat(",ItemCode = {0}", data.ItemCode.ToString());

                builder.Append(", UpdateDate = NOW()");
                // AddSQLString is the WHERE clause, and an empty one updates every row in the
                // table.
                builder.Append(AddSQLString);

                //SQL実行
                if (!ExecuteNonQuery(builder.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, builder.ToString());

                return false;
            }
        }

        /// <summary>
        /// データ削除
        /// </summary>  
        /// <param name="AddSQLString">検索条件</param>
        /// <param name="bConnect">true：接続有り　false：接続切り</param>
        /// <returns>true：OK false：エラー</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                // The condition is appended directly after the table name, so an empty string
                // deletes every row.
                builder.AppendFormat("{0}{1}", "DELETE FROM CommonCostLinkMS", AddSQLString);

                if (!ExecuteNonQuery(builder.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, builder.ToString());

                return false;
            }
        }

        /// <summary>
        ///  データ格納
        /// </summary>
        /// <param name="objwrk">取得データ</param>
        /// <param name="wrk">共通原価リンク</param>
        public void Reader2Struct(object[] objwrk, ref CommonCostLinkMS wrk)
        {
            try
            {
                // No blank checks are made here. Codes go through CommonMotions.cnvInt, and a
                // timestamp that DateTime.Parse rejects throws into the catch, leaving that field
                // and every later one unchanged.
                wrk.LargeCode = CommonMotions.cnvInt(objwrk[(int)NameColumn.LargeCode].ToString());
                wrk.MiddleCode = CommonMotions.cnvInt(objwrk[(int)NameColumn.MiddleCode].ToString());
                wrk.ItemCode = CommonMotions.cnvInt(objwrk[(int)NameColumn.ItemCode].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());
            }
            catch (MySqlException err)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), err.Message);
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }

        /// <summary>
        /// MaxID表示順カウント取得する
        /// </summary>
        /// <param name="AddSQLString">SQL接続文字列</param>
        /// <param name="bConnect">true：接続有り　false：接続切り</param>
        /// <returns>最大表示順</returns>
        public int SelectMaxIDisplayOrderCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();
            ArrayList DataList = new ArrayList();

            // Starts at 0 and is returned unchanged when the query fails or throws.
            int rtnConut = 0;

            try
            {
                // IFNULL turns the MAX over no matching rows into 0, so the query returns one row
                // even when nothing matches. The condition is appended right after the table name
                // and needs a leading space.
                builder.AppendFormat("SELECT IFNULL(MAX(DisplsyOrder), 0) FROM CommonCostLinkMS{0}", AddSQLString);

                //SQL実行
                if (!ExecuteReader(builder.ToString(), ref DataList, bConnect))
                {
                    return rtnConut;
                }

                // An empty cell counts as 0, and any other value is converted with cnvInt. If
                // several rows came back, the last one would decide the result.
                foreach (object[] work in DataList)
                {
                    if (work[0].ToString().Equals(""))
                    {
                        rtnConut = 0;
                    }
                    else
                    {
                        rtnConut = CommonMotions.cnvInt(work[0].ToString());
                    }
                }
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, builder.ToString());
            }

            return rtnConut;
        }

        /// <summary>
        /// 主キー部分のSQL文を作成する
        /// </summary>
        /// <param name="LargeCode">大分類コード</param>
        /// <param name="MiddleCode">中分類コード</param>
        /// <param name="ItemCode">品目コード</param>
        /// <returns>SQL文</returns> 
        public string CreatePrimarykeyString(int LargeCode, int MiddleCode = 0, int ItemCode = 0)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                // LargeCode is always filtered, and MiddleCode and ItemCode are each added only
                // when non-zero. For example, (2, 0, 5) gives " Where LargeCode = 2 And ItemCode =
                // 5", and (2) alone gives " Where LargeCode = 2".
                builder.AppendFormat(" Where LargeCode = {0}", LargeCode);

                if (MiddleCode != 0)
                {
                    builder.AppendFormat(" And MiddleCode = {0}", MiddleCode);
                }

                if (ItemCode != 0)
                {
                    builder.AppendFormat(" And ItemCode = {0}", ItemCode);
                }
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, builder.ToString());
            }

            // Returned even after an error, in which case it holds whatever was appended before
            // the failure.
            return builder.ToString();
        }
    }
}
