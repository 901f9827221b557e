namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmTAndPCosts
    {
        /// <summary>
        /// 必要なデザイナ変数です。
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

        #region Windows フォーム デザイナによって生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbDepartment = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbConstructionPerson = new System.Windows.Forms.ComboBox();
            this.TabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.dgvPage1 = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.dgvPage2 = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.dgvPage3 = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.dgvPage4 = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.dgvPage5 = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.dgvPage6 = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.btnLineAdd = new System.Windows.Forms.Button();
            this.btnLineDel = new System.Windows.Forms.Button();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.btnDataDelete = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.TabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.DarkSlateBlue;
            this.label1.Font = new System.Drawing.Font("ＭＳ ゴシック", 15.75F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1216, 30);
            this.label1.Text = "交通費・購入品等入力";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 24);
            this.label2.Text = "対象年月";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new System.Drawing.Point(80, 48);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(110, 24);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(210, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 24);
            this.label3.Text = "部署";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbDepartment
            // 
            this.cmbDepartment.Location = new System.Drawing.Point(262, 48);
            this.cmbDepartment.Name = "cmbDepartment";
            this.cmbDepartment.Size = new System.Drawing.Size(200, 24);
            this.cmbDepartment.TabIndex = 1;
            this.cmbDepartment.TextChanged += new System.EventHandler(this.cmbDepartment_TextChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(480, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 24);
            this.label4.Text = "担当者";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbConstructionPerson
            // 
            this.cmbConstructionPerson.Location = new System.Drawing.Point(542, 48);
            this.cmbConstructionPerson.Name = "cmbConstructionPerson";
            this.cmbConstructionPerson.Size = new System.Drawing.Size(180, 24);
            this.cmbConstructionPerson.TabIndex = 2;
            this.cmbConstructionPerson.TextChanged += new System.EventHandler(this.cmbConstructionPerson_TextChanged);
            // 
            // TabControl1
            // 
            this.TabControl1.Controls.Add(this.tabPage1);
            this.TabControl1.Controls.Add(this.tabPage2);
            this.TabControl1.Controls.Add(this.tabPage3);
            this.TabControl1.Controls.Add(this.tabPage4);
            this.TabControl1.Controls.Add(this.tabPage5);
            this.TabControl1.Controls.Add(this.tabPage6);
            this.TabControl1.Location = new System.Drawing.Point(8, 80);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.SelectedIndex = 0;
            this.TabControl1.Size = new System.Drawing.Size(1216, 536);
            this.TabControl1.TabIndex = 3;
            this.TabControl1.SelectedIndexChanged += new System.EventHandler(this.TabControl1_SelectedIndexChanged);
            // 
            // tabPage1～tabPage6
            // 
            this.InitPage(0, this.tabPage1, this.dgvPage1, "tabPage1", "dgvPage1");
            this.InitPage(1, this.tabPage2, this.dgvPage2, "tabPage2", "dgvPage2");
            this.InitPage(2, this.tabPage3, this.dgvPage3, "tabPage3", "dgvPage3");
            this.InitPage(3, this.tabPage4, this.dgvPage4, "tabPage4", "dgvPage4");
            this.InitPage(4, this.tabPage5, this.dgvPage5, "tabPage5", "dgvPage5");
            this.InitPage(5, this.tabPage6, this.dgvPage6, "tabPage6", "dgvPage6");
            // 
            // btnLineAdd
            // 
            this.btnLineAdd.Location = new System.Drawing.Point(8, 660);
            this.btnLineAdd.Name = "btnLineAdd";
            this.btnLineAdd.Size = new System.Drawing.Size(100, 30);
            this.btnLineAdd.TabIndex = 4;
            this.btnLineAdd.Text = "行追加";
            this.btnLineAdd.Click += new System.EventHandler(this.btnLineAdd_Click);
            // 
            // btnLineDel
            // 
            this.btnLineDel.Location = new System.Drawing.Point(116, 660);
            this.btnLineDel.Name = "btnLineDel";
            this.btnLineDel.Size = new System.Drawing.Size(100, 30);
            this.btnLineDel.TabIndex = 5;
            this.btnLineDel.Text = "行削除";
            this.btnLineDel.Click += new System.EventHandler(this.btnLineDel_Click);
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.BackColor = System.Drawing.Color.Green;
            this.btnDataEntry.ForeColor = System.Drawing.Color.White;
            this.btnDataEntry.Location = new System.Drawing.Point(852, 660);
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Size = new System.Drawing.Size(120, 30);
            this.btnDataEntry.TabIndex = 6;
            this.btnDataEntry.Text = "登　録";
            this.btnDataEntry.UseVisualStyleBackColor = false;
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            // 
            // btnDataDelete
            // 
            this.btnDataDelete.BackColor = System.Drawing.Color.Red;
            this.btnDataDelete.ForeColor = System.Drawing.Color.White;
            this.btnDataDelete.Location = new System.Drawing.Point(976, 660);
            this.btnDataDelete.Name = "btnDataDelete";
            this.btnDataDelete.Size = new System.Drawing.Size(120, 30);
            this.btnDataDelete.TabIndex = 7;
            this.btnDataDelete.Text = "削　除";
            this.btnDataDelete.UseVisualStyleBackColor = false;
            this.btnDataDelete.Click += new System.EventHandler(this.btnDataDelete_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(1100, 660);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.TabIndex = 8;
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // FrmTAndPCosts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1232, 700);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbDepartment);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbConstructionPerson);
            this.Controls.Add(this.TabControl1);
            this.Controls.Add(this.btnLineAdd);
            this.Controls.Add(this.btnLineDel);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.btnDataDelete);
            this.Controls.Add(this.btnEnd);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FrmTAndPCosts";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "交通費・購入品等入力";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTAndPCosts_FormClosing);
            this.Load += new System.EventHandler(this.FrmTAndPCosts_Load);
            this.TabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// タブページと明細グリッド（DispGridColumnの18列）
        /// </summary>
        private void InitPage(int index, System.Windows.Forms.TabPage page, ProcessManagement.Forms.CustomControls.DataGridViewEX dgv, string pageName, string dgvName)
        {
            ((System.ComponentModel.ISupportInitialize)(dgv)).BeginInit();
            page.SuspendLayout();
            page.Controls.Add(dgv);
            page.Location = new System.Drawing.Point(4, 26);
            page.Name = pageName;
            page.Size = new System.Drawing.Size(1208, 510);
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.ColumnHeadersHeight = 30;
            dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                NewTextColumn("日", 48, true),
                NewTextColumn("日No", 40, false),
                NewTextColumn("工事番号", 90, false),
                NewTextColumn("工事名", 200, true),
                NewTextColumn("内容・費目", 200, false),
                NewButtonColumn("個人ｸﾚｼﾞｯﾄ", 50),
                NewButtonColumn("現金", 50),
                NewButtonColumn("法人ｸﾚｼﾞｯﾄ", 50),
                NewTextColumn("種別", 40, false),
                NewTextColumn("支払種別", 110, true),
                NewTextColumn("税込金額", 100, false),
                NewTextColumn("金額", 100, false),
                NewTextColumn("業者コード", 40, false),
                NewTextColumn("業者名", 160, false),
                NewTextColumn("固定", 40, false),
                NewTextColumn("伝票番号", 80, true),
                NewButtonColumn("完了", 44),
                NewButtonColumn("承認", 44)});
            dgv.Columns[1].Visible = false;
            dgv.Columns[2].Visible = false;
            dgv.Columns[8].Visible = false;
            dgv.Columns[12].Visible = false;
            dgv.Columns[14].Visible = false;
            dgv.Columns[10].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dgv.Columns[11].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dgv.Location = new System.Drawing.Point(0, 0);
            dgv.Size = new System.Drawing.Size(1208, 470);
            dgv.MultiSelect = false;
            dgv.Name = dgvName;
            dgv.RowHeadersWidth = 20;
            dgv.RowTemplate.Height = 21;
            dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            dgv.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPage_CellClick);
            dgv.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPage_CellDoubleClick);
            dgv.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPage_CellValidated);
            dgv.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPage_CellValueChanged);
            ((System.ComponentModel.ISupportInitialize)(dgv)).EndInit();
            for (int i = 0; i < 3; i++)
            {
                System.Windows.Forms.Label title = new System.Windows.Forms.Label();
                System.Windows.Forms.Label total = new System.Windows.Forms.Label();
                this.InitTotalLabel(title, total, i);
                page.Controls.Add(title);
                page.Controls.Add(total);
                this.m_label_TabTotal[index, i] = total;
            }
            page.BackColor = s_TabColor[index];
            page.Text = s_DataTypeString[index];
            page.ResumeLayout(false);
        }

        private static System.Windows.Forms.DataGridViewTextBoxColumn NewTextColumn(string header, int width, bool readOnly)
        {
            System.Windows.Forms.DataGridViewTextBoxColumn col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            col.HeaderText = header;
            col.Width = width;
            col.ReadOnly = readOnly;
            col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            return col;
        }

        private static System.Windows.Forms.DataGridViewButtonColumn NewButtonColumn(string header, int width)
        {
            System.Windows.Forms.DataGridViewButtonColumn col = new System.Windows.Forms.DataGridViewButtonColumn();
            col.HeaderText = header;
            col.Width = width;
            col.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            return col;
        }

        /// <summary>
        /// 支払種別ごとの合計欄
        /// </summary>
        private void InitTotalLabel(System.Windows.Forms.Label title, System.Windows.Forms.Label total, int index)
        {
            title.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            title.Location = new System.Drawing.Point(456 + index * 250, 476);
                        title.Size = new System.Drawing.Size(120, 26);
            title.Text = s_PaymentTypeString[index];
            title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            total.BackColor = System.Drawing.Color.White;
            total.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            total.Location = new System.Drawing.Point(576 + index * 250, 476);
                        total.Size = new System.Drawing.Size(120, 26);
            total.Text = "0";
            total.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbDepartment;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbConstructionPerson;
        private System.Windows.Forms.TabControl TabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvPage1;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvPage2;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvPage3;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvPage4;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvPage5;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvPage6;
        private System.Windows.Forms.Button btnLineAdd;
        private System.Windows.Forms.Button btnLineDel;
        private System.Windows.Forms.Button btnDataEntry;
        private System.Windows.Forms.Button btnDataDelete;
        private System.Windows.Forms.Button btnEnd;
    }
}
