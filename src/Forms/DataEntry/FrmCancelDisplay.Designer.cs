namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmCancelDisplay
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
            this.colRemoveDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOrderNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRequestMonth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRequestTotalAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPersonName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRemoveComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.colRemoveDate,
            this.colOrderNo,
            this.colRequestMonth,
            this.colRequestTotalAmount,
            this.colPersonName,
            this.colRemoveComment});
            this.dgvData.Location = new System.Drawing.Point(10, 10);
            this.dgvData.MultiSelect = false;
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.RowTemplate.Height = 21;
            this.dgvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvData.Size = new System.Drawing.Size(680, 200);
            this.dgvData.TabIndex = 0;
            // 
            // colRemoveDate
            // 
            this.colRemoveDate.HeaderText = "取消日";
            this.colRemoveDate.Name = "colRemoveDate";
            this.colRemoveDate.Width = 90;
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
            this.colRequestMonth.Width = 90;
            // 
            // colRequestTotalAmount
            // 
            this.colRequestTotalAmount.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colRequestTotalAmount.HeaderText = "請求合計";
            this.colRequestTotalAmount.Name = "colRequestTotalAmount";
            this.colRequestTotalAmount.Width = 110;
            // 
            // colPersonName
            // 
            this.colPersonName.HeaderText = "取消者";
            this.colPersonName.Name = "colPersonName";
            this.colPersonName.Width = 100;
            // 
            // colRemoveComment
            // 
            this.colRemoveComment.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colRemoveComment.HeaderText = "取消理由";
            this.colRemoveComment.Name = "colRemoveComment";
            // 
            // btnEnd
            // 
            this.btnEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(570, 218);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.TabIndex = 1;
            this.btnEnd.Text = "閉じる";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // FrmCancelDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(700, 258);
            this.Controls.Add(this.dgvData);
            this.Controls.Add(this.btnEnd);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCancelDisplay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "請求取消一覧";
            this.Load += new System.EventHandler(this.FrmCancelDisplay_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvData;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRemoveDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOrderNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRequestMonth;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRequestTotalAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPersonName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRemoveComment;
        private System.Windows.Forms.Button btnEnd;
    }
}
