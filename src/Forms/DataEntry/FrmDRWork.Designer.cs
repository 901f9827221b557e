namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmDRWork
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
            this.lblPerson = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpMonth = new System.Windows.Forms.DateTimePicker();
            this.dgvDays = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWeek = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWorkKind = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConstructionCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActionResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWorkingComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDays)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 24);
            this.label1.Name = "label1";
            this.label1.Text = "社員";
            this.label1.AutoSize = true;
            // 
            // lblPerson
            // 
            this.lblPerson.Location = new System.Drawing.Point(70, 20);
            this.lblPerson.Name = "lblPerson";
            this.lblPerson.Size = new System.Drawing.Size(200, 22);
            this.lblPerson.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPerson.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(300, 24);
            this.label2.Name = "label2";
            this.label2.Text = "対象年月";
            this.label2.AutoSize = true;
            // 
            // dtpMonth
            // 
            this.dtpMonth.Location = new System.Drawing.Point(370, 20);
            this.dtpMonth.Name = "dtpMonth";
            this.dtpMonth.Size = new System.Drawing.Size(120, 19);
            this.dtpMonth.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpMonth.CustomFormat = "yyyy/MM";
            this.dtpMonth.ShowUpDown = true;
            // 
            // dgvDays
            // 
            this.dgvDays.AllowUserToAddRows = false;
            this.dgvDays.AllowUserToDeleteRows = false;
            this.dgvDays.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDays.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDate,
            this.colWeek,
            this.colWorkKind,
            this.colStartTime,
            this.colCompTime,
            this.colConstructionCode,
            this.colActionResult,
            this.colWorkingComment});
            this.dgvDays.RowHeadersVisible = false;
            this.dgvDays.Location = new System.Drawing.Point(20, 56);
            this.dgvDays.Name = "dgvDays";
            this.dgvDays.Size = new System.Drawing.Size(960, 560);
            // 
            // colDate
            // 
            this.colDate.HeaderText = "日付";
            this.colDate.Width = 60;
            this.colDate.ReadOnly = true;
            this.colDate.Name = "colDate";
            // 
            // colWeek
            // 
            this.colWeek.HeaderText = "曜日";
            this.colWeek.Width = 40;
            this.colWeek.ReadOnly = true;
            this.colWeek.Name = "colWeek";
            // 
            // colWorkKind
            // 
            this.colWorkKind.HeaderText = "出勤種類";
            this.colWorkKind.Width = 100;
            this.colWorkKind.Name = "colWorkKind";
            // 
            // colStartTime
            // 
            this.colStartTime.HeaderText = "開始";
            this.colStartTime.Width = 60;
            this.colStartTime.MaxInputLength = 5;
            this.colStartTime.Name = "colStartTime";
            // 
            // colCompTime
            // 
            this.colCompTime.HeaderText = "終了";
            this.colCompTime.Width = 60;
            this.colCompTime.MaxInputLength = 5;
            this.colCompTime.Name = "colCompTime";
            // 
            // colConstructionCode
            // 
            this.colConstructionCode.HeaderText = "工事コード";
            this.colConstructionCode.Width = 100;
            this.colConstructionCode.Name = "colConstructionCode";
            // 
            // colActionResult
            // 
            this.colActionResult.HeaderText = "作業内容";
            this.colActionResult.Width = 300;
            this.colActionResult.Name = "colActionResult";
            // 
            // colWorkingComment
            // 
            this.colWorkingComment.HeaderText = "コメント";
            this.colWorkingComment.Width = 200;
            this.colWorkingComment.Name = "colWorkingComment";
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.Location = new System.Drawing.Point(700, 630);
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Size = new System.Drawing.Size(130, 32);
            this.btnDataEntry.Text = "登　録";
            this.btnDataEntry.UseVisualStyleBackColor = true;
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.Location = new System.Drawing.Point(850, 630);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(130, 32);
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = true;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // FrmDRWork
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.dgvDays);
            this.Controls.Add(this.dtpMonth);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblPerson);
            this.Controls.Add(this.label1);
            this.Name = "FrmDRWork";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "出勤日報";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDRWork_FormClosing);
            this.Load += new System.EventHandler(this.FrmDRWork_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDays)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblPerson;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpMonth;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvDays;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWeek;
        private System.Windows.Forms.DataGridViewComboBoxColumn colWorkKind;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colConstructionCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActionResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWorkingComment;
        private System.Windows.Forms.Button btnDataEntry;
        private System.Windows.Forms.Button btnEnd;
    }
}
