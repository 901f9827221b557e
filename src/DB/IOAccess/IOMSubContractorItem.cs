/*
 * Reads and writes rows of the SubContractorItemMaster table using SQL text built by concatenation
 * and run by the MySqlProcess base class. Each query method takes a caller-supplied tail
 * (AddSQLString) and appends it verbatim after the fixed statement. CreatePrimarykeyString
 * produces such a tail for one ItemCode. For reads, CreateSelectSQL builds the SELECT and
 * ExecuteReader fills an ArrayList of object arrays. Reader2Struct then copies each array into a
 * SubContractorItemMaster by the positions in NameColumn, while writes go through ExecuteNonQuery.
 * The query methods log exceptions and return false, or 0 for the maximum lookup, instead of
 * throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace ProcessManagement.DB.IOAccess
{

    public class IOMSubContractorItem : ProcessManagement.DB.MySql.MySqlProcess
    {
        /// <summary>
        /// One log4net logger per class, named after the declaring type found by reflection; every
        /// catch block in the class writes to it.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Member values are the column positions of the SELECT from CreateSelectSQL, which
        /// Reader2Struct indexes into, and InsertAction writes the member names, in value order, as
        /// the INSERT column list. Names must stay equal to the table's columns, and values must
        /// match both the SELECT order and the order of the VALUES fields.
        /// </summary>
        public enum NameColumn
        {
            ItemCode = 0,
            DisplayOrder = 1,
            ItemName = 2,
            DeleteFlg = 3,
            EntryDate = 4,
            UpdateDate = 5
        }

        public IOMSubContractorItem() : base(ProcessManagement.DB.Core.DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// No WHERE or ORDER BY is added here; callers supply those through AddSQLString. Both
        /// dates come back as '%Y/%m/%d %H:%i:%s' text so Reader2Struct can hand them to
        /// DateTime.Parse.
        /// </summary>
        private string CreateSelectSQL()
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT");
            strSQL.Append("  ItemCode");
            strSQL.Append(", DisplayOrder");
            strSQL.Append(", ItemName");
            strSQL.Append(", DeleteFlg");
            strSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            strSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            strSQL.Append(" FROM SubContractorItemMaster");

            return strSQL.ToString();
        }

        /// <summary>
        /// Select ALLレコード取得
        /// </summary>
        /// <param name="AddSQLString">条件等</param>
        /// <param name="data">検索結果型を設定</param>
        /// <param name="bConnect">falseの場合コネクションのオープンはしない</param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref List<ProcessManagement.DataModel.SubContractorItemMaster> data, bool bConnect = true)
        {
            StringBuilder sSQL = new StringBuilder();
            ArrayList arlst = new ArrayList();

            try
            {
                sSQL.Append(this.CreateSelectSQL());
                // The tail is appended with no separator, so it must begin with a space, as the
                // text from CreatePrimarykeyString does.
                sSQL.Append(AddSQLString);

                // A false from the base class is passed on; an empty result is not a failure here
                // and returns true with nothing added.
                if (!this.ExecuteReader(sSQL.ToString(), ref arlst, bConnect))
                {
                    return false;
                }

                // Records are appended to the caller's list, so entries already in it are kept.
                foreach (object[] objwrk in arlst)
                {
                    ProcessManagement.DataModel.SubContractorItemMaster dataSelect = new ProcessManagement.DataModel.SubContractorItemMaster();
                    this.Reader2Struct(objwrk, ref dataSelect);
                    data.Add(dataSelect);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sSQL.ToString());
                return false;
            }

        }

        /// <summary>
        /// Select レコード取得
        /// </summary>
        /// <param name="AddSQLString">条件等</param>
        /// <param name="data">検索結果型を設定</param>
        /// <param name="bConnect">falseの場合コネクションのオープンはしない</param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref ProcessManagement.DataModel.SubContractorItemMaster data, bool bConnect = true)
        {
            StringBuilder sSQL = new StringBuilder();
            ArrayList arlst = new ArrayList();

            try
            {
                sSQL.Append(this.CreateSelectSQL());
                sSQL.Append(AddSQLString);

                if (!this.ExecuteReader(sSQL.ToString(), ref arlst, bConnect))
                {
                    return false;
                }

                // Unlike the list overload, zero rows counts as failure, and data keeps whatever
                // it held before the call.
                if (arlst.Count == 0)
                {
                    return false;
                }
                else
                {
                    // Only the first row is copied and the rest are ignored, so the tail should
                    // select a single record, for example with CreatePrimarykeyString.
                    foreach (object[] objwrk in arlst)
                    {
                        this.Reader2Struct(objwrk, ref data);
                        break;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sSQL.ToString());
                return false;
            }

        }

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="data">登録データ</param>
        /// <param name="bConnect">falseの場合コネクションのオープンはしない</param>
        /// <returns></returns>
        public bool InsertAction(List<ProcessManagement.DataModel.SubContractorItemMaster> data, bool bConnect = true)
        {
            StringBuilder sSQL = new StringBuilder();

            try
            {
                bool seperator = true;
                sSQL.Append("INSERT INTO SubContractorItemMaster");
                sSQL.Append(" (");

                // Enum.GetValues returns members in ascending value order, giving "(ItemCode,
                // DisplayOrder, ItemName, DeleteFlg, EntryDate, UpdateDate)".
                foreach (NameColumn item in Enum.GetValues(typeof(NameColumn)))
                {
                    if (seperator == false)
                    {
                        sSQL.Append(", ");
                    }

                    sSQL.Append(item.ToString());
                    seperator = false;
                }

                sSQL.Append(") VALUES");
                // All items go into one multi-row statement sent by a single ExecuteNonQuery call;
                // after the first tuple each one starts with ", (". An empty list leaves the text
                // ending at VALUES.
                bool seperator2 = true;
                foreach (ProcessManagement.DataModel.SubContractorItemMaster shopmst in data)
                {
                    if (seperator2)
                    {
                        sSQL.Append(" (");
                    }
                    else
                    {
                        sSQL.Append(", (");
                    }

                    sSQL.AppendFormat(" {0}", shopmst.ItemCode.ToString());
                    sSQL.AppendFormat(", {0}", shopmst.DisplayOrder.ToString());
                    // A null ItemName is stored as an empty string; EscapeString escapes quotes
                    // and backslashes so the name stays inside the single quotes.
                    sSQL.AppendFormat(", '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(shopmst.ItemName ?? string.Empty));
                    sSQL.AppendFormat(", {0}", shopmst.DeleteFlg.ToString());

                    // The DateTime is written in its default string form and parsed by STR_TO_DATE
                    // with the read pattern, so that form must match '%Y/%m/%d %H:%i:%s'.
                    sSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", shopmst.EntryDate);
                    sSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", shopmst.UpdateDate);
                    sSQL.Append(")");

                    seperator2 = false;
                }

                if (!this.ExecuteNonQuery(sSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sSQL.ToString());
                return false;
            }

        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="AddSQLString">条件等</param>
        /// <param name="data">更新データ</param>
        /// <param name="bConnect">falseの場合コネクションのオープンはしない</param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, ProcessManagement.DataModel.SubContractorItemMaster data, bool bConnect = true)
        {
            StringBuilder sSQL = new StringBuilder();


            try
            {
                sSQL.Append("UPDATE SubContractorItemMaster");
                sSQL.Append(" SET");
                // ItemCode is overwritten too, so only the tail decides which rows change, and a
                // new key can be set in the same statement.
                sSQL.AppendFormat("  ItemCode = {0}", data.ItemCode.ToString());
                sSQL.AppendFormat(", DisplayOrder = {0}", data.DisplayOrder.ToString());
                sSQL.AppendFormat(", ItemName = '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(data.ItemName ?? string.Empty));
                sSQL.AppendFormat(", DeleteFlg = {0}", data.DeleteFlg.ToString());

                // UpdateDate is taken from the database clock rather than from data, and EntryDate
                // is not touched.
                sSQL.Append(", UpdateDate = NOW()");

                //Primary Keyつけない
                sSQL.Append(AddSQLString);

                // With an empty AddSQLString the statement has no WHERE and applies to every row
                // of the table.
                if (!this.ExecuteNonQuery(sSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sSQL.ToString());
                return false;
            }

        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="AddSQLString">条件等</param>
        /// <param name="bConnect">falseの場合コネクションのオープンはしない</param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // As with UpdateAction, an empty AddSQLString deletes every row.
                strSQL.AppendFormat("{0}{1}", "DELETE FROM SubContractorItemMaster", AddSQLString);

                if (!this.ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }

        }

        /// <summary>
        /// レコベルデータを構造体に設定
        /// </summary>
        /// <param name="objwrk">取得結果</param>
        /// <param name="wrk">構造体に結果を設定</param>
        /// <remarks></remarks>
        public void Reader2Struct(object[] objwrk, ref ProcessManagement.DataModel.SubContractorItemMaster wrk)
        {
            try
            {
                // Fields are filled in order; if one conversion throws, the catch below logs it,
                // the remaining fields keep their previous values, and the caller still receives
                // the record.
                wrk.ItemCode = Common.CommonMotions.cnvInt(objwrk[(int)NameColumn.ItemCode].ToString());
                wrk.DisplayOrder = Common.CommonMotions.cnvInt(objwrk[(int)NameColumn.DisplayOrder].ToString());
                wrk.ItemName = objwrk[(int)NameColumn.ItemName].ToString();
                wrk.DeleteFlg = Common.CommonMotions.cnvInt(objwrk[(int)NameColumn.DeleteFlg].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// 入力最大連番を取得
        /// </summary>
        /// <param name="AddSQLString">条件</param>
        /// <returns>検索結果件数</returns>
        public int SelectMaxItemCodeCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sSQL = new StringBuilder();

            ArrayList arlst = new ArrayList();

            int irc = 0;

            try
            {
                // IFNULL turns the NULL that MAX gives over no rows into 0, so an empty table
                // yields 0; ItemCode values 3 and 7 yield 7.
                sSQL.AppendFormat("SELECT IFNULL(MAX(ItemCode), 0) FROM SubContractorItemMaster{0}", AddSQLString);
                // A failure also returns 0, the same value as for an empty table, so the result
                // alone cannot tell the two apart.
                if (!this.ExecuteReader(sSQL.ToString(), ref arlst, bConnect))
                {
                    return irc;
                }


                // Without a GROUP BY in the tail the query returns one row; if several come back,
                // the last one wins.
                foreach (object[] objwrk in arlst)
                {
                    if (objwrk[0].ToString().Equals(""))
                    {
                        irc = 0;
                    }
                    else
                    {
                        irc = Common.CommonMotions.cnvInt(objwrk[0].ToString()); ;
                    }
                }
                return irc;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sSQL.ToString());
                return irc;
            }

        }

        /// <summary>
        /// Where句を作成（プライマリーキー）
        /// </summary>
        /// <param name="ItemCode"></param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int ItemCode)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // The leading space lets the text follow the table name directly; ItemCode 5 gives
                // " Where ItemCode = 5".
                sb.AppendFormat(" Where ItemCode = {0}", ItemCode);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
            }

            return sb.ToString();

        }

    }
}
