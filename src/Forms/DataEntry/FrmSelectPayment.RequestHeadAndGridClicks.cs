/*
 * Handles the deposit-entry side of the payment selection form. It recomputes a request header's
 * unpaid amount from the database and pushes per-construction deposit totals into the construction
 * ledger. It also handles the main grid's double-clicks (deposit entry, deposit selection,
 * toggling staff confirmation), shows the sum and average of the selected cells on mouse-up, and
 * renumbers deposit detail rows. The methods share the in-memory list m_depositOrderers, which
 * several of them index with the grid's row index, and the m_isDirty flag that marks unsaved
 * edits. Each method catches every exception and logs it through logger, so callers see only a
 * false, zero or silent return.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Design;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Text;
using ProcessManagement.Common;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmSelectPayment : Form
    {
        /// <summary>
        /// 請求ヘッダー更新処理
        /// </summary>
        /// <param name="ioDepositDataDetail"></param>
        /// <param name="ioReqHead"></param>
        /// <param name="RequestNo"></param>
        /// <param name="bMyData"></param>
        /// <param name="TargetDate"></param>
        /// <param name="OrderNo"></param>
        /// <returns></returns>
        private bool UpdateRequestHead(DB.IOAccess.IODepositDataDetail ioDepositDataDetail, DB.IOAccess.IORequestHead ioReqHead, int RequestNo, bool bMyData, int TargetDate = 0, int OrderNo = 0)
        {
            // Returns true only when both the read and the update succeed; any failed step or
            // exception returns false, and nothing is rolled back here.
            try
            {
                // Left join, so a request header with no deposit details still yields a row, with
                // the B columns empty. Columns 0–4 are the detail keys, 5–10 the amounts that
                // reduce the balance, and 11 the request total.
                var oWhere = new StringBuilder();
                oWhere.Append("Select");
                oWhere.Append(" B.ORDERERSDIVISION");
                oWhere.Append(", B.ORDERERSCODE");
                oWhere.Append(", B.REQUESTNO");
                oWhere.Append(", B.TARGETDATE");
                oWhere.Append(", B.ORDERNO");
                oWhere.Append(", B.DEPOSITAMOUNT");
                oWhere.Append(", B.TAXAMOUNT");
                oWhere.Append(", B.DISCOUNTAMOUNT");
                oWhere.Append(", B.CNSTRPRICE");
                oWhere.Append(", B.FEES");
                oWhere.Append(", B.OTHERADJUSTMENTS");
                oWhere.Append(", A.REQUESTTOTALAMOUNT");
                oWhere.Append(" From requesthead As A");
                oWhere.Append("      Left Join depositdatadetail As B");
                oWhere.Append("             On B.REQUESTNO = A.REQUESTNO");
                // RequestNo is an int, so the formatted value can only be digits.
                oWhere.AppendFormat(" Where A.REQUESTNO = {0}", RequestNo);
                var retArrayLists = new ArrayList();
                // The last argument passed to ExecuteReader is false, both here and in the
                // ExecuteNonQuery call below.
                if (!ioDepositDataDetail.ExecuteReader(oWhere.ToString(), ref retArrayLists, false))
                {
                    return false;
                }

                // Only nPrimaryKeys[3] (target date) and nPrimaryKeys[4] (order number) are read
                // by the filter below. The array is cleared on each row so no value carries over.
                int[] nPrimaryKeys = new int[5];
                long lTotal = 0;
                long lUnpaidAmount = 0;
                // If the query returns no rows, lUnpaidAmount and lTotal both stay 0, and the
                // update writes an unpaid amount of 0.
                foreach (object[] objrow in retArrayLists)
                {
                    Array.Clear(nPrimaryKeys, 0, nPrimaryKeys.Length);
                    nPrimaryKeys[0] = objrow[0].cnvInt();
                    nPrimaryKeys[1] = objrow[1].cnvInt();
                    nPrimaryKeys[2] = objrow[2].cnvInt();
                    nPrimaryKeys[3] = objrow[3].cnvInt();
                    nPrimaryKeys[4] = objrow[4].cnvInt();
                    // Every row repeats the same header total through the join, so the last row's
                    // value is the one used.
                    lUnpaidAmount = objrow[11].cnvLong();
                    // With bMyData true, every detail row is counted. With bMyData false, the row
                    // whose target date and order number match TargetDate/OrderNo is skipped, so
                    // the balance is computed without that one detail.
                    if ((bMyData || (nPrimaryKeys[3] != TargetDate || nPrimaryKeys[4] != OrderNo)))
                    {
                        // Example: total 100000 and two details with deposit 30000 and 20000,
                        // other amounts 0. Counting both gives unpaid 50000; skipping the second
                        // gives 70000.
                        lTotal += objrow[5].cnvLong();
                        lTotal += objrow[6].cnvLong();
                        lTotal += objrow[7].cnvLong();
                        lTotal += objrow[8].cnvLong();
                        lTotal += objrow[9].cnvLong();
                        lTotal += objrow[10].cnvLong();
                    }
                }

                oWhere.Clear();
                oWhere.Append("UPDATE RequestHead");
                // A negative value is written as is when the details exceed the request total.
                oWhere.AppendFormat(" SET UNPAIDAMOUNT = {0}", (lUnpaidAmount - lTotal));
                oWhere.Append(", UpdateDate = NOW()");
                // CreatePrimarykeyString supplies the clause that limits the update to this
                // RequestNo.
                oWhere.Append(ioReqHead.CreatePrimarykeyString(RequestNo));

                if (!ioReqHead.ExecuteNonQuery(oWhere.ToString(), false))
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
        /// 台帳計上先の更新 下請費
        /// </summary>
        /// <param name="LedgerDB"></param>
        /// <param name="ExecDB"></param>
        /// <param name="nConstrCode"></param>
        private void CalcOrderToLedger(DB.IOAccess.IOConstructionLedger LedgerDB, DB.IOAccess.IOConstructionLedgerExcute ExecDB, int nConstrCode)
        {
            // An exception is only logged, so the ledger may be left without this update and the
            // caller is not told.
            try
            {
                // 台帳工事計上先消込　構成伝票の金額計　工事コード
                long lLedgerAdditionalTarget =
                    m_depositOrderers.Where(x => x.KB == 2 && x.Requests[0].ConstructionCode == nConstrCode && x.DepositDetails[0].RequestNo > 0)
                        .Sum(y => y.DepositDetails[0].DepositAmount + y.DepositDetails[0].DiscountAmount);

                // Divisor of one plus the value from GetConSumptionTax; with 0.10 it is 1.10, so a
                // construction price of 11000 contributes 10000.
                decimal st = 1.00m + GetConSumptionTax();
                decimal cmn = 0m;
                cmn = m_depositOrderers.Where(x => x.KB == 2 && x.Requests[0].ConstructionCode == nConstrCode && x.DepositDetails[0].RequestNo > 0)
                        .Sum(y => y.DepositDetails[0].CnstrPrice);
                // Construction price, fees and other adjustments are each divided and rounded on
                // their own. The result can therefore differ by a unit from dividing their
                // combined sum once.
                lLedgerAdditionalTarget += CommonMotions.cnvRound((double)(cmn / st));

                cmn = m_depositOrderers.Where(x => x.KB == 2 && x.Requests[0].ConstructionCode == nConstrCode && x.DepositDetails[0].RequestNo > 0)
                        .Sum(y => y.DepositDetails[0].Fees);
                lLedgerAdditionalTarget += CommonMotions.cnvRound((double)(cmn / st));

                // その他調整
                cmn = m_depositOrderers.Where(x => x.KB == 2 && x.Requests[0].ConstructionCode == nConstrCode && x.DepositDetails[0].RequestNo > 0)
                        .Sum(y => y.DepositDetails[0].OtherAdjustments);
                lLedgerAdditionalTarget += CommonMotions.cnvRound((double)(cmn / st));

                // The target month is taken from the combo box text as shown, not from a stored
                // numeric month.
                string sTargetDate = cbTargetMonth.Text;

                bool bConstroction = true;

                // The single combined amount goes into the CallingDetails ledger group, with
                // bConstroction set to true.
                ClsChangeLedgerData.ModifyExecuteValue(LedgerDB, ExecDB, nConstrCode, sTargetDate, lLedgerAdditionalTarget, (int)LedgerGroupCount.CallingDetails, bConstroction);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事単位で数値集計
        /// </summary>
        /// <param name="ConstrCode"></param>
        /// <returns></returns>
        private long SumConstrCodeToAll(int ConstrCode)
        {
            // Returns 0 on exception, which looks the same to the caller as a real total of zero.
            try
            {
                // 入金明細入力の入力した合計（自社・他社）
                long lConstrCodeSum =
                    m_depositOrderers.Where(x => x.KB == 2 && x.Requests[0].ConstructionCode == ConstrCode)
                        .Sum(y => y.DepositDetails[0].DepositAmount + y.DepositDetails[0].DiscountAmount + y.DepositDetails[0].CnstrPrice + y.DepositDetails[0].Fees + y.DepositDetails[0].OtherAdjustments);

                return lConstrCodeSum;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 入金明細にデータを設定する
        /// </summary>
        /// <param name="depositOrderer"></param>
        /// <param name="SetDetail"></param>
        private void SetEntryDataDepositDetail(DepositOrderer depositOrderer, ref ProcessManagement.DataModel.DepositDataDetail SetDetail)
        {
            // Copies only from the orderer's first detail, so a DepositDetails list with no
            // entries throws. The error is logged and SetDetail is left partly filled.
            try
            {
                DepositDetail topRec = depositOrderer.DepositDetails[0];

                SetDetail.OrderersDivision = depositOrderer.OrderersDivision;
                SetDetail.OrderersCode = depositOrderer.OrderersCode;
                // Target date comes from the form's selected month, not from the detail record.
                SetDetail.TargetDate = m_Select_TargetDate;  // 相手は処理月の動いた値   

                SetDetail.RequestNo = topRec.RequestNo;
                SetDetail.OrderNo = topRec.OrderNo;

                SetDetail.DepositMonth = topRec.DepositMonth;
                SetDetail.SeqNo = topRec.SeqNo;
                SetDetail.DepositAmount = topRec.DepositAmount;
                SetDetail.TaxAmount = topRec.TaxAmount;
                SetDetail.DiscountAmount = topRec.DiscountAmount;
                SetDetail.CnstrPrice = topRec.CnstrPrice;
                SetDetail.Fees = topRec.Fees;
                SetDetail.OtherAdjustments = topRec.OtherAdjustments;
                SetDetail.DifferenceAmount = topRec.DifferenceAmount;
                SetDetail.ConfirmationPersonCode = topRec.ConfirmationPersonCode;
                // ConfirmationDate is held as a string on the detail and converted here to the
                // model's date form.
                SetDetail.ConfirmationDate = CommonMotions.cnvDate(topRec.ConfirmationDate);
                SetDetail.ConfirmationEndFlg = topRec.ConfirmationEndFlg;
                SetDetail.Note = topRec.Note;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 担当者確認ダブルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoubleCellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Negative row index means the header row was clicked; there is no record to act
                // on.
                if (e.RowIndex < 0)
                {
                    return;
                }

                var oRow = dgvMaster.Rows[e.RowIndex];
                var oCells = oRow.Cells;

                int r = e.RowIndex;
                // Column 1 must hold a non-zero value for any action. The same column is read
                // again below as TargetMonth.
                int cmn = CommonMotions.cnvInt(oCells[1].Value);//工事コード

                // The RowIndex == -1 check repeats the earlier guard; in effect only the zero
                // value of column 1 stops the click here.
                if (e.RowIndex == -1 || cmn == 0)
                {
                    return;
                }

                // 入出金区分が出金は更新しない
                if (CommonMotions.cnvInt(oRow.Cells[0].Value) == 4)
                {
                    return;
                }

                // 依頼相手/ 入金予定
                switch (e.ColumnIndex)
                {
                    // Columns 7–15 open deposit entry for the orderer of this row.
                    case 7:  // 依頼相手（工務）　7 
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15: // 入金予定（工務）　15

                        // 工務以外の時は編集できない
                        if (!(CommonMotions.LoginUserSecurity.GeneralAffairs == 1) && m_UserInfo.m_Type != 0)
                        {
                            return;
                        }

                        // 既に編集していたら
                        if (m_isDirty)
                        {
                            // Answering Yes continues without saving, and pending edits stay only
                            // in memory.
                            if (MessageBox.Show("データに変更があります、登録せずに入金入力を行いますか？",
                                           "終了確認",
                                           MessageBoxButtons.YesNo,
                                           MessageBoxIcon.Warning) == DialogResult.No)
                            {
                                return;
                            }
                        }

                        int OrderesDivision = CommonMotions.cnvInt(oCells[2].Value);    //発注者区分
                        int OrderesCode = CommonMotions.cnvInt(oCells[3].Value);        //発注者コード
                        int TargetMonth  = CommonMotions.cnvInt(oCells[1].Value);         //対象年月

                        // The row index is passed along so EntryDeposit knows which grid row was
                        // clicked.
                        this.EntryDeposit(OrderesDivision, OrderesCode, TargetMonth, r);

                        break;
                    case 28:  // 入金明細の選択
                    case 29:
                        // DepositSelSelection works from dgvMaster.CurrentRow, not from
                        // e.RowIndex.
                        DepositSelSelection();
                        break;
                    // 入金確認クリック
                    case 46:
                        // Column 46 toggles staff confirmation for the deposit on this row.
                        UnsetErrorDisp();

                        // 工事ごとに権限が違うユーザーはデータの権限を確認する
                        if (m_UserInfo.m_Type != 0)
                        {
                            // Users with m_Type other than 0 need permission for the value in
                            // column 39 of the clicked row.
                            if (!CommonMotions.DataPermission(CommonMotions.cnvInt(dgvMaster[39, e.RowIndex].Value)))
                            {
                                return;
                            }
                        }

                        DepositOrderer parentsRec = FindDepositOrderer(e.RowIndex);
                        if (parentsRec == null)
                        {
                            return;
                        }

                        // Reads m_depositOrderers with the grid row index, so it relies on list
                        // position i matching grid row i.
                        DepositDetail topRec = m_depositOrderers[e.RowIndex].DepositDetails[0];
                        if (topRec == null)
                        {
                            return;
                        }

                        if (!CheckStaffApproval(e.RowIndex, topRec))
                        {
                            return;
                        }

                        // 確認の状態
                        int intConfirmationEndFlg = CommonMotions.cnvInt(dgvMaster[41, e.RowIndex].Value);

                        // Column 41 holds the current confirmation flag. Values other than 0 or 1
                        // do nothing in this switch, but m_isDirty is still set below.
                        switch (intConfirmationEndFlg)
                        {
                            case 0:
                                // 確認終了でない場合の処理
                                if (MessageBox.Show("担当者確認を登録しますか？",
                                                    "担当者確認",
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Warning) == DialogResult.No)
                                {
                                    return;
                                }

                                // Sets confirmation on every orderer entry that shares this
                                // request, then refreshes the clicked row's display.
                                SetConfirmationEnd(parentsRec, true);

                                this.UpdateDepositOrdererRows(parentsRec, e.RowIndex, true);

                                break;
                            case 1:
                                // 確認終了している場合の処理
                                if (MessageBox.Show("担当者確認を外しますか？",
                                                "担当者確認",
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Warning) == DialogResult.No)
                                {
                                    return;
                                }

                                SetConfirmationEnd(parentsRec, false);

                                this.UpdateDepositOrdererRows(parentsRec, e.RowIndex, true);

                                break;
                        }

                        // Marks unsaved changes, so a later deposit entry or selection first asks
                        // whether to go on without saving.
                        m_isDirty = true;

                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 複数行の確認処理を設定する
        /// </summary>
        /// <param name="ParentsRec"></param>
        /// <param name="nOn"></param>
        private void SetConfirmationEnd(DepositOrderer ParentsRec, bool nOn)
        {
            // Works only on in-memory records; nothing is written to the database here.
            try
            {
                int nOrderersDivision = ParentsRec.OrderersDivision;
                int nOrderersCode = ParentsRec.OrderersCode;

                // Only the orderer's first detail and first request are read, so an empty list
                // throws and is logged.
                DepositDetail topRec = ParentsRec.DepositDetails[0];
                int nRequestNo = topRec.RequestNo;

                int nConstructionPersonCode = ParentsRec.Requests[0].ConstructionPersonCode;

                // Matches every entry of the same orderer whose first detail has the same request
                // number. One toggle therefore applies to all detail lines of a request. The Count
                // > 0 check skips entries without details.
                DepositOrderer[] orderArray =
                    m_depositOrderers.Where(x => x.OrderersDivision == nOrderersDivision && 
                                                 x.OrderersCode == nOrderersCode && 
                                                 x.DepositDetails.Count > 0 &&
                                                 x.DepositDetails[0].RequestNo == nRequestNo).ToArray();

                string ConfirmationDate = string.Empty;
                // Index 0 holds the confirmation flag, index 1 the confirming person code.
                int[] intConfirmationEndFlg = new int[] { 0, 0 };

                if (nOn)
                {
                    // "/" in a custom .NET date format is replaced by the current culture's date
                    // separator.
                    ConfirmationDate = DateTime.Now.ToString("yyyy/MM/dd");

                    intConfirmationEndFlg[0] = 1;

                    //管理者の場合はは工事担当者
                    if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode)
                    {
                        intConfirmationEndFlg[1] = nConstructionPersonCode;
                    }
                    else
                    {
                        intConfirmationEndFlg[1] = CommonMotions.LoginUserData.PersonCode;
                    }
                }
                else
                {
                    // Turning confirmation off clears the date, flag and person together.
                    ConfirmationDate = string.Empty;
                    intConfirmationEndFlg[0] = 0;
                    intConfirmationEndFlg[1] = 0;
                }

                // 担当者確認
                foreach (DepositOrderer depositOrderer in orderArray)
                {
                    depositOrderer.DepositDetails[0].ConfirmationDate = ConfirmationDate;
                    depositOrderer.DepositDetails[0].ConfirmationEndFlg = intConfirmationEndFlg[0];
                    depositOrderer.DepositDetails[0].ConfirmationPersonCode = intConfirmationEndFlg[1];
                    // Editted marks each changed detail as modified in memory.
                    depositOrderer.DepositDetails[0].Editted = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// MouseUpイベントは合計などの計算を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridMouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The sender must be a DataGridViewEX; any other sender throws and is logged.
                ProcessManagement.Forms.CustomControls.DataGridViewEX oCustomGrid = (ProcessManagement.Forms.CustomControls.DataGridViewEX)sender;

                // ステータスバーの下に表示されているラベルクリア
                lblCellTotal.Text = string.Empty;

                // 画面上で選択された範囲内の数値の計算を行う。
                double dbCellTotal = 0;
                int nCellCount = 0;
                int nCellNumericCount = 0;
                foreach (DataGridViewCell oCell in oCustomGrid.SelectedCells)
                {
                    // Null and blank cells are skipped. Every other selected cell counts toward
                    // nCellCount and the total, but only cells passing chkNumeric count toward the
                    // average's divisor.
                    if (!oCustomGrid.Rows[oCell.RowIndex].Cells[oCell.ColumnIndex].chkObjectIsNull() &&
                        !oCustomGrid.Rows[oCell.RowIndex].Cells[oCell.ColumnIndex].Value.chkCellBlank())
                    {
                        nCellCount++;
                        dbCellTotal += CommonMotions.cnvDouble(oCustomGrid.Rows[oCell.RowIndex].Cells[oCell.ColumnIndex].Value);
                        if (oCustomGrid.Rows[oCell.RowIndex].Cells[oCell.ColumnIndex].Value.chkNumeric(false))
                        {
                            nCellNumericCount++;
                        }
                    }
                }

                // The figure is shown only for a selection of two or more non-blank cells with a
                // non-zero total and at least one numeric cell.
                if (nCellCount > 1 && dbCellTotal != 0 && nCellNumericCount > 0)
                {

                    // A whole total is shown with thousands separators and no decimals; a total
                    // with a fraction is shown with two decimals instead.
                    string sw = CommonMotions.cnvTruncate(dbCellTotal).ToString("#,#");
                    if ((dbCellTotal - Math.Floor(dbCellTotal)) != 0)
                    {
                        sw = dbCellTotal.ToString("#,#.00");
                    }

                    // Example: cells 1000 and 2500.5 give count 2, total "3,500.50" and average
                    // truncate(1750.25) = "1,750". These are placed into the s_CalculateCellFormat
                    // template as average, count and total.
                    string sw1 = string.Format(CommonDefine.s_CalculateCellFormat,
                                                    CommonMotions.cnvTruncate(dbCellTotal / nCellNumericCount).ToString("#,#"),
                                                    nCellCount.ToString("#,#"),
                                                    sw);

                    lblCellTotal.Text = sw1;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 入金を選択したときのロジック
        /// </summary>
        private void DepositSelSelection()
        {
            try
            {
                // The list is indexed by the current grid row, so it relies on the grid rows
                // lining up with m_depositOrderers.
                int depositOrdererIndex = dgvMaster.CurrentRow.Index;
                // Details already confirmed by staff cannot be reassigned; confirmation must be
                // removed first.
                if (m_depositOrderers[depositOrdererIndex].DepositDetails[0].ConfirmationEndFlg != 0)
                {
                    MessageBox.Show("入金確認済みのデータは編集できません。",
                                     "選択エラー",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);

                    return;
                }

                // The row must have a request number of 1 or more.
                if (m_depositOrderers[depositOrdererIndex].Requests[0].RequestNo < 1)
                {
                    MessageBox.Show("請求行を選択してください。",
                                     "選択エラー",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);

                    return;
                }
                
                // 編集していたら
                if (m_isDirty)
                {
                    // 編集し登録せずに請求書編集を起動する場合は
                    if (MessageBox.Show("データに変更があります、登録せずに入金入力を行いますか？",
                                        "終了確認", 
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return;
                    }
                }

                //請求月
                int nRequestMonth = m_depositOrderers[depositOrdererIndex].RequestMonth;
                // A zero request month returns silently, with no message.
                if (dgvMaster.CurrentCell.RowIndex == -1 || nRequestMonth == 0)
                {
                    return;
                }

                string sBillCreationDate = m_depositOrderers[depositOrdererIndex].Requests[0].BillCreationDate;
                string sConstructionName = m_depositOrderers[depositOrdererIndex].Requests[0].ConstructionName;
                int nSeqNo = m_depositOrderers[depositOrdererIndex].DepositDetails[0].SeqNo;

                StringBuilder strMessage = new StringBuilder();
                strMessage.AppendFormat("請\u3000求\u3000日：{0}\r\n", sBillCreationDate);
                strMessage.AppendFormat("請求工事名：{0}\r\n", sConstructionName);
                strMessage.Append("に入金明細を");

                bool isAdding = false;
      
                // 入金明細がない場合は設定
                if (nSeqNo < 1)
                {
                    strMessage.Append("設定します。");
                    if (MessageBox.Show(strMessage.ToString(),
                                            "選択確認",
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Asterisk) != DialogResult.Yes)
                    {
                        return;
                    }
                }
                else
                {
                    strMessage.Append("設定・追加します。\r\n");
                    strMessage.Append("\u3000設定は選択した入金を置き換えます。\r\n");
                    strMessage.Append("\u3000追加は入金を追加します。\r\n");

                    //入金明細がある場合は設定・追加
                    var cm = new ProcessManagement.Forms.CustomControls.BtnTextCustomMessageBox();
                    cm.ButtonText.Yes = "設　定";
                    cm.ButtonText.No = "追　加";
                    cm.ButtonText.Cancel = "キャンセル";

                    var drr = cm.Show(strMessage.ToString(),
                                                   "追加確認",
                                                   MessageBoxButtons.YesNoCancel,
                                                   MessageBoxIcon.Asterisk);

                    if (drr == DialogResult.Cancel)
                    {
                        return;
                    }
                    else if (drr == DialogResult.Yes)
                    {
                        isAdding = false;
                    }
                    else if (drr == DialogResult.No)
                    {
                        isAdding = true;
                    }
                }

                int nOrderersDivision = m_depositOrderers[depositOrdererIndex].OrderersDivision;  //発注者区分
                int nOrderersCode = m_depositOrderers[depositOrdererIndex].OrderersCode;          //発注者コード

                int nTargetDate = m_depositOrderers[depositOrdererIndex].RequestMonth;      //処理月
                // The grid row index is what gets passed as the order-number argument of
                // SelectDeposit.
                int nOrderNo = dgvMaster.CurrentRow.Index;       //選択行

                SelectDeposit(nOrderersDivision, nOrderersCode, nTargetDate, nOrderNo, isAdding);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 入金伝票行の入金明細行を修正したときに順番を発行
        /// </summary>
        /// <param name="nOrderesDivision"></param>
        /// <param name="nOrderesCode"></param>
        /// <param name="RequestNo"></param>
        private void ReNumberDetailOrderNo(int nOrderesDivision, int nOrderesCode, int RequestNo)
        {
            // Renumbers both the in-memory details and the grid's order column. The two stay in
            // step only if ordering by No and by grid column 6 give the same sequence.
            try
            {
                // Same orderer and request, KB == 2 only, sorted by No.
                List<DepositOrderer> DepositOrdererList =
                    m_depositOrderers.Where(x => x.KB == 2 && x.OrderersDivision == nOrderesDivision && x.OrderersCode == nOrderesCode && x.DepositDetails[0].RequestNo == RequestNo).OrderBy(y => y.No).ToList();

                int nCount = 1;
                foreach (DepositOrderer depositOrderer in DepositOrdererList)
                {
                    // Order numbers restart at 1 with no gaps.
                    depositOrderer.DepositDetails[0].OrderNo = nCount++;

                    // 新規データでない場合は、順番が前より小さくなれば消去対象とする
                    if (!depositOrderer.DepositDetails[0].Added && depositOrderer.DepositDetails[0].OrderNo < depositOrderer.DepositDetails[0].OrderNo_Prev)
                    {
                        SetDeleteDepositDetail(depositOrderer);
                    }
                }


                // Grid rows are matched on column 0 (KB 2), columns 2 and 3 (orderer), and column
                // 24 (request number), then sorted by column 6.
                List<DataGridViewRow> RowList =
                    dgvMaster.Rows.Cast<DataGridViewRow>().Where(x => x.Cells[0].Value.cnvInt() == 2 && x.Cells[2].Value.cnvInt() == nOrderesDivision && x.Cells[3].Value.cnvInt() == nOrderesCode && x.Cells[24].Value.cnvInt() == RequestNo).OrderBy(y => y.Cells[6].Value.cnvInt()).ToList();

                nCount = 1;
                foreach (DataGridViewRow oRow in RowList)
                {
                    // Column 25 receives the new 1-based order number.
                    oRow.Cells[25].Value = nCount++;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
    }
}
