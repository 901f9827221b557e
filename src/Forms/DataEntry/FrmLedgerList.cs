/*
 * Lists construction ledgers for one period, optionally narrowed by department and person, and
 * opens the chosen ledger. Load sets the filters either from the login user's department and the
 * current period or from the FirstStart properties, then builds the grid once. After that, a
 * change of period rebuilds the department list, the person list and the grid. A change of
 * department rebuilds the person list and the grid, and a change of person only rebuilds the grid.
 * m_InitFlg keeps these handlers quiet until Load has finished. Opening a ledger shows it as a
 * modal dialog and reloads the list when the dialog closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.ControlsAction;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 工事台帳一覧：期・部署・担当者で工事詳細台帳を一覧し、選んだ台帳を開く
    /// </summary>
    public partial class FrmLedgerList : Form
    {
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 一覧の列
        /// </summary>
        private enum DispColumn
        {
            /// <summary>
            /// Each value is a grid column index and must follow the order of the values passed to
            /// Rows.Add in DataDisplay. OpenLedger reads ConstructionCode (index 1) to get the raw
            /// numeric code, so adding or reordering columns means changing both places together.
            /// </summary>
            DispCode = 0,
            ConstructionCode,
            ConstructionName,
            PersonName,
            StartDate,
            EndDate,
            OrdersPrice,
            TotalPayment,
            GrossProfit,
            Complate,
        }

        /// <summary>
        /// Stays false while Load sets the period and the selected values, so the change handlers
        /// return early instead of rebuilding lists and querying with half-set filters. It is set
        /// to true just before the single DataDisplay call in Load.
        /// </summary>
        private bool m_InitFlg = false;

        #region プロパティ
        /// <summary>
        /// 実行区分（参照で開かれた台帳は編集しない）
        /// </summary>
        public int ExecuteFlg { get; set; }

        /// <summary>
        /// true：ログイン者の部署・今期で開く／false：FirstStart～の条件で開く
        /// </summary>
        public bool FirstStartFlg { get; set; } = true;
        /// <summary>
        /// These three are read only in Load and only when FirstStartFlg is false, so they must be
        /// set before the form is shown. A code of 0 selects the blank entry, which means no
        /// filter.
        /// </summary>
        public int FirstStartPeriod { get; set; }
        public int FirstStartDepartmentCode { get; set; }
        public int FirstStartPersonCode { get; set; }

        /// <summary>
        /// 表示中の担当者
        /// </summary>
        public int NowPersonCode
        {
            // The blank combo entry has key 0, so this returns 0 when no person is selected.
            get { return CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue); }
        }
        #endregion

        public FrmLedgerList()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmLedgerList_Load(object sender, EventArgs e)
        {
            try
            {
                // The defaults are the current period, the login user's department and person 0,
                // meaning all persons.
                int nPeriod = CommonMotions.GetPeriodYear();
                int nDepCode = CommonMotions.LoginUserData.DepartmentCode;
                int nPersonCode = 0;
                if (!FirstStartFlg)
                {
                    nPeriod = FirstStartPeriod;
                    nDepCode = FirstStartDepartmentCode;
                    nPersonCode = FirstStartPersonCode;
                }
                // The order matters: the department query reads numUDConstPro.Value, and the
                // person query reads cmbDepartment.SelectedValue. Each value is set before the
                // list that depends on it is built.
                numUDConstPro.Value = nPeriod;
                SetcmbDepartment();
                cmbDepartment.SelectedValue = nDepCode;
                SetcmbPersons();
                cmbConstructionPerson.SelectedValue = nPersonCode;
                m_InitFlg = true;
                DataDisplay();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void numUDConstPro_ValueChanged(object sender, EventArgs e)
        {
            // The department list depends on the period and the person list depends on the
            // department, so both are rebuilt before the grid.
            if (!m_InitFlg) return;
            SetcmbDepartment();
            SetcmbPersons();
            DataDisplay();
        }

        private void cmbDepartment_TextChanged(object sender, EventArgs e)
        {
            if (!m_InitFlg) return;
            SetcmbPersons();
            DataDisplay();
        }

        private void cmbConstructionPerson_TextChanged(object sender, EventArgs e)
        {
            if (!m_InitFlg) return;
            DataDisplay();
        }

        private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative RowIndex means the header was double-clicked, which opens nothing.
            if (e.RowIndex < 0) return;
            OpenLedger();
        }

        private void btnLedger_Click(object sender, EventArgs e)
        {
            OpenLedger();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 部署コンボボックス設定
        /// </summary>
        private void SetcmbDepartment()
        {
            IOMDepartment DepDB = new IOMDepartment();
            try
            {
                // The current selection is kept so that the same department is selected again
                // after the items are replaced for the new period.
                int SelectCode = CommonMotions.cnvInt(cmbDepartment.SelectedValue);
                StringBuilder sb = new StringBuilder();
                CommonMotions.CreateDepCombBoxSQL(ref sb, (int)numUDConstPro.Value, true, false, true);
                ArrayList arList = new ArrayList();
                // If the read fails, the old items stay in place; the finally block still closes
                // the connection.
                if (!DepDB.ExecuteReader(sb.ToString(), ref arList, true)) return;
                List<KeyValuePair<int, string>> Items = new List<KeyValuePair<int, string>>();
                // The leading key 0 is the "all departments" choice; DataDisplay passes it as
                // @DepCode = 0, which turns the department filter off.
                Items.Add(new KeyValuePair<int, string>(0, ""));
                foreach (object[] data in arList)
                {
                    // Column 0 is the code and column 1 is the name, in the column order of the
                    // SQL that CreateDepCombBoxSQL builds.
                    Items.Add(new KeyValuePair<int, string>(CommonMotions.cnvInt(data[0]), CommonMotions.cnvString(data[1])));
                }
                ComboBoxAction.InitDataSetCombBox(cmbDepartment, Items, false);
                cmbDepartment.SelectedValue = SelectCode;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                DepDB.close();
            }
        }

        /// <summary>
        /// 担当者コンボボックス設定（選択部署の担当者）
        /// </summary>
        private void SetcmbPersons()
        {
            IOMPersonInCharge PersonDB = new IOMPersonInCharge();
            try
            {
                // The current selection is kept and set again after the rebuild, as for
                // departments.
                int SelectCode = CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
                StringBuilder sb = new StringBuilder();
                CommonMotions.CreateManCombBoxSQL(ref sb, (int)numUDConstPro.Value,
                    CommonMotions.cnvInt(cmbDepartment.SelectedValue), 0, false, false, true);
                ArrayList arList = new ArrayList();
                if (!PersonDB.ExecuteReader(sb.ToString(), ref arList, true)) return;
                List<KeyValuePair<int, string>> Items = new List<KeyValuePair<int, string>>();
                Items.Add(new KeyValuePair<int, string>(0, ""));
                // One instance is reused for every row; each pair takes the code and name at that
                // step, so later rows do not change earlier items.
                PersonInChargeMaster Person = new PersonInChargeMaster();
                foreach (object[] data in arList)
                {
                    PersonDB.Reader2Struct(data, ref Person);
                    Items.Add(new KeyValuePair<int, string>(Person.PersonCode, Person.PersonName));
                }
                ComboBoxAction.InitDataSetCombBox(cmbConstructionPerson, Items, false);
                cmbConstructionPerson.SelectedValue = SelectCode;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                PersonDB.close();
            }
        }

        /// <summary>
        /// 条件に合う工事詳細台帳を一覧表示する
        /// </summary>
        private void DataDisplay()
        {
            IOConstructionLedger LedgerDB = new IOConstructionLedger();
            try
            {
                StringBuilder strSQL = new StringBuilder();
                // The nine selected columns are read by index as data[0] to data[8] in the loop
                // below, so any change to this list must match there.
                strSQL.Append("SELECT A.ConstructionCode, D.DetailString, P.PersonName");
                strSQL.Append(", L.ConstructionStart, L.ConstructionEnd, L.OrdersDecisionPrice");
                strSQL.Append(", L.TotalPayment, L.GrossProfit, L.ComplateFlg");
                strSQL.Append(" FROM ConstructionLedger AS L");
                strSQL.Append(" INNER JOIN ConstructionBaseInfo AS A ON A.ConstructionCode = L.ConstructionCode");
                // The join is limited to the construction-name detail row; a ledger without one
                // still appears, with an empty name.
                strSQL.Append(" LEFT JOIN ConstructionBaseInfoDetail AS D ON D.ConstructionCode = A.ConstructionCode AND D.DetailNo = @DetailNo");
                strSQL.Append(" LEFT JOIN PersonInChargeMaster AS P ON P.PersonCode = A.ConstructionPersonCode");
                // The period column is chosen by BasePeriodYear, and either column is compared to
                // the period control's value.
                strSQL.AppendFormat(" WHERE A.{0} = @Period", CommonMotions.BasePeriodYear() ? "ConstructionPeriod" : "ConstructionYear");
                // A parameter of 0 matches every row. For example, with the blank department and
                // person 3, only person 3's constructions in every department are listed.
                strSQL.Append(" AND (@DepCode = 0 OR A.ConstrDepCode = @DepCode)");
                strSQL.Append(" AND (@PersonCode = 0 OR A.ConstructionPersonCode = @PersonCode)");
                strSQL.Append(" ORDER BY A.ConstructionCode");

                // The rows are cleared before the query, so a failed read leaves an empty grid.
                dgvList.Rows.Clear();
                LedgerDB.AddParameter("@DetailNo", (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName);
                LedgerDB.AddParameter("@Period", (int)numUDConstPro.Value);
                LedgerDB.AddParameter("@DepCode", CommonMotions.cnvInt(cmbDepartment.SelectedValue));
                LedgerDB.AddParameter("@PersonCode", CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue));
                ArrayList arList = new ArrayList();
                if (!LedgerDB.ExecuteReader(strSQL.ToString(), ref arList, true)) return;
                foreach (object[] data in arList)
                {
                    int nCode = CommonMotions.cnvInt(data[0]);
                    DateTime dtStart = CommonMotions.cnvDate(data[3]);
                    DateTime dtEnd = CommonMotions.cnvDate(data[4]);
                    // Start and end dates equal to DateTime.MinValue show as blank. Amounts use
                    // "#,0", so 1234567.6 shows as "1,234,568". ComplateFlg 1 shows 完了 and any
                    // other value shows blank.
                    dgvList.Rows.Add(
                        CommonMotions.cnvStringCodeFromInt(nCode, "-", 8),
                        nCode,
                        CommonMotions.cnvString(data[1]),
                        CommonMotions.cnvString(data[2]),
                        dtStart == DateTime.MinValue ? string.Empty : dtStart.ToShortDateString(),
                        dtEnd == DateTime.MinValue ? string.Empty : dtEnd.ToShortDateString(),
                        CommonMotions.cnvDouble(data[5]).ToString("#,0"),
                        CommonMotions.cnvDouble(data[6]).ToString("#,0"),
                        CommonMotions.cnvDouble(data[7]).ToString("#,0"),
                        CommonMotions.cnvInt(data[8]) == 1 ? "完了" : string.Empty);
                }
                lblCount.Text = dgvList.RowCount.ToString("#,0");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                LedgerDB.close();
            }
        }

        /// <summary>
        /// 選択行の工事詳細台帳を開く（参照で開かれた一覧からは編集不可）
        /// </summary>
        private void OpenLedger()
        {
            // An empty grid has no current row, so the button does nothing.
            if (dgvList.CurrentRow == null) return;
            int nCode = CommonMotions.cnvInt(dgvList.CurrentRow.Cells[(int)DispColumn.ConstructionCode].Value);
            using (FrmConstructionLedger frm = new FrmConstructionLedger())
            {
                frm.ConstructionCode = nCode;
                frm.SubForm = true;
                // EditLock is true only when this list was opened with the Refer level.
                frm.EditLock = (ExecuteFlg == (int)CommonDefine.ReferLevelCode.Refer);
                // ShowDialog blocks until the ledger closes, and the using block disposes the
                // ledger form afterwards.
                frm.ShowDialog(this);
            }
            // The list is reloaded so that totals or the completed flag changed in the ledger
            // appear at once.
            DataDisplay();
        }
        #endregion
    }
}
