namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmSimpleSelPay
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
            this.dgvData = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.colTargetDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOrderersName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDepositDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCash = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAdjust = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDepositAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnEnd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AllowUserToResizeRows = false;
            this.dgvData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTargetDate,
            this.colOrderersName,
            this.colDepositDate,
            this.colCash,
            this.colBill,
            this.colAdjust,
            this.colDepositAmount,
            this.colNote});
            this.dgvData.Location = new System.Drawing.Point(10, 10);
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.RowTemplate.Height = 21;
            this.dgvData.Size = new System.Drawing.Size(880, 400);
            this.dgvData.MultiSelect = false;
            this.dgvData.ReadOnly = true;
            this.dgvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvData.Name = "dgvData";
            // 
            // colTargetDate
            // 
            this.colTargetDate.HeaderText = "入金月";
            this.colTargetDate.Width = 90;
            this.colTargetDate.Name = "colTargetDate";
            // 
            // colOrderersName
            // 
            this.colOrderersName.HeaderText = "発注者";
            this.colOrderersName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colOrderersName.Name = "colOrderersName";
            // 
            // colDepositDate
            // 
            this.colDepositDate.HeaderText = "入金日";
            this.colDepositDate.Width = 90;
            this.colDepositDate.Name = "colDepositDate";
            // 
            // colCash
            // 
            this.colCash.HeaderText = "現金";
            this.colCash.Width = 100;
            this.colCash.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colCash.Name = "colCash";
            // 
            // colBill
            // 
            this.colBill.HeaderText = "手形";
            this.colBill.Width = 100;
            this.colBill.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colBill.Name = "colBill";
            // 
            // colAdjust
            // 
            this.colAdjust.HeaderText = "調整額";
            this.colAdjust.Width = 90;
            this.colAdjust.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAdjust.Name = "colAdjust";
            // 
            // colDepositAmount
            // 
            this.colDepositAmount.HeaderText = "入金合計";
            this.colDepositAmount.Width = 110;
            this.colDepositAmount.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colDepositAmount.Name = "colDepositAmount";
            // 
            // colNote
            // 
            this.colNote.HeaderText = "備考";
            this.colNote.Width = 150;
            this.colNote.Name = "colNote";
            // 
            // btnEnd
            // 
            this.btnEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(770, 420);
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.Text = "閉じる";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            this.btnEnd.Name = "btnEnd";
            // 
            // FrmSimpleSelPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(900, 460);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CancelButton = this.btnEnd;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "FrmSimpleSelPay";
            this.ShowIcon = false;
            this.Text = "入金一覧";
            this.Controls.Add(this.dgvData);
            this.Controls.Add(this.btnEnd);
            this.Load += new System.EventHandler(this.FrmSimpleSelPay_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvData;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTargetDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOrderersName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDepositDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCash;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBill;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAdjust;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDepositAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNote;
        private System.Windows.Forms.Button btnEnd;
    }
}
