namespace ProcessManagement.Forms.Master
{
    partial class FrmAppRouteCopy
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
            this.lblSrcDepartment = new System.Windows.Forms.Label();
            this.lblSrcApproval = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbDepartment = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.cmbApproval = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Khaki;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Size = new System.Drawing.Size(520, 25);
            this.label1.Text = "承　認　経　路　複　写";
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
            this.label2.Text = "複写元";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.Name = "label2";
            this.label2.TabIndex = 1;
            // 
            // lblSrcDepartment
            // 
            this.lblSrcDepartment.Location = new System.Drawing.Point(115, 45);
            this.lblSrcDepartment.BackColor = System.Drawing.Color.White;
            this.lblSrcDepartment.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSrcDepartment.Size = new System.Drawing.Size(200, 25);
            this.lblSrcDepartment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSrcDepartment.Name = "lblSrcDepartment";
            this.lblSrcDepartment.TabIndex = 2;
            // 
            // lblSrcApproval
            // 
            this.lblSrcApproval.Location = new System.Drawing.Point(320, 45);
            this.lblSrcApproval.BackColor = System.Drawing.Color.White;
            this.lblSrcApproval.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSrcApproval.Size = new System.Drawing.Size(200, 25);
            this.lblSrcApproval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSrcApproval.Name = "lblSrcApproval";
            this.lblSrcApproval.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 80);
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Size = new System.Drawing.Size(100, 25);
            this.label3.Text = "複写先";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            // 
            // cmbDepartment
            // 
            this.cmbDepartment.Location = new System.Drawing.Point(115, 80);
            this.cmbDepartment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDepartment.Size = new System.Drawing.Size(200, 27);
            this.cmbDepartment.Name = "cmbDepartment";
            this.cmbDepartment.TabIndex = 5;
            // 
            // cmbApproval
            // 
            this.cmbApproval.Location = new System.Drawing.Point(320, 80);
            this.cmbApproval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbApproval.Size = new System.Drawing.Size(200, 27);
            this.cmbApproval.Name = "cmbApproval";
            this.cmbApproval.TabIndex = 6;
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(270, 125);
            this.btnCopy.BackColor = System.Drawing.Color.Lime;
            this.btnCopy.Size = new System.Drawing.Size(120, 30);
            this.btnCopy.Text = "複　写";
            this.btnCopy.UseVisualStyleBackColor = false;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.TabIndex = 7;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.Location = new System.Drawing.Point(400, 125);
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.TabIndex = 8;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // FrmAppRouteCopy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(540, 170);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "承認経路複写";
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.cmbApproval);
            this.Controls.Add(this.cmbDepartment);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblSrcApproval);
            this.Controls.Add(this.lblSrcDepartment);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "FrmAppRouteCopy";
            this.Load += new System.EventHandler(this.FrmAppRouteCopy_Load);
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
        private System.Windows.Forms.Label lblSrcDepartment;
        private System.Windows.Forms.Label lblSrcApproval;
        private System.Windows.Forms.Label label3;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbDepartment;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbApproval;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.Button btnEnd;
    }
}
