/*
 * Lets the user pick one supplier from the non-deleted supplier master and returns it through
 * SelectData, with EndButton set to OK. On load the master rows are read once into m_MasterList.
 * Each change to the search text rebuilds m_DispList from that list and refills the grid, so grid
 * row N is always m_DispList[N]. The select button and a row double-click both store that record
 * and close the form. The end button and Esc (the form's CancelButton) close it with EndButton
 * left at Cancel, so callers must check EndButton before using SelectData.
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
    /// 取引先選択画面
    /// 取引先マスタから取引先を選び、SelectDataで返す。
    /// </summary>
    public partial class FrmSuppliersDiag : Form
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
        /// 選択取引先
        /// </summary>
        private SuppliersMaster m_SelectData = new SuppliersMaster();
        /// <summary>
        /// 終了ボタン区分
        /// </summary>
        private DialogResult m_EndButton = DialogResult.Cancel;
        /// <summary>
        /// 取引先マスタ
        /// </summary>
        private List<SuppliersMaster> m_MasterList = new List<SuppliersMaster>();
        /// <summary>
        /// 表示中の取引先
        /// </summary>
        private List<SuppliersMaster> m_DispList = new List<SuppliersMaster>();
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
        /// 選択取引先
        /// </summary>
        public SuppliersMaster SelectData
        {
            get { return m_SelectData; }
        }
        /// <summary>
        /// 終了ボタン区分：OK＝選択、Cancel＝中止
        /// </summary>
        public DialogResult EndButton
        {
            get { return m_EndButton; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmSuppliersDiag()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmSuppliersDiag_Load(object sender, EventArgs e)
        {
            IOMSuppliers supDB = new IOMSuppliers();
            try
            {
                // Reset on every load, so closing without a selection reports Cancel.
                m_EndButton = DialogResult.Cancel;
                m_MasterList.Clear();
                // Leaves out rows flagged as deleted and sorts by display order, then by code. The
                // grid never re-sorts them.
                supDB.SelectAction(" Where DeleteFlg = 0 Order By DisplayOrder, SuppliersCode", ref m_MasterList, true);
                DispGrid();
            }
            catch (Exception ex)
            {
                // Failures are only logged. The dialog still opens, with an empty or partly filled
                // grid.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Closed in finally so the database object is released even when the read throws.
                supDB.close();
                supDB = null;
            }
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            DispGrid();
        }

        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header double-click, which must not count as a selection.
            if (e.RowIndex < 0) return;
            // Reuses the button path, so a double-click gets the same checks and result.
            btnSelect_Click(sender, e);
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Besides a missing current row, this also rejects an index past the end of
            // m_DispList, so the lookup below cannot go out of range.
            if (dgvMaster.CurrentRow == null || dgvMaster.CurrentRow.Index >= m_DispList.Count)
            {
                MessageBox.Show("取引先を選択してください。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The index maps straight into m_DispList because DispGrid adds rows in list order and
            // every column is NotSortable.
            m_SelectData = m_DispList[dgvMaster.CurrentRow.Index];
            m_EndButton = DialogResult.OK;
            Close();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            m_EndButton = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 名称で絞り込んで一覧を表示する
        /// </summary>
        private void DispGrid()
        {
            try
            {
                // Trimmed, so text made only of spaces counts as empty and shows every supplier.
                string word = txtSearch.Text.Trim();
                // An empty word keeps all rows. Otherwise a record stays if either name contains
                // the word as a substring. For example, "建設" matches a record whose SuppliersName2
                // holds it even if SuppliersName1 does not.
                m_DispList = m_MasterList.FindAll(x =>
                    word.Length == 0 || x.SuppliersName1.Contains(word) || x.SuppliersName2.Contains(word));

                // Cleared first so the rows match the new m_DispList one for one.
                dgvMaster.Rows.Clear();
                foreach (SuppliersMaster rec in m_DispList)
                {
                    // The two name parts are shown in one column, joined by a single space.
                    dgvMaster.Rows.Add(rec.SuppliersCode, rec.SuppliersName1 + " " + rec.SuppliersName2, rec.PhoneNumber);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
    }
}
