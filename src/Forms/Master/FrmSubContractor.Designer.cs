namespace ProcessManagement.Forms.Master
{
    partial class FrmSubContractor
    {
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new ProcessManagement.Forms.CustomControls.TableLayoutPanelEX();
            this.label1 = new System.Windows.Forms.Label();
            this.lblEditMode = new System.Windows.Forms.Label();
            this.lblItemType = new System.Windows.Forms.Label();
            this.cmbItemType = new System.Windows.Forms.ComboBox();
            this.lblJapaneseSyllabary = new System.Windows.Forms.Label();
            this.cmbJapaneseSyllabary = new System.Windows.Forms.ComboBox();
            this.lblLabour = new System.Windows.Forms.Label();
            this.cmbLabour = new System.Windows.Forms.ComboBox();
            this.dgvMaster = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDispUp = new System.Windows.Forms.Button();
            this.btnDispDown = new System.Windows.Forms.Button();
            this.btnDataSelect = new System.Windows.Forms.Button();
            this.btnDataLineEntry = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.btnDataDelete = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.lblCompanyCodelabel = new System.Windows.Forms.Label();
            this.lblCompanyCode = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.lblHead02 = new System.Windows.Forms.Label();
            this.cmbCorporateStatus = new System.Windows.Forms.ComboBox();
            this.lblHead03 = new System.Windows.Forms.Label();
            this.pnlPoint = new System.Windows.Forms.Panel();
            this.rdbPoint1 = new System.Windows.Forms.RadioButton();
            this.rdbPoint2 = new System.Windows.Forms.RadioButton();
            this.rdbPoint3 = new System.Windows.Forms.RadioButton();
            this.lblHead04 = new System.Windows.Forms.Label();
            this.txtInput36 = new System.Windows.Forms.TextBox();
            this.lblHead05 = new System.Windows.Forms.Label();
            this.txtInput02 = new System.Windows.Forms.TextBox();
            this.lblHead06 = new System.Windows.Forms.Label();
            this.txtInput19 = new System.Windows.Forms.TextBox();
            this.lblHead07 = new System.Windows.Forms.Label();
            this.txtInput20 = new System.Windows.Forms.TextBox();
            this.lblHead08 = new System.Windows.Forms.Label();
            this.txtInput03 = new System.Windows.Forms.TextBox();
            this.lblHead09 = new System.Windows.Forms.Label();
            this.txtInput37 = new System.Windows.Forms.TextBox();
            this.txtInput38 = new System.Windows.Forms.TextBox();
            this.lblHead10 = new System.Windows.Forms.Label();
            this.txtInput04 = new System.Windows.Forms.TextBox();
            this.txtInput05 = new System.Windows.Forms.TextBox();
            this.lblHead11 = new System.Windows.Forms.Label();
            this.txtInput39 = new System.Windows.Forms.TextBox();
            this.txtInput40 = new System.Windows.Forms.TextBox();
            this.lblHead12 = new System.Windows.Forms.Label();
            this.txtInput06 = new System.Windows.Forms.TextBox();
            this.txtInput07 = new System.Windows.Forms.TextBox();
            this.lblHead13 = new System.Windows.Forms.Label();
            this.txtInput12 = new System.Windows.Forms.TextBox();
            this.lblHead14 = new System.Windows.Forms.Label();
            this.txtInput08 = new System.Windows.Forms.TextBox();
            this.btnSerchZip = new System.Windows.Forms.Button();
            this.lblHead15 = new System.Windows.Forms.Label();
            this.txtInput09 = new System.Windows.Forms.TextBox();
            this.lblHead16 = new System.Windows.Forms.Label();
            this.txtInput10 = new System.Windows.Forms.TextBox();
            this.lblHead17 = new System.Windows.Forms.Label();
            this.txtInput11 = new System.Windows.Forms.TextBox();
            this.lblHead18 = new System.Windows.Forms.Label();
            this.txtInput13 = new System.Windows.Forms.TextBox();
            this.lblHead19 = new System.Windows.Forms.Label();
            this.txtInput14 = new System.Windows.Forms.TextBox();
            this.lblHead20 = new System.Windows.Forms.Label();
            this.txtInput15 = new System.Windows.Forms.TextBox();
            this.lblHead21 = new System.Windows.Forms.Label();
            this.dgvMail = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.MailColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MailColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MailColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MailColumn4 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.MailColumn5 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.MailColumn6 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.MailColumn7 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnMailAdd = new System.Windows.Forms.Button();
            this.btnMailDel = new System.Windows.Forms.Button();
            this.lblHead22 = new System.Windows.Forms.Label();
            this.pnlPayment = new System.Windows.Forms.Panel();
            this.rdbPayment01 = new System.Windows.Forms.RadioButton();
            this.rdbPayment02 = new System.Windows.Forms.RadioButton();
            this.lblHead23 = new System.Windows.Forms.Label();
            this.dgvJobItem = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.ItemColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnJobItemAdd = new System.Windows.Forms.Button();
            this.btnJobItemDelete = new System.Windows.Forms.Button();
            this.btnJobItemUp = new System.Windows.Forms.Button();
            this.btnJobItemDown = new System.Windows.Forms.Button();
            this.lblHead24 = new System.Windows.Forms.Label();
            this.dgvJobLink = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.LinkColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LinkColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnJobLinkAdd = new System.Windows.Forms.Button();
            this.btnJobLinkDelete = new System.Windows.Forms.Button();
            this.btnJobLinkUp = new System.Windows.Forms.Button();
            this.btnJobLinkDown = new System.Windows.Forms.Button();
            this.lblHead25 = new System.Windows.Forms.Label();
            this.txtInput21 = new System.Windows.Forms.TextBox();
            this.lblHead26 = new System.Windows.Forms.Label();
            this.txtInput41 = new System.Windows.Forms.TextBox();
            this.lblHead27 = new System.Windows.Forms.Label();
            this.txtInput42 = new System.Windows.Forms.TextBox();
            this.lblHead28 = new System.Windows.Forms.Label();
            this.txtInput43 = new System.Windows.Forms.TextBox();
            this.lblHead29 = new System.Windows.Forms.Label();
            this.txtInput44 = new System.Windows.Forms.TextBox();
            this.lblHead30 = new System.Windows.Forms.Label();
            this.txtInput45 = new System.Windows.Forms.TextBox();
            this.lblHead31 = new System.Windows.Forms.Label();
            this.txtInput46 = new System.Windows.Forms.TextBox();
            this.lblHead32 = new System.Windows.Forms.Label();
            this.pnlAccountKind = new System.Windows.Forms.Panel();
            this.rdbAccountKind1 = new System.Windows.Forms.RadioButton();
            this.rdbAccountKind2 = new System.Windows.Forms.RadioButton();
            this.rdbAccountKind3 = new System.Windows.Forms.RadioButton();
            this.rdbAccountKind4 = new System.Windows.Forms.RadioButton();
            this.lblHead33 = new System.Windows.Forms.Label();
            this.txtInput47 = new System.Windows.Forms.TextBox();
            this.lblHead34 = new System.Windows.Forms.Label();
            this.txtInput48 = new System.Windows.Forms.TextBox();
            this.lblHead35 = new System.Windows.Forms.Label();
            this.txtInput49 = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlPoint.SuspendLayout();
            this.pnlPayment.SuspendLayout();
            this.pnlAccountKind.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvJobItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvJobLink)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 145F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 145F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 145F));
            this.tableLayoutPanel1.Controls.Add(this.lblCompanyCodelabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCompanyCode, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label27, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblHead02, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cmbCorporateStatus, 1, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.cmbCorporateStatus, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblHead03, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.pnlPoint, 1, 3);
            this.tableLayoutPanel1.SetColumnSpan(this.pnlPoint, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblHead04, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtInput36, 1, 4);
            this.tableLayoutPanel1.SetColumnSpan(this.txtInput36, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblHead05, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtInput02, 1, 5);
            this.tableLayoutPanel1.SetColumnSpan(this.txtInput02, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblHead06, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtInput19, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblHead07, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtInput20, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblHead08, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.txtInput03, 1, 8);
            this.tableLayoutPanel1.SetColumnSpan(this.txtInput03, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblHead09, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.txtInput37, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.txtInput38, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblHead10, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.txtInput04, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.txtInput05, 2, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblHead11, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.txtInput39, 1, 12);
            this.tableLayoutPanel1.Controls.Add(this.txtInput40, 2, 12);
            this.tableLayoutPanel1.Controls.Add(this.lblHead12, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.txtInput06, 1, 13);
            this.tableLayoutPanel1.Controls.Add(this.txtInput07, 2, 13);
            this.tableLayoutPanel1.Controls.Add(this.lblHead13, 0, 14);
            this.tableLayoutPanel1.Controls.Add(this.txtInput12, 1, 14);
            this.tableLayoutPanel1.Controls.Add(this.lblHead14, 0, 16);
            this.tableLayoutPanel1.Controls.Add(this.txtInput08, 1, 16);
            this.tableLayoutPanel1.Controls.Add(this.btnSerchZip, 2, 16);
            this.tableLayoutPanel1.Controls.Add(this.lblHead15, 0, 17);
            this.tableLayoutPanel1.Controls.Add(this.txtInput09, 1, 17);
            this.tableLayoutPanel1.SetColumnSpan(this.txtInput09, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblHead16, 0, 18);
            this.tableLayoutPanel1.Controls.Add(this.txtInput10, 1, 18);
            this.tableLayoutPanel1.SetColumnSpan(this.txtInput10, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblHead17, 0, 19);
            this.tableLayoutPanel1.Controls.Add(this.txtInput11, 1, 19);
            this.tableLayoutPanel1.SetColumnSpan(this.txtInput11, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblHead18, 0, 20);
            this.tableLayoutPanel1.Controls.Add(this.txtInput13, 1, 20);
            this.tableLayoutPanel1.Controls.Add(this.lblHead19, 0, 21);
            this.tableLayoutPanel1.Controls.Add(this.txtInput14, 1, 21);
            this.tableLayoutPanel1.Controls.Add(this.lblHead20, 0, 23);
            this.tableLayoutPanel1.Controls.Add(this.txtInput15, 1, 23);
            this.tableLayoutPanel1.SetColumnSpan(this.txtInput15, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblHead21, 0, 24);
            this.tableLayoutPanel1.SetRowSpan(this.lblHead21, 5);
            this.tableLayoutPanel1.Controls.Add(this.dgvMail, 1, 24);
            this.tableLayoutPanel1.SetColumnSpan(this.dgvMail, 3);
            this.tableLayoutPanel1.SetRowSpan(this.dgvMail, 5);
            this.tableLayoutPanel1.Controls.Add(this.btnMailAdd, 1, 29);
            this.tableLayoutPanel1.Controls.Add(this.btnMailDel, 2, 29);
            this.tableLayoutPanel1.Controls.Add(this.lblHead22, 0, 31);
            this.tableLayoutPanel1.Controls.Add(this.pnlPayment, 1, 31);
            this.tableLayoutPanel1.SetColumnSpan(this.pnlPayment, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblHead23, 0, 33);
            this.tableLayoutPanel1.SetRowSpan(this.lblHead23, 4);
            this.tableLayoutPanel1.Controls.Add(this.dgvJobItem, 1, 33);
            this.tableLayoutPanel1.SetColumnSpan(this.dgvJobItem, 2);
            this.tableLayoutPanel1.SetRowSpan(this.dgvJobItem, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnJobItemAdd, 3, 33);
            this.tableLayoutPanel1.Controls.Add(this.btnJobItemDelete, 3, 34);
            this.tableLayoutPanel1.Controls.Add(this.btnJobItemUp, 3, 35);
            this.tableLayoutPanel1.Controls.Add(this.btnJobItemDown, 3, 36);
            this.tableLayoutPanel1.Controls.Add(this.lblHead24, 0, 38);
            this.tableLayoutPanel1.SetRowSpan(this.lblHead24, 4);
            this.tableLayoutPanel1.Controls.Add(this.dgvJobLink, 1, 38);
            this.tableLayoutPanel1.SetColumnSpan(this.dgvJobLink, 2);
            this.tableLayoutPanel1.SetRowSpan(this.dgvJobLink, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnJobLinkAdd, 3, 38);
            this.tableLayoutPanel1.Controls.Add(this.btnJobLinkDelete, 3, 39);
            this.tableLayoutPanel1.Controls.Add(this.btnJobLinkUp, 3, 40);
            this.tableLayoutPanel1.Controls.Add(this.btnJobLinkDown, 3, 41);
            this.tableLayoutPanel1.Controls.Add(this.lblHead25, 0, 43);
            this.tableLayoutPanel1.SetRowSpan(this.lblHead25, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtInput21, 1, 43);
            this.tableLayoutPanel1.SetColumnSpan(this.txtInput21, 3);
            this.tableLayoutPanel1.SetRowSpan(this.txtInput21, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblHead26, 0, 47);
            this.tableLayoutPanel1.Controls.Add(this.txtInput41, 1, 47);
            this.tableLayoutPanel1.Controls.Add(this.lblHead27, 0, 48);
            this.tableLayoutPanel1.Controls.Add(this.txtInput42, 1, 48);
            this.tableLayoutPanel1.Controls.Add(this.lblHead28, 0, 51);
            this.tableLayoutPanel1.Controls.Add(this.txtInput43, 1, 51);
            this.tableLayoutPanel1.Controls.Add(this.lblHead29, 0, 52);
            this.tableLayoutPanel1.Controls.Add(this.txtInput44, 1, 52);
            this.tableLayoutPanel1.SetColumnSpan(this.txtInput44, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblHead30, 0, 53);
            this.tableLayoutPanel1.Controls.Add(this.txtInput45, 1, 53);
            this.tableLayoutPanel1.Controls.Add(this.lblHead31, 0, 54);
            this.tableLayoutPanel1.Controls.Add(this.txtInput46, 1, 54);
            this.tableLayoutPanel1.SetColumnSpan(this.txtInput46, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblHead32, 0, 55);
            this.tableLayoutPanel1.Controls.Add(this.pnlAccountKind, 1, 55);
            this.tableLayoutPanel1.SetColumnSpan(this.pnlAccountKind, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblHead33, 0, 56);
            this.tableLayoutPanel1.Controls.Add(this.txtInput47, 1, 56);
            this.tableLayoutPanel1.Controls.Add(this.lblHead34, 0, 57);
            this.tableLayoutPanel1.Controls.Add(this.txtInput48, 1, 57);
            this.tableLayoutPanel1.SetColumnSpan(this.txtInput48, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblHead35, 0, 59);
            this.tableLayoutPanel1.Controls.Add(this.txtInput49, 1, 59);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(600, 80);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 60;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(610, 562);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(360, 10);
            this.label1.Size = new System.Drawing.Size(500, 24);
            this.label1.Text = "協\u3000力\u3000会\u3000社\u3000登\u3000録\u3000画\u3000面";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Name = "label1";
            // 
            // lblEditMode
            // 
            this.lblEditMode.BackColor = System.Drawing.Color.White;
            this.lblEditMode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblEditMode.Location = new System.Drawing.Point(600, 44);
            this.lblEditMode.Size = new System.Drawing.Size(117, 28);
            this.lblEditMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEditMode.Name = "lblEditMode";
            // 
            // lblItemType
            // 
            this.lblItemType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblItemType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblItemType.Location = new System.Drawing.Point(8, 34);
            this.lblItemType.Size = new System.Drawing.Size(220, 26);
            this.lblItemType.Text = "作業品目";
            this.lblItemType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblItemType.Name = "lblItemType";
            // 
            // cmbItemType
            // 
            this.cmbItemType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbItemType.Location = new System.Drawing.Point(8, 61);
            this.cmbItemType.Size = new System.Drawing.Size(220, 24);
            this.cmbItemType.TabStop = false;
            this.cmbItemType.Name = "cmbItemType";
            this.cmbItemType.SelectedIndexChanged += new System.EventHandler(this.cmbItemType_SelectedIndexChanged);
            // 
            // lblJapaneseSyllabary
            // 
            this.lblJapaneseSyllabary.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblJapaneseSyllabary.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblJapaneseSyllabary.Location = new System.Drawing.Point(236, 34);
            this.lblJapaneseSyllabary.Size = new System.Drawing.Size(120, 26);
            this.lblJapaneseSyllabary.Text = "50音";
            this.lblJapaneseSyllabary.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblJapaneseSyllabary.Name = "lblJapaneseSyllabary";
            // 
            // cmbJapaneseSyllabary
            // 
            this.cmbJapaneseSyllabary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbJapaneseSyllabary.Location = new System.Drawing.Point(236, 61);
            this.cmbJapaneseSyllabary.Size = new System.Drawing.Size(120, 24);
            this.cmbJapaneseSyllabary.TabStop = false;
            this.cmbJapaneseSyllabary.Name = "cmbJapaneseSyllabary";
            this.cmbJapaneseSyllabary.SelectedIndexChanged += new System.EventHandler(this.cmbJapaneseSyllabary_SelectedIndexChanged);
            // 
            // lblLabour
            // 
            this.lblLabour.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblLabour.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLabour.Location = new System.Drawing.Point(364, 34);
            this.lblLabour.Size = new System.Drawing.Size(176, 26);
            this.lblLabour.Text = "業者区分";
            this.lblLabour.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLabour.Name = "lblLabour";
            // 
            // cmbLabour
            // 
            this.cmbLabour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLabour.Location = new System.Drawing.Point(364, 61);
            this.cmbLabour.Size = new System.Drawing.Size(176, 24);
            this.cmbLabour.TabStop = false;
            this.cmbLabour.Name = "cmbLabour";
            this.cmbLabour.SelectedIndexChanged += new System.EventHandler(this.cmbLabour_SelectedIndexChanged);
            // 
            // dgvMaster
            // 
            this.dgvMaster.AllowUserToAddRows = false;
            this.dgvMaster.AllowUserToDeleteRows = false;
            this.dgvMaster.AllowUserToResizeRows = false;
            this.dgvMaster.BackgroundColor = System.Drawing.Color.White;
            this.dgvMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7});
            this.dgvMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMaster.MultiSelect = false;
            this.dgvMaster.RowHeadersVisible = false;
            this.dgvMaster.RowTemplate.Height = 21;
            this.dgvMaster.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMaster.Name = "dgvMaster";
            this.dgvMaster.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellClick);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "№";
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 50;
            this.Column1.ReadOnly = true;
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "会社コード";
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 60;
            this.Column2.Visible = false;
            this.Column2.ReadOnly = true;
            this.Column2.Name = "Column2";
            // 
            // Column3
            // 
            this.Column3.HeaderText = "区分";
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 60;
            this.Column3.ReadOnly = true;
            this.Column3.Name = "Column3";
            // 
            // Column4
            // 
            this.Column4.HeaderText = "社\u3000\u3000名";
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column4.ReadOnly = true;
            this.Column4.Name = "Column4";
            // 
            // Column5
            // 
            this.Column5.HeaderText = "代表者";
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column5.Width = 120;
            this.Column5.ReadOnly = true;
            this.Column5.Name = "Column5";
            // 
            // Column6
            // 
            this.Column6.HeaderText = "口座";
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column6.Width = 44;
            this.Column6.ReadOnly = true;
            this.Column6.Name = "Column6";
            // 
            // Column7
            // 
            this.Column7.HeaderText = "更新";
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column7.Width = 44;
            this.Column7.ReadOnly = true;
            this.Column7.Name = "Column7";
            this.dgvMaster.Location = new System.Drawing.Point(8, 88);
            this.dgvMaster.Size = new System.Drawing.Size(540, 554);
            this.dgvMaster.Dock = System.Windows.Forms.DockStyle.None;
            // 
            // btnDispUp
            // 
            this.btnDispUp.Location = new System.Drawing.Point(554, 268);
            this.btnDispUp.Size = new System.Drawing.Size(40, 40);
            this.btnDispUp.TabStop = false;
            this.btnDispUp.Text = "▲";
            this.btnDispUp.UseVisualStyleBackColor = false;
            this.btnDispUp.Name = "btnDispUp";
            this.btnDispUp.Click += new System.EventHandler(this.btnDispUp_Click);
            // 
            // btnDispDown
            // 
            this.btnDispDown.Location = new System.Drawing.Point(554, 332);
            this.btnDispDown.Size = new System.Drawing.Size(40, 40);
            this.btnDispDown.TabStop = false;
            this.btnDispDown.Text = "▼";
            this.btnDispDown.UseVisualStyleBackColor = false;
            this.btnDispDown.Name = "btnDispDown";
            this.btnDispDown.Click += new System.EventHandler(this.btnDispDown_Click);
            // 
            // btnDataSelect
            // 
            this.btnDataSelect.BackColor = System.Drawing.Color.SpringGreen;
            this.btnDataSelect.Location = new System.Drawing.Point(8, 650);
            this.btnDataSelect.Size = new System.Drawing.Size(120, 30);
            this.btnDataSelect.TabStop = false;
            this.btnDataSelect.Text = "選\u3000択";
            this.btnDataSelect.UseVisualStyleBackColor = false;
            this.btnDataSelect.Name = "btnDataSelect";
            this.btnDataSelect.Click += new System.EventHandler(this.btnDataSelect_Click);
            // 
            // btnDataLineEntry
            // 
            this.btnDataLineEntry.BackColor = System.Drawing.Color.PaleGreen;
            this.btnDataLineEntry.Location = new System.Drawing.Point(136, 650);
            this.btnDataLineEntry.Size = new System.Drawing.Size(120, 30);
            this.btnDataLineEntry.TabStop = false;
            this.btnDataLineEntry.Text = "新規登録";
            this.btnDataLineEntry.UseVisualStyleBackColor = false;
            this.btnDataLineEntry.Name = "btnDataLineEntry";
            this.btnDataLineEntry.Click += new System.EventHandler(this.btnDataLineEntry_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.BackColor = System.Drawing.Color.SpringGreen;
            this.btnSelect.Location = new System.Drawing.Point(264, 650);
            this.btnSelect.Size = new System.Drawing.Size(120, 30);
            this.btnSelect.TabStop = false;
            this.btnSelect.Text = "決\u3000定";
            this.btnSelect.UseVisualStyleBackColor = false;
            this.btnSelect.Visible = false;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.BackColor = System.Drawing.Color.Green;
            this.btnDataEntry.ForeColor = System.Drawing.Color.White;
            this.btnDataEntry.Location = new System.Drawing.Point(838, 650);
            this.btnDataEntry.Size = new System.Drawing.Size(120, 30);
            this.btnDataEntry.TabStop = false;
            this.btnDataEntry.Text = "内容登録";
            this.btnDataEntry.UseVisualStyleBackColor = false;
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            // 
            // btnDataDelete
            // 
            this.btnDataDelete.BackColor = System.Drawing.Color.Red;
            this.btnDataDelete.ForeColor = System.Drawing.Color.White;
            this.btnDataDelete.Location = new System.Drawing.Point(964, 650);
            this.btnDataDelete.Size = new System.Drawing.Size(120, 30);
            this.btnDataDelete.TabStop = false;
            this.btnDataDelete.Text = "内容削除";
            this.btnDataDelete.UseVisualStyleBackColor = false;
            this.btnDataDelete.Name = "btnDataDelete";
            this.btnDataDelete.Click += new System.EventHandler(this.btnDataDelete_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(1090, 650);
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.TabStop = false;
            this.btnEnd.Text = "終\u3000了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Black;
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Location = new System.Drawing.Point(1189, 0);
            this.btnHelp.Size = new System.Drawing.Size(30, 30);
            this.btnHelp.TabStop = false;
            this.btnHelp.Text = "？";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // lblCompanyCodelabel
            // 
            this.lblCompanyCodelabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblCompanyCodelabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompanyCodelabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCompanyCodelabel.ForeColor = System.Drawing.Color.Black;
            this.lblCompanyCodelabel.Text = "協力会社コード";
            this.lblCompanyCodelabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCompanyCodelabel.Name = "lblCompanyCodelabel";
            // 
            // lblCompanyCode
            // 
            this.lblCompanyCode.BackColor = System.Drawing.Color.White;
            this.lblCompanyCode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompanyCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCompanyCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCompanyCode.Name = "lblCompanyCode";
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.Red;
            this.label27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label27.ForeColor = System.Drawing.Color.White;
            this.label27.Text = "削\u3000除\u3000済";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label27.Visible = false;
            this.label27.Name = "label27";
            // 
            // lblHead02
            // 
            this.lblHead02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead02.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead02.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead02.ForeColor = System.Drawing.Color.Black;
            this.lblHead02.Text = "法人格";
            this.lblHead02.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead02.Name = "lblHead02";
            // 
            // cmbCorporateStatus
            // 
            this.cmbCorporateStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbCorporateStatus.TabIndex = 0;
            this.cmbCorporateStatus.Name = "cmbCorporateStatus";
            // 
            // lblHead03
            // 
            this.lblHead03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead03.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead03.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead03.ForeColor = System.Drawing.Color.Black;
            this.lblHead03.Text = "法人格位置";
            this.lblHead03.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead03.Name = "lblHead03";
            // 
            // pnlPoint
            // 
            this.pnlPoint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPoint.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPoint.Name = "pnlPoint";
            // 
            // rdbPoint1
            // 
            this.rdbPoint1.AutoSize = true;
            this.rdbPoint1.BackColor = System.Drawing.Color.White;
            this.rdbPoint1.Location = new System.Drawing.Point(3, 4);
            this.rdbPoint1.TabStop = false;
            this.rdbPoint1.Text = "個人（なし）";
            this.rdbPoint1.Name = "rdbPoint1";
            this.rdbPoint1.CheckedChanged += new System.EventHandler(this.rdbPoint1_CheckedChanged);
            this.pnlPoint.Controls.Add(this.rdbPoint1);
            // 
            // rdbPoint2
            // 
            this.rdbPoint2.AutoSize = true;
            this.rdbPoint2.BackColor = System.Drawing.Color.White;
            this.rdbPoint2.Location = new System.Drawing.Point(133, 4);
            this.rdbPoint2.TabStop = false;
            this.rdbPoint2.Text = "社名の前";
            this.rdbPoint2.Name = "rdbPoint2";
            this.pnlPoint.Controls.Add(this.rdbPoint2);
            // 
            // rdbPoint3
            // 
            this.rdbPoint3.AutoSize = true;
            this.rdbPoint3.BackColor = System.Drawing.Color.White;
            this.rdbPoint3.Location = new System.Drawing.Point(243, 4);
            this.rdbPoint3.TabStop = false;
            this.rdbPoint3.Text = "社名の後";
            this.rdbPoint3.Name = "rdbPoint3";
            this.pnlPoint.Controls.Add(this.rdbPoint3);
            // 
            // lblHead04
            // 
            this.lblHead04.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead04.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead04.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead04.ForeColor = System.Drawing.Color.Black;
            this.lblHead04.Text = "社名カナ";
            this.lblHead04.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead04.Name = "lblHead04";
            // 
            // txtInput36
            // 
            this.txtInput36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput36.MaxLength = 100;
            this.txtInput36.TabIndex = 1;
            this.txtInput36.Name = "txtInput36";
            // 
            // lblHead05
            // 
            this.lblHead05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead05.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead05.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead05.ForeColor = System.Drawing.Color.Black;
            this.lblHead05.Text = "社\u3000\u3000名";
            this.lblHead05.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead05.Name = "lblHead05";
            // 
            // txtInput02
            // 
            this.txtInput02.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput02.MaxLength = 100;
            this.txtInput02.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtInput02.TabIndex = 2;
            this.txtInput02.Name = "txtInput02";
            // 
            // lblHead06
            // 
            this.lblHead06.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead06.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead06.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead06.ForeColor = System.Drawing.Color.Black;
            this.lblHead06.Text = "50音";
            this.lblHead06.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead06.Name = "lblHead06";
            // 
            // txtInput19
            // 
            this.txtInput19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput19.MaxLength = 2;
            this.txtInput19.TabIndex = 3;
            this.txtInput19.Name = "txtInput19";
            // 
            // lblHead07
            // 
            this.lblHead07.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead07.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead07.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead07.ForeColor = System.Drawing.Color.Black;
            this.lblHead07.Text = "取引開始日";
            this.lblHead07.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead07.Name = "lblHead07";
            // 
            // txtInput20
            // 
            this.txtInput20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput20.MaxLength = 10;
            this.txtInput20.TabIndex = 4;
            this.txtInput20.Name = "txtInput20";
            this.txtInput20.Validated += new System.EventHandler(this.txtInputDate_TextChanged);
            // 
            // lblHead08
            // 
            this.lblHead08.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead08.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead08.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead08.ForeColor = System.Drawing.Color.Black;
            this.lblHead08.Text = "代表者役職";
            this.lblHead08.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead08.Name = "lblHead08";
            // 
            // txtInput03
            // 
            this.txtInput03.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput03.MaxLength = 60;
            this.txtInput03.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtInput03.TabIndex = 5;
            this.txtInput03.Name = "txtInput03";
            // 
            // lblHead09
            // 
            this.lblHead09.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead09.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead09.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead09.ForeColor = System.Drawing.Color.Black;
            this.lblHead09.Text = "代表者カナ";
            this.lblHead09.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead09.Name = "lblHead09";
            // 
            // txtInput37
            // 
            this.txtInput37.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput37.TabIndex = 6;
            this.txtInput37.Name = "txtInput37";
            // 
            // txtInput38
            // 
            this.txtInput38.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput38.TabIndex = 7;
            this.txtInput38.Name = "txtInput38";
            // 
            // lblHead10
            // 
            this.lblHead10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead10.ForeColor = System.Drawing.Color.Black;
            this.lblHead10.Text = "代表者名";
            this.lblHead10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead10.Name = "lblHead10";
            // 
            // txtInput04
            // 
            this.txtInput04.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput04.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtInput04.TabIndex = 8;
            this.txtInput04.Name = "txtInput04";
            // 
            // txtInput05
            // 
            this.txtInput05.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput05.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtInput05.TabIndex = 9;
            this.txtInput05.Name = "txtInput05";
            // 
            // lblHead11
            // 
            this.lblHead11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead11.ForeColor = System.Drawing.Color.Black;
            this.lblHead11.Text = "担当者カナ";
            this.lblHead11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead11.Name = "lblHead11";
            // 
            // txtInput39
            // 
            this.txtInput39.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput39.TabIndex = 10;
            this.txtInput39.Name = "txtInput39";
            // 
            // txtInput40
            // 
            this.txtInput40.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput40.TabIndex = 11;
            this.txtInput40.Name = "txtInput40";
            // 
            // lblHead12
            // 
            this.lblHead12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead12.ForeColor = System.Drawing.Color.Black;
            this.lblHead12.Text = "担当者名";
            this.lblHead12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead12.Name = "lblHead12";
            // 
            // txtInput06
            // 
            this.txtInput06.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput06.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtInput06.TabIndex = 12;
            this.txtInput06.Name = "txtInput06";
            // 
            // txtInput07
            // 
            this.txtInput07.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput07.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtInput07.TabIndex = 13;
            this.txtInput07.Name = "txtInput07";
            // 
            // lblHead13
            // 
            this.lblHead13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead13.ForeColor = System.Drawing.Color.Black;
            this.lblHead13.Text = "携帯番号";
            this.lblHead13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead13.Name = "lblHead13";
            // 
            // txtInput12
            // 
            this.txtInput12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput12.MaxLength = 13;
            this.txtInput12.TabIndex = 14;
            this.txtInput12.Name = "txtInput12";
            // 
            // lblHead14
            // 
            this.lblHead14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead14.ForeColor = System.Drawing.Color.Black;
            this.lblHead14.Text = "郵便番号";
            this.lblHead14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead14.Name = "lblHead14";
            // 
            // txtInput08
            // 
            this.txtInput08.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput08.MaxLength = 8;
            this.txtInput08.TabIndex = 15;
            this.txtInput08.Name = "txtInput08";
            this.txtInput08.Validated += new System.EventHandler(this.ZipCodeInput_Validated);
            // 
            // btnSerchZip
            // 
            this.btnSerchZip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSerchZip.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSerchZip.TabStop = false;
            this.btnSerchZip.Text = "住所検索";
            this.btnSerchZip.UseVisualStyleBackColor = true;
            this.btnSerchZip.Name = "btnSerchZip";
            this.btnSerchZip.Click += new System.EventHandler(this.btnSerchZip_Click);
            // 
            // lblHead15
            // 
            this.lblHead15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead15.ForeColor = System.Drawing.Color.Black;
            this.lblHead15.Text = "住所１";
            this.lblHead15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead15.Name = "lblHead15";
            // 
            // txtInput09
            // 
            this.txtInput09.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput09.MaxLength = 60;
            this.txtInput09.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtInput09.TabIndex = 16;
            this.txtInput09.Name = "txtInput09";
            // 
            // lblHead16
            // 
            this.lblHead16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead16.ForeColor = System.Drawing.Color.Black;
            this.lblHead16.Text = "住所２";
            this.lblHead16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead16.Name = "lblHead16";
            // 
            // txtInput10
            // 
            this.txtInput10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput10.MaxLength = 60;
            this.txtInput10.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtInput10.TabIndex = 17;
            this.txtInput10.Name = "txtInput10";
            // 
            // lblHead17
            // 
            this.lblHead17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead17.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead17.ForeColor = System.Drawing.Color.Black;
            this.lblHead17.Text = "住所３";
            this.lblHead17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead17.Name = "lblHead17";
            // 
            // txtInput11
            // 
            this.txtInput11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput11.MaxLength = 60;
            this.txtInput11.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtInput11.TabIndex = 18;
            this.txtInput11.Name = "txtInput11";
            // 
            // lblHead18
            // 
            this.lblHead18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead18.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead18.ForeColor = System.Drawing.Color.Black;
            this.lblHead18.Text = "電話番号";
            this.lblHead18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead18.Name = "lblHead18";
            // 
            // txtInput13
            // 
            this.txtInput13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput13.MaxLength = 13;
            this.txtInput13.TabIndex = 19;
            this.txtInput13.Name = "txtInput13";
            // 
            // lblHead19
            // 
            this.lblHead19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead19.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead19.ForeColor = System.Drawing.Color.Black;
            this.lblHead19.Text = "ＦＡＸ番号";
            this.lblHead19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead19.Name = "lblHead19";
            // 
            // txtInput14
            // 
            this.txtInput14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput14.MaxLength = 13;
            this.txtInput14.TabIndex = 20;
            this.txtInput14.Name = "txtInput14";
            // 
            // lblHead20
            // 
            this.lblHead20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead20.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead20.ForeColor = System.Drawing.Color.Black;
            this.lblHead20.Text = "メールアドレス";
            this.lblHead20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead20.Name = "lblHead20";
            // 
            // txtInput15
            // 
            this.txtInput15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput15.MaxLength = 100;
            this.txtInput15.TabIndex = 21;
            this.txtInput15.Name = "txtInput15";
            // 
            // lblHead21
            // 
            this.lblHead21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead21.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead21.ForeColor = System.Drawing.Color.Black;
            this.lblHead21.Text = "メール配信先";
            this.lblHead21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead21.Name = "lblHead21";
            // 
            // dgvMail
            // 
            this.dgvMail.AllowUserToAddRows = false;
            this.dgvMail.AllowUserToDeleteRows = false;
            this.dgvMail.AllowUserToResizeRows = false;
            this.dgvMail.BackgroundColor = System.Drawing.Color.White;
            this.dgvMail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MailColumn1,
            this.MailColumn2,
            this.MailColumn3,
            this.MailColumn4,
            this.MailColumn5,
            this.MailColumn6,
            this.MailColumn7});
            this.dgvMail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMail.MultiSelect = false;
            this.dgvMail.RowHeadersVisible = false;
            this.dgvMail.RowTemplate.Height = 21;
            this.dgvMail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvMail.Name = "dgvMail";
            this.dgvMail.CurrentCellChanged += new System.EventHandler(this.dgvMail_CurrentCellChanged);
            // 
            // MailColumn1
            // 
            this.MailColumn1.HeaderText = "SeqNo";
            this.MailColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MailColumn1.Width = 40;
            this.MailColumn1.Visible = false;
            this.MailColumn1.ReadOnly = true;
            this.MailColumn1.Name = "MailColumn1";
            // 
            // MailColumn2
            // 
            this.MailColumn2.HeaderText = "№";
            this.MailColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MailColumn2.Width = 36;
            this.MailColumn2.ReadOnly = true;
            this.MailColumn2.Name = "MailColumn2";
            // 
            // MailColumn3
            // 
            this.MailColumn3.HeaderText = "メールアドレス";
            this.MailColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MailColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MailColumn3.Name = "MailColumn3";
            // 
            // MailColumn4
            // 
            this.MailColumn4.HeaderText = "お知らせ";
            this.MailColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MailColumn4.Width = 64;
            this.MailColumn4.Name = "MailColumn4";
            // 
            // MailColumn5
            // 
            this.MailColumn5.HeaderText = "注文書";
            this.MailColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MailColumn5.Width = 56;
            this.MailColumn5.Name = "MailColumn5";
            // 
            // MailColumn6
            // 
            this.MailColumn6.HeaderText = "請求";
            this.MailColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MailColumn6.Width = 48;
            this.MailColumn6.Name = "MailColumn6";
            // 
            // MailColumn7
            // 
            this.MailColumn7.HeaderText = "支払通知";
            this.MailColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MailColumn7.Width = 64;
            this.MailColumn7.Name = "MailColumn7";
            // 
            // btnMailAdd
            // 
            this.btnMailAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnMailAdd.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnMailAdd.TabStop = false;
            this.btnMailAdd.Text = "行追加";
            this.btnMailAdd.UseVisualStyleBackColor = true;
            this.btnMailAdd.Name = "btnMailAdd";
            this.btnMailAdd.Click += new System.EventHandler(this.btnMailAdd_Click);
            // 
            // btnMailDel
            // 
            this.btnMailDel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnMailDel.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnMailDel.TabStop = false;
            this.btnMailDel.Text = "行削除";
            this.btnMailDel.UseVisualStyleBackColor = true;
            this.btnMailDel.Name = "btnMailDel";
            this.btnMailDel.Click += new System.EventHandler(this.btnMailDel_Click);
            // 
            // lblHead22
            // 
            this.lblHead22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead22.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead22.ForeColor = System.Drawing.Color.Black;
            this.lblHead22.Text = "業者区分";
            this.lblHead22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead22.Name = "lblHead22";
            // 
            // pnlPayment
            // 
            this.pnlPayment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPayment.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPayment.Name = "pnlPayment";
            // 
            // rdbPayment01
            // 
            this.rdbPayment01.AutoSize = true;
            this.rdbPayment01.BackColor = System.Drawing.Color.White;
            this.rdbPayment01.Location = new System.Drawing.Point(3, 4);
            this.rdbPayment01.TabStop = false;
            this.rdbPayment01.Text = "通常業者（出来高）";
            this.rdbPayment01.Name = "rdbPayment01";
            this.pnlPayment.Controls.Add(this.rdbPayment01);
            // 
            // rdbPayment02
            // 
            this.rdbPayment02.AutoSize = true;
            this.rdbPayment02.BackColor = System.Drawing.Color.White;
            this.rdbPayment02.Location = new System.Drawing.Point(183, 4);
            this.rdbPayment02.TabStop = false;
            this.rdbPayment02.Text = "手間業者（日給）";
            this.rdbPayment02.Name = "rdbPayment02";
            this.pnlPayment.Controls.Add(this.rdbPayment02);
            // 
            // lblHead23
            // 
            this.lblHead23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead23.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead23.ForeColor = System.Drawing.Color.Black;
            this.lblHead23.Text = "作業品目";
            this.lblHead23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead23.Name = "lblHead23";
            // 
            // dgvJobItem
            // 
            this.dgvJobItem.AllowUserToAddRows = false;
            this.dgvJobItem.AllowUserToDeleteRows = false;
            this.dgvJobItem.AllowUserToResizeRows = false;
            this.dgvJobItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvJobItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvJobItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ItemColumn1,
            this.ItemColumn2});
            this.dgvJobItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvJobItem.MultiSelect = false;
            this.dgvJobItem.RowHeadersVisible = false;
            this.dgvJobItem.RowTemplate.Height = 21;
            this.dgvJobItem.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvJobItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvJobItem.Name = "dgvJobItem";
            this.dgvJobItem.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItem_CellDoubleClick);
            // 
            // ItemColumn1
            // 
            this.ItemColumn1.HeaderText = "コード";
            this.ItemColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ItemColumn1.Width = 50;
            this.ItemColumn1.ReadOnly = true;
            this.ItemColumn1.Name = "ItemColumn1";
            // 
            // ItemColumn2
            // 
            this.ItemColumn2.HeaderText = "作業品目名";
            this.ItemColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ItemColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ItemColumn2.ReadOnly = true;
            this.ItemColumn2.Name = "ItemColumn2";
            // 
            // btnJobItemAdd
            // 
            this.btnJobItemAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnJobItemAdd.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnJobItemAdd.TabStop = false;
            this.btnJobItemAdd.Text = "追\u3000加";
            this.btnJobItemAdd.UseVisualStyleBackColor = true;
            this.btnJobItemAdd.Name = "btnJobItemAdd";
            this.btnJobItemAdd.Click += new System.EventHandler(this.btnItemAdd_Click);
            // 
            // btnJobItemDelete
            // 
            this.btnJobItemDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnJobItemDelete.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnJobItemDelete.TabStop = false;
            this.btnJobItemDelete.Text = "削\u3000除";
            this.btnJobItemDelete.UseVisualStyleBackColor = true;
            this.btnJobItemDelete.Name = "btnJobItemDelete";
            this.btnJobItemDelete.Click += new System.EventHandler(this.btnJobDelete_Click);
            // 
            // btnJobItemUp
            // 
            this.btnJobItemUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnJobItemUp.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnJobItemUp.TabStop = false;
            this.btnJobItemUp.Text = "▲";
            this.btnJobItemUp.UseVisualStyleBackColor = true;
            this.btnJobItemUp.Name = "btnJobItemUp";
            this.btnJobItemUp.Click += new System.EventHandler(this.btnItemUp_Click);
            // 
            // btnJobItemDown
            // 
            this.btnJobItemDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnJobItemDown.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnJobItemDown.TabStop = false;
            this.btnJobItemDown.Text = "▼";
            this.btnJobItemDown.UseVisualStyleBackColor = true;
            this.btnJobItemDown.Name = "btnJobItemDown";
            this.btnJobItemDown.Click += new System.EventHandler(this.btnItemDown_Click);
            // 
            // lblHead24
            // 
            this.lblHead24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead24.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead24.ForeColor = System.Drawing.Color.Black;
            this.lblHead24.Text = "職\u3000\u3000種";
            this.lblHead24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead24.Name = "lblHead24";
            // 
            // dgvJobLink
            // 
            this.dgvJobLink.AllowUserToAddRows = false;
            this.dgvJobLink.AllowUserToDeleteRows = false;
            this.dgvJobLink.AllowUserToResizeRows = false;
            this.dgvJobLink.BackgroundColor = System.Drawing.Color.White;
            this.dgvJobLink.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvJobLink.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LinkColumn1,
            this.LinkColumn2});
            this.dgvJobLink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvJobLink.MultiSelect = false;
            this.dgvJobLink.RowHeadersVisible = false;
            this.dgvJobLink.RowTemplate.Height = 21;
            this.dgvJobLink.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvJobLink.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvJobLink.Name = "dgvJobLink";
            // 
            // LinkColumn1
            // 
            this.LinkColumn1.HeaderText = "コード";
            this.LinkColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LinkColumn1.Width = 50;
            this.LinkColumn1.ReadOnly = true;
            this.LinkColumn1.Name = "LinkColumn1";
            // 
            // LinkColumn2
            // 
            this.LinkColumn2.HeaderText = "職種名";
            this.LinkColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LinkColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LinkColumn2.ReadOnly = true;
            this.LinkColumn2.Name = "LinkColumn2";
            // 
            // btnJobLinkAdd
            // 
            this.btnJobLinkAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnJobLinkAdd.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnJobLinkAdd.TabStop = false;
            this.btnJobLinkAdd.Text = "追\u3000加";
            this.btnJobLinkAdd.UseVisualStyleBackColor = true;
            this.btnJobLinkAdd.Name = "btnJobLinkAdd";
            this.btnJobLinkAdd.Click += new System.EventHandler(this.btnJobLinkAdd_Click);
            // 
            // btnJobLinkDelete
            // 
            this.btnJobLinkDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnJobLinkDelete.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnJobLinkDelete.TabStop = false;
            this.btnJobLinkDelete.Text = "削\u3000除";
            this.btnJobLinkDelete.UseVisualStyleBackColor = true;
            this.btnJobLinkDelete.Name = "btnJobLinkDelete";
            this.btnJobLinkDelete.Click += new System.EventHandler(this.btnJobLinkDelete_Click);
            // 
            // btnJobLinkUp
            // 
            this.btnJobLinkUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnJobLinkUp.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnJobLinkUp.TabStop = false;
            this.btnJobLinkUp.Text = "▲";
            this.btnJobLinkUp.UseVisualStyleBackColor = true;
            this.btnJobLinkUp.Name = "btnJobLinkUp";
            this.btnJobLinkUp.Click += new System.EventHandler(this.btnJobLinkUp_Click);
            // 
            // btnJobLinkDown
            // 
            this.btnJobLinkDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnJobLinkDown.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnJobLinkDown.TabStop = false;
            this.btnJobLinkDown.Text = "▼";
            this.btnJobLinkDown.UseVisualStyleBackColor = true;
            this.btnJobLinkDown.Name = "btnJobLinkDown";
            this.btnJobLinkDown.Click += new System.EventHandler(this.btnJobLinkDown_Click);
            // 
            // lblHead25
            // 
            this.lblHead25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead25.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead25.ForeColor = System.Drawing.Color.Black;
            this.lblHead25.Text = "備\u3000\u3000考";
            this.lblHead25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead25.Name = "lblHead25";
            // 
            // txtInput21
            // 
            this.txtInput21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput21.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtInput21.Multiline = true;
            this.txtInput21.TabIndex = 22;
            this.txtInput21.Name = "txtInput21";
            // 
            // lblHead26
            // 
            this.lblHead26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead26.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead26.ForeColor = System.Drawing.Color.Black;
            this.lblHead26.Text = "依頼者ログインID";
            this.lblHead26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead26.Name = "lblHead26";
            // 
            // txtInput41
            // 
            this.txtInput41.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput41.MaxLength = 10;
            this.txtInput41.TabIndex = 23;
            this.txtInput41.Name = "txtInput41";
            // 
            // lblHead27
            // 
            this.lblHead27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead27.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead27.ForeColor = System.Drawing.Color.Black;
            this.lblHead27.Text = "パスワード";
            this.lblHead27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead27.Name = "lblHead27";
            // 
            // txtInput42
            // 
            this.txtInput42.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput42.MaxLength = 20;
            this.txtInput42.TabIndex = 24;
            this.txtInput42.Name = "txtInput42";
            // 
            // lblHead28
            // 
            this.lblHead28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead28.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead28.ForeColor = System.Drawing.Color.Black;
            this.lblHead28.Text = "銀行番号";
            this.lblHead28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead28.Name = "lblHead28";
            // 
            // txtInput43
            // 
            this.txtInput43.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput43.MaxLength = 4;
            this.txtInput43.TabIndex = 25;
            this.txtInput43.Name = "txtInput43";
            // 
            // lblHead29
            // 
            this.lblHead29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead29.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead29.ForeColor = System.Drawing.Color.Black;
            this.lblHead29.Text = "銀行名";
            this.lblHead29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead29.Name = "lblHead29";
            // 
            // txtInput44
            // 
            this.txtInput44.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput44.MaxLength = 20;
            this.txtInput44.TabIndex = 26;
            this.txtInput44.Name = "txtInput44";
            // 
            // lblHead30
            // 
            this.lblHead30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead30.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead30.ForeColor = System.Drawing.Color.Black;
            this.lblHead30.Text = "支店番号";
            this.lblHead30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead30.Name = "lblHead30";
            // 
            // txtInput45
            // 
            this.txtInput45.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput45.MaxLength = 3;
            this.txtInput45.TabIndex = 27;
            this.txtInput45.Name = "txtInput45";
            // 
            // lblHead31
            // 
            this.lblHead31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead31.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead31.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead31.ForeColor = System.Drawing.Color.Black;
            this.lblHead31.Text = "支店名";
            this.lblHead31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead31.Name = "lblHead31";
            // 
            // txtInput46
            // 
            this.txtInput46.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput46.MaxLength = 20;
            this.txtInput46.TabIndex = 28;
            this.txtInput46.Name = "txtInput46";
            // 
            // lblHead32
            // 
            this.lblHead32.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead32.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead32.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead32.ForeColor = System.Drawing.Color.Black;
            this.lblHead32.Text = "口座種別";
            this.lblHead32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead32.Name = "lblHead32";
            // 
            // pnlAccountKind
            // 
            this.pnlAccountKind.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAccountKind.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAccountKind.Name = "pnlAccountKind";
            // 
            // rdbAccountKind1
            // 
            this.rdbAccountKind1.AutoSize = true;
            this.rdbAccountKind1.BackColor = System.Drawing.Color.White;
            this.rdbAccountKind1.Location = new System.Drawing.Point(3, 4);
            this.rdbAccountKind1.Size = new System.Drawing.Size(70, 24);
            this.rdbAccountKind1.TabStop = false;
            this.rdbAccountKind1.Text = "普通";
            this.rdbAccountKind1.Name = "rdbAccountKind1";
            this.pnlAccountKind.Controls.Add(this.rdbAccountKind1);
            // 
            // rdbAccountKind2
            // 
            this.rdbAccountKind2.AutoSize = true;
            this.rdbAccountKind2.BackColor = System.Drawing.Color.White;
            this.rdbAccountKind2.Location = new System.Drawing.Point(83, 4);
            this.rdbAccountKind2.Size = new System.Drawing.Size(70, 24);
            this.rdbAccountKind2.TabStop = false;
            this.rdbAccountKind2.Text = "当座";
            this.rdbAccountKind2.Name = "rdbAccountKind2";
            this.pnlAccountKind.Controls.Add(this.rdbAccountKind2);
            // 
            // rdbAccountKind3
            // 
            this.rdbAccountKind3.AutoSize = true;
            this.rdbAccountKind3.BackColor = System.Drawing.Color.White;
            this.rdbAccountKind3.Location = new System.Drawing.Point(163, 4);
            this.rdbAccountKind3.Size = new System.Drawing.Size(70, 24);
            this.rdbAccountKind3.TabStop = false;
            this.rdbAccountKind3.Text = "総合";
            this.rdbAccountKind3.Name = "rdbAccountKind3";
            this.pnlAccountKind.Controls.Add(this.rdbAccountKind3);
            // 
            // rdbAccountKind4
            // 
            this.rdbAccountKind4.AutoSize = true;
            this.rdbAccountKind4.BackColor = System.Drawing.Color.White;
            this.rdbAccountKind4.Location = new System.Drawing.Point(243, 4);
            this.rdbAccountKind4.Size = new System.Drawing.Size(70, 24);
            this.rdbAccountKind4.TabStop = false;
            this.rdbAccountKind4.Text = "貯蓄";
            this.rdbAccountKind4.Name = "rdbAccountKind4";
            this.pnlAccountKind.Controls.Add(this.rdbAccountKind4);
            // 
            // lblHead33
            // 
            this.lblHead33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead33.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead33.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead33.ForeColor = System.Drawing.Color.Black;
            this.lblHead33.Text = "口座番号";
            this.lblHead33.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead33.Name = "lblHead33";
            // 
            // txtInput47
            // 
            this.txtInput47.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput47.MaxLength = 7;
            this.txtInput47.TabIndex = 29;
            this.txtInput47.Name = "txtInput47";
            // 
            // lblHead34
            // 
            this.lblHead34.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead34.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead34.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead34.ForeColor = System.Drawing.Color.Black;
            this.lblHead34.Text = "口座名義";
            this.lblHead34.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead34.Name = "lblHead34";
            // 
            // txtInput48
            // 
            this.txtInput48.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput48.MaxLength = 30;
            this.txtInput48.TabIndex = 30;
            this.txtInput48.Name = "txtInput48";
            // 
            // lblHead35
            // 
            this.lblHead35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHead35.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHead35.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHead35.ForeColor = System.Drawing.Color.Black;
            this.lblHead35.Text = "振込手数料";
            this.lblHead35.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHead35.Name = "lblHead35";
            // 
            // txtInput49
            // 
            this.txtInput49.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput49.MaxLength = 5;
            this.txtInput49.TabIndex = 31;
            this.txtInput49.Name = "txtInput49";
            // 
            // FrmSubContractor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1220, 687);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblEditMode);
            this.Controls.Add(this.lblItemType);
            this.Controls.Add(this.cmbItemType);
            this.Controls.Add(this.lblJapaneseSyllabary);
            this.Controls.Add(this.cmbJapaneseSyllabary);
            this.Controls.Add(this.lblLabour);
            this.Controls.Add(this.cmbLabour);
            this.Controls.Add(this.dgvMaster);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.btnDispUp);
            this.Controls.Add(this.btnDispDown);
            this.Controls.Add(this.btnDataSelect);
            this.Controls.Add(this.btnDataLineEntry);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.btnDataDelete);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.btnHelp);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FrmSubContractor";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSubContractor_FormClosing);
            this.Load += new System.EventHandler(this.FrmSubContractor_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSubContractor_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvJobItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvJobLink)).EndInit();
            this.pnlPoint.ResumeLayout(false);
            this.pnlPoint.PerformLayout();
            this.pnlPayment.ResumeLayout(false);
            this.pnlPayment.PerformLayout();
            this.pnlAccountKind.ResumeLayout(false);
            this.pnlAccountKind.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ProcessManagement.Forms.CustomControls.TableLayoutPanelEX tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblEditMode;
        private System.Windows.Forms.Label lblItemType;
        private System.Windows.Forms.ComboBox cmbItemType;
        private System.Windows.Forms.Label lblJapaneseSyllabary;
        private System.Windows.Forms.ComboBox cmbJapaneseSyllabary;
        private System.Windows.Forms.Label lblLabour;
        private System.Windows.Forms.ComboBox cmbLabour;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.Button btnDispUp;
        private System.Windows.Forms.Button btnDispDown;
        private System.Windows.Forms.Button btnDataSelect;
        private System.Windows.Forms.Button btnDataLineEntry;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Button btnDataEntry;
        private System.Windows.Forms.Button btnDataDelete;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label lblCompanyCodelabel;
        private System.Windows.Forms.Label lblCompanyCode;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label lblHead02;
        private System.Windows.Forms.Label lblHead03;
        private System.Windows.Forms.Panel pnlPoint;
        private System.Windows.Forms.RadioButton rdbPoint2;
        private System.Windows.Forms.RadioButton rdbPoint3;
        private System.Windows.Forms.Label lblHead04;
        private System.Windows.Forms.TextBox txtInput36;
        private System.Windows.Forms.Label lblHead05;
        private System.Windows.Forms.TextBox txtInput02;
        private System.Windows.Forms.Label lblHead06;
        private System.Windows.Forms.TextBox txtInput19;
        private System.Windows.Forms.Label lblHead07;
        private System.Windows.Forms.TextBox txtInput20;
        private System.Windows.Forms.Label lblHead08;
        private System.Windows.Forms.TextBox txtInput03;
        private System.Windows.Forms.Label lblHead09;
        private System.Windows.Forms.TextBox txtInput37;
        private System.Windows.Forms.TextBox txtInput38;
        private System.Windows.Forms.Label lblHead10;
        private System.Windows.Forms.TextBox txtInput04;
        private System.Windows.Forms.TextBox txtInput05;
        private System.Windows.Forms.Label lblHead11;
        private System.Windows.Forms.TextBox txtInput39;
        private System.Windows.Forms.TextBox txtInput40;
        private System.Windows.Forms.Label lblHead12;
        private System.Windows.Forms.TextBox txtInput06;
        private System.Windows.Forms.TextBox txtInput07;
        private System.Windows.Forms.Label lblHead13;
        private System.Windows.Forms.TextBox txtInput12;
        private System.Windows.Forms.Label lblHead14;
        private System.Windows.Forms.TextBox txtInput08;
        private System.Windows.Forms.Button btnSerchZip;
        private System.Windows.Forms.Label lblHead15;
        private System.Windows.Forms.TextBox txtInput09;
        private System.Windows.Forms.Label lblHead16;
        private System.Windows.Forms.TextBox txtInput10;
        private System.Windows.Forms.Label lblHead17;
        private System.Windows.Forms.TextBox txtInput11;
        private System.Windows.Forms.Label lblHead18;
        private System.Windows.Forms.TextBox txtInput13;
        private System.Windows.Forms.Label lblHead19;
        private System.Windows.Forms.TextBox txtInput14;
        private System.Windows.Forms.Label lblHead20;
        private System.Windows.Forms.TextBox txtInput15;
        private System.Windows.Forms.Label lblHead21;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvMail;
        private System.Windows.Forms.DataGridViewTextBoxColumn MailColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn MailColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn MailColumn3;
        private System.Windows.Forms.DataGridViewCheckBoxColumn MailColumn4;
        private System.Windows.Forms.DataGridViewCheckBoxColumn MailColumn5;
        private System.Windows.Forms.DataGridViewCheckBoxColumn MailColumn6;
        private System.Windows.Forms.DataGridViewCheckBoxColumn MailColumn7;
        private System.Windows.Forms.Button btnMailAdd;
        private System.Windows.Forms.Button btnMailDel;
        private System.Windows.Forms.Label lblHead22;
        private System.Windows.Forms.Panel pnlPayment;
        private System.Windows.Forms.RadioButton rdbPayment01;
        private System.Windows.Forms.RadioButton rdbPayment02;
        private System.Windows.Forms.Label lblHead23;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemColumn2;
        private System.Windows.Forms.Button btnJobItemAdd;
        private System.Windows.Forms.Button btnJobItemDelete;
        private System.Windows.Forms.Button btnJobItemUp;
        private System.Windows.Forms.Button btnJobItemDown;
        private System.Windows.Forms.Label lblHead24;
        private System.Windows.Forms.DataGridViewTextBoxColumn LinkColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn LinkColumn2;
        private System.Windows.Forms.Button btnJobLinkAdd;
        private System.Windows.Forms.Button btnJobLinkDelete;
        private System.Windows.Forms.Button btnJobLinkUp;
        private System.Windows.Forms.Button btnJobLinkDown;
        private System.Windows.Forms.Label lblHead25;
        private System.Windows.Forms.TextBox txtInput21;
        private System.Windows.Forms.Label lblHead26;
        private System.Windows.Forms.TextBox txtInput41;
        private System.Windows.Forms.Label lblHead27;
        private System.Windows.Forms.TextBox txtInput42;
        private System.Windows.Forms.Label lblHead28;
        private System.Windows.Forms.TextBox txtInput43;
        private System.Windows.Forms.Label lblHead29;
        private System.Windows.Forms.TextBox txtInput44;
        private System.Windows.Forms.Label lblHead30;
        private System.Windows.Forms.TextBox txtInput45;
        private System.Windows.Forms.Label lblHead31;
        private System.Windows.Forms.TextBox txtInput46;
        private System.Windows.Forms.Label lblHead32;
        private System.Windows.Forms.Panel pnlAccountKind;
        private System.Windows.Forms.RadioButton rdbAccountKind1;
        private System.Windows.Forms.RadioButton rdbAccountKind2;
        private System.Windows.Forms.RadioButton rdbAccountKind3;
        private System.Windows.Forms.RadioButton rdbAccountKind4;
        private System.Windows.Forms.Label lblHead33;
        private System.Windows.Forms.TextBox txtInput47;
        private System.Windows.Forms.Label lblHead34;
        private System.Windows.Forms.TextBox txtInput48;
        private System.Windows.Forms.Label lblHead35;
        private System.Windows.Forms.TextBox txtInput49;
    }
}
