/*
 * Asks for the folder to write output files into. Load pre-fills the path from the system master's
 * Excel save path, or from the user's Documents folder when that is empty. Browse opens a folder
 * picker that starts at the typed path when that folder exists. Save trims and checks the path,
 * then stores it in SelectPath and sets EndButton to OK. Because the form's DialogResult is never
 * set, callers read EndButton and SelectPath instead.
 */
#region Using ディレクティブ

using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using log4net;

using ProcessManagement.Common;

#endregion

namespace ProcessManagement.Forms.SubForms
{
    /// <summary>
    /// 保存先フォルダ指定画面
    /// 出力ファイルを保存するフォルダを選ぶ。初期値はシステムマスタのExcel保存先。
    /// </summary>
    public partial class FrmSaveFilePath : Form
    {
        #region メンバー変数
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 保存種別（呼出元はいずれもExcelブックの保存）
        /// </summary>
        private int m_SaveType = 0;
        /// <summary>
        /// 終了ボタン区分
        /// </summary>
        private DialogResult m_EndButton = DialogResult.Cancel;
        /// <summary>
        /// 選択フォルダ
        /// </summary>
        private string m_SelectPath = string.Empty;
        #endregion

        #region プロパティ
        /// <summary>
        /// 保存種別
        /// </summary>
        public int SaveType
        {
            get { return m_SaveType; }
            set { m_SaveType = value; }
        }
        /// <summary>
        /// 終了ボタン区分：OK＝保存先決定、Cancel＝中止
        /// </summary>
        public DialogResult EndButton
        {
            get { return m_EndButton; }
        }
        /// <summary>
        /// 選択フォルダ
        /// </summary>
        public string SelectPath
        {
            get { return m_SelectPath; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmSaveFilePath()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmSaveFilePath_Load(object sender, EventArgs e)
        {
            try
            {
                // The dialog can be shown again after a cancel, so the result starts over.
                m_EndButton = DialogResult.Cancel;
                string path = CommonMotions.SystemMasterData.ExcelSavePath;
                // A null or empty master setting falls back to the current user's Documents
                // folder.
                if (string.IsNullOrEmpty(path))
                {
                    path = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                }
                txtPath.Text = path;
            }
            catch (Exception ex)
            {
                // After an error the text box keeps whatever it held, and the user can still type
                // or browse.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = lblTitle.Text;
                // The starting folder is set only when the typed path exists; otherwise the picker
                // opens at its own default.
                if (Directory.Exists(txtPath.Text))
                {
                    dlg.SelectedPath = txtPath.Text;
                }
                // If the picker is cancelled, the typed path is left as it was.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    txtPath.Text = dlg.SelectedPath;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The path is trimmed, so a value of only spaces counts as empty.
            string path = txtPath.Text.Trim();
            // ChkDirPath creates the folder when it does not exist yet.
            if (path.Length == 0 || !CommonMotions.ChkDirPath(path, true))
            {
                // On failure the dialog stays open with focus back on the path box.
                MessageBox.Show("保存先フォルダを指定してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtPath.Focus();
                return;
            }
            // The trimmed path that passed the check is the value the caller receives.
            m_SelectPath = path;
            m_EndButton = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Esc also reaches this handler because the designer makes btnCancel the form's
            // CancelButton.
            m_EndButton = DialogResult.Cancel;
            Close();
        }
        #endregion
    }
}
