/*
 * Supports the construction budget form's approval work and its context menus. It rotates the text
 * in grid column 13, edits the expense rows of the grid through a dialog, and checks both the grid
 * and the stored budget details before an application or an approval goes ahead. It also builds
 * the row-editing menu and the menu that moves to related process forms. The grid dgvAllDisplay is
 * the shared data: GetExpensesData reads the qualifying rows into arrays in grid order,
 * FrmChangeExpenses edits that list, and SetExpensesData writes it back in the same order before
 * the totals are rebuilt. Edits set m_bChengeAns, which PettionProcess and OneApprovalProcess
 * check to decide whether DataEntryProcess must save before the approval step. Each process-menu
 * handler reuses the form already held in ClsExcute.SubFormHandleList when there is one, and
 * otherwise creates and launches a new form.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Linq;
using ProcessManagement.Common;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.SubForms;
using log4net;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 工事予算書入力
    /// </summary>
    public partial class FrmConstructionBudget : Form
    {
        #region メソッド

        /// <summary>
        /// グリットのラウンド値を設定
        /// </summary>
        /// <param name="RowCnt">行の数</param>
        private void SetNegotiateString(int RowCnt) {
            // Rotates the text in column 13 of row RowCnt through s_NegoStr[0] → [1] → [2] → [0].
            // A cell holding s_NegoStr[1] becomes s_NegoStr[2]. A cell holding s_NegoStr[2], an
            // empty cell, or any text that matches neither of the first two entries falls to the
            // else branch and becomes s_NegoStr[0].
            try {
                // A RowCnt outside the grid throws here. The catch only logs it, so the cell and
                // the change flag are left untouched.
                DataGridViewRow drw = dgvAllDisplay.Rows[RowCnt];
                string p_data = CommonMotions.cnvString(drw.Cells[13].Value);
                if (p_data.Equals(s_NegoStr[0])) {
                    p_data = s_NegoStr[1];
                } else if (p_data.Equals(s_NegoStr[1])) {
                    p_data = s_NegoStr[2];
                } else {
                    p_data = s_NegoStr[0];
                }

                drw.Cells[13].Value = p_data;
                // Marks the form as edited, so PettionProcess and OneApprovalProcess will run
                // DataEntryProcess before they continue.
                m_bChengeAns = true;
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 視覚に対しての管理者かチェック
        /// </summary>
        /// <returns>視覚に対しての管理者か</returns>
        private bool CheckUserAndLeader() {
            // Returns true when the login user may act as manager on m_ConstructionCode. The
            // person code equal to CommonDefine.AdminCode passes at once. The rank at
            // SecurityRankList index 0 passes. Ranks at indices 1 and 2 depend on
            // ClsSecurityPermission.PersonDataAccess for this construction. The rank at index 3 is
            // refused. The finally block closes the IOMPersonInCharge instance on every path.
            IOMPersonInCharge ioMPerson = new IOMPersonInCharge();
            try {
                bool bRet = false;
                // These four values are positions in CommonDefine.SecurityRankList, not rank
                // values. Each branch compares SecRank with the Key stored at that position.
                int C_ADMINLv = 0;
                int C_LEADERLv = 1;
                int C_MANAGERLv = 2;
                int C_USERLv = 3;

                // システム管理者か
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode) {
                    bRet = true;
                } else if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[C_ADMINLv].Key) {
                    // 入力者が本社管理部の場合は
                    bRet = true;
                } else if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[C_LEADERLv].Key) {
                    // チーム長の場合
                    bRet = ClsSecurityPermission.PersonDataAccess(m_ConstructionCode, true);
                } else if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[C_MANAGERLv].Key) {
                    // 工事担当の場合
                    bRet = ClsSecurityPermission.PersonDataAccess(m_ConstructionCode, true);
                } else if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[C_USERLv].Key) {
                    // 照会はログインできないはず
                    bRet = false;
                }

                // bRet stays false for a SecRank that matches none of the four list entries.
                return bRet;
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // Any exception, such as a SecurityRankList with fewer than four entries, denies
                // access instead of propagating.
                return false;
            } finally {
                // Runs after the return in try and after the exception path alike, so the person
                // IO object is always closed.
                ioMPerson.close();
                ioMPerson = null;
            }
        }

        /// <summary>
        /// 備品代金変更
        /// </summary>
        private void DspChangeExpens() {
            // Sends the qualifying grid rows through the FrmChangeExpenses dialog. GetExpensesData
            // collects them, the dialog edits the list, and on any result other than Cancel
            // SetExpensesData writes them back. Gross profit, net income and the overall total are
            // then recalculated, and the form is marked changed.
            FrmChangeExpenses confrm = new FrmChangeExpenses();
            try {
                // グリッドから見積価格(備品代金)
                ArrayList GridExpens = new ArrayList();
                // Rows are collected in grid order. SetExpensesData depends on that same order
                // when it writes back, matching the nth qualifying row to the nth list entry.
                GetExpensesData(ref GridExpens);

                // 画面(工事予算書)から情報を渡す
                confrm.OrdersPrice = label6.Text;
                confrm.GridData = GridExpens;

                // 値の設定
                confrm.ShowDialog();

                // キャンセルはもどる
                if (confrm.EndButton == DialogResult.Cancel) {
                    // A cancelled dialog leaves the grid, the totals and m_bChengeAns unchanged.
                    // The finally block still disposes the dialog.
                    return;
                }

                SetExpensesData(confrm.GridData);
                // 小計追加
                CreateGrossProfit(false);
                CreateNetIncome(false);
                CreateAllTotal(false);
                // Set last, so a failure in any earlier step leaves the change flag as it was; the
                // catch only logs.
                m_bChengeAns = true;
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally {
                // Dispose runs even when ShowDialog, the write-back or a total calculation throws.
                confrm.Dispose();
                confrm = null;
            }
        }

        /// <summary>
        /// 工事予算書（左）グリットから情報を取得
        /// </summary>
        /// <param name="GridExpens">備品代金</param>
        private void GetExpensesData(ref ArrayList GridExpens) {
            // A row qualifies when column 2 converts to 1 and column 3 converts to a non-zero
            // value. Each qualifying row adds a five-element object array, in this order: column
            // 0, column 3, the text of column 5 before its first "(", column 15, and column 14.
            try {
                DataGridViewEX _grid = dgvAllDisplay;
                for (int i = 0; i < _grid.RowCount; i++) {
                    DataGridViewRow dgv = _grid.Rows[i];
                    
                    // 小計以上であり、見積価格ならば
                    int pO_GroupCount = CommonMotions.cnvInt(dgv.Cells[2].Value);
                    int pO_EsttCount = CommonMotions.cnvInt(dgv.Cells[3].Value);
                    if (pO_GroupCount == 1 && pO_EsttCount != 0) {
                        // 備品名(%)
                        string pExpensRate = CommonMotions.cnvString(dgv.Cells[5].Value);
                        // Splits the name off the display text. For example, a column 5 value of
                        // "A(2.50%)" gives "A". If column 5 has no "(", IndexOf returns -1 and
                        // Substring throws. The catch logs it and keeps only the rows gathered
                        // before that point.
                        object[] pExpens = { dgv.Cells[0].Value, dgv.Cells[3].Value, pExpensRate.Substring(0, pExpensRate.IndexOf("(")), dgv.Cells[15].Value, dgv.Cells[14].Value };

                        // Entries are object arrays; SetExpensesData reads indices 2, 3 and 4 from
                        // the edited list.
                        GridExpens.Add(pExpens);
                    }
                }

            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事予算書（左）グリットの備品代金情報を更新
        /// </summary>
        /// <param name="ExpensList">備品代金リスト</param>
        private void SetExpensesData(ArrayList ExpensList) {
            try {
                // An empty list returns at once without changing any row.
                if (ExpensList.Count == 0) { return; }

                DataGridViewEX _grid = dgvAllDisplay;
                // pRow counts the qualifying rows written so far and indexes ExpensList in step
                // with the grid. The list must follow grid order and hold at least as many entries
                // as there are qualifying rows. Otherwise the lookup throws, and the catch logs it
                // after the earlier rows are already updated.
                int pRow = 0;
                for (int i = 0; i < _grid.RowCount; i++) {
                    DataGridViewRow dgv = _grid.Rows[i];
                    // 小計以上であり、見積価格ならば
                    if ((CommonMotions.cnvInt(dgv.Cells[2].Value) == 1) && (CommonMotions.cnvInt(dgv.Cells[3].Value) != 0)) {
                        // Uses the same test as GetExpensesData (column 2 equals 1 and column 3 is
                        // non-zero), so the nth row read matches the nth row written.
                        object[] rows = (object[])ExpensList[pRow];
                        // Rebuilds column 5 as name plus rate. rows[2] = "A" and rows[3] = 2.5
                        // give "A(2.50%)", the same form that GetExpensesData splits at "(".
                        dgv.Cells[5].Value = string.Format("{0}({1}%)", rows[2], CommonMotions.cnvDouble(rows[3]).ToString("0.00"));
                        // "#,#" groups thousands, so 1234567 becomes "1,234,567". With this
                        // pattern a zero amount formats as an empty string. Column 12 and column
                        // 14 get the same text.
                        dgv.Cells[12].Value = CommonMotions.cnvInt(rows[4]).ToString("#,#");
                        dgv.Cells[14].Value = CommonMotions.cnvInt(rows[4]).ToString("#,#");
                        // Column 15 holds the bare rate with two decimals. GetExpensesData sends
                        // this value out again at index 3.
                        dgv.Cells[15].Value = CommonMotions.cnvDouble(rows[3]).ToString("0.00");
                        pRow += 1;
                    }
                }
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 承認登録チェック(共通)
        /// </summary>
        /// <returns>true:承認</returns>
        private bool CheckApprovalValue() {
            // First scans the grid. For each checked row it resets the colours of columns 12 and
            // 14 and flags the row when column 12 is greater than column 14. It then asks
            // ClsCommonApproval whether the previous approval in the sequence is settled. It
            // returns true only when no row is flagged and the sequence check passes. Any
            // exception returns false.
            try {
                // エラー視点用
                int EroCnt = 0;
                // 名称が品名以上
                int pGroupStart = 2;
                // 表示部分
                int pIntegrated = 10;
                // 人工マルの列
                int pAns = 12;
                // 人工検算列
                int pFigure = 14;
                // エラー有無
                bool bError = false;

                // A row is checked when column 2 is from 2 to 10 inclusive, and columns 16, 17 and
                // 18 are non-null with column 17 equal to 0, column 16 not 1 and column 18 not 1,
                // and BlankLine is false for the row. The loop covers all of Rows, including rows
                // hidden by GridRowRemoveExecute.
                foreach (DataGridViewRow dgv in dgvAllDisplay.Rows) {
                    if (CommonMotions.cnvInt(dgv.Cells[2].Value) >= pGroupStart    // 品名以上であり
                        && pIntegrated >= CommonMotions.cnvInt(dgv.Cells[2].Value) // 表示部分である
                        && !CommonMotions.chkObjectIsNull(dgv.Cells[17].Value) && CommonMotions.cnvInt(dgv.Cells[17].Value) == 0           // 予定入力フラグが0
                        && !CommonMotions.chkObjectIsNull(dgv.Cells[16].Value) && CommonMotions.cnvInt(dgv.Cells[16].Value) != 1           // 消耗品フラグが1以外
                        && !CommonMotions.chkObjectIsNull(dgv.Cells[18].Value) && CommonMotions.cnvInt(dgv.Cells[18].Value) != 1 && !BlankLine(dgv.Index)) { // 予定作成フラグが1以外
                        // Every checked row is reset to the normal colours before the comparison,
                        // which clears error marks left by an earlier run.
                        dgv.Cells[pAns].Style.BackColor = m_GridColor[0];
                        dgv.Cells[pFigure].Style.BackColor = m_GridColor[1];
                        
                        int pCntN = CommonMotions.cnvInt(dgv.Cells[pAns].Value);      // 新人工
                        int pCntO = CommonMotions.cnvInt(dgv.Cells[pFigure].Value);   // 検算

                        // 違うときは下線色
                        if (pCntN != pCntO) {
                            // Only a new value above the check value is an error. Column 12 = 5
                            // and column 14 = 3 marks both cells with s_clrError and sets bError.
                            // Values of 3 and 5 also differ but keep the normal colours.
                            if (pCntN > pCntO) {
                                // 検算列
                                dgv.Cells[pAns].Style.BackColor = CommonDefine.s_clrError;
                                dgv.Cells[pFigure].Style.BackColor = CommonDefine.s_clrError;
                                // エラー有
                                bError = true;
                                // エラー視点記録
                                EroCnt = dgv.Index;
                            }
                        }
                    }
                }

                // エラー表示
                dgvAllDisplay.FirstDisplayedScrollingRowIndex = EroCnt;
                // The grid has already scrolled to the last flagged row, or to row 0, so the
                // message appears with that row in view. The text and caption depend on
                // pnlApproval: visible means the application path, hidden means the approval path.
                // Both return false.
                if (bError) {
                    if (pnlApproval.Visible) {
                        MessageBox.Show("発注希望金額と実行金額に差異があります、申請出来ません。", "申請チェック", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    } else {
                        MessageBox.Show("発注希望金額と実行金額に差異があります、承認できません。", "承認エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                // 承認シーケンスチェック
                if (!ClsCommonApproval.CheckProcessApprovalSequence(m_ConstructionCode, (int)CommonDefine.ProcessKind.ConstructionBudget, 
                    (int)CommonDefine.ProcessTypeCode.CommonApproveType)) {
                    // Reached only when the grid check has passed. The sequence is checked for
                    // m_ConstructionCode under the ConstructionBudget process kind and the
                    // CommonApproveType process type.
                    MessageBox.Show("１つ前の承認が確定していません。", "承認順番エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 承認値(申請)チェック(共通)
        /// </summary>
        /// <param name="ConstrCode">工事番号</param>
        /// <returns>true:承認</returns>
        private bool CheckApplicationPriceValue(int ConstrCode) {
            // Reads the budget detail rows for ConstrCode whose GroupCount is ItemName, SubTotal
            // or MinorItem and whose CompanyCode is positive. It returns false at the first row
            // whose OrderDesiredAmount is greater than its ExecutionAmount. A failed select or an
            // exception also returns false. An empty result returns true.
            IOConstructionBudgetDetail p_iocbd = new IOConstructionBudgetDetail();
            try {
                StringBuilder KeyString = new StringBuilder();
                // Builds the condition text for SelectAction. For code 1234 it starts " Where
                // ConstructionCode = 1234", then adds the GroupCount list and " And CompanyCode >
                // 0".
                KeyString.AppendFormat(" Where ConstructionCode = {0}", ConstrCode);
                KeyString.AppendFormat(" And GroupCount In ({0}, {1}, {2})", ((int)CommonDefine.GroupCount.ItemName), ((int)CommonDefine.GroupCount.SubTotal), ((int)CommonDefine.GroupCount.MinorItem));
                KeyString.Append(" And CompanyCode > 0");

                List<ConstructionBudgetDetail> cbdList = new List<ConstructionBudgetDetail>();

                // 工事予算書詳細(処理単位)
                if (!p_iocbd.SelectAction(KeyString.ToString(), ref cbdList, true)) {
                    return false;
                }

                bool bRet = true;
                foreach (ConstructionBudgetDetail cbd in cbdList) {
                    // Only an order amount above the execution amount fails. Equal or lower
                    // amounts pass, and the loop stops at the first failure.
                    if (cbd.OrderDesiredAmount != cbd.ExecutionAmount && cbd.OrderDesiredAmount > cbd.ExecutionAmount) {
                        bRet = false;
                        break;
                    }
                }

                return bRet;
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally {
                // Closes the detail IO object on every path, including the early false return
                // after a failed select.
                p_iocbd.close();
                p_iocbd = null;
            }
        }

        #region 右クリックメニュー設定

        /// <summary>
        /// 右クリックメニュー設定
        /// </summary>
        private void SetExecMenuStrip() {
            // Rebuilds m_ExecMenuStrip with one item per ConMenuNo name, with a "-" separator
            // between items. Items sit at even indices (0, 2, 4 …) and separators at odd ones.
            // When ApprovalCheck returns true, the method returns before clearing, so the strip
            // keeps whatever it held, and dgvMaster_ContextMenu shows nothing if it is empty.
            try {
                // 承認時
                if (ApprovalCheck()) { return; }

                // 右クリック内容
                m_ExecMenuStrip.Items.Clear();
                // The item count follows the ConMenuNo enum, and ContextM must hold at least that
                // many captions.
                int pListCnt = Enum.GetNames(typeof(ConMenuNo)).Length;

                for (int i = 0; i < pListCnt; i++) {
                    EventHandler eventHandler = null;
                    // Indices 0 to 4 map to copy, paste, hide, insert and add. An index above 4
                    // keeps a null handler, so its item appears but does nothing when clicked.
                    switch (i) {
                        case 0: 
                            eventHandler = GridRowCopyExecute;
                            break;
                        case 1:
                            eventHandler = GridRowPasteExecute;
                            break;
                        case 2:
                            eventHandler = GridRowRemoveExecute;
                            break;
                        case 3:
                            eventHandler = GridRowInsertExecute;
                            break;
                        case 4:
                            eventHandler = GridRowAddExecute;
                            break;
                    }

                    // Adds a separator before every item except the first. With five names the
                    // layout is: 0 copy, 1 "-", 2 paste, 3 "-", 4 hide, 5 "-", 6 insert, 7 "-", 8
                    // add.
                    if (i > 0) {
                        m_ExecMenuStrip.Items.Add("-");
                    }

                    m_ExecMenuStrip.Items.Add(new ToolStripMenuItem(ContextM[i], null, eventHandler));
                }
                
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// グリットビュー上でマウスが押下された際のイベント<br></br>
        /// 入力者用コンテキスト表示
        /// </summary>
        private void dgvMaster_ContextMenu(object sender, DataGridViewCellMouseEventArgs e) {
            try {
                // An empty strip means SetExecMenuStrip has not filled it, so no menu is shown.
                if (m_ExecMenuStrip.Items.Count < 1) { return; }

                DataGridViewEX dgvObj = dgvAllDisplay;
                // The current cell decides the row, not the cell under the mouse. A null
                // CurrentCell throws and is only logged.
                int pRowIdx = dgvObj.CurrentCell.RowIndex;
                // Index 8 is the add item in the five-entry layout built by SetExecMenuStrip.
                // Changing the number or order of ConMenuNo entries moves that item.
                int I_ADDCNT = 8;

                // Adding a row is enabled only when the current cell is in the grid's last row. On
                // every other row it is disabled.
                if (pRowIdx == (dgvObj.RowCount - 1)) {
                    // 行追加：一番最後の行の場合追加OK
                    m_ExecMenuStrip.Items[I_ADDCNT].Enabled = true;
                }
                else {
                    // 行追加：不可
                    m_ExecMenuStrip.Items[I_ADDCNT].Enabled = false;
                }

                // 表示して終了
                m_ExecMenuStrip.Show();
                // The strip is shown first and then moved to the screen position of the mouse
                // cursor.
                Point pCurPos = System.Windows.Forms.Control.MousePosition;
                m_ExecMenuStrip.Top = pCurPos.Y;
                m_ExecMenuStrip.Left = pCurPos.X;
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// グリット選択行のコピー<br></br>
        /// 入力者用コンテキスト処理<br></br>
        /// 対象行(高さ・表示状態)の情報を退避する
        /// </summary>
        private void GridRowCopyExecute(object sender, EventArgs e) {
            // Does nothing when there is no current row. Copying stores the row inside the grid
            // for a later paste and does not mark the form as changed.
            try {
                DataGridViewEX dgvObj = dgvAllDisplay;
                if (dgvObj.CurrentRow == null) { return; }

                // 選択行のコピー
                dgvObj.RowCopyAction();
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 退避しておいた行をグリットの最終行に挿入する<br></br>
        /// 入力者用コンテキスト処理
        /// </summary>
        private void GridRowPasteExecute(object sender, EventArgs e) {
            // Needs a current row. Unlike copy, insert and add, pasting sets m_bChengeAns here.
            try {
                DataGridViewEX dgvObj = dgvAllDisplay;
                if (dgvObj.CurrentRow == null) { return; }

                // 退避行の貼り付け
                dgvObj.RowPasteAction(true);
                m_bChengeAns = true;
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 該当行非表示<br></br>
        /// 入力者用コンテキスト処理
        /// </summary>
        private void GridRowRemoveExecute(object sender, EventArgs e) {
            try {
                DataGridViewEX dgvObj = dgvAllDisplay;
                if (dgvObj.CurrentRow == null) { return; }

                // The row is hidden, not removed. It stays in Rows and in every loop over it,
                // including GetExpensesData, SetExpensesData and CheckApprovalValue.
                dgvObj.CurrentRow.Visible = false;
                m_bChengeAns = true;
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// グリット選択行に空白行追加<br></br>
        /// 入力者用コンテキスト処理
        /// </summary>
        private void GridRowInsertExecute(object sender, EventArgs e) {
            // Needs a current row. This handler does not set m_bChengeAns.
            try {
                DataGridViewEX dgvObj = dgvAllDisplay;
                if (dgvObj.CurrentRow == null) { return; }

                // 行挿入
                dgvObj.RowInsertAction();
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// グリット最終行に空白行追加<br></br>
        /// 入力者用コンテキスト処理
        /// </summary>
        private void GridRowAddExecute(object sender, EventArgs e) {
            // Needs a current row, although the add item is enabled only on the last row. This
            // handler does not set m_bChengeAns.
            try {
                DataGridViewEX dgvObj = dgvAllDisplay;
                if (dgvObj.CurrentRow == null) { return; }

                // 行追加
                dgvObj.RowAddAction();
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion 右クリックメニュー設定
        #endregion

        #region 共通 - 承認申請処理
        /// <summary>
        /// 承認申請処理
        /// </summary>
        private bool PettionProcess() {
            // Runs CheckApprovalValue, saves through DataEntryProcess when needed, and then queues
            // the construction budget approval process with three integer parameters in this
            // order: construction code, approval key, order number. It returns false after a
            // failed check, a failed save or an exception, and true once the parameters are
            // queued.
            IOConstructionBudget p_iocb = new IOConstructionBudget();
            try {
                // 承認申請入力チェック
                if (!CheckApprovalValue()) {
                    return false;
                }

                // 共通データ保存
                string pKeyCon = p_iocb.CreatePrimarykeyString(m_ConstructionCode);
                ConstructionBudget p_cb = new ConstructionBudget();
                // When no budget header is found for m_ConstructionCode, the form is treated as
                // changed so that the save below creates it before the application.
                if (!p_iocb.SelectAction(pKeyCon, ref p_cb, true)) {
                    m_bChengeAns = true;
                }

                // DB操作
                if (m_bChengeAns && !DataEntryProcess()) {
                    // Reached only when a save was needed and DataEntryProcess returned false.
                    // With m_bChengeAns false, the && skips the save completely.
                    return false;
                }

                // プロセス管理情報追加
                int pExNo = ClsExcute.NextProcess((int)CommonDefine.Proc.ConstructionBudgetApproval);

                // 工事総括表で必要な内容
                ClsExcute.ProcControlPara[pExNo].IntExecParameter.Add(m_ConstructionBaseInfo.ConstructionCode);   // 工事No
                // The key comes from the AppovalList entry whose value is "工事予算書承認". If there is
                // no such entry, First throws and the catch returns false after NextProcess has
                // already run and the construction code has already been added.
                int pAppCode = ClsExcute.AppovalList.First(x => x.Value.Equals("工事予算書承認")).Key;
                ClsExcute.ProcControlPara[pExNo].IntExecParameter.Add(pAppCode);                                  // 工事予算書承認
                // The queued form reads these parameters by position, so the order of the Add
                // calls matters.
                ClsExcute.ProcControlPara[pExNo].IntExecParameter.Add(CommonDefine.s_Default_OrderNo);            // 工事予算書 昇順順番

                return true;
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally {
                // 資源開放
                p_iocb.close();
                p_iocb = null;
            }
        }

        #endregion 共通 - 承認申請処理

        #region 共通 - 承認処理
        /// <summary>
        /// 承認処理
        /// </summary>
        private bool OneApprovalProcess() {
            // Saves pending edits, asks the user to confirm, then runs FrmApprovalScreen out of
            // view and reads its OneApprovalProcess result. It shows the end message and returns
            // true only when that result is true. Both the approval form and the budget IO object
            // are released in finally.
            FrmApprovalScreen p_frmapp = new FrmApprovalScreen();
            IOConstructionBudget p_iocb = new IOConstructionBudget();
            try {
                // 共通データ保存
                string pKeyCon = p_iocb.CreatePrimarykeyString(m_ConstructionCode);
                ConstructionBudget p_cb = new ConstructionBudget();
                // A missing budget header forces the save below, in the same way as in
                // PettionProcess.
                if (!p_iocb.SelectAction(pKeyCon, ref p_cb, true)) {
                    m_bChengeAns = true;
                }

                // DB操作
                if (m_bChengeAns && !DataEntryProcess()) {
                    return false;
                }

                // 承認確認
                DialogResult pRet = MessageBox.Show("確認処理を行います、確認後は変更できません。\r\nよろしいでしょうか？。", "処理確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // By the time the user answers No, the save above has already run; only the
                // approval step is abandoned.
                if (pRet != DialogResult.Yes) { return false; }

                p_frmapp.ConstructionCode = m_ConstructionCode;
                // Uses the same AppovalList lookup as PettionProcess; a missing entry throws and
                // the method returns false.
                p_frmapp.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("工事予算書承認")).Key;
                p_frmapp.OrderNo = CommonDefine.s_Default_OrderNo;
                // All inputs are set before Show. The form is shown minimized and then hidden, and
                // its OneApprovalProcess property is read after Show returns.
                p_frmapp.WindowState = FormWindowState.Minimized;
                p_frmapp.Show();
                p_frmapp.Visible = false;

                // 承認チェック
                if (!p_frmapp.OneApprovalProcess) {
                    return false;
                }

                // 画面終了時メッセージ
                CommonMotions.EntryEndMessage("工事予算書", "確認");

                return true;
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally {
                // The approval form is closed and disposed on every path, including a No at the
                // confirmation prompt and an exception.
                p_frmapp.Close();
                p_frmapp.Dispose();
                p_frmapp = null;

                // 資源開放
                p_iocb.close();
                p_iocb = null;
            }
        }

        /// <summary>
        /// プロセスコンテクストメニュー作成
        /// </summary>
        /// <param name="bSubForm">参照状態かどうか</param>
        private void CreateProcessContextMenu(bool bSubForm) {
            // Passes bSubForm to UpDateProcessContextMenu and only logs its failures.
            try {
                UpDateProcessContextMenu(bSubForm);
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// プロセスコンテクストメニュー更新
        /// </summary>
        /// <param name="bSubForm">参照状態かどうか</param>
        private void UpDateProcessContextMenu(bool bSubForm = false) {
            // Rebuilds m_ProcessContextMenuStrip with a "メニューへ戻る" item and three group items. It
            // then adds each listed process that is not the current one and that
            // GetImplementationProcess allows, under its group with its launch handler. A group
            // with no matching process stays as an empty top-level item.
            try {
                List<KeyValuePair<int, string>> pExistedProcess = new List<KeyValuePair<int, string>>();
                // The static ClsProcessExist is given m_ConstructionCode before GetProcessList
                // runs.
                ClsProcessExist.ConstructionCode = m_ConstructionCode;
                ClsProcessExist.GetProcessList(ref pExistedProcess, s_CurrentProcessNo);
                m_ProcessContextMenuStrip.Items.Clear();

                // メニューへ戻る
                m_ProcessContextMenuStrip.Items.Add(new ToolStripMenuItem("メニューへ戻る", null, new EventHandler(ProcessExecute_MainMenu)));

                // ブロック
                ToolStripMenuItem pItemConst = new ToolStripMenuItem() { Text = "受注管理" };
                m_ProcessContextMenuStrip.Items.Add(pItemConst);
                ToolStripMenuItem pItemSiko = new ToolStripMenuItem() { Text = "施工管理" };
                m_ProcessContextMenuStrip.Items.Add(pItemSiko);
                ToolStripMenuItem pItemGyoumu = new ToolStripMenuItem() { Text = "業務管理" };
                m_ProcessContextMenuStrip.Items.Add(pItemGyoumu);

                // Holds one flag per group, in this order: 受注管理, 施工管理, 業務管理. SetDropDownItems sets
                // a group's flag after its first item, so each later item in that group is
                // preceded by a separator.
                bool[] bFirst = new bool[3] { false, false, false };
                // The loop starts at index 1, so the first entry of pExistedProcess is never added
                // to the menu.
                for (int i = 1; i < pExistedProcess.Count; i++) {
                    KeyValuePair<int, string> m_proctype = pExistedProcess[i];
                    // A process key with no case in the switch is skipped without notice.
                    if (m_proctype.Key != s_CurrentProcessNo && ClsExcute.GetImplementationProcess(m_proctype.Key)) {
                        switch (m_proctype.Key) {
                            case (int)CommonDefine.Proc.ConstructionBaseInfoInput:
                                SetDropDownItems(m_proctype.Value, new EventHandler(ProcessExecute_ConstructionBaseInfo),ref pItemConst, ref bFirst[0]);//	工事基準情報入力
                            break;
                            case (int)CommonDefine.Proc.EstimateInput:
                                SetDropDownItems(m_proctype.Value, new EventHandler(ProcessExecute_EstimateInput), ref pItemConst, ref bFirst[0]);//	見積入力
                                break;
                            case (int)CommonDefine.Proc.EstimatePrint:
                                SetDropDownItems(m_proctype.Value, new EventHandler(ProcessExecute_EstimatePrint), ref pItemConst, ref bFirst[0]);//	見積書印刷
                                break;
                            case (int)CommonDefine.Proc.EstimateBudget:
                                SetDropDownItems(m_proctype.Value, new EventHandler(ProcessExecute_EstimateBudget), ref pItemConst, ref bFirst[0]);//	見積精算書
                                break;
                            case (int)CommonDefine.Proc.ConstructionBudget:
                                SetDropDownItems(m_proctype.Value, new EventHandler(ProcessExecute_ConstructionBudget), ref pItemSiko, ref bFirst[1]);//	工事予算書入力
                                break;
                            case (int)CommonDefine.Proc.ConstructionCopy:
                                SetDropDownItems(m_proctype.Value, new EventHandler(ProcessExecute_ConstructionCopyList), ref pItemGyoumu, ref bFirst[2]);//	工事予算書雛形複写
                                break;
                            case (int)CommonDefine.Proc.PurchaseOrder:
                                SetDropDownItems(m_proctype.Value, new EventHandler(ProcessExecute_PurchaseOrderEntry), ref pItemSiko, ref bFirst[1]);//	発注登録
                                break;
                            case (int)CommonDefine.Proc.PurchaseOrderP:
                                SetDropDownItems(m_proctype.Value, new EventHandler(ProcessExecute_PurchaseOrderPrint), ref pItemSiko, ref bFirst[1]);//	発注書印刷
                                break;
                            case (int)CommonDefine.Proc.ConstructionRecord:
                                SetDropDownItems(m_proctype.Value, new EventHandler(ProcessExecute_ConstructionLedger), ref pItemSiko, ref bFirst[1]);//	工事台帳
                                break;
                            case (int)CommonDefine.Proc.TAndPcost:
                                SetDropDownItems(m_proctype.Value, new EventHandler(ProcessExecute_TAndPCosts), ref pItemGyoumu, ref bFirst[2]);//	取引先別経費
                                break;
                            case (int)CommonDefine.Proc.DailyReport:
                                SetDropDownItems(m_proctype.Value, new EventHandler(ProcessExecute_DRConstruction), ref pItemSiko, ref bFirst[1]);//	作業日報(工事全体)
                                break;
                            case (int)CommonDefine.Proc.Progress:
                                SetDropDownItems(m_proctype.Value, new EventHandler(ProcessExecute_Proceedings), ref pItemSiko, ref bFirst[1]);//	進捗入力
                                break;
                            case (int)CommonDefine.Proc.DailyRReport:
                                SetDropDownItems(m_proctype.Value, new EventHandler(ProcessExecute_DRWork), ref pItemGyoumu, ref bFirst[2]);//	作業日報 - 集計
                                break;
                            case (int)CommonDefine.Proc.MaterialReserve:
                                SetDropDownItems(m_proctype.Value, new EventHandler(ProcessExecute_MaterialReserve), ref pItemGyoumu, ref bFirst[2]);//	資材引当
                                break;
                            case (int)CommonDefine.Proc.MaterialReturn:
                                SetDropDownItems(m_proctype.Value, new EventHandler(ProcessExecute_MaterialReturn), ref pItemGyoumu, ref bFirst[2]);//	資材戻入
                                break;
                            case (int)CommonDefine.Proc.PaymentConfirmation:
                                SetDropDownItems(m_proctype.Value, new EventHandler(ProcessExecute_PaymentConfirmation), ref pItemSiko, ref bFirst[1]);//	出金伝票
                                break;
                            case (int)CommonDefine.Proc.RequestInput:
                                SetDropDownItems(m_proctype.Value, new EventHandler(ProcessExecute_RequestInput), ref pItemSiko, ref bFirst[1]);//	請求入力
                                break;
                            case (int)CommonDefine.Proc.RequestPrint:
                                SetDropDownItems(m_proctype.Value, new EventHandler(ProcessExecute_RequestPrint), ref pItemSiko, ref bFirst[1]);//	請求書印刷
                                break;
                        }
                    }
                }
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// ドロップダウンメニュー作成
        /// </summary>
        /// <param name="strEventName">イベント名</param>
        /// <param name="eventHandler">イベント</param>        
        /// <param name="tsi">メニュー項目</param>        
        /// <param name="bFirst">最初のメニュー項目かどうか</param>
        private void SetDropDownItems(string strEventName, EventHandler eventHandler, ref ToolStripMenuItem tsi, ref bool bFirst) {
            try {
                // With bFirst false the call adds only the item and sets bFirst. The next call for
                // the same group adds "-" and then the item, which gives item, "-", item.
                if (bFirst) {
                    tsi.DropDownItems.Add("-");
                }

                ToolStripMenuItem tsdi = new ToolStripMenuItem(strEventName, null, eventHandler);
                tsi.DropDownItems.Add(tsdi);
                bFirst = true;
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 下位プロセスの終了
        /// </summary>
        private void TerminatingProcess() {
            // Walks every slot of SubFormHandleList and acts on slots whose ProcessNo equals
            // s_CurrentProcessNo and whose handle is not null. The slot at index
            // s_CurrentProcessNo is only cleared (handle set to null, ProcessNo to 0). Every other
            // matching slot has its form closed and its index passed to
            // ClsOtherProc.ProcFormClose.
            try {
                for (int i = 0; i < ClsExcute.SubFormHandleList.Length; i++) {
                    PreserveSubFormHandle pshandle = ClsExcute.SubFormHandleList[i];
                    if (pshandle.ProcessNo == s_CurrentProcessNo && pshandle.SubFormHandle != null) {
                        if (i == s_CurrentProcessNo) {
                            pshandle.SubFormHandle = null;
                            pshandle.ProcessNo = 0;
                        } else {
                            pshandle.SubFormHandle.Close();
                            ClsOtherProc.ProcFormClose(i);
                        }
                    }
                }
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 承認申請画面からの呼び出しなのかを判断
        /// </summary>
        /// <returns>true:承認申請画面からの呼び出しである, false:承認申請画面以外からの呼び出しである</returns>
        private bool judgmentApprovalScreen() {
            // Returns true only when the entry at GetNowProcessPoint has ProcNo
            // ConstructionBudgetApproval. An empty ProcControlPara returns false before any
            // indexing.
            try {
                if (ClsExcute.ProcControlPara.Count < 1) { return false; }

                if (ClsExcute.ProcControlPara[ClsExcute.GetNowProcessPoint()].ProcNo == (int)CommonDefine.Proc.ConstructionBudgetApproval) {
                    return true;
                }
                else {
                    return false;
                }
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
        #region プロセス起動

        /// <summary>
        /// Because of finally, the form closes even if ProcExec_MainMenu throws. m_ParentEnd and
        /// m_CloseingProcessOn are set before Close, so they are already in place when the closing
        /// events are raised.
        /// </summary>
        private void ProcessExecute_MainMenu(object sender, EventArgs e) {
            try {
                ClsOtherProc.ProcExec_MainMenu();
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally {
                m_ParentEnd = true;
                m_CloseingProcessOn = false;
                this.Close();
            }
        }

        /// <summary>
        /// 工事連動チェック
        /// </summary>
        private bool CheckconstrLink() {
            // Returns true when TyingFlg or JoinFlg of m_ConstructionBaseInfo is non-zero. Each
            // launch handler below passes this result to its ClsOtherProc launcher.
            try {
                bool pRow = false;
                if (m_ConstructionBaseInfo.TyingFlg != 0 || m_ConstructionBaseInfo.JoinFlg != 0) {   // 紐付・合併
                   pRow = true;
                }

                return pRow;
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// If the SubFormHandleList slot for ConstructionBaseInfoInput already holds a form, that
        /// form is activated. Otherwise a new form is created, FrmConstructionBaseInfoClosed is
        /// attached to FormClosed, and the form is passed by ref to the ClsOtherProc launcher along
        /// with the construction code, link flag, current process number, m_EditLock and this form.
        /// The following handlers use the same pattern.
        /// </summary>
        private void ProcessExecute_ConstructionBaseInfo(object sender, EventArgs e) {
            try {
                int pExec = (int)CommonDefine.Proc.ConstructionBaseInfoInput;  // 工事基準情報入力
                // The cast throws if the slot holds a form of another type; the catch only logs
                // it.
                FrmConstructionBaseInfo frm = (FrmConstructionBaseInfo)ClsExcute.SubFormHandleList[pExec].SubFormHandle;
                if (frm != null) {
                    frm.Activate();
                } else {
                    bool blnLinkConstr = CheckconstrLink();

                    frm = new FrmConstructionBaseInfo();
                    frm.FormClosed += FrmConstructionBaseInfoClosed;
                    ClsOtherProc.ProcExec_ConstructionBaseInfo(ref frm, m_ConstructionCode, blnLinkConstr, s_CurrentProcessNo, m_EditLock, this);
                }
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        
        /// <summary>
        /// Same pattern as ProcessExecute_ConstructionBaseInfo for the EstimateInput slot, with
        /// FrmEstimateInputClosed attached before launch.
        /// </summary>
        private void ProcessExecute_EstimateInput(object sender, EventArgs e) {
            try{
                int pExec = (int)CommonDefine.Proc.EstimateInput;  // 見積入力
                FrmEstimateInput frm = (FrmEstimateInput)ClsExcute.SubFormHandleList[pExec].SubFormHandle;
                if (frm != null) {
                    frm.Activate();
                } else {
                    bool blnLinkConstr = CheckconstrLink();

                    frm = new FrmEstimateInput();
                    frm.FormClosed += FrmEstimateInputClosed;
                    ClsOtherProc.ProcExec_EstimateInput(ref frm, m_ConstructionCode, blnLinkConstr, s_CurrentProcessNo, m_EditLock, this);
                }
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Same pattern for the EstimatePrint slot, with FrmEstimatePrintClosed attached before
        /// ProcExec_EstimatePrint.
        /// </summary>
        private void ProcessExecute_EstimatePrint(object sender, EventArgs e) {
            try {
                int pExec = (int)CommonDefine.Proc.EstimatePrint;  // 見積書印刷
                FrmEstimatePrint frm = (FrmEstimatePrint)ClsExcute.SubFormHandleList[pExec].SubFormHandle;
                if (frm != null) {
                    frm.Activate();
                } else {
                    bool blnLinkConstr = CheckconstrLink();

                    frm = new FrmEstimatePrint();
                    frm.FormClosed += FrmEstimatePrintClosed;
                    ClsOtherProc.ProcExec_EstimatePrint(ref frm, m_ConstructionCode, blnLinkConstr, s_CurrentProcessNo, m_EditLock, this);
                }
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Same pattern for the EstimateBudget slot, with FrmEstimateBudgetClosed attached before
        /// ProcExec_EstimateBudget.
        /// </summary>
        private void ProcessExecute_EstimateBudget(object sender, EventArgs e) {
            try {
                int pExec = (int)CommonDefine.Proc.EstimateBudget;  // 見積精算
                FrmEstimateBudget frm = (FrmEstimateBudget)ClsExcute.SubFormHandleList[pExec].SubFormHandle;
                if (frm != null) {
                    frm.Activate();
                } else {
                    bool blnLinkConstr = CheckconstrLink();

                    frm = new FrmEstimateBudget();
                    frm.FormClosed += FrmEstimateBudgetClosed;
                    ClsOtherProc.ProcExec_EstimateBudget(ref frm, m_ConstructionCode, blnLinkConstr, s_CurrentProcessNo, m_EditLock, this);
                }
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
    }
}
