/*
 * Reads and writes rows of the InputBillingData table by building SQL text for the ExecuteReader
 * and ExecuteNonQuery methods inherited from MySqlProcess. The NameColumn enum produces the SELECT
 * and INSERT column lists, and Reader2Struct reads positions 0 to 11 in the same order. The text
 * columns FieldName and PersonName pass through EscapeText before being wrapped in single quotes.
 * CreatePrimarykeyString builds a WHERE clause from CompanyCode plus an optional TargetDate and
 * SeqNo, and UpdateFeild and RowLock use it. RowLock runs SELECT ... FOR UPDATE to lock the
 * matching rows, which only has an effect inside a transaction, until that transaction ends.
 */
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;
using ProcessManagement.Common;


namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// データベースクラス請求明細データテーブル
    /// </summary>
    public class IOInputBillingData : MySqlProcess
    {
        #region フィールド、列挙
        /// <summary>
        /// One log4net logger shared by all instances, named after this class through reflection.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 表示項目名
        /// </summary>
        public enum NameColumn
        {
            /// <summary>
            /// Member values are the SELECT positions, the Reader2Struct indexes and the FeildNo
            /// codes for UpdateFeild. The INSERT and UPDATE value lists below are written by hand
            /// in this same order.
            /// </summary>
            CompanyCode = 0,
            TargetDate,
            SeqNo,
            ConstructionCode,
            FieldName,
            PersonName,
            BillPrice,
            ConsumptionTax,
            OtherPrice,
            DeleteFlg,
            EntryDate,
            UpdateDate
        }
        #endregion フィールド、列挙

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOInputBillingData() : base(DBCommon.Instance.DBConnectString)
        {

        }
        #endregion 初期化

        #region 取得系
        /// <summary>
        /// SELECT文生成
        /// </summary>
        /// <returns>SQL</returns>
        private string CreateSelectSQL()
        {
            StringBuilder sbSQL = new StringBuilder();

            sbSQL.Append("SELECT");
            bool first = true;
            string nm = string.Empty;

            foreach (NameColumn Item in Enum.GetValues(typeof(NameColumn)))
            {
                nm = Item.ToString();
                if (!first)
                    sbSQL.Append(",");


                // The timestamp columns are formatted as text by the database so Reader2Struct can
                // parse them with DateTime.Parse.
                if (nm.Equals("EntryDate") || nm.Equals("UpdateDate"))
                {
                    sbSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", nm);
                }
                else
                {
                    sbSQL.AppendFormat(" {0}", nm);
                }
                first = false;
            }

            // No trailing space is added; an appended AddSQLString must start with one.
            sbSQL.Append(" FROM InputBillingData");


            return sbSQL.ToString();
        }

        /// <summary>
        /// DBの請求明細データテーブルから指定条件で取り出し(複数要素)
        /// </summary>
        /// <param name="AddSQLString">追加条件</param>
        /// <param name="data">取り出したリスト</param>
        /// <param name="bConnect">DB接続状態</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool SelectAction( string AddSQLString, ref List<InputBillingData> data, bool bConnect = true)
        {
            // Rows are appended to the caller's list. Zero rows returns true with the list
            // unchanged. A null list throws inside the try, is logged, and returns false.
            StringBuilder sbSQL = new StringBuilder();
            ArrayList readerArray = new ArrayList();

            try
            {
                // SELECT文生成
                sbSQL.Append(CreateSelectSQL());
                // 条件文の追加
                sbSQL.Append(AddSQLString);
                // クエリ実行
                if (!ExecuteReader(sbSQL.ToString(), ref readerArray, bConnect))
                    return false;

                // Each row is an object[] in NameColumn order. Reader2Struct logs its own parse
                // errors, so a partly filled object can still be added.
                foreach (object[] temparray in readerArray)
                {
                    InputBillingData tempwrk = new InputBillingData();
                    Reader2Struct(temparray, ref tempwrk);
                    data.Add(tempwrk);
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
        /// DBの請求明細データテーブルから指定条件で取り出し(1要素)
        /// </summary>
        /// <param name="AddSQLString">追加条件</param>
        /// <param name="data">取り出したリスト</param>
        /// <param name="bConnect">DB接続状態</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool SelectAction(string AddSQLString, ref InputBillingData data, bool bConnect = true)
        {
            // The caller must pass an existing object, which Reader2Struct fills.
            StringBuilder sbSQL = new StringBuilder();
            ArrayList readerArray = new ArrayList();
            try
            {
                // SELECT文生成
                sbSQL.Append(CreateSelectSQL());
                // 条件文の追加
                sbSQL.Append(AddSQLString);
                // クエリ実行
                if (!ExecuteReader(sbSQL.ToString(), ref readerArray, bConnect))
                    return false;

                // Only the first row is used. With no rows, indexing readerArray throws
                // ArgumentOutOfRangeException, which the catch below logs and turns into false, so
                // no match is reported as an error.
                object[] temparray = (object[])readerArray[0];

                Reader2Struct(temparray, ref data);
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }

        }
        #endregion 取得系

        #region 挿入
        /// <summary>
        /// DBに請求明細データテーブルに登録
        /// </summary>
        /// <param name="data">入力データ</param>
        /// <param name="bConnect">DB接続状態</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool InsertAction(InputBillingData data, bool bConnect = true)
        {
            // Column names come from the enum loop, and the values below are written in the same
            // fixed order.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Clear();
                sbSQL.Append("INSERT INTO InputBillingData");
                sbSQL.Append(" (");
                bool first = true;

                foreach (NameColumn Item in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!first)
                        sbSQL.Append(", ");
                    sbSQL.Append(Item.ToString());
                    first = false;
                }
                sbSQL.Append(") VALUES (");
                // Numeric columns are written unquoted using their ToString text. The three price
                // columns are 64-bit values.
                sbSQL.AppendFormat("  {0}", data.CompanyCode);
                sbSQL.AppendFormat(", {0}", data.TargetDate);
                sbSQL.AppendFormat(", {0}", data.SeqNo);
                sbSQL.AppendFormat(", {0}", data.ConstructionCode);
                // EscapeText turns a null name into an empty string and escapes quotes, so the
                // value stays inside the single quotes added here.
                sbSQL.AppendFormat(",'{0}'", EscapeText(data.FieldName));
                sbSQL.AppendFormat(",'{0}'", EscapeText(data.PersonName));
                sbSQL.AppendFormat(", {0}", data.BillPrice);
                sbSQL.AppendFormat(", {0}", data.ConsumptionTax);
                sbSQL.AppendFormat(", {0}", data.OtherPrice);
                sbSQL.AppendFormat(", {0}", data.DeleteFlg);
                // EntryDate and UpdateDate always take the server's NOW(), and any timestamps on
                // data are ignored.
                sbSQL.Append(", NOW()");
                sbSQL.Append(", NOW()");
                sbSQL.Append(")");

                // クエリ実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }


        /// <summary>
        /// DBに請求明細データテーブルに登録
        /// </summary>
        /// <param name="data">入力データ</param>
        /// <param name="bConnect">DB接続状態</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool InsertAction(List<InputBillingData> data, bool bConnect = true)
        {
            // All rows go into one multi-row INSERT executed by a single ExecuteNonQuery call.
            // With an empty list the text ends at " VALUES" with no tuple.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Clear();
                sbSQL.Append("INSERT INTO InputBillingData");
                sbSQL.Append(" (");
                bool first = true;

                foreach (NameColumn Item in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!first)
                        sbSQL.Append(", ");
                    sbSQL.Append(Item.ToString());
                    first = false;
                }
                sbSQL.Append(") VALUES");

                // True only before the first tuple, so every tuple after it is preceded by a
                // comma.
                bool Kugiri = true;

                foreach (var work in data)
                {
                    if (Kugiri)
                        sbSQL.Append(" (");
                    else
                        sbSQL.Append(", (");

                    sbSQL.AppendFormat("  {0}", work.CompanyCode);
                    sbSQL.AppendFormat(", {0}", work.TargetDate);
                    sbSQL.AppendFormat(", {0}", work.SeqNo);
                    sbSQL.AppendFormat(", {0}", work.ConstructionCode);
                    sbSQL.AppendFormat(",'{0}'", EscapeText(work.FieldName));
                    sbSQL.AppendFormat(",'{0}'", EscapeText(work.PersonName));
                    sbSQL.AppendFormat(", {0}", work.BillPrice);
                    sbSQL.AppendFormat(", {0}", work.ConsumptionTax);
                    sbSQL.AppendFormat(", {0}", work.OtherPrice);
                    sbSQL.AppendFormat(", {0}", work.DeleteFlg);
                    // NOW() is evaluated once per statement in MySQL, so every row inserted in
                    // this batch gets the same EntryDate and UpdateDate.
                    sbSQL.Append(", NOW()");
                    sbSQL.Append(", NOW()");
                    sbSQL.Append(")");

                    Kugiri = false;
                }

                // クエリ実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }
        #endregion 挿入

        #region 更新

        /// <summary>
        /// DBに請求明細データテーブルを更新
        /// </summary>
        /// <param name="AddSQLString">更新追加条件</param>
        /// <param name="data">入力データ</param>
        /// <param name="bConnect">DB接続状態</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool UpdateAction(string AddSQLString, InputBillingData data, bool bConnect = true)
        {
            // Rewrites every column, including the key columns CompanyCode, TargetDate and SeqNo,
            // and stamps UpdateDate with NOW() while leaving EntryDate. AddSQLString is the WHERE
            // clause; when it is empty, every row is updated.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Append("UPDATE InputBillingData");
                sbSQL.Append(" SET");
                sbSQL.AppendFormat(" CompanyCode = {0}", data.CompanyCode);
                sbSQL.AppendFormat(", TargetDate = {0}", data.TargetDate);
                sbSQL.AppendFormat(", SeqNo ={0}", data.SeqNo);
                sbSQL.AppendFormat(", ConstructionCode = {0}", data.ConstructionCode);
                sbSQL.AppendFormat(", FieldName = '{0}'", EscapeText(data.FieldName));
                sbSQL.AppendFormat(", PersonName = '{0}'", EscapeText(data.PersonName));
                sbSQL.AppendFormat(", BillPrice = {0}", data.BillPrice);
                sbSQL.AppendFormat(", ConsumptionTax = {0}", data.ConsumptionTax);
                sbSQL.AppendFormat(", OtherPrice = {0}", data.OtherPrice);
                sbSQL.AppendFormat(", DeleteFlg = {0}", data.DeleteFlg);
                sbSQL.Append(", UpdateDate = NOW()");

                sbSQL.Append(AddSQLString);

                // クエリ実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// Sets one column, chosen by its NameColumn value in FeildNo, for the row keyed by
        /// CompanyCode, TargetDate and SeqNo, and stamps UpdateDate. Codes and DeleteFlg need a
        /// boxed int, prices a boxed long, and names any object. Unboxing needs the exact type, so
        /// passing an int for a price throws InvalidCastException and returns false.
        /// ConstructionCode, EntryDate and UpdateDate have no case. For example, (1, 100, 3, 6,
        /// 1500L) builds " SET BillPrice = 1500, UpdateDate = NOW() Where CompanyCode = 1 And
        /// TargetDate = 100 And SeqNo = 3".
        /// </summary>
        public bool UpdateFeild(int CompanyCode, int TargetDate, int SeqNo, int FeildNo, object value, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Append("UPDATE InputBillingData");
                sbSQL.Append(" SET");

                switch (FeildNo)
                {
                    case (int)IOInputBillingData.NameColumn.CompanyCode:
                        sbSQL.AppendFormat(" CompanyCode = {0}", (int)value);
                        break;

                    case (int)IOInputBillingData.NameColumn.TargetDate:
                        sbSQL.AppendFormat(" TargetDate = {0}", (int)value);
                        break;

                    case (int)IOInputBillingData.NameColumn.SeqNo:
                        sbSQL.AppendFormat(" SeqNo = {0}", (int)value);
                        break;

                    case (int)IOInputBillingData.NameColumn.FieldName:
                        sbSQL.AppendFormat(" FieldName = '{0}'", EscapeText(value));
                        break;

                    case (int)IOInputBillingData.NameColumn.PersonName:
                        sbSQL.AppendFormat(" PersonName = '{0}'", EscapeText(value));
                        break;

                    case (int)IOInputBillingData.NameColumn.BillPrice:
                        sbSQL.AppendFormat(" BillPrice = {0}", (long)value);
                        break;

                    case (int)IOInputBillingData.NameColumn.ConsumptionTax:
                        sbSQL.AppendFormat(" ConsumptionTax = {0}", (long)value);
                        break;

                    case (int)IOInputBillingData.NameColumn.OtherPrice:
                        sbSQL.AppendFormat(" OtherPrice = {0}", (long)value);
                        break;

                    case (int)IOInputBillingData.NameColumn.DeleteFlg:
                        sbSQL.AppendFormat(" DeleteFlg = {0}", (int)value);
                        break;

                }

                sbSQL.Append(", UpdateDate = NOW()");


                // A TargetDate or SeqNo of 0 drops that condition, so the update then covers every
                // matching row of the company.
                sbSQL.Append(CreatePrimarykeyString(CompanyCode, TargetDate,SeqNo));

                // クエリ実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        #endregion 更新

        #region 削除

        /// <summary>
        /// DBに請求明細データテーブルから削除
        /// </summary>
        /// <param name="AddSQLString">削除追加条件</param>
        /// <param name="bConnect">DB接続状態</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // AddSQLString follows the table name directly and needs a leading space. An empty
                // string deletes every row.
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM InputBillingData", AddSQLString);

                // クエリ実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }


        #endregion 削除

        #region その他（内部処理）

        /// <summary>
        /// クエリ結果をクラスに格納
        /// </summary>
        /// <param name="objwrk">クエリ結果</param>
        /// <param name="wrk">格納先クラス</param>
        public void Reader2Struct(object[] objwrk, ref InputBillingData wrk)
        {
            // Maps one row by position in NameColumn order, converting each value through ToString
            // and then parsing it. On the first failure the error is logged and swallowed. Fields
            // set earlier keep their new values, the remaining ones keep their old ones, and the
            // caller is not told.
            try
            {
                wrk.CompanyCode = int.Parse(objwrk[0].ToString());
                wrk.TargetDate = int.Parse(objwrk[1].ToString());
                wrk.SeqNo = int.Parse(objwrk[2].ToString());
                wrk.ConstructionCode = int.Parse(objwrk[3].ToString());
                // The names are taken as text without parsing. A database NULL becomes an empty
                // string here, whereas in the numeric fields it fails to parse.
                wrk.FieldName = objwrk[4].ToString();
                wrk.PersonName = objwrk[5].ToString();
                // Prices are parsed as Int64 to match the long properties and the long casts in
                // UpdateFeild.
                wrk.BillPrice = Int64.Parse(objwrk[6].ToString());
                wrk.ConsumptionTax = Int64.Parse(objwrk[7].ToString());
                wrk.OtherPrice = Int64.Parse(objwrk[8].ToString());
                wrk.DeleteFlg = int.Parse(objwrk[9].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[10].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[11].ToString());

            }
            catch (global::MySql.Data.MySqlClient.MySqlException mySqlEx)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), mySqlEx.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 検索条件文字列作成
        /// </summary>
        /// <param name="CompanyCode">会社コード</param>
        /// <param name="TargetDate">対象年月（YYYYMM）</param>
        /// <param name="SeqNo">連番</param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int CompanyCode, int TargetDate = 0, int SeqNo = 0)
        {
            // The clause has a leading space so it can follow a table name. TargetDate and SeqNo
            // are added only when greater than zero, so (1) gives " Where CompanyCode = 1", and
            // (1, 100, 3) adds " And TargetDate = 100 And SeqNo = 3". A SeqNo of 0 can never be
            // used as a filter.
            StringBuilder sb = new StringBuilder();

            try
            {
                sb.AppendFormat(" Where CompanyCode = {0}", CompanyCode);
                if (TargetDate > 0)
                {
                    sb.AppendFormat(" And TargetDate = {0}", TargetDate);
                }
                if (SeqNo > 0)
                {
                    sb.AppendFormat(" And SeqNo = {0}", SeqNo);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Selects the keyed rows with FOR UPDATE so that InnoDB holds row locks until the
        /// surrounding transaction ends. The rows read are not returned; only the success flag is.
        /// Zero for TargetDate or SeqNo widens the lock to every row matching the remaining
        /// conditions.
        /// </summary>
        public bool RowLock(int CompanyCode, int TargetDate,int SeqNo, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList readerArray = new ArrayList();

            try
            {

                sbSQL.AppendFormat("Select * From InputBillingData");
                // 条件文の追加
                sbSQL.Append(CreatePrimarykeyString(CompanyCode, TargetDate, SeqNo));

                // FOR UPDATE must be the last clause, and the semicolon ends the statement.
                sbSQL.Append(" For Update;");

                // クエリ実行
                if (!ExecuteReader(sbSQL.ToString(), ref readerArray, bConnect))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// SQL文字列リテラル用のエスケープ
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>エスケープ済み文字列</returns>
        private static string EscapeText(object value)
        {
            // Null becomes an empty string. Any other value is converted with ToString and passed
            // to MySqlHelper.EscapeString, which escapes characters such as quotes and
            // backslashes. The caller supplies the surrounding single quotes.
            return value == null ? string.Empty : global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value.ToString());
        }

        #endregion その他（内部処理）
    }
}
