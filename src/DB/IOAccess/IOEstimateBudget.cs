/*
 * Builds and runs MySQL statements for the EstimateBudget table, which is keyed by
 * ConstructionCode, and turns result rows into EstimateBudget objects through the MySqlProcess
 * base class. The SELECT column order matches the TableColumn enum so Reader2Struct can index row
 * arrays by enum value, and INSERT column names come straight from the enum names. Callers pass
 * condition text that is appended as is, usually from CreatePrimarykeyString.
 * SelectMaxConstructionCodeCount reads an aggregate over the same table. Failures are logged and
 * reported as false, empty text or 0 instead of being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using log4net;
using log4net.Repository.Hierarchy;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

/// <summary>
/// 概算予算（Access)アクセスＩＯクラス（MySql版）
/// </summary>
namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// The bConnect flag on every public method is passed unchanged to the base class's
    /// ExecuteReader or ExecuteNonQuery.
    /// </summary>
    public class IOEstimateBudget : MySqlProcess
    {
        #region 宣言
        //ログ出力用
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 列挙：カラム
        /// </summary>
        public enum TableColumn
        {
            /// <summary>
            /// Each member's ordinal is the index of its column in CreateSelectSQL's output, and
            /// each name is used verbatim as an INSERT column name. All eleven positions must stay
            /// aligned with the SELECT list and with both VALUES lists.
            /// </summary>
            ConstructionCode = 0,       // 工事コード
            ConstructionTime,           // 工事時期
            IntegratedCode,             // 統合コード
            /// <summary>
            /// DataCreateDate is stored as a date column and read back as DATE_FORMAT text, just
            /// like the two audit timestamps at the end.
            /// </summary>
            DataCreateDate,             // 作成日
            RetValue1,                  // 値1
            RetValue2,                  // 値2
            RetValue3,                  // 値3
            RetValue4,                  // 値4
            RetPercent,                 // 差異率（％）
            EntryDate,                  // 登録日
            UpdateDate,                 // 更新日	
        }
        #endregion


        #region コンストラクタ
        public IOEstimateBudget() : base(DBCommon.Instance.DBConnectString)
        {
        }
        #endregion

        #region private メソッド
       #region 共通SELECT
        /// <summary>
        /// SELECT文作成 
        /// </summary>
        /// <returns></returns>
        private string CreateSelectSQL()
        {
            // The column order must match TableColumn: position 0 is ConstructionCode, position 3
            // is DataCreateDate and position 10 is UpdateDate.
            var sbSelect = new StringBuilder();

            sbSelect.Append("SELECT");
            sbSelect.Append("  ConstructionCode");
            sbSelect.Append(", ConstructionTime");
            sbSelect.Append(", IntegratedCode");
            // Formatting as year/month/day hour:minute:second text lets DateTime.Parse in
            // Reader2Struct rebuild the value.
            sbSelect.Append(", DATE_FORMAT(DataCreateDate, '%Y/%m/%d %H:%i:%s')");
            sbSelect.Append(", RetValue1");
            sbSelect.Append(", RetValue2");
            sbSelect.Append(", RetValue3");
            sbSelect.Append(", RetValue4");
            sbSelect.Append(", RetPercent");
            sbSelect.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sbSelect.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");

            // There is no trailing space after the table name, so appended conditions need their
            // own leading space.
            sbSelect.Append(" FROM EstimateBudget");

            return sbSelect.ToString();
        }
        #endregion

        #endregion

        #region public メソッド
        /// <summary>
        /// 概算予算検索（リスト取得）
        /// </summary>
        /// <param name="AddSQLString">追加SQL文字列</param>
        /// <param name="data">検索結果</param>
        /// <param name="bConnect">true：呼び出し側でコネクトする</param>
        /// <returns>false：エラー</returns>
        public bool SelectAction(string AddSQLString, ref List<EstimateBudget> data, bool bConnect = true)
        {
            // Rows are appended to the caller's existing list, which is not cleared, so the list
            // must already exist. No matching rows still returns true.
            var sbSelect = new StringBuilder();
            var wrkArray = new ArrayList();

            try
            {
                sbSelect.Append(CreateSelectSQL());
                sbSelect.Append(AddSQLString);

                // The statement is the fixed column list plus AddSQLString exactly as given. A
                // false from ExecuteReader means no rows are added.
                if (!ExecuteReader(sbSelect.ToString(), ref wrkArray, bConnect))
                {
                    return false;
                }


                foreach (object[] objwrk in wrkArray)
                {
                    EstimateBudget wrkData = new EstimateBudget();
                    // Parse errors inside Reader2Struct are logged there, and the partly filled
                    // object is still added to the list.
                    Reader2Struct(objwrk, ref wrkData);
                    data.Add(wrkData);
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSelect.ToString());
                return false;
            }
        }
        /// <summary>
        /// 概算予算検索（単一）
        /// </summary>
        /// <param name="AddSQLString">追加SQL文字列</param>
        /// <param name="data">検索結果</param>
        /// <param name="bConnect">true：呼び出し側でコネクトする</param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref EstimateBudget data, bool bConnect = true)
        {
            var sbSelect = new StringBuilder();
            var wrkArray = new ArrayList();

            try
            {
                sbSelect.Append(CreateSelectSQL());
                sbSelect.Append(AddSQLString);

                if (!ExecuteReader(sbSelect.ToString(), ref wrkArray, bConnect))
                {
                    return false;
                }


                // An empty result returns false and leaves data as it was, the same outcome as a
                // failed query.
                if (wrkArray.Count == 0)
                {
                    return false;
                }
                // Only the first row is mapped. Since ConstructionCode is the key used by
                // CreatePrimarykeyString, a condition from that method matches at most one row.
                foreach (object[] objwrk in wrkArray)
                {
                    Reader2Struct(objwrk, ref data);
                    break;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSelect.ToString());
                return false;
            }
        }
        /// <summary>
        /// 概算予算の挿入
        /// </summary>
        /// <param name="work">挿入データ</param>
        /// <param name="bConnect">true：呼び出し側でコネクトする</param>
        /// <returns>false：エラー</returns>
        public bool InsertAction(EstimateBudget work, bool bConnect = true)
        {
            var sbSql = new StringBuilder();
            try
            {
                bool bFirst = true;

                sbSql.Append("INSERT INTO EstimateBudget");
                sbSql.Append(" (");
                // The column list comes from the enum names in declaration order, so the eleven
                // values below must follow that same order.
                foreach (var val in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst)
                    {
                        sbSql.Append(", ");
                    }
                    sbSql.Append(val.ToString());
                    bFirst = false;
                }
                sbSql.Append(") VALUES (");
                sbSql.AppendFormat("  {0}", work.ConstructionCode);                                  //工事コード[Int]
                // ConstructionTime is handled as a double and written unquoted, like the four
                // RetValue fields and RetPercent.
                sbSql.AppendFormat(", {0}", work.ConstructionTime);                                  //工事時期[double]
                sbSql.AppendFormat(", {0}", work.IntegratedCode);                                    //統合コード[Int]
                // Only the date portion from ToShortDateString is sent for DataCreateDate.
                // EntryDate and UpdateDate below send the full DateTime string, which STR_TO_DATE
                // reads with the year/month/day hour:minute:second pattern.
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.DataCreateDate.ToShortDateString());		//作成日[DateTime]
                sbSql.AppendFormat(", {0}", work.RetValue1);                                  //値1[double]
                sbSql.AppendFormat(", {0}", work.RetValue2);                                  //値2[double]
                sbSql.AppendFormat(", {0}", work.RetValue3);                                  //値3[double]
                sbSql.AppendFormat(", {0}", work.RetValue4);                                  //値4[double]
                sbSql.AppendFormat(", {0}", work.RetPercent);                                  //差異率（％）[double]
                // The caller's EntryDate and UpdateDate are stored as given; only UpdateAction and
                // UpdateFeild replace UpdateDate with the server time.
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);		//登録日[DateTime]
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);		//更新日[DateTime]
                sbSql.Append(")");

                //挿入処理
                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSql.ToString());
                return false;
            }
        }
        /// <summary>
        /// 概算予算の挿入
        /// </summary>
        /// <param name="data">挿入データリスト</param>
        /// <param name="bConnect">true：呼び出し側でコネクトする</param>
        /// <returns>false：エラー</returns>
        public bool InsertAction(List<EstimateBudget> data, bool bConnect = true)
        {
            var sbSql = new StringBuilder();
            try
            {
                bool bFirst = true;
                sbSql.Append("INSERT INTO EstimateBudget");
                sbSql.Append(" (");
                foreach (var val in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst)
                    {
                        sbSql.Append(", ");
                    }
                    sbSql.Append(val.ToString());
                    bFirst = false;
                }
                // Row groups are separated by commas after VALUES, so all items are sent in one
                // statement and one ExecuteNonQuery call.
                sbSql.Append(") VALUES");
                bool bLineFirst = true;
                foreach (EstimateBudget work in data)
                {
                    if (bLineFirst)
                    {
                        sbSql.Append(" (");
                    }
                    else
                    {
                        sbSql.Append(", (");
                    }
                    // Each row repeats the single-row value order, including the date-only
                    // DataCreateDate, and must stay aligned with the enum-generated column list.
                    sbSql.AppendFormat("  {0}", work.ConstructionCode);                                  //工事コード[Int]
                    sbSql.AppendFormat(", {0}", work.ConstructionTime);                                  //工事時期[double]
                    sbSql.AppendFormat(", {0}", work.IntegratedCode);                                    //統合コード[Int]
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.DataCreateDate.ToShortDateString());		//作成日[DateTime]
                    sbSql.AppendFormat(", {0}", work.RetValue1);                                  //値1[double]
                    sbSql.AppendFormat(", {0}", work.RetValue2);                                  //値2[double]
                    sbSql.AppendFormat(", {0}", work.RetValue3);                                  //値3[double]
                    sbSql.AppendFormat(", {0}", work.RetValue4);                                  //値4[double]
                    sbSql.AppendFormat(", {0}", work.RetPercent);                                  //差異率（％）[double]
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);		//登録日[DateTime]
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);		//更新日[DateTime]
                    sbSql.Append(")");
                    bLineFirst = false;
                }
                //挿入処理
                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSql.ToString());
                return false;
            }
        }
        /// <summary>
        /// 概算予算の更新
        /// </summary>
        /// <param name="AddSQLString">追加SQL文字列</param>
        /// <param name="data">更新データ</param>
        /// <param name="bConnect">true：呼び出し側でコネクトする</param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, EstimateBudget data, bool bConnect = true)
        {
            var sbSql = new StringBuilder();
            try
            {
                sbSql.Append("UPDATE EstimateBudget");
                sbSql.Append(" SET");
                // Every column except EntryDate is overwritten from data, including
                // ConstructionCode itself, so data must hold the key value the row should end up
                // with.
                sbSql.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode);                                  //工事コード[Int]
                sbSql.AppendFormat(",ConstructionTime = {0}", data.ConstructionTime);                                  //工事時期[double]
                sbSql.AppendFormat(",IntegratedCode = {0}", data.IntegratedCode);                                    //統合コード[Int]
                // Here DataCreateDate is sent as the full DateTime string, time included, rather
                // than the date-only form used by InsertAction.
                sbSql.AppendFormat(",DataCreateDate = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.DataCreateDate.ToString());		//作成日[DateTime]
                sbSql.AppendFormat(",RetValue1 = {0}", data.RetValue1);                                  //値1[double]
                sbSql.AppendFormat(",RetValue2 = {0}", data.RetValue2);                                  //値2[double]
                sbSql.AppendFormat(",RetValue3 = {0}", data.RetValue3);                                  //値3[double]
                sbSql.AppendFormat(",RetValue4 = {0}", data.RetValue4);                                  //値4[double]
                sbSql.AppendFormat(",RetPercent = {0}", data.RetPercent);                                  //差異率（％）[double]
                // UpdateDate is set by the server through NOW(), and data.UpdateDate is ignored.
                sbSql.Append(", UpdateDate = NOW()");                                                           //更新日[DateTime]
                // AddSQLString is the only condition; an empty value updates every row in the
                // table.
                sbSql.Append(AddSQLString);

                //更新処理
                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSql.ToString());
                return false;
            }

        }
        /// <summary>
        /// 概算予算の削除
        /// </summary>
        /// <param name="AddSQLString">追加SQL文字列</param>
        /// <param name="bConnect">true：呼び出し側でコネクトする</param>
        /// <returns>false：エラー</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            var sbSql = new StringBuilder();
            try
            {
                // AddSQLString follows the table name directly and needs a leading space. An empty
                // value removes every row.
                sbSql.AppendFormat("{0}{1}", "DELETE FROM EstimateBudget", AddSQLString);

                //削除処理
                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    return false;
                }

                return true;

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSql.ToString());
                return false;
            }

        }
        /// <summary>
        /// 戻り値を構造体に
        /// </summary>
        /// <param name="objwrk">読み出しデータ</param>
        /// <param name="wrk">セットデータ</param>
        public void Reader2Struct(object[] objwrk, ref EstimateBudget wrk)
        {
            // Fields are read by TableColumn ordinal. Integer columns use int.Parse on the cell
            // text, so a cell whose text is not an integer throws; double columns use
            // CommonMotions.cnvDouble.
            try
            {
                //工事コード[Int]
                wrk.ConstructionCode = int.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());
                //工事時期[double]
                wrk.ConstructionTime = CommonMotions.cnvDouble(objwrk[(int)TableColumn.ConstructionTime]);
                //統合コード[Int]
                wrk.IntegratedCode = int.Parse(objwrk[(int)TableColumn.IntegratedCode].ToString());
                //作成日[DateTime]
                wrk.DataCreateDate = DateTime.Parse(objwrk[(int)TableColumn.DataCreateDate].ToString());
                //値1[double]
                wrk.RetValue1 = CommonMotions.cnvDouble(objwrk[(int)TableColumn.RetValue1]);
                //値2[double]
                wrk.RetValue2 = CommonMotions.cnvDouble(objwrk[(int)TableColumn.RetValue2]);
                //値3[double]
                wrk.RetValue3 = CommonMotions.cnvDouble(objwrk[(int)TableColumn.RetValue3]);
                //値4[double]
                wrk.RetValue4 = CommonMotions.cnvDouble(objwrk[(int)TableColumn.RetValue4]);
                //差異率（％）[double]
                wrk.RetPercent = CommonMotions.cnvDouble(objwrk[(int)TableColumn.RetPercent]);
                //登録日[DateTime]
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                //更新日[DateTime]
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException ex)
            {
                // Errors are logged and not rethrown. wrk keeps its previous values from the
                // failing field onward, and the caller gets no indication.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), e.Message);
            }
            return;
        }
        /// <summary>
        /// 指定フィールドを更新
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="FeildNo">更新フィールドNO</param>
        /// <param name="value">セットデータ</param>
        /// <param name="bConnect">true：呼び出し側でコネクトする</param>
        /// <returns></returns>
        public bool UpdateFeild(
            Int32 ConstructionCode,
            Int32 FeildNo,
            Object value,
            bool bConnect = true)
        {
            var sbSql = new StringBuilder();
            try
            {
                sbSql.Append("UPDATE EstimateBudget");
                sbSql.Append(" SET");
                // value must box the exact type its case unboxes, Int32, double or DateTime, or
                // the cast throws and the catch below returns false. EntryDate and UpdateDate have
                // no case here.
                switch (FeildNo)
                {
                    case (int)TableColumn.ConstructionCode:     //工事コード[Int]
                        sbSql.AppendFormat(" ConstructionCode = {0}", ((Int32)value).ToString());
                        break;
                    case (int)TableColumn.ConstructionTime:     //工事時期[double]
                        sbSql.AppendFormat(" ConstructionTime = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.IntegratedCode:       //統合コード[Int]
                        sbSql.AppendFormat(" IntegratedCode = {0}", ((Int32)value).ToString());
                        break;
                    case (int)TableColumn.DataCreateDate:       //作成日[DateTime]
                        // As in InsertAction, only the date portion from ToShortDateString is sent
                        // to STR_TO_DATE.
                        sbSql.AppendFormat(" DataCreateDate = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.RetValue1:            //値1[double]
                        sbSql.AppendFormat(" RetValue1 = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.RetValue2:            //値2[double]
                        sbSql.AppendFormat(" RetValue2 = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.RetValue3:            //値3[double]
                        sbSql.AppendFormat(" RetValue3 = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.RetValue4:            //値4[double]
                        sbSql.AppendFormat(" RetValue4 = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.RetPercent:           //差異率（％）[double]
                        sbSql.AppendFormat(" RetPercent = {0}", ((double)value).ToString());
                        break;
                }
                sbSql.Append(", UpdateDate = NOW()");           //更新日[DateTime]
                // The condition is the single-column key, so this changes only the row with that
                // ConstructionCode.
                sbSql.Append(CreatePrimarykeyString(ConstructionCode));
                //更新処理
                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSql.ToString());
                return false;
            }

        }
        /// <summary>
        /// プライマリーキー項目を連結
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <returns></returns>
        public string CreatePrimarykeyString(Int32 ConstructionCode)
        {
            var sbSql = new StringBuilder();

            try
            {
                // For example, code 12 yields " Where ConstructionCode = 12", which starts with a
                // space so it can be appended directly after a table name or SET list.
                sbSql.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);
                return sbSql.ToString();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSql.ToString());
                // Any exception yields empty text; if that is appended to an UPDATE or DELETE, it
                // carries no condition.
                return string.Empty;
            }

        }

        /// <summary>
        /// 指定された条件で最大の工事コードを抽出
        /// </summary>
        /// <param name="AddSQLString">条件</param>
        /// <param name="bConnect">true：呼び出し側でコネクトする</param>
        /// <returns></returns>
        public int SelectMaxConstructionCodeCount(string AddSQLString, bool bConnect = true)
        {
            var sbSelect = new StringBuilder();
            var wrkArray = new ArrayList();
            int iRet = 0;

            try
            {
                // IFNULL turns the NULL from MAX over zero matching rows into 0. For example,
                // matching codes 3 and 7 give 7, and no matching rows give 0. AddSQLString must
                // start with a space, as in " Where …".
                sbSelect.AppendFormat("SELECT IFNULL(MAX(ConstructionCode), 0) FROM EstimateBudget{0}", AddSQLString);
                if (!ExecuteReader(sbSelect.ToString(), ref wrkArray, bConnect))
                {
                    // A failed query returns 0, the same value as an empty table.
                    return iRet;
                }

                // The aggregate yields a single row, so the loop assigns iRet once.
                foreach (object[] objwrk in wrkArray)
                {
                    // A cell whose text is exactly "null" maps to 0; any other text must parse as
                    // an integer.
                    if (objwrk[0].ToString().Equals("null"))
                    {
                        iRet = 0;
                    }
                    else
                    {
                        iRet = int.Parse(objwrk[0].ToString());
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged, and the method falls through to return 0, so 0 can mean
                // no rows, a failed query or a stored code of 0.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSelect.ToString());
            }

            return iRet;
        }
        #endregion
    }
}
