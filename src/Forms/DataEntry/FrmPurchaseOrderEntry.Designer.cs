namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmPurchaseOrderEntry
    {
        // コントロールの宣言、components と Dispose は FrmPurchaseOrderEntry.cs / FrmPurchaseOrderEntry.Approval.cs にある

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.pnlApproval = new System.Windows.Forms.Panel();
            this.lblApprovalCount = new System.Windows.Forms.Label();
            this.btnPetition = new System.Windows.Forms.Button();
            this.btnApproval = new System.Windows.Forms.Button();
            this.pnlApprovalButton = new System.Windows.Forms.Panel();
            this.btnOnApproval = new System.Windows.Forms.Button();
            this.btnNotApproval = new System.Windows.Forms.Button();
            this.btnOnHold = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblConstructionCodelabel = new System.Windows.Forms.Label();
            this.lblLabel01 = new System.Windows.Forms.Label();
            this.lblLabel02 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblLabel03 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtlabel8 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtlabel11 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblLabel04 = new System.Windows.Forms.Label();
            this.TabCollections = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new ProcessManagement.Forms.CustomControls.GroupBoxEx();
            this.dgvAllDisplay = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.btnDispUp = new System.Windows.Forms.Button();
            this.btnDispDown = new System.Windows.Forms.Button();
            this.lblFixComment = new System.Windows.Forms.Label();
            this.btnOtherProc = new System.Windows.Forms.Button();
            this.btnInputImage = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnChangeCompany = new System.Windows.Forms.Button();
            this.btnLineDelete = new System.Windows.Forms.Button();
            this.btnPageDelete = new System.Windows.Forms.Button();
            this.btnDataDelete = new System.Windows.Forms.Button();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.pnlApproval.SuspendLayout();
            this.pnlApprovalButton.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.TabCollections.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllDisplay)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(422, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(500, 24);
            this.label1.Text = "注　文　書　入　力";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.BackColor = System.Drawing.Color.Black;
            this.btnHelp.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Location = new System.Drawing.Point(1313, 0);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(30, 30);
            this.btnHelp.TabStop = false;
            this.btnHelp.Text = "？";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // pnlApproval
            // 
            this.pnlApproval.BackColor = System.Drawing.Color.White;
            this.pnlApproval.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlApproval.Controls.Add(this.lblApprovalCount);
            this.pnlApproval.Controls.Add(this.btnPetition);
            this.pnlApproval.Controls.Add(this.btnApproval);
            this.pnlApproval.Location = new System.Drawing.Point(1000, 3);
            this.pnlApproval.Name = "pnlApproval";
            this.pnlApproval.Size = new System.Drawing.Size(262, 34);
            // 
            // lblApprovalCount
            // 
            this.lblApprovalCount.BackColor = System.Drawing.Color.Black;
            this.lblApprovalCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblApprovalCount.ForeColor = System.Drawing.Color.White;
            this.lblApprovalCount.Location = new System.Drawing.Point(205, 3);
            this.lblApprovalCount.Name = "lblApprovalCount";
            this.lblApprovalCount.Size = new System.Drawing.Size(50, 24);
            this.lblApprovalCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnPetition
            // 
            this.btnPetition.BackColor = System.Drawing.Color.White;
            this.btnPetition.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnPetition.ForeColor = System.Drawing.Color.Red;
            this.btnPetition.Location = new System.Drawing.Point(3, 3);
            this.btnPetition.Name = "btnPetition";
            this.btnPetition.Size = new System.Drawing.Size(100, 24);
            this.btnPetition.Text = "未申請";
            this.btnPetition.UseVisualStyleBackColor = false;
            this.btnPetition.Click += new System.EventHandler(this.btnPetition_Click);
            // 
            // btnApproval
            // 
            this.btnApproval.BackColor = System.Drawing.Color.White;
            this.btnApproval.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnApproval.ForeColor = System.Drawing.Color.Red;
            this.btnApproval.Location = new System.Drawing.Point(104, 3);
            this.btnApproval.Name = "btnApproval";
            this.btnApproval.Size = new System.Drawing.Size(100, 24);
            this.btnApproval.Text = "未承認";
            this.btnApproval.UseVisualStyleBackColor = false;
            this.btnApproval.Click += new System.EventHandler(this.btnApproval_Click);
            // 
            // pnlApprovalButton
            // 
            this.pnlApprovalButton.BackColor = System.Drawing.Color.White;
            this.pnlApprovalButton.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlApprovalButton.Controls.Add(this.btnOnApproval);
            this.pnlApprovalButton.Controls.Add(this.btnNotApproval);
            this.pnlApprovalButton.Controls.Add(this.btnOnHold);
            this.pnlApprovalButton.Location = new System.Drawing.Point(1000, 3);
            this.pnlApprovalButton.Name = "pnlApprovalButton";
            this.pnlApprovalButton.Size = new System.Drawing.Size(262, 34);
            this.pnlApprovalButton.Visible = false;
            // 
            // btnOnApproval
            // 
            this.btnOnApproval.BackColor = System.Drawing.Color.MediumSpringGreen;
            this.btnOnApproval.Location = new System.Drawing.Point(5, 3);
            this.btnOnApproval.Name = "btnOnApproval";
            this.btnOnApproval.Size = new System.Drawing.Size(83, 24);
            this.btnOnApproval.TabStop = false;
            this.btnOnApproval.Text = "承認";
            this.btnOnApproval.UseVisualStyleBackColor = false;
            this.btnOnApproval.Click += new System.EventHandler(this.btnOnApproval_Click);
            // 
            // btnOnHold
            // 
            this.btnOnHold.BackColor = System.Drawing.Color.Yellow;
            this.btnOnHold.Location = new System.Drawing.Point(88, 3);
            this.btnOnHold.Name = "btnOnHold";
            this.btnOnHold.Size = new System.Drawing.Size(83, 24);
            this.btnOnHold.TabStop = false;
            this.btnOnHold.Text = "保留";
            this.btnOnHold.UseVisualStyleBackColor = false;
            this.btnOnHold.Click += new System.EventHandler(this.btnOnHold_Click);
            // 
            // btnNotApproval
            // 
            this.btnNotApproval.BackColor = System.Drawing.Color.Red;
            this.btnNotApproval.Location = new System.Drawing.Point(171, 3);
            this.btnNotApproval.Name = "btnNotApproval";
            this.btnNotApproval.Size = new System.Drawing.Size(83, 24);
            this.btnNotApproval.TabStop = false;
            this.btnNotApproval.Text = "不承認";
            this.btnNotApproval.UseVisualStyleBackColor = false;
            this.btnNotApproval.Click += new System.EventHandler(this.btnNotApproval_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.lblConstructionCodelabel);
            this.panel1.Controls.Add(this.lblLabel01);
            this.panel1.Controls.Add(this.lblLabel02);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblLabel03);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.txtlabel8);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.txtlabel11);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.lblLabel04);
            this.panel1.Location = new System.Drawing.Point(7, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1330, 108);
            this.panel1.TabIndex = 0;
            // 
            // lblConstructionCodelabel
            // 
            this.lblConstructionCodelabel.BackColor = System.Drawing.Color.SandyBrown;
            this.lblConstructionCodelabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblConstructionCodelabel.Location = new System.Drawing.Point(8, 5);
            this.lblConstructionCodelabel.Name = "lblConstructionCodelabel";
            this.lblConstructionCodelabel.Size = new System.Drawing.Size(120, 25);
            this.lblConstructionCodelabel.Text = "工事名称";
            this.lblConstructionCodelabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLabel01
            // 
            this.lblLabel01.BackColor = System.Drawing.Color.White;
            this.lblLabel01.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel01.ForeColor = System.Drawing.Color.Black;
            this.lblLabel01.Location = new System.Drawing.Point(134, 5);
            this.lblLabel01.Name = "lblLabel01";
            this.lblLabel01.Size = new System.Drawing.Size(115, 25);
            this.lblLabel01.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLabel02
            // 
            this.lblLabel02.BackColor = System.Drawing.Color.White;
            this.lblLabel02.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel02.ForeColor = System.Drawing.Color.Black;
            this.lblLabel02.Location = new System.Drawing.Point(255, 5);
            this.lblLabel02.Name = "lblLabel02";
            this.lblLabel02.Size = new System.Drawing.Size(816, 25);
            this.lblLabel02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.SandyBrown;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(8, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 25);
            this.label3.Text = "施工及び納入場所";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLabel03
            // 
            this.lblLabel03.BackColor = System.Drawing.Color.White;
            this.lblLabel03.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel03.ForeColor = System.Drawing.Color.Black;
            this.lblLabel03.Location = new System.Drawing.Point(134, 38);
            this.lblLabel03.Name = "lblLabel03";
            this.lblLabel03.Size = new System.Drawing.Size(550, 25);
            this.lblLabel03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Cyan;
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label9.Location = new System.Drawing.Point(700, 38);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(120, 25);
            this.label9.Text = "工　期";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtlabel8
            // 
            this.txtlabel8.Font = new System.Drawing.Font("Century", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtlabel8.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtlabel8.Location = new System.Drawing.Point(826, 37);
            this.txtlabel8.Name = "txtlabel8";
            this.txtlabel8.Size = new System.Drawing.Size(120, 27);
            this.txtlabel8.TabIndex = 1;
            this.txtlabel8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtlabel8.TextChanged += new System.EventHandler(this.txtBox_TextChanged);
            // 
            // txtlabel11
            // 
            this.txtlabel11.Font = new System.Drawing.Font("Century", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtlabel11.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtlabel11.Location = new System.Drawing.Point(984, 37);
            this.txtlabel11.Name = "txtlabel11";
            this.txtlabel11.Size = new System.Drawing.Size(120, 27);
            this.txtlabel11.TabIndex = 2;
            this.txtlabel11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtlabel11.TextChanged += new System.EventHandler(this.txtBox_TextChanged);
            // 
            // label14
            // 
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(950, 38);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(30, 25);
            this.label14.Text = "～";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.LightGreen;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Location = new System.Drawing.Point(8, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 25);
            this.label4.Text = "注文書書式";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.radioButton1);
            this.panel2.Controls.Add(this.radioButton2);
            this.panel2.Location = new System.Drawing.Point(134, 71);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(180, 25);
            this.panel2.TabIndex = 3;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(4, 2);
            this.radioButton1.Size = new System.Drawing.Size(80, 22);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "見積書";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(92, 2);
            this.radioButton2.Size = new System.Drawing.Size(80, 22);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "出来高";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.SandyBrown;
            this.label16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label16.Location = new System.Drawing.Point(320, 71);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(120, 25);
            this.label16.Text = "工事種別";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.White;
            this.label17.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(448, 71);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(350, 25);
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.SandyBrown;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Location = new System.Drawing.Point(814, 71);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 25);
            this.label5.Text = "工事担当者";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLabel04
            // 
            this.lblLabel04.BackColor = System.Drawing.Color.White;
            this.lblLabel04.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel04.ForeColor = System.Drawing.Color.Black;
            this.lblLabel04.Location = new System.Drawing.Point(942, 71);
            this.lblLabel04.Name = "lblLabel04";
            this.lblLabel04.Size = new System.Drawing.Size(190, 25);
            this.lblLabel04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TabCollections
            // 
            this.TabCollections.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.TabCollections.Controls.Add(this.tabPage1);
            this.TabCollections.Location = new System.Drawing.Point(7, 154);
            this.TabCollections.Name = "TabCollections";
            this.TabCollections.SelectedIndex = 0;
            this.TabCollections.Size = new System.Drawing.Size(1330, 500);
            this.TabCollections.TabIndex = 4;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1322, 472);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "協力会社名";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.BorderColor = System.Drawing.Color.Black;
            this.groupBox1.Controls.Add(this.dgvAllDisplay);
            this.groupBox1.Controls.Add(this.btnDispUp);
            this.groupBox1.Controls.Add(this.btnDispDown);
            this.groupBox1.Location = new System.Drawing.Point(6, 36);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1290, 272);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "発注書明細";
            // 
            // dgvAllDisplay
            // 
            this.dgvAllDisplay.AllowUserToAddRows = false;
            this.dgvAllDisplay.AllowUserToDeleteRows = false;
            this.dgvAllDisplay.BackgroundColor = System.Drawing.Color.White;
            this.dgvAllDisplay.Location = new System.Drawing.Point(8, 20);
            this.dgvAllDisplay.Name = "dgvAllDisplay";
            this.dgvAllDisplay.RowHeadersVisible = false;
            this.dgvAllDisplay.Size = new System.Drawing.Size(1230, 214);
            this.dgvAllDisplay.TabIndex = 0;
            // 
            // btnDispUp
            // 
            this.btnDispUp.Font = new System.Drawing.Font("ＭＳ 明朝", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDispUp.Location = new System.Drawing.Point(1244, 85);
            this.btnDispUp.Name = "btnDispUp";
            this.btnDispUp.Size = new System.Drawing.Size(40, 40);
            this.btnDispUp.TabStop = false;
            this.btnDispUp.Text = "▲";
            this.btnDispUp.UseVisualStyleBackColor = true;
            this.btnDispUp.Click += new System.EventHandler(this.btnDispUp_Click);
            // 
            // btnDispDown
            // 
            this.btnDispDown.Font = new System.Drawing.Font("ＭＳ 明朝", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDispDown.Location = new System.Drawing.Point(1244, 141);
            this.btnDispDown.Name = "btnDispDown";
            this.btnDispDown.Size = new System.Drawing.Size(40, 40);
            this.btnDispDown.TabStop = false;
            this.btnDispDown.Text = "▼";
            this.btnDispDown.UseVisualStyleBackColor = true;
            this.btnDispDown.Click += new System.EventHandler(this.btnDispDown_Click);
            // 
            // lblFixComment
            // 
            this.lblFixComment.AutoSize = true;
            this.lblFixComment.ForeColor = System.Drawing.Color.White;
            this.lblFixComment.Location = new System.Drawing.Point(7, 662);
            this.lblFixComment.Name = "lblFixComment";
            this.lblFixComment.Size = new System.Drawing.Size(0, 16);
            // 
            // btnOtherProc
            // 
            this.btnOtherProc.BackColor = System.Drawing.Color.DarkOrange;
            this.btnOtherProc.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOtherProc.ForeColor = System.Drawing.Color.White;
            this.btnOtherProc.Location = new System.Drawing.Point(7, 686);
            this.btnOtherProc.Name = "btnOtherProc";
            this.btnOtherProc.Size = new System.Drawing.Size(120, 30);
            this.btnOtherProc.Text = "他の処理";
            this.btnOtherProc.UseVisualStyleBackColor = false;
            this.btnOtherProc.Click += new System.EventHandler(this.btnOtherProc_Click);
            // 
            // btnInputImage
            // 
            this.btnInputImage.BackColor = System.Drawing.Color.Teal;
            this.btnInputImage.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnInputImage.ForeColor = System.Drawing.Color.White;
            this.btnInputImage.Location = new System.Drawing.Point(133, 686);
            this.btnInputImage.Name = "btnInputImage";
            this.btnInputImage.Size = new System.Drawing.Size(120, 30);
            this.btnInputImage.Text = "入力サポート";
            this.btnInputImage.UseVisualStyleBackColor = false;
            this.btnInputImage.Click += new System.EventHandler(this.btnInputImage_Click);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Gray;
            this.button1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(259, 686);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(120, 30);
            this.button1.Text = "福利費計算";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnChangeCompany
            // 
            this.btnChangeCompany.BackColor = System.Drawing.Color.Gray;
            this.btnChangeCompany.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnChangeCompany.ForeColor = System.Drawing.Color.White;
            this.btnChangeCompany.Location = new System.Drawing.Point(385, 686);
            this.btnChangeCompany.Name = "btnChangeCompany";
            this.btnChangeCompany.Size = new System.Drawing.Size(120, 30);
            this.btnChangeCompany.Text = "業者変更";
            this.btnChangeCompany.UseVisualStyleBackColor = false;
            this.btnChangeCompany.Click += new System.EventHandler(this.btnChangeCompany_Click);
            // 
            // btnLineDelete
            // 
            this.btnLineDelete.BackColor = System.Drawing.Color.Purple;
            this.btnLineDelete.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnLineDelete.ForeColor = System.Drawing.Color.White;
            this.btnLineDelete.Location = new System.Drawing.Point(511, 686);
            this.btnLineDelete.Name = "btnLineDelete";
            this.btnLineDelete.Size = new System.Drawing.Size(120, 30);
            this.btnLineDelete.Text = "行削除";
            this.btnLineDelete.UseVisualStyleBackColor = false;
            this.btnLineDelete.Click += new System.EventHandler(this.btnLineDelete_Click);
            // 
            // btnPageDelete
            // 
            this.btnPageDelete.BackColor = System.Drawing.Color.Purple;
            this.btnPageDelete.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnPageDelete.ForeColor = System.Drawing.Color.White;
            this.btnPageDelete.Location = new System.Drawing.Point(637, 686);
            this.btnPageDelete.Name = "btnPageDelete";
            this.btnPageDelete.Size = new System.Drawing.Size(120, 30);
            this.btnPageDelete.Text = "頁削除";
            this.btnPageDelete.UseVisualStyleBackColor = false;
            this.btnPageDelete.Click += new System.EventHandler(this.btnPageDelete_Click);
            // 
            // btnDataDelete
            // 
            this.btnDataDelete.BackColor = System.Drawing.Color.Red;
            this.btnDataDelete.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDataDelete.ForeColor = System.Drawing.Color.White;
            this.btnDataDelete.Location = new System.Drawing.Point(961, 686);
            this.btnDataDelete.Name = "btnDataDelete";
            this.btnDataDelete.Size = new System.Drawing.Size(120, 30);
            this.btnDataDelete.Text = "削　除";
            this.btnDataDelete.UseVisualStyleBackColor = false;
            this.btnDataDelete.Click += new System.EventHandler(this.btnDataDelete_Click);
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.BackColor = System.Drawing.Color.Green;
            this.btnDataEntry.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDataEntry.ForeColor = System.Drawing.Color.White;
            this.btnDataEntry.Location = new System.Drawing.Point(1089, 686);
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Size = new System.Drawing.Size(120, 30);
            this.btnDataEntry.Text = "登　録";
            this.btnDataEntry.UseVisualStyleBackColor = false;
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(1217, 686);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // FrmPurchaseOrderEntry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1344, 722);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.pnlApproval);
            this.Controls.Add(this.pnlApprovalButton);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.TabCollections);
            this.Controls.Add(this.lblFixComment);
            this.Controls.Add(this.btnOtherProc);
            this.Controls.Add(this.btnInputImage);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnChangeCompany);
            this.Controls.Add(this.btnLineDelete);
            this.Controls.Add(this.btnPageDelete);
            this.Controls.Add(this.btnDataDelete);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.btnEnd);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FrmPurchaseOrderEntry";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "注文書入力";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPurchaseOrderEntry_FormClosing);
            this.Load += new System.EventHandler(this.FrmPurchaseOrderEntry_Load);
            this.Shown += new System.EventHandler(this.FrmPurchaseOrderEntry_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPurchaseOrderEntry_KeyDown);
            this.pnlApproval.ResumeLayout(false);
            this.pnlApprovalButton.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.TabCollections.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllDisplay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
