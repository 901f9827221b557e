/*
 * Holds per-person expense entries for one chosen month, split across six grid tabs. Load fills
 * the month, department and person combo boxes in that order, then reloads every tab through
 * DispAllTab. Changing the month, department or person reloads all tabs too. Grid clicks and edits
 * set m_bChengeAns, and FormClosing checks that flag before letting the form close. Event handlers
 * are detached while a combo is refilled or set from code, so those changes cause no extra
 * reloads. When this form was opened from the construction ledger, GetParentLedger finds that open
 * ledger form so it can be checked and redisplayed.
 */
namespace ProcessManagement.Forms.DataEntry
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using ProcessManagement.Common;
    using ProcessManagement.DataModel;
    using ProcessManagement.DB.IOAccess;
    using ProcessManagement.Forms.ControlsAction;
    using ProcessManagement.Forms.CustomControls;
    using ProcessManagement.Forms.SubForms;

    /// <summary>
    /// 交通費・購入品等入力（担当者毎経費）
    /// </summary>
    public partial class FrmTAndPCosts : Form
    {
        #region メンバ変数
        /// <summary>
        /// 変更フラグ
        /// </summary>
        private bool m_bChengeAns = false;
        /// <summary>
        /// When true, DispAllTab skips LockGrid on all tabs; when false, every tab is passed to
        /// LockGrid after a reload.
        /// </summary>
        private bool m_EditLock = false;
        /// <summary>
        /// When true, Load selects m_DepartmentCode instead of the logged-in user's department.
        /// </summary>
        private bool m_InitSetFlag = false;
        /// <summary>
        /// When true, closing skips ClsExcute.BackProcess and leaves that work to the caller.
        /// </summary>
        private bool m_SubForm = false;
        /// <summary>
        /// When true, FormClosing skips the unsaved-changes prompt.
        /// </summary>
        private bool m_ParentEnd = false;
        /// <summary>
        /// In this code it is read only by ReViewLedger, for its failure log message.
        /// </summary>
        private int m_ConstructionCode = 0;
        private int m_DepartmentCode = 0;
        /// <summary>
        /// A value above zero picks this person at load; zero falls back to the logged-in user's
        /// person code.
        /// </summary>
        private int m_PersonCode = 0;

        /// <summary>
        /// 選択中の部署（自動設定時に退避）
        /// </summary>
        private int cmbDepartment_Value = 0;

        /// <summary>
        /// タブ毎の明細グリッド
        /// </summary>
        private DataGridViewEX[] m_dispGridControl;

        /// <summary>
        /// タブ毎の支払種別合計ラベル
        /// </summary>
        private Label[,] m_label_TabTotal = new Label[6, 3];

        /// <summary>
        /// 明細列の初期幅
        /// </summary>
        private int[] m_CellSize;

        /// <summary>
        /// 完了・承認チェックの表示文字
        /// </summary>
        private string s_CheckString = "○";
        #endregion

        #region プロパティ
        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }
        public int DepartmentCode
        {
            get { return m_DepartmentCode; }
            set { m_DepartmentCode = value; }
        }
        public int PersonCode
        {
            get { return m_PersonCode; }
            set { m_PersonCode = value; }
        }
        public bool EditLock
        {
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }
        /// <summary>
        /// 部署・担当者の初期設定を行なう
        /// </summary>
        public bool InitSetFlag
        {
            get { return m_InitSetFlag; }
            set { m_InitSetFlag = value; }
        }
        public bool SubForm
        {
            get { return m_SubForm; }
            set { m_SubForm = value; }
        }
        /// <summary>
        /// 親画面から閉じるように指示された
        /// </summary>
        public bool ParentEnd
        {
            get { return m_ParentEnd; }
            set { m_ParentEnd = value; }
        }
        #endregion

        #region コンストラクタ
        public FrmTAndPCosts()
        {
            InitializeComponent();
            // Array position is the tab index 0 to 5. Array.IndexOf on a sender grid and
            // DispAllTab's 0..5 loop both depend on this order.
            m_dispGridControl = new DataGridViewEX[] { dgvPage1, dgvPage2, dgvPage3, dgvPage4, dgvPage5, dgvPage6 };
        }
        #endregion

        #region イベント
        private void FrmTAndPCosts_Load(object sender, EventArgs e)
        {
            try
            {
                // Widths are read from dgvPage1 only, before any data load, and are indexed by
                // column index.
                m_CellSize = new int[dgvPage1.ColumnCount];
                foreach (DataGridViewColumn col in dgvPage1.Columns)
                {
                    m_CellSize[col.Index] = col.Width;
                }

                // 対象年月（当月から１年前まで）
                List<KeyValuePair<string, string>> Months = new List<KeyValuePair<string, string>>();
                // Starts from the first of the month, so AddMonths never has to clamp a day
                // number.
                DateTime dtMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                // i runs 0..12 inclusive, giving 13 entries: the current month and the twelve
                // before it, newest first, each "yyyy/MM" used as both key and text.
                for (int i = 0; i <= 12; i++)
                {
                    string strMonth = dtMonth.AddMonths(-i).ToString("yyyy/MM");
                    Months.Add(new KeyValuePair<string, string>(strMonth, strMonth));
                }
                // Detached so that setting SelectedIndex does not run DispAllTab before the
                // department and person are set; the explicit DispAllTab at the end of Load does
                // the first load.
                comboBox1.SelectedIndexChanged -= new EventHandler(comboBox1_SelectedIndexChanged);
                ComboBoxAction.InitDataSetCombBox(comboBox1, Months, false);
                comboBox1.SelectedIndex = 0;
                comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);

                // 部署・担当者
                SetcmbDepartment();
                // The department comes from m_DepartmentCode only when InitSetFlag is set, but the
                // person code is chosen by its own test (m_PersonCode > 0), so the two can come
                // from different sources.
                int nDepCode = m_InitSetFlag ? m_DepartmentCode : CommonMotions.LoginUserData.DepartmentCode;
                int nPersonCode = m_PersonCode > 0 ? m_PersonCode : CommonMotions.LoginUserData.PersonCode;
                cmbDepartment.TextChanged -= new EventHandler(cmbDepartment_TextChanged);
                cmbDepartment.SelectedValue = nDepCode;
                // SetcmbPersons filters by this field, not by the combo, and the detached handler
                // would not update it, so it is set here by hand.
                cmbDepartment_Value = nDepCode;
                cmbDepartment.TextChanged += new EventHandler(cmbDepartment_TextChanged);
                // Must run after the department is known, because the person list is queried for
                // cmbDepartment_Value.
                SetcmbPersons();
                cmbConstructionPerson.TextChanged -= new EventHandler(cmbConstructionPerson_TextChanged);
                cmbConstructionPerson.SelectedValue = nPersonCode;
                cmbConstructionPerson.TextChanged += new EventHandler(cmbConstructionPerson_TextChanged);
                // Its return value is ignored here; the final DispAllTab loads the grids
                // regardless.
                SetPerosonToDepartment();

                DispAllTab();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void FrmTAndPCosts_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Prompts only when something changed and the parent has not ordered the close;
                // answering No cancels the close.
                if (m_bChengeAns && !m_ParentEnd)
                {
                    if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？",
                                        "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                // 子画面は呼出元が後処理をする
                if (!m_SubForm)
                {
                    ClsExcute.BackProcess();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            DispAllTab();
        }

        /// <summary>
        /// Stores the new department first, because SetcmbPersons reads it to rebuild the person
        /// list before all tabs reload.
        /// </summary>
        private void cmbDepartment_TextChanged(object sender, EventArgs e)
        {
            cmbDepartment_Value = CommonMotions.cnvInt(cmbDepartment.SelectedValue);
            SetcmbPersons();
            DispAllTab();
        }

        private void cmbConstructionPerson_TextChanged(object sender, EventArgs e)
        {
            // Reloads the grids only when SetPerosonToDepartment reports success.
            if (!SetPerosonToDepartment())
            {
                return;
            }
            DispAllTab();
        }

        private void TabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs TotalPrice for the tab that just became selected.
            TotalPrice(TabControl1.SelectedIndex);
        }

        /// <summary>
        /// 支払種別・完了・承認ボタンの押下
        /// </summary>
        private void dgvPage_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewEX dgv = (DataGridViewEX)sender;
                // Ignores header clicks (row -1) and clicks on read-only grids, so locked tabs
                // cannot be toggled.
                if (e.RowIndex < 0 || dgv.ReadOnly)
                {
                    return;
                }
                DataGridViewRow Row = dgv.Rows[e.RowIndex];
                switch (e.ColumnIndex)
                {
                    case (int)DispGridColumn.PaymentButton1:
                    case (int)DispGridColumn.PaymentButton2:
                    case (int)DispGridColumn.PaymentButton3:
                        // Payment type is the offset from the first payment button, so it relies
                        // on the three button columns being consecutive. For example, clicking
                        // PaymentButton3 gives 2, which also indexes s_PaymentTypeString.
                        int TypeCode = e.ColumnIndex - (int)DispGridColumn.PaymentButton1;
                        // Makes the three buttons mutually exclusive: only the clicked one gets
                        // the mark, and each is recoloured by SetGridButtonColor.
                        for (int i = (int)DispGridColumn.PaymentButton1; i <= (int)DispGridColumn.PaymentButton3; i++)
                        {
                            Row.Cells[i].Value = (i == e.ColumnIndex) ? "◆" : string.Empty;
                            SetGridButtonColor((DataGridViewButtonCell)Row.Cells[i]);
                        }
                        Row.Cells[(int)DispGridColumn.PaymentType].Value = TypeCode;
                        Row.Cells[(int)DispGridColumn.PaymentTypeName].Value = s_PaymentTypeString[TypeCode];
                        // Uses the selected tab index, since the clicked grid is the one on the
                        // visible tab.
                        TotalPrice(TabControl1.SelectedIndex);
                        m_bChengeAns = true;
                        break;
                    case (int)DispGridColumn.ApprovalCount1:
                    case (int)DispGridColumn.ApprovalCount2:
                        // An empty cell turns on (gets s_CheckString) and a filled one turns off,
                        // so each click toggles the mark.
                        bool bOn = CommonMotions.cnvString(Row.Cells[e.ColumnIndex].Value).Length == 0;
                        Row.Cells[e.ColumnIndex].Value = bOn ? s_CheckString : string.Empty;
                        SetGridButtonColor((DataGridViewButtonCell)Row.Cells[e.ColumnIndex]);
                        m_bChengeAns = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事名・業者名のダブルクリックで選択画面を開く
        /// </summary>
        private void dgvPage_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                {
                    return;
                }
                // The tab number is the sender grid's position in m_dispGridControl.
                int TabNo = Array.IndexOf(m_dispGridControl, (DataGridViewEX)sender);
                // Only the construction name column reacts; that column is kept read-only for
                // typing, so double-clicking is how it gets filled.
                if (e.ColumnIndex == (int)DispGridColumn.ConstractionName)
                {
                    SetConstruction(TabNo, e.RowIndex);
                    m_bChengeAns = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void dgvPage_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewEX dgv = (DataGridViewEX)sender;
                if (e.RowIndex < 0)
                {
                    return;
                }
                if (e.ColumnIndex == (int)DispGridColumn.EntryPrice || e.ColumnIndex == (int)DispGridColumn.EntryPriceInTax)
                {
                    DataGridViewCell cell = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    // Non-empty values are rewritten with thousands separators, e.g. 12345 becomes
                    // "12,345". An empty cell stays empty instead of becoming 0.
                    if (CommonMotions.cnvString(cell.Value).Length > 0)
                    {
                        cell.Value = CommonMotions.cnvInt(cell.Value).ToString("#,0");
                    }
                    TotalPrice(Array.IndexOf(m_dispGridControl, dgv));
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void dgvPage_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only counts as a change while the grid has focus, so values written while the focus
            // is on other controls, such as during reloads, do not mark the form dirty.
            if (((DataGridViewEX)sender).Focused)
            {
                m_bChengeAns = true;
            }
        }

        private void btnLineAdd_Click(object sender, EventArgs e)
        {
            CreateNewLineData();
        }

        private void btnLineDel_Click(object sender, EventArgs e)
        {
            DeleteLineData();
        }

        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            if (!DataEntryProcess())
            {
                return;
            }
            CommonMotions.EntryEndMessage("交通費・購入品等データ");
            // Reloading after a save also clears m_bChengeAns.
            DispAllTab();
        }

        private void btnDataDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("対象年月のデータを削除します、よろしいでしょうか？", "削除確認",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            // Stops silently when RemoveGridData returns false; the success message and reload run
            // only on true.
            if (!RemoveGridData())
            {
                return;
            }
            CommonMotions.RemoveEndMessage("交通費・購入品等データ");
            DispAllTab();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 全タブの明細を読込みロックを設定する
        /// </summary>
        private void DispAllTab()
        {
            // Guards against calls before the grid array exists or before a month is selected
            // (SelectedIndex -1).
            if (m_dispGridControl == null || comboBox1.SelectedIndex < 0)
            {
                return;
            }
            SetGridData();
            if (!m_EditLock)
            {
                for (int i = 0; i <= 5; i++)
                {
                    LockGrid(i);
                }
            }
            // Cleared last, so values loaded by SetGridData do not count as user changes.
            m_bChengeAns = false;
        }

        /// <summary>
        /// 対象年月の業務期（年度）
        /// </summary>
        private int GetTargetCount()
        {
            // Appends "/01" to the selected "yyyy/MM" month to make a full date. If cnvDate gives
            // MinValue, today is used instead. The resulting period drives the department and
            // person queries.
            DateTime dtTarget = CommonMotions.cnvDate(GetTargetMonth() + "/01");
            if (dtTarget == DateTime.MinValue)
            {
                dtTarget = DateTime.Today;
            }
            return CommonMotions.ConvDate2YearOrPeriod(dtTarget);
        }

        /// <summary>
        /// 見るモードのロック
        /// </summary>
        private void SeeModeLock(int TargetTab, bool bLock)
        {
            DataGridViewEX dgv = m_dispGridControl[TargetTab];
            dgv.ReadOnly = bLock;
            if (!bLock)
            {
                // 表示専用列は常に入力不可
                dgv.Columns[(int)DispGridColumn.DispDays].ReadOnly = true;
                dgv.Columns[(int)DispGridColumn.ConstractionName].ReadOnly = true;
                dgv.Columns[(int)DispGridColumn.PaymentTypeName].ReadOnly = true;
                dgv.Columns[(int)DispGridColumn.SlipNo].ReadOnly = true;
            }
            // The add and delete buttons follow the lock of the visible tab only; locking a hidden
            // tab leaves them untouched.
            if (TargetTab == TabControl1.SelectedIndex)
            {
                btnLineAdd.Enabled = !bLock;
                btnLineDel.Enabled = !bLock;
            }
        }

        /// <summary>
        /// 押下状態のボタンセルを着色する
        /// </summary>
        private void SetGridButtonColor(DataGridViewButtonCell cell)
        {
            // Any non-empty value (the payment mark or the check string) shows yellow; empty shows
            // white.
            if (CommonMotions.cnvString(cell.Value).Length > 0)
            {
                cell.Style.BackColor = Color.Yellow;
            }
            else
            {
                cell.Style.BackColor = Color.White;
            }
        }

        /// <summary>
        /// 部署コンボボックス設定
        /// </summary>
        private void SetcmbDepartment()
        {
            // Closed in finally, so the connection is released on early return and on exceptions.
            IOMDepartment dbMDepartment = new IOMDepartment();
            try
            {
                StringBuilder sb = new StringBuilder();
                CommonMotions.CreateDepCombBoxSQL(ref sb, GetTargetCount(), true, false, true);
                ArrayList arylstResult = new ArrayList();
                if (!dbMDepartment.ExecuteReader(sb.ToString(), ref arylstResult, true))
                {
                    return;
                }
                List<KeyValuePair<int, string>> Items = new List<KeyValuePair<int, string>>();
                // A leading blank entry with code 0 lets the combo show no department.
                Items.Add(new KeyValuePair<int, string>(0, ""));
                foreach (object[] data in arylstResult)
                {
                    // Column 0 of each result row is the code and column 1 is the name.
                    Items.Add(new KeyValuePair<int, string>(CommonMotions.cnvInt(data[0]), CommonMotions.cnvString(data[1])));
                }
                cmbDepartment.TextChanged -= new EventHandler(cmbDepartment_TextChanged);
                ComboBoxAction.InitDataSetCombBox(cmbDepartment, Items, true);
                cmbDepartment.TextChanged += new EventHandler(cmbDepartment_TextChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                dbMDepartment.close();
                dbMDepartment = null;
            }
        }

        /// <summary>
        /// 担当者コンボボックス設定（選択部署の担当者）
        /// </summary>
        private void SetcmbPersons()
        {
            IOMPersonInCharge dbMPersonInCharge = new IOMPersonInCharge();
            try
            {
                // The current person is remembered before the refill and selected again
                // afterwards, so a department change keeps the person when they are still listed.
                int SelectCode = CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
                StringBuilder sb = new StringBuilder();
                // Persons are limited to cmbDepartment_Value and to the period of the selected
                // month.
                CommonMotions.CreateManCombBoxSQL(ref sb, GetTargetCount(), cmbDepartment_Value, 0, false, false, true);
                ArrayList arylstResult = new ArrayList();
                if (!dbMPersonInCharge.ExecuteReader(sb.ToString(), ref arylstResult, true))
                {
                    return;
                }
                List<KeyValuePair<int, string>> Items = new List<KeyValuePair<int, string>>();
                Items.Add(new KeyValuePair<int, string>(0, ""));
                PersonInChargeMaster dbPerson = new PersonInChargeMaster();
                foreach (object[] data in arylstResult)
                {
                    // The same dbPerson is refilled for each row; code and name are copied into a
                    // new pair each time, so reusing it is harmless.
                    dbMPersonInCharge.Reader2Struct(data, ref dbPerson);
                    Items.Add(new KeyValuePair<int, string>(dbPerson.PersonCode, dbPerson.PersonName));
                }
                cmbConstructionPerson.TextChanged -= new EventHandler(cmbConstructionPerson_TextChanged);
                ComboBoxAction.InitDataSetCombBox(cmbConstructionPerson, Items, true);
                cmbConstructionPerson.SelectedValue = SelectCode;
                cmbConstructionPerson.TextChanged += new EventHandler(cmbConstructionPerson_TextChanged);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                dbMPersonInCharge.close();
                dbMPersonInCharge = null;
            }
        }

        /// <summary>
        /// 呼出元の工事詳細台帳
        /// </summary>
        private FrmConstructionLedger GetParentLedger()
        {
            // Returns null unless the process registered for this form is the construction ledger.
            // Otherwise it returns the first open FrmConstructionLedger.
            if (ClsExcute.SubFormHandleList[(int)ClsExcute.ProcIndex.TAndPCosts].ProcessNo
                != (int)ClsExcute.ProcessExecuteNo.ConstructionLedger)
            {
                return null;
            }
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is FrmConstructionLedger)
                {
                    return (FrmConstructionLedger)frm;
                }
            }
            return null;
        }

        /// <summary>
        /// 工事詳細台帳から開かれたか
        /// </summary>
        private bool LedgerIsParent()
        {
            return GetParentLedger() != null;
        }

        /// <summary>
        /// 台帳の工事が明細に含まれるか
        /// </summary>
        private bool CheckTargetConstrction()
        {
            // Needs LedgerIsParent() to be true first, because GetParentLedger's result is used
            // without a null check.
            int nLedgerCode = GetParentLedger().ConstructionCode;
            foreach (DataGridViewEX dgv in m_dispGridControl)
            {
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    // Scans every row of all six grids and returns true on the first row whose
                    // construction code matches the ledger's.
                    if (CommonMotions.cnvInt(row.Cells[(int)DispGridColumn.ConstractionCode].Value) == nLedgerCode)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 呼出元の工事詳細台帳を再表示する
        /// </summary>
        private void ReViewLedger()
        {
            // Reading ReViewLedge asks the ledger to redisplay itself; false is only logged,
            // together with this form's ConstructionCode.
            if (!GetParentLedger().ReViewLedge)
            {
                logger.ErrorFormat("工事詳細台帳の再表示に失敗しました：{0}", ConstructionCode);
            }
        }
        #endregion
    }
}
