/*
 * Collects the conditions that narrow the construction list: sales period, estimate submission
 * month, orderer and construction name. The caller sets DispPeriod, DispEstimateMonth, Period and
 * InitPoint before showing the form. Load uses them to position the form, show or hide the period
 * controls and fit the numeric range around Period. Search checks and normalizes the month, copies
 * every input into fields, sets EndStatus to OK and closes. Any other way of closing leaves
 * EndStatus at Cancel, so the caller checks EndStatus first and then reads AllData, Period,
 * EstimateMonth, Orderer and ConstructionName.
 */
#region Using ディレクティブ

using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

using log4net;

using ProcessManagement.Common;

#endregion

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 工事検索条件画面
    /// メニューの工事一覧を絞り込む条件（期・見積提出月・発注者・工事名称）を入力させる。
    /// </summary>
    public partial class FrmConstrSerarch : Form
    {
        #region メンバー変数
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 期（年度）指定の表示有無
        /// </summary>
        private bool m_DispPeriod = false;
        /// <summary>
        /// 見積提出月指定の表示有無
        /// </summary>
        private bool m_DispEstimateMonth = true;
        /// <summary>
        /// 営業期数（工事年度）
        /// </summary>
        private int m_Period = 0;
        /// <summary>
        /// 表示位置
        /// </summary>
        private Point m_InitPoint = Point.Empty;
        /// <summary>
        /// 呼出元の処理番号
        /// </summary>
        private int m_ProcessNo = 0;
        /// <summary>
        /// 呼出元のタブ番号
        /// </summary>
        private int m_ProcessTabCnt = 0;
        /// <summary>
        /// 終了区分
        /// </summary>
        private DialogResult m_EndStatus = DialogResult.Cancel;
        /// <summary>
        /// 全データ対象（期を指定しない）
        /// </summary>
        private bool m_AllData = false;
        /// <summary>
        /// 見積提出月（yyyy/MM）
        /// </summary>
        private string m_EstimateMonth = string.Empty;
        /// <summary>
        /// 発注者
        /// </summary>
        private string m_Orderer = string.Empty;
        /// <summary>
        /// 工事名称
        /// </summary>
        private string m_ConstructionName = string.Empty;
        #endregion

        #region プロパティ
        /// <summary>
        /// 期（年度）指定の表示有無
        /// </summary>
        public bool DispPeriod
        {
            get { return m_DispPeriod; }
            set { m_DispPeriod = value; }
        }
        /// <summary>
        /// 見積提出月指定の表示有無
        /// </summary>
        public bool DispEstimateMonth
        {
            get { return m_DispEstimateMonth; }
            set { m_DispEstimateMonth = value; }
        }
        /// <summary>
        /// 営業期数（工事年度）
        /// </summary>
        public int Period
        {
            get { return m_Period; }
            set { m_Period = value; }
        }
        /// <summary>
        /// 表示位置
        /// </summary>
        public Point InitPoint
        {
            get { return m_InitPoint; }
            set { m_InitPoint = value; }
        }
        /// <summary>
        /// 呼出元の処理番号
        /// </summary>
        public int ProcessNo
        {
            get { return m_ProcessNo; }
            set { m_ProcessNo = value; }
        }
        /// <summary>
        /// 呼出元のタブ番号
        /// </summary>
        public int ProcessTabCnt
        {
            get { return m_ProcessTabCnt; }
            set { m_ProcessTabCnt = value; }
        }
        /// <summary>
        /// 終了区分：OK＝検索、Cancel＝中止
        /// </summary>
        public DialogResult EndStatus
        {
            get { return m_EndStatus; }
        }
        /// <summary>
        /// 全データ対象（期を指定しない）
        /// </summary>
        public bool AllData
        {
            get { return m_AllData; }
        }
        /// <summary>
        /// 見積提出月（yyyy/MM、未指定は空）
        /// </summary>
        public string EstimateMonth
        {
            get { return m_EstimateMonth; }
        }
        /// <summary>
        /// 発注者（部分一致）
        /// </summary>
        public string Orderer
        {
            get { return m_Orderer; }
        }
        /// <summary>
        /// 工事名称（部分一致）
        /// </summary>
        public string ConstructionName
        {
            get { return m_ConstructionName; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmConstrSerarch()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmConstrSerarch_Load(object sender, EventArgs e)
        {
            try
            {
                // EndStatus is reset so that closing with the window's close box or Escape reports
                // Cancel, even if the form was shown before.
                m_EndStatus = DialogResult.Cancel;
                // Point.Empty is (0,0), so a requested position at the screen origin counts as
                // unset and the form is centered instead.
                if (m_InitPoint != Point.Empty)
                {
                    Location = m_InitPoint;
                }
                else
                {
                    CenterToScreen();
                }

                // The label, the numeric box, the unit label and the all-data check box share one
                // visibility flag.
                lblPeriod.Visible = m_DispPeriod;
                numPeriod.Visible = m_DispPeriod;
                lblPeriodUnit.Visible = m_DispPeriod;
                chkAllData.Visible = m_DispPeriod;
                if (m_DispPeriod)
                {
                    lblPeriod.Text = CommonMotions.GetYearTitle(true);
                    lblPeriodUnit.Text = CommonMotions.GetYearTitle(false);
                    int min = 0, max = 0;
                    CommonMotions.GetPeriodYearMinMax(ref min, ref max);
                    // NumericUpDown rejects a Value outside Minimum and Maximum, so the range is
                    // widened to include Period before Value is assigned. For example, with min
                    // 40, max 45 and Period 38, the range becomes 38 to 45.
                    numPeriod.Maximum = Math.Max(max, m_Period);
                    numPeriod.Minimum = Math.Min(min, m_Period);
                    numPeriod.Value = m_Period;
                }

                lblEstimateMonth.Visible = m_DispEstimateMonth;
                txtEstimateMonth.Visible = m_DispEstimateMonth;
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the form still opens with whatever setup was
                // reached.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void chkAllData_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the box keeps its value. Search still reads it into Period while all data
            // is checked.
            numPeriod.Enabled = !chkAllData.Checked;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // When the month field is hidden, any text in it is ignored and the month is left
            // empty.
            string month = m_DispEstimateMonth ? txtEstimateMonth.Text.Trim() : string.Empty;
            DateTime monthDate;
            if (month.Length > 0)
            {
                // The invariant culture makes '/' a literal slash. "2024/4" matches "yyyy/M", and
                // "202404" matches "yyyyMM". Both are normalized below to "2024/04".
                if (!DateTime.TryParseExact(month, new string[] { "yyyy/MM", "yyyy/M", "yyyyMM" },
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out monthDate))
                {
                    MessageBox.Show("見積提出月は「2024/04」の形で入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtEstimateMonth.Focus();
                    return;
                }
                month = monthDate.ToString("yyyy/MM", CultureInfo.InvariantCulture);
            }

            // AllData can be true only when the period controls were shown.
            m_AllData = m_DispPeriod && chkAllData.Checked;
            if (m_DispPeriod)
            {
                // Period is updated only when the period controls were shown. Otherwise the
                // caller's value stays as it was.
                m_Period = (int)numPeriod.Value;
            }
            m_EstimateMonth = month;
            // Orderer and name are trimmed, so blank input gives an empty string.
            m_Orderer = txtOrderer.Text.Trim();
            m_ConstructionName = txtConstrName.Text.Trim();
            // EndStatus is the result the caller should read. Closing a modal form with Close
            // makes ShowDialog return Cancel even after a search.
            m_EndStatus = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Escape also ends up here, because btnCancel is the form's CancelButton.
            m_EndStatus = DialogResult.Cancel;
            Close();
        }
        #endregion
    }
}
