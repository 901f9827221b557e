namespace ProcessManagement.Forms.Master
{
    partial class FrmSuppliers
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDataDelete = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblSuppliersCodelabel = new System.Windows.Forms.Label();
            this.lblSuppliersCode = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtInput01 = new System.Windows.Forms.TextBox();
            this.txtInput02 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtInput03 = new System.Windows.Forms.TextBox();
            this.btnSerchZip = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtInput04 = new System.Windows.Forms.TextBox();
            this.txtInput05 = new System.Windows.Forms.TextBox();
            this.txtInput09 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtInput06 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtInput07 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtInput08 = new System.Windows.Forms.TextBox();
            this.lblEditMode = new System.Windows.Forms.Label();
            this.btnDataSelect = new System.Windows.Forms.Button();
            this.btnDataLineEntry = new System.Windows.Forms.Button();
            this.btnDispDown = new System.Windows.Forms.Button();
            this.btnDispUp = new System.Windows.Forms.Button();
            this.dgvMaster = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnHelp = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.BackColor = System.Drawing.Color.Green;
            this.btnDataEntry.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDataEntry.ForeColor = System.Drawing.Color.White;
            this.btnDataEntry.Location = new System.Drawing.Point(838, 650);
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Size = new System.Drawing.Size(120, 30);
            this.btnDataEntry.TabIndex = 10;
            this.btnDataEntry.Text = "内容登録";
            this.btnDataEntry.UseVisualStyleBackColor = false;
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            this.btnDataEntry.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSuppliers_KeyDown);
            // 
            // btnEnd
            // 
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(1090, 650);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.TabIndex = 12;
            this.btnEnd.Text = "終\u3000了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            this.btnEnd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSuppliers_KeyDown);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(360, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(500, 20);
            this.label1.TabIndex = 5;
            this.label1.Text = "購\u3000入\u3000先\u3000登\u3000録\u3000画\u3000面";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDataDelete
            // 
            this.btnDataDelete.BackColor = System.Drawing.Color.Red;
            this.btnDataDelete.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDataDelete.ForeColor = System.Drawing.Color.White;
            this.btnDataDelete.Location = new System.Drawing.Point(964, 650);
            this.btnDataDelete.Name = "btnDataDelete";
            this.btnDataDelete.Size = new System.Drawing.Size(120, 30);
            this.btnDataDelete.TabIndex = 11;
            this.btnDataDelete.Text = "内容削除";
            this.btnDataDelete.UseVisualStyleBackColor = false;
            this.btnDataDelete.Click += new System.EventHandler(this.btnDataDelete_Click);
            this.btnDataDelete.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSuppliers_KeyDown);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 400F));
            this.tableLayoutPanel1.Controls.Add(this.lblSuppliersCodelabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblSuppliersCode, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtInput01, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtInput02, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtInput03, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnSerchZip, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label3, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label4, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.label10, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtInput04, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtInput05, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtInput09, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtInput06, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.label9, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.txtInput07, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.txtInput08, 1, 9);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(600, 100);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 10;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(610, 350);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblSuppliersCodelabel
            // 
            this.lblSuppliersCodelabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSuppliersCodelabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblSuppliersCodelabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSuppliersCodelabel.ForeColor = System.Drawing.Color.Black;
            this.lblSuppliersCodelabel.Location = new System.Drawing.Point(3, 2);
            this.lblSuppliersCodelabel.Name = "lblSuppliersCodelabel";
            this.lblSuppliersCodelabel.Size = new System.Drawing.Size(144, 25);
            this.lblSuppliersCodelabel.TabIndex = 23;
            this.lblSuppliersCodelabel.Text = "購入先コード";
            this.lblSuppliersCodelabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSuppliersCode
            // 
            this.lblSuppliersCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSuppliersCode.BackColor = System.Drawing.Color.White;
            this.lblSuppliersCode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSuppliersCode.ForeColor = System.Drawing.Color.Black;
            this.lblSuppliersCode.Location = new System.Drawing.Point(153, 3);
            this.lblSuppliersCode.Name = "lblSuppliersCode";
            this.lblSuppliersCode.Size = new System.Drawing.Size(84, 23);
            this.lblSuppliersCode.TabIndex = 24;
            this.lblSuppliersCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(3, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 25);
            this.label2.TabIndex = 30;
            this.label2.Text = "購入先名称";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtInput01
            // 
            this.txtInput01.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanel1.SetColumnSpan(this.txtInput01, 2);
            this.txtInput01.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtInput01.Location = new System.Drawing.Point(153, 33);
            this.txtInput01.MaxLength = 60;
            this.txtInput01.Name = "txtInput01";
            this.txtInput01.Size = new System.Drawing.Size(430, 23);
            this.txtInput01.TabIndex = 1;
            this.txtInput01.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // txtInput02
            // 
            this.txtInput02.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanel1.SetColumnSpan(this.txtInput02, 2);
            this.txtInput02.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtInput02.Location = new System.Drawing.Point(153, 63);
            this.txtInput02.MaxLength = 60;
            this.txtInput02.Name = "txtInput02";
            this.txtInput02.Size = new System.Drawing.Size(430, 23);
            this.txtInput02.TabIndex = 2;
            this.txtInput02.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(3, 92);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(144, 25);
            this.label5.TabIndex = 34;
            this.label5.Text = "郵便番号";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtInput03
            // 
            this.txtInput03.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtInput03.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtInput03.Location = new System.Drawing.Point(153, 93);
            this.txtInput03.MaxLength = 8;
            this.txtInput03.Name = "txtInput03";
            this.txtInput03.Size = new System.Drawing.Size(84, 23);
            this.txtInput03.TabIndex = 3;
            this.txtInput03.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // btnSerchZip
            // 
            this.btnSerchZip.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSerchZip.BackColor = System.Drawing.Color.Brown;
            this.btnSerchZip.ForeColor = System.Drawing.Color.White;
            this.btnSerchZip.Location = new System.Drawing.Point(243, 93);
            this.btnSerchZip.Name = "btnSerchZip";
            this.btnSerchZip.Size = new System.Drawing.Size(120, 23);
            this.btnSerchZip.TabIndex = 36;
            this.btnSerchZip.TabStop = false;
            this.btnSerchZip.Text = "住所検索";
            this.btnSerchZip.UseVisualStyleBackColor = false;
            this.btnSerchZip.Click += new System.EventHandler(this.btnSerchZip_Click);
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(3, 122);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(144, 25);
            this.label6.TabIndex = 37;
            this.label6.Text = "住\u3000\u3000所";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(153, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 25);
            this.label3.TabIndex = 37;
            this.label3.Text = "都道府県";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(153, 152);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 25);
            this.label4.TabIndex = 37;
            this.label4.Text = "市区町村";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(153, 182);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(84, 25);
            this.label10.TabIndex = 37;
            this.label10.Text = "町・番地";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtInput04
            // 
            this.txtInput04.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtInput04.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtInput04.Location = new System.Drawing.Point(243, 123);
            this.txtInput04.MaxLength = 60;
            this.txtInput04.Name = "txtInput04";
            this.txtInput04.Size = new System.Drawing.Size(340, 23);
            this.txtInput04.TabIndex = 4;
            this.txtInput04.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // txtInput05
            // 
            this.txtInput05.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtInput05.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtInput05.Location = new System.Drawing.Point(243, 153);
            this.txtInput05.MaxLength = 60;
            this.txtInput05.Name = "txtInput05";
            this.txtInput05.Size = new System.Drawing.Size(340, 23);
            this.txtInput05.TabIndex = 5;
            this.txtInput05.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // txtInput09
            // 
            this.txtInput09.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtInput09.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtInput09.Location = new System.Drawing.Point(243, 183);
            this.txtInput09.MaxLength = 60;
            this.txtInput09.Name = "txtInput09";
            this.txtInput09.Size = new System.Drawing.Size(340, 23);
            this.txtInput09.TabIndex = 6;
            this.txtInput09.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(3, 212);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(144, 25);
            this.label8.TabIndex = 40;
            this.label8.Text = "電話番号";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtInput06
            // 
            this.txtInput06.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanel1.SetColumnSpan(this.txtInput06, 2);
            this.txtInput06.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtInput06.Location = new System.Drawing.Point(153, 213);
            this.txtInput06.MaxLength = 13;
            this.txtInput06.Name = "txtInput06";
            this.txtInput06.Size = new System.Drawing.Size(150, 23);
            this.txtInput06.TabIndex = 7;
            this.txtInput06.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(3, 242);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(144, 25);
            this.label9.TabIndex = 42;
            this.label9.Text = "FAX番号";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtInput07
            // 
            this.txtInput07.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanel1.SetColumnSpan(this.txtInput07, 2);
            this.txtInput07.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtInput07.Location = new System.Drawing.Point(153, 243);
            this.txtInput07.MaxLength = 13;
            this.txtInput07.Name = "txtInput07";
            this.txtInput07.Size = new System.Drawing.Size(150, 23);
            this.txtInput07.TabIndex = 8;
            this.txtInput07.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(3, 270);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(144, 25);
            this.label7.TabIndex = 44;
            this.label7.Text = "備\u3000\u3000考";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtInput08
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtInput08, 2);
            this.txtInput08.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtInput08.Location = new System.Drawing.Point(153, 273);
            this.txtInput08.MaxLength = 300;
            this.txtInput08.Multiline = true;
            this.txtInput08.Name = "txtInput08";
            this.txtInput08.Size = new System.Drawing.Size(430, 74);
            this.txtInput08.TabIndex = 9;
            this.txtInput08.TextChanged += new System.EventHandler(this.valueChange);
            // 
            // lblEditMode
            // 
            this.lblEditMode.BackColor = System.Drawing.Color.White;
            this.lblEditMode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblEditMode.Font = new System.Drawing.Font("ＭＳ 明朝", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblEditMode.Location = new System.Drawing.Point(600, 40);
            this.lblEditMode.Name = "lblEditMode";
            this.lblEditMode.Size = new System.Drawing.Size(117, 32);
            this.lblEditMode.TabIndex = 12;
            this.lblEditMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDataSelect
            // 
            this.btnDataSelect.BackColor = System.Drawing.Color.SpringGreen;
            this.btnDataSelect.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDataSelect.Location = new System.Drawing.Point(300, 650);
            this.btnDataSelect.Name = "btnDataSelect";
            this.btnDataSelect.Size = new System.Drawing.Size(120, 30);
            this.btnDataSelect.TabIndex = 13;
            this.btnDataSelect.TabStop = false;
            this.btnDataSelect.Text = "選\u3000択";
            this.btnDataSelect.UseVisualStyleBackColor = false;
            this.btnDataSelect.Click += new System.EventHandler(this.btnDataSelect_Click);
            // 
            // btnDataLineEntry
            // 
            this.btnDataLineEntry.BackColor = System.Drawing.Color.PaleGreen;
            this.btnDataLineEntry.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDataLineEntry.Location = new System.Drawing.Point(428, 650);
            this.btnDataLineEntry.Name = "btnDataLineEntry";
            this.btnDataLineEntry.Size = new System.Drawing.Size(120, 30);
            this.btnDataLineEntry.TabIndex = 14;
            this.btnDataLineEntry.TabStop = false;
            this.btnDataLineEntry.Text = "新規登録";
            this.btnDataLineEntry.UseVisualStyleBackColor = false;
            this.btnDataLineEntry.Click += new System.EventHandler(this.btnDataLineEntry_Click);
            // 
            // btnDispDown
            // 
            this.btnDispDown.Font = new System.Drawing.Font("ＭＳ 明朝", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDispDown.Location = new System.Drawing.Point(554, 332);
            this.btnDispDown.Name = "btnDispDown";
            this.btnDispDown.Size = new System.Drawing.Size(40, 40);
            this.btnDispDown.TabIndex = 16;
            this.btnDispDown.TabStop = false;
            this.btnDispDown.Text = "▼";
            this.btnDispDown.UseVisualStyleBackColor = true;
            this.btnDispDown.Click += new System.EventHandler(this.btnDispDown_Click);
            // 
            // btnDispUp
            // 
            this.btnDispUp.Font = new System.Drawing.Font("ＭＳ 明朝", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDispUp.Location = new System.Drawing.Point(554, 268);
            this.btnDispUp.Name = "btnDispUp";
            this.btnDispUp.Size = new System.Drawing.Size(40, 40);
            this.btnDispUp.TabIndex = 15;
            this.btnDispUp.TabStop = false;
            this.btnDispUp.Text = "▲";
            this.btnDispUp.UseVisualStyleBackColor = true;
            this.btnDispUp.Click += new System.EventHandler(this.btnDispUp_Click);
            // 
            // dgvMaster
            // 
            this.dgvMaster.AllowUserToAddRows = false;
            this.dgvMaster.AllowUserToDeleteRows = false;
            this.dgvMaster.AllowUserToResizeColumns = false;
            this.dgvMaster.AllowUserToResizeRows = false;
            this.dgvMaster.BackgroundColor = System.Drawing.Color.White;
            this.dgvMaster.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.dgvMaster.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvMaster.Location = new System.Drawing.Point(8, 88);
            this.dgvMaster.MultiSelect = false;
            this.dgvMaster.Name = "dgvMaster";
            this.dgvMaster.RowHeadersWidth = 20;
            this.dgvMaster.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvMaster.RowTemplate.Height = 21;
            this.dgvMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMaster.Size = new System.Drawing.Size(540, 554);
            this.dgvMaster.TabIndex = 11;
            this.dgvMaster.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellClick);
            // 
            // Column1
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Column1.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column1.Frozen = true;
            this.Column1.HeaderText = "№";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 80;
            // 
            // Column2
            // 
            this.Column2.Frozen = true;
            this.Column2.HeaderText = "購入先コード";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Visible = false;
            // 
            // Column3
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Column3.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column3.Frozen = true;
            this.Column3.HeaderText = "購\u3000入\u3000先\u3000名\u3000称";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 420;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.BackColor = System.Drawing.Color.Black;
            this.btnHelp.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Location = new System.Drawing.Point(1189, 0);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(30, 30);
            this.btnHelp.TabIndex = 117;
            this.btnHelp.TabStop = false;
            this.btnHelp.Text = "？";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FrmSuppliers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1220, 687);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnDispDown);
            this.Controls.Add(this.btnDispUp);
            this.Controls.Add(this.btnDataSelect);
            this.Controls.Add(this.btnDataLineEntry);
            this.Controls.Add(this.lblEditMode);
            this.Controls.Add(this.dgvMaster);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDataDelete);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.btnEnd);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FrmSuppliers";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSuppliers_FormClosing);
            this.Load += new System.EventHandler(this.FrmSuppliers_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSuppliers_KeyDown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnDataEntry;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDataDelete;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblSuppliersCodelabel;
        private System.Windows.Forms.Label lblSuppliersCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtInput01;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtInput03;
        private System.Windows.Forms.Button btnSerchZip;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtInput04;
        private System.Windows.Forms.TextBox txtInput05;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtInput06;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtInput07;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtInput08;
        private System.Windows.Forms.TextBox txtInput09;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvMaster;
        private System.Windows.Forms.Label lblEditMode;
        private System.Windows.Forms.Button btnDataSelect;
        private System.Windows.Forms.Button btnDataLineEntry;
        private System.Windows.Forms.Button btnDispDown;
        private System.Windows.Forms.Button btnDispUp;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtInput02;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.Button btnHelp;
    }
}
