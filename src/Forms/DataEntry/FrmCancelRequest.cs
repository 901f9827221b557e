/*
 * Shows the count and amount of the billing being cancelled and collects a required reason for it.
 * The caller sets RequestCount and RequestPrice before showing the form. Load formats those values
 * into labels. OK accepts only a non-blank reason, stores it for the Reason property and closes
 * the form with DialogResult.OK. Cancel closes it with DialogResult.Cancel and leaves Reason
 * empty.
 */
using System;
using System.Windows.Forms;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 請求取消理由入力画面
    /// 取り消す請求の回数と金額を示し、取消理由を入力させる。OKで決定、Cancelで中止。
    /// </summary>
    public partial class FrmCancelRequest : Form
    {
        #region メンバー変数
        /// <summary>
        /// 取り消す請求の回数
        /// </summary>
        private int m_RequestCount = 0;
        /// <summary>
        /// 取り消す請求の金額
        /// </summary>
        private long m_RequestPrice = 0;
        /// <summary>
        /// 取消理由
        /// </summary>
        private string m_Reason = string.Empty;
        #endregion

        #region プロパティ
        /// <summary>
        /// 取り消す請求の回数
        /// </summary>
        public int RequestCount
        {
            get { return m_RequestCount; }
            set { m_RequestCount = value; }
        }
        /// <summary>
        /// 取り消す請求の金額
        /// </summary>
        public long RequestPrice
        {
            get { return m_RequestPrice; }
            set { m_RequestPrice = value; }
        }
        /// <summary>
        /// 取消理由
        /// </summary>
        public string Reason
        {
            get { return m_Reason; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmCancelRequest()
        {
            InitializeComponent();
        }

        #region イベント
        /// <summary>
        /// Load runs when the form is first shown, so the properties must be set before then.
        /// Setting them later does not change the labels.
        /// </summary>
        private void FrmCancelRequest_Load(object sender, EventArgs e)
        {
            lblRequestCount.Text = string.Format("{0}回目", m_RequestCount);
            // The "#,0" format adds thousands separators with no decimals. For example, 1234567 is
            // shown as "1,234,567 円".
            lblRequestPrice.Text = string.Format("{0} 円", m_RequestPrice.ToString("#,0"));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The reason is stored as the comment of the cancellation, so it is required.
            string reason = txtReason.Text.Trim();
            // Trim runs first, so a reason made only of spaces counts as empty. The dialog stays
            // open and focus returns to the text box.
            if (reason.Length == 0)
            {
                MessageBox.Show("取消理由を入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtReason.Focus();
                return;
            }
            m_Reason = reason;
            // Assigning DialogResult on a modal form closes it, and ShowDialog returns OK.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
