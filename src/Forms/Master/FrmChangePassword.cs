/*
 * Sets a new password for the person whose code the caller puts in PerssonCode. On Load the name
 * is shown only when that code is the logged-in user. btnChange_Click rejects an empty password,
 * disallowed characters, a password equal to the person code and a confirmation that differs. It
 * then writes the PassWord column, mirrors the value into the login data for the same person, sets
 * EndButton to Yes and closes. The caller reads EndButton, not DialogResult, to learn whether
 * anything changed.
 */
#region Using ディレクティブ

using System;
using System.Reflection;
using System.Windows.Forms;

using log4net;

using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;

#endregion

namespace ProcessManagement.Forms.Master
{
    /// <summary>
    /// パスワード変更画面
    /// 担当者マスタのパスワードを変更する。EndButtonはYes（変更済）かNone（変更せずに戻る）。
    /// </summary>
    public partial class FrmChangePassword : Form
    {
        #region メンバー変数
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 担当者コード
        /// </summary>
        private int m_PerssonCode = 0;
        /// <summary>
        /// 終了ボタン区分
        /// </summary>
        private DialogResult m_EndButton = DialogResult.None;
        #endregion

        #region プロパティ
        /// <summary>
        /// 担当者コード
        /// </summary>
        public int PerssonCode
        {
            get { return m_PerssonCode; }
            set { m_PerssonCode = value; }
        }
        /// <summary>
        /// 終了ボタン区分：Yes＝変更済、None＝変更せずに戻る
        /// </summary>
        public DialogResult EndButton
        {
            // The property is read-only, and only the two button handlers and Load change the
            // value.
            get { return m_EndButton; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmChangePassword()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmChangePassword_Load(object sender, EventArgs e)
        {
            // Resetting on every load makes a reused instance report None unless a change
            // succeeds.
            m_EndButton = DialogResult.None;
            if (CommonMotions.LoginUserData.PersonCode == m_PerssonCode)
            {
                lblPerson.Text = CommonMotions.LoginUserData.PersonName;
            }
            // Focus starts in the new password box so that typing can begin at once.
            ActiveControl = txtNewPass;
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            IOMPersonInCharge personDB = new IOMPersonInCharge();
            try
            {
                // The text is used exactly as typed, with no trimming.
                string newPass = txtNewPass.Text;
                // chkIsNumeric is true when a character other than half-width letters, digits,
                // '-' or '_' is present.
                if (newPass.Length == 0 || CommonMotions.chkIsNumeric(newPass))
                {
                    // The entry stays as typed so that the user can correct it.
                    MessageBox.Show("パスワードは半角英数字（- _ を含む）で入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtNewPass.Focus();
                    return;
                }
                // A password equal to the person code is the initial one and would be asked to
                // change again at the next login.
                if (newPass.Equals(m_PerssonCode.ToString()))
                {
                    MessageBox.Show("担当者コードと同じパスワードは使用できません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtNewPass.Focus();
                    return;
                }
                // The comparison is ordinal and case-sensitive. For example, "Abc" and "abc" do
                // not match.
                if (!newPass.Equals(txtConfirm.Text))
                {
                    MessageBox.Show("確認用パスワードが一致しません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtConfirm.Focus();
                    return;
                }

                // A false result shows an error and keeps the dialog open with EndButton still
                // None.
                if (!personDB.UpdateFeild(m_PerssonCode, (int)IOMPersonInCharge.ColumnCnt.PassWord, newPass, true))
                {
                    MessageBox.Show("パスワードの変更に失敗しました。", "変更エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (CommonMotions.LoginUserData.PersonCode == m_PerssonCode)
                {
                    // This keeps the in-memory login record equal to the stored password for the
                    // current session.
                    CommonMotions.LoginUserData.PassWord = newPass;
                }
                CommonMotions.EntryEndMessage("パスワード");

                // The value is set before Close so that the caller sees Yes once ShowDialog
                // returns.
                m_EndButton = DialogResult.Yes;
                Close();
            }
            catch (Exception ex)
            {
                // An exception leaves the dialog open and EndButton unchanged. Any checks that ran
                // earlier are not undone.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                personDB.close();
                personDB = null;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // None marks a return without any change.
            m_EndButton = DialogResult.None;
            Close();
        }
        #endregion
    }
}
