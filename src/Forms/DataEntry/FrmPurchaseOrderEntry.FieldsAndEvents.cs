/*
 * Holds the purchase-order entry form's shared state, the properties callers set before showing
 * it, the code that builds one tab page per order, and the form's button, grid, checkbox and key
 * handlers. CreateNewPage suspends layout, has CreateTabPage put the base panel on a new tab and
 * CreateBasePanel place the header controls and five group boxes, fills groups 1 to 5, then adds
 * the tab to TabCollections. Loading starts from the Shown event, and text, radio and grid edits
 * set m_bChengeAns, which the closing handler turns into a confirmation prompt. In the detail
 * grid, CellEnter records the cell and its value, CellValueChanged checks that record to set
 * m_InDataChange, and CellValidated then recalculates the row and the totals. At closing,
 * m_SubForm, m_CloseingProcessOn and m_DirectFlg decide together whether ClsExcute.BackProcess
 * runs.
 */
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 発注書入力画面
    /// </summary>
    public partial class FrmPurchaseOrderEntry : Form
    {
        #region 内部クラス(Enum)

        /// <summary>
        /// Grid列名称の大分類
        /// </summary>
        private enum DispDetailGridColumnType
        {
            /// <summary>
            /// 0:NO        キー項目
            /// </summary>
            NO_Key = 0,

            /// <summary>
            /// 1:名称
            /// </summary>
            Name = 1,

            /// <summary>
            /// 2:仕様
            /// </summary>
            Standard = 2,

            /// <summary>
            /// 3:単位
            /// </summary>
            Unit = 3,

            /// <summary>
            /// 4:数量
            /// </summary>
            Quantity = 4,

            /// <summary>
            /// 5:単価
            /// </summary>
            Price = 5,

            /// <summary>
            /// 6:金額
            /// </summary>
            Fee = 6,
        }

        #endregion 内部クラス(Enum)

        #region private変数

        /// <summary>
        /// 台帳発注合計金額保存用
        /// </summary>
        private List<KeyValuePair<int, int>> m_LedgerOrderPrice = new List<KeyValuePair<int, int>>();

        /// <summary>
        /// 単独起動時のクローズ判定フラグ
        /// </summary>
        private bool m_CloseingProcessOn = true;

        /// <summary>
        /// 起動工事コード
        /// 参照・保存呼び出しの場合他引数に使用
        /// </summary>
        private ConstructionBaseInfo m_ConstructionBaseInfo = new ConstructionBaseInfo();

        /// <summary>
        /// 建物情報
        /// </summary>
        private ConstructionTypeMaster m_ConstructionType = new ConstructionTypeMaster();

        /// <summary>
        /// 台帳予算一覧表示TAB保持クラス
        /// </summary>
        private List<PurchaseOrderInputPage> m_TabPageList = new List<PurchaseOrderInputPage>();

        /// <summary>
        /// 発注書情報格納セクションFrom
        /// </summary>
        private Control[] m_DspLabelCtrl = new Control[7];

        /// <summary>
        /// 発注書ヘッダー以外参照セット用
        /// </summary>
        private ArrayList m_DetailList = new ArrayList();

        /// <summary>
        /// Starts true and is read and written here only through the CreateData property.
        /// </summary>
        private bool m_CreateData = true;

        /// <summary>
        /// 協力会社切り替わりインデックス
        /// </summary>
        private List<KeyValuePair<int, int>> m_ChangeCompany = new List<KeyValuePair<int, int>>();

        /// <summary>
        /// 社会保険料率
        /// </summary>
        private double m_dRate = CommonMotions.SystemMasterData.StatutoryWelfareRate / 100;

        /// <summary>
        /// 表示パネル
        /// </summary>
        private List<Panel> m_ApplPnlList = new List<Panel>();

        /// <summary>
        /// Gridビフォア（行変更検知）
        /// </summary>
        private int m_BeforeGridRow = -1;

        /// <summary>
        /// 項目行ビフォア
        /// </summary>
        private int m_BeforeDetailColumnCount = -1;

        /// <summary>
        /// 項目列ビフォア
        /// </summary>
        private int m_BeforeDetailRowCount = -1;

        /// <summary>
        /// データセット情報
        /// </summary>
        private object m_objInData = new object();

        /// <summary>
        /// 指示事項項目行ビフォア
        /// </summary>
        private int m_BeforeTermsColumnCount = -1;

        /// <summary>
        /// 指示事項項目列ビフォア
        /// </summary>
        private int m_BeforeTermsRowCount = -1;

        /// <summary>
        /// 承認報告コンテキストメニュー用フォーム
        /// </summary>
        private ContextMenuStrip m_ProcessContextMenuStrip = new ContextMenuStrip();

        #endregion private変数

        #region constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmPurchaseOrderEntry()
        {
            // Only creates the designer controls; order data is not loaded here but from the Shown
            // handler through InitFormLoad.
            InitializeComponent();
        }

        #endregion constructor

        #region プロパティ

        /// <summary>
        /// 工事コード
        /// </summary>
        /// <value>
        /// 工事コード
        /// </value>
        public int ConstructionCode
        {
            get
            {
                // Backed by its own field m_ConstructionCode, which is separate from
                // m_ConstructionBaseInfo.ConstructionCode, the value btnApproval_Click passes to
                // the next process.
                return m_ConstructionCode;
            }
            set
            {
                m_ConstructionCode = value;
            }
        }

        /// <summary>
        /// 参照画面の場合true
        /// </summary>
        public bool EditLock
        {
            // Plain flag with no side effect when set; it only changes behaviour where other code
            // reads m_EditLock.
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }

        /// <summary>
        /// 起動が子画面の場合true
        /// </summary>
        public bool SubForm
        {
            // When true, FormClosing and the end, entry and delete buttons set m_CloseingProcessOn
            // to false, so ClsExcute.BackProcess is not run when this form closes.
            get { return m_SubForm; }
            set { m_SubForm = value; }
        }

        /// <summary>
        /// 親画面終了の場合true
        /// </summary>
        public bool ParentEnd
        {
            // The petition and approval buttons set this to true just before closing the form, so
            // callers can read it after the form has closed.
            get { return m_ParentEnd; }
            set { m_ParentEnd = value; }
        }

        /// <summary>
        /// 注文書番号
        /// </summary>
        /// <value>
        /// 注文書番号
        /// </value>
        public int OrderNo
        {
            get
            {
                // Passed as the third integer parameter to process 205 when the approval button is
                // pressed.
                return m_OrderNo;
            }
            set
            {
                m_OrderNo = value;
            }
        }

        /// <summary>
        /// 外部より工事情報を参照する
        /// </summary>
        public ArrayList DetailList
        {
            // Returns the live list rather than a copy, so a caller that changes it changes the
            // form's list.
            get { return m_DetailList; }
            // Replaces the reference, so the empty ArrayList created with the field is dropped and
            // the caller's list is used from then on.
            set { m_DetailList = value; }
        }

        /// <summary>
        /// 参照セットの場合は編集不可データの場合は編集可に設定
        /// </summary>
        public bool CreateData
        {
            get { return m_CreateData; }
            set { m_CreateData = value; }
        }

        /// <summary>
        /// ヘッダー以外のGridViewの列数
        /// </summary>
        public static int GridColumnCount
        {
            // Equals the number of DispDetailGridColumn members, 16; adding a member changes the
            // grid width.
            get { return Enum.GetNames(typeof(DispDetailGridColumn)).Length; }
        }

        /// <summary>
        /// 稟議から直接参照呼び出しの場合true
        /// </summary>
        public bool DirectFlg
        {
            // Read together with m_CloseingProcessOn in FormClosing; both must be true for
            // ClsExcute.BackProcess to run.
            get { return m_DirectFlg; }
            set { m_DirectFlg = value; }
        }

        /// <summary>
        /// 台帳単独画面起動(新規)
        /// </summary>
        public bool NewApprovalFlg
        {
            // Plain flag with no side effect when set.
            get { return m_NewApprovalFlg; }
            set { m_NewApprovalFlg = value; }
        }

        #endregion プロパティ

        #region  発注書情報タブページ生成

        /// <summary>
        /// 発注書情報配置用基本パネル作成
        /// </summary>
        /// <param name="NewPage">PurchaseOrderInputPageクラスのインスタンス</param>
        /// <param name="PageCount">ページ数</param>
        private void CreateBasePanel(ref PurchaseOrderInputPage NewPage, int PageCount)
        {
            try
            {
                // Anchoring on all four sides makes the panel resize with its tab, and AutoScroll
                // lets content beyond the 1322x472 area be scrolled.
                NewPage.BasePanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                NewPage.BasePanel.AutoScroll = true;

                //Groupbox追加
                NewPage.BasePanel.Controls.Add(NewPage.EntryGroupBox[0]);
                // The five group boxes are added empty here; CreateNewPage fills them afterwards
                // through CreateGroup1 to CreateGroup5.
                NewPage.BasePanel.Controls.Add(NewPage.EntryGroupBox[1]);
                NewPage.BasePanel.Controls.Add(NewPage.EntryGroupBox[2]);
                NewPage.BasePanel.Controls.Add(NewPage.EntryGroupBox[3]);
                NewPage.BasePanel.Controls.Add(NewPage.EntryGroupBox[4]);

                //Labelコントロール
                NewPage.BasePanel.Controls.Add(NewPage.PageValueItem[2]);
                // PageValueItem[1] is not added to the panel and is hidden at the end of this
                // method, so only items 0, 2 and 3 are shown.
                NewPage.BasePanel.Controls.Add(NewPage.PageValueItem[3]);
                NewPage.BasePanel.Controls.Add(NewPage.PageFixItem[0]);
                NewPage.BasePanel.Controls.Add(NewPage.PageFixItem[1]);
                NewPage.BasePanel.Controls.Add(NewPage.PageValueItem[0]);
                NewPage.BasePanel.Controls.Add(NewPage.PageTextBox);

                NewPage.BasePanel.Location = new System.Drawing.Point(0, 0);
                // Every control name ends with PageCount so that controls on different tabs get
                // distinct names; PageCount 2 gives "BasePanel2" and "PageValueOrdersNo2".
                NewPage.BasePanel.Name = string.Format("BasePanel{0}", PageCount);
                NewPage.BasePanel.Size = new System.Drawing.Size(1322, 472);
                NewPage.BasePanel.TabIndex = 0;
                // Each page's panel gets its own subscription to BasePanel_Scroll, so one handler
                // serves the scrolling of every tab.
                NewPage.BasePanel.Scroll += new ScrollEventHandler(BasePanel_Scroll);

                //
                //ラベル2
                //
                Label lb2 = NewPage.PageValueItem[2];
                // The header row is laid out left to right with 8-pixel gaps: this label takes x 8
                // to 174, the next starts at 182 = 8+166+8, and the date box ends at 1300, inside
                // the 1322-wide panel.
                lb2.BackColor = System.Drawing.Color.White;
                lb2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                lb2.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                lb2.Location = new System.Drawing.Point(8, 8);
                lb2.Name = string.Format("PageValueOrdersNo{0}", PageCount);
                lb2.Size = new System.Drawing.Size(166, 22);
                lb2.Text = string.Empty;
                lb2.TextAlign = ContentAlignment.MiddleLeft;

                //
                //ラベル3
                //
                Label lb3 = NewPage.PageValueItem[3];
                lb3.BackColor = System.Drawing.Color.White;
                lb3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                lb3.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                // 182 is this label's left edge, right after the 166-wide order number label; at
                // width 500 it ends at 682.
                lb3.Location = new System.Drawing.Point(182, 8);
                lb3.Name = string.Format("PageValueSubConstractorName{0}", PageCount);
                lb3.Size = new System.Drawing.Size(500, 22);
                lb3.Text = string.Empty;
                lb3.TextAlign = ContentAlignment.MiddleLeft;

                //
                //ラベル1
                //
                Label lb1 = NewPage.PageFixItem[0];
                lb1.BackColor = System.Drawing.Color.SandyBrown;
                lb1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                // Fixed caption for the amount shown in lb0 directly to its right; 696 + 170 + 8 =
                // 874, which is lb0's left edge.
                lb1.Location = new Point(696, 7);
                lb1.Name = string.Format("PageFixOrderPrice{0}", PageCount);
                lb1.Size = new System.Drawing.Size(170, 25);
                lb1.Text = "台帳発注金額(税別)";
                lb1.TextAlign = ContentAlignment.MiddleCenter;

                //
                //ラベル0
                //
                Label lb0 = NewPage.PageValueItem[0];
                lb0.BackColor = System.Drawing.Color.White;
                lb0.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                lb0.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
                lb0.Location = new System.Drawing.Point(874, 8);
                lb0.Name = string.Format("PageValueOrderPrice{0}", PageCount);
                lb0.Size = new System.Drawing.Size(170, 25);
                lb0.Text = string.Empty;
                // Right-aligned so the amount lines up at the right edge, while the number and
                // name labels are left-aligned.
                lb0.TextAlign = ContentAlignment.MiddleRight;

                //
                //ラベル3
                //
                Label lb3F = NewPage.PageFixItem[1];
                lb3F.BackColor = System.Drawing.Color.Cyan;
                lb3F.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                // 1052 = 874 + 170 + 8, the next slot after the amount value label.
                lb3F.Location = new Point(1052, 7);
                lb3F.Name = string.Format("PageFixOrderDate{0}", PageCount);
                lb3F.Size = new System.Drawing.Size(120, 25);
                lb3F.Text = "発注書作成日";
                lb3F.TextAlign = ContentAlignment.MiddleCenter;

                //
                //日付TextBox
                //
                NewPage.PageTextBox.Font = new System.Drawing.Font("Century", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                NewPage.PageTextBox.Location = new System.Drawing.Point(1180, 6);
                NewPage.PageTextBox.Name = string.Format("NewPagePageTextBox{0}", PageCount);
                NewPage.PageTextBox.Size = new System.Drawing.Size(120, 27);
                NewPage.PageTextBox.TextAlign = HorizontalAlignment.Center;
                NewPage.PageTextBox.TabIndex = 0;
                // TextChanged is wired to txtBox_TextChanged, so any edit of this date marks the
                // form as changed and closing without saving triggers the confirmation.
                NewPage.PageTextBox.Enter += new EventHandler(txtBoxS001_Enter);
                NewPage.PageTextBox.TextChanged += new EventHandler(txtBox_TextChanged);
                NewPage.PageTextBox.Validated += new EventHandler(textBoxS002_Validated);

                //※有効枚数は無効
                NewPage.PageValueItem[1].Visible = false;
            }
            catch (Exception Excp)
            {
                // The exception is logged and not rethrown, so CreateNewPage carries on with the
                // remaining build steps even if this setup stopped partway.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Excp.Message);
            }
        }

        /// <summary>
        /// 発注書情報配置用タブページ作成
        /// </summary>
        /// <param name="NewPage">PurchaseOrderInputPageクラスのインスタンス</param>
        /// <param name="PageCount">ページ数</param>
        private void CreateTabPage(ref PurchaseOrderInputPage NewPage, int PageCount)
        {
            try
            {
                // The tab hosts the base panel and has the same 1322x472 size, so the panel fills
                // it.
                NewPage.EntryTab.BackColor = System.Drawing.Color.WhiteSmoke;
                NewPage.EntryTab.Controls.Add(NewPage.BasePanel);

                NewPage.EntryTab.Location = new System.Drawing.Point(4, 4);
                NewPage.EntryTab.Name = string.Format("tabPage{0}", PageCount);
                NewPage.EntryTab.Padding = new System.Windows.Forms.Padding(3);
                NewPage.EntryTab.Size = new System.Drawing.Size(1322, 472);
                NewPage.EntryTab.TabIndex = 0;
                // The caption is the fixed text 協力会社名 and is not set from any order data in this
                // method.
                NewPage.EntryTab.Text = "協力会社名";
            }
            catch (Exception Excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Excp.Message);
            }
        }

        /// <summary>
        /// 新規入力画面作成
        /// </summary>
        /// <param name="NewPage">PurchaseOrderInputPageクラスのインスタンス</param>
        /// <param name="PageCount">ページ数</param>
        ///<param name="OrderType">OrderType.Construction：工事注文書 OrderType.Outsourcing：外注注文書 OrderType.SubContractor：外注金額合計表</param>
        private void CreateNewPage(ref PurchaseOrderInputPage NewPage, int PageCount, int OrderType)
        {
            try
            {
                // Layout is suspended on the tab control, the new tab, its panel, the group boxes
                // and the form, and the two grids get BeginInit, so adding many controls does not
                // trigger a layout pass for each one.
                TabCollections.SuspendLayout();
                NewPage.EntryTab.SuspendLayout();
                NewPage.BasePanel.SuspendLayout();
                NewPage.EntryGroupBox[0].SuspendLayout();
                NewPage.EntryGroupBox[1].SuspendLayout();
                NewPage.EntryGroupBox[2].SuspendLayout();
                NewPage.EntryGroupBox[3].SuspendLayout();
                NewPage.EntryGroupBox[4].SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(NewPage.Group1DataGridView)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(NewPage.Group4DataGridView)).BeginInit();
                SuspendLayout();

                // The tab is built first because CreateTabPage adds BasePanel to it;
                // CreateBasePanel then fills that panel, and the groups go into the group boxes
                // the panel already holds.
                CreateTabPage(ref NewPage, PageCount);                          //タブページ
                CreateBasePanel(ref NewPage, PageCount);                        //パネル

                //注文書内容（Group1）
                CreateGroup1(ref NewPage, PageCount);

                //型番（Group2）
                CreateGroup2(ref NewPage, PageCount);

                //取極納期仕様書（Group3）
                CreateGroup3(ref NewPage, PageCount);

                //Grid（Group4）
                CreateGroup4(ref NewPage, PageCount, OrderType);

                //合計（Group5）
                CreateGroup5(ref NewPage, PageCount, OrderType);

                // Adding the finished tab to TabCollections puts it after the existing tabs.
                TabCollections.Controls.Add(NewPage.EntryTab);

                // Each container is resumed with ResumeLayout(false) followed by PerformLayout,
                // which runs a single layout pass once all children are in place.
                NewPage.EntryTab.ResumeLayout(false);
                NewPage.EntryTab.PerformLayout();
                NewPage.BasePanel.ResumeLayout(false);
                NewPage.BasePanel.PerformLayout();
                TabCollections.ResumeLayout(false);
                TabCollections.PerformLayout();
                NewPage.EntryGroupBox[0].ResumeLayout(false);
                NewPage.EntryGroupBox[0].PerformLayout();
                NewPage.EntryGroupBox[1].ResumeLayout(false);
                NewPage.EntryGroupBox[1].PerformLayout();
                NewPage.EntryGroupBox[2].ResumeLayout(false);
                NewPage.EntryGroupBox[2].PerformLayout();
                NewPage.EntryGroupBox[3].ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(NewPage.Group1DataGridView)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(NewPage.Group4DataGridView)).EndInit();
                // The form itself is resumed last, after the grids' EndInit.
                ResumeLayout(false);
            }
            catch (Exception Excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Excp.Message);
            }
        }

        #endregion  発注書情報タブページ生成

        #region 画面イベント

        /// <summary>
        /// 画面ロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPurchaseOrderEntry_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 画面表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPurchaseOrderEntry_Shown(object sender, EventArgs e)
        {
            // Data loads on Shown, not Load, so the form is already visible when loading starts.
            // Mono raises Shown again when the form is shown after the selection dialog, so the
            // handler runs once as it does on .NET.
            Shown -= FrmPurchaseOrderEntry_Shown;
            // Because the handler is detached before InitFormLoad runs, it stays detached even if
            // InitFormLoad fails.
            InitFormLoad();
        }

        /// <summary>
        /// 画面終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPurchaseOrderEntry_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every handler in this file that closes the form ends up here.
            try
            {
                //データ変更がある場合は終了確認
                if (m_bChengeAns)
                {
                    // Answering No cancels the close and returns before TerminatingProcess, so the
                    // form and its unsaved data stay as they are.
                    if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？", "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // A sub-form never runs BackProcess, whatever value a button set before calling
                // Close.
                if (m_SubForm)
                {
                    m_CloseingProcessOn = false;
                }

                // Runs on every close that is not cancelled, whether it comes from a button or
                // from the window's own close.
                TerminatingProcess();

                //画像画面を閉じる
                if (m_frmInputImage != null)
                {
                    // Closes the image window only if one is open; m_frmInputImage is null
                    // otherwise.
                    m_frmInputImage.Close();
                }

                // m_CloseingProcessOn starts true, so a plain window close of a stand-alone form
                // with DirectFlg set also runs BackProcess. The petition and approval buttons set
                // it to false first, which skips BackProcess on those paths.
                if (m_CloseingProcessOn && m_DirectFlg)
                {
                    ClsExcute.BackProcess();
                }
            }
            catch (Exception Excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Excp.Message);
            }
        }

        #endregion 画面イベント

        #region ボタンイベント

        /// <summary>
        /// アプリケーション終了ボタンクリック
        /// 【終了】ボタンを押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Sets the flag to the opposite of m_SubForm; FormClosing forces it to false for a
            // sub-form anyway.
            if (!m_SubForm)
            {
                m_CloseingProcessOn = true;
            }
            else
            {
                m_CloseingProcessOn = false;
            }

            Close();
        }

        /// <summary>
        /// 発注注文書・外注注文書データ登録ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            try
            {
                // When saving fails the method returns before Close, so no completion message is
                // shown and the form stays open.
                if (!DataEntryProcess()) { return; }

                if (!m_SubForm)
                {
                    m_CloseingProcessOn = true;
                }
                else
                {
                    m_CloseingProcessOn = false;
                }

                // The completion message comes before Close, so it appears while the form is still
                // visible.
                CommonMotions.EntryEndMessage("注文書データ");
                Close();
            }
            catch (Exception Excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Excp.Message);
            }
        }

        /// <summary>
        /// 発注注文書・外注注文書データ削除ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes 0 and the current page count, a span that reaches from the first page up
                // to the number of pages now in m_TabPageList; a false result keeps the form open.
                if (!DataRemoveProcess(true, 0, m_TabPageList.Count))
                {
                    return;
                }

                if (!m_SubForm)
                {
                    m_CloseingProcessOn = true;
                }
                else
                {
                    m_CloseingProcessOn = false;
                }

                CommonMotions.RemoveEndMessage("注文書データ");
                Close();
            }
            catch (Exception Excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Excp.Message);
            }
        }

        /// <summary>
        /// その他作業ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOtherProc_Click(object sender, EventArgs e)
        {
            try
            {
                //画面にデータを持つ場合先にデータ登録
                if (m_bChengeAns)
                {
                    // The result of saving is ignored, so the menu opens even when the save fails.
                    DataEntryProcess();
                }

                //ボタンの上に表示する予定の
                //ContextMenuStripが指定したボタンを
                //完全に隠してしまうのを防ぐため、
                //Showメソッドの第2引数にボタンの高さだけマイナスした
                //座標を指定する。
                int y = (m_ProcessContextMenuStrip.Height) * -1;

                //contextMenuStrip1をマウスの座標に表示する
                m_ProcessContextMenuStrip.Show(btnOtherProc, new Point(0, y));
            }
            catch (Exception Excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Excp.Message);
            }
        }

        /// <summary>
        /// 稟議提出ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPetition_Click(object sender, EventArgs e)
        {
            try
            {
                // Chooses between the one-person approval path and the normal petition path; if
                // either one returns false, the form stays open.
                if (CommonMotions.OperationConfirmation())
                {
                    if (!OneApprovalProcess()) { return; }                      // 台帳一人承認
                }
                else
                {
                    if (!PettionProcess()) { return; }
                }

                // ParentEnd tells the caller that its own screen should end as well, and clearing
                // the close flag keeps FormClosing from calling BackProcess.
                m_ParentEnd = true;

                m_CloseingProcessOn = false;
                Close();
            }
            catch (Exception Excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Excp.Message);
            }
        }

        /// <summary>
        /// 稟議承認ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApproval_Click(object sender, EventArgs e)
        {
            try
            {
                //画面にデータを持つ場合先にデータ登録
                if (m_bChengeAns)
                {
                    // Unsaved changes are saved first; if that save fails, no approval process is
                    // registered.
                    if (!DataEntryProcess()) { return; }
                }

                //入力チェック
                if (!CheckApprovalOrder())
                {
                    return;
                }

                // NextProcess(205) returns the index of the new entry in ProcControlPara, and the
                // next three lines append the construction code, the approval key and the order
                // number to its parameter list in that order.
                int i = ClsExcute.NextProcess(205);
                ClsExcute.ProcControlPara[i].IntExecParameter.Add(m_ConstructionBaseInfo.ConstructionCode);
                // Takes the key of the first AppovalList entry whose value is 注文書承認; First throws
                // if there is none, and the catch below then logs the error and leaves the form
                // open after process i has already been registered.
                int k = ClsExcute.AppovalList.First(x => x.Value.Equals("注文書承認")).Key;
                ClsExcute.ProcControlPara[i].IntExecParameter.Add(k);
                ClsExcute.ProcControlPara[i].IntExecParameter.Add(m_OrderNo);

                m_ParentEnd = true;

                m_CloseingProcessOn = false;
                Close();
            }
            catch (Exception Excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Excp.Message);
            }
        }

        /// <summary>
        /// 画像表示ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInputImage_Click(object sender, EventArgs e)
        {
            try
            {
                // Allows only one image window; if one is open it is brought to the front instead
                // of a second one being created.
                if (m_frmInputImage != null)
                {
                    m_frmInputImage.Activate();
                    return;
                }

                DispInputImageWindow();
            }
            catch (Exception Excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Excp.Message);
            }
        }

        /// <summary>
        /// 破線ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLineDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Afterwards the page-delete button is hidden once fewer than two pages remain;
                // with 2 pages that drop to 1, the last page can no longer be deleted from the
                // button.
                LineRemoveProcess();

                //残が無い場合はボタンをクローズ
                if (m_TabPageList.Count < 2)
                {
                    btnPageDelete.Visible = false;
                }
            }
            catch (Exception Excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Excp.Message);
            }
        }

        /// <summary>
        /// ページ削除ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPageDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // If the removal is cancelled or fails, the button's visibility is left unchanged.
                if (!PageRemoveProcess(true)) { return; }

                //残が無い場合はボタンをクローズ
                if (m_TabPageList.Count < 2)
                {
                    btnPageDelete.Visible = false;
                }
            }
            catch (Exception Excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Excp.Message);
            }
        }

        #endregion ボタンイベント

        #region イベント

        /// <summary>
        /// 画像画面クローズイベント（Form.Closedイベント）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmInputImage_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Brings this form back to the front after the image window closes.
                Activate();
            }
            catch (Exception Excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Excp.Message);
            }
            finally
            {
                //フォームの破棄
                m_frmInputImage.Dispose();

                //参照をクリアする
                m_frmInputImage = null;
            }
        }

        /// <summary>
        /// 行名称データグリッドビュー行選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOrdersList_SelectionChanged(object sender, EventArgs e)
        {
            // Always works on dgvAllDisplay, whatever control raised the event.
            CustomControls.DataGridViewEX wkgrid = dgvAllDisplay;
            if (m_BeforeGridRow != -1)
            {
                // The previous row's colours are restored before the new row is highlighted, so
                // only one row stays highlighted.
                DefaultRowChangeColor(m_BeforeGridRow);
            }
            // CurrentRow can be null while rows are cleared or refilled; this handler has no try block.
            if (wkgrid.CurrentRow == null)
            {
                m_BeforeGridRow = -1;
                return;
            }
            // The index is kept so that the next selection change can restore this row's colours.
            m_BeforeGridRow = wkgrid.CurrentRow.Index;
            SelectRowChangeColor(m_BeforeGridRow);
        }

        /// <summary>
        /// DataGridViewのセルフォーカス取得イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvAllDisplay_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                //子画面で表示した際のエラーを回避
                if (this.ActiveControl == null) { return; }

                //イベント誘発対象画面のチェック
                if (!this.ActiveControl.GetType().Equals(typeof(CustomControls.DataGridViewEX))) { return; }

                // Only runs when the grid itself has focus; the checks above return early while
                // the form is shown as a child or while focus is elsewhere.
                GetFocusContorol(sender);

                CustomControls.DataGridViewEX FocusGrid = (CustomControls.DataGridViewEX)sender;

                //Readonlyは無処理
                if (FocusGrid.CurrentCell.ReadOnly) { return; }

                int icol = e.ColumnIndex;

                //名称、仕様、数量列は日本語入力起動それ以外は英数固定
                if (icol == (int)FrmPurchaseOrderEntry.DispDetailGridColumn.FirstName
                    || icol == (int)FrmPurchaseOrderEntry.DispDetailGridColumn.SecondName
                    || icol == (int)FrmPurchaseOrderEntry.DispDetailGridColumn.Quantity)
                {
                    // The two name columns and the quantity column accept Japanese input; every
                    // other column turns the IME off.
                    FocusGrid.ImeMode = System.Windows.Forms.ImeMode.On;
                }
                else
                {
                    FocusGrid.ImeMode = System.Windows.Forms.ImeMode.Disable;
                }

                // BeginEdit(true) selects the cell's whole content, so typing replaces the value
                // instead of adding to it.
                FocusGrid.BeginEdit(true);

                //値変更イベントにてデータ変更時の比較用にデータ退避
                m_BeforeDetailColumnCount = e.ColumnIndex;
                // The recorded position limits dgvAllDisplay_CellValueChanged to this cell;
                // changes to any other cell do not set the change flags.
                m_BeforeDetailRowCount = e.RowIndex;

                //単位、単価、金額列フォーカス時値退避
                icol = e.ColumnIndex;
                // For the unit, unit price and amount columns the original value object is saved.
                // CellValueChanged compares it with == on object, so it counts as unchanged only
                // while the cell still holds this same object.
                if (icol == (int)FrmPurchaseOrderEntry.DispDetailGridColumn.UnitName
                    || icol == (int)FrmPurchaseOrderEntry.DispDetailGridColumn.UnitPrice
                    || icol == (int)FrmPurchaseOrderEntry.DispDetailGridColumn.PriceValue)
                {
                    m_objInData = FocusGrid[e.ColumnIndex, e.RowIndex].Value;
                }
                // Cleared on every cell entry, so CellValidated recalculates only when this cell
                // was changed after focus arrived.
                m_InDataChange = false; //フォーカス移動時データ変更フラグクリア
            }
            catch (Exception Excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Excp.Message);
            }
        }

        /// <summary>
        /// DataGridViewのセルフォーカスアウトイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvAllDisplay_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Nothing is recalculated while the form is approval-locked.
                if (m_bApprovalLock) { return; }

                // Skips the recalculation when CellValueChanged has not flagged a change since the
                // cell was entered.
                if (!m_InDataChange) { return; }

                CustomControls.DataGridViewEX FocusGrid = (CustomControls.DataGridViewEX)sender;

                // The grid total is recalculated only after the row calculation succeeds.
                if (!CalculateDetailGridRow(FocusGrid))
                {
                    return;
                }
                CalculateDetailGridTotal(FocusGrid);
            }
            catch (Exception Excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Excp.Message);
            }
        }

        /// <summary>
        /// ラジオボタン選択イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // Switches every page between two layouts. Checked shows group 1, hides groups 2 and
            // 4, turns off panel scrolling and calls InitGroupBox2. Unchecked does the opposite
            // and calls InitGroupBox3, and both branches also switch the group 3 title and grid
            // column 1's header.
            if (radioButton1.Checked)
            {
                foreach (PurchaseOrderInputPage nowPage in m_TabPageList)
                {
                    CustomControls.DataGridViewEX dgv = nowPage.Group4DataGridView;

                    nowPage.EntryGroupBox[1].Visible = true;        //条件
                    nowPage.EntryGroupBox[2].Visible = false;       //指示事項
                    nowPage.EntryGroupBox[3].Text = s_TermsTitle1;
                    dgv.Columns[1].HeaderText = s_TermsTitleGrid1;
                    nowPage.EntryGroupBox[4].Visible = false;       //指示事項Group

                    nowPage.BasePanel.AutoScroll = false;

                    InitGroupBox2(nowPage);
                }

                // Keeps the open image window's sheet type in step with the layout: 0 when
                // checked, 1 when not.
                if (m_frmInputImage != null)
                {
                    m_frmInputImage.SheetType = 0;
                }
            }
            else
            {
                foreach (PurchaseOrderInputPage nowPage in m_TabPageList)
                {
                    CustomControls.DataGridViewEX dgv = nowPage.Group4DataGridView;

                    nowPage.EntryGroupBox[1].Visible = false;       //条件
                    nowPage.EntryGroupBox[2].Visible = true;        //指示事項
                    nowPage.EntryGroupBox[3].Text = s_TermsTitle2;
                    dgv.Columns[1].HeaderText = s_TermsTitleGrid2;
                    nowPage.EntryGroupBox[4].Visible = true;        //指示事項Group

                    nowPage.BasePanel.AutoScroll = true;

                    InitGroupBox3(nowPage);
                }

                if (m_frmInputImage != null)
                {
                    m_frmInputImage.SheetType = 1;
                }
            }

            // Runs on both checking and unchecking, so switching the layout counts as an unsaved
            // change.
            m_bChengeAns = true;
        }

        /// <summary>
        /// コンボボックス唯一選択イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkBoxPrevious_CheckedChanged(object sender, EventArgs e)
        {
            // The page is found by the index GetCurrentTabCount returns, so m_TabPageList has to
            // follow the order of the tabs.
            int iTabPage = GetCurrentTabCount();
            PurchaseOrderInputPage CurrentPage = m_TabPageList[iTabPage];

            TextBox txtDate = CurrentPage.Group3TextBox[0];
            TextBox txtName = CurrentPage.Group3TextBox[1];

            // Checkbox 0 controls the date and name boxes, Group3TextBox 0 and 1. Unchecking both
            // disables and clears them, so a disabled box never keeps an old value.
            if (CurrentPage.Group3CheckBox[0].Checked)
            {
                txtDate.Enabled = true;
                txtName.Enabled = true;
            }
            else
            {
                txtDate.Enabled = false;
                txtName.Enabled = false;
                txtDate.Text = string.Empty;
                txtName.Text = string.Empty;
            }
        }

        /// <summary>
        /// コンボボックス唯一選択イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkBoxPartial_CheckedChanged(object sender, EventArgs e)
        {
            int iTabPage = GetCurrentTabCount();
            PurchaseOrderInputPage CurrentPage = m_TabPageList[iTabPage];

            TextBox txtDateY = CurrentPage.Group3TextBox[2];
            TextBox txtDateM = CurrentPage.Group3TextBox[3];
            TextBox txtW = CurrentPage.Group3TextBox[4];
            TextBox txtContents = CurrentPage.Group3TextBox[5];

            // Checkbox 1 controls Group3TextBox 2 to 5. Unchecking disables and clears all four.
            if (CurrentPage.Group3CheckBox[1].Checked)
            {
                txtDateY.Enabled = true;
                txtDateM.Enabled = true;
                txtW.Enabled = true;
                txtContents.Enabled = true;
            }
            else
            {
                txtDateY.Enabled = false;
                txtDateM.Enabled = false;
                txtW.Enabled = false;
                txtContents.Enabled = false;
                txtDateY.Text = string.Empty;
                txtDateM.Text = string.Empty;
                txtW.Text = string.Empty;
                txtContents.Text = string.Empty;
            }
        }

        /// <summary>
        /// コンボボックス唯一選択イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkBoxComplete_CheckedChanged(object sender, EventArgs e)
        {
            int iTabPage = GetCurrentTabCount();
            PurchaseOrderInputPage CurrentPage = m_TabPageList[iTabPage];

            TextBox txtDateY = CurrentPage.Group3TextBox[6];
            TextBox txtDateM = CurrentPage.Group3TextBox[7];

            // Checkbox 2 controls Group3TextBox 6 and 7. Unchecking disables and clears both.
            if (CurrentPage.Group3CheckBox[2].Checked)
            {
                txtDateY.Enabled = true;
                txtDateM.Enabled = true;
            }
            else
            {
                txtDateY.Enabled = false;
                txtDateM.Enabled = false;
                txtDateY.Text = string.Empty;
                txtDateM.Text = string.Empty;
            }
        }

        /// <summary>
        /// 明細上部キーボードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDispUp_Click(object sender, EventArgs e)
        {
            DetailGridRowUp();
        }

        /// <summary>
        /// 明細下部キーボードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDispDown_Click(object sender, EventArgs e)
        {
            DetailGridRowDown();
        }

        /// <summary>
        /// テキストチェンジイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBox_TextChanged(object sender, EventArgs e)
        {
            // Shared by text boxes, including each page's date box; it only sets the
            // unsaved-change flag that FormClosing checks.
            m_bChengeAns = true;
        }

        /// <summary>
        /// 値変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvAllDisplay_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores any cell other than the one recorded in dgvAllDisplay_CellEnter.
            if (!(m_BeforeDetailColumnCount == e.ColumnIndex && m_BeforeDetailRowCount == e.RowIndex))
            {
                return;
            }

            CustomControls.DataGridViewEX FocusGrid = (CustomControls.DataGridViewEX)sender;
            //単位、単価、金額で値が変わらない場合は無処理
            int icol = e.ColumnIndex;
            if (icol == (int)FrmPurchaseOrderEntry.DispDetailGridColumn.UnitName
                || icol == (int)FrmPurchaseOrderEntry.DispDetailGridColumn.UnitPrice
                || icol == (int)FrmPurchaseOrderEntry.DispDetailGridColumn.PriceValue)
            {
                // Reference comparison with the object saved on cell entry; if it is the same
                // object, the edit does not count as a change.
                if (m_objInData == FocusGrid[e.ColumnIndex, e.RowIndex].Value)
                {
                    return;
                }
            }
            // m_bChengeAns drives the save-before-close prompt and the save-first steps, while
            // m_InDataChange lets CellValidated recalculate the row and total.
            m_bChengeAns = true;
            m_InDataChange = true;
        }

        /// <summary>
        /// 指示事項セルイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvTerms_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                //子画面で表示した際のエラーを回避
                if (this.ActiveControl == null) { return; }

                //イベント誘発対象画面のチェック
                if (!this.ActiveControl.GetType().Equals(typeof(CustomControls.DataGridViewEX))) { return; }

                GetFocusContorol(sender);

                CustomControls.DataGridViewEX FocusGrid = (CustomControls.DataGridViewEX)sender;

                //Readonlyは無処理
                if (FocusGrid.CurrentCell.ReadOnly) { return; }

                int icol = e.ColumnIndex;

                //指示事項列は日本語入力起動それ以外は英数固定
                if (icol == 1)
                {
                    // Only column 1, the instruction text, accepts Japanese input.
                    FocusGrid.ImeMode = System.Windows.Forms.ImeMode.On;
                }
                else
                {
                    FocusGrid.ImeMode = System.Windows.Forms.ImeMode.Disable;
                }

                // BeginEdit(true) selects the whole cell content so that typing replaces it.
                FocusGrid.BeginEdit(true);

                //値変更イベントにてデータ変更時の比較用にデータ退避
                m_BeforeTermsColumnCount = e.ColumnIndex;
                // Recorded so that dgvTerms_CellValueChanged reacts only to the cell that was
                // entered.
                m_BeforeTermsRowCount = e.RowIndex;
            }
            catch (Exception Excp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Excp.Message);
            }
        }

        /// <summary>
        /// 指示事項セル値変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvTerms_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only marks the form as changed; edits in this grid start no recalculation.
            if (m_BeforeTermsColumnCount == e.ColumnIndex && m_BeforeTermsRowCount == e.RowIndex)
            {
                m_bChengeAns = true;
            }
        }

        #endregion イベント

        #region DataGrid入力用メソッド

        /// <summary>
        /// 発注明細のDelete・BackSpaceキー処理
        /// </summary>
        /// <param name="sender">キー送信者</param>
        /// <param name="e">KeyEventArgs</param>
        private void dgvAllDisplay_KeyDown(object sender, KeyEventArgs e)
        {
            int iCurrent = TabCollections.SelectedIndex;

            // Delete and Backspace are passed to GridLockCellDelete; all other keys go on to the
            // grid unchanged.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                GridLockCellDelete((CustomControls.DataGridViewEX)sender);
            }
        }

        /// <summary>
        /// 合計値引額入力検証
        /// 現金値引率を計算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBoxCashRato_Validated(object sender, EventArgs e)
        {
            int iCurrent = GetCurrentTabCount();
            PurchaseOrderInputPage CurrentPage = m_TabPageList[iCurrent];

            TextBox txtSelect = (TextBox)sender;
            // The entry is rewritten with one decimal place before it is used, so it and the
            // partner box always show one decimal place.
            txtSelect.Text = CommonMotions.cnvDouble(txtSelect.Text).ToString("0.0");

            // The partner box gets s_CashRate minus the rounded entry. If s_CashRate held 100,
            // typing 12.34 shows "12.3" here and "87.7" in the partner box.
            double txtWork = s_CashRate - CommonMotions.cnvDouble(txtSelect.Text);

            //注文書・外注注文書
            if (txtSelect.Name.IndexOf("Group2ItemCach") > -1)
            {
                CurrentPage.Group2TextBox[1].Text = txtWork.ToString("0.0");
            }
            else //外注金額合計表
            {
                CurrentPage.Group3TextBox[9].Text = txtWork.ToString("0.0");
            }
        }

        /// <summary>
        /// 合計値引額入力検証
        /// 手形値引率を計算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBoxBillRato_Validated(object sender, EventArgs e)
        {
            int iCurrent = GetCurrentTabCount();
            PurchaseOrderInputPage CurrentPage = m_TabPageList[iCurrent];

            TextBox txtSelect = (TextBox)sender;
            txtSelect.Text = CommonMotions.cnvDouble(txtSelect.Text).ToString("0.0");

            // Uses the same s_CashRate as the cash handler, so the two figures of a pair always
            // add up to it.
            double txtWork = s_CashRate - CommonMotions.cnvDouble(txtSelect.Text);

            //注文書・外注注文書
            if (txtSelect.Name.IndexOf("Group2ItemBill") > -1)
            {
                CurrentPage.Group2TextBox[0].Text = txtWork.ToString("0.0");
            }
            else //外注金額合計表
            {
                CurrentPage.Group3TextBox[8].Text = txtWork.ToString("0.0");
            }
        }

        /// <summary>
        /// KeyDownイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPurchaseOrderEntry_KeyDown(object sender, KeyEventArgs e)
        {
            // When a grid has focus, Enter is left to the grid.
            if (this.ActiveControl.GetType().Equals(typeof(CustomControls.DataGridViewEX))) { return; }

            // Plain Enter moves focus to the next control and Shift+Enter to the previous one; Alt
            // or Ctrl with Enter is not handled here.
            if (e.KeyCode == Keys.Return && e.Alt == false && e.Control == false)
            {
                this.ProcessTabKey(!e.Shift);
                e.Handled = true;
                // SuppressKeyPress keeps the Enter from reaching the focused control as a key
                // press.
                e.SuppressKeyPress = true;
            }
        }

        #endregion DataGrid入力用メソッド
    }
}
