/*
 * Declares designer-held fields of the subcontractor form, including the grids, radio button and
 * combo its event handlers use, and disposes the designer's component container along with the
 * form.
 */
using ProcessManagement.DB;
namespace ProcessManagement.Forms.Master
{
    partial class FrmSubContractor
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvMaster;
        private System.Windows.Forms.RadioButton rdbPoint1;
        private System.Windows.Forms.ComboBox cmbCorporateStatus;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvJobItem;
        private ProcessManagement.Forms.CustomControls.DataGridViewEX dgvJobLink;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on explicit disposal and only when the container
            // exists; the base form is disposed in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
