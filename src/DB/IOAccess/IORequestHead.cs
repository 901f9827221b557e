/*
 * Maps the RequestHead table to RequestHead objects by building SELECT, INSERT, UPDATE and DELETE
 * text and running it through the inherited ExecuteReader and ExecuteNonQuery. The NameColumn enum
 * is the shared column list: CreateSelectSQL and both INSERT builders go through it in value
 * order, and Reader2Struct reads row values at the same positions, so the enum, the VALUES lists
 * and the reader indexes have to change together. Callers pass condition fragments from
 * CreatePrimarykeyString or CreateSubkeyString as AddSQLString, which is appended directly after
 * the table name or the SET list. NumberingRequestNo works out the next request number for a month
 * from the numbers already stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
    public class IORequestHead : MySqlProcess
    {
        #region =============== 列挙型 ===============

        /// <summary>
        /// Member names are written as they stand as column names. Enum.GetValues returns them
        /// sorted by value, which here is declaration order 0-18, so inserting a member shifts
        /// every later position that Reader2Struct and the VALUES lists rely on.
        /// </summary>
        public enum NameColumn
        {
            RequestNo               = 0,    // リクエストNo
            ReqConstructionCode        ,    // 工事No
            OrderNo                    ,    // 見積No
            RequestMonth               ,    // リクエスト月
            OrderersDivision           ,    // 得意先区分
            OrderersCode               ,    // 得意先コード
            OrderersName               ,    // 得意先名称
            ReqConstructionName        ,    // 工事名
            RequestTotalAmount         ,    // リクエスト合計
            RequestAmount              ,    // リクエスト
            TaxAmount                  ,    // 消費税
            UnpaidAmount               ,    // 未入金
            Note                       ,    // 備考
            AssignedFlg                ,    // 業務設定済
            InvoiceNo                  ,    // インボイス番号
            BillingDate                ,    // 請求書発行予定日
            BillConfirmDate            ,    // 請求確定日
            ENTRYDATE                  ,    // 登録日
            UPDATEDATE                 ,    // 更新日

        }
        #endregion

        #region =============== ロガー ===============

        /// <summary>
        /// One logger for the class, named after the declaring type; all catch blocks write through
        /// it.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region =============== コンストラクタ ===============

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IORequestHead() : base(DBCommon.Instance.DBConnectString)
        {
        }

        #endregion

        #region =============== 公開メソッド ===============

        /// <summary>
        /// select句作成
        /// </summary>
        /// <returns></returns>
        private string CreateSelectSQL()
        {
            // Declared outside the try so the catch can log the partial select text.
            StringBuilder strSQL = new StringBuilder();

            try 
            {
                strSQL.Append("SELECT ");
                bool bFirst = true;
                string workName = string.Empty;
                // Adds one select item per NameColumn member in value order; bFirst keeps the
                // comma off the first item, so three members would give "SELECT  A, B, C".
                foreach (object obj in Enum.GetValues(typeof(NameColumn)))
                {
                    workName = obj.ToString();
                    if (!bFirst)
                    {
                        strSQL.Append(",");
                    }
                    // BillingDate and BillConfirmDate are fetched as year/month/day text without a
                    // time part, which Reader2Struct converts back through cnvDate.
                    if (workName.Equals("EntryDate") || workName.Equals("UpdateDate"))
                    {
                        //登録日
                        //更新日
                        strSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", workName);
                    }
                    else if (workName.Equals("BillingDate") || workName.Equals("BillConfirmDate"))
                    {
                        //請求書発行予定日
                        //請求確定日
                        strSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d')", workName);
                    }
                    else 
                    {
                        strSQL.AppendFormat(" {0}", workName);
                    }
                    bFirst = false;
                }
                
                // The text ends at the table name with no condition; each SelectAction appends the
                // caller's fragment right after it.
                strSQL.Append(" FROM RequestHead");
                return strSQL.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                // On failure this returns an empty string instead of throwing, so SelectAction
                // goes on with only the caller's fragment.
                return string.Empty;
            }
        }


        /// <summary>
        /// レコード抽出
        /// </summary>
        /// <param name="AddSQLString">条件SQL</param>
        /// <param name="data">抽出構造体</param>
        /// <param name="bConnect">Connect／Close（true:する　false::しない）</param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref List<RequestHead> data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            ArrayList workList = new ArrayList();

            try
            {
                //select句作成
                strSQL.Append(CreateSelectSQL());
                // AddSQLString, e.g. " Where RequestNo = 12001" from
                // CreatePrimarykeyString(12001), is appended as it stands; an empty string returns
                // every row.
                strSQL.Append(AddSQLString);

                //SQL実行
                if (!ExecuteReader(strSQL.ToString(), ref workList, bConnect))
                {
                    return false;
                }

                //取得データを構造体へ転送
                foreach (object[] workObj in workList)
                {
                    // A new object per row, so the list elements do not share values.
                    RequestHead wrk = new RequestHead();
                    // Reader2Struct rethrows parse errors, so a row that cannot be read makes the
                    // select fail.
                    Reader2Struct(workObj, ref wrk);

                    // Appends to data, so elements the caller already had are kept.
                    data.Add(wrk);
                }

                return  true;
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// レコード抽出
        /// </summary>
        /// <param name="AddSQLString">条件SQL</param>
        /// <param name="data">抽出構造体</param>
        /// <param name="bConnect">Connect／Close（true:する　false::しない）</param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref RequestHead data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            ArrayList workList = new ArrayList();

            try
            {
                //select句作成
                strSQL.Append(CreateSelectSQL());
                strSQL.Append(AddSQLString);

                //SQL実行
                if (!ExecuteReader(strSQL.ToString(), ref workList, bConnect))
                {
                    return false;
                }

                // Zero rows is reported as false, the same as a failed query, and data is left
                // unchanged.
                if (workList.Count == 0)
                {
                    return false;
                }

                //取得データを構造体へ転送
                foreach (object[] workObj in workList)
                {
                    // The caller's object is overwritten in place; no ORDER BY is added, so with
                    // several matching rows the database's row order decides which one is copied.
                    Reader2Struct(workObj, ref data);
                    break; // 最初の１件だけ
                }

                return  true;
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// レコード追加
        /// </summary>
        /// <param name="data">追加用構造体</param>
        /// <param name="bConnect">Connect／Close（true:する　false::しない）</param>
        /// <returns></returns>
        public bool InsertAction(RequestHead data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // Insert文作成
                strSQL.Append("INSERT INTO RequestHead");
                strSQL.Append("(");
                bool bFirst = true;
                // The column list comes from NameColumn, so it lines up with the VALUES below only
                // while both follow the same member order.
                foreach (object obj in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFirst)
                    {
                        strSQL.Append(", ");
                    }
                    strSQL.Append(obj.ToString());
                    bFirst = false;
                }
                strSQL.Append(") VALUES (");

                strSQL.AppendFormat(" {0}"  , data.RequestNo.ToString());
                strSQL.AppendFormat(", {0}" , data.ReqConstructionCode.ToString());
                strSQL.AppendFormat(", {0}" , data.OrderNo.ToString());
                strSQL.AppendFormat(", {0}" , data.RequestMonth.ToString());
                strSQL.AppendFormat(", {0}" , data.OrderersDivision.ToString());
                strSQL.AppendFormat(", {0}" , data.OrderersCode.ToString());
                // Text fields are escaped and quoted, while numbers go in unquoted. A null
                // OrderersName, ReqConstructionName or Note makes ToString throw, which the catch
                // turns into false; ClearStruct sets these fields to empty strings.
                strSQL.AppendFormat(", '{0}'", MySqlHelper.EscapeString(data.OrderersName.ToString()));
                strSQL.AppendFormat(", '{0}'", MySqlHelper.EscapeString(data.ReqConstructionName.ToString()));
                strSQL.AppendFormat(", {0}" , data.RequestTotalAmount.ToString());
                strSQL.AppendFormat(", {0}" , data.RequestAmount.ToString());
                strSQL.AppendFormat(", {0}" , data.TaxAmount.ToString());
                strSQL.AppendFormat(", {0}" , data.UnpaidAmount.ToString());
                strSQL.AppendFormat(", '{0}'", MySqlHelper.EscapeString(data.Note.ToString()));
                strSQL.AppendFormat(", {0}" , data.AssignedFlg.ToString());
                strSQL.AppendFormat(", {0}" , data.InvoiceNo.ToString());
                // ToShortDateString uses the current culture, and STR_TO_DATE reads the text with
                // a year/month/day pattern, so the stored date is right only under a culture whose
                // short date has that form.
                strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.BillingDate.ToShortDateString());
                strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.BillConfirmDate.ToShortDateString());
                // EntryDate and UpdateDate come from the database server clock; the object's own
                // values are not sent.
                strSQL.Append(", NOW()");
                strSQL.Append(", NOW()");
                strSQL.Append(")");

                //SQL実行
                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// レコード更新
        /// </summary>
        /// <param name="lstReqHead">更新用構造体配列</param>
        /// <param name="bConnect">Connect／Close（true:する　false::しない）</param>
        /// <returns></returns>
        public bool UpdateAction(List<RequestHead> lstReqHead, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // Insert文作成
                bool bFirst = true;
                // Builds a single INSERT with one VALUES tuple per list element, so the whole list
                // goes to the database in one ExecuteNonQuery call.
                strSQL.Append("INSERT INTO RequestHead");
                strSQL.Append(" (");
                foreach (object obj in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFirst)
                    {
                        strSQL.Append(", ");
                    }
                    strSQL.Append(obj.ToString());
                    bFirst = false;
                }
                strSQL.Append(") VALUES");

                // bFirstData puts a comma between tuples; two elements give "VALUES ( ...), (
                // ...)".
                bool bFirstData = true;
                foreach (RequestHead data in lstReqHead)
                {
                    if (bFirstData)
                    {
                        strSQL.Append(" (");
                    }
                    else
                    {
                        strSQL.Append(", (");
                    }
                    // Each tuple repeats the value list of the single-record InsertAction, in
                    // NameColumn order, with the same escaping and date handling.
                    strSQL.AppendFormat(" {0}", data.RequestNo.ToString());
                    strSQL.AppendFormat(", {0}", data.ReqConstructionCode.ToString());
                    strSQL.AppendFormat(", {0}", data.OrderNo.ToString());
                    strSQL.AppendFormat(", {0}", data.RequestMonth.ToString());
                    strSQL.AppendFormat(", {0}", data.OrderersDivision.ToString());
                    strSQL.AppendFormat(", {0}", data.OrderersCode.ToString());
                    strSQL.AppendFormat(", '{0}'", MySqlHelper.EscapeString(data.OrderersName.ToString()));
                    strSQL.AppendFormat(", '{0}'", MySqlHelper.EscapeString(data.ReqConstructionName.ToString()));
                    strSQL.AppendFormat(", {0}", data.RequestTotalAmount.ToString());
                    strSQL.AppendFormat(", {0}", data.RequestAmount.ToString());
                    strSQL.AppendFormat(", {0}", data.TaxAmount.ToString());
                    strSQL.AppendFormat(", {0}", data.UnpaidAmount.ToString());
                    strSQL.AppendFormat(", '{0}'", MySqlHelper.EscapeString(data.Note.ToString()));
                    strSQL.AppendFormat(", {0}", data.AssignedFlg.ToString());
                    strSQL.AppendFormat(", {0}", data.InvoiceNo.ToString());
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.BillingDate.ToShortDateString());
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.BillConfirmDate.ToShortDateString());
                    strSQL.Append(", NOW()");
                    strSQL.Append(", NOW()");
                    strSQL.Append(")");
                    bFirstData = false;
                }


                //SQL実行
                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }


        /// <summary>
        /// レコード更新
        /// </summary>
        /// <param name="AddSQLString">条件SQL</param>
        /// <param name="data">更新用構造体</param>
        /// <param name="bConnect">Connect／Close（true:する　false::しない）</param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, RequestHead data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                //SQL文生成
                strSQL.Append("UPDATE RequestHead");
                strSQL.Append(" SET");

                // RequestNo and EntryDate are not in the SET list, so this method never changes
                // the key or the creation time.
                strSQL.AppendFormat(" ReqConstructionCode = {0}"    , data.ReqConstructionCode.ToString());
                strSQL.AppendFormat(",OrderNo = {0}"                , data.OrderNo.ToString());
                strSQL.AppendFormat(",RequestMonth = {0}"           , data.RequestMonth.ToString());
                strSQL.AppendFormat(",OrderersDivision = {0}"       , data.OrderersDivision.ToString());
                strSQL.AppendFormat(",OrderersCode = {0}"           , data.OrderersCode.ToString());
                strSQL.AppendFormat(",OrderersName = '{0}'"         , MySqlHelper.EscapeString(data.OrderersName.ToString()));
                strSQL.AppendFormat(",ReqConstructionName = '{0}'"  , MySqlHelper.EscapeString(data.ReqConstructionName.ToString()));
                strSQL.AppendFormat(",RequestTotalAmount = {0}"     , data.RequestTotalAmount.ToString());
                strSQL.AppendFormat(",RequestAmount = {0}"          , data.RequestAmount.ToString());
                strSQL.AppendFormat(",TaxAmount = {0}"              , data.TaxAmount.ToString());
                strSQL.AppendFormat(",UnpaidAmount = {0}"           , data.UnpaidAmount.ToString());
                strSQL.AppendFormat(",Note = '{0}'"                 , MySqlHelper.EscapeString(data.Note.ToString()));
                strSQL.AppendFormat(",AssignedFlg = {0}"            , data.AssignedFlg.ToString());
                strSQL.AppendFormat(",InvoiceNo = {0}"              , data.InvoiceNo.ToString());
                // The dates go through the same culture-dependent text as in InsertAction.
                strSQL.AppendFormat(",BillingDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.BillingDate.ToShortDateString());
                strSQL.AppendFormat(",BillConfirmDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.BillConfirmDate.ToShortDateString());
                // No WHERE is built here, so AddSQLString supplies the whole condition, usually
                // CreatePrimarykeyString(RequestNo); an empty string updates every row of the
                // table.
                strSQL.Append(", UpdateDate = NOW()");

                //リクエストNo、追加条件指定
                strSQL.Append(AddSQLString);

                //SQL実行
                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }


        /// <summary>
        /// レコード削除
        /// </summary>
        /// <param name="AddSQLString">条件SQL</param>
        /// <param name="bConnect">Connect／Close（true:する　false::しない）</param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // The fragment is the only condition, so an empty AddSQLString deletes every row.
                strSQL.AppendFormat("{0}{1}", "DELETE FROM RequestHead", AddSQLString);

                //SQL実行
                if (! ExecuteNonQuery(strSQL.ToString(),bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }


        /// <summary>
        /// レコードから構造体へデータ転送
        /// </summary>
        /// <param name="objwrk">読込データ</param>
        /// <param name="wrk">データ転送先</param>
        public void Reader2Struct(object[] objwrk, ref RequestHead wrk)
        {
            try
            {
                // Indexes 0-18 are the NameColumn values, which is the select order
                // CreateSelectSQL produces.
                wrk.RequestNo               = int.Parse(objwrk[0].ToString());
                wrk.ReqConstructionCode     = int.Parse(objwrk[1].ToString());
                wrk.OrderNo                 = int.Parse(objwrk[2].ToString());
                wrk.RequestMonth            = int.Parse(objwrk[3].ToString());
                wrk.OrderersDivision        = int.Parse(objwrk[4].ToString());
                wrk.OrderersCode            = int.Parse(objwrk[5].ToString());
                // Text columns are taken as their ToString form with no parsing.
                wrk.OrderersName            = objwrk[6].ToString();
                wrk.ReqConstructionName     = objwrk[7].ToString();
                wrk.RequestTotalAmount      = long.Parse(objwrk[8].ToString());
                wrk.RequestAmount           = long.Parse(objwrk[9].ToString());
                wrk.TaxAmount               = long.Parse(objwrk[10].ToString());
                wrk.UnpaidAmount            = long.Parse(objwrk[11].ToString());
                wrk.Note                    = objwrk[12].ToString();
                wrk.AssignedFlg             = int.Parse(objwrk[13].ToString());
                wrk.InvoiceNo               = int.Parse(objwrk[14].ToString());
                // These use the current culture to read the year/month/day text returned by the
                // query. The date columns may be NULL, which reads as DateTime.MinValue.
                wrk.BillingDate             = CommonMotions.cnvDate(objwrk[15]);
                wrk.BillConfirmDate         = CommonMotions.cnvDate(objwrk[16]);
                wrk.EntryDate               = CommonMotions.cnvDate(objwrk[17]);
                wrk.UpdateDate              = CommonMotions.cnvDate(objwrk[18]);
            }
            catch (MySqlException mex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}"
                                  , CommonMotions.GetMethodName(2), mex.Message);
                // After logging, the exception goes back to the caller, and wrk keeps only the
                // fields assigned before the failure.
                throw;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}"
                                  , CommonMotions.GetMethodName(1), ex.Message);
                throw;
            }
        }


        /// <summary>
        /// 構造体クリア
        /// </summary>
        /// <param name="wrk">構造体</param>
        public void ClearStruct(ref RequestHead wrk)
        {
            try
            {
                // Strings are reset to empty rather than null, which keeps the ToString calls in
                // the insert and update builders from throwing. The billing dates get
                // DateTime.MinValue.Date and the timestamps the current local time.
                wrk.RequestNo               = 0;
                wrk.ReqConstructionCode     = 0;
                wrk.OrderNo                 = 0;
                wrk.RequestMonth            = 0;
                wrk.OrderersDivision        = 0;
                wrk.OrderersCode            = 0;
                wrk.OrderersName            = "";
                wrk.ReqConstructionName     = "";
                wrk.RequestTotalAmount      = 0;
                wrk.RequestAmount           = 0;
                wrk.TaxAmount               = 0;
                wrk.UnpaidAmount            = 0;
                wrk.Note                    = "";
                wrk.AssignedFlg             = 0;
                wrk.InvoiceNo               = 0;
                wrk.BillingDate             = DateTime.MinValue.Date;
                wrk.BillConfirmDate         = DateTime.MinValue.Date;
                wrk.EntryDate               = DateTime.Now;
                wrk.UpdateDate              = DateTime.Now;
            }
            catch (MySqlException mex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}"
                                  , CommonMotions.GetMethodName(2), mex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}"
                                  , CommonMotions.GetMethodName(1), ex.Message);
            }
        }


        /// <summary>
        /// Primarykey文字列作成(リクエストNo)
        /// </summary>
        /// <param name="RequestNo">リクエストNo</param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int RequestNo)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                // The leading space lets the fragment follow "FROM RequestHead" or the SET list
                // directly; 12001 gives " Where RequestNo = 12001".
                strSQL.AppendFormat(" Where RequestNo = {0}"                , RequestNo.ToString());
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
            }

            return strSQL.ToString();
        }

        /// <summary>
        /// Primarykey文字列作成（工事No、見積No）
        /// </summary>
        /// <param name="ReqConstructionCode">工事No</param>
        /// <param name="OrderNo">見積No</param>
        /// <returns></returns>
        public string CreateSubkeyString(int ReqConstructionCode, int OrderNo = 0)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                strSQL.AppendFormat(" Where ReqConstructionCode = {0}"      , ReqConstructionCode.ToString());

                // An OrderNo of 0 or less is left out, so (120, 0) gives " Where
                // ReqConstructionCode = 120" and matches every order number for that code.
                if (OrderNo > 0)
                {
                    strSQL.AppendFormat(" And OrderNo = {0}"                    , OrderNo.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
            }

            return strSQL.ToString();
        }

        /// <summary>
        /// リクエストNo連番
        /// </summary>
        /// <param name="RequestMonth">リクエスト月</param>
        /// <param name="bConnect">Connect／Close（true:する　false::しない）</param>
        public int NumberingRequestNo(int RequestMonth, bool bConnect = true)
        {
            // -1 is the result returned when either query fails.
            int ret = -1;
            StringBuilder strSQL = new StringBuilder();
            ArrayList workList = new ArrayList();

            try
            {
                // IFNULL over an aggregate always returns exactly one row, holding 0 when the
                // month has no rows, so workList[0] exists whenever the query succeeds.
                strSQL.AppendFormat("SELECT IFNULL(MAX(RequestNo),0) FROM RequestHead WHERE RequestMonth = {0}", RequestMonth);

                //SQL実行
                if (!ExecuteReader(strSQL.ToString(), ref workList, bConnect))
                {
                    return -1;
                }

                //取得データ取出し
                ret = int.Parse(((object[])workList[0])[0].ToString());

                int wkMax = 0;
                // The second lookup runs only when the month already has numbers.
                if (ret > 0)
                {
                    strSQL.Clear();
                    // Looks for larger numbers below (RequestMonth + 1) * 1000, including rows
                    // stored under another RequestMonth. With RequestMonth 12 and a month maximum
                    // of 12005, a stored 12007 falls in the range 12005 to 13000 and becomes the
                    // new maximum.
                    strSQL.AppendFormat("SELECT IFNULL(MAX(RequestNo),0) FROM RequestHead WHERE RequestNo > {0}", ret);
                    long maxno = (RequestMonth + 1) * 1000;
                    strSQL.AppendFormat(" And RequestNo < {0}", maxno);

                    // Emptied before reuse so that index 0 holds the second query's row.
                    workList.Clear();
                    //SQL実行
                    if (!ExecuteReader(strSQL.ToString(), ref workList, bConnect))
                    {
                        return -1;
                    }

                    wkMax = int.Parse(((object[])workList[0])[0].ToString());

                    if (ret < wkMax)
                    {
                        ret = wkMax;
                    }
                }

                // Continuing the example, 12007 becomes 12008; when the month has no numbers,
                // RequestMonth 12 starts at 12 * 1000 + 1 = 12001.
                if (ret > 0)
                {
                    ret +=1;
                }
                else 
                {
                    ret = RequestMonth * 1000 + 1;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
            }

            return ret;
        }

        #endregion

    }
}
