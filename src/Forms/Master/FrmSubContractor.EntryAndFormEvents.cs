/*
 * Holds the subcontractor master form's save, list, filter-combo and event-handling logic. The
 * screen's input boxes, reached by position through m_dispControl, are copied into a
 * SubContractorMaster record. The per-company mail, delivery, job item and job category rows are
 * rewritten by deleting them and inserting what the grids hold. CreateSQL builds the listing query
 * from the three filter combos, and DispGridData runs it to fill dgvMaster. Load fills the combos
 * before the list and only then clears and locks the inputs. The handlers share m_bChengeAns
 * (unsaved edits), m_EditLock, m_SubForm, m_EndButton and m_CompanyCode, and each method logs
 * exceptions rather than throwing, returning false, empty or nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Data;
using ProcessManagement.Common;
using ProcessManagement.Forms.ControlsAction;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;


namespace ProcessManagement.Forms.Master
{
    public partial class FrmSubContractor : Form
    {
        /// <summary>
        /// 協力会社マスタのデータモデルにフォームからデータを格納
        /// </summary>
        /// <param name="work">比較結果</param>
        private void SetMainRecData(ref SubContractorMaster work)
        {
            // work arrives by ref, and most text fields are assigned only when their box is
            // non-empty, so a blank box leaves whatever value work already carried. CompanyCode,
            // DeleteFlg, DisplayOrder and ConfirmedDate are the only members written on every
            // call.
            try
            {
                //格納してデータを運んでくる
                work.CompanyCode = CommonMotions.cnvInt(m_dispControl[0].Text);

                // The three status radio buttons map to 0, 1 and 2. If none is checked,
                // CorporateStatusPoint keeps its previous value in work.
                if (this.rdbPoint1.Checked)
                {
                    work.CorporateStatusPoint = 0;
                }
                else if (this.rdbPoint2.Checked)
                {
                    work.CorporateStatusPoint = 1;
                }
                else if (this.rdbPoint3.Checked)
                {
                    work.CorporateStatusPoint = 2;
                }

                // The status name is copied only when the point is not 0, which is the value the
                // first radio button sets.
                if (work.CorporateStatusPoint != 0)
                {
                    if (m_dispControl[1].Text.Length != 0)
                        work.CorporateStatusName = m_dispControl[1].Text;
                }
                if (m_dispControl[2].Text.Length != 0)
                    work.CompanyName = m_dispControl[2].Text;

                if (m_dispControl[3].Text.Length != 0)
                    work.CEOPositionName = m_dispControl[3].Text;

                // Family and given parts are joined with a full-width space. Entering only "A" in
                // box 4 stores "A" followed by that space, and DispGridData's Trim removes it
                // again for the list.
                if ((m_dispControl[4].Text + m_dispControl[5].Text).Length > 0)
                    work.CEOName = string.Format("{0}　{1}", m_dispControl[4].Text, m_dispControl[5].Text);

                if ((m_dispControl[6].Text + m_dispControl[7].Text).Length > 0)
                    work.ContactPersonName = string.Format("{0}　{1}", m_dispControl[6].Text, m_dispControl[7].Text);

                if (m_dispControl[8].Text.Length != 0)
                    work.ZipCode = m_dispControl[8].Text;
                if (m_dispControl[9].Text.Length != 0)
                    work.Address1 = m_dispControl[9].Text;
                if (m_dispControl[10].Text.Length != 0)
                    work.Address2 = m_dispControl[10].Text;
                if (m_dispControl[11].Text.Length != 0)
                    work.Address3 = m_dispControl[11].Text;
                if (m_dispControl[12].Text.Length != 0)
                    work.CellPhoneNumber = m_dispControl[12].Text;
                // In the Originals product the master record takes its address from the first
                // mail-grid row, cell 2, even if later rows also hold addresses. Other products
                // read input box 15 instead.
                if (ProductDefine.ProductType == (int)ProductDefine.ProductTypeDef.Originals)
                {
                    if (this.dgvMail.RowCount > 0)
                    {
                        DataGridViewRow dr = this.dgvMail.Rows[0];
                        // cnvString is applied because the cell Value is an object and may be
                        // unset on a newly added row.
                        work.MailAddress = CommonMotions.cnvString(dr.Cells[2].Value);
                    }
                }
                else
                {
                    if (m_dispControl[15].Text.Length != 0)
                        work.MailAddress = m_dispControl[15].Text;
                }

                if (m_dispControl[13].Text.Length != 0)
                    work.PhoneNumber = m_dispControl[13].Text;
                if (m_dispControl[14].Text.Length != 0)
                    work.FaxNumber = m_dispControl[14].Text;
                if (m_dispControl[19].Text.Length != 0)
                    work.JapaneseSyllabary = m_dispControl[19].Text;
                if (m_dispControl[20].Text.Length != 0)
                    work.StartDate = CommonMotions.cnvUndecidedStringToDate(m_dispControl[20].Text);
                if (m_dispControl[21].Text.Length != 0)
                    work.Note = m_dispControl[21].Text;
                // Payment kind maps to 0 or 1. With neither button checked, the earlier labourKind
                // value stays.
                if (this.rdbPayment01.Checked)
                {
                    work.labourKind = 0;
                }
                else if (this.rdbPayment02.Checked)
                {
                    work.labourKind = 1;
                }
                // Both values are reset on every save, so this method never carries a deleted flag
                // or a custom display order into the record.
                work.DeleteFlg = 0;
                work.DisplayOrder = 0;
                if (m_dispControl[36].Text.Length != 0)
                    work.CompanyNameKana = m_dispControl[36].Text;
                if ((m_dispControl[37].Text + m_dispControl[38].Text).Length > 0)
                    work.CEONameKana = string.Format("{0}　{1}", m_dispControl[37].Text, m_dispControl[38].Text);

                if ((m_dispControl[39].Text + m_dispControl[40].Text).Length > 0)
                    work.ContactPersonNameKana = string.Format("{0}　{1}", m_dispControl[39].Text, m_dispControl[40].Text);

                if (m_dispControl[41].Text.Length != 0)
                    work.RequestImputId = m_dispControl[41].Text;
                if (m_dispControl[42].Text.Length != 0)
                    work.Password = m_dispControl[42].Text;
                // Bank code, branch code, account number and transfer fee go through cnvInt, while
                // the name fields keep their text unchanged.
                if (m_dispControl[43].Text.Length != 0)
                    work.BankCode = CommonMotions.cnvInt(m_dispControl[43].Text);
                if (m_dispControl[44].Text.Length != 0)
                    work.BankName = m_dispControl[44].Text;
                if (m_dispControl[45].Text.Length != 0)
                    work.BankBranchCode = CommonMotions.cnvInt(m_dispControl[45].Text);
                if (m_dispControl[46].Text.Length != 0)
                    work.BankBranchName = m_dispControl[46].Text;
                // The four account-kind buttons map to 0 through 3, and with none checked the
                // prior value remains.
                if (this.rdbAccountKind1.Checked)
                {
                    work.BankAccountKind = 0;
                }
                else if (this.rdbAccountKind2.Checked)
                {
                    work.BankAccountKind = 1;
                }
                else if (this.rdbAccountKind3.Checked)
                {
                    work.BankAccountKind = 2;
                }
                else if (this.rdbAccountKind4.Checked)
                {
                    work.BankAccountKind = 3;
                }
                if (m_dispControl[47].Text.Length != 0)
                    work.BankAccountNo = CommonMotions.cnvInt(m_dispControl[47].Text);
                if (m_dispControl[48].Text.Length != 0)
                    work.BankAccountName = m_dispControl[48].Text;
                if (m_dispControl[49].Text.Length != 0)
                    work.TransferFees = CommonMotions.cnvInt(m_dispControl[49].Text);

                // Stamping the confirmation time here is what RegisteredUpdateAvailable later
                // compares against UpdateDate to decide whether the list shows the ※ mark.
                work.ConfirmedDate = DateTime.Now;//確定日

            }
            catch (Exception e)
            {
                // Any failure is only logged, so the caller receives work filled up to the failing
                // field with no signal that it stopped.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }

        }
        /// <summary>
        /// メール設定を入力
        /// </summary>
        /// <param name="MailDB">メールデータ格納クラス</param>
        /// <param name="DeliDB">配信先データ格納クラス</param>
        /// <returns>result</returns>
        private bool EntryMailData(IOMSubContractorMail MailDB
            , IOMSubContrMailDelivery DeliDB)
        {
            // Builds every mail and delivery row from dgvMail first, and only then touches the
            // database. A failure while reading the grid therefore leaves the stored rows as they
            // were.
            try
            {
                CustomControls.DataGridViewEX dg = dgvMail;
                List<SubContractorMail> mailList = new List<SubContractorMail>();
                List<SubContrMailDelivery> deliList = new List<SubContrMailDelivery>();

                // SeqNo counts only rows that carry an address. Grid rows "a", "", "b" become
                // SeqNo 1 and 2, so the stored numbers can differ from the row numbers shown in
                // cell 1.
                int SeqNo = 1;
                foreach (DataGridViewRow Row in dg.Rows)
                {
                    string MailAddress = CommonMotions.cnvString(Row.Cells[2].Value);
                    if (MailAddress.Length < 1)
                        continue;;
                    SubContractorMail mail = new SubContractorMail();
                    mail.CompanyCode = m_CompanyCode;
                    mail.SeqNo = SeqNo++;
                    mail.MailAddress = MailAddress;
                    mailList.Add(mail);
                    // Columns 3 to 6 are checkbox cells, one per delivery kind and in the same
                    // order as s_MailHeadText. Each ticked box adds one delivery row keyed by the
                    // company and the mail's SeqNo.
                    for (int i = 3; i <= 6; i++)
                    {
                        // cnvBool is applied to the cell Value, and an unticked box skips that
                        // delivery kind.
                        if (!CommonMotions.cnvBool(Row.Cells[i].Value))
                            continue;
                        ProcessManagement.DataModel.SubContrMailDelivery deli = new SubContrMailDelivery();
                        deli.CompanyCode = mail.CompanyCode;
                        deli.SeqNo = mail.SeqNo;
                        switch (i)
                        {
                            case 3:
                                deli.MailDelivery = (int)SubContrMailDelivery.MailDeliveryDef.Bulletin;
                                break;
                            case 4:
                                deli.MailDelivery = (int)SubContrMailDelivery.MailDeliveryDef.PurchaseOrder;
                                break;
                            case 5:
                                deli.MailDelivery = (int)SubContrMailDelivery.MailDeliveryDef.BilledMonthly;
                                break;
                            case 6:
                                deli.MailDelivery = (int)SubContrMailDelivery.MailDeliveryDef.PaymentNotice;
                                break;
                        }
                        deliList.Add(deli);
                    }
                }

                StringBuilder Condition = new StringBuilder();
                // Old mail and delivery rows are always removed where the mail grid is in use. If
                // every row is blank, nothing is inserted afterwards and the company has no stored
                // rows. Other products have no mail grid, so their stored rows remain.
                if (ProductDefine.ProductType == (int)ProductDefine.ProductTypeDef.Originals)
                {
                    // The same key condition string is handed to both the mail and delivery
                    // tables, so both are cleared for m_CompanyCode before the inserts.
                    Condition.Append(MailDB.CreatePrimarykeyString(m_CompanyCode, 0));

                    MailDB.DeleteAction(Condition.ToString());
                    DeliDB.DeleteAction(Condition.ToString());
                }
                // The mail rows are inserted before the delivery rows. An empty list skips its
                // insert but still counts as success, and the first insert failure returns false
                // without trying the other table.
                if (mailList.Count > 0 && !MailDB.InsertAction(mailList, false))
                    return false;
                if (deliList.Count > 0 && !DeliDB.InsertAction(deliList, false))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
        }
        /// <summary>
        /// 協力会社の表示順を変更する
        /// </summary>
        /// <param name="sbDB">協力会社マスタDBクラス</param>
        /// <param name="DisplayOrder">表示順</param>
        private void UpdateMasterOrder(
            IOMSubContractor sbDB
            , int CompanyCode
            , int DisplayOrder)
        {
            // Only the two integer arguments are formatted into the statement. The DisplayOrder !=
            // clause makes the update touch no row when the company already has that order.
            try
            {
                StringBuilder Condition = new StringBuilder();
                Condition.Append("UPDATE SubContractorMaster");
                Condition.AppendFormat(" SET DisplayOrder = {0}", DisplayOrder);
                Condition.AppendFormat(" Where CompanyCode = {0}", CompanyCode);
                Condition.AppendFormat(" And DisplayOrder != {0}", DisplayOrder);

                // Failures are logged and not reported, because the method returns nothing.
                sbDB.ExecuteNonQuery(Condition.ToString(), false);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }

        }
        /// <summary>
        /// 協力会社ごとの作業品目設定を入力
        /// </summary>
        /// <param name="jobitemDB">協力会社毎の作業品目設定DBクラス</param>
        /// <returns>実行結果</returns>
        private bool SubontractorItemMasterDataEntry(IOMSubContractorJobItem jobitemDB)
        {
            // The existing job item rows for the company are deleted before anything else is
            // checked. A grid with no filled code cell therefore returns true and leaves the
            // company with no job items.
            try
            {
                //協力会社毎の作業品目設定のDBクラスのPrimarykey条件を生成
                string PrimaryKeyCondition = jobitemDB.CreatePrimarykeyString(
                    CommonMotions.cnvInt(m_dispControl[0].Text), 0);
                //協力会社毎の作業品目設定のPrimarykeyが一致するすべてのデータを削除
                jobitemDB.DeleteAction(PrimaryKeyCondition);
                //処理を継続するかの判定のためのデータをチェックする
                int cnt = 0;
                //作業品目設定が入力されていることを確認する
                foreach (DataGridViewRow row in dgvJobItem.Rows)
                {
                    // Only column 0 is examined, and a row counts when chkCellBlank reports it as
                    // not blank.
                    if (!CommonMotions.chkCellBlank(row.Cells[0].Value))
                        cnt++;
                }
                if (cnt == 0)
                    return true;
                List<SubContractorJobItem> SubitemDataList = new List<SubContractorJobItem>();
                // cnt is reused as a 1-based display order over the filled rows only. Codes 5,
                // blank, 8 are stored as (5, order 1) and (8, order 2).
                cnt = 1;
                //作業品目の追加
                foreach (DataGridViewRow RowData in dgvJobItem.Rows)
                {
                    if (!CommonMotions.chkCellBlank(RowData.Cells[0].Value))
                    {
                        SubContractorJobItem Data = new SubContractorJobItem();
                        // The company code is read from input box 0, not from m_CompanyCode, so it
                        // follows whatever the screen currently shows.
                        Data.CompanyCode = CommonMotions.cnvInt(m_dispControl[0].Text);//協力会社CD
                        Data.ItemCode = CommonMotions.cnvInt(RowData.Cells[0].Value);//作業品目CD
                        Data.DisplayOrder = cnt++;//表示位置
                        SubitemDataList.Add(Data);
                    }
                }
                //挿入モードでExecute
                if (!jobitemDB.InsertAction(SubitemDataList))
                    return false;
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
        }
        /// <summary>
        /// 協力会社ごとの職種情報を入力
        /// </summary>
        /// <param name="jobLinkDB">協力会社毎の職種情報DBクラス</param>
        /// <returns>実行結果</returns>
        private bool SubontractorJobLinkDataEntry(IOMSubContractorJobLink jobLinkDB)
        {
            // Works like the job item entry: it deletes all job category rows for the company
            // shown in box 0, returns true when the grid has no filled code, and otherwise inserts
            // the filled rows with orders 1, 2, 3 and so on.
            try
            {
                //協力会社毎の職種情報のDBクラスのPrimarykey条件を生成
                string PrimaryKeyCondition = jobLinkDB.CreatePrimarykeyString(
                    CommonMotions.cnvInt(m_dispControl[0].Text), 0);
                //協力会社毎の職種情報のPrimarykeyが一致するすべてのデータを削除
                jobLinkDB.DeleteAction(PrimaryKeyCondition);
                //処理を継続するかの判定のためのデータをチェックする
                int cnt = 0;
                //職種情報が入力されていることを確認する
                foreach (DataGridViewRow row in dgvJobLink.Rows)
                {
                    if (!CommonMotions.chkCellBlank(row.Cells[0].Value))
                        cnt++;
                }
                if (cnt == 0)
                    return true;
                List<SubContractorJobLink> JobLinkDataList = new List<SubContractorJobLink>();
                cnt = 1;
                foreach (DataGridViewRow RowData in dgvJobLink.Rows)
                {
                    if (!CommonMotions.chkCellBlank(RowData.Cells[0].Value))
                    {
                        SubContractorJobLink Data = new SubContractorJobLink();
                        Data.CompanyCode = CommonMotions.cnvInt(m_dispControl[0].Text);//企業CD
                        // Column 0 of dgvJobLink holds the job category code, converted with
                        // cnvInt.
                        Data.JobCategoryCode = CommonMotions.cnvInt(RowData.Cells[0].Value);//職種CD
                        Data.DisplayOrder = cnt++;//表示位置
                        JobLinkDataList.Add(Data);
                    }
                }
                //挿入モードでExecute
                if (!jobLinkDB.InsertAction(JobLinkDataList))
                    return false;
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
        }

        /// <summary>
        /// グリッド表示
        /// </summary>
        /// <returns>実行結果</returns>
        private bool DispGridData()
        {
            // The DB object is closed in finally, so it is released on success, on a false
            // SelectAction and on an exception alike.
            IOMSubContractor sbDB = new IOMSubContractor();
            try
            {
                //検索結果を登録する領域を確保
                List<SubContractorMaster> work = new List<SubContractorMaster>();
                StringBuilder Condition = new StringBuilder();
                Condition.Append(CreateSQL());
                // The grid and the input area are cleared before the query runs, so a failed
                // select leaves an empty list rather than stale rows.
                this.dgvMaster.Rows.Clear();
                ClearDisplay(true);

                if (!sbDB.SelectAction(Condition.ToString(), ref work))
                {
                    return false;
                }
                // Column 0 gets a running 1-based number in query order, which is distinct from
                // the company code in column 1.
                int i = 1;
                foreach (SubContractorMaster list in work)
                {
                    string CmpNam = list.CompanyName;
                    // A status point equal to the Display value puts the status name in front, and
                    // any other point puts it after. Name "A" with status "B" shows "B A" or "A
                    // B", and the tooltip keeps the bare name.
                    if (list.CorporateStatusPoint == (int)CConsts.CorporateStatusNameIndex.Display)
                    {
                        CmpNam = list.CorporateStatusName + " " + CmpNam;
                    }
                    else
                    {
                        CmpNam = CmpNam + " " + list.CorporateStatusName;
                    }
                    int rowcnt = dgvMaster.Rows.Add(1);
                    DataGridViewRow rowdat = dgvMaster.Rows[rowcnt];
                    rowdat.Cells[0].Value = i;
                    i++;
                    rowdat.Cells[1].Value = list.CompanyCode;
                    // CStatus is indexed directly by the stored point, so that array must have an
                    // entry for every stored point value.
                    rowdat.Cells[2].Value = CStatus[list.CorporateStatusPoint];
                    rowdat.Cells[3].Value = CmpNam;
                    rowdat.Cells[4].Value = list.CEOName.Trim();
                    // The last two columns show the bank-details mark and the update mark computed
                    // per record.
                    rowdat.Cells[5].Value = InitialSettingComplete(list);
                    rowdat.Cells[6].Value = RegisteredUpdateAvailable(list);
                    rowdat.Cells[3].ToolTipText = list.CompanyName;
                }
                // The count of real records is saved before blank padding rows are added below.
                m_initDataCount = work.Count;
                // The grid is padded with empty rows up to s_MaxInitLineCountMastamente. With a
                // limit of 30 and 12 records, 18 blank rows are added, and when the records reach
                // or pass the limit nothing is added.
                if (dgvMaster.Rows.Count <= CommonDefine.s_MaxInitLineCountMastamente)
                {
                    int addCount = CommonDefine.s_MaxInitLineCountMastamente - dgvMaster.Rows.Count;
                    for (int j = 0; j < addCount; j++)
                    {
                        this.dgvMaster.Rows.Add();
                    }
                }
                this.dgvMaster.ClearSelection();
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                sbDB.close();
                sbDB = null;
            }
        }

        /// <summary>
        /// 業者支払い銀行口座が入力されているかの判定
        /// </summary>
        /// <param name="ParaVal">SubContractorMaster</param>
        /// <returns>判定結果</returns>
        private string InitialSettingComplete(SubContractorMaster ParaVal)
        {
            // Returns ● only when the bank name and branch name are both non-empty and the account
            // number is above zero. A null name throws on Length, and the catch then returns an
            // empty string.
            try
            {
                //判定用配列
                int[] intcheck = new int[3];
                //銀行名チェック
                intcheck[0] = ParaVal.BankName.Length;
                //支店名チェック
                intcheck[1] = ParaVal.BankBranchName.Length;
                //口座番号チェック
                intcheck[2] = ParaVal.BankAccountNo;
                //判定
                if (intcheck[0] > 0 && intcheck[1] > 0 && intcheck[2] > 0)
                {
                    return "●";
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return string.Empty;
            }
        }
        /// <summary>
        /// 未登録データが更新されている場合に表示
        /// </summary>
        /// <param name="ParaVal">SubContractorMaster</param>
        /// <returns>判定結果</returns>
        private string RegisteredUpdateAvailable(SubContractorMaster ParaVal)
        {
            try
            {
                // The mark appears only when the update time is strictly later than the
                // confirmation time. Equal times, as after a save that sets both together, show
                // nothing.
                if (ParaVal.UpdateDate > ParaVal.ConfirmedDate)
                    return "※";
                else
                    return string.Empty;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return string.Empty;
            }
        }
        /// <summary>
        /// SQL文生成
        /// </summary>
        /// <returns>実行結果</returns>
        private string CreateSQL()
        {
            // The deleted-flag filter is added before the try, so every query this method returns
            // starts with it.
            StringBuilder Condition = new StringBuilder();
            Condition.AppendFormat(" Where DeleteFlg = {0}", (int)0);

            try
            {
                //SQLスキーマを作る
                string[] SQLSchema = new string[(int)CConsts.CmbIndex.Max];
                //作業品目設定の選択状況からSQLスキーマ作る
                SQLSchema[(int)CConsts.CmbIndex.Item] = GetSqlFromCmbItemType();
                //50音設定の選択状況からSQLスキーマ作る58528 add
                SQLSchema[(int)CConsts.CmbIndex.JapaneseSyllabary] = GetSqlFromcmbJapaneseSyllabary();
                //作業者設定の選択状況からSQLスキーマ作る58528 add
                SQLSchema[(int)CConsts.CmbIndex.Labour] = GetSqlFromcmbLabour();
                //SQLの条件ができている場合にANDを付与
                for (int i = 0; i < (int)CConsts.CmbIndex.Max; i++)
                {
                    // Each non-empty filter is appended after s_SQLAND. With only the item filter
                    // set, the result is the deleted-flag clause, s_SQLAND, the item clause, then
                    // the ordering.
                    if (SQLSchema[i].Length != 0)
                        Condition.AppendFormat(" {0} {1}", s_SQLAND, SQLSchema[i]);

                }
                // Rows are sorted by the syllabary key first and then by display order within it.
                Condition.Append(" Order By JapaneseSyllabary ASC, DisplayOrder ASC");
                return Condition.ToString();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                // On an exception an empty string is returned, and DispGridData passes that to
                // SelectAction unchanged.
                return string.Empty;
            }
        }

        /// <summary>
        /// 作業品目コンボの生成
        /// </summary>
        private void SetcmbSubContractorItem()
        {
            // Loads the work item master ordered by DisplayOrder and closes the DB object in
            // finally.
            IOMSubContractorItem itemDB = new IOMSubContractorItem();

            try
            {
                // DataSource is cleared before Items.Clear because WinForms does not allow the
                // Items collection to be changed while a data source is bound.
                this.cmbItemType.DataSource = null;
                this.cmbItemType.Items.Clear();
                this.cmbItemType.Text = "";
                List<SubContractorItemMaster> work = new List<SubContractorItemMaster>();
                string SqlStr = " Order By DisplayOrder";
                if (!itemDB.SelectAction(SqlStr, ref work))
                {
                    return;
                }

                // When the master has no items the combo stays empty, and it does not get even the
                // blank entry.
                if (work.Count == 0)
                    return;

                List<KeyValuePair<int, string>> CmbWork = new List<KeyValuePair<int, string>>();
                // Key 0 with empty text is placed first, so the list begins with an empty choice
                // ahead of the real item codes.
                CmbWork.Add(new KeyValuePair<int, string>(0, ""));
                for (int i = 0; i < work.Count; i++)
                {
                    KeyValuePair<int, string> KeyValue = new KeyValuePair<int, string>(
                        work[i].ItemCode, work[i].ItemName);
                    CmbWork.Add(KeyValue);
                }
                //作業品目コンボボックスに生成したキーバリューをセットする
                ComboBoxAction.InitDataSetCombBox(cmbItemType, CmbWork);
                return;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return;
            }
            finally
            {
                itemDB.close();
                itemDB = null;
            }
        }

        /// <summary>
        /// 業者50音検索コンボの生成
        /// </summary>
        private void SetcmbcmbJapaneseSyllabary()
        {
            // Reads distinct syllabary values from undeleted subcontractors, so the combo offers
            // only keys that currently exist.
            IOMSubContractor sbDB = new IOMSubContractor();
            try
            {
                this.cmbJapaneseSyllabary.DataSource = null;
                this.cmbJapaneseSyllabary.Items.Clear();
                this.cmbJapaneseSyllabary.Text = "";
                StringBuilder Condition = new StringBuilder();
                Condition.Append("Select Distinct JapaneseSyllabary From SubContractorMaster");
                // The deleted-flag value comes from CommonDefine.DeleteFlg.Exists here, while
                // CreateSQL writes the literal 0.
                Condition.AppendFormat(" WHERE DELETEFLG = {0} Order By JapaneseSyllabary", (int)CommonDefine.DeleteFlg.Exists);
                //検索結果を登録する領域を確保
                ArrayList work = new ArrayList();

                if (!sbDB.ExecuteReader(Condition.ToString(), ref work))
                {
                    return;
                }

                if (work.Count == 0)
                    return;
                List<KeyValuePair<string, string>> CmbWork = new List<KeyValuePair<string, string>>();

                CmbWork.Add(new KeyValuePair<string, string>("", ""));
                // Each result row arrives as an object array, and its first column serves as both
                // key and display text.
                foreach (object[] Arry in work)
                {

                    KeyValuePair<string, string> KeyValue = new KeyValuePair<string, string>(
                        Arry[0].ToString(), Arry[0].ToString());
                    CmbWork.Add(KeyValue);
                }
                //業者50音検索コンボボックスに生成したキーバリューをセットする
                ComboBoxAction.InitDataSetCombBox(cmbJapaneseSyllabary, CmbWork);
                return;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return;
            }
            finally
            {
                sbDB.close();
                sbDB = null;
            }
        }
        /// <summary>
        /// 作業者設定コンボの生成
        /// </summary>
        private void SetcmbcmbLabout()
        {
            // Built from fixed values with no database access. Key -1 is the empty choice, chosen
            // so that it differs from both PaymentKindDef values.
            try
            {
                this.cmbLabour.DataSource = null;
                this.cmbLabour.Items.Clear();
                this.cmbLabour.Text = "";
                List<KeyValuePair<int, string>> CmbWork = new List<KeyValuePair<int, string>>();
                CmbWork.Add(new KeyValuePair<int, string>(-1, ""));
                CmbWork.Add(new KeyValuePair<int, string>((int)SubContractorMaster.PaymentKindDef.Normal, "通　常　業　者"));
                CmbWork.Add(new KeyValuePair<int, string>((int)SubContractorMaster.PaymentKindDef.Labor, "手　間　業　者"));
                //作業者設定コンボボックスに生成したキーバリューをセットする
                ComboBoxAction.InitDataSetCombBox(cmbLabour, CmbWork);
                return;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return;
            }
        }


        /// <summary>
        /// 読み取り専用モードにする
        /// </summary>
        private void ExecReadOnly()
        {
            try
            {
                // ControlLock(false) runs first, then the three grids become read-only and every
                // edit, order and row button is hidden. No method shown here makes them visible
                // again.
                ControlLock(false);
                //作業品目設定のグリッドを操作不能にする
                dgvJobItem.ReadOnly = true;
                //職種のグリッドを操作不能にする
                dgvJobLink.ReadOnly = true;
                //メール入力グリッド操作不能
                dgvMail.ReadOnly = true;
                //登録ボタンを非表示化する
                btnDataEntry.Visible = false;
                //削除ボタンを非表示化する
                btnDataDelete.Visible = false;
                //行追加ボタンを非表示
                btnDataLineEntry.Visible = false;
                //表示順変更ボタンを非表示
                btnDispDown.Visible = false;
                btnDispUp.Visible = false;
                //作業品目入力行追加ボタンを非表示
                btnJobItemAdd.Visible = false;
                //作業品目入力行削除ボタンを非表示
                btnJobItemDelete.Visible = false;
                //作業品目入力表示順変更ボタンを非表示
                btnJobItemDown.Visible = false;
                btnJobItemUp.Visible = false;
                //職種入力行追加ボタンを非表示
                btnJobLinkAdd.Visible = false;
                //職種入力行削除ボタンを非表示
                btnJobLinkDelete.Visible = false;
                //職種入力表示順変更ボタンを非表示
                btnJobLinkDown.Visible = false;
                btnJobLinkUp.Visible = false;
                //メール窓追加ボタン・削除ボタンを非表示
                btnMailAdd.Visible = false;
                btnMailDel.Visible = false;

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return;
            }
        }

        /// <summary>
        /// 新規の行レベルの追加
        /// </summary>
        private void CreateNewLine()
        {
            try
            {
                // Cancel leaves the grid unchanged and does not mark the form as changed.
                if (MessageBox.Show("メール行を新規に追加します、よろしいでしょうか？", "行追加確認"
                        , MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                        == DialogResult.Cancel)
                {
                    return;
                }
                DataGridView dg = dgvMail;
                int Row = dg.Rows.Add(1);
                DataGridViewRow dr = dg.Rows[Row];
                // After the add, RowCount equals the new row's 1-based position, which matches the
                // numbering that DeleteExistsLine maintains.
                dr.Cells[1].Value = dg.RowCount;
                for (int i = 3; i <= 6; i++)
                {
                    // The four delivery checkbox cells start as false so that EntryMailData reads
                    // a defined unticked value.
                    dr.Cells[i].Value = false;
                }
                // Marks the form dirty so that closing without saving prompts.
                m_bChengeAns = true;//中断の判定
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return;
            }
        }

        /// <summary>
        /// 選択中の行の削除
        /// </summary>
        private void DeleteExistsLine()
        {
            try
            {
                DataGridView dg = dgvMail;
                // CurrentRow is read before the row count check. With no current row, dr.Index
                // throws, and the catch logs it.
                DataGridViewRow dr = dg.CurrentRow;
                if (dg.RowCount < 1)
                    return;
                int Row = dr.Index;
                if (MessageBox.Show("選択行を削除します、よろしいでしょうか？", "行削除確認"
                        , MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                        == DialogResult.Cancel)
                {
                    return;
                }
                dg.Rows.RemoveAt(Row);

                // Cell 1 is renumbered from 1 after the removal, so rows 1, 2, 3 with row 2
                // deleted become 1, 2.
                int Numbering = 1;
                foreach (DataGridViewRow d in dg.Rows)
                {
                    d.Cells[1].Value = Numbering++;
                }
                m_bChengeAns = true;//中断の判定
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return;
            }
        }
        /// <summary>
        /// 遷移元へフォームを戻す連絡
        /// </summary>
        public bool EndButton
        {
            // True only after the end button is pressed in sub-form mode. FormClosing then skips
            // the unsaved-data prompt and BackProcess.
            get { return m_EndButton; }
        }
        /// <summary>
        /// 企業の企業コード
        /// </summary>
        public int CompanyCode
        {
            // Used as the key when rewriting mail rows, and set by btnSelect_Click to the code
            // shown in box 0 so the caller can read the chosen company.
            get { return m_CompanyCode; }
            set { m_CompanyCode = value; }
        }
        /// <summary>
        /// 企業の編集状態
        /// </summary>
        public bool EditLock
        {
            // When true, Load switches the form to read-only and FormClosing does not warn about
            // unsaved changes.
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }
        /// <summary>
        /// 子フォーム呼び出しの時
        /// </summary>
        public bool SubForm
        {
            // When true, Load shows the select button and the end button sets m_EndButton before
            // closing.
            get { return m_SubForm; }
            set { m_SubForm = value; }
        }
        /// <summary>
        /// メール区分のヘッダ文章
        /// </summary>
        string[] s_MailHeadText =
        {
        "お知らせ",
        "注文書",
        "請求",
        "支払通知",
        };
        /// <summary>
        /// Stays true while Load runs and is set to false at its end.
        /// </summary>
        bool m_InitFlg = true;

        /// <summary>
        /// ドロップダウンリスト格納先
        /// </summary>
        private DataTable m_cmbData = new DataTable();
        
        /// <summary>
        /// ForminitializeComponent
        /// </summary>
        public FrmSubContractor()
        {
            // Builds the designer controls. The data and combos are filled later in the Load
            // handler.
            InitializeComponent();
        }
        /// <summary>
        /// ガベージ処理
        /// </summary>
        ~FrmSubContractor()
        {
            try
            {
                // The finalizer only requests a garbage collection and logs any exception it
                // raises.
                GC.Collect();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// フォーム終了時の確認メッセージ表示
        /// </summary>
        /// <param name="sender">イベント設置オブジェクト</param>
        /// <param name="e">キャンセルイベント</param>
        private void FrmSubContractor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close started by the end button in sub-form mode returns at once, with no prompt
            // and no BackProcess call.
            if (m_EndButton)
                return;
            //データに不整合が有ればメッセージを出す
            if (m_bChengeAns && !m_EditLock)
            {
                if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？", "終了確認"
                            , MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
            // Runs on every close that is neither cancelled above nor flagged by m_EndButton,
            // including the close from btnSelect_Click.
            ClsExcute.BackProcess();
        }

        /// <summary>
        /// 終了ボタンが押されたときの処理
        /// </summary>
        /// <param name="sender">クリック動作</param>
        /// <param name="e">クリック</param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Outside sub-form mode the flag stays false, so the close still goes through the
            // unsaved-data check and BackProcess.
            if (m_SubForm)
                m_EndButton = true;
            this.Close();
        }
        /// <summary>
        /// 本フォーム情報を親フォームに渡す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Clearing the change flag first stops FormClosing from asking about unsaved edits
            // while a company is being chosen for the caller.
            m_bChengeAns = false;
            // The returned code comes from input box 0, so it reflects the record currently loaded
            // in the input area.
            m_CompanyCode = CommonMotions.cnvInt(m_dispControl[0].Text);
            this.Close();
        }

        /// <summary>
        /// フォーム初期化
        /// </summary>
        /// <param name="sender">イベント動作</param>
        /// <param name="e">ロード</param>
        private void FrmSubContractor_Load(object sender, EventArgs e)
        {
            // Setting MaximizedBounds to the current bounds means maximizing keeps the form's
            // present position and size.
            this.MaximizedBounds = new Rectangle(this.Left, this.Top, this.Width, this.Height);
            //表示オブジェクトの初期表示設定
            SetDisplayObject();
            //フォームの初期方向線設定
            SetInitStyle();
            //60366 #5.5
            InitcmbCorporateStatusCombBox();
            //作業品目設定コンボ生成
            SetcmbSubContractorItem();
            //50音設定コンボ生成
            SetcmbcmbJapaneseSyllabary();
            //作業者設定コンボ生成
            SetcmbcmbLabout();
            //一覧表示
            DispGridData();
            //表示物をクリアする
            ClearDisplay(false);
            //項目操作ロック
            ControlLock(false);
            //編集状態がロックだったら？
            if (m_EditLock)
            {
                //入力ロックして読み取り専用に operation
                ExecReadOnly();
            }
            //もし、子画面状態ならば
            if (m_SubForm)
            {
                //選択ボタンを表示にする
                btnSelect.Visible = true;
            }
            // Focus goes to the list last, after any switch to read-only mode.
            dgvMaster.Focus();

            // Cleared only after all initial filling is done.
            m_InitFlg = false;

        }

        /// <summary>
        /// 項目変わったのでデータ更新されたかも
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void valueChange(object sender, EventArgs e)
        {
            // Any event routed here marks the form as holding unsaved edits.
            m_bChengeAns = true;
        }

        /// <summary>
        /// 登録ボタンの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            // Validation and the Yes confirmation both come before SubontractorMasterDataEntry,
            // and a false result from any of the three stops the sequence before the display is
            // cleared.
            try
            {
                //入力文字のチェック
                if (!DispFeildCheck())
                {
                    return;
                }

                //登録確認
                if (MessageBox.Show("表示中のデータを登録します。", "登録確認"
                        , MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                        != DialogResult.Yes)
                    return;
                //登録実行
                if (!SubontractorMasterDataEntry())
                {
                    return;
                }
                //登録完了メッセージ表示
                CommonMotions.EntryEndMessage("協力会社情報データ");

                //表示物をクリアする
                ClearDisplay(true);
                //項目操作ロック
                ControlLock(false);
                // The scroll position is captured before DispGridData rebuilds the rows and
                // restored afterwards, so the list does not jump back to the top.
                int viewNum = this.dgvMaster.FirstDisplayedScrollingRowIndex;
                //一覧再表示
                DispGridData();
                this.dgvMaster.FirstDisplayedScrollingRowIndex = viewNum;
                dgvMaster.Focus();
                //データに不整合が無い事にする
                m_bChengeAns = false;
            }
            catch (Exception ee)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ee.Message);
                return;
            }
        }
        /// <summary>
        /// 削除ボタンが押されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataDelete_Click(object sender, EventArgs e)
        {
            // Deletion is logical: the record is read, its DeleteFlg set to Deleted and written
            // back, so CreateSQL's deleted-flag filter hides it from the list.
            IOMSubContractor sbDB = new IOMSubContractor();
            IOMSubContractorJobItem itemDB = new IOMSubContractorJobItem();
            IOMSubContractorJobLink jobLinkDB = new IOMSubContractorJobLink();

            try
            {
                //削除の確認
                if (MessageBox.Show("表示中のデータを削除します。", "削除確認"
                            , MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes)
                {
                    return;
                }
                List<SubContractorMaster> work = new List<SubContractorMaster>();
                //検索条件のSQL文を生成する
                string SqlWk = string.Format(" Where CompanyCode = {0}", CommonMotions.cnvInt(m_dispControl[0].Text));
                // The record is looked up by the code in input box 0, and a failed select stops
                // before any transaction is opened.
                if (!sbDB.SelectAction(SqlWk, ref work))
                {
                    MessageBox.Show("削除確認に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                sbDB.connect();
                sbDB.beginTran();
                itemDB.connect();
                itemDB.beginTran();
                jobLinkDB.connect();
                jobLinkDB.beginTran();

                // work[0] assumes the select found a row. An empty result throws here, and the
                // exception is logged while finally still closes all three DB objects.
                work[0].DeleteFlg = (int)CommonDefine.DeleteFlg.Deleted;
                //企業マスタテーブルのデータ削除とログ記録
                if (!sbDB.UpdateAction(SqlWk, work[0]))
                {
                    // Only the master's transaction is rolled back on failure, and the other two
                    // are closed in finally.
                    sbDB.rollback();
                    MessageBox.Show("協力会社マスタ削除に失敗しました。", "削除エラー"
                            , MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                sbDB.commit();
                itemDB.commit();
                jobLinkDB.commit();
                // The completion message is shown only after all three commits have run.
                CommonMotions.RemoveEndMessage("協力会社情報データ");

                //表示物をクリアする
                ClearDisplay(true);
                //項目操作ロック
                ControlLock(false);
                //一覧再表示(グリッドの表示をクリア）
                int viewNum = this.dgvMaster.FirstDisplayedScrollingRowIndex;
                // Same refresh as after a save: clear, lock, reload, then restore the scroll
                // position and focus.
                this.DispGridData();
                this.dgvMaster.FirstDisplayedScrollingRowIndex = viewNum;
                dgvMaster.Focus();
                //データに不整合が無い事にする
                m_bChengeAns = false;
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                sbDB.close();
                sbDB = null;
                itemDB.close();
                itemDB = null;
                jobLinkDB.close();
                jobLinkDB = null;

            }
        }

        /// <summary>
        /// KeyDownイベント制御(TABキー制御用)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSubContractor_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter 押下 + Alt, Ctrl 無しの場合
            if (e.KeyCode == Keys.Return && !e.Alt && !e.Control)
            {
                //次フォームに遷移
                this.ProcessTabKey(!e.Shift);
                // Enter is turned into Tab, or Shift+Enter into reverse Tab. Marking it handled
                // and suppressing the key press keeps the focused control from also acting on the
                // Enter.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// マスタinグリッドセルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMaster_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            // The event arguments are not passed on, so DataSelectRow works from the grid's own
            // state rather than from the clicked cell index.
            DataSelectRow();
        }


        /// <summary>
        /// クリックでデータ選択する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataSelect_Click(object sender, EventArgs e)
        {
            // The select button and a cell click share the same DataSelectRow path.
            DataSelectRow();

        }
    }
}
