/*
 * Shows a dialog for editing per-expense ratio and amount rows, taken from GridData, against the
 * order amount in OrdersPrice. Load fills the grid from GridData and pads it to at least four
 * rows. While the user edits, CellValueChanged keeps each row's ratio and amount consistent with
 * the total shown in lblTotal. The change button copies coded rows back into the same GridData
 * list and records OK in EndButton, while the end button or the title bar leaves Cancel.
 * m_bProcLockFlag is shared by Load and CellValueChanged so the handler does not react to rows the
 * form writes itself.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.DataEntry;

using ProcessManagement.Common;

namespace ProcessManagement.Forms.SubForms
{
    /// <summary>
    /// 経費変更フォーム
    /// </summary>
    public class FrmChangeExpenses : Form
    {
        #region ログ
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region メンバー変数
        /// <summary>
        /// Set by any handled cell edit and cleared only by the change button, so FormClosing asks
        /// for confirmation whenever edits would be discarded.
        /// </summary>
        private bool   m_bDataChange;									// データの変更状態{True:変更あり, False:無し}
        /// <summary>
        /// Stays DialogResult.None until a button or FormClosing sets it; callers read it through
        /// EndButton after the form closes.
        /// </summary>
        private DialogResult m_EndButton;								// 終了時のボタン({OK or Cancel})
        private object m_OrdersPrice = 0;								// 受注金額
        /// <summary>
        /// Each element is an Object[] whose positions follow GridColumns, so it can be passed
        /// straight to Rows.Add and rebuilt the same way by GetDspData.
        /// </summary>
        private ArrayList m_GridData;									// Gridデータ格納エリア{コード,割合,金額}
        /// <summary>
        /// Starts true so the CellValueChanged events raised while Load adds rows are ignored; Load
        /// sets it false once the grid is filled.
        /// </summary>
        private bool m_bProcLockFlag = true;							// 処理中断フラグ{True:中断, False:処理続行}
        private FrmHelp helpfrm;                                        // ヘルプ
        #endregion

        #region コントロール
        private IContainer components = null;
        private Button btnExecProc1;
        private Button btnEnd;
        private Panel panel1;
        private DataGridViewEX dgvMaster;
        private Label label7;
        private Label lblTotal;
        private Button btnLineRemove;
        private Button btnLineCreate;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private Button btnHelp;
        #endregion

        #region DataGrid列番号
        /// <summary>
        /// Cell indexes into dgvMaster, matching the order in which InitializeComponent adds the
        /// columns (Column2, Column1, Column3, Column4, Column5); ExpCode falls on the hidden
        /// Column1.
        /// </summary>
        private enum GridColumns : int
        {
            No,													// 経費番号
            ExpCode,											// 経費コード
            ExpName,											// 経費名称
            ExpParcent,											// 経費割合
            ExpPrice,											// 経費金額
        }
        
        #endregion

        #region プロパティ
        /// <summary>
        /// 受注金額
        /// </summary>
        public object OrdersPrice
        {
            get { return m_OrdersPrice;}
            set { m_OrdersPrice = value;}
        }
        /// <summary>
        /// Gridデータ格納エリア{コード,割合,金額}
        /// </summary>
        public ArrayList GridData
        {
            // The setter keeps the caller's list itself, so the Clear and Add calls in
            // GridDspData-style write-back change that same list.
            get { return m_GridData;}
            set { m_GridData = value;}
        }
        /// <summary>
        /// 終了時のボタン({OK or Cancel})
        /// </summary>
        public DialogResult EndButton
        {
            get { return m_EndButton;}
        }
        #endregion

        public FrmChangeExpenses()
        {
            InitializeComponent();
        }

        #region フォームイベント
        /// <summary>
        /// フォームロードイベント
        /// </summary>
        private void FrmCostStructureDiag_Load(object sender, EventArgs e)
        {
            // Pins the maximized bounds to the form's current rectangle.
            this.MaximizedBounds = new Rectangle(this.Left, this.Top, this.Width, this.Height);
            InitDataLoad();
            m_bProcLockFlag = false;
        }
        /// <summary>
        /// フォームクローズイベント
        /// </summary>
        private void FrmChangeExpenses_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing through the change button never reaches this prompt because
            // btnExecProc1_Click clears m_bDataChange first; answering No cancels the close and
            // leaves m_EndButton unchanged.
            if (m_bDataChange)
            {
                if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？", "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
            // Covers closing from the title bar, where no button has set a result.
            if (m_EndButton == DialogResult.None)
            {
                m_EndButton = System.Windows.Forms.DialogResult.Cancel;
            }
        }
        #endregion

        #region ボタンイベント
        /// <summary>
        /// 「変　更」ボタンクリック
        /// </summary>
        private void btnExecProc1_Click(object sender, EventArgs e)
        {
            // Writes the edited rows back into GridData before the result is set to OK.
            GetDspData();
            m_EndButton = DialogResult.OK;
            // Cleared before Close so FormClosing does not ask to discard the change that was just
            // saved.
            m_bDataChange = false;
            Close();
        }
        /// <summary>
        /// 「終　了」ボタンクリック
        /// </summary>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            m_EndButton = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// 経費行作成ボタンクリック
        /// </summary>
        private void btnLineCreate_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 経費行削除ボタンクリック
        /// </summary>
        private void btnLineRemove_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region メソッド
        /// <summary>
        /// 初期データロード
        /// </summary>
        private void InitDataLoad()
        {
            try
            {
                // CellValueChanged later parses this label text with cnvDouble as the total, so
                // any backslash characters are removed from the converted order amount.
                lblTotal.Text = CommonMotions.cnvString(m_OrdersPrice).Replace("\\", "");
                // A null GridData throws here; the catch logs it and the finally still pads the
                // grid.
                foreach (Object[] objAry in m_GridData)
                {
                    dgvMaster.Rows.Add(objAry);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Pads the grid to four rows: one loaded row adds 3 blank rows, none adds 4, and
                // four or more add nothing.
                if (dgvMaster.RowCount <= 3)
                {
                    dgvMaster.Rows.Add(4 - dgvMaster.RowCount);
                }
            }
        }
        #endregion

        #region DataGrid用イベント
        /// <summary>
        /// ｸﾞﾘｯﾄﾞセル値変更イベント
        /// </summary>
        private void dgvMaster_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int ColumnIndex;
            double dblPrice;
            double dblParcent;

            // 初期ロード
            bool bLockFlag = m_bProcLockFlag;
            try
            {
                // Skips events raised during Load and those this handler raises itself when it
                // writes the two cells below.
                if (m_bProcLockFlag)
                {
                    return;
                }

                m_bProcLockFlag = true;

                DataGridViewEX dgvWork = dgvMaster;
                // Works on the current row and cell rather than on the indexes in e.
                DataGridViewRow dgvRow = dgvWork.CurrentRow;
                DataGridViewCell dgvCell = dgvWork.CurrentCell;

                dblPrice = CommonMotions.cnvDouble(lblTotal.Text);
                dblParcent = CommonMotions.cnvDouble(dgvRow.Cells[(int)GridColumns.ExpParcent].Value);
                double price = CommonMotions.cnvDouble(dgvRow.Cells[(int)GridColumns.ExpPrice].Value);
                ColumnIndex = dgvCell.ColumnIndex;
                // Editing the ratio recomputes the amount, editing the amount recomputes the
                // ratio, and any other column only reformats both. Example with a total of
                // 1,000,000: a ratio of 12.5 gives an amount of 125,000, and an amount of 250,000
                // gives a ratio of 25.00.
                switch (ColumnIndex)
                {
                    case (int)GridColumns.ExpParcent:
                        price = dblParcent / 100 * dblPrice;
                        break;
                    case (int)GridColumns.ExpPrice:
                        // A zero order amount would make the division meaningless, so the ratio is
                        // reported as 0 instead.
                        if (dblPrice != 0) 
                        {
                            dblParcent = price / dblPrice * 100;
                        }
                        else
                        {
                            dblParcent = 0;
                        }
                        break;
                }
                // The ratio is written with two decimals and the amount goes through cnvRoundUp
                // with thousands separators. Each write raises CellValueChanged again, and the
                // lock flag makes that call return at once.
                dgvRow.Cells[(int)GridColumns.ExpParcent].Value = dblParcent.ToString("0.00");
                dgvRow.Cells[(int)GridColumns.ExpPrice].Value = CommonMotions.cnvRoundUp(price).ToString("#,0");

                m_bDataChange = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                m_bProcLockFlag = bLockFlag;
            }
        }

        /// <summary>
        /// ｸﾞﾘｯﾄﾞセルフォーカス(セルにフォーカスが当たったら入力モードを[IME無効]にする)
        /// </summary>
        private void dgvMaster_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewEX dgvWork = dgvMaster;
                int cellIndex = e.ColumnIndex;
                switch (cellIndex)
                {
                    // Every column takes this branch, disabling the IME on the whole grid.
                    default:
                        dgvWork.ImeMode = ImeMode.Disable;
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 表示データ取得
        /// </summary>
        private void GetDspData()
        {
            try
            {
                // Rebuilds the caller's list in place rather than replacing it.
                m_GridData.Clear();
                DataGridViewEX dgvWork = dgvMaster;
                for (int idx = 0; idx < dgvWork.RowCount; idx++)
                {
                    DataGridViewRow dgvRow = dgvWork.Rows[idx];
                    // Only rows whose code converts to a non-zero integer are copied, in grid
                    // order, as five-value arrays in column order.
                    if (CommonMotions.cnvInt(dgvRow.Cells[(int)GridColumns.ExpCode].Value) != 0)
                    {
                        Object[] objLine = new Object[5] {dgvRow.Cells[0].Value
                                                         ,dgvRow.Cells[1].Value
                                                         ,dgvRow.Cells[2].Value
                                                         ,dgvRow.Cells[3].Value
                                                         ,dgvRow.Cells[4].Value
                        };
                        m_GridData.Add(objLine);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                if (dgvMaster.RowCount <= 3)
                {
                    dgvMaster.Rows.Add(4 - dgvMaster.RowCount);
                }
            }
        }


        #region アイコンメニュー
        /// <summary>
        /// ヘルプフォーム起動
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                //------------------------
                // Form起動
                //------------------------
                if (helpfrm != null)
                {
                    return;
                }
                helpfrm = new FrmHelp();
                // Hooked before Show so the field is reset when the help window closes, which lets
                // the button open it again.
                helpfrm.FormClosed += new FormClosedEventHandler(this.FrmHelp_FormClosed);
                helpfrm.ProcessNo = 9010;
                helpfrm.Show(this);
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                helpfrm.Dispose();
                helpfrm = null;
            }

        }
        /// <summary>
        /// ヘルプフォームクローズ
        /// </summary>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Disposes and forgets the help window so btnHelp_Click can create a new one, then
                // brings this form back to the front.
                helpfrm.Dispose();
                helpfrm = null;
                GC.Collect();
                this.Activate();
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region フォームデザイン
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

        /// <summary>
        /// コントロール初期化
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle noStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle nameStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle parcentStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle priceStyle = new DataGridViewCellStyle();
            this.btnExecProc1 = new Button();
            this.btnEnd = new Button();
            this.panel1 = new Panel();
            this.btnLineCreate = new Button();
            this.btnLineRemove = new Button();
            this.dgvMaster = new DataGridViewEX();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.label7 = new Label();
            this.lblTotal = new Label();
            this.btnHelp = new Button();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.dgvMaster)).BeginInit();
            this.SuspendLayout();
            // 
            // btnExecProc1
            // 
            this.btnExecProc1.BackColor = Color.Green;
            this.btnExecProc1.ForeColor = Color.White;
            this.btnExecProc1.Location = new Point(353, 10);
            this.btnExecProc1.Name = "btnExecProc1";
            this.btnExecProc1.Size = new Size(140, 40);
            this.btnExecProc1.TabIndex = 0;
            this.btnExecProc1.Text = "変　更";
            this.btnExecProc1.UseVisualStyleBackColor = false;
            this.btnExecProc1.Click += new EventHandler(this.btnExecProc1_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.BackColor = Color.Blue;
            this.btnEnd.ForeColor = Color.White;
            this.btnEnd.Location = new Point(509, 10);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new Size(140, 40);
            this.btnEnd.TabIndex = 3;
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new EventHandler(this.btnEnd_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.btnEnd);
            this.panel1.Controls.Add(this.btnLineCreate);
            this.panel1.Controls.Add(this.btnLineRemove);
            this.panel1.Controls.Add(this.btnExecProc1);
            this.panel1.Location = new Point(-8, 184);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(660, 60);
            this.panel1.TabIndex = 3;
            // 
            // btnLineCreate
            // 
            this.btnLineCreate.BackColor = Color.FromArgb(128, 255, 128);
            this.btnLineCreate.ForeColor = Color.Black;
            this.btnLineCreate.Location = new Point(10, 10);
            this.btnLineCreate.Name = "btnLineCreate";
            this.btnLineCreate.Size = new Size(140, 40);
            this.btnLineCreate.TabIndex = 0;
            this.btnLineCreate.Text = "経費行作成";
            this.btnLineCreate.UseVisualStyleBackColor = false;
            this.btnLineCreate.Visible = false;
            this.btnLineCreate.Click += new EventHandler(this.btnLineCreate_Click);
            // 
            // btnLineRemove
            // 
            this.btnLineRemove.BackColor = Color.FromArgb(255, 128, 255);
            this.btnLineRemove.ForeColor = Color.Black;
            this.btnLineRemove.Location = new Point(158, 10);
            this.btnLineRemove.Name = "btnLineRemove";
            this.btnLineRemove.Size = new Size(140, 40);
            this.btnLineRemove.TabIndex = 0;
            this.btnLineRemove.Text = "経費行削除";
            this.btnLineRemove.UseVisualStyleBackColor = false;
            this.btnLineRemove.Visible = false;
            this.btnLineRemove.Click += new EventHandler(this.btnLineRemove_Click);
            // 
            // dgvMaster
            // 
            this.dgvMaster.AllowUserToAddRows = false;
            this.dgvMaster.AllowUserToDeleteRows = false;
            this.dgvMaster.AllowUserToResizeColumns = false;
            this.dgvMaster.AllowUserToResizeRows = false;
            this.dgvMaster.BackgroundColor = Color.White;
            this.dgvMaster.BorderStyle = BorderStyle.Fixed3D;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgvMaster.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvMaster.ColumnHeadersHeight = 26;
            this.dgvMaster.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMaster.Columns.AddRange(new DataGridViewColumn[] {
                this.Column2,
                this.Column1,
                this.Column3,
                this.Column4,
                this.Column5});
            this.dgvMaster.EnableHeadersVisualStyles = false;
            this.dgvMaster.ImeMode = ImeMode.Disable;
            this.dgvMaster.Location = new Point(3, 41);
            this.dgvMaster.Name = "dgvMaster";
            this.dgvMaster.RowHeadersVisible = false;
            this.dgvMaster.RowHeadersWidth = 26;
            this.dgvMaster.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvMaster.RowTemplate.Height = 24;
            this.dgvMaster.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvMaster.Size = new Size(640, 124);
            this.dgvMaster.TabIndex = 4;
            this.dgvMaster.CellEnter += new DataGridViewCellEventHandler(this.dgvMaster_CellEnter);
            this.dgvMaster.CellValueChanged += new DataGridViewCellEventHandler(this.dgvMaster_CellValueChanged);
            // 
            // Column2
            // 
            noStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            noStyle.Font = new Font("Century", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Column2.DefaultCellStyle = noStyle;
            this.Column2.Frozen = true;
            this.Column2.HeaderText = "№";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 60;
            // 
            // Column1
            // 
            this.Column1.Frozen = true;
            this.Column1.HeaderText = "経費番号";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Visible = false;
            this.Column1.Width = 5;
            // 
            // Column3
            // 
            nameStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            nameStyle.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.Column3.DefaultCellStyle = nameStyle;
            this.Column3.Frozen = true;
            this.Column3.HeaderText = "経費名称";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 280;
            // 
            // Column4
            // 
            parcentStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            parcentStyle.Font = new Font("Century", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Column4.DefaultCellStyle = parcentStyle;
            this.Column4.Frozen = true;
            this.Column4.HeaderText = "比率(％)";
            this.Column4.Name = "Column4";
            this.Column4.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column4.Width = 120;
            // 
            // Column5
            // 
            priceStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            priceStyle.Font = new Font("Century", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Column5.DefaultCellStyle = priceStyle;
            this.Column5.Frozen = true;
            this.Column5.HeaderText = "金　額";
            this.Column5.Name = "Column5";
            this.Column5.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column5.Width = 160;
            // 
            // label7
            // 
            this.label7.BackColor = Color.SandyBrown;
            this.label7.BorderStyle = BorderStyle.Fixed3D;
            this.label7.Location = new Point(2, 8);
            this.label7.Name = "label7";
            this.label7.Size = new Size(114, 25);
            this.label7.TabIndex = 37;
            this.label7.Text = "受注金額";
            this.label7.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblTotal
            // 
            this.lblTotal.BackColor = Color.White;
            this.lblTotal.BorderStyle = BorderStyle.FixedSingle;
            this.lblTotal.Font = new Font("Century", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.ForeColor = Color.Black;
            this.lblTotal.Location = new Point(124, 8);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new Size(150, 25);
            this.lblTotal.TabIndex = 38;
            this.lblTotal.Text = "999,999,999";
            this.lblTotal.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnHelp.BackColor = Color.Black;
            this.btnHelp.Font = new Font("MS UI Gothic", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.btnHelp.ForeColor = Color.White;
            this.btnHelp.Location = new Point(612, 0);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(30, 30);
            this.btnHelp.TabIndex = 119;
            this.btnHelp.TabStop = false;
            this.btnHelp.Text = "？";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // FrmChangeExpenses
            // 
            this.AcceptButton = this.btnExecProc1;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.ClientSize = new Size(644, 241);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.dgvMaster);
            this.Controls.Add(this.panel1);
            this.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmChangeExpenses";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "経　費　変　更";
            this.FormClosing += new FormClosingEventHandler(this.FrmChangeExpenses_FormClosing);
            this.Load += new EventHandler(this.FrmCostStructureDiag_Load);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvMaster)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
