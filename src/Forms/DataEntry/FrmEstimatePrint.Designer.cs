namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmEstimatePrint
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
            this.dgvEstimate = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.colLineCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpecName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPriceValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEstimate)).BeginInit();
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
            // dgvEstimate
            // 
            this.dgvEstimate.AllowUserToAddRows = false;
            this.dgvEstimate.AllowUserToDeleteRows = false;
            this.dgvEstimate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEstimate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLineCount,
            this.colItemName,
            this.colSpecName,
            this.colPriceValue,
            this.colNote});
            this.dgvEstimate.RowHeadersVisible = false;
            this.dgvEstimate.Location = new System.Drawing.Point(20, 56);
            this.dgvEstimate.Name = "dgvEstimate";
            this.dgvEstimate.Size = new System.Drawing.Size(900, 440);
            this.dgvEstimate.ReadOnly = true;
            // 
            // colLineCount
            // 
            this.colLineCount.HeaderText = "No";
            this.colLineCount.Width = 50;
            this.colLineCount.Name = "colLineCount";
            // 
            // colItemName
            // 
            this.colItemName.HeaderText = "名称";
            this.colItemName.Width = 250;
            this.colItemName.Name = "colItemName";
            // 
            // colSpecName
            // 
            this.colSpecName.HeaderText = "仕様";
            this.colSpecName.Width = 250;
            this.colSpecName.Name = "colSpecName";
            // 
            // colPriceValue
            // 
            this.colPriceValue.HeaderText = "金額";
            this.colPriceValue.Width = 120;
            this.colPriceValue.Name = "colPriceValue";
            // 
            // colNote
            // 
            this.colNote.HeaderText = "備考";
            this.colNote.Width = 200;
            this.colNote.Name = "colNote";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(620, 514);
            this.label2.Name = "label2";
            this.label2.Text = "見積金額合計";
            this.label2.AutoSize = true;
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new System.Drawing.Point(720, 510);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(200, 22);
            this.lblTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(640, 550);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(130, 32);
            this.btnPrint.Text = "印　刷";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.Location = new System.Drawing.Point(790, 550);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(130, 32);
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = true;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // FrmEstimatePrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(940, 600);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgvEstimate);
            this.Controls.Add(this.lblConstructionName);
            this.Controls.Add(this.lblConstructionCode);
            this.Controls.Add(this.label1);
            this.Name = "FrmEstimatePrint";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "積算見積書印刷";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmEstimatePrint_FormClosing);
            this.Load += new System.EventHandler(this.FrmEstimatePrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEstimate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblConstructionCode;
        private System.Windows.Forms.Label lblConstructionName;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvEstimate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLineCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpecName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPriceValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNote;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnEnd;
    }
}
