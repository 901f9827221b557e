namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmEstimateInput
    {
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.btnDataDelete = new System.Windows.Forms.Button();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.TabCollections = new ProcessManagement.Forms.CustomControls.TabControlEX();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgvEntryData = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.lblConstructionCodelabel = new System.Windows.Forms.Label();
            this.lblLabel01 = new System.Windows.Forms.Label();
            this.lblLabel02 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblLabel06 = new System.Windows.Forms.Label();
            this.lblLabel05 = new System.Windows.Forms.Label();
            this.lblLabel04 = new System.Windows.Forms.Label();
            this.btnTop = new System.Windows.Forms.Button();
            this.btnStructure = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.lblDispCnt02 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblDispCnt01 = new System.Windows.Forms.Label();
            this.btnLineDel = new System.Windows.Forms.Button();
            this.btnLineAdd = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.lblDispCnt03 = new System.Windows.Forms.Label();
            this.btnDispDown = new System.Windows.Forms.Button();
            this.btnDispUp = new System.Windows.Forms.Button();
            this.btnMasterIn = new System.Windows.Forms.Button();
            this.lblCellTotal = new System.Windows.Forms.Label();
            this.btnAmountList = new System.Windows.Forms.Button();
            this.lblWrok = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnOtherProc = new System.Windows.Forms.Button();
            this.pnlApprovalButton = new System.Windows.Forms.Panel();
            this.btnOnApproval = new System.Windows.Forms.Button();
            this.btnNotApproval = new System.Windows.Forms.Button();
            this.btnOnHold = new System.Windows.Forms.Button();
            this.pnlApproval = new System.Windows.Forms.Panel();
            this.lblApprovalCount = new System.Windows.Forms.Label();
            this.btnPetition = new System.Windows.Forms.Button();
            this.btnApproval = new System.Windows.Forms.Button();
            this.btnSubConstructor = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnParent = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.lblLabel07 = new System.Windows.Forms.Label();
            this.btnRequestPrint = new System.Windows.Forms.Button();
            this.PrintProgress = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.Column01 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column02 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column03 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column04 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column05 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column06 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column07 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column08 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column09 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.TabCollections.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntryData)).BeginInit();
            this.panel2.SuspendLayout();
            this.pnlApprovalButton.SuspendLayout();
            this.pnlApproval.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.lblConstructionCodelabel);
            this.panel1.Controls.Add(this.lblLabel01);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblLabel02);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.lblLabel04);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.lblLabel05);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblLabel06);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.lblLabel07);
            this.panel1.Controls.Add(this.TabCollections);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1270, 600);
            this.panel1.TabIndex = 0;
            // 
            // lblConstructionCodelabel
            // 
            this.lblConstructionCodelabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblConstructionCodelabel.Location = new System.Drawing.Point(5, 8);
            this.lblConstructionCodelabel.Name = "lblConstructionCodelabel";
            this.lblConstructionCodelabel.Size = new System.Drawing.Size(80, 25);
            this.lblConstructionCodelabel.Text = "工事番号";
            // 
            // lblLabel01
            // 
            this.lblLabel01.BackColor = System.Drawing.Color.White;
            this.lblLabel01.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel01.Location = new System.Drawing.Point(90, 8);
            this.lblLabel01.Name = "lblLabel01";
            this.lblLabel01.Size = new System.Drawing.Size(130, 25);
            this.lblLabel01.Text = "";
            // 
            // label3
            // 
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Location = new System.Drawing.Point(230, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 25);
            this.label3.Text = "工事名称";
            // 
            // lblLabel02
            // 
            this.lblLabel02.BackColor = System.Drawing.Color.White;
            this.lblLabel02.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel02.Location = new System.Drawing.Point(315, 8);
            this.lblLabel02.Name = "lblLabel02";
            this.lblLabel02.Size = new System.Drawing.Size(560, 25);
            this.lblLabel02.Text = "";
            // 
            // label9
            // 
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label9.Location = new System.Drawing.Point(5, 38);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 25);
            this.label9.Text = "提出予定日";
            // 
            // lblLabel04
            // 
            this.lblLabel04.BackColor = System.Drawing.Color.White;
            this.lblLabel04.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel04.Location = new System.Drawing.Point(90, 38);
            this.lblLabel04.Name = "lblLabel04";
            this.lblLabel04.Size = new System.Drawing.Size(130, 25);
            this.lblLabel04.Text = "";
            // 
            // label10
            // 
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label10.Location = new System.Drawing.Point(230, 38);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 25);
            this.label10.Text = "工　期";
            // 
            // lblLabel05
            // 
            this.lblLabel05.BackColor = System.Drawing.Color.White;
            this.lblLabel05.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel05.Location = new System.Drawing.Point(315, 38);
            this.lblLabel05.Name = "lblLabel05";
            this.lblLabel05.Size = new System.Drawing.Size(130, 25);
            this.lblLabel05.Text = "";
            // 
            // label1
            // 
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Location = new System.Drawing.Point(450, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 25);
            this.label1.Text = "～";
            // 
            // lblLabel06
            // 
            this.lblLabel06.BackColor = System.Drawing.Color.White;
            this.lblLabel06.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel06.Location = new System.Drawing.Point(480, 38);
            this.lblLabel06.Name = "lblLabel06";
            this.lblLabel06.Size = new System.Drawing.Size(130, 25);
            this.lblLabel06.Text = "";
            // 
            // label5
            // 
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.Location = new System.Drawing.Point(620, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 25);
            this.label5.Text = "発注者";
            // 
            // lblLabel07
            // 
            this.lblLabel07.BackColor = System.Drawing.Color.White;
            this.lblLabel07.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabel07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLabel07.Location = new System.Drawing.Point(705, 38);
            this.lblLabel07.Name = "lblLabel07";
            this.lblLabel07.Size = new System.Drawing.Size(340, 25);
            this.lblLabel07.Text = "";
            // 
            // TabCollections
            // 
            this.TabCollections.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabCollections.Controls.Add(this.tabPage1);
            this.TabCollections.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.TabCollections.Location = new System.Drawing.Point(3, 70);
            this.TabCollections.Name = "TabCollections";
            this.TabCollections.SelectedIndex = 0;
            this.TabCollections.Size = new System.Drawing.Size(1264, 526);
            this.TabCollections.TabIndex = 1;
            this.TabCollections.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.TabCollections_DrawItem);
            this.TabCollections.SelectedIndexChanged += new System.EventHandler(this.TabCollections_SelectedIndexChanged);
            this.TabCollections.Click += new System.EventHandler(this.btnPageDel_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.dgvEntryData);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1290, 500);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "積算見積　";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(6, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(300, 25);
            this.label2.TabIndex = 27;
            this.label2.Text = "大項目";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvEntryData
            // 
            this.dgvEntryData.AllowUserToAddRows = false;
            this.dgvEntryData.AllowUserToDeleteRows = false;
            this.dgvEntryData.AllowUserToResizeRows = false;
            this.dgvEntryData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvEntryData.BackgroundColor = System.Drawing.Color.White;
            this.dgvEntryData.ColumnHeadersHeight = 40;
            this.dgvEntryData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column01,
            this.Column02,
            this.Column03,
            this.Column04,
            this.Column05,
            this.Column06,
            this.Column07,
            this.Column08,
            this.Column09,
            this.Column10,
            this.Column11,
            this.Column12,
            this.Column13,
            this.Column1,
            this.Column14});
            this.dgvEntryData.Location = new System.Drawing.Point(3, 40);
            this.dgvEntryData.Name = "dgvEntryData";
            this.dgvEntryData.RowHeadersVisible = false;
            this.dgvEntryData.RowTemplate.Height = 21;
            this.dgvEntryData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvEntryData.Size = new System.Drawing.Size(1280, 419);
            this.dgvEntryData.TabIndex = 1;
            this.dgvEntryData.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEntryData_CellClick);
            this.dgvEntryData.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEntryData_CellDoubleClick);
            this.dgvEntryData.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEntryData_CellEnter);
            this.dgvEntryData.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEntryData_CellMouseClick);
            this.dgvEntryData.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEntryData_CellValidated);
            this.dgvEntryData.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEntryData_CellValueChanged);
            this.dgvEntryData.CurrentCellChanged += new System.EventHandler(this.dgvEntryData_CurrentCellChanged);
            this.dgvEntryData.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgvEntryData_Scroll);
            this.dgvEntryData.SelectionChanged += new System.EventHandler(this.dgvEntryData_SelectionChanged);
            this.dgvEntryData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvEntryData_KeyDown);
            this.dgvEntryData.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvEntryData_MouseUp);
            // 
            // Column01
            // 
            this.Column01.HeaderText = "№";
            this.Column01.Name = "Column01";
            this.Column01.ReadOnly = true;
            this.Column01.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column01.Width = 60;
            this.Column01.Frozen = true;
            // 
            // Column02
            // 
            this.Column02.HeaderText = "工事コード";
            this.Column02.Name = "Column02";
            this.Column02.ReadOnly = true;
            this.Column02.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column02.Visible = false;
            // 
            // Column03
            // 
            this.Column03.HeaderText = "頁";
            this.Column03.Name = "Column03";
            this.Column03.ReadOnly = true;
            this.Column03.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column03.Visible = false;
            // 
            // Column04
            // 
            this.Column04.HeaderText = "構成キー";
            this.Column04.Name = "Column04";
            this.Column04.ReadOnly = true;
            this.Column04.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column04.Visible = false;
            // 
            // Column05
            // 
            this.Column05.HeaderText = "工種キー";
            this.Column05.Name = "Column05";
            this.Column05.ReadOnly = true;
            this.Column05.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column05.Visible = false;
            // 
            // Column06
            // 
            this.Column06.HeaderText = "規格・寸法キー";
            this.Column06.Name = "Column06";
            this.Column06.ReadOnly = true;
            this.Column06.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column06.Visible = false;
            // 
            // Column07
            // 
            this.Column07.HeaderText = "名　　称";
            this.Column07.Name = "Column07";
            this.Column07.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column07.Width = 280;
            this.Column07.Frozen = true;
            // 
            // Column08
            // 
            this.Column08.HeaderText = "品質・形状・寸法";
            this.Column08.Name = "Column08";
            this.Column08.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column08.Width = 280;
            this.Column08.Frozen = true;
            // 
            // Column09
            // 
            this.Column09.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "N2" };
            this.Column09.HeaderText = "数　量";
            this.Column09.Name = "Column09";
            this.Column09.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column09.Width = 120;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "単　位";
            this.Column10.Name = "Column10";
            this.Column10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column10.Width = 80;
            // 
            // Column11
            // 
            this.Column11.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "N2" };
            this.Column11.HeaderText = "単　価";
            this.Column11.Name = "Column11";
            this.Column11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column11.Width = 120;
            // 
            // Column12
            // 
            this.Column12.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "N0" };
            this.Column12.HeaderText = "金　額";
            this.Column12.Name = "Column12";
            this.Column12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column12.Width = 150;
            // 
            // Column13
            // 
            this.Column13.HeaderText = "備　考";
            this.Column13.Name = "Column13";
            this.Column13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column13.Width = 166;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "諸経費フラグ";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Visible = false;
            // 
            // Column14
            // 
            this.Column14.HeaderText = "自社施工フラグ";
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            this.Column14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column14.Visible = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnParent);
            this.panel3.Location = new System.Drawing.Point(1030, 604);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(120, 36);
            this.panel3.TabIndex = 30;
            this.panel3.Visible = false;
            // 
            // btnParent
            // 
            this.btnParent.Location = new System.Drawing.Point(3, 3);
            this.btnParent.Name = "btnParent";
            this.btnParent.Size = new System.Drawing.Size(112, 30);
            this.btnParent.Text = "親工事の見積";
            this.btnParent.UseVisualStyleBackColor = true;
            this.btnParent.Click += new System.EventHandler(this.btnParent_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.lblDispCnt01);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.lblDispCnt02);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.lblDispCnt03);
            this.panel2.Controls.Add(this.lblCellTotal);
            this.panel2.Controls.Add(this.lblWrok);
            this.panel2.Location = new System.Drawing.Point(3, 604);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(640, 32);
            this.panel2.TabIndex = 31;
            // 
            // label4
            // 
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.Location = new System.Drawing.Point(0, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 24);
            this.label4.Text = "大項目数";
            // 
            // lblDispCnt01
            // 
            this.lblDispCnt01.BackColor = System.Drawing.Color.White;
            this.lblDispCnt01.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDispCnt01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDispCnt01.Location = new System.Drawing.Point(72, 4);
            this.lblDispCnt01.Name = "lblDispCnt01";
            this.lblDispCnt01.Size = new System.Drawing.Size(60, 24);
            this.lblDispCnt01.Text = "";
            // 
            // label6
            // 
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label6.Location = new System.Drawing.Point(134, 4);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 24);
            this.label6.Text = "中項目数";
            // 
            // lblDispCnt02
            // 
            this.lblDispCnt02.BackColor = System.Drawing.Color.White;
            this.lblDispCnt02.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDispCnt02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDispCnt02.Location = new System.Drawing.Point(206, 4);
            this.lblDispCnt02.Name = "lblDispCnt02";
            this.lblDispCnt02.Size = new System.Drawing.Size(60, 24);
            this.lblDispCnt02.Text = "";
            // 
            // label7
            // 
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label7.Location = new System.Drawing.Point(268, 4);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(70, 24);
            this.label7.Text = "小項目数";
            // 
            // lblDispCnt03
            // 
            this.lblDispCnt03.BackColor = System.Drawing.Color.White;
            this.lblDispCnt03.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDispCnt03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDispCnt03.Location = new System.Drawing.Point(340, 4);
            this.lblDispCnt03.Name = "lblDispCnt03";
            this.lblDispCnt03.Size = new System.Drawing.Size(60, 24);
            this.lblDispCnt03.Text = "";
            // 
            // lblCellTotal
            // 
            this.lblCellTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCellTotal.Location = new System.Drawing.Point(410, 4);
            this.lblCellTotal.Name = "lblCellTotal";
            this.lblCellTotal.Size = new System.Drawing.Size(220, 24);
            this.lblCellTotal.Text = "";
            // 
            // lblWrok
            // 
            this.lblWrok.AutoSize = true;
            this.lblWrok.Location = new System.Drawing.Point(620, 8);
            this.lblWrok.Name = "lblWrok";
            this.lblWrok.Size = new System.Drawing.Size(0, 12);
            this.lblWrok.Visible = false;
            // 
            // pnlApproval
            // 
            this.pnlApproval.Controls.Add(this.lblApprovalCount);
            this.pnlApproval.Controls.Add(this.btnPetition);
            this.pnlApproval.Controls.Add(this.btnApproval);
            this.pnlApproval.Location = new System.Drawing.Point(650, 604);
            this.pnlApproval.Name = "pnlApproval";
            this.pnlApproval.Size = new System.Drawing.Size(400, 36);
            this.pnlApproval.TabIndex = 32;
            // 
            // lblApprovalCount
            // 
            this.lblApprovalCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblApprovalCount.Location = new System.Drawing.Point(3, 6);
            this.lblApprovalCount.Name = "lblApprovalCount";
            this.lblApprovalCount.Size = new System.Drawing.Size(60, 24);
            this.lblApprovalCount.Text = "";
            // 
            // btnPetition
            // 
            this.btnPetition.Location = new System.Drawing.Point(66, 3);
            this.btnPetition.Name = "btnPetition";
            this.btnPetition.Size = new System.Drawing.Size(160, 30);
            this.btnPetition.Text = "申　請";
            this.btnPetition.UseVisualStyleBackColor = true;
            this.btnPetition.Click += new System.EventHandler(this.btnPetition_Click);
            // 
            // btnApproval
            // 
            this.btnApproval.Location = new System.Drawing.Point(230, 3);
            this.btnApproval.Name = "btnApproval";
            this.btnApproval.Size = new System.Drawing.Size(160, 30);
            this.btnApproval.Text = "確定解除";
            this.btnApproval.UseVisualStyleBackColor = true;
            this.btnApproval.Click += new System.EventHandler(this.btnApproval_Click);
            // 
            // pnlApprovalButton
            // 
            this.pnlApprovalButton.Controls.Add(this.btnOnApproval);
            this.pnlApprovalButton.Controls.Add(this.btnNotApproval);
            this.pnlApprovalButton.Controls.Add(this.btnOnHold);
            this.pnlApprovalButton.Location = new System.Drawing.Point(650, 640);
            this.pnlApprovalButton.Name = "pnlApprovalButton";
            this.pnlApprovalButton.Size = new System.Drawing.Size(400, 36);
            this.pnlApprovalButton.TabIndex = 33;
            // 
            // btnOnApproval
            // 
            this.btnOnApproval.Location = new System.Drawing.Point(3, 3);
            this.btnOnApproval.Name = "btnOnApproval";
            this.btnOnApproval.Size = new System.Drawing.Size(120, 30);
            this.btnOnApproval.Text = "承　認";
            this.btnOnApproval.UseVisualStyleBackColor = true;
            this.btnOnApproval.Click += new System.EventHandler(this.btnOnApproval_Click);
            // 
            // btnNotApproval
            // 
            this.btnNotApproval.Location = new System.Drawing.Point(128, 3);
            this.btnNotApproval.Name = "btnNotApproval";
            this.btnNotApproval.Size = new System.Drawing.Size(120, 30);
            this.btnNotApproval.Text = "不承認";
            this.btnNotApproval.UseVisualStyleBackColor = true;
            this.btnNotApproval.Click += new System.EventHandler(this.btnNotApproval_Click);
            // 
            // btnOnHold
            // 
            this.btnOnHold.Location = new System.Drawing.Point(253, 3);
            this.btnOnHold.Name = "btnOnHold";
            this.btnOnHold.Size = new System.Drawing.Size(120, 30);
            this.btnOnHold.Text = "保　留";
            this.btnOnHold.UseVisualStyleBackColor = true;
            this.btnOnHold.Click += new System.EventHandler(this.btnOnHold_Click);
            // 
            // btnLineAdd
            // 
            this.btnLineAdd.Location = new System.Drawing.Point(3, 645);
            this.btnLineAdd.Name = "btnLineAdd";
            this.btnLineAdd.Size = new System.Drawing.Size(130, 30);
            this.btnLineAdd.Text = "大項目 行 追加";
            this.btnLineAdd.UseVisualStyleBackColor = true;
            this.btnLineAdd.Click += new System.EventHandler(this.btnLineAdd_Click);
            // 
            // btnLineDel
            // 
            this.btnLineDel.Location = new System.Drawing.Point(138, 645);
            this.btnLineDel.Name = "btnLineDel";
            this.btnLineDel.Size = new System.Drawing.Size(130, 30);
            this.btnLineDel.Text = "大項目 行 削除";
            this.btnLineDel.UseVisualStyleBackColor = true;
            this.btnLineDel.Click += new System.EventHandler(this.btnLineDel_Click);
            // 
            // btnDispUp
            // 
            this.btnDispUp.Location = new System.Drawing.Point(273, 645);
            this.btnDispUp.Name = "btnDispUp";
            this.btnDispUp.Size = new System.Drawing.Size(60, 30);
            this.btnDispUp.Text = "▲";
            this.btnDispUp.UseVisualStyleBackColor = true;
            this.btnDispUp.Click += new System.EventHandler(this.btnDispUp_Click);
            // 
            // btnDispDown
            // 
            this.btnDispDown.Location = new System.Drawing.Point(338, 645);
            this.btnDispDown.Name = "btnDispDown";
            this.btnDispDown.Size = new System.Drawing.Size(60, 30);
            this.btnDispDown.Text = "▼";
            this.btnDispDown.UseVisualStyleBackColor = true;
            this.btnDispDown.Click += new System.EventHandler(this.btnDispDown_Click);
            // 
            // btnTop
            // 
            this.btnTop.Location = new System.Drawing.Point(403, 645);
            this.btnTop.Name = "btnTop";
            this.btnTop.Size = new System.Drawing.Size(110, 30);
            this.btnTop.Text = "先頭ページ";
            this.btnTop.UseVisualStyleBackColor = true;
            this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
            // 
            // btnStructure
            // 
            this.btnStructure.Location = new System.Drawing.Point(518, 645);
            this.btnStructure.Name = "btnStructure";
            this.btnStructure.Size = new System.Drawing.Size(110, 30);
            this.btnStructure.Text = "構成ページ";
            this.btnStructure.UseVisualStyleBackColor = true;
            this.btnStructure.Click += new System.EventHandler(this.btnStructure_Click);
            // 
            // btnAmountList
            // 
            this.btnAmountList.Location = new System.Drawing.Point(3, 680);
            this.btnAmountList.Name = "btnAmountList";
            this.btnAmountList.Size = new System.Drawing.Size(130, 30);
            this.btnAmountList.Text = "負担設定";
            this.btnAmountList.UseVisualStyleBackColor = true;
            this.btnAmountList.Click += new System.EventHandler(this.btnAmountList_Click);
            // 
            // btnRequestPrint
            // 
            this.btnRequestPrint.Location = new System.Drawing.Point(138, 680);
            this.btnRequestPrint.Name = "btnRequestPrint";
            this.btnRequestPrint.Size = new System.Drawing.Size(130, 30);
            this.btnRequestPrint.Text = "見積依頼書";
            this.btnRequestPrint.UseVisualStyleBackColor = true;
            this.btnRequestPrint.Visible = false;
            this.btnRequestPrint.Click += new System.EventHandler(this.btnRequestPrint_Click);
            // 
            // btnOtherProc
            // 
            this.btnOtherProc.Location = new System.Drawing.Point(273, 680);
            this.btnOtherProc.Name = "btnOtherProc";
            this.btnOtherProc.Size = new System.Drawing.Size(130, 30);
            this.btnOtherProc.Text = "その他処理";
            this.btnOtherProc.UseVisualStyleBackColor = true;
            this.btnOtherProc.Click += new System.EventHandler(this.btnOtherProc_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(408, 680);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(90, 30);
            this.btnHelp.Text = "ヘルプ";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.Location = new System.Drawing.Point(1030, 645);
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Size = new System.Drawing.Size(115, 30);
            this.btnDataEntry.Text = "登　録";
            this.btnDataEntry.UseVisualStyleBackColor = true;
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            // 
            // btnDataDelete
            // 
            this.btnDataDelete.Location = new System.Drawing.Point(1150, 645);
            this.btnDataDelete.Name = "btnDataDelete";
            this.btnDataDelete.Size = new System.Drawing.Size(115, 30);
            this.btnDataDelete.Text = "削　除";
            this.btnDataDelete.UseVisualStyleBackColor = true;
            this.btnDataDelete.Click += new System.EventHandler(this.btnDataDelete_Click);
            // 
            // btnMasterIn
            // 
            this.btnMasterIn.Location = new System.Drawing.Point(890, 645);
            this.btnMasterIn.Name = "btnMasterIn";
            this.btnMasterIn.Size = new System.Drawing.Size(135, 30);
            this.btnMasterIn.Text = "マスタ登録";
            this.btnMasterIn.UseVisualStyleBackColor = true;
            this.btnMasterIn.Visible = false;
            this.btnMasterIn.Click += new System.EventHandler(this.btnMasterIn_Click);
            // 
            // btnSubConstructor
            // 
            this.btnSubConstructor.Location = new System.Drawing.Point(890, 680);
            this.btnSubConstructor.Name = "btnSubConstructor";
            this.btnSubConstructor.Size = new System.Drawing.Size(135, 30);
            this.btnSubConstructor.Text = "協力会社";
            this.btnSubConstructor.UseVisualStyleBackColor = true;
            this.btnSubConstructor.Visible = false;
            this.btnSubConstructor.Click += new System.EventHandler(this.btnSubConstructor_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.Location = new System.Drawing.Point(1150, 680);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(115, 30);
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = true;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(1030, 680);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(115, 30);
            this.btnCancel.Text = "中　止";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // PrintProgress
            // 
            this.PrintProgress.Location = new System.Drawing.Point(508, 684);
            this.PrintProgress.Name = "PrintProgress";
            this.PrintProgress.Size = new System.Drawing.Size(400, 22);
            this.PrintProgress.Visible = false;
            // 
            // FrmEstimateInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ClientSize = new System.Drawing.Size(1270, 716);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.pnlApproval);
            this.Controls.Add(this.pnlApprovalButton);
            this.Controls.Add(this.btnLineAdd);
            this.Controls.Add(this.btnLineDel);
            this.Controls.Add(this.btnDispUp);
            this.Controls.Add(this.btnDispDown);
            this.Controls.Add(this.btnTop);
            this.Controls.Add(this.btnStructure);
            this.Controls.Add(this.btnAmountList);
            this.Controls.Add(this.btnRequestPrint);
            this.Controls.Add(this.btnOtherProc);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.btnDataDelete);
            this.Controls.Add(this.btnMasterIn);
            this.Controls.Add(this.btnSubConstructor);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.PrintProgress);
            this.KeyPreview = true;
            this.Name = "FrmEstimateInput";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "積算見積入力";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmEstimateInput_FormClosing);
            this.Load += new System.EventHandler(this.FrmEstimateInput_Load);
            this.Shown += new System.EventHandler(this.FrmEstimateInput_Shown);
            this.SizeChanged += new System.EventHandler(this.FrmEstimateInput_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmEstimateInput_KeyDown);
            this.panel1.ResumeLayout(false);
            this.TabCollections.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntryData)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlApprovalButton.ResumeLayout(false);
            this.pnlApproval.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
