namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmSelectPayment
    {
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.cbTargetMonth = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.btnReLoadData = new System.Windows.Forms.Button();
            this.DataProgressBar = new System.Windows.Forms.ProgressBar();
            this.label5 = new System.Windows.Forms.Label();
            this.lblRequestAmount = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblRequestTotal = new System.Windows.Forms.Label();
            this.dgvMaster = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.KB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RequestMonth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderersDivision = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderersCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DepositAmountCash = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DepositAmountBill = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RequestNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConstructionCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderersName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BillingCateLbl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConstructionName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BillPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TaxPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BillingAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DepositAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TaxAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiscountAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CnstrPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CarryAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConfirmationPersonCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConfirmationDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConfirmationEndFlg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConstructionPersonCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConstrSubPersonCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConstructionInstructor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DepartmentCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PersonName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NoteDD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.lblDepositTotal = new System.Windows.Forms.Label();
            this.lblCellTotal = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnDetailDel = new System.Windows.Forms.Button();
            this.btnDepositSel = new System.Windows.Forms.Button();
            this.btnDeposit = new System.Windows.Forms.Button();
            this.btnOtherProc = new System.Windows.Forms.Button();
            this.Registration = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTitle.Location = new System.Drawing.Point(440, 8);
            this.lblTitle.Size = new System.Drawing.Size(400, 22);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.Text = "入　金　確　認";
            this.lblTitle.Name = "lblTitle";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cbTargetMonth);
            this.panel1.Location = new System.Drawing.Point(10, 40);
            this.panel1.Size = new System.Drawing.Size(260, 30);
            this.panel1.Name = "panel1";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(4, 4);
            this.label2.Size = new System.Drawing.Size(70, 22);
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Text = "請求月";
            this.label2.Name = "label2";
            // 
            // cbTargetMonth
            // 
            this.cbTargetMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTargetMonth.Location = new System.Drawing.Point(76, 4);
            this.cbTargetMonth.Size = new System.Drawing.Size(170, 22);
            this.cbTargetMonth.TextChanged += new System.EventHandler(this.cbTargetMonth_TextChanged);
            this.cbTargetMonth.Name = "cbTargetMonth";
            // 
            // btnReLoadData
            // 
            this.btnReLoadData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReLoadData.BackColor = System.Drawing.Color.SpringGreen;
            this.btnReLoadData.ForeColor = System.Drawing.Color.White;
            this.btnReLoadData.Location = new System.Drawing.Point(1130, 40);
            this.btnReLoadData.Size = new System.Drawing.Size(140, 30);
            this.btnReLoadData.Text = "最新状態に更新";
            this.btnReLoadData.UseVisualStyleBackColor = false;
            this.btnReLoadData.Click += new System.EventHandler(this.btnReLoadData_Click);
            this.btnReLoadData.Name = "btnReLoadData";
            // 
            // DataProgressBar
            // 
            this.DataProgressBar.Location = new System.Drawing.Point(290, 44);
            this.DataProgressBar.Size = new System.Drawing.Size(400, 22);
            this.DataProgressBar.Visible = false;
            this.DataProgressBar.Name = "DataProgressBar";
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(700, 42);
            this.label5.Size = new System.Drawing.Size(70, 22);
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label5.Text = "請求額";
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Name = "label5";
            // 
            // lblRequestAmount
            // 
            this.lblRequestAmount.BackColor = System.Drawing.Color.White;
            this.lblRequestAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRequestAmount.Location = new System.Drawing.Point(770, 42);
            this.lblRequestAmount.Size = new System.Drawing.Size(110, 22);
            this.lblRequestAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblRequestAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRequestAmount.Name = "lblRequestAmount";
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(890, 42);
            this.label8.Size = new System.Drawing.Size(80, 22);
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label8.Text = "請求合計";
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.Name = "label8";
            // 
            // lblRequestTotal
            // 
            this.lblRequestTotal.BackColor = System.Drawing.Color.White;
            this.lblRequestTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRequestTotal.Location = new System.Drawing.Point(970, 42);
            this.lblRequestTotal.Size = new System.Drawing.Size(110, 22);
            this.lblRequestTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblRequestTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRequestTotal.Name = "lblRequestTotal";
            // 
            // dgvMaster
            // 
            this.dgvMaster.AllowUserToAddRows = false;
            this.dgvMaster.AllowUserToDeleteRows = false;
            this.dgvMaster.AllowUserToResizeRows = false;
            this.dgvMaster.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.KB,
            this.RequestMonth,
            this.OrderersDivision,
            this.OrderersCode,
            this.Column17,
            this.Column1,
            this.No,
            this.Column3,
            this.Column8,
            this.Column9,
            this.DepositAmountCash,
            this.DepositAmountBill,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.RequestNo,
            this.ConstructionCode,
            this.OrderersName,
            this.BillingCateLbl,
            this.ConstructionName,
            this.BillPrice,
            this.TaxPrice,
            this.BillingAmount,
            this.OrderNo,
            this.Column16,
            this.Column15,
            this.Column2,
            this.Column11,
            this.Column12,
            this.DepositAmount,
            this.TaxAmount,
            this.Column18,
            this.DiscountAmount,
            this.Column13,
            this.Column14,
            this.CnstrPrice,
            this.Column10,
            this.CarryAmount,
            this.ConfirmationPersonCode,
            this.ConfirmationDate,
            this.ConfirmationEndFlg,
            this.ConstructionPersonCode,
            this.ConstrSubPersonCode,
            this.ConstructionInstructor,
            this.DepartmentCode,
            this.PersonName,
            this.NoteDD});
            this.dgvMaster.Location = new System.Drawing.Point(10, 75);
            this.dgvMaster.RowHeadersVisible = false;
            this.dgvMaster.RowTemplate.Height = 21;
            this.dgvMaster.Size = new System.Drawing.Size(1260, 520);
            this.dgvMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvMaster.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvMaster_CellBeginEdit);
            this.dgvMaster.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellDoubleClick);
            this.dgvMaster.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellEnter);
            this.dgvMaster.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvMaster_CellPainting);
            this.dgvMaster.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvMaster_CellValidating);
            this.dgvMaster.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellValueChanged);
            this.dgvMaster.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgvMaster_Scroll);
            this.dgvMaster.SelectionChanged += new System.EventHandler(this.dgvMaster_SelectionChanged);
            this.dgvMaster.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvMaster_MouseUp);
            this.dgvMaster.Name = "dgvMaster";
            // 
            // KB
            // 
            this.KB.HeaderText = "区分";
            this.KB.Width = 40;
            this.KB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.KB.ReadOnly = true;
            this.KB.Name = "KB";
            // 
            // RequestMonth
            // 
            this.RequestMonth.HeaderText = "請求月";
            this.RequestMonth.Width = 60;
            this.RequestMonth.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RequestMonth.ReadOnly = true;
            this.RequestMonth.Name = "RequestMonth";
            // 
            // OrderersDivision
            // 
            this.OrderersDivision.HeaderText = "発注者区分";
            this.OrderersDivision.Width = 40;
            this.OrderersDivision.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.OrderersDivision.ReadOnly = true;
            this.OrderersDivision.Name = "OrderersDivision";
            // 
            // OrderersCode
            // 
            this.OrderersCode.HeaderText = "発注者コード";
            this.OrderersCode.Width = 40;
            this.OrderersCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.OrderersCode.ReadOnly = true;
            this.OrderersCode.Name = "OrderersCode";
            // 
            // Column17
            // 
            this.Column17.HeaderText = "入金月";
            this.Column17.Width = 60;
            this.Column17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column17.ReadOnly = true;
            this.Column17.Name = "Column17";
            // 
            // Column1
            // 
            this.Column1.HeaderText = "入金連番";
            this.Column1.Width = 40;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.ReadOnly = true;
            this.Column1.Name = "Column1";
            // 
            // No
            // 
            this.No.HeaderText = "No.";
            this.No.Width = 50;
            this.No.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.No.ReadOnly = true;
            this.No.Name = "No";
            // 
            // Column3
            // 
            this.Column3.HeaderText = "入金日";
            this.Column3.Width = 90;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.ReadOnly = true;
            this.Column3.Name = "Column3";
            // 
            // Column8
            // 
            this.Column8.HeaderText = "入金合計";
            this.Column8.Width = 100;
            this.Column8.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column8.ReadOnly = true;
            this.Column8.Name = "Column8";
            // 
            // Column9
            // 
            this.Column9.HeaderText = "差額";
            this.Column9.Width = 90;
            this.Column9.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column9.ReadOnly = true;
            this.Column9.Name = "Column9";
            // 
            // DepositAmountCash
            // 
            this.DepositAmountCash.HeaderText = "現金";
            this.DepositAmountCash.Width = 100;
            this.DepositAmountCash.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.DepositAmountCash.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DepositAmountCash.ReadOnly = true;
            this.DepositAmountCash.Name = "DepositAmountCash";
            // 
            // DepositAmountBill
            // 
            this.DepositAmountBill.HeaderText = "手形";
            this.DepositAmountBill.Width = 100;
            this.DepositAmountBill.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.DepositAmountBill.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DepositAmountBill.ReadOnly = true;
            this.DepositAmountBill.Name = "DepositAmountBill";
            // 
            // Column4
            // 
            this.Column4.HeaderText = "手数料";
            this.Column4.Width = 90;
            this.Column4.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column4.ReadOnly = true;
            this.Column4.Name = "Column4";
            // 
            // Column5
            // 
            this.Column5.HeaderText = "その他調整";
            this.Column5.Width = 90;
            this.Column5.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column5.ReadOnly = true;
            this.Column5.Name = "Column5";
            // 
            // Column6
            // 
            this.Column6.HeaderText = "工事代金";
            this.Column6.Width = 90;
            this.Column6.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column6.ReadOnly = true;
            this.Column6.Name = "Column6";
            // 
            // Column7
            // 
            this.Column7.HeaderText = "小計";
            this.Column7.Width = 90;
            this.Column7.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column7.ReadOnly = true;
            this.Column7.Name = "Column7";
            // 
            // RequestNo
            // 
            this.RequestNo.HeaderText = "請求No";
            this.RequestNo.Width = 60;
            this.RequestNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RequestNo.ReadOnly = true;
            this.RequestNo.Name = "RequestNo";
            // 
            // ConstructionCode
            // 
            this.ConstructionCode.HeaderText = "工事コード";
            this.ConstructionCode.Width = 80;
            this.ConstructionCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ConstructionCode.ReadOnly = true;
            this.ConstructionCode.Name = "ConstructionCode";
            // 
            // OrderersName
            // 
            this.OrderersName.HeaderText = "請求日";
            this.OrderersName.Width = 90;
            this.OrderersName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.OrderersName.ReadOnly = true;
            this.OrderersName.Name = "OrderersName";
            // 
            // BillingCateLbl
            // 
            this.BillingCateLbl.HeaderText = "請求区分";
            this.BillingCateLbl.Width = 80;
            this.BillingCateLbl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.BillingCateLbl.ReadOnly = true;
            this.BillingCateLbl.Name = "BillingCateLbl";
            // 
            // ConstructionName
            // 
            this.ConstructionName.HeaderText = "工事名";
            this.ConstructionName.Width = 240;
            this.ConstructionName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ConstructionName.ReadOnly = true;
            this.ConstructionName.Name = "ConstructionName";
            // 
            // BillPrice
            // 
            this.BillPrice.HeaderText = "請求金額";
            this.BillPrice.Width = 100;
            this.BillPrice.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.BillPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.BillPrice.ReadOnly = true;
            this.BillPrice.Name = "BillPrice";
            // 
            // TaxPrice
            // 
            this.TaxPrice.HeaderText = "消費税";
            this.TaxPrice.Width = 90;
            this.TaxPrice.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.TaxPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TaxPrice.ReadOnly = true;
            this.TaxPrice.Name = "TaxPrice";
            // 
            // BillingAmount
            // 
            this.BillingAmount.HeaderText = "今回請求額";
            this.BillingAmount.Width = 100;
            this.BillingAmount.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.BillingAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.BillingAmount.ReadOnly = true;
            this.BillingAmount.Name = "BillingAmount";
            // 
            // OrderNo
            // 
            this.OrderNo.HeaderText = "工番";
            this.OrderNo.Width = 40;
            this.OrderNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.OrderNo.ReadOnly = true;
            this.OrderNo.Name = "OrderNo";
            // 
            // Column16
            // 
            this.Column16.HeaderText = "入金明細年月";
            this.Column16.Width = 60;
            this.Column16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column16.ReadOnly = true;
            this.Column16.Name = "Column16";
            // 
            // Column15
            // 
            this.Column15.HeaderText = "入金明細連番";
            this.Column15.Width = 40;
            this.Column15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column15.ReadOnly = true;
            this.Column15.Name = "Column15";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "入金明細番号";
            this.Column2.Width = 40;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.ReadOnly = true;
            this.Column2.Name = "Column2";
            // 
            // Column11
            // 
            this.Column11.HeaderText = "入金年月日";
            this.Column11.Width = 90;
            this.Column11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column11.ReadOnly = true;
            this.Column11.Name = "Column11";
            // 
            // Column12
            // 
            this.Column12.HeaderText = "入金額";
            this.Column12.Width = 90;
            this.Column12.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column12.ReadOnly = true;
            this.Column12.Name = "Column12";
            // 
            // DepositAmount
            // 
            this.DepositAmount.HeaderText = "金額";
            this.DepositAmount.Width = 100;
            this.DepositAmount.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.DepositAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DepositAmount.Name = "DepositAmount";
            // 
            // TaxAmount
            // 
            this.TaxAmount.HeaderText = "消費税";
            this.TaxAmount.Width = 90;
            this.TaxAmount.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.TaxAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TaxAmount.Name = "TaxAmount";
            // 
            // Column18
            // 
            this.Column18.HeaderText = "金額（税込）";
            this.Column18.Width = 100;
            this.Column18.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column18.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column18.Name = "Column18";
            // 
            // DiscountAmount
            // 
            this.DiscountAmount.HeaderText = "値引";
            this.DiscountAmount.Width = 90;
            this.DiscountAmount.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.DiscountAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DiscountAmount.Name = "DiscountAmount";
            // 
            // Column13
            // 
            this.Column13.HeaderText = "手数料";
            this.Column13.Width = 90;
            this.Column13.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column13.Name = "Column13";
            // 
            // Column14
            // 
            this.Column14.HeaderText = "その他調整";
            this.Column14.Width = 90;
            this.Column14.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column14.Name = "Column14";
            // 
            // CnstrPrice
            // 
            this.CnstrPrice.HeaderText = "工事代金";
            this.CnstrPrice.Width = 90;
            this.CnstrPrice.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.CnstrPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CnstrPrice.Name = "CnstrPrice";
            // 
            // Column10
            // 
            this.Column10.HeaderText = "入金消込額";
            this.Column10.Width = 100;
            this.Column10.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column10.Name = "Column10";
            // 
            // CarryAmount
            // 
            this.CarryAmount.HeaderText = "差異";
            this.CarryAmount.Width = 90;
            this.CarryAmount.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.CarryAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CarryAmount.ReadOnly = true;
            this.CarryAmount.Name = "CarryAmount";
            // 
            // ConfirmationPersonCode
            // 
            this.ConfirmationPersonCode.HeaderText = "査定者";
            this.ConfirmationPersonCode.Width = 60;
            this.ConfirmationPersonCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ConfirmationPersonCode.ReadOnly = true;
            this.ConfirmationPersonCode.Name = "ConfirmationPersonCode";
            // 
            // ConfirmationDate
            // 
            this.ConfirmationDate.HeaderText = "確認日";
            this.ConfirmationDate.Width = 90;
            this.ConfirmationDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ConfirmationDate.ReadOnly = true;
            this.ConfirmationDate.Name = "ConfirmationDate";
            // 
            // ConfirmationEndFlg
            // 
            this.ConfirmationEndFlg.HeaderText = "確認済";
            this.ConfirmationEndFlg.Width = 40;
            this.ConfirmationEndFlg.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ConfirmationEndFlg.ReadOnly = true;
            this.ConfirmationEndFlg.Name = "ConfirmationEndFlg";
            // 
            // ConstructionPersonCode
            // 
            this.ConstructionPersonCode.HeaderText = "担当者コード";
            this.ConstructionPersonCode.Width = 40;
            this.ConstructionPersonCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ConstructionPersonCode.ReadOnly = true;
            this.ConstructionPersonCode.Name = "ConstructionPersonCode";
            // 
            // ConstrSubPersonCode
            // 
            this.ConstrSubPersonCode.HeaderText = "副担当者コード";
            this.ConstrSubPersonCode.Width = 40;
            this.ConstrSubPersonCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ConstrSubPersonCode.ReadOnly = true;
            this.ConstrSubPersonCode.Name = "ConstrSubPersonCode";
            // 
            // ConstructionInstructor
            // 
            this.ConstructionInstructor.HeaderText = "指示者コード";
            this.ConstructionInstructor.Width = 40;
            this.ConstructionInstructor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ConstructionInstructor.ReadOnly = true;
            this.ConstructionInstructor.Name = "ConstructionInstructor";
            // 
            // DepartmentCode
            // 
            this.DepartmentCode.HeaderText = "部署コード";
            this.DepartmentCode.Width = 40;
            this.DepartmentCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DepartmentCode.ReadOnly = true;
            this.DepartmentCode.Name = "DepartmentCode";
            // 
            // PersonName
            // 
            this.PersonName.HeaderText = "担当者";
            this.PersonName.Width = 90;
            this.PersonName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PersonName.ReadOnly = true;
            this.PersonName.Name = "PersonName";
            // 
            // NoteDD
            // 
            this.NoteDD.HeaderText = "備考";
            this.NoteDD.Width = 200;
            this.NoteDD.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NoteDD.Name = "NoteDD";
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(880, 604);
            this.label4.Size = new System.Drawing.Size(100, 22);
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.Text = "入金額合計";
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Name = "label4";
            // 
            // lblDepositTotal
            // 
            this.lblDepositTotal.BackColor = System.Drawing.Color.White;
            this.lblDepositTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDepositTotal.Location = new System.Drawing.Point(980, 604);
            this.lblDepositTotal.Size = new System.Drawing.Size(140, 22);
            this.lblDepositTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDepositTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDepositTotal.Name = "lblDepositTotal";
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
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHelp.BackColor = System.Drawing.Color.Green;
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Location = new System.Drawing.Point(10, 640);
            this.btnHelp.Size = new System.Drawing.Size(100, 30);
            this.btnHelp.Text = "ヘルプ";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            this.btnHelp.Name = "btnHelp";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.BackColor = System.Drawing.Color.Gray;
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(120, 640);
            this.button1.Size = new System.Drawing.Size(100, 30);
            this.button1.Text = "入金一覧";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.Name = "button1";
            // 
            // btnDetailDel
            // 
            this.btnDetailDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDetailDel.BackColor = System.Drawing.Color.Red;
            this.btnDetailDel.ForeColor = System.Drawing.Color.White;
            this.btnDetailDel.Location = new System.Drawing.Point(380, 640);
            this.btnDetailDel.Size = new System.Drawing.Size(120, 30);
            this.btnDetailDel.Text = "明細削除";
            this.btnDetailDel.UseVisualStyleBackColor = false;
            this.btnDetailDel.Click += new System.EventHandler(this.btnDetailDel_Click);
            this.btnDetailDel.Name = "btnDetailDel";
            // 
            // btnDepositSel
            // 
            this.btnDepositSel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDepositSel.BackColor = System.Drawing.Color.Green;
            this.btnDepositSel.ForeColor = System.Drawing.Color.White;
            this.btnDepositSel.Location = new System.Drawing.Point(510, 640);
            this.btnDepositSel.Size = new System.Drawing.Size(120, 30);
            this.btnDepositSel.Text = "入金選択";
            this.btnDepositSel.UseVisualStyleBackColor = false;
            this.btnDepositSel.Click += new System.EventHandler(this.btnDepositSel_Click);
            this.btnDepositSel.Name = "btnDepositSel";
            // 
            // btnDeposit
            // 
            this.btnDeposit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeposit.BackColor = System.Drawing.Color.Green;
            this.btnDeposit.ForeColor = System.Drawing.Color.White;
            this.btnDeposit.Location = new System.Drawing.Point(640, 640);
            this.btnDeposit.Size = new System.Drawing.Size(120, 30);
            this.btnDeposit.Text = "入金入力";
            this.btnDeposit.UseVisualStyleBackColor = false;
            this.btnDeposit.Click += new System.EventHandler(this.btnDeposit_Click);
            this.btnDeposit.Name = "btnDeposit";
            // 
            // btnOtherProc
            // 
            this.btnOtherProc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOtherProc.BackColor = System.Drawing.Color.Green;
            this.btnOtherProc.ForeColor = System.Drawing.Color.White;
            this.btnOtherProc.Location = new System.Drawing.Point(770, 640);
            this.btnOtherProc.Size = new System.Drawing.Size(120, 30);
            this.btnOtherProc.Text = "他の処理";
            this.btnOtherProc.UseVisualStyleBackColor = false;
            this.btnOtherProc.Click += new System.EventHandler(this.btnOtherProc_Click);
            this.btnOtherProc.Name = "btnOtherProc";
            // 
            // Registration
            // 
            this.Registration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Registration.BackColor = System.Drawing.Color.Green;
            this.Registration.ForeColor = System.Drawing.Color.White;
            this.Registration.Location = new System.Drawing.Point(900, 640);
            this.Registration.Size = new System.Drawing.Size(120, 30);
            this.Registration.Text = "登　録";
            this.Registration.UseVisualStyleBackColor = false;
            this.Registration.Click += new System.EventHandler(this.Registration_Click);
            this.Registration.Name = "Registration";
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
            // FrmSelectPayment
            // 
            this.components = new System.ComponentModel.Container();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1280, 680);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "FrmSelectPayment";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ShowIcon = false;
            this.Text = "入金確認";
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnReLoadData);
            this.Controls.Add(this.DataProgressBar);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblRequestAmount);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lblRequestTotal);
            this.Controls.Add(this.dgvMaster);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblDepositTotal);
            this.Controls.Add(this.lblCellTotal);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnDetailDel);
            this.Controls.Add(this.btnDepositSel);
            this.Controls.Add(this.btnDeposit);
            this.Controls.Add(this.btnOtherProc);
            this.Controls.Add(this.Registration);
            this.Controls.Add(this.btnEnd);
            this.Load += new System.EventHandler(this.FrmSelectPayment_Load);
            this.Shown += new System.EventHandler(this.FrmSelectPayment_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSelectPayment_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
