/*
 * Builds the SQL text for the billing request list from the form state: the period in
 * numUDConstPro, the billing type in m_ExecuteSubFlg, the department and person filters, and the
 * login user's security range. CreateInitSQL is the entry point. It writes two SELECTs joined by
 * UNION, and in each one it appends the fragments from GetDepartmentString and GetPersonString and
 * the clause from CreateSecuritySQL. Each fragment starts with AND, so it can follow the period
 * condition directly. The outer select list fixes the column positions that SetToGridData reads
 * through the GetData enum and that the final ORDER BY refers to by number.
 */
namespace ProcessManagement.Forms.DataEntry
{
    using System;
    using System.Linq;
    using System.Text;
    using DB.IOAccess;
    using CustomControls;
    using Common;

    /// <summary>
    /// 更新系メニュー：請求書作成用依頼書一覧クラス
    /// </summary>
    public partial class FrmReqInputList
    {
        /// <summary>
        /// セキュリティランク毎のSQLを生成
        /// </summary>
        /// <param name="strSQL"></param>
        private void CreateSecuritySQL(ref StringBuilder strSQL)
        {
            // Appends nothing for the administrator, for the general range, or for a range that
            // matches none of the listed positions, so those users see every row the other
            // conditions allow. The status keys are looked up before anything is appended, so a
            // failed lookup only gets logged.
            try
            {
                // 一般権限Index
                int INDEX_IP = 0;
                // 部署権限Index
                int INDEX_DP = 1;
                // 会社権限Index
                int INDEX_CP = 2;
                // グループ権限Index
                int INDEX_GP = 3;

                // 依頼受け中以上を抽出する
                int nCheckUpValue = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("依頼受け中")).Key;

                // 部署引継ぎ状態を取得する
                int nTransferValue = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("部署引継")).Key;

                // 管理者権限で起動した場合は強制的に全て表示させるためにパス
                if (CommonMotions.LoginUserData.PersonCode != CommonDefine.AdminCode)
                {
                    // 一般権限以外
                    if (CommonMotions.LoginUserSecurity.SecRange != CommonDefine.SecurityRangeList[INDEX_IP].Key)
                    {
                        // 部署権限と会社権限
                        if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[INDEX_DP].Key
                            || CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[INDEX_CP].Key)
                        {
                            // 自分が営業担当者
                            strSQL.Append(" And (");
                            // The parentheses of this clause are spread across many appends. The "
                            // And (" opens the whole clause, and the "))" after
                            // TransferConstruction closes it, so any new alternative must go in
                            // between as another " Or (...)".
                            strSQL.AppendFormat("(A.SalesPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
                            // 自分の属する部署
                            strSQL.Append("    Or A.SalesDepCode IN(SELECT A1.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A1");
                            // Sales side: the user is the sales person, or the sales department is
                            // one of the user's departments in PERSONDEPARTMENTMASTER.
                            strSQL.AppendFormat("                   WHERE A1.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
                            // 工事状態が依頼受け中以上
                            strSQL.AppendFormat(" Or (A.ConstructionStatusFlg >= {0}", nCheckUpValue);
                            // The construction side applies only from the accepted-request status
                            // upward. Each of the following alternatives matches the user either
                            // by person code or by one of the user's departments.
                            strSQL.Append(" And (");
                            strSQL.AppendFormat("(A.ConstructionPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
                            // 自分の属する部署
                            strSQL.Append("    Or A.ConstrDepCode IN(SELECT A2.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A2");
                            strSQL.AppendFormat("                    WHERE A2.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
                            // Sub-person and instructor roles are matched in the same way as the
                            // main construction person.
                            strSQL.AppendFormat(" Or (A.CONSTRSUBPERSONCODE = {0}", CommonMotions.LoginUserData.PersonCode);
                            // 自分の属する部署
                            strSQL.Append("        Or A.ConstrSubDepCode IN(SELECT A3.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A3");
                            strSQL.AppendFormat("                          WHERE A3.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or (A.ConstructionInstructor = {0}", CommonMotions.LoginUserData.PersonCode);
                            // 自分の属する部署
                            strSQL.Append("        Or A.ConstrInstrDepCode IN(SELECT A4.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A4");
                            strSQL.AppendFormat("                          WHERE A4.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
                            // Closes the role group and the status group opened above.
                            strSQL.Append("))");
                            // 工事状態が依頼受け中以上で工事担当者が未登録
                            strSQL.AppendFormat(" Or (A.ConstructionStatusFlg >= {0} And A.ConstructionPersonCode = 0)", nCheckUpValue);
                            // 工事状態が部署引継で引継先が自部署
                            strSQL.AppendFormat(" Or (A.ConstructionStatusFlg = {0}", nTransferValue);
                            // A project in handover is shown to the user's own department when
                            // that department is the transfer target. The last parenthesis closes
                            // the clause opened by the first " And (".
                            strSQL.AppendFormat(" And A.TransferConstruction = {0}))", CommonMotions.LoginUserData.DepartmentCode);
                        }
                        // グループ権限
                        else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[INDEX_GP].Key)
                        {
                            // 自分が営業担当者
                            strSQL.AppendFormat(" And (A.SalesPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
                            // 工事状態が依頼受け中以上で自分が工事担当者・副担当者・指導員
                            strSQL.AppendFormat(" Or (A.ConstructionStatusFlg >= {0}", nCheckUpValue);
                            // Group range matches the user only by person code, never by
                            // department. For person 15 and status key k the clause reads " And
                            // (A.SalesPersonCode = 15 Or (A.ConstructionStatusFlg >= k And
                            // (A.ConstructionPersonCode = 15 Or A.CONSTRSUBPERSONCODE = 15 Or
                            // A.ConstructionInstructor = 15)))".
                            strSQL.AppendFormat(" And (A.ConstructionPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or A.CONSTRSUBPERSONCODE = {0}", CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or A.ConstructionInstructor = {0})))", CommonMotions.LoginUserData.PersonCode);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // エラー出力
                logger.ErrorFormat("システムエラー：{0}：{1}", err.Message, strSQL);
            }
        }

        /// <summary>
        /// 取得条件（担当者）
        /// </summary>
        /// <returns></returns>
        private string GetPersonString()
        {
            // Returns an empty string when no person is chosen, when the radio buttons are hidden,
            // or on error, and the query is then not narrowed by person.
            try
            {
                string strReturn = string.Empty;

                // 選択されている担当者コードを取得する
                int nGetPersonCode = GetConstructionPersonCode();

                // 0は全員指定なので何も返却しない
                if (nGetPersonCode == 0)
                {
                    return strReturn;
                }

                // Hidden radio buttons, as under group range, mean no person condition at all,
                // even when a person is selected.
                if (this.radioButton1.Visible)
                {
                    if (this.radioButton1.Checked)
                    {
                        // radioButton1 selects the sales side. Otherwise the construction side is
                        // used, where the person may be the main person, the sub person or the
                        // instructor.
                        strReturn = string.Format(" AND A.SalesPersonCode = {0}", nGetPersonCode);
                    }
                    else
                    {
                        // 指導員は工事担当者か工事副担当者以外になる可能性がある為、工事と副担当者と両方見えるようにしておく
                        strReturn = string.Format(" AND (A.ConstructionPersonCode = {0} OR A.ConstrSubPersonCode = {0} OR A.ConstructionInstructor = {0})", nGetPersonCode);
                    }
                }
                return strReturn;
            }
            catch (Exception err)
            {
                // エラー出力
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 取得条件（部署）
        /// </summary>
        /// <returns></returns>
        private string GetDepartmentString()
        {
            // Unlike GetPersonString, this checks only radioButton1.Checked, not whether the radio
            // buttons are visible.
            try
            {
                StringBuilder strReturn = new StringBuilder();

                // 選択されている部署コードを取得する
                int nGetDepartmentCode = GetDepartmentCode();

                // 0は全部署指定なので何も返却しない
                if (nGetDepartmentCode == 0)
                {
                    // A 0 comes from the blank entry, from an error, or from GetDepartmentCode's
                    // rank rule.
                    return string.Empty;
                }

                if (this.radioButton1.Checked)
                {
                    // For example, department 7 with 営業 checked gives " AND (A.SalesDepCode = 7)".
                    // With 工事 checked, the condition matches any of the three construction-side
                    // department columns.
                    strReturn.AppendFormat(" AND (A.SalesDepCode = {0})", nGetDepartmentCode);
                }
                else
                {
                    strReturn.AppendFormat(" AND (A.ConstrDepCode = {0} Or A.ConstrSubDepCode ={0} Or A.ConstrInstrDepCode = {0})", nGetDepartmentCode);
                }
                return strReturn.ToString();
            }
            catch (Exception err)
            {
                // エラー出力
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 初期データ取得用ＳＱＬを作成
        /// </summary>
        /// <param name="strSQL"></param>
        private void CreateInitSQL(ref StringBuilder strSQL)
        {
            // CommonMotions.BasePeriodYear() decides whether rows are selected by
            // CONSTRUCTIONPERIOD or by ConstructionYear. The same choice is repeated in every
            // subquery, so they all cover the same period. Status keys are looked up by their
            // labels in CommonDefine.ProjectsStatus; a missing label throws, and the exception is
            // logged.
            try
            {
                // 営業期
                int nValue = ( int )this.numUDConstPro.Value;

                // 営業期の開始日
                string strOpeningStartDate = CommonMotions.GetOpeningEndDate(nValue, true).ToShortDateString();

                // 営業期の終了日
                string strOpeningEndDate = CommonMotions.GetOpeningEndDate(nValue, false).ToShortDateString();

                // 請求準備中取得
                int nRequestPreparationStatus = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("請求準備")).Key;

                // 受注状態を取得する
                int nReceiptOrderStatus = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("受　　注")).Key;

                // 非受注取得
                int nNonReceiptOrderStatus = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key;

                // 請求データの結合方法(1回目はLEFT JOIN、2回目はINNER JOIN)
                string[] strBillingJoinString = new string[] { " LEFT JOIN", " INNER JOIN" };

                // Outer wrapper: the UNION result is named UNI so that the ORDER BY applies to the
                // combined rows.
                strSQL.Append("SELECT * FROM (");

                // Pass 0 LEFT JOINs the billing data and applies the status threshold for the
                // billing type. Pass 1 INNER JOINs it with no threshold, so a project that already
                // has request data is listed even below the threshold. UNION removes rows that
                // both passes return unchanged.
                for (int i = 0; i < 2; i++)
                {
                    // 2回目のループはUnionをする
                    if (i == 1)
                    {
                        strSQL.Append(" UNION ");
                    }

                    strSQL.Append("SELECT");
                    // Select list positions, counting from 1: 1 code, 2 period or year, 3 name, 4
                    // status; 5 to 10 the sales person's code, name, department code, department
                    // name, person order and department order; 11 to 16 the same for the
                    // construction person; 17 main construction code, 18 requested total, 19
                    // ordered price. These positions match the GetData enum from index 0, and the
                    // ORDER BY uses them.
                    strSQL.Append(" A.CONSTRUCTIONCODE,");

                    // 営業期か年度か
                    if (CommonMotions.BasePeriodYear())
                    {
                        strSQL.Append(" A.CONSTRUCTIONPERIOD,");
                    }
                    else
                    {
                        strSQL.Append(" A.ConstructionYear,");
                    }

                    strSQL.Append(" B.DETAILSTRING,");
                    strSQL.Append(" A.CONSTRUCTIONSTATUSFLG,");

                    // 営業担当者
                    strSQL.Append(" C.PERSONCODE AS SALESMANCODE,");
                    strSQL.Append(" C.PERSONNAME AS SALESMANNAME,");
                    // 営業部署
                    strSQL.Append(" C.DEPARTMENTCODE AS SALESDEPCODE,");
                    strSQL.Append(" C.DEPARTMENTNAME AS SALESDEPNAME,");
                    // 表示順
                    strSQL.Append(" C.MANDISPORDER AS SALESMANORDER,");
                    strSQL.Append(" C.DEPDISPORDER AS SALESDEPORDER,");

                    // 工事担当者
                    strSQL.Append(" D.PERSONCODE,");
                    strSQL.Append(" D.PERSONNAME,");
                    // 工事部署
                    strSQL.Append(" D.DEPARTMENTCODE,");
                    strSQL.Append(" D.DEPARTMENTNAME,");
                    // 表示順
                    strSQL.Append(" D.MANDISPORDER,");
                    strSQL.Append(" D.DEPDISPORDER,");

                    // 請求情報
                    strSQL.Append(" E.MAINCONSTRUCTIONCODE,");

                    // 入力金額
                    strSQL.Append(" J.ReqVal,");

                    // 受注決定金額
                    strSQL.Append(" J.OdrVal");

                    // 工事情報
                    strSQL.Append(" FROM CONSTRUCTIONBASEINFO A");

                    // 営業担当者情報取得
                    strSQL.Append(" LEFT JOIN ("
                     + "SELECT CA.CONSTRUCTIONCODE, CA.SALESPERSONCODE PERSONCODE, CB.PERSONNAME PERSONNAME,"
                     + "       ChgCB.DEPARTMENTCODE DEPARTMENTCODE, ChgCB.DepartmentName DEPARTMENTNAME,"
                     + "       CB.DISPLAYORDER MANDISPORDER, CC.DISPLAYORDER DEPDISPORDER");
                    // Links each sales person to the department assignment whose StartDate to
                    // CompDate span overlaps the period. The INNER JOIN leaves out constructions
                    // whose sales person has no such assignment, and the outer LEFT JOIN then
                    // leaves their C columns null.
                    strSQL.Append(" FROM CONSTRUCTIONBASEINFO CA");
                    strSQL.Append("     Inner Join chgchargedep As ChgCB On CA.SALESPERSONCODE = ChgCB.PERSONCODE");
                    // Overlap test: the assignment starts on or before the period end and ends on
                    // or after the period start.
                    strSQL.AppendFormat("     And (DATE(ChgCB.StartDate) <= DATE('{0}')", strOpeningEndDate);
                    strSQL.AppendFormat("     And DATE('{0}') <= DATE(ChgCB.CompDate))", strOpeningStartDate);
                    strSQL.Append("     LEFT JOIN PERSONINCHARGEMASTER CB ON ChgCB.PERSONCODE = CB.PERSONCODE");
                    strSQL.Append("     LEFT JOIN DEPARTMENTMASTER CC ON ChgCB.DEPARTMENTCODE = CC.DEPARTMENTCODE");

                    if (CommonMotions.BasePeriodYear())
                    {
                        // The subquery is limited to the same period as the outer rows.
                        strSQL.AppendFormat(" WHERE CA.CONSTRUCTIONPERIOD = {0}) C ON A.CONSTRUCTIONCODE = C.CONSTRUCTIONCODE", this.numUDConstPro.Value);
                    }
                    else
                    {
                        strSQL.AppendFormat(" WHERE CA.ConstructionYear = {0}) C ON A.CONSTRUCTIONCODE = C.CONSTRUCTIONCODE", this.numUDConstPro.Value);
                    }

                    // 工事担当者情報取得
                    strSQL.Append(" LEFT JOIN ("
                     + "SELECT DA.CONSTRUCTIONCODE, DA.CONSTRUCTIONPERSONCODE PERSONCODE, DB.PERSONNAME PERSONNAME,"
                     + "       ChgDB.DEPARTMENTCODE DEPARTMENTCODE, ChgDB.DepartmentName DEPARTMENTNAME,"
                     + "       DB.DISPLAYORDER MANDISPORDER, DC.DISPLAYORDER DEPDISPORDER");
                    // Follows the same pattern as the sales subquery, keyed on the construction
                    // person.
                    strSQL.Append(" FROM CONSTRUCTIONBASEINFO DA");
                    strSQL.Append("     Inner Join chgchargedep As ChgDB On DA.CONSTRUCTIONPERSONCODE = ChgDB.PERSONCODE");
                    strSQL.AppendFormat("     And (DATE(ChgDB.StartDate) <= DATE('{0}')",  strOpeningEndDate);
                    strSQL.AppendFormat("     And DATE('{0}') <= DATE(ChgDB.CompDate))",  strOpeningStartDate);
                    strSQL.Append("     LEFT JOIN PERSONINCHARGEMASTER DB ON ChgDB.PERSONCODE = DB.PERSONCODE");
                    strSQL.Append("     LEFT JOIN DEPARTMENTMASTER DC ON ChgDB.DEPARTMENTCODE = DC.DEPARTMENTCODE");

                    if (CommonMotions.BasePeriodYear())
                    {
                        strSQL.AppendFormat(" WHERE DA.CONSTRUCTIONPERIOD = {0}) D ON A.CONSTRUCTIONCODE = D.CONSTRUCTIONCODE", this.numUDConstPro.Value);
                    }
                    else
                    {
                        strSQL.AppendFormat(" WHERE DA.ConstructionYear = {0}) D ON A.CONSTRUCTIONCODE = D.CONSTRUCTIONCODE", this.numUDConstPro.Value);
                    }

                    // 工事情報取得
                    strSQL.Append(" INNER JOIN CONSTRUCTIONBASEINFODETAIL B On A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");

                    // 請求データ取得
                    strSQL.AppendFormat(" {0} REQUESTDATA E ON E.MAINCONSTRUCTIONCODE = B.CONSTRUCTIONCODE", strBillingJoinString[i]);

                    //請求情報・金額取得
                    strSQL.AppendFormat(" {0} (Select JA.REQCONSTRUCTIONCODE As ReqCode, SUM(JA.REQUESTAMOUNT) As ReqVal, JB.OrdersDecisionPrice As OdrVal", strBillingJoinString[i]);
                    // J totals REQUESTAMOUNT per construction code and carries the ledger's
                    // OrdersDecisionPrice. SetToGridData compares the two to mark a request as
                    // complete.
                    strSQL.Append(" From requesthead As JA");
                    strSQL.Append(" Inner Join constructionledger As JB On JB.ConstructionCode = JA.REQCONSTRUCTIONCODE");
                    strSQL.Append(" Group By JA.REQCONSTRUCTIONCODE) AS J");
                    strSQL.Append(" ON J.ReqCode = A.CONSTRUCTIONCODE");

                    // 営業期で絞り込む
                    if (CommonMotions.BasePeriodYear())
                    {
                        // This is the period condition, and every later condition is appended
                        // after it with AND.
                        strSQL.AppendFormat(" WHERE A.CONSTRUCTIONPERIOD = {0}", this.numUDConstPro.Value);
                    }
                    else
                    {
                        strSQL.AppendFormat(" WHERE A.ConstructionYear = {0}", this.numUDConstPro.Value);
                    }

                    // 工事結合フラグが結合工事ではない
                    strSQL.Append(" AND A.JOINFLG != 2");
                    // 縛りフラグが縛り工事ではない
                    strSQL.Append(" AND A.TYINGFLG != 2");
                    // 入力している画面と同一のものを表示する
                    strSQL.AppendFormat(" AND A.BILLINGSPLITFLG = {0}", m_ExecuteSubFlg);
                    // 明細番号
                    strSQL.Append(" AND B.DETAILNO = 2");

                    // 『非受注』は排除する
                    strSQL.AppendFormat(" AND A.CONSTRUCTIONSTATUSFLG != {0}", nNonReceiptOrderStatus);
                    // Only the first pass applies a threshold. m_ExecuteSubFlg 0 keeps statuses
                    // from 請求準備 upward, 1 keeps them from 受注 upward, and any other value adds no
                    // threshold.
                    if (i == 0)
                    {
                        switch (m_ExecuteSubFlg)
                        {
                            // 完了後請求
                            case 0:
                                // 請求準備以上
                                strSQL.AppendFormat(" AND {0} <= A.CONSTRUCTIONSTATUSFLG", nRequestPreparationStatus);
                                break;
                            // 出来高請求
                            case 1:
                                // 受注以上
                                strSQL.AppendFormat(" AND {0} <= A.CONSTRUCTIONSTATUSFLG", nReceiptOrderStatus);
                                break;
                        }
                    }

                    // 部署指定
                    strSQL.Append(GetDepartmentString());

                    // 担当者指定
                    strSQL.Append(GetPersonString());

                    // セキュリティ
                    StringBuilder SecurityWhere = new StringBuilder();
                    // Built in a separate builder so that each pass gets its own copy of the
                    // security clause. The GROUP BY that follows keeps one row per construction
                    // code within each pass.
                    CreateSecuritySQL(ref SecurityWhere);
                    strSQL.Append(SecurityWhere);

                    // 工事コードでグループ化
                    strSQL.Append(" Group By A.CONSTRUCTIONCODE");
                }

                // 列の名前を調整する為にAS UNIを付与してます
                strSQL.Append(") AS UNI");

                // Sorts by status, then sales department order, sales person order, construction
                // department order and construction person order, with the highest construction
                // code first among ties. Because status comes first, SetToGridData can insert one
                // blank separator row per status group.
                strSQL.Append(" ORDER BY 4 ASC, 10 ASC, 9 ASC, 16 ASC, 15 ASC, 1 DESC");
            }
            catch (Exception err)
            {
                // エラー出力
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }
    }
}
