/*
 * Collects the conditions for one month's report output and returns them through getter-only
 * properties. The caller sets DispString, DisplayRangeStyle and AttendanceMonth before showing the
 * form. Load then fills the labels and the department combo, and reads every active person once
 * into m_PersonList. The person combo is rebuilt from that cached list each time the department
 * changes, so there is no further database access. Print, Save and Cancel all end the dialog, and
 * the caller reads EndButton to choose between printing (Yes), Excel saving (No) or stopping
 * (Cancel).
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
    /// 印刷条件入力画面
    /// 対象月の帳票を印刷するか、Excelに保存するかと、部署・担当者の範囲、承認済データのみかを選ぶ。
    /// </summary>
    public partial class FrmPrintInfomation : Form
    {
        #region メンバー変数
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 呼出元の処理番号
        /// </summary>
        private int m_ExecuteProcNo = 0;
        /// <summary>
        /// 帳票名
        /// </summary>
        private string m_DispString = string.Empty;
        /// <summary>
        /// 範囲指定の表示形式（1：部署・担当者指定を表示）
        /// </summary>
        private int m_DisplayRangeStyle = 0;
        /// <summary>
        /// 対象年月（yyyyMM）
        /// </summary>
        private int m_AttendanceMonth = 0;
        /// <summary>
        /// 終了ボタン区分
        /// </summary>
        private DialogResult m_EndButton = DialogResult.Cancel;
        /// <summary>
        /// 印刷範囲（0：全て　1：部署・担当者指定）
        /// </summary>
        private int m_PrintRange = 0;
        /// <summary>
        /// 選択部署コード
        /// </summary>
        private int m_SelDep = 0;
        /// <summary>
        /// 選択担当者コード
        /// </summary>
        private int m_SelPerson = 0;
        /// <summary>
        /// 承認済データのみ
        /// </summary>
        private bool m_ApprovalData = false;
        /// <summary>
        /// 担当者一覧
        /// </summary>
        private List<PersonInChargeMaster> m_PersonList = new List<PersonInChargeMaster>();
        #endregion

        #region プロパティ
        /// <summary>
        /// 呼出元の処理番号
        /// </summary>
        public int ExecuteProcNo
        {
            get { return m_ExecuteProcNo; }
            set { m_ExecuteProcNo = value; }
        }
        /// <summary>
        /// 帳票名
        /// </summary>
        public string DispString
        {
            get { return m_DispString; }
            set { m_DispString = value; }
        }
        /// <summary>
        /// 範囲指定の表示形式（1：部署・担当者指定を表示）
        /// </summary>
        public int DisplayRangeStyle
        {
            get { return m_DisplayRangeStyle; }
            set { m_DisplayRangeStyle = value; }
        }
        /// <summary>
        /// 対象年月（yyyyMM）
        /// </summary>
        public int AttendanceMonth
        {
            get { return m_AttendanceMonth; }
            set { m_AttendanceMonth = value; }
        }
        /// <summary>
        /// 終了ボタン区分：Yes＝印刷、No＝Excel保存、Cancel＝中止
        /// </summary>
        public DialogResult EndButton
        {
            get { return m_EndButton; }
        }
        /// <summary>
        /// 印刷範囲（0：全て　1：部署・担当者指定）
        /// </summary>
        public int PrintRange
        {
            get { return m_PrintRange; }
        }
        /// <summary>
        /// 選択部署コード（0：全部署）
        /// </summary>
        public int SelDep
        {
            get { return m_SelDep; }
        }
        /// <summary>
        /// 選択担当者コード（0：全担当者）
        /// </summary>
        public int SelPerson
        {
            get { return m_SelPerson; }
        }
        /// <summary>
        /// 承認済データのみ
        /// </summary>
        public bool ApprovalData
        {
            get { return m_ApprovalData; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmPrintInfomation()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmPrintInfomation_Load(object sender, EventArgs e)
        {
            IOMDepartment depDB = new IOMDepartment();
            IOMPersonInCharge personDB = new IOMPersonInCharge();
            try
            {
                // Reset on each load so the result stays Cancel unless EndDialog runs, for example
                // when the window is closed from its title bar.
                m_EndButton = DialogResult.Cancel;
                // When DispString is empty, the designer's title text is kept.
                if (m_DispString.Length > 0)
                {
                    lblTitle.Text = m_DispString;
                }
                if (m_AttendanceMonth > 0)
                {
                    // Integer division by 100 gives the year part and the remainder gives the
                    // month part, which the 00 format pads to two digits.
                    lblMonth.Text = string.Format("対象年月　{0}年{1:00}月", m_AttendanceMonth / 100, m_AttendanceMonth % 100);
                }
                // The range group is shown only for style 1; for any other style EndDialog reports
                // range 0 whatever the radio buttons hold.
                grpRange.Visible = (m_DisplayRangeStyle == 1);
                // Starting on 全て means EndDialog reports range 0 unless the user switches to
                // rdoSelect.
                rdoAll.Checked = true;

                // 部署
                List<DepartmentMaster> depList = new List<DepartmentMaster>();
                // Only departments not flagged as deleted are listed, in DisplayOrder.
                depDB.SelectAction(" Where DeleteFlg = 0 Order By DisplayOrder", ref depList, true);
                List<KeyValuePair<int, string>> depItems = new List<KeyValuePair<int, string>>();
                // Code 0 is put first as the all-departments entry; SetPersonCombBox treats 0 as
                // "no filter" and SelDep 0 is returned as "all".
                depItems.Add(new KeyValuePair<int, string>(0, "全部署"));
                foreach (DepartmentMaster dep in depList)
                {
                    depItems.Add(new KeyValuePair<int, string>(dep.DepartmentCode, dep.DepartmentString));
                }
                ComboBoxAction.InitDataSetCombBox(cmbDep, depItems, false);

                // 担当者（部署の選択で絞り込む）
                m_PersonList.Clear();
                personDB.SelectAction(" Where DeleteFlg = 0 Order By DisplayOrder", ref m_PersonList, true);
                // This runs after cmbDep is filled so that the department value it reads is the
                // combo's initial selection.
                SetPersonCombBox();
            }
            catch (Exception ex)
            {
                // Errors are only logged; the form still opens with whatever was filled before the
                // failure.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Both accessors are closed in finally, whether or not loading threw.
                depDB.close();
                depDB = null;
                personDB.close();
                personDB = null;
            }
        }

        /// <summary>
        /// SelectionChangeCommitted fires on user choices, not on programmatic changes, so the
        /// person list re-filters when the user picks a department.
        /// </summary>
        private void cmbDep_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SetPersonCombBox();
        }

        private void rdoSelect_CheckedChanged(object sender, EventArgs e)
        {
            // The department and person combos are usable only while the specified-range option is
            // checked.
            cmbDep.Enabled = rdoSelect.Checked;
            cmbPerson.Enabled = rdoSelect.Checked;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            EndDialog(DialogResult.Yes);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            EndDialog(DialogResult.No);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_EndButton = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 選択部署の担当者をコンボボックスに設定する
        /// </summary>
        private void SetPersonCombBox()
        {
            // A department code of 0 (全部署) or less means no filter, and every cached person is
            // listed.
            int depCode = CommonMotions.cnvInt(cmbDep.SelectedValue);
            List<KeyValuePair<int, string>> items = new List<KeyValuePair<int, string>>();
            items.Add(new KeyValuePair<int, string>(0, "全担当者"));
            foreach (PersonInChargeMaster person in m_PersonList)
            {
                // Example: with department 3 selected, only persons whose DepartmentCode is 3 are
                // added; with 0 selected, all of them are added.
                if (depCode > 0 && person.DepartmentCode != depCode) continue;
                items.Add(new KeyValuePair<int, string>(person.PersonCode, person.PersonName));
            }
            // Rebuilding the items replaces the earlier person choice, so a person from another
            // department cannot stay selected.
            ComboBoxAction.InitDataSetCombBox(cmbPerson, items, false);
        }

        /// <summary>
        /// 指定内容を確定して閉じる
        /// </summary>
        private void EndDialog(DialogResult result)
        {
            // Example: DisplayRangeStyle 0 with rdoSelect checked still gives 0, because the range
            // group was hidden.
            m_PrintRange = (m_DisplayRangeStyle == 1 && rdoSelect.Checked) ? 1 : 0;
            // Outside range mode both codes are forced to 0 (all), so stale combo selections are
            // never reported.
            m_SelDep = (m_PrintRange == 1) ? CommonMotions.cnvInt(cmbDep.SelectedValue) : 0;
            m_SelPerson = (m_PrintRange == 1) ? CommonMotions.cnvInt(cmbPerson.SelectedValue) : 0;
            // The approval-only flag is recorded for both range modes.
            m_ApprovalData = chkApproval.Checked;
            // The form's own DialogResult is not set here, so ShowDialog returns Cancel; callers
            // must read EndButton instead.
            m_EndButton = result;
            Close();
        }
        #endregion
    }
}
