namespace ProcessManagement.Forms.SubForms
{
    partial class FrmVehicleCalendar
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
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

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.CalenderTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblWeek01 = new System.Windows.Forms.Label();
            this.lblWeek02 = new System.Windows.Forms.Label();
            this.lblWeek03 = new System.Windows.Forms.Label();
            this.lblWeek04 = new System.Windows.Forms.Label();
            this.lblWeek05 = new System.Windows.Forms.Label();
            this.lblWeek06 = new System.Windows.Forms.Label();
            this.lblWeek07 = new System.Windows.Forms.Label();
            this.lblDay01 = new System.Windows.Forms.Label();
            this.lblDay02 = new System.Windows.Forms.Label();
            this.lblDay03 = new System.Windows.Forms.Label();
            this.lblDay04 = new System.Windows.Forms.Label();
            this.lblDay05 = new System.Windows.Forms.Label();
            this.lblDay06 = new System.Windows.Forms.Label();
            this.lblDay07 = new System.Windows.Forms.Label();
            this.lblDay08 = new System.Windows.Forms.Label();
            this.lblDay09 = new System.Windows.Forms.Label();
            this.lblDay10 = new System.Windows.Forms.Label();
            this.lblDay11 = new System.Windows.Forms.Label();
            this.lblDay12 = new System.Windows.Forms.Label();
            this.lblDay13 = new System.Windows.Forms.Label();
            this.lblDay14 = new System.Windows.Forms.Label();
            this.lblDay15 = new System.Windows.Forms.Label();
            this.lblDay16 = new System.Windows.Forms.Label();
            this.lblDay17 = new System.Windows.Forms.Label();
            this.lblDay18 = new System.Windows.Forms.Label();
            this.lblDay19 = new System.Windows.Forms.Label();
            this.lblDay20 = new System.Windows.Forms.Label();
            this.lblDay21 = new System.Windows.Forms.Label();
            this.lblDay22 = new System.Windows.Forms.Label();
            this.lblDay23 = new System.Windows.Forms.Label();
            this.lblDay24 = new System.Windows.Forms.Label();
            this.lblDay25 = new System.Windows.Forms.Label();
            this.lblDay26 = new System.Windows.Forms.Label();
            this.lblDay27 = new System.Windows.Forms.Label();
            this.lblDay28 = new System.Windows.Forms.Label();
            this.lblDay29 = new System.Windows.Forms.Label();
            this.lblDay30 = new System.Windows.Forms.Label();
            this.lblDay31 = new System.Windows.Forms.Label();
            this.lblDay32 = new System.Windows.Forms.Label();
            this.lblDay33 = new System.Windows.Forms.Label();
            this.lblDay34 = new System.Windows.Forms.Label();
            this.lblDay35 = new System.Windows.Forms.Label();
            this.lblDay36 = new System.Windows.Forms.Label();
            this.lblDay37 = new System.Windows.Forms.Label();
            this.lblDay38 = new System.Windows.Forms.Label();
            this.lblDay39 = new System.Windows.Forms.Label();
            this.lblDay40 = new System.Windows.Forms.Label();
            this.lblDay41 = new System.Windows.Forms.Label();
            this.lblDay42 = new System.Windows.Forms.Label();
            this.btnDataDelete = new System.Windows.Forms.Button();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbActionMonth = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.cmbActionYear = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.label3 = new System.Windows.Forms.Label();
            this.lblVehicleName = new System.Windows.Forms.Label();
            this.lblAM01 = new System.Windows.Forms.Label();
            this.lblPM01 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.CalenderTableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(292, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(500, 20);
            this.label1.TabIndex = 6;
            this.label1.Text = "車　両　予　約　登　録";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CalenderTableLayout
            // 
            this.CalenderTableLayout.ColumnCount = 7;
            this.CalenderTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.CalenderTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.CalenderTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.CalenderTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.CalenderTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.CalenderTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.CalenderTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.CalenderTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.CalenderTableLayout.Controls.Add(this.lblWeek01, 0, 0);
            this.CalenderTableLayout.Controls.Add(this.lblWeek02, 1, 0);
            this.CalenderTableLayout.Controls.Add(this.lblWeek03, 2, 0);
            this.CalenderTableLayout.Controls.Add(this.lblWeek04, 3, 0);
            this.CalenderTableLayout.Controls.Add(this.lblWeek05, 4, 0);
            this.CalenderTableLayout.Controls.Add(this.lblWeek06, 5, 0);
            this.CalenderTableLayout.Controls.Add(this.lblWeek07, 6, 0);
            this.CalenderTableLayout.Controls.Add(this.lblDay01, 0, 1);
            this.CalenderTableLayout.Controls.Add(this.lblDay02, 1, 1);
            this.CalenderTableLayout.Controls.Add(this.lblDay03, 2, 1);
            this.CalenderTableLayout.Controls.Add(this.lblDay04, 3, 1);
            this.CalenderTableLayout.Controls.Add(this.lblDay05, 4, 1);
            this.CalenderTableLayout.Controls.Add(this.lblDay06, 5, 1);
            this.CalenderTableLayout.Controls.Add(this.lblDay07, 6, 1);
            this.CalenderTableLayout.Controls.Add(this.lblDay08, 0, 4);
            this.CalenderTableLayout.Controls.Add(this.lblDay09, 1, 4);
            this.CalenderTableLayout.Controls.Add(this.lblDay10, 2, 4);
            this.CalenderTableLayout.Controls.Add(this.lblDay11, 3, 4);
            this.CalenderTableLayout.Controls.Add(this.lblDay12, 4, 4);
            this.CalenderTableLayout.Controls.Add(this.lblDay13, 5, 4);
            this.CalenderTableLayout.Controls.Add(this.lblDay14, 6, 4);
            this.CalenderTableLayout.Controls.Add(this.lblDay15, 0, 7);
            this.CalenderTableLayout.Controls.Add(this.lblDay16, 1, 7);
            this.CalenderTableLayout.Controls.Add(this.lblDay17, 2, 7);
            this.CalenderTableLayout.Controls.Add(this.lblDay18, 3, 7);
            this.CalenderTableLayout.Controls.Add(this.lblDay19, 4, 7);
            this.CalenderTableLayout.Controls.Add(this.lblDay20, 5, 7);
            this.CalenderTableLayout.Controls.Add(this.lblDay21, 6, 7);
            this.CalenderTableLayout.Controls.Add(this.lblDay22, 0, 10);
            this.CalenderTableLayout.Controls.Add(this.lblDay23, 1, 10);
            this.CalenderTableLayout.Controls.Add(this.lblDay24, 2, 10);
            this.CalenderTableLayout.Controls.Add(this.lblDay25, 3, 10);
            this.CalenderTableLayout.Controls.Add(this.lblDay26, 4, 10);
            this.CalenderTableLayout.Controls.Add(this.lblDay27, 5, 10);
            this.CalenderTableLayout.Controls.Add(this.lblDay28, 6, 10);
            this.CalenderTableLayout.Controls.Add(this.lblDay29, 0, 13);
            this.CalenderTableLayout.Controls.Add(this.lblDay30, 1, 13);
            this.CalenderTableLayout.Controls.Add(this.lblDay31, 2, 13);
            this.CalenderTableLayout.Controls.Add(this.lblDay32, 3, 13);
            this.CalenderTableLayout.Controls.Add(this.lblDay33, 4, 13);
            this.CalenderTableLayout.Controls.Add(this.lblDay34, 5, 13);
            this.CalenderTableLayout.Controls.Add(this.lblDay35, 6, 13);
            this.CalenderTableLayout.Controls.Add(this.lblDay36, 0, 16);
            this.CalenderTableLayout.Controls.Add(this.lblDay37, 1, 16);
            this.CalenderTableLayout.Controls.Add(this.lblDay38, 2, 16);
            this.CalenderTableLayout.Controls.Add(this.lblDay39, 3, 16);
            this.CalenderTableLayout.Controls.Add(this.lblDay40, 4, 16);
            this.CalenderTableLayout.Controls.Add(this.lblDay41, 5, 16);
            this.CalenderTableLayout.Controls.Add(this.lblDay42, 6, 16);
            this.CalenderTableLayout.Location = new System.Drawing.Point(17, 72);
            this.CalenderTableLayout.Name = "CalenderTableLayout";
            this.CalenderTableLayout.RowCount = 19;
            this.CalenderTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.CalenderTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CalenderTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CalenderTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CalenderTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CalenderTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CalenderTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CalenderTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CalenderTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CalenderTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CalenderTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CalenderTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CalenderTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CalenderTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CalenderTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CalenderTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CalenderTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CalenderTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CalenderTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CalenderTableLayout.Size = new System.Drawing.Size(1050, 560);
            this.CalenderTableLayout.TabIndex = 9;
            // 
            // lblWeek01
            // 
            this.lblWeek01.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWeek01.AutoSize = true;
            this.lblWeek01.BackColor = System.Drawing.Color.White;
            this.lblWeek01.ForeColor = System.Drawing.Color.Black;
            this.lblWeek01.Location = new System.Drawing.Point(3, 0);
            this.lblWeek01.Name = "lblWeek01";
            this.lblWeek01.Size = new System.Drawing.Size(144, 16);
            this.lblWeek01.TabIndex = 0;
            this.lblWeek01.Text = "日";
            this.lblWeek01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWeek02
            // 
            this.lblWeek02.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWeek02.AutoSize = true;
            this.lblWeek02.BackColor = System.Drawing.Color.White;
            this.lblWeek02.ForeColor = System.Drawing.Color.Black;
            this.lblWeek02.Location = new System.Drawing.Point(153, 0);
            this.lblWeek02.Name = "lblWeek02";
            this.lblWeek02.Size = new System.Drawing.Size(144, 16);
            this.lblWeek02.TabIndex = 0;
            this.lblWeek02.Text = "月";
            this.lblWeek02.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWeek03
            // 
            this.lblWeek03.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWeek03.AutoSize = true;
            this.lblWeek03.BackColor = System.Drawing.Color.White;
            this.lblWeek03.ForeColor = System.Drawing.Color.Black;
            this.lblWeek03.Location = new System.Drawing.Point(303, 0);
            this.lblWeek03.Name = "lblWeek03";
            this.lblWeek03.Size = new System.Drawing.Size(144, 16);
            this.lblWeek03.TabIndex = 0;
            this.lblWeek03.Text = "火";
            this.lblWeek03.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWeek04
            // 
            this.lblWeek04.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWeek04.AutoSize = true;
            this.lblWeek04.BackColor = System.Drawing.Color.White;
            this.lblWeek04.ForeColor = System.Drawing.Color.Black;
            this.lblWeek04.Location = new System.Drawing.Point(453, 0);
            this.lblWeek04.Name = "lblWeek04";
            this.lblWeek04.Size = new System.Drawing.Size(144, 16);
            this.lblWeek04.TabIndex = 0;
            this.lblWeek04.Text = "水";
            this.lblWeek04.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWeek05
            // 
            this.lblWeek05.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWeek05.AutoSize = true;
            this.lblWeek05.BackColor = System.Drawing.Color.White;
            this.lblWeek05.ForeColor = System.Drawing.Color.Black;
            this.lblWeek05.Location = new System.Drawing.Point(603, 0);
            this.lblWeek05.Name = "lblWeek05";
            this.lblWeek05.Size = new System.Drawing.Size(144, 16);
            this.lblWeek05.TabIndex = 0;
            this.lblWeek05.Text = "木";
            this.lblWeek05.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWeek06
            // 
            this.lblWeek06.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWeek06.AutoSize = true;
            this.lblWeek06.BackColor = System.Drawing.Color.White;
            this.lblWeek06.ForeColor = System.Drawing.Color.Black;
            this.lblWeek06.Location = new System.Drawing.Point(753, 0);
            this.lblWeek06.Name = "lblWeek06";
            this.lblWeek06.Size = new System.Drawing.Size(144, 16);
            this.lblWeek06.TabIndex = 0;
            this.lblWeek06.Text = "金";
            this.lblWeek06.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWeek07
            // 
            this.lblWeek07.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWeek07.AutoSize = true;
            this.lblWeek07.BackColor = System.Drawing.Color.White;
            this.lblWeek07.ForeColor = System.Drawing.Color.Black;
            this.lblWeek07.Location = new System.Drawing.Point(903, 0);
            this.lblWeek07.Name = "lblWeek07";
            this.lblWeek07.Size = new System.Drawing.Size(144, 16);
            this.lblWeek07.TabIndex = 0;
            this.lblWeek07.Text = "土";
            this.lblWeek07.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay01
            // 
            this.lblDay01.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay01.BackColor = System.Drawing.Color.White;
            this.lblDay01.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay01.ForeColor = System.Drawing.Color.Black;
            this.lblDay01.Location = new System.Drawing.Point(3, 20);
            this.lblDay01.Name = "lblDay01";
            this.lblDay01.Size = new System.Drawing.Size(144, 20);
            this.lblDay01.TabIndex = 0;
            this.lblDay01.Text = "1";
            this.lblDay01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay02
            // 
            this.lblDay02.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay02.BackColor = System.Drawing.Color.White;
            this.lblDay02.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay02.ForeColor = System.Drawing.Color.Black;
            this.lblDay02.Location = new System.Drawing.Point(153, 20);
            this.lblDay02.Name = "lblDay02";
            this.lblDay02.Size = new System.Drawing.Size(144, 20);
            this.lblDay02.TabIndex = 0;
            this.lblDay02.Text = "2";
            this.lblDay02.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay03
            // 
            this.lblDay03.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay03.BackColor = System.Drawing.Color.White;
            this.lblDay03.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay03.ForeColor = System.Drawing.Color.Black;
            this.lblDay03.Location = new System.Drawing.Point(303, 20);
            this.lblDay03.Name = "lblDay03";
            this.lblDay03.Size = new System.Drawing.Size(144, 20);
            this.lblDay03.TabIndex = 0;
            this.lblDay03.Text = "3";
            this.lblDay03.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay04
            // 
            this.lblDay04.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay04.BackColor = System.Drawing.Color.White;
            this.lblDay04.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay04.ForeColor = System.Drawing.Color.Black;
            this.lblDay04.Location = new System.Drawing.Point(453, 20);
            this.lblDay04.Name = "lblDay04";
            this.lblDay04.Size = new System.Drawing.Size(144, 20);
            this.lblDay04.TabIndex = 0;
            this.lblDay04.Text = "4";
            this.lblDay04.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay05
            // 
            this.lblDay05.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay05.BackColor = System.Drawing.Color.White;
            this.lblDay05.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay05.ForeColor = System.Drawing.Color.Black;
            this.lblDay05.Location = new System.Drawing.Point(603, 20);
            this.lblDay05.Name = "lblDay05";
            this.lblDay05.Size = new System.Drawing.Size(144, 20);
            this.lblDay05.TabIndex = 0;
            this.lblDay05.Text = "5";
            this.lblDay05.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay06
            // 
            this.lblDay06.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay06.BackColor = System.Drawing.Color.White;
            this.lblDay06.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay06.ForeColor = System.Drawing.Color.Black;
            this.lblDay06.Location = new System.Drawing.Point(753, 20);
            this.lblDay06.Name = "lblDay06";
            this.lblDay06.Size = new System.Drawing.Size(144, 20);
            this.lblDay06.TabIndex = 0;
            this.lblDay06.Text = "6";
            this.lblDay06.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay07
            // 
            this.lblDay07.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay07.BackColor = System.Drawing.Color.White;
            this.lblDay07.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay07.ForeColor = System.Drawing.Color.Black;
            this.lblDay07.Location = new System.Drawing.Point(903, 20);
            this.lblDay07.Name = "lblDay07";
            this.lblDay07.Size = new System.Drawing.Size(144, 20);
            this.lblDay07.TabIndex = 0;
            this.lblDay07.Text = "7";
            this.lblDay07.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay08
            // 
            this.lblDay08.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay08.BackColor = System.Drawing.Color.White;
            this.lblDay08.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay08.ForeColor = System.Drawing.Color.Black;
            this.lblDay08.Location = new System.Drawing.Point(3, 110);
            this.lblDay08.Name = "lblDay08";
            this.lblDay08.Size = new System.Drawing.Size(144, 20);
            this.lblDay08.TabIndex = 0;
            this.lblDay08.Text = "8";
            this.lblDay08.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay09
            // 
            this.lblDay09.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay09.BackColor = System.Drawing.Color.White;
            this.lblDay09.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay09.ForeColor = System.Drawing.Color.Black;
            this.lblDay09.Location = new System.Drawing.Point(153, 110);
            this.lblDay09.Name = "lblDay09";
            this.lblDay09.Size = new System.Drawing.Size(144, 20);
            this.lblDay09.TabIndex = 0;
            this.lblDay09.Text = "9";
            this.lblDay09.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay10
            // 
            this.lblDay10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay10.BackColor = System.Drawing.Color.White;
            this.lblDay10.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay10.ForeColor = System.Drawing.Color.Black;
            this.lblDay10.Location = new System.Drawing.Point(303, 110);
            this.lblDay10.Name = "lblDay10";
            this.lblDay10.Size = new System.Drawing.Size(144, 20);
            this.lblDay10.TabIndex = 0;
            this.lblDay10.Text = "10";
            this.lblDay10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay11
            // 
            this.lblDay11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay11.BackColor = System.Drawing.Color.White;
            this.lblDay11.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay11.ForeColor = System.Drawing.Color.Black;
            this.lblDay11.Location = new System.Drawing.Point(453, 110);
            this.lblDay11.Name = "lblDay11";
            this.lblDay11.Size = new System.Drawing.Size(144, 20);
            this.lblDay11.TabIndex = 0;
            this.lblDay11.Text = "11";
            this.lblDay11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay12
            // 
            this.lblDay12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay12.BackColor = System.Drawing.Color.White;
            this.lblDay12.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay12.ForeColor = System.Drawing.Color.Black;
            this.lblDay12.Location = new System.Drawing.Point(603, 110);
            this.lblDay12.Name = "lblDay12";
            this.lblDay12.Size = new System.Drawing.Size(144, 20);
            this.lblDay12.TabIndex = 0;
            this.lblDay12.Text = "12";
            this.lblDay12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay13
            // 
            this.lblDay13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay13.BackColor = System.Drawing.Color.White;
            this.lblDay13.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay13.ForeColor = System.Drawing.Color.Black;
            this.lblDay13.Location = new System.Drawing.Point(753, 110);
            this.lblDay13.Name = "lblDay13";
            this.lblDay13.Size = new System.Drawing.Size(144, 20);
            this.lblDay13.TabIndex = 0;
            this.lblDay13.Text = "13";
            this.lblDay13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay14
            // 
            this.lblDay14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay14.BackColor = System.Drawing.Color.White;
            this.lblDay14.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay14.ForeColor = System.Drawing.Color.Black;
            this.lblDay14.Location = new System.Drawing.Point(903, 110);
            this.lblDay14.Name = "lblDay14";
            this.lblDay14.Size = new System.Drawing.Size(144, 20);
            this.lblDay14.TabIndex = 0;
            this.lblDay14.Text = "14";
            this.lblDay14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay15
            // 
            this.lblDay15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay15.BackColor = System.Drawing.Color.White;
            this.lblDay15.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay15.ForeColor = System.Drawing.Color.Black;
            this.lblDay15.Location = new System.Drawing.Point(3, 200);
            this.lblDay15.Name = "lblDay15";
            this.lblDay15.Size = new System.Drawing.Size(144, 20);
            this.lblDay15.TabIndex = 0;
            this.lblDay15.Text = "15";
            this.lblDay15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay16
            // 
            this.lblDay16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay16.BackColor = System.Drawing.Color.White;
            this.lblDay16.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay16.ForeColor = System.Drawing.Color.Black;
            this.lblDay16.Location = new System.Drawing.Point(153, 200);
            this.lblDay16.Name = "lblDay16";
            this.lblDay16.Size = new System.Drawing.Size(144, 20);
            this.lblDay16.TabIndex = 0;
            this.lblDay16.Text = "16";
            this.lblDay16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay17
            // 
            this.lblDay17.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay17.BackColor = System.Drawing.Color.White;
            this.lblDay17.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay17.ForeColor = System.Drawing.Color.Black;
            this.lblDay17.Location = new System.Drawing.Point(303, 200);
            this.lblDay17.Name = "lblDay17";
            this.lblDay17.Size = new System.Drawing.Size(144, 20);
            this.lblDay17.TabIndex = 0;
            this.lblDay17.Text = "17";
            this.lblDay17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay18
            // 
            this.lblDay18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay18.BackColor = System.Drawing.Color.White;
            this.lblDay18.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay18.ForeColor = System.Drawing.Color.Black;
            this.lblDay18.Location = new System.Drawing.Point(453, 200);
            this.lblDay18.Name = "lblDay18";
            this.lblDay18.Size = new System.Drawing.Size(144, 20);
            this.lblDay18.TabIndex = 0;
            this.lblDay18.Text = "18";
            this.lblDay18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay19
            // 
            this.lblDay19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay19.BackColor = System.Drawing.Color.White;
            this.lblDay19.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay19.ForeColor = System.Drawing.Color.Black;
            this.lblDay19.Location = new System.Drawing.Point(603, 200);
            this.lblDay19.Name = "lblDay19";
            this.lblDay19.Size = new System.Drawing.Size(144, 20);
            this.lblDay19.TabIndex = 0;
            this.lblDay19.Text = "19";
            this.lblDay19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay20
            // 
            this.lblDay20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay20.BackColor = System.Drawing.Color.White;
            this.lblDay20.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay20.ForeColor = System.Drawing.Color.Black;
            this.lblDay20.Location = new System.Drawing.Point(753, 200);
            this.lblDay20.Name = "lblDay20";
            this.lblDay20.Size = new System.Drawing.Size(144, 20);
            this.lblDay20.TabIndex = 0;
            this.lblDay20.Text = "20";
            this.lblDay20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay21
            // 
            this.lblDay21.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay21.BackColor = System.Drawing.Color.White;
            this.lblDay21.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay21.ForeColor = System.Drawing.Color.Black;
            this.lblDay21.Location = new System.Drawing.Point(903, 200);
            this.lblDay21.Name = "lblDay21";
            this.lblDay21.Size = new System.Drawing.Size(144, 20);
            this.lblDay21.TabIndex = 0;
            this.lblDay21.Text = "21";
            this.lblDay21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay22
            // 
            this.lblDay22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay22.BackColor = System.Drawing.Color.White;
            this.lblDay22.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay22.ForeColor = System.Drawing.Color.Black;
            this.lblDay22.Location = new System.Drawing.Point(3, 290);
            this.lblDay22.Name = "lblDay22";
            this.lblDay22.Size = new System.Drawing.Size(144, 20);
            this.lblDay22.TabIndex = 0;
            this.lblDay22.Text = "22";
            this.lblDay22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay23
            // 
            this.lblDay23.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay23.BackColor = System.Drawing.Color.White;
            this.lblDay23.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay23.ForeColor = System.Drawing.Color.Black;
            this.lblDay23.Location = new System.Drawing.Point(153, 290);
            this.lblDay23.Name = "lblDay23";
            this.lblDay23.Size = new System.Drawing.Size(144, 20);
            this.lblDay23.TabIndex = 0;
            this.lblDay23.Text = "23";
            this.lblDay23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay24
            // 
            this.lblDay24.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay24.BackColor = System.Drawing.Color.White;
            this.lblDay24.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay24.ForeColor = System.Drawing.Color.Black;
            this.lblDay24.Location = new System.Drawing.Point(303, 290);
            this.lblDay24.Name = "lblDay24";
            this.lblDay24.Size = new System.Drawing.Size(144, 20);
            this.lblDay24.TabIndex = 0;
            this.lblDay24.Text = "24";
            this.lblDay24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay25
            // 
            this.lblDay25.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay25.BackColor = System.Drawing.Color.White;
            this.lblDay25.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay25.ForeColor = System.Drawing.Color.Black;
            this.lblDay25.Location = new System.Drawing.Point(453, 290);
            this.lblDay25.Name = "lblDay25";
            this.lblDay25.Size = new System.Drawing.Size(144, 20);
            this.lblDay25.TabIndex = 0;
            this.lblDay25.Text = "25";
            this.lblDay25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay26
            // 
            this.lblDay26.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay26.BackColor = System.Drawing.Color.White;
            this.lblDay26.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay26.ForeColor = System.Drawing.Color.Black;
            this.lblDay26.Location = new System.Drawing.Point(603, 290);
            this.lblDay26.Name = "lblDay26";
            this.lblDay26.Size = new System.Drawing.Size(144, 20);
            this.lblDay26.TabIndex = 0;
            this.lblDay26.Text = "26";
            this.lblDay26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay27
            // 
            this.lblDay27.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay27.BackColor = System.Drawing.Color.White;
            this.lblDay27.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay27.ForeColor = System.Drawing.Color.Black;
            this.lblDay27.Location = new System.Drawing.Point(753, 290);
            this.lblDay27.Name = "lblDay27";
            this.lblDay27.Size = new System.Drawing.Size(144, 20);
            this.lblDay27.TabIndex = 0;
            this.lblDay27.Text = "27";
            this.lblDay27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay28
            // 
            this.lblDay28.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay28.BackColor = System.Drawing.Color.White;
            this.lblDay28.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay28.ForeColor = System.Drawing.Color.Black;
            this.lblDay28.Location = new System.Drawing.Point(903, 290);
            this.lblDay28.Name = "lblDay28";
            this.lblDay28.Size = new System.Drawing.Size(144, 20);
            this.lblDay28.TabIndex = 0;
            this.lblDay28.Text = "28";
            this.lblDay28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay29
            // 
            this.lblDay29.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay29.BackColor = System.Drawing.Color.White;
            this.lblDay29.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay29.ForeColor = System.Drawing.Color.Black;
            this.lblDay29.Location = new System.Drawing.Point(3, 380);
            this.lblDay29.Name = "lblDay29";
            this.lblDay29.Size = new System.Drawing.Size(144, 20);
            this.lblDay29.TabIndex = 0;
            this.lblDay29.Text = "29";
            this.lblDay29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay30
            // 
            this.lblDay30.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay30.BackColor = System.Drawing.Color.White;
            this.lblDay30.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay30.ForeColor = System.Drawing.Color.Black;
            this.lblDay30.Location = new System.Drawing.Point(153, 380);
            this.lblDay30.Name = "lblDay30";
            this.lblDay30.Size = new System.Drawing.Size(144, 20);
            this.lblDay30.TabIndex = 0;
            this.lblDay30.Text = "30";
            this.lblDay30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay31
            // 
            this.lblDay31.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay31.BackColor = System.Drawing.Color.White;
            this.lblDay31.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay31.ForeColor = System.Drawing.Color.Black;
            this.lblDay31.Location = new System.Drawing.Point(303, 380);
            this.lblDay31.Name = "lblDay31";
            this.lblDay31.Size = new System.Drawing.Size(144, 20);
            this.lblDay31.TabIndex = 0;
            this.lblDay31.Text = "31";
            this.lblDay31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay32
            // 
            this.lblDay32.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay32.BackColor = System.Drawing.Color.White;
            this.lblDay32.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay32.ForeColor = System.Drawing.Color.Black;
            this.lblDay32.Location = new System.Drawing.Point(453, 380);
            this.lblDay32.Name = "lblDay32";
            this.lblDay32.Size = new System.Drawing.Size(144, 20);
            this.lblDay32.TabIndex = 0;
            this.lblDay32.Text = "32";
            this.lblDay32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay33
            // 
            this.lblDay33.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay33.BackColor = System.Drawing.Color.White;
            this.lblDay33.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay33.ForeColor = System.Drawing.Color.Black;
            this.lblDay33.Location = new System.Drawing.Point(603, 380);
            this.lblDay33.Name = "lblDay33";
            this.lblDay33.Size = new System.Drawing.Size(144, 20);
            this.lblDay33.TabIndex = 0;
            this.lblDay33.Text = "33";
            this.lblDay33.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay34
            // 
            this.lblDay34.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay34.BackColor = System.Drawing.Color.White;
            this.lblDay34.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay34.ForeColor = System.Drawing.Color.Black;
            this.lblDay34.Location = new System.Drawing.Point(753, 380);
            this.lblDay34.Name = "lblDay34";
            this.lblDay34.Size = new System.Drawing.Size(144, 20);
            this.lblDay34.TabIndex = 0;
            this.lblDay34.Text = "34";
            this.lblDay34.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay35
            // 
            this.lblDay35.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay35.BackColor = System.Drawing.Color.White;
            this.lblDay35.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay35.ForeColor = System.Drawing.Color.Black;
            this.lblDay35.Location = new System.Drawing.Point(903, 380);
            this.lblDay35.Name = "lblDay35";
            this.lblDay35.Size = new System.Drawing.Size(144, 20);
            this.lblDay35.TabIndex = 0;
            this.lblDay35.Text = "35";
            this.lblDay35.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay36
            // 
            this.lblDay36.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay36.BackColor = System.Drawing.Color.White;
            this.lblDay36.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay36.ForeColor = System.Drawing.Color.Black;
            this.lblDay36.Location = new System.Drawing.Point(3, 470);
            this.lblDay36.Name = "lblDay36";
            this.lblDay36.Size = new System.Drawing.Size(144, 20);
            this.lblDay36.TabIndex = 0;
            this.lblDay36.Text = "36";
            this.lblDay36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay37
            // 
            this.lblDay37.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay37.BackColor = System.Drawing.Color.White;
            this.lblDay37.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay37.ForeColor = System.Drawing.Color.Black;
            this.lblDay37.Location = new System.Drawing.Point(153, 470);
            this.lblDay37.Name = "lblDay37";
            this.lblDay37.Size = new System.Drawing.Size(144, 20);
            this.lblDay37.TabIndex = 0;
            this.lblDay37.Text = "37";
            this.lblDay37.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay38
            // 
            this.lblDay38.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay38.BackColor = System.Drawing.Color.White;
            this.lblDay38.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay38.ForeColor = System.Drawing.Color.Black;
            this.lblDay38.Location = new System.Drawing.Point(303, 470);
            this.lblDay38.Name = "lblDay38";
            this.lblDay38.Size = new System.Drawing.Size(144, 20);
            this.lblDay38.TabIndex = 0;
            this.lblDay38.Text = "38";
            this.lblDay38.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay39
            // 
            this.lblDay39.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay39.BackColor = System.Drawing.Color.White;
            this.lblDay39.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay39.ForeColor = System.Drawing.Color.Black;
            this.lblDay39.Location = new System.Drawing.Point(453, 470);
            this.lblDay39.Name = "lblDay39";
            this.lblDay39.Size = new System.Drawing.Size(144, 20);
            this.lblDay39.TabIndex = 0;
            this.lblDay39.Text = "39";
            this.lblDay39.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay40
            // 
            this.lblDay40.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay40.BackColor = System.Drawing.Color.White;
            this.lblDay40.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay40.ForeColor = System.Drawing.Color.Black;
            this.lblDay40.Location = new System.Drawing.Point(603, 470);
            this.lblDay40.Name = "lblDay40";
            this.lblDay40.Size = new System.Drawing.Size(144, 20);
            this.lblDay40.TabIndex = 0;
            this.lblDay40.Text = "40";
            this.lblDay40.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay41
            // 
            this.lblDay41.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay41.BackColor = System.Drawing.Color.White;
            this.lblDay41.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay41.ForeColor = System.Drawing.Color.Black;
            this.lblDay41.Location = new System.Drawing.Point(753, 470);
            this.lblDay41.Name = "lblDay41";
            this.lblDay41.Size = new System.Drawing.Size(144, 20);
            this.lblDay41.TabIndex = 0;
            this.lblDay41.Text = "41";
            this.lblDay41.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDay42
            // 
            this.lblDay42.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDay42.BackColor = System.Drawing.Color.White;
            this.lblDay42.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDay42.ForeColor = System.Drawing.Color.Black;
            this.lblDay42.Location = new System.Drawing.Point(903, 470);
            this.lblDay42.Name = "lblDay42";
            this.lblDay42.Size = new System.Drawing.Size(144, 20);
            this.lblDay42.TabIndex = 0;
            this.lblDay42.Text = "42";
            this.lblDay42.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDataDelete
            // 
            this.btnDataDelete.BackColor = System.Drawing.Color.Red;
            this.btnDataDelete.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDataDelete.ForeColor = System.Drawing.Color.White;
            this.btnDataDelete.Location = new System.Drawing.Point(517, 644);
            this.btnDataDelete.Name = "btnDataDelete";
            this.btnDataDelete.Size = new System.Drawing.Size(120, 30);
            this.btnDataDelete.TabIndex = 2;
            this.btnDataDelete.Text = "削　除";
            this.btnDataDelete.UseVisualStyleBackColor = false;
            this.btnDataDelete.Visible = false;
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.BackColor = System.Drawing.Color.Green;
            this.btnDataEntry.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDataEntry.ForeColor = System.Drawing.Color.White;
            this.btnDataEntry.Location = new System.Drawing.Point(816, 644);
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Size = new System.Drawing.Size(120, 30);
            this.btnDataEntry.TabIndex = 1;
            this.btnDataEntry.Text = "内容登録";
            this.btnDataEntry.UseVisualStyleBackColor = false;
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(942, 644);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.TabIndex = 3;
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(20, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 22);
            this.label2.TabIndex = 14;
            this.label2.Text = "対象年月";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbActionMonth
            // 
            this.cmbActionMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbActionMonth.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbActionMonth.FormattingEnabled = true;
            this.cmbActionMonth.Location = new System.Drawing.Point(235, 36);
            this.cmbActionMonth.Name = "cmbActionMonth";
            this.cmbActionMonth.Size = new System.Drawing.Size(70, 24);
            this.cmbActionMonth.TabIndex = 51;
            this.cmbActionMonth.TabStop = false;
            this.cmbActionMonth.TextChanged += new System.EventHandler(this.cmbActionMonth_TextChanged);
            // 
            // cmbActionYear
            // 
            this.cmbActionYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbActionYear.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbActionYear.FormattingEnabled = true;
            this.cmbActionYear.Location = new System.Drawing.Point(127, 36);
            this.cmbActionYear.Name = "cmbActionYear";
            this.cmbActionYear.Size = new System.Drawing.Size(100, 24);
            this.cmbActionYear.TabIndex = 50;
            this.cmbActionYear.TabStop = false;
            this.cmbActionYear.TextChanged += new System.EventHandler(this.cmbActionYear_TextChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(324, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 22);
            this.label3.TabIndex = 14;
            this.label3.Text = "対象車両";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVehicleName
            // 
            this.lblVehicleName.BackColor = System.Drawing.Color.White;
            this.lblVehicleName.ForeColor = System.Drawing.Color.Black;
            this.lblVehicleName.Location = new System.Drawing.Point(431, 37);
            this.lblVehicleName.Name = "lblVehicleName";
            this.lblVehicleName.Size = new System.Drawing.Size(289, 22);
            this.lblVehicleName.TabIndex = 52;
            this.lblVehicleName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAM01
            // 
            this.lblAM01.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAM01.BackColor = System.Drawing.Color.White;
            this.lblAM01.ForeColor = System.Drawing.Color.Green;
            this.lblAM01.Location = new System.Drawing.Point(14, 636);
            this.lblAM01.Name = "lblAM01";
            this.lblAM01.Size = new System.Drawing.Size(110, 20);
            this.lblAM01.TabIndex = 1;
            this.lblAM01.Text = "上段：午前";
            this.lblAM01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPM01
            // 
            this.lblPM01.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPM01.BackColor = System.Drawing.Color.White;
            this.lblPM01.ForeColor = System.Drawing.Color.Blue;
            this.lblPM01.Location = new System.Drawing.Point(14, 658);
            this.lblPM01.Name = "lblPM01";
            this.lblPM01.Size = new System.Drawing.Size(110, 20);
            this.lblPM01.TabIndex = 1;
            this.lblPM01.Text = "下段：午後";
            this.lblPM01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.BackColor = System.Drawing.Color.Black;
            this.btnHelp.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Location = new System.Drawing.Point(1053, 0);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(30, 30);
            this.btnHelp.TabIndex = 118;
            this.btnHelp.TabStop = false;
            this.btnHelp.Text = "？";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FrmVehicleCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1084, 681);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.lblVehicleName);
            this.Controls.Add(this.cmbActionMonth);
            this.Controls.Add(this.cmbActionYear);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnDataDelete);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.CalenderTableLayout);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblAM01);
            this.Controls.Add(this.lblPM01);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVehicleCalendar";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmActionCalendar_FormClosing);
            this.Load += new System.EventHandler(this.FrmActionCalendar_Load);
            this.CalenderTableLayout.ResumeLayout(false);
            this.CalenderTableLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel CalenderTableLayout;
        private System.Windows.Forms.Button btnDataDelete;
        private System.Windows.Forms.Button btnDataEntry;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblWeek01;
        private System.Windows.Forms.Label lblWeek02;
        private System.Windows.Forms.Label lblWeek03;
        private System.Windows.Forms.Label lblWeek04;
        private System.Windows.Forms.Label lblWeek05;
        private System.Windows.Forms.Label lblWeek06;
        private System.Windows.Forms.Label lblWeek07;
        private System.Windows.Forms.Label lblDay01;
        private System.Windows.Forms.Label lblDay02;
        private System.Windows.Forms.Label lblDay03;
        private System.Windows.Forms.Label lblDay04;
        private System.Windows.Forms.Label lblDay05;
        private System.Windows.Forms.Label lblDay06;
        private System.Windows.Forms.Label lblDay07;
        private System.Windows.Forms.Label lblDay08;
        private System.Windows.Forms.Label lblDay09;
        private System.Windows.Forms.Label lblDay10;
        private System.Windows.Forms.Label lblDay11;
        private System.Windows.Forms.Label lblDay12;
        private System.Windows.Forms.Label lblDay13;
        private System.Windows.Forms.Label lblDay14;
        private System.Windows.Forms.Label lblDay15;
        private System.Windows.Forms.Label lblDay16;
        private System.Windows.Forms.Label lblDay17;
        private System.Windows.Forms.Label lblDay18;
        private System.Windows.Forms.Label lblDay19;
        private System.Windows.Forms.Label lblDay20;
        private System.Windows.Forms.Label lblDay21;
        private System.Windows.Forms.Label lblDay22;
        private System.Windows.Forms.Label lblDay23;
        private System.Windows.Forms.Label lblDay24;
        private System.Windows.Forms.Label lblDay25;
        private System.Windows.Forms.Label lblDay26;
        private System.Windows.Forms.Label lblDay27;
        private System.Windows.Forms.Label lblDay28;
        private System.Windows.Forms.Label lblDay29;
        private System.Windows.Forms.Label lblDay30;
        private System.Windows.Forms.Label lblDay31;
        private System.Windows.Forms.Label lblDay32;
        private System.Windows.Forms.Label lblDay33;
        private System.Windows.Forms.Label lblDay34;
        private System.Windows.Forms.Label lblDay35;
        private System.Windows.Forms.Label lblDay36;
        private System.Windows.Forms.Label lblDay37;
        private System.Windows.Forms.Label lblDay38;
        private System.Windows.Forms.Label lblDay39;
        private System.Windows.Forms.Label lblDay40;
        private System.Windows.Forms.Label lblDay41;
        private System.Windows.Forms.Label lblDay42;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbActionMonth;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbActionYear;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblVehicleName;
        private System.Windows.Forms.Label lblAM01;
        private System.Windows.Forms.Label lblPM01;
        private System.Windows.Forms.Button btnHelp;
    }
}
