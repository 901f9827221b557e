namespace ProcessManagement.Forms.Master
{
    partial class FrmPersonInCharge
    {
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.rdbMode1 = new System.Windows.Forms.RadioButton();
            this.rdbMode2 = new System.Windows.Forms.RadioButton();
            this.dgvMaster = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDispUp = new System.Windows.Forms.Button();
            this.btnDispDown = new System.Windows.Forms.Button();
            this.btnDataSelect = new System.Windows.Forms.Button();
            this.btnDataLineEntry = new System.Windows.Forms.Button();
            this.label30 = new System.Windows.Forms.Label();
            this.lblEditMode = new System.Windows.Forms.Label();
            this.lblCodeTitle = new System.Windows.Forms.Label();
            this.lblPersonCode = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblNameTitle = new System.Windows.Forms.Label();
            this.flowName = new System.Windows.Forms.FlowLayoutPanel();
            this.txtInput1 = new System.Windows.Forms.TextBox();
            this.txtInput2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.flowKana = new System.Windows.Forms.FlowLayoutPanel();
            this.textBox10 = new System.Windows.Forms.TextBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.flowSex = new System.Windows.Forms.FlowLayoutPanel();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.flowBirth = new System.Windows.Forms.FlowLayoutPanel();
            this.txtInput9 = new System.Windows.Forms.TextBox();
            this.lblAge = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxEX1 = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.label6 = new System.Windows.Forms.Label();
            this.flowZip = new System.Windows.Forms.FlowLayoutPanel();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.btnSerchZip = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.flowAddress = new System.Windows.Forms.FlowLayoutPanel();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtInput11 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.flowEmg = new System.Windows.Forms.FlowLayoutPanel();
            this.textBox11 = new System.Windows.Forms.TextBox();
            this.textBox12 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.flowStart = new System.Windows.Forms.FlowLayoutPanel();
            this.txtInput4 = new System.Windows.Forms.TextBox();
            this.lblWorkingPeriod = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtInput3 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtInput5 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtInput12 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbLedgerFlg = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.label16 = new System.Windows.Forms.Label();
            this.flowCommute = new System.Windows.Forms.FlowLayoutPanel();
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.flowSecurity = new System.Windows.Forms.FlowLayoutPanel();
            this.cmbSecManage = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.lblSecRank = new System.Windows.Forms.Label();
            this.lblSecRange = new System.Windows.Forms.Label();
            this.lblSecurtyManegement = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.flowDepartment = new System.Windows.Forms.FlowLayoutPanel();
            this.cmbDepartment = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.txtInput13 = new System.Windows.Forms.TextBox();
            this.btnDepartmentAdd = new System.Windows.Forms.Button();
            this.btnDepartmentDel = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.dgvAssignment = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label20 = new System.Windows.Forms.Label();
            this.flowRefDep = new System.Windows.Forms.FlowLayoutPanel();
            this.cmbRefDepartment = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.btnRefDepAdd = new System.Windows.Forms.Button();
            this.btnRefDepDel = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.dgvRefDepartment = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.Column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label22 = new System.Windows.Forms.Label();
            this.pnlSalary = new System.Windows.Forms.FlowLayoutPanel();
            this.txtInput10 = new System.Windows.Forms.TextBox();
            this.txtInput6 = new System.Windows.Forms.TextBox();
            this.txtInput7 = new System.Windows.Forms.TextBox();
            this.btnSalaryAdd = new System.Windows.Forms.Button();
            this.btnSalaryDel = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.dgvSalary = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.Column31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label24 = new System.Windows.Forms.Label();
            this.flowWorking = new System.Windows.Forms.FlowLayoutPanel();
            this.cmbWorkingType = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.lblCompTime = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.flowVacation = new System.Windows.Forms.FlowLayoutPanel();
            this.textBox8 = new System.Windows.Forms.TextBox();
            this.textBox13 = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.flowPaidDayOff = new System.Windows.Forms.FlowLayoutPanel();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.label27 = new System.Windows.Forms.Label();
            this.flowQualification = new System.Windows.Forms.FlowLayoutPanel();
            this.btnQuaNewRow = new System.Windows.Forms.Button();
            this.btnQuaDelRow = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.dgvQualification = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.Column41 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column42 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column43 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column44 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column45 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnChrgToEmp = new System.Windows.Forms.Button();
            this.btnEmpToChrg = new System.Windows.Forms.Button();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.btnDataDelete = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.panel3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowName.SuspendLayout();
            this.flowKana.SuspendLayout();
            this.flowSex.SuspendLayout();
            this.flowBirth.SuspendLayout();
            this.flowZip.SuspendLayout();
            this.flowAddress.SuspendLayout();
            this.flowEmg.SuspendLayout();
            this.flowStart.SuspendLayout();
            this.flowCommute.SuspendLayout();
            this.flowSecurity.SuspendLayout();
            this.flowDepartment.SuspendLayout();
            this.flowRefDep.SuspendLayout();
            this.pnlSalary.SuspendLayout();
            this.flowWorking.SuspendLayout();
            this.flowVacation.SuspendLayout();
            this.flowPaidDayOff.SuspendLayout();
            this.flowQualification.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssignment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRefDepartment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQualification)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Khaki;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(380, 10);
            this.label1.Size = new System.Drawing.Size(500, 25);
            this.label1.Text = "担　当　者　登　録　画　面";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(1240, 0);
            this.btnHelp.BackColor = System.Drawing.Color.Black;
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Size = new System.Drawing.Size(30, 30);
            this.btnHelp.Text = "？";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.TabIndex = 1;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // rdbMode1
            // 
            this.rdbMode1.Location = new System.Drawing.Point(10, 45);
            this.rdbMode1.AutoSize = true;
            this.rdbMode1.Checked = true;
            this.rdbMode1.Text = "登録データ";
            this.rdbMode1.UseVisualStyleBackColor = true;
            this.rdbMode1.ForeColor = System.Drawing.Color.White;
            this.rdbMode1.Name = "rdbMode1";
            this.rdbMode1.TabIndex = 2;
            this.rdbMode1.CheckedChanged += new System.EventHandler(this.rdbMode_CheckedChanged);
            // 
            // rdbMode2
            // 
            this.rdbMode2.Location = new System.Drawing.Point(150, 45);
            this.rdbMode2.AutoSize = true;
            this.rdbMode2.Text = "削除データ";
            this.rdbMode2.UseVisualStyleBackColor = true;
            this.rdbMode2.ForeColor = System.Drawing.Color.White;
            this.rdbMode2.Name = "rdbMode2";
            this.rdbMode2.TabIndex = 3;
            this.rdbMode2.CheckedChanged += new System.EventHandler(this.rdbMode_CheckedChanged);
            // 
            // dgvMaster
            // 
            this.dgvMaster.AllowUserToAddRows = false;
            this.dgvMaster.AllowUserToDeleteRows = false;
            this.dgvMaster.AllowUserToResizeRows = false;
            this.dgvMaster.BackgroundColor = System.Drawing.Color.White;
            this.dgvMaster.ColumnHeadersHeight = 24;
            this.dgvMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7});
            this.dgvMaster.RowHeadersVisible = false;
            this.dgvMaster.RowTemplate.Height = 21;
            this.dgvMaster.Size = new System.Drawing.Size(450, 610);
            this.dgvMaster.Location = new System.Drawing.Point(10, 75);
            this.dgvMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMaster.MultiSelect = false;
            this.dgvMaster.Name = "dgvMaster";
            this.dgvMaster.TabIndex = 4;
            this.dgvMaster.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellClick);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "№";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 40;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "コード";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 100;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "氏名";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 160;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "入社日";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column4.Width = 110;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "退社日";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column5.Width = 110;
            this.Column5.Visible = false;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "パスワード";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column6.Width = 60;
            this.Column6.Visible = false;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "権限";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column7.Width = 60;
            this.Column7.Visible = false;
            // 
            // btnDispUp
            // 
            this.btnDispUp.Location = new System.Drawing.Point(10, 695);
            this.btnDispUp.BackColor = System.Drawing.Color.LightGray;
            this.btnDispUp.Size = new System.Drawing.Size(50, 30);
            this.btnDispUp.Text = "▲";
            this.btnDispUp.UseVisualStyleBackColor = false;
            this.btnDispUp.Name = "btnDispUp";
            this.btnDispUp.TabIndex = 5;
            this.btnDispUp.Click += new System.EventHandler(this.btnDispUp_Click);
            // 
            // btnDispDown
            // 
            this.btnDispDown.Location = new System.Drawing.Point(65, 695);
            this.btnDispDown.BackColor = System.Drawing.Color.LightGray;
            this.btnDispDown.Size = new System.Drawing.Size(50, 30);
            this.btnDispDown.Text = "▼";
            this.btnDispDown.UseVisualStyleBackColor = false;
            this.btnDispDown.Name = "btnDispDown";
            this.btnDispDown.TabIndex = 6;
            this.btnDispDown.Click += new System.EventHandler(this.btnDispDown_Click);
            // 
            // btnDataSelect
            // 
            this.btnDataSelect.Location = new System.Drawing.Point(125, 695);
            this.btnDataSelect.BackColor = System.Drawing.Color.LightGray;
            this.btnDataSelect.Size = new System.Drawing.Size(100, 30);
            this.btnDataSelect.Text = "選　択";
            this.btnDataSelect.UseVisualStyleBackColor = false;
            this.btnDataSelect.Name = "btnDataSelect";
            this.btnDataSelect.TabIndex = 7;
            this.btnDataSelect.Click += new System.EventHandler(this.btnDataSelect_Click);
            // 
            // btnDataLineEntry
            // 
            this.btnDataLineEntry.Location = new System.Drawing.Point(340, 695);
            this.btnDataLineEntry.BackColor = System.Drawing.Color.Lime;
            this.btnDataLineEntry.Size = new System.Drawing.Size(120, 30);
            this.btnDataLineEntry.Text = "新規入力";
            this.btnDataLineEntry.UseVisualStyleBackColor = false;
            this.btnDataLineEntry.Name = "btnDataLineEntry";
            this.btnDataLineEntry.TabIndex = 8;
            this.btnDataLineEntry.Click += new System.EventHandler(this.btnDataLineEntry_Click);
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(470, 45);
            this.label30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label30.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label30.Size = new System.Drawing.Size(100, 25);
            this.label30.Text = "編集区分";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label30.Name = "label30";
            this.label30.TabIndex = 9;
            // 
            // lblEditMode
            // 
            this.lblEditMode.Location = new System.Drawing.Point(575, 45);
            this.lblEditMode.BackColor = System.Drawing.Color.White;
            this.lblEditMode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblEditMode.Size = new System.Drawing.Size(80, 25);
            this.lblEditMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblEditMode.Name = "lblEditMode";
            this.lblEditMode.TabIndex = 10;
            // 
            // lblCodeTitle
            // 
            this.lblCodeTitle.Location = new System.Drawing.Point(660, 45);
            this.lblCodeTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblCodeTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCodeTitle.Size = new System.Drawing.Size(130, 25);
            this.lblCodeTitle.Text = "担当者コード";
            this.lblCodeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCodeTitle.Name = "lblCodeTitle";
            this.lblCodeTitle.TabIndex = 11;
            // 
            // lblPersonCode
            // 
            this.lblPersonCode.Location = new System.Drawing.Point(795, 45);
            this.lblPersonCode.BackColor = System.Drawing.Color.White;
            this.lblPersonCode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPersonCode.Size = new System.Drawing.Size(140, 25);
            this.lblPersonCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPersonCode.Name = "lblPersonCode";
            this.lblPersonCode.TabIndex = 12;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tableLayoutPanel1);
            this.panel3.BackColor = System.Drawing.Color.Gold;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Location = new System.Drawing.Point(470, 75);
            this.panel3.Size = new System.Drawing.Size(790, 640);
            this.panel3.Name = "panel3";
            this.panel3.TabIndex = 13;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Controls.Add(this.lblNameTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowKana, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.flowSex, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.flowBirth, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxEX1, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.flowZip, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.flowAddress, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtInput11, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.label9, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.flowEmg, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.label10, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.flowStart, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.label11, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.txtInput3, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.label12, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.txtInput5, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.label13, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.txtInput12, 1, 12);
            this.tableLayoutPanel1.Controls.Add(this.label14, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.textBox1, 1, 13);
            this.tableLayoutPanel1.Controls.Add(this.label15, 0, 14);
            this.tableLayoutPanel1.Controls.Add(this.cmbLedgerFlg, 1, 14);
            this.tableLayoutPanel1.Controls.Add(this.label16, 0, 15);
            this.tableLayoutPanel1.Controls.Add(this.flowCommute, 1, 15);
            this.tableLayoutPanel1.Controls.Add(this.label17, 0, 16);
            this.tableLayoutPanel1.Controls.Add(this.flowSecurity, 1, 16);
            this.tableLayoutPanel1.Controls.Add(this.label18, 0, 17);
            this.tableLayoutPanel1.Controls.Add(this.flowDepartment, 1, 17);
            this.tableLayoutPanel1.Controls.Add(this.label19, 0, 18);
            this.tableLayoutPanel1.Controls.Add(this.dgvAssignment, 1, 18);
            this.tableLayoutPanel1.Controls.Add(this.label20, 0, 19);
            this.tableLayoutPanel1.Controls.Add(this.flowRefDep, 1, 19);
            this.tableLayoutPanel1.Controls.Add(this.label21, 0, 20);
            this.tableLayoutPanel1.Controls.Add(this.dgvRefDepartment, 1, 20);
            this.tableLayoutPanel1.Controls.Add(this.label22, 0, 21);
            this.tableLayoutPanel1.Controls.Add(this.pnlSalary, 1, 21);
            this.tableLayoutPanel1.Controls.Add(this.label23, 0, 22);
            this.tableLayoutPanel1.Controls.Add(this.dgvSalary, 1, 22);
            this.tableLayoutPanel1.Controls.Add(this.label24, 0, 23);
            this.tableLayoutPanel1.Controls.Add(this.flowWorking, 1, 23);
            this.tableLayoutPanel1.Controls.Add(this.label25, 0, 24);
            this.tableLayoutPanel1.Controls.Add(this.flowVacation, 1, 24);
            this.tableLayoutPanel1.Controls.Add(this.label26, 0, 25);
            this.tableLayoutPanel1.Controls.Add(this.flowPaidDayOff, 1, 25);
            this.tableLayoutPanel1.Controls.Add(this.label27, 0, 26);
            this.tableLayoutPanel1.Controls.Add(this.flowQualification, 1, 26);
            this.tableLayoutPanel1.Controls.Add(this.label28, 0, 27);
            this.tableLayoutPanel1.Controls.Add(this.dgvQualification, 1, 27);
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 215F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.RowCount = 28;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.TabIndex = 14;
            // 
            // lblNameTitle
            // 
            this.lblNameTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblNameTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNameTitle.Size = new System.Drawing.Size(210, 25);
            this.lblNameTitle.Text = "担当者名";
            this.lblNameTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNameTitle.Name = "lblNameTitle";
            this.lblNameTitle.TabIndex = 15;
            // 
            // flowName
            // 
            this.flowName.Controls.Add(this.txtInput1);
            this.flowName.Controls.Add(this.txtInput2);
            this.flowName.Size = new System.Drawing.Size(560, 36);
            this.flowName.WrapContents = false;
            this.flowName.Name = "flowName";
            this.flowName.TabIndex = 16;
            // 
            // txtInput1
            // 
            this.txtInput1.Size = new System.Drawing.Size(160, 27);
            this.txtInput1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtInput1.Name = "txtInput1";
            this.txtInput1.TabIndex = 17;
            this.txtInput1.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // txtInput2
            // 
            this.txtInput2.Size = new System.Drawing.Size(160, 27);
            this.txtInput2.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtInput2.Name = "txtInput2";
            this.txtInput2.TabIndex = 18;
            this.txtInput2.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Size = new System.Drawing.Size(210, 25);
            this.label2.Text = "フリガナ（姓・名）";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.Name = "label2";
            this.label2.TabIndex = 19;
            // 
            // flowKana
            // 
            this.flowKana.Controls.Add(this.textBox10);
            this.flowKana.Controls.Add(this.textBox4);
            this.flowKana.Size = new System.Drawing.Size(560, 36);
            this.flowKana.WrapContents = false;
            this.flowKana.Name = "flowKana";
            this.flowKana.TabIndex = 20;
            // 
            // textBox10
            // 
            this.textBox10.Size = new System.Drawing.Size(160, 27);
            this.textBox10.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.textBox10.Name = "textBox10";
            this.textBox10.TabIndex = 21;
            this.textBox10.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // textBox4
            // 
            this.textBox4.Size = new System.Drawing.Size(160, 27);
            this.textBox4.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.textBox4.Name = "textBox4";
            this.textBox4.TabIndex = 22;
            this.textBox4.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Size = new System.Drawing.Size(210, 25);
            this.label3.Text = "性別";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.Name = "label3";
            this.label3.TabIndex = 23;
            // 
            // flowSex
            // 
            this.flowSex.Controls.Add(this.radioButton1);
            this.flowSex.Controls.Add(this.radioButton2);
            this.flowSex.Size = new System.Drawing.Size(560, 36);
            this.flowSex.WrapContents = false;
            this.flowSex.Name = "flowSex";
            this.flowSex.TabIndex = 24;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Text = "男";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabIndex = 25;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.valueChange);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Text = "女";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.TabIndex = 26;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.valueChange);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Size = new System.Drawing.Size(210, 25);
            this.label4.Text = "生年月日・年齢";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label4.Name = "label4";
            this.label4.TabIndex = 27;
            // 
            // flowBirth
            // 
            this.flowBirth.Controls.Add(this.txtInput9);
            this.flowBirth.Controls.Add(this.lblAge);
            this.flowBirth.Size = new System.Drawing.Size(560, 36);
            this.flowBirth.WrapContents = false;
            this.flowBirth.Name = "flowBirth";
            this.flowBirth.TabIndex = 28;
            // 
            // txtInput9
            // 
            this.txtInput9.Size = new System.Drawing.Size(120, 27);
            this.txtInput9.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtInput9.Name = "txtInput9";
            this.txtInput9.TabIndex = 29;
            this.txtInput9.TextChanged += new System.EventHandler(this.txtInput_TextChanged);
            this.txtInput9.Validated += new System.EventHandler(this.txtInput_Validated);
            // 
            // lblAge
            // 
            this.lblAge.BackColor = System.Drawing.Color.White;
            this.lblAge.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAge.Size = new System.Drawing.Size(80, 25);
            this.lblAge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAge.Name = "lblAge";
            this.lblAge.TabIndex = 30;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Size = new System.Drawing.Size(210, 25);
            this.label5.Text = "血液型";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label5.Name = "label5";
            this.label5.TabIndex = 31;
            // 
            // comboBoxEX1
            // 
            this.comboBoxEX1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEX1.Size = new System.Drawing.Size(160, 27);
            this.comboBoxEX1.Name = "comboBoxEX1";
            this.comboBoxEX1.TabIndex = 32;
            this.comboBoxEX1.SelectedIndexChanged += new System.EventHandler(this.valueChange);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Size = new System.Drawing.Size(210, 25);
            this.label6.Text = "郵便番号";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label6.Name = "label6";
            this.label6.TabIndex = 33;
            // 
            // flowZip
            // 
            this.flowZip.Controls.Add(this.textBox3);
            this.flowZip.Controls.Add(this.btnSerchZip);
            this.flowZip.Size = new System.Drawing.Size(560, 36);
            this.flowZip.WrapContents = false;
            this.flowZip.Name = "flowZip";
            this.flowZip.TabIndex = 34;
            // 
            // textBox3
            // 
            this.textBox3.Size = new System.Drawing.Size(120, 27);
            this.textBox3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBox3.Name = "textBox3";
            this.textBox3.TabIndex = 35;
            this.textBox3.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // btnSerchZip
            // 
            this.btnSerchZip.BackColor = System.Drawing.Color.LightGray;
            this.btnSerchZip.Size = new System.Drawing.Size(100, 30);
            this.btnSerchZip.Text = "住所検索";
            this.btnSerchZip.UseVisualStyleBackColor = false;
            this.btnSerchZip.Name = "btnSerchZip";
            this.btnSerchZip.TabIndex = 36;
            this.btnSerchZip.Click += new System.EventHandler(this.btnSerchZip_Click);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.Size = new System.Drawing.Size(210, 25);
            this.label7.Text = "住所";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label7.Name = "label7";
            this.label7.TabIndex = 37;
            // 
            // flowAddress
            // 
            this.flowAddress.Controls.Add(this.textBox5);
            this.flowAddress.Controls.Add(this.textBox6);
            this.flowAddress.Controls.Add(this.textBox7);
            this.flowAddress.Size = new System.Drawing.Size(560, 36);
            this.flowAddress.WrapContents = false;
            this.flowAddress.Name = "flowAddress";
            this.flowAddress.TabIndex = 38;
            // 
            // textBox5
            // 
            this.textBox5.Size = new System.Drawing.Size(190, 27);
            this.textBox5.ImeMode = System.Windows.Forms.ImeMode.On;
            this.textBox5.Name = "textBox5";
            this.textBox5.TabIndex = 39;
            this.textBox5.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // textBox6
            // 
            this.textBox6.Size = new System.Drawing.Size(190, 27);
            this.textBox6.ImeMode = System.Windows.Forms.ImeMode.On;
            this.textBox6.Name = "textBox6";
            this.textBox6.TabIndex = 40;
            this.textBox6.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // textBox7
            // 
            this.textBox7.Size = new System.Drawing.Size(190, 27);
            this.textBox7.ImeMode = System.Windows.Forms.ImeMode.On;
            this.textBox7.Name = "textBox7";
            this.textBox7.TabIndex = 41;
            this.textBox7.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label8.Size = new System.Drawing.Size(210, 25);
            this.label8.Text = "電話番号";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label8.Name = "label8";
            this.label8.TabIndex = 42;
            // 
            // txtInput11
            // 
            this.txtInput11.Size = new System.Drawing.Size(160, 27);
            this.txtInput11.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtInput11.Name = "txtInput11";
            this.txtInput11.TabIndex = 43;
            this.txtInput11.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label9.Size = new System.Drawing.Size(210, 25);
            this.label9.Text = "緊急連絡先（電話・続柄）";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label9.Name = "label9";
            this.label9.TabIndex = 44;
            // 
            // flowEmg
            // 
            this.flowEmg.Controls.Add(this.textBox11);
            this.flowEmg.Controls.Add(this.textBox12);
            this.flowEmg.Size = new System.Drawing.Size(560, 36);
            this.flowEmg.WrapContents = false;
            this.flowEmg.Name = "flowEmg";
            this.flowEmg.TabIndex = 45;
            // 
            // textBox11
            // 
            this.textBox11.Size = new System.Drawing.Size(160, 27);
            this.textBox11.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBox11.Name = "textBox11";
            this.textBox11.TabIndex = 46;
            this.textBox11.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // textBox12
            // 
            this.textBox12.Size = new System.Drawing.Size(160, 27);
            this.textBox12.ImeMode = System.Windows.Forms.ImeMode.On;
            this.textBox12.Name = "textBox12";
            this.textBox12.TabIndex = 47;
            this.textBox12.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label10.Size = new System.Drawing.Size(210, 25);
            this.label10.Text = "入社日・勤続年数";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label10.Name = "label10";
            this.label10.TabIndex = 48;
            // 
            // flowStart
            // 
            this.flowStart.Controls.Add(this.txtInput4);
            this.flowStart.Controls.Add(this.lblWorkingPeriod);
            this.flowStart.Size = new System.Drawing.Size(560, 36);
            this.flowStart.WrapContents = false;
            this.flowStart.Name = "flowStart";
            this.flowStart.TabIndex = 49;
            // 
            // txtInput4
            // 
            this.txtInput4.Size = new System.Drawing.Size(120, 27);
            this.txtInput4.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtInput4.Name = "txtInput4";
            this.txtInput4.TabIndex = 50;
            this.txtInput4.TextChanged += new System.EventHandler(this.txtInput_TextChanged);
            this.txtInput4.Validated += new System.EventHandler(this.txtInput_Validated);
            // 
            // lblWorkingPeriod
            // 
            this.lblWorkingPeriod.BackColor = System.Drawing.Color.White;
            this.lblWorkingPeriod.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblWorkingPeriod.Size = new System.Drawing.Size(120, 25);
            this.lblWorkingPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblWorkingPeriod.Name = "lblWorkingPeriod";
            this.lblWorkingPeriod.TabIndex = 51;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label11.Size = new System.Drawing.Size(210, 25);
            this.label11.Text = "退社日";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label11.Name = "label11";
            this.label11.TabIndex = 52;
            // 
            // txtInput3
            // 
            this.txtInput3.Size = new System.Drawing.Size(120, 27);
            this.txtInput3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtInput3.Name = "txtInput3";
            this.txtInput3.TabIndex = 53;
            this.txtInput3.TextChanged += new System.EventHandler(this.txtInput_TextChanged);
            this.txtInput3.Validated += new System.EventHandler(this.txtInput_Validated);
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label12.Size = new System.Drawing.Size(210, 25);
            this.label12.Text = "パスワード";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label12.Name = "label12";
            this.label12.TabIndex = 54;
            // 
            // txtInput5
            // 
            this.txtInput5.Size = new System.Drawing.Size(160, 27);
            this.txtInput5.MaxLength = 16;
            this.txtInput5.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtInput5.Name = "txtInput5";
            this.txtInput5.TabIndex = 55;
            this.txtInput5.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label13.Size = new System.Drawing.Size(210, 25);
            this.label13.Text = "帳票印字名";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label13.Name = "label13";
            this.label13.TabIndex = 56;
            // 
            // txtInput12
            // 
            this.txtInput12.Size = new System.Drawing.Size(240, 27);
            this.txtInput12.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtInput12.Name = "txtInput12";
            this.txtInput12.TabIndex = 57;
            this.txtInput12.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label14.Size = new System.Drawing.Size(210, 25);
            this.label14.Text = "印章印字名";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label14.Name = "label14";
            this.label14.TabIndex = 58;
            // 
            // textBox1
            // 
            this.textBox1.Size = new System.Drawing.Size(120, 27);
            this.textBox1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.textBox1.Name = "textBox1";
            this.textBox1.TabIndex = 59;
            this.textBox1.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label15.Size = new System.Drawing.Size(210, 25);
            this.label15.Text = "台帳計算";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label15.Name = "label15";
            this.label15.TabIndex = 60;
            // 
            // cmbLedgerFlg
            // 
            this.cmbLedgerFlg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLedgerFlg.Size = new System.Drawing.Size(160, 27);
            this.cmbLedgerFlg.Name = "cmbLedgerFlg";
            this.cmbLedgerFlg.TabIndex = 61;
            this.cmbLedgerFlg.SelectedIndexChanged += new System.EventHandler(this.valueChange);
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label16.Size = new System.Drawing.Size(210, 25);
            this.label16.Text = "通勤距離・交通費";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label16.Name = "label16";
            this.label16.TabIndex = 62;
            // 
            // flowCommute
            // 
            this.flowCommute.Controls.Add(this.textBox9);
            this.flowCommute.Controls.Add(this.textBox2);
            this.flowCommute.Size = new System.Drawing.Size(560, 36);
            this.flowCommute.WrapContents = false;
            this.flowCommute.Name = "flowCommute";
            this.flowCommute.TabIndex = 63;
            // 
            // textBox9
            // 
            this.textBox9.Size = new System.Drawing.Size(100, 27);
            this.textBox9.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBox9.Name = "textBox9";
            this.textBox9.TabIndex = 64;
            this.textBox9.TextChanged += new System.EventHandler(this.valueChange);
            this.textBox9.Validated += new System.EventHandler(this.txtInputDecimal_Validated);
            // 
            // textBox2
            // 
            this.textBox2.Size = new System.Drawing.Size(120, 27);
            this.textBox2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBox2.Name = "textBox2";
            this.textBox2.TabIndex = 65;
            this.textBox2.TextChanged += new System.EventHandler(this.valueChange);
            this.textBox2.Validated += new System.EventHandler(this.txtInputSalary_Validated);
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label17.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label17.Size = new System.Drawing.Size(210, 25);
            this.label17.Text = "権限・ランク・範囲・係";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label17.Name = "label17";
            this.label17.TabIndex = 66;
            // 
            // flowSecurity
            // 
            this.flowSecurity.Controls.Add(this.cmbSecManage);
            this.flowSecurity.Controls.Add(this.lblSecRank);
            this.flowSecurity.Controls.Add(this.lblSecRange);
            this.flowSecurity.Controls.Add(this.lblSecurtyManegement);
            this.flowSecurity.Size = new System.Drawing.Size(560, 36);
            this.flowSecurity.WrapContents = false;
            this.flowSecurity.Name = "flowSecurity";
            this.flowSecurity.TabIndex = 67;
            // 
            // cmbSecManage
            // 
            this.cmbSecManage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSecManage.Size = new System.Drawing.Size(180, 27);
            this.cmbSecManage.Name = "cmbSecManage";
            this.cmbSecManage.TabIndex = 68;
            this.cmbSecManage.SelectedValueChanged += new System.EventHandler(this.cmbSecManage_SelectedValueChanged);
            this.cmbSecManage.SelectedIndexChanged += new System.EventHandler(this.valueChange);
            // 
            // lblSecRank
            // 
            this.lblSecRank.BackColor = System.Drawing.Color.White;
            this.lblSecRank.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSecRank.Size = new System.Drawing.Size(110, 25);
            this.lblSecRank.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSecRank.Name = "lblSecRank";
            this.lblSecRank.TabIndex = 69;
            // 
            // lblSecRange
            // 
            this.lblSecRange.BackColor = System.Drawing.Color.White;
            this.lblSecRange.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSecRange.Size = new System.Drawing.Size(110, 25);
            this.lblSecRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSecRange.Name = "lblSecRange";
            this.lblSecRange.TabIndex = 70;
            // 
            // lblSecurtyManegement
            // 
            this.lblSecurtyManegement.BackColor = System.Drawing.Color.White;
            this.lblSecurtyManegement.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSecurtyManegement.Size = new System.Drawing.Size(50, 25);
            this.lblSecurtyManegement.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSecurtyManegement.Name = "lblSecurtyManegement";
            this.lblSecurtyManegement.TabIndex = 71;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label18.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label18.Size = new System.Drawing.Size(210, 25);
            this.label18.Text = "所属部署・配属日";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label18.Name = "label18";
            this.label18.TabIndex = 72;
            // 
            // flowDepartment
            // 
            this.flowDepartment.Controls.Add(this.cmbDepartment);
            this.flowDepartment.Controls.Add(this.txtInput13);
            this.flowDepartment.Controls.Add(this.btnDepartmentAdd);
            this.flowDepartment.Controls.Add(this.btnDepartmentDel);
            this.flowDepartment.Size = new System.Drawing.Size(560, 36);
            this.flowDepartment.WrapContents = false;
            this.flowDepartment.Name = "flowDepartment";
            this.flowDepartment.TabIndex = 73;
            // 
            // cmbDepartment
            // 
            this.cmbDepartment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDepartment.Size = new System.Drawing.Size(200, 27);
            this.cmbDepartment.Name = "cmbDepartment";
            this.cmbDepartment.TabIndex = 74;
            this.cmbDepartment.SelectedIndexChanged += new System.EventHandler(this.valueChange);
            // 
            // txtInput13
            // 
            this.txtInput13.Size = new System.Drawing.Size(120, 27);
            this.txtInput13.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtInput13.Name = "txtInput13";
            this.txtInput13.TabIndex = 75;
            this.txtInput13.TextChanged += new System.EventHandler(this.txtInput_TextChanged);
            this.txtInput13.Validated += new System.EventHandler(this.txtInput_Validated);
            // 
            // btnDepartmentAdd
            // 
            this.btnDepartmentAdd.BackColor = System.Drawing.Color.LightGray;
            this.btnDepartmentAdd.Size = new System.Drawing.Size(100, 30);
            this.btnDepartmentAdd.Text = "配属追加";
            this.btnDepartmentAdd.UseVisualStyleBackColor = false;
            this.btnDepartmentAdd.Name = "btnDepartmentAdd";
            this.btnDepartmentAdd.TabIndex = 76;
            this.btnDepartmentAdd.Click += new System.EventHandler(this.BtnDepartMentAdd_Click);
            // 
            // btnDepartmentDel
            // 
            this.btnDepartmentDel.BackColor = System.Drawing.Color.LightGray;
            this.btnDepartmentDel.Size = new System.Drawing.Size(100, 30);
            this.btnDepartmentDel.Text = "配属削除";
            this.btnDepartmentDel.UseVisualStyleBackColor = false;
            this.btnDepartmentDel.Name = "btnDepartmentDel";
            this.btnDepartmentDel.TabIndex = 77;
            this.btnDepartmentDel.Click += new System.EventHandler(this.BtnDepartMentDel_Click);
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label19.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label19.Size = new System.Drawing.Size(210, 25);
            this.label19.Text = "配属履歴";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label19.Name = "label19";
            this.label19.TabIndex = 78;
            // 
            // dgvAssignment
            // 
            this.dgvAssignment.AllowUserToAddRows = false;
            this.dgvAssignment.AllowUserToDeleteRows = false;
            this.dgvAssignment.AllowUserToResizeRows = false;
            this.dgvAssignment.BackgroundColor = System.Drawing.Color.White;
            this.dgvAssignment.ColumnHeadersHeight = 24;
            this.dgvAssignment.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvAssignment.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column11,
            this.Column12,
            this.Column13});
            this.dgvAssignment.RowHeadersVisible = false;
            this.dgvAssignment.RowTemplate.Height = 21;
            this.dgvAssignment.Size = new System.Drawing.Size(400, 130);
            this.dgvAssignment.Name = "dgvAssignment";
            this.dgvAssignment.TabIndex = 79;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "配属日";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column11.Width = 120;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "所属部署";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            this.Column12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column12.Width = 250;
            // 
            // Column13
            // 
            this.Column13.HeaderText = "部署コード";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            this.Column13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column13.Width = 60;
            this.Column13.Visible = false;
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label20.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label20.Size = new System.Drawing.Size(210, 25);
            this.label20.Text = "閲覧部署";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label20.Name = "label20";
            this.label20.TabIndex = 80;
            // 
            // flowRefDep
            // 
            this.flowRefDep.Controls.Add(this.cmbRefDepartment);
            this.flowRefDep.Controls.Add(this.btnRefDepAdd);
            this.flowRefDep.Controls.Add(this.btnRefDepDel);
            this.flowRefDep.Size = new System.Drawing.Size(560, 36);
            this.flowRefDep.WrapContents = false;
            this.flowRefDep.Name = "flowRefDep";
            this.flowRefDep.TabIndex = 81;
            // 
            // cmbRefDepartment
            // 
            this.cmbRefDepartment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRefDepartment.Size = new System.Drawing.Size(200, 27);
            this.cmbRefDepartment.Name = "cmbRefDepartment";
            this.cmbRefDepartment.TabIndex = 82;
            this.cmbRefDepartment.SelectedIndexChanged += new System.EventHandler(this.valueChange);
            // 
            // btnRefDepAdd
            // 
            this.btnRefDepAdd.BackColor = System.Drawing.Color.LightGray;
            this.btnRefDepAdd.Size = new System.Drawing.Size(100, 30);
            this.btnRefDepAdd.Text = "部署追加";
            this.btnRefDepAdd.UseVisualStyleBackColor = false;
            this.btnRefDepAdd.Name = "btnRefDepAdd";
            this.btnRefDepAdd.TabIndex = 83;
            this.btnRefDepAdd.Click += new System.EventHandler(this.btnRefDepAdd_Click);
            // 
            // btnRefDepDel
            // 
            this.btnRefDepDel.BackColor = System.Drawing.Color.LightGray;
            this.btnRefDepDel.Size = new System.Drawing.Size(100, 30);
            this.btnRefDepDel.Text = "部署削除";
            this.btnRefDepDel.UseVisualStyleBackColor = false;
            this.btnRefDepDel.Name = "btnRefDepDel";
            this.btnRefDepDel.TabIndex = 84;
            this.btnRefDepDel.Click += new System.EventHandler(this.btnRefDepDel_Click);
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label21.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label21.Size = new System.Drawing.Size(210, 25);
            this.label21.Text = "";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label21.Name = "label21";
            this.label21.TabIndex = 85;
            // 
            // dgvRefDepartment
            // 
            this.dgvRefDepartment.AllowUserToAddRows = false;
            this.dgvRefDepartment.AllowUserToDeleteRows = false;
            this.dgvRefDepartment.AllowUserToResizeRows = false;
            this.dgvRefDepartment.BackgroundColor = System.Drawing.Color.White;
            this.dgvRefDepartment.ColumnHeadersHeight = 24;
            this.dgvRefDepartment.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvRefDepartment.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column21,
            this.Column22});
            this.dgvRefDepartment.RowHeadersVisible = false;
            this.dgvRefDepartment.RowTemplate.Height = 21;
            this.dgvRefDepartment.Size = new System.Drawing.Size(280, 110);
            this.dgvRefDepartment.Name = "dgvRefDepartment";
            this.dgvRefDepartment.TabIndex = 86;
            // 
            // Column21
            // 
            this.Column21.HeaderText = "部署コード";
            this.Column21.Name = "Column21";
            this.Column21.ReadOnly = true;
            this.Column21.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column21.Width = 60;
            this.Column21.Visible = false;
            // 
            // Column22
            // 
            this.Column22.HeaderText = "閲覧部署";
            this.Column22.Name = "Column22";
            this.Column22.ReadOnly = true;
            this.Column22.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column22.Width = 250;
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label22.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label22.Size = new System.Drawing.Size(210, 25);
            this.label22.Text = "給与（適用日・月給・年俸）";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label22.Name = "label22";
            this.label22.TabIndex = 87;
            // 
            // pnlSalary
            // 
            this.pnlSalary.Controls.Add(this.txtInput10);
            this.pnlSalary.Controls.Add(this.txtInput6);
            this.pnlSalary.Controls.Add(this.txtInput7);
            this.pnlSalary.Controls.Add(this.btnSalaryAdd);
            this.pnlSalary.Controls.Add(this.btnSalaryDel);
            this.pnlSalary.Size = new System.Drawing.Size(560, 36);
            this.pnlSalary.WrapContents = false;
            this.pnlSalary.Name = "pnlSalary";
            this.pnlSalary.TabIndex = 88;
            // 
            // txtInput10
            // 
            this.txtInput10.Size = new System.Drawing.Size(110, 27);
            this.txtInput10.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtInput10.Name = "txtInput10";
            this.txtInput10.TabIndex = 89;
            this.txtInput10.TextChanged += new System.EventHandler(this.txtInput_TextChanged);
            this.txtInput10.Validated += new System.EventHandler(this.txtInput_Validated);
            // 
            // txtInput6
            // 
            this.txtInput6.Size = new System.Drawing.Size(110, 27);
            this.txtInput6.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtInput6.Name = "txtInput6";
            this.txtInput6.TabIndex = 90;
            this.txtInput6.TextChanged += new System.EventHandler(this.valueChange);
            this.txtInput6.Validated += new System.EventHandler(this.txtInputSalary_Validated);
            // 
            // txtInput7
            // 
            this.txtInput7.Size = new System.Drawing.Size(110, 27);
            this.txtInput7.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtInput7.Name = "txtInput7";
            this.txtInput7.TabIndex = 91;
            this.txtInput7.TextChanged += new System.EventHandler(this.valueChange);
            this.txtInput7.Validated += new System.EventHandler(this.txtInputSalary_Validated);
            // 
            // btnSalaryAdd
            // 
            this.btnSalaryAdd.BackColor = System.Drawing.Color.LightGray;
            this.btnSalaryAdd.Size = new System.Drawing.Size(100, 30);
            this.btnSalaryAdd.Text = "給与追加";
            this.btnSalaryAdd.UseVisualStyleBackColor = false;
            this.btnSalaryAdd.Name = "btnSalaryAdd";
            this.btnSalaryAdd.TabIndex = 92;
            this.btnSalaryAdd.Click += new System.EventHandler(this.btnSalaryAdd_Click);
            // 
            // btnSalaryDel
            // 
            this.btnSalaryDel.BackColor = System.Drawing.Color.LightGray;
            this.btnSalaryDel.Size = new System.Drawing.Size(100, 30);
            this.btnSalaryDel.Text = "給与削除";
            this.btnSalaryDel.UseVisualStyleBackColor = false;
            this.btnSalaryDel.Name = "btnSalaryDel";
            this.btnSalaryDel.TabIndex = 93;
            this.btnSalaryDel.Click += new System.EventHandler(this.btnSalaryDelete_Click);
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label23.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label23.Size = new System.Drawing.Size(210, 25);
            this.label23.Text = "";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label23.Name = "label23";
            this.label23.TabIndex = 94;
            // 
            // dgvSalary
            // 
            this.dgvSalary.AllowUserToAddRows = false;
            this.dgvSalary.AllowUserToDeleteRows = false;
            this.dgvSalary.AllowUserToResizeRows = false;
            this.dgvSalary.BackgroundColor = System.Drawing.Color.White;
            this.dgvSalary.ColumnHeadersHeight = 24;
            this.dgvSalary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSalary.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column31,
            this.Column32,
            this.Column33});
            this.dgvSalary.RowHeadersVisible = false;
            this.dgvSalary.RowTemplate.Height = 21;
            this.dgvSalary.Size = new System.Drawing.Size(380, 110);
            this.dgvSalary.Name = "dgvSalary";
            this.dgvSalary.TabIndex = 95;
            // 
            // Column31
            // 
            this.Column31.HeaderText = "適用日";
            this.Column31.Name = "Column31";
            this.Column31.ReadOnly = true;
            this.Column31.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column31.Width = 120;
            // 
            // Column32
            // 
            this.Column32.HeaderText = "月給";
            this.Column32.Name = "Column32";
            this.Column32.ReadOnly = true;
            this.Column32.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column32.Width = 120;
            // 
            // Column33
            // 
            this.Column33.HeaderText = "年俸";
            this.Column33.Name = "Column33";
            this.Column33.ReadOnly = true;
            this.Column33.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column33.Width = 120;
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label24.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label24.Size = new System.Drawing.Size(210, 25);
            this.label24.Text = "就業時間・始業・終業";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label24.Name = "label24";
            this.label24.TabIndex = 96;
            // 
            // flowWorking
            // 
            this.flowWorking.Controls.Add(this.cmbWorkingType);
            this.flowWorking.Controls.Add(this.lblStartTime);
            this.flowWorking.Controls.Add(this.lblCompTime);
            this.flowWorking.Size = new System.Drawing.Size(560, 36);
            this.flowWorking.WrapContents = false;
            this.flowWorking.Name = "flowWorking";
            this.flowWorking.TabIndex = 97;
            // 
            // cmbWorkingType
            // 
            this.cmbWorkingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWorkingType.Size = new System.Drawing.Size(200, 27);
            this.cmbWorkingType.Name = "cmbWorkingType";
            this.cmbWorkingType.TabIndex = 98;
            this.cmbWorkingType.TextChanged += new System.EventHandler(this.cmbWorkingType_TextChanged);
            this.cmbWorkingType.SelectedIndexChanged += new System.EventHandler(this.valueChange);
            // 
            // lblStartTime
            // 
            this.lblStartTime.BackColor = System.Drawing.Color.White;
            this.lblStartTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStartTime.Size = new System.Drawing.Size(80, 25);
            this.lblStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.TabIndex = 99;
            // 
            // lblCompTime
            // 
            this.lblCompTime.BackColor = System.Drawing.Color.White;
            this.lblCompTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompTime.Size = new System.Drawing.Size(80, 25);
            this.lblCompTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCompTime.Name = "lblCompTime";
            this.lblCompTime.TabIndex = 100;
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label25.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label25.Size = new System.Drawing.Size(210, 25);
            this.label25.Text = "有給休暇（残・前年残）";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label25.Name = "label25";
            this.label25.TabIndex = 101;
            // 
            // flowVacation
            // 
            this.flowVacation.Controls.Add(this.textBox8);
            this.flowVacation.Controls.Add(this.textBox13);
            this.flowVacation.Size = new System.Drawing.Size(560, 36);
            this.flowVacation.WrapContents = false;
            this.flowVacation.Name = "flowVacation";
            this.flowVacation.TabIndex = 102;
            // 
            // textBox8
            // 
            this.textBox8.Size = new System.Drawing.Size(80, 27);
            this.textBox8.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBox8.Name = "textBox8";
            this.textBox8.TabIndex = 103;
            this.textBox8.TextChanged += new System.EventHandler(this.valueChange);
            this.textBox8.Validated += new System.EventHandler(this.txtInputDecimal_Validated);
            // 
            // textBox13
            // 
            this.textBox13.Size = new System.Drawing.Size(80, 27);
            this.textBox13.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBox13.Name = "textBox13";
            this.textBox13.TabIndex = 104;
            this.textBox13.TextChanged += new System.EventHandler(this.valueChange);
            this.textBox13.Validated += new System.EventHandler(this.txtInputDecimal_Validated);
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label26.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label26.Size = new System.Drawing.Size(210, 25);
            this.label26.Text = "有休消化";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label26.Name = "label26";
            this.label26.TabIndex = 105;
            // 
            // flowPaidDayOff
            // 
            this.flowPaidDayOff.Controls.Add(this.radioButton3);
            this.flowPaidDayOff.Controls.Add(this.radioButton4);
            this.flowPaidDayOff.Size = new System.Drawing.Size(560, 36);
            this.flowPaidDayOff.WrapContents = false;
            this.flowPaidDayOff.Name = "flowPaidDayOff";
            this.flowPaidDayOff.TabIndex = 106;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Checked = true;
            this.radioButton3.Text = "対象";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.TabIndex = 107;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.valueChange);
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Text = "対象外";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.TabIndex = 108;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.valueChange);
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label27.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label27.Size = new System.Drawing.Size(210, 25);
            this.label27.Text = "保有資格";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label27.Name = "label27";
            this.label27.TabIndex = 109;
            // 
            // flowQualification
            // 
            this.flowQualification.Controls.Add(this.btnQuaNewRow);
            this.flowQualification.Controls.Add(this.btnQuaDelRow);
            this.flowQualification.Size = new System.Drawing.Size(560, 36);
            this.flowQualification.WrapContents = false;
            this.flowQualification.Name = "flowQualification";
            this.flowQualification.TabIndex = 110;
            // 
            // btnQuaNewRow
            // 
            this.btnQuaNewRow.BackColor = System.Drawing.Color.LightGray;
            this.btnQuaNewRow.Size = new System.Drawing.Size(100, 30);
            this.btnQuaNewRow.Text = "行追加";
            this.btnQuaNewRow.UseVisualStyleBackColor = false;
            this.btnQuaNewRow.Name = "btnQuaNewRow";
            this.btnQuaNewRow.TabIndex = 111;
            this.btnQuaNewRow.Click += new System.EventHandler(this.btnQuaNewRow_Click);
            // 
            // btnQuaDelRow
            // 
            this.btnQuaDelRow.BackColor = System.Drawing.Color.LightGray;
            this.btnQuaDelRow.Size = new System.Drawing.Size(100, 30);
            this.btnQuaDelRow.Text = "行削除";
            this.btnQuaDelRow.UseVisualStyleBackColor = false;
            this.btnQuaDelRow.Name = "btnQuaDelRow";
            this.btnQuaDelRow.TabIndex = 112;
            this.btnQuaDelRow.Click += new System.EventHandler(this.btnQuaDelRow_Click);
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label28.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label28.Size = new System.Drawing.Size(210, 50);
            this.label28.Text = "資格（資格名で選択）";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label28.Name = "label28";
            this.label28.TabIndex = 113;
            // 
            // dgvQualification
            // 
            this.dgvQualification.AllowUserToAddRows = false;
            this.dgvQualification.AllowUserToDeleteRows = false;
            this.dgvQualification.AllowUserToResizeRows = false;
            this.dgvQualification.BackgroundColor = System.Drawing.Color.White;
            this.dgvQualification.ColumnHeadersHeight = 24;
            this.dgvQualification.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvQualification.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column41,
            this.Column42,
            this.Column43,
            this.Column44,
            this.Column45});
            this.dgvQualification.RowHeadersVisible = false;
            this.dgvQualification.RowTemplate.Height = 21;
            this.dgvQualification.Size = new System.Drawing.Size(560, 130);
            this.dgvQualification.Name = "dgvQualification";
            this.dgvQualification.TabIndex = 114;
            this.dgvQualification.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvQualification_CellDoubleClick);
            this.dgvQualification.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvQualification_CellEnter);
            this.dgvQualification.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvQualification_CellValidated);
            // 
            // Column41
            // 
            this.Column41.HeaderText = "取得日";
            this.Column41.Name = "Column41";
            this.Column41.ReadOnly = false;
            this.Column41.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column41.Width = 110;
            // 
            // Column42
            // 
            this.Column42.HeaderText = "資格名";
            this.Column42.Name = "Column42";
            this.Column42.ReadOnly = false;
            this.Column42.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column42.Width = 220;
            // 
            // Column43
            // 
            this.Column43.HeaderText = "備考";
            this.Column43.Name = "Column43";
            this.Column43.ReadOnly = false;
            this.Column43.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column43.Width = 200;
            // 
            // Column44
            // 
            this.Column44.HeaderText = "区分コード";
            this.Column44.Name = "Column44";
            this.Column44.ReadOnly = true;
            this.Column44.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column44.Width = 60;
            this.Column44.Visible = false;
            // 
            // Column45
            // 
            this.Column45.HeaderText = "資格コード";
            this.Column45.Name = "Column45";
            this.Column45.ReadOnly = true;
            this.Column45.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column45.Width = 60;
            this.Column45.Visible = false;
            // 
            // btnChrgToEmp
            // 
            this.btnChrgToEmp.Location = new System.Drawing.Point(470, 725);
            this.btnChrgToEmp.BackColor = System.Drawing.Color.LightGray;
            this.btnChrgToEmp.Size = new System.Drawing.Size(150, 30);
            this.btnChrgToEmp.Text = "担当者→常用者";
            this.btnChrgToEmp.UseVisualStyleBackColor = false;
            this.btnChrgToEmp.Name = "btnChrgToEmp";
            this.btnChrgToEmp.TabIndex = 115;
            this.btnChrgToEmp.Click += new System.EventHandler(this.btnChrgToEmp_Click);
            // 
            // btnEmpToChrg
            // 
            this.btnEmpToChrg.Location = new System.Drawing.Point(625, 725);
            this.btnEmpToChrg.BackColor = System.Drawing.Color.LightGray;
            this.btnEmpToChrg.Size = new System.Drawing.Size(150, 30);
            this.btnEmpToChrg.Text = "常用者→担当者";
            this.btnEmpToChrg.UseVisualStyleBackColor = false;
            this.btnEmpToChrg.Name = "btnEmpToChrg";
            this.btnEmpToChrg.TabIndex = 116;
            this.btnEmpToChrg.Click += new System.EventHandler(this.btnEmpToChrg_Click);
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.Location = new System.Drawing.Point(880, 725);
            this.btnDataEntry.BackColor = System.Drawing.Color.Lime;
            this.btnDataEntry.Size = new System.Drawing.Size(120, 30);
            this.btnDataEntry.Text = "内容登録";
            this.btnDataEntry.UseVisualStyleBackColor = false;
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.TabIndex = 117;
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            // 
            // btnDataDelete
            // 
            this.btnDataDelete.Location = new System.Drawing.Point(1005, 725);
            this.btnDataDelete.BackColor = System.Drawing.Color.Red;
            this.btnDataDelete.Size = new System.Drawing.Size(120, 30);
            this.btnDataDelete.Text = "内容削除";
            this.btnDataDelete.UseVisualStyleBackColor = false;
            this.btnDataDelete.Name = "btnDataDelete";
            this.btnDataDelete.TabIndex = 118;
            this.btnDataDelete.Click += new System.EventHandler(this.btnDataDelete_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.Location = new System.Drawing.Point(1140, 725);
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.TabIndex = 119;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // FrmPersonInCharge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1270, 765);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.btnDataDelete);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.btnEmpToChrg);
            this.Controls.Add(this.btnChrgToEmp);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.lblPersonCode);
            this.Controls.Add(this.lblCodeTitle);
            this.Controls.Add(this.lblEditMode);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.btnDataLineEntry);
            this.Controls.Add(this.btnDataSelect);
            this.Controls.Add(this.btnDispDown);
            this.Controls.Add(this.btnDispUp);
            this.Controls.Add(this.dgvMaster);
            this.Controls.Add(this.rdbMode2);
            this.Controls.Add(this.rdbMode1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.label1);
            this.Name = "FrmPersonInCharge";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPersonInCharge_FormClosing);
            this.Load += new System.EventHandler(this.FrmPersonInCharge_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPersonInCharge_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssignment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRefDepartment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQualification)).EndInit();
            this.panel3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowName.ResumeLayout(false);
            this.flowName.PerformLayout();
            this.flowKana.ResumeLayout(false);
            this.flowKana.PerformLayout();
            this.flowSex.ResumeLayout(false);
            this.flowSex.PerformLayout();
            this.flowBirth.ResumeLayout(false);
            this.flowBirth.PerformLayout();
            this.flowZip.ResumeLayout(false);
            this.flowZip.PerformLayout();
            this.flowAddress.ResumeLayout(false);
            this.flowAddress.PerformLayout();
            this.flowEmg.ResumeLayout(false);
            this.flowEmg.PerformLayout();
            this.flowStart.ResumeLayout(false);
            this.flowStart.PerformLayout();
            this.flowCommute.ResumeLayout(false);
            this.flowCommute.PerformLayout();
            this.flowSecurity.ResumeLayout(false);
            this.flowSecurity.PerformLayout();
            this.flowDepartment.ResumeLayout(false);
            this.flowDepartment.PerformLayout();
            this.flowRefDep.ResumeLayout(false);
            this.flowRefDep.PerformLayout();
            this.pnlSalary.ResumeLayout(false);
            this.pnlSalary.PerformLayout();
            this.flowWorking.ResumeLayout(false);
            this.flowWorking.PerformLayout();
            this.flowVacation.ResumeLayout(false);
            this.flowVacation.PerformLayout();
            this.flowPaidDayOff.ResumeLayout(false);
            this.flowPaidDayOff.PerformLayout();
            this.flowQualification.ResumeLayout(false);
            this.flowQualification.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.RadioButton rdbMode1;
        private System.Windows.Forms.RadioButton rdbMode2;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvMaster;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.Button btnDispUp;
        private System.Windows.Forms.Button btnDispDown;
        private System.Windows.Forms.Button btnDataSelect;
        private System.Windows.Forms.Button btnDataLineEntry;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label lblEditMode;
        private System.Windows.Forms.Label lblCodeTitle;
        private System.Windows.Forms.Label lblPersonCode;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblNameTitle;
        private System.Windows.Forms.FlowLayoutPanel flowName;
        private System.Windows.Forms.TextBox txtInput1;
        private System.Windows.Forms.TextBox txtInput2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.FlowLayoutPanel flowKana;
        private System.Windows.Forms.TextBox textBox10;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.FlowLayoutPanel flowSex;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.FlowLayoutPanel flowBirth;
        private System.Windows.Forms.TextBox txtInput9;
        private System.Windows.Forms.Label lblAge;
        private System.Windows.Forms.Label label5;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX comboBoxEX1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.FlowLayoutPanel flowZip;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Button btnSerchZip;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.FlowLayoutPanel flowAddress;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtInput11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.FlowLayoutPanel flowEmg;
        private System.Windows.Forms.TextBox textBox11;
        private System.Windows.Forms.TextBox textBox12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.FlowLayoutPanel flowStart;
        private System.Windows.Forms.TextBox txtInput4;
        private System.Windows.Forms.Label lblWorkingPeriod;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtInput3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtInput5;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtInput12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label15;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbLedgerFlg;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.FlowLayoutPanel flowCommute;
        private System.Windows.Forms.TextBox textBox9;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.FlowLayoutPanel flowSecurity;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbSecManage;
        private System.Windows.Forms.Label lblSecRank;
        private System.Windows.Forms.Label lblSecRange;
        private System.Windows.Forms.Label lblSecurtyManegement;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.FlowLayoutPanel flowDepartment;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbDepartment;
        private System.Windows.Forms.TextBox txtInput13;
        private System.Windows.Forms.Button btnDepartmentAdd;
        private System.Windows.Forms.Button btnDepartmentDel;
        private System.Windows.Forms.Label label19;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvAssignment;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.FlowLayoutPanel flowRefDep;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbRefDepartment;
        private System.Windows.Forms.Button btnRefDepAdd;
        private System.Windows.Forms.Button btnRefDepDel;
        private System.Windows.Forms.Label label21;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvRefDepartment;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column21;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column22;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.FlowLayoutPanel pnlSalary;
        private System.Windows.Forms.TextBox txtInput10;
        private System.Windows.Forms.TextBox txtInput6;
        private System.Windows.Forms.TextBox txtInput7;
        private System.Windows.Forms.Button btnSalaryAdd;
        private System.Windows.Forms.Button btnSalaryDel;
        private System.Windows.Forms.Label label23;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvSalary;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column31;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column32;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column33;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.FlowLayoutPanel flowWorking;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbWorkingType;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.Label lblCompTime;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.FlowLayoutPanel flowVacation;
        private System.Windows.Forms.TextBox textBox8;
        private System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.FlowLayoutPanel flowPaidDayOff;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.FlowLayoutPanel flowQualification;
        private System.Windows.Forms.Button btnQuaNewRow;
        private System.Windows.Forms.Button btnQuaDelRow;
        private System.Windows.Forms.Label label28;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvQualification;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column41;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column42;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column43;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column44;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column45;
        private System.Windows.Forms.Button btnChrgToEmp;
        private System.Windows.Forms.Button btnEmpToChrg;
        private System.Windows.Forms.Button btnDataEntry;
        private System.Windows.Forms.Button btnDataDelete;
        private System.Windows.Forms.Button btnEnd;
    }
}
