namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmProceedings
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
            this.lblLabel01 = new System.Windows.Forms.Label();
            this.lblLabel02 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblLabel06 = new System.Windows.Forms.Label();
            this.lblLabel03 = new System.Windows.Forms.Label();
            this.dtMeetingDate = new System.Windows.Forms.DateTimePicker();
            this.numUD1 = new System.Windows.Forms.NumericUpDown();
            this.numUD2 = new System.Windows.Forms.NumericUpDown();
            this.numUD3 = new System.Windows.Forms.NumericUpDown();
            this.numUD4 = new System.Windows.Forms.NumericUpDown();
            this.cmbDepartment = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.cmbConstructionPerson = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.pnlApproval = new System.Windows.Forms.Panel();
            this.btnPetition = new System.Windows.Forms.Button();
            this.btnApproval = new System.Windows.Forms.Button();
            this.lblApprovalCount = new System.Windows.Forms.Label();
            this.pnlApprovalButton = new System.Windows.Forms.Panel();
            this.btnOnApproval = new System.Windows.Forms.Button();
            this.btnOnHold = new System.Windows.Forms.Button();
            this.btnNotApproval = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnDispCalender = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.pnlBase = new System.Windows.Forms.Panel();
            this.dgvPerson = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.dgvAllDisplay = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.personColumn0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.personColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.alldisplayColumn0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.alldisplayColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.alldisplayColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDispUp = new System.Windows.Forms.Button();
            this.btnDispDown = new System.Windows.Forms.Button();
            this.btnOtherProc = new System.Windows.Forms.Button();
            this.btnFirst = new System.Windows.Forms.Button();
            this.btnProv = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnFinal = new System.Windows.Forms.Button();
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
            ((System.ComponentModel.ISupportInitialize)(this.numUD1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUD2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUD3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUD4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPerson)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllDisplay)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.lblLabel01);
            this.panel1.Controls.Add(this.lblLabel02);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.lblLabel06);
            this.panel1.Controls.Add(this.lblLabel03);
            this.panel1.Controls.Add(this.dtMeetingDate);
            this.panel1.Controls.Add(this.numUD1);
            this.panel1.Controls.Add(this.numUD2);
            this.panel1.Controls.Add(this.numUD3);
            this.panel1.Controls.Add(this.numUD4);
            this.panel1.Controls.Add(this.cmbDepartment);
            this.panel1.Controls.Add(this.cmbConstructionPerson);
            this.panel1.Controls.Add(this.pnlApproval);
            this.panel1.Controls.Add(this.pnlApprovalButton);
            this.panel1.Location = new System.Drawing.Point(5, 5);
            this.panel1.Size = new System.Drawing.Size(1030, 98);
            this.panel1.TabIndex = 0;
            this.panel1.Name = "panel1";
            // 
            // lblLabel01
            // 
            this.lblLabel01.BackColor = System.Drawing.Color.White;
            this.lblLabel01.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel01.Location = new System.Drawing.Point(5, 5);
            this.lblLabel01.Size = new System.Drawing.Size(110, 25);
            this.lblLabel01.TabIndex = 0;
            this.lblLabel01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel01.Name = "lblLabel01";
            // 
            // lblLabel02
            // 
            this.lblLabel02.BackColor = System.Drawing.Color.White;
            this.lblLabel02.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel02.Location = new System.Drawing.Point(120, 5);
            this.lblLabel02.Size = new System.Drawing.Size(440, 25);
            this.lblLabel02.TabIndex = 1;
            this.lblLabel02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel02.Name = "lblLabel02";
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.White;
            this.label17.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label17.Location = new System.Drawing.Point(565, 5);
            this.label17.Size = new System.Drawing.Size(150, 25);
            this.label17.TabIndex = 2;
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label17.Name = "label17";
            // 
            // lblLabel06
            // 
            this.lblLabel06.BackColor = System.Drawing.Color.White;
            this.lblLabel06.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel06.Location = new System.Drawing.Point(5, 35);
            this.lblLabel06.Size = new System.Drawing.Size(555, 25);
            this.lblLabel06.TabIndex = 3;
            this.lblLabel06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel06.Name = "lblLabel06";
            // 
            // lblLabel03
            // 
            this.lblLabel03.BackColor = System.Drawing.Color.White;
            this.lblLabel03.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel03.Location = new System.Drawing.Point(565, 35);
            this.lblLabel03.Size = new System.Drawing.Size(150, 25);
            this.lblLabel03.TabIndex = 4;
            this.lblLabel03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel03.Name = "lblLabel03";
            // 
            // dtMeetingDate
            // 
            this.dtMeetingDate.Location = new System.Drawing.Point(5, 65);
            this.dtMeetingDate.Size = new System.Drawing.Size(160, 25);
            this.dtMeetingDate.TabIndex = 5;
            this.dtMeetingDate.Name = "dtMeetingDate";
            this.dtMeetingDate.CloseUp += new System.EventHandler(this.dtMeetingDate_CloseUp);
            this.dtMeetingDate.Enter += new System.EventHandler(this.Control_Enter);
            // 
            // numUD1
            // 
            this.numUD1.Location = new System.Drawing.Point(175, 65);
            this.numUD1.Size = new System.Drawing.Size(45, 25);
            this.numUD1.TabIndex = 6;
            this.numUD1.Name = "numUD1";
            this.numUD1.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.numUD1.Enter += new System.EventHandler(this.Control_Enter);
            // 
            // numUD2
            // 
            this.numUD2.Location = new System.Drawing.Point(225, 65);
            this.numUD2.Size = new System.Drawing.Size(45, 25);
            this.numUD2.TabIndex = 7;
            this.numUD2.Name = "numUD2";
            this.numUD2.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.numUD2.Enter += new System.EventHandler(this.Control_Enter);
            // 
            // numUD3
            // 
            this.numUD3.Location = new System.Drawing.Point(285, 65);
            this.numUD3.Size = new System.Drawing.Size(45, 25);
            this.numUD3.TabIndex = 8;
            this.numUD3.Name = "numUD3";
            this.numUD3.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.numUD3.Enter += new System.EventHandler(this.Control_Enter);
            // 
            // numUD4
            // 
            this.numUD4.Location = new System.Drawing.Point(335, 65);
            this.numUD4.Size = new System.Drawing.Size(45, 25);
            this.numUD4.TabIndex = 9;
            this.numUD4.Name = "numUD4";
            this.numUD4.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            this.numUD4.Enter += new System.EventHandler(this.Control_Enter);
            // 
            // cmbDepartment
            // 
            this.cmbDepartment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDepartment.Location = new System.Drawing.Point(390, 65);
            this.cmbDepartment.Size = new System.Drawing.Size(180, 23);
            this.cmbDepartment.TabIndex = 10;
            this.cmbDepartment.Name = "cmbDepartment";
            this.cmbDepartment.TextChanged += new System.EventHandler(this.cmbDepartment_TextChanged);
            this.cmbDepartment.Enter += new System.EventHandler(this.Control_Enter);
            // 
            // cmbConstructionPerson
            // 
            this.cmbConstructionPerson.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConstructionPerson.Location = new System.Drawing.Point(575, 65);
            this.cmbConstructionPerson.Size = new System.Drawing.Size(180, 23);
            this.cmbConstructionPerson.TabIndex = 11;
            this.cmbConstructionPerson.Name = "cmbConstructionPerson";
            this.cmbConstructionPerson.TextChanged += new System.EventHandler(this.cmbConstructionPerson_TextChanged);
            this.cmbConstructionPerson.Enter += new System.EventHandler(this.Control_Enter);
            // 
            // pnlApproval
            // 
            this.pnlApproval.BackColor = System.Drawing.Color.White;
            this.pnlApproval.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlApproval.Controls.Add(this.btnPetition);
            this.pnlApproval.Controls.Add(this.btnApproval);
            this.pnlApproval.Controls.Add(this.lblApprovalCount);
            this.pnlApproval.Location = new System.Drawing.Point(760, 5);
            this.pnlApproval.Size = new System.Drawing.Size(262, 34);
            this.pnlApproval.TabIndex = 12;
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
            this.pnlApprovalButton.Location = new System.Drawing.Point(760, 5);
            this.pnlApprovalButton.Size = new System.Drawing.Size(262, 34);
            this.pnlApprovalButton.TabIndex = 13;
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
            this.panel2.Controls.Add(this.radioButton1);
            this.panel2.Controls.Add(this.radioButton2);
            this.panel2.Controls.Add(this.textBox1);
            this.panel2.Controls.Add(this.btnDispCalender);
            this.panel2.Controls.Add(this.btnHelp);
            this.panel2.Location = new System.Drawing.Point(5, 106);
            this.panel2.Size = new System.Drawing.Size(1030, 32);
            this.panel2.TabIndex = 1;
            this.panel2.Name = "panel2";
            // 
            // radioButton1
            // 
            this.radioButton1.BackColor = System.Drawing.Color.White;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(5, 4);
            this.radioButton1.Size = new System.Drawing.Size(110, 24);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "工事現場";
            this.radioButton1.UseVisualStyleBackColor = false;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.CheckedChanged += new System.EventHandler(this.PalceradioButton_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.BackColor = System.Drawing.Color.White;
            this.radioButton2.Location = new System.Drawing.Point(120, 4);
            this.radioButton2.Size = new System.Drawing.Size(90, 24);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "その他";
            this.radioButton2.UseVisualStyleBackColor = false;
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // textBox1
            // 
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(215, 4);
            this.textBox1.Size = new System.Drawing.Size(500, 25);
            this.textBox1.TabIndex = 2;
            this.textBox1.Name = "textBox1";
            this.textBox1.TextChanged += new System.EventHandler(this.Control_ValueChanged);
            this.textBox1.Enter += new System.EventHandler(this.Control_Enter);
            // 
            // btnDispCalender
            // 
            this.btnDispCalender.BackColor = System.Drawing.Color.Turquoise;
            this.btnDispCalender.Location = new System.Drawing.Point(860, 1);
            this.btnDispCalender.Size = new System.Drawing.Size(130, 30);
            this.btnDispCalender.TabIndex = 3;
            this.btnDispCalender.Text = "カレンダー";
            this.btnDispCalender.UseVisualStyleBackColor = false;
            this.btnDispCalender.Name = "btnDispCalender";
            this.btnDispCalender.Click += new System.EventHandler(this.btnDispCalender_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Black;
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Location = new System.Drawing.Point(995, 1);
            this.btnHelp.Size = new System.Drawing.Size(30, 30);
            this.btnHelp.TabIndex = 4;
            this.btnHelp.TabStop = false;
            this.btnHelp.Text = "？";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // pnlBase
            // 
            this.pnlBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBase.Controls.Add(this.dgvPerson);
            this.pnlBase.Controls.Add(this.dgvAllDisplay);
            this.pnlBase.Location = new System.Drawing.Point(5, 141);
            this.pnlBase.Size = new System.Drawing.Size(980, 460);
            this.pnlBase.TabIndex = 2;
            this.pnlBase.Name = "pnlBase";
            // 
            // dgvPerson
            // 
            this.dgvPerson.AllowUserToAddRows = false;
            this.dgvPerson.AllowUserToDeleteRows = false;
            this.dgvPerson.AllowUserToResizeRows = false;
            this.dgvPerson.BackgroundColor = System.Drawing.Color.White;
            this.dgvPerson.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPerson.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.personColumn0,
            this.personColumn1});
            this.dgvPerson.Location = new System.Drawing.Point(0, 0);
            this.dgvPerson.RowHeadersVisible = false;
            this.dgvPerson.Size = new System.Drawing.Size(420, 108);
            this.dgvPerson.TabIndex = 0;
            this.dgvPerson.Name = "dgvPerson";
            this.dgvPerson.Enter += new System.EventHandler(this.dgvPerson_Enter);
            this.dgvPerson.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellValueChanged);
            this.dgvPerson.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvAllDisplay_KeyDown);
            // 
            // dgvAllDisplay
            // 
            this.dgvAllDisplay.AllowUserToAddRows = false;
            this.dgvAllDisplay.AllowUserToDeleteRows = false;
            this.dgvAllDisplay.AllowUserToResizeRows = false;
            this.dgvAllDisplay.BackgroundColor = System.Drawing.Color.White;
            this.dgvAllDisplay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvAllDisplay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.alldisplayColumn0,
            this.alldisplayColumn1,
            this.alldisplayColumn2});
            this.dgvAllDisplay.Location = new System.Drawing.Point(0, 115);
            this.dgvAllDisplay.RowHeadersVisible = false;
            this.dgvAllDisplay.Size = new System.Drawing.Size(980, 345);
            this.dgvAllDisplay.TabIndex = 0;
            this.dgvAllDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAllDisplay.Name = "dgvAllDisplay";
            this.dgvAllDisplay.Enter += new System.EventHandler(this.dgvAllDisplay_Enter);
            this.dgvAllDisplay.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellEnter);
            this.dgvAllDisplay.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellValidated);
            this.dgvAllDisplay.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellValueChanged);
            this.dgvAllDisplay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvAllDisplay_KeyDown);
            // 
            // personColumn0
            // 
            this.personColumn0.HeaderText = "所\u3000属";
            this.personColumn0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.personColumn0.Width = 180;
            this.personColumn0.Name = "personColumn0";
            // 
            // personColumn1
            // 
            this.personColumn1.HeaderText = "出\u3000席\u3000者";
            this.personColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.personColumn1.Width = 220;
            this.personColumn1.Name = "personColumn1";
            // 
            // alldisplayColumn0
            // 
            this.alldisplayColumn0.HeaderText = "区\u3000分";
            this.alldisplayColumn0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.alldisplayColumn0.Width = 70;
            this.alldisplayColumn0.Name = "alldisplayColumn0";
            // 
            // alldisplayColumn1
            // 
            this.alldisplayColumn1.HeaderText = "見\u3000出\u3000し";
            this.alldisplayColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.alldisplayColumn1.Width = 260;
            this.alldisplayColumn1.Name = "alldisplayColumn1";
            // 
            // alldisplayColumn2
            // 
            this.alldisplayColumn2.HeaderText = "内\u3000容";
            this.alldisplayColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.alldisplayColumn2.Width = 630;
            this.alldisplayColumn2.Name = "alldisplayColumn2";
            // 
            // btnDispUp
            // 
            this.btnDispUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDispUp.BackColor = System.Drawing.Color.Turquoise;
            this.btnDispUp.Location = new System.Drawing.Point(990, 300);
            this.btnDispUp.Size = new System.Drawing.Size(45, 40);
            this.btnDispUp.TabIndex = 3;
            this.btnDispUp.Text = "▲";
            this.btnDispUp.UseVisualStyleBackColor = false;
            this.btnDispUp.Name = "btnDispUp";
            this.btnDispUp.Click += new System.EventHandler(this.btnDispUp_Click);
            // 
            // btnDispDown
            // 
            this.btnDispDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDispDown.BackColor = System.Drawing.Color.Turquoise;
            this.btnDispDown.Location = new System.Drawing.Point(990, 345);
            this.btnDispDown.Size = new System.Drawing.Size(45, 40);
            this.btnDispDown.TabIndex = 4;
            this.btnDispDown.Text = "▼";
            this.btnDispDown.UseVisualStyleBackColor = false;
            this.btnDispDown.Name = "btnDispDown";
            this.btnDispDown.Click += new System.EventHandler(this.btnDispDown_Click);
            // 
            // btnOtherProc
            // 
            this.btnOtherProc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOtherProc.BackColor = System.Drawing.Color.Cyan;
            this.btnOtherProc.Location = new System.Drawing.Point(5, 610);
            this.btnOtherProc.Size = new System.Drawing.Size(90, 30);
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
            this.btnFirst.Location = new System.Drawing.Point(99, 610);
            this.btnFirst.Size = new System.Drawing.Size(90, 30);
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
            this.btnProv.Location = new System.Drawing.Point(193, 610);
            this.btnProv.Size = new System.Drawing.Size(90, 30);
            this.btnProv.TabIndex = 12;
            this.btnProv.Text = "＜前";
            this.btnProv.UseVisualStyleBackColor = false;
            this.btnProv.Name = "btnProv";
            this.btnProv.Click += new System.EventHandler(this.btnProv_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNext.BackColor = System.Drawing.Color.LimeGreen;
            this.btnNext.Location = new System.Drawing.Point(287, 610);
            this.btnNext.Size = new System.Drawing.Size(90, 30);
            this.btnNext.TabIndex = 13;
            this.btnNext.Text = "次＞";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Name = "btnNext";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnFinal
            // 
            this.btnFinal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFinal.BackColor = System.Drawing.Color.LimeGreen;
            this.btnFinal.Location = new System.Drawing.Point(381, 610);
            this.btnFinal.Size = new System.Drawing.Size(90, 30);
            this.btnFinal.TabIndex = 14;
            this.btnFinal.Text = "最新＞＞";
            this.btnFinal.UseVisualStyleBackColor = false;
            this.btnFinal.Name = "btnFinal";
            this.btnFinal.Click += new System.EventHandler(this.btnFinal_Click);
            // 
            // btnLineAdd
            // 
            this.btnLineAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLineAdd.BackColor = System.Drawing.Color.Turquoise;
            this.btnLineAdd.Location = new System.Drawing.Point(475, 610);
            this.btnLineAdd.Size = new System.Drawing.Size(90, 30);
            this.btnLineAdd.TabIndex = 15;
            this.btnLineAdd.Text = "行追加";
            this.btnLineAdd.UseVisualStyleBackColor = false;
            this.btnLineAdd.Name = "btnLineAdd";
            this.btnLineAdd.Click += new System.EventHandler(this.btnLineAdd_Click);
            // 
            // btnLineDel
            // 
            this.btnLineDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLineDel.BackColor = System.Drawing.Color.Turquoise;
            this.btnLineDel.Location = new System.Drawing.Point(569, 610);
            this.btnLineDel.Size = new System.Drawing.Size(90, 30);
            this.btnLineDel.TabIndex = 16;
            this.btnLineDel.Text = "行削除";
            this.btnLineDel.UseVisualStyleBackColor = false;
            this.btnLineDel.Name = "btnLineDel";
            this.btnLineDel.Click += new System.EventHandler(this.btnLineDel_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrint.BackColor = System.Drawing.Color.Turquoise;
            this.btnPrint.Location = new System.Drawing.Point(663, 610);
            this.btnPrint.Size = new System.Drawing.Size(90, 30);
            this.btnPrint.TabIndex = 17;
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
            this.btnCancel.Location = new System.Drawing.Point(663, 610);
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.TabIndex = 17;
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
            this.btnDataEntry.Location = new System.Drawing.Point(757, 610);
            this.btnDataEntry.Size = new System.Drawing.Size(90, 30);
            this.btnDataEntry.TabIndex = 18;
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
            this.btnDataDelete.Location = new System.Drawing.Point(851, 610);
            this.btnDataDelete.Size = new System.Drawing.Size(90, 30);
            this.btnDataDelete.TabIndex = 19;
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
            this.btnEnd.Location = new System.Drawing.Point(945, 610);
            this.btnEnd.Size = new System.Drawing.Size(90, 30);
            this.btnEnd.TabIndex = 20;
            this.btnEnd.Text = "終\u3000了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // PrintProgress
            // 
            this.PrintProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PrintProgress.Location = new System.Drawing.Point(5, 645);
            this.PrintProgress.Size = new System.Drawing.Size(1030, 20);
            this.PrintProgress.TabIndex = 30;
            this.PrintProgress.Visible = false;
            this.PrintProgress.Name = "PrintProgress";
            // 
            // FrmProceedings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.SeaGreen;
            this.ClientSize = new System.Drawing.Size(1040, 670);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.KeyPreview = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打合せ議事録";
            this.Controls.Add(this.PrintProgress);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.btnDataDelete);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnLineDel);
            this.Controls.Add(this.btnLineAdd);
            this.Controls.Add(this.btnFinal);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnProv);
            this.Controls.Add(this.btnFirst);
            this.Controls.Add(this.btnOtherProc);
            this.Controls.Add(this.btnDispDown);
            this.Controls.Add(this.btnDispUp);
            this.Controls.Add(this.pnlBase);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "FrmProceedings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmConstructionBudget_FormClosing);
            this.Load += new System.EventHandler(this.FrmProceedings_Load);
            this.SizeChanged += new System.EventHandler(this.FrmConstructionBudget_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmConstructionBudget_KeyDown);
            this.panel1.ResumeLayout(false);
            this.pnlApproval.ResumeLayout(false);
            this.pnlApprovalButton.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numUD1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUD2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUD3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUD4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPerson)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllDisplay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblLabel01;
        private System.Windows.Forms.Label lblLabel02;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblLabel06;
        private System.Windows.Forms.Label lblLabel03;
        private System.Windows.Forms.DateTimePicker dtMeetingDate;
        private System.Windows.Forms.NumericUpDown numUD1;
        private System.Windows.Forms.NumericUpDown numUD2;
        private System.Windows.Forms.NumericUpDown numUD3;
        private System.Windows.Forms.NumericUpDown numUD4;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbDepartment;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbConstructionPerson;
        private System.Windows.Forms.Panel pnlApproval;
        private System.Windows.Forms.Button btnPetition;
        private System.Windows.Forms.Button btnApproval;
        private System.Windows.Forms.Label lblApprovalCount;
        private System.Windows.Forms.Panel pnlApprovalButton;
        private System.Windows.Forms.Button btnOnApproval;
        private System.Windows.Forms.Button btnOnHold;
        private System.Windows.Forms.Button btnNotApproval;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button btnDispCalender;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Panel pnlBase;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvPerson;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvAllDisplay;
        private System.Windows.Forms.DataGridViewTextBoxColumn personColumn0;
        private System.Windows.Forms.DataGridViewTextBoxColumn personColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn alldisplayColumn0;
        private System.Windows.Forms.DataGridViewTextBoxColumn alldisplayColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn alldisplayColumn2;
        private System.Windows.Forms.Button btnDispUp;
        private System.Windows.Forms.Button btnDispDown;
        private System.Windows.Forms.Button btnOtherProc;
        private System.Windows.Forms.Button btnFirst;
        private System.Windows.Forms.Button btnProv;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnFinal;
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
