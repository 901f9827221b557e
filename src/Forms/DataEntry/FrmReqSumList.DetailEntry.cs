/*
 * Saves the edited rows of the billing-detail grid to the database in one pass. DataEntryProcess
 * opens five data accessors, each with its own transaction, and walks the unapproved rows in
 * company, sequence and line order. Each changed row is sent, by its RowState cell, to add, modify
 * or delete helpers for billing details, payment details and the construction ledger execution
 * data. Billing details are soft-deleted through DeleteFlg, and an add may revive a soft-deleted
 * record; payment details are removed outright, and a modify inserts one when none exists. The
 * add, modify and delete helpers report failure as a false return plus an error code, which
 * DataEntryProcess turns into an exception, a rollback and a message box.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ProcessManagement.Forms.CustomControls;
using System.Collections.Generic;
using ProcessManagement.Common;
using System.Text;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using System.Data;
using System.Linq;
using System.Data.Common;
using log4net;
using log4net.Config;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 請求詳細表データ確認クラス
    /// </summary>
    public partial class FrmReqSumList : Form
    {
        #region データエントリー

        /// <summary>
        /// データ登録
        /// ＋Voidなし（以下）
        /// </summary>
        /// <param name="bLinking">リンク動作か？</param>
        /// <returns>True=正常終了、False=異常終了</returns>
        private bool DataEntryProcess(bool bLinking = false)
        {
            // These accessors are created once per save and passed to every helper below for each
            // read, lock and write, so all statements of one save go through the same five
            // objects.
            IOBillingDataDetail IoBdD = new IOBillingDataDetail();
            IOPaymentDataDetail IoPdD = new IOPaymentDataDetail();
            IOConstructionLedgerDetail IoDetail = new IOConstructionLedgerDetail();
            IOConstructionLedgerExcute IoConstExc = new IOConstructionLedgerExcute();
            IOMSubContractor IoMSubC = new IOMSubContractor();

            // Layout is suspended for the whole save so the cell writes made below (OverValue,
            // RowState) do not relayout the grid row by row; the finally block resumes it on every
            // return path.
            DataGridViewEX DgvData = dgvData;
            DgvData.SuspendLayout();
            try
            {
                // The bar is shown and zeroed here; its real Maximum is set only once the selected
                // row set is known.
                ProgressBarCtrl(true);
                DataProgressBar.Value = 0;
                DataProgressBar.Minimum = 0;
                DataProgressBar.Maximum = 0;

                // Each accessor is connected and its transaction begun before any row is read; an
                // exception here skips the inner catch and reaches the outer one, which only logs,
                // while the finally block still calls commit and close on each accessor.
                IoBdD.connect();
                IoBdD.beginTran();
                IoPdD.connect();
                IoPdD.beginTran();
                IoDetail.connect();
                IoDetail.beginTran();
                IoConstExc.connect();
                IoConstExc.beginTran();
                IoMSubC.connect();
                IoMSubC.beginTran();

                // Only rows with ApprovalEndFlg 0 whose RowState cell does not convert to 2 are
                // saved, and they are sorted by CompanyCode, SeqNo and LineCount, which is the
                // order in which new sequence and line numbers are handed out.
                var ListRow = from y in DgvData.Rows.Cast<DataGridViewRow>()
                              where (CommonMotions.cnvInt(y.Cells[(int)DispColumn.ApprovalEndFlg].Value) == 0 && CommonMotions.cnvInt(y.Cells[(int)DispColumn.RowState].Value) != 2)
                              orderby y.Cells[(int)DispColumn.CompanyCode].Value, y.Cells[(int)DispColumn.SeqNo].Value, y.Cells[(int)DispColumn.LineCount].Value
                              select y;
                // ToArray fixes the selection once, so the later writes to RowState cells cannot
                // change which rows the loop and the final reset see.
                var AddRows = ListRow.ToArray();

                //////連番・行番号の命名をリセットする
                SetGroupingNameReset(AddRows);

                // One step per grid row plus six: 10 grid rows give a Maximum of 16, or 32 when
                // bLinking doubles it. This method itself advances the bar once per changed row
                // and up to three times after the loop.
                DataProgressBar.Maximum = DgvData.RowCount + 6;
                if (bLinking)
                {
                    DataProgressBar.Maximum = DataProgressBar.Maximum * 2; //（対となる）実行データも処理する分で倍率かける
                }

                DataProgressBar.Value = 0;

                Dictionary<int, int> dicSeqNo = new Dictionary<int, int>();
                try
                {
                    int nCompanyCodeWork = CommonMotions.cnvInt(this.cmbTargetMonth.SelectedValue);

                    foreach (DataGridViewRow CurRow in AddRows)
                    {
                        // The RowState cell, turned into a DataRowState by cnvRowState, picks the
                        // branch in the switch below; Unchanged rows are not written.
                        DataRowState rowState = cnvRowState(CurRow.Cells[(int)DispColumn.RowState].Value);
                        int nCompanyCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.CompanyCode].Value);//社番
                        int nCnstrCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.GenbaCode].Value);//工事台帳コード
                        int nSeqNo = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.SeqNo].Value);//連番
                        int nLineCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LineCount].Value);//行番号

                        // A row with no sequence number gets one from GetMaxPlusSeqNo. The value
                        // goes only into the records built by the helpers; the grid cell still
                        // holds 0, and the helpers build their lookup keys from the cell.
                        if (nSeqNo == 0 && nCompanyCode > 0)
                        {
                            //連番(New)
                            nSeqNo = GetMaxPlusSeqNo(IoBdD, nCompanyCode, false);
                        }
                        // Line numbers are allotted per construction code in the same way; a row
                        // whose construction code is 0 keeps line number 0.
                        if (nLineCount == 0 && nCnstrCode > 0)
                        {
                            //行番号(New)
                            nLineCount = GetMaxPlusLineCount(IoBdD, nCnstrCode, false);
                        }

                        // Ledger row and column positions; together with a positive construction
                        // code they decide below whether the ledger execution data is also
                        // written.
                        int nRowPt = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LedgerDetailNo].Value);
                        int nColPt = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LedgerColNo].Value);

                        // Filled by the helpers through ref and handed to CreateEntryErrorMsg: 1
                        // select failure or exception, 2 duplicate key, 3 record not found, 4
                        // insert failure, 5 update failure, 6 delete failure, 7 row lock failure.
                        int nErrorCode = 0;
                        // Unchanged rows are skipped entirely and do not advance the progress bar.
                        if (rowState != DataRowState.Unchanged)
                        {
                            switch (rowState)
                            {
                                // New row: insert the billing detail or revive a soft-deleted one,
                                // then insert the payment detail, then update the ledger execution
                                // data with the delete flag false.
                                case DataRowState.Added:
                                    if (!AddBillingDataDetail(IoBdD, IoDetail, CurRow, ref nErrorCode, nSeqNo, nLineCount))
                                    {
                                        // Throwing stops the loop at the first failing row and
                                        // passes control to the inner catch, which rolls back and
                                        // reports the message.
                                        throw new Exception(CreateEntryErrorMsg(nErrorCode, "業務請求明細データ", ""));
                                    }
                                    if (!AddPaymentDataDetail(IoPdD, CurRow, ref nErrorCode, nSeqNo, nLineCount))
                                    {
                                        throw new Exception(CreateEntryErrorMsg(nErrorCode, "支払明細データ", ""));
                                    }

                                    // Ledger execution data is written only when construction
                                    // code, ledger row and ledger column are all positive; other
                                    // rows save only billing and payment details.
                                    if (nCnstrCode > 0 && nRowPt > 0 && nColPt > 0)
                                    {
                                        if (!ModConstructionLedgerExcute(IoDetail, IoConstExc, IoMSubC, CurRow, false, ref nErrorCode))
                                        {
                                            throw new Exception(CreateEntryErrorMsg(nErrorCode, "工事詳細台帳実行データ", "更新登録"));
                                        }
                                    }
                                    break;
                                // Modified row: the billing detail must already exist and be
                                // undeleted, while the payment detail is updated or, if missing,
                                // inserted.
                                case DataRowState.Modified:
                                    if (!ModifyBillingDataDetail(IoBdD, IoDetail, CurRow, ref nErrorCode, nSeqNo, nLineCount))
                                    {
                                        throw new Exception(CreateEntryErrorMsg(nErrorCode, "業務請求明細データ", ""));
                                    }
                                    if (!ModifyPaymentDataDetail(IoPdD, CurRow, ref nErrorCode, nSeqNo, nLineCount))
                                    {
                                        throw new Exception(CreateEntryErrorMsg(nErrorCode, "支払明細データ", ""));
                                    }

                                    if (nCnstrCode > 0 && nRowPt > 0 && nColPt > 0)
                                    {
                                        if (!ModConstructionLedgerExcute(IoDetail, IoConstExc, IoMSubC, CurRow, false, ref nErrorCode))
                                        {
                                            throw new Exception(CreateEntryErrorMsg(nErrorCode, "工事詳細台帳実行データ", "更新登録"));
                                        }
                                    }
                                    break;
                                // Deleted row: the billing detail is flagged deleted, the payment
                                // detail is removed, and ModConstructionLedgerExcute is called
                                // with true, the only branch that passes true.
                                case DataRowState.Deleted:
                                    if (!DeleteBillingDataDetail(IoBdD, CurRow, ref nErrorCode, nSeqNo, nLineCount))
                                    {
                                        throw new Exception(CreateEntryErrorMsg(nErrorCode, "業務請求明細データ", ""));
                                    }
                                    if (!DeletePaymentDataDetail(IoPdD, CurRow, ref nErrorCode))
                                    {
                                        throw new Exception(CreateEntryErrorMsg(nErrorCode, "支払明細データ", ""));
                                    }

                                    if (nCnstrCode > 0 && nRowPt > 0 && nColPt > 0)
                                    {
                                        if (!ModConstructionLedgerExcute(IoDetail, IoConstExc, IoMSubC, CurRow, true, ref nErrorCode))
                                        {
                                            throw new Exception(CreateEntryErrorMsg(nErrorCode, "工事詳細台帳実行データ", "削除登録"));
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                            // One progress step per changed row.
                            DataProgressBar.Value++;
                            DataProgressBar.Update();
                        } // 変更有り

                    } // 各Row

                    DataProgressBar.Value++;
                    DataProgressBar.Update();

                    // With an empty selection the method returns true here; the finally block
                    // still commits and closes, and ResetNo is not called on this path.
                    if (AddRows.Count<DataGridViewRow>() < 1)
                    {
                        return true;
                    }

                    // Next, the RowState cell of each saved row is set to DataRowState.Unchanged.
                    // The select holds an assignment that runs only because ToList forces the
                    // query, and its filter repeats the one used to build AddRows, so each row in
                    // AddRows is reset.
                    DataProgressBar.Value++;
                    DataProgressBar.Update();
                    ////全部Insert APP 済
                    (from x in AddRows.AsEnumerable()
                     where CommonMotions.cnvInt(x.Cells[(int)DispColumn.RowState].Value) != 2
                     select x.Cells[(int)DispColumn.RowState].Value = DataRowState.Unchanged).ToList();

                    DataProgressBar.Value++;
                    DataProgressBar.Update();
                }
                catch (Exception ex)
                {
                    // DataEntryRollBack receives the billing, payment, ledger detail and ledger
                    // execution accessors; the bar is hidden here even when bLinking is set, and
                    // the finally block runs after this return.
                    DataEntryRollBack(IoBdD, IoPdD, IoDetail, IoConstExc);
                    MessageBox.Show(ex.Message, "登録処理エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ProgressBarCtrl(false);
                    return false;
                }
                // ResetNo runs only after a save in which at least one row was selected and every
                // row succeeded.
                ResetNo();
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions raised outside the inner try, such as while opening the accessors or
                // building the selection, are only logged with the caller's method name; no
                // message box is shown.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                ProgressBarCtrl(false);
                return false;
            }
            finally
            {
                // Runs on every return path, including after a rollback: each accessor gets commit
                // then close, except IoMSubC, which is only closed.
                IoBdD.commit();
                IoBdD.close();
                IoBdD = null;

                IoPdD.commit();
                IoPdD.close();
                IoPdD = null;

                IoDetail.commit();
                IoDetail.close();
                IoDetail = null;

                IoConstExc.commit();
                IoConstExc.close();
                IoConstExc = null;

                IoMSubC.close();
                IoMSubC = null;

                // When bLinking is true the bar stays visible, matching the doubled Maximum set
                // above; otherwise it is hidden here.
                if (!bLinking)
                {
                    ProgressBarCtrl(false);
                }
                DgvData.ResumeLayout();
            }
        }

        /// <summary>
        /// 最大連番(New)の取得
        /// </summary>
        /// <param name="nCompanyCode"></param>
        /// <returns></returns>
        int GetMaxPlusSeqNo(IOBillingDataDetail IoBdD, int nCompanyCode, bool bConnet = true)
        {
            // Returns one more than the larger of two values: the count of unapproved grid rows of
            // this company whose SeqNo is positive, and the database maximum for the company and
            // m_SelTargetDate. Example: 3 such rows and a maximum of 5 give 6; 7 rows and a
            // maximum of 5 give 8. Returns -1 if either step throws.
            try
            {
                //追加
                var AddRows = from x in dgvData.Rows.Cast<DataGridViewRow>() where CommonMotions.cnvInt(x.Cells[(int)DispColumn.ApprovalEndFlg].Value) == 0 && CommonMotions.cnvInt(x.Cells[(int)DispColumn.CompanyCode].Value) == nCompanyCode && CommonMotions.cnvInt(x.Cells[(int)DispColumn.SeqNo].Value) > 0 select x;
                int nTmpSeqNomax = AddRows.Count<DataGridViewRow>();

                //既存
                StringBuilder WhereString = new StringBuilder();
                WhereString.Append(IoBdD.CreatePrimarykeyString(nCompanyCode, m_SelTargetDate, -1, -1, -1));
                // bConnet is forwarded to SelectMaxSeqNo; DataEntryProcess passes false because
                // its accessor is already connected.
                int dbSeqNoMax = IoBdD.SelectMaxSeqNo(WhereString.ToString(), bConnet);
                if (nTmpSeqNomax < dbSeqNoMax)
                    nTmpSeqNomax = dbSeqNoMax;
                return (nTmpSeqNomax + 1);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// 最大行番号(New)の取得
        /// </summary>
        /// <param name="nCompanyCode"></param>
        /// <returns></returns>
        int GetMaxPlusLineCount(IOBillingDataDetail IoBdD, int nCnstrCode, bool bConnet = true)
        {
            // Same scheme per construction code: unapproved grid rows of this code with a positive
            // LineCount are counted, the count is compared with the database maximum for
            // m_SelTargetDate and the code, and the larger plus one is returned. Example: 2 rows
            // and a maximum of 4 give 5; -1 on an exception.
            try
            {
                //追加
                var AddRows = from x in dgvData.Rows.Cast<DataGridViewRow>() where CommonMotions.cnvInt(x.Cells[(int)DispColumn.ApprovalEndFlg].Value) == 0 && CommonMotions.cnvInt(x.Cells[(int)DispColumn.GenbaCode].Value) == nCnstrCode && CommonMotions.cnvInt(x.Cells[(int)DispColumn.LineCount].Value) > 0 select x;
                int nTmpLineCountmax = AddRows.Count<DataGridViewRow>();

                //既存
                StringBuilder WhereString = new StringBuilder();
                // Both integers are formatted directly into the SQL text of the where clause
                // passed to SelectMaxLinecount.
                WhereString.AppendFormat(" Where TargetDate = {0}", m_SelTargetDate);
                WhereString.AppendFormat(" And CONSTRUCTIONCODE = {0}", nCnstrCode);
                int dbLineCountMax = IoBdD.SelectMaxLinecount(WhereString.ToString(), bConnet);
                if (nTmpLineCountmax < dbLineCountMax)
                    nTmpLineCountmax = dbLineCountMax;
                return (nTmpLineCountmax + 1);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// 業務請求明細データ(新規)
        /// </summary>
        /// <param name="IoBdD">IOBillingDataDetail</param>
        /// <param name="IoDetail">IOConstructionLedgerDetail</param>
        /// <param name="CurRow">dgvの現在行</param>
        /// <param name="nErrorCode">エラーコード</param>
        /// <param name="nSeqNoNew">連番(New)</param>
        /// <param name="nLineCountNew">行番号(New)</param>
        /// <returns>True=正常終了、False=異常終了</returns>
        bool AddBillingDataDetail(IOBillingDataDetail IoBdD, IOConstructionLedgerDetail IoDetail, DataGridViewRow CurRow, ref int nErrorCode, int nSeqNoNew, int nLineCountNew)
        {
            // Writes the billing detail for a new grid row, either as a fresh insert or by
            // reviving a soft-deleted record that has the same key.
            try
            {
                // The lookup key is built from the SubConstractorCode cell, m_SelTargetDate, the
                // SeqNo and LineCount cells and m_Labourkind, while the record itself takes its
                // company from the CompanyCode cell.
                int nMonthWork = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.SubConstractorCode].Value);//月
                int nCompanyCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.CompanyCode].Value);//社番
                int nSeqNo = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.SeqNo].Value);//連番
                int nLineCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LineCount].Value);//行番号

                StringBuilder WhereString = new StringBuilder();
                WhereString.Append(IoBdD.CreatePrimarykeyString(nMonthWork, m_SelTargetDate, nSeqNo, nLineCount, m_Labourkind));

                List<BillingDataDetail> ListBillingDataDetail = new List<BillingDataDetail>();

                //重複データ有り？
                if (!IoBdD.SelectAction(WhereString.ToString(), ref ListBillingDataDetail, false))
                {
                    // A failed select is error 1, the same code the catch block uses for
                    // exceptions.
                    nErrorCode = 1;
                    return false;
                }
                // A record with this key whose DeleteFlg is not 1 is still live, so it is a
                // duplicate, error 2; a record with DeleteFlg 1 falls through to be reused.
                if (ListBillingDataDetail.Count > 0 && ListBillingDataDetail[0].DeleteFlg != 1)
                {
                    nErrorCode = 2;
                    return false;
                }

                if (ListBillingDataDetail.Count < 1)
                {
                    // No record under the key: a new one is filled from the grid row with the
                    // allotted numbers and inserted; an insert failure is error 4.
                    BillingDataDetail BdDWork = new BillingDataDetail();

                    SetRow2BillingDataDetail(CurRow, IoBdD, IoDetail, ref BdDWork, nCompanyCode, m_SelTargetDate, nSeqNoNew, nLineCountNew);
                    if (!IoBdD.InsertAction(BdDWork, false))
                    {
                        nErrorCode = 4;
                        return false;
                    }
                }
                else
                {
                    //削除済データが存在する
                    BillingDataDetail BdDWork = ListBillingDataDetail[0];

                    // BdDWork refers to the same object as ListBillingDataDetail[0], so filling it
                    // overwrites the fetched record in place, resetting DeleteFlg to 0, and that
                    // same object is written back under the original key.
                    SetRow2BillingDataDetail(CurRow, IoBdD, IoDetail, ref BdDWork, nCompanyCode, m_SelTargetDate, nSeqNoNew, nLineCountNew);
                    if (!IoBdD.UpdateAction(WhereString.ToString(), ListBillingDataDetail[0], false))
                    {
                        nErrorCode = 4;
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                nErrorCode = 1;
                return false;
            }
        }

        /// <summary>
        /// 業務請求明細データ(更新)
        /// </summary>
        /// <param name="IoBdD">IOBillingDataDetail</param>
        /// <param name="IoDetail">IOConstructionLedgerDetail</param>
        /// <param name="CurRow">dgvの現在行</param>
        /// <param name="nErrorCode">エラーコード</param>
        /// <param name="nSeqNoNew">連番(New)</param>
        /// <param name="nLineCountNew">行番号(New)</param>
        /// <returns>True=正常終了、False=異常終了</returns>
        bool ModifyBillingDataDetail(IOBillingDataDetail IoBdD, IOConstructionLedgerDetail IoDetail, DataGridViewRow CurRow, ref int nErrorCode, int nSeqNoNew, int nLineCountNew)
        {
            // Overwrites an existing billing detail. The where clause adds DeleteFlg = 0, so a
            // soft-deleted record counts as missing and gives error 3.
            try
            {
                int nMonthWork = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.SubConstractorCode].Value);//月
                int nCompanyCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.CompanyCode].Value);//社番
                int nSeqNo = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.SeqNo].Value);//連番
                int nLineCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LineCount].Value);//行番号

                StringBuilder WhereString = new StringBuilder();
                WhereString.Append(IoBdD.CreatePrimarykeyString(nMonthWork, m_SelTargetDate, nSeqNo, nLineCount, m_Labourkind));
                WhereString.AppendFormat(" And DeleteFlg = {0}", 0);

                List<BillingDataDetail> ListBillingDataDetail = new List<BillingDataDetail>();

                if (!IoBdD.SelectAction(WhereString.ToString(), ref ListBillingDataDetail, false))
                {
                    nErrorCode = 1;
                    return false;
                }
                if (ListBillingDataDetail.Count < 1)
                {
                    nErrorCode = 3;
                    return false;
                }

                // The replacement record is built, and the OverValue cell rewritten, before the
                // row lock is taken; a lock failure is error 7 and an update failure error 5.
                BillingDataDetail BdDWork = new BillingDataDetail();
                SetRow2BillingDataDetail(CurRow, IoBdD, IoDetail, ref BdDWork, nCompanyCode, m_SelTargetDate, nSeqNoNew, nLineCountNew);
                //排他処理
                if (!IoBdD.RowLock(nMonthWork, m_SelTargetDate, nSeqNo, nLineCount, m_Labourkind, false))
                {
                    nErrorCode = 7;
                    return false;
                }
                if (!IoBdD.UpdateAction(WhereString.ToString(), BdDWork, false))
                {
                    nErrorCode = 5;
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                nErrorCode = 1;
                return false;
            }
        }

        /// <summary>
        /// 業務請求明細データ(削除)
        /// </summary>
        /// <param name="IoBdD">IOBillingDataDetail</param>
        /// <param name="CurRow">dgvの現在行</param>
        /// <param name="nErrorCode">エラーコード</param>
        /// <param name="nSeqNoNew">連番(New)</param>
        /// <param name="nLineCountNew">行番号(New)</param>
        /// <returns>True=正常終了、False=異常終了</returns>
        bool DeleteBillingDataDetail(IOBillingDataDetail IoBdD, DataGridViewRow CurRow, ref int nErrorCode, int nSeqNoNew, int nLineCountNew)
        {
            // Soft-deletes the billing detail: the fetched record keeps its other fields, gets
            // DeleteFlg 1 and is written back under its original key. A key with no record counts
            // as success, with error code 0.
            try
            {
                int nMonthWork = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.SubConstractorCode].Value);//月
                int nCompanyCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.CompanyCode].Value);//社番
                int nSeqNo = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.SeqNo].Value);//連番
                int nLineCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LineCount].Value);//行番号

                StringBuilder WhereString = new StringBuilder();
                WhereString.Append(IoBdD.CreatePrimarykeyString(nMonthWork, m_SelTargetDate, nSeqNo, nLineCount, m_Labourkind));

                List<BillingDataDetail> ListBillingDataDetail = new List<BillingDataDetail>();

                if (!IoBdD.SelectAction(WhereString.ToString(), ref ListBillingDataDetail, false))
                {
                    nErrorCode = 1;
                    return false;
                }
                if (ListBillingDataDetail.Count < 1)
                {
                    nErrorCode = 0;//削除扱いだが、データなし
                    return true;
                }
                //排他処理
                if (!IoBdD.RowLock(nMonthWork, m_SelTargetDate, nSeqNo, nLineCount, m_Labourkind, false))
                {
                    nErrorCode = 7;
                    return false;
                }

                // DataEntryProcess passes the cell values as nSeqNoNew and nLineCountNew unless a
                // cell was 0, so for a row that already had numbers these fields are rewritten
                // with the same values.
                ListBillingDataDetail[0].CompanyCode = nCompanyCode;
                ListBillingDataDetail[0].SeqNo = nSeqNoNew;
                ListBillingDataDetail[0].LineCount = nLineCountNew;
                ListBillingDataDetail[0].DeleteFlg = 1; //削除フラグON
                if (!IoBdD.UpdateAction(WhereString.ToString(), ListBillingDataDetail[0], false))
                {
                    nErrorCode = 6;
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                nErrorCode = 1;
                return false;
            }
        }

        /// <summary>
        /// データテーブル行に業務請求明細データをセット
        /// </summary>
        /// <param name="CurRow">IN DataGridViewRow</param>
        /// <param name="BdDWork">OUT BillingDataDetail</param>
        void SetRow2BillingDataDetail(DataGridViewRow CurRow, IOBillingDataDetail IoBdD, IOConstructionLedgerDetail IoDetail, ref BillingDataDetail BdDWork, int nCompanyCode, int nTargetDate, int nSeqNoNew = 0, int nLineCountNew = 0)
        {
            // Copies the grid row into BdDWork, which may be a new record or one fetched from the
            // database. The over-amount check runs first because it writes the OverValue cell that
            // sets OverFlg at the end. An exception is logged and not rethrown, so the caller goes
            // on with the fields set so far.
            try
            {
                //超過金額 注釈
                SetOverBillingDataDetailMsg(CurRow, nCompanyCode, nTargetDate);

                BdDWork.CompanyCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.CompanyCode].Value);
                // TargetDate is taken from m_SelTargetDate; within this method the nTargetDate
                // parameter only feeds the over-amount check.
                BdDWork.TargetDate = m_SelTargetDate;
                BdDWork.SeqNo = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.SeqNo].Value);
                // SeqNo and LineCount cells of 0 or less are replaced by the allotted numbers,
                // which themselves default to 0.
                if (BdDWork.SeqNo < 1)
                {
                    BdDWork.SeqNo = nSeqNoNew;
                }
                BdDWork.LineCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LineCount].Value);
                if (BdDWork.LineCount < 1)
                {
                    BdDWork.LineCount = nLineCountNew;
                }
                BdDWork.LabourKind = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LabourKind].Value);
                BdDWork.ConstructionCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.GenbaCode].Value);//工事台帳コード
                BdDWork.ConstructionRowCnt = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LedgerDetailNo].Value);//List工事台帳コードより代入
                BdDWork.ConstructionColCnt = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LedgerColNo].Value);//List工事台帳コードより代入
                string strFieldName = CommonMotions.cnvString(CurRow.Cells[(int)DispColumn.GenbaName].Value);
                // Names shorter than two characters are stored as s_UnknownString, so a
                // one-character name such as "A" is replaced as well as an empty one.
                BdDWork.FieldName = (strFieldName.Length > 1) ? strFieldName : s_UnknownString;
                BdDWork.BillPrice = CommonMotions.cnvLong(CurRow.Cells[(int)DispColumn.SomuSeikyu].Value);
                BdDWork.HighwPrice = CommonMotions.cnvLong(CurRow.Cells[(int)DispColumn.SomuKosoku].Value);
                BdDWork.HardwPrice = CommonMotions.cnvLong(CurRow.Cells[(int)DispColumn.SomuKanamono].Value);
                BdDWork.IndsWasteTax = CommonMotions.cnvLong(CurRow.Cells[(int)DispColumn.SomuSannhaiZei].Value);
                BdDWork.Note = CommonMotions.cnvString(CurRow.Cells[(int)DispColumn.Bikou].Value);
                BdDWork.DeleteFlg = 0;//削除フラグ：OFF(Default)
                // Any non-empty OverValue text, as written by SetOverBillingDataDetailMsg at the
                // start of this method, sets OverFlg to 1; empty text sets 0.
                if (CommonMotions.cnvString(CurRow.Cells[(int)DispColumn.OverValue].Value).Length < 1)
                {
                    BdDWork.OverFlg = 0;//超過フラグ：OFF
                }
                else
                {
                    BdDWork.OverFlg = 1;//超過フラグ：ON
                }
                BdDWork.LinkDataType = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LinkDataType].Value);//リンク区分

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// 列数の取得
        /// </summary>
        /// <param name="IoDetail">IOConstructionLedgerDetail</param>
        /// <param name="nConstrCode">工事台帳コード</param>
        /// <returns>列数</returns>
        int GetColumncount(IOConstructionLedgerDetail IoDetail, int nConstrCode)
        {
            // Asks the database for a ledger column position: the months between m_SelTargetDate
            // and the construction start month, computed by MySQL PERIOD_DIFF, plus the ledger
            // column count. If the difference is 3 and GetLedgerColumnCount returns 10, ColPoint
            // is 13. Returns 0 when the query fails or finds no ledger, and -1 on an exception.
            try
            {
                int nColumnMax = 0;

                StringBuilder SqlString = new StringBuilder();
                int nColumn = ClsChangeLedgerData.GetLedgerColumnCount();
                SqlString.Append("Select");
                // PERIOD_DIFF works on periods in YYMM or YYYYMM form, which is why the start date
                // is formatted with %Y%m; m_SelTargetDate is inserted as a plain number and must
                // be in that form.
                SqlString.AppendFormat(" (PERIOD_DIFF({0}", m_SelTargetDate);
                SqlString.Append(", DATE_FORMAT(Ledger.ConstructionStart, '%Y%m'))");
                SqlString.AppendFormat(" + {0}) AS ColPoint ", nColumn);
                SqlString.Append(" From ConstructionLedger as Ledger");
                SqlString.Append(" Where");
                SqlString.AppendFormat(" Ledger.ConstructionCode = {0}", nConstrCode);

                ArrayList ResultArray = new ArrayList();
                if (!IoDetail.ExecuteReader(SqlString.ToString(), ref ResultArray, false))
                {
                    return nColumnMax;
                }
                if (ResultArray.Count < 1)
                {
                    return nColumnMax;
                }

                // Each ArrayList entry is the object array of one result row; only the first
                // column of the first row is read.
                object[] objData = (object[])ResultArray[0];
                nColumnMax = CommonMotions.cnvInt(objData[0]);
                return nColumnMax;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return (-1);
            }
        }

        /// <summary>
        /// 超過金額 注釈
        /// </summary>
        /// <param name="CurRow"></param>
        void SetOverBillingDataDetailMsg(DataGridViewRow CurRow, int nCompanyCode, int nTargetDate)
        {
            // Writes s_strOverComment into the OverValue cell when
            // ClsChangeLedgerData.OverExecAmount returns false for the construction code, ledger
            // row, billed amount, target date and company, and clears the cell when it returns
            // true. That text alone later decides OverFlg. An exception is logged and leaves the
            // cell unchanged.
            try
            {
                if (!ClsChangeLedgerData.OverExecAmount(CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.GenbaCode].Value), CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LedgerDetailNo].Value), CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.SomuSeikyu].Value), nTargetDate, nCompanyCode))
                {
                    CurRow.Cells[(int)DispColumn.OverValue].Value = s_strOverComment;
                }
                else
                {
                    CurRow.Cells[(int)DispColumn.OverValue].Value = string.Empty;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 支払明細データ(新規)
        /// </summary>
        /// <param name="IoPdD">IOPaymentDataDetail</param>
        /// <param name="CurRow">dgvの現在行</param>
        /// <param name="nErrorCode">エラーコード</param>
        /// <param name="nSeqNoNew">連番(New)</param>
        /// <param name="nLineCountNew">行番号(New)</param>
        /// <returns>True=正常終了、False=異常終了</returns>
        bool AddPaymentDataDetail(IOPaymentDataDetail IoPdD, DataGridViewRow CurRow, ref int nErrorCode, int nSeqNoNew, int nLineCountNew)
        {
            // Inserts the payment detail for a new grid row under a key whose first part is the
            // CompanyCode cell. Any existing record with this key is error 2; there is no path
            // that reuses an existing record.
            try
            {
                int nCompanyCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.CompanyCode].Value);//社番
                int nSeqNo = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.SeqNo].Value);//連番
                int nLineCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LineCount].Value);//行番号

                StringBuilder WhereString = new StringBuilder();
                WhereString.Append(IoPdD.CreatePrimarykeyString(nCompanyCode, m_SelTargetDate, nSeqNo, nLineCount, m_Labourkind));

                List<PaymentDataDetail> ListBillingDataDetail = new List<PaymentDataDetail>();

                //重複データ有り？
                if (!IoPdD.SelectAction(WhereString.ToString(), ref ListBillingDataDetail, false))
                {
                    nErrorCode = 1;
                    return false;
                }
                if (ListBillingDataDetail.Count > 0)
                {
                    nErrorCode = 2;
                    return false;
                }

                PaymentDataDetail PdDWork = new PaymentDataDetail();
                // SetRow2PaymentDataDetail fills the record with the allotted sequence and line
                // numbers; an insert failure is error 4.
                SetRow2PaymentDataDetail(CurRow, ref PdDWork, nSeqNoNew, nLineCountNew);
                if (!IoPdD.InsertAction(PdDWork, false))
                {
                    nErrorCode = 4;
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                nErrorCode = 1;
                return false;
            }
        }

        /// <summary>
        /// 支払明細データ(更新)
        /// </summary>
        /// <param name="IoPdD">IOPaymentDataDetail</param>
        /// <param name="CurRow">dgvの現在行</param>
        /// <param name="nErrorCode">エラーコード</param>
        /// <param name="nSeqNoNew">連番(New)</param>
        /// <param name="nLineCountNew">行番号(New)</param>
        /// <returns>True=正常終了、False=異常終了</returns>
        bool ModifyPaymentDataDetail(IOPaymentDataDetail IoPdD, DataGridViewRow CurRow, ref int nErrorCode, int nSeqNoNew, int nLineCountNew)
        {
            // Updates the payment detail when one exists under the key and inserts it otherwise.
            // The key's first part is read from the SubConstractorCode cell.
            try
            {
                int nCompanyCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.SubConstractorCode].Value);
                int nSeqNo = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.SeqNo].Value);//連番
                int nLineCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LineCount].Value);//行番号

                StringBuilder WhereString = new StringBuilder();
                WhereString.Append(IoPdD.CreatePrimarykeyString(nCompanyCode, m_SelTargetDate, nSeqNo, nLineCount, m_Labourkind));

                List<PaymentDataDetail> ListBillingDataDetail = new List<PaymentDataDetail>();

                if (!IoPdD.SelectAction(WhereString.ToString(), ref ListBillingDataDetail, false))
                {
                    nErrorCode = 1;
                    return false;
                }
                bool bRowCntCheck = true;
                if (ListBillingDataDetail.Count < 1)
                {
                    bRowCntCheck = false;
                }

                PaymentDataDetail PdDWork = new PaymentDataDetail();
                SetRow2PaymentDataDetail(CurRow, ref PdDWork, nSeqNoNew, nLineCountNew);

                // Existing record: lock first (error 7 on failure), then update (error 5). Missing
                // record: insert (error 4), with no lock taken.
                if (bRowCntCheck == true)
                {
                    //排他処理
                    if (!IoPdD.RowLock(nCompanyCode, m_SelTargetDate, nSeqNo, nLineCount, m_Labourkind, false))
                    {
                        nErrorCode = 7;
                        return false;
                    }
                    if (!IoPdD.UpdateAction(WhereString.ToString(), PdDWork, false))
                    {
                        nErrorCode = 5;
                        return false;
                    }
                }
                else
                {
                    if (!IoPdD.InsertAction(PdDWork, false))
                    {
                        nErrorCode = 4;
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                nErrorCode = 1;
                return false;
            }
        }

        /// <summary>
        /// 支払明細データ(削除)
        /// </summary>
        /// <param name="IoPdD">IOPaymentDataDetail</param>
        /// <param name="CurRow">dgvの現在行</param>
        /// <param name="nErrorCode">エラーコード</param>
        /// <returns>True=正常終了、False=異常終了</returns>
        bool DeletePaymentDataDetail(IOPaymentDataDetail IoPdD, DataGridViewRow CurRow, ref int nErrorCode)
        {
            // Removes the payment detail outright with DeleteAction after taking the row lock,
            // whereas the billing detail is only flagged. A missing record is success with error
            // code 0; a lock failure is error 7 and a delete failure error 6.
            try
            {
                int nCompanyCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.SubConstractorCode].Value);
                int nSeqNo = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.SeqNo].Value);//連番
                int nLineCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LineCount].Value);//行番号

                StringBuilder WhereString = new StringBuilder();
                WhereString.Append(IoPdD.CreatePrimarykeyString(nCompanyCode, m_SelTargetDate, nSeqNo, nLineCount, m_Labourkind));

                List<PaymentDataDetail> ListBillingDataDetail = new List<PaymentDataDetail>();

                if (!IoPdD.SelectAction(WhereString.ToString(), ref ListBillingDataDetail, false))
                {
                    nErrorCode = 1;
                    return false;
                }
                if (ListBillingDataDetail.Count < 1)
                {
                    nErrorCode = 0;//削除扱いだが、データなし
                    return true;
                }
                //排他処理
                if (!IoPdD.RowLock(nCompanyCode, m_SelTargetDate, nSeqNo, nLineCount, m_Labourkind, false))
                {
                    nErrorCode = 7;
                    return false;
                }

                if (!IoPdD.DeleteAction(WhereString.ToString(), false))
                {
                    nErrorCode = 6;
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                nErrorCode = 1;
                return false;
            }
        }
        #endregion
    }
}
