/*
 * Reads and writes rows of the ApprovalMaster MySQL table through SQL text passed to the
 * ExecuteReader and ExecuteNonQuery methods inherited from MySqlProcess. SELECT results arrive as
 * object arrays in the fixed column order of CreateSelectSQL and are copied into ApprovalMaster
 * records by Reader2Struct. INSERTs take their column list from the NameColumn enum, so that enum,
 * the SELECT list and the value lists must share one order. Updates and deletes take a
 * caller-built WHERE tail, which CreatePrimarykeyString can produce from the key parts.
 * SelectMaxSeqNoCount reads the largest SeqNo, and each action logs its own failures with the SQL
 * text and returns false, or 0 for the maximum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using System.Text;
using log4net;

#pragma warning disable 1591

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// Holds no per-row state beyond the static logger; records move only through method arguments.
    /// </summary>
    public class IOMApproval : MySql.MySqlProcess
    {
        /// <summary>
        /// The connection string comes from the shared DBCommon instance, so all instances address
        /// the same configured database.
        /// </summary>
        public IOMApproval() : base(Core.DBCommon.Instance.DBConnectString)
        {
        }
        /// <summary>
        /// One log4net logger per class, named after the declaring type and shared by every
        /// instance and catch block.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Enum
        ///----------------------------------------------------------------
        /// <summary>
        ///	列挙型宣言：ApprovalMaster テーブル		2016/02/23	ADD
        ///             NAME        : プロパティ名
        ///             TYPE        : プロパティ型
        ///             PERM        : Primary key（PRI_INDEX_00)
        ///             LENGTH      : カラム長
        ///             DEFAULT     : デフォルト値
        ///             INITIALIZE  : 初期値
        ///             PROPATEINE  : プロパティ名称
        ///             REMARKS     : 備考
        ///---------------------------------------------------------------
        public enum NameColumn
        {
            ///-------------------------------------------------------------
            /// NAME		: ApprovalCode
            /// TYPE 		: int
            /// PERM		: "PRI_INDEX_00"
            /// LENGTH		: 4
            /// NULLABLE	: "NO"
            /// PROPATEINE	: 承認コード
            ///-------------------------------------------------------------
            ApprovalCode,
            ///-------------------------------------------------------------
            /// NAME		: DepartmentCode
            /// TYPE 		: int
            /// PERM		: "PRI_INDEX_00"
            /// LENGTH		: 4
            /// NULLABLE	: "NO"
            /// PROPATEINE	: 部署コード
            ///-------------------------------------------------------------
            DepartmentCode,
            ///-------------------------------------------------------------
            /// NAME		: SeqNo
            /// TYPE 		: int
            /// PERM		: "PRI_INDEX_00"
            /// LENGTH		: 4
            /// NULLABLE	: "NO"
            /// PROPATEINE	: 連番
            ///-------------------------------------------------------------
            SeqNo,
            ///-------------------------------------------------------------
            /// NAME		: DisplayOrder
            /// TYPE 		: int
            /// PERM		: 
            /// LENGTH		: 4
            /// NULLABLE	: "NO"
            /// PROPATEINE	: 表示順
            ///-------------------------------------------------------------
            DisplayOrder,
            ///-------------------------------------------------------------
            /// NAME		: ApprovalPerson
            /// TYPE 		: int
            /// PERM		: 
            /// LENGTH		: 4
            /// NULLABLE	: "NO"
            /// PROPATEINE	: 承認者
            ///-------------------------------------------------------------
            ApprovalPerson,
            ///-------------------------------------------------------------
            /// NAME		: ApprovalAuthority
            /// TYPE 		: int
            /// PERM		: 
            /// LENGTH		: 4
            /// NULLABLE	: "NO"
            /// PROPATEINE	: 承認権限
            ///-------------------------------------------------------------
            ApprovalAuthority,
            ///-------------------------------------------------------------
            /// NAME		: EntryDate
            /// TYPE 		: DateTime
            /// PERM		: 
            /// LENGTH		: 19
            /// NULLABLE	: "NO"
            /// PROPATEINE	: 登録日
            ///-------------------------------------------------------------
            ENTRYDATE,
            ///-------------------------------------------------------------
            /// NAME		: UpdateDate
            /// TYPE 		: DateTime
            /// PERM		: 
            /// LENGTH		: 19
            /// NULLABLE	: "NO"
            /// PROPATEINE	: 更新日
            ///-------------------------------------------------------------
            UPDATEDATE,
        }
        #endregion

        #region SELECT：ＳＥＬＥＣＴ
        ///---------------------------------------------------------------
        /// <summary>
        ///	ＳＥＬＥＣＴ句の生成 ＳＱＬ文
        /// </summary>
        /// -------------------------------------------------------------
        private string CreateSelectSQL()
        {
            // The index order here is what Reader2Struct reads: ApprovalCode is 0,
            // ApprovalAuthority is 5, EntryDate is 6 and UpdateDate is 7, so both methods change
            // together.
            StringBuilder work = new StringBuilder();
            work.Append("SELECT");
            work.Append(" ApprovalCode");
            work.Append(",DepartmentCode");
            work.Append(",SeqNo");
            work.Append(",DisplayOrder");
            work.Append(",ApprovalPerson");
            work.Append(",ApprovalAuthority");
            // Dates are returned as year/month/day hour:minute:second text, which Reader2Struct
            // turns back into DateTime with DateTime.Parse.
            work.Append(",DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            work.Append(",DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // Nothing follows the table name, so a caller's AddSQLString must begin with a space,
            // as the output of CreatePrimarykeyString does.
            work.Append(" FROM ApprovalMaster");
            return work.ToString();
        }
        #endregion

        #region Action：ＤＢアクション
        ///---------------------------------------------------------------
        /// <summary>
        ///	ＤＢアクション Select
        /// </summary>
        /// <returns>ApprovalMaster 型（配列）データ有無 TRUE：データあり　FALSE：データなし</returns>
        /// -------------------------------------------------------------
        public bool SelectAction(string AddSQLString, ref List<ApprovalMaster> data, bool bConnect = true)
        {
            // Appends to the caller's list without clearing it; true is returned even when no row
            // matches, and false only when the query fails or an exception is thrown.
            StringBuilder strsql = new StringBuilder();
            ArrayList objwork = new ArrayList();
            try
            {
                //ＳＱＬ文作成
                strsql.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

                //SELECT文の実行
                if (!ExecuteReader(strsql.ToString(), ref objwork, bConnect))
                {
                    // A failed query leaves the list exactly as the caller passed it.
                    return false;
                }
                //構造体配列にコピー
                foreach (object[] work in objwork)
                {
                    // A new record is filled per row; a row whose fields fail to parse is still
                    // added, because Reader2Struct logs such errors instead of rethrowing them.
                    ApprovalMaster wrowk = new ApprovalMaster();
                    Reader2Struct(work, ref wrowk);

                    data.Add(wrowk);
                }
                return true;
            }
            catch (Exception ex)
            {
                // The log line holds the method name, the exception message and the SQL text built
                // so far.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strsql.ToString());
                return false;
            }
        }
        ///---------------------------------------------------------------
        /// <summary>
        ///	ＤＢアクション INSERT
        /// </summary>
        /// <returns>データ有無 TRUE：成功　FALSE：失敗</returns>
        /// -------------------------------------------------------------
        public bool InsertAction(List<ApprovalMaster> data, bool bConnect = true)
        {
            // Writes all records in one multi-row INSERT. The column list comes from the
            // NameColumn names, and each record becomes one parenthesised tuple in that same
            // order.
            StringBuilder strsql = new StringBuilder();

            try
            {
                bool comma = true;

                strsql.Append("INSERT INTO ApprovalMaster");
                strsql.Append(" (");
                // Enum names are used directly as column names, including ENTRYDATE and UPDATEDATE
                // in upper case, so renaming or reordering a member changes the generated SQL.
                foreach (int a in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!comma)
                    {
                        strsql.Append(", ");
                    }
                    strsql.Append(((NameColumn)a).ToString());
                    comma = false;
                }
                strsql.Append(") VALUES");

                // The first tuple opens with " (" and later ones with ", (". For two records the
                // tail reads "VALUES ( ...), ( ...)", and an empty list leaves nothing after
                // VALUES.
                bool comma1 = true;
                foreach (ApprovalMaster work in data)
                {
                    if (comma1)
                    {
                        strsql.Append(" (");
                    }
                    else
                    {
                        strsql.Append(", (");
                    }
                    // Integer columns are written unquoted through ToString, so no escaping is
                    // needed for them.
                    strsql.AppendFormat("  {0}", work.ApprovalCode.ToString());
                    strsql.AppendFormat(", {0}", work.DepartmentCode.ToString());
                    strsql.AppendFormat(", {0}", work.SeqNo.ToString());
                    strsql.AppendFormat(", {0}", work.DisplayOrder.ToString());
                    strsql.AppendFormat(", {0}", work.ApprovalPerson.ToString());
                    strsql.AppendFormat(", {0}", work.ApprovalAuthority.ToString());
                    // Dates are written from the record through their default ToString, whose text
                    // must match the '%Y/%m/%d %H:%i:%s' pattern for STR_TO_DATE to read it.
                    strsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    strsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    strsql.Append(")");
                    comma1 = false;
                }

                if (!ExecuteNonQuery(strsql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strsql.ToString());
                return false;
            }
        }
        ///---------------------------------------------------------------
        /// <summary>
        ///	ＤＢアクション INSERT
        /// </summary>
        /// <returns>データ有無 TRUE：成功　FALSE：失敗</returns>
        /// -------------------------------------------------------------
        public bool InsertAction(ApprovalMaster data, bool bConnect = true)
        {
            // Same column list and value order as the list overload, but for one record in a
            // single tuple. Every column is an integer or a date, so nothing goes through string
            // escaping.
            StringBuilder strsql = new StringBuilder();

            try
            {
                bool comma = true;

                strsql.Append("INSERT INTO ApprovalMaster");
                strsql.Append(" (");
                foreach (int a in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!comma)
                    {
                        strsql.Append(", ");
                    }
                    strsql.Append(((NameColumn)a).ToString());
                    comma = false;
                }
                strsql.Append(") VALUES (");
                strsql.AppendFormat("  {0}", data.ApprovalCode.ToString());
                strsql.AppendFormat(", {0}", data.DepartmentCode.ToString());
                strsql.AppendFormat(", {0}", data.SeqNo.ToString());
                strsql.AppendFormat(", {0}", data.DisplayOrder.ToString());
                strsql.AppendFormat(", {0}", data.ApprovalPerson.ToString());
                strsql.AppendFormat(", {0}", data.ApprovalAuthority.ToString());
                strsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                strsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                strsql.Append(")");

                if (!ExecuteNonQuery(strsql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strsql.ToString());
                return false;
            }
        }
        ///---------------------------------------------------------------
        /// <summary>
        ///	ＤＢアクション UPDATE
        /// </summary>
        /// <returns>データ有無 TRUE：成功　FALSE：失敗</returns>
        /// -------------------------------------------------------------
        public bool UpdateAction(string AddSQLString, ApprovalMaster data, bool bConnect = true)
        {
            // Rewrites all six integer columns, including the three key columns, and stamps
            // UpdateDate with the server's NOW(); EntryDate and the record's own UpdateDate are
            // not written.
            StringBuilder strsql = new StringBuilder();

            try
            {
                strsql.Append("UPDATE ApprovalMaster");
                strsql.Append(" SET");
                // Because the key columns are set as well, a WHERE naming the old key while data
                // holds a new key moves the row to that new key.
                strsql.AppendFormat(" ApprovalCode = {0}", (data.ApprovalCode.ToString()));
                strsql.AppendFormat(",DepartmentCode = {0}", (data.DepartmentCode.ToString()));
                strsql.AppendFormat(",SeqNo = {0}", (data.SeqNo.ToString()));
                strsql.AppendFormat(",DisplayOrder = {0}", (data.DisplayOrder.ToString()));
                strsql.AppendFormat(",ApprovalPerson = {0}", (data.ApprovalPerson.ToString()));
                strsql.AppendFormat(",ApprovalAuthority = {0}", (data.ApprovalAuthority.ToString()));
                strsql.Append(", UpdateDate = NOW()");
                // AddSQLString supplies the WHERE clause; an empty string leaves none, and the
                // statement then updates every row of ApprovalMaster.
                strsql.Append(AddSQLString);

                if (!ExecuteNonQuery(strsql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strsql.ToString());
                return false;
            }
        }
        ///---------------------------------------------------------------
        /// <summary>
        ///	ＤＢアクション DELETE
        /// </summary>
        /// <returns>データ有無 TRUE：成功　FALSE：失敗</returns>
        /// -------------------------------------------------------------
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder strsql = new StringBuilder();

            try
            {
                // The tail follows the table name directly; an empty tail deletes every row in
                // ApprovalMaster.
                strsql.AppendFormat("{0}{1}", "DELETE FROM ApprovalMaster", AddSQLString);
                if (!ExecuteNonQuery(strsql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strsql.ToString());
                return false;
            }
        }
        ///---------------------------------------------------------------
        /// <summary>
        ///	ＤＢアクション UpdateFeild
        /// </summary>
        /// <returns>データ有無 TRUE：成功　FALSE：失敗</returns>
        /// -------------------------------------------------------------
        public bool UpdateFeild(int DepCode, int FeildNo, object value, bool bConnect = true)
        {
            // Sets one column chosen by FeildNo in NameColumn order, from 0 (ApprovalCode) to 5
            // (ApprovalAuthority). value must be a boxed int because each case unboxes with (int);
            // anything else makes the cast throw, and the method returns false.
            StringBuilder strsql = new StringBuilder();

            try
            {
                strsql.Append("UPDATE ApprovalMaster");
                strsql.Append(" SET");
                switch (FeildNo)
                {
                    case 0:
                        strsql.AppendFormat(" ApprovalCode = {0}", ((int)value).ToString());
                        break;
                    case 1:
                        strsql.AppendFormat(" DepartmentCode = {0}", ((int)value).ToString());
                        break;
                    case 2:
                        strsql.AppendFormat(" SeqNo = {0}", ((int)value).ToString());
                        break;
                    case 3:
                        strsql.AppendFormat(" DisplayOrder = {0}", ((int)value).ToString());
                        break;
                    case 4:
                        strsql.AppendFormat(" ApprovalPerson = {0}", ((int)value).ToString());
                        break;
                    case 5:
                        strsql.AppendFormat(" ApprovalAuthority = {0}", ((int)value).ToString());
                        break;
                }
                // UpdateDate is refreshed to NOW() whatever column was changed.
                strsql.Append(", UpdateDate = NOW()");
                // The WHERE filters on DepartmentCode only, so the change reaches every row of
                // that department across all approval codes and sequence numbers. For DepCode 3
                // and FeildNo 3, every row with DepartmentCode 3 receives the new DisplayOrder.
                strsql.AppendFormat(" Where DepartmentCode = {0}", DepCode.ToString());

                if (!ExecuteNonQuery(strsql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strsql.ToString());
                return false;
            }
        }
        #endregion

        #region ReaderData：構造体へ代入
        ///---------------------------------------------------------------
        /// <summary>
        ///	構造体へ代入
        /// </summary>
        /// -------------------------------------------------------------
        public void Reader2Struct(Object[] objwrk, ref ApprovalMaster wrk)
        {
            // Reads indexes 0 to 7 in CreateSelectSQL order. A failure is logged and the method
            // returns normally, keeping the fields set before the failing one.
            try
            {
                // Each integer column is read through ToString and int.Parse, so the value must be
                // non-null integer text.
                wrk.ApprovalCode = int.Parse(objwrk[0].ToString());
                wrk.DepartmentCode = int.Parse(objwrk[1].ToString());
                wrk.SeqNo = int.Parse(objwrk[2].ToString());
                wrk.DisplayOrder = int.Parse(objwrk[3].ToString());
                wrk.ApprovalPerson = int.Parse(objwrk[4].ToString());
                wrk.ApprovalAuthority = int.Parse(objwrk[5].ToString());
                // Parses the DATE_FORMAT text from the SELECT back into a DateTime.
                wrk.EntryDate = DateTime.Parse(objwrk[6].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[7].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        ///---------------------------------------------------------------
        /// <summary>
        ///	文字列の作成　Where 句の生成　主キー
        /// </summary>
        /// <returns>検索文字列</returns>
        /// -------------------------------------------------------------
        public string CreatePrimarykeyString(int ApprovalCode, int DepartmentCode = -1, int SeqNo = -1)
        {
            // Always filters on ApprovalCode. DepartmentCode and SeqNo use -1 to mean omitted, so
            // 0 is a usable key value here, unlike the 0 convention of the estimate detail key
            // builder. For (3, -1, 2) the result is " Where ApprovalCode = 3 And SeqNo = 2".
            StringBuilder sw = new StringBuilder();

            try
            {
                sw.AppendFormat(" Where ApprovalCode = {0}", ApprovalCode.ToString());
                if (DepartmentCode != (-1))
                {
                    sw.AppendFormat(" And DepartmentCode = {0}", DepartmentCode.ToString());
                }
                if (SeqNo != (-1))
                {
                    sw.AppendFormat(" And SeqNo = {0}", SeqNo.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sw.ToString());
            }
            return sw.ToString();
        }
        ///---------------------------------------------------------------
        /// <summary>
        ///	最大連番の取得
        /// </summary>
        /// <returns>取得した正の整数、エラーならば「0」</returns>
        /// -------------------------------------------------------------
        public int SelectMaxSeqNoCount(string AddSQLString, bool bConnect = true)
        {
            // Returns the largest SeqNo among the rows the tail selects, or 0 when none match,
            // because IFNULL turns the empty MAX into 0. For rows with SeqNo 1, 2 and 5, the
            // result is 5. The result is also 0 when the query fails or throws.
            StringBuilder strsql = new StringBuilder();
            ArrayList objwork = new ArrayList();
            int nResult = 0;
            try
            {
                // The caller's tail narrows the rows, for example " Where ApprovalCode = 3 And
                // DepartmentCode = 1", and the maximum is taken over those rows only.
                strsql.AppendFormat("SELECT IFNULL(MAX(SeqNo), 0) FROM ApprovalMaster{0}", AddSQLString);
                //SELECT文の実行
                if (!ExecuteReader(strsql.ToString(), ref objwork, bConnect))
                {
                    // On query failure the initial 0 is returned unchanged.
                    return nResult;
                }
                //取得値の設定
                foreach (object[] work in objwork)
                {
                    // A value whose text is "null" counts as 0; any other value must parse as an
                    // int, or the catch below leaves the result at 0.
                    if (work[0].ToString().Equals("null"))
                    {
                        nResult = 0;
                    }
                    else
                    {
                        // Without a GROUP BY in the tail the aggregate returns one row; if several
                        // come back, the last one's value is kept.
                        nResult = int.Parse(work[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strsql.ToString());
            }
            return nResult;
        }
        #endregion
    }
}
