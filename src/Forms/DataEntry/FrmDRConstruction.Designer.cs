namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmDRConstruction
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.lblLabel04 = new System.Windows.Forms.Label();
            this.dTPCreateDate = new System.Windows.Forms.DateTimePicker();
            this.textBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.pnlApproval = new System.Windows.Forms.Panel();
            this.btnPetition = new System.Windows.Forms.Button();
            this.btnApproval = new System.Windows.Forms.Button();
            this.lblApprovalCount = new System.Windows.Forms.Label();
            this.pnlApprovalButton = new System.Windows.Forms.Panel();
            this.btnOnApproval = new System.Windows.Forms.Button();
            this.btnOnHold = new System.Windows.Forms.Button();
            this.btnNotApproval = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnWorkingList = new System.Windows.Forms.Button();
            this.btnSubJob = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.pnlBase = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.dgvAllDisplay = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.label18 = new System.Windows.Forms.Label();
            this.lblGrid1Total1 = new System.Windows.Forms.Label();
            this.lblGrid1Total2 = new System.Windows.Forms.Label();
            this.lblGrid1Total3 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.dataGridViewEX1 = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.label38 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.dataGridViewEX2 = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.label45 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.dataGridViewEX3 = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.label46 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.dataGridViewEX4 = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.grid0Column0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid0Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid0Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid0Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid0Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid0Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid0Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid0Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid0Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid0Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid1Column0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid1Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid1Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid1Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid1Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid1Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid1Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid1Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid2Column0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid2Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid2Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid2Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid2Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid2Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid3Column0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid3Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid3Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid4Column0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid4Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid4Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid4Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOtherProc = new System.Windows.Forms.Button();
            this.btnFirst = new System.Windows.Forms.Button();
            this.btnProv = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnFinal = new System.Windows.Forms.Button();
            this.btnDispCalender = new System.Windows.Forms.Button();
            this.btnLineAdd = new System.Windows.Forms.Button();
            this.btnLineDel = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.btnDataDelete = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.PrintProgress = new System.Windows.Forms.ProgressBar();
            this.panel1.SuspendLayout();
            this.pnlApproval.SuspendLayout();
            this.pnlApprovalButton.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEX1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEX2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEX3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEX4)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label47);
            this.panel1.Controls.Add(this.lblLabel04);
            this.panel1.Controls.Add(this.dTPCreateDate);
            this.panel1.Controls.Add(this.textBox);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.pnlApproval);
            this.panel1.Controls.Add(this.pnlApprovalButton);
            this.panel1.Location = new System.Drawing.Point(5, 5);
            this.panel1.Size = new System.Drawing.Size(1260, 70);
            this.panel1.TabIndex = 0;
            this.panel1.Name = "panel1";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(5, 5);
            this.label3.Size = new System.Drawing.Size(100, 25);
            this.label3.TabIndex = 0;
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.Name = "label3";
            // 
            // label47
            // 
            this.label47.BackColor = System.Drawing.Color.White;
            this.label47.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label47.Location = new System.Drawing.Point(110, 5);
            this.label47.Size = new System.Drawing.Size(560, 25);
            this.label47.TabIndex = 1;
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label47.Name = "label47";
            // 
            // lblLabel04
            // 
            this.lblLabel04.BackColor = System.Drawing.Color.White;
            this.lblLabel04.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel04.Location = new System.Drawing.Point(675, 5);
            this.lblLabel04.Size = new System.Drawing.Size(200, 25);
            this.lblLabel04.TabIndex = 2;
            this.lblLabel04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel04.Name = "lblLabel04";
            // 
            // dTPCreateDate
            // 
            this.dTPCreateDate.Location = new System.Drawing.Point(5, 35);
            this.dTPCreateDate.Size = new System.Drawing.Size(160, 25);
            this.dTPCreateDate.TabIndex = 3;
            this.dTPCreateDate.Name = "dTPCreateDate";
            this.dTPCreateDate.Enter += new System.EventHandler(this.dTPCreateDate_Enter);
            this.dTPCreateDate.CloseUp += new System.EventHandler(this.dTPCreateDate_CloseUp);
            // 
            // textBox
            // 
            this.textBox.Location = new System.Drawing.Point(170, 35);
            this.textBox.Size = new System.Drawing.Size(200, 25);
            this.textBox.TabIndex = 4;
            this.textBox.Name = "textBox";
            this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.White;
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label8.Location = new System.Drawing.Point(375, 35);
            this.label8.Size = new System.Drawing.Size(120, 25);
            this.label8.TabIndex = 5;
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label8.Name = "label8";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.White;
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label11.Location = new System.Drawing.Point(500, 35);
            this.label11.Size = new System.Drawing.Size(120, 25);
            this.label11.TabIndex = 6;
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label11.Name = "label11";
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.White;
            this.label15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label15.Location = new System.Drawing.Point(625, 35);
            this.label15.Size = new System.Drawing.Size(80, 25);
            this.label15.TabIndex = 7;
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label15.Name = "label15";
            // 
            // pnlApproval
            // 
            this.pnlApproval.BackColor = System.Drawing.Color.White;
            this.pnlApproval.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlApproval.Controls.Add(this.btnPetition);
            this.pnlApproval.Controls.Add(this.btnApproval);
            this.pnlApproval.Controls.Add(this.lblApprovalCount);
            this.pnlApproval.Location = new System.Drawing.Point(990, 5);
            this.pnlApproval.Size = new System.Drawing.Size(262, 34);
            this.pnlApproval.TabIndex = 8;
            this.pnlApproval.Name = "pnlApproval";
            // 
            // btnPetition
            // 
            this.btnPetition.BackColor = System.Drawing.Color.White;
            this.btnPetition.ForeColor = System.Drawing.Color.Red;
            this.btnPetition.Location = new System.Drawing.Point(3, 3);
            this.btnPetition.Size = new System.Drawing.Size(100, 24);
            this.btnPetition.TabIndex = 0;
            this.btnPetition.Text = "未申請";
            this.btnPetition.UseVisualStyleBackColor = false;
            this.btnPetition.Name = "btnPetition";
            this.btnPetition.Click += new System.EventHandler(this.btnPetition_Click);
            // 
            // btnApproval
            // 
            this.btnApproval.BackColor = System.Drawing.Color.White;
            this.btnApproval.ForeColor = System.Drawing.Color.Red;
            this.btnApproval.Location = new System.Drawing.Point(104, 3);
            this.btnApproval.Size = new System.Drawing.Size(100, 24);
            this.btnApproval.TabIndex = 1;
            this.btnApproval.Text = "未承認";
            this.btnApproval.UseVisualStyleBackColor = false;
            this.btnApproval.Name = "btnApproval";
            this.btnApproval.Click += new System.EventHandler(this.btnApproval_Click);
            // 
            // lblApprovalCount
            // 
            this.lblApprovalCount.BackColor = System.Drawing.Color.Black;
            this.lblApprovalCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblApprovalCount.ForeColor = System.Drawing.Color.White;
            this.lblApprovalCount.Location = new System.Drawing.Point(205, 3);
            this.lblApprovalCount.Size = new System.Drawing.Size(50, 24);
            this.lblApprovalCount.TabIndex = 2;
            this.lblApprovalCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblApprovalCount.Name = "lblApprovalCount";
            // 
            // pnlApprovalButton
            // 
            this.pnlApprovalButton.BackColor = System.Drawing.Color.White;
            this.pnlApprovalButton.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlApprovalButton.Controls.Add(this.btnOnApproval);
            this.pnlApprovalButton.Controls.Add(this.btnOnHold);
            this.pnlApprovalButton.Controls.Add(this.btnNotApproval);
            this.pnlApprovalButton.Location = new System.Drawing.Point(990, 5);
            this.pnlApprovalButton.Size = new System.Drawing.Size(262, 34);
            this.pnlApprovalButton.TabIndex = 9;
            this.pnlApprovalButton.Visible = false;
            this.pnlApprovalButton.Name = "pnlApprovalButton";
            // 
            // btnOnApproval
            // 
            this.btnOnApproval.BackColor = System.Drawing.Color.MediumSpringGreen;
            this.btnOnApproval.Location = new System.Drawing.Point(5, 3);
            this.btnOnApproval.Size = new System.Drawing.Size(83, 24);
            this.btnOnApproval.TabIndex = 0;
            this.btnOnApproval.Text = "承\u3000認";
            this.btnOnApproval.UseVisualStyleBackColor = false;
            this.btnOnApproval.Name = "btnOnApproval";
            this.btnOnApproval.Click += new System.EventHandler(this.btnOnApproval_Click);
            // 
            // btnOnHold
            // 
            this.btnOnHold.BackColor = System.Drawing.Color.Yellow;
            this.btnOnHold.Location = new System.Drawing.Point(89, 3);
            this.btnOnHold.Size = new System.Drawing.Size(83, 24);
            this.btnOnHold.TabIndex = 1;
            this.btnOnHold.Text = "保\u3000留";
            this.btnOnHold.UseVisualStyleBackColor = false;
            this.btnOnHold.Name = "btnOnHold";
            this.btnOnHold.Click += new System.EventHandler(this.btnOnHold_Click);
            // 
            // btnNotApproval
            // 
            this.btnNotApproval.BackColor = System.Drawing.Color.Red;
            this.btnNotApproval.ForeColor = System.Drawing.Color.White;
            this.btnNotApproval.Location = new System.Drawing.Point(173, 3);
            this.btnNotApproval.Size = new System.Drawing.Size(83, 24);
            this.btnNotApproval.TabIndex = 2;
            this.btnNotApproval.Text = "不承認";
            this.btnNotApproval.UseVisualStyleBackColor = false;
            this.btnNotApproval.Name = "btnNotApproval";
            this.btnNotApproval.Click += new System.EventHandler(this.btnNotApproval_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnWorkingList);
            this.panel2.Controls.Add(this.btnSubJob);
            this.panel2.Controls.Add(this.btnHelp);
            this.panel2.Location = new System.Drawing.Point(5, 80);
            this.panel2.Size = new System.Drawing.Size(1260, 32);
            this.panel2.TabIndex = 1;
            this.panel2.Name = "panel2";
            // 
            // btnWorkingList
            // 
            this.btnWorkingList.BackColor = System.Drawing.Color.Turquoise;
            this.btnWorkingList.Location = new System.Drawing.Point(0, 1);
            this.btnWorkingList.Size = new System.Drawing.Size(160, 30);
            this.btnWorkingList.TabIndex = 0;
            this.btnWorkingList.Text = "職種別人数";
            this.btnWorkingList.UseVisualStyleBackColor = false;
            this.btnWorkingList.Name = "btnWorkingList";
            this.btnWorkingList.Click += new System.EventHandler(this.btnWorkingList_Click);
            // 
            // btnSubJob
            // 
            this.btnSubJob.BackColor = System.Drawing.Color.Turquoise;
            this.btnSubJob.Location = new System.Drawing.Point(165, 1);
            this.btnSubJob.Size = new System.Drawing.Size(160, 30);
            this.btnSubJob.TabIndex = 1;
            this.btnSubJob.Text = "職種登録";
            this.btnSubJob.UseVisualStyleBackColor = false;
            this.btnSubJob.Name = "btnSubJob";
            this.btnSubJob.Click += new System.EventHandler(this.btnSubJob_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Black;
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Location = new System.Drawing.Point(1225, 1);
            this.btnHelp.Size = new System.Drawing.Size(30, 30);
            this.btnHelp.TabIndex = 2;
            this.btnHelp.TabStop = false;
            this.btnHelp.Text = "？";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // pnlBase
            // 
            this.pnlBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBase.AutoScroll = true;
            this.pnlBase.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pnlBase.Controls.Add(this.label12);
            this.pnlBase.Controls.Add(this.label6);
            this.pnlBase.Controls.Add(this.label7);
            this.pnlBase.Controls.Add(this.label13);
            this.pnlBase.Controls.Add(this.label24);
            this.pnlBase.Controls.Add(this.label25);
            this.pnlBase.Controls.Add(this.label16);
            this.pnlBase.Controls.Add(this.label49);
            this.pnlBase.Controls.Add(this.label48);
            this.pnlBase.Controls.Add(this.label17);
            this.pnlBase.Controls.Add(this.dgvAllDisplay);
            this.pnlBase.Controls.Add(this.label18);
            this.pnlBase.Controls.Add(this.lblGrid1Total1);
            this.pnlBase.Controls.Add(this.lblGrid1Total2);
            this.pnlBase.Controls.Add(this.lblGrid1Total3);
            this.pnlBase.Controls.Add(this.label23);
            this.pnlBase.Controls.Add(this.label27);
            this.pnlBase.Controls.Add(this.label26);
            this.pnlBase.Controls.Add(this.label28);
            this.pnlBase.Controls.Add(this.label29);
            this.pnlBase.Controls.Add(this.label30);
            this.pnlBase.Controls.Add(this.label31);
            this.pnlBase.Controls.Add(this.dataGridViewEX1);
            this.pnlBase.Controls.Add(this.label38);
            this.pnlBase.Controls.Add(this.label32);
            this.pnlBase.Controls.Add(this.label37);
            this.pnlBase.Controls.Add(this.label36);
            this.pnlBase.Controls.Add(this.label35);
            this.pnlBase.Controls.Add(this.label34);
            this.pnlBase.Controls.Add(this.label33);
            this.pnlBase.Controls.Add(this.dataGridViewEX2);
            this.pnlBase.Controls.Add(this.label45);
            this.pnlBase.Controls.Add(this.label39);
            this.pnlBase.Controls.Add(this.label44);
            this.pnlBase.Controls.Add(this.label43);
            this.pnlBase.Controls.Add(this.dataGridViewEX3);
            this.pnlBase.Controls.Add(this.label46);
            this.pnlBase.Controls.Add(this.label40);
            this.pnlBase.Controls.Add(this.label42);
            this.pnlBase.Controls.Add(this.label41);
            this.pnlBase.Controls.Add(this.dataGridViewEX4);
            this.pnlBase.Location = new System.Drawing.Point(5, 115);
            this.pnlBase.Size = new System.Drawing.Size(1260, 755);
            this.pnlBase.TabIndex = 2;
            this.pnlBase.Name = "pnlBase";
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label12.Location = new System.Drawing.Point(0, 0);
            this.label12.Size = new System.Drawing.Size(40, 40);
            this.label12.TabIndex = 101;
            this.label12.Text = "No";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label12.Name = "label12";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Location = new System.Drawing.Point(40, 0);
            this.label6.Size = new System.Drawing.Size(150, 40);
            this.label6.TabIndex = 102;
            this.label6.Text = "職\u3000種";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label6.Name = "label6";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.Location = new System.Drawing.Point(190, 0);
            this.label7.Size = new System.Drawing.Size(200, 40);
            this.label7.TabIndex = 103;
            this.label7.Text = "会\u3000社\u3000名";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label7.Name = "label7";
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label13.Location = new System.Drawing.Point(390, 0);
            this.label13.Size = new System.Drawing.Size(140, 20);
            this.label13.TabIndex = 104;
            this.label13.Text = "人\u3000員";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label13.Name = "label13";
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label24.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label24.Location = new System.Drawing.Point(390, 20);
            this.label24.Size = new System.Drawing.Size(70, 20);
            this.label24.TabIndex = 105;
            this.label24.Text = "本日";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label24.Name = "label24";
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label25.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label25.Location = new System.Drawing.Point(460, 20);
            this.label25.Size = new System.Drawing.Size(70, 20);
            this.label25.TabIndex = 106;
            this.label25.Text = "累計";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label25.Name = "label25";
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label16.Location = new System.Drawing.Point(530, 0);
            this.label16.Size = new System.Drawing.Size(660, 20);
            this.label16.TabIndex = 107;
            this.label16.Text = "作\u3000業\u3000内\u3000容";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label16.Name = "label16";
            // 
            // label49
            // 
            this.label49.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label49.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label49.Location = new System.Drawing.Point(530, 20);
            this.label49.Size = new System.Drawing.Size(330, 20);
            this.label49.TabIndex = 108;
            this.label49.Text = "本\u3000日";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label49.Name = "label49";
            // 
            // label48
            // 
            this.label48.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label48.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label48.Location = new System.Drawing.Point(860, 20);
            this.label48.Size = new System.Drawing.Size(330, 20);
            this.label48.TabIndex = 109;
            this.label48.Text = "翌\u3000日";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label48.Name = "label48";
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label17.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label17.Location = new System.Drawing.Point(1190, 0);
            this.label17.Size = new System.Drawing.Size(70, 40);
            this.label17.TabIndex = 110;
            this.label17.Text = "翌日人員";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label17.Name = "label17";
            // 
            // dgvAllDisplay
            // 
            this.dgvAllDisplay.AllowUserToAddRows = false;
            this.dgvAllDisplay.AllowUserToDeleteRows = false;
            this.dgvAllDisplay.AllowUserToResizeColumns = false;
            this.dgvAllDisplay.AllowUserToResizeRows = false;
            this.dgvAllDisplay.BackgroundColor = System.Drawing.Color.White;
            this.dgvAllDisplay.ColumnHeadersVisible = false;
            this.dgvAllDisplay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.grid0Column0,
            this.grid0Column1,
            this.grid0Column2,
            this.grid0Column3,
            this.grid0Column4,
            this.grid0Column5,
            this.grid0Column6,
            this.grid0Column7,
            this.grid0Column8,
            this.grid0Column9});
            this.dgvAllDisplay.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvAllDisplay.Location = new System.Drawing.Point(0, 40);
            this.dgvAllDisplay.RowHeadersVisible = false;
            this.dgvAllDisplay.RowTemplate.Height = 20;
            this.dgvAllDisplay.Size = new System.Drawing.Size(1290, 244);
            this.dgvAllDisplay.TabIndex = 0;
            this.dgvAllDisplay.Name = "dgvAllDisplay";
            this.dgvAllDisplay.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellDoubleClick);
            this.dgvAllDisplay.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellEnter);
            this.dgvAllDisplay.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEntryData_CellMouseClick);
            this.dgvAllDisplay.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellValidated);
            this.dgvAllDisplay.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellValueChanged);
            this.dgvAllDisplay.Enter += new System.EventHandler(this.dgvAllDisplay_Enter);
            this.dgvAllDisplay.Leave += new System.EventHandler(this.dgvAllDisplay_Leave);
            this.dgvAllDisplay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvAllDisplay_KeyDown);
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label18.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label18.Location = new System.Drawing.Point(40, 290);
            this.label18.Size = new System.Drawing.Size(350, 20);
            this.label18.TabIndex = 111;
            this.label18.Text = "合\u3000計";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label18.Name = "label18";
            // 
            // lblGrid1Total1
            // 
            this.lblGrid1Total1.BackColor = System.Drawing.Color.White;
            this.lblGrid1Total1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblGrid1Total1.Location = new System.Drawing.Point(390, 290);
            this.lblGrid1Total1.Size = new System.Drawing.Size(70, 20);
            this.lblGrid1Total1.TabIndex = 0;
            this.lblGrid1Total1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblGrid1Total1.Name = "lblGrid1Total1";
            // 
            // lblGrid1Total2
            // 
            this.lblGrid1Total2.BackColor = System.Drawing.Color.White;
            this.lblGrid1Total2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblGrid1Total2.Location = new System.Drawing.Point(460, 290);
            this.lblGrid1Total2.Size = new System.Drawing.Size(70, 20);
            this.lblGrid1Total2.TabIndex = 0;
            this.lblGrid1Total2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblGrid1Total2.Name = "lblGrid1Total2";
            // 
            // lblGrid1Total3
            // 
            this.lblGrid1Total3.BackColor = System.Drawing.Color.White;
            this.lblGrid1Total3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblGrid1Total3.Location = new System.Drawing.Point(1190, 290);
            this.lblGrid1Total3.Size = new System.Drawing.Size(70, 20);
            this.lblGrid1Total3.TabIndex = 0;
            this.lblGrid1Total3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblGrid1Total3.Name = "lblGrid1Total3";
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Black;
            this.label23.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label23.Location = new System.Drawing.Point(0, 320);
            this.label23.Size = new System.Drawing.Size(1270, 20);
            this.label23.TabIndex = 112;
            this.label23.ForeColor = System.Drawing.Color.White;
            this.label23.Text = "使\u3000用\u3000車\u3000両";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label23.Name = "label23";
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label27.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label27.Location = new System.Drawing.Point(0, 340);
            this.label27.Size = new System.Drawing.Size(40, 20);
            this.label27.TabIndex = 113;
            this.label27.Text = "No";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label27.Name = "label27";
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label26.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label26.Location = new System.Drawing.Point(40, 340);
            this.label26.Size = new System.Drawing.Size(250, 20);
            this.label26.TabIndex = 114;
            this.label26.Text = "車\u3000種";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label26.Name = "label26";
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label28.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label28.Location = new System.Drawing.Point(290, 340);
            this.label28.Size = new System.Drawing.Size(250, 20);
            this.label28.TabIndex = 115;
            this.label28.Text = "性\u3000能";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label28.Name = "label28";
            // 
            // label29
            // 
            this.label29.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label29.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label29.Location = new System.Drawing.Point(540, 340);
            this.label29.Size = new System.Drawing.Size(250, 20);
            this.label29.TabIndex = 116;
            this.label29.Text = "所\u3000有\u3000者";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label29.Name = "label29";
            // 
            // label30
            // 
            this.label30.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label30.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label30.Location = new System.Drawing.Point(790, 340);
            this.label30.Size = new System.Drawing.Size(250, 20);
            this.label30.TabIndex = 117;
            this.label30.Text = "運\u3000転\u3000者";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label30.Name = "label30";
            // 
            // label31
            // 
            this.label31.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label31.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label31.Location = new System.Drawing.Point(1040, 340);
            this.label31.Size = new System.Drawing.Size(230, 20);
            this.label31.TabIndex = 118;
            this.label31.Text = "稼\u3000働\u3000時\u3000間";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label31.Name = "label31";
            // 
            // dataGridViewEX1
            // 
            this.dataGridViewEX1.AllowUserToAddRows = false;
            this.dataGridViewEX1.AllowUserToDeleteRows = false;
            this.dataGridViewEX1.AllowUserToResizeColumns = false;
            this.dataGridViewEX1.AllowUserToResizeRows = false;
            this.dataGridViewEX1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewEX1.ColumnHeadersVisible = false;
            this.dataGridViewEX1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.grid1Column0,
            this.grid1Column1,
            this.grid1Column2,
            this.grid1Column3,
            this.grid1Column4,
            this.grid1Column5,
            this.grid1Column6,
            this.grid1Column7});
            this.dataGridViewEX1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewEX1.Location = new System.Drawing.Point(0, 360);
            this.dataGridViewEX1.RowHeadersVisible = false;
            this.dataGridViewEX1.RowTemplate.Height = 20;
            this.dataGridViewEX1.Size = new System.Drawing.Size(1290, 104);
            this.dataGridViewEX1.TabIndex = 0;
            this.dataGridViewEX1.Name = "dataGridViewEX1";
            this.dataGridViewEX1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellDoubleClick);
            this.dataGridViewEX1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellEnter);
            this.dataGridViewEX1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEntryData_CellMouseClick);
            this.dataGridViewEX1.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellValidated);
            this.dataGridViewEX1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellValueChanged);
            this.dataGridViewEX1.Enter += new System.EventHandler(this.dgvAllDisplay_Enter);
            this.dataGridViewEX1.Leave += new System.EventHandler(this.dgvAllDisplay_Leave);
            this.dataGridViewEX1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvAllDisplay_KeyDown);
            // 
            // label38
            // 
            this.label38.BackColor = System.Drawing.Color.Black;
            this.label38.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label38.Location = new System.Drawing.Point(0, 475);
            this.label38.Size = new System.Drawing.Size(1270, 20);
            this.label38.TabIndex = 119;
            this.label38.ForeColor = System.Drawing.Color.White;
            this.label38.Text = "使\u3000用\u3000資\u3000材";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label38.Name = "label38";
            // 
            // label32
            // 
            this.label32.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label32.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label32.Location = new System.Drawing.Point(0, 495);
            this.label32.Size = new System.Drawing.Size(40, 20);
            this.label32.TabIndex = 120;
            this.label32.Text = "No";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label32.Name = "label32";
            // 
            // label37
            // 
            this.label37.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label37.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label37.Location = new System.Drawing.Point(40, 495);
            this.label37.Size = new System.Drawing.Size(300, 20);
            this.label37.TabIndex = 121;
            this.label37.Text = "資\u3000材\u3000名";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label37.Name = "label37";
            // 
            // label36
            // 
            this.label36.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label36.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label36.Location = new System.Drawing.Point(340, 495);
            this.label36.Size = new System.Drawing.Size(100, 20);
            this.label36.TabIndex = 122;
            this.label36.Text = "数\u3000量";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label36.Name = "label36";
            // 
            // label35
            // 
            this.label35.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label35.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label35.Location = new System.Drawing.Point(440, 495);
            this.label35.Size = new System.Drawing.Size(280, 20);
            this.label35.TabIndex = 123;
            this.label35.Text = "製\u3000造";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label35.Name = "label35";
            // 
            // label34
            // 
            this.label34.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label34.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label34.Location = new System.Drawing.Point(720, 495);
            this.label34.Size = new System.Drawing.Size(280, 20);
            this.label34.TabIndex = 124;
            this.label34.Text = "納\u3000入";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label34.Name = "label34";
            // 
            // label33
            // 
            this.label33.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label33.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label33.Location = new System.Drawing.Point(1000, 495);
            this.label33.Size = new System.Drawing.Size(270, 20);
            this.label33.TabIndex = 125;
            this.label33.Text = "品\u3000質\u3000管\u3000理";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label33.Name = "label33";
            // 
            // dataGridViewEX2
            // 
            this.dataGridViewEX2.AllowUserToAddRows = false;
            this.dataGridViewEX2.AllowUserToDeleteRows = false;
            this.dataGridViewEX2.AllowUserToResizeColumns = false;
            this.dataGridViewEX2.AllowUserToResizeRows = false;
            this.dataGridViewEX2.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewEX2.ColumnHeadersVisible = false;
            this.dataGridViewEX2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.grid2Column0,
            this.grid2Column1,
            this.grid2Column2,
            this.grid2Column3,
            this.grid2Column4,
            this.grid2Column5});
            this.dataGridViewEX2.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewEX2.Location = new System.Drawing.Point(0, 515);
            this.dataGridViewEX2.RowHeadersVisible = false;
            this.dataGridViewEX2.RowTemplate.Height = 20;
            this.dataGridViewEX2.Size = new System.Drawing.Size(1290, 104);
            this.dataGridViewEX2.TabIndex = 0;
            this.dataGridViewEX2.Name = "dataGridViewEX2";
            this.dataGridViewEX2.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellDoubleClick);
            this.dataGridViewEX2.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellEnter);
            this.dataGridViewEX2.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEntryData_CellMouseClick);
            this.dataGridViewEX2.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellValidated);
            this.dataGridViewEX2.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellValueChanged);
            this.dataGridViewEX2.Enter += new System.EventHandler(this.dgvAllDisplay_Enter);
            this.dataGridViewEX2.Leave += new System.EventHandler(this.dgvAllDisplay_Leave);
            this.dataGridViewEX2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvAllDisplay_KeyDown);
            // 
            // label45
            // 
            this.label45.BackColor = System.Drawing.Color.Black;
            this.label45.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label45.Location = new System.Drawing.Point(0, 630);
            this.label45.Size = new System.Drawing.Size(1270, 20);
            this.label45.TabIndex = 126;
            this.label45.ForeColor = System.Drawing.Color.White;
            this.label45.Text = "協\u3000力\u3000会\u3000社\u3000指\u3000示";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label45.Name = "label45";
            // 
            // label39
            // 
            this.label39.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label39.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label39.Location = new System.Drawing.Point(0, 650);
            this.label39.Size = new System.Drawing.Size(40, 20);
            this.label39.TabIndex = 127;
            this.label39.Text = "No";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label39.Name = "label39";
            // 
            // label44
            // 
            this.label44.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label44.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label44.Location = new System.Drawing.Point(40, 650);
            this.label44.Size = new System.Drawing.Size(400, 20);
            this.label44.TabIndex = 128;
            this.label44.Text = "会\u3000社\u3000名";
            this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label44.Name = "label44";
            // 
            // label43
            // 
            this.label43.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label43.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label43.Location = new System.Drawing.Point(440, 650);
            this.label43.Size = new System.Drawing.Size(830, 20);
            this.label43.TabIndex = 129;
            this.label43.Text = "指\u3000示\u3000内\u3000容";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label43.Name = "label43";
            // 
            // dataGridViewEX3
            // 
            this.dataGridViewEX3.AllowUserToAddRows = false;
            this.dataGridViewEX3.AllowUserToDeleteRows = false;
            this.dataGridViewEX3.AllowUserToResizeColumns = false;
            this.dataGridViewEX3.AllowUserToResizeRows = false;
            this.dataGridViewEX3.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewEX3.ColumnHeadersVisible = false;
            this.dataGridViewEX3.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.grid3Column0,
            this.grid3Column1,
            this.grid3Column2});
            this.dataGridViewEX3.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewEX3.Location = new System.Drawing.Point(0, 670);
            this.dataGridViewEX3.RowHeadersVisible = false;
            this.dataGridViewEX3.RowTemplate.Height = 20;
            this.dataGridViewEX3.Size = new System.Drawing.Size(1290, 104);
            this.dataGridViewEX3.TabIndex = 0;
            this.dataGridViewEX3.Name = "dataGridViewEX3";
            this.dataGridViewEX3.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellDoubleClick);
            this.dataGridViewEX3.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellEnter);
            this.dataGridViewEX3.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEntryData_CellMouseClick);
            this.dataGridViewEX3.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellValidated);
            this.dataGridViewEX3.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellValueChanged);
            this.dataGridViewEX3.Enter += new System.EventHandler(this.dgvAllDisplay_Enter);
            this.dataGridViewEX3.Leave += new System.EventHandler(this.dgvAllDisplay_Leave);
            this.dataGridViewEX3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvAllDisplay_KeyDown);
            // 
            // label46
            // 
            this.label46.BackColor = System.Drawing.Color.Black;
            this.label46.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label46.Location = new System.Drawing.Point(0, 785);
            this.label46.Size = new System.Drawing.Size(1270, 20);
            this.label46.TabIndex = 130;
            this.label46.ForeColor = System.Drawing.Color.White;
            this.label46.Text = "現\u3000場\u3000巡\u3000回";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label46.Name = "label46";
            // 
            // label40
            // 
            this.label40.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label40.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label40.Location = new System.Drawing.Point(0, 805);
            this.label40.Size = new System.Drawing.Size(120, 20);
            this.label40.TabIndex = 131;
            this.label40.Text = "区\u3000分";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label40.Name = "label40";
            // 
            // label42
            // 
            this.label42.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label42.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label42.Location = new System.Drawing.Point(120, 805);
            this.label42.Size = new System.Drawing.Size(100, 20);
            this.label42.TabIndex = 132;
            this.label42.Text = "時\u3000刻";
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label42.Name = "label42";
            // 
            // label41
            // 
            this.label41.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label41.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label41.Location = new System.Drawing.Point(220, 805);
            this.label41.Size = new System.Drawing.Size(1050, 20);
            this.label41.TabIndex = 133;
            this.label41.Text = "巡\u3000回\u3000内\u3000容";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label41.Name = "label41";
            // 
            // dataGridViewEX4
            // 
            this.dataGridViewEX4.AllowUserToAddRows = false;
            this.dataGridViewEX4.AllowUserToDeleteRows = false;
            this.dataGridViewEX4.AllowUserToResizeColumns = false;
            this.dataGridViewEX4.AllowUserToResizeRows = false;
            this.dataGridViewEX4.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewEX4.ColumnHeadersVisible = false;
            this.dataGridViewEX4.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.grid4Column0,
            this.grid4Column1,
            this.grid4Column2,
            this.grid4Column3});
            this.dataGridViewEX4.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewEX4.Location = new System.Drawing.Point(0, 825);
            this.dataGridViewEX4.RowHeadersVisible = false;
            this.dataGridViewEX4.RowTemplate.Height = 20;
            this.dataGridViewEX4.Size = new System.Drawing.Size(1290, 244);
            this.dataGridViewEX4.TabIndex = 0;
            this.dataGridViewEX4.Name = "dataGridViewEX4";
            this.dataGridViewEX4.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellDoubleClick);
            this.dataGridViewEX4.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellEnter);
            this.dataGridViewEX4.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEntryData_CellMouseClick);
            this.dataGridViewEX4.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellValidated);
            this.dataGridViewEX4.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellValueChanged);
            this.dataGridViewEX4.Enter += new System.EventHandler(this.dgvAllDisplay_Enter);
            this.dataGridViewEX4.Leave += new System.EventHandler(this.dgvAllDisplay_Leave);
            this.dataGridViewEX4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvAllDisplay_KeyDown);
            this.dataGridViewEX4.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridViewEX4_CellPainting);
            // 
            // grid0Column0
            // 
            this.grid0Column0.ReadOnly = true;
            this.grid0Column0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid0Column0.Width = 40;
            this.grid0Column0.Name = "grid0Column0";
            // 
            // grid0Column1
            // 
            this.grid0Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid0Column1.Visible = false;
            this.grid0Column1.Width = 5;
            this.grid0Column1.Name = "grid0Column1";
            // 
            // grid0Column2
            // 
            this.grid0Column2.ReadOnly = true;
            this.grid0Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid0Column2.Width = 150;
            this.grid0Column2.Name = "grid0Column2";
            // 
            // grid0Column3
            // 
            this.grid0Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid0Column3.Visible = false;
            this.grid0Column3.Width = 5;
            this.grid0Column3.Name = "grid0Column3";
            // 
            // grid0Column4
            // 
            this.grid0Column4.ReadOnly = true;
            this.grid0Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid0Column4.Width = 200;
            this.grid0Column4.Name = "grid0Column4";
            // 
            // grid0Column5
            // 
            this.grid0Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid0Column5.Width = 70;
            this.grid0Column5.Name = "grid0Column5";
            // 
            // grid0Column6
            // 
            this.grid0Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid0Column6.Width = 70;
            this.grid0Column6.Name = "grid0Column6";
            // 
            // grid0Column7
            // 
            this.grid0Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid0Column7.Width = 330;
            this.grid0Column7.Name = "grid0Column7";
            // 
            // grid0Column8
            // 
            this.grid0Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid0Column8.Width = 330;
            this.grid0Column8.Name = "grid0Column8";
            // 
            // grid0Column9
            // 
            this.grid0Column9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid0Column9.Width = 70;
            this.grid0Column9.Name = "grid0Column9";
            // 
            // grid1Column0
            // 
            this.grid1Column0.ReadOnly = true;
            this.grid1Column0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid1Column0.Width = 40;
            this.grid1Column0.Name = "grid1Column0";
            // 
            // grid1Column1
            // 
            this.grid1Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid1Column1.Width = 250;
            this.grid1Column1.Name = "grid1Column1";
            // 
            // grid1Column2
            // 
            this.grid1Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid1Column2.Width = 250;
            this.grid1Column2.Name = "grid1Column2";
            // 
            // grid1Column3
            // 
            this.grid1Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid1Column3.Width = 250;
            this.grid1Column3.Name = "grid1Column3";
            // 
            // grid1Column4
            // 
            this.grid1Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid1Column4.Width = 250;
            this.grid1Column4.Name = "grid1Column4";
            // 
            // grid1Column5
            // 
            this.grid1Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid1Column5.Width = 100;
            this.grid1Column5.Name = "grid1Column5";
            // 
            // grid1Column6
            // 
            this.grid1Column6.ReadOnly = true;
            this.grid1Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid1Column6.Width = 30;
            this.grid1Column6.Name = "grid1Column6";
            // 
            // grid1Column7
            // 
            this.grid1Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid1Column7.Width = 100;
            this.grid1Column7.Name = "grid1Column7";
            // 
            // grid2Column0
            // 
            this.grid2Column0.ReadOnly = true;
            this.grid2Column0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid2Column0.Width = 40;
            this.grid2Column0.Name = "grid2Column0";
            // 
            // grid2Column1
            // 
            this.grid2Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid2Column1.Width = 300;
            this.grid2Column1.Name = "grid2Column1";
            // 
            // grid2Column2
            // 
            this.grid2Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid2Column2.Width = 100;
            this.grid2Column2.Name = "grid2Column2";
            // 
            // grid2Column3
            // 
            this.grid2Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid2Column3.Width = 280;
            this.grid2Column3.Name = "grid2Column3";
            // 
            // grid2Column4
            // 
            this.grid2Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid2Column4.Width = 280;
            this.grid2Column4.Name = "grid2Column4";
            // 
            // grid2Column5
            // 
            this.grid2Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid2Column5.Width = 270;
            this.grid2Column5.Name = "grid2Column5";
            // 
            // grid3Column0
            // 
            this.grid3Column0.ReadOnly = true;
            this.grid3Column0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid3Column0.Width = 40;
            this.grid3Column0.Name = "grid3Column0";
            // 
            // grid3Column1
            // 
            this.grid3Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid3Column1.Width = 400;
            this.grid3Column1.Name = "grid3Column1";
            // 
            // grid3Column2
            // 
            this.grid3Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid3Column2.Width = 830;
            this.grid3Column2.Name = "grid3Column2";
            // 
            // grid4Column0
            // 
            this.grid4Column0.ReadOnly = true;
            this.grid4Column0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid4Column0.Width = 40;
            this.grid4Column0.Name = "grid4Column0";
            // 
            // grid4Column1
            // 
            this.grid4Column1.ReadOnly = true;
            this.grid4Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid4Column1.Width = 80;
            this.grid4Column1.Name = "grid4Column1";
            // 
            // grid4Column2
            // 
            this.grid4Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid4Column2.Width = 100;
            this.grid4Column2.Name = "grid4Column2";
            // 
            // grid4Column3
            // 
            this.grid4Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grid4Column3.Width = 1050;
            this.grid4Column3.Name = "grid4Column3";
            // 
            // btnOtherProc
            // 
            this.btnOtherProc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOtherProc.BackColor = System.Drawing.Color.Cyan;
            this.btnOtherProc.Location = new System.Drawing.Point(5, 875);
            this.btnOtherProc.Size = new System.Drawing.Size(100, 30);
            this.btnOtherProc.TabIndex = 10;
            this.btnOtherProc.Text = "他処理";
            this.btnOtherProc.UseVisualStyleBackColor = false;
            this.btnOtherProc.Name = "btnOtherProc";
            this.btnOtherProc.Click += new System.EventHandler(this.btnOtherProc_Click);
            // 
            // btnFirst
            // 
            this.btnFirst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFirst.BackColor = System.Drawing.Color.LimeGreen;
            this.btnFirst.Location = new System.Drawing.Point(110, 875);
            this.btnFirst.Size = new System.Drawing.Size(100, 30);
            this.btnFirst.TabIndex = 11;
            this.btnFirst.Text = "＜＜最初";
            this.btnFirst.UseVisualStyleBackColor = false;
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnProv
            // 
            this.btnProv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnProv.BackColor = System.Drawing.Color.LimeGreen;
            this.btnProv.Location = new System.Drawing.Point(215, 875);
            this.btnProv.Size = new System.Drawing.Size(100, 30);
            this.btnProv.TabIndex = 12;
            this.btnProv.Text = "＜前日報";
            this.btnProv.UseVisualStyleBackColor = false;
            this.btnProv.Name = "btnProv";
            this.btnProv.Click += new System.EventHandler(this.btnProv_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNext.BackColor = System.Drawing.Color.LimeGreen;
            this.btnNext.Location = new System.Drawing.Point(320, 875);
            this.btnNext.Size = new System.Drawing.Size(100, 30);
            this.btnNext.TabIndex = 13;
            this.btnNext.Text = "次日報＞";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Name = "btnNext";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnFinal
            // 
            this.btnFinal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFinal.BackColor = System.Drawing.Color.LimeGreen;
            this.btnFinal.Location = new System.Drawing.Point(425, 875);
            this.btnFinal.Size = new System.Drawing.Size(100, 30);
            this.btnFinal.TabIndex = 14;
            this.btnFinal.Text = "最新＞＞";
            this.btnFinal.UseVisualStyleBackColor = false;
            this.btnFinal.Name = "btnFinal";
            this.btnFinal.Click += new System.EventHandler(this.btnFinal_Click);
            // 
            // btnDispCalender
            // 
            this.btnDispCalender.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDispCalender.BackColor = System.Drawing.Color.Turquoise;
            this.btnDispCalender.Location = new System.Drawing.Point(530, 875);
            this.btnDispCalender.Size = new System.Drawing.Size(100, 30);
            this.btnDispCalender.TabIndex = 15;
            this.btnDispCalender.Text = "カレンダー";
            this.btnDispCalender.UseVisualStyleBackColor = false;
            this.btnDispCalender.Name = "btnDispCalender";
            this.btnDispCalender.Click += new System.EventHandler(this.btnDispCalender_Click);
            // 
            // btnLineAdd
            // 
            this.btnLineAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLineAdd.BackColor = System.Drawing.Color.Turquoise;
            this.btnLineAdd.Location = new System.Drawing.Point(635, 875);
            this.btnLineAdd.Size = new System.Drawing.Size(100, 30);
            this.btnLineAdd.TabIndex = 16;
            this.btnLineAdd.Text = "行追加";
            this.btnLineAdd.UseVisualStyleBackColor = false;
            this.btnLineAdd.Name = "btnLineAdd";
            this.btnLineAdd.Click += new System.EventHandler(this.btnLineAdd_Click);
            // 
            // btnLineDel
            // 
            this.btnLineDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLineDel.BackColor = System.Drawing.Color.Turquoise;
            this.btnLineDel.Location = new System.Drawing.Point(740, 875);
            this.btnLineDel.Size = new System.Drawing.Size(100, 30);
            this.btnLineDel.TabIndex = 17;
            this.btnLineDel.Text = "行削除";
            this.btnLineDel.UseVisualStyleBackColor = false;
            this.btnLineDel.Name = "btnLineDel";
            this.btnLineDel.Click += new System.EventHandler(this.btnLineDel_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrint.BackColor = System.Drawing.Color.Turquoise;
            this.btnPrint.Location = new System.Drawing.Point(845, 875);
            this.btnPrint.Size = new System.Drawing.Size(100, 30);
            this.btnPrint.TabIndex = 18;
            this.btnPrint.Text = "印\u3000刷";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.BackColor = System.Drawing.Color.Red;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(845, 875);
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "中\u3000止";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Visible = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDataEntry.BackColor = System.Drawing.Color.Green;
            this.btnDataEntry.ForeColor = System.Drawing.Color.White;
            this.btnDataEntry.Location = new System.Drawing.Point(950, 875);
            this.btnDataEntry.Size = new System.Drawing.Size(100, 30);
            this.btnDataEntry.TabIndex = 19;
            this.btnDataEntry.Text = "登\u3000録";
            this.btnDataEntry.UseVisualStyleBackColor = false;
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            // 
            // btnDataDelete
            // 
            this.btnDataDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDataDelete.BackColor = System.Drawing.Color.Red;
            this.btnDataDelete.ForeColor = System.Drawing.Color.White;
            this.btnDataDelete.Location = new System.Drawing.Point(1055, 875);
            this.btnDataDelete.Size = new System.Drawing.Size(100, 30);
            this.btnDataDelete.TabIndex = 20;
            this.btnDataDelete.Text = "削\u3000除";
            this.btnDataDelete.UseVisualStyleBackColor = false;
            this.btnDataDelete.Name = "btnDataDelete";
            this.btnDataDelete.Click += new System.EventHandler(this.btnDataDelete_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(1160, 875);
            this.btnEnd.Size = new System.Drawing.Size(100, 30);
            this.btnEnd.TabIndex = 21;
            this.btnEnd.Text = "終\u3000了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // PrintProgress
            // 
            this.PrintProgress.Location = new System.Drawing.Point(5, 910);
            this.PrintProgress.Size = new System.Drawing.Size(1260, 20);
            this.PrintProgress.TabIndex = 30;
            this.PrintProgress.Visible = false;
            this.PrintProgress.Name = "PrintProgress";
            // 
            // FrmDRConstruction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.SeaGreen;
            this.ClientSize = new System.Drawing.Size(1270, 935);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.KeyPreview = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "工事日報";
            this.Controls.Add(this.PrintProgress);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.btnDataDelete);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnLineDel);
            this.Controls.Add(this.btnLineAdd);
            this.Controls.Add(this.btnDispCalender);
            this.Controls.Add(this.btnFinal);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnProv);
            this.Controls.Add(this.btnFirst);
            this.Controls.Add(this.btnOtherProc);
            this.Controls.Add(this.pnlBase);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "FrmDRConstruction";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDRConstruction_FormClosing);
            this.Load += new System.EventHandler(this.FrmDRConstruction_Load);
            this.Shown += new System.EventHandler(this.FrmDRConstruction_Shown);
            this.SizeChanged += new System.EventHandler(this.FrmDRConstruction_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDRConstruction_KeyDown);
            this.panel1.ResumeLayout(false);
            this.pnlApproval.ResumeLayout(false);
            this.pnlApprovalButton.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEX1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEX2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEX3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEX4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label lblLabel04;
        private System.Windows.Forms.DateTimePicker dTPCreateDate;
        private System.Windows.Forms.TextBox textBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel pnlApproval;
        private System.Windows.Forms.Button btnPetition;
        private System.Windows.Forms.Button btnApproval;
        private System.Windows.Forms.Label lblApprovalCount;
        private System.Windows.Forms.Panel pnlApprovalButton;
        private System.Windows.Forms.Button btnOnApproval;
        private System.Windows.Forms.Button btnOnHold;
        private System.Windows.Forms.Button btnNotApproval;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnWorkingList;
        private System.Windows.Forms.Button btnSubJob;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Panel pnlBase;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label17;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvAllDisplay;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblGrid1Total1;
        private System.Windows.Forms.Label lblGrid1Total2;
        private System.Windows.Forms.Label lblGrid1Total3;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dataGridViewEX1;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label33;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dataGridViewEX2;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label43;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dataGridViewEX3;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label41;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dataGridViewEX4;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid0Column0;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid0Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid0Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid0Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid0Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid0Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid0Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid0Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid0Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid0Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid1Column0;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid1Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid1Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid1Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid1Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid1Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid1Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid1Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid2Column0;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid2Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid2Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid2Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid2Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid2Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid3Column0;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid3Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid3Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid4Column0;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid4Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid4Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn grid4Column3;
        private System.Windows.Forms.Button btnOtherProc;
        private System.Windows.Forms.Button btnFirst;
        private System.Windows.Forms.Button btnProv;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnFinal;
        private System.Windows.Forms.Button btnDispCalender;
        private System.Windows.Forms.Button btnLineAdd;
        private System.Windows.Forms.Button btnLineDel;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDataEntry;
        private System.Windows.Forms.Button btnDataDelete;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.ProgressBar PrintProgress;
    }
}
