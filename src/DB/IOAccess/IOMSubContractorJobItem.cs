/*
 * Reads and writes rows of the SubContractorJobItem table, each holding CompanyCode, ItemCode and
 * DisplayOrder, using SQL text built by concatenation and run by the MySqlProcess base class.
 * Callers pass a tail (AddSQLString) that is appended verbatim after each fixed statement.
 * CreatePrimarykeyString builds that tail for one company or for one company and item pair.
 * Selected rows come back from ExecuteReader as object arrays, and Reader2Struct copies them into
 * SubContractorJobItem records by NameColumn position. Inserts, updates and deletes go through
 * ExecuteNonQuery, and the query methods log exceptions and return false instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace ProcessManagement.DB.IOAccess
{

    public class IOMSubContractorJobItem : ProcessManagement.DB.MySql.MySqlProcess
    {
        /// <summary>
        /// Class-wide log4net logger named after this type by reflection.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Values are positions in the CreateSelectSQL column list and names become the INSERT
        /// column list, so both must keep matching the table's columns and each other.
        /// </summary>
        public enum NameColumn
        {
            CompanyCode = 0,
            ItemCode = 1,
            DisplayOrder = 2,
            EntryDate = 3,
            UpdateDate = 4
        }

        /// <summary>
        /// Every instance uses the connection string held by DBCommon.Instance.
        /// </summary>
        public IOMSubContractorJobItem() : base(ProcessManagement.DB.Core.DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// Dates come back as '%Y/%m/%d %H:%i:%s' text for DateTime.Parse in Reader2Struct;
        /// filtering and sorting come only from the caller's tail.
        /// </summary>
        private string CreateSelectSQL()
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT");
            strSQL.Append("  CompanyCode");
            strSQL.Append(", ItemCode");
            strSQL.Append(", DisplayOrder");
            strSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            strSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            strSQL.Append(" FROM SubContractorJobItem");

            return strSQL.ToString();
        }

        /// <summary>
        /// Select ALLレコード取得
        /// </summary>
        /// <param name="AddSQLString">条件等</param>
        /// <param name="data">検索結果型を設定</param>
        /// <param name="bConnect">falseの場合コネクションのオープンはしない</param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref List<ProcessManagement.DataModel.SubContractorJobItem> data, bool bConnect = true)
        {
            StringBuilder sSQL = new StringBuilder();
            ArrayList arlst = new ArrayList();

            try
            {
                sSQL.Append(this.CreateSelectSQL());
                // Appended with no separator, so the tail must start with a space.
                sSQL.Append(AddSQLString);

                // A false result from the base class is returned unchanged and no records are
                // added.
                if (!this.ExecuteReader(sSQL.ToString(), ref arlst, bConnect))
                {
                    return false;
                }

                // Records are added to the caller's list; an empty result returns true and adds
                // nothing.
                foreach (object[] objwrk in arlst)
                {
                    ProcessManagement.DataModel.SubContractorJobItem dataSelect = new ProcessManagement.DataModel.SubContractorJobItem();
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
        public bool SelectAction(string AddSQLString, ref ProcessManagement.DataModel.SubContractorJobItem data, bool bConnect = true)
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

                // Zero rows is reported as false here, and data keeps what it held before.
                if (arlst.Count == 0)
                {
                    return false;
                }
                else
                {
                    // Only the first row is copied; with CreatePrimarykeyString(CompanyCode)
                    // alone, data gets whichever matching row the database returns first.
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
        public bool InsertAction(List<ProcessManagement.DataModel.SubContractorJobItem> data, bool bConnect = true)
        {
            StringBuilder sSQL = new StringBuilder();

            try
            {
                bool seperator = true;
                sSQL.Append("INSERT INTO SubContractorJobItem");
                sSQL.Append(" (");

                // Enum.GetValues yields members in value order, so the list reads "(CompanyCode,
                // ItemCode, DisplayOrder, EntryDate, UpdateDate)" and the VALUES fields below must
                // follow that order.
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
                bool seperator2 = true;
                // One multi-row INSERT is built for the whole list; after the first tuple each one
                // is prefixed with ", (", and an empty list leaves the text ending at VALUES.
                foreach (ProcessManagement.DataModel.SubContractorJobItem shopmst in data)
                {
                    if (seperator2)
                    {
                        sSQL.Append(" (");
                    }
                    else
                    {
                        sSQL.Append(", (");
                    }

                    sSQL.AppendFormat("  {0}", shopmst.CompanyCode.ToString());
                    sSQL.AppendFormat(", {0}", shopmst.ItemCode.ToString());
                    sSQL.AppendFormat(", {0}", shopmst.DisplayOrder.ToString());

                    // The DateTime's default string form is parsed by STR_TO_DATE with the read
                    // pattern, so it must match '%Y/%m/%d %H:%i:%s' for the date to be stored.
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
        public bool UpdateAction(string AddSQLString, ProcessManagement.DataModel.SubContractorJobItem data, bool bConnect = true)
        {
            StringBuilder sSQL = new StringBuilder();


            try
            {
                sSQL.Append("UPDATE SubContractorJobItem");
                sSQL.Append(" SET");
                // Both key columns are overwritten from data; which rows change is decided only by
                // the tail.
                sSQL.AppendFormat(" CompanyCode = {0}", data.CompanyCode.ToString());
                sSQL.AppendFormat(",ItemCode = {0}", data.ItemCode.ToString());
                sSQL.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder.ToString());

                // UpdateDate uses the database clock and EntryDate is left as stored.
                sSQL.Append(", UpdateDate = NOW()");

                //Primary Keyつけない
                sSQL.Append(AddSQLString);

                // With an empty tail there is no WHERE, so every row is updated.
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
                // With an empty AddSQLString every row of the table is deleted.
                strSQL.AppendFormat("{0}{1}", "DELETE FROM SubContractorJobItem", AddSQLString);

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
        public void Reader2Struct(object[] objwrk, ref ProcessManagement.DataModel.SubContractorJobItem wrk)
        {
            try
            {
                // int.Parse throws on empty or non-numeric text; the catch logs it and does not
                // rethrow, so the later fields keep their previous values and the caller still
                // receives the record.
                wrk.CompanyCode = int.Parse(objwrk[(int)NameColumn.CompanyCode].ToString());
                wrk.ItemCode = int.Parse(objwrk[(int)NameColumn.ItemCode].ToString());
                wrk.DisplayOrder = int.Parse(objwrk[(int)NameColumn.DisplayOrder].ToString());
                // Reads the text that DATE_FORMAT produced in CreateSelectSQL.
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
        /// Where句を作成（プライマリーキー）
        /// </summary>
        /// <param name="CompanyCode"></param>
        /// <param name="ItemsCode"></param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int CompanyCode, int ItemsCode = 0)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                sb.AppendFormat(" Where CompanyCode = {0}", CompanyCode);

                // An ItemsCode of 0 means no item filter. CreatePrimarykeyString(3) gives " Where
                // CompanyCode = 3" and matches every item of that company, while (3, 8) adds " And
                // ItemCode = 8". An ItemCode of 0 cannot be targeted this way.
                if (ItemsCode != 0)
                {
                    sb.AppendFormat(" And ItemCode = {0}", ItemsCode);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
            }

            return sb.ToString();

        }

    }
}
