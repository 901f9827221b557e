namespace ProcessManagement.Forms.DataEntry
{
  partial class FrmPurchaseOrderStatus
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows フォーム デザイナーで生成されたコード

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
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
      this.btnEnd = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.btnDataUpDate = new System.Windows.Forms.Button();
      this.groupBox1 = new ProcessManagement.Forms.CustomControls.GroupBoxEx();
      this.label3 = new System.Windows.Forms.Label();
      this.radioButton2 = new System.Windows.Forms.RadioButton();
      this.radioButton1 = new System.Windows.Forms.RadioButton();
      this.label4 = new System.Windows.Forms.Label();
      this.numUDConstPro = new System.Windows.Forms.NumericUpDown();
      this.label5 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.cmbConstructionPerson = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
      this.cmbDepartment = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
      this.label2 = new System.Windows.Forms.Label();
      this.dgvMaster = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
      this.btnHelp = new System.Windows.Forms.Button();
      this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numUDConstPro)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).BeginInit();
      this.SuspendLayout();
      // 
      // btnEnd
      // 
      this.btnEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnEnd.BackColor = System.Drawing.Color.Blue;
      this.btnEnd.ForeColor = System.Drawing.Color.White;
      this.btnEnd.Location = new System.Drawing.Point(1150, 619);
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
      this.label1.Location = new System.Drawing.Point(440, 10);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(400, 20);
      this.label1.TabIndex = 6;
      this.label1.Text = "注　文　書　発　給　状　況";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // btnDataUpDate
      // 
      this.btnDataUpDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnDataUpDate.BackColor = System.Drawing.Color.SpringGreen;
      this.btnDataUpDate.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnDataUpDate.ForeColor = System.Drawing.Color.Black;
      this.btnDataUpDate.Location = new System.Drawing.Point(1120, 5);
      this.btnDataUpDate.Name = "btnDataUpDate";
      this.btnDataUpDate.Size = new System.Drawing.Size(120, 30);
      this.btnDataUpDate.TabIndex = 7;
      this.btnDataUpDate.Text = "最新状態に更新";
      this.btnDataUpDate.UseVisualStyleBackColor = false;
      this.btnDataUpDate.Click += new System.EventHandler(this.btnDataUpDate_Click);
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.groupBox1.BackColor = System.Drawing.Color.Linen;
      this.groupBox1.BorderColor = System.Drawing.Color.White;
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Controls.Add(this.radioButton2);
      this.groupBox1.Controls.Add(this.radioButton1);
      this.groupBox1.Controls.Add(this.label4);
      this.groupBox1.Controls.Add(this.numUDConstPro);
      this.groupBox1.Controls.Add(this.label5);
      this.groupBox1.Controls.Add(this.label7);
      this.groupBox1.Controls.Add(this.cmbConstructionPerson);
      this.groupBox1.Controls.Add(this.cmbDepartment);
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.ForeColor = System.Drawing.Color.White;
      this.groupBox1.Location = new System.Drawing.Point(10, 40);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(1260, 55);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      // 
      // label3
      // 
      this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
      this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.label3.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.label3.ForeColor = System.Drawing.Color.Black;
      this.label3.Location = new System.Drawing.Point(747, 19);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(120, 25);
      this.label3.TabIndex = 4;
      this.label3.Text = "担　当　者";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // radioButton2
      // 
      this.radioButton2.AutoSize = true;
      this.radioButton2.BackColor = System.Drawing.Color.Transparent;
      this.radioButton2.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.radioButton2.ForeColor = System.Drawing.Color.Black;
      this.radioButton2.Location = new System.Drawing.Point(662, 30);
      this.radioButton2.Name = "radioButton2";
      this.radioButton2.Size = new System.Drawing.Size(77, 20);
      this.radioButton2.TabIndex = 44;
      this.radioButton2.Text = "工　事";
      this.radioButton2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.radioButton2.UseVisualStyleBackColor = false;
      // 
      // radioButton1
      // 
      this.radioButton1.AutoSize = true;
      this.radioButton1.BackColor = System.Drawing.Color.Transparent;
      this.radioButton1.Checked = true;
      this.radioButton1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.radioButton1.ForeColor = System.Drawing.Color.Black;
      this.radioButton1.Location = new System.Drawing.Point(662, 10);
      this.radioButton1.Name = "radioButton1";
      this.radioButton1.Size = new System.Drawing.Size(77, 20);
      this.radioButton1.TabIndex = 43;
      this.radioButton1.TabStop = true;
      this.radioButton1.Text = "営　業";
      this.radioButton1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.radioButton1.UseVisualStyleBackColor = false;
      // 
      // label4
      // 
      this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
      this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.label4.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.label4.ForeColor = System.Drawing.Color.Black;
      this.label4.Location = new System.Drawing.Point(20, 19);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(120, 25);
      this.label4.TabIndex = 42;
      this.label4.Text = "営業期";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
      this.label5.TabIndex = 39;
      this.label5.Text = "期";
      this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label7
      // 
      this.label7.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.label7.ForeColor = System.Drawing.Color.Black;
      this.label7.Location = new System.Drawing.Point(148, 23);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(25, 16);
      this.label7.TabIndex = 40;
      this.label7.Text = "第";
      this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // cmbConstructionPerson
      // 
      this.cmbConstructionPerson.BackColor = System.Drawing.Color.White;
      this.cmbConstructionPerson.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbConstructionPerson.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.cmbConstructionPerson.FormattingEnabled = true;
      this.cmbConstructionPerson.Location = new System.Drawing.Point(875, 20);
      this.cmbConstructionPerson.Name = "cmbConstructionPerson";
      this.cmbConstructionPerson.Size = new System.Drawing.Size(200, 23);
      this.cmbConstructionPerson.TabIndex = 2;
      // 
      // cmbDepartment
      // 
      this.cmbDepartment.BackColor = System.Drawing.Color.White;
      this.cmbDepartment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbDepartment.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.cmbDepartment.FormattingEnabled = true;
      this.cmbDepartment.Location = new System.Drawing.Point(422, 20);
      this.cmbDepartment.Name = "cmbDepartment";
      this.cmbDepartment.Size = new System.Drawing.Size(200, 23);
      this.cmbDepartment.TabIndex = 1;
      // 
      // label2
      // 
      this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
      this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.label2.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.label2.ForeColor = System.Drawing.Color.Black;
      this.label2.Location = new System.Drawing.Point(294, 19);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(120, 25);
      this.label2.TabIndex = 4;
      this.label2.Text = "部　　署";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // dgvMaster
      // 
      this.dgvMaster.AllowUserToAddRows = false;
      this.dgvMaster.AllowUserToDeleteRows = false;
      this.dgvMaster.AllowUserToResizeRows = false;
      dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
      this.dgvMaster.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
      this.dgvMaster.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dgvMaster.BackgroundColor = System.Drawing.Color.White;
      this.dgvMaster.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
      this.dgvMaster.ColumnHeadersHeight = 24;
      this.dgvMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dgvMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column10,
            this.Column6,
            this.Column4,
            this.Column12,
            this.Column7,
            this.Column2,
            this.Column8,
            this.Column5,
            this.Column9,
            this.Column11,
            this.Column13});
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.LightSeaGreen;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvMaster.DefaultCellStyle = dataGridViewCellStyle3;
      this.dgvMaster.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
      this.dgvMaster.EnableHeadersVisualStyles = false;
      this.dgvMaster.Location = new System.Drawing.Point(10, 103);
      this.dgvMaster.MultiSelect = false;
      this.dgvMaster.Name = "dgvMaster";
      this.dgvMaster.RowHeadersVisible = false;
      this.dgvMaster.RowHeadersWidth = 20;
      this.dgvMaster.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.dgvMaster.RowTemplate.Height = 24;
      this.dgvMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvMaster.Size = new System.Drawing.Size(1260, 506);
      this.dgvMaster.TabIndex = 5;
      this.dgvMaster.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellDoubleClick);
      // 
      // btnHelp
      // 
      this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnHelp.BackColor = System.Drawing.Color.Black;
      this.btnHelp.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnHelp.ForeColor = System.Drawing.Color.White;
      this.btnHelp.Location = new System.Drawing.Point(1249, 0);
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.Size = new System.Drawing.Size(30, 30);
      this.btnHelp.TabIndex = 116;
      this.btnHelp.TabStop = false;
      this.btnHelp.Text = "？";
      this.btnHelp.UseVisualStyleBackColor = false;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // Column1
      // 
      dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle4.Font = new System.Drawing.Font("Century", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Column1.DefaultCellStyle = dataGridViewCellStyle4;
      this.Column1.Frozen = true;
      this.Column1.HeaderText = "№";
      this.Column1.Name = "Column1";
      this.Column1.ReadOnly = true;
      this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column1.Width = 60;
      // 
      // Column10
      // 
      dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Column10.DefaultCellStyle = dataGridViewCellStyle5;
      this.Column10.Frozen = true;
      this.Column10.HeaderText = "部　　署";
      this.Column10.Name = "Column10";
      this.Column10.ReadOnly = true;
      this.Column10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column10.Width = 130;
      // 
      // Column6
      // 
      dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Column6.DefaultCellStyle = dataGridViewCellStyle6;
      this.Column6.Frozen = true;
      this.Column6.HeaderText = "担　当　者";
      this.Column6.Name = "Column6";
      this.Column6.ReadOnly = true;
      this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column6.Width = 130;
      // 
      // Column4
      // 
      dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      this.Column4.DefaultCellStyle = dataGridViewCellStyle7;
      this.Column4.Frozen = true;
      this.Column4.HeaderText = "工事名称／協力会社名称";
      this.Column4.Name = "Column4";
      this.Column4.ReadOnly = true;
      this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column4.Width = 390;
      // 
      // Column12
      // 
      dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Column12.DefaultCellStyle = dataGridViewCellStyle8;
      this.Column12.Frozen = true;
      this.Column12.HeaderText = "印";
      this.Column12.Name = "Column12";
      this.Column12.ReadOnly = true;
      this.Column12.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.Column12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column12.Width = 30;
      // 
      // Column7
      // 
      dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Column7.DefaultCellStyle = dataGridViewCellStyle9;
      this.Column7.HeaderText = "施工状態";
      this.Column7.Name = "Column7";
      this.Column7.ReadOnly = true;
      this.Column7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // Column2
      // 
      dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Column2.DefaultCellStyle = dataGridViewCellStyle10;
      this.Column2.HeaderText = "工事コード";
      this.Column2.Name = "Column2";
      this.Column2.ReadOnly = true;
      this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column2.Visible = false;
      this.Column2.Width = 5;
      // 
      // Column8
      // 
      dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle11.Font = new System.Drawing.Font("Century", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Column8.DefaultCellStyle = dataGridViewCellStyle11;
      this.Column8.HeaderText = "発　給　日";
      this.Column8.Name = "Column8";
      this.Column8.ReadOnly = true;
      this.Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // Column5
      // 
      dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle12.Font = new System.Drawing.Font("Century", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Column5.DefaultCellStyle = dataGridViewCellStyle12;
      this.Column5.HeaderText = "郵　送　日";
      this.Column5.Name = "Column5";
      this.Column5.ReadOnly = true;
      this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // Column9
      // 
      dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle13.Font = new System.Drawing.Font("Century", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Column9.DefaultCellStyle = dataGridViewCellStyle13;
      this.Column9.HeaderText = "返　送　日";
      this.Column9.Name = "Column9";
      this.Column9.ReadOnly = true;
      this.Column9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // Column11
      // 
      dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle14.Font = new System.Drawing.Font("Century", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Column11.DefaultCellStyle = dataGridViewCellStyle14;
      this.Column11.HeaderText = "返送確認日";
      this.Column11.Name = "Column11";
      this.Column11.ReadOnly = true;
      this.Column11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // Column13
      // 
      this.Column13.HeaderText = "受付番号";
      this.Column13.Name = "Column13";
      this.Column13.ReadOnly = true;
      this.Column13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column13.Visible = false;
      this.Column13.Width = 5;
      // 
      // FrmPurchaseOrderStatus
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.BackColor = System.Drawing.Color.Black;
      this.ClientSize = new System.Drawing.Size(1280, 657);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.btnDataUpDate);
      this.Controls.Add(this.btnEnd);
      this.Controls.Add(this.dgvMaster);
      this.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.KeyPreview = true;
      this.MinimizeBox = false;
      this.Name = "FrmPurchaseOrderStatus";
      this.ShowIcon = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPurchaseOrderStatus_FormClosing);
      this.Load += new System.EventHandler(this.FrmPurchaseOrderStatus_Load);
      this.SizeChanged += new System.EventHandler(this.FrmPurchaseOrderStatus_SizeChanged);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmConstructionBaseInfoList_KeyDown);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numUDConstPro)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Button btnEnd;
    private System.Windows.Forms.Label label1;
    private ProcessManagement.Forms.CustomControls.GroupBoxEx groupBox1;
    private System.Windows.Forms.Label label2;
    private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbDepartment;
    private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvMaster;
    private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbConstructionPerson;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Button btnDataUpDate;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.NumericUpDown numUDConstPro;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.RadioButton radioButton2;
    private System.Windows.Forms.RadioButton radioButton1;
    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
  }
}
