namespace ProcessManagement.Forms.Master
{
  partial class FrmApprovalRoute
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
      this.btnDataEntry = new System.Windows.Forms.Button();
      this.btnEnd = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.btnDataDelete = new System.Windows.Forms.Button();
      this.label12 = new System.Windows.Forms.Label();
      this.btnDispDown = new System.Windows.Forms.Button();
      this.btnDispUp = new System.Windows.Forms.Button();
      this.panel2 = new System.Windows.Forms.Panel();
      this.lblDepartmentName = new System.Windows.Forms.Label();
      this.lblApprovalName = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.btnDataSelect = new System.Windows.Forms.Button();
      this.btnDataUnSelect = new System.Windows.Forms.Button();
      this.dgvMaster = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
      this.MasterColumn01 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.MasterColumn02 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.MasterColumn03 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.MasterColumn04 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.MasterColumn05 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dgvGridData = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
      this.Column01 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column02 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column03 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column04 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column05 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column06 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.btnHelp = new System.Windows.Forms.Button();
      this.panel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvGridData)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.SuspendLayout();
      // 
      // btnDataEntry
      // 
      this.btnDataEntry.BackColor = System.Drawing.Color.Green;
      this.btnDataEntry.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnDataEntry.ForeColor = System.Drawing.Color.White;
      this.btnDataEntry.Location = new System.Drawing.Point(526, 610);
      this.btnDataEntry.Name = "btnDataEntry";
      this.btnDataEntry.Size = new System.Drawing.Size(120, 30);
      this.btnDataEntry.TabIndex = 10;
      this.btnDataEntry.Text = "内容登録";
      this.btnDataEntry.UseVisualStyleBackColor = false;
      this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
      this.btnDataEntry.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmApprovalRoute_KeyDown);
      // 
      // btnEnd
      // 
      this.btnEnd.BackColor = System.Drawing.Color.Blue;
      this.btnEnd.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnEnd.ForeColor = System.Drawing.Color.White;
      this.btnEnd.Location = new System.Drawing.Point(778, 610);
      this.btnEnd.Name = "btnEnd";
      this.btnEnd.Size = new System.Drawing.Size(120, 30);
      this.btnEnd.TabIndex = 12;
      this.btnEnd.Text = "終　了";
      this.btnEnd.UseVisualStyleBackColor = false;
      this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
      this.btnEnd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmApprovalRoute_KeyDown);
      // 
      // label1
      // 
      this.label1.BackColor = System.Drawing.Color.Gold;
      this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.label1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.label1.ForeColor = System.Drawing.Color.Black;
      this.label1.Location = new System.Drawing.Point(200, 10);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(500, 20);
      this.label1.TabIndex = 5;
      this.label1.Text = "承　認　経　路　登　録　画　面";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // btnDataDelete
      // 
      this.btnDataDelete.BackColor = System.Drawing.Color.Red;
      this.btnDataDelete.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnDataDelete.ForeColor = System.Drawing.Color.White;
      this.btnDataDelete.Location = new System.Drawing.Point(652, 610);
      this.btnDataDelete.Name = "btnDataDelete";
      this.btnDataDelete.Size = new System.Drawing.Size(120, 30);
      this.btnDataDelete.TabIndex = 11;
      this.btnDataDelete.Text = "内容削除";
      this.btnDataDelete.UseVisualStyleBackColor = false;
      this.btnDataDelete.Click += new System.EventHandler(this.btnDataDelete_Click);
      this.btnDataDelete.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmApprovalRoute_KeyDown);
      // 
      // label12
      // 
      this.label12.BackColor = System.Drawing.Color.White;
      this.label12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.label12.ForeColor = System.Drawing.Color.Black;
      this.label12.Location = new System.Drawing.Point(6, 6);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(110, 24);
      this.label12.TabIndex = 23;
      this.label12.Text = "承認処理";
      this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // btnDispDown
      // 
      this.btnDispDown.Font = new System.Drawing.Font("ＭＳ 明朝", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnDispDown.Location = new System.Drawing.Point(858, 225);
      this.btnDispDown.Name = "btnDispDown";
      this.btnDispDown.Size = new System.Drawing.Size(40, 40);
      this.btnDispDown.TabIndex = 16;
      this.btnDispDown.TabStop = false;
      this.btnDispDown.Text = "▼";
      this.btnDispDown.UseVisualStyleBackColor = true;
      this.btnDispDown.Click += new System.EventHandler(this.btnDispDown_Click);
      // 
      // btnDispUp
      // 
      this.btnDispUp.Font = new System.Drawing.Font("ＭＳ 明朝", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnDispUp.Location = new System.Drawing.Point(858, 177);
      this.btnDispUp.Name = "btnDispUp";
      this.btnDispUp.Size = new System.Drawing.Size(40, 40);
      this.btnDispUp.TabIndex = 15;
      this.btnDispUp.TabStop = false;
      this.btnDispUp.Text = "▲";
      this.btnDispUp.UseVisualStyleBackColor = true;
      this.btnDispUp.Click += new System.EventHandler(this.btnDispUp_Click);
      // 
      // panel2
      // 
      this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.panel2.Controls.Add(this.lblDepartmentName);
      this.panel2.Controls.Add(this.lblApprovalName);
      this.panel2.Controls.Add(this.label2);
      this.panel2.Controls.Add(this.label12);
      this.panel2.ForeColor = System.Drawing.Color.White;
      this.panel2.Location = new System.Drawing.Point(35, 40);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(830, 40);
      this.panel2.TabIndex = 24;
      // 
      // lblDepartmentName
      // 
      this.lblDepartmentName.BackColor = System.Drawing.Color.White;
      this.lblDepartmentName.ForeColor = System.Drawing.Color.Black;
      this.lblDepartmentName.Location = new System.Drawing.Point(538, 6);
      this.lblDepartmentName.Name = "lblDepartmentName";
      this.lblDepartmentName.Size = new System.Drawing.Size(280, 24);
      this.lblDepartmentName.TabIndex = 27;
      this.lblDepartmentName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblApprovalName
      // 
      this.lblApprovalName.BackColor = System.Drawing.Color.White;
      this.lblApprovalName.ForeColor = System.Drawing.Color.Black;
      this.lblApprovalName.Location = new System.Drawing.Point(124, 6);
      this.lblApprovalName.Name = "lblApprovalName";
      this.lblApprovalName.Size = new System.Drawing.Size(280, 24);
      this.lblApprovalName.TabIndex = 26;
      this.lblApprovalName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label2
      // 
      this.label2.BackColor = System.Drawing.Color.White;
      this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.label2.ForeColor = System.Drawing.Color.Black;
      this.label2.Location = new System.Drawing.Point(420, 6);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(110, 24);
      this.label2.TabIndex = 23;
      this.label2.Text = "部　署";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // btnDataSelect
      // 
      this.btnDataSelect.BackColor = System.Drawing.Color.White;
      this.btnDataSelect.Font = new System.Drawing.Font("ＭＳ 明朝", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnDataSelect.Location = new System.Drawing.Point(350, 322);
      this.btnDataSelect.Name = "btnDataSelect";
      this.btnDataSelect.Size = new System.Drawing.Size(200, 33);
      this.btnDataSelect.TabIndex = 15;
      this.btnDataSelect.TabStop = false;
      this.btnDataSelect.Text = "⇑";
      this.btnDataSelect.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.btnDataSelect.UseVisualStyleBackColor = false;
      this.btnDataSelect.Click += new System.EventHandler(this.btnDataSelect_Click);
      // 
      // btnDataUnSelect
      // 
      this.btnDataUnSelect.BackColor = System.Drawing.Color.White;
      this.btnDataUnSelect.Font = new System.Drawing.Font("ＭＳ 明朝", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnDataUnSelect.Location = new System.Drawing.Point(350, 363);
      this.btnDataUnSelect.Name = "btnDataUnSelect";
      this.btnDataUnSelect.Size = new System.Drawing.Size(200, 33);
      this.btnDataUnSelect.TabIndex = 15;
      this.btnDataUnSelect.TabStop = false;
      this.btnDataUnSelect.Text = "⇓";
      this.btnDataUnSelect.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.btnDataUnSelect.UseVisualStyleBackColor = false;
      this.btnDataUnSelect.Click += new System.EventHandler(this.btnDataUnSelect_Click);
      // 
      // dgvMaster
      // 
      this.dgvMaster.AllowUserToAddRows = false;
      this.dgvMaster.AllowUserToDeleteRows = false;
      this.dgvMaster.AllowUserToResizeColumns = false;
      this.dgvMaster.AllowUserToResizeRows = false;
      this.dgvMaster.BackgroundColor = System.Drawing.Color.White;
      this.dgvMaster.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.dgvMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dgvMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MasterColumn01,
            this.MasterColumn02,
            this.MasterColumn03,
            this.MasterColumn04,
            this.MasterColumn05});
      this.dgvMaster.Location = new System.Drawing.Point(56, 404);
      this.dgvMaster.Name = "dgvMaster";
      this.dgvMaster.RowHeadersVisible = false;
      this.dgvMaster.RowHeadersWidth = 20;
      this.dgvMaster.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.dgvMaster.RowTemplate.Height = 21;
      this.dgvMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.dgvMaster.ShowCellToolTips = false;
      this.dgvMaster.Size = new System.Drawing.Size(750, 194);
      this.dgvMaster.TabIndex = 25;
      this.dgvMaster.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellDoubleClick);
      // 
      // MasterColumn01
      // 
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.MasterColumn01.DefaultCellStyle = dataGridViewCellStyle2;
      this.MasterColumn01.Frozen = true;
      this.MasterColumn01.HeaderText = "№";
      this.MasterColumn01.Name = "MasterColumn01";
      this.MasterColumn01.ReadOnly = true;
      this.MasterColumn01.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.MasterColumn01.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.MasterColumn01.Width = 50;
      // 
      // MasterColumn02
      // 
      this.MasterColumn02.Frozen = true;
      this.MasterColumn02.HeaderText = "担当者コード";
      this.MasterColumn02.Name = "MasterColumn02";
      this.MasterColumn02.ReadOnly = true;
      this.MasterColumn02.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.MasterColumn02.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.MasterColumn02.Visible = false;
      // 
      // MasterColumn03
      // 
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.MasterColumn03.DefaultCellStyle = dataGridViewCellStyle3;
      this.MasterColumn03.Frozen = true;
      this.MasterColumn03.HeaderText = "所　属";
      this.MasterColumn03.Name = "MasterColumn03";
      this.MasterColumn03.ReadOnly = true;
      this.MasterColumn03.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.MasterColumn03.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.MasterColumn03.Width = 200;
      // 
      // MasterColumn04
      // 
      dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.MasterColumn04.DefaultCellStyle = dataGridViewCellStyle4;
      this.MasterColumn04.Frozen = true;
      this.MasterColumn04.HeaderText = "担　当　者　名";
      this.MasterColumn04.Name = "MasterColumn04";
      this.MasterColumn04.ReadOnly = true;
      this.MasterColumn04.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.MasterColumn04.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.MasterColumn04.Width = 280;
      // 
      // MasterColumn05
      // 
      dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.MasterColumn05.DefaultCellStyle = dataGridViewCellStyle5;
      this.MasterColumn05.Frozen = true;
      this.MasterColumn05.HeaderText = "役　職";
      this.MasterColumn05.Name = "MasterColumn05";
      this.MasterColumn05.ReadOnly = true;
      this.MasterColumn05.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.MasterColumn05.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.MasterColumn05.Width = 200;
      // 
      // dgvGridData
      // 
      this.dgvGridData.AllowUserToAddRows = false;
      this.dgvGridData.AllowUserToDeleteRows = false;
      this.dgvGridData.AllowUserToResizeColumns = false;
      this.dgvGridData.AllowUserToResizeRows = false;
      this.dgvGridData.BackgroundColor = System.Drawing.Color.White;
      this.dgvGridData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle6.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvGridData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
      this.dgvGridData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dgvGridData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column01,
            this.Column02,
            this.Column03,
            this.Column04,
            this.Column05,
            this.Column06});
      this.dgvGridData.Location = new System.Drawing.Point(56, 120);
      this.dgvGridData.Name = "dgvGridData";
      this.dgvGridData.RowHeadersVisible = false;
      this.dgvGridData.RowHeadersWidth = 20;
      this.dgvGridData.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.dgvGridData.RowTemplate.Height = 21;
      this.dgvGridData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.dgvGridData.ShowCellToolTips = false;
      this.dgvGridData.Size = new System.Drawing.Size(800, 194);
      this.dgvGridData.TabIndex = 25;
      this.dgvGridData.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGridData_CellDoubleClick);
      this.dgvGridData.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGridData_CellValueChanged);
      // 
      // Column01
      // 
      dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Column01.DefaultCellStyle = dataGridViewCellStyle7;
      this.Column01.Frozen = true;
      this.Column01.HeaderText = "№";
      this.Column01.Name = "Column01";
      this.Column01.ReadOnly = true;
      this.Column01.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.Column01.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column01.Width = 50;
      // 
      // Column02
      // 
      this.Column02.HeaderText = "承認者コード";
      this.Column02.Name = "Column02";
      this.Column02.ReadOnly = true;
      this.Column02.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.Column02.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column02.Visible = false;
      // 
      // Column03
      // 
      dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Column03.DefaultCellStyle = dataGridViewCellStyle8;
      this.Column03.Frozen = true;
      this.Column03.HeaderText = "所　属";
      this.Column03.Name = "Column03";
      this.Column03.ReadOnly = true;
      this.Column03.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.Column03.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column03.Width = 200;
      // 
      // Column04
      // 
      dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Column04.DefaultCellStyle = dataGridViewCellStyle9;
      this.Column04.Frozen = true;
      this.Column04.HeaderText = "承　認　者　名";
      this.Column04.Name = "Column04";
      this.Column04.ReadOnly = true;
      this.Column04.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.Column04.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column04.Width = 280;
      // 
      // Column05
      // 
      dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Column05.DefaultCellStyle = dataGridViewCellStyle10;
      this.Column05.Frozen = true;
      this.Column05.HeaderText = "役　職";
      this.Column05.Name = "Column05";
      this.Column05.ReadOnly = true;
      this.Column05.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.Column05.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column05.Width = 200;
      // 
      // Column06
      // 
      this.Column06.Frozen = true;
      this.Column06.HeaderText = "最終";
      this.Column06.Name = "Column06";
      this.Column06.Width = 50;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.ForeColor = System.Drawing.Color.White;
      this.label3.Location = new System.Drawing.Point(0, 96);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(59, 16);
      this.label3.TabIndex = 26;
      this.label3.Text = "承認順";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.label4.ForeColor = System.Drawing.Color.White;
      this.label4.Location = new System.Drawing.Point(14, 120);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(30, 19);
      this.label4.TabIndex = 26;
      this.label4.Text = "後";
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.label5.ForeColor = System.Drawing.Color.White;
      this.label5.Location = new System.Drawing.Point(14, 330);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(30, 19);
      this.label5.TabIndex = 26;
      this.label5.Text = "前";
      // 
      // pictureBox1
      // 
      this.pictureBox1.Location = new System.Drawing.Point(4, 147);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(50, 175);
      this.pictureBox1.TabIndex = 27;
      this.pictureBox1.TabStop = false;
      // 
      // btnHelp
      // 
      this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnHelp.BackColor = System.Drawing.Color.Black;
      this.btnHelp.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btnHelp.ForeColor = System.Drawing.Color.White;
      this.btnHelp.Location = new System.Drawing.Point(869, 0);
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.Size = new System.Drawing.Size(30, 30);
      this.btnHelp.TabIndex = 117;
      this.btnHelp.TabStop = false;
      this.btnHelp.Text = "？";
      this.btnHelp.UseVisualStyleBackColor = false;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // FrmApprovalRoute
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.Black;
      this.ClientSize = new System.Drawing.Size(900, 657);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.dgvMaster);
      this.Controls.Add(this.dgvGridData);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.btnDispDown);
      this.Controls.Add(this.btnDataUnSelect);
      this.Controls.Add(this.btnDataSelect);
      this.Controls.Add(this.btnDispUp);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.btnDataDelete);
      this.Controls.Add(this.btnDataEntry);
      this.Controls.Add(this.btnEnd);
      this.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.Name = "FrmApprovalRoute";
      this.ShowIcon = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmApprovalRoute_FormClosing);
      this.Load += new System.EventHandler(this.FrmApprovalRoute_Load);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmApprovalRoute_KeyDown);
      this.panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvGridData)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Button btnDataEntry;
    private System.Windows.Forms.Button btnEnd;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btnDataDelete;
    private System.Windows.Forms.Button btnDispDown;
    private System.Windows.Forms.Button btnDispUp;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Panel panel2;
    private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvGridData;
    private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvMaster;
    private System.Windows.Forms.Button btnDataSelect;
    private System.Windows.Forms.Button btnDataUnSelect;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.DataGridViewTextBoxColumn MasterColumn01;
    private System.Windows.Forms.DataGridViewTextBoxColumn MasterColumn02;
    private System.Windows.Forms.DataGridViewTextBoxColumn MasterColumn03;
    private System.Windows.Forms.DataGridViewTextBoxColumn MasterColumn04;
    private System.Windows.Forms.DataGridViewTextBoxColumn MasterColumn05;
    private System.Windows.Forms.Label lblDepartmentName;
    private System.Windows.Forms.Label lblApprovalName;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column01;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column02;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column03;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column04;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column05;
    private System.Windows.Forms.DataGridViewCheckBoxColumn Column06;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Button btnHelp;
  }
}
