namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmReqPrtSelContruction
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を破棄しない場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.dgvData = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.colOrderNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRequestMonth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOrderersName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConstructionName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRequestTotalAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTitle.Location = new System.Drawing.Point(10, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(680, 22);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AllowUserToResizeRows = false;
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colOrderNo,
            this.colRequestMonth,
            this.colOrderersName,
            this.colConstructionName,
            this.colRequestTotalAmount});
            this.dgvData.Location = new System.Drawing.Point(10, 40);
            this.dgvData.MultiSelect = false;
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.RowTemplate.Height = 21;
            this.dgvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvData.Size = new System.Drawing.Size(680, 220);
            this.dgvData.TabIndex = 1;
            this.dgvData.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvData_CellDoubleClick);
            // 
            // colOrderNo
            // 
            this.colOrderNo.HeaderText = "回数";
            this.colOrderNo.Name = "colOrderNo";
            this.colOrderNo.Width = 60;
            // 
            // colRequestMonth
            // 
            this.colRequestMonth.HeaderText = "請求月";
            this.colRequestMonth.Name = "colRequestMonth";
            this.colRequestMonth.Width = 100;
            // 
            // colOrderersName
            // 
            this.colOrderersName.HeaderText = "発注者";
            this.colOrderersName.Name = "colOrderersName";
            this.colOrderersName.Width = 180;
            // 
            // colConstructionName
            // 
            this.colConstructionName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colConstructionName.HeaderText = "工事名称";
            this.colConstructionName.Name = "colConstructionName";
            // 
            // colRequestTotalAmount
            // 
            this.colRequestTotalAmount.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colRequestTotalAmount.HeaderText = "請求合計";
            this.colRequestTotalAmount.Name = "colRequestTotalAmount";
            this.colRequestTotalAmount.Width = 110;
            // 
            // btnSelect
            // 
            this.btnSelect.BackColor = System.Drawing.Color.Green;
            this.btnSelect.ForeColor = System.Drawing.Color.White;
            this.btnSelect.Location = new System.Drawing.Point(442, 268);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(120, 30);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.Text = "選　択";
            this.btnSelect.UseVisualStyleBackColor = false;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Blue;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(570, 268);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "中　止";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmReqPrtSelContruction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(700, 308);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.dgvData);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmReqPrtSelContruction";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "請求選択";
            this.Load += new System.EventHandler(this.FrmReqPrtSelContruction_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvData;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOrderNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRequestMonth;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOrderersName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colConstructionName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRequestTotalAmount;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Button btnCancel;
    }
}
