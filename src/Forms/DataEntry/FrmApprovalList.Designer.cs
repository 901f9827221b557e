namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmApprovalList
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
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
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
            this.btnDataSelect = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblProcessTitil = new System.Windows.Forms.Label();
            this.btnDataUpDate = new System.Windows.Forms.Button();
            this.groupBox1 = new ProcessManagement.Forms.CustomControls.GroupBoxEx();
            this.label4 = new System.Windows.Forms.Label();
            this.numUDConstPro = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbConstructionPerson = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.cmbDepartment = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dgvMaster = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.Column02 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column01 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column03 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column04 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column05 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column06 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column07 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnHelp = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDConstPro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDataSelect
            // 
            this.btnDataSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDataSelect.BackColor = System.Drawing.Color.Green;
            this.btnDataSelect.ForeColor = System.Drawing.Color.White;
            this.btnDataSelect.Location = new System.Drawing.Point(10, 620);
            this.btnDataSelect.Name = "btnDataSelect";
            this.btnDataSelect.Size = new System.Drawing.Size(120, 30);
            this.btnDataSelect.TabIndex = 6;
            this.btnDataSelect.Text = "工事を選択";
            this.btnDataSelect.UseVisualStyleBackColor = false;
            this.btnDataSelect.Visible = false;
            this.btnDataSelect.Click += new System.EventHandler(this.btnDataSelect_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(1150, 620);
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
            this.label1.BackColor = System.Drawing.Color.Gold;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(440, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 20);
            this.label1.TabIndex = 6;
            this.label1.Text = "承　認　申　請　一　覧";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblProcessTitil
            // 
            this.lblProcessTitil.BackColor = System.Drawing.Color.White;
            this.lblProcessTitil.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblProcessTitil.Location = new System.Drawing.Point(10, 10);
            this.lblProcessTitil.Name = "lblProcessTitil";
            this.lblProcessTitil.Size = new System.Drawing.Size(200, 20);
            this.lblProcessTitil.TabIndex = 9;
            this.lblProcessTitil.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDataUpDate
            // 
            this.btnDataUpDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDataUpDate.BackColor = System.Drawing.Color.Aquamarine;
            this.btnDataUpDate.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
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
            this.groupBox1.BackColor = System.Drawing.Color.Gold;
            this.groupBox1.BorderColor = System.Drawing.Color.Silver;
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numUDConstPro);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.cmbConstructionPerson);
            this.groupBox1.Controls.Add(this.cmbDepartment);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(10, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1260, 55);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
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
            this.label4.TabIndex = 46;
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
            this.numUDConstPro.TabIndex = 43;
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
            this.label5.TabIndex = 44;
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
            this.label7.TabIndex = 45;
            this.label7.Text = "第";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbConstructionPerson
            // 
            this.cmbConstructionPerson.BackColor = System.Drawing.Color.White;
            this.cmbConstructionPerson.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConstructionPerson.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbConstructionPerson.FormattingEnabled = true;
            this.cmbConstructionPerson.Location = new System.Drawing.Point(766, 20);
            this.cmbConstructionPerson.Name = "cmbConstructionPerson";
            this.cmbConstructionPerson.Size = new System.Drawing.Size(200, 23);
            this.cmbConstructionPerson.TabIndex = 3;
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
            this.cmbDepartment.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(638, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 25);
            this.label3.TabIndex = 4;
            this.label3.Text = "担　当　者";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.Column02,
            this.Column2,
            this.Column3,
            this.Column01,
            this.Column03,
            this.Column1,
            this.Column04,
            this.Column05,
            this.Column06,
            this.Column07});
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
            this.dgvMaster.Size = new System.Drawing.Size(1260, 508);
            this.dgvMaster.TabIndex = 5;
            this.dgvMaster.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellDoubleClick);
            this.dgvMaster.SizeChanged += new System.EventHandler(this.FrmApprovalList_SizeChanged);
            // 
            // Column02
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            this.Column02.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column02.Frozen = true;
            this.Column02.HeaderText = "工事コード";
            this.Column02.Name = "Column02";
            this.Column02.ReadOnly = true;
            this.Column02.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column02.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column02.Visible = false;
            this.Column02.Width = 5;
            // 
            // Column2
            // 
            this.Column2.Frozen = true;
            this.Column2.HeaderText = "承認機能番号";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Visible = false;
            this.Column2.Width = 5;
            // 
            // Column3
            // 
            this.Column3.Frozen = true;
            this.Column3.HeaderText = "受付番号";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Visible = false;
            this.Column3.Width = 5;
            // 
            // Column01
            // 
            this.Column01.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            this.Column01.DefaultCellStyle = dataGridViewCellStyle5;
            this.Column01.HeaderText = "№";
            this.Column01.Name = "Column01";
            this.Column01.ReadOnly = true;
            this.Column01.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column01.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column01.Width = 50;
            // 
            // Column03
            // 
            this.Column03.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            this.Column03.DefaultCellStyle = dataGridViewCellStyle6;
            this.Column03.HeaderText = "工　事　名　称";
            this.Column03.Name = "Column03";
            this.Column03.ReadOnly = true;
            this.Column03.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column03.Width = 530;
            // 
            // Column1
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle7;
            this.Column1.HeaderText = "承 認 状 態";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 130;
            // 
            // Column04
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            this.Column04.DefaultCellStyle = dataGridViewCellStyle8;
            this.Column04.HeaderText = "申　請　者";
            this.Column04.Name = "Column04";
            this.Column04.ReadOnly = true;
            this.Column04.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column04.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column04.Width = 150;
            // 
            // Column05
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
            this.Column05.DefaultCellStyle = dataGridViewCellStyle9;
            this.Column05.HeaderText = "申　請　日";
            this.Column05.Name = "Column05";
            this.Column05.ReadOnly = true;
            this.Column05.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column05.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column05.Width = 130;
            // 
            // Column06
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.Black;
            this.Column06.DefaultCellStyle = dataGridViewCellStyle10;
            this.Column06.HeaderText = "最終承認希望日";
            this.Column06.Name = "Column06";
            this.Column06.ReadOnly = true;
            this.Column06.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column06.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column06.Width = 130;
            // 
            // Column07
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Black;
            this.Column07.DefaultCellStyle = dataGridViewCellStyle11;
            this.Column07.HeaderText = "進捗状態";
            this.Column07.Name = "Column07";
            this.Column07.ReadOnly = true;
            this.Column07.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column07.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column07.Width = 120;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.BackColor = System.Drawing.Color.Black;
            this.btnHelp.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Location = new System.Drawing.Point(1250, 0);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(30, 30);
            this.btnHelp.TabIndex = 109;
            this.btnHelp.TabStop = false;
            this.btnHelp.Text = "？";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FrmApprovalList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1280, 657);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.dgvMaster);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblProcessTitil);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDataSelect);
            this.Controls.Add(this.btnDataUpDate);
            this.Controls.Add(this.btnEnd);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FrmApprovalList";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmApprovalList_FormClosing);
            this.Load += new System.EventHandler(this.FrmApprovalList_Load);
            this.Shown += new System.EventHandler(this.FrmApprovalList_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmConstructionBaseInfoList_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDConstPro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnDataSelect;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.Label label1;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvMaster;
        private System.Windows.Forms.Label lblProcessTitil;
        private System.Windows.Forms.Button btnDataUpDate;
        private ProcessManagement.Forms.CustomControls.GroupBoxEx groupBox1;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbConstructionPerson;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbDepartment;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numUDConstPro;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column02;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column01;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column03;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column04;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column05;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column06;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column07;
        private System.Windows.Forms.Button btnHelp;
    }
}
