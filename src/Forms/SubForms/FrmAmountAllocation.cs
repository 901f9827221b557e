/*
 * Shows how an estimate's amount is split among the parties who bear it, one grid row per party,
 * with the sum in a total label. The form places itself so that its bottom-right corner sits on
 * LocationPoint. Assigning AmountList redraws the grid at once, and Load draws it again, so the
 * list may be set before or after the form is shown. Errors raised while drawing are logged and
 * not shown to the user.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;

namespace ProcessManagement.Forms.SubForms
{
    /// <summary>
    /// 積算見積の負担（企業振分）金額一覧
    /// </summary>
    public partial class FrmAmountAllocation : Form
    {
        /// <summary>ロガー</summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>一覧の列</summary>
        private enum GridColumn
        {
            Name = 0,       // 負担先
            Amount,         // 金額
        }

        /// <summary>
        /// Point that the form's bottom-right corner is aligned to. It is read only in Load, so it
        /// must be set before the form is shown.
        /// </summary>
        private Point m_LocationPoint = new Point(0, 0);
        private List<AmountAllocation> m_AmountList = new List<AmountAllocation>();

        /// <summary>
        /// 表示位置（この点に画面の右下を合わせる）
        /// </summary>
        public Point LocationPoint
        {
            get { return m_LocationPoint; }
            set { m_LocationPoint = value; }
        }

        /// <summary>
        /// 負担金額一覧（設定すると表示しなおす）
        /// </summary>
        public List<AmountAllocation> AmountList
        {
            get { return m_AmountList; }
            set
            {
                // A null list makes the loop in DispAmountList throw. That error is caught and
                // logged after the rows have been cleared.
                m_AmountList = value;
                DispAmountList();
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmAmountAllocation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// フォームロード
        /// </summary>
        private void FrmAmountAllocation_Load(object sender, EventArgs e)
        {
            // Subtracting the form's size makes the point the bottom-right corner. For example,
            // point (800,600) with a 300x200 form gives Location (500,400).
            this.Location = new Point(m_LocationPoint.X - this.Width, m_LocationPoint.Y - this.Height);
            DispAmountList();
        }

        /// <summary>
        /// 負担金額の表示
        /// </summary>
        private void DispAmountList()
        {
            try
            {
                // Clearing first keeps repeated calls from appending a second copy of the rows.
                dgvAmount.Rows.Clear();
                double dTotal = 0;
                foreach (AmountAllocation item in m_AmountList)
                {
                    int iRow = dgvAmount.Rows.Add();
                    dgvAmount.Rows[iRow].Cells[(int)GridColumn.Name].Value = item.Name;
                    dgvAmount.Rows[iRow].Cells[(int)GridColumn.Amount].Value = item.Amount.ToString("#,0");
                    // The total adds the raw doubles, not the rounded display text, so it can
                    // differ from the sum of the shown values. For example, 1.4 and 1.4 each show
                    // "1", but the total 2.8 shows "3".
                    dTotal += item.Amount;
                }
                lblTotal.Text = dTotal.ToString("#,0");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
