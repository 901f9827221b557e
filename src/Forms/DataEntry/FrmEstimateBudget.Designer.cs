namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmEstimateBudget
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblLabel01 = new System.Windows.Forms.Label();
            this.lblLabel02 = new System.Windows.Forms.Label();
            this.lblLabel03 = new System.Windows.Forms.Label();
            this.lblLabel04 = new System.Windows.Forms.Label();
            this.lblLabel05 = new System.Windows.Forms.Label();
            this.lblLabel06 = new System.Windows.Forms.Label();
            this.txtPriceValue = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lblPersonCode = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.dgvAllDisplay = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.pnlApproval = new System.Windows.Forms.Panel();
            this.lblApprovalCount = new System.Windows.Forms.Label();
            this.btnPetition = new System.Windows.Forms.Button();
            this.btnApproval = new System.Windows.Forms.Button();
            this.pnlApprovalButton = new System.Windows.Forms.Panel();
            this.btnNotApproval = new System.Windows.Forms.Button();
            this.btnSubContractor = new System.Windows.Forms.Button();
            this.btnCommonTemporary = new System.Windows.Forms.Button();
            this.btnOtherProc = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.btnDataDelete = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.Column01 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column02 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column03 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column04 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column05 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column06 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column07 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column08 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column09 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllDisplay)).BeginInit();
            this.pnlApproval.SuspendLayout();
            this.pnlApprovalButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Location = new System.Drawing.Point(5, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 25);
            this.label1.Text = "工事番号";
            // 
            // lblLabel01
            // 
            this.lblLabel01.BackColor = System.Drawing.Color.White;
            this.lblLabel01.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel01.Location = new System.Drawing.Point(100, 8);
            this.lblLabel01.Name = "lblLabel01";
            this.lblLabel01.Size = new System.Drawing.Size(130, 25);
            this.lblLabel01.Text = "";
            // 
            // label2
            // 
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Location = new System.Drawing.Point(240, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 25);
            this.label2.Text = "工事名称";
            // 
            // lblLabel02
            // 
            this.lblLabel02.BackColor = System.Drawing.Color.White;
            this.lblLabel02.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel02.Location = new System.Drawing.Point(335, 8);
            this.lblLabel02.Name = "lblLabel02";
            this.lblLabel02.Size = new System.Drawing.Size(560, 25);
            this.lblLabel02.Text = "";
            // 
            // label3
            // 
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Location = new System.Drawing.Point(5, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 25);
            this.label3.Text = "建物種別";
            // 
            // lblLabel03
            // 
            this.lblLabel03.BackColor = System.Drawing.Color.White;
            this.lblLabel03.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel03.Location = new System.Drawing.Point(100, 38);
            this.lblLabel03.Name = "lblLabel03";
            this.lblLabel03.Size = new System.Drawing.Size(130, 25);
            this.lblLabel03.Text = "";
            // 
            // label4
            // 
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.Location = new System.Drawing.Point(240, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 25);
            this.label4.Text = "提出予定日";
            // 
            // lblLabel04
            // 
            this.lblLabel04.BackColor = System.Drawing.Color.White;
            this.lblLabel04.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel04.Location = new System.Drawing.Point(335, 38);
            this.lblLabel04.Name = "lblLabel04";
            this.lblLabel04.Size = new System.Drawing.Size(130, 25);
            this.lblLabel04.Text = "";
            // 
            // label5
            // 
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.Location = new System.Drawing.Point(470, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(110, 25);
            this.label5.Text = "発注予定金額";
            // 
            // txtPriceValue
            // 
            this.txtPriceValue.Location = new System.Drawing.Point(585, 40);
            this.txtPriceValue.Name = "txtPriceValue";
            this.txtPriceValue.Size = new System.Drawing.Size(140, 19);
            this.txtPriceValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPriceValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPriceValue_KeyPress);
            this.txtPriceValue.Validated += new System.EventHandler(this.txtPriceValue_Validated);
            // 
            // label6
            // 
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label6.Location = new System.Drawing.Point(730, 38);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 25);
            this.label6.Text = "工期（月）";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(825, 40);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(70, 19);
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label7.Location = new System.Drawing.Point(5, 68);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 25);
            this.label7.Text = "積算担当者";
            // 
            // lblLabel05
            // 
            this.lblLabel05.BackColor = System.Drawing.Color.White;
            this.lblLabel05.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel05.Location = new System.Drawing.Point(100, 68);
            this.lblLabel05.Name = "lblLabel05";
            this.lblLabel05.Size = new System.Drawing.Size(130, 25);
            this.lblLabel05.Text = "";
            // 
            // label8
            // 
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label8.Location = new System.Drawing.Point(240, 68);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 25);
            this.label8.Text = "現場備考";
            // 
            // lblLabel06
            // 
            this.lblLabel06.BackColor = System.Drawing.Color.White;
            this.lblLabel06.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel06.Location = new System.Drawing.Point(335, 68);
            this.lblLabel06.Name = "lblLabel06";
            this.lblLabel06.Size = new System.Drawing.Size(560, 25);
            this.lblLabel06.Text = "";
            // 
            // lblPersonCode
            // 
            this.lblPersonCode.Location = new System.Drawing.Point(900, 68);
            this.lblPersonCode.Name = "lblPersonCode";
            this.lblPersonCode.Size = new System.Drawing.Size(40, 25);
            this.lblPersonCode.Visible = false;
            // 
            // radioButton1
            // 
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(910, 40);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(120, 20);
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "見積金額で計算";
            // 
            // radioButton2
            // 
            this.radioButton2.Location = new System.Drawing.Point(1035, 40);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(120, 20);
            this.radioButton2.Text = "交渉金額で計算";
            // 
            // dgvAllDisplay
            // 
            this.dgvAllDisplay.AllowUserToAddRows = false;
            this.dgvAllDisplay.AllowUserToDeleteRows = false;
            this.dgvAllDisplay.AllowUserToResizeRows = false;
            this.dgvAllDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAllDisplay.BackgroundColor = System.Drawing.Color.White;
            this.dgvAllDisplay.ColumnHeadersHeight = 30;
            this.dgvAllDisplay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column01,
            this.Column02,
            this.Column03,
            this.Column04,
            this.Column05,
            this.Column06,
            this.Column07,
            this.Column08,
            this.Column09,
            this.Column10,
            this.Column11,
            this.Column12,
            this.Column13,
            this.Column14});
            this.dgvAllDisplay.Location = new System.Drawing.Point(5, 100);
            this.dgvAllDisplay.Name = "dgvAllDisplay";
            this.dgvAllDisplay.RowHeadersWidth = 20;
            this.dgvAllDisplay.RowTemplate.Height = 21;
            this.dgvAllDisplay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvAllDisplay.Size = new System.Drawing.Size(1260, 520);
            this.dgvAllDisplay.TabIndex = 1;
            this.dgvAllDisplay.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellEndEdit);
            // 
            // Column01
            // 
            this.Column01.HeaderText = "№";
            this.Column01.Name = "Column01";
            this.Column01.ReadOnly = true;
            this.Column01.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column01.Width = 60;
            // 
            // Column02
            // 
            this.Column02.HeaderText = "グループ";
            this.Column02.Name = "Column02";
            this.Column02.ReadOnly = true;
            this.Column02.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column02.Visible = false;
            // 
            // Column03
            // 
            this.Column03.HeaderText = "行";
            this.Column03.Name = "Column03";
            this.Column03.ReadOnly = true;
            this.Column03.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column03.Visible = false;
            // 
            // Column04
            // 
            this.Column04.HeaderText = "部位コード";
            this.Column04.Name = "Column04";
            this.Column04.ReadOnly = true;
            this.Column04.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column04.Visible = false;
            // 
            // Column05
            // 
            this.Column05.HeaderText = "工種コード";
            this.Column05.Name = "Column05";
            this.Column05.ReadOnly = true;
            this.Column05.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column05.Visible = false;
            // 
            // Column06
            // 
            this.Column06.HeaderText = "会社コード";
            this.Column06.Name = "Column06";
            this.Column06.ReadOnly = true;
            this.Column06.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column06.Visible = false;
            // 
            // Column07
            // 
            this.Column07.HeaderText = "名　称";
            this.Column07.Name = "Column07";
            this.Column07.ReadOnly = true;
            this.Column07.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column07.Width = 300;
            // 
            // Column08
            // 
            this.Column08.HeaderText = "内　容";
            this.Column08.Name = "Column08";
            this.Column08.ReadOnly = true;
            this.Column08.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column08.Width = 450;
            // 
            // Column09
            // 
            this.Column09.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.Column09.HeaderText = "見積金額";
            this.Column09.Name = "Column09";
            this.Column09.ReadOnly = true;
            this.Column09.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column09.Width = 150;
            // 
            // Column10
            // 
            this.Column10.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.Column10.HeaderText = "交渉金額";
            this.Column10.Name = "Column10";
            this.Column10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column10.Width = 150;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "備　考";
            this.Column11.Name = "Column11";
            this.Column11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column11.Width = 500;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "計行";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            this.Column12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column12.Visible = false;
            // 
            // Column13
            // 
            this.Column13.HeaderText = "見出し";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            this.Column13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column13.Visible = false;
            // 
            // Column14
            // 
            this.Column14.HeaderText = "空白行";
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            this.Column14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column14.Visible = false;
            // 
            // pnlApproval
            // 
            this.pnlApproval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlApproval.Controls.Add(this.lblApprovalCount);
            this.pnlApproval.Controls.Add(this.btnPetition);
            this.pnlApproval.Controls.Add(this.btnApproval);
            this.pnlApproval.Location = new System.Drawing.Point(5, 628);
            this.pnlApproval.Name = "pnlApproval";
            this.pnlApproval.Size = new System.Drawing.Size(262, 36);
            // 
            // lblApprovalCount
            // 
            this.lblApprovalCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblApprovalCount.Location = new System.Drawing.Point(3, 6);
            this.lblApprovalCount.Name = "lblApprovalCount";
            this.lblApprovalCount.Size = new System.Drawing.Size(60, 25);
            this.lblApprovalCount.Text = "";
            // 
            // btnPetition
            // 
            this.btnPetition.Location = new System.Drawing.Point(66, 3);
            this.btnPetition.Name = "btnPetition";
            this.btnPetition.Size = new System.Drawing.Size(190, 30);
            this.btnPetition.Text = "申　請";
            this.btnPetition.UseVisualStyleBackColor = true;
            this.btnPetition.Click += new System.EventHandler(this.btnPetition_Click);
            // 
            // btnApproval
            // 
            this.btnApproval.Location = new System.Drawing.Point(66, 3);
            this.btnApproval.Name = "btnApproval";
            this.btnApproval.Size = new System.Drawing.Size(190, 30);
            this.btnApproval.Text = "承認状況";
            this.btnApproval.UseVisualStyleBackColor = true;
            this.btnApproval.Click += new System.EventHandler(this.btnApproval_Click);
            // 
            // pnlApprovalButton
            // 
            this.pnlApprovalButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlApprovalButton.Controls.Add(this.btnNotApproval);
            this.pnlApprovalButton.Location = new System.Drawing.Point(270, 628);
            this.pnlApprovalButton.Name = "pnlApprovalButton";
            this.pnlApprovalButton.Size = new System.Drawing.Size(262, 36);
            // 
            // btnNotApproval
            // 
            this.btnNotApproval.Location = new System.Drawing.Point(3, 3);
            this.btnNotApproval.Name = "btnNotApproval";
            this.btnNotApproval.Size = new System.Drawing.Size(120, 30);
            this.btnNotApproval.Text = "不承認";
            this.btnNotApproval.UseVisualStyleBackColor = true;
            this.btnNotApproval.Click += new System.EventHandler(this.btnNotApproval_Click);
            // 
            // btnSubContractor
            // 
            this.btnSubContractor.Location = new System.Drawing.Point(5, 670);
            this.btnSubContractor.Name = "btnSubContractor";
            this.btnSubContractor.Size = new System.Drawing.Size(140, 30);
            this.btnSubContractor.Text = "協力会社変更";
            this.btnSubContractor.UseVisualStyleBackColor = true;
            this.btnSubContractor.Click += new System.EventHandler(this.btnSubContractor_Click);
            this.btnSubContractor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnCommonTemporary
            // 
            this.btnCommonTemporary.Location = new System.Drawing.Point(150, 670);
            this.btnCommonTemporary.Name = "btnCommonTemporary";
            this.btnCommonTemporary.Size = new System.Drawing.Size(140, 30);
            this.btnCommonTemporary.Text = "共通仮設計算書";
            this.btnCommonTemporary.UseVisualStyleBackColor = true;
            this.btnCommonTemporary.Click += new System.EventHandler(this.btnCommonTemporary_Click);
            this.btnCommonTemporary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnOtherProc
            // 
            this.btnOtherProc.Location = new System.Drawing.Point(295, 670);
            this.btnOtherProc.Name = "btnOtherProc";
            this.btnOtherProc.Size = new System.Drawing.Size(120, 30);
            this.btnOtherProc.Text = "その他処理";
            this.btnOtherProc.UseVisualStyleBackColor = true;
            this.btnOtherProc.Click += new System.EventHandler(this.btnOtherProc_Click);
            this.btnOtherProc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(420, 670);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(90, 30);
            this.btnHelp.Text = "ヘルプ";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.Location = new System.Drawing.Point(905, 670);
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Size = new System.Drawing.Size(115, 30);
            this.btnDataEntry.Text = "登　録";
            this.btnDataEntry.UseVisualStyleBackColor = true;
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            this.btnDataEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // btnDataDelete
            // 
            this.btnDataDelete.Location = new System.Drawing.Point(1025, 670);
            this.btnDataDelete.Name = "btnDataDelete";
            this.btnDataDelete.Size = new System.Drawing.Size(115, 30);
            this.btnDataDelete.Text = "削　除";
            this.btnDataDelete.UseVisualStyleBackColor = true;
            this.btnDataDelete.Click += new System.EventHandler(this.btnDataDelete_Click);
            this.btnDataDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // btnEnd
            // 
            this.btnEnd.Location = new System.Drawing.Point(1145, 670);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(115, 30);
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = true;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            this.btnEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // FrmEstimateBudget
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ClientSize = new System.Drawing.Size(1270, 708);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lblLabel01);
            this.Controls.Add(this.lblLabel02);
            this.Controls.Add(this.lblLabel03);
            this.Controls.Add(this.lblLabel04);
            this.Controls.Add(this.lblLabel05);
            this.Controls.Add(this.lblLabel06);
            this.Controls.Add(this.txtPriceValue);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.lblPersonCode);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.dgvAllDisplay);
            this.Controls.Add(this.pnlApproval);
            this.Controls.Add(this.pnlApprovalButton);
            this.Controls.Add(this.btnSubContractor);
            this.Controls.Add(this.btnCommonTemporary);
            this.Controls.Add(this.btnOtherProc);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.btnDataDelete);
            this.Controls.Add(this.btnEnd);
            this.Name = "FrmEstimateBudget";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "積算予算書作成";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmEstimateBudget_FormClosing);
            this.Load += new System.EventHandler(this.FrmEstimateBudget_Load);
            this.SizeChanged += new System.EventHandler(this.FrmEstimateBudget_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllDisplay)).EndInit();
            this.pnlApproval.ResumeLayout(false);
            this.pnlApprovalButton.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblLabel01;
        private System.Windows.Forms.Label lblLabel02;
        private System.Windows.Forms.Label lblLabel03;
        private System.Windows.Forms.Label lblLabel04;
        private System.Windows.Forms.Label lblLabel05;
        private System.Windows.Forms.Label lblLabel06;
        private System.Windows.Forms.TextBox txtPriceValue;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label lblPersonCode;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvAllDisplay;
        private System.Windows.Forms.Panel pnlApproval;
        private System.Windows.Forms.Label lblApprovalCount;
        private System.Windows.Forms.Button btnPetition;
        private System.Windows.Forms.Button btnApproval;
        private System.Windows.Forms.Panel pnlApprovalButton;
        private System.Windows.Forms.Button btnNotApproval;
        private System.Windows.Forms.Button btnSubContractor;
        private System.Windows.Forms.Button btnCommonTemporary;
        private System.Windows.Forms.Button btnOtherProc;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnDataEntry;
        private System.Windows.Forms.Button btnDataDelete;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column01;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column02;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column03;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column04;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column05;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column06;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column07;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column08;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column09;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
    }
}
