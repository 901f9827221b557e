namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmReqSumList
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
            this.CombinedOrderLabel1 = new System.Windows.Forms.Label();
            this.CombinedOrderLabel2 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbTargetMonth = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.lblEntryDateFrom = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblEntryDateTo = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbDepartment = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbPerson = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.panel10 = new System.Windows.Forms.Panel();
            this.rdbCompany = new System.Windows.Forms.RadioButton();
            this.rdbProject = new System.Windows.Forms.RadioButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnAddCompany = new System.Windows.Forms.Button();
            this.btnDelCompany = new System.Windows.Forms.Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btnAddProject = new System.Windows.Forms.Button();
            this.btnDelProject = new System.Windows.Forms.Button();
            this.panel7 = new System.Windows.Forms.Panel();
            this.btnLinkLedger = new System.Windows.Forms.Button();
            this.btnOtherAcc = new System.Windows.Forms.Button();
            this.btnDepExpence = new System.Windows.Forms.Button();
            this.btnAutoCalc = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlApproval = new System.Windows.Forms.Panel();
            this.lblApprovalCount = new System.Windows.Forms.Label();
            this.btnPetition = new System.Windows.Forms.Button();
            this.btnApproval = new System.Windows.Forms.Button();
            this.pnlApprovalButton = new System.Windows.Forms.Panel();
            this.btnOnApproval = new System.Windows.Forms.Button();
            this.btnOnHold = new System.Windows.Forms.Button();
            this.btnNotApproval = new System.Windows.Forms.Button();
            this.btnChkPetition = new System.Windows.Forms.Button();
            this.dgvData = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.colCompanyDispOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colApprovalEndFlg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUpdateDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRowState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRowVisible = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRowType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGoukeiSeqNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSeqNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLineCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSubConstractorCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompanyCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompanyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGenbaCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGenbaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompanyName2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLedgerRowLine = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDetailName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLabourKind = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colSomuSeikyu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSomuKosoku = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSomuKanamono = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSomuSannhaiZei = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKojiSeikyu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKojiNebiki = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKojiSousai = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colJikaiKurikosi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKojiKosoku = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKojiKanamono = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKojiSannhaiZei = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKyoryokuKin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKyoryokuKinRitu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKyoryokuUmu = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colOrderSend = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOrderReceipt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colYosanSho = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOverValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTantoShoninCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTantoShonin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTantoDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTantoDepCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin1Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin1Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin1Authority = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin1Order = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin1Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin2Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin2Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin2Authority = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin2Order = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin2Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin3Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin3Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin3Authority = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin3Order = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin3Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin4Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin4Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin4Authority = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin4Order = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin4Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin5Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin5Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin5Authority = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin5Order = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin5Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin6Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin6Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin6Authority = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin6Order = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin6Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin7Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin7Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin7Authority = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin7Order = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin7Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin8Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin8Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin8Authority = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin8Order = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin8Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin9Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin9Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin9Authority = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin9Order = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin9Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin10Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin10Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin10Authority = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin10Order = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShonin10Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBikou = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShohiZeiRitu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLedgerLineNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLedgerColNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLedgerDetailNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConstrDepCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConstrPerson = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSalesPerson = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAssistPerson = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInstrPerson = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSalesDepCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAssistDepCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInstrDepCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDetailNameBlank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGojyuon = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLinkDataType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataProgressBar = new System.Windows.Forms.ProgressBar();
            this.lblCellTotal = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnTotalDsp = new System.Windows.Forms.Button();
            this.btnCsvOutput = new System.Windows.Forms.Button();
            this.btnEntryClose = new System.Windows.Forms.Button();
            this.btnOtherProc = new System.Windows.Forms.Button();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.panel8.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlApproval.SuspendLayout();
            this.pnlApprovalButton.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTitle.Location = new System.Drawing.Point(440, 8);
            this.lblTitle.Size = new System.Drawing.Size(400, 22);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.Text = "支　払　確　認";
            this.lblTitle.Name = "lblTitle";
            // 
            // CombinedOrderLabel1
            // 
            this.CombinedOrderLabel1.BackColor = System.Drawing.Color.Red;
            this.CombinedOrderLabel1.ForeColor = System.Drawing.Color.White;
            this.CombinedOrderLabel1.Location = new System.Drawing.Point(850, 8);
            this.CombinedOrderLabel1.Size = new System.Drawing.Size(90, 22);
            this.CombinedOrderLabel1.Text = "手間業者";
            this.CombinedOrderLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.CombinedOrderLabel1.Visible = false;
            this.CombinedOrderLabel1.Name = "CombinedOrderLabel1";
            // 
            // CombinedOrderLabel2
            // 
            this.CombinedOrderLabel2.BackColor = System.Drawing.Color.Blue;
            this.CombinedOrderLabel2.ForeColor = System.Drawing.Color.White;
            this.CombinedOrderLabel2.Location = new System.Drawing.Point(850, 8);
            this.CombinedOrderLabel2.Size = new System.Drawing.Size(90, 22);
            this.CombinedOrderLabel2.Text = "職工業者";
            this.CombinedOrderLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.CombinedOrderLabel2.Visible = false;
            this.CombinedOrderLabel2.Name = "CombinedOrderLabel2";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.label1);
            this.panel8.Controls.Add(this.cmbTargetMonth);
            this.panel8.Controls.Add(this.lblEntryDateFrom);
            this.panel8.Controls.Add(this.label2);
            this.panel8.Controls.Add(this.lblEntryDateTo);
            this.panel8.Location = new System.Drawing.Point(10, 40);
            this.panel8.Size = new System.Drawing.Size(520, 30);
            this.panel8.Name = "panel8";
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Size = new System.Drawing.Size(60, 22);
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Text = "対象月";
            this.label1.Name = "label1";
            // 
            // cmbTargetMonth
            // 
            this.cmbTargetMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTargetMonth.Location = new System.Drawing.Point(66, 4);
            this.cmbTargetMonth.Size = new System.Drawing.Size(140, 22);
            this.cmbTargetMonth.Name = "cmbTargetMonth";
            // 
            // lblEntryDateFrom
            // 
            this.lblEntryDateFrom.BackColor = System.Drawing.Color.White;
            this.lblEntryDateFrom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblEntryDateFrom.Location = new System.Drawing.Point(220, 4);
            this.lblEntryDateFrom.Size = new System.Drawing.Size(120, 22);
            this.lblEntryDateFrom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEntryDateFrom.Name = "lblEntryDateFrom";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(344, 4);
            this.label2.Size = new System.Drawing.Size(20, 22);
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Text = "～";
            this.label2.Name = "label2";
            // 
            // lblEntryDateTo
            // 
            this.lblEntryDateTo.BackColor = System.Drawing.Color.White;
            this.lblEntryDateTo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblEntryDateTo.Location = new System.Drawing.Point(368, 4);
            this.lblEntryDateTo.Size = new System.Drawing.Size(120, 22);
            this.lblEntryDateTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEntryDateTo.Name = "lblEntryDateTo";
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.label4);
            this.panel9.Controls.Add(this.cmbDepartment);
            this.panel9.Controls.Add(this.label11);
            this.panel9.Controls.Add(this.cmbPerson);
            this.panel9.Location = new System.Drawing.Point(540, 40);
            this.panel9.Size = new System.Drawing.Size(480, 30);
            this.panel9.Name = "panel9";
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(4, 4);
            this.label4.Size = new System.Drawing.Size(50, 22);
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.Text = "部署";
            this.label4.Name = "label4";
            // 
            // cmbDepartment
            // 
            this.cmbDepartment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDepartment.Location = new System.Drawing.Point(56, 4);
            this.cmbDepartment.Size = new System.Drawing.Size(180, 22);
            this.cmbDepartment.Name = "cmbDepartment";
            // 
            // label11
            // 
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(244, 4);
            this.label11.Size = new System.Drawing.Size(60, 22);
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label11.Text = "担当者";
            this.label11.Name = "label11";
            // 
            // cmbPerson
            // 
            this.cmbPerson.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPerson.Location = new System.Drawing.Point(306, 4);
            this.cmbPerson.Size = new System.Drawing.Size(160, 22);
            this.cmbPerson.Name = "cmbPerson";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.rdbCompany);
            this.panel10.Controls.Add(this.rdbProject);
            this.panel10.Location = new System.Drawing.Point(1030, 40);
            this.panel10.Size = new System.Drawing.Size(240, 30);
            this.panel10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel10.Name = "panel10";
            // 
            // rdbCompany
            // 
            this.rdbCompany.Checked = true;
            this.rdbCompany.ForeColor = System.Drawing.Color.White;
            this.rdbCompany.Location = new System.Drawing.Point(4, 4);
            this.rdbCompany.Size = new System.Drawing.Size(100, 22);
            this.rdbCompany.TabStop = true;
            this.rdbCompany.Text = "業者別";
            this.rdbCompany.CheckedChanged += new System.EventHandler(this.rdbCompany_CheckedChanged);
            this.rdbCompany.Name = "rdbCompany";
            // 
            // rdbProject
            // 
            this.rdbProject.ForeColor = System.Drawing.Color.White;
            this.rdbProject.Location = new System.Drawing.Point(110, 4);
            this.rdbProject.Size = new System.Drawing.Size(100, 22);
            this.rdbProject.Text = "現場別";
            this.rdbProject.Name = "rdbProject";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.btnAddCompany);
            this.panel5.Controls.Add(this.btnDelCompany);
            this.panel5.Location = new System.Drawing.Point(10, 74);
            this.panel5.Size = new System.Drawing.Size(210, 32);
            this.panel5.Name = "panel5";
            // 
            // btnAddCompany
            // 
            this.btnAddCompany.BackColor = System.Drawing.Color.Green;
            this.btnAddCompany.ForeColor = System.Drawing.Color.White;
            this.btnAddCompany.Location = new System.Drawing.Point(2, 4);
            this.btnAddCompany.Size = new System.Drawing.Size(100, 24);
            this.btnAddCompany.Text = "業者追加";
            this.btnAddCompany.UseVisualStyleBackColor = false;
            this.btnAddCompany.Click += new System.EventHandler(this.btnAddCompany_Click);
            this.btnAddCompany.Name = "btnAddCompany";
            // 
            // btnDelCompany
            // 
            this.btnDelCompany.BackColor = System.Drawing.Color.Red;
            this.btnDelCompany.ForeColor = System.Drawing.Color.White;
            this.btnDelCompany.Location = new System.Drawing.Point(106, 4);
            this.btnDelCompany.Size = new System.Drawing.Size(100, 24);
            this.btnDelCompany.Text = "業者削除";
            this.btnDelCompany.UseVisualStyleBackColor = false;
            this.btnDelCompany.Click += new System.EventHandler(this.btnDelCompany_Click);
            this.btnDelCompany.Name = "btnDelCompany";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.btnAddProject);
            this.panel6.Controls.Add(this.btnDelProject);
            this.panel6.Location = new System.Drawing.Point(224, 74);
            this.panel6.Size = new System.Drawing.Size(210, 32);
            this.panel6.Name = "panel6";
            // 
            // btnAddProject
            // 
            this.btnAddProject.BackColor = System.Drawing.Color.Green;
            this.btnAddProject.ForeColor = System.Drawing.Color.White;
            this.btnAddProject.Location = new System.Drawing.Point(2, 4);
            this.btnAddProject.Size = new System.Drawing.Size(100, 24);
            this.btnAddProject.Text = "現場追加";
            this.btnAddProject.UseVisualStyleBackColor = false;
            this.btnAddProject.Click += new System.EventHandler(this.btnAddProject_Click);
            this.btnAddProject.Name = "btnAddProject";
            // 
            // btnDelProject
            // 
            this.btnDelProject.BackColor = System.Drawing.Color.Red;
            this.btnDelProject.ForeColor = System.Drawing.Color.White;
            this.btnDelProject.Location = new System.Drawing.Point(106, 4);
            this.btnDelProject.Size = new System.Drawing.Size(100, 24);
            this.btnDelProject.Text = "現場削除";
            this.btnDelProject.UseVisualStyleBackColor = false;
            this.btnDelProject.Click += new System.EventHandler(this.btnDelProject_Click);
            this.btnDelProject.Name = "btnDelProject";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.btnLinkLedger);
            this.panel7.Controls.Add(this.btnOtherAcc);
            this.panel7.Controls.Add(this.btnDepExpence);
            this.panel7.Controls.Add(this.btnAutoCalc);
            this.panel7.Location = new System.Drawing.Point(438, 74);
            this.panel7.Size = new System.Drawing.Size(420, 32);
            this.panel7.Name = "panel7";
            // 
            // btnLinkLedger
            // 
            this.btnLinkLedger.BackColor = System.Drawing.Color.Green;
            this.btnLinkLedger.ForeColor = System.Drawing.Color.White;
            this.btnLinkLedger.Location = new System.Drawing.Point(2, 4);
            this.btnLinkLedger.Size = new System.Drawing.Size(100, 24);
            this.btnLinkLedger.Text = "台帳関連付";
            this.btnLinkLedger.UseVisualStyleBackColor = false;
            this.btnLinkLedger.Click += new System.EventHandler(this.btnLinkLedger_Click);
            this.btnLinkLedger.Name = "btnLinkLedger";
            // 
            // btnOtherAcc
            // 
            this.btnOtherAcc.BackColor = System.Drawing.Color.Gray;
            this.btnOtherAcc.ForeColor = System.Drawing.Color.White;
            this.btnOtherAcc.Location = new System.Drawing.Point(106, 4);
            this.btnOtherAcc.Size = new System.Drawing.Size(100, 24);
            this.btnOtherAcc.Text = "他勘定";
            this.btnOtherAcc.UseVisualStyleBackColor = false;
            this.btnOtherAcc.Name = "btnOtherAcc";
            // 
            // btnDepExpence
            // 
            this.btnDepExpence.BackColor = System.Drawing.Color.Gray;
            this.btnDepExpence.ForeColor = System.Drawing.Color.White;
            this.btnDepExpence.Location = new System.Drawing.Point(210, 4);
            this.btnDepExpence.Size = new System.Drawing.Size(100, 24);
            this.btnDepExpence.Text = "部署経費";
            this.btnDepExpence.UseVisualStyleBackColor = false;
            this.btnDepExpence.Name = "btnDepExpence";
            // 
            // btnAutoCalc
            // 
            this.btnAutoCalc.BackColor = System.Drawing.Color.Green;
            this.btnAutoCalc.ForeColor = System.Drawing.Color.White;
            this.btnAutoCalc.Location = new System.Drawing.Point(314, 4);
            this.btnAutoCalc.Size = new System.Drawing.Size(100, 24);
            this.btnAutoCalc.Text = "自動割振";
            this.btnAutoCalc.UseVisualStyleBackColor = false;
            this.btnAutoCalc.Click += new System.EventHandler(this.btnAutoCalc_Click);
            this.btnAutoCalc.Name = "btnAutoCalc";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.pnlApproval);
            this.panel3.Controls.Add(this.pnlApprovalButton);
            this.panel3.Controls.Add(this.btnChkPetition);
            this.panel3.Location = new System.Drawing.Point(862, 74);
            this.panel3.Size = new System.Drawing.Size(408, 34);
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Name = "panel3";
            // 
            // pnlApproval
            // 
            this.pnlApproval.Controls.Add(this.lblApprovalCount);
            this.pnlApproval.Controls.Add(this.btnPetition);
            this.pnlApproval.Controls.Add(this.btnApproval);
            this.pnlApproval.Location = new System.Drawing.Point(144, 0);
            this.pnlApproval.Size = new System.Drawing.Size(262, 34);
            this.pnlApproval.Name = "pnlApproval";
            // 
            // lblApprovalCount
            // 
            this.lblApprovalCount.ForeColor = System.Drawing.Color.White;
            this.lblApprovalCount.Location = new System.Drawing.Point(2, 6);
            this.lblApprovalCount.Size = new System.Drawing.Size(50, 20);
            this.lblApprovalCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblApprovalCount.Name = "lblApprovalCount";
            // 
            // btnPetition
            // 
            this.btnPetition.BackColor = System.Drawing.Color.Green;
            this.btnPetition.ForeColor = System.Drawing.Color.White;
            this.btnPetition.Location = new System.Drawing.Point(54, 4);
            this.btnPetition.Size = new System.Drawing.Size(100, 24);
            this.btnPetition.Text = "承認申請";
            this.btnPetition.UseVisualStyleBackColor = false;
            this.btnPetition.Click += new System.EventHandler(this.btnPetition_Click);
            this.btnPetition.Name = "btnPetition";
            // 
            // btnApproval
            // 
            this.btnApproval.BackColor = System.Drawing.Color.Green;
            this.btnApproval.ForeColor = System.Drawing.Color.White;
            this.btnApproval.Location = new System.Drawing.Point(158, 4);
            this.btnApproval.Size = new System.Drawing.Size(100, 24);
            this.btnApproval.Text = "承認状況";
            this.btnApproval.UseVisualStyleBackColor = false;
            this.btnApproval.Click += new System.EventHandler(this.btnApproval_Click);
            this.btnApproval.Name = "btnApproval";
            // 
            // pnlApprovalButton
            // 
            this.pnlApprovalButton.Controls.Add(this.btnOnApproval);
            this.pnlApprovalButton.Controls.Add(this.btnOnHold);
            this.pnlApprovalButton.Controls.Add(this.btnNotApproval);
            this.pnlApprovalButton.Location = new System.Drawing.Point(144, 0);
            this.pnlApprovalButton.Size = new System.Drawing.Size(262, 34);
            this.pnlApprovalButton.Visible = false;
            this.pnlApprovalButton.Name = "pnlApprovalButton";
            // 
            // btnOnApproval
            // 
            this.btnOnApproval.BackColor = System.Drawing.Color.Green;
            this.btnOnApproval.ForeColor = System.Drawing.Color.White;
            this.btnOnApproval.Location = new System.Drawing.Point(2, 4);
            this.btnOnApproval.Size = new System.Drawing.Size(84, 24);
            this.btnOnApproval.Text = "承　認";
            this.btnOnApproval.UseVisualStyleBackColor = false;
            this.btnOnApproval.Click += new System.EventHandler(this.btnOnApproval_Click);
            this.btnOnApproval.Name = "btnOnApproval";
            // 
            // btnOnHold
            // 
            this.btnOnHold.BackColor = System.Drawing.Color.Green;
            this.btnOnHold.ForeColor = System.Drawing.Color.White;
            this.btnOnHold.Location = new System.Drawing.Point(88, 4);
            this.btnOnHold.Size = new System.Drawing.Size(84, 24);
            this.btnOnHold.Text = "保　留";
            this.btnOnHold.UseVisualStyleBackColor = false;
            this.btnOnHold.Click += new System.EventHandler(this.btnOnHold_Click);
            this.btnOnHold.Name = "btnOnHold";
            // 
            // btnNotApproval
            // 
            this.btnNotApproval.BackColor = System.Drawing.Color.Green;
            this.btnNotApproval.ForeColor = System.Drawing.Color.White;
            this.btnNotApproval.Location = new System.Drawing.Point(174, 4);
            this.btnNotApproval.Size = new System.Drawing.Size(84, 24);
            this.btnNotApproval.Text = "不承認";
            this.btnNotApproval.UseVisualStyleBackColor = false;
            this.btnNotApproval.Click += new System.EventHandler(this.btnNotApproval_Click);
            this.btnNotApproval.Name = "btnNotApproval";
            // 
            // btnChkPetition
            // 
            this.btnChkPetition.BackColor = System.Drawing.Color.OrangeRed;
            this.btnChkPetition.ForeColor = System.Drawing.Color.White;
            this.btnChkPetition.Location = new System.Drawing.Point(2, 4);
            this.btnChkPetition.Size = new System.Drawing.Size(130, 24);
            this.btnChkPetition.Text = "申請待ち";
            this.btnChkPetition.UseVisualStyleBackColor = false;
            this.btnChkPetition.Visible = false;
            this.btnChkPetition.Name = "btnChkPetition";
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AllowUserToResizeRows = false;
            this.dgvData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCompanyDispOrder,
            this.colApprovalEndFlg,
            this.colUpdateDate,
            this.colRowState,
            this.colRowVisible,
            this.colRowType,
            this.colGoukeiSeqNo,
            this.colSeqNo,
            this.colLineCount,
            this.colNo,
            this.colSubConstractorCode,
            this.colCompanyCode,
            this.colCompanyName,
            this.colGenbaCode,
            this.colPeriod,
            this.colGenbaName,
            this.colCompanyName2,
            this.colLedgerRowLine,
            this.colDetailName,
            this.colLabourKind,
            this.colSomuSeikyu,
            this.colSomuKosoku,
            this.colSomuKanamono,
            this.colSomuSannhaiZei,
            this.colKojiSeikyu,
            this.colKojiNebiki,
            this.colKojiSousai,
            this.colJikaiKurikosi,
            this.colKojiKosoku,
            this.colKojiKanamono,
            this.colKojiSannhaiZei,
            this.colKyoryokuKin,
            this.colKyoryokuKinRitu,
            this.colKyoryokuUmu,
            this.colOrderSend,
            this.colOrderReceipt,
            this.colYosanSho,
            this.colOverValue,
            this.colTantoShoninCode,
            this.colTantoShonin,
            this.colTantoDate,
            this.colTantoDepCode,
            this.colShonin1Code,
            this.colShonin1,
            this.colShonin1Date,
            this.colShonin1Authority,
            this.colShonin1Order,
            this.colShonin1Status,
            this.colShonin2Code,
            this.colShonin2,
            this.colShonin2Date,
            this.colShonin2Authority,
            this.colShonin2Order,
            this.colShonin2Status,
            this.colShonin3Code,
            this.colShonin3,
            this.colShonin3Date,
            this.colShonin3Authority,
            this.colShonin3Order,
            this.colShonin3Status,
            this.colShonin4Code,
            this.colShonin4,
            this.colShonin4Date,
            this.colShonin4Authority,
            this.colShonin4Order,
            this.colShonin4Status,
            this.colShonin5Code,
            this.colShonin5,
            this.colShonin5Date,
            this.colShonin5Authority,
            this.colShonin5Order,
            this.colShonin5Status,
            this.colShonin6Code,
            this.colShonin6,
            this.colShonin6Date,
            this.colShonin6Authority,
            this.colShonin6Order,
            this.colShonin6Status,
            this.colShonin7Code,
            this.colShonin7,
            this.colShonin7Date,
            this.colShonin7Authority,
            this.colShonin7Order,
            this.colShonin7Status,
            this.colShonin8Code,
            this.colShonin8,
            this.colShonin8Date,
            this.colShonin8Authority,
            this.colShonin8Order,
            this.colShonin8Status,
            this.colShonin9Code,
            this.colShonin9,
            this.colShonin9Date,
            this.colShonin9Authority,
            this.colShonin9Order,
            this.colShonin9Status,
            this.colShonin10Code,
            this.colShonin10,
            this.colShonin10Date,
            this.colShonin10Authority,
            this.colShonin10Order,
            this.colShonin10Status,
            this.colBikou,
            this.colShohiZeiRitu,
            this.colLedgerLineNo,
            this.colLedgerColNo,
            this.colLedgerDetailNo,
            this.colConstrDepCode,
            this.colConstrPerson,
            this.colSalesPerson,
            this.colAssistPerson,
            this.colInstrPerson,
            this.colSalesDepCode,
            this.colAssistDepCode,
            this.colInstrDepCode,
            this.colDetailNameBlank,
            this.colGojyuon,
            this.colLinkDataType});
            this.dgvData.Location = new System.Drawing.Point(10, 110);
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.RowTemplate.Height = 21;
            this.dgvData.Size = new System.Drawing.Size(1260, 480);
            this.dgvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvData.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvData_DataError);
            this.dgvData.Name = "dgvData";
            // 
            // colCompanyDispOrder
            // 
            this.colCompanyDispOrder.HeaderText = "CompanyDispOrder";
            this.colCompanyDispOrder.Width = 60;
            this.colCompanyDispOrder.Visible = false;
            this.colCompanyDispOrder.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCompanyDispOrder.Name = "colCompanyDispOrder";
            // 
            // colApprovalEndFlg
            // 
            this.colApprovalEndFlg.HeaderText = "ApprovalEndFlg";
            this.colApprovalEndFlg.Width = 60;
            this.colApprovalEndFlg.Visible = false;
            this.colApprovalEndFlg.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colApprovalEndFlg.Name = "colApprovalEndFlg";
            // 
            // colUpdateDate
            // 
            this.colUpdateDate.HeaderText = "UpdateDate";
            this.colUpdateDate.Width = 60;
            this.colUpdateDate.Visible = false;
            this.colUpdateDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colUpdateDate.Name = "colUpdateDate";
            // 
            // colRowState
            // 
            this.colRowState.HeaderText = "RowState";
            this.colRowState.Width = 60;
            this.colRowState.Visible = false;
            this.colRowState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRowState.Name = "colRowState";
            // 
            // colRowVisible
            // 
            this.colRowVisible.HeaderText = "RowVisible";
            this.colRowVisible.Width = 60;
            this.colRowVisible.Visible = false;
            this.colRowVisible.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRowVisible.Name = "colRowVisible";
            // 
            // colRowType
            // 
            this.colRowType.HeaderText = "RowType";
            this.colRowType.Width = 60;
            this.colRowType.Visible = false;
            this.colRowType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRowType.Name = "colRowType";
            // 
            // colGoukeiSeqNo
            // 
            this.colGoukeiSeqNo.HeaderText = "GoukeiSeqNo";
            this.colGoukeiSeqNo.Width = 60;
            this.colGoukeiSeqNo.Visible = false;
            this.colGoukeiSeqNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colGoukeiSeqNo.Name = "colGoukeiSeqNo";
            // 
            // colSeqNo
            // 
            this.colSeqNo.HeaderText = "SeqNo";
            this.colSeqNo.Width = 60;
            this.colSeqNo.Visible = false;
            this.colSeqNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSeqNo.Name = "colSeqNo";
            // 
            // colLineCount
            // 
            this.colLineCount.HeaderText = "LineCount";
            this.colLineCount.Width = 60;
            this.colLineCount.Visible = false;
            this.colLineCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLineCount.Name = "colLineCount";
            // 
            // colNo
            // 
            this.colNo.HeaderText = "No";
            this.colNo.Width = 40;
            this.colNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNo.Name = "colNo";
            // 
            // colSubConstractorCode
            // 
            this.colSubConstractorCode.HeaderText = "SubConstractorCode";
            this.colSubConstractorCode.Width = 60;
            this.colSubConstractorCode.Visible = false;
            this.colSubConstractorCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSubConstractorCode.Name = "colSubConstractorCode";
            // 
            // colCompanyCode
            // 
            this.colCompanyCode.HeaderText = "CompanyCode";
            this.colCompanyCode.Width = 60;
            this.colCompanyCode.Visible = false;
            this.colCompanyCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCompanyCode.Name = "colCompanyCode";
            // 
            // colCompanyName
            // 
            this.colCompanyName.HeaderText = "業者名";
            this.colCompanyName.Width = 160;
            this.colCompanyName.ReadOnly = true;
            this.colCompanyName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCompanyName.Name = "colCompanyName";
            // 
            // colGenbaCode
            // 
            this.colGenbaCode.HeaderText = "GenbaCode";
            this.colGenbaCode.Width = 60;
            this.colGenbaCode.Visible = false;
            this.colGenbaCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colGenbaCode.Name = "colGenbaCode";
            // 
            // colPeriod
            // 
            this.colPeriod.HeaderText = "期";
            this.colPeriod.Width = 40;
            this.colPeriod.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPeriod.Name = "colPeriod";
            // 
            // colGenbaName
            // 
            this.colGenbaName.HeaderText = "現場名";
            this.colGenbaName.Width = 200;
            this.colGenbaName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colGenbaName.Name = "colGenbaName";
            // 
            // colCompanyName2
            // 
            this.colCompanyName2.HeaderText = "業者名";
            this.colCompanyName2.Width = 160;
            this.colCompanyName2.ReadOnly = true;
            this.colCompanyName2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCompanyName2.Name = "colCompanyName2";
            // 
            // colLedgerRowLine
            // 
            this.colLedgerRowLine.HeaderText = "台帳行";
            this.colLedgerRowLine.Width = 50;
            this.colLedgerRowLine.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLedgerRowLine.Name = "colLedgerRowLine";
            // 
            // colDetailName
            // 
            this.colDetailName.HeaderText = "明細";
            this.colDetailName.Width = 160;
            this.colDetailName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDetailName.Name = "colDetailName";
            // 
            // colLabourKind
            // 
            this.colLabourKind.HeaderText = "区分";
            this.colLabourKind.Width = 60;
            this.colLabourKind.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLabourKind.Name = "colLabourKind";
            // 
            // colSomuSeikyu
            // 
            this.colSomuSeikyu.HeaderText = "請求額";
            this.colSomuSeikyu.Width = 100;
            this.colSomuSeikyu.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colSomuSeikyu.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSomuSeikyu.Name = "colSomuSeikyu";
            // 
            // colSomuKosoku
            // 
            this.colSomuKosoku.HeaderText = "高速代";
            this.colSomuKosoku.Width = 80;
            this.colSomuKosoku.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colSomuKosoku.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSomuKosoku.Name = "colSomuKosoku";
            // 
            // colSomuKanamono
            // 
            this.colSomuKanamono.HeaderText = "金物代";
            this.colSomuKanamono.Width = 80;
            this.colSomuKanamono.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colSomuKanamono.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSomuKanamono.Name = "colSomuKanamono";
            // 
            // colSomuSannhaiZei
            // 
            this.colSomuSannhaiZei.HeaderText = "産廃税";
            this.colSomuSannhaiZei.Width = 80;
            this.colSomuSannhaiZei.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colSomuSannhaiZei.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSomuSannhaiZei.Name = "colSomuSannhaiZei";
            // 
            // colKojiSeikyu
            // 
            this.colKojiSeikyu.HeaderText = "支払額";
            this.colKojiSeikyu.Width = 100;
            this.colKojiSeikyu.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colKojiSeikyu.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKojiSeikyu.Name = "colKojiSeikyu";
            // 
            // colKojiNebiki
            // 
            this.colKojiNebiki.HeaderText = "値引";
            this.colKojiNebiki.Width = 80;
            this.colKojiNebiki.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colKojiNebiki.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKojiNebiki.Name = "colKojiNebiki";
            // 
            // colKojiSousai
            // 
            this.colKojiSousai.HeaderText = "相殺";
            this.colKojiSousai.Width = 80;
            this.colKojiSousai.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colKojiSousai.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKojiSousai.Name = "colKojiSousai";
            // 
            // colJikaiKurikosi
            // 
            this.colJikaiKurikosi.HeaderText = "次回繰越";
            this.colJikaiKurikosi.Width = 90;
            this.colJikaiKurikosi.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colJikaiKurikosi.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colJikaiKurikosi.Name = "colJikaiKurikosi";
            // 
            // colKojiKosoku
            // 
            this.colKojiKosoku.HeaderText = "高速代";
            this.colKojiKosoku.Width = 80;
            this.colKojiKosoku.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colKojiKosoku.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKojiKosoku.Name = "colKojiKosoku";
            // 
            // colKojiKanamono
            // 
            this.colKojiKanamono.HeaderText = "金物代";
            this.colKojiKanamono.Width = 80;
            this.colKojiKanamono.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colKojiKanamono.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKojiKanamono.Name = "colKojiKanamono";
            // 
            // colKojiSannhaiZei
            // 
            this.colKojiSannhaiZei.HeaderText = "産廃税";
            this.colKojiSannhaiZei.Width = 80;
            this.colKojiSannhaiZei.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colKojiSannhaiZei.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKojiSannhaiZei.Name = "colKojiSannhaiZei";
            // 
            // colKyoryokuKin
            // 
            this.colKyoryokuKin.HeaderText = "協力金";
            this.colKyoryokuKin.Width = 80;
            this.colKyoryokuKin.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colKyoryokuKin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKyoryokuKin.Name = "colKyoryokuKin";
            // 
            // colKyoryokuKinRitu
            // 
            this.colKyoryokuKinRitu.HeaderText = "協力金率";
            this.colKyoryokuKinRitu.Width = 60;
            this.colKyoryokuKinRitu.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colKyoryokuKinRitu.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKyoryokuKinRitu.Name = "colKyoryokuKinRitu";
            // 
            // colKyoryokuUmu
            // 
            this.colKyoryokuUmu.HeaderText = "協力金有無";
            this.colKyoryokuUmu.Width = 70;
            this.colKyoryokuUmu.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKyoryokuUmu.Name = "colKyoryokuUmu";
            // 
            // colOrderSend
            // 
            this.colOrderSend.HeaderText = "注文書送付";
            this.colOrderSend.Width = 60;
            this.colOrderSend.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colOrderSend.Name = "colOrderSend";
            // 
            // colOrderReceipt
            // 
            this.colOrderReceipt.HeaderText = "注文書返送";
            this.colOrderReceipt.Width = 60;
            this.colOrderReceipt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colOrderReceipt.Name = "colOrderReceipt";
            // 
            // colYosanSho
            // 
            this.colYosanSho.HeaderText = "予算書";
            this.colYosanSho.Width = 60;
            this.colYosanSho.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colYosanSho.Name = "colYosanSho";
            // 
            // colOverValue
            // 
            this.colOverValue.HeaderText = "超過";
            this.colOverValue.Width = 80;
            this.colOverValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colOverValue.Name = "colOverValue";
            // 
            // colTantoShoninCode
            // 
            this.colTantoShoninCode.HeaderText = "TantoShoninCode";
            this.colTantoShoninCode.Width = 60;
            this.colTantoShoninCode.Visible = false;
            this.colTantoShoninCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTantoShoninCode.Name = "colTantoShoninCode";
            // 
            // colTantoShonin
            // 
            this.colTantoShonin.HeaderText = "担当";
            this.colTantoShonin.Width = 70;
            this.colTantoShonin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTantoShonin.Name = "colTantoShonin";
            // 
            // colTantoDate
            // 
            this.colTantoDate.HeaderText = "担当日";
            this.colTantoDate.Width = 90;
            this.colTantoDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTantoDate.Name = "colTantoDate";
            // 
            // colTantoDepCode
            // 
            this.colTantoDepCode.HeaderText = "TantoDepCode";
            this.colTantoDepCode.Width = 60;
            this.colTantoDepCode.Visible = false;
            this.colTantoDepCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTantoDepCode.Name = "colTantoDepCode";
            // 
            // colShonin1Code
            // 
            this.colShonin1Code.HeaderText = "Shonin1Code";
            this.colShonin1Code.Width = 60;
            this.colShonin1Code.Visible = false;
            this.colShonin1Code.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin1Code.Name = "colShonin1Code";
            // 
            // colShonin1
            // 
            this.colShonin1.HeaderText = "承認1";
            this.colShonin1.Width = 70;
            this.colShonin1.Visible = false;
            this.colShonin1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin1.Name = "colShonin1";
            // 
            // colShonin1Date
            // 
            this.colShonin1Date.HeaderText = "Shonin1Date";
            this.colShonin1Date.Width = 60;
            this.colShonin1Date.Visible = false;
            this.colShonin1Date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin1Date.Name = "colShonin1Date";
            // 
            // colShonin1Authority
            // 
            this.colShonin1Authority.HeaderText = "Shonin1Authority";
            this.colShonin1Authority.Width = 60;
            this.colShonin1Authority.Visible = false;
            this.colShonin1Authority.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin1Authority.Name = "colShonin1Authority";
            // 
            // colShonin1Order
            // 
            this.colShonin1Order.HeaderText = "Shonin1Order";
            this.colShonin1Order.Width = 60;
            this.colShonin1Order.Visible = false;
            this.colShonin1Order.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin1Order.Name = "colShonin1Order";
            // 
            // colShonin1Status
            // 
            this.colShonin1Status.HeaderText = "Shonin1Status";
            this.colShonin1Status.Width = 60;
            this.colShonin1Status.Visible = false;
            this.colShonin1Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin1Status.Name = "colShonin1Status";
            // 
            // colShonin2Code
            // 
            this.colShonin2Code.HeaderText = "Shonin2Code";
            this.colShonin2Code.Width = 60;
            this.colShonin2Code.Visible = false;
            this.colShonin2Code.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin2Code.Name = "colShonin2Code";
            // 
            // colShonin2
            // 
            this.colShonin2.HeaderText = "承認2";
            this.colShonin2.Width = 70;
            this.colShonin2.Visible = false;
            this.colShonin2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin2.Name = "colShonin2";
            // 
            // colShonin2Date
            // 
            this.colShonin2Date.HeaderText = "Shonin2Date";
            this.colShonin2Date.Width = 60;
            this.colShonin2Date.Visible = false;
            this.colShonin2Date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin2Date.Name = "colShonin2Date";
            // 
            // colShonin2Authority
            // 
            this.colShonin2Authority.HeaderText = "Shonin2Authority";
            this.colShonin2Authority.Width = 60;
            this.colShonin2Authority.Visible = false;
            this.colShonin2Authority.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin2Authority.Name = "colShonin2Authority";
            // 
            // colShonin2Order
            // 
            this.colShonin2Order.HeaderText = "Shonin2Order";
            this.colShonin2Order.Width = 60;
            this.colShonin2Order.Visible = false;
            this.colShonin2Order.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin2Order.Name = "colShonin2Order";
            // 
            // colShonin2Status
            // 
            this.colShonin2Status.HeaderText = "Shonin2Status";
            this.colShonin2Status.Width = 60;
            this.colShonin2Status.Visible = false;
            this.colShonin2Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin2Status.Name = "colShonin2Status";
            // 
            // colShonin3Code
            // 
            this.colShonin3Code.HeaderText = "Shonin3Code";
            this.colShonin3Code.Width = 60;
            this.colShonin3Code.Visible = false;
            this.colShonin3Code.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin3Code.Name = "colShonin3Code";
            // 
            // colShonin3
            // 
            this.colShonin3.HeaderText = "承認3";
            this.colShonin3.Width = 70;
            this.colShonin3.Visible = false;
            this.colShonin3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin3.Name = "colShonin3";
            // 
            // colShonin3Date
            // 
            this.colShonin3Date.HeaderText = "Shonin3Date";
            this.colShonin3Date.Width = 60;
            this.colShonin3Date.Visible = false;
            this.colShonin3Date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin3Date.Name = "colShonin3Date";
            // 
            // colShonin3Authority
            // 
            this.colShonin3Authority.HeaderText = "Shonin3Authority";
            this.colShonin3Authority.Width = 60;
            this.colShonin3Authority.Visible = false;
            this.colShonin3Authority.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin3Authority.Name = "colShonin3Authority";
            // 
            // colShonin3Order
            // 
            this.colShonin3Order.HeaderText = "Shonin3Order";
            this.colShonin3Order.Width = 60;
            this.colShonin3Order.Visible = false;
            this.colShonin3Order.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin3Order.Name = "colShonin3Order";
            // 
            // colShonin3Status
            // 
            this.colShonin3Status.HeaderText = "Shonin3Status";
            this.colShonin3Status.Width = 60;
            this.colShonin3Status.Visible = false;
            this.colShonin3Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin3Status.Name = "colShonin3Status";
            // 
            // colShonin4Code
            // 
            this.colShonin4Code.HeaderText = "Shonin4Code";
            this.colShonin4Code.Width = 60;
            this.colShonin4Code.Visible = false;
            this.colShonin4Code.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin4Code.Name = "colShonin4Code";
            // 
            // colShonin4
            // 
            this.colShonin4.HeaderText = "承認4";
            this.colShonin4.Width = 70;
            this.colShonin4.Visible = false;
            this.colShonin4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin4.Name = "colShonin4";
            // 
            // colShonin4Date
            // 
            this.colShonin4Date.HeaderText = "Shonin4Date";
            this.colShonin4Date.Width = 60;
            this.colShonin4Date.Visible = false;
            this.colShonin4Date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin4Date.Name = "colShonin4Date";
            // 
            // colShonin4Authority
            // 
            this.colShonin4Authority.HeaderText = "Shonin4Authority";
            this.colShonin4Authority.Width = 60;
            this.colShonin4Authority.Visible = false;
            this.colShonin4Authority.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin4Authority.Name = "colShonin4Authority";
            // 
            // colShonin4Order
            // 
            this.colShonin4Order.HeaderText = "Shonin4Order";
            this.colShonin4Order.Width = 60;
            this.colShonin4Order.Visible = false;
            this.colShonin4Order.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin4Order.Name = "colShonin4Order";
            // 
            // colShonin4Status
            // 
            this.colShonin4Status.HeaderText = "Shonin4Status";
            this.colShonin4Status.Width = 60;
            this.colShonin4Status.Visible = false;
            this.colShonin4Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin4Status.Name = "colShonin4Status";
            // 
            // colShonin5Code
            // 
            this.colShonin5Code.HeaderText = "Shonin5Code";
            this.colShonin5Code.Width = 60;
            this.colShonin5Code.Visible = false;
            this.colShonin5Code.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin5Code.Name = "colShonin5Code";
            // 
            // colShonin5
            // 
            this.colShonin5.HeaderText = "承認5";
            this.colShonin5.Width = 70;
            this.colShonin5.Visible = false;
            this.colShonin5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin5.Name = "colShonin5";
            // 
            // colShonin5Date
            // 
            this.colShonin5Date.HeaderText = "Shonin5Date";
            this.colShonin5Date.Width = 60;
            this.colShonin5Date.Visible = false;
            this.colShonin5Date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin5Date.Name = "colShonin5Date";
            // 
            // colShonin5Authority
            // 
            this.colShonin5Authority.HeaderText = "Shonin5Authority";
            this.colShonin5Authority.Width = 60;
            this.colShonin5Authority.Visible = false;
            this.colShonin5Authority.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin5Authority.Name = "colShonin5Authority";
            // 
            // colShonin5Order
            // 
            this.colShonin5Order.HeaderText = "Shonin5Order";
            this.colShonin5Order.Width = 60;
            this.colShonin5Order.Visible = false;
            this.colShonin5Order.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin5Order.Name = "colShonin5Order";
            // 
            // colShonin5Status
            // 
            this.colShonin5Status.HeaderText = "Shonin5Status";
            this.colShonin5Status.Width = 60;
            this.colShonin5Status.Visible = false;
            this.colShonin5Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin5Status.Name = "colShonin5Status";
            // 
            // colShonin6Code
            // 
            this.colShonin6Code.HeaderText = "Shonin6Code";
            this.colShonin6Code.Width = 60;
            this.colShonin6Code.Visible = false;
            this.colShonin6Code.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin6Code.Name = "colShonin6Code";
            // 
            // colShonin6
            // 
            this.colShonin6.HeaderText = "承認6";
            this.colShonin6.Width = 70;
            this.colShonin6.Visible = false;
            this.colShonin6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin6.Name = "colShonin6";
            // 
            // colShonin6Date
            // 
            this.colShonin6Date.HeaderText = "Shonin6Date";
            this.colShonin6Date.Width = 60;
            this.colShonin6Date.Visible = false;
            this.colShonin6Date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin6Date.Name = "colShonin6Date";
            // 
            // colShonin6Authority
            // 
            this.colShonin6Authority.HeaderText = "Shonin6Authority";
            this.colShonin6Authority.Width = 60;
            this.colShonin6Authority.Visible = false;
            this.colShonin6Authority.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin6Authority.Name = "colShonin6Authority";
            // 
            // colShonin6Order
            // 
            this.colShonin6Order.HeaderText = "Shonin6Order";
            this.colShonin6Order.Width = 60;
            this.colShonin6Order.Visible = false;
            this.colShonin6Order.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin6Order.Name = "colShonin6Order";
            // 
            // colShonin6Status
            // 
            this.colShonin6Status.HeaderText = "Shonin6Status";
            this.colShonin6Status.Width = 60;
            this.colShonin6Status.Visible = false;
            this.colShonin6Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin6Status.Name = "colShonin6Status";
            // 
            // colShonin7Code
            // 
            this.colShonin7Code.HeaderText = "Shonin7Code";
            this.colShonin7Code.Width = 60;
            this.colShonin7Code.Visible = false;
            this.colShonin7Code.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin7Code.Name = "colShonin7Code";
            // 
            // colShonin7
            // 
            this.colShonin7.HeaderText = "承認7";
            this.colShonin7.Width = 70;
            this.colShonin7.Visible = false;
            this.colShonin7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin7.Name = "colShonin7";
            // 
            // colShonin7Date
            // 
            this.colShonin7Date.HeaderText = "Shonin7Date";
            this.colShonin7Date.Width = 60;
            this.colShonin7Date.Visible = false;
            this.colShonin7Date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin7Date.Name = "colShonin7Date";
            // 
            // colShonin7Authority
            // 
            this.colShonin7Authority.HeaderText = "Shonin7Authority";
            this.colShonin7Authority.Width = 60;
            this.colShonin7Authority.Visible = false;
            this.colShonin7Authority.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin7Authority.Name = "colShonin7Authority";
            // 
            // colShonin7Order
            // 
            this.colShonin7Order.HeaderText = "Shonin7Order";
            this.colShonin7Order.Width = 60;
            this.colShonin7Order.Visible = false;
            this.colShonin7Order.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin7Order.Name = "colShonin7Order";
            // 
            // colShonin7Status
            // 
            this.colShonin7Status.HeaderText = "Shonin7Status";
            this.colShonin7Status.Width = 60;
            this.colShonin7Status.Visible = false;
            this.colShonin7Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin7Status.Name = "colShonin7Status";
            // 
            // colShonin8Code
            // 
            this.colShonin8Code.HeaderText = "Shonin8Code";
            this.colShonin8Code.Width = 60;
            this.colShonin8Code.Visible = false;
            this.colShonin8Code.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin8Code.Name = "colShonin8Code";
            // 
            // colShonin8
            // 
            this.colShonin8.HeaderText = "承認8";
            this.colShonin8.Width = 70;
            this.colShonin8.Visible = false;
            this.colShonin8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin8.Name = "colShonin8";
            // 
            // colShonin8Date
            // 
            this.colShonin8Date.HeaderText = "Shonin8Date";
            this.colShonin8Date.Width = 60;
            this.colShonin8Date.Visible = false;
            this.colShonin8Date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin8Date.Name = "colShonin8Date";
            // 
            // colShonin8Authority
            // 
            this.colShonin8Authority.HeaderText = "Shonin8Authority";
            this.colShonin8Authority.Width = 60;
            this.colShonin8Authority.Visible = false;
            this.colShonin8Authority.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin8Authority.Name = "colShonin8Authority";
            // 
            // colShonin8Order
            // 
            this.colShonin8Order.HeaderText = "Shonin8Order";
            this.colShonin8Order.Width = 60;
            this.colShonin8Order.Visible = false;
            this.colShonin8Order.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin8Order.Name = "colShonin8Order";
            // 
            // colShonin8Status
            // 
            this.colShonin8Status.HeaderText = "Shonin8Status";
            this.colShonin8Status.Width = 60;
            this.colShonin8Status.Visible = false;
            this.colShonin8Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin8Status.Name = "colShonin8Status";
            // 
            // colShonin9Code
            // 
            this.colShonin9Code.HeaderText = "Shonin9Code";
            this.colShonin9Code.Width = 60;
            this.colShonin9Code.Visible = false;
            this.colShonin9Code.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin9Code.Name = "colShonin9Code";
            // 
            // colShonin9
            // 
            this.colShonin9.HeaderText = "承認9";
            this.colShonin9.Width = 70;
            this.colShonin9.Visible = false;
            this.colShonin9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin9.Name = "colShonin9";
            // 
            // colShonin9Date
            // 
            this.colShonin9Date.HeaderText = "Shonin9Date";
            this.colShonin9Date.Width = 60;
            this.colShonin9Date.Visible = false;
            this.colShonin9Date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin9Date.Name = "colShonin9Date";
            // 
            // colShonin9Authority
            // 
            this.colShonin9Authority.HeaderText = "Shonin9Authority";
            this.colShonin9Authority.Width = 60;
            this.colShonin9Authority.Visible = false;
            this.colShonin9Authority.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin9Authority.Name = "colShonin9Authority";
            // 
            // colShonin9Order
            // 
            this.colShonin9Order.HeaderText = "Shonin9Order";
            this.colShonin9Order.Width = 60;
            this.colShonin9Order.Visible = false;
            this.colShonin9Order.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin9Order.Name = "colShonin9Order";
            // 
            // colShonin9Status
            // 
            this.colShonin9Status.HeaderText = "Shonin9Status";
            this.colShonin9Status.Width = 60;
            this.colShonin9Status.Visible = false;
            this.colShonin9Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin9Status.Name = "colShonin9Status";
            // 
            // colShonin10Code
            // 
            this.colShonin10Code.HeaderText = "Shonin10Code";
            this.colShonin10Code.Width = 60;
            this.colShonin10Code.Visible = false;
            this.colShonin10Code.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin10Code.Name = "colShonin10Code";
            // 
            // colShonin10
            // 
            this.colShonin10.HeaderText = "承認10";
            this.colShonin10.Width = 70;
            this.colShonin10.Visible = false;
            this.colShonin10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin10.Name = "colShonin10";
            // 
            // colShonin10Date
            // 
            this.colShonin10Date.HeaderText = "Shonin10Date";
            this.colShonin10Date.Width = 60;
            this.colShonin10Date.Visible = false;
            this.colShonin10Date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin10Date.Name = "colShonin10Date";
            // 
            // colShonin10Authority
            // 
            this.colShonin10Authority.HeaderText = "Shonin10Authority";
            this.colShonin10Authority.Width = 60;
            this.colShonin10Authority.Visible = false;
            this.colShonin10Authority.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin10Authority.Name = "colShonin10Authority";
            // 
            // colShonin10Order
            // 
            this.colShonin10Order.HeaderText = "Shonin10Order";
            this.colShonin10Order.Width = 60;
            this.colShonin10Order.Visible = false;
            this.colShonin10Order.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin10Order.Name = "colShonin10Order";
            // 
            // colShonin10Status
            // 
            this.colShonin10Status.HeaderText = "Shonin10Status";
            this.colShonin10Status.Width = 60;
            this.colShonin10Status.Visible = false;
            this.colShonin10Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShonin10Status.Name = "colShonin10Status";
            // 
            // colBikou
            // 
            this.colBikou.HeaderText = "備考";
            this.colBikou.Width = 200;
            this.colBikou.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colBikou.Name = "colBikou";
            // 
            // colShohiZeiRitu
            // 
            this.colShohiZeiRitu.HeaderText = "ShohiZeiRitu";
            this.colShohiZeiRitu.Width = 60;
            this.colShohiZeiRitu.Visible = false;
            this.colShohiZeiRitu.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colShohiZeiRitu.Name = "colShohiZeiRitu";
            // 
            // colLedgerLineNo
            // 
            this.colLedgerLineNo.HeaderText = "LedgerLineNo";
            this.colLedgerLineNo.Width = 60;
            this.colLedgerLineNo.Visible = false;
            this.colLedgerLineNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLedgerLineNo.Name = "colLedgerLineNo";
            // 
            // colLedgerColNo
            // 
            this.colLedgerColNo.HeaderText = "LedgerColNo";
            this.colLedgerColNo.Width = 60;
            this.colLedgerColNo.Visible = false;
            this.colLedgerColNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLedgerColNo.Name = "colLedgerColNo";
            // 
            // colLedgerDetailNo
            // 
            this.colLedgerDetailNo.HeaderText = "LedgerDetailNo";
            this.colLedgerDetailNo.Width = 60;
            this.colLedgerDetailNo.Visible = false;
            this.colLedgerDetailNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLedgerDetailNo.Name = "colLedgerDetailNo";
            // 
            // colConstrDepCode
            // 
            this.colConstrDepCode.HeaderText = "ConstrDepCode";
            this.colConstrDepCode.Width = 60;
            this.colConstrDepCode.Visible = false;
            this.colConstrDepCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colConstrDepCode.Name = "colConstrDepCode";
            // 
            // colConstrPerson
            // 
            this.colConstrPerson.HeaderText = "ConstrPerson";
            this.colConstrPerson.Width = 60;
            this.colConstrPerson.Visible = false;
            this.colConstrPerson.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colConstrPerson.Name = "colConstrPerson";
            // 
            // colSalesPerson
            // 
            this.colSalesPerson.HeaderText = "SalesPerson";
            this.colSalesPerson.Width = 60;
            this.colSalesPerson.Visible = false;
            this.colSalesPerson.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSalesPerson.Name = "colSalesPerson";
            // 
            // colAssistPerson
            // 
            this.colAssistPerson.HeaderText = "AssistPerson";
            this.colAssistPerson.Width = 60;
            this.colAssistPerson.Visible = false;
            this.colAssistPerson.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAssistPerson.Name = "colAssistPerson";
            // 
            // colInstrPerson
            // 
            this.colInstrPerson.HeaderText = "InstrPerson";
            this.colInstrPerson.Width = 60;
            this.colInstrPerson.Visible = false;
            this.colInstrPerson.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colInstrPerson.Name = "colInstrPerson";
            // 
            // colSalesDepCode
            // 
            this.colSalesDepCode.HeaderText = "SalesDepCode";
            this.colSalesDepCode.Width = 60;
            this.colSalesDepCode.Visible = false;
            this.colSalesDepCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSalesDepCode.Name = "colSalesDepCode";
            // 
            // colAssistDepCode
            // 
            this.colAssistDepCode.HeaderText = "AssistDepCode";
            this.colAssistDepCode.Width = 60;
            this.colAssistDepCode.Visible = false;
            this.colAssistDepCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAssistDepCode.Name = "colAssistDepCode";
            // 
            // colInstrDepCode
            // 
            this.colInstrDepCode.HeaderText = "InstrDepCode";
            this.colInstrDepCode.Width = 60;
            this.colInstrDepCode.Visible = false;
            this.colInstrDepCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colInstrDepCode.Name = "colInstrDepCode";
            // 
            // colDetailNameBlank
            // 
            this.colDetailNameBlank.HeaderText = "DetailNameBlank";
            this.colDetailNameBlank.Width = 60;
            this.colDetailNameBlank.Visible = false;
            this.colDetailNameBlank.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDetailNameBlank.Name = "colDetailNameBlank";
            // 
            // colGojyuon
            // 
            this.colGojyuon.HeaderText = "Gojyuon";
            this.colGojyuon.Width = 60;
            this.colGojyuon.Visible = false;
            this.colGojyuon.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colGojyuon.Name = "colGojyuon";
            // 
            // colLinkDataType
            // 
            this.colLinkDataType.HeaderText = "LinkDataType";
            this.colLinkDataType.Width = 60;
            this.colLinkDataType.Visible = false;
            this.colLinkDataType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLinkDataType.Name = "colLinkDataType";
            // 
            // DataProgressBar
            // 
            this.DataProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DataProgressBar.Location = new System.Drawing.Point(10, 600);
            this.DataProgressBar.Size = new System.Drawing.Size(600, 22);
            this.DataProgressBar.Visible = false;
            this.DataProgressBar.Name = "DataProgressBar";
            // 
            // lblCellTotal
            // 
            this.lblCellTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCellTotal.AutoSize = true;
            this.lblCellTotal.BackColor = System.Drawing.Color.Black;
            this.lblCellTotal.ForeColor = System.Drawing.Color.White;
            this.lblCellTotal.Location = new System.Drawing.Point(10, 605);
            this.lblCellTotal.Size = new System.Drawing.Size(0, 13);
            this.lblCellTotal.Name = "lblCellTotal";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnTotalDsp);
            this.panel4.Controls.Add(this.btnCsvOutput);
            this.panel4.Controls.Add(this.btnEntryClose);
            this.panel4.Location = new System.Drawing.Point(10, 636);
            this.panel4.Size = new System.Drawing.Size(400, 36);
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel4.Name = "panel4";
            // 
            // btnTotalDsp
            // 
            this.btnTotalDsp.BackColor = System.Drawing.Color.Green;
            this.btnTotalDsp.ForeColor = System.Drawing.Color.White;
            this.btnTotalDsp.Location = new System.Drawing.Point(2, 3);
            this.btnTotalDsp.Size = new System.Drawing.Size(120, 30);
            this.btnTotalDsp.Text = "集計表";
            this.btnTotalDsp.UseVisualStyleBackColor = false;
            this.btnTotalDsp.Click += new System.EventHandler(this.btnTotalDsp_Click);
            this.btnTotalDsp.Visible = false;
            this.btnTotalDsp.Name = "btnTotalDsp";
            // 
            // btnCsvOutput
            // 
            this.btnCsvOutput.BackColor = System.Drawing.Color.Green;
            this.btnCsvOutput.ForeColor = System.Drawing.Color.White;
            this.btnCsvOutput.Location = new System.Drawing.Point(126, 3);
            this.btnCsvOutput.Size = new System.Drawing.Size(120, 30);
            this.btnCsvOutput.Text = "CSV出力";
            this.btnCsvOutput.UseVisualStyleBackColor = false;
            this.btnCsvOutput.Click += new System.EventHandler(this.btnCsvOutput_Click);
            this.btnCsvOutput.Visible = false;
            this.btnCsvOutput.Name = "btnCsvOutput";
            // 
            // btnEntryClose
            // 
            this.btnEntryClose.BackColor = System.Drawing.Color.Gray;
            this.btnEntryClose.ForeColor = System.Drawing.Color.White;
            this.btnEntryClose.Location = new System.Drawing.Point(250, 3);
            this.btnEntryClose.Size = new System.Drawing.Size(120, 30);
            this.btnEntryClose.Text = "入力終了";
            this.btnEntryClose.UseVisualStyleBackColor = false;
            this.btnEntryClose.Visible = false;
            this.btnEntryClose.Name = "btnEntryClose";
            // 
            // btnOtherProc
            // 
            this.btnOtherProc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOtherProc.BackColor = System.Drawing.Color.Green;
            this.btnOtherProc.ForeColor = System.Drawing.Color.White;
            this.btnOtherProc.Location = new System.Drawing.Point(900, 640);
            this.btnOtherProc.Size = new System.Drawing.Size(120, 30);
            this.btnOtherProc.Text = "他の処理";
            this.btnOtherProc.UseVisualStyleBackColor = false;
            this.btnOtherProc.Click += new System.EventHandler(this.btnOtherProc_Click);
            this.btnOtherProc.Name = "btnOtherProc";
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDataEntry.BackColor = System.Drawing.Color.Green;
            this.btnDataEntry.ForeColor = System.Drawing.Color.White;
            this.btnDataEntry.Location = new System.Drawing.Point(1020, 640);
            this.btnDataEntry.Size = new System.Drawing.Size(120, 30);
            this.btnDataEntry.Text = "登　録";
            this.btnDataEntry.UseVisualStyleBackColor = false;
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            this.btnDataEntry.Name = "btnDataEntry";
            // 
            // btnEnd
            // 
            this.btnEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(1150, 640);
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            this.btnEnd.Name = "btnEnd";
            // 
            // FrmReqSumList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1280, 680);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "FrmReqSumList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ShowIcon = false;
            this.Text = "支払確認";
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.CombinedOrderLabel1);
            this.Controls.Add(this.CombinedOrderLabel2);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.panel10);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.dgvData);
            this.Controls.Add(this.DataProgressBar);
            this.Controls.Add(this.lblCellTotal);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.btnOtherProc);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.btnEnd);
            this.Load += new System.EventHandler(this.FrmReqSumList_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmReqSumList_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pnlApproval.ResumeLayout(false);
            this.pnlApproval.PerformLayout();
            this.pnlApprovalButton.ResumeLayout(false);
            this.pnlApprovalButton.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label CombinedOrderLabel1;
        private System.Windows.Forms.Label CombinedOrderLabel2;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label1;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbTargetMonth;
        private System.Windows.Forms.Label lblEntryDateFrom;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblEntryDateTo;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label label4;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbDepartment;
        private System.Windows.Forms.Label label11;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbPerson;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.RadioButton rdbCompany;
        private System.Windows.Forms.RadioButton rdbProject;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button btnAddCompany;
        private System.Windows.Forms.Button btnDelCompany;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Button btnAddProject;
        private System.Windows.Forms.Button btnDelProject;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button btnLinkLedger;
        private System.Windows.Forms.Button btnOtherAcc;
        private System.Windows.Forms.Button btnDepExpence;
        private System.Windows.Forms.Button btnAutoCalc;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel pnlApproval;
        private System.Windows.Forms.Label lblApprovalCount;
        private System.Windows.Forms.Button btnPetition;
        private System.Windows.Forms.Button btnApproval;
        private System.Windows.Forms.Panel pnlApprovalButton;
        private System.Windows.Forms.Button btnOnApproval;
        private System.Windows.Forms.Button btnOnHold;
        private System.Windows.Forms.Button btnNotApproval;
        private System.Windows.Forms.Button btnChkPetition;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvData;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompanyDispOrder;
        private System.Windows.Forms.DataGridViewTextBoxColumn colApprovalEndFlg;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUpdateDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRowState;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRowVisible;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRowType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGoukeiSeqNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSeqNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLineCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSubConstractorCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompanyCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompanyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGenbaCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPeriod;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGenbaName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompanyName2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLedgerRowLine;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDetailName;
        private System.Windows.Forms.DataGridViewComboBoxColumn colLabourKind;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSomuSeikyu;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSomuKosoku;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSomuKanamono;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSomuSannhaiZei;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKojiSeikyu;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKojiNebiki;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKojiSousai;
        private System.Windows.Forms.DataGridViewTextBoxColumn colJikaiKurikosi;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKojiKosoku;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKojiKanamono;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKojiSannhaiZei;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKyoryokuKin;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKyoryokuKinRitu;
        private System.Windows.Forms.DataGridViewComboBoxColumn colKyoryokuUmu;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOrderSend;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOrderReceipt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colYosanSho;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOverValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTantoShoninCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTantoShonin;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTantoDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTantoDepCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin1Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin1Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin1Authority;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin1Order;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin1Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin2Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin2Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin2Authority;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin2Order;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin2Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin3Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin3Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin3Authority;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin3Order;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin3Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin4Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin4;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin4Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin4Authority;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin4Order;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin4Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin5Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin5;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin5Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin5Authority;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin5Order;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin5Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin6Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin6;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin6Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin6Authority;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin6Order;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin6Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin7Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin7;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin7Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin7Authority;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin7Order;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin7Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin8Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin8;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin8Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin8Authority;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin8Order;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin8Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin9Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin9;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin9Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin9Authority;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin9Order;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin9Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin10Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin10;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin10Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin10Authority;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin10Order;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShonin10Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBikou;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShohiZeiRitu;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLedgerLineNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLedgerColNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLedgerDetailNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colConstrDepCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colConstrPerson;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSalesPerson;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAssistPerson;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInstrPerson;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSalesDepCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAssistDepCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInstrDepCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDetailNameBlank;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGojyuon;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLinkDataType;
        private System.Windows.Forms.ProgressBar DataProgressBar;
        private System.Windows.Forms.Label lblCellTotal;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnTotalDsp;
        private System.Windows.Forms.Button btnCsvOutput;
        private System.Windows.Forms.Button btnEntryClose;
        private System.Windows.Forms.Button btnOtherProc;
        private System.Windows.Forms.Button btnDataEntry;
        private System.Windows.Forms.Button btnEnd;
    }
}
