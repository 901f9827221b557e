/*
 * Lets the user pick qualifications from one master table. In that table, rows with QCode 0 are
 * divisions, and rows with QCode above 0 are qualifications belonging to division DCode. Load
 * fills the division combo from the QCode 0 rows, selects InitDispDivisonCode and fills the grid.
 * Every later change of division rebuilds the grid and drops any checks. Select turns the checked
 * rows into new QualificationMaster records, appends them to SelectData and closes with OK; End
 * closes with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.ControlsAction;

namespace ProcessManagement.Forms.SubForms
{
    /// <summary>
    /// 資格選択画面
    /// </summary>
    public partial class FrmQualificationDiag : Form
    {
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>選択列の位置</summary>
        private enum GridColumn
        {
            Select = 0,
            Qualification,
            DCode,
            QCode,
        }

        private int m_InitDispDivisonCode = 0;
        /// <summary>
        /// Selections are appended to this list rather than replacing it, so anything the caller
        /// put in beforehand is kept.
        /// </summary>
        private List<QualificationMaster> m_SelectData = new List<QualificationMaster>();

        /// <summary>
        /// 初期表示する資格区分コード
        /// </summary>
        public int InitDispDivisonCode
        {
            get { return m_InitDispDivisonCode; }
            set { m_InitDispDivisonCode = value; }
        }

        /// <summary>
        /// 選択された資格（選択ボタンで追加される）
        /// </summary>
        public List<QualificationMaster> SelectData
        {
            get { return m_SelectData; }
            set { m_SelectData = value; }
        }

        public FrmQualificationDiag()
        {
            InitializeComponent();
        }

        private void FrmQualificationDiag_Load(object sender, EventArgs e)
        {
            SetDivisionCombBox();
            // This must come after SetDivisionCombBox, so that the requested code is already among
            // the combo's values.
            cmbDivision.SelectedValue = m_InitDispDivisonCode;
            // Called explicitly so the grid is filled even when setting SelectedValue leaves the
            // index unchanged and raises no change event.
            DispQualification();
        }

        private void cmbDivision_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid is cleared and rebuilt on every change, so checks made under the previous
            // division are lost.
            DispQualification();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            List<QualificationMaster> lstSelect = new List<QualificationMaster>();
            foreach (DataGridViewRow row in dgvQualification.Rows)
            {
                // Rows whose check cell is not true are skipped.
                if (!CommonMotions.cnvBool(row.Cells[(int)GridColumn.Select].Value)) continue;

                QualificationMaster rec = new QualificationMaster();
                // The codes come from the hidden columns, which DispQualification filled from the
                // master rows.
                rec.DCode = CommonMotions.cnvInt(row.Cells[(int)GridColumn.DCode].Value);
                rec.QCode = CommonMotions.cnvInt(row.Cells[(int)GridColumn.QCode].Value);
                rec.Qualification = CommonMotions.cnvString(row.Cells[(int)GridColumn.Qualification].Value);
                lstSelect.Add(rec);
            }

            // With nothing checked, an error is shown and the dialog stays open with SelectData
            // unchanged.
            if (lstSelect.Count < 1)
            {
                MessageBox.Show("資格が選択されていません。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            m_SelectData.AddRange(lstSelect);
            // Setting DialogResult on a modal form ends it with OK; Close is then called as well.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// 資格区分（QCodeが0の行）をコンボボックスに設定します。
        /// </summary>
        private void SetDivisionCombBox()
        {
            IOMQualificationMaster ioQualification = new IOMQualificationMaster();
            try
            {
                List<QualificationMaster> lstMst = new List<QualificationMaster>();
                // If the query fails, the combo is left empty and the grid later shows nothing.
                if (!ioQualification.SelectAction(" Where QCode = 0 And DeleteFlg = 0 Order By DisplayOrder", ref lstMst, true)) return;

                List<KeyValuePair<int, string>> lstCombo = new List<KeyValuePair<int, string>>();
                foreach (QualificationMaster mst in lstMst)
                {
                    lstCombo.Add(new KeyValuePair<int, string>(mst.DCode, mst.Qualification));
                }
                ComboBoxAction.InitDataSetCombBox(cmbDivision, lstCombo, true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ioQualification.close();
                ioQualification = null;
            }
        }

        /// <summary>
        /// 選択中の資格区分の資格を一覧に表示します。
        /// </summary>
        private void DispQualification()
        {
            IOMQualificationMaster ioQualification = new IOMQualificationMaster();
            try
            {
                dgvQualification.Rows.Clear();
                int iDCode = CommonMotions.cnvInt(cmbDivision.SelectedValue);
                // The grid was cleared first, so when no division is selected (code below 1) the
                // grid stays empty.
                if (iDCode < 1) return;

                // QCode > 0 is added to the helper's key condition for iDCode, so the division's
                // own header row is left out of the list.
                string strWhere = ioQualification.CreatePrimarykeyString(iDCode) + " And QCode > 0 And DeleteFlg = 0 Order By DisplayOrder";
                List<QualificationMaster> lstMst = new List<QualificationMaster>();
                if (!ioQualification.SelectAction(strWhere, ref lstMst, true)) return;

                foreach (QualificationMaster mst in lstMst)
                {
                    // Values follow GridColumn order, and each check cell starts unchecked.
                    dgvQualification.Rows.Add(new object[] { false, mst.Qualification, mst.DCode, mst.QCode });
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ioQualification.close();
                ioQualification = null;
            }
        }
    }
}
