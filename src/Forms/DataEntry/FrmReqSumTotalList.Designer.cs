namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmReqSumTotalList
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
            this.lblTargetMonth = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblLabourkind = new System.Windows.Forms.Label();
            this.dgvData = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.colCompanyCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompanyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTaxValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTaxIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCnstrPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayPlansDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.btnCsvOutput = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Size = new System.Drawing.Size(70, 22);
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Text = "対象月";
            this.label1.Name = "label1";
            // 
            // lblTargetMonth
            // 
            this.lblTargetMonth.BackColor = System.Drawing.Color.White;
            this.lblTargetMonth.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTargetMonth.Location = new System.Drawing.Point(80, 10);
            this.lblTargetMonth.Size = new System.Drawing.Size(120, 22);
            this.lblTargetMonth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTargetMonth.Name = "lblTargetMonth";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(220, 10);
            this.label2.Size = new System.Drawing.Size(50, 22);
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Text = "区分";
            this.label2.Name = "label2";
            // 
            // lblLabourkind
            // 
            this.lblLabourkind.BackColor = System.Drawing.Color.White;
            this.lblLabourkind.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabourkind.Location = new System.Drawing.Point(270, 10);
            this.lblLabourkind.Size = new System.Drawing.Size(80, 22);
            this.lblLabourkind.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLabourkind.Name = "lblLabourkind";
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AllowUserToResizeRows = false;
            this.dgvData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCompanyCode,
            this.colCompanyName,
            this.colPayValue,
            this.colTaxValue,
            this.colTaxIn,
            this.colCnstrPrice,
            this.colPayPlansDate});
            this.dgvData.Location = new System.Drawing.Point(10, 40);
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.RowTemplate.Height = 21;
            this.dgvData.Size = new System.Drawing.Size(880, 380);
            this.dgvData.MultiSelect = false;
            this.dgvData.ReadOnly = true;
            this.dgvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvData.Name = "dgvData";
            // 
            // colCompanyCode
            // 
            this.colCompanyCode.HeaderText = "業者コード";
            this.colCompanyCode.Width = 80;
            this.colCompanyCode.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colCompanyCode.Name = "colCompanyCode";
            // 
            // colCompanyName
            // 
            this.colCompanyName.HeaderText = "業者名";
            this.colCompanyName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colCompanyName.Name = "colCompanyName";
            // 
            // colPayValue
            // 
            this.colPayValue.HeaderText = "支払額（税抜）";
            this.colPayValue.Width = 120;
            this.colPayValue.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colPayValue.Name = "colPayValue";
            // 
            // colTaxValue
            // 
            this.colTaxValue.HeaderText = "消費税";
            this.colTaxValue.Width = 100;
            this.colTaxValue.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colTaxValue.Name = "colTaxValue";
            // 
            // colTaxIn
            // 
            this.colTaxIn.HeaderText = "支払額（税込）";
            this.colTaxIn.Width = 120;
            this.colTaxIn.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colTaxIn.Name = "colTaxIn";
            // 
            // colCnstrPrice
            // 
            this.colCnstrPrice.HeaderText = "協力金";
            this.colCnstrPrice.Width = 100;
            this.colCnstrPrice.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colCnstrPrice.Name = "colCnstrPrice";
            // 
            // colPayPlansDate
            // 
            this.colPayPlansDate.HeaderText = "支払予定日";
            this.colPayPlansDate.Width = 100;
            this.colPayPlansDate.Name = "colPayPlansDate";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(430, 430);
            this.label3.Size = new System.Drawing.Size(60, 22);
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.Text = "合計";
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Name = "label3";
            // 
            // lblTotal
            // 
            this.lblTotal.BackColor = System.Drawing.Color.White;
            this.lblTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotal.Location = new System.Drawing.Point(490, 430);
            this.lblTotal.Size = new System.Drawing.Size(140, 22);
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotal.Name = "lblTotal";
            // 
            // btnCsvOutput
            // 
            this.btnCsvOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCsvOutput.BackColor = System.Drawing.Color.Green;
            this.btnCsvOutput.ForeColor = System.Drawing.Color.White;
            this.btnCsvOutput.Location = new System.Drawing.Point(642, 426);
            this.btnCsvOutput.Size = new System.Drawing.Size(120, 30);
            this.btnCsvOutput.Text = "CSV出力";
            this.btnCsvOutput.UseVisualStyleBackColor = false;
            this.btnCsvOutput.Click += new System.EventHandler(this.btnCsvOutput_Click);
            this.btnCsvOutput.Name = "btnCsvOutput";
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
            // FrmReqSumTotalList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(900, 466);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "FrmReqSumTotalList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ShowIcon = false;
            this.Text = "会社集計一覧";
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTargetMonth);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblLabourkind);
            this.Controls.Add(this.dgvData);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.btnCsvOutput);
            this.Controls.Add(this.btnEnd);
            this.Load += new System.EventHandler(this.FrmReqSumTotalList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblTargetMonth;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblLabourkind;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvData;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompanyCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompanyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTaxValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTaxIn;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCnstrPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayPlansDate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Button btnCsvOutput;
        private System.Windows.Forms.Button btnEnd;
    }
}
