#region "コメント"
/// <summary>
/// 機　能　　　：[注文書]入力画面
/// 　　　　　　　[注文請書]も同じページを使用
/// 　　　　　　　グループ1：宛名入力
/// 　　　　　　　グループ2：[件　　　名]、日付、[受　発　注　者　名]、[電　話　番　号]、[代理人等連絡先]、
/// 　　　　　　　　　　　　　[請負工事名称]、[工事場所]、[工　期]、[請負代金額]、
/// 　　　　　　　グループ3:支払の時期及び方法
/// 　　　　　　　グループ4：担当者入力
/// 　　　　　　　グループ5：現場代理人入力
/// </summary>
#endregion

using System;
using System.Windows.Forms;

using ProcessManagement.Common;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry {
    public partial class FrmPurchaseOrderEntry : Form {
        #region メソッド
        /// <summary>
        /// ページ生成（明細入力グループ３）
        /// </summary>
        /// <param name="NewPage">焦点のページをRefで受け取り</param>
        /// <param name="PageCount">現ページ数</param>
        private void CreateGroup3(ref PurchaseOrderInputPage NewPage, int PageCount) {
            // Builds the third entry group of one page in place: it fetches the page's group box,
            // attaches the page's check boxes, fixed labels and text boxes to it, then sets each
            // control's layout, name, tab order and event handlers. Any exception is logged and
            // swallowed, so a failure part way leaves the group partly configured and the caller
            // gets no signal.
            try {
                #region コントロール作成
                // The third element of EntryGroupBox is this group. The page's arrays must already
                // hold created controls, with at least three check boxes, sixteen labels and
                // eleven text boxes; otherwise the fixed indexing below throws and control jumps
                // to the catch.
                GroupBoxEx GrpBox = NewPage.EntryGroupBox[2];

                GrpBox.BackColor = System.Drawing.Color.White;
                GrpBox.BorderColor = System.Drawing.Color.Black;

                //チェックボックス
                GrpBox.Controls.Add(NewPage.Group3CheckBox[0]);
                // Adding controls before their properties are set is fine in WinForms, because
                // position and size are read from each control whenever the container lays it out.
                GrpBox.Controls.Add(NewPage.Group3CheckBox[1]);
                GrpBox.Controls.Add(NewPage.Group3CheckBox[2]);

                //固定ラベル
                foreach (Label Fix in NewPage.Group3Fix) {
                    // The loops add whatever the arrays hold. The container's contents follow the
                    // array lengths, while the settings below touch fixed indexes only.
                    GrpBox.Controls.Add(Fix);
                }
                //入力項目
                foreach (TextBox Txt in NewPage.Group3TextBox) {
                    GrpBox.Controls.Add(Txt);
                }

                // Placed at (6, 314) with a height of 158, the group spans y 314 to 472 of its
                // parent. Its lowest row of boxes ends at y 150 (124 + 26), inside that height.
                GrpBox.Location = new System.Drawing.Point(6, 314);
                // PageCount is appended to every control name in this method, so pages built side
                // by side get distinct names. For example, page 2 yields
                // PageGroupBoxRegularTypeGroup2 and Group3Fix0_2.
                GrpBox.Name = string.Format("PageGroupBoxRegularTypeGroup{0}", PageCount);
                GrpBox.Size = new System.Drawing.Size(630, 158);
                // TabIndex 67 orders the group among its own siblings. The indexes 6 to 19 set
                // below order controls only within this group box, because tab order is scoped per
                // container.
                GrpBox.TabIndex = 67;
                GrpBox.TabStop = false;
                GrpBox.Text = "支払の次期及び方法";
                // The group is built hidden, and nothing in this method shows it, so another step
                // must set Visible before the user can see or reach these controls.
                GrpBox.Visible = false;
                #endregion

                #region プロパティ設定
                //前払チェック
                NewPage.Group3CheckBox[0].BackColor = System.Drawing.Color.Turquoise;
                // The rows sit at y 20, 54, 88 and 124, each 26 high, so each of the first three
                // rows leaves an 8 pixel gap before the next one.
                NewPage.Group3CheckBox[0].Location = new System.Drawing.Point(8, 20);
                NewPage.Group3CheckBox[0].Name = string.Format("Group3CheckBoxprevious{0}", PageCount);
                NewPage.Group3CheckBox[0].Size = new System.Drawing.Size(122, 26);
                // Tab order runs along a row before dropping to the next: check box 6, days 7,
                // price 8, then the second row's check box 9, and so on up to the bill period box
                // at 19.
                NewPage.Group3CheckBox[0].TabIndex = 6;
                NewPage.Group3CheckBox[0].Text = "前　金　払";
                NewPage.Group3CheckBox[0].UseVisualStyleBackColor = false;
                // txtBoxS001_Enter is shared by every check box and text box in this group, so a
                // change to that handler affects all fourteen of them.
                NewPage.Group3CheckBox[0].Enter += new EventHandler(txtBoxS001_Enter);
                // Handlers are attached with +=, so calling this method twice for the same page
                // would subscribe each handler twice and make it run twice per event. The method
                // must therefore run once per page.
                NewPage.Group3CheckBox[0].CheckedChanged += new System.EventHandler(this.chkBoxPrevious_CheckedChanged);
                //固定ラベル
                NewPage.Group3Fix[0].BackColor = System.Drawing.Color.Turquoise;
                // The first row's x positions chain edge to edge: label 136 + 93 = 229 where the
                // days box starts, 229 + 50 = 279 for the next label, 279 + 141 = 420 for the
                // price box, and 420 + 139 = 559 for the unit label, which ends at 601, inside the
                // group's width of 630.
                NewPage.Group3Fix[0].Location = new System.Drawing.Point(136, 20);
                NewPage.Group3Fix[0].Name = string.Format("Group3Fix0_{0}", PageCount);
                NewPage.Group3Fix[0].Size = new System.Drawing.Size(93, 26);
                NewPage.Group3Fix[0].Text = "契約締結後";
                NewPage.Group3Fix[0].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                //単語テキストボックス
                NewPage.Group3TextBox[0].BackColor = System.Drawing.Color.White;
                // All eight text boxes in the first three rows start disabled, unlike the bottom
                // row. They accept no input until other code enables them, and each row's check
                // box is the only control here wired to a CheckedChanged handler.
                NewPage.Group3TextBox[0].Enabled = false;
                // Each text box gets its own new Font instance here rather than one shared object.
                NewPage.Group3TextBox[0].Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                NewPage.Group3TextBox[0].Location = new System.Drawing.Point(229, 20);
                // MaxLength 3 limits a typed day count to three characters, such as 120. MaxLength
                // only limits what the user types, so text assigned in code is not cut to this
                // length.
                NewPage.Group3TextBox[0].MaxLength = 3;
                NewPage.Group3TextBox[0].Name = string.Format("Group3TextBoxPrePaymentsDays{0}", PageCount);
                NewPage.Group3TextBox[0].Size = new System.Drawing.Size(50, 26);
                NewPage.Group3TextBox[0].TabIndex = 7;
                // The day and price boxes of the first three rows start empty, whereas the
                // bottom-row boxes start with "0.0" or "0".
                NewPage.Group3TextBox[0].Text = string.Empty;
                NewPage.Group3TextBox[0].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                NewPage.Group3TextBox[0].Enter += new EventHandler(txtBoxS001_Enter);
                // txtBox_TextChanged is shared by all eleven text boxes in this group and fires on
                // every change, including changes made in code.
                NewPage.Group3TextBox[0].TextChanged += new System.EventHandler(this.txtBox_TextChanged);

                //固定ラベル
                NewPage.Group3Fix[1].BackColor = System.Drawing.Color.Turquoise;
                NewPage.Group3Fix[1].Location = new System.Drawing.Point(279, 20);
                NewPage.Group3Fix[1].Name = string.Format("Group3Fix1_{0}", PageCount);
                NewPage.Group3Fix[1].Size = new System.Drawing.Size(141, 26);
                NewPage.Group3Fix[1].Text = "日以内に";
                NewPage.Group3Fix[1].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                //単語テキストボックス
                NewPage.Group3TextBox[1].BackColor = System.Drawing.Color.White;
                NewPage.Group3TextBox[1].Enabled = false;
                NewPage.Group3TextBox[1].Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                NewPage.Group3TextBox[1].Location = new System.Drawing.Point(420, 20);
                // Price boxes take 14 characters and 139 pixels, the widest in the group. The
                // label after them reads 万円, so an entry of 150 appears on screen as 150 万円.
                NewPage.Group3TextBox[1].MaxLength = 14;
                NewPage.Group3TextBox[1].Name = string.Format("Group3TextBoxPrePaymentsPrice{0}", PageCount);
                NewPage.Group3TextBox[1].Size = new System.Drawing.Size(139, 26);
                NewPage.Group3TextBox[1].TabIndex = 8;
                NewPage.Group3TextBox[1].Text = string.Empty;
                NewPage.Group3TextBox[1].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                NewPage.Group3TextBox[1].Enter += new EventHandler(txtBoxS001_Enter);
                NewPage.Group3TextBox[1].TextChanged += new System.EventHandler(this.txtBox_TextChanged);
                //固定ラベル
                NewPage.Group3Fix[2].BackColor = System.Drawing.Color.Turquoise;
                NewPage.Group3Fix[2].Location = new System.Drawing.Point(559, 20);
                NewPage.Group3Fix[2].Name = string.Format("Group3Fix2_{0}", PageCount);
                NewPage.Group3Fix[2].Size = new System.Drawing.Size(42, 26);
                NewPage.Group3Fix[2].Text = "万円";
                NewPage.Group3Fix[2].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

                //部分払チェック
                NewPage.Group3CheckBox[1].BackColor = System.Drawing.Color.Aquamarine;
                // The second row keeps the check box at x 8 and width 122 like the other rows, but
                // replaces the single days box with a month box and two day boxes.
                NewPage.Group3CheckBox[1].Location = new System.Drawing.Point(8, 54);
                NewPage.Group3CheckBox[1].Name = string.Format("Group3CheckBoxpartial{0}", PageCount);
                NewPage.Group3CheckBox[1].Size = new System.Drawing.Size(122, 26);
                // TabIndex 9 follows the first row's price box at 8, so Tab leaves the first row
                // before entering this one.
                NewPage.Group3CheckBox[1].TabIndex = 9;
                NewPage.Group3CheckBox[1].Text = "部　分　払";
                NewPage.Group3CheckBox[1].UseVisualStyleBackColor = false;
                NewPage.Group3CheckBox[1].Enter += new EventHandler(txtBoxS001_Enter);
                NewPage.Group3CheckBox[1].CheckedChanged += new System.EventHandler(this.chkBoxPartial_CheckedChanged);
                //単語テキストボックス
                NewPage.Group3TextBox[2].BackColor = System.Drawing.Color.White;
                NewPage.Group3TextBox[2].Enabled = false;
                NewPage.Group3TextBox[2].Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                // The second row chains as 136 + 30 = 166 for the 月 label, 166 + 25 = 191 for the
                // first day box, 191 + 30 = 221 for the next label, 221 + 110 = 331 for the second
                // day box, 331 + 30 = 361 for the 日支払 label, and 361 + 59 = 420, where every row's
                // price box starts.
                NewPage.Group3TextBox[2].Location = new System.Drawing.Point(136, 54);
                // Two characters fit month and day numbers such as 12 or 31. Nothing in this
                // method checks the range of the value.
                NewPage.Group3TextBox[2].MaxLength = 2;
                NewPage.Group3TextBox[2].Name = string.Format("Group3TextBoxPartialPaymentMounth{0}", PageCount);
                NewPage.Group3TextBox[2].Size = new System.Drawing.Size(30, 26);
                NewPage.Group3TextBox[2].TabIndex = 10;
                NewPage.Group3TextBox[2].Text = string.Empty;
                NewPage.Group3TextBox[2].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                NewPage.Group3TextBox[2].Enter += new EventHandler(txtBoxS001_Enter);
                NewPage.Group3TextBox[2].TextChanged += new System.EventHandler(this.txtBox_TextChanged);
                //固定ラベル
                NewPage.Group3Fix[3].BackColor = System.Drawing.Color.Aquamarine;
                NewPage.Group3Fix[3].Location = new System.Drawing.Point(166, 54);
                NewPage.Group3Fix[3].Name = string.Format("Group3Fix3_{0}", PageCount);
                NewPage.Group3Fix[3].Size = new System.Drawing.Size(25, 26);
                NewPage.Group3Fix[3].Text = "月";
                NewPage.Group3Fix[3].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                //単語テキストボックス
                NewPage.Group3TextBox[3].BackColor = System.Drawing.Color.White;
                NewPage.Group3TextBox[3].Enabled = false;
                NewPage.Group3TextBox[3].Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                NewPage.Group3TextBox[3].Location = new System.Drawing.Point(191, 54);
                // Like the month box, this day box is 30 wide and limited to two characters. It
                // keeps the same disabled start as the other boxes in its row.
                NewPage.Group3TextBox[3].MaxLength = 2;
                NewPage.Group3TextBox[3].Name = string.Format("Group3TextBoxPartialPaymentDay1{0}", PageCount);
                NewPage.Group3TextBox[3].Size = new System.Drawing.Size(30, 26);
                NewPage.Group3TextBox[3].TabIndex = 11;
                NewPage.Group3TextBox[3].Text = string.Empty;
                NewPage.Group3TextBox[3].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                NewPage.Group3TextBox[3].Enter += new EventHandler(txtBoxS001_Enter);
                NewPage.Group3TextBox[3].TextChanged += new System.EventHandler(this.txtBox_TextChanged);

                //固定ラベル
                NewPage.Group3Fix[4].BackColor = System.Drawing.Color.Aquamarine;
                NewPage.Group3Fix[4].Location = new System.Drawing.Point(221, 54);
                NewPage.Group3Fix[4].Name = string.Format("Group3Fix4_{0}", PageCount);
                NewPage.Group3Fix[4].Size = new System.Drawing.Size(110, 26);
                NewPage.Group3Fix[4].Text = "日締切　翌月";
                NewPage.Group3Fix[4].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                //単語テキストボックス
                NewPage.Group3TextBox[4].BackColor = System.Drawing.Color.White;
                NewPage.Group3TextBox[4].Enabled = false;
                NewPage.Group3TextBox[4].Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                NewPage.Group3TextBox[4].Location = new System.Drawing.Point(331, 54);
                NewPage.Group3TextBox[4].MaxLength = 2;
                NewPage.Group3TextBox[4].Name = string.Format("Group3TextBoxPartialPaymentDay2{0}", PageCount);
                NewPage.Group3TextBox[4].Size = new System.Drawing.Size(30, 26);
                NewPage.Group3TextBox[4].TabIndex = 12;
                NewPage.Group3TextBox[4].Text = string.Empty;
                NewPage.Group3TextBox[4].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                NewPage.Group3TextBox[4].Enter += new EventHandler(txtBoxS001_Enter);
                NewPage.Group3TextBox[4].TextChanged += new System.EventHandler(this.txtBox_TextChanged);
                //固定ラベル
                NewPage.Group3Fix[5].BackColor = System.Drawing.Color.Aquamarine;
                NewPage.Group3Fix[5].Location = new System.Drawing.Point(361, 54);
                NewPage.Group3Fix[5].Name = string.Format("Group3Fix5_{0}", PageCount);
                NewPage.Group3Fix[5].Size = new System.Drawing.Size(59, 26);
                NewPage.Group3Fix[5].Text = "日支払";
                NewPage.Group3Fix[5].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                //単語テキストボックス
                NewPage.Group3TextBox[5].BackColor = System.Drawing.Color.White;
                NewPage.Group3TextBox[5].Enabled = false;
                NewPage.Group3TextBox[5].Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                NewPage.Group3TextBox[5].Location = new System.Drawing.Point(420, 54);
                // The partial-payment price box repeats the first row's price box exactly (x 420,
                // width 139, MaxLength 14), so the three price columns line up.
                NewPage.Group3TextBox[5].MaxLength = 14;
                NewPage.Group3TextBox[5].Name = string.Format("Group3TextBoxPartialPaymentPrice{0}", PageCount);
                NewPage.Group3TextBox[5].Size = new System.Drawing.Size(139, 26);
                NewPage.Group3TextBox[5].TabIndex = 13;
                NewPage.Group3TextBox[5].Text = string.Empty;
                NewPage.Group3TextBox[5].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                NewPage.Group3TextBox[5].Enter += new EventHandler(txtBoxS001_Enter);
                NewPage.Group3TextBox[5].TextChanged += new System.EventHandler(this.txtBox_TextChanged);
                //固定ラベル
                NewPage.Group3Fix[6].BackColor = System.Drawing.Color.Aquamarine;
                NewPage.Group3Fix[6].Location = new System.Drawing.Point(559, 54);
                NewPage.Group3Fix[6].Name = string.Format("Group3Fix6_{0}", PageCount);
                NewPage.Group3Fix[6].Size = new System.Drawing.Size(42, 26);
                NewPage.Group3Fix[6].Text = "万円";
                NewPage.Group3Fix[6].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

                //完成払チェック
                NewPage.Group3CheckBox[2].BackColor = System.Drawing.Color.PaleTurquoise;
                // The third row repeats the first row's layout: label at 136, days box at 229 with
                // MaxLength 3, label at 279, price box at 420 and unit label at 559. It differs
                // only in color, names, tab indexes and its CheckedChanged handler.
                NewPage.Group3CheckBox[2].Location = new System.Drawing.Point(8, 88);
                NewPage.Group3CheckBox[2].Name = string.Format("Group3CheckBoxComplete{0}", PageCount);
                NewPage.Group3CheckBox[2].Size = new System.Drawing.Size(122, 26);
                NewPage.Group3CheckBox[2].TabIndex = 14;
                NewPage.Group3CheckBox[2].Text = "引渡時支払";
                NewPage.Group3CheckBox[2].UseVisualStyleBackColor = false;
                NewPage.Group3CheckBox[2].Enter += new EventHandler(txtBoxS001_Enter);
                // Each of the three check boxes has its own CheckedChanged handler, while all
                // three share the same Enter handler.
                NewPage.Group3CheckBox[2].CheckedChanged += new System.EventHandler(this.chkBoxComplete_CheckedChanged);
                //固定ラベル
                NewPage.Group3Fix[7].BackColor = System.Drawing.Color.PaleTurquoise;
                NewPage.Group3Fix[7].Location = new System.Drawing.Point(136, 88);
                NewPage.Group3Fix[7].Name = string.Format("Group3Fix7_{0}", PageCount);
                NewPage.Group3Fix[7].Size = new System.Drawing.Size(93, 26);
                NewPage.Group3Fix[7].Text = "請求後";
                NewPage.Group3Fix[7].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                //単語テキストボックス
                NewPage.Group3TextBox[6].BackColor = System.Drawing.Color.White;
                NewPage.Group3TextBox[6].Enabled = false;
                NewPage.Group3TextBox[6].Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                NewPage.Group3TextBox[6].Location = new System.Drawing.Point(229, 88);
                NewPage.Group3TextBox[6].MaxLength = 3;
                NewPage.Group3TextBox[6].Name = string.Format("Group3TextBoxCompletionPaymentDays{0}", PageCount);
                NewPage.Group3TextBox[6].Size = new System.Drawing.Size(50, 26);
                NewPage.Group3TextBox[6].TabIndex = 15;
                NewPage.Group3TextBox[6].Text = string.Empty;
                NewPage.Group3TextBox[6].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                NewPage.Group3TextBox[6].Enter += new EventHandler(txtBoxS001_Enter);
                NewPage.Group3TextBox[6].TextChanged += new System.EventHandler(this.txtBox_TextChanged);
                //固定ラベル
                NewPage.Group3Fix[8].BackColor = System.Drawing.Color.PaleTurquoise;
                NewPage.Group3Fix[8].Location = new System.Drawing.Point(279, 88);
                NewPage.Group3Fix[8].Name = string.Format("Group3Fix8_{0}", PageCount);
                NewPage.Group3Fix[8].Size = new System.Drawing.Size(141, 26);
                NewPage.Group3Fix[8].Text = "日以内";
                NewPage.Group3Fix[8].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                //単語テキストボックス
                NewPage.Group3TextBox[7].BackColor = System.Drawing.Color.White;
                NewPage.Group3TextBox[7].Enabled = false;
                NewPage.Group3TextBox[7].Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                NewPage.Group3TextBox[7].Location = new System.Drawing.Point(420, 88);
                NewPage.Group3TextBox[7].MaxLength = 14;
                NewPage.Group3TextBox[7].Name = string.Format("Group3TextBoxCompletionPaymentPrice{0}", PageCount);
                NewPage.Group3TextBox[7].Size = new System.Drawing.Size(139, 26);
                NewPage.Group3TextBox[7].TabIndex = 16;
                NewPage.Group3TextBox[7].Text = string.Empty;
                NewPage.Group3TextBox[7].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                NewPage.Group3TextBox[7].Enter += new EventHandler(txtBoxS001_Enter);
                NewPage.Group3TextBox[7].TextChanged += new System.EventHandler(this.txtBox_TextChanged);
                //固定ラベル
                NewPage.Group3Fix[9].BackColor = System.Drawing.Color.PaleTurquoise;
                NewPage.Group3Fix[9].Location = new System.Drawing.Point(559, 88);
                NewPage.Group3Fix[9].Name = string.Format("Group3Fix9_{0}", PageCount);
                NewPage.Group3Fix[9].Size = new System.Drawing.Size(42, 26);
                NewPage.Group3Fix[9].Text = "万円";
                NewPage.Group3Fix[9].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

                //図作成枠
                NewPage.Group3Fix[10].BackColor = System.Drawing.Color.Cyan;
                // The bottom-row headings use Cyan with a Fixed3D border to look like framed
                // cells. They sit at y 125 and are 25 high, one pixel inside the 26-pixel boxes
                // that start at y 124.
                NewPage.Group3Fix[10].BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                NewPage.Group3Fix[10].Location = new System.Drawing.Point(8, 125);
                NewPage.Group3Fix[10].Name = string.Format("Group3Fix10_{0}", PageCount);
                NewPage.Group3Fix[10].Size = new System.Drawing.Size(90, 25);
                NewPage.Group3Fix[10].Text = "現　金";
                NewPage.Group3Fix[10].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                //単語テキストボックス
                NewPage.Group3TextBox[8].BackColor = System.Drawing.Color.White;
                // The bottom-row boxes leave Enabled at its default of true, so they can be edited
                // as soon as the group is shown, independent of the three check boxes.
                NewPage.Group3TextBox[8].Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                NewPage.Group3TextBox[8].Location = new System.Drawing.Point(98, 124);
                // MaxLength 4 fits a ratio such as "50.0" or "99.9", one decimal place included.
                NewPage.Group3TextBox[8].MaxLength = 4;
                NewPage.Group3TextBox[8].Name = string.Format("Group3TextBoxCashRatio{0}", PageCount);
                NewPage.Group3TextBox[8].Size = new System.Drawing.Size(70, 26);
                NewPage.Group3TextBox[8].TabIndex = 17;
                // The default "0.0" means the ratio box is never empty before the user types.
                // Because it is assigned after TextChanged is wired only further down, setting it
                // here does not raise txtBox_TextChanged.
                NewPage.Group3TextBox[8].Text = "0.0";
                NewPage.Group3TextBox[8].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                NewPage.Group3TextBox[8].Enter += new EventHandler(txtBoxS001_Enter);
                NewPage.Group3TextBox[8].TextChanged += new System.EventHandler(this.txtBox_TextChanged);
                // Only the two ratio boxes get a Validated handler. WinForms raises Validated
                // after Validating succeeds, which happens when focus leaves the box with
                // validation enabled.
                NewPage.Group3TextBox[8].Validated += new System.EventHandler(this.txtBoxCashRato_Validated);
                //固定ラベル
                NewPage.Group3Fix[11].AutoSize = true;
                // y 129 centers the 16-pixel label on the 26-pixel box at y 124: the box's middle
                // is 124 + 13 = 137, and 137 − 8 = 129. x 168 is the box's right edge, 98 + 70.
                NewPage.Group3Fix[11].Location = new System.Drawing.Point(168, 129);
                NewPage.Group3Fix[11].Name = string.Format("Group3Fix11_{0}", PageCount);
                NewPage.Group3Fix[11].Size = new System.Drawing.Size(25, 16);
                NewPage.Group3Fix[11].Text = "％";
                NewPage.Group3Fix[11].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                //図作成枠
                NewPage.Group3Fix[12].BackColor = System.Drawing.Color.Cyan;
                NewPage.Group3Fix[12].BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                // The second heading and box chain as 214 + 90 = 304 for the bill ratio box and
                // 304 + 70 = 374 for its % label, which leaves a gap after the first pair's %
                // label.
                NewPage.Group3Fix[12].Location = new System.Drawing.Point(214, 125);
                NewPage.Group3Fix[12].Name = string.Format("Group3Fix12_{0}", PageCount);
                NewPage.Group3Fix[12].Size = new System.Drawing.Size(90, 25);
                NewPage.Group3Fix[12].Text = "手　形";
                NewPage.Group3Fix[12].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                //単語テキストボックス
                NewPage.Group3TextBox[9].BackColor = System.Drawing.Color.White;
                NewPage.Group3TextBox[9].Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                NewPage.Group3TextBox[9].Location = new System.Drawing.Point(304, 124);
                NewPage.Group3TextBox[9].MaxLength = 4;
                NewPage.Group3TextBox[9].Name = string.Format("Group3TextBoxBillRatio{0}", PageCount);
                NewPage.Group3TextBox[9].Size = new System.Drawing.Size(70, 26);
                NewPage.Group3TextBox[9].TabIndex = 18;
                NewPage.Group3TextBox[9].Text = "0.0";
                NewPage.Group3TextBox[9].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                NewPage.Group3TextBox[9].Enter += new EventHandler(txtBoxS001_Enter);
                NewPage.Group3TextBox[9].TextChanged += new System.EventHandler(this.txtBox_TextChanged);
                // The bill ratio box is wired the same way as the cash ratio box, with its own
                // Validated handler; any rule linking the two percentages is not applied in this
                // method.
                NewPage.Group3TextBox[9].Validated += new System.EventHandler(this.txtBoxBillRato_Validated);
                //固定ラベル
                NewPage.Group3Fix[13].AutoSize = true;
                NewPage.Group3Fix[13].Location = new System.Drawing.Point(374, 129);
                NewPage.Group3Fix[13].Name = string.Format("Group3Fix13_{0}", PageCount);
                NewPage.Group3Fix[13].Size = new System.Drawing.Size(25, 16);
                NewPage.Group3Fix[13].Text = "％";
                NewPage.Group3Fix[13].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                //図作成枠
                NewPage.Group3Fix[14].BackColor = System.Drawing.Color.Cyan;
                NewPage.Group3Fix[14].BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                // The third heading starts at x 420, the same column as the price boxes above, and
                // 420 + 90 = 510 is where the bill period box begins.
                NewPage.Group3Fix[14].Location = new System.Drawing.Point(420, 125);
                NewPage.Group3Fix[14].Name = string.Format("Group3Fix14_{0}", PageCount);
                NewPage.Group3Fix[14].Size = new System.Drawing.Size(90, 25);
                NewPage.Group3Fix[14].Text = "手形期間";
                NewPage.Group3Fix[14].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                //単語テキストボックス
                NewPage.Group3TextBox[10].BackColor = System.Drawing.Color.White;
                NewPage.Group3TextBox[10].Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                NewPage.Group3TextBox[10].Location = new System.Drawing.Point(510, 124);
                // The bill period is a whole number of days limited to three characters, starts at
                // "0" rather than "0.0", and has no Validated handler, unlike the two ratio boxes.
                NewPage.Group3TextBox[10].MaxLength = 3;
                NewPage.Group3TextBox[10].Name = string.Format("Group3TextBoxBillPeriod{0}", PageCount);
                NewPage.Group3TextBox[10].Size = new System.Drawing.Size(50, 26);
                NewPage.Group3TextBox[10].TabIndex = 19;
                NewPage.Group3TextBox[10].Text = "0";
                NewPage.Group3TextBox[10].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                NewPage.Group3TextBox[10].Enter += new EventHandler(txtBoxS001_Enter);
                NewPage.Group3TextBox[10].TextChanged += new System.EventHandler(this.txtBox_TextChanged);
                //固定ラベル
                NewPage.Group3Fix[15].AutoSize = true;
                // 510 + 50 = 560 puts the 日 label right after the bill period box. It keeps the
                // same y of 129 as the % labels so the unit labels in this row line up.
                NewPage.Group3Fix[15].Location = new System.Drawing.Point(560, 129);
                NewPage.Group3Fix[15].Name = string.Format("Group3Fix15_{0}", PageCount);
                NewPage.Group3Fix[15].Size = new System.Drawing.Size(25, 16);
                NewPage.Group3Fix[15].Text = "日";
                NewPage.Group3Fix[15].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                #endregion
            }
            catch (Exception ex) {
                // Only the method name and exception message are logged, not the stack trace, and
                // the exception is not rethrown. The caller carries on with whatever controls were
                // configured before the failing step.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
    }
}
