using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Text;

using log4net;
 
using ProcessManagement;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.Master
{
    public partial class FrmSubContractor : System.Windows.Forms.Form
    {
        /// <summary>
        /// メンテナンスデータ表示
        /// </summary>
        private void DispMentenanceData()
        {
            // Each table has its own IO helper. All five are closed in the finally block,
            // whichever way the method exits.
            IOMSubContractor iomMaster = new IOMSubContractor();
            IOMSubContractorJobItem iomItem = new IOMSubContractorJobItem();
            IOMSubContractorItem iomMaterial = new IOMSubContractorItem();
            IOMSubContractorJobLink iomLink = new IOMSubContractorJobLink();
            IOMSubContractorJobCategory iomJobCategory = new IOMSubContractorJobCategory();

            try
            {
                // ClearDisplay(true) empties the fields and grids and locks the inputs. Because of
                // the true argument it skips resetting the combo boxes and m_bChengeAns. It also
                // detaches and then reattaches the change handlers around its own work.
                ClearDisplay(true);
                // The handlers are detached again so that filling the text boxes below does not
                // fire valueChange and mark the record as edited.
                SetChangeEvent(false);

                // Code 0 means no company is selected, so a blank entry form is opened. The inputs
                // are unlocked, the change flag is reset and the handlers go back on. The finally
                // block still pads both grids to four empty rows.
                if (m_CompanyCode == 0)
                {
                    ControlLock(true);
                    m_bChengeAns = false;
                    SetChangeEvent(true);
                    return;
                }

                SubContractorMaster master = new SubContractorMaster();
                string strPrimary = iomMaster.CreatePrimarykeyString(m_CompanyCode);
                // If the master row cannot be read, the form stays cleared and locked with four
                // empty rows in each grid.
                if (!iomMaster.SelectAction(strPrimary, ref master, true))
                {
                    dgvJobItem.RowCount = 4;
                    dgvJobLink.RowCount = 4;
                    return;
                }

                // label27 is shown only when the stored DeleteFlg is nonzero.
                if (master.DeleteFlg != 0)
                {
                    label27.Visible = true;
                }
                else
                {
                    label27.Visible = false;
                }

                m_dispControl[0].Text = master.CompanyCode.ToString();
                m_dispControl[1].Text = master.CorporateStatusName.ToString();
                // The status-point radio buttons map to 0, 1 and 2. The status combo box can be
                // used only for 1 and 2. Any other value leaves both controls as they were.
                switch (master.CorporateStatusPoint)
                {
                    case 0:
                        rdbPoint1.Checked = true;
                        cmbCorporateStatus.Enabled = false;
                        break;
                    case 1:
                        rdbPoint2.Checked = true;
                        cmbCorporateStatus.Enabled = true;
                        break;
                    case 2:
                        rdbPoint3.Checked = true;
                        cmbCorporateStatus.Enabled = true;
                        break;
                }

                m_dispControl[2].Text = master.CompanyName;        // 社名
                m_dispControl[3].Text = master.CEOPositionName;    // 代表者役職名

                if (master.CEOName.Length > 0)
                {
                    m_dispControl[4].Text = master.CEOName;            // 代表者姓
                    // The search starts at index 1, so a full-width space at position 0 is never
                    // taken as the separator. nPoint > 0 below therefore means a real split point
                    // was found.
                    int nPoint = master.CEOName.IndexOf("　", 1);
                    if (nPoint > 0)
                    {
                        m_dispControl[4].Text = master.CEOName.Substring(0, nPoint);            // 代表者姓
                        m_dispControl[5].Text = master.CEOName.Substring(nPoint + 1);            // 代表者名
                    }
                }

                // The contact person name is split the same way as the CEO name, into boxes 6 and
                // 7.
                if (master.ContactPersonName.Length > 0)
                {
                    m_dispControl[6].Text = master.ContactPersonName;        // 担当者姓
                    int nPoint = master.ContactPersonName.IndexOf("　", 1);
                    if (nPoint > 0)
                    {
                        m_dispControl[6].Text = master.ContactPersonName.Substring(0, nPoint);        // 担当者姓
                        m_dispControl[7].Text = master.ContactPersonName.Substring(nPoint + 1);        // 担当者名
                    }
                }

                m_dispControl[8].Text = master.ZipCode;          // 郵便番号
                m_dispControl[9].Text = master.Address1;         // 住所１
                m_dispControl[10].Text = master.Address2;         // 住所２
                m_dispControl[11].Text = master.Address3;         // 住所３
                m_dispControl[12].Text = master.CellPhoneNumber;    // 携帯番号
                m_dispControl[13].Text = master.PhoneNumber;     // 電話番号
                m_dispControl[14].Text = master.FaxNumber;       // FAX番号
                // 経審ランク
                m_dispControl[19].Text = master.JapaneseSyllabary;
                m_dispControl[20].Text = CommonMotions.cnvDateToUndecidedString(master.StartDate);    // 企業との取引開始日
                m_dispControl[21].Text = master.Note.ToString();    // 備考

                // When ProductType is nonzero, one mail address is kept on the master row and
                // shown in box 15. When it is 0, the addresses come from separate tables and are
                // shown in the mail grid.
                if (ProductDefine.ProductType != 0)
                {
                    m_dispControl[15].Text = master.MailAddress;
                }
                else
                {
                    SetMailGridData();
                }

                // Payment kind 0 selects the first payment radio button and 1 the second. Other
                // values keep the default that ClearDisplay set, which is rdbPayment01.
                switch (master.labourKind)
                {
                    case 0:    // 出来高
                        rdbPayment01.Checked = true;
                        break;
                    case 1:     // 日給
                        rdbPayment02.Checked = true;
                        break;
                }

                //--- カナ関係start
                m_dispControl[36].Text = master.CompanyNameKana;        // 社名
                // Unlike the kanji names, the kana CEO name is copied to box 37 before the length
                // test. An empty value therefore writes an empty string there. A non-empty value
                // is split at a full-width space in the same way.
                m_dispControl[37].Text = master.CEONameKana;            // 代表者姓
                if (master.CEONameKana.Length > 0)
                {
                    int nPoint = master.CEONameKana.IndexOf("　", 1);
                    if (nPoint > 0)
                    {
                        m_dispControl[37].Text = master.CEONameKana.Substring(0, nPoint);          // 代表者姓
                        m_dispControl[38].Text = master.CEONameKana.Substring(nPoint + 1);         // 代表者名
                    }
                }

                if (master.ContactPersonNameKana.Length > 0)
                {
                    m_dispControl[39].Text = master.ContactPersonNameKana;        // 担当者姓
                    int nPoint = master.ContactPersonNameKana.IndexOf("　", 1);
                    if (nPoint > 0)
                    {
                        m_dispControl[39].Text = master.ContactPersonNameKana.Substring(0, nPoint);    // 担当者姓
                        m_dispControl[40].Text = master.ContactPersonNameKana.Substring(nPoint + 1);    // 担当者名
                    }
                }
                //--- カナ関係end

                m_dispControl[41].Text = master.RequestImputId;        // 依頼者ログインＩＤ
                m_dispControl[42].Text = master.Password;               // パスワード
                // 銀行番号
                if (master.BankCode > 0)
                {
                    // Bank codes are padded to three digits, so 5 is shown as "005". A code of 0
                    // leaves the box empty, as ClearDisplay left it. The branch code below is
                    // handled the same way.
                    m_dispControl[43].Text = master.BankCode.ToString("000");
                }
                m_dispControl[44].Text = master.BankName;               // 銀行名
                // 支店番号
                if (master.BankBranchCode > 0)
                {
                    m_dispControl[45].Text = master.BankBranchCode.ToString("000");
                }
                m_dispControl[46].Text = master.BankBranchName;         // 支店名
                // 口座種別
                switch (master.BankAccountKind)
                {
                    // Account kinds 0 to 3 select one of four radio buttons. ClearDisplay does not
                    // reset these buttons, so a value outside that range leaves whichever one was
                    // checked before.
                    case 0:   // 普通
                        rdbAccountKind1.Checked = true;
                        break;
                    case 1:   // 当座
                        rdbAccountKind2.Checked = true;
                        break;

                    case 2:   // 総合
                        rdbAccountKind3.Checked = true;
                        break;
                    case 3:   // 貯蓄
                        rdbAccountKind4.Checked = true;
                        break;
                }

                // 口座番号
                if (master.BankAccountNo > 0)
                {
                    // The account number is padded to seven digits, so 1234 is shown as "0001234".
                    // A value of 0 leaves the box empty.
                    m_dispControl[47].Text = master.BankAccountNo.ToString("0000000");

                }

                m_dispControl[48].Text = master.BankAccountName;        // 口座名
                // The "#,0" format adds group separators, so 1500 is shown as "1,500". Unlike the
                // bank fields, a fee of 0 is shown as "0" rather than left empty.
                m_dispControl[49].Text = master.TransferFees.ToString("#,0");    // 振込手数料

                // 工種データ
                string strPrimary2 = iomItem.CreatePrimarykeyString(m_CompanyCode, 0)
                    + " Order By DisplayOrder";
                // Job item rows for this company are read in DisplayOrder. Each row's ItemCode is
                // then looked up to get its name.
                List<SubContractorJobItem> itemList = new List<SubContractorJobItem>();
                if (iomItem.SelectAction(strPrimary2, ref itemList, true))
                {
                    foreach (SubContractorJobItem item in itemList)
                    {
                        string strPrimary3 = iomMaterial.CreatePrimarykeyString(item.ItemCode);
                        List<SubContractorItemMaster> materialLsit = new List<SubContractorItemMaster>();
                        // Every item record returned for the code adds one grid row holding the
                        // code and the name. A code that matches no record adds no row.
                        iomMaterial.SelectAction(strPrimary3, ref materialLsit, true);
                        foreach (SubContractorItemMaster material in materialLsit)
                        {
                            dgvJobItem.Rows.Add(item.ItemCode, material.ItemName);
                        }
                    }
                }

                // 職種データ
                string strPrimary4 = iomItem.CreatePrimarykeyString(m_CompanyCode, 0)
                    + " Order By DisplayOrder";
                // Job link rows are read in display order. Each link's JobCategoryCode is looked
                // up in the category table, and one grid row holding the code and the category
                // name is added for each match.
                List<SubContractorJobLink> linkList = new List<SubContractorJobLink>();
                if (iomLink.SelectAction(strPrimary4, ref linkList, true))
                {
                    foreach (SubContractorJobLink link in linkList)
                    {
                        string strPrimary5 = iomJobCategory.CreatePrimarykeyString(link.JobCategoryCode);
                        List<SubContractorJobCategory> masterLsit = new List<SubContractorJobCategory>();
                        iomJobCategory.SelectAction(strPrimary5, ref masterLsit, true);
                        foreach (SubContractorJobCategory category in masterLsit)
                        {
                            dgvJobLink.Rows.Add(link.JobCategoryCode, category.JobCategoryName);
                        }
                    }
                }

                // Editing is switched back on only after every field and grid is filled. The
                // change flag is then reset, and the handlers are reattached last, so nothing done
                // during the load counts as a user edit.
                ControlLock(true);

                m_bChengeAns = false;
                SetChangeEvent(true);

                return;
            }
            catch (Exception ex)
            {
                // Any exception is logged and the method returns. Whatever was filled in before
                // the error stays on screen.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                // The helpers are closed here whether the load succeeded, returned early or threw
                // an exception.
                iomMaster.close();
                iomMaster = null;
                iomItem.close();
                iomItem = null;
                iomMaterial.close();
                iomMaterial = null;
                iomLink.close();
                iomLink = null;
                iomJobCategory.close();
                iomJobCategory = null;

                // Both grids are padded to at least four rows for input. For example, a grid
                // holding one row gets 4 − 1 = 3 blank rows, and a grid with five or more rows is
                // left as it is.
                if (dgvJobItem.RowCount < 4)
                {
                    dgvJobItem.RowCount += 4 - dgvJobItem.RowCount;
                }
                if (dgvJobLink.RowCount < 4)
                {
                    dgvJobLink.RowCount += 4 - dgvJobLink.RowCount;
                }
            }
        }
        /// <summary>
        /// メールデータ表示
        /// </summary>
        private void SetMailGridData()
        {
            // Builds the mail grid from two tables. Each address becomes one row, and its delivery
            // settings are shown as four check-box columns.
            IOAllFreeSQL iomAllFree = new IOAllFreeSQL();
            try
            {
                DataGridView dgv = this.dgvMail;

                // The grid is emptied first. If the query fails or finds nothing, the grid stays
                // empty.
                dgv.Rows.Clear();

                StringBuilder strSql = new StringBuilder();
                // The left join keeps addresses that have no delivery setting, as a record whose
                // MailDelivery is empty. An address with several settings produces one record per
                // setting.
                strSql.Append("Select");
                strSql.Append(" A.CompanyCode");
                strSql.Append(", A.SeqNo");
                strSql.Append(", A.MailAddress");
                strSql.Append(", B.MailDelivery");
                strSql.Append(" From subcontractormail As A");
                strSql.Append("      Left Join subcontrmaildelivery As B");
                strSql.Append("           On B.CompanyCode = A.CompanyCode");
                strSql.Append("           And B.SeqNo = A.SeqNo");
                strSql.Append(" Where");
                // Only the current company's addresses are read. The ordering puts the records of
                // each SeqNo next to each other, which the row-collapsing loop below relies on.
                strSql.AppendFormat(" A.CompanyCode = {0}", this.m_CompanyCode);
                strSql.Append(" Order By A.CompanyCode, A.SeqNo, B.MailDelivery");

                ArrayList ar = new ArrayList();

                // Each record is an object array of CompanyCode, SeqNo, MailAddress and
                // MailDelivery, in that order.
                if (!iomAllFree.ExecuteReader(strSql.ToString(), ref ar, true))
                {
                    return;
                }

                //---- データ無し
                if (ar.Count < 1)
                {
                    return;
                }

                // intSeq numbers the grid rows from 1. strBefor holds the last address that was
                // given a row.
                int intSeq = 0;
                string strBefor = string.Empty;

                foreach (object[] record in ar)
                {
                    string strMail = CommonMotions.cnvString(record[2]);
                    // A new grid row is added only when the address differs from the one before
                    // it. Two records for the same address with deliveries 1 and 3 therefore give
                    // a single row.
                    if (strBefor != strMail)
                    {
                        strBefor = strMail;
                        int x = dgv.Rows.Add(1);

                        DataGridViewRow row1 = dgv.Rows[x];
                        row1.Cells[0].Value = CommonMotions.cnvInt(record[1]);
                        // Column 0 holds the stored SeqNo. Column 1 gets intSeq after it has been
                        // incremented, so the rows are numbered 1, 2, 3 in display order.
                        row1.Cells[1].Value = intSeq += 1;
                        row1.Cells[2].Value = strMail;

                        // Every record with the same address text, wherever it sits in the result,
                        // contributes its delivery value to this row.
                        foreach (object[] record1 in ar
                               .Cast<object[]>()
                               .Where(rec => strMail == CommonMotions.cnvString(rec[2]))
                               .ToList())
                        {
                            int intDelivery = CommonMotions.cnvInt(record1[3]);
                            int intCol = 0;
                            // Delivery values 1 to 4 map to check-box columns 3 to 6. For example,
                            // value 2 ticks column 4. Any other value, including an empty one,
                            // leaves intCol at 0.
                            switch (intDelivery)
                            {
                                case 1: intCol = 3; break;
                                case 2: intCol = 4; break;
                                case 3: intCol = 5; break;
                                case 4: intCol = 6; break;
                            }
                            // The intCol >= 1 test skips the records whose delivery value had no
                            // column mapped to it.
                            if (intCol >= 1)
                            {
                                row1.Cells[intCol].Value = true;
                            }
                        }
                    }
                }

                // 送信先を表示する列に合わせる
                dgv.FirstDisplayedScrollingColumnIndex = 3;
                return;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                // The query helper is closed here on every exit path, including after an
                // exception.
                iomAllFree.close();
                iomAllFree = null;
            }
        }
        /// <summary>
        /// 変更時に呼ばれるイベントを更新
        /// </summary>
        /// <param name="bSetOn">ON:True - OFF:False</param>
        private void SetChangeEvent(bool bSetOn)
        {
            try
            {
                // Only the direct children of tableLayoutPanel1 are visited, so text boxes nested
                // inside other containers are not touched.
                foreach (Control ctrl in this.tableLayoutPanel1.Controls)
                {
                    if (!CommonMotions.chkObjectIsNull(ctrl))
                    {
                        // The match is on the exact runtime type, so only controls whose type is
                        // exactly TextBox or TextBoxEX get the handler.
                        if (ctrl.GetType().Equals(typeof(TextBox)) ||
                            ctrl.GetType().Equals(typeof(TextBoxEX)))
                        {
                            if (bSetOn)
                            {
                                // Adding the same handler twice makes it fire twice. Calls with
                                // true and false therefore have to stay paired, as they are in
                                // ClearDisplay and DispMentenanceData.
                                ctrl.TextChanged += new EventHandler(valueChange);
                            }
                            else
                            {
                                // Removing a newly created delegate still works, because delegates
                                // built from the same method and target compare equal. Removing
                                // one that is not attached does nothing.
                                ctrl.TextChanged -= new EventHandler(valueChange);
                            }
                        }
                    }
                }

                // The grid handlers follow the same on/off switch, so changes to the job item grid
                // during a load do not fire either.
                if (bSetOn)
                {
                    this.dgvJobLink.CellDoubleClick +=new DataGridViewCellEventHandler(dgvJobLink_CellDoubleClick);
                    this.dgvJobItem.CellValueChanged += new DataGridViewCellEventHandler(dgvItem_CellValueChanged);
                }
                else
                {
                    this.dgvJobLink.CellDoubleClick -= new DataGridViewCellEventHandler(dgvJobLink_CellDoubleClick);
                    this.dgvJobItem.CellValueChanged -= new DataGridViewCellEventHandler(dgvItem_CellValueChanged);
                }
            }
            catch (Exception ex)
            {
                // An error is logged and the remaining handlers are left as they were at that
                // point.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }
        /// <summary>
        /// 入力コントロールロック
        /// </summary>
        /// <param name="bctrl">true-使用可/False-使用不可</param>
        private void ControlLock(bool bctrl = true)
        {
            // true makes the fields editable and false locks them. Labels are skipped. Grids in
            // m_dispControl are never changed here.
            foreach (Control dic in m_dispControl)
            {
                if (!CommonMotions.chkObjectIsNull(dic))
                {
                    // ラベルではない場合
                    if (!dic.GetType().Equals(typeof(System.Windows.Forms.Label)))
                    {
                        // テキストボックスの場合
                        if (dic.GetType().Equals(typeof(System.Windows.Forms.TextBox)))
                        {
                            ((System.Windows.Forms.TextBox)dic).ReadOnly = !bctrl;
                        }
                        else
                        {
                            // イベントBoxはReadOnlyプロパティーが無いので、 Enabledで制御する
                            if (!dic.GetType().Equals(typeof(System.Windows.Forms.DataGridView)) &&
                                !dic.GetType().Equals(typeof(DataGridViewEX)))
                            {
                                // Only a control whose exact type is TextBox gets ReadOnly. Every
                                // other non-grid control, including TextBoxEX, combo boxes and
                                // radio buttons, is switched through Enabled instead.
                                dic.Enabled = bctrl;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 表示項目クリア
        /// </summary>
        /// <param name="EdiDataDisp">表示クリア時のみ、該当データを維持する</param>
        private void ClearDisplay(bool EdiDataDisp = false)
        {
            // The handlers are detached before the text is cleared, so clearing does not fire
            // valueChange. The finally block reattaches them.
            SetChangeEvent(false);

            try
            {
                foreach (Control dic in m_dispControl)
                {
                    if (!CommonMotions.chkObjectIsNull(dic))
                    {
                        // ラジオボタン・ボタン・グリッド以外の場合
                        if (!dic.GetType().Equals(typeof(System.Windows.Forms.RadioButton)) &&
                            !dic.GetType().Equals(typeof(System.Windows.Forms.Button)) &&
                            !dic.GetType().Equals(typeof(DataGridViewEX)))
                        {
                            // Text is cleared on every control except radio buttons, buttons and
                            // DataGridViewEX grids.
                            dic.Text = "";
                            // chgBackColor is passed the same success flag that DispFeildCheck
                            // uses for valid fields, which removes any error colouring left by an
                            // earlier check.
                            CommonMotions.chgBackColor(dic, true, false);
                        }
                    }
                }
                // Payment kind returns to the first option. The three grids are emptied so that a
                // load or a new entry starts with no rows.
                rdbPayment01.Checked = true;
                dgvJobItem.Rows.Clear();
                dgvJobLink.Rows.Clear();
                dgvMail.Rows.Clear();

                // The company code label and its caption are hidden for a new entry (code 0) and
                // shown for an existing company.
                if (m_CompanyCode == 0)
                {
                    lblCompanyCode.Visible = false;
                    lblCompanyCodelabel.Visible = false;
                }
                else
                {
                    lblCompanyCode.Visible = true;
                    lblCompanyCodelabel.Visible = true;
                }
                // The form is locked after clearing. DispMentenanceData unlocks it with
                // ControlLock(true) once the data is in place.
                ControlLock(false);

                // A caller that is about to load data passes true, which leaves the combo
                // selections and m_bChengeAns alone. The finally block still runs and reattaches
                // the handlers.
                if (EdiDataDisp)
                {
                    return;
                }

                //工種
                cmbItemType.SelectedIndex = -1;

                // 経審CODE
                cmbJapaneseSyllabary.SelectedIndex = -1; 
                cmbLabour.SelectedIndex = -1;

                // 会社状態
                cmbCorporateStatus.SelectedIndex = -1; 

                // A full clear also resets the change flag, after the combo boxes have been set to
                // no selection (index -1).
                m_bChengeAns = false;

                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                // Handlers are reattached even if clearing threw an exception.
                SetChangeEvent(true);
            }
        }
        /// <summary>項目編集チェック
        /// 会社名～Faxまで１つ以上入力されている必要がある
        /// </summary>
        /// <returns>True-OK False-NG</returns>
        private bool DispFeildCheck()
        {
            // bOK &= call() always runs the call, because & does not short-circuit. Every field is
            // checked and coloured even after an earlier one has failed, so the user sees all
            // errors at once.
            bool bOK = true;  // 最終OK/NG
            // Counts how many fields hold any text. It only decides whether the form is empty; it
            // does not affect validity.
            int intFieldCounter = 0;    // 編集フィールドセット数

            try
            {
                if (m_dispControl[2].Text.Length != 0)          // 社名
                {
                    intFieldCounter += 1;
                };
                bOK &= CommonMotions.DispFieldLengthCheck(m_dispControl[2], 100, true);

                if (m_dispControl[3].Text.Length != 0)          // 代表者役職名
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldLengthCheck(m_dispControl[3], 60, false);

                // 代表者姓名           
               string strCEO = m_dispControl[4].Text + m_dispControl[5].Text;
               // The surname and given name are joined and checked as one value against the limit
               // of 60. Both boxes get the same colour, so the pair counts as one field and fails
               // together.
               if (strCEO.Length != 0)
               {
                   intFieldCounter += 1;
               }
               bool bChk = true;
               bChk = CommonMotions.chkStringLength(strCEO, 60, false);
               CommonMotions.chgBackColor(m_dispControl[4], bChk, false);
               CommonMotions.chgBackColor(m_dispControl[5], bChk, false);
               bOK &= bChk;

               // 担当者姓名
               string strContactPore = m_dispControl[6].Text + m_dispControl[7].Text;
               if (strContactPore.Length != 0)
               {
                   intFieldCounter += 1;
               }
               bChk = true;
               bChk = CommonMotions.chkStringLength(strContactPore, 60, false);
               CommonMotions.chgBackColor(m_dispControl[6], bChk, false);
               CommonMotions.chgBackColor(m_dispControl[7], bChk, false);
               bOK &= bChk;

                if (m_dispControl[9].Text.Length != 0)          // 住所１
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldLengthCheck(m_dispControl[9], 60, true);


                if (m_dispControl[10].Text.Length != 0)          // 住所２
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldLengthCheck(m_dispControl[10], 60, false);


                if (m_dispControl[11].Text.Length != 0)          // 住所３
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldLengthCheck(m_dispControl[11], 60, false);

                if (m_dispControl[8].Text.Length != 0)            // 郵便番号
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldZipCodeCheck(m_dispControl[8], true);

                if (m_dispControl[12].Text.Length != 0)          // 携帯番号
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldPhoneNumberCheck(m_dispControl[12], false);

                //　Asp・・・メイルアドレスは別テーブル管理
                if (ProductDefine.ProductType != (int)ProductDefine.ProductTypeDef.Originals)
                {
                    // The single mail address box is counted and checked only when ProductType is
                    // not Originals. Otherwise the addresses are in the grid and CheckMailAddress
                    // checks them later.
                    if (m_dispControl[15].Text.Length != 0)          // MailAddress 
                    {
                        intFieldCounter += 1;
                    }
                    bOK &= CommonMotions.DispFieldMailAddressCheck(m_dispControl[15], false);
                }

                if (m_dispControl[13].Text.Length != 0)          // 電話
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldPhoneNumberCheck(m_dispControl[13], true);

                if (m_dispControl[14].Text.Length != 0)          // ＦＡＸ
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldPhoneNumberCheck(m_dispControl[14], false);   // FAX

                if (m_dispControl[19].Text.Length != 0)          // 経審CODE
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldLengthCheck(m_dispControl[19], 2, false);

                if (m_dispControl[20].Text.Length != 0)          // 企業との取引開始日
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldDateCheck(m_dispControl[20], false);

                if (m_dispControl[21].Text.Length != 0)          // 備考
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldLengthCheck(m_dispControl[21], s_NoteLength, false);

                // カナ関係
                if (m_dispControl[36].Text.Length != 0)          // カナ社名
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldLengthCheck(m_dispControl[36], 100, false);

                // カナ代表者姓名           
                
                string strCEOKana = m_dispControl[37].Text + m_dispControl[38].Text;
                if (strCEOKana.Length != 0)
                {
                    intFieldCounter += 1;
                }
                bChk = true;
                bChk = CommonMotions.chkStringLength(strCEOKana, 60, false);
                CommonMotions.chgBackColor(m_dispControl[37], bChk, false);
                CommonMotions.chgBackColor(m_dispControl[38], bChk, false);
                bOK &= bChk;

                // カナ担当者姓名
                string strContactPoreKana = m_dispControl[39].Text + m_dispControl[40].Text;
                if (strContactPoreKana.Length != 0)
                {
                    intFieldCounter += 1;
                }
                bChk = true;
                bChk = CommonMotions.chkStringLength(strContactPoreKana, 60, false);
                CommonMotions.chgBackColor(m_dispControl[39], bChk, false);
                CommonMotions.chgBackColor(m_dispControl[40], bChk, false);
                bOK &= bChk;

                if (m_dispControl[41].Text.Length != 0)         // 依頼者ログイン
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldLengthCheck(m_dispControl[41], s_LoginIDLength, false);

                if (m_dispControl[42].Text.Length != 0)          // パスワード
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldLengthCheck(m_dispControl[42], 20, false);

                if (m_dispControl[43].Text.Length != 0)          // 銀行番号
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldIntCheck(m_dispControl[43], false);
                // The bank code must be a whole number and at most 9999. For example, "12345"
                // passes the integer check but still turns the box red and clears bOK.
                if (CommonMotions.cnvInt(m_dispControl[43].Text) > 9999)
                {
                    CommonMotions.chgBackColor(m_dispControl[43], false, false);
                    bOK = false;
                }

                if (m_dispControl[44].Text.Length != 0)          // 銀行名
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldLengthCheck(m_dispControl[44], 20, false);

                if (m_dispControl[45].Text.Length != 0)          // 支店番号
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldIntCheck(m_dispControl[45], false);
                // The branch number must be at most 999.
                if (CommonMotions.cnvInt(m_dispControl[45].Text) > 999)
                {
                    CommonMotions.chgBackColor(m_dispControl[45], false, false);
                    bOK = false;
                }

                if (m_dispControl[46].Text.Length != 0)          // 支店名
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldLengthCheck(m_dispControl[46], 20, false);

                if (m_dispControl[47].Text.Length != 0)          // 口座番号
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldIntCheck(m_dispControl[47], false);
                // The account number must be at most 9999999, the largest value that fits the
                // seven digits DispMentenanceData shows.
                if (CommonMotions.cnvInt(m_dispControl[47].Text) > 9999999)
                {
                    CommonMotions.chgBackColor(m_dispControl[47], false, false);
                    bOK = false;
                }

                if (m_dispControl[48].Text.Length != 0)          // 口座名
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldLengthCheck(m_dispControl[48], s_BankAccountNameLength, false);

                if (m_dispControl[49].Text.Length != 0)          // 振込手数料
                {
                    intFieldCounter += 1;
                }
                bOK &= CommonMotions.DispFieldIntCheck(m_dispControl[49], false);
                int intFees =  CommonMotions.cnvInt(m_dispControl[49].Text);
                // The transfer fee has to lie between 0 and 9999 inclusive. For example, 12000
                // fails and so does -1.
                if (intFees < 0 || 9999 < intFees)
                {
                    CommonMotions.chgBackColor(m_dispControl[49], false, false);
                    bOK = false;
                }

                // An empty form is reported first, before any field errors. All field colouring
                // has already been applied by this point.
                if (intFieldCounter == 0)
                {
                    MessageBox.Show("データが入力されていません、確認してください。", "データ確認",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if (!bOK)
                {
                    MessageBox.Show("入力エラーがあります、確認してください。",
                        "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // Kana fields are checked for full-width katakana only after every other check has
                // passed, and a failure gets its own message.
                bOK &= CommonMotions.DispFieldKatakanaCheck(m_dispControl[36], false); // 会社カナ            
                bOK &= CommonMotions.DispFieldKatakanaCheck(m_dispControl[37], false);  // 代表者カナ
                bOK &= CommonMotions.DispFieldKatakanaCheck(m_dispControl[38], false);
                bOK &= CommonMotions.DispFieldKatakanaCheck(m_dispControl[39], false);  // 担当者カナ
                bOK &= CommonMotions.DispFieldKatakanaCheck(m_dispControl[40], false);
                if (!bOK)
                {
                    MessageBox.Show("全角カナで入力してください。",
                        "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // The mail grid is checked last. It shows its own message, so a false result here
                // needs no further message.
                if (!CheckMailAddress())
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and counted as a failed check, which blocks saving.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// メールアドレスチェック
        /// </summary>
        /// <returns>True-OK False-NG</returns>
        private bool CheckMailAddress()
        {
            try
            {
                DataGridViewEX dgv = this.dgvMail;
                int intMax = this.s_MailHeadText.Length;

                // Rows whose address cell is empty are skipped, including their delivery boxes.
                // Blank padding rows therefore never fail.
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    string strMail = CommonMotions.cnvString(row.Cells[2].Value);
                    if (strMail.Length >= 1)
                    {
                        // The colour is reset before the check, so an address corrected after an
                        // earlier failure loses its red marking.
                        CommonMotions.chgBackColor(row.Cells[2], true, false);
                        // The check stops at the first invalid address. Only that cell is
                        // coloured, and later rows are not examined.
                        if (!CommonMotions.chkMailAddress(strMail))
                        {
                            CommonMotions.chgBackColor(row.Cells[2], false, false);
                            MessageBox.Show("メールアドレスにエラーがあります。", "データチェック", 
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return false;
                        }

                        //配信設定
                        int intCounter = 0;
                        // Columns 3 to 6 are the four delivery check boxes that SetMailGridData
                        // fills. An address with none of them ticked is rejected.
                        for (int intCol = 3; intCol <= 6; intCol++)
                        {
                            if (CommonMotions.cnvBool(row.Cells[intCol].Value))
                            {
                                intCounter++;
                            }
                        }
                        if (intCounter == 0)
                        {
                            MessageBox.Show("メール通知の設定は最低１つ選択する必要があります。", "データチェック", 
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        } 

        /// <summary>
        /// 協力会社データ情報エントリ
        /// </summary>
        /// <returns>True-OK False-NG</returns>
        private bool SubontractorMasterDataEntry()
        {
            // Each helper opens its own connection and transaction for one table group. Every
            // return path below closes all five in the finally block.
            IOMSubContractor iomMaster= new IOMSubContractor();
            IOMSubContractorJobItem iomItem = new IOMSubContractorJobItem();
            IOMSubContractorJobLink iomJobLink = new IOMSubContractorJobLink();
            IOMSubContractorMail iomMail = new IOMSubContractorMail();
            IOMSubContrMailDelivery iomMailDelivery = new IOMSubContrMailDelivery();

            try
            {
                // All five connections and transactions are opened before any write, so every
                // helper is ready when its step runs.
                iomMaster.connect();
                iomMaster.beginTran();
                iomItem.connect();
                iomItem.beginTran();
                iomJobLink.connect();
                iomJobLink.beginTran();
                iomMail.connect();
                iomMail.beginTran();
                iomMailDelivery.connect();
                iomMailDelivery.beginTran();

                // Display order is rewritten first for each dgvMaster row that has a value in
                // column 1, using the master helper's transaction, so a later rollback of
                // iomMaster also undoes it.
                foreach (DataGridViewRow row in this.dgvMaster.Rows)
                {
                    if (!CommonMotions.chkObjectIsNull(row.Cells[1].Value))
                    {
                        int intDisplayOrder = CommonMotions.cnvInt(row.Cells[1].Value);
                        int intCompanyCode = CommonMotions.cnvInt(row.Cells[0].Value);
                        UpdateMasterOrder(iomMaster, intDisplayOrder, intCompanyCode);
                    }
                }

                SubContractorMaster master = new SubContractorMaster();
                List<SubContractorMaster> masterList = new List<SubContractorMaster>();

                // SetMainRecData copies the screen fields into the record. Its CompanyCode is then
                // used to see whether a row already exists.
                SetMainRecData(ref master);
                string strPrimary = iomMaster.CreatePrimarykeyString(master.CompanyCode);
                // If this lookup fails, only the master transaction is rolled back and the save
                // stops.
                if (!iomMaster.SelectAction(strPrimary, ref masterList, false))
                {
                    iomMaster.rollback();
                    MessageBox.Show("協力会社マスタ登録確認に失敗しました。", "登録エラー",
                           MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // No existing row means a new company, so the record is inserted.
                if (masterList.Count == 0)
                {
                    // A new company goes to the end of the list. For example, with 12 rows in
                    // dgvMaster it gets DisplayOrder 12.
                    master.DisplayOrder = this.dgvMaster.Rows.Count;
                    masterList.Clear();
                    masterList.Add(master);
                    if (!iomMaster.InsertAction(masterList, false))
                    {
                        iomMaster.rollback();
                        MessageBox.Show("協力会社マスタ登録に失敗しました。", "登録エラー",
                               MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    // キーが壊れるのであえて移し換えている 取得するのは表示順だけにする
                    master.DisplayOrder = masterList[0].DisplayOrder;

                    // An existing row is updated by its primary key. It keeps its stored
                    // DisplayOrder, copied over just above.
                    if (!iomMaster.UpdateAction(strPrimary, master, false))
                    {
                        iomMaster.rollback();
                        MessageBox.Show("協力会社マスタ更新に失敗しました。", "登録エラー",
                               MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;   
                    }
                }
                //--------------------------------
                // 工種マスタ登録
                //--------------------------------
                if (!SubontractorItemMasterDataEntry(iomItem))
                {
                    // Each failure rolls back every transaction whose step has already run, then
                    // stops before any commit.
                    iomMaster.rollback();
                    iomItem.rollback();
                    MessageBox.Show("工種登録に失敗しました。", "登録エラー",
                           MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                //--------------------------------
                // 職種登録
                //--------------------------------
                if (!SubontractorJobLinkDataEntry(iomJobLink))
                {
                    // A job link failure rolls back the master, job item and job link
                    // transactions.
                    iomMaster.rollback();
                    iomItem.rollback();
                    iomJobLink.rollback();
                    MessageBox.Show("職種登録に失敗しました。", "登録エラー",
                           MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (!EntryMailData(iomMail, iomMailDelivery))
                {
                    // A mail failure rolls back all five transactions, since every earlier step
                    // succeeded.
                    iomMaster.rollback();
                    iomItem.rollback();
                    iomJobLink.rollback();
                    iomMail.rollback();
                    iomMailDelivery.rollback();
                    MessageBox.Show("メールアドレス登録に失敗しました。", "登録エラー",
                           MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // 作成上がった時のために最後に確認できるように企業コードを更新
                m_CompanyCode = master.CompanyCode;

                // ここまだで来れば完全に処理は終了したのでコミットを行う
                iomMaster.commit();
                // The commit calls come only after every step has succeeded. m_CompanyCode is
                // already set to the saved code, so a new company can be shown again under its
                // assigned code.
                iomItem.commit();
                iomJobLink.commit();
                iomMail.commit();
                iomMailDelivery.commit();
                return true;
            }
            catch (Exception ex)
            {
                // An exception is logged and reported as a failed save. No explicit rollback is
                // made here before the finally block closes the helpers.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // All five helpers are closed on success, on failure and after an exception.
                iomMaster.close();
                iomMaster = null;
                iomItem.close();
                iomItem = null;
                iomJobLink.close();
                iomJobLink = null;
                iomMail.close();
                iomMail = null;
                iomMailDelivery.close();
                iomMailDelivery = null;

            }
        }
    }
}
