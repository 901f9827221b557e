using ProcessManagement.Forms.CustomControls;
namespace ProcessManagement.Forms.SubForms
{
	partial class FrmMessageBoardReader
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージリソースを破棄する場合 true、破棄しない場合は false です。</param>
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.btnDataEntry = new System.Windows.Forms.Button();
			this.btnEnd = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.btnDelete = new System.Windows.Forms.Button();
			this.lblLinkCode = new System.Windows.Forms.Label();
			this.lblLinkType = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.lstRecipient = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblWriter = new System.Windows.Forms.Label();
			this.linklblValue = new System.Windows.Forms.LinkLabel();
			this.label3 = new System.Windows.Forms.Label();
			this.lblLinkLine = new System.Windows.Forms.Label();
			this.lblComent = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.btnPA = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.lblWriteDate = new System.Windows.Forms.Label();
			this.dgvAllDisplay = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnHelp = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgvAllDisplay)).BeginInit();
			this.SuspendLayout();
			// 
			// btnDataEntry
			// 
			this.btnDataEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDataEntry.BackColor = System.Drawing.Color.Green;
			this.btnDataEntry.ForeColor = System.Drawing.Color.White;
			this.btnDataEntry.Location = new System.Drawing.Point(924, 502);
			this.btnDataEntry.Name = "btnDataEntry";
			this.btnDataEntry.Size = new System.Drawing.Size(120, 30);
			this.btnDataEntry.TabIndex = 4;
			this.btnDataEntry.Text = "返　信";
			this.btnDataEntry.UseVisualStyleBackColor = false;
			this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
			// 
			// btnEnd
			// 
			this.btnEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEnd.BackColor = System.Drawing.Color.Blue;
			this.btnEnd.ForeColor = System.Drawing.Color.White;
			this.btnEnd.Location = new System.Drawing.Point(1050, 502);
			this.btnEnd.Name = "btnEnd";
			this.btnEnd.Size = new System.Drawing.Size(120, 30);
			this.btnEnd.TabIndex = 5;
			this.btnEnd.Text = "終　了";
			this.btnEnd.UseVisualStyleBackColor = false;
			this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(340, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(500, 20);
			this.label1.TabIndex = 6;
			this.label1.Text = "掲示板データ";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.BackColor = System.Drawing.Color.Red;
			this.btnDelete.ForeColor = System.Drawing.Color.White;
			this.btnDelete.Location = new System.Drawing.Point(798, 502);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(120, 30);
			this.btnDelete.TabIndex = 10;
			this.btnDelete.TabStop = false;
			this.btnDelete.Text = "削　除";
			this.btnDelete.UseVisualStyleBackColor = false;
			this.btnDelete.Visible = false;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// lblLinkCode
			// 
			this.lblLinkCode.BackColor = System.Drawing.Color.White;
			this.lblLinkCode.Location = new System.Drawing.Point(8, 505);
			this.lblLinkCode.Name = "lblLinkCode";
			this.lblLinkCode.Size = new System.Drawing.Size(119, 16);
			this.lblLinkCode.TabIndex = 11;
			this.lblLinkCode.Visible = false;
			// 
			// lblLinkType
			// 
			this.lblLinkType.BackColor = System.Drawing.Color.White;
			this.lblLinkType.Location = new System.Drawing.Point(127, 509);
			this.lblLinkType.Name = "lblLinkType";
			this.lblLinkType.Size = new System.Drawing.Size(119, 16);
			this.lblLinkType.TabIndex = 11;
			this.lblLinkType.Visible = false;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.White;
			this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTitle.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblTitle.Location = new System.Drawing.Point(8, 53);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(1160, 20);
			this.lblTitle.TabIndex = 12;
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMessage
			// 
			this.txtMessage.BackColor = System.Drawing.Color.White;
			this.txtMessage.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtMessage.ImeMode = System.Windows.Forms.ImeMode.On;
			this.txtMessage.Location = new System.Drawing.Point(8, 308);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ReadOnly = true;
			this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMessage.Size = new System.Drawing.Size(1160, 190);
			this.txtMessage.TabIndex = 15;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.RoyalBlue;
			this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label5.Location = new System.Drawing.Point(8, 28);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(120, 25);
			this.label5.TabIndex = 16;
			this.label5.Text = "伝言タイトル";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lstRecipient
			// 
			this.lstRecipient.FormattingEnabled = true;
			this.lstRecipient.ItemHeight = 16;
			this.lstRecipient.Location = new System.Drawing.Point(8, 159);
			this.lstRecipient.Name = "lstRecipient";
			this.lstRecipient.Size = new System.Drawing.Size(350, 84);
			this.lstRecipient.TabIndex = 14;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.RoyalBlue;
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2.Location = new System.Drawing.Point(8, 134);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 25);
			this.label2.TabIndex = 17;
			this.label2.Text = "対象者";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.RoyalBlue;
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label4.Location = new System.Drawing.Point(8, 81);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(120, 25);
			this.label4.TabIndex = 18;
			this.label4.Text = "書込み者";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblWriter
			// 
			this.lblWriter.BackColor = System.Drawing.Color.White;
			this.lblWriter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblWriter.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblWriter.Location = new System.Drawing.Point(8, 106);
			this.lblWriter.Name = "lblWriter";
			this.lblWriter.Size = new System.Drawing.Size(350, 20);
			this.lblWriter.TabIndex = 13;
			this.lblWriter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// linklblValue
			// 
			this.linklblValue.BackColor = System.Drawing.Color.DeepSkyBlue;
			this.linklblValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.linklblValue.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.linklblValue.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			this.linklblValue.LinkColor = System.Drawing.Color.White;
			this.linklblValue.Location = new System.Drawing.Point(190, 250);
			this.linklblValue.Name = "linklblValue";
			this.linklblValue.Size = new System.Drawing.Size(976, 25);
			this.linklblValue.TabIndex = 22;
			this.linklblValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linklblValue.Visible = false;
			this.linklblValue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklblValue_LinkClicked);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.RoyalBlue;
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.Location = new System.Drawing.Point(8, 283);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 25);
			this.label3.TabIndex = 19;
			this.label3.Text = "伝言内容";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblLinkLine
			// 
			this.lblLinkLine.BackColor = System.Drawing.Color.DeepSkyBlue;
			this.lblLinkLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblLinkLine.Location = new System.Drawing.Point(8, 250);
			this.lblLinkLine.Name = "lblLinkLine";
			this.lblLinkLine.Size = new System.Drawing.Size(174, 25);
			this.lblLinkLine.TabIndex = 20;
			this.lblLinkLine.Text = "該当工事";
			this.lblLinkLine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblLinkLine.Visible = false;
			// 
			// lblComent
			// 
			this.lblComent.BackColor = System.Drawing.Color.Transparent;
			this.lblComent.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblComent.ForeColor = System.Drawing.Color.Red;
			this.lblComent.Location = new System.Drawing.Point(190, 283);
			this.lblComent.Name = "lblComent";
			this.lblComent.Size = new System.Drawing.Size(560, 25);
			this.lblComent.TabIndex = 21;
			this.lblComent.Text = "※上記の該当工事名をクリックすると工事情報・関連画面へ飛びます。";
			this.lblComent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblComent.Visible = false;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.RoyalBlue;
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label6.Location = new System.Drawing.Point(708, 81);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(120, 25);
			this.label6.TabIndex = 18;
			this.label6.Text = "閲覧者履歴";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnPA
			// 
			this.btnPA.BackColor = System.Drawing.Color.DimGray;
			this.btnPA.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnPA.ForeColor = System.Drawing.Color.White;
			this.btnPA.Location = new System.Drawing.Point(988, 3);
			this.btnPA.Name = "btnPA";
			this.btnPA.Size = new System.Drawing.Size(150, 30);
			this.btnPA.TabIndex = 10;
			this.btnPA.TabStop = false;
			this.btnPA.Text = "期限チェック解除";
			this.btnPA.UseVisualStyleBackColor = false;
			this.btnPA.Visible = false;
			this.btnPA.Click += new System.EventHandler(this.btnPA_Click);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.RoyalBlue;
			this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label7.Location = new System.Drawing.Point(374, 81);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(120, 25);
			this.label7.TabIndex = 37;
			this.label7.Text = "書込み日時";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblWriteDate
			// 
			this.lblWriteDate.BackColor = System.Drawing.Color.White;
			this.lblWriteDate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblWriteDate.Font = new System.Drawing.Font("Century", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblWriteDate.Location = new System.Drawing.Point(374, 106);
			this.lblWriteDate.Name = "lblWriteDate";
			this.lblWriteDate.Size = new System.Drawing.Size(250, 20);
			this.lblWriteDate.TabIndex = 38;
			this.lblWriteDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dgvAllDisplay
			// 
			this.dgvAllDisplay.AllowUserToAddRows = false;
			this.dgvAllDisplay.AllowUserToDeleteRows = false;
			this.dgvAllDisplay.AllowUserToResizeColumns = false;
			this.dgvAllDisplay.AllowUserToResizeRows = false;
			this.dgvAllDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.dgvAllDisplay.BackgroundColor = System.Drawing.Color.White;
			this.dgvAllDisplay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvAllDisplay.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvAllDisplay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvAllDisplay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
			this.dgvAllDisplay.Location = new System.Drawing.Point(708, 106);
			this.dgvAllDisplay.Name = "dgvAllDisplay";
			this.dgvAllDisplay.RowHeadersVisible = false;
			this.dgvAllDisplay.RowHeadersWidth = 20;
			this.dgvAllDisplay.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dgvAllDisplay.RowTemplate.Height = 21;
			this.dgvAllDisplay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dgvAllDisplay.Size = new System.Drawing.Size(460, 132);
			this.dgvAllDisplay.TabIndex = 36;
			// 
			// Column1
			// 
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.Column1.DefaultCellStyle = dataGridViewCellStyle2;
			this.Column1.Frozen = true;
			this.Column1.HeaderText = "№";
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Column1.Width = 60;
			// 
			// Column2
			// 
			this.Column2.Frozen = true;
			this.Column2.HeaderText = "閲覧者名";
			this.Column2.Name = "Column2";
			this.Column2.ReadOnly = true;
			this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Column2.Width = 200;
			// 
			// Column3
			// 
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.Column3.DefaultCellStyle = dataGridViewCellStyle3;
			this.Column3.Frozen = true;
			this.Column3.HeaderText = "閲　覧　日";
			this.Column3.Name = "Column3";
			this.Column3.ReadOnly = true;
			this.Column3.Width = 180;
			// 
			// btnHelp
			// 
			this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnHelp.BackColor = System.Drawing.Color.Black;
			this.btnHelp.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnHelp.ForeColor = System.Drawing.Color.White;
			this.btnHelp.Location = new System.Drawing.Point(1149, 0);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(30, 30);
			this.btnHelp.TabIndex = 117;
			this.btnHelp.TabStop = false;
			this.btnHelp.Text = "？";
			this.btnHelp.UseVisualStyleBackColor = false;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// FrmMessageBoardReader
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(1180, 537);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.lblWriteDate);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.btnPA);
			this.Controls.Add(this.dgvAllDisplay);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.txtMessage);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.lstRecipient);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblWriter);
			this.Controls.Add(this.linklblValue);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lblLinkLine);
			this.Controls.Add(this.lblComent);
			this.Controls.Add(this.lblLinkType);
			this.Controls.Add(this.lblLinkCode);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnDataEntry);
			this.Controls.Add(this.btnEnd);
			this.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "FrmMessageBoardReader";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMessageBoardReader_FormClosing);
			this.Load += new System.EventHandler(this.FrmMessageBoardReader_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMessageBoardReader_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.dgvAllDisplay)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button btnDataEntry;
		private System.Windows.Forms.Button btnEnd;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Label lblLinkCode;
		private System.Windows.Forms.Label lblLinkType;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox txtMessage;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ListBox lstRecipient;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblWriter;
		private System.Windows.Forms.LinkLabel linklblValue;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblLinkLine;
		private System.Windows.Forms.Label lblComent;
		private System.Windows.Forms.Label label6;
		private DataGridViewEX dgvAllDisplay;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
		private System.Windows.Forms.Button btnPA;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label lblWriteDate;
		private System.Windows.Forms.Button btnHelp;
	}
}
