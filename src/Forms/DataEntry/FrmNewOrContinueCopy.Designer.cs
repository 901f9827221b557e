namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmNewOrContinueCopy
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
            this.lblSourceCode = new System.Windows.Forms.Label();
            this.lblSourceName = new System.Windows.Forms.Label();
            this.btnSelect = new System.Windows.Forms.Button();
            this.rdoNew = new System.Windows.Forms.RadioButton();
            this.rdoContinue = new System.Windows.Forms.RadioButton();
            this.chkEstimate = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 24);
            this.label1.Name = "label1";
            this.label1.Text = "複写元工事";
            this.label1.AutoSize = true;
            // 
            // lblSourceCode
            // 
            this.lblSourceCode.Location = new System.Drawing.Point(110, 20);
            this.lblSourceCode.Name = "lblSourceCode";
            this.lblSourceCode.Size = new System.Drawing.Size(110, 22);
            this.lblSourceCode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSourceCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSourceName
            // 
            this.lblSourceName.Location = new System.Drawing.Point(230, 20);
            this.lblSourceName.Name = "lblSourceName";
            this.lblSourceName.Size = new System.Drawing.Size(300, 22);
            this.lblSourceName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSourceName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(540, 18);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(80, 26);
            this.btnSelect.Text = "選　択";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // rdoNew
            // 
            this.rdoNew.Location = new System.Drawing.Point(110, 64);
            this.rdoNew.Name = "rdoNew";
            this.rdoNew.Size = new System.Drawing.Size(180, 20);
            this.rdoNew.Text = "新規工事として複写";
            // 
            // rdoContinue
            // 
            this.rdoContinue.Location = new System.Drawing.Point(300, 64);
            this.rdoContinue.Name = "rdoContinue";
            this.rdoContinue.Size = new System.Drawing.Size(230, 20);
            this.rdoContinue.Text = "継続工事（枝番）として複写";
            // 
            // chkEstimate
            // 
            this.chkEstimate.Location = new System.Drawing.Point(110, 96);
            this.chkEstimate.Name = "chkEstimate";
            this.chkEstimate.Size = new System.Drawing.Size(250, 20);
            this.chkEstimate.Text = "見積データも複写する";
            this.chkEstimate.Checked = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(360, 140);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(120, 32);
            this.btnOK.Text = "複　写";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(500, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 32);
            this.btnCancel.Text = "中　止";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmNewOrContinueCopy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(650, 195);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkEstimate);
            this.Controls.Add(this.rdoContinue);
            this.Controls.Add(this.rdoNew);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.lblSourceName);
            this.Controls.Add(this.lblSourceCode);
            this.Controls.Add(this.label1);
            this.Name = "FrmNewOrContinueCopy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "工事情報複写";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmNewOrContinueCopy_FormClosing);
            this.Load += new System.EventHandler(this.FrmNewOrContinueCopy_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSourceCode;
        private System.Windows.Forms.Label lblSourceName;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.RadioButton rdoNew;
        private System.Windows.Forms.RadioButton rdoContinue;
        private System.Windows.Forms.CheckBox chkEstimate;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
