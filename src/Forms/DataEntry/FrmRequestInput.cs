/*
 * A WinForms screen that shows a construction's billing rounds in one grid, lets the user edit
 * request amounts, and saves them or passes them on for approval. On Load it runs InitExecCheck,
 * fills the grid through DataDisplay, then decides whether editing is allowed and which approval
 * panels to show for the chosen round. Grid event handlers recalculate the row, column and balance
 * figures after each amount edit, with SetGridEvent(false) and SetGridEvent(true) bracketing the
 * recalculation. The m_bDirty flag records unsaved changes and drives the save prompts. On
 * closing, m_CloseingProcessOn decides whether ClsExcute.BackProcess hands control to the previous
 * process; buttons that queue another screen clear it first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using log4net;
using System.Diagnostics;
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using ProcessManagement.Forms.CustomControls;
using System.Linq;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 請求入力画面クラス
    /// </summary>
    /// <remarks></remarks>
    public partial class FrmRequestInput : Form
    {
        #region "プロパティ"

        /// <summary>
        ///  工事台帳工事コード　プロパティ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int ConstructionCode
        {
            get { return this.m_ConstructionCode; }
            set { this.m_ConstructionCode = value; }
        }

        /// <summary>
        /// データ編集プロパティ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public System.Windows.Forms.DialogResult EndButton
        {
            get
            {
                // Set by both the register and back buttons, which store Cancel just before
                // closing.
                return this.m_EndButton;
            }
        }

        /// <summary>
        ///  請求区分　プロパティ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int BillingSplitFlg
        {
            get { return this.m_BillingSplitFlg; }
            set { this.m_BillingSplitFlg = value; }
        }

        /// <summary>
        /// データ編集用プロパティ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool EditFlg
        {
            // Stores the inverse of the value given: true turns editing off and false turns it on.
            // Load can still force m_bEdit back to true when the billing approval check passes for
            // the round, so setting true here does not guarantee a read-only screen.
            set { this.m_bEdit = !value; }
        }

        /// <summary>
        /// 承認コード　プロパティ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int ApprovalCode
        {
            get { return m_ApprovalCode; }
            set { m_ApprovalCode = value; }
        }

        /// <summary>
        /// オーダーNo　プロパティ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int OrderNo
        {
            // When left at 0, Load uses the latest round m_nMaxOrderNo for the approval checks and
            // the panel control. Any other value is used as the round number as given.
            get { return m_OrderNo; }
            set { m_OrderNo = value; }
        }

        /// <summary>
        /// サブ画面呼び出し時のみ使用プロパティ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool SubForm
        {
            // When true, FormClosing clears m_CloseingProcessOn, so the close never calls
            // ClsExcute.BackProcess. The value is also passed to CreateProcessContextMenu.
            get { return m_SubForm; }
            set { m_SubForm = value; }
        }

        /// <summary>
        /// 呼び出し元画面閉じる
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool ParentEnd
        {
            // Set to true by the petition and approval-request buttons just before they close this
            // form.
            get { return m_ParentEnd; }
            set { m_ParentEnd = value; }
        }
        #endregion

        #region "フィールド"

        /// <summary>
        /// Starts with a fixed code. Load passes whatever value is here to the approval checks, so
        /// callers must assign ConstructionCode before the form is shown.
        /// </summary>
        private int m_ConstructionCode = 2016017301;

        /// <summary>
        /// When true at close time, FormClosing calls ClsExcute.BackProcess. Handlers that queue or
        /// clear other processes set it to false before Close, and FormClosing forces it false for
        /// sub-forms.
        /// </summary>
        private bool m_CloseingProcessOn = true;

        private System.Windows.Forms.DialogResult m_EndButton;

        private int m_BillingSplitFlg;

        /// <summary>
        /// Defaults to editable. EditFlg can turn it off, and Load can turn it back on.
        /// </summary>
        private bool m_bEdit = true;

        /// <summary>
        /// データ変更フラグ
        /// </summary>
        private bool m_bDirty;

        /// <summary>
        /// 列表示フラグ
        /// </summary>
        private bool m_bVisible;

        ConstructionBaseInfo m_ConstructionBaseInfo = new ConstructionBaseInfo();

        /// <summary>
        /// Filled in Load with the two approval panels and passed to CtrlConstrAppPanel, which
        /// controls their display for the billing process.
        /// </summary>
        private List<System.Windows.Forms.Panel> m_ApplPnlList = new List<System.Windows.Forms.Panel>();
        
        //請求消費税率
        private double m_TaxRate = CommonMotions.AdaptationConsumptionTax(DateTime.Now) / 100d;

        //プロパティ用変数

        /// <summary>
        /// 承認コード　プロパティ
        /// </summary>
        private int m_ApprovalCode;

        /// <summary>
        /// 呼び出し元からのオーダーNo　プロパティ
        /// </summary>
        private int m_OrderNo;

        /// <summary>
        /// サブ画面呼び出し　プロパティ
        /// </summary>
        private bool m_SubForm;

        /// <summary>
        /// 呼び出し元画面閉じる　プロパティ
        /// </summary>
        private bool m_ParentEnd;

        //入力用バインディング
        private List<RequestHead> m_lstRequestHead = new List<RequestHead>();
        private List<Dictionary<int, RequestData>> m_lstRequestData = new List<Dictionary<int, RequestData>>();
        private List<Dictionary<int, List<RequestDataDetail>>> m_lstRequestDataDetail = new List<Dictionary<int, List<RequestDataDetail>>>();
        private List<DepositDataDetail> m_lstDepDataDetail = new List<DepositDataDetail>();
        private List<DateTime> m_lstDepositDate = new List<DateTime>();
        private List<int> m_lstDepositState = new List<int>();

        /// <summary>
        /// 元工事バインディング
        /// </summary>
        private ConstructionBaseInfo m_BaseConstructionBaseInfo = new ConstructionBaseInfo();
        private Dictionary<int, string> m_dicBaseConstructionString = new Dictionary<int, string>();

        /// <summary>
        /// 下位工事バインディング
        /// </summary>
        private Dictionary<int, ConstructionBaseInfo> m_dicConstructionBaseInfo = new Dictionary<int, ConstructionBaseInfo>();

        /// <summary>
        /// 担当者等名称用情報 
        /// </summary>
        private Dictionary<int, string> m_dicConstructionName = new Dictionary<int, string>();

        /// <summary>
        /// 承認マスタリスト
        /// </summary>
        private Dictionary<int, ApprovalMaster> m_dicApprovalMaster = new Dictionary<int, ApprovalMaster>();

        /// <summary>
        /// 工程承認情報 
        /// </summary>
        private Dictionary<int, List<ProcessApproval>> m_dicProcessApproval = new Dictionary<int, List<ProcessApproval>>();
        
        //計算用
        ConstructionLedger m_ConstructionLedger = new ConstructionLedger(); //台帳情報
        private List<int> m_lstOrderState = new List<int>();
        private int m_nLeaderConstructionCode = 0;  //代表工事コード
        private int m_nRequestNo = 0;               //請求情報のキー
        /// <summary>
        /// The latest billing round. btnAdd refuses to add when it exceeds 98, and the approval
        /// buttons send it as the round being approved.
        /// </summary>
        private int m_nMaxOrderNo;                  //請求情報の最大オーダー
        /// <summary>
        /// CellValueChanged treats rows below the UnpaidAmount header row, up to and including this
        /// row, as data rows of the latest round column.
        /// </summary>
        private int m_nMaxRowNo;                    //合計行のグリッド行Noの最大
        private int m_nOldRequestMonth; // 請求回数
        private long m_lOldRequestAmount; // 請求総額
        private long m_lUnpaidAmount;
        private long m_lInvoiceRemaining;

        //取消ダイアログ
        FrmCancelDisplay m_FrmCancelDisplay = null;

        /// <summary>
        /// Header format for round columns. CellEndEdit reverses it by stripping "回目": a header of
        /// "5回目" becomes "5", and that round's column total is recalculated.
        /// </summary>
        private string s_CntTemplate = "{0}回目";
        private static string[] s_GridHeadertitle = new string[] { "請求月", "承認状態", "請求合計", "請求金額", "消費税", "未入金分", "請求日\r\n【年月日】" };
        private static string[] s_Fottitle = new string[] { "入金日", "入金金額", "調整額", "差額", "入金確認" };
        private string[] s_ConstrTypeName = new string[] { "本工事", "増減工事" };
        private string[] s_BillTypeName = new string[] { "請求金額", "消費税" };

        //グリッド上の制御
        private ContextMenuStrip m_ProcessContextMenuStrip = new ContextMenuStrip();

        /// <summary>
        /// Ten-digit bounds for amounts. They are beyond the Int32 range, so they are declared as
        /// long.
        /// </summary>
        private const long amount_max = 9999999999;
        private const long amount_min = -9999999999;

        private ToolTip m_ToolTip1;

        /// <summary>
        /// ヘルプフォーム
        /// </summary>
        private FrmHelp helpfrm = null;

        #endregion

        #region "画面コントロール"

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// The billing grid. Every CellFormatting, CellEndEdit and CellValueChanged handler below
        /// works on its cells by column and row index.
        /// </summary>
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgv1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnEntry;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnOtherProc;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblReqOrder;
        private System.Windows.Forms.Button btnPetition;
        /// <summary>
        /// Toggles the visibility of the first three grid columns together.
        /// </summary>
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel pnlApproval;
        private System.Windows.Forms.Panel pnlApprovalButton;
        private System.Windows.Forms.Button btnOnApproval;
        private System.Windows.Forms.Button btnNotApproval;
        private System.Windows.Forms.Button btnOnHold;
        private System.Windows.Forms.Label SeparateBillingLabel;
        private System.Windows.Forms.Label CombinedOrderLabel;
        private ProcessManagement.Forms.CustomControls.GroupBoxEx groupBoxEx1;
        private System.Windows.Forms.Button btnApproval;
        private System.Windows.Forms.Label lblApprovalCount;
        private System.Windows.Forms.Label lblCellTotal;
        private System.Windows.Forms.Button btnDelRequest;
        private System.Windows.Forms.Button btnCancelDsp;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.TextBox txtOrderer;
        private System.Windows.Forms.DataGridViewTextBoxColumn col001;
        private System.Windows.Forms.DataGridViewTextBoxColumn col002;
        private System.Windows.Forms.DataGridViewTextBoxColumn col003;
        private System.Windows.Forms.DataGridViewTextBoxColumn col004;
        private System.Windows.Forms.DataGridViewTextBoxColumn col005;
        private System.Windows.Forms.DataGridViewTextBoxColumn col006;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn col007;
        private System.Windows.Forms.DataGridViewTextBoxColumn col008;
        private System.Windows.Forms.DataGridViewTextBoxColumn col009;
        private System.Windows.Forms.DataGridViewTextBoxColumn col098;
        private System.Windows.Forms.DataGridViewTextBoxColumn col99;
        /// <summary>
        /// Redisplays the grid from DataDisplay without closing the form.
        /// </summary>
        private System.Windows.Forms.Button btnReLoadData;

        #endregion

        #region "コンストラクタ"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks></remarks>
        public FrmRequestInput()
        {
            // Builds the designer controls only. Data is loaded later, in the Load event.
            InitializeComponent();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components. They are disposed only on an
            // explicit dispose, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "事象処理"
        /// <summary>
        /// Loadイベント時の処理
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void FrmRequestInput_Load(object sender, EventArgs e)
        {
            // Any exception is logged and swallowed, so the form stays open with whatever was
            // displayed. The finally clears m_bDirty, so cell and text changes made while
            // DataDisplay fills the screen do not count as user edits.
            try
            {
                //画面表示前のチェック
                if (!InitExecCheck())
                {
                    // Closing from Load still raises FormClosing. m_bDirty is still false here, so
                    // no prompt appears. TerminatingProcess runs, and BackProcess runs unless
                    // SubForm is set.
                    Close();
                    return;
                }
                //請求データ表示
                DataDisplay();

                // Picks the round for the approval checks. With OrderNo 0 and a latest round of 3,
                // round 3 is used; with OrderNo 2, round 2 is used. m_nMaxOrderNo is read after
                // DataDisplay has run.
                int valuecode = m_OrderNo == 0 ? m_nMaxOrderNo : m_OrderNo; 
                if (ClsCommonApproval.CheckProcessApproval(m_ConstructionCode,
                                                           (int)ApprovalProcessID.BILLING,
                                                           valuecode))
                {
                    // A passing approval check re-enables editing even if EditFlg switched it off.
                    m_bEdit = true;
                }
                if (!m_bEdit)
                {
                    // Only the register button is disabled. Grid edits can still mark the data as
                    // changed.
                    this.btnEntry.Enabled = false;
                }

                // Builds the menu that btnOtherProc opens above itself.
                CreateProcessContextMenu(m_SubForm);

                //権限パネルリスト
                m_ApplPnlList.Add(this.pnlApproval);
                // The panels are passed to CtrlConstrAppPanel in this order, approval panel first,
                // then the approval button panel.
                m_ApplPnlList.Add(this.pnlApprovalButton);
                
                //権限パネルの表示制御
                ClsCommonApproval.CtrlConstrAppPanel((int)ApprovalProcessID.BILLING, m_ConstructionCode, valuecode, this.m_ApplPnlList);


            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                this.m_bDirty = false;
            }
        }
        #endregion

        #region "終了時の事象処理"
        /// <summary>
        /// 終了時のイベント処理
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void FrmRequestInput_FormClosing(object sender, FormClosingEventArgs e)
        {
            //修正中の場合の終了確認
            if (m_bDirty && m_bEdit)
            {
                // The prompt appears only when there are unsaved changes and the screen is
                // editable. Answering No cancels the close before the cancel dialog,
                // TerminatingProcess or BackProcess are touched. ShowMessageBox detaches
                // CellFormatting while the box is open.
                if (ShowMessageBox("データに変更があります、登録せずに終了してよろしいでしょうか？",
                                 "終了確認",
                                 MessageBoxButtons.YesNo,
                                 MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            //取消ダイアログが開いていれば閉じる
            if (m_FrmCancelDisplay != null)
            {
                // Closing the cancel list raises its FormClosed handler, which disposes it and
                // clears m_FrmCancelDisplay.
                m_FrmCancelDisplay.Close();
            }

            if (m_SubForm)
            {
                // This runs after any button has set the flag. A sub-form never hands control back
                // through BackProcess, even after btnEnd set the flag to true.
                this.m_CloseingProcessOn = false;
            }

            //終了制御
            this.TerminatingProcess();

            //処理制御情報の内容に従って、次処理へ制御を渡す
            if (m_CloseingProcessOn)
            {
                // Runs after TerminatingProcess, so the next process starts only after this screen
                // has finished its own shutdown work.
                ClsExcute.BackProcess();
            }
        }
        #endregion

        /// <summary>
        /// 請求追加　クリックイベント
        /// </summary>
        /// <remarks></remarks>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // m_nMaxOrderNo of 98 still allows an add, while 99 or more is refused. This
                // matches the 99-round limit in the message.
                if (m_nMaxOrderNo > 98)
                {
                    ShowMessageBox("請求回数は９９回までしかできません。",
                                  "請求追加エラー",
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Error);
                    return;
                }

                //データに変更がある場合は登録する
                if (m_bDirty)
                {
                    // Unsaved edits are saved with AcceptData before a round is added. Answering
                    // No, or a failed save, leaves the screen unchanged and adds nothing.
                    if (ShowMessageBox("データが保存されます。よろしいでしょうか？",
                                  "保存確認",
                                  MessageBoxButtons.YesNo,
                                  MessageBoxIcon.Information) == DialogResult.No)
                    {
                        return;
                    }

                    if (!AcceptData())
                    {
                        return;
                    }
                }
                AddRequest();
                // Only one round can be added per visit, because the button stays disabled until
                // the form is reopened or re-enabled elsewhere.
                this.btnAdd.Enabled = false;
                // Reads m_nMaxOrderNo as it stands after AddRequest, so the panels reflect the
                // round just added.
                ClsCommonApproval.CtrlConstrAppPanel((int)ApprovalProcessID.BILLING,m_ConstructionCode, m_nMaxOrderNo, this.m_ApplPnlList);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }


        /// <summary>
        /// 請求登録　クリックイベント
        /// </summary>
        /// <remarks></remarks>
        private void btnEntry_Click(object sender, EventArgs e)
        {
            //チェック処理
            if (!DataCheckProc())
            {
                // A failed check leaves the form open with the user's edits intact.
                // DataEntryProcess is not attempted.
                return;
            }

            //登録処理
            if (!DataEntryProcess())
            {
                return;
            }
            // Cleared before Close, so FormClosing does not ask whether to discard changes that
            // were just saved.
            this.m_bDirty = false;

            this.m_EndButton = System.Windows.Forms.DialogResult.Cancel;
            CommonMotions.EntryEndMessage("請求データ");
            // FormClosing then runs TerminatingProcess, and BackProcess unless this is a sub-form.
            Close();
        }


        /// <summary>
        /// 戻る　ボタンクリックイベント
        /// </summary>
        /// <remarks></remarks>
        private void btnEnd_Click(object sender, EventArgs e)
        {            
            m_EndButton = System.Windows.Forms.DialogResult.Cancel;
            // Restores the hand-back behaviour in case an earlier step cleared it. FormClosing
            // still asks about unsaved changes and still overrides this for sub-forms.
            this.m_CloseingProcessOn = true;
            Close();
        }


        /// <summary>
        /// その他の工程　ボタンクリックイベント
        /// </summary>
        /// <remarks></remarks>
        private void btnOtherProc_Click(object sender, EventArgs e)
        {
            try
            {
                //かならずデータ変更を保存する
                if (m_bDirty)
                {
                    // Saves through DataEntryProcess directly, without DataCheckProc, and the menu
                    // opens whatever that call returns.
                    DataEntryProcess();
                }
                // A negative offset equal to the menu height opens the menu above the button. A
                // 120-pixel menu is shown at (0, -120), so its bottom edge meets the button's top.
                int nTemp = m_ProcessContextMenuStrip.Height * -1;
                m_ProcessContextMenuStrip.Show(this.btnOtherProc, new Point(0, nTemp));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #region " グリッド関連のイベント "

        /// <summary>
        /// xGridの入力セルを選択したときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void dgv1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                int col = e.ColumnIndex;
                int row = e.RowIndex;

                // Paired with SetGridEvent(true) in the finally block, so every exit path,
                // including exceptions, restores the grid events.
                SetGridEvent(false);

                // GetEditType is evaluated again for each branch until one matches. The branch
                // decides how the cell is prepared and which IME mode the grid uses while editing.
                if(GetEditType(col,row) == (int)CommonDefine.EDIT_TYPE.INTEGER)
                {
                    string tmpStr;
                    if (dgv1[col, row].Value != null)
                    {
                        // Integer cells are edited without thousands separators: "1,234,000"
                        // becomes "1234000" in the editor, and an empty cell starts as "0".
                        tmpStr =  dgv1[col, row].Value.ToString().Replace(",", string.Empty);
                    }
                    else
                    {
                        tmpStr = "0";
                    }
                    dgv1[col, row].Value = tmpStr;
                    dgv1[col, row].Style.ForeColor = Color.Black;
                    dgv1.ImeMode = ImeMode.Disable;
                }
                else if(GetEditType(col, row) == (int)CommonDefine.EDIT_TYPE.DATE)
                {
                    dgv1[col, row].Style.ForeColor = Color.Black;
                    dgv1.ImeMode = ImeMode.Disable;
                }
                else if (GetEditType(col, row) == (int)CommonDefine.EDIT_TYPE.TEXT)
                {
                    // Text and multiline cells allow Japanese input. Every other type disables the
                    // IME.
                    dgv1.ImeMode = ImeMode.Hiragana;
                }
                else if (GetEditType(col, row) == (int)CommonDefine.EDIT_TYPE.MULTILINE)
                {
                    dgv1.ImeMode = ImeMode.Hiragana;
                }
                else
                {
                    dgv1.ImeMode = ImeMode.Disable;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                SetGridEvent(true);
            }
        }
        /// <summary>
        /// xGridのセルの編集モードを抜けたときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void dgv1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // cnvInt reads the line type from column 6 of the edited row. The check below uses
                // it to decide whether the row is an amount line or a tax line.
                int nColNo = CommonMotions.cnvInt(dgv1.Rows[e.RowIndex].Cells[6].Value);

                // Only request and adjustment lines are recalculated. Column 6 holds the line
                // type, and total or heading rows leave here before events are suspended, as do
                // the columns outside the rounds (Request01 up to the balance, GetColGroup2(-2)),
                // such as the name and the note, whose text is not an amount.
                if((nColNo != (int)AmountTypeDef.Amount && nColNo != (int)AmountTypeDef.Tax) || e.ColumnIndex < (int)ColumnName1.Request01 || GetColGroup2(-2) <= e.ColumnIndex){return;}

                // Events are suspended only after the early return, so the restore in finally is
                // always paired with a suspend. The finally also runs after the early return,
                // re-enabling events that were never suspended.
                SetGridEvent(false);

                
                //請求消費税額設定処理（請求額の行のみ。税は直下の消費税行に入る）
                if (nColNo == (int)AmountTypeDef.Amount) setTaxValue(e);
                // Runs after the tax has been set, so the amount row and the tax row below it are
                // both final before the totals are summed.
                CellEditEnd(e.ColumnIndex, e.RowIndex);
                
                int nRow = e.RowIndex;
                // Both branches recalculate the same amount and tax pair. Editing an amount in row
                // 10 recalculates rows 10 and 11, and editing the tax in row 11 also recalculates
                // rows 10 and 11.
                if (nColNo == (int)AmountTypeDef.Amount)
                {
                    CalcTotal(nRow);
                    CalcTotal(nRow + 1);
                }
                else
                {
                    CalcTotal(nRow - 1);
                    CalcTotal(nRow);
                }
                CalcBalance(nRow);
                // Recovers the round number from the header. "5回目" gives 5, so round 5 and then
                // the overall total (0) are recalculated. A header without a number converts
                // through cnvInt.
                int nTemp = CommonMotions.cnvInt(dgv1.Columns[e.ColumnIndex].HeaderText.Replace("回目", string.Empty));
                SetColumnTotal(nTemp);
                SetColumnTotal(0);
                // The fixed rows 2, 3 and 4 are rebalanced last, after every row and column total
                // has been updated.
                CalcBalance(2);
                CalcBalance(3);
                CalcBalance(4);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                SetGridEvent(true);
            }
        }
        /// <summary>
        /// xGridのセルの書式設定時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void dgv1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Runs for each cell being formatted. Integer cells trigger a full recalculation
                // on every formatting pass, and the early returns inside the try still reach the
                // finally that restores events.
                SetGridEvent(false);

                int nColNo = e.ColumnIndex;
                int nRow = e.RowIndex;
                if(nColNo ==(int)ColumnName1.DgvKind){return;}

                // Cells with a null value are skipped before any recalculation or date handling.
                if (dgv1[nColNo, nRow].Value == null) { return; }

                int nEditType = GetEditType(nColNo, nRow);
                if (nEditType == (int)CommonDefine.EDIT_TYPE.INTEGER)
                {
                    CellEditEnd(nColNo, nRow);
                   CalcTotal(nRow);
                   CalcTotal(nRow + 1);
                   CalcBalance(nRow);
                   // Uses the latest round's column total, whichever column the formatted cell is
                   // in, followed by the overall total and the fixed balance rows.
                   SetColumnTotal(this.m_nMaxOrderNo);
                   SetColumnTotal(0);
                   CalcBalance(2);
                   CalcBalance(3);
                   CalcBalance(4);
                }
                else if (nEditType == (int)CommonDefine.EDIT_TYPE.DATE)
                {
                    //入金日
                    if (nColNo >= ((int)ColumnName1.Request01))
                    {
                        string strDatetime = string.Empty ;
                        strDatetime = CommonMotions.cnvDate(dgv1[nColNo, nRow].Value).ToShortDateString();
                        // Written only when the text differs, so a cell already holding the same
                        // short-date string is not rewritten on each paint. A cell holding a
                        // DateTime never equals the string, so it is replaced by the string form.
                        if (!strDatetime.Equals(dgv1[nColNo, nRow].Value)) dgv1[nColNo, nRow].Value = strDatetime;
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                SetGridEvent(true);
            }
        }

        /// <summary>
        /// データ変更フラグセット
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void dgv1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int nCol = e.ColumnIndex;
            int nRow = e.RowIndex;
            //行、列見出しは処理しない
            if (nRow < 0 || nCol < 0) { return; }

            //request no column
            if (nCol ==(int)ColumnName1.Sum + m_nMaxOrderNo)
            {
                //合計行以外はデータ変更とする
                if ((int)HeaderRowIndex.UnpaidAmount < nRow && nRow <= m_nMaxRowNo)
                {
                    m_bDirty = true;
                }
                return;
            }

            // Must come before the next check, because ConstrName in the RequestMonth row marks
            // the data as changed without the kind and column 3 conditions.
            if (nCol == (int)ColumnName1.ConstrName && nRow == (int)HeaderRowIndex.RequestMonth)//前回データの金額に変更があれば
            { 
                m_bDirty = true;
                return;
            }
            
            // Columns not matched by any check, including all earlier round columns, never set
            // m_bDirty here.
            if(nCol == (int)ColumnName1.ConstrName || nCol == GetColGroup2(-1))//請求金額列と調整列以外の入力には反応しない
            {
                //承認状態が新規　（新規以外で変更しても変更後ボタンを押していない場合はデータ変更としない）
                if (dgv1[3, nRow].Value != null && CommonMotions.cnvInt(dgv1[1, nRow].Value) == (int)dgvKind.BodyMainConstruction)
                {
                    m_bDirty = true;
                }
                return;
            }
        }

        private void dgv1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
               // A failed CellDataCheck cancels the edit, keeping the focus in the cell. If the
               // check throws, the exception is logged and the value is accepted.
               if(!CellDataCheck(sender, e))
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion

        #region " 請求者情報の事象処理 "

        /// <summary>
        /// 請求者情報の変更時のイベント処理
        /// </summary>
        /// <remarks></remarks>
        private void txtOrderer_TextChanged(object sender, EventArgs e)
        {
            //編集中フラグセット
            m_bDirty = true;
        }

        /// <summary>
        /// 請求者情報のチェックイベント
        /// </summary>
        /// <remarks></remarks>
        private void txtOrderer_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //桁数
            if (txtOrderer.Text.Length > 120)
            {
                // 120 characters are accepted and 121 are rejected. Cancelling keeps the focus in
                // the box, and selecting all the text lets the user retype it at once.
                string strMessageEtx = "件名が長すぎます(120文字まで入力可能)";
                ShowMessageBox(strMessageEtx, "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                txtOrderer.Select(0, txtOrderer.Text.Length);
            }
        }

        #endregion
        private void button1_Click_1(object sender, EventArgs e)
        {
            // m_bVisible starts false, so the first click shows columns 0 to 2 and the next one
            // hides them again.
            if (m_bVisible)
            {
                m_bVisible = false;
            }
            else
            {
                m_bVisible = true;
            }
            dgv1.Columns[0].Visible = m_bVisible;
            dgv1.Columns[1].Visible = m_bVisible;
            dgv1.Columns[2].Visible = m_bVisible;
        }

        /// <summary>
        /// メッセージボックスの表示
        /// </summary>
        /// <param name="text">メッセージ</param>
        /// <param name="caption">キャプション</param>
        /// <param name="buttons">ボタン</param>
        /// <param name="icon">アイコン</param>
        /// <returns></returns>
        /// <remarks></remarks>
        private DialogResult ShowMessageBox(string text,
                                          string caption,
                                          MessageBoxButtons buttons,
                                          MessageBoxIcon icon)
        {
            // CellFormatting is detached while the modal box is open, so repaints behind the
            // dialog do not run the recalculation in dgv1_CellFormatting. It is reattached before
            // the result is returned.
            dgv1.CellFormatting -= new DataGridViewCellFormattingEventHandler(dgv1_CellFormatting);
            DialogResult result =
                MessageBox.Show(this, text, caption, buttons, icon);
            dgv1.CellFormatting += new DataGridViewCellFormattingEventHandler(dgv1_CellFormatting);
            return result;
        }

        #region " ボタンの自部イベント "

        /// <summary>
        /// 請求書申請　ボタンクリックのイベントハンドラ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント情報</param>
        /// <remarks></remarks>
        private void btnPetition_Click(object sender, EventArgs e)
        {
            try
            {
                // OperationConfirmation chooses between the one-step approval path and the
                // petition path. If the chosen step returns false, the form stays open.
                if (CommonMotions.OperationConfirmation())
                {
                    if (!OneApprovalProcess()) { return; }
                }
                else
                {
                    if (!PettionProcess()) { return; }
                }

                // These flags are set before Close. If FormClosing is then cancelled at the
                // unsaved-changes prompt, they stay set while the form remains open.
                m_ParentEnd = true;
                m_CloseingProcessOn = false;
                Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 請求書承認　ボタンクリックのイベントハンドラ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント情報</param>
        /// <remarks></remarks>
        private void btnApproval_Click(object sender, EventArgs e)
        {
            try
            {
                //データに変更がある場合は登録する
                if (m_bDirty)
                {
                    if (ShowMessageBox("データが保存されます。よろしいでしょうか？",
                                  "保存確認",
                                  MessageBoxButtons.YesNo,
                                  MessageBoxIcon.Information) == DialogResult.No)
                    {
                        return;
                    }

                    if (!AcceptData())
                    {
                        return;
                    }
                }
                // Runs after any save, so the approval order is checked against saved data. A
                // failed check stops before anything is queued.
                if (!CheckApprovalOrder())
                {
                    return;
                }

                // NextProcess returns the index of the queued approval screen in ProcControlPara.
                // Three integers are appended in this order: construction code, the approval code
                // whose name in AppovalList is "請求承認", and the latest round. First throws if no
                // such name exists, and that is logged by the catch.
                int flg = ClsExcute.NextProcess((int)ClsExcute.ProcessExecuteNo.ApprovalScreen);
                ClsExcute.ProcControlPara[flg].IntExecParameter.Add(m_ConstructionCode);
                int nCode = ClsExcute.AppovalList.First(x => x.Value.Equals("請求承認")).Key;
                ClsExcute.ProcControlPara[flg].IntExecParameter.Add(nCode);
                ClsExcute.ProcControlPara[flg].IntExecParameter.Add(m_nMaxOrderNo);

                m_ParentEnd = true;
                // The approval screen is already queued, so closing must not also call
                // BackProcess.
                m_CloseingProcessOn = false;
                Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 承認　ボタンクリックのイベントハンドラ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント情報</param>
        /// <remarks></remarks>
        private void btnOnApproval_Click(object sender, EventArgs e)
        {
            // The approval screen is created only to call ApprovalDataUpDate and is not shown in
            // this method. The finally disposes it on every path.
            FrmApprovalScreen dlgAval = new FrmApprovalScreen();
            try
            {
                if (!CheckApprovalOrder())
                {
                    return;
                }

                // Uses MessageBox.Show directly rather than ShowMessageBox, so CellFormatting
                // stays attached while this prompt is open.
                if (MessageBox.Show("案件を承認します、よろしいでしょうか？", "承認確認",
                               MessageBoxButtons.YesNo, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
                
                dlgAval.ConstructionCode = m_ConstructionCode;
                dlgAval.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("請求承認")).Key;
                dlgAval.OrderNo = m_nMaxOrderNo;

                // Records the Approved status for the construction, the "請求承認" approval code and
                // the latest round. A false result reports failure and leaves the form open.
                if (!dlgAval.ApprovalDataUpDate((int)CommonDefine.ApprovalStatus.Approved, false, true))
                {
                    MessageBox.Show("承認に失敗しました。", "承認エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    CommonMotions.EntryEndMessage("承認", "");
                    // ClearProcess clears the pending processes, and the flag stops FormClosing
                    // from calling BackProcess afterwards.
                    ClsExcute.ClearProcess();
                    m_CloseingProcessOn = false;
                    Close();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                dlgAval.Dispose();
                dlgAval = null;
            }
        }

        /// <summary>
        /// 保留　ボタンクリックのイベントハンドラ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント情報</param>
        /// <remarks></remarks>
        private void btnOnHold_Click(object sender, EventArgs e)
        {
            FrmApprovalScreen dlgAval = new FrmApprovalScreen();
            try
            {
                if (!CheckApprovalOrder())
                {
                    return;
                }

                if (MessageBox.Show("案件を保留とします、よろしいでしょうか？", "保留確認",
                               MessageBoxButtons.YesNo, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }

                dlgAval.ConstructionCode = m_ConstructionCode;
                dlgAval.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("請求承認")).Key;
                dlgAval.OrderNo = m_nMaxOrderNo;

                // Same sequence as approval, but records the Hold status.
                if (!dlgAval.ApprovalDataUpDate((int)CommonDefine.ApprovalStatus.Hold, false, true))
                {
                    MessageBox.Show("保留に失敗しました。", "保留エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    CommonMotions.EntryEndMessage("保留", "");
                    ClsExcute.ClearProcess();
                    m_CloseingProcessOn = false;
                    Close();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                dlgAval.Dispose();
                dlgAval = null;
            }
        }

        /// <summary>
        /// 不承認　ボタンクリックのイベントハンドラ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント情報</param>
        /// <remarks></remarks>
        private void btnNotApproval_Click(object sender, EventArgs e)
        {
            FrmApprovalScreen dlgAval = new FrmApprovalScreen();
            try
            {
                //最終承認者のみ不承認可能
                if (!ClsCommonApproval.ConstrAppLastOrder(m_ConstructionCode,
                                                         (int)ApprovalProcessID.BILLING, 
                                                         m_OrderNo,
                                                          CommonMotions.LoginUserData.PersonCode))
                {
                    MessageBox.Show("最終承認資格者以外は不承認にできません。", "不承認不可",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                if (!CheckApprovalOrder())
                {
                    return;
                }

                if (MessageBox.Show("案件を不承認します、よろしいでしょうか？", "不承認確認",
                               MessageBoxButtons.YesNo, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }

                dlgAval.ConstructionCode = m_ConstructionCode;
                dlgAval.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("請求承認")).Key;
                dlgAval.OrderNo = this.m_nMaxOrderNo;

                
                // Records the NotApproved status. As with approval and hold, success clears the
                // processes and closes without BackProcess.
                if (!dlgAval.ApprovalDataUpDate((int)CommonDefine.ApprovalStatus.NotApproved, false, true))
                {
                    MessageBox.Show("不承認に失敗しました。", "不承認エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    CommonMotions.EntryEndMessage("不承認", "");
                    ClsExcute.ClearProcess();
                    m_CloseingProcessOn = false;
                    Close();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                dlgAval.Dispose();
                dlgAval = null;
            }
        }

        /// <summary>
        /// 請求グリッドのマウスアップのイベントハンドラ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント情報</param>
        /// <remarks></remarks>
        private void FrmRequestInput_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The sender must be a DataGridViewEX. Any other sender throws
                // InvalidCastException, which is logged. The label is cleared first, so it stays
                // empty unless a valid sum is reached.
                DataGridViewEX dgv = (DataGridViewEX)sender;
                Label outLabel = lblCellTotal;
                outLabel.Text = string.Empty;

                double dblTotalValue = 0;
                int TotalCount = 0;
                int DataCount = 0;

                foreach (DataGridViewCell cell in dgv.SelectedCells)
                {
                    // Blank or null cells are skipped. Each other cell adds to TotalCount and to
                    // the sum through cnvDouble, and only numeric values add to DataCount.
                    if (CommonMotions.chkObjectIsNull(dgv.Rows[cell.RowIndex].Cells[cell.ColumnIndex]) ||
                        CommonMotions.chkCellBlank(dgv.Rows[cell.RowIndex].Cells[cell.ColumnIndex].Value))
                    {
                        continue;
                    }
                    TotalCount++;
                   dblTotalValue += CommonMotions.cnvDouble(dgv.Rows[cell.RowIndex].Cells[cell.ColumnIndex].Value);
                   if (CommonMotions.chkNumeric(dgv.Rows[cell.RowIndex].Cells[cell.ColumnIndex].Value, false))
                    {
                        DataCount++;
                    }
                }
                // Needs at least two non-blank cells, a non-zero sum and at least one numeric
                // cell; otherwise the label stays empty.
                if (TotalCount <= 1 || dblTotalValue == 0 || DataCount == 0) { return;}
                // A whole sum is shown with separators only. Cells 1,000 and 2,500.5 sum to
                // 3500.5, which has a fraction, so the total reads "3,500.50"; the average 1750.25
                // is truncated to "1,750" and the count reads "2".
                string total = CommonMotions.cnvTruncate(dblTotalValue).ToString("#,#");
                if((dblTotalValue - Math.Floor(dblTotalValue)) != 0)
                {
                    total = dblTotalValue.ToString("#,#.00");
                }
                string strTemplate = string.Format(CommonDefine.s_CalculateCellFormat, 
                                                  (CommonMotions.cnvTruncate(dblTotalValue / DataCount).ToString("#,#")), 
                                                  TotalCount.ToString("#,#"),
                                                  total);
                outLabel.Text = strTemplate;
            }
            catch( Exception ex )
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 請求取消　ボタンクリックのイベントハンドラ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント情報</param>
        /// <remarks></remarks>
        private void btnDelRequest_Click(object sender, EventArgs e)
        {
            try
            {
                // The completion message appears only when RequestRemoveProc reports success.
                if (!RequestRemoveProc()) { return; }
                //請求を取消ました
                CommonMotions.EntryEndMessage("請求取消", "取消");
            }
            catch( Exception ex )
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 請求取消データ表示ボタン イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void btnCancelDsp_Click(object sender, EventArgs e)
        {
            // Only one cancel list is open at a time. A second click brings the existing one to
            // the front.
            if (this.m_FrmCancelDisplay != null)
            {
                this.m_FrmCancelDisplay.Activate();
                return;
            }
            //表示
            DispCancelListControl();
        }

        private void btnReLoadData_Click(object sender, EventArgs e)
        {
            // Reloads the grid. Unlike Load, m_bDirty is not reset afterwards.
            DataDisplay();
        }

        /// <summary>
        /// 請求取消リスト表示画面のとじるイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void FrmCancelDisplay_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Returns the focus to this form when the cancel list closes.
                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Clearing the field lets btnCancelDsp open a new list next time, and lets
                // FormClosing skip closing it.
                m_FrmCancelDisplay.Dispose();
                m_FrmCancelDisplay = null;
            }
        }
        #endregion

        #region " ヘルプ関連イベント "

        /// <summary>
        /// ヘルプボタンのイベントハンドラ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント情報</param>
        /// <remarks></remarks>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one help window at a time. Further clicks do nothing while it is open.
                if (this.helpfrm != null) return;

                //ウィンドウ表示
                this.helpfrm = new FrmHelp();
                this.helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);
                this.helpfrm.ProcessNo = 31;
                // Shown modeless and owned by this form, so the user can keep working while it is
                // open.
                this.helpfrm.Show(this);

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // A failed open disposes the partly built help form and clears the field, so the
                // next click can try again.
                this.helpfrm.Dispose();
                this.helpfrm = null;
            }
            finally
            {

            }
        }

        /// <summary>
        /// ヘルプフォーム終了時のイベントハンドラ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント情報</param>
        /// <remarks></remarks>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Disposing and clearing the reference lets btnHelp open a new window next time.
                // GC.Collect then forces a collection before the focus returns to this form.
                this.helpfrm.Dispose();
                this.helpfrm = null;
                System.GC.Collect();
                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {

            }
        }
        #endregion
    }
}
