namespace ProcessManagement.Forms
{
    public partial class FrmMenu
    {
        private void InitializeComponentPart4()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle42 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle43 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle44 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle46 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle47 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle48 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle49 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle50 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle51 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle52 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle53 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle54 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle55 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle56 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle57 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle58 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle59 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle60 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle61 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle62 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle63 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle64 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle65 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle66 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle67 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle68 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle69 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle70 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle71 = new System.Windows.Forms.DataGridViewCellStyle();

            //---------------------------- 
            // 受注工事状況一覧
            //---------------------------- 
            // 現場住所
            var style_LeftAlignment01 = new System.Windows.Forms.DataGridViewCellStyle();
            style_LeftAlignment01.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewTextBoxColumn50.DefaultCellStyle = style_LeftAlignment01;
            dataGridViewTextBoxColumn50.HeaderText = "現場住所";
            dataGridViewTextBoxColumn50.Name = "dataGridViewTextBoxColumn50";
            dataGridViewTextBoxColumn50.ReadOnly = true;
            dataGridViewTextBoxColumn50.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            dataGridViewTextBoxColumn50.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridViewTextBoxColumn50.Width = 400;

            // 取引先
            var style_LeftAlignment02 = new System.Windows.Forms.DataGridViewCellStyle();
            style_LeftAlignment02.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewTextBoxColumn51.DefaultCellStyle = style_LeftAlignment02;
            dataGridViewTextBoxColumn51.HeaderText = "取　引　先";
            dataGridViewTextBoxColumn51.Name = "dataGridViewTextBoxColumn51";
            dataGridViewTextBoxColumn51.ReadOnly = true;
            dataGridViewTextBoxColumn51.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            dataGridViewTextBoxColumn51.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridViewTextBoxColumn51.Width = 350;

            // 受注金額
            var style_Currency = new System.Windows.Forms.DataGridViewCellStyle();
            style_Currency.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewTextBoxColumn52.DefaultCellStyle = style_Currency;
            dataGridViewTextBoxColumn52.HeaderText = "受注金額";
            dataGridViewTextBoxColumn52.Name = "dataGridViewTextBoxColumn52";
            dataGridViewTextBoxColumn52.ReadOnly = true;
            dataGridViewTextBoxColumn52.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            dataGridViewTextBoxColumn52.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridViewTextBoxColumn52.Width = 150;

            //---------------------------- 
            // 非受注工事状況一覧
            //---------------------------- 
            this.tabPage10.BackColor = System.Drawing.Color.Black;
            this.tabPage10.Controls.Add(this.comboBox6);
            this.tabPage10.Controls.Add(this.label39);
            this.tabPage10.Controls.Add(this.numUDNonOrder);
            this.tabPage10.Controls.Add(this.label40);
            this.tabPage10.Controls.Add(this.label41);
            this.tabPage10.Controls.Add(this.label13);
            this.tabPage10.Controls.Add(this.dgvNonOrders);
            this.tabPage10.Location = new System.Drawing.Point(4, 56);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Size = new System.Drawing.Size(1202, 510);
            this.tabPage10.TabIndex = 12;
            this.tabPage10.Text = "非受注工事";
            // 
            // comboBox6
            // 
            this.comboBox6.BackColor = System.Drawing.Color.White;
            this.comboBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBox6.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox6.ForeColor = System.Drawing.Color.Black;
            this.comboBox6.FormattingEnabled = true;
            this.comboBox6.Location = new System.Drawing.Point(896, 6);
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.Size = new System.Drawing.Size(300, 24);
            this.comboBox6.TabIndex = 70;
            this.comboBox6.TextChanged += new System.EventHandler(this.comboBox6_TextChanged);

            // 
            // label39
            // 
            this.label39.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label39.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label39.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label39.ForeColor = System.Drawing.Color.Black;
            this.label39.Location = new System.Drawing.Point(6, 5);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(120, 20);
            this.label39.TabIndex = 69;
            this.label39.Text = "営業期";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numUDNonOrder
            // 
            this.numUDNonOrder.BackColor = System.Drawing.Color.White;
            this.numUDNonOrder.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numUDNonOrder.ForeColor = System.Drawing.Color.Black;
            this.numUDNonOrder.Location = new System.Drawing.Point(159, 4);
            this.numUDNonOrder.Name = "numUDNonOrder";
            this.numUDNonOrder.ReadOnly = true;
            this.numUDNonOrder.Size = new System.Drawing.Size(80, 23);
            this.numUDNonOrder.TabIndex = 66;
            this.numUDNonOrder.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numUDNonOrder.ValueChanged += new System.EventHandler(this.numUDNonOrder_ValueChanged);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label40.ForeColor = System.Drawing.Color.White;
            this.label40.Location = new System.Drawing.Point(239, 7);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(25, 16);
            this.label40.TabIndex = 67;
            this.label40.Text = "期";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label41
            // 
            this.label41.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label41.ForeColor = System.Drawing.Color.White;
            this.label41.Location = new System.Drawing.Point(134, 7);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(25, 16);
            this.label41.TabIndex = 68;
            this.label41.Text = "第";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label13.BackColor = System.Drawing.Color.Red;
            this.label13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(351, 5);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(500, 20);
            this.label13.TabIndex = 38;
            this.label13.Text = "非　　受　　注　　案　　件　　状　　況　　一　　覧";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvNonOrders
            // 
            this.dgvNonOrders.AllowUserToAddRows = false;
            this.dgvNonOrders.AllowUserToDeleteRows = false;
            this.dgvNonOrders.AllowUserToResizeColumns = false;
            this.dgvNonOrders.AllowUserToResizeRows = false;
            dataGridViewCellStyle17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgvNonOrders.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle17;
            this.dgvNonOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvNonOrders.BackgroundColor = System.Drawing.Color.White;
            this.dgvNonOrders.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvNonOrders.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle18;
            this.dgvNonOrders.ColumnHeadersHeight = 20;
            this.dgvNonOrders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvNonOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn11,
            this.Column17,
            this.dataGridViewTextBoxColumn12,
            this.dataGridViewTextBoxColumn13,
            this.dataGridViewTextBoxColumn14,
            this.dataGridViewTextBoxColumn19,
            this.dataGridViewTextBoxColumn18});
            this.dgvNonOrders.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvNonOrders.EnableHeadersVisualStyles = false;
            this.dgvNonOrders.Location = new System.Drawing.Point(6, 36);
            this.dgvNonOrders.MultiSelect = false;
            this.dgvNonOrders.Name = "dgvNonOrders";
            this.dgvNonOrders.RowHeadersVisible = false;
            this.dgvNonOrders.RowHeadersWidth = 20;
            this.dgvNonOrders.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvNonOrders.RowTemplate.Height = 20;
            this.dgvNonOrders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvNonOrders.Size = new System.Drawing.Size(1190, 460);
            this.dgvNonOrders.TabIndex = 41;
            this.dgvNonOrders.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSalesInProjects_CellDoubleClick);
            this.dgvNonOrders.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GridHeader_ColumnHeaderMouseClick);
            // 
            // dataGridViewTextBoxColumn11
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn11.DefaultCellStyle = dataGridViewCellStyle19;
            this.dataGridViewTextBoxColumn11.Frozen = true;
            this.dataGridViewTextBoxColumn11.HeaderText = "工事コード";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn11.Visible = false;
            this.dataGridViewTextBoxColumn11.Width = 5;
            // 
            // Column17
            // 
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle20.ForeColor = System.Drawing.Color.Black;
            this.Column17.DefaultCellStyle = dataGridViewCellStyle20;
            this.Column17.Frozen = true;
            this.Column17.HeaderText = "№";
            this.Column17.Name = "Column17";
            this.Column17.ReadOnly = true;
            this.Column17.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column17.Width = 60;
            // 
            // dataGridViewTextBoxColumn12
            // 
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn12.DefaultCellStyle = dataGridViewCellStyle21;
            this.dataGridViewTextBoxColumn12.Frozen = true;
            this.dataGridViewTextBoxColumn12.HeaderText = "営業期";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn12.Width = 50;
            // 
            // dataGridViewTextBoxColumn13
            // 
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn13.DefaultCellStyle = dataGridViewCellStyle22;
            this.dataGridViewTextBoxColumn13.Frozen = true;
            this.dataGridViewTextBoxColumn13.HeaderText = "現　　場　　名　　・　　工　　事　　名";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            this.dataGridViewTextBoxColumn13.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn13.Width = 480;
            // 
            // dataGridViewTextBoxColumn14
            // 
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn14.DefaultCellStyle = dataGridViewCellStyle23;
            this.dataGridViewTextBoxColumn14.HeaderText = "営業担当者";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            this.dataGridViewTextBoxColumn14.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn19
            // 
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn19.DefaultCellStyle = dataGridViewCellStyle24;
            this.dataGridViewTextBoxColumn19.HeaderText = "取　引　先";
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.ReadOnly = true;
            this.dataGridViewTextBoxColumn19.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn19.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn19.Width = 350;
            // 
            // dataGridViewTextBoxColumn18
            // 
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn18.DefaultCellStyle = dataGridViewCellStyle25;
            this.dataGridViewTextBoxColumn18.HeaderText = "現場住所";
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.ReadOnly = true;
            this.dataGridViewTextBoxColumn18.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn18.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn18.Width = 400;

            //---------------------------- 
            // 完了工事状況一覧
            //---------------------------- 
            this.tabPage11.BackColor = System.Drawing.Color.Black;
            this.tabPage11.Controls.Add(this.comboBox7);
            this.tabPage11.Controls.Add(this.lblCompTotal04);
            this.tabPage11.Controls.Add(this.lblCompTitle04);
            this.tabPage11.Controls.Add(this.lblCompTotal03);
            this.tabPage11.Controls.Add(this.lblCompTitle03);
            this.tabPage11.Controls.Add(this.lblCompTotal02);
            this.tabPage11.Controls.Add(this.lblCompTotal01);
            this.tabPage11.Controls.Add(this.lblCompTitle02);
            this.tabPage11.Controls.Add(this.lblCompTitle01);
            this.tabPage11.Controls.Add(this.label9);
            this.tabPage11.Controls.Add(this.numUDCompletion);
            this.tabPage11.Controls.Add(this.label10);
            this.tabPage11.Controls.Add(this.label17);
            this.tabPage11.Controls.Add(this.label14);
            this.tabPage11.Controls.Add(this.dgvCompletionOfConstruction);
            this.tabPage11.Location = new System.Drawing.Point(4, 56);
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.Size = new System.Drawing.Size(1202, 510);
            this.tabPage11.TabIndex = 13;
            this.tabPage11.Text = "完了工事";
            // 
            // comboBox7
            // 
            this.comboBox7.BackColor = System.Drawing.Color.White;
            this.comboBox7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBox7.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox7.ForeColor = System.Drawing.Color.Black;
            this.comboBox7.FormattingEnabled = true;
            this.comboBox7.Location = new System.Drawing.Point(896, 6);
            this.comboBox7.Name = "comboBox7";
            this.comboBox7.Size = new System.Drawing.Size(300, 24);
            this.comboBox7.TabIndex = 78;
            this.comboBox7.TextChanged += new System.EventHandler(this.comboBox7_TextChanged);
            // 
            // lblCompTotal04
            // 
            this.lblCompTotal04.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblCompTotal04.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblCompTotal04.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompTotal04.Location = new System.Drawing.Point(725, 480);
            this.lblCompTotal04.Name = "lblCompTotal04";
            this.lblCompTotal04.Size = new System.Drawing.Size(130, 25);
            this.lblCompTotal04.TabIndex = 76;
            this.lblCompTotal04.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCompTotal04.Visible = false;
            // 
            // lblCompTitle04
            // 
            this.lblCompTitle04.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblCompTitle04.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.lblCompTitle04.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompTitle04.Location = new System.Drawing.Point(605, 480);
            this.lblCompTitle04.Name = "lblCompTitle04";
            this.lblCompTitle04.Size = new System.Drawing.Size(120, 25);
            this.lblCompTitle04.TabIndex = 77;
            this.lblCompTitle04.Text = "今期請求完了金額";
            this.lblCompTitle04.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCompTitle04.Visible = false;
            // 
            // lblCompTotal03
            // 
            this.lblCompTotal03.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblCompTotal03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblCompTotal03.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompTotal03.Location = new System.Drawing.Point(467, 480);
            this.lblCompTotal03.Name = "lblCompTotal03";
            this.lblCompTotal03.Size = new System.Drawing.Size(130, 25);
            this.lblCompTotal03.TabIndex = 74;
            this.lblCompTotal03.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCompTotal03.Visible = false;
            // 
            // lblCompTitle03
            // 
            this.lblCompTitle03.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblCompTitle03.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.lblCompTitle03.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompTitle03.Location = new System.Drawing.Point(347, 480);
            this.lblCompTitle03.Name = "lblCompTitle03";
            this.lblCompTitle03.Size = new System.Drawing.Size(120, 25);
            this.lblCompTitle03.TabIndex = 75;
            this.lblCompTitle03.Text = "今期請求準備金額";
            this.lblCompTitle03.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCompTitle03.Visible = false;
            // 
            // lblCompTotal02
            // 
            this.lblCompTotal02.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblCompTotal02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblCompTotal02.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompTotal02.Location = new System.Drawing.Point(983, 480);
            this.lblCompTotal02.Name = "lblCompTotal02";
            this.lblCompTotal02.Size = new System.Drawing.Size(130, 25);
            this.lblCompTotal02.TabIndex = 70;
            this.lblCompTotal02.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCompTotal02.Visible = false;
            // 
            // lblCompTotal01
            // 
            this.lblCompTotal01.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblCompTotal01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblCompTotal01.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompTotal01.Location = new System.Drawing.Point(209, 480);
            this.lblCompTotal01.Name = "lblCompTotal01";
            this.lblCompTotal01.Size = new System.Drawing.Size(130, 25);
            this.lblCompTotal01.TabIndex = 71;
            this.lblCompTotal01.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCompTotal01.Visible = false;
            // 
            // lblCompTitle02
            // 
            this.lblCompTitle02.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblCompTitle02.BackColor = System.Drawing.Color.Yellow;
            this.lblCompTitle02.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompTitle02.Location = new System.Drawing.Point(863, 480);
            this.lblCompTitle02.Name = "lblCompTitle02";
            this.lblCompTitle02.Size = new System.Drawing.Size(120, 25);
            this.lblCompTitle02.TabIndex = 72;
            this.lblCompTitle02.Text = "今期合計完了金額";
            this.lblCompTitle02.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCompTitle02.Visible = false;
            // 
            // lblCompTitle01
            // 
            this.lblCompTitle01.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblCompTitle01.BackColor = System.Drawing.Color.Ivory;
            this.lblCompTitle01.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompTitle01.Location = new System.Drawing.Point(89, 480);
            this.lblCompTitle01.Name = "lblCompTitle01";
            this.lblCompTitle01.Size = new System.Drawing.Size(120, 25);
            this.lblCompTitle01.TabIndex = 73;
            this.lblCompTitle01.Text = "前期完了金額";
            this.lblCompTitle01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCompTitle01.Visible = false;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label9.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(6, 5);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(120, 20);
            this.label9.TabIndex = 65;
            this.label9.Text = "営業期";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numUDCompletion
            // 
            this.numUDCompletion.BackColor = System.Drawing.Color.White;
            this.numUDCompletion.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numUDCompletion.ForeColor = System.Drawing.Color.Black;
            this.numUDCompletion.Location = new System.Drawing.Point(159, 4);
            this.numUDCompletion.Name = "numUDCompletion";
            this.numUDCompletion.ReadOnly = true;
            this.numUDCompletion.Size = new System.Drawing.Size(80, 23);
            this.numUDCompletion.TabIndex = 62;
            this.numUDCompletion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numUDCompletion.ValueChanged += new System.EventHandler(this.numUDCompletion_ValueChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(239, 7);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(25, 16);
            this.label10.TabIndex = 63;
            this.label10.Text = "期";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label17.ForeColor = System.Drawing.Color.White;
            this.label17.Location = new System.Drawing.Point(134, 7);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(25, 16);
            this.label17.TabIndex = 64;
            this.label17.Text = "第";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label14.BackColor = System.Drawing.Color.Lime;
            this.label14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(351, 5);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(500, 20);
            this.label14.TabIndex = 42;
            this.label14.Text = "完　　了　　工　　事　　状　　況　　一　　覧";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvCompletionOfConstruction
            // 
            this.dgvCompletionOfConstruction.AllowUserToAddRows = false;
            this.dgvCompletionOfConstruction.AllowUserToDeleteRows = false;
            this.dgvCompletionOfConstruction.AllowUserToResizeColumns = false;
            this.dgvCompletionOfConstruction.AllowUserToResizeRows = false;
            dataGridViewCellStyle26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgvCompletionOfConstruction.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle26;
            this.dgvCompletionOfConstruction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCompletionOfConstruction.BackgroundColor = System.Drawing.Color.White;
            this.dgvCompletionOfConstruction.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle27.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle27.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle27.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle27.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle27.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle27.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCompletionOfConstruction.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle27;
            this.dgvCompletionOfConstruction.ColumnHeadersHeight = 20;
            this.dgvCompletionOfConstruction.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvCompletionOfConstruction.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn15,
            this.Column18,
            this.dataGridViewTextBoxActionColDays13,
            this.dataGridViewTextBoxActionColDays14,
            this.Column58,
            this.Column23,
            this.dataGridViewTextBoxActionColDays15,
            this.Column13,
            this.Column14,
            this.Column51,
            this.Column50,
            this.dataGridViewTextBoxActionColDays16,
            this.dataGridViewTextBoxActionColDays17,
            this.dataGridViewTextBoxActionColDays18,
            this.dataGridViewTextBoxActionColDays19});
            this.dgvCompletionOfConstruction.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvCompletionOfConstruction.EnableHeadersVisualStyles = false;
            this.dgvCompletionOfConstruction.Location = new System.Drawing.Point(6, 36);
            this.dgvCompletionOfConstruction.MultiSelect = false;
            this.dgvCompletionOfConstruction.Name = "dgvCompletionOfConstruction";
            this.dgvCompletionOfConstruction.RowHeadersVisible = false;
            this.dgvCompletionOfConstruction.RowHeadersWidth = 20;
            this.dgvCompletionOfConstruction.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvCompletionOfConstruction.RowTemplate.Height = 20;
            this.dgvCompletionOfConstruction.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCompletionOfConstruction.Size = new System.Drawing.Size(1190, 440);
            this.dgvCompletionOfConstruction.TabIndex = 45;
            this.dgvCompletionOfConstruction.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSalesInProjects_CellDoubleClick);
            this.dgvCompletionOfConstruction.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GridHeader_ColumnHeaderMouseClick);
            // 
            // dataGridViewTextBoxColumn15
            // 
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn15.DefaultCellStyle = dataGridViewCellStyle28;
            this.dataGridViewTextBoxColumn15.Frozen = true;
            this.dataGridViewTextBoxColumn15.HeaderText = "工事コード";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            this.dataGridViewTextBoxColumn15.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn15.Visible = false;
            this.dataGridViewTextBoxColumn15.Width = 5;
            // 
            // Column18
            // 
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle29.ForeColor = System.Drawing.Color.Black;
            this.Column18.DefaultCellStyle = dataGridViewCellStyle29;
            this.Column18.Frozen = true;
            this.Column18.HeaderText = "№";
            this.Column18.Name = "Column18";
            this.Column18.ReadOnly = true;
            this.Column18.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column18.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column18.Width = 60;
            // 
            // dataGridViewTextBoxActionColDays13
            // 
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxActionColDays13.DefaultCellStyle = dataGridViewCellStyle30;
            this.dataGridViewTextBoxActionColDays13.Frozen = true;
            this.dataGridViewTextBoxActionColDays13.HeaderText = "営業期";
            this.dataGridViewTextBoxActionColDays13.Name = "dataGridViewTextBoxActionColDays13";
            this.dataGridViewTextBoxActionColDays13.ReadOnly = true;
            this.dataGridViewTextBoxActionColDays13.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxActionColDays13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxActionColDays13.Width = 50;
            // 
            // dataGridViewTextBoxActionColDays14
            // 
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxActionColDays14.DefaultCellStyle = dataGridViewCellStyle31;
            this.dataGridViewTextBoxActionColDays14.Frozen = true;
            this.dataGridViewTextBoxActionColDays14.HeaderText = "現　　場　　名　　・　　工　　事　　名";
            this.dataGridViewTextBoxActionColDays14.Name = "dataGridViewTextBoxActionColDays14";
            this.dataGridViewTextBoxActionColDays14.ReadOnly = true;
            this.dataGridViewTextBoxActionColDays14.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxActionColDays14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxActionColDays14.Width = 460;
            // 
            // Column58
            // 
            this.Column58.HeaderText = "ダミー";
            this.Column58.Name = "Column58";
            this.Column58.ReadOnly = true;
            this.Column58.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column58.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column58.Visible = false;
            this.Column58.Width = 5;
            // 
            // Column23
            // 
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column23.DefaultCellStyle = dataGridViewCellStyle32;
            this.Column23.HeaderText = "状　　　態";
            this.Column23.Name = "Column23";
            this.Column23.ReadOnly = true;
            this.Column23.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column23.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxActionColDays15
            // 
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxActionColDays15.DefaultCellStyle = dataGridViewCellStyle33;
            this.dataGridViewTextBoxActionColDays15.HeaderText = "営業担当者";
            this.dataGridViewTextBoxActionColDays15.Name = "dataGridViewTextBoxActionColDays15";
            this.dataGridViewTextBoxActionColDays15.ReadOnly = true;
            this.dataGridViewTextBoxActionColDays15.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxActionColDays15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column13
            // 
            dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column13.DefaultCellStyle = dataGridViewCellStyle34;
            this.Column13.HeaderText = "工事担当者";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            this.Column13.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column14
            // 
            dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column14.DefaultCellStyle = dataGridViewCellStyle35;
            this.Column14.HeaderText = "受注日";
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            this.Column14.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column51
            // 
            dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column51.DefaultCellStyle = dataGridViewCellStyle36;
            this.Column51.HeaderText = "是正完了日";
            this.Column51.Name = "Column51";
            this.Column51.ReadOnly = true;
            this.Column51.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column51.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column50
            // 
            dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column50.DefaultCellStyle = dataGridViewCellStyle37;
            this.Column50.HeaderText = "請求確認日";
            this.Column50.Name = "Column50";
            this.Column50.ReadOnly = true;
            this.Column50.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column50.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxActionColDays16
            // 
            dataGridViewCellStyle38.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxActionColDays16.DefaultCellStyle = dataGridViewCellStyle38;
            this.dataGridViewTextBoxActionColDays16.HeaderText = "施工開始日";
            this.dataGridViewTextBoxActionColDays16.Name = "dataGridViewTextBoxActionColDays16";
            this.dataGridViewTextBoxActionColDays16.ReadOnly = true;
            this.dataGridViewTextBoxActionColDays16.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxActionColDays16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxActionColDays17
            // 
            dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxActionColDays17.DefaultCellStyle = dataGridViewCellStyle39;
            this.dataGridViewTextBoxActionColDays17.HeaderText = "施工完了日";
            this.dataGridViewTextBoxActionColDays17.Name = "dataGridViewTextBoxActionColDays17";
            this.dataGridViewTextBoxActionColDays17.ReadOnly = true;
            this.dataGridViewTextBoxActionColDays17.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxActionColDays17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxActionColDays18
            // 
            dataGridViewCellStyle40.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxActionColDays18.DefaultCellStyle = dataGridViewCellStyle40;
            this.dataGridViewTextBoxActionColDays18.HeaderText = "現場住所";
            this.dataGridViewTextBoxActionColDays18.Name = "dataGridViewTextBoxActionColDays18";
            this.dataGridViewTextBoxActionColDays18.ReadOnly = true;
            this.dataGridViewTextBoxActionColDays18.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxActionColDays18.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxActionColDays18.Width = 400;
            // 
            // dataGridViewTextBoxActionColDays19
            // 
            dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxActionColDays19.DefaultCellStyle = dataGridViewCellStyle41;
            this.dataGridViewTextBoxActionColDays19.HeaderText = "取　引　先";
            this.dataGridViewTextBoxActionColDays19.Name = "dataGridViewTextBoxActionColDays19";
            this.dataGridViewTextBoxActionColDays19.ReadOnly = true;
            this.dataGridViewTextBoxActionColDays19.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxActionColDays19.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxActionColDays19.Width = 350;

            //---------------------------- 
            // 行動一覧
            //---------------------------- 
            this.tabPage12.BackColor = System.Drawing.Color.Black;
            this.tabPage12.Controls.Add(this.dgvActionSchedule);
            this.tabPage12.Controls.Add(this.btnVehicleSchdule);
            this.tabPage12.Controls.Add(this.btnActionSchdule);
            this.tabPage12.Controls.Add(this.label20);
            this.tabPage12.Location = new System.Drawing.Point(4, 56);
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.Size = new System.Drawing.Size(1202, 510);
            this.tabPage12.TabIndex = 8;
            this.tabPage12.Text = "行動一覧";
            // 
            // dgvActionSchedule
            // 
            this.dgvActionSchedule.AllowUserToAddRows = false;
            this.dgvActionSchedule.AllowUserToDeleteRows = false;
            this.dgvActionSchedule.AllowUserToResizeColumns = false;
            this.dgvActionSchedule.AllowUserToResizeRows = false;
            dataGridViewCellStyle42.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgvActionSchedule.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle42;
            this.dgvActionSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvActionSchedule.BackgroundColor = System.Drawing.Color.White;
            this.dgvActionSchedule.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle43.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle43.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle43.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle43.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle43.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle43.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle43.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvActionSchedule.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle43;
            this.dgvActionSchedule.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvActionSchedule.ColumnHeadersVisible = false;
            this.dgvActionSchedule.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ActionCol00,
            this.Column22,
            this.ActionCol01,
            this.ActionCol03,
            this.ActionCol02,
            this.ActionCol04,
            this.ActionColDays01,
            this.ActionColDays02,
            this.ActionColDays03,
            this.ActionColDays04,
            this.ActionColDays05,
            this.ActionColDays06,
            this.ActionColDays07,
            this.ActionColDays08,
            this.ActionColDays09,
            this.ActionColDays10,
            this.ActionColDays11,
            this.ActionColDays12,
            this.ActionColDays13,
            this.ActionColDays14,
            this.ActionColDays15,
            this.ActionColDays16,
            this.ActionColDays17,
            this.ActionColDays18,
            this.ActionColDays19,
            this.ActionColDays20,
            this.ActionColDays21,
            this.ActionColDays22,
            this.ActionColDays23,
            this.ActionColDays24,
            this.ActionColDays25,
            this.ActionColDays26,
            this.ActionColDays27,
            this.ActionColDays28,
            this.ActionColDays29,
            this.ActionColDays30,
            this.ActionColDays31});
            this.dgvActionSchedule.EnableHeadersVisualStyles = false;
            this.dgvActionSchedule.Location = new System.Drawing.Point(6, 36);
            this.dgvActionSchedule.Name = "dgvActionSchedule";
            this.dgvActionSchedule.RowHeadersVisible = false;
            this.dgvActionSchedule.RowHeadersWidth = 20;
            this.dgvActionSchedule.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvActionSchedule.RowTemplate.Height = 20;
            this.dgvActionSchedule.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvActionSchedule.Size = new System.Drawing.Size(1190, 460);
            this.dgvActionSchedule.TabIndex = 53;
            this.dgvActionSchedule.TabStop = false;
            this.dgvActionSchedule.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvActionSchedule_CellDoubleClick);
            this.dgvActionSchedule.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvActionSchedule_CellPainting);
            // 
            // ActionCol00
            // 
            this.ActionCol00.Frozen = true;
            this.ActionCol00.HeaderText = "部署コード";
            this.ActionCol00.Name = "ActionCol00";
            this.ActionCol00.ReadOnly = true;
            this.ActionCol00.Visible = false;
            this.ActionCol00.Width = 5;
            // 
            // Column22
            // 
            this.Column22.Frozen = true;
            this.Column22.HeaderText = "車両コード";
            this.Column22.Name = "Column22";
            this.Column22.ReadOnly = true;
            this.Column22.Visible = false;
            this.Column22.Width = 5;
            // 
            // ActionCol01
            // 
            dataGridViewCellStyle44.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle44.ForeColor = System.Drawing.Color.Black;
            this.ActionCol01.DefaultCellStyle = dataGridViewCellStyle44;
            this.ActionCol01.Frozen = true;
            this.ActionCol01.HeaderText = "部署";
            this.ActionCol01.Name = "ActionCol01";
            this.ActionCol01.ReadOnly = true;
            this.ActionCol01.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionCol01.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionCol03
            // 
            this.ActionCol03.Frozen = true;
            this.ActionCol03.HeaderText = "担当者コード";
            this.ActionCol03.Name = "ActionCol03";
            this.ActionCol03.ReadOnly = true;
            this.ActionCol03.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionCol03.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ActionCol03.Visible = false;
            this.ActionCol03.Width = 5;
            // 
            // ActionCol02
            // 
            dataGridViewCellStyle45.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle45.ForeColor = System.Drawing.Color.Black;
            this.ActionCol02.DefaultCellStyle = dataGridViewCellStyle45;
            this.ActionCol02.Frozen = true;
            this.ActionCol02.HeaderText = "担当名";
            this.ActionCol02.Name = "ActionCol02";
            this.ActionCol02.ReadOnly = true;
            this.ActionCol02.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionCol02.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ActionCol02.Width = 160;
            // 
            // ActionCol04
            // 
            dataGridViewCellStyle46.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle46.ForeColor = System.Drawing.Color.Black;
            this.ActionCol04.DefaultCellStyle = dataGridViewCellStyle46;
            this.ActionCol04.Frozen = true;
            this.ActionCol04.HeaderText = "行動";
            this.ActionCol04.Name = "ActionCol04";
            this.ActionCol04.ReadOnly = true;
            // 
            // ActionColDays01
            // 
            dataGridViewCellStyle47.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle47.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays01.DefaultCellStyle = dataGridViewCellStyle47;
            this.ActionColDays01.HeaderText = "1日";
            this.ActionColDays01.Name = "ActionColDays01";
            this.ActionColDays01.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays01.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays02
            // 
            dataGridViewCellStyle48.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle48.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays02.DefaultCellStyle = dataGridViewCellStyle48;
            this.ActionColDays02.HeaderText = "2日";
            this.ActionColDays02.Name = "ActionColDays02";
            this.ActionColDays02.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays02.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays03
            // 
            dataGridViewCellStyle49.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle49.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays03.DefaultCellStyle = dataGridViewCellStyle49;
            this.ActionColDays03.HeaderText = "3日";
            this.ActionColDays03.Name = "ActionColDays03";
            this.ActionColDays03.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays03.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays04
            // 
            dataGridViewCellStyle50.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle50.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays04.DefaultCellStyle = dataGridViewCellStyle50;
            this.ActionColDays04.HeaderText = "4日";
            this.ActionColDays04.Name = "ActionColDays04";
            this.ActionColDays04.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays04.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays05
            // 
            dataGridViewCellStyle51.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle51.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays05.DefaultCellStyle = dataGridViewCellStyle51;
            this.ActionColDays05.HeaderText = "5日";
            this.ActionColDays05.Name = "ActionColDays05";
            this.ActionColDays05.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays05.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays06
            // 
            dataGridViewCellStyle52.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle52.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays06.DefaultCellStyle = dataGridViewCellStyle52;
            this.ActionColDays06.HeaderText = "6日";
            this.ActionColDays06.Name = "ActionColDays06";
            this.ActionColDays06.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays06.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays07
            // 
            dataGridViewCellStyle53.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle53.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays07.DefaultCellStyle = dataGridViewCellStyle53;
            this.ActionColDays07.HeaderText = "7日";
            this.ActionColDays07.Name = "ActionColDays07";
            this.ActionColDays07.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays07.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays08
            // 
            dataGridViewCellStyle54.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle54.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays08.DefaultCellStyle = dataGridViewCellStyle54;
            this.ActionColDays08.HeaderText = "8日";
            this.ActionColDays08.Name = "ActionColDays08";
            this.ActionColDays08.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays08.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays09
            // 
            dataGridViewCellStyle55.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle55.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays09.DefaultCellStyle = dataGridViewCellStyle55;
            this.ActionColDays09.HeaderText = "9日";
            this.ActionColDays09.Name = "ActionColDays09";
            this.ActionColDays09.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays09.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays10
            // 
            dataGridViewCellStyle56.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle56.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays10.DefaultCellStyle = dataGridViewCellStyle56;
            this.ActionColDays10.HeaderText = "10日";
            this.ActionColDays10.Name = "ActionColDays10";
            this.ActionColDays10.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays11
            // 
            dataGridViewCellStyle57.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle57.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays11.DefaultCellStyle = dataGridViewCellStyle57;
            this.ActionColDays11.HeaderText = "11日";
            this.ActionColDays11.Name = "ActionColDays11";
            this.ActionColDays11.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays12
            // 
            dataGridViewCellStyle58.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle58.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays12.DefaultCellStyle = dataGridViewCellStyle58;
            this.ActionColDays12.HeaderText = "12日";
            this.ActionColDays12.Name = "ActionColDays12";
            this.ActionColDays12.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays13
            // 
            dataGridViewCellStyle59.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle59.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays13.DefaultCellStyle = dataGridViewCellStyle59;
            this.ActionColDays13.HeaderText = "13日";
            this.ActionColDays13.Name = "ActionColDays13";
            this.ActionColDays13.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays14
            // 
            dataGridViewCellStyle60.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle60.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays14.DefaultCellStyle = dataGridViewCellStyle60;
            this.ActionColDays14.HeaderText = "14日";
            this.ActionColDays14.Name = "ActionColDays14";
            this.ActionColDays14.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays15
            // 
            dataGridViewCellStyle61.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle61.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays15.DefaultCellStyle = dataGridViewCellStyle61;
            this.ActionColDays15.HeaderText = "15日";
            this.ActionColDays15.Name = "ActionColDays15";
            this.ActionColDays15.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays16
            // 
            dataGridViewCellStyle62.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle62.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays16.DefaultCellStyle = dataGridViewCellStyle62;
            this.ActionColDays16.HeaderText = "16日";
            this.ActionColDays16.Name = "ActionColDays16";
            this.ActionColDays16.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays17
            // 
            dataGridViewCellStyle63.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle63.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays17.DefaultCellStyle = dataGridViewCellStyle63;
            this.ActionColDays17.HeaderText = "17日";
            this.ActionColDays17.Name = "ActionColDays17";
            this.ActionColDays17.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays18
            // 
            dataGridViewCellStyle64.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle64.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays18.DefaultCellStyle = dataGridViewCellStyle64;
            this.ActionColDays18.HeaderText = "18日";
            this.ActionColDays18.Name = "ActionColDays18";
            this.ActionColDays18.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays18.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays19
            // 
            dataGridViewCellStyle65.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle65.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays19.DefaultCellStyle = dataGridViewCellStyle65;
            this.ActionColDays19.HeaderText = "19日";
            this.ActionColDays19.Name = "ActionColDays19";
            this.ActionColDays19.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays19.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays20
            // 
            dataGridViewCellStyle66.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle66.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays20.DefaultCellStyle = dataGridViewCellStyle66;
            this.ActionColDays20.HeaderText = "20日";
            this.ActionColDays20.Name = "ActionColDays20";
            this.ActionColDays20.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays20.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays21
            // 
            dataGridViewCellStyle67.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle67.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays21.DefaultCellStyle = dataGridViewCellStyle67;
            this.ActionColDays21.HeaderText = "21日";
            this.ActionColDays21.Name = "ActionColDays21";
            this.ActionColDays21.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays21.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays22
            // 
            dataGridViewCellStyle68.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle68.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays22.DefaultCellStyle = dataGridViewCellStyle68;
            this.ActionColDays22.HeaderText = "22日";
            this.ActionColDays22.Name = "ActionColDays22";
            this.ActionColDays22.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays22.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays23
            // 
            dataGridViewCellStyle69.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle69.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays23.DefaultCellStyle = dataGridViewCellStyle69;
            this.ActionColDays23.HeaderText = "23日";
            this.ActionColDays23.Name = "ActionColDays23";
            this.ActionColDays23.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays23.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays24
            // 
            dataGridViewCellStyle70.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle70.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays24.DefaultCellStyle = dataGridViewCellStyle70;
            this.ActionColDays24.HeaderText = "24日";
            this.ActionColDays24.Name = "ActionColDays24";
            this.ActionColDays24.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays24.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ActionColDays25
            // 
            dataGridViewCellStyle71.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle71.ForeColor = System.Drawing.Color.Black;
            this.ActionColDays25.DefaultCellStyle = dataGridViewCellStyle71;
            this.ActionColDays25.HeaderText = "25日";
            this.ActionColDays25.Name = "ActionColDays25";
            this.ActionColDays25.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ActionColDays25.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        }
    }
}
