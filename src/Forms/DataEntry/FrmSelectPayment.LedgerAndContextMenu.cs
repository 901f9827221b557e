/*
 * Provides the payment selection form with three groups of behaviour: row highlighting for the
 * master grid, one-off batch routines that rewrite deposit, request and ledger tables through
 * hand-built SQL, and the process context menu with the handlers it fires. The highlight keeps one
 * row index in m_BeforeRowIndex between selection events, so the old row can be repainted when the
 * selection moves. UpDateProcessContextMenu wires menu items to the ProcessExecute_ handlers.
 * Those handlers share ClsExcute.SubFormHandleList, indexed by ProcIndex, with TerminatingProcess,
 * which closes or empties the same slots. Each method logs any exception it catches through logger
 * instead of rethrowing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using ProcessManagement.Forms;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using log4net;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmSelectPayment : Form
    {
        #region グリッド選択変更時の挙動

        /// <summary>
        /// グリッドに選択が変更された時の処理
        /// </summary>
        /// <param name="sender">呼び元のオブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void GridSelectionChang(object sender, EventArgs e)
        {
            // Moves the pink highlight to the newly selected row, but only when that row's first
            // cell converts to status 2. Selecting any other row just removes the old highlight. A
            // null CurrentRow ends the method before the old highlight is touched.
            try
            {
                DataGridView dgvM = dgvMaster;

                DataGridViewRow dgvMrow = dgvM.CurrentRow;
                if(dgvMrow == null)
                {
                    return;
                }
                // Repaints the previously highlighted row back to its normal detail colour.
                if (m_BeforeRowIndex >= 0 && m_BeforeRowIndex < dgvM.RowCount)
                {
                    // The range check covers a stored index that no longer fits the grid. For
                    // example, index 5 after the grid was reloaded with 3 rows would otherwise
                    // throw on Rows[5]. Each cell gets the colour SetDetailCelColor picks for that
                    // cell, not one fixed colour.
                    foreach (DataGridViewCell cells in dgvM.Rows[m_BeforeRowIndex].Cells)
                    {
                        cells.Style.BackColor = SetDetailCelColor(cells);
                    }
                }
                // Reset before the status check, so a selection that is not status 2 leaves no row
                // recorded as highlighted.
                m_BeforeRowIndex = -1;

                // Column 0 holds the status; cnvInt turns the cell value into an int before it is
                // compared with 2.
                int status = CommonMotions.cnvInt(dgvMrow.Cells[0].Value);
                if (status != 2)
                {
                    return;
                }

                if (dgvM.CurrentRow.Index >= 0)
                {
                    foreach (DataGridViewCell cells in dgvM.CurrentRow.Cells)
                        cells.Style.BackColor = Color.LightPink;
                }
                // Remembered so the next selection change can repaint this row back to its detail
                // colour.
                m_BeforeRowIndex = dgvM.CurrentRow.Index;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region DepositDataDetailにデータ補完
        /// <summary>
        /// DepositDataDetailにデータ補完
        /// </summary>
        private void DebugSetDepositData()
        {
            // Runs two passes over depositdatadetail. The first pass copies TARGETDATE and SEQNO
            // from the matching depositdata row into the detail's DEPOSITMONTH and SEQNO. The
            // second pass renumbers OrderNo from 1 within each division, code, target date and
            // request number group. ioDeposit is used only for reading and ioDeposits for all
            // updates. Only ioDeposits is committed, once, after both passes.
            IODepositData ioDeposit = new IODepositData();
            IODepositDataDetail ioDeposits = new IODepositDataDetail();

            #region SQL文字列 Read

            //入金情報データの金額合計と入金データの合計金額が一致するレコードを取得;
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT");
            sb.Append(" A.ORDERERSDIVISION");//1
            sb.Append(" , A.ORDERERSCODE");//2
            sb.Append(" , A.TARGETDATE");//3
            sb.Append(" , A.REQUESTNO");//4
            sb.Append(" , A.ORDERNO");//5
            // Column 6 is the gross amount that the join below compares with B.DEPOSITAMOUNT.
            sb.Append(" , (A.DEPOSITAMOUNT + A.TAXAMOUNT)");//6

            //JOIN
            sb.Append(" , B.ORDERERSDIVISION");//7
            sb.Append(" , B.ORDERERSCODE");//8
            sb.Append(" , B.TARGETDATE");//9
            sb.Append(" , B.SEQNO");//10
            sb.Append(" , B.DEPOSITAMOUNT");//11

            sb.Append(" From");
            sb.Append(" depositdatadetail As A");
            sb.Append(" Inner Join depositdata As B");
            sb.Append(" On B.ORDERERSDIVISION = A.ORDERERSDIVISION");
            sb.Append(" And B.ORDERERSCODE = A.ORDERERSCODE");
            sb.Append(" And B.TARGETDATE = A.TARGETDATE");
            // Matching is by amount. For example, a detail of 10,000 with tax 1,000 joins a
            // depositdata row of 11,000 for the same orderer division, orderer code and target
            // date.
            sb.Append(" And B.DEPOSITAMOUNT = (A.DEPOSITAMOUNT + A.TAXAMOUNT)");
            
            // Grouping on the five detail key columns gives one result row per detail key, which
            // is the key each UPDATE below targets.
            sb.Append(" Group By");
            sb.Append(" A.ORDERERSDIVISION");
            sb.Append(" , A.ORDERERSCODE");
            sb.Append(" , A.TARGETDATE");
            sb.Append(" , A.REQUESTNO");
            sb.Append(" , A.ORDERNO");
            sb.Append(" Order By");
            sb.Append(" A.ORDERERSDIVISION");
            sb.Append(" , A.ORDERERSCODE");
            sb.Append(" , A.TARGETDATE");
            sb.Append(" , A.REQUESTNO");
            sb.Append(" , A.ORDERNO");

            #endregion

            try
            {

                ioDeposit.connect();
                ioDeposit.beginTran();
                ioDeposits.connect();
                ioDeposits.beginTran();

                #region リードデータ

                ArrayList arrlist = new ArrayList();
                // A failed read shows a message and returns; the finally block still closes both
                // accessors.
                if (ioDeposit.ExecuteReader(sb.ToString(), ref arrlist, false) == false)
                {
                    MessageBox.Show("Readエラー");
                    return;
                }

                #endregion


                #region 取得データの編集

                // Seven slots: the five detail key parts from columns 0 to 4, then B.TARGETDATE
                // (column 8) and B.SEQNO (column 9) as the values to write. The array is cleared
                // and refilled for every row.
                int[] lstIndex = new int[7];
                int idx = 0;
                foreach (object[] cells in arrlist)
                {

                    Array.Clear(lstIndex, 0, lstIndex.Length);

                    lstIndex[0] = CommonMotions.cnvInt(cells[0]);
                    lstIndex[1] = CommonMotions.cnvInt(cells[1]);
                    lstIndex[2] = CommonMotions.cnvInt(cells[2]);
                    lstIndex[3] = CommonMotions.cnvInt(cells[3]);
                    lstIndex[4] = CommonMotions.cnvInt(cells[4]);
                    lstIndex[5] = CommonMotions.cnvInt(cells[8]);
                    lstIndex[6] = CommonMotions.cnvInt(cells[9]);


                    // The StringBuilder that held the SELECT is reused for each UPDATE, because
                    // arrlist already holds all the rows read.
                    sb.Clear();
                    sb.Append("UPDATE depositdatadetail");
                    sb.AppendFormat(" SET DEPOSITMONTH = {0}", lstIndex[5]);
                    sb.AppendFormat(" , SEQNO = {0}", lstIndex[6]);
                    // CreatePrimarykeyString supplies the WHERE part built from the five key
                    // values, aiming the UPDATE at the detail row with that key.
                    sb.Append(ioDeposits.CreatePrimarykeyString
                            (lstIndex[0], lstIndex[1], lstIndex[2], lstIndex[3], lstIndex[4]));

                    //データの更新
                    if (ioDeposits.ExecuteNonQuery(sb.ToString(), false) == false)
                    {
                        // A failed update rolls back the pending updates of ioDeposits and stops
                        // this loop. Execution then continues to the count message and the second
                        // pass.
                        ioDeposits.rollback();
                        MessageBox.Show("Updateエラー");
                        break;
                    }

                    // idx counts only the updates that succeeded.
                    idx++;
                }

                #endregion

                // The "#,0" format adds thousands separators, so 1234 is shown as 1,234.
                MessageBox.Show(string.Format("処理件数：{0}", idx.ToString("#,0")));

                #region SQL文字列 Read

                // The second read lists every detail key without the join. It is ordered so that
                // the rows of one request arrive together, which the renumbering below relies on.
                sb.Clear();
                sb.Append("SELECT");
                sb.Append(" A.ORDERERSDIVISION");//1
                sb.Append(" , A.ORDERERSCODE");//2
                sb.Append(" , A.TARGETDATE");//3
                sb.Append(" , A.REQUESTNO");//4
                sb.Append(" , A.ORDERNO");//5

                sb.Append(" From");
                sb.Append(" depositdatadetail As A");
                sb.Append(" Group By A.ORDERERSDIVISION, A.ORDERERSCODE, A.TARGETDATE, A.REQUESTNO, A.ORDERNO");
                sb.Append(" Order By A.ORDERERSDIVISION, A.ORDERERSCODE, A.TARGETDATE, A.REQUESTNO, A.ORDERNO");

                #endregion

                #region リードデータ

                arrlist.Clear();
                if (ioDeposit.ExecuteReader(sb.ToString(), ref arrlist, false) == false)
                {
                    MessageBox.Show("Readエラー");
                    return;
                }

                #endregion

                #region 取得データの編集

                idx = 0;

                // lstIndex2 holds the division, code, target date and request number of the
                // previous row. It starts as zeros, so a group change is detected as soon as any
                // of those keys is nonzero.
                int[] lstIndex2 = new int[4];
                int orderno = 1;
                foreach (object[] cells in arrlist)
                {

                    // lstIndex is reused from the first pass; only its first five slots are filled
                    // here.
                    Array.Clear(lstIndex, 0, lstIndex.Length);

                    lstIndex[0] = CommonMotions.cnvInt(cells[0]);
                    lstIndex[1] = CommonMotions.cnvInt(cells[1]);
                    lstIndex[2] = CommonMotions.cnvInt(cells[2]);
                    lstIndex[3] = CommonMotions.cnvInt(cells[3]);
                    lstIndex[4] = CommonMotions.cnvInt(cells[4]);


                    // A change in any of the four group keys starts a new group and resets
                    // orderno. Example: ORDERNO 3, 7 and 9 under one request, followed by ORDERNO
                    // 2 under the next, are written as 1, 2, 3 and then 1.
                    if (lstIndex[0] != lstIndex2[0]
                            || lstIndex[1] != lstIndex2[1]
                            || lstIndex[2] != lstIndex2[2]
                            || lstIndex[3] != lstIndex2[3])
                    {
                        lstIndex2[0] = lstIndex[0];
                        lstIndex2[1] = lstIndex[1];
                        lstIndex2[2] = lstIndex[2];
                        lstIndex2[3] = lstIndex[3];
                        orderno = 1;
                    }

                    sb.Clear();
                    sb.Append("UPDATE depositdatadetail");
                    // orderno is the new OrderNo value. The WHERE part still uses the ORDERNO that
                    // was read, so each update finds its row by the number it had before
                    // renumbering.
                    sb.AppendFormat(" SET OrderNo = {0}", orderno);
                    sb.Append(ioDeposits.CreatePrimarykeyString
                            (lstIndex[0], lstIndex[1], lstIndex[2], lstIndex[3], lstIndex[4]));

                    //データの更新
                    if (ioDeposits.ExecuteNonQuery(sb.ToString(), false) == false)
                    {
                        ioDeposits.rollback();
                        MessageBox.Show("Updateエラー");
                        break;
                    }

                    idx++;
                    orderno++;
                }

                #endregion

                // One commit covers every update from both passes that was not rolled back.
                ioDeposits.commit();
                MessageBox.Show(string.Format("処理件数：{0}", idx.ToString("#,0")));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Runs whether the method returned early, failed or finished, so both accessors
                // are always closed and released.
                ioDeposit.close();
                ioDeposit = null;

                ioDeposits.close();
                ioDeposits = null;
            }
        }

        #endregion

        #region 入金情報から工事台帳追加

        /// <summary>
        /// 入金データが存在する工事で工事台帳が無い物については金銭統制データを作成する
        /// </summary>
        private void CreateDepositRowData()
        {
            // Finds constructions that have a constructionledger row, a base-info status other
            // than Rejection, and no constructionledgerdetail row in the CallingDetails group. It
            // then builds each one's ledger data through NonDspLedger, in construction code order.
            IOConstructionLedger ioCnstrLdg = new IOConstructionLedger();

            StringBuilder sb = new StringBuilder();
            sb.Append("Select A.ConstructionCode From constructionledger As A");
            sb.Append(" Inner Join constructionbaseinfo As B");
            sb.Append("       On B.ConstructionCode = A.ConstructionCode");
            sb.AppendFormat(" Where B.ConstructionStatusFlg != {0}",(int)ConstructionStatus.Rejection);
            sb.Append("       And Not Exists(Select * From constructionledgerdetail As C");
            sb.Append("                      Where C.ConstructionCode = A.ConstructionCode");
            sb.AppendFormat(" And C.GroupCount = {0})",(int)LedgerGroupCount.CallingDetails);
            sb.Append(" order by ConstructionCode");

            try
            {

                ArrayList arrlist = new ArrayList();
                // An empty list after the read ends the method without any message.
                ioCnstrLdg.ExecuteReader(sb.ToString(), ref arrlist, true);
                if (arrlist.Count < 1)
                {
                    return;
                }

                // flg stays true as long as no NonDspLedger call fails; ans counts the
                // constructions processed successfully.
                bool flg = true;
                int ans = 0;
                foreach (object[] cells in arrlist)
                {
                    flg = NonDspLedger(CommonMotions.cnvInt(cells[0]));
                    if (flg == false)
                    {
                        break;
                    }
                    ans++;
                    // Caps one run at 100 constructions. ans goes 1, 2, and so on, and the loop
                    // stops when it reaches 100, so a list of 250 matches gets 100 processed in
                    // this run.
                    if (ans % 100 == 0)
                    {
                        break;
                    }


                }
                // On failure, the failure message comes first, followed by the count of
                // constructions completed before the failure.
                if (flg == false)
                {
                    MessageBox.Show("処理失敗");
                }

                MessageBox.Show(string.Format("{0}件：処理終了", ans));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ioCnstrLdg.close();
                ioCnstrLdg = null;
            }
        }

        /// <summary>
        /// 対象工事の工事台帳金銭統制データを作成し保存する
        /// </summary>
        /// <param name="CnstrCode">工事コード</param>
        /// <returns></returns>
        private bool NonDspLedger(int CnstrCode)
        {
            // Opens a FrmConstructionLedger for the construction with no taskbar entry, minimized
            // and with OnVisible false. It lets the form load, detaches the form's events with
            // RemoveAllEvent and then reads SaveLedgerData. A false result or any exception makes
            // the method return false.
            try
            {
                bool bAns = true;
                //大項目表示のまま処理を行うため、フォームの表示を行わない
                using (FrmConstructionLedger frmCnstLdg = new FrmConstructionLedger())
                {
                    frmCnstLdg.ConstructionCode = CnstrCode;
                    frmCnstLdg.ShowInTaskbar = false;
                    frmCnstLdg.WindowState = FormWindowState.Minimized;
                    frmCnstLdg.OnVisible = false;
                    // Show raises the form's Load event, so ConstructionCode and the window
                    // settings are assigned before it.
                    frmCnstLdg.Show();
                    frmCnstLdg.RemoveAllEvent();
                    // SaveLedgerData is read as a property; a false value marks this construction
                    // as failed while the form is still closed and disposed.
                    if (frmCnstLdg.SaveLedgerData == false)
                    {
                        bAns = false;
                    }

                    frmCnstLdg.Close();
                    frmCnstLdg.Dispose();
                }
                return bAns;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // GC.Collect runs after every construction, whether it succeeded or not.
                // CreateDepositRowData calls this method once per construction.
                GC.Collect();
            }
        }

        #endregion

        #region 入金についているフラグを無くす

        private void SetUNPAIDAMOUNT()
        {
            // Recomputes UnpaidAmount for each request head that has a head row. The value is
            // RequestTotalAmount minus the sum of deposit, tax, discount, construction price, fees
            // and other adjustments in depositdatadetail for that request. Example: a total of
            // 500,000 with details summing to 300,000 stores 200,000.
            IORequestHead ioReqHead = new IORequestHead();

            StringBuilder sb = new StringBuilder();
            sb.Append("Select");
            sb.Append(" HH.ORDERERSDIVISION");
            sb.Append(", HH.ORDERERSCODE");
            sb.Append(", HH.REQUESTNO");
            //入金値
            sb.Append(", SUM(AA.DEPOSITAMOUNT) + SUM(AA.TAXAMOUNT) + SUM(AA.DISCOUNTAMOUNT) + SUM(AA.CNSTRPRICE) + SUM(AA.FEES)");
            // CalcValue is column 3 of each result row. The Left Join keeps request heads with no
            // deposit detail; their sums come back as NULL and are passed to cnvLong.
            sb.Append("+ SUM(AA.OTHERADJUSTMENTS) As CalcValue"); //4

            sb.Append(" From REQUESTHEAD AS HH");
            sb.Append("      Left Join depositdatadetail As AA");
            sb.Append("             On AA.ORDERERSDIVISION = HH.ORDERERSDIVISION");
            sb.Append("             And AA.ORDERERSCODE = HH.ORDERERSCODE");
            sb.Append("             And AA.REQUESTNO = HH.REQUESTNO");
            sb.Append(" Group By HH.ORDERERSDIVISION, HH.ORDERERSCODE, HH.REQUESTNO");


            try
            {
                ArrayList arrList = new ArrayList();
                // The read runs with flag true before connect and beginTran; the select and update
                // calls below run inside the transaction with flag false.
                if (ioReqHead.ExecuteReader(sb.ToString(), ref arrList, true) == false)
                {
                    return;
                }

                List<RequestHead> lstReqHead = new List<RequestHead>();
                bool blean = true;

                ioReqHead.connect();
                ioReqHead.beginTran();

                foreach (object[] cells in arrList)
                {

                    sb.Clear();
                    lstReqHead.Clear();

                    // The key is built from the request number alone (column 2), and the same
                    // WHERE text drives both the select and the update.
                    sb.Append(ioReqHead.CreatePrimarykeyString(CommonMotions.cnvInt(cells[2])));

                    if (ioReqHead.SelectAction(sb.ToString(), ref lstReqHead, false) == false)
                    {
                        blean = false;
                        MessageBox.Show("読込エラー");
                        break;
                    }

                    // A request number with no head row is skipped without a message.
                    if (lstReqHead.Count >= 1)
                    {
                        lstReqHead[0].UnpaidAmount = lstReqHead[0].RequestTotalAmount - CommonMotions.cnvLong(cells[3]);

                        if (ioReqHead.UpdateAction(sb.ToString(), lstReqHead[0], false) == false)
                        {
                            blean = false;
                            MessageBox.Show("更新エラー");
                            break;
                        }
                    }
                }

                // blean turns false on the first failed read or update, which also ends the loop.
                if (blean == false)
                {
                    ioReqHead.rollback();
                }

                ioReqHead.commit();
                MessageBox.Show("処理終了");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ioReqHead.close();
                ioReqHead = null;
            }
        }

        #endregion

        #region 所属大項目無しを上書きするメソッド

        /// <summary>
        /// 所属大項目無しを上書きするメソッド
        /// </summary>
        private void SetLedger4Deposit()
        {
            // Rebuilds the CallingDetails rows of ConstructionLedgerExcute from deposits. Deposits
            // are totalled per main construction code and deposit month, and each total is given
            // the row number CalcTargetMonthToColumn returns for its date. All old CallingDetails
            // rows are deleted first, then the new rows go in as one multi-row INSERT. The delete
            // and the insert share ioExcute's transaction.
            IODepositDataDetail ioDepositDetail = new IODepositDataDetail();
            IOConstructionLedgerDetail ioLedgerDetail = new IOConstructionLedgerDetail();
            IOConstructionLedgerExcute ioExcute = new IOConstructionLedgerExcute();

            #region 集計

            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT");
            sb.Append(" A.ORDERERSDIVISION");//1
            sb.Append(", A.ORDERERSCODE");//2
            sb.Append(", A.TARGETDATE");//3
            sb.Append(", A.REQUESTNO");//4
            sb.Append(", A.ORDERNO");//5
            sb.Append(", A.DEPOSITMONTH");//6
            sb.Append(", A.SEQNO");//7
            sb.Append(", SUM(A.DEPOSITAMOUNT)");//8
            
            //JOIN
            sb.Append(", B.DEPOSITDATE");//9
            sb.Append(", C.MAINCONSTRUCTIONCODE");//10

            sb.Append(" FROM depositdatadetail As A");
            sb.Append(" Inner Join depositdata As B");
            sb.Append("       On B.ORDERERSDIVISION = A.ORDERERSDIVISION");
            sb.Append("       And B.ORDERERSCODE = A.ORDERERSCODE");
            // The detail's DEPOSITMONTH and SEQNO, which DebugSetDepositData fills, link each
            // detail to its depositdata row here.
            sb.Append("       And B.TARGETDATE = A.DEPOSITMONTH");
            sb.Append("       And B.SEQNO = A.SEQNO");
            sb.Append(" Inner Join requestdata As C");
            sb.Append("       On C.REQUESTNO = A.REQUESTNO");

            // MySQL's DATE_FORMAT with '%Y%m' groups all deposits of one main construction in the
            // same calendar month into one row. For example, deposits on the 3rd and the 25th of a
            // month are summed together.
            sb.Append(" Group by C.MAINCONSTRUCTIONCODE, DATE_FORMAT(B.DEPOSITDATE,'%Y%m')");
            sb.Append(" Order By C.MAINCONSTRUCTIONCODE");

            #endregion

            try
            {
                ArrayList arrlist = new ArrayList();
                //集計開始
                if(ioDepositDetail.ExecuteReader(sb.ToString(),ref arrlist,true) == false)
                {
                    return;
                }

                ioExcute.connect();
                ioExcute.beginTran();

                sb.Clear();
                // The delete condition covers every execution row with GroupCount CallingDetails,
                // across all constructions, before any row is inserted.
                sb.AppendFormat(" Where GroupCount = {0}", (int)LedgerGroupCount.CallingDetails);
                //最初に作る際は削除
                if (ioExcute.DeleteAction(sb.ToString(), false) == false)
                {
                    // A failed delete rolls back and returns without inserting anything.
                    ioExcute.rollback();
                    return;
                }


                StringBuilder strSQL = new StringBuilder();
                strSQL.Clear();//都度初期化
                strSQL.Append("INSERT INTO ConstructionLedgerExcute");
                strSQL.Append(" (");

                bool blNoneFlg = true;
                // The column list follows the declaration order of the TableColumn enum, so each
                // value tuple below must list its values in that same order.
                foreach (IOConstructionLedgerExcute.TableColumn tc in Enum.GetValues(typeof(IOConstructionLedgerExcute.TableColumn)))
                {
                    if (blNoneFlg == false)
                    {
                        strSQL.Append(", ");
                    }
                    strSQL.Append(tc.ToString());
                    blNoneFlg = false;
                }

                strSQL.Append(") VALUES");

                List<ConstructionLedgerDetail> lstLL = new List<ConstructionLedgerDetail>();
                // flg marks the first tuple, which is written without a leading comma.
                bool flg = true;//初期フラグ

                //台帳追加開始
                foreach (object[] cells in arrlist)
                {
                    // Column 9 is MAINCONSTRUCTIONCODE, column 8 the deposit date and column 7 the
                    // summed deposit amount.
                    int cnstrCode = CommonMotions.cnvInt(cells[9]);

                    sb.Clear();
                    lstLL.Clear();

                    // Looks up the CallingDetails ledger detail for this construction. Zeros and
                    // an empty string fill the other key parts, and the extra GroupCount condition
                    // narrows the match. A failed lookup or no match skips the deposit.
                    sb.Append(ioLedgerDetail.CreatePrimarykeyString(cnstrCode, 0, 0, ""));
                    //額面本体
                    sb.AppendFormat(" And GroupCount = {0}",(int)LedgerGroupCount.CallingDetails);

                    //データが取得出来て登録されているかチェック
                    if (ioLedgerDetail.SelectAction(sb.ToString(), ref lstLL, true) == false) { continue; }
                    if (lstLL.Count() < 1) { continue; }

                    //対象月をレコードに変換
                    System.DateTime dt = CommonMotions.cnvDate(cells[8]);
                    // CalcTargetMonthToColumn gives the ExecuteRow for the deposit date; a result
                    // below 1 skips the deposit.
                    Int32 iRow = ClsChangeLedgerData.CalcTargetMonthToColumn(ioExcute, false, cnstrCode, dt);
                    if (iRow < 1) { continue; }

                    // ------------------------------------------------------------------------------
                    //  VALUES ( 行目)
                    // ------------------------------------------------------------------------------
                    if (flg)
                    {
                        strSQL.Append(" (");
                    }
                    else
                    {
                        strSQL.Append(", (");
                    }
                    strSQL.AppendFormat("  {0}", 			cnstrCode);					//ConstructionCode
                    strSQL.AppendFormat(", {0}", 			(int)LedgerGroupCount.CallingDetails);					//GroupCode
                    // Only the first matching detail's LineCount is used.
                    strSQL.AppendFormat(", {0}", lstLL[0].LineCount);					//LineCount
                    strSQL.AppendFormat(", {0}", 			iRow);						  		//ExecuteRow
                    // The summed amount goes through cnvInt, so totals are handled in int range.
                    int value = CommonMotions.cnvInt(cells[7]);
                    strSQL.AppendFormat(", {0}", value);									//ExecuteAmount
                    // STR_TO_DATE expects year/month/day, so the current culture's short date has
                    // to come out in that shape. The same date at midnight fills both timestamp
                    // columns.
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", dt.ToShortDateString());				//ExecuteDate
                    strSQL.AppendFormat(", STR_TO_DATE('{0} 00:00:00','%Y/%m/%d %H:%i:%s')", dt.ToShortDateString());				//fxdatetime
                    strSQL.AppendFormat(", STR_TO_DATE('{0} 00:00:00','%Y/%m/%d %H:%i:%s')", dt.ToShortDateString());				//fudatetime
                    strSQL.Append(")");

                    flg = false;
                }


                // One ExecuteNonQuery sends every collected tuple at once; a failure rolls back
                // the transaction, including the earlier delete.
                if (ioExcute.ExecuteNonQuery(strSQL.ToString(), false) == false)
                {
                    ioExcute.rollback();
                }

                ioExcute.commit();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ioDepositDetail.close();
                ioDepositDetail = null;

                ioExcute.close();
                ioExcute = null;

                ioLedgerDetail.close();
                ioLedgerDetail = null;
            }
        }

        #endregion


        #region コンテキストメニューの作成

        /// <summary>
        /// プロセスコンテキストメニューの作成処理
        /// </summary>
        private void CreateProcessContextMenu()
        {
            // Builds the menu by calling UpDateProcessContextMenu with its default argument. The
            // update method has its own try block, so this catch sees only what escapes it.
            try
            {
                UpDateProcessContextMenu();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// プロセスコンテキストメニューの更新処理
        /// </summary>
        /// <param name="bSubForm">サブフォーム起動フラグ</param>
        private void UpDateProcessContextMenu(bool bSubForm = false)
        {
            try
            {
                List<KeyValuePair<int, string>> procList = new List<KeyValuePair<int, string>>();
                // procList comes from ClsProcessExist for m_ConstructionCode, which is set on that
                // class just before the call.
                ClsProcessExist.ConstructionCode = m_ConstructionCode;
                ClsProcessExist.GetProcessList(ref procList, s_CurrentProcessNo);

                // Clearing first lets this method run again to rebuild the menu instead of
                // appending to it.
                m_ProcessContextMenuStrip.Items.Clear();

                // Fixed top level: a return-to-main-menu item plus three submenu holders for order
                // management, construction management and business management, which the loop
                // below fills.
                m_ProcessContextMenuStrip.Items.Add(new ToolStripMenuItem("メニューへ戻る", null,
                                                            new EventHandler(ProcessExecute_MainMenu)));
                ToolStripMenuItem requestPanel = new ToolStripMenuItem();
                requestPanel.Text = "受注管理";
                m_ProcessContextMenuStrip.Items.Add(requestPanel);

                ToolStripMenuItem constructionPanel = new ToolStripMenuItem();
                constructionPanel.Text = "施工管理";
                m_ProcessContextMenuStrip.Items.Add(constructionPanel);

                ToolStripMenuItem bussinessPanel = new ToolStripMenuItem();
                bussinessPanel.Text = "業務管理";
                m_ProcessContextMenuStrip.Items.Add(bussinessPanel);

                // One flag per holder: [0] order management, [1] construction management, [2]
                // business management. A flag becomes true once its holder has an item, so every
                // later item in that holder gets a separator before it.
                bool[] isFirst = new bool[3];
                // The loop starts at index 1, so procList[0] never becomes a menu item. The
                // current process and processes that GetImplementationProcess rejects are left
                // out, and keys without a case are ignored.
                for (int i = 1; i < procList.Count; i++)
                {
                    KeyValuePair<int, string> tmpKVP = procList[i];
                    if (tmpKVP.Key != s_CurrentProcessNo && ClsExcute.GetImplementationProcess(tmpKVP.Key) == true)
                    {
                        switch (tmpKVP.Key)
                        {
                            case (int)ClsExcute.ProcIndex.ConstructionBaseInfo:
                                SetDropDownItems(tmpKVP.Value, new EventHandler(ProcessExecute_ConstructionBaseInfo), ref requestPanel, ref isFirst[0]);
                                break;
                            case (int)ClsExcute.ProcIndex.EstimateInput:
                                SetDropDownItems(tmpKVP.Value, new EventHandler(ProcessExecute_EstimateInput), ref requestPanel, ref isFirst[0]);
                                break;
                            case (int)ClsExcute.ProcIndex.EstimatePrint:
                                SetDropDownItems(tmpKVP.Value, new EventHandler(ProcessExecute_EstimatePrint), ref requestPanel, ref isFirst[0]);
                                break;
                            case (int)ClsExcute.ProcIndex.EstimateBudget:
                                SetDropDownItems(tmpKVP.Value, new EventHandler(ProcessExecute_EstimateBudget), ref requestPanel, ref isFirst[0]);
                                break;
                            case (int)ClsExcute.ProcIndex.ConstructionBudget:
                                SetDropDownItems(tmpKVP.Value, new EventHandler(ProcessExecute_ConstructionBudget), ref constructionPanel, ref isFirst[1]);
                                break;
                            case (int)ClsExcute.ProcIndex.ConstructionCopyList:
                                SetDropDownItems(tmpKVP.Value, new EventHandler(ProcessExecute_ConstructionCopyList), ref bussinessPanel, ref isFirst[2]);
                                break;
                            case (int)ClsExcute.ProcIndex.PurchaseOrderEntry:
                                SetDropDownItems(tmpKVP.Value, new EventHandler(ProcessExecute_PurchaseOrderEntry), ref constructionPanel, ref isFirst[1]);
                                break;
                            case (int)ClsExcute.ProcIndex.PurchaseOrderPrint:
                                SetDropDownItems(tmpKVP.Value, new EventHandler(ProcessExecute_PurchaseOrderPrint), ref constructionPanel, ref isFirst[1]);
                                break;
                            case (int)ClsExcute.ProcIndex.GanttChart:
                                SetDropDownItems(tmpKVP.Value, new EventHandler(ProcessExecute_ConstructionLedger), ref constructionPanel, ref isFirst[1]);
                                break;
                            case (int)ClsExcute.ProcIndex.TAndPCosts:
                                SetDropDownItems(tmpKVP.Value, new EventHandler(ProcessExecute_TAndPCosts), ref bussinessPanel, ref isFirst[2]);
                                break;
                            case (int)ClsExcute.ProcIndex.DRConstruction://工事台帳明細に連動
                                SetDropDownItems(tmpKVP.Value, new EventHandler(ProcessExecute_DRConstruction), ref constructionPanel, ref isFirst[1]);
                                break;
                            case (int)ClsExcute.ProcIndex.Proceedings:
                                SetDropDownItems(tmpKVP.Value, new EventHandler(ProcessExecute_Proceedings), ref constructionPanel, ref isFirst[1]);
                                break;
                            case (int)ClsExcute.ProcIndex.DRWork:
                                SetDropDownItems(tmpKVP.Value, new EventHandler(ProcessExecute_DRWork), ref bussinessPanel, ref isFirst[2]);
                                break;
                            case (int)ClsExcute.ProcIndex.MaterialReserve:
                                SetDropDownItems(tmpKVP.Value, new EventHandler(ProcessExecute_MaterialReserve), ref bussinessPanel, ref isFirst[2]);
                                break;
                            case (int)ClsExcute.ProcIndex.MaterialReturn:
                                SetDropDownItems(tmpKVP.Value, new EventHandler(ProcessExecute_MaterialReturn), ref bussinessPanel, ref isFirst[2]);
                                break;
                            case (int)ClsExcute.ProcIndex.PaymentConfirmation:
                                SetDropDownItems(tmpKVP.Value, new EventHandler(ProcessExecute_PaymentConfirmation), ref constructionPanel, ref isFirst[1]);
                                break;
                            case (int)ClsExcute.ProcIndex.RequestInput:
                                SetDropDownItems(tmpKVP.Value, new EventHandler(ProcessExecute_RequestInput), ref constructionPanel, ref isFirst[1]);
                                break;
                            case (int)ClsExcute.ProcIndex.RequestPrint:
                                SetDropDownItems(tmpKVP.Value, new EventHandler(ProcessExecute_RequestPrint), ref constructionPanel, ref isFirst[1]);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// メニューのドロップダウン要素を追加する
        /// </summary>
        /// <param name="strEventName">要素表示名</param>        
        /// <param name="eventHandler">処理名</param>
        /// <param name="tsi">構巣体項目</param>
        /// <param name="bFirst">セパレーター要素</param>
        private void SetDropDownItems(string strEventName, EventHandler eventHandler, ref ToolStripMenuItem tsi, ref bool bFirst)
        {
            try
            {

                // bFirst is true once the holder already has an item. The "-" entry therefore
                // becomes a separator between items and never sits above the first one. Example:
                // three calls on one holder give item, separator, item, separator, item.
                if (bFirst)
                {
                    tsi.DropDownItems.Add("-");
                }
                ToolStripMenuItem tsmi = new ToolStripMenuItem(strEventName, null, eventHandler);
                tsi.DropDownItems.Add(tsmi);

                // Written back through ref into the caller's isFirst slot, so the next call for
                // the same holder sees it.
                bFirst = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion

        #region 処理終了時の処理

        /// <summary>
        /// 処理終了時の処理
        /// </summary>
        private void TerminatingProcess()
        {
            try
            {
                // Walks every sub-form slot and acts only on slots whose ProcessNo equals
                // s_CurrentProcessNo and that hold a form. The slot at index s_CurrentProcessNo is
                // only emptied (handle null, ProcessNo 0) without calling Close. Every other such
                // slot has its form closed and is passed by index to ClsOtherProc.ProcFormClose.
                for (int i = 0; i < ClsExcute.SubFormHandleList.Length; i++)
                {
                    PreserveSubFormHandle psh = ClsExcute.SubFormHandleList[i];
                    if (psh.ProcessNo == s_CurrentProcessNo && psh.SubFormHandle != null)
                    {
                        if (i == s_CurrentProcessNo)
                        {
                            psh.SubFormHandle = null;
                            psh.ProcessNo = 0;
                        }
                        else
                        {
                            psh.SubFormHandle.Close();
                            ClsOtherProc.ProcFormClose(i);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion

        #region 承認画面か否か

        /// <summary>
        /// 承認画面か否か
        /// </summary>
        /// <returns></returns>
        bool judgmentApprovalScreen()
        {
            try
            {
                // Returns true only when the control parameter at the current process point has
                // the ApprovalScreen process number. An empty ProcControlPara gives false before
                // any indexing. An exception, such as a point outside the list, is logged and also
                // gives false.
                if (ClsExcute.ProcControlPara.Count < 1)
                {
                    return false;
                }

                if (ClsExcute.ProcControlPara[ClsExcute.GetNowProcessPoint()].ProcNo
                        == (int)ClsExcute.ProcessExecuteNo.ApprovalScreen)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        #endregion

        #region コンテキスト切り替えイベント

        /// <summary>
        /// メインメニュー画面呼出し
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void ProcessExecute_MainMenu(object sender, EventArgs e)
        {
            try
            {
                // Opens the main menu. The finally block then sets m_ParentEnd and
                // m_CloseingProcessOff and closes this form, so the form closes even if
                // ProcExec_MainMenu throws.
                ClsOtherProc.ProcExec_MainMenu();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                m_ParentEnd = true;
                m_CloseingProcessOff = true;
                this.Close();
            }
        }

        /// <summary>
        /// 連携フラグを確認(呼出し元が連携か否か)
        /// </summary>
        /// <returns>連携フラグ</returns>
        private bool CheckconstrLink()
        {
            try
            {
                // True when either TyingFlg or JoinFlg is nonzero; for example, TyingFlg 0 with
                // JoinFlg 1 gives true. A null m_ConstructionBaseInfo throws into the catch and
                // gives false.
                bool allowflg = false;

                if (m_ConstructionBaseInfo.TyingFlg != 0 ||
                     m_ConstructionBaseInfo.JoinFlg != 0)
                {
                    allowflg = true;
                }
                return allowflg;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 工事基本情報画面　呼出し
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void ProcessExecute_ConstructionBaseInfo(object sender, EventArgs e)
        {
            try
            {
                // Each sub-form has one slot in SubFormHandleList at its ProcIndex. A form already
                // held there is activated instead of opening a second copy. The cast throws if the
                // slot holds another form type, and the catch logs it.
                int intIndex = (int)ClsExcute.ProcIndex.ConstructionBaseInfo;

                //工事基本情報
                FrmConstructionBaseInfo subForm1 = (FrmConstructionBaseInfo)ClsExcute.SubFormHandleList[intIndex].SubFormHandle;
                if (subForm1 != null)
                {
                    subForm1.Activate();
                    return;
                }

                bool allowflg = CheckconstrLink();

                // Otherwise a new form is created and its FormClosed handler attached. It is then
                // passed by ref to ProcExec_ConstructionBaseInfo with the construction code, the
                // link flag, the current process number, m_EditLock and this form.
                subForm1 = new FrmConstructionBaseInfo();
                subForm1.FormClosed += new FormClosedEventHandler(FrmConstructionBaseInfoClosed);
                ClsOtherProc.ProcExec_ConstructionBaseInfo(ref subForm1,
                                               m_ConstructionCode,
                                               allowflg, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// 見積金額入力 呼出し
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void ProcessExecute_EstimateInput(object sender, EventArgs e)
        {
            try
            {
                // Same activate-or-create steps as the base-info handler, using the EstimateInput
                // slot, the FrmEstimateInputClosed handler and ProcExec_EstimateInput.
                int intIndex = (int)ClsExcute.ProcIndex.EstimateInput;

                FrmEstimateInput subForm1 = (FrmEstimateInput)ClsExcute.SubFormHandleList[intIndex].SubFormHandle;
                if (subForm1 != null)
                {
                    subForm1.Activate();
                    return;
                }

                bool allowflg = CheckconstrLink();

                subForm1 = new FrmEstimateInput();
                subForm1.FormClosed += new FormClosedEventHandler(FrmEstimateInputClosed);
                ClsOtherProc.ProcExec_EstimateInput(ref subForm1,
                                               m_ConstructionCode,
                                               allowflg, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 見積書印刷 呼出し
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void ProcessExecute_EstimatePrint(object sender, EventArgs e)
        {
            try
            {
                // Same steps again for the EstimatePrint slot; the link flag is recomputed on each
                // call, so it reflects the current m_ConstructionBaseInfo.
                int intIndex = (int)ClsExcute.ProcIndex.EstimatePrint;

                FrmEstimatePrint subForm1 = (FrmEstimatePrint)ClsExcute.SubFormHandleList[intIndex].SubFormHandle;
                if (subForm1 != null)
                {
                    subForm1.Activate();
                    return;
                }

                bool allowflg = CheckconstrLink();

                subForm1 = new FrmEstimatePrint();
                subForm1.FormClosed += new FormClosedEventHandler(FrmEstimatePrintClosed);
                ClsOtherProc.ProcExec_EstimatePrint(ref subForm1,
                                          m_ConstructionCode,
                                          allowflg, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 見積実行予算見積書印刷 呼出し
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void ProcessExecute_EstimateBudget(object sender, EventArgs e)
        {
            try
            {
                // Same steps for the EstimateBudget slot, with FrmEstimateBudgetClosed attached
                // before ProcExec_EstimateBudget receives the new form.
                int intIndex = (int)ClsExcute.ProcIndex.EstimateBudget;

                FrmEstimateBudget subForm1 = (FrmEstimateBudget)ClsExcute.SubFormHandleList[intIndex].SubFormHandle;
                if (subForm1 != null)
                {
                    subForm1.Activate();
                    return;
                }

                bool allowflg = CheckconstrLink();

                subForm1 = new FrmEstimateBudget();
                subForm1.FormClosed += new FormClosedEventHandler(FrmEstimateBudgetClosed);
                ClsOtherProc.ProcExec_EstimateBudget(ref subForm1,
                                          m_ConstructionCode,
                                          allowflg, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 施工金額入力 呼出し
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void ProcessExecute_ConstructionBudget(object sender, EventArgs e)
        {
            try
            {
                // Same steps for the ConstructionBudget slot; a held form is only activated, so
                // the construction code and edit lock passed when it first opened stay in effect.
                int intIndex = (int)ClsExcute.ProcIndex.ConstructionBudget;

                FrmConstructionBudget subForm1 = (FrmConstructionBudget)ClsExcute.SubFormHandleList[intIndex].SubFormHandle;
                if (subForm1 != null)
                {
                    subForm1.Activate();
                    return;
                }

                bool allowflg = CheckconstrLink();

                subForm1 = new FrmConstructionBudget();
                subForm1.FormClosed += new FormClosedEventHandler(FrmConstructionBudgetClosed);
                ClsOtherProc.ProcExec_ConstructionBudget(ref subForm1,
                                          m_ConstructionCode,
                                          allowflg, s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion
    }
}
