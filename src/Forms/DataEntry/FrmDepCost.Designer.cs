namespace ProcessManagement.Forms.DataEntry
{
	partial class FrmDepCost
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
			this.btnEnd = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.ProgressBar = new System.Windows.Forms.ProgressBar();
			this.btnOtherProc = new System.Windows.Forms.Button();
			this.btnLineDel = new System.Windows.Forms.Button();
			this.btnLineAdd = new System.Windows.Forms.Button();
			this.btnDataEntry = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.groupBox1 = new ProcessManagement.Forms.CustomControls.GroupBoxEx();
			this.label10 = new System.Windows.Forms.Label();
			this.cmbTargetMonth = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
			this.cmbDepartment = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.numUDConstPro = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox3 = new ProcessManagement.Forms.CustomControls.GroupBoxEx();
			this.dgvMaster = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
			this.Column001 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column002 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column003 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column004 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewButtonColumn();
			this.Column5 = new System.Windows.Forms.DataGridViewButtonColumn();
			this.Column005 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column006 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column007 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column008 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column009 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column010 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column011 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column012 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lblCellTotal2 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.groupBox2 = new ProcessManagement.Forms.CustomControls.GroupBoxEx();
			this.lblCellTotal1 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.dgvList = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUDConstPro)).BeginInit();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
			this.SuspendLayout();
			// 
			// btnEnd
			// 
			this.btnEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEnd.BackColor = System.Drawing.Color.Blue;
			this.btnEnd.ForeColor = System.Drawing.Color.White;
			this.btnEnd.Location = new System.Drawing.Point(1190, 620);
			this.btnEnd.Name = "btnEnd";
			this.btnEnd.Size = new System.Drawing.Size(120, 30);
			this.btnEnd.TabIndex = 8;
			this.btnEnd.Text = "終　了";
			this.btnEnd.UseVisualStyleBackColor = false;
			this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(460, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(400, 20);
			this.label1.TabIndex = 6;
			this.label1.Text = "部　署　別　出　納　帳";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ProgressBar
			// 
			this.ProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ProgressBar.Location = new System.Drawing.Point(10, 619);
			this.ProgressBar.Name = "ProgressBar";
			this.ProgressBar.Size = new System.Drawing.Size(600, 30);
			this.ProgressBar.TabIndex = 30;
			this.ProgressBar.Visible = false;
			// 
			// btnOtherProc
			// 
			this.btnOtherProc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnOtherProc.BackColor = System.Drawing.Color.SpringGreen;
			this.btnOtherProc.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold);
			this.btnOtherProc.Location = new System.Drawing.Point(7, 619);
			this.btnOtherProc.Name = "btnOtherProc";
			this.btnOtherProc.Size = new System.Drawing.Size(160, 30);
			this.btnOtherProc.TabIndex = 119;
			this.btnOtherProc.TabStop = false;
			this.btnOtherProc.Text = "他の画面へ";
			this.btnOtherProc.UseVisualStyleBackColor = false;
			this.btnOtherProc.Visible = false;
			// 
			// btnLineDel
			// 
			this.btnLineDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLineDel.BackColor = System.Drawing.Color.FromArgb(255, 128, 255);
			this.btnLineDel.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnLineDel.Location = new System.Drawing.Point(766, 620);
			this.btnLineDel.Name = "btnLineDel";
			this.btnLineDel.Size = new System.Drawing.Size(130, 30);
			this.btnLineDel.TabIndex = 124;
			this.btnLineDel.Text = "行　削　除";
			this.btnLineDel.UseVisualStyleBackColor = false;
			this.btnLineDel.Visible = false;
			this.btnLineDel.Click += new System.EventHandler(this.btnLineDel_Click);
			// 
			// btnLineAdd
			// 
			this.btnLineAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLineAdd.BackColor = System.Drawing.Color.PaleGreen;
			this.btnLineAdd.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnLineAdd.Location = new System.Drawing.Point(628, 620);
			this.btnLineAdd.Name = "btnLineAdd";
			this.btnLineAdd.Size = new System.Drawing.Size(130, 30);
			this.btnLineAdd.TabIndex = 123;
			this.btnLineAdd.Text = "行　挿　入";
			this.btnLineAdd.UseVisualStyleBackColor = false;
			this.btnLineAdd.Visible = false;
			this.btnLineAdd.Click += new System.EventHandler(this.btnLineAdd_Click);
			// 
			// btnDataEntry
			// 
			this.btnDataEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDataEntry.BackColor = System.Drawing.Color.Green;
			this.btnDataEntry.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnDataEntry.ForeColor = System.Drawing.Color.White;
			this.btnDataEntry.Location = new System.Drawing.Point(934, 620);
			this.btnDataEntry.Name = "btnDataEntry";
			this.btnDataEntry.Size = new System.Drawing.Size(120, 30);
			this.btnDataEntry.TabIndex = 122;
			this.btnDataEntry.Text = "登　録";
			this.btnDataEntry.UseVisualStyleBackColor = false;
			this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
			// 
			// btnHelp
			// 
			this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnHelp.BackColor = System.Drawing.Color.Black;
			this.btnHelp.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnHelp.ForeColor = System.Drawing.Color.White;
			this.btnHelp.Location = new System.Drawing.Point(1289, 0);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(30, 30);
			this.btnHelp.TabIndex = 125;
			this.btnHelp.TabStop = false;
			this.btnHelp.Text = "？";
			this.btnHelp.UseVisualStyleBackColor = false;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox1.BackColor = System.Drawing.Color.MediumSlateBlue;
			this.groupBox1.BorderColor = System.Drawing.Color.White;
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.cmbTargetMonth);
			this.groupBox1.Controls.Add(this.cmbDepartment);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.numUDConstPro);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.ForeColor = System.Drawing.Color.White;
			this.groupBox1.Location = new System.Drawing.Point(10, 40);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(1300, 55);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.PaleGoldenrod;
			this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label10.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label10.ForeColor = System.Drawing.Color.Black;
			this.label10.Location = new System.Drawing.Point(294, 19);
			this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(110, 25);
			this.label10.TabIndex = 41;
			this.label10.Text = "対 象 月";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbTargetMonth
			// 
			this.cmbTargetMonth.BackColor = System.Drawing.Color.White;
			this.cmbTargetMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTargetMonth.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmbTargetMonth.FormattingEnabled = true;
			this.cmbTargetMonth.Location = new System.Drawing.Point(412, 20);
			this.cmbTargetMonth.Margin = new System.Windows.Forms.Padding(4);
			this.cmbTargetMonth.MaxDropDownItems = 12;
			this.cmbTargetMonth.Name = "cmbTargetMonth";
			this.cmbTargetMonth.Size = new System.Drawing.Size(140, 23);
			this.cmbTargetMonth.TabIndex = 42;
			// 
			// cmbDepartment
			// 
			this.cmbDepartment.BackColor = System.Drawing.Color.White;
			this.cmbDepartment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDepartment.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmbDepartment.FormattingEnabled = true;
			this.cmbDepartment.Location = new System.Drawing.Point(704, 20);
			this.cmbDepartment.Name = "cmbDepartment";
			this.cmbDepartment.Size = new System.Drawing.Size(260, 23);
			this.cmbDepartment.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.PaleGoldenrod;
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(576, 19);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 25);
			this.label3.TabIndex = 40;
			this.label3.Text = "部　　署";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.PaleGoldenrod;
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(20, 19);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 25);
			this.label2.TabIndex = 38;
			this.label2.Text = "営業期";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// numUDConstPro
			// 
			this.numUDConstPro.BackColor = System.Drawing.Color.White;
			this.numUDConstPro.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.numUDConstPro.ForeColor = System.Drawing.Color.Black;
			this.numUDConstPro.Location = new System.Drawing.Point(173, 20);
			this.numUDConstPro.Name = "numUDConstPro";
			this.numUDConstPro.ReadOnly = true;
			this.numUDConstPro.Size = new System.Drawing.Size(80, 23);
			this.numUDConstPro.TabIndex = 0;
			this.numUDConstPro.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label5.ForeColor = System.Drawing.Color.Black;
			this.label5.Location = new System.Drawing.Point(253, 23);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(25, 16);
			this.label5.TabIndex = 0;
			this.label5.Text = "期";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(148, 23);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(25, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "第";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.BackColor = System.Drawing.Color.MediumSlateBlue;
			this.groupBox3.BorderColor = System.Drawing.Color.White;
			this.groupBox3.Controls.Add(this.dgvMaster);
			this.groupBox3.Controls.Add(this.lblCellTotal2);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.ForeColor = System.Drawing.Color.White;
			this.groupBox3.Location = new System.Drawing.Point(10, 101);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(1300, 504);
			this.groupBox3.TabIndex = 121;
			this.groupBox3.TabStop = false;
			// 
			// dgvMaster
			// 
			this.dgvMaster.AllowUserToAddRows = false;
			this.dgvMaster.AllowUserToDeleteRows = false;
			this.dgvMaster.AllowUserToResizeRows = false;
			this.dgvMaster.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dgvMaster.BackgroundColor = System.Drawing.Color.White;
			this.dgvMaster.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvMaster.ColumnHeadersHeight = 24;
			this.dgvMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column001,
            this.Column002,
            this.Column1,
            this.Column003,
            this.Column004,
            this.Column2,
            this.Column5,
            this.Column005,
            this.Column006,
            this.Column007,
            this.Column008,
            this.Column009,
            this.Column010,
            this.Column011,
            this.Column012});
			this.dgvMaster.Location = new System.Drawing.Point(5, 10);
			this.dgvMaster.Name = "dgvMaster";
			this.dgvMaster.RowHeadersVisible = false;
			this.dgvMaster.RowHeadersWidth = 20;
			this.dgvMaster.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dgvMaster.RowTemplate.Height = 24;
			this.dgvMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dgvMaster.Size = new System.Drawing.Size(1290, 460);
			this.dgvMaster.TabIndex = 124;
			this.dgvMaster.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellContentClick);
			this.dgvMaster.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellDoubleClick);
			this.dgvMaster.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellEnter);
			this.dgvMaster.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvMaster_CellMouseClick);
			this.dgvMaster.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellValidated);
			this.dgvMaster.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellValueChanged);
			this.dgvMaster.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvMaster_MouseUp);
			// 
			// Column001
			// 
			this.Column001.HeaderText = "RowStatus";
			this.Column001.Name = "Column001";
			this.Column001.Visible = false;
			// 
			// Column002
			// 
			this.Column002.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Century", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
			this.Column002.DefaultCellStyle = dataGridViewCellStyle2;
			this.Column002.HeaderText = "日付";
			this.Column002.Name = "Column002";
			this.Column002.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Column002.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Column1
			// 
			this.Column1.HeaderText = "出納先コード";
			this.Column1.Name = "Column1";
			this.Column1.Visible = false;
			// 
			// Column003
			// 
			this.Column003.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
			this.Column003.DefaultCellStyle = dataGridViewCellStyle3;
			this.Column003.HeaderText = "出　納　先　名";
			this.Column003.Name = "Column003";
			this.Column003.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Column003.Width = 250;
			// 
			// Column004
			// 
			this.Column004.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
			this.Column004.DefaultCellStyle = dataGridViewCellStyle4;
			this.Column004.HeaderText = "出　納　内　容";
			this.Column004.Name = "Column004";
			this.Column004.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Column004.Width = 250;
			// 
			// Column2
			// 
			this.Column2.HeaderText = "出";
			this.Column2.Name = "Column2";
			this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Column2.Width = 30;
			// 
			// Column5
			// 
			this.Column5.HeaderText = "納";
			this.Column5.Name = "Column5";
			this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Column5.Width = 30;
			// 
			// Column005
			// 
			this.Column005.HeaderText = "出納フラグ";
			this.Column005.Name = "Column005";
			this.Column005.ReadOnly = true;
			this.Column005.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Column005.Visible = false;
			// 
			// Column006
			// 
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
			this.Column006.DefaultCellStyle = dataGridViewCellStyle5;
			this.Column006.HeaderText = "出納名称";
			this.Column006.Name = "Column006";
			this.Column006.ReadOnly = true;
			this.Column006.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Column006.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Column007
			// 
			this.Column007.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("Century", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
			this.Column007.DefaultCellStyle = dataGridViewCellStyle6;
			this.Column007.HeaderText = "税抜金額";
			this.Column007.Name = "Column007";
			this.Column007.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Column007.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Column007.Width = 120;
			// 
			// Column008
			// 
			this.Column008.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle7.Font = new System.Drawing.Font("Century", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
			this.Column008.DefaultCellStyle = dataGridViewCellStyle7;
			this.Column008.HeaderText = "税込金額";
			this.Column008.Name = "Column008";
			this.Column008.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Column008.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Column008.Width = 120;
			// 
			// Column009
			// 
			this.Column009.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
			this.Column009.DefaultCellStyle = dataGridViewCellStyle8;
			this.Column009.HeaderText = "備　考";
			this.Column009.Name = "Column009";
			this.Column009.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Column009.Width = 270;
			// 
			// Column010
			// 
			this.Column010.HeaderText = "部署コード";
			this.Column010.Name = "Column010";
			this.Column010.ReadOnly = true;
			this.Column010.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Column010.Visible = false;
			// 
			// Column011
			// 
			this.Column011.HeaderText = "日付";
			this.Column011.Name = "Column011";
			this.Column011.ReadOnly = true;
			this.Column011.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Column011.Visible = false;
			// 
			// Column012
			// 
			this.Column012.HeaderText = "レコード番号";
			this.Column012.Name = "Column012";
			this.Column012.ReadOnly = true;
			this.Column012.Visible = false;
			// 
			// lblCellTotal2
			// 
			this.lblCellTotal2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblCellTotal2.AutoSize = true;
			this.lblCellTotal2.BackColor = System.Drawing.Color.MediumSlateBlue;
			this.lblCellTotal2.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblCellTotal2.ForeColor = System.Drawing.Color.White;
			this.lblCellTotal2.Location = new System.Drawing.Point(100, 476);
			this.lblCellTotal2.Name = "lblCellTotal2";
			this.lblCellTotal2.Size = new System.Drawing.Size(0, 13);
			this.lblCellTotal2.TabIndex = 123;
			// 
			// label9
			// 
			this.label9.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label9.BackColor = System.Drawing.Color.White;
			this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label9.Font = new System.Drawing.Font("Century", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label9.ForeColor = System.Drawing.Color.Black;
			this.label9.Location = new System.Drawing.Point(886, 470);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(120, 25);
			this.label9.TabIndex = 122;
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label8.BackColor = System.Drawing.Color.White;
			this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label8.Font = new System.Drawing.Font("Century", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label8.ForeColor = System.Drawing.Color.Black;
			this.label8.Location = new System.Drawing.Point(766, 470);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(120, 25);
			this.label8.TabIndex = 121;
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.BackColor = System.Drawing.Color.MediumSlateBlue;
			this.groupBox2.BorderColor = System.Drawing.Color.White;
			this.groupBox2.Controls.Add(this.lblCellTotal1);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.dgvList);
			this.groupBox2.ForeColor = System.Drawing.Color.White;
			this.groupBox2.Location = new System.Drawing.Point(10, 101);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(1300, 504);
			this.groupBox2.TabIndex = 120;
			this.groupBox2.TabStop = false;
			// 
			// lblCellTotal1
			// 
			this.lblCellTotal1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblCellTotal1.AutoSize = true;
			this.lblCellTotal1.BackColor = System.Drawing.Color.MediumSlateBlue;
			this.lblCellTotal1.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblCellTotal1.ForeColor = System.Drawing.Color.White;
			this.lblCellTotal1.Location = new System.Drawing.Point(100, 476);
			this.lblCellTotal1.Name = "lblCellTotal1";
			this.lblCellTotal1.Size = new System.Drawing.Size(0, 13);
			this.lblCellTotal1.TabIndex = 124;
			// 
			// label7
			// 
			this.label7.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label7.BackColor = System.Drawing.Color.White;
			this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label7.Font = new System.Drawing.Font("Century", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label7.ForeColor = System.Drawing.Color.Black;
			this.label7.Location = new System.Drawing.Point(841, 470);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(160, 25);
			this.label7.TabIndex = 120;
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label6.BackColor = System.Drawing.Color.White;
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label6.Font = new System.Drawing.Font("Century", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label6.ForeColor = System.Drawing.Color.Black;
			this.label6.Location = new System.Drawing.Point(681, 470);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(160, 25);
			this.label6.TabIndex = 120;
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dgvList
			// 
			this.dgvList.AllowUserToAddRows = false;
			this.dgvList.AllowUserToDeleteRows = false;
			this.dgvList.AllowUserToResizeColumns = false;
			this.dgvList.AllowUserToResizeRows = false;
			this.dgvList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this.dgvList.BackgroundColor = System.Drawing.Color.White;
			this.dgvList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle9.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
			this.dgvList.ColumnHeadersHeight = 24;
			this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9});
			this.dgvList.Location = new System.Drawing.Point(280, 10);
			this.dgvList.Name = "dgvList";
			this.dgvList.RowHeadersVisible = false;
			this.dgvList.RowHeadersWidth = 20;
			this.dgvList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dgvList.RowTemplate.Height = 24;
			this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dgvList.Size = new System.Drawing.Size(740, 460);
			this.dgvList.TabIndex = 119;
			this.dgvList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellDoubleClick);
			this.dgvList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvList_MouseUp);
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.HeaderText = "部署コード";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn1.Visible = false;
			this.dataGridViewTextBoxColumn1.Width = 5;
			// 
			// dataGridViewTextBoxColumn6
			// 
			this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle10.ForeColor = System.Drawing.Color.Black;
			this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle10;
			this.dataGridViewTextBoxColumn6.HeaderText = "部　署　名";
			this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
			this.dataGridViewTextBoxColumn6.ReadOnly = true;
			this.dataGridViewTextBoxColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn6.Width = 300;
			// 
			// dataGridViewTextBoxColumn7
			// 
			this.dataGridViewTextBoxColumn7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle11.Font = new System.Drawing.Font("Century", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Black;
			this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle11;
			this.dataGridViewTextBoxColumn7.HeaderText = "出納件数";
			this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
			this.dataGridViewTextBoxColumn7.ReadOnly = true;
			this.dataGridViewTextBoxColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumn8
			// 
			this.dataGridViewTextBoxColumn8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle12.Font = new System.Drawing.Font("Century", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle12.ForeColor = System.Drawing.Color.Black;
			this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle12;
			this.dataGridViewTextBoxColumn8.HeaderText = "出納税抜金額";
			this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
			this.dataGridViewTextBoxColumn8.ReadOnly = true;
			this.dataGridViewTextBoxColumn8.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn8.Width = 160;
			// 
			// dataGridViewTextBoxColumn9
			// 
			this.dataGridViewTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle13.Font = new System.Drawing.Font("Century", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle13.ForeColor = System.Drawing.Color.Black;
			this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle13;
			this.dataGridViewTextBoxColumn9.HeaderText = "出納税込金額";
			this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
			this.dataGridViewTextBoxColumn9.ReadOnly = true;
			this.dataGridViewTextBoxColumn9.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn9.Width = 160;
			// 
			// FrmDepCost
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(1320, 657);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnLineDel);
			this.Controls.Add(this.btnLineAdd);
			this.Controls.Add(this.btnDataEntry);
			this.Controls.Add(this.btnOtherProc);
			this.Controls.Add(this.ProgressBar);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnEnd);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "FrmDepCost";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmConstructionLedgerList_FormClosing);
			this.Load += new System.EventHandler(this.FrmDepartmentCost_Load);
			this.SizeChanged += new System.EventHandler(this.FrmConstructionLedgerList_SizeChanged);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmConstructionLedgerList_KeyDown);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUDConstPro)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button btnEnd;
		private System.Windows.Forms.Label label1;
		private ProcessManagement.Forms.CustomControls.GroupBoxEx groupBox1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numUDConstPro;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label2;
		private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbDepartment;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ProgressBar ProgressBar;
		private System.Windows.Forms.Button btnOtherProc;
		private ProcessManagement.Forms.CustomControls.GroupBoxEx groupBox2;
		private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvList;
		private ProcessManagement.Forms.CustomControls.GroupBoxEx groupBox3;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button btnLineDel;
		private System.Windows.Forms.Button btnLineAdd;
		private System.Windows.Forms.Button btnDataEntry;
		private System.Windows.Forms.Label lblCellTotal2;
		private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvMaster;
		private System.Windows.Forms.Label lblCellTotal1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Label label10;
		private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbTargetMonth;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column001;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column002;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column003;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column004;
		private System.Windows.Forms.DataGridViewButtonColumn Column2;
		private System.Windows.Forms.DataGridViewButtonColumn Column5;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column005;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column006;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column007;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column008;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column009;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column010;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column011;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column012;
	}
}
