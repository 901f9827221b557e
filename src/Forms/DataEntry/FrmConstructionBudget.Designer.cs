namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmConstructionBudget
    {
        #region Windows フォーム デザイナによって生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblConstructionCodelabel = new System.Windows.Forms.Label();
            this.lblLabel01 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblLabel02 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblLabel03 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblLabel04 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.lblLabel06 = new System.Windows.Forms.Label();
            this.pnlGroup1 = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.pnlGroup2 = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.pnlApproval = new System.Windows.Forms.Panel();
            this.lblApprovalCount = new System.Windows.Forms.Label();
            this.btnPetition = new System.Windows.Forms.Button();
            this.btnApproval = new System.Windows.Forms.Button();
            this.pnlApprovalButton = new System.Windows.Forms.Panel();
            this.btnOnApproval = new System.Windows.Forms.Button();
            this.btnOnHold = new System.Windows.Forms.Button();
            this.btnNotApproval = new System.Windows.Forms.Button();
            this.dgvAllDisplay = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblCellTotal = new System.Windows.Forms.Label();
            this.btnLineAdd = new System.Windows.Forms.Button();
            this.btnLineDel = new System.Windows.Forms.Button();
            this.btnDispUp = new System.Windows.Forms.Button();
            this.btnDispDown = new System.Windows.Forms.Button();
            this.btnChangeExpenses = new System.Windows.Forms.Button();
            this.btnApprovalList = new System.Windows.Forms.Button();
            this.btnOtherProc = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.btnDataDelete = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllDisplay)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlGroup1.SuspendLayout();
            this.pnlGroup2.SuspendLayout();
            this.pnlApproval.SuspendLayout();
            this.pnlApprovalButton.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.DarkSlateBlue;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("ＭＳ ゴシック", 15.75F, System.Drawing.FontStyle.Bold);
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1216, 30);
            this.label1.Text = "工事予算書";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblConstructionCodelabel);
            this.panel1.Controls.Add(this.lblLabel01);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblLabel02);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.lblLabel03);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.lblLabel04);
            this.panel1.Controls.Add(this.label20);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.label23);
            this.panel1.Controls.Add(this.lblLabel06);
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(8, 42);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1216, 86);
            // 
            // lblConstructionCodelabel
            // 
            this.lblConstructionCodelabel.BackColor = System.Drawing.Color.LightSteelBlue;
            this.lblConstructionCodelabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblConstructionCodelabel.Location = new System.Drawing.Point(4, 4);
            this.lblConstructionCodelabel.Name = "lblConstructionCodelabel";
            this.lblConstructionCodelabel.Size = new System.Drawing.Size(90, 24);
            this.lblConstructionCodelabel.Text = "工事番号";
            // 
            // lblLabel01
            // 
            this.lblLabel01.BackColor = System.Drawing.Color.White;
            this.lblLabel01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLabel01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel01.Location = new System.Drawing.Point(96, 4);
            this.lblLabel01.Name = "lblLabel01";
            this.lblLabel01.Size = new System.Drawing.Size(130, 24);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.Location = new System.Drawing.Point(4, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 24);
            this.label3.Text = "工事名称";
            // 
            // lblLabel02
            // 
            this.lblLabel02.BackColor = System.Drawing.Color.White;
            this.lblLabel02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLabel02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel02.Location = new System.Drawing.Point(96, 30);
            this.lblLabel02.Name = "lblLabel02";
            this.lblLabel02.Size = new System.Drawing.Size(300, 24);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label5.Location = new System.Drawing.Point(4, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 24);
            this.label5.Text = "施工場所";
            // 
            // lblLabel03
            // 
            this.lblLabel03.BackColor = System.Drawing.Color.White;
            this.lblLabel03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLabel03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel03.Location = new System.Drawing.Point(96, 56);
            this.lblLabel03.Name = "lblLabel03";
            this.lblLabel03.Size = new System.Drawing.Size(300, 24);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label9.Location = new System.Drawing.Point(406, 4);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 24);
            this.label9.Text = "担当者";
            // 
            // lblLabel04
            // 
            this.lblLabel04.BackColor = System.Drawing.Color.White;
            this.lblLabel04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLabel04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel04.Location = new System.Drawing.Point(488, 4);
            this.lblLabel04.Name = "lblLabel04";
            this.lblLabel04.Size = new System.Drawing.Size(130, 24);
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label20.Location = new System.Drawing.Point(406, 30);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(80, 24);
            this.label20.Text = "副担当者";
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.White;
            this.label21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label21.Location = new System.Drawing.Point(488, 30);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(130, 24);
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label13.Location = new System.Drawing.Point(406, 56);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(80, 24);
            this.label13.Text = "指導員";
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.White;
            this.label12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label12.Location = new System.Drawing.Point(488, 56);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(130, 24);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label4.Location = new System.Drawing.Point(626, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 24);
            this.label4.Text = "作成日";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Location = new System.Drawing.Point(718, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 24);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label7.Location = new System.Drawing.Point(626, 30);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 24);
            this.label7.Text = "発注決定額";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label6.Location = new System.Drawing.Point(718, 30);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(110, 24);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label10.Location = new System.Drawing.Point(626, 56);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(90, 24);
            this.label10.Text = "工事種別";
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.White;
            this.label17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label17.Location = new System.Drawing.Point(718, 56);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(110, 24);
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label14.Location = new System.Drawing.Point(836, 4);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(60, 24);
            this.label14.Text = "工期";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.White;
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label8.Location = new System.Drawing.Point(898, 4);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(112, 24);
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label16.Location = new System.Drawing.Point(1012, 4);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(22, 24);
            this.label16.Text = "～";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.White;
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label11.Location = new System.Drawing.Point(1036, 4);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(112, 24);
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.White;
            this.label15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label15.Location = new System.Drawing.Point(1150, 4);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(60, 24);
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label23.Location = new System.Drawing.Point(836, 30);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(100, 24);
            this.label23.Text = "経費率";
            // 
            // lblLabel06
            // 
            this.lblLabel06.BackColor = System.Drawing.Color.White;
            this.lblLabel06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLabel06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel06.Location = new System.Drawing.Point(938, 30);
            this.lblLabel06.Name = "lblLabel06";
            this.lblLabel06.Size = new System.Drawing.Size(210, 24);
            // 
            // pnlGroup1
            // 
            this.pnlGroup1.Controls.Add(this.label18);
            this.pnlGroup1.Controls.Add(this.radioButton1);
            this.pnlGroup1.Controls.Add(this.radioButton2);
            this.pnlGroup1.Controls.Add(this.radioButton3);
            this.pnlGroup1.Controls.Add(this.textBox1);
            this.pnlGroup1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGroup1.Location = new System.Drawing.Point(8, 132);
            this.pnlGroup1.Name = "pnlGroup1";
            this.pnlGroup1.Size = new System.Drawing.Size(400, 32);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(2, 3);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(90, 24);
            this.label18.Text = "担当者給与";
            // 
            // radioButton1
            // 
            this.radioButton1.Location = new System.Drawing.Point(94, 3);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(60, 24);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.Text = "月額";
            this.radioButton1.CheckedChanged += new System.EventHandler(this.Grp1radioButton_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.Location = new System.Drawing.Point(156, 3);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(70, 24);
            this.radioButton2.TabIndex = 2;
            this.radioButton2.Text = "工程";
            this.radioButton2.CheckedChanged += new System.EventHandler(this.Grp1radioButton_CheckedChanged);
            // 
            // radioButton3
            // 
            this.radioButton3.Location = new System.Drawing.Point(228, 3);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(60, 24);
            this.radioButton3.TabIndex = 3;
            this.radioButton3.Text = "日数";
            this.radioButton3.CheckedChanged += new System.EventHandler(this.Grp1radioButton_CheckedChanged);
            // 
            // textBox1
            // 
            this.textBox1.Enabled = false;
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBox1.Location = new System.Drawing.Point(290, 3);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(60, 24);
            this.textBox1.TabIndex = 4;
            this.textBox1.Validated += new System.EventHandler(this.textBox_Validated);
            // 
            // pnlGroup2
            // 
            this.pnlGroup2.Controls.Add(this.label19);
            this.pnlGroup2.Controls.Add(this.radioButton4);
            this.pnlGroup2.Controls.Add(this.radioButton5);
            this.pnlGroup2.Controls.Add(this.radioButton6);
            this.pnlGroup2.Controls.Add(this.textBox2);
            this.pnlGroup2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGroup2.Location = new System.Drawing.Point(412, 132);
            this.pnlGroup2.Name = "pnlGroup2";
            this.pnlGroup2.Size = new System.Drawing.Size(400, 32);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(2, 3);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(90, 24);
            this.label19.Text = "副担当者給与";
            // 
            // radioButton4
            // 
            this.radioButton4.Location = new System.Drawing.Point(94, 3);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(60, 24);
            this.radioButton4.TabIndex = 5;
            this.radioButton4.Text = "月額";
            this.radioButton4.CheckedChanged += new System.EventHandler(this.Grp2radioButton_CheckedChanged);
            // 
            // radioButton5
            // 
            this.radioButton5.Location = new System.Drawing.Point(156, 3);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(70, 24);
            this.radioButton5.TabIndex = 6;
            this.radioButton5.Text = "工程";
            this.radioButton5.CheckedChanged += new System.EventHandler(this.Grp2radioButton_CheckedChanged);
            // 
            // radioButton6
            // 
            this.radioButton6.Location = new System.Drawing.Point(228, 3);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(60, 24);
            this.radioButton6.TabIndex = 7;
            this.radioButton6.Text = "日数";
            this.radioButton6.CheckedChanged += new System.EventHandler(this.Grp2radioButton_CheckedChanged);
            // 
            // textBox2
            // 
            this.textBox2.Enabled = false;
            this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBox2.Location = new System.Drawing.Point(290, 3);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(60, 24);
            this.textBox2.TabIndex = 8;
            this.textBox2.Validated += new System.EventHandler(this.textBox2_Validated);
            // 
            // pnlApproval
            // 
            this.pnlApproval.Controls.Add(this.lblApprovalCount);
            this.pnlApproval.Controls.Add(this.btnPetition);
            this.pnlApproval.Controls.Add(this.btnApproval);
            this.pnlApproval.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlApproval.Location = new System.Drawing.Point(816, 132);
            this.pnlApproval.Name = "pnlApproval";
            this.pnlApproval.Size = new System.Drawing.Size(262, 34);
            // 
            // lblApprovalCount
            // 
            this.lblApprovalCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblApprovalCount.Location = new System.Drawing.Point(205, 3);
            this.lblApprovalCount.Name = "lblApprovalCount";
            this.lblApprovalCount.Size = new System.Drawing.Size(50, 24);
            // 
            // btnPetition
            // 
            this.btnPetition.BackColor = System.Drawing.Color.Green;
            this.btnPetition.ForeColor = System.Drawing.Color.White;
            this.btnPetition.UseVisualStyleBackColor = false;
            this.btnPetition.Location = new System.Drawing.Point(3, 3);
            this.btnPetition.Name = "btnPetition";
            this.btnPetition.Size = new System.Drawing.Size(100, 24);
            this.btnPetition.TabIndex = 9;
            this.btnPetition.Text = "承認申請";
            this.btnPetition.Click += new System.EventHandler(this.btnPetition_Click);
            // 
            // btnApproval
            // 
            this.btnApproval.BackColor = System.Drawing.Color.Green;
            this.btnApproval.ForeColor = System.Drawing.Color.White;
            this.btnApproval.UseVisualStyleBackColor = false;
            this.btnApproval.Location = new System.Drawing.Point(104, 3);
            this.btnApproval.Name = "btnApproval";
            this.btnApproval.Size = new System.Drawing.Size(100, 24);
            this.btnApproval.TabIndex = 10;
            this.btnApproval.Text = "承　認";
            this.btnApproval.Click += new System.EventHandler(this.btnApproval_Click);
            // 
            // pnlApprovalButton
            // 
            this.pnlApprovalButton.Controls.Add(this.btnOnApproval);
            this.pnlApprovalButton.Controls.Add(this.btnOnHold);
            this.pnlApprovalButton.Controls.Add(this.btnNotApproval);
            this.pnlApprovalButton.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlApprovalButton.Visible = false;
            this.pnlApprovalButton.Location = new System.Drawing.Point(816, 132);
            this.pnlApprovalButton.Name = "pnlApprovalButton";
            this.pnlApprovalButton.Size = new System.Drawing.Size(262, 34);
            // 
            // btnOnApproval
            // 
            this.btnOnApproval.BackColor = System.Drawing.Color.Green;
            this.btnOnApproval.ForeColor = System.Drawing.Color.White;
            this.btnOnApproval.UseVisualStyleBackColor = false;
            this.btnOnApproval.Location = new System.Drawing.Point(5, 3);
            this.btnOnApproval.Name = "btnOnApproval";
            this.btnOnApproval.Size = new System.Drawing.Size(83, 24);
            this.btnOnApproval.TabIndex = 11;
            this.btnOnApproval.Text = "承認する";
            this.btnOnApproval.Click += new System.EventHandler(this.btnOnApproval_Click);
            // 
            // btnOnHold
            // 
            this.btnOnHold.BackColor = System.Drawing.Color.Orange;
            this.btnOnHold.ForeColor = System.Drawing.Color.White;
            this.btnOnHold.UseVisualStyleBackColor = false;
            this.btnOnHold.Location = new System.Drawing.Point(89, 3);
            this.btnOnHold.Name = "btnOnHold";
            this.btnOnHold.Size = new System.Drawing.Size(83, 24);
            this.btnOnHold.TabIndex = 12;
            this.btnOnHold.Text = "保　留";
            this.btnOnHold.Click += new System.EventHandler(this.btnOnHold_Click);
            // 
            // btnNotApproval
            // 
            this.btnNotApproval.BackColor = System.Drawing.Color.Red;
            this.btnNotApproval.ForeColor = System.Drawing.Color.White;
            this.btnNotApproval.UseVisualStyleBackColor = false;
            this.btnNotApproval.Location = new System.Drawing.Point(173, 3);
            this.btnNotApproval.Name = "btnNotApproval";
            this.btnNotApproval.Size = new System.Drawing.Size(83, 24);
            this.btnNotApproval.TabIndex = 13;
            this.btnNotApproval.Text = "不承認";
            this.btnNotApproval.Click += new System.EventHandler(this.btnNotApproval_Click);
            // 
            // dgvAllDisplay
            // 
            this.dgvAllDisplay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column3,
            this.Column2,
            this.Column14,
            this.Column15,
            this.Column5,
            this.Column6,
            this.Column19,
            this.Column4,
            this.Column10,
            this.Column7,
            this.Column8,
            this.Column11,
            this.Column18,
            this.Column12,
            this.Column9,
            this.Column13,
            this.Column16,
            this.Column17});
            this.dgvAllDisplay.AllowUserToAddRows = false;
            this.dgvAllDisplay.AllowUserToDeleteRows = false;
            this.dgvAllDisplay.AllowUserToResizeRows = false;
            this.dgvAllDisplay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvAllDisplay.ColumnHeadersHeight = 32;
            this.dgvAllDisplay.RowHeadersWidth = 20;
            this.dgvAllDisplay.RowTemplate.Height = 21;
            this.dgvAllDisplay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvAllDisplay.TabIndex = 0;
            this.dgvAllDisplay.Location = new System.Drawing.Point(8, 170);
            this.dgvAllDisplay.Name = "dgvAllDisplay";
            this.dgvAllDisplay.Size = new System.Drawing.Size(1216, 450);
            this.dgvAllDisplay.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellDoubleClick);
            this.dgvAllDisplay.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellEnter);
            this.dgvAllDisplay.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvAllDisplay_CellPainting);
            this.dgvAllDisplay.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellValidated);
            this.dgvAllDisplay.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllDisplay_CellValueChanged);
            this.dgvAllDisplay.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvAllDisplay_CellMouseClick);
            this.dgvAllDisplay.SelectionChanged += new System.EventHandler(this.dgvAllDisplay_SelectionChanged);
            this.dgvAllDisplay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvAllDisplay_KeyDown);
            this.dgvAllDisplay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvAllDisplay_MouseUp);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblCellTotal);
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(8, 624);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(600, 26);
            // 
            // lblCellTotal
            // 
            this.lblCellTotal.Location = new System.Drawing.Point(2, 1);
            this.lblCellTotal.Name = "lblCellTotal";
            this.lblCellTotal.Size = new System.Drawing.Size(594, 22);
            // 
            // btnLineAdd
            // 
            this.btnLineAdd.Location = new System.Drawing.Point(8, 656);
            this.btnLineAdd.Name = "btnLineAdd";
            this.btnLineAdd.Size = new System.Drawing.Size(90, 30);
            this.btnLineAdd.TabIndex = 14;
            this.btnLineAdd.Text = "行追加";
            this.btnLineAdd.Click += new System.EventHandler(this.btnLineAdd_Click);
            // 
            // btnLineDel
            // 
            this.btnLineDel.Location = new System.Drawing.Point(100, 656);
            this.btnLineDel.Name = "btnLineDel";
            this.btnLineDel.Size = new System.Drawing.Size(90, 30);
            this.btnLineDel.TabIndex = 15;
            this.btnLineDel.Text = "行削除";
            this.btnLineDel.Click += new System.EventHandler(this.btnLineDel_Click);
            // 
            // btnDispUp
            // 
            this.btnDispUp.Location = new System.Drawing.Point(192, 656);
            this.btnDispUp.Name = "btnDispUp";
            this.btnDispUp.Size = new System.Drawing.Size(60, 30);
            this.btnDispUp.TabIndex = 16;
            this.btnDispUp.Text = "↑";
            this.btnDispUp.Click += new System.EventHandler(this.btnDispUp_Click);
            // 
            // btnDispDown
            // 
            this.btnDispDown.Location = new System.Drawing.Point(254, 656);
            this.btnDispDown.Name = "btnDispDown";
            this.btnDispDown.Size = new System.Drawing.Size(60, 30);
            this.btnDispDown.TabIndex = 17;
            this.btnDispDown.Text = "↓";
            this.btnDispDown.Click += new System.EventHandler(this.btnDispDown_Click);
            // 
            // btnChangeExpenses
            // 
            this.btnChangeExpenses.Location = new System.Drawing.Point(316, 656);
            this.btnChangeExpenses.Name = "btnChangeExpenses";
            this.btnChangeExpenses.Size = new System.Drawing.Size(110, 30);
            this.btnChangeExpenses.TabIndex = 18;
            this.btnChangeExpenses.Text = "経費率変更";
            this.btnChangeExpenses.Click += new System.EventHandler(this.btnChangeExpenses_Click);
            // 
            // btnApprovalList
            // 
            this.btnApprovalList.Location = new System.Drawing.Point(428, 656);
            this.btnApprovalList.Name = "btnApprovalList";
            this.btnApprovalList.Size = new System.Drawing.Size(110, 30);
            this.btnApprovalList.TabIndex = 19;
            this.btnApprovalList.Text = "承認者一覧";
            this.btnApprovalList.Click += new System.EventHandler(this.btnApprovalList_Click);
            // 
            // btnOtherProc
            // 
            this.btnOtherProc.Location = new System.Drawing.Point(540, 656);
            this.btnOtherProc.Name = "btnOtherProc";
            this.btnOtherProc.Size = new System.Drawing.Size(110, 30);
            this.btnOtherProc.TabIndex = 20;
            this.btnOtherProc.Text = "他の処理";
            this.btnOtherProc.Click += new System.EventHandler(this.btnOtherProc_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(652, 656);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(70, 30);
            this.btnHelp.TabIndex = 21;
            this.btnHelp.Text = "ヘルプ";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.BackColor = System.Drawing.Color.Green;
            this.btnDataEntry.ForeColor = System.Drawing.Color.White;
            this.btnDataEntry.UseVisualStyleBackColor = false;
            this.btnDataEntry.Location = new System.Drawing.Point(852, 656);
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Size = new System.Drawing.Size(120, 30);
            this.btnDataEntry.TabIndex = 22;
            this.btnDataEntry.Text = "登　録";
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            // 
            // btnDataDelete
            // 
            this.btnDataDelete.BackColor = System.Drawing.Color.Red;
            this.btnDataDelete.ForeColor = System.Drawing.Color.White;
            this.btnDataDelete.UseVisualStyleBackColor = false;
            this.btnDataDelete.Location = new System.Drawing.Point(976, 656);
            this.btnDataDelete.Name = "btnDataDelete";
            this.btnDataDelete.Size = new System.Drawing.Size(120, 30);
            this.btnDataDelete.TabIndex = 23;
            this.btnDataDelete.Text = "削　除";
            this.btnDataDelete.Click += new System.EventHandler(this.btnDataDelete_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Location = new System.Drawing.Point(1100, 656);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.TabIndex = 24;
            this.btnEnd.Text = "終　了";
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "No";
            this.Column1.Name = "Column1";
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 50;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "固定";
            this.Column3.Name = "Column3";
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 30;
            this.Column3.Visible = false;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "区分";
            this.Column2.Name = "Column2";
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 30;
            this.Column2.Visible = false;
            // 
            // Column14
            // 
            this.Column14.HeaderText = "部品";
            this.Column14.Name = "Column14";
            this.Column14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column14.Width = 30;
            this.Column14.Visible = false;
            // 
            // Column15
            // 
            this.Column15.HeaderText = "項目";
            this.Column15.Name = "Column15";
            this.Column15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column15.Width = 30;
            this.Column15.Visible = false;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "項目名";
            this.Column5.Name = "Column5";
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column5.Width = 180;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "内容";
            this.Column6.Name = "Column6";
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column6.Width = 200;
            // 
            // Column19
            // 
            this.Column19.HeaderText = "業者区分";
            this.Column19.Name = "Column19";
            this.Column19.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column19.Width = 30;
            this.Column19.Visible = false;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "業者コード";
            this.Column4.Name = "Column4";
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column4.Width = 30;
            this.Column4.Visible = false;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "業者名";
            this.Column10.Name = "Column10";
            this.Column10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column10.Width = 150;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "見積金額";
            this.Column7.Name = "Column7";
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column7.Width = 100;
            this.Column7.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "交渉金額";
            this.Column8.Name = "Column8";
            this.Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column8.Width = 100;
            this.Column8.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "注文希望額";
            this.Column11.Name = "Column11";
            this.Column11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column11.Width = 100;
            this.Column11.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // Column18
            // 
            this.Column18.HeaderText = "交渉";
            this.Column18.Name = "Column18";
            this.Column18.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column18.Width = 40;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "実行予算額";
            this.Column12.Name = "Column12";
            this.Column12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column12.Width = 100;
            this.Column12.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "構成率";
            this.Column9.Name = "Column9";
            this.Column9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column9.Width = 60;
            this.Column9.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // Column13
            // 
            this.Column13.HeaderText = "見出し";
            this.Column13.Name = "Column13";
            this.Column13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column13.Width = 30;
            this.Column13.Visible = false;
            // 
            // Column16
            // 
            this.Column16.HeaderText = "集計";
            this.Column16.Name = "Column16";
            this.Column16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column16.Width = 30;
            this.Column16.Visible = false;
            // 
            // Column17
            // 
            this.Column17.HeaderText = "空白";
            this.Column17.Name = "Column17";
            this.Column17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column17.Width = 30;
            this.Column17.Visible = false;
            // 
            // FrmConstructionBudget
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.KeyPreview = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ClientSize = new System.Drawing.Size(1232, 694);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlGroup1);
            this.Controls.Add(this.pnlGroup2);
            this.Controls.Add(this.pnlApproval);
            this.Controls.Add(this.pnlApprovalButton);
            this.Controls.Add(this.dgvAllDisplay);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.btnLineAdd);
            this.Controls.Add(this.btnLineDel);
            this.Controls.Add(this.btnDispUp);
            this.Controls.Add(this.btnDispDown);
            this.Controls.Add(this.btnChangeExpenses);
            this.Controls.Add(this.btnApprovalList);
            this.Controls.Add(this.btnOtherProc);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.btnDataDelete);
            this.Controls.Add(this.btnEnd);
            this.Name = "FrmConstructionBudget";
            this.Text = "工事予算書";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmConstructionBudget_FormClosing);
            this.Load += new System.EventHandler(this.FrmConstructionBudget_Load);
            this.Shown += new System.EventHandler(this.FrmConstructionBudget_Shown);
            this.SizeChanged += new System.EventHandler(this.FrmConstructionBudget_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmConstructionBudget_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllDisplay)).EndInit();
            this.panel1.ResumeLayout(false);
            this.pnlGroup1.ResumeLayout(false);
            this.pnlGroup2.ResumeLayout(false);
            this.pnlApproval.ResumeLayout(false);
            this.pnlApprovalButton.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
