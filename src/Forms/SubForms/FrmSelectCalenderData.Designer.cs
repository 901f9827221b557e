namespace ProcessManagement.Forms.SubForms
{
    partial class FrmSelectCalenderData
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.calDataDate = new System.Windows.Forms.MonthCalendar();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // calDataDate
            // 
            this.calDataDate.Location = new System.Drawing.Point(10, 10);
            this.calDataDate.MaxSelectionCount = 1;
            this.calDataDate.TabIndex = 0;
            this.calDataDate.Name = "calDataDate";
            this.calDataDate.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.calDataDate_DateSelected);
            // 
            // btnSelect
            // 
            this.btnSelect.BackColor = System.Drawing.Color.Green;
            this.btnSelect.ForeColor = System.Drawing.Color.White;
            this.btnSelect.Location = new System.Drawing.Point(10, 200);
            this.btnSelect.Size = new System.Drawing.Size(110, 30);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "決\u3000定";
            this.btnSelect.UseVisualStyleBackColor = false;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(130, 200);
            this.btnEnd.Size = new System.Drawing.Size(110, 30);
            this.btnEnd.TabIndex = 2;
            this.btnEnd.Text = "終\u3000了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // FrmSelectCalenderData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.SeaGreen;
            this.ClientSize = new System.Drawing.Size(250, 240);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "カレンダー";
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.calDataDate);
            this.Name = "FrmSelectCalenderData";
            this.Load += new System.EventHandler(this.FrmSelectCalenderData_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MonthCalendar calDataDate;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Button btnEnd;
    }
}
