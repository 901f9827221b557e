/*
 * Builds the MySQL query text behind the billing summary grid, and sets which total cells of a
 * grid row can be typed into. CreateListDataSQLExists writes the select list, then hands the same
 * StringBuilder to CreateListDataSQLExistsTable for the From and Where clauses. SetSQLOrder
 * appends an Order By that refers to aliases from that select list. ApprovalTargetSQL reuses only
 * the From/Where builder, after copying its parameters into the m_Labourkind and m_SelTargetDate
 * fields that the builder reads. Every method logs exceptions and returns normally, so callers get
 * whatever text was appended before a failure.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using ProcessManagement.Common;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 請求集計リストクラス
    /// </summary>
    public partial class FrmReqSumList : Form
    {
        #region アプリケーションイベント

        #region private

        /// <summary>
        /// 該当する合計欄のみ編集不可にします。
        /// </summary>
        /// <param name="CurRow">一行を表すオブジェクト</param>
        private void SetReadOnlyRow(DataGridViewRow CurRow)
        {
            try
            {
                // The decision below depends only on whether each of these two counts is below 1
                // or above 0.
                int intVVKCnt = CommonMotions.cnvInt(CurRow.Cells[104].Value);
                int intUKVKCnt = CommonMotions.cnvInt(CurRow.Cells[106].Value);

                // Index 0 of ReadOnlyFlg controls cell 15 and index 1 controls cell 18.
                bool[] ReadOnlyFlg = new bool[2];
                // 基準予定行は一方の合計セルのみ手入力可能に
                if ((intVVKCnt < 1) && (intUKVKCnt < 1))
                {
                    // Only when both counts are below 1, for example 0 and 0, does cell 15 stay
                    // editable while cell 18 becomes read-only.
                    ReadOnlyFlg[0] = false;
                    ReadOnlyFlg[1] = true;
                }
                else if ((intVVKCnt > 0) && (intUKVKCnt > 0))
                {
                    // When both counts are positive, for example 2 and 3, cell 15 is locked and
                    // cell 18 stays editable.
                    ReadOnlyFlg[0] = true;
                    ReadOnlyFlg[1] = false;
                }
                else
                {
                    // Exactly one positive count, for example 1 and 0, gives the same result as
                    // the branch above, so any row with at least one positive count ends with cell
                    // 15 read-only and cell 18 editable.
                    ReadOnlyFlg[0] = true;
                    ReadOnlyFlg[1] = false;
                }

                // 付出は行自体読取専用
                if (CommonMotions.cnvInt(CurRow.Cells[1].Value) == 1)
                {
                    // This check runs after the count checks, so when cell 1 holds 1 it overrides
                    // them and both total cells become read-only whatever the counts are.
                    ReadOnlyFlg[0] = true;
                    ReadOnlyFlg[1] = true;
                }

                // Only cells 15 and 18 are changed; the other cells keep their current ReadOnly
                // state.
                CurRow.Cells[15].ReadOnly = ReadOnlyFlg[0];
                CurRow.Cells[18].ReadOnly = ReadOnlyFlg[1];
            }

            catch (Exception e)
            {
                // A failure, such as a row with too few cells for index 106, is logged with the
                // calling method's name, and the row keeps its previous ReadOnly settings because
                // the assignments come last.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }
        /// <summary>
        /// リストの並び替えの条件を作る。
        /// </summary>
        /// <param name="sql">SQL文格納用文字列</param>
        private void SetSQLOrder(ref System.Text.StringBuilder sql)
        {
            try
            {
                // The names used here are aliases from CreateListDataSQLExists's select list
                // (Gojyuon, LinePoint, CurrentLine, M10 and others), so this clause only works
                // when it is appended after that query's Where clause. If neither radio button is
                // checked, nothing is appended and the database decides row order.
                if (rdbCompany.Checked == true)
                {
                    // Company order sorts by syllabary reading, then company, project, sequence
                    // and line; M10 descending decides between rows that are otherwise equal.
                    sql.AppendLine(" Order By Gojyuon ASC, CompanyCode ASC, ConstructionCode ASC, SeqNo ASC, LinePoint ASC, M10 DESC");
                }
                else if (rdbProject.Checked == true)
                {
                    // Project order puts higher construction codes first, then sorts by the ledger
                    // detail line (CurrentLine), then by company reading and line count.
                    sql.AppendLine(" Order By ConstructionCode Desc, CurrentLine ASC, Gojyuon ASC, LineCount ASC, CompanyCode ASC, M10 DESC ");
                }
            }

            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 請求集計リストの取得するSQLを作る。
        /// </summary>
        /// <param name="strSQL">SQL文格納用変数</param>
        /// <param name="NormalData">通常のデータかどうかのフラグ</param>
        private void CreateListDataSQLExists(ref System.Text.StringBuilder strSQL, bool NormalData)
        {
            try
            {
                // The count returned here is added to every ColPoint value built below.
                int mColCnt = ClsChangeLedgerData.GetLedgerColumnCount();
                #region SQL定義
                #region SELECT句
                strSQL.Append(" Select ");
                strSQL.Append("  1 As ExistsData");
                strSQL.Append("  , ifnull(Bdd.SeqNo, 1) as SeqNo ");
                strSQL.Append("  , ifnull(Bdd.LINECOUNT, 0) as LineCount ");
                strSQL.Append("  , ifnull(Bdd.CompanyCode, 0) as CompanyCode ");
                // The ifnull fallbacks keep columns non-null when a left-joined table has no
                // match. For example, a company code missing from SubContractorMaster shows
                // s_UnknownString as its name and 99999999 as its display order.
                strSQL.AppendFormat("  , ifnull(Scm.CompanyName, '{0}') as CompanyName ", s_UnknownString);
                strSQL.Append("  , ifnull(Scm.DisplayOrder, 99999999) as DisplayOrder ");
                strSQL.Append("  , ifnull(Scm.JapaneseSyllabary, '') as Gojyuon");
                strSQL.Append("  , Bdd.ConstructionCode as ConstructionCode ");
                // Rows with construction code 0 take their field name from the billing row itself.
                // All other rows take it from the ConstructionBaseinfoDetail row with DetailNo 2
                // that the From clause joins.
                strSQL.Append("  , case Bdd.CONSTRUCTIONCODE ");
                strSQL.Append("    when 0 then  Bdd.FieldName");
                strSQL.Append("    else Cbd.DetailString");
                strSQL.Append("    End as FieldName ");
                strSQL.Append("  , Bdd.BillPrice as BillPrice ");
                strSQL.Append("  , Bdd.HighwPrice as HighwPrice ");
                strSQL.Append("  , Bdd.HardwPrice as HardwPrice ");
                strSQL.Append("  , Bdd.IndswasteTax as IndswasteTax ");
                strSQL.Append("  , DATE_FORMAT(Bdd.UpdateDate, '%Y/%m/%d %H:%i:%s') as UpdateDate ");
                strSQL.Append("  , ifnull(Bdd.Note, '') as Bikou ");              
                strSQL.Append("  , ifnull(Pdd.BillPrice, 0) as KojiSeikyu ");
                strSQL.Append("  , ifnull(Pdd.DiscountPrice, 0) as KojiNebiki ");
                strSQL.Append("  , ifnull(Pdd.OffsetPrice, 0) as KojiSousai ");
                strSQL.Append("  , ifnull(Pdd.NextCoPrice, 0) as JikaiKurikosi ");
                strSQL.Append("  , ifnull(Pdd.HighwPrice, 0) as KojiKousoku ");
                strSQL.Append("  , ifnull(Pdd.HardwPrice, 0) as KojiKanamono ");
                strSQL.Append("  , ifnull(Pdd.IndswasteTax, 0) as KojiSannhaiZei ");
                strSQL.Append("  , ifnull(Pdd.CnstrPrice, 0) as CnstrPrice ");
                // When no payment detail row matched, CnstrPriceExist falls back to -1, while the
                // other payment amounts fall back to 0.
                strSQL.Append("  , ifnull(Pdd.CnstrPriceExist, - 1) as CnstrPriceExist ");

                // This CASE mirrors the Picm join condition: the approver stored on the payment
                // detail wins, and a missing or zero one falls back to the project's construction
                // person.
                strSQL.Append("  , CASE When ifnull(Pdd.ApprovalPersonCode, 0) = 0");
                strSQL.Append("         Then Picm.PersonCode");
                strSQL.Append("         Else Pdd.ApprovalPersonCode");
                strSQL.Append("    End as ApprovalPersonCode");
                strSQL.Append("  , ifnull(Picm.SealPrintName, PetPName.SealPrintName) as TantoNM ");
                strSQL.Append("  , DATE_FORMAT( ");
                // A null approval date is replaced by DateTime.MinValue as a short date string
                // before formatting, so unapproved rows show that formatted date rather than null;
                // the substituted text follows the current culture's short date pattern.
                strSQL.AppendFormat("    ifnull(Pdd.APPROVALDATE, '{0}') ", DateTime.MinValue.ToShortDateString());
                strSQL.Append("    , '%Y/%m/%d' ");
                strSQL.Append("  ) as ApprovalDate ");
                strSQL.Append("  , ifnull(Pdd.ApprovalEndFlg, 0) as ApprovalEndFlg ");
                strSQL.Append("  , Picm.DepartmentCode As AppDepCode");

                strSQL.Append("  , ifnull(Cbi.SalesPersonCode, 0) as SalesPersonCode ");
                strSQL.Append("  , ifnull(Cbi.ConstructionPersonCode, 0) as ConstructionPersonCode ");
                strSQL.Append("  , ifnull(Cbi.ConstrSubPersonCode, 0) as ConstrSubPersonCode ");
                strSQL.Append("  , ifnull(Cbi.ConstructionInstructor, 0) as ConstructionInstructor ");
                strSQL.Append("  , Cbi.ConstrDepCode As ConstrDepCode ");
                strSQL.Append("  , Cbi.SalesDepCode As SalesDepCode ");
                strSQL.Append("  , Cbi.ConstrSubDepCode As AssistDepCode ");
                strSQL.Append("  , Cbi.ConstrInstrDepCode As InstrDepCode ");


                // Both order-document columns reduce a date to a mark. No date, or a date equal to
                // the minimum date, gives '×'; any other date gives '○'.
                strSQL.Append("  , case ifnull(DATE(Po.PrintoutDate), '') ");
                strSQL.Append("    when '' then '×' ");
                strSQL.AppendFormat("    when DATE('{0}') then '×' ", DateTime.MinValue.ToShortDateString());
                strSQL.Append("    else '○' ");
                strSQL.Append("    end as PurchaseOrderMailingDate ");
                strSQL.Append("  , case ifnull(DATE(Pod.ReturnCheckDate), '') ");
                strSQL.Append("    when '' then '×' ");
                strSQL.AppendFormat("    when DATE('{0}') then '×' ", DateTime.MinValue.ToShortDateString());
                strSQL.Append("    else '○' ");
                strSQL.Append("    end as PurchaseOrderReturnDate ");
                // PaData is '○' only when a ledger detail row matched with a non-zero construction
                // code.
                strSQL.Append("  , case ifnull(Cld.ConstructionCode, 0) ");
                strSQL.Append("    when 0 then '×' ");
                strSQL.Append("    else '○' ");
                strSQL.Append("    end as PaData ");
                strSQL.Append("  , Bdd.LineCount as LinePoint ");
                strSQL.Append("  , Bdd.CONSTRUCTIONROWCNT as DetailPoint ");
                // ColPoint is the number of months from a start month to m_SelTargetDate, plus
                // mColCnt. It uses the earliest execution month from AX when one exists, and the
                // ledger's construction start otherwise. Example: with m_SelTargetDate 202406, a
                // start month of 202403 and mColCnt 4, PERIOD_DIFF gives 3 and ColPoint is 7. If
                // neither source has a value, PERIOD_DIFF receives null and ColPoint is null.
                strSQL.Append("  , Case when AX.TargetMonth is null");
                strSQL.AppendFormat("  Then PERIOD_DIFF({0}", m_SelTargetDate);
                strSQL.AppendFormat("  , DATE_FORMAT(Cl.ConstructionStart, '%Y%m')) + {0}",mColCnt);
                strSQL.AppendFormat("  Else PERIOD_DIFF({0}", m_SelTargetDate);
                strSQL.AppendFormat("  , DATE_FORMAT(AX.TargetMonth, '%Y%m')) + {0}",mColCnt);
                strSQL.Append("    End As ColPoint");
                strSQL.Append("  , Cld.FirstString as DetailNameF");
                strSQL.Append("  , Cld.SecondString as DetailName ");
                // The same labour-kind test is repeated in CreateListDataSQLExistsTable. The
                // fallback codes in M2 and M7 must equal the code used in that method's joins, so
                // both branches have to be changed together.
                int intApprovalCode = 0;
                //工事監督の権限であったが、より高い権限のANY請求承認者が更新を行うようにしたため
                //処理内容を若干変更する。
                if (m_Labourkind == (int)CommonDefine.LABOURKIND.COMPO)
                {
                    intApprovalCode = (int)CommonDefine.APPROVALCODE.ANYKOUSEIKYUUAPPROVAL;
                }
                else
                {
                    intApprovalCode = (int)CommonDefine.APPROVALCODE.ANYKOUNOUSYOAPPROVAL;
                }
                // M1 to M13 describe the approval chain. Values from the PersonApp row are
                // preferred and approval-master (AppM) values fill gaps; M3 defaults to order
                // number 1 and M5 to status 0.
                strSQL.Append("  , ifnull(PersonApp.PersonCode, Picm.PersonCode) As M1");
                strSQL.AppendFormat(", ifnull(PersonApp.ApprovalCode, {0}) As M2", intApprovalCode);
                strSQL.Append("  , ifnull(PersonApp.OrderNo, 1) As M3");
                strSQL.Append("  , ifnull(PersonApp.PersonCodeApproval, AppM.ApprovalPerson) As M4");
                strSQL.Append("  , ifnull(PersonApp.ApprovalStatus, 0) As M5");
                strSQL.Append("  , ifnull(PersonApp.PetitionApprovalDate, '0001/01/01') As M6");
                strSQL.AppendFormat(", ifnull(AppM.ApprovalCode, {0}) As M7", intApprovalCode);
                strSQL.Append("  , ifnull(AppM.DepartmentCode, 0) As M8");
                strSQL.Append("  , ifnull(AppM.SeqNo, 0) As M9");
                // Without an approval-master row, M10 becomes 100 minus the PersonApp sequence
                // number, so SeqNo 2 gives 98. If PersonApp is also missing, M10 is null.
                // SetSQLOrder sorts on M10 descending.
                strSQL.Append("  , ifnull(AppM.DisplayOrder, (100 - PersonApp.SeqNo)) As M10");
                strSQL.Append("  , ifnull(AppM.ApprovalPerson, PersonApp.PersonCodeApproval) As M11");
                strSQL.Append("  , ifnull(AppPName.SealPrintName, PetPName.SealPrintName) As M12");
                strSQL.Append("  , ifnull(AppM.ApprovalAuthority, 0) As M13");
                strSQL.Append("  , MinG.MinLine As MinLine");
                strSQL.Append("  , Cld.LineCount As CurrentLine");
                strSQL.Append("  , PersonPet.PersonCode As M14");
                strSQL.Append("  , Bdd.DeleteFlg as DeleteFlg ");

                // A global setting chooses this column, so the result set carries either
                // CONSTRUCTIONPERIOD or ConstructionYear, never both, and readers of the result
                // must expect the one in force.
                if (CommonMotions.BasePeriodYear())
                {
                    strSQL.Append(" , Cbi.CONSTRUCTIONPERIOD");

                }
                else
                {
                    strSQL.Append(" , Cbi.ConstructionYear");
                }

                strSQL.Append("  , Bdd.LabourKind");
                strSQL.Append("  , Bdd.OverFlg");
                strSQL.Append("  , Bdd.LinkDataType");
                #endregion

                #region テーブル定義
                // These codes come from helper methods here, while ApprovalTargetSQL supplies its
                // own. Passing them as arguments lets both callers share the same From/Where
                // builder.
                int DepartmentCode = GetDepartmentCode();
                int PersonCode = GetConstrPersonCode();

                // The From clause is appended directly after the select list; the only separator
                // is the builder's leading space.
                CreateListDataSQLExistsTable(ref strSQL, NormalData, DepartmentCode, PersonCode);
                #endregion
                #endregion
            }

            catch (Exception ex)
            {
                // If a helper throws, strSQL may already hold the select list without its From
                // clause; the error is only logged.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// 承認対象データを取得するSQLを作る。
        /// </summary>
        /// <returns>承認対象データ取得用のSQL</returns>
        private string ApprovalTargetSQL()
        {
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();

            try
            {
                // These assignments overwrite form state. CreateListDataSQLExistsTable reads
                // m_Labourkind and m_SelTargetDate from the fields, so they must be set before the
                // call, and later queries built on this form will see them too. ApprovalPara is
                // read by position: kind, target date, department, person.
                m_Labourkind = ApprovalPara[0];
                m_SelTargetDate = ApprovalPara[1];
                int DepartmentCode = ApprovalPara[2];
                int PersonCode = ApprovalPara[3];

                // NormalData false selects the branch that filters by department, person and
                // non-zero payments. The returned text begins with From, because no select list is
                // written here.
                CreateListDataSQLExistsTable(ref strSQL, false, DepartmentCode, PersonCode);
            }

            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            // On failure, the partly built text is still returned, and it may be empty.
            return strSQL.ToString();
        }

        /// <summary>
        /// 請求集計リストの取得するSQLのFROM句・WHERE句を作る。
        /// </summary>
        /// <param name="strSQL">SQL文格納用変数</param>
        /// <param name="NormalData">通常のデータかどうかのフラグ</param>
        /// <param name="DepartmentCode">部署コード</param>
        /// <param name="PersonCode">担当者コード</param>
        private void CreateListDataSQLExistsTable(ref System.Text.StringBuilder strSQL, bool NormalData, int DepartmentCode, int PersonCode)
        {
            try
            {
                #region 承認コード取得
                int intApprovalCode = 0;
                //工事監督の権限であったが、より高い権限のANY請求承認者が更新を行うようにしたため
                //処理内容を若干変更する。
                if (m_Labourkind == (int)CommonDefine.LABOURKIND.COMPO)
                {
                    intApprovalCode = (int)CommonDefine.APPROVALCODE.ANYKOUSEIKYUUAPPROVAL;
                }
                else
                {
                    intApprovalCode = (int)CommonDefine.APPROVALCODE.ANYKOUNOUSYOAPPROVAL;
                }
                #endregion

                // The non-order status code is looked up by its display text. If no entry has that
                // text, First throws and the catch logs it; nothing has been appended at that
                // point, so strSQL is left unchanged.
                int NonOrderCode = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key;

                #region FROM句
                // Every join is a Left Join, so each billing detail row for the month survives
                // even when its payment, project or ledger rows are missing; only the Where clause
                // removes rows.
                strSQL.Append(" From BillingDataDetail as Bdd");
                strSQL.Append("      Left Join PaymentDataDetail as Pdd "); // 支払
                strSQL.Append("           On Bdd.CompanyCode = Pdd.CompanyCode ");
                strSQL.Append("           And Bdd.TargetDate = Pdd.TargetDate ");
                strSQL.Append("           And Bdd.SeqNo = Pdd.SeqNo ");
                strSQL.Append("           And Bdd.LineCount = Pdd.LineCount ");
                strSQL.Append("      Left Join ConstructionBaseInfo as Cbi "); //工事基本情報
                strSQL.Append("        On Bdd.ConstructionCode = Cbi.ConstructionCode ");
                // Projects whose status is the non-order code do not match, which leaves the Cbi
                // columns null for those billing rows.
                strSQL.AppendFormat("  And Cbi.ConstructionStatusFlg != {0}", NonOrderCode);
                strSQL.Append("      Left Join PersonInChargeMaster as Picm "); //担当者マスタ
                // Picm is the payment detail's approver when that value is set and non-zero, and
                // otherwise the project's construction person.
                strSQL.Append("        On Picm.PersonCode = (Case ifnull(Pdd.APPROVALPERSONCODE, 0)");
                strSQL.Append("                             When 0 Then Cbi.ConstructionPersonCode");
                strSQL.Append("                             Else Pdd.APPROVALPERSONCODE End) ");
                strSQL.Append("      Left Join personapproval As PersonPet");
                strSQL.Append("              On PersonPet.PersonCode = Picm.PersonCode");
                // PersonPet only matches Picm's record for the selected month with order and
                // branch number 1 under the approval code chosen above. Its EntryDate feeds the
                // department date check further down.
                strSQL.AppendFormat("        And PersonPet.OrderDate = {0}", m_SelTargetDate);
                //一旦オーダー№１固定です。
                strSQL.Append("              And PersonPet.OrderNo = 1");
                //一旦枝番№１固定です。
                strSQL.Append("              And PersonPet.SeqNo = 1");
                strSQL.AppendFormat("        And PersonPet.ApprovalCode = {0}", intApprovalCode);
                strSQL.Append("      Left Join constructionledgerDetail as Cld"); // 工事台帳明細
                strSQL.Append("        ON Cld.ConstructionCode = Bdd.CONSTRUCTIONCODE");
                // Only ledger detail rows of group 2 whose detail count equals the billing row's
                // construction row count are joined.
                strSQL.AppendFormat("  And Cld.GroupCount = {0}", 2);
                strSQL.Append("        And Cld.DetailCount = Bdd.CONSTRUCTIONROWCNT");
                strSQL.Append("      Left Join purchaseorderdetail as Pode"); //発注明細
                // The purchase order tables are reached through the ledger detail's SourceCode,
                // not the billing row's construction code, so they stay null when no ledger detail
                // matched.
                strSQL.Append("        On Pode.ConstructionCode = Cld.SourceCode");
                strSQL.Append("        And Pode.SourceDetailCnt = Cld.DetailCount");
                strSQL.Append("      Left Join purchaseorder as Po"); //発注
                strSQL.Append("        On Po.ConstructionCode = Cld.SourceCode");
                strSQL.Append("        And Po.SeqNo = Pode.SeqNo");
                strSQL.Append("      Left Join PurchaseOrderDate as Pod");
                strSQL.Append("        On Pod.ConstructionCode = Cld.SourceCode ");
                strSQL.Append("        And Pod.CompanyCode = Cld.CompanyCode ");
                strSQL.Append("        And Pod.SeqNo = Pode.SeqNo ");
                strSQL.Append("      Left Join constructionledger as Cl"); // 工事台帳
                strSQL.Append("        ON Cl.ConstructionCode = Bdd.CONSTRUCTIONCODE");
                // Ledgers whose ComplateFlg is not 0 do not match, which leaves
                // Cl.ConstructionStart null for ColPoint.
                strSQL.AppendFormat("  And Cl.ComplateFlg = {0}", 0);
                // MinG gives the smallest ledger line number for each construction and group,
                // exposed as MinLine.
                strSQL.Append("      Left Join(Select MinGG.ConstructionCode");
                strSQL.Append("                 , MinGG.GroupCount");
                strSQL.Append("                 , Min(MinGG.LineCount) As MinLine");
                strSQL.Append("                 From constructionledgerdetail As MinGG");
                strSQL.Append("                 Group By MinGG.ConstructionCode, MinGG.GroupCount) As MinG");
                strSQL.Append("        On MinG.ConstructionCode = Cld.ConstructionCode");
                strSQL.Append("        And MinG.GroupCount = Cld.GroupCount");
                strSQL.Append("      Left Join ConstructionBaseinfoDetail as Cbd"); // 工事基本情報明細
                strSQL.Append("        On Cbd.ConstructionCode = Bdd.CONSTRUCTIONCODE ");
                strSQL.AppendFormat("  And Cbd.DetailNo = {0} ", 2);
                strSQL.Append("      Left Join approvalmaster As AppM "); // 承認マスタ
                strSQL.AppendFormat("  On AppM.ApprovalCode = {0} ", intApprovalCode);
                // The approval-master row must belong to a department from chgchargedep for Picm's
                // person. That assignment must start on or before PersonPet's entry date (today
                // when there is none) and end no earlier than today.
                strSQL.Append("        And AppM.DepartmentCode in (Select B.DepartmentCode From chgchargedep As B");
                strSQL.Append("                                    Where B.PersonCode = Picm.PersonCode ");
                strSQL.AppendFormat("                              AND (DATE(B.STARTDATE) <= DATE(ifnull(PersonPet.EntryDate,'{0}'))", DateTime.Today.ToShortDateString());
                strSQL.AppendFormat("                              AND DATE('{0}') <= DATE(B.CompDate))) ", DateTime.Today.ToShortDateString());
                strSQL.Append("      Left Join PersonInChargeMaster as AppPName "); //担当者マスタ
                strSQL.Append("        On AppPName.PersonCode = AppM.ApprovalPerson ");
                strSQL.Append("      Left Join personapproval As PersonApp "); //個人承認権限データ
                strSQL.Append("        On PersonApp.PersonCode = Picm.PersonCode ");
                strSQL.AppendFormat("  And PersonApp.ApprovalCode = {0}", intApprovalCode);
                // PersonApp takes its month from GetTargetDate(), while PersonPet uses
                // m_SelTargetDate directly.
                strSQL.AppendFormat("  And PersonApp.OrderDate = {0} ", GetTargetDate());
                strSQL.Append("        And PersonApp.OrderNo = 1");
                // SeqNo != 1 excludes the branch that PersonPet uses. When an AppM row exists, the
                // PersonApp approver must also equal AppM's approver.
                strSQL.Append("        And PersonApp.SeqNo != 1");
                strSQL.Append("        And PersonApp.PersonCodeApproval = ifnull(AppM.ApprovalPerson, PersonApp.PersonCodeApproval)");
                strSQL.Append("      Left Join PersonInChargeMaster as PetPName"); //担当者マスタ
                strSQL.Append("        On PetPName.PersonCode = PersonApp.PersonCodeApproval");
                strSQL.Append("      Left Join SubContractorMaster as Scm "); //外注先マスタ
                strSQL.Append("        On Bdd.CompanyCode = Scm.CompanyCode ");
                // AX gives the earliest TargetMonth in the execution table for each construction;
                // ColPoint uses it ahead of the construction start.
                strSQL.Append("      Left Join(Select");
                strSQL.Append("                      A.ConstructionCode");
                strSQL.Append("                    , Min(A.ColumnCount) As ColumnCount");
                strSQL.Append("                    , Min(A.TargetMonth) As TargetMonth");
                strSQL.Append("                    From constructionledgerexcute As A");
                strSQL.Append("                    Group By A.ConstructionCode) As AX");
                strSQL.Append("        On AX.ConstructionCode = Cld.ConstructionCode");
                #endregion

                #region WHERE句
                // The base filter keeps the selected month, rows whose delete flag equals the
                // Invalid value, and the selected labour kind.
                strSQL.AppendFormat(" Where Bdd.TargetDate = {0} ", m_SelTargetDate);
                strSQL.AppendFormat(" And Bdd.DELETEFLG = {0}", (int)CommonDefine.DELETEFLG.Invalid);
                strSQL.AppendFormat(" And Bdd.LabourKind = {0}", m_Labourkind);
                //関連がないデータの取得
                CreateSecuritySQL(ref strSQL);
                // For normal data, the person filter is added when a person code is given,
                // otherwise the department filter; never both.
                if (NormalData == true)
                {
                    //工事代・仮設代の設定
                    if (PersonCode > 0)
                    {
                        strSQL.Append(GetPersonString(DepartmentCode, PersonCode));
                    }
                    else if (DepartmentCode > 0)
                    {
                        strSQL.Append(GetDepartmentString(DepartmentCode));
                    }
                    // The Or group repeats the month, kind and delete-flag tests, so billing rows
                    // with construction code 0, which have no project to check, are matched by
                    // that group on its own terms.
                    strSQL.AppendFormat(" Or (Bdd.TargetDate = {0} ", m_SelTargetDate);
                    strSQL.AppendFormat(" And Bdd.LabourKind = {0}", m_Labourkind);
                    strSQL.Append("       And Bdd.CONSTRUCTIONCODE = 0");
                    strSQL.AppendFormat(" And Bdd.DELETEFLG = {0})", (int)CommonDefine.DELETEFLG.Invalid);
                }
                else
                {
                    // In this branch the department and person filters can both apply, tested
                    // against the project's construction department and construction person.
                    if (DepartmentCode > 0)
                    {
                        strSQL.AppendFormat(" And Cbi.ConstrDepCode = {0}", DepartmentCode);
                    }
                    if (PersonCode > 0)
                    {
                        strSQL.AppendFormat(" And Cbi.ConstructionPersonCode = {0}", PersonCode);
                    }

                    // Rows with no matching payment detail have null amounts, and null != 0 is not
                    // true, so those rows are excluded along with rows whose four amounts are all
                    // zero.
                    strSQL.Append(" And((Pdd.BILLPRICE != 0)");
                    strSQL.Append(" Or (Pdd.HIGHWPRICE != 0)");
                    strSQL.Append(" Or (Pdd.HARDWPRICE != 0)");
                    strSQL.Append(" Or (Pdd.INDSWASTETAX != 0))");  //未登録の支払い時の条件が必要。

                }
                #endregion
            }

            catch (Exception ex)
            {
                // Errors are only logged; strSQL keeps whatever was appended up to the failure.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
        #endregion
    }
}
