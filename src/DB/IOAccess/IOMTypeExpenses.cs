/*
 * Maps rows of the TypeExpensesMaster table, keyed by TypeCode, ExpensesPeriod and NameCode, to
 * TypeExpensesMaster values and back, through SQL text that the inherited ExecuteReader and
 * ExecuteNonQuery run. CreateSelectSQL fixes the column order that Reader2Struct reads by
 * position, and the NameColumn enum fixes the column order of both insert forms. Select, update,
 * physical delete and the max-code query take a trailing clause, which CreatePrimarykeyString can
 * build, appended straight after the table name. LogicalDeleteAction chains a select and an update
 * of DeleteFlg over one NameCode. Failures come back as false or 0 after the exception and SQL are
 * logged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Reflection;

using MySql.Data.MySqlClient;
using log4net;

using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;
using ProcessManagement.Common;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 諸経費マスタ情報データベースアクセスクラス
    /// </summary>
    public class IOMTypeExpenses : MySqlProcess
    {
        /// <summary>
        /// ログ記録
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// データベースカラムの定義情報
        /// </summary>
        public enum NameColumn
        {
            /// <summary>
            /// Members are implicitly numbered 0 to 6 in this order. The insert methods list
            /// columns from Enum.GetValues in that order and write values in the same sequence, so
            /// adding or moving a member needs matching changes to those value lines.
            /// </summary>
            TypeCode,                       // 伝票ID（システム内のみ）
            ExpensesPeriod,                 // 諸経費計上期間
            NameCode,                       // 諸経費ID（システム内のみ）
            ExpensesRaito,                  // 諸経費率
            DeleteFlg,                      // 削除フラグ
            EntryDate,                      // 登録日時
            UpdateDate,                     // 更新日時
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOMTypeExpenses()
            : base(DBCommon.Instance.DBConnectString)
        {
            //処理なし
        }

        /// <summary>
        /// SELECT文を作成する
        /// </summary>
        private string CreateSelectSQL()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT");
            sb.Append(" TypeCode");
            sb.Append(", ExpensesPeriod");
            sb.Append(", NameCode");
            sb.Append(", ExpensesRaito");
            sb.Append(", DeleteFlg");
            // EntryDate and UpdateDate are returned as year/month/day hour:minute:second text,
            // which Reader2Struct reads back with DateTime.Parse at indexes 5 and 6.
            sb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // The select has no WHERE and no trailing space, so the caller's clause must begin
            // with a space.
            sb.Append(" FROM TypeExpensesMaster");

            return sb.ToString();
        }

        /// <summary>
        /// SELECT文の実行
        /// </summary>
        /// <param name="AddSQLString">SELECT文の作成の続きを作る文字列</param>
        /// <param name="data">取得データ</param>
        /// <param name="bConnect">DBの操作状態を変更するか</param>
        /// <returns>true -> 成功、false -> 失敗</returns>
        public bool SelectAction(string AddSQLString, ref List<TypeExpensesMaster> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList alWrk = new ArrayList();
            try
            {
                //SELECT文の作成
                sb.Append(CreateSelectSQL());
                // For example, CreatePrimarykeyString(2, 4) appended here gives "... FROM
                // TypeExpensesMaster Where TypeCode = 2 And ExpensesPeriod = 4". An empty clause
                // returns all rows, including those with DeleteFlg set.
                sb.Append(AddSQLString);

                //SELECT文の実行
                if (!this.ExecuteReader(sb.ToString(), ref alWrk, bConnect))
                {
                    // On a failed query the caller's list is left as it was.
                    return false;
                }

                // Each row is appended to the caller's list, which is not cleared first. A row
                // that fails to parse is still added with whatever Reader2Struct managed to set.
                foreach (object[] objwrk in alWrk)
                {
                    TypeExpensesMaster wrk = new TypeExpensesMaster();
                    //取得データの格納
                    this.Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }
        /// <summary>
        /// SELECT文の実行
        /// </summary>
        /// <param name="AddSQLString">SELECT文の作成の続きを作る文字列</param>
        /// <param name="data">取得データ</param>
        /// <param name="bConnect">DBの操作状態を変更するか</param>
        /// <returns>true -> 成功、false -> 失敗</returns>
        public bool SelectAction(string AddSQLString, ref TypeExpensesMaster data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList alWrk = new ArrayList();
            try
            {
                //SELECT文の作成
                sb.Append(CreateSelectSQL());
                sb.Append(AddSQLString);

                //SELECT文の実行
                if (!this.ExecuteReader(sb.ToString(), ref alWrk, bConnect))
                {
                    return false;
                }

                //指定した情報は未登録かを判定
                if (alWrk.Count == 0)
                {
                    // False here means no matching row, the same result a failed query gives.
                    return false;
                }

                foreach (object[] objwrk in alWrk)
                {
                    //取得データの格納
                    this.Reader2Struct(objwrk, ref data);
                    // Only the first returned row is copied into data, and any further matches are
                    // ignored.
                    break;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }

        #region INSERT
        /// <summary>
        /// 諸経費マスタ情報の追加
        /// </summary>
        /// <param name="work">登録する情報</param>
        /// <param name="bConnect">DBの操作状態を変更するか</param>
        /// <returns>true -> 成功、false -> 失敗</returns>
        public bool InsertAction(TypeExpensesMaster work, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                //SQL文を作成
                sb.Append("INSERT INTO TypeExpensesMaster");
                sb.Append("(");
                bool bFirst = true;
                // Writes "TypeCode, ExpensesPeriod, NameCode, ExpensesRaito, DeleteFlg, EntryDate,
                // UpdateDate" from the enum, with bFirst keeping the separator off the first name.
                foreach (NameColumn val in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFirst)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(val.ToString());
                    bFirst = false;
                }
                sb.Append(") VALUES (");
                // Values follow the enum order. The numeric fields, ExpensesRaito included, go in
                // through their own ToString as bare literals.
                sb.AppendFormat("  {0}", work.TypeCode.ToString());
                sb.AppendFormat(", {0}", work.ExpensesPeriod.ToString());
                sb.AppendFormat(", {0}", work.NameCode.ToString());
                sb.AppendFormat(", {0}", work.ExpensesRaito.ToString());
                sb.AppendFormat(", {0}", work.DeleteFlg.ToString());
                // The DateTime is passed to AppendFormat without an explicit format, so
                // STR_TO_DATE receives the default string form of the value for the current
                // culture.
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sb.Append(")");

                // bConnect is passed through to ExecuteNonQuery, and its false result is returned
                // without extra logging here.
                if (!this.ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 諸経費マスタ情報の追加
        /// </summary>
        /// <param name="data">SQLパラメータ</param>
        /// <param name="bConnect">DBの操作状態を変更するか</param>
        /// <returns>true -> 成功、false -> 失敗</returns>
        public bool InsertAction(List<TypeExpensesMaster> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                //SQL文を作成
                sb.Append("INSERT INTO TypeExpensesMaster");
                sb.Append(" (");
                bool bFirst = true;
                foreach (NameColumn val in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFirst)
                    {
                        sb.Append(", ");
                    }

                    sb.Append(val.ToString());
                    bFirst = false;
                }
                // All rows go into one statement and one ExecuteNonQuery call.
                sb.Append(") VALUES");
                bool bFirst2 = true;

                //追加情報
                foreach (TypeExpensesMaster expenses in data)
                {
                    // bFirst2 places a comma before every tuple after the first. For example, two
                    // entries give "VALUES (  1, 4, 7, ...), (  1, 4, 8, ...)". An empty list
                    // leaves the statement ending at VALUES.
                    if (bFirst2)
                    {
                        sb.Append(" (");
                    }
                    else
                    {
                        sb.Append(", (");
                    }
                    sb.AppendFormat("  {0}", expenses.TypeCode.ToString());
                    sb.AppendFormat(", {0}", expenses.ExpensesPeriod.ToString());
                    sb.AppendFormat(", {0}", expenses.NameCode.ToString());
                    sb.AppendFormat(", {0}", expenses.ExpensesRaito.ToString());
                    sb.AppendFormat(", {0}", expenses.DeleteFlg.ToString());
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", expenses.EntryDate);
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", expenses.UpdateDate);
                    sb.Append(")");

                    bFirst2 = false;

                }

                if (!this.ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }
        #endregion

        /// <summary>
        /// 諸経費マスタ情報の更新
        /// </summary>
        /// <param name="AddSQLString">更新文の作成の続きを作る文字列</param>
        /// <param name="data">更新する情報</param>
        /// <param name="bConnect">DBの操作状態を変更するか</param>
        /// <returns>true -> 成功、 false -> 失敗</returns>
        public bool UpdateAction(string AddSQLString, TypeExpensesMaster data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                //UPDATE文の作成
                sb.Append("UPDATE TypeExpensesMaster");
                sb.Append(" SET");
                // All five non-date columns are overwritten from data, keys included, so data has
                // to carry the complete row and not just the changed fields.
                sb.AppendFormat(" TypeCode = {0}", data.TypeCode.ToString());
                sb.AppendFormat(",ExpensesPeriod = {0}", data.ExpensesPeriod.ToString());
                sb.AppendFormat(",NameCode = {0}", data.NameCode.ToString());
                sb.AppendFormat(",ExpensesRaito = {0}", data.ExpensesRaito.ToString());
                sb.AppendFormat(",DeleteFlg = {0}", data.DeleteFlg.ToString());
                // UpdateDate is taken from the server clock and EntryDate is left alone, so the
                // date fields in data are not used.
                sb.Append(", UpdateDate = NOW()");
                // With an empty AddSQLString there is no WHERE, and every row receives these
                // values.
                sb.Append(AddSQLString);

                if (!this.ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 諸経費マスタ情報の物理削除
        /// </summary>
        /// <param name="AddSQLString">物理削除文の作成の続きを作る文字列</param>
        /// <param name="bConnect">DBの操作状態を変更するか</param>
        /// <returns>true -> 成功、false -> 失敗</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                //物理削除文の作成
                sb.AppendFormat("{0}{1}", "DELETE FROM TypeExpensesMaster", AddSQLString);

                if (!this.ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }
        /// <summary>
        /// 論理削除
        /// </summary>
        /// <param name="NameCode"></param>
        /// <param name="bConnect">DBの操作状態を変更するか</param>
        /// <returns>true -> 成功、false -> 失敗</returns>
        public bool LogicalDeleteAction(int NameCode, bool bConnect = true)
        {
            // The key matches on NameCode alone, so the name is flagged under every type and
            // period.
            string SQLString = string.Format(" Where NameCode = {0}", NameCode);
            try
            {
                // The select runs first so that a NameCode with no rows returns true without
                // issuing the update.
                List<TypeExpensesMaster> expensesLise = new List<TypeExpensesMaster>();
                // When the select itself fails, the method returns false.
                if (SelectAction(SQLString, ref expensesLise, bConnect))
                {
                    // 実績情報は無い
                    if (expensesLise.Count == 0)
                    {
                        return true;
                    }
                    // DeleteFlg is set to 1 on every matching row using the same WHERE clause.
                    // The other field values of each row stay as they were.
                    if (!this.ExecuteNonQuery("UPDATE TypeExpensesMaster SET DeleteFlg = 1, UpdateDate = NOW()" + SQLString, bConnect))
                    {
                        // rollback is called only when the update fails. A failed select returns
                        // false without it.
                        this.rollback();
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                // No builder exists in this method, so the log carries only the WHERE clause.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, SQLString);
                return false;
            }
        }


        /// <summary>
        /// 構造体にデータを格納
        /// </summary>
        /// <param name="objwrk">取得データ</param>
        /// <param name="wrk">構造体にデータを格納する諸経費マスタ情報</param>
        public void Reader2Struct(object[] objwrk, ref TypeExpensesMaster wrk)
        {
            try
            {
                // Indexes follow CreateSelectSQL: 0 is TypeCode, 1 is ExpensesPeriod, 2 is
                // NameCode, 3 is ExpensesRaito, 4 is DeleteFlg, and 5 and 6 are the formatted
                // dates. The integer columns go through int.Parse of their text and throw on empty
                // or non-numeric values.
                wrk.TypeCode = int.Parse(objwrk[0].ToString());
                wrk.ExpensesPeriod = int.Parse(objwrk[1].ToString());
                wrk.NameCode = int.Parse(objwrk[2].ToString());
                wrk.ExpensesRaito = CommonMotions.cnvDouble(objwrk[3]);
                wrk.DeleteFlg = int.Parse(objwrk[4].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[5].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[6].ToString());

            }
            catch (MySqlException e)
            {
                // Errors are logged and swallowed. wrk keeps the fields set before the failing one
                // and its earlier values for the rest.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 諸経費IDの最大値取得
        /// </summary>
        /// <param name="AddSQLString">SELECT文の作成の続きを作る文字列</param>
        /// <param name="bConnect">接続</param>
        /// <returns>登録済みの最大諸経費ID</returns>
        public int SelectMaxCategoryHistoryCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList alWrk = new ArrayList();
            // Code starts at 0, and 0 is also what a failed query or an exception returns, so
            // callers cannot tell those cases from an empty table.
            int Code = 0;
            try
            {
                // IFNULL turns the NULL that MAX gives over no rows into 0. For example, an empty
                // table, or a clause that matches nothing, yields 0 instead of NULL.
                sb.AppendFormat("SELECT IFNULL(MAX(NameCode), 0) FROM TypeExpensesMaster{0}", AddSQLString);

                if (!this.ExecuteReader(sb.ToString(), ref alWrk, bConnect))
                {
                    return Code;
                }

                // The aggregate returns a single row, and the loop keeps the value of the last row
                // it sees.
                foreach (object[] objwrk in alWrk)
                {
                    // Empty text is treated as 0. Any other value must parse as Int32, or the
                    // catch logs it and the method returns the Code held at that point.
                    if (objwrk[0].ToString().Equals(""))
                    {
                        Code = 0;
                    }
                    else
                    {
                        Code = Int32.Parse(objwrk[0].ToString());
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
            }
            return Code;
        }
        /// <summary>
        /// 情報キーWHERE文の作成
        /// </summary>
        /// <returns>諸経費マスタ情報キーのWHERE文:</returns>
        public string CreatePrimarykeyString(int TypeCode, int Period = 0, int NameCode = 0, string Alias = "")
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                string AliasString = string.Empty;
                // When an alias is given, every column is prefixed with "alias." so the clause can
                // follow a query that names the table. For example, (2, 4, 7, "t") gives " Where
                // t.TypeCode = 2 And t.ExpensesPeriod = 4 And t.NameCode = 7".
                if (Alias.Length != 0)
                {
                    AliasString = string.Format("{0}.", Alias);
                }

                sb.AppendFormat(" Where {0}TypeCode = {1}", AliasString, TypeCode);
                // A Period or NameCode of 0 leaves that condition out, so (2) gives " Where
                // TypeCode = 2", and a stored value of 0 cannot be filtered through these
                // parameters.
                if (Period != 0)
                {
                    sb.AppendFormat(" And {0}ExpensesPeriod = {1}", AliasString, Period);
                }
                if (NameCode != 0)
                {
                    sb.AppendFormat(" And {0}NameCode = {1}", AliasString, NameCode);
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
            }
            return sb.ToString();
        }
    }
}
