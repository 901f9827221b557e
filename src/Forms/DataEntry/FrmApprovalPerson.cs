/*
 * Shows one person's application and lets the user apply, re-apply, cancel the application, or
 * approve, reject or hold it. The application is keyed by person, form, date and number codes,
 * which the caller sets through the properties before the form loads. Load reads the login user's
 * department and closes the form at once if neither the route count nor the first-approval setup
 * finds an approval route. Each action button runs its checks, asks for confirmation, writes
 * through the approval helpers or a transaction, then closes the form. Three flags decide what
 * FormClosing does: m_bChengeAns marks unsaved edits, m_bEndFlg marks a deliberate end and
 * m_bTargetFlg marks a jump to target data.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using log4net;
using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 現場代理人承認画面
    /// </summary>
    public partial class FrmApprovalPerson : Form
    {
        /// <summary>
        /// Controls indexed by position for display and checks; entry 8 is the one whose text both
        /// the date validation and the application deadline read.
        /// </summary>
        private Control[] m_dispLabelControl;   // 表示用Control配列
        private int m_InsertNo;                 // 行挿入行
        private int m_InsertParentNo;           // 親挿入行
        /// <summary>
        /// Unsaved-change flag: valueChange sets it, Load and each successful action clear it, and
        /// FormClosing asks for confirmation only while it is true.
        /// </summary>
        private bool m_bChengeAns;              // 申請内容に変更有り
        /// <summary>
        /// Set only by the target-data button; FormClosing then leaves the process chain alone
        /// instead of stepping back or clearing it.
        /// </summary>
        private bool m_bTargetFlg;              // 対象データ画面起動
        /// <summary>
        /// Set just before a deliberate Close; without it FormClosing skips the unsaved-change
        /// prompt and clears the process chain.
        /// </summary>
        private bool m_bEndFlg;                 // 画面終了フラグ
        private int m_DepartmentCode;           // 部門
        /// <summary>
        /// Together with the three fields below, the key for the application record that is passed
        /// to every read, delete and approval call.
        /// </summary>
        private int m_PersonCode;               // 申請者CD
        private int m_ApprovalCode;             // 申請書CD
        private int m_OrderDate;                // 申請日
        private int m_OrderNo;                  // 申請NO
        private int m_SearchSeqNo;              // 呼出用SEQNO
        /// <summary>
        /// Department of the logged-in user, fetched on load and passed with the form code to count
        /// approval-route entries.
        /// </summary>
        private int m_CurDepCode;               // ログイン部門CD

        /// <summary>
        /// Three layout points on one row at y 58, spaced 252 pixels apart.
        /// </summary>
        private Point[] s_ButtonPosition =      // ボタン表示位置
        { 
            new Point(6,58),
            new Point(258,58),
            new Point(510,58)
        };

        /// <summary>
        /// Non-null while a help window is open, which also makes it the single-instance guard for
        /// help.
        /// </summary>
        private FrmHelp helpfrm;

        public const string s_THD_String = "※振り替え休日";

        /// <summary>
        /// Default number of characters a comment tooltip shows; it is an instance field, not a
        /// constant.
        /// </summary>
        private int s_CommentToolTipLength = 30;     // コメントツールチップのデフォルトの表示桁数

        /// <summary>
        /// Stays DateTime.MinValue until a caller assigns DataSearchDate.
        /// </summary>
        DateTime m_SearchDate = DateTime.MinValue;   // 検索日時

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.Panel panel2;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvEntryData;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label lblLabel09;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblLabel10;
        private System.Windows.Forms.Label lblLabel14;
        private System.Windows.Forms.Label lblLabel13;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtHoppesDate;
        private System.Windows.Forms.Button btnPetition;
        private System.Windows.Forms.Label lblLabel05;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblLabel06;
        private System.Windows.Forms.Label lblLabel07;
        private System.Windows.Forms.Label lblLabel08;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnApproval;
        private System.Windows.Forms.Button btnNotApproval;
        private System.Windows.Forms.Button btnOnHold;
        private System.Windows.Forms.Button btnNotPetition;
        private System.Windows.Forms.Label lblLabel03;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblLabel04;
        private System.Windows.Forms.Label lblLabel12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnTargetData;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TreeView tvDispData;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button btnEditComment;
        private System.Windows.Forms.Button btnEntryComment;
        private System.Windows.Forms.Button btnReturnComment;
        private System.Windows.Forms.Button btnRePetition;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column01;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column02;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column03;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column06;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column07;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column04;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column05;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column08;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button button1;

        /// <summary>
        /// 部門CDプロパティ
        /// </summary>
        public int DepartmentCode
        {
            // These accessors only read and write the key fields, so the caller must set them
            // before showing the form for Load and the buttons to use the right application.
            get { return m_DepartmentCode; }
            set { m_DepartmentCode = value; }
        }

        /// <summary>
        /// 申請者CDプロパティ
        /// </summary>
        public int PersonCode
        {
            get { return m_PersonCode; }
            set { m_PersonCode = value; }
        }

        /// <summary>
        /// 申請書CDプロパティ
        /// </summary>
        public int ApprovalCode
        {
            get { return m_ApprovalCode; }
            set { m_ApprovalCode = value; }
        }

        /// <summary>
        /// 申請日プロパティ
        /// </summary>
        public int OrderDate
        {
            get { return m_OrderDate; }
            set { m_OrderDate = value; }
        }

        /// <summary>
        /// 申請NOプロパティ
        /// </summary>
        public int OrderNo
        {
            get { return m_OrderNo; }
            set { m_OrderNo = value; }
        }

        /// <summary>
        /// 検索日時プロパティ
        /// </summary>
        public System.DateTime DataSearchDate
        {
            get { return m_SearchDate; }
            set { m_SearchDate = value; }
        }

        /// <summary>
        /// 呼出データリストプロパティ
        /// </summary>
        public int DataSearchSeqNo
        {
            get { return m_SearchSeqNo; }
            set { m_SearchSeqNo = value; }
        }

        /// <summary>
        /// 呼出データリストプロパティ
        /// </summary>
        public System.Collections.Generic.List<ArrayList> ArrayParam
        {
            // Returns and replaces the list reference itself, so the caller and this form work on
            // the same list object.
            get { return m_ArrayParam; }
            set { m_ArrayParam = value; }
        }

        /// <summary>
        /// 申請一覧リスト
        /// </summary>
        System.Collections.Generic.List<object[]> m_ApprovalList = 
            new System.Collections.Generic.List<object[]>();

        /// <summary>
        /// 申請一覧配列
        /// </summary>
        System.Collections.Generic.List<ArrayList> m_ArrayParam = 
            new System.Collections.Generic.List<ArrayList>();

        /// <summary>
        /// 個人別申請書データオブジェクト
        /// </summary>
        private PersonApproval m_PettionData = new PersonApproval();

        /// <summary>
        /// 担当者データオブジェクト
        /// </summary>
        private PersonInChargeMaster m_ManDataRec = new PersonInChargeMaster();

        /// <summary>
        /// 稼動時間データオブジェクト
        /// </summary>
        WorkingTime m_WorkingDataRec = new WorkingTime();

        /// <summary>
        /// 休憩時間データオブジェクト
        /// </summary>
        System.Collections.Generic.List<WorkingTimeBreak> m_WBreakDataRec =
            new System.Collections.Generic.List<WorkingTimeBreak>();


        /// <summary>
        /// 休憩 Listオブジェクト
        /// </summary>
        System.Collections.Generic.List<BreakTime> m_SubTime = 
            new System.Collections.Generic.List<BreakTime>();
 
        /// <summary>
        /// デフォルトのコンストラクタ
        /// </summary>
        public FrmApprovalPerson()
        {
            // Creates the controls declared above; no data is loaded here, so the key properties
            // can still be assigned after construction.
            InitializeComponent();
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~FrmApprovalPerson()
        {
            try
            {
                // Forces a full collection while this instance is finalized; any exception is
                // caught and logged so that it does not leave the finalizer.
                GC.Collect();
            }
            catch (Exception exp)
            {
                logger.Error("システムエラー：" + CommonMotions.GetMethodName(1) +
                   "：" + exp.Message);
            }
        }

        /// <summary>
        /// 画面初期化ロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmApprovalPerson_Load(object sender, EventArgs e)
        {
            // ﾛｸﾞｲﾝ者の現場CD取得
            m_CurDepCode = GetPerson2Departmnet();

            // 申請書の承認経路情報件数取得
            int cnt = ClsCommonApproval.GetApprovalMasterCount(m_ApprovalCode, m_CurDepCode);
            // Called before the check, so it runs whatever the route count is; its result is the
            // second way a route can be found.
            bool bflag = SetFirstApprovalData(4);

            // The form stays open if either source succeeds: cnt 0 with bflag true continues, and
            // only cnt 0 with bflag false shows the error.
            if ((cnt == 0) && (!bflag))
            {
                MessageBox.Show("承認経路が取得できません。", "承認経路取得エラー",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Marking a deliberate end lets FormClosing take its normal path, stepping back or
                // clearing the process chain.
                m_bEndFlg = true;
                Close();
                // Returning here keeps the display setup below from running on a form that is
                // closing.
                return;
            }

            // 表示用項目配列にコントロールを配置
            SetDisplayObject();

            // 画面表示を行う
            AllDataDisplay();

            // 担当者確認申請情報を表示する
            SetConfirmationForm();

            // Cleared last, so the form starts unchanged whatever the setup steps above did to the
            // flag.
            m_bChengeAns = false;
        }

        /// <summary>
        /// データ変更フラグの設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void valueChange(object sender, EventArgs e)
        {
            // Only raises the flag; Load and each successful action lower it again.
            m_bChengeAns = true;
        }

        /// <summary>
        /// TextBox入力完了イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtHoppesDate_Validated(object sender, EventArgs e)
        {
            try
            {
                // Skips validation when focus is moving to the end button, so leaving the form
                // does not trigger date messages.
                if (ActiveControl == btnEnd) return;

                TextBox txtCtrl = (TextBox)sender;

                // Digits-only input of up to four characters is read as month and day in the
                // current year: 0315 becomes year/03/15.
                if (CommonMotions.chkNumeric(txtCtrl.Text, false))
                {
                    if (txtCtrl.Text.ToString().Length <= 4)
                    {
                        txtCtrl.Text = DateTime.Now.Year.ToString() + "/" +
                            CommonMotions.cnvInt(txtCtrl.Text.Substring(0, 2)).ToString("00") + "/" +
                            CommonMotions.cnvInt(txtCtrl.Text.Substring(2)).ToString("00");
                    }
                }
                else if (txtCtrl.Text.ToString().Length <= 5)
                {
                    // Other input of up to five characters is split at the slash: 3/15 gives month
                    // 3 padded to 03 and day 15, so year/03/15.
                    txtCtrl.Text = DateTime.Now.Year.ToString() + "/" +
                        CommonMotions.cnvInt(txtCtrl.Text.Substring(0,
                            txtCtrl.Text.IndexOf("/"))).ToString("00") + "/" +
                        CommonMotions.cnvInt(txtCtrl.Text.Substring(txtCtrl.Text.IndexOf("/") + 1)).ToString("00");
                }

                // Text that is still not a valid date ends the method with no message, leaving the
                // text as typed or rewritten.
                if (!CommonMotions.chkDate(txtCtrl.Text.ToString())) return;

                // 短縮形式で日付を設定する
                txtCtrl.Text = Convert.ToDateTime(txtCtrl.Text.ToString()).ToShortDateString();

                //表示されているフィールド情報の妥当性確認
                if (!CommonMotions.DispFieldDateCheck(m_dispLabelControl[8], true))
                {
                    // The check on display entry 8 failed; the user is told, and the text stays
                    // for correction.
                    MessageBox.Show("希望承認日が異常です", "日付確認", MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
                    return;
                }

                // Compares dates only, so today's date passes; an earlier date only warns, because
                // the single OK button gives no way to refuse.
                if (CommonMotions.cnvDate(m_dispLabelControl[8].Text.ToString()).Date < DateTime.Now.Date)
                {
                    MessageBox.Show("月日が本日より前ですが、よろしいでしょうか？",
                        "日付確認", MessageBoxButtons.OK, MessageBoxIcon.Question);
                }
            }
            catch (Exception exp)
            {
                // Any exception from the parsing above is logged and swallowed here.
                logger.Error("システムエラー：" + CommonMotions.GetMethodName(1) +
                    "：" + exp.Message);
            }
        }


        /// <summary>
        /// KeyDownイベント・EnterキーでTabキー動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmApprovalPerson_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus like Tab: forward normally, and backward with Shift held.
            if (e.KeyCode == Keys.Return)
            {
                this.ProcessTabKey(!e.Shift);

                // Both are set so the focused control neither handles the key again nor receives
                // it as a keystroke.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// 終了中断のメッセージ表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmApprovalPerson_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The try holds only the unsaved-change prompt; the finally block below runs even when
            // the early return is taken.
            try
            {

                // 終了命令時だけ有効
                if (!m_bEndFlg) return;

                // データ変更が入っていたら終了の確認
                if (m_bChengeAns)
                {
                    // Answering No cancels the close and keeps the form open with its edits.
                    if (MessageBox.Show("データに変更があります、申請・承認をせずに終了してよろしいでしょうか？",
                                        "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                                        DialogResult.No) e.Cancel = true;
                }
            }
            catch (Exception exp)
            {
                logger.Error("システムエラー：" + CommonMotions.GetMethodName(1) +
                    "：" + exp.Message);
            }
            finally
            {
                // Runs on every close attempt, including one cancelled above; after the
                // target-data button it is skipped entirely.
                if (!m_bTargetFlg)
                {
                    // Steps back only on a deliberate end when PrevProcessCheck agrees; a Close
                    // from the approve button leaves m_bEndFlg false, so that path clears instead.
                    if (m_bEndFlg && PrevProcessCheck())
                    {
                        // 前の画面が呼出し画面の場合は処理を戻す
                        ClsExcute.BackProcess();
                    }
                    else
                    {
                        ClsExcute.ClearProcess();
                    }
                }
            }
        }

        /// <summary>
        /// 終了ボタン押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // データが申請されていない場合は確認を求める
            if (txtHoppesDate.Enabled)
            {
                // An enabled date box is taken to mean nothing has been applied yet; choosing
                // Cancel keeps the form open.
                if (MessageBox.Show("申請されていませんが、終了しますか？",
                    "終了確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) ==
                    DialogResult.Cancel) return;
            }

            // Set before Close so that FormClosing runs the unsaved-change prompt and may return
            // to the calling process.
            m_bEndFlg = true;
            Close();
        }
        
        /// <summary>
        /// 申請者承認ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApproval_Click(object sender, EventArgs e)
        {
            // A failed check ends the click with no further message from this method; the checks
            // run in the order written.
            try
            {
                // ユーザーの承認状態をチェック
                if (!CheckUserAppStat()) return;

                // 承認順序のチェック
                if (!ChkApprovalOrder()) return;

                //表示されているフィールド情報の妥当性確認
                if (!DispFeildCheck()) return;

                // 承認確認
                if (MessageBox.Show("申請データを承認します、よろしいでしょうか？",
                    "承認確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk)
                    == DialogResult.No) return;

                // 承認処理
                if (!ApprovalDataUpDate(2, true))
                {
                    // Approval writes status code 2 through ApprovalDataUpDate, where reject
                    // passes 3 and hold passes 1; on failure the form stays open and the change
                    // flag is kept.
                    MessageBox.Show("承認に失敗しました。", "承認エラー",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                CommonMotions.EntryEndMessage("担当者申請データ承認", "承認");

                // Cleared before Close; m_bEndFlg stays false here, so FormClosing skips its
                // prompt and clears the process chain.
                m_bChengeAns = false;
                // 終了
                Close();
            }
            catch (Exception exp)
            {
                logger.Error("システムエラー：" + CommonMotions.GetMethodName(1) +
                    "：" + exp.Message);
            }
        }

        /// <summary>
        /// 不承認ボタン押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNotApproval_Click(object sender, EventArgs e)
        {
            // Only the last-order approver for this application may reject; the logged-in user's
            // code is checked before the shared order and field checks.
            try
            {
                // 最終承認者資格チェック
                if (!ClsCommonApproval.PersonAppLastOrder(m_PersonCode, m_ApprovalCode, m_OrderDate, m_OrderNo,
                                CommonMotions.LoginUserData.PersonCode))
                {
                    MessageBox.Show("最終承認資格者以外は不承認にできません。", "不承認不可",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // 承認順序のチェック
                if (!ChkApprovalOrder()) return;

                //表示されているフィールド情報の妥当性確認
                if (!DispFeildCheck()) return;

                // 不承認確認
                if (MessageBox.Show("申請データを不承認します、よろしいでしょうか？",
                    "不承認確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk)
                    == DialogResult.No) return;

                // 承認処理
                if (!ApprovalDataUpDate(3, true))
                {
                    // Reject writes status code 3; on failure the form stays open so the user can
                    // retry.
                    MessageBox.Show("不承認に失敗しました。", "不承認エラー",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                CommonMotions.EntryEndMessage("担当者申請データ不承認", "不承認");

                m_bChengeAns = false;
                // 終了
                Close();
            }
            catch (Exception exp)
            {
                logger.Error("システムエラー：" + CommonMotions.GetMethodName(1) +
                    "：" + exp.Message);
            }
        }

        /// <summary>
        /// 保留ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOnHold_Click(object sender, EventArgs e)
        {
            // Hold needs no user-state or last-approver check, only the approval order and the
            // fields, before it writes status 1.
            try
            {
                // 承認順序のチェック
                if (!ChkApprovalOrder()) return;

                //表示されているフィールド情報の妥当性確認
                if (!DispFeildCheck()) return;

                // 保留確認
                if (MessageBox.Show("申請データを保留とします、よろしいでしょうか？",
                    "保留確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk)
                    == DialogResult.No) return;

                // 承認処理（保留）
                if (!ApprovalDataUpDate(1, true))
                {
                    MessageBox.Show("保留に失敗しました。", "保留エラー",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                CommonMotions.EntryEndMessage("担当者申請データ保留", "保留");

                m_bChengeAns = false;
                // 終了
                Close();
            }
            catch (Exception exp)
            {
                logger.Error("システムエラー：" + CommonMotions.GetMethodName(1) +
                    "：" + exp.Message);
            }
        }

        /// <summary>
        /// 承認申請ボタン押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPetition_Click(object sender, EventArgs e)
        {
            // Applying builds a fresh record rather than reusing m_PettionData, filling it from
            // the four key codes with a fifth argument of 0 before the deadline from entry 8 is
            // set.
            try
            {
                //表示されているフィールド情報の妥当性確認
                if (!DispFeildCheck()) return;

                // 申請確認
                if (MessageBox.Show("担当者承認の申請します、よろしいでしょうか？",
                    "承認申請確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk)
                    == DialogResult.No) return;

                // 申請データ作成
                PersonApproval aData = new PersonApproval();

                
                // 申請書承認データを作成
                ClsCommonApproval.CreatePersonAppData(m_PersonCode, m_ApprovalCode,
                                                      m_OrderDate, m_OrderNo, 0, ref aData);

                // 申請書限期限日付を設定する
                aData.ApprovalLimitDates = CommonMotions.cnvDate(m_dispLabelControl[8].Text);

                // データ更新処理
                if (!DataUpdate(aData)) return;

                // 申請後の承認準備処理
                PettionNextProcess();


                // Reached only when DataUpdate succeeded and PettionNextProcess has run.
                CommonMotions.EntryEndMessage("担当者申請データ","申請");

                m_bChengeAns = false;
                // 終了
                Close();
            }
            catch (Exception exp)
            {
                logger.Error("システムエラー：" + CommonMotions.GetMethodName(1) +
                    "：" + exp.Message);
            }
        }

        /// <summary>
        /// 再申請ボタン押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRePetition_Click(object sender, EventArgs e)
        {
            // Created before the try so the finally block can close it on every path, including
            // the two early returns.
            IOPersonApproval sqlPersonApp = new IOPersonApproval();
            // The date the user picks here is read from ExcuteDate and passed to RePetitionExec.
            FrmInputDate frmInputDate = new FrmInputDate();

            try
            {
                // 再申請確認
                if (MessageBox.Show("申請データを再度申請します、よろしいでしょうか？",
                    "再申請確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk)
                    == DialogResult.No) return;

                // Cancelling the date dialog abandons re-application before any connection work.
                if (frmInputDate.ShowDialog(this) == DialogResult.Cancel) return;

                //接続開始＆トランザクション開始
                sqlPersonApp.connect();
                // The transaction wraps the whole RePetitionExec call, so its writes commit
                // together or roll back together.
                sqlPersonApp.beginTran();

                if (RePetitionExec(sqlPersonApp, m_ApprovalCode, frmInputDate.ExcuteDate))
                {
                    sqlPersonApp.commit();

                    CommonMotions.EntryEndMessage("担当者申請データ再申請", "再申請");

                    m_bChengeAns = false;
                    // 終了
                    Close();
                }
                else
                {
                    // A false result rolls back that call's writes and leaves the form open.
                    sqlPersonApp.rollback();
                }

            }
            catch (Exception exp)
            {
                logger.Error("システムエラー：" + CommonMotions.GetMethodName(1) +
                    "：" + exp.Message);
            }
            finally
            {
                // Closes the connection on every path and drops the reference.
                sqlPersonApp.close();
                sqlPersonApp = null;
            }
        }

        /// <summary>
        /// 取消ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNotPetition_Click(object sender, EventArgs e)
        {
            // Created before the try so the finally block closes it whether the user confirms or
            // not.
            IOPersonApproval sqlPersonApp = new IOPersonApproval();

            try
            {
                // 取消確認
                if (MessageBox.Show("担当者申請データを取消します、よろしいでしょうか？",
                                    "申請取消確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk)
                    == DialogResult.No) return;

                // 削除用キー情報を作成
                string strKey = sqlPersonApp.CreatePrimarykeyString(m_PersonCode, m_ApprovalCode,
                                                                    m_OrderDate, m_OrderNo, 0, "");

                // Deletes by the key built from the four codes plus 0 and an empty string; on
                // failure the form stays open.
                if (!sqlPersonApp.DeleteAction(strKey, true))
                {
                    MessageBox.Show("申請取消しに失敗しました。", "取消しエラー",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // ClearApprovalOrderNo runs only after the delete succeeds.
                ClearApprovalOrderNo();

                CommonMotions.EntryEndMessage("担当者申請データ", "申請取消");

                m_bChengeAns = false;
                // 終了
                Close();
            }
            catch (Exception exp)
            {
                logger.Error("システムエラー：" + CommonMotions.GetMethodName(1) +
                    "：" + exp.Message);
            }
            finally
            {
                sqlPersonApp.close();
                sqlPersonApp = null;
            }
        }

        /// <summary>
        /// 対象データボタン押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTargetData_Click(object sender, EventArgs e)
        {

            try
            {

                // Runs before the flags are set; if it throws, the catch logs the error and this
                // form stays open.
                DispTargetData();

                // 画面を非表示にして、対象データ画面を表示
                m_bTargetFlg = true;
                // With m_bTargetFlg set, FormClosing leaves the process chain alone, and m_bEndFlg
                // still lets it ask about unsaved edits.
                m_bEndFlg = true;
                Close();
            }
            catch (Exception exp)
            {
                logger.Error("システムエラー：" + CommonMotions.GetMethodName(1) +
                    "：" + exp.Message);
            }
        }

        /// <summary>
        /// 入場者ツリービュー入力ボタン
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">e</param>
        private void btnEntryComment_Click(object sender, EventArgs e)
        {
            // true selects the entry variant; the return button passes false to the same routine.
            CreateTreeViewComment(true);
        }

        /// <summary>
        /// 出場者ツリービュー入力ボタン
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">e</param>
        private void btnReturnComment_Click(object sender, EventArgs e)
        {
            CreateTreeViewComment(false);
        }

        /// <summary>
        /// ツリービュー削除ボタン
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">e</param>
        private void btnRemoveComment_Click(object sender, EventArgs e)
        {
            RemoveTreeViewComment();
        }

        /// <summary>
        /// ツリービュー編集ボタン
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">e</param>
        private void btnEditComment_Click(object sender, EventArgs e)
        {
            // The edit button and a double-click on the tree share this one routine.
            EditTreeViewComment();
        }

        /// <summary>
        /// ツリービューダブルクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvDispData_DoubleClick(object sender, EventArgs e)
        {
            // 編集処理
            EditTreeViewComment();
        }

        /// <summary>
        /// [イベント］ヘルプ ボタンクリック
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">e</param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one help window at a time: while helpfrm is set, further clicks do nothing.
                if (helpfrm != null) return;

                helpfrm = new FrmHelp();
                // The closed handler clears helpfrm, and that is what lets the button open help
                // again.
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);

                // Process number passed to the help window as given.
                helpfrm.ProcessNo = 209;
                // Shown modeless with this form as owner, so both windows stay usable.
                helpfrm.Show(this);
            }
            catch (Exception exp)
            {
                logger.Error("システムエラー：：" + CommonMotions.GetMethodName(1) +
                                "：" + exp.Message);

                // On failure the help window is disposed and the field cleared so the next click
                // can try again.
                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        /// <summary>
        /// [イベント］ビューワ閉時
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">e</param>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Disposing and clearing here resets the single-instance guard in btnHelp_Click.
                helpfrm.Dispose();
                helpfrm = null;
                GC.Collect();

                // Returns focus to this form once the help window has closed.
                Activate();
            }
            catch (Exception exp)
            {
                logger.Error("システムエラー：：" + CommonMotions.GetMethodName(1) +
                                "：" + exp.Message);
            }
        }


        /// <summary>
        /// [イベント］依頼メール送信ボタンクリック
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">e</param>
        private void button1_Click(object sender, EventArgs e)
        {
            // Only calls SetRequestMail; no checks run here, and the flags are not touched.
            SetRequestMail();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container's components only on an explicit Dispose, not during
            // finalization, then lets the base form release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
