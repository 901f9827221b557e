namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmRequestInput
    {
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.groupBoxEx1 = new ProcessManagement.Forms.CustomControls.GroupBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.txtOrderer = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblReqOrder = new System.Windows.Forms.Label();
            this.SeparateBillingLabel = new System.Windows.Forms.Label();
            this.CombinedOrderLabel = new System.Windows.Forms.Label();
            this.pnlApproval = new System.Windows.Forms.Panel();
            this.lblApprovalCount = new System.Windows.Forms.Label();
            this.btnPetition = new System.Windows.Forms.Button();
            this.btnApproval = new System.Windows.Forms.Button();
            this.pnlApprovalButton = new System.Windows.Forms.Panel();
            this.btnOnApproval = new System.Windows.Forms.Button();
            this.btnOnHold = new System.Windows.Forms.Button();
            this.btnNotApproval = new System.Windows.Forms.Button();
            this.dgv1 = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.col001 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col002 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col003 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col004 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col005 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col006 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col007 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col008 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col009 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col098 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col99 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblCellTotal = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnReLoadData = new System.Windows.Forms.Button();
            this.btnCancelDsp = new System.Windows.Forms.Button();
            this.btnDelRequest = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnOtherProc = new System.Windows.Forms.Button();
            this.btnEntry = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).BeginInit();
            this.groupBoxEx1.SuspendLayout();
            this.pnlApproval.SuspendLayout();
            this.pnlApprovalButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(440, 8);
            this.label3.Size = new System.Drawing.Size(400, 22);
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.Text = "請　求　書　入　力";
            this.label3.Name = "label3";
            // 
            // groupBoxEx1
            // 
            this.groupBoxEx1.BackColor = System.Drawing.Color.Black;
            this.groupBoxEx1.BorderColor = System.Drawing.Color.White;
            this.groupBoxEx1.Controls.Add(this.label2);
            this.groupBoxEx1.Controls.Add(this.txtOrderer);
            this.groupBoxEx1.Controls.Add(this.label5);
            this.groupBoxEx1.Controls.Add(this.lblReqOrder);
            this.groupBoxEx1.Controls.Add(this.SeparateBillingLabel);
            this.groupBoxEx1.Controls.Add(this.CombinedOrderLabel);
            this.groupBoxEx1.Location = new System.Drawing.Point(10, 30);
            this.groupBoxEx1.Size = new System.Drawing.Size(900, 40);
            this.groupBoxEx1.TabStop = false;
            this.groupBoxEx1.Name = "groupBoxEx1";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(8, 12);
            this.label2.Size = new System.Drawing.Size(70, 22);
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Text = "請求先";
            this.label2.Name = "label2";
            // 
            // txtOrderer
            // 
            this.txtOrderer.Location = new System.Drawing.Point(80, 11);
            this.txtOrderer.Size = new System.Drawing.Size(420, 22);
            this.txtOrderer.MaxLength = 120;
            this.txtOrderer.ReadOnly = true;
            this.txtOrderer.TextChanged += new System.EventHandler(this.txtOrderer_TextChanged);
            this.txtOrderer.Validating += new System.ComponentModel.CancelEventHandler(this.txtOrderer_Validating);
            this.txtOrderer.Name = "txtOrderer";
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(520, 12);
            this.label5.Size = new System.Drawing.Size(80, 22);
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label5.Text = "請求回数";
            this.label5.Name = "label5";
            // 
            // lblReqOrder
            // 
            this.lblReqOrder.BackColor = System.Drawing.Color.White;
            this.lblReqOrder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblReqOrder.Location = new System.Drawing.Point(600, 11);
            this.lblReqOrder.Size = new System.Drawing.Size(80, 22);
            this.lblReqOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblReqOrder.Name = "lblReqOrder";
            // 
            // SeparateBillingLabel
            // 
            this.SeparateBillingLabel.BackColor = System.Drawing.Color.Red;
            this.SeparateBillingLabel.ForeColor = System.Drawing.Color.White;
            this.SeparateBillingLabel.Location = new System.Drawing.Point(700, 11);
            this.SeparateBillingLabel.Size = new System.Drawing.Size(90, 22);
            this.SeparateBillingLabel.Text = "分割請求";
            this.SeparateBillingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.SeparateBillingLabel.Visible = false;
            this.SeparateBillingLabel.Name = "SeparateBillingLabel";
            // 
            // CombinedOrderLabel
            // 
            this.CombinedOrderLabel.BackColor = System.Drawing.Color.Blue;
            this.CombinedOrderLabel.ForeColor = System.Drawing.Color.White;
            this.CombinedOrderLabel.Location = new System.Drawing.Point(700, 11);
            this.CombinedOrderLabel.Size = new System.Drawing.Size(90, 22);
            this.CombinedOrderLabel.Text = "一式請求";
            this.CombinedOrderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.CombinedOrderLabel.Visible = false;
            this.CombinedOrderLabel.Name = "CombinedOrderLabel";
            // 
            // pnlApproval
            // 
            this.pnlApproval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlApproval.Controls.Add(this.lblApprovalCount);
            this.pnlApproval.Controls.Add(this.btnPetition);
            this.pnlApproval.Controls.Add(this.btnApproval);
            this.pnlApproval.Location = new System.Drawing.Point(1008, 36);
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
            this.pnlApprovalButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlApprovalButton.Controls.Add(this.btnOnApproval);
            this.pnlApprovalButton.Controls.Add(this.btnOnHold);
            this.pnlApprovalButton.Controls.Add(this.btnNotApproval);
            this.pnlApprovalButton.Location = new System.Drawing.Point(1008, 36);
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
            // dgv1
            // 
            this.dgv1.AllowUserToAddRows = false;
            this.dgv1.AllowUserToDeleteRows = false;
            this.dgv1.AllowUserToResizeRows = false;
            this.dgv1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col001,
            this.col002,
            this.col003,
            this.col004,
            this.col005,
            this.col006,
            this.Column1,
            this.col007,
            this.col008,
            this.col009,
            this.col098,
            this.col99});
            this.dgv1.Location = new System.Drawing.Point(10, 75);
            this.dgv1.RowHeadersVisible = false;
            this.dgv1.RowTemplate.Height = 21;
            this.dgv1.Size = new System.Drawing.Size(1260, 520);
            this.dgv1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgv1.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv1_CellBeginEdit);
            this.dgv1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv1_CellEndEdit);
            this.dgv1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgv1_CellFormatting);
            this.dgv1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgv1_CellValidating);
            this.dgv1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv1_CellValueChanged);
            this.dgv1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FrmRequestInput_MouseUp);
            this.dgv1.Name = "dgv1";
            // 
            // col001
            // 
            this.col001.HeaderText = "No";
            this.col001.Width = 40;
            this.col001.Visible = false;
            this.col001.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col001.ReadOnly = true;
            this.col001.Name = "col001";
            // 
            // col002
            // 
            this.col002.HeaderText = "種別";
            this.col002.Width = 40;
            this.col002.Visible = false;
            this.col002.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col002.ReadOnly = true;
            this.col002.Name = "col002";
            // 
            // col003
            // 
            this.col003.HeaderText = "工事コード";
            this.col003.Width = 90;
            this.col003.Visible = false;
            this.col003.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col003.ReadOnly = true;
            this.col003.Name = "col003";
            // 
            // col004
            // 
            this.col004.HeaderText = "区分";
            this.col004.Width = 70;
            this.col004.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col004.ReadOnly = true;
            this.col004.Name = "col004";
            // 
            // col005
            // 
            this.col005.HeaderText = "工事名称";
            this.col005.Width = 260;
            this.col005.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col005.ReadOnly = true;
            this.col005.Name = "col005";
            // 
            // col006
            // 
            this.col006.HeaderText = "契約金額";
            this.col006.Width = 110;
            this.col006.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.col006.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col006.ReadOnly = true;
            this.col006.Name = "col006";
            // 
            // Column1
            // 
            this.Column1.HeaderText = "金額区分";
            this.Column1.Width = 40;
            this.Column1.Visible = false;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.ReadOnly = true;
            this.Column1.Name = "Column1";
            // 
            // col007
            // 
            this.col007.HeaderText = "項目";
            this.col007.Width = 110;
            this.col007.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col007.ReadOnly = true;
            this.col007.Name = "col007";
            // 
            // col008
            // 
            this.col008.HeaderText = "請求合計";
            this.col008.Width = 110;
            this.col008.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.col008.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col008.ReadOnly = true;
            this.col008.Name = "col008";
            // 
            // col009
            // 
            this.col009.HeaderText = "1回目";
            this.col009.Width = 110;
            this.col009.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.col009.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col009.Name = "col009";
            // 
            // col098
            // 
            this.col098.HeaderText = "残額";
            this.col098.Width = 110;
            this.col098.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.col098.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col098.ReadOnly = true;
            this.col098.Name = "col098";
            // 
            // col99
            // 
            this.col99.HeaderText = "備考";
            this.col99.Width = 200;
            this.col99.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col99.ReadOnly = true;
            this.col99.Name = "col99";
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
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.BackColor = System.Drawing.Color.Blue;
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(10, 640);
            this.button1.Size = new System.Drawing.Size(100, 30);
            this.button1.Text = "詳細表示";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            this.button1.Name = "button1";
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHelp.BackColor = System.Drawing.Color.Green;
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Location = new System.Drawing.Point(120, 640);
            this.btnHelp.Size = new System.Drawing.Size(100, 30);
            this.btnHelp.Text = "ヘルプ";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            this.btnHelp.Name = "btnHelp";
            // 
            // btnReLoadData
            // 
            this.btnReLoadData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReLoadData.BackColor = System.Drawing.Color.SpringGreen;
            this.btnReLoadData.ForeColor = System.Drawing.Color.White;
            this.btnReLoadData.Location = new System.Drawing.Point(230, 640);
            this.btnReLoadData.Size = new System.Drawing.Size(140, 30);
            this.btnReLoadData.Text = "最新状態に更新";
            this.btnReLoadData.UseVisualStyleBackColor = false;
            this.btnReLoadData.Click += new System.EventHandler(this.btnReLoadData_Click);
            this.btnReLoadData.Name = "btnReLoadData";
            // 
            // btnCancelDsp
            // 
            this.btnCancelDsp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancelDsp.BackColor = System.Drawing.Color.Gray;
            this.btnCancelDsp.ForeColor = System.Drawing.Color.White;
            this.btnCancelDsp.Location = new System.Drawing.Point(380, 640);
            this.btnCancelDsp.Size = new System.Drawing.Size(120, 30);
            this.btnCancelDsp.Text = "取消一覧";
            this.btnCancelDsp.UseVisualStyleBackColor = false;
            this.btnCancelDsp.Click += new System.EventHandler(this.btnCancelDsp_Click);
            this.btnCancelDsp.Name = "btnCancelDsp";
            // 
            // btnDelRequest
            // 
            this.btnDelRequest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelRequest.BackColor = System.Drawing.Color.Red;
            this.btnDelRequest.ForeColor = System.Drawing.Color.White;
            this.btnDelRequest.Location = new System.Drawing.Point(640, 640);
            this.btnDelRequest.Size = new System.Drawing.Size(120, 30);
            this.btnDelRequest.Text = "請求取消";
            this.btnDelRequest.UseVisualStyleBackColor = false;
            this.btnDelRequest.Click += new System.EventHandler(this.btnDelRequest_Click);
            this.btnDelRequest.Name = "btnDelRequest";
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.BackColor = System.Drawing.Color.Green;
            this.btnAdd.ForeColor = System.Drawing.Color.White;
            this.btnAdd.Location = new System.Drawing.Point(770, 640);
            this.btnAdd.Size = new System.Drawing.Size(120, 30);
            this.btnAdd.Text = "請求追加";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnAdd.Name = "btnAdd";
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
            // btnEntry
            // 
            this.btnEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEntry.BackColor = System.Drawing.Color.Green;
            this.btnEntry.ForeColor = System.Drawing.Color.White;
            this.btnEntry.Location = new System.Drawing.Point(1020, 640);
            this.btnEntry.Size = new System.Drawing.Size(120, 30);
            this.btnEntry.Text = "登　録";
            this.btnEntry.UseVisualStyleBackColor = false;
            this.btnEntry.Click += new System.EventHandler(this.btnEntry_Click);
            this.btnEntry.Name = "btnEntry";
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
            // FrmRequestInput
            // 
            this.components = new System.ComponentModel.Container();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1280, 680);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "FrmRequestInput";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ShowIcon = false;
            this.Text = "請求書入力";
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBoxEx1);
            this.Controls.Add(this.pnlApproval);
            this.Controls.Add(this.pnlApprovalButton);
            this.Controls.Add(this.dgv1);
            this.Controls.Add(this.lblCellTotal);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnReLoadData);
            this.Controls.Add(this.btnCancelDsp);
            this.Controls.Add(this.btnDelRequest);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnOtherProc);
            this.Controls.Add(this.btnEntry);
            this.Controls.Add(this.btnEnd);
            this.Load += new System.EventHandler(this.FrmRequestInput_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRequestInput_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).EndInit();
            this.groupBoxEx1.ResumeLayout(false);
            this.groupBoxEx1.PerformLayout();
            this.pnlApproval.ResumeLayout(false);
            this.pnlApproval.PerformLayout();
            this.pnlApprovalButton.ResumeLayout(false);
            this.pnlApprovalButton.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
