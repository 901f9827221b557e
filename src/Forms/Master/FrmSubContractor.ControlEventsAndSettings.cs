/*
 * Handles the user actions and screen setup of the subcontractor master form. Detail controls are
 * reached through m_dispControl, which SetDisplayObject fills by DispCtrl index and which must
 * exist before any handler uses it. Edits, row moves, deletions and selections set m_bChengeAns.
 * DataSelectRow checks that flag before loading another company from the master list and asks the
 * user whether to discard changes. Job item and job category rows come from modal selection forms,
 * and SetSelectData merges them into their grids without repeating codes. The GetSqlFrom helpers
 * turn the filter combos into SQL condition strings, and most handlers log exceptions instead of
 * showing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.ControlsAction;
using ProcessManagement.Common;
using ProcessManagement.DB;
using System.Windows.Forms;
using log4net;
using ProcessManagement.Forms.SubForms;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.DataEntry;


namespace ProcessManagement.Forms.Master
{
    public partial class FrmSubContractor : Form
    {
        #region 定数／変数

        /// <summary>
        /// Upper limit for company codes; btnDataLineEntry refuses a new entry whose proposed code
        /// would exceed it.
        /// </summary>
        private const int s_MaxCompanyCode = 99999;
        /// <summary>
        /// Used as the number of blank rows btnDataLineEntry adds to each of the job item and job
        /// link grids when a new entry starts.
        /// </summary>
        private const int s_LoginIDLength = 10;
        /// <summary>
        /// Unsaved-change flag: grid edits, row moves, deletions and selections set it, a new entry
        /// clears it, and DataSelectRow checks it before replacing the display.
        /// </summary>
        private bool m_bChengeAns;
        /// <summary>
        /// Code of the company currently shown; 0 means none, which btnDataLineEntry sets for a new
        /// entry and DataSelectRow sets for a blank list row.
        /// </summary>
        private int m_CompanyCode;
        /// <summary>
        /// Detail controls indexed by DispCtrl, filled by SetDisplayObject; any slot no control is
        /// assigned to stays null.
        /// </summary>
        private Control[] m_dispControl;
        /// <summary>
        /// When true, double-clicks on the job grids do not open the selection forms, and
        /// DataSelectRow shows the record read-only.
        /// </summary>
        private bool m_EditLock;
        /// <summary>
        /// DispReferenceData does nothing unless this is true.
        /// </summary>
        private bool m_SubForm;
        /// <summary>
        /// The open help window, or null when none is open; btnHelp_Click relies on this to allow
        /// only one at a time.
        /// </summary>
        private ProcessManagement.Forms.DataEntry.FrmHelp helpfrm;

        #endregion
        #region イベント
        #region ボタン


        /// <summary>
        /// Prepares the screen for a new company; the proposed code is the value
        /// SelectMaxCompanyCodeCount returns plus 1, e.g. 120 gives 121.
        /// </summary>
        private void btnDataLineEntry_Click(object sender, EventArgs e)
        {
            IOMSubContractor i_ioaccess = new IOMSubContractor();

            try
            {
                m_CompanyCode = 0;

                ClearDisplay(true);
                ControlLock(true);

                string theWhere = string.Empty;
                // The empty string passes no extra condition to the query.
                int companyCodeMax = i_ioaccess.SelectMaxCompanyCodeCount(theWhere, true) + 1;

                m_dispControl[0].Text = companyCodeMax.ToString();
                // The same code, padded to eight digits, goes into slots 41 and 42, e.g. 121
                // becomes "00000121".
                m_dispControl[41].Text = companyCodeMax.ToString("00000000");
                m_dispControl[42].Text = companyCodeMax.ToString("00000000");

                // The limit is checked only after the code is written to the screen. With a
                // returned value of 99999 the code becomes 100000 and the error is shown. The
                // date, mode label, focus and blank grid rows below are then not set.
                if (CommonMotions.cnvInt(m_dispControl[0].Text) > s_MaxCompanyCode)
                {
                    MessageBox.Show("最大件数を超えました、これ以上登録できません", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // 登録日時
                m_dispControl[20].Text = DateTime.Now.ToShortDateString();
                // 登録者名
                m_dispControl[22].Text = ProcessManagement.Common.CommonDefine.EditModeStringNew;

                // 社名
                m_dispControl[36].Focus();

                // Each grid gets s_LoginIDLength (10) blank rows for the new record's entries.
                dgvJobItem.Rows.Add(s_LoginIDLength);
                dgvJobLink.Rows.Add(s_LoginIDLength);

                // A freshly prepared screen counts as unchanged, so DataSelectRow does not ask for
                // confirmation until something is edited.
                m_bChengeAns = false;
            }
            catch (Exception theException)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), theException.Message);
            }
            finally
            {
                // The database access object is closed on every path, including the early return
                // for too many entries.
                i_ioaccess.close();
                i_ioaccess = null;
            }
        }

        /// <summary>
        /// 郵便番号より、住所検索ボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSerchZip_Click(object sender, EventArgs e)
        {
            FrmAddressSearch f = new FrmAddressSearch();
            try
            {
                // Only non-empty fields are passed, so the search dialog starts from what is
                // already typed.
                if (!string.IsNullOrEmpty(m_dispControl[8].Text))
                {
                    f.ZipCodeArea = m_dispControl[8].Text;
                }
                if (!string.IsNullOrEmpty(m_dispControl[9].Text))
                {
                    f.AddressArea1 = m_dispControl[9].Text;
                }
                if (!string.IsNullOrEmpty(m_dispControl[10].Text))
                {
                    f.AddressArea2 = m_dispControl[10].Text;
                }
                if (!string.IsNullOrEmpty(m_dispControl[11].Text))
                {
                    f.AddressArea3 = m_dispControl[11].Text;
                }
                f.ShowDialog();
                // Cancelling leaves all address fields as they were.
                if (f.CancelButtonClick)
                {
                    return;
                }
                //郵便番号を表示
                if (!string.IsNullOrEmpty(f.ZipCodeArea))
                {
                    // A seven-character result such as 1234567 is shown as 123-4567; a value
                    // shorter than three characters makes Substring throw, and the catch below
                    // logs it.
                    m_dispControl[8].Text = f.ZipCodeArea.Substring(0, 3) + "-" + f.ZipCodeArea.Substring(3);
                }
                //住所を非表示フィールドに代入
                m_dispControl[9].Text = f.AddressArea1;
                // These lines and the one above replace the address parts even when the dialog
                // returns them empty.
                m_dispControl[10].Text = f.AddressArea2;
                m_dispControl[11].Text = f.AddressArea3;
                //LTEL入力枠にフォーカスを当てる
                m_dispControl[13].Focus();
            }
            catch (Exception theException)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), theException.Message);
            }
            finally
            {
                // The dialog is disposed whether the user confirmed or cancelled, or an exception
                // occurred.
                f.Dispose();
                f = null;
            }
        }

        private void ZipCodeInput_Validated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 表示件数を1件戻します。
        /// </summary>
        private void btnDispUp_Click(object sender, EventArgs e)
        {
            try
            {

                dgvMaster.GridRowUpAction(1, 4);

                // Moving through the list also sets the change flag, so the next DataSelectRow
                // call asks before discarding.
                m_bChengeAns = true;
            }
            catch (Exception theException)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), theException.Message);
            }
        }

        /// <summary>
        /// 表示件数を1件進めます。
        /// </summary>
        private void btnDispDown_Click(object sender, EventArgs e)
        {
            try
            {

                dgvMaster.GridRowDownAction(1, 4);

                m_bChengeAns = true;
            }
            catch (Exception theException)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), theException.Message);
            }
        }

        #endregion
        #region ラジオボタン
        /// <summary>
        /// 法人情報　個人のラジオボタンを押したときに法人格の選択がされていたら、選択をクリアするためのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbPoint1_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbPoint1.Checked == true)
            {
                // Index -1 clears any chosen corporate status, and the combo stays disabled while
                // the individual option is checked.
                cmbCorporateStatus.SelectedIndex = -1;
                cmbCorporateStatus.Enabled = false;
            }
            else
            {
                cmbCorporateStatus.Enabled = true;
            }
        }
        #endregion
        #region 業種
        /// <summary>
        /// 業種　業種レベルの追加ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnItemAdd_Click(object sender, EventArgs e)
        {
            JobItemSelectFormDisplay();
        }

        /// <summary>
        /// 業種　業種レベルの削除ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnJobDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // With no current row, CurrentRow is null and the resulting exception is logged by
                // the catch.
                int selectLine = dgvJobItem.CurrentRow.Index;

                // A blank first cell marks an empty row, so there is nothing to delete.
                if (CommonMotions.chkCellBlank(dgvJobItem.CurrentRow.Cells[0].Value))
                {
                    return;
                }

                if (MessageBox.Show("選択した行を削除します。", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                {
                    return;
                }

                // Removing a row and then appending a blank one keeps the grid's row count
                // unchanged, leaving empty slots for SetSelectData to fill.
                dgvJobItem.Rows.RemoveAt(selectLine);
                //空白行を追加
                dgvJobItem.Rows.Add();

                m_bChengeAns = true;
            }
            catch (Exception theException)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), theException.Message);
            }
        }

        /// <summary>
        /// 業種情報　業種レベルのデータグリットビューがダブルクリックされたら選択フォームを開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // While locked, a double-click does not open the selection form.
            if (m_EditLock) { return; }
            JobItemSelectFormDisplay();
        }

        /// <summary>
        /// 業種情報　業種レベルのデータグリットビュー内に変化があった場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvItem_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            m_bChengeAns = true;
        }

        /// <summary>
        /// 登録日時テキスト変更時、日付取込とフォーマットonValidated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtInputDate_TextChanged(object sender, EventArgs e)
        {
            // The exact-type check ignores TextBox subclasses as well as any other sender.
            if (!sender.GetType().Equals(typeof(System.Windows.Forms.TextBox))) { return; }
            TextBox txt = (TextBox)sender;
            if (txt.Text.Length == 0) { return; }
            // Empty or non-date text is left as typed. Assigning Text below raises TextChanged
            // again, so this handler runs a second time on the reformatted value.
            if (!CommonMotions.chkDate(txt.Text.ToString())) { return; }
            // 取込日付の変更(平成に戻すときはこの行を削除)
            txt.Text = CommonMotions.cnvDate(txt.Text).ToShortDateString();
        }

        /// <summary>
        /// 業種情報　業種レベルの上へボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnItemUp_Click(object sender, EventArgs e)
        {
            try
            {
                dgvJobItem.GridRowUpAction(0, 1);
                m_bChengeAns = true;
            }
            catch (Exception theException)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), theException.Message);
            }
        }

        /// <summary>
        /// 業種情報　業種レベルの下へボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnItemDown_Click(object sender, EventArgs e)
        {
            try
            {                
                dgvJobItem.GridRowDownAction(0, 1);
                m_bChengeAns = true;
            }
            catch (Exception theException)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), theException.Message);
            }
        }

        #endregion
        #region 職種

        /// <summary>
        /// 職種選択ボックス内の文字をグリッド内に表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbItemType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {                
                // While m_InitFlg is set, changing the selection does not reload the list through
                // DispGridData; the two handlers below follow the same rule.
                if (m_InitFlg) { return; }
                DispGridData();
            }
            catch (Exception theException)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), theException.Message);
            }
        }
        /// <summary>
        /// 五十音選択ボックス内の文字をグリッド内に表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbJapaneseSyllabary_SelectedIndexChanged(object sender, EventArgs e)
        {            
            try
            {                
                if (m_InitFlg) { return; }
                DispGridData();                
            }
            catch (Exception theException)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), theException.Message);
            }
        }
        /// <summary>
        /// 専門技能選択ボックス内の文字をグリッド内に表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbLabour_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {                
                if (m_InitFlg) { return; }
                DispGridData();
            }
            catch (Exception theException)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), theException.Message);
            }
        }

        #endregion
        #region 資格

        /// <summary>
        /// 資格データグリッドビュー内がダブルクリックされたら、資格選択フォームを開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvJobLink_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (m_EditLock) { return; }
            JobLinkSelectFormDisplay();
        }

        private void btnJobLinkAdd_Click(object sender, EventArgs e)
        {
            JobLinkSelectFormDisplay();
        }

        private void btnJobLinkDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as btnJobDelete_Click, applied to the job link grid.
                int selectLine = dgvJobLink.CurrentRow.Index;

                if (CommonMotions.chkCellBlank(dgvJobLink.CurrentRow.Cells[0].Value))
                {
                    return;
                }

                if (MessageBox.Show("選択した行を削除します。", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                {
                    return;
                }

                dgvJobLink.Rows.RemoveAt(selectLine);
                //空白行を追加
                dgvJobLink.Rows.Add();

                m_bChengeAns = true;
            }
            catch (Exception theException)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), theException.Message);
            }
        }

        private void btnJobLinkUp_Click(object sender, EventArgs e)
        {
            try
            {
                dgvJobLink.GridRowUpAction(0, 1); 
                m_bChengeAns = true;
            }
            catch (Exception theException)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), theException.Message);
            }
        }

        private void btnJobLinkDown_Click(object sender, EventArgs e)
        {
            try
            {
                dgvJobLink.GridRowDownAction(0, 1); 
                m_bChengeAns = true;
            }
            catch (Exception theException)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), theException.Message);
            }
        }
        #endregion
        #region メールアドレス関連
        private void btnMailAdd_Click(object sender, EventArgs e)
        {
            CreateNewLine();
        }

        private void btnMailDel_Click(object sender, EventArgs e)
        {
            DeleteExistsLine();
        }

        /// <summary>
        /// Datagridview再編集対応
        /// </summary>
        private void dgvMail_CurrentCellChanged(object sender, EventArgs e)
        {
            // Committing a dirty cell when the current cell moves stores the edited value in the
            // grid before another cell is edited.
            DataGridView dgv = (DataGridView)sender;
            if (dgv.IsCurrentCellDirty)
            {
                dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
        #endregion
        #endregion
        #region メソッド
        #region 参照表示

        /// <summary>
        /// Shows the stored record for m_CompanyCode in reference mode. It acts only when the form
        /// is a sub form, the edit lock is on and a company code is set, so the caller must set all
        /// three first.
        /// </summary>
        public void DispReferenceData()
        {
            try
            {
                if (!m_SubForm) { return; }
                if (!m_EditLock) { return; }
                if (m_CompanyCode == 0) { return; }

                ClearDisplay(false);
                DispMentenanceData();
                m_dispControl[22].Text = CommonDefine.EditModeStringRef;
                m_dispControl[36].Focus();
            }
            catch (Exception theException)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), theException.Message);
            }
        }

        #endregion

        #region 画面設定
        /// <summary>
        /// 表示に使うコントロールをDispCtrlの位置へ割り振る
        /// </summary>
        private void SetDisplayObject()
        {
            // The array has one slot per DispCtrl name, so its size follows the enum.
            m_dispControl = new Control[Enum.GetNames(typeof(DispCtrl)).Length];
            m_dispControl[(int)DispCtrl.CompanyCode] = lblCompanyCode;
            m_dispControl[(int)DispCtrl.CorporateStatusName] = cmbCorporateStatus;
            TextBox[] txtInputs = { txtInput02, txtInput03, txtInput04, txtInput05, txtInput06, txtInput07,
                                    txtInput08, txtInput09, txtInput10, txtInput11, txtInput12, txtInput13,
                                    txtInput14, txtInput15 };
            // The loop assumes 14 consecutive DispCtrl members starting at CompanyName, matched in
            // order to txtInput02 through txtInput15.
            for (int i = 0; i < txtInputs.Length; i++)
            {
                m_dispControl[(int)DispCtrl.CompanyName + i] = txtInputs[i];
            }
            m_dispControl[(int)DispCtrl.GridMail] = dgvMail;
            m_dispControl[(int)DispCtrl.btnMailAdd] = btnMailAdd;
            m_dispControl[(int)DispCtrl.btnMailDel] = btnMailDel;
            m_dispControl[(int)DispCtrl.JapaneseSyllabary] = txtInput19;
            m_dispControl[(int)DispCtrl.StartDate] = txtInput20;
            m_dispControl[(int)DispCtrl.Note] = txtInput21;
            m_dispControl[(int)DispCtrl.EditMode] = lblEditMode;
            m_dispControl[(int)DispCtrl.btnSerchZip] = btnSerchZip;
            m_dispControl[(int)DispCtrl.PointNone] = rdbPoint1;
            m_dispControl[(int)DispCtrl.PointFront] = rdbPoint2;
            m_dispControl[(int)DispCtrl.PointRear] = rdbPoint3;
            m_dispControl[(int)DispCtrl.GridJobItem] = dgvJobItem;
            m_dispControl[(int)DispCtrl.btnJobItemAdd] = btnJobItemAdd;
            m_dispControl[(int)DispCtrl.btnJobItemDelte] = btnJobItemDelete;
            m_dispControl[(int)DispCtrl.GridJobLink] = dgvJobLink;
            m_dispControl[(int)DispCtrl.btnJobLinkAdd] = btnJobLinkAdd;
            m_dispControl[(int)DispCtrl.btnJobLinkDelte] = btnJobLinkDelete;
            m_dispControl[(int)DispCtrl.PaymentNormal] = rdbPayment01;
            m_dispControl[(int)DispCtrl.PaymentLabour] = rdbPayment02;
            TextBox[] txtKanaBank = { txtInput36, txtInput37, txtInput38, txtInput39, txtInput40, txtInput41, txtInput42,
                                      txtInput43, txtInput44, txtInput45, txtInput46, txtInput47, txtInput48, txtInput49 };
            // The same consecutive layout is assumed from CompanyNameKana, matched in order to
            // txtInput36 through txtInput49.
            for (int i = 0; i < txtKanaBank.Length; i++)
            {
                m_dispControl[(int)DispCtrl.CompanyNameKana + i] = txtKanaBank[i];
            }
        }

        /// <summary>
        /// メールアドレスの入力欄を製品に合わせる（オリジナルは配信先付きの一覧、他は1件の入力欄）
        /// </summary>
        private void SetInitStyle()
        {
            // Originals products show the mail grid with its add and delete buttons; all other
            // products show the single text box txtInput15.
            bool bMailGrid = (ProductDefine.ProductType == (int)ProductDefine.ProductTypeDef.Originals);
            // A row height of 0 hides that layout row. For example, under Originals the
            // single-mail row gets 0, and rows CompanyMail1 through CompanyMailBtnRow get 28.
            tableLayoutPanel1.RowStyles[(int)DspDataRowDef.CompanyMail].Height = bMailGrid ? 0 : 28;
            for (int i = (int)DspDataRowDef.CompanyMail1; i <= (int)DspDataRowDef.CompanyMailBtnRow; i++)
            {
                tableLayoutPanel1.RowStyles[i].Height = bMailGrid ? 28 : 0;
            }
            txtInput15.Visible = !bMailGrid;
            dgvMail.Visible = bMailGrid;
            btnMailAdd.Visible = bMailGrid;
            btnMailDel.Visible = bMailGrid;
        }

        /// <summary>
        /// 法人格コンボに法人格マスタを並べる
        /// </summary>
        private void InitcmbCorporateStatusCombBox()
        {
            IOMBusinessType ioType = new IOMBusinessType();
            try
            {
                List<BusinessTypeMaster> list = new List<BusinessTypeMaster>();
                // If the query fails, the combo is left unfilled; the finally still closes the
                // connection.
                if (!ioType.SelectAction(" Order By DisplayOrder", ref list)) return;
                List<KeyValuePair<int, string>> CmbWork = new List<KeyValuePair<int, string>>();
                foreach (BusinessTypeMaster rec in list)
                {
                    // Each entry pairs the business type code with its name, so the combo's value
                    // is the code.
                    CmbWork.Add(new KeyValuePair<int, string>(rec.BusinessTypeCode, rec.BusinessTypeName));
                }
                ComboBoxAction.InitDataSetCombBox(cmbCorporateStatus, CmbWork);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ioType.close();
                ioType = null;
            }
        }
        #endregion

        #region 行選択・選択画面
        /// <summary>
        /// 一覧で選んだ協力会社を表示する
        /// </summary>
        private void DataSelectRow()
        {
            try
            {
                // Unsaved changes must be confirmed as discarded before another row is shown;
                // answering No keeps the current screen.
                if (m_bChengeAns)
                {
                    if (MessageBox.Show("データに変更があります、登録内容を破棄してよろしいでしょうか？", "終了確認",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return;
                    }
                }
                if (dgvMaster.CurrentRow == null) return;

                // 空行は表示を消してロックする
                object code = dgvMaster.CurrentRow.Cells[(int)GridColumn.CompanyCode].Value;
                // A blank code cell marks an empty list row. The display is cleared and
                // m_CompanyCode is reset to 0, so no record counts as loaded.
                if (CommonMotions.chkCellBlank(code))
                {
                    m_CompanyCode = 0;
                    ClearDisplay(false);
                    return;
                }
                m_CompanyCode = CommonMotions.cnvInt(code);
                DispMentenanceData();
                // The mode label shows reference mode under the edit lock and edit mode otherwise;
                // a locked screen is then made read-only.
                m_dispControl[(int)DispCtrl.EditMode].Text = m_EditLock ? CommonDefine.EditModeStringRef : CommonDefine.EditModeStringEdit;
                if (m_EditLock)
                {
                    ExecReadOnly();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 作業品目選択画面を開き、選んだ品目を作業品目一覧へ入れる
        /// </summary>
        private void JobItemSelectFormDisplay()
        {
            // There is no catch here, so exceptions from the dialog reach the calling handler; the
            // finally still disposes the form.
            FrmSubContractorItem frm = new FrmSubContractorItem();
            try
            {
                frm.DialogUsed = true;
                frm.ShowDialog();
                // EndButton means the dialog was closed without a choice, so the grid is left
                // unchanged.
                if (frm.EndButton) return;
                SetSelectData(dgvJobItem, frm.SelectData);
            }
            finally
            {
                frm.Dispose();
            }
        }

        /// <summary>
        /// 職種選択画面を開き、選んだ職種を職種一覧へ入れる
        /// </summary>
        private void JobLinkSelectFormDisplay()
        {
            FrmSubContractorJobCategory frm = new FrmSubContractorJobCategory();
            try
            {
                frm.DialogUsed = true;
                frm.ShowDialog();
                if (frm.EndButton) return;
                SetSelectData(dgvJobLink, frm.SelectData);
            }
            finally
            {
                frm.Dispose();
            }
        }

        /// <summary>
        /// 選択データ（コード・名称）を一覧の空行へ入れる（既にあるコードは入れない）
        /// </summary>
        private void SetSelectData(DataGridView dgv, List<KeyValuePair<int, string>> SelectData)
        {
            // For each selected pair, a code already in column 0 is skipped. Otherwise the pair
            // goes into the first row whose column 0 is blank, or into a newly appended row. For
            // example, with code 3 present and two blank rows, selecting 3 and 5 skips 3 and
            // writes 5 and its name into the first blank row.
            foreach (KeyValuePair<int, string> data in SelectData)
            {
                if (dgv.Rows.Cast<DataGridViewRow>().Any(r => CommonMotions.cnvInt(r.Cells[0].Value) == data.Key)) continue;
                DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => CommonMotions.chkCellBlank(r.Cells[0].Value));
                if (row == null) row = dgv.Rows[dgv.Rows.Add()];
                row.Cells[0].Value = data.Key;
                row.Cells[1].Value = data.Value;
                // The change flag is set only when at least one pair is actually written.
                m_bChengeAns = true;
            }
        }
        #endregion

        #region 一覧絞込み条件
        /// <summary>作業品目の絞込み条件</summary>
        private string GetSqlFromCmbItemType()
        {
            // SelectedIndex 0 or -1 yields no condition. Any later entry limits companies to those
            // linked to that item code in SubContractorJobItem.
            if (cmbItemType.SelectedIndex < 1) return string.Empty;
            return string.Format("CompanyCode In (Select CompanyCode From SubContractorJobItem Where ItemCode = {0})",
                                 CommonMotions.cnvInt(cmbItemType.SelectedValue));
        }

        /// <summary>50音の絞込み条件</summary>
        private string GetSqlFromcmbJapaneseSyllabary()
        {
            if (cmbJapaneseSyllabary.SelectedIndex < 1) return string.Empty;
            // The value is escaped with MySqlHelper.EscapeString before it is placed inside quotes
            // in the condition.
            return string.Format("JapaneseSyllabary = '{0}'",
                                 MySqlHelper.EscapeString(CommonMotions.cnvString(cmbJapaneseSyllabary.SelectedValue)));
        }

        /// <summary>業者区分の絞込み条件</summary>
        private string GetSqlFromcmbLabour()
        {
            if (cmbLabour.SelectedIndex < 1) return string.Empty;
            // The selected value is converted to an integer before it is inserted into the
            // condition.
            return string.Format("labourKind = {0}", CommonMotions.cnvInt(cmbLabour.SelectedValue));
        }
        #endregion
        #endregion


		private void btnHelp_Click(object sender, EventArgs e)
		{
			//データ入力支援クラス

			try
			{
                // While helpfrm is set, further clicks do nothing.
                if (helpfrm != null) { return; }

				helpfrm = new ProcessManagement.Forms.DataEntry.FrmHelp();
                // The close handler resets helpfrm, which lets the button open the window again.
                helpfrm.FormClosed += new FormClosedEventHandler(
                    FrmHelp_FormClosed);
				helpfrm.ProcessNo = 109;//協力会社

				// Show(this) makes the help window owned by this form but modeless.
				helpfrm.Show(this);
			}
			catch (Exception theException)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), theException.Message);
                // On failure the partly created window is disposed and the reference cleared, so a
                // later click can try again.
                helpfrm.Dispose();
                helpfrm = null;
			}
		}
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // On close the window is disposed and forgotten, a garbage collection is
                // requested, and this form is brought back to the front.
                helpfrm.Dispose();
                helpfrm = null;//1回閉じたら参照をNullにして再に開けるようにしておく
                GC.Collect();
                this.Activate();//自分のフォームをアクティブにする
            }
            catch (Exception theException)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), theException.Message);
            }
        }
    }
}
