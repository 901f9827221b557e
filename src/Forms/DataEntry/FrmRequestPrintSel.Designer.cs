namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmRequestPrintSel
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナによって生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblConstructionCode = new System.Windows.Forms.Label();
            this.lblConstructionName = new System.Windows.Forms.Label();
            this.dgvRequest = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.colSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colRequestMonth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOrderNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOrderersName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRequestAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInvoiceNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRequest)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 24);
            this.label1.Name = "label1";
            this.label1.Text = "工事";
            this.label1.AutoSize = true;
            // 
            // lblConstructionCode
            // 
            this.lblConstructionCode.Location = new System.Drawing.Point(70, 20);
            this.lblConstructionCode.Name = "lblConstructionCode";
            this.lblConstructionCode.Size = new System.Drawing.Size(110, 22);
            this.lblConstructionCode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblConstructionCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblConstructionName
            // 
            this.lblConstructionName.Location = new System.Drawing.Point(190, 20);
            this.lblConstructionName.Name = "lblConstructionName";
            this.lblConstructionName.Size = new System.Drawing.Size(500, 22);
            this.lblConstructionName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblConstructionName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvRequest
            // 
            this.dgvRequest.AllowUserToAddRows = false;
            this.dgvRequest.AllowUserToDeleteRows = false;
            this.dgvRequest.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRequest.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelect,
            this.colRequestMonth,
            this.colOrderNo,
            this.colOrderersName,
            this.colRequestAmount,
            this.colInvoiceNo});
            this.dgvRequest.RowHeadersVisible = false;
            this.dgvRequest.Location = new System.Drawing.Point(20, 56);
            this.dgvRequest.Name = "dgvRequest";
            this.dgvRequest.Size = new System.Drawing.Size(800, 400);
            // 
            // colSelect
            // 
            this.colSelect.HeaderText = "選択";
            this.colSelect.Width = 50;
            this.colSelect.Name = "colSelect";
            // 
            // colRequestMonth
            // 
            this.colRequestMonth.HeaderText = "請求月";
            this.colRequestMonth.Width = 80;
            this.colRequestMonth.ReadOnly = true;
            this.colRequestMonth.Name = "colRequestMonth";
            // 
            // colOrderNo
            // 
            this.colOrderNo.HeaderText = "請求回";
            this.colOrderNo.Width = 60;
            this.colOrderNo.ReadOnly = true;
            this.colOrderNo.Name = "colOrderNo";
            // 
            // colOrderersName
            // 
            this.colOrderersName.HeaderText = "請求先";
            this.colOrderersName.Width = 280;
            this.colOrderersName.ReadOnly = true;
            this.colOrderersName.Name = "colOrderersName";
            // 
            // colRequestAmount
            // 
            this.colRequestAmount.HeaderText = "請求金額";
            this.colRequestAmount.Width = 130;
            this.colRequestAmount.ReadOnly = true;
            this.colRequestAmount.Name = "colRequestAmount";
            // 
            // colInvoiceNo
            // 
            this.colInvoiceNo.HeaderText = "請求書番号";
            this.colInvoiceNo.Width = 110;
            this.colInvoiceNo.ReadOnly = true;
            this.colInvoiceNo.Name = "colInvoiceNo";
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(540, 475);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(130, 32);
            this.btnPrint.Text = "印　刷";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.Location = new System.Drawing.Point(690, 475);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(130, 32);
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = true;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // FrmRequestPrintSel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(840, 525);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.dgvRequest);
            this.Controls.Add(this.lblConstructionName);
            this.Controls.Add(this.lblConstructionCode);
            this.Controls.Add(this.label1);
            this.Name = "FrmRequestPrintSel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "請求書印刷";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRequestPrintSel_FormClosing);
            this.Load += new System.EventHandler(this.FrmRequestPrintSel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRequest)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblConstructionCode;
        private System.Windows.Forms.Label lblConstructionName;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvRequest;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRequestMonth;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOrderNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOrderersName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRequestAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInvoiceNo;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnEnd;
    }
}
