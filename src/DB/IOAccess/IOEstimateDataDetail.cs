/*
 * Builds and runs the MySQL statements for the EstimateDataDetail table and converts its rows to
 * and from EstimateDataDetail values. Every statement is built as text: a fixed base from this
 * class, plus an optional condition string from the caller, often the one CreatePrimarykeyString
 * returns. That text is passed to ExecuteReader or ExecuteNonQuery from MySqlProcess. Read rows
 * come back as object arrays that Reader2Struct unpacks by position, so the TableColumn order, the
 * SELECT column order and the INSERT column and value order must stay in step. Failures are logged
 * with the SQL text and reported as false, 0 or an empty string instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// EstimateDataDetailテーブルの操作を定義するクラス
    /// </summary>
    public class IOEstimateDataDetail : MySqlProcess
    {
         /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOEstimateDataDetail()
            : base(DBCommon.Instance.DBConnectString)
        { 
        }

        /// <summary>
        /// Shared by all instances. Every error path writes to it with the method name and message,
        /// and with the SQL text where one was being built.
        /// </summary>
        private static readonly log4net.ILog logger =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Member order matters. The ordinals index the reader arrays in Reader2Struct, match the
        /// column order written by CreateSelectSQL, supply the INSERT column list by name in both
        /// InsertAction overloads, and give UpdateFeild its field numbers. Adding or moving a
        /// member means changing all of these together.
        /// </summary>
        public enum TableColumn
        {
            /// <summary>
            /// Starts at 0 so each ordinal equals the zero-based position of the column in a result
            /// row.
            /// </summary>
            ConstructionCode = 0,
            PageCount,
            LineCount,
            DataType,
            ComponentCode,
            ItemCode,
            SpecCode,
            ItemName,
            SpecName,
            UnitCount,
            UnitName,
            UnitPrice,
            LineTotal,
            Note,
            CompanyCode,
            MyExpensesFlg,
            InputFlg,
            EntryDate,
            UpdateDate
        }

        /// <summary>
        /// Select文の生成
        /// </summary>
        /// <returns>SQL文</returns>
        private string CreateSelectSQL()
        {
            // Yields a SELECT with no trailing space or condition, so callers append text that
            // begins with a space, such as " Where ConstructionCode = 12".
            StringBuilder sb = new StringBuilder();

            //Select区
            sb.Append("SELECT");
            sb.Append("  ConstructionCode");
            sb.Append(", PageCount");
            sb.Append(", LineCount");
            sb.Append(", DataType");
            sb.Append(", ComponentCode");
            sb.Append(", ItemCode");
            sb.Append(", SpecCode");
            sb.Append(", ItemName");
            sb.Append(", SpecName");
            sb.Append(", UnitCount");
            sb.Append(", UnitName");
            sb.Append(", UnitPrice");
            sb.Append(", LineTotal");
            sb.Append(", Note");
            sb.Append(", CompanyCode");
            sb.Append(", MyExpensesFlg");
            sb.Append(", InputFlg");
            // The two date columns come back as formatted text, which Reader2Struct parses with
            // DateTime.Parse. RecordCopyAction strips these wrappers by matching this exact text,
            // so changing the format string here also changes copying.
            sb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            sb.Append(" FROM EstimateDataDetail");

            return sb.ToString();
        }

         /// <summary>
        /// Select文の発行
        /// </summary>
        /// <param name="AddSQLString">抽出条件を生成された文字列を指定する</param>
        /// <param name="bConnect">DB接続フラグを指定する</param>
        /// <returns>trueのときは、処理成功</returns>
        public bool SelectAction(string AddSQLString, ref List<EstimateDataDetail> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            // Filled by ExecuteReader with one object array per row, in CreateSelectSQL column
            // order.
            System.Collections.ArrayList alReader = new System.Collections.ArrayList();

            try
            {
                // SQL文作成
                sb.Append(this.CreateSelectSQL());
                // The caller's condition is appended verbatim, so it must start with a space. An
                // empty string selects every row of the table.
                sb.Append(AddSQLString);

                // SQL文発行
                if (!this.ExecuteReader(sb.ToString(), ref alReader, bConnect))
                {
                    // A failed read returns false and adds nothing to data.
                    return false;
                }

                // コレクション編集
                foreach (object[] objWrk in alReader)
                {
                    // A new value per row keeps each list entry separate. The list is never
                    // cleared here, so entries already in it stay in front and repeated calls
                    // accumulate rows.
                    EstimateDataDetail wrk = new EstimateDataDetail();
                    // Reader2Struct logs and swallows conversion errors. A row that fails to
                    // convert is still added, with whatever fields were set before the failure.
                    this.Reader2Struct(objWrk, ref wrk);

                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a row that is not an object array, ends here with the
                // full SQL logged and false returned.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// Select文の発行
        /// </summary>
        /// <param name="AddSQLString">抽出条件を生成された文字列を指定する</param>
        /// <param name="bConnect">DB接続フラグを指定する</param>
        /// <returns>trueのときは、処理成功</returns>
        public bool SelectAction(string AddSQLString, ref EstimateDataDetail data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            System.Collections.ArrayList alReader = new System.Collections.ArrayList();

            try
            {
                // SQL文作成
                sb.Append(CreateSelectSQL());
                sb.Append(AddSQLString);

                // SQL文発行
                if (!ExecuteReader(sb.ToString(), ref alReader, bConnect))
                {
                    return false;
                }
                // An empty result is reported as false, the same as a failed query, and data is
                // left as the caller passed it.
                if (alReader.Count == 0)
                {
                    return false;
                }

                // コレクション編集
                foreach (object[] objWrk in alReader)
                {
                    // Only the first row is copied; the break ignores any further matches. If the
                    // condition matches several rows, the one used depends on the order the
                    // database returns them.
                    this.Reader2Struct(objWrk, ref data);

                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return false; ;
            }
        }

        /// <summary>
        /// insert文の生成
        /// </summary>
        /// <param name="work">ワーク構造体を指定する</param>
        /// <param name="bConnect">DB接続フラグを指定する</param>
        /// <returns>trueのときは、処理成功</returns>
        public bool InsertAction(EstimateDataDetail work, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // True only before the first column name, so the separator goes between names and
                // never before the first.
                bool bDelimiter = true;

                sb.Append("INSERT INTO EstimateDataDetail");
                sb.Append(" (");

                // Enum.GetValues returns members in ordinal order, so the column list runs from
                // ConstructionCode to UpdateDate. The values below must follow that same order.
                foreach (TableColumn column in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bDelimiter)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(column.ToString());
                    bDelimiter = false;
                }
                
                sb.Append(") VALUES (");
                // Numeric fields are written unquoted in their default string form.
                sb.AppendFormat("  {0}", work.ConstructionCode);
                sb.AppendFormat(", {0}", work.PageCount);
                sb.AppendFormat(", {0}", work.LineCount);
                sb.AppendFormat(", {0}", work.DataType);
                sb.AppendFormat(", {0}", work.ComponentCode);
                sb.AppendFormat(", {0}", work.ItemCode);
                sb.AppendFormat(", {0}", work.SpecCode);
                // Commas and apostrophes in the name are first turned into their full-width forms,
                // then the result is escaped for MySQL. For example, an ItemName of "Pipe, 20'" is
                // stored as "Pipe， 20’". A null name throws here and the call returns false.
                sb.AppendFormat(",'{0}'", MySqlHelper.EscapeString(work.ItemName.Replace(",","，").Replace("'","’")));
                sb.AppendFormat(",'{0}'", MySqlHelper.EscapeString(work.SpecName.Replace(",", "，").Replace("'", "’")));
                sb.AppendFormat(", {0}", work.UnitCount);
                // UnitName is escaped but keeps its commas and apostrophes as typed, unlike
                // ItemName, SpecName and Note.
                sb.AppendFormat(",'{0}'", MySqlHelper.EscapeString(work.UnitName));
                sb.AppendFormat(", {0}", work.UnitPrice);
                sb.AppendFormat(", {0}", work.LineTotal);
                sb.AppendFormat(",'{0}'", MySqlHelper.EscapeString(work.Note.Replace(",", "，").Replace("'", "’")));
                sb.AppendFormat(", {0}", work.CompanyCode);
                sb.AppendFormat(", {0}", work.MyExpensesFlg);
                sb.AppendFormat(", {0}", work.InputFlg);
                // The DateTime is written in its default string form and parsed by STR_TO_DATE
                // with this pattern, so the two must agree for the stored date to be right.
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sb.Append(")");

                // bConnect is passed on unchanged to the base class, as in every statement this
                // class runs.
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// Insert文を発行する（Bulk）
        /// </summary>
        /// <param name="data">ワーク構造体のリストを指定する</param>
        /// <param name="bConnect">DB接続フラグを指定する</param>
        /// <returns>trueのときは、処理成功</returns>
        public bool InsertAction(List<EstimateDataDetail> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                bool bDelimiter = true;

                sb.Append("INSERT INTO EstimateDataDetail");
                sb.Append(" (");

                foreach (TableColumn column in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bDelimiter)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(column.ToString());
                    bDelimiter = false;
                }

                // One INSERT carries every row as a comma-separated list of tuples. For three
                // items the text ends VALUES ( ... ), ( ... ), ( ... ).
                sb.Append(") VALUES");

                // True only for the first item, which opens with " (", while later items open with
                // ", (".
                bool bDetail = true;
                foreach (EstimateDataDetail work in data)
                {
                    if (bDetail) 
                    { 
                        sb.Append(" ("); 
                    }
                    else
                    {
                        sb.Append(", (");
                    }
                    sb.AppendFormat("  {0}", work.ConstructionCode);
                    sb.AppendFormat(", {0}", work.PageCount);
                    sb.AppendFormat(", {0}", work.LineCount);
                    sb.AppendFormat(", {0}", work.DataType);
                    sb.AppendFormat(", {0}", work.ComponentCode);
                    sb.AppendFormat(", {0}", work.ItemCode);
                    sb.AppendFormat(", {0}", work.SpecCode);
                    // Uses the same full-width replacement and escaping as the single-row insert.
                    // A change to value handling there must be repeated here so both paths store
                    // the same text.
                    sb.AppendFormat(",'{0}'", MySqlHelper.EscapeString(work.ItemName.Replace(",", "，").Replace("'", "’")));
                    sb.AppendFormat(",'{0}'", MySqlHelper.EscapeString(work.SpecName.Replace(",", "，").Replace("'", "’")));
                    sb.AppendFormat(", {0}", work.UnitCount);
                    sb.AppendFormat(",'{0}'", MySqlHelper.EscapeString(work.UnitName));
                    sb.AppendFormat(", {0}", work.UnitPrice);
                    sb.AppendFormat(", {0}", work.LineTotal);
                    sb.AppendFormat(",'{0}'", MySqlHelper.EscapeString(work.Note.Replace(",", "，").Replace("'", "’")));
                    sb.AppendFormat(", {0}", work.CompanyCode);
                    sb.AppendFormat(", {0}", work.MyExpensesFlg);
                    sb.AppendFormat(", {0}", work.InputFlg);
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sb.Append(")");

                    bDetail = false;
                }

                // All rows go out in one statement, so the error log on failure holds the whole
                // batch.
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// Update文の生成
        /// </summary>
        /// <param name="data">ワーク構造体を指定する</param>
        /// <param name="AddSQLString">抽出条件を生成された文字列を指定する</param>
        /// <param name="bConnect">DB接続フラグを指定する</param>
        /// <returns>trueのときは、処理成功</returns>
        public bool UpdateAction(string AddSQLString, EstimateDataDetail data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // Rewrites every column except EntryDate from data, so any field the caller did
                // not load is overwritten with whatever data holds.
                sb.Append("UPDATE EstimateDataDetail");
                sb.Append(" SET");
                // The key columns are written too, so the same call can move a row to a new
                // ConstructionCode, PageCount or LineCount when the condition matches its old key.
                sb.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode);
                sb.AppendFormat(",PageCount = {0}", data.PageCount);
                sb.AppendFormat(",LineCount = {0}", data.LineCount);
                sb.AppendFormat(",DataType = {0}", data.DataType);
                sb.AppendFormat(",ComponentCode = {0}", data.ComponentCode);
                sb.AppendFormat(",ItemCode = {0}", data.ItemCode);
                sb.AppendFormat(",SpecCode = {0}", data.SpecCode);
                sb.AppendFormat(",ItemName = '{0}'", MySqlHelper.EscapeString(data.ItemName.Replace(",", "，").Replace("'", "’")));
                sb.AppendFormat(",SpecName = '{0}'", MySqlHelper.EscapeString(data.SpecName.Replace(",", "，").Replace("'", "’")));
                sb.AppendFormat(",UnitCount = {0}", data.UnitCount);
                sb.AppendFormat(",UnitName = '{0}'", MySqlHelper.EscapeString(data.UnitName));
                sb.AppendFormat(",UnitPrice = {0}", data.UnitPrice);
                sb.AppendFormat(",LineTotal = {0}", data.LineTotal);
                sb.AppendFormat(",Note = '{0}'", MySqlHelper.EscapeString(data.Note.Replace(",", "，").Replace("'", "’")));
                sb.AppendFormat(",CompanyCode = {0}", data.CompanyCode);
                sb.AppendFormat(",MyExpensesFlg = {0}", data.MyExpensesFlg);
                sb.AppendFormat(",InputFlg = {0}", data.InputFlg);
                // UpdateDate is set by the server clock; data.UpdateDate is not used, and
                // EntryDate keeps its stored value.
                sb.Append(", UpdateDate = NOW()");

                // Without a condition, every row in the table gets the same values.
                // CreatePrimarykeyString(code, page, line) narrows the update to one line.
                sb.Append(AddSQLString);

                if (!this.ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// Delete文の生成
        /// </summary>
        /// <param name="AddSQLString">抽出条件を生成された文字列を指定する</param>
        /// <param name="bConnect">DB接続フラグを指定する</param>
        /// <returns>trueのときは、処理成功</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // The condition is joined with no space, so AddSQLString must begin with one. For
                // example, CreatePrimarykeyString(12) gives " Where ConstructionCode = 12", which
                // deletes every page and line under code 12. An empty string deletes every row.
                sb.AppendFormat("{0}{1}", "DELETE FROM EstimateDataDetail", AddSQLString);

                if (!this.ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// Update文の生成（指定した項目を更新する)
        /// </summary>
        /// <param name="ConstructionCode">工事コードを指定する</param>
        /// <param name="FeildNo">変更項目を指定する</param>
        /// <param name="value">変更内容を指定する</param>
        /// <param name="bConnect">DB接続フラグを指定する</param>
        /// <returns>trueのときは、処理成功</returns>
        public bool UpdateFeild(int ConstructionCode, int FeildNo, object value, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                sb.Append("UPDATE EstimateDataDetail");
                sb.Append(" SET");

                // FeildNo is compared with TableColumn ordinals, so callers pass
                // (int)TableColumn.X. Only the columns from ConstructionCode to InputFlg have a
                // case.
                switch (FeildNo)
                {
                    case (int)TableColumn.ConstructionCode:
                        // The unboxing cast needs value to hold exactly an int. A long, a string
                        // or null raises an exception, which the catch turns into false.
                        sb.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
                        break;
                    
                    case (int)TableColumn.PageCount:
                        sb.AppendFormat(" PageCount = {0}", ((int)value).ToString());
                        break;
                    
                    case (int)TableColumn.LineCount:
                        sb.AppendFormat(" LineCount = {0}", ((int)value).ToString());
                        break;
                    
                    case (int)TableColumn.DataType:
                        sb.AppendFormat(" DataType = {0}", ((int)value).ToString());
                        break;
                    
                    case (int)TableColumn.ComponentCode:
                        sb.AppendFormat(" ComponentCode = {0}", ((int)value).ToString());
                        break;
                    
                    case (int)TableColumn.ItemCode:
                        sb.AppendFormat(" ItemCode = {0}", ((int)value).ToString());
                        break;
                    
                    case (int)TableColumn.SpecCode:
                        sb.AppendFormat(" SpecCode = {0}", ((int)value).ToString());
                        break;
                    
                    case (int)TableColumn.ItemName:
                        // Text fields are escaped here, but unlike UpdateAction their commas and
                        // apostrophes are not replaced with full-width forms.
                        sb.AppendFormat(" ItemName = '{0}'", MySqlHelper.EscapeString(value.ToString()));
                        break;
                    
                    case (int)TableColumn.SpecName:
                        sb.AppendFormat(" SpecName = '{0}'", MySqlHelper.EscapeString(value.ToString()));
                        break;
                    
                    case (int)TableColumn.UnitCount:
                        // Double columns need value to box a double. A boxed int such as 3 fails
                        // the cast, while 3.0 passes.
                        sb.AppendFormat(" UnitCount = {0}", ((double)value).ToString());
                        break;
                    
                    case (int)TableColumn.UnitName:
                        sb.AppendFormat(" UnitName = '{0}'", MySqlHelper.EscapeString(value.ToString()));
                        break;
                    
                    case (int)TableColumn.UnitPrice:
                        sb.AppendFormat(" UnitPrice = {0}", ((double)value).ToString());
                        break;
                    
                    case (int)TableColumn.LineTotal:
                        sb.AppendFormat(" LineTotal = {0}", ((double)value).ToString());
                        break;
                    
                    case (int)TableColumn.Note:
                        sb.AppendFormat(" Note = '{0}'", MySqlHelper.EscapeString(value.ToString()));
                        break;
                    
                    case (int)TableColumn.CompanyCode:
                        sb.AppendFormat(" CompanyCode = {0}", ((int)value).ToString());
                        break;
                    
                    case (int)TableColumn.MyExpensesFlg:
                        sb.AppendFormat(" MyExpensesFlg = {0}", ((int)value).ToString());
                        break;
                    
                    case (int)TableColumn.InputFlg:
                        sb.AppendFormat(" InputFlg = {0}", ((int)value).ToString());
                        break;
                }
                // Sets UpdateDate in the same statement, so the timestamp changes together with
                // the field.
                sb.Append(", UpdateDate = NOW()");

                // Page and line are passed as 0, which CreatePrimarykeyString leaves out. The
                // field therefore changes on every row of the construction code, not on one line.
                sb.Append(this.CreatePrimarykeyString(ConstructionCode, 0, 0));

                if (!this.ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// データーリーダを構造体にセットする
        /// </summary>
        /// <param name="objwrk">object配列を指定する</param>
        /// <param name="wrk">出力用の構造体を指定する</param>
        public void Reader2Struct(object[] objwrk, ref EstimateDataDetail wrk)
        {
            try
            {
                // Each value is read by its TableColumn ordinal, which assumes objwrk follows the
                // CreateSelectSQL column order. int.Parse throws on empty text, and the generic
                // catch below logs that.
                wrk.ConstructionCode = int.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());
                wrk.PageCount = int.Parse(objwrk[(int)TableColumn.PageCount].ToString());
                wrk.LineCount = int.Parse(objwrk[(int)TableColumn.LineCount].ToString());
                wrk.DataType = int.Parse(objwrk[(int)TableColumn.DataType].ToString());
                wrk.ComponentCode = int.Parse(objwrk[(int)TableColumn.ComponentCode].ToString());
                wrk.ItemCode = int.Parse(objwrk[(int)TableColumn.ItemCode].ToString());
                wrk.SpecCode = int.Parse(objwrk[(int)TableColumn.SpecCode].ToString());
                // ToString on a DBNull gives an empty string, so NULL text columns become empty.
                wrk.ItemName = objwrk[(int)TableColumn.ItemName].ToString();
                wrk.SpecName = objwrk[(int)TableColumn.SpecName].ToString();
                wrk.UnitCount = CommonMotions.cnvDouble(objwrk[(int)TableColumn.UnitCount]);
                wrk.UnitName = objwrk[(int)TableColumn.UnitName].ToString();
                wrk.UnitPrice = CommonMotions.cnvDouble(objwrk[(int)TableColumn.UnitPrice]);
                wrk.LineTotal = CommonMotions.cnvDouble(objwrk[(int)TableColumn.LineTotal]);
                wrk.Note = objwrk[(int)TableColumn.Note].ToString();
                wrk.CompanyCode = int.Parse(objwrk[(int)TableColumn.CompanyCode].ToString());
                wrk.MyExpensesFlg = int.Parse(objwrk[(int)TableColumn.MyExpensesFlg].ToString());
                wrk.InputFlg = int.Parse(objwrk[(int)TableColumn.InputFlg].ToString());
                // Parses the year/month/day hour:minute:second text produced by DATE_FORMAT in the
                // SELECT.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException ex)
            {
                // If a conversion throws, earlier fields keep their new values and later ones keep
                // what wrk held before. The caller is not told.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 構造体の初期化を行う
        /// </summary>
        /// <param name="wrk">初期化したい構造体を指定する</param>
        public void ClearStruct(ref EstimateDataDetail wrk)
        {
            try
            {
                // Resets numbers to 0 and text to empty, so a cleared value has no null strings
                // when passed to InsertAction or UpdateAction.
                wrk.ConstructionCode = 0;
                wrk.PageCount = 0;
                wrk.LineCount = 0;
                wrk.DataType = 0;
                wrk.ComponentCode = 0;
                wrk.ItemCode = 0;
                wrk.SpecCode = 0;
                wrk.ItemName = string.Empty;
                wrk.SpecName = string.Empty;
                wrk.UnitCount = 0.0;
                wrk.UnitName = string.Empty;
                wrk.UnitPrice = 0.0;
                wrk.LineTotal = 0.0;
                wrk.Note = string.Empty;
                wrk.CompanyCode = 0;
                wrk.MyExpensesFlg = 0;
                wrk.InputFlg = 0;
                // Both dates take the current local time from separate DateTime.Now reads, so they
                // can differ slightly.
                wrk.EntryDate = DateTime.Now;
                wrk.UpdateDate = DateTime.Now;
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        
        /// <summary>
        /// 最終行回数の検索
        /// </summary>
        /// <param name="AddSQLString">抽出条件を生成された文字列を指定する</param>
        /// <param name="bConnect">DB接続フラグを指定する</param>
        /// <returns>最終行番号</returns>
        public int SelectMaxLineCodeCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            System.Collections.ArrayList alReader = new System.Collections.ArrayList();
            int iMaxLine = 0;

            try
            {
                sb.AppendFormat("SELECT IFNULL(MAX(LineCount), 0) FROM EstimateDataDetail{0}", AddSQLString);

                // SQL文発行
                if (!this.ExecuteReader(sb.ToString(), ref alReader, bConnect))
                {
                    // A failed query returns 0, the same as a condition with no rows, so the
                    // result alone cannot tell the two apart.
                    return iMaxLine;
                }

                // オブジェクトの編集
                foreach (object[] work in alReader)
                {
                    // A value whose text is "null" is treated as 0; otherwise the text is parsed
                    // as an int.
                    if (work[0].ToString().Equals("null"))
                    {
                        iMaxLine = 0;
                    }
                    else
                    {
                        iMaxLine = int.Parse(work[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
            }

            // After an exception is logged, 0 is returned, because the single parse is the only
            // step that sets iMaxLine.
            return iMaxLine;
        }

        /// <summary>
        /// 主キー文字列の生成
        /// </summary>
        /// <param name="ConstructionCode">工事コードを指定する</param>
        /// <param name="PageCount">ページ番号を指定する</param>
        /// <param name="LineCount">行番号を指定する</param>
        /// <returns>Where文</returns>
        public string CreatePrimarykeyString(int ConstructionCode, int PageCount = 0, int LineCount = 0)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // Always begins with a space, so the result can be appended directly to any
                // statement built here.
                sb.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);
                if (PageCount != 0)
                {
                    sb.AppendFormat(" And PageCount = {0}", PageCount);
                }
                if (LineCount != 0)
                {
                    sb.AppendFormat(" And LineCount = {0}", LineCount);
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                // An empty string returned here makes a caller's UPDATE or DELETE apply to the
                // whole table.
                return string.Empty;
            }
        }

        /// <summary>
        /// レコードコピー
        /// </summary>
        /// <param name="FromCode">コピー元コードを指定する</param>
        /// <param name="ToCode">コピー先コードを指定する</param>
        /// <param name="bConnect">DB接続フラグを指定する</param>
        /// <returns>trueのときは、処理成功</returns>
        public bool RecordCopyAction(int FromCode, int ToCode, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // SQL文作成
                //UPDATE・・・一部のパラメータが飛んでいくため、INSERT文を使用して処理する。
                sb.Append("Insert Into EstimateDataDetail ");
                // Turns the SELECT into the source of an INSERT ... SELECT. Every ConstructionCode
                // in the column list becomes the literal ToCode, and the DATE_FORMAT wrappers are
                // removed so the raw dates are copied. For ToCode 200, the list starts "SELECT
                // 200, PageCount" and ends "EntryDate, UpdateDate FROM EstimateDataDetail".
                sb.Append(this.CreateSelectSQL().Replace("ConstructionCode",ToCode.ToString()).Replace("DATE_FORMAT(", "").Replace(", '%Y/%m/%d')", "").Replace(", '%Y/%m/%d %H:%i:%s')", ""));
                // The WHERE is appended after the replacement, so it still names the
                // ConstructionCode column and picks the FromCode rows. For FromCode 100, every
                // page and line of 100 is copied to 200 with the same PageCount, LineCount, other
                // fields and dates.
                sb.Append(this.CreatePrimarykeyString(FromCode, 0, 0));

                // SQL文発行
                if (!this.ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    // A failed insert returns false, and the rows under FromCode are left as they
                    // were.
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return false;
            }
        }
    }
}
