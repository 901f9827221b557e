namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmInputBillingList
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
            this.label1 = new System.Windows.Forms.Label();
            this.lblTargetDate = new System.Windows.Forms.Label();
            this.dgvData = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.colCompanyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFieldName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBillPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHighwPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHardwPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIndsWasteTax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.btnEnd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Size = new System.Drawing.Size(80, 22);
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Text = "対象月";
            this.label1.Name = "label1";
            // 
            // lblTargetDate
            // 
            this.lblTargetDate.BackColor = System.Drawing.Color.White;
            this.lblTargetDate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTargetDate.Location = new System.Drawing.Point(90, 10);
            this.lblTargetDate.Size = new System.Drawing.Size(120, 22);
            this.lblTargetDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTargetDate.Name = "lblTargetDate";
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AllowUserToResizeRows = false;
            this.dgvData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCompanyName,
            this.colFieldName,
            this.colBillPrice,
            this.colHighwPrice,
            this.colHardwPrice,
            this.colIndsWasteTax,
            this.colNote});
            this.dgvData.Location = new System.Drawing.Point(10, 40);
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.RowTemplate.Height = 21;
            this.dgvData.Size = new System.Drawing.Size(880, 380);
            this.dgvData.MultiSelect = false;
            this.dgvData.ReadOnly = true;
            this.dgvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvData.Name = "dgvData";
            // 
            // colCompanyName
            // 
            this.colCompanyName.HeaderText = "業者名";
            this.colCompanyName.Width = 180;
            this.colCompanyName.Name = "colCompanyName";
            // 
            // colFieldName
            // 
            this.colFieldName.HeaderText = "現場名";
            this.colFieldName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colFieldName.Name = "colFieldName";
            // 
            // colBillPrice
            // 
            this.colBillPrice.HeaderText = "請求金額";
            this.colBillPrice.Width = 100;
            this.colBillPrice.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colBillPrice.Name = "colBillPrice";
            // 
            // colHighwPrice
            // 
            this.colHighwPrice.HeaderText = "高速代";
            this.colHighwPrice.Width = 90;
            this.colHighwPrice.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colHighwPrice.Name = "colHighwPrice";
            // 
            // colHardwPrice
            // 
            this.colHardwPrice.HeaderText = "金物代";
            this.colHardwPrice.Width = 90;
            this.colHardwPrice.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colHardwPrice.Name = "colHardwPrice";
            // 
            // colIndsWasteTax
            // 
            this.colIndsWasteTax.HeaderText = "産廃税";
            this.colIndsWasteTax.Width = 90;
            this.colIndsWasteTax.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colIndsWasteTax.Name = "colIndsWasteTax";
            // 
            // colNote
            // 
            this.colNote.HeaderText = "備考";
            this.colNote.Width = 150;
            this.colNote.Name = "colNote";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(560, 430);
            this.label2.Size = new System.Drawing.Size(60, 22);
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Text = "合計";
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Name = "label2";
            // 
            // lblTotal
            // 
            this.lblTotal.BackColor = System.Drawing.Color.White;
            this.lblTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotal.Location = new System.Drawing.Point(620, 430);
            this.lblTotal.Size = new System.Drawing.Size(140, 22);
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotal.Name = "lblTotal";
            // 
            // btnEnd
            // 
            this.btnEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(770, 426);
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.Text = "閉じる";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            this.btnEnd.Name = "btnEnd";
            // 
            // FrmInputBillingList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(900, 466);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "FrmInputBillingList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ShowIcon = false;
            this.Text = "手入力請求一覧";
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTargetDate);
            this.Controls.Add(this.dgvData);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.btnEnd);
            this.Load += new System.EventHandler(this.FrmInputBillingList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblTargetDate;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvData;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompanyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFieldName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBillPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHighwPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHardwPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIndsWasteTax;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNote;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Button btnEnd;
    }
}
