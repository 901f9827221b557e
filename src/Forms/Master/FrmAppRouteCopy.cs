/*
 * Copies the approval route rows stored under a source department and approval pair onto a target
 * pair that the user picks. The caller sets DepartmentCode and ApprovalNo before showing the
 * dialog, because Load reads them to label the source and to preselect the approval combo.
 * btnCopy_Click checks the target and asks for confirmation, then calls RouteCopy. RouteCopy reads
 * the source rows, deletes the target rows and inserts re-keyed copies within one transaction.
 * DialogResult becomes OK only after a successful copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.ControlsAction;

namespace ProcessManagement.Forms.Master
{
    /// <summary>
    /// 承認経路複写画面
    /// </summary>
    public partial class FrmAppRouteCopy : Form
    {
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Both source keys stay 0 until the caller assigns them, so they must be set before the
        /// form loads.
        /// </summary>
        private int m_DepartmentCode = 0;
        private int m_ApprovalNo = 0;

        /// <summary>
        /// 複写元の部署コード
        /// </summary>
        public int DepartmentCode
        {
            get { return m_DepartmentCode; }
            set { m_DepartmentCode = value; }
        }

        /// <summary>
        /// 複写元の承認コード
        /// </summary>
        public int ApprovalNo
        {
            get { return m_ApprovalNo; }
            set { m_ApprovalNo = value; }
        }

        public FrmAppRouteCopy()
        {
            InitializeComponent();
        }

        private void FrmAppRouteCopy_Load(object sender, EventArgs e)
        {
            IOMDepartment ioDepartment = new IOMDepartment();
            try
            {
                List<DepartmentMaster> lstDep = new List<DepartmentMaster>();
                ioDepartment.AddParameter("@DeleteFlg", (int)CommonDefine.DeleteFlg.OFF);
                ioDepartment.SelectAction(" Where DeleteFlg = @DeleteFlg Order By DisplayOrder", ref lstDep, true);
                // Only departments whose DeleteFlg is OFF are offered as targets, in DisplayOrder.
                // The projected pairs also drive the source department label below.
                List<KeyValuePair<int, string>> lstCombo = lstDep.Select(x => new KeyValuePair<int, string>(x.DepartmentCode, x.DepartmentString)).ToList();
                ComboBoxAction.InitDataSetCombBox(cmbDepartment, lstCombo, true);
                ComboBoxAction.InitDataSetCombBox(cmbApproval, ClsExcute.AppovalList.ToList(), true);

                // 複写元を表示する
                lblSrcDepartment.Text = lstCombo.FirstOrDefault(x => x.Key == m_DepartmentCode).Value;
                // If the source approval number has no entry in the list, TryGetValue leaves
                // strApproval null and the label shows nothing.
                string strApproval;
                ClsExcute.AppovalList.TryGetValue(m_ApprovalNo, out strApproval);
                lblSrcApproval.Text = strApproval;
                // Preselecting the source approval means that a copy to another department usually
                // needs only the department changed.
                cmbApproval.SelectedValue = m_ApprovalNo;
            }
            catch (Exception ex)
            {
                // Errors here are only logged, and the dialog stays open with whatever was filled
                // before the failure.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ioDepartment.close();
                ioDepartment = null;
            }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            int iDepartment = CommonMotions.cnvInt(cmbDepartment.SelectedValue);
            int iApproval = CommonMotions.cnvInt(cmbApproval.SelectedValue);
            // A value below 1 on either combo counts as no selection.
            if (iDepartment < 1 || iApproval < 1)
            {
                MessageBox.Show("複写先が選択されていません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Copying onto the source pair would delete the very rows being copied and then write
            // them back, so it is refused.
            if (iDepartment == m_DepartmentCode && iApproval == m_ApprovalNo)
            {
                MessageBox.Show("複写元と同じ承認経路です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (MessageBox.Show("承認経路を複写します、複写先の承認経路は置き換えられます。よろしいでしょうか？", "複写確認",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            // RouteCopy shows its own error messages, so a false result just leaves the dialog
            // open for another try.
            if (!RouteCopy(iDepartment, iApproval)) return;

            CommonMotions.EntryEndMessage("承認経路データ", "複写");
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// 複写元の承認経路で複写先の承認経路を置き換えます。
        /// </summary>
        private bool RouteCopy(int DepartmentCode, int ApprovalCode)
        {
            IOMApproval ioApproval = new IOMApproval();
            try
            {
                List<ApprovalMaster> lstRoute = new List<ApprovalMaster>();
                // The source is read with the form's fields, not with the parameters, which name
                // the target.
                if (!ioApproval.SelectAction(ioApproval.CreatePrimarykeyString(m_ApprovalNo, m_DepartmentCode), ref lstRoute, true)) return false;
                // An empty source returns before any delete, so the target route is never cleared
                // by an empty copy.
                if (lstRoute.Count < 1)
                {
                    MessageBox.Show("複写元の承認経路がありません。", "複写エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                ioApproval.connect();
                ioApproval.beginTran();
                // The target rows are deleted first so that the insert fully replaces them. A
                // rollback after a failed insert restores them.
                ioApproval.DeleteAction(ioApproval.CreatePrimarykeyString(ApprovalCode, DepartmentCode), false);
                // The fetched source records are re-keyed in place. For example, rows read for
                // approval 2 and department 10 are inserted as approval 5 and department 20.
                foreach (ApprovalMaster rec in lstRoute)
                {
                    rec.ApprovalCode = ApprovalCode;
                    rec.DepartmentCode = DepartmentCode;
                }
                if (!ioApproval.InsertAction(lstRoute, false))
                {
                    ioApproval.rollback();
                    MessageBox.Show("承認経路の複写に失敗しました。", "複写エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                ioApproval.commit();
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                ioApproval.close();
                ioApproval = null;
            }
        }
    }
}
