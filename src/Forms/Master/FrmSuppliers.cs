/*
 * Maintains the supplier master records through a grid of suppliers on the left and a detail panel
 * on the right. Load maps the detail controls into m_dispControl by Dispcount index, fills the
 * grid with records whose DeleteFlg is 0 in DisplayOrder order, and clears and locks the panel.
 * Selecting a row loads one record by primary key, the new-entry button proposes the highest code
 * plus one, and registering first saves the grid order and then inserts or updates the record in
 * one transaction. Deleting only sets DeleteFlg to 1. m_bChengeAns tracks unsaved edits and drives
 * the discard prompts on closing and on switching rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using ProcessManagement.DB;
using ProcessManagement.Common;
using ProcessManagement.Forms.SubForms;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using log4net;
using System.Reflection;
using ProcessManagement.Forms.DataEntry;

namespace ProcessManagement.Forms.Master
{
    public partial class FrmSuppliers : Form
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Detail controls indexed by Dispcount; its length of 12 equals the number of Dispcount
        /// members. Every slot stays null until SetDisplayObject runs in Load, which is why
        /// ControlLock and ClearDisplay skip null entries.
        /// </summary>
        private Control[] m_dispControl = new Control[12];

        /// <summary>
        /// Each member is the m_dispControl index of one detail control. Adding a member requires
        /// enlarging m_dispControl and assigning the slot in SetDisplayObject.
        /// </summary>
        private enum Dispcount
        {
            SuppliersCode,
            SuppliersName1,
            SuppliersName2,
            ZipCode,
            Address1,
            Address2,
            Address3,
            PhoneNumber,
            FaxNumber,
            Note,
            EditMode,
            btnSerchZip,
        }
        /// <summary>
        /// データ表示用DVGの1行に表示する項目を定義します
        /// </summary>
        private enum DispListColumn
        {
            /// <summary>
            /// Positions of Column1..Column3 in dgvMaster: the 1-based row number, the hidden
            /// supplier code, and the combined name text.
            /// </summary>
            DISPLAY_ORDER,
            Suppliers_CODE,
            Suppliers_NAME,
        }

        /// <summary>
        /// Upper limit for a proposed new supplier code. When the current maximum is 99999, the
        /// proposal 100000 is rejected in btnDataLineEntry_Click.
        /// </summary>
        private const int s_MaxOrdererCode = 99999;
        /// <summary>
        /// The name and address limits equal the MaxLength of their text boxes in the designer,
        /// which is 60.
        /// </summary>
        private const int s_SuppliersNameLength = 60;
        private const int s_AddressLength = 60;
        /// <summary>
        /// Matches the 300-character MaxLength of the multiline note box.
        /// </summary>
        private const int s_NoteLength = 300;

        //編集中かどうかのフラグ
        private bool m_bChengeAns = false;
        //取引先の区分コード
        private Int32 m_DivisionCode = 0;
        //取引先のコード
        private Int32 m_SuppliersCode = 0;
        //更新可能かどうか
        private bool m_bBrowseFlg = false;
        //一覧の初期化時にいくつのデータを表示しているか ADD 20150113
        private int m_initDataCount = 0;
        //終了ボタンが押されているか
        private bool m_EndButton = false;
        //編集ロック-ADD 20151202
        private bool m_EditLock = false;


        /// <summary>
        /// 区分コードを取得または設定します
        /// </summary>
        public int DivisionCode
        {
            // Only stored here; nothing in this form reads it back.
            get { return m_DivisionCode; }
            set { m_DivisionCode = value; }
        }

        /// <summary>
        /// 取引先コードを取得または設定します
        /// </summary>
        public int SuppliersCode
        {
            // DataSelectRow and btnDataLineEntry_Click overwrite this value. ClearDisplay shows
            // the code label only when it is non-zero.
            get { return m_SuppliersCode; }
            set { m_SuppliersCode = value; }
        }

        /// <summary>
        /// When true, ClearDisplay makes the text boxes read-only, DispGridData hides the entry,
        /// delete, new and address-search buttons, and FormClosing skips the unsaved-change prompt.
        /// </summary>
        public bool BrowseFlg
        {
            get { return m_bBrowseFlg; }
            set { m_bBrowseFlg = value; }
        }

        /// <summary>
        /// When true, ExecReadOnly runs after Load and after every row selection, and the mode
        /// label shows the reference-mode string instead of the edit-mode string.
        /// </summary>
        public bool EditLock
        {
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }

        /// <summary>
        /// ヘルプ画面
        /// </summary>
        private FrmHelp helpfrm;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmSuppliers()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A failure during collection is only logged.
        /// </summary>
        ~FrmSuppliers()
        {
            try
            {
                GC.Collect();
            }
            catch (Exception ex)
            {
                // エラーログ記録
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #region ***** フォームイベント *****

        /// <summary>
        /// Skips every check when m_EndButton is set. Otherwise it asks before discarding edits,
        /// and only when something changed and the form is not in browse mode. Answering No sets
        /// Cancel and keeps the form open, so BackProcess runs only when the close goes ahead.
        /// </summary>
        private void FrmSuppliers_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_EndButton)
            {
                return;
            }

            if ((m_bChengeAns == true) && (m_bBrowseFlg == false))
            {
                if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？",
                                     "終了確認",
                                     MessageBoxButtons.YesNo,
                                     MessageBoxIcon.Warning
                                  ) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            //前画面へ移行
            ClsExcute.BackProcess();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Routes through FormClosing, so the end button gets the same unsaved-change prompt as
            // the window's close box.
            this.Close();
        }

        /// <summary>
        /// SetDisplayObject must run first because every later step indexes m_dispControl. The
        /// maximized bounds are pinned to the current size, and the panel starts cleared and
        /// disabled until a row is chosen or a new entry begins.
        /// </summary>
        private void FrmSuppliers_Load(object sender, EventArgs e)
        {

            // 画面サイズを維持する
            this.MaximizedBounds = new System.Drawing.Rectangle(this.Left, this.Top, this.Width, this.Height);

            // 画面表示項目オブジェクト割り当て
            SetDisplayObject();

            // 一覧の設定
            DispGridData();

            //画面のクリア
            ClearDisplay();

            // 画面コントロールロック
            ControlLock(false);

            //参照専用モードかどうか
            if (m_EditLock)
            {
                // Hides the editing buttons again after DispGridData, which hides only some of
                // them.
                ExecReadOnly();
            }

            //一覧にフォーカスセット
            dgvMaster.Focus();
        }

        #endregion

        #region ***** 各種イベント *****


        #region 入力変更イベント
        /// <summary>
        /// 入力項目が変更されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void valueChange(object sender, EventArgs e)
        {
            // Every TextBox in the detail panel is wired here, so setting Text from code also
            // raises this flag. ClearDisplay and DispMentenanceData reset it after filling fields
            // for that reason.
            m_bChengeAns = true;
        }
        #endregion


        #region 登録ボタンイベント

        /// <summary>
        /// 登録ボタンを押したとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            // The steps are: validate, confirm, save, then clear the panel and reload the grid.
            // Any step that returns false stops the sequence and leaves the panel as the user left
            // it.
            try
            {
                //入力チェック
                if (DispFeildCheck() == false)
                {
                    return;
                }

                // 更新確認メッセージ
                if (System.Windows.Forms.MessageBox.Show("表示中のデータを登録します。", "登録確認",
                                               System.Windows.Forms.MessageBoxButtons.YesNo,
                                               System.Windows.Forms.MessageBoxIcon.Question)
                                               != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }

                //データ登録
                if (SuppliersMasterDataEntry() == false)
                {
                    return;
                }

                //登録終了
                CommonMotions.EntryEndMessage("購入先データ");
                //表示のクリア
                ClearDisplay();
                //画面コントロールロック解除
                ControlLock(false);

                // Rows.Clear in DispGridData resets the scroll position. The first visible row
                // index is saved here and restored after the reload, so the list does not jump
                // back to the top.
                int nFirstIndex = dgvMaster.FirstDisplayedScrollingRowIndex;

                //一覧更新
                DispGridData();

                //元の位置まで戻す
                dgvMaster.FirstDisplayedScrollingRowIndex = nFirstIndex;

                //一覧にフォーカスセット
                dgvMaster.Focus();
                //登録/削除したので編集中フラグを落とします
                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                // エラーログ記録
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion


        #region 削除ボタンイベント

        /// <summary>
        /// 削除ボタンを押したとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataDelete_Click(object sender, EventArgs e)
        {
            // Deleting is soft: the record is read, its DeleteFlg is set to 1 and it is written
            // back. DispGridData filters on DeleteFlg = 0, so the row disappears from the reloaded
            // list.
            IOMSuppliers io = new IOMSuppliers();

            try
            {
                // 更新確認メッセージ
                if (System.Windows.Forms.MessageBox.Show("表示中のデータを削除します。", "削除確認",
                                               System.Windows.Forms.MessageBoxButtons.YesNo,
                                               System.Windows.Forms.MessageBoxIcon.Asterisk)
                                               != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }

                //キーをセットする
                string whereStatement = io.CreatePrimarykeyString(CommonMotions.cnvInt(this.m_dispControl[(int)Dispcount.SuppliersCode].Text));

                DataModel.SuppliersMaster deletedata = new DataModel.SuppliersMaster();

                //確認用に抽出 削除時に参照フラグも見る
                if (io.SelectAction(whereStatement, ref deletedata, true) == false)
                {
                    System.Windows.Forms.MessageBox.Show("削除確認に失敗しました。", "削除エラー",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return;
                }

                //削除データを作る
                deletedata.DeleteFlg = 1;

                //削除実行
                if (io.UpdateAction(whereStatement, deletedata, true) == false)
                {
                    System.Windows.Forms.MessageBox.Show("削除に失敗しました。", "削除エラー",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return;
                }

                //削除終了
                CommonMotions.RemoveEndMessage("購入先データ");
                //表示のクリア
                ClearDisplay();
                //画面コントロールロック解除
                ControlLock(false);

                // Kept for the same reason as after registration: reloading the grid would
                // otherwise scroll it to the top.
                int nFirstIndex = dgvMaster.FirstDisplayedScrollingRowIndex;

                //一覧更新
                DispGridData();

                //元の位置に戻す
                dgvMaster.FirstDisplayedScrollingRowIndex = nFirstIndex;

                //一覧にフォーカスセット
                dgvMaster.Focus();
                //登録/削除したので編集中フラグを落とします
                m_bChengeAns = false;

            }
            catch (Exception ex)
            {
                // エラーログ記録
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Closed in finally so the IOMSuppliers instance is released on the cancel path
                // and on the error paths as well.
                io.close();
                io = null;
            }
        }
        #endregion


        #region KeyDownイベント

        /// <summary>
        /// Enterキーで移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSuppliers_KeyDown(object sender, KeyEventArgs e)
        {

            // KeyPreview is set on the form, and the buttons forward KeyDown here too. Enter
            // without Alt or Ctrl therefore acts like Tab, and Shift+Enter moves focus backwards.
            // SuppressKeyPress stops the Enter from also reaching the focused control.
            if ((e.KeyCode == Keys.Return) && !e.Alt && !e.Control)
            {
                this.ProcessTabKey(!e.Shift);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }

        }
        #endregion


        #region 列移動
        /// <summary>
        /// セル行選択
        /// </summary>
        private void DataSelectRow()
        {

            //全画面共通処理　--->>>
            if (m_bChengeAns)
            {
                // Answering No leaves the panel and its unsaved edits untouched and loads nothing.
                if (MessageBox.Show("データに変更があります、登録内容を破棄してよろしいでしょうか？",
                                     "終了確認",
                                     MessageBoxButtons.YesNo,
                                     MessageBoxIcon.Warning
                                     ) == DialogResult.No)
                {
                    return;
                }
            }
            // <<<--- 全画面共通処理

            if (dgvMaster.Rows.Count < 1)
            {
                // Returns when the grid has no rows at all.
                return;
            }

            if (dgvMaster.CurrentRow.Index < 0)
            {
                return;
            }

            // Padding rows added by DispGridData have no code value. Choosing one clears the panel
            // and disables it instead of loading a record.
            if ((CommonMotions.chkObjectIsNull(dgvMaster.CurrentRow.Cells[(int)DispListColumn.Suppliers_CODE].Value))
            || (CommonMotions.cnvString(dgvMaster.CurrentRow.Cells[(int)DispListColumn.Suppliers_CODE].Value).Length == 0))
            {
                ClearDisplay();
                //画面コントロールロック
                ControlLock(false);
                return;
            }

            //取引先コード取得
            m_SuppliersCode = CommonMotions.cnvInt(dgvMaster.CurrentRow.Cells[(int)DispListColumn.Suppliers_CODE].Value);

            //表示の初期化
            ClearDisplay();
            //画面コントロールロック解除
            ControlLock(true);

            //選択したデータを表示
            DispMentenanceData();

            //編集ロック
            if (m_EditLock)
            {
                m_dispControl[(int)Dispcount.EditMode].Text = CommonDefine.EditModeStringRef;
            }
            else
            {
                m_dispControl[(int)Dispcount.EditMode].Text = CommonDefine.EditModeStringEdit;
            }



            //参照専用モードかどうか
            if (m_EditLock)
            {
                ExecReadOnly();
            }

            // Focus goes to the first name field once the record is shown.
            m_dispControl[(int)Dispcount.SuppliersName1].Focus();
        }

        /// <summary>
        /// セルクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMaster_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            // Ignores clicks on padding rows and on the row already displayed, so a repeated click
            // does not raise the discard prompt. Any other row goes through DataSelectRow.
            CustomControls.DataGridViewEX dgvex;
            dgvex = (CustomControls.DataGridViewEX)sender;
            //選択がブランクだったら何もしない
            if (CommonMotions.chkCellBlank(dgvex.CurrentRow.Cells[(int)DispListColumn.Suppliers_CODE].Value))
            {
                return;
            }
            //すでに選択しているデータならば何もしない
            if (m_dispControl[(int)Dispcount.SuppliersCode].Text.Equals(CommonMotions.cnvString(dgvex.CurrentRow.Cells[(int)DispListColumn.Suppliers_CODE].Value)))
            {
                return;
            }

            DataSelectRow();
        }

        /// <summary>
        /// 選択ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataSelect_Click(object sender, EventArgs e)
        {
            // Unlike a cell click, this always runs DataSelectRow, even for the row already
            // displayed.
            DataSelectRow();
        }

        #endregion


        #region 新規登録ボタンイベント
        /// <summary>
        /// 新規登録ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataLineEntry_Click(object sender, EventArgs e)
        {
            // Begins a new record. m_SuppliersCode is set to 0 before ClearDisplay, so the code
            // label and its caption stay hidden while the proposed code is written into the hidden
            // label. SuppliersMasterDataEntry later reads the code back from that label.
            IOMSuppliers io = new IOMSuppliers();

            try
            {
                m_SuppliersCode = 0;

                ClearDisplay();
                //画面コントロールロック解除
                ControlLock(true);
                // Proposes the current highest code plus one. For example, a maximum of 41 gives
                // 42.
                m_dispControl[(int)Dispcount.SuppliersCode].Text = (io.SelectMaxSuppliersCodeCount(String.Empty, true) + 1).ToString();

                //データ内容チェック
                if (CommonMotions.cnvInt(m_dispControl[(int)Dispcount.SuppliersCode].Text) > s_MaxOrdererCode)
                {
                    MessageBox.Show("最大件数を超えました、これ以上登録できません", "登録エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // The mode label shows the new-entry string only when the code passes the limit
                // check.
                m_dispControl[(int)Dispcount.EditMode].Text = CommonDefine.EditModeStringNew;
                //最初の入力文字へフォーカスセット
                m_dispControl[(int)Dispcount.SuppliersName1].Focus();
            }
            catch (Exception ex)
            {
                // エラーログ記録
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                io.close();
                io = null;
            }
        }
        #endregion


        #region 住所検索ボタンイベント
        /// <summary>
        /// 住所検索ボタンが押されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSerchZip_Click(object sender, EventArgs e)
        {
            // Opens the address search as a modal dialog, pre-filled with whatever zip and address
            // text is already entered. Nothing changes if the dialog reports that it was
            // cancelled.
            FrmAddressSearch frm = new FrmAddressSearch();

            try
            {
                //郵便番号があったら渡す
                if (!string.IsNullOrEmpty(m_dispControl[(int)Dispcount.ZipCode].Text)) frm.ZipCodeArea = m_dispControl[(int)Dispcount.ZipCode].Text;
                if (!string.IsNullOrEmpty(m_dispControl[(int)Dispcount.Address1].Text)) frm.AddressArea1 = m_dispControl[(int)Dispcount.Address1].Text;
                if (!string.IsNullOrEmpty(m_dispControl[(int)Dispcount.Address2].Text)) frm.AddressArea2 = m_dispControl[(int)Dispcount.Address2].Text;
                if (!string.IsNullOrEmpty(m_dispControl[(int)Dispcount.Address3].Text)) frm.AddressArea3 = m_dispControl[(int)Dispcount.Address3].Text;
                frm.ShowDialog();
                //キャンセルボタンならば戻る
                if (frm.CancelButtonClick) return;
                //値を取得して値を変更する

                //郵便番号を前後に分割する
                if (!string.IsNullOrEmpty((frm.ZipCodeArea))) m_dispControl[(int)Dispcount.ZipCode].Text = frm.ZipCodeArea.Substring(0, 3) + "-" + frm.ZipCodeArea.Substring(3);

                // The three address fields are overwritten with the dialog's values, including
                // empty ones. Focus then moves on to the phone number.
                m_dispControl[(int)Dispcount.Address1].Text = frm.AddressArea1;
                m_dispControl[(int)Dispcount.Address2].Text = frm.AddressArea2;
                m_dispControl[(int)Dispcount.Address3].Text = frm.AddressArea3;

                m_dispControl[(int)Dispcount.PhoneNumber].Focus();
            }
            catch (Exception ex)
            {
                // エラーログ記録
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Disposed in finally so the dialog is released on every path, including the
                // cancel return.
                frm.Dispose();
                frm = null;
            }
        }
        #endregion

        #region 表示移動ボタンイベント
        /// <summary>
        /// 1つ上に移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDispUp_Click(object sender, EventArgs e)
        {
            //移動
            dgvMaster.GridRowUpAction((int)DispListColumn.Suppliers_CODE, (int)DispListColumn.Suppliers_NAME);
            //値が変わったのでフラグたて
            m_bChengeAns = true;

        }

        /// <summary>
        /// 1つ下に移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDispDown_Click(object sender, EventArgs e)
        {
            //移動
            dgvMaster.GridRowDownAction((int)DispListColumn.Suppliers_CODE, (int)DispListColumn.Suppliers_NAME);
            //値が変わったのでフラグたて
            m_bChengeAns = true;
        }
        #endregion

        #endregion


        #region ***** 画面制御 *****


        #region 画面コントロールオブジェクト代入

        /// <summary>
        /// 画面コントロールオブジェクト代入
        /// </summary>
        private void SetDisplayObject()
        {
            //表示に使うオブジェクトを割り振る
            m_dispControl[(int)Dispcount.SuppliersCode] = lblSuppliersCode;
            // Each Dispcount slot is bound to the designer control at the matching position in the
            // detail panel. The "09" text box fills the third address slot.
            m_dispControl[(int)Dispcount.SuppliersName1] = txtInput01;
            m_dispControl[(int)Dispcount.SuppliersName2] = txtInput02;
            m_dispControl[(int)Dispcount.ZipCode] = txtInput03;
            m_dispControl[(int)Dispcount.Address1] = txtInput04;
            m_dispControl[(int)Dispcount.Address2] = txtInput05;
            m_dispControl[(int)Dispcount.Address3] = txtInput09;
            m_dispControl[(int)Dispcount.PhoneNumber] = txtInput06;
            m_dispControl[(int)Dispcount.FaxNumber] = txtInput07;
            m_dispControl[(int)Dispcount.Note] = txtInput08;
            m_dispControl[(int)Dispcount.EditMode] = lblEditMode;
            m_dispControl[(int)Dispcount.btnSerchZip] = btnSerchZip;
        }
        #endregion

        #region 画面コントロールロック
        /// <summary>
        /// 画面のコントロールをロックします
        /// </summary>
        /// <param name="bctrl"></param>
        private void ControlLock(bool bctrl = true)
        {
            // Enables or disables every non-null entry whose exact type is not Label. The search
            // button is included, while the code label and the mode label are never disabled.
            foreach (Control cnt in m_dispControl)
            {
                //値がNullでなく
                //ラベルではない
                if ((!CommonMotions.chkObjectIsNull(cnt))
                    && (!cnt.GetType().Equals(typeof(Label))))
                {
                    cnt.Enabled = bctrl;
                }
            }
        }
        #endregion

        #region 表示をクリア
        /// <summary>
        /// Blanks every entry except exact Button and RadioButton types. In browse mode text boxes
        /// also become read-only. The TextChanged events fired by the blanking set m_bChengeAns,
        /// which is reset at the end.
        /// </summary>
        private void ClearDisplay()
        {
            try
            {
                //コントロールを順番にクリアしていく
                foreach (Control cnt in m_dispControl)
                {

                    // The exact-type checks mean a subclass of Button would not be skipped here.
                    if ((!CommonMotions.chkObjectIsNull(cnt))
                        && (!cnt.GetType().Equals(typeof(RadioButton)))
                        && (!cnt.GetType().Equals(typeof(Button))))
                    {
                        cnt.Text = "";

                        if (m_bBrowseFlg == true)
                        {
                            if (cnt.GetType().Equals(typeof(System.Windows.Forms.TextBox)))
                            {
                                ((TextBox)cnt).ReadOnly = true;
                            }
                            else if (cnt.GetType().Equals(typeof(System.Windows.Forms.ComboBox)))
                            {
                                ((ComboBox)cnt).Enabled = true;
                            }
                        }
                    }
                }

                //参照処理以外は見えなくする
                if (m_SuppliersCode == 0)
                {
                    // Hides the code label and its caption when no existing supplier is selected.
                    lblSuppliersCode.Visible = false;
                    lblSuppliersCodelabel.Visible = false;
                }
                else
                {
                    lblSuppliersCode.Visible = true;
                    lblSuppliersCodelabel.Visible = true;
                }
                //コンボボックス、テキストボックスの値が表示されているかいないか
                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                // エラーログ記録
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region 入力値チェック

        /// <summary>
        /// 入力値チェック　文字サイズ
        /// </summary>
        /// <returns></returns>
        private bool DispFeildCheck()
        {
            // Counts the non-empty fields and runs every check. Because the checks are combined
            // with &= rather than &&, each check still runs after an earlier one fails. The
            // "nothing entered" message takes priority over the "input error" message.
            bool bCheckOK = true;
            int nFilledControl = 0;

            try
            {
                if (m_dispControl[(int)Dispcount.SuppliersName1].Text.Length > 0) nFilledControl++;
                // The first name field is the only one checked with true as the third argument.
                // All other checks pass false.
                bCheckOK &= CommonMotions.DispFieldLengthCheck(m_dispControl[(int)Dispcount.SuppliersName1], s_SuppliersNameLength, true);

                if (m_dispControl[(int)Dispcount.SuppliersName2].Text.Length > 0) nFilledControl++;
                bCheckOK &= CommonMotions.DispFieldLengthCheck(m_dispControl[(int)Dispcount.SuppliersName2], s_SuppliersNameLength, false);

                if (m_dispControl[(int)Dispcount.Address1].Text.Length > 0) nFilledControl++;
                bCheckOK &= CommonMotions.DispFieldLengthCheck(m_dispControl[(int)Dispcount.Address1], s_AddressLength, false);

                if (m_dispControl[(int)Dispcount.Address2].Text.Length > 0) nFilledControl++;
                bCheckOK &= CommonMotions.DispFieldLengthCheck(m_dispControl[(int)Dispcount.Address2], s_AddressLength, false);

                if (m_dispControl[(int)Dispcount.ZipCode].Text.Length > 0) nFilledControl++;
                // The zip, phone and fax fields use their own format checks rather than a length
                // limit.
                bCheckOK &= CommonMotions.DispFieldZipCodeCheck(m_dispControl[(int)Dispcount.ZipCode], false);

                if (m_dispControl[(int)Dispcount.PhoneNumber].Text.Length > 0) nFilledControl++;
                bCheckOK &= CommonMotions.DispFieldPhoneNumberCheck(m_dispControl[(int)Dispcount.PhoneNumber], false);

                if (m_dispControl[(int)Dispcount.FaxNumber].Text.Length > 0) nFilledControl++;
                bCheckOK &= CommonMotions.DispFieldPhoneNumberCheck(m_dispControl[(int)Dispcount.FaxNumber], false);

                if (m_dispControl[(int)Dispcount.Note].Text.Length > 0) nFilledControl++;
                bCheckOK &= CommonMotions.DispFieldLengthCheck(m_dispControl[(int)Dispcount.Note], s_NoteLength, false);

                // Example: with every field empty, nFilledControl stays 0 and the method returns
                // false before bCheckOK is considered.
                if (nFilledControl == 0)
                {
                    MessageBox.Show("データが入力されていません、確認してください。", "データ確認",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else if (!bCheckOK)
                {
                    MessageBox.Show("入力エラーがあります、確認してください。", "データ確認",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // エラーログ記録
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // An exception during validation counts as a failed check, so nothing is saved.
                return false;
            }
            return true;
        }

        #endregion
        #endregion


        #region ***** DB処理 *****

        #region 取引先登録処理
        /// <summary>
        /// 取引先登録作業
        /// </summary>
        /// <returns></returns>
        private bool SuppliersMasterDataEntry()
        {
            // Every statement runs on one connection inside a single transaction. The renumbering
            // and the insert or update are therefore committed together or rolled back together.
            IOMSuppliers io = new IOMSuppliers();
            try
            {
                io.connect();
                io.beginTran();


                #region 表示順の更新

                // Writes the grid's current order back as DisplayOrder 1, 2, 3 … for every row
                // whose name cell has a value. This is how the up and down buttons are persisted.
                // Padding rows have null cells and are skipped.
                int nOrderSort = 1;
                //表示に表示されていた行を最後まで実行する
                foreach (DataGridViewRow rows in dgvMaster.Rows)
                {
                    //Cellにデータがあるならば
                    if (CommonMotions.chkObjectIsNull(rows.Cells[(int)DispListColumn.Suppliers_NAME].Value) == false)
                    {
                        // The primary-key string is appended directly after the SET clause to
                        // limit the update to that supplier's row.
                        string strExe = string.Format("UPDATE SUPPLIERSMASTER SET DISPLAYORDER = {0}", nOrderSort);
                        strExe += io.CreatePrimarykeyString(CommonMotions.cnvInt(rows.Cells[(int)DispListColumn.Suppliers_CODE].Value));
                        if (io.ExecuteNonQuery(strExe, false) == false)
                        {
                            // Renumbering stops at the first failed update, and the remaining rows
                            // keep their stored order.
                            break;
                        }
                        nOrderSort++;
                    }
                }
                #endregion


                #region 入力データを取得

                //データ登録処理開始

                DataModel.SuppliersMaster prevsuppliersmaster = new DataModel.SuppliersMaster();
                //入力値 → データモデルへ
                DataModel.SuppliersMaster aftersuppliersmaster = new DataModel.SuppliersMaster();

                // The code is read from the label. That is the loaded code when editing, or the
                // proposed highest code plus one for a new entry.
                aftersuppliersmaster.SuppliersCode = CommonMotions.cnvInt(m_dispControl[(int)Dispcount.SuppliersCode].Text);
                //購入先名取得
                aftersuppliersmaster.DisplayOrder = 0;
                // Only non-empty fields are copied, so an empty field keeps the SuppliersMaster
                // default value.
                if (m_dispControl[(int)Dispcount.SuppliersName1].Text.Length > 0)
                    aftersuppliersmaster.SuppliersName1 = m_dispControl[(int)Dispcount.SuppliersName1].Text;
                if (m_dispControl[(int)Dispcount.SuppliersName2].Text.Length > 0)
                    aftersuppliersmaster.SuppliersName2 = m_dispControl[(int)Dispcount.SuppliersName2].Text;
                if (m_dispControl[(int)Dispcount.ZipCode].Text.Length > 0)
                    aftersuppliersmaster.ZipCode = m_dispControl[(int)Dispcount.ZipCode].Text;
                if (m_dispControl[(int)Dispcount.Address1].Text.Length > 0)
                    aftersuppliersmaster.Address1 = m_dispControl[(int)Dispcount.Address1].Text;
                if (m_dispControl[(int)Dispcount.Address2].Text.Length > 0)
                    aftersuppliersmaster.Address2 = m_dispControl[(int)Dispcount.Address2].Text;
                if (m_dispControl[(int)Dispcount.Address3].Text.Length > 0)
                    aftersuppliersmaster.Address3 = m_dispControl[(int)Dispcount.Address3].Text;
                if (m_dispControl[(int)Dispcount.PhoneNumber].Text.Length > 0)
                    aftersuppliersmaster.PhoneNumber = m_dispControl[(int)Dispcount.PhoneNumber].Text;
                if (m_dispControl[(int)Dispcount.FaxNumber].Text.Length > 0)
                    aftersuppliersmaster.FaxNumber = m_dispControl[(int)Dispcount.FaxNumber].Text;
                if (m_dispControl[(int)Dispcount.Note].Text.Length > 0)
                    aftersuppliersmaster.Note = m_dispControl[(int)Dispcount.Note].Text;

                //既存データチェック

                //主キー文字列
                string keyWhereString = io.CreatePrimarykeyString(aftersuppliersmaster.SuppliersCode);

                //確認用に抽出
                if (io.SelectAction(keyWhereString, ref prevsuppliersmaster, false) == false)
                {
                    //新規データ登録のケース 表示順度の大きさはDBから取得
                    aftersuppliersmaster.DisplayOrder = io.GetMaxDisplayOrder(string.Empty, false) + 1;
                    //データを新規登録する
                    if (io.InsertAction(aftersuppliersmaster, false) == false)
                    {
                        // Reached when no record exists for the key. The record was given
                        // DisplayOrder one past the current maximum. A failed insert rolls back
                        // the renumbering above as well.
                        io.rollback();
                        MessageBox.Show("登録に失敗しました。", "登録エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                }
                else
                {
                    //DB上書き処理のケース
                    //データを更新する
                    //順番は削除されているデータとの位置関係で前後するために更新元の表示順を優先
                    aftersuppliersmaster.DisplayOrder = prevsuppliersmaster.DisplayOrder;

                    // An existing record keeps the DisplayOrder read back for its key, so saving
                    // its details does not move it in the list.
                    if (io.UpdateAction(keyWhereString, aftersuppliersmaster, false) == false)
                    {
                        io.rollback();
                        MessageBox.Show("更新に失敗しました。", "登録エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }

                #endregion

                //ADD 20150604
                m_SuppliersCode = prevsuppliersmaster.SuppliersCode;

                // The commit covers both the renumbering and the record save.
                io.commit();

            }
            catch (Exception ex)
            {
                // エラーログ記録
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // Any exception discards all changes made in this transaction.
                io.rollback();
                return false;
            }
            finally
            {
                io.close();
                io = null;
            }
            return true;
        }
        #endregion

        #region 一覧の表示処理

        /// <summary>
        /// DBを検索して一覧を表示する
        /// </summary>
        private bool DispGridData()
        {
            // Reloads the grid from records with DeleteFlg 0 in ascending DisplayOrder. The first
            // column is a running count starting at 1, not the stored order. The rows are cleared
            // before the query, so a failed query leaves the grid empty.
            IOMSuppliers io = new IOMSuppliers();
            try
            {
                List<DataModel.SuppliersMaster> gridsource = new List<SuppliersMaster>();

                StringBuilder strWhere = new StringBuilder();
                strWhere.AppendFormat(" WHERE DeleteFlg = {0} Order By DisplayOrder ASC", 0);

                dgvMaster.Rows.Clear();

                //クエリ実行
                if (io.SelectAction(strWhere.ToString(), ref gridsource, true) == false)
                {
                    return false;
                }
                int nRowCount = 1;
                foreach (DataModel.SuppliersMaster data in gridsource)
                {
                    // The visible name is SuppliersName1 and SuppliersName2 joined by one space.
                    dgvMaster.Rows.Add(new object[] { nRowCount++, data.SuppliersCode, data.SuppliersName1 + " " + data.SuppliersName2});
                }

                //ボタンを押すと隣が空白になるようにしておく 
                if (dgvMaster.Rows.Count <= CommonDefine.s_MaxInitLineCountMastamente)
                {
                    // Pads the list with empty rows up to s_MaxInitLineCountMastamente. With 5
                    // records, for example, that constant minus 5 blank rows are added. Padding
                    // rows are what DataSelectRow and the renumbering skip.
                    int nCreateLines = CommonDefine.s_MaxInitLineCountMastamente - dgvMaster.Rows.Count;
                    for (int i = 0; i < nCreateLines; i++)
                    {
                        dgvMaster.Rows.Add();
                    }
                }
                //参照のみならばボタンをインビジブルにする
                if (m_bBrowseFlg == true)
                {
                    // In browse mode the entry, delete, new and address-search buttons are hidden,
                    // but the up and down buttons stay visible.
                    btnDataLineEntry.Visible = false;
                    btnDataDelete.Visible = false;
                    btnDataEntry.Visible = false;
                    btnSerchZip.Visible = false;
                }
                // ClearSelection stops the reload from looking like a row choice until the user
                // picks one.
                dgvMaster.ClearSelection();

                // Counts only the real records, not the padding rows.
                m_initDataCount = gridsource.Count; //ADD 20150113
            }
            catch (Exception ex)
            {
                // エラーログ記録
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);

                return false;
            }
            finally
            {
                io.close();
                io = null;
            }
            return true;
        }
        #endregion

        #region 行選択した購入先コードのデータを画面に表示

        /// <summary>
        /// 購入先コードを渡して購入先表示
        /// </summary>
        private bool DispMentenanceData()
        {

            // Loads one record by m_SuppliersCode into the detail controls. If no record is found,
            // it returns false and the fields stay as ClearDisplay left them.
            IOMSuppliers io = new IOMSuppliers();
            try
            {

                DataModel.SuppliersMaster suppliersmaster = new DataModel.SuppliersMaster();

                //キーをセットする
                string whereStatement = io.CreatePrimarykeyString(m_SuppliersCode);

                //主キーで検索 削除は見ない
                if (io.SelectAction(whereStatement, ref suppliersmaster, true) == false)
                {

                    return false;

                }

                //表示領域に値を入れていく


                m_dispControl[(int)Dispcount.SuppliersCode].Text = suppliersmaster.SuppliersCode.ToString();
                m_dispControl[(int)Dispcount.SuppliersName1].Text = suppliersmaster.SuppliersName1.ToString();
                m_dispControl[(int)Dispcount.SuppliersName2].Text = suppliersmaster.SuppliersName2.ToString();
                m_dispControl[(int)Dispcount.ZipCode].Text = suppliersmaster.ZipCode.ToString();
                m_dispControl[(int)Dispcount.Address1].Text = suppliersmaster.Address1.ToString();
                m_dispControl[(int)Dispcount.Address2].Text = suppliersmaster.Address2.ToString();
                m_dispControl[(int)Dispcount.Address3].Text = suppliersmaster.Address3.ToString();
                m_dispControl[(int)Dispcount.PhoneNumber].Text = suppliersmaster.PhoneNumber.ToString();
                m_dispControl[(int)Dispcount.FaxNumber].Text = suppliersmaster.FaxNumber.ToString();
                m_dispControl[(int)Dispcount.Note].Text = suppliersmaster.Note.ToString();

                //変更フラグを落とす
                m_bChengeAns = false;
                // The flag is reset here because assigning Text above set it through valueChange.
                return true;
            }
            catch (Exception ex)
            {
                // エラーログ記録
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);

                return false;
            }
            finally
            {
                io.close();
                io = null;
            }
        }
        #endregion


        #endregion



        #region ***** メニュー制御 *****

        /// <summary>
        /// 参照モードの初用処理
        /// </summary>
        private void ExecReadOnly()
        {
            // Disables the detail controls and hides every editing button, including the up and
            // down buttons. DataSelectRow re-enables the controls on each selection, which is why
            // it calls this method again in edit-lock mode.
            try
            {
                //入力欄をLockする
                ControlLock(false);
                //ボタンを消す
                btnDataEntry.Visible = false;
                btnDataDelete.Visible = false;
                btnDataLineEntry.Visible = false;
                btnDispDown.Visible = false;
                btnDispUp.Visible = false;
                btnSerchZip.Visible = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region ***** ヘルプ　*****

        /// <summary>
        /// ヘルプボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                //メモリ上にすでに生成されていたら何もしない
                if (helpfrm != null)
                {
                    // Allows only one help window at a time. While one is open, further clicks do
                    // nothing.
                    return;
                }

                //ヘルプ画面を開く
                helpfrm = new FrmHelp();
                // FrmHelp_FormClosed clears helpfrm, which lets a later click open the help window
                // again.
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);
                //メニューナンバー
                helpfrm.ProcessNo = 122;
                //表示
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // On failure the partly created help form is disposed and the field is cleared, so
                // the next click can retry.
                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        /// <summary>
        /// ヘルプ前面が終了したとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Disposes the closed help form, clears the field and reactivates this form so
                // focus comes back to it.
                helpfrm.Dispose();
                helpfrm = null;

                GC.Collect();

                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion

    }
}
