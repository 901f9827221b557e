
namespace ProcessManagement.Forms
{
    public partial class FrmMenu : System.Windows.Forms.Form
    {
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponentPart6()
        {
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tblLayoutConstruction.Size = new System.Drawing.Size(1153, 1260);
            tblLayoutConstruction.TabIndex = 15;
            // 
            // lblConstrLine01
            // 
            lblConstrLine01.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            lblConstrLine01.BackColor = System.Drawing.Color.Black;
            tblLayoutConstruction.SetColumnSpan(lblConstrLine01, 10);
            lblConstrLine01.Location = new System.Drawing.Point(3, 267);
            lblConstrLine01.Name = "lblConstrLine01";
            lblConstrLine01.Size = new System.Drawing.Size(1147, 6);
            lblConstrLine01.TabIndex = 15;
            // 
            // btnConstruction0000
            // 
            btnConstruction0000.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0000.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0000.Location = new System.Drawing.Point(106, 39);
            btnConstruction0000.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0000.Name = "btnConstruction0000";
            btnConstruction0000.Size = new System.Drawing.Size(187, 30);
            btnConstruction0000.TabIndex = 15;
            btnConstruction0000.Text = "各工事詳細台帳閲覧";
            btnConstruction0000.UseVisualStyleBackColor = false;
            btnConstruction0000.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // lblConstrTitle01
            // 
            lblConstrTitle01.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblConstrTitle01.AutoSize = true;
            lblConstrTitle01.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblConstrTitle01.Location = new System.Drawing.Point(105, 0);
            lblConstrTitle01.Name = "lblConstrTitle01";
            lblConstrTitle01.Size = new System.Drawing.Size(189, 36);
            lblConstrTitle01.TabIndex = 15;
            lblConstrTitle01.Text = "日次（施工）管理";
            lblConstrTitle01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblConstr00
            // 
            lblConstr00.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblConstr00.AutoSize = true;
            lblConstr00.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblConstr00.Location = new System.Drawing.Point(3, 36);
            lblConstr00.Name = "lblConstr00";
            lblConstr00.Size = new System.Drawing.Size(96, 36);
            lblConstr00.TabIndex = 15;
            lblConstr00.Text = "毎日";
            lblConstr00.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConstruction0001
            // 
            btnConstruction0001.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0001.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0001.Location = new System.Drawing.Point(319, 39);
            btnConstruction0001.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0001.Name = "btnConstruction0001";
            btnConstruction0001.Size = new System.Drawing.Size(187, 30);
            btnConstruction0001.TabIndex = 15;
            btnConstruction0001.Text = "各工事日報";
            btnConstruction0001.UseVisualStyleBackColor = false;
            btnConstruction0001.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0002
            // 
            btnConstruction0002.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0002.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0002.Location = new System.Drawing.Point(532, 39);
            btnConstruction0002.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0002.Name = "btnConstruction0002";
            btnConstruction0002.Size = new System.Drawing.Size(187, 30);
            btnConstruction0002.TabIndex = 15;
            btnConstruction0002.Text = "各工事打合わせ議事録";
            btnConstruction0002.UseVisualStyleBackColor = false;
            btnConstruction0002.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0003
            // 
            btnConstruction0003.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0003.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0003.Location = new System.Drawing.Point(745, 39);
            btnConstruction0003.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0003.Name = "btnConstruction0003";
            btnConstruction0003.Size = new System.Drawing.Size(187, 30);
            btnConstruction0003.TabIndex = 15;
            btnConstruction0003.Text = "各工事交通費・購入品入力";
            btnConstruction0003.UseVisualStyleBackColor = false;
            btnConstruction0003.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0004
            // 
            btnConstruction0004.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0004.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0004.Location = new System.Drawing.Point(958, 39);
            btnConstruction0004.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0004.Name = "btnConstruction0004";
            btnConstruction0004.Size = new System.Drawing.Size(191, 30);
            btnConstruction0004.TabIndex = 15;
            btnConstruction0004.Text = "出勤管理";
            btnConstruction0004.UseVisualStyleBackColor = false;
            btnConstruction0004.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0100
            // 
            btnConstruction0100.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0100.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0100.Location = new System.Drawing.Point(106, 111);
            btnConstruction0100.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0100.Name = "btnConstruction0100";
            btnConstruction0100.Size = new System.Drawing.Size(187, 30);
            btnConstruction0100.TabIndex = 15;
            btnConstruction0100.Text = "行動予定入力";
            btnConstruction0100.UseVisualStyleBackColor = false;
            btnConstruction0100.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0101
            // 
            btnConstruction0101.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0101.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0101.Location = new System.Drawing.Point(319, 111);
            btnConstruction0101.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0101.Name = "btnConstruction0101";
            btnConstruction0101.Size = new System.Drawing.Size(187, 30);
            btnConstruction0101.TabIndex = 15;
            btnConstruction0101.Text = "車両予約";
            btnConstruction0101.UseVisualStyleBackColor = false;
            btnConstruction0101.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // lblConstr01
            // 
            lblConstr01.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblConstr01.AutoSize = true;
            lblConstr01.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblConstr01.Location = new System.Drawing.Point(3, 108);
            lblConstr01.Name = "lblConstr01";
            lblConstr01.Size = new System.Drawing.Size(96, 36);
            lblConstr01.TabIndex = 15;
            lblConstr01.Text = "毎日";
            lblConstr01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConstruction0102
            // 
            btnConstruction0102.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0102.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0102.Location = new System.Drawing.Point(532, 111);
            btnConstruction0102.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0102.Name = "btnConstruction0102";
            btnConstruction0102.Size = new System.Drawing.Size(187, 30);
            btnConstruction0102.TabIndex = 15;
            btnConstruction0102.UseVisualStyleBackColor = false;
            btnConstruction0102.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0103
            // 
            btnConstruction0103.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0103.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0103.Location = new System.Drawing.Point(745, 111);
            btnConstruction0103.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0103.Name = "btnConstruction0103";
            btnConstruction0103.Size = new System.Drawing.Size(187, 30);
            btnConstruction0103.TabIndex = 15;
            btnConstruction0103.UseVisualStyleBackColor = false;
            btnConstruction0103.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0104
            // 
            btnConstruction0104.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0104.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0104.Location = new System.Drawing.Point(958, 111);
            btnConstruction0104.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0104.Name = "btnConstruction0104";
            btnConstruction0104.Size = new System.Drawing.Size(191, 30);
            btnConstruction0104.TabIndex = 15;
            btnConstruction0104.UseVisualStyleBackColor = false;
            btnConstruction0104.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // lblConstr02
            // 
            lblConstr02.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblConstr02.AutoSize = true;
            lblConstr02.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblConstr02.Location = new System.Drawing.Point(3, 180);
            lblConstr02.Name = "lblConstr02";
            lblConstr02.Size = new System.Drawing.Size(96, 36);
            lblConstr02.TabIndex = 15;
            lblConstr02.Text = "毎回";
            lblConstr02.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConstruction0200
            // 
            btnConstruction0200.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0200.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0200.Location = new System.Drawing.Point(106, 183);
            btnConstruction0200.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0200.Name = "btnConstruction0200";
            btnConstruction0200.Size = new System.Drawing.Size(187, 30);
            btnConstruction0200.TabIndex = 15;
            btnConstruction0200.Text = "資材一覧";
            btnConstruction0200.UseVisualStyleBackColor = false;
            btnConstruction0200.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0201
            // 
            btnConstruction0201.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0201.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0201.Location = new System.Drawing.Point(319, 183);
            btnConstruction0201.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0201.Name = "btnConstruction0201";
            btnConstruction0201.Size = new System.Drawing.Size(187, 30);
            btnConstruction0201.TabIndex = 15;
            btnConstruction0201.Text = "資材貸出";
            btnConstruction0201.UseVisualStyleBackColor = false;
            btnConstruction0201.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0202
            // 
            btnConstruction0202.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0202.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0202.Location = new System.Drawing.Point(532, 183);
            btnConstruction0202.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0202.Name = "btnConstruction0202";
            btnConstruction0202.Size = new System.Drawing.Size(187, 30);
            btnConstruction0202.TabIndex = 15;
            btnConstruction0202.Text = "資材返却";
            btnConstruction0202.UseVisualStyleBackColor = false;
            btnConstruction0202.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0203
            // 
            btnConstruction0203.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0203.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0203.Location = new System.Drawing.Point(745, 183);
            btnConstruction0203.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0203.Name = "btnConstruction0203";
            btnConstruction0203.Size = new System.Drawing.Size(187, 30);
            btnConstruction0203.TabIndex = 15;
            btnConstruction0203.UseVisualStyleBackColor = false;
            btnConstruction0203.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0204
            // 
            btnConstruction0204.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0204.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0204.Location = new System.Drawing.Point(958, 183);
            btnConstruction0204.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0204.Name = "btnConstruction0204";
            btnConstruction0204.Size = new System.Drawing.Size(191, 30);
            btnConstruction0204.TabIndex = 15;
            btnConstruction0204.UseVisualStyleBackColor = false;
            btnConstruction0204.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // lblConstr03
            // 
            lblConstr03.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblConstr03.AutoSize = true;
            lblConstr03.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblConstr03.Location = new System.Drawing.Point(3, 324);
            lblConstr03.Name = "lblConstr03";
            lblConstr03.Size = new System.Drawing.Size(96, 36);
            lblConstr03.TabIndex = 15;
            lblConstr03.Text = "着工前";
            lblConstr03.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblConstrTitle02
            // 
            lblConstrTitle02.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblConstrTitle02.AutoSize = true;
            lblConstrTitle02.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblConstrTitle02.Location = new System.Drawing.Point(105, 288);
            lblConstrTitle02.Name = "lblConstrTitle02";
            lblConstrTitle02.Size = new System.Drawing.Size(189, 36);
            lblConstrTitle02.TabIndex = 15;
            lblConstrTitle02.Text = "書類管理";
            lblConstrTitle02.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConstruction0300
            // 
            btnConstruction0300.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0300.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0300.Location = new System.Drawing.Point(106, 327);
            btnConstruction0300.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0300.Name = "btnConstruction0300";
            btnConstruction0300.Size = new System.Drawing.Size(187, 30);
            btnConstruction0300.TabIndex = 15;
            btnConstruction0300.Text = "工事予算書作成";
            btnConstruction0300.UseVisualStyleBackColor = false;
            btnConstruction0300.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0301
            // 
            btnConstruction0301.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0301.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0301.Location = new System.Drawing.Point(319, 327);
            btnConstruction0301.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0301.Name = "btnConstruction0301";
            btnConstruction0301.Size = new System.Drawing.Size(187, 30);
            btnConstruction0301.TabIndex = 15;
            btnConstruction0301.Text = "工事予算書承認";
            btnConstruction0301.UseVisualStyleBackColor = false;
            btnConstruction0301.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0302
            // 
            btnConstruction0302.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0302.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0302.Location = new System.Drawing.Point(532, 327);
            btnConstruction0302.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0302.Name = "btnConstruction0302";
            btnConstruction0302.Size = new System.Drawing.Size(187, 30);
            btnConstruction0302.TabIndex = 15;
            btnConstruction0302.UseVisualStyleBackColor = false;
            btnConstruction0302.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0303
            // 
            btnConstruction0303.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0303.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0303.Location = new System.Drawing.Point(745, 327);
            btnConstruction0303.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0303.Name = "btnConstruction0303";
            btnConstruction0303.Size = new System.Drawing.Size(187, 30);
            btnConstruction0303.TabIndex = 15;
            btnConstruction0303.UseVisualStyleBackColor = false;
            btnConstruction0303.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0304
            // 
            btnConstruction0304.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0304.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0304.Location = new System.Drawing.Point(958, 327);
            btnConstruction0304.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0304.Name = "btnConstruction0304";
            btnConstruction0304.Size = new System.Drawing.Size(191, 30);
            btnConstruction0304.TabIndex = 15;
            btnConstruction0304.UseVisualStyleBackColor = false;
            btnConstruction0304.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // lblConstr04
            // 
            lblConstr04.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblConstr04.AutoSize = true;
            lblConstr04.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblConstr04.Location = new System.Drawing.Point(3, 396);
            lblConstr04.Name = "lblConstr04";
            lblConstr04.Size = new System.Drawing.Size(96, 36);
            lblConstr04.TabIndex = 15;
            lblConstr04.Text = "着工前";
            lblConstr04.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConstruction0400
            // 
            btnConstruction0400.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0400.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0400.Location = new System.Drawing.Point(106, 399);
            btnConstruction0400.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0400.Name = "btnConstruction0400";
            btnConstruction0400.Size = new System.Drawing.Size(187, 30);
            btnConstruction0400.TabIndex = 15;
            btnConstruction0400.Text = "注文書作成";
            btnConstruction0400.UseVisualStyleBackColor = false;
            btnConstruction0400.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0401
            // 
            btnConstruction0401.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0401.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0401.Location = new System.Drawing.Point(319, 399);
            btnConstruction0401.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0401.Name = "btnConstruction0401";
            btnConstruction0401.Size = new System.Drawing.Size(187, 30);
            btnConstruction0401.TabIndex = 15;
            btnConstruction0401.Text = "注文書承認";
            btnConstruction0401.UseVisualStyleBackColor = false;
            btnConstruction0401.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0402
            // 
            btnConstruction0402.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0402.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0402.Location = new System.Drawing.Point(532, 399);
            btnConstruction0402.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0402.Name = "btnConstruction0402";
            btnConstruction0402.Size = new System.Drawing.Size(187, 30);
            btnConstruction0402.TabIndex = 15;
            btnConstruction0402.Text = "注文書状況確認";
            btnConstruction0402.UseVisualStyleBackColor = false;
            btnConstruction0402.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0403
            // 
            btnConstruction0403.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0403.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0403.Location = new System.Drawing.Point(745, 399);
            btnConstruction0403.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0403.Name = "btnConstruction0403";
            btnConstruction0403.Size = new System.Drawing.Size(187, 30);
            btnConstruction0403.TabIndex = 15;
            btnConstruction0403.UseVisualStyleBackColor = false;
            btnConstruction0403.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0404
            // 
            btnConstruction0404.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0404.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0404.Location = new System.Drawing.Point(958, 399);
            btnConstruction0404.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0404.Name = "btnConstruction0404";
            btnConstruction0404.Size = new System.Drawing.Size(191, 30);
            btnConstruction0404.TabIndex = 15;
            btnConstruction0404.UseVisualStyleBackColor = false;
            btnConstruction0404.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // lblConstr05
            // 
            lblConstr05.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblConstr05.AutoSize = true;
            lblConstr05.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblConstr05.Location = new System.Drawing.Point(3, 468);
            lblConstr05.Name = "lblConstr05";
            lblConstr05.Size = new System.Drawing.Size(96, 36);
            lblConstr05.TabIndex = 15;
            lblConstr05.Text = "着工前";
            lblConstr05.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConstruction0500
            // 
            btnConstruction0500.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0500.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0500.Location = new System.Drawing.Point(106, 471);
            btnConstruction0500.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0500.Name = "btnConstruction0500";
            btnConstruction0500.Size = new System.Drawing.Size(187, 30);
            btnConstruction0500.TabIndex = 15;
            btnConstruction0500.Text = "工程表作成・印刷";
            btnConstruction0500.UseVisualStyleBackColor = false;
            btnConstruction0500.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0501
            // 
            btnConstruction0501.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0501.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0501.Location = new System.Drawing.Point(319, 471);
            btnConstruction0501.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0501.Name = "btnConstruction0501";
            btnConstruction0501.Size = new System.Drawing.Size(187, 30);
            btnConstruction0501.TabIndex = 15;
            btnConstruction0501.Text = "施工計画書作成・印刷";
            btnConstruction0501.UseVisualStyleBackColor = false;
            btnConstruction0501.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0502
            // 
            btnConstruction0502.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0502.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0502.Location = new System.Drawing.Point(532, 471);
            btnConstruction0502.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0502.Name = "btnConstruction0502";
            btnConstruction0502.Size = new System.Drawing.Size(187, 30);
            btnConstruction0502.TabIndex = 15;
            btnConstruction0502.Text = "施工体制台帳作成・印刷";
            btnConstruction0502.UseVisualStyleBackColor = false;
            btnConstruction0502.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0503
            // 
            btnConstruction0503.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0503.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0503.Location = new System.Drawing.Point(745, 471);
            btnConstruction0503.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0503.Name = "btnConstruction0503";
            btnConstruction0503.Size = new System.Drawing.Size(187, 30);
            btnConstruction0503.TabIndex = 15;
            btnConstruction0503.UseVisualStyleBackColor = false;
            btnConstruction0503.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0504
            // 
            btnConstruction0504.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0504.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0504.Location = new System.Drawing.Point(958, 471);
            btnConstruction0504.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0504.Name = "btnConstruction0504";
            btnConstruction0504.Size = new System.Drawing.Size(191, 30);
            btnConstruction0504.TabIndex = 15;
            btnConstruction0504.UseVisualStyleBackColor = false;
            btnConstruction0504.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // lblConstr06
            // 
            lblConstr06.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblConstr06.AutoSize = true;
            lblConstr06.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblConstr06.Location = new System.Drawing.Point(3, 540);
            lblConstr06.Name = "lblConstr06";
            lblConstr06.Size = new System.Drawing.Size(96, 36);
            lblConstr06.TabIndex = 15;
            lblConstr06.Text = "着工前・中";
            lblConstr06.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConstruction0600
            // 
            btnConstruction0600.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0600.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0600.Location = new System.Drawing.Point(106, 543);
            btnConstruction0600.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0600.Name = "btnConstruction0600";
            btnConstruction0600.Size = new System.Drawing.Size(187, 30);
            btnConstruction0600.TabIndex = 15;
            btnConstruction0600.Text = "工事施工図承諾願い";
            btnConstruction0600.UseVisualStyleBackColor = false;
            btnConstruction0600.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0601
            // 
            btnConstruction0601.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0601.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0601.Location = new System.Drawing.Point(319, 543);
            btnConstruction0601.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0601.Name = "btnConstruction0601";
            btnConstruction0601.Size = new System.Drawing.Size(187, 30);
            btnConstruction0601.TabIndex = 15;
            btnConstruction0601.Text = "工事使用材料承諾願い";
            btnConstruction0601.UseVisualStyleBackColor = false;
            btnConstruction0601.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0602
            // 
            btnConstruction0602.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0602.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0602.Location = new System.Drawing.Point(532, 543);
            btnConstruction0602.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0602.Name = "btnConstruction0602";
            btnConstruction0602.Size = new System.Drawing.Size(187, 30);
            btnConstruction0602.TabIndex = 15;
            btnConstruction0602.Text = "安全パトロール申請";
            btnConstruction0602.UseVisualStyleBackColor = false;
            btnConstruction0602.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0603
            // 
            btnConstruction0603.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0603.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0603.Location = new System.Drawing.Point(745, 543);
            btnConstruction0603.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0603.Name = "btnConstruction0603";
            btnConstruction0603.Size = new System.Drawing.Size(187, 30);
            btnConstruction0603.TabIndex = 15;
            btnConstruction0603.Text = "社内検査申請";
            btnConstruction0603.UseVisualStyleBackColor = false;
            btnConstruction0603.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0604
            // 
            btnConstruction0604.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0604.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0604.Location = new System.Drawing.Point(958, 543);
            btnConstruction0604.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0604.Name = "btnConstruction0604";
            btnConstruction0604.Size = new System.Drawing.Size(191, 30);
            btnConstruction0604.TabIndex = 15;
            btnConstruction0604.UseVisualStyleBackColor = false;
            btnConstruction0604.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0700
            // 
            btnConstruction0700.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0700.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0700.Location = new System.Drawing.Point(106, 615);
            btnConstruction0700.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0700.Name = "btnConstruction0700";
            btnConstruction0700.Size = new System.Drawing.Size(187, 30);
            btnConstruction0700.TabIndex = 15;
            btnConstruction0700.UseVisualStyleBackColor = false;
            btnConstruction0700.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0701
            // 
            btnConstruction0701.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0701.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0701.Location = new System.Drawing.Point(319, 615);
            btnConstruction0701.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0701.Name = "btnConstruction0701";
            btnConstruction0701.Size = new System.Drawing.Size(187, 30);
            btnConstruction0701.TabIndex = 15;
            btnConstruction0701.UseVisualStyleBackColor = false;
            btnConstruction0701.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0702
            // 
            btnConstruction0702.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0702.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0702.Location = new System.Drawing.Point(532, 615);
            btnConstruction0702.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0702.Name = "btnConstruction0702";
            btnConstruction0702.Size = new System.Drawing.Size(187, 30);
            btnConstruction0702.TabIndex = 15;
            btnConstruction0702.UseVisualStyleBackColor = false;
            btnConstruction0702.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0703
            // 
            btnConstruction0703.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0703.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0703.Location = new System.Drawing.Point(745, 615);
            btnConstruction0703.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0703.Name = "btnConstruction0703";
            btnConstruction0703.Size = new System.Drawing.Size(187, 30);
            btnConstruction0703.TabIndex = 15;
            btnConstruction0703.UseVisualStyleBackColor = false;
            btnConstruction0703.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0704
            // 
            btnConstruction0704.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0704.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0704.Location = new System.Drawing.Point(958, 615);
            btnConstruction0704.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0704.Name = "btnConstruction0704";
            btnConstruction0704.Size = new System.Drawing.Size(191, 30);
            btnConstruction0704.TabIndex = 15;
            btnConstruction0704.UseVisualStyleBackColor = false;
            btnConstruction0704.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // lblConstr08
            // 
            lblConstr08.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblConstr08.AutoSize = true;
            lblConstr08.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblConstr08.Location = new System.Drawing.Point(3, 684);
            lblConstr08.Name = "lblConstr08";
            lblConstr08.Size = new System.Drawing.Size(96, 36);
            lblConstr08.TabIndex = 15;
            lblConstr08.Text = "着工中" + "\r\n" + "・完了後";
            lblConstr08.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConstruction0800
            // 
            btnConstruction0800.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0800.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0800.Location = new System.Drawing.Point(106, 687);
            btnConstruction0800.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0800.Name = "btnConstruction0800";
            btnConstruction0800.Size = new System.Drawing.Size(187, 30);
            btnConstruction0800.TabIndex = 15;
            btnConstruction0800.Text = "完成図書作成・印刷";
            btnConstruction0800.UseVisualStyleBackColor = false;
            btnConstruction0800.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0801
            // 
            btnConstruction0801.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0801.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0801.Location = new System.Drawing.Point(319, 687);
            btnConstruction0801.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0801.Name = "btnConstruction0801";
            btnConstruction0801.Size = new System.Drawing.Size(187, 30);
            btnConstruction0801.TabIndex = 15;
            btnConstruction0801.UseVisualStyleBackColor = false;
            btnConstruction0801.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0802
            // 
            btnConstruction0802.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0802.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0802.Location = new System.Drawing.Point(532, 687);
            btnConstruction0802.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0802.Name = "btnConstruction0802";
            btnConstruction0802.Size = new System.Drawing.Size(187, 30);
            btnConstruction0802.TabIndex = 15;
            btnConstruction0802.UseVisualStyleBackColor = false;
            btnConstruction0802.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0803
            // 
            btnConstruction0803.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0803.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0803.Location = new System.Drawing.Point(745, 687);
            btnConstruction0803.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0803.Name = "btnConstruction0803";
            btnConstruction0803.Size = new System.Drawing.Size(187, 30);
            btnConstruction0803.TabIndex = 15;
            btnConstruction0803.UseVisualStyleBackColor = false;
            btnConstruction0803.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0804
            // 
            btnConstruction0804.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0804.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0804.Location = new System.Drawing.Point(958, 687);
            btnConstruction0804.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0804.Name = "btnConstruction0804";
            btnConstruction0804.Size = new System.Drawing.Size(191, 30);
            btnConstruction0804.TabIndex = 15;
            btnConstruction0804.UseVisualStyleBackColor = false;
            btnConstruction0804.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // lblConstrLine02
            // 
            lblConstrLine02.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            lblConstrLine02.BackColor = System.Drawing.Color.Black;
            tblLayoutConstruction.SetColumnSpan(lblConstrLine02, 10);
            lblConstrLine02.Location = new System.Drawing.Point(3, 771);
            lblConstrLine02.Name = "lblConstrLine02";
            lblConstrLine02.Size = new System.Drawing.Size(1147, 6);
            lblConstrLine02.TabIndex = 15;
            // 
            // lblConstrTitle03
            // 
            lblConstrTitle03.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblConstrTitle03.AutoSize = true;
            lblConstrTitle03.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblConstrTitle03.Location = new System.Drawing.Point(105, 792);
            lblConstrTitle03.Name = "lblConstrTitle03";
            lblConstrTitle03.Size = new System.Drawing.Size(189, 36);
            lblConstrTitle03.TabIndex = 15;
            lblConstrTitle03.Text = "取引先請求管理";
            lblConstrTitle03.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblConstr09
            // 
            lblConstr09.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblConstr09.AutoSize = true;
            lblConstr09.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblConstr09.Location = new System.Drawing.Point(3, 828);
            lblConstr09.Name = "lblConstr09";
            lblConstr09.Size = new System.Drawing.Size(96, 36);
            lblConstr09.TabIndex = 15;
            lblConstr09.Text = "出来高";
            lblConstr09.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConstruction0900
            // 
            btnConstruction0900.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0900.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0900.Location = new System.Drawing.Point(106, 831);
            btnConstruction0900.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0900.Name = "btnConstruction0900";
            btnConstruction0900.Size = new System.Drawing.Size(187, 30);
            btnConstruction0900.TabIndex = 15;
            btnConstruction0900.Text = "請求データ作成";
            btnConstruction0900.UseVisualStyleBackColor = false;
            btnConstruction0900.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0901
            // 
            btnConstruction0901.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0901.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0901.Location = new System.Drawing.Point(319, 831);
            btnConstruction0901.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0901.Name = "btnConstruction0901";
            btnConstruction0901.Size = new System.Drawing.Size(187, 30);
            btnConstruction0901.TabIndex = 15;
            btnConstruction0901.Text = "請求承認";
            btnConstruction0901.UseVisualStyleBackColor = false;
            btnConstruction0901.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0902
            // 
            btnConstruction0902.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0902.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0902.Location = new System.Drawing.Point(532, 831);
            btnConstruction0902.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0902.Name = "btnConstruction0902";
            btnConstruction0902.Size = new System.Drawing.Size(187, 30);
            btnConstruction0902.TabIndex = 15;
            btnConstruction0902.Text = "請求書印刷";
            btnConstruction0902.UseVisualStyleBackColor = false;
            btnConstruction0902.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0903
            // 
            btnConstruction0903.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0903.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0903.Location = new System.Drawing.Point(745, 831);
            btnConstruction0903.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0903.Name = "btnConstruction0903";
            btnConstruction0903.Size = new System.Drawing.Size(187, 30);
            btnConstruction0903.TabIndex = 15;
            btnConstruction0903.Text = "請求書郵送・手渡し確認";
            btnConstruction0903.UseVisualStyleBackColor = false;
            btnConstruction0903.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction0904
            // 
            btnConstruction0904.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction0904.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction0904.Location = new System.Drawing.Point(958, 831);
            btnConstruction0904.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction0904.Name = "btnConstruction0904";
            btnConstruction0904.Size = new System.Drawing.Size(191, 30);
            btnConstruction0904.TabIndex = 15;
            btnConstruction0904.Text = "取引先入金確認";
            btnConstruction0904.UseVisualStyleBackColor = false;
            btnConstruction0904.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction1000
            // 
            btnConstruction1000.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction1000.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction1000.Location = new System.Drawing.Point(106, 903);
            btnConstruction1000.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction1000.Name = "btnConstruction1000";
            btnConstruction1000.Size = new System.Drawing.Size(187, 30);
            btnConstruction1000.TabIndex = 15;
            btnConstruction1000.Text = "請求データ作成";
            btnConstruction1000.UseVisualStyleBackColor = false;
            btnConstruction1000.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction1001
            // 
            btnConstruction1001.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction1001.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction1001.Location = new System.Drawing.Point(319, 903);
            btnConstruction1001.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction1001.Name = "btnConstruction1001";
            btnConstruction1001.Size = new System.Drawing.Size(187, 30);
            btnConstruction1001.TabIndex = 15;
            btnConstruction1001.Text = "請求承認";
            btnConstruction1001.UseVisualStyleBackColor = false;
            btnConstruction1001.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction1002
            // 
            btnConstruction1002.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction1002.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction1002.Location = new System.Drawing.Point(532, 903);
            btnConstruction1002.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction1002.Name = "btnConstruction1002";
            btnConstruction1002.Size = new System.Drawing.Size(187, 30);
            btnConstruction1002.TabIndex = 15;
            btnConstruction1002.Text = "請求書印刷";
            btnConstruction1002.UseVisualStyleBackColor = false;
            btnConstruction1002.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction1003
            // 
            btnConstruction1003.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction1003.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction1003.Location = new System.Drawing.Point(745, 903);
            btnConstruction1003.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction1003.Name = "btnConstruction1003";
            btnConstruction1003.Size = new System.Drawing.Size(187, 30);
            btnConstruction1003.TabIndex = 15;
            btnConstruction1003.Text = "請求書郵送・手渡し確認";
            btnConstruction1003.UseVisualStyleBackColor = false;
            btnConstruction1003.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction1004
            // 
            btnConstruction1004.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction1004.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction1004.Location = new System.Drawing.Point(958, 903);
            btnConstruction1004.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction1004.Name = "btnConstruction1004";
            btnConstruction1004.Size = new System.Drawing.Size(191, 30);
            btnConstruction1004.TabIndex = 15;
            btnConstruction1004.Text = "取引先入金確認";
            btnConstruction1004.UseVisualStyleBackColor = false;
            btnConstruction1004.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // lblConstrLine03
            // 
            lblConstrLine03.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            lblConstrLine03.BackColor = System.Drawing.Color.Black;
            tblLayoutConstruction.SetColumnSpan(lblConstrLine03, 10);
            lblConstrLine03.Location = new System.Drawing.Point(3, 987);
            lblConstrLine03.Name = "lblConstrLine03";
            lblConstrLine03.Size = new System.Drawing.Size(1147, 6);
            lblConstrLine03.TabIndex = 15;
            // 
            // lblConstrTitle04
            // 
            lblConstrTitle04.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblConstrTitle04.AutoSize = true;
            lblConstrTitle04.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblConstrTitle04.Location = new System.Drawing.Point(105, 1008);
            lblConstrTitle04.Name = "lblConstrTitle04";
            lblConstrTitle04.Size = new System.Drawing.Size(189, 36);
            lblConstrTitle04.TabIndex = 15;
            lblConstrTitle04.Text = "各業者・職人支払い管理";
            lblConstrTitle04.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblConstr11
            // 
            lblConstr11.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblConstr11.AutoSize = true;
            lblConstr11.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblConstr11.Location = new System.Drawing.Point(3, 1044);
            lblConstr11.Name = "lblConstr11";
            lblConstr11.Size = new System.Drawing.Size(96, 36);
            lblConstr11.TabIndex = 15;
            lblConstr11.Text = "毎月";
            lblConstr11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConstruction1100
            // 
            btnConstruction1100.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction1100.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction1100.Location = new System.Drawing.Point(106, 1047);
            btnConstruction1100.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction1100.Name = "btnConstruction1100";
            btnConstruction1100.Size = new System.Drawing.Size(187, 30);
            btnConstruction1100.TabIndex = 15;
            btnConstruction1100.Text = "手間支払確認";
            btnConstruction1100.UseVisualStyleBackColor = false;
            btnConstruction1100.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction1101
            // 
            btnConstruction1101.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction1101.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction1101.Location = new System.Drawing.Point(319, 1047);
            btnConstruction1101.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction1101.Name = "btnConstruction1101";
            btnConstruction1101.Size = new System.Drawing.Size(187, 30);
            btnConstruction1101.TabIndex = 15;
            btnConstruction1101.Text = "業者支払確認";
            btnConstruction1101.UseVisualStyleBackColor = false;
            btnConstruction1101.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction1102
            // 
            btnConstruction1102.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction1102.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction1102.Location = new System.Drawing.Point(532, 1047);
            btnConstruction1102.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction1102.Name = "btnConstruction1102";
            btnConstruction1102.Size = new System.Drawing.Size(187, 30);
            btnConstruction1102.TabIndex = 15;
            btnConstruction1102.UseVisualStyleBackColor = false;
            btnConstruction1102.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction1103
            // 
            btnConstruction1103.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction1103.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction1103.Location = new System.Drawing.Point(745, 1047);
            btnConstruction1103.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction1103.Name = "btnConstruction1103";
            btnConstruction1103.Size = new System.Drawing.Size(187, 30);
            btnConstruction1103.TabIndex = 15;
            btnConstruction1103.UseVisualStyleBackColor = false;
            btnConstruction1103.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction1104
            // 
            btnConstruction1104.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction1104.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction1104.Location = new System.Drawing.Point(958, 1047);
            btnConstruction1104.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction1104.Name = "btnConstruction1104";
            btnConstruction1104.Size = new System.Drawing.Size(191, 30);
            btnConstruction1104.TabIndex = 15;
            btnConstruction1104.UseVisualStyleBackColor = false;
            btnConstruction1104.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // lblConstr1102
            // 
            lblConstr1102.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblConstr1102.AutoSize = true;
            lblConstr1102.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblConstr1102.ForeColor = System.Drawing.Color.Brown;
            lblConstr1102.Location = new System.Drawing.Point(105, 1080);
            lblConstr1102.Name = "lblConstr1102";
            lblConstr1102.Size = new System.Drawing.Size(189, 36);
            lblConstr1102.TabIndex = 15;
            lblConstr1102.Text = "※毎月5日必着" + "\r\n" + "確認は8日まで";
            lblConstr1102.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblConstr1103
            // 
            lblConstr1103.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblConstr1103.AutoSize = true;
            lblConstr1103.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblConstr1103.ForeColor = System.Drawing.Color.Brown;
            lblConstr1103.Location = new System.Drawing.Point(318, 1080);
            lblConstr1103.Name = "lblConstr1103";
            lblConstr1103.Size = new System.Drawing.Size(189, 36);
            lblConstr1103.TabIndex = 15;
            lblConstr1103.Text = "※毎月5日必着" + "\r\n" + "確認は15日まで";
            lblConstr1103.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblConstrLine04
            // 
            lblConstrLine04.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            lblConstrLine04.BackColor = System.Drawing.Color.Black;
            tblLayoutConstruction.SetColumnSpan(lblConstrLine04, 10);
            lblConstrLine04.Location = new System.Drawing.Point(3, 1131);
            lblConstrLine04.Name = "lblConstrLine04";
            lblConstrLine04.Size = new System.Drawing.Size(1147, 6);
            lblConstrLine04.TabIndex = 15;
            // 
            // lblConstrTitle05
            // 
            lblConstrTitle05.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblConstrTitle05.AutoSize = true;
            lblConstrTitle05.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblConstrTitle05.Location = new System.Drawing.Point(105, 1152);
            lblConstrTitle05.Name = "lblConstrTitle05";
            lblConstrTitle05.Size = new System.Drawing.Size(189, 36);
            lblConstrTitle05.TabIndex = 15;
            lblConstrTitle05.Text = "その他管理";
            lblConstrTitle05.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblConstr12
            // 
            lblConstr12.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblConstr12.AutoSize = true;
            lblConstr12.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblConstr12.Location = new System.Drawing.Point(3, 1188);
            lblConstr12.Name = "lblConstr12";
            lblConstr12.Size = new System.Drawing.Size(96, 36);
            lblConstr12.TabIndex = 15;
            lblConstr12.Text = "適時";
            lblConstr12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConstruction1200
            // 
            btnConstruction1200.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction1200.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction1200.Location = new System.Drawing.Point(106, 1191);
            btnConstruction1200.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnConstruction1200.Name = "btnConstruction1200";
            btnConstruction1200.Size = new System.Drawing.Size(187, 30);
            btnConstruction1200.TabIndex = 15;
            btnConstruction1200.Text = "出納帳入力";
            btnConstruction1200.UseVisualStyleBackColor = false;
            btnConstruction1200.Click += new System.EventHandler(this.btnConstruction_Click);
            // 
            // btnConstruction1201
            // 
            btnConstruction1201.BackColor = System.Drawing.SystemColors.ControlLightLight;
            btnConstruction1201.Dock = System.Windows.Forms.DockStyle.Fill;
            btnConstruction1201.Location = new System.Drawing.Point(319, 1191);
            btnConstruction1201.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        }

        #endregion
    }
}
