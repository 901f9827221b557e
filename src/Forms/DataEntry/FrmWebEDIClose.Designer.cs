namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmWebEDIClose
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
            this.lblStart = new System.Windows.Forms.Label();
            this.lblComp = new System.Windows.Forms.Label();
            this.lblPay = new System.Windows.Forms.Label();
            this.lblKind0 = new System.Windows.Forms.Label();
            this.lblKind1 = new System.Windows.Forms.Label();
            this.dtpStart0 = new System.Windows.Forms.DateTimePicker();
            this.dtpComp0 = new System.Windows.Forms.DateTimePicker();
            this.dtpPay0 = new System.Windows.Forms.DateTimePicker();
            this.dtpStart1 = new System.Windows.Forms.DateTimePicker();
            this.dtpComp1 = new System.Windows.Forms.DateTimePicker();
            this.dtpPay1 = new System.Windows.Forms.DateTimePicker();
            this.btnEntry = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(10, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(560, 25);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.Text = "業者入力期間の締め";
            // 
            // lblStart
            // 
            this.lblStart.ForeColor = System.Drawing.Color.White;
            this.lblStart.Location = new System.Drawing.Point(130, 43);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(140, 25);
            this.lblStart.TabIndex = 1;
            this.lblStart.Text = "入力開始日";
            // 
            // lblComp
            // 
            this.lblComp.ForeColor = System.Drawing.Color.White;
            this.lblComp.Location = new System.Drawing.Point(280, 43);
            this.lblComp.Name = "lblComp";
            this.lblComp.Size = new System.Drawing.Size(140, 25);
            this.lblComp.TabIndex = 2;
            this.lblComp.Text = "締　日";
            // 
            // lblPay
            // 
            this.lblPay.ForeColor = System.Drawing.Color.White;
            this.lblPay.Location = new System.Drawing.Point(430, 43);
            this.lblPay.Name = "lblPay";
            this.lblPay.Size = new System.Drawing.Size(140, 25);
            this.lblPay.TabIndex = 3;
            this.lblPay.Text = "支払予定日";
            // 
            // lblKind0
            // 
            this.lblKind0.ForeColor = System.Drawing.Color.White;
            this.lblKind0.Location = new System.Drawing.Point(10, 76);
            this.lblKind0.Name = "lblKind0";
            this.lblKind0.Size = new System.Drawing.Size(115, 25);
            this.lblKind0.TabIndex = 4;
            this.lblKind0.Text = "通常業者";
            // 
            // lblKind1
            // 
            this.lblKind1.ForeColor = System.Drawing.Color.White;
            this.lblKind1.Location = new System.Drawing.Point(10, 111);
            this.lblKind1.Name = "lblKind1";
            this.lblKind1.Size = new System.Drawing.Size(115, 25);
            this.lblKind1.TabIndex = 5;
            this.lblKind1.Text = "手間業者";
            // 
            // dtpStart0
            // 
            this.dtpStart0.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStart0.Location = new System.Drawing.Point(130, 75);
            this.dtpStart0.Name = "dtpStart0";
            this.dtpStart0.Size = new System.Drawing.Size(140, 24);
            this.dtpStart0.TabIndex = 6;
            // 
            // dtpComp0
            // 
            this.dtpComp0.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpComp0.Location = new System.Drawing.Point(280, 75);
            this.dtpComp0.Name = "dtpComp0";
            this.dtpComp0.Size = new System.Drawing.Size(140, 24);
            this.dtpComp0.TabIndex = 7;
            // 
            // dtpPay0
            // 
            this.dtpPay0.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpPay0.Location = new System.Drawing.Point(430, 75);
            this.dtpPay0.Name = "dtpPay0";
            this.dtpPay0.Size = new System.Drawing.Size(140, 24);
            this.dtpPay0.TabIndex = 8;
            // 
            // dtpStart1
            // 
            this.dtpStart1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStart1.Location = new System.Drawing.Point(130, 110);
            this.dtpStart1.Name = "dtpStart1";
            this.dtpStart1.Size = new System.Drawing.Size(140, 24);
            this.dtpStart1.TabIndex = 9;
            // 
            // dtpComp1
            // 
            this.dtpComp1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpComp1.Location = new System.Drawing.Point(280, 110);
            this.dtpComp1.Name = "dtpComp1";
            this.dtpComp1.Size = new System.Drawing.Size(140, 24);
            this.dtpComp1.TabIndex = 10;
            // 
            // dtpPay1
            // 
            this.dtpPay1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpPay1.Location = new System.Drawing.Point(430, 110);
            this.dtpPay1.Name = "dtpPay1";
            this.dtpPay1.Size = new System.Drawing.Size(140, 24);
            this.dtpPay1.TabIndex = 11;
            // 
            // btnEntry
            // 
            this.btnEntry.BackColor = System.Drawing.Color.Green;
            this.btnEntry.ForeColor = System.Drawing.Color.White;
            this.btnEntry.Location = new System.Drawing.Point(322, 150);
            this.btnEntry.Name = "btnEntry";
            this.btnEntry.Size = new System.Drawing.Size(120, 30);
            this.btnEntry.TabIndex = 12;
            this.btnEntry.Text = "登　録";
            this.btnEntry.UseVisualStyleBackColor = false;
            this.btnEntry.Click += new System.EventHandler(this.btnEntry_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(450, 150);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.TabIndex = 13;
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // FrmWebEDIClose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.CancelButton = this.btnEnd;
            this.ClientSize = new System.Drawing.Size(580, 190);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.lblComp);
            this.Controls.Add(this.lblPay);
            this.Controls.Add(this.lblKind0);
            this.Controls.Add(this.lblKind1);
            this.Controls.Add(this.dtpStart0);
            this.Controls.Add(this.dtpComp0);
            this.Controls.Add(this.dtpPay0);
            this.Controls.Add(this.dtpStart1);
            this.Controls.Add(this.dtpComp1);
            this.Controls.Add(this.dtpPay1);
            this.Controls.Add(this.btnEntry);
            this.Controls.Add(this.btnEnd);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWebEDIClose";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ＷＥＢＥＤＩ締め";
            this.Load += new System.EventHandler(this.FrmWebEDIClose_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.Label lblComp;
        private System.Windows.Forms.Label lblPay;
        private System.Windows.Forms.Label lblKind0;
        private System.Windows.Forms.Label lblKind1;
        private System.Windows.Forms.DateTimePicker dtpStart0;
        private System.Windows.Forms.DateTimePicker dtpComp0;
        private System.Windows.Forms.DateTimePicker dtpPay0;
        private System.Windows.Forms.DateTimePicker dtpStart1;
        private System.Windows.Forms.DateTimePicker dtpComp1;
        private System.Windows.Forms.DateTimePicker dtpPay1;
        private System.Windows.Forms.Button btnEntry;
        private System.Windows.Forms.Button btnEnd;
    }
}
