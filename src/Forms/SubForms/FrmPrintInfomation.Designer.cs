namespace ProcessManagement.Forms.SubForms
{
    partial class FrmPrintInfomation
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
            this.lblMonth = new System.Windows.Forms.Label();
            this.grpRange = new System.Windows.Forms.GroupBox();
            this.rdoAll = new System.Windows.Forms.RadioButton();
            this.rdoSelect = new System.Windows.Forms.RadioButton();
            this.lblDep = new System.Windows.Forms.Label();
            this.cmbDep = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.lblPerson = new System.Windows.Forms.Label();
            this.cmbPerson = new System.Windows.Forms.ComboBox();
            this.chkApproval = new System.Windows.Forms.CheckBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(10, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(420, 30);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "印　刷　条　件";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth
            // 
            this.lblMonth.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth.ForeColor = System.Drawing.Color.White;
            this.lblMonth.Location = new System.Drawing.Point(10, 40);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new System.Drawing.Size(420, 25);
            this.lblMonth.TabIndex = 1;
            // 
            // grpRange
            // 
            this.grpRange.Controls.Add(this.rdoAll);
            this.grpRange.Controls.Add(this.rdoSelect);
            this.grpRange.Controls.Add(this.lblDep);
            this.grpRange.Controls.Add(this.cmbDep);
            this.grpRange.Controls.Add(this.lblPerson);
            this.grpRange.Controls.Add(this.cmbPerson);
            this.grpRange.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.grpRange.ForeColor = System.Drawing.Color.White;
            this.grpRange.Location = new System.Drawing.Point(10, 70);
            this.grpRange.Name = "grpRange";
            this.grpRange.Size = new System.Drawing.Size(420, 120);
            this.grpRange.TabIndex = 2;
            this.grpRange.TabStop = false;
            this.grpRange.Text = "印刷範囲";
            // 
            // rdoAll
            // 
            this.rdoAll.Location = new System.Drawing.Point(15, 25);
            this.rdoAll.Name = "rdoAll";
            this.rdoAll.Size = new System.Drawing.Size(100, 24);
            this.rdoAll.TabIndex = 0;
            this.rdoAll.Text = "全　て";
            // 
            // rdoSelect
            // 
            this.rdoSelect.Location = new System.Drawing.Point(130, 25);
            this.rdoSelect.Name = "rdoSelect";
            this.rdoSelect.Size = new System.Drawing.Size(160, 24);
            this.rdoSelect.TabIndex = 1;
            this.rdoSelect.Text = "部署・担当者指定";
            this.rdoSelect.CheckedChanged += new System.EventHandler(this.rdoSelect_CheckedChanged);
            // 
            // lblDep
            // 
            this.lblDep.Location = new System.Drawing.Point(15, 56);
            this.lblDep.Name = "lblDep";
            this.lblDep.Size = new System.Drawing.Size(80, 25);
            this.lblDep.TabIndex = 2;
            this.lblDep.Text = "部　署";
            // 
            // cmbDep
            // 
            this.cmbDep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDep.Enabled = false;
            this.cmbDep.Location = new System.Drawing.Point(100, 55);
            this.cmbDep.Name = "cmbDep";
            this.cmbDep.Size = new System.Drawing.Size(300, 24);
            this.cmbDep.TabIndex = 3;
            this.cmbDep.SelectionChangeCommitted += new System.EventHandler(this.cmbDep_SelectionChangeCommitted);
            // 
            // lblPerson
            // 
            this.lblPerson.Location = new System.Drawing.Point(15, 86);
            this.lblPerson.Name = "lblPerson";
            this.lblPerson.Size = new System.Drawing.Size(80, 25);
            this.lblPerson.TabIndex = 4;
            this.lblPerson.Text = "担当者";
            // 
            // cmbPerson
            // 
            this.cmbPerson.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPerson.Enabled = false;
            this.cmbPerson.Location = new System.Drawing.Point(100, 85);
            this.cmbPerson.Name = "cmbPerson";
            this.cmbPerson.Size = new System.Drawing.Size(300, 24);
            this.cmbPerson.TabIndex = 5;
            // 
            // chkApproval
            // 
            this.chkApproval.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkApproval.ForeColor = System.Drawing.Color.White;
            this.chkApproval.Location = new System.Drawing.Point(25, 198);
            this.chkApproval.Name = "chkApproval";
            this.chkApproval.Size = new System.Drawing.Size(300, 24);
            this.chkApproval.TabIndex = 3;
            this.chkApproval.Text = "承認済データのみ";
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.Green;
            this.btnPrint.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnPrint.ForeColor = System.Drawing.Color.White;
            this.btnPrint.Location = new System.Drawing.Point(54, 232);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(120, 30);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Text = "印　刷";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Green;
            this.btnSave.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(182, 232);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(120, 30);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Excel保存";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Blue;
            this.btnCancel.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(310, 232);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 30);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "中　止";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmPrintInfomation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(440, 272);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblMonth);
            this.Controls.Add(this.grpRange);
            this.Controls.Add(this.chkApproval);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPrintInfomation";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "印刷条件";
            this.Load += new System.EventHandler(this.FrmPrintInfomation_Load);
            this.grpRange.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblMonth;
        private System.Windows.Forms.GroupBox grpRange;
        private System.Windows.Forms.RadioButton rdoAll;
        private System.Windows.Forms.RadioButton rdoSelect;
        private System.Windows.Forms.Label lblDep;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbDep;
        private System.Windows.Forms.Label lblPerson;
        private System.Windows.Forms.ComboBox cmbPerson;
        private System.Windows.Forms.CheckBox chkApproval;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
