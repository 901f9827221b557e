/*
 * Loads one construction's ledger detail rows from the database and fills the ledger grid, one
 * screen row per detail line. Each detail's payment amounts are spread into year-month columns,
 * with its paid total and remaining amount beside them. InitDispData drives the load, calling the
 * expense and salary row builders for some group codes. The shared array m_CostsRowCount holds the
 * first grid row of each group. It is filled during the load and rebuilt by SetCostsRowCount after
 * AddLineData inserts a row. DispControlLineButton and CheckNewMakeRow read grid cells 2, 4, 16
 * and 18 to decide which line-editing actions the current row allows.
 */
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmConstructionLedger : Form
    {
        /// <summary>
        /// 工事台帳明細のデータ取得（リスト作成）
        /// </summary>
        /// <returns>処理成否</returns>
        private bool InitDispData()
        {
            // These three IO objects are closed and released in the finally block, so every exit
            // path releases them, including the early returns.
            IOConstructionLedger Ledger = new IOConstructionLedger();
            IOConstructionLedgerDetail IOLedgerDetail = new IOConstructionLedgerDetail();
            IOProcessApproval IOApproval = new IOProcessApproval();
            DataGridViewEX CtrlDispGrid = this.dgvAllDisplay;

            try
            {
                // The scroll position is saved before Rows.Clear empties the grid, and it is
                // restored after the rebuild. A value below zero, meaning no row was displayed, is
                // restored as row 0.
                m_BeforeDispRowIndex = CtrlDispGrid.FirstDisplayedScrollingRowIndex;
                StringBuilder sbWhere = new StringBuilder();
                sbWhere.Append(Ledger.CreatePrimarykeyString(m_ConstructionCode));
                ConstructionLedger Rec = new ConstructionLedger();
                // The ledger header must be found before anything else happens, or the method
                // returns false with the grid untouched. Rec.ComplateFlg from this record later
                // decides whether expenses are calculated automatically and whether the completed
                // button style is applied.
                if (!Ledger.SelectAction(sbWhere.ToString(), ref Rec, true))
                {
                    return false;
                }

                sbWhere.Clear();
                // The same builder is cleared and then filled by CreateGetDataSQL with the detail
                // query. The primary key text above is used only for the header lookup.
                CreateGetDataSQL(ref sbWhere);

                ArrayList alLoadData = new ArrayList();
                // Each element is an object[] row. Positions up to nDspColumnCount map onto the
                // detail structure, and the positions after it carry the payment-month extras read
                // in the inner loop.
                if (!IOLedgerDetail.ExecuteReader(sbWhere.ToString(), ref alLoadData, true))
                {
                    return false;
                }

                // No detail rows means failure. The grid is not cleared, but the finally block
                // still runs SetBlankRow and resets the current cell.
                if (alLoadData.Count == 0)
                {
                    //DB取得対象外
                    return false;
                }
                else //DBから取得したデータをGridに設定
                {
                    if (this.Visible)
                    {
                        DataProgressBar.Value = 0;
                        // The maximum is the row count plus 10. The bar advances once per outer
                        // loop pass, which is at most Count, plus four fixed steps, so Value never
                        // exceeds Maximum.
                        DataProgressBar.Maximum = alLoadData.Count + 10;
                    }

                    //見積No.リスト作成
                    m_SourceCodeList.Clear();
                    // Builds a sorted, duplicate-free list of the values at position 20 that are 1
                    // or more. For example, values 5, 3, 5 and 0 give [3, 5]. A row whose
                    // SourceCode is 5 later gets colour index 1 from DefineColorList.
                    foreach (object[] work in alLoadData)
                    {
                        int nWork = CommonMotions.cnvInt(work[20]);
                        if (nWork >= 1 && m_SourceCodeList.IndexOf(nWork) < 0)
                        {
                            m_SourceCodeList.Add(nWork);
                        }
                    }
                    m_SourceCodeList.Sort();

                    if (this.Visible)
                    {
                        DataProgressBar.Value++;
                    }

                    //科目管理の完了チェックを行う
                    string strWhere = IOApproval.CreatePrimarykeyString(m_ConstructionCode, 3, CommonDefine.s_Default_OrderNo, 1, "");
                    ProcessApproval Approve = new ProcessApproval();
                    bool bComplate = false;
                    if (!IOApproval.SelectAction(strWhere.ToString(), ref Approve, true))
                    {
                        bComplate = true;
                    }

                    if (Approve.ApprovalStatus != 2)
                    {
                        bComplate = true;
                    }

                    // Runs before any grid row is built. The month lookup below matches grid
                    // columns from index 30 onward by their header text.
                    CreatePaymentColumns(alLoadData);

                    if (this.Visible)
                    {
                        DataProgressBar.Value++;
                    }

                    CtrlDispGrid.Rows.Clear();
                    int nAllGridColumns = CtrlDispGrid.ColumnCount;
                    int nBefGroupCount = 0;
                    int nDispNo = 1;
                    string strBefJoinTitle = string.Empty;
                    int nAllowJoinTitleCnt = 0;
                    // nDspColumnCount is the number of TableColumn names. Raw positions at and
                    // after it hold the payment date (+0), the payment amount (+1), the values at
                    // +2 and +3 used for column 15, and the de-duplication key at +13.
                    int nDspColumnCount
                        = Enum.GetNames(typeof(IOConstructionLedgerDetail.TableColumn)).Length;

                    ConstructionLedgerDetail FirstStringTotalRec = new ConstructionLedgerDetail();
                    ConstructionLedgerDetail DetailLocalRec = new ConstructionLedgerDetail();
                    int nBefCompanyCode = 0;
                    int nMEAIdataCount = 0;

                    // The inner loop moves ii forward past all raw rows of the same detail line.
                    // One pass of this loop therefore builds one grid row, even when the query
                    // returned several rows for that line.
                    for (int ii = 0; ii < alLoadData.Count; ii++)
                    {
                        //工事台帳明細データを構造体に変換
                        object[] work = (object[])alLoadData[ii];
                        // DetailLocalRec is reused for every row, so every field it holds is
                        // overwritten by Reader2Struct before it is read.
                        IOLedgerDetail.Reader2Struct(work, ref DetailLocalRec);

                        if (this.Visible)
                        {
                            DataProgressBar.Value++;
                        }

                        //ここでは表示しない請負区分
                        if (DetailLocalRec.GroupCount == 12 ||
                            DetailLocalRec.GroupCount == 13 ||
                            DetailLocalRec.GroupCount == 15 ||
                            DetailLocalRec.GroupCount == 14 ||
                            DetailLocalRec.GroupCount == 16)
                        {
                            // Rows with these group codes are skipped before any title or data row
                            // is built. The progress bar has already been advanced for them.
                            continue;
                        }

                        // A group change adds that group's title row first. nBefGroupCount then
                        // holds the current group and is later tested by the remaining-amount
                        // rule.
                        if (nBefGroupCount != DetailLocalRec.GroupCount)
                        {
                            // When group 1 is followed directly by a group other than 2, the group
                            // 2 title is still inserted, and its row is recorded in
                            // m_CostsRowCount[1]. For example, groups 1 then 3 give title rows for
                            // 2 and then 3.
                            if (nBefGroupCount == 1
                                && DetailLocalRec.GroupCount != 2)
                            {
                                //次の区分が続かない場合でもタイトル行を追加する
                                SetFirstTitle(2, ref nBefCompanyCode, ref nDispNo);
                                SetGroupDataProperty(2);
                            }

                            SetFirstTitle(DetailLocalRec.GroupCount, ref nBefCompanyCode, ref nDispNo);
                            nBefGroupCount = DetailLocalRec.GroupCount;
                        }

                        // Before a joined title line, an empty spacer row is added unless the last
                        // grid row already has 1 in cell 16. This reads the last row, so it relies
                        // on rows already being present.
                        if (DetailLocalRec.JoinTitleFlg == 1
                             && CommonMotions.cnvInt(CtrlDispGrid.Rows[(CtrlDispGrid.RowCount - 1)].Cells[16].Value) == 0)
                        {
                            AddEmptyRow();
                        }

                        //データだけの行をセット
                        object[] Dsp = new object[nAllGridColumns];
                        // Column 1 is the invalid-line check value. Column 2 holds "*" for fixed
                        // data, and DispControlLineButton hides the delete button for rows marked
                        // this way.
                        Dsp[1] = false;
                        if (DetailLocalRec.InvalidLine == 1)
                        {
                            Dsp[1] = true;
                        }

                        if (DetailLocalRec.FixDataFlg == 1)
                        {
                            Dsp[2] = "*";
                        }

                        // Every loaded data row gets 1 in cell 19. SetDependentItemLineNo stops
                        // renumbering at the first row carrying this mark.
                        Dsp[19] = 1;

                        //no
                        SetDisplayNo(DetailLocalRec, nBefGroupCount, ref nBefCompanyCode, ref nDispNo, ref Dsp, ref strBefJoinTitle, ref nAllowJoinTitleCnt);

                        Dsp[3] = DetailLocalRec.LineCount;
                        Dsp[4] = DetailLocalRec.GroupCount;
                        Dsp[5] = DetailLocalRec.ComponentCode;
                        Dsp[7] = DetailLocalRec.FirstString;
                        Dsp[8] = DetailLocalRec.SecondString;
                        Dsp[9] = DetailLocalRec.CompanyType;
                        Dsp[10] = DetailLocalRec.CompanyCode;
                        Dsp[11] = DetailLocalRec.CompanyName;

                        // A line with no first text, second text or company name shows blank
                        // amounts instead of zeros.
                        if (DetailLocalRec.FirstString.Length == 0
                            && DetailLocalRec.SecondString.Length == 0
                            && DetailLocalRec.CompanyName.Length == 0)
                        {
                            Dsp[12] = string.Empty;
                            Dsp[13] = string.Empty;
                            Dsp[14] = string.Empty;
                        }
                        else
                        {
                            // The "#,#" format prints nothing for zero, while "#,0" prints "0". A
                            // zero estimate therefore shows as blank, but a zero execution amount
                            // shows as 0.
                            Dsp[12] = DetailLocalRec.EstimatePrice.ToString("#,#");
                            Dsp[13] = DetailLocalRec.ExecutionAmount.ToString("#,0");
                            Dsp[14] = DetailLocalRec.AmountConfigRate.ToString("0.00");

                            float nKikakuchiRate = CommonMotions.cnvFloat(work[nDspColumnCount + 3]);
                            int nRyoushuKikaku = CommonMotions.cnvInt(work[nDspColumnCount + 2]);
                            // For group 2 only, column 15 is the value at +2 grossed up by the
                            // rate at +3. For example, 900,000 with a rate of 10 gives 900000 / 90
                            // * 100 = 1,000,000.
                            if (DetailLocalRec.GroupCount == 2 && nRyoushuKikaku > 0)
                            {
                                float f = (100f - nKikakuchiRate);
                                Dsp[15]
                                     = CommonMotions.cnvRound(nRyoushuKikaku / f * 100f).ToString("#,#");
                            }
                        }

                        Dsp[21] = DetailLocalRec.FluctuationFlg;
                        Dsp[22] = DetailLocalRec.SalaryFlg;
                        Dsp[23] = DetailLocalRec.SalaryDays;
                        Dsp[24] = DetailLocalRec.OperatingFlg;
                        Dsp[25] = DetailLocalRec.SourceCode;
                        Dsp[26] = DetailLocalRec.JoinTitleFlg;

                        //タイトルの金額は表示しない
                        if (DetailLocalRec.JoinTitleFlg == 1)
                        {
                            Dsp[12] = string.Empty;
                            Dsp[13] = string.Empty;
                            Dsp[14] = string.Empty;
                        }

                        Dsp[28] = DetailLocalRec.PurchaseOrderFlg;
                        Dsp[29] = DetailLocalRec.DetailCount;

                        // Despite their names, the two index variables point at raw positions 1
                        // and 2. These are compared with the line's GroupCount and LineCount to
                        // decide which raw rows belong to this detail.
                        double dTotalAmount = 0; //月度ごとの金額計
                        int nTotalAmountColmun = 1;
                        int nMonthYYMMColumn = 2;

                        //支払月度の金額をその月度の列に表示
                        for (int jj = ii; jj < alLoadData.Count; jj++)
                        {
                            object[] work1 = (object[])alLoadData[jj];
                            if (DetailLocalRec.GroupCount != CommonMotions.cnvInt(work1[nTotalAmountColmun])
                                || DetailLocalRec.LineCount != CommonMotions.cnvInt(work1[nMonthYYMMColumn]))
                            {
                                //メインが変わったら抜ける
                                ii = jj - 1;
                                // The de-duplication key is reset only when the scan reaches
                                // another detail line. It carries over when the scan ends at the
                                // last row or at a row with no payment month.
                                nMEAIdataCount = 0;
                                break;
                            }

                            ii = jj;
                            DateTime tmpDt = CommonMotions.cnvDate(work1[nDspColumnCount]);
                            double dtmpVal = CommonMotions.cnvDouble(work1[nDspColumnCount + 1]);

                            // A raw row without a payment date ends the scan for this line. That
                            // row counts as consumed, because ii was already set to it.
                            if (tmpDt == DateTime.MinValue)
                            {
                                //支払月度がなければ抜ける
                                break;
                            }

                            // The payment date becomes a year-month header text, and the first
                            // month column from index 30 with an equal header receives the amount.
                            // A month with no matching column is neither displayed nor summed.
                            string A = YearMonthFormat(tmpDt.Year, tmpDt.Month);
                            for (int kk = 30; kk < CtrlDispGrid.ColumnCount; kk++)
                            {
                                string columHead = CtrlDispGrid.Columns[kk].HeaderText;
                                if (A.Equals(columHead))
                                {
                                    Dsp[kk] = dtmpVal.ToString("#,0");
                                    int nCount = CommonMotions.cnvInt(work1[nDspColumnCount + 13]);
                                    // A row whose key at +13 equals the previous row's key is
                                    // still shown in its month column but is not added to the paid
                                    // total. Because the key starts at 0, a first month whose key
                                    // is 0 is also left out of the sum.
                                    if (nMEAIdataCount == nCount)
                                    {
                                        break;
                                    }

                                    dTotalAmount += dtmpVal;
                                    nMEAIdataCount = nCount;
                                    break;
                                }
                            }
                        }

                        //支払済額
                        Dsp[nAllGridColumns - 4] = dTotalAmount.ToString("#,0");

                        //支払残額
                        int nRemainAmount = 0;
                        // The paid total goes in the fourth column from the end. The remaining
                        // amount is the ledger amount minus the paid total, and it stays 0 when
                        // the current group is 1. For example, 1,000,000 less 400,000 paid leaves
                        // 600,000.
                        if (nBefGroupCount != 1)
                        {
                            // The ledger amount is column 15 when it converts to a non-zero
                            // number, otherwise the execution amount. An invalid line counts as 0,
                            // so its remainder is the negative of what was paid.
                            int nLedgerAmount = CommonMotions.cnvInt(Dsp[15]);
                            if (nLedgerAmount == 0)
                            {
                                nLedgerAmount = (int)DetailLocalRec.ExecutionAmount;
                            }

                            if (DetailLocalRec.InvalidLine == 1)
                            {
                                nLedgerAmount = 0;
                            }

                            nRemainAmount = nLedgerAmount - (int)dTotalAmount;
                        }
                        Dsp[nAllGridColumns - 3] = nRemainAmount.ToString("#,0");

                        // The last column holds the payment burden. For groups 3 to 8 under
                        // product type 0, this is the only cell left editable.
                        Dsp[nAllGridColumns - 1] = DetailLocalRec.PaymentBurden.ToString("#,0");

                        // Expenses are filled in automatically only for group 1 lines, only while
                        // the ledger header is not complete and bComplate is true.
                        if (Rec.ComplateFlg != 1)
                        {
                            if (bComplate && DetailLocalRec.GroupCount == 1)
                            {
                                //経費を自動計算
                                CalculateExpenss(DetailLocalRec, ref Dsp);
                            }
                        }

                        //給与行の作成
                        switch (DetailLocalRec.GroupCount)
                        {
                            // Groups 9, 10 and 11 are salary lines. Their text, amount and salary
                            // columns are rewritten from the person master before the row is
                            // added.
                            case 9:
                            case 10:
                            case 11:
                                MakeConstrSalaryRow(DetailLocalRec, ref Dsp);
                                break;
                        }

                        //表示メイン行作成
                        CreateDataRow(Dsp);

                        // CreateDataRow appends at the end of the grid, so the last row is the one
                        // just built from Dsp.
                        DataGridViewRow NewRow = CtrlDispGrid.Rows[(CtrlDispGrid.RowCount - 1)];

                        //明細を編集させないようにする
                        for (int kk = 7; kk <= 11; kk++)
                        {
                            // Columns 7 to 11 are locked on every loaded row. AddLineData unlocks
                            // 7, 8 and 11 (and 13) only on rows the user inserts.
                            NewRow.Cells[kk].ReadOnly = true;
                        }

                        switch (DetailLocalRec.GroupCount)
                        {
                            case 10:
                            case 11:
                                // Under product type 0, salary rows are hidden when
                                // ConstructionPeriod is below 16 and read-only unless
                                // CheckLeaderOrUser passes. Under type 1 only group 10 is
                                // read-only, and types 2 and 3 change nothing.
                                switch (ProductDefine.ProductType)
                                {
                                    case 0:
                                        if (m_ConstructionBaseInfo.ConstructionPeriod < 16)
                                        {
                                            NewRow.Visible = false;
                                        }
                                        if (!CheckLeaderOrUser())
                                        {
                                            NewRow.ReadOnly = true;
                                        }
                                        break;
                                    case 1:
                                        if (DetailLocalRec.GroupCount == 10)
                                        {
                                            NewRow.ReadOnly = true;
                                        }

                                        break;
                                    case 2:
                                    case 3:
                                        break;
                                }

                                SalaryRadioButtonCheck(DetailLocalRec);
                                break;
                            case 9:
                            case 12:
                                switch (ProductDefine.ProductType)
                                {
                                    case 0:
                                        if (m_ConstructionBaseInfo.ConstructionPeriod < 16)
                                        {
                                            NewRow.Visible = false;
                                        }
                                        if (!CheckLeaderOrUser())
                                        {
                                            NewRow.ReadOnly = true;
                                        }
                                        break;
                                    case 1:
                                    case 2:
                                    case 3:
                                        NewRow.ReadOnly = true;
                                        break;
                                }
                                break;
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                                switch (ProductDefine.ProductType)
                                {
                                    case 0:
                                        // The whole row is locked first and then its last cell is
                                        // reopened, leaving the payment burden as the only input
                                        // on these groups.
                                        NewRow.ReadOnly = true;          //手入力禁止
                                        NewRow.Cells[CtrlDispGrid.ColumnCount - 1].ReadOnly = false;
                                        break;
                                }
                                break;
                        }

                        // These run once the row is in the grid. SetGroupDataProperty records the
                        // group's first row index using RowCount, so it must follow CreateDataRow.
                        SetOverPayment(CtrlDispGrid.RowCount - 1);
                        SetGroupDataProperty(DetailLocalRec, ref FirstStringTotalRec);

                        if (DetailLocalRec.FluctuationFlg != 0)
                        {
                            switch (DetailLocalRec.GroupCount)
                            {
                                case 9:
                                case 10:
                                case 11:
                                    break;
                                default:
                                    DataGridViewRow Row = CtrlDispGrid.Rows[(CtrlDispGrid.RowCount - 1)];
                                    // Rows with a fluctuation flag, except salary groups, get a
                                    // first-cell colour chosen by the position of their SourceCode
                                    // in the sorted list. A code missing from the list leaves the
                                    // colour unchanged.
                                    int nColorIndex = m_SourceCodeList.IndexOf(DetailLocalRec.SourceCode);
                                    if (nColorIndex >= 0)
                                    {
                                        Row.Cells[0].Style.BackColor = CommonDefine.DefineColorList[nColorIndex];
                                    }
                                    break;
                            }
                        }
                    }

                    // A trailing empty row is added after the last data row.
                    AddEmptyRow();

                    if (this.Visible)
                    {
                        DataProgressBar.Value++;
                    }

                    // 結合工事は自らの予算を持たないので、受注金額から積み上げた行を引く
                    if (m_ConstructionBaseInfo.JoinFlg == (int)ConstructionBaseInfo.JoinFlgDef.JoinParent) CreateNetIncome(true);
                    else CreateNetIncome2(alLoadData);

                    //合計行の再計算
                    CreateAllTotal(true);

                    // Net income, the all-totals recalculation and then billing, profit and
                    // deposit amounts are built in this order, after every data row exists.
                    CreateBillingAmount();

                    CreateCurrentProfit();

                    CreateDepositAmount();

                    //科目別完了の処理
                    if (Rec.ComplateFlg == 1)
                    {
                        SetComplateButtonStyle();
                    }

                    GetEstimateNormalManege();

                    GetEstimateFieldManage();

                    if (this.Visible)
                    {
                        DataProgressBar.Value++;
                    }

                    // Restores the scroll position saved at entry; a saved value below zero
                    // scrolls to the top.
                    if (m_BeforeDispRowIndex < 0)
                    {
                        CtrlDispGrid.FirstDisplayedScrollingRowIndex = 0;
                    }
                    else
                    {
                        CtrlDispGrid.FirstDisplayedScrollingRowIndex = m_BeforeDispRowIndex;
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged with the calling method's name and turns into false.
                // Rows added before the failure stay in the grid.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // Runs on every exit, including the early returns and exceptions: a blank row is
                // set and the current cell is cleared after the IO objects are closed.
                SetBlankRow(this.dgvAllDisplay);

                Ledger.close();
                Ledger = null;
                IOLedgerDetail.close();
                IOLedgerDetail = null;
                IOApproval.close();
                IOApproval = null;
                CtrlDispGrid.CurrentCell = null;
            }
        }

        /// <summary>
        /// 経費の金額を構成比から自動計算して表示行に設定
        /// </summary>
        /// <param name="DetailRec">工事台帳明細</param>
        /// <param name="RowData">表示行</param>
        /// <returns>処理成否</returns>
        private bool CalculateExpenss(ConstructionLedgerDetail DetailRec, ref object[] RowData)
        {
            try
            {
                // Nothing is written when the completion label already shows the completed text;
                // this still counts as success.
                if (lblComplate.Text.Equals(s_ComplateString[1]))
                {
                    //すでに完了の場合、何も処理を行わない
                    return true;
                }

                // A zero composition rate returns false and leaves the row exactly as InitDispData
                // built it.
                if (DetailRec.AmountConfigRate == 0)
                {
                    return false;
                }

                double dCostTotalAmount = CommonMotions.cnvDouble(m_DspLabelCtrl[7].Text);
                double dRate = DetailRec.AmountConfigRate / 100d;
                // The expense is the rate percentage of the cost total shown in label 7, rounded.
                // For example, a total of 2,000,000 at 3.5 gives 2,000,000 * 0.035 = 70,000.
                int nSetValue = CommonMotions.cnvRound((dCostTotalAmount * dRate));

                int nCol = this.dgvAllDisplay.ColumnCount;
                RowData[13] = nSetValue.ToString("#,0");
                int nMonthCol = 30;

                //工事台帳の支払月をセットする
                var GridObject = this.dgvAllDisplay;
                // The month column is the one whose header matches the year-month of the date in
                // label 8. When no header matches, nMonthCol stays 30 and the amount goes into the
                // first month column.
                DateTime dtWork = CommonMotions.cnvDate(m_DspLabelCtrl[8].Text);
                string strData = YearMonthFormat(dtWork.Year, dtWork.Month);
                for (int ii = 30; ii < GridObject.ColumnCount; ii++)
                {
                    string strHeader = GridObject.Columns[ii].HeaderText;
                    if (strData.Equals(strHeader))
                    {
                        nMonthCol = ii;
                        break;
                    }
                }

                RowData[nMonthCol] = nSetValue.ToString("#,0");

                //支払済額
                int nCol1 = nCol - 4;
                // The same amount is written to execution amount, the month column and the
                // paid-total column, so this line appears fully paid.
                RowData[nCol1] = nSetValue.ToString("#,0");

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 給与行の表示データを作成
        /// </summary>
        /// <param name="DetailRec">工事台帳明細</param>
        /// <param name="RowData">表示行</param>
        /// <returns>処理成否</returns>
        private bool MakeConstrSalaryRow(ConstructionLedgerDetail DetailRec, ref object[] RowData)
        {
            IOMPersonInCharge IOPerson = new IOMPersonInCharge();

            try
            {
                // The row is left as built unless OperatingFlg is 1, the ledger is not shown as
                // completed, and a person code is set; each of these early exits counts as
                // success.
                if (DetailRec.OperatingFlg != 1)
                {
                    return true;
                }
                if (lblComplate.Text.Equals(s_ComplateString[1]))
                {
                    return true;
                }
                if (DetailRec.CompanyCode == 0)
                {
                    return true;
                }

                PersonInChargeMaster Rec = new PersonInChargeMaster();
                string strWhere = IOPerson.CreatePrimarykeyString(DetailRec.CompanyCode);
                IOPerson.SelectAction(strWhere, ref Rec, true);

                double dPersonAmount = 0;
                // Groups 9 and 10 use fixed monthly costs, while group 11 uses the salary stored
                // at registration or, if that is 0, the master's monthly salary, both times the
                // correction factor.
                switch (DetailRec.GroupCount)
                {
                    case 9:
                        dPersonAmount = CommonDefine.InstructorMonthryCost;
                        break;
                    case 10:
                        dPersonAmount = CommonDefine.AssistantMonthryCost;
                        break;
                    case 11:
                        if (DetailRec.SalaryOnRegist != 0)
                        {
                            //登録時点の給与額
                            dPersonAmount = DetailRec.SalaryOnRegist * CommonDefine.s_SalaryCorrection;
                        }
                        else
                        {
                            dPersonAmount = Rec.MonthlySalary * CommonDefine.s_SalaryCorrection;
                        }

                        break;
                }

                string strData = s_GroupTitle[DetailRec.GroupCount];
                string strData2 = string.Empty;

                // The title is the group title plus the person's print name inside 【…氏】;
                // GridRowClear later cuts the text back at 【 to restore the plain title.
                strData += string.Format("【{0}氏】", Rec.SealPrintName);

                // SalaryFlg 0 formats the rate from label 10, 2 converts SalaryDays into months;
                // any other value leaves the detail text empty.
                switch (DetailRec.SalaryFlg)
                {
                    case 0:   //月額
                        double dStandardRate = CommonMotions.cnvDouble(m_DspLabelCtrl[10].Text);
                        DateTime dt1 = CommonMotions.cnvDate(m_DspLabelCtrl[8].Text);
                        DateTime dt2 = CommonMotions.cnvDate(m_DspLabelCtrl[9].Text);
                        ClsCalendar.CalcPassedDaysCount(dt1, dt2);
                        strData2 = string.Format(CommonDefine.s_SalaryCostMonthlyFormat, dStandardRate.ToString("0.00"), dPersonAmount.ToString("#,0"));
                        break;
                    case 2:      //日数
                        strData2 = string.Format(CommonDefine.s_SalaryCostMonthlyFormat, ClsCalendar.cnvMonthFromDays(DetailRec.SalaryDays).ToString("0.00"), dPersonAmount.ToString("#,0"));
                        break;
                }

                RowData[7] = strData;
                // The cost detail in column 8 is written only for a leader or user; the finally
                // block also blanks it otherwise, even if an exception occurred first.
                if (CheckLeaderOrUser())
                {
                    RowData[8] = strData2;
                }

                RowData[12] = DetailRec.EstimatePrice.ToString("#,#");
                RowData[13] = DetailRec.ExecutionAmount.ToString("#,0");
                RowData[14] = DetailRec.AmountConfigRate.ToString("0.00");

                RowData[22] = DetailRec.SalaryFlg;
                RowData[23] = DetailRec.SalaryDays;
                RowData[24] = DetailRec.OperatingFlg;

                // Column 27 keeps the salary the amount was based on: the registered salary when
                // non-zero, else the master value.
                if (DetailRec.SalaryOnRegist != 0)
                {
                    RowData[27] = DetailRec.SalaryOnRegist;
                }
                else
                {
                    RowData[27] = Rec.MonthlySalary;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                IOPerson.close();
                IOPerson = null;

                if (!CheckLeaderOrUser())
                {
                    RowData[8] = string.Empty;
                }
            }
        }

        /// <summary>
        /// 科目の先頭行を保存
        /// </summary>
        /// <param name="GroupCount">請負区分</param>
        private void SetGroupDataProperty(int GroupCount)
        {
            try
            {
                DataGridViewEX GridObject = this.dgvAllDisplay;
                // Called right after the group 2 title row is added, so RowCount - 1 is that title
                // row; an already recorded index is kept.
                switch (GroupCount)
                {
                    case 2:
                        if (m_CostsRowCount[1] == 0)
                        {
                            m_CostsRowCount[1] = GridObject.RowCount - 1;
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 科目の先頭行を配列に保存
        /// </summary>
        /// <param name="DetailRec">工事台帳明細</param>
        /// <param name="SaveBillingData">保存する明細</param>
        private void SetGroupDataProperty(ConstructionLedgerDetail DetailRec, ref ConstructionLedgerDetail SaveBillingData)
        {
            try
            {
                DataGridViewEX GridObject = this.dgvAllDisplay;
                // Runs after each data row is appended, so RowCount - 1 is that row and RowCount -
                // 2 the one before it; groups 1, 2 and 4 record the earlier row, the rest the new
                // one, and only the first row of each group is kept. Group 3 maps to slot 4, 4 to
                // slot 2, 5 to slot 3.
                switch (DetailRec.GroupCount)
                {
                    case 1:
                        if (m_CostsRowCount[0] == 0)
                        {
                            m_CostsRowCount[0] = GridObject.RowCount - 2;
                        }

                        break;
                    case 2:
                        if (m_CostsRowCount[1] == 0)
                        {
                            m_CostsRowCount[1] = GridObject.RowCount - 2;
                        }

                        break;
                    case 4:
                        if (m_CostsRowCount[2] == 0)
                        {
                            m_CostsRowCount[2] = GridObject.RowCount - 2;
                        }

                        break;
                    case 5:
                        if (m_CostsRowCount[3] == 0)
                        {
                            m_CostsRowCount[3] = GridObject.RowCount - 1;
                        }

                        break;
                    case 3:
                        if (m_CostsRowCount[4] == 0)
                        {
                            m_CostsRowCount[4] = GridObject.RowCount - 1;
                        }

                        break;
                    case 6:
                        if (m_CostsRowCount[5] == 0)
                        {
                            m_CostsRowCount[5] = GridObject.RowCount - 1;
                        }

                        break;
                    case 7:
                        if (m_CostsRowCount[6] == 0)
                        {
                            m_CostsRowCount[6] = GridObject.RowCount - 1;
                        }

                        break;
                    case 8:
                        if (m_CostsRowCount[7] == 0)
                        {
                            m_CostsRowCount[7] = GridObject.RowCount - 1;
                        }

                        break;
                    case 9:
                        if (m_CostsRowCount[8] == 0)
                        {
                            m_CostsRowCount[8] = GridObject.RowCount - 1;
                        }

                        break;
                    case 10:
                        if (m_CostsRowCount[9] == 0)
                        {
                            m_CostsRowCount[9] = GridObject.RowCount - 1;
                        }

                        break;
                    case 11:
                        if (m_CostsRowCount[10] == 0)
                        {
                            m_CostsRowCount[10] = GridObject.RowCount - 1;
                        }

                        break;
                    case 12:
                        if (m_CostsRowCount[11] == 0)
                        {
                            m_CostsRowCount[11] = GridObject.RowCount - 1;
                        }

                        break;
                    case 13:
                        if (m_CostsRowCount[12] == 0)
                        {
                            m_CostsRowCount[12] = GridObject.RowCount - 1;
                        }

                        break;
                    // For this group the detail is copied into the caller's record instead of
                    // recording a row index.
                    case 14:
                        SaveBillingData = DetailRec;
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 行追加や、行削除ボタンを表示するかを切り替える
        /// </summary>
        private void DispControlLineButton()
        {
            try
            {
                // A read-only grid leaves the buttons as they are.
                if (dgvAllDisplay.ReadOnly)
                {
                    return;
                }

                DataGridViewEX GridObject = this.dgvAllDisplay;
                DataGridViewRow dgvRow = GridObject.CurrentRow;

                int nGroupCount = 0;

                // On a row with 1 in both cells 16 and 18 the group is taken from the row above;
                // if that row is not group 2, or there is no row above, the method returns with
                // the buttons unchanged.
                if (CommonMotions.cnvInt(GridObject.CurrentRow.Cells[16].Value) == 1
                    && CommonMotions.cnvInt(GridObject.CurrentRow.Cells[18].Value) == 1)
                {
                    int nUpRow = dgvRow.Index - 1; //1行上
                    if (nUpRow < 0)
                    {
                        return;
                    }

                    nGroupCount = CommonMotions.cnvInt(GridObject.Rows[nUpRow].Cells[4].Value);
                    if (nGroupCount != 2)
                    {
                        return;
                    }
                }

                //請負区分
                if (nGroupCount == 0)
                {
                    nGroupCount = CommonMotions.cnvInt(dgvRow.Cells[4].Value);
                }

                // All four buttons are hidden first, so every group other than 2 ends with none
                // visible, including 9 and 10.
                this.btnLineAdd.Visible = false;
                this.btnLineDel.Visible = false;
                this.btnDispUp.Visible = false;
                this.btnDispDown.Visible = false;

                switch (nGroupCount)
                {
                    case 2:
                    case 9:
                    case 10:
                        break;
                    default:
                        return;
                }

                string strData = CommonMotions.cnvString(dgvRow.Cells[2].Value);

                switch (nGroupCount)
                {
                    case 9:
                    case 10:
                        this.btnLineDel.Visible = false;
                        return;
                    default:
                        this.btnLineAdd.Visible = true;
                        this.btnDispUp.Visible = true;
                        this.btnDispDown.Visible = true;

                        // For group 2, add and move buttons are shown, and delete only when the
                        // row is not marked "*" as fixed data.
                        if (strData.Equals("*"))    //確定データは行削除はできない
                        {
                            this.btnLineDel.Visible = false;
                        }
                        else
                        {
                            this.btnLineDel.Visible = true;
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 新たに行追加ができるかのチェック
        /// </summary>
        /// <param name="InsertCnt">新たに行追加 行番号</param>
        /// <returns>処理成否</returns>
        private bool CheckNewMakeRow(ref int InsertCnt)
        {
            try
            {
                DataGridViewEX GridObject = this.dgvAllDisplay;
                DataGridViewRow dgvRow = GridObject.CurrentRow;

                bool bActive = false; //追加できるか
                InsertCnt = 0; //追加行番号
                int nGroupCount = CommonMotions.cnvInt(dgvRow.Cells[4].Value);
                // On a group 2 row the new line goes directly below it; on a row with group 0
                // whose upper neighbour is group 2 it goes at the current index. On the first row
                // the neighbour lookup throws, which is logged and returns false.
                if (nGroupCount == 2)
                {
                    InsertCnt = dgvRow.Index + 1;
                    bActive = true;
                }
                else
                {
                    if (nGroupCount == 0
                        && CommonMotions.cnvInt(GridObject.Rows[GridObject.CurrentRow.Index - 1].Cells[4].Value
                                                ) == 2)
                    {
                        InsertCnt = dgvRow.Index;
                        bActive = true;
                    }
                }

                return bActive;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 新しい行を作る時のデータ
        /// </summary>
        private void AddLineData()
        {
            try
            {
                DataGridViewEX GridObject = this.dgvAllDisplay;
                DataGridViewRow dgvRow = GridObject.CurrentRow;
                int nLineNo = 0;
                // Nothing is inserted when the current row does not allow it, or when the computed
                // position is 0.
                if (!CheckNewMakeRow(ref nLineNo))
                {
                    return;
                }

                if (nLineNo == 0)
                {
                    return;
                }

                //新しい行作成
                int nGroupCount = CommonMotions.cnvInt(dgvRow.Cells[4].Value);

                // The highlight moves from the previous row to the new one; m_BeforeGridRow is set
                // before insertion so SelectRowChangeColor later colours the inserted row.
                DefaultRowChangeColor(m_BeforeGridRow); //前の行の行色戻し
                m_BeforeGridRow = nLineNo;              //行色付け行を作成行に

                dgvAllDisplay.CreateNewLine(ref nLineNo);

                DataGridViewRow Row = GridObject.Rows[nLineNo];
                // The new row is always group 2, starts with zero amounts and flags, and carries
                // the construction code in column 25.
                Row.Cells[4].Value = 2;             //請負区分
                nGroupCount = CommonMotions.cnvInt(Row.Cells[4].Value);
                Row.Cells[12].Value = "";
                Row.Cells[13].Value = "0";          //実行金額
                Row.Cells[14].Value = "0.00";       //金額構成比
                Row.Cells[25].Value = m_ConstructionCode;
                Row.Cells[16].Value = "0";
                Row.Cells[17].Value = "0";
                Row.Cells[18].Value = "0";
                Row.Cells[26].Value = "0";          //タイトル連結フラグ
                Row.Cells[19].Value = "1";
                Row.Cells[21].Value = "0";

                Row.Cells[7].ReadOnly = false;
                Row.Cells[8].ReadOnly = false;
                Row.Cells[11].ReadOnly = false;
                Row.Cells[13].ReadOnly = false;

                //行表示番号
                int nMaxNewCnt = GridObject.Rows.Cast<DataGridViewRow>()
                                    .Where(x => CommonMotions.cnvInt(x.Cells[4].Value) == 2)
                                    .Max(y => CommonMotions.cnvInt(y.Cells[29].Value)) + 1;
                // The display number is one more than the largest in column 29 among group 2 rows;
                // existing 1, 2, 4 give 5.
                Row.Cells[29].Value = nMaxNewCnt;
                if (m_ReqSumDialogFlag)
                {
                    SetCompanyData(Row);
                }

                //開始行
                int nCostStartRow = 0;
                // Renumbering starts at the recorded first group 2 row, stepping past it when it
                // has 1 in cell 16.
                nCostStartRow = m_CostsRowCount[1];
                if (CommonMotions.cnvInt(GridObject.Rows[nCostStartRow].Cells[16].Value) == 1)
                {
                    nCostStartRow++;
                }

                //行番号の振り直し
                int nCount = 1;
                // Rows not flagged as joined titles are relabelled "2-1", "2-2" and so on,
                // stopping at the first row with 1 in cell 18.
                for (int ii = nCostStartRow; ii < GridObject.RowCount; ii++)
                {
                    if (CommonMotions.cnvInt(GridObject.Rows[ii].Cells[26].Value) != 1)
                    {
                        if (CommonMotions.cnvInt(GridObject.Rows[ii].Cells[18].Value) == 1)
                        {
                            break;
                        }

                        GridObject.Rows[ii].Cells[0].Value
                            = string.Format("{0}-{1}", nGroupCount, nCount);
                        nCount++;
                    }
                }

                // The insertion shifted every row below it, so the first-row indexes are rebuilt
                // from the grid.
                SetCostsRowCount();
                //行選択色付け
                SelectRowChangeColor(m_BeforeGridRow);

                // Marks the ledger as changed.
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 行タイトル番号の振り直し
        /// </summary>
        /// <param name="startLine">スタート行</param>
        /// <param name="strParentNo">行タイトル</param>
        private void SetDependentItemLineNo(int startLine, string strParentNo)
        {
            try
            {
                DataGridViewEX GridObject = this.dgvAllDisplay;
                int nLineIndex = 1;

                for (int ii = startLine; ii < GridObject.RowCount; ii++)
                {
                    // Rows are relabelled under the parent until one has 1 in cell 19 or 18;
                    // parent "2-3" gives "2-3-1", "2-3-2".
                    if (CommonMotions.cnvInt(GridObject.Rows[ii].Cells[19].Value) == 1
                         || CommonMotions.cnvInt(GridObject.Rows[ii].Cells[18].Value) == 1)
                    {
                        break;
                    }

                    GridObject.Rows[ii].Cells[0].Value
                         = string.Format("{0}-{1}", strParentNo, nLineIndex);
                    nLineIndex++;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 科目の先頭行を配列に入れる
        /// </summary>
        private void SetCostsRowCount()
        {
            try
            {
                DataGridViewEX GridObject = this.dgvAllDisplay;
                // The array is cleared and rebuilt from the current grid, so indexes stay right
                // after rows are inserted or moved.
                Array.Clear(m_CostsRowCount, 0, m_CostsRowCount.Length);

                int nStartGroupCount = -1;
                int nGroupCount = -1;

                foreach (DataGridViewRow Row in GridObject.Rows)
                {
                    // Rows with 1 in cell 16, 17 or 18 and rows with group 0 are ignored.
                    if (CommonMotions.cnvInt(Row.Cells[16].Value) == 1
                        || CommonMotions.cnvInt(Row.Cells[17].Value) == 1
                        || CommonMotions.cnvInt(Row.Cells[18].Value) == 1
                    )
                    {
                        continue;
                    }

                    nGroupCount = CommonMotions.cnvInt(Row.Cells[4].Value);
                    if (nGroupCount == 0)
                    {
                        continue;
                    }

                    // Only the first row of each run of a group is recorded; if a group reappears
                    // after another one, the later run overwrites its index.
                    if (nStartGroupCount == nGroupCount)
                    {
                        continue;
                    }

                    nStartGroupCount = nGroupCount;
                    // The slot order differs from the group order: group 3 goes to slot 4, 4 to
                    // slot 2 and 5 to slot 3; the others use group minus 1.
                    switch (nStartGroupCount)
                    {
                        case 1:
                            m_CostsRowCount[0] = Row.Index;
                            break;
                        case 2:
                            m_CostsRowCount[1] = Row.Index;
                            break;
                        case 3:
                            m_CostsRowCount[4] = Row.Index;
                            break;
                        case 4:
                            m_CostsRowCount[2] = Row.Index;
                            break;
                        case 5:
                            m_CostsRowCount[3] = Row.Index;
                            break;
                        case 6:
                            m_CostsRowCount[5] = Row.Index;
                            break;
                        case 7:
                            m_CostsRowCount[6] = Row.Index;
                            break;
                        case 8:
                            m_CostsRowCount[7] = Row.Index;
                            break;
                        case 9:
                            m_CostsRowCount[8] = Row.Index;
                            break;
                        case 10:
                            m_CostsRowCount[9] = Row.Index;
                            break;
                        case 11:
                            m_CostsRowCount[10] = Row.Index;
                            break;
                        case 12:
                            m_CostsRowCount[11] = Row.Index;
                            break;
                        case 13:
                            m_CostsRowCount[12] = Row.Index;
                            break;
                        case 14:
                            m_CostsRowCount[13] = Row.Index;
                            break;
                        case 15:
                            m_CostsRowCount[14] = Row.Index;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 表示スペース内データクリア（画面表示列のみ）
        /// </summary>
        /// <param name="CurRow">表示行</param>
        private void GridRowClear(DataGridViewRow CurRow)
        {
            try
            {
                string todokeData = CommonMotions.cnvString(CurRow.Cells[7].Value);
                // The title is cut at the first 【, dropping the person name that
                // MakeConstrSalaryRow appended; without 【 the cut throws, the error is logged and
                // no cell is cleared.
                CurRow.Cells[7].Value = todokeData.Substring(0, todokeData.IndexOf("【"));
                CurRow.Cells[8].Value = string.Empty;
                // The person code and execution amount are reset to "0" and the detail text is
                // emptied.
                CurRow.Cells[10].Value = "0";
                CurRow.Cells[13].Value = "0";
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
    }
}
