/*
 * Builds the billing grid on the request input form, keeps its totals and balances current, and
 * checks input before the form starts and before a billing approval is requested. DataDisplay
 * clears all cached data, lays out the fixed header rows and then the footer rows, and loads and
 * shows the stored requests. Bill columns are added with SetHeaderCountData just ahead of the last
 * two columns. SetColumnTotal, SetTotal and setBalance fill the per-column sums, the per-row sums
 * in the Sum column and the balance column second from the right, all written through SetAmount.
 * Grid event handlers are detached with SetGridEvent(false) around bulk changes and attached again
 * afterwards. Each method catches and logs its own exceptions instead of passing them on.
 */
#region NameSpace

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ProcessManagement.Common;
using ProcessManagement.DB;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;

#endregion

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmRequestInput : Form
    {
        /// <summary>
        /// Rebuilds the whole screen from nothing: it empties every cached list and dictionary and
        /// all grid rows, builds the fixed rows, loads and shows the data, then sets the buttons
        /// and labels. Because the rows are cleared first, the header rows always start at index 0,
        /// and the fixed row numbers used by the total methods depend on that.
        /// </summary>
        private void DataDisplay()
        {
            try
            {
                // The handlers are detached so that clearing and refilling cells does not run the
                // edit, format, validation and value-changed handlers on partly built rows;
                // finally attaches them again even after an error.
                SetGridEvent(false);

                // 初期化
                this.m_lstRequestHead.Clear();
                this.m_lstRequestData.Clear();
                this.m_lstRequestDataDetail.Clear();
                this.m_lstDepDataDetail.Clear();
                this.m_lstDepositDate.Clear();
                this.m_lstDepositState.Clear();
                this.m_dicBaseConstructionString.Clear();
                this.m_dicConstructionBaseInfo.Clear();
                this.m_dicConstructionName.Clear();
                this.m_dicApprovalMaster.Clear();
                this.m_dicProcessApproval.Clear();
                this.m_lstOrderState.Clear();
                // Clearing the rows must come before SetGridDisplay, because Createheader fills
                // rows from index 0 and CreateFooter appends after whatever rows already exist.
                this.dgv1.Rows.Clear();

                // GridViewの設定
                SetGridDisplay();

                // 案件請求内容情報取得
                GetRequestDispData();

                // 詳細設定
                SetRequestDispData();

                // 新規請求ボタン設定
                this.btnAdd.Enabled = GetbtnAddEnabled();

                // 請求案件削除ボタン設定
                this.btnDelRequest.Enabled = GetbtnDelRequestEnabled();

                // 取りやめボタン設定
                btnCancelDsp.Visible = GetbtnCancelDspvisible();

                // ラベル設定
                BillingLabel();

                // データ変更フラグを元に戻す
                m_bDirty = false;
            }
            catch (Exception ex)
            {
                // An exception here skips every later step, so the buttons, the labels and
                // m_bDirty keep their earlier values, while finally still attaches the grid events
                // again.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Gridのイベントの再接続を行う
                SetGridEvent(true);
            }
        }

        /// <summary>
        /// Sets the grid's look and then adds the fixed rows. Createheader must run before
        /// CreateFooter, because the footer rows are appended after the current last row and
        /// GetFootderCount finds them by their DgvKind value.
        /// </summary>
        private void SetGridDisplay()
        {
            try
            {
                //  項目行をfreezeする場合，GridにてEnableHeadersVisualStylesをfalseにしとくこと
                dgv1.EnableHeadersVisualStyles = false;

                //  自動列生成をfalse
                dgv1.AutoGenerateColumns = false;

                //  ﾍｯﾀﾞｰの高さを初期化
                dgv1.ColumnHeadersHeight = 39;

                //  ﾍｯﾀﾞｰの文字の位置を設定
                dgv1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //  列ヘッダの背景色を変更する
                dgv1.ColumnHeadersDefaultCellStyle.BackColor = Color.Aquamarine;

                //  列ヘッダの文字色を変更する
                dgv1.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;

                //  行の追加禁止
                dgv1.AllowUserToAddRows = false;

                // データグリッドビューの行の高さの初期値(22px)
                dgv1.RowTemplate.Height = 22;

                // フォントを設定
                dgv1.Font = new Font("ＭＳ 明朝", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));

                // ヘッダーの設定
                Createheader();

                // フッターの設定
                CreateFooter();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// ヘッダー設定
        /// </summary>
        /// <param name="nOrderCnt">回数</param>
        private void SetHeaderCountData(int nOrderCnt)
        {
            // Adds one editable text column for bill number nOrderCnt. It is named "Bill" plus the
            // number, and its width, resize mode and sort mode are copied from the Request01
            // column so every bill column matches it.
            try
            {
                // データのIndex値設定
                int index = Enum.GetNames(typeof(ColumnName1)).Length + nOrderCnt;
                string namervalue = string.Format("Bill{0}", nOrderCnt);
                string headrValue = string.Format(s_CntTemplate, nOrderCnt);

                DataGridViewCellStyle headStlye = new DataGridViewCellStyle();
                headStlye.Alignment = DataGridViewContentAlignment.MiddleRight;
                headStlye.Font = new Font("Century", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

                DataGridViewColumn column = new DataGridViewColumn();
                column.CellTemplate = new DataGridViewTextBoxCell();
                column.DefaultCellStyle = headStlye;
                column.HeaderText = headrValue;
                column.Name = namervalue;
                column.ReadOnly = false;
                column.Resizable = dgv1.Columns[(int)ColumnName1.Request01].Resizable;
                column.SortMode = dgv1.Columns[(int)ColumnName1.Request01].SortMode;
                column.Width = dgv1.Columns[(int)ColumnName1.Request01].Width;
                // The insert position is the number of ColumnName1 names plus nOrderCnt minus 2.
                // For example, with 12 names, bill 1 goes to index 11 and bill 2 to index 12. Each
                // insert shifts the columns to its right one place further, so the last two
                // columns stay at the right end.
                index = index - 2;
                dgv1.Columns.Insert(index, column);

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Col2グループ COL値
        /// </summary>
        private int GetColGroup2(int nColCnt)
        {
            // Returns the current column count plus nColCnt. Callers pass -2 to reach the column
            // second from the right, which holds the balance. With 20 columns that gives 18. The
            // result moves each time SetHeaderCountData inserts a column.
            int result = dgv1.ColumnCount;
            try
            {
                result += nColCnt;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Col2グループ ROW値
        /// </summary>
        private int GetRowGroup2(int nRowCnt)
        {
            // Returns the current row count plus nRowCnt, read each time the method is called, so
            // it follows rows added or removed.
            int result = dgv1.RowCount;
            try
            {
                result += nRowCnt;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            return result;
        }

        /// <summary>
        /// フッター数取得
        /// </summary>
        private int GetFootderCount()
        {
            // Returns the index of the first footer row, which is also the number of rows above
            // the footer. SetTotal, setBalance and CalcTotal use it as an exclusive upper bound
            // for data rows.
            int nRowCnt = 0;
            try
            {
                var stTemList = from x in dgv1.Rows.Cast<DataGridViewRow>()
                                where CommonMotions.cnvInt(x.Cells[(int)ColumnName1.DgvKind].Value)
                                == (int)dgvKind.Footer
                                select x;

                // First throws when no row is marked as a footer. The catch then logs the error
                // and returns 0. With 0, CalcTotal returns early for every row, and the data loops
                // in SetTotal and setBalance do not run at all, because brow_end becomes -1.
                DataGridViewRow stTemdata = stTemList.First();

                if (stTemdata == null)
                {
                    nRowCnt = 0;
                }
                else
                {
                    nRowCnt = stTemdata.Index;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                nRowCnt = 0;
            }

            return nRowCnt;
        }
        #region ヘッダーの設定

        /// <summary>
        /// Adds one frozen row for each HeaderRowIndex name. Each row is tagged with DgvKind Header
        /// so the total and check queries can skip it, and it gets its title from s_GridHeadertitle
        /// at the same index, so that array needs at least as many entries.
        /// </summary>
        private void Createheader()
        {
            try
            {
                ProcessManagement.Forms.CustomControls.DataGridViewEX stDgv = this.dgv1;

                int headercount = Enum.GetNames(typeof(HeaderRowIndex)).Length;

                // 行数
                stDgv.Rows.Add(headercount);

                // 列がすべて表示されていない場合は、2 行に表示する
                stDgv.Columns[(int)ColumnName1.Heading].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

                for (int i = 0; i < headercount; i++)
                {
                    DataGridViewRow row = stDgv.Rows[i];

                    // ヘッダーは初期表示は固定
                    row.Frozen = true;

                    // ヘッダーの項目についてのみ色を変えて見やすくする
                    if (s_GridHeadertitle[i].Equals(s_GridHeadertitle[(int)HeaderRowIndex.BillingDate]))
                    {
                        // The row whose title matches the BillingDate title is shown taller and in
                        // a different color, so the date row stands out from the other header
                        // rows.
                        row.DefaultCellStyle.BackColor = Color.LavenderBlush;
                        row.Height = 36;
                    }
                    else
                    {
                        row.DefaultCellStyle.BackColor = Color.LightGray;
                    }

                    // In a header row, No and AmountType both hold the row's own index.
                    // SetColumnTotal's sums only read rows of DgvKind 1, 2 or 3, so this
                    // AmountType value does not affect them.
                    row.Cells[(int)ColumnName1.No].Value = i;
                    row.Cells[(int)ColumnName1.DgvKind].Value = (int)dgvKind.Header;
                    row.Cells[(int)ColumnName1.Heading].Value = FrmRequestInput.s_GridHeadertitle[i];
                    row.Cells[(int)ColumnName1.AmountType].Value = i;

                }

                // 工事請求
                stDgv.Rows[0].Cells[(int)ColumnName1.ConstrType].Value = "請求工事";

                // 明細クリアー
                stDgv.ClearSelection();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Appends one read-only row for each entry in s_Fottitle below the existing rows and tags
        /// it as a footer. GetFootderCount later finds the first of these rows to learn where the
        /// data rows end.
        /// </summary>
        private void CreateFooter()
        {
            try
            {
                ProcessManagement.Forms.CustomControls.DataGridViewEX stDgv = this.dgv1;

                // 最終行取得
                int lastRow = stDgv.RowCount;

                // フッター行数
                int RowCount = s_Fottitle.Count();

                // 行数
                stDgv.Rows.Add(RowCount);

                // インデックス番号
                int index = 0;

                for (int i = 0; i < RowCount; i++)
                {
                    // lastRow is the row count before Rows.Add, so lastRow + i addresses the new
                    // rows only. For example, with 6 existing rows, the footer rows start at index
                    // 6.
                    DataGridViewRow row = stDgv.Rows[lastRow + i];

                    // 色指定
                    row.DefaultCellStyle.BackColor = Color.LightGray;
                    row.DefaultCellStyle.ForeColor = Color.Black;

                    // No counts from 0 within the footer, separate from the header numbering, and
                    // AmountType is set to 0.
                    row.Cells[(int)ColumnName1.No].Value = index;
                    row.Cells[(int)ColumnName1.DgvKind].Value = (int)dgvKind.Footer;
                    row.Cells[(int)ColumnName1.Heading].Value = FrmRequestInput.s_Fottitle[i];
                    row.Cells[(int)ColumnName1.AmountType].Value = 0;

                    // 項目行なので入力はできない
                    row.ReadOnly = true;

                    index++;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion

        #region 合計金額

        /// <summary>
        /// Recalculates the column totals for bills 1 through m_nMaxOrderNo in order. When
        /// m_nMaxOrderNo is 0 or less, nothing is written.
        /// </summary>
        private void SetAllColumnTotal()
        {
            try
            {
                // 全請求の合計金額をセットする
                for (int orderno = 1; orderno <= m_nMaxOrderNo; orderno++)
                {
                    SetColumnTotal(orderno);
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Bill nOrderNo sits at column Sum + nOrderNo, so bill 1 is the column just right of Sum.
        /// Only rows of DgvKind 1, 2 or 3 are summed.
        /// </summary>
        private void SetColumnTotal(int nOrderNo)
        {
            // One sum covers rows whose AmountType is Amount and the other covers rows whose
            // AmountType is Tax. Row 2 receives both added together, row 3 the Amount sum and row
            // 4 the Tax sum. For example, amounts 100,000 and 50,000 with tax 15,000 give rows
            // 2/3/4 = 165,000 / 150,000 / 15,000.
            try
            {
                // 回数分の列を特定する
                int tcol = nOrderNo + (int)ColumnName1.Sum;

                // 契約を全て取得（含む追加・控除）
                long selectQuery1 = (from x in dgv1.Rows.Cast<DataGridViewRow>()
                                     where (CommonMotions.cnvInt(x.Cells[(int)ColumnName1.DgvKind].Value) == 1
                                            || CommonMotions.cnvInt(x.Cells[(int)ColumnName1.DgvKind].Value) == 2
                                            || CommonMotions.cnvInt(x.Cells[(int)ColumnName1.DgvKind].Value) == 3)
                                           && CommonMotions.cnvInt(x.Cells[(int)ColumnName1.AmountType].Value)
                                           == (int)AmountTypeDef.Amount
                                     select CommonMotions.cnvInt(x.Cells[tcol].Value)).Sum();

                // 契約外（追加・控除）を全て取得
                long selectQuery2 = (from x in dgv1.Rows.Cast<DataGridViewRow>()
                                     where (CommonMotions.cnvInt(x.Cells[(int)ColumnName1.DgvKind].Value) == 1
                                            || CommonMotions.cnvInt(x.Cells[(int)ColumnName1.DgvKind].Value) == 2
                                            || CommonMotions.cnvInt(x.Cells[(int)ColumnName1.DgvKind].Value) == 3)
                                           && CommonMotions.cnvInt(x.Cells[(int)ColumnName1.AmountType].Value)
                                           == (int)AmountTypeDef.Tax
                                     select CommonMotions.cnvInt(x.Cells[tcol].Value)).Sum();

                // 金額計算

                // 受注累計
                SetAmount(tcol, 2, selectQuery1 + selectQuery2);

                // 契約のみ
                SetAmount(tcol, 3, selectQuery1);

                // 契約外のみ
                SetAmount(tcol, 4, selectQuery2);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Writes contract amount minus billed sum into the balance column. It does this for rows 3
        /// to 5, then for each bill row and the tax row below it, starting at row 7 and stepping by
        /// two.
        /// </summary>
        private void setBalance()
        {
            try
            {
                // Grid無効
                SetGridEvent(false);

                // 行計算
                int trow = 3;

                // 契約＋追加・控除
                for (trow = 3; trow <= 5; trow++)
                {
                    // 受注
                    CalcBalance(trow);
                }

                // 請求行から、請求済行までを設定
                int brow_start = 7;
                // Ending one row before the footer keeps trow + 1 inside the data area. With the
                // footer at row 13, brow_end is 12, so trow takes 7, 9 and 11, and the last pair
                // is rows 11 and 12.
                int brow_end = GetFootderCount() - 1;

                for (trow = brow_start; trow < brow_end; trow += 2)
                {
                    // The first data row with an empty ConstrCode ends the loop, so every bill row
                    // below a blank one is left unchanged.
                    if (CommonMotions.cnvString(dgv1[(int)ColumnName1.ConstrCode, trow].Value).Length < 1)
                    {
                        // データがないので抜ける
                        break;
                    }

                    // 請求
                    CalcBalance(trow);

                    // 消費税
                    CalcBalance(trow + 1);

                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Grid有効
                SetGridEvent(true);
            }
        }

        /// <summary>
        /// Writes ConstrAmount minus Sum for row trow into the column second from the right. For
        /// example, 1,000,000 - 600,000 is shown as 400,000 in black, and 500,000 - 600,000 is
        /// shown as -100,000 in red.
        /// </summary>
        private void CalcBalance(int trow)
        {
            try
            {
                // 契約額の取得
                long lengVal1 = CommonMotions.cnvLong(dgv1.Rows[trow].Cells[(int)ColumnName1.ConstrAmount].Value);

                // 請求合計の取得
                long lengVal2 = CommonMotions.cnvLong(dgv1.Rows[trow].Cells[(int)ColumnName1.Sum].Value);

                // The balance column is found from the current column count, so this stays correct
                // after bill columns are inserted.
                int tcol = GetColGroup2(-2);

                // 金額計算
                SetAmount(tcol, trow, lengVal1 - lengVal2);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Detaches (false) or attaches (true) the five cell handlers that react to edits. Each
        /// true call adds every handler once more, so calls must be paired with false to keep each
        /// handler attached at most once.
        /// </summary>
        private void SetGridEvent(bool bOn)
        {
            try
            {
                if (bOn == false)
                {
                    // Removing with a new delegate works because delegates compare equal by target
                    // and method; removing one that is not attached does nothing.
                    dgv1.CellBeginEdit -= new DataGridViewCellCancelEventHandler(dgv1_CellBeginEdit);
                    dgv1.CellEndEdit -= new DataGridViewCellEventHandler(dgv1_CellEndEdit);
                    dgv1.CellFormatting -= new DataGridViewCellFormattingEventHandler(dgv1_CellFormatting);
                    dgv1.CellValidating -= new DataGridViewCellValidatingEventHandler(dgv1_CellValidating);
                    dgv1.CellValueChanged -= new DataGridViewCellEventHandler(dgv1_CellValueChanged);
                }
                else
                {
                    dgv1.CellBeginEdit += new DataGridViewCellCancelEventHandler(dgv1_CellBeginEdit);
                    dgv1.CellEndEdit += new DataGridViewCellEventHandler(dgv1_CellEndEdit);
                    dgv1.CellFormatting += new DataGridViewCellFormattingEventHandler(dgv1_CellFormatting);
                    dgv1.CellValidating += new DataGridViewCellValidatingEventHandler(dgv1_CellValidating);
                    dgv1.CellValueChanged += new DataGridViewCellEventHandler(dgv1_CellValueChanged);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Fills the Sum column with each row's total across all bill columns. It covers rows 2 to
        /// 5, then each bill row and its tax row from row 7, and it stops at the first bill row
        /// with an empty ConstrCode, the same way setBalance does.
        /// </summary>
        private void SetTotal()
        {
            try
            {
                // 行計算
                int trow;

                // 契約＋追加・控除
                for (trow = 2; trow <= 5; trow++)
                {
                    // Rows at or above the BillingDate header row are skipped inside CalcTotal, so
                    // that check, not this range, decides which of rows 2 to 5 get written.
                    CalcTotal(trow);
                }

                // 請求行から、請求済行までを設定
                int brow_start = 7;
                // The same bound as in setBalance, so the tax row trow + 1 always stays above the
                // first footer row.
                int brow_end = GetFootderCount() - 1;

                for (trow = brow_start; trow < brow_end; trow += 2)
                {
                    if (CommonMotions.cnvString(dgv1[(int)ColumnName1.ConstrCode, trow].Value).Length < 1)
                    {
                        // データがないので抜ける
                        break;
                    }

                    // 請求
                    CalcTotal(trow);

                    // 消費税
                    CalcTotal(trow + 1);

                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Writes GetTotalPrice(trow) into the Sum column, but only for rows below the BillingDate
        /// header row and above the footer. Each call scans the whole grid again through
        /// GetFootderCount.
        /// </summary>
        private void CalcTotal(int trow)
        {
            try
            {
                if (trow <= (int)HeaderRowIndex.BillingDate)
                {
                    // ヘッダーのため抜ける
                    return;
                }

                // With the footer at row 13, trow 13 or higher returns here; trow 12 is still
                // written.
                if (GetFootderCount() <= trow)
                {
                    // フッター終了位置より下のためぬける
                    return;
                }

                // 出力する列
                int tcol = (int)ColumnName1.Sum;

                // 出力したい金額
                long tAmount = 0;

                // トータル金額を計算する
                tAmount = GetTotalPrice(trow);

                // 金額を入れる
                SetAmount(tcol, trow, tAmount);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Adds up the values in row trow from Request01 up to, but not including, the column
        /// second from the right. If any step throws, the result is 0.
        /// </summary>
        private long GetTotalPrice(int trow)
        {
            long lengResult = 0;

            try
            {
                long lengVal = 0;

                // The upper bound is read again on every pass, so it always matches the current
                // column count. Example: Request01 at 9 with 14 columns sums columns 9 to 11.
                for (int tcol = (int)ColumnName1.Request01; tcol < GetColGroup2(-2); tcol++)
                {
                    lengVal = CommonMotions.cnvLong(dgv1.Rows[trow].Cells[tcol].Value);

                    lengResult = lengResult + lengVal;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                lengResult = 0;
            }

            return lengResult;
        }

        /// <summary>
        /// Writes a signed amount into one cell as grouped text and colors it by sign.
        /// </summary>
        private void SetAmount(int tcol, int trow, long amount)
        {
            try
            {
                DataGridViewRow row = dgv1.Rows[trow];
                // Amounts are stored as text with thousands separators, so every reader removes
                // the commas or uses cnvLong before working with them.
                // An unchanged text is not written again: under Mono every write repaints the cell,
                // and the formatting handler that calls this would then run without end.
                string sAmount = amount.ToString("#,0");
                if (!sAmount.Equals(row.Cells[tcol].Value)) row.Cells[tcol].Value = sAmount;

                // Zero and positive amounts are shown in black and negative amounts in red. For
                // example, -1234567 is stored as "-1,234,567" and shown in red.
                if (amount >= 0)
                {
                    row.Cells[tcol].Style.ForeColor = Color.Black;
                }
                else
                {
                    row.Cells[tcol].Style.ForeColor = Color.Red;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Normalizes a cell after editing ends: commas are removed, the value is parsed as a long,
        /// shown again with thousands separators and colored by sign. For example, typing 1234567
        /// leaves "1,234,567" in black.
        /// </summary>
        private void CellEditEnd(int tcol, int trow)
        {
            try
            {
                // A cell that is still being edited is left alone, so text the user is typing is
                // not rewritten.
                if (dgv1[tcol, trow].IsInEditMode)
                {
                    return;
                }

                // A null value becomes an empty string, and the method stops without setting a
                // color.
                if (dgv1[tcol, trow].Value == null)
                {
                    dgv1[tcol, trow].Value = string.Empty;
                    return;
                }

                // Commas are removed before parsing, so both "1,234" and "1234" give 1234.
                string strVal = dgv1[tcol, trow].Value.ToString().Replace(",", string.Empty);

                if (string.IsNullOrEmpty(strVal) == false)
                {
                    try
                    {
                        long lengVal = CommonMotions.cnvLong(strVal);

                        if (lengVal >= 0)
                        {
                            dgv1[tcol, trow].Style.ForeColor = Color.Black;
                        }
                        else
                        {
                            dgv1[tcol, trow].Style.ForeColor = Color.Red;
                        }

                        // The text is written only when it differs, so a value already in "#,0"
                        // form is not written again.
                        string sEditVal = lengVal.ToString("#,0");

                        if (!sEditVal.Equals(dgv1[tcol, trow].Value)) dgv1[tcol, trow].Value = sEditVal;
                    }
                    catch
                    {
                        // If the conversion throws, the cell is cleared to null and keeps its
                        // earlier color.
                        dgv1[tcol, trow].Value = null;
                        return;
                    }

                }
                else
                {
                    // Text that is empty once commas are removed, for example ",,", also ends up
                    // as null.
                    dgv1[tcol, trow].Value = null;
                    return;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion

        #region 消費税計算

        /// <summary>
        /// Works out the tax for the amount just entered and writes it into the row directly below,
        /// which must be that bill's tax row. The rate comes from AdaptationConsumptionTax for the
        /// billing date in the same column, as a percent, and is divided by 100.
        /// </summary>
        private void setTaxValue(DataGridViewCellEventArgs e)
        {
            // The amount times the rate is rounded by cnvRound to an int and written with
            // thousands separators. For example, 100,000 at a rate of 10 gives 0.10 and a tax of
            // 10,000.
            try
            {
                // 請求額を取得
                long lengVal = CommonMotions.cnvLong(dgv1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

                // 消費税計算
                decimal decTaxPer = (decimal)(CommonMotions.AdaptationConsumptionTax(CommonMotions.cnvDate(dgv1.Rows[(int)HeaderRowIndex.BillingDate].Cells[e.ColumnIndex].Value)) / 100d);

                // 消費税    
                int tax_amount = CommonMotions.cnvRound((double)((decimal)lengVal * decTaxPer));

                // 消費税を入力する
                dgv1.Rows[e.RowIndex + 1].Cells[e.ColumnIndex].Value = tax_amount.ToString("#,0");

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion

        #region 入力チェック関連

        /// <summary>
        /// 画面起動時のチェック
        /// </summary>
        private bool InitExecCheck()
        {
            // Runs CheckInit and shows its message in a startup error box when the check fails. If
            // an exception is thrown here instead, false is returned with no message box.
            try
            {
                string msg = "";

                if (CheckInit(ref msg) == false)
                {
                    MessageBox.Show(msg, "起動エラー", MessageBoxButtons.OK);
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
        /// Runs the base-info load first and then looks for existing requests that block billing on
        /// this construction. It returns false with msg set when it finds one or when a step fails,
        /// and true when billing may go ahead.
        /// </summary>
        private bool CheckInit(ref string msg)
        {
            IOConstructionBaseInfo ioConBase = new IOConstructionBaseInfo();
            IORequestHead ioReqHead = new IORequestHead();

            try
            {
                // msg starts as the generic failure text, so every early false return, such as a
                // failed base-info load or a failed query, shows that text.
                msg = "起動に失敗しました。";
                StringBuilder sql = new StringBuilder();

                // ここが最初だから必要
                if (GetBaseInfoData() == false)
                {
                    return false;
                }

                // 親工事に請求が入っているかチェック
                sql.Append("SELECT ReqHead.RequestNo FROM ConstructionLink Link");
                sql.Append(" INNER JOIN RequestHead ReqHead ON Link.FluctuationCode = ReqHead.ReqConstructionCode");

                // With JoinFlg 1, the query matches links where this construction is
                // Link.ConstructionCode, and finds requests on the linked FluctuationCode.
                if (m_ConstructionBaseInfo.JoinFlg == 1)
                {
                    sql.AppendFormat(" WHERE Link.ConstructionCode = {0}", m_ConstructionCode);
                }
                else if (m_ConstructionBaseInfo.JoinFlg == 2)
                {
                    // With JoinFlg 2, the query matches links where this construction is the
                    // FluctuationCode. Because of the join, it then finds requests whose
                    // ReqConstructionCode equals this code.
                    sql.AppendFormat(" WHERE Link.FluctuationCode = {0}", m_ConstructionCode);
                }
                else
                {
                    // Any other JoinFlg value means there are no join links to check, so startup
                    // is allowed with an empty message.
                    msg = string.Empty;
                    return true;
                }
                // Only links of the join type count, so links of other types never block billing.
                sql.AppendFormat(" AND Link.LinkType = {0}", ((int)ConstructionLink.DataTypeDef.JoinType));

                ArrayList linklist = new ArrayList();
                // A failed query returns false and keeps the generic failure message.
                if (ioReqHead.ExecuteReader(sql.ToString(), ref linklist, true) == false)
                {
                    return false;
                }
                // No matching request head means nothing is billed elsewhere yet, so startup goes
                // ahead. msg still holds the failure text, which InitExecCheck does not show when
                // the result is true.
                if (linklist.Count < 1)
                {
                    return true;
                }

                // At least one request was found, so msg is set to the message for the join
                // direction and false is returned.
                switch (m_ConstructionBaseInfo.JoinFlg)
                {
                    case 1:  // 子工事で請求済
                        msg = "既に子工事で請求済のため、選択工事での請求はできません。";
                        break;
                    case 2:  // 親工事で請求済
                        msg = "既に親工事で請求済のため、選択工事での請求はできません。";
                        break;
                }

                return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // Both IO objects are closed on every path, including the early returns and the
                // exception path.
                ioConBase.close();
                ioConBase = null;

                ioReqHead.close();
                ioReqHead = null;
            }

        }

        /// <summary>
        /// 請求申請の条件チェックを行う
        /// </summary>
        private bool CheckPettion()
        {
            // Decides whether the latest bill may be sent for approval, asking the user to confirm
            // where needed. Only a latest bill in NotApproved or Cancel state goes through the
            // checks; any other state returns true at once with no prompt.
            try
            {
                // エラー解除
                ClearErrorIndicate();

                // エラー状態工事番号
                List<int> lstMainConstructionCode = new List<int>();

                // The latest bill's state is at index m_nMaxOrderNo - 1. When m_nMaxOrderNo is 0,
                // this index throws and the catch returns false.
                int tuplecount = m_lstOrderState[m_nMaxOrderNo - 1];

                // Confirmation is only asked when the bill can be sent again; for any other state
                // this method allows the action without asking anything.
                if (tuplecount != (int)CommonDefine.ApprovalStatus.NotApproved
                        && tuplecount != (int)CommonDefine.ApprovalStatus.Cancel)
                {
                    return true;
                }

                // 工事進捗日マスタを参照し、親工事が着工準備のものがあるかチェック
                int nApprovalStatus = CheckApprovalMain(ref lstMainConstructionCode);

                // データ不整合
                if (nApprovalStatus == (int)CheckResult.ErrorStatus)
                {
                    // エラー状態工事番号を指定しエラー表示を行う
                    SetErrorIndicate(lstMainConstructionCode);

                    ShowMessageBox("請求準備ではないため、請求承認の申請はできません。",
                                  "申請確認", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }

                // NoError asks a plain yes/no question, and either warning asks a yes/no question
                // with a warning icon. Choosing No returns false in each case.
                if (nApprovalStatus == (int)CheckResult.NoError)
                {
                    // 承認申請
                    if (ShowMessageBox("請求承認を申請してよろしいでしょうか？",
                                    "申請確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information)
                        == DialogResult.No)
                    {
                        return false;
                    }
                }
                else if (nApprovalStatus == (int)CheckResult.WarningUnmatch)
                {
                    // 工事金額まで請求していない場合
                    if (ShowMessageBox("工事金額が全て請求されていませんが、\n請求承認を申請してよろしいでしょうか？",
                                    "申請確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                        == DialogResult.No)
                    {
                        return false;
                    }
                }
                else if (nApprovalStatus == (int)CheckResult.WarningOver)
                {
                    // 工事金額以上に請求している場合
                    if (ShowMessageBox("請求金額が工事金額を超えていますが、\n請求承認を申請してよろしいでしょうか？",
                                    "申請確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                        == DialogResult.No)
                    {
                        return false;
                    }
                }
                else
                {
                    // Any other result, such as UnknownError from a failed query, refuses the
                    // request without a message.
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
        /// 親工事が着工準備以降かチェックを行う
        /// </summary>
        /// <param name="lstMainConstructionCode">参照するリスト</param>
        private int CheckApprovalMain(ref List<int> lstMainConstructionCode)
        {
            // Returns a CheckResult code for the latest bill. The checks run in order: billed over
            // the contract amount, billing split disabled, constructions not yet started, and
            // billed under the contract amount; the first one that applies wins. For example, a
            // negative balance returns WarningOver even when a construction has not started.
            IOConstructionProgressDate ioConstructionProgress = new IOConstructionProgressDate();

            try
            {
                // 差額が－の場合
                if (CommonMotions.cnvInt(dgv1[GetColGroup2(-2), (int)HeaderRowIndex.RequestTotalAmount].Value) < 0)
                {
                    // A negative balance in the RequestTotalAmount row of the balance column means
                    // more was billed than the contract amount.
                    return (int)CheckResult.WarningOver;
                }

                // 請求分割フラグが無効の場合
                if (m_BaseConstructionBaseInfo.BillingSplitFlg == (int)ConstructionBaseInfo.BillingSplitFlgDef.AllOnBilling)
                {
                    // When billing is not split, the per-construction start check and the
                    // under-billing warning are both skipped.
                    return (int)CheckResult.NoError;
                }

                // The constructions to check are the keys of the latest bill's request data.
                List<int> tAllConstruction = new List<int>(m_lstRequestData[m_nMaxOrderNo - 1].Keys);

                StringBuilder sb = new StringBuilder();

                foreach (int construction in tAllConstruction)
                {
                    ConstructionBaseInfo tempdata;

                    // A construction whose cached base info already has status Zumi is skipped
                    // without a query.
                    if (m_dicConstructionBaseInfo.TryGetValue(construction, out tempdata) == true
                        && tempdata.ConstructionStatusFlg == (int)ConstructionStatus.Zumi)
                    {
                        continue;
                    }

                    sb.Clear();

                    // The query looks for this construction's progress record with status Zumi;
                    // finding none marks the construction as not yet started.
                    sb.Append(ioConstructionProgress.CreatePrimarykeyString(construction));

                    // 着工済以上を条件
                    sb.AppendFormat(" And ConstructionStatusFlg = {0}",
                        ((int)ConstructionStatus.Zumi));

                    List<ConstructionProgressDate> tempcpd = new List<ConstructionProgressDate>();

                    // A failed select stops the whole check with UnknownError, which CheckPettion
                    // treats as a refusal.
                    if (ioConstructionProgress.SelectAction(sb.ToString(),
                        ref tempcpd, true) == false)
                    {
                        return (int)CheckResult.UnknownError;
                    }

                    // Each construction without a Zumi progress record is added to the caller's
                    // list, which CheckPettion then uses to mark those constructions on screen.
                    if (tempcpd.Count == 0)
                    {
                        lstMainConstructionCode.Add(construction);
                    }
                }

                // 着工準備のものがあるかチェック
                if (lstMainConstructionCode.Count > 0)
                {
                    // Constructions that are not ready take priority over the under-billing
                    // warning below.
                    return (int)CheckResult.ErrorStatus;
                }

                // A positive balance means part of the contract amount has not been billed yet. A
                // balance of exactly 0 gives NoError.
                if (CommonMotions.cnvInt(dgv1[GetColGroup2(-2), (int)HeaderRowIndex.RequestTotalAmount].Value) > 0)
                {
                    return (int)CheckResult.WarningUnmatch;
                }

                return (int)CheckResult.NoError;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return (int)CheckResult.NoError;
            }
            finally
            {
                ioConstructionProgress.close();
                ioConstructionProgress = null;
            }
        }

        /// <summary>
        /// 承認の順番チェックを行う
        /// </summary>
        private bool CheckApprovalOrder()
        {

            // Asks the shared approval helper whether the earlier approval steps for this
            // construction's billing are done. It uses m_OrderNo, or the latest bill number when
            // m_OrderNo is 0.
            try
            {

                // 承認シーケンスの順番チェック(メインのみ)
                if (ClsCommonApproval.CheckProcessApprovalSequence(m_ConstructionCode, (int)ApprovalProcessID.BILLING,
                        m_OrderNo == 0 ? m_nMaxOrderNo : m_OrderNo) == false)
                {
                    // A false result from the sequence check shows an error and blocks the action.
                    MessageBox.Show("１つ前の承認が確定していません。", "承認順番エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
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
        /// データチェック
        /// </summary>
        private bool DataCheckProc()
        {
            // Checks the latest bill column before saving: the billing date must be filled in and
            // the sum of its data rows must be above zero. Along the way it recolors that column's
            // data rows in alternating stripes.
            try
            {
                DataGridView Mydgv = this.dgv1;
                // The latest bill's column is 8 plus m_nMaxOrderNo; with 3 bills that is column
                // 11.
                int nCol = 8 + m_nMaxOrderNo;
                DataGridViewCell compCell1 = Mydgv.Rows[(int)HeaderRowIndex.BillingDate].Cells[nCol];

                // The date cell's normal color is set back first, so a mark left from an earlier
                // failed check is cleared.
                compCell1.Style.BackColor = Color.LavenderBlush;

                // 請求日が未入力の場合
                if (CommonMotions.cnvString(compCell1.Value).Length < 1)
                {
                    // An empty billing date changes the cell's color through chgBackColor and
                    // stops the check before the amounts are looked at.
                    CommonMotions.chgBackColor(compCell1, false, false);

                    ShowMessageBox(
                        "請求日を入力してください。",
                        "入力エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }

                // 消費税行は工事IDがない行なので、２行おきの処理とする。
                int ncnt = 0;

                // The loop starts below the header rows and steps two rows at a time, so each bill
                // row and the tax row below it get the same color.
                for (int trow = s_GridHeadertitle.Length; trow < Mydgv.RowCount; trow += 2)
                {
                    DataGridViewRow row = Mydgv.Rows[trow];
                    int ncons = CommonMotions.cnvInt(row.Cells[(int)ColumnName1.DgvKind].Value);

                    // Header and footer rows are skipped, but the step of two still applies, so
                    // the pairing stays as it was.
                    switch (ncons)
                    {
                        case (int)dgvKind.Header:
                        case (int)dgvKind.Footer:
                            continue;
                    }

                    // trow + 1 is taken as the tax row that belongs to this bill row.
                    DataGridViewRow rowTax = Mydgv.Rows[trow + 1];

                    // ncnt counts only the data pairs, so the white and light-blue stripes
                    // alternate by pair, whatever the row numbers are.
                    if ((ncnt % 2) == 0)
                    {
                        row.Cells[nCol].Style.BackColor = Color.White;
                        rowTax.Cells[nCol].Style.BackColor = Color.White;
                    }
                    else
                    {
                        row.Cells[nCol].Style.BackColor = Color.LightBlue;
                        rowTax.Cells[nCol].Style.BackColor = Color.LightBlue;

                    }
                    ncnt++;
                }

                // 契約金額を全て取得（合計:請求合計行だけ））
                long totalQuery = (from x in Mydgv.Rows.Cast<DataGridViewRow>()
                                   where CommonMotions.cnvInt(x.Cells[(int)ColumnName1.DgvKind].Value) == 1
                                         || CommonMotions.cnvInt(x.Cells[(int)ColumnName1.DgvKind].Value) == 2
                                         || CommonMotions.cnvInt(x.Cells[(int)ColumnName1.DgvKind].Value) == 3
                                   select CommonMotions.cnvLong(x.Cells[nCol].Value)).Sum();

                // Only a total above zero passes. For example, entries of 100,000 and -100,000 sum
                // to 0 and are rejected.
                if (totalQuery > 0)
                {
                    return true;
                }

                // もし、合計が０の場合は赤くする

                for (int trow = s_GridHeadertitle.Length; trow < Mydgv.RowCount; trow++)
                {
                    // When the check fails, every data row in the column is marked red so the user
                    // can see where an amount is needed.
                    DataGridViewRow row = Mydgv.Rows[trow];
                    int ncons = CommonMotions.cnvInt(row.Cells[(int)ColumnName1.DgvKind].Value);

                    switch (ncons)
                    {
                        case (int)(dgvKind.Header):
                        case (int)(dgvKind.Footer):
                            continue;
                    }

                    row.Cells[nCol].Style.BackColor = Color.Red;
                }

                ShowMessageBox(
                    "請求金額を入力してください。",
                    "入力エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Cellのチェック判定確認
        /// </summary>
        private bool CellDataCheck(Object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Validates one edited cell according to the edit type GetEditType returns. It shows a
            // message and returns false to reject the value, and returns true to accept it.
            try
            {
                int nCol = e.ColumnIndex;
                int nRow = e.RowIndex;

                // A cell with no uncommitted change is accepted without checks, so only real edits
                // are validated.
                if ((e.RowIndex == dgv1.NewRowIndex) || !dgv1.IsCurrentCellDirty)
                {
                    // 新規行か、変更されていない場合は抜ける
                    return true;
                }

                // 明細と工事情報を区別する変数
                int nType = GetEditType(nCol, nRow);

                string sTemp = string.Empty;
                string emsg = string.Empty;

                // Each case checks the formatted value the user entered; edit types that are not
                // listed here are always accepted.
                switch (nType)
                {
                    //入力文字列が「金額」の場合
                    case (int)FrmRequestInput.EditType.Amount:
                        // Commas and surrounding spaces are removed, and an empty entry counts as
                        // 0. For example, " 1,234 " is checked as 1234.
                        sTemp = e.FormattedValue.ToString().Replace(",", string.Empty);
                        sTemp = sTemp.Trim();

                        if (sTemp.Length < 1)
                        {
                            sTemp = "0";
                        }

                        long lengTemp = 0;

                        // Text that is not a whole number, such as "12a" or "1.5", fails TryParse
                        // and gets the "enter an amount" error.
                        if (long.TryParse(sTemp, out lengTemp))
                        {
                            // Both amount_min and amount_max are inside the allowed range; only
                            // values outside them are rejected, and the message shows both limits.
                            if (lengTemp > amount_max || lengTemp < amount_min)
                            {
                                ShowMessageBox(
                                    string.Format("金額が登録可能範囲({0}～{1})を超えました。", amount_min.ToString("#,0"), amount_max.ToString("#,0")),
                                    "入力エラー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                                return false;
                            }
                        }
                        else
                        {
                            ShowMessageBox(
                                "金額を入力してください",
                                "入力エラー",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            return false;
                        }
                        break;

                    //入力文字列が「件名」の場合
                    case (int)EditType.Name:
                        // Titles are trimmed and must contain 1 to 120 characters, counted as .NET
                        // string length.
                        sTemp = e.FormattedValue.ToString();
                        sTemp = sTemp.Trim();

                        if (sTemp.Length < 1)
                        {
                            emsg = "件名を入力してください";
                        }
                        else if (sTemp.Length > 120)
                        {
                            emsg = "件名が長すぎます(120文字まで入力可能)";
                        }

                        if (emsg != "")
                        {
                            ShowMessageBox(
                               emsg,
                               "入力エラー",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error);
                            return false;
                        }
                        break;

                    //入力文字列が「備考」の場合
                    case (int)FrmRequestInput.EditType.Comment:
                        sTemp = e.FormattedValue.ToString();
                        sTemp = sTemp.Trim();

                        // Comments may be empty, but the trimmed text may have at most 120
                        // characters.
                        if (sTemp.Length > 120)
                        {
                            emsg = "コメントが長すぎます(120文字まで入力可能)";
                        }

                        if (emsg != "")
                        {
                            ShowMessageBox(
                               emsg,
                               "入力エラー",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error);
                            return false;
                        }
                        break;

                    //入力文字列が「日付」の場合
                    case (int)EditType.DateString:
                        // Any value that cnvDate turns into DateTime.MinValue.Date is taken as an
                        // invalid date and rejected.
                        DateTime dt = CommonMotions.cnvDate(e.FormattedValue);
                        if (dt == DateTime.MinValue.Date)
                        {
                            emsg = "正しい請求年月日を入力してください";
                            ShowMessageBox(
                               emsg,
                               "入力エラー",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error);
                            return false;

                        }
                        break;
                    default:
                        break;

                }
                // Reaching this point means the value passed the check for its edit type.
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
        #endregion
    }
}
