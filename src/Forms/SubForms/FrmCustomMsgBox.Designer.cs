namespace ProcessManagement.Forms.SubForms
{
    partial class FrmCustomMsgBox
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
            this.lblType2_1 = new System.Windows.Forms.Label();
            this.lblType2_2 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblType2_1
            // 
            this.lblType2_1.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblType2_1.Location = new System.Drawing.Point(10, 15);
            this.lblType2_1.Name = "lblType2_1";
            this.lblType2_1.Size = new System.Drawing.Size(400, 30);
            this.lblType2_1.TabIndex = 0;
            this.lblType2_1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblType2_2
            // 
            this.lblType2_2.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblType2_2.Location = new System.Drawing.Point(10, 50);
            this.lblType2_2.Name = "lblType2_2";
            this.lblType2_2.Size = new System.Drawing.Size(400, 30);
            this.lblType2_2.TabIndex = 1;
            this.lblType2_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Green;
            this.btnOK.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(290, 95);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(120, 30);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "Ｏ　Ｋ";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmCustomMsgBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(420, 135);
            this.Controls.Add(this.lblType2_1);
            this.Controls.Add(this.lblType2_2);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCustomMsgBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "確　認";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblType2_1;
        private System.Windows.Forms.Label lblType2_2;
        private System.Windows.Forms.Button btnOK;
    }
}
