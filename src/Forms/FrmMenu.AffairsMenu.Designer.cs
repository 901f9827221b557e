namespace ProcessManagement.Forms
{
    public partial class FrmMenu : System.Windows.Forms.Form
    {
        private void InitializeComponentPart7()
        {
            btnConstruction1201.Name = "btnConstruction1201";
            btnConstruction1201.Size = new System.Drawing.Size(187, 30);
            btnConstruction1201.TabIndex = 15;
            btnConstruction1201.UseVisualStyleBackColor = false;
            btnConstruction1201.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction1202
            // 
            this.btnConstruction1202.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnConstruction1202.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnConstruction1202.Location = new System.Drawing.Point(532, 1191);
            this.btnConstruction1202.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnConstruction1202.Name = "btnConstruction1202";
            this.btnConstruction1202.Size = new System.Drawing.Size(187, 30);
            this.btnConstruction1202.TabIndex = 15;
            this.btnConstruction1202.UseVisualStyleBackColor = false;
            this.btnConstruction1202.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction1203
            // 
            this.btnConstruction1203.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnConstruction1203.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnConstruction1203.Location = new System.Drawing.Point(745, 1191);
            this.btnConstruction1203.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnConstruction1203.Name = "btnConstruction1203";
            this.btnConstruction1203.Size = new System.Drawing.Size(187, 30);
            this.btnConstruction1203.TabIndex = 15;
            this.btnConstruction1203.UseVisualStyleBackColor = false;
            this.btnConstruction1203.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction1204
            // 
            this.btnConstruction1204.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnConstruction1204.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnConstruction1204.Location = new System.Drawing.Point(958, 1191);
            this.btnConstruction1204.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnConstruction1204.Name = "btnConstruction1204";
            this.btnConstruction1204.Size = new System.Drawing.Size(191, 30);
            this.btnConstruction1204.TabIndex = 15;
            this.btnConstruction1204.UseVisualStyleBackColor = false;
            this.btnConstruction1204.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // lblConstr10
            // 
            this.lblConstr10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblConstr10.AutoSize = true;
            this.lblConstr10.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblConstr10.Location = new System.Drawing.Point(3, 900);
            this.lblConstr10.Name = "lblConstr10";
            this.lblConstr10.Size = new System.Drawing.Size(96, 36);
            this.lblConstr10.TabIndex = 15;
            this.lblConstr10.Text = "完了後";
            this.lblConstr10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblConstr0102
            // 
            this.lblConstr0102.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblConstr0102.AutoSize = true;
            this.tblLayoutConstruction.SetColumnSpan(this.lblConstr0102, 5);
            this.lblConstr0102.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblConstr0102.ForeColor = System.Drawing.Color.Brown;
            this.lblConstr0102.Location = new System.Drawing.Point(531, 144);
            this.lblConstr0102.Name = "lblConstr0102";
            this.lblConstr0102.Size = new System.Drawing.Size(619, 36);
            this.lblConstr0102.TabIndex = 15;
            this.lblConstr0102.Text = "※該当項目は毎日記入すること。";
            this.lblConstr0102.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblConstr0202
            // 
            this.lblConstr0202.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblConstr0202.AutoSize = true;
            this.tblLayoutConstruction.SetColumnSpan(this.lblConstr0202, 5);
            this.lblConstr0202.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblConstr0202.ForeColor = System.Drawing.Color.Brown;
            this.lblConstr0202.Location = new System.Drawing.Point(531, 216);
            this.lblConstr0202.Name = "lblConstr0202";
            this.lblConstr0202.Size = new System.Drawing.Size(619, 36);
            this.lblConstr0202.TabIndex = 15;
            this.lblConstr0202.Text = "※資材項目は貸出・返却時に毎回記入すること。";
            this.lblConstr0202.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblConstr0502
            // 
            this.lblConstr0502.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblConstr0502.AutoSize = true;
            this.tblLayoutConstruction.SetColumnSpan(this.lblConstr0502, 5);
            this.lblConstr0502.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblConstr0502.ForeColor = System.Drawing.Color.Brown;
            this.lblConstr0502.Location = new System.Drawing.Point(531, 504);
            this.lblConstr0502.Name = "lblConstr0502";
            this.lblConstr0502.Size = new System.Drawing.Size(619, 36);
            this.lblConstr0502.TabIndex = 15;
            this.lblConstr0502.Text = "※上記項目は施工開始までに作成すること。";
            this.lblConstr0502.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblConstr0602
            // 
            this.lblConstr0602.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblConstr0602.AutoSize = true;
            this.tblLayoutConstruction.SetColumnSpan(this.lblConstr0602, 5);
            this.lblConstr0602.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblConstr0602.ForeColor = System.Drawing.Color.Brown;
            this.lblConstr0602.Location = new System.Drawing.Point(531, 576);
            this.lblConstr0602.Name = "lblConstr0602";
            this.lblConstr0602.Size = new System.Drawing.Size(619, 36);
            this.lblConstr0602.TabIndex = 15;
            this.lblConstr0602.Text = "※上記項目は各工種の全体施工中の施工前までに作成・提出すること。";
            this.lblConstr0602.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblConstr0802
            // 
            this.lblConstr0802.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblConstr0802.AutoSize = true;
            this.tblLayoutConstruction.SetColumnSpan(this.lblConstr0802, 5);
            this.lblConstr0802.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblConstr0802.ForeColor = System.Drawing.Color.Brown;
            this.lblConstr0802.Location = new System.Drawing.Point(531, 720);
            this.lblConstr0802.Name = "lblConstr0802";
            this.lblConstr0802.Size = new System.Drawing.Size(619, 36);
            this.lblConstr0802.TabIndex = 15;
            this.lblConstr0802.Text = "※完成図書は契約工期内に再提出も含めて完了すること。";
            this.lblConstr0802.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage17
            // 
            this.tabPage17.BackColor = System.Drawing.Color.YellowGreen;
            this.tabPage17.Controls.Add(this.pnlAffairs);
            this.tabPage17.Location = new System.Drawing.Point(4, 56);
            this.tabPage17.Name = "tabPage17";
            this.tabPage17.Size = new System.Drawing.Size(1202, 510);
            this.tabPage17.TabIndex = 20;
            this.tabPage17.Text = "総務管理";
            // 
            // pnlAffairs
            // 
            this.pnlAffairs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAffairs.AutoScroll = true;
            this.pnlAffairs.Controls.Add(this.tblLayoutAffairs);
            this.pnlAffairs.Location = new System.Drawing.Point(4, 2);
            this.pnlAffairs.Name = "pnlAffairs";
            this.pnlAffairs.Size = new System.Drawing.Size(1190, 500);
            this.pnlAffairs.TabIndex = 13;
            // 
            // tblLayoutAffairs
            // 
            this.tblLayoutAffairs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tblLayoutAffairs.ColumnCount = 10;
            this.tblLayoutAffairs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.879111F));
            this.tblLayoutAffairs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.92831F));
            this.tblLayoutAffairs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1.619838F));
            this.tblLayoutAffairs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.92831F));
            this.tblLayoutAffairs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1.619838F));
            this.tblLayoutAffairs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.92831F));
            this.tblLayoutAffairs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1.619838F));
            this.tblLayoutAffairs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.92831F));
            this.tblLayoutAffairs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1.619838F));
            this.tblLayoutAffairs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.92831F));
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0000, 1, 1);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0001, 3, 1);
            this.tblLayoutAffairs.Controls.Add(this.lblAffairsTitle01, 1, 0);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0002, 5, 1);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0003, 7, 1);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0004, 9, 1);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0100, 1, 3);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0101, 3, 3);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0102, 5, 3);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0103, 7, 3);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0104, 9, 3);
            this.tblLayoutAffairs.Controls.Add(this.lblAffairs00, 0, 1);
            this.tblLayoutAffairs.Controls.Add(this.lblAffairsLine01, 1, 4);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0302, 5, 9);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0300, 1, 9);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0301, 3, 9);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0201, 3, 7);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0200, 1, 7);
            this.tblLayoutAffairs.Controls.Add(this.lblAffairsTitle02, 1, 6);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0202, 5, 7);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0203, 7, 7);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0204, 9, 7);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0303, 7, 9);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0304, 9, 9);
            this.tblLayoutAffairs.Controls.Add(this.lblAffairsLine02, 0, 11);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0400, 1, 13);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0401, 3, 13);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0402, 5, 13);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0403, 7, 13);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0404, 9, 13);
            this.tblLayoutAffairs.Controls.Add(this.lblAffairsTitle03, 1, 12);
            this.tblLayoutAffairs.Controls.Add(this.lblAffairs04, 0, 13);
            this.tblLayoutAffairs.Controls.Add(this.lblAffairsLine03, 0, 15);
            this.tblLayoutAffairs.Controls.Add(this.lblAffairsTitle04, 1, 16);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0500, 1, 17);
            this.tblLayoutAffairs.Controls.Add(this.lblAffairs0402, 1, 14);
            this.tblLayoutAffairs.Controls.Add(this.lblAffairs0403, 3, 14);
            this.tblLayoutAffairs.Controls.Add(this.lblAffairs0404, 9, 14);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0501, 3, 17);
            this.tblLayoutAffairs.Controls.Add(this.btnAffairs0502, 5, 17);
            this.tblLayoutAffairs.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutAffairs.Name = "tblLayoutAffairs";
            this.tblLayoutAffairs.RowCount = 19;
            this.tblLayoutAffairs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutAffairs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutAffairs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutAffairs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutAffairs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutAffairs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutAffairs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutAffairs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutAffairs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutAffairs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutAffairs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutAffairs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutAffairs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutAffairs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutAffairs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutAffairs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutAffairs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutAffairs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutAffairs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutAffairs.Size = new System.Drawing.Size(1153, 684);
            this.tblLayoutAffairs.TabIndex = 13;
            // 
            // btnAffairs0000
            // 
            this.btnAffairs0000.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0000.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0000.Location = new System.Drawing.Point(106, 39);
            this.btnAffairs0000.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0000.Name = "btnAffairs0000";
            this.btnAffairs0000.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0000.TabIndex = 0;
            this.btnAffairs0000.Text = "行動予定入力";
            this.btnAffairs0000.UseVisualStyleBackColor = false;
            this.btnAffairs0000.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0001
            // 
            this.btnAffairs0001.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0001.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0001.Location = new System.Drawing.Point(319, 39);
            this.btnAffairs0001.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0001.Name = "btnAffairs0001";
            this.btnAffairs0001.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0001.TabIndex = 0;
            this.btnAffairs0001.Text = "出勤管理";
            this.btnAffairs0001.UseVisualStyleBackColor = false;
            this.btnAffairs0001.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // lblAffairsTitle01
            // 
            this.lblAffairsTitle01.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblAffairsTitle01.AutoSize = true;
            this.lblAffairsTitle01.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAffairsTitle01.Location = new System.Drawing.Point(105, 0);
            this.lblAffairsTitle01.Name = "lblAffairsTitle01";
            this.lblAffairsTitle01.Size = new System.Drawing.Size(189, 36);
            this.lblAffairsTitle01.TabIndex = 18;
            this.lblAffairsTitle01.Text = "日次管理";
            this.lblAffairsTitle01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAffairs0002
            // 
            this.btnAffairs0002.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0002.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0002.Location = new System.Drawing.Point(532, 39);
            this.btnAffairs0002.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0002.Name = "btnAffairs0002";
            this.btnAffairs0002.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0002.TabIndex = 0;
            this.btnAffairs0002.Text = "車両予約";
            this.btnAffairs0002.UseVisualStyleBackColor = false;
            this.btnAffairs0002.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0003
            // 
            this.btnAffairs0003.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0003.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0003.Location = new System.Drawing.Point(745, 39);
            this.btnAffairs0003.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0003.Name = "btnAffairs0003";
            this.btnAffairs0003.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0003.TabIndex = 0;
            this.btnAffairs0003.UseVisualStyleBackColor = false;
            this.btnAffairs0003.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0004
            // 
            this.btnAffairs0004.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0004.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0004.Location = new System.Drawing.Point(958, 39);
            this.btnAffairs0004.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0004.Name = "btnAffairs0004";
            this.btnAffairs0004.Size = new System.Drawing.Size(191, 30);
            this.btnAffairs0004.TabIndex = 0;
            this.btnAffairs0004.UseVisualStyleBackColor = false;
            this.btnAffairs0004.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0100
            // 
            this.btnAffairs0100.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0100.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0100.Location = new System.Drawing.Point(106, 111);
            this.btnAffairs0100.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0100.Name = "btnAffairs0100";
            this.btnAffairs0100.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0100.TabIndex = 0;
            this.btnAffairs0100.UseVisualStyleBackColor = false;
            this.btnAffairs0100.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0101
            // 
            this.btnAffairs0101.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0101.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0101.Location = new System.Drawing.Point(319, 111);
            this.btnAffairs0101.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0101.Name = "btnAffairs0101";
            this.btnAffairs0101.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0101.TabIndex = 0;
            this.btnAffairs0101.UseVisualStyleBackColor = false;
            this.btnAffairs0101.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0102
            // 
            this.btnAffairs0102.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0102.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0102.Location = new System.Drawing.Point(532, 111);
            this.btnAffairs0102.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0102.Name = "btnAffairs0102";
            this.btnAffairs0102.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0102.TabIndex = 0;
            this.btnAffairs0102.UseVisualStyleBackColor = false;
            this.btnAffairs0102.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0103
            // 
            this.btnAffairs0103.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0103.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0103.Location = new System.Drawing.Point(745, 111);
            this.btnAffairs0103.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0103.Name = "btnAffairs0103";
            this.btnAffairs0103.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0103.TabIndex = 0;
            this.btnAffairs0103.UseVisualStyleBackColor = false;
            this.btnAffairs0103.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0104
            // 
            this.btnAffairs0104.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0104.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0104.Location = new System.Drawing.Point(958, 111);
            this.btnAffairs0104.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0104.Name = "btnAffairs0104";
            this.btnAffairs0104.Size = new System.Drawing.Size(191, 30);
            this.btnAffairs0104.TabIndex = 0;
            this.btnAffairs0104.UseVisualStyleBackColor = false;
            this.btnAffairs0104.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // lblAffairs00
            // 
            this.lblAffairs00.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblAffairs00.AutoSize = true;
            this.lblAffairs00.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAffairs00.Location = new System.Drawing.Point(3, 36);
            this.lblAffairs00.Name = "lblAffairs00";
            this.lblAffairs00.Size = new System.Drawing.Size(96, 36);
            this.lblAffairs00.TabIndex = 19;
            this.lblAffairs00.Text = "毎日";
            this.lblAffairs00.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAffairsLine01
            // 
            this.lblAffairsLine01.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAffairsLine01.BackColor = System.Drawing.Color.Black;
            this.tblLayoutAffairs.SetColumnSpan(this.lblAffairsLine01, 10);
            this.lblAffairsLine01.Location = new System.Drawing.Point(3, 195);
            this.lblAffairsLine01.Name = "lblAffairsLine01";
            this.lblAffairsLine01.Size = new System.Drawing.Size(1147, 6);
            this.lblAffairsLine01.TabIndex = 20;
            // 
            // btnAffairs0302
            // 
            this.btnAffairs0302.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0302.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0302.Location = new System.Drawing.Point(532, 327);
            this.btnAffairs0302.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0302.Name = "btnAffairs0302";
            this.btnAffairs0302.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0302.TabIndex = 0;
            this.btnAffairs0302.Text = "請求書発送状況入力";
            this.btnAffairs0302.UseVisualStyleBackColor = false;
            this.btnAffairs0302.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0300
            // 
            this.btnAffairs0300.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0300.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0300.Location = new System.Drawing.Point(106, 327);
            this.btnAffairs0300.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0300.Name = "btnAffairs0300";
            this.btnAffairs0300.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0300.TabIndex = 0;
            this.btnAffairs0300.Text = "注文書印刷";
            this.btnAffairs0300.UseVisualStyleBackColor = false;
            this.btnAffairs0300.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0301
            // 
            this.btnAffairs0301.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0301.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0301.Location = new System.Drawing.Point(319, 327);
            this.btnAffairs0301.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0301.Name = "btnAffairs0301";
            this.btnAffairs0301.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0301.TabIndex = 0;
            this.btnAffairs0301.Text = "注文書発給状況入力";
            this.btnAffairs0301.UseVisualStyleBackColor = false;
            this.btnAffairs0301.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0201
            // 
            this.btnAffairs0201.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0201.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0201.Location = new System.Drawing.Point(319, 255);
            this.btnAffairs0201.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0201.Name = "btnAffairs0201";
            this.btnAffairs0201.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0201.TabIndex = 0;
            this.btnAffairs0201.Text = "工事予算閲覧";
            this.btnAffairs0201.UseVisualStyleBackColor = false;
            this.btnAffairs0201.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0200
            // 
            this.btnAffairs0200.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0200.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0200.Location = new System.Drawing.Point(106, 255);
            this.btnAffairs0200.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0200.Name = "btnAffairs0200";
            this.btnAffairs0200.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0200.TabIndex = 0;
            this.btnAffairs0200.Text = "工事情報入力・閲覧";
            this.btnAffairs0200.UseVisualStyleBackColor = false;
            this.btnAffairs0200.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // lblAffairsTitle02
            // 
            this.lblAffairsTitle02.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblAffairsTitle02.AutoSize = true;
            this.lblAffairsTitle02.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAffairsTitle02.Location = new System.Drawing.Point(105, 216);
            this.lblAffairsTitle02.Name = "lblAffairsTitle02";
            this.lblAffairsTitle02.Size = new System.Drawing.Size(189, 36);
            this.lblAffairsTitle02.TabIndex = 18;
            this.lblAffairsTitle02.Text = "情報閲覧及び入力";
            this.lblAffairsTitle02.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAffairs0202
            // 
            this.btnAffairs0202.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0202.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0202.Location = new System.Drawing.Point(532, 255);
            this.btnAffairs0202.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0202.Name = "btnAffairs0202";
            this.btnAffairs0202.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0202.TabIndex = 0;
            this.btnAffairs0202.Text = "請求状況閲覧";
            this.btnAffairs0202.UseVisualStyleBackColor = false;
            this.btnAffairs0202.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0203
            // 
            this.btnAffairs0203.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0203.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0203.Location = new System.Drawing.Point(745, 255);
            this.btnAffairs0203.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0203.Name = "btnAffairs0203";
            this.btnAffairs0203.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0203.TabIndex = 0;
            this.btnAffairs0203.UseVisualStyleBackColor = false;
            this.btnAffairs0203.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0204
            // 
            this.btnAffairs0204.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0204.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0204.Location = new System.Drawing.Point(958, 255);
            this.btnAffairs0204.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0204.Name = "btnAffairs0204";
            this.btnAffairs0204.Size = new System.Drawing.Size(191, 30);
            this.btnAffairs0204.TabIndex = 0;
            this.btnAffairs0204.Text = "各社員出勤情報閲覧";
            this.btnAffairs0204.UseVisualStyleBackColor = false;
            this.btnAffairs0204.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0303
            // 
            this.btnAffairs0303.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0303.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0303.Location = new System.Drawing.Point(745, 327);
            this.btnAffairs0303.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0303.Name = "btnAffairs0303";
            this.btnAffairs0303.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0303.TabIndex = 0;
            this.btnAffairs0303.UseVisualStyleBackColor = false;
            this.btnAffairs0303.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0304
            // 
            this.btnAffairs0304.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0304.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0304.Location = new System.Drawing.Point(958, 327);
            this.btnAffairs0304.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0304.Name = "btnAffairs0304";
            this.btnAffairs0304.Size = new System.Drawing.Size(191, 30);
            this.btnAffairs0304.TabIndex = 0;
            this.btnAffairs0304.UseVisualStyleBackColor = false;
            this.btnAffairs0304.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // lblAffairsLine02
            // 
            this.lblAffairsLine02.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAffairsLine02.BackColor = System.Drawing.Color.Black;
            this.tblLayoutAffairs.SetColumnSpan(this.lblAffairsLine02, 10);
            this.lblAffairsLine02.Location = new System.Drawing.Point(3, 411);
            this.lblAffairsLine02.Name = "lblAffairsLine02";
            this.lblAffairsLine02.Size = new System.Drawing.Size(1147, 6);
            this.lblAffairsLine02.TabIndex = 20;
            // 
            // btnAffairs0400
            // 
            this.btnAffairs0400.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0400.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0400.Location = new System.Drawing.Point(106, 471);
            this.btnAffairs0400.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0400.Name = "btnAffairs0400";
            this.btnAffairs0400.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0400.TabIndex = 0;
            this.btnAffairs0400.Text = "手間支払確認";
            this.btnAffairs0400.UseVisualStyleBackColor = false;
            this.btnAffairs0400.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0401
            // 
            this.btnAffairs0401.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0401.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0401.Location = new System.Drawing.Point(319, 471);
            this.btnAffairs0401.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0401.Name = "btnAffairs0401";
            this.btnAffairs0401.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0401.TabIndex = 0;
            this.btnAffairs0401.Text = "業者支払確認";
            this.btnAffairs0401.UseVisualStyleBackColor = false;
            this.btnAffairs0401.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0402
            // 
            this.btnAffairs0402.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0402.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0402.Location = new System.Drawing.Point(532, 471);
            this.btnAffairs0402.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0402.Name = "btnAffairs0402";
            this.btnAffairs0402.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0402.TabIndex = 0;
            this.btnAffairs0402.Text = "お知らせ入力";
            this.btnAffairs0402.UseVisualStyleBackColor = false;
            this.btnAffairs0402.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0403
            // 
            this.btnAffairs0403.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0403.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0403.Location = new System.Drawing.Point(745, 471);
            this.btnAffairs0403.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0403.Name = "btnAffairs0403";
            this.btnAffairs0403.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0403.TabIndex = 0;
            this.btnAffairs0403.UseVisualStyleBackColor = false;
            this.btnAffairs0403.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0404
            // 
            this.btnAffairs0404.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0404.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0404.Location = new System.Drawing.Point(958, 471);
            this.btnAffairs0404.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0404.Name = "btnAffairs0404";
            this.btnAffairs0404.Size = new System.Drawing.Size(191, 30);
            this.btnAffairs0404.TabIndex = 0;
            this.btnAffairs0404.Text = "取引先入金入力";
            this.btnAffairs0404.UseVisualStyleBackColor = false;
            this.btnAffairs0404.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // lblAffairsTitle03
            // 
            this.lblAffairsTitle03.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblAffairsTitle03.AutoSize = true;
            this.lblAffairsTitle03.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAffairsTitle03.Location = new System.Drawing.Point(105, 432);
            this.lblAffairsTitle03.Name = "lblAffairsTitle03";
            this.lblAffairsTitle03.Size = new System.Drawing.Size(189, 36);
            this.lblAffairsTitle03.TabIndex = 18;
            this.lblAffairsTitle03.Text = "請求関係入力管理";
            this.lblAffairsTitle03.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAffairs04
            // 
            this.lblAffairs04.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblAffairs04.AutoSize = true;
            this.lblAffairs04.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAffairs04.Location = new System.Drawing.Point(3, 468);
            this.lblAffairs04.Name = "lblAffairs04";
            this.lblAffairs04.Size = new System.Drawing.Size(96, 36);
            this.lblAffairs04.TabIndex = 19;
            this.lblAffairs04.Text = "毎月";
            this.lblAffairs04.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAffairsLine03
            // 
            this.lblAffairsLine03.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAffairsLine03.BackColor = System.Drawing.Color.Black;
            this.tblLayoutAffairs.SetColumnSpan(this.lblAffairsLine03, 10);
            this.lblAffairsLine03.Location = new System.Drawing.Point(3, 555);
            this.lblAffairsLine03.Name = "lblAffairsLine03";
            this.lblAffairsLine03.Size = new System.Drawing.Size(1147, 6);
            this.lblAffairsLine03.TabIndex = 20;
            // 
            // lblAffairsTitle04
            // 
            this.lblAffairsTitle04.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblAffairsTitle04.AutoSize = true;
            this.lblAffairsTitle04.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAffairsTitle04.Location = new System.Drawing.Point(105, 576);
            this.lblAffairsTitle04.Name = "lblAffairsTitle04";
            this.lblAffairsTitle04.Size = new System.Drawing.Size(189, 36);
            this.lblAffairsTitle04.TabIndex = 18;
            this.lblAffairsTitle04.Text = "その他管理";
            this.lblAffairsTitle04.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAffairs0500
            // 
            this.btnAffairs0500.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0500.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0500.Location = new System.Drawing.Point(106, 615);
            this.btnAffairs0500.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0500.Name = "btnAffairs0500";
            this.btnAffairs0500.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0500.TabIndex = 0;
            this.btnAffairs0500.Text = "出納帳入力";
            this.btnAffairs0500.UseVisualStyleBackColor = false;
            this.btnAffairs0500.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // lblAffairs0402
            // 
            this.lblAffairs0402.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblAffairs0402.AutoSize = true;
            this.lblAffairs0402.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAffairs0402.ForeColor = System.Drawing.Color.Brown;
            this.lblAffairs0402.Location = new System.Drawing.Point(105, 504);
            this.lblAffairs0402.Name = "lblAffairs0402";
            this.lblAffairs0402.Size = new System.Drawing.Size(189, 36);
            this.lblAffairs0402.TabIndex = 18;
            this.lblAffairs0402.Text = "※到着後速やかに入力";
            this.lblAffairs0402.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAffairs0403
            // 
            this.lblAffairs0403.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblAffairs0403.AutoSize = true;
            this.lblAffairs0403.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAffairs0403.ForeColor = System.Drawing.Color.Brown;
            this.lblAffairs0403.Location = new System.Drawing.Point(318, 504);
            this.lblAffairs0403.Name = "lblAffairs0403";
            this.lblAffairs0403.Size = new System.Drawing.Size(189, 36);
            this.lblAffairs0403.TabIndex = 18;
            this.lblAffairs0403.Text = "※到着後速やかに入力";
            this.lblAffairs0403.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAffairs0404
            // 
            this.lblAffairs0404.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblAffairs0404.AutoSize = true;
            this.lblAffairs0404.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAffairs0404.ForeColor = System.Drawing.Color.Brown;
            this.lblAffairs0404.Location = new System.Drawing.Point(957, 504);
            this.lblAffairs0404.Name = "lblAffairs0404";
            this.lblAffairs0404.Size = new System.Drawing.Size(193, 36);
            this.lblAffairs0404.TabIndex = 18;
            this.lblAffairs0404.Text = "※到着後速やかに入力";
            this.lblAffairs0404.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAffairs0501
            // 
            this.btnAffairs0501.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0501.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0501.Location = new System.Drawing.Point(319, 615);
            this.btnAffairs0501.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0501.Name = "btnAffairs0501";
            this.btnAffairs0501.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0501.TabIndex = 0;
            this.btnAffairs0501.Text = "資材一覧";
            this.btnAffairs0501.UseVisualStyleBackColor = false;
            this.btnAffairs0501.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // btnAffairs0502
            // 
            this.btnAffairs0502.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAffairs0502.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAffairs0502.Location = new System.Drawing.Point(532, 615);
            this.btnAffairs0502.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAffairs0502.Name = "btnAffairs0502";
            this.btnAffairs0502.Size = new System.Drawing.Size(187, 30);
            this.btnAffairs0502.TabIndex = 0;
            this.btnAffairs0502.Text = "手持工事高一覧";
            this.btnAffairs0502.UseVisualStyleBackColor = false;
            this.btnAffairs0502.Click += new System.EventHandler(this.btnAffairs_Click);
            // 
            // tabPage18
            // 
            this.tabPage18.BackColor = System.Drawing.Color.CornflowerBlue;
            this.tabPage18.Controls.Add(this.tblLyoutMassProduction1);
            this.tabPage18.Location = new System.Drawing.Point(4, 56);
            this.tabPage18.Name = "tabPage18";
            this.tabPage18.Size = new System.Drawing.Size(1202, 510);
            this.tabPage18.TabIndex = 25;
            this.tabPage18.Text = "施工管理";
            // 
            // tblLyoutMassProduction1
            // 
            this.tblLyoutMassProduction1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tblLyoutMassProduction1.ColumnCount = 9;
            this.tblLyoutMassProduction1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22F));
            this.tblLyoutMassProduction1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 4F));
            this.tblLyoutMassProduction1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22F));
            this.tblLyoutMassProduction1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 4F));
            this.tblLyoutMassProduction1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11F));
            this.tblLyoutMassProduction1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11F));
            this.tblLyoutMassProduction1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 4F));
            this.tblLyoutMassProduction1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11F));
            this.tblLyoutMassProduction1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11F));
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_1, 0, 0);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_11, 2, 0);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_2, 0, 2);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_3, 0, 4);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_4, 0, 6);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_5, 0, 8);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_15, 2, 8);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_14, 2, 6);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_13, 2, 4);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_12, 2, 2);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_21, 4, 0);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_22, 4, 2);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_23, 4, 4);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_6, 0, 10);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_16, 2, 10);
            this.tblLyoutMassProduction1.Controls.Add(this.label32, 0, 1);
            this.tblLyoutMassProduction1.Controls.Add(this.label34, 0, 3);
            this.tblLyoutMassProduction1.Controls.Add(this.label33, 2, 1);
            this.tblLyoutMassProduction1.Controls.Add(this.label44, 4, 1);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_31, 7, 0);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_32, 7, 2);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_33, 7, 4);
            this.tblLyoutMassProduction1.Controls.Add(this.label48, 4, 3);
            this.tblLyoutMassProduction1.Controls.Add(this.label47, 7, 1);
            this.tblLyoutMassProduction1.Controls.Add(this.label45, 7, 3);
            this.tblLyoutMassProduction1.Controls.Add(this.label53, 6, 5);
            this.tblLyoutMassProduction1.Controls.Add(this.label58, 6, 7);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_24, 5, 6);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_25, 5, 8);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_26, 4, 10);
            this.tblLyoutMassProduction1.Controls.Add(this.btnType1_36, 7, 10);
            this.tblLyoutMassProduction1.Location = new System.Drawing.Point(56, 12);
            this.tblLyoutMassProduction1.Name = "tblLyoutMassProduction1";
            this.tblLyoutMassProduction1.RowCount = 11;
            this.tblLyoutMassProduction1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tblLyoutMassProduction1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tblLyoutMassProduction1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tblLyoutMassProduction1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tblLyoutMassProduction1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tblLyoutMassProduction1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tblLyoutMassProduction1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tblLyoutMassProduction1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tblLyoutMassProduction1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tblLyoutMassProduction1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tblLyoutMassProduction1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tblLyoutMassProduction1.Size = new System.Drawing.Size(1090, 484);
            this.tblLyoutMassProduction1.TabIndex = 11;
            // 
            // btnType1_1
            // 
            this.btnType1_1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType1_1.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_1.Location = new System.Drawing.Point(4, 3);
            this.btnType1_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_1.Name = "btnType1_1";
            this.btnType1_1.Size = new System.Drawing.Size(231, 38);
            this.btnType1_1.TabIndex = 0;
            this.btnType1_1.Text = "工事情報入力";
            this.btnType1_1.UseVisualStyleBackColor = false;
            this.btnType1_1.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // btnType1_11
            // 
            this.btnType1_11.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_11.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType1_11.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_11.Location = new System.Drawing.Point(286, 3);
            this.btnType1_11.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_11.Name = "btnType1_11";
            this.btnType1_11.Size = new System.Drawing.Size(231, 38);
            this.btnType1_11.TabIndex = 6;
            this.btnType1_11.Text = "工事予算作成";
            this.btnType1_11.UseVisualStyleBackColor = false;
            this.btnType1_11.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // btnType1_2
            // 
            this.btnType1_2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType1_2.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_2.Location = new System.Drawing.Point(4, 91);
            this.btnType1_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_2.Name = "btnType1_2";
            this.btnType1_2.Size = new System.Drawing.Size(231, 38);
            this.btnType1_2.TabIndex = 1;
            this.btnType1_2.Text = "積算見積入力";
            this.btnType1_2.UseVisualStyleBackColor = false;
            this.btnType1_2.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // btnType1_3
            // 
            this.btnType1_3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType1_3.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_3.Location = new System.Drawing.Point(4, 179);
            this.btnType1_3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_3.Name = "btnType1_3";
            this.btnType1_3.Size = new System.Drawing.Size(231, 38);
            this.btnType1_3.TabIndex = 2;
            this.btnType1_3.Text = "積算見積書印刷";
            this.btnType1_3.UseVisualStyleBackColor = false;
            this.btnType1_3.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // btnType1_4
            // 
            this.btnType1_4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType1_4.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_4.Location = new System.Drawing.Point(4, 267);
            this.btnType1_4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_4.Name = "btnType1_4";
            this.btnType1_4.Size = new System.Drawing.Size(231, 38);
            this.btnType1_4.TabIndex = 3;
            this.btnType1_4.UseVisualStyleBackColor = false;
            this.btnType1_4.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // btnType1_5
            // 
            this.btnType1_5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType1_5.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_5.Location = new System.Drawing.Point(4, 355);
            this.btnType1_5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_5.Name = "btnType1_5";
            this.btnType1_5.Size = new System.Drawing.Size(231, 38);
            this.btnType1_5.TabIndex = 4;
            this.btnType1_5.UseVisualStyleBackColor = false;
            this.btnType1_5.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // btnType1_15
            // 
            this.btnType1_15.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_15.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType1_15.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_15.Location = new System.Drawing.Point(286, 355);
            this.btnType1_15.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_15.Name = "btnType1_15";
            this.btnType1_15.Size = new System.Drawing.Size(231, 38);
            this.btnType1_15.TabIndex = 10;
            this.btnType1_15.UseVisualStyleBackColor = false;
            this.btnType1_15.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // btnType1_14
            // 
            this.btnType1_14.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_14.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType1_14.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_14.Location = new System.Drawing.Point(286, 267);
            this.btnType1_14.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_14.Name = "btnType1_14";
            this.btnType1_14.Size = new System.Drawing.Size(231, 38);
            this.btnType1_14.TabIndex = 9;
            this.btnType1_14.UseVisualStyleBackColor = false;
            this.btnType1_14.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // btnType1_13
            // 
            this.btnType1_13.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_13.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType1_13.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_13.Location = new System.Drawing.Point(286, 179);
            this.btnType1_13.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_13.Name = "btnType1_13";
            this.btnType1_13.Size = new System.Drawing.Size(231, 38);
            this.btnType1_13.TabIndex = 8;
            this.btnType1_13.UseVisualStyleBackColor = false;
            this.btnType1_13.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // btnType1_12
            // 
            this.btnType1_12.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_12.BackColor = System.Drawing.SystemColors.ControlLightLight;
        }
    }
}
