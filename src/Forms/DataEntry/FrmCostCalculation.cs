/*
 * A dialog that works out three overhead amounts from base costs and rates the caller sets as
 * properties before showing it, lists them in a grid and lets the user override each adopted rate.
 * Load fills the header labels and adds one grid row per item, then CalcDisplay computes the rows
 * in a fixed order, because each row's base includes the amounts of the rows above it. Editing an
 * adopted rate stores it in the matching EditValue field and reruns the whole calculation. After
 * the dialog closes, the caller reads EndButton, the EditValue rates, the difference rate and the
 * three amount properties.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using log4net;
using ProcessManagement.Common;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 共通仮設計算書（共通仮設費・現場管理費・一般管理費の率と金額）
    /// </summary>
    public partial class FrmCostCalculation : Form
    {
        /// <summary>ロガー</summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>計算行</summary>
        private enum CalcRow
        {
            /// <summary>
            /// These values are the grid row indexes and also index m_Amount and s_RowName, so all
            /// three must stay in the same order.
            /// </summary>
            CommonTemp = 0,             // 共通仮設費
            FieldManage,                // 現場管理費
            UsualManage,                // 一般管理費
        }

        /// <summary>計算グリッドの列</summary>
        private enum CalcColumn
        {
            /// <summary>
            /// These values are the grid column indexes and must match the order in which the
            /// designer adds Column1 to Column7.
            /// </summary>
            Name = 0,                   // 項目
            BaseValue,                  // 対象額
            CalcRate,                   // 算出率
            HighRate,                   // 上限率
            LowRate,                    // 下限率
            ExecRate,                   // 採用率
            Amount,                     // 金額
        }

        /// <summary>
        /// The row labels are in CalcRow order, and Load adds one grid row per entry.
        /// </summary>
        private static string[] s_RowName = { "共通仮設費", "現場管理費", "一般管理費" };

        #region 変数・プロパティ
        private int m_ConstructionCode = 0;
        private int m_ExecNo = 0;
        private double m_ConstructionTimes = 0;
        private double m_Value1 = 0;
        private double m_Value2 = 0;
        private double m_Value3 = 0;
        private double m_Value4 = 0;
        /// <summary>
        /// A nonzero rate set by the caller in EditValue2 to EditValue4 is kept as the adopted
        /// rate; zero means the computed rate is used instead.
        /// </summary>
        private double m_EditValue1 = 0;
        private double m_EditValue2 = 0;
        private double m_EditValue3 = 0;
        private double m_EditValue4 = 0;
        private double m_EditValue5 = 0;
        /// <summary>
        /// Holds the amount for each CalcRow index, written only by SetRow and read both by later
        /// rows in CalcDisplay and by the amount properties.
        /// </summary>
        private double[] m_Amount = new double[3];
        /// <summary>
        /// Starts as Cancel, so closing the form any way other than the confirm button reports
        /// Cancel.
        /// </summary>
        private DialogResult m_EndButton = DialogResult.Cancel;

        /// <summary>工事コード</summary>
        public int ConstructionCode { get { return m_ConstructionCode; } set { m_ConstructionCode = value; } }
        /// <summary>計算区分（0:新設工事、1:修繕工事）</summary>
        public int ExecNo { get { return m_ExecNo; } set { m_ExecNo = value; } }
        /// <summary>工期</summary>
        public double ConstructionTimes { get { return m_ConstructionTimes; } set { m_ConstructionTimes = value; } }
        /// <summary>直接工事費（外注費＋自社施工費）</summary>
        public double Value1 { get { return m_Value1; } set { m_Value1 = value; } }
        /// <summary>積み上げ共通仮設費</summary>
        public double Value2 { get { return m_Value2; } set { m_Value2 = value; } }
        /// <summary>積み上げ現場管理費</summary>
        public double Value3 { get { return m_Value3; } set { m_Value3 = value; } }
        /// <summary>発生材処分費等</summary>
        public double Value4 { get { return m_Value4; } set { m_Value4 = value; } }
        /// <summary>発注予定金額</summary>
        public double EditValue1 { get { return m_EditValue1; } set { m_EditValue1 = value; } }
        /// <summary>共通仮設費率（％）</summary>
        public double EditValue2 { get { return m_EditValue2; } set { m_EditValue2 = value; } }
        /// <summary>現場管理費率（％）</summary>
        public double EditValue3 { get { return m_EditValue3; } set { m_EditValue3 = value; } }
        /// <summary>一般管理費率（％）</summary>
        public double EditValue4 { get { return m_EditValue4; } set { m_EditValue4 = value; } }
        /// <summary>工事価格と発注予定金額の差異率（％）</summary>
        public double EditValue5 { get { return m_EditValue5; } set { m_EditValue5 = value; } }
        /// <summary>共通仮設費</summary>
        public double CommonTempValue { get { return m_Amount[(int)CalcRow.CommonTemp]; } }
        /// <summary>現場管理費</summary>
        public double FieldManageValue { get { return m_Amount[(int)CalcRow.FieldManage]; } }
        /// <summary>一般管理費</summary>
        public double UsualManageValue { get { return m_Amount[(int)CalcRow.UsualManage]; } }
        /// <summary>終了ボタン（確定:OK）</summary>
        public DialogResult EndButton { get { return m_EndButton; } }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmCostCalculation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// フォームロード
        /// </summary>
        private void FrmCostCalculation_Load(object sender, EventArgs e)
        {
            try
            {
                lblConstructionCode.Text = CommonMotions.cnvStringCodeFromInt(m_ConstructionCode, "-", 8);
                lblConstructionTimes.Text = m_ConstructionTimes.ToString("#,0.00");
                lblPriceValue.Text = m_EditValue1.ToString("#,0");
                // The rows must exist before CalcDisplay runs, because SetRow writes to them by
                // index.
                dgvCalc.Rows.Clear();
                for (int i = 0; i < s_RowName.Length; i++)
                {
                    dgvCalc.Rows.Add();
                    dgvCalc.Rows[i].Cells[(int)CalcColumn.Name].Value = s_RowName[i];
                }
                CalcDisplay();
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the form stays open with whatever was filled in
                // before the failure.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 率と金額を計算して表示する（採用率が0の項目は算出値を採用する）
        /// </summary>
        private void CalcDisplay()
        {
            double cal = 0, high = 0, low = 0, exec = 0;

            // 共通仮設費：直接工事費に対する率
            double dBase = m_Value1;
            ClsCostCulculation.CalcCommonTempType1(m_ExecNo, dBase, m_ConstructionTimes, ref cal, ref high, ref low, ref exec);
            // A rate of exactly zero cannot be kept: it is replaced by the computed adopted rate
            // rounded to two places.
            if (m_EditValue2 == 0) m_EditValue2 = Math.Round(exec, 2);
            SetRow(CalcRow.CommonTemp, dBase, cal, high, low, m_EditValue2);

            // 現場管理費：純工事費（直接工事費＋共通仮設費＋積み上げ共通仮設費）に対する率
            dBase += m_Amount[(int)CalcRow.CommonTemp] + m_Value2;
            // The base now includes the common temporary amount that SetRow has just stored. For
            // example, with Value1 at 10,000,000, a rate of 5.00 and Value2 at 200,000, the base
            // is 10,000,000 + 500,000 + 200,000 = 10,700,000.
            cal = high = low = exec = 0;
            ClsCostCulculation.CalcFieldManageType1(m_ExecNo, dBase, m_ConstructionTimes, ref cal, ref high, ref low, ref exec);
            if (m_EditValue3 == 0) m_EditValue3 = Math.Round(exec, 2);
            SetRow(CalcRow.FieldManage, dBase, cal, high, low, m_EditValue3);

            // 一般管理費：工事原価（純工事費＋現場管理費＋積み上げ現場管理費）に対する率
            dBase += m_Amount[(int)CalcRow.FieldManage] + m_Value3;
            cal = 0;
            // No upper or lower rate is returned for this row, so SetRow receives zeros and those
            // cells stay blank.
            ClsCostCulculation.CalcGeneralManage(0, dBase, ref cal);
            if (m_EditValue4 == 0) m_EditValue4 = Math.Round(cal, 2);
            SetRow(CalcRow.UsualManage, dBase, cal, 0, 0, m_EditValue4);

            // 工事価格と差異率
            double dPrice = dBase + m_Amount[(int)CalcRow.UsualManage] + m_Value4;
            // The difference rate is measured against the planned amount. For example, a price of
            // 10,500,000 against 10,000,000 gives 5.00. A planned amount of zero yields 0 to avoid
            // dividing by zero.
            m_EditValue5 = (m_EditValue1 == 0) ? 0 : Math.Round((dPrice - m_EditValue1) / m_EditValue1 * 100, 2);
            lblTotalPrice.Text = dPrice.ToString("#,0");
            lblPercent.Text = m_EditValue5.ToString("0.00");
        }

        /// <summary>
        /// 計算行の表示と金額の算出
        /// </summary>
        private void SetRow(CalcRow Row, double BaseValue, double CalcRate, double HighRate, double LowRate, double ExecRate)
        {
            // The product is formed in decimal so that, for example, 10,000,000 × 5.00 / 100 gives
            // exactly 500,000 before IntRoundDown is applied. A base or rate outside the decimal
            // range throws here, and the callers' try blocks catch it.
            m_Amount[(int)Row] = CommonMotions.IntRoundDown((double)((decimal)BaseValue * (decimal)ExecRate / 100.0m), 2);
            DataGridViewRow dr = dgvCalc.Rows[(int)Row];
            dr.Cells[(int)CalcColumn.BaseValue].Value = BaseValue.ToString("#,0");
            dr.Cells[(int)CalcColumn.CalcRate].Value = CalcRate.ToString("0.00");
            // A zero upper or lower rate is shown as an empty cell rather than 0.00.
            dr.Cells[(int)CalcColumn.HighRate].Value = (HighRate == 0) ? "" : HighRate.ToString("0.00");
            dr.Cells[(int)CalcColumn.LowRate].Value = (LowRate == 0) ? "" : LowRate.ToString("0.00");
            dr.Cells[(int)CalcColumn.ExecRate].Value = ExecRate.ToString("0.00");
            dr.Cells[(int)CalcColumn.Amount].Value = m_Amount[(int)Row].ToString("#,0");
        }

        /// <summary>
        /// 採用率の入力後に計算しなおす
        /// </summary>
        private void dgvCalc_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only the adopted rate column is editable, since the other columns are read-only.
                // This check still skips any other edit event.
                if (e.ColumnIndex != (int)CalcColumn.ExecRate) return;
                double dRate = CommonMotions.cnvDouble(dgvCalc.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                // The row index maps directly onto CalcRow, and any index with no matching case
                // changes nothing.
                switch ((CalcRow)e.RowIndex)
                {
                    // Entering 0 or a blank value makes CalcDisplay put the computed rate back,
                    // because zero counts as "not set".
                    case CalcRow.CommonTemp: m_EditValue2 = dRate; break;
                    case CalcRow.FieldManage: m_EditValue3 = dRate; break;
                    case CalcRow.UsualManage: m_EditValue4 = dRate; break;
                }
                CalcDisplay();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 確定ボタン
        /// </summary>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            // Records OK before closing, so that the caller can tell a confirmed result from a
            // cancelled one through EndButton.
            m_EndButton = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 終了ボタン
        /// </summary>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            m_EndButton = DialogResult.Cancel;
            this.Close();
        }
    }
}
