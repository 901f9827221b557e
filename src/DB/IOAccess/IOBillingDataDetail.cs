/*
 * Reads and writes rows of the BillingDataDetail table through the MySqlProcess base class, by
 * building SQL text and handing it to ExecuteReader or ExecuteNonQuery. The NameColumn enum fixes
 * the column order. CreateSelectSQL and both insert column lists walk it, and Reader2Struct reads
 * result positions 0 to 18 in that same order, so adding or moving a member shifts every index.
 * Callers add their own WHERE or ORDER text through AddSQLString, often built by
 * CreatePrimarykeyString. Text values pass through EscapeText and are then quoted, while numbers
 * are formatted directly. Most methods catch exceptions, log the message with the SQL, and return
 * false or 0 instead of throwing.
 */
using System;
using System.Text;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using log4net;

using ProcessManagement.Common;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;
using ProcessManagement.DataModel;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 請求データ明細－アクセスクラス
    /// </summary>
    public class IOBillingDataDetail : MySqlProcess
    {
        /// <summary>
        /// One logger for the class, keyed by the declaring type found through reflection, so every
        /// error line here is tagged with this class.
        /// </summary>
        private static readonly ILog logger  = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 請求データ明細の項目定義
        /// </summary>
        public enum NameColumn
        {
            /// <summary>
            /// Ordinals run 0 to 18 in declaration order. That order is the column order of the
            /// SELECT and INSERT lists and the array index Reader2Struct uses. UpdateFeild's
            /// FeildNo cases 0 to 16 match the first seventeen ordinals.
            /// </summary>
            CompanyCode = 0,   // 会社コード
            TargetDate,        // 対象日付
            SeqNo,             // 連番
            LineCount,         // 行No
            LabourKind,        // 人区分
            ConstructionCode,  // 工事コード
            ConstructionRowCnt,
            ConstructionColCnt,
            LinkDataType,
            FieldName,         // フィールド名
            BillPrice,         // 単価
            HighwPrice,
            HardwPrice,
            IndsWasteTax,
            OverFlg,
            Note,              // 備考
            DeleteFlg,         // 削除フラグ
            EntryDate,         // 登録日時
            UpdateDate         // 更新日時
        }

        /// <summary>
        /// コンストラクター
        /// </summary>
        public IOBillingDataDetail():base(DBCommon.Instance.DBConnectString)
        {

        }

        /// <summary>
        /// 文字列項目をSQL用にエスケープする
        /// </summary>
        /// <param name="value">対象文字列</param>
        /// <returns>エスケープ結果</returns>
        private static string EscapeText(string value)
        {
            // A null FieldName or Note becomes empty text, so the quoted value written is ''
            // instead of the call failing.
            if (value == null)
            {
                return string.Empty;
            }
            // MySqlHelper.EscapeString escapes quote and backslash characters; callers must still
            // wrap the result in single quotes themselves.
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// ＳＥＬＥＣＴ文作成
        /// </summary>
        /// <returns>作成結果</returns>
        private string CreateSelectSQL()
        {
            // Builds only the SELECT column list and FROM clause. SelectAction appends the
            // caller's conditions afterwards.
            StringBuilder dbSQL = new StringBuilder();

            dbSQL.Append("SELECT");

            bool first = true;
            string name = string.Empty;
            // Enum.GetValues returns the members in ascending numeric order, which is declaration
            // order here. The result is "SELECT CompanyCode, TargetDate, …, DATE_FORMAT(EntryDate,
            // …), DATE_FORMAT(UpdateDate, …) FROM BillingDataDetail".
            foreach (NameColumn column in Enum.GetValues(typeof(NameColumn)))
            {
                name = column.ToString();

                if (!first)
                {
                    dbSQL.Append(",");
                }

                // The two timestamp columns come back as text in a fixed year/month/day
                // hour:minute:second pattern. Reader2Struct parses them from ToString, so the
                // pattern must stay something DateTime.Parse accepts.
                if (name.Equals("EntryDate") ||
                    name.Equals("UpdateDate"))
                {
                    dbSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", name);
                }
                else
                {
                    dbSQL.AppendFormat(" {0}", name);
                }
                // Cleared after the first column so a comma goes only between names, never before
                // the first or after the last.
                first = false;
            }

            // No trailing space is added, so any AddSQLString appended later must begin with a
            // space, as CreatePrimarykeyString's output does.
            dbSQL.Append(" FROM BillingDataDetail");

            return dbSQL.ToString();
        }

        /// <summary>
        /// ＳＥＬＥＣＴ処理
        /// </summary>
        /// <param name="AddSQLString">追加クエリー</param>
        /// <param name="data">一覧取得用</param>
        /// <param name="bConnect">雑多シチュエーションで連続している場合DBコネクトしない</param>
        /// <returns>
        /// 成功True : 失敗False
        /// </returns>
        public bool SelectAction(string AddSQLString, ref List<BillingDataDetail> data, bool bConnect = true)
        {
            // Appends every returned row to the caller's list, mapping each row with
            // Reader2Struct.
            StringBuilder dbSQL = new StringBuilder();
            ArrayList objworkArray = new ArrayList();

            try
            {
                dbSQL.Append(CreateSelectSQL());
                // Appended with no separator. An empty string selects the whole table; " Where …"
                // from CreatePrimarykeyString narrows it.
                dbSQL.Append(AddSQLString);

                // ExecuteReader fills objworkArray with one object[] per row, as the cast in the
                // loop below expects. A false result is passed straight back, and the list is left
                // as it was.
                if (!ExecuteReader(dbSQL.ToString(), ref objworkArray, bConnect))
                {
                    return false;
                }

                foreach (object[] objwrk in objworkArray)
                {
                    BillingDataDetail wrk = new BillingDataDetail();

                    Reader2Struct(objwrk, ref wrk);

                    // Rows are added to whatever the list already holds, not put in its place.
                    // Reader2Struct logs parse errors and does not rethrow, so a row that fails
                    // partway is still added with its remaining fields unset.
                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", 
                    CommonMotions.GetMethodName(2), 
                    ex.Message, 
                    dbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// SELECT処理
        /// </summary>
        /// <param name="AddSQLString">追加クエリー</param>
        /// <param name="data">取得用</param>
        /// <param name="bConnect">雑多シチュエーションで連続している場合DBコネクトしない</param>
        /// <returns>
        /// 成功True : 失敗False
        /// </returns>
        public bool SelectAction(string AddSQLString, ref BillingDataDetail data, bool bConnect = true)
        {
            // Single-row variant: runs the same SELECT but maps only the first returned row into
            // data.
            StringBuilder dbSQL = new StringBuilder();
            ArrayList objworkArray = new ArrayList();

            try
            {
                dbSQL.Append(CreateSelectSQL());
                dbSQL.Append(AddSQLString);

                if (!ExecuteReader(dbSQL.ToString(), ref objworkArray, bConnect))
                {
                    return false;
                }

                // With several rows, only the first is used. With none, indexing throws, and the
                // catch below turns that into false.
                object[] objwrk = (object[])objworkArray[0];

                // Fields are written into the caller's variable through ref.
                Reader2Struct(objwrk, ref data);

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", 
                    CommonMotions.GetMethodName(2), 
                    ex.Message, 
                    dbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// ＩＮＳＥＲＴ処理
        /// </summary>
        /// <param name="work">挿入情報</param>
        /// <param name="bConnect">雑多シチュエーションで連続している場合DBコネクトしない</param>
        /// <returns>
        /// 成功True : 失敗False
        /// </returns>
        public bool InsertAction(BillingDataDetail work, bool bConnect = true)
        {
            // Writes one row, with both timestamps taken from the server clock.
            StringBuilder dbSQL = new StringBuilder();

            try
            {
                dbSQL.Clear();
                dbSQL.Append("INSERT INTO BillingDataDetail");

                dbSQL.Append("(");
                bool first = true;
                // The column list comes from NameColumn, so it follows the enum. The VALUES below
                // are written by hand in the same order, and a new enum member needs a matching
                // value added here.
                foreach (NameColumn column in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!first)
                    {
                        dbSQL.Append(", ");
                    }
                    dbSQL.Append(column.ToString());
                    first = false;
                }

                dbSQL.Append(") VALUES (");

                // Numeric fields are written unquoted, exactly as formatted. TargetDate is treated
                // as a number too.
                dbSQL.AppendFormat("  {0}", work.CompanyCode);
                dbSQL.AppendFormat(", {0}", work.TargetDate);   
                dbSQL.AppendFormat(", {0}", work.SeqNo);
                dbSQL.AppendFormat(", {0}", work.LineCount);
                dbSQL.AppendFormat(", {0}", work.LabourKind);
                dbSQL.AppendFormat(", {0}", work.ConstructionCode);
                dbSQL.AppendFormat(", {0}", work.ConstructionRowCnt);
                dbSQL.AppendFormat(", {0}", work.ConstructionColCnt);
                dbSQL.AppendFormat(", {0}", work.LinkDataType);
                // Text fields are escaped and then single-quoted. Only FieldName and Note are
                // handled this way.
                dbSQL.AppendFormat(", '{0}'", EscapeText(work.FieldName));
                dbSQL.AppendFormat(", {0}", work.BillPrice);
                dbSQL.AppendFormat(", {0}", work.HighwPrice);
                dbSQL.AppendFormat(", {0}", work.HardwPrice);
                dbSQL.AppendFormat(", {0}", work.IndsWasteTax);
                dbSQL.AppendFormat(", {0}", work.OverFlg);
                dbSQL.AppendFormat(", '{0}'", EscapeText(work.Note));
                dbSQL.AppendFormat(", {0}", work.DeleteFlg);
                // EntryDate and UpdateDate are both set to the server's NOW(), so any values held
                // in work for those fields are ignored.
                dbSQL.Append(", NOW()");
                dbSQL.Append(", NOW()");

                dbSQL.Append(")");

                // A false from ExecuteNonQuery is passed through unchanged.
                if (!ExecuteNonQuery(dbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", 
                    CommonMotions.GetMethodName(2), 
                    ex.Message, 
                    dbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// ＩＮＳＥＲＴ処理
        /// </summary>
        /// <param name="data">挿入情報</param>
        /// <param name="bConnect">雑多シチュエーションで連続している場合DBコネクトしない</param>
        /// <returns>
        /// 成功True : 失敗False
        /// </returns>
        public bool InsertAction(List<BillingDataDetail> data, bool bConnect = true)
        {
            // Writes all entries of the list in one multi-row INSERT statement, so they are sent
            // in a single ExecuteNonQuery call.
            StringBuilder dbSQL = new StringBuilder();

            try
            {
                dbSQL.Clear();
                dbSQL.Append("INSERT INTO BillingDataDetail");

                dbSQL.Append("(");
                bool first = true;
                foreach (NameColumn column in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!first)
                    {
                        dbSQL.Append(", ");
                    }
                    dbSQL.Append(column.ToString());
                    first = false;
                }

                // The list should hold at least one entry: with none, no row tuple follows VALUES.
                dbSQL.Append(") VALUES");

                first = true;
                // Each entry becomes one parenthesised tuple. The first is opened with " (", and
                // later ones with ", (" to separate them. For example, two entries give "VALUES
                // (…), (…)".
                foreach (BillingDataDetail work in data)
                {
                    if (first)
                    {
                        dbSQL.Append(" (");
                    }
                    else
                    {
                        dbSQL.Append(", (");
                    }

                    // Value order matches the single-row InsertAction and the NameColumn order,
                    // and must be kept in step with both.
                    dbSQL.AppendFormat("  {0}", work.CompanyCode);
                    dbSQL.AppendFormat(", {0}", work.TargetDate);
                    dbSQL.AppendFormat(", {0}", work.SeqNo);
                    dbSQL.AppendFormat(", {0}", work.LineCount);
                    dbSQL.AppendFormat(", {0}", work.LabourKind);
                    dbSQL.AppendFormat(", {0}", work.ConstructionCode);
                    dbSQL.AppendFormat(", {0}", work.ConstructionRowCnt);
                    dbSQL.AppendFormat(", {0}", work.ConstructionColCnt);
                    dbSQL.AppendFormat(", {0}", work.LinkDataType);
                    dbSQL.AppendFormat(", '{0}'", EscapeText(work.FieldName));
                    dbSQL.AppendFormat(", {0}", work.BillPrice);
                    dbSQL.AppendFormat(", {0}", work.HighwPrice);
                    dbSQL.AppendFormat(", {0}", work.HardwPrice);
                    dbSQL.AppendFormat(", {0}", work.IndsWasteTax);
                    dbSQL.AppendFormat(", {0}", work.OverFlg);
                    dbSQL.AppendFormat(", '{0}'", EscapeText(work.Note));
                    dbSQL.AppendFormat(", {0}", work.DeleteFlg);
                    // Each tuple gets NOW() for EntryDate and UpdateDate.
                    dbSQL.Append(", NOW()");
                    dbSQL.Append(", NOW()");

                    dbSQL.Append(")");
                    first = false;
                }
                if (!ExecuteNonQuery(dbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", 
                    CommonMotions.GetMethodName(2), 
                    ex.Message, 
                    dbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// ＵＰＤＡＴＥ処理
        /// </summary>
        /// <param name="AddSQLString">更新条件</param>
        /// <param name="data">更新情報</param>
        /// <param name="bConnect">雑多シチュエーションで連続している場合DBコネクトしない</param>
        /// <returns>
        /// 成功True : 失敗False
        /// </returns>
        public bool UpdateAction(string AddSQLString, BillingDataDetail data, bool bConnect = true)
        {
            // Overwrites every column except EntryDate in the rows chosen by AddSQLString.
            StringBuilder dbSQL = new StringBuilder();

            try
            {
                dbSQL.Append("UPDATE BillingDataDetail");

                dbSQL.Append(" SET");

                // Key columns are rewritten as well, so data must carry the full row, keys
                // included, or matching rows take its key values.
                dbSQL.AppendFormat(" CompanyCode = {0}", data.CompanyCode);
                dbSQL.AppendFormat(", TargetDate = {0}", data.TargetDate);
                dbSQL.AppendFormat(", SeqNo = {0}", data.SeqNo);
                dbSQL.AppendFormat(", LineCount = {0}", data.LineCount);
                dbSQL.AppendFormat(", LabourKind = {0}", data.LabourKind);
                dbSQL.AppendFormat(", ConstructionCode = {0}", data.ConstructionCode);
                dbSQL.AppendFormat(", ConstructionRowCnt = {0}", data.ConstructionRowCnt);
                dbSQL.AppendFormat(", ConstructionColCnt = {0}", data.ConstructionColCnt);
                dbSQL.AppendFormat(", LinkDataType = {0}", data.LinkDataType);
                dbSQL.AppendFormat(", FieldName = '{0}'", EscapeText(data.FieldName));
                dbSQL.AppendFormat(", BillPrice = {0}", data.BillPrice);
                dbSQL.AppendFormat(", HighwPrice = {0}", data.HighwPrice);
                dbSQL.AppendFormat(", HardwPrice = {0}", data.HardwPrice);
                dbSQL.AppendFormat(", IndsWasteTax = {0}", data.IndsWasteTax);
                dbSQL.AppendFormat(", OverFlg = {0}", data.OverFlg);
                dbSQL.AppendFormat(", Note = '{0}'", EscapeText(data.Note));
                dbSQL.AppendFormat(", DeleteFlg = {0}", data.DeleteFlg);

                // UpdateDate always becomes the server time, whatever data.UpdateDate holds.
                dbSQL.Append(", UpdateDate = NOW()");

                // This is the WHERE clause and must start with a space, for example
                // CreatePrimarykeyString(company, date, seq, line). With an empty string, every
                // row of the table is updated.
                dbSQL.Append(AddSQLString);

                if (!ExecuteNonQuery(dbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", 
                    CommonMotions.GetMethodName(2), 
                    ex.Message, 
                    dbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// ＵＰＤＡＴＥ処理・・・指定フィールド更新
        /// </summary>
        /// <returns>
        /// 成功True : 失敗False
        /// </returns>
        public bool UpdateFeild(int CompanyCode, int TargetDate, int SeqNo, int LineCount, int FeildNo, object value, bool bConnect = true)
        {
            // Sets one column plus UpdateDate on the row identified by the four key parts.
            StringBuilder dbSQL = new StringBuilder();

            try
            {
                dbSQL.Append("UPDATE BillingDataDetail");

                dbSQL.Append(" SET");

                // FeildNo is the NameColumn ordinal. The (int) and (long) casts unbox, so value
                // must be a boxed value of exactly that type. A boxed int passed for BillPrice
                // throws InvalidCastException, and the catch returns false. ConstructionCode goes
                // through Convert.ToInt64, so it accepts any convertible number.
                switch (FeildNo)
                {
                    case 0:
                        dbSQL.AppendFormat(" CompanyCode = {0}", (int)value);
                        break;
                    case 1:
                        dbSQL.AppendFormat(" TargetDate = {0}", (int)value);
                        break;
                    case 2:
                        dbSQL.AppendFormat(" SeqNo = {0}", (int)value);
                        break;
                    case 3:
                        dbSQL.AppendFormat(" LineCount = {0}", (int)value);
                        break;
                    case 4:
                        dbSQL.AppendFormat(" LabourKind = {0}", (int)value);
                        break;
                    case 5:
                        dbSQL.AppendFormat(" ConstructionCode = {0}", Convert.ToInt64(value));
                        break;
                    case 6:
                        dbSQL.AppendFormat(" ConstructionRowCnt = {0}", (int)value);
                        break;
                    case 7:
                        dbSQL.AppendFormat(" ConstructionColCnt = {0}", (int)value);
                        break;
                    case 8:
                        dbSQL.AppendFormat(" LinkDataType = {0}", (int)value);
                        break;
                    case 9:
                        // A null value throws on ToString and ends in the catch with false. Other
                        // values are escaped and quoted like the insert text columns.
                        dbSQL.AppendFormat(" FieldName = '{0}'", EscapeText(value.ToString()));
                        break;
                    case 10:
                        dbSQL.AppendFormat(" BillPrice = {0}", (long)value);
                        break;
                    case 11:
                        dbSQL.AppendFormat(" HighwPrice = {0}", (long)value);
                        break;
                    case 12:
                        dbSQL.AppendFormat(" HardwPrice = {0}", (long)value);
                        break;
                    case 13:
                        dbSQL.AppendFormat(" IndsWasteTax = {0}", (long)value);
                        break;
                    case 14:
                        dbSQL.AppendFormat(" OverFlg = {0}", (int)value);
                        break;
                    case 15:
                        dbSQL.AppendFormat(" Note = '{0}'", EscapeText(value.ToString()));
                        break;
                    case 16:
                        dbSQL.AppendFormat(" DeleteFlg = {0}", (int)value);
                        break;
                }
                // UpdateDate is refreshed on every field update, even when the field written is
                // DeleteFlg.
                dbSQL.Append(", UpdateDate = NOW()");
                // LabourKind is not passed, so it takes the default -1 and adds no condition.
                // Every LabourKind row under the same company, date, SeqNo and LineCount is
                // updated. A negative SeqNo or LineCount also drops that condition.
                dbSQL.Append(CreatePrimarykeyString(CompanyCode, TargetDate, SeqNo, LineCount));

                if (!ExecuteNonQuery(dbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2),
                    ex.Message,
                    dbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// ＤＥＬＥＴＥ処理
        /// </summary>
        /// <param name="AddSQLString">追加クエリー</param>
        /// <param name="bConnect">雑多シチュエーションで連続している場合DBコネクトしない</param>
        /// <returns>
        /// 成功True : 失敗False
        /// </returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder dbSQL = new StringBuilder();

            try
            {
                // AddSQLString follows the table name directly and must start with a space. An
                // empty string deletes every row of the table.
                dbSQL.AppendFormat("{0}{1}",
                    "DELETE FROM BillingDataDetail",
                    AddSQLString);

                if (!ExecuteNonQuery(dbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", 
                    CommonMotions.GetMethodName(2), 
                    ex.Message, 
                    dbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// OBJECT配列→構造体
        /// </summary>
        /// <param name="objwrk">DataReader内のデータ</param>
        /// <param name="wrk">構造体</param>
        public void Reader2Struct(object[] objwrk, ref BillingDataDetail wrk)
        {
            // Maps a row positionally: index i is NameColumn ordinal i. The array must come from
            // CreateSelectSQL's column list, or the fields shift.
            try
            {
                // Each value goes through ToString and then Parse. A null database value gives
                // empty text, which Parse rejects.
                wrk.CompanyCode       = int.Parse(objwrk[0].ToString());
                wrk.TargetDate        = int.Parse(objwrk[1].ToString());
                wrk.SeqNo             = int.Parse(objwrk[2].ToString());
                wrk.LineCount         = int.Parse(objwrk[3].ToString());
                wrk.LabourKind        = int.Parse(objwrk[4].ToString());
                // ConstructionCode is parsed as long, and UpdateFeild converts the value it
                // writes to long.
                wrk.ConstructionCode  = long.Parse(objwrk[5].ToString());
                wrk.ConstructionRowCnt= int.Parse(objwrk[6].ToString());
                wrk.ConstructionColCnt= int.Parse(objwrk[7].ToString());
                wrk.LinkDataType      = int.Parse(objwrk[8].ToString());
                // FieldName and Note are taken as text without parsing.
                wrk.FieldName         = objwrk[9].ToString();
                wrk.BillPrice         = long.Parse(objwrk[10].ToString());
                wrk.HighwPrice        = long.Parse(objwrk[11].ToString());
                wrk.HardwPrice        = long.Parse(objwrk[12].ToString());
                wrk.IndsWasteTax      = long.Parse(objwrk[13].ToString());
                wrk.OverFlg           = int.Parse(objwrk[14].ToString());
                wrk.Note              = objwrk[15].ToString();
                wrk.DeleteFlg         = int.Parse(objwrk[16].ToString());
                // Parses the text produced by DATE_FORMAT in CreateSelectSQL, using the current
                // culture's rules.
                wrk.EntryDate         = DateTime.Parse(objwrk[17].ToString());
                wrk.UpdateDate        = DateTime.Parse(objwrk[18].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException MySqlE)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), MySqlE.Message);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown. Fields assigned before the failing index
                // keep their new values, and later ones are untouched.
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// プライマリーキー項目の入力文字列を生成
        /// </summary>
        /// <param name="CompanyCode">会社コード</param>
        /// <param name="TargetDate">対象日付</param>
        /// <param name="SeqNo">連番</param>
        /// <param name="LineCount">行No</param>
        /// <param name="LabourKind">人区分</param>
        /// <returns>
        /// 条件文字列
        /// </returns>
        public string CreatePrimarykeyString(int CompanyCode,
                                             int    TargetDate,
                                             int    SeqNo  = -1,
                                             int    LineCount = -1,
                                             int    LabourKind = -1)
        {
            // Builds a WHERE clause that starts with a space, so it can be appended directly to a
            // statement.
            StringBuilder dbSQL = new StringBuilder();

            try
            {
                // Company and date are always included. For example, (1, 5, 3) gives " Where
                // CompanyCode = 1 And TargetDate = 5 And SeqNo = 3".
                dbSQL.AppendFormat(" Where CompanyCode = {0}", CompanyCode);
                dbSQL.AppendFormat(" And TargetDate = {0}", TargetDate);
                // Zero counts as a real value, since the test is >= 0. Only negative values,
                // including the -1 defaults, leave a column out and widen the match.
                if(SeqNo >= 0)
                {
                    dbSQL.AppendFormat(" And SeqNo = {0}", SeqNo);
                }
                if (LineCount >= 0)
                {
                    dbSQL.AppendFormat(" And LineCount = {0}", LineCount);
                }
                if (LabourKind >= 0)
                {
                    dbSQL.AppendFormat(" And LabourKind = {0}", LabourKind);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", 
                    CommonMotions.GetMethodName(2), 
                    ex.Message, 
                    dbSQL.ToString());
            }
            // The string is returned even after an exception, holding whatever conditions were
            // built before it.
            return dbSQL.ToString();
        }

        /// <summary>
        /// 行ロック
        /// </summary>
        /// <param name="CompanyCode">会社コード</param>
        /// <param name="TargetDate">対象日付</param>
        /// <param name="SeqNo">連番</param>
        /// <param name="LineCount">行No</param>
        /// <param name="LabourKind">人区分</param>
        /// <param name="bConnect">雑多シチュエーションで連続している場合DBコネクトしない</param>
        /// <returns>
        /// 成功True : 失敗False
        /// </returns>
        public bool RowLock(int CompanyCode, int TargetDate, int SeqNo, int LineCount, int LabourKind, bool bConnect = true)
        {
            // Selects the matching rows FOR UPDATE, which makes MySQL hold row locks until the
            // surrounding transaction ends. The lock is only useful when this runs inside a
            // transaction on the same connection as the later write.
            StringBuilder dbSQL = new StringBuilder();
            ArrayList objworkArray = new ArrayList();

            try
            {
                dbSQL.Append("Select * From BillingDataDetail");
                // All five key parts are passed, so a negative one leaves its condition out and
                // locks a wider range of rows.
                dbSQL.Append(CreatePrimarykeyString(CompanyCode, TargetDate, SeqNo, LineCount, LabourKind));
                dbSQL.Append(" For Update;");

                if (!ExecuteReader(dbSQL.ToString(), ref objworkArray, bConnect))
                {
                    return false;
                }

                // The rows read are discarded. True means the statement ran, even when no row
                // matched.
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", 
                    CommonMotions.GetMethodName(2), 
                    ex.Message, 
                    dbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 最大連番を取得
        /// </summary>
        /// <param name="AddSQLString">追加クエリー</param>
        /// <returns>最大の連番・・・取得失敗時は０を返却</returns>
        /// <param name="bConnect">雑多シチュエーションで連続している場合DBコネクトしない</param>
        public int SelectMaxSeqNo(string AddSQLString, bool bConnect = true)
        {
            // Returns the highest SeqNo matching AddSQLString, or 0 when nothing matches or the
            // query fails.
            StringBuilder dbSQL = new StringBuilder();
            ArrayList objworkArray = new ArrayList();
            int ret = 0;

            try
            {
                // IFNULL turns the NULL that MAX gives over zero rows into 0, so an empty match
                // yields 0. AddSQLString follows a space here, so it may start with or without
                // one.
                dbSQL.AppendFormat("SELECT IFNULL(MAX(SeqNo), 0) FROM BillingDataDetail {0}", 
                    AddSQLString);

                if (!ExecuteReader(dbSQL.ToString(), ref objworkArray, bConnect))
                {
                    return ret;
                }

                // The aggregate gives one row; if there were more, the loop would keep the last
                // one's value.
                foreach (object[] objwrk in objworkArray)
                {
                    if (objwrk[0].ToString().Equals("null"))
                    {
                        ret = 0;
                    }
                    else
                    {
                        ret = CommonMotions.cnvInt(objwrk[0]);
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", 
                    CommonMotions.GetMethodName(2), 
                    ex.Message,
                    dbSQL.ToString());
            }

            // Zero is returned both for no rows and for failure, so a caller cannot tell the two
            // apart from the result.
            return ret;
        }

        /// <summary>
        /// 最大行数を取得
        /// </summary>
        /// <param name="AddSQLString">追加クエリー</param>
        /// <returns>最大の行数・・・取得失敗時は０を返却</returns>
        /// <param name="bConnect">雑多シチュエーションで連続している場合DBコネクトしない</param>
        public int SelectMaxLinecount(string AddSQLString, bool bConnect = true)
        {
            // Same pattern as SelectMaxSeqNo, but over LineCount. It returns 0 for no match or
            // failure.
            StringBuilder dbSQL = new StringBuilder();
            ArrayList objworkArray = new ArrayList();
            int ret = 0;

            try
            {
                // MySQL column names are not case sensitive, so LINECOUNT reads the LineCount
                // column. With AddSQLString set to CreatePrimarykeyString(1, 5, 3), it gives the
                // highest line number within company 1, date 5, SeqNo 3.
                dbSQL.AppendFormat("SELECT IFNULL(MAX(LINECOUNT), 0) FROM BillingDataDetail {0}",
                    AddSQLString);

                if (!ExecuteReader(dbSQL.ToString(), ref objworkArray, bConnect))
                {
                    return ret;
                }

                foreach (object[] objwrk in objworkArray)
                {
                    if (objwrk[0].ToString().Equals("null"))
                    {
                        ret = 0;
                    }
                    else
                    {
                        // The value is converted by CommonMotions.cnvInt, not int.Parse as in
                        // Reader2Struct.
                        ret = CommonMotions.cnvInt(objwrk[0]);
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", 
                    CommonMotions.GetMethodName(2), 
                    ex.Message,
                    dbSQL.ToString());
            }

            // Returns 0 unless a row was read successfully, matching the documented failure value.
            return ret;
        }
    }
}
