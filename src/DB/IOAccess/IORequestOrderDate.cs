/*
 * Reads and writes rows of the RequestOrderDate table, which holds a ConstructionCode and an
 * InvoiceNo together with a SendDate and entry and update timestamps. Both SelectAction overloads
 * share the column list from CreateSelectSQL and convert each returned object[] row by fixed
 * position in Reader2Struct. Both inserts build their column list from the TableColumn enum names;
 * the single-row version writes one VALUES tuple and the list version writes one tuple per element
 * in a single statement. UpdateAction and DeleteAction take their WHERE clause from the caller,
 * while UpdateFeild builds its own with CreatePrimarykeyString. Failures are logged and reported
 * as false.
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
    /// Each method builds one SQL string and runs it once through the inherited ExecuteReader or
    /// ExecuteNonQuery, passing bConnect on unchanged.
    /// </summary>
    public class IORequestOrderDate : MySqlProcess
    {
        /// <summary>
        /// The connection string is taken from DBCommon.Instance, as for the other table classes in
        /// this namespace.
        /// </summary>
        public IORequestOrderDate() : base(DBCommon.Instance.DBConnectString)
        {
        }

        //-------------------------------------------------------------------------------
        //　テーブル定義名
        //-------------------------------------------------------------------------------
        public enum TableColumn
        {
            /// <summary>
            /// Both InsertAction overloads write these member names verbatim as column names. Their
            /// numeric order also matches the CreateSelectSQL list and the indexes in
            /// Reader2Struct, so renaming or reordering a member changes the SQL.
            /// </summary>
            ConstructionCode = 0,
            InvoiceNo,
            SendDate,
            EntryDate,
            UpdateDate,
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
        public bool SelectAction(string AddSQLString, ref List<RequestOrderDate> data, bool bConnect = true)
        {
            StringBuilder stSQL = new StringBuilder();
            ArrayList objList = new ArrayList();

            try
            {
                //------------------------
                //　SQL文組み立て
                //------------------------
                stSQL.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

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
                    RequestOrderDate wrk = new RequestOrderDate();
                    // Reader2Struct logs conversion errors instead of rethrowing them, so a row
                    // that fails to parse is still added, partly filled.
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exp.Message, stSQL.ToString());
                return false;
            }

            return true;
        }


        //-------------------------------------------------------------------------------
        // 名称： SelectAction
        // 機能： Select文
        // 引数1：FROM句以下のSQL文
        // 引数2：結果一覧先（参照渡し）
        // 引数3：接続／切断フラグ
        // 戻値： true:正常／false:異常
        //-------------------------------------------------------------------------------
        public bool SelectAction(string AddSQLString, ref RequestOrderDate data, bool bConnect = true)
        {
            StringBuilder stSQL = new StringBuilder();
            ArrayList objList = new ArrayList();

            try
            {
                //------------------------
                //　SQL文組み立て
                //------------------------
                stSQL.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

                //------------------------
                //　SQL実行
                //------------------------
                if (!ExecuteReader(stSQL.ToString(), ref objList, bConnect))
                {
                    return false;
                }

                // Unlike the list overload, an empty result counts as failure. So false means
                // either a query error or no matching row, and in the no-match case data is left
                // unchanged.
                if (objList.Count == 0)
                {
                    return false;
                }

                //------------------------
                //　出力データ編集
                //------------------------
                foreach (object[] objwrk in objList)
                {
                    // Only the first returned row is copied into data and the break ignores the
                    // rest, so the result is whichever row the query returns first.
                    Reader2Struct(objwrk, ref data);
                    break;
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exp.Message, stSQL.ToString());
                return false;
            }

            return true;
        }

        //-------------------------------------------------------------------------------
        // 名称： CreateSelectSQL
        // 機能： カラム一覧SQL編集
        // 引数： なし
        // 戻値： SQL編集文字列
        //-------------------------------------------------------------------------------
        private string CreateSelectSQL()
        {
            StringBuilder stSQL = new StringBuilder();

            stSQL.Append("SELECT");
            stSQL.Append(" ConstructionCode");
            stSQL.Append(", InvoiceNo");
            // SendDate comes back as a date-only string, while the two timestamps keep their time
            // part. Reader2Struct reads these three at positions 2 to 4.
            stSQL.Append(", DATE_FORMAT(SendDate, '%Y/%m/%d')");
            stSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            stSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            stSQL.Append(" FROM RequestOrderDate");

            return stSQL.ToString();
        }

        #endregion

        #region Insert

        public bool InsertAction(RequestOrderDate work, bool bConnect = true)
        {
            StringBuilder stSQL = new StringBuilder();

            try
            {
                bool bFlg = true;
                stSQL.Append("INSERT INTO RequestOrderDate");
                stSQL.Append(" (");
                // Enum.GetValues yields the members in value order, so this writes '
                // (ConstructionCode, InvoiceNo, SendDate, EntryDate, UpdateDate'. bFlg suppresses
                // the comma before the first name only.
                foreach (int i in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFlg) { stSQL.Append(", "); };
                    stSQL.Append(((TableColumn)i).ToString()); bFlg = false;
                }
                stSQL.Append(") VALUES (");
                // ConstructionCode and InvoiceNo are written as bare numbers, with no quotes or
                // escaping.
                stSQL.AppendFormat(" {0}", work.ConstructionCode);                                              // 施工コード
                stSQL.AppendFormat(",{0}", work.InvoiceNo);                                                     // 請求番号
                // ToShortDateString follows the current culture, while STR_TO_DATE expects
                // year/month/day separated by slashes. The date is therefore read correctly only
                // where the culture's short date pattern has that shape.
                stSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.SendDate.ToShortDateString());       // 請求日
                // The caller's EntryDate and UpdateDate are stored rather than NOW(). Their
                // default ToString output must match the '%Y/%m/%d %H:%i:%s' pattern for
                // STR_TO_DATE to read them.
                stSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);     // 登録日時
                stSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);    // 更新日時
                stSQL.Append(")");

                if (!ExecuteNonQuery(stSQL.ToString(), bConnect))
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exp.Message, stSQL.ToString());
                return false;
            }

            return true;
        }

        public bool InsertAction(List<RequestOrderDate> data, bool bConnect = true)
        {
            StringBuilder stSQL = new StringBuilder();

            try
            {
                bool bFlg = true;
                stSQL.Append("INSERT INTO RequestOrderDate");
                stSQL.Append(" (");
                foreach (int i in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFlg) { stSQL.Append(", "); };
                    stSQL.Append(((TableColumn)i).ToString()); bFlg = false;
                }
                // All elements of data are sent as one INSERT statement with one VALUES tuple
                // each, so there is a single ExecuteNonQuery call and a single true or false
                // result for the whole list.
                stSQL.Append(") VALUES");

                bFlg = true;
                foreach (RequestOrderDate work in data)
                {
                    // bFlg is reset and reused so that only the first tuple lacks a leading comma;
                    // two rows give ' VALUES ( ...), ( ...)'.
                    if (bFlg)
                    {
                        stSQL.Append(" (");
                    }
                    else
                    {
                        stSQL.Append(", (");
                    }

                    stSQL.AppendFormat(" {0}", work.ConstructionCode);                                              // 施工コード
                    stSQL.AppendFormat(",{0}", work.InvoiceNo);                                                     // 請求番号
                    stSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.SendDate.ToShortDateString());       // 請求日
                    stSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);     // 登録日時
                    stSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);    // 更新日時
                    stSQL.Append(")");

                    bFlg = false;
                }
                if (!ExecuteNonQuery(stSQL.ToString(), bConnect))
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exp.Message, stSQL.ToString());
                return false;
            }

            return true;
        }
        #endregion

        #region Update
        // ==========================================================================
        //  データ更新処理
        // --------------------------------------------------------------------------
        public bool UpdateAction(string AddSQLString, RequestOrderDate data, bool bConnect = true)
        {
            StringBuilder stSQL = new StringBuilder();

            try
            {
                stSQL.Append("UPDATE RequestOrderDate");
                stSQL.Append(" SET");
                // The key columns are part of the SET list, so this can move a row to a new
                // ConstructionCode or InvoiceNo. EntryDate is never changed, and UpdateDate
                // becomes NOW().
                stSQL.AppendFormat("  ConstructionCode = {0}", data.ConstructionCode);                                  // 施工コード
                stSQL.AppendFormat(", InvoiceNo = {0}", data.InvoiceNo);                                                // 請求番号
                stSQL.AppendFormat(", SendDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.SendDate.ToShortDateString());            // 請求日
                stSQL.Append(", UpdateDate = NOW()");                                                // 更新日時
                // No WHERE clause is added here; AddSQLString supplies it and must start with a
                // space. For example, CreatePrimarykeyString(10, 3) gives ' Where ConstructionCode
                // = 10 And InvoiceNo = 3'. An empty string updates every row.
                stSQL.Append(AddSQLString);

                if (!ExecuteNonQuery(stSQL.ToString(), bConnect))
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exp.Message, stSQL.ToString());
                return false;
            }
            return true;
        }
        #endregion

        #region Delete

        // ==========================================================================
        //  データ削除処理
        // --------------------------------------------------------------------------
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder stSQL = new StringBuilder();
            try
            {
                // The WHERE clause comes only from AddSQLString; with an empty string, every row
                // in RequestOrderDate is removed.
                stSQL.AppendFormat("{0}{1}", "DELETE FROM RequestOrderDate", AddSQLString);
                if (!ExecuteNonQuery(stSQL.ToString(), bConnect))
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exp.Message, stSQL.ToString());
                return false;
            }
            return true;
        }
        #endregion

        #region Update Partial

        //-------------------------------------------------------------------------------
        // 名称： UpdateFeild
        // 機能： Update項目文（Ｓｅｔ句だけ単体実行）
        // 引数1：施工コード
        // 引数2：請求番号
        // 引数3：フィールド
        // 引数4：値
        // 引数5：接続／切断フラグ
        // 戻値： true:正常／false:異常
        //-------------------------------------------------------------------------------
        public bool UpdateFeild(int ConstructionCode, int InvoiceNo, int FeildNo, object value, bool bConnect = true)
        {
            StringBuilder stSQL = new StringBuilder();
            try
            {
                //------------------------
                //　Ｕｐｄａｔｅ SQL文組み立て
                //------------------------
                stSQL.Append("UPDATE RequestOrderDate");
                stSQL.Append(" SET");
                // FeildNo follows the first three TableColumn values: 0 sets ConstructionCode, 1
                // sets InvoiceNo and 2 sets SendDate. The unbox casts need value to be a boxed int
                // or DateTime of exactly that type, since any other type throws
                // InvalidCastException and the catch turns it into false.
                switch (FeildNo)
                {
                    case 0: stSQL.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString()); break;
                    case 1: stSQL.AppendFormat(" InvoiceNo = {0}", ((int)value).ToString()); break;
                    case 2: stSQL.AppendFormat(" SendDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString()); break;
                }
                stSQL.Append(", UpdateDate = NOW()");
                // The row is located by the ConstructionCode and InvoiceNo arguments, not by
                // value, so case 0 or 1 finds the row by its old key. If InvoiceNo is 0, the
                // condition covers every invoice of that construction code.
                stSQL.Append(CreatePrimarykeyString(ConstructionCode, InvoiceNo));

                //------------------------
                //　SQL実行
                //------------------------
                if (!ExecuteNonQuery(stSQL.ToString(), bConnect))
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exp.Message, stSQL.ToString());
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
        public void Reader2Struct(object[] objwrk, ref RequestOrderDate wrk)
        {
            try
            {
                // Indexes 0 to 4 are the CreateSelectSQL column positions, the same as the
                // TableColumn values. A NULL or unparsable cell throws, and the catch leaves every
                // later field at its previous value.
                wrk.ConstructionCode = int.Parse(objwrk[0].ToString());
                wrk.InvoiceNo = int.Parse(objwrk[1].ToString());
                wrk.SendDate = DateTime.Parse(objwrk[2].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[3].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[4].ToString());
            }
            catch (MySqlException myExp)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), myExp.Message);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), exp.Message);
            }
        }
        #endregion

        #region Ｗｈｅｒｅ句編集(主キーのみ)
        //-------------------------------------------------------------------------------
        // 名称： CreatePrimarykeyString
        // 機能： Ｐｒｉｍａｒｙｋｅｙ文を作る　Ｗｈｅｒｅ句だけ
        // 引数1：施工コード
        // 引数2：請求番号
        // 戻値： Ｗｈｅｒｅ句文字列
        //-------------------------------------------------------------------------------
        public string CreatePrimarykeyString(int ConstructionCode, int InvoiceNo = 0)
        {
            StringBuilder stSQL = new StringBuilder();
            try
            {
                stSQL.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);
                // Any nonzero InvoiceNo, including a negative one, adds the second condition, and
                // only 0 leaves it out. For example, (10) gives ' Where ConstructionCode = 10',
                // which matches all invoices for that code.
                if (InvoiceNo != 0)
                {
                    stSQL.AppendFormat(" And InvoiceNo = {0}", InvoiceNo);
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
