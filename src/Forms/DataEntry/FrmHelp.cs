/*
 * Shows the help pages registered for one process number as a paged viewer. The caller sets
 * ProcessNo and SubExecNo before the form loads. FrmHelp_Load then reads the page rows once,
 * sorted by HelpPageNo, into m_PageList and picks the starting index. m_PageIndex is the only
 * navigation state: the buttons step it and call DispPage, which rebuilds the label, the button
 * states and the content from it. Each page file is shown as a picture, as RTF or as plain text,
 * depending on its extension.
 */
#region Using ディレクティブ

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using log4net;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;

#endregion

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// ヘルプ画面
    /// 工程番号（ProcessNo）のヘルプページ（HelpPageテーブル）を表示する。
    /// </summary>
    public partial class FrmHelp : Form
    {
        #region メンバー変数
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 工程番号
        /// </summary>
        private int m_ProcessNo = 0;
        /// <summary>
        /// 副実行番号（最初に表示するヘルプページ番号）
        /// </summary>
        private int m_SubExecNo = 0;
        /// <summary>
        /// 工程のヘルプページ
        /// </summary>
        private List<HelpPage> m_PageList = new List<HelpPage>();
        /// <summary>
        /// 表示中ページ
        /// </summary>
        private int m_PageIndex = 0;
        #endregion

        #region プロパティ
        /// <summary>
        /// 工程番号
        /// </summary>
        public int ProcessNo
        {
            get { return m_ProcessNo; }
            // Only FrmHelp_Load reads this, so a value set after the form has loaded does not
            // change the pages.
            set { m_ProcessNo = value; }
        }
        /// <summary>
        /// 副実行番号：同じ番号のヘルプページから表示する
        /// </summary>
        public int SubExecNo
        {
            get { return m_SubExecNo; }
            set { m_SubExecNo = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmHelp()
        {
            InitializeComponent();
        }
        #endregion

        #region イベント
        private void FrmHelp_Load(object sender, EventArgs e)
        {
            IOMHelpPage helpDB = new IOMHelpPage();
            try
            {
                // The sort is appended to the key condition so the list comes back in HelpPageNo
                // order, which the page label and navigation rely on.
                string strWhere = helpDB.CreatePrimarykeyString(m_ProcessNo) + " Order By HelpPageNo";
                m_PageList.Clear();
                helpDB.SelectAction(strWhere, ref m_PageList, true);

                // FindIndex gives -1 when no page has that number, and Math.Max turns that into
                // the first page. With HelpPageNo values 1, 2 and 5, SubExecNo 5 gives index 2 ("3
                // / 3"), while SubExecNo 3 gives -1 and so index 0.
                m_PageIndex = Math.Max(0, m_PageList.FindIndex(x => x.HelpPageNo == m_SubExecNo));
                DispPage();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                helpDB.close();
                helpDB = null;
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            // There is no bounds check here because DispPage disables btnPrev at index 0, and
            // btnNext on the last page in the same way.
            m_PageIndex--;
            DispPage();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            m_PageIndex++;
            DispPage();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 表示中ページのヘルプファイルを表示する
        /// </summary>
        private void DispPage()
        {
            try
            {
                // With an empty list, Count - 1 is -1 and the index is 0, so both buttons end up
                // disabled.
                btnPrev.Enabled = m_PageIndex > 0;
                btnNext.Enabled = m_PageIndex < m_PageList.Count - 1;
                // The view is reset to the text box and the previous picture disposed first, so
                // every page starts from the same state whatever the last one showed.
                picHelp.Visible = false;
                rtbHelp.Visible = true;
                rtbHelp.Clear();
                if (picHelp.Image != null)
                {
                    picHelp.Image.Dispose();
                    picHelp.Image = null;
                }

                if (m_PageList.Count == 0)
                {
                    lblPage.Text = string.Empty;
                    rtbHelp.Text = "この画面のヘルプは登録されていません。";
                    return;
                }

                // The page number is one-based, so index 2 of 3 pages shows "3 / 3".
                lblPage.Text = string.Format("{0} / {1}", m_PageIndex + 1, m_PageList.Count);
                string filePath = m_PageList[m_PageIndex].HelpFilePath;
                // Relative paths from the table are resolved against the executable's folder, not
                // the current directory.
                if (!Path.IsPathRooted(filePath))
                {
                    filePath = Path.Combine(Application.StartupPath, filePath);
                }
                if (!File.Exists(filePath))
                {
                    rtbHelp.Text = string.Format("ヘルプファイルがありません。\n{0}", filePath);
                    return;
                }

                // Lower-casing lets ".PNG" match too. Any extension not listed, or no extension at
                // all, falls to the plain-text branch.
                switch (Path.GetExtension(filePath).ToLower())
                {
                    case ".png":
                    case ".jpg":
                    case ".jpeg":
                    case ".bmp":
                    case ".gif":
                        // The file is read into memory so that it is not kept locked.
                        picHelp.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(filePath)));
                        // Only image pages swap the text box for the picture, which AutoSize fits
                        // to the image inside the scrolling panel.
                        rtbHelp.Visible = false;
                        picHelp.Visible = true;
                        break;
                    case ".rtf":
                        rtbHelp.LoadFile(filePath, RichTextBoxStreamType.RichText);
                        break;
                    default:
                        rtbHelp.Text = File.ReadAllText(filePath);
                        break;
                }
            }
            catch (Exception ex)
            {
                // A read or decode error is only logged, and the label and button states set above
                // stay as they are.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
    }
}
