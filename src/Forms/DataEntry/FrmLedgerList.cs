using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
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
        public int FirstStartPeriod { get; set; }
        public int FirstStartDepartmentCode { get; set; }
        public int FirstStartPersonCode { get; set; }

        /// <summary>
        /// 表示中の担当者
        /// </summary>
        public int NowPersonCode
        {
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
                int nPeriod = CommonMotions.GetPeriodYear();
                int nDepCode = CommonMotions.LoginUserData.DepartmentCode;
                int nPersonCode = 0;
                if (!FirstStartFlg)
                {
                    nPeriod = FirstStartPeriod;
                    nDepCode = FirstStartDepartmentCode;
                    nPersonCode = FirstStartPersonCode;
                }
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
                int SelectCode = CommonMotions.cnvInt(cmbDepartment.SelectedValue);
                StringBuilder sb = new StringBuilder();
                CommonMotions.CreateDepCombBoxSQL(ref sb, (int)numUDConstPro.Value, true, false, true);
                ArrayList arList = new ArrayList();
                if (!DepDB.ExecuteReader(sb.ToString(), ref arList, true)) return;
                List<KeyValuePair<int, string>> Items = new List<KeyValuePair<int, string>>();
                Items.Add(new KeyValuePair<int, string>(0, ""));
                foreach (object[] data in arList)
                {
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
                int SelectCode = CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue);
                StringBuilder sb = new StringBuilder();
                CommonMotions.CreateManCombBoxSQL(ref sb, (int)numUDConstPro.Value,
                    CommonMotions.cnvInt(cmbDepartment.SelectedValue), 0, false, false, true);
                ArrayList arList = new ArrayList();
                if (!PersonDB.ExecuteReader(sb.ToString(), ref arList, true)) return;
                List<KeyValuePair<int, string>> Items = new List<KeyValuePair<int, string>>();
                Items.Add(new KeyValuePair<int, string>(0, ""));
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
            try
            {
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append("SELECT A.ConstructionCode, D.DetailString, P.PersonName");
                strSQL.Append(", L.ConstructionStart, L.ConstructionEnd, L.OrdersDecisionPrice");
                strSQL.Append(", L.TotalPayment, L.GrossProfit, L.ComplateFlg");
                strSQL.Append(" FROM ConstructionLedger AS L");
                strSQL.Append(" INNER JOIN ConstructionBaseInfo AS A ON A.ConstructionCode = L.ConstructionCode");
                strSQL.Append(" LEFT JOIN ConstructionBaseInfoDetail AS D ON D.ConstructionCode = A.ConstructionCode AND D.DetailNo = @DetailNo");
                strSQL.Append(" LEFT JOIN PersonInChargeMaster AS P ON P.PersonCode = A.ConstructionPersonCode");
                strSQL.AppendFormat(" WHERE A.{0} = @Period", CommonMotions.BasePeriodYear() ? "ConstructionPeriod" : "ConstructionYear");
                strSQL.Append(" AND (@DepCode = 0 OR A.ConstrDepCode = @DepCode)");
                strSQL.Append(" AND (@PersonCode = 0 OR A.ConstructionPersonCode = @PersonCode)");
                strSQL.Append(" ORDER BY A.ConstructionCode");

                dgvList.Rows.Clear();
                using (MySqlConnection con = new MySqlConnection(DBCommon.Instance.DBConnectString))
                using (MySqlCommand cmd = new MySqlCommand(strSQL.ToString(), con))
                {
                    cmd.Parameters.AddWithValue("@DetailNo", (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName);
                    cmd.Parameters.AddWithValue("@Period", (int)numUDConstPro.Value);
                    cmd.Parameters.AddWithValue("@DepCode", CommonMotions.cnvInt(cmbDepartment.SelectedValue));
                    cmd.Parameters.AddWithValue("@PersonCode", CommonMotions.cnvInt(cmbConstructionPerson.SelectedValue));
                    con.Open();
                    using (MySqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int nCode = CommonMotions.cnvInt(reader.GetValue(0));
                            DateTime dtStart = CommonMotions.cnvDate(reader.GetValue(3));
                            DateTime dtEnd = CommonMotions.cnvDate(reader.GetValue(4));
                            dgvList.Rows.Add(
                                CommonMotions.cnvStringCodeFromInt(nCode, "-", 8),
                                nCode,
                                CommonMotions.cnvString(reader.GetValue(1)),
                                CommonMotions.cnvString(reader.GetValue(2)),
                                dtStart == DateTime.MinValue ? string.Empty : dtStart.ToShortDateString(),
                                dtEnd == DateTime.MinValue ? string.Empty : dtEnd.ToShortDateString(),
                                CommonMotions.cnvDouble(reader.GetValue(5)).ToString("#,0"),
                                CommonMotions.cnvDouble(reader.GetValue(6)).ToString("#,0"),
                                CommonMotions.cnvDouble(reader.GetValue(7)).ToString("#,0"),
                                CommonMotions.cnvInt(reader.GetValue(8)) == 1 ? "完了" : string.Empty);
                        }
                    }
                }
                lblCount.Text = dgvList.RowCount.ToString("#,0");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 選択行の工事詳細台帳を開く（参照で開かれた一覧からは編集不可）
        /// </summary>
        private void OpenLedger()
        {
            if (dgvList.CurrentRow == null) return;
            int nCode = CommonMotions.cnvInt(dgvList.CurrentRow.Cells[(int)DispColumn.ConstructionCode].Value);
            using (FrmConstructionLedger frm = new FrmConstructionLedger())
            {
                frm.ConstructionCode = nCode;
                frm.SubForm = true;
                frm.EditLock = (ExecuteFlg == (int)CommonDefine.ReferLevelCode.Refer);
                frm.ShowDialog(this);
            }
            DataDisplay();
        }
        #endregion
    }
}
