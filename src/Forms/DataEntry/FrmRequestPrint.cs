/*
 * Runs a modal dialog that gathers invoice print settings: the billing recipient name, the invoice
 * date, whether that date is printed, and five comment lines. The caller sets the public
 * properties before showing the form. On Load the form reads the user's rank, decides whether the
 * save button shows, and copies those values into the controls. The print and save buttons each
 * ask for confirmation, then copy the edited values back into the same fields and close. The
 * caller reads DialogResult to tell print (Yes), save (No) and cancel (Cancel) apart, and reads
 * the properties for the values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ProcessManagement.Common;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 請求書印刷実行
    /// </summary>
    public class FrmRequestPrint : Form
    {
        #region Local Variants

        /// <summary>ログ出力実体</summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>ユーザ情報</summary>
        private ClsSecurityPermission.UserInfo m_UserInfo = new ClsSecurityPermission.UserInfo()
        {
            m_Type = CommonDefine.SecurityRankPos.NormalAuthority,
            m_GeneralAffairsFlg = 0,
            m_SecRange = ClsSecurityPermission.SecRangeType.InCharge
        };

        /// <summary>請求書の日付</summary>
        private DateTime m_ExcuteDate = DateTime.Now;

        /// <summary>印刷開始フラグ</summary>
        private bool m_bDatePrintFlg = true;

        /// <summary>表示コントロール</summary>
        private Control[] m_dispControl = new Control[9];

        /// <summary>請求書日付</summary>
        private enum Dispcount : int
        {
            /// <summary>
            /// These values index m_dispControl. ExeCuteDate is 0 and each later name counts up by
            /// one, so radioButtonB1 is 3 and radioButtonB2 is 4.
            /// </summary>
            ExeCuteDate = 0,
            radioButtonA1,
            radioButtonA2,
            radioButtonB1,
            radioButtonB2,
            radioButtonC1,
            radioButtonC2
        }

        /// <summary>ツールチップ用</summary>
        private ToolTip ToolTip1 = new ToolTip();

        /// <summary>
        /// Holds the billing recipient name. SetDisplayData copies it into txtOrderersName on Load,
        /// and GetEditData reads it back when a button is confirmed.
        /// </summary>
        private String m_OrdersName = String.Empty;
        /// <summary>
        /// Holds one slot per comment box, with index 0 for txtComment1 through index 4 for
        /// txtComment5. An array given through CommentData must hold at least five elements, or the
        /// index reads and writes below throw and are only logged.
        /// </summary>
        private String[] m_CommentData = new String[5];

        #endregion

        #region Controls

        /// <summary>
        /// This stays null unless a designer component needs a container, so Dispose checks it
        /// before use.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button btnExecProc1;
        private Button btnCancel;
        private Button btnExecProc2;
        private Panel panel1;
        private DateTimePicker dateTimePicker1;
        private GroupBox groupBox2;
        private RadioButton rdNoPrint;
        private RadioButton rdPrint;
        private GroupBox groupBox3;
        private TextBox txtComment5;
        private TextBox txtComment4;
        private TextBox txtComment3;
        private TextBox txtComment2;
        private TextBox txtComment1;
        private GroupBox groupBox4;
        private TextBox txtOrderersName;

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmRequestPrint()
        {
            // Creates the controls and wires the handlers. The controls are filled with data
            // later, in the Load handler.
            InitializeComponent();
        }

        #endregion

        #region Eventhandler

        /// <summary>
        /// 読み込み
        /// </summary>
        private void FrmCostStructureDiag_Load(object sender, EventArgs e)
        {
            // Pins the maximized size and position to the form's current bounds.
            this.MaximizedBounds = new Rectangle(this.Left, this.Top, this.Width, this.Height);

            //ユーザ権限を取得する
            ClsSecurityPermission.SetUserType(this.m_UserInfo);

            // 表示オブジェクト設定
            SetDisplayObject();

            // 表示初期化
            SetDisplayData();

        }

        /// <summary>
        /// キャンセルボタン押下時の処理
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // GetEditData is not called here, so after a cancel the properties still hold the
            // values the caller supplied.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 印刷ボタン押下時の処理
        /// </summary>
        private void btnExecProc1_Click(object sender, EventArgs e)
        {
            try
            {
                // StatusChange also returns false when showing the message fails. In either case
                // the form stays open and nothing is copied.
                if (!StatusChange(true))            //確認で「キャンセル」が押下された場合は何もしない
                {
                    return;
                }
                // The edits are copied before closing, so they are in the properties by the time
                // ShowDialog returns to the caller.
                GetEditData();  //エディットデータの取得
                // Yes signals the print-only path to the caller. The save button uses No instead.
                this.DialogResult = DialogResult.Yes;
                this.Close();
                
            }
            catch (Exception ex)
            {
                // An exception is logged and swallowed, so the dialog stays open with no
                // DialogResult set.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1),ex.Message);
            }
        }

        /// <summary>
        /// 保存ボタン押下時の処理
        /// </summary>
        private void btnExecProc2_Click(object sender, EventArgs e)
        {
            try
            {
                // This passes false so the confirmation text reads as save instead of print.
                if (!StatusChange(false))           //確認で「キャンセル」が押下された場合は何もしない
                {
                    return;
                }
                GetEditData();  //エディットデータの取得
                // No signals the save-only path, set apart from Yes for print and Cancel for the
                // cancel button.
                this.DialogResult = DialogResult.No;
                this.Close();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Copies the current control values into the backing fields that the public properties
        /// expose. It is the reverse of SetDisplayData.
        /// </summary>
        private void GetEditData()
        {
            try
            {
                //入力データをメンバ変数に保存する
                if (this.rdNoPrint.Checked)
                {
                    // The flag follows the chosen radio button: 印字しない lowers it and 印字する
                    // raises it.
                    this.m_bDatePrintFlg = false;
                }
                else
                {
                    // This is reached whenever rdNoPrint is not checked. With the two radio
                    // buttons in one group, that means rdPrint is selected.
                    this.m_bDatePrintFlg = true;
                }
                
                this.m_OrdersName = this.txtOrderersName.Text;
                // The picker's value is kept even when the picker is hidden, so ExcuteDate always
                // carries a date. DatePrintFlg decides whether that date is used.
                this.m_ExcuteDate = this.dateTimePicker1.Value;

                // This clears and refills the array currently held in m_CommentData. If the caller
                // passed an array through CommentData, that same instance receives the edits.
                Array.Clear(this.m_CommentData, 0, this.m_CommentData.Length);
                this.m_CommentData[0] = this.txtComment1.Text;
                this.m_CommentData[1] = this.txtComment2.Text;
                this.m_CommentData[2] = this.txtComment3.Text;
                this.m_CommentData[3] = this.txtComment4.Text;
                this.m_CommentData[4] = this.txtComment5.Text;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// This handler is wired only to rdNoPrint. Because the radio buttons in a group switch
        /// together, it fires both when rdNoPrint is selected and when it is cleared.
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdNoPrint.Checked)
            {
                // The date picker is hidden while the date is set not to be printed.
                this.dateTimePicker1.Visible = false;
            }
            else
            {
                this.dateTimePicker1.Visible = true;
            }
        }

        #region Local Functions

        #region 情報表示 

        /// <summary>
        /// 表示オブジェクトを設定する
        /// </summary>
        private void SetDisplayObject()
        {
            //執行日付
            this.m_dispControl[(int)Dispcount.ExeCuteDate] = this.dateTimePicker1;

            // Slot 3 holds the "print date" radio button and slot 4 holds the "don't print" one.
            // Other slots in the nine-element array are left null.
            this.m_dispControl[(int)Dispcount.radioButtonB1] = this.rdPrint;

            this.m_dispControl[(int)Dispcount.radioButtonB2] = this.rdNoPrint;

                //保存ボタン表示切替
                this.btnExecProc2.Visible = false;
                // The save button starts hidden and is shown only for NormalAuthority or
                // FreeAuthority. Load fills m_UserInfo through SetUserType before calling this
                // method, so the rank it checks is the current user's.
                if (this.m_UserInfo.m_Type == CommonDefine.SecurityRankPos.NormalAuthority)
                {
                    this.btnExecProc2.Visible = true;
                }
                if (this.m_UserInfo.m_Type == CommonDefine.SecurityRankPos.FreeAuthority)
                {
                    this.btnExecProc2.Visible = true;
                }
        }

        /// <summary>
        /// 印刷・保存を実行するか確認する
        /// </summary>
        /// <returns>true:実行する false:実行しない</returns>
        private bool StatusChange(bool PrintOut)
        {
            try
            {
                String strMsg = String.Empty;
                if (PrintOut)
                {
                    strMsg = "印刷";
                }
                else
                {
                    strMsg = "保存";    
                }

                // The same message serves both actions, and strMsg supplies the verb. Only Cancel
                // returns false, while OK falls through to true.
                if (MessageBox.Show(
                    String.Format("請求書を{0}します、よろしいでしょうか？",strMsg),
                    String.Format("{0}確認", strMsg),
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // Returning false on an error makes the button handlers treat it like a cancel.
                return false;
            }
        }

        /// <summary>
        /// 表示情報を設定する
        /// </summary>
        private void SetDisplayData()
        {
            try
            {
                // Copies the fields, as set by the caller before Load, into the controls.
                this.txtOrderersName.Text = this.m_OrdersName;

                //請求日を設定
                this.dateTimePicker1.Value = this.m_ExcuteDate;
                // Indexes 0 to 4 match txtComment1 to txtComment5, the same mapping GetEditData
                // uses when writing back.
                this.txtComment1.Text = this.m_CommentData[0];
                this.txtComment2.Text = this.m_CommentData[1];
                this.txtComment3.Text = this.m_CommentData[2];
                this.txtComment4.Text = this.m_CommentData[3];
                this.txtComment5.Text = this.m_CommentData[4];

                //ツールチップ設定
                SetToolTip();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// ツールチップの設定
        /// </summary>
        private void SetToolTip()
        {
            //表示までの時間
            ToolTip1.InitialDelay = 0;
            //表示が消えるまでのインターバル
            ToolTip1.ReshowDelay = 1 * 1000;
            //表示し続ける時間
            ToolTip1.AutoPopDelay = 10 * 1000;
            //ウィンドウがアクティブでない時にも表示するか
            ToolTip1.ShowAlways = false;  

            //請求日
            ToolTip1.SetToolTip(this.dateTimePicker1, "請求日が表示されている日付と違う場合は、変更してください。");

            //印字する
            ToolTip1.SetToolTip(this.rdPrint, "請求日を請求書へ「印刷する」場合は、こちらを選択してください。");

            //印字しない
            ToolTip1.SetToolTip(this.rdNoPrint, "請求日を請求書へ「印刷せずに空白」で印刷する場合は、こちらを選択してください。");
        }
        #endregion


        #endregion

        /// <summary>
        /// フォームをEnter対応化する
        /// </summary>   
        private void FrmRequestPrint_KeyDown(object sender, KeyEventArgs e)
        {
            // Enterを、TABキーに変換する
            if (e.Alt || e.Control)     // Alt,Ctrlは無視する。
            {
                // Key combinations that use Alt or Ctrl pass through unchanged.
                return;
            }

            // KeyPreview is set in InitializeComponent, so the form sees Enter before the focused
            // control. Enter moves focus forward, and Shift+Enter moves it back.
            if (e.KeyCode == Keys.Enter)
            {
                //Shiftで逆方向にフォーカス移動
                this.ProcessTabKey(!e.Shift);

                // Setting both flags keeps the Enter press from also reaching the focused control.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        #endregion

        #region Contents
        /// <summary>請求書日付</summary>
        public DateTime ExcuteDate
        {
            // These properties read and write the fields directly with no checks. Values set
            // before the form loads appear in the controls, and values read after closing reflect
            // GetEditData.
            get { return this.m_ExcuteDate; }
            set { this.m_ExcuteDate = value; }
        }

        /// <summary>印刷開始フラグ</summary>
        public bool DatePrintFlg
        {
            // True means the invoice date is printed. GetEditData sets it false only when
            // rdNoPrint is checked.
            get { return this.m_bDatePrintFlg; }
            set { this.m_bDatePrintFlg = value; }
        }

        /// <summary>請求先名</summary>
        public string OrdersName
        {
            get { return this.m_OrdersName; }
            set { this.m_OrdersName = value; }
        }

        /// <summary>コメントデータ</summary>
        public string[] CommentData
        {
            // This returns the live array rather than a copy, so changes the caller makes to it
            // are seen by the form.
            get { return this.m_CommentData; }
            set { this.m_CommentData = value; }
        }

        /// <summary>子画面としてこの画面を利用する場合</summary>
        private bool m_SubForm = false;
        /// <summary>
        /// The form only stores this value. It changes nothing by itself.
        /// </summary>
        public bool SubForm
        {
            get { return this.m_SubForm; }
            set { this.m_SubForm = value; }
        }

        /// <summary>親画面へ戻る指示をしたフラグ</summary>
        private bool m_ParentEnd = false;
        /// <summary>
        /// Only stored here, so the caller can read it back.
        /// </summary>
        public bool ParentEnd
        {
            get { return this.m_ParentEnd; }
            set { this.m_ParentEnd = value; }
        }
        #endregion

        /// <summary>
        /// 画面遷移時の処理
        /// </summary>
        private void FrmStatusAndDate_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        #region Designer

        /// <summary>
        /// 使用中のリソースを解放する
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose. On the finalizer path,
            // disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class must still run to release the form's own window resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 画面レイアウトの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.btnExecProc1 = new Button();
            this.btnCancel = new Button();
            this.btnExecProc2 = new Button();
            this.panel1 = new Panel();
            this.dateTimePicker1 = new DateTimePicker();
            this.groupBox2 = new GroupBox();
            this.rdNoPrint = new RadioButton();
            this.rdPrint = new RadioButton();
            this.groupBox3 = new GroupBox();
            this.txtComment5 = new TextBox();
            this.txtComment4 = new TextBox();
            this.txtComment3 = new TextBox();
            this.txtComment2 = new TextBox();
            this.txtComment1 = new TextBox();
            this.groupBox4 = new GroupBox();
            this.txtOrderersName = new TextBox();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExecProc1
            // 
            this.btnExecProc1.BackColor = Color.Green;
            this.btnExecProc1.FlatStyle = FlatStyle.System;
            this.btnExecProc1.ForeColor = Color.White;
            this.btnExecProc1.Location = new Point(185, 10);
            this.btnExecProc1.Name = "btnExecProc1";
            this.btnExecProc1.Size = new Size(140, 40);
            this.btnExecProc1.TabIndex = 0;
            this.btnExecProc1.Text = "印刷のみ";
            this.btnExecProc1.UseVisualStyleBackColor = false;
            this.btnExecProc1.Click += new EventHandler(this.btnExecProc1_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Red;
            this.btnCancel.FlatStyle = FlatStyle.System;
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(477, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(140, 40);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnExecProc2
            // 
            this.btnExecProc2.BackColor = Color.Green;
            this.btnExecProc2.FlatStyle = FlatStyle.System;
            this.btnExecProc2.ForeColor = Color.White;
            this.btnExecProc2.Location = new Point(331, 10);
            this.btnExecProc2.Name = "btnExecProc2";
            this.btnExecProc2.Size = new Size(140, 40);
            this.btnExecProc2.TabIndex = 1;
            this.btnExecProc2.Text = "保存のみ";
            this.btnExecProc2.UseVisualStyleBackColor = false;
            this.btnExecProc2.Click += new EventHandler(this.btnExecProc2_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnExecProc1);
            this.panel1.Controls.Add(this.btnExecProc2);
            this.panel1.Location = new Point(0, 442);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(652, 60);
            this.panel1.TabIndex = 3;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Font = new Font("ＭＳ 明朝", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.dateTimePicker1.ImeMode = ImeMode.Disable;
            this.dateTimePicker1.Location = new Point(312, 18);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new Size(179, 28);
            this.dateTimePicker1.TabIndex = 5;
            this.dateTimePicker1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = Color.WhiteSmoke;
            this.groupBox2.Controls.Add(this.rdNoPrint);
            this.groupBox2.Controls.Add(this.rdPrint);
            this.groupBox2.Controls.Add(this.dateTimePicker1);
            this.groupBox2.Location = new Point(16, 80);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(620, 101);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "請求日";
            // 
            // rdNoPrint
            // 
            this.rdNoPrint.AutoSize = true;
            this.rdNoPrint.Location = new Point(175, 58);
            this.rdNoPrint.Name = "rdNoPrint";
            this.rdNoPrint.Size = new Size(363, 23);
            this.rdNoPrint.TabIndex = 14;
            this.rdNoPrint.Text = "印字しない（\u3000\u3000年\u3000\u3000月\u3000\u3000日）";
            this.rdNoPrint.UseVisualStyleBackColor = true;
            this.rdNoPrint.CheckedChanged += new EventHandler(this.radioButton3_CheckedChanged);
            // 
            // rdPrint
            // 
            this.rdPrint.AutoSize = true;
            this.rdPrint.Checked = true;
            this.rdPrint.Location = new Point(175, 22);
            this.rdPrint.Name = "rdPrint";
            this.rdPrint.Size = new Size(111, 23);
            this.rdPrint.TabIndex = 15;
            this.rdPrint.TabStop = true;
            this.rdPrint.Text = "印字する";
            this.rdPrint.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = Color.WhiteSmoke;
            this.groupBox3.Controls.Add(this.txtComment5);
            this.groupBox3.Controls.Add(this.txtComment4);
            this.groupBox3.Controls.Add(this.txtComment3);
            this.groupBox3.Controls.Add(this.txtComment2);
            this.groupBox3.Controls.Add(this.txtComment1);
            this.groupBox3.Location = new Point(15, 190);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(621, 200);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "コメント";
            // 
            // txtComment5
            // 
            this.txtComment5.ImeMode = ImeMode.On;
            this.txtComment5.Location = new Point(17, 161);
            this.txtComment5.MaxLength = 60;
            this.txtComment5.Name = "txtComment5";
            this.txtComment5.Size = new Size(587, 26);
            this.txtComment5.TabIndex = 5;
            // 
            // txtComment4
            // 
            this.txtComment4.ImeMode = ImeMode.On;
            this.txtComment4.Location = new Point(17, 127);
            this.txtComment4.MaxLength = 60;
            this.txtComment4.Name = "txtComment4";
            this.txtComment4.Size = new Size(587, 26);
            this.txtComment4.TabIndex = 4;
            // 
            // txtComment3
            // 
            this.txtComment3.ImeMode = ImeMode.On;
            this.txtComment3.Location = new Point(17, 94);
            this.txtComment3.MaxLength = 60;
            this.txtComment3.Name = "txtComment3";
            this.txtComment3.Size = new Size(587, 26);
            this.txtComment3.TabIndex = 3;
            // 
            // txtComment2
            // 
            this.txtComment2.ImeMode = ImeMode.On;
            this.txtComment2.Location = new Point(17, 61);
            this.txtComment2.MaxLength = 60;
            this.txtComment2.Name = "txtComment2";
            this.txtComment2.Size = new Size(587, 26);
            this.txtComment2.TabIndex = 2;
            // 
            // txtComment1
            // 
            this.txtComment1.ImeMode = ImeMode.On;
            this.txtComment1.Location = new Point(17, 27);
            this.txtComment1.MaxLength = 60;
            this.txtComment1.Name = "txtComment1";
            this.txtComment1.Size = new Size(587, 26);
            this.txtComment1.TabIndex = 1;
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = Color.WhiteSmoke;
            this.groupBox4.Controls.Add(this.txtOrderersName);
            this.groupBox4.Location = new Point(16, 10);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(620, 60);
            this.groupBox4.TabIndex = 17;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "請求先名";
            // 
            // txtOrderersName
            // 
            this.txtOrderersName.ImeMode = ImeMode.On;
            this.txtOrderersName.Location = new Point(17, 24);
            this.txtOrderersName.MaxLength = 120;
            this.txtOrderersName.Name = "txtOrderersName";
            this.txtOrderersName.Size = new Size(587, 26);
            this.txtOrderersName.TabIndex = 0;
            // 
            // FrmRequestPrint
            // 
            this.AcceptButton = this.btnExecProc1;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.ClientSize = new Size(652, 502);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panel1);
            this.Font = new Font("ＭＳ 明朝", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRequestPrint";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "請\u3000求\u3000書\u3000印\u3000刷\u3000実\u3000行";
            this.FormClosed += new FormClosedEventHandler(this.FrmStatusAndDate_FormClosed);
            this.Load += new EventHandler(this.FrmCostStructureDiag_Load);
            this.KeyDown += new KeyEventHandler(this.FrmRequestPrint_KeyDown);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
