/*
 * Answers permission questions for the logged-in user or a given person code. It combines values
 * cached in CommonMotions with queries against the security, person, department,
 * process-execution, approval and construction master tables. Rank and range lookups feed the
 * department-list method and the construction access check. That check first loads the
 * construction's role holders through GetBaseData and then hands them to LimitAccesCheck or
 * NormalAccessCheck, depending on the rank found. Each method that touches the database opens its
 * own IO object and closes it in a finally block, and logs failures, returning a fallback rank,
 * false or an untouched out value instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Text;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Common
{
    /// <summary>
    /// 権限確認クラス
    /// </summary>
    public static class ClsSecurityPermission
    {
        /// <summary>
        /// データアクセスランク取得
        ///   指定の権限コードからアクセスランクを取得
        ///     引数：権限コード     入力
        ///           アクセス範囲     返却
        ///     戻値：なし
        ///     返却：アクセスランク
        /// </summary>
        public static int GetDataAccessRank(int SecCode, ref int Range)
        {
            log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            IOMSecurity IoSecurity = new IOMSecurity();
            // Entry 3 of SecurityRankList is the fallback rank returned when the query fails,
            // finds no row or throws before the rank column is read.
            int iRank = CommonDefine.SecurityRankList[3].Key;

            try
            {
                // Range is set to entry 3 of SecurityRangeList before the query, so every failure
                // path after this line hands the caller that fallback range together with the
                // fallback rank.
                Range = CommonDefine.SecurityRangeList[3].Key;
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT A.SECCODE, A.SECNAME, A.SECRANK, A.SECRANGE FROM SECURITYMASTER A");
                strSql.AppendFormat(" WHERE A.SECCODE = {0}", SecCode);

                ArrayList al = new ArrayList();
                // ExecuteReader fills al with one object array per row; a false result is handled
                // exactly like a missing row.
                if (IoSecurity.ExecuteReader(strSql.ToString(), ref al, true) == false)
                {
                    return iRank;
                }

                // An unknown SecCode gives zero rows and the same fallback pair as a failed query.
                if (al.Count == 0)
                {
                    return iRank;
                }

                // Only the first row is read; columns follow the SELECT order, so index 2 is
                // SECRANK and index 3 is SECRANGE.
                Object[] obj = (Object[])al[0];
                iRank = CommonMotions.cnvInt(obj[2]);
                Range = CommonMotions.cnvInt(obj[3]);

                return iRank;
            }
            catch (Exception e)
            {
                Log.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                // If the exception came while converting column 3, iRank already holds the value
                // read from column 2 and that is what is returned here.
                return iRank;
            }
            finally
            {
                // The finally block closes the IO object on each return path, including the early
                // returns above.
                IoSecurity.close();
                IoSecurity = null;
            }
        }
        /// <summary>
        /// データアクセスランク取得
        ///   ログイン者のアクセスランク取得
        ///     引数：アクセス範囲     返却
        ///     戻値：なし
        ///     返却：アクセスランク
        /// </summary>
        public static int GetPersonDataAccessRank(ref int Range)
        {
            log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                int iRank = 0;

                // The cached LoginUserSecurity is used only when LoginUserProcExe has entries;
                // otherwise the overload taking a person code queries the tables with the login
                // person code.
                if (CommonMotions.LoginUserProcExe.Count == 0)
                {
                    // 異常：ログイン者の権限情報がない
                    iRank = GetPersonDataAccessRank(CommonMotions.LoginUserData.PersonCode, ref Range);
                }
                else
                {
                    // ログイン者の権限情報として保持されている情報から取得
                    iRank = CommonMotions.LoginUserSecurity.SecRank;
                    Range = CommonMotions.LoginUserSecurity.SecRange;
                }

                return iRank;
            }
            catch (Exception e)
            {
                Log.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                // On an exception the fallback rank from entry 3 is returned, but Range keeps
                // whatever value it held when the exception occurred.
                return CommonDefine.SecurityRankList[3].Key;
            }
        }
        /// <summary>
        /// データアクセスランク取得
        ///   指定の所属者のアクセスランク取得
        ///     引数：所属者コード     入力
        ///           アクセス範囲     返却
        ///     戻値：なし
        ///     返却：アクセスランク
        /// </summary>
        public static int GetPersonDataAccessRank(int PersonCode, ref int Range)
        {
            log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            IOMSecurity IoSecurity = new IOMSecurity();
            int iRank = 0;

            // Range is zeroed first so the early return just below yields rank 0 and range 0
            // rather than the fallback entries.
            Range = 0;

            try
            {
                // パスワードロック中はこのフォームにアクセスされない
                if (CommonMotions.LoginUserData.SecCode == 0)
                {
                    // The test reads the login user's SecCode, not PersonCode, so while that code
                    // is 0 every call returns rank 0 and range 0 for any person, without querying.
                    return iRank;
                }

                // 引数の指定の所属者の権限情報を取得
                iRank = CommonDefine.SecurityRankList[3].Key;
                // From here on, failure paths return entry 3 of both lists, as GetDataAccessRank
                // does.
                Range = CommonDefine.SecurityRangeList[3].Key;

                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT");
                strSql.Append(" A.PERSONCODE");
                strSql.Append(", A.PERSONNAME");
                strSql.Append(", B.SECNAME");
                strSql.Append(", B.SECRANK");
                strSql.Append(", B.SECRANGE ");
                strSql.Append(" FROM");
                strSql.Append(" PERSONINCHARGEMASTER A");
                strSql.Append(", SECURITYMASTER B");
                strSql.Append(" WHERE");
                strSql.Append(" B.SECCODE = A.SECCODE");
                // The join on SECCODE returns no row when the person is missing or the person's
                // security code has no SECURITYMASTER record, and both cases end with the fallback
                // pair.
                strSql.AppendFormat(" AND A.PERSONCODE = {0}", PersonCode);

                ArrayList al = new ArrayList();
                if (IoSecurity.ExecuteReader(strSql.ToString(), ref al, true) == false)
                {
                    return iRank;
                }

                if (al.Count == 0)
                {
                    return iRank;
                }

                // Index 3 is B.SECRANK and index 4 is B.SECRANGE, counted from A.PERSONCODE at
                // index 0.
                Object[] obj = (Object[])al[0];
                iRank = CommonMotions.cnvInt(obj[3]);
                Range = CommonMotions.cnvInt(obj[4]);

                return iRank;
            }
            catch (Exception e)
            {
                Log.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return iRank;
            }
            finally
            {
                IoSecurity.close();
                IoSecurity = null;
            }
        }
        /// <summary>
        /// 部署取得
        /// </summary>
        /// <param name="DepList"></param>
        /// <returns>true:正常、false:異常</returns>
        public static bool GetRefDepartment(ref List<KeyValuePair<int, string>> DepList)
        {
            log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // Delegates with the login person code and DirectFlg left false, so the range
                // comes from that person's security record.
                return GetRefDepartment(CommonMotions.LoginUserData.PersonCode, ref DepList);
            }
            catch (Exception e)
            {
                Log.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
        }
        /// <summary>
        /// 部署取得
        /// </summary>
        /// <param name="PersonCode"></param>
        /// <param name="DepList"></param>
        /// <param name="DirectFlg">true:直接指定の場合</param>
        /// <param name="SecCode">true時有効</param>
        /// <returns>true:正常、false:異常</returns>
        public static bool GetRefDepartment(int PersonCode, ref List<KeyValuePair<int, string>> DepList, bool DirectFlg = false, int SecCode = 0)
        {
            log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            IOMPersonDepartment IOAccess = new IOMPersonDepartment();

            try
            {
                // The list is cleared first, so after any false return from here on the caller
                // holds an empty list rather than stale entries.
                DepList.Clear();

                StringBuilder Sql = new StringBuilder();
                // Entry 0 of SecurityRangeList is the range that opens every department; any other
                // range, including the fallback from entry 3 or 0, takes the per-person query.
                int iALLDeapCode = CommonDefine.SecurityRangeList[0].Key;
                int iSecRange = 0;
                if (DirectFlg == true)
                {
                    // Only the range output is used and the returned rank is discarded. With
                    // DirectFlg true the range comes from SecCode, but PersonCode still filters
                    // the per-person query below.
                    GetDataAccessRank(SecCode, ref iSecRange);
                }
                else
                {
                    GetPersonDataAccessRank(PersonCode, ref iSecRange);
                }

                if (iSecRange == iALLDeapCode)
                {
                    // 全部署参照可の場合
                    Sql.Append("SELECT DEPARTMENTCODE, DEPARTMENTSTRING, DISPLAYORDER");
                    Sql.Append(" FROM DEPARTMENTMASTER");
                    // All-department rows come back sorted by DISPLAYORDER; the per-person query
                    // has no ORDER BY, so its order is left to the database.
                    Sql.Append(" ORDER BY DISPLAYORDER");
                }
                else
                {
                    // 個別参照可の場合
                    Sql.Append("SELECT A.DEPARTMENTCODE, B.DEPARTMENTSTRING, A.AFFILIATIONFLG, A.PERSONCODE");
                    Sql.Append(" FROM PERSONDEPARTMENTMASTER A, DEPARTMENTMASTER B");
                    Sql.Append(" WHERE B.DEPARTMENTCODE = A.DEPARTMENTCODE");
                    Sql.AppendFormat(" AND A.PERSONCODE = {0}", PersonCode);
                }

                ArrayList al = new ArrayList();
                if (IOAccess.ExecuteReader(Sql.ToString(), ref al, true) == false)
                {
                    return false;
                }

                // Zero rows count as failure, so a person with no department links gets false and
                // an empty list.
                if (al.Count == 0)
                {
                    return false;
                }

                foreach (Object[] obj in al)
                {
                    // Both queries put the department code at index 0 and its name at index 1,
                    // which is all this loop reads; the remaining columns are ignored.
                    DepList.Add(new KeyValuePair<int, string>(CommonMotions.cnvInt(obj[0]), CommonMotions.cnvString(obj[1])));
                }

                return true;
            }
            catch (Exception e)
            {
                Log.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                IOAccess.close();
                IOAccess = null;
            }
        }
        /// <summary>
        /// 権限レベル取得
        /// </summary>
        /// <returns>true:正常、false:異常</returns>
        public static bool GetSecurityLevel(ref int SecCode, ref string SecName)
        {
            log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // Reads only the cached login security; false comes back only when reading that
                // cache throws, for instance when it is null.
                SecCode = CommonMotions.LoginUserSecurity.SecCode;
                SecName = CommonMotions.LoginUserSecurity.SecName;

                return true;
            }
            catch (Exception e)
            {
                Log.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
        }
        /// <summary>
        /// 権限レベル取得
        /// </summary>
        /// <returns>true:正常、false:異常</returns>
        public static bool GetSecurityLevel(int PersonCode, ref int SecCode, ref string SecName)
        {
            log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            IOMSecurity IoSecurity = new IOMSecurity();

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT A.PERSONCODE, A.PERSONNAME, B.SECCODE, B.SECNAME");
                strSql.Append(" FROM PERSONINCHARGEMASTER A, SECURITYMASTER B");
                strSql.Append(" WHERE B.SECCODE = A.SECCODE");
                // On a false return SecCode and SecName keep the caller's values; on success index
                // 2 is B.SECCODE and index 3 is B.SECNAME from the first row.
                strSql.AppendFormat(" AND A.PERSONCODE = {0}", PersonCode);

                ArrayList al = new ArrayList();
                if (IoSecurity.ExecuteReader(strSql.ToString(), ref al, true) == false)
                {
                    return false;
                }

                if (al.Count == 0)
                {
                    return false;
                }

                Object[] obj = (Object[])al[0];
                SecCode = CommonMotions.cnvInt(obj[2]);
                SecName = CommonMotions.cnvString(obj[3]);

                return true;
            }
            catch (Exception e)
            {
                Log.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                IoSecurity.close();
                IoSecurity = null;
            }
        }
        /// <summary>
        /// 実行権限取得
        /// </summary>
        /// <returns>true:権限あり、false:権限なし</returns>
        public static bool GetExecutePermission(int ExecCode, ref int Editflg)
        {
            log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // Codes from 201 upward are granted with Editflg 1 before any lookup, whoever is
                // logged in.
                if (201 <= ExecCode)
                {
                    // 管理者機能は起動ログインユーザの権限の参照・編集
                    Editflg = 1;
                    return true;
                }

                // Codes below 201 are checked for the login person code in the overload below.
                return GetExecutePermission(CommonMotions.LoginUserData.PersonCode, ExecCode, ref Editflg);
            }
            catch (Exception e)
            {
                Log.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
        }
        /// <summary>
        /// 実行権限取得
        /// </summary>
        /// <param name="PersonCode"></param>
        /// <param name="ExecCode"></param>
        /// <param name="Editflg"></param>
        /// <returns>true:権限あり、false:権限なし</returns>
        public static bool GetExecutePermission(int PersonCode, int ExecCode, ref int Editflg)
        {
            log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            IOMProcessExcute IoExecRight = new IOMProcessExcute();

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT");
                strSql.Append(" B.EXECCODE");
                strSql.Append(", B.EDITFLG");
                strSql.Append(", A.PERSONCODE");
                strSql.Append(", A.PERSONNAME");
                strSql.Append(", B.SECCODE");
                strSql.Append(" FROM PERSONINCHARGEMASTER A");
                // The EXECCODE condition sits in the ON clause of the inner join, so a row exists
                // only when the person's security code has an entry for this exact ExecCode.
                strSql.Append("      Inner Join PROCESSEXCUTEMASTER B");
                strSql.Append("            On B.SECCODE = A.SECCODE");
                strSql.AppendFormat("      AND B.EXECCODE = {0}", ExecCode);
                strSql.AppendFormat(" WHERE A.PERSONCODE = {0}", PersonCode);

                Boolean bFlag = false;

                ArrayList al = new ArrayList();
                if (IoExecRight.ExecuteReader(strSql.ToString(), ref al, true) == true &&
                    al.Count > 0)
                {
                    // Index 1 is B.EDITFLG from the first matching row.
                    Object[] obj = (Object[])al[0];

                    Editflg = CommonMotions.cnvInt(obj[1]);
                    bFlag = true;
                }
                else if (CommonMotions.LoginUserProcExe.Count > 0)
                {
                    // When the table gives nothing, the login user's cached list is searched even
                    // if PersonCode names someone else; the first entry with the same ExecCode
                    // supplies EditFlg.
                    List<ProcessExcute> lst = CommonMotions.LoginUserProcExe.FindAll(x => x.ExecCode == ExecCode).ToList();
                    if (lst.Count > 0)
                    {
                        Editflg = lst[0].EditFlg;
                        bFlag = true;
                    }
                }


                // If neither source has the code, false is returned and Editflg keeps its incoming
                // value.
                return bFlag;
            }
            catch (Exception e)
            {
                Log.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                IoExecRight.close();
                IoExecRight = null;
            }
        }
        /// <summary>
        /// 特定工事の参照権限
        /// </summary>
        /// <param name="ConstructionCode"></param>
        /// <param name="bWriteFlg"></param>
        /// <returns></returns>
        public static bool PersonDataAccess(int ConstructionCode, bool bWriteFlg = true)
        {
            log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // Delegates with the login person code; the result then rests on that person's
                // rank and the construction's role holders.
                return PersonDataAccess(CommonMotions.LoginUserData.PersonCode, ConstructionCode, bWriteFlg);
            }
            catch (Exception e)
            {
                Log.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
        }
        /// <summary>
        /// 特定工事の参照権限
        /// </summary>
        /// <param name="iDepartCode"></param>
        /// <param name="PersonCode"></param>
        /// <param name="ApprovalCode"></param>
        /// <param name="OrderDate"></param>
        /// <param name="OrderNo"></param>
        /// <returns></returns>
        public static bool PersonDataAccess2(int iDepartCode, int PersonCode, int ApprovalCode, int OrderDate, int OrderNo)
        {
            log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            IOAllFreeSQL IoFreeSQL = new IOAllFreeSQL();

            try
            {
                // The admin person code, and a login SecCode equal to the key of SecurityRankList
                // entry 0, both grant access before any query, whatever the arguments are.
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode)
                {
                    return true;
                }
                // 引数の指定の所属者の権限情報を取得
                int iPos01 = 0;

                // スーパーユーザーはアクセス可
                if (CommonMotions.LoginUserData.SecCode == CommonDefine.SecurityRankList[iPos01].Key)
                {
                    return true;
                }

                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT");
                strSql.Append(" A.PERSONCODE");
                strSql.Append(", A.DEPARTMENTCODE");
                strSql.Append(", A.PERSONNAME");
                strSql.Append(", B.SecRank");
                strSql.Append(", C.DepartmentCode");
                strSql.Append(", D.PersonCode");
                strSql.Append(", D.PersonName");
                strSql.Append(", E.SecRank");

                // The select list lines up with the PersonAppData values, so index 5 is
                // D.PersonCode. A is the person named by PersonCode with security B, C lists every
                // member of iDepartCode, and D and E give each member's own record and rank.
                strSql.Append(" FROM PERSONINCHARGEMASTER as A");
                strSql.Append(" LEFT JOIN  securitymaster as B ON B.SecCode = A.SecCode");
                strSql.Append(", PERSONDEPARTMENTMASTER as C");
                strSql.Append(" LEFT JOIN personinchargemaster as D ON D.PersonCode = C.PersonCode");
                strSql.Append(" LEFT JOIN securitymaster as E ON E.SecCode = D.SecCode");

                strSql.AppendFormat(" WHERE A.PERSONCODE = {0}", PersonCode);
                strSql.AppendFormat("  AND C.DepartmentCode = {0}", iDepartCode);
                // The filter keeps members whose SecRank number is above PersonCode's. For
                // example, if PersonCode has SecRank 2 and the login user is in iDepartCode with
                // SecRank 3, that row survives; with SecRank 2 or less it is dropped.
                strSql.Append(" AND B.SecRank < E.SecRank");

                ArrayList al = new ArrayList();
                if (IoFreeSQL.ExecuteReader(strSql.ToString(), ref al, true) == false)
                {
                    return false;
                }

                bool bOk = false;

                // Access is granted when any remaining row's member is the login user; an empty
                // result just leaves bOk false and moves on to the approval check.
                if (al.Cast<Object[]>().Where((x) => { return CommonMotions.cnvInt(x[5]) == CommonMotions.LoginUserData.PersonCode; }).Count() > 0)
                {
                    // 見積登録部門によるアクセス制御
                    bOk = true;
                }

                if (bOk == false)
                {
                    // 承認部門指定によるアクセス制御
                    strSql.Clear();
                    // Select * makes index 4 depend on the column order of approvalmaster; that
                    // column is compared to the login person code.
                    strSql.Append("Select * From approvalmaster As A");
                    strSql.AppendFormat(" Where A.ApprovalCode = {0}", ApprovalCode);
                    strSql.AppendFormat("  And A.DepartmentCode = {0}", iDepartCode);

                    ArrayList al2 = new ArrayList();
                    // A failed second query returns false even though the first one succeeded.
                    if (IoFreeSQL.ExecuteReader(strSql.ToString(), ref al2, true) == false)
                    {
                        return false;
                    }

                    if (al2.Cast<Object[]>().Where((x) => { return CommonMotions.cnvInt(x[4]) == CommonMotions.LoginUserData.PersonCode; }).Count() > 0)
                    {
                        bOk = true;
                    }
                }
                return bOk;
            }
            catch (Exception e)
            {
                Log.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                IoFreeSQL.close();
                IoFreeSQL = null;
            }
        }
        /// <summary>
        /// ログインユーザが対象部署にアクセス可能か
        /// </summary>
        /// <param name="TargetDepartment"></param>
        /// <returns></returns>
        public static bool LoginPersonAccess(int TargetDepartment)
        {
            log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            IOMPersonInCharge PersonIO = new IOMPersonInCharge();

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT");
                strSql.Append(" A.PERSONCODE");
                strSql.Append(", A.PERSONNAME");
                strSql.Append(", B.SECNAME");
                strSql.Append(", B.SECRANK");
                strSql.Append(", B.SECRANGE");
                strSql.Append(", C.DepartmentCode");
                strSql.Append(", D.DepartmentString");

                strSql.Append(" FROM");
                strSql.Append(" PERSONINCHARGEMASTER As A");
                strSql.Append(" Left Join persondepartmentmaster As C");
                strSql.Append("   On C.PersonCode = A.PersonCode");
                strSql.Append(" Left Join departmentmaster As D");
                strSql.Append("   On D.DepartmentCode = C.DepartmentCode");
                strSql.Append(" Inner join SECURITYMASTER As B");
                strSql.Append("   On B.SECCODE = A.SECCODE");

                strSql.AppendFormat(" WHERE A.PersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
                // The WHERE condition on C.DepartmentCode drops rows where the left join found no
                // link, so a row exists only when the login person is linked to TargetDepartment
                // and has a SECURITYMASTER record through the inner join.
                strSql.AppendFormat(" And C.DepartmentCode = {0}", TargetDepartment);

                ArrayList al = new ArrayList();
                if (PersonIO.ExecuteReader(strSql.ToString(), ref al, true) == false)
                {
                    return false;
                }

                // Any number of rows means access; the selected columns themselves are never read.
                if (al.Count < 1)
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                Log.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                PersonIO.close();
                PersonIO = null;
            }
        }
        /// <summary>
        /// 特定工事の参照権限
        /// </summary>
        /// <param name="PersonCode"></param>
        /// <param name="ConstructionCode"></param>
        /// <param name="bWriteFlg"></param>
        /// <returns></returns>
        public static bool PersonDataAccess(int PersonCode, int ConstructionCode, bool bWriteFlg = true)
        {
            log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // 引数の指定の所属者の権限情報を取得
                int iSecRange = 0;
                // The rank belongs to PersonCode, while the admin shortcut below tests the login
                // user; the range output is not used here.
                int iRank = GetPersonDataAccessRank(PersonCode, ref iSecRange);
                int iPos01 = 0;
                int iPos02 = 1;
                int iPos03 = 2;
                int iPos04 = 3;
                int stCode = 0;
                int trCode = 0;
                int trDep = 0;

                List<KeyValuePair<int, int>> Array = new List<KeyValuePair<int, int>>();

                // 工事情報のキーを作成
                if (GetBaseData(ConstructionCode, ref Array, ref stCode, ref trCode, ref trDep) == false)
                {
                    // GetBaseData runs before the admin and rank shortcuts, so a construction code
                    // with no base row denies access to everyone, admin included.
                    return false;
                }
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode)
                {
                    return true;
                }
                // スーパーユーザーはアクセス可
                if (iRank == CommonDefine.SecurityRankList[iPos01].Key)
                {
                    return true;
                }

                // 制限ありユーザーは引数の内容によりアクセス可能かを判断
                if (iRank == CommonDefine.SecurityRankList[iPos02].Key)
                {
                    // Ranks at entries 1 and 2 share the department-based check, which also
                    // receives the status and transfer values read by GetBaseData.
                    return LimitAccesCheck(PersonCode, Array, stCode, trCode, trDep);
                }

                // 制限ありユーザーは引数の内容によりアクセス可能かを判断
                if (iRank == CommonDefine.SecurityRankList[iPos03].Key)
                {
                    return LimitAccesCheck(PersonCode, Array, stCode, trCode, trDep);
                }

                // 制限なしユーザーは引数の内容によりアクセス可能かを判断
                if (iRank == CommonDefine.SecurityRankList[iPos04].Key)
                {
                    // An entry 3 rank goes through the role-holder check, which matches person
                    // codes instead of departments.
                    return NormalAccessCheck(PersonCode, Array, stCode);
                }

                // A rank equal to none of the four keys ends here with false.
                return false;
            }
            catch (Exception e)
            {
                Log.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
        }
        /// <summary>
        /// 工事情報のキーを作成
        /// </summary>
        /// <param name="ConstructionCode"></param>
        /// <param name="DataArrary"></param>
        /// <returns></returns>
        private static bool GetBaseData(int ConstructionCode, ref List<KeyValuePair<int, int>> DataArrary, ref int StatusCode, ref int TransferCode, ref int TransDepCode)
        {
            log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            IOConstructionBaseInfo IOAccess = new IOConstructionBaseInfo();

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT");
                strSql.Append(" A.CONSTRUCTIONCODE");
                strSql.Append(", A.SALESPERSONCODE");
                // Columns come in person-code and department-code pairs, in the same order as the
                // PersonArrary values that the two check methods index by.
                strSql.Append(", B.DEPARTMENTCODE");

                strSql.Append(", A.CONSTRUCTIONPERSONCODE");
                strSql.Append(", C.DEPARTMENTCODE");

                strSql.Append(", A.CONSTRSUBPERSONCODE");
                strSql.Append(", D.DEPARTMENTCODE");

                strSql.Append(", A.CONSTRUCTIONINSTRUCTOR");
                strSql.Append(", E.DEPARTMENTCODE");

                strSql.Append(", A.SALESSUBPERSONCODE");
                strSql.Append(", G.DEPARTMENTCODE");

                strSql.Append(", A.CONSTRUCTIONSTATUSFLG");
                strSql.Append(", A.TRANSFERCONSTRUCTION");
                // TRANSFERCONSTRUCTION is read raw at index 12 and also joined to F as a person
                // code, whose department lands at index 13.
                strSql.Append(", F.DEPARTMENTCODE");

                strSql.Append(" FROM");
                strSql.Append(" CONSTRUCTIONBASEINFO A");
                strSql.Append("  LEFT JOIN PERSONINCHARGEMASTER B");
                strSql.Append("    ON B.PERSONCODE = A.SALESPERSONCODE");
                strSql.Append("  LEFT JOIN PERSONINCHARGEMASTER C");
                strSql.Append("    ON C.PERSONCODE = A.CONSTRUCTIONPERSONCODE");
                strSql.Append("  LEFT JOIN PERSONINCHARGEMASTER D");
                strSql.Append("    ON D.PERSONCODE = A.CONSTRSUBPERSONCODE");
                strSql.Append("  LEFT JOIN PERSONINCHARGEMASTER E");
                strSql.Append("    ON E.PERSONCODE = A.CONSTRUCTIONINSTRUCTOR");
                strSql.Append("  LEFT JOIN PERSONINCHARGEMASTER F");
                strSql.Append("    ON F.PERSONCODE = A.TRANSFERCONSTRUCTION");
                strSql.Append("  LEFT JOIN PERSONINCHARGEMASTER G");
                // Each role has its own LEFT JOIN alias, so a missing person record still returns
                // the construction row with an empty department column for that role.
                strSql.Append("    ON G.PERSONCODE = A.SALESSUBPERSONCODE");

                // The WHERE clause for ConstructionCode is built by
                // IOAccess.CreatePrimarykeyString.
                strSql.Append(IOAccess.CreatePrimarykeyString(ConstructionCode));

                ArrayList al = new ArrayList();
                if (IOAccess.ExecuteReader(strSql.ToString(), ref al, true) == false)
                {
                    return false;
                }

                if (al.Count == 0)
                {
                    return false;
                }

                Object[] results = (Object[])al[0];
                // Five pairs are appended to the caller's list without clearing it, so callers
                // pass a fresh list. Pair i holds a person code as Key and that person's
                // department code as Value.
                DataArrary.Add(new KeyValuePair<int, int>(CommonMotions.cnvInt(results[1]), CommonMotions.cnvInt(results[2])));
                DataArrary.Add(new KeyValuePair<int, int>(CommonMotions.cnvInt(results[3]), CommonMotions.cnvInt(results[4])));
                DataArrary.Add(new KeyValuePair<int, int>(CommonMotions.cnvInt(results[5]), CommonMotions.cnvInt(results[6])));
                DataArrary.Add(new KeyValuePair<int, int>(CommonMotions.cnvInt(results[7]), CommonMotions.cnvInt(results[8])));
                DataArrary.Add(new KeyValuePair<int, int>(CommonMotions.cnvInt(results[9]), CommonMotions.cnvInt(results[10])));

                // Index 11 is the status flag, index 12 the raw transfer value and index 13 the
                // department of the person named by that value.
                StatusCode = CommonMotions.cnvInt(results[11]);
                TransferCode = CommonMotions.cnvInt(results[12]);
                TransDepCode = CommonMotions.cnvInt(results[13]);

                return true;
            }
            catch (Exception e)
            {
                Log.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                IOAccess.close();
                IOAccess = null;
            }
        }
        /// <summary>
        /// 制限ありユーザーアクセスチェック
        /// </summary>
        /// <param name="PersonCode"></param>
        /// <param name="DataArrary"></param>
        /// <returns></returns>
        private static bool LimitAccesCheck(int PersonCode, List<KeyValuePair<int, int>> DataArrary, int StatusCode, int TransferCode, int TransDepCode)
        {
            log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            IOMPersonInCharge IoPersonInCharge = new IOMPersonInCharge();
            IOMPersonDepartment IoPersonDepartmentLists = new IOMPersonDepartment();

            try
            {
                Boolean bAccess = false;

                // Status codes are found by their display text; if a text is absent, First throws
                // and the catch returns false.
                var Apply = CommonDefine.ProjectsStatus.First((x) => x.Value.Equals("見積提出"));         // 見積提出時
                int ApplyCode = Apply.Key;

                var Trans = CommonDefine.ProjectsStatus.First((x) => x.Value.Equals("部署引継"));         // 部署引継時
                int TransCode = Trans.Key;

                var Result = CommonDefine.ProjectsStatus.First((x) => x.Value.Equals("仮 受 注"));       // 工事受注時
                int ResultCode = Result.Key;

                // 起動中のユーザー情報とグローバルが設定したユーザーの情報が同一の場合は
                // グローバル情報を参照することで接続を減らす
                List<PersonDepartmentMaster> lstPerDep = new List<PersonDepartmentMaster>();
                // For the login user the cached department links are copied; for anyone else the
                // person record and department links are loaded with the same primary-key WHERE
                // string.
                if (PersonCode == CommonMotions.LoginUserData.PersonCode)
                {
                    int dep = CommonMotions.LoginUserData.DepartmentCode;
                    foreach (PersonDepartmentMaster item in CommonMotions.LoginUserRefDepartment)
                    {
                        lstPerDep.Add(item);
                    }
                }
                else
                {
                    // 所属情報取得
                    string Where = IoPersonInCharge.CreatePrimarykeyString(PersonCode);
                    PersonInChargeMaster Person = new PersonInChargeMaster();
                    IoPersonInCharge.SelectAction(Where, ref Person, true);
                    int dep = Person.DepartmentCode;

                    // 部署情報取得
                    IoPersonDepartmentLists.SelectAction(Where, ref lstPerDep, true);
                }

                // The status labelled 部署引継 switches the check from the five role departments to
                // the transfer target alone.
                if (TransCode == StatusCode)
                {
                    // 現在のステータスが部署引継の場合

                    int iCode = 0;
                    // A TransferCode of 99999 or less is compared as a department code as it
                    // stands; a larger value is replaced by the department of the person it names.
                    // For example, 120 is compared as 120, while 100001 gives way to TransDepCode.
                    if (TransferCode <= 99999)
                    {
                        iCode = TransferCode;
                    }
                    else
                    {
                        iCode = TransDepCode;
                    }
                    // Access is granted when any of the person's department links equals the
                    // chosen code.
                    foreach (PersonDepartmentMaster Lists in lstPerDep)
                    {
                        if (iCode == Lists.DepartmentCode)
                        {
                            bAccess = true;
                            break;
                        }
                    }
                }
                else
                {
                    // 現在のステータスが部署引継以外の場合

                    for (int i = 0; i < DataArrary.Count; i++)
                    {
                        foreach (PersonDepartmentMaster Lists in lstPerDep)
                        {
                            // Every case from 0 to 4 sets access, so a match on any role
                            // department is enough. Example: the construction person is in
                            // department 12 and the person is linked to 5 and 12, so slot 1
                            // matches and both loops break.
                            int iCode = DataArrary[i].Value;       // DepartmentCode
                            int iDepCode = Lists.DepartmentCode;
                            if (iCode == iDepCode)
                            {
                                switch (i)
                                {
                                    case (int)PersonArrary.Sales:           // 対象者
                                        bAccess = true;
                                        break;
                                    case (int)PersonArrary.Constr:          // 対象者
                                        bAccess = true;
                                        break;
                                    case (int)PersonArrary.Assist:          // 対象者
                                        bAccess = true;
                                        break;
                                    case (int)PersonArrary.Inst:            // 対象者
                                        bAccess = true;
                                        break;
                                    case (int)PersonArrary.SalesSub:        // 対象者
                                        bAccess = true;
                                        break;
                                    default:
                                        break;
                                }
                                if (bAccess)
                                {
                                    break;
                                }
                            }
                        }   // 部署情報数ループ
                        if (bAccess)
                        {
                            break;
                        }
                    }   // 指定の工事担当者の部署コードが所属情報なら見れます。
                }   // 工事登録状態判定処理

                // False means no department matched, or the list of department links was empty.
                return bAccess;
            }
            catch (Exception e)
            {
                Log.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                IoPersonInCharge.close();
                IoPersonInCharge = null;

                IoPersonDepartmentLists.close();
                IoPersonDepartmentLists = null;
            }
        }
        /// <summary>
        /// 制限なしユーザーアクセスチェック
        /// </summary>
        /// <param name="PersonCode"></param>
        /// <param name="DataArrary"></param>
        /// <returns></returns>
        private static bool NormalAccessCheck(int PersonCode, List<KeyValuePair<int, int>> DataArrary, int StatusCode)
        {
            log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                Boolean bAccess = false;

                var Apply = CommonDefine.ProjectsStatus.First((x) => x.Value.Equals("見積提出"));       // 見積提出時
                int ApplyCode = Apply.Key;

                // Only slots whose person code equals PersonCode count; departments play no part
                // in this check.
                for (int i = 0; i < DataArrary.Count; i++)
                {
                    if (DataArrary[i].Key == PersonCode)
                    {
                        // Status keys are compared as numbers, so any status whose key is greater
                        // than the 見積提出 key opens access to every role holder.
                        if (StatusCode > ApplyCode)
                        {
                            bAccess = true;         // 見積が提出になって以降は全員OK
                            break;
                        }

                        // Up to that status only the Sales and SalesSub slots qualify. Example:
                        // PersonCode held only in slot 1 with status equal to ApplyCode gives
                        // false; the same person with a higher status key gives true.
                        if ((i == (int)PersonArrary.Sales) || (i == (int)PersonArrary.SalesSub))
                        {
                            bAccess = true;
                            break;
                        }
                    }
                }

                // A PersonCode that holds none of the five slots gets false at every status.
                return bAccess;
            }
            catch (Exception e)
            {
                Log.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
        }

        /// <summary>
        /// 認可情報読込
        /// </summary>
        /// <param name="userInfo"></param>
        public static void SetUserType(UserInfo userInfo)
        {
            var logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // The admin person code maps to SpecialAuthority regardless of rank; otherwise
                // LoginUserSecurity.SecRank is compared with entries 0 to 3 in order.
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode ||
                    CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[0].Key)
                {
                    userInfo.m_Type = CommonDefine.SecurityRankPos.SpecialAuthority;
                }
                else if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[1].Key)
                {
                    userInfo.m_Type = CommonDefine.SecurityRankPos.FreeAuthority;
                }
                else if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[2].Key)
                {
                    userInfo.m_Type = CommonDefine.SecurityRankPos.LimitedAuthority;
                }
                else if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[3].Key)
                {
                    userInfo.m_Type = CommonDefine.SecurityRankPos.NormalAuthority;
                }
                // If the rank matches no entry, m_Type keeps its previous value while the range
                // and flag are still copied; the cast accepts any integer, so a value outside 1 to
                // 4 gives an unnamed SecRangeType.
                userInfo.m_SecRange = (SecRangeType)CommonMotions.LoginUserSecurity.SecRange;

                userInfo.m_GeneralAffairsFlg = CommonMotions.LoginUserSecurity.GeneralAffairs;
            }
            catch (Exception e)
            {
                // Errors are only logged, so userInfo may be left partly filled.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 工事情報管理者参照権限用構造体
        /// </summary>
        private enum PersonAppData : int
        {
            /// <summary>
            /// Values equal the column positions in the select list of PersonDataAccess2, from
            /// A.PERSONCODE at 0 to E.SecRank at 7.
            /// </summary>
            PetPersonCode = 0,      // 作成者
            PetDepartmentCode,      // 作成者の部署
            PetPersonName,          // 作成者名
            PetSecRank,             // 作成者の権限
            AppDepartmentCode,      // 依頼者の部署
            AppPersonCode,          // 依頼者
            AppPersonName,          // 依頼者名
            AppSecRank,             // 依頼者の権限
        }

        /// <summary>
        /// 工事情報管理者参照権限用配列
        /// </summary>
        private enum PersonArrary : int
        {
            /// <summary>
            /// Values are the slot indices of the pairs GetBaseData appends and the cases both
            /// check methods test, so reordering either side changes which role a slot means.
            /// </summary>
            Sales = 0,      // 営業者
            Constr,         // 施工者
            Assist,         // 応援者
            Inst,           // 指示者
            SalesSub,       // 営業副担当者
        }

        /// <summary>
        /// 部署アクセス範囲
        /// </summary>
        public enum SecRangeType : int
        {
            /// <summary>
            /// 全部署
            /// </summary>
            AllDepartment = 1,
            /// <summary>
            /// 指定部署
            /// </summary>
            MultiDepartment,
            /// <summary>
            /// 所属部署
            /// </summary>
            OneDepartment,
            /// <summary>
            /// 担当範囲
            /// </summary>
            InCharge,
        };

        /// <summary>
        /// ユーザー情報格納用構造体
        /// </summary>
        public class UserInfo
        {
            /// <summary>
            /// 権限階層の判定に使用する値
            /// </summary>
            public CommonDefine.SecurityRankPos m_Type { get; set; }
            /// <summary>
            /// 総務権限の有無を判定するために使用する値
            /// </summary>
            public int m_GeneralAffairsFlg { get; set; }
            /// <summary>
            /// アクセスの許可範囲に使用する値
            /// </summary>
            public SecRangeType m_SecRange { get; set; }
            /// <summary>
            /// 総務権限がある場合入金金額の編集を許可する
            /// </summary>
            public bool CanEditDeposit
            {
                // Only a flag of exactly 1 enables deposit editing.
                get { return m_GeneralAffairsFlg == 1; }
            }
            /// <summary>
            /// 総務権限がない場合入金明細の編集を許可する
            /// </summary>
            public bool CanEditDepositDetail
            {
                // Only a flag of exactly 0 enables this, so a flag other than 0 or 1 leaves both
                // properties false.
                get { return m_GeneralAffairsFlg == 0; }
            }
        }
    }
}
