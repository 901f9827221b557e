/*
 * Shows one PNG picture for the current sheet type and item number in a small tool window, with a
 * message in its place when the file is absent. FrmImage_Load moves the window to LocationPoint
 * and draws the first image. After that, each assignment to SheetType or ImageDataNo reloads the
 * picture at once through DispImage.
 */
#region Using ディレクティブ

using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using log4net;

using ProcessManagement.Common;

#endregion

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 入力サポート画像ウィンドウ
    /// 帳票種別（SheetType）と入力中の項目番号（ImageDataNo）の画像を表示する。
    /// 画像は作業フォルダ（ExcelOriginal.xlsx と同じ場所）の InputImage\{帳票種別}_{項目番号}.png を読む。
    /// </summary>
    public partial class FrmImage : Form
    {
        #region メンバー変数
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 画像フォルダ
        /// </summary>
        private const string s_ImageFolder = "InputImage";
        /// <summary>
        /// 表示位置
        /// </summary>
        private Point m_LocationPoint = Point.Empty;
        /// <summary>
        /// 帳票種別
        /// </summary>
        private int m_SheetType = 0;
        /// <summary>
        /// 項目番号
        /// </summary>
        private int m_ImageDataNo = 0;
        #endregion

        #region プロパティ
        /// <summary>
        /// 表示位置
        /// </summary>
        public Point LocationPoint
        {
            get { return m_LocationPoint; }
            // This is applied only in FrmImage_Load, so it must be set before the form is shown.
            set { m_LocationPoint = value; }
        }
        /// <summary>
        /// 帳票種別 0:見積書 1:発注書
        /// </summary>
        public int SheetType
        {
            get { return m_SheetType; }
            // Each setter reloads immediately, so changing both values loads twice, and the first
            // load may show the missing-file message for an in-between pair.
            set { m_SheetType = value; DispImage(); }
        }
        /// <summary>
        /// 項目番号：変更すると画像を切り替える
        /// </summary>
        public int ImageDataNo
        {
            get { return m_ImageDataNo; }
            set { m_ImageDataNo = value; DispImage(); }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmImage()
        {
            InitializeComponent();
        }
        #endregion

        #region イベント
        private void FrmImage_Load(object sender, EventArgs e)
        {
            Location = m_LocationPoint;
            DispImage();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 帳票種別・項目番号の画像を表示する
        /// </summary>
        private void DispImage()
        {
            try
            {
                // The old picture is disposed up front, so a missing or failing file leaves the
                // picture empty rather than showing the previous item.
                if (picImage.Image != null)
                {
                    picImage.Image.Dispose();
                    picImage.Image = null;
                }
                // The path is resolved against the process's current directory at call time. For
                // example, SheetType 1 and ImageDataNo 3 give InputImage\1_3.png under it.
                string filePath = Path.Combine(Environment.CurrentDirectory,
                    Path.Combine(s_ImageFolder, string.Format("{0}_{1}.png", m_SheetType, m_ImageDataNo)));
                if (!File.Exists(filePath))
                {
                    lblMessage.Text = string.Format("入力サポート画像がありません。\n{0}", filePath);
                    // The label fills the panel and sits above the picture while it is visible.
                    lblMessage.Visible = true;
                    return;
                }
                // The file is read into memory so that it is not kept locked.
                picImage.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(filePath)));
                lblMessage.Visible = false;
            }
            catch (Exception ex)
            {
                // A read or decode error is only logged, and the label keeps its previous
                // visibility.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
    }
}
