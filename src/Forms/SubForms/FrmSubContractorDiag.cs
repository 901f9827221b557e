/*
 * Lets the user pick a company from the active company master, narrowed by company kind and by a
 * name search, with an Unknown choice for one start-up source. On Load, the kind combo gets an All
 * entry plus SubContractorMaster.KindList, the master is read once into m_MasterList, and DispGrid
 * builds m_DispList and the grid from it. Every change to the combo or the search box runs
 * DispGrid again over the same in-memory list. The select button or a double-click returns the
 * company at the current row through SelectData, with EndButton OK and DataType Subconstractor.
 * The Unknown button returns Yes with DataType UnKnown, and the end button or Esc returns Cancel.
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
using ProcessManagement.Forms.ControlsAction;

#endregion

namespace ProcessManagement.Forms.SubForms
{
    /// <summary>
    /// 協力業者選択画面
    /// 業者マスタから業者を選び、SelectDataで返す。
    /// </summary>
    public partial class FrmSubContractorDiag : Form
    {
        #region 定数
        /// <summary>
        /// 「不明」を選べる起動元（請求集計からの起動）
        /// </summary>
        private const int s_UnknownSelectSource = 29;
        /// <summary>
        /// 業者区分：全て
        /// </summary>
        private const int s_AllKind = 99;
        #endregion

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
        /// 起動元
        /// </summary>
        private int m_StartupSource = 0;
        /// <summary>
        /// 表示する業者区分（0：通常業者　1：手間業者　99：全て）
        /// </summary>
        private int m_SelectLabourKind = s_AllKind;
        /// <summary>
        /// 選択業者（呼出前にCompanyCodeを入れるとその業者を選択状態で表示する）
        /// </summary>
        private SubContractorMaster m_SelectData = new SubContractorMaster();
        /// <summary>
        /// 終了ボタン区分
        /// </summary>
        private DialogResult m_EndButton = DialogResult.Cancel;
        /// <summary>
        /// 選択データ区分
        /// </summary>
        private int m_DataType = (int)ConstructionBudgetDetail.CompanyTypeDef.UnKnown;
        /// <summary>
        /// 業者マスタ
        /// </summary>
        private List<SubContractorMaster> m_MasterList = new List<SubContractorMaster>();
        /// <summary>
        /// 表示中の業者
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
        /// 起動元
        /// </summary>
        public int StartupSource
        {
            get { return m_StartupSource; }
            set { m_StartupSource = value; }
        }
        /// <summary>
        /// 表示する業者区分（0：通常業者　1：手間業者　それ以外：全て）
        /// </summary>
        public int SelectLabourKind
        {
            get { return m_SelectLabourKind; }
            set { m_SelectLabourKind = value; }
        }
        /// <summary>
        /// 選択業者
        /// </summary>
        public SubContractorMaster SelectData
        {
            get { return m_SelectData; }
        }
        /// <summary>
        /// 終了ボタン区分：OK＝選択、Yes＝不明、Cancel＝中止
        /// </summary>
        public DialogResult EndButton
        {
            get { return m_EndButton; }
        }
        /// <summary>
        /// 選択データ区分（CompanyTypeDef）
        /// </summary>
        public int DataType
        {
            get { return m_DataType; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmSubContractorDiag()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmSubContractorDiag_Load(object sender, EventArgs e)
        {
            IOMSubContractor subDB = new IOMSubContractor();
            try
            {
                m_EndButton = DialogResult.Cancel;
                // The Unknown button is visible only when StartupSource equals
                // s_UnknownSelectSource; otherwise it cannot be pressed.
                btnUnknown.Visible = (m_StartupSource == s_UnknownSelectSource);

                List<KeyValuePair<int, string>> kinds = new List<KeyValuePair<int, string>>();
                // The All entry uses s_AllKind (99) as its key, which DispGrid treats as no kind
                // filter, and it goes first in the list.
                kinds.Add(new KeyValuePair<int, string>(s_AllKind, "全　て"));
                kinds.AddRange(SubContractorMaster.KindList);
                ComboBoxAction.InitDataSetCombBox(cmbKind, kinds, false);
                // SelectedValue is set only for a kind present in KindList; any other value,
                // including 99, leaves the combo at whatever InitDataSetCombBox selected.
                if (SubContractorMaster.KindList.Exists(x => x.Key == m_SelectLabourKind))
                {
                    // Changing the selection fires Condition_Changed, so DispGrid may run here
                    // while m_MasterList is still empty; the call after the master is read is what
                    // fills the grid.
                    cmbKind.SelectedValue = m_SelectLabourKind;
                }

                m_MasterList.Clear();
                // The master is read only here; all later filtering works on this list without
                // going back to the database.
                subDB.SelectAction(" Where DeleteFlg = 0 Order By DisplayOrder, CompanyCode", ref m_MasterList, true);
                DispGrid();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // The accessor is closed in finally so it is released even if the read or the grid
                // fill throws.
                subDB.close();
                subDB = null;
            }
        }

        private void Condition_Changed(object sender, EventArgs e)
        {
            // Both the kind combo and the search box call this handler, so each keystroke
            // refilters the list.
            DispGrid();
        }

        private void dgvMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the column header was double-clicked, which is ignored.
            if (e.RowIndex < 0) return;
            btnSelect_Click(sender, e);
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            // This guards against having no current row and against a row index beyond the
            // filtered list.
            if (dgvMaster.CurrentRow == null || dgvMaster.CurrentRow.Index >= m_DispList.Count)
            {
                MessageBox.Show("業者を選択してください。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Rows are added in m_DispList order and columns cannot be sorted, so the current
            // row's index is the company's position in the filtered list, not in m_MasterList.
            m_SelectData = m_DispList[dgvMaster.CurrentRow.Index];
            // Only a real selection sets this type; until then DataType keeps its initial UnKnown
            // value.
            m_DataType = (int)ConstructionBudgetDetail.CompanyTypeDef.Subconstractor;
            m_EndButton = DialogResult.OK;
            Close();
        }

        private void btnUnknown_Click(object sender, EventArgs e)
        {
            m_DataType = (int)ConstructionBudgetDetail.CompanyTypeDef.UnKnown;
            // SelectData is left as it was, so the caller must use EndButton Yes or DataType to
            // tell that no company was chosen.
            m_EndButton = DialogResult.Yes;
            Close();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            // btnEnd is also the form's CancelButton, so pressing Esc ends up here too.
            m_EndButton = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 区分と名称で絞り込んで一覧を表示する
        /// </summary>
        private void DispGrid()
        {
            try
            {
                // cnvInt turns the combo's SelectedValue into the kind key, and 99 means every
                // kind passes.
                int kind = CommonMotions.cnvInt(cmbKind.SelectedValue);
                // Search text made only of spaces trims to empty and then matches every company.
                string word = txtSearch.Text.Trim();
                // A company is kept only when it passes both tests. For example, kind 1 with a
                // search word keeps just the kind-1 companies whose name or kana name contains
                // that word. Contains compares ordinally, so case and character width must match
                // exactly. The master order is kept.
                m_DispList = m_MasterList.FindAll(x =>
                    (kind == s_AllKind || x.labourKind == kind)
                    && (word.Length == 0 || x.CompanyName.Contains(word) || x.CompanyNameKana.Contains(word)));

                // Clearing first keeps the grid rows and m_DispList aligned by index after every
                // refilter.
                dgvMaster.Rows.Clear();
                foreach (SubContractorMaster rec in m_DispList)
                {
                    // A labourKind missing from KindList gives the default pair, whose Value is
                    // null, so the kind cell stays blank.
                    string kindName = SubContractorMaster.KindList.Find(x => x.Key == rec.labourKind).Value;
                    int idx = dgvMaster.Rows.Add(rec.CompanyCode, rec.CompanyName, kindName, rec.PhoneNumber);
                    // The caller's current company starts selected.
                    if (rec.CompanyCode == m_SelectData.CompanyCode)
                    {
                        // Because DispGrid runs again on every filter change, the caller's company
                        // is marked again whenever it is still in the filtered list.
                        dgvMaster.CurrentCell = dgvMaster.Rows[idx].Cells[1];
                    }
                }
            }
            catch (Exception ex)
            {
                // If filling stops partway, m_DispList already holds the whole filtered list, so
                // the rows shown still match its first entries by index.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
    }
}
