/*
 * Payment selection and deposit entry screen built around the dgvMaster grid and a target-month
 * combo box. Loading starts in Load for a sub-form and in Shown otherwise; reloading goes through
 * btnReLoadData_Click, which is also reached whenever the month text changes. The grid's events
 * are passed on to worker methods such as CellEnter, CellValueChanged and CellValidating. Before
 * the view is reloaded, deposits are entered, the construction menu is shown or the form is
 * closed, the shared m_isDirty flag is checked so the user can keep unsaved edits.
 * m_CloseingProcessOff lets the End button close the form without FormClosing repeating the prompt
 * and the return step.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;
using MySql.Data.MySqlClient;
using System.Threading.Tasks;
using log4net;

namespace ProcessManagement.Forms.DataEntry {
    public partial class FrmSelectPayment : Form {
        /// <summary>
        /// The upper and lower bounds are plus and minus 9,999,999,999 (ten nines). That is beyond
        /// the range of int, so they must be long.
        /// </summary>
        const long amount_max = 9999999999;
        const long amount_min = -9999999999;
        #region グローバル変数
        /// <summary>
        /// Read by the reload, close, End, deposit and construction-menu paths; when true, each
        /// path asks for confirmation before unsaved grid edits can be lost.
        /// </summary>
        private bool m_isDirty;													// データの更新状、bool型

        private int m_Select_TargetDate = 0;
        /// <summary>
        /// When true, FrmSelectPayment_FormClosing returns at once, skipping both its prompt and
        /// its TerminatingProcess and BackProcess calls; btnEnd_Click sets it just before Close.
        /// </summary>
        private bool m_CloseingProcessOff = false;                              // 工事閉鎖区分
        private bool m_SelectionMode = false;                                   // 入力モード区分
        private int m_ConstrCode = 0;                                           // 工事コード
        private int m_DirectMonth = 0;                                          // 予定月
        private int m_OrdererDivision = 0;                                      // 発注者情報の区分
        private int m_OrdererCode = 0;                                          // 発注者情報のコード
        private bool m_EditLock = false;                                        // 編集ロック
        /// <summary>
        /// Selects which event starts loading: true runs InitFormLoad from Load, false from Shown
        /// after a delay. Exactly one of the two runs it, provided the value is set before the form
        /// is shown.
        /// </summary>
        private bool m_SubForm = false;                                         // サブフォームかどうか
        private bool m_ParentEnd = false;                                       // 親フォーム終了制御用
        /// <summary>
        /// At most one help window at a time; non-null while it is open and reset to null by
        /// FrmHelp_FormClosed.
        /// </summary>
        private FrmHelp helpfrm;                                                // ヘルプ画面
        /// <summary>
        /// Read by btnOtherProc_Click after GetConstructionCode runs; 0 means no construction is
        /// selected, and the handler then does nothing.
        /// </summary>
        private int m_ConstructionCode;                                         // 選択行の工事コード
        List<DepositOrderer> m_depositOrderers = new List<DepositOrderer>();    // 入金者DropList用List
        List<DataDetaiKey> m_DeleteDetailList  = new List<DataDetaiKey>();      // 詳細行削除対象格納変数

        // ユーザー情報格納変数
        private ClsSecurityPermission.UserInfo m_UserInfo = new ClsSecurityPermission.UserInfo {
            m_Type = CommonDefine.SecurityRankPos.NormalAuthority,
            m_GeneralAffairsFlg = 0, m_SecRange = ClsSecurityPermission.SecRangeType.InCharge
        };
        private List<int> m_lstErrorRow = new List<int>();
        string oldCellValue = "";
        /// <summary>
        /// Starts at -1, a value that no month or data row index takes, so the first recorded value
        /// always differs from it.
        /// </summary>
        int m_BeforeDispMonth = -1;
        int m_BeforeRowIndex = -1;
        #endregion
        /// <summary>
        /// Shown by btnOtherProc_Click above that button after UpDateProcessContextMenu has filled
        /// it.
        /// </summary>
        ContextMenuStrip m_ProcessContextMenuStrip 		= new ContextMenuStrip();
        ConstructionBaseInfo m_ConstructionBaseInfo 	= new ConstructionBaseInfo();

        #region コントロール
        private System.ComponentModel.IContainer components;
        private Label lblTitle;
        private Panel panel1;
        private Button btnReLoadData;
        private ComboBoxEX cbTargetMonth;
        private Label label2;
        private DataGridViewEX dgvMaster;
        private Button Registration;
        private Button btnEnd;
        private Button button1;
        private Label lblDepositTotal;
        private Label label4;
        private Label lblRequestTotal;
        private Label label8;
        private Label lblRequestAmount;
        private Label label5;
        private Label lblCellTotal;
        private Button btnDeposit;
        private Button btnOtherProc;
        private ProgressBar DataProgressBar;
        private Button btnDepositSel;
        private Button btnDetailDel;
        private Button btnHelp;
        private DataGridViewTextBoxColumn KB;
        private DataGridViewTextBoxColumn RequestMonth;
        private DataGridViewTextBoxColumn OrderersDivision;
        private DataGridViewTextBoxColumn OrderersCode;
        private DataGridViewTextBoxColumn Column17;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn No;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn DepositAmountCash;
        private DataGridViewTextBoxColumn DepositAmountBill;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn RequestNo;
        private DataGridViewTextBoxColumn ConstructionCode;
        private DataGridViewTextBoxColumn OrderersName;
        private DataGridViewTextBoxColumn BillingCateLbl;
        private DataGridViewTextBoxColumn ConstructionName;
        private DataGridViewTextBoxColumn BillPrice;
        private DataGridViewTextBoxColumn TaxPrice;
        private DataGridViewTextBoxColumn BillingAmount;
        private DataGridViewTextBoxColumn OrderNo;
        private DataGridViewTextBoxColumn Column16;
        private DataGridViewTextBoxColumn Column15;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column12;
        private DataGridViewTextBoxColumn DepositAmount;
        private DataGridViewTextBoxColumn TaxAmount;
        private DataGridViewTextBoxColumn Column18;
        private DataGridViewTextBoxColumn DiscountAmount;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewTextBoxColumn CnstrPrice;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn CarryAmount;
        private DataGridViewTextBoxColumn ConfirmationPersonCode;
        private DataGridViewTextBoxColumn ConfirmationDate;
        private DataGridViewTextBoxColumn ConfirmationEndFlg;
        private DataGridViewTextBoxColumn ConstructionPersonCode;
        private DataGridViewTextBoxColumn ConstrSubPersonCode;
        private DataGridViewTextBoxColumn ConstructionInstructor;
        private DataGridViewTextBoxColumn DepartmentCode;
        private DataGridViewTextBoxColumn PersonName;
        private DataGridViewTextBoxColumn NoteDD;
        #endregion

        /// <summary>
        /// Only builds the designer controls; data is loaded later from Load or Shown, depending on
        /// SubForm.
        /// </summary>
        public FrmSelectPayment() {
            InitializeComponent();
        }
        // 親フォーム側からサブフォームを表示させる場合の設定値
        public bool SelectionMode {
            // The parent form sets these values before showing this form; the setters only store
            // the value and trigger nothing.
            get { return this.m_SelectionMode; }
            set { this.m_SelectionMode = value; }
        }
        // 親フォーム側からサブフォームを表示させる場合の設定値
        public int ConstrCode {
            get { return this.m_ConstrCode; }
            set { this.m_ConstrCode = value; }
        }
        // 親フォーム側からサブフォームを表示させる場合の設定値
        public int DirectMonth {
            get { return this.m_DirectMonth; }
            set { this.m_DirectMonth = value; }
        }
        // 親フォーム側からサブフォームを表示させる場合の設定値
        public int OrdererDivision {
            get { return this.m_OrdererDivision; }
            set { this.m_OrdererDivision = value; }
        }
        // 親フォーム側からサブフォームを表示させる場合の設定値
        public int OrdererCode {
            get { return this.m_OrdererCode; }
            set { this.m_OrdererCode = value; }
        }
        // 親フォーム側からサブフォームを表示させる場合の設定値
        public bool EditLock {
            get { return this.m_EditLock; }
            set { this.m_EditLock = value; }
        }
        // 工事閉鎖区分
        public bool CloseingProcessOff {
            // Setting this to true before Close makes FormClosing skip its confirmation and its
            // end processing.
            get { return this.m_CloseingProcessOff; }
            set { this.m_CloseingProcessOff = value; }
        }
        // サブフォーム指定
        public bool SubForm {
            get { return this.m_SubForm; }
            // Must be set before the form is shown, because Load and Shown each read it once to
            // choose which of them initializes.
            set { this.m_SubForm = value; }
        }
        // 親フォーム終了指定
        public bool ParentEnd {
            get { return this.m_ParentEnd; }
            set { this.m_ParentEnd = value; }
        }

        #region イベント処理
        // ****************************************
        // FrmSelectPayment.Load
        // ****************************************
        private void FrmSelectPayment_Load(object sender, EventArgs e) {
            // Sub-forms initialize here, before the first paint, so the parent sees a populated
            // form as soon as it appears.
            if (!m_SubForm) return;
            InitFormLoad();
        }
        // ****************************************
        // FrmSelectPayment.Shown
        // ****************************************
        private async void FrmSelectPayment_Shown(object sender, EventArgs e) {
            // A sub-form was already initialized in Load; without this return, InitFormLoad would
            // run a second time.
            if (m_SubForm) return;
            // The await lets the form finish appearing and painting before the slow load starts.
            // The continuation resumes on the UI thread through the WinForms synchronization
            // context.
            await Task.Delay(500); //500ms遅延させて処理継続
            InitFormLoad();
        }
        // ***************************************
        // cbTargetMonth_TextChanged
        // ***************************************
        private void cbTargetMonth_TextChanged(object sender, EventArgs e) {
            // Every text change reloads the grid, with the same unsaved-changes prompt as the
            // reload button.
            btnReLoadData_Click( sender, e );
        }
        // ***************************************
        // btnReLoadData_Click
        // ***************************************
        private void btnReLoadData_Click(object sender, EventArgs e) {
            try {
                // データ変更時の確認
                if (m_isDirty) {
                    // Answering No keeps the current rows and the edits in them; Yes discards them
                    // when DisplayData rebuilds the view.
                    if (MessageBox.Show("データに変更があります、登録せずに対象を変更してよろしいでしょうか？。", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) {
                        return;
                    }
                }
                DisplayData();
            } catch (Exception ex) {
                // Exceptions are only logged, so a failed reload leaves the grid as it was before.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        // ***************************************
        // FrmSelectPayment.FormClosing
        // ***************************************
        private void FrmSelectPayment_FormClosing(object sender, FormClosingEventArgs e) {
            try {
                // True when btnEnd_Click started the close; that path has already asked the user
                // and called BackProcess.
                if (m_CloseingProcessOff) return;													// イベント処理済みの場合は抜ける

                if (m_isDirty) {																	// 変更されている場合は確認メッセージ表示
                    if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？。", "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) {
                        // Setting Cancel keeps the window open with its edits intact.
                        e.Cancel = true;
                        return;
                    }
                }
                // Termination runs before BackProcess, and only on closes that did not come from
                // btnEnd_Click.
                TerminatingProcess();																// 終了処理
                ClsExcute.BackProcess();															// 戻り処理
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        // ***************************************
        // btnEnd_Click
        // ***************************************
        private void btnEnd_Click(object sender, EventArgs e) {
            try {
                if (m_isDirty) {																	// 変更されている場合は確認メッセージ表示
                    if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？。", "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) {
                        return;
                    }
                }
                ClsExcute.BackProcess();															// 戻り処理
                // Must be set before Close, because Close raises FormClosing synchronously;
                // without it the user would be asked twice and BackProcess would run a second
                // time.
                m_CloseingProcessOff = true;
                Close();
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        // ***************************************
        // btnDeposit_Click
        // ***************************************
        private void btnDeposit_Click(object sender, EventArgs e) {
            try {
                // Works on the row that holds the current cell. Cell 1 is read as the request
                // month, and a row whose month converts to 0 is ignored. Entry is allowed only
                // when the login user's GeneralAffairs equals 1 or m_UserInfo.m_Type is
                // CreatorAuthority. m_UserInfo starts as NormalAuthority, so unless it is changed
                // elsewhere, a user with GeneralAffairs 0 stops at that check.
                DataGridViewCellCollection cells = dgvMaster.Rows[dgvMaster.CurrentCell.RowIndex].Cells;
                int rowIndex = dgvMaster.CurrentCell.RowIndex;			// 選択行インデックス
                int intRequestMonth = CommonMotions.cnvInt(cells[1].Value);

                // 選択行インデックスのチェック
                if (dgvMaster.CurrentCell.RowIndex == -1 || intRequestMonth == 0) return;

                // 権限のチェック
                if (CommonMotions.LoginUserSecurity.GeneralAffairs != 1
                    && m_UserInfo.m_Type != CommonDefine.SecurityRankPos.CreatorAuthority) return;

                // The unsaved-changes prompt comes after both checks, so users who are turned away
                // are never asked.
                if (m_isDirty) {																	// 変更されている場合は確認メッセージ表示
                    if (MessageBox.Show("データに変更があります、登録せずに入金入力を行いますか？", "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) {
                        return;
                    }
                }
                // Orderer division and code come from cells 2 and 3 of the same row. The month is
                // read again from cell 1, so it equals intRequestMonth.
                int intOrdererDivision = CommonMotions.cnvInt(cells[2].Value);
                int intOrdererCode     = CommonMotions.cnvInt(cells[3].Value);
                int intTargetMonth     = CommonMotions.cnvInt(cells[1].Value);
                // rowIndex is passed so EntryDeposit can relate its result to the row that was
                // selected.
                EntryDeposit(intOrdererDivision, intOrdererCode, intTargetMonth, rowIndex);
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        // ***************************************
        // Registration_Click
        // ***************************************
        private void Registration_Click(object sender, EventArgs e) {
            // Saves first and then reloads, so the grid shows what was stored rather than the
            // edited cell values.
            DataEntryProcess();
            DisplayData();
        }
        // ***************************************
        // btnDepositSel_Click
        // ***************************************
        private void btnDepositSel_Click(object sender, EventArgs e) {
            DepositSelSelection();
        }
        // ***************************************
        // btnDetailDel_Click
        // ***************************************
        private void btnDetailDel_Click(object sender, EventArgs e) {
            DepositSelRemove();
        }
        // ***************************************
        // button1_Click
        // ***************************************
        private void button1_Click(object sender, EventArgs e) {
            // The dialog is modal, so this handler waits until it closes.
            FrmSimpleSelPay frm = new FrmSimpleSelPay();
            try {
                frm.ShowDialog();
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            } finally {
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here on both the normal and the exception path.
                frm.Dispose();
                frm = null;
            }
        }
        /// <summary>
        /// 工事情報参照ボタン押下時のイベント処理(工事情報のContextMenuを表示します) 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnOtherProc_Click(object sender, EventArgs e) {
            try {
                // Sets m_ConstructionCode from the current selection; the check that follows reads
                // that result.
                GetConstructionCode();
                if (m_ConstructionCode == 0) return;

                bool isEntryFlg = false;																// データ編集状態フラグ

                // Answering No sets isEntryFlg, and DataEntryProcess then runs after the menu has
                // been rebuilt; answering Yes leaves the edits unsaved.
                if (m_isDirty) {																		// 変更されている場合は確認メッセージ表示
                    if (MessageBox.Show("データに変更があります、登録せずに続行してよろしいでしょうか？。", "続行確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) {
                        isEntryFlg = true;
                    }
                }

                // The base information is fetched before the menu is built, so
                // UpDateProcessContextMenu can work with the current construction's data.
                GetBaseInfoData();																		// 工事情報の取得
                UpDateProcessContextMenu(false);														// ContextMenu表示

                if (isEntryFlg) {
                    DataEntryProcess();																	// 変更データの更新
                }

                // A negative Y offset equal to the menu's height puts its bottom edge on the
                // button's top edge; for example, a height of 120 gives Point(0, -120).
                int intHeight = m_ProcessContextMenuStrip.Height*-1;
                m_ProcessContextMenuStrip.Show(btnOtherProc, new Point(0, intHeight));					// ContextMenuをボタンの上に表示
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        // ***************************************
        // dgvMaster_CellEnter
        // ***************************************
        private void dgvMaster_CellEnter(object sender, DataGridViewCellEventArgs e) {
            CellEnter(sender, e);
        }
        // ***************************************
        // dgvMaster_CellBeginEdit
        // ***************************************
        private void dgvMaster_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
            try {
                int columnIndex = e.ColumnIndex;
                int rowIndex	= e.RowIndex;
                // Only these columns are converted to plain digits for editing; every other column
                // keeps its displayed text.
                switch (columnIndex) {
                    case 12:
                    case 13:
                    case 14:
                    case 30:
                    case 31:
                    case 33:
                    case 38:
                        // An empty cell starts editing as "0" rather than null.
                        string strCell = "0"; // 初期値設定
                        if (dgvMaster[columnIndex, rowIndex].Value != null) {
                            // Removes thousands separators so the editor holds a parseable number,
                            // for example "1,234,567" becomes "1234567".
                            strCell = dgvMaster[columnIndex, rowIndex].Value.ToString().Replace(",", string.Empty);
                        }
                        // Assigning Value raises CellValueChanged, so CellValueChanged also runs
                        // for this cell as editing begins.
                        dgvMaster[columnIndex, rowIndex].Value = strCell;
                        // Resets any color set earlier so the raw value shows in black while it is
                        // edited.
                        dgvMaster[columnIndex, rowIndex].Style.ForeColor = Color.Black;
                        break;
                }
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        // ***************************************
        // dgvMaster_CellValueChanged
        // ***************************************
        private void dgvMaster_CellValueChanged( object sender, DataGridViewCellEventArgs e ) {
            CellValueChanged(sender, e);
        }
        // ***************************************
        // dgvMaster_CellPainting
        // ***************************************
        private void dgvMaster_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            CellConnective(sender, e);
        }
        // ***************************************
        // dgvMaster_CellDoubleClick
        // ***************************************
        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            DoubleCellClick(sender, e);
        }
        // ***************************************
        // dgvMaster_Scroll
        // ***************************************
        private void dgvMaster_Scroll(object sender, ScrollEventArgs e) {
            // Forces a full repaint because CellConnective draws across cells, and areas that
            // scroll into view would otherwise keep stale drawing.
            dgvMaster.Invalidate();
        }

        // ***************************************
        // dgvMaster_CellValidating
        // ***************************************
        private void dgvMaster_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            CellValidating(sender, e);
        }
        // ***************************************
        // dgvMaster_MouseUp
        // ***************************************
        private void dgvMaster_MouseUp(object sender, MouseEventArgs e) {
            GridMouseUp(sender, e);
        }
        // ***************************************
        // dgvMaster_SelectionChanged
        // ***************************************
        private void dgvMaster_SelectionChanged(object sender, EventArgs e) {
            GridSelectionChang(sender, e);
        }
        // ***************************************
        // btnHelp_Click
        // ***************************************
        private void btnHelp_Click(object sender, EventArgs e) {
            try {
                // Only one help window is allowed; while one is open, further clicks do nothing.
                if (helpfrm != null) return;												// フォームチェック
                helpfrm = new FrmHelp();													// ヘルプ画面表示
                // The handler clears helpfrm when the window closes, which allows the button to
                // open a new one.
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);		// ヘルプ画面 FormClosedイベント：FrmHelp_FormClosed
                // Tells FrmHelp which help content to show for this screen.
                helpfrm.ProcessNo = 30;
                // Shown without blocking, with this form as owner, so the help window stays above
                // it while the grid remains usable.
                helpfrm.Show(this);
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                helpfrm.Dispose();
                helpfrm = null;
            }
        }
        // ***************************************
        // FrmSelectPayment.helpfrm_FormClosed
        // ***************************************
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e) {
            try {
                // Disposing and clearing helpfrm here is what lets btnHelp_Click create a new help
                // window the next time it is clicked.
                helpfrm.Dispose();
                helpfrm = null;
                GC.Collect();
                // Brings this form back to the front after the help window goes away.
                Activate();
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void button1_Click_1(object sender, EventArgs e) {
            // Delegates entirely to SetLedger4Deposit, with no unsaved-changes prompt first.
            SetLedger4Deposit();
        }
        #endregion

        /// <summary>
        /// Designer dispose pattern: managed components are released only when disposing is true,
        /// and the base class always runs.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    } // FrmSelectPayment クラス
} // ns.ProcessManagement.Forms
