/*
 * Reads and writes the MySQL table BankBusinessDayMaster, in the same way as the other table
 * access classes built on MySqlProcess. Here the column lists are written by hand, and NameColumn
 * gives each column's position in a fetched row. InsertAction sends no column list, so it relies
 * on the table's own column order. Each action logs the exception with its SQL and returns false
 * on failure, and passes bConnect straight to the base call.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using log4net;
using System.Reflection;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 銀行稼働日マスタアクセスクラス
    /// </summary>
    public class IOBankBusinessDayMaster : MySqlProcess
    {
        /// <summary>
        /// The logger is keyed by reflection to the declaring type, so log lines carry this class's
        /// name.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 初期化
        /// </summary>
        public IOBankBusinessDayMaster()
            : base(DBCommon.Instance.DBConnectString)
        {

        }

        /// <summary>
        /// 銀行稼働日マスタを検索、追加条件は補てんしない
        /// </summary>
        /// <param name="AddSQLString">追加条件</param>
        /// <param name="data">検索結果リスト</param>
        /// <param name="bConnect">　接続、切断引数</param>
        /// <returns>true:正常終了、false:異常終了</returns>
        public bool SelectAction(string AddSQLString, ref List<BankBusinessDayMaster> data, bool bConnect = true)
        {
            // Builds the six columns in NameColumn order, so Reader2Struct can read each row array
            // by index.
            StringBuilder SelectSQL = new StringBuilder();

            System.Collections.ArrayList rows = new System.Collections.ArrayList();
            try
            {
                SelectSQL.Append("SELECT");
                SelectSQL.Append(" YearMonth");
                SelectSQL.Append(", BankBusinessDay");
                SelectSQL.Append(", Note");
                SelectSQL.Append(", DeleteFlg");
                // When a stored timestamp is NULL, ifnull substitutes the client's current time as
                // default DateTime text. Reader2Struct then always gets parseable text.
                SelectSQL.Append(String.Format(", ifnull(DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s'),'{0}')", DateTime.Now));
                SelectSQL.Append(String.Format(", ifnull(DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s'),'{0}')", DateTime.Now));
                SelectSQL.Append(" FROM BankBusinessDayMaster");
                // AddSQLString is appended directly after the table name and needs a leading
                // space.
                SelectSQL.Append(AddSQLString);
                if (!ExecuteReader(SelectSQL.ToString(), ref rows, bConnect))
                {
                    return false;
                }

                // Rows are added to the caller's list without clearing it, and zero rows still
                // returns true.
                foreach (object[] rowdata in rows)
                {
                    BankBusinessDayMaster wrk = new BankBusinessDayMaster();
                    Reader2Struct(rowdata, ref wrk);
                    data.Add(wrk);
                }
                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SelectSQL.ToString());
                return false;
            }
        }


        /// <summary>
        /// 銀行稼働日マスタを登録
        /// </summary>
        /// <param name="data">登録情報</param>
        /// <param name="bConnect">　接続、切断引数</param>
        /// <returns>true:正常終了、false:異常終了</returns>
        public bool InsertAction(List<BankBusinessDayMaster> data, bool bConnect = true)
        {
            // Runs one INSERT per item. The builder is cleared at the top of each pass so that
            // statements don't pile up. The loop stops at the first failure, and items before it
            // have already been sent.
            StringBuilder sql = new StringBuilder();

            try
            {
                foreach (BankBusinessDayMaster wrk in data)
                {
                    sql.Clear();
                    sql.Append("INSERT INTO BankBusinessDayMaster");
                    // With no column list, the six values must follow the table's column order
                    // exactly.
                    sql.Append(" VALUES (");
                    sql.AppendFormat("  {0}", wrk.YearMonth.ToString());
                    sql.AppendFormat(", {0}", wrk.BankBusinessDay.ToString());
                    // Note is escaped and quoted. Note must not be null here, because calling
                    // ToString on it would throw. UpdateAction uses an empty string instead.
                    sql.AppendFormat(", '{0}'", MySqlHelper.EscapeString(wrk.Note.ToString()));
                    sql.AppendFormat(", {0}", wrk.DeleteFlg.ToString());
                    // EntryDate and UpdateDate both take the server's NOW() and ignore the model's
                    // values.
                    sql.Append(", NOW()");
                    sql.Append(", NOW()");
                    sql.Append(")");

                    if (!ExecuteNonQuery(sql.ToString(), bConnect))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sql.ToString());
                return false;
            }
        }

        /// <summary>
        /// 銀行稼働日マスタ更新、更新日は現在日付
        /// </summary>
        /// <param name="AddSQLString">追加条件</param>
        /// <param name="data">更新情報</param>
        /// <param name="bConnect">　接続、切断引数</param>
        /// <returns>true:正常終了、false:異常終了</returns>
        public bool UpdateAction(string AddSQLString, BankBusinessDayMaster data, bool bConnect = true)
        {
            // Overwrites YearMonth, BankBusinessDay, Note and DeleteFlg and refreshes UpdateDate.
            // EntryDate is kept.
            StringBuilder sql = new StringBuilder();

            try
            {
                sql.Append("UPDATE BankBusinessDayMaster");
                sql.Append(" SET");
                sql.AppendFormat(" YearMonth = {0}", data.YearMonth.ToString());
                sql.AppendFormat(",BankBusinessDay = {0}", data.BankBusinessDay.ToString());
                sql.AppendFormat(",Note = '{0}'", MySqlHelper.EscapeString(data.Note ?? string.Empty));
                sql.AppendFormat(",DeleteFlg = {0}", data.DeleteFlg.ToString());
                sql.Append(", UpdateDate = NOW()");
                // AddSQLString is the WHERE clause. If it is empty, every row is updated.
                sql.Append(AddSQLString);

                if (!ExecuteNonQuery(sql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sql.ToString());
                return false;
            }
        }


        /// <summary>
        /// 銀行稼働日マスタ削除
        /// </summary>
        /// <param name="AddSQLString">追加条件</param>
        /// <param name="bConnect">　接続、切断引数</param>
        /// <returns>true:正常終了、false:異常終了</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sql = new StringBuilder();

            try
            {
                sql.Append("Delete From BankBusinessDayMaster");
                // An empty AddSQLString removes every row.
                sql.Append(AddSQLString);

                if (!ExecuteNonQuery(sql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sql.ToString());
                return false;
            }
        }

        /// <summary>
        /// クラスにセット
        /// </summary>
        /// <param name="objwrk">オブジェクト配列</param>
        /// <param name="wrk">銀行稼働日マスタデータモデル</param>
		public void Reader2Struct(object[] objwrk, ref BankBusinessDayMaster wrk)
        {
            // Fields are set in order. If a cell fails to parse, earlier fields stay set, the
            // error is only logged, and the caller isn't told.
            try
            {
                wrk.YearMonth = Int32.Parse(objwrk[(int)NameColumn.YearMonth].ToString());
                wrk.BankBusinessDay = Int32.Parse(objwrk[(int)NameColumn.BankBusinessDay].ToString());
                // Note is taken as text without parsing. A DBNull cell becomes an empty string.
                wrk.Note = objwrk[(int)NameColumn.Note].ToString();
                wrk.DeleteFlg = Int32.Parse(objwrk[(int)NameColumn.DeleteFlg].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());

            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// プライマリキーの前項に型をそろえて追加条件を補てん
        /// </summary>
        public string CreatePrimarykeyString(int YearMonth, int BankBusinessDay)
        {
            // For example, (202404, 15) gives " Where YearMonth = 202404 and BankBusinessDay =
            // 15", with a leading space for appending.
            StringBuilder sql = new StringBuilder();

            try
            {
                sql.AppendFormat(" Where YearMonth = {0} and BankBusinessDay = {1}",
                                        YearMonth,
                                        BankBusinessDay);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sql);
            }

            return sql.ToString();
        }

        /// <summary>
		/// TableColumn
        /// </summary>
        public enum NameColumn
        {
            /// <summary>
            /// The positions must match the column order of the SELECT in SelectAction.
            /// </summary>
            YearMonth = 0,
            BankBusinessDay = 1,
            Note = 2,
            DeleteFlg = 3,
            EntryDate = 4,
            UpdateDate = 5
        }

    }
}
