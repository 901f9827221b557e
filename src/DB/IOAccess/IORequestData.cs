/*
 * Reads and writes rows of the RequestData table through the SQL helpers inherited from
 * MySqlProcess, building every statement as one string. SelectAction appends a caller-supplied
 * tail, usually from CreatePrimarykeyString, to a fixed column list and runs it through
 * ExecuteReader. It then hands each returned object[] row to Reader2Struct, which maps positions
 * to fields through the NameColumn indexes. InsertAction and UpdateAction write literal values,
 * escape the two text fields with MySqlHelper.EscapeString and stamp dates with the server's
 * NOW(). The query methods log any exception and return false instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Reflection;
using System.Text;

using MySql.Data.MySqlClient;
using log4net;

using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.Common;
using ProcessManagement.DB;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// Every database call goes through the inherited ExecuteReader or ExecuteNonQuery, and the
    /// bConnect argument is passed on to them unchanged.
    /// </summary>
    public class IORequestData : MySqlProcess
    {
        /// <summary>
        /// The connection string is taken from DBCommon.Instance, so every instance of this class
        /// works against the same configured database.
        /// </summary>
        public IORequestData() : base(DBCommon.Instance.DBConnectString)
        {

        }

        //-------------------------------------------------------------------------------
        //　テーブル定義名
        //-------------------------------------------------------------------------------
        public enum NameColumn
        {
            /// <summary>
            /// Each value is the zero-based position of that column in a row returned by
            /// SelectAction, so this order must stay the same as the SELECT list; for example
            /// TaxAmount is 14, ENTRYDATE is 16 and UPDATEDATE is 17.
            /// </summary>
            RequestNo = 0,
            MainConstructionCode,
            ConstructionName,
            ContractAmount,
            PaidAmount,
            RequestAmount0,
            RequestAmount1,
            RequestAmount2,
            RequestAmount3,
            RequestAmount4,
            RequestAmount5,
            RequestAmount6,
            UnclaimedAmount,
            UnpaidAmount,
            TaxAmount,
            Note,
            ENTRYDATE,
            UPDATEDATE
        };

        //-------------------------------------------------------------------------------
        //　ログクラス定義
        //-------------------------------------------------------------------------------
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        #region Select

        //-------------------------------------------------------------------------------
        // 名称： SelectAction
        // 機能： Select文
        // 引数1：FROM句以下のSQL文
        // 引数2：結果一覧先（参照渡し）
        // 引数3：接続／切断フラグ
        // 戻値： true:正常／false:異常
        //-------------------------------------------------------------------------------
        public bool SelectAction(string AddSQLString, ref List<RequestData> data, bool bConnect = true)
        {
            StringBuilder stSQL = new StringBuilder();
            ArrayList objList = new ArrayList();

            try
            {
                //------------------------
                //　SQL文組み立て
                //------------------------
                stSQL.Append("SELECT");
                // NameColumn indexes into this column order, so adding, removing or moving a
                // column here means changing the enum in the same way.
                stSQL.Append(" RequestNo");
                stSQL.Append(", MainConstructionCode");
                stSQL.Append(", ConstructionName");
                stSQL.Append(", ContractAmount");
                stSQL.Append(", PaidAmount");
                stSQL.Append(", RequestAmount0");
                stSQL.Append(", RequestAmount1");
                stSQL.Append(", RequestAmount2");
                stSQL.Append(", RequestAmount3");
                stSQL.Append(", RequestAmount4");
                stSQL.Append(", RequestAmount5");
                stSQL.Append(", RequestAmount6");
                stSQL.Append(", UnclaimedAmount");
                stSQL.Append(", UnpaidAmount");
                stSQL.Append(", TaxAmount");
                stSQL.Append(", Note");
                // Both timestamps come back as text in year/month/day hour:minute:second form, and
                // Reader2Struct turns that text back into DateTime with DateTime.Parse.
                stSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
                stSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
                stSQL.Append(" FROM RequestData");
                // AddSQLString is appended verbatim right after the table name, so it must begin
                // with a space; for example CreatePrimarykeyString(3) gives ' Where RequestNo =
                // 3'. An empty string selects every row.
                stSQL.Append(AddSQLString);

                //------------------------
                //　SQL実行
                //------------------------
                if (!ExecuteReader(stSQL.ToString(), ref objList, bConnect))
                {
                    return false;
                }
                //------------------------
                //　出力データ編集
                //------------------------
                foreach (object[] objwrk in objList)
                {
                    // Each entry of objList is read as an object[] holding one row in SELECT
                    // column order. Results are appended to data without clearing it first, so any
                    // rows already in the caller's list are kept.
                    RequestData wrk = new RequestData();
                    // Reader2Struct logs parse errors instead of rethrowing them, so a row that
                    // fails to convert is still added, holding only the fields set before the
                    // failure.
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }
            }
            catch (Exception exp)
            {
                // The log line includes the SQL text built so far, so the failing statement can be
                // read from the log.
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), exp.Message, stSQL.ToString());
                return false;
            }

            return true;
        }

        #endregion

        #region Insert
        // ==========================================================================
        // 　データ登録処理
        // --------------------------------------------------------------------------
        public bool InsertAction(List<RequestData> data, bool bConnect = true)
        {
            StringBuilder stSQL = new StringBuilder();
            try
            {
                foreach (RequestData work in data)
                {
                    // Rows are inserted one statement at a time. The first failure returns false
                    // and skips the remaining rows, and this method does not remove rows that were
                    // already inserted.
                    if (!InsertAction(work, bConnect))
                    {
                        return false;
                    }
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), exp.Message, stSQL.ToString());
                return false;
            }
            return true;
        }

        public bool InsertAction(RequestData data, bool bConnect = true)
        {
            StringBuilder stSQL = new StringBuilder();
            try
            {
                // No column list is given, so the eighteen values below are matched to the table's
                // columns purely by position, in the same order as NameColumn and the SELECT list.
                stSQL.Append("INSERT INTO RequestData");

                stSQL.Append(" VALUES (");
                // Numeric fields are written without quotes; only the text fields ConstructionName
                // and Note are quoted and passed through EscapeString.
                stSQL.AppendFormat(" {0}", data.RequestNo.ToString());
                stSQL.AppendFormat(", {0}", data.MainConstructionCode.ToString());
                stSQL.AppendFormat(", '{0}'", MySqlHelper.EscapeString(data.ConstructionName.ToString()));
                stSQL.AppendFormat(", {0}", data.ContractAmount.ToString());
                stSQL.AppendFormat(", {0}", data.PaidAmount.ToString());
                stSQL.AppendFormat(", {0}", data.RequestAmount0.ToString());
                stSQL.AppendFormat(", {0}", data.RequestAmount1.ToString());
                stSQL.AppendFormat(", {0}", data.RequestAmount2.ToString());
                stSQL.AppendFormat(", {0}", data.RequestAmount3.ToString());
                stSQL.AppendFormat(", {0}", data.RequestAmount4.ToString());
                stSQL.AppendFormat(", {0}", data.RequestAmount5.ToString());
                stSQL.AppendFormat(", {0}", data.RequestAmount6.ToString());
                stSQL.AppendFormat(", {0}", data.UnclaimedAmount.ToString());
                stSQL.AppendFormat(", {0}", data.UnpaidAmount.ToString());
                stSQL.AppendFormat(", {0}", data.TaxAmount.ToString());
                stSQL.AppendFormat(", '{0}'", MySqlHelper.EscapeString(data.Note.ToString()));
                // The EntryDate and UpdateDate held in data are not used here; both columns are
                // set to the server's NOW() at insert time.
                stSQL.Append(", NOW()");
                stSQL.Append(", NOW()");
                stSQL.Append(")");

                if (!ExecuteNonQuery(stSQL.ToString(), bConnect))
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), exp.Message, stSQL.ToString());
                return false;
            }
            return true;
        }
        #endregion

        #region Update
        public bool UpdateAction(string AddSQLString, RequestData data, bool bConnect = true)
        {
            StringBuilder stSQL = new StringBuilder();
            try
            {
                // RequestNo and MainConstructionCode are absent from the SET list because they
                // form the WHERE condition below, so this method never changes a row's key.
                stSQL.Append("UPDATE RequestData");
                stSQL.Append(" SET");
                stSQL.AppendFormat(" ConstructionName = '{0}'", MySqlHelper.EscapeString(data.ConstructionName.ToString()));
                stSQL.AppendFormat(",ContractAmount = {0}", data.ContractAmount.ToString());
                stSQL.AppendFormat(",PaidAmount = {0}", data.PaidAmount.ToString());
                stSQL.AppendFormat(",RequestAmount0 = {0}", data.RequestAmount0.ToString());
                stSQL.AppendFormat(",RequestAmount1 = {0}", data.RequestAmount1.ToString());
                stSQL.AppendFormat(",RequestAmount2 = {0}", data.RequestAmount2.ToString());
                stSQL.AppendFormat(",RequestAmount3 = {0}", data.RequestAmount3.ToString());
                stSQL.AppendFormat(",RequestAmount4 = {0}", data.RequestAmount4.ToString());
                stSQL.AppendFormat(",RequestAmount5 = {0}", data.RequestAmount5.ToString());
                stSQL.AppendFormat(",RequestAmount6 = {0}", data.RequestAmount6.ToString());
                stSQL.AppendFormat(",UnclaimedAmount = {0}", data.UnclaimedAmount.ToString());
                stSQL.AppendFormat(",UnpaidAmount = {0}", data.UnpaidAmount.ToString());
                stSQL.AppendFormat(",TaxAmount = {0}", data.TaxAmount.ToString());
                stSQL.AppendFormat(",Note = '{0}'", MySqlHelper.EscapeString(data.Note.ToString()));
                // UpdateDate is refreshed to NOW() on every update, while EntryDate is left as it
                // was stored at insert.
                stSQL.Append(", UpdateDate = NOW()");
                stSQL.AppendFormat(" Where RequestNo = {0} And MainConstructionCode = {1}", data.RequestNo.ToString(), data.MainConstructionCode.ToString());
                // AddSQLString comes after the key condition, so it can only narrow the match. It
                // should be empty or start with ' And ...', because a second ' Where' cannot
                // follow the first.
                stSQL.Append(AddSQLString);

                if (!ExecuteNonQuery(stSQL.ToString(), bConnect))
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), exp.Message, stSQL.ToString());
                return false;
            }
            return true;
        }

        public bool UpdateAction(List<RequestData> lst, bool bConnect = true)
        {
            foreach (RequestData data in lst)
            {
                // Each row is matched by its own key, so no extra condition is passed. Processing
                // stops at the first failed update and leaves earlier updates in place.
                if (!UpdateAction(string.Empty, data, bConnect))
                {
                    return false;
                }

            }
            return true;
        }

        #endregion

        #region Delete
        // ==========================================================================
        // 　データ削除処理
        // --------------------------------------------------------------------------
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder stSQL = new StringBuilder();
            try
            {
                // The WHERE clause comes only from AddSQLString, for example one built by
                // CreatePrimarykeyString. With an empty string, every row in RequestData is
                // deleted.
                stSQL.AppendFormat("{0}{1}", "DELETE FROM RequestData", AddSQLString);
                if (!ExecuteNonQuery(stSQL.ToString(), bConnect))
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), exp.Message, stSQL.ToString());
                return false;
            }
            return true;
        }
        #endregion

        #region 構造体変換
        //-------------------------------------------------------------------------------
        // 名称： Reader2Struct
        // 機能： リーダーから構造体へ
        //-------------------------------------------------------------------------------
        public void Reader2Struct(object[] objwrk, ref RequestData wrk)
        {
            try
            {
                // Each cell is converted through ToString and then parsed, so a NULL or
                // non-numeric cell throws. The catch below then logs the error, and every later
                // field keeps its previous value.
                wrk.RequestNo = int.Parse(objwrk[(int)NameColumn.RequestNo].ToString());
                wrk.MainConstructionCode = int.Parse(objwrk[(int)NameColumn.MainConstructionCode].ToString());
                wrk.ConstructionName = objwrk[(int)NameColumn.ConstructionName].ToString();
                wrk.ContractAmount = Int64.Parse(objwrk[(int)NameColumn.ContractAmount].ToString());
                wrk.PaidAmount = Int64.Parse(objwrk[(int)NameColumn.PaidAmount].ToString());
                wrk.RequestAmount0 = Int64.Parse(objwrk[(int)NameColumn.RequestAmount0].ToString());
                wrk.RequestAmount1 = Int64.Parse(objwrk[(int)NameColumn.RequestAmount1].ToString());
                wrk.RequestAmount2 = Int64.Parse(objwrk[(int)NameColumn.RequestAmount2].ToString());
                wrk.RequestAmount3 = Int64.Parse(objwrk[(int)NameColumn.RequestAmount3].ToString());
                wrk.RequestAmount4 = Int64.Parse(objwrk[(int)NameColumn.RequestAmount4].ToString());
                wrk.RequestAmount5 = Int64.Parse(objwrk[(int)NameColumn.RequestAmount5].ToString());
                wrk.RequestAmount6 = Int64.Parse(objwrk[(int)NameColumn.RequestAmount6].ToString());
                wrk.UnclaimedAmount = Int64.Parse(objwrk[(int)NameColumn.UnclaimedAmount].ToString());
                wrk.UnpaidAmount = Int64.Parse(objwrk[(int)NameColumn.UnpaidAmount].ToString());
                wrk.TaxAmount = Int64.Parse(objwrk[(int)NameColumn.TaxAmount].ToString());
                wrk.Note = objwrk[(int)NameColumn.Note].ToString();
                // These parse the DATE_FORMAT text produced by SelectAction, and DateTime.Parse
                // reads it using the current culture.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.ENTRYDATE].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UPDATEDATE].ToString());
            }
            catch (MySqlException myExp)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), myExp.Message);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }
        #endregion

        #region 構造体初期化
        //-------------------------------------------------------------------------------
        // 名称： ClearStruct
        // 機能： 構造体初期化
        //-------------------------------------------------------------------------------
        public void ClearStruct(ref RequestData wrk)
        {
            try
            {
                // Resets every field to zero or empty text, except the two timestamps, which are
                // set to the local current time rather than to a zero date.
                wrk.RequestNo = 0;
                wrk.MainConstructionCode = 0;
                wrk.ConstructionName = "";
                wrk.ContractAmount = 0;
                wrk.PaidAmount = 0;
                wrk.RequestAmount0 = 0;
                wrk.RequestAmount1 = 0;
                wrk.RequestAmount2 = 0;
                wrk.RequestAmount3 = 0;
                wrk.RequestAmount4 = 0;
                wrk.RequestAmount5 = 0;
                wrk.RequestAmount6 = 0;
                wrk.UnclaimedAmount = 0;
                wrk.UnpaidAmount = 0;
                wrk.TaxAmount = 0;
                wrk.Note = "";
                wrk.EntryDate = System.DateTime.Now;
                wrk.UpdateDate = System.DateTime.Now;
            }
            catch (MySqlException myExp)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), myExp.Message);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }
        #endregion

        #region Ｗｈｅｒｅ句編集(主キーのみ)
        //-------------------------------------------------------------------------------
        // 名称： CreatePrimarykeyString
        // 機能： Ｐｒｉｍａｒｙｋｅｙ文を作る　Ｗｈｅｒｅ句だけ
        // 引数1：請求番号
        // 引数2：本工事コード
        // 戻値： Ｗｈｅｒｅ句文字列
        //-------------------------------------------------------------------------------
        public string CreatePrimarykeyString(int RequestNo, int MainConstructionCode = 0)
        {
            StringBuilder stSQL = new StringBuilder();
            try
            {
                // The leading space lets the result be appended directly after 'FROM RequestData'
                // or 'DELETE FROM RequestData'.
                stSQL.AppendFormat(" Where RequestNo = {0}", RequestNo.ToString());
                // Only a positive code adds the second condition; with the default 0 the clause
                // matches every MainConstructionCode under that RequestNo. For example, (7, 0)
                // gives ' Where RequestNo = 7', while (7, 120) gives ' Where RequestNo = 7 And
                // MainConstructionCode = 120'.
                if (MainConstructionCode > 0)
                {
                    stSQL.AppendFormat(" And MainConstructionCode = {0}", MainConstructionCode.ToString());
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exp.Message, stSQL.ToString());
            }

            return stSQL.ToString();
        }
        #endregion

    }
}
