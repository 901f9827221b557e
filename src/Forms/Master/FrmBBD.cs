/*
 * Edits one year's bank business days on a twelve-month calendar and stores them in the bank
 * business day table through IOBankBusinessDayMaster. On load, SetnumUDYear sets the selectable
 * year range from the years already stored, InitCreatePage builds the month grids once, and
 * DisplayCalender lays out the selected year with weekends red and then recolours any month that
 * has stored rows. Double-clicking a day flips it between white (business day) and red
 * (non-business day) and sets the unsaved-change flag that FormClosing checks. Saving deletes the
 * stored rows for the year's period and inserts one row per white, non-empty day. Deleting removes
 * every row whose YEARMONTH falls in the selected calendar year.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Forms.Master
{
    /// <summary>
    /// 銀行営業日の登録画面クラス
    /// </summary>
    public class FrmBBD : Form
    {
        #region フィールド

        /// <summary>ロガー</summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>データ内容の修正有無（登録用)</summary>
        private bool m_bChengeAns = false;

        /// <summary>閲覧専用使用制限</summary>
        private bool m_EditLock = false;
        #region プロパティ

        /// <summary>
        /// 閲覧専用使用制限（設定用プロパティメソッド）
        /// [viewrecipientmaster->one]
        /// </summary>
        public bool EditLock
        {
            // Read by the Load handler and by the double-click handler; set it before the form is
            // shown so Load also hides the entry and delete buttons and detaches the day handlers,
            // otherwise only the double-click guard applies.
            set { m_EditLock = value; }
            get { return m_EditLock; }
        }
        #endregion
        /// <summary>初期データロード有りかどうか</summary>
        private bool m_initDataLoad = true;

        /// <summary> カレンダーデータ</summary>
        private CalenderDate m_CalendPage = new CalenderDate();


        /// <summary>月のテーブルレイアウト</summary>
        private TableLayoutPanel[] m_MonthTableLayout = new TableLayoutPanel[12];

        #endregion

        #region 定数

        /// <summary> 列の表示位置（X）</summary>
        public static int[] s_ColumnPosision = new int[] { 3, 43, 83, 123, 163, 203, 243 };
        /// <summary> 行の表示位置（Y）</summary>
        public static int[] s_RowPosision = new int[] { 0, 20, 40, 60, 80, 100, 120 };
        #endregion
        #region コンストラクタ・デストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmBBD()
        {
            // Creates the fixed controls only; the month grids and day labels are built later in
            // the Load handler by InitCreatePage.
            InitializeComponent();
        }
        #endregion

        #region メソッド

        /// <summary>
        /// フォームロード時の処理を行う。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void FrmBBD_Load(object sender, EventArgs e)
        {
            //年選択の設定を行う
            SetnumUDYear();

            //初期化処理
            InitCreatePage();

            //データ表示処理
            DisplayCalender();

            //修正オプションチェック
            if (m_EditLock)
            {
                //閲覧処理実行
                ExecReadOnly();
            }

            // Loading paints colours without user input, so the form starts with no pending
            // change.
            m_bChengeAns = false;
            // From here on, year changes redraw the calendar; until now the flag kept
            // numUDYear_ValueChanged from redrawing when SetnumUDYear assigned the year before
            // InitCreatePage had created the labels.
            m_initDataLoad = false;
        }
        /// <summary>
        /// フォーム終了時の処理を行う
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void FrmBBD_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set by day double-clicks and cleared after load, redraw, save and delete, so the
            // prompt appears only for toggles not yet saved.
            if (m_bChengeAns)
            {
                DialogResult dResult = MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？",
                    "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dResult == DialogResult.No)
                {
                    // Cancelling keeps the form open and skips ClsExcute.BackProcess below.
                    e.Cancel = true;
                    return;
                }
            }
            // Reached when there are no pending changes or the user confirmed leaving without
            // saving.
            ClsExcute.BackProcess();
        }
        /// <summary>
        /// データ内容登録ボタンのクリック処理を行う
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            //表示内容チェック
            if (!DispFeildCheck())
            {
                return;
            }

            DialogResult result = MessageBox.Show("銀行営業日を更新します、よろしいでしょうか？",
                                                    "登録確認",
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Question);
            if (result != DialogResult.Yes)
            {
                return;
            }

            // BusinesCalenderEntry returns false on any failure, leaving the form open with the
            // toggled colours intact so the user can retry.
            if (!BusinesCalenderEntry())
            {
                return;
            }
            // Cleared before Close so FormClosing does not ask about the changes just saved.
            m_bChengeAns = false;
            CommonMotions.EntryEndMessage("銀行営業日データ");
            Close();
        }
        /// <summary>
        /// 削除ボタンのクリック処理を行う
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnDataDelete_Click(object sender, EventArgs e)
        {
            // Created outside the try so the finally block can commit and close it on every path,
            // including the early return when the user declines.
            IOBankBusinessDayMaster io = new IOBankBusinessDayMaster();

            try
            {
                //削除確認
                if (MessageBox.Show("表示中のデータを削除します。",
                    "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) !=
                    DialogResult.Yes)
                {
                    return;
                }

                //削除実施
                string strWhere = string.Format(" Where Truncate(YEARMONTH / 100, 0) = {0}", numUDYear.Value);
                // The filter keeps the year part of YEARMONTH: 201503 / 100 = 2015.03, truncated
                // to 2015, so every month of the selected calendar year is removed whatever the
                // day column holds.
                if (!io.DeleteAction(strWhere, true))
                {
                    io.rollback();
                    return;
                }

                // Cleared before Close so FormClosing does not prompt after the delete.
                m_bChengeAns = false;
                CommonMotions.RemoveEndMessage("銀行営業日データ");

                Close();
            }
            catch (Exception ex)
            {
                // Errors are logged only; the form stays open.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                io.commit();
                io.close();
                io = null;
            }

        }

        /// <summary>
        /// 終了ボタンのクリック処理を行う
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Goes through FrmBBD_FormClosing, so pending toggles still raise the confirmation.
            Close();
        }
        /// <summary>
        /// 年月のラベルをダブルクリック時処理を行う。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void lblDayData_DoubleClick(object sender, EventArgs e)
        {
            // Guard for the case where EditLock is set after Load, when the handlers are still
            // attached.
            if (m_EditLock)
            {
                return;
            }
            // The sender is one of the day labels, as only those get this handler in
            // InitCreatePage.
            Label targetLbl = (Label)sender;
            //チェンジ確認
            if (targetLbl.BackColor == Color.Red)
            {
                // Red marks a non-business day; turning it white marks the day to be inserted on
                // save.
                targetLbl.BackColor = Color.White;
                targetLbl.ForeColor = Color.Black;
                m_bChengeAns = true;
                return;
            }
            if (targetLbl.BackColor == Color.White)
            {
                // Any colour other than red or white is left as it is. Blank cells are white too
                // and can turn red, but saving skips empty cells either way.
                targetLbl.BackColor = Color.Red;
                targetLbl.ForeColor = Color.White;
                m_bChengeAns = true;
            }
        }
        /// <summary>
        /// 表示年の変更時処理を行う
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void numUDYear_ValueChanged(object sender, EventArgs e)
        {
            // SetnumUDYear assigns Value during Load before the month labels exist, so redrawing
            // is skipped until Load finishes.
            if (m_initDataLoad)
            {
                return;
            }
            // Redrawing also clears m_bChengeAns, so toggles made on the previous year are dropped
            // without a prompt.
            DisplayCalender();
        }

        #endregion
       
        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用しているリソースに、後処理を実行します。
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblMonth01 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblMonth02 = new System.Windows.Forms.Label();
            this.lblMonth03 = new System.Windows.Forms.Label();
            this.lblMonth04 = new System.Windows.Forms.Label();
            this.lblMonth05 = new System.Windows.Forms.Label();
            this.lblMonth06 = new System.Windows.Forms.Label();
            this.lblMonth07 = new System.Windows.Forms.Label();
            this.lblMonth08 = new System.Windows.Forms.Label();
            this.lblMonth09 = new System.Windows.Forms.Label();
            this.lblMonth10 = new System.Windows.Forms.Label();
            this.lblMonth11 = new System.Windows.Forms.Label();
            this.lblMonth12 = new System.Windows.Forms.Label();
            this.btnDataDelete = new System.Windows.Forms.Button();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.numUDYear = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDYear)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.GreenYellow;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(330, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(500, 20);
            this.label1.TabIndex = 6;
            this.label1.Text = "銀　行　営　業　日　登　録";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth01
            // 
            this.lblMonth01.BackColor = System.Drawing.Color.White;
            this.lblMonth01.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMonth01.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth01.Location = new System.Drawing.Point(3, 0);
            this.lblMonth01.Name = "lblMonth01";
            this.lblMonth01.Size = new System.Drawing.Size(278, 20);
            this.lblMonth01.TabIndex = 7;
            this.lblMonth01.Text = "2015年1月";
            this.lblMonth01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 284F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 284F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 284F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 284F));
            this.tableLayoutPanel1.Controls.Add(this.lblMonth01, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth02, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth03, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth04, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth05, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth06, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth07, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth08, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth09, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth10, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth11, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth12, 3, 4);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 74);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 144F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 144F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 144F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1136, 492);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // lblMonth02
            // 
            this.lblMonth02.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth02.BackColor = System.Drawing.Color.White;
            this.lblMonth02.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMonth02.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth02.Location = new System.Drawing.Point(287, 0);
            this.lblMonth02.Name = "lblMonth02";
            this.lblMonth02.Size = new System.Drawing.Size(278, 20);
            this.lblMonth02.TabIndex = 7;
            this.lblMonth02.Text = "2015年1月";
            this.lblMonth02.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth03
            // 
            this.lblMonth03.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth03.BackColor = System.Drawing.Color.White;
            this.lblMonth03.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMonth03.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth03.Location = new System.Drawing.Point(571, 0);
            this.lblMonth03.Name = "lblMonth03";
            this.lblMonth03.Size = new System.Drawing.Size(278, 20);
            this.lblMonth03.TabIndex = 7;
            this.lblMonth03.Text = "2015年1月";
            this.lblMonth03.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth04
            // 
            this.lblMonth04.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth04.BackColor = System.Drawing.Color.White;
            this.lblMonth04.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMonth04.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth04.Location = new System.Drawing.Point(855, 0);
            this.lblMonth04.Name = "lblMonth04";
            this.lblMonth04.Size = new System.Drawing.Size(278, 20);
            this.lblMonth04.TabIndex = 7;
            this.lblMonth04.Text = "2015年1月";
            this.lblMonth04.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth05
            // 
            this.lblMonth05.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth05.BackColor = System.Drawing.Color.White;
            this.lblMonth05.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMonth05.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth05.Location = new System.Drawing.Point(3, 164);
            this.lblMonth05.Name = "lblMonth05";
            this.lblMonth05.Size = new System.Drawing.Size(278, 20);
            this.lblMonth05.TabIndex = 7;
            this.lblMonth05.Text = "2015年1月";
            this.lblMonth05.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth06
            // 
            this.lblMonth06.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth06.BackColor = System.Drawing.Color.White;
            this.lblMonth06.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMonth06.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth06.Location = new System.Drawing.Point(287, 164);
            this.lblMonth06.Name = "lblMonth06";
            this.lblMonth06.Size = new System.Drawing.Size(278, 20);
            this.lblMonth06.TabIndex = 7;
            this.lblMonth06.Text = "2015年1月";
            this.lblMonth06.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth07
            // 
            this.lblMonth07.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth07.BackColor = System.Drawing.Color.White;
            this.lblMonth07.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMonth07.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth07.Location = new System.Drawing.Point(571, 164);
            this.lblMonth07.Name = "lblMonth07";
            this.lblMonth07.Size = new System.Drawing.Size(278, 20);
            this.lblMonth07.TabIndex = 7;
            this.lblMonth07.Text = "2015年1月";
            this.lblMonth07.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth08
            // 
            this.lblMonth08.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth08.BackColor = System.Drawing.Color.White;
            this.lblMonth08.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMonth08.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth08.Location = new System.Drawing.Point(855, 164);
            this.lblMonth08.Name = "lblMonth08";
            this.lblMonth08.Size = new System.Drawing.Size(278, 20);
            this.lblMonth08.TabIndex = 7;
            this.lblMonth08.Text = "2015年1月";
            this.lblMonth08.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth09
            // 
            this.lblMonth09.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth09.BackColor = System.Drawing.Color.White;
            this.lblMonth09.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMonth09.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth09.Location = new System.Drawing.Point(3, 328);
            this.lblMonth09.Name = "lblMonth09";
            this.lblMonth09.Size = new System.Drawing.Size(278, 20);
            this.lblMonth09.TabIndex = 7;
            this.lblMonth09.Text = "2015年1月";
            this.lblMonth09.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth10
            // 
            this.lblMonth10.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth10.BackColor = System.Drawing.Color.White;
            this.lblMonth10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMonth10.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth10.Location = new System.Drawing.Point(287, 328);
            this.lblMonth10.Name = "lblMonth10";
            this.lblMonth10.Size = new System.Drawing.Size(278, 20);
            this.lblMonth10.TabIndex = 7;
            this.lblMonth10.Text = "2015年1月";
            this.lblMonth10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth11
            // 
            this.lblMonth11.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth11.BackColor = System.Drawing.Color.White;
            this.lblMonth11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMonth11.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth11.Location = new System.Drawing.Point(571, 328);
            this.lblMonth11.Name = "lblMonth11";
            this.lblMonth11.Size = new System.Drawing.Size(278, 20);
            this.lblMonth11.TabIndex = 7;
            this.lblMonth11.Text = "2015年1月";
            this.lblMonth11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth12
            // 
            this.lblMonth12.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth12.BackColor = System.Drawing.Color.White;
            this.lblMonth12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMonth12.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth12.Location = new System.Drawing.Point(855, 328);
            this.lblMonth12.Name = "lblMonth12";
            this.lblMonth12.Size = new System.Drawing.Size(278, 20);
            this.lblMonth12.TabIndex = 7;
            this.lblMonth12.Text = "2015年1月";
            this.lblMonth12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDataDelete
            // 
            this.btnDataDelete.BackColor = System.Drawing.Color.Red;
            this.btnDataDelete.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDataDelete.ForeColor = System.Drawing.Color.White;
            this.btnDataDelete.Location = new System.Drawing.Point(902, 574);
            this.btnDataDelete.Name = "btnDataDelete";
            this.btnDataDelete.Size = new System.Drawing.Size(120, 30);
            this.btnDataDelete.TabIndex = 2;
            this.btnDataDelete.Text = "削　除";
            this.btnDataDelete.UseVisualStyleBackColor = false;
            this.btnDataDelete.Click += new System.EventHandler(this.btnDataDelete_Click);
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.BackColor = System.Drawing.Color.Green;
            this.btnDataEntry.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDataEntry.ForeColor = System.Drawing.Color.White;
            this.btnDataEntry.Location = new System.Drawing.Point(776, 574);
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Size = new System.Drawing.Size(120, 30);
            this.btnDataEntry.TabIndex = 1;
            this.btnDataEntry.Text = "内容登録";
            this.btnDataEntry.UseVisualStyleBackColor = false;
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(1028, 574);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.TabIndex = 3;
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.GreenYellow;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(12, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 22);
            this.label2.TabIndex = 14;
            this.label2.Text = "対象年度";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numUDYear
            // 
            this.numUDYear.BackColor = System.Drawing.Color.White;
            this.numUDYear.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numUDYear.ForeColor = System.Drawing.Color.Black;
            this.numUDYear.Location = new System.Drawing.Point(119, 38);
            this.numUDYear.Name = "numUDYear";
            this.numUDYear.ReadOnly = true;
            this.numUDYear.Size = new System.Drawing.Size(80, 23);
            this.numUDYear.TabIndex = 17;
            this.numUDYear.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numUDYear.ValueChanged += new System.EventHandler(this.numUDYear_ValueChanged);
            // 
            // FrmBBD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(1160, 617);
            this.Controls.Add(this.numUDYear);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnDataDelete);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBBD";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBBD_FormClosing);
            this.Load += new System.EventHandler(this.FrmBBD_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numUDYear)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private Label label1;
        private Label lblMonth01;
        private Button btnDataDelete;
        private Button btnDataEntry;
        private Button btnEnd;
        /// <summary>
        /// Outer grid of four 284-pixel columns and six rows: rows 0, 2 and 4 (20 px) hold the
        /// month titles, rows 1, 3 and 5 (144 px) receive the month tables built in InitCreatePage.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblMonth02;
        private Label lblMonth03;
        private Label lblMonth04;
        private Label lblMonth05;
        private Label lblMonth06;
        private Label lblMonth07;
        private Label lblMonth08;
        private Label lblMonth09;
        private Label lblMonth10;
        private Label lblMonth11;
        private Label lblMonth12;
        private Label label2;
        /// <summary>
        /// Its text is read-only, so the year changes only through the arrows, within the Minimum
        /// and Maximum set by SetnumUDYear.
        /// </summary>
        private NumericUpDown numUDYear;
        #endregion

        #region private メソッド

        /// <summary>
        /// 初期化処理を行う。
        /// </summary>
        private void InitCreatePage()
        {
            try
            {
                //カレンダー初期化
                #region カレンダー初期化

                //月のタイトル初期化
                #region 月のタイトル初期化
                m_CalendPage.lblMonthTitle[0] = lblMonth01;
                // Index i of lblMonthTitle is month i of the displayed year (0 = January);
                // CreateNewCalender, CalenderDataLoad and BusinesCalenderEntry rely on this order,
                // and GetMonthTabTableLayoutPoint puts each grid under the title with the same
                // index.
                m_CalendPage.lblMonthTitle[1] = lblMonth02;
                m_CalendPage.lblMonthTitle[2] = lblMonth03;
                m_CalendPage.lblMonthTitle[3] = lblMonth04;
                m_CalendPage.lblMonthTitle[4] = lblMonth05;
                m_CalendPage.lblMonthTitle[5] = lblMonth06;
                m_CalendPage.lblMonthTitle[6] = lblMonth07;
                m_CalendPage.lblMonthTitle[7] = lblMonth08;
                m_CalendPage.lblMonthTitle[8] = lblMonth09;
                m_CalendPage.lblMonthTitle[9] = lblMonth10;
                m_CalendPage.lblMonthTitle[10] = lblMonth11;
                m_CalendPage.lblMonthTitle[11] = lblMonth12;
                #endregion

                #region カレンダー生成
                // The loop runs over lblMonthTitle, and each index is also used in
                // m_MonthTableLayout, which has 12 slots.
                for (int i = 0, nCount = m_CalendPage.lblMonthTitle.Length; i < nCount; i++)
                {
                    //TableLayoutPanel生成
                    m_MonthTableLayout[i] = new TableLayoutPanel();

                    //月度データのインスタンス生成
                    m_CalendPage.MonthryData[i] = new MonthryDate();

                    // Row 0 gets the weekday headings; rows 1 to 6 get day labels, seven per row.
                    for (int j = 0, nJcount = s_RowPosision.Length; j < nJcount; j++)
                    {
                        for (int k = 0, nKcount = s_ColumnPosision.Length; k < nKcount; k++)
                        {
                            if (j == 0)
                            {
                                //曜日のタイトル
                                m_CalendPage.MonthryData[i].lblWeekTitle[k] = new Label();
                                m_CalendPage.MonthryData[i].lblWeekTitle[k].Text = CommonDefine.DayOfTheWeekString[k];
                                m_CalendPage.MonthryData[i].lblWeekTitle[k].TextAlign = ContentAlignment.MiddleCenter;
                            }
                            else
                            {
                                int nsabun = j - 1;
                                // Day labels are stored row by row: grid row j (1 to 6) and column
                                // k map to index k + (j - 1) * 7, giving indexes 0 to 41;
                                // CreateNewCalender reaches the same cell as k + row * 7 with its
                                // row counted from 0.
                                m_CalendPage.MonthryData[i].lblDayData[k + (nsabun * 7)] = new Label();
                                m_CalendPage.MonthryData[i].lblDayData[k + (nsabun * 7)].TextAlign = ContentAlignment.MiddleRight;
                                // Every day label, blank or not, gets the toggle handler;
                                // ExecReadOnly detaches it again in view-only mode.
                                m_CalendPage.MonthryData[i].lblDayData[k + (nsabun * 7)].DoubleClick
                                  += new EventHandler(lblDayData_DoubleClick);
                            }
                        }
                    }
                }

                #endregion

                //月のラベルごとのテーブルレイアウトを追加
                #region 月のテーブルレイアウト生成
                for (int i = 0, nCount = m_MonthTableLayout.Length; i < nCount; i++)
                {
                    //テーブルレイアウト初期化
                    m_MonthTableLayout[i].BackColor = Color.White;
                    // Seven 40-pixel columns, one per weekday; column k matches the DayOfWeek
                    // value CreateNewCalender uses, with Sunday at 0.
                    m_MonthTableLayout[i].ColumnCount = 7;
                    m_MonthTableLayout[i].ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
                    m_MonthTableLayout[i].ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
                    m_MonthTableLayout[i].ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
                    m_MonthTableLayout[i].ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
                    m_MonthTableLayout[i].ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
                    m_MonthTableLayout[i].ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
                    m_MonthTableLayout[i].ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));

                    for (int j = 0, nCols = 7; j < nCols; j++)
                    {
                        for (int k = 0, ncount = 7; k < ncount; k++)
                        {
                            if (j == 0)
                            {
                                // Same layout as the arrays: headings in row 0, day index k + (j -
                                // 1) * 7 in row j.
                                m_MonthTableLayout[i].Controls.Add(m_CalendPage.MonthryData[i].lblWeekTitle[k], k, j);
                            }
                            else
                            {
                                int nsabun = j -1;
                                m_MonthTableLayout[i].Controls.Add(m_CalendPage.MonthryData[i].lblDayData[k + (nsabun * 7)], k, j); 
                            }
                        }
                    }
                    m_MonthTableLayout[i].Location = new System.Drawing.Point(m_CalendPage.lblMonthTitle[0].Location.X, m_CalendPage.lblMonthTitle[0].Location.Y + 23);
                    // Names run from MonthTableLayout00 to MonthTableLayout11.
                    m_MonthTableLayout[i].Name = "MonthTableLayout" + i.ToString("00");
                    m_MonthTableLayout[i].RowCount = 7;
                    m_MonthTableLayout[i].RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                    m_MonthTableLayout[i].RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                    m_MonthTableLayout[i].RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                    m_MonthTableLayout[i].RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                    m_MonthTableLayout[i].RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                    m_MonthTableLayout[i].RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                    m_MonthTableLayout[i].RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                    m_MonthTableLayout[i].Size = new System.Drawing.Size(278, 138);
                    m_MonthTableLayout[i].TabIndex = 8;

                    // Start at 0,0; GetMonthTabTableLayoutPoint leaves them unchanged for an index
                    // outside 0 to 11.
                    int nXpos = 0;
                    int nYpos = 0;

                    GetMonthTabTableLayoutPoint(i, ref nXpos, ref nYpos);

                    // Each month grid goes into the tall row directly below its title cell.
                    tableLayoutPanel1.Controls.Add(m_MonthTableLayout[i], nXpos, nYpos);

                }
                #endregion
                #endregion
             }
            catch (Exception ex)
            {
                // Any failure is only logged, so the form can open with a partly built calendar.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Maps a month index to an outer grid cell: column Count % 4 and row 1, 3 or 5 for months
        /// 0-3, 4-7 and 8-11; index 6 (July), for example, gives column 2, row 3. Other values
        /// leave both outputs as passed in.
        /// </summary>
        private void GetMonthTabTableLayoutPoint(int Count, ref int iXPoint, ref int iYPoint)
        {
            switch (Count)
            {
                case 0:
                    iXPoint = 0;
                    iYPoint = 1;
                    break;
                case 1:
                    iXPoint = 1;
                    iYPoint = 1;
                    break;
                case 2:
                    iXPoint = 2;
                    iYPoint = 1;
                    break;
                case 3:
                    iXPoint = 3;
                    iYPoint = 1;
                    break;
                case 4:
                    iXPoint = 0;
                    iYPoint = 3;
                    break;
                case 5:
                    iXPoint = 1;
                    iYPoint = 3;
                    break;
                case 6:
                    iXPoint = 2;
                    iYPoint = 3;
                    break;
                case 7:
                    iXPoint = 3;
                    iYPoint = 3;
                    break;
                case 8:
                    iXPoint = 0;
                    iYPoint = 5;
                    break;
                case 9:
                    iXPoint = 1;
                    iYPoint = 5;
                    break;
                case 10:
                    iXPoint = 2;
                    iYPoint = 5;
                    break;
                case 11:
                    iXPoint = 3;
                    iYPoint = 5;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// カレンダー表示のクリア処理を行う
        /// </summary>
        private void ClearCalender()
        {
            try
            {
                tableLayoutPanel1.SuspendLayout();
                for (int i = 0, Icount = m_CalendPage.lblMonthTitle.Length; i < Icount; i++)
                {
                    // Titles are blanked too; CreateNewCalender rewrites all twelve, and
                    // CalenderDataLoad skips any month whose title is still blank.
                    m_CalendPage.lblMonthTitle[i].Text = "";
                    for (int j = 0, Jcount = m_CalendPage.MonthryData[i].lblDayData.Length; j < Jcount; j++)
                    {
                        m_CalendPage.MonthryData[i].lblDayData[j].Text = "";
                        // Only BackColor is reset here; CreateNewCalender sets ForeColor again for
                        // each filled day.
                        m_CalendPage.MonthryData[i].lblDayData[j].BackColor = Color.White;

                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }
        /// <summary>
        /// データ表示処理を行う
        /// </summary>
        private void DisplayCalender()
        {
            // Order matters: CreateNewCalender lays out dates with weekend colouring first, then
            // CalenderDataLoad overrides the colours for months that have stored rows.
            try
            {
                //データ表示（新規状態）
                CreateNewCalender();

                //データのロード
                CalenderDataLoad();

                // The view now matches the database, so nothing is pending.
                m_bChengeAns = false;
            }
            catch (Exception ex)
            {

                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// 新規カレンダー生成を行う
        /// </summary>
        private void CreateNewCalender()
        {
            try
            {
                ClearCalender();

                // January 1 of the selected year; each month below is taken as dt.AddMonths(n).
                DateTime dt = CommonMotions.cnvDate(string.Format("{0}/{1}", numUDYear.Value, "01/01"));

                tableLayoutPanel1.SuspendLayout();

                for (int nMonthCount = 0, Icount = m_CalendPage.lblMonthTitle.Length; nMonthCount < Icount; nMonthCount++)
                {
                    //月表示の生成
                    string strYear = dt.AddMonths(nMonthCount).Year.ToString();
                    // The two-digit month keeps titles in the form 2015年03月, which
                    // CalenderDataLoad turns into the YEARMONTH value 201503 by removing 年 and 月.
                    string strMonty = dt.AddMonths(nMonthCount).Month.ToString("00");
                    m_CalendPage.lblMonthTitle[nMonthCount].Text = strYear + "年" + strMonty + "月";

                    int nStartPoint = 0;
                    int nRowCount = s_RowPosision.Length;
                    int nDayCount = DateTime.DaysInMonth(CommonMotions.cnvInt(strYear), CommonMotions.cnvInt(strMonty));

                    // The number of rows to fill comes from CommonMotions.NthWeek on the month's
                    // last day; with day indexes k + j * 7 it must not exceed 6 to stay within the
                    // 42 labels created in InitCreatePage.
                    nRowCount = CommonMotions.NthWeek(CommonMotions.cnvDate(strYear + "/" + strMonty + "/"	+ nDayCount.ToString("00")));

                    //最初の曜日を取得 
                    //初日の曜日を取得
                    nStartPoint = (int)dt.AddMonths(nMonthCount).DayOfWeek;

                    //取得日数分日数の表示を行う
                    int nDayPoint = 1;      //日計算用ポイント
                    // DayOfWeek gives Sunday = 0, so the first day lands in the column of its
                    // weekday; a month starting on Thursday (4) puts day 1 at index 4, days 2 and
                    // 3 at 5 and 6, and day 4 at index 7, the first cell of the second row.
                    for (int j = 0; j < nRowCount; j++)
                    {
                        if (j != 0)
                        {
                            // Every row after the first starts at column 0 (Sunday).
                            nStartPoint = 0;
                        }
                        for (int k = nStartPoint, nKcount = s_ColumnPosision.Length; k < nKcount; k++)
                        {
                            // Stops once the last day is written, leaving the trailing cells
                            // blank.
                            if (nDayPoint > nDayCount)
                            {
                                break;
                            }

                            //日毎を設定
                            m_CalendPage.MonthryData[nMonthCount].lblDayData[k + (j * 7)].Text = nDayPoint.ToString();
                            
                            // The weekday is recomputed from the date; it equals column k, since
                            // the columns follow DayOfWeek.
                            DateTime workdt = CommonMotions.cnvDate(strYear + "/" + strMonty + "/" + nDayPoint.ToString("00"));
                            DayOfWeek workday = workdt.DayOfWeek;

                            // Saturdays and Sundays start red and weekdays white; this stays the
                            // colouring for months with no stored rows.
                            if (workday == DayOfWeek.Sunday )
                            {
                                //休日バックカラー設定
                                m_CalendPage.MonthryData[nMonthCount].lblDayData[k + (j * 7)].ForeColor = Color.White;
                                m_CalendPage.MonthryData[nMonthCount].lblDayData[k + (j * 7)].BackColor = Color.Red;
                            }
                            else if (workday == DayOfWeek.Saturday)
                            {
                                //休日バックカラー設定
                                m_CalendPage.MonthryData[nMonthCount].lblDayData[k + (j * 7)].ForeColor = Color.White;
                                m_CalendPage.MonthryData[nMonthCount].lblDayData[k + (j * 7)].BackColor = Color.Red;
                            }
                            else
                            {
                                m_CalendPage.MonthryData[nMonthCount].lblDayData[k + (j * 7)].ForeColor = Color.Black;
                                m_CalendPage.MonthryData[nMonthCount].lblDayData[k + (j * 7)].BackColor = Color.White;

                            }
                            nDayPoint++;

                        }
                    }

                }
                tableLayoutPanel1.ResumeLayout();

            }
            catch (Exception ex)
            {

                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// カレンダーデータのロード処理を行う
        /// </summary>
        private void CalenderDataLoad()
        {
            // Opened and closed within this call; it only reads, so there is no commit.
            IOBankBusinessDayMaster io = new IOBankBusinessDayMaster();
            try
            {
                int nYear = (int)numUDYear.Value;

                // CommonMotions.GetOpeningEndDate gives the start (true) and end (false) of the
                // period tied to the year; rows are selected by that range, not by calendar year.
                DateTime opStartDt = CommonMotions.GetOpeningEndDate(nYear, true);
                DateTime opEndDt = CommonMotions.GetOpeningEndDate(nYear, false);

                StringBuilder strWhere = new StringBuilder();

                strWhere.Append(" Where");
                // YEARMONTH * 100 + BANKBUSINESSDAY builds a yyyyMMdd number (201503 * 100 + 2 =
                // 20150302), so the row can be compared numerically with the formatted dates.
                strWhere.AppendFormat(" {0} <= ((YEARMONTH * 100) + BANKBUSINESSDAY)", opStartDt.ToString("yyyyMMdd"));
                strWhere.AppendFormat(" And((YEARMONTH * 100) + BANKBUSINESSDAY) <= {0}", opEndDt.ToString("yyyyMMdd"));
                strWhere.Append(" Order By YEARMONTH, BANKBUSINESSDAY");

                List<BankBusinessDayMaster> bankBusinessDayMasterList = new List<BankBusinessDayMaster>();

                if (!io.SelectAction(strWhere.ToString(), ref bankBusinessDayMasterList, true))
                {
                    // On query failure or no rows, the calendar keeps the weekend defaults from
                    // CreateNewCalender.
                    return;
                }
                if (bankBusinessDayMasterList.Count < 1)
                {
                    return;
                }

                for (int i = 0, Icount = m_CalendPage.lblMonthTitle.Length; i < Icount; i++)
                {
                    if (m_CalendPage.lblMonthTitle[i].Text.Length == 0)
                    {
                        continue;
                    }

                    // Removing 年 and 月 from a title like 2015年03月 leaves 201503, the YEARMONTH
                    // key.
                    int nNenTukiVal = CommonMotions.cnvInt(m_CalendPage.lblMonthTitle[i].Text.Replace("年", "").Replace("月", ""));

                    BankBusinessDayMaster ret;

                    //XX年XX月のレコードがあるかどうかをチェック
                    ret = bankBusinessDayMasterList.Find(x => x.YearMonth == nNenTukiVal);

                    // A month with at least one stored row is repainted entirely from the data; a
                    // month with none keeps its weekend defaults, so a month saved with every day
                    // red stores nothing and later reloads showing weekends only.
                    if (ret != null)
                    {
                        //データが見つかった場合
                        for (int j = 0, Jcount = m_CalendPage.MonthryData[i].lblDayData.Length; j < Jcount; j++)
                        {
                            if (m_CalendPage.MonthryData[i].lblDayData[j].Text.Length == 0)
                            {
                                continue;
                            }

                            int Day = CommonMotions.cnvInt(m_CalendPage.MonthryData[i].lblDayData[j].Text);
                            // Day 7 of 201503 gives 20150307, matched against the same yyyyMMdd
                            // key built from each row.
                            int FindYMD = (nNenTukiVal * 100) + Day;

                            //XX年XX月XX日日がない場合は、色を塗りつぶす
                            if (bankBusinessDayMasterList.Find(x => (x.YearMonth * 100) + x.BankBusinessDay == FindYMD) == null)
                            {
                                // No row for the date means a non-business day, shown red.
                                m_CalendPage.MonthryData[i].lblDayData[j].ForeColor = Color.White;
                                m_CalendPage.MonthryData[i].lblDayData[j].BackColor = Color.Red;
                            }
                            else
                            {
                                m_CalendPage.MonthryData[i].lblDayData[j].ForeColor = Color.Black;
                                m_CalendPage.MonthryData[i].lblDayData[j].BackColor = Color.White;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Closed on every path, including the early returns above.
                io.close();
                io = null;
            }
        }
        /// <summary>
        /// 銀行営行日の登録
        /// </summary>
        /// <returns>true時は成功、false時は失敗で登録画面に戻る</returns>
        private bool BusinesCalenderEntry()
        {
            IOBankBusinessDayMaster io = new IOBankBusinessDayMaster();

            try
            {
                // The delete and the insert both run after beginTran and are ended by the single
                // commit or rollback below.
                io.connect();
                io.beginTran();

                //登録前に選択年の対象期間のデータを削除
                int nTargetYear = (int)numUDYear.Value;

                // The same range CalenderDataLoad reads, so the rows replaced are the ones that
                // load covers.
                DateTime opStartDt = CommonMotions.GetOpeningEndDate(nTargetYear, true);
                DateTime opEndDt = CommonMotions.GetOpeningEndDate(nTargetYear, false);

                StringBuilder strWhere = new StringBuilder();

                strWhere.Append(" Where");
                strWhere.AppendFormat(" {0} <= ((YEARMONTH * 100) + BANKBUSINESSDAY)", opStartDt.ToString("yyyyMMdd"));
                strWhere.AppendFormat(" And((YEARMONTH * 100) + BANKBUSINESSDAY) <= {0}", opEndDt.ToString("yyyyMMdd"));

                //削除実施
                io.DeleteAction(strWhere.ToString(), false);

                //リストの作成
                List<BankBusinessDayMaster> addBusinessDayMasterList = new List<BankBusinessDayMaster>();

                // Rebuilds January 1 from the first title: 2015年01月 becomes 2015/01/ plus 01, that
                // is 2015/01/01.
                DateTime dt = CommonMotions.cnvDate(string.Format("{0}01", m_CalendPage.lblMonthTitle[0].Text.Replace("年", "/").Replace("月", "/")));

                for (int i = 0, Icount = m_CalendPage.lblMonthTitle.Length; i < Icount; i++)
                {
                    //月表示の生成
                    string strDate = dt.AddMonths(i).ToShortDateString();
                    // The split expects a short date string that starts with the year, then '/',
                    // then a two-digit month, as in 2015/03/01, which gives 2015 and 03.
                    string strYear = strDate.Substring(0, strDate.IndexOf("/"));
                    string strMonty = strDate.Substring(strDate.IndexOf("/") + 1, 2);

                    int nDayCount = DateTime.DaysInMonth(CommonMotions.cnvInt(strYear), CommonMotions.cnvInt(strMonty));

                    // Every day label of the month is scanned, including blank cells before day 1
                    // and after the last day.
                    for (int Jcount = 0, Count = m_CalendPage.MonthryData[i].lblDayData.Length; Jcount < Count; Jcount++)
                    {
                        //表示内容がない場合は飛ばす
                        if (m_CalendPage.MonthryData[i].lblDayData[Jcount].Text.Length == 0)
                        {
                            continue;
                        }
                        //表示内容の塗りつぶし色がついた場合もとばす
                        if (m_CalendPage.MonthryData[i].lblDayData[Jcount].BackColor == Color.Red)
                        {
                            // Only cells that hold a number and are not red become rows; white
                            // means business day.
                            continue;
                        }

                        BankBusinessDayMaster work = new BankBusinessDayMaster();

                        // 2015 and 03 give 201503, matching the YEARMONTH key that
                        // CalenderDataLoad reads.
                        work.YearMonth = (CommonMotions.cnvInt(strYear) * 100) + CommonMotions.cnvInt(strMonty);
                        work.BankBusinessDay = CommonMotions.cnvInt(m_CalendPage.MonthryData[i].lblDayData[Jcount].Text);

                        addBusinessDayMasterList.Add(work);
                    }

                }
                //Insert実施
                if (!io.InsertAction(addBusinessDayMasterList, false))
                {
                    // Ends the transaction begun above before reporting the failure.
                    io.rollback();
                    MessageBox.Show("登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                io.commit();
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported as failure; the finally block closes the
                // connection without a commit.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                io.close();
                io = null;
            }
        }
        /// <summary>
        /// 表示項目チェック処理を行う
        /// </summary>
        /// <returns>true時は成功、false時は失敗</returns>
        private bool DispFeildCheck()
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 年選択の設定を行う。
        /// </summary>
        private void SetnumUDYear()
        {
            IOBankBusinessDayMaster io = new IOBankBusinessDayMaster();

            try
            {
                // The default year from the system master becomes the initial Value and raises the
                // maximum if it lies above the stored years.
                int nDefSystemYear = CommonMotions.SystemMasterData.ConstrYear;

                #region データベースの値取得

                StringBuilder sbSql = new StringBuilder();

                sbSql.Append("SELECT");
                // Truncate(YEARMONTH / 100, 0) is the year part (201503 gives 2015), so the query
                // returns one row per stored year, in ascending order.
                sbSql.Append(" Truncate (YEARMONTH / 100, 0)");
                sbSql.Append(", COUNT(*)");
                sbSql.Append(" FROM");
                sbSql.Append(" bankbusinessdaymaster");
                sbSql.Append(" GROUP BY");
                sbSql.Append(" Truncate (YEARMONTH / 100, 0)");
                sbSql.Append(" ORDER BY");
                sbSql.Append(" Truncate (YEARMONTH / 100, 0)");

                ArrayList arResult = new ArrayList();

                int nMinimum = 0;
                int nMaximum = 0;

                // If the query fails or the table is empty, the range collapses to the default
                // year alone, before the next-year extension below.
                if (!io.ExecuteReader(sbSql.ToString(), ref arResult, true) || 0 == arResult.Count)
                {
                    //データベース取得失敗
                    nMinimum = nDefSystemYear;
                    nMaximum = nDefSystemYear;
                }
                else
                {
                    // GetMaxMinYear reads the first and last rows, which hold the smallest and
                    // largest years because of the ORDER BY; stored years 2014 to 2016 with a
                    // default of 2017 give Minimum 2014 and Maximum 2017.
                    GetMaxMinYear(arResult, ref nMaximum, ref nMinimum);

                    if (nMaximum < nDefSystemYear)
                    {
                        //データベースの最大年度よりシステム年度の方が大きい場合はシステム年度をMaxに設定
                        nMaximum = nDefSystemYear;
                    }
                }

                //システムの年度が今年度以下の場合は、来年度まで利用できるように年数を増やす
                #region 年の存在判定

                if (nMaximum <= DateTime.Now.Year)
                {
                    //今年以下の場合は、来年度まで取得データがない場合は、増やす
                    nMaximum++;
                }
                #endregion

                // After the extension above, a maximum no later than the current year allows one
                // year more. Minimum and Maximum are set before Value so the default is checked
                // against the new range.
                numUDYear.Minimum = nMinimum;
                numUDYear.Maximum = nMaximum;
                // This assignment raises ValueChanged, which numUDYear_ValueChanged ignores while
                // m_initDataLoad is true.
                numUDYear.Value = nDefSystemYear;

                #endregion

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                io.close();
                io = null;
            }

        }
        /// <summary>
        /// 最大、最小値を取得を行う
        /// </summary>
        /// <param name="arList">取得値保存用コレクション</param>
        /// <param name="Max">最大値</param>
        /// <param name="Min">最小値</param>
        private void GetMaxMinYear(ArrayList arList, ref int Max, ref int Min)
        {
            try
            {
                // Rows arrive in ascending year order, so the first row's year is the minimum and
                // each later row overwrites Max until the last, the maximum; an empty list leaves
                // both outputs unchanged.
                var blnTopData = true;

                foreach (object[] item in arList)
                {
                    if (blnTopData)
                    {
                        Min = CommonMotions.cnvInt(item[0]);
                        blnTopData = false;
                    }
                    Max = CommonMotions.cnvInt(item[0]);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// 編集権限に合わせた表示の変更を行う
        /// </summary>
        private void ExecReadOnly()
        {
            try
            {
                // Entry and delete are hidden so a view-only user can only close; the handler
                // removal below makes the day cells ignore double-clicks.
                btnDataEntry.Visible = false;
                btnDataDelete.Visible = false;
                btnEnd.Visible = true;

                btnDataEntry.Visible = false;
                btnDataDelete.Visible = false;

                foreach (MonthryDate Item in m_CalendPage.MonthryData)
                {
                    foreach (Label LblDay in Item.lblDayData)
                    {
                        // Removing a new delegate works because delegates compare equal when they
                        // point to the same method on the same instance.
                        LblDay.DoubleClick -= new System.EventHandler(this.lblDayData_DoubleClick);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion

    }
}
