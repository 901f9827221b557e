/*
 * Drives the display state of the person-in-charge screen. It sets the headings for the entry
 * mode, fills the combo boxes, shows the salary area only to privileged users, loads a selected
 * list row, clears and locks the inputs, and shows the security range. m_dispControl, indexed by
 * DispCtrl, is the table that ClearDisplay, ControlLock and the field setters walk, so it must be
 * filled before any of them runs. m_bEventStop marks programmatic updates, and m_bChengeAns
 * records unsaved edits, which DataSelectRow checks before replacing the display.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.DataEntry;

namespace ProcessManagement.Forms.Master
{
    /// <summary>
    /// 担当者情報画面の画面制御
    /// </summary>
    public partial class FrmPersonInCharge
    {
        /// <summary>年俸の月数</summary>
        private const int s_MonthCount = 12;
        /// <summary>帳票印字名の最大桁数</summary>
        private const int s_DisplayStringLength = 20;

        /// <summary>
        /// Slots may be null; ClearDisplay and ControlLock skip null entries instead of failing.
        /// </summary>
        private Control[] m_dispControl;                    // 表示用Control配列（DispCtrlの順）
        private int m_PersonCode = 0;                       // 表示中の担当者コード
        private bool m_bChengeAns = false;                  // データ変更フラグ
        private bool m_bEventStop = false;                  // イベント抑止フラグ
        private bool m_bDateChange = false;                 // 日付入力変更フラグ
        private bool m_EditLock = false;                    // 編集制限
        private bool m_PasswordInputFlg = false;            // パスワード入力フラグ
        private bool m_EndButton = false;                   // 終了ボタンでの終了
        private int m_initDataCount = 0;                    // 一覧の表示件数
        private FrmHelp helpfrm;                            // ヘルプ画面

        /// <summary>
        /// 起動モード（担当者／常用者）に合わせて画面の見出しを設定します。
        /// </summary>
        private void SetInitStyle()
        {
            // m_EntryMode indexes these tables directly, so it must already be a valid index; a
            // negative mode is only replaced in InitFixControl.
            label1.Text = s_Title[m_EntryMode];
            lblCodeTitle.Text = s_label1[m_EntryMode];
            lblNameTitle.Text = s_label2[m_EntryMode];
            lblCodeTitle.BackColor = s_LabelColor[m_EntryMode];
            lblNameTitle.BackColor = s_LabelColor[m_EntryMode];
        }

        /// <summary>
        /// コンボボックスの選択肢を設定します。
        /// </summary>
        private void InitFixControl()
        {
            // 起動モードの指定がなければ担当者（社員）
            if (m_EntryMode < 0) m_EntryMode = CommonDefine.s_EmployeeClassOwnCompanyID;

            // The same department loader fills both the main and the reference department combo,
            // so both offer identical choices.
            SetSecurityManagementCombBox();
            SetDepartmentCombBox(cmbDepartment);
            SetDepartmentCombBox(cmbRefDepartment);
            SetCalcLedgerCombBox();
            SetBloodTypeCombBox();
            SetcmbWorkingType();
        }

        /// <summary>
        /// 給与欄は管理者と最上位権限者だけに表示します。
        /// </summary>
        private void DispSalaryDataOnOff()
        {
            // The salary panel and grid are shown when the login user has the admin code or a
            // security rank equal to the first entry of SecurityRankList.
            bool bVisible = CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode ||
                            CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[0].Key;
            pnlSalary.Visible = bVisible;
            dgvSalary.Visible = bVisible;
        }

        /// <summary>
        /// 一覧で選択された担当者を表示します。
        /// </summary>
        private void DataSelectRow()
        {
            // The prompt appears only when there are unsaved edits; answering No returns before
            // anything is cleared.
            if (m_bChengeAns)
            {
                if (MessageBox.Show("データに変更があります、登録内容を破棄してよろしいでしょうか？", "終了確認",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }
            }

            if (dgvMaster.CurrentRow == null) return;

            // 空行を選んだ時は表示を消して入力不可にする
            int iCode = CommonMotions.cnvInt(dgvMaster.CurrentRow.Cells[(int)DispListColumn.PERSON_CODE].Value);
            // A code of 0 marks a padding row: the form is emptied and locked, and m_PersonCode
            // keeps its previous value.
            if (iCode == 0)
            {
                ClearDisplay();
                ControlLock(false);
                return;
            }

            m_PersonCode = iCode;
            // Clearing first stops any field that the loader does not set from keeping the
            // previous person's value.
            ClearDisplay();
            ControlLock(true);
            DispMentenanceData();
            m_dispControl[(int)DispCtrl.EditMode].Text = CommonDefine.EditModeStringEdit;
            // The flag is reset after loading, because filling the controls can raise the change
            // handlers that set it.
            m_bChengeAns = false;
        }

        /// <summary>
        /// 表示をクリアします。
        /// </summary>
        private void ClearDisplay()
        {
            // The caller's flag is saved and restored in finally, so a call made while events are
            // already suppressed does not re-enable them early.
            bool bEventStop = m_bEventStop;
            m_bEventStop = true;
            try
            {
                foreach (Control ctrl in m_dispControl)
                {
                    if (CommonMotions.chkObjectIsNull(ctrl)) continue;
                    // Combo boxes also lose their selected item, not only their text.
                    if (ctrl is ComboBox)
                    {
                        ((ComboBox)ctrl).SelectedIndex = -1;
                    }
                    ctrl.Text = string.Empty;
                    CommonMotions.chgBackColor(ctrl, true, false);
                }

                radioButton1.Checked = true;
                radioButton3.Checked = true;

                foreach (DataGridViewEX dgv in new DataGridViewEX[] { dgvSalary, dgvAssignment, dgvRefDepartment, dgvQualification })
                {
                    dgv.Rows.Clear();
                }
                // After clearing, the grids are refilled with fixed blank rows: 4 for salary, 5
                // for assignment, 4 for reference departments and 5 for qualifications.
                GridPaddingRow(dgvSalary, 4);
                GridPaddingRow(dgvAssignment, 5);
                GridPaddingRow(dgvRefDepartment, 4);
                GridPaddingRow(dgvQualification, 5);

                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the display can be left partly cleared.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                m_bEventStop = bEventStop;
            }
        }

        /// <summary>
        /// 入力コントロールのロックを切り替えます。
        /// </summary>
        /// <param name="bctrl">true:入力可、false:入力不可</param>
        private void ControlLock(bool bctrl = true)
        {
            foreach (Control ctrl in m_dispControl)
            {
                if (CommonMotions.chkObjectIsNull(ctrl) || ctrl is Label) continue;

                // Text boxes become read-only rather than disabled; every other non-label control
                // is enabled or disabled.
                if (ctrl is TextBox)
                {
                    ((TextBox)ctrl).ReadOnly = !bctrl;
                }
                else
                {
                    ctrl.Enabled = bctrl;
                }
            }
        }

        /// <summary>
        /// セキュリティ利用範囲と閲覧可能部署を表示します。
        /// </summary>
        /// <param name="SecRange">セキュリティ利用範囲</param>
        private void RefDepartmentData(int SecRange)
        {
            m_dispControl[(int)DispCtrl.SecRange].Text =
                CommonDefine.SecurityRangeList.FirstOrDefault(x => x.Key == SecRange).Value;

            // 全部署は一覧の表示のみ、指定部署は閲覧部署を追加・削除できる
            bool bPart = SecRange == CommonDefine.SecurityRangeList[1].Key;
            // The first range key shows only the department grid. The second key also shows the
            // combo and the add and delete buttons. Any other key hides all four.
            dgvRefDepartment.Visible = bPart || SecRange == CommonDefine.SecurityRangeList[0].Key;
            cmbRefDepartment.Visible = bPart;
            btnRefDepAdd.Visible = bPart;
            btnRefDepDel.Visible = bPart;

            DisplayRefDepartmentGrid(SecRange);
        }

        /// <summary>
        /// 郵便番号から住所を検索します。
        /// </summary>
        private void SerchAddress(object sender, EventArgs e)
        {
            string strZip = m_dispControl[(int)DispCtrl.ZipCode].Text;
            // An empty postal code skips the lookup. If no Address1 is found, the existing address
            // fields are left unchanged.
            if (strZip.Length < 1) return;

            string Address1 = string.Empty;
            string Address2 = string.Empty;
            CommonMotions.SearchZipCode2Address(strZip, ref Address1, ref Address2);
            if (Address1.Length < 1) return;

            m_dispControl[(int)DispCtrl.Address1].Text = Address1;
            m_dispControl[(int)DispCtrl.Address2].Text = Address2;
        }
    }
}
