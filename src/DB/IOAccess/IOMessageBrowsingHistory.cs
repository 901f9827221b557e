/*
 * Reads and writes rows of the MessageBrowsingHistory table, building each SQL statement as text
 * and running it through the connection methods inherited from MySqlProcess. CreateSelectSQL
 * returns a fixed column list whose positions match NameColumn. After ExecuteReader returns rows
 * as object arrays, Reader2Struct picks each value out by enum index. Callers pass their WHERE or
 * ORDER part as AddSQLString, often built by CreatePrimarykeyString, and it is appended straight
 * after the table name. Every public operation catches exceptions, logs them with the SQL built so
 * far, and reports failure as false or 0 instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using MySql.Data.MySqlClient;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// メッセージ既読情報テーブル操作クラス
    /// </summary>
    public class IOMessageBrowsingHistory : MySqlProcess
    {
        /// <summary>
        /// ログ
        /// </summary>
        private static readonly ILog logger =
          LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Serves as both the column positions of the SELECT list from CreateSelectSQL and, through
        /// the member names, the INSERT column list. Adding or reordering a member changes both at
        /// once, so the SELECT text, the VALUES order and Reader2Struct must be kept in step with
        /// it.
        /// </summary>
        public enum NameColumn
        {
            /// <summary>
            /// Numbering starts at zero so each value equals the column's index in a returned row;
            /// BrowsingDate, for example, is 4 and is read from objwrk[4].
            /// </summary>
            RecordNumber = 0,
            BranchNumber,
            SeqNum,
            BrowsingCode,
            BrowsingDate,
            EntryDate,
            UpdateDate,
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOMessageBrowsingHistory()
            : base(DBCommon.Instance.DBConnectString)
	    {
	    }
        /// <summary>
        /// ＳＱＬ文を作成する
        /// </summary>
        /// <returns>ＳＱＬ文</returns>
        private string CreateSelectSQL()
        {
            // Lists the seven columns in the same order as NameColumn, because Reader2Struct reads
            // them back by that index.
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT");
            sb.Append(" RecordNumber");
            sb.Append(",BranchNumber");
            sb.Append(",SeqNum");
            sb.Append(",BrowsingCode");
            // The three date columns come back as text in year/month/day hour:minute:second form
            // rather than as DATETIME values, and Reader2Struct turns them back into DateTime with
            // DateTime.Parse.
            sb.Append(",DATE_FORMAT(BrowsingDate, '%Y/%m/%d %H:%i:%s')");
            sb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
                           
            // Nothing follows the table name, so whatever a caller appends must start with its own
            // space, as CreatePrimarykeyString's output does.
            sb.Append(" FROM MessageBrowsingHistory");

            return sb.ToString();
        }

        /// <summary>
        /// 選択SQLを作成する
        /// </summary>
        /// <param name="data">取得配列</param>
        /// <returns>TRUE 正常終了 FALSE 異常終了</returns>
        public Boolean SelectAction(string AddSQLString, ref List<MessageBrowsingHistory> data, Boolean bConnect = true)
        {
            StringBuilder stSQLstring = new StringBuilder();
            ArrayList al = new ArrayList();

            try
            {
                // The caller's fragment is appended unchanged after the fixed SELECT, so it
                // carries any WHERE, ORDER BY or other clause.
                stSQLstring.Append(CreateSelectSQL());
                stSQLstring.Append(AddSQLString);

                // A false result from ExecuteReader is passed on as false without a log entry
                // here, and data is left as it was.
                if (!ExecuteReader(stSQLstring.ToString(), ref al, bConnect))
                {
                    return false;
                }

                // Each row is copied into a fresh object before being added, so data grows by one
                // entry per row and keeps anything it already held. An empty result still returns
                // true with nothing added.
                foreach (object[] objwrk in al)
                {
                    MessageBrowsingHistory wrk = new MessageBrowsingHistory();
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, stSQLstring.ToString());
                return false;
            }
        }

        /// <summary>
        /// 選択SQLを作成する
        /// </summary>
        /// <param name="data">取得配列</param>
        /// <returns>TRUE 正常終了 FALSE 異常終了</returns>
        public Boolean SelectAction(string AddSQLString, ref MessageBrowsingHistory data, Boolean bConnect = true)
        {
            StringBuilder stSQLstring = new StringBuilder();
            ArrayList al = new ArrayList();

            try
            {

                stSQLstring.Append(CreateSelectSQL());
                stSQLstring.Append(AddSQLString);

                if (!ExecuteReader(stSQLstring.ToString(), ref al, bConnect))
                {
                    return false;
                }
                // Unlike the list overload, an empty result counts as failure here, so false means
                // either a query error or no matching row.
                if (al.Count == 0)
                {
                    return false;
                }
                // Only the first row is copied, straight into the caller's data through the ref
                // parameter; the break ignores any further rows.
                foreach (object[] objwrk in al)
                {
                    MessageBrowsingHistory wrk = new MessageBrowsingHistory();
                    Reader2Struct(objwrk, ref data);
                    break;
                }

                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, stSQLstring.ToString());
                return false;
            }
        }

        /// <summary>
        /// 登録SQLを作成する
        /// </summary>
        /// <param name="data">取得配列</param>
        /// <returns>TRUE 正常終了 FALSE 異常終了</returns>
        public Boolean InsertAction(MessageBrowsingHistory work, Boolean bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // bFlg is true only for the first name, so the comma goes before every column name
                // except the first.
                bool bFlg = true;
                sb.Append("INSERT INTO MessageBrowsingHistory");
                sb.Append(" (");
                // Produces the column list (RecordNumber, BranchNumber, SeqNum, BrowsingCode,
                // BrowsingDate, EntryDate, UpdateDate), and the values below must follow that same
                // order.
                foreach ( object v in Enum.GetValues(typeof(NameColumn))   )
                {
                    if (!bFlg)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(v.ToString());
                    bFlg = false;
                }

                sb.Append(") VALUES (");
                // The two key numbers are turned to text and passed through CommonMotions.cnvInt,
                // then written unquoted. SeqNum and BrowsingCode are written as plain numbers.
                sb.AppendFormat("  {0} ", CommonMotions.cnvInt(work.RecordNumber.ToString())); //レコード番号
                sb.AppendFormat(", {0} ", CommonMotions.cnvInt(work.BranchNumber.ToString())); //支店番号
                sb.AppendFormat(", {0} ", work.SeqNum);
                sb.AppendFormat(", {0} ", work.BrowsingCode);
                // STR_TO_DATE reads the text with a year/month/day hour:minute:second pattern, so
                // the DateTime's string form must come out in that order to be stored.
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.BrowsingDate.ToString());
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate); //入力日時
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate); //更新日時
                sb.Append(")");

                // A failed ExecuteNonQuery returns false here without a log entry.
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 登録SQLを作成する
        /// </summary>
        /// <param name="data">取得配列</param>
        /// <returns>TRUE 正常終了 FALSE 異常終了</returns>
        public Boolean InsertAction(List<MessageBrowsingHistory> data, Boolean bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                bool bFlg = true;
                sb.Append("INSERT INTO MessageBrowsingHistory");
                sb.Append(" (");
                foreach (object v in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFlg)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(v.ToString());
                    bFlg = false;
                }
                sb.Append(") VALUES");
                bool bFlg2 = true;
                // Every item goes into one multi-row statement, INSERT ... VALUES (...), (...), so
                // the whole list is sent at once. bFlg2 puts the comma before each group after the
                // first. An empty list leaves the statement ending at VALUES, and it is still
                // sent.
                foreach (MessageBrowsingHistory work in data)
                {
                    if (bFlg2)
                    {
                        sb.Append(" (");
                    }
                    else
                    {
                        sb.Append(", (");
                    }
                    sb.AppendFormat("  {0} ", CommonMotions.cnvInt(work.RecordNumber.ToString())); //レコード番号
                    sb.AppendFormat(", {0} ", CommonMotions.cnvInt(work.BranchNumber.ToString())); //支店番号
                    sb.AppendFormat(", {0} ", work.SeqNum);
                    sb.AppendFormat(", {0} ", work.BrowsingCode);
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.BrowsingDate.ToString());
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate); //入力日時
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate); //更新日時
                    sb.Append(")");

                    bFlg2 = false;
                }
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 更新SQLを作成する
        /// </summary>
        /// <param name="Addstr">追加文字列</param>
        /// <param name="data">配列</param>
        /// <returns>TRUE 正常終了 FALSE 異常終了</returns>
        public Boolean UpdateAction(string AddSQLString, MessageBrowsingHistory data, Boolean bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            try
            {

                // Rewrites every column except EntryDate, including the key columns, from data.
                // UpdateDate comes from the server's NOW() rather than from data.
                sb.Append("UPDATE MessageBrowsingHistory");
                sb.Append(" SET");
                sb.AppendFormat(" RecordNumber = {0} ", CommonMotions.cnvInt(data.RecordNumber.ToString())); //レコード番号
                sb.AppendFormat(",BranchNumber = {0} ", CommonMotions.cnvInt(data.BranchNumber.ToString())); //支店番号
                sb.AppendFormat(",SeqNum = {0} ", data.SeqNum);
                sb.AppendFormat(",BrowsingCode = {0} ", data.BrowsingCode);
                // This writes the date and time, read with the full date-time format.
                sb.AppendFormat(",BrowsingDate = STR_TO_DATE('{0}', '%Y/%m/%d %H:%i:%s')", data.BrowsingDate.ToString());

                sb.Append(", UpdateDate = NOW()");
                // AddSQLString supplies the WHERE clause, for example from CreatePrimarykeyString.
                // With an empty string the update has no filter and applies to every row.
                sb.Append(AddSQLString);

                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }

                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
                return false;
            }

        }

        /// <summary>
        /// 削除SQLを作成する
        /// </summary>
        /// <returns>TRUE 正常終了 FALSE 異常終了</returns>
        public Boolean DeleteAction(string AddSQLString, Boolean bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            try
            {

                // AddSQLString alone decides which rows are removed; an empty string gives a
                // DELETE with no WHERE clause.
                sb.AppendFormat("{0}{1}", "DELETE FROM MessageBrowsingHistory", AddSQLString);

                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }

                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 取得値を構造体にコピーする
        /// </summary>
        /// <param name="objwrk">取得値</param>
        /// <param name="wrk">構造体</param>
        public void Reader2Struct(object[] objwrk, ref MessageBrowsingHistory wrk)
        {
            // Fields are filled in NameColumn order. If a parse fails, the error is logged and the
            // method returns normally, so later fields keep their earlier values and the calling
            // SelectAction still reports success.
            try
            {
                wrk.RecordNumber = Int32.Parse(objwrk[(int)NameColumn.RecordNumber].ToString()); //レコード番号
                wrk.BranchNumber = Int32.Parse(objwrk[(int)NameColumn.BranchNumber].ToString()); //支店番号
                wrk.SeqNum = Int32.Parse(objwrk[(int)NameColumn.SeqNum].ToString());
                wrk.BrowsingCode = Int32.Parse(objwrk[(int)NameColumn.BrowsingCode].ToString());
                wrk.BrowsingDate = DateTime.Parse(objwrk[(int)NameColumn.BrowsingDate].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString()); //入力日時
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString()); //更新日時
            }
            catch (MySqlException me)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), me.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// プライマリーキーを作成する
        /// </summary>
        /// <param name="wrk">構造体</param>
        /// <param name="prekey">プライマリーキー</param>
        public string CreatePrimarykeyString(int RecordNumber, int BranchNumber, int SeqNum = 0)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // The clause starts with a space so it can follow the table name directly. For
                // example, (12, 3) gives " Where RecordNumber = 12 And BranchNumber = 3". Passing
                // SeqNum 4 adds " And SeqNum = 4", while the default 0 leaves the SeqNum condition
                // out.
                sb.AppendFormat(" Where RecordNumber = {0}", RecordNumber); //レコード番号
                sb.AppendFormat(" And BranchNumber = {0}", BranchNumber); //支店番号
                if (SeqNum != 0)
                {
                    sb.AppendFormat(" And SeqNum = {0}", SeqNum);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
            }
            return sb.ToString();

        }

        /// <summary>
        /// レコード番号最高値取得SQL
        /// </summary>
        /// <param name="data">取得配列</param>
        /// <returns>TRUE 正常終了 FALSE 異常終了</returns>
        public int GetMaxSeqNo(string AddSQLString, Boolean bConnect = true)
        {
            StringBuilder stSQLstring = new StringBuilder();
            ArrayList al = new ArrayList();
            int Count = 0;

            try
            {
                // IFNULL turns the NULL that MAX returns over no matching rows into 0, so an empty
                // match yields 0.
                stSQLstring.AppendFormat("SELECT IFNULL(MAX(SeqNum), 0) FROM MESSAGEBROWSINGHISTORY{0}", AddSQLString);
                // A query failure also returns 0, the same value as an empty match, so callers
                // cannot tell the two apart from the result.
                if (!ExecuteReader(stSQLstring.ToString(), ref al, bConnect))
                {
                    return Count;
                }

                // The aggregate yields one row, and the loop keeps the last value seen; with
                // matching SeqNum values 1, 2 and 5, Count becomes 5.
                foreach (object[] objwrk in al)
                {
                    if (objwrk[0].ToString().Equals("null"))
                    {
                        Count = 0;
                    }
                    else
                    {
                        Count = Int32.Parse(objwrk[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, stSQLstring.ToString());
            }
            return Count;
        }

        /// <summary>
        /// レコードを初期化する
        /// </summary>
        /// <param name="Rec">構造体</param>
        public void ClearRecord(ref MessageBrowsingHistory Rec)
        {
            // Zeroes the numeric fields and stamps all three dates with the current local time, so
            // an insert of a cleared record writes the present time rather than DateTime's default
            // value.
            try
            {
                Rec.RecordNumber = 0;
                Rec.BranchNumber = 0;
                Rec.SeqNum = 0;
                Rec.BrowsingCode = 0;
                Rec.BrowsingDate = DateTime.Now;
                Rec.EntryDate = DateTime.Now;
                Rec.UpdateDate = DateTime.Now;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
        }
    }
}
