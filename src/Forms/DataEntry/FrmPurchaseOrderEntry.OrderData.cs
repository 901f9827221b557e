/*
 * Loads existing purchase orders for the selected ledger rows into tabbed input pages, and writes
 * the edited pages back to the database. SetPurchaseOrderData reads the order headers matching
 * m_DetailList and fills the period labels from the first one. It then removes the first tab and,
 * for each order whose detail rows can be read, builds a page that SetPurchaseOrderPage and
 * SetPurchaseOrderDetail fill in. SetPurchaseOrderPage calls ReadLedgerOrder to refresh
 * m_LedgerOrderPrice before GetLedgerOrderValue reads a per-company total from it.
 * DataEntryProcess validates the input, asks the user to confirm, then saves every page in
 * m_TabPageList using three database accessors, each with its own transaction: it rolls all three
 * back on the first failure and commits all three otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    ///     注文書入力画面クラス
    /// </summary>
    public partial class FrmPurchaseOrderEntry : Form
    {
        /// <summary>
        ///  施工着手日～竣工予定日を設定する
        /// </summary>
        private void SetStEdDate(PurchaseOrder OrderRec)
        {
            // Each date falls back in order: the order's own date, then the second construction
            // period date, then the first. DateTime.MinValue means "not set" at every level. For
            // example, with OrderStDate unset, ConstructionPeriodStart2 = MinValue and
            // ConstructionPeriodStart set, label 5 shows ConstructionPeriodStart. If all three are
            // MinValue, MinValue itself is passed to cnvDateToUndecidedString.
            try
            {
                DateTime StTime = OrderRec.OrderStDate;
                DateTime EndTime = OrderRec.OrderEdDate;

                if (StTime == DateTime.MinValue)
                {
                    StTime = m_ConstructionBaseInfo.ConstructionPeriodStart2;
                    if (StTime == DateTime.MinValue) {
                        StTime = m_ConstructionBaseInfo.ConstructionPeriodStart;
                    }
                }
                // Label 5 shows the start date and label 6 the end date.
                m_DspLabelCtrl[5].Text = CommonMotions.cnvDateToUndecidedString(StTime);

                if (EndTime == DateTime.MinValue)
                {
                    EndTime = m_ConstructionBaseInfo.ConstructionPeriodEnd2;
                    if (EndTime == DateTime.MinValue) {
                        EndTime = m_ConstructionBaseInfo.ConstructionPeriodEnd;
                    }
                }

                m_DspLabelCtrl[6].Text = CommonMotions.cnvDateToUndecidedString(EndTime);
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a label that was not reached keeps its previous text.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        ///     注文書データ設定処理
        /// </summary>
        /// <returns></returns>
        private bool SetPurchaseOrderData()
        {
            IOPurchaseOrder PurchaseOrderIO = new IOPurchaseOrder();
            IOPurchaseOrderDetail PODetailIO = new IOPurchaseOrderDetail();

            // The WHERE clause holds one parenthesized pair per row of m_DetailList, with the
            // construction code from column 6 and the sequence number from column 10, joined by
            // Or. Example: rows (100,1) and (100,2) give " WHERE (CONSTRUCTIONCODE = 100 AND SEQNO
            // = 1) Or (CONSTRUCTIONCODE = 100 AND SEQNO = 2) ORDER BY CONSTRUCTIONCODE, SEQNO".
            try
            {
                StringBuilder SBuilder = new StringBuilder();
                SBuilder.Append(" WHERE");
                // First stops an Or from being placed before the first pair.
                bool First = true;
                foreach (object[] Detail in m_DetailList)
                {
                    if (!First)
                    {
                        SBuilder.Append(" Or");
                    }
                    SBuilder.AppendFormat(" (CONSTRUCTIONCODE = {0}", CommonMotions.cnvInt(Detail[6]));
                    SBuilder.AppendFormat(" AND SEQNO = {0})", CommonMotions.cnvInt(Detail[10]));
                    First = false;
                }
                SBuilder.Append(" ORDER BY CONSTRUCTIONCODE, SEQNO");

                List<PurchaseOrder> OrderList = new List<PurchaseOrder>();
                if (!PurchaseOrderIO.SelectAction(SBuilder.ToString(), ref OrderList, true))
                {
                    return false;
                }

                // Both early returns happen before the tab removal below, so the tab collection
                // changes only when at least one order was read.
                if (OrderList.Count == 0)
                {
                    return false;
                }

                // The period labels come only from the first order in CONSTRUCTIONCODE, SEQNO
                // order.
                SetStEdDate(OrderList[0]);

                // The tab at index 0 is removed once, however many order pages are added
                // afterwards.
                TabCollections.TabPages.RemoveAt(0);

                // PageCount rises only when a page is actually created, so an order whose detail
                // read fails leaves no gap in the page indexes.
                int PageCount = 0;
                ArrayList DetailList = new ArrayList();
                foreach (PurchaseOrder OrderRec in OrderList)
                {
                    // The builder is reused; Clear drops the header query before the detail query
                    // is built.
                    SBuilder.Clear();
                    SBuilder.Append("Select");
                    SBuilder.Append(" A.*");
                    SBuilder.Append(", B.ExecutionAmount");
                    SBuilder.Append(" From");
                    SBuilder.Append(" purchaseorderdetail As A");
                    // The ledger join swaps the codes: ledger SourceCode matches the detail's
                    // ConstructionCode, ledger ConstructionCode matches the detail's SourceCode,
                    // and DetailCount matches SourceDetailCnt. ExecutionAmount follows all
                    // purchaseorderdetail columns, and SetPurchaseOrderDetail reads it at that
                    // position.
                    SBuilder.Append(" Left Join constructionledgerdetail As B");
                    SBuilder.Append("   On B.SourceCode = A.ConstructionCode");
                    SBuilder.Append("   And B.ConstructionCode = A.SourceCode");
                    SBuilder.Append("   And B.DetailCount = A.SourceDetailCnt");
                    // The key string is built from this order's ConstructionCode and SeqNo and
                    // qualified with the A alias of purchaseorderdetail.
                    SBuilder.Append(PODetailIO.CreatePrimarykeyString(OrderRec.ConstructionCode, OrderRec.SeqNo, -1, 0, "A."));
                    SBuilder.Append(" ORDER BY A.GroupCount ASC, A.LineCount ASC");
                    // DetailList is shared across orders, so it is cleared to stop one order's
                    // rows carrying into the next page.
                    DetailList.Clear();
                    if (PODetailIO.ExecuteReader(SBuilder.ToString(), ref DetailList, true))
                    {
                        // The page is added to m_TabPageList and its person-in-charge combos are
                        // initialized before SetPurchaseOrderPage assigns SelectedValue on them.
                        // SetPurchaseOrderDetail runs last and fills the grids.
                        PurchaseOrderInputPage Page = new PurchaseOrderInputPage();
                        CreateNewPage(ref Page, PageCount, OrderRec.OrderSheetType);
                        m_TabPageList.Add(Page);
                        SetInitcmbPersonInCharge(Page);
                        SetPurchaseOrderPage(ref Page, OrderRec, PageCount);
                        SetPurchaseOrderDetail(ref Page, DetailList, PageCount, PODetailIO);
                        PageCount++;
                    }
                }
                // Returns true once headers were found, even if no detail read succeeded and no
                // page was created.
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                // Runs on every path, including the early returns, so both accessors are closed.
                PurchaseOrderIO.close();
                PurchaseOrderIO = null;
                PODetailIO.close();
                PODetailIO = null;
            }
        }

        /// <summary>
        ///     注文書ページ設定処理
        /// </summary>
        /// <param name="inputpage"></param>
        /// <param name="DataRec"></param>
        /// <param name="PageCount">入力ページ数</param>
        private void SetPurchaseOrderPage(ref PurchaseOrderInputPage inputpage, PurchaseOrder DataRec,
            int PageCount)
        {
            // The subcontractor accessor lives only for this call and is closed in finally.
            IOMSubContractor IOSubContractor = new IOMSubContractor();
            try
            {
                //注文先会社コード
                inputpage.OrderCompanyCode = DataRec.CompanyCode;

                //連番
                inputpage.SeqNo = DataRec.SeqNo;

                //注文先会社名取得
                SubContractorMaster SubContractorRec = new SubContractorMaster();
                StringBuilder PrimaryKey = new StringBuilder();
                PrimaryKey.Append(IOSubContractor.CreatePrimarykeyString(DataRec.CompanyCode));
                // The return value of SelectAction is not used; the tab caption and item 3 show
                // whatever CompanyName SubContractorRec holds afterwards.
                IOSubContractor.SelectAction(PrimaryKey.ToString(), ref SubContractorRec, true);

                // Rebuilds m_LedgerOrderPrice for the whole construction. It must run before
                // GetLedgerOrderValue below, and because it runs once per page, the totals are
                // read again for each tab.
                ReadLedgerOrder();

                //注文書タブ
                inputpage.EntryTab.Text = SubContractorRec.CompanyName;

                // Value item 3 repeats the company name shown on the tab caption.
                inputpage.PageValueItem[3].Text = SubContractorRec.CompanyName;

                //工事番号－注文書枝番
                inputpage.PageValueItem[2].Text = string.Format("{0}-{1}", DataRec.ConstructionCode,
                    DataRec.SeqNo.ToString("000"));

                //作成日
                inputpage.PageTextBox.Text = DataRec.CreateDate.ToShortDateString();

                //下請け別の注文累計額を取得
                inputpage.PageValueItem[0].Text = GetLedgerOrderValue(DataRec.CompanyCode).ToString("#,0");

                //７）「入力初終了日」
                if (DataRec.LastRowStringDate != DateTime.MinValue)
                {
                    // When the date is MinValue the box is left as it is, not set to an empty or
                    // minimum date.
                    inputpage.Group1TextBox.Text = DataRec.LastRowStringDate.ToShortDateString();
                }

                // Sheet type 0 shows group box 1 and hides group box 2; any other value does the
                // reverse. radioButton1 and radioButton2 belong to the form, not the page, so the
                // last page filled decides which one is checked.
                if (DataRec.OrderSheetType == 0)
                {
                    radioButton1.Checked = true;
                    inputpage.EntryGroupBox[1].Visible = true;
                    inputpage.EntryGroupBox[2].Visible = false;

                    // PaymentTerms 0 selects the first radio button; any other value selects the
                    // second.
                    if (DataRec.PaymentTerms == 0)
                    {
                        inputpage.Group2RadioButton[0].Checked = true;
                    }
                    else
                    {
                        inputpage.Group2RadioButton[1].Checked = true;
                    }

                    inputpage.Group2TextBox[0].Text = DataRec.CashRatio.ToString("0.0");
                    // The second box holds the remainder of s_CashRate. Example: s_CashRate 100.0
                    // and CashRatio 70.0 give "70.0" and "30.0".
                    inputpage.Group2TextBox[1].Text = (s_CashRate - DataRec.CashRatio).ToString("0.0");
                }
                else
                {
                    radioButton2.Checked = true;
                    inputpage.EntryGroupBox[1].Visible = false;
                    inputpage.EntryGroupBox[2].Visible = true;

                    // Each of the three payment kinds is filled and enabled only when its flag
                    // equals 1; otherwise its check box and text boxes stay as CreateNewPage left
                    // them.
                    if (DataRec.PrePayments == 1)
                    {
                        inputpage.Group3CheckBox[0].Checked = true;
                        inputpage.Group3TextBox[0].Text = DataRec.PrePaymentsDays.ToString("0");
                        inputpage.Group3TextBox[1].Text = DataRec.PrePaymentsPrice.ToString("#,0");

                        inputpage.Group3CheckBox[0].Enabled = true;
                        inputpage.Group3TextBox[0].Enabled = true;
                        inputpage.Group3TextBox[1].Enabled = true;
                    }

                    if (DataRec.PartialPayment == 1)
                    {
                        inputpage.Group3CheckBox[1].Checked = true;
                        inputpage.Group3TextBox[2].Text = DataRec.PartialPaymentMounth.ToString("0");
                        inputpage.Group3TextBox[3].Text = DataRec.PartialPaymentDay1.ToString("0");
                        inputpage.Group3TextBox[4].Text = DataRec.PartialPaymentDay2.ToString("0");
                        inputpage.Group3TextBox[5].Text = DataRec.PartialPaymentPrice.ToString("#,0");

                        inputpage.Group3CheckBox[1].Enabled = true;
                        inputpage.Group3TextBox[2].Enabled = true;
                        inputpage.Group3TextBox[3].Enabled = true;
                        inputpage.Group3TextBox[4].Enabled = true;
                        inputpage.Group3TextBox[5].Enabled = true;
                    }

                    if (DataRec.CompletionPayment == 1)
                    {
                        inputpage.Group3CheckBox[2].Checked = true;
                        inputpage.Group3TextBox[6].Text = DataRec.CompletionPaymentDays.ToString("0");
                        inputpage.Group3TextBox[7].Text = DataRec.CompletionPaymentPrice.ToString("#,0");

                        inputpage.Group3CheckBox[2].Enabled = true;
                        inputpage.Group3TextBox[6].Enabled = true;
                        inputpage.Group3TextBox[7].Enabled = true;
                    }

                    // Group 3 has its own pair of ratio boxes, filled the same way as in group 2.
                    inputpage.Group3TextBox[8].Text = DataRec.CashRatio.ToString("0.0");
                    inputpage.Group3TextBox[9].Text = (s_CashRate - DataRec.CashRatio).ToString("0.0");
                    inputpage.Group3TextBox[10].Text = DataRec.BillPeriod.ToString();

                    //担当者
                    inputpage.Group5ComboBox[0].SelectedValue = DataRec.LeadEngineerCode.ToString();
                    // Text is assigned after SelectedValue, so the stored name is the last value
                    // written to the box.
                    inputpage.Group5ComboBox[0].Text = DataRec.LeadEngineerName;

                    //安全衛生責任者
                    inputpage.Group5ComboBox[1].SelectedValue = DataRec.SafetyOfficerCode.ToString();
                    inputpage.Group5ComboBox[1].Text = DataRec.SafetyOfficerName;

                    //当該工事従事者数
                    inputpage.Group5TextBox.Text = DataRec.WorkersCount.ToString();
                }
            }
            catch (Exception e)
            {
                // Errors are only logged, so the page can be left partly filled.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
            finally
            {
                IOSubContractor.close();
                IOSubContractor = null;
            }
        }

        /// <summary>
        ///     注文書明細データを画面に設定する
        /// </summary>
        private void SetPurchaseOrderDetail(ref PurchaseOrderInputPage inputpage,
            ArrayList DetailList, int PageCount, IOPurchaseOrderDetail DetailDB)
        {
            try
            {
                // The column count of purchaseorderdetail is also the index of the ExecutionAmount
                // column that the detail query appends.
                int length1 = Enum.GetNames(typeof(IOPurchaseOrderDetail.TableColumn)).Length;

                int rowCount = 0;
                double CurValue = 0.0;
                // One record is reused; Reader2Struct overwrites it for each row.
                PurchaseOrderDetail MeisaiRec = new PurchaseOrderDetail();
                foreach (object[] ans in DetailList)
                {
                    DetailDB.Reader2Struct(ans, ref MeisaiRec);

                    // Rows with GroupCount 0 or 9 go, in query order, into consecutive rows of
                    // Group1DataGridView. All other rows are written by the second pass into
                    // Group4DataGridView. The grid must already hold enough rows for rowCount; a
                    // missing row throws, and the catch below logs it.
                    if (MeisaiRec.GroupCount == 0 || MeisaiRec.GroupCount == 9)
                    {
                        DataGridViewRow OrderGridRows = inputpage.Group1DataGridView.Rows[rowCount];
                        OrderGridRows.Cells[1].Value = MeisaiRec.GroupCount;
                        OrderGridRows.Cells[2].Value = MeisaiRec.ComponentCode;
                        OrderGridRows.Cells[3].Value = MeisaiRec.ItemCode;
                        OrderGridRows.Cells[4].Value = MeisaiRec.FirstString;
                        OrderGridRows.Cells[5].Value = MeisaiRec.SecondString;
                        OrderGridRows.Cells[6].Value = MeisaiRec.UnitCount.ToString("#,0");
                        OrderGridRows.Cells[7].Value = MeisaiRec.UnitName;
                        // Unit price uses "#,#", so zero shows as empty text, while the other
                        // amounts use "#,0" and show "0".
                        OrderGridRows.Cells[8].Value = MeisaiRec.UnitPrice.ToString("#,#");
                        OrderGridRows.Cells[9].Value = MeisaiRec.OrdersLinePrice.ToString("#,0");
                        OrderGridRows.Cells[10].Value = MeisaiRec.SourceCode;
                        OrderGridRows.Cells[11].Value = MeisaiRec.SourceDetailCnt;
                        OrderGridRows.Cells[14].Value = MeisaiRec.DataTypeFlag;
                        OrderGridRows.Cells[15].Value = MeisaiRec.StatutoryWelfareRate.ToString("0.0");

                        // 台帳明細の実行予算額
                        OrderGridRows.Cells[12].Value = CommonMotions.cnvInt(ans[length1]);
                        OrderGridRows.Cells[13].Value = CommonMotions.cnvDouble(ans[length1])*(1.0 - m_dRate);

                        // Only group 0 and 9 line prices are added to the total shown in
                        // Group1Label.
                        CurValue += MeisaiRec.OrdersLinePrice;

                        // Rows with DataTypeFlag 1 cannot be edited in the grid.
                        if (MeisaiRec.DataTypeFlag == 1)
                        {
                            OrderGridRows.ReadOnly = true;
                        }

                        rowCount++;
                    }
                } //foreach (object[] ans in DetailList)

                inputpage.Group1Label.Text = CurValue.ToString("#,0");

                // The second pass starts just after the fixed rows whose count is
                // Group4GridStaticString.Length.
                rowCount = Group4GridStaticString.Length;

                foreach (object[] ans in DetailList)
                {
                    DetailDB.Reader2Struct(ans, ref MeisaiRec);
                    // The row is fetched before the group test, so every record, even a group 0 or
                    // 9 one, needs row rowCount to exist in Group4DataGridView.
                    DataGridViewRow OrderGridRows = inputpage.Group4DataGridView.Rows[rowCount];

                    if (MeisaiRec.GroupCount != 0 && MeisaiRec.GroupCount != 9)
                    {
                        OrderGridRows.Cells[1].Value = MeisaiRec.FirstString;
                        rowCount++;
                    }
                } //foreach (object[] ans in DetailList)
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        ///     下請け別の注文累計額を取得する
        /// </summary>
        private void ReadLedgerOrder()
        {
            // The query sums EXECUTIONAMOUNT per COMPANYCODE over ledger details whose SOURCECODE
            // is m_ConstructionCode, with GROUPCOUNT 2 and PURCHASEORDERFLG 1.
            IOConstructionLedgerDetail LedgerIO = new IOConstructionLedgerDetail();

            try
            {
                // The list is cleared first, so each call replaces the totals instead of adding to
                // them.
                m_LedgerOrderPrice.Clear();

                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT");
                sb.Append(" COMPANYCODE");
                sb.Append(", SUM(EXECUTIONAMOUNT)");
                sb.Append(" FROM CONSTRUCTIONLEDGERDETAIL");
                sb.AppendFormat(" WHERE SOURCECODE = {0}", m_ConstructionCode);
                sb.AppendFormat(" AND GROUPCOUNT = {0}", 2);
                sb.AppendFormat(" AND PURCHASEORDERFLG = {0}", 1);
                sb.Append(" GROUP BY COMPANYCODE ORDER BY COMPANYCODE");

                ArrayList al1 = new ArrayList();
                // The return value of ExecuteReader is not checked; the list is built from
                // whatever rows al1 holds afterwards.
                LedgerIO.ExecuteReader(sb.ToString(), ref al1, true);

                foreach (object[] Record in al1)
                {
                    // Each pair is company code to summed amount, both converted with cnvInt;
                    // GROUP BY makes each company code appear once.
                    m_LedgerOrderPrice.Add(new KeyValuePair<int, int>(CommonMotions.cnvInt(Record[0]),
                        CommonMotions.cnvInt(Record[1])));
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
            finally
            {
                LedgerIO.close();
                LedgerIO = null;
            }
        }

        /// <summary>
        ///     注文累計額を取得する
        /// </summary>
        /// <returns></returns>
        private int GetLedgerOrderValue(int CompanyCode)
        {
            // Linear search over m_LedgerOrderPrice for the first matching company; a company not
            // in the list gives 0.
            try
            {
                int Value = 0;
                foreach (KeyValuePair<int, int> pair in m_LedgerOrderPrice)
                {
                    if (CompanyCode == pair.Key)
                    {
                        Value = pair.Value;
                        break;
                    }
                }

                return Value;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return 0;
            }
        }


        /// <summary>
        ///     グリッドの入出力ロックしているCELLの内容を削除
        /// </summary>
        /// <param name="dgv"></param>
        private void GridLockCellDelete(DataGridViewEX dgv)
        {
            try
            {
                // Only cells in columns 4 and 5 can trigger clearing, and each checks its partner
                // column in the same row. A column-4 cell clears when column 5 is empty or also
                // selected, and a column-5 cell clears when column 4 is empty or also selected.
                // Example: selecting only column 4 of a row whose column 5 has text leaves its
                // codes in place.
                foreach (DataGridViewCell cell in dgv.SelectedCells)
                {
                    DataGridViewRow dr = dgv.Rows[cell.RowIndex];
                    bool DelFlag = false;
                    switch (cell.ColumnIndex)
                    {
                        case 4:
                            if (CommonMotions.cnvString(dr.Cells[5].Value).Length < 1 || // 品目、工種コードが入力されていないか
                                dr.Cells[5].Selected) // 同一行の同じセルが選択されているか
                            {
                                DelFlag = true;
                            }
                            break;

                        case 5:
                            if (CommonMotions.cnvString(dr.Cells[4].Value).Length < 1 || // 品名、細別内訳が入力されていないか
                                dr.Cells[4].Selected) // 同一行の同じセルが選択されているか
                            {
                                DelFlag = true;
                            }
                            break;
                    }
                    if (DelFlag) // 同じ行の同じセルが選択された場合はコードを削除して重複キーを参照しないようにする
                    {
                        // Cells 1 to 3 hold the group count, component code and item code that
                        // SetPurchaseOrderDetail writes.
                        dr.Cells[1].Value = string.Empty;
                        dr.Cells[2].Value = string.Empty;
                        dr.Cells[3].Value = string.Empty;
                    }
                }
                // The change flag is set after the loop whenever no exception occurs, even if no
                // row was cleared.
                m_bChengeAns = true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        ///     元請け支払条件ー現金、手形の初期設定
        /// </summary>
        private void InitGroupBox2(PurchaseOrderInputPage inputpage)
        {
            try
            {
                // The defaults are the literals 100.0 and 0.0, not s_CashRate, and both the group
                // 2 and group 3 ratio boxes are set.
                inputpage.Group2RadioButton[0].Checked = true;
                inputpage.Group2TextBox[0].Text = "100.0";
                inputpage.Group2TextBox[1].Text = "0.0";

                inputpage.Group3TextBox[8].Text = "100.0";
                inputpage.Group3TextBox[9].Text = "0.0";
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        ///     下請け支払条件の初期設定
        /// </summary>
        private void InitGroupBox3(PurchaseOrderInputPage inputpage)
        {
            try
            {
                // The base amount is parsed back from the formatted text of value item 0, which
                // SetPurchaseOrderPage fills with the company's cumulative order total.
                double dbTotalPrice = CommonMotions.cnvDouble(inputpage.PageValueItem[0].Text);
                inputpage.Group3CheckBox[0].Checked = true;

                inputpage.Group3TextBox[0].Text = "30";
                // The prepayment default is the total times s_PreviousRatio; for example, a total
                // of 1,000,000 with a ratio of 0.3 gives "300,000".
                inputpage.Group3TextBox[1].Text = (dbTotalPrice*s_PreviousRatio).ToString("#,0");

                inputpage.Group3CheckBox[0].Enabled = true;
                inputpage.Group3TextBox[0].Enabled = true;
                inputpage.Group3TextBox[1].Enabled = true;

                // Completion payment gets the same defaults through s_CompleteRatio. The partial
                // payment controls (check box 1, text boxes 2 to 5) are neither set nor enabled
                // here.
                inputpage.Group3CheckBox[2].Checked = true;
                inputpage.Group3TextBox[6].Text = "30";
                inputpage.Group3TextBox[7].Text = (dbTotalPrice*s_CompleteRatio).ToString("#,0");

                inputpage.Group3CheckBox[2].Enabled = true;
                inputpage.Group3TextBox[6].Enabled = true;
                inputpage.Group3TextBox[7].Enabled = true;

                inputpage.Group3TextBox[8].Text = "100.0";
                inputpage.Group3TextBox[9].Text = "0.0";
                inputpage.Group3TextBox[10].Text = "0";
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        ///     施工体制区分毎で、注文書の枚数が決定する
        /// </summary>
        private bool GetConstructionTypeToExecNo()
        {
            IOMConstructionType ExecNoDB = new IOMConstructionType();

            try
            {
                StringBuilder strParam = new StringBuilder();
                // The key comes from m_ConstructionBaseInfo.ConstructionType, and the select is
                // further limited to PUBLICFLG = 1.
                strParam.Append(ExecNoDB.CreatePrimarykeyString(m_ConstructionBaseInfo.ConstructionType));
                strParam.AppendFormat(" AND PUBLICFLG = {0}", 1);
                ConstructionTypeMaster Rec = new ConstructionTypeMaster();

                // The record read into Rec is not passed out; callers learn only whether the
                // select succeeded.
                if (!ExecNoDB.SelectAction(strParam.ToString(), ref Rec, true))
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
            finally
            {
                ExecNoDB.close();
                ExecNoDB = null;
            }
        }

        /// <summary>
        /// Sets both cash-ratio boxes to s_CashRate and leaves their remainder boxes unchanged.
        /// </summary>
        private void SetSimpleStypeGroup2(ref PurchaseOrderInputPage inputpage)
        {
            inputpage.Group2TextBox[0].Text = s_CashRate.ToString("0.0");
            inputpage.Group3TextBox[8].Text = s_CashRate.ToString("0.0");
        }

        /// <summary>
        ///     注文書データ更新処理
        /// </summary>
        private bool DataEntryProcess()
        {
            IOPurchaseOrder PurchaseOrderIO = new IOPurchaseOrder();
            IOPurchaseOrderDetail PurchaseOrderDetailIO = new IOPurchaseOrderDetail();
            IOConstructionLedgerDetail IOLedgerDetail = new IOConstructionLedgerDetail();

            try
            {
                // 入力されたデータに過不足がないか
                if (!DispFeildCheck())
                {
                    return false;
                }

                // Confirmation comes after validation; answering No returns before any connection
                // is opened, though the finally block still closes all three accessors.
                if (MessageBox.Show("注文書データを更新します、よろしいでしょうか？", "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) !=
                    DialogResult.Yes)
                {
                    return false;
                }

                // データベースにデータ更新要求
                PurchaseOrderIO.connect();
                // Each accessor opens its own connection and transaction, and this method commits
                // or rolls back all three together.
                PurchaseOrderIO.beginTran();

                PurchaseOrderDetailIO.connect();
                PurchaseOrderDetailIO.beginTran();

                IOLedgerDetail.connect();
                IOLedgerDetail.beginTran();

                int SeqNo = 0;

                // 入力されたタブの数だけデータを取り込む
                for (int dbIndex = 0; dbIndex < m_TabPageList.Count; dbIndex++)
                {
                    // Each page is saved in this order: order header, then the ledger detail
                    // update, then the order detail rows.
                    PurchaseOrderInputPage InputPage = m_TabPageList[dbIndex];
                    // SeqNo comes from the page, where SetPurchaseOrderPage stored the value read
                    // from the database.
                    SeqNo = InputPage.SeqNo;

                    // 注文書データ更新
                    if (!EntryPurchaseOrder(PurchaseOrderIO, InputPage, SeqNo))
                    {
                        // The first failing page rolls back all three transactions, which also
                        // undoes the earlier pages' writes, and stops the loop.
                        PurchaseOrderIO.rollback();
                        PurchaseOrderDetailIO.rollback();
                        IOLedgerDetail.rollback();
                        return false;
                    }

                    // 工事台帳明細の注文済み数量と注文済み金額を更新
                    if (!UpdateLedgerDetail(IOLedgerDetail, InputPage))
                    {
                        PurchaseOrderIO.rollback();
                        PurchaseOrderDetailIO.rollback();
                        IOLedgerDetail.rollback();
                        return false;
                    }

                    // 明細データ更新
                    if (!EntryPurchaseOrderDetail(PurchaseOrderDetailIO, IOLedgerDetail, InputPage, SeqNo))
                    {
                        PurchaseOrderIO.rollback();
                        PurchaseOrderDetailIO.rollback();
                        IOLedgerDetail.rollback();
                        return false;
                    }
                }

                // All three commits run only after every page has been written.
                PurchaseOrderIO.commit();
                PurchaseOrderDetailIO.commit();
                IOLedgerDetail.commit();

                // The change flag is cleared only after a successful commit.
                m_bChengeAns = false;

                return true;
            }
            catch (Exception e)
            {
                // Exceptions are logged and reported as false.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                // Runs on every path, so all three accessors are closed.
                PurchaseOrderIO.close();
                PurchaseOrderIO = null;
                PurchaseOrderDetailIO.close();
                PurchaseOrderDetailIO = null;
                IOLedgerDetail.close();
                IOLedgerDetail = null;
            }
        }

    }
}
