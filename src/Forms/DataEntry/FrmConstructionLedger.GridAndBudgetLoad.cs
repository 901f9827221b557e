/*
 * Builds and fills the ledger grid dgvAllDisplay. It appends one column per month of the payment
 * schedule, followed by a block of summary columns, then adds title, data and blank rows, recolors
 * rows by their kind, and loads the screen's data. InitDataLoad first shows the header and tries
 * the saved data; if that fails, DispDataFromConstructionBudget rebuilds the grid from budget
 * detail rows, section by section, and then adds the total rows. The column arrays
 * m_GridPaymentColList and m_GridTotalColList act as a created-once guard, and the label texts in
 * m_DspLabelCtrl supply the contract amount, the contract month, the last month and the period.
 * Summary columns are found by counting back from the right edge, so they must stay the last
 * columns added, and every method logs its exceptions instead of rethrowing them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 収支一覧ダイアログ
    /// </summary>
    public partial class FrmConstructionLedger : Form
    {
        #region クラスメソッド

        #region メイン
        #region グリッドビューメソッド
        /// <summary>
        /// Walks every grid row, reruns the display-column calculation for normal data rows, and
        /// copies the specified-percent amount into the pay-total column; any exception ends the
        /// walk and is only logged.
        /// </summary>
        private void RowAllCalcPayResult()
        {
            try
            {
                DataGridViewEX wGridView = dgvAllDisplay;
                // The column count is read once here; the summary cells are then found as this
                // count minus a ColPayTotal value, counting back from the last column.
                int wTotalColCnt = wGridView.ColumnCount;

                foreach (DataGridViewRow Row in wGridView.Rows)
                {
                    // 入力項目チェック
                    if (CommonMotions.chkObjectIsNull(Row.Cells[(int)GridColumn.RowStyle].Value)) { continue; }
                    // Rows with an empty RowStyle, or a RowStyle that is not 0, are left
                    // untouched, so only rows whose RowStyle CreateDataRow set to "0" take part.
                    if (CommonMotions.cnvInt(Row.Cells[(int)GridColumn.RowStyle].Value) != 0) { continue; }        //通常行以外
                    if (CommonMotions.chkObjectIsNull(Row.Cells[(int)GridColumn.GroupTitle].Value)) { continue; }
                    if (CommonMotions.cnvInt(Row.Cells[(int)GridColumn.GroupTitle].Value) != 0) { continue; }        //タイトル行
                    // Rows that BlankLine reports as blank are skipped too, so separator rows
                    // never get a pay total.
                    if (BlankLine(Row.Index)) { continue; }

                    // タイトル行?
                    if (CommonMotions.cnvBool(Row.Cells[(int)GridColumn.ItemName].Value))
                    {
                        // When the ItemName cell converts to true, the pay total is simply zeroed
                        // and none of the row's display cells are recalculated.
                        int llColIndex = wTotalColCnt - (int)ColPayTotal.PayTotal;
                        Row.Cells[llColIndex].Value = 0;
                    }
                    else
                    {
                        // 表示欄計のセル再計算（支払予定欄はその都度入力時に計算されているので計算しなくてよい）
                        for (int ColIndex = (int)GridColumn.DspPayment; ColIndex < wGridView.ColumnCount; ColIndex++)
                        {
                            // グリッドの値から表示欄計算
                            if (CommonMotions.cnvString(Row.Cells[ColIndex].Value).Length != 0)
                            {
                                // Only cells holding some text are recalculated; empty cells from
                                // DspPayment onward stay empty instead of becoming zero.
                                RowReCalculate(Row, Row.Index, ColIndex);
                            }
                        }

                        // Both summary cells are addressed from the right edge, which only works
                        // while the ColPayTotal columns are the last ones in the grid.
                        int liColIndex = wTotalColCnt - (int)ColPayTotal.PayTotal;
                        // 指定％計算
                        int liColAmount = wTotalColCnt - (int)ColPayTotal.AmountConfigRate;
                        // A rate amount below 1 (zero, negative or unparsable) leaves the existing
                        // pay-total cell as it was instead of overwriting it.
                        if (CommonMotions.cnvInt(Row.Cells[liColAmount].Value) >= 1)
                        {
                            // The value is stored as text with thousands separators, for example
                            // 1234567 becomes "1,234,567".
                            Row.Cells[liColIndex].Value = CommonMotions.cnvInt(Row.Cells[liColAmount].Value).ToString("#,0");
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);
            }
        }
        #endregion

        #region データ管理メソッド
        #region グリッドビューメソッド
        /// <summary>
        /// 支払予定欄列生成
        /// </summary>
        /// <param name="DetailList">表示データリスト</param>
        private void CreatePaymentColumns(ArrayList DetailList)
        {
            // Works out the month range from the list's dates and the label dates, then appends
            // one column per month plus three more, followed by one summary column per ColPayTotal
            // entry; an exception partway through leaves the columns added so far in the grid.
            try
            {
                // created
                if (!(this.m_GridPaymentColList == null))
                {
                    // An existing column array means the columns are already in the grid;
                    // returning here keeps repeated calls from adding duplicate columns.
                    return;
                }

                // created
                if (!(this.m_GridTotalColList == null))
                {
                    return;
                }

                // The new columns are added to dgvAllDisplay itself, so every row added afterwards
                // gets cells for them.
                DataGridViewEX wdgvAllDisplay = dgvAllDisplay;

                // 表示データの項目列
                int i = Enum.GetNames(typeof(IOConstructionLedgerDetail.TableColumn)).Length;

                // 最初月
                System.DateTime dFirstt;
                // The earliest-month search starts from DateTime.MaxValue, so any real date
                // replaces it; if no row has a date it stays MaxValue and the contract month wins
                // the comparison below.
                dFirstt = System.DateTime.MaxValue.Date;

                // 最後月
                System.DateTime dLast;
                // The last month starts from label 9, and list dates later than it push the range
                // further out.
                dLast = CommonMotions.cnvDate(this.m_DspLabelCtrl[9].Text);

                // 最初月 最後月を探す
                foreach (object[] cArr in DetailList)
                {
                    System.DateTime dFirst1;
                    // Each DetailList element is an object array whose month sits at index i, the
                    // position just after the last IOConstructionLedgerDetail.TableColumn entry.
                    dFirst1 = CommonMotions.cnvDate(cArr[i]).Date;

                    // null年月
                    if (dFirst1 == System.DateTime.MinValue)
                    {
                        // A date that converts to DateTime.MinValue is treated as having no month
                        // and takes no part in the range.
                        continue;
                    }

                    //最初月
                    if (dFirst1.Date < dFirstt.Date)
                    {
                        // The comparison uses dates only, but the value kept is the full converted
                        // date.
                        dFirstt = CommonMotions.cnvDate(cArr[i]);
                    }

                    if (dLast.Date < dFirst1.Date)
                    {
                        dLast = CommonMotions.cnvDate(cArr[i]);
                    }
                }

                // 契約月と最初月どちらか古い方
                System.DateTime tDateFirst1 = CommonMotions.cnvDate(this.m_DspLabelCtrl[8].Text);

                // The range starts at whichever is earlier, the contract month from label 8 or the
                // earliest month in the list.
                if (dFirstt < tDateFirst1)
                {
                    tDateFirst1 = dFirstt;
                }

                // 最初月から最後月までの列数（年）
                int liColMonth = CommonMotions.GetTimeSpanMonths(dLast.Date - tDateFirst1.Date) + 1;

                // 列数+3
                liColMonth += 3;

                // グリッド描画開始
                this.m_GridPaymentColList = new DataGridViewColumn[liColMonth];
                // The array length is the inclusive month span plus 3; for example, if
                // GetTimeSpanMonths reports 5, then 5 + 1 = 6 month columns plus 3 gives 9
                // columns.
                this.m_GridPaymentCellStyleList = new DataGridViewCellStyle[liColMonth];

                // Every column, including the three extra ones, gets a month header counted
                // forward from tDateFirst1, so the extras carry the months after the last one.
                for (int liLoop = 0; liLoop < liColMonth; liLoop++)
                {
                    // 支払予定列生成
                    this.m_GridPaymentCellStyleList[liLoop] = new DataGridViewCellStyle();
                    this.m_GridPaymentCellStyleList[liLoop].Alignment = DataGridViewContentAlignment.MiddleRight;
                    this.m_GridPaymentCellStyleList[liLoop].Font = new System.Drawing.Font("Century", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));

                    // 列テンプレ
                    this.m_GridPaymentColList[liLoop] = new DataGridViewColumn();
                    // DataGridView rejects a column with no cell template, so a text-box template
                    // is set before Columns.Add.
                    this.m_GridPaymentColList[liLoop].CellTemplate = new DataGridViewTextBoxCell();
                    wdgvAllDisplay.Columns.Add(this.m_GridPaymentColList[liLoop]);
                    // The template is set again and the remaining properties are set on the column
                    // after it has joined the grid.
                    this.m_GridPaymentColList[liLoop].CellTemplate = new DataGridViewTextBoxCell();
                    this.m_GridPaymentColList[liLoop].DefaultCellStyle = this.m_GridPaymentCellStyleList[liLoop];
                    // YearMonthFormat pads the month to two digits before it is passed to
                    // s_TargetYmFormt.
                    this.m_GridPaymentColList[liLoop].HeaderText = this.YearMonthFormat(tDateFirst1.AddMonths(liLoop).Year, tDateFirst1.AddMonths(liLoop).Month);
                    // Names run ColPayment0, ColPayment1 and so on, in step with the array index.
                    this.m_GridPaymentColList[liLoop].Name = string.Format("ColPayment{0}", liLoop);
                    this.m_GridPaymentColList[liLoop].ReadOnly = false;
                    this.m_GridPaymentColList[liLoop].Resizable = DataGridViewTriState.False;
                    this.m_GridPaymentColList[liLoop].SortMode = DataGridViewColumnSortMode.NotSortable;
                    this.m_GridPaymentColList[liLoop].Width = FrmConstructionLedger.s_CellDefulutWidth;
                }

                // 支払予定欄の合計欄列生成
                int iColCount = Enum.GetNames(typeof(ColPayTotal)).Length;

                // One summary column is made per ColPayTotal name, with headers taken from
                // s_ColumnsTitle by position, so that array needs at least as many entries.
                this.m_GridTotalColList = new DataGridViewColumn[iColCount];
                this.m_GridTotalCellStyleList = new DataGridViewCellStyle[iColCount];

                // 支払予定欄の合計欄の最終列は編集ＯＫ
                for (int liLoop = 0; liLoop < iColCount; liLoop++)
                {
                    this.m_GridTotalCellStyleList[liLoop] = new DataGridViewCellStyle();
                    this.m_GridTotalCellStyleList[liLoop].Alignment = DataGridViewContentAlignment.MiddleRight;
                    this.m_GridTotalCellStyleList[liLoop].Font = new System.Drawing.Font("Century", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));

                    this.m_GridTotalColList[liLoop] = new DataGridViewColumn();
                    this.m_GridTotalColList[liLoop].CellTemplate = new DataGridViewTextBoxCell();
                    wdgvAllDisplay.Columns.Add(this.m_GridTotalColList[liLoop]);
                    this.m_GridTotalColList[liLoop].CellTemplate = new DataGridViewTextBoxCell();
                    this.m_GridTotalColList[liLoop].DefaultCellStyle = this.m_GridTotalCellStyleList[liLoop];
                    this.m_GridTotalColList[liLoop].HeaderText = s_ColumnsTitle[liLoop];
                    this.m_GridTotalColList[liLoop].Name = string.Format("ColPayTotal{0}", liLoop);

                    // 支払予定欄の合計欄の最終列は編集ＯＫ
                    if (liLoop < System.Convert.ToInt32(iColCount - 1))
                    {
                        // Every summary column except the last is read-only; only the final one
                        // accepts input.
                        this.m_GridTotalColList[liLoop].ReadOnly = true;
                    }
                    else
                    {
                        // The last summary column stays editable.
                        this.m_GridTotalColList[liLoop].ReadOnly = false;
                    }

                    this.m_GridTotalColList[liLoop].Resizable = DataGridViewTriState.False;
                    this.m_GridTotalColList[liLoop].SortMode = DataGridViewColumnSortMode.NotSortable;
                    this.m_GridTotalColList[liLoop].Width = FrmConstructionLedger.s_CellDefulutWidth;

                }
            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);
            }
        }

        /// <summary>
        /// 支払予定欄列生成2
        /// </summary>
        private void NewCreatePaymentColumns()
        {
            // Builds the same column layout as CreatePaymentColumns, but sizes it from the
            // contract period in label 10 (rounded up, plus 3) and starts the headers at the
            // contract month in label 8; for example, a period of 11.2 rounds up to 12 and gives
            // 15 columns.
            try
            {
                // created
                if (!(this.m_GridPaymentColList == null))
                {
                    return;
                }

                // created
                if (!(this.m_GridTotalColList == null))
                {
                    return;
                }

                //支払予定欄のグリッドビューのコントロールプロパティ
                DataGridViewEX wdgvAllDisplay = dgvAllDisplay;

                // 契約工期から列数を取得する
                int iTotalCellCnt = CommonMotions.cnvRoundUp(CommonMotions.cnvDouble(this.m_DspLabelCtrl[10].Text));

                // 月数 + 見出し1行 +  月計 契約金額残高 実行予算残高
                iTotalCellCnt += 3;

                // 既に実行予算値がある場合、実行予算値の年月まで列を取得する
                int iExecuteCnt = GetMaxExecuteColumn();
                // If the saved executed-budget data reaches further than the period allows, its
                // column count replaces the period-based count; for example, 18 from
                // GetMaxExecuteColumn beats 15.
                if (iExecuteCnt > iTotalCellCnt)
                {
                    // The executed count is used as it is, without the 3 extra columns added to
                    // the period count.
                    iTotalCellCnt = iExecuteCnt;
                }

                // 契約月
                System.DateTime dFirstt = CommonMotions.cnvDate(this.m_DspLabelCtrl[8].Text);

                // 列数分の領域を確保する
                m_GridPaymentColList = new DataGridViewColumn[iTotalCellCnt];
                // The style array has the same length as the column array, and index liLoop of one
                // pairs with index liLoop of the other.
                m_GridPaymentCellStyleList = new DataGridViewCellStyle[iTotalCellCnt];

                // 列数分の配列、スタイル設定
                for (int liLoop = 0; liLoop < iTotalCellCnt; liLoop++)
                {
                    this.m_GridPaymentCellStyleList[liLoop] = new DataGridViewCellStyle();
                    this.m_GridPaymentCellStyleList[liLoop].Alignment = DataGridViewContentAlignment.MiddleRight;
                    this.m_GridPaymentCellStyleList[liLoop].Font = new System.Drawing.Font("Century", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));

                    this.m_GridPaymentColList[liLoop] = new DataGridViewColumn();
                    this.m_GridPaymentColList[liLoop].CellTemplate = new DataGridViewTextBoxCell();
                    wdgvAllDisplay.Columns.Add(this.m_GridPaymentColList[liLoop]);
                    this.m_GridPaymentColList[liLoop].CellTemplate = new DataGridViewTextBoxCell();
                    this.m_GridPaymentColList[liLoop].DefaultCellStyle = this.m_GridPaymentCellStyleList[liLoop];
                    // The month goes to s_TargetYmFormt as a plain integer, unlike YearMonthFormat
                    // which passes a two-digit string, so how the header looks depends on that
                    // format string.
                    this.m_GridPaymentColList[liLoop].HeaderText = string.Format(s_TargetYmFormt, dFirstt.AddMonths(liLoop).Year, dFirstt.AddMonths(liLoop).Month);
                    this.m_GridPaymentColList[liLoop].Name = string.Format("ColPayment{0}", liLoop);
                    this.m_GridPaymentColList[liLoop].ReadOnly = false;
                    this.m_GridPaymentColList[liLoop].Resizable = DataGridViewTriState.False;
                    this.m_GridPaymentColList[liLoop].SortMode = DataGridViewColumnSortMode.NotSortable;
                    this.m_GridPaymentColList[liLoop].Width = FrmConstructionLedger.s_CellDefulutWidth;
                }

                // 支払予定欄の合計欄列生成
                int iColCount = Enum.GetNames(typeof(ColPayTotal)).Length;

                this.m_GridTotalColList = new DataGridViewColumn[iColCount];
                this.m_GridTotalCellStyleList = new DataGridViewCellStyle[iColCount];

                // 支払予定欄の合計欄の最終列は編集ＯＫ
                for (int liLoop = 0; liLoop < iColCount; liLoop++)
                {
                    this.m_GridTotalCellStyleList[liLoop] = new DataGridViewCellStyle();
                    this.m_GridTotalCellStyleList[liLoop].Alignment = DataGridViewContentAlignment.MiddleRight;
                    this.m_GridTotalCellStyleList[liLoop].Font = new System.Drawing.Font("Century", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));

                    this.m_GridTotalColList[liLoop] = new DataGridViewColumn();
                    this.m_GridTotalColList[liLoop].CellTemplate = new DataGridViewTextBoxCell();
                    wdgvAllDisplay.Columns.Add(this.m_GridTotalColList[liLoop]);
                    this.m_GridTotalColList[liLoop].CellTemplate = new DataGridViewTextBoxCell();
                    this.m_GridTotalColList[liLoop].DefaultCellStyle = this.m_GridTotalCellStyleList[liLoop];

                    this.m_GridTotalColList[liLoop].HeaderText = s_ColumnsTitle[liLoop];
                    this.m_GridTotalColList[liLoop].Name = string.Format("ColPayTotal{0}", liLoop);

                    // 支払予定欄の合計欄の最終列は編集ＯＫ
                    if (liLoop < System.Convert.ToInt32(iColCount - 1))
                    {
                        // As in CreatePaymentColumns, only the last summary column is left
                        // writable.
                        this.m_GridTotalColList[liLoop].ReadOnly = true;
                    }
                    else
                    {
                        this.m_GridTotalColList[liLoop].ReadOnly = false;
                    }

                    this.m_GridTotalColList[liLoop].Resizable = DataGridViewTriState.False;
                    this.m_GridTotalColList[liLoop].SortMode = DataGridViewColumnSortMode.NotSortable;
                    this.m_GridTotalColList[liLoop].Width = FrmConstructionLedger.s_CellDefulutWidth;
                }
            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);
            }
        }

        /// <summary>
        /// 年月のフォーマットメソッド
        /// </summary>
        /// <param name="nYear">年</param>
        /// <param name="nMonth">月</param>
        /// <returns>フォーマットされた年月(文字列型)</returns>
        private string YearMonthFormat(int nYear, int nMonth)
        {
            // Puts the year and the zero-padded month into s_TargetYmFormt; month 3 is passed as
            // "03".
            try
            {
                return string.Format(s_TargetYmFormt, nYear, nMonth.ToString("00"));

            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);
                // A formatting failure yields an empty header instead of throwing.
                return string.Empty;
            }
        }

        /// <summary>
        /// 列数を取得
        /// </summary>
        /// <returns>列数</returns>
        private int GetMaxExecuteColumn()
        {
            // 工事収支一覧明細Ｉ／Ｏ
            IOConstructionLedgerExcute wIOConstructionLedgerExcute = new IOConstructionLedgerExcute();

            // Reads the stored maximum ColumnCount for the current construction and turns that
            // absolute grid column index into a count of payment columns; read failure, no rows or
            // an exception all give 0.
            try
            {
                int iRow = 0;

                // SQL文生成
                System.Text.StringBuilder wStrBuilder = new System.Text.StringBuilder();

                // The third selected field, max(ColumnCount), is the only value the loop below
                // reads.
                wStrBuilder.Append("Select GroupCount, LineCount, max(ColumnCount), TargetMonth");
                wStrBuilder.Append(" From constructionledgerexcute");
                wStrBuilder.AppendFormat(" Where ConstructionCode = {0}", this.m_ConstructionCode);

                ArrayList wAL = new ArrayList();

                // On a failed read 0 is returned, so NewCreatePaymentColumns keeps its
                // period-based count.
                if (wIOConstructionLedgerExcute.ExecuteReader(wStrBuilder.ToString(), ref wAL) == false) { return 0; }

                // 結果なしの場合：処理終了
                if (wAL.Count == 0) { return 0; }

                // Get Column
                foreach (object[] wItem in wAL)
                {
                    // Each row overwrites iRow, so the value from the last returned row is the one
                    // used.
                    iRow = CommonMotions.cnvInt(wItem[2]);  //表示欄1列設定済
                }
                // The fixed columns are counted as the GridColumn entries minus one, because one
                // display column is already counted in the stored index.
                int iColCount = Enum.GetNames(typeof(GridColumn)).Length - 1;

                // For example, a stored index of 40 with 31 GridColumn names gives 40 - 30 = 10;
                // an index inside the fixed columns gives zero or a negative number, which the
                // caller ignores because it only uses values larger than its own count.
                return (iRow - iColCount);
            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);

                return 0;
            }
            finally
            {
                //クローズ
                wIOConstructionLedgerExcute.close();
                // The connection is closed in finally, so early returns and exceptions release it
                // as well.
                wIOConstructionLedgerExcute = null;
            }
        }

        /// <summary>
        /// タイトル行（灰色の行）追加
        /// </summary>
        /// <param name="TitleNo">タイトル番号</param>
        /// <param name="TitleName">タイトル名(文字)</param>
        private void CreateTitleRow(int TitleNo, string TitleName)
        {
            // Appends a grey, read-only title row whose values are set through an array sized to
            // the current column count, so payment columns must already exist for the grey fill to
            // cover them.
            try
            {
                DataGridViewEX wGridView = dgvAllDisplay;
                int lColumnCount = wGridView.Columns.Count;
                // Rows.Add returns the index of the new row, which every later step uses.
                Int32 lRowIndex = wGridView.Rows.Add();
                // Cells not set below stay null.
                object[] objList = new object[lColumnCount];
                objList[(int)GridColumn.GroupCount] = TitleNo;
                objList[(int)GridColumn.LineMark] = "*";
                objList[(int)GridColumn.RowKind] = TitleNo;
                objList[(int)GridColumn.TitleName] = TitleName;
                // GroupTitle is the string "1", and RowAllCalcPayResult skips any row whose
                // GroupTitle converts to a non-zero value.
                objList[(int)GridColumn.GroupTitle] = "1";
                wGridView.Rows[lRowIndex].SetValues(objList);

                //背景色(灰色)
                for (int iLoop = 0; iLoop < lColumnCount; iLoop++)
                {
                    // Every cell is painted one by one, because only cell styles are set here and
                    // the row style is left alone.
                    wGridView.Rows[lRowIndex].Cells[iLoop].Style.BackColor = s_TitleRowBackColor;
                }

                // The whole title row is locked against editing.
                wGridView.Rows[lRowIndex].ReadOnly = true;
            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);
            }
        }

        /// <summary>
        /// データ行追加
        /// </summary>
        /// <param name="SetData">行データ</param>
        private void CreateDataRow(object[] SetData)
        {
            // Appends one data row from SetData and then forces its GroupTitle, RowStyle and
            // TitlePosition to "0", so whatever the array held in those positions is replaced.
            try
            {
                DataGridViewEX wGridView = dgvAllDisplay;
                Int32 lRowIndex = wGridView.Rows.Add();
                Int32 lColumnCount = wGridView.Columns.Count;
                DataGridViewRow wRow = wGridView.Rows[lRowIndex];

                // SetValues fills the cells in column order from SetData.
                wRow.SetValues(SetData);
                // These three "0" values mark the row as a normal data row, which is what
                // RowAllCalcPayResult and DefaultALLRowChangeColor look for.
                wRow.Cells[(int)GridColumn.GroupTitle].Value = "0";
                wRow.Cells[(int)GridColumn.RowStyle].Value = "0";
                wRow.Cells[(int)GridColumn.TitlePosition].Value = "0";
                // The item name is locked by default and unlocked only in the case below.
                wRow.Cells[(int)GridColumn.ItemName].ReadOnly = true;

                // The row kind is read from array element 4; a value of 2 marks a comment row
                // whose text can be typed in.
                if (CommonMotions.cnvInt(SetData[4]) == 2)
                {
                    //コメントの場合、備考を書き込めるようにする
                    wRow.Cells[(int)GridColumn.ItemName].ReadOnly = false;
                }
            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);
            }
        }

        /// <summary>
        /// 空行追加
        /// </summary>
        private void AddEmptyRow()
        {
            // Appends a white, read-only separator row tagged with TitlePosition NoTitle, which
            // the coloring methods recognize as blank.
            try
            {
                DataGridViewEX wGridView = dgvAllDisplay;
                int lColumnCount = wGridView.Columns.Count;
                Int32 lRowIndex = wGridView.Rows.Add();
                // NoTitle is the marker that DefaultRowChangeColor paints white and that
                // DefaultALLRowChangeColor skips.
                wGridView.Rows[lRowIndex].Cells[(int)GridColumn.TitlePosition].Value = ((int)GridTitlePosition.NoTitle);

                for (int ColumnIndex = 0; ColumnIndex < lColumnCount; ColumnIndex++)
                {
                    // Each cell is set to white explicitly, so the separator stays white even
                    // where other styles apply.
                    wGridView.Rows[lRowIndex].Cells[ColumnIndex].Style.BackColor = System.Drawing.Color.White;
                }
                // Separator rows can never be edited.
                wGridView.Rows[lRowIndex].ReadOnly = true;
            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);
            }
        }

        /// <summary>
        /// 行の色変更
        /// </summary>
        /// <param name="CurrentRow">行番号</param>
        private void SelectRowChangeColor(int CurrentRow)
        {
            // Applies the selection colors across all columns of a row, unless the row at
            // CurrentRow is a comment row.
            try
            {
                DataGridViewEX wGridView = dgvAllDisplay;

                System.Drawing.Color wSetBackColor;
                System.Drawing.Color wSetForeColor;


                // Comment rows keep their own colors, so the method returns before painting
                // anything.
                if (CommonMotions.cnvInt(wGridView.Rows[CurrentRow].Cells[(int)GridColumn.RowStyle].Value)
                    == (int)GridRowStyle.Comment)
                {
                    return;
                }
                wSetForeColor = s_RowForeSelectColor;

                wSetBackColor = s_RowBackSelectColor;
                // 原価行の色変更だけの対応
                for (int ColumnIndex = 0; ColumnIndex < wGridView.ColumnCount; ColumnIndex++)
                {
                    // The row painted is m_BeforeGridRow rather than CurrentRow, so which row
                    // changes color depends on that field as the caller set it.
                    wGridView.Rows[this.m_BeforeGridRow].Cells[ColumnIndex].Style.BackColor = wSetBackColor;
                    wGridView.Rows[this.m_BeforeGridRow].Cells[ColumnIndex].Style.ForeColor = wSetForeColor;
                }
                
            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);
            }
        }

        /// <summary>
        /// 行の背景色デフォルト化
        /// </summary>
        private void DefaultALLRowChangeColor()
        {
            // Restores the default colors of every normal, non-title, non-blank row, then
            // reapplies the selection highlight to the current row.
            try
            {
                DataGridViewEX wGridView = dgvAllDisplay;
                foreach (DataGridViewRow wRow in wGridView.Rows)
                {
                    //見出し及びセクション合計は、原価行ではないため、色を変更しないように修正
                    if (CommonMotions.cnvInt(wRow.Cells[(int)GridColumn.TitlePosition].Value) != (int)GridTitlePosition.NoTitle
                        && CommonMotions.cnvInt(wRow.Cells[(int)GridColumn.GroupTitle].Value) != (int)GridGroupTitle.Title
                        && CommonMotions.cnvInt(wRow.Cells[(int)GridColumn.RowStyle].Value) == (int)GridRowStyle.NormalLine)
                    {
                        // Only rows that pass all three checks are recolored; blank rows, group
                        // titles and other row styles keep the colors they already have.
                        DefaultRowChangeColor(wRow.Index);
                    }
                }
                // The grid is passed as the sender so the handler sees the same object it would
                // get from a real selection change.
                object sender = wGridView;

                //全ての更新が完了した後にカレント行を退避した値に再設定する（色が有効になる）
                this.m_BeforeGridRow = wGridView.CurrentRow.Index;

                // 全行更新時に色が変わってしまう対応
                EventArgs e = new EventArgs();
                // Raising the selection handler by hand puts the highlight back after the loop
                // above has reset the current row to its default colors; if there is no current
                // row, the previous line throws and the error is only logged.
                this.dgvAllDisplay_SelectionChanged(sender, e);
            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);
            }
        }

        /// <summary>
        /// 行の色変更
        /// </summary>
        /// <param name="CurrentRow">行番号</param>
        private void DefaultRowChangeColor(int CurrentRow)
        {
            // Picks the default colors for one row from its position and its cells, or hands the
            // row to a detailed colorer and returns early.
            try
            {
                //色変更対象取得
                DataGridViewEX wGridView = dgvAllDisplay;
                DataGridViewRow wRow = wGridView.Rows[CurrentRow];
                int wDataRow = CommonMotions.cnvInt(wRow.Cells[(int)GridColumn.RowKind].Value);
                int iLineCount = wRow.Index;

                //行背景色の変更
                Color newbackcolor = System.Drawing.Color.White;

                //色テンプレ
                Color newforecolor = System.Drawing.Color.Black;

                //通常行設定
                if (iLineCount != this.m_CostsRowCount[(int)CostsRowLine.Others1Line]
                    && iLineCount != this.m_CostsRowCount[(int)CostsRowLine.WorkLine]
                    && iLineCount != this.m_CostsRowCount[(int)CostsRowLine.MachineLine]
                    )
                {
                    //空行の場合は、白く表示
                    if (CommonMotions.cnvInt(wRow.Cells[(int)GridColumn.TitlePosition].Value) == (int)GridTitlePosition.NoTitle)
                    {
                        // Blank separator rows are white.
                        newbackcolor = System.Drawing.Color.White;
                    }
                    //タイトル行は（灰色の行）
                    else if (CommonMotions.cnvInt(wRow.Cells[(int)GridColumn.GroupTitle].Value) == (int)GridGroupTitle.Title)
                    {
                        // Group title rows are grey.
                        newbackcolor = s_TitleRowBackColor;
                    }
                    //黒色の行です
                    else if (CommonMotions.cnvInt(wRow.Cells[(int)GridColumn.RowStyle].Value) != (int)GridRowStyle.BlackLine)
                    {
                        //《コメント行》 備考
                        if (CommonMotions.cnvInt(wRow.Cells[(int)GridColumn.RowStyle].Value) == (int)GridRowStyle.Comment)
                        {
                            // Comment rows are white text on black.
                            newforecolor = System.Drawing.Color.White;
                            newbackcolor = System.Drawing.Color.Black;
                        }
                        //《赤列行》
                        else if (CommonMotions.cnvInt(wRow.Cells[(int)GridColumn.TotalRow].Value) == 1)
                        {
                            // Rows with TotalRow equal to 1 are black text on white.
                            newforecolor = System.Drawing.Color.Black;
                            newbackcolor = System.Drawing.Color.White;
                        }
                        else
                        {
                            // フラグ分内訳書登録を掛ける
                            if (this.m_ReqSumDialogFlag)
                            {
                                // With m_ReqSumDialogFlag set, the row kind decides between
                                // per-column detail coloring and the ReqSumDialog coloring.
                                int liRowKind = CommonMotions.cnvInt(wRow.Cells[(int)GridColumn.RowKind].Value);

                                // 行種別によって分ける
                                //詳細行-----------
                                if (liRowKind == (int)GridRowKind.Detail || liRowKind == (int)GridRowKind.AreaMeasuring)
                                {
                                    // Detail and AreaMeasuring rows get the per-column colors.
                                    this.SetDetailRowColor(wRow);
                                }
                                //内訳書行----------------
                                else
                                {
                                    // Any other row kind goes to SetReqSumDialogRowColor.
                                    SetReqSumDialogRowColor(wRow);
                                }
                            }
                            else
                            {
                                this.SetDetailRowColor(wRow);
                            }
                            // The colorers above set every cell themselves, so returning here
                            // skips the uniform fill below.
                            return;
                        }
                    }
                }

                // 原価行の色変更だけで終了する
                for (int ColumnIndex = 0; ColumnIndex < wGridView.ColumnCount; ColumnIndex++)
                {
                    // This loop also runs for the three special cost rows and for BlackLine rows,
                    // which keep the white/black defaults set at the top.
                    wRow.Cells[ColumnIndex].Style.BackColor = newbackcolor;
                    // Cells already red keep their red text, so red values such as negative rates
                    // survive a color reset.
                    if (wRow.Cells[ColumnIndex].Style.ForeColor != Color.Red)
                    {
                        wRow.Cells[ColumnIndex].Style.ForeColor = newforecolor;
                    }
                }
            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);
            }
        }

        /// <summary>
        /// 通常行の色変更
        /// </summary>
        /// <param name="CurRow">行</param>
        private void SetDetailRowColor(DataGridViewRow CurRow)
        {
            // Colors each cell of a detail row: fixed tints for quantity and the two unit-price
            // columns, a source-dependent color for the first column, and black on white
            // elsewhere, with red text on the rate and pay columns when the rate is negative.
            try
            {
                DataGridViewEX wGridView = dgvAllDisplay;
                // Both hidden columns are found from the right edge as ColumnCount minus a
                // GridHiddenColumn value.
                int wCellRat = wGridView.ColumnCount - (int)GridHiddenColumn.AmountConfigRate;//指定％の表示欄
                int wCellPay = wGridView.ColumnCount - (int)GridHiddenColumn.PayTotalAfterCalc; //支払い決定％の表示欄

                Color newbackcolor = System.Drawing.Color.White;
                Color newforecolor = System.Drawing.Color.Black;

                for (int ColumnIndex = 0; ColumnIndex < wGridView.ColumnCount; ColumnIndex++)
                {
                    switch (ColumnIndex)
                    {
                        //数量列
                        case ((int)GridColumn.SpecificationCount):
                            // The tint cases change only the back color, so these cells keep the
                            // text color left by the previous column.
                            newbackcolor = System.Drawing.Color.FromArgb(192, 255, 255);
                            break;

                        //単価a
                        case ((int)GridColumn.UnitPriceA):
                            newbackcolor = System.Drawing.Color.FromArgb(255, 224, 192);
                            break;

                        //単価b
                        case ((int)GridColumn.UnitPriceB):
                            newbackcolor = System.Drawing.Color.FromArgb(255, 224, 128);
                            break;

                        //先頭列
                        case ((int)GridColumn.GroupCount):
                            newbackcolor = System.Drawing.Color.White;
                            // The first column is colored only when IndicatedRow is non-zero.
                            if (CommonMotions.cnvInt(CurRow.Cells[(int)GridColumn.IndicatedRow].Value) != 0)
                            {
                                int curRowKind = CommonMotions.cnvInt(CurRow.Cells[(int)GridColumn.RowKind].Value);
                                // Area A, B and C rows keep a white first column.
                                if (curRowKind != (int)GridRowKind.AreaA
                                    && curRowKind != (int)GridRowKind.AreaB
                                    && curRowKind != (int)GridRowKind.AreaC)
                                {
                                    // 配列を使用して処理
                                    int iIndex = this.m_SourceCodeList.IndexOf(CommonMotions.cnvInt(CurRow.Cells[(int)GridColumn.SourceCode].Value));
                                    // The row's SourceCode is looked up in m_SourceCodeList; a
                                    // code that is not listed gives -1 and the cell stays white.
                                    if (iIndex >= 0)
                                    {
                                        // The list index picks a color from
                                        // CommonDefine.DefineColorList, so that list needs at
                                        // least as many colors as there are source codes.
                                        newbackcolor = CommonDefine.DefineColorList[iIndex];
                                    }
                                }
                            }
                            break;
                        default:
                            // Every other column starts from black on white.
                            newforecolor = System.Drawing.Color.Black;
                            newbackcolor = System.Drawing.Color.White;
                            //符号が判定
                            if (ColumnIndex == wCellRat || ColumnIndex == wCellPay)
                            {
                                // Both the rate and the pay column turn red based on the sign of
                                // the rate cell only; for example, a rate of -3 makes both cells
                                // red.
                                if (CommonMotions.cnvInt(CurRow.Cells[wCellRat].Value) < 0)
                                {
                                    newforecolor = System.Drawing.Color.Red;
                                }
                            }
                            break;
                    }

                    // Back and fore color are both written for every cell, which replaces any
                    // earlier red text.
                    CurRow.Cells[ColumnIndex].Style.BackColor = newbackcolor;
                    CurRow.Cells[ColumnIndex].Style.ForeColor = newforecolor;
                }
            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);
            }
        }

        /// <summary>
        /// ％計算
        /// </summary>
        /// <param name="dInput">入力値</param>
        /// <returns>％計算</returns>
        private double CalculattionPercent(double dInput)
        {
            // Returns dInput as a percentage of the contract amount in label 7; for example,
            // 250000 of 1000000 gives 25.
            try
            {
                double dRet = 0;

                double dCost = CommonMotions.cnvDouble(this.m_DspLabelCtrl[7].Text);

                // A zero or unparsable contract amount gives 0 instead of dividing by zero.
                if (dCost == 0)
                {
                    return dRet;
                }

                dRet = dInput / dCost * 100;

                // Results outside -999 to 999 are replaced by 0; for example, 20000000 of 1000000
                // would be 2000 and becomes 0.
                if (dRet < -999 || 999 < dRet)
                {
                    dRet = 0;
                }

                return dRet;
            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);

                return 0;

            }
        }
        #endregion
        #endregion

        #region ロードメソッド
        /// <summary>
        /// データ初期化
        /// </summary>
        private void InitDataLoad()
        {

            // Loads the screen in order: clear, header, saved data or the budget fallback, billing
            // amount, row totals and current profit.
            try
            {
                // Clearing comes first so the rows and values of a previous load do not mix with
                // the new data.
                this.ClearDisplay();

                //ヘッダセット
                if (!DispHeader())
                {
                    // Without a header nothing else is loaded; the finally block still runs.
                    return;
                }

                // 保存データ表示
                if (!InitDispData())
                {
                    // When there is no saved data to show, the grid is rebuilt from the execution
                    // budget instead.
                    DispDataFromConstructionBudget();
                }

                // 請求額
                CalculateBillingAmount();

                // 行合計
                CreateAllTotal(false);

                // 当期純益金額算出
                CalculateCurrentProfit();

            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);
            }
            finally
            {
                // m_bChengeAns is reset to false on every path, including the early return and
                // caught exceptions.
                this.m_bChengeAns = false;
            }
        }

        /// <summary>
        /// 実行予算からのデータ表示
        /// </summary>
        private void DispDataFromConstructionBudget()
        {
            // Rebuilds the whole grid from budget data: it fetches the detail rows, creates the
            // payment columns, clears the rows, adds the four sections with blank rows between
            // them, and then adds the total rows.
            try
            {
                // Starts empty; if the query fails it stays empty and the sections get no detail
                // rows.
                List<ConstructionBudgetDetail> DetailList = new List<ConstructionBudgetDetail>();
                // 明細データ取得
                this.GetDataFromBudgetDetail(ref DetailList);

                //支払予定欄生成
                NewCreatePaymentColumns();

                //行クリア
                dgvAllDisplay.Rows.Clear();

                //1    工種
                DispDataFromConstructionBudget1();

                // A blank separator row goes after each section.
                AddEmptyRow();
                //2    間接費、上記経費内訳
                DispDataFromConstructionBudget2(DetailList);

                // Sections 2 to 4 read their rows from the same DetailList.
                AddEmptyRow();
                //3    共通仮設費、直接工事費、現場管理費
                DispDataFromConstructionBudget3(DetailList);

                // Section 4 is added when ProductDefine.ProductType is not 0 or the construction
                // period is 16 or more.
                AddEmptyRow();
                //4    一般管理費等
                if (ProductDefine.ProductType != 0
                    || m_ConstructionBaseInfo.ConstructionPeriod >= 16)
                {
                    // The blank row after this block is added whether or not section 4 was shown.
                    DispDataFromConstructionBudget4(DetailList);
                }
                // The summary rows below are added after all the sections, and the totals are
                // computed with the flag set to true.
                AddEmptyRow();

                //当期純利益
                CreateNetIncome(true);

                // ＊一般管理費等を含んだ、行合計
                CreateAllTotal(true);

                // 請求月・実請求額
                CreateBillingAmount();

                // ＊当期純利益金額
                CreateCurrentProfit();

                // 預け金控除額
                CreateDepositAmount();

                //空行の背景を白くする。
                SetBlankRow(dgvAllDisplay);
            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);
            }

        }

        /// <summary>
        /// 収支一覧の明細検索
        /// </summary>
        /// <param name="DetailList">予算明細データリスト</param>
        private void GetDataFromBudgetDetail(ref List<ConstructionBudgetDetail> DetailList)
        {
            // 予算明細Ｉ／Ｏ
            IOConstructionBudgetDetail wIOConstructionBudgetDetail = new IOConstructionBudgetDetail();

            // Fills DetailList with the current construction's budget detail rows for twelve group
            // codes, ordered by group and then by line.
            try
            {
                // SQL文生成
                StringBuilder wStrBuilder = new StringBuilder();
                // CreatePrimarykeyString supplies the base query for this construction code, and
                // the rest of the conditions are appended to it.
                wStrBuilder.Append(wIOConstructionBudgetDetail.CreatePrimarykeyString(this.m_ConstructionCode, 0, 0, ""));
                // The listed codes cover 2 to 14 except 11; rows in group 1 or 11 are not fetched
                // here.
                wStrBuilder.AppendFormat(" AND GROUPCOUNT IN ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11})"
                    , new object[] { 2, 3, 4, 7, 5, 6, 8, 9, 10, 12, 13, 14 });
                wStrBuilder.Append(" ORDER BY GroupCount ASC, LineCount ASC");

                // SelectAction fills the caller's list through the ref parameter.
                wIOConstructionBudgetDetail.SelectAction(wStrBuilder.ToString(), ref DetailList, true);
            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);
            }
            finally
            {
                //クローズ
                wIOConstructionBudgetDetail.close();
                // The I/O object is closed in finally whether or not the select succeeded.
                wIOConstructionBudgetDetail = null;
            }
        }

        /// <summary>
        /// リストから予算データ格納
        /// </summary>
        /// <param name="FromData">入力予算データリスト</param>
        /// <param name="DetailList">出力予算データリスト</param>
        /// <param name="CodeArray">工事群定義配列</param>
        /// <returns>存在チェック</returns>
        private bool SetBudgetDataFromList(List<ConstructionBudgetDetail> FromData, ref List<ConstructionBudgetDetail> DetailList, params int[] CodeArray)
        {
            // Appends to DetailList, in FromData order, each item whose GroupCount appears in
            // CodeArray, and returns true if anything was appended; for example, codes (2, 3)
            // against groups 2, 5, 3 add the first and third items.
            try
            {
                bool dataExist = false;
                for (int i = 0; i < FromData.Count; i++)
                {
                    for (int j = 0; j < CodeArray.Length; j++)
                    {
                        // DetailList is never cleared, so items are added after whatever the
                        // caller already put in it.
                        if (FromData[i].GroupCount == CodeArray[j])
                        {
                            // The break stops the inner loop, so an item is added once even if its
                            // code is listed twice.
                            DetailList.Add(FromData[i]);
                            dataExist = true;
                            break;
                        }
                    }
                }
                // An empty FromData or empty CodeArray returns false.
                return dataExist;
            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);
                return false;
            }
        }

        /// <summary>
        /// リストから予算データ格納(合計)
        /// </summary>
        /// <param name="FromData">入力予算データリスト</param>
        /// <param name="Estimateprice">見積金額合計</param>
        /// <param name="ExecutionAmount">予算金額合計</param>
        /// <param name="AmountConfigRate">構成率合計</param>
        /// <param name="CodeArray">工事群定義配列</param>
        private void SumBudgetDataFromList(List<ConstructionBudgetDetail> FromData, ref double Estimateprice, ref double ExecutionAmount, ref double AmountConfigRate, params int[] CodeArray)
        {
            // Adds the estimate price, execution amount and config rate of every matching item
            // onto the caller's running totals.
            try
            {
                for (int i = 0; i < FromData.Count; i++)
                {
                    for (int j = 0; j < CodeArray.Length; j++)
                    {
                        // There is no break here, so a code repeated in CodeArray adds the same
                        // item twice.
                        if (FromData[i].GroupCount == CodeArray[j])
                        {
                            // The totals are not reset first, so whatever the caller passed in is
                            // included in the sum.
                            Estimateprice = Estimateprice + FromData[i].EstimatePrice;
                            ExecutionAmount = ExecutionAmount + FromData[i].ExecutionAmount;
                            AmountConfigRate = AmountConfigRate + FromData[i].AmountConfigRate;

                        }
                    }
                }
            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);
            }
        }

        /// <summary>
        /// 見積データ直接人件費取得
        /// </summary>
        /// <param name="EstimateVal">見積データ値</param>
        private void GetEstimateValue(ref List<KeyValuePair<int, int>> EstimateVal)
        {
            // 見積明細Ｉ／Ｏ
            IOEstimateDataDetail wIOEstimateDetail = new IOEstimateDataDetail();

            // Reads estimate prices for the two common-cost component codes of the current
            // construction by joining componentmaster with estimatedata.
            try
            {
                // SQL文生成
                StringBuilder wStrBuilder = new StringBuilder();

                wStrBuilder.Append("Select");
                wStrBuilder.Append(" B.ConstructionCode");
                wStrBuilder.Append(", A.ComponentCode");
                wStrBuilder.Append(", A.ComponentName");
                wStrBuilder.Append(", B.PriceValue");
                wStrBuilder.Append(" From");
                wStrBuilder.Append(" componentmaster As A");
                wStrBuilder.Append(" Inner join estimatedata As B");
                wStrBuilder.Append("        On B.ComponentCode = A.ComponentCode");
                wStrBuilder.Append(" Where");
                // Only estimate rows of the current construction are read.
                wStrBuilder.AppendFormat(" B.ConstructionCode = {0}", this.m_ConstructionCode);

                // The two component codes come from m_CommonCosts, the general-management and
                // field-management entries.
                wStrBuilder.AppendFormat(" And A.ComponentCode in ({0}, {1})"
                    , this.m_CommonCosts.NormalManagementPublic
                    , this.m_CommonCosts.FieldManagementPublic
                    );

                ArrayList wAL = new ArrayList();

                // The return value of ExecuteReader is not checked, so a failed read simply leaves
                // wAL empty.
                wIOEstimateDetail.ExecuteReader(wStrBuilder.ToString(), ref wAL);

                // The caller's list is emptied before the rows are read.
                EstimateVal.Clear();
                foreach (Object[] wItem in wAL)
                {
                    Object[] wValue = (Object[])wItem;
                    // 0:工事コード
                    // 1:構成品コード
                    // 2:構成品名
                    // 3:見積単価
                }
            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);
            }
            finally
            {
                //クローズ
                wIOEstimateDetail.close();
                wIOEstimateDetail = null;
            }
        }

        /// <summary>
        /// 予算データ工種取得
        /// </summary>
        /// <returns>実行判断</returns>
        private bool DispDataFromConstructionBudget1()
        {
            // 予算明細Ｉ／Ｏ
            IOConstructionBudgetDetail wIOConstructionBudgetDetail = new IOConstructionBudgetDetail();

            // Adds the title row for group 1, records its row position, and fills the expense rows
            // either from the database or, when none are stored, from the default expense list; it
            // returns false when the read fails or throws.
            try
            {
                DataGridViewEX wGridView = dgvAllDisplay;

                //タイトル追加
                int lLineCount = 1;
                // Group 1's title text comes from s_GroupTitle at index 1.
                CreateTitleRow(lLineCount, s_GroupTitle[lLineCount]);

                //最終行プラスタイトル行を加える（マイナス1）
                this.m_CostsRowCount[(int)CostsRowLine.ExpensesLine] = wGridView.RowCount - 1;

                //共通費一覧の取得
                this.GetBudgetExpensesList();

                // CreateExpenessSQL writes the expense query for this construction into the
                // builder.
                StringBuilder wStrExpenes = new StringBuilder();
                CreateExpenessSQL(this.m_ConstructionCode, ref wStrExpenes);

                ArrayList wAL = new ArrayList();

                // A failed read stops here without adding any expense rows under the title.
                if (wIOConstructionBudgetDetail.ExecuteReader(wStrExpenes.ToString(), ref wAL) != true)
                {
                    // 処理終了
                    return false;
                }

                // With no stored rows, default rows are built from m_ExpensesList and then go
                // through the same loop below.
                if (wAL.Count < 1)
                {
                    // カレント工事に紐付く予算データなし
                    // 共通費一覧から検索する。
                    CreateExpensesList2ArrayData(ref wAL);

                }

                // This counter is passed by ref so SetInitExpenses can carry it from one row to
                // the next.
                int liCostsRowNameNo = 0;
                foreach (Object[] wItem in wAL)
                {
                    // 明細データ取得
                    Object[] wValue = (Object[])wItem;

                    // Every row, whether read from the database or built as a default, goes
                    // through SetInitExpenses in list order.
                    SetInitExpenses(wValue, ref liCostsRowNameNo);
                }

                // 共通費から管理費１を求める
                // 現場管理費行を足さないように変更
                GetEstimateNormalManege();

                // GetEstimateNormalManege runs only after all expense rows are in place.
                return true;
            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);
                return false;
            }
            finally
            {
                //クローズ
                wIOConstructionBudgetDetail.close();
                wIOConstructionBudgetDetail = null;
            }
        }

        /// <summary>
        /// カレント工事に紐付く予算データが存在しない場合、
        /// 共通費一覧から検索する。
        /// 初期値が設定される。
        /// </summary>
        private void CreateExpensesList2ArrayData(ref ArrayList ArList)
        {
            // Builds default expense rows from m_ExpensesList, each priced as its rate percent of
            // the contract amount; for example, a contract of 10,000,000 at a rate of 3.5 gives
            // 350,000.
            try
            {
                // 契約金額
                double dCost = CommonMotions.cnvInt(this.m_DspLabelCtrl[7].Text);

                // 共通費のリストに従って値を渡す
                foreach (object[] wItem in this.m_ExpensesList)
                {
                    // 共通費名称
                    string strConstructionCostsName = CommonMotions.cnvString(wItem[0]);

                    // 共通費率
                    double dAmountConfigRate = CommonMotions.cnvDouble(wItem[1]);

                    // 共通費金額
                    int ExecutionAmount = CommonMotions.cnvRound((dCost * (dAmountConfigRate / 100)));

                    // The same rounded amount fills both the expense-amount and the budget-amount
                    // slots, and each new array is appended to the caller's list.
                    ArList.Add(new object[] { this.m_ConstructionCode,  // 工事コード
                                            dCost,  // 契約金額
                                            CommonMotions.cnvInt(wItem[2]),     // 指定区分
                                            dAmountConfigRate,  // 共通費率
                                            ExecutionAmount,  // 共通費金額
                                            ExecutionAmount,    // 予算金額
                                            strConstructionCostsName    // 共通費名称
                    });
                }
            }
            catch (Exception err)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), err.Message);
            }
        }
        #endregion

        #endregion

        #endregion
    }
}
