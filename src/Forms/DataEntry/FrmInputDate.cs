/*
 * A modal date dialog whose picker starts at today. Pressing OK stores the picked date, with its
 * time part removed, in ExcuteDate and sets DialogResult to OK. Pressing Cancel sets DialogResult
 * to Cancel and leaves ExcuteDate at today.
 */
using System;
using System.Windows.Forms;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 日付入力画面
    /// 日付を入力させ、ExcuteDateで返す。ShowDialogの戻り値はOK（決定）かCancel（中止）。
    /// </summary>
    public partial class FrmInputDate : Form
    {
        /// <summary>
        /// 入力日付
        /// </summary>
        private DateTime m_ExcuteDate = DateTime.Today;

        /// <summary>
        /// 入力日付
        /// </summary>
        public DateTime ExcuteDate
        {
            get { return m_ExcuteDate; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmInputDate()
        {
            InitializeComponent();
            dtpDate.Value = DateTime.Today;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // .Date drops the time of day, so callers always get midnight of the chosen day.
            m_ExcuteDate = dtpDate.Value.Date;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
