namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmPurchaseOrderPrint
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
            this.dgvOrder = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.colSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colSeqNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompanyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOrderPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCreateDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrintoutDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrder)).BeginInit();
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
            // dgvOrder
            // 
            this.dgvOrder.AllowUserToAddRows = false;
            this.dgvOrder.AllowUserToDeleteRows = false;
            this.dgvOrder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrder.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelect,
            this.colSeqNo,
            this.colCompanyName,
            this.colOrderPrice,
            this.colCreateDate,
            this.colPrintoutDate});
            this.dgvOrder.RowHeadersVisible = false;
            this.dgvOrder.Location = new System.Drawing.Point(20, 56);
            this.dgvOrder.Name = "dgvOrder";
            this.dgvOrder.Size = new System.Drawing.Size(800, 400);
            // 
            // colSelect
            // 
            this.colSelect.HeaderText = "選択";
            this.colSelect.Width = 50;
            this.colSelect.Name = "colSelect";
            // 
            // colSeqNo
            // 
            this.colSeqNo.HeaderText = "No";
            this.colSeqNo.Width = 50;
            this.colSeqNo.ReadOnly = true;
            this.colSeqNo.Name = "colSeqNo";
            // 
            // colCompanyName
            // 
            this.colCompanyName.HeaderText = "注文先";
            this.colCompanyName.Width = 300;
            this.colCompanyName.ReadOnly = true;
            this.colCompanyName.Name = "colCompanyName";
            // 
            // colOrderPrice
            // 
            this.colOrderPrice.HeaderText = "注文金額";
            this.colOrderPrice.Width = 130;
            this.colOrderPrice.ReadOnly = true;
            this.colOrderPrice.Name = "colOrderPrice";
            // 
            // colCreateDate
            // 
            this.colCreateDate.HeaderText = "作成日";
            this.colCreateDate.Width = 110;
            this.colCreateDate.ReadOnly = true;
            this.colCreateDate.Name = "colCreateDate";
            // 
            // colPrintoutDate
            // 
            this.colPrintoutDate.HeaderText = "印刷日";
            this.colPrintoutDate.Width = 110;
            this.colPrintoutDate.ReadOnly = true;
            this.colPrintoutDate.Name = "colPrintoutDate";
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
            // FrmPurchaseOrderPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(840, 525);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.dgvOrder);
            this.Controls.Add(this.lblConstructionName);
            this.Controls.Add(this.lblConstructionCode);
            this.Controls.Add(this.label1);
            this.Name = "FrmPurchaseOrderPrint";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "注文書印刷";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPurchaseOrderPrint_FormClosing);
            this.Load += new System.EventHandler(this.FrmPurchaseOrderPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrder)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblConstructionCode;
        private System.Windows.Forms.Label lblConstructionName;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvOrder;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSeqNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompanyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOrderPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCreateDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrintoutDate;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnEnd;
    }
}
