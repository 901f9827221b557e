/*
 * Reads, writes and deletes rows of the ProcessApprovalComment table through the inherited
 * MySqlProcess helpers, building plain SQL text. Select, update and delete calls take a condition
 * string, usually from CreatePrimarykeyString, and append it after the fixed statement.
 * Reader2Struct turns each returned object[] row into a ProcessApprovalComment using ColumnName
 * ordinals, and ColumnName's member names also form the INSERT column list. Its order must
 * therefore match CreateSelectSQL and every VALUES list. UpdateFeild changes one column chosen by
 * its ordinal, and MaxSerialNoCount reads the highest CommentNo for a condition; failures are
 * logged and reported as false or zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using log4net;
using System.Collections;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 承認コメントデータアクセスクラス
    /// </summary>
    public class IOProcessApprovalComment : MySqlProcess
    {
        #region enum & 定数
        /// <summary>ロガー</summary>
        static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().
                                                                      DeclaringType);

        /// <summary>テーブルの項目</summary>
        public enum ColumnName
        {
            /// <summary>
            /// Ordinals index the row array that Reader2Struct reads, and UpdateFeild compares its
            /// FeildNo argument against them, so 5 selects ApproValComment. Names such as ENTRYDATE
            /// are written into the INSERT statement exactly as spelled.
            /// </summary>
            ConstructionCode = 0,   //工事コード
            ApprovalCode,           //承認コード
            OrderNo,                //シーケンスNO
            CommentNo,              //コメントシーケンス
            ParentNo,               //親コメントシーケンス
            ApproValComment,        //コメント
            ENTRYDATE,              //登録日
            UPDATEDATE              //更新日
        };
        #endregion

        #region 初期化
        /// <summary>
        /// コンストラクター
        /// </summary>
        public IOProcessApprovalComment(): 
            base(DB.Core.DBCommon.Instance.DBConnectString)
        {
        }
        #endregion

        #region メソッド(public)

        #region SELECT文
        /// <summary>
        /// SELECT文を作成する
        /// </summary>
        /// <returns>作成した文字列</returns>
        private string CreateSelectSQL()
        {
            StringBuilder strSQL = new StringBuilder();

            // The order of the selected columns must match the ColumnName ordinals; for example,
            // ParentNo is read at index 4.
            strSQL.Append("SELECT");
            strSQL.Append(" ConstructionCode");
            strSQL.Append(",ApprovalCode");
            strSQL.Append(",OrderNo");
            strSQL.Append(",CommentNo");
            strSQL.Append(",ParentNo");
            strSQL.Append(",ApproValComment");
            // Both timestamps come back as slash-separated text with seconds, ready for
            // DateTime.Parse in Reader2Struct.
            strSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            strSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // Callers add the WHERE or ORDER clause through AddSQLString, which needs a leading
            // space.
            strSQL.Append(" FROM ProcessApprovalComment");

            return strSQL.ToString();
        }
        #endregion

        #region SelectAction
        /// <summary>
        /// 承認コメントデータ取得処理
        /// </summary>
        /// <param name="data">指定の承認データ</param>
        /// <param name="AddSQLString">抽出条件文字列</param>
        /// <param name="bConnect">接続状態を自分で制御するかどうか</param>
        /// <returns>処理フラグ(true:成功、false:失敗)</returns>
        public bool SelectAction(string AddSQLString, ref List<ProcessApprovalComment> data, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            ArrayList al = new ArrayList();

            try
            {
                // AddSQLString is appended verbatim after the FROM clause.
                SQL.Append(CreateSelectSQL());
                SQL.Append(AddSQLString);

                if (ExecuteReader(SQL.ToString(), ref al, bConnect) == false)
                {
                    return false;
                }

                // Each row becomes a new object added to the caller's list. Existing entries are
                // kept, and zero rows still return true.
                foreach (object[] objrec in al)
                {
                    ProcessApprovalComment ProcessApprovalCommentwrk = new ProcessApprovalComment();
                    Reader2Struct(objrec, ref ProcessApprovalCommentwrk);
                    data.Add(ProcessApprovalCommentwrk);
                }             

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQL.ToString());

                return false;
            }
        }

        /// <summary>
        /// 承認コメントデータ取得処理
        /// </summary>
        /// <param name="data">指定の承認データ</param>
        /// <param name="AddSQLString">抽出条件文字列</param>
        /// <param name="bConnect">接続状態を自分で制御するかどうか</param>
        /// <returns>処理フラグ(true:成功、false:失敗)</returns>
        public bool SelectAction(string AddSQLString, ref ProcessApprovalComment data, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            ArrayList al = new ArrayList();

            try
            {
                SQL.Append(CreateSelectSQL());
                SQL.Append(AddSQLString);

                if (ExecuteReader(SQL.ToString(), ref al, bConnect) == false)
                {
                    return false;
                }

                #region データ読込
                // Unlike the list overload, an empty result returns false and leaves data
                // unchanged.
                if (al.Count == 0)
                {
                    return false;
                }
                else
                {
                    // Only the first row is mapped; any further matching rows are ignored.
                    object[] objrec = (object[])al[0];
                    Reader2Struct(objrec, ref data);
                }
                #endregion

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQL.ToString());

                return false;
            }
        } 
        #endregion

        #region InsertAction
        /// <summary>
        /// 承認コメントデータ一括登録処理
        /// </summary>
        /// <param name="data">承認コメントデータ</param>
        /// <param name="bConnect">接続状態を自分で制御するかどうか</param>
        /// <returns>true:成功、false:失敗</returns>
        public bool InsertAction(List<ProcessApprovalComment> data, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();

            try
            {
                #region INSERT文を作成
                // First controls comma placement twice: once for the column names, then again,
                // after a reset, for the value tuples.
                bool First = true;

                SQL.Append("INSERT INTO ProcessApprovalComment");
                SQL.Append(" (");
                foreach(var clm in Enum.GetValues(typeof(ColumnName)))
                {
                    if (First == false)
                    {
                        SQL.Append(", ");
                    }
                    SQL.Append(clm.ToString());
                    First = false;
                }
                // For two records the statement becomes "INSERT INTO ... (...) VALUES (...),
                // (...)", a single statement run by one ExecuteNonQuery call.
                SQL.Append(") VALUES");
                First = true;
                foreach (ProcessApprovalComment dt in data)
                {
                    if (First == true)
                    {
                        SQL.Append(" (");
                    }
                    else
                    {
                        SQL.Append(", (");
                    }
                    // Values follow ColumnName order exactly, and the numeric fields are written
                    // without quotes.
                    SQL.AppendFormat("  {0}", dt.ConstructionCode.ToString());
                    SQL.AppendFormat(", {0}", dt.ApprovalCode.ToString());
                    SQL.AppendFormat(", {0}", dt.OrderNo.ToString());
                    SQL.AppendFormat(", {0}", dt.CommentNo.ToString());
                    SQL.AppendFormat(", {0}", dt.ParentNo.ToString());
                    // The comment text is escaped and wrapped in quotes. Because ToString is
                    // called on ApproValComment directly, a null value throws, and the catch below
                    // turns that into false.
                    SQL.AppendFormat(", '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(dt.ApproValComment.ToString()));
                    // Entry and update timestamps are taken from each object and parsed with a
                    // pattern that includes seconds.
                    SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", dt.EntryDate);
                    SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", dt.UpdateDate);
                    SQL.Append(")");
                    First = false;
                }
                #endregion

                if (ExecuteNonQuery(SQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQL.ToString());

                return false;
            }
        }

        /// <summary>
        /// Inserts one record the same way as the list overload: the same column list from
        /// ColumnName, the same escaping and timestamp handling, but a single VALUES tuple. It
        /// returns false if execution fails or an exception is caught.
        /// </summary>
        public bool InsertAction(ProcessApprovalComment data, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();

            try
            {
                #region INSERT文を作成
                bool First = true;

                SQL.Append("INSERT INTO ProcessApprovalComment");
                SQL.Append(" (");
                foreach(var clm in Enum.GetValues(typeof(ColumnName)))
                {
                    if (First == false)
                    {
                        SQL.Append(", ");
                    }
                    SQL.Append(clm.ToString());
                    First = false;
                }
                // The opening parenthesis of the only tuple is written together with VALUES, so
                // the values start directly with ConstructionCode.
                SQL.Append(") VALUES (");
                SQL.AppendFormat("  {0}", data.ConstructionCode.ToString());
                SQL.AppendFormat(", {0}", data.ApprovalCode.ToString());
                SQL.AppendFormat(", {0}", data.OrderNo.ToString());
                SQL.AppendFormat(", {0}", data.CommentNo.ToString());
                SQL.AppendFormat(", {0}", data.ParentNo.ToString());
                SQL.AppendFormat(", '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(data.ApproValComment.ToString()));
                SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                SQL.Append(")");
                #endregion

                if (ExecuteNonQuery(SQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQL.ToString());

                return false;
            }
        } 
        #endregion

        #region UpdateAction
        /// <summary>
        /// 承認コメントデータ更新処理
        /// </summary>
        /// <param name="AddSQLString">抽出条件文字列</param>
        /// <param name="data">承認コメントデータ</param>
        /// <param name="bConnect">接続状態を自分で制御するかどうか</param>
        /// <returns>true:成功、false:失敗</returns>
        public bool UpdateAction(string AddSQLString, ProcessApprovalComment data, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();

            try
            {
                #region UPDATE文を作成
                // All columns except the timestamps are overwritten, key columns included;
                // EntryDate stays as stored.
                SQL.Append("UPDATE ProcessApprovalComment");
                SQL.Append(" SET");
                SQL.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode.ToString());
                SQL.AppendFormat(",ApprovalCode = {0}", data.ApprovalCode.ToString());
                SQL.AppendFormat(",OrderNo = {0}", data.OrderNo.ToString());
                SQL.AppendFormat(",CommentNo = {0}", data.CommentNo.ToString());
                SQL.AppendFormat(",ParentNo = {0}", data.ParentNo.ToString());
                SQL.AppendFormat(",ApproValComment = '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(data.ApproValComment.ToString()));
                // UpdateDate is set from the database clock with NOW(); data.UpdateDate is not
                // used.
                SQL.Append(", UpdateDate = NOW()");

                //SQL作成 WHERE作成
                SQL.Append(AddSQLString);
                #endregion

                // The update applies to the rows matched by AddSQLString; an empty string applies
                // it to every row.
                if (ExecuteNonQuery(SQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQL.ToString());

                return false;
            }
        } 
        #endregion

        #region DeleteAction
        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="AddSQLString">抽出条件文字列</param>
        /// <param name="bConnect">接続状態を自分で制御するかどうか</param>
        /// <returns>true:成功、false:失敗</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            try
            {
                #region SQL作成
                // The fixed DELETE prefix is followed directly by AddSQLString, so the condition
                // must start with a space. An empty condition removes every row.
                SQL.AppendFormat("{0}{1}", "DELETE FROM ProcessApprovalComment", AddSQLString);
                #endregion

                if (ExecuteNonQuery(SQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQL.ToString());
                return false;
            }
        }
        #endregion

        #region 個別メソッド
        /// <summary>
        /// 指定フィールドを更新
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="ApprovalCode">承認コード</param>
        /// <param name="OrderNo">シーケンスNO</param>
        /// <param name="SeqNo">コメントシーケンス</param>
        /// <param name="FeildNo">更新する項目番号</param>
        /// <param name="value">更新値</param>
        /// <returns>true:成功、false:失敗</returns>
        public bool UpdateFeild(int ConstructionCode, int ApprovalCode, int OrderNo, int SeqNo, int FeildNo, object value, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();

            try
            {
                #region UPDATE文を作成
                SQL.Append("UPDATE ProcessApprovalComment");
                SQL.Append(" SET");

                //項目により動的に変化
                switch (FeildNo)
                {
                    // FeildNo is matched against ColumnName ordinals. The numeric cases unbox
                    // value with (int), so it must be a boxed int; anything else throws
                    // InvalidCastException, which is logged and returns false. For example,
                    // FeildNo 4 with value 7 builds " SET ParentNo = 7, UpdateDate = NOW()".
                    case (int)ColumnName.ConstructionCode:
                        SQL.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
                        break;
                    case (int)ColumnName.ApprovalCode:
                        SQL.AppendFormat(" ApprovalCode = {0}", ((int)value).ToString());
                        break;
                    case (int)ColumnName.OrderNo:
                        SQL.AppendFormat(" OrderNo = {0}", ((int)value).ToString());
                        break;
                    case (int)ColumnName.CommentNo:
                        SQL.AppendFormat(" CommentNo = {0}", ((int)value).ToString());
                        break;
                    case (int)ColumnName.ParentNo:
                        SQL.AppendFormat(" ParentNo = {0}", ((int)value).ToString());
                        break;
                    // Any object is accepted for the comment because only its ToString text is
                    // used, and that text is escaped and quoted.
                    case (int)ColumnName.ApproValComment:
                        SQL.AppendFormat(" ApproValComment = '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value.ToString()));
                        break;
                }
                // UpdateDate is refreshed with NOW() on every call, whichever field was chosen.
                SQL.Append(", UpdateDate = NOW()");

                // SeqNo fills the CommentNo slot of CreatePrimarykeyString. Zero keys are left out
                // of the condition, so (5, 2, 0, 0, ...) updates every comment with
                // ConstructionCode 5 and ApprovalCode 2.
                SQL.Append(CreatePrimarykeyString(ConstructionCode, ApprovalCode, OrderNo, SeqNo));
                #endregion

                if (ExecuteNonQuery(SQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQL.ToString());

                return false;
            }
        }
        #endregion

        #region 個別メソッド
        /// <summary>
        /// 承認コメントデータ構造体にDBから読み込んだ値を渡す
        /// </summary>
        /// <param name="objwrk">配列に受け取った値</param>
        /// <param name="wrk">データ受け取り構造体</param>
        public void Reader2Struct(object[] objwrk, ref ProcessApprovalComment wrk)
        {
            try
            {
                // Each column is turned into text and parsed. A failed parse stops the remaining
                // assignments.
                wrk.ConstructionCode = Int32.Parse(objwrk[(int)ColumnName.ConstructionCode].ToString());
                wrk.ApprovalCode = Int32.Parse(objwrk[(int)ColumnName.ApprovalCode].ToString());
                wrk.OrderNo = Int32.Parse(objwrk[(int)ColumnName.OrderNo].ToString());
                wrk.CommentNo = Int32.Parse(objwrk[(int)ColumnName.CommentNo].ToString());
                wrk.ParentNo = Int32.Parse(objwrk[(int)ColumnName.ParentNo].ToString());
                wrk.ApproValComment = (objwrk[(int)ColumnName.ApproValComment].ToString());
                // The two timestamps are read at indexes 6 and 7, the positions of the DATE_FORMAT
                // expressions in CreateSelectSQL.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)ColumnName.ENTRYDATE].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)ColumnName.UPDATEDATE].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            catch (Exception ex)
            {
                // Errors are logged without being rethrown. The caller gets wrk with whatever
                // fields were set before the failure.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 抽出条件を作成
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="ApprovalCode">承認コード</param>
        /// <param name="OrderNo">シーケンスNO</param>
        /// <param name="CommentNo">コメントシーケンス</param>
        /// <param name="CommentSeqNo">コメント連番</param>
        /// <param name="APara">項目名の接頭辞</param>
        /// <returns>抽出条件</returns>
        public string CreatePrimarykeyString(int ConstructionCode, int ApprovalCode = 0, int OrderNo = 0, int CommentNo = 0, int CommentSeqNo = 0, string APara = "")
        {
            StringBuilder strwhere = new StringBuilder();
            try
            {
                // APara is put in front of every column name. For example, "a." gives " Where
                // a.ConstructionCode = 5", so the condition can target a table alias.
                strwhere.AppendFormat(" Where {0}ConstructionCode = {1}", APara, ConstructionCode.ToString());

                // Zero means "not specified" for each optional key, so only non-zero values add an
                // And clause. For example, (5, 2, 0, 3) gives " Where ConstructionCode = 5 And
                // ApprovalCode = 2 And CommentNo = 3".
                if (ApprovalCode != 0)
                {
                    strwhere.AppendFormat(" And {0}ApprovalCode = {1}", APara, ApprovalCode.ToString());
                }

                if (OrderNo != 0)
                {
                    strwhere.AppendFormat(" And {0}OrderNo = {1}", APara, OrderNo.ToString());
                }

                if (CommentNo != 0)
                {
                    strwhere.AppendFormat(" And {0}CommentNo = {1}", APara, CommentNo.ToString());
                }

                if (CommentSeqNo != 0)
                {
                    strwhere.AppendFormat(" And {0}CommentSeqNo = {1}", APara, CommentSeqNo.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strwhere.ToString());
            }

            // Whatever was built is returned, even after a logged exception.
            return strwhere.ToString();
        }

        /// <summary>
        /// 主キー以外で指定した条件でのMAXシーケンス№を取得
        /// </summary>
        /// <param name="AddSQLString">条件文</param>
        /// <returns>シーケンス№のMAX値</returns>
        public int MaxSerialNoCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            ArrayList al = new ArrayList();
            
            // This stays 0 when the query fails or an exception is caught, so a result of 0 covers
            // both no matching rows and a failure.
            int serialNo = 0;

            try
            {
                // IFNULL turns an empty match into 0, so the query always yields one row. For
                // example, " Where ConstructionCode = 5 And ApprovalCode = 2" returns the highest
                // CommentNo for that pair.
                SQL.AppendFormat("SELECT IFNULL(MAX(CommentNo), 0) FROM ProcessApprovalComment {0}", AddSQLString);

                if (ExecuteReader(SQL.ToString(), ref al, bConnect) == false)
                {
                    return serialNo;
                }

                // With one aggregate row the loop runs once. A value whose text is "null" is
                // treated as 0; otherwise it is parsed as an int.
                foreach (object[] objrec in al)
                {
                    if (objrec[0].ToString().Equals("null"))
                    {
                        serialNo = 0;
                    }
                    else
                    {
                        serialNo = Int32.Parse(objrec[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQL.ToString());
            }

            return serialNo;
        } 
        #endregion

        #endregion
    }
}
