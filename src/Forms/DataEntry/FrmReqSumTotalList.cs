/*
 * Shows per-company payment totals for one target month and labour kind in a read-only grid, and
 * writes the same summary to a CSV file. Both values must be set through the properties before the
 * form loads. On Load they are written into the header labels, then DispData builds its query
 * through ClsReqSumTotalListOutput, reads rows through IOPaymentDataDetail, and fills the grid and
 * the tax-included total. The CSV button asks FrmSaveFilePath for a folder and passes it to
 * OutputCsv, which lets ClsReqSumTotalListOutput write the file.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.SubForms;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 会社集計一覧画面
    /// 対象月・労務区分の業者ごとの支払合計を表示し、仕訳データ（CSV）を出力する。
    /// </summary>
    public partial class FrmReqSumTotalList : Form
    {
        #region 定義
        /// <summary>
        /// log4net出力用クラス　クラス名表示用
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 取得データの列（ClsReqSumTotalListOutputのSQLの並び）
        /// </summary>
        private enum GetData
        {
            /// <summary>
            /// Positions follow the query's select list, not the grid. TaxIn is third here but
            /// fifth in the grid, so each record is mapped field by field rather than copied in
            /// order.
            /// </summary>
            CompanyCode = 0,
            CompanyName,
            TaxIn,
            PayValue,
            TaxValue,
            CnstrPrice,
            PayPlansDate,
        }
        #endregion

        #region メンバー変数
        /// <summary>
        /// 対象年月（yyyyMM）
        /// </summary>
        private int m_TargetMonth = 0;
        /// <summary>
        /// 労務区分（0：職工業者、1：手間業者）
        /// </summary>
        private int m_Labourkind = 0;
        #endregion

        #region プロパティ
        /// <summary>
        /// 対象年月（yyyyMM）
        /// </summary>
        public int TargetMonth
        {
            // Load reads this once, so it must be set before the form is shown; setting it later
            // does not refresh the grid or the labels.
            get { return m_TargetMonth; }
            set { m_TargetMonth = value; }
        }
        /// <summary>
        /// 労務区分（0：職工業者、1：手間業者）
        /// </summary>
        public int Labourkind
        {
            // Any value other than 1 is shown as 業者 in the label and the file name, while the
            // query receives the raw value.
            get { return m_Labourkind; }
            set { m_Labourkind = value; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmReqSumTotalList()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmReqSumTotalList_Load(object sender, EventArgs e)
        {
            // Integer division splits the yyyyMM value: value / 100 gives the year and value % 100
            // gives the month. A month below ten is therefore shown with a single digit.
            lblTargetMonth.Text = string.Format("{0}年{1}月", m_TargetMonth / 100, m_TargetMonth % 100);
            lblLabourkind.Text = (m_Labourkind == 1) ? "手間" : "業者";
            DispData();
        }

        private void btnCsvOutput_Click(object sender, EventArgs e)
        {
            using (FrmSaveFilePath frmPath = new FrmSaveFilePath())
            {
                // Whether to go on is decided by the dialog's EndButton property, not by the
                // ShowDialog return value; anything but OK leaves without writing.
                frmPath.ShowDialog(this);
                if (frmPath.EndButton != DialogResult.OK) return;
                OutputCsv(frmPath.SelectPath);
            }
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region 処理
        /// <summary>
        /// 業者ごとの支払合計を一覧に表示する
        /// </summary>
        private void DispData()
        {
            IOPaymentDataDetail ioPay = new IOPaymentDataDetail();
            try
            {
                // Rows are cleared before the query, so a failed read leaves an empty grid, while
                // lblTotal and the export button keep their earlier state.
                dgvData.Rows.Clear();
                ClsReqSumTotalListOutput output = new ClsReqSumTotalListOutput();
                output.TargetMonth = m_TargetMonth;
                output.Labourkind = m_Labourkind;
                StringBuilder strSQL = new StringBuilder();
                output.CreateSQL(ref strSQL);

                ArrayList arList = new ArrayList();
                // ExecuteReader fills arList with one object[] per row. On false the method
                // returns, and the finally block still closes the accessor.
                if (!ioPay.ExecuteReader(strSQL.ToString(), ref arList, true))
                {
                    return;
                }
                long lTotal = 0;
                foreach (object[] objRec in arList)
                {
                    dgvData.Rows.Add(CommonMotions.cnvInt(objRec[(int)GetData.CompanyCode]),
                                     CommonMotions.cnvString(objRec[(int)GetData.CompanyName]),
                                     CommonMotions.cnvLong(objRec[(int)GetData.PayValue]).ToString("#,0"),
                                     CommonMotions.cnvLong(objRec[(int)GetData.TaxValue]).ToString("#,0"),
                                     CommonMotions.cnvLong(objRec[(int)GetData.TaxIn]).ToString("#,0"),
                                     CommonMotions.cnvLong(objRec[(int)GetData.CnstrPrice]).ToString("#,0"),
                                     CommonMotions.cnvDate(objRec[(int)GetData.PayPlansDate]).ToShortDateString());
                    // The total adds up the tax-included amount, not the pre-tax pay value, and
                    // reads it again from the raw record rather than from the formatted cell text.
                    lTotal += CommonMotions.cnvLong(objRec[(int)GetData.TaxIn]);
                }
                lblTotal.Text = string.Format("{0} 円", lTotal.ToString("#,0"));
                // Export is enabled only when at least one row came back and is disabled for an
                // empty month.
                btnCsvOutput.Enabled = (arList.Count > 0);
            }
            catch (Exception ex)
            {
                // An exception is only logged; the user sees no message and the grid may be left
                // partly filled.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                ioPay.close();
                ioPay = null;
            }
        }

        /// <summary>
        /// 業者ごとの支払合計の仕訳データを指定フォルダに出力する
        /// </summary>
        /// <param name="csvPath">保存先フォルダ</param>
        private void OutputCsv(string csvPath)
        {
            ClsReqSumTotalListOutput output = new ClsReqSumTotalListOutput();
            output.TargetMonth = m_TargetMonth;
            output.Labourkind = m_Labourkind;
            // The name carries the raw yyyyMM value and the kind label, so exporting the same
            // month and kind again produces the same file name in that folder.
            string strFileName = string.Format("支払集計{0}_{1}.csv", m_TargetMonth, (m_Labourkind == 1) ? "手間" : "業者");
            // OutPutData is given only the two properties and the path, so the file content comes
            // from its own read of the data, not from the grid rows shown here.
            output.OutPutData(csvPath, strFileName);
            MessageBox.Show(string.Format("{0}を出力しました。", strFileName), "CSV出力", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
    }
}
