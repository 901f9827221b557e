/*
 * Event handlers for the estimate entry form, where each tab page pairs with an entry in
 * m_EntryPage at the same index: page 0 is the total page, and the others are Large, Component or
 * Item pages, each with its own DataGridViewEX. Row edits, deletions and moves recalculate the
 * page totals, and on Large and Component pages a row move also moves the linked tab pages through
 * RowToTabCount and TabMovePage. bEventStopFlg is shared state that makes the grid and tab
 * handlers skip their work while tabs are being rearranged. m_bChengeAns records unsaved edits,
 * and m_BeforeColumnCount and m_BeforeRowCount, set in CellEnter, limit which value changes count
 * as edits. The petition and approval buttons validate the data, queue or run the next step
 * through ClsExcute or FrmApprovalScreen, set the restart flags and close the form.
 */
using log4net;
using log4net.Core;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.SubForms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 積算見積入力の処理を定義する
    /// </summary>
    public partial class FrmEstimateInput : Form
    {
        #region [コンテキストメニュー処理]
        /// <summary>
        /// 選択行の削除
        /// </summary>
        private void btnLineDel_Click(object sender, EventArgs e)
        {
            // Deletes the current row of the selected page after checks that depend on the
            // category and a Yes/No prompt. Before the prompt the row's styles are saved. On Yes,
            // the linked tab data is removed, the rows are renumbered and the totals are
            // recalculated. On No, the saved styles are put back. Any exception is logged and
            // swallowed.
            try
            {
                //親明細で表示ページが一致しているか
                int pageIndex = this.TabCollections.SelectedIndex;

                //選択行削除
                CustomControls.DataGridViewEX grid = m_EntryPage[pageIndex].EntryDGV;

                grid.Rows.GetFirstRow(DataGridViewElementStates.Selected);
                grid.Rows.GetLastRow(DataGridViewElementStates.Selected);
                // The row acted on is the current row, not the whole selected range.
                int ix = grid.CurrentRow.Index;

                //データ行なら何もない行ならば何もしない
                if (m_EntryPage[pageIndex].Cotegory == CommonDefine.TabCotegory.Large)
                {
                    // On a Large page, only a row that passes ChkGridLineEffectiveness can be
                    // deleted; for any other row the user gets an error and nothing changes.
                    if (!ChkGridLineEffectiveness(grid.Rows[ix], true))
                    {
                        MessageBox.Show("明細行を選択してください。", "エラー確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // The category text used in both prompt strings comes from the selected tab index.
                string Category = GetRowCotegoryString(this.TabCollections.SelectedIndex);

                //集計行 見出し行は削除しない
                if (pageIndex == 0)
                {
                    //読み取った値が０だとIntが通ってしまうので、格納データも文字とする
                    string inData = CommonMotions.cnvString(grid.CurrentRow.Cells[3].Value);
                    // On the total page, a row whose column 3 text sorts between the first and
                    // last entries of TotalTitleKeysList is kept silently. With keys "01" through
                    // "09", a row holding "05" is kept, while "10" sorts after "09" and can be
                    // deleted.
                    if ((TotalTitleKeysList[0].CompareTo(inData) <= 0) && (inData.CompareTo(TotalTitleKeysList[TotalTitleKeysList.Count - 1]) <= 0))
                    {
                        return;
                    }
                }
                //選択した行のデータ退避
                GridCellStyleMember[] savrow = new GridCellStyleMember[grid.ColumnCount];
                CommonMotions.InitSavrGridRow(ref savrow);
                CommonMotions.ChangeGridRow(grid, grid.CurrentRow, ref savrow, true);
                if (MessageBox.Show(string.Format("選択した{0}行を削除します。", Category), string.Format("{0}削除確認", Category), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
                {
                    //集計行の行数から足りなければ出来ない
                    if (pageIndex == 0 && grid.RowCount < TotalTitleName.Count)
                    {
                        return;
                    }

                    // When only one row is left it is cleared in place instead of removed, and
                    // column 0 is reset to 1, so the grid never becomes empty.
                    if (grid.RowCount == 1)
                    {
                        //空にする
                        TabRemoveFormLine(pageIndex, ix);
                        SetRowClearData(grid, ix);
                        grid.CurrentRow.Cells[0].Value = 1;
                    }
                    else
                    {
                        //Tabの処理
                        TabRemoveFormLine(pageIndex, ix);
                        grid.Rows.RemoveAt(ix);
                        // Large pages renumber their rows with LineReNumberingAlphaCharacter and
                        // Component pages with LineReNumbering; rows on other categories keep
                        // their numbers.
                        if (m_EntryPage[pageIndex].Cotegory == CommonDefine.TabCotegory.Large)
                        {
                            //枝番を再発番
                            LineReNumberingAlphaCharacter(grid);
                        }
                        if (m_EntryPage[pageIndex].Cotegory == CommonDefine.TabCotegory.Component)
                        {
                            LineReNumbering(grid);
                        }
                    }
                    //行数を変える
                    SetDataCount();
                    //明細行に変更があれば集計の計算
                    CalculateItemPageTotal(pageIndex);

                    // The page's own total is always recalculated first. After that, the total
                    // page updates the grand total and a Component page updates its component
                    // total.
                    if (pageIndex == 0)
                    {
                        CalculateTotalPageTotal();
                    }
                    else if (m_EntryPage[pageIndex].Cotegory == CommonDefine.TabCotegory.Component)
                    {
                        CalculateComponentPageTotal(pageIndex);
                    }

                    // Marks the form as having unsaved changes.
                    m_bChengeAns = true;
                    return;
                }
                else
                {
                    CommonMotions.ChangeGridRow(grid, grid.CurrentRow, ref savrow, false);
                }
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }
        #endregion

        #region [ページ移動、行追加処理]
        /// <summary>
        /// 先頭ページへ移動.
        /// </summary>
        private void btnTop_Click(object sender, EventArgs e)
        {
            //先頭ページ
            TabCollections.SelectedTab = TabCollections.TabPages[0];
        }

        /// <summary>
        /// 構成明細を移動する
        /// </summary>
        private void btnStructure_Click(object sender, EventArgs e)
        {
            //品目、構成が対象、それ以外は何もしない
            int pageIndex = this.TabCollections.SelectedIndex;
            // The total page and Component pages have no lower tab to jump to, so only Large and
            // Item pages go on.
            if (pageIndex <= 0)
            {
                return;
            }
            if (m_EntryPage[pageIndex].Cotegory == CommonDefine.TabCotegory.Component)
            {
                return;
            }
            //選択した行からタブ番号を算出する
            int newTabCount = 0;
            int tabCount = 0;
            // TabToRowCount works out the destination tab from the selected row. A negative value
            // in either output means there is none, and the selection stays as it is.
            TabToRowCount(pageIndex, ref newTabCount, ref tabCount);
            if (newTabCount < 0 || tabCount < 0)
            {
                return;
            }
            // Selecting the tab raises TabCollections_SelectedIndexChanged, which recalculates the
            // totals and sets the buttons for the new page.
            TabCollections.SelectedTab = m_EntryPage[newTabCount].EntryTab;
        }
        #endregion

        #region [上移動、下移動ボタンクリック]
        /// <summary>
        /// Moves the current row up by one. On Large and Component pages it first moves the tab
        /// pages linked to this row in front of those of the row above, so tab order follows row
        /// order. nRowCount is passed to GridRowUpAction: 15 by default, 14 on Large pages and 16
        /// on Component pages.
        /// </summary>
        private void btnDispUp_Click(object sender, EventArgs e)
        {
            try
            {
                //表示処理用変数を設定
                bEventStopFlg = false;
                //選択行の行要素
                int nRowCount = 15;
                // Row 0 can't move up, and neither can a row with an empty column 6 or one that
                // fails ChkGridLineEffectiveness.
                int pageIndex = this.TabCollections.SelectedIndex;
                DataGridViewRow selectRow = m_EntryPage[pageIndex].EntryDGV.CurrentRow;
                //ヘッダ行は移動できない
                if (m_EntryPage[pageIndex].EntryDGV.CurrentRow.Index == 0)
                {
                    return;
                }
                //品目名がない行は移動しない
                if (CommonMotions.chkObjectIsNull(selectRow.Cells[6].Value))
                {
                    return;
                }
                //行が無効では移動できない
                if (!ChkGridLineEffectiveness(selectRow, true))
                {
                    return;
                }
                //品目と構成の上移動処理
                if (m_EntryPage[pageIndex].Cotegory == CommonDefine.TabCotegory.Large)
                {
                    //Tabの上移動可能ならば移動していい
                    //数量がない行は移動しない（直前の行がタブのない構成になる）
                    double dblNum = 0;
                    // On a Large page, the row's column 3 must be numeric before anything moves.
                    if (!CommonMotions.chkNumeric(selectRow.Cells[3].Value, ref dblNum, false))
                    {
                        return;
                    }
                    else
                    {
                        //移動前の行からタブ番号を算出する
                        int moveTab = 0;
                        // moveTab is the tab linked to the row above and targetTab the tab of the
                        // current row. If either is 0 or less, the tabs stay in place but the grid
                        // row still moves at 243.
                        RowToTabCount(pageIndex, m_EntryPage[pageIndex].EntryDGV.CurrentRow.Index - 1, ref moveTab);
                        if (moveTab > 0)
                        {
                            int targetTab = 0;
                            RowToTabCount(pageIndex, m_EntryPage[pageIndex].EntryDGV.CurrentRow.Index, ref targetTab);
                            if (targetTab > 0)
                            {
                                // While the tab pages are reordered the flag is set, so selection
                                // and cell events raised by the move skip their handlers; the
                                // finally block clears it.
                                bEventStopFlg = true;
                                int ix = targetTab + 1;
                                //構成対応
                                ix = GetTargetComponentTabLast(targetTab);
                                TabMovePage(targetTab, ix, moveTab);
                                //移動してもタブは品目タブ
                                TabCollections.SelectedTab = m_EntryPage[pageIndex].EntryTab;
                            }
                        }
                    }
                    nRowCount = 14;
                } //構成の上移動処理
                else if (m_EntryPage[pageIndex].Cotegory == CommonDefine.TabCotegory.Component)
                {
                    //Tabの上移動可能ならば
                    //移動前の行からタブ番号を算出する
                    int moveTab = 0;
                    RowToTabCount(pageIndex, m_EntryPage[pageIndex].EntryDGV.CurrentRow.Index - 1, ref moveTab);
                    if (moveTab > 0)
                    {
                        int targetTab = 0;
                        RowToTabCount(pageIndex, m_EntryPage[pageIndex].EntryDGV.CurrentRow.Index, ref targetTab);
                        if (targetTab > 0)
                        {
                            bEventStopFlg = true;
                            // On a Component page, targetTab is passed as both ends of the range,
                            // so one page moves.
                            TabMovePage(targetTab, targetTab, moveTab);
                            //移動してもタブは構成タブ
                            TabCollections.SelectedTab = m_EntryPage[pageIndex].EntryTab;
                        }
                    }
                    nRowCount = 16;
                }
                // The grid row is moved after the tabs, and ChangeTabPageChar then uses the row's
                // new index.
                m_EntryPage[pageIndex].EntryDGV.GridRowUpAction(1, nRowCount);
                ChangeTabPageChar(pageIndex, m_EntryPage[pageIndex].EntryDGV.CurrentRow.Index);
                m_bChengeAns = true;
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                // Runs on every early return as well, so the flag never stays set after this
                // handler.
                bEventStopFlg = false;
            }
        }

        //下移動
        private void btnDispDown_Click(object sender, EventArgs e)
        {
            // Moves the current row down by one, mirroring btnDispUp_Click. Here the row below
            // must also pass ChkGridLineEffectiveness, and the tab pages of the current row move
            // behind those of the row below.
            try
            {
                //表示処理用変数を設定
                bEventStopFlg = true;
                //選択行の行要素
                int nRowCount = 15;
                int pageIndex = this.TabCollections.SelectedIndex;
                //ヘッダ行も対象
                DataGridViewRow selectRow = m_EntryPage[pageIndex].EntryDGV.CurrentRow;
                //品目名がない行は移動しない
                if (CommonMotions.chkObjectIsNull(selectRow.Cells[6].Value))
                {
                    return;
                }
                //行が無効では移動できない
                if (!ChkGridLineEffectiveness(selectRow, true))
                {
                    return;
                }
                //次の行が無効では移動できない（品目がない行）
                int curIdx = m_EntryPage[pageIndex].EntryDGV.CurrentRow.Index + 1;
                if (!ChkGridLineEffectiveness(m_EntryPage[pageIndex].EntryDGV.Rows[curIdx], true))
                {
                    return;
                }
                //品目と構成の下移動処理
                if (m_EntryPage[pageIndex].Cotegory == CommonDefine.TabCotegory.Large)
                {
                    //Tabの下移動可能ならば移動していい
                    //数量がない行は移動しない（直前の行がタブのない構成になる）
                    double dblNum = 0;
                    if (!CommonMotions.chkNumeric(selectRow.Cells[3].Value, ref dblNum, false))
                    {
                        return;
                    }
                    else
                    {
                        //移動対象を所属のコードと共に取得する
                        int moveTab = 0;
                        // moveTab starts as the tab of the row below. It is then extended to that
                        // tab's last tab from GetTargetComponentTabLast and incremented to the
                        // position just past it. If the row below links tab 4 and the lookup
                        // returns 6, moveTab becomes 7.
                        RowToTabCount(pageIndex, m_EntryPage[pageIndex].EntryDGV.CurrentRow.Index + 1, ref moveTab);
                        if (moveTab > 0)
                        {
                            //構成対応
                            moveTab = GetTargetComponentTabLast(moveTab);
                            //現在行からタブ番号を算出する
                            int targetTab = 0;
                            RowToTabCount(pageIndex, m_EntryPage[pageIndex].EntryDGV.CurrentRow.Index, ref targetTab);
                            if (targetTab > 0)
                            {
                                bEventStopFlg = true;
                                int ix = targetTab + 1;
                                //構成対応
                                ix = GetTargetComponentTabLast(targetTab);
                                moveTab++;
                                TabMovePage(targetTab, ix, moveTab);
                                //移動してもタブは品目タブ
                                TabCollections.SelectedTab = m_EntryPage[pageIndex].EntryTab;
                            }
                        }
                    }
                    nRowCount = 14;
                } //構成の下移動処理
                else if (m_EntryPage[pageIndex].Cotegory == CommonDefine.TabCotegory.Component)
                {
                    //Tabの下移動可能ならば移動していい
                    //移動対象を所属のコードと共に取得する
                    int moveTab = 0;
                    RowToTabCount(pageIndex, m_EntryPage[pageIndex].EntryDGV.CurrentRow.Index + 1, ref moveTab);
                    if (moveTab > 0)
                    {
                        //現在のタブ情報を取得する
                        int targetTab = 0;
                        RowToTabCount(pageIndex, m_EntryPage[pageIndex].EntryDGV.CurrentRow.Index, ref targetTab);
                        if (targetTab > 0)
                        {
                            bEventStopFlg = true;
                            // A Component page moves just one tab, so the tab of the row below
                            // plus one is the destination: tab 5 gives 6.
                            moveTab++;
                            TabMovePage(targetTab, targetTab, moveTab);
                            //移動してもタブは構成タブ
                            TabCollections.SelectedTab = m_EntryPage[pageIndex].EntryTab;
                        }
                    }
                    nRowCount = 16;
                }
                m_EntryPage[pageIndex].EntryDGV.GridRowDownAction(1, nRowCount);
                ChangeTabPageChar(pageIndex, m_EntryPage[pageIndex].EntryDGV.CurrentRow.Index);
                m_bChengeAns = true;
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                bEventStopFlg = false;
            }
        }
        #endregion

        //データ変更イベント
        private void valueChange(object sender, EventArgs e)
        {
            // Shared handler for controls outside the grids; any change marks the data as unsaved.
            m_bChengeAns = true;
        }

        //master一括入力
        private void btnMasterIn_Click(object sender, EventArgs e)
        {
            try
            {
                // Bulk master input works only on Item pages, and CheckConstructionSpecMaster must
                // pass before EntryConstructionSpecMaster runs.
                int nIndex = TabCollections.SelectedIndex;
                //標準の入力以外、大工種、中工種は行えない
                if (m_EntryPage[nIndex].Cotegory != CommonDefine.TabCotegory.Item)
                {
                    return;
                }
                if (CheckConstructionSpecMaster(nIndex))
                {
                    EntryConstructionSpecMaster(nIndex);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }

        /// <summary>
        /// フォームロード時のイベント処理
        /// </summary>
        private void FrmEstimateInput_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// フォームを表示した後のイベント処理
        /// </summary>
        private async void FrmEstimateInput_Shown(object sender, EventArgs e)
        {
            // Awaiting keeps the UI thread pumping messages for 500 ms after the form is shown
            // before InitFormLoad and InitDspParentButton run.
            await Task.Delay(500);
            //初期処理（数量と単価は使用できない、マスター登録不可）
            InitFormLoad();
            InitDspParentButton();
        }

        /// <summary>
        /// キーダウンイベント処理
        /// </summary>
        private void FrmEstimateInput_KeyDown(object sender, KeyEventArgs e)
        {
        }

        //グリッドのセル値が変更された時の処理を行います
        private void dgvEntryData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Skipped while rows or tabs are being rearranged.
            if (bEventStopFlg)
            {
                return;
            }
            CustomControls.DataGridViewEX grid = (CustomControls.DataGridViewEX)sender;
            //集計ページはリードオンリー以外をEnterで入力したらフォーカスが移り変更通知が行く
            //メインは必ずしも入力し無くて良いので対象から除外
            if (EqualTotalGridPage(grid))
            {
                // On the total page, changes to rows whose column 11 is read-only are ignored.
                if (e.RowIndex >= 0 && grid.Rows[e.RowIndex].Cells[11].ReadOnly)
                {
                    return;
                }
            }
            // Header and row-header cells have a negative index and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            // An edit counts only when it lands on the cell last entered through CellEnter, so
            // values written by code into other cells don't set the change flag. The cell's
            // tooltip is set to its new text.
            if (m_BeforeColumnCount == e.ColumnIndex && m_BeforeRowCount == e.RowIndex)
            {
                DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

                cell.ToolTipText = CommonMotions.cnvString(cell.Value);
                m_bChengeAns = true;
            }
        }

        //グリッドでマウスの右ボタンがクリックされた時の処理を行います
        private void dgvEntryData_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            dgvMaster_ContextMenu(sender, e);
        }

        /// <summary>
        /// セルの値を編集しようとした時に始まるイベント
        /// </summary>
        private void dgvEntryData_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Sets the IME mode for the column being entered and starts edit mode at once, then
            // records the cell so that CellValueChanged can recognise a user edit.
            try
            {
                if (bEventStopFlg)
                {
                    return;
                }
                //nullなら抜ける
                if (this.ActiveControl == null)
                {
                    return;
                }
                //DataGridODBCExならディザによって表示させたコントロール
                if (!this.ActiveControl.GetType().Equals(typeof(CustomControls.DataGridViewEX)))
                {
                    return;
                }

                CustomControls.DataGridViewEX grid = (CustomControls.DataGridViewEX)sender;
                //読み取り専用ならば何もできない
                if (grid[e.ColumnIndex, e.RowIndex].ReadOnly)
                {
                    return;
                }

                // Columns 7 and 12 always turn the IME on. Columns 6 and 9 turn it on everywhere
                // except the total page. Every other column disables it.
                switch (e.ColumnIndex)
                {
                    //名称はIMEをオンに
                    case 6:
                        if (!EqualTotalGridPage(grid))
                        {
                            grid.ImeMode = System.Windows.Forms.ImeMode.On;
                        }
                        break;
                    //摘要列はIMEをオンに
                    case 7:
                        grid.ImeMode = System.Windows.Forms.ImeMode.On;
                        break;
                    case 9:
                        if (!EqualTotalGridPage(grid))
                        {
                            grid.ImeMode = System.Windows.Forms.ImeMode.On;
                        }
                        break;
                    case 12:
                        //企業現場経費備考はIMEをオンに
                        grid.ImeMode = System.Windows.Forms.ImeMode.On;
                        break;
                    default:
                        grid.ImeMode = System.Windows.Forms.ImeMode.Disable;
                        break;
                }
                //編集モードに入る
                grid.BeginEdit(true);
                m_BeforeColumnCount = e.ColumnIndex;
                m_BeforeRowCount = e.RowIndex;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }

        //編集モードでのキー押下したときはどうなるか？
        private void dgvEntryData_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (this.ActiveControl == null)
                {
                    return;
                }
                // Keys that arrive while focus is not on the grid itself are marked handled and
                // dropped.
                if (!this.ActiveControl.GetType().Equals(typeof(CustomControls.DataGridViewEX)))
                {
                    e.Handled = true;
                    return;
                }
                int pageIndex = this.TabCollections.SelectedIndex;
                // The total page takes no special key handling.
                if (pageIndex == 0)
                {
                    return;
                }
                // Delete and Backspace go through GridLockCellDelete; the Down key goes through
                // GridLastLine, which adds a line when moving past the last row.
                if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
                {
                    GridLockCellDelete(pageIndex);
                }
                if (e.KeyCode == Keys.Down)
                {
                    //下キー押下で最終行より移動しようとすれば改行する
                    GridLastLine();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }

        //データバリデーションイベント
        private void dgvEntryData_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // Recalculates the page total, then the grand total on page 0 or the component total
            // on Component pages, each time a cell passes validation.
            try
            {
                if (bEventStopFlg)
                {
                    return;
                }
                int nIndex = this.TabCollections.SelectedIndex;
                //行の無効有効は単価、数量が入力された時点で有効に
                DataGridViewRow selectRow = m_EntryPage[nIndex].EntryDGV.CurrentRow;
                //編集対象の合計行を計算
                CalculateItemPageTotal(nIndex);
                //編集対象の合計行計算
                if (nIndex == 0)
                {
                    CalculateTotalPageTotal();
                }
                else if (m_EntryPage[nIndex].Cotegory == CommonDefine.TabCotegory.Component)
                {
                    CalculateComponentPageTotal(nIndex);
                }
                // Component pages with SubItems set are renumbered after every validated cell.
                if (m_EntryPage[nIndex].Cotegory == CommonDefine.TabCotegory.Component && m_EntryPage[nIndex].SubItems)
                {
                    LineReNumbering(m_EntryPage[nIndex].EntryDGV);
                }
                LockUnitValue(m_EntryPage[nIndex].EntryDGV);
                //数量の変更により下請け金額があれば訂正する
                if (!m_EntryPage[nIndex].Cotegory.Equals(CommonDefine.TabCotegory.Item))
                {
                    return;
                }
                //下請け金額セルが空なら何もしない
                if (CommonMotions.chkCellBlank(selectRow.Cells[15]))
                {
                    return;
                }
                //大工事では配賦を行わない
                if (!ChkGridLineEffectiveness(selectRow, true))
                {
                    selectRow.Cells[15].ReadOnly = true;
                }
                else
                {
                    selectRow.Cells[15].ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }

        /// <summary>
        /// ページの切り替えの時集計行を再計算する
        /// </summary>
        private void TabCollections_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (bEventStopFlg)
                {
                    return;
                }
                //前回操作によって残っている場合があるので空にする
                SetDataCount();
                // Every tab switch refreshes the data count and all totals, then gives the new
                // page's grid the focus.
                CalculateAllTotal();
                this.ActiveControl = m_EntryPage[TabCollections.SelectedIndex].EntryDGV;
                int nIx = TabCollections.SelectedIndex;
                if (nIx < 0)
                {
                    return;
                }
                // The process, add/delete and total buttons are shown or hidden according to the
                // category of the new page.
                ProcessButtonVisibled(m_EntryPage[nIx].Cotegory);
                AddDelButtonVisibled(m_EntryPage[nIx].Cotegory);
                TotalButtonVisibled(m_EntryPage[nIx].Cotegory);
                //フォーカスを移して選択を表示する
                m_EntryPage[nIx].EntryDGV.Focus();
                int lineHei = 0;
                foreach (DataGridViewRow line in m_EntryPage[nIx].EntryDGV.Rows)
                {
                    lineHei += line.Height;
                }
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }

        //グリッドのセルをダブルクリックした時の処理を行います
        private void dgvEntryData_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (bEventStopFlg)
            {
                return;
            }
            CustomControls.DataGridViewEX grid = (CustomControls.DataGridViewEX)sender;
            int pageIndex = TabCollections.SelectedIndex;
            // Column 6 opens the destination tab for the row and returns before EndEdit. Column 9
            // opens the unit dialog and column 14 the subcontractor dialog. Large pages and
            // read-only grids skip both dialogs.
            switch (e.ColumnIndex)
            {
                //移動列でのダブルクリック
                case 6:
                    //下位のページに移動 大中は構成がなければ追加する
                    MoveToDestinationTab(grid, e.RowIndex);
                    return;
                //単位
                case 9:
                    //大工種ページなら処理は行わない
                    if (m_EntryPage[pageIndex].Cotegory == CommonDefine.TabCotegory.Large)
                    {
                        return;
                    }
                    //リードオンリーは反応しない
                    if (grid.ReadOnly)
                    {
                        return;
                    }
                    ShowUnitNameDiag(pageIndex);
                    break;
                //企業対応？項目
                case 14:
                    //大工種ページなら処理は行わない
                    if (m_EntryPage[pageIndex].Cotegory == CommonDefine.TabCotegory.Large)
                    {
                        return;
                    }
                    //構成対応
                    if (m_EntryPage[pageIndex].Cotegory == CommonDefine.TabCotegory.Component)
                    {
                        //大工事はドロップダウンに出てこないので、
                        if (CommonMotions.cnvInt(grid.CurrentRow.Cells[16].Value) == 0)
                        {
                            MessageBox.Show("選択できません、下位に入力タブがないか確認してください。", "入力確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                    //ドロップダウンになっていないなら反応しない
                    if (grid.ReadOnly)
                    {
                        return;
                    }
                    ShowSubConstructorDiag(pageIndex);
                    break;
            }
            //セルの編集終了
            grid.EndEdit();
            //リードオンリーは反応しない
            if (grid.ReadOnly)
            {
                return;
            }
            //下請け業者入力不可行
            if (e.ColumnIndex == 11 && e.RowIndex >= 0 && grid.Rows[e.RowIndex].Cells[11].ReadOnly)
            {
                MessageBox.Show("下位に入力タブがあります、名称をクリックしてください。", "入力確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
        }

        /// <summary>
        /// 行選択の色変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvEntryData_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on column 15 recolours every cell of the current row through chgBackColor;
            // other columns do nothing.
            CustomControls.DataGridViewEX grid = null;
            if (sender.GetType().Equals(typeof(CustomControls.DataGridViewEX)))
            {
                grid = (CustomControls.DataGridViewEX)sender;
            }

            switch (e.ColumnIndex)
            {
                case 15:
                    //下請け金額入力セルクリック=行選択、色を変える
                    foreach (DataGridViewCell cel in grid.CurrentRow.Cells)
                    {
                        CommonMotions.chgBackColor(cel, true, false);
                    }
                    break;
            }
        }
        #region [Drawイベント処理]
        /// <summary>
        /// ページタブをオーナードローで描画する
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベントデータ</param>
        private void TabCollections_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Owner-draws each tab header. The background comes from the category of the matching
            // m_EntryPage entry: LargeColor for Large, MiddleColor for Component and white
            // otherwise. The tab text is drawn in black, left-aligned and centred vertically.
            try
            {
                if (m_EntryPage.Count < 1)
                {
                    return;
                }
                TabControl tabControl = (TabControl)sender;
                // An index past the last tab page is skipped.
                if (tabControl.TabPages.Count - 1 < e.Index)
                {
                    return;
                }

                string tabName = tabControl.TabPages[e.Index].Text;
                Brush branshV;
                Brush branshA = new SolidBrush(Color.FromArgb(255, 255, 255));
                branshV = Brushes.Black;
                if (m_EntryPage[e.Index].Cotegory == CommonDefine.TabCotegory.Large)
                {
                    branshA = new SolidBrush(LargeColor);
                }
                else if (m_EntryPage[e.Index].Cotegory == CommonDefine.TabCotegory.Component)
                {
                    branshA = new SolidBrush(MiddleColor);
                }
                //文字列描画するStringFormatを作成()
                System.Drawing.StringFormat sf = new StringFormat();
                //左寄せ、上下中央に配置
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;

                e.Graphics.FillRectangle(branshA, e.Bounds);
                e.Graphics.DrawString(tabName, e.Font, branshV, e.Bounds, sf);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }
        #endregion

        //フォーム描画
        private void FrmEstimateInput_SizeChanged(object sender, EventArgs e)
        {
            // Minimising leaves cell sizes alone. Maximised calls the resize with false and Normal
            // calls it with true.
            if (WindowState != FormWindowState.Minimized)
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    CellSizeChangesWhenChangingScreenSize(false);
                }
                else if (WindowState == FormWindowState.Normal)
                {
                    CellSizeChangesWhenChangingScreenSize(true);
                }
            }
        }

        /// <summary>
        /// 画面クリア処理.
        /// </summary>
        private void ClearDisplay()
        {
            // Blanks every non-null heading label and rebuilds the top grid as s_MaxInitLineCount
            // cleared rows, then clears the unsaved flag because nothing has been entered yet.
            try
            {
                //見出し書き換え
                foreach (Control dispLabelControl in m_dispLabelControl)
                {
                    if (!CommonMotions.chkObjectIsNull(dispLabelControl))
                    {
                        dispLabelControl.Text = "";
                    }
                }
                //表示明細行のクリア
                dgvEntryData.Rows.Clear();
                // Setting RowCount after Clear recreates that many empty rows, which the loop then
                // resets.
                dgvEntryData.RowCount = CommonDefine.s_MaxInitLineCount;
                //見出し行のクリア
                for (int ix = 0; ix < dgvEntryData.Rows.Count; ix++)
                {
                    SetRowClearData(dgvEntryData, ix);
                }
                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }

        /// <summary>
        /// 先頭ページを管理項目に加える.
        /// </summary>
        private void SetTopPageToArray()
        {
            // Builds the total page entry, with category Total and both codes 0, bound to tabPage1
            // and dgvEntryData. Add puts it at index 0 only when m_EntryPage is empty, and the
            // handlers treat index 0 as the total page.
            EstimateInputPage Page = new EstimateInputPage();
            //ページコードは0
            Page.Cotegory = CommonDefine.TabCotegory.Total;
            Page.ComponentCode = 0;
            Page.ItemCode = 0;
            Page.EntryTab = tabPage1;
            Page.EntryDGV = dgvEntryData;
            Page.EntryLabel[2] = label2;
            //合計ページ
            m_EntryPage.Add(Page);
        }

        /// <summary>
        /// セルの値を選択したときに始まるイベント
        /// </summary>
        private void dgvEntryData_MouseUp(object sender, MouseEventArgs e)
        {
            // Shows a summary of the selected cells: the top grid writes it to lblCellTotal and
            // the other pages to their EntryLabel[4]. The label is cleared first and stays empty
            // when one or no cell is filled, the sum is 0 or no cell is numeric.
            try
            {
                CustomControls.DataGridViewEX dataGridViewEX = (CustomControls.DataGridViewEX)sender;

                Label EntryLabel = null;
                if (dataGridViewEX.Name.Equals(dgvEntryData.Name))
                {
                    EntryLabel = lblCellTotal;
                }
                else
                {
                    int nIndex = this.TabCollections.SelectedIndex;
                    EntryLabel = m_EntryPage[nIndex].EntryLabel[4];
                }
                EntryLabel.Text = string.Empty;

                //セルの計算を行う
                double dblcel = 0;
                int nCount = 0;
                int numCount = 0;
                // nCount counts the non-blank selected cells, while numCount counts only those
                // chkNumeric accepts; the average is the sum divided by numCount.
                foreach (DataGridViewCell cel in dataGridViewEX.SelectedCells)
                {
                    if (!(CommonMotions.chkObjectIsNull(
                            dataGridViewEX.Rows[cel.RowIndex].Cells[cel.ColumnIndex])) && !(CommonMotions.chkCellBlank(
                            dataGridViewEX.Rows[cel.RowIndex].Cells[cel.ColumnIndex].Value)))
                    {
                        nCount++;
                        dblcel = dblcel + CommonMotions.cnvDouble(dataGridViewEX.Rows[cel.RowIndex].Cells[cel.ColumnIndex].Value);

                        if (CommonMotions.chkNumeric(dataGridViewEX.Rows[cel.RowIndex].Cells[cel.ColumnIndex].Value, false))
                        {
                            numCount++;
                        }
                    }
                }
                if (nCount <= 1)
                {
                    return;
                }
                if (dblcel == 0)
                {
                    return;
                }
                if (numCount == 0)
                {
                    return;
                }
                // A whole sum is shown as "#,#", so 1234567 shows as "1,234,567". Selecting 100
                // and 250.5 gives 350.5, which has a fraction, so the total is shown as "350.50"
                // and the average is 175.25 passed through cnvTruncate and formatted "#,#".
                string total = CommonMotions.cnvTruncate(dblcel).ToString("#,#");
                if (dblcel - Math.Floor(dblcel) != 0)
                {
                    //総数が小数桁ならば
                    total = dblcel.ToString("#,#.00");
                }
                string OutText = string.Format(CommonDefine.s_CalculateCellFormat, CommonMotions.cnvTruncate(dblcel / numCount).ToString("#,#"), nCount.ToString("#,#"), total);
                EntryLabel.Text = OutText;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }

        /// <summary>
        /// 企業振分フォームが閉じ切った後
        /// </summary>
        private void FrmAmountAllocation_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Releasing and clearing the field lets btnAmountList_Click open a new allocation
                // form next time, and this form takes the focus back.
                m_frmAmountAllocation.Dispose();
                m_frmAmountAllocation = null;
                this.Activate();

                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }

        #region [親画面へ戻る]
        /// <summary>
        /// 親入力呼び出し
        /// </summary>
        private void btnParent_Click(object sender, EventArgs e)
        {
            FormLoadParentInput();
        }

        /// <summary>
        /// 企業振分処理呼び出し
        /// </summary>
        private void btnAmountList_Click(object sender, EventArgs e)
        {
            //既に表示されている場合は前面に出す
            if (m_frmAmountAllocation != null)
            {
                // Only one allocation form is open at a time; if one exists it is brought to the
                // front.
                m_frmAmountAllocation.Activate();
                return;
            }
            //振分フォームの表示
            DispConstractorListControl();
        }
        #endregion

        #region [カレントセル移動時の処理]
        /// <summary>
        /// カレントセルの変更イベント　セルの選択と入力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvEntryData_CurrentCellChanged(object sender, EventArgs e)
        {
            // Runs when the current cell moves, but only while the grid itself has focus and has a
            // current cell.
            try
            {
                //nullなら抜ける(コントロールの切り替わり瞬間が発生する場合がある)
                if (this.ActiveControl == null)
                {
                    return;
                }
                //DataGridODBCExならディザによって表示させたコントロール
                if (!this.ActiveControl.GetType().Equals(typeof(CustomControls.DataGridViewEX)))
                {
                    return;
                }

                CustomControls.DataGridViewEX grid = (CustomControls.DataGridViewEX)sender;
                //ｾﾙがnullならぬける
                if (grid.CurrentCell == null)
                {
                    return;
                }
                // Entering column 14 scrolls the grid so column 11 is the first displayed column,
                // keeping column 14 current.
                switch (grid.CurrentCell.ColumnIndex)
                {
                    //入力列はセル移動は行わない
                    case 14:
                        //企業は企業単価の列へ移動する
                        grid.FirstDisplayedScrollingColumnIndex = 11;
                        grid.CurrentCell = grid[14, grid.CurrentRow.Index];
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }
        #endregion

        //行変更イベントで色を変える
        private void dgvEntryData_SelectionChanged(object sender, EventArgs e)
        {
            // Restores the default colours of the row highlighted last, which may be in another
            // page's grid since the sender is stored in m_ObjBeforeGrid, then highlights the new
            // current row. A value of -1 in m_BeforeGridRow means no row has been highlighted yet.
            CustomControls.DataGridViewEX dgv = (CustomControls.DataGridViewEX)sender;

            //カレント行の色を変更する
            if (m_BeforeGridRow != -1)
            {
                DefaultRowChangeColor(((CustomControls.DataGridViewEX)m_ObjBeforeGrid).Rows[m_BeforeGridRow]);
            }
            m_ObjBeforeGrid = sender;
            m_BeforeGridRow = dgv.CurrentRow.Index;

            SelectRowChangeColor(dgv, m_BeforeGridRow);
        }
        #region [積算申請、積算承認]
        /// <summary>
        /// 積算依頼ボタンイベント/見積確定ボタン
        /// </summary>
        private void btnPetition_Click(object sender, EventArgs e)
        {
            // When OperationConfirmation returns true, the first-approval process runs; otherwise
            // the petition process runs. Only if the chosen process succeeds are the restart flags
            // set and the form closed.
            try
            {
                //データが訂正されていて、かつ変更されている場合
                if (CommonMotions.OperationConfirmation())
                {
                    //一人目承認処理
                    if (!OneApprovalProcess())
                    {
                        return;
                    }
                }
                else
                {
                    //申請処理を行う
                    if (!PettionProcess())
                    {
                        return;
                    }
                }
                //再起動のフラグ
                m_ParentEnd = true;
                m_CloseingProcessOn = false;
                //終了
                Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }

        /// <summary>
        ///  確定解除
        /// </summary>
        private void btnApproval_Click(object sender, EventArgs e)
        {
            // Unsaved edits must first be saved by DataEntryProcess, and CheckApprovalSequence
            // must pass. A slot for process 205 is then taken from ClsExcute and given three
            // parameters: the construction code, the approval code and the default order number.
            try
            {
                //テーブル更新後選択肢へ行く
                //未入力項目がある場合申請に行けない
                if (m_bChengeAns && !DataEntryProcess())
                {
                    return;
                }

                //承認順序の確認
                if (!CheckApprovalSequence())
                {
                    return;
                }

                int ix = ClsExcute.NextProcess(205);
                //工事情報、工程、を代入
                ClsExcute.ProcControlPara[ix].IntExecParameter.Add(m_ConstructionBaseInfo.ConstructionCode);
                //積算見積書承認を渡す
                int AppCode = ClsExcute.AppovalList.First(x => x.Value.Equals("積算見積書承認")).Key;
                ClsExcute.ProcControlPara[ix].IntExecParameter.Add(AppCode);

                //単価履歴ならば見積もり番号を追加
                ClsExcute.ProcControlPara[ix].IntExecParameter.Add(CommonDefine.s_Default_OrderNo);

                //再起動フラグ
                m_ParentEnd = true;
                m_CloseingProcessOn = false;

                //終了
                Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }

        /// <summary>
        /// 積算見積書承認・確定
        /// </summary>
        private void btnOnApproval_Click(object sender, EventArgs e)
        {
            // Created before the try, so the finally block disposes it on every path, including
            // the early returns.
            FrmApprovalScreen frmApprovalScreen = new FrmApprovalScreen();
            try
            {
                //下請け確認
                if (!CheckConstructor())
                {
                    return;
                }
                //承認順序の確認
                if (!CheckApprovalSequence())
                {
                    return;
                }

                if (MessageBox.Show("案件を承認します、よろしいでしょうか？", "承認確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    return;
                }

                frmApprovalScreen.ConstructionCode = m_ConstructionCode;
                int codeIndex = ClsExcute.AppovalList.First(x => x.Value.Equals("積算見積書承認")).Key;
                frmApprovalScreen.ApprovalCode = codeIndex;
                frmApprovalScreen.OrderNo = CommonDefine.s_Default_OrderNo;

                //確定処理
                if (!frmApprovalScreen.ApprovalDataUpDate(2, false, true))
                {
                    MessageBox.Show("承認に失敗しました。", "承認エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                CommonMotions.EntryEndMessage("承認", "");

                m_ParentEnd = true;
                ClsExcute.ClearProcess();
                m_CloseingProcessOn = false;
                //終了
                Close();
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                frmApprovalScreen.Dispose();
                frmApprovalScreen = null;
            }
        }
        #endregion
    }
}
