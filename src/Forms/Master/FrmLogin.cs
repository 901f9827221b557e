/*
 * Runs the login dialog. On Load it shows the version, centres the title, fills the user combo
 * from active person-in-charge rows and shows the slogan text. The execute button checks the
 * chosen user's password against the database, copies that user's record and referenced
 * departments into the shared CommonMotions login state, and may force a password change.
 * m_EndButton carries the outcome across the execute, end and closing handlers and is exposed
 * through EndButton; only OK means the login finished. Every handler logs exceptions and swallows
 * them instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

using ProcessManagement.DataModel;
using ProcessManagement.DB;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Common;
using ProcessManagement.Forms.DataEntry;

namespace ProcessManagement.Forms.Master
{
    /// <summary>
    /// 功　能：ログイン画面
    /// 機能概要
    /// ログインユーザ処理
    /// システム履歴
    /// V1.00　Data:2014/11/01 新規作成
    ///　　　　1.ログインユーザ処理
    /// </summary>
    public partial class FrmLogin : Form
    {
        #region クラス変数
        /// <summary>
        /// log4net　ILog
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Outcome of the dialog. It is No by default and after the end button, and Yes after a
        /// correct password. It then holds the password-change dialog's result, and becomes OK only
        /// once the user confirms the start; FrmLogin_FormClosing skips its exit prompt only for
        /// OK.
        /// </summary>
        private DialogResult m_EndButton = DialogResult.No;
        private FileVersionInfo m_VersionInfo;

        /// <summary>
        /// Indexes into m_dispLabelControl; the values 0 to 2 must stay below that array's length
        /// of 3.
        /// </summary>
        private enum DispControl : int
        {
            UserID = 0,
            PassWord,
            Slogan,
        }
        /// <summary>
        /// Holds null entries until SetDisplayObject runs during Load, so the execute handler and
        /// chkPassWord depend on InitDataLoad having reached that call.
        /// </summary>
        private Control[] m_dispLabelControl = new Control[3];

        /// <summary>
        /// Tracks the one open help window; it is non-null while a window is shown and is cleared
        /// again by FrmHelp_FormClosed.
        /// </summary>
        private FrmHelp helpfrm;
        #endregion

        #region コンストラクタ・デストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmLogin()
        {
            InitializeComponent();
        }
        /// <summary>
        /// ファイナライザ
        /// </summary>
        ~FrmLogin()
        {
            // Runs on the finalizer thread; any exception from the collection request is logged so
            // none escapes the finalizer.
            try
            {
                //ガーベージコレクション
                GC.Collect();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// 終了ボタンの戻り値
        /// </summary>
        public DialogResult EndButton
        {
            get { return m_EndButton; }
        }
        #endregion

        #region イベント処理
        private void FrmLogin_Load(object sender, EventArgs e)
        {
            // Pins the maximized bounds to the window's current rectangle, so maximizing cannot
            // enlarge it beyond its designed size.
            MaximizedBounds = new Rectangle(this.Left, this.Top, this.Width, this.Height);
            //データ読込
            InitDataLoad();
        }

        private void btnExecuttion_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns silently only when both the user text and the password are empty; if
                // just one is filled, the check below still runs.
                if (m_dispLabelControl[(int)DispControl.UserID].Text.Length == 0 && m_dispLabelControl[(int)DispControl.PassWord].Text.Length == 0)
                {
                    return;
                }
                //チェック
                if (!chkPassWord())
                {
                    // A failed lookup, a wrong password and a failed department query all end here
                    // with the same message, and focus moves back to the password box.
                    MessageBox.Show("パスワードが一致しません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_dispLabelControl[(int)DispControl.PassWord].Focus();
                    return;
                }

                // Yes marks the password as accepted. If the start confirmation below is declined,
                // the value stays Yes, so closing the form still asks first.
                m_EndButton = DialogResult.Yes;

                //初回もしくは空白の場合、パス変更
                if (CommonMotions.LoginUserData.PersonCode.ToString().Equals(CommonMotions.LoginUserData.PassWord))
                {
                    // The change dialog's EndButton decides what happens next: No closes this
                    // form, None keeps it open for another attempt, and any other value goes on to
                    // the start confirmation.
                    m_EndButton = FirstPassChange();
                    //戻り値が無ならクローズ
                    if (m_EndButton == DialogResult.No)
                    {
                        // Because the value is not OK, FrmLogin_FormClosing still asks to confirm
                        // the exit, and answering No there cancels the close.
                        Close();
                        return;
                    }
                    //戻り値が未設定の場合、終了しない
                    if (m_EndButton == DialogResult.None)
                    {
                        return;
                    }
                }

                //確認
                if (MessageBox.Show("システムを開始します、よろしいでしょうか？", "開始確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    return;
                }

                // OK must be set before Close so that FrmLogin_FormClosing lets the form close
                // without the exit prompt.
                m_EndButton = DialogResult.OK;

                Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private DialogResult FirstPassChange()
        {
            // Created outside the try so the finally block can always dispose it.
            FrmChangePassword frmCp = new FrmChangePassword();
            try
            {
                frmCp.PerssonCode = CommonMotions.LoginUserData.PersonCode;
                frmCp.ShowDialog();
                return frmCp.EndButton;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // Any exception is treated as No, which makes btnExecuttion_Click close the login
                // form.
                return DialogResult.No;
            }
            finally
            {
                frmCp.Dispose();
                frmCp = null;
            }
        }
        
        private void FrmLogin_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Every outcome other than OK asks for confirmation using the product name; this
            // covers the end button and the window's close box. Answering No cancels the close and
            // keeps the form open.
            if (m_EndButton != DialogResult.OK)
            {
                if (MessageBox.Show(CommonMotions.ProductVersionInfo.ProductName + "を終了します。", "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // None is turned into No so EndButton never reports None after the form has closed. A
            // Yes from an accepted password is left unchanged.
            if (m_EndButton == DialogResult.None)
            {
                m_EndButton = DialogResult.No;
            }
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            // No marks a deliberate exit; the closing handler still asks for confirmation before
            // the form goes away.
            m_EndButton = DialogResult.No;

            Close();
        }

        private void FrmLogin_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter without Alt or Ctrl moves focus the way Tab does, and backward with Shift.
                // KeyPreview routes the key here first, and SuppressKeyPress stops the focused
                // control from receiving it too.
                if (e.KeyCode == Keys.Return)
                {
                    if (!e.Alt && !e.Control)
                    {
                        ProcessTabKey(!e.Shift);
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 初期データロード
        /// </summary>
        private void InitDataLoad()
        {
            try
            {

                //Version
                m_VersionInfo = CommonMotions.ProductVersionInfo;
                // Replaces the designer text; for example, ProductVersion "1.2.3" is shown as
                // "Version.1.2.3".
                lblVersion.Text = string.Format("Version.{0}", m_VersionInfo.ProductVersion);

                //Title
                Point pnt = lblTitle.Location;
                // Centres the title horizontally using integer division. For example, a form 800
                // wide and a title 400 wide give X = 400 - 200 = 200.
                int wrkCenter = this.Width / 2;
                pnt.X = wrkCenter - lblTitle.Width / 2;
                lblTitle.Location = pnt;
                lblTitle.Text = string.Format("{0}　ロ　グ　イ　ン", CommonMotions.GetExecFileName());

                //担当者
                SetPersonInChargeCombBox();
                //表示項目
                SetDisplayObject();

                //製品種別
                switch (ProductDefine.ProductType)
                {
                    // For product types 1 to 3 the slogan box is shown unless all three slogans
                    // are empty. Any other type leaves it as the designer set it, and the text is
                    // assigned in every case.
                    case 1:
                    case 2:
                    case 3:
                        groupBoxEx2.Visible = true;
                        //表示文字が１つも登録されてなければ非表示とする
                        if (CommonMotions.SystemMasterData.SloganString1.Length < 1
                            && CommonMotions.SystemMasterData.SloganString2.Length < 1
                            && CommonMotions.SystemMasterData.SloganString3.Length < 1)
                        {
                            groupBoxEx2.Visible = false;
                        }
                        break;
                }
                StringBuilder wrkSB = new StringBuilder();
                wrkSB.AppendFormat("{0}\r\n{1}\r\n{2}"
                                , CommonMotions.SystemMasterData.SloganString1
                                , CommonMotions.SystemMasterData.SloganString2
                                , CommonMotions.SystemMasterData.SloganString3);

                // Relies on SetDisplayObject having run above. The slogans are joined with CRLF,
                // so an empty slogan leaves a blank line in the centred label.
                m_dispLabelControl[(int)DispControl.Slogan].Text = wrkSB.ToString();

                // Gives initial focus to the user combo.
                ActiveControl = m_dispLabelControl[(int)DispControl.UserID];
                
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 担当者コンボBox作成
        /// </summary>
        private void SetPersonInChargeCombBox()
        {
            // Created before the try so the finally block closes it on every path.
            IOMPersonInCharge mpersondata = new IOMPersonInCharge();

            try
            {
                // The data source is cleared before the items so the combo can be rebound from
                // scratch.
                cmbUserList.DataSource = null;
                cmbUserList.Items.Clear();
                cmbUserList.Text = "";

                List<PersonInChargeMaster> mainrecord = new List<PersonInChargeMaster>();

                // Selects only rows whose DeleteFlg is 0, ordered by employee class and then
                // display order; the filter value is a constant, not user input.
                string wrkSQL = string.Format(" Where DeleteFlg = {0} Order By EmployeeClassFlg ASC, DisplayOrder ASC", 0);

                // If the query fails, the combo is left with no entries at all, not even the blank
                // one.
                if (!mpersondata.SelectAction(wrkSQL, ref mainrecord, true))
                {
                    return;
                }
                List<KeyValuePair<int, string>> cmbRecord = new List<KeyValuePair<int, string>>();
                //Blank
                cmbRecord.Add(new KeyValuePair<int, string>(0, ""));
                foreach (PersonInChargeMaster record in mainrecord)
                {
                    KeyValuePair<int, string> Item = new KeyValuePair<int, string>(record.PersonCode, record.PersonName);
                    cmbRecord.Add(Item);
                }

                ProcessManagement.Forms.ControlsAction.ComboBoxAction.InitDataSetCombBox(cmbUserList,cmbRecord, true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                mpersondata.close();
                mpersondata = null;
            }
        }

        /// <summary>
        /// 表示オブジェクト設定
        /// </summary>
        private void SetDisplayObject()
        {
            m_dispLabelControl[(int)DispControl.UserID] = cmbUserList;
            m_dispLabelControl[(int)DispControl.PassWord] = txtPassWord;
            m_dispLabelControl[(int)DispControl.Slogan] = lblSlogan;
        }

        /// <summary>
        /// パスワードチェック
        /// </summary>
        /// <returns></returns>
        private bool chkPassWord()
        {
            IOMPersonInCharge mpersondata = new IOMPersonInCharge();
            IOMPersonDepartment mperdepartdata = new IOMPersonDepartment();

            try
            {
                // The blank entry or a missing selection converts to 0 through cnvInt.
                int personCode = CommonMotions.cnvInt(cmbUserList.SelectedValue);
                string viewpass = m_dispLabelControl[(int)DispControl.PassWord].Text;

                //特別ログイン
                if (cmbUserList.Text.Length == 0 && viewpass.Equals(CommonDefine.AdminPass))
                { 
                    CommonMotions.LoginUserData.PersonCode = CommonDefine.AdminCode;
                    return true;
                }

                //データ取得
                PersonInChargeMaster wrkrec = new PersonInChargeMaster();
                string wrkSQL = mpersondata.CreatePrimarykeyString(personCode);
                // Reads the single record for the chosen code; a failed query returns false, which
                // the caller reports as a password mismatch.
                if (!mpersondata.SelectAction(wrkSQL, ref wrkrec, true))
                {
                    return false;
                }
                //パスワードが間違ってれば戻り
                if (!wrkrec.PassWord.Equals(viewpass))
                {
                    return false;
                }

                //ユーザー情報の取り込み
                SetLoginUserData(wrkrec);

                //参照部署
                CommonMotions.LoginUserRefDepartment.Clear();
                // Cleared first so departments from an earlier attempt do not remain in the shared
                // list.
                List<PersonDepartmentMaster> mperdepartrec = CommonMotions.LoginUserRefDepartment;

                //データ取得
                string perdepartSQL = mperdepartdata.CreatePrimarykeyString(personCode, 0);
                if (!mperdepartdata.SelectAction(perdepartSQL, ref mperdepartrec, true))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // Both accessors are closed on every path, including the early returns and
                // exceptions.
                mpersondata.close();
                mpersondata = null;

                mperdepartdata.close();
                mperdepartdata = null;
            }
        }

        /// <summary>
        /// ログインユーザ情報設定
        /// </summary>
        /// <param name="wrkrec"></param>
        private void SetLoginUserData(PersonInChargeMaster wrkrec)
        {
            // Copies each column into the shared CommonMotions.LoginUserData one field at a time.
            // An exception midway is logged, leaving the fields before it overwritten and the rest
            // unchanged.
            try
            {
                //担当者コード
                CommonMotions.LoginUserData.PersonCode = wrkrec.PersonCode;
                //表示順序
                CommonMotions.LoginUserData.DisplayOrder = wrkrec.DisplayOrder;
                //担当者名
                CommonMotions.LoginUserData.PersonName = wrkrec.PersonName;
                //適用開始年月日
                CommonMotions.LoginUserData.StartDate = wrkrec.StartDate;
                //適用終了年月日
                CommonMotions.LoginUserData.EndDate = wrkrec.EndDate;
                //パスワード
                CommonMotions.LoginUserData.PassWord = wrkrec.PassWord;
                //アクセス制御
                CommonMotions.LoginUserData.SecurityManagement = wrkrec.SecurityManagement;
                //セキュリティコード
                CommonMotions.LoginUserData.SecCode = wrkrec.SecCode;
                //メッセージ背景色
                CommonMotions.LoginUserData.MsgBackColor = wrkrec.MsgBackColor;
                //画面表示用文字
                CommonMotions.LoginUserData.DisplayString = wrkrec.DisplayString;
                //主所属部署コード
                CommonMotions.LoginUserData.DepartmentCode = wrkrec.DepartmentCode;
                //月額給与
                CommonMotions.LoginUserData.MonthlySalary = wrkrec.MonthlySalary;
                //年間賃金
                CommonMotions.LoginUserData.YearSalary = wrkrec.YearSalary;
                //資格
                CommonMotions.LoginUserData.Qualification = wrkrec.Qualification;
                //印鑑印刷名
                CommonMotions.LoginUserData.SealPrintName = wrkrec.SealPrintName;
                //職員種別フラグ
                CommonMotions.LoginUserData.EmployeeClassFlg = wrkrec.EmployeeClassFlg;
                //台帳区分
                CommonMotions.LoginUserData.LedgerFlg = wrkrec.LedgerFlg;
                //削除フラグ
                CommonMotions.LoginUserData.DeleteFlg = wrkrec.DeleteFlg;
                

            }
            catch(Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }


        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one help window may exist at a time, so a click while one is open does
                // nothing.
                if (helpfrm != null) { return; }

                helpfrm = new FrmHelp();

                // Subscribed before Show so that closing the window always clears helpfrm.
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);

                helpfrm.ProcessNo = 9026;   //ログイン
                // Shown modeless with this form as owner, so the login form stays usable.
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        /// <summary>
        /// FormCloseイベント（画面が必ず消えた後に発生）
        /// </summary>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Disposing the window and clearing the reference lets btnHelp_Click open a new
                // one, and Activate returns focus to the login form.
                helpfrm.Dispose();
                helpfrm = null;
                GC.Collect();
                Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
    }
}
