/*
 * Reads and writes rows of the TermMaster table using SQL text built in a StringBuilder and run by
 * the inherited ExecuteReader and ExecuteNonQuery, with bConnect passed straight through to them.
 * SelectAction selects twelve columns in a fixed order, and Reader2Struct maps each returned row
 * onto a TermMaster by position. Inserts take their column list from the NameColumn enum and must
 * list their values in that same order. Row filtering is left to a caller-supplied tail string,
 * which CreatePrimarykeyString can build from the key columns. Each public method catches its own
 * exceptions and logs them; those that run SQL then return false, or 0 for GetMaxSeqNoCount.
 */
using System;
using System.Reflection;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using log4net;
using MySql.Data.MySqlClient;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// Data-access class for the TermMaster table, opened on the connection string held by
    /// DBCommon.Instance when it is constructed.
    /// </summary>
    public class IOMTerm : MySqlProcess
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Column names in the order OneRecInsertAction and InsertAction write them into the INSERT
        /// column list. Enum.GetValues yields them in declaration order because the values are
        /// implicit 0 to 11, so reordering or adding a member changes which value lands in which
        /// column.
        /// </summary>
        public enum NameColumn
        {
            ConstructionStatusFlg,
            FieldNo,
            SeqNo,
            DisplayOrder,
            CheckSchdule,
            TermDays,
            SendTitile,
            SendMessage,
            BackColor,
            ForeColor,
            EntryDate,
            UpdateDate,
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOMTerm()
            : base(DBCommon.Instance.DBConnectString)
        { }
        #region "排他を含めたインターフェース"
        /// <summary>
        /// データベースへのSELECT処理
        /// </summary>
        /// <param name="AddSQLString">付加するSQLの文字列</param>
        /// <param name="data">検出結果</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool SelectAction(
             String AddSQLString
            , ref List<TermMaster> data
            , bool bConnect = true
            )
        {
            StringBuilder sb = new StringBuilder();
            // Receives one object array per row from ExecuteReader.
            ArrayList arlist = new ArrayList();
            try
            {
                sb.Append("SELECT");
                sb.Append("  ConstructionStatusFlg");
                sb.Append(", FieldNo");
                sb.Append(", SeqNo");
                sb.Append(", DisplayOrder");
                sb.Append(", CheckSchdule");
                sb.Append(", TermDays");
                sb.Append(", SendTitile");
                sb.Append(", SendMessage");
                sb.Append(", BackColor");
                sb.Append(", ForeColor");
                // Timestamps come back as year/month/day hour:minute:second text so that
                // Reader2Struct can convert them with Convert.ToDateTime.
                sb.Append(", DATE_FORMAT(EntryDate,'%Y/%m/%d %H:%i:%s')");
                sb.Append(", DATE_FORMAT(UpdateDate,'%Y/%m/%d %H:%i:%s')");
                sb.Append(" FROM TermMaster");
                // AddSQLString is appended with no separator, so it must start with a space, as
                // the string from CreatePrimarykeyString does; an empty string selects every row.
                sb.Append(AddSQLString);
                if (ExecuteReader(sb.ToString(), ref arlist, bConnect) == false)
                {
                    return false;
                }

                // Each row's indices follow the SELECT order above. Results are appended to data,
                // which is not cleared here, so a reused list keeps its earlier entries.
                foreach (object[] objwrk in arlist)
                {
                    TermMaster wrk = new TermMaster();
    
                    // Reader2Struct logs instead of throwing on a bad value, so a row that fails
                    // part-way is still added with only the fields set before the failure.
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }
               

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sb.ToString());
                return false;
            }
        }
        /// <summary>
        /// データベースへのINSERT処理
        /// </summary>
        /// <param name="data">変更データ</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool OneRecInsertAction(
              TermMaster data
            , bool bConnect = true
            )
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // blflg is true only before the first column name, so commas go between names and
                // never before the first one.
                bool blflg = true;
                sb.Append("INSERT INTO TermMaster");
                sb.Append(" (");
                foreach (NameColumn eColumn in Enum.GetValues(typeof(NameColumn)))
                {
                    if (blflg == false)
                    {
                        sb.Append(", ");
                    }
                    // Appending the enum value writes its member name, so NameColumn.SendTitile
                    // becomes the column name SendTitile.
                    sb.Append(eColumn);
                    blflg = false;
                }
                sb.Append(") VALUES (");
                // Values follow NameColumn order, and the six integers are written unquoted.
                sb.AppendFormat(" {0}", data.ConstructionStatusFlg);
                sb.AppendFormat(",{0}", data.FieldNo);
                sb.AppendFormat(",{0}", data.SeqNo);
                sb.AppendFormat(",{0}", data.DisplayOrder);
                sb.AppendFormat(",{0}", data.CheckSchdule);
                sb.AppendFormat(",{0}", data.TermDays);
                // Text is escaped with MySqlHelper.EscapeString and wrapped in quotes; a null
                // formats as nothing and gives ''. The SendTitle property fills the SendTitile
                // column.
                sb.AppendFormat(",'{0}'", EscapeValue(data.SendTitle));
                sb.AppendFormat(",'{0}'", EscapeValue(data.SendMessage));
                sb.AppendFormat(",'{0}'", EscapeValue(data.BackColor));
                sb.AppendFormat(",'{0}'", EscapeValue(data.ForeColor));
                // The DateTime goes in through its default string form, which STR_TO_DATE reads
                // with the year/month/day hour:minute:second pattern, so the current culture's
                // format has to fit that pattern.
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                sb.Append(")"); 
                if (ExecuteNonQuery(sb.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// データベースへのINSERT処理
        /// </summary>
        /// <param name="data">変更データ</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool InsertAction(
              List<TermMaster> data
            , bool bConnect = true
            )
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                bool blflg = true;
                sb.Append("INSERT INTO TermMaster");
                sb.Append(" (");
                foreach (NameColumn eColumn in Enum.GetValues(typeof(NameColumn)))
                {
                    if (blflg == false)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(eColumn);
                    blflg = false;
                }
                sb.Append(") VALUES");

                // stfflg marks the first row, which opens with ' (' while later rows open with ',
                // (', giving VALUES ( 1,...), ( 2,...). An empty list leaves nothing after VALUES.
                bool stfflg = true;
                foreach (TermMaster wrk in data)
                {
                    if (stfflg == true)
                    {
                        sb.Append(" (");
                    }
                    else
                    {
                        sb.Append(", (");
                    }
                    sb.AppendFormat(" {0}", wrk.ConstructionStatusFlg);
                    sb.AppendFormat(",{0}", wrk.FieldNo);
                    sb.AppendFormat(",{0}", wrk.SeqNo);
                    sb.AppendFormat(",{0}", wrk.DisplayOrder);
                    sb.AppendFormat(",{0}", wrk.CheckSchdule);
                    sb.AppendFormat(",{0}", wrk.TermDays);
                    sb.AppendFormat(",'{0}'", EscapeValue(wrk.SendTitle));
                    sb.AppendFormat(",'{0}'", EscapeValue(wrk.SendMessage));
                    sb.AppendFormat(",'{0}'", EscapeValue(wrk.BackColor));
                    sb.AppendFormat(",'{0}'", EscapeValue(wrk.ForeColor));
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.EntryDate);
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.UpdateDate);
                    sb.Append(")"); 
                    stfflg = false;
                }
                // All rows are sent to the server as one statement.
                if (ExecuteNonQuery(sb.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// データベースへのUPDATE処理
        /// </summary>
        /// <param name="data">変更データ</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool UpdateAction(
              String AddSQLString
            , TermMaster data
            , bool bConnect = true
            )
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append("UPDATE TermMaster");
                sb.Append(" SET");
                // Every column except EntryDate is overwritten from data, including the key
                // columns.
                sb.AppendFormat(" ConstructionStatusFlg = {0}" , data.ConstructionStatusFlg);
                sb.AppendFormat(",FieldNo = {0}", data.FieldNo);
                sb.AppendFormat(",SeqNo = {0}", data.SeqNo);
                sb.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder);
                sb.AppendFormat(",CheckSchdule = {0}", data.CheckSchdule);
                sb.AppendFormat(",TermDays = {0}", data.TermDays);
                sb.AppendFormat(",SendTitile = '{0}'", EscapeValue(data.SendTitle));
                sb.AppendFormat(",SendMessage = '{0}'", EscapeValue(data.SendMessage));
                sb.AppendFormat(",BackColor = '{0}'", EscapeValue(data.BackColor));
                sb.AppendFormat(",ForeColor = '{0}'", EscapeValue(data.ForeColor));
                // UpdateDate is set from the server clock with NOW(), not from data.UpdateDate.
                sb.Append(", UpdateDate = NOW()");
                // Appended with no separator; if AddSQLString holds no Where clause, every
                // TermMaster row is changed.
                sb.Append(AddSQLString);

                if (ExecuteNonQuery(sb.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// レコードの動的削除
        /// </summary>
        /// <param name="AddSQLString">付加するSQLの文字列</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool DeleteAction(String AddSQLString
            , bool bConnect = true
            )
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                //  実行文生成
                sb.AppendFormat("{0}{1}", "DELETE FROM TermMaster", AddSQLString);
                // The statement is DELETE FROM TermMaster followed directly by AddSQLString, so an
                // empty string deletes all rows.
                if (ExecuteNonQuery(sb.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sb.ToString());
                return false;
            }
        }
        #endregion

        #region "インターフェース"
        /// <summary>
        /// Readerデータを構造体に設定
        /// </summary>
        /// <param name="objwrk">Reader</param>
        /// <param name="wrk">変更データ</param>
        public void Reader2Struct(object[] objwrk, ref TermMaster wrk)
        {
            try
            {
                // Indices 0 to 11 match the SELECT column order in SelectAction. Integers go
                // through int.Parse and dates through Convert.ToDateTime of the formatted text.
                wrk.ConstructionStatusFlg = int.Parse(objwrk[0].ToString());
                wrk.FieldNo = int.Parse(objwrk[1].ToString());
                wrk.SeqNo = int.Parse(objwrk[2].ToString());
                wrk.DisplayOrder = int.Parse(objwrk[3].ToString());
                wrk.CheckSchdule = int.Parse(objwrk[4].ToString());
                wrk.TermDays = int.Parse(objwrk[5].ToString());
                wrk.SendTitle = objwrk[6].ToString();
                wrk.SendMessage = objwrk[7].ToString();
                wrk.BackColor = objwrk[8].ToString();
                wrk.ForeColor = objwrk[9].ToString();
                wrk.EntryDate = Convert.ToDateTime(objwrk[10].ToString());
                wrk.UpdateDate = Convert.ToDateTime(objwrk[11].ToString());
            }
            catch (MySqlException err)
            {
                // Exceptions are logged and swallowed, so the caller keeps wrk with only the
                // fields assigned before the failure.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }
        /// <summary>
        /// Key用のWhere句を作成
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string CreatePrimarykeyString(
              int ConstructionStatusFlg
            , int FieldNo = 0
            , int SeqNo = 0
            )
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // The leading space lets the result be appended directly to a statement. A FieldNo
                // or SeqNo of 0 leaves that column out: (1, 0, 3) gives ' Where
                // ConstructionStatusFlg = 1 And SeqNo = 3', and (1) alone gives ' Where
                // ConstructionStatusFlg = 1'.
                sb.AppendFormat(" Where ConstructionStatusFlg = {0}", ConstructionStatusFlg);
                if (FieldNo != 0)
                {
                    sb.AppendFormat(" And FieldNo = {0}", FieldNo);
                }
                if (SeqNo != 0)
                {
                    sb.AppendFormat(" And SeqNo = {0}", SeqNo);
                }

            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sb.ToString());
            }
            return sb.ToString();
        }
        /// <summary>
        /// テーブル内の一意キーの最大値の検索を行う
        /// </summary>
        /// <param name="AddSQLString">Key条件</param>
        /// <returns></returns>
        public int GetMaxSeqNoCount(
            String AddSQLString
            , bool bConnect = true
            )
        {
            StringBuilder sb = new StringBuilder();
            ArrayList arlist = new ArrayList();
            // Stays 0 when the query fails, returns no rows, or throws.
            int itmCount = 0;
            try
            {
                //  SQL作成
                sb.AppendFormat("SELECT IFNULL(MAX(SeqNo), 0) FROM TermMaster{0}", AddSQLString);

                //  SQL実行  
                if (ExecuteReader(sb.ToString(), ref arlist, bConnect) == false)
                {
                    return itmCount;
                }
                // IFNULL turns a filter that matches nothing into 0, so one row holding the
                // largest SeqNo is expected; if several came back, the last would win. For
                // example, SeqNo values 1, 2 and 5 under the filter give 5.
                foreach (object[] objwrk in arlist)
                {
                    // An empty text value is taken as 0 instead of being parsed.
                    if (objwrk[0].ToString().Equals(""))
                    {
                        itmCount = 0;
                    }
                    else
                    {
                        itmCount = int.Parse(objwrk[0].ToString());
                    }
                }
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), err.Message, sb.ToString());
            }
            return itmCount;
        }

        /// <summary>
        /// SQL文字列リテラル用のエスケープ
        /// </summary>
        private static string EscapeValue(string value)
        {
            // A null passes through as null, which AppendFormat writes as an empty string between
            // the quotes.
            if (value == null)
            {
                return null;
            }
            return MySqlHelper.EscapeString(value);
        }
        #endregion
    }
}
