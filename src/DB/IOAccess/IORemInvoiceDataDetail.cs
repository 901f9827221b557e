/*
 * Reads and writes rows of RemInvoiceDataDetail, whose columns are InvoiceNo, SeqNo, RequestNo and
 * two timestamps, by composing SQL strings that the MySqlProcess base class runs. The NameColumn
 * enum drives the column list of CreateSelectSQL and of both INSERT headers. Reader2Struct indexes
 * result rows by the same ordinals, so the enum order must match the value lists written by hand.
 * Filters are raw fragments, normally from CreatePrimarykeyString, appended right after the table
 * name. Errors are caught in every method, logged with the SQL built so far, and surface as false
 * or an empty string.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Text;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 送り状関係テーブル（詳細テーブル）
    /// </summary>
    public class IORemInvoiceDataDetail : MySqlProcess
    {
        // ロガーの取得
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Member order is the column order in SELECT and INSERT and the index into each result
        /// row: InvoiceNo 0, SeqNo 1, RequestNo 2, EntryDate 3, UpdateDate 4.
        /// </summary>
        public enum NameColumn
        {
            InvoiceNo,           //送り状NO
            SeqNo,               //シーケンスNO
            RequestNo,           //依頼NO
            EntryDate,           //作成日時
            UpdateDate,          //更新日時
        };

        /// <summary>
        /// Every instance uses the shared connection string held by DBCommon.Instance.
        /// </summary>
        public IORemInvoiceDataDetail() : base(DBCommon.Instance.DBConnectString) { }

        /// <summary>
        /// 検索SQL文文字列作成
        /// </summary>
        /// <returns></returns>
        private string CreateSelectSQL()
        {
            var sbSQLString = new StringBuilder();
            try
            {
                // For this enum the text is "SELECT  InvoiceNo, SeqNo, RequestNo,
                // DATE_FORMAT(EntryDate, …), DATE_FORMAT(UpdateDate, …) FROM
                // RemInvoiceDataDetail". The doubled space after SELECT is ignored by SQL.
                sbSQLString.Append("SELECT ");

                var bFirst = true;
                var strWork = string.Empty;

                foreach (NameColumn enWork in Enum.GetValues(typeof(NameColumn)))
                {
                    strWork = enWork.ToString();

                    if (!bFirst)
                    {
                        sbSQLString.Append(",");
                    }
                    if (strWork.Equals("EntryDate") || strWork.Equals("UpdateDate"))
                    {
                        sbSQLString.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", strWork);
                    }
                    else
                    {
                        sbSQLString.AppendFormat(" {0}", strWork);
                    }

                    bFirst = false;
                }
                sbSQLString.Append(" FROM RemInvoiceDataDetail");

                return sbSQLString.ToString();
            }
            catch (Exception ex)
            {
                // 例外のタイプ、エラーメッセージ及びスタックトレースの出力
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQLString.ToString());
                // The empty string is what the SelectAction overloads receive on failure, and they
                // append their filter to it unchanged.
                return string.Empty;
            }
        }

        /// <summary>
        /// キーに該当する送り状関係テーブルを検索
        /// </summary>
        /// <param name="AddSQLString"></param>
        public bool SelectAction(string AddSQLString, ref RemInvoiceDataDetail data, bool bConnect = true)
        {
            var SQLString = new StringBuilder();
            var dreader = new ArrayList();
            try
            {
                SQLString.Append(CreateSelectSQL());
                SQLString.Append(AddSQLString);

                if (!ExecuteReader(SQLString.ToString(), ref dreader, bConnect)) { return false; }

                // Only the first row is copied, and the break stops the loop after it. With no
                // rows, data stays as passed in and the method still returns true, so true does
                // not mean a match was found.
                foreach (object[] record in dreader)
                {
                    Reader2Struct((object[])record, ref data);
                    break;
                }
                return true;
            }
            catch (Exception ex)
            {
                // 例外のタイプ、エラーメッセージ及びスタックトレースの出力
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQLString.ToString());
                return false;
            }
        }

        /// <summary>
        /// キーに該当する送り状関係テーブルを検索
        /// </summary>
        /// <param name="AddSQLString"></param>
        public bool SelectAction(string AddSQLString, ref System.Collections.Generic.List<RemInvoiceDataDetail> data, bool bConnect = true)
        {
            var SQLString = new StringBuilder();
            var dreader = new ArrayList();
            try
            {
                SQLString.Append(CreateSelectSQL());
                SQLString.Append(AddSQLString);

                if (!ExecuteReader(SQLString.ToString(), ref dreader, bConnect)) { return false; }

                // A new object is appended per row, so existing list entries are kept. An empty
                // result returns true with data unchanged.
                foreach (object[] record in dreader)
                {
                    var tmpdata = new RemInvoiceDataDetail();
                    Reader2Struct((object[])record, ref tmpdata);
                    data.Add(tmpdata);
                }
                return true;
            }
            catch (Exception ex)
            {
                // 例外のタイプ、エラーメッセージ及びスタックトレースの出力
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQLString.ToString());
                return false;
            }
        }

        /// <summary>
        /// 送り状関係テーブル情報を登録
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool InsertAction(RemInvoiceDataDetail data, bool bConnect = true)
        {
            var SQLString = new StringBuilder();
            try
            {
                // This overload sets both timestamps with the server's NOW(), so data.EntryDate
                // and data.UpdateDate are not used. The list overload writes them from each record
                // instead.
                SQLString.Append("INSERT INTO RemInvoiceDataDetail");
                SQLString.Append("(");
                var bFirst = true;
                foreach (NameColumn enWork in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFirst)
                    {
                        SQLString.Append(", ");
                    }
                    SQLString.Append(enWork.ToString());

                    bFirst = false;
                }
                // The three numbers are written bare in NameColumn order. For example, InvoiceNo
                // 10, SeqNo 2 and RequestNo 7 give ") VALUES ( 10, 2, 7, NOW(), NOW())".
                SQLString.Append(") VALUES (");
                //PrimaryKey
                SQLString.AppendFormat(" {0}", data.InvoiceNo);                                             //InvoiceNo
                SQLString.AppendFormat(", {0}", data.SeqNo);                                                //InvoiceSeqNo
                //Content
                SQLString.AppendFormat(", {0}", data.RequestNo);                                            //RequestNo
                //BaseProp
                SQLString.Append(", NOW()");                                                                //EntryDate
                SQLString.Append(", NOW()");                                                                //UpdateDate
                SQLString.Append(")");

                if (!ExecuteNonQuery(SQLString.ToString(), bConnect)) { return false; }

                return true;
            }
            catch (Exception ex)
            {
                // 例外のタイプ、エラーメッセージ及びスタックトレースの出力
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQLString.ToString());
                return false;
            }
        }

        /// <summary>
        /// 送り状関係テーブル情報を登録
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool InsertAction(System.Collections.Generic.List<RemInvoiceDataDetail> data, bool bConnect = true)
        {
            var SQLString = new StringBuilder();
            try
            {
                var bFirst = true;
                SQLString.Append("INSERT INTO RemInvoiceDataDetail");
                SQLString.Append(" (");
                foreach (NameColumn enWork in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFirst)
                    {
                        SQLString.Append(", ");
                    }
                    SQLString.Append(enWork.ToString());

                    bFirst = false;
                }
                // The header already opens the first value group, so the first record writes only
                // its values, and each later record starts with ", (". Two records give "VALUES (
                // a, b, c, …), ( d, e, f, …)".
                SQLString.Append(") VALUES (");

                var bFirstRow = true;
                foreach (var rec in data)
                {
                    if (!bFirstRow)
                    {
                        SQLString.Append(", (");
                    }
                    //Key1
                    SQLString.AppendFormat(" {0}", rec.InvoiceNo);                                          //InvoiceNo
                    SQLString.AppendFormat(", {0}", rec.SeqNo);                                             //InvoiceSeqNo
                    //Content
                    SQLString.AppendFormat(", {0}", rec.RequestNo);                                         //RequestNo
                    //BaseProp
                    SQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", rec.EntryDate);      //EntryDate
                    // The dates come from the records in their default string form, and
                    // STR_TO_DATE reads them with the pattern '%Y/%m/%d %H:%i:%s', so that text
                    // must follow this layout.
                    SQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", rec.UpdateDate);     //UpdateDate
                    SQLString.Append(")");

                    bFirstRow = false;
                }
                if (!ExecuteNonQuery(SQLString.ToString(), bConnect)) { return false; }

                return true;
            }
            catch (Exception ex)
            {
                // 例外のタイプ、エラーメッセージ及びスタックトレースの出力
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQLString.ToString());
                return false;
            }
        }

        /// <summary>
        /// 送り状関係テーブル情報を更新
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, RemInvoiceDataDetail data, bool bConnect = true)
        {
            var SQLString = new StringBuilder();
            try
            {
                // Overwrites all three number columns from data, keys included, and stamps
                // UpdateDate with NOW() while leaving EntryDate alone. AddSQLString, appended
                // last, is the only WHERE clause, so an empty one updates every row.
                SQLString.Append("UPDATE RemInvoiceDataDetail");
                SQLString.Append(" SET");

                //PrimaryKey
                SQLString.AppendFormat(" InvoiceNo = {0}", data.InvoiceNo);                                 //InvoiceNo
                SQLString.AppendFormat(", SeqNo = {0}", data.SeqNo);                                        //InvoiceSeqNo
                //Content
                SQLString.AppendFormat(", RequestNo = {0}", data.RequestNo);                                //RequestNo
                //BaseProp
                SQLString.Append(", UpdateDate = NOW()");                                                   //UpdateDate

                //条件文の追加
                SQLString.Append(AddSQLString);

                if (!ExecuteNonQuery(SQLString.ToString(), bConnect)) { return false; }

                return true;
            }
            catch (Exception ex)
            {
                // 例外のタイプ、エラーメッセージ及びスタックトレースの出力
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQLString.ToString());
                return false;
            }
        }

        /// <summary>
        /// 送り状関係テーブル情報を削除
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            var SQLString = new StringBuilder();
            try
            {
                // CreatePrimarykeyString(10) gives "DELETE FROM RemInvoiceDataDetail Where
                // InvoiceNo = 10", removing every sequence of invoice 10. Passing SeqNo 2 as well
                // narrows it to that sequence.
                SQLString.AppendFormat("{0}{1}", "DELETE FROM RemInvoiceDataDetail", AddSQLString);

                if (!ExecuteNonQuery(SQLString.ToString(), bConnect)) { return false; }

                return true;
            }
            catch (Exception ex)
            {
                // 例外のタイプ、エラーメッセージ及びスタックトレースの出力
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQLString.ToString());
                return false;
            }
        }

        /// <summary>
        /// 構造体に値を設定
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        public void Reader2Struct(object[] objwrk, ref RemInvoiceDataDetail wrk)
        {
            try
            {
                // int.Parse works on each value's text, so a NULL, whose text is empty, or a
                // non-numeric value throws. The exception is logged and swallowed, so earlier
                // fields keep their new values and later ones keep what wrk held.
                wrk.InvoiceNo = int.Parse(objwrk[(int)NameColumn.InvoiceNo].ToString());                    //InvoiceNo
                wrk.SeqNo = int.Parse(objwrk[(int)NameColumn.SeqNo].ToString());                            //InvoiceSeqNo
                wrk.RequestNo = int.Parse(objwrk[(int)NameColumn.RequestNo].ToString());                    //RequestNo
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());               //EntryDate
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());             //UpdateDate
            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                //例外のタイプ、エラーメッセージ及びスタックトレースの出力
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception ex)
            {
                //例外のタイプ、エラーメッセージ及びスタックトレースの出力
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 構造体をクリア
        /// </summary>
        /// <param name="wrk"></param>
        public void ClearStruct(ref RemInvoiceDataDetail wrk)
        {
            try
            {
                // The keys reset to 0, but the dates reset to the current local time rather than
                // to a minimum value.
                wrk.InvoiceNo = 0;                                  //InvoiceNo
                wrk.SeqNo = 0;                                      //InvoiceSeqNo
                wrk.RequestNo = 0;                                  //RequestNo
                wrk.EntryDate = DateTime.Now;                       //EntryDate
                wrk.UpdateDate = DateTime.Now;                      //UpdateDate
            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                //例外のタイプ、エラーメッセージ及びスタックトレースの出力
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception ex)
            {
                //例外のタイプ、エラーメッセージ及びスタックトレースの出力
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 送り状関係テーブルSQL文部分文字列の作成
        /// </summary>
        /// <returns></returns>
        public string CreatePrimarykeyString(int InvoiceNo, int SeqNo = 0)
        {
            // SeqNo is added only when above 0, so the default 0 selects the whole invoice: (10)
            // gives " Where InvoiceNo = 10", and (10, 3) gives " Where InvoiceNo = 10 And SeqNo =
            // 3". The leading space lets the fragment follow a table name directly.
            var WhereString = new StringBuilder();
            try
            {
                WhereString.AppendFormat(" Where InvoiceNo = {0}", InvoiceNo);      //InvoiceNo
                if (SeqNo > 0)
                {
                    WhereString.AppendFormat(" And SeqNo = {0}", SeqNo);            //InvoiceSeqNo
                }
                return WhereString.ToString();
            }
            catch (Exception ex)
            {
                // 例外のタイプ、エラーメッセージ及びスタックトレースの出力
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, WhereString.ToString());
                return string.Empty;
            }
        }
    }
}
