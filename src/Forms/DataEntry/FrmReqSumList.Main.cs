/*
 * Holds the constants, colour tables, state fields and properties of the payment check form, plus
 * the event handlers that send user actions to the form's processing methods. Loading runs
 * InitFormTitleSet and then InitFormLoad. Condition changes call DataChangeMsg first and redraw
 * through DispShowView only when it returns true. Grid handlers record the cell being edited,
 * commit combo choices at once and recalculate after mouse release. Buttons delegate to single
 * methods. Closing repeats the unsaved-change check, calls TerminatingProcess and then steps back
 * with ClsExcute.BackProcess. m_Updating makes the department, person and company handlers ignore
 * events during refreshes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.SubForms;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 支払確認（業者・職人の請求と支払の集計）画面
    /// </summary>
    public partial class FrmReqSumList : Form
    {
        #region 定数
        /// <summary>
        /// 業者未設定時の名称
        /// </summary>
        private static string s_UnknownString = "不明";
        /// <summary>
        /// 実行予算を超えた請求の注釈
        /// </summary>
        private static string s_strOverComment = "予算超過";
        /// <summary>
        /// 承認者１人分の列数
        /// </summary>
        private static int s_ShoninBlockCnt = Enum.GetNames(typeof(ShoninBlockDef)).Length;
        /// <summary>
        /// 業者区分（0：職工業者、1：手間業者）ごとの承認名称（ClsExcute.AppovalList）
        /// </summary>
        private static string[] s_MyProcessName = new string[] { "業者支払承認", "手間支払承認" };
        #endregion

        #region 色定義
        /// <summary>
        /// 列見出しの色（[0]:請求額、[1]:支払額）
        /// </summary>
        private Color[] HeaderColor = new Color[] { Color.LightGreen, Color.SkyBlue };
        /// <summary>
        /// 承認者の色（[未承認,承認済][文字色,背景色]）
        /// </summary>
        private Color[,] ShoninColor = new Color[,] { { Color.Black, Color.White }, { Color.White, Color.Blue } };
        /// <summary>
        /// 行種別（RowsTypeDef）ごとの色（[行種別][文字色,背景色]）
        /// </summary>
        private Color[,] RowDefaultColor = new Color[,] {
            { Color.Black, Color.White },               // 明細
            { Color.Black, Color.LightYellow },         // 小計
            { Color.Black, Color.LightCyan },           // 消費税
            { Color.Black, Color.Honeydew },            // 高速代
            { Color.Black, Color.Honeydew },            // 金物代
            { Color.Black, Color.Honeydew },            // 産廃税
            { Color.Black, Color.Honeydew },            // 協力金
            { Color.Black, Color.Khaki },               // 合計
            { Color.White, Color.DarkGreen },           // 総合計
        };
        /// <summary>
        /// 明細行の背景色（[0]:台帳関連付け済、[1]:台帳未関連付け）
        /// </summary>
        private Color[] m_RowBackColor = new Color[] { Color.White, Color.MistyRose };
        #endregion

        #region メンバー変数
        /// <summary>起動元（StartSource）</summary>
        private int m_StartSourceFlg = (int)StartSource.FromMenu;
        /// <summary>業者区分（0：職工業者、1：手間業者）</summary>
        private int m_Labourkind = 0;
        /// <summary>起動元指定の支払担当者</summary>
        private int m_PayPersonCode = 0;
        /// <summary>起動元指定の支払担当部署</summary>
        private int m_PayDepartment = 0;
        /// <summary>起動元指定の対象年月</summary>
        private int m_OrderDate = 0;
        /// <summary>編集ロック</summary>
        private bool m_EditLock = false;
        /// <summary>承認処理用の抽出条件（業者区分・対象年月・部署・担当者）</summary>
        private int[] m_ApprovalPara = new int[4];
        /// <summary>表示中の対象年月</summary>
        private int m_SelTargetDate = 0;
        /// <summary>表示件数</summary>
        private int m_Select_DataCount = 0;
        /// <summary>選択行の工事コード</summary>
        private int m_ConstructionCode = 0;
        /// <summary>選択行の工事情報</summary>
        private ConstructionBaseInfo m_ConstructionBaseInfo = new ConstructionBaseInfo();
        /// <summary>終了時に前の処理へ戻る</summary>
        private bool m_CloseingProcessOn = true;
        /// <summary>親画面も終了する</summary>
        private bool m_ParentEnd = false;
        /// <summary>画面更新中（セルのイベントを変更としない）</summary>
        private bool m_Updating = false;
        /// <summary>データ変更フラグ</summary>
        private bool m_bChengeAns = false;
        /// <summary>ユーザー権限</summary>
        private ClsSecurityPermission.UserInfo m_UserInfo = new ClsSecurityPermission.UserInfo {
            m_Type = CommonDefine.SecurityRankPos.NormalAuthority,
            m_GeneralAffairsFlg = 0, m_SecRange = ClsSecurityPermission.SecRangeType.InCharge
        };
        /// <summary>申請・承認パネル</summary>
        private List<Panel> m_ApplPnlList = new List<Panel>();
        /// <summary>他の処理メニュー</summary>
        private ContextMenuStrip m_ProcessContextMenuStrip = new ContextMenuStrip();
        /// <summary>手入力請求書の入力一覧</summary>
        private FrmInputBillingList m_FrmWebInput = null;
        /// <summary>協力会社メール送信キューの連番</summary>
        private int m_QueSeqNo = 0;
        /// <summary>部署・担当者コンボの変更前の値</summary>
        private int nDepartmentPrevVal = 0;
        /// <summary>
        /// cmbPerson_TextChanged puts this value back when DataChangeMsg returns false. It is
        /// overwritten only after a change has been accepted.
        /// </summary>
        private int nPersonPrevVal = 0;
        /// <summary>前回選択行・表示先頭行</summary>
        private int m_BeforeRowIndex = -1;
        /// <summary>
        /// Both fields start at -1, which is outside any valid row index.
        /// </summary>
        private int m_BeforeDispRowIndex = -1;
        /// <summary>編集開始したセルとその値</summary>
        private int m_CheckCol = -1;
        /// <summary>
        /// DataGridView_CellBeginEdit sets this together with m_CheckCol and m_BeforeValue, so the
        /// three always describe the same cell.
        /// </summary>
        private int m_CheckRow = -1;
        /// <summary>
        /// Holds the cell's raw Value object as it was when editing began, which may be null for an
        /// empty cell.
        /// </summary>
        private object m_BeforeValue = null;
        private long m_Brfore_Value = 0;
        #endregion

        #region プロパティ
        /// <summary>
        /// 起動元（StartSource）
        /// </summary>
        public int StartSourceFlg
        {
            get { return m_StartSourceFlg; }
            set { m_StartSourceFlg = value; }
        }
        /// <summary>
        /// 業者区分（0：職工業者、1：手間業者）
        /// </summary>
        public int Labourkind
        {
            get { return m_Labourkind; }
            set { m_Labourkind = value; }
        }
        /// <summary>
        /// 支払担当者
        /// </summary>
        public int PayPersonCode
        {
            get { return m_PayPersonCode; }
            set { m_PayPersonCode = value; }
        }
        /// <summary>
        /// 対象年月
        /// </summary>
        public int OrderDate
        {
            get { return m_OrderDate; }
            set { m_OrderDate = value; }
        }
        /// <summary>
        /// 編集ロック
        /// </summary>
        public bool EditLock
        {
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }
        /// <summary>
        /// 承認処理用の抽出条件（業者区分・対象年月・部署・担当者）
        /// </summary>
        public int[] ApprovalPara
        {
            // The getter returns the array itself, so changing its elements changes this form's
            // conditions. The setter replaces the whole reference.
            get { return m_ApprovalPara; }
            set { m_ApprovalPara = value; }
        }
        /// <summary>
        /// 承認対象データのFROM句・WHERE句（ApprovalParaの条件）
        /// </summary>
        public string GetAppSQL
        {
            // ApprovalTargetSQL runs on every read, so the text always reflects the current
            // ApprovalPara contents.
            get { return ApprovalTargetSQL(); }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmReqSumList()
        {
            InitializeComponent();
        }

        #region フォームのイベント
        private void FrmReqSumList_Load(object sender, EventArgs e)
        {
            InitFormTitleSet();
            InitFormLoad();
        }

        private void FrmReqSumList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If m_CloseingProcessOn is false, the unsaved-change prompt is skipped and the close
            // always goes ahead.
            if (m_CloseingProcessOn && !DataChangeMsg())
            {
                // Cancelling here keeps the form open, and neither TerminatingProcess nor
                // BackProcess runs.
                e.Cancel = true;
                return;
            }
            // Every close that is not cancelled runs this, whatever the value of
            // m_CloseingProcessOn.
            TerminatingProcess();
            if (m_CloseingProcessOn)
            {
                // Stepping back happens only after TerminatingProcess has finished, and only when
                // the flag is set.
                ClsExcute.BackProcess();
            }
        }

        private void FrmWebInput_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposing the form and clearing the reference leaves m_FrmWebInput null once the
            // input list has closed. Activate then brings this form back to the front.
            m_FrmWebInput.Dispose();
            m_FrmWebInput = null;
            Activate();
        }
        #endregion

        #region 条件のイベント
        private void cmbTargetMonth_TextChanged(object sender, EventArgs e)
        {
            if (!DataChangeMsg()) return;
            // cnvInt converts the selected month value for GetEntryFromTo before the view is
            // redrawn for that month.
            GetEntryFromTo(CommonMotions.cnvInt(cmbTargetMonth.SelectedValue));
            DispShowView();
        }

        private void cmbDepartment_TextChanged(object sender, EventArgs e)
        {
            // Returning while m_Updating is set stops a refresh that fills or sets the combo from
            // prompting or redrawing.
            if (m_Updating) return;
            // Declining to drop unsaved changes puts the previous department back.
            if (!DataChangeMsg())
            {
                // The handler is detached while the old value is put back, so the restore does not
                // re-enter this method and prompt a second time.
                cmbDepartment.TextChanged -= new EventHandler(cmbDepartment_TextChanged);
                cmbDepartment.SelectedValue = nDepartmentPrevVal;
                cmbDepartment.TextChanged += new EventHandler(cmbDepartment_TextChanged);
                return;
            }
            // The new value is recorded only after the change is accepted, so a later refusal
            // restores this department.
            nDepartmentPrevVal = GetDepartmentCode();
            // The person list is refilled for the new department before DispShowView runs.
            SetcmbPersons();
            DispShowView();
        }

        private void cmbPerson_TextChanged(object sender, EventArgs e)
        {
            // Like the department combo, this combo is ignored while m_Updating is set.
            if (m_Updating) return;
            if (!DataChangeMsg())
            {
                // Detaching the handler around the restore stops the reset from firing this method
                // again.
                cmbPerson.TextChanged -= new EventHandler(cmbPerson_TextChanged);
                cmbPerson.SelectedValue = nPersonPrevVal;
                cmbPerson.TextChanged += new EventHandler(cmbPerson_TextChanged);
                return;
            }
            nPersonPrevVal = GetConstrPersonCode();
            // The department is brought into line with the chosen person before the view is
            // redrawn.
            SetPerosonToDepartment();
            DispShowView();
        }

        private void rdbCompany_CheckedChanged(object sender, EventArgs e)
        {
            // Changes made during a refresh are ignored. Any other change redraws the view at
            // once.
            if (m_Updating) return;
            DispShowView();
        }
        #endregion

        #region グリッドのイベント
        private void DataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The column, row and value at the moment editing starts are kept in fields for use
            // after the edit.
            m_CheckCol = e.ColumnIndex;
            m_CheckRow = e.RowIndex;
            m_BeforeValue = dgvData[e.ColumnIndex, e.RowIndex].Value;
        }

        private void DataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A combo cell is committed at once so its value change is handled on selection.
            if (dgvData.IsCurrentCellDirty && dgvData.CurrentCell is DataGridViewComboBoxCell)
            {
                // Committing at once writes the selected item to the cell value immediately,
                // without waiting for the cell to lose focus. Value-change handling therefore runs
                // as soon as an item is chosen.
                dgvData.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void dgvCompany_MouseUp(object sender, MouseEventArgs e)
        {
            // Recalculation runs on every mouse release over the grid, including clicks that
            // change nothing.
            GridCalcProc();
        }

        private void dgvData_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A combo cell holding a value outside its list is shown blank instead of raising a dialog.
            e.ThrowException = false;
        }
        #endregion

        #region ボタンのイベント
        private void btnAddCompany_Click(object sender, EventArgs e)
        {
            AddCompanyDiag();
        }

        private void btnDelCompany_Click(object sender, EventArgs e)
        {
            RemoveCompany();
        }

        private void btnAddProject_Click(object sender, EventArgs e)
        {
            ShowProjectDiag();
        }

        private void btnDelProject_Click(object sender, EventArgs e)
        {
            RemoveProject();
        }

        private void btnLinkLedger_Click(object sender, EventArgs e)
        {
            GetLedgerInfoDiag();
        }

        private void btnAutoCalc_Click(object sender, EventArgs e)
        {
            // The change flag is set only when CalculateCompany returns true. A false result
            // leaves any earlier true value in place.
            if (CalculateCompany())
            {
                m_bChengeAns = true;
            }
        }

        private void btnPetition_Click(object sender, EventArgs e)
        {
            // PetitionProcess runs only when PettionDataSelectCheck accepts the current selection.
            if (!PettionDataSelectCheck()) return;
            PetitionProcess();
        }

        private void btnApproval_Click(object sender, EventArgs e)
        {
            ApprovalProcess();
        }

        private void btnOnApproval_Click(object sender, EventArgs e)
        {
            OnApprovalProcess();
        }

        private void btnOnHold_Click(object sender, EventArgs e)
        {
            OnHoldProcess();
        }

        private void btnNotApproval_Click(object sender, EventArgs e)
        {
            NotApprovalProcess();
        }

        private void btnTotalDsp_Click(object sender, EventArgs e)
        {
            DispReqSumTotalList();
        }

        private void btnCsvOutput_Click(object sender, EventArgs e)
        {
            // The using block disposes the path dialog on every exit, including the early return.
            using (FrmSaveFilePath frmPath = new FrmSaveFilePath())
            {
                frmPath.ShowDialog(this);
                // Any result other than OK ends the handler before an output object is created.
                if (frmPath.EndButton != DialogResult.OK) return;
                ClsReqSumListOutput output = new ClsReqSumListOutput();
                // The same month goes both into TargetMonth and into the third argument of
                // OutPutData.
                output.TargetMonth = m_SelTargetDate;
                output.Labourkind = m_Labourkind;
                // m_Labourkind 1 gives a name ending in _手間.csv. Any other value, such as 0, gives
                // a name ending in _業者.csv. The month value is placed between 支払根拠 and the
                // underscore.
                string strFileName = string.Format("支払根拠{0}_{1}.csv", m_SelTargetDate, (m_Labourkind == 1) ? "手間" : "業者");
                // The confirmation appears only when OutPutData returns true. A false result shows
                // nothing here.
                if (output.OutPutData(frmPath.SelectPath, strFileName, m_SelTargetDate))
                {
                    MessageBox.Show(string.Format("{0}を出力しました。", strFileName), "CSV出力", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            // The completion message and the redraw happen only when DataEntryProcess returns
            // true.
            if (DataEntryProcess(false))
            {
                CommonMotions.EntryEndMessage("支払データ");
                DispShowView();
            }
        }

        private void btnOtherProc_Click(object sender, EventArgs e)
        {
            // The construction code and its base information are taken from the current selection
            // before the menu is rebuilt, so the menu reflects the selected row.
            GetConstructionCode();
            GetBaseInfoData();
            UpDateProcessContextMenu(false);
            // The menu's top-left corner is placed at x 0 and y minus its own height, relative to
            // the button. For a 100-pixel-high menu this is (0, -100), so the menu's bottom edge
            // sits on the button's top edge.
            m_ProcessContextMenuStrip.Show(btnOtherProc, new Point(0, m_ProcessContextMenuStrip.Height * -1));
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so the unsaved-change check and the return to the previous
            // process also apply to this button.
            Close();
        }
        #endregion
    }
}
