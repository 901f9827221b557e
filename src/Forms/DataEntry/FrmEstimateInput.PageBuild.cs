/*
 * Builds and tears down the detail-entry tab pages of the estimate form. BuildNewPage fills a
 * caller-supplied EstimateInputPage with a new TabPage, a DataGridViewEX grid, labels and columns,
 * lays the page out one of two ways depending on the tab category, and wires the grid to the same
 * handlers as dgvEntryData. SetRowClearData blanks one grid row and zeroes its key columns.
 * LineReNumbering and LineReNumberingAlphaCharacter rewrite the first column of a grid as numbers
 * or as letters. TabRemove deletes the selected page and the row that points to it in its parent
 * page's grid, renumbers that parent grid, then selects the parent tab and recomputes the counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using ProcessManagement.Common;
using ProcessManagement.Forms.CustomControls;



namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// [明細書]一覧画面クラス
    /// </summary>
    public partial class FrmEstimateInput : Form{
        /// <summary>
        /// 明細書入力ページ作成
        /// </summary>
        /// <param name="CotegoryFlg">タブ種類(中項目ページ/小項目ページ)</param>
        /// <param name="newpage">入力ページ</param>
        /// <param name="ipagecnt">ページ番号</param>
        public void BuildNewPage(CommonDefine.TabCotegory CotegoryFlg, ref EstimateInputPage newpage, int ipagecnt){
            // Any exception raised while building is logged by the catch at the end and not
            // rethrown, so the method returns normally and the caller cannot tell from the call
            // whether newpage was fully built.
            try{

                //タブコントロール生成
                newpage.EntryTab = new TabPage();
                //予めnewしておく
                newpage.EntryDGV = new DataGridViewEX();
                //予めnewしておく
                for (int i = 0; i < newpage.EntryCellStyle.Length; i++)
                {
                    // The caller sizes these arrays, and each loop fills whatever length it finds.
                    // The code below indexes EntryCellStyle up to 5, EnrtyTextBoxColumn up to 16,
                    // EnrtyCheckBoxColumn at 0 and EntryLabel up to 4, so shorter arrays raise
                    // IndexOutOfRangeException, which ends up in the catch.
                    newpage.EntryCellStyle[i] = new DataGridViewCellStyle();
                }
                //予めnewしておく
                for (int i = 0; i < newpage.EnrtyTextBoxColumn.Length; i++)
                {
                    // All text column slots are created even for Item pages, which add only
                    // columns 0 to 14 to the grid. Columns 15 and 16 are still configured further
                    // down but are not attached on those pages.
                    newpage.EnrtyTextBoxColumn[i] = new System.Windows.Forms.DataGridViewTextBoxColumn();
                }
                //予めnewしておく
                for (int i = 0; i < newpage.EnrtyCheckBoxColumn.Length; i++)
                {
                    // Only the first checkbox column is used, and only Item pages add it to their
                    // grid.
                    newpage.EnrtyCheckBoxColumn[i] = new System.Windows.Forms.DataGridViewCheckBoxColumn();
                }
                //予めnewしておく
                for (int i = 0; i < newpage.EntryLabel.Length; i++)
                {
                    newpage.EntryLabel[i] = new Label();
                }
                // The tab's layout is suspended and the grid is put in initialization mode so the
                // many property sets below don't each trigger layout work. Both are closed again
                // just before the catch.
                newpage.EntryTab.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(newpage.EntryDGV)).BeginInit();
                // The page number is appended to every generated name so controls on different
                // pages get different names. For page 3 the tab is named staticTabName followed by
                // "3".
                string strTabName = staticTabName +ipagecnt.ToString();
                newpage.EntryTab.BackColor = System.Drawing.Color.WhiteSmoke;
                // Labels are added in reverse index order and the grid last. Controls added
                // earlier sit higher in the z-order, so label 4 ends up on top and the grid lies
                // beneath every label where they overlap.
                newpage.EntryTab.Controls.Add(newpage.EntryLabel[4]);
                newpage.EntryTab.Controls.Add(newpage.EntryLabel[3]);
                newpage.EntryTab.Controls.Add(newpage.EntryLabel[2]);
                newpage.EntryTab.Controls.Add(newpage.EntryLabel[1]);
                newpage.EntryTab.Controls.Add(newpage.EntryLabel[0]);
                newpage.EntryTab.Controls.Add(newpage.EntryDGV);
                // GDI character set 128 is Shift-JIS, which the Japanese font and captions need.
                newpage.EntryTab.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                newpage.EntryTab.Location = new System.Drawing.Point(4, 4);
                newpage.EntryTab.Name = strTabName;
                newpage.EntryTab.Padding = new System.Windows.Forms.Padding(3);
                newpage.EntryTab.Size = new System.Drawing.Size(1286, 496);
                newpage.EntryTab.TabIndex = 0;
                // The visible caption is the tab name followed by one full-width space.
                newpage.EntryTab.Text = strTabName + "　";
                newpage.EntryLabel[0].Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
                newpage.EntryLabel[0].BackColor = System.Drawing.Color.White;
                newpage.EntryLabel[0].BorderStyle = BorderStyle.Fixed3D;
                newpage.EntryLabel[0].ForeColor = System.Drawing.Color.Black;
                // Labels 0 and 1 sit side by side on the bottom edge: label 0 spans x 702 to 942,
                // and label 1 starts at 942. Both are anchored bottom-left, so they follow the
                // bottom edge when the tab is resized.
                newpage.EntryLabel[0].Location = new System.Drawing.Point(702, 471);
                newpage.EntryLabel[0].Name = "newpage.EntryLabel[0]";
                newpage.EntryLabel[0].Size = new System.Drawing.Size(240, 21);
                newpage.EntryLabel[0].TabIndex = 2;
                newpage.EntryLabel[0].Text = "ページ計";
                newpage.EntryLabel[0].TextAlign = System.Drawing.ContentAlignment.BottomCenter;
                newpage.EntryLabel[1].Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
                newpage.EntryLabel[1].BackColor = System.Drawing.Color.White;
                newpage.EntryLabel[1].BorderStyle = BorderStyle.Fixed3D;
                newpage.EntryLabel[1].ForeColor = System.Drawing.Color.Black;
                newpage.EntryLabel[1].Location = new System.Drawing.Point(942, 471);
                // This name has no page number appended, so label 1 has the same name on every
                // page.
                newpage.EntryLabel[1].Name = "label4";
                newpage.EntryLabel[1].Size = new System.Drawing.Size(150, 21);
                newpage.EntryLabel[1].TabIndex = 3;
                // Label 1 gets no text while the page is built.
                newpage.EntryLabel[1].TextAlign = System.Drawing.ContentAlignment.BottomRight;
                newpage.EntryLabel[2].Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                newpage.EntryLabel[2].BackColor = System.Drawing.Color.White;
                newpage.EntryLabel[2].BorderStyle = BorderStyle.Fixed3D;
                newpage.EntryLabel[2].Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                newpage.EntryLabel[2].ForeColor = System.Drawing.Color.Black;
                // Labels 2 and 3 both start at the position of the form's label2 and overlap until
                // the category checks below either hide label 3 or move label 2.
                newpage.EntryLabel[2].Location = label2.Location;
                newpage.EntryLabel[2].Name = "label2" + ipagecnt.ToString();
                newpage.EntryLabel[2].Size = new System.Drawing.Size(300, 25);
                newpage.EntryLabel[2].TabIndex = 27;
                newpage.EntryLabel[2].Text = "";
                newpage.EntryLabel[2].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                newpage.EntryLabel[3].Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                newpage.EntryLabel[3].BackColor = System.Drawing.Color.White;
                newpage.EntryLabel[3].BorderStyle = BorderStyle.Fixed3D;
                newpage.EntryLabel[3].Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                newpage.EntryLabel[3].ForeColor = System.Drawing.Color.Black;
                newpage.EntryLabel[3].Location = label2.Location;
                newpage.EntryLabel[3].Name = "label5" + ipagecnt.ToString();
                newpage.EntryLabel[3].Size = new System.Drawing.Size(300, 25);
                newpage.EntryLabel[3].TabIndex = 27;
                newpage.EntryLabel[3].Text = "";
                newpage.EntryLabel[3].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                newpage.EntryLabel[4].Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
                newpage.EntryLabel[4].AutoSize = true;
                newpage.EntryLabel[4].BackColor = System.Drawing.Color.WhiteSmoke;
                newpage.EntryLabel[4].Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                newpage.EntryLabel[4].ForeColor = System.Drawing.Color.Black;
                // Label 4 is auto-sized, so the 42x13 size set here is replaced by the size of its
                // text once text is assigned.
                newpage.EntryLabel[4].Location = new System.Drawing.Point(100, 476);
                newpage.EntryLabel[4].Name = "lblCellTotal" + ipagecnt.ToString();
                newpage.EntryLabel[4].Size = new System.Drawing.Size(42, 13);
                newpage.EntryLabel[4].TabIndex = 28;
                newpage.EntryLabel[4].Text = "";
                newpage.EntryLabel[4].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // Component pages hide label 3, leaving only label 2 at label2's position.
                if(CotegoryFlg == CommonDefine.TabCotegory.Component){
                    newpage.EntryLabel[3].Visible = false;
                }
                // Item pages keep label 3 at label2's position and move label 2 to its right. With
                // label 3 at 300 pixels wide, label 2 goes to x 310 on label2's row; that x is
                // measured from the tab's left edge, not from label 3.
                if (CotegoryFlg == CommonDefine.TabCotegory.Item){
                    newpage.EntryLabel[2].Location 
                        = new System.Drawing.Point(newpage.EntryLabel[3].Width+10, label2.Location.Y);
                }
                // Users cannot add, delete or resize rows in the grid directly; row changes are
                // made from code, as TabRemove does.
                newpage.EntryDGV.AllowUserToAddRows = false;
                newpage.EntryDGV.AllowUserToDeleteRows = false;
                newpage.EntryDGV.AllowUserToResizeRows = false;
                newpage.EntryDGV.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                                            | AnchorStyles.Left)
                                            | AnchorStyles.Right)));
                newpage.EntryDGV.BackgroundColor = System.Drawing.Color.White;
                newpage.EntryDGV.BorderStyle = BorderStyle.Fixed3D;

                // Style 0 is the column header style: bold, centred and wrapping. Wrapping lets
                // two-line captions such as the checkbox column's fit inside the fixed 40-pixel
                // header height.
                newpage.EntryCellStyle[0].Alignment 
                                            = DataGridViewContentAlignment.MiddleCenter;
                newpage.EntryCellStyle[0].BackColor = SystemColors.Control;
                newpage.EntryCellStyle[0].Font 
                        = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                newpage.EntryCellStyle[0].ForeColor = SystemColors.WindowText;
                newpage.EntryCellStyle[0].SelectionBackColor = SystemColors.Highlight;
                newpage.EntryCellStyle[0].SelectionForeColor = SystemColors.HighlightText;
                newpage.EntryCellStyle[0].WrapMode = DataGridViewTriState.True;
                newpage.EntryDGV.ColumnHeadersDefaultCellStyle = newpage.EntryCellStyle[0];
                newpage.EntryDGV.ColumnHeadersHeight = 40;
                newpage.EntryDGV.ColumnHeadersHeightSizeMode 
                            = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                // Component grids get all 17 text columns. Item grids get text columns 0 to 14
                // followed by the checkbox column, which therefore sits at grid index 15.
                if (CotegoryFlg == CommonDefine.TabCotegory.Component){
                    // Columns are added here and configured further down. The grid holds these
                    // same column objects, so the later settings still take effect.
                    newpage.EntryDGV.Columns.AddRange(new DataGridViewColumn[] {
                        newpage.EnrtyTextBoxColumn[0],
                        newpage.EnrtyTextBoxColumn[1],
                        newpage.EnrtyTextBoxColumn[2],
                        newpage.EnrtyTextBoxColumn[3],
                        newpage.EnrtyTextBoxColumn[4],
                        newpage.EnrtyTextBoxColumn[5],
                        newpage.EnrtyTextBoxColumn[6],
                        newpage.EnrtyTextBoxColumn[7],
                        newpage.EnrtyTextBoxColumn[8],
                        newpage.EnrtyTextBoxColumn[9],
                        newpage.EnrtyTextBoxColumn[10],
                        newpage.EnrtyTextBoxColumn[11],
                        newpage.EnrtyTextBoxColumn[12],
                        newpage.EnrtyTextBoxColumn[13],
                        newpage.EnrtyTextBoxColumn[14],
                        newpage.EnrtyTextBoxColumn[15],
                        newpage.EnrtyTextBoxColumn[16],});
                }else if (CotegoryFlg == CommonDefine.TabCotegory.Item){
                    newpage.EntryDGV.Columns.AddRange(new DataGridViewColumn[] {
                        newpage.EnrtyTextBoxColumn[0],
                        newpage.EnrtyTextBoxColumn[1],
                        newpage.EnrtyTextBoxColumn[2],
                        newpage.EnrtyTextBoxColumn[3],
                        newpage.EnrtyTextBoxColumn[4],
                        newpage.EnrtyTextBoxColumn[5],
                        newpage.EnrtyTextBoxColumn[6],
                        newpage.EnrtyTextBoxColumn[7],
                        newpage.EnrtyTextBoxColumn[8],
                        newpage.EnrtyTextBoxColumn[9],
                        newpage.EnrtyTextBoxColumn[10],
                        newpage.EnrtyTextBoxColumn[11],
                        newpage.EnrtyTextBoxColumn[12],
                        newpage.EnrtyTextBoxColumn[13],
                        newpage.EnrtyTextBoxColumn[14],
                        newpage.EnrtyCheckBoxColumn[0]});
                }
                // The grid takes the position of the form's dgvEntryData so each new page lines up
                // with that grid.
                newpage.EntryDGV.Location = dgvEntryData.Location;
                newpage.EntryDGV.Name = staticGridDataViewName + ipagecnt.ToString();
                // Row headers are hidden, so the width of 20 only matters if they are shown later.
                newpage.EntryDGV.RowHeadersVisible = false;
                newpage.EntryDGV.RowHeadersWidth = 20;
                newpage.EntryDGV.RowHeadersWidthSizeMode 
                                            = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
                newpage.EntryDGV.RowTemplate.Height = 21;
                newpage.EntryDGV.SelectionMode = DataGridViewSelectionMode.CellSelect;
                // Component grids are 423 pixels tall and Item grids 419, both 1280 wide.
                if (CotegoryFlg == CommonDefine.TabCotegory.Component){
                    newpage.EntryDGV.Size = new System.Drawing.Size(1280, 423);
                }else{
                    newpage.EntryDGV.Size = new System.Drawing.Size(1280, 419);
                }
                newpage.EntryDGV.TabIndex = 1;
                // Every page grid is wired to the same handler methods as dgvEntryData, so those
                // handlers are shared by all pages. In each call, sender is the page grid that
                // raised the event.
                newpage.EntryDGV.CellClick += 
                                new DataGridViewCellEventHandler(dgvEntryData_CellClick);
                newpage.EntryDGV.CellDoubleClick += 
                                new DataGridViewCellEventHandler(dgvEntryData_CellDoubleClick);
                newpage.EntryDGV.CellEnter += 
                                new DataGridViewCellEventHandler(dgvEntryData_CellEnter);
                newpage.EntryDGV.CellMouseClick += 
                                new DataGridViewCellMouseEventHandler(dgvEntryData_CellMouseClick);
                newpage.EntryDGV.CellValidated += 
                                new DataGridViewCellEventHandler(dgvEntryData_CellValidated);
                newpage.EntryDGV.CellValueChanged += 
                                new DataGridViewCellEventHandler(dgvEntryData_CellValueChanged);
                newpage.EntryDGV.CurrentCellChanged += 
                                new System.EventHandler(dgvEntryData_CurrentCellChanged);
                newpage.EntryDGV.Scroll += new ScrollEventHandler(dgvEntryData_Scroll);
                newpage.EntryDGV.SelectionChanged += 
                                new System.EventHandler(dgvEntryData_SelectionChanged);
                newpage.EntryDGV.KeyDown += 
                                new System.Windows.Forms.KeyEventHandler(dgvEntryData_KeyDown);
                newpage.EntryDGV.MouseUp += new MouseEventHandler(dgvEntryData_MouseUp);
                newpage.EntryCellStyle[1].Alignment 
                                            = DataGridViewContentAlignment.MiddleCenter;
                // Column 0 holds the row label written by LineReNumbering and
                // LineReNumberingAlphaCharacter. It is read-only so only that code sets it.
                newpage.EnrtyTextBoxColumn[0].Frozen = true;
                newpage.EnrtyTextBoxColumn[0].AutoSizeMode 
                                            = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                newpage.EnrtyTextBoxColumn[0].DefaultCellStyle = newpage.EntryCellStyle[1];
                newpage.EnrtyTextBoxColumn[0].HeaderText = "№";
                // The int is joined as text, giving staticColumnName, then the column index, then
                // the page number. Column 8 on page 3, for example, ends in "83".
                newpage.EnrtyTextBoxColumn[0].Name = staticColumnName + 0 + ipagecnt.ToString();
                newpage.EnrtyTextBoxColumn[0].ReadOnly = true;
                newpage.EnrtyTextBoxColumn[0].SortMode 
                                            = DataGridViewColumnSortMode.NotSortable;
                // Width comes from the form's s_NoteLength rather than a literal, and AutoSizeMode
                // None keeps it fixed at that value.
                newpage.EnrtyTextBoxColumn[0].Width = s_NoteLength;
                newpage.EnrtyTextBoxColumn[1].HeaderText = "工事コード";
                newpage.EnrtyTextBoxColumn[1].Name = staticColumnName + 1 + ipagecnt.ToString();
                newpage.EnrtyTextBoxColumn[1].ReadOnly = true;
                // Hidden key column. SetRowClearData resets columns 1 to 5 to "0".
                newpage.EnrtyTextBoxColumn[1].Visible = false;
                // Columns 2 to 5 are hidden read-only key columns like column 1.
                // LineReNumberingAlphaCharacter gives a row a letter only when column 3 holds a
                // non-null numeric value.
                newpage.EnrtyTextBoxColumn[2].HeaderText = "ページ番号";
                newpage.EnrtyTextBoxColumn[2].Name = staticColumnName + 2 + ipagecnt.ToString();
                newpage.EnrtyTextBoxColumn[2].ReadOnly = true;
                newpage.EnrtyTextBoxColumn[2].Visible = false;
                newpage.EnrtyTextBoxColumn[3].HeaderText = "構成キー";
                newpage.EnrtyTextBoxColumn[3].Name = staticColumnName + 3 + ipagecnt.ToString();
                newpage.EnrtyTextBoxColumn[3].ReadOnly = true;
                newpage.EnrtyTextBoxColumn[3].Visible = false;
                newpage.EnrtyTextBoxColumn[4].HeaderText = "工種キー";
                newpage.EnrtyTextBoxColumn[4].Name = staticColumnName + 4 + ipagecnt.ToString();
                newpage.EnrtyTextBoxColumn[4].ReadOnly = true;
                newpage.EnrtyTextBoxColumn[4].Visible = false;
                newpage.EnrtyTextBoxColumn[5].HeaderText = "規格・寸法キー";
                newpage.EnrtyTextBoxColumn[5].Name = staticColumnName + 5 + ipagecnt.ToString();
                newpage.EnrtyTextBoxColumn[5].ReadOnly = true;
                newpage.EnrtyTextBoxColumn[5].Visible = false;
                // Setting Frozen on a DataGridView column also freezes every column to its left,
                // so columns 0 to 7 (with 1 to 5 hidden) stay in place during horizontal
                // scrolling.
                newpage.EnrtyTextBoxColumn[6].Frozen = true;
                newpage.EnrtyTextBoxColumn[6].HeaderText = "名　　称";
                newpage.EnrtyTextBoxColumn[6].Name = staticColumnName + 6 + ipagecnt.ToString();
                // Columns 6 to 12 are the only editable ones; every other column is read-only.
                newpage.EnrtyTextBoxColumn[6].ReadOnly = false;
                newpage.EnrtyTextBoxColumn[6].SortMode 
                                            = DataGridViewColumnSortMode.NotSortable;
                newpage.EnrtyTextBoxColumn[6].Width = 280;
                newpage.EnrtyTextBoxColumn[7].Frozen = true;
                newpage.EnrtyTextBoxColumn[7].HeaderText = "品質・形状・寸法";
                newpage.EnrtyTextBoxColumn[7].Name = staticColumnName + 7 + ipagecnt.ToString();
                newpage.EnrtyTextBoxColumn[7].ReadOnly = false;
                newpage.EnrtyTextBoxColumn[7].SortMode 
                                            = DataGridViewColumnSortMode.NotSortable;
                newpage.EnrtyTextBoxColumn[7].Width = 280;
                newpage.EntryCellStyle[2].Alignment 
                                            = DataGridViewContentAlignment.MiddleRight;
                // N2 shows two decimals with group separators, e.g. a value of 1234.5 is displayed
                // as 1,234.50. The format applies only when the cell value is numeric, so strings
                // such as the "" written by SetRowClearData are shown as they are. A null
                // NullValue makes null cells display blank.
                newpage.EntryCellStyle[2].Format = "N2";
                newpage.EntryCellStyle[2].NullValue = null;
                newpage.EnrtyTextBoxColumn[8].DefaultCellStyle = newpage.EntryCellStyle[2];
                newpage.EnrtyTextBoxColumn[8].HeaderText = "数　量";
                newpage.EnrtyTextBoxColumn[8].Name = staticColumnName + 8 + ipagecnt.ToString();
                newpage.EnrtyTextBoxColumn[8].ReadOnly = false;
                newpage.EnrtyTextBoxColumn[8].SortMode 
                                            = DataGridViewColumnSortMode.NotSortable;
                newpage.EnrtyTextBoxColumn[8].Width = 120;
                newpage.EntryCellStyle[3].Alignment 
                                            = DataGridViewContentAlignment.MiddleCenter;
                // The unit column uses its own centred style with no number format.
                newpage.EnrtyTextBoxColumn[9].DefaultCellStyle = newpage.EntryCellStyle[3];
                newpage.EnrtyTextBoxColumn[9].HeaderText = "単　位";
                newpage.EnrtyTextBoxColumn[9].Name = staticColumnName + 9 + ipagecnt.ToString();
                newpage.EnrtyTextBoxColumn[9].ReadOnly = false;
                newpage.EnrtyTextBoxColumn[9].SortMode 
                                            = DataGridViewColumnSortMode.NotSortable;
                newpage.EnrtyTextBoxColumn[9].Width = 80;
                newpage.EntryCellStyle[4].Alignment 
                                            = DataGridViewContentAlignment.MiddleRight;
                newpage.EntryCellStyle[4].Format = "N2";
                newpage.EntryCellStyle[4].NullValue = null;
                newpage.EnrtyTextBoxColumn[10].DefaultCellStyle = newpage.EntryCellStyle[4];
                newpage.EnrtyTextBoxColumn[10].HeaderText = "単　価";
                newpage.EnrtyTextBoxColumn[10].Name = staticColumnName + 10 + ipagecnt.ToString();
                newpage.EnrtyTextBoxColumn[10].ReadOnly = false;
                newpage.EnrtyTextBoxColumn[10].SortMode 
                                            = DataGridViewColumnSortMode.NotSortable;
                newpage.EnrtyTextBoxColumn[10].Width = 120;
                newpage.EntryCellStyle[5].Alignment 
                                            = DataGridViewContentAlignment.MiddleRight;
                // N0 shows the amount with no decimals and with group separators, e.g. 1234.4 is
                // displayed as 1,234.
                newpage.EntryCellStyle[5].Format = "N0";
                newpage.EntryCellStyle[5].NullValue = null;
                newpage.EnrtyTextBoxColumn[11].DefaultCellStyle = newpage.EntryCellStyle[5];
                newpage.EnrtyTextBoxColumn[11].HeaderText = "金　額";
                newpage.EnrtyTextBoxColumn[11].Name = staticColumnName + 11 + ipagecnt.ToString();
                newpage.EnrtyTextBoxColumn[11].ReadOnly = false;
                newpage.EnrtyTextBoxColumn[11].SortMode 
                                            = DataGridViewColumnSortMode.NotSortable;
                newpage.EnrtyTextBoxColumn[11].Width = 150;
                newpage.EnrtyTextBoxColumn[12].HeaderText = "備　考";
                newpage.EnrtyTextBoxColumn[12].Name = staticColumnName + 12 + ipagecnt.ToString();
                newpage.EnrtyTextBoxColumn[12].ReadOnly = false;
                newpage.EnrtyTextBoxColumn[12].SortMode 
                                            = DataGridViewColumnSortMode.NotSortable;
                newpage.EnrtyTextBoxColumn[12].Width = 166;
                newpage.EnrtyTextBoxColumn[13].HeaderText = "協力会社コード";
                newpage.EnrtyTextBoxColumn[13].Name = staticColumnName + 13 + ipagecnt.ToString();
                // The company code stays hidden, while the company name in column 14 is shown
                // read-only.
                newpage.EnrtyTextBoxColumn[13].ReadOnly = true;
                newpage.EnrtyTextBoxColumn[13].Visible = false;
                newpage.EnrtyTextBoxColumn[14].HeaderText = "協力会社";
                newpage.EnrtyTextBoxColumn[14].Name = staticColumnName + 14 + ipagecnt.ToString();
                newpage.EnrtyTextBoxColumn[14].ReadOnly = true;
                newpage.EnrtyTextBoxColumn[14].SortMode 
                                            = DataGridViewColumnSortMode.NotSortable;
                newpage.EnrtyTextBoxColumn[14].Width = 240;
                // Columns 15 and 16 are hidden flag columns that only Component grids contain. On
                // Item pages they are configured here but never added.
                newpage.EnrtyTextBoxColumn[15].HeaderText = "自社経費フラグ";
                newpage.EnrtyTextBoxColumn[15].Name = staticColumnName + 15 + ipagecnt.ToString();
                newpage.EnrtyTextBoxColumn[15].ReadOnly = true;
                newpage.EnrtyTextBoxColumn[15].SortMode 
                                            = DataGridViewColumnSortMode.NotSortable;
                newpage.EnrtyTextBoxColumn[15].Visible = false;
                newpage.EnrtyTextBoxColumn[16].HeaderText = "入力フラグ";
                newpage.EnrtyTextBoxColumn[16].Name = staticColumnName + 16 + ipagecnt.ToString();
                newpage.EnrtyTextBoxColumn[16].ReadOnly = true;
                newpage.EnrtyTextBoxColumn[16].SortMode 
                                            = DataGridViewColumnSortMode.NotSortable;
                newpage.EnrtyTextBoxColumn[16].Visible = false;
                // Only Item pages carry the checkbox column.
                if (CotegoryFlg == CommonDefine.TabCotegory.Item){
                    newpage.EnrtyCheckBoxColumn[0].AutoSizeMode 
                                            = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                    newpage.EnrtyCheckBoxColumn[0].HeaderText = "小項目\n登録";
                    // The checkbox column gets index "16" in its name, the same pattern as text
                    // column 16. Item grids do not contain that text column.
                    newpage.EnrtyCheckBoxColumn[0].Name = staticColumnName + "16"+ ipagecnt.ToString();
                    // The column is read-only for users. SetRowClearData also marks every checkbox
                    // cell of a cleared row read-only.
                    newpage.EnrtyCheckBoxColumn[0].ReadOnly = true;
                    newpage.EnrtyCheckBoxColumn[0].Width = 50;
                    // On Item grids, Columns[15] is the checkbox column because it was added right
                    // after text columns 0 to 14. The smaller 8-point font helps its two-line
                    // header fit in the 40-pixel header row.
                    newpage.EntryDGV.Columns[15].HeaderCell.Style.Font 
                        = new System.Drawing.Font("ＭＳ 明朝", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                }
                // ResumeLayout(false) skips the immediate layout pass, and PerformLayout then runs
                // one pass with all settings in place.
                newpage.EntryTab.ResumeLayout(false);
                newpage.EntryTab.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(newpage.EntryDGV)).EndInit();
                // The form lays itself out once more.
                this.PerformLayout();
            }catch(Exception ex){
                // Failures are only logged, with the exception message and the name from
                // GetMethodName(1).
                logger.ErrorFormat("システムエラー：{0}：{1}"
                                    , CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// 行初期化
        /// </summary>
        /// <param name="dgvControl">明細書入力グリッド</param>
        /// <param name="iIndex">行番号</param>
        private void SetRowClearData(DataGridViewEX dgvControl, int iIndex){
            // Cells are matched by exact runtime type with Equals, so a cell of a class derived
            // from these two types is neither blanked nor locked.
            foreach(DataGridViewCell dgvRow in dgvControl.Rows[iIndex].Cells){
                if(dgvRow.GetType().Equals(typeof(System.Windows.Forms.DataGridViewTextBoxCell))){
                    // Text cells are blanked with an empty string, not null.
                    dgvRow.Value = "";
                }
                if(dgvRow.GetType().Equals(typeof(System.Windows.Forms.DataGridViewCheckBoxCell))){
                    // Checkbox cells keep their value and are only made read-only.
                    dgvRow.ReadOnly = true;
                }
            }
            // These assignments come after the blanking loop, so they override the "" it wrote to
            // columns 1 to 5. iIndex must be a valid row index, or Rows[iIndex] throws.
            dgvControl[1, iIndex].Value = "0";
            dgvControl[2, iIndex].Value = "0";
            dgvControl[3, iIndex].Value = "0";
            dgvControl[4, iIndex].Value = "0";
            dgvControl[5, iIndex].Value = "0";
        }

        /// <summary>
        /// 行連番変更(A~Z)
        /// </summary>
        /// <param name="dgvControl">明細書入力グリッド</param>
        private void LineReNumberingAlphaCharacter(DataGridViewEX dgvControl){
            //アルファベット(Z)が切り替わる用のカウンタ
            int iLine = 0;
            //行再設定
            foreach (DataGridViewRow dgvRow in dgvControl.Rows){
                //無効行でない、構成キーがnullでない、登録されてる
                if(ChkGridLineEffectiveness(dgvRow, true) && 
                    !CommonMotions.chkObjectIsNull(dgvRow.Cells[3].Value) && 
                    CommonMotions.chkNumeric(dgvRow.Cells[3].Value, false)){
                    //アルファベットに変換したのを格納
                    dgvRow.Cells[0].Value = CommonMotions.cnvNumberToAlphaCharacter(iLine);
                    //カウンタを+1
                    iLine++;
                }
            }
        }

        /// <summary>
        /// 行連番変更
        /// </summary>
        /// <param name="dgvControl">明細書入力グリッド</param>
        private void LineReNumbering(DataGridViewEX dgvControl){
            //行番号用のカウンタ
            int iLine = 1;
            //行再設定
            foreach (DataGridViewRow dgvRow in dgvControl.Rows){
                //無効行でない
                if(ChkGridLineEffectiveness(dgvRow, true)){
                    //カウンタを+1
                    dgvRow.Cells[0].Value = (iLine++).ToString();
                }
            }
        }
        /// <summary>
        /// 明細書入力タブ削除メソッド
        /// </summary>
        private void TabRemove(){
            // Layout is suspended before the try so the finally always resumes it, including on
            // the early return for the first page.
            TabCollections.SuspendLayout();
            try { 
                //1ページ目は削除しない
                if (TabCollections.SelectedIndex == 0){
                    // The first tab is never removed; selection, rows and counts stay as they are.
                    return;
                }
                // Both parent indexes start at 0. If the selected page is neither Component nor
                // Item, neither branch runs and the selection further down moves to the first tab.
                int iParentTbaIndex = 0;
                int iParentGridIndex = 0;
                // m_EntryPage is indexed by the tab control's selected index, so its entries must
                // stay in the same order as the tab pages.
                int iSelectedTbaIndex = TabCollections.SelectedIndex;
                if (m_EntryPage[iSelectedTbaIndex].Cotegory == CommonDefine.TabCotegory.Component){
                    //ページから行と親のページを検索
                    TabToRowCount(iSelectedTbaIndex, ref iParentTbaIndex, ref iParentGridIndex);
                    //親のページが無かったり、親の行が無かったら、システムエラー
                    //1ページ目は、アルファベットでやるから計算しない
                    if (iParentTbaIndex != -1 && iParentGridIndex != -1){
                        // For a Component page, the parent row is removed from dgvEntryData. The
                        // first page's grid is then relettered so the remaining rows close the gap
                        // left by the removed one.
                        dgvEntryData.Rows.RemoveAt(iParentGridIndex);
                        LineReNumberingAlphaCharacter(m_EntryPage[0].EntryDGV);
                    }
                    // The tab itself is removed after its parent row, and this happens whether or
                    // not a parent was found.
                    LargeTabRemove(iSelectedTbaIndex);
                }else if (m_EntryPage[iSelectedTbaIndex].Cotegory == CommonDefine.TabCotegory.Item){
                    //ページから行と親のページを検索
                    TabToRowCount(iSelectedTbaIndex, ref iParentTbaIndex, ref iParentGridIndex);
                    //親のページが無かったり、親の行が無かったら、システムエラーさんが処理する
                    if (iParentTbaIndex != -1 && iParentGridIndex != -1){
                        // For an Item page, the parent row is removed from the parent page's grid,
                        // and that grid is renumbered from 1. If rows 1, 2 and 3 are all effective
                        // and row 2 is removed, the remaining two become 1 and 2.
                        m_EntryPage[iParentTbaIndex].EntryDGV.Rows.RemoveAt(iParentGridIndex);
                        LineReNumbering(m_EntryPage[iParentTbaIndex].EntryDGV);
                    }
                    // The tab is removed before the selection moves to the parent, the counts are
                    // recomputed and the first page's letters are rebuilt, so those steps see the
                    // final set of pages.
                    MiddleTabRemove(iSelectedTbaIndex);
                }
                //選択タブを親のページにする
                TabCollections.SelectedIndex = iParentTbaIndex;
                //件数等再計算
                SetDataCount();
                //１行目のアルファベットを作る
                ChangeTabPageChar(0, 0);
            }catch(Exception ex){
                // Errors are logged and swallowed, so the caller gets no signal that the removal
                // stopped partway.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }finally{
                // Layout resumes on every path: normal completion, early return and exception.
                TabCollections.ResumeLayout();
            }
        }
    }
}
