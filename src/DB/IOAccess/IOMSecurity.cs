/*
 * Reads and writes rows of the SecurityMaster table, which holds a code, a display order, a name,
 * rank, range and general-affairs values, and a background color string. Like the other table
 * classes, each method builds SQL by hand and runs it through the inherited ExecuteReader or
 * ExecuteNonQuery, with bConnect deciding whether the connection stays open. CreateSelectSQL and
 * Reader2Struct share one column order, and text fields pass through EscapeValue before being
 * quoted. UpdateFeild changes a single column chosen by its TableColumn index, and the two
 * SelectMax methods compute the next free code or display order. Errors are logged and reported
 * through a false or -1 result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using MySql.Data.MySqlClient;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 保護区分テーブルに関する入出力処理を定義するクラス
    /// </summary>
    public class IOMSecurity : MySql.MySqlProcess
    {
        /// <summary>
        /// One log4net logger per class, named after IOMSecurity through reflection on the
        /// declaring type.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// テーブルの列情報
        /// </summary>
        public enum TableColumn
        {
            /// <summary>
            /// The declaration order does two jobs: InsertAction lists columns in this order, and
            /// UpdateFeild compares its FeildNo argument against these ordinals, e.g. FeildNo 2
            /// means SecName and 6 means SelectBackColor.
            /// </summary>
            SecCode = 0,
            DisplayOrder,
            SecName,
            SecRank,
            SecRange,
            GeneralAffairs,
            SelectBackColor,
            EntryDate,
            UpdateDate
        };

        /// <summary>
        /// コンストラクター
        /// </summary>
        public IOMSecurity() : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// SQL文字列リテラル用に値をエスケープする
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>エスケープした文字列</returns>
        private static string EscapeValue(string value)
        {
            // Null becomes an empty string, so a null SecName is stored as ''; other text goes
            // through MySqlHelper.EscapeString, which backslash-escapes quotes and similar
            // characters so the value stays inside the surrounding single quotes.
            return value == null ? string.Empty : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Select文の作成
        /// </summary>
        /// <returns>作成したSelect文</returns>
        private string CreateSelectSQL()
        {
            StringBuilder Sb = new StringBuilder();

            // The column order fixes the indices read by Reader2Struct: 0 SecCode through 8
            // UpdateDate.
            Sb.Append("SELECT");
            Sb.Append("  SecCode");
            Sb.Append(", DisplayOrder");
            Sb.Append(", SecName");
            Sb.Append(", SecRank");
            Sb.Append(", SecRange");
            Sb.Append(", GeneralAffairs");
            Sb.Append(", SelectBackColor");
            // The two timestamps come back as "yyyy/MM/dd HH:mm:ss" text and are parsed back into
            // DateTime values in Reader2Struct.
            Sb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            Sb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            Sb.Append(" FROM SecurityMaster");

            return Sb.ToString();
        }

        /// <summary>
        /// テーブルを検索しそのレコードの情報を取得する
        /// </summary>
        /// <param name="AddSQLString">付加条件(Where句、Order By 句、Group By 句)</param>
        /// <param name="data">テーブルの情報</param>
        /// <param name="bConnect">True:クローズしない、False:クローズする</param>
        /// <returns>True:正常終了、False:異常終了</returns>
        public bool SelectAction(string AddSQLString, ref List<SecurityMaster> data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            ArrayList arrwkBuf = new ArrayList();

            try
            {
                strSQL.Append(CreateSelectSQL());
                // AddSQLString follows "FROM SecurityMaster" directly, so it must start with a
                // space, e.g. " Where SecCode = 3" from CreatePrimarykeyString, or " ORDER BY
                // DisplayOrder"; empty selects all rows.
                strSQL.Append(AddSQLString);

                if (!ExecuteReader(strSQL.ToString(), ref arrwkBuf, bConnect))
                {
                    return false;
                }

                // ExecuteReader returns each row as an object[]; every row is mapped and appended
                // to the caller's list, which is not cleared first.
                foreach (object[] objwrk in arrwkBuf)
                {
                    SecurityMaster wrk = new SecurityMaster();

                    Reader2Struct(objwrk, ref wrk);

                    data.Add(wrk);
                }
                return true;
            }
            catch (Exception e)
            {
                // The message includes the SQL built so far, so the failing statement can be found
                // in the log.
                logger.ErrorFormat("保護区分エラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// テーブルを検索しそのレコードの情報を取得する
        /// </summary>
        /// <param name="AddSQLString">付加条件(Where句、Order By 句、Group By 句)</param>
        /// <param name="data">テーブルの情報</param>
        /// <param name="bConnect">True:クローズしない、False:クローズする</param>
        /// <returns>True:正常終了、False:異常終了</returns>
        public bool SelectAction(string AddSQLString, ref SecurityMaster data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            ArrayList arrwkBuf = new ArrayList();

            try
            {
                strSQL.Append(CreateSelectSQL());
                strSQL.Append(AddSQLString);

                if (!ExecuteReader(strSQL.ToString(), ref arrwkBuf, bConnect))
                {
                    return false;
                }

                // Zero rows returns false, the same result as a failed query.
                if (arrwkBuf.Count == 0) return false;

                // The loop breaks after its first pass, so only the first row is mapped into data,
                // even when AddSQLString matches several.
                foreach (object[] objwrk in arrwkBuf)
                {
                    Reader2Struct(objwrk, ref data);
                    break;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("保護区分エラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// テーブルにレコードを挿入する
        /// </summary>
        /// <param name="work">挿入するデータ情報</param>
        /// <param name="bConnect">True:クローズしない、False:クローズする</param>
        /// <returns>True:正常終了、False:異常終了</returns>
        public bool InsertAction(SecurityMaster work, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                bool bNext = true;

                strSQL.Append("INSERT INTO SecurityMaster");
                strSQL.Append(" (");
                // The enum supplies the column list in declaration order; bNext suppresses the
                // comma before the first name.
                foreach (TableColumn c in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bNext) strSQL.Append(", ");
                    strSQL.Append(c.ToString());
                    bNext = false;
                }
                strSQL.Append(") VALUES (");
                // The VALUES are appended in the enum's order, and the text columns SecName and
                // SelectBackColor are escaped and wrapped in single quotes.
                strSQL.AppendFormat(" {0}", work.SecCode.ToString());
                strSQL.AppendFormat(", {0}", work.DisplayOrder);
                strSQL.AppendFormat(",'{0}'", EscapeValue(work.SecName));
                strSQL.AppendFormat(", {0}", work.SecRank);
                strSQL.AppendFormat(", {0}", work.SecRange);
                strSQL.AppendFormat(", {0}", work.GeneralAffairs);
                strSQL.AppendFormat(",'{0}'", EscapeValue(work.SelectBackColor));
                // Entry and update times are written through their default ToString, which must
                // produce the '%Y/%m/%d %H:%i:%s' shape for STR_TO_DATE to read them.
                strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                strSQL.Append(")");

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("保護区分エラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
                return false;
            }
        }
        /// <summary>
        /// テーブルにレコードを挿入する
        /// </summary>
        /// <param name="data">挿入するデータ情報</param>
        /// <param name="bConnect">True:クローズしない、False:クローズする</param>
        /// <returns>True:正常終了、False:異常終了</returns>
        public bool InsertAction(List<SecurityMaster> data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            bool bFlg;

            try
            {
                bool bNext = true;

                strSQL.Append("INSERT INTO SecurityMaster");
                strSQL.Append(" (");
                foreach (TableColumn c in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bNext) strSQL.Append(", ");
                    strSQL.Append(c.ToString());
                    bNext = false;
                }
                strSQL.Append(") VALUES");
                // bFlg is true only for the first record, so later records start with ", (",
                // producing one multi-row INSERT such as "VALUES ( 1, ...), ( 2, ...)".
                bFlg = true;
                foreach (var wk in data)
                {
                    if (bFlg) strSQL.Append(" (");
                    else strSQL.Append(", (");
                    strSQL.AppendFormat("  {0}", wk.SecCode);
                    strSQL.AppendFormat(", {0}", wk.DisplayOrder);
                    strSQL.AppendFormat(",'{0}'", EscapeValue(wk.SecName));
                    strSQL.AppendFormat(", {0}", wk.SecRank);
                    strSQL.AppendFormat(", {0}", wk.SecRange);
                    strSQL.AppendFormat(", {0}", wk.GeneralAffairs);
                    strSQL.AppendFormat(",'{0}'", EscapeValue(wk.SelectBackColor));
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wk.EntryDate);
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wk.UpdateDate);
                    strSQL.Append(")");

                    bFlg = false;
                }

                // All records go to the server in one statement.
                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("保護区分エラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// テーブルを更新する
        /// </summary>
        /// <param name="AddSQLString">付加条件(Where句)</param>
        /// <param name="data">テーブルの情報</param>
        /// <param name="bConnect">True:クローズしない、False:クローズする</param>
        /// <returns>True:正常終了、False:異常終了</returns>
        public bool UpdateAction(string AddSQLString, SecurityMaster data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                strSQL.Append("UPDATE SecurityMaster");
                strSQL.Append(" SET");
                // SecCode is rewritten as well, so the key can change. EntryDate is left alone,
                // and UpdateDate comes from the server's NOW().
                strSQL.AppendFormat(" SecCode = {0}", data.SecCode);
                strSQL.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder);
                strSQL.AppendFormat(",SecName = '{0}'", EscapeValue(data.SecName));
                strSQL.AppendFormat(",SecRank = {0}", data.SecRank);
                strSQL.AppendFormat(",SecRange = {0}", data.SecRange);
                strSQL.AppendFormat(",GeneralAffairs = {0}", data.GeneralAffairs);
                strSQL.AppendFormat(",SelectBackColor = '{0}'", EscapeValue(data.SelectBackColor));
                strSQL.Append(", UpdateDate = NOW()");
                // AddSQLString is the WHERE clause; an empty string applies these values to every
                // row.
                strSQL.Append(AddSQLString);

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("保護区分エラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// テーブルを削除する
        /// </summary>
        /// <param name="AddSQLString">付加条件(Where句、Order By 句、Group By 句)</param>
        /// <param name="bConnect">True:クローズしない、False:クローズする</param>
        /// <returns>True:正常終了、False:異常終了</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // AddSQLString is appended directly, so it needs a leading space, and an empty
                // string deletes every row.
                strSQL.AppendFormat("{0}{1}", "DELETE FROM SecurityMaster", AddSQLString);

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("保護区分エラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// テーブルを更新する
        /// </summary>
        /// <param name="SecurityCode">保護区分コード</param>
        /// <param name="FeildNo">更新するフィールドのIndex</param>
        /// <param name="value">値</param>
        /// <param name="bConnect">True:クローズしない、False:クローズする</param>
        /// <returns>True:正常終了、False:異常終了</returns>
        public bool UpdateFeild(int SecurityCode, int FeildNo, object value, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                strSQL.Append("UPDATE SecurityMaster");
                strSQL.Append(" SET");

                // FeildNo is matched against the TableColumn ordinals. Integer columns unbox value
                // with (int), so value must be a boxed int; another boxed type throws
                // InvalidCastException, which the catch below logs before returning false.
                // EntryDate and UpdateDate have no case.
                switch (FeildNo)
                {
                    case (int)TableColumn.SecCode:
                        strSQL.AppendFormat(" SecCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.DisplayOrder:
                        strSQL.AppendFormat(" DisplayOrder = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.SecName:
                        // Text columns take value.ToString() and escape it, so any object can be
                        // passed for them.
                        strSQL.AppendFormat(" SecName = '{0}'", EscapeValue(value.ToString()));
                        break;
                    case (int)TableColumn.SecRank:
                        strSQL.AppendFormat(" SecRank = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.SecRange:
                        strSQL.AppendFormat(" SecRange = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.GeneralAffairs:
                        strSQL.AppendFormat(" GeneralAffairs = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.SelectBackColor:
                        strSQL.AppendFormat(" SelectBackColor = '{0}'", EscapeValue(value.ToString()));
                        break;
                    default:
                        break;
                }

                // Every single-field update also stamps UpdateDate from the server clock.
                strSQL.Append(", UpdateDate = NOW()");

                // The row is chosen only by SecurityCode, through the same " Where SecCode = n"
                // tail used by callers of UpdateAction.
                strSQL.Append(CreatePrimarykeyString(SecurityCode));

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
                return false;
            }
        }


        /// <summary>
        /// 情報を格納している構造体配列から指定されたフィールドの配列を抽出します。
        /// </summary>
        /// <param name="objwrk">入力文字列</param>
        /// <param name="wrk">構造体</param>
        public void Reader2Struct(object[] objwrk, ref SecurityMaster wrk)
        {
            try
            {
                // The indices follow CreateSelectSQL's column order; integer columns are parsed
                // from their string form.
                wrk.SecCode = int.Parse(objwrk[0].ToString());
                wrk.DisplayOrder = int.Parse(objwrk[1].ToString());
                wrk.SecName = objwrk[2].ToString();
                wrk.SecRank = int.Parse(objwrk[3].ToString());
                wrk.SecRange = int.Parse(objwrk[4].ToString());
                wrk.GeneralAffairs = int.Parse(objwrk[5].ToString());
                wrk.SelectBackColor = objwrk[6].ToString();
                wrk.EntryDate = DateTime.Parse(objwrk[7].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[8].ToString());
            }
            catch (MySqlException e)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}",
                    CommonMotions.GetMethodName(2), e.Message);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("保護区分エラー：{0}：{1}",
                    CommonMotions.GetMethodName(2), e.Message);
            }
        }

        /// <summary>
        /// テーブルへ更新する条件文字列を作成する
        /// </summary>
        /// <param name="SecurityCode">保護区分コード</param>
        /// <returns>テーブルへ更新する条件文字列</returns>
        public string CreatePrimarykeyString(int SecurityCode)
        {
            StringBuilder strRet = new StringBuilder();

            try
            {
                // With a leading space, the result can be appended after "FROM SecurityMaster" or
                // an UPDATE SET list.
                strRet.AppendFormat(" Where SecCode = {0}", SecurityCode);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), e.Message, strRet.ToString());
            }

            return strRet.ToString();
        }

        /// <summary>
        /// 保護区分の最大値に１を足したものを返す
        /// </summary>
        /// <param name="AddSQLString">付加条件(Where句、Order By 句、Group By 句)</param>
        /// <param name="bConnect">True:クローズしない、False:クローズする</param>
        /// <returns>保護区分コード</returns>
        public int SelectMaxSecurityCount(string AddSQLString, bool bConnect = true)
        {
            // Three kinds of result: 0 when ExecuteReader reports failure (iRet's initial value),
            // -1 when an exception is caught, and at least 1 for a real next code.
            StringBuilder strSQL = new StringBuilder();
            ArrayList arrwkBuf = new ArrayList();
            int iRet = 0;

            try
            {
                // IFNULL turns the MAX of an empty match into 0, so the aggregate always yields
                // one row: an empty table gives 0 + 1 = 1, and a highest code of 7 gives 8.
                // AddSQLString can limit which rows count.
                strSQL.AppendFormat("SELECT IFNULL(MAX(SecCode), 0) FROM SecurityMaster{0}", AddSQLString);

                if (!ExecuteReader(strSQL.ToString(), ref arrwkBuf, bConnect))
                {
                    return iRet;
                }

                // An aggregate query without GROUP BY returns exactly one row, so index 0 exists
                // whenever ExecuteReader succeeds.
                object[] objwrk = (object[])arrwkBuf[0];

                iRet = (CommonMotions.cnvInt(objwrk[0])) + 1;

                return iRet;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());

                // -1 separates an exception from the 0 returned when ExecuteReader reports
                // failure.
                return -1;
            }
        }

        /// <summary>
        /// 表示順の最大値に１を足したものを返す
        /// </summary>
        /// <param name="AddSQLString">付加条件(Where句、Order By 句、Group By 句)</param>
        /// <param name="bConnect">True:クローズしない、False:クローズする</param>
        /// <returns>表示順</returns>
        public int SelectMaxDisplayCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            ArrayList arrwkBuf = new ArrayList();
            int iRet = 0;

            try
            {
                // The same pattern as SelectMaxSecurityCount, applied to DisplayOrder: with
                // existing orders 1, 2 and 5 the result is 6, and with no matching rows it is 1.
                strSQL.AppendFormat("SELECT IFNULL(MAX(DISPLAYORDER), 0) FROM SecurityMaster{0}", AddSQLString);

                if (!ExecuteReader(strSQL.ToString(), ref arrwkBuf, bConnect))
                {
                    return iRet;
                }

                // The single aggregate row is read at index 0; its one value is the maximum or the
                // IFNULL fallback of 0.
                object[] objwrk = (object[])arrwkBuf[0];

                iRet = (CommonMotions.cnvInt(objwrk[0])) + 1;

                return iRet;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());

                // As in SelectMaxSecurityCount, -1 marks an exception and 0 marks a failure
                // reported by ExecuteReader.
                return -1;
            }
        }
    }
}
