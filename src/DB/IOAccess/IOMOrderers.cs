/*
 * Reads and writes rows of the OrderersMaster table by building MySQL statement text and passing
 * it to the inherited ExecuteReader and ExecuteNonQuery calls. The OrderersColumn enum is the one
 * column list: its declaration order sets the column order of the SELECT and INSERT lists, and
 * Reader2Struct reads each fetched object[] back by the enum's ordinals, so the three must stay in
 * step. Callers pass WHERE text as a raw string, usually from CreatePrimarykeyString, and it is
 * appended straight after the table name. The select, insert, update, delete and maximum queries
 * catch exceptions, log the message with the SQL built so far, and return false or 0;
 * Reader2Struct instead logs and rethrows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using log4net;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 注文者マスタ操作処理
    /// </summary>
    public class IOMOrderers : MySql.MySqlProcess
    {
        #region "変数／定数定義"

        /// <summary>
        /// ログ
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 注文者マスタテーブル情報列挙
        /// </summary>
        public enum OrderersColumn
        {
            /// <summary>区分</summary>
            OrderCotegory,
            /// <summary>管理コード</summary>
            OrderersCode,
            /// <summary>表示順</summary>
            DisplayOrder,
            /// <summary>表示</summary>
            OrderFlg,
            /// <summary>法人ステータス名称</summary>
            CorporateStatusName,
            /// <summary>法人ステータスポイント</summary>
            CorporateStatusPoint,
            /// <summary>注文者名1</summary>
            OrderersName1,
            /// <summary>注文者名2</summary>
            OrderersName2,
            /// <summary>部署名</summary>
            DepartmentName,
            /// <summary>担当者名</summary>
            ChargePersonName,
            /// <summary>郵便番号</summary>
            ZipCode,
            /// <summary>住所1</summary>
            Address1,
            /// <summary>住所2</summary>
            Address2,
            /// <summary>住所3</summary>
            Address3,
            /// <summary>電話番号</summary>
            PhoneNumber,
            /// <summary>FAX番号</summary>
            FaxNumber,
            /// <summary>メールアドレス</summary>
            MailAddress,
            /// <summary>備考</summary>
            Note,
            /// <summary>人物コード</summary>
            PersonCode,
            /// <summary>削除</summary>
            DeleteFlg,
            /// <summary>入力日</summary>
            EntryDate,
            /// <summary>更新日</summary>
            UpdateDate
        }
        #endregion

        #region "コンストラクタ"

        //============================================================================================================
        /// <summary>
        /// コンストラクタ
        /// </summary>
        //============================================================================================================
        public IOMOrderers() : base(DB.Core.DBCommon.Instance.DBConnectString)
        {
        }
        #endregion

        #region "publicメソッド"

        //============================================================================================================
        /// <summary>
        /// Select文の作成
        /// </summary>
        /// <returns>Select文</returns>
        //============================================================================================================
        private string CreateSelectSQL()
        {
            // Builds the column list from OrderersColumn in declaration order, so with the current
            // enum the result reads SELECT OrderCotegory, OrderersCode, ...,
            // DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s'), DATE_FORMAT(UpdateDate, '%Y/%m/%d
            // %H:%i:%s') FROM OrderersMaster, with no WHERE clause and no trailing space.
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT");

            //--------------------------------------------------------
            // 注文者マスタテーブルSELECT文
            //--------------------------------------------------------
            bool first = true;
            // strSql holds the enum member's name, which is used verbatim as the SQL column name,
            // so renaming a member changes the column that is read.
            string strSql = string.Empty;
            foreach (OrderersColumn arg in Enum.GetValues(typeof(OrderersColumn)))
            {
                strSql = arg.ToString();
                // The comma goes before every column but the first, so no trailing comma comes
                // before FROM.
                if (!first)
                {
                    sb.Append(",");
                }
                // The two date columns are matched by name and turned into text in a fixed
                // year/month/day hour:minute:second layout, which Reader2Struct reads back with
                // DateTime.Parse; a further date column added to the enum is selected raw unless
                // it is named here too.
                if (strSql.Equals("EntryDate") || strSql.Equals("UpdateDate"))
                {
                    sb.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", strSql);
                }
                else
                {
                    // Every other column is selected as it is, with a leading space that separates
                    // it from the comma or from the SELECT keyword.
                    sb.AppendFormat(" {0}", strSql);
                }
                first = false;
            }

            // The leading space keeps FROM apart from the last column; nothing follows the table
            // name, so appended WHERE text must begin with its own space.
            sb.Append(" FROM OrderersMaster");

            return sb.ToString();
        }

        //============================================================================================================
        /// <summary>
        /// SQL文字列値のエスケープ
        /// </summary>
        /// <param name="value">文字列値</param>
        /// <returns>エスケープ済み文字列</returns>
        //============================================================================================================
        private static string Escape(string value)
        {
            // MySqlHelper.EscapeString escapes quotes and backslashes so a value cannot end the
            // single-quoted literal that the insert and update statements wrap it in. A null
            // passes through as null, and AppendFormat writes a null argument as nothing, so a
            // null field is stored as an empty string ''.
            return value == null ? null : global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        //============================================================================================================
        /// <summary>
        /// Select実行
        /// </summary>
        /// <param name="AddSQLString">WHERE句文字列</param>
        /// <param name="data">注文者マスタ[リスト]</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>True:Select成功 / False:Select失敗</returns>
        //============================================================================================================
        public bool SelectAction(string AddSQLString, ref List<OrderersMaster> data, bool bConnect = true)
        {
            // Runs CreateSelectSQL plus the caller's WHERE text, then turns each returned object[]
            // into a new OrderersMaster through Reader2Struct and appends it to data. The list is
            // not cleared first, so entries already in it stay ahead of the new ones, and zero
            // matching rows still return true with data unchanged. A row that Reader2Struct cannot
            // parse throws into the catch below and returns false, possibly after earlier rows
            // were already added.
            StringBuilder sb = new StringBuilder();
            ArrayList ArrayData = new ArrayList();
            try
            {
                sb.Append(CreateSelectSQL());
                // AddSQLString is joined directly to "FROM OrderersMaster", so it must start with
                // a space, as the text from CreatePrimarykeyString does; an empty string selects
                // every row.
                sb.Append(AddSQLString);
                // ExecuteReader fills ArrayData with one object[] per row; its false result is
                // passed on here without being logged.
                if (!ExecuteReader(sb.ToString(), ref ArrayData, bConnect)) { return false; }

                foreach (object[] objwrk in ArrayData)
                {
                    var w_work = new OrderersMaster();

                    Reader2Struct(objwrk, ref w_work);
                    data.Add(w_work);
                }
                return true;
            }
            catch (Exception e)
            {
                // The log line includes the SQL text built so far, which shows the statement that
                // failed.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }

        //============================================================================================================
        /// <summary>
        /// Select実行
        /// </summary>
        /// <param name="AddSQLString">WHERE句文字列</param>
        /// <param name="data">注文者マスタ</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>True:Select成功 / False:Select失敗</returns>
        //============================================================================================================
        public bool SelectAction(string AddSQLString, ref OrderersMaster data, bool bConnect = true)
        {
            // Fills the caller's existing OrderersMaster from the first row only and ignores any
            // further rows, so the WHERE text is expected to pick out one record, for example the
            // text from CreatePrimarykeyString with both a category and a code.
            StringBuilder sb = new StringBuilder();
            ArrayList ArrayData = new ArrayList();
            try
            {
                sb.Append(CreateSelectSQL());
                sb.Append(AddSQLString);
                if (!ExecuteReader(sb.ToString(), ref ArrayData, bConnect)) { return false; }
                // With no matching row this returns false and leaves data untouched, so the return
                // value alone does not tell a missing record from a failed query.
                if (ArrayData.Count == 0) { return false; }

                foreach (object[] objwrk in ArrayData)
                {
                    Reader2Struct(objwrk, ref data);
                    // break stops after the first row; if two rows match, the one the database
                    // returns first wins.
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

        //============================================================================================================
        /// <summary>
        /// Insert実行
        /// </summary>
        /// <param name="data">注文者マスタ[リスト]</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>True:Insert成功 / False:Insert失敗</returns>
        //============================================================================================================
        public bool InsertAction(List<OrderersMaster> data, bool bConnect = true)
        {
            // Builds one multi-row statement, for two records INSERT INTO OrderersMaster
            // (OrderCotegory, ..., UpdateDate) VALUES (...), (...), and sends it in a single
            // ExecuteNonQuery call, so all rows are written by one statement.
            StringBuilder sb = new StringBuilder();
            try
            {
                //--------------------------------------------------------
                // 注文者マスタテーブルInsert文
                //--------------------------------------------------------
                bool first = true;
                sb.Append("INSERT INTO OrderersMaster");
                sb.Append(" (");
                // The column list comes from the enum in declaration order, while the values below
                // are appended by hand in that same order; adding, removing or reordering an enum
                // member needs matching changes in both insert methods and in Reader2Struct.
                foreach (OrderersColumn arg in Enum.GetValues(typeof(OrderersColumn)))
                {
                    if (!first)
                    {
                        sb.Append(", ");
                    }
                    // Column names are the enum member names, the same source the SELECT list
                    // uses.
                    sb.Append(arg.ToString());
                    first = false;
                }

                sb.Append(") VALUES");

                //--------------------------------------------------------
                // 注文者マスタテーブルInsert文（値指定）
                //--------------------------------------------------------
                first = true;
                // An empty list adds no value tuple, leaving the statement ending at VALUES when
                // it is executed.
                foreach (var work in data)
                {
                    // The first tuple opens with " (" and each later one with ", (", so tuples are
                    // comma separated.
                    if (first)
                    {
                        sb.Append(" (");
                    }
                    else
                    {
                        sb.Append(", (");
                    }

                    // Numeric fields are written unquoted through their default ToString; text
                    // fields go between single quotes after Escape.
                    sb.AppendFormat("  {0}", work.OrderCotegory);    //区分
                    sb.AppendFormat(", {0}", work.OrderersCode);      //管理コード
                    sb.AppendFormat(", {0}", work.DisplayOrder);      //表示順
                    sb.AppendFormat(", {0}", work.OrderFlg);          //表示
                    // Quoting follows each field's type, not its position: CorporateStatusName is
                    // quoted, and CorporateStatusPoint after it is numeric again.
                    sb.AppendFormat(",'{0}'", Escape(work.CorporateStatusName));      //法人ステータス名称
                    sb.AppendFormat(", {0}", work.CorporateStatusPoint);      //法人ステータスポイント
                    sb.AppendFormat(",'{0}'", Escape(work.OrderersName1));    //注文者名1
                    sb.AppendFormat(",'{0}'", Escape(work.OrderersName2));    //注文者名2
                    sb.AppendFormat(",'{0}'", Escape(work.DepartmentName));    //部署名
                    sb.AppendFormat(",'{0}'", Escape(work.ChargePersonName));    //担当者名
                    sb.AppendFormat(",'{0}'", Escape(work.ZipCode));          //郵便番号
                    sb.AppendFormat(",'{0}'", Escape(work.Address1));         //住所1
                    sb.AppendFormat(",'{0}'", Escape(work.Address2));         //住所2
                    sb.AppendFormat(",'{0}'", Escape(work.Address3));         //住所3
                    sb.AppendFormat(",'{0}'", Escape(work.PhoneNumber));      //電話番号
                    sb.AppendFormat(",'{0}'", Escape(work.FaxNumber));        //FAX番号
                    sb.AppendFormat(",'{0}'", Escape(work.MailAddress));      //メールアドレス
                    sb.AppendFormat(",'{0}'", Escape(work.Note));      //備考
                    // PersonCode and DeleteFlg follow the text fields, matching their enum
                    // positions after Note.
                    sb.AppendFormat(", {0}", work.PersonCode);        //人物コード
                    sb.AppendFormat(", {0}", work.DeleteFlg);         //削除
                    // The DateTime is written with its default ToString under the current culture
                    // and parsed by STR_TO_DATE with the pattern shown, so the insert relies on
                    // that culture writing year/month/day with a 24-hour time; EntryDate and
                    // UpdateDate are stored as the caller supplied them.
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);   //入力日
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);   //更新日
                    sb.Append(")");
                    first = false;
                }
                // Only exceptions are logged; a false from ExecuteNonQuery is returned silently.
                if (!ExecuteNonQuery(sb.ToString(), bConnect)) { return false; }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }

        //============================================================================================================
        /// <summary>
        /// Insert実行
        /// </summary>
        /// <param name="work">注文者マスタ</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>True:Insert成功 / False:Insert失敗</returns>
        //============================================================================================================
        public bool InsertAction(OrderersMaster work, bool bConnect = true)
        {
            // Builds the same statement as the list version with exactly one value tuple; the
            // column list and value order depend on the enum in the same way.
            StringBuilder sb = new StringBuilder();
            try
            {
                //--------------------------------------------------------
                // 注文者マスタテーブルInsert文
                //--------------------------------------------------------
                sb.Append("INSERT INTO OrderersMaster");
                sb.Append(" (");
                bool first = true;
                foreach (OrderersColumn arg in Enum.GetValues(typeof(OrderersColumn)))
                {
                    if (!first)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(arg.ToString());
                    first = false;
                }

                // VALUES and the opening parenthesis are written together because there is only
                // one tuple.
                sb.Append(") VALUES (");

                //--------------------------------------------------------
                // 注文者マスタテーブルInsert文（値指定）
                //--------------------------------------------------------
                sb.AppendFormat("  {0}", work.OrderCotegory);    //区分
                sb.AppendFormat(", {0}", work.OrderersCode);      //管理コード
                sb.AppendFormat(", {0}", work.DisplayOrder);      //表示順
                sb.AppendFormat(", {0}", work.OrderFlg);          //表示
                sb.AppendFormat(",'{0}'", Escape(work.CorporateStatusName));      //法人ステータス名称
                sb.AppendFormat(", {0}", work.CorporateStatusPoint);      //法人ステータスポイント
                sb.AppendFormat(",'{0}'", Escape(work.OrderersName1));    //注文者名1
                sb.AppendFormat(",'{0}'", Escape(work.OrderersName2));    //注文者名2
                sb.AppendFormat(",'{0}'", Escape(work.DepartmentName));    //部署名
                sb.AppendFormat(",'{0}'", Escape(work.ChargePersonName));    //担当者名
                sb.AppendFormat(",'{0}'", Escape(work.ZipCode));          //郵便番号
                sb.AppendFormat(",'{0}'", Escape(work.Address1));         //住所1
                sb.AppendFormat(",'{0}'", Escape(work.Address2));         //住所2
                sb.AppendFormat(",'{0}'", Escape(work.Address3));         //住所3
                sb.AppendFormat(",'{0}'", Escape(work.PhoneNumber));      //電話番号
                sb.AppendFormat(",'{0}'", Escape(work.FaxNumber));        //FAX番号
                sb.AppendFormat(",'{0}'", Escape(work.MailAddress));      //メールアドレス
                sb.AppendFormat(",'{0}'", Escape(work.Note));      //備考
                sb.AppendFormat(", {0}", work.PersonCode);        //人物コード
                sb.AppendFormat(", {0}", work.DeleteFlg);         //削除
                // The dates are handled as in the list insert, so here the caller's UpdateDate is
                // kept, unlike UpdateAction, which takes it from the server clock.
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);   //入力日
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);   //更新日
                sb.Append(")");
                // Only exceptions are logged; a false from ExecuteNonQuery is returned silently.
                if (!ExecuteNonQuery(sb.ToString(), bConnect)) { return false; }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }

        //============================================================================================================
        /// <summary>
        /// Update実行
        /// </summary>
        /// <param name="AddSQLString">WHERE句文字列</param>
        /// <param name="data">注文者マスタ</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>True:Update成功 / False:Update失敗</returns>
        //============================================================================================================
        public bool UpdateAction(string AddSQLString, OrderersMaster data, bool bConnect = true)
        {
            // Overwrites every column except EntryDate with the values from data and sets
            // UpdateDate to the database's NOW(), so EntryDate keeps its value from insertion and
            // data.UpdateDate is not used. OrderCotegory and OrderersCode are set too, so the
            // category and code of the matched rows can be changed by this call.
            StringBuilder sb = new StringBuilder();
            try
            {
                //--------------------------------------------------------
                // 注文者マスタテーブルUpdate文
                //--------------------------------------------------------
                sb.Append("UPDATE OrderersMaster");
                sb.Append(" SET");
                // SET names each column, so the order here need not follow the enum; Note comes
                // before MailAddress without effect.
                sb.AppendFormat("  OrderCotegory = {0}", data.OrderCotegory);       //区分
                sb.AppendFormat(", OrderersCode = {0}", data.OrderersCode);         //管理コード
                sb.AppendFormat(", DisplayOrder = {0}", data.DisplayOrder);         //表示順
                sb.AppendFormat(", OrderFlg = {0}", data.OrderFlg);                 //表示
                sb.AppendFormat(", CorporateStatusName = '{0}'", Escape(data.CorporateStatusName));         //法人ステータス名称
                sb.AppendFormat(", CorporateStatusPoint = {0}", data.CorporateStatusPoint);         //法人ステータスポイント
                sb.AppendFormat(", OrderersName1 = '{0}'", Escape(data.OrderersName1));     //注文者名1
                sb.AppendFormat(", OrderersName2 = '{0}'", Escape(data.OrderersName2));     //注文者名2
                sb.AppendFormat(", DepartmentName = '{0}'", Escape(data.DepartmentName));     //部署名
                sb.AppendFormat(", ChargePersonName = '{0}'", Escape(data.ChargePersonName));     //担当者名
                sb.AppendFormat(", ZipCode = '{0}'", Escape(data.ZipCode));                 //郵便番号
                sb.AppendFormat(", Address1 = '{0}'", Escape(data.Address1));               //住所1
                sb.AppendFormat(", Address2 = '{0}'", Escape(data.Address2));               //住所2
                sb.AppendFormat(", Address3 = '{0}'", Escape(data.Address3));               //住所3
                sb.AppendFormat(", PhoneNumber = '{0}'", Escape(data.PhoneNumber));         //電話番号
                sb.AppendFormat(", FaxNumber = '{0}'", Escape(data.FaxNumber));             //FAX番号
                sb.AppendFormat(", Note = '{0}'", Escape(data.Note));             //備考
                sb.AppendFormat(", MailAddress = '{0}'", Escape(data.MailAddress));         //メールアドレス
                sb.AppendFormat(", PersonCode = {0}", data.PersonCode);             //人物コード
                sb.AppendFormat(", DeleteFlg = {0}", data.DeleteFlg);               //削除
                // UpdateDate comes from the database server's clock, not from a value sent by the
                // client.
                sb.Append(", UpdateDate = NOW()");    //更新日
                // The WHERE text decides which rows change; an empty AddSQLString leaves the
                // statement without a WHERE clause, so every row in the table receives these
                // values.
                sb.Append(AddSQLString);
                if (!ExecuteNonQuery(sb.ToString(), bConnect)) { return false; }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }

        //============================================================================================================
        /// <summary>
        /// Delete実行
        /// </summary>
        /// <param name="AddSQLString">WHERE句文字列</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>True:Delete成功 / False:Delete失敗</returns>
        //============================================================================================================
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // Removes the matched rows from the table, which is separate from the DeleteFlg
                // column that the other statements read and write; with an empty AddSQLString the
                // statement has no WHERE clause and removes all rows.
                sb.AppendFormat("{0}{1}", "DELETE FROM OrderersMaster", AddSQLString);
                if (!ExecuteNonQuery(sb.ToString(), bConnect)) { return false; }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }

        //============================================================================================================
        /// <summary>
        /// リーダ変換<br />
        /// 注文者マスタクラスにセットしたObject[]の要素を
        /// プロパティにセットする処理
        /// </summary>
        /// <param name="objwrk">リーダー</param>
        /// <param name="wrk">注文者マスタ</param>
        //============================================================================================================
        public void Reader2Struct(object[] objwrk, ref OrderersMaster wrk)
        {
            try
            {
                // Each column is read by its OrderersColumn ordinal, so the object[] must be in
                // enum order, which holds only for rows from CreateSelectSQL. Any exception here
                // is logged and rethrown, so the calling select reports failure.
                wrk.OrderCotegory = Int32.Parse(objwrk[(int)OrderersColumn.OrderCotegory].ToString());
                wrk.OrderersCode = Int32.Parse(objwrk[(int)OrderersColumn.OrderersCode].ToString());
                wrk.DisplayOrder = Int32.Parse(objwrk[(int)OrderersColumn.DisplayOrder].ToString());
                wrk.OrderFlg = Int32.Parse(objwrk[(int)OrderersColumn.OrderFlg].ToString());
                // String columns are taken with ToString and are neither trimmed nor checked;
                // numeric columns go through Int32.Parse, which throws on any text that is not a
                // whole number within Int32 range.
                wrk.CorporateStatusName = objwrk[(int)OrderersColumn.CorporateStatusName].ToString();
                wrk.CorporateStatusPoint = Int32.Parse(objwrk[(int)OrderersColumn.CorporateStatusPoint].ToString());
                wrk.OrderersName1 = objwrk[(int)OrderersColumn.OrderersName1].ToString();
                wrk.OrderersName2 = objwrk[(int)OrderersColumn.OrderersName2].ToString();
                wrk.DepartmentName = objwrk[(int)OrderersColumn.DepartmentName].ToString();
                wrk.ChargePersonName = objwrk[(int)OrderersColumn.ChargePersonName].ToString();
                wrk.ZipCode = objwrk[(int)OrderersColumn.ZipCode].ToString();
                wrk.Address1 = objwrk[(int)OrderersColumn.Address1].ToString();
                wrk.Address2 = objwrk[(int)OrderersColumn.Address2].ToString();
                wrk.Address3 = objwrk[(int)OrderersColumn.Address3].ToString();
                wrk.PhoneNumber = objwrk[(int)OrderersColumn.PhoneNumber].ToString();
                wrk.FaxNumber = objwrk[(int)OrderersColumn.FaxNumber].ToString();
                wrk.MailAddress = objwrk[(int)OrderersColumn.MailAddress].ToString();
                wrk.Note = objwrk[(int)OrderersColumn.Note].ToString();
                wrk.PersonCode = Int32.Parse(objwrk[(int)OrderersColumn.PersonCode].ToString());
                wrk.DeleteFlg = Int32.Parse(objwrk[(int)OrderersColumn.DeleteFlg].ToString());
                // DateTime.Parse reads the year/month/day hour:minute:second text produced by
                // DATE_FORMAT in CreateSelectSQL, interpreted under the current culture.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)OrderersColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)OrderersColumn.UpdateDate].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException e)
            {
                // MySqlException is caught separately only to log it with a different prefix; both
                // branches use a bare throw, which keeps the original exception and its stack
                // trace.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), e.Message);
                throw;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), e.Message);
                throw;
            }
        }

        //============================================================================================================
        /// <summary>
        /// 注文者コードの最大値取得
        /// </summary>
        /// <param name="AddSQLString">WHERE文の文字列</param>
        /// <param name="bConnect">DB接続フラグ</param>
        /// <returns>注文者コードの最大値</returns>
        //============================================================================================================
        public int SelectMaxOrderersCodeCount(string AddSQLString, bool bConnect = true)
        {
            // Returns the largest OrderersCode among rows matching AddSQLString, for example "
            // Where OrderCotegory = 1" from CreatePrimarykeyString(1). IFNULL makes the query
            // yield 0 when no row matches, so a category with no orderers gives 0.
            StringBuilder sb = new StringBuilder();
            ArrayList ArrayData = new ArrayList();
            int max = 0;

            try
            {
                sb.Append("SELECT IFNULL(MAX(OrderersCode), 0) FROM OrderersMaster");
                sb.Append(AddSQLString);
                // A failed query and a caught exception both return 0, the same value as an empty
                // result, so callers cannot tell these cases apart.
                if (!ExecuteReader(sb.ToString(), ref ArrayData, bConnect)) { return max; }

                foreach (object[] objwrk in ArrayData)
                {
                    // A text value "null" is also mapped to 0; otherwise int.Parse converts the
                    // value, and because each row overwrites max, the last row's value would win
                    // if several rows came back.
                    if (objwrk[0].ToString().Equals("null"))
                    {
                        max = 0;
                    }
                    else
                    {
                        max = int.Parse(objwrk[0].ToString());
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
            }
            return max;
        }

        //============================================================================================================
        /// <summary>
        /// Primaryキーの文字列作成[ Where句もセットする ]
        /// </summary>
        /// <param name="OrderCotegory">区分</param>
        /// <param name="OrderersCode">注文者コード</param>
        /// <returns>Primaryキー文字列[ Where句 ]</returns>
        //============================================================================================================
        public string CreatePrimarykeyString(int OrderCotegory, int OrderersCode = 0)
        {
            // Produces WHERE text with a leading space, ready to append after the table name: (3,
            // 12) gives " Where OrderCotegory = 3 And OrderersCode = 12", while (3) or (3, 0)
            // gives " Where OrderCotegory = 3", which matches every orderer in that category.
            // Because 0 means no code filter, this method cannot build a condition for a single
            // orderer whose code is 0.
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.AppendFormat(" Where OrderCotegory = {0}", OrderCotegory);

                // 注文者コードが０の場合は条件指定しない
                if (OrderersCode != 0)
                {
                    sb.AppendFormat(" And OrderersCode = {0}", OrderersCode);
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
            }
            return sb.ToString();
        }

        //============================================================================================================
        /// <summary>
        /// 表示順の最大値を取得する
        /// </summary>
        /// <param name="AddSQLString">WHERE句文字列</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>表示順の最大値</returns>
        //============================================================================================================
        public int GetMaxDisplayOrder(string AddSQLString, bool bConnect = true)
        {
            // Works like SelectMaxOrderersCodeCount but over DisplayOrder: IFNULL gives 0 when
            // nothing matches, and query failures and caught exceptions also come back as 0.
            StringBuilder sb = new StringBuilder();
            ArrayList ArrayData = new ArrayList();
            var maxDisplayOrder = 0;

            try
            {
                sb.Append("SELECT IFNULL(MAX(DisplayOrder), 0) FROM OrderersMaster");
                sb.Append(AddSQLString);
                if (!ExecuteReader(sb.ToString(), ref ArrayData, bConnect)) { return maxDisplayOrder; }

                foreach (object[] objwrk in ArrayData)
                {
                    if (objwrk[0].ToString().Equals("null"))
                    {
                        maxDisplayOrder = 0;
                    }
                    else
                    {
                        // The aggregate returns one value, so for matching rows with DisplayOrder
                        // 1, 4 and 2 the single row holds 4 and that is returned.
                        maxDisplayOrder = int.Parse(objwrk[0].ToString());
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
            }
            return maxDisplayOrder;
        }
        #endregion
    }
}
