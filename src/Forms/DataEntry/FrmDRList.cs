/*
 * Lists constructions for daily construction reports or meeting minutes, filtered by business
 * period, department, person and the login user's security range, and hands the chosen row to the
 * next screen. Load fills the period spinner and the department and person combos, sets combo
 * visibility by security, restores values saved in ClsExcute.ProcControlPara on an earlier visit,
 * and then builds the SQL and fills the grid. Changing the period, department or person rebuilds
 * the combos that depend on it and reloads the grid. Choosing a row stores save and exec
 * parameters and closes the form, and title rows are painted merged across columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ProcessManagement.DB.IOAccess;
using System.Collections;
using ProcessManagement.Common;
using ProcessManagement.Forms.ControlsAction;
using log4net;
using System.Reflection;
using ProcessManagement.Forms.CustomControls;
using System.Drawing;
using ProcessManagement.DataModel;
using System.ComponentModel;

namespace ProcessManagement.Forms.DataEntry
{
    public class FrmDRList : Form
    {
        /// <summary>
        /// One logger shared by every instance; each catch block below logs through it instead of
        /// rethrowing.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // グリッドラインタイトル
        private const string s_GridColumnTitle  = "工　事　終　了　分";

        /// <summary>
        /// 前画面からの引渡しフラグ（メニューボタン（16）：工事日報、メニューボタン（17）：打合せ議事録）
        /// </summary>
        private int m_ExecuteFlg;
        /// <summary>
        /// Set by the caller before the form is shown; InitSetting picks the titles and
        /// CreateInitSQL picks the query from it, handling only
        /// ClsExcute.ProcessExecuteNo.DRConstruction and Proceedings. Any other value keeps the
        /// designer titles and leaves the query text empty.
        /// </summary>
        public int ExecuteFlg
        {
            get { return m_ExecuteFlg; }
            set { m_ExecuteFlg = value; }
        }

        /// <summary>
        /// データ追加ボタン機能の有効・無効
        /// </summary>
        private bool m_DataAddtionButton;
        public bool DataAddtionButton
        {
            get { return m_DataAddtionButton; }
            set { m_DataAddtionButton = value; }
        }

        /// <summary>
        /// Cell indexes of dgvMaster, in the order the designer adds Column6, Column7, Column5,
        /// Column4, Column1, Column2, Column8 and Column3; the three code columns and CreateDate
        /// are hidden, so these indexes and that AddRange order must change together.
        /// </summary>
        private enum DispColumn
        {
            DepartmentCode,
            DepartmentName,
            PersonCode,
            PersonName,
            ConstructionCode,
            ConstructionName,
            DataCout,
            CreateDate
        }

        // データ取得用定義    
        private enum GetData
        {
            /// <summary>
            /// Positions in each object[] record returned by the queries of CreateInitSQL1 and
            /// CreateInitSQL2; both SELECT lists, in both halves of their UNION, must keep this
            /// column order.
            /// </summary>
            ConstructionCode,
            ConstructionName,
            PersonCode,
            PersonName,
            /// <summary>
            /// Empty string for constructions with no entries yet, otherwise the latest entry date
            /// already formatted as year/month/day by the query.
            /// </summary>
            DailydataDate,
            DepartmentCode,
            DepartmentName,
            /// <summary>
            /// The two display orders are used only for sorting in SQL; DataDisplay reads the codes
            /// and names, not these.
            /// </summary>
            DepartmentDisplayorder,
            PersonDisplayorder,
            LedgerComplate, // 工事台帳テーブル完了フラグ
            /// <summary>
            /// Zero for records of the first UNION part; otherwise the number of entry rows for the
            /// construction across all persons, since both count subqueries group by construction
            /// code only.
            /// </summary>
            DataCount       // 件数
        }

        /// <summary>
        /// ヘルプフォーム
        /// </summary>
        private FrmHelp helpfrm = null;

        /// <summary>
        /// Designer container; Dispose releases it only when disposing and it was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnDataSelect;
        private System.Windows.Forms.Button btnDataEntry;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.Label label1;
        private ProcessManagement.Forms.CustomControls.GroupBoxEx groupBox1;
        private System.Windows.Forms.Button btnDataUpDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numUDConstPro;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel1;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvMaster;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbDepartment;
        private System.Windows.Forms.Label label2;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbConstructionPerson;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.Button btnHelp;

        #region 親顏面共通メソッド
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~FrmDRList()
        {
            // The finalizer only forces a garbage collection; any exception is logged rather than
            // allowed to leave the finalizer.
            try
            {
                GC.Collect();
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), er.Message);
            }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmDRList()
        {
            // Builds the controls only; the period range, combos and grid are filled later by the
            // Load handler, after the caller has set ExecuteFlg.
            this.InitializeComponent();
        }

        /// <summary>
        /// Set to true just before Close when the form has already handled navigation itself
        /// (btnEnd_Click, SubProcessExecute), so FormClosing does not call ClsExcute.BackProcess;
        /// closing by any other route leaves it false.
        /// </summary>
        bool m_CloseingProcessOff = false;
        private void FrmDailyReportList_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_CloseingProcessOff == true)
            {
                return;
            }

            // Reached when the window is closed without btnEnd or SubProcessExecute, such as from
            // the window's close box.
            ClsExcute.BackProcess();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            // BackProcess runs here first, then the flag stops FormClosing from running it a
            // second time during Close.
            ClsExcute.BackProcess();
            m_CloseingProcessOff = true;
            this.Close();
        }

        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            // Passes true, which SubProcessExecute stores in the next process's BoolExecParameter;
            // the row checks of btnDataSelect_Click are not applied on this path.
            SubProcessExecute(true);
        }

        private void btnDataSelect_Click(object sender, EventArgs e)
        {
            DataGridViewEX dgv = dgvMaster;
            // CurrentRow is null when the grid is empty, but it is not dereferenced before the
            // RowCount check below.
            DataGridViewRow dgvr = dgv.CurrentRow;            
            if (dgv.RowCount == 0)
            {
                // 検索結果なし
                return;
            }

            // Rows without a construction name, such as the department separator rows DataDisplay
            // inserts, are ignored; the title row has a name, so it passes this test and reaches
            // the construction code check in SubProcessExecute.
            if (CommonMotions.chkCellBlank(dgvr.Cells[(int)DispColumn.ConstructionName].Value))
            {
                return;
            }

            SubProcessExecute();
        }

        private void btnDataUpDate_Click(object sender, EventArgs e)
        {
            DataDisplay();
        }

        private void FrmDRList_Load(object sender, EventArgs e)
        {
            // Order matters: the department and person queries read numUDConstPro.Value, the
            // person query filters by the department combo, InitCombBox sets the visibility that
            // the grid queries test, and saved selections must be restored before InitDataLoad
            // builds the query.
            this.SetInitnumUDConstPro();
            this.SetcmbDepartment();
            this.SetcmbPersons();
            this.InitCombBox();
            this.InitDepPersonCode();
            this.InitSetting();

            this.InitDataLoad();    // 初期ローディング

            // Attached last so the Value assignments made while loading do not each trigger a
            // reload of combos and grid.
            this.SetControlEvent();

            dgvMaster.Focus();
        }

        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header; only data rows open the next screen.
            if (e.RowIndex < 0)
            {
                return;
            }

            // Same guards as btnDataSelect_Click, so a double click and the button behave alike.
            DataGridViewEX dgv = dgvMaster;
            DataGridViewRow dgvr = dgv.CurrentRow;
            if (dgv.RowCount == 0)
            {
                // 検索結果なし
                return;
            }

            if (CommonMotions.chkCellBlank(dgvr.Cells[(int)DispColumn.ConstructionName].Value))
            {
                return;
            }

            SubProcessExecute();
        }

        private void FrmDRList_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus like Tab and Shift+Enter moves it backwards; KeyPreview is on in
            // the designer so the form sees the key before the focused control, and
            // SuppressKeyPress keeps the control from also handling it.
            if (e.KeyCode == Keys.Return && e.Alt == false && e.Control == false)
            {
                this.ProcessTabKey(!e.Shift);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }
        
        private void numUDConstPro_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Departments are listed per period, so the department list is rebuilt first, then
                // the person list that depends on it, then the grid.
                this.SetcmbDepartment();
                this.SetcmbPersons();
                DataDisplay();
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), er.Message);
            }
        }

        private void cmbDepartment_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The person list is filtered by the newly selected department, so it is rebuilt
                // before the grid is reloaded.
                this.SetcmbPersons();
                DataDisplay();
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), er.Message);
            }
        }

        private void cmbConstructionPerson_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // SetPerosonToDepartment may select the person's own department when none is in
                // effect; it returns false when that lookup fails, finds no row or throws, and
                // then the grid is left as it was.
                if (this.SetPerosonToDepartment() == false)
                {
                    return;
                }
                
                DataDisplay();
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), er.Message);
            }
        }

        private void dgvMaster_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // All custom painting of the merged title rows is done in CellConnective.
            this.CellConnective(sender, e);
        }
        
        #region " ヘルプ "
        /// <summary>
        /// ヘルプ処理
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                //多重起動の防止
                //このフォームは、１個のみ起動出来る。
                if (helpfrm != null)
                {
                    return;
                }
                helpfrm = new FrmHelp();
                helpfrm.FormClosed += FrmHelp_FormClosed;
                helpfrm.ProcessNo = 15;
                // Shown as a window owned by this form, so it stays above the list and closes with
                // it.
                helpfrm.Show(this);
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), er.Message);

                helpfrm.Dispose();
                helpfrm = null;
            }
        }
        /// <summary>
        /// ヘルプフォーム　閉じた時のイベント
        /// </summary>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Clearing the reference here is what lets the next help click open a new window;
                // Activate returns focus to this list.
                helpfrm.Dispose();
                helpfrm = null;
                GC.Collect();
                this.Activate();
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), er.Message);
            }
        }
        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the column AddRange order fixes the DispColumn indexes, the department
        /// and person combos with their labels and the btnDataSelect and btnDataEntry buttons start
        /// hidden, numUDConstPro cannot be typed into, and its ValueChanged handler is attached
        /// later by SetControlEvent rather than here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnDataSelect = new System.Windows.Forms.Button();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDataUpDate = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgvMaster = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new ProcessManagement.Forms.CustomControls.GroupBoxEx();
            this.cmbConstructionPerson = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbDepartment = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numUDConstPro = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDConstPro)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDataSelect
            // 
            this.btnDataSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDataSelect.BackColor = System.Drawing.Color.Green;
            this.btnDataSelect.ForeColor = System.Drawing.Color.White;
            this.btnDataSelect.Location = new System.Drawing.Point(10, 619);
            this.btnDataSelect.Name = "btnDataSelect";
            this.btnDataSelect.Size = new System.Drawing.Size(120, 30);
            this.btnDataSelect.TabIndex = 6;
            this.btnDataSelect.Text = "工事を選択";
            this.btnDataSelect.UseVisualStyleBackColor = false;
            this.btnDataSelect.Visible = false;
            this.btnDataSelect.Click += new System.EventHandler(this.btnDataSelect_Click);
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDataEntry.BackColor = System.Drawing.Color.PaleGreen;
            this.btnDataEntry.ForeColor = System.Drawing.Color.Black;
            this.btnDataEntry.Location = new System.Drawing.Point(440, 619);
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Size = new System.Drawing.Size(400, 30);
            this.btnDataEntry.TabIndex = 7;
            this.btnDataEntry.Text = "新規に日報作成する";
            this.btnDataEntry.UseVisualStyleBackColor = false;
            this.btnDataEntry.Visible = false;
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(1150, 619);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.TabIndex = 8;
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(440, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 20);
            this.label1.TabIndex = 6;
            this.label1.Text = "工　事　日　報　一　覧";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDataUpDate
            // 
            this.btnDataUpDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDataUpDate.BackColor = System.Drawing.Color.SpringGreen;
            this.btnDataUpDate.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDataUpDate.ForeColor = System.Drawing.Color.Black;
            this.btnDataUpDate.Location = new System.Drawing.Point(1015, 619);
            this.btnDataUpDate.Name = "btnDataUpDate";
            this.btnDataUpDate.Size = new System.Drawing.Size(120, 30);
            this.btnDataUpDate.TabIndex = 7;
            this.btnDataUpDate.Text = "最新状態に更新";
            this.btnDataUpDate.UseVisualStyleBackColor = false;
            this.btnDataUpDate.Click += new System.EventHandler(this.btnDataUpDate_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LemonChiffon;
            this.panel1.Controls.Add(this.dgvMaster);
            this.panel1.Location = new System.Drawing.Point(10, 100);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1260, 510);
            this.panel1.TabIndex = 43;
            // 
            // dgvMaster
            // 
            this.dgvMaster.AllowUserToAddRows = false;
            this.dgvMaster.AllowUserToDeleteRows = false;
            this.dgvMaster.AllowUserToResizeColumns = false;
            this.dgvMaster.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgvMaster.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMaster.BackgroundColor = System.Drawing.Color.White;
            this.dgvMaster.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMaster.ColumnHeadersHeight = 24;
            this.dgvMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column6,
            this.Column7,
            this.Column5,
            this.Column4,
            this.Column1,
            this.Column2,
            this.Column8,
            this.Column3});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.LightSeaGreen;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMaster.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvMaster.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvMaster.EnableHeadersVisualStyles = false;
            this.dgvMaster.Location = new System.Drawing.Point(20, 10);
            this.dgvMaster.MultiSelect = false;
            this.dgvMaster.Name = "dgvMaster";
            this.dgvMaster.RowHeadersVisible = false;
            this.dgvMaster.RowHeadersWidth = 20;
            this.dgvMaster.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvMaster.RowTemplate.Height = 21;
            this.dgvMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMaster.Size = new System.Drawing.Size(1220, 490);
            this.dgvMaster.TabIndex = 6;
            this.dgvMaster.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellDoubleClick);
            this.dgvMaster.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvMaster_CellPainting);
            // 
            // Column6
            // 
            this.Column6.HeaderText = "部署コード";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Visible = false;
            // 
            // Column7
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column7.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column7.HeaderText = "部　署";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column7.Width = 150;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "担当者コード";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column5.Visible = false;
            this.Column5.Width = 5;
            // 
            // Column4
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle5;
            this.Column4.HeaderText = "担当者";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column4.Width = 150;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "工事番号";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Visible = false;
            this.Column1.Width = 5;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "工事名称";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 800;
            // 
            // Column8
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Century", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            this.Column8.DefaultCellStyle = dataGridViewCellStyle6;
            this.Column8.HeaderText = "作成数";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle7;
            this.Column3.HeaderText = "更新日付";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Visible = false;
            this.Column3.Width = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.groupBox1.BorderColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.cmbConstructionPerson);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cmbDepartment);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numUDConstPro);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(10, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1260, 50);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // cmbConstructionPerson
            // 
            this.cmbConstructionPerson.BackColor = System.Drawing.Color.White;
            this.cmbConstructionPerson.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConstructionPerson.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbConstructionPerson.FormattingEnabled = true;
            this.cmbConstructionPerson.Location = new System.Drawing.Point(760, 17);
            this.cmbConstructionPerson.Name = "cmbConstructionPerson";
            this.cmbConstructionPerson.Size = new System.Drawing.Size(200, 23);
            this.cmbConstructionPerson.TabIndex = 45;
            this.cmbConstructionPerson.Visible = false;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(632, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 25);
            this.label3.TabIndex = 46;
            this.label3.Text = "担当者";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.Visible = false;
            // 
            // cmbDepartment
            // 
            this.cmbDepartment.BackColor = System.Drawing.Color.White;
            this.cmbDepartment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDepartment.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbDepartment.FormattingEnabled = true;
            this.cmbDepartment.Location = new System.Drawing.Point(408, 17);
            this.cmbDepartment.Name = "cmbDepartment";
            this.cmbDepartment.Size = new System.Drawing.Size(200, 23);
            this.cmbDepartment.TabIndex = 43;
            this.cmbDepartment.Visible = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(280, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 25);
            this.label2.TabIndex = 44;
            this.label2.Text = "担当部署";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.Visible = false;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.LemonChiffon;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(6, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 25);
            this.label4.TabIndex = 42;
            this.label4.Text = "営業期";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numUDConstPro
            // 
            this.numUDConstPro.BackColor = System.Drawing.Color.White;
            this.numUDConstPro.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numUDConstPro.ForeColor = System.Drawing.Color.Black;
            this.numUDConstPro.Location = new System.Drawing.Point(160, 17);
            this.numUDConstPro.Name = "numUDConstPro";
            this.numUDConstPro.ReadOnly = true;
            this.numUDConstPro.Size = new System.Drawing.Size(80, 23);
            this.numUDConstPro.TabIndex = 0;
            this.numUDConstPro.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(240, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 16);
            this.label5.TabIndex = 39;
            this.label5.Text = "期";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(135, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(25, 16);
            this.label7.TabIndex = 40;
            this.label7.Text = "第";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.BackColor = System.Drawing.Color.Black;
            this.btnHelp.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Location = new System.Drawing.Point(1249, 0);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(30, 30);
            this.btnHelp.TabIndex = 116;
            this.btnHelp.TabStop = false;
            this.btnHelp.Text = "？";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FrmDRList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1280, 657);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDataSelect);
            this.Controls.Add(this.btnDataUpDate);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.btnEnd);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDRList";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDailyReportList_FormClosing);
            this.Load += new System.EventHandler(this.FrmDRList_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDRList_KeyDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDConstPro)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// イベント付与
        /// </summary>
        private void SetControlEvent()
        {
            try
            {
                // Only the period spinner is wired here; the combo TextChanged handlers are
                // attached inside SetcmbDepartment and SetcmbPersons each time those lists are
                // rebuilt.
                this.numUDConstPro.ValueChanged += new System.EventHandler(numUDConstPro_ValueChanged);
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), er.Message);
            }
        }

        #region 初期設定用メソッド
        /// <summary>
        /// 初期化設定
        /// </summary>
        private void InitSetting()
        {
            try
            {
                // Only the two known modes change the heading and the new-entry button text; other
                // values keep the designer's daily-report wording.
                switch (m_ExecuteFlg)
                {
                    case ((int)ClsExcute.ProcessExecuteNo.DRConstruction):
                        label1.Text = "工　事　日　報　一　覧";
                        btnDataEntry.Text = "新規に日報作成する";
                        break;
                    case ((int)ClsExcute.ProcessExecuteNo.Proceedings):
                        label1.Text = "打　合　わ　せ　議　事　録　一　覧";
                        btnDataEntry.Text = "新規に議事録作成する";
                        break;
                    default:
                        break;
                }
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), er.Message);
            }

        }

        /// <summary>
        /// サブフォーム起動
        /// </summary>
        /// <param name="bCreate">新規作成フラグ</param>
        private void SubProcessExecute(bool bCreate = false)
        {
            // Title and separator rows carry no project code; stay on this screen for them.
            if (dgvMaster.CurrentRow != null
                && CommonMotions.cnvInt(dgvMaster.CurrentRow.Cells[(int)DispColumn.ConstructionCode].Value) == 0)
            {
                // Returning here, before the try, leaves the form open; the later returns inside
                // the try still run the finally block and close it.
                return;
            }

            try
            {
                // If the grid has no current row this reference is null and the first cell access
                // below throws; the exception is logged and finally still closes the form, after
                // the save parameters have been written.
                DataGridViewRow dgvr = dgvMaster.CurrentRow;

                int nNextProcessNo = ClsExcute.GetNowProcessPoint();
                // The current slot is cleared first so the saved values start at index 0:
                // StringSaveParameter[0] is the period and IntSaveParameter[0] and [1] are the
                // department and person, the same indexes InitDepPersonCode reads when this screen
                // is shown again.
                ClsExcute.ClearSaveParameter(nNextProcessNo);

                ClsExcute.ProcControlPara[nNextProcessNo].StringSaveParameter.Add(numUDConstPro.Value.ToString());

                int nDepartmentCode = CommonMotions.cnvInt(this.cmbDepartment.SelectedValue);
                ClsExcute.ProcControlPara[nNextProcessNo].IntSaveParameter.Add(nDepartmentCode);

                int nPersonCode = CommonMotions.cnvInt(this.cmbConstructionPerson.SelectedValue);
                ClsExcute.ProcControlPara[nNextProcessNo].IntSaveParameter.Add(nPersonCode);

                //連続動作用戻り情報
                nNextProcessNo = ClsExcute.NextProcess(m_ExecuteFlg);

                // 工事日報画面表示の為
                int nConCode = CommonMotions.cnvInt(dgvr.Cells[(int)DispColumn.ConstructionCode].Value);
                if (nConCode == 0)
                {
                    return;
                }

                // Exec parameters in order, unless an early return cuts the list short:
                // IntExecParameter[0] construction code, [1] the caller number (DRConstruction in
                // both modes), [2] CommonDefine.s_Default_OrderNo, [3] the row's person code;
                // StringExecParameter[0] is the row date and BoolExecParameter[0] the create flag.
                ClsExcute.ProcControlPara[nNextProcessNo].IntExecParameter.Add(nConCode);
                // 呼出元
                ClsExcute.ProcControlPara[nNextProcessNo].IntExecParameter.Add((int)ClsExcute.ProcessExecuteNo.DRConstruction);
                ClsExcute.ProcControlPara[nNextProcessNo].IntExecParameter.Add(CommonDefine.s_Default_OrderNo);
                int nRowPersonCode = CommonMotions.cnvInt(dgvr.Cells[(int)DispColumn.PersonCode].Value);
                // A row without a person code stops here with three IntExecParameter entries
                // already added; the form still closes through finally.
                if (nRowPersonCode == 0)
                {
                    return;
                }

                ClsExcute.ProcControlPara[nNextProcessNo].IntExecParameter.Add(nRowPersonCode);
                // The hidden CreateDate cell holds the latest entry date as text, or an empty
                // string for constructions with no entries.
                string sDailyDataDate = CommonMotions.cnvString(dgvr.Cells[(int)DispColumn.CreateDate].Value);
                ClsExcute.ProcControlPara[nNextProcessNo].StringExecParameter.Add(sDailyDataDate);

                ClsExcute.ProcControlPara[nNextProcessNo].BoolExecParameter.Add(bCreate);

                // SortedColumn is set only after a sort; the designer makes every visible column
                // NotSortable, so a sort recorded here comes from Sort calls such as the one in
                // InitDataLoad.
                if (dgvMaster.SortedColumn != null)
                {
                    // ソートされているか
                    ClsExcute.ProcControlPara[nNextProcessNo].IntSaveParameter.Add(dgvMaster.SortedColumn.Index);
                    // The SortOrder enum value is stored as an int; InitDataLoad treats 1
                    // (Ascending) as ascending and any other value as descending.
                    ClsExcute.ProcControlPara[nNextProcessNo].IntSaveParameter.Add((int)dgvMaster.SortOrder);
                }

            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), er.Message);
            }
            finally
            {
                // Runs after the early returns and errors above too, so this path closes the form
                // without FormClosing calling ClsExcute.BackProcess.
                m_CloseingProcessOff = true;
                this.Close();
            }
        }

        /// <summary>
        /// 検索条件SQL生成 サブ
        /// </summary>
        /// <param name="strSQL"></param>
        private void CreateSecuritySQL(ref StringBuilder strSQL)
        {
            try
            {
                // Indexes into CommonDefine.SecurityRangeList: 0 all persons, 1 department, 2
                // group, 3 one person, the same meanings InitCombBox uses.
                int nSecurityRange_AllPeson = 0;
                int nSecurityRange_Department = 1;
                int nSecurityRange_Group = 2;
                int nSecurityRange_OnePerson = 3;

                // Administrators and users whose range is all persons get no extra condition, so
                // the builder stays empty; so do ranges matching none of the four entries.
                if (CommonMotions.LoginUserData.PersonCode != CommonDefine.AdminCode)
                {
                    if (CommonMotions.LoginUserSecurity.SecRange != CommonDefine.SecurityRangeList[nSecurityRange_AllPeson].Key)
                    {
                        // Department and group ranges see a construction when the user, or one of
                        // the user's departments from PERSONDEPARTMENTMASTER, is its sales side;
                        // or, from estimate submission on, is its main, sub or instructor
                        // construction side; or when it has reached estimate submission without a
                        // construction person; or when it is in department handover and was
                        // transferred to the user's department.
                        if ((CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[nSecurityRange_Department].Key) ||
                             (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[nSecurityRange_Group].Key))
                        {
                            // Status keys are looked up by their label text; if a label is
                            // missing, First throws before anything is appended and the catch
                            // leaves the builder empty.
                            int nEstimate = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("見積提出")).Key;
                            int nNoticeDivision = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("部署引継")).Key;
                            // The fragment starts with And, so it only works appended after an
                            // existing WHERE clause, as both halves of the UNION in CreateInitSQL1
                            // and CreateInitSQL2 do.
                            strSQL.Append(" And (");
                            strSQL.AppendFormat(@"(A.SalesPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append(@"    Or A.SalesDepCode IN(SELECT A1.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A1");
                            strSQL.AppendFormat(@"                   WHERE A1.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(@" Or (A.ConstructionStatusFlg >= {0}", nEstimate);
                            strSQL.Append(@" And (");
                            strSQL.AppendFormat(@"(A.ConstructionPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append(@"    Or A.ConstrDepCode IN(SELECT A2.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A2");
                            strSQL.AppendFormat(@"                    WHERE A2.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(@" Or (A.CONSTRSUBPERSONCODE = {0}", CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append(@"        Or A.ConstrSubDepCode IN(SELECT A3.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A3");
                            strSQL.AppendFormat(@"                          WHERE A3.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(@" Or (A.ConstructionInstructor = {0}", CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append(@"        Or A.ConstrInstrDepCode IN(SELECT A4.DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER A4");
                            strSQL.AppendFormat(@"                          WHERE A4.PERSONCODE = {0}))", CommonMotions.LoginUserData.PersonCode);
                            strSQL.Append(@"))");
                            strSQL.AppendFormat(@" Or (A.ConstructionStatusFlg >= {0} And A.ConstructionPersonCode = 0)", nEstimate);
                            strSQL.AppendFormat(@" Or (A.ConstructionStatusFlg = {0}", nNoticeDivision);
                            strSQL.AppendFormat(@" And A.TransferConstruction = {0}))", CommonMotions.LoginUserData.DepartmentCode);
                        }
                        else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[nSecurityRange_OnePerson].Key)
                        {
                            // One-person range: the user's own sales constructions, or, strictly
                            // after estimate submission, constructions where the user is main, sub
                            // or instructor person; departments are not consulted.
                            int nEstimate = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("見積提出")).Key;
                            strSQL.AppendFormat(" And (A.SalesPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or (A.ConstructionStatusFlg > {0}", nEstimate);
                            strSQL.AppendFormat(" And (A.ConstructionPersonCode = {0}", CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or A.CONSTRSUBPERSONCODE = {0}", CommonMotions.LoginUserData.PersonCode);
                            strSQL.AppendFormat(" Or A.ConstructionInstructor = {0})))", CommonMotions.LoginUserData.PersonCode);
                        }
                    }
                }
            }
            catch (Exception er)
            {
                // Logs the partial SQL built so far; callers go on with whatever the builder
                // holds.
                logger.ErrorFormat("システムエラー：{0}：{1}", er.Message, strSQL);
            }
        }

        /// <summary>
        /// 初期検索条件SQL生成 工事日表報入力用
        /// </summary>
        /// <param name="strSQL"></param>
        private void CreateInitSQL1(ref StringBuilder strSQL)
        {
            // Builds a two-part UNION for daily reports: the first SELECT lists constructions
            // whose construction person has no report yet, the second lists each reporting person
            // per construction with the latest date and a count; sbWhere from CreateSecuritySQL is
            // appended after each part's WHERE.
            StringBuilder sbSQL = new StringBuilder();
            StringBuilder sbSQL2 = new StringBuilder();

            try
            {
                // Status range for constructions without reports: from order received up to, but
                // not including, billing confirmation, plus billing-confirmed ones billed within
                // the last seven days.
                int nOrderCode = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("受　　注")).Key;
                int nConfirm = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("請求確認")).Key;
                // -1 when the combo is hidden and 0 when its blank entry is selected; the filters
                // below are added only for values above 0.
                int nConPerCode = -1;
                if (cmbConstructionPerson.Visible == true)
                {
                    nConPerCode = CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
                }
                int nDepartmentCode = -1;
                if (cmbDepartment.Visible == true)
                {
                    nDepartmentCode = GetDepartmentCode();
                }

                StringBuilder sbWhere = new StringBuilder();
                CreateSecuritySQL(ref sbWhere);

                sbSQL.Append(@"SELECT A.CONSTRUCTIONCODE");
                sbSQL.Append(@", B.DETAILSTRING");
                sbSQL.Append(@", C.PERSONCODE");
                sbSQL.Append(@", C.PERSONNAME");
                sbSQL.Append(@", ''");
                sbSQL.Append(@", D.DEPARTMENTCODE");
                sbSQL.Append(@", D.DEPARTMENTSTRING");
                sbSQL.Append(@", D.DISPLAYORDER");
                sbSQL.Append(@", C.DISPLAYORDER");
                sbSQL.Append(@", 0");
                sbSQL.Append(@", 0");
                sbSQL.Append(@" FROM CONSTRUCTIONBASEINFO A");
                sbSQL.Append(@", CONSTRUCTIONBASEINFODETAIL B");
                sbSQL.Append(@", PERSONINCHARGEMASTER C");
                sbSQL.Append(@", DEPARTMENTMASTER D");
                // Excludes constructions that already have a report row written by their
                // construction person; reports by other persons do not exclude them.
                sbSQL.Append(@" WHERE NOT EXISTS (SELECT * FROM DAILYDATACONSTRUCTION Z");
                sbSQL.Append(@" WHERE Z.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                sbSQL.Append(@" AND Z.PERSONCODE = A.CONSTRUCTIONPERSONCODE)");
                // Tied constructions are left out of the first part only; the second part has no
                // tie or status filter.
                sbSQL.AppendFormat(@" And A.TyingFlg != {0}", (int)ConstructionBaseInfo.TyingFlgDef.Tying);
                sbSQL.AppendFormat(@" AND (({0}", nOrderCode);
                sbSQL.AppendFormat(@" <= A.CONSTRUCTIONSTATUSFLG And A.CONSTRUCTIONSTATUSFLG < {0})", nConfirm);
                sbSQL.AppendFormat(@" OR (A.CONSTRUCTIONSTATUSFLG = {0}", nConfirm);
                // Seven days before now, formatted by the current culture's short date pattern and
                // parsed by STR_TO_DATE as year/month/day, so that pattern has to produce the same
                // order.
                sbSQL.AppendFormat(@" AND STR_TO_DATE('{0}','%Y/%m/%d') <= DATE(A.BILLINGDATE)))", DateTime.Now.AddDays(-7).ToShortDateString());
                // A person code of 12, for example, adds one condition matching 12 as main person,
                // instructor or sub person.
                if (nConPerCode > 0)
                {
                    sbSQL.AppendFormat(@" AND (A.ConstructionPersonCode = {0}", nConPerCode);
                    sbSQL.AppendFormat(@" OR A.ConstructionInstructor = {0}", nConPerCode);
                    sbSQL.AppendFormat(@" OR A.ConstrSubPersonCode = {0})", nConPerCode);
                }
                sbSQL.Append(@" AND (A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                sbSQL.AppendFormat(@" AND B.DETAILNO = {0})", (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName);
                sbSQL.Append(@" AND A.CONSTRUCTIONPERSONCODE = C.PERSONCODE");
                // Filters on the construction's own department columns (main, sub, instructor),
                // not on the person's department.
                if (nDepartmentCode > 0)
                {
                    sbSQL.AppendFormat(@" AND (A.ConstrDepCode = {0}", nDepartmentCode);
                    sbSQL.AppendFormat(@" Or A.ConstrSubDepCode = {0}", nDepartmentCode);
                    sbSQL.AppendFormat(@" Or A.ConstrInstrDepCode = {0})", nDepartmentCode);
                }
                // BasePeriodYear decides whether numUDConstPro holds a business period or a
                // construction year, and so which column is compared.
                if (CommonMotions.BasePeriodYear() == true)
                {
                    sbSQL.AppendFormat(@" AND A.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                }
                else
                {
                    sbSQL.AppendFormat(@" AND A.ConstructionYear = {0}", numUDConstPro.Value);
                }
                sbSQL.Append(@" AND C.DEPARTMENTCODE = D.DEPARTMENTCODE");

                // Second part: one group per construction and reporting person, since C.PERSONCODE
                // joins D, with the latest report date as text and F.RowCnt counted per
                // construction over all persons.
                sbSQL2.Append(@" UNION (SELECT");
                sbSQL2.Append(@" A.CONSTRUCTIONCODE");
                sbSQL2.Append(@", B.DETAILSTRING");
                sbSQL2.Append(@", D.PERSONCODE");
                sbSQL2.Append(@", D.PERSONNAME");
                sbSQL2.Append(@", MAX(DATE_FORMAT(C.DAILYDATADATE,'%Y/%m/%d'))");
                sbSQL2.Append(@", E.DEPARTMENTCODE");
                sbSQL2.Append(@", E.DEPARTMENTSTRING");
                sbSQL2.Append(@", E.DISPLAYORDER");
                sbSQL2.Append(@", D.DISPLAYORDER");
                sbSQL2.Append(@", 0");
                sbSQL2.Append(@", F.RowCnt");
                sbSQL2.Append(@" FROM CONSTRUCTIONBASEINFO A");
                sbSQL2.Append(@", CONSTRUCTIONBASEINFODETAIL B");
                sbSQL2.Append(@", DAILYDATACONSTRUCTION C ");
                // The LEFT JOIN binds to DAILYDATACONSTRUCTION C only, because it follows C in the
                // comma-separated FROM list.
                sbSQL2.Append(@"LEFT JOIN");
                sbSQL2.Append(@"(");
                sbSQL2.Append(@"  Select DataCnt.ConstructionCode");
                sbSQL2.Append(@", Count(*) As RowCnt From DAILYDATACONSTRUCTION As DataCnt");
                sbSQL2.Append(@" Group by DataCnt.ConstructionCode Order By DataCnt.ConstructionCode) As F");
                sbSQL2.Append(@" ON F.ConstructionCode = C.ConstructionCode");
                sbSQL2.Append(@", PERSONINCHARGEMASTER D");
                sbSQL2.Append(@", DEPARTMENTMASTER E");
                if (CommonMotions.BasePeriodYear() == true)
                {
                    sbSQL2.AppendFormat(@" WHERE A.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                }
                else
                {
                    sbSQL2.AppendFormat(@" WHERE A.ConstructionYear = {0}", numUDConstPro.Value);
                }
                sbSQL2.Append(@" AND (A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                sbSQL2.AppendFormat(@" AND B.DETAILNO = {0})", (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName);
                sbSQL2.Append(@" AND A.CONSTRUCTIONCODE = C.CONSTRUCTIONCODE");
                sbSQL2.Append(@" AND C.PERSONCODE = D.PERSONCODE");
                sbSQL2.Append(@" AND D.DEPARTMENTCODE = E.DEPARTMENTCODE");
                if (nDepartmentCode > 0)
                {
                    sbSQL2.AppendFormat(@" AND (A.ConstrDepCode = {0}", nDepartmentCode);
                    sbSQL2.AppendFormat(@" Or A.ConstrSubDepCode = {0}", nDepartmentCode);
                    sbSQL2.AppendFormat(@" Or A.ConstrInstrDepCode = {0})", nDepartmentCode);
                }
                if (nConPerCode > 0)
                {
                    sbSQL2.AppendFormat(@" AND (A.ConstructionPersonCode = {0}", nConPerCode);
                    sbSQL2.AppendFormat(@" OR A.ConstructionInstructor = {0}", nConPerCode);
                    sbSQL2.AppendFormat(@" OR A.ConstrSubPersonCode = {0})", nConPerCode);
                }

                // Assembly: first part, its security conditions, the second part opened by UNION
                // (, its security conditions, then a GROUP BY that applies to the second SELECT
                // only and the parenthesis that closes it.
                strSQL.Append(sbSQL.ToString() + sbWhere.ToString() + sbSQL2.ToString() + sbWhere.ToString());
                strSQL.Append(@" GROUP BY A.CONSTRUCTIONCODE");
                strSQL.Append(@", B.DETAILSTRING");
                strSQL.Append(@", D.PERSONCODE");
                strSQL.Append(@", D.PERSONNAME");
                strSQL.Append(@", E.DEPARTMENTCODE");
                strSQL.Append(@", E.DEPARTMENTSTRING");
                strSQL.Append(@", E.DISPLAYORDER");
                strSQL.Append(@", D.DISPLAYORDER)");
                // Ordering by position: 10 ledger flag (literal 0 in both parts here), 8
                // department display order, 9 person display order, 6 department code, 7
                // department name, 3 person code; with distinct department display orders rows
                // come grouped by department and then by person, which DataDisplay relies on to
                // print each name once.
                strSQL.Append(@" ORDER BY 10 ASC, 8 ASC, 9 ASC, 6 ASC, 7 ASC, 3 ASC");
            }
            catch (Exception er)
            {
                // Logs the error with both the target builder and the first part as built so far.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", er.Message, strSQL, sbSQL);
            }
        }

        /// <summary>
        /// 初期検索条件SQL生成 打合せ用
        /// </summary>
        /// <param name="strSQL"></param>
        private void CreateInitSQL2(ref StringBuilder strSQL)
        {
            // Same UNION layout as CreateInitSQL1 for meeting minutes, with these differences: the
            // first part drops any construction that has minutes at all and has no lower status
            // bound, the department filter compares the construction person's department, and the
            // second part adds the ledger completion flag from CONSTRUCTIONLEDGER.
            StringBuilder sbSQL = new StringBuilder();
            StringBuilder sbSQL2 = new StringBuilder();

            try
            {
                int nConfirm = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("請求確認")).Key;
                int nConPerCode = -1;
                if (cmbConstructionPerson.Visible == true)
                {
                    nConPerCode = CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
                }
                int nDepartmentCode = -1;
                if (cmbDepartment.Visible == true)
                {
                    nDepartmentCode = GetDepartmentCode();
                }

                StringBuilder sbWhere = new StringBuilder();
                CreateSecuritySQL(ref sbWhere);

                sbSQL.Append(@"SELECT A.CONSTRUCTIONCODE");
                sbSQL.Append(@", B.DETAILSTRING");
                sbSQL.Append(@", C.PERSONCODE");
                sbSQL.Append(@", C.PERSONNAME");
                sbSQL.Append(@", ''");
                sbSQL.Append(@", D.DEPARTMENTCODE");
                sbSQL.Append(@", D.DEPARTMENTSTRING");
                sbSQL.Append(@", D.DISPLAYORDER");
                sbSQL.Append(@", C.DISPLAYORDER");
                sbSQL.Append(@", 0 As COMPLATEFLG"); // 工事台帳テーブル完了フラグ
                sbSQL.Append(@", 0 As DataCount"); // 件数
                sbSQL.Append(@" FROM CONSTRUCTIONBASEINFO A");
                sbSQL.Append(@", CONSTRUCTIONBASEINFODETAIL B");
                sbSQL.Append(@", PERSONINCHARGEMASTER C");
                sbSQL.Append(@", DEPARTMENTMASTER D");
                // Minutes by anyone exclude the construction here, unlike the daily report query,
                // which checks only the construction person.
                sbSQL.Append(@" WHERE NOT EXISTS (SELECT * FROM PROCEEDINGSDATA Z WHERE Z.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE)");
                sbSQL.AppendFormat(@" And A.TyingFlg != {0}", (int)ConstructionBaseInfo.TyingFlgDef.Tying);
                // Any status below billing confirmation qualifies, including ones before an order
                // is received, plus billing-confirmed constructions billed within the last seven
                // days.
                sbSQL.AppendFormat(@" AND ((A.CONSTRUCTIONSTATUSFLG < {0})", nConfirm);
                sbSQL.AppendFormat(@" OR (A.CONSTRUCTIONSTATUSFLG = {0}", nConfirm);
                sbSQL.AppendFormat(@" AND STR_TO_DATE('{0}','%Y/%m/%d') <= DATE(A.BILLINGDATE)))", DateTime.Now.AddDays(-7).ToShortDateString());

                if (nConPerCode > 0)
                {
                    // {0} appears three times in one format string, so the same code fills all
                    // three comparisons.
                    sbSQL.AppendFormat(@" AND (A.ConstructionPersonCode = {0} OR A.ConstructionInstructor = {0} OR A.ConstrSubPersonCode = {0})", nConPerCode);
                }
                sbSQL.AppendFormat(@" AND (A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE AND B.DETAILNO = {0})", (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName);
                sbSQL.Append(@" AND A.CONSTRUCTIONPERSONCODE = C.PERSONCODE");
                if (nDepartmentCode > 0)
                {
                    // Filters on the construction person's department, because C joins on
                    // A.CONSTRUCTIONPERSONCODE.
                    sbSQL.AppendFormat(@" AND C.DEPARTMENTCODE = {0}", nDepartmentCode);
                }
                if (CommonMotions.BasePeriodYear() == true)
                {
                    sbSQL.AppendFormat(@" AND A.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                }
                else
                {
                    sbSQL.AppendFormat(@" AND A.ConstructionYear = {0}", numUDConstPro.Value);
                }
                sbSQL.Append(@" AND C.DEPARTMENTCODE = D.DEPARTMENTCODE");


                sbSQL2.Append(@" UNION (");
                sbSQL2.Append(@"   SELECT");
                sbSQL2.Append(@"     A.CONSTRUCTIONCODE");
                sbSQL2.Append(@"     , B.DETAILSTRING");
                sbSQL2.Append(@"     , D.PERSONCODE");
                sbSQL2.Append(@"     , D.PERSONNAME");
                // Latest minutes date over all writers, since the person shown is the construction
                // person rather than the writer.
                sbSQL2.Append(@"     , MAX(DATE_FORMAT(C.PROCEEDINGSDATADATE, '%Y/%m/%d'))");
                sbSQL2.Append(@"     , E.DEPARTMENTCODE");
                sbSQL2.Append(@"     , E.DEPARTMENTSTRING");
                sbSQL2.Append(@"     , E.DISPLAYORDER");
                sbSQL2.Append(@"     , D.DISPLAYORDER");
                // NULL when the construction has no ledger row, because of the left join; the
                // ORDER BY treats NULL as 0.
                sbSQL2.Append(@"     , F.COMPLATEFLG As COMPLATEFLG"); // 工事台帳テーブル完了フラグ
                sbSQL2.Append(@"     , G.RowCnt As DataCount"); // 件数
                sbSQL2.Append(@"   FROM");
                sbSQL2.Append(@"     CONSTRUCTIONBASEINFO A");
                sbSQL2.Append(@"     Inner Join CONSTRUCTIONBASEINFODETAIL B");
                sbSQL2.Append(@"       ON A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
                sbSQL2.AppendFormat(@" AND B.DETAILNO = {0}", (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName);
                sbSQL2.Append(@"     left join CONSTRUCTIONLEDGER F");
                sbSQL2.Append(@"       on F.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                sbSQL2.Append(@"     , PROCEEDINGSDATA C ");
                sbSQL2.Append(@"     LEFT JOIN ");
                sbSQL2.Append(@"     (Select DataCnt.ConstructionCode");
                sbSQL2.Append(@"        , Count(*) As RowCnt From PROCEEDINGSDATA As DataCnt");
                sbSQL2.Append(@"        Group by DataCnt.ConstructionCode Order By DataCnt.ConstructionCode) As G");
                sbSQL2.Append(@"     ON G.ConstructionCode = C.ConstructionCode");
                sbSQL2.Append(@"     , PERSONINCHARGEMASTER D");
                sbSQL2.Append(@"     , DEPARTMENTMASTER E");
                if (CommonMotions.BasePeriodYear() == true)
                {
                    sbSQL2.AppendFormat(@" WHERE A.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                }
                else
                {
                    sbSQL2.AppendFormat(@" WHERE A.ConstructionYear = {0}", numUDConstPro.Value);
                }
                sbSQL2.Append(@" AND A.CONSTRUCTIONCODE = C.CONSTRUCTIONCODE");
                // The person comes from the construction, not from the minutes rows, so many
                // writers still give one group per construction.
                sbSQL2.Append(@" AND D.PERSONCODE = A.CONSTRUCTIONPERSONCODE");
                sbSQL2.Append(@" AND D.DEPARTMENTCODE = E.DEPARTMENTCODE");
                if (nDepartmentCode > 0)
                {
                    sbSQL2.AppendFormat(@" AND D.DEPARTMENTCODE = {0}", nDepartmentCode);
                }
                if (nConPerCode > 0)
                {
                    sbSQL2.AppendFormat(@" AND (A.ConstructionPersonCode = {0} OR A.ConstructionInstructor = {0} OR A.ConstrSubPersonCode = {0})", nConPerCode);
                }

                strSQL.Append(sbSQL.ToString());
                strSQL.Append(sbWhere.ToString());
                strSQL.Append(sbSQL2.ToString());
                strSQL.Append(sbWhere.ToString());
                strSQL.Append(@" GROUP BY A.CONSTRUCTIONCODE");
                strSQL.Append(@", B.DETAILSTRING");
                strSQL.Append(@", D.PERSONCODE");
                strSQL.Append(@", D.PERSONNAME");
                strSQL.Append(@", E.DEPARTMENTCODE");
                strSQL.Append(@", E.DEPARTMENTSTRING");
                strSQL.Append(@", E.DISPLAYORDER");
                strSQL.Append(@", D.DISPLAYORDER");
                // F.COMPLATEFLG is grouped because it is selected without an aggregate; the
                // parenthesis closes the UNION's second operand.
                strSQL.Append(@", F.COMPLATEFLG)");
                // Incomplete constructions (flag 0 or no ledger row) sort first, so DataDisplay
                // inserts its title row where the flag changes; the remaining keys match
                // CreateInitSQL1.
                strSQL.Append(@" ORDER BY ifnull(COMPLATEFLG, 0) ASC, 8 ASC, 9 ASC, 6 ASC, 7 ASC, 3 ASC");
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", er.Message, strSQL, sbSQL);
            }
        }


        /// <summary>
        /// 初期検索条件SQL生成
        /// </summary>
        /// <param name="strSQL"></param>
        private void CreateInitSQL(ref StringBuilder strSQL)
        {
            try
            {
                // Any other ExecuteFlg leaves strSQL empty.
                switch (m_ExecuteFlg)
                {
                    case ((int)ClsExcute.ProcessExecuteNo.DRConstruction):
                        CreateInitSQL1(ref strSQL);
                        break;
                    case ((int)ClsExcute.ProcessExecuteNo.Proceedings):
                        CreateInitSQL2(ref strSQL);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", er.Message, strSQL);
            }
        }



        /// <summary>
        /// 一覧データ表示
        /// </summary>
        private void DataDisplay()
        {
            IOConstructionBaseInfo ioMConstructionBaseInfo = new IOConstructionBaseInfo();
            ArrayList dbRecords = new ArrayList();

            DataGridView dgv = dgvMaster;

            try
            {
                // The grid is cleared before querying, so a failed query or an error leaves it
                // empty or partly filled.
                dgv.Rows.Clear();

                StringBuilder sbSQL = new StringBuilder();
                this.CreateInitSQL(ref sbSQL);

                bool bFirst = true;

                // Each record arrives as an object[] whose positions follow GetData; a false
                // result ends the method after the finally block closes the reader.
                if (ioMConstructionBaseInfo.ExecuteReader(sbSQL.ToString(), ref dbRecords, true) == false)
                {
                    //ERROR
                    return;
                }

                // Running trackers for department, person and ledger flag; all start at 0, so a
                // first record whose code is 0 shows no department or person name and adds no
                // title row.
                int nCahgeCode = 0;
                int nResetCode = 0;
                string styDpName = "";
                string styPerName = "";
                int nLedgerComplate = 0; // 工事台帳テーブル完了状態
                foreach (object[] objtmp in dbRecords)
                {
                    // 工事情報
                    styDpName = "";
                    styPerName = "";
                    // 部署が変わった時
                    if (nCahgeCode != CommonMotions.cnvInt(objtmp[(int)GetData.DepartmentCode]))
                    {
                        nCahgeCode = CommonMotions.cnvInt(objtmp[(int)GetData.DepartmentCode]);

                        #region 部署の区切り行を作る
                        styDpName = CommonMotions.cnvString(objtmp[(int)GetData.DepartmentName]);

                        if (bFirst == false)
                        {
                            dgv.Rows.Add(1);
                        }

                        bFirst = false;
                        #endregion
                    }

                    // The person name is printed only on the first row of a run of equal person
                    // codes; the tracker is not reset with the department, so the same person
                    // ending one department and starting the next is not named again.
                    if (nResetCode != CommonMotions.cnvInt(objtmp[(int)GetData.PersonCode]))
                    {
                        nResetCode = CommonMotions.cnvInt(objtmp[(int)GetData.PersonCode]);

                        styPerName = CommonMotions.cnvString(objtmp[(int)GetData.PersonName]);
                    }

                    // 工事終了分のヘッダーを作る
                    if (nLedgerComplate != CommonMotions.cnvInt(objtmp[(int)GetData.LedgerComplate]))
                    {
                        nLedgerComplate = CommonMotions.cnvInt(objtmp[(int)GetData.LedgerComplate]);

                        dgv.Rows.Add(2);
                        dgv.Rows[dgv.Rows.Count - 1].Cells[(int)DispColumn.ConstructionName].Value = s_GridColumnTitle;
                    }

                    // Rows.Add returns the new row's index, used to fill its cells.
                    int iRowNo = dgv.Rows.Add(1);
                    DataGridViewRow dgvr = dgv.Rows[iRowNo];

                    dgvr.Cells[(int)DispColumn.DepartmentCode].Value = CommonMotions.cnvInt(objtmp[(int)GetData.DepartmentCode]);
                    dgvr.Cells[(int)DispColumn.DepartmentName].Value = styDpName;

                    dgvr.Cells[(int)DispColumn.PersonCode].Value = CommonMotions.cnvInt(objtmp[(int)GetData.PersonCode]);
                    dgvr.Cells[(int)DispColumn.PersonName].Value = styPerName;

                    dgvr.Cells[(int)DispColumn.ConstructionCode].Value = CommonMotions.cnvInt(objtmp[(int)GetData.ConstructionCode]);
                    dgvr.Cells[(int)DispColumn.ConstructionName].Value = CommonMotions.cnvString(objtmp[(int)GetData.ConstructionName]);

                    // Format "#,#" prints 1234 as "1,234" and 0 as an empty string, so records of
                    // the first UNION part show a blank count.
                    dgvr.Cells[(int)DispColumn.DataCout].Value = CommonMotions.cnvInt(objtmp[(int)GetData.DataCount]).ToString("#,#");

                    //date_format でやってるのでCrateDate使用
                    dgvr.Cells[(int)DispColumn.CreateDate].Value = CommonMotions.cnvString(objtmp[(int)GetData.DailydataDate]);

                }

            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), er.Message);
            }
            finally
            {
                // The reader is closed whether the query succeeded, failed or threw.
                ioMConstructionBaseInfo.close();
                ioMConstructionBaseInfo = null;
            }
        }

        /// <summary>
        /// 初期ローディング
        /// </summary>
        private void InitDataLoad()
        {
            try
            {
                dgvMaster.Rows.Clear();
                this.DataDisplay();

                int nNowProcessNo = ClsExcute.GetNowProcessPoint();

                // More than four saved ints are needed because IntSaveParameter[3] is read as the
                // sort column index and [4] as the sort order, where 1 means ascending and any
                // other value descending.
                if (ClsExcute.ProcControlPara[nNowProcessNo].IntSaveParameter.Count > 4)
                {
                    // ソート状態
                    DataGridViewColumn column = dgvMaster.Columns[ClsExcute.ProcControlPara[nNowProcessNo].IntSaveParameter[3]];
                    ListSortDirection direction
                        = (ClsExcute.ProcControlPara[nNowProcessNo].IntSaveParameter[4] == 1 ?
                        ListSortDirection.Ascending : ListSortDirection.Descending);
                    // Separator and title rows are ordinary grid rows, so this sort moves them
                    // along with the data.
                    dgvMaster.Sort(column, direction);
                }

            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), er.Message);
            }
        }

        /// <summary>
        /// 部署コードを取得
        /// </summary>
        private int GetDepartmentCode()
        {
            try
            {
                // Index 3 into CommonDefine.SecurityRankList, compared against SecRank.
                int nSecurityRange_OnePerson = 3;

                // More than two entries means the blank entry plus at least two departments; a
                // user whose rank equals that key then gets 0, the value the grid queries treat as
                // no filter, whatever is selected.
                if (cmbDepartment.Items.Count > 2)
                {
                    if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[nSecurityRange_OnePerson].Key)
                    {
                        return 0;
                    }
                }
                return CommonMotions.cnvInt(this.cmbDepartment.SelectedValue);
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}", er.Message);
                // Errors also yield 0.
                return 0;
            }
        }

        /// <summary>
        /// 工事担当者コードを取得
        /// </summary>
        private int GetConstructionPersonCode()
        {
            try
            {
                // 0 on error, the same as the blank entry.
                return CommonMotions.cnvInt(this.cmbConstructionPerson.SelectedValue);
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}", er.Message);
                return 0;
            }
        }

        /// <summary>
        /// コンボボックス初期化
        /// </summary>
        private void InitCombBox()
        {
            try
            {
                // 全ての権限
                int nSecurityRange_AllPeson = 0;
                // 部単位
                int nSecurityRange_Department = 1;
                // 課単位
                int nSecurityRange_Group = 2;
                // 個人単位
                int nSecurityRange_OnePerson = 3;

                // Admin and all-person range show both combos and labels, as does department
                // range; group range changes only the department controls and moves the person
                // controls; one-person range hides all four; any other range keeps the designer's
                // hidden state.
                if ((CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode) ||
                    (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[nSecurityRange_AllPeson].Key))
                {
                    // 全社
                    this.DispAllCombBoxControl(true);
                }
                else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[nSecurityRange_Department].Key)
                {
                    // 部
                    this.DispAllCombBoxControl(true);
                }
                else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[nSecurityRange_Group].Key)
                {
                    // 課
                    this.NonDispDepCombBox();
                }
                else if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[nSecurityRange_OnePerson].Key)
                {
                    // 個人
                    this.DispAllCombBoxControl(false);
                }

            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), er.Message);
            }
        }

        /// <summary>
        /// 部署コンボボックスを非表示
        /// </summary>
        private void NonDispDepCombBox()
        {
            try
            {
                this.label2.Visible = false;
                // A hidden department combo makes the grid queries skip the department filter,
                // though SetcmbPersons still reads its selection through GetDepartmentCode.
                this.cmbDepartment.Visible = false;
                // With the designer positions, label3 moves to 280 + 10 = 290 and the person combo
                // to 290 + 120 + 10 = 420.
                this.label3.Location = new Point(this.label2.Location.X + 10, this.label3.Location.Y);
                this.cmbConstructionPerson.Location = new Point(this.label3.Location.X + this.label3.Width + 10, this.cmbConstructionPerson.Location.Y);
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), er.Message);
            }
        }

        /// <summary>
        /// コンボボックス表示制御
        /// </summary>
        /// <param name="bDsp">表示の場合true、非表示の場合false</param>
        private void DispAllCombBoxControl(bool bDsp)
        {
            try
            {
                // Visibility doubles as a filter switch, since the grid queries ignore a hidden
                // combo's selection.
                this.label2.Visible = bDsp;
                this.cmbDepartment.Visible = bDsp;
                this.label3.Visible = bDsp;
                this.cmbConstructionPerson.Visible = bDsp;
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), er.Message);
            }
        }

        /// <summary>
        /// 営業期の初期化
        /// </summary>
        private void SetInitnumUDConstPro()
        {
            try
            {
                int nMinVal = 0;
                int nMaxVal = 0;
                // Minimum and maximum are set before Value; NumericUpDown throws for a value
                // outside its range, which the catch would log.
                CommonMotions.GetPeriodYearMinMax(ref nMinVal, ref nMaxVal);

                this.numUDConstPro.Minimum = nMinVal;
                this.numUDConstPro.Maximum = nMaxVal;
                this.numUDConstPro.Value = CommonMotions.GetPeriodYear();
                CommonMotions.SetSerchTitle(label4, label7, numUDConstPro, label5);
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), er.Message);
            }
        }

        /// <summary>
        /// 保存された情報を設定
        /// </summary>
        private void InitDepPersonCode()
        {
            try
            {
                int nMinVal = 0;
                int nMaxVal = 0;
                // Repeats the range setup so the saved period below is checked against current
                // limits; ValueChanged is not attached yet, so these assignments reload nothing.
                CommonMotions.GetPeriodYearMinMax(ref nMinVal, ref nMaxVal);

                this.numUDConstPro.Minimum = nMinVal;
                this.numUDConstPro.Maximum = nMaxVal;
                this.numUDConstPro.Value = CommonMotions.GetPeriodYear();

                int nNowProcessNo = ClsExcute.GetNowProcessPoint();
                // Saved values exist when this screen is returned to after SubProcessExecute
                // stored them; a saved period outside the range makes the Value setter throw, and
                // the catch then skips restoring department and person.
                if (ClsExcute.ProcControlPara[nNowProcessNo].StringSaveParameter.Count > 0)
                {
                    this.numUDConstPro.Value = CommonMotions.cnvInt(ClsExcute.ProcControlPara[nNowProcessNo].StringSaveParameter[0]);

                    // The department list is rebuilt for the restored period before the saved
                    // department is selected, and the person list for that department before the
                    // saved person is selected.
                    this.SetcmbDepartment();
                    if (ClsExcute.ProcControlPara[nNowProcessNo].IntSaveParameter.Count > 0)
                    {
                        // SetcmbDepartment has reattached cmbDepartment_TextChanged, so selecting
                        // the saved department can also run that handler, which rebuilds persons
                        // and reloads the grid.
                        this.cmbDepartment.SelectedValue = ClsExcute.ProcControlPara[nNowProcessNo].IntSaveParameter[0];
                    }

                    this.SetcmbPersons();
                    if (ClsExcute.ProcControlPara[nNowProcessNo].IntSaveParameter.Count > 1)
                    {
                        this.cmbConstructionPerson.SelectedValue = ClsExcute.ProcControlPara[nNowProcessNo].IntSaveParameter[1];
                    }
                }
                else
                {
                    int nSecurityRange_OnePerson = 3;

                    // With no saved values, a list of more than two entries keeps the blank
                    // selection unless the user's rank is the one at index 3; general-affairs
                    // users also keep the blank selection.
                    if (cmbDepartment.Items.Count > 2)
                    {
                        if (CommonMotions.LoginUserSecurity.SecRank != CommonDefine.SecurityRankList[nSecurityRange_OnePerson].Key)
                        {
                            return;
                        }
                    }

                    if (CommonMotions.LoginUserSecurity.GeneralAffairs == (int)CommonDefine.OnOff.On)
                    {
                        return;
                    }

                    // Otherwise the login user's own department and then, once the person list is
                    // rebuilt for it, the user's own person are preselected.
                    this.cmbDepartment.SelectedValue = CommonMotions.LoginUserData.DepartmentCode;
                    this.SetcmbPersons();
                    this.cmbConstructionPerson.SelectedValue = CommonMotions.LoginUserData.PersonCode;
                }
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), er.Message);
            }
        }

        /// <summary>
        /// 部署コンボボックスにセット
        /// </summary>
        private void SetcmbDepartment()
        {
            IOMDepartment ioMDepartmentMaster = new IOMDepartment();

            try
            {
                // The current selection is read before the rebuild and reapplied afterwards.
                int nSelectedValue = CommonMotions.cnvInt(cmbDepartment.SelectedValue);
                int nPerYear = (int)this.numUDConstPro.Value;
                StringBuilder sbSQL = new StringBuilder();
                CommonMotions.CreateDepCombBoxSQL(ref sbSQL, nPerYear, false, false, true);

                ArrayList dbRecords = new ArrayList();

                // SQL 起動
                if (ioMDepartmentMaster.ExecuteReader(sbSQL.ToString(), ref dbRecords, true) == false)
                {
                    // A failed query leaves the previous list and its handler unchanged.
                    return;
                }

                List<KeyValuePair<int, string>> kvp = new List<KeyValuePair<int, string>>();
                // Key 0 with empty text is the blank entry that the rest of the form treats as no
                // department.
                kvp.Add(new KeyValuePair<int, string>(0, ""));

                foreach (object[] objtmp in dbRecords)
                {
                    KeyValuePair<int, string> kvpw = new KeyValuePair<int, string>(CommonMotions.cnvInt(objtmp[0]), CommonMotions.cnvString(objtmp[1]));
                    kvp.Add(kvpw);
                }

                // The handler is detached while the data source is replaced and the old value
                // reselected, so the rebuild does not cascade into SetcmbPersons and DataDisplay;
                // removing with a new delegate works because delegates compare by target and
                // method.
                this.cmbDepartment.TextChanged -= new System.EventHandler(this.cmbDepartment_TextChanged);
                this.cmbDepartment.DataSource = null;
                this.cmbDepartment.Items.Clear();
                this.cmbDepartment.Text = "";
                ComboBoxAction.InitDataSetCombBox(this.cmbDepartment, kvp, true);
                this.cmbDepartment.SelectedValue = nSelectedValue;
                this.cmbDepartment.TextChanged += new System.EventHandler(this.cmbDepartment_TextChanged);
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), er.Message);
            }
            finally
            {
                ioMDepartmentMaster.close();
                ioMDepartmentMaster = null;
            }
        }

        /// <summary>
        /// 人コンボボックスにセット
        /// </summary>
        private void SetcmbPersons()
        {
            IOMPersonInCharge ioMPersonInCharge = new IOMPersonInCharge();
            try
            {
                int nSelectedValue = CommonMotions.cnvInt(this.cmbConstructionPerson.SelectedValue);
                // With no department selected the previous person is dropped, so clearing the
                // department also clears the person.
                if (CommonMotions.cnvInt(cmbDepartment.SelectedValue) < 1)
                {
                    nSelectedValue = 0;
                }
                int nPerYear = (int)this.numUDConstPro.Value;
                // GetDepartmentCode passes 0 here for a user whose rank matches index 3 when
                // several departments are listed.
                int nDepCode = this.GetDepartmentCode();

                StringBuilder sbSQL = new StringBuilder();
                CommonMotions.CreateManCombBoxSQL(ref sbSQL, nPerYear, nDepCode, 0, false, false, true);

                ArrayList dbRecords = new ArrayList();

                // SQL 起動
                if (ioMPersonInCharge.ExecuteReader(sbSQL.ToString(), ref dbRecords, true) == false)
                {
                    return;
                }

                List<KeyValuePair<int, string>> kvp = new List<KeyValuePair<int, string>>();
                kvp.Add(new KeyValuePair<int, string>(0, ""));

                // One object is refilled for every record; each KeyValuePair keeps the code and
                // name read at that moment, so later Reader2Struct calls do not alter entries
                // already added.
                PersonInChargeMaster cMSalesMaster = new PersonInChargeMaster();
                foreach (object[] objtmp in dbRecords)
                {
                    ioMPersonInCharge.Reader2Struct(objtmp, ref cMSalesMaster);

                    KeyValuePair<int, string> kvpw = new KeyValuePair<int, string>(cMSalesMaster.PersonCode, cMSalesMaster.PersonName);
                    kvp.Add(kvpw);
                }

                // Same detach, rebind, reselect and reattach sequence as SetcmbDepartment, keeping
                // the rebuild from firing cmbConstructionPerson_TextChanged.
                this.cmbConstructionPerson.TextChanged -= new System.EventHandler(this.cmbConstructionPerson_TextChanged);
                this.cmbConstructionPerson.DataSource = null;
                this.cmbConstructionPerson.Items.Clear();
                this.cmbConstructionPerson.Text = "";
                ComboBoxAction.InitDataSetCombBox(this.cmbConstructionPerson, kvp, true);
                this.cmbConstructionPerson.SelectedValue = nSelectedValue;
                this.cmbConstructionPerson.TextChanged += new System.EventHandler(this.cmbConstructionPerson_TextChanged);
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), er.Message);
            }
            finally
            {
                ioMPersonInCharge.close();
                ioMPersonInCharge = null;
            }
        }

        /// <summary>
        /// 設定された担当者からデータを取得し、部署を表示さる。
        /// </summary>
        /// <returns></returns>
        private bool SetPerosonToDepartment()
        {
            IOMPersonInCharge ioMPersonInCharge = new IOMPersonInCharge();
            try
            {
                int nPersonCode = this.GetConstructionPersonCode();
                // No person selected: nothing to derive, and the caller goes on to reload.
                if (nPersonCode < 1)
                {
                    return true;
                }

                int nPeriodYear = (int)this.numUDConstPro.Value;
                // A department already in effect is left alone.
                if (this.GetDepartmentCode() > 0)
                {
                    return true;
                }

                StringBuilder sbSQL = new StringBuilder();
                CommonMotions.CreateMan2DepInfoSQL(ref sbSQL, nPeriodYear, nPersonCode, DateTime.MinValue);

                ArrayList dbRecords = new ArrayList();

                // SQL 起動
                if (ioMPersonInCharge.ExecuteReader(sbSQL.ToString(), ref dbRecords, true) == false)
                {
                    return false;
                }

                // No department row for the person returns false, which makes
                // cmbConstructionPerson_TextChanged skip the reload.
                if (dbRecords.Count < 1)
                {
                    return false;
                }

                object[] objtmp = (object[])dbRecords[0];

                PersonInChargeMaster cMSalesMaster = new PersonInChargeMaster();

                // Column 2 of the first record is read as the department code; the other fields of
                // cMSalesMaster keep their defaults.
                cMSalesMaster.DepartmentCode = CommonMotions.cnvInt(objtmp[2]);

                // Selecting with the handler detached avoids cmbDepartment_TextChanged, which
                // would rebuild the person list and reload the grid a second time; SetcmbPersons
                // below rebuilds the list once and keeps the person because a department is now
                // selected.
                this.cmbDepartment.TextChanged -= new System.EventHandler(this.cmbDepartment_TextChanged);
                this.cmbDepartment.SelectedValue = cMSalesMaster.DepartmentCode;
                this.cmbDepartment.TextChanged += new System.EventHandler(this.cmbDepartment_TextChanged);

                this.SetcmbPersons();

                return true;
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), er.Message);
                return false;
            }
            finally
            {
                ioMPersonInCharge.close();
                ioMPersonInCharge = null;
            }

        }

        /// <summary>
        /// ヘッダーを結合
        /// </summary>
        private void CellConnective(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                DataGridViewEX dgv = (DataGridViewEX)sender;

                if (e.RowIndex < 0)
                {
                    return;
                }

                // Only rows whose name cell holds s_GridColumnTitle are drawn here; all others,
                // including blank separators, get default painting.
                if (CommonMotions.chkObjectIsNull(dgv.Rows[e.RowIndex].Cells[(int)DispColumn.ConstructionName].Value))
                {
                    return;
                }

                if (CommonMotions.cnvString(dgv.Rows[e.RowIndex].Cells[(int)DispColumn.ConstructionName].Value).Equals(s_GridColumnTitle) == false)
                {
                    return;
                }

                // Each cell from DepartmentName through DataCout paints the same merged rectangle,
                // so whichever of them repaints draws the whole title; DepartmentCode and
                // CreateDate paint normally.
                switch (e.ColumnIndex)
                {
                    case (int)DispColumn.DepartmentName:
                    case (int)DispColumn.PersonCode:
                    case (int)DispColumn.PersonName:
                    case (int)DispColumn.ConstructionCode:
                    case (int)DispColumn.ConstructionName:
                    case (int)DispColumn.DataCout:
                        break;
                    default:
                        return;
                }

                string drawStr = CommonMotions.cnvString(dgv.Rows[e.RowIndex].Cells[(int)DispColumn.ConstructionName].Value);

                // セルの切り取る矩形
                Rectangle rct = e.CellBounds;
                // The rectangle starts at DepartmentName's displayed X and spans the summed widths
                // of columns 1 through 6, hidden ones included: 150 + 5 + 150 + 5 + 800 + 100 =
                // 1210 with the designer widths, Column8 having the default 100.
                rct.X = dgv.GetCellDisplayRectangle((int)DispColumn.DepartmentName, e.RowIndex, false).X;
                rct.Width = 0;
                for (int colNo = (int)DispColumn.DepartmentName; colNo <= (int)DispColumn.DataCout; colNo++)
                {
                    rct.Width += dgv.Columns[colNo].Width;
                }

                // Shifting up and left by one pixel lets the drawn border overlap the grid lines
                // of the neighbouring cells.
                rct.X -= 1;
                rct.Y -= 1;

                // 背景の描画
                using (SolidBrush backBrush = new SolidBrush(e.CellStyle.BackColor))
                {
                    e.Graphics.FillRectangle(backBrush, rct);

                    // 境界線の描画
                    using (Pen gridLinePen = new Pen(dgv.GridColor))
                    {

                        e.Graphics.DrawRectangle(gridLinePen, rct);
                    }
                }

                TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                // The text is lowered two pixels inside the merged rectangle.
                rct.Y += 2;

                Color forColor = e.CellStyle.ForeColor;
                Font fnt = e.CellStyle.Font;
                // Each title cell's style is set to white text on black; forColor and fnt were
                // read from e.CellStyle before this loop.
                for (int colNo = (int)DispColumn.DepartmentName; colNo <= (int)DispColumn.DataCout; colNo++)
                {
                    dgv.Rows[e.RowIndex].Cells[colNo].Style.BackColor = Color.Black;
                    dgv.Rows[e.RowIndex].Cells[colNo].Style.ForeColor = Color.White;
                }

                TextRenderer.DrawText(e.Graphics, drawStr, fnt, rct, forColor, flags);

                // Handled stops the grid from drawing the cell's own content and borders over the
                // merged title.
                e.Handled = true;
            }
            catch (Exception er)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), er.Message);
            }
        }
        #endregion


    }
}
