using System.Windows.Forms;

namespace ProcessManagement.Forms.SubForms
{
    /// <summary>
    /// 待機ダイアログ
    /// 時間のかかる処理の間、メッセージと進捗バーを表示する。
    /// </summary>
    public partial class FrmWaitDialog : Form
    {
        /// <summary>
        /// メッセージ表示ラベル
        /// </summary>
        public Label SetLabel
        {
            get { return lblMessage; }
        }

        /// <summary>
        /// 進捗バー
        /// </summary>
        public ProgressBar SetProgressBar
        {
            get { return prgWait; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmWaitDialog()
        {
            InitializeComponent();
        }
    }
}
