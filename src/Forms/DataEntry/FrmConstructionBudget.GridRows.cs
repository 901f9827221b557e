/*
 * Builds and maintains the rows of the budget grid dgvAllDisplay: it adds data, spacer and
 * grand-total rows, locks cells by expense group, recolours rows when selection changes,
 * custom-paints merged cells and sums amounts into total rows. Each row carries its group number
 * in cell 2 and marker flags in cells 16 to 18 (18 = 1 for spacer rows, 17 = 2 for the grand-total
 * row, 16 = 1 for title-coloured rows), and the colouring, painting and totalling code all read
 * these back. m_CostsRowCount stores row indexes of group boundaries and summary rows, and rows
 * inserted later shift them, so totals are recomputed after each insertion. InitDataLoad drives
 * the order: header, detail rows or the NotBudgetData fallback, then management-cost rows and
 * totals. Most methods log exceptions and return a fallback value instead of rethrowing.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using System.Linq;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.SubForms;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.DataModel;


namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmConstructionBudget : Form
    {
        //***********************************************************************
        /// <summary>	
        /// <br>Note        : 工事原価（グループ3の実行予算金額合計）を算出する</br>
        /// </summary>
        /// <param name= None></param>
        private long CalcConstrCosts()
        {
            try
            {
                // Keeps only rows whose cell 2 converts to 3 and adds up cell 12 of those rows.
                // For example, two group-3 rows holding 1000 and 2500 give 3500, and rows of any
                // other group are ignored. The int sum is widened to long only after summing.
                return dgvAllDisplay.Rows.Cast<DataGridViewRow>()
                    .Where(x => CommonMotions.cnvInt(x.Cells[2].Value) == 3)
                    .Sum(y => CommonMotions.cnvInt(y.Cells[12].Value));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                // Any failure gives 0, including the OverflowException that the int Sum throws
                // when the total exceeds int range, so callers cannot tell a failure from an empty
                // group.
                return 0;
            }
        }

        //***********************************************************************
        /// <summary>	
        /// <br>Note        : 行編集処理（新規データ行）を実行する</br>
        /// <br>Date        : 2013.9.24</br>
        /// </summary>
        /// <param name= 'GroupNo'>編集対象のグループNo</param>
        private void RowLocking(DataGridViewRow CurRow, int GroupNo)
        {
            try
            {
                // Every cell is locked first so the switch below only has to reopen the few
                // columns each group may edit. Groups not listed, such as 1 or 16, stay fully
                // read-only.
                foreach (DataGridViewCell cell in CurRow.Cells)
                {
                    cell.ReadOnly = true;
                }

                // Group 2 reopens cell 6 only, and groups 3 and 4 add cell 5. Group 5 and groups 6
                // to 10 reopen cells 5, 6 and 9; the order of the assignments differs but the
                // result is the same.
                switch (GroupNo)
                {
                    case 2:   //　共通仮設費
                        CurRow.Cells[6].ReadOnly = false;  // 名称
                        break;
                    case 3:   //　外注費
                        CurRow.Cells[6].ReadOnly = false;  // 名称
                        CurRow.Cells[5].ReadOnly = false;  // 工種
                        break;
                    case 4:   //  工務店施工外注
                        CurRow.Cells[6].ReadOnly = false;  // 名称
                        CurRow.Cells[5].ReadOnly = false;  // 工種
                        break;
                    case 5:   //　仕入商品
                        CurRow.Cells[6].ReadOnly = false;  // 名称
                        CurRow.Cells[5].ReadOnly = false;  // 工種
                        CurRow.Cells[9].ReadOnly = false;  // 単位
                        break;
                    case 6: case 7: case 8: case 9: //  諸経費
                        CurRow.Cells[5].ReadOnly = false;  // 工種
                        CurRow.Cells[6].ReadOnly = false;  // 名称
                        CurRow.Cells[9].ReadOnly = false;  // 単位
                        break;
                    case 10: //  廃材処分経費
                        CurRow.Cells[5].ReadOnly = false;  // 工種
                        CurRow.Cells[6].ReadOnly = false;  // 名称
                        CurRow.Cells[9].ReadOnly = false;  // 単位
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a failure partway through can leave the row with
                // every cell still locked.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        //***********************************************************************
        /// <summary>	
        /// <br>Note        : データ行生成を実行する</br>
        /// <br>Date        : 2013.9.24</br>
        /// </summary>
        /// <param name= None></param>
        private void CreateDataRow(object[] SetData, Boolean ReadOnlyFlg = false)
        {
            try
            {
                DataGridViewEX gridDsp = dgvAllDisplay;

                // Rows.Add(1) appends a single row and returns its index. SetValues then fills the
                // row by column position, so SetData must follow the grid's column order.
                int CurPoint = gridDsp.Rows.Add(1);
                DataGridViewRow CurRow = gridDsp.Rows[CurPoint];
                CurRow.SetValues(SetData);
                // The three marker cells are reset after SetValues, overriding anything SetData
                // held there, so a new data row is never taken for a title, total or spacer row by
                // the colouring code.
                CurRow.Cells[16].Value = "0";
                CurRow.Cells[17].Value = "0";
                CurRow.Cells[18].Value = "0";

                CurRow.ReadOnly = ReadOnlyFlg;
                // Read-only rows return before any unlocking, so row-level ReadOnly keeps every
                // cell locked.
                if (ReadOnlyFlg) { return; }

                int GroupNo = CommonMotions.cnvInt(SetData[2]);
                // The group comes from SetData[2]. For example, SetData[2] = 3 leaves cells 5 and
                // 6 editable after RowLocking relocks everything else.
                RowLocking(CurRow, GroupNo);

                // Cells 12 and 14 are opened for every editable row after RowLocking, because
                // RowLocking would otherwise lock them again.
                CurRow.Cells[12].ReadOnly = false;
                CurRow.Cells[14].ReadOnly = false;

                // Cell 14 is locked again only when the logged-in user's security rank equals the
                // key stored at position 3 of SecurityRankList; any other rank leaves it editable.
                Boolean bCheck = false;
                int SecCheck = CommonDefine.SecurityRankList[3].Key;
                if (CommonMotions.LoginUserSecurity.SecRank == SecCheck)
                { bCheck = true; }
                CurRow.Cells[14].ReadOnly = bCheck; // 実行予算金額
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        //***********************************************************************
        /// <summary>	
        /// <br>Note        : データ行生成を実行する</br>
        /// <br>Date        : 2013.9.24</br>
        /// </summary>
        /// <param name= None></param>
        private void InsertDataRow(int RowPoint, object[] SetData, Boolean ReadOnlyFlg = false)
        {
            try
            {
                DataGridViewEX gridDsp = dgvAllDisplay;

                // Rows.Insert shifts every row at or below RowPoint down by one. Any stored index
                // of those rows, such as entries of m_CostsRowCount, must then be increased by one
                // by the caller.
                gridDsp.Rows.Insert(RowPoint, 1);
                DataGridViewRow CurRow = gridDsp.Rows[RowPoint];
                CurRow.SetValues(SetData);
                CurRow.Cells[16].Value = "0";
                CurRow.Cells[17].Value = "0";
                CurRow.Cells[18].Value = "0";

                // Same setup as CreateDataRow, but the new row lands at RowPoint instead of at the
                // end.
                CurRow.ReadOnly = ReadOnlyFlg;
                if (ReadOnlyFlg) { return; }

                int GroupNo = CommonMotions.cnvInt(SetData[2]);
                RowLocking(CurRow, GroupNo);

                // Unlike CreateDataRow there is no security-rank check here, so cell 14 of an
                // editable inserted row stays open for every user.
                CurRow.Cells[12].ReadOnly = false;
                CurRow.Cells[14].ReadOnly = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Appends a read-only spacer row. Cell 18 = 1 marks it, so DefaultALLRowChangeColor skips
        /// it and DefaultRowChangeColor paints it white.
        /// </summary>
        private void AddEmptyRow()
        {
            try
            {
                DataGridViewEX gridDsp = dgvAllDisplay;

                int CurPoint = gridDsp.Rows.Add(1);
                gridDsp.Rows[CurPoint].Cells[18].Value = 1;
                // Only columns 0 to 17 are coloured, the same range the other colouring methods
                // work on.
                for (int i = 0; i < 18; i++)
                {
                    gridDsp.Rows[CurPoint].Cells[i].Style.BackColor = Color.White;
                }
                gridDsp.Rows[CurPoint].ReadOnly = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        //***********************************************************************
        /// <summary>	
        /// <br>Note        : セルPaintイベント(0.00構造を無くす)を実行する</br>
        /// <br>Date        : 2013.9.17</br>
        /// </summary>
        /// <param name= 'e'>イベント引数</param>
        private void DrawTitlePaining(DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // 行ヘッダーは対象外
                if (e.RowIndex < 0) { return; }
                // Negative row indexes belong to header cells and are filtered out above, so the
                // index here is always a real row.
                int _nRowVal = e.RowIndex;
                int _nColVal = e.ColumnIndex;
                DataGridViewEX gridDsp = dgvAllDisplay;
                DataGridViewRow GridRow = gridDsp.Rows[_nRowVal];

                // Only cells of group-4 rows whose cell 16 is 1 are custom-painted. Every other
                // cell keeps default painting because e.Handled is never set for it.
                if (CommonMotions.cnvInt(GridRow.Cells[2].Value) != 4) { return; }
                // マージンセル以外は対象外
                if (CommonMotions.cnvInt(GridRow.Cells[16].Value) != 1) { return; }
                //　イベント制御（セル表示制御）
                bool bHandled = true;
                switch (_nColVal)
                {
                    // Cell 6 paints its own background, border and text into a rectangle widened
                    // by the width of column 9, with the text bottom-aligned and centred across
                    // the wider area. Moving X and Y back one pixel lets the border sit on the
                    // grid line.
                    case 6:
                        e.AdvancedBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.Single;
                        Rectangle rect = e.CellBounds;
                        rect.Width += gridDsp.Columns[9].Width;
                        rect.X--;
                        rect.Y--;

                        e.Graphics.FillRectangle(new SolidBrush(e.CellStyle.BackColor), rect);
                        e.Graphics.DrawRectangle(new Pen(gridDsp.GridColor), rect);
                        TextRenderer.DrawText(
                            e.Graphics,
                            e.FormattedValue.ToString(),
                            e.CellStyle.Font,
                            rect,
                            e.CellStyle.ForeColor,
                            TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter);
                        break;
                    // Columns 7, 8 and 9 are marked handled without drawing anything, so the
                    // default painter draws neither their content nor their borders.
                    case 9:
                        e.AdvancedBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
                        break;
                    case 7:
                    case 8:
                        break;
                    default:
                        bHandled = false;
                        break;
                }

                // Handled = true tells the grid to skip its own painting for this cell.
                if (bHandled) { e.Handled = true; }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        //***********************************************************************
        /// <summary>	
        /// <br>Note        : 行移動（選択）時の処理を実行する</br>
        /// <br>Date        : 2013.9.17</br>
        /// </summary>
        /// <param name= None></param>
        private void SelectRowChangeColor()
        {
            // Uses m_BeforeGridRow as the row to highlight. There is no try block, so an index
            // outside the grid throws to the caller.
            DataGridViewEX gridDsp = dgvAllDisplay;
            DataGridViewRow GridRow = gridDsp.Rows[m_BeforeGridRow];
            for (int i = 0; i < gridDsp.ColumnCount; i++)
            {
                // Cells already showing the error colour keep it, so validation highlights survive
                // a selection change.
                if (GridRow.Cells[i].Style.BackColor != CommonDefine.s_clrError)
                {
                    GridRow.Cells[i].Style.BackColor = s_RowSelectColor;
                }
            }
        }

        /// <summary>
        /// Resets every ordinary row to its default colours and then re-applies the selection
        /// handling to the current row.
        /// </summary>
        private void DefaultALLRowChangeColor()
        {
            try
            {
                DataGridViewEX gridDsp = dgvAllDisplay;
                foreach (DataGridViewRow GridRow in gridDsp.Rows)
                {
                    // Only ordinary data rows are reset. Spacer rows (18 = 1), rows with 16 = 1
                    // and rows with any non-zero cell 17, such as the grand total, keep their
                    // colours.
                    if (CommonMotions.cnvInt(GridRow.Cells[18].Value) != 1 &&
                        CommonMotions.cnvInt(GridRow.Cells[16].Value) != 1 &&
                        CommonMotions.cnvInt(GridRow.Cells[17].Value) == 0)
                    {
                        DefaultRowChangeColor(GridRow.Index);
                    }
                }

                // m_BeforeGridRow is set to the current row before the selection-changed handler
                // is called directly, so the handler works on that row. A null CurrentRow throws
                // here and is only logged.
                object sender = gridDsp;
                m_BeforeGridRow = gridDsp.CurrentRow.Index;
                EventArgs e = new System.EventArgs();
                dgvAllDisplay_SelectionChanged(sender, e);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        //***********************************************************************
        /// <summary>	
        /// <br>Note        : 行移動解除（選択）時の処理を実行する</br>
        /// <br>Date        : 2013.9.17</br>
        /// </summary>
        /// <param name= 'CurrentRow'>列</param>
        private void DefaultRowChangeColor(int CurrentRow)
        {
            try
            {
                DataGridViewEX gridDsp = dgvAllDisplay;
                DataGridViewRow GridRow = gridDsp.Rows[CurrentRow];

                // The marker cells decide the colouring in a fixed order: 16 = 1 first, then 17 =
                // 1 (left untouched), 18 = 1 (white), 17 = 2, and only then the ordinary
                // per-column colours.
                if (CommonMotions.cnvInt(GridRow.Cells[16].Value) == 1)
                {
                    for (int i = 0; i < 18; i++)
                    {
                        // This branch paints the row at m_BeforeGridRow, not the row passed in as
                        // CurrentRow, with the title background.
                        gridDsp.Rows[m_BeforeGridRow].Cells[i].Style.BackColor = s_TitleRowBackColor;
                    }
                    return;
                }

                if (CommonMotions.cnvInt(GridRow.Cells[17].Value) == 1) { return; }
                // Spacer rows created by AddEmptyRow go back to plain white.
                if (CommonMotions.cnvInt(GridRow.Cells[18].Value) == 1)
                {
                    for (int i = 0; i < 18; i++)
                    {
                        gridDsp.Rows[CurrentRow].Cells[i].Style.BackColor = Color.White;
                    }
                    return;
                }

                // Rows with cell 17 = 2, as set by CreateAllTotal on the grand-total row, end with
                // a black background across columns 0 to 17.
                if (CommonMotions.cnvInt(GridRow.Cells[17].Value) == 2)
                {
                    for (int i = 0; i < 18; i++)
                    {
                        gridDsp.Rows[CurrentRow].Cells[i].Style.BackColor = Color.White;
                        gridDsp.Rows[CurrentRow].Cells[i].Style.BackColor = Color.Black;
                    }
                    return;
                }
                // For ordinary rows, each cell not carrying the error colour is set to white, and
                // columns 10, 11, 12 and 14 then get their own tint. Column 13, for example, stays
                // white.
                for (int j = 0; j < 18; j++)
                {
                    if (GridRow.Cells[j].Style.BackColor != CommonDefine.s_clrError)
                    {
                        GridRow.Cells[j].Style.BackColor = Color.White;
                        switch (j)
                        {
                            case 10:    //　見積金額
                                GridRow.Cells[j].Style.BackColor = Color.FromArgb(192, 255, 255);
                                break;
                            case 11:    //　希望金額
                                GridRow.Cells[j].Style.BackColor = Color.FromArgb(192, 255, 192);
                                break;
                            case 12:    // 実行予算金額
                                GridRow.Cells[j].Style.BackColor = Color.FromArgb(255, 255, 192);
                                break;
                            case 14:    // 粗利益金額
                                GridRow.Cells[j].Style.BackColor = Color.FromArgb(255, 224, 192);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        //***********************************************************************
        /// <summary>	
        /// <br>Note        : 見積明細を設定</br>
        /// <br>Date        : 2013.10.11</br>
        /// </summary>
        /// <param name= None></param>
        private void SetExpenses()
        {
            try
            {
                // Construction cost is read from label 7 after stripping backslash characters.
                // Unparsable text gives whatever cnvDouble returns, which then scales every
                // expense amount below.
                double dConstrCostsTotal = CommonMotions.cnvDouble(m_DspLabelCtrl[7].Text.Replace("\\", ""));
                CreateTitleRow(1, s_GroupTitle[1]);
                // This call refills m_ExpensesList. When its query fails or finds nothing, the
                // list keeps its previous contents, and those are used below.
                GetBudgetExpensesList();

                int Row_NO = 1;
                foreach (object[] objData in m_ExpensesList)
                {
                    // Each entry is {name, rate in percent, master code}. The amount is cost ×
                    // rate / 100 rounded; for example, a cost of 1,000,000 at 12.5 gives 125000.
                    double dRaito = CommonMotions.cnvDouble(objData[1]);   // 掛率算出
                    double dWariai = dRaito / 100;
                    int dPriceValue = CommonMotions.cnvRound(dConstrCostsTotal * dWariai);

                    // The array length follows the GridColumn enum, so SetData matches the grid
                    // only while that enum has one name per grid column.
                    object[] SetData = new object[Enum.GetNames(typeof(GridColumn)).Length];
                    {
                        SetData[2] = 1;				   						// 経費区分(1..一般管理費,2...現場管理費,3...仮設・雑材料,4...下請業者工事)
                        string NameString = CommonMotions.cnvString(objData[0]);           // 名称
                        // Row numbers read "1-1", "1-2" and so on within group 1.
                        SetData[0] = string.Format("{0}-{1}", 1, Row_NO);
                        SetData[1] = "*";
                        SetData[3] = CommonMotions.cnvInt(objData[2]);		// マスター区分
                        // Name and rate are shown together; for example, a rate of 12.5 shows as
                        // "name(12.50%)".
                        SetData[5] = string.Format("{0}({1}%)", NameString, dRaito.ToString("0.00"));

                        //　下段
                        SetData[12] = dPriceValue.ToString("#,#");
                        SetData[14] = dPriceValue.ToString("#,#");		// 実行予算金額
                        SetData[15] = dRaito.ToString("0.00");  					// 掛率(見積時：見積掛率設定（特殊費用等：掛率==0、その他：掛率<>0）)
                        // The row is created read-only, so CreateDataRow skips group unlocking and
                        // the security-rank check. The "#,#" format above turns an amount of 0
                        // into an empty string.
                        CreateDataRow(SetData, true);
                    }
                    Row_NO++;
                }
                // A spacer row closes the group.
                AddEmptyRow();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        //***********************************************************************
        /// <summary>	
        /// <br>Note        : 明細管理費設定処理</br>
        /// <br>Date        : 2013.9.25</br>
        /// </summary>
        /// <param name= None></param>
        private void SetManagementValue()
        {
            try
            {
                int iStartDetailRow = 0;

                //　一般管理費設定
                iStartDetailRow = SetNormalManagement();
                // SetNormalManagement inserts at row 1 and returns 1 on success, so every recorded
                // row index moves down by one. A return of 0 means nothing was inserted and
                // nothing shifts.
                for (int GroupRow = 0; GroupRow < m_CostsRowCount.Count(); GroupRow++)
                {
                    m_CostsRowCount[GroupRow] += iStartDetailRow;
                }

                //　現場管理費設定
                iStartDetailRow = SetFieldManagement();
                // The field-management row goes in at m_CostsRowCount[5], so only the rows
                // recorded at entries 5 to 9 are pushed down by it.
                for (int GroupRow = 5; GroupRow <= 9; GroupRow++)
                {
                    m_CostsRowCount[GroupRow] += iStartDetailRow;
                }

                // Totals are recalculated with false, after both insertions, so the values are
                // rewritten into the already existing total rows at their shifted indexes.
                CreateNetIncome(false);
                CreateAllTotal(false);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Inserts the general-management summary row at row 1 and returns how many rows it added,
        /// 0 or 1.
        /// </summary>
        private int SetNormalManagement()
        {
            // The reader is closed in finally on every path, including the early returns.
            IOEstimateDataDetail cls = new IOEstimateDataDetail();
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Select");
                sb.Append(" A.ConstructionCode");
                sb.Append(", A.ComponentCode");
                // For each component code the query sums the budget-detail price where a non-zero
                // one exists and the estimate price otherwise. Zero budget prices are removed in
                // the subquery, so they fall back to the estimate value.
                sb.Append(", SUM(ifnull(B.EstimatePrice, A.PriceValue))");
                sb.Append(" From estimatedata As A");
                sb.Append(" Left Join (Select");
                sb.Append("                 BB.ConstructionCode");
                sb.Append("               , BB.ComponentCode");
                sb.Append("               , BB.EstimatePrice");
                sb.Append("           From estimatebudgetdetail As BB");
                sb.AppendFormat("     Where BB.ConstructionCode = {0}", m_ConstructionCode);
                sb.AppendFormat("     And BB.ComponentCode in ({0}, {1})", m_CommonCosts.NormalManagementPublic, m_CommonCosts.NormalManagementPrivate);
                sb.Append("           And BB.EstimatePrice <> 0) As B");
                sb.Append("       On B.ConstructionCode = A.ConstructionCode");
                sb.Append("       And B.ComponentCode = A.ComponentCode");
                sb.Append(" Where");
                sb.AppendFormat(" A.ConstructionCode = {0}", m_ConstructionCode);
                sb.AppendFormat(" And A.ComponentCode in ({0}, {1})", m_CommonCosts.NormalManagementPublic, m_CommonCosts.NormalManagementPrivate);
                sb.Append(" Group By A.ComponentCode");

                ArrayList col_1 = new ArrayList();
                if (false == cls.ExecuteReader(sb.ToString(), ref col_1, true))
                {
                    return 0;
                }
                // A failed query or an empty result inserts nothing and returns 0, so
                // SetManagementValue shifts no indexes.
                if (col_1.Count < 1) { return 0; }

                // Only the sum in column 2 of the first result row is used as the amount.
                long dPriceValue = CommonMotions.cnvLong(((Object[])col_1[0])[2]);

                object[] SetData = new object[Enum.GetNames(typeof(GridColumn)).Length];

                //　下段
                SetData[2] = -1;                          // 経費区分
                double dConstrCostsTotal = CommonMotions.cnvDouble(m_DspLabelCtrl[7].Text.Replace("\\", ""));    // 工事原価
                // The rate is the amount as a percentage of construction cost; for example, 80,000
                // against 1,000,000 gives 8.00.
                double dRaito = dPriceValue / dConstrCostsTotal * 100;
                string strControlName = "一　般　管　理　費";
                SetData[1] = "*";
                // Group -1 with master code -1 identifies the general-management row; the
                // field-management row uses -1 with -2.
                SetData[3] = -1;
                SetData[5] = strControlName;     // 一般管理費
                SetData[10] = dPriceValue.ToString("#,#");  				// 見積金額
                SetData[11] = dPriceValue.ToString("#,#");
                SetData[15] = dRaito.ToString("0.00");  					// 掛率(見積時：見積掛率設定（特殊費用等：掛率==0、その他：掛率<>0）)

                // The row is inserted read-only at index 1, and returning 1 reports the one-row
                // shift to the caller.
                InsertDataRow(1, SetData, true);
                return 1;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return 0;
            }
            finally
            {
                cls.close();
                cls = null;
            }
        }

        /// <summary>
        /// Inserts the field-management summary row at the recorded position of entry 5 and returns
        /// the number of rows added.
        /// </summary>
        private int SetFieldManagement()
        {
            IOEstimateDataDetail cls = new IOEstimateDataDetail();
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Select");
                sb.Append(" A.ConstructionCode");
                sb.Append(", A.ComponentCode");
                sb.Append(", SUM(ifnull(B.EstimatePrice, A.PriceValue))");
                sb.Append(" From estimatedata As A");
                sb.Append(" Left Join (Select");
                sb.Append("                 BB.ConstructionCode");
                sb.Append("               , BB.ComponentCode");
                sb.Append("               , BB.EstimatePrice");
                sb.Append("           From estimatebudgetdetail As BB");
                sb.AppendFormat("     Where BB.ConstructionCode = {0}", m_ConstructionCode);
                sb.AppendFormat("     And BB.ComponentCode in ({0}, {1})", m_CommonCosts.FieldManagementPublic, m_CommonCosts.FieldManagementPrivate);
                sb.Append("           And BB.EstimatePrice <> 0) As B");
                sb.Append("       On B.ConstructionCode = A.ConstructionCode");
                sb.Append("       And B.ComponentCode = A.ComponentCode");
                sb.Append(" Where");
                sb.AppendFormat(" A.ConstructionCode = {0}", m_ConstructionCode);
                sb.AppendFormat(" And A.ComponentCode in ({0}, {1})", m_CommonCosts.FieldManagementPublic, m_CommonCosts.FieldManagementPrivate);
                sb.Append(" Group By A.ComponentCode");

                ArrayList col_1 = new ArrayList();
                if (false == cls.ExecuteReader(sb.ToString(), ref col_1, true))
                {
                    return 0;
                }
                if (col_1.Count < 1) { return 0; }

                long dPriceValue = CommonMotions.cnvLong(((object[])col_1[0])[2]);

                object[] SetData = new object[Enum.GetNames(typeof(GridColumn)).Length];

                SetData[2] = -1;                          // 経費区分
                double dConstrCostsTotal = CommonMotions.cnvDouble(m_DspLabelCtrl[7].Text.Replace("\\", ""));    // 工事原価
                // 掛率算出
                double dRaito = dPriceValue / dConstrCostsTotal * 100;
                string strControlName = "現　場　管　理　費";
                SetData[1] = "*";
                // Group -1 with master code -2 is the pair GetDetailTotal searches for when it
                // adds field management to the grand total.
                SetData[3] = -2;
                SetData[5] = strControlName;     // 現場管理費

                SetData[10] = dPriceValue.ToString("#,#");  				// 見積金額
                SetData[11] = dPriceValue.ToString("#,#");

                SetData[15] = dRaito.ToString("0.00");  					// 掛率(見積時：見積掛率設定（特殊費用等：掛率==0、その他：掛率<>0）)

                // Entry 5 gives the insert position. A value below 1 inserts nothing and returns
                // 0, so no indexes are shifted.
                int iManagementRow = m_CostsRowCount[5];
                if (iManagementRow < 1) { return 0; }

                InsertDataRow(iManagementRow, SetData, true);

                return 1;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return 0;
            }
            finally
            {
                cls.close();
                cls = null;
            }
        }

        private void GetBudgetExpensesList()
        {
            // Loads the expense rate of this construction's type for the current period year. The
            // left join keeps the type row even without a matching expense entry, which yields a
            // null rate.
            IOMTypeExpenses cls = new IOMTypeExpenses();
            try
            {
                //取得
                StringBuilder sbSql = new StringBuilder("");
                {
                    sbSql.Append("SELECT");
                    sbSql.Append(" A.TYPECODE");
                    sbSql.Append(", A.NAMESTRING");              // 名称
                    sbSql.Append(", A.EXPENSESLINK");		   // リンク
                    sbSql.Append(", B.NAMECODE");  			   // 経費コード
                    sbSql.Append(", B.EXPENSESRAITO");       // 経費率
                    sbSql.Append(" FROM CONSTRUCTIONTYPEMASTER A");
                    sbSql.Append("      LEFT JOIN TYPEEXPENSESMASTER As B");
                    sbSql.Append("            ON B.TYPECODE = A.TYPECODE");
                    sbSql.AppendFormat("      AND B.EXPENSESPERIOD = {0}", CommonMotions.GetPeriodYear());
                    sbSql.AppendFormat(" WHERE A.TYPECODE = {0}", m_ConstructionBaseInfo.ConstructionType);
                    // Only types whose EXPENSESLINK is 1 qualify.
                    sbSql.AppendFormat(" AND A.EXPENSESLINK = {0}", 1);
                }
                // SQLの実行
                ArrayList col_1 = new ArrayList();
                if (false == cls.ExecuteReader(sbSql.ToString(), ref col_1, true))
                {
                    return;
                }
                if (0 == col_1.Count) { return; }

                // The list is cleared only after a successful, non-empty query. It is then filled
                // from the first result row alone, as {name, rate, code} taken from query columns
                // 1, 4 and 3.
                m_ExpensesList.Clear();
                object[] objMaster = (object[])col_1[0];
                m_ExpensesList.Add(new object[] { CommonMotions.cnvString(objMaster[1]),        // 名称
                    CommonMotions.cnvDouble(objMaster[4]),	// 掛率
                    CommonMotions.cnvInt(objMaster[3])		// マスター区分
                });
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return;
            }
            finally
            {
                cls.close();
                cls = null;
            }
        }

        /// <summary>	
        /// <br>Note        : 掛率計算</br>
        /// <br>Date        : 2013.10.2</br>
        /// </summary>
        /// <param name= 'dInput'>金額</param>
        /// <returns>掛率</returns>
        private double CalculattionPercent(double dInput)
        {
            double dReturn = 0;

            // Returns dInput as a percentage of the cost in label 7; for example, 250,000 over
            // 1,000,000 gives 25.
            double constrCosts = CommonMotions.cnvDouble(m_DspLabelCtrl[7].Text.Replace("\\", ""));
            // A zero cost returns 0 instead of dividing.
            if (constrCosts == 0) { return dReturn; }

            // 掛率
            dReturn = dInput / constrCosts * 100;
            return dReturn;
        }

        /// <summary>	
        /// <br>Note        : 見積書データの初期表示</br>
        /// <br>Date        : 2009/06/05</br>
        /// </summary>
        private void InitDataLoad()
        {
            // The order matters: the display is cleared, the header is shown (the method stops if
            // that fails), rows are cleared, detail rows are loaded or NotBudgetData builds them,
            // and only then are management rows inserted, because they shift the indexes recorded
            // while loading.
            try
            {
                //管理費以外の値をクリア
                ClearDisplay();

                //見出し部を表示
                if (false == DispHeader()) { return; } //見出し部表示処理

                //明細部
                dgvAllDisplay.Rows.Clear();
                if (false == InitDispData())  // 「発注明細」表示
                {
                    NotBudgetData();
                }

                //管理費設定
                SetManagementValue();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                // Runs after early returns and exceptions too, so the blank-row setup and the
                // reset of m_bChengeAns always happen.
                SetBlankRow(dgvAllDisplay);
                m_bChengeAns = false;
            }
        }

        #region 予算書未作成時処理　20150424 Addition
        private void NotBudgetData()
        {
            try
            {
                //　見積明細の有無を確認
                bool bData = ExistBudgetData();

                //　見積金額
                //------ 経費明細 (一般管理費,現場管理費)
                SetExpenses();


                if (bData) { SetCommonTempCosts_Budget(); }
                else { SetCommonTempCosts_Estimate(); }

                if (bData) { SetOutSourceCosts_Budget(); }
                else { SetOutSourceCosts_Estimate(); }

                if (bData) { SetMyConstructionCosts_Budget(); }
                else { SetMyConstructionCosts_Estimate(); }


                // 仕入商品
                CreatePurchaseCosts(bData);


                //　見積金額
                // 管理情報
                SetOtherInputData();


                if (bData) { SetDisposeCosts_Budget(); }
                else { SetDisposeCosts_Estimate(); }


                // 粗利益額
                CreateGrossProfit(true);

                // インストラクター料・テクニカルアシスタント料　新規の場合
                if (ProductDefine.ProductType != 0 || m_ConstructionBaseInfo.ConstructionPeriod >= 16)
                {
                    // This block is reached when ProductType is non-zero or the construction
                    // period is 16 or later. A spacer row separates it from the rows above.
                    AddEmptyRow();
                    DateTime[] NowDate = new DateTime[2];
                    // NowDate receives the current period's start and end, and each cost builder
                    // below gets it.
                    SetNowPeriodStartEnd(ref NowDate);


                    // Instructor and assistant rows are built only for product types 0, 2 and 3.
                    // Payroll rows are built for every type that reaches this block.
                    switch (ProductDefine.ProductType)
                    {
                        case 0:
                        case 2:
                        case 3:
                            //　見積金額
                            // インストラクター料
                            CreateInstructorCosts(true, NowDate);

                            // テクニカルアシスタント料
                            CreateAssistantCosts(true, NowDate);
                            break;
                    }
                    // 作成者
                    CreatePayrollCosts(true, NowDate);

                }



                // 粗利益額
                CreateGrossProfit(false);

                // 当期純利益
                CreateNetIncome(true);
                // 総合計
                CreateAllTotal(true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
        #endregion

        /// <summary>	
        /// <br>Note        : 明細合計を取得</br>
        /// <br>Date        : 2013.10.11</br>
        /// </summary>
        /// <param name= None></param>
        private void GetDetailTotal(ref int EstimatePriceValue, ref int NegotiationPriceValue, ref int HopePriceValue, ref int ExecPriceValue, ref double PercentValue, bool bAllTotal = false)
        {
            try
            {
                DataGridViewEX gridDsp = dgvAllDisplay;
                // Columns 10, 11, 12, 14 and 15 are summed over rows 0 up to and including
                // m_CostsRowCount[3], title and spacer rows included. The sums are added onto
                // whatever values the caller passes in.
                int EndRow = m_CostsRowCount[3];
                foreach (DataGridViewRow GridRow in gridDsp.Rows)
                {
                    // Rows come in index order, so the loop can stop at the first row past EndRow.
                    if (GridRow.Index > EndRow) { break; }
                    EstimatePriceValue += CommonMotions.cnvInt(GridRow.Cells[10].Value);
                    NegotiationPriceValue += CommonMotions.cnvInt(GridRow.Cells[11].Value);
                    HopePriceValue += CommonMotions.cnvInt(GridRow.Cells[12].Value);
                    ExecPriceValue += CommonMotions.cnvInt(GridRow.Cells[14].Value);
                    PercentValue += CommonMotions.cnvDouble(GridRow.Cells[15].Value);
                }

                if (bAllTotal)
                {
                    //　現場管理費取得
                    int iKey = -1;
                    int iSubKey = -2;
                    int startRow = m_CostsRowCount[5];
                    // Walks upward from m_CostsRowCount[5] to row 1 (row 0 is never checked)
                    // looking for the row with group -1 and master code -2 inserted by
                    // SetFieldManagement. Only its columns 10 and 11 are added.
                    for (int iLoopRow = startRow; iLoopRow > 0; iLoopRow--)
                    {
                        DataGridViewRow GridRow = gridDsp.Rows[iLoopRow];
                        int iGroup = CommonMotions.cnvInt(GridRow.Cells[2].Value);
                        int iMasterKey = CommonMotions.cnvInt(GridRow.Cells[3].Value);
                        if (iGroup == iKey && iMasterKey == iSubKey)
                        {
                            EstimatePriceValue += CommonMotions.cnvInt(GridRow.Cells[10].Value);
                            NegotiationPriceValue += CommonMotions.cnvInt(GridRow.Cells[11].Value);
                            break;
                        }
                    }

                    //　ｲﾝｽﾄﾗｸﾀｰ料
                    int iInstructor = 0;
                    int iExInstructor = 0;
                    // Each helper returns two amounts: the first is added to the column-12 total
                    // and the second to the column-14 total.
                    GetInstructorLineValue(ref iInstructor, ref iExInstructor);
                    HopePriceValue += iInstructor;
                    ExecPriceValue += iExInstructor;

                    //　ﾃｸﾆｶﾙｱｼｽﾀﾝﾄ
                    int iAssistant = 0;
                    int iExAssistant = 0;
                    GetAssistantLineValue(ref iAssistant, ref iExAssistant);
                    HopePriceValue += iAssistant;
                    ExecPriceValue += iExAssistant;

                    //　作成者
                    int iCreator = 0;
                    int iExCreator = 0;
                    GetCreatorLineValue(ref iCreator, ref iExCreator);
                    HopePriceValue += iCreator;
                    ExecPriceValue += iExCreator;

                    //　粗利益額
                    int iEndRow = m_CostsRowCount[8];
                    // Stops before reading when the row recorded in entry 8 lies beyond the grid.
                    if (gridDsp.RowCount <= iEndRow) { return; }
                    HopePriceValue += CommonMotions.cnvInt(gridDsp.Rows[iEndRow].Cells[12].Value);
                    ExecPriceValue += CommonMotions.cnvInt(gridDsp.Rows[iEndRow].Cells[14].Value);
                    // When entry 8 is 0, row 0 has already been added above, and the row recorded
                    // in entry 4 is added as well. A zero in entry 4 stops there.
                    if (iEndRow == 0)
                    {
                        // 粗利益額(計算後)
                        int iOutcome = m_CostsRowCount[4];
                        if (iOutcome == 0) { return; }
                        HopePriceValue += CommonMotions.cnvInt(gridDsp.Rows[iOutcome].Cells[12].Value);
                        ExecPriceValue += CommonMotions.cnvInt(gridDsp.Rows[iOutcome].Cells[14].Value);
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception the ref totals keep whatever was accumulated up to that
                // point.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        private void CreateAllTotal(bool CrearteRow)
        {
            DataGridViewEX gridDsp = dgvAllDisplay;

            //変数の宣言と初期化処理
            int iSumEstimate = 0;      // 見積金額
            int iSumNegotiation = 0;      // 見積金額
            int iSumHopePrice = 0;      // 希望期限
            int iSumExecPrice = 0;
            double dPercentValue = 0;         // 掛率値
            // Totals are computed before any row is appended, so a newly created total row is
            // never included in its own sum.
            GetDetailTotal(ref iSumEstimate, ref iSumNegotiation, ref iSumHopePrice, ref iSumExecPrice, ref dPercentValue, true);

            //　総合計行作成
            if (CrearteRow)
            {
                // With CrearteRow true, a spacer row and a read-only group-16 total row are
                // appended, and the total row's index is saved in entry 9.
                AddEmptyRow();
                object[] SetData = new object[Enum.GetNames(typeof(GridColumn)).Length];

                SetData[1] = "*";
                SetData[2] = 16;
                SetData[5] = s_GroupTitle[16];

                CreateDataRow(SetData, true);

                int LastRow = gridDsp.RowCount - 1;
                m_CostsRowCount[9] = LastRow;
                // Cell 17 is set to 2 after CreateDataRow has written "0" there. This marks the
                // grand-total row, so DefaultALLRowChangeColor skips it and DefaultRowChangeColor
                // paints it black.
                gridDsp.Rows[LastRow].Cells[17].Value = 2;
                // The row is twice the template height, and cell 0 uses the default font family at
                // twice the default size.
                gridDsp.Rows[LastRow].Height = gridDsp.RowTemplate.Height * 2;
                float CalToPoint = gridDsp.DefaultCellStyle.Font.Size;
                Font TitleFont = new Font(gridDsp.DefaultCellStyle.Font.FontFamily, CalToPoint * 2);
                gridDsp.Rows[LastRow].Cells[0].Style.Font = TitleFont;
                for (int i = 0; i < 18; i++)
                {
                    gridDsp.Rows[LastRow].Cells[i].Style.ForeColor = Color.White;
                    gridDsp.Rows[LastRow].Cells[i].Style.BackColor = Color.Black;
                }
            }

            int iCalRow = m_CostsRowCount[9];
            // An entry 9 of 0 means no total row is recorded, so nothing is written. Otherwise the
            // values go into the existing row, which is what happens when CrearteRow is false.
            if (iCalRow == 0) { return; }

            // "#,0" shows 0 as "0", unlike the "#,#" used for expense rows; for example, 1200000
            // shows as "1,200,000".
            gridDsp.Rows[iCalRow].Cells[10].Value = iSumEstimate.ToString("#,0"); 	 	// 見積金額
            gridDsp.Rows[iCalRow].Cells[11].Value = iSumNegotiation.ToString("#,0");   // 見積金額
            gridDsp.Rows[iCalRow].Cells[12].Value = iSumHopePrice.ToString("#,0");      // 希望期限
            gridDsp.Rows[iCalRow].Cells[14].Value = iSumExecPrice.ToString("#,0");       // 実行予算
            // The rate is the cell-14 total over construction cost; for example, 1,200,000 against
            // 1,000,000 gives 120.00.
            gridDsp.Rows[iCalRow].Cells[15].Value = CalculattionPercent(iSumExecPrice).ToString("0.00");       // 掛率
        }

        private void BudgetInputReadOnly()
        {
            try
            {
                // Locks the whole grid and disables both panels, and hides the entry, delete and
                // expense-change buttons. The line add/delete and approval-list buttons stay as
                // they were.
                dgvAllDisplay.ReadOnly = true;

                pnlGroup1.Enabled = false;
                pnlGroup2.Enabled = false;
                btnDataEntry.Visible = false;
                btnDataDelete.Visible = false;

                btnChangeExpenses.Visible = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        private void SeeModeLock()
        {
            try
            {
                // Same lock as BudgetInputReadOnly, plus hiding the approval-list and line
                // add/delete buttons.
                dgvAllDisplay.ReadOnly = true;

                pnlGroup1.Enabled = false;
                pnlGroup2.Enabled = false;
                btnApprovalList.Visible = false;
                btnDataEntry.Visible = false;
                btnDataDelete.Visible = false;
                btnLineAdd.Visible = false;
                btnLineDel.Visible = false;
                btnChangeExpenses.Visible = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        private void DispAuthtorizerListControl()
        {
            try
            {
                //　明細をフォーム内に追加
                m_frmAuthorizerList = new FrmApprovalAuthorizerList();
                m_frmAuthorizerList.ConstructionCode = m_ConstructionCode;
                // The approval code is the key whose value equals the budget-approval label. First
                // throws when no entry matches; the error is logged and the list is never shown.
                m_frmAuthorizerList.ApprovalCode = (ClsExcute.AppovalList.Where(x => x.Value.Equals("工事予算書承認")).First()).Key;
                m_frmAuthorizerList.OrderNo = CommonDefine.s_Default_OrderNo;
                m_frmAuthorizerList.LocationPoint = new Point(this.Right, this.Top);
                // The closed handler is attached before Show, so the form's closing always reaches
                // FrmApprovalAuthorizerList_FormClosed.
                m_frmAuthorizerList.FormClosed += new FormClosedEventHandler(FrmApprovalAuthorizerList_FormClosed);
                m_frmAuthorizerList.Show();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }
    }
}
