/*
 * Reads and writes rows of the PersonDepartmentMaster table, which links a person code to a
 * department code with an affiliation flag and entry and update timestamps. Each statement is
 * built as text in a StringBuilder and run through the inherited ExecuteReader or ExecuteNonQuery,
 * with bConnect passed through unchanged. The NameColumn enum is the shared column map. Its order
 * sets the SELECT column order, the INSERT column list, the row index Reader2Struct reads and the
 * field numbers UpdateFeild accepts. Callers pass WHERE and ORDER BY text that is appended
 * verbatim, or build it with CreatePrimarykeyString. Failures are logged and reported as false.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

using MySql.Data.MySqlClient;

using ProcessManagement.Common;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;
using ProcessManagement.DataModel;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    ///     所属情報データアクセスを行うクラスです。
    /// </summary>
    public class IOMPersonDepartment : MySql.MySqlProcess
    {
        /// <summary>
        /// The logger is named after the declaring type, so each error line below is tagged with
        /// this class. Each catch logs the method name, the message and the SQL built so far.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public IOMPersonDepartment() : base(Core.DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        ///     テーブルカラム名
        /// </summary>
        public enum NameColumn
        {
            /// <summary>
            /// Member order matters. Each member's integer value is its column index in rows
            /// fetched through CreateSelectSQL, and it is also the FeildNo that UpdateFeild
            /// matches: PersonCode 0, DepartmentCode 1, AffiliationFlg 2. Enum.GetValues walks the
            /// members in this order to name the INSERT columns. Reordering or adding a member
            /// shifts all of these at once, so CreateSelectSQL and the hand-written VALUES lists
            /// must change with it.
            /// </summary>
            PersonCode,         // 所員コード
            DepartmentCode,     // 工程コード
            AffiliationFlg,     // 所属フラグ
            EntryDate,          // 登録日時
            UpdateDate          // 更新日時
        }

        /// <summary>
        ///     SELECT文字列を生成
        /// </summary>
        /// <returns>
        ///     SELECT文字列
        /// </returns>
        private string CreateSelectSQL()
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT");
            strSQL.Append("  PersonCode");
            strSQL.Append(", DepartmentCode");
            strSQL.Append(", AffiliationFlg");
            // The dates come back as year/month/day hour:minute:second text so that Reader2Struct
            // can pass them to DateTime.Parse. These two columns must stay in slots 3 and 4 to
            // match NameColumn.EntryDate and UpdateDate.
            strSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            strSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");

            // No space or WHERE follows the table name, so caller text is glued on directly and
            // must begin with a space, e.g. " Where PersonCode = 5 ORDER BY DepartmentCode".
            strSQL.Append(" FROM PersonDepartmentMaster");

            return strSQL.ToString();
        }

        /// <summary>
        ///     データ取得
        /// </summary>
        /// <param name="AddSQLString">
        ///     WHERE句 + ORDER BY句
        /// </param>
        /// <param name="data">
        ///     取得したデータ
        /// </param>
        /// <param name="bConnect">
        ///     開閉フラグ
        /// </param>
        /// <returns>
        ///     true(成功)/false(失敗)
        /// </returns>
        public bool SelectAction(string AddSQLString, ref List<PersonDepartmentMaster> data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            ArrayList reader = new ArrayList();

            try
            {
                strSQL.Append(CreateSelectSQL());
                // An empty AddSQLString selects every row of the table.
                strSQL.Append(AddSQLString);

                if (!this.ExecuteReader(strSQL.ToString(), ref reader, bConnect))
                {
                    return false;
                }

                // Each fetched row is an object[] whose slots follow NameColumn order. A fresh
                // model is filled for each row and appended, so results are added after any
                // entries data already holds. An empty result still returns true with nothing
                // added.
                foreach (object[] objwrk in reader)
                {
                    PersonDepartmentMaster work = new PersonDepartmentMaster();
                    // Reader2Struct swallows its own parse errors, so a row with an unparsable
                    // value is still added, with only the fields set before the failure.
                    Reader2Struct(objwrk, ref work);
                    data.Add(work);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        ///     データ取得
        /// </summary>
        /// <param name="AddSQLString">
        ///     WHERE句
        /// </param>
        /// <param name="data">
        ///     取得したデータ
        /// </param>
        /// <param name="bConnect">
        ///     開閉フラグ
        /// </param>
        /// <returns>
        ///     true(成功)/false(失敗)
        /// </returns>
        public bool SelectAction(string AddSQLString, ref PersonDepartmentMaster data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            ArrayList reader = new ArrayList();

            try
            {
                strSQL.Append(CreateSelectSQL());
                strSQL.Append(AddSQLString);

                if (!this.ExecuteReader(strSQL.ToString(), ref reader, bConnect))
                {
                    return false;
                }

                // 該当データなし
                if (reader.Count == 0)
                {
                    // Unlike the list overload, an empty result counts as failure here. A false
                    // return therefore means either a read error or no match, and data is left
                    // unchanged in both cases.
                    return false;
                }

                // Only the first row is mapped and any further matches are ignored. Include an
                // ORDER BY in AddSQLString when it matters which row is taken.
                object[] objwrk = (object[])reader[0];
                Reader2Struct(objwrk, ref data);

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        ///     登録
        /// </summary>
        /// <param name="data">
        ///     所属情報
        /// </param>
        /// <returns>
        ///     true(登録成功)/false(登録失敗)
        /// </returns>
        public bool InsertAction(PersonDepartmentMaster data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // INSERT文
                strSQL.Append("INSERT INTO PersonDepartmentMaster");
                strSQL.Append(" (");

                bool bFirst = true;
                // The column list comes from NameColumn, so the five values appended below must
                // follow the enum's order.
                foreach (NameColumn col in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFirst) { strSQL.Append(", "); }
                    strSQL.Append(col.ToString());
                    bFirst = false;
                }

                strSQL.Append(") VALUES (");

                // INSERT文のVALUE値
                strSQL.AppendFormat("  {0}", data.PersonCode);                  // 所員コード
                strSQL.AppendFormat(", {0}", data.DepartmentCode);              // 工程コード
                strSQL.AppendFormat(", {0}", data.AffiliationFlg.ToString());   // 所属フラグ
                // Codes and the flag are written unquoted, and dates are wrapped in STR_TO_DATE.
                // The text AppendFormat produces for each DateTime must fit the '%Y/%m/%d
                // %H:%i:%s' pattern for MySQL to read the intended time.
                strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);    // 登録日
                strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);   // 更新日

                strSQL.Append(")");

                if (!this.ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return false;
            }

            // メインスレッド処理ここまで
        }

        /// <summary>
        ///     登録
        /// </summary>
        /// <param name="data">
        ///     所属情報リスト
        /// </param>
        /// <returns>
        ///     true(登録成功)/false(登録失敗)
        /// </returns>
        public bool InsertAction(List<PersonDepartmentMaster> data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // INSERT文
                strSQL.Append("INSERT INTO PersonDepartmentMaster");
                strSQL.Append(" (");

                bool bFirst = true;
                foreach (NameColumn col in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFirst) { strSQL.Append(", "); }
                    strSQL.Append(col.ToString());
                    bFirst = false;
                }

                // The opening parenthesis is not written here. Each row adds its own tuple below,
                // so the whole list goes out as one multi-row INSERT.
                strSQL.Append(") VALUES");

                // INSERT文 VALUES値
                bool bFirstRow = true;
                // bFirstRow picks the separator. The first tuple starts with " (" and each later
                // one with ", (", giving VALUES (…), (…) in list order. With an empty list,
                // nothing follows VALUES.
                foreach (PersonDepartmentMaster row in data)
                {
                    if (bFirstRow)
                    {
                        strSQL.Append(" (");
                    }
                    else
                    {
                        strSQL.Append(", (");
                    }

                    strSQL.AppendFormat("  {0}", row.PersonCode);                   // 所員コード
                    strSQL.AppendFormat(", {0}", row.DepartmentCode);               // 工程コード
                    strSQL.AppendFormat(", {0}", row.AffiliationFlg.ToString());    // 所属フラグ
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", row.EntryDate);     // 登録日
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", row.UpdateDate);    // 更新日

                    strSQL.Append(")");

                    bFirstRow = false;
                }

                // All rows travel in one statement through a single call, so one false result
                // covers the whole list.
                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return false;
            }

            // メインスレッド処理ここまで
        }

        /// <summary>
        ///     所属情報を更新する
        /// </summary>
        /// <param name="AddSQLString">
        ///     WHERE文
        /// </param>
        /// <param name="data">
        ///     所属情報
        /// </param>
        /// <returns>
        ///     true(更新成功)/false(更新失敗)
        /// </returns>
        public bool UpdateAction(string AddSQLString, PersonDepartmentMaster data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                strSQL.Append("UPDATE PersonDepartmentMaster");
                strSQL.Append(" SET");
                // The key columns are rewritten from data as well. The WHERE text chooses the rows
                // to change, and data supplies their new codes and flag.
                strSQL.AppendFormat("  PersonCode = {0}", data.PersonCode.ToString());          // 所員コード
                strSQL.AppendFormat(", DepartmentCode = {0}", data.DepartmentCode.ToString());  // 工程コード
                strSQL.AppendFormat(", AffiliationFlg = {0}", data.AffiliationFlg);             // 所属フラグ
                // UpdateDate comes from the server clock through NOW(), and data.UpdateDate is not
                // used. EntryDate is absent from the SET list and keeps its stored value.
                strSQL.Append(", UpdateDate = NOW()");                                          // 更新日
                
                // This text is appended verbatim after the SET list, so it must start with a
                // space. An empty string updates every row in the table.
                strSQL.Append(AddSQLString);

                if (!this.ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return false;
            }

            // メインスレッド処理ここまで
        }

        /// <summary>
        ///     所属情報のフィールドを更新する
        /// </summary>
        /// <param name="PersonCode">
        ///     所員コード
        /// </param>
        /// <param name="FeildNo">
        ///     フィールド番号
        /// </param>
        /// <param name="value">
        ///     セットする値
        /// </param>
        /// <param name="DepartmentCode">
        ///     工程コード
        /// </param>
        /// <returns>
        ///     更新成功(true)/失敗(false)
        /// </returns>
        public bool UpdateFeild(int PersonCode, int FeildNo, object value, int DepartmentCode = 0, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                strSQL.Append("UPDATE PersonDepartmentMaster");
                strSQL.Append(" SET");

                // FeildNo is compared with the NameColumn integer values. value must be a boxed
                // int; any other type makes the cast throw, and the catch turns that into false.
                switch (FeildNo)
                {
                    case (int)NameColumn.PersonCode:
                        strSQL.AppendFormat(" PersonCode = {0}", ((int)value).ToString());
                        break;

                    case (int)NameColumn.DepartmentCode:
                        strSQL.AppendFormat(" DepartmentCode = {0}", ((int)value).ToString());
                        break;

                    case (int)NameColumn.AffiliationFlg:
                        strSQL.AppendFormat(" AffiliationFlg = {0}", ((int)value).ToString());
                        break;

                    default:
                        break;
                }

                strSQL.Append(", UpdateDate = NOW()");

                // PersonCode and DepartmentCode select the rows to change; value holds the new
                // content. A DepartmentCode of 0 matches by person only. For example, (12, 1, 3)
                // sets DepartmentCode = 3 on every row with PersonCode 12.
                strSQL.Append(CreatePrimarykeyString(PersonCode, DepartmentCode));

                if (!this.ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return false;
            }

            // メインスレッド処理ここまで
        }

        /// <summary>
        ///     所属情報を削除する
        /// </summary>
        /// <param name="AddSQLString">
        ///     WHERE文字列
        /// </param>
        /// <returns>
        ///     true(削除成功)/false(削除失敗)
        /// </returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // AddSQLString follows the table name directly and must start with a space. An
                // empty string deletes every row.
                strSQL.AppendFormat("{0}{1}", "DELETE FROM PersonDepartmentMaster", AddSQLString);

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        ///     ReaderデータをStructへ置き換える
        /// </summary>
        /// <param name="objwrk">
        ///     Readerのレコードオブジェクト
        /// </param>
        /// <param name="wrk">
        ///     置換え先のStruct
        /// </param>
        public void Reader2Struct(object[] objwrk, ref PersonDepartmentMaster wrk)
        {
            try
            {
                // Each slot is read by its NameColumn index and converted through ToString, then
                // int.Parse or DateTime.Parse. A DBNull slot becomes empty text and fails to
                // parse.
                wrk.PersonCode = int.Parse(objwrk[(int)NameColumn.PersonCode].ToString());
                wrk.DepartmentCode = int.Parse(objwrk[(int)NameColumn.DepartmentCode].ToString());
                wrk.AffiliationFlg = int.Parse(objwrk[(int)NameColumn.AffiliationFlg].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());
            }
            catch (MySqlException ex)
            {
                // Errors are logged and not rethrown, so callers see no failure. Fields assigned
                // before the failing one keep their new values, and the rest keep what wrk held.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        ///     構造体の初期化
        /// </summary>
        /// <param name="wrk">
        ///     初期化対象
        /// </param>
        public void ClearStruct(ref PersonDepartmentMaster wrk)
        {
            // Codes and the flag are reset to 0 and both dates to DateTime.MinValue. Because wrk
            // is taken by ref, the reset reaches the caller's variable.
            wrk.PersonCode = 0;
            wrk.DepartmentCode = 0;
            wrk.AffiliationFlg = 0;
            wrk.EntryDate = DateTime.MinValue;
            wrk.UpdateDate = DateTime.MinValue;
        }

        /// <summary>
        ///     プライマリキー文字列を作成する
        /// </summary>
        /// <param name="PersonCode">
        ///     所員コード
        /// </param>
        /// <param name="DepartmentCode">
        ///     工程コード
        /// </param>
        /// <returns>
        ///     WHERE文字列
        /// </returns>
        public string CreatePrimarykeyString(int PersonCode, int DepartmentCode = 0)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // The returned fragment starts with a space, ready to append after a table name or
                // SET list. For example, (12, 3) gives " Where PersonCode = 12 And DepartmentCode
                // = 3", while (12) or (12, 0) gives " Where PersonCode = 12". A department code of
                // 0 therefore cannot be targeted on its own.
                strSQL.AppendFormat(" Where PersonCode = {0}", PersonCode);
                if (DepartmentCode != 0)
                {
                    strSQL.AppendFormat(" And DepartmentCode = {0}", DepartmentCode);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
            }

            return strSQL.ToString();
        }
    }
}
