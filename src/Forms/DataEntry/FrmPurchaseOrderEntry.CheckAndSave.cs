/*
 * Validates the purchase order entry form and writes its contents to the purchase order, purchase
 * order detail and construction ledger detail tables. DispFeildCheck walks every tab in
 * m_TabPageList. Each failing field is marked through chgBackColor, and the per-tab and overall
 * flags are cleared. If anything fails, one warning is shown and the last failing tab is brought
 * to the front. EntryPurchaseOrder inserts or updates one header row per tab.
 * EntryPurchaseOrderDetail rebuilds that tab's detail and condition rows from its two grids,
 * calling CreateRowLedgerDetail to copy a ledger detail row when the tab's company changed.
 * UpdateLedgerDetail adds new ledger detail rows through CreateInsertRowData and flags existing
 * ones, and ChangeCompanyTab looks up a tab's earlier company code in m_ChangeCompany.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmPurchaseOrderEntry : Form
    {
        /// <summary>
        /// 登録ボタン押下時の入力チェック
        /// </summary>
        /// <returns>入力チェック成功OK or 入力チェック失敗NG</returns>
        private bool DispFeildCheck()
        {
            // Overall result. It is ANDed with each tab's result at the end of that tab's pass, so
            // it stays true only when no tab fails.
            bool wflg = true;
            // Per-tab result. It is reset to true at the start of each tab pass and cleared by any
            // failing check inside that tab.
            bool wTabFlg = true;
            // Holds the failing tab to show. Each later failing tab overwrites it, so the tab
            // selected at the end is the last failing one in m_TabPageList order.
            PurchaseOrderInputPage oErrPage = null;
            // Ledger access object used to read the construction ledger for each tab. The finally
            // block closes it on every exit path.
            IOConstructionLedger IOLedger = new IOConstructionLedger();
           
            try
            {
                // The start date field is checked before any tab. A failure shows its own warning
                // and returns at once, so no tab field is colored or checked in that case.
                if (!CommonMotions.DispFieldDateCheck(this.txtlabel8, true))
                {
                    // 日付型でない場合
                    MessageBox.Show("着工日にエラーがあります、確認してください。",
                        "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // The completion date field gets the same check, and a failure here also skips all
                // tab checks.
                if (!CommonMotions.DispFieldDateCheck(this.txtlabel11, true))
                {
                    // 日付型でない場合
                    MessageBox.Show("完了日にエラーがあります、確認してください。",
                        "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // 登録ボタン押下時の外部入力値チェック
                foreach (PurchaseOrderInputPage DataTab in m_TabPageList)
                {
                    wTabFlg = true;    // Tab単位での判定
                    // The page date box is checked with true and the group 1 date box with false
                    // as the second argument. Their results only feed the tab flag; they do not
                    // stop the remaining checks.
                    wTabFlg &= CommonMotions.DispFieldDateCheck(DataTab.PageTextBox, true);
                    wTabFlg &= CommonMotions.DispFieldDateCheck(DataTab.Group1TextBox, false);
                    StringBuilder whereStr = new StringBuilder();
                    // The key depends only on m_ConstructionCode, so the same ledger row is read
                    // again for every tab.
                    whereStr.Append(IOLedger.CreatePrimarykeyString(m_ConstructionCode));

                    ConstructionLedger oLedger = new ConstructionLedger();
                    // When SelectAction returns false, every check for this tab is skipped. Its
                    // flag is then never ANDed into wflg or used to set oErrPage, so the tab
                    // counts as passing.
                    if (IOLedger.SelectAction(whereStr.ToString(), ref oLedger, true))
                    {
                        bool bflg = true;
                        // Only when CompanyProp is 0 is the tab total in Group1Label compared with
                        // the ledger's OrdersDecisionPrice. For example, a decision price of
                        // 1,000,000 against a total of 1,200,000 fails the tab and marks the
                        // label. Otherwise bflg stays true and the label is reset.
                        if (this.m_ConstructionType.CompanyProp == 0)
                        {
                            // 自社施工では以下をチェック
                            if (oLedger.OrdersDecisionPrice < CommonMotions.cnvDouble(DataTab.Group1Label.Text))
                            {
                                bflg = false;
                                wTabFlg = false;
                            }
                        }
                        CommonMotions.chgBackColor(DataTab.Group1Label, bflg, false);

                        // 注文書データ
                        for (int cnt = 0; cnt < DataTab.Group1DataGridView.RowCount; cnt++)
                        {
                            bflg = true;
                            DataGridViewRow row = DataTab.Group1DataGridView.Rows[cnt];
                            // The name, sub name and amount cells are gathered so the row can be
                            // judged and colored as a unit.
                            DataGridViewCell[] cChkCell = new DataGridViewCell[]
                                { row.Cells[(int)DispDetailGridColumn.FirstName]
                                , row.Cells[(int)DispDetailGridColumn.SecondName]
                                , row.Cells[(int)DispDetailGridColumn.PriceValue]};
                            // A row with both names empty and a zero amount counts as blank. It is
                            // skipped completely, so none of its cells are colored or range
                            // checked.
                            if (CommonMotions.cnvString(cChkCell[0].Value).Length != 0
                                || CommonMotions.cnvString(cChkCell[1].Value).Length != 0
                                || CommonMotions.cnvDouble(cChkCell[2].Value) != 0)
                            {
                                bool iflg = true;
                                // A row with an amount but no name fails. For example, both names
                                // empty and an amount of 5000 clears iflg, while a row with text
                                // in either name passes this test whatever its amount.
                                if (CommonMotions.cnvString(cChkCell[0].Value).Length == 0
                                    && CommonMotions.cnvString(cChkCell[1].Value).Length == 0
                                    && CommonMotions.cnvDouble(cChkCell[2].Value) != 0)
                                {
                                    iflg = false;
                                }
                                if (CommonMotions.cnvString(cChkCell[0].Value).Length == 0
                                    && CommonMotions.cnvString(cChkCell[1].Value).Length == 0
                                    && CommonMotions.cnvDouble(cChkCell[2].Value) != 0)
                                {
                                    iflg = false;
                                }
                                wTabFlg &= iflg;
                                // The three key cells share one result, so a failing row marks all
                                // three and a passing row resets all three.
                                CommonMotions.chgBackColor(cChkCell[0], iflg, false);
                                CommonMotions.chgBackColor(cChkCell[1], iflg, false);
                                CommonMotions.chgBackColor(cChkCell[2], iflg, false);

                                // 発注予定のあるもの
                                foreach (DataGridViewCell objCell in row.Cells)
                                {
                                    if (!CommonMotions.chkObjectIsNull(objCell.Value))
                                    {
                                        // bflg restarts for each cell, so one bad cell does not
                                        // mark its neighbours.
                                        bflg = true;
                                        switch (objCell.ColumnIndex)
                                        {                                              
                                            case (int)DispDetailGridColumn.FirstName:
                                                // Both name columns are checked against a length
                                                // limit of 120.
                                                bflg &= CommonMotions.chkStringLength(objCell.Value.ToString(), 120, false);
                                                break;
                                            case (int)DispDetailGridColumn.SecondName:
                                                bflg &= CommonMotions.chkStringLength(objCell.Value.ToString(), 120, false);
                                                break;
                                            case (int)DispDetailGridColumn.Quantity:
                                                // Quantity fails only above 9999.99; a negative
                                                // quantity is not rejected here.
                                                if (CommonMotions.cnvDouble(objCell.Value) > 9999.99)
                                                {
                                                    bflg = false;
                                                }
                                                break;
                                            case (int)DispDetailGridColumn.UnitName:
                                                // Unit name is checked against a length limit of 30.
                                                bflg &= CommonMotions.chkStringLength(objCell.Value.ToString(), 30, false);
                                                break;
                                            case (int)DispDetailGridColumn.UnitPrice:
                                                // Unit price fails only above 99999999.99.
                                                if (CommonMotions.cnvDouble(objCell.Value) > 99999999.99)
                                                {
                                                    bflg = false;
                                                }
                                                break;
                                            case (int)DispDetailGridColumn.PriceValue:
                                                // The line amount must lie between 0 and
                                                // 9999999999.99. For example, -1 fails the second
                                                // test and 10000000000 fails the first.
                                                if (CommonMotions.cnvDouble(objCell.Value) > 9999999999.99)
                                                {
                                                    bflg = false;
                                                }
                                                if ( CommonMotions.cnvDouble(objCell.Value) < 0 )
                                                {
                                                    bflg = false;
                                                }
                                                break;
                                        }

                                        // Only failing cells are recolored in this loop. A passing
                                        // cell keeps the color set by the three-cell step above or
                                        // whatever it had before.
                                        if (!bflg)
                                        {
                                            CommonMotions.chgBackColor(objCell, bflg, false);
                                        }
                                        wTabFlg &= bflg;
                                    }
                                }
                            }
                        }
                        // 条件データ
                        for (int cnt = 0; cnt < DataTab.Group4DataGridView.RowCount; cnt++)
                        {
                            // Condition rows: only the text in column 1 is checked, against the
                            // same limit of 120 as the names. Rows with empty text are skipped.
                            bflg = true;
                            DataGridViewRow row = DataTab.Group4DataGridView.Rows[cnt];

                            // 発注予定のあるもの
                            if (CommonMotions.cnvString(row.Cells[1].Value).Length != 0)
                            {
                                if (!CommonMotions.chkObjectIsNull(row.Cells[1].Value))
                                {
                                    bflg = CommonMotions.chkStringLength(row.Cells[1].Value.ToString(), 120, false);
                                }
                                // As with the detail grid, only a failing condition cell is
                                // recolored.
                                if (!bflg)
                                {
                                    CommonMotions.chgBackColor(row.Cells[1], bflg, false);
                                }
                                wTabFlg &= bflg;
                            }
                        }

                        // radioButton1 selects which payment fields are checked: the Group2 boxes
                        // when it is checked, otherwise the Group3 boxes, the responsible-person
                        // combos and Group5TextBox. EntryPurchaseOrder makes the same split when
                        // saving.
                        if (radioButton1.Checked)
                        {
                            // 現金
                            double dCashRate = CommonMotions.cnvDouble(DataTab.Group2TextBox[0].Text);
                            double ndCashRate = CommonMotions.cnvDouble(DataTab.Group2TextBox[1].Text);
                            // The two rates are added and compared with s_CashRate for exact
                            // equality. A mismatch fails the tab and marks both boxes; a match
                            // resets both.
                            if ((dCashRate + ndCashRate) != s_CashRate)
                            {
                                wTabFlg = false;
                                CommonMotions.chgBackColor(DataTab.Group2TextBox[0], false, false);
                                CommonMotions.chgBackColor(DataTab.Group2TextBox[1], false, false);
                            }
                            else
                            {
                                CommonMotions.chgBackColor(DataTab.Group2TextBox[0], true, false);
                                CommonMotions.chgBackColor(DataTab.Group2TextBox[1], true, false);
                            }
                        }
                        else
                        {
                            // 現金以外
                            List<KeyValuePair<int, double>> dlPrice = new List<KeyValuePair<int, double>>();
                            if (DataTab.Group3CheckBox[0].Checked) // 前払い
                            {
                                // Prepayment days may not exceed 999. Range failures in this
                                // section clear the tab flag without coloring the box; only the
                                // sum check further down colors the amount boxes.
                                if (CommonMotions.cnvInt(DataTab.Group3TextBox[0].Text) > 999)
                                {
                                    wTabFlg = false;
                                }
                                double dPrice = CommonMotions.cnvDouble(DataTab.Group3TextBox[1].Text);
                                if (dPrice > 9999999999.99)
                                {
                                    wTabFlg = false;
                                }
                                dlPrice.Add(new KeyValuePair<int, double>(1, dPrice));
                            }
                            if (DataTab.Group3CheckBox[1].Checked) // 部分締日
                            {
                                // Partial payment fails for a month above 12 or either day above
                                // 31. Values of 0 or below are not rejected here.
                                if (CommonMotions.cnvInt(DataTab.Group3TextBox[2].Text) > 12)
                                {
                                    wTabFlg = false;
                                }
                                if (CommonMotions.cnvInt(DataTab.Group3TextBox[3].Text) > 31)
                                {
                                    wTabFlg = false;
                                }
                                if (CommonMotions.cnvInt(DataTab.Group3TextBox[4].Text) > 31)
                                {
                                    wTabFlg = false;
                                }
                                double dPrice = CommonMotions.cnvDouble(DataTab.Group3TextBox[5].Text);
                                // Each payment amount shares the upper limit of 9999999999.99 used
                                // for line amounts.
                                if (dPrice > 9999999999.99)
                                {
                                    wTabFlg = false;
                                }
                                dlPrice.Add(new KeyValuePair<int, double>(5, dPrice));
                            }
                            if (DataTab.Group3CheckBox[2].Checked) // 完成
                            {
                                // Completion payment days are limited to 999, the same as
                                // prepayment days.
                                if (CommonMotions.cnvInt(DataTab.Group3TextBox[6].Text) > 999)
                                {
                                    wTabFlg = false;
                                }
                                double dPrice = CommonMotions.cnvDouble(DataTab.Group3TextBox[7].Text);
                                if (dPrice > 9999999999.99)
                                {
                                    wTabFlg = false;
                                }
                                dlPrice.Add(new KeyValuePair<int, double>(7, dPrice));
                            }

                            // 金額の大小チェック
                            bflg = true;
                            // Only checked kinds enter the sum. For example, a prepayment of
                            // 300,000 and a completion payment of 800,000 give 1,100,000, while a
                            // checked partial payment left empty adds whatever cnvDouble returns
                            // for it.
                            double dSum = 0;
                            foreach (KeyValuePair<int, double> price in dlPrice)
                            {
                                dSum += price.Value;
                            }
                            double dMst = CommonMotions.cnvDouble(DataTab.PageValueItem[0].Text);
                            // PageValueItem[0] is the upper bound, enforced only when CompanyProp
                            // is 0. For example, a sum of 1,100,000 against 1,000,000 fails the
                            // tab and marks every checked amount box; otherwise those boxes are
                            // reset.
                            if (this.m_ConstructionType.CompanyProp == 0 && dSum > dMst)
                            {
                                // 自社施工は予算チェックする
                                wTabFlg = false;
                                bflg = false;
                            }
                            foreach (KeyValuePair<int, double> price in dlPrice)
                            {
                                CommonMotions.chgBackColor(DataTab.Group3TextBox[price.Key], bflg, false);
                            }
                            // チェックの検査
                            double dCashRate = CommonMotions.cnvDouble(DataTab.Group3TextBox[8].Text);
                            double dAnotherRate = CommonMotions.cnvInt(DataTab.Group3TextBox[9].Text);
                            if ((dCashRate + dAnotherRate) != s_CashRate)
                            {
                                    wTabFlg = false;
                                CommonMotions.chgBackColor(DataTab.Group3TextBox[8], false, false);
                                CommonMotions.chgBackColor(DataTab.Group3TextBox[9], false, false);
                            }
                            else
                            {
                                CommonMotions.chgBackColor(DataTab.Group3TextBox[8], true, false);
                                CommonMotions.chgBackColor(DataTab.Group3TextBox[9], true, false);
                            }
                            // 責任者
                            if (!CommonMotions.DispFieldLengthCheck(DataTab.Group5ComboBox[0], 60, false))
                            {
                                wTabFlg = false;
                            }
                            // 安全責任者
                            if (!CommonMotions.DispFieldLengthCheck(DataTab.Group5ComboBox[1], 60, false))
                            {
                                wTabFlg = false;
                            }
                            // Group5TextBox is reset first and then marked only when its integer
                            // value lies outside 0 to 999. For example, 1000 fails and 999 passes.
                            CommonMotions.chgBackColor(DataTab.Group5TextBox, true, false);
                            int BillPeriod = CommonMotions.cnvInt(DataTab.Group5TextBox.Text);
                            if (BillPeriod < 0 || 999 < BillPeriod)
                            {
                                CommonMotions.chgBackColor(DataTab.Group5TextBox, false, false);
                                wTabFlg = false;
                            }
                        }
                        if (!wTabFlg)
                        {
                            oErrPage = DataTab;
                        }
                        // Once any tab fails, the AND keeps wflg false for the rest of the loop.
                        wflg &= wTabFlg;
                    }
                }
                // wflg can only become false through a failing tab, and every failing tab sets
                // oErrPage, so oErrPage is set whenever this branch runs.
                if (!wflg)
                {
                    // Tab内部に入力ミスがあった場合にとぶ
                    MessageBox.Show("入力エラーがあります、確認してください。",
                        "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    TabCollections.SelectedTab = oErrPage.EntryTab;
                    return false;
                }
                // Here every checked tab passed, so this returns true.
                return wflg;
            }
            catch (Exception ex)
            {
                // Any exception is logged with the method name and reported as a failed check,
                // without a message box.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
            finally
            {
                // Runs on every exit, including the early returns after the date checks.
                IOLedger.close();       // トランザクション切断
                IOLedger = null;
            }
        }

        ///////////////////////// <summary>
        ///////////////////////// 論理エラーメッセージ表示（OKボタンのみ）
        ///////////////////////// </summary>
        ///////////////////////// <param name="strLogString">論理エラー文字列</param>
        ///////////////////////// <param name="strTitle">ダイアログヘッダー文字列</param>
        ///////////////////////// <param name="strMethodName">メソッド名</param>
        ///////////////////////// <param name="strMessage">エラー文章</param>
        private void LogicalErrorMessage(string strLogString, string strTitle, string strMethodName, string strMessage = "")
        {
            // The log line joins the message, title, method name and optional detail with
            // full-width colons. The dialog shows only the message and title.
            logger.ErrorFormat(strLogString + "：" + strTitle + "：" + strMethodName + "：" + strMessage);

            // エラーメッセージ
            MessageBox.Show(strLogString, strTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 注文書データ登録処理
        /// </summary>
        /// <param name="OrderDB">注文書データベースオブジェクト</param>
        /// <param name="DataTab">注文書入力タブの参照オブジェクト</param>
        /// <param name="SeqNo">シーケンス番号</param>
        /// <returns>正常終了:true 異常終了:false</returns>
        private bool EntryPurchaseOrder(IOPurchaseOrder OrderDB, PurchaseOrderInputPage DataTab, int SeqNo)
        {
            try
            {
                // The header row is keyed by m_ConstructionCode and SeqNo. An existing row is read
                // into oOrder and updated; otherwise a new row is inserted.
                bool bExists = false;
                PurchaseOrder oOrder = new PurchaseOrder{};
                
                // 既に存在しているか確認する
                StringBuilder WhereString = new StringBuilder();
                WhereString.Append(OrderDB.CreatePrimarykeyString(m_ConstructionCode, SeqNo));
                // When the row is found, oOrder holds its stored values, so any field this method
                // does not assign keeps its stored value on update.
                if (OrderDB.SelectAction(WhereString.ToString(), ref oOrder, false))
                {
                    bExists = true;
                }

                // ワークに入力データを読み込む
                if ( !bExists )
                {
                    oOrder.ConstructionCode = m_ConstructionCode;
                    oOrder.SeqNo = SeqNo;
                }
                // These header fields are written for both layouts: company code, creation date
                // from the page date box, the order total from Group1Label, and start and end
                // dates from the form's label controls.
                oOrder.CompanyCode = DataTab.OrderCompanyCode;
                oOrder.CreateDate = CommonMotions.cnvDate(DataTab.PageTextBox.Text);
                oOrder.OrderPrice = CommonMotions.cnvDouble(DataTab.Group1Label.Text);
                oOrder.LastRowStringDate = CommonMotions.cnvDate(DataTab.Group1TextBox.Text);
                oOrder.OrderStDate = CommonMotions.cnvDate(m_DspLabelCtrl[(int)DspLblCtrlName.StartingDate].Text);
                oOrder.OrderEdDate = CommonMotions.cnvDate(m_DspLabelCtrl[(int)DspLblCtrlName.CompleteDate].Text);
                // In the cash layout OrderSheetType is 0. PaymentTerms is 0 when the first Group2
                // radio button is checked and 1 otherwise, and only the first rate box goes into
                // CashRatio.
                if (radioButton1.Checked)
                {
                    oOrder.OrderSheetType = 0;
                    if (DataTab.Group2RadioButton[0].Checked)
                    {
                        oOrder.PaymentTerms = 0;
                    }
                    else
                    {
                        oOrder.PaymentTerms = 1;
                    }
                    oOrder.CashRatio = CommonMotions.cnvDouble(DataTab.Group2TextBox[0].Text);
                }
                else
                {
                    // In the other layout OrderSheetType is 1. Each checked payment kind sets its
                    // flag to 1 and copies its days and amount. Unchecked kinds are not written,
                    // so on update their stored values remain.
                    oOrder.OrderSheetType = 1;
                    if (DataTab.Group3CheckBox[0].Checked)
                    {
                        oOrder.PrePayments = 1;
                        oOrder.PrePaymentsDays = CommonMotions.cnvInt(DataTab.Group3TextBox[0].Text);
                        oOrder.PrePaymentsPrice = CommonMotions.cnvDouble(DataTab.Group3TextBox[1].Text);
                    }
                    if (DataTab.Group3CheckBox[1].Checked)
                    {
                        oOrder.PartialPayment = 1;
                        // Partial payment stores the month and two days from boxes 2 to 4, the
                        // same boxes DispFeildCheck limits to 12 and 31.
                        oOrder.PartialPaymentMounth = CommonMotions.cnvInt(DataTab.Group3TextBox[2].Text);
                        oOrder.PartialPaymentDay1 = CommonMotions.cnvInt(DataTab.Group3TextBox[3].Text);
                        oOrder.PartialPaymentDay2 = CommonMotions.cnvInt(DataTab.Group3TextBox[4].Text);
                        oOrder.PartialPaymentPrice = CommonMotions.cnvDouble(DataTab.Group3TextBox[5].Text);
                    }
                    if (DataTab.Group3CheckBox[2].Checked)
                    {
                        oOrder.CompletionPayment = 1;
                        oOrder.CompletionPaymentDays = CommonMotions.cnvInt(DataTab.Group3TextBox[6].Text);
                        oOrder.CompletionPaymentPrice = CommonMotions.cnvDouble(DataTab.Group3TextBox[7].Text);
                    }
                    // CashRatio takes box 8 of the rate pair, and BillPeriod is read from box 10.
                    oOrder.CashRatio = CommonMotions.cnvDouble(DataTab.Group3TextBox[8].Text);
                    oOrder.BillPeriod = CommonMotions.cnvInt(DataTab.Group3TextBox[10].Text);

                    // 責任者
                    oOrder.LeadEngineerCode = CommonMotions.cnvInt(DataTab.Group5ComboBox[(int)Group5ComboBox.LeadEngineer].SelectedValue);
                    oOrder.LeadEngineerName = DataTab.Group5ComboBox[(int)Group5ComboBox.LeadEngineer].Text;
                    oOrder.SafetyOfficerCode = CommonMotions.cnvInt(DataTab.Group5ComboBox[(int)Group5ComboBox.SafetyOfficer].SelectedValue);
                    oOrder.SafetyOfficerName = DataTab.Group5ComboBox[(int)Group5ComboBox.SafetyOfficer].Text;
                    // WorkersCount is read from Group5TextBox, the box DispFeildCheck limits to 0
                    // to 999.
                    oOrder.WorkersCount = CommonMotions.cnvInt(DataTab.Group5TextBox.Text);
                }
                // A failed update or insert is logged and shown through LogicalErrorMessage before
                // returning false.
                if (bExists)
                {
                    if (!OrderDB.UpdateAction(WhereString.ToString(), oOrder, false))
                    {
                        // エラーログ作成
                        LogicalErrorMessage("注文書データ：更新に失敗しました。", "更新エラー", CommonMotions.GetMethodName());
                        return false;
                    }
                }
                else
                {
                    if (!OrderDB.InsertAction(oOrder, false))
                    {
                        // エラーログ作成
                        LogicalErrorMessage("注文書データ：登録に失敗しました。", "登録エラー", CommonMotions.GetMethodName());
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged only, without a dialog, and reported as false.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 注文書明細データ登録処理
        /// </summary>
        /// <param name="DetailDB">注文書明細データベースオブジェクト</param>
        /// <param name="DataTab">注文書入力タブの参照オブジェクト</param>
        /// <param name="SeqNo">シーケンス番号</param>
        /// <returns>正常終了:true 異常終了:false</returns>
        private bool EntryPurchaseOrderDetail(IOPurchaseOrderDetail DetailDB, IOConstructionLedgerDetail LDetailDB, PurchaseOrderInputPage DataTab, int SeqNo)
        {
            try
            {
                // データ削除
                StringBuilder strWhere = new StringBuilder();
                // Stored rows matching the key built from m_ConstructionCode, SeqNo and the
                // remaining arguments are deleted first. Detail and condition rows are then
                // inserted again from the grids.
                strWhere.Append(DetailDB.CreatePrimarykeyString(m_ConstructionCode, SeqNo, -1, 0, ""));
                DetailDB.DeleteAction(strWhere.ToString(), false);

                // 注文書明細データ入力
                for (int nCount = 0; nCount < DataTab.Group1DataGridView.RowCount; nCount++)
                {
                    DataGridViewRow row = DataTab.Group1DataGridView.Rows[nCount];
                    // Unlike the validation, this blank-row test also counts a nonzero quantity,
                    // so a row holding only a quantity is saved.
                    if (CommonMotions.cnvString(row.Cells[(int)DispDetailGridColumn.FirstName].Value).Length != 0
                        || CommonMotions.cnvString(row.Cells[(int)DispDetailGridColumn.SecondName].Value).Length != 0
                            || CommonMotions.cnvInt(row.Cells[(int)DispDetailGridColumn.Quantity].Value) != 0
                            || CommonMotions.cnvDouble(row.Cells[(int)DispDetailGridColumn.PriceValue].Value) != 0)
                    {
                        // 「自社施工・二次」の場合、新規作成が発生する
                        int nCompanyType = CommonMotions.cnvInt(row.Cells[(int)DispDetailGridColumn.GroupNo].Value);
                        // When the tab's company changed and the row is in the Detail group, its
                        // ledger detail row is copied first. The copy's DetailCount is written
                        // back into the grid, so the SourceDetailCnt set below refers to the copy.
                        if (DataTab.CompanyChange && nCompanyType == (int)PurchaseOrderDetail.GroupCountDef.Detail)
                        {
                            int nDetailCnt = 0;
                            if (!CreateRowLedgerDetail(LDetailDB, DataTab, row, ref nDetailCnt))
                            {
                                return false;
                            }
                            row.Cells[(int)DispDetailGridColumn.LedgerDetailNo].Value = nDetailCnt;
                        }

                        // 注文書明細データ生成
                        PurchaseOrderDetail order_detail = new PurchaseOrderDetail{};
                        order_detail.ConstructionCode = m_ConstructionCode;
                        order_detail.SeqNo = SeqNo;
                        order_detail.GroupCount = CommonMotions.cnvInt(row.Cells[(int)DispDetailGridColumn.GroupNo].Value);
                        order_detail.LineCount = (nCount+1);
                        order_detail.ComponentCode = CommonMotions.cnvInt(row.Cells[(int)DispDetailGridColumn.ComponentCode].Value);
                        order_detail.ItemCode = CommonMotions.cnvInt(row.Cells[(int)DispDetailGridColumn.ItemCode].Value);
                        order_detail.FirstString = CommonMotions.cnvString(row.Cells[(int)DispDetailGridColumn.FirstName].Value);
                        order_detail.SecondString = CommonMotions.cnvString(row.Cells[(int)DispDetailGridColumn.SecondName].Value);
                        // Quantity and unit price are read through cnvInt, while the line amount
                        // and welfare rate use cnvDouble.
                        order_detail.UnitCount = CommonMotions.cnvInt(row.Cells[(int)DispDetailGridColumn.Quantity].Value);
                        order_detail.UnitName = CommonMotions.cnvString(row.Cells[(int)DispDetailGridColumn.UnitName].Value);
                        order_detail.UnitPrice = CommonMotions.cnvInt(row.Cells[(int)DispDetailGridColumn.UnitPrice].Value);
                        order_detail.OrdersLinePrice = CommonMotions.cnvDouble(row.Cells[(int)DispDetailGridColumn.PriceValue].Value);
                        order_detail.SourceCode = CommonMotions.cnvInt(row.Cells[(int)DispDetailGridColumn.SourceCode].Value);
                        order_detail.SourceDetailCnt = CommonMotions.cnvInt(row.Cells[(int)DispDetailGridColumn.LedgerDetailNo].Value);
                        order_detail.DataTypeFlag = CommonMotions.cnvInt(row.Cells[(int)DispDetailGridColumn.DataType].Value);
                        order_detail.StatutoryWelfareRate = CommonMotions.cnvDouble(row.Cells[(int)DispDetailGridColumn.SWRate].Value);

                        // 良判定で登録
                        if ( !DetailDB.InsertAction(order_detail, false) )
                        {
                            LogicalErrorMessage("注文書明細データ：明細登録に失敗しました。", "登録エラー", CommonMotions.GetMethodName());
                            return false;
                        }
                    }
                }

                // 条件データ入力
                int nComCode = 0;
                // Condition rows go into the same detail table with GroupCount 1 for the cash
                // layout and 2 otherwise, and they carry only the column 1 text.
                if (radioButton1.Checked)
                {
                    nComCode = 1;
                }
                else
                {
                    nComCode = 2;
                }
                for (int nCount = 0; nCount < DataTab.Group4DataGridView.RowCount; nCount++)
                {
                    DataGridViewRow row = DataTab.Group4DataGridView.Rows[nCount];
                    // Condition rows that are empty or read-only are skipped.
                    if (CommonMotions.cnvString(row.Cells[1].Value).Length != 0 && !row.ReadOnly)
                    {
                        PurchaseOrderDetail order_detail = new PurchaseOrderDetail{};

                        order_detail.ConstructionCode = m_ConstructionCode;
                        order_detail.SeqNo = SeqNo;
                        order_detail.GroupCount = nComCode;
                        // LineCount again follows the grid position, so skipped rows leave gaps.
                        order_detail.LineCount = (nCount + 1);
                        order_detail.FirstString = CommonMotions.cnvString(row.Cells[1].Value);

                        // 良判定で登録
                        if (!DetailDB.InsertAction(order_detail, false))
                        {
                            LogicalErrorMessage("注文書明細データ：条件登録に失敗しました。", "登録エラー", CommonMotions.GetMethodName());
                            return false;
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 工事台帳詳細データに対しての行入力
        /// </summary>
        /// <param name="LDetailDB">工事詳細台帳DB</param>
        /// <param name="DataTab">職種毎のタブページのオブジェクト</param>
        /// <param name="GetRow">入力詳細行</param>
        /// <param name="nDetailCnt">発生したSubKeyのインデックス値</param>
        /// <returns>正常終了:true 異常終了:false</returns>
        private bool CreateRowLedgerDetail(IOConstructionLedgerDetail LDetailDB, PurchaseOrderInputPage DataTab, DataGridViewRow GetRow, ref int nDetailCnt)
        {
            try
            {
                StringBuilder WhereString = new StringBuilder{};
                // nBaseCode is the ledger construction taken from the row's SourceCode cell.
                // nDetailMax is the row's current LedgerDetailNo, which identifies the ledger
                // detail row to copy.
                int nBaseCode = CommonMotions.cnvInt(GetRow.Cells[(int)DispDetailGridColumn.SourceCode].Value);
                int nGroupcnt = 2;
                int nDetailMax = CommonMotions.cnvInt(GetRow.Cells[(int)DispDetailGridColumn.LedgerDetailNo].Value);

                WhereString.Append(LDetailDB.CreatePrimarykeyString(nBaseCode, nGroupcnt, 0, ""));
                // The new DetailCount is one above the current maximum for that construction in
                // group 2. For example, a maximum of 4 gives 5, which is returned through
                // nDetailCnt.
                nDetailCnt = LDetailDB.SelectMaxDetailCount(WhereString.ToString(), false) + 1;
                WhereString.Clear();

                // 新規行の作成、工事詳細台帳より引っ張ってくる
                WhereString.Append("Insert INTO ConstructionLedgerDetail");
                WhereString.Append(" SELECT");
                WhereString.Append(" A.ConstructionCode");
                WhereString.Append(", A.GroupCount");
                WhereString.Append(", (A.LineCount + 1)");
                WhereString.Append(", A.ComponentCode");
                WhereString.Append(", A.ItemCode");
                WhereString.Append(", ''");
                WhereString.Append(", ''");
                WhereString.Append(", A.CompanyType");
                WhereString.AppendFormat(", {0}", DataTab.OrderCompanyCode);
                // Backslashes and single quotes in the subcontractor name are doubled so the name
                // can sit inside the quoted SQL literal.
                WhereString.AppendFormat(", '{0}'", DataTab.PageValueItem[(int)PageValue.SubConstractorName].Text.Replace("\\", "\\\\").Replace("'", "''"));   // CompanyName
                WhereString.Append(", 0");      // 見積金額
                WhereString.Append(", 0");      // 契約金額
                WhereString.Append(", 0");      // 決裁金額
                WhereString.Append(", 0");      // 実行金額
                WhereString.Append(", A.FixDataFlg");
                WhereString.Append(", A.IndependentFlg");
                WhereString.Append(", A.FluctuationFlg");
                WhereString.Append(", A.SalaryFlg");
                WhereString.Append(", A.SalaryDays");
                WhereString.Append(", A.OperatingFlg");
                WhereString.Append(", A.SourceCode");
                WhereString.Append(", A.JoinTitleFlg");
                WhereString.Append(", A.SalaryOnRegist");
                WhereString.AppendFormat(", {0}", (int)ConstructionLedgerDetail.PurOrderFlgDef.Making);
                // キーは最終のSubKeyを入れる
                WhereString.AppendFormat(", {0}", nDetailCnt);
                WhereString.Append(", 0");      // 全行無効フラグ
                // DateTime.Now is turned into text by the current culture and parsed back by
                // STR_TO_DATE with a year/month/day hour:minute:second pattern, so the two formats
                // must agree.
                WhereString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", System.DateTime.Now);
                WhereString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", System.DateTime.Now);
                WhereString.Append(" FROM ConstructionLedgerDetail As A");
                // The source row is chosen by the same construction and group as the maximum
                // lookup, plus the DetailCount condition that follows.
                WhereString.Append(LDetailDB.CreatePrimarykeyString(nBaseCode, nGroupcnt, 0, "A."));

                // キーは最終のSubKeyを入れる
                WhereString.AppendFormat(" And A.DetailCount = {0}", nDetailMax);

                if (!LDetailDB.ExecuteNonQuery(WhereString.ToString(), false))
                {
                    // エラーログ作成
                    LogicalErrorMessage("工事詳細台帳データ：新規行登録に失敗しました。", "登録エラー", CommonMotions.GetMethodName());
                    return false;
                }

                // 内部キーを更新する
                WhereString.Clear();                
                // The where clause is rebuilt for the source row (nDetailMax), not for the new
                // copy, so both updates below change the original row.
                WhereString.Append(LDetailDB.CreatePrimarykeyString(nBaseCode, nGroupcnt, 0, ""));
                // キーは最終のSubKeyを入れる
                WhereString.AppendFormat(" And DetailCount = {0}", nDetailMax);

                // 第一列をチェック加工済みにする
                if (!LDetailDB.UpdateFeild(WhereString.ToString(), (int)IOConstructionLedgerDetail.TableColumn.PurchaseOrderFlg, -1, false))
                {
                    // エラーログ作成
                    LogicalErrorMessage("注文書データ：業者変更フラグ更新に失敗しました。", "更新エラー", CommonMotions.GetMethodName());
                    return false;
                }

                // 変更前のデータをここで変更しておく
                if (!LDetailDB.UpdateFeild(WhereString.ToString(), (int)IOConstructionLedgerDetail.TableColumn.InvalidLine, 1, false))
                {
                    // エラーログ作成
                    LogicalErrorMessage("注文書データ：業者変更フラグ更新に失敗しました。", "更新エラー", CommonMotions.GetMethodName());
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                // Exceptions are logged only and reported as false, with no dialog.
                return false;
            }
        }

        /// <summary>
        /// 工事詳細台帳作成
        /// </summary>
        /// <param name="LDetailDB">工事詳細台帳DB</param>
        /// <param name="DataTab">注文書入力タブの参照オブジェクト</param>
        /// <returns>正常終了:true 異常終了:false</returns>
        private bool UpdateLedgerDetail(IOConstructionLedgerDetail LDetailDB, PurchaseOrderInputPage DataTab)
        {
            try
            {
                StringBuilder WhereString = new StringBuilder{};
                // Looks up the ledger construction whose group 2 rows have SourceCode equal to
                // m_ConstructionCode, together with the highest LineCount among them. The method
                // returns false when the read fails or returns no rows.
                WhereString.Append("Select");
                WhereString.Append(" ConstructionCode");
                WhereString.Append(", MAX(LineCount)");
                WhereString.Append(" From constructionledgerdetail");
                WhereString.AppendFormat(" Where GroupCount = {0}", 2);
                WhereString.AppendFormat(" And SourceCode = {0}", m_ConstructionCode);
                ArrayList list = new ArrayList { };
                if (!LDetailDB.ExecuteReader(WhereString.ToString(), ref list, false))
                {
                    return false;
                }
                if (list.Count < 1)
                {
                    return false;
                }
                // The first result row supplies nBaseCode and linecnt. CreateInsertRowData
                // advances linecnt for each row it adds.
                object[] complex = (object[])list[0];
                int nBaseCode = CommonMotions.cnvInt(complex[0]);
                int linecnt = CommonMotions.cnvInt(complex[1]);

                WhereString.Clear();
                WhereString.Append(LDetailDB.CreatePrimarykeyString(nBaseCode, 2, 0, ""));
                // nDetailCnt starts at the current maximum DetailCount and is pre-incremented for
                // each new row. For example, a maximum of 4 gives new rows 5 and 6.
                int nDetailCnt = LDetailDB.SelectMaxDetailCount(WhereString.ToString(), false);
                List<ConstructionLedgerDetail> DetailList = new List<ConstructionLedgerDetail>{};
                foreach (DataGridViewRow GetRow in DataTab.Group1DataGridView.Rows)
                {                    
                    // 削除以外の行
                    if (CommonMotions.cnvInt(GetRow.Cells[(int)DispDetailGridColumn.DataType].Value) != (int)PurchaseOrderDetail.DataTypeFlagDef.StatutoryWelfare)
                    {
                        // Statutory welfare rows are skipped. Other rows are handled only when
                        // their quantity or amount is nonzero.
                        int nCompanyCode = CommonMotions.cnvInt(GetRow.Cells[(int)DispDetailGridColumn.SourceCode].Value);             // 工種コード
                        int nVal  = CommonMotions.cnvInt(GetRow.Cells[(int)DispDetailGridColumn.Quantity].Value);               // 数量
                        int nMony = CommonMotions.cnvInt(GetRow.Cells[(int)DispDetailGridColumn.PriceValue].Value);          // 金額
                        int nCDetailCount = CommonMotions.cnvInt(GetRow.Cells[(int)DispDetailGridColumn.LedgerDetailNo].Value);     // 詳細キー
                        // 数量修正、金額修正などの行
                        if (nVal != 0 || nMony != 0)
                        {
                            // 新規に出来た行
                            if (nCDetailCount == 0)
                            {
                                // A row with no ledger detail number and a nonnegative amount gets
                                // a new ledger row. The new construction code and DetailCount are
                                // then written into the grid, so on a later pass the row takes the
                                // update branch below. A row with a negative amount and no number
                                // is left alone.
                                if (nMony >= 0)
                                {
                                    // 工事台帳詳細明細に行追加
                                    CreateInsertRowData(nBaseCode, DataTab, GetRow, ref nDetailCnt, ref linecnt, ref DetailList);
                                    // 入力値を更新する
                                    GetRow.Cells[(int)DispDetailGridColumn.SourceCode].Value = nBaseCode;
                                    GetRow.Cells[(int)DispDetailGridColumn.LedgerDetailNo].Value = nDetailCnt;
                                }
                            }
                            // 予定行（二次施工→自社施工）
                            else 
                            {
                                // A row that already has a DetailCount gets PurchaseOrderFlg 1 on
                                // the ledger row matching its SourceCode, group 2, this tab's
                                // company and that detail number.
                                WhereString.Clear();
                                WhereString.Append(LDetailDB.CreatePrimarykeyString(nCompanyCode, 0, 0, ""));
                                WhereString.AppendFormat(" AND SOURCECODE = {0}", m_ConstructionCode);
                                WhereString.AppendFormat(" AND GROUPCOUNT = {0}", 2);
                                WhereString.AppendFormat(" AND COMPANYCODE = {0}", DataTab.OrderCompanyCode);
                                // キーは最終のSubKeyを入れる
                                WhereString.AppendFormat(" AND DetailCount = {0}", nCDetailCount);

                                if (!LDetailDB.UpdateFeild(WhereString.ToString(), (int)IOConstructionLedgerDetail.TableColumn.PurchaseOrderFlg, 1, false))
                                {
                                    // エラーログ作成
                                    LogicalErrorMessage("注文書データ：注文書作成フラグ更新に失敗しました。", "更新エラー", CommonMotions.GetMethodName());
                                    return false;
                                }
                            }
                        }
                    }
                }

                // New rows are collected and inserted with a single InsertAction after the loop,
                // so an update failure above returns before any of them are written.
                if (DetailList.Count > 0)
                {
                    if ( !LDetailDB.InsertAction(DetailList, false) )
                    {
                        // エラーログ作成
                        LogicalErrorMessage("工事詳細台帳明細：データ作成に失敗しました。", "更新エラー", CommonMotions.GetMethodName());
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }


        /// <summary>
        /// 工事台帳詳細行データ生成
        /// </summary>
        /// <param name="nBaseCode">工事台帳詳細コード</param>
        /// <param name="DataTab">入力タブページ</param>
        /// <param name="CurRow">入力行</param>
        /// <param name="DetailCount">詳細コード</param>
        /// <param name="nMaxLine">現レコードセットの最終キー値</param>
        /// <param name="NewList">新規レコードセットへの参照</param>
        private void CreateInsertRowData(int nBaseCode, PurchaseOrderInputPage DataTab, DataGridViewRow CurRow, ref int DetailCount, ref int nMaxLine, ref List<ConstructionLedgerDetail> NewList)
        {
            try
            {
                ConstructionLedgerDetail ins = new ConstructionLedgerDetail{};
                // Builds one group 2 ledger row for the grid line. LineCount and DetailCount are
                // pre-incremented through the ref arguments, so the caller's counters end at the
                // values this row uses.
                ins.ConstructionCode = nBaseCode;
                ins.GroupCount = 2;
                ins.LineCount = ++nMaxLine;
                ins.FirstString = CommonMotions.cnvString(CurRow.Cells[(int)DispDetailGridColumn.FirstName].Value);
                ins.SecondString = CommonMotions.cnvString(CurRow.Cells[(int)DispDetailGridColumn.SecondName].Value);
                // ↓ここから Addition ↓
                ins.CompanyType = 1;
                ins.CompanyCode = DataTab.OrderCompanyCode;
                // CompanyName comes from the tab caption here, whereas CreateRowLedgerDetail uses
                // the subcontractor name field.
                ins.CompanyName = DataTab.EntryTab.Text;
                ins.EstimatePrice = 0;
                ins.ExecutionAmount = 0;
                ins.IndependentFlg = 1;
                ins.FixDataFlg = 0;
                ins.SalaryFlg = 0;
                ins.SalaryDays = 0;
                ins.OperatingFlg = 0;
                // SourceCode ties the row to this construction, and UpdateLedgerDetail's opening
                // query looks rows up by that value.
                ins.SourceCode = m_ConstructionCode;
                ins.PurchaseOrderFlg = 1;
                ins.InvalidLine = 0;
                ins.DetailCount = ++DetailCount;
                // ↑ここまで Addition ↑
                NewList.Add(ins);
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, and the method returns nothing the caller could
                // check.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }


        /// <summary>
        /// 再登録ケースにより、注文書の状態を判定する
        /// </summary>
        /// <param name="BeforeCode">該当したコード</param>
        /// <param name="DataTab">入力タブを元に判定する</param>
        /// <returns>true:再編集   false:新規判定</returns>
        private bool ChangeCompanyTab(PurchaseOrderInputPage DataTab, ref int BeforeCode)
        {
            try
            {
                // Scans m_ChangeCompany for an entry whose value equals the tab's company code.
                // The first match returns true and puts its key in BeforeCode; with no match,
                // BeforeCode is unchanged and false is returned. For example, an entry 12→34 with
                // tab company 34 gives true and BeforeCode 12.
                bool bRetFlg = false;
                foreach (KeyValuePair<int, int> Chg in m_ChangeCompany)
                {
                    if (DataTab.OrderCompanyCode == Chg.Value)
                    {
                        bRetFlg = true;
                        BeforeCode = Chg.Key;
                        break;
                    }
                }
                return bRetFlg;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }
    }
}
