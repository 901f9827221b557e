using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.Forms.CustomControls;
using System.Security.Permissions;
using log4net;

namespace ProcessManagement.Forms.DataEntry
{
	public partial class FrmPurchaseOrderEntry : Form
	{
        #region コンポーネントの設定
		#region Page, GroupBox, Label, TextBox, Button, RadioButton, DataGridView, ContextMenu コンポーネントの設定
        /// <summary>
        /// Lays out the payment-terms box of one order page: two radio buttons for the payment
        /// rule, and cash and bill percentage boxes with their captions and "％" labels. PageCount
        /// is appended to every control name so that pages built by the same method do not collide
        /// by name.
        /// </summary>
        private void CreateGroup2(ref PurchaseOrderInputPage NewPage, int PageCount)
        {
            try
            {
                #region GroupBoxEx Dispay2 の設定
                // EntryGroupBox[1] is the payment-terms box and EntryGroupBox[0] the line-item
                // box; CreateGroup1 fills index 0, so the two methods must keep to their own
                // index.
                GroupBoxEx obj = NewPage.EntryGroupBox[1];
                obj.BackColor = Color.White;
                obj.BorderColor = Color.Black;
                // Controls are added to the group box before they are positioned, so every
                // Location below is relative to this box, not to the page.
                obj.Controls.Add(NewPage.Group2RadioButton[0]);
                obj.Controls.Add(NewPage.Group2RadioButton[1]);
                obj.Controls.Add(NewPage.Group2Fix[0]);
                obj.Controls.Add(NewPage.Group2Fix[1]);
                obj.Controls.Add(NewPage.Group2Fix[2]);
                obj.Controls.Add(NewPage.Group2Fix[3]);
                obj.Controls.Add(NewPage.Group2TextBox[0]);
                obj.Controls.Add(NewPage.Group2TextBox[1]);
                // The box's top edge (y 314) is set by the line-item box above it, which starts at
                // y 36 and is 272 high, so it ends at 308 and leaves a 6 px gap. Its right edge, 6
                // + 630 = 636, leaves a 6 px gap to the terms box that CreateGroup4 places at x
                // 642.
                obj.Location = new Point(6, 314);
                // For PageCount 2 this gives "PageGroupBoxSimpleTypeGroup2". The same suffix
                // pattern keeps every control name unique per page.
                obj.Name = string.Format("PageGroupBoxSimpleTypeGroup{0}", PageCount);
                obj.Size = new Size(630, 158);
                obj.TabIndex = 57;
                obj.TabStop = false;
                obj.Text = "支払い条件";

                // With AutoSize true, the Size set below is replaced by a size fitted to the text
                // and font.
                NewPage.Group2RadioButton[0].AutoSize = true;
                // The first option starts checked so one payment rule is always selected; both
                // radio buttons share this box, so checking one clears the other.
                NewPage.Group2RadioButton[0].Checked = true;
                NewPage.Group2RadioButton[0].Font = new Font("ＭＳ 明朝", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 128);
                // A top of y 20 leaves room for the group box caption drawn along the top border.
                NewPage.Group2RadioButton[0].Location = new Point(8, 20);
                NewPage.Group2RadioButton[0].Name = string.Format("Group2CheckBoxChk1{0}", PageCount);
                NewPage.Group2RadioButton[0].Size = new Size(153, 23);
                NewPage.Group2RadioButton[0].TabIndex = 3;
                // In a group of radio buttons, Tab enters at the checked one and arrow keys move
                // between the options, so TabIndex 3 and 4 mostly set where the group sits in the
                // page's tab order.
                NewPage.Group2RadioButton[0].TabStop = true;
                NewPage.Group2RadioButton[0].Text = "当社規定通り";
                NewPage.Group2RadioButton[0].UseVisualStyleBackColor = true;
                // The same Enter handler is wired to radio buttons, text boxes and combo boxes
                // across the page, so its sender can be any of these control types.
                NewPage.Group2RadioButton[0].Enter += new EventHandler(txtBoxS001_Enter);

                NewPage.Group2RadioButton[1].AutoSize = true;
                NewPage.Group2RadioButton[1].Font = new Font("ＭＳ 明朝", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 128);
                // x 185 sits to the right of the first option, which spans 8 to 8 + 153 = 161
                // before autosizing.
                NewPage.Group2RadioButton[1].Location = new Point(185, 20);
                NewPage.Group2RadioButton[1].Name = string.Format("Group2CheckBoxChk2{0}", PageCount);
                NewPage.Group2RadioButton[1].Size = new Size(111, 23);
                NewPage.Group2RadioButton[1].TabIndex = 4;
                NewPage.Group2RadioButton[1].Text = "完成払い";
                NewPage.Group2RadioButton[1].UseVisualStyleBackColor = true;
                NewPage.Group2RadioButton[1].Enter += new EventHandler(txtBoxS001_Enter);

                NewPage.Group2Fix[0].BackColor = Color.Cyan;
                NewPage.Group2Fix[0].BorderStyle = BorderStyle.Fixed3D;
                // The cash row is laid out as a chain. The caption runs from x 8 to 108, the text
                // box from 108 to 178, and the "％" label starts at 178. Moving one of them means
                // shifting the rest by the same amount.
                NewPage.Group2Fix[0].Location = new Point(8, 58);
                NewPage.Group2Fix[0].Name = string.Format("Group2Fix0_{0}", PageCount);
                NewPage.Group2Fix[0].Size = new Size(100, 25);
                NewPage.Group2Fix[0].TabIndex = 36;
                NewPage.Group2Fix[0].Text = "現　金";
                NewPage.Group2Fix[0].TextAlign = ContentAlignment.MiddleCenter;

                NewPage.Group2TextBox[0].BackColor = Color.White;
                NewPage.Group2TextBox[0].Font = new Font("ＭＳ 明朝", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 128);
                // The text box is placed at y 57, one pixel above its caption at 58, and is 26
                // high against the caption's 25, so the two line up visually.
                NewPage.Group2TextBox[0].Location = new Point(108, 57);
                // MaxLength 4 allows a value such as "30.5" or "100" but no more digits, which
                // caps what the user can type for a percentage.
                NewPage.Group2TextBox[0].MaxLength = 4;
                NewPage.Group2TextBox[0].Name = string.Format("Group2ItemCach{0}", PageCount);
                NewPage.Group2TextBox[0].Size = new Size(70, 26);
                NewPage.Group2TextBox[0].TabIndex = 5;
                // The box starts at "0.0" rather than empty, so the validation handler sees a
                // number on first leave.
                NewPage.Group2TextBox[0].Text = "0.0";
                NewPage.Group2TextBox[0].TextAlign = HorizontalAlignment.Right;
                NewPage.Group2TextBox[0].Enter += new EventHandler(txtBoxS001_Enter);
                // The cash and bill boxes share txtBox_TextChanged with the date box and the
                // Group5 fields, so that handler is not specific to percentages.
                NewPage.Group2TextBox[0].TextChanged += new EventHandler(txtBox_TextChanged);
                // Cash and bill each have their own Validated handler, while Enter and TextChanged
                // are shared with other boxes on the page.
                NewPage.Group2TextBox[0].Validated += new EventHandler(txtBoxCashRato_Validated);

                NewPage.Group2Fix[2].AutoSize = true;
                // y 62 puts the 16 px high "％" text roughly in the middle of the 25 px caption
                // that starts at y 58.
                NewPage.Group2Fix[2].Location = new Point(178, 62);
                // This label is Group2Fix[2] but is named "Group2Fix1_"; names and array indexes
                // do not match here, so look controls up by index, not by name.
                NewPage.Group2Fix[2].Name = string.Format("Group2Fix1_{0}", PageCount);
                NewPage.Group2Fix[2].Size = new Size(25, 16);
                NewPage.Group2Fix[2].TabIndex = 36;
                NewPage.Group2Fix[2].Text = "％";
                NewPage.Group2Fix[2].TextAlign = ContentAlignment.MiddleCenter;

                NewPage.Group2Fix[1].BackColor = Color.Cyan;
                NewPage.Group2Fix[1].BorderStyle = BorderStyle.Fixed3D;
                // The bill row repeats the cash chain further right: the caption spans 219 to 319,
                // the text box 319 to 389, and the "％" label starts at 389.
                NewPage.Group2Fix[1].Location = new Point(219, 58);
                NewPage.Group2Fix[1].Name = string.Format("Group2Fix2_{0}", PageCount);
                NewPage.Group2Fix[1].Size = new Size(100, 25);
                NewPage.Group2Fix[1].TabIndex = 39;
                NewPage.Group2Fix[1].Text = "手　形";
                NewPage.Group2Fix[1].TextAlign = ContentAlignment.MiddleCenter;

                NewPage.Group2TextBox[1].BackColor = Color.White;
                NewPage.Group2TextBox[1].Font = new Font("ＭＳ 明朝", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 128);
                NewPage.Group2TextBox[1].Location = new Point(319, 57);
                // The bill box has the same four-character cap as the cash box, so both
                // percentages accept the same input length.
                NewPage.Group2TextBox[1].MaxLength = 4;
                NewPage.Group2TextBox[1].Name = string.Format("Group2ItemBill{0}", PageCount);
                NewPage.Group2TextBox[1].Size = new Size(70, 26);
                NewPage.Group2TextBox[1].TabIndex = 6;
                // Both percentage boxes start at "0.0", so a fresh page shows 0.0 for cash and 0.0
                // for bill until the user edits them.
                NewPage.Group2TextBox[1].Text = "0.0";
                NewPage.Group2TextBox[1].TextAlign = HorizontalAlignment.Right;
                NewPage.Group2TextBox[1].Enter += new EventHandler(txtBoxS001_Enter);
                NewPage.Group2TextBox[1].TextChanged += new EventHandler(txtBox_TextChanged);
                NewPage.Group2TextBox[1].Validated += new EventHandler(txtBoxBillRato_Validated);

                NewPage.Group2Fix[3].AutoSize = true;
                // x 389 is the bill box's left edge 319 plus its width of 70.
                NewPage.Group2Fix[3].Location = new Point(389, 62);
                NewPage.Group2Fix[3].Name = string.Format("Group2Fix3_{0}", PageCount);
                NewPage.Group2Fix[3].Size = new Size(25, 16);
                NewPage.Group2Fix[3].TabIndex = 38;
                NewPage.Group2Fix[3].Text = "％";
                NewPage.Group2Fix[3].TextAlign = ContentAlignment.MiddleCenter;
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception during layout is only logged, not rethrown, so the page can come
                // up with the box partly built.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Lays out the line-item box of one order page: the 16-column grid, the estimate-receipt
        /// date box, a label and total label, and the up and down buttons.
        /// </summary>
        private void CreateGroup1(ref PurchaseOrderInputPage NewPage, int PageCount)
        {
            try
            {
                #region GroupBoxEx Dispay1 の設定
                // Index 0 is the line-item box. Index 1 belongs to CreateGroup2, index 3 to
                // CreateGroup4 and index 4 to CreateGroup5.
                GroupBoxEx obj = NewPage.EntryGroupBox[0];
                obj.BackColor = Color.White;
                obj.BorderColor = Color.Black;
                obj.Controls.Add(NewPage.Group1Fix[0]);
                obj.Controls.Add(NewPage.Group1Fix[1]);
                obj.Controls.Add(NewPage.Group1TextBox);
                obj.Controls.Add(NewPage.Group1Button[0]);
                obj.Controls.Add(NewPage.Group1Button[1]);
                obj.Controls.Add(NewPage.Group1DataGridView);
                obj.Controls.Add(NewPage.Group1Label);
                obj.Controls.Add(NewPage.Group1CellTotal);
                // The box spans y 36 to 36 + 272 = 308. The payment-terms and order-terms boxes
                // both start at y 314, just below it.
                obj.Location = new Point(6, 36);
                obj.Name = string.Format("PageGroupBoxDetailGroup{0}", PageCount);
                // The width of 1290 puts the right edge at 6 + 1290 = 1296. This matches the terms
                // box's right edge, 642 + 654 = 1296, so the stacked boxes align on both sides.
                obj.Size = new Size(1290, 272);
                obj.TabStop = false;
                obj.Text = "発注書明細";

                // Each column gets its own cell style from Group1CellStyle, so changing one
                // column's alignment or format does not affect the others.
                NewPage.Group1CellStyle[0].Alignment = DataGridViewContentAlignment.MiddleCenter;
                NewPage.Group1TextBoxColumn[0].DefaultCellStyle = NewPage.Group1CellStyle[0];
                // Frozen columns must be contiguous from the left; columns 0-5 are frozen so the
                // number and name columns stay in view when scrolling horizontally.
                NewPage.Group1TextBoxColumn[0].Frozen = true;
                NewPage.Group1TextBoxColumn[0].HeaderText = "№";
                NewPage.Group1TextBoxColumn[0].Name = string.Format("Group1TextBoxColumnNo{0}", PageCount);
                NewPage.Group1TextBoxColumn[0].ReadOnly = true;
                NewPage.Group1TextBoxColumn[0].Resizable = DataGridViewTriState.False;
                NewPage.Group1TextBoxColumn[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                // The visible widths are 40 + 350 + 350 + 120 + 80 + 120 + 150 = 1210 px. That
                // leaves 20 px of the grid's 1230 px width for the border and the vertical scroll
                // bar.
                NewPage.Group1TextBoxColumn[0].Width = 40;

                // Hidden columns 1–3 are still frozen, because frozen columns must form an
                // unbroken run from column 0 up to the visible frozen column 5.
                NewPage.Group1TextBoxColumn[1].Frozen = true;
                NewPage.Group1TextBoxColumn[1].HeaderText = "グループ番号";
                NewPage.Group1TextBoxColumn[1].Name = string.Format("Group1TextBoxColumnGroupNo{0}", PageCount);
                NewPage.Group1TextBoxColumn[1].ReadOnly = true;
                // Hidden columns still hold data per row; Width 5 only matters if one is later
                // made visible.
                NewPage.Group1TextBoxColumn[1].Visible = false;
                NewPage.Group1TextBoxColumn[1].Width = 5;

                NewPage.Group1TextBoxColumn[2].Frozen = true;
                NewPage.Group1TextBoxColumn[2].HeaderText = "構成キー";
                NewPage.Group1TextBoxColumn[2].Name = string.Format("Group1TextBoxColumnComponentCode{0}", PageCount);
                NewPage.Group1TextBoxColumn[2].ReadOnly = true;
                NewPage.Group1TextBoxColumn[2].Visible = false;
                NewPage.Group1TextBoxColumn[2].Width = 5;

                NewPage.Group1TextBoxColumn[3].Frozen = true;
                NewPage.Group1TextBoxColumn[3].HeaderText = "工種キー";
                NewPage.Group1TextBoxColumn[3].Name = string.Format("Group1TextBoxColumnItemCode{0}", PageCount);
                NewPage.Group1TextBoxColumn[3].ReadOnly = true;
                NewPage.Group1TextBoxColumn[3].Visible = false;
                NewPage.Group1TextBoxColumn[3].Width = 5;

                NewPage.Group1CellStyle[4].Alignment = DataGridViewContentAlignment.MiddleLeft;
                NewPage.Group1TextBoxColumn[4].DefaultCellStyle = NewPage.Group1CellStyle[4];
                NewPage.Group1TextBoxColumn[4].Frozen = true;
                NewPage.Group1TextBoxColumn[4].HeaderText = "工　種・品　名";
                NewPage.Group1TextBoxColumn[4].Name = string.Format("Group1TextBoxColumnFirstName{0}", PageCount);
                // Columns 4–9 are the only editable visible columns. The number column is
                // read-only and the other columns are hidden.
                NewPage.Group1TextBoxColumn[4].ReadOnly = false;
                NewPage.Group1TextBoxColumn[4].SortMode = DataGridViewColumnSortMode.NotSortable;
                NewPage.Group1TextBoxColumn[4].Width = 350;

                NewPage.Group1CellStyle[5].Alignment = DataGridViewContentAlignment.MiddleLeft;
                NewPage.Group1TextBoxColumn[5].DefaultCellStyle = NewPage.Group1CellStyle[5];
                NewPage.Group1TextBoxColumn[5].Frozen = true;
                NewPage.Group1TextBoxColumn[5].HeaderText = "内　容　内　訳";
                NewPage.Group1TextBoxColumn[5].Name = string.Format("Group1TextBoxColumnSecondName{0}", PageCount);
                NewPage.Group1TextBoxColumn[5].ReadOnly = false;
                NewPage.Group1TextBoxColumn[5].SortMode = DataGridViewColumnSortMode.NotSortable;
                NewPage.Group1TextBoxColumn[5].Width = 350;

                NewPage.Group1CellStyle[6].Alignment = DataGridViewContentAlignment.MiddleRight;
                // "N0" shows quantity with thousands separators and no decimals; the stored cell
                // value keeps any fraction.
                NewPage.Group1CellStyle[6].Format = "N0";
                // A null NullValue leaves empty cells blank instead of showing a placeholder.
                NewPage.Group1CellStyle[6].NullValue = null;
                NewPage.Group1TextBoxColumn[6].DefaultCellStyle = NewPage.Group1CellStyle[6];
                NewPage.Group1TextBoxColumn[6].HeaderText = "数　量";
                NewPage.Group1TextBoxColumn[6].Name = string.Format("Group1TextBoxColumnQuantity{0}", PageCount);
                NewPage.Group1TextBoxColumn[6].ReadOnly = false;
                NewPage.Group1TextBoxColumn[6].Resizable = DataGridViewTriState.False;
                NewPage.Group1TextBoxColumn[6].SortMode = DataGridViewColumnSortMode.NotSortable;
                NewPage.Group1TextBoxColumn[6].Width = 120;

                NewPage.Group1CellStyle[7].Alignment = DataGridViewContentAlignment.MiddleCenter;
                NewPage.Group1TextBoxColumn[7].DefaultCellStyle = NewPage.Group1CellStyle[7];
                NewPage.Group1TextBoxColumn[7].HeaderText = "単　位";
                NewPage.Group1TextBoxColumn[7].Name = string.Format("Group1TextBoxColumnUnitName{0}", PageCount);
                NewPage.Group1TextBoxColumn[7].ReadOnly = false;
                NewPage.Group1TextBoxColumn[7].Resizable = DataGridViewTriState.False;
                NewPage.Group1TextBoxColumn[7].SortMode = DataGridViewColumnSortMode.NotSortable;
                NewPage.Group1TextBoxColumn[7].Width = 80;

                // Unlike quantity, unit price and amount set no Format, so they show the cell
                // value as it is stored.
                NewPage.Group1CellStyle[8].Alignment = DataGridViewContentAlignment.MiddleRight;
                NewPage.Group1TextBoxColumn[8].DefaultCellStyle = NewPage.Group1CellStyle[8];
                NewPage.Group1TextBoxColumn[8].HeaderText = "単　価";
                NewPage.Group1TextBoxColumn[8].Name = string.Format("Group1TextBoxColumnUnitPrice{0}", PageCount);
                NewPage.Group1TextBoxColumn[8].ReadOnly = false;
                NewPage.Group1TextBoxColumn[8].Resizable = DataGridViewTriState.False;
                NewPage.Group1TextBoxColumn[8].SortMode = DataGridViewColumnSortMode.NotSortable;
                NewPage.Group1TextBoxColumn[8].Width = 120;

                NewPage.Group1CellStyle[9].Alignment = DataGridViewContentAlignment.MiddleRight;
                NewPage.Group1TextBoxColumn[9].DefaultCellStyle = NewPage.Group1CellStyle[9];
                NewPage.Group1TextBoxColumn[9].HeaderText = "金　額";
                NewPage.Group1TextBoxColumn[9].Name = string.Format("Group1TextBoxColumnPriceValue{0}", PageCount);
                NewPage.Group1TextBoxColumn[9].ReadOnly = false;
                NewPage.Group1TextBoxColumn[9].Resizable = DataGridViewTriState.False;
                NewPage.Group1TextBoxColumn[9].SortMode = DataGridViewColumnSortMode.NotSortable;
                NewPage.Group1TextBoxColumn[9].Width = 150;

                // Columns 10–15 carry per-row data that the user never sees. Code that fills or
                // reads rows has to keep them in step with the visible columns.
                NewPage.Group1TextBoxColumn[10].HeaderText = "元工事番号";
                NewPage.Group1TextBoxColumn[10].Name = string.Format("Group1TextBoxColumnSourceCode{0}", PageCount);
                NewPage.Group1TextBoxColumn[10].ReadOnly = true;
                NewPage.Group1TextBoxColumn[10].Visible = false;
                NewPage.Group1TextBoxColumn[10].Width = 5;

                NewPage.Group1TextBoxColumn[11].HeaderText = "工事台帳行";
                NewPage.Group1TextBoxColumn[11].Name = string.Format("Group1TextBoxColumnLedgerLine{0}", PageCount);
                NewPage.Group1TextBoxColumn[11].ReadOnly = true;
                NewPage.Group1TextBoxColumn[11].Visible = false;
                NewPage.Group1TextBoxColumn[11].Width = 5;

                NewPage.Group1TextBoxColumn[12].HeaderText = "予算書金額";
                NewPage.Group1TextBoxColumn[12].Name = string.Format("Group1TextBoxColumnBudgetValue{0}", PageCount);
                // Columns 12–15 set neither ReadOnly nor Width, so they keep the column defaults.
                // Being hidden, they cannot be edited from the screen anyway.
                NewPage.Group1TextBoxColumn[12].Visible = false;

                NewPage.Group1TextBoxColumn[13].HeaderText = "前回入力値";
                NewPage.Group1TextBoxColumn[13].Name = string.Format("Group1TextBoxColumnPreviousValue{0}", PageCount);
                NewPage.Group1TextBoxColumn[13].Visible = false;

                NewPage.Group1TextBoxColumn[14].HeaderText = "計算対象フラグ";
                NewPage.Group1TextBoxColumn[14].Name = string.Format("Group1TextBoxColumnDataTypeFlag{0}", PageCount);
                NewPage.Group1TextBoxColumn[14].Visible = false;

                NewPage.Group1TextBoxColumn[15].HeaderText = "法定福利費比率";
                NewPage.Group1TextBoxColumn[15].Name = string.Format("Group1TextBoxColumnSWRate{0}", PageCount);
                NewPage.Group1TextBoxColumn[15].Visible = false;

                NewPage.Group1CellDefaultStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                NewPage.Group1CellDefaultStyle.BackColor = SystemColors.Control;
                NewPage.Group1CellDefaultStyle.Font = new Font("ＭＳ 明朝", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
                NewPage.Group1CellDefaultStyle.ForeColor = SystemColors.WindowText;
                NewPage.Group1CellDefaultStyle.SelectionBackColor = SystemColors.Highlight;
                NewPage.Group1CellDefaultStyle.SelectionForeColor = SystemColors.HighlightText;
                NewPage.Group1CellDefaultStyle.WrapMode = DataGridViewTriState.True;

                DataGridViewEX obj2 = NewPage.Group1DataGridView;
                // With both user-add and user-delete turned off, the grid has no new-row
                // placeholder. RowCount therefore equals the rows added by code.
                obj2.AllowUserToAddRows = false;
                obj2.AllowUserToDeleteRows = false;
                obj2.AllowUserToResizeColumns = false;
                obj2.AllowUserToResizeRows = false;
                obj2.BackgroundColor = Color.White;
                obj2.BorderStyle = BorderStyle.Fixed3D;
                // The header style is shared per page, so changing Group1CellDefaultStyle later
                // restyles all headers of this grid.
                obj2.ColumnHeadersDefaultCellStyle = NewPage.Group1CellDefaultStyle;
                obj2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                // The column order here fixes each column's Cells index: 0 is the row number, 1-3
                // hidden keys, 4-9 the visible entry columns, 10-15 hidden ledger and budget data.
                // Handlers that read cells by index depend on this order, so inserting or
                // reordering a column shifts every later index.
                obj2.Columns.AddRange(new DataGridViewColumn[]{NewPage.Group1TextBoxColumn[0],NewPage.Group1TextBoxColumn[1],NewPage.Group1TextBoxColumn[2],NewPage.Group1TextBoxColumn[3],NewPage.Group1TextBoxColumn[4],NewPage.Group1TextBoxColumn[5],NewPage.Group1TextBoxColumn[6],NewPage.Group1TextBoxColumn[7],NewPage.Group1TextBoxColumn[8],NewPage.Group1TextBoxColumn[9],NewPage.Group1TextBoxColumn[10],NewPage.Group1TextBoxColumn[11],NewPage.Group1TextBoxColumn[12],NewPage.Group1TextBoxColumn[13],NewPage.Group1TextBoxColumn[14],NewPage.Group1TextBoxColumn[15]});
                obj2.Location = new Point(8, 20);
                obj2.Name = string.Format("dgvAllDisplay{0}", PageCount);
                // With row headers hidden, RowHeadersWidth 20 has no visible effect unless the
                // headers are shown again.
                obj2.RowHeadersVisible = false;
                obj2.RowHeadersWidth = 20;
                obj2.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
                // 15 rows of 21 px need 315 px, which is more than the grid's 214 px height. Only
                // part of the rows show at once, and the vertical bar scrolls the rest.
                obj2.RowTemplate.Height = 21;
                // Only a vertical scroll bar is given, so columns past the grid width can only be
                // reached by moving the current cell.
                obj2.ScrollBars = ScrollBars.Vertical;
                // CellSelect lets the user select single cells, which the cell enter, validate and
                // value-changed handlers work on.
                obj2.SelectionMode = DataGridViewSelectionMode.CellSelect;
                // The grid spans y 20 to 234 inside the box. The date caption, the date box and
                // the labels below it start at y 234–244, under the grid.
                obj2.Size = new Size(1230, 214);
                obj2.TabIndex = 1;
                obj2.CellEnter += new DataGridViewCellEventHandler(dgvAllDisplay_CellEnter);
                obj2.CellValidated += new DataGridViewCellEventHandler(dgvAllDisplay_CellValidated);
                // The handlers are wired before the rows are added and numbered. As a result,
                // dgvAllDisplay_CellValueChanged also runs for each of the 15 row-number writes to
                // column 0 below.
                obj2.CellValueChanged += new DataGridViewCellEventHandler(dgvAllDisplay_CellValueChanged);
                obj2.KeyDown += new KeyEventHandler(dgvAllDisplay_KeyDown);
                obj2.MouseUp += new MouseEventHandler(dgvAllDisplay_MouseUp);
                // The grid always starts with exactly 15 rows because AllowUserToAddRows and
                // AllowUserToDeleteRows are false; the user cannot grow or shrink it, so any
                // change of row count has to come from code.
                obj2.Rows.Add(15);
                // Numbering must follow Rows.Add, since Rows[i] does not exist before it; the loop
                // bound has to match the 15 rows added, or Rows[i] throws past the end.
                for (int i = 0; i < 15; i++)
                {
                    // Row numbers are stored as strings "1" to "15" in the read-only column 0, so
                    // code reading them back gets text, not an int.
                    obj2.Rows[i].Cells[0].Value = (i + 1).ToString();
                }

                NewPage.Group1Fix[0].BackColor = Color.Cyan;
                NewPage.Group1Fix[0].BorderStyle = BorderStyle.Fixed3D;
                // The date row is a chain: the caption spans 8 to 168, the date box 176 to 296,
                // and the trailing text label starts at 304.
                NewPage.Group1Fix[0].Location = new Point(8, 240);
                NewPage.Group1Fix[0].Name = string.Format("Group1Fix0{0}", PageCount);
                NewPage.Group1Fix[0].Size = new Size(160, 25);
                NewPage.Group1Fix[0].Text = "見積書受取日付";
                NewPage.Group1Fix[0].TextAlign = ContentAlignment.MiddleCenter;

                NewPage.Group1Fix[1].BackColor = Color.White;
                NewPage.Group1Fix[1].Location = new Point(304, 240);
                NewPage.Group1Fix[1].Name = string.Format("Group1Fix1{0}", PageCount);
                NewPage.Group1Fix[1].Size = new Size(202, 25);
                NewPage.Group1Fix[1].Text = "付け提出見積もりによる";
                NewPage.Group1Fix[1].TextAlign = ContentAlignment.MiddleCenter;

                NewPage.Group1Label.BackColor = Color.White;
                NewPage.Group1Label.BorderStyle = BorderStyle.Fixed3D;
                NewPage.Group1Label.Font = new Font("ＭＳ 明朝", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 128);
                // This label spans x 1068 to 1218, which keeps it inside the grid's right edge at
                // 8 + 1230 = 1238. It starts with no text.
                NewPage.Group1Label.Location = new Point(1068, 234);
                NewPage.Group1Label.Name = string.Format("Group1Lable{0}", PageCount);
                NewPage.Group1Label.Size = new Size(150, 22);
                NewPage.Group1Label.Text = string.Empty;
                NewPage.Group1Label.TextAlign = ContentAlignment.MiddleRight;

                NewPage.Group1TextBox.Font = new Font("Century", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
                // IME is disabled because the date box takes plain digits and separators only.
                NewPage.Group1TextBox.ImeMode = ImeMode.Disable;
                // As with the payment boxes, the text box is one pixel higher and two pixels
                // taller than its caption at y 240, so the two line up.
                NewPage.Group1TextBox.Location = new Point(176, 239);
                NewPage.Group1TextBox.Name = string.Format("Group1Value{0}", PageCount);
                NewPage.Group1TextBox.Size = new Size(120, 27);
                // TabIndex 2 puts the date box right after the grid (TabIndex 1) within this group
                // box.
                NewPage.Group1TextBox.TabIndex = 2;
                NewPage.Group1TextBox.Text = string.Empty;
                NewPage.Group1TextBox.TextAlign = HorizontalAlignment.Center;
                NewPage.Group1TextBox.Enter += new EventHandler(txtBoxS001_Enter);
                NewPage.Group1TextBox.TextChanged += new EventHandler(txtBox_TextChanged);
                // Only the date box gets textBoxS002_Validated. The grid's cells are validated
                // through dgvAllDisplay_CellValidated instead.
                NewPage.Group1TextBox.Validated += new EventHandler(textBoxS002_Validated);

                // Anchoring to Bottom and Left keeps the total label at a fixed distance from the
                // box's bottom edge if the box is resized.
                NewPage.Group1CellTotal.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
                NewPage.Group1CellTotal.AutoSize = true;
                NewPage.Group1CellTotal.BackColor = Color.WhiteSmoke;
                NewPage.Group1CellTotal.Font = new Font("ＭＳ Ｐ明朝", 9.75f, FontStyle.Bold);
                NewPage.Group1CellTotal.ForeColor = Color.Black;
                NewPage.Group1CellTotal.Location = new Point(550, 244);
                // Unlike other controls this name carries no PageCount, so every page has a
                // control named "Group1CellTotal"; a search by name across pages finds more than
                // one.
                NewPage.Group1CellTotal.Name = "Group1CellTotal";
                // With AutoSize true the zero width is replaced by the text width once text is
                // set.
                NewPage.Group1CellTotal.Size = new Size(0, 13);
                NewPage.Group1CellTotal.Text = string.Empty;

                NewPage.Group1Button[1].Font = new Font("ＭＳ 明朝", 20.25f, FontStyle.Bold, GraphicsUnit.Point, 128);
                // Both buttons sit in the strip to the right of the grid, between x 1238 and 1290.
                // The up button spans y 85–125 and the down button y 141–181, leaving a 16 px gap
                // between them.
                NewPage.Group1Button[1].Location = new Point(1244, 141);
                // The button names also lack PageCount, so they repeat on every page.
                NewPage.Group1Button[1].Name = "btnDispDown";
                NewPage.Group1Button[1].Size = new Size(40, 40);
                NewPage.Group1Button[1].TabIndex = 47;
                // TabStop is false so the tab order moves through the grid, date box and payment
                // fields without landing on the row buttons.
                NewPage.Group1Button[1].TabStop = false;
                NewPage.Group1Button[1].Text = "▼";
                NewPage.Group1Button[1].UseVisualStyleBackColor = true;
                // The up and down buttons have separate Click handlers, btnDispUp_Click and
                // btnDispDown_Click. Neither is wired to the grid's own events.
                NewPage.Group1Button[1].Click += new EventHandler(btnDispDown_Click);

                NewPage.Group1Button[0].Font = new Font("ＭＳ 明朝", 20.25f, FontStyle.Bold, GraphicsUnit.Point, 128);
                NewPage.Group1Button[0].Location = new Point(1244, 85);
                NewPage.Group1Button[0].Name = "btnDispUp";
                NewPage.Group1Button[0].Size = new Size(40, 40);
                NewPage.Group1Button[0].TabIndex = 46;
                NewPage.Group1Button[0].TabStop = false;
                NewPage.Group1Button[0].Text = "▲";
                NewPage.Group1Button[0].UseVisualStyleBackColor = true;
                NewPage.Group1Button[0].Click += new EventHandler(btnDispUp_Click);
                #endregion
            }
            catch (Exception ex)
            {
                // Like CreateGroup2, layout errors are only logged, and the grid may be left
                // without its rows or handlers.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 発注条件・施工指示事項グループの設定：番号と条件の2列のグリッド。
        /// 先頭行は固定文例（Group4GridStaticString、編集不可）、続く行に条件を入力する。
        /// </summary>
        private void CreateGroup4(ref PurchaseOrderInputPage NewPage, int PageCount, int OrderType)
        {
            try
            {
                // Index 2 of EntryGroupBox is not touched here. This method fills only index 3.
                GroupBoxEx obj = NewPage.EntryGroupBox[3];
                obj.BackColor = Color.White;
                obj.BorderColor = Color.Black;
                obj.Controls.Add(NewPage.Group4DataGridView);
                // The box sits beside the payment-terms box with the same top (314) and height
                // (158), so both bottoms line up at 472. Its left edge is 6 px past the payment
                // box's right edge at 636.
                obj.Location = new Point(642, 314);
                obj.Name = string.Format("PageGroupBoxOrderTermsGroup{0}", PageCount);
                obj.Size = new Size(654, 158);
                obj.TabStop = false;
                // Only an OrderType of exactly 0 selects s_TermsTitle1. Every other value,
                // negative ones included, selects s_TermsTitle2; CreateGroup5 uses the same test
                // in reverse.
                obj.Text = (OrderType == 0) ? s_TermsTitle1 : s_TermsTitle2;

                NewPage.Group4CellStyle[0].Alignment = DataGridViewContentAlignment.MiddleCenter;
                NewPage.Group4TextBoxColumn[0].DefaultCellStyle = NewPage.Group4CellStyle[0];
                NewPage.Group4TextBoxColumn[0].HeaderText = "№";
                NewPage.Group4TextBoxColumn[0].Name = string.Format("Group4TextBoxColumnNo{0}", PageCount);
                // The number column is read-only, so users can edit only the terms text.
                NewPage.Group4TextBoxColumn[0].ReadOnly = true;
                NewPage.Group4TextBoxColumn[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                NewPage.Group4TextBoxColumn[0].Width = 40;

                NewPage.Group4CellStyle[1].Alignment = DataGridViewContentAlignment.MiddleLeft;
                NewPage.Group4TextBoxColumn[1].DefaultCellStyle = NewPage.Group4CellStyle[1];
                NewPage.Group4TextBoxColumn[1].HeaderText = (OrderType == 0) ? s_TermsTitleGrid1 : s_TermsTitleGrid2;
                // MaxInputLength limits what can be typed while editing a cell. It does not cut
                // text that code puts into the cell, such as the fixed sentences below.
                NewPage.Group4TextBoxColumn[1].MaxInputLength = 120;
                NewPage.Group4TextBoxColumn[1].Name = string.Format("Group4TextBoxColumnTerms{0}", PageCount);
                NewPage.Group4TextBoxColumn[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                // The two columns total 40 + 570 = 610 px, which is inside the grid's 638 px width
                // and leaves room for the vertical scroll bar.
                NewPage.Group4TextBoxColumn[1].Width = 570;

                NewPage.Group4CellDefaultStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                NewPage.Group4CellDefaultStyle.BackColor = SystemColors.Control;
                NewPage.Group4CellDefaultStyle.Font = new Font("ＭＳ 明朝", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);

                DataGridViewEX obj2 = NewPage.Group4DataGridView;
                obj2.AllowUserToAddRows = false;
                obj2.AllowUserToDeleteRows = false;
                obj2.AllowUserToResizeColumns = false;
                obj2.AllowUserToResizeRows = false;
                obj2.BackgroundColor = Color.White;
                obj2.ColumnHeadersDefaultCellStyle = NewPage.Group4CellDefaultStyle;
                obj2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                // Column 0 holds the row number and column 1 the terms text. The fill loop below
                // and any handler that uses Cells[0] or Cells[1] depend on this order.
                obj2.Columns.AddRange(new DataGridViewColumn[] { NewPage.Group4TextBoxColumn[0], NewPage.Group4TextBoxColumn[1] });
                obj2.Location = new Point(8, 20);
                obj2.Name = string.Format("dgvTerms{0}", PageCount);
                obj2.RowHeadersVisible = false;
                obj2.RowTemplate.Height = 21;
                obj2.ScrollBars = ScrollBars.Vertical;
                obj2.SelectionMode = DataGridViewSelectionMode.CellSelect;
                // At x 8 and 638 px wide, the grid ends at 646, inside the 654 px box. At y 20 and
                // 130 px high, it ends at 150, inside the 158 px height.
                obj2.Size = new Size(638, 130);
                obj2.TabIndex = 20;
                obj2.CellEnter += new DataGridViewCellEventHandler(dgvTerms_CellEnter);
                // Because CellValueChanged is wired before the rows are filled,
                // dgvTerms_CellValueChanged runs for every number and fixed-sentence write in the
                // loop below.
                obj2.CellValueChanged += new DataGridViewCellEventHandler(dgvTerms_CellValueChanged);
                // 固定文例の後に入力行を10行
                obj2.Rows.Add(Group4GridStaticString.Length + 10);
                // RowCount matches the rows just added only because AllowUserToAddRows is false
                // above. Otherwise the new-row placeholder would add one more row to the loop.
                for (int i = 0; i < obj2.RowCount; i++)
                {
                    // Row numbers are stored as strings, "1" up to the row count, just as in the
                    // line-item grid.
                    obj2.Rows[i].Cells[0].Value = (i + 1).ToString();
                    if (i < Group4GridStaticString.Length)
                    {
                        obj2.Rows[i].Cells[1].Value = Group4GridStaticString[i];
                        // Making the whole row read-only locks both its cells. The sentence in
                        // column 1 cannot be edited, while the rows after the fixed ones stay
                        // editable.
                        obj2.Rows[i].ReadOnly = true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 指示事項グループの設定：主任技術者・安全衛生責任者の選択と作業員数（発注書の場合のみ表示）
        /// </summary>
        private void CreateGroup5(ref PurchaseOrderInputPage NewPage, int PageCount, int OrderType)
        {
            try
            {
                // The box uses index 4 of EntryGroupBox. Each of the four layout methods touches a
                // different index of that array.
                GroupBoxEx obj = NewPage.EntryGroupBox[4];
                obj.BackColor = Color.White;
                obj.BorderColor = Color.Black;
                obj.Controls.AddRange(NewPage.Group5Fix);
                obj.Controls.AddRange(NewPage.Group5ComboBox);
                obj.Controls.Add(NewPage.Group5TextBox);
                // y 478 is 6 px below the bottom of the payment and terms boxes (314 + 158 = 472).
                // The width of 1290 matches the line-item box.
                obj.Location = new Point(6, 478);
                obj.Name = string.Format("PageGroupBoxEtcGroup{0}", PageCount);
                obj.Size = new Size(1290, 60);
                obj.TabStop = false;
                obj.Text = "施工体制";
                // The box is hidden when OrderType is 0. Its controls are still laid out, named
                // and wired even while it is hidden.
                obj.Visible = (OrderType != 0);

                // FixText and ComboName hold 4 and 2 entries. Group5Fix therefore may have at most
                // 4 labels and Group5ComboBox at most 2; a longer array would throw on FixText[i]
                // or ComboName[i], and that error is only logged.
                string[] FixText = { "主任技術者", "安全衛生責任者", "作業員数", "名" };
                string[] ComboName = { "Group5TextBoxLeadEngineer", "Group5TextBoxSafetyOfficer" };
                for (int i = 0; i < NewPage.Group5Fix.Length; i++)
                {
                    Label lbl = NewPage.Group5Fix[i];
                    // Labels 0–2 are cyan captions with a 3D border. Label 3, the "名" unit after
                    // the worker count, is plain white with no border.
                    lbl.BackColor = (i < 3) ? Color.Cyan : Color.White;
                    lbl.BorderStyle = (i < 3) ? BorderStyle.Fixed3D : BorderStyle.None;
                    // Labels are spaced 380 px apart: i = 0, 1, 2, 3 gives x 8, 388, 768 and 1148.
                    // The last one is moved again after the loop.
                    lbl.Location = new Point(8 + i * 380, 24);
                    lbl.Name = string.Format("Group5Fix{0}_{1}", i, PageCount);
                    // The captions are 140 px wide and the unit label 30 px.
                    lbl.Size = new Size((i < 3) ? 140 : 30, 25);
                    lbl.Text = FixText[i];
                    lbl.TextAlign = ContentAlignment.MiddleCenter;
                }
                // This must run after the loop, which would otherwise leave the unit label at
                // 1148. At 1018 it sits 8 px after the worker-count box, which ends at 910 + 100 =
                // 1010.
                NewPage.Group5Fix[3].Location = new Point(1018, 24);
                for (int i = 0; i < NewPage.Group5ComboBox.Length; i++)
                {
                    ComboBox cmb = NewPage.Group5ComboBox[i];
                    cmb.Font = new Font("ＭＳ 明朝", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
                    // Each combo sits 2 px right of its caption. For i = 0, 1 that gives x 150 and
                    // 530, against caption ends of 148 and 528. At 220 px wide they end at 370 and
                    // 750, before the next captions at 388 and 768.
                    cmb.Location = new Point(150 + i * 380, 24);
                    // For PageCount 1 the names are "Group5TextBoxLeadEngineer1" and
                    // "Group5TextBoxSafetyOfficer1".
                    cmb.Name = string.Format("{0}{1}", ComboName[i], PageCount);
                    cmb.Size = new Size(220, 24);
                    // The combos take TabIndex 21 and 22 and the worker-count box takes 23, so Tab
                    // moves left to right after the terms grid (20).
                    cmb.TabIndex = 21 + i;
                    // The combo boxes share the page's Enter and TextChanged handlers but get no
                    // Validated handler here.
                    cmb.Enter += new EventHandler(txtBoxS001_Enter);
                    cmb.TextChanged += new EventHandler(txtBox_TextChanged);
                }
                NewPage.Group5TextBox.Font = new Font("ＭＳ 明朝", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
                NewPage.Group5TextBox.ImeMode = ImeMode.Disable;
                // x 910 starts the box 2 px after the third caption, which spans 768 to 908.
                NewPage.Group5TextBox.Location = new Point(910, 24);
                // Four characters allow worker counts of up to 9999 in digits.
                NewPage.Group5TextBox.MaxLength = 4;
                NewPage.Group5TextBox.Name = string.Format("Group5TextBoxWokers{0}", PageCount);
                NewPage.Group5TextBox.Size = new Size(100, 25);
                NewPage.Group5TextBox.TabIndex = 23;
                NewPage.Group5TextBox.TextAlign = HorizontalAlignment.Right;
                NewPage.Group5TextBox.Enter += new EventHandler(txtBoxS001_Enter);
                // Like the combos, this box is wired only for Enter and TextChanged. No Validated
                // handler checks the worker count in this method.
                NewPage.Group5TextBox.TextChanged += new EventHandler(txtBox_TextChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
		#endregion
        #endregion
    }
}
