/*
 * Lets the user pick a vehicle from the full vehicle master and returns only its code through
 * VehicleCode, with EndButton set to OK. The load handler reads all vehicles into m_VehicleList
 * and adds one grid row per record, in list order. Selecting by button or double-click maps the
 * current row index back into that list and closes. Ending leaves EndButton at Cancel and
 * VehicleCode at 0.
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
    /// 車両選択画面
    /// 車両マスタから車両を選び、VehicleCodeで返す。
    /// </summary>
    public partial class FrmVehicleSelector : Form
    {
        #region メンバー変数
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 車両マスタ
        /// </summary>
        private List<VehicleMaster> m_VehicleList = new List<VehicleMaster>();
        /// <summary>
        /// 選択車両コード
        /// </summary>
        private int m_VehicleCode = 0;
        /// <summary>
        /// 終了ボタン区分
        /// </summary>
        private DialogResult m_EndButton = DialogResult.Cancel;
        #endregion

        #region プロパティ
        /// <summary>
        /// 選択車両コード
        /// </summary>
        public int VehicleCode
        {
            get { return m_VehicleCode; }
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
        public FrmVehicleSelector()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmVehicleSelector_Load(object sender, EventArgs e)
        {
            IOMVehicle vehicleDB = new IOMVehicle();
            try
            {
                // Reset on each load, so a dialog closed without a selection reports Cancel.
                m_EndButton = DialogResult.Cancel;
                m_VehicleList.Clear();
                // Unlike the supplier dialog, no delete-flag filter is applied, so every vehicle
                // row is listed.
                vehicleDB.SelectAction(" Order By DisplayOrder, VehicleCode", ref m_VehicleList, true);

                dgvMaster.Rows.Clear();
                foreach (VehicleMaster rec in m_VehicleList)
                {
                    // Rows are added in list order and there is no filtering or sorting, so grid
                    // row N stays m_VehicleList[N].
                    dgvMaster.Rows.Add(rec.VehicleCode, rec.VehicleName, rec.RegistrationNumber);
                }
            }
            catch (Exception ex)
            {
                // Only logged; the dialog still opens, with whatever rows were loaded.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Runs in finally so the database object is closed on both success and failure.
                vehicleDB.close();
                vehicleDB = null;
            }
        }

        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores double-clicks on the column header, where RowIndex is -1.
            if (e.RowIndex < 0) return;
            btnSelect_Click(sender, e);
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Only a missing current row is rejected here; the index is trusted to match the list.
            if (dgvMaster.CurrentRow == null)
            {
                MessageBox.Show("車両を選択してください。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Keeps only the code, not the whole record. For example, selecting row 2 returns
            // m_VehicleList[2].VehicleCode.
            m_VehicleCode = m_VehicleList[dgvMaster.CurrentRow.Index].VehicleCode;
            m_EndButton = DialogResult.OK;
            Close();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            m_EndButton = DialogResult.Cancel;
            Close();
        }
        #endregion
    }
}
