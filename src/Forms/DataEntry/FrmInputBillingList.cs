/*
 * Shows one month's manually entered billing detail rows in a grid, together with a yen total. The
 * caller sets TargetDate (yyyyMM) and either CompanyCode or ConstructionCode before the form
 * loads. Load reads these values once: it writes the month label and calls DispData. DispData
 * reads the detail rows, filters them, looks up each row's company name, fills the grid and sums
 * four amounts. Changing the properties after Load has no effect on what is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 手入力請求書の入力一覧
    /// 業者が入力した対象月の請求明細を、会社コードか工事コードで絞って表示する。
    /// </summary>
    public partial class FrmInputBillingList : Form
    {
        #region 定義
        /// <summary>
        /// log4net出力用クラス　クラス名表示用
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region メンバー変数
        /// <summary>
        /// 対象年月（yyyyMM）
        /// </summary>
        private int m_TargetDate = 0;
        /// <summary>
        /// 会社コード
        /// </summary>
        private int m_CompanyCode = 0;
        /// <summary>
        /// 工事コード
        /// </summary>
        private int m_ConstructionCode = 0;
        #endregion

        #region プロパティ
        /// <summary>
        /// 対象年月（yyyyMM）
        /// </summary>
        public int TargetDate
        {
            get { return m_TargetDate; }
            set { m_TargetDate = value; }
        }
        /// <summary>
        /// 会社コード（指定時は会社の請求明細を表示する）
        /// </summary>
        public int CompanyCode
        {
            get { return m_CompanyCode; }
            set { m_CompanyCode = value; }
        }
        /// <summary>
        /// 工事コード（会社コード未指定時は工事の請求明細を表示する）
        /// </summary>
        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmInputBillingList()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmInputBillingList_Load(object sender, EventArgs e)
        {
            // The yyyyMM value is split with /100 for the year and %100 for the month, so the
            // month is not zero-padded.
            lblTargetDate.Text = string.Format("{0}年{1}月", m_TargetDate / 100, m_TargetDate % 100);
            DispData();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region 表示
        /// <summary>
        /// 請求明細を一覧に表示する
        /// </summary>
        private void DispData()
        {
            IOInputBillingDataDetail ioDetail = new IOInputBillingDataDetail();
            IOMSubContractor ioSub = new IOMSubContractor();
            try
            {
                // The grid is cleared first. If the read below fails, the grid stays empty while
                // lblTotal keeps its previous text.
                dgvData.Rows.Clear();
                List<InputBillingDataDetail> lstDetail = new List<InputBillingDataDetail>();
                // A company code narrows the read by key; otherwise the month's rows are read and
                // narrowed to the construction.
                string strWhere = (m_CompanyCode > 0) ? ioDetail.CreatePrimarykeyString(m_CompanyCode, m_TargetDate) : string.Empty;
                // With no company code the query carries only the ordering, so the month and
                // construction filtering happens in memory below.
                if (!ioDetail.SelectAction(strWhere + " Order By CompanyCode, SeqNo, LineCount", ref lstDetail, true))
                {
                    return;
                }

                long lTotal = 0;
                // The month is checked again even after a key read. Only rows with DeleteFlg 0 are
                // kept. The construction code is compared only when CompanyCode is not positive.
                foreach (InputBillingDataDetail rec in lstDetail.Where(x => x.TargetDate == m_TargetDate && x.DeleteFlg == 0
                                                                        && (m_CompanyCode > 0 || x.ConstructionCode == m_ConstructionCode)))
                {
                    SubContractorMaster company = new SubContractorMaster();
                    // The company master is looked up once per row, including rows that repeat a
                    // company code.
                    ioSub.SelectAction(ioSub.CreatePrimarykeyString(rec.CompanyCode), ref company, true);
                    dgvData.Rows.Add(company.CompanyName,
                                     rec.FieldName,
                                     rec.BillPrice.ToString("#,0"),
                                     rec.HighwPrice.ToString("#,0"),
                                     rec.HardwPrice.ToString("#,0"),
                                     rec.IndsWasteTax.ToString("#,0"),
                                     rec.Note);
                    lTotal += rec.BillPrice + rec.HighwPrice + rec.HardwPrice + rec.IndsWasteTax;
                }
                lblTotal.Text = string.Format("{0} 円", lTotal.ToString("#,0"));
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the grid may hold the rows added before the failure.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            finally
            {
                // Both accessors are closed on every path, including the early return after a
                // failed read.
                ioDetail.close();
                ioDetail = null;
                ioSub.close();
                ioSub = null;
            }
        }
        #endregion
    }
}
