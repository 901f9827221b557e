/*
 * Shows a fixed-size dialog with up to two centred lines of text, each in its own colour, and one
 * OK button. The properties pass straight through to the two labels, so they can be set before
 * ShowDialog. SetOKMessageBoxStyle centres the button and ties it to both Enter and Esc.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ProcessManagement.Forms.SubForms
{
    /// <summary>
    /// カスタムメッセージボックス
    /// 二行のメッセージを行ごとの文字色で表示する。
    /// </summary>
    public partial class FrmCustomMsgBox : Form
    {
        #region プロパティ
        /// <summary>
        /// 二行表示：一行目の文字
        /// </summary>
        public string DisplayTextType2_1
        {
            get { return lblType2_1.Text; }
            set { lblType2_1.Text = value; }
        }
        /// <summary>
        /// 二行表示：一行目の文字色
        /// </summary>
        public Color DisplayTextForeColorType2_1
        {
            get { return lblType2_1.ForeColor; }
            set { lblType2_1.ForeColor = value; }
        }
        /// <summary>
        /// 二行表示：二行目の文字
        /// </summary>
        public string DisplayTextType2_2
        {
            get { return lblType2_2.Text; }
            set { lblType2_2.Text = value; }
        }
        /// <summary>
        /// 二行表示：二行目の文字色
        /// </summary>
        public Color DisplayTextForeColorType2_2
        {
            get { return lblType2_2.ForeColor; }
            set { lblType2_2.ForeColor = value; }
        }
        /// <summary>
        /// 二行表示：二行目の表示有無
        /// </summary>
        public bool VisibleType2_2
        {
            // Hiding the second line leaves its 30-pixel band blank, because the form keeps its
            // size.
            get { return lblType2_2.Visible; }
            set { lblType2_2.Visible = value; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmCustomMsgBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ＯＫボタンだけのメッセージボックスにする
        /// </summary>
        public void SetOKMessageBoxStyle()
        {
            Text = "確　認";
            btnOK.Text = "Ｏ　Ｋ";
            // The button is centred in the client area: (420 - 120) / 2 = 150, instead of the
            // designer's 290.
            btnOK.Left = (ClientSize.Width - btnOK.Width) / 2;
            AcceptButton = btnOK;
            // Esc also runs btnOK's Click, so closing with Esc returns OK as well.
            CancelButton = btnOK;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult closes a modal dialog. Close also closes the form when it is
            // shown modeless.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
