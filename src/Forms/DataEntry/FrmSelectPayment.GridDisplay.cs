/*
 * Builds and drives the payment-matching grid dgvMaster. At load it fills the target-month combo
 * from the request months and styles the grid headers. It then appends one grid row per entry of
 * m_depositOrderers, and each entry's KB value picks an orderer, detail, subtotal or empty layout.
 * Rows are appended in list order, so row index equals list index, and CellValueChanged relies on
 * this when it reads m_depositOrderers[e.RowIndex]. Entering a cell records its old value and
 * starts editing; a committed change updates the entry's first DepositDetail, then recalculates
 * differences, request totals and the deposit label. Methods that write many cells detach grid
 * handlers first and reattach them in finally, so their own writes do not run the edit logic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.Forms.ControlsAction;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
		/// <summary>入金照合</summary>
		public partial class FrmSelectPayment : Form
    {
        #region 列挙体
        /// <summary>注文者列</summary>
        private enum EnumOrdererCol
        {
            /// <summary>
            /// Maps grid column positions to their meaning; values 17 to 29 and 38 to 46 have no
            /// member, so code that loops over a numeric range touches unnamed columns too.
            /// </summary>
            KBCheckColumn = 0,              /// <summary>ＫＢ</summary>
            RequestMonthColumn = 1,         /// <summary>請求対象</summary>
            OrderersDivisionColumn = 2,     /// <summary>注文者(分類)</summary>
            OrderersCodeColumn = 3,         /// <summary>注文者(コード)</summary>
            DepositMonthColumn = 4,         /// <summary>入金対象月</summary>
            DepositSeqNoColumn = 5,         /// <summary>入金Ｓ№</summary>
            NoColumn = 6,                   /// <summary>No.</summary>
            DepositDateColumn = 7,          /// <summary>入金日</summary>
            DepositAmountTotalColumn = 8,   /// <summary>入金額合計</summary>
            DifferenceColumn = 9,           /// <summary>差額</summary>
            DepositAmountCashColumn = 10,   /// <summary>入金額(現金)</summary>
            DepositAmountBillColumn = 11,   /// <summary>入金額(手形)</summary>
            FeesColumn = 12,                /// <summary>手数料</summary>
            OtherAdjustmentsColumn = 13,    /// <summary>その他調整</summary>
            CnstrPriceColumn = 14,          /// <summary>工事代金</summary>
            SubTotalColumn = 15,            /// <summary>小計</summary>
            RequestNoColumn = 16,           /// <summary>請求No</summary>
            DetailDepositAmountColumn = 30, /// <summary>明細：金額</summary>
            DetailTaxAmountColumn = 31,     /// <summary>明細：消費税</summary>
            DetailTotalAmountColumn = 32,   /// <summary>明細：金額(税込)</summary>
            DetailDiscountAmountColumn = 33, /// <summary>明細：値引</summary>
            DetailFeesColumn = 34,          /// <summary>明細：手数料</summary>
            DetailOtherAdjustmentsColumn = 35, /// <summary>明細：その他調整</summary>
            DetailCnstrPriceColumn = 36,    /// <summary>明細：工事代金</summary>
            DepositAmountColumn = 37,       /// <summary>明細：入金額</summary>
            NoteColumn = 47,                /// <summary>備考</summary>
        }
        #endregion // 列挙体

        /// <summary>
        /// フォーム初期処理
        /// </summary>
        private void InitFormLoad()
        {
            try
            {
                // The combo must be filled before DirectMonth is applied and before DisplayData,
                // because DisplayData reads the selected month to decide what to load.
                SetMonthCombBox();

                if (DirectMonth > 0)
                {
                    // The TextChanged handler is detached while the month is set from DirectMonth,
                    // so this assignment does not trigger its own reload ahead of the DisplayData
                    // call below.
                    this.cbTargetMonth.TextChanged -= new System.EventHandler(this.cbTargetMonth_TextChanged);
                    this.cbTargetMonth.SelectedValue = DirectMonth;
                    this.cbTargetMonth.TextChanged += new System.EventHandler(this.cbTargetMonth_TextChanged);
                }

                ClsSecurityPermission.SetUserType(m_UserInfo);
                // DoubleBuffered is a protected property of the grid, so it is set through
                // reflection; this reduces flicker when many rows and custom-painted cells redraw.
                dgvMaster.GetType().InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty, null, this.dgvMaster, new object[] { true });
                SetGridHeaderColor();

                //一覧にデータを表示
                DisplayData();

                // 選択可能である場合は選択用の一覧構築
                if (m_SelectionMode)
                {
                    // When the selection list cannot be built, the form closes at once and the
                    // button and scroll setup below is skipped.
                    if (!InitSelectDisp())
                    {
                        this.Close();
                        return;
                    }
                }

                // The deposit button is shown only to users with GeneralAffairs equal to 1 or with
                // creator authority; everyone else gets it hidden.
                if (CommonMotions.LoginUserSecurity.GeneralAffairs == 1 || m_UserInfo.m_Type == CommonDefine.SecurityRankPos.CreatorAuthority)
                {
                    this.btnDeposit.Visible = true;
                }
                else
                {
                    this.btnDeposit.Visible = false;
                }

                // Runs last so the scroll position it sets is not overwritten by the scroll reset
                // inside DisplayData.
                IntinMoveOrdererRow();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);            
            }
        }
        /// <summary>
        /// Scrolls the grid to the first row whose division and code match m_OrdererDivision and
        /// m_OrdererCode and whose KB cell is 1, then moves the horizontal scroll to the cash
        /// column. It does nothing when both values are 0 or when no row matches.
        /// </summary>
        private void IntinMoveOrdererRow()
        {
            try
            {
                // Both values being 0 means no orderer was passed in, so the grid keeps the
                // position DisplayData left it at.
                if (m_OrdererDivision == 0 && m_OrdererCode == 0)
                {
                    return;
                }

                var target = dgvMaster.Rows.Cast<DataGridViewRow>().Where(x => CommonMotions.cnvInt(x.Cells[(int)EnumOrdererCol.OrderersDivisionColumn].Value) == m_OrdererDivision
                                                      && CommonMotions.cnvInt(x.Cells[(int)EnumOrdererCol.OrderersCodeColumn].Value) == m_OrdererCode
                                                      && CommonMotions.cnvInt(x.Cells[(int)EnumOrdererCol.KBCheckColumn].Value) == 1).ToArray();

                if(target.Count() < 1)
                {
                    return;
                }

                int nFirstDisplay = target[0].Index;
                if (nFirstDisplay < 0)
                {
                    this.dgvMaster.FirstDisplayedScrollingRowIndex = 0;
                }
                else
                {
                    this.dgvMaster.FirstDisplayedScrollingRowIndex = nFirstDisplay;
                }

                // Horizontal scroll starts at the cash column, which keeps the amount columns in
                // view; DisplayData uses the same column.
                this.dgvMaster.FirstDisplayedScrollingColumnIndex = (int)EnumOrdererCol.DepositAmountCashColumn;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Prepares a cell for editing when the grid itself is the active control. It saves the
        /// current text in oldCellValue, which CellValueChanged compares against so that an
        /// unchanged value causes no recalculation. Numeric cells have their value rewritten as a
        /// long before editing starts.
        /// </summary>
        private void CellEnter(Object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // CellValueChanged is detached for the whole method because the cnvLong rewrite
                // below changes the cell value, and that write must not count as a user edit;
                // finally reattaches it on every path, including the early returns.
                dgvMaster.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(dgvMaster_CellValueChanged);
                if (this.ActiveControl == null) { return; }
                // The type match is exact, so a subclass of DataGridViewEX as the active control
                // also returns here without editing.
                if (!this.ActiveControl.GetType().Equals(typeof(ProcessManagement.Forms.CustomControls.DataGridViewEX))) { return; }
                ProcessManagement.Forms.CustomControls.DataGridViewEX dgv = (ProcessManagement.Forms.CustomControls.DataGridViewEX)sender;
                DataGridViewCell cell = dgv.CurrentCell;
                 
                //読取専用の場合はなにもしない
                if (dgv.CurrentCell.ReadOnly) { return; }
                //行がない場合はなにもしない
                if (dgvMaster.RowCount == 0) { return; }

                //セル編集時点の値保持（セル編集後の値と比較し、変化がないときは処理しない為)
                oldCellValue = CommonMotions.cnvString(dgvMaster[e.ColumnIndex, e.RowIndex].Value);

                int nCol = e.ColumnIndex;

                // The note column takes free text and gets the IME switched on; every other
                // editable column is numeric, so the IME is disabled and the value becomes a
                // number. For example, an empty cell becomes 0, assuming cnvLong maps empty to 0.
                if (nCol == (int)EnumOrdererCol.NoteColumn)
                { 
                    dgv.ImeMode = ImeMode.On;
                }
                else
                {
                    dgv.ImeMode = ImeMode.Disable;
                    cell.Value = CommonMotions.cnvLong(cell.Value);
                }

                // Passing true selects the whole cell text on entry, so typing replaces the old
                // amount instead of appending to it.
                dgv.BeginEdit(true);
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                dgvMaster.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(dgvMaster_CellValueChanged);
            }
        }
        /// <summary>
        /// Applies a committed edit to the DepositDetail that belongs to the row, then refreshes
        /// every value that depends on it. All six grid handlers are detached first because the
        /// recalculation writes many cells, and each write would otherwise re-enter this method or
        /// the begin-edit and enter logic; finally reattaches all six on every path.
        /// </summary>
        private void CellValueChanged(Object sender, DataGridViewCellEventArgs e)
        {
            dgvMaster.CellBeginEdit -= new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvMaster_CellBeginEdit);
            dgvMaster.CellDoubleClick -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellDoubleClick);
            dgvMaster.CellEnter -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellEnter);
            dgvMaster.CellValidating -= new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvMaster_CellValidating);
            dgvMaster.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellValueChanged);
            dgvMaster.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.dgvMaster_MouseUp);

            try
            {
                int nDivisionCode;
                int nOrderCode;

                ProcessManagement.Forms.CustomControls.DataGridViewEX dgv = dgvMaster;
                // The placeholder new row has no matching list entry, and a cell that is not dirty
                // was changed by code, not typed, so both are ignored.
                if (e.RowIndex == dgv.NewRowIndex || !dgv.IsCurrentCellDirty) { return; }

                if (dgv.RowCount == 0) { return; }

                DataGridViewRow row = dgv.Rows[e.RowIndex];
                DataGridViewCellCollection cellColl = dgv.Rows[e.RowIndex].Cells;
                string sValue = CommonMotions.cnvString(cellColl[e.ColumnIndex].Value);
                // Leaving a cell without changing its text keeps the data and the dirty flag
                // untouched.
                if (this.oldCellValue == sValue) { return; }

                //更新時の配列要素を取得
                DepositOrderer depositOrderer = m_depositOrderers[e.RowIndex];

                // Only the detail amount columns and the note column change data; edits in any
                // other column skip straight to the recalculation steps below.
                switch (e.ColumnIndex)
                {
                    case (int)EnumOrdererCol.DetailDepositAmountColumn:
                    case (int)EnumOrdererCol.DetailTaxAmountColumn:
                    case (int)EnumOrdererCol.DetailTotalAmountColumn:
                    case (int)EnumOrdererCol.DetailDiscountAmountColumn:
                    case (int)EnumOrdererCol.DetailFeesColumn:
                    case (int)EnumOrdererCol.DetailOtherAdjustmentsColumn:
                    case (int)EnumOrdererCol.DetailCnstrPriceColumn:
                        long amount = CommonMotions.cnvLong(sValue);
                        // The edited cell is written back through SetPrice with the parsed amount,
                        // so the display matches the number that is stored.
                        this.SetPrice(cellColl, e.ColumnIndex, amount);
                        
                        long newValue = CommonMotions.cnvLong(sValue);

                        int nTargetMonth = (CommonMotions.cnvInt(this.cbTargetMonth.SelectedValue));
                        // The rate comes from the month selected in the combo, not from the row's
                        // own dates; see GetConSumptionTax.
                        double consumptionTax = (double)GetConSumptionTax();

                        // Each grid row edits only the first DepositDetail of its entry.
                        DepositDetail depositDetail = depositOrderer.DepositDetails[0];

                        switch (e.ColumnIndex)
                        {
                            case (int)EnumOrdererCol.DetailDepositAmountColumn:

                                depositDetail.DepositAmount = newValue;
                                // Tax is rounded separately for the amount and the discount and
                                // then added. For example, with a rate of 0.1, an amount of 10000
                                // and a discount of 0, the tax is 1000 + 0 = 1000.
                                depositDetail.TaxAmount = CommonMotions.cnvRound(depositDetail.DepositAmount * consumptionTax);
                                depositDetail.TaxAmount += CommonMotions.cnvRound(depositDetail.DiscountAmount * consumptionTax);

                                break;
                            case (int)EnumOrdererCol.DetailTaxAmountColumn:

                                depositDetail.TaxAmount = newValue;
                                break;
                            case (int)EnumOrdererCol.DetailTotalAmountColumn:

                                // A tax-inclusive total is split back into its parts. With a rate
                                // of 0.1 and 11000 entered, the tax is cnvRound(11000 / 1.1 *
                                // 0.1), about 1000, and the amount is 11000 - (1000 + discount).
                                // The discount line then works out to its value before the edit,
                                // because the amount was derived from it.
                                depositDetail.TaxAmount = CommonMotions.cnvRound(newValue / (consumptionTax + 1d) * consumptionTax);
                                depositDetail.DepositAmount = newValue - (depositDetail.TaxAmount + depositDetail.DiscountAmount);
                                depositDetail.DiscountAmount = newValue - (depositDetail.TaxAmount + depositDetail.DepositAmount);

                                break;
                            case (int)EnumOrdererCol.DetailDiscountAmountColumn:

                                depositDetail.DiscountAmount = newValue;
                                depositDetail.TaxAmount = CommonMotions.cnvRound(depositDetail.DepositAmount * consumptionTax);
                                depositDetail.TaxAmount += CommonMotions.cnvRound(depositDetail.DiscountAmount * consumptionTax);
                                
                                break;
                            case (int)EnumOrdererCol.DetailCnstrPriceColumn:

                                depositDetail.CnstrPrice = newValue;

                                break;
                            case (int)EnumOrdererCol.DetailFeesColumn:

                                depositDetail.Fees = newValue;

                                break;
                            case (int)EnumOrdererCol.DetailOtherAdjustmentsColumn:

                                depositDetail.OtherAdjustments = newValue;

                                break;
                            default:
                                break;
                        }

                        // Rows that are already marked Added keep only that flag; Editted is set
                        // just for records that came from the database.
                        if (depositDetail.Added == false)
                        {
                            depositDetail.Editted = true;
                        }

                        break;
                    // A note edit always sets Editted, even on rows marked Added.
                    case (int)EnumOrdererCol.NoteColumn:	// 備考
                        DepositDetail depositDetail2 = m_depositOrderers[e.RowIndex].DepositDetails[0];
                        depositDetail2.Note = CommonMotions.cnvString(sValue);
                        depositDetail2.Editted = true;
                        break;
                    default:
                        break;
                }


                //見出しＩｎｄｅｘを特定
                DetectHeaderIndex(e.RowIndex);

                //入金注文者の表示項目を更新
                UpdateDepositOrdererRows(depositOrderer, e.RowIndex, false);

                // Key values are read after UpdateDepositOrdererRows has run, from the same list
                // entry that was edited.
                nDivisionCode = m_depositOrderers[e.RowIndex].OrderersDivision;
                nOrderCode = m_depositOrderers[e.RowIndex].OrderersCode;
                int nRequestNo = m_depositOrderers[e.RowIndex].Requests[0].RequestNo;

                SetSameRequestValue(nDivisionCode, nOrderCode, nRequestNo);

                // Collects every grid row of the same orderer, whatever its KB, ordered by the
                // integer form of the deposit date cell.
                List<DataGridViewRow> FullRows = dgv.Rows.Cast<DataGridViewRow>()
                                        .Where(x => CommonMotions.cnvInt(x.Cells[(int)EnumOrdererCol.OrderersDivisionColumn].Value) == nDivisionCode
                                                    && CommonMotions.cnvInt(x.Cells[(int)EnumOrdererCol.OrderersCodeColumn].Value) == nOrderCode)
                                        .OrderBy(x => CommonMotions.cnvInt(x.Cells[(int)EnumOrdererCol.DepositDateColumn].Value))
                                        .ToList();

                int ndg1 = 0;
                int ndg2 = 0;
                foreach (DataGridViewRow targetRow in FullRows)
                {
                    ndg1 = CommonMotions.cnvInt(targetRow.Cells[(int)EnumOrdererCol.DepositMonthColumn].Value);
                    ndg2 = CommonMotions.cnvInt(targetRow.Cells[(int)EnumOrdererCol.DepositSeqNoColumn].Value);

                    // Rows without both a deposit month and a sequence number of at least 1 have
                    // no deposit to compare against, so their difference is not recomputed.
                    if (ndg1 < 1 || ndg2 < 1)
                    {
                        continue;
                    }

                    //“差額”の背景色と色を設定
                    SetSumLineDataDepositDiff(CommonMotions.cnvInt(targetRow.Cells[(int)EnumOrdererCol.OrderersDivisionColumn].Value), CommonMotions.cnvInt(targetRow.Cells[(int)EnumOrdererCol.OrderersCodeColumn].Value), ndg1, ndg2);

                }

                // 請求額合計取得
                SetOrdersTotal(depositOrderer.OrderersDivision, depositOrderer.OrderersCode, -1);

                //入金額を取得
                SetDepositTotal();
                //画面を変更状態に設定
                m_isDirty = true;
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                dgvMaster.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvMaster_CellBeginEdit);
                dgvMaster.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellDoubleClick);
                dgvMaster.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellEnter);
                dgvMaster.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvMaster_CellValidating);
                dgvMaster.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellValueChanged);
                dgvMaster.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvMaster_MouseUp);
            }
        }
        /// <summary>
        /// 消費税取得
        /// </summary>
        /// <returns></returns>
        private decimal GetConSumptionTax()
        {
            try
            {
                int nDate = CommonMotions.cnvInt(this.cbTargetMonth.SelectedValue);
                int nYear = CommonMotions.cnvTruncate(nDate / 100);
                int nMonth = nDate - (nYear * 100);

                int nRateDate = 0;
                // When the combo holds no valid yyyyMM value, nRateDate stays 0 and that 0 is
                // passed on unchanged.
                if (nYear > 0 && 1 <= nMonth && nMonth <= 12)
                {
                    nRateDate = (nDate * 100) + DateTime.DaysInMonth(nYear, nMonth);
                }

                return Convert.ToDecimal(CommonMotions.AdaptationConsumptionTax(nRateDate) / 100d);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // On any failure the overload without a date argument supplies the rate, so
                // callers always get a value.
                return Convert.ToDecimal(CommonMotions.AdaptationConsumptionTax() / 100d);
            }
        }
        /// <summary>
        /// 入金額を取得
        /// </summary>
        private void SetDepositTotal()
        {
            try
            {
                ProcessManagement.Forms.CustomControls.DataGridViewEX dgv = this.dgvMaster;
                int nTargetKB = (int)EnumKB.KB_DETAIL;

                //入金明細の加算
                long sumAmount = dgv.Rows.Cast<DataGridViewRow>()
                                        .Where(x => CommonMotions.cnvInt(x.Cells[(int)EnumOrdererCol.KBCheckColumn].Value) == nTargetKB
                                                && CommonMotions.cnvInt(x.Cells[(int)EnumOrdererCol.DepositAmountColumn].Value) > 0)
                                        .Sum(y => CommonMotions.cnvInt(y.Cells[(int)EnumOrdererCol.DepositAmountColumn].Value));

                lblDepositTotal.Text = string.Format("{0} 円", sumAmount.ToString("#,0"));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// セル結合のペイント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CellConnective(object sender, DataGridViewCellPaintingEventArgs e)
        {
            System.Windows.Forms.DataGridView dgvTarget = this.dgvMaster;

            try
            {
                if (e.RowIndex < 0) { return; }

                DataGridViewRow dgvRow = dgvTarget.Rows[e.RowIndex];

                bool isNonPaint = false;

                // Column 0 is the KB column, the same cell that KBCheckColumn names elsewhere.
                int nKB = CommonMotions.cnvInt(dgvRow.Cells[0].Value);
                switch (nKB)
                {
                    case (int)EnumKB.KB_ORDERES ://注文者
                    case (int)EnumKB.KB_SUMLINE ://小計
                        break;
                    default:
                        isNonPaint = true;
                        break;
                }
                if (isNonPaint) { return; }

                switch (e.ColumnIndex)
                {
                    case (int)EnumOrdererCol.NoColumn:
                    case (int)EnumOrdererCol.DepositDateColumn:
                        break;
                    case (int)EnumOrdererCol.DepositAmountTotalColumn:
                    case (int)EnumOrdererCol.DifferenceColumn:
                    case (int)EnumOrdererCol.DepositAmountCashColumn:
                    case (int)EnumOrdererCol.DepositAmountBillColumn:
                    case (int)EnumOrdererCol.FeesColumn:
                    case (int)EnumOrdererCol.OtherAdjustmentsColumn:
                    case (int)EnumOrdererCol.CnstrPriceColumn:
                    case (int)EnumOrdererCol.SubTotalColumn:
                        // On subtotal rows the amount columns keep their normal painting, so only
                        // No and DepositDate are merged there.
                        if (nKB == (int)EnumKB.KB_SUMLINE) { isNonPaint = true; }
                        break;
                    default:
                        isNonPaint = true;
                        break;
                }
                if (isNonPaint) { return; }

                string sValue = CommonMotions.cnvString(dgvTarget.Rows[e.RowIndex].Cells[(int)EnumOrdererCol.NoColumn].Value);
                Rectangle rect = e.CellBounds;                  //ペイントセルの矩形領域
                // The rectangle always starts at the No column's displayed X, whichever cell in
                // the span is being painted.
                rect.X = dgvTarget.GetCellDisplayRectangle((int)EnumOrdererCol.NoColumn, e.RowIndex, false).X;

                rect.Width = 0;
                int nIndex = 0;
                switch (nKB)
                {
                    case (int)EnumKB.KB_ORDERES://注文者
                        nIndex = (int)EnumOrdererCol.SubTotalColumn;
                        break;
                    case (int)EnumKB.KB_SUMLINE://小計
                        nIndex = (int)EnumOrdererCol.DepositDateColumn;
                        break;
                    default:
                        break;
                }

                // Only visible columns add width, so columns hidden by SetGridHeaderColor do not
                // widen the merged area.
                for (int i = (int)EnumOrdererCol.NoColumn; i <= nIndex; i++)
                {
                    if (dgvTarget.Columns[i].Visible)
                    {
                        rect.Width += dgvTarget.Columns[i].Width; //ペイント矩形の横幅を調整
                    }
                }
                // Moving the rectangle up and left by one pixel makes its outline sit on the
                // existing grid lines instead of inside the cell.
                rect.X -= 1;                                    //ペイント矩形の横位置を微調整（セルの境界を表示させたい為）
                rect.Y -= 1;                                    //ペイント矩形の縦位置を微調整（セルの境界を表示させたい為）

                using (SolidBrush fillBrush = new SolidBrush(e.CellStyle.BackColor))
                {
                    e.Graphics.FillRectangle(fillBrush, rect);  //セルを背景色で塗りつぶし
                    using (Pen gridLinePen = new Pen(dgvTarget.GridColor)) //グリッド線のペンを取得
                    {
                        e.Graphics.DrawRectangle(gridLinePen, rect);
                    }
                }

                rect.Y += 2;

                TextFormatFlags flag = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;

                // Both merged row kinds end up left-aligned; the centred default from above is
                // kept only for other KB values, which never reach this point.
                switch (nKB)
                {
                    case (int)EnumKB.KB_ORDERES:
                        flag = TextFormatFlags.VerticalCenter;
                        break;
                    case (int)EnumKB.KB_SUMLINE:
                        flag = TextFormatFlags.VerticalCenter;
                        break;
                    default:
                        break;
                }

                //セルの値を矩形内に表示
                using (Font font = new Font("ＭＳ 明朝", 11.25F, FontStyle.Bold))
                {
                    Color foreColor;
                    foreColor = e.CellStyle.ForeColor;
                    TextRenderer.DrawText(e.Graphics, sValue, font, rect, foreColor, flag);
                }

                // Handled stops the grid from drawing the cell's own content over the merged
                // rectangle.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// 対象月の編集
        /// </summary>
        private void SetMonthCombBox()
        {
            DB.IOAccess.IORequestHead ioHead = new DB.IOAccess.IORequestHead();

            this.cbTargetMonth.TextChanged -= new System.EventHandler(this.cbTargetMonth_TextChanged);

            try
            {
                //現在年月を取得
                string sToday = DateTime.Now.ToString("yyyy/MM");
                int nOrgMonth = CommonMotions.cnvInt(sToday.Replace("/", "")); //現在年月（yyyyMM）

                List<DataModel.RequestHead> targetDate = new List<DataModel.RequestHead>();
                List<KeyValuePair<int, string>> ltargetDate = new List<KeyValuePair<int, string>>();

                // The clause is appended to the query that SelectAction runs, so it returns one
                // RequestHead per RequestMonth.
                ioHead.SelectAction(" group by RequestMonth order by RequestMonth desc", ref targetDate, true);

                foreach (DataModel.RequestHead dtTmp in targetDate)
                {
                    // For example, a key of yyyyMM gets a slash inserted after the fourth digit to
                    // form the yyyy/MM text.
                    KeyValuePair<int, string> kvpTmp = new KeyValuePair<int, string>(dtTmp.RequestMonth, dtTmp.RequestMonth.ToString().Insert(4, "/"));
                    ltargetDate.Add(kvpTmp);
                }
                //現在年月が集計値に存在しない場合は追加処理
                bool isExists = false;
                foreach (KeyValuePair<int, string> kvpTmp in ltargetDate)
                {
                    if (kvpTmp.Key == nOrgMonth)
                    {
                        isExists = true;
                        break;
                    }
                }
                if (!isExists)
                {
                    ltargetDate.Insert(0, new KeyValuePair<int, string>(nOrgMonth, sToday));
                }
                // 対象月
                this.cbTargetMonth.DataSource = null;
                this.cbTargetMonth.Items.Clear();
                this.cbTargetMonth.Text = "";

                ComboBoxAction.InitDataSetCombBox(this.cbTargetMonth, ltargetDate, true);
                this.cbTargetMonth.SelectedValue = nOrgMonth;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ioHead.close();
                ioHead = null;
                this.cbTargetMonth.TextChanged += new System.EventHandler(this.cbTargetMonth_TextChanged);
            }
        }

        /// <summary>
        /// グリッドヘッダーに色をセット
        /// </summary>
        private void SetGridHeaderColor()
        {
            try
            {
                DataGridView dgv = this.dgvMaster;
                dgv.Font = new Font("ＭＳ 明朝", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
                dgv.ColumnHeadersHeight = dgvMaster.ColumnHeadersHeight + 10;

                // m_mc is read by column index, so its length must not exceed the grid's column
                // count or the Columns lookup throws and the rest of the loop is skipped.
                int nIndexMax = m_mc.Count();
                for (int nIndex = 0; nIndex < nIndexMax; nIndex++)
                {
                    switch (m_mc[nIndex])
                    {
                        case -1:    //グリッドに表視しない項目
                            dgv.Columns[nIndex].Visible = false;
                            break;
                        case 0:
                            dgv.Columns[nIndex].HeaderCell.Style.BackColor = Color.White;
                            break;
                        case 1:
                            dgv.Columns[nIndex].HeaderCell.Style.BackColor = Color.LightGreen;
                            break;
                        case 2:
                            dgv.Columns[nIndex].HeaderCell.Style.BackColor = Color.Coral;
                            break;
                        case 3:
                            dgv.Columns[nIndex].HeaderCell.Style.BackColor = Color.SkyBlue;
                            break;
                        case 4:
                            dgv.Columns[nIndex].HeaderCell.Style.BackColor = Color.WhiteSmoke;
                            break;
                        case 5:
                            dgv.Columns[nIndex].HeaderCell.Style.BackColor = Color.OrangeRed;
                            break;
                    }
                    dgv.Columns[nIndex].HeaderCell.Style.Font = new Font("ＭＳ 明朝", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 一覧にデータを表示
        /// </summary>
        private void DisplayData()
        {
            try
            {
                ProcessManagement.Forms.CustomControls.DataGridViewEX dgv = dgvMaster;

                dgvMaster.CellBeginEdit -= new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvMaster_CellBeginEdit);
                dgvMaster.CellDoubleClick -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellDoubleClick);
                dgvMaster.CellEnter -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellEnter);
                dgvMaster.CellValidating -= new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvMaster_CellValidating);
                dgvMaster.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellValueChanged);
                dgvMaster.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.dgvMaster_MouseUp);

                // 表示中の先頭行を保持
                int nFirstDisplay = dgv.FirstDisplayedScrollingRowIndex;

                lblCellTotal.Text = string.Empty;
                dgvMaster.Rows.Clear();
                dgvMaster.SuspendLayout();

                // 対象月
                m_Select_TargetDate = CommonMotions.cnvInt(CommonMotions.cnvString(this.cbTargetMonth.SelectedValue));

                lblRequestAmount.Text = string.Empty;
                lblRequestTotal.Text = string.Empty;
                lblDepositTotal.Text = string.Empty;

                DisplayProgress(true);
                DataProgressBar.Maximum = 10;

                dgvMaster.Rows.Clear();
                // The list and the grid are cleared together, because later code looks up list
                // entries by grid row index.
                m_depositOrderers.Clear();
                m_DeleteDetailList.Clear();

                // 入金注文者を取得
                SelectDepositOrderers();
                DataProgressBar.Value++;

                // 入金データを取得
                GetDepositData();
                DataProgressBar.Value++;

                SetDispNoRenumbering(false);

                DataProgressBar.Maximum += m_depositOrderers.Count + 3;
                foreach (DepositOrderer depositOrderer in m_depositOrderers)
                {
                    // Each row is appended at the current row count, which keeps the grid in the
                    // same order as m_depositOrderers.
                    AddDepositOrdererRows(depositOrderer, dgvMaster.RowCount, true);
                    DataProgressBar.Value++;
                }

                TotalCount(m_Select_TargetDate);
                DataProgressBar.Value++;

                // A fresh load has no unsaved edits, so the dirty flag is cleared after the totals
                // are written.
                m_isDirty = false;

                // 対象月が変わった場合は先頭から表示
                if (m_Select_TargetDate != m_BeforeDispMonth)
                {
                    dgvMaster.FirstDisplayedScrollingRowIndex = 0;
                    m_BeforeDispMonth = m_Select_TargetDate;
                }
                else
                {
                    dgvMaster.FirstDisplayedScrollingRowIndex = nFirstDisplay;
                }
                dgvMaster.FirstDisplayedScrollingColumnIndex = (int)EnumOrdererCol.DepositAmountCashColumn;

                DisplayProgress(false);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Layout and all six handlers are restored here so that a failed load still leaves
                // the grid usable and responsive to edits.
                dgvMaster.ResumeLayout();

                dgvMaster.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvMaster_CellBeginEdit);
                dgvMaster.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellDoubleClick);
                dgvMaster.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellEnter);
                dgvMaster.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvMaster_CellValidating);
                dgvMaster.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellValueChanged);
                dgvMaster.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvMaster_MouseUp);

                DisplayProgress(false);
            }
        }

        /// <summary>
        /// 入金注文者単位にレコードを追加
        /// </summary>
        /// <param name="depositOrderer">入金注文者</param>
        /// <param name="position">行位置</param>
        /// <param name="ins">追加</param>
        private void AddDepositOrdererRows(DepositOrderer depositOrderer, int position, bool ins = true)
        {
            try
            {
                if (ins)
                {
                    dgvMaster.Rows.Insert(position, 1);
                }

                switch (depositOrderer.KB)
                {
                    case (int)EnumKB.KB_ORDERES://注文者
                        SetOrdererLineData(depositOrderer, position);
                        break;
                    case (int)EnumKB.KB_DETAIL://明細
                        SetDetailLineData(depositOrderer, position);
                        break;
                    case (int)EnumKB.KB_SUMLINE://小計
                        SetSumLineData(depositOrderer, position);
                        break;
                    case (int)EnumKB.KB_EMPTY://空行
                        SetEmptyLineData(depositOrderer, position);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 注文者行のデータをセット
        /// </summary>
        /// <param name="depositOrderer">入金注文者</param>
        /// <param name="position">行位置</param>
        private void SetOrdererLineData(DepositOrderer depositOrderer, int position)
        {
            try
            {
                ProcessManagement.Forms.CustomControls.DataGridViewEX dgv = dgvMaster;

                DataGridViewRow targetRow = dgv.Rows[position];
                targetRow.Cells[(int)EnumOrdererCol.KBCheckColumn].Value = depositOrderer.KB;
                targetRow.Cells[(int)EnumOrdererCol.RequestMonthColumn].Value = depositOrderer.RequestMonth;
                targetRow.Cells[(int)EnumOrdererCol.OrderersDivisionColumn].Value = depositOrderer.OrderersDivision;
                targetRow.Cells[(int)EnumOrdererCol.OrderersCodeColumn].Value = depositOrderer.OrderersCode;
                targetRow.Cells[(int)EnumOrdererCol.NoColumn].Value = String.Format("　{0}", depositOrderer.OrderersName);

                //セルの背景色と入力可否をセット
                foreach (DataGridViewCell targetCell in dgv.Rows[position].Cells)
                {
                    targetCell.Style.BackColor = Color.Gainsboro;
                    targetCell.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 明細行のデータをセット
        /// </summary>
        /// <param name="depositOrderer">入金注文者</param>
        /// <param name="position">行位置</param>
        private void SetDetailLineData(DepositOrderer depositOrderer, int position)
        {
            // Fills a detail row from the entry's first deposit, first request and first deposit
            // detail, filling each part only when it holds data. After the fill it recalculates
            // the request and deposit differences, then sets which detail columns may be edited.
            try
            {
                DataGridViewRow targetRow = dgvMaster.Rows[position];

                // Background colours are set before values are written; SetDetailCelColor gets
                // each cell one at a time.
                foreach (DataGridViewCell targetCell in targetRow.Cells)
                {
                    targetCell.Style.BackColor = SetDetailCelColor(targetCell);
                }

                targetRow.Cells[(int)EnumOrdererCol.KBCheckColumn].Value =depositOrderer.KB;
                targetRow.Cells[(int)EnumOrdererCol.NoColumn].Value = depositOrderer.No;
                targetRow.Cells[(int)EnumOrdererCol.RequestMonthColumn].Value = depositOrderer.RequestMonth;
                targetRow.Cells[(int)EnumOrdererCol.RequestNoColumn].Value = depositOrderer.Requests[0].RequestNo;
                targetRow.Cells[(int)EnumOrdererCol.OrderersDivisionColumn].Value = depositOrderer.OrderersDivision;
                targetRow.Cells[(int)EnumOrdererCol.OrderersCodeColumn].Value = depositOrderer.OrderersCode;

                // An empty deposit date means no deposit exists for this row, so the deposit
                // columns stay blank.
                if (depositOrderer.Deposits[0].DepositDate.Length > 0)
                {
                    SetDetailLineDeposit(targetRow, depositOrderer.Deposits[0], depositOrderer.OrderersDivision, depositOrderer.OrderersCode);
                }

                if (depositOrderer.Requests[0].BillCreationDate.Length > 0)
                {
                    SetDetailLineRequest(targetRow, depositOrderer);
                }

                if (depositOrderer.DepositDetails[0].RequestNo > 0)
                {
                    SetDetailLineDepositDetail(targetRow, depositOrderer);
                }

                //差額計算
                SetSameRequestValue(depositOrderer.OrderersDivision, depositOrderer.OrderersCode, depositOrderer.Requests[0].RequestNo);
                // Runs after SetDetailLineDeposit, which left the difference cell at 0, so this
                // call supplies its value.
                SetSumLineDataDepositDiff(depositOrderer.OrderersDivision, depositOrderer.OrderersCode, depositOrderer.Deposits[0].DepositMonth, depositOrderer.Deposits[0].SeqNo);

                //入力可否
                bool bool_read = !CanEditDepositDetail(depositOrderer);
                // A deposit detail with a sequence number below 1 is locked whatever
                // CanEditDepositDetail returns.
                if (depositOrderer.DepositDetails[0].SeqNo < 1)
                {
                    bool_read = true;
                }

                // The loop covers every column index from 30 to 37 inclusive, not only the named
                // detail columns; the note column at 47 follows the same rule.
                for (int i = (int)EnumOrdererCol.DetailDepositAmountColumn; i <= (int)EnumOrdererCol.DepositAmountColumn; i++)
                {
                    targetRow.Cells[i].ReadOnly = bool_read;
                }
                targetRow.Cells[(int)EnumOrdererCol.NoteColumn].ReadOnly = bool_read;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Writes the deposit's keys, date and amounts into the row and derives two sums. SubTotal
        /// is fees + other adjustments + construction price, and the total is cash + bill + that
        /// subtotal. For example, cash 100000, bill 50000, fees 660 and the rest 0 give a subtotal
        /// of 660 and a total of 150660. The difference cell is set to 0 here; SetDetailLineData
        /// fills it in right after this call.
        /// </summary>
        private void SetDetailLineDeposit(DataGridViewRow ordererRow, Deposit deposits, int DivisionCode, int OrderCode)
        {
            try
            {
                ordererRow.Cells[(int)EnumOrdererCol.DepositMonthColumn].Value = deposits.DepositMonth;
                ordererRow.Cells[(int)EnumOrdererCol.DepositSeqNoColumn].Value = deposits.SeqNo;
                ordererRow.Cells[(int)EnumOrdererCol.DepositDateColumn].Value = deposits.DepositDate;
                SetPrice(ordererRow.Cells, (int)EnumOrdererCol.DepositAmountCashColumn, deposits.DepositAmountCash);
                SetPrice(ordererRow.Cells, (int)EnumOrdererCol.DepositAmountBillColumn, deposits.DepositAmountBill);
                SetPrice(ordererRow.Cells, (int)EnumOrdererCol.FeesColumn, deposits.Fees);
                SetPrice(ordererRow.Cells, (int)EnumOrdererCol.OtherAdjustmentsColumn, deposits.OtherAdjustments);
                SetPrice(ordererRow.Cells, (int)EnumOrdererCol.CnstrPriceColumn, deposits.CnstrPrice);

                long nTmp;
                nTmp = deposits.Fees;
                nTmp += deposits.OtherAdjustments;
                nTmp += deposits.CnstrPrice;
                SetPrice(ordererRow.Cells, (int)EnumOrdererCol.SubTotalColumn, nTmp);
                nTmp = deposits.DepositAmountCash;
                nTmp += deposits.DepositAmountBill;

                // The subtotal is read back from the cell as an int rather than taken from the
                // local sum, so the total uses whatever value SetPrice stored.
                nTmp += CommonMotions.cnvInt(ordererRow.Cells[(int)EnumOrdererCol.SubTotalColumn].Value);


                SetPrice(ordererRow.Cells, (int)EnumOrdererCol.DepositAmountTotalColumn, nTmp);
                SetPrice(ordererRow.Cells, (int)EnumOrdererCol.DifferenceColumn, 0L); //差額（入金額－請求額）
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
    }
}
