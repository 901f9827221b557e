/*
 * Reads and writes the MySQL SFPDataDetail table through SQL text passed to MySqlProcess's
 * ExecuteReader and ExecuteNonQuery. The TableColumn enum lists the columns in the order
 * CreateSelectSQL selects them, so its integer values are the array indices Reader2Struct reads,
 * and the INSERT column list is generated from its names. Inserts store EntryDate and UpdateDate
 * from the data itself, while updates set UpdateDate to the server's NOW(). One SelectAction
 * overload fills a list with every matching row, and the other fills a single object from the
 * first row. CreatePrimarykeyString builds a WHERE clause from up to three key parts.
 */
using System;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using System.Reflection;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// Each method builds its statement in a local StringBuilder, so no SQL text is kept between
    /// calls.
    /// </summary>
    public class IOSFPDataDetail : MySqlProcess
    {
        /// <summary>
        /// A per-class log4net logger, resolved through reflection.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Member order must match CreateSelectSQL's hand-written column list, because
        /// Reader2Struct indexes each row array by these values. The INSERT column list is
        /// generated from these names.
        /// </summary>
        public enum TableColumn
        {
            ConstructionCode,
            DataCount,
            SeqNo,
            CompanyCode,
            EntryDate,
            UpdateDate
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOSFPDataDetail()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// MZ_SFPデータ詳細取得用SELECT文の作成
        /// </summary>
        /// <returns>SELECT文</returns>
        private string CreateSelectSQL()
        {
            StringBuilder sbSQL = new StringBuilder();

            // These columns are written out here rather than generated from TableColumn, so a
            // column added to the enum must also be added here at the same position.
            sbSQL.Append("SELECT");
            sbSQL.Append("  ConstructionCode");
            sbSQL.Append(", DataCount");
            sbSQL.Append(", SeqNo");
            sbSQL.Append(", CompanyCode");
            // DATE_FORMAT returns the timestamps as year/month/day hour:minute:second text, which
            // Reader2Struct passes to DateTime.Parse.
            sbSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sbSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            sbSQL.Append(" FROM SFPDataDetail");

            return sbSQL.ToString();
        }
        
        /// <summary>
        /// MZ_SFPデータ詳細 テーブルのSELECT文を実施
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="data">リストに入れて返す</param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref List<SFPDataDetail> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arylist = new ArrayList();

            try
            {
                sbSQL.Append(CreateSelectSQL());

                // AddSQLString follows the table name directly and needs a leading space, as
                // CreatePrimarykeyString's result has.
                sbSQL.Append(AddSQLString);
                if (ExecuteReader(sbSQL.ToString(), ref arylist, bConnect) == false)
                {
                    // DBエラー
                    return false;
                }

                // Rows are appended to data without clearing it first.
                foreach (object[] objwrk in arylist)
                {
                    SFPDataDetail work = new SFPDataDetail();

                    Reader2Struct(objwrk, ref work);
                    data.Add(work);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());

                return false;
            }
        }

        /// <summary>
        /// Fills data from the first matching row only. A false result means either a database
        /// error or no matching row, and data is left unchanged in both cases.
        /// </summary>
        public bool SelectAction(string AddSQLString, ref SFPDataDetail data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arylist = new ArrayList();

            try
            {
                sbSQL.Append(CreateSelectSQL());

                sbSQL.Append(AddSQLString);
                if (ExecuteReader(sbSQL.ToString(), ref arylist, bConnect) == false)
                {
                    // DBエラー
                    return false;
                }
                
                if (arylist.Count == 0)
                {
                    //データなし
                    return false;
                }

                foreach (object[] objwrk in arylist)
                {               
                    Reader2Struct(objwrk, ref data);
                    // break keeps only the first row, so a clause that matches several rows
                    // silently drops the rest. Passing all three key parts to
                    // CreatePrimarykeyString narrows the match.
                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());

                return false;
            }
        }


        /// <summary>
        /// MZ_SFPデータ詳細にデータいれる
        /// </summary>
        /// <param name="data">挿入データ</param>
        /// <param name="bConnect">コネクト閉塞（オプション引数）true：コネクトあり、false：コネクトなし</param>
        /// <returns></returns>
        public bool InsertAction(List<SFPDataDetail> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                bool first = true;

                sbSQL.Append("INSERT INTO SFPDataDetail");
                sbSQL.Append(" (");
                // The column list comes from the enum, and each tuple below writes six values in
                // the same order.
                foreach (TableColumn col in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!first)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(col.ToString());
                    first = false;
                }
                sbSQL.Append(") VALUES");

                // second marks the first tuple, which gets no leading comma. An empty list leaves
                // the statement ending at VALUES, which is not valid SQL.
                bool second = true;
                foreach (SFPDataDetail work in data)
                {
                    if (second)
                    {
                        sbSQL.Append(" (");
                    }
                    else
                    {
                        sbSQL.Append(", (");
                    }

                    // Numeric fields are written unquoted.
                    sbSQL.AppendFormat("  {0}", work.ConstructionCode);
                    sbSQL.AppendFormat(", {0}", work.DataCount);
                    sbSQL.AppendFormat(", {0}", work.SeqNo);
                    sbSQL.AppendFormat(", {0}", work.CompanyCode);
                    // Timestamps are copied from the object rather than taken from NOW(). {0}
                    // renders the DateTime in the current culture's default format, which
                    // STR_TO_DATE can read only when that text fits the '%Y/%m/%d %H:%i:%s'
                    // pattern.
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sbSQL.Append(")");

                    second = false;
                }

                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());

                return false;
            }
        }

        /// <summary>
        /// MZ_SFPデータ詳細にデータをいれる
        /// </summary>
        /// <param name="work">挿入データ</param>
        /// <param name="bConnect">コネクト閉塞（オプション引数）true：コネクトあり、false：コネクトなし</param>
        /// <returns></returns>
        public bool InsertAction(SFPDataDetail work, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Append("INSERT INTO SFPDataDetail");
                sbSQL.Append(" (");
                bool first = true;
                foreach (TableColumn col in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!first)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(col.ToString());
                    first = false;
                }
                sbSQL.Append(") VALUES (");

                // These are the same six values as one tuple of the list overload, timestamps
                // included.
                sbSQL.AppendFormat("  {0}", work.ConstructionCode);
                sbSQL.AppendFormat(", {0}", work.DataCount);
                sbSQL.AppendFormat(", {0}", work.SeqNo);
                sbSQL.AppendFormat(", {0}", work.CompanyCode);
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sbSQL.Append(")");

                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());

                return false;
            }
        }

        /// <summary>
        /// MZ_SFPデータ詳細にデータを更新する
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="data">更新データ</param>
        /// <param name="bConnect">コネクト閉塞（オプション引数）true：コネクトあり、false：コネクトなし</param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, SFPDataDetail data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Append("UPDATE SFPDataDetail");
                sbSQL.Append(" SET");
                // All four key and data columns are overwritten from data. EntryDate is kept, and
                // UpdateDate takes the server time.
                sbSQL.AppendFormat("  ConstructionCode = {0}", data.ConstructionCode);
                sbSQL.AppendFormat(", DataCount = {0}", data.DataCount);
                sbSQL.AppendFormat(", SeqNo = {0}", data.SeqNo);
                sbSQL.AppendFormat(", CompanyCode = {0}", data.CompanyCode);
                sbSQL.Append(", UpdateDate = NOW()");
                // Without an AddSQLString, the update applies to every row.
                sbSQL.Append(AddSQLString);
                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());

                return false;
            }
        }

        /// <summary>
        /// MZ_SFPデータ詳細テーブルを削除
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="bConnect">コネクト閉塞（オプション引数）true：コネクトあり、false：コネクトなし</param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // An empty AddSQLString removes all rows. CreatePrimarykeyString(10) removes every
                // row for ConstructionCode 10.
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM SFPDataDetail", AddSQLString);

                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());

                return false;
            }
        }

        /// <summary>
        /// データベースIo用データ転送 
        /// </summary>
        /// <param name="objwrk">SELECT命令で得たデータ</param>
        /// <param name="wrk">詰め替え先</param>
        /// <returns></returns>
        public void Reader2Struct(object[] objwrk, ref SFPDataDetail wrk)
        {
            try
            {
                // Each field is read at its TableColumn index and parsed from its ToString text. A
                // DBNull value becomes an empty string, which makes Parse throw.
                wrk.ConstructionCode = int.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());
                wrk.DataCount = int.Parse(objwrk[(int)TableColumn.DataCount].ToString());
                wrk.SeqNo = int.Parse(objwrk[(int)TableColumn.SeqNo].ToString());
                wrk.CompanyCode = int.Parse(objwrk[(int)TableColumn.CompanyCode].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException ex)
            {
                // A failure is logged, and the remaining fields of wrk are left as they were.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
        }

        /// <summary>
        /// Builds " Where ConstructionCode = n" and adds DataCount and SeqNo only when they are
        /// non-zero, so 0 stands for "any". For example, (10, 0, 2) gives " Where ConstructionCode
        /// = 10 And SeqNo = 2", which matches every DataCount.
        /// </summary>
        public string CreatePrimarykeyString(int ConstructionCode, int DataCount = 0, int SeqNo = 0)
        {

            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);
                if (DataCount != 0)
                {
                    sbSQL.AppendFormat(" And DataCount = {0}", DataCount);
                }
                if (SeqNo != 0)
                {
                    sbSQL.AppendFormat(" And SeqNo = {0}", SeqNo);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
            }
            return sbSQL.ToString();
        }
    }
}
