namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmCostCalculation
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblConstructionCode = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblConstructionTimes = new System.Windows.Forms.Label();
            this.dgvCalc = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTotalPrice = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblPriceValue = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblPercent = new System.Windows.Forms.Label();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalc)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 23);
            this.label1.Text = "工事番号";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblConstructionCode
            // 
            this.lblConstructionCode.BackColor = System.Drawing.Color.White;
            this.lblConstructionCode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblConstructionCode.Location = new System.Drawing.Point(95, 10);
            this.lblConstructionCode.Name = "lblConstructionCode";
            this.lblConstructionCode.Size = new System.Drawing.Size(120, 23);
            this.lblConstructionCode.Text = "";
            this.lblConstructionCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(230, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 23);
            this.label2.Text = "工　期";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblConstructionTimes
            // 
            this.lblConstructionTimes.BackColor = System.Drawing.Color.White;
            this.lblConstructionTimes.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblConstructionTimes.Location = new System.Drawing.Point(315, 10);
            this.lblConstructionTimes.Name = "lblConstructionTimes";
            this.lblConstructionTimes.Size = new System.Drawing.Size(80, 23);
            this.lblConstructionTimes.Text = "";
            this.lblConstructionTimes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgvCalc
            // 
            this.dgvCalc.AllowUserToAddRows = false;
            this.dgvCalc.AllowUserToDeleteRows = false;
            this.dgvCalc.AllowUserToResizeRows = false;
            this.dgvCalc.BackgroundColor = System.Drawing.Color.White;
            this.dgvCalc.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7});
            this.dgvCalc.Location = new System.Drawing.Point(10, 42);
            this.dgvCalc.Name = "dgvCalc";
            this.dgvCalc.RowHeadersVisible = false;
            this.dgvCalc.Size = new System.Drawing.Size(720, 100);
            this.dgvCalc.TabIndex = 1;
            this.dgvCalc.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCalc_CellEndEdit);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "項　目";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 110;
            // 
            // Column2
            // 
            this.Column2.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.Column2.HeaderText = "対象額";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 130;
            // 
            // Column3
            // 
            this.Column3.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.Column3.HeaderText = "算出率(％)";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 85;
            // 
            // Column4
            // 
            this.Column4.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.Column4.HeaderText = "上限率(％)";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column4.Width = 85;
            // 
            // Column5
            // 
            this.Column5.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.Column5.HeaderText = "下限率(％)";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column5.Width = 85;
            // 
            // Column6
            // 
            this.Column6.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.Column6.HeaderText = "採用率(％)";
            this.Column6.Name = "Column6";
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column6.Width = 85;
            // 
            // Column7
            // 
            this.Column7.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight };
            this.Column7.HeaderText = "金　額";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column7.Width = 130;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 152);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 23);
            this.label3.Text = "工事価格";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalPrice
            // 
            this.lblTotalPrice.BackColor = System.Drawing.Color.White;
            this.lblTotalPrice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotalPrice.Location = new System.Drawing.Point(95, 152);
            this.lblTotalPrice.Name = "lblTotalPrice";
            this.lblTotalPrice.Size = new System.Drawing.Size(130, 23);
            this.lblTotalPrice.Text = "";
            this.lblTotalPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(230, 152);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 23);
            this.label4.Text = "発注予定金額";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPriceValue
            // 
            this.lblPriceValue.BackColor = System.Drawing.Color.White;
            this.lblPriceValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPriceValue.Location = new System.Drawing.Point(335, 152);
            this.lblPriceValue.Name = "lblPriceValue";
            this.lblPriceValue.Size = new System.Drawing.Size(130, 23);
            this.lblPriceValue.Text = "";
            this.lblPriceValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(470, 152);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 23);
            this.label5.Text = "差異率(％)";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPercent
            // 
            this.lblPercent.BackColor = System.Drawing.Color.White;
            this.lblPercent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPercent.Location = new System.Drawing.Point(555, 152);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(80, 23);
            this.lblPercent.Text = "";
            this.lblPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.Location = new System.Drawing.Point(500, 188);
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Size = new System.Drawing.Size(110, 30);
            this.btnDataEntry.Text = "確　定";
            this.btnDataEntry.UseVisualStyleBackColor = true;
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.Location = new System.Drawing.Point(620, 188);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(110, 30);
            this.btnEnd.Text = "閉じる";
            this.btnEnd.UseVisualStyleBackColor = true;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // FrmCostCalculation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ClientSize = new System.Drawing.Size(740, 228);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblConstructionCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblConstructionTimes);
            this.Controls.Add(this.dgvCalc);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblTotalPrice);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblPriceValue);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblPercent);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.btnEnd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCostCalculation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "共通仮設計算書";
            this.Load += new System.EventHandler(this.FrmCostCalculation_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalc)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblConstructionCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblConstructionTimes;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvCalc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblTotalPrice;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblPriceValue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblPercent;
        private System.Windows.Forms.Button btnDataEntry;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
    }
}
