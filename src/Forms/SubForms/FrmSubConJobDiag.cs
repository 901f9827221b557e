/*
 * Lists the active subcontractor companies and lets the user choose one. When a job category code
 * is set, only companies linked to that category are listed. On Load, the company master is read
 * in display order and, if JobCateCode is nonzero, filtered against the company–category link
 * table. The result is kept in m_DispList and copied row for row into the grid. The select button
 * or a double-click takes the company at the current row's index from m_DispList, sets EndButton
 * to OK and closes; the end button closes with Cancel.
 */
#region Using ディレクティブ

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using log4net;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;

#endregion

namespace ProcessManagement.Forms.SubForms
{
    /// <summary>
    /// 外注施工者選択
    /// 協力会社を一覧し、職種が指定されたときはその職種に登録された協力会社だけを示す。
    /// </summary>
    public partial class FrmSubConJobDiag : Form
    {
        #region メンバー変数
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 工事番号
        /// </summary>
        private int m_ConstructionCode = 0;
        /// <summary>
        /// 職種コード（0：全職種）
        /// </summary>
        private int m_JobCateCode = 0;
        /// <summary>
        /// 選択した協力会社
        /// </summary>
        private SubContractorMaster m_SelectData = new SubContractorMaster();
        /// <summary>
        /// 終了ボタン区分
        /// </summary>
        private DialogResult m_EndButton = DialogResult.Cancel;
        /// <summary>
        /// 表示中の協力会社
        /// </summary>
        private List<SubContractorMaster> m_DispList = new List<SubContractorMaster>();
        #endregion

        #region プロパティ
        /// <summary>
        /// 工事番号
        /// </summary>
        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }
        /// <summary>
        /// 職種コード
        /// </summary>
        public int JobCateCode
        {
            get { return m_JobCateCode; }
            set { m_JobCateCode = value; }
        }
        /// <summary>
        /// 選択した協力会社
        /// </summary>
        public SubContractorMaster SelectData
        {
            // This stays the instance created with the form unless a row is chosen, so the caller
            // checks EndButton first.
            get { return m_SelectData; }
        }
        /// <summary>
        /// 終了ボタン区分：OK＝選択、Cancel＝中止
        /// </summary>
        public DialogResult EndButton
        {
            // The form sets this field instead of DialogResult, so the caller reads it after the
            // form has closed.
            get { return m_EndButton; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmSubConJobDiag()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmSubConJobDiag_Load(object sender, EventArgs e)
        {
            // Both accessors are created outside the try so that the finally block can close them
            // whatever happens.
            IOMSubContractor subDB = new IOMSubContractor();
            IOMSubContractorJobLink linkDB = new IOMSubContractorJobLink();
            try
            {
                // This is reset on every load, so closing with the title bar button counts as
                // Cancel.
                m_EndButton = DialogResult.Cancel;

                List<SubContractorMaster> masterList = new List<SubContractorMaster>();
                // Only rows with DeleteFlg 0 are read, ordered by DisplayOrder and then
                // CompanyCode; this order becomes the grid's row order.
                subDB.SelectAction(" Where DeleteFlg = 0 Order By DisplayOrder, CompanyCode", ref masterList, true);

                // 職種の指定があれば、その職種に登録された協力会社に絞る
                m_DispList = masterList;
                // Zero means all categories, so the full master list is shown unfiltered.
                if (m_JobCateCode != 0)
                {
                    List<SubContractorJobLink> links = new List<SubContractorJobLink>();
                    linkDB.SelectAction(" Order By CompanyCode", ref links, true);
                    // A company stays if any link row pairs its CompanyCode with the requested
                    // category. For example, with category 3 and links (A,3) and (B,5), only A is
                    // kept. A company with no links never appears, and FindAll keeps the master
                    // order.
                    m_DispList = masterList.FindAll(x => links.Exists(l => l.CompanyCode == x.CompanyCode && l.JobCategoryCode == m_JobCateCode));
                }

                // Rows are added in m_DispList order and the columns are not sortable, so each
                // row's index is its position in m_DispList; btnSelect_Click relies on this.
                dgvMaster.Rows.Clear();
                foreach (SubContractorMaster rec in m_DispList)
                {
                    dgvMaster.Rows.Add(rec.CompanyCode, rec.CompanyName, rec.PhoneNumber);
                }
            }
            catch (Exception ex)
            {
                // If loading fails, the grid may be empty or partly filled; the error is logged
                // and the form still opens.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                subDB.close();
                subDB = null;
                linkDB.close();
                linkDB = null;
            }
        }

        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the column header was double-clicked, which is ignored.
            if (e.RowIndex < 0) return;
            btnSelect_Click(sender, e);
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            // This guards against having no current row and against a row index beyond m_DispList.
            if (dgvMaster.CurrentRow == null || dgvMaster.CurrentRow.Index >= m_DispList.Count)
            {
                MessageBox.Show("協力会社を選択してください。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The row index maps directly to the filtered list, not to the full master.
            m_SelectData = m_DispList[dgvMaster.CurrentRow.Index];
            m_EndButton = DialogResult.OK;
            Close();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            // SelectData is left untouched, so only EndButton tells the caller that nothing was
            // chosen.
            m_EndButton = DialogResult.Cancel;
            Close();
        }
        #endregion
    }
}
