namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmConstrSerarch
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
            this.lblPeriod = new System.Windows.Forms.Label();
            this.numPeriod = new System.Windows.Forms.NumericUpDown();
            this.lblPeriodUnit = new System.Windows.Forms.Label();
            this.chkAllData = new System.Windows.Forms.CheckBox();
            this.lblEstimateMonth = new System.Windows.Forms.Label();
            this.txtEstimateMonth = new System.Windows.Forms.TextBox();
            this.lblOrderer = new System.Windows.Forms.Label();
            this.txtOrderer = new System.Windows.Forms.TextBox();
            this.lblConstrName = new System.Windows.Forms.Label();
            this.txtConstrName = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numPeriod)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPeriod
            // 
            this.lblPeriod.ForeColor = System.Drawing.Color.White;
            this.lblPeriod.Location = new System.Drawing.Point(10, 12);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(110, 25);
            this.lblPeriod.TabIndex = 0;
            this.lblPeriod.Text = "営業期数";
            // 
            // numPeriod
            // 
            this.numPeriod.Location = new System.Drawing.Point(125, 10);
            this.numPeriod.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.numPeriod.Name = "numPeriod";
            this.numPeriod.Size = new System.Drawing.Size(80, 24);
            this.numPeriod.TabIndex = 1;
            // 
            // lblPeriodUnit
            // 
            this.lblPeriodUnit.ForeColor = System.Drawing.Color.White;
            this.lblPeriodUnit.Location = new System.Drawing.Point(210, 12);
            this.lblPeriodUnit.Name = "lblPeriodUnit";
            this.lblPeriodUnit.Size = new System.Drawing.Size(50, 25);
            this.lblPeriodUnit.TabIndex = 2;
            this.lblPeriodUnit.Text = "期";
            // 
            // chkAllData
            // 
            this.chkAllData.ForeColor = System.Drawing.Color.White;
            this.chkAllData.Location = new System.Drawing.Point(270, 12);
            this.chkAllData.Name = "chkAllData";
            this.chkAllData.Size = new System.Drawing.Size(150, 22);
            this.chkAllData.TabIndex = 3;
            this.chkAllData.Text = "全データ";
            this.chkAllData.CheckedChanged += new System.EventHandler(this.chkAllData_CheckedChanged);
            // 
            // lblEstimateMonth
            // 
            this.lblEstimateMonth.ForeColor = System.Drawing.Color.White;
            this.lblEstimateMonth.Location = new System.Drawing.Point(10, 47);
            this.lblEstimateMonth.Name = "lblEstimateMonth";
            this.lblEstimateMonth.Size = new System.Drawing.Size(110, 25);
            this.lblEstimateMonth.TabIndex = 4;
            this.lblEstimateMonth.Text = "見積提出月";
            // 
            // txtEstimateMonth
            // 
            this.txtEstimateMonth.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtEstimateMonth.Location = new System.Drawing.Point(125, 45);
            this.txtEstimateMonth.MaxLength = 7;
            this.txtEstimateMonth.Name = "txtEstimateMonth";
            this.txtEstimateMonth.Size = new System.Drawing.Size(100, 24);
            this.txtEstimateMonth.TabIndex = 5;
            // 
            // lblOrderer
            // 
            this.lblOrderer.ForeColor = System.Drawing.Color.White;
            this.lblOrderer.Location = new System.Drawing.Point(10, 82);
            this.lblOrderer.Name = "lblOrderer";
            this.lblOrderer.Size = new System.Drawing.Size(110, 25);
            this.lblOrderer.TabIndex = 6;
            this.lblOrderer.Text = "発注者";
            // 
            // txtOrderer
            // 
            this.txtOrderer.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtOrderer.Location = new System.Drawing.Point(125, 80);
            this.txtOrderer.Name = "txtOrderer";
            this.txtOrderer.Size = new System.Drawing.Size(300, 24);
            this.txtOrderer.TabIndex = 7;
            // 
            // lblConstrName
            // 
            this.lblConstrName.ForeColor = System.Drawing.Color.White;
            this.lblConstrName.Location = new System.Drawing.Point(10, 117);
            this.lblConstrName.Name = "lblConstrName";
            this.lblConstrName.Size = new System.Drawing.Size(110, 25);
            this.lblConstrName.TabIndex = 8;
            this.lblConstrName.Text = "工事名称";
            // 
            // txtConstrName
            // 
            this.txtConstrName.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtConstrName.Location = new System.Drawing.Point(125, 115);
            this.txtConstrName.Name = "txtConstrName";
            this.txtConstrName.Size = new System.Drawing.Size(300, 24);
            this.txtConstrName.TabIndex = 9;
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.Green;
            this.btnSearch.ForeColor = System.Drawing.Color.White;
            this.btnSearch.Location = new System.Drawing.Point(177, 155);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(120, 30);
            this.btnSearch.TabIndex = 10;
            this.btnSearch.Text = "検　索";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Blue;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(305, 155);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 30);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "中　止";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmConstrSerarch
            // 
            this.AcceptButton = this.btnSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(435, 195);
            this.Controls.Add(this.lblPeriod);
            this.Controls.Add(this.numPeriod);
            this.Controls.Add(this.lblPeriodUnit);
            this.Controls.Add(this.chkAllData);
            this.Controls.Add(this.lblEstimateMonth);
            this.Controls.Add(this.txtEstimateMonth);
            this.Controls.Add(this.lblOrderer);
            this.Controls.Add(this.txtOrderer);
            this.Controls.Add(this.lblConstrName);
            this.Controls.Add(this.txtConstrName);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConstrSerarch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "工事検索";
            this.Load += new System.EventHandler(this.FrmConstrSerarch_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numPeriod)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblPeriod;
        private System.Windows.Forms.NumericUpDown numPeriod;
        private System.Windows.Forms.Label lblPeriodUnit;
        private System.Windows.Forms.CheckBox chkAllData;
        private System.Windows.Forms.Label lblEstimateMonth;
        private System.Windows.Forms.TextBox txtEstimateMonth;
        private System.Windows.Forms.Label lblOrderer;
        private System.Windows.Forms.TextBox txtOrderer;
        private System.Windows.Forms.Label lblConstrName;
        private System.Windows.Forms.TextBox txtConstrName;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnCancel;
    }
}
