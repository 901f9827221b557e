namespace ProcessManagement.Forms.SubForms
{
    partial class FrmQualificationDiag
    {
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbDivision = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.dgvQualification = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQualification)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Khaki;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Size = new System.Drawing.Size(480, 25);
            this.label1.Text = "資　格　選　択";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 45);
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Size = new System.Drawing.Size(100, 25);
            this.label2.Text = "資格区分";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.Name = "label2";
            this.label2.TabIndex = 1;
            // 
            // cmbDivision
            // 
            this.cmbDivision.Location = new System.Drawing.Point(115, 45);
            this.cmbDivision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDivision.Size = new System.Drawing.Size(370, 27);
            this.cmbDivision.Name = "cmbDivision";
            this.cmbDivision.TabIndex = 2;
            this.cmbDivision.SelectedIndexChanged += new System.EventHandler(this.cmbDivision_SelectedIndexChanged);
            // 
            // dgvQualification
            // 
            this.dgvQualification.AllowUserToAddRows = false;
            this.dgvQualification.AllowUserToDeleteRows = false;
            this.dgvQualification.AllowUserToResizeRows = false;
            this.dgvQualification.BackgroundColor = System.Drawing.Color.White;
            this.dgvQualification.ColumnHeadersHeight = 24;
            this.dgvQualification.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvQualification.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
            this.dgvQualification.RowHeadersVisible = false;
            this.dgvQualification.RowTemplate.Height = 21;
            this.dgvQualification.Size = new System.Drawing.Size(480, 300);
            this.dgvQualification.Location = new System.Drawing.Point(10, 80);
            this.dgvQualification.Name = "dgvQualification";
            this.dgvQualification.TabIndex = 3;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "選択";
            this.Column1.Name = "Column1";
            this.Column1.Width = 50;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "資格名";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 400;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "区分コード";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 60;
            this.Column3.Visible = false;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "資格コード";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column4.Width = 60;
            this.Column4.Visible = false;
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(240, 390);
            this.btnSelect.BackColor = System.Drawing.Color.Lime;
            this.btnSelect.Size = new System.Drawing.Size(120, 30);
            this.btnSelect.Text = "選　択";
            this.btnSelect.UseVisualStyleBackColor = false;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.TabIndex = 4;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.Location = new System.Drawing.Point(370, 390);
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.TabIndex = 5;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // FrmQualificationDiag
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(500, 430);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "資格選択";
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.dgvQualification);
            this.Controls.Add(this.cmbDivision);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "FrmQualificationDiag";
            this.Load += new System.EventHandler(this.FrmQualificationDiag_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvQualification)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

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

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbDivision;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvQualification;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Button btnEnd;
    }
}
