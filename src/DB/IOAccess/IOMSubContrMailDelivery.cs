/*
 * Reads and writes rows of the SubContrMailDelivery table in MySQL by building SQL text and
 * passing it to the ExecuteReader and ExecuteNonQuery methods inherited from MySqlProcess. The
 * TableColumn enum supplies the column lists of both the SELECT and the INSERT statements. Its
 * numeric values are also the indexes Reader2Struct reads from each fetched row, so the enum
 * order, the SELECT order and the row layout must stay in step. Selects, updates and deletes are
 * narrowed by a trailing clause from the caller, usually built by CreatePrimarykeyString. Every
 * public operation catches its own exceptions, logs the SQL text and reports failure as false.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using MySql.Data.MySqlClient;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// Each instance is bound to the connection string held by DBCommon.Instance when it is
    /// constructed. The bConnect flag that every operation takes is passed unchanged to the
    /// inherited execute methods.
    /// </summary>
    public class IOMSubContrMailDelivery : MySqlProcess
    {
        /// <summary>
        /// Declared in table column order. Enum.GetValues returns the members sorted by value, so
        /// this order is the SELECT and INSERT column order, and each member cast to int is that
        /// column's position in a fetched row. Adding a column means adding it here, to both INSERT
        /// value lists and to Reader2Struct.
        /// </summary>
        public enum TableColumn
        {
            CompanyCode,
            SeqNo,
            MailDelivery,
            EntryDate,
            UpdateDate
        }

        /// <summary>
        /// One logger, named after this class, is shared by all instances.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public IOMSubContrMailDelivery() : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// Selectのベースとなる文字列の作成を行います
        /// </summary>
        /// <returns>Select文字列</returns>
        private string CreateSelectSQL()
        {
            // Builds SELECT CompanyCode, SeqNo, MailDelivery, DATE_FORMAT(EntryDate, ...),
            // DATE_FORMAT(UpdateDate, ...) FROM SubContrMailDelivery with no trailing space, so
            // any condition appended later must bring its own leading space.
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT");
            // bType is true only for the first column, so a comma is written before every column
            // except the first.
            bool bType = true;
            string strClmName = string.Empty;
            foreach (var wrk in Enum.GetValues(typeof(TableColumn)))
            {
                strClmName = wrk.ToString();
                if (!bType)
                {
                    sb.Append(",");
                }
                // The two date columns come back as text in year/month/day hour:minute:second
                // form, which Reader2Struct turns into DateTime with DateTime.Parse.
                if (strClmName.Equals(TableColumn.EntryDate.ToString()) || strClmName.Equals(TableColumn.UpdateDate.ToString()))
                {
                    sb.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", strClmName);
                }
                else
                {
                    sb.AppendFormat(" {0}", strClmName);
                }

                bType = false;
            }
            sb.Append(" FROM SubContrMailDelivery");

            return sb.ToString();
        }

        /// <summary>
        /// 検索結果をリストに設定します
        /// </summary>
        /// <param name="AddSQLString">追加条件文</param>
        /// <param name="data">外注先メール配信先リスト</param>
        /// <returns>true -> 正常　/　false -> エラー</returns>
        public bool SelectAction(string AddSQLString, ref List<SubContrMailDelivery> data, bool bConnect = true)
        {
            // Results are appended to the caller's list, which must already exist and is not
            // cleared first. A query that matches nothing still returns true and leaves the list
            // as it was.
            StringBuilder sb = new StringBuilder();
            var lstData = new ArrayList();
            try
            {
                sb.Append(CreateSelectSQL());
                // AddSQLString is appended as is. For example, the text from
                // CreatePrimarykeyString(10) gives "... FROM SubContrMailDelivery Where
                // CompanyCode = 10", and an empty string selects every row.
                sb.Append(AddSQLString);

                if (!ExecuteReader(sb.ToString(), ref lstData, bConnect))
                {
                    return false;
                }
                foreach (object[] objwrk in lstData)
                {
                    var wrk = new SubContrMailDelivery();
                    // Reader2Struct logs and swallows its own parse errors, so a bad row is still
                    // added, with whatever fields were filled before the failure.
                    Reader2Struct(objwrk, ref wrk);

                    data.Add(wrk);
                }
                return true;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exc.Message, sb.ToString());

                return false;
            }
        }

        /// <summary>
        /// 検索結果をデータモデルに設定します
        /// </summary>
        /// <param name="AddSQLString">追加条件文</param>
        /// <param name="data">外注先メール配信先管理データモデル</param>
        /// <returns>true -> 正常　/　false -> エラー</returns>
        public bool SelectAction(string AddSQLString, ref SubContrMailDelivery data, bool bConnect = true)
        {
            // Fills one model from the first matching row. Unlike the list overload, finding no
            // row counts as failure.
            StringBuilder sb = new StringBuilder();
            var lstData = new ArrayList();
            try
            {
                sb.Append(CreateSelectSQL());
                sb.Append(AddSQLString);

                if (!ExecuteReader(sb.ToString(), ref lstData, bConnect))
                {
                    return false;
                }
                // An empty result returns false and leaves data unchanged, so the return value
                // alone does not separate a missing row from a query error.
                if (lstData.Count == 0)
                {
                    return false;
                }
                // Only the first row is used; break stops the loop after it even when the
                // condition matches several rows.
                foreach (object[] objwrk in lstData)
                {
                    Reader2Struct(objwrk, ref data);

                    break;
                }
                return true;

            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exc.Message, sb.ToString());

                return false;
            }
        }

        /// <summary>
        /// 外注先メール配信先管理データモデルをデータベースに書き込む
        /// </summary>
        /// <param name="data">外注先メール配信先管理データモデル</param>
        /// <returns></returns>
        public bool InsertAction(SubContrMailDelivery data, bool bConnect = true)
        {

            // Writes one row with every column given, including both dates, which are taken from
            // the model rather than from the database clock.
            StringBuilder sb = new StringBuilder();

            try
            {
                bool bType = true;

                sb.Append("INSERT INTO SubContrMailDelivery");
                sb.Append(" (");

                // The column list comes from TableColumn, so its order must match the order of the
                // values appended below.
                foreach (var wrk in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bType)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(wrk.ToString());
                    bType = false;
                }

                sb.Append(") VALUES (");
                // The code columns are written as bare numbers, while MailDelivery is written
                // inside quotes.
                sb.AppendFormat("  {0}", data.CompanyCode);
                sb.AppendFormat(", {0}", data.SeqNo);
                sb.AppendFormat(",'{0}'", data.MailDelivery);
                // Each DateTime is written with its default ToString. STR_TO_DATE reads it only
                // when the current culture renders it as year/month/day hour:minute:second with
                // slashes and colons.
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                sb.Append(")");

                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exc.Message, sb.ToString());

                return false;
            }
        }

        /// <summary>
        /// データ一括登録
        /// </summary>
        /// <param name="data">外注先メール配信先管理データモデル</param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool InsertAction(List<SubContrMailDelivery> data, bool bConnect = true)
        {
            // Sends all items in one multi-row INSERT, so they go in a single statement. For
            // example, two items give "VALUES (first...), (second...)".
            StringBuilder sb = new StringBuilder();

            try
            {
                bool bType = true;

                sb.Append("INSERT INTO SubContrMailDelivery");
                sb.Append(" (");

                foreach (var wrk in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bType)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(wrk.ToString());
                    bType = false;
                }

                sb.Append(") VALUES");

                // bKanma is true only before the first tuple, so every later tuple is preceded by
                // a comma.
                bool bKanma = true;
                foreach (var dataWk in data)
                {
                    if (bKanma)
                    {
                        sb.Append(" (");
                    }
                    else
                    {
                        sb.Append(", (");
                    }
                    sb.AppendFormat("  {0}", dataWk.CompanyCode);
                    sb.AppendFormat(", {0}", dataWk.SeqNo);
                    sb.AppendFormat(",'{0}'", dataWk.MailDelivery);
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", dataWk.EntryDate);
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", dataWk.UpdateDate);
                    sb.Append(")");
                    bKanma = false;
                }

                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exc.Message, sb.ToString());

                return false;
            }
        }

        /// <summary>
        /// 外注先メール配信先管理データモデルでデータベースを更新する
        /// </summary>
        /// <param name="AddSQLString">追加条件文</param>
        /// <param name="data">外注先メール配信先管理データモデル</param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, SubContrMailDelivery data, bool bConnect = true)
        {

            // Overwrites CompanyCode, SeqNo and MailDelivery from the model and stamps UpdateDate
            // with the server's NOW(). EntryDate and the model's own UpdateDate are not written.
            StringBuilder sb = new StringBuilder();

            try
            {

                sb.Append("UPDATE SubContrMailDelivery");
                sb.Append(" SET");
                sb.AppendFormat(" CompanyCode = {0}", data.CompanyCode);
                sb.AppendFormat(", SeqNo = {0}", data.SeqNo);
                sb.AppendFormat(", MailDelivery = '{0}'", data.MailDelivery);
                sb.Append(", UpdateDate = NOW()");
                // AddSQLString limits the rows. For example, CreatePrimarykeyString(10, 2) gives "
                // Where CompanyCode = 10 And SeqNo = 2". An empty string applies the update to
                // every row of the table.
                sb.Append(AddSQLString);

                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exc.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 外注先メール配信先管理データモデルでデータベースを削除する
        /// </summary>
        /// <param name="AddSQLString">追加条件変換文</param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {

            StringBuilder sb = new StringBuilder();

            try
            {
                // Deletes the rows matched by AddSQLString, which needs a leading space like the
                // output of CreatePrimarykeyString. An empty string deletes every row.
                sb.AppendFormat("{0}{1}", "DELETE FROM SubContrMailDelivery", AddSQLString);

                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exc.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 外注先メール配信先管理データモデルでデータベースを更新する
        /// </summary>
        /// <param name="CompanyCode">コード（外注先）</param>
        /// <param name="FeildNo">内　容(値はENUMで定義されている 0:会社コード / 1:シーケンス / 2:有無)</param>
        /// <param name="value">objectで値が取れる</param>
        /// <returns></returns>
        public bool UpdateFeild(int CompanyCode, int FeildNo, object value, bool bConnect = true)
        {

            // Sets one column, chosen by FeildNo, on every row of the given company, because the
            // condition is built from CompanyCode alone. For example, CompanyCode 5, FeildNo 1 and
            // value 3 give "UPDATE SubContrMailDelivery SET SeqNo = 3, UpdateDate = NOW() Where
            // CompanyCode = 5".
            StringBuilder sb = new StringBuilder();

            try
            {

                sb.Append("UPDATE SubContrMailDelivery");
                sb.Append(" SET");
                switch (FeildNo)
                {
                    // value is unboxed with (int), so it must hold a boxed int. Any other type
                    // throws InvalidCastException, which the catch logs and turns into false.
                    case 0:
                        sb.AppendFormat(" CompanyCode = {0}", ((int)value).ToString());
                        break;
                    case 1:
                        sb.AppendFormat(" SeqNo = {0}", ((int)value).ToString());
                        break;
                    case 2:
                        sb.AppendFormat(" MailDelivery = {0}", ((int)value).ToString());
                        break;
                    default:
                        break;
                }
                // UpdateDate is refreshed with NOW() on every call, whichever column was chosen.
                sb.Append(", UpdateDate = NOW()");
                sb.Append(CreatePrimarykeyString(CompanyCode));

                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exc.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 外注先メール配信先管理データモデルにデータリーダーに取得した値を連携を行います
        /// </summary>
        /// <param name="objwrk">object</param>
        /// <param name="wrk">外注先メール配信先管理データモデル</param>
        public void Reader2Struct(object[] objwrk, ref SubContrMailDelivery wrk)
        {
            // Reads each cell by its TableColumn index, turns it into text and parses it. A
            // failure is logged and not rethrown, so fields assigned before the failing one keep
            // their new values and the later ones keep their old values.
            try
            {
                wrk.CompanyCode = int.Parse(objwrk[(int)TableColumn.CompanyCode].ToString());
                wrk.SeqNo = int.Parse(objwrk[(int)TableColumn.SeqNo].ToString());
                wrk.MailDelivery = int.Parse(objwrk[(int)TableColumn.MailDelivery].ToString());
                // DateTime.Parse reads the text produced by the DATE_FORMAT in CreateSelectSQL,
                // using the current culture.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException dbexc)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), dbexc.Message);
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), exc.Message);
            }
        }

        /// <summary>
        /// 外注先メール配信先の主キー構成文を作成する
        /// </summary>
        /// <param name="CompanyCode">会社コード(0以下の場合は条件に含めない)</param>
        /// <param name="SeqNo">シーケンス(0以下の場合は条件に含めない)</param>
        /// <param name="MailDelivery">有無(0以下の場合は条件に含めない)</param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int CompanyCode, int SeqNo = 0, int MailDelivery = 0)
        {
            // Starts with a space so the result can be appended straight after a table name or a
            // SET list. CompanyCode is always part of the condition, while SeqNo and MailDelivery
            // are added only when above zero. For example, (10, 0, 1) gives " Where CompanyCode =
            // 10 And MailDelivery = 1".
            StringBuilder sb = new StringBuilder();

            try
            {
                sb.AppendFormat(" Where CompanyCode = {0}", CompanyCode);
                if (SeqNo > 0)
                {
                    sb.AppendFormat(" And SeqNo = {0}", SeqNo);
                }
                if (MailDelivery > 0)
                {
                    sb.AppendFormat(" And MailDelivery = {0}", MailDelivery);
                }
                return sb.ToString();
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exc.Message, sb.ToString());
                return string.Empty;
            }
        }
    }
}
