/*
 * Reads and writes two MySQL tables, ConstructionSpecMaster and ConstructionSpecUnitPrice, through
 * two classes that inherit MySqlProcess and run the SQL text they build with its ExecuteReader and
 * ExecuteNonQuery. Each select joins a fixed column list from CreateSelectSQL to a tail the caller
 * supplies, and Reader2Struct copies the returned rows into data-model objects by column position.
 * Insert column lists come from the TableColumn enum names in declaration order, so the enum, the
 * VALUES order and the select order must stay aligned. Per-field updates and the logical delete
 * build their WHERE text with CreatePrimarykeyString. Failures are logged with log4net and
 * reported as false or 0 rather than thrown.
 */
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using log4net;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using ProcessManagement.Common;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 配管材工事仕様マスタDB操作のクラス
    /// </summary>
    public class IOMConstructionSpec : MySqlProcess
    {
        #region "メンバー変数"

        /// <summary>
        /// 共通ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        /// <summary>
        /// テーブルの列名
        /// </summary>
        public enum TableColumn
        {
            //[00]項目コード　[01]仕様コード　[02]表示順　[03]項目名　[04]仕様名　[05]単位名　[06]単価　[07]削除フラグ　[08]作成日　[09]更新日
            ItemCode = 0,
            /// <summary>
            /// SpecCode is 1, and each later member counts up by one, so DeleteFlg is 7 and
            /// UpdateDate is 9. These ordinals are the FeildNo values UpdateFeild switches on, and
            /// they match the array positions Reader2Struct reads.
            /// </summary>
            SpecCode,
            DisplayOrder,
            ItemName,
            SpecName,
            UnitName,
            UnitPrice,
            /// <summary>
            /// LogicalDeleteAction passes this member, cast to int (7), as the FeildNo for its flag
            /// update.
            /// </summary>
            DeleteFlg,
            EntryDate,
            UpdateDate
        }

        #region "コンストラクタ"

        /// <summary>
        /// 配管材工事仕様マスタDB操作クラス
        /// </summary>
        public IOMConstructionSpec() : base(DBCommon.Instance.DBConnectString)
        { }

        #endregion

        #region "SQL作成"

        /// <summary>
        /// SELECT SQLの作成
        /// </summary>
        private string CreateSelectSQL()
        {
            // The column order built here is the contract Reader2Struct depends on: index 0 is
            // ItemCode and index 9 is the formatted UpdateDate. Adding or reordering a column
            // means changing both methods together.
            StringBuilder sbSQL = new StringBuilder();

            sbSQL.Append("SELECT");
            sbSQL.Append("  ItemCode");
            sbSQL.Append(", SpecCode");
            sbSQL.Append(", DisplayOrder");
            sbSQL.Append(", ItemName");
            sbSQL.Append(", SpecName");
            sbSQL.Append(", UnitName");
            sbSQL.Append(", UnitPrice");
            sbSQL.Append(", DeleteFlg");
            // DATE_FORMAT returns the dates as text in year/month/day hour:minute:second form,
            // which Reader2Struct later turns back into DateTime with DateTime.Parse.
            sbSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sbSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // No trailing space follows the table name, so any AddSQLString appended by the
            // callers must begin with a space, as the text from CreatePrimarykeyString does.
            // Nothing here filters on DeleteFlg, so logically deleted rows are returned unless the
            // caller's tail excludes them.
            sbSQL.Append(" FROM ConstructionSpecMaster");

            return sbSQL.ToString();
        }

        #endregion

        #region メソッド

        #region SQL関連

        #region SelectAction
        /// <summary>
        /// Selectアクション
        /// </summary>
        /// <param name="AddSQLString">追加SQL文字列</param>
        /// <param name="data">抽出データ</param>
        /// <param name="bConnect">呼び出し元からのDB接続状態。省略した場合、True</param>
        /// <returns>bool</returns>
        public bool SelectAction(string AddSQLString, ref List<ConstructionSpecMaster> data, bool bConnect = true)
        {
            // Rows are appended to the caller's list, and the list is not cleared first. Entries
            // already in it stay ahead of the new ones, so calling twice with the same list
            // duplicates records.
            StringBuilder sbSql = new StringBuilder();

            //SQL文作成
            ArrayList lstResults = new ArrayList();

            try
            {
                // The tail is pasted on verbatim. For example, " Where ItemCode = 3" produces
                // "SELECT ... FROM ConstructionSpecMaster Where ItemCode = 3".
                sbSql.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

                // A false result from the inherited reader is passed straight back, and data keeps
                // whatever it held before.
                if (!this.ExecuteReader(sbSql.ToString(), ref lstResults, bConnect)) { return false; }

                // Each entry of lstResults is treated as one row's object[]. With zero rows the
                // loop does nothing and the method still returns true, unlike the single-record
                // overload.
                foreach (object[] obj in lstResults)
                {
                    ConstructionSpecMaster wrk = new ConstructionSpecMaster();

                    // Reader2Struct catches its own parse errors, so a row that fails partway is
                    // still added here with only its leading fields filled.
                    Reader2Struct(obj, ref wrk);

                    data.Add(wrk);
                }
                return true;
            }
            catch (Exception ex)
            {
                // The log line carries the full SQL text that was built before the failure, which
                // helps reproduce the statement.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// Selectアクション
        /// </summary>
        /// <param name="AddSQLString">追加SQL文字列</param>
        /// <param name="data">抽出データ</param>
        /// <param name="bConnect">呼び出し元からのDB接続状態。省略した場合、True</param>
        /// <returns>bool</returns>
        public bool SelectAction(string AddSQLString, ref ConstructionSpecMaster data, bool bConnect = true)
        {
            // Only the first matching row is copied into data. A false result covers both a failed
            // query and an empty result, and the caller cannot tell the two apart.
            StringBuilder sbSql = new StringBuilder();

            //SQL文作成
            ArrayList lstResults = new ArrayList();

            try
            {
                sbSql.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

                if (!this.ExecuteReader(sbSql.ToString(), ref lstResults, bConnect)) { return false; }
                // This early return leaves data untouched when nothing matches.
                if (lstResults.Count == 0) { return false; }
                foreach (object[] obj in lstResults)
                {
                    Reader2Struct(obj, ref data);
                    // The break stops after the first row, so any further matches are ignored.
                    // Callers that need every row use the list overload.
                    break;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
        }

        #endregion

        #region Insertアクション
        /// <summary>
        /// Insertアクション
        /// </summary>
        /// <param name="work">追加データ</param>
        /// <param name="bConnect">呼び出し元からのDB接続状態。省略した場合、True</param>
        /// <returns>bool</returns>
        public bool InsertAction(ConstructionSpecMaster work, bool bConnect = true)
        {
            // The result is one INSERT for a single record. The column names are produced from the
            // TableColumn enum, so the VALUES order below must follow the enum's declaration
            // order.
            StringBuilder sbSql = new StringBuilder();

            try
            {
                // bcamma is true only before the first column. It suppresses the leading
                // separator, which gives "(ItemCode, SpecCode, ..., UpdateDate" with no comma
                // before ItemCode.
                bool bcamma = true;

                sbSql.Append("INSERT INTO ConstructionSpecMaster");

                sbSql.Append(" (");

                //テーブル名
                foreach (TableColumn tbl in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bcamma) { sbSql.Append(", "); }
                    sbSql.Append(tbl.ToString());
                    bcamma = false;
                }

                //VALUE記載
                sbSql.Append(") VALUES (");
                // The numeric fields are written unquoted. The three text fields are passed
                // through EscapeString and wrapped in single quotes, and both dates go through
                // STR_TO_DATE.
                sbSql.AppendFormat(" {0}", work.ItemCode);
                sbSql.AppendFormat(",{0}", work.SpecCode);
                sbSql.AppendFormat(",{0}", work.DisplayOrder);
                // A null ItemName is stored as an empty string because EscapeString maps null to
                // "".
                sbSql.AppendFormat( ",'{0}'", EscapeString(work.ItemName));
                sbSql.AppendFormat(",'{0}'", EscapeString(work.SpecName));
                sbSql.AppendFormat(",'{0}'", EscapeString(work.UnitName));
                sbSql.AppendFormat(",{0}", work.UnitPrice);
                sbSql.AppendFormat(",{0}", work.DeleteFlg);
                // The DateTime is formatted by the default string conversion, and STR_TO_DATE must
                // be able to read that text with the given pattern. The stored value therefore
                // depends on that formatting producing year/month/day hour:minute:second text.
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sbSql.Append(")");

                //２）DB更新(Insert)
                if (!this.ExecuteNonQuery(sbSql.ToString(), bConnect)) { return false; }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// Insertアクション
        /// </summary>
        /// <param name="data">追加データ</param>
        /// <param name="bConnect">呼び出し元からのDB接続状態。省略した場合、True</param>
        /// <returns>bool</returns>
        public bool InsertAction(List<ConstructionSpecMaster> data, bool bConnect = true)
        {
            // Every record in the list goes into a single multi-row INSERT, so the rows are
            // written by one statement rather than one call each.
            StringBuilder sbSql = new StringBuilder();

            try
            {
                bool bcamma = true;

                sbSql.Append("INSERT INTO ConstructionSpecMaster");

                sbSql.Append(" (");

                //テーブル名
                foreach (TableColumn tbl in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bcamma) { sbSql.Append(", "); }
                    sbSql.Append(tbl.ToString());
                    bcamma = false;
                }

                //VALUE記載
                sbSql.Append(") VALUES");
                // bcamma2 separates the value tuples. With two records the text becomes "VALUES (
                // 1,...), ( 2,...)", where only the second tuple is preceded by a comma.
                bool bcamma2 = true;
                foreach (ConstructionSpecMaster work in data)
                {
                    if (bcamma2) { sbSql.Append(" ("); }
                    else { sbSql.Append(", (");  }

                    // Each tuple follows the same column order and quoting as the single-record
                    // InsertAction. A change to one of the two methods must be mirrored in the
                    // other.
                    sbSql.AppendFormat(" {0}", work.ItemCode);
                    sbSql.AppendFormat(",{0}", work.SpecCode);
                    sbSql.AppendFormat(",{0}", work.DisplayOrder);
                    sbSql.AppendFormat(",'{0}'", EscapeString(work.ItemName));
                    sbSql.AppendFormat(",'{0}'", EscapeString(work.SpecName));
                    sbSql.AppendFormat(",'{0}'", EscapeString(work.UnitName));
                    sbSql.AppendFormat(",{0}", work.UnitPrice);  
                    sbSql.AppendFormat(",{0}", work.DeleteFlg);
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sbSql.Append(")");

                    // This flag is cleared after the first tuple, so every later record is
                    // prefixed with ", (".
                    bcamma2 = false;
                }

                //２）DB更新(Insert)
                if (!this.ExecuteNonQuery(sbSql.ToString(), bConnect)) { return false; }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
        }
        #endregion

        #region Updateアクション
        /// <summary>
        /// Updateアクション
        /// </summary>
        /// <param name="AddSQLString">追加SQL文字列</param>
        /// <param name="data">更新データ</param>
        /// <param name="bConnect">呼び出し元からのDB接続状態。省略した場合、True</param>
        /// <returns>bool</returns>
        public bool UpdateAction(string AddSQLString, ConstructionSpecMaster data, bool bConnect = true)
        {
            // Every column except EntryDate is overwritten from data. UpdateDate is always set to
            // the server's NOW(), so data.UpdateDate is ignored. The WHERE clause comes only from
            // AddSQLString, and an empty tail updates every row in the table.
            StringBuilder sbSql = new StringBuilder();

            try
            {
                sbSql.Append("UPDATE ConstructionSpecMaster");
                sbSql.Append(" SET");
                // ItemCode and SpecCode are part of the SET list too, so this method can also move
                // a row to a new key.
                sbSql.AppendFormat(" ItemCode = {0}", data.ItemCode);
                sbSql.AppendFormat(",SpecCode = {0}", data.SpecCode);
                sbSql.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder);
                sbSql.AppendFormat(",ItemName = '{0}'", EscapeString(data.ItemName));
                sbSql.AppendFormat(",SpecName = '{0}'", EscapeString(data.SpecName));
                sbSql.AppendFormat(",UnitName = '{0}'", EscapeString(data.UnitName));
                sbSql.AppendFormat(",UnitPrice = {0}", data.UnitPrice);
                sbSql.AppendFormat(",DeleteFlg = {0}", data.DeleteFlg);
                sbSql.Append(", UpdateDate = NOW()");
                // The tail is appended directly after the SET list, so it must begin with a space,
                // for example the text from CreatePrimarykeyString.
                sbSql.Append(AddSQLString);

                //２）DB更新(Update)
                if (!this.ExecuteNonQuery(sbSql.ToString(), bConnect)) { return false; }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
        }
        #endregion

        #region Deleteアクション
        /// <summary>
        /// Deleteアクション
        /// </summary>
        /// <param name="AddSQLString">追加SQL文字列</param>
        /// <param name="bConnect">呼び出し元からのDB接続状態。省略した場合、True</param>
        /// <returns>bool</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            // This removes rows outright, unlike LogicalDeleteAction, which only sets DeleteFlg.
            // The tail is joined to the fixed text with nothing in between, so an empty
            // AddSQLString deletes every row.
            StringBuilder sbSql = new StringBuilder();

            try
            {
                sbSql.AppendFormat("{0}{1}",
                    "DELETE FROM ConstructionSpecMaster",
                    AddSQLString);

                //２）DB更新(Delete)
                if (!this.ExecuteNonQuery(sbSql.ToString(), bConnect)) { return false; }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// 配管材工事仕様マスタの論理削除処理
        /// </summary>
        /// <param name="ItemCode">更新対象の項目コード</param>
        /// <param name="SpecCode">更新対象の仕様コード</param>
        /// <returns>True または False</returns>
        public bool LogicalDeleteAction(int ItemCode, int SpecCode, bool bConnect = true)
        {
            // 更新条件文字列を生成
            string AddSQLString = CreatePrimarykeyString(ItemCode, SpecCode);

            // The select only checks whether any row matches the key. It does not filter on
            // DeleteFlg, so a row that is already flagged still matches, and it is flagged again
            // with its UpdateDate refreshed.
            try
            {
                // 対象のデータを取得
                List<ConstructionSpecMaster> lstRefSpecMaster = new List<ConstructionSpecMaster>();
                // The key string filters on both codes only when SpecCode is non-zero. With
                // SpecCode 0 it filters on ItemCode alone, so the UPDATE below flags every spec of
                // that item, changing only the delete flag of each row.
                if (SelectAction(AddSQLString, ref lstRefSpecMaster, bConnect))
                {
                    // 既に削除済みORマスタのデータ存在せず、という場合はOK
                    if (lstRefSpecMaster.Count == 0)
                    {
                        // No matching row counts as success, so deleting a missing key is not an
                        // error.
                        return true;
                    }

                    // 削除フラグに 1 をセット
                    lstRefSpecMaster[0].DeleteFlg = 1;

                    // 削除フラグを立てる
                    if (!UpdateFeild(ItemCode, SpecCode, (int)TableColumn.DeleteFlg, 1, bConnect))
                    {
                        // When the flag update fails, the inherited rollback() is called before
                        // false is returned.
                        rollback();
                        return false;
                    }
                }
                else { return false; }

                // This line is reached only after the update has succeeded.
                return true;
            }
            catch (Exception ex)
            {
                // This catch logs the key condition rather than a full statement, because the SQL
                // itself is built inside the called methods.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, AddSQLString);
                return false;
            }
        }

        #endregion

        #region Updateフィールドアクション
        /// <summary>
        /// Updateアクション
        /// </summary>
        /// <param name="ItemCode">更新対象の項目コード</param>
        /// <param name="SpecCode">更新対象の仕様コード</param>
        /// <param name="FeildNo">列NO</param>
        /// <param name="value">変更値</param>
        /// <param name="bConnect">呼び出し元からのDB接続状態。省略した場合、True</param>
        /// <returns>bool</returns>
        public bool UpdateFeild(int ItemCode, int SpecCode, int FeildNo, object value, bool bConnect = true)
        {
            // The SET column is chosen by comparing FeildNo with the TableColumn ordinals, for
            // example 7 for DeleteFlg. value must be a boxed type that matches the cast in its
            // case. The row is addressed by CreatePrimarykeyString, so SpecCode 0 addresses every
            // spec of the item.
            StringBuilder sbSql = new StringBuilder();

            try
            {

                sbSql.Append("UPDATE ConstructionSpecMaster");
                sbSql.Append(" SET");

                // Text columns go through EscapeString and are quoted. Numeric columns are unboxed
                // and written bare.
                switch (FeildNo)
                {
                    //列NO
                    case (int)IOMConstructionSpec.TableColumn.ItemCode:
                        // Unboxing with (int) succeeds only for a boxed int. A boxed long or short
                        // throws InvalidCastException, which the catch below turns into false.
                        sbSql.AppendFormat(" ItemCode = {0}", ((int)(value)).ToString());
                        break;
                    case (int)IOMConstructionSpec.TableColumn.SpecCode:
                        sbSql.AppendFormat(" SpecCode = {0}", ((int)(value)).ToString());
                        break;
                    case (int)IOMConstructionSpec.TableColumn.DisplayOrder:
                        sbSql.AppendFormat(" DisplayOrder = {0}", ((int)(value)).ToString());
                        break;
                    case (int)IOMConstructionSpec.TableColumn.ItemName:
                        // value.ToString() is called before escaping, so a null value throws here
                        // and the method returns false.
                        sbSql.AppendFormat(" ItemName = '{0}'", EscapeString(value.ToString()));
                        break;
                    case (int)IOMConstructionSpec.TableColumn.SpecName:
                        sbSql.AppendFormat(" SpecName = '{0}'", EscapeString(value.ToString()));
                        break;
                    case (int)IOMConstructionSpec.TableColumn.UnitName:
                        sbSql.AppendFormat(" UnitName = '{0}'", EscapeString(value.ToString()));
                        break;
                    case (int)IOMConstructionSpec.TableColumn.UnitPrice:
                        // UnitPrice must arrive as a boxed double. Passing the int 1200 throws on
                        // the cast, while 1200.0 is written as 1200.
                        sbSql.AppendFormat(" UnitPrice = {0}", ((double)(value)).ToString());
                        break;
                    case (int)IOMConstructionSpec.TableColumn.DeleteFlg:
                        sbSql.AppendFormat(" DeleteFlg = {0}", ((int)(value)).ToString());
                        break;  
                }
                // UpdateDate is refreshed on every field update, whichever column changed.
                sbSql.Append(", UpdateDate = NOW()");
                // The WHERE text comes from CreatePrimarykeyString. For ItemCode 3 and SpecCode 2
                // the statement ends with " Where ItemCode = 3 And SpecCode = 2".
                sbSql.Append(CreatePrimarykeyString(ItemCode, SpecCode));

                //２）DB更新(Update)
                if (!this.ExecuteNonQuery(sbSql.ToString(), bConnect)) { return false; }

                return true;
            }
            catch (Exception ex)
            {               
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
        }
        #endregion

        #endregion

        #region その他

        #region 値格納処理


        /// <summary>
        /// DBReader取得のオブジェクト配列を、指定の構造体へ必要な項目のみセットする
        /// </summary>
        public void Reader2Struct(object[] objwrk, ref ConstructionSpecMaster wrk)
        {
            // The indexes used here follow CreateSelectSQL's column order. The integer fields are
            // read by parsing each value's text, so empty or non-numeric text makes int.Parse
            // throw. The fields after the failing one keep their prior values. DateTime.Parse
            // reads the formatted date text produced by the select.
            try
            {
                //(00)項目コード
                wrk.ItemCode = int.Parse(objwrk[0].ToString());
                //(01)仕様コード
                wrk.SpecCode = int.Parse(objwrk[1].ToString());
                //(02)表示順
                wrk.DisplayOrder = int.Parse(objwrk[2].ToString());
                //(03)項目名
                wrk.ItemName = objwrk[3].ToString();
                //(04)仕様名
                wrk.SpecName = objwrk[4].ToString();
                //(05)単位
                wrk.UnitName = objwrk[5].ToString();
                 //(06)単価
                wrk.UnitPrice = CommonMotions.cnvDouble(objwrk[6]);
                //(07)削除フラグ
                wrk.DeleteFlg = int.Parse(objwrk[7].ToString());
                //(08)登録日
                wrk.EntryDate = DateTime.Parse(objwrk[8].ToString());
                //(09)更新日
                wrk.UpdateDate = DateTime.Parse(objwrk[9].ToString());
            }
            catch (MySqlException mex)
            {
                // Both catches only log the error. The method returns nothing, so callers keep
                // using a record that may be only partly filled.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), mex.Message);
            }
            catch (Exception ex)
            {
                // The message logged here names the method but not the row, so the bad input has
                // to be traced through the SQL logged by the caller.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// SQL文字列リテラル用に値をエスケープする
        /// </summary>
        private static string EscapeString(string value)
        {
            // A null value maps to an empty string. Otherwise MySqlHelper.EscapeString escapes
            // quote and backslash characters, so the result can sit inside the single quotes the
            // callers add around it.
            return value == null ? string.Empty : MySqlHelper.EscapeString(value);
        }

        #endregion

            #region 指定仕様の番号を取得

            /// <summary>
            /// 指定仕様の番号を取得
            /// </summary>
            public int GetMaxSpecCodeCount(string AddSQLString, bool bConnect = true)
            {
                // The result is the highest SpecCode matching the caller's tail. With specs 1, 2
                // and 5 under " Where ItemCode = 3" it returns 5. An empty match yields 0 through
                // IFNULL, and a failed query also returns 0, so the caller cannot distinguish the
                // two.
                StringBuilder sbSql = new StringBuilder();
                ArrayList lstResults = new ArrayList();
                int SpecCodeCnt = 0;

                try
                {
                    // The table name is followed directly by the tail, so AddSQLString needs a
                    // leading space.
                    sbSql.AppendFormat("SELECT IFNULL(MAX(SpecCode), 0) FROM ConstructionSpecMaster{0}", AddSQLString);


                    if (!this.ExecuteReader(sbSql.ToString(), ref lstResults, bConnect)) { return SpecCodeCnt; }
                    // The aggregate normally gives one row. If several rows come back, for example
                    // because the tail adds GROUP BY, the value from the last row is the one kept.
                    foreach (object[] obj in lstResults)
                    {
                        // null or Nothing だった場合
                        if (obj[0].ToString().Equals(""))
                        {
                            SpecCodeCnt = 0;
                        }
                        else
                        {
                            // int.Parse reads the row's text form, and the catch below logs any
                            // parse failure while keeping the value already held, which starts at
                            // 0.
                            SpecCodeCnt = int.Parse(obj[0].ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                }

                // 0 is the value returned for no rows, an empty match or any error.
                return SpecCodeCnt;
            }

            #endregion

            #region プライマリーキー作成

            /// <summary>
            /// プライマリーキー作成
            /// </summary>
            /// <param name="ItemCode">項目コード</param>
            /// <param name="SpecCode">仕様コード</param>
            /// <returns>条件文字列</returns>
            public string CreatePrimarykeyString(int ItemCode, int SpecCode = 0)
            {
                // The condition always starts with a space and the word Where, so it can be
                // appended straight after a table name or SET list. (3, 0) gives " Where ItemCode
                // = 3", and (3, 2) gives " Where ItemCode = 3 And SpecCode = 2".
                StringBuilder sbSql = new StringBuilder();

                try
                {
                    sbSql.AppendFormat(" Where ItemCode = {0}", ItemCode);
                    // SpecCode 0 doubles as "any spec", so a row whose SpecCode is really 0 cannot
                    // be addressed on its own through this method.
                    if (SpecCode != 0) { sbSql.AppendFormat(" And SpecCode = {0}", SpecCode); }
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                }
                return sbSql.ToString();
            }

            #endregion

            #region 最大項目表示順を取得

            /// <summary>
            /// 最大項目表示順を取得
            /// </summary>
            public int GetMaxDisplayOrder(string AddSQLString, bool bConnect = true)
            {
                // Returns the highest DisplayOrder matching the tail, for example 20 when the
                // orders are 10 and 20. It works like GetMaxSpecCodeCount, with 0 for no match, a
                // failed query or an error.
                StringBuilder sbSql = new StringBuilder();
                ArrayList lstResults = new ArrayList();
                int DisplayCnt = 0;

                try
                {
                    // IFNULL turns the MAX of an empty match into 0, so the reader receives a
                    // number even when no rows qualify.
                    sbSql.AppendFormat("SELECT IFNULL(MAX(DisplayOrder), 0) FROM ConstructionSpecMaster{0}", AddSQLString);


                    if (!this.ExecuteReader(sbSql.ToString(), ref lstResults, bConnect)) { return DisplayCnt; }
                    // Only the last row's value survives the loop. For a plain aggregate that is
                    // the single row returned.
                    foreach (object[] obj in lstResults)
                    {
                        // null or Nothing だった場合
                        if (obj[0].ToString().Equals("null"))
                        {
                            DisplayCnt = 0;
                        }
                        else
                        {
                            DisplayCnt = int.Parse(obj[0].ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                }

                // The caller receives 0 for both an empty match and a failure.
                return DisplayCnt;
            }

            #endregion

        #endregion

        #endregion
    }

    /// <summary>
    /// 仕様単価テーブルアクセス クラス
    /// </summary>
    public class IOMConstructionSpecUnitPrice : MySqlProcess
    {
        #region "メンバー変数"

        /// <summary>
        /// 共通ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region "列挙子"

        /// <summary>
        /// テーブルの列名
        /// </summary>
        public enum TableColumn
        {
            //[00]施工形態コード[01]製品コード[02]項目コード[03]仕様コード[04]単価[05]登録日[06]更新日
            ConstructionTypeCode = 0,
            /// <summary>
            /// ComponentCode is 1, and each later member counts up by one, so UnitPrice is 4 and
            /// UpdateDate is 6. These ordinals are the positions Reader2Struct reads and the
            /// FeildNo values UpdateFeild accepts.
            /// </summary>
            ComponentCode,
            ItemCode,
            SpecCode,
            UnitPrice,
            EntryDate,
            UpdateDate,
        }

        #endregion

        #region "コンストラクタ"

        /// <summary>
        /// 仕様単価テーブルアクセス クラス
        /// </summary>
        public IOMConstructionSpecUnitPrice() : base(DBCommon.Instance.DBConnectString)
        { }

        #endregion

        #region "SQL文生成"

        /// <summary>
        /// SELECT SQLの作成
        /// </summary>
        private string CreateSelectSQL()
        {
            // The column order must match the indexes in this class's Reader2Struct, 0 through 6.
            // As in the master class, the text ends at the table name with no trailing space.
            StringBuilder sbSQL = new StringBuilder();

            sbSQL.Append("SELECT");
            sbSQL.Append(" ConstructionTypeCode");
            sbSQL.Append(", ComponentCode");
            sbSQL.Append(", ItemCode");
            sbSQL.Append(", SpecCode");
            sbSQL.Append(", UnitPrice");
            sbSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sbSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            sbSQL.Append(" FROM ConstructionSpecUnitPrice");

            return sbSQL.ToString();
        }

        #endregion

        #region メソッド

        #region SQL関連

        #region SelectAction
        /// <summary>
        /// Selectアクション
        /// </summary>
        /// <param name="AddSQLString">追加SQL文字列</param>
        /// <param name="data">抽出データ</param>
        /// <param name="bConnect">呼び出し元からのDB接続状態。省略した場合、True</param>
        /// <returns>bool</returns>
        public bool SelectAction(string AddSQLString, ref ConstructionSpecUnitPrice data, bool bConnect = true)
        {
            // Only the first row is copied into data. No matching row returns false, the same
            // result as a failed query.
            StringBuilder sbSql = new StringBuilder();

            //SQL文作成
            ArrayList lstResults = new ArrayList();

            try
            {
                sbSql.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

                if (!this.ExecuteReader(sbSql.ToString(), ref lstResults, bConnect)) { return false; }
                // Returning here leaves data as the caller passed it.
                if (lstResults.Count == 0) { return false; }

                foreach (object[] obj in lstResults)
                {
                    // The break means any further matches are never read.
                    Reader2Struct(obj, ref data);
                    break;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// Selectアクション
        /// </summary>
        /// <param name="AddSQLString">追加SQL文字列</param>
        /// <param name="data">抽出データ</param>
        /// <param name="bConnect">呼び出し元からのDB接続状態。省略した場合、True</param>
        /// <returns>bool</returns>
        public bool SelectAction(string AddSQLString, ref List<ConstructionSpecUnitPrice> data, bool bConnect = true)
        {
            // Rows are appended to the caller's list without clearing it first. Zero rows still
            // returns true.
            StringBuilder sbSql = new StringBuilder();

            //SQL文作成
            ArrayList lstResults = new ArrayList();

            try
            {
                sbSql.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

                if (!this.ExecuteReader(sbSql.ToString(), ref lstResults, bConnect)) { return false; }

                foreach (object[] obj in lstResults)
                {
                    ConstructionSpecUnitPrice wrk = new ConstructionSpecUnitPrice();

                    Reader2Struct(obj, ref wrk);

                    data.Add(wrk);
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
        }
        #endregion

        #region Insertアクション
        /// <summary>
        /// Insertアクション
        /// </summary>
        /// <param name="data">追加データ</param>
        /// <param name="bConnect">呼び出し元からのDB接続状態。省略した場合、True</param>
        /// <returns>bool</returns>
        public bool InsertAction(ConstructionSpecUnitPrice data, bool bConnect = true)
        {
            // The first column in the list is ConstructionTypeCode, but it is filled from the
            // TypeCode field of data. The two names differ while the position matches.
            StringBuilder sbSql = new StringBuilder();

            try
            {
                // bcamma suppresses the separator before the first enum name only.
                bool bcamma = true;

                sbSql.Append("INSERT INTO ConstructionSpecUnitPrice");

                sbSql.Append(" (");

                //テーブル名
                foreach (TableColumn tbl in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bcamma) { sbSql.Append(", "); }
                    sbSql.Append(tbl.ToString());
                    bcamma = false;
                }

                //VALUE記載
                sbSql.Append(") VALUES (");
                // The VALUES order follows the TableColumn order: type, component, item and spec
                // codes, then the price and the two dates.
                sbSql.AppendFormat(" {0}", data.TypeCode);
                sbSql.AppendFormat(",{0}", data.ComponentCode);
                sbSql.AppendFormat(",{0}", data.ItemCode);
                sbSql.AppendFormat(",{0}", data.SpecCode);
                sbSql.AppendFormat(",{0}", data.UnitPrice);
                // The text from formatting the DateTime must be readable by STR_TO_DATE with the
                // pattern given, or the dates will not be parsed as intended.
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                sbSql.Append(")");

                //２）DB更新(Insert)
                if (!this.ExecuteNonQuery(sbSql.ToString(), bConnect)) { return false; }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// Insertアクション
        /// </summary>
        /// <param name="data">追加データ</param>
        /// <param name="bConnect">呼び出し元からのDB接続状態。省略した場合、True</param>
        /// <returns>bool</returns>
        public bool InsertAction(List<ConstructionSpecUnitPrice> data, bool bConnect = true)
        {
            // All records go into one multi-row INSERT, using the same column and value order as
            // the single-record overload.
            StringBuilder sbSql = new StringBuilder();

            try
            {
                bool bcamma = true;

                sbSql.Append("INSERT INTO ConstructionSpecUnitPrice");

                sbSql.Append(" (");

                //テーブル名
                foreach (TableColumn tbl in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bcamma) { sbSql.Append(", "); }
                    sbSql.Append(tbl.ToString());
                    bcamma = false;
                }

                //VALUE記載
                sbSql.Append(") VALUES");
                // bcamma2 is true only before the first tuple, so the text becomes "VALUES ( ...),
                // ( ...)" with a comma only between tuples.
                bool bcamma2 = true;
                foreach (ConstructionSpecUnitPrice work in data)
                {
                    if (bcamma2) { sbSql.Append(" ("); }
                    else { sbSql.Append(", ("); }

                    // TypeCode again fills the ConstructionTypeCode column.
                    sbSql.AppendFormat(" {0}", work.TypeCode);
                    sbSql.AppendFormat(",{0}", work.ComponentCode);
                    sbSql.AppendFormat(",{0}", work.ItemCode);
                    sbSql.AppendFormat(",{0}", work.SpecCode);
                    sbSql.AppendFormat(",{0}", work.UnitPrice);
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sbSql.Append(")");

                    bcamma2 = false;
                }

                //２）DB更新(Insert)
                if (!this.ExecuteNonQuery(sbSql.ToString(), bConnect)) { return false; }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
        }
        #endregion

        #region Updateアクション
        /// <summary>
        /// Updateアクション
        /// </summary>
        /// <param name="AddSQLString">追加SQL文字列</param>
        /// <param name="data">更新データ</param>
        /// <param name="bConnect">呼び出し元からのDB接続状態。省略した場合、True</param>
        /// <returns>bool</returns>
        public bool UpdateAction(string AddSQLString, ConstructionSpecUnitPrice data, bool bConnect = true)
        {
            // All four key columns and UnitPrice are overwritten, and UpdateDate is set to NOW(),
            // so a row can be re-keyed. EntryDate is left unchanged. Without a WHERE in
            // AddSQLString, every row of the table is updated.
            StringBuilder sbSql = new StringBuilder();

            try
            {
                sbSql.Append("UPDATE ConstructionSpecUnitPrice");
                sbSql.Append(" SET");
                // ConstructionTypeCode is written from data.TypeCode.
                sbSql.AppendFormat(" ConstructionTypeCode = {0}", data.TypeCode);
                sbSql.AppendFormat(",ComponentCode = {0}", data.ComponentCode);
                sbSql.AppendFormat(",ItemCode = {0}", data.ItemCode);
                sbSql.AppendFormat(",SpecCode = {0}", data.SpecCode);
                sbSql.AppendFormat(",UnitPrice = {0}", data.UnitPrice);
                sbSql.Append(", UpdateDate = NOW()");
                // The tail is appended right after the SET list and needs a leading space, which
                // CreatePrimarykeyString provides.
                sbSql.Append(AddSQLString);

                //２）DB更新(Update)
                if (!this.ExecuteNonQuery(sbSql.ToString(), bConnect)) { return false; }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
        }
        #endregion

        #region Deleteアクション
        /// <summary>
        /// Deleteアクション
        /// </summary>
        /// <param name="AddSQLString">追加SQL文字列</param>
        /// <param name="bConnect">呼び出し元からのDB接続状態。省略した場合、True</param>
        /// <returns>bool</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            // This is a physical delete. An empty AddSQLString removes every row of
            // ConstructionSpecUnitPrice.
            StringBuilder sbSql = new StringBuilder();

            try
            {
                sbSql.AppendFormat("{0}{1}",
                    "DELETE FROM ConstructionSpecUnitPrice",
                    AddSQLString);

                //２）DB更新(Delete)
                if (!this.ExecuteNonQuery(sbSql.ToString(), bConnect)) { return false; }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
        }

        #endregion

        #region Updateフィールドアクション
        /// <summary>
        /// Updateアクション
        /// </summary>
        /// <param name="ConstructionTypeCode">更新対象の施工形態コード</param>
        /// <param name="ComponentCode">更新対象の製品コード</param>
        /// <param name="ItemCode">更新対象の項目コード</param>
        /// <param name="SpecCode">更新対象の仕様コード</param>
        /// <param name="FeildNo">列NO</param>
        /// <param name="value">変更値</param>
        /// <param name="bConnect">呼び出し元からのDB接続状態。省略した場合、True</param>
        /// <returns>bool</returns>
        public bool UpdateFeild(int ConstructionTypeCode, int ComponentCode, int ItemCode, int SpecCode, int FeildNo, object value, bool bConnect = true)
        {
            // One column, chosen by FeildNo from the TableColumn ordinals 0 through 4, is set to
            // value, and UpdateDate is refreshed. The row is addressed by all four codes, so a
            // value must be boxed as the type its cast expects.
            StringBuilder sbSql = new StringBuilder();

            try
            {

                sbSql.Append("UPDATE ConstructionSpecUnitPrice");
                sbSql.Append(" SET");

                // Integer columns need a boxed int and UnitPrice needs a boxed double. Any other
                // boxed type throws on the cast, which is caught and returned as false.
                switch (FeildNo)
                {
                    //列NO
                    case (int)TableColumn.ConstructionTypeCode:
                        sbSql.AppendFormat(" ConstructionTypeCode = {0}", ((int)(value)).ToString());
                        break;
                    case (int)TableColumn.ComponentCode:
                        sbSql.AppendFormat(" ComponentCode = {0}", ((int)(value)).ToString());
                        break;
                    case (int)TableColumn.ItemCode:
                        sbSql.AppendFormat(" ItemCode = {0}", ((int)(value)).ToString());
                        break;
                    case (int)TableColumn.SpecCode:
                        sbSql.AppendFormat(" SpecCode = {0}", ((int)(value)).ToString());
                        break;
                    case (int)TableColumn.UnitPrice:
                        // Pass 1500.0 rather than 1500, because an unboxed int cannot be cast to
                        // double here.
                        sbSql.AppendFormat(" UnitPrice = {0}", ((double)(value)).ToString());
                        break;
                }
                // UpdateDate is set on the server for every field update.
                sbSql.Append(", UpdateDate = NOW()");
                // ItemCode or SpecCode values of 0 are dropped from the condition. The update then
                // covers every matching item or spec under that construction type and component.
                sbSql.Append(CreatePrimarykeyString(ConstructionTypeCode, ComponentCode, ItemCode, SpecCode));

                //２）DB更新(Update)
                if (!this.ExecuteNonQuery(sbSql.ToString(), bConnect)) { return false; }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
        }
        #endregion

        #endregion

        #region その他

        #region 値格納処理

        /// <summary>
        /// DBReader取得のオブジェクト配列を、指定の構造体へ必要な項目のみセットする
        /// </summary>
        public void Reader2Struct(object[] objwrk, ref ConstructionSpecUnitPrice wrk)
        {
            // Columns are read by position, so the order here must match CreateSelectSQL.
            // UnitPrice goes through cnvDouble, so a stored value with a fractional part such as
            // "1200.5" is kept. Any parse failure leaves the remaining fields of
            // wrk unchanged, and the caller still adds the record.
            try
            {
                //(00)施工形態コード
                wrk.TypeCode = int.Parse(objwrk[0].ToString());
                //(01)製品コード
                wrk.ComponentCode = int.Parse(objwrk[1].ToString());
                //(02)項目コード
                wrk.ItemCode = int.Parse(objwrk[2].ToString());
                //(03)仕様コード
                wrk.SpecCode = int.Parse(objwrk[3].ToString());
                //(04)単価
                wrk.UnitPrice = CommonMotions.cnvDouble(objwrk[4]);
                //(05)登録日
                wrk.EntryDate = DateTime.Parse(objwrk[5].ToString());
                //(06)更新日
                wrk.UpdateDate = DateTime.Parse(objwrk[6].ToString());
            }
            catch (MySqlException mex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), mex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        #endregion

        #region プライマリーキー作成

        /// <summary>
        /// プライマリーキー作成
        /// </summary>
        /// <param name="ConstructionTypeCode">施工形態コード</param>
        /// <param name="ComponentCode">製品コード</param>
        /// <param name="ItemCode">項目コード</param>
        /// <param name="SpecCode">仕様コード</param>
        /// <returns>条件文字列</returns>
        public string CreatePrimarykeyString(int ConstructionTypeCode, int ComponentCode, int ItemCode = 0, int SpecCode = 0)
        {
            // ConstructionTypeCode and ComponentCode are always part of the condition, even when
            // they are 0. ItemCode and SpecCode are added only when they are non-zero.
            StringBuilder sbSql = new StringBuilder();

            try
            {
                sbSql.AppendFormat(" Where ConstructionTypeCode = {0}", ConstructionTypeCode);
                sbSql.AppendFormat(" And ComponentCode = {0}", ComponentCode);
                // For example, (1, 2, 0, 4) gives " Where ConstructionTypeCode = 1 And
                // ComponentCode = 2 And SpecCode = 4", which matches every item that has spec 4.
                if (ItemCode != 0) { sbSql.AppendFormat(" And ItemCode = {0}", ItemCode); }
                if (SpecCode != 0) { sbSql.AppendFormat(" And SpecCode = {0}", SpecCode); }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
            }
            // The text begins with a space so that callers can append it directly after a table
            // name or SET list.
            return sbSql.ToString();
        }

        #endregion

        #endregion

        #endregion
    }
}
