/*
 * Reads and writes rows of the SalesGraphData table with the same pattern as the other table
 * classes. SQL text is assembled in a StringBuilder and run through the inherited ExecuteReader or
 * ExecuteNonQuery with bConnect. Exceptions are logged with the partial SQL and turned into false.
 * DataName is the only text column, and it passes through EscapeText before being placed inside
 * quotes. SalesDataDays is a date without time, sent as ToShortDateString text.
 * CreatePrimarykeyString leaves out any condition whose argument is 0 or DateTime.MinValue, so it
 * can select one row or a wider set.
 */
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.DataModel;
using ProcessManagement.DB.MySql;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using ProcessManagement.Common;
using ProcessManagement.DB.Core;

namespace ProcessManagement.DB.IOAccess
{
    public class IOSalesGraphData : MySqlProcess
    {
        /// <summary>
        /// Every instance connects with the connection string held by DBCommon.Instance, passed to
        /// the MySqlProcess base.
        /// </summary>
        public IOSalesGraphData() : base(DBCommon.Instance.DBConnectString) { }

        #region メンバー変数
        /// <summary>
        /// Shared static logger named after the declaring type; all catch blocks here log to it
        /// instead of rethrowing.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Order matters: both INSERT methods build their column list from Enum.GetValues in this
        /// order and write values in the same order. The SELECT in SelectAction, read by
        /// Reader2Struct's indices 0–10, lists the columns in the same sequence.
        /// </summary>
        public enum NameColumn
        {
            GraphDataCode, //グラフデータコード 
            ConstructionPeriod, //工期 
            SalesDataDays,  //基準日付 
            DisplayOrder, //表示順 
            DataName, //データ名称 
            SalesAmount, //売上金額 
            AdministrativeExpense, //販管費  
            GrossProfit, //粗利  
            NetIncome, //経常利益 
            ENTRYDATE,
            UPDATEDATE
        }
        #endregion

        /// <summary>
        /// 文字列値をSQLリテラル用にエスケープする
        /// </summary>
        private static string EscapeText(string value)
        {
            // MySqlHelper.EscapeString escapes quotes and backslashes so the text can sit between
            // the single quotes the callers add. A null stays null, and composite formatting
            // writes a null argument as nothing, so a null DataName is stored as ''.
            return value == null ? null : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// 読み込む売上グラフＳＥＬＥＣＴ文の実行<br />
        /// </summary>
        /// <param name="AddSQLString">SELECT文に付加するSQL文</param>
        /// <param name="data">読み込まれた値</param>
        /// <returns>実行</returns>
        public bool SelectAction(string AddSQLString, ref List<SalesGraphData> data, bool bConnect = true)
        {
            // Rows are appended to the caller's list without clearing it. SalesDataDays is
            // returned as year/month/day text only, while the two stamps keep their time. No space
            // follows the table name, so AddSQLString must begin with one, as
            // CreatePrimarykeyString's output does.
            StringBuilder sbSQL = new StringBuilder();
            ArrayList readerList = new ArrayList();

            try
            {
                // 共通のSELECT句を作成する
                sbSQL.Append("SELECT");
                sbSQL.Append(" GraphDataCode,"); //グラフデータコード 
                sbSQL.Append(" ConstructionPeriod,"); //工期 
                sbSQL.Append(" DATE_FORMAT(SalesDataDays, '%Y/%m/%d'),");  //基準日付 
                sbSQL.Append(" DisplayOrder,"); //表示順 
                sbSQL.Append(" DataName,"); //データ名称 
                sbSQL.Append(" SalesAmount,"); //売上金額 
                sbSQL.Append(" AdministrativeExpense,"); //販管費  
                sbSQL.Append(" GrossProfit,"); //粗利  
                sbSQL.Append(" NetIncome,"); //経常利益 
                sbSQL.Append(" DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s'),");
                sbSQL.Append(" DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
                sbSQL.Append(" FROM SalesGraphData");

                //ＳＥＬＥＣＴ文に付加するSQL文を連結する。
                sbSQL.Append(AddSQLString);

                //データリーダーの取得
                if (!ExecuteReader(sbSQL.ToString(), ref readerList, bConnect))
                {
                    // A failed read returns before any row is added, so data is unchanged.
                    return false;
                }

                // 読み込んだデータをListに登録する
                foreach (object[] objwrk in readerList)
                {
                    SalesGraphData wrk = new SalesGraphData();
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception exp)
            {
                // エラー処理
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// Inserts one row, with columns from NameColumn and values written in that same order. The
        /// entry and update stamps are taken from data rather than from the server clock.
        /// </summary>
        public bool InsertOneAction(SalesGraphData data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // 構築中の文章にテーブル名を追加
                bool isFirstNotFlg = true;
                sbSQL.Append("INSERT INTO SalesGraphData");
                sbSQL.Append(" (");

                foreach (NameColumn item in System.Enum.GetValues(typeof(NameColumn)))
                {
                    if (isFirstNotFlg == false)
                    {
                        sbSQL.Append(", ");
                    }

                    sbSQL.Append(item.ToString());
                    isFirstNotFlg = false;
                }

                sbSQL.Append(") VALUES (");

                sbSQL.AppendFormat(" {0}", data.GraphDataCode.ToString());
                sbSQL.AppendFormat(",{0}", data.ConstructionPeriod.ToString());
                // The short date text goes through DATE_FORMAT with '%Y/%m/%d'. MySQL must read
                // ToShortDateString's output as a date for the column to receive a value.
                sbSQL.AppendFormat(",DATE_FORMAT('{0}','%Y/%m/%d')", data.SalesDataDays.ToShortDateString());
                sbSQL.AppendFormat(",{0}", data.DisplayOrder.ToString());
                // DataName is the only quoted value, and escaping keeps an embedded quote from
                // ending the literal.
                sbSQL.AppendFormat(",'{0}'", EscapeText(data.DataName));
                sbSQL.AppendFormat(",{0}", data.SalesAmount.ToString());
                sbSQL.AppendFormat(",{0}", data.AdministrativeExpense.ToString());
                sbSQL.AppendFormat(",{0}", data.GrossProfit.ToString());
                sbSQL.AppendFormat(",{0}", data.NetIncome.ToString());

                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);

                sbSQL.Append(")");

                //実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;  // 処理終了
            }
            catch (Exception exp)
            {
                // エラー処理
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 売上グラフの書き込みINSERT文の実行<br />
        /// </summary>
        /// <param name="data">登録するデータ</param>
        /// <returns>実行</returns>
        public bool InsertAction(List<SalesGraphData> data, bool bConnect = true)
        {
            // Sends all items as one multi-row INSERT in a single ExecuteNonQuery call. An empty
            // list leaves the text ending at " VALUES", and it is still executed.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // 構築中の文章にテーブル名を追加
                bool isFirstNotFlg = true;
                sbSQL.Append("INSERT INTO SalesGraphData");
                sbSQL.Append(" (");

                foreach (NameColumn item in System.Enum.GetValues(typeof(NameColumn)))
                {
                    if (isFirstNotFlg == false)
                    {
                        sbSQL.Append(", ");
                    }

                    sbSQL.Append(item.ToString());
                    isFirstNotFlg = false;
                }

                sbSQL.Append(") VALUES");

                // 各リストをディレクトリに入力
                bool isFirstFlg = true;
                // The first row is opened with " (" and each later one with ", (", producing "
                // (...), (...)".
                foreach (SalesGraphData wrk in data)
                {
                    // ２行目以降は","や'('を追加する
                    if (isFirstFlg == true)
                    {
                        sbSQL.Append(" (");
                    }
                    else
                    {
                        sbSQL.Append(", (");
                    }

                    // INSERT文に挿入する値
                    sbSQL.AppendFormat(" {0}", wrk.GraphDataCode.ToString());
                    sbSQL.AppendFormat(",{0}", wrk.ConstructionPeriod.ToString());
                    sbSQL.AppendFormat(",DATE_FORMAT('{0}','%Y/%m/%d')", wrk.SalesDataDays.ToShortDateString());
                    sbSQL.AppendFormat(",{0}", wrk.DisplayOrder.ToString());
                    sbSQL.AppendFormat(",'{0}'", EscapeText(wrk.DataName));
                    sbSQL.AppendFormat(",{0}", wrk.SalesAmount.ToString());
                    sbSQL.AppendFormat(",{0}", wrk.AdministrativeExpense.ToString());
                    sbSQL.AppendFormat(",{0}", wrk.GrossProfit.ToString());
                    sbSQL.AppendFormat(",{0}", wrk.NetIncome.ToString());

                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.EntryDate);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.UpdateDate);

                    sbSQL.Append(")");
                    isFirstFlg = false;
                }

                //実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;  // 処理終了
            }
            catch (Exception exp)
            {
                // エラー処理
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 売上グラフテーブルの更新処理<br />
        /// </summary>
        /// <param name="AddSQLString">UPDATE文に付加するSQL文</param>
        /// <param name="data">登録するデータ</param>
        /// <returns>実行スターテス</returns>
        public bool UpdateAction(string AddSQLString, SalesGraphData data, bool bConnect = true)
        {
            // Overwrites every data column, including GraphDataCode, ConstructionPeriod and
            // SalesDataDays, and stamps UpdateDate with NOW(). SalesDataDays is read back with
            // STR_TO_DATE, unlike the INSERT methods. AddSQLString supplies the WHERE clause;
            // without one, all rows change.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Append("UPDATE SalesGraphData");
                sbSQL.Append(" SET");

                sbSQL.AppendFormat(" GraphDataCode = {0}", data.GraphDataCode.ToString());             //グラフデータコード 
                sbSQL.AppendFormat(",ConstructionPeriod = {0}", data.ConstructionPeriod.ToString());        //工期 

                sbSQL.AppendFormat(",SalesDataDays = STR_TO_DATE('{0}','%Y/%m/%d')", data.SalesDataDays.ToShortDateString());            //基準日付 

                sbSQL.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder.ToString());        //表示順 

                sbSQL.AppendFormat(",DataName = '{0}'", EscapeText(data.DataName));   //データ名称 

                sbSQL.AppendFormat(",SalesAmount = {0}", data.SalesAmount.ToString());             //売上金額 
                sbSQL.AppendFormat(",AdministrativeExpense = {0}", data.AdministrativeExpense.ToString());             //販管費 
                sbSQL.AppendFormat(",GrossProfit = {0}", data.GrossProfit.ToString());             //粗利 
                sbSQL.AppendFormat(",NetIncome = {0}", data.NetIncome.ToString());

                sbSQL.Append(", UpdateDate = NOW()");

                sbSQL.Append(AddSQLString);

                //実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;  // 処理終了
            }
            catch (Exception exp)
            {
                // エラー処理
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, sbSQL.ToString());
                return false;
            }
        }


        /// <summary>
        /// 売上グラフテーブルの削除処理<br />
        ///
        /// 物理削除
        /// </summary>
        /// <param name="AddSQLString">検索文字列</param>
        /// <returns>実行スターテス</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // Physically deletes the rows matched by AddSQLString, which is joined with no
                // separator and needs a leading space. An empty clause removes the whole table's
                // rows.
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM SalesGraphData", AddSQLString);

                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception exp)
            {
                // エラー処理
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// Readerの読み込みを構造体に代入する<br />
        /// </summary>
        /// <param name="objwrk">reader</param>
        /// <param name="wrk">SalesGraphData</param>
        public void Reader2Struct(object[] objwrk, ref SalesGraphData wrk)
        {
            // Reads indices 0–10 in SelectAction's column order. The numeric columns are parsed as
            // Int32, so text with a decimal point, text outside the Int32 range, or a NULL throws.
            // The fields after that point keep their previous values. Errors are logged here and
            // never reach SelectAction, which still adds the row.
            try
            {
                wrk.GraphDataCode = Int32.Parse(objwrk[0].ToString());
                //工期
                wrk.ConstructionPeriod = Int32.Parse(objwrk[1].ToString());
                //基準日付
                wrk.SalesDataDays = DateTime.Parse(objwrk[2].ToString());
                //表示順
                wrk.DisplayOrder = Int32.Parse(objwrk[3].ToString());
                //データ名称
                wrk.DataName = objwrk[4].ToString();
                //売上金額
                wrk.SalesAmount = Int32.Parse(objwrk[5].ToString());
                //販管費
                wrk.AdministrativeExpense = Int32.Parse(objwrk[6].ToString());
                //粗利
                wrk.GrossProfit = Int32.Parse(objwrk[7].ToString());
                //経常利益
                wrk.NetIncome = Int32.Parse(objwrk[8].ToString());
                //登録日付
                wrk.EntryDate = DateTime.Parse(objwrk[9].ToString());
                //更新日付
                wrk.UpdateDate = DateTime.Parse(objwrk[10].ToString());
            }
            catch (MySqlException exp)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// GraphDataCode is always a condition. The others are added only when set, e.g. (3, 0,
        /// MinValue) gives " Where GraphDataCode = 3", while (3, 12, d) also requires period 12 and
        /// date d.
        /// </summary>
        public string CreatePrimarykeyString(int GraphDataCode, int ConstructionPeriod, DateTime SalesDataDays)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.AppendFormat(" Where GraphDataCode = {0}", GraphDataCode.ToString());
                // A zero period means "any period", so rows whose ConstructionPeriod is actually 0
                // cannot be singled out through this method.
                if (ConstructionPeriod != 0 ) sbSQL.AppendFormat(" And ConstructionPeriod = {0}", ConstructionPeriod);
                if (SalesDataDays != DateTime.MinValue) sbSQL.AppendFormat(" And SalesDataDays = STR_TO_Date('{0}', '%Y/%m/%d')", SalesDataDays.ToShortDateString());
            }
            catch (Exception exp)
            {
                // エラー処理
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, sbSQL.ToString());
            }

            // Returned after the catch as well, so after an error the caller gets whatever part of
            // the clause was already built.
            return sbSQL.ToString();
        }
    }
}
