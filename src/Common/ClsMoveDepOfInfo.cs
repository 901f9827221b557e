/*
 * Moves one person to a new department across construction records. ChangePersonDep first reads
 * the open, not-yet-completed constructions where the person holds any of five roles. It passes
 * that row list to four update steps in a fixed order: department codes in the base table,
 * department names in the detail table, department codes in the charge-change table, and component
 * codes in the ledger detail table. Rows are object arrays indexed by the GetChgDepData enum, and
 * the base, detail and charge-change steps check the person against the same role columns. A false
 * from any step stops the chain, and an empty selection returns true with no updates.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text;

using log4net;

using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Common
{
    /// <summary>
    /// 部署移動データクラス
    /// </summary>
    public static class ClsMoveDepOfInfo
    {
        /// <summary>
        /// ログクラス
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 担当者が登録されている受注データを取り出すSELECT文
        /// </summary>
        private enum GetChgDepData
        {
            /// <summary>
            /// Each value is a position in the rows returned by the SELECT in ChgPersonDepGetData,
            /// so the order must match that column list exactly: 0 is the construction code and 13
            /// the instructor code. Inserting a column in the query shifts every index after it.
            /// </summary>
            ConstronCode = 0, // 工事コード
            DetailString, // 工事名称
            ConstructionStatusFlg, // 工事ステータス
            ComplateFlg, // 完工フラグ
            SalesDepCode, // 営業担当部署コード
            SalesPersonCode, // 営業担当コード
            SalesSubDepCode, // 営業副担当部署コード
            SalesSubPersonCode, // 営業副担当コード
            ConstrDepCode, // 工事担当部署コード
            ConstPersonCode, // 工事担当コード
            ConstrSubDepCode, // 工事副担当部署コード
            ConstrSubPersonCode, // 工事副担当コード
            ConstrInstrDepCode, // 工事指示者部署コード
            ConstructionInstructor, // 工事指示者コード
        }

        /// <summary>
        /// 部署移動を行う
        /// ※ 担当者毎の全てのテーブル値を移動する
        /// </summary>
        /// <param name="BaseDB">基本テーブルクラス</param>
        /// <param name="DetailDB">詳細テーブルクラス</param>
        /// <param name="DepChgDB">担当者異動テーブルクラス</param>
        /// <param name="LedgerDB">工事台帳明細テーブルクラス</param>
        /// <param name="PersonCode">担当者コード</param>
        /// <param name="nBeforeDepCode">異動前部署コード</param>
        /// <param name="nAfterDepCode">異動後部署コード</param>
        /// <param name="strAfterDepName">異動後部署名</param>
        /// <returns>可否</returns>
        public static bool ChangePersonDep(IOConstructionBaseInfo BaseDB, IOConstructionBaseInfoDetail DetailDB, IOChgConstrCharge DepChgDB, IOConstructionLedgerDetail LedgerDB, int PersonCode, int nBeforeDepCode, int nAfterDepCode, string strAfterDepName)
        {
            try
            {
                // ChgPersonDepGetData fills this list with one object[] per construction, with
                // columns in GetChgDepData order. The same list then drives all four update steps.
                ArrayList arList = new ArrayList();

                // A failed read returns here, before any UPDATE is built or issued.
                if (!ChgPersonDepGetData(BaseDB, PersonCode, ref arList))
                {
                    return false;
                }

                // 対象工事が無ければ更新不要
                if (arList.Count == 0)
                {
                    return true;
                }

                // 基本データ更新
                if (!ChgPersonDepBaseInfo(BaseDB, arList, PersonCode, nAfterDepCode))
                {
                    return false;
                }

                // 基本データ詳細更新
                if (!ChgPersonDepBaseInfoDetail(DetailDB, arList, PersonCode, strAfterDepName))
                {
                    return false;
                }

                // 担当者異動テーブル更新
                if (!ChgPersonDepChgConstrCharge(DepChgDB, arList, PersonCode, nAfterDepCode))
                {
                    return false;
                }

                // 工事台帳明細更新
                if (!ChgPersonDepLedgerDetail(LedgerDB, arList, PersonCode, nAfterDepCode))
                {
                    return false;
                }

                // Reached only when all four steps returned true, in the order base, detail,
                // charge-change, ledger detail.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the steps above is logged with its message and turned into
                // false, so callers learn of failures only through the return value.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 工事データの取得
        /// </summary>
        /// <param name="BaseDB">基本テーブルクラス</param>
        /// <param name="PersonCode">担当者コード</param>
        /// <param name="arList">工事データ</param>
        /// <returns>可否</returns>
        private static bool ChgPersonDepGetData(IOConstructionBaseInfo BaseDB, int PersonCode, ref ArrayList arList)
        {
            try
            {
                StringBuilder strSQL = new StringBuilder();
                // The column order built here defines the indexes in GetChgDepData. Adding,
                // removing or reordering a column must be mirrored in that enum, or later steps
                // read the wrong fields.
                strSQL.Append("Select");
                strSQL.Append(" A.ConstructionCode"); // 工事コード
                strSQL.Append(", B.DetailString"); // 工事名称
                strSQL.Append(", A.ConstructionStatusFlg"); // 工事ステータス
                // A construction with no ledger row gets 0 here, so it counts as not completed and
                // passes the completion filter at the end of the WHERE clause.
                strSQL.Append(", ifnull(C.ComplateFlg, 0)"); // 完工フラグ
                strSQL.Append(", A.SalesDepCode"); // 営業担当部署コード
                strSQL.Append(", A.SalesPersonCode"); // 営業担当コード
                strSQL.Append(", A.SalesSubDepCode"); // 営業副担当部署コード
                strSQL.Append(", A.SalesSubPersonCode"); // 営業副担当コード
                strSQL.Append(", A.ConstrDepCode"); // 工事担当部署コード
                strSQL.Append(", A.ConstructionPersonCode"); // 工事担当コード
                strSQL.Append(", A.ConstrSubDepCode"); // 工事副担当部署コード
                strSQL.Append(", A.ConstrSubPersonCode"); // 工事副担当コード
                strSQL.Append(", A.ConstrInstrDepCode"); // 工事指示者部署コード
                strSQL.Append(", A.ConstructionInstructor"); // 工事指示者コード
                strSQL.Append(" From constructionbaseinfo As A" + "      Inner Join constructionbaseinfodetail As B" + "            On B.ConstructionCode = A.ConstructionCode");
                // Detail row 2 supplies the construction name read as DetailString. With the inner
                // join, a construction lacking that detail row is left out of the result.
                strSQL.AppendFormat("      And B.DetailNo = {0}", 2);
                // The left join keeps constructions that have no ledger row at all; their
                // ComplateFlg reads as NULL and is turned into 0 above.
                strSQL.Append("      Left Join constructionledger As C" + "           On C.ConstructionCode = A.ConstructionCode");

                // 非受注を除く工事台帳フラグが「請求確認」を含まないで計上済みの工事の工事管理者を抽出する
                int nNonReceivingKey = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key; // 値が非受注に該当するキーを取得
                int nRequestCheckKey = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("請求確認")).Key; // 値が請求確認に該当するキーを取得

                strSQL.Append(" Where");
                // The status must differ from the non-order key and be strictly below the
                // billing-check key. For example, if that key were 5, a status of 4 passes while 5
                // or 6 are excluded.
                strSQL.AppendFormat(" (A.ConstructionStatusFlg != {0}", nNonReceivingKey);
                strSQL.AppendFormat("  And A.ConstructionStatusFlg < {0})", nRequestCheckKey);
                // This opens a parenthesised OR over the five person columns, so matching any
                // single role is enough. The status and completion conditions still apply to every
                // row.
                strSQL.AppendFormat(" And (A.SalesPersonCode = {0}", PersonCode);
                strSQL.AppendFormat("      Or A.SalesSubPersonCode = {0}", PersonCode);
                strSQL.AppendFormat("      Or A.ConstructionPersonCode = {0}", PersonCode);
                strSQL.AppendFormat("      Or A.ConstrSubPersonCode = {0}", PersonCode);
                strSQL.AppendFormat("      Or A.ConstructionInstructor = {0})", PersonCode);
                // Only constructions whose ledger is missing or has ComplateFlg 0 are kept.
                strSQL.AppendFormat(" And ifnull(C.ComplateFlg, 0) = {0}", 0);
                // Sorting by construction code fixes the order in which the later steps issue
                // their per-construction updates.
                strSQL.Append(" Order By A.ConstructionCode");

                // Rows are appended to arList through the ref parameter; a false from the reader
                // is passed on unchanged.
                if (!BaseDB.ExecuteReader(strSQL.ToString(), ref arList, false))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 受注工事基本データの更新
        /// </summary>
        /// <param name="BaseDB">基本テーブルクラス</param>
        /// <param name="arList">工事データ</param>
        /// <param name="PersonCode">担当者コード</param>
        /// <param name="nAfterDepCode">異動後部署コード</param>
        /// <returns>可否</returns>
        private static bool ChgPersonDepBaseInfo(IOConstructionBaseInfo BaseDB, ArrayList arList, int PersonCode, int nAfterDepCode)
        {
            try
            {
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append("Update constructionbaseinfo");
                strSQL.Append(" SET");
                // Each department column is rewritten only where its paired person column equals
                // PersonCode, and otherwise keeps its own value. Example: PersonCode 7 moving to
                // department 30, on a row with SalesPersonCode 7 and ConstructionPersonCode 9,
                // sets SalesDepCode to 30 and leaves ConstrDepCode as it was.
                strSQL.Append(" SalesDepCode = case SalesPersonCode");
                strSQL.AppendFormat(" WHEN {0} THEN {1}", PersonCode, nAfterDepCode);
                strSQL.Append(" ELSE SalesDepCode");
                strSQL.Append(" END");

                strSQL.Append(", SalesSubDepCode = case SalesSubPersonCode");
                strSQL.AppendFormat(" WHEN {0} THEN {1}", PersonCode, nAfterDepCode);
                strSQL.Append(" ELSE SalesSubDepCode");
                strSQL.Append(" END");

                strSQL.Append(", ConstrDepCode = case ConstructionPersonCode");
                strSQL.AppendFormat(" WHEN {0} THEN {1}", PersonCode, nAfterDepCode);
                strSQL.Append(" ELSE ConstrDepCode");
                strSQL.Append(" END");

                strSQL.Append(", ConstrSubDepCode = case ConstrSubPersonCode");
                strSQL.AppendFormat(" WHEN {0} THEN {1}", PersonCode, nAfterDepCode);
                strSQL.Append(" ELSE ConstrSubDepCode");
                strSQL.Append(" END");

                strSQL.Append(", ConstrInstrDepCode = case ConstructionInstructor");
                strSQL.AppendFormat(" WHEN {0} THEN {1}", PersonCode, nAfterDepCode);
                strSQL.Append(" ELSE ConstrInstrDepCode");
                strSQL.Append(" END");

                // Every listed construction gets a new UpdateDate. Each of them matched the person
                // in at least one role, so each has at least one department column changed.
                strSQL.Append(", UpdateDate = NOW()");

                // This builds the key list from the selected rows. For codes 101 and 205 the
                // clause reads "IN (101,205 )", with a comma written before every code except the
                // first.
                strSQL.Append(" WHERE ConstructionCode IN (");
                bool bInit = true;
                foreach (object oList in arList)
                {
                    // Column 0 of each row holds the construction code, converted with cnvInt
                    // before it is formatted into the SQL.
                    int nConstCode = CommonMotions.cnvInt(((object[])oList)[(int)GetChgDepData.ConstronCode]);
                    if (bInit)
                    {
                        strSQL.AppendFormat("{0}", nConstCode);
                    }
                    else
                    {
                        strSQL.AppendFormat(",{0}", nConstCode);
                    }
                    bInit = false;
                }
                strSQL.Append(" )");

                // One statement updates every selected construction at once, unlike the per-role
                // statements in the next two steps.
                if (!BaseDB.ExecuteNonQuery(strSQL.ToString(), false))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Exceptions, including a row that is not an object[], are logged and reported as
                // false.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 受注工事基本データ詳細の更新
        /// </summary>
        /// <param name="DetailDB">基本詳細テーブルクラス</param>
        /// <param name="arList">工事データ</param>
        /// <param name="PersonCode">担当者コード</param>
        /// <param name="strAfterDepName">異動後部署名</param>
        /// <returns>可否</returns>
        private static bool ChgPersonDepBaseInfoDetail(IOConstructionBaseInfoDetail DetailDB, ArrayList arList, int PersonCode, string strAfterDepName)
        {
            try
            {
                // 文字列リテラル用にエスケープする
                string strEscDepName = (strAfterDepName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "''");

                // UPDATEのベース
                StringBuilder strSQLBase = new StringBuilder();
                // The same SET clause is reused for every role and construction; only the WHERE
                // part appended below changes.
                strSQLBase.AppendFormat(" Update constructionbaseinfodetail SET DetailString = '{0}', UpdateDate = NOW()", strEscDepName);

                StringBuilder strSQL = new StringBuilder();
                // Each role is tested on its own. A person holding both the sales and construction
                // roles on one construction therefore triggers two updates, for detail numbers 101
                // and 102.
                foreach (object[] oList in arList)
                {
                    int nConstCode = CommonMotions.cnvInt(oList[(int)GetChgDepData.ConstronCode]);

                    if (CommonMotions.cnvInt(oList[(int)GetChgDepData.SalesPersonCode]) == PersonCode)
                    {
                        // Clearing the shared builder makes each executed statement hold exactly
                        // one UPDATE.
                        strSQL.Clear();

                        // 工事情報のUPDATE
                        strSQL.Append(strSQLBase.ToString());
                        strSQL.AppendFormat(" WHERE ConstructionCode = {0}", nConstCode); // 工事コード
                        // 【101：営業担当部署コード】
                        strSQL.AppendFormat(" And DetailNo = {0};", 101);

                        // A failed statement returns false at once, so later roles and later
                        // constructions in the list are not processed.
                        if (!DetailDB.ExecuteNonQuery(strSQL.ToString(), false))
                        {
                            return false;
                        }
                    }

                    if (CommonMotions.cnvInt(oList[(int)GetChgDepData.SalesSubPersonCode]) == PersonCode)
                    {
                        strSQL.Clear();

                        // 工事情報のUPDATE
                        strSQL.Append(strSQLBase.ToString());
                        strSQL.AppendFormat(" WHERE ConstructionCode = {0}", nConstCode); // 工事コード
                        // 【105：営業副担当部署コード】
                        strSQL.AppendFormat(" And DetailNo = {0};", 105);

                        if (!DetailDB.ExecuteNonQuery(strSQL.ToString(), false))
                        {
                            return false;
                        }
                    }

                    // ConstPersonCode sits at the index of the ConstructionPersonCode column in
                    // the SELECT, so this compares the main construction person.
                    if (CommonMotions.cnvInt(oList[(int)GetChgDepData.ConstPersonCode]) == PersonCode)
                    {
                        strSQL.Clear();

                        // 工事情報のUPDATE
                        strSQL.Append(strSQLBase.ToString());
                        strSQL.AppendFormat(" WHERE ConstructionCode = {0}", nConstCode); // 工事コード
                        // 【102：工事担当部署コード】
                        strSQL.AppendFormat(" And DetailNo = {0};", 102);

                        if (!DetailDB.ExecuteNonQuery(strSQL.ToString(), false))
                        {
                            return false;
                        }
                    }

                    if (CommonMotions.cnvInt(oList[(int)GetChgDepData.ConstrSubPersonCode]) == PersonCode)
                    {
                        strSQL.Clear();

                        // 工事情報のUPDATE
                        strSQL.Append(strSQLBase.ToString());
                        strSQL.AppendFormat(" WHERE ConstructionCode = {0}", nConstCode); // 工事コード
                        // 【103：工事副担当部署コード】
                        strSQL.AppendFormat(" And DetailNo = {0};", 103);

                        if (!DetailDB.ExecuteNonQuery(strSQL.ToString(), false))
                        {
                            return false;
                        }
                    }

                    // The instructor check uses the ConstructionInstructor column, which the
                    // SELECT places last, at index 13.
                    if (CommonMotions.cnvInt(oList[(int)GetChgDepData.ConstructionInstructor]) == PersonCode)
                    {
                        strSQL.Clear();

                        // 工事情報のUPDATE
                        strSQL.Append(strSQLBase.ToString());
                        strSQL.AppendFormat(" WHERE ConstructionCode = {0}", nConstCode); // 工事コード
                        // 【104：工事指示者部署コード】
                        strSQL.AppendFormat(" And DetailNo = {0};", 104);

                        if (!DetailDB.ExecuteNonQuery(strSQL.ToString(), false))
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged with the method name and message and reported as false.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 担当者異動テーブルのデータ更新
        /// </summary>
        /// <param name="DepChgDB">担当者異動クラス</param>
        /// <param name="arList">工事データ</param>
        /// <param name="PersonCode">担当者コード</param>
        /// <param name="nAfterDepCode">異動後部署コード</param>
        /// <returns>可否</returns>
        private static bool ChgPersonDepChgConstrCharge(IOChgConstrCharge DepChgDB, ArrayList arList, int PersonCode, int nAfterDepCode)
        {
            try
            {
                // UPDATEのベース
                StringBuilder strSQLBase = new StringBuilder();
                // DepartmentCode receives the new department number for whichever charge-change
                // rows the per-role WHERE text selects.
                strSQLBase.AppendFormat(" Update ChgConstrCharge SET DepartmentCode = {0}, UpdateDate = NOW()", nAfterDepCode);

                // SELECTのベース
                StringBuilder sbBase = new StringBuilder();
                // Counting first means that a construction with no matching charge-change row is
                // skipped, and no UPDATE is issued for it.
                sbBase.Append(" Select count(*) From ChgConstrCharge");

                StringBuilder strWhere = new StringBuilder();
                StringBuilder strSQL = new StringBuilder();

                // This result list is reused for every count query and cleared before each one, so
                // list[0] always refers to the latest count.
                ArrayList list = new ArrayList();
                foreach (object[] oList in arList)
                {
                    int nConstCode = CommonMotions.cnvInt(oList[(int)GetChgDepData.ConstronCode]);

                    if (CommonMotions.cnvInt(oList[(int)GetChgDepData.SalesPersonCode]) == PersonCode)
                    {
                        strWhere.Clear();

                        // The WHERE text is built once per role and appended to both the count and
                        // the UPDATE, so both statements address the same rows.
                        strWhere.AppendFormat(" WHERE ConstructionCode = {0}", nConstCode); // 工事コード
                        // 区分（1：営業担当）
                        strWhere.AppendFormat(" And Division = {0}", 1);
                        strWhere.AppendFormat(" And PersonCode = {0}", PersonCode); // 営業担当者
                        // Only rows with DeleteFlg 0 are counted and updated.
                        strWhere.AppendFormat(" And DeleteFlg = {0}", 0); // 削除フラグ

                        strSQL.Clear();
                        strSQL.Append(sbBase.ToString());
                        strSQL.Append(strWhere.ToString());

                        list.Clear();
                        DepChgDB.ExecuteReader(strSQL.ToString(), ref list, false);

                        // The count comes back as a single row with one column, read from
                        // list[0][0]. A count of 0 skips the UPDATE for this role.
                        if (CommonMotions.cnvInt(((object[])list[0])[0]) > 0)
                        {
                            // 工事情報のUPDATE
                            strSQL.Clear();
                            strSQL.Append(strSQLBase.ToString());
                            strSQL.Append(strWhere.ToString());
                        
                            if (!DepChgDB.ExecuteNonQuery(strSQL.ToString(), false))
                            {
                                return false;
                            }
                        }
                    }

                    // This role repeats the count-then-update sequence with the sales-sub person
                    // column and its division value.
                    if (CommonMotions.cnvInt(oList[(int)GetChgDepData.SalesSubPersonCode]) == PersonCode)
                    {
                        strWhere.Clear();

                        strWhere.AppendFormat(" WHERE ConstructionCode = {0}", nConstCode); // 工事コード
                        // 区分（2：副営業担当）
                        strWhere.AppendFormat(" And Division = {0}", 2);
                        strWhere.AppendFormat(" And PersonCode = {0}", PersonCode); // 営業担当者
                        strWhere.AppendFormat(" And DeleteFlg = {0}", 0); // 削除フラグ

                        strSQL.Clear();
                        strSQL.Append(sbBase.ToString());
                        strSQL.Append(strWhere.ToString());

                        list.Clear();
                        DepChgDB.ExecuteReader(strSQL.ToString(), ref list, false);

                        if (CommonMotions.cnvInt(((object[])list[0])[0]) > 0)
                        {
                            // 工事情報のUPDATE
                            strSQL.Clear();
                            strSQL.Append(strSQLBase.ToString());
                            strSQL.Append(strWhere.ToString());

                            if (!DepChgDB.ExecuteNonQuery(strSQL.ToString(), false))
                            {
                                return false;
                            }
                        }
                    }

                    // The same sequence runs for the main construction person, found at the
                    // ConstPersonCode index.
                    if (CommonMotions.cnvInt(oList[(int)GetChgDepData.ConstPersonCode]) == PersonCode)
                    {
                        strWhere.Clear();

                        strWhere.AppendFormat(" WHERE ConstructionCode = {0}", nConstCode); // 工事コード
                        // 区分（5：工事担当）
                        strWhere.AppendFormat(" And Division = {0}", 5);
                        strWhere.AppendFormat(" And PersonCode = {0}", PersonCode); // 工事担当者
                        strWhere.AppendFormat(" And DeleteFlg = {0}", 0); // 削除フラグ

                        strSQL.Clear();
                        strSQL.Append(sbBase.ToString());
                        strSQL.Append(strWhere.ToString());

                        list.Clear();
                        DepChgDB.ExecuteReader(strSQL.ToString(), ref list, false);

                        if (CommonMotions.cnvInt(((object[])list[0])[0]) > 0)
                        {
                            // 工事情報のUPDATE
                            strSQL.Clear();
                            strSQL.Append(strSQLBase.ToString());
                            strSQL.Append(strWhere.ToString());

                            if (!DepChgDB.ExecuteNonQuery(strSQL.ToString(), false))
                            {
                                return false;
                            }
                        }
                    }

                    // The same sequence runs for the construction-sub person column.
                    if (CommonMotions.cnvInt(oList[(int)GetChgDepData.ConstrSubPersonCode]) == PersonCode)
                    {
                        strWhere.Clear();

                        strWhere.AppendFormat(" WHERE ConstructionCode = {0}", nConstCode); // 工事コード
                        // 区分（4：副工事担当）
                        strWhere.AppendFormat(" And Division = {0}", 4);
                        strWhere.AppendFormat(" And PersonCode = {0}", PersonCode); // 工事副担当者
                        strWhere.AppendFormat(" And DeleteFlg = {0}", 0); // 削除フラグ

                        strSQL.Clear();
                        strSQL.Append(sbBase.ToString());
                        strSQL.Append(strWhere.ToString());

                        list.Clear();
                        DepChgDB.ExecuteReader(strSQL.ToString(), ref list, false);

                        if (CommonMotions.cnvInt(((object[])list[0])[0]) > 0)
                        {
                            // 工事情報のUPDATE
                            strSQL.Clear();
                            strSQL.Append(strSQLBase.ToString());
                            strSQL.Append(strWhere.ToString());

                            if (!DepChgDB.ExecuteNonQuery(strSQL.ToString(), false))
                            {
                                return false;
                            }
                        }
                    }

                    // The same sequence runs for the instructor column, and closes the checks for
                    // one construction before the loop moves to the next.
                    if (CommonMotions.cnvInt(oList[(int)GetChgDepData.ConstructionInstructor]) == PersonCode)
                    {
                        strWhere.Clear();

                        strWhere.AppendFormat(" WHERE ConstructionCode = {0}", nConstCode); // 工事コード
                        // 区分（3：工事指示者）
                        strWhere.AppendFormat(" And Division = {0}", 3);
                        strWhere.AppendFormat(" And PersonCode = {0}", PersonCode); // 工事指示者
                        strWhere.AppendFormat(" And DeleteFlg = {0}", 0); // 削除フラグ

                        strSQL.Clear();
                        strSQL.Append(sbBase.ToString());
                        strSQL.Append(strWhere.ToString());

                        list.Clear();
                        DepChgDB.ExecuteReader(strSQL.ToString(), ref list, false);

                        if (CommonMotions.cnvInt(((object[])list[0])[0]) > 0)
                        {
                            // 工事情報のUPDATE
                            strSQL.Clear();
                            strSQL.Append(strSQLBase.ToString());
                            strSQL.Append(strWhere.ToString());

                            if (!DepChgDB.ExecuteNonQuery(strSQL.ToString(), false))
                            {
                                return false;
                            }
                        }
                    }
                }

                // Reached when every role of every listed construction was either skipped by a
                // zero count or updated without a false.
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions, including a cast failure on the count row, are logged and reported
                // as false.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 工事台帳明細の更新
        /// </summary>
        /// <param name="LedgerDB">工事台帳明細テーブルクラス</param>
        /// <param name="arList">工事データ</param>
        /// <param name="PersonCode">担当者コード</param>
        /// <param name="nAfterDepCode">異動後部署コード</param>
        /// <returns>可否</returns>
        private static bool ChgPersonDepLedgerDetail(IOConstructionLedgerDetail LedgerDB, ArrayList arList, int PersonCode, int nAfterDepCode)
        {
            try
            {
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append("Update constructionledgerdetail");
                strSQL.Append(" SET");
                // ComponentCode, not a department column, is set to the new department code on the
                // matching ledger detail rows.
                strSQL.AppendFormat(" ComponentCode = {0}", nAfterDepCode);
                strSQL.Append(", UpdateDate = NOW()");

                strSQL.Append(" WHERE ConstructionCode IN (");
                bool bInit = true;
                // The construction codes are joined with ", ". For codes 101 and 205 the clause
                // reads "IN (101, 205 )".
                foreach (object oList in arList)
                {
                    int nConstCode = CommonMotions.cnvInt(((object[])oList)[(int)GetChgDepData.ConstronCode]);
                    if (!bInit)
                    {
                        strSQL.Append(", ");
                    }
                    strSQL.AppendFormat("{0}", nConstCode);
                    bInit = false;
                }
                strSQL.Append(" )");
                // Only detail rows whose GroupCount is 9, 10 or 11 are changed, and of those only
                // rows whose CompanyCode equals the person code passed in.
                strSQL.AppendFormat(" And GroupCount in ({0}, {1}, {2})", 9, 10, 11);
                strSQL.AppendFormat(" And CompanyCode = {0}", PersonCode);

                // This is the last step of ChangePersonDep, so its result becomes the overall
                // result when the earlier steps succeeded.
                if (!LedgerDB.ExecuteNonQuery(strSQL.ToString(), false))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported as false, which ChangePersonDep passes on to
                // its caller.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
    }
}
