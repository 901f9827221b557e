/*
 * Reads and writes rows of the InputBillingDataDetail table by building SQL text by hand and
 * running it through the inherited ExecuteReader and ExecuteNonQuery. The NameColumn enum fixes
 * the column order. CreateSelectSQL and both InsertAction overloads walk it in declaration order,
 * and Reader2Struct reads result positions 0 to 17 in that same order, so adding or reordering a
 * member shifts all of them together. Callers pass WHERE and ORDER text as raw strings, usually
 * built by CreatePrimarykeyString. RowLock takes FOR UPDATE locks ahead of later changes, and the
 * two SelectMax methods find the current key maxima. Query methods catch exceptions, log the
 * method and SQL, and report failure through their return value.
 */
using System;
using Microsoft.VisualBasic;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;
using ProcessManagement.Common;
using ProcessManagement.DataModel;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// Gets ExecuteReader and ExecuteNonQuery from MySqlProcess; the constructor hands the base
    /// class the shared connection string from DBCommon.Instance.
    /// </summary>
    public class IOInputBillingDataDetail : MySqlProcess
    {
        /// <summary> ロガー </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region 定数

        /// <summary>
        /// カラム名列挙型
        /// </summary>
        public enum NameColumn
        {
            /// <summary> 会社コード </summary>
            CompanyCode = 0,
            /// <summary> 対象日 </summary>
            TargetDate,
            /// <summary> 連番 </summary>
            SeqNo,
            /// <summary> 行番 </summary>
            LineCount,
            /// <summary> 労働者区分 </summary>
            LabourKind,
            /// <summary> 工事コード </summary>
            ConstructionCode,
            /// <summary> 工事行番号 </summary>
            ConstructionRowCnt,
            /// <summary> 工事列番号 </summary>
            ConstructionColCnt,
            /// <summary> フィールド名 </summary>
            FieldName,
            /// <summary> 補足名 </summary>
            SecondString,
            /// <summary> 請求単価 </summary>
            BillPrice,
            /// <summary> 高速単価 </summary>
            HighwPrice,
            /// <summary> 硬翡単価 </summary>
            HardwPrice,
            /// <summary> 産廃消費税 </summary>
            IndsWasteTax,
            /// <summary> 特記事項 </summary>
            Note,
            /// <summary> 削除フラグ </summary>
            DeleteFlg,
            /// <summary> 登録日時 </summary>
            EntryDate,
            /// <summary> 更新日時 </summary>
            UpdateDate,
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOInputBillingDataDetail() : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// SQL文字列リテラル用エスケープ
        /// </summary>
        /// <param name="value">対象文字列</param>
        /// <returns>エスケープ後文字列</returns>
        private static string EscapeSqlString(string value)
        {
            // MySqlHelper.EscapeString escapes quote and backslash characters so the text can sit
            // inside the single quotes the callers put around it. A null passes through, and
            // String.Format renders a null argument as empty, so a null string field is written as
            // ''.
            return value == null ? null : global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// SELECT句作成
        /// </summary>
        /// <returns>SELECT句</returns>
        private string CreateSelectSQL()
        {
            StringBuilder sbSQL = new StringBuilder();

            sbSQL.Append("SELECT");
            bool first = true;
            string colName = string.Empty;
            // The columns are the enum member names in declaration order, which gives exactly the
            // positions Reader2Struct reads by index.
            foreach (NameColumn col in Enum.GetValues(typeof(NameColumn)))
            {
                colName = col.ToString();
                if (first == false)
                {
                    sbSQL.Append(",");
                }

                // Turning the timestamps into year/month/day hour:minute:second text lets
                // DateTime.Parse in Reader2Struct read them back from a plain string.
                if (colName.Equals("EntryDate") || colName.Equals("UpdateDate"))
                {
                    //登録日、更新日はフォーマットを変換する
                    sbSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", colName);
                }
                else
                {
                    sbSQL.AppendFormat(" {0}", colName);
                }
                first = false;
            }

            //テーブル選択句追加
            sbSQL.Append(" FROM InputBillingDataDetail");
            // The text ends at the table name with no trailing space, so any appended clause must
            // begin with one, as the output of CreatePrimarykeyString does.
            return sbSQL.ToString();
        }

        /// <summary>
        /// 請求入力詳細データ取得
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="data">請求入力詳細データ取得(ref)</param>
        /// <param name="bConnect">DB接続/切断(true:接続,false:切断せず終了)</param>
        /// <returns>true:正常,false:異常</returns>
        public bool SelectAction(string AddSQLString, ref List<InputBillingDataDetail> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList alRecords = new ArrayList();

            try
            {
                sbSQL.Append(CreateSelectSQL());
                // AddSQLString is appended verbatim and carries the WHERE clause and any ORDER BY;
                // an empty string selects the whole table.
                sbSQL.Append(AddSQLString);
                //SQL実行
                if (ExecuteReader(sbSQL.ToString(), ref alRecords, bConnect) == false)
                {
                    return false;
                }

                // Rows are added to the caller's list without clearing it first, so a reused list
                // accumulates results; zero rows leaves it unchanged and still returns true.
                foreach (object[] objwrk in alRecords)
                {
                    InputBillingDataDetail wrk = new InputBillingDataDetail();
                    // Reader2Struct logs and swallows its own parse errors, so a malformed row is
                    // still added with only the fields before the failing one filled in.
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception ex)
            {
                // A null list that meets at least one row throws at Add and ends here, as does any
                // other exception while building or running the query; the SQL text built so far
                // is logged with the message.
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 請求入力詳細データ取得
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="data">請求入力詳細データ取得(ref)</param>
        /// <param name="bConnect">DB接続/切断(true:接続,false:切断せず終了)</param>
        /// <returns>true:正常,false:異常</returns>
        public bool SelectAction(string AddSQLString, ref InputBillingDataDetail data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList alRecords = new ArrayList();

            try
            {
                sbSQL.Append(CreateSelectSQL());
                sbSQL.Append(AddSQLString);
                //SQL実行
                if (ExecuteReader(sbSQL.ToString(), ref alRecords, bConnect) == false)
                {
                    return false;
                }

                // Only the first row is used. An empty result makes alRecords[0] throw
                // ArgumentOutOfRangeException, which the catch turns into false, with data left as
                // it was.
                object[] objwrk = (object[])alRecords[0];
                Reader2Struct(objwrk, ref data);

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 請求入力詳細データ登録
        /// </summary>
        /// <param name="work">請求入力詳細データ</param>
        /// <param name="bConnect">DB接続/切断(true:接続,false:切断せず終了)</param>
        /// <returns>true:正常,false:異常</returns>
        public bool InsertAction(InputBillingDataDetail work, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Clear();
                sbSQL.Append("INSERT INTO InputBillingDataDetail");
                sbSQL.Append("(");

                bool first = true;
                // The column list follows NameColumn order, so the values below must be appended
                // in exactly that order, ending with EntryDate and UpdateDate.
                foreach (NameColumn colName in Enum.GetValues(typeof(NameColumn)))
                {
                    if (first == false)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(colName.ToString());
                    first = false;
                }
                sbSQL.Append(") VALUES (");
                // Numeric fields go in unquoted as their ToString text; only FieldName,
                // SecondString and Note are escaped and wrapped in single quotes.
                sbSQL.AppendFormat("  {0}", work.CompanyCode);
                sbSQL.AppendFormat(", {0}", work.TargetDate);
                sbSQL.AppendFormat(", {0}", work.SeqNo);
                sbSQL.AppendFormat(", {0}", work.LineCount);
                sbSQL.AppendFormat(", {0}", work.LabourKind);
                sbSQL.AppendFormat(", {0}", work.ConstructionCode);
                sbSQL.AppendFormat(", {0}", work.ConstructionRowCnt);
                sbSQL.AppendFormat(", {0}", work.ConstructionColCnt);
                sbSQL.AppendFormat(", '{0}'", EscapeSqlString(work.FieldName));
                sbSQL.AppendFormat(", '{0}'", EscapeSqlString(work.SecondString));
                sbSQL.AppendFormat(", {0}", work.BillPrice);
                sbSQL.AppendFormat(", {0}", work.HighwPrice);
                sbSQL.AppendFormat(", {0}", work.HardwPrice);
                sbSQL.AppendFormat(", {0}", work.IndsWasteTax);
                sbSQL.AppendFormat(", '{0}'", EscapeSqlString(work.Note));
                sbSQL.AppendFormat(", {0}", work.DeleteFlg);
                // Both timestamps are set by the server with NOW(), so any EntryDate or UpdateDate
                // already held in work is not written.
                sbSQL.Append(", NOW()");
                sbSQL.Append(", NOW()");
                sbSQL.Append(")");
                //SQL実行
                if (this.ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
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
        /// 請求入力詳細データ登録
        /// </summary>
        /// <param name="data">請求入力詳細データ</param>
        /// <param name="bConnect">DB接続/切断(true:接続,false:切断せず終了)</param>
        /// <returns>true:正常,false:異常</returns>
        public bool InsertAction(List<InputBillingDataDetail> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Clear();
                sbSQL.Append("INSERT INTO InputBillingDataDetail");
                sbSQL.Append("(");

                bool first = true;
                foreach (NameColumn colName in Enum.GetValues(typeof(NameColumn)))
                {
                    if (first == false)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(colName.ToString());
                    first = false;
                }
                // All rows go into one multi-row INSERT statement rather than one statement per
                // item.
                sbSQL.Append(") VALUES");

                bool bLoopFirst = true;

                //引数の入力分ループ
                foreach (InputBillingDataDetail wrkData in data)
                {
                    // The first tuple opens with " (" and each later one with ", (". Two items
                    // give "VALUES (…), (…)". An empty list adds no tuple and leaves the text
                    // ending at VALUES, so at least one item is needed.
                    if (bLoopFirst)
                    {
                        sbSQL.Append(" (");
                    }
                    else
                    {
                        sbSQL.Append(", (");
                    }

                    sbSQL.AppendFormat("  {0}", wrkData.CompanyCode);
                    sbSQL.AppendFormat(", {0}", wrkData.TargetDate);
                    sbSQL.AppendFormat(", {0}", wrkData.SeqNo);
                    sbSQL.AppendFormat(", {0}", wrkData.LineCount);
                    sbSQL.AppendFormat(", {0}", wrkData.LabourKind);
                    sbSQL.AppendFormat(", {0}", wrkData.ConstructionCode);
                    sbSQL.AppendFormat(", {0}", wrkData.ConstructionRowCnt);
                    sbSQL.AppendFormat(", {0}", wrkData.ConstructionColCnt);
                    // Text fields are escaped and quoted the same way as in the single-row
                    // overload; a null becomes ''.
                    sbSQL.AppendFormat(", '{0}'", EscapeSqlString(wrkData.FieldName));
                    sbSQL.AppendFormat(", '{0}'", EscapeSqlString(wrkData.SecondString));
                    sbSQL.AppendFormat(", {0}", wrkData.BillPrice);
                    sbSQL.AppendFormat(", {0}", wrkData.HighwPrice);
                    sbSQL.AppendFormat(", {0}", wrkData.HardwPrice);
                    sbSQL.AppendFormat(", {0}", wrkData.IndsWasteTax);
                    sbSQL.AppendFormat(", '{0}'", EscapeSqlString(wrkData.Note));
                    sbSQL.AppendFormat(", {0}", wrkData.DeleteFlg);
                    sbSQL.Append(", NOW()");
                    sbSQL.Append(", NOW()");
                    sbSQL.Append(")");

                    bLoopFirst = false;
                }

                //SQL実行
                if (this.ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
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
        /// 請求入力詳細データ更新
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="data">請求入力詳細データ</param>
        /// <param name="bConnect">DB接続/切断(true:接続,false:切断せず終了)</param>
        /// <returns>true:正常,false:異常</returns>
        public bool UpdateAction(string AddSQLString, InputBillingDataDetail data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Append("UPDATE InputBillingDataDetail");
                sbSQL.Append(" SET");
                // Every column, the key columns included, is rewritten from data. The rows matched
                // by AddSQLString therefore take data's CompanyCode, TargetDate, SeqNo and
                // LineCount as well. EntryDate is never touched.
                sbSQL.AppendFormat(" CompanyCode = {0}", data.CompanyCode);
                sbSQL.AppendFormat(", TargetDate = {0}", data.TargetDate);
                sbSQL.AppendFormat(", SeqNo = {0}", data.SeqNo);
                sbSQL.AppendFormat(", LineCount = {0}", data.LineCount);
                sbSQL.AppendFormat(", LabourKind = {0}", data.LabourKind);
                sbSQL.AppendFormat(", ConstructionCode = {0}", data.ConstructionCode);
                sbSQL.AppendFormat(", ConstructionRowCnt = {0}", data.ConstructionRowCnt);
                sbSQL.AppendFormat(", ConstructionColCnt = {0}", data.ConstructionColCnt);
                sbSQL.AppendFormat(", FieldName = '{0}'", EscapeSqlString(data.FieldName));
                sbSQL.AppendFormat(", SecondString = '{0}'", EscapeSqlString(data.SecondString));
                sbSQL.AppendFormat(", BillPrice = {0}", data.BillPrice);
                sbSQL.AppendFormat(", HighwPrice = {0}", data.HighwPrice);
                sbSQL.AppendFormat(", HardwPrice = {0}", data.HardwPrice);
                sbSQL.AppendFormat(", IndsWasteTax = {0}", data.IndsWasteTax);
                sbSQL.AppendFormat(", Note = '{0}'", EscapeSqlString(data.Note));
                sbSQL.AppendFormat(", DeleteFlg = {0}", data.DeleteFlg);
                sbSQL.Append(", UpdateDate = NOW()");
                // AddSQLString supplies the WHERE clause; when it is empty the UPDATE has none,
                // and every row of the table receives these values.
                sbSQL.Append(AddSQLString);

                //SQL実行
                if (this.ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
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
        /// 指定のカラムを更新(主に順序性付与用)
        /// </summary>
        /// <param name="CompanyCode">会社コード</param>
        /// <param name="TargetDate">対象日</param>
        /// <param name="SeqNo">連番</param>
        /// <param name="LineCount">行番</param>
        /// <param name="FeildNo">カラムの添字</param>
        /// <param name="value">列に格納する値</param>
        /// <param name="bConnect">DB接続/切断(true:接続,false:切断せず終了)</param>
        /// <returns>true:正常,false:異常</returns>
        public bool UpdateFeild(int CompanyCode, int TargetDate, int SeqNo, int LineCount, int FeildNo
            , object value, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Append("UPDATE InputBillingDataDetail");
                sbSQL.Append(" SET");

                // ConstructionCode and the price columns take an int or a long; other numeric
                // columns require a boxed int, and another boxed type makes the cast throw. Text
                // columns use ToString, so a null value throws as well.
                // Both cases end in the catch and return false.
                switch (FeildNo)
                {
                    // FeildNo is compared with the NameColumn values, so 10 selects BillPrice and
                    // 14 selects Note. EntryDate (16), UpdateDate (17) and any other number match
                    // no case, and then no assignment is written ahead of the UpdateDate clause
                    // below.
                    case (int)NameColumn.CompanyCode:
                        sbSQL.AppendFormat(" CompanyCode = {0}", (int)value);
                        break;

                    case (int)NameColumn.TargetDate:
                        sbSQL.AppendFormat(" TargetDate = {0}", (int)value);
                        break;

                    case (int)NameColumn.SeqNo:
                        sbSQL.AppendFormat(" SeqNo = {0}", (int)value);
                        break;

                    case (int)NameColumn.LineCount:
                        sbSQL.AppendFormat(" LineCount = {0}", (int)value);
                        break;

                    case (int)NameColumn.LabourKind:
                        sbSQL.AppendFormat(" LabourKind = {0}", (int)value);
                        break;

                    case (int)NameColumn.ConstructionCode:
                        sbSQL.AppendFormat(" ConstructionCode = {0}", Convert.ToInt64(value));
                        break;

                    case (int)NameColumn.ConstructionRowCnt:
                        sbSQL.AppendFormat(" ConstructionRowCnt = {0}", (int)value);
                        break;

                    case (int)NameColumn.ConstructionColCnt:
                        sbSQL.AppendFormat(" ConstructionColCnt = {0}", (int)value);
                        break;

                    case (int)NameColumn.FieldName:
                        sbSQL.AppendFormat(" FieldName = '{0}'", EscapeSqlString(value.ToString()));
                        break;

                    case (int)NameColumn.SecondString:
                        sbSQL.AppendFormat(" SecondString = '{0}'", EscapeSqlString(value.ToString()));
                        break;

                    case (int)NameColumn.BillPrice:
                        sbSQL.AppendFormat(" BillPrice = {0}", Convert.ToInt64(value));
                        break;

                    case (int)NameColumn.HighwPrice:
                        sbSQL.AppendFormat(" HighwPrice = {0}", Convert.ToInt64(value));
                        break;

                    case (int)NameColumn.HardwPrice:
                        sbSQL.AppendFormat(" HardwPrice = {0}", Convert.ToInt64(value));
                        break;

                    case (int)NameColumn.IndsWasteTax:
                        sbSQL.AppendFormat(" IndsWasteTax = {0}", Convert.ToInt64(value));
                        break;

                    case (int)NameColumn.Note:
                        sbSQL.AppendFormat(" Note = '{0}'", EscapeSqlString(value.ToString()));
                        break;

                    case (int)NameColumn.DeleteFlg:
                        sbSQL.AppendFormat(" DeleteFlg = {0}", (int)value);
                        break;
                }

                // UpdateDate is refreshed on every call, whichever column was chosen.
                sbSQL.Append(", UpdateDate = NOW()");
                // LabourKind is passed as -1, so the row is picked by CompanyCode, TargetDate,
                // SeqNo and LineCount alone. A negative SeqNo or LineCount would drop that
                // condition too and widen the update.
                sbSQL.Append(this.CreatePrimarykeyString(CompanyCode, TargetDate, SeqNo, LineCount, -1));

                //SQL実行
                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 請求入力詳細データ削除
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="bConnect">DB接続/切断(true:接続,false:切断せず終了)</param>
        /// <returns>true:正常,false:異常</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // AddSQLString follows the table name directly and holds the WHERE clause; an
                // empty string deletes every row of the table.
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM InputBillingDataDetail", AddSQLString);

                //SQL実行
                if (this.ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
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
        /// リーダーから構造体へ格納
        /// </summary>
        /// <param name="objwrk">格納元エリア</param>
        /// <param name="wrk">格納先エリア(ref)</param>
        public void Reader2Struct(object[] objwrk, ref InputBillingDataDetail wrk)
        {
            try
            {
                // Positions 0 to 17 follow the NameColumn order produced by CreateSelectSQL. Each
                // value is turned into text and parsed, so a NULL column, whose DBNull renders as
                // an empty string, makes int.Parse or long.Parse throw.
                wrk.CompanyCode = int.Parse(objwrk[0].ToString()); //会社コード
                wrk.TargetDate = int.Parse(objwrk[1].ToString()); //対象日
                wrk.SeqNo = int.Parse(objwrk[2].ToString()); //連番
                wrk.LineCount = int.Parse(objwrk[3].ToString()); //行番
                wrk.LabourKind = int.Parse(objwrk[4].ToString()); //労働者区分
                wrk.ConstructionCode = long.Parse(objwrk[5].ToString()); //工事コード
                wrk.ConstructionRowCnt = int.Parse(objwrk[6].ToString()); //工事行番号
                wrk.ConstructionColCnt = int.Parse(objwrk[7].ToString()); //工事列番号
                wrk.FieldName = objwrk[8].ToString(); //フィールド名
                wrk.SecondString = objwrk[9].ToString(); //補足名
                wrk.BillPrice = long.Parse(objwrk[10].ToString()); //請求単価
                wrk.HighwPrice = long.Parse(objwrk[11].ToString()); //高速単価
                wrk.HardwPrice = long.Parse(objwrk[12].ToString()); //硬翡単価
                wrk.IndsWasteTax = long.Parse(objwrk[13].ToString()); //産廃消費税
                wrk.Note = objwrk[14].ToString(); //特記事項
                wrk.DeleteFlg = int.Parse(objwrk[15].ToString()); //削除フラグ
                // These two columns arrive as the DATE_FORMAT text from CreateSelectSQL, not as
                // DateTime values.
                wrk.EntryDate = DateTime.Parse(objwrk[16].ToString()); //登録日時
                wrk.UpdateDate = DateTime.Parse(objwrk[17].ToString()); //更新日時
            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                // Errors are logged and not rethrown. Fields assigned before the failing one keep
                // their new values, the rest keep what wrk already held, and the caller still
                // reports success.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// プライマリキー文字列生成
        /// </summary>
        /// <param name="CompanyCode">会社コード</param>
        /// <param name="TargetDate">対象日</param>
        /// <param name="SeqNo">連番</param>
        /// <param name="LineCount">行番</param>
        /// <param name="LabourKind">労働者区分</param>
        /// <returns>Where句</returns>
        public string CreatePrimarykeyString(int CompanyCode, int TargetDate, int SeqNo = -1
            , int LineCount = -1, int LabourKind = -1)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // The clause starts with a space so it can be appended straight after a table name
                // or a SET list.
                sbSQL.AppendFormat(" Where CompanyCode = {0}", CompanyCode);
                sbSQL.AppendFormat(" And TargetDate = {0}", TargetDate);

                // A negative value, the -1 default, drops that condition, and zero counts as a
                // real key value here. For example, (1, 5, 2) gives " Where CompanyCode = 1 And
                // TargetDate = 5 And SeqNo = 2", with no LineCount or LabourKind condition.
                if (SeqNo >= 0)
                {
                    sbSQL.AppendFormat(" And SeqNo = {0}", SeqNo);
                }

                if (LineCount >= 0)
                {
                    sbSQL.AppendFormat(" And LineCount = {0}", LineCount);
                }

                if (LabourKind >= 0)
                {
                    sbSQL.AppendFormat(" And LabourKind = {0}", LabourKind);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
            }

            return sbSQL.ToString();
        }

        /// <summary>
        /// 請求入力詳細排他用SELECT
        /// </summary>
        /// <param name="CompanyCode">会社コード</param>
        /// <param name="TargetDate">対象日</param>
        /// <param name="SeqNo">連番</param>
        /// <param name="LineCount">行番</param>
        /// <param name="LabourKind">労働者区分</param>
        /// <param name="bConnect">DB接続/切断(true:接続,false:切断せず終了)</param>
        /// <returns>true:正常,false:異常</returns>
        public bool RowLock(int CompanyCode, int TargetDate, int SeqNo, int LineCount, int LabourKind
            , bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList alRecords = new ArrayList();

            try
            {
                sbSQL.Append("Select * From InputBillingDataDetail");
                sbSQL.Append(this.CreatePrimarykeyString(CompanyCode, TargetDate, SeqNo, LineCount, LabourKind));
                // FOR UPDATE makes MySQL lock the matched rows until the current transaction ends,
                // so the lock only matters if the following changes run in that transaction on the
                // same connection. The rows read are discarded, and true only means the statement
                // ran, even when nothing matched.
                sbSQL.Append(" For update;");

                //SQL実行
                if (ExecuteReader(sbSQL.ToString(), ref alRecords, bConnect) == false)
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
        /// 指定の会社、対象日の連番の最大値を取得
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="bConnect">DB接続/切断(true:接続,false:切断せず終了)</param>
        /// <returns>連番の最大値</returns>
        public int SelectMaxSeqNo(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList alRecords = new ArrayList();
            // 0 is both the answer for no matching rows and the result on failure, so the return
            // value cannot tell them apart.
            int ret = 0;

            try
            {
                // IFNULL turns the NULL that MAX gives over zero rows into 0. AddSQLString follows
                // after a space and holds the WHERE clause; CreatePrimarykeyString(1, 5), for
                // instance, asks for the largest SeqNo of company 1 and target date 5.
                sbSQL.AppendFormat("SELECT IFNULL(MAX(SeqNo), 0) FROM InputBillingDataDetail {0}", AddSQLString);

                //SQL実行
                if (ExecuteReader(sbSQL.ToString(), ref alRecords, bConnect) == false)
                {
                    return ret;
                }

                // Without a GROUP BY in AddSQLString the aggregate yields a single row; if several
                // rows came back, the last one would win. The "null" text check maps that text to
                // 0.
                foreach (object[] obj in alRecords)
                {
                    if (obj[0].ToString().Equals("null"))
                    {
                        ret = 0;
                    }
                    else
                    {
                        ret = CommonMotions.cnvInt(obj[0]);
                    }
                    
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
            }

            return ret;
        }

        /// <summary>
        /// 指定の会社、対象日、連番の行番の最大値を取得
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="bConnect">DB接続/切断(true:接続,false:切断せず終了)</param>
        /// <returns>行番の最大値</returns>
        public int SelectMaxLinecount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList alRecords = new ArrayList();
            int ret = 0;

            try
            {
                // This works like SelectMaxSeqNo but over LineCount, and MySQL column names ignore
                // case, so LINECOUNT matches it. AddSQLString normally narrows the rows to one
                // company, target date and sequence number, for example CreatePrimarykeyString(1,
                // 5, 2).
                sbSQL.AppendFormat("SELECT IFNULL(MAX(LINECOUNT), 0) FROM InputBillingDataDetail {0}", AddSQLString);

                //SQL実行
                if (ExecuteReader(sbSQL.ToString(), ref alRecords, bConnect) == false)
                {
                    return ret;
                }

                foreach (object[] obj in alRecords)
                {
                    if (obj[0].ToString().Equals("null"))
                    {
                        ret = 0;
                    }
                    else
                    {
                        ret = CommonMotions.cnvInt(obj[0]);
                    }
                    
                }
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
            }

            return ret;
        }
    }
}
