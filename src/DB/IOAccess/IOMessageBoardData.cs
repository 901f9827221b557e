/*
 * Stores and fetches message board entries in the MessageBoardData table by building SQL text that
 * the inherited ExecuteReader and ExecuteNonQuery run. The ColumnCnt enum ties the paths together:
 * its order indexes the raw rows that Reader2Struct copies into MessageBoardData objects, and its
 * member names form the column list of both inserts. Text values pass through EscapeText, and
 * message texts also have commas and apostrophes swapped for full-width characters. The static
 * GetNewRecordNumber takes record numbers from the Recordkey counter table. When a number is
 * reused, it calls DelAllMessageData to clear that number from this table and two related tables.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProcessManagement.Common;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB;
using ProcessManagement.DataModel;

namespace ProcessManagement.DB.IOAccess
{
    //クラスの定義
    public class IOMessageBoardData : MySqlProcess
    {
        /// <summary>
        /// Member order matches the SELECT column order in CreateSelectSQL and the value order in
        /// both InsertAction overloads. Each member name is also used verbatim as a column name in
        /// the INSERT column list, so MessageTitile must keep that spelling. A new column must be
        /// added at the same position in all of these places.
        /// </summary>
        public enum ColumnCnt
        {
            RecordNumber,
            BranchNumber,
            FromCode,
            FromName,
            MessageTitile,
            MessageContent,
            LinkType,
            LinkMessage,
            LinkCode,
            WritingDate,
            PersonCode,
            ShareFlag,
            MessageColor,
            BackColor,
            MessageFlag,
            EntryDate,
            UpdateDate
        }

        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Connects with the shared connection string from DBCommon.Instance.
        /// </summary>
        public IOMessageBoardData():base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// 選択クエリ作成
        /// </summary>
        /// <returns></returns>
        private string CreateSelectSQL()
        {
            // Builds a SELECT with no WHERE or ORDER clause and no trailing space, so callers pass
            // those clauses beginning with a space. WritingDate, EntryDate and UpdateDate come
            // back as year/month/day hour:minute:second text, so Reader2Struct can use
            // DateTime.Parse on them.
            StringBuilder strSql = new StringBuilder();

            strSql.Append("SELECT");
            strSql.Append(" RecordNumber");
            strSql.Append(",BranchNumber");
            strSql.Append(",FromCode");
            strSql.Append(",FromName");
            strSql.Append(",MessageTitile");
            strSql.Append(",MessageContent");
            strSql.Append(",LinkType");
            strSql.Append(",LinkMessage");
            strSql.Append(",LinkCode");
            strSql.Append(",DATE_FORMAT(WritingDate, '%Y/%m/%d %H:%i:%s')");
            strSql.Append(",PersonCode");
            strSql.Append(",ShareFlag");
            strSql.Append(",MessageColor");
            strSql.Append(",BackColor");
            strSql.Append(",MessageFlag");
            strSql.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            strSql.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            strSql.Append(" FROM MessageBoardData");                           //テーブル名

            return strSql.ToString();
        }

        /// <summary>
        /// 文字列リテラル用のエスケープ
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeText(string value)
        {
            // A null value becomes an empty string, so a null name, code or colour is stored as
            // ''. Any other text goes through MySqlHelper.EscapeString, which escapes quotes and
            // backslashes so the value stays inside the surrounding single quotes.
            return value == null ? string.Empty : MySqlHelper.EscapeString(value);
        }

        //******************************************************
        //機　能：検索データ取得(複数可)
        //******************************************************
        public bool SelectAction(String AddSQLString, ref List<MessageBoardData> data, bool bConnect = true)
        {
            // Appends one MessageBoardData per returned row to the caller's list without clearing
            // it first. Zero rows still returns true. A failed reader call returns false, and an
            // exception returns false after the SQL is logged.
            StringBuilder strSql = new StringBuilder();
            ArrayList arrReader = new ArrayList();
            try
            {
                strSql.Append(CreateSelectSQL());
                strSql.Append(AddSQLString);

                if (!ExecuteReader(strSql.ToString(), ref arrReader, bConnect)) return false;

                foreach (Object[] objwrk in arrReader)
                {
                    MessageBoardData wrk = new MessageBoardData();
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSql.ToString());
                return false;
            }
        }

        //******************************************************
        //機　能：検索データ取得(1件)
        //******************************************************
        public bool SelectAction(String AddSQLString, ref MessageBoardData data, bool bConnect = true)
        {
            // Returns false both on failure and when no row matches. With several matches, only
            // the first row in the query's order is copied into data.
            StringBuilder strSql = new StringBuilder();
            ArrayList arrReader = new ArrayList();
            try
            {
                strSql.Append(CreateSelectSQL());
                strSql.Append(AddSQLString);
                if (!ExecuteReader(strSql.ToString(), ref arrReader, bConnect)) return false;

                if (arrReader.Count == 0) { return false; }

                foreach (Object[] objwrk in arrReader)
                {
                    Reader2Struct(objwrk, ref data);
                    break;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSql.ToString());
                return false;
            }
        }

        //******************************************************
        //機　能：ＤＢ登録処理
        //※画面クラスでstartDBtransaction、
        //   　　コミット＆切断をしない時は[第２引数 bool bConnect = false]を指定
        //******************************************************
        public bool InsertAction(MessageBoardData data, bool bConnect = true)
        {
            // Builds one INSERT with an explicit column list taken from ColumnCnt, such as INSERT
            // INTO MessageBoardData (RecordNumber, BranchNumber, ..., UpdateDate) VALUES (...).
            // Values are therefore matched in enum order and not by the table's physical layout.
            // EntryDate and UpdateDate are taken from data, not from the server clock.
            StringBuilder strSql = new StringBuilder();

            try
            {
                //項目
                bool bFirst = true;
                strSql.Append("INSERT INTO MessageBoardData");      //テーブル名
                strSql.Append(" (");
                // Enum.GetValues yields the members in value order. The first member gets no
                // leading comma because bFirst is still true at that point.
                foreach (ColumnCnt iTemp in Enum.GetValues(typeof(ColumnCnt)))
                {
                    if (!bFirst) strSql.Append(", ");
                    strSql.Append(iTemp.ToString());
                    bFirst = false;
                }
                strSql.Append(") VALUES (");
                strSql.AppendFormat("  {0} ", data.RecordNumber.ToString());
                strSql.AppendFormat(", {0} ", data.BranchNumber.ToString());
                strSql.AppendFormat(", {0} ", data.FromCode);
                strSql.AppendFormat(",'{0}'", EscapeText(data.FromName));
                // Commas become the full-width ， and apostrophes become ’ before escaping, so the
                // stored title differs from the input. A null MessageTitle, MessageContent or
                // LinkMessage throws on Replace, and the catch block turns that into a false
                // result.
                strSql.AppendFormat(",'{0}'", EscapeText(data.MessageTitle.Replace(",", "，").Replace("'", "’")));
                strSql.AppendFormat(",'{0}'", EscapeText(data.MessageContent.Replace(",", "，").Replace("'", "’")));
                strSql.AppendFormat(", {0} ", data.LinkType);
                strSql.AppendFormat(",'{0}'", EscapeText(data.LinkMessage.Replace(",", "，").Replace("'", "’")));
                strSql.AppendFormat(",'{0}'", EscapeText(data.LinkCode));
                // STR_TO_DATE reads the DateTime's ToString text with the pattern year/month/day
                // hour:minute:second. That text must follow this layout for the date to be parsed.
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.WritingDate.ToString());
                strSql.AppendFormat(", {0} ", data.PersonCode.ToString());
                strSql.AppendFormat(", {0} ", data.ShareFlag.ToString());
                strSql.AppendFormat(",'{0}'", EscapeText(data.MessageColor));
                strSql.AppendFormat(",'{0}'", EscapeText(data.BackColor));
                strSql.AppendFormat(", {0} ", data.MessageFlag.ToString());
                // AppendFormat formats EntryDate and UpdateDate itself, which gives the same text
                // as the explicit ToString used for WritingDate.
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                strSql.Append(")");

                //ExecuteNonQueryはコネクション処理(OpenまたはTransactionStart)をしていない場合は
                //falseを返します。また、ExecuteNonQueryはAffectおよびIdentityを持ちません
                if (!ExecuteNonQuery(strSql.ToString(), bConnect)) return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSql.ToString());
                return false;
            }
        }

        //******************************************************
        //機　能：ＤＢ登録処理
        //※画面クラスでstartDBtransaction、
        //   　　コミット＆切断をしない時は[第２引数 bool bConnect = false]を指定
        //******************************************************
        public bool InsertAction(List<MessageBoardData> data, bool bConnect = true)
        {
            // Writes every element in one multi-row INSERT, so all rows go out as a single
            // statement and one false result covers the whole batch. Each element needs the same
            // non-null message texts and date layout as in the single-row overload.
            StringBuilder strSql = new StringBuilder();

            try
            {
                //項目
                bool bFirst = true;
                strSql.Append("INSERT INTO MessageBoardData");      //テーブル名
                strSql.Append(" (");
                foreach (ColumnCnt iTemp in Enum.GetValues(typeof(ColumnCnt)))
                {
                    if (!bFirst) strSql.Append(", ");
                    strSql.Append(iTemp.ToString());
                    bFirst = false;
                }
                strSql.Append(") VALUES");
                // bFirst2 chooses the separator. For example, two items give VALUES (...), (...),
                // with the comma placed only before the second group.
                bool bFirst2 = true;
                foreach (var item in data)
                {
                    if (bFirst2)
                    {
                        strSql.Append(" (");
                    }
                    else
                    {
                        strSql.Append(", (");
                    }
                    strSql.AppendFormat("  {0} ", item.RecordNumber.ToString());
                    strSql.AppendFormat(", {0} ", item.BranchNumber.ToString());
                    strSql.AppendFormat(", {0} ", item.FromCode);
                    strSql.AppendFormat(",'{0}'", EscapeText(item.FromName));
                    strSql.AppendFormat(",'{0}'", EscapeText(item.MessageTitle.Replace(",", "，").Replace("'", "’")));
                    strSql.AppendFormat(",'{0}'", EscapeText(item.MessageContent.Replace(",", "，").Replace("'", "’")));
                    strSql.AppendFormat(", {0} ", item.LinkType);
                    strSql.AppendFormat(",'{0}'", EscapeText(item.LinkMessage.Replace(",", "，").Replace("'", "’")));
                    strSql.AppendFormat(",'{0}'", EscapeText(item.LinkCode));
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", item.WritingDate.ToString());
                    strSql.AppendFormat(", {0} ", item.PersonCode.ToString());
                    strSql.AppendFormat(", {0} ", item.ShareFlag.ToString());
                    strSql.AppendFormat(",'{0}'", EscapeText(item.MessageColor));
                    strSql.AppendFormat(",'{0}'", EscapeText(item.BackColor));
                    strSql.AppendFormat(", {0} ", item.MessageFlag.ToString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", item.EntryDate);
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", item.UpdateDate);
                    strSql.Append(")");
                    bFirst2 = false;
                }

                //ExecuteNonQueryはコネクション処理(OpenまたはTransactionStart)をしていない場合は
                //falseを返します。また、ExecuteNonQueryはAffectおよびIdentityを持ちません
                if (!ExecuteNonQuery(strSql.ToString(), bConnect)) return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSql.ToString());
                return false;
            }
        }

        //******************************************************
        //機　能：ＤＢ更新処理
        //※画面クラスでstartDBtransaction、
        //   　　コミット＆切断をしない時は[第２引数 bool bConnect = false]を指定 
        //******************************************************
        public bool UpdateAction(string AddSQLString, MessageBoardData data, bool bConnect = true)
        {
            // Overwrites every column from data, including the key columns RecordNumber and
            // BranchNumber. The WHERE clause comes only from AddSQLString, typically
            // CreatePrimarykeyString(record, branch). An empty string leaves the statement without
            // a condition, so it applies to every row. EntryDate is not touched, and UpdateDate
            // becomes the server time.
            StringBuilder strSql = new StringBuilder();

            try
            {
                strSql.Append("UPDATE MessageBoardData");
                strSql.Append(" SET");
                strSql.AppendFormat(" RecordNumber = {0} ", data.RecordNumber);
                strSql.AppendFormat(",BranchNumber = {0} ", data.BranchNumber);
                strSql.AppendFormat(",FromCode = {0} ", data.FromCode);
                strSql.AppendFormat(",FromName = '{0}'", EscapeText(data.FromName));
                // The title, content and link message get the same full-width substitution as on
                // insert, so text that is read back and saved again keeps those characters.
                strSql.AppendFormat(",MessageTitile = '{0}'", EscapeText(data.MessageTitle.Replace(",", "，").Replace("'", "’")));
                strSql.AppendFormat(",MessageContent = '{0}'", EscapeText(data.MessageContent.Replace(",", "，").Replace("'", "’")));
                strSql.AppendFormat(",LinkType = {0} ", data.LinkType);
                strSql.AppendFormat(",LinkMessage = '{0}'", EscapeText(data.LinkMessage.Replace(",", "，").Replace("'", "’")));
                strSql.AppendFormat(",LinkCode = '{0}'", EscapeText(data.LinkCode));
                strSql.AppendFormat(",WritingDate = DATE_FORMAT('{0}','%Y/%m/%d %H:%i:%s')", data.WritingDate.ToString());
                strSql.AppendFormat(",PersonCode = {0} ", data.PersonCode);
                strSql.AppendFormat(",ShareFlag = {0} ", data.ShareFlag);
                strSql.AppendFormat(",MessageColor = '{0}'", EscapeText(data.MessageColor));
                strSql.AppendFormat(",BackColor = '{0}'", EscapeText(data.BackColor));
                strSql.AppendFormat(",MessageFlag = {0} ", data.MessageFlag);
                strSql.Append(", UpdateDate = NOW()");
                strSql.Append(AddSQLString);
                
                //ExecuteNonQueryはコネクション処理(OpenまたはTransactionStart)をしていない場合は
                //falseを返します。また、ExecuteNonQueryはAffectおよびIdentityを持ちません
                if (!ExecuteNonQuery(strSql.ToString(),bConnect)) return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// Runs DELETE FROM MessageBoardData followed directly by AddSQLString, which supplies the
        /// leading space and the WHERE clause. For example, DelAllMessageData passes " Where
        /// RecordNumber = n" to remove every branch of one record.
        /// </summary>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder strSql = new StringBuilder();

            try
            {
                strSql.AppendFormat("{0}{1}", "DELETE FROM MessageBoardData", AddSQLString);

                //ExecuteNonQueryはコネクション処理(OpenまたはTransactionStart)をしていない場合は
                //falseを返します。また、ExecuteNonQueryはAffectおよびIdentityを持ちません
                if (!ExecuteNonQuery(strSql.ToString(), bConnect)) return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSql.ToString());
                return false;
            }
        }

        //******************************************************
        //機　能：objectからStuctに変換
        //******************************************************
        public void Reader2Struct(object[] objwrk, ref MessageBoardData wrk)
        {
            // Copies one raw row into wrk by ColumnCnt position, and the MessageTitile column
            // lands in the MessageTitle property. Numbers go through int.Parse and dates through
            // DateTime.Parse of their text. The first conversion that throws is logged without
            // rethrowing, so that field and every later one keep their previous values.
            try
            {
                wrk.RecordNumber = int.Parse(objwrk[(int)ColumnCnt.RecordNumber].ToString());     //伝言メモ
                wrk.BranchNumber = int.Parse(objwrk[(int)ColumnCnt.BranchNumber].ToString());     //枝番号
                wrk.FromCode = int.Parse(objwrk[(int)ColumnCnt.FromCode].ToString());     //露出元コード
                wrk.FromName = objwrk[(int)ColumnCnt.FromName].ToString();                         //露出元名
                wrk.MessageTitle = objwrk[(int)ColumnCnt.MessageTitile].ToString();                //伝言タイトル
                wrk.MessageContent = objwrk[(int)ColumnCnt.MessageContent].ToString();             //伝言内容
                wrk.LinkType = int.Parse(objwrk[(int)ColumnCnt.LinkType].ToString());              //リンクタイプ
                wrk.LinkMessage = objwrk[(int)ColumnCnt.LinkMessage].ToString();                   //リンクメッセージ
                wrk.LinkCode = objwrk[(int)ColumnCnt.LinkCode].ToString();                         //リンクコード
                wrk.WritingDate = DateTime.Parse(objwrk[(int)ColumnCnt.WritingDate].ToString());   //記入日
                wrk.PersonCode = int.Parse(objwrk[(int)ColumnCnt.PersonCode].ToString());          //記入者
                wrk.ShareFlag = int.Parse(objwrk[(int)ColumnCnt.ShareFlag].ToString());            //共有化フラグ
                wrk.MessageColor = objwrk[(int)ColumnCnt.MessageColor].ToString();                 //文字色
                wrk.BackColor = objwrk[(int)ColumnCnt.BackColor].ToString();                       //背景色
                wrk.MessageFlag = int.Parse(objwrk[(int)ColumnCnt.MessageFlag].ToString());        //伝言フラグ
                wrk.EntryDate = DateTime.Parse(objwrk[(int)ColumnCnt.EntryDate].ToString());            //登録日時
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)ColumnCnt.UpdateDate].ToString());          //更新日時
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

        //******************************************************
        //機　能：クリア
        //******************************************************
        public void ClearStruct(ref MessageBoardData wrk)
        {
            // Resets an entry to blank values: numbers become 0, texts become empty, and
            // WritingDate becomes DateTime.MinValue. Both registration timestamps become the local
            // current time, which InsertAction then writes as EntryDate and UpdateDate.
            try
            {
                wrk.RecordNumber = 0;       //リンクNo
                wrk.BranchNumber = 0;       //枝番
                wrk.FromCode = 0;       //露出元コード
                wrk.FromName = string.Empty;                         //露出元名
                wrk.MessageTitle = string.Empty;                     //メッセージタイトル
                wrk.MessageContent = string.Empty;                   //メッセージ内容
                wrk.LinkType = 0;                   //リンク種類
                wrk.LinkMessage = string.Empty;                      //リンクメッセージ
                wrk.LinkCode = string.Empty;                         //リンクコード
                wrk.WritingDate = DateTime.MinValue;                    //記入日
                wrk.PersonCode = 0;                 //記入者
                wrk.ShareFlag = 0;                  //共有化フラグ
                wrk.MessageColor = string.Empty;                     //メッセージ色
                wrk.BackColor = string.Empty;                        //背景色
                wrk.MessageFlag = 0;                //伝言フラグ
                wrk.EntryDate = DateTime.Now;                   //登録日時
                wrk.UpdateDate = DateTime.Now;                  //更新日時
            }
            catch (MySqlException me)
            {
                logger.ErrorFormat("クリアエラー：{0}：{1}", CommonMotions.GetMethodName(1), me.Message);
            }
        }

        /// <summary>
        /// 主キー条件用の文字列を生成
        /// </summary>
        /// <param name="RecordNumber"></param>
        /// <param name="BranchNumber"></param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int RecordNumber, int BranchNumber)
        {
            // Always constrains both key parts; for example, (12, 3) gives " Where RecordNumber =
            // 12 And BranchNumber = 3". The leading space lets the string be appended straight
            // after a table name or a SET list.
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.AppendFormat(" Where RecordNumber = {0}", RecordNumber);
                strSql.AppendFormat(" And BranchNumber = {0}", BranchNumber);

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSql.ToString());
            }
            return strSql.ToString();
        }

        //******************************************************
        //機　能：最大登録番号取得
        //******************************************************
        public static int GetNewRecordNumber(IOMessageBoardData DataDB, IOMessageBoardTerget TergetDB, IOMessageBrowsingHistory HistroyDB, IORecordKey RecordDB, int nKeyNo, bool bConnect = true)
        {
            // Static because it coordinates four accessors. RecordDB reads and writes the
            // Recordkey counter, DataDB checks this table, and TergetDB and HistroyDB are used
            // only when a reused number must be cleared. Every failure path returns 0.
            StringBuilder strSql = new StringBuilder();
            int nNewNumber = 0;
            try
            {
                //主キーNoの最大登録番号取得
                strSql.Append("Select (IFNULL(RecordNumber, 0) + 1) As RecNo");
                strSql.Append(" From Recordkey");     //テーブル名
                strSql.AppendFormat(" Where KeyNo = {0}", nKeyNo);
                System.Collections.ArrayList aryData = new System.Collections.ArrayList();
                // The counter row for nKeyNo is read as its stored value plus 1, and IFNULL turns
                // a NULL counter into 1. If no Recordkey row exists, aryData[0] throws and the
                // catch leads to a return of 0.
                if (!RecordDB.ExecuteReader(strSql.ToString(), ref aryData, bConnect)) return 0;

                string Number = CommonMotions.cnvInt(((Object[])aryData[0])[0]).ToString();
                nNewNumber = CommonMotions.cnvInt(Number);
                // Numbers wrap: once the next value exceeds RecordKey.MaxRecCountDef[nKeyNo], it
                // restarts at 1. For example, with a limit of 9999 and a stored 9999, the
                // candidate 10000 becomes 1. An nKeyNo outside that array throws and also ends in
                // 0.
                if (CommonMotions.cnvInt(Number) > RecordKey.MaxRecCountDef[nKeyNo])
                {
                    nNewNumber = 1;
                }

                //主キーNoの登録番号更新
                strSql.Clear();
                // The counter is written back before the existence check runs. Successive calls
                // therefore advance the stored number even when a later step returns 0.
                strSql.Append("UPDATE Recordkey");
                strSql.AppendFormat(" Set RecordNumber = {0}", nNewNumber);
                strSql.AppendFormat(" Where KeyNo = {0}", nKeyNo);
                if (!RecordDB.ExecuteNonQuery(strSql.ToString(), bConnect)) return 0;

                //伝言メモが登録済みか確認
                strSql.Clear();
                strSql.Append("Select * From MessageBoardData");
                strSql.AppendFormat(" Where RecordNumber = {0}", nNewNumber);
                // aryData is cleared and reused so that the existence check sees only the rows
                // from this query.
                aryData.Clear();
                if (!DataDB.ExecuteReader(strSql.ToString(), ref aryData, bConnect)) return 0;

                //未登録の場合
                if (aryData.Count < 1)
                {
                    return nNewNumber;
                }
                //登録済みの場合
                else
                {
                    //全てのDBのデータを削除する
                    DelAllMessageData(DataDB, TergetDB, HistroyDB, nNewNumber, bConnect);

                    return nNewNumber;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSql.ToString());
            }
            return 0;
        }

        //******************************************************
        //機　能：最大枝番号取得
        //******************************************************
        public int GetMaxBranchNumber(int RecordNumber, bool bConnect = true)
        {
            // Returns the highest BranchNumber of the given record; for example, branches 1, 2 and
            // 4 give 4. A record with no rows gives 0 through IFNULL, and a failed read or an
            // exception also gives 0.
            StringBuilder strSql = new StringBuilder();
            ArrayList arrReader = new ArrayList();
            int WorkNumber = 0;
            try
            {
                strSql.Append("SELECT IFNULL(MAX(BranchNumber), 0) FROM MessageBoardData");  //テーブル名
                strSql.AppendFormat(" Where RecordNumber = {0}", RecordNumber);

                if (!ExecuteReader(strSql.ToString(), ref arrReader, bConnect)) return WorkNumber;

                foreach (Object[] objwrk in arrReader)
                {
                    if (objwrk[0].ToString().Equals(""))
                    {
                        WorkNumber = 0;
                    }
                    else
                    {
                        WorkNumber = int.Parse(objwrk[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSql.ToString());
            }
            return WorkNumber;
        }

        /// <summary>
        /// 指定したメッセージNoの全ての情報を削除する
        /// </summary>
        /// <param name="DataDB"></param>
        /// <param name="TergetDB"></param>
        /// <param name="HistoryDB"></param>
        /// <param name="KeyNumber"></param>
        /// <param name="bConnect"></param>
        public static void DelAllMessageData(IOMessageBoardData DataDB, IOMessageBoardTerget TergetDB, IOMessageBrowsingHistory HistoryDB, int KeyNumber, bool bConnect)
        {
            // Hands the same " Where RecordNumber = n" condition to each accessor's DeleteAction,
            // in the order data, target, history. Every branch, target and history row of that
            // record is removed, and all three calls receive bConnect. Their return values are not
            // used here.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.AppendFormat(" Where RecordNumber = {0}", KeyNumber);
                DataDB.DeleteAction(strSql.ToString(), bConnect);
                TergetDB.DeleteAction(strSql.ToString(), bConnect);
                HistoryDB.DeleteAction(strSql.ToString(), bConnect);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
    }
}
