/*
 * Reads and writes the MySQL RemoveRequestDetail table, whose rows are identified by RemoveNo and
 * SeqNo, by building SQL text for the ExecuteReader and ExecuteNonQuery methods of MySqlProcess.
 * NameColumn fixes the column order used by CreateSelectSQL, by Reader2Struct's array indices and
 * by the INSERT column lists, and the VALUES in both InsertAction overloads are written out in
 * that same order. One InsertAction overload writes a whole list as a single multi-row statement,
 * and the other writes one row. SELECT, UPDATE and DELETE take a trailing clause such as the one
 * CreatePrimarykeyString builds. Exceptions are caught and logged rather than thrown.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;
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
    /// 除却請求明細
    /// </summary>
    public class IORemoveRequestDetail : MySqlProcess
    {
        /// <summary>
        /// A per-class log4net logger, tied to this type through reflection.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// カラム名
        /// </summary>
        public enum NameColumn
        {
            /// <summary>
            /// Order matters: each member's value is its position in the SELECT output and the
            /// index Reader2Struct reads, and both InsertAction overloads emit their values in this
            /// order.
            /// </summary>
            RemoveNo,
            SeqNo,
            RequestNo,
            MainConstructionCode,
            ConstructionCode,
            ConstructionKind,
            RequestAmount,
            TaxAmount,
            /// <summary>
            /// These columns are set with NOW() on insert, and UpdateAction refreshes only
            /// UPDATEDATE.
            /// </summary>
            ENTRYDATE,
            UPDATEDATE,
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IORemoveRequestDetail()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// 除却請求明細取得用SELECT文の作成
        /// </summary>
        /// <returns>SELECT文</returns>
        private string CreateSelectSQL()
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Append("SELECT ");

                // The first column gets no leading comma, and each name is prefixed by a space.
                bool first = true;
                string strColumn = string.Empty;
                foreach (NameColumn col in Enum.GetValues(typeof(NameColumn)))
                {
                    strColumn = col.ToString();
                    if (!first)
                    {
                        sbSQL.Append(",");
                    }
                    if (strColumn.Equals("EntryDate") == true ||
                        strColumn.Equals("UpdateDate") == true)
                    {
                        // 2015.10.02 時刻追加
                        sbSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", strColumn);
                    }
                    else
                    {
                        sbSQL.AppendFormat(" {0}", strColumn);
                    }
                    first = false;
                }
                // SelectAction appends the caller's clause right after the table name, so it must
                // start with a space.
                sbSQL.Append(" FROM RemoveRequestDetail");
                return sbSQL.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());

                return string.Empty;
            }
        }

        /// <summary>
        /// 除却請求明細テーブルのSELECT文を実施
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="data">取得データのリスト</param>
        /// <param name="bConnect">コネクト閉塞（オプション引数）true：コネクトあり、false：コネクトなし</param>
        /// <returns>true=正常、false=異常</returns>
        public bool SelectAction(string AddSQLString, ref List<RemoveRequestDetail> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arylist = new ArrayList();

            try
            {
                sbSQL.Append(CreateSelectSQL());
                // For example, CreatePrimarykeyString(501) limits the result to every SeqNo row of
                // RemoveNo 501.
                sbSQL.Append(AddSQLString);
                if (ExecuteReader(sbSQL.ToString(), ref arylist, bConnect) == false)
                {
                    // DBエラー
                    return false;
                }

                // Rows are appended to whatever data already holds, and each array is in
                // NameColumn order.
                foreach (object[] objwrk in arylist)
                {
                    RemoveRequestDetail work = new RemoveRequestDetail();

                    // Reader2Struct only logs conversion errors, so a partly filled object is
                    // still added.
                    Reader2Struct(objwrk, ref work);
                    data.Add(work);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());

                return false;
            }
        }


        /// <summary>
        /// 除却請求明細テーブルに履歴挿入
        /// </summary>
        /// <param name="data">INSERTデータ</param>
        /// <param name="bConnect">コネクト閉塞（オプション引数）true：コネクトあり、false：コネクトなし</param>
        /// <returns>true=正常、false=異常</returns>
        public bool InsertAction(List<RemoveRequestDetail> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                bool first = true;

                sbSQL.Append("INSERT INTO RemoveRequestDetail");
                sbSQL.Append(" (");
                // The column list comes from the enum and matches the ten values written for each
                // row below.
                foreach (NameColumn col in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!first)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(col.ToString());
                    first = false;
                }
                // All rows go into this one statement. The list needs at least one element,
                // because with none the text ends at VALUES and is not valid SQL.
                sbSQL.Append(") VALUES");

                // first2 puts " (" before the first tuple and ", (" before each later one, giving
                // "VALUES ( ... ), ( ... )".
                bool first2 = true;
                foreach (RemoveRequestDetail work in data)
                {
                    if (first2)
                    {
                        sbSQL.Append(" (");
                    }
                    else
                    {
                        sbSQL.Append(", (");
                    }

                    // All detail fields are numeric and are written unquoted in their default
                    // string form.
                    sbSQL.AppendFormat(" {0}", work.RemoveNo);
                    sbSQL.AppendFormat(", {0}", work.SeqNo);
                    sbSQL.AppendFormat(", {0}", work.RequestNo);
                    sbSQL.AppendFormat(", {0}", work.MainConstructionCode);
                    sbSQL.AppendFormat(", {0}", work.ConstructionCode);
                    sbSQL.AppendFormat(", {0}", work.ConstructionKind);
                    sbSQL.AppendFormat(", {0}", work.RequestAmount);
                    sbSQL.AppendFormat(", {0}", work.TaxAmount);
                    // Both timestamps come from the server's NOW(), not from work.
                    sbSQL.Append(", NOW()");
                    sbSQL.Append(", NOW()");
                    sbSQL.Append(")");

                    first2 = false;
                }

                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());

                return false;
            }
        }


        /// <summary>
        /// 除却請求明細テーブルに履歴挿入
        /// </summary>
        /// <param name="data">INSERTデータ</param>
        /// <param name="bConnect">コネクト閉塞（オプション引数）true：コネクトあり、false：コネクトなし</param>
        /// <returns>true=正常、false=異常</returns>
        public bool InsertAction(RemoveRequestDetail data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                bool first = true;

                sbSQL.Append("INSERT INTO RemoveRequestDetail");
                sbSQL.Append(" (");
                foreach (NameColumn col in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!first)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(col.ToString());
                    first = false;
                }
                sbSQL.Append(") VALUES (");

                // These are the same ten values as one tuple of the list overload.
                sbSQL.AppendFormat(" {0}", data.RemoveNo);
                sbSQL.AppendFormat(", {0}", data.SeqNo);
                sbSQL.AppendFormat(", {0}", data.RequestNo);
                sbSQL.AppendFormat(", {0}", data.MainConstructionCode);
                sbSQL.AppendFormat(", {0}", data.ConstructionCode);
                sbSQL.AppendFormat(", {0}", data.ConstructionKind);
                sbSQL.AppendFormat(", {0}", data.RequestAmount);
                sbSQL.AppendFormat(", {0}", data.TaxAmount);
                sbSQL.Append(", NOW()");
                sbSQL.Append(", NOW()");
                sbSQL.Append(")");

                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());

                return false;
            }
        }

        /// <summary>
        /// 除却請求明細テーブルを更新
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="data">UPDATEデータ</param>
        /// <param name="bConnect">コネクト閉塞（オプション引数）true：コネクトあり、false：コネクトなし</param>
        /// <returns>true=正常、false=異常</returns>
        public bool UpdateAction(string AddSQLString, RemoveRequestDetail data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Append("UPDATE RemoveRequestDetail");
                sbSQL.Append(" SET");
                // Every column, including the key fields RemoveNo and SeqNo, is overwritten from
                // data. AddSQLString selects the target row, and data can give it a different key.
                sbSQL.AppendFormat(" RemoveNo = {0}", data.RemoveNo);
                sbSQL.AppendFormat(", SeqNo = {0}", data.SeqNo);
                sbSQL.AppendFormat(", RequestNo = {0}", data.RequestNo);
                sbSQL.AppendFormat(", MainConstructionCode = {0}", data.MainConstructionCode);
                sbSQL.AppendFormat(", ConstructionCode = {0}", data.ConstructionCode);
                sbSQL.AppendFormat(", ConstructionKind = {0}", data.ConstructionKind);
                sbSQL.AppendFormat(", RequestAmount = {0}", data.RequestAmount);
                sbSQL.AppendFormat(", TaxAmount = {0}", data.TaxAmount);
                sbSQL.Append(", UpdateDate = NOW()");
                // An empty AddSQLString applies the SET to every row.
                sbSQL.Append(AddSQLString);

                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());

                return false;
            }
        }

        /// <summary>
        /// 除却請求明細テーブルを削除
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="bConnect">コネクト閉塞（オプション引数）true：コネクトあり、false：コネクトなし</param>
        /// <returns>true=正常、false=異常</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {

                // With an empty AddSQLString, every detail row is deleted.
                // CreatePrimarykeyString(501) deletes all SeqNo rows of RemoveNo 501, and (501, 3)
                // deletes only SeqNo 3.
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM RemoveRequestDetail", AddSQLString);

                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());

                return false;
            }
        }


        /// <summary>
        /// データベースIo用データ転送 
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        /// <returns></returns>
        public void Reader2Struct(object[] objwrk, ref RemoveRequestDetail wrk)
        {
            try
            {
                // Values are read by enum index and parsed from their ToString form. A DBNull
                // gives an empty string, which makes Parse throw.
                wrk.RemoveNo = int.Parse(objwrk[(int)NameColumn.RemoveNo].ToString());
                wrk.SeqNo = int.Parse(objwrk[(int)NameColumn.SeqNo].ToString());
                wrk.RequestNo = int.Parse(objwrk[(int)NameColumn.RequestNo].ToString());
                wrk.MainConstructionCode = int.Parse(objwrk[(int)NameColumn.MainConstructionCode].ToString());
                wrk.ConstructionCode = int.Parse(objwrk[(int)NameColumn.ConstructionCode].ToString());
                wrk.ConstructionKind = int.Parse(objwrk[(int)NameColumn.ConstructionKind].ToString());
                wrk.RequestAmount = long.Parse(objwrk[(int)NameColumn.RequestAmount].ToString());
                wrk.TaxAmount = long.Parse(objwrk[(int)NameColumn.TaxAmount].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.ENTRYDATE].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UPDATEDATE].ToString());
            }
            catch (MySqlException ex)
            {
                // An exception ends the copy at the failing field and is only logged, so the rest
                // of wrk keeps its prior values.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// WHERE句の作成（Primarykey）
        /// </summary>
        /// <param name="RemoveNo"></param>
        /// <param name="SeqNo"></param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int RemoveNo, int SeqNo = 0)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // For example, (501, 3) yields " Where RemoveNo = 501 And SeqNo = 3", with a
                // leading space for appending.
                sbSQL.AppendFormat(" Where RemoveNo = {0}", RemoveNo.ToString());
                // SeqNo 0 means "all SeqNo rows of this RemoveNo", so a SeqNo of 0 itself cannot
                // be targeted.
                if (SeqNo != 0)
                {
                    sbSQL.AppendFormat(" And SeqNo = {0}", SeqNo.ToString());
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
