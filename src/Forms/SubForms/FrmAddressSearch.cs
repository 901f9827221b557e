/*
 * Looks up address lines from a postal code and hands the code and three address lines back to the
 * caller through properties. The search button fills address 1 and 2 from
 * CommonMotions.SearchZipCode2Address, then moves focus to address 3. OK and Cancel both close the
 * form and differ only in m_CancelButtonClick. That flag starts true, so closing the window any
 * other way also reads as cancelled. Callers read CancelButtonClick and the address properties
 * after the form closes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using log4net;

using ProcessManagement.Common;

namespace ProcessManagement.Forms.SubForms
{
    /// <summary>
    /// 住所検索画面
    /// 郵便番号から住所を検索し（CommonMotions.SearchZipCode2Address）、郵便番号（ハイフン無し）と住所１～３を返す。
    /// 決定せずに閉じたときは CancelButtonClick が true。
    /// </summary>
    public partial class FrmAddressSearch : Form
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 中止（決定せずに閉じた）
        /// </summary>
        private bool m_CancelButtonClick = true;

        /// <summary>
        /// 郵便番号（返すときはハイフン無しの数字）
        /// </summary>
        public string ZipCodeArea
        {
            // Hyphens are removed only when reading, so "123-4567" comes back as "1234567"; the
            // setter stores the value unchanged.
            get { return txtZipCode.Text.Replace("-", "").Trim(); }
            set { txtZipCode.Text = value; }
        }
        /// <summary>
        /// 住所１
        /// </summary>
        public string AddressArea1
        {
            get { return txtAddress1.Text; }
            set { txtAddress1.Text = value; }
        }
        /// <summary>
        /// 住所２
        /// </summary>
        public string AddressArea2
        {
            get { return txtAddress2.Text; }
            set { txtAddress2.Text = value; }
        }
        /// <summary>
        /// 住所３
        /// </summary>
        public string AddressArea3
        {
            get { return txtAddress3.Text; }
            set { txtAddress3.Text = value; }
        }
        /// <summary>
        /// 中止ボタン（または決定せずに閉じた）
        /// </summary>
        public bool CancelButtonClick
        {
            get { return m_CancelButtonClick; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmAddressSearch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 郵便番号から住所を検索する
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                string strAddress1 = string.Empty;
                string strAddress2 = string.Empty;
                // The raw box text goes to the search with any hyphen still in it; both outputs
                // start empty, so an empty address 1 afterwards means no match.
                CommonMotions.SearchZipCode2Address(txtZipCode.Text, ref strAddress1, ref strAddress2);
                // Only address 1 is checked; when nothing matches, all three address boxes keep
                // their current text.
                if (strAddress1.Length == 0)
                {
                    MessageBox.Show("該当する住所がありません。", "住所検索", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                txtAddress1.Text = strAddress1;
                txtAddress2.Text = strAddress2;
                txtAddress3.Focus();
            }
            catch (Exception ex)
            {
                // Failures are only logged, and the user sees no message.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 決定
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Cleared before Close so the caller finds false once the dialog returns.
            m_CancelButtonClick = false;
            Close();
        }

        /// <summary>
        /// 中止
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_CancelButtonClick = true;
            Close();
        }
    }
}
