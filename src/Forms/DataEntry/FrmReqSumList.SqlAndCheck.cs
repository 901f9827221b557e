/*
 * Builds the SQL text for this form's summary list by appending to a StringBuilder the caller
 * owns, and checks the grid rows before they are registered. CreateListDataSQL appends the
 * existing-data query and, in normal mode, unions it with the new and continuing rows built by
 * CreateListDataSQLNew. That query's WHERE clause is extended by CreateSecuritySQL for the
 * logged-in user and by GetPersonString or GetDepartmentString for the screen's department and
 * person filters. All values are formatted straight into the SQL text. GetBpsGoukei sums a column
 * for one company, DispFeildCheck validates the rows, and DataEntryRollBack rolls back four IO
 * objects. Every method catches and logs exceptions, so callers get whatever was appended before a
 * failure.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.DB.IOAccess;
using System.Data;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmReqSumList : Form
    {
        /// <summary>
        /// 作成処理（新規および新規継続データ）
        /// </summary>
        /// <param name="strSQL">SQL文書</param>
        private void CreateListDataSQLNew(ref StringBuilder strSQL)
        {
            try
            {
                // ColCnt is 11 when m_Labourkind is 1 and 12 otherwise. The same value is emitted
                // as column M2 and used as the ApprovalCode join key at the approvalmaster join,
                // so the two always agree.
                int ColCnt = 0;
                if (m_Labourkind == 1)
                { ColCnt = 11; }
                else
                { ColCnt = 12; }

                // Key of the status whose text is "非 受 注". First throws if no such entry exists,
                // and the catch below then logs it. The key is used in both the join and the WHERE
                // clause to exclude that status.
                int intStatusCode =
                    CommonDefine.ProjectsStatus.First(
                    x => x.Value.Equals("非 受 注")).Key;

                //繰越列数を取得
                int PA3Count = ClsChangeLedgerData.GetLedgerColumnCount();

                // Because CreateListDataSQL combines this SELECT with the existing-data query by
                // UNION, this column list must match that query in count and order. Adding,
                // removing or reordering a column here needs the same change there.
                strSQL.Append("Select ");
                strSQL.Append("  0 As ExistsData");
                strSQL.Append("  , 0 as SeqNo ");
                strSQL.Append("  , 0 as LineCount ");
                strSQL.Append("  , Cld.CompanyCode as CompanyCode ");
                strSQL.Append("  , Cld.CompanyName as CompanyName ");
                strSQL.Append("  , Sc.DisplayOrder as DisplayOrder ");
                strSQL.Append("  , Scm.JapaneseSyllabary as Gojyuon");
                strSQL.Append("  , Cl.ConstructionCode as ConstructionCode ");
                strSQL.Append("  , Cbd.DetailString as FieldName ");
                // The amount columns are constant zero here. Rows that already have billing data
                // for the selected month are excluded at the end of the WHERE clause.
                strSQL.Append("  , 0 as BillPrice ");
                strSQL.Append("  , 0 as HighwPrice ");
                strSQL.Append("  , 0 as HardwPrice ");
                strSQL.Append("  , 0 as IndswasteTax ");
                strSQL.Append("  , null as UpdateDate ");
                strSQL.Append("  , '' as Bikou ");
                strSQL.Append("  , 0 as KojiSeikyu ");
                strSQL.Append("  , 0 as KojiNebiki ");
                strSQL.Append("  , 0 as KojiSousai ");
                strSQL.Append("  , 0 as JikaiKurikosi ");
                strSQL.Append("  , 0 as KojiKousoku ");
                strSQL.Append("  , 0 as KojiKanamono ");
                strSQL.Append("  , 0 as KojiSannhaiZei ");
                strSQL.Append("  , 0 as CnstrPrice ");
                strSQL.Append("  , -1 as CnstrPriceExist ");
                strSQL.Append("  , Picm.PersonCode as ApprovalPersonCode ");
                strSQL.Append("  , Picm.SealPrintName as TantoNM ");
                // DateTime.MinValue is written as a short-date string, so its text format follows
                // the current culture, and DATE() turns it into the minimum date.
                strSQL.AppendFormat("  , DATE('{0}') as ApprovalDate ",
                    DateTime.MinValue.ToShortDateString());
                strSQL.Append("  , 0 as ApprovalEndFlg ");

                strSQL.Append("  , Picm.DepartmentCode As AppDepCode");
                strSQL.Append("  , ifnull(Cbi.SalesPersonCode, 0) as SalesPersonCode ");
                strSQL.Append("  , ifnull(Cbi.ConstructionPersonCode, 0) as ConstructionPersonCode ");
                strSQL.Append("  , ifnull(Cbi.ConstrSubPersonCode, 0) as ConstrSubPersonCode ");
                strSQL.Append("  , ifnull(Cbi.ConstructionInstructor, 0) as ConstructionInstructor ");
                strSQL.Append("  , Cbi.ConstrDepCode As ConstrDepCode ");
                strSQL.Append("  , Cbi.SalesDepCode As SalesDepCode ");
                strSQL.Append("  , Cbi.ConstrSubDepCode As AssistDepCode ");
                strSQL.Append("  , Cbi.ConstrInstrDepCode As InstrDepCode ");
                // A NULL PrintoutDate becomes '' through ifnull, and both '' and the minimum date
                // map to '×'. Any other date maps to '○'.
                strSQL.Append("  , case ifnull(DATE(Po.PrintoutDate), '') ");
                strSQL.Append("    when '' then '×' ");
                strSQL.AppendFormat("    when DATE('{0}') then '×' ",
                    DateTime.MinValue.ToShortDateString());
                strSQL.Append("    else '○' ");
                strSQL.Append("    end as PurchaseOrderMailingDate ");
                // Same rule as the mailing-date column: a missing ReturnCheckDate or one equal to
                // the minimum date gives '×', otherwise '○'.
                strSQL.Append("  , case ifnull(DATE(Pod.ReturnCheckDate), '') ");
                strSQL.Append("    when '' then '×' ");
                strSQL.AppendFormat("    when DATE('{0}') then '×' ",
                    DateTime.MinValue.ToShortDateString());
                strSQL.Append("    else '○' ");
                strSQL.Append("    end as PurchaseOrderReturnDate ");
                strSQL.Append("  , '○' as PaData ");
                strSQL.Append("  , Cld.LineCount as LinePoint ");
                strSQL.Append("  , Cld.DetailCount as DetailPoint ");
                // ColPoint counts months from a start month to m_SelTargetDate, then adds
                // PA3Count. The start month is the ledger's ConstructionStart when no execute rows
                // exist (AX.TargetMonth is null), otherwise the earliest TargetMonth.
                // PERIOD_DIFF(P1, P2) returns P1 minus P2 in months. Example: target 202406, start
                // 202401 and PA3Count 3 give 5 + 3 = 8.
                strSQL.Append("  , Case when AX.TargetMonth is null");
                strSQL.AppendFormat("  Then PERIOD_DIFF({0}"
                    , m_SelTargetDate);
                strSQL.AppendFormat("  , DATE_FORMAT(Cl.ConstructionStart, '%Y%m')) + {0}"
                    , PA3Count);
                strSQL.AppendFormat("  Else PERIOD_DIFF({0}"
                    , m_SelTargetDate);
                strSQL.AppendFormat("  , DATE_FORMAT(AX.TargetMonth, '%Y%m')) + {0}"
                    , PA3Count);
                strSQL.Append("    End As ColPoint");
                strSQL.Append("  , Cld.FirstString as DetailNameF");
                strSQL.Append("  , Cld.SecondString as DetailName ");
                strSQL.Append("  , Picm.PersonCode As M1 ");
                // M2 carries ColCnt, the same approval code used to join approvalmaster.
                strSQL.AppendFormat("  , {0} As M2 ", ColCnt);
                strSQL.Append("  , 1 As M3 ");
                strSQL.Append("  , 0 As M4 ");
                strSQL.Append("  , 0 As M5 ");
                // The minimum date is parsed with a year/month/day pattern. It matches the
                // short-date string only when the current culture writes dates in that order.
                strSQL.AppendFormat(", STR_TO_DATE('{0}', '%Y/%m/%d') As M6 "
                    , DateTime.MinValue.ToShortDateString());
                strSQL.Append("  , AppM.ApprovalCode As M7 ");
                strSQL.Append("  , AppM.DepartmentCode As M8 ");
                strSQL.Append("  , AppM.SeqNo As M9 ");
                strSQL.Append("  , AppM.DisplayOrder As M10 ");
                strSQL.Append("  , AppM.ApprovalPerson As M11 ");
                strSQL.Append("  , AppPName.SealPrintName As M12 ");
                strSQL.Append("  , AppM.ApprovalAuthority As M13 ");
                //一式対応
                strSQL.Append("  , MinG.MinLine As MinLine");
                // MinLine is the smallest LineCount in the same ConstructionCode and GroupCount,
                // taken from the MinG subquery. A row whose CurrentLine equals MinLine is the
                // first line of its group.
                strSQL.Append("  , Cld.LineCount As CurrentLine");

                //経過期間
                strSQL.Append("  , 0 As M14");

                //削除フラグ
                strSQL.Append("  , 0 as DeleteFlg ");
                //年度情報
                if (CommonMotions.BasePeriodYear())
                {
                    // Only one year column is chosen, so the column count and position are the
                    // same in both branches, as the UNION requires.
                    strSQL.Append(" , Cbi.CONSTRUCTIONPERIOD");
                }
                else
                {
                    strSQL.Append(" , Cbi.ConstructionYear");
                }
                //労務区分
                strSQL.Append(" , Sc.LabourKind");
                //警告フラグ
                strSQL.Append("  , 0 As OverFlg");
                //リンクデータ区分
                strSQL.Append("  , 1 As LinkDataType");

                // Each result row is one ConstructionLedgerDetail line, widened by the joins
                // below.
                strSQL.Append(" From ConstructionLedgerDetail as Cld ");
                strSQL.Append("      Inner Join ConstructionLedger as Cl ");
                strSQL.Append("             On Cl.ConstructionCode = Cld.ConstructionCode ");
                // Only ledgers with ComplateFlg 0 are taken.
                strSQL.AppendFormat("       And Cl.ComplateFlg = {0} "
                    , 0);
                strSQL.Append("      Inner Join ConstructionBaseinfoDetail as Cbd ");
                // The base info detail is matched on the detail's SourceCode rather than its
                // ConstructionCode. DetailNo 2 supplies the FieldName column.
                strSQL.Append("             On Cbd.ConstructionCode = Cld.SourceCode ");
                strSQL.AppendFormat("       And Cbd.DetailNo = {0} ", 2);
                strSQL.Append("      Inner Join SubContractorMaster as Sc");
                strSQL.Append("             On Sc.COMPANYCODE = Cld.CompanyCode ");
                // The labour kind is restricted here in the join and again on Scm in the WHERE
                // clause.
                strSQL.AppendFormat("       And Sc.LabourKind = {0}",
                    m_Labourkind);
                // MinG takes the minimum LineCount per ConstructionCode and GroupCount over all
                // ledger details. It feeds the MinLine column.
                strSQL.Append("      Left Join(Select MinGG.ConstructionCode");
                strSQL.Append("                        , MinGG.GroupCount");
                strSQL.Append("                        , Min(MinGG.LineCount) As MinLine");
                strSQL.Append("                  From constructionledgerdetail As MinGG");
                strSQL.Append("                  Group By MinGG.ConstructionCode, MinGG.GroupCount) As MinG");
                strSQL.Append("            On MinG.ConstructionCode = Cld.ConstructionCode");
                strSQL.Append("            And MinG.GroupCount = Cld.GroupCount");
                // Pode links the detail to a purchase order detail through SourceCode and
                // DetailCount. Pod and Po are then keyed by Pode.SeqNo, so without a matching Pode
                // they are NULL and both date columns show '×'.
                strSQL.Append("      Left Join purchaseorderdetail as Pode");
                strSQL.Append("            On Pode.ConstructionCode = Cld.SourceCode");
                strSQL.Append("            And Pode.SourceDetailCnt = Cld.DetailCount");
                strSQL.Append("      Left Join PurchaseOrderDate as Pod ");
                strSQL.Append("            On Pod.ConstructionCode = Cld.ConstructionCode ");
                strSQL.Append("            And Pod.CompanyCode = Cld.CompanyCode ");
                strSQL.Append("            And Pod.SeqNo = Pode.SeqNo");
                strSQL.Append("      Left Join purchaseorder as Po");
                strSQL.Append("        On Po.ConstructionCode = Cld.SourceCode");
                strSQL.Append("        And Po.SeqNo = Pode.SeqNo");
                // Cbi is a left join, but the WHERE clause also tests Cbi.ConstructionStatusFlg. A
                // NULL comparison is not true, so details with no matching base info are dropped.
                strSQL.Append("      Left Join ConstructionBaseInfo as Cbi ");
                strSQL.Append("            On Cld.ConstructionCode = Cbi.ConstructionCode ");
                strSQL.AppendFormat("      And Cbi.ConstructionStatusFlg != {0} "
                    , intStatusCode);
                // Picm is the construction person. Its department then selects the approvalmaster
                // rows for approval code ColCnt, and AppPName gives each approver's seal name.
                strSQL.Append("      Left Join PersonInChargeMaster as Picm ");
                strSQL.Append("            On Cbi.ConstructionPersonCode = Picm.PersonCode ");
                strSQL.Append("      Left Join approvalmaster As AppM ");
                strSQL.AppendFormat("      On AppM.ApprovalCode = {0} ", ColCnt);
                strSQL.Append("            And AppM.DepartmentCode = Picm.DepartmentCode ");
                strSQL.Append("      Left Join PersonInChargeMaster as AppPName ");
                strSQL.Append("            On AppPName.PersonCode = AppM.ApprovalPerson ");
                strSQL.Append("      Left Join SubContractorMaster as Scm ");
                strSQL.Append("            On Cld.CompanyCode = Scm.CompanyCode ");
                // AX reduces constructionledgerexcute to one row per construction, holding the
                // minimum ColumnCount and TargetMonth. It drives the ColPoint choice.
                strSQL.Append("      Left Join(Select");
                strSQL.Append("                      A.ConstructionCode");
                strSQL.Append("                    , Min(A.ColumnCount) As ColumnCount");
                strSQL.Append("                    , Min(A.TargetMonth) As TargetMonth");
                strSQL.Append("                From constructionledgerexcute As A");
                strSQL.Append("                Group By A.ConstructionCode) As AX");
                strSQL.Append("           On AX.ConstructionCode = Cld.ConstructionCode");

                strSQL.Append(" Where ");
                strSQL.AppendFormat(" Cbi.ConstructionStatusFlg != {0}", intStatusCode);
                // Only detail rows with GroupCount 2, a positive CompanyCode and CompanyType 1 are
                // listed.
                strSQL.AppendFormat("  And Cld.GroupCount = {0} "
                    , 2);
                strSQL.Append("        And Cld.CompanyCode > 0 ");
                strSQL.AppendFormat("  And Cld.CompanyType = {0}", 
                    1);
                strSQL.AppendFormat("  And Scm.LabourKind = {0}"
                    , m_Labourkind);
                // 権限による不要データの削除
                CreateSecuritySQL(ref strSQL);

                // Both codes come from the screen. With both positive the person filter also ties
                // each role to the department, and with only a department every department role is
                // matched. A person code without a department adds no filter.
                int DepCode = GetDepartmentCode();
                int PerCode = GetConstrPersonCode();
                if (DepCode > 0 && PerCode > 0)
                {
                    strSQL.Append(GetPersonString(DepCode, PerCode));
                }
                else if (DepCode > 0)
                {
                    strSQL.Append(GetDepartmentString(DepCode));
                }

                //一覧部には原請求や原出金が存在せず、はしっこの業者表に
                //それらが存在する現場のみを抽出
                strSQL.Append("  And Not Exists(Select * From billingdatadetail As execDB");
                // m_SelTargetDate is written into the text as is. A detail line with a
                // billingdatadetail row for that month, construction and row count is left out of
                // this branch.
                strSQL.AppendFormat("                    Where execDB.TargetDate = {0}",
                    m_SelTargetDate);
                strSQL.Append("                          And execDB.CONSTRUCTIONCODE = Cld.ConstructionCode");
                strSQL.Append("                          And execDB.CONSTRUCTIONROWCNT = Cld.DetailCount)");
            }
            catch (Exception ex)
            {
                // The exception is only logged, so strSQL keeps whatever was appended before the
                // failure.
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 作成処理
        /// </summary>
        /// <param name="strSQL">SQL文書</param>
        private void CreateListDataSQL(ref StringBuilder strSQL, bool bNormal = true)
        {
            // With bNormal false only the existing-data query is built, and the method returns
            // before the UNION. The default is true.
            try
            {
                /*********************
                 * 既存
                 *********************/
                CreateListDataSQLExists(ref strSQL, bNormal);

                if (bNormal == false)
                {
                    return;
                }
                // UNION, not UNION ALL, so rows identical in every column across both branches
                // appear once. The new-data query is wrapped in the parentheses opened here and
                // closed below.
                strSQL.Append(" Union(");

                /*********************
                * 新規および新規継続
                *********************/
                CreateListDataSQLNew(ref strSQL);

                strSQL.Append(") ");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// セキュリティレベルによる表示情報の取得制限
        /// </summary>
        /// <param name="strSQL"></param>
        private void CreateSecuritySQL(ref StringBuilder strSQL)
        {
            // Nothing is appended for the admin person code, for security range index 0, or for a
            // range other than indexes 1 to 3. Indexes 1 and 2 get the wide clause, and index 3
            // gets the narrow one.
            try
            {
                // システム管理者IDの場合は、全件抽出
                if (CommonMotions.LoginUserData.PersonCode != CommonDefine.AdminCode)
                {
                    if (CommonMotions.LoginUserSecurity.SecRange != CommonDefine.SecurityRangeList[0].Key)
                    {
                        if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[1].Key ||
                            CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[2].Key)
                        {
                            // 工事ステータス(見積提出) 見積提出以降のステータスは対象とする。
                            int intStatusCode =
                                CommonDefine.ProjectsStatus.First(
                                x => x.Value.Equals("見積提出")).Key;
                            // Key of the "部署引継" status. It is compared for equality together with
                            // TransferConstruction at the end of this clause.
                            int intStatusCode2 =
                                CommonDefine.ProjectsStatus.First(
                                x => x.Value.Equals("部署引継")).Key;

                            // The clause is one parenthesized OR of four parts. First, the user or
                            // one of the user's departments is the sales side, at any status.
                            // Second, from the 見積提出 status on, the user or a user department fills
                            // the construction, sub or instructor role. Third, from that status
                            // on, no construction person is set. Fourth, the status is 部署引継 and
                            // TransferConstruction is the user's department.
                            strSQL.Append(" And (");
                            // 自分が担当のデータか、所属部署が担当しているデータは
                            // 見積提出以前のデータでも表示する。
                            strSQL.AppendFormat(
                                "(Cbi.SalesPersonCode = {0}",
                                CommonMotions.LoginUserData.PersonCode);
                            // Department membership comes from PERSONDEPARTMENTMASTER, so a user
                            // in several departments sees data of all of them.
                            strSQL.Append(
                                "    Or Cbi.SalesDepCode IN(SELECT A1.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A1");
                            strSQL.AppendFormat(
                                "                   WHERE A1.PERSONCODE = {0}))",
                                CommonMotions.LoginUserData.PersonCode);
                            // その他は対象ユーザが担当しているか、所属部署が担当しているデータについて、
                            // かつ見積提出以降のデータ
                            strSQL.AppendFormat(
                                " Or (Cbi.ConstructionStatusFlg >= {0}",
                                intStatusCode);
                            strSQL.Append(
                                " And (");
                            strSQL.AppendFormat(
                                "(Cbi.ConstructionPersonCode = {0}",
                                CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append(
                                "    Or Cbi.ConstrDepCode IN(SELECT A2.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A2");
                            strSQL.AppendFormat(
                                "                    WHERE A2.PERSONCODE = {0}))",
                                CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(
                                " Or (Cbi.CONSTRSUBPERSONCODE = {0}",
                                CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append(
                                "        Or Cbi.ConstrSubDepCode IN(SELECT A3.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A3");
                            strSQL.AppendFormat(
                                "                          WHERE A3.PERSONCODE = {0}))",
                                CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(
                                " Or (Cbi.ConstructionInstructor = {0}",
                                CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append(
                                "        Or Cbi.ConstrInstrDepCode IN(SELECT A4.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A4");
                            strSQL.AppendFormat(
                                "                          WHERE A4.PERSONCODE = {0}))",
                                CommonMotions.LoginUserData.PersonCode);
                            // Closes both the role list and the status condition opened above.
                            strSQL.Append("))");
                            // |{ステータス＝見積提出以降 かつ 工事担当者コードが未入力}
                            strSQL.AppendFormat(
                                " Or (Cbi.ConstructionStatusFlg >= {0} And Cbi.ConstructionPersonCode = 0)",
                                intStatusCode);

                            strSQL.AppendFormat(
                               " Or (Cbi.ConstructionStatusFlg = {0}",
                               intStatusCode2);
                            // The final "))" closes this part and the outer " And (" opened at the
                            // start.
                            strSQL.AppendFormat(
                                " And Cbi.TransferConstruction = {0}))",
                                CommonMotions.LoginUserData.DepartmentCode);

                        }
                        else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[3].Key)
                        {
                            // 工事ステータス(見積提出) 見積提出以降のステータスは対象とする。
                            int intStatusCode =
                                CommonDefine.ProjectsStatus.First(
                                x => x.Value.Equals("見積提出")).Key;

                            // Range index 3 checks persons only, with no department subqueries. It
                            // uses a strict greater-than on the 見積提出 status, where indexes 1 and 2
                            // use greater-or-equal. The three closing parentheses on the last line
                            // balance the three opened here.
                            strSQL.AppendFormat(
                                " And (Cbi.SalesPersonCode = {0}",
                                CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(
                                " Or (Cbi.ConstructionStatusFlg > {0}",
                                intStatusCode);
                            strSQL.AppendFormat(
                                " And (Cbi.ConstructionPersonCode = {0}",
                                CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(
                                " Or Cbi.CONSTRSUBPERSONCODE = {0}",
                                CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(
                                " Or Cbi.ConstructionInstructor = {0})))",
                                CommonMotions.LoginUserData.PersonCode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This log entry records the message and the SQL built so far, not the method name
                // as the other methods do.
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    ex.Message,
                    strSQL);
            }
        }

        /// <summary>
        /// 担当部署に紐づくDataSQL
        /// </summary>
        /// <param name="DepartmentCode"></param>
        /// <returns></returns>
        private string GetDepartmentString(int DepartmentCode)
        {
            try
            {
                StringBuilder strWhere = new StringBuilder();
                // A department matches if it fills any of the four roles. The OR list is
                // parenthesized so that it joins the WHERE clause as a single AND term. Example: 5
                // gives " And (Cbi.ConstrDepCode = 5 Or Cbi.SalesDepCode = 5 Or
                // Cbi.ConstrSubDepCode = 5 Or Cbi.ConstrInstrDepCode = 5)".
                strWhere.AppendFormat(" And (Cbi.ConstrDepCode = {0}",
                    DepartmentCode);
                strWhere.AppendFormat(" Or Cbi.SalesDepCode = {0}",
                    DepartmentCode);
                strWhere.AppendFormat(" Or Cbi.ConstrSubDepCode = {0}",
                    DepartmentCode);
                strWhere.AppendFormat(" Or Cbi.ConstrInstrDepCode = {0})",
                    DepartmentCode);

                return strWhere.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 担当者に紐づくDataSQL
        /// </summary>
        /// <param name="DepartmentCode"></param>
        /// <param name="PersonCode"></param>
        /// <returns></returns>
        private string GetPersonString(int DepartmentCode, int PersonCode)
        {
            try
            {
                // Each of the four role groups pairs the person with the department column of the
                // same role. Example: department 3 and person 12 give "( Cbi.ConstrDepCode = 3 And
                // Cbi.ConstructionPersonCode = 12) Or (...)" for each role, all inside one " And
                // (...)".
                StringBuilder strWhere = new StringBuilder();
                strWhere.Append(" And (");

                strWhere.Append(" (");
                // If DepartmentCode is 0 or less, only the person part of each group is emitted.
                // The caller here only calls this with a positive department.
                if (DepartmentCode > 0)
                {
                    strWhere.AppendFormat(" Cbi.ConstrDepCode = {0} And",
                        DepartmentCode);
                }
                strWhere.AppendFormat(" Cbi.ConstructionPersonCode = {0}",
                    PersonCode);
                strWhere.Append(")");

                strWhere.Append(" Or (");
                if (DepartmentCode > 0)
                {
                    strWhere.AppendFormat(" Cbi.SalesDepCode = {0} And",
                    DepartmentCode);
                }
                strWhere.AppendFormat(" Cbi.SalesPersonCode = {0}",
                    PersonCode);
                strWhere.Append(")");

                strWhere.Append(" Or (");
                if (DepartmentCode > 0)
                {
                    strWhere.AppendFormat(" Cbi.ConstrSubDepCode = {0} And",
                    DepartmentCode);
                }
                strWhere.AppendFormat(" Cbi.ConstrSubPersonCode = {0}",
                    PersonCode);
                strWhere.Append(")");

                strWhere.Append(" Or (");
                if (DepartmentCode > 0)
                {
                    strWhere.AppendFormat(" Cbi.ConstrInstrDepCode = {0} And ",
                    DepartmentCode);
                }
                strWhere.AppendFormat(" Cbi.ConstructionInstructor = {0}",
                    PersonCode);
                strWhere.Append(")");

                strWhere.Append(")");

                return strWhere.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", 
                    CommonMotions.GetMethodName(1), ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 業者ごとに指定列の値を集計する。
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="CompanyCode"></param>
        /// <param name="TargetColumn"></param>
        /// <returns></returns>
        private long GetBpsGoukei(DataGridViewEX dgv, int CompanyCode, DispColumn TargetColumn)
        {
            // Returns 0 when no row matches or when the query throws.
            long ret = 0;
            try
            {
                // Only rows with LineCount 0 count, deleted rows are skipped, and CompanyCode must
                // match. Cell values go through cnvInt and cnvLong before comparing and summing.
                // Example: two such rows for company 10 holding 1000 and 2500 give 3500, while a
                // company-10 row with LineCount 1 is ignored.
                ret = dgv.Rows.Cast<DataGridViewRow>().Where(
                    x => CommonMotions.cnvInt(x.Cells[(int)DispColumn.LineCount].Value) == 0
                        && cnvRowState(x.Cells[(int)DispColumn.RowState].Value) != DataRowState.Deleted
                        && CommonMotions.cnvInt(x.Cells[(int)DispColumn.CompanyCode].Value) == CompanyCode).Sum(
                        y => CommonMotions.cnvLong(y.Cells[(int)TargetColumn].Value)
                        );
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }

            return ret;
        }


        /// <summary>
        /// 表示情報の整合性チェック
        /// </summary>
        /// <returns></returns>
        private bool DispFeildCheck()
        {
            try
            {
                // Uses the same row filter as GetBpsGoukei, but for all companies. The sort by
                // company code, GenbaCode and display order decides which failing row is reported
                // first.
                var linqDispList = dgvData.Rows.Cast<DataGridViewRow>().Where(
    x => CommonMotions.cnvInt(x.Cells[(int)DispColumn.LineCount].Value) == 0 &&
        cnvRowState(x.Cells[(int)DispColumn.RowState].Value) != DataRowState.Deleted //削除データか
        ).OrderBy(y => y.Cells[(int)DispColumn.CompanyCode].Value)//業者コード
         .ThenBy(y1 => y1.Cells[(int)DispColumn.GenbaCode].Value)//現調入力有無
         .ThenBy(y2 => y2.Cells[(int)DispColumn.CompanyDispOrder].Value);//一覧表示順


                var ret = linqDispList.ToArray();
                bool blnCheck = true;

                // 登録対象を精査
                foreach (DataGridViewRow item in ret)
                {
                    // 精査対象をリセット
                    CommonMotions.chgBackColor(item.Cells[(int)DispColumn.CompanyName], 
                        true, false);
                    CommonMotions.chgBackColor(item.Cells[(int)DispColumn.SomuSeikyu], 
                        true, false);
                    CommonMotions.chgBackColor(item.Cells[(int)DispColumn.KojiKanamono], 
                        true, false);
                    CommonMotions.chgBackColor(item.Cells[(int)DispColumn.KojiNebiki],
                        true, false);

                    //業者が選択済みか？
                    if (CommonMotions.cnvInt(item.Cells[(int)DispColumn.CompanyCode].Value) == 0)
                    {
                        CommonMotions.chgBackColor(item.Cells[(int)DispColumn.CompanyName], false, false);
                        CommonMotions.chgBackColor(item.Cells[(int)DispColumn.SomuSeikyu], false, false);
                        MessageBox.Show("業者が選択されていないデータは登録できません。",
                            "データ確認",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        blnCheck = false;
                        break;
                    }
                    // A negative KojiKanamono value counts as no payment type selected, and only
                    // that cell is highlighted.
                    if (CommonMotions.cnvInt(item.Cells[(int)DispColumn.KojiKanamono].Value) < 0)
                    {
                        CommonMotions.chgBackColor(item.Cells[(int)DispColumn.KojiKanamono],
                            false, false);
                        MessageBox.Show("支払区分が選択されていないデータは登録できません。",
                            "データ確認",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        blnCheck = false;
                        break;
                    }
                    // A negative KojiNebiki value counts as the 協力金有無 choice not being made.
                    if (CommonMotions.cnvInt(item.Cells[(int)DispColumn.KojiNebiki].Value) < 0)
                    {
                        CommonMotions.chgBackColor(item.Cells[(int)DispColumn.KojiNebiki],
                            false, false);
                        MessageBox.Show("協力金有無が選択されていないデータは登録できません。",
                            "データ確認",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        blnCheck = false;
                        break;
                    }
                }

                return blnCheck;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
                // An exception returns false, so the data is treated as not valid.
                return false;
            }
        }

/// <summary>
/// 処理中止時のデータロールバックを行う
/// </summary>
/// <param name="IoBdD"></param>
/// <param name="IoPdD"></param>
/// <param name="IoDetail"></param>
/// <param name="IoExec"></param>
        private void DataEntryRollBack(IOBillingDataDetail IoBdD, IOPaymentDataDetail IoPdD, 
            IOConstructionLedgerDetail IoDetail, IOConstructionLedgerExcute IoExec)
        {
            try
            {
                // The four rollbacks run in this order inside one try. If one throws, the later
                // ones are not called and only the error is logged.
                IoBdD.rollback();
                IoPdD.rollback();
                IoDetail.rollback();
                IoExec.rollback();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }
    }

}
