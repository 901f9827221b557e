using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.DB.IOAccess;

using log4net;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmPurchaseOrderEntry : Form
    {
        /// <summary>
        /// 注文書削除処理
        /// </summary>
        /// <param name="bDellall"></param>
        /// <param name="StartCnt"></param>
        /// <param name="EndCnt"></param>
        private bool DataRemoveProcess(bool bDellall, int StartCnt, int EndCnt)
        {
            // Deletes the orders on tab pages from StartCnt up to but not including EndCnt;
            // PageRemoveProcess passes (i, i+1) to delete one page. Returns true when the user
            // cancels or all writes commit, and false on a failed write or an exception. Each of
            // the three IO objects opens its own connection and transaction, and they are
            // committed one after another rather than as a single unit.
            IOPurchaseOrder ioPO = new IOPurchaseOrder(); 
            IOPurchaseOrderDetail ioPOD = new IOPurchaseOrderDetail();
            IOConstructionLedgerDetail ioCLD = new IOConstructionLedgerDetail();
            try
            {
                // Only the delete-all path asks for confirmation, and it asks twice. A No at
                // either prompt returns true, which callers cannot tell apart from success.
                // PageRemoveProcess passes false because it has already asked.
                if (bDellall)
                {
                    if (MessageBox.Show("表示中のデータを削除します。", "削除確認",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) 
                        != System.Windows.Forms.DialogResult.Yes)
                    {
                        return true;
                    }

                    if (MessageBox.Show("「はい(Y)」を選択すると表示中の注文書データ全ては削除されます！！\n" +
                        "本当によろしいでしょうか？", "削除確認", 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) 
                        != System.Windows.Forms.DialogResult.Yes)
                    {
                        return true;
                    }
                }

                //-----------------------------------
                //（１）db connect
                //-----------------------------------
                ioPO.connect();
                // All three transactions are opened before any statement runs, so each failure
                // branch below can roll back whatever has run so far.
                ioPO.beginTran();
                ioPOD.connect();
                ioPOD.beginTran();
                ioCLD.connect();
                ioCLD.beginTran();

                //-----------------------------------
                //（２）注文書削除SQLを発行
                //-----------------------------------
                StringBuilder sb = new StringBuilder();
                StringBuilder sbc = new StringBuilder();
                // Pages are processed in index order. A failure on any page stops the loop and
                // rolls back the work done for earlier pages in the range as well.
                for (int i = StartCnt; i < EndCnt; i++)
                {
                    PurchaseOrderInputPage wrkPage = m_TabPageList[i];
                    int intPageNo = wrkPage.SeqNo;

                    //-----------------------------------
                    //（２－１）注文書削除SQLを発行
                    //-----------------------------------
                    sb.Clear();
                    // One key string, built from m_ConstructionCode and the page SeqNo, is used
                    // first to delete the order header and then, unchanged, to delete its detail
                    // rows.
                    sb.Append(ioPO.CreatePrimarykeyString(m_ConstructionCode, intPageNo));
                    if (!ioPO.DeleteAction(sb.ToString(), false))
                    {
                        // Only the header transaction is rolled back here, since nothing has been
                        // written through the other two objects yet. The later failure branches
                        // roll back progressively more objects.
                        ioPO.rollback();
                        MessageBox.Show("注文書データ削除に失敗しました。", "削除処理エラー", 
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    //-----------------------------------
                    //（２－２）注文書明細削除SQLを発行
                    //-----------------------------------
                    if (!ioPOD.DeleteAction(sb.ToString(), false))
                    {
                        ioPO.rollback();
                        ioPOD.rollback();
                        MessageBox.Show("注文書明細データ削除に失敗しました。", "削除処理エラー", 
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    //-----------------------------------
                    //（２－３）工事台帳SQLを発行
                    //-----------------------------------
                    DataGridViewEX dgvD1 = wrkPage.Group1DataGridView;
                    int intCnstructionCode = 0;
                    int intDetailCount = 0;
                    // Only grid rows whose column 1 holds zero are linked to a ledger detail; rows
                    // where it is null or nonzero are not touched. For a linked row, column 10
                    // gives the construction code and column 11 the detail number, and a detail
                    // number of 0 means there is nothing to update.
                    foreach (DataGridViewRow row in dgvD1.Rows)
                    {
                        if (!CommonMotions.chkObjectIsNull(row.Cells[1].Value)
                        && CommonMotions.cnvInt(row.Cells[1].Value) == 0)
                        {
                            intCnstructionCode = CommonMotions.cnvInt(row.Cells[10].Value);
                            intDetailCount = CommonMotions.cnvInt(row.Cells[11].Value);

                            if (intDetailCount != 0)
                            {
                                sbc.Clear();
                                // The CreatePrimarykeyString result is used as a format string
                                // with one empty argument and is then narrowed by DetailCount. For
                                // example, detail number 5 limits the PurchaseOrderFlg reset to 0
                                // to that one ledger detail row.
                                sbc.AppendFormat(ioCLD.CreatePrimarykeyString(intCnstructionCode, 2), "");
                                sbc.AppendFormat(" And DetailCount = {0}", intDetailCount);
                                if (!ioCLD.UpdateFeild(sbc.ToString(), 
                                    (short)IOConstructionLedgerDetail.TableColumn.PurchaseOrderFlg, 0, false))
                                {
                                    ioPO.rollback();
                                    ioPOD.rollback();
                                    ioCLD.rollback();
                                    MessageBox.Show("工事台帳データ注文書フラグ更新に失敗しました。", "削除処理エラー", 
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                        }
                    }
                }

                //-----------------------------------
                //（３）db commit
                //-----------------------------------
                ioPO.commit();
                ioPOD.commit();
                ioCLD.commit();

                m_bChengeAns = false;
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged with the calling method name and reported as false. The
                // finally block below closes all three IO objects on every exit, including the
                // returns after a cancelled prompt.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                ioPO.close();
                ioPO = null;
                ioPOD.close();
                ioPOD = null;
                ioCLD.close();
                ioCLD = null;
            }
        }

        /// <summary>
        /// 行削除処理
        /// </summary>
        private bool LineRemoveProcess()
        {
            // Deletes the current row of the selected page's detail grid, first on screen and then
            // in the database for saved orders. Returns true for skipped rows and when the user
            // cancels, and false on a failed write or an exception.
            IOPurchaseOrderDetail ioPOD = new IOPurchaseOrderDetail();
            IOConstructionLedgerDetail ioCLD = new IOConstructionLedgerDetail();
            int intCurTab = TabCollections.SelectedIndex;
            PurchaseOrderInputPage wrkPage = m_TabPageList[intCurTab];
            DataGridViewEX dgv = wrkPage.Group1DataGridView;
            DataGridViewRow wkCurrnetRow = dgv.CurrentRow;

            Color[] wrkColor = new Color[2];
            bool bgFlag = false;

            try
            {
                //-----------------------------------
                //（１）発注済み明細行はスルー
                //-----------------------------------
                if (CommonMotions.cnvInt(wkCurrnetRow.Cells[14].Value) != 0)
                {
                    return true;    // 発注済みのためスルー
                }

                if (CommonMotions.cnvInt(wkCurrnetRow.Cells[11].Value) < 1)
                {
                    return true;    // 工事台帳明細番号なし
                }

                //-----------------------------------
                //（２）反転
                //-----------------------------------
                wrkColor[0] = wkCurrnetRow.DefaultCellStyle.BackColor;
                wrkColor[1] = wkCurrnetRow.DefaultCellStyle.ForeColor;
                wkCurrnetRow.DefaultCellStyle.BackColor = Color.Blue;
                wkCurrnetRow.DefaultCellStyle.ForeColor = Color.White;

                //-----------------------------------
                //（３）削除確認メッセージ
                //-----------------------------------
                if (MessageBox.Show("選択中の行を削除します。", "行削除確認",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) 
                    != System.Windows.Forms.DialogResult.Yes)
                {
                    return true;
                }

                if (MessageBox.Show("「はい(Y)」を選択すると選択されている行は削除されます！！\n" +
                    "本当によろしいでしょうか？", "削除確認", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk)
                    != System.Windows.Forms.DialogResult.Yes)
                {
                    return true;
                }

                //-----------------------------------
                //（４）画面削除
                //-----------------------------------
                int intCRow = wkCurrnetRow.Index;
                dgv.Rows.RemoveAt(intCRow);
                bgFlag = true;

                //-----------------------------------
                // 集計
                //-----------------------------------
                CalculateDetailGridTotal(dgv);

                //-----------------------------------
                //（５）明細行削除SQLを発行
                //-----------------------------------
                if (m_bCreateNewData)
                {
                    // For an order that has not been saved yet (m_bCreateNewData), removing the
                    // row from the screen is all that is done.
                    return true;    // 新規作成モードの場合スルー
                }

                int intPageNo = wrkPage.SeqNo;

                //-----------------------------------
                // トランザクション開始
                //-----------------------------------
                ioPOD.connect();
                ioPOD.beginTran();
                ioCLD.connect();
                ioCLD.beginTran();

                StringBuilder sb = new StringBuilder();
                // The detail key is built from the construction code and the page SeqNo, with the
                // remaining key parts given as 0, 0 and an empty string.
                sb.Append(ioPOD.CreatePrimarykeyString(m_ConstructionCode, intPageNo, 0, 0, ""));

                if (!ioPOD.DeleteAction(sb.ToString(), false))
                {
                    ioPOD.rollback();
                    MessageBox.Show("注文書明細データ削除に失敗しました。", "削除処理エラー", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // The ledger flag is reset only for a removed row whose column 1 is present and
                // zero. Any other row returns false here, before the ledger step and before the
                // commits below.
                if (CommonMotions.chkObjectIsNull(wkCurrnetRow.Cells[1].Value))
                {
                    return false;
                }

                if (CommonMotions.cnvInt(wkCurrnetRow.Cells[1].Value) != 0)
                {
                    return false;
                }

                //-----------------------------------
                //（６）工事台帳SQLを発行
                //-----------------------------------
                int intCnstructionCode = CommonMotions.cnvInt(wkCurrnetRow.Cells[10].Value);
                int intDetailCount = CommonMotions.cnvInt(wkCurrnetRow.Cells[11].Value);

                StringBuilder sbc = new StringBuilder();
                sbc.AppendFormat(ioCLD.CreatePrimarykeyString(intCnstructionCode, 2), "");
                sbc.AppendFormat(" And DetailCount = {0}", intDetailCount);
                if (!ioCLD.UpdateFeild(sbc.ToString(),
                    (short)IOConstructionLedgerDetail.TableColumn.PurchaseOrderFlg, 0, false))
                {
                    ioPOD.rollback();
                    ioCLD.rollback();
                    MessageBox.Show("工事台帳データ注文書フラグ更新に失敗しました。", "削除処理エラー", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // Both transactions are committed only after the detail delete and the ledger
                // update have both succeeded.
                ioPOD.commit();
                ioCLD.commit();

                //-----------------------------------
                //（７）SQL成功した状態でNoDataの場合
                //-----------------------------------
                if (dgv.Rows.Cast<DataGridViewRow>().Where(x => CommonMotions.cnvInt(x.Cells[14].Value) == 0
                    && CommonMotions.cnvInt(x.Cells[11].Value) > 0).Count() < 1)
                {
                     // 現在のページを削除する
                    bool bwrk = m_bChengeAns;
                    // Reached when no remaining row has column 14 equal to 0 and column 11 above
                    // 0, so the whole page is removed. Clearing the flag makes PageRemoveProcess
                    // skip its unsaved-changes prompt, and passing false skips its other two
                    // prompts. The saved flag value is restored afterwards.
                    m_bChengeAns = false;
                    PageRemoveProcess(false);
                    m_bChengeAns = bwrk;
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
                // Colors are restored only while the row is still in the grid. Both IO objects are
                // closed on every exit, including the skip and cancel returns that come before any
                // connection was opened.
                if (bgFlag == false)
                {
                    wkCurrnetRow.DefaultCellStyle.BackColor = wrkColor[0];
                    wkCurrnetRow.DefaultCellStyle.ForeColor = wrkColor[1];
                }
                ioPOD.close();
                ioPOD = null;
                ioCLD.close();
                ioCLD = null;
            }
        }

        /// <summary>
        /// ページ削除
        /// </summary>
        private bool PageRemoveProcess(bool bDispMsg = true)
        {
            // Removes the selected tab page together with its order. There can be up to three
            // prompts: one when m_bChengeAns reports unsaved changes, and two more when bDispMsg
            // is true. A No at any of them returns true with nothing removed.
            int intCurTab = 0;

            try
            {
                if (m_bChengeAns)
                {
                    if (MessageBox.Show("データの変更がありますがページ削除を実行してもよろしいでしょうか。", "ページ削除実行確認",
                       MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != System.Windows.Forms.DialogResult.Yes)
                    {
                        return true;
                    }
                }

                if (bDispMsg)
                {
                    // ページ削除を確認
                    if (MessageBox.Show("選択中のページを削除します。", "ページ削除確認",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) 
                        != System.Windows.Forms.DialogResult.Yes)
                    {
                        return true;
                    }

                    if (MessageBox.Show("「はい(Y)」を選択すると表示されている\n協力業者の注文書データは削除されます！！" +
                        "\n本当によろしいでしょうか？", "削除確認", 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) 
                        != System.Windows.Forms.DialogResult.Yes)
                    {
                        return true;
                    }
                }

                //-----------------------------------
                //（１）作成済みの場合削除SQLを発行
                //-----------------------------------
                intCurTab = TabCollections.SelectedIndex;
                // Saved orders are deleted from the database first, through DataRemoveProcess for
                // this tab index only. If that fails, the page stays on screen and false is
                // returned.
                if (!m_bCreateNewData)
                {
                    if (!DataRemoveProcess(false, intCurTab, intCurTab + 1))
                    {
                        return false;
                    }
                }

                //-----------------------------------
                //（２）ページ削除
                //-----------------------------------
                TabCollections.TabPages.RemoveAt(intCurTab);
                m_TabPageList.RemoveAt(intCurTab);

                //-----------------------------------
                //（３）ページがなくなった場合終了
                //-----------------------------------
                if (m_TabPageList.Count < 1)
                {
                    // When the last page is gone, the change flag is cleared and the form is
                    // closed.
                    m_bChengeAns = false;
                    Close();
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
        /// 画面を参照専用にする
        /// </summary>
        private void DisplayReadOnly()
        {
            // Puts every page into view-only mode: on each page only group boxes 0 and 3 stay
            // enabled, the two Group1 buttons are hidden, the page and Group1 text boxes are
            // disabled, and both grids become read-only. Form-level editing controls are then
            // disabled or hidden. Nothing in this method turns them back on.
            try
            {
                for (int i = 0; i < m_TabPageList.Count; i++)
                {
                    for (int j = 0; j < m_TabPageList[i].EntryGroupBox.Length; j++)
                    {
                        GroupBox gBox = m_TabPageList[i].EntryGroupBox[j];
                        bool blFlg = false;
                        // Group boxes at index 0 and 3 stay enabled and all the others are
                        // disabled. The two button hides sit inside this inner loop, so they
                        // simply repeat once for each group box.
                        if (j == 0 || j == 3)
                        {
                            blFlg = true;
                        }
                        gBox.Enabled = blFlg;
                        m_TabPageList[i].Group1Button[0].Visible = false;
                        m_TabPageList[i].Group1Button[1].Visible = false;
                    }
                    m_TabPageList[i].PageTextBox.Enabled = false;

                    m_TabPageList[i].Group1TextBox.Enabled = false;

                    m_TabPageList[i].Group1DataGridView.ReadOnly = true;

                    m_TabPageList[i].Group4DataGridView.ReadOnly = true;
                }
                panel2.Enabled = false;
                btnLineDelete.Visible = false;
                btnDataEntry.Visible = false;
                btnDataDelete.Visible = false;
                btnDispUp.Visible = false;
                btnDispDown.Visible = false;
                btnChangeCompany.Visible = false;
                btnPageDelete.Visible = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 計算
        /// </summary>
        /// <param name="dgv"></param>
        private bool CalculateDetailGridRow(DataGridViewEX dgv)
        {
            // Recomputes the current detail row after an edit in column 6, 8 or 9. Returns false
            // for ordered rows and for edits in any other column, and true when the row has been
            // rewritten.
            try
            {
                DataGridViewRow curRow = dgv.CurrentRow;        // 対象行
                DataGridViewCell curCell = dgv.CurrentCell;     // 対象列

                double dQuantity = CommonMotions.cnvDouble(curRow.Cells[6].Value);// 数量
                double dUnitPrice = CommonMotions.cnvDouble(curRow.Cells[8].Value);// 単価
                double dAmmount = CommonMotions.cnvDouble(curRow.Cells[9].Value); // 金額

                if (CommonMotions.cnvInt(curRow.Cells[14].Value) != 0)
                {
                    return false;   // 発注済みのためスルー
                }

                if (curCell.ColumnIndex != 6
                && curCell.ColumnIndex != 8
                && curCell.ColumnIndex != 9)
                {
                    return false;   // 対象列外のため処理終了
                }

                // With a nonzero unit price, the amount is quantity times price; with a zero
                // price, the amount typed in column 9 is kept. The unreduced amount goes to column
                // 13, and column 9 receives it multiplied by (1 - m_dRate) and rounded. For
                // example, quantity 3, price 1,000 and m_dRate 0.1 give 3000 in column 13 and
                // 2,700 in column 9.
                if (dUnitPrice != 0d)
                {
                    dAmmount = dQuantity * dUnitPrice;
                }
                curRow.Cells[13].Value = dAmmount;
                dAmmount = CommonMotions.cnvRound(dAmmount * (1d - m_dRate));

                // The "#,#" format produces an empty string for zero, so a zero quantity, price or
                // amount shows as a blank cell rather than 0.
                curRow.Cells[6].Value = dQuantity.ToString("#,#");
                curRow.Cells[8].Value = dUnitPrice.ToString("#,#");
                curRow.Cells[9].Value = dAmmount.ToString("#,#");
                    
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 合計金額計算
        /// </summary>
        /// <param name="dgv"></param>
        private void CalculateDetailGridTotal(DataGridViewEX dgv)
        {
            try
            {
                // Sums column 9 of every row except the tax row into dTotal, and for each nonzero
                // amount adds amount / (1 - m_dRate) to dStdTotal to recover the unreduced base.
                // The tax row is the one whose column 14 equals 1. If several rows match, the last
                // one wins; if none does, nothing is updated.
                int intHeaderIndex = -1;
                double dTotal = 0d;
                double dStdTotal = 0d;
                double dAmmount = 0d;

                //-----------------------------------
                // 明細行から消費税行を探す
                //-----------------------------------
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    if (CommonMotions.cnvInt(row.Cells[14].Value) == 1) // 消費税行取得
                    {
                        intHeaderIndex = row.Index;
                    }
                    else
                    {
                        dAmmount = CommonMotions.cnvDouble(row.Cells[9].Value);
                        dTotal += dAmmount;
                        if (dAmmount != 0d)
                        {
                            dStdTotal += dAmmount / (1d - m_dRate);
                        }
                    }
                }

                if (intHeaderIndex < 0) { return; }             // 消費税行がない場合、スルー

                //-----------------------------------
                // 出来高側の消費税額を行へ設定
                //-----------------------------------
                DataGridViewRow hedrRow = dgv.Rows[intHeaderIndex];
                // Tax is the base times m_dRate, rounded, and it is written with "#,0" so a zero
                // shows as 0. For example, one row of 2,700 with m_dRate 0.1 gives a base of
                // 3,000, tax of 300 and a label total of 2,700 + 300 = 3,000.
                dAmmount = CommonMotions.cnvRound(dStdTotal * m_dRate);
                hedrRow.Cells[9].Value = dAmmount.ToString("#,0");

                // The total label belongs to the selected tab's page, so callers pass that page's
                // grid.
                int intCurTab = TabCollections.SelectedIndex;
                PurchaseOrderInputPage wrkPage = m_TabPageList[intCurTab];
                dTotal += dAmmount;
                wrkPage.Group1Label.Text = dTotal.ToString("#,0");
                //-----------------------------------
                // 出来形割合も再計算
                //-----------------------------------
                if (radioButton2.Checked)       // 新規作成のみ
                {
                    // Group3TextBox[1] and [7] are refilled with the total scaled by
                    // s_PreviousRatio and s_CompleteRatio only while radioButton2 is checked.
                    // Otherwise they keep their current values.
                    wrkPage.Group3TextBox[1].Text = (dTotal * s_PreviousRatio).ToString("#,0");
                    wrkPage.Group3TextBox[7].Text = (dTotal * s_CompleteRatio).ToString("#,0");
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        
        /// <summary>
        /// グリッド　行を上げる
        /// </summary>
        private void DetailGridRowUp()
        {
            // Moves the current detail row up one place in the selected page's grid. Nothing
            // happens on the first row, or when columns 4 and 5 of the current row are both blank.
            // The move itself is done by GridRowUpAction with the arguments 1 and 15.
            try
            {
                // グリッド　行を上げる
                PurchaseOrderInputPage wrkPage = m_TabPageList[TabCollections.SelectedIndex];
                DataGridViewEX dgv = wrkPage.Group1DataGridView;
                if (dgv.CurrentRow.Index < 1)
                {
                    return;
                }

                if (CommonMotions.chkCellBlank(
                        dgv.CurrentRow.Cells[4].Value)
                    && CommonMotions.chkCellBlank(
                        dgv.CurrentRow.Cells[5].Value))
                {
                    return;
                }

                wrkPage.Group1DataGridView.GridRowUpAction(1, 15);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// グリッド　行を下げる
        /// </summary>
        private void DetailGridRowDown()
        {
            // Moves the current row down only when both it and the next row have something in
            // column 4 or column 5, so rows are not moved into the blank rows. The move itself is
            // done by GridRowDownAction with the arguments 1 and 15.
            try
            {
                //-----------------------------------
                // グリッド　行を下げる
                //-----------------------------------
                PurchaseOrderInputPage wrkPage = m_TabPageList[TabCollections.SelectedIndex];
                DataGridViewEX dgv = wrkPage.Group1DataGridView;
                
                if (CommonMotions.chkCellBlank(
                        dgv.CurrentRow.Cells[4].Value)
                    && CommonMotions.chkCellBlank(
                        dgv.CurrentRow.Cells[5].Value))
                {
                    return;
                }

                // On the last row, intRow equals the row count, so Rows[intRow] throws. The catch
                // logs the exception and nothing moves.
                int intRow = dgv.CurrentRow.Index + 1;

                if (CommonMotions.chkCellBlank(
                        dgv.Rows[intRow].Cells[4].Value)
                    && CommonMotions.chkCellBlank(
                        dgv.Rows[intRow].Cells[5].Value))
                {
                    return;
                }

                wrkPage.Group1DataGridView.GridRowDownAction(1,15);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
		/// 入力サポートウィンドウの表示
		/// </summary>
		private void DispInputImageWindow()
        {
			// Opens a new FrmImage help window, placed against the form's right edge at the same
			// top position. Checking radioButton1 selects sheet type 0, otherwise sheet type 1,
			// and both start at image 0. GetFocusContorol later changes the image as focus moves,
			// and FrmInputImage_FormClosed is attached to handle the window closing.
			try
			{
                m_frmInputImage = new FrmImage();
				// 入力サポート画像ウィンドウを右端（真横）に表示
                m_frmInputImage.LocationPoint = new Point(this.Right, this.Top);

                if (radioButton1.Checked)           // 見積書の場合
                {         
                    m_frmInputImage.SheetType = 0;
                    m_frmInputImage.ImageDataNo = 0;
                }
                else                            // 発注書の場合
                {
                    m_frmInputImage.SheetType = 1;
                    m_frmInputImage.ImageDataNo = 0;
                }
				m_frmInputImage.FormClosed += 
                    new FormClosedEventHandler(FrmInputImage_FormClosed);
				m_frmInputImage.Show();
			}
			catch (Exception ex)
			{
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

        /// <summary>
        /// コントロールのフォーカスイベント時入力サポート画像切替制御
        /// </summary>
        /// <param name="sender">フォーカスイベントを発生させたコントロール</param>
        private void GetFocusContorol(object sender)
        {
            try
            {
                // Acts only when focus moves to a control other than m_ActiveControl, so
                // refocusing the same control does not reset the image. The image number from
                // SearchControlName is applied only while the help window exists, but
                // m_ActiveControl is updated either way.
                if (m_ActiveControl != sender)
                {
                    int intswitch = SearchControlName(sender);
                    if (m_frmInputImage != null)
                    {
                        m_frmInputImage.ImageDataNo = intswitch;
                    }
                    m_ActiveControl = sender;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// コントロール名検索
        /// </summary>
        /// <param name="sender"></param>
        private int SearchControlName(object sender)
        {
            try
            {
                int intControlNo = 0;
                // Returns 0 when no help window is open. Otherwise it dispatches on the exact
                // runtime type through GetType().Equals, so any control whose type is not listed
                // here, even one derived from a listed type, falls through to 0.
                if (m_frmInputImage == null)
                {
                    return intControlNo;
                }

                if (sender.GetType().Equals(typeof(System.Windows.Forms.TextBox)) ||
                    sender.GetType().Equals(typeof(TextBoxEX)))
                {
                    TextBox wk = (TextBox)sender;
                    intControlNo = SearchTextBoxName(wk);
                }
                else if (sender.GetType().Equals(typeof(DataGridViewEX)) ||
                    sender.GetType().Equals(typeof(DataGridViewEX)))
                {
                    DataGridViewEX wk = (DataGridViewEX)sender;
                    intControlNo = SearchDataGridViewName(wk);
                }
                else if (sender.GetType().Equals(typeof(RadioButton)))
                {
                    RadioButton wk = (RadioButton)sender;
                    intControlNo = SearchRadioButtonName(wk);
                }
                else if (sender.GetType().Equals(typeof(CheckBox)))
                {
                    CheckBox wk = (CheckBox)sender;
                    intControlNo = SearchCheckBoxName(wk);
                }
                else if (sender.GetType().Equals(typeof(ComboBox)))
                {
                    ComboBox wk = (ComboBox)sender;
                    intControlNo = SearchComboBoxName(wk);
                }

                return intControlNo;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// テキストボックス検索
        /// </summary>
        /// <param name="wrk"></param>
        private int SearchTextBoxName(System.Windows.Forms.TextBox wrk)
        {
            try
            {
                // Matches on a substring of the control name, testing the patterns in order and
                // taking the first hit; a name that matches none gives 0. Each branch returns one
                // number when radioButton1 is checked and another otherwise. For example, a name
                // containing Group5TextBoxWokers gives 0 or 5.
                int intSwitchCtl = 0;
                // 見積書頁番
                if (wrk.Name.IndexOf("NewPagePageTextBox") > -1)
                {
                    if (radioButton1.Checked)	// 見積書
                    {
                        intSwitchCtl = 1;
                    }
                    else					// 出来高請求書
                    {
                        intSwitchCtl = 2;
                    }
                }

                // 見積
                else if (wrk.Name.IndexOf("Group1Value") > -1)
                {
                    if (radioButton1.Checked)	// 見積書
                    {
                        intSwitchCtl = 3;
                    }
                    else					// 出来高請求書
                    {
                        intSwitchCtl = 0;
                    }
                }

                // 支払い条件
                else if (wrk.Name.IndexOf("Group2ItemCach") > -1)
                {
                    if (radioButton1.Checked)	// 見積書
                    {
                        intSwitchCtl = 4;
                    }
                    else					// 出来高請求書
                    {
                        intSwitchCtl = 0;
                    }
                }
                else if (wrk.Name.IndexOf("Group2ItemBill") > -1)
                {
                    if (radioButton1.Checked)	// 見積書
                    {
                        intSwitchCtl = 4;
                    }
                    else					// 出来高請求書
                    {
                        intSwitchCtl = 0;
                    }
                }

                // 手形日数
                else if (wrk.Name.IndexOf("Group3TextBoxPrePaymentsDays") > -1)
                {
                    // All the Group3 payment boxes from here to Group3TextBoxBillPeriod give 0
                    // when radioButton1 is checked and 1 otherwise.
                    if (radioButton1.Checked)	// 見積書
                    {
                        intSwitchCtl = 0;
                    }
                    else					// 出来高請求書
                    {
                        intSwitchCtl = 1;
                    }
                }
                else if (wrk.Name.IndexOf("Group3TextBoxPrePaymentsPrice") > -1)
                {
                    if (radioButton1.Checked)	// 見積書
                    {
                        intSwitchCtl = 0;
                    }
                    else					// 出来高請求書
                    {
                        intSwitchCtl = 1;
                    }
                }
                else if (wrk.Name.IndexOf("Group3TextBoxPartialPaymentMounth") > -1)
                {
                    if (radioButton1.Checked)	// 見積書
                    {
                        intSwitchCtl = 0;
                    }
                    else					// 出来高請求書
                    {
                        intSwitchCtl = 1;
                    }
                }

                // 出現
                else if (wrk.Name.IndexOf("Group3TextBoxPartialPaymentDay1") > -1)
                {
                    if (radioButton1.Checked)	// 見積書
                    {
                        intSwitchCtl = 0;
                    }
                    else					// 出来高請求書
                    {
                        intSwitchCtl = 1;
                    }
                }
                else if (wrk.Name.IndexOf("Group3TextBoxPartialPaymentDay2") > -1)
                {
                    if (radioButton1.Checked)	// 見積書
                    {
                        intSwitchCtl = 0;
                    }
                    else					// 出来高請求書
                    {
                        intSwitchCtl = 1;
                    }
                }
                else if (wrk.Name.IndexOf("Group3TextBoxPartialPaymentPrice") > -1)
                {
                    if (radioButton1.Checked)	// 見積書
                    {
                        intSwitchCtl = 0;
                    }
                    else					// 出来高請求書
                    {
                        intSwitchCtl = 1;
                    }
                }

                // 完成
                else if (wrk.Name.IndexOf("Group3TextBoxCompletionPaymentDays") > -1)
                {
                    if (radioButton1.Checked)	// 見積書
                    {
                        intSwitchCtl = 0;
                    }
                    else					// 出来高請求書
                    {
                        intSwitchCtl = 1;
                    }
                }
                else if (wrk.Name.IndexOf("Group3TextBoxCompletionPaymentPrice") > -1)
                {
                    if (radioButton1.Checked)	// 見積書
                    {
                        intSwitchCtl = 0;
                    }
                    else					// 出来高請求書
                    {
                        intSwitchCtl = 1;
                    }
                }
                else if (wrk.Name.IndexOf("Group3TextBoxCashRatio") > -1)     //メモ：現金比率（％）
                {
                    if (radioButton1.Checked)	// 見積書
                    {
                        intSwitchCtl = 0;
                    }
                    else					// 出来高請求書
                    {
                        intSwitchCtl = 1;
                    }
                }
                else if (wrk.Name.IndexOf("Group3TextBoxBillRatio") > -1)      //メモ：手形比率（％）

                {
                    if (radioButton1.Checked)	// 見積書
                    {
                        intSwitchCtl = 0;
                    }
                    else					// 出来高請求書
                    {
                        intSwitchCtl = 1;
                    }
                }
                else if (wrk.Name.IndexOf("Group3TextBoxBillPeriod") > -1)      //メモ：満期日（振出し日より）

                {
                    if (radioButton1.Checked)	// 見積書
                    {
                        intSwitchCtl = 0;
                    }
                    else					// 出来高請求書
                    {
                        intSwitchCtl = 1;
                    }
                }

                // 作業員数
                else if (wrk.Name.IndexOf("Group5TextBoxWokers") > -1)
                {
                    if (radioButton1.Checked)	// 見積書
                    {
                        intSwitchCtl = 0;
                    }
                    else					// 出来高請求書
                    {
                        intSwitchCtl = 5;
                    }
                }

                return intSwitchCtl;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// グリッド検索
        /// </summary>
        /// <param name="wrk"></param>
        private int SearchDataGridViewName(DataGridViewEX wrk)
        {
            try
            {
                // Grids whose name contains dgvAllDisplay give 2 or 0, and those containing
                // dgvTerms give 5 or 6, depending on radioButton1. Any other grid gives 0.
                int intSwitchCtl = 0;

                // 全ての画像表示グリッド
                if (wrk.Name.IndexOf("dgvAllDisplay") > -1)
                {
                    if (radioButton1.Checked)			// 見積
                    {
                        intSwitchCtl = 2;
                    }
                    else						// 出来高
                    {
                        intSwitchCtl = 0;
                    }
                }
                else if (wrk.Name.IndexOf("dgvTerms") > -1)
                {
                    if (radioButton1.Checked)			// 見積
                    {
                        intSwitchCtl = 5;
                    }
                    else						// 出来高
                    {
                        intSwitchCtl = 6;
                    }
                }

                return intSwitchCtl;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// ラジオボタン検索
        /// </summary>
        /// <param name="wrk"></param>
        private int SearchRadioButtonName(System.Windows.Forms.RadioButton wrk)
        {
            try
            {
                // Both Group2CheckBoxChk radio buttons give 4 when radioButton1 is checked and 0
                // otherwise. Any other radio button gives 0.
                int intSwitchCtl = 0;

                // 支払い条件
                if (wrk.Name.IndexOf("Group2CheckBoxChk1") > -1)
                {
                    if (radioButton1.Checked)			// 見積
                    {
                        intSwitchCtl = 4;
                    }
                    else						// 出来高
                    {
                        intSwitchCtl = 0;
                    }
                }
                else if (wrk.Name.IndexOf("Group2CheckBoxChk2") > -1)
                {
                    if (radioButton1.Checked)			// 見積
                    {
                        intSwitchCtl = 4;
                    }
                    else						// 出来高
                    {
                        intSwitchCtl = 0;
                    }
                }

                return intSwitchCtl;
            }
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return 0;
			}

        }

        /// <summary>
        /// チェックボックス検索
        /// </summary>
        /// <param name="wrk"></param>
        private int SearchCheckBoxName(CheckBox wrk)
        {
            try
            {
                // The three Group3 check boxes give 0 when radioButton1 is checked and 4
                // otherwise. IndexOf is case-sensitive here, so the lowercase "previous" and
                // "partial" in the patterns must match the control names exactly.
                int intSwitchCtl = 0;
                if (wrk.Name.IndexOf("Group3CheckBoxprevious") > -1)
                {
                    if (radioButton1.Checked)			// 見積
                    {
                        intSwitchCtl = 0;
                    }
                    else						// 出来高
                    {
                        intSwitchCtl = 4;
                    }
                }
                else if (wrk.Name.IndexOf("Group3CheckBoxpartial") > -1)
                {
                    if (radioButton1.Checked)			// 見積
                    {
                        intSwitchCtl = 0;
                    }
                    else						// 出来高
                    {
                        intSwitchCtl = 4;
                    }
                }
                else if (wrk.Name.IndexOf("Group3CheckBoxComplete") > -1)
                {
                    if (radioButton1.Checked)			// 見積
                    {
                        intSwitchCtl = 0;
                    }
                    else						// 出来高
                    {
                        intSwitchCtl = 4;
                    }
                }

                return intSwitchCtl;
            }
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return 0;
			}

        }

        /// <summary>
        /// コンボボックス検索
        /// </summary>
        /// <param name="wrk"></param>
        private int SearchComboBoxName(System.Windows.Forms.ComboBox wrk)
        {
            try
            {
                // Combo boxes named with Group5TextBoxLeadEngineer give 3, and those named with
                // Group5TextBoxSafetyOfficer give 4, when radioButton1 is not checked. When it is
                // checked, and for any other name, the result is 0.
                int intSwitchCtl = 0;

                if (wrk.Name.IndexOf("Group5TextBoxLeadEngineer") > -1)
                {
                    if (radioButton1.Checked)			// 見積
                    {
                        intSwitchCtl = 0;
                    }
                    else						// 出来高
                    {
                        intSwitchCtl = 3;
                    }
                }
                else if (wrk.Name.IndexOf("Group5TextBoxSafetyOfficer") > -1)
                {
                    if (radioButton1.Checked)			// 見積
                    {
                        intSwitchCtl = 0;
                    }
                    else						// 出来高
                    {
                        intSwitchCtl = 4;
                    }
                }

                return intSwitchCtl;
            }
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return 0;
			}
        }

        /// <summary>
        /// 日付正規化
        /// </summary>
        private bool LastRowDate(System.Windows.Forms.TextBox txtbox)
        {
            try
            {
                // Turns a short date typed into txtbox into a full date in the current year,
                // validates it, and rewrites the box in the current culture's short date format.
                // Returns false for an invalid date or one that fails DispFieldDateCheck. A date
                // before the order date only shows a notice and still returns true.
                if (CommonMotions.chkNumeric(txtbox.Text, false))
                {
                    // All-digit input of up to four characters is read as the month from the first
                    // two digits and the day from the rest, so "0315" becomes current year/03/15.
                    // Three digits such as "315" become month 31 and day 05, which chkDate
                    // rejects. A single digit makes Substring throw, and the catch returns false.
                    if (txtbox.Text.ToString().Length <= 4)
                    {
                        txtbox.Text = System.DateTime.Now.Year.ToString() + "/"
                                        + CommonMotions.cnvInt(txtbox.Text.Substring(0, 2)).ToString("00") + "/"
                                        + CommonMotions.cnvInt(txtbox.Text.Substring(2)).ToString("00");
                    }
                }
                else
                {
                    // Other input of up to five characters is split at the first slash, so "3/15"
                    // becomes current year/03/15. Without a slash, IndexOf returns -1, Substring
                    // throws and the catch returns false. Longer input goes to chkDate unchanged.
                    if (txtbox.Text.ToString().Length <= 5)
                    {
                        txtbox.Text = System.DateTime.Now.Year.ToString() + "/"
                            + CommonMotions.cnvInt(txtbox.Text.Substring(0, txtbox.Text.IndexOf("/"))).ToString("00") + "/"
                            + CommonMotions.cnvInt(txtbox.Text.Substring(txtbox.Text.IndexOf("/") + 1)).ToString("00");
                    }
                }

                if (!CommonMotions.chkDate(txtbox.Text.ToString()))
                {
                    return false;
                }
                
                // DateTime.Parse uses the current culture, so the text is rewritten in that
                // culture's short date form before DispFieldDateCheck runs.
                txtbox.Text = System.DateTime.Parse(txtbox.Text.ToString()).ToShortDateString();
                if (!CommonMotions.DispFieldDateCheck(txtbox, true))
                {
                    MessageBox.Show("見積受取日が異常です", "日付確認", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // 工期開始日との整合性チェック
                if (CommonMotions.cnvDate(txtbox.Text.ToString()).Date < m_ConstructionBaseInfo.OrderDate.Date)
                {
                    // The order date notice offers only an OK button, so it cannot stop the entry,
                    // and the method goes on to return true.
                    MessageBox.Show("日付が受注日より前ですが、よろしいでしょうか？", "日付確認", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Question);
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
    }
}
