using System;
using System.Windows.Forms;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// コメント入力画面
    /// コメントを入力・編集させ、CommentStringで返す。EndButtonはOK（決定）かNo（中止）。
    /// </summary>
    public partial class FrmInputComment : Form
    {
        #region メンバー変数
        /// <summary>
        /// 編集区分（0：新規入力　1：編集）
        /// </summary>
        private int m_EditFlag = 0;
        /// <summary>
        /// ロック区分（1：他者のコメントのため参照のみ）
        /// </summary>
        private int m_LockFlag = 0;
        /// <summary>
        /// コメント
        /// </summary>
        private string m_CommentString = string.Empty;
        /// <summary>
        /// 終了ボタン区分
        /// </summary>
        private DialogResult m_EndButton = DialogResult.No;
        #endregion

        #region プロパティ
        /// <summary>
        /// 編集区分（0：新規入力　1：編集、空にすると削除）
        /// </summary>
        public int EditFlag
        {
            get { return m_EditFlag; }
            set { m_EditFlag = value; }
        }
        /// <summary>
        /// ロック区分（1：参照のみ）
        /// </summary>
        public int LockFlag
        {
            get { return m_LockFlag; }
            set { m_LockFlag = value; }
        }
        /// <summary>
        /// コメント
        /// </summary>
        public string CommentString
        {
            get { return m_CommentString; }
            set { m_CommentString = value; }
        }
        /// <summary>
        /// 終了ボタン区分：OK＝決定、No＝中止
        /// </summary>
        public DialogResult EndButton
        {
            get { return m_EndButton; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmInputComment()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmInputComment_Load(object sender, EventArgs e)
        {
            m_EndButton = DialogResult.No;
            txtComment.Text = m_CommentString;
            if (m_EditFlag == 1)
            {
                Text = "コメント編集";
                lblGuide.Text = "コメントを空にして決定すると削除します。";
            }
            // Another person's comment can be read but not changed.
            if (m_LockFlag == 1)
            {
                txtComment.ReadOnly = true;
                btnOK.Enabled = false;
                lblGuide.Text = "他の担当者のコメントは編集できません。";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The caller lays the comment out with its own line breaks, so typed ones are dropped.
            string comment = txtComment.Text.Replace("\r", "").Replace("\n", "").Trim();
            // A new comment must have text. When editing, empty text asks the caller to delete.
            if (m_EditFlag != 1 && comment.Length == 0)
            {
                MessageBox.Show("コメントを入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtComment.Focus();
                return;
            }
            m_CommentString = comment;
            m_EndButton = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_EndButton = DialogResult.No;
            Close();
        }
        #endregion
    }
}
