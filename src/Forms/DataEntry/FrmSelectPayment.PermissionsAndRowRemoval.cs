/*
 * Supports the deposit-entry grid form. It checks whether the logged-in user may enter or edit
 * deposits, validates and formats amount cells, maps grid rows back to entries in
 * m_depositOrderers, marks and clears error rows, and removes a deposit row. The permission checks
 * read the responsible departments and persons of a construction from CONSTRUCTIONBASEINFO, which
 * CheckPermission joins with REQUESTHEAD and INVOICEDATA, and compare them with the login user.
 * Row removal runs in a fixed order: queue the saved detail in m_DeleteDetailList, then blank,
 * drop or shift the row data, lock cells 30 to 37, renumber, and redraw the orderer's summary row
 * (KB 3). Grid rows and m_depositOrderers are indexed position for position, so the two must stay
 * aligned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.Forms.SubForms;
using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmSelectPayment
    {
        

        /// <summary>
        /// データグリッドの指定されたセルに金額を設定する
        /// </summary>
        /// <param name="cols"></param>
        /// <param name="index"></param>
        /// <param name="price"></param>
        void SetPrice(DataGridViewCellCollection cols, int index, long price)
        {
            // Formats with thousands separators and no decimals. For example, 1234567 becomes
            // "1,234,567" and -5000 becomes "-5,000".
            cols[index].Value = price.ToString("#,0");
            // The colour is reset to black first, so a cell that held a negative value turns black
            // again when a non-negative value is written.
            cols[index].Style.ForeColor = Color.Black;
            if (price < 0)
            {
                cols[index].Style.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// 現在の工事単位の権限を確認する
        /// </summary>
        /// <returns></returns>
        bool CheckDepositDetailPermission(DepositOrderer depositOrderer)
        {
            // The reader is closed in finally, so it is released on early returns and on
            // exceptions too.
            IOConstructionBaseInfo ioCons = new IOConstructionBaseInfo();
            //　営業部署
            int salesdepcode = 0;
            //　営業担当
            int salespersoncode = 0;
            //　営業副部署
            int salessubdepcode = 0;
            //　営業副担当
            int salessubpersoncode = 0;
            //　工事部署
            int constrdepcode = 0;
            //　工事担当
            int constructionpersoncode = 0;
            //　工事副部署
            int constrsubdepcode = 0;
            //　工事副担当
            int constrsubpersoncode = 0;
            //　工事指導員部署
            int constrinstrdepcode = 0;
            //　工事指導員
            int constructioninstructor = 0;
            try
            {
                System.Collections.ArrayList arrList = new System.Collections.ArrayList();
                StringBuilder sb1 = new StringBuilder();
                sb1.Append(" SELECT ");
                sb1.Append(" SALESDEPCODE ");
                sb1.Append(" , SALESPERSONCODE ");
                sb1.Append(" , SALESSUBDEPCODE ");
                sb1.Append(" , SALESSUBPERSONCODE ");
                sb1.Append(" , CONSTRDEPCODE ");
                sb1.Append(" , CONSTRUCTIONPERSONCODE ");
                sb1.Append(" , CONSTRSUBDEPCODE ");
                sb1.Append(" , CONSTRSUBPERSONCODE ");
                sb1.Append(" , CONSTRINSTRDEPCODE ");
                sb1.Append(" , CONSTRUCTIONINSTRUCTOR ");
                sb1.Append(" FROM CONSTRUCTIONBASEINFO ");
                // Only the first request's construction code is used, so Requests must hold at
                // least one entry. The code is written into the SQL text as a number.
                sb1.AppendFormat(" WHERE CONSTRUCTIONCODE  = {0}; ", depositOrderer.Requests[0].ConstructionCode);
                // A failed read returns false, which denies the detail permission.
                if (ioCons.ExecuteReader(sb1.ToString(), ref arrList, true) == false)
                {
                    return false;
                }
                // If the query returns no row, all ten codes stay 0. With several rows, the last
                // row wins because each pass overwrites them.
                foreach (object[] items in arrList)
                {
                    salesdepcode = CommonMotions.cnvInt(items[0]);
                    salespersoncode = CommonMotions.cnvInt(items[1]);
                    salessubdepcode = CommonMotions.cnvInt(items[2]);
                    salessubpersoncode = CommonMotions.cnvInt(items[3]);
                    constrdepcode = CommonMotions.cnvInt(items[4]);
                    constructionpersoncode = CommonMotions.cnvInt(items[5]);
                    constrsubdepcode = CommonMotions.cnvInt(items[6]);
                    constrsubpersoncode = CommonMotions.cnvInt(items[7]);
                    constrinstrdepcode = CommonMotions.cnvInt(items[8]);
                    constructioninstructor = CommonMotions.cnvInt(items[9]);
                }
                // 経理部の場合
                if (CommonMotions.LoginUserSecurity.GeneralAffairs == 1 || m_UserInfo.m_Type == CommonDefine.SecurityRankPos.CompleteAuthority)
                {
                    // Reached for general-affairs users or complete-authority rank, whoever is
                    // assigned to the construction.
                    return true;
                }
                // 複数部署 または　単数部署の場合
                if (m_UserInfo.m_SecRange == ClsSecurityPermission.SecRangeType.MultiDepartment || m_UserInfo.m_SecRange == ClsSecurityPermission.SecRangeType.OneDepartment)
                {
                    // ログイン者が工事部門、所属部門、係部門の場合
                    if (CommonMotions.LoginUserData.DepartmentCode == salesdepcode || CommonMotions.LoginUserData.DepartmentCode == salessubdepcode || CommonMotions.LoginUserData.DepartmentCode == constrdepcode ||
                        CommonMotions.LoginUserData.DepartmentCode == constrsubdepcode || CommonMotions.LoginUserData.DepartmentCode == constrinstrdepcode)
                    {
                        // Department-scoped users pass when their department equals any of the
                        // five department codes read above.
                        return true;
                    }
                }
                // 担当者入力の場合
                else
                {
                    // ログイン者が工事主担当、工事副担当、工事員の場合
                    if (CommonMotions.LoginUserData.PersonCode == salespersoncode || CommonMotions.LoginUserData.PersonCode == salessubpersoncode || CommonMotions.LoginUserData.PersonCode == constructionpersoncode ||
                        CommonMotions.LoginUserData.PersonCode == constrsubpersoncode || CommonMotions.LoginUserData.PersonCode == constructioninstructor)
                    {
                        // Every other security range compares the user's person code with the five
                        // person fields instead of departments.
                        return true;
                    }
                }
                // 工事が現在担当者ではない => 金額編集画面のみ開く
                return false;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                // Any exception is logged with the method name and treated as no permission.
                return false;
            }
            finally
            {
                ioCons.close();
                ioCons = null;
            }
        }

        /// <summary>
        /// 入金入力権限を確認する
        /// </summary>
        /// <param name="depositOrderer"></param>
        /// <returns></returns>
        bool CheckPermission(DepositOrderer depositOrderer)
        {
            // A request month of 0 is treated as no month selected, so the check fails without
            // querying the database.
            if (depositOrderer.RequestMonth == 0)
            {
                return false;
            }

            IORequestHead ioRequestHead = new IORequestHead();
            // セキュリティー確認
            //　営業部署
            int salesdepcode = 0;
            //　営業担当
            int salespersoncode = 0;
            //　営業副部署
            int salessubdepcode = 0;
            //　営業副担当
            int salessubpersoncode = 0;
            //　工事部署
            int constrdepcode = 0;
            //　工事担当
            int constructionpersoncode = 0;
            //　工事副部署
            int constrsubdepcode = 0;
            //　工事副担当
            int constrsubpersoncode = 0;
            //　工事指導員部署
            int constrinstrdepcode = 0;
            //　工事指導員
            int constructioninstructor = 0;
            // Set when at least one matching request head has an invoice number other than 0.
            bool b_invoice = false;
            try
            {
                System.Collections.ArrayList arrList = new System.Collections.ArrayList();
                StringBuilder sb1 = new StringBuilder();
                sb1.Append(" SELECT ");
                sb1.Append("   SALESDEPCODE ");
                sb1.Append("   , SALESPERSONCODE ");
                sb1.Append("   , SALESSUBDEPCODE ");
                sb1.Append("   , SALESSUBPERSONCODE ");
                sb1.Append("   , CONSTRDEPCODE ");
                sb1.Append("   , CONSTRUCTIONPERSONCODE ");
                sb1.Append("   , CONSTRSUBDEPCODE ");
                sb1.Append("   , CONSTRSUBPERSONCODE ");
                sb1.Append("   , CONSTRINSTRDEPCODE ");
                sb1.Append("   , CONSTRUCTIONINSTRUCTOR  ");
                // INVOICENO comes from the left-joined INVOICEDATA, so heads without an invoice
                // still return a row. cnvInt then decides whether the value differs from 0.
                sb1.Append("   , I.INVOICENO  ");
                sb1.Append(" FROM ");
                sb1.Append("   REQUESTHEAD AS H  ");
                sb1.Append("   INNER JOIN CONSTRUCTIONBASEINFO AS CBI  ");
                sb1.Append("     ON CBI.ConstructionCode = H.REQCONSTRUCTIONCODE  ");
                sb1.Append("   LEFT OUTER JOIN INVOICEDATA AS I  ");
                sb1.Append("     ON I.INVOICENO = H.INVOICENO  ");
                sb1.Append(" WHERE ");
                // Heads are matched on request month, orderer division and orderer code, so one
                // orderer can return several rows.
                sb1.AppendFormat("   H.REQUESTMONTH = {0} ", depositOrderer.RequestMonth);
                sb1.AppendFormat("   AND H.ORDERERSDIVISION = {0} ", depositOrderer.OrderersDivision);
                sb1.AppendFormat("   AND H.ORDERERSCODE = {0} ", depositOrderer.OrderersCode);
                if (ioRequestHead.ExecuteReader(sb1.ToString(), ref arrList, true) == false)
                {
                    return false;
                }
                foreach (object[] items in arrList)
                {
                    // Index 10 is the INVOICENO column; the first ten indexes are the assignment
                    // codes.
                    if (CommonMotions.cnvInt(items[10]) != 0)
                    {
                        b_invoice = true;
                    }
                }
                if (b_invoice == false)
                {
                    // Without any invoiced request, entry is refused even for general-affairs
                    // users, because this test runs before the role checks.
                    return false;
                }
                foreach (object[] items in arrList)
                {
                    // Each row is tested in turn, and the first row whose assignees match grants
                    // permission. For example, with two rows where only the second lists the
                    // user's department, the first pass falls through and the second returns true.
                    salesdepcode = CommonMotions.cnvInt(items[0]);
                    salespersoncode = CommonMotions.cnvInt(items[1]);
                    salessubdepcode = CommonMotions.cnvInt(items[2]);
                    salessubpersoncode = CommonMotions.cnvInt(items[3]);
                    constrdepcode = CommonMotions.cnvInt(items[4]);
                    constructionpersoncode = CommonMotions.cnvInt(items[5]);
                    constrsubdepcode = CommonMotions.cnvInt(items[6]);
                    constrsubpersoncode = CommonMotions.cnvInt(items[7]);
                    constrinstrdepcode = CommonMotions.cnvInt(items[8]);
                    constructioninstructor = CommonMotions.cnvInt(items[9]);
                    // 経理部の場合
                    if (CommonMotions.LoginUserSecurity.GeneralAffairs == 1 || m_UserInfo.m_Type == CommonDefine.SecurityRankPos.CompleteAuthority)
                    {
                        // The role test sits inside the loop, so it only runs when at least one
                        // row came back; b_invoice being true already guarantees that.
                        return true;
                    }
                    // 複数部署 または　単数部署の場合
                    if (m_UserInfo.m_SecRange == ClsSecurityPermission.SecRangeType.MultiDepartment || m_UserInfo.m_SecRange == ClsSecurityPermission.SecRangeType.OneDepartment)
                    {
                        // ログイン者が工事部門、所属部門、係部門の場合
                        if (CommonMotions.LoginUserData.DepartmentCode == salesdepcode || CommonMotions.LoginUserData.DepartmentCode == salessubdepcode || CommonMotions.LoginUserData.DepartmentCode == constrdepcode ||
                            CommonMotions.LoginUserData.DepartmentCode == constrsubdepcode || CommonMotions.LoginUserData.DepartmentCode == constrinstrdepcode)
                        {
                            return true;
                        }
                    }
                    // 担当者入力の場合
                    else
                    {
                        // ログイン者が工事主担当、工事副担当、工事員の場合
                        if (CommonMotions.LoginUserData.PersonCode == salespersoncode || CommonMotions.LoginUserData.PersonCode == salessubpersoncode || CommonMotions.LoginUserData.PersonCode == constructionpersoncode ||
                            CommonMotions.LoginUserData.PersonCode == constrsubpersoncode || CommonMotions.LoginUserData.PersonCode == constructioninstructor)
                        {
                            return true;
                        }
                    }
                }
                // 工事が現在担当者ではない => 金額編集画面のみ開く
                return false;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                // Exceptions are logged and deny entry.
                return false;
            }
            finally
            {
                // The reader is closed on every exit path through finally.
                ioRequestHead.close();
                ioRequestHead = null;
            }
        }
        /// <summary>
        /// 入金編集権限を確認する
        /// </summary>
        /// <param name="depositorder"></param>
        /// <returns></returns>
        bool CanEditDepositDetail(DepositOrderer depositorder)
        {
            // Only the first deposit detail and the first request of the orderer are inspected.
            try
            {
                // 入金確定されていれば編集不可
                if (depositorder.DepositDetails[0].ConfirmationEndFlg == 1)
                {
                    // A confirmed detail (flag 1) blocks everyone, including complete-authority
                    // users, because this test comes first.
                    return false;
                }
                // 総務課・課長の場合
                if (m_UserInfo.m_Type == CommonDefine.SecurityRankPos.CompleteAuthority)
                {
                    return true;
                }

                // 工事が現在担当者の場合
                if (CommonMotions.LoginUserData.PersonCode == depositorder.Requests[0].ConstructionPersonCode ||
                    CommonMotions.LoginUserData.PersonCode == depositorder.Requests[0].ConstrSubPersonCode ||
                    CommonMotions.LoginUserData.PersonCode == depositorder.Requests[0].ConstructionInstructor)
                {
                    // The construction's main, sub and instructor persons may edit. Unlike
                    // CheckPermission, the sales assignees are not compared here.
                    return true;
                }

                // 経理課の場合
                if (CommonMotions.LoginUserSecurity.GeneralAffairs == 1)
                {
                    // General-affairs users pass even when not assigned to the construction.
                    return true;
                }

                // 課長または部長の場合
                if (m_UserInfo.m_Type == CommonDefine.SecurityRankPos.LimitedAuthority || m_UserInfo.m_Type == CommonDefine.SecurityRankPos.FreeAuthority)
                {
                    // Limited and free authority ranks also pass; all remaining users fall through
                    // to false.
                    return true;
                }

                // 工事が現在担当者ではない => 主担当を他の担当者へ変更して下さい
                return false;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                // Exceptions are logged and deny editing.
                return false;
            }
        }
        
        /// <summary>
        /// 入金データコレクションから行の入金データを検索する
        /// </summary>
        /// <param name="index"></param>
        DepositOrderer FindDepositOrderer(int index)
        {
            try
            {
                // Column 3 holds the orderer code and column 6 the display number, and together
                // they select the entry in m_depositOrderers.
                DataGridViewCellCollection cells = dgvMaster.Rows[index].Cells;
                int orderersCode = CommonMotions.cnvInt(cells[3].Value);
                int No = CommonMotions.cnvInt(cells[6].Value);
                return FindDepositOrderer(No, orderersCode);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                // An exception, such as a row index outside the grid, is logged and returns null,
                // the same result as no match.
                return null;
            }
        }
        /// <summary>
        /// 入金データコレクションから行の入金データを検索する
        /// </summary>
        /// <param name="No">画面表示用の通番</param>
        /// <param name="orderersCode">注文書主コード</param>
        /// <returns></returns>
        DepositOrderer FindDepositOrderer(int No, int orderersCode)
        {
            // List.Find returns the first entry whose number and code both match, or null when
            // none does. The orderer division is not compared.
            return m_depositOrderers.Find((dep) => { return dep.No == No && dep.OrderersCode == orderersCode; });
        }

        /// <summary>
        /// 行の注文者キーを取得する
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        OrderersKey GetOrderersKey(int index)
        {
            // Reads the same two columns as FindDepositOrderer plus column 2 as the division.
            DataGridViewCellCollection cells = dgvMaster.Rows[index].Cells;
            return new OrderersKey()
            {
                No = CommonMotions.cnvInt(cells[6].Value),
                OrderersDivision = CommonMotions.cnvInt(cells[2].Value),
                OrderersCode = CommonMotions.cnvInt(cells[3].Value)
            };
        }

        /// <summary>
        /// エラー行を表示する
        /// </summary>
        void SetErrorDisp(int trow, List<int> cols)
        {
            try
            {
                // The row is recorded before colouring so UnsetErrorDisp can reset it later. A row
                // flagged twice is stored twice.
                m_lstErrorRow.Add(trow);

                if (cols.Count == 0)
                {
                    // An empty column list paints the whole row red through its default style.
                    dgvMaster.Rows[trow].DefaultCellStyle.BackColor = Color.Red;
                    return;
                }
                foreach (int c in cols)
                {
                    // The indexer takes the column first, then the row; only the listed cells get
                    // a red background.
                    dgvMaster[c, trow].Style.BackColor = Color.Red;
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
        }
        /// <summary>
        /// エラー行を解除する
        /// </summary>
        void UnsetErrorDisp()
        {
            try
            {
                if (m_lstErrorRow.Count == 0)
                {
                    return;
                }
                foreach (int no in m_lstErrorRow)
                {
                    // Each recorded row's default background is set back to white, and the list is
                    // then emptied so later calls start from nothing.
                    dgvMaster.Rows[no].DefaultCellStyle.BackColor = Color.White;
                }
                m_lstErrorRow.Clear();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
        }


        /// <summary>
        /// Checks edits to the amount columns before the grid commits them, cancelling bad input
        /// and rewriting accepted values in the grid's number format.
        /// </summary>
        void CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                int colIndex = e.ColumnIndex;
                int tRow = e.RowIndex;
                // Row index -1 is the header row and is ignored.
                if (tRow == -1)
                {
                    return;
                }
                // Only columns 12, 13, 14, 30, 31, 33 and 38 are checked; other columns pass
                // unchanged.
                switch (colIndex)
                {
                    // 入金額
                    case 12:
                    // 消費税
                    case 13:
                    // 標準工事
                    case 14:
                    // 調停金
                    case 30:
                    //精算金
                    case 31:
                    //消費税
                    case 33:
                    //売上金額
                    case 38:
                        // Commas are stripped so formatted text such as "1,200" parses as 1200.
                        string valStr = e.FormattedValue.ToString().Replace(",", string.Empty);
                        valStr = valStr.Trim();
                        if (String.IsNullOrEmpty(valStr))
                        {
                            // A blank entry is treated as 0, so clearing a cell is accepted.
                            valStr = "0"; //空白は0を入れておく
                        }
                        Int64 intChk = 0;
                        // TryParse accepts only whole numbers within the Int64 range. Text such as
                        // "12.5" or "abc" goes to the else branch.
                        if (Int64.TryParse(valStr, out intChk))
                        {
                            //指定した数値以上のとき
                            if (intChk > amount_max || intChk < amount_min)
                            {
                                // Values outside amount_min to amount_max are rejected, and
                                // e.Cancel keeps the user in the cell.
                                MessageBox.Show("金額が登録可能範囲(-9,999,999,999～9,999,999,999)を超えました。", "入力エラー",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                e.Cancel = true;
                            }
                        }
                        else 
                        {
                            MessageBox.Show("金額を入力してください", "入力エラー",
                                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.Cancel = true;
                        }
                        if (!e.Cancel)
                        {
                            // The accepted value is written back through SetPrice, so "-3000"
                            // shows as "-3,000" in red.
                            SetPrice(dgvMaster.Rows[tRow].Cells, colIndex, CommonMotions.cnvLong(valStr));
                        }
                                
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// Shows the construction-selection dialog while this form is hidden, then applies the
        /// chosen month and orderer and redraws the grid. Returns false on cancel or error.
        /// </summary>
        bool InitSelectDisp()
        {
            FrmReqPrtSelContruction frmSelContr = new FrmReqPrtSelContruction();
            // The form is hidden during the dialog and made visible again in finally, whatever the
            // outcome.
            this.Visible = false;
            try
            {
                // 呼出しモード
                frmSelContr.ConstructionCode = m_ConstrCode;
                frmSelContr.ProcessNo = 30;
                if (frmSelContr.ShowDialog() == DialogResult.Cancel)
                {
                    // Cancelling leaves month, orderer and grid untouched.
                    return false;
                }

                // Indexイベントを無効化しリストボックスのインデックスを入力データ対応月にする
                this.cbTargetMonth.TextChanged -= new EventHandler(this.cbTargetMonth_TextChanged);
                // The TextChanged handler is detached around this assignment so that setting the
                // month does not fire cbTargetMonth_TextChanged. DisplayData below redraws the
                // grid once instead.
                this.cbTargetMonth.SelectedValue = frmSelContr.RequestMonth;
                // Division and code are stored in fields before DisplayData runs.
                m_OrdererDivision = frmSelContr.OrderersDivision;
                m_OrdererCode = frmSelContr.OrderersCode;
                // Indexイベントを有効に戻す
                this.cbTargetMonth.TextChanged += new EventHandler(this.cbTargetMonth_TextChanged);

                // グリッド情報を表示する
                DisplayData();

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                return false;
            }
            finally
            {
                // The dialog is disposed on every path, including exceptions.
                frmSelContr.Dispose();
                frmSelContr = null;
                this.Visible = true;
            }
        }

        /// <summary>
        /// Deletes the deposit detail on the current grid row after several checks and two
        /// confirmations, then marks the form dirty.
        /// </summary>
        void DepositSelRemove()
        {
            MessageBoxButtons MessageButtons = MessageBoxButtons.YesNo;
            MessageBoxIcon MessageIcon = MessageBoxIcon.Exclamation;
            DialogResult resDialog = DialogResult.None;
            try
            {
                // 入金確認されている場合
                int nRowIndex = dgvMaster.CurrentRow.Index;
                // The grid row index is used directly as the index into m_depositOrderers, which
                // relies on the two staying aligned.
                if (m_depositOrderers[nRowIndex].DepositDetails[0].ConfirmationEndFlg != 0)
                {
                    MessageBox.Show("入金確認済みのデータは削除できません。", "選択エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // 明細が無い場合
                if (m_depositOrderers[nRowIndex].DepositDetails[0].RequestNo < 1)
                {
                    // A RequestNo below 1 means the row carries no detail, so there is nothing to
                    // delete. RemoveRowDepositDetail leaves cleared rows in this state.
                    MessageBox.Show("明細行を選択してください。", "選択エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // 更新確認
                if (m_isDirty)
                {
                    // Unsaved changes prompt first, and answering No aborts the deletion.
                    resDialog = MessageBox.Show("データに変更があります、登録せずに入金入力を行いますか？", "終了確認",
                                MessageButtons, MessageIcon);
                    if (resDialog == DialogResult.No)
                        return;
                }

                {
                    int month = m_depositOrderers[nRowIndex].RequestMonth;
                    // A month of 0 stops silently without a message.
                    if (dgvMaster.CurrentCell.RowIndex == -1 || month == 0)
                    {
                        return;
                    }

                    DataGridViewRow row = dgvMaster.CurrentRow;
                    DepositOrderer orderer = m_depositOrderers[row.Index];
                    // 請求選択キー取得
                    string billCreationDate = orderer.Requests[0].BillCreationDate;
                    string constructionName = orderer.Requests[0].ConstructionName;
                    // Cells 28 and 29 supply the deposit date and amount for the confirmation
                    // text; the bill date and construction name come from the first request.
                    string depositDate = CommonMotions.cnvString(row.Cells[28].Value);
                    long depositAmount = CommonMotions.cnvLong(row.Cells[29].Value);
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("請\u3000求\u3000日：{0}\r\n", billCreationDate);
                    sb.AppendFormat("請求工事名：{0}\r\n", constructionName);
                    sb.AppendFormat("入\u3000金\u3000日：{0}\r\n", depositDate);
                    sb.AppendFormat("入金金額\u3000：\\{0}-\r\n", depositAmount.ToString("#,0"));
                    sb.Append("の入金明細を削除します。");
                    resDialog = MessageBox.Show(sb.ToString(), "選択確認",
                            MessageButtons, MessageBoxIcon.Information);
                    if (resDialog != DialogResult.Yes)
                    {
                        return;
                    }

                    int idx = dgvMaster.CurrentRow.Index;

                    // RemoveDeposit changes only the in-memory list and the grid. m_isDirty then
                    // triggers the unsaved-changes prompt on the next deletion.
                    RemoveDeposit(idx);

                    m_isDirty = true;
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
        }

        /// <summary>
        /// 入金データの削除（画面データの削除）
        /// </summary>
        /// <param name="rowIndex"></param>
        void RemoveDeposit(int rowIndex)
        {
            try
            {
                // Only the first deposit detail of the entry is handled.
                DepositOrderer removeOrderer = m_depositOrderers[rowIndex];
                DepositDetail removeDetail = removeOrderer.DepositDetails[0];

                // The keys are copied before the row is changed, because later steps clear or
                // remove the detail but still need them to renumber and total.
                int nOrderesDivision = removeOrderer.OrderersDivision;
                int nOrderesCode = removeOrderer.OrderersCode;
                int nRequestNo = removeDetail.RequestNo;
                int nTargetDate = removeDetail.DepositMonth;
                int nSeqNo = removeDetail.SeqNo;

                // 明細の削除・・・新規追加された明細を除く。
                if (removeDetail.Added == false)
                {
                    // Details flagged as Added are not queued in m_DeleteDetailList; the rest are
                    // queued so their deletion can be applied later.
                    SetDeleteDepositDetail(rowIndex);
                }

                //最終キー取得
                int preReqNo = 0;
                // Column 16 of the previous grid row holds its request number. Equality with this
                // row's request shows that the row continues the same request.
                preReqNo = CommonMotions.cnvInt(dgvMaster.Rows[rowIndex - 1].Cells[16].Value);

                #region 行の削除 および 前行への付加
                
                // 請求Noと請求行の発番がない => 削除
                if (removeOrderer.Deposits[0].SeqNo < 1 && preReqNo == removeOrderer.Requests[0].RequestNo)
                {
                    // データローの削除（同じ請求行が２行連続しても一括削除）
                    m_depositOrderers.RemoveAt(rowIndex);

                    // 行dataを前行データにアップデート(請求のみセットされているのでインデックスで更新)
                    UpdateDepositOrdererRows(removeOrderer, rowIndex, true);

                    // First branch: the row has no deposit sequence (SeqNo below 1) and repeats
                    // the previous request. The entry is dropped from m_depositOrderers,
                    // UpdateDepositOrdererRows is called with the removed orderer at the same
                    // index, and display numbers are rebuilt and written to the grid.
                    SetDispNoRenumbering(true);
                }
                // 前明細を選択 => 請求情報と入金情報を削除し前明細に付加
                // 削除明細が複数行にまたがっている場合はその範囲の明細をすべて削除する
                else if (preReqNo == removeOrderer.Requests[0].RequestNo)
                {
                    // 上記ブロックで対応できなかった場合、
                    // 行削除対象が２行以上続いていた場合は連続して
                    // 最終行まで行削除行の親行をセットしてゆく
                    int afterRow = rowIndex + 1;
                    // Second branch: the row shares the previous request but has a deposit. The
                    // request number in column 16 of the next row decides between clearing only
                    // this row and shifting a run of following rows.
                    int afterReqNo = CommonMotions.cnvInt(dgvMaster.Rows[afterRow].Cells[16].Value);
                    if (afterReqNo != removeOrderer.Requests[0].RequestNo)
                    {
                        //　請求情報のクリア
                        RemoveRowRequest(removeOrderer);
                        //　入金情報のクリア
                        RemoveRowDepositDetail(removeOrderer);
                        // 入金アップデート
                        UpdateDepositOrdererRows(removeOrderer, rowIndex, true);
                    }
                    else
                    {
                        // For a run of rows with the same request, each following detail is copied
                        // one row up and its old row is cleared. For example, if rows 5, 6 and 7
                        // share request 40 and row 5 is removed, row 6's detail goes into row 5
                        // and row 6 is cleared, then row 7's detail goes into row 6 and row 7 is
                        // cleared. The loop stops at row 8, whose request differs.
                        for (int i = rowIndex; i < dgvMaster.RowCount; i++)
                        {
                            int rowIndx = i + 1;
                            int currReqNo = CommonMotions.cnvInt(dgvMaster.Rows[rowIndx].Cells[16].Value);
                            //　次行請求Noが違う場合は更新終了
                            if (afterReqNo != currReqNo)
                            {
                                break;
                            }

                            //　現在行　＝　行
                            // srcRow => baseRow
                            // 現在行をアップデート
                            CopyRowDepositDetail(rowIndx, i);
                            DepositOrderer ordererCurr = m_depositOrderers[i];
                            UpdateDepositOrdererRows(ordererCurr, i, true);

                            //　行のアップデート（無効化）
                            DepositOrderer orderer = m_depositOrderers[rowIndx];
                            //　請求情報のクリア
                            RemoveRowRequest(orderer);
                            //　入金情報のクリア
                            RemoveRowDepositDetail(orderer);
                            // 入金アップデート
                            UpdateDepositOrdererRows(orderer, rowIndx, true);
                        }
                    }

                }
                // それ以外の場合は入金情報のみ削除
                else
                {
                    //　請求情報のクリア
                    if (removeOrderer.Requests[0].RequestNo < 1 || preReqNo == removeOrderer.Requests[0].RequestNo)
                    {
                        // Third branch, for rows whose request differs from the previous row: the
                        // request part is cleared only when RequestNo is below 1. The deposit
                        // detail is cleared in all cases, and the row stays in place.
                        RemoveRowRequest(removeOrderer);
                    }
                    //　入金情報のクリア
                    RemoveRowDepositDetail(removeOrderer);
                    // 行dataを前行データにアップデート(請求のみセットされているのでインデックスで更新)
                    UpdateDepositOrdererRows(removeOrderer, rowIndex, true);
                }

                #endregion

                //　入金表示フィールドを編集不可にする
                for (int i = 30; i < 38; i++)
                {
                    // Columns 30 through 37 of the affected row become read-only.
                    dgvMaster.Rows[rowIndex].Cells[i].ReadOnly = true;
                }
                // 表示Noの採番をやり直す
                ReNumberDetailOrderNo(nOrderesDivision, nOrderesCode, nRequestNo);
                
                // 請求月・請求書番号・工事名をセット
                SetSameRequestValue(nOrderesDivision, nOrderesCode, nRequestNo);
                

                // The saved deposit month and sequence number are passed because by now the detail
                // itself has been cleared or removed.
                SetSumLineDataDepositDiff(nOrderesDivision, nOrderesCode, nTargetDate, nSeqNo);

                DataGridViewRow row;
                // Finds the orderer's summary row: column 0 equal to 3, with matching division in
                // column 2 and code in column 3. First throws when no such row exists, and the
                // catch logs it.
                row = dgvMaster.Rows
                            .Cast<DataGridViewRow>()
                            .Where(x => CommonMotions.cnvInt(x.Cells[0].Value) == 3
                                    && CommonMotions.cnvInt(x.Cells[2].Value) == nOrderesDivision
                                    && CommonMotions.cnvInt(x.Cells[3].Value) == nOrderesCode)
                            .First();

                // The first KB 3 entry of the same orderer in m_depositOrderers is redrawn at that
                // grid row.
                List<DepositOrderer>orderers = m_depositOrderers
                    .FindAll(y => 
                        y.OrderersDivision == nOrderesDivision && 
                        y.OrderersCode == nOrderesCode &&
                        y.KB == 3).ToList<DepositOrderer>();
                UpdateDepositOrdererRows(orderers[0], row.Index, true);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
        }

        /// <summary>
        /// Gives consecutive display numbers starting at 1 to entries with KB 2, skipping other
        /// kinds, and writes them to the grid when bGrid is true. For example, KB values 1, 2, 2,
        /// 3, 2 give No 1, 2 and 3 to the second, third and fifth entries.
        /// </summary>
        void SetDispNoRenumbering(bool bGrid = false)
        {
            try
            {
                int Num = 1;
                foreach (DepositOrderer orderer in m_depositOrderers)
                {
                    if (orderer.KB != 2)
                    {
                        continue;
                    }
                    orderer.No = Num;
                    Num++;
                }
                if (bGrid)
                {
                    DispGridNo();
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
        }
        void DispGridNo()
        {
            try
            {
                DataGridView dgv = dgvMaster;
                // The counter i follows the list position, so grid row i must match list entry i.
                // Only KB 2 rows have column 6 written.
                int i = -1;
                foreach (DepositOrderer orderer in m_depositOrderers)
                {
                    i++;
                    if (orderer.KB != 2)
                    {
                        continue;
                    }
                    dgv.Rows[i].Cells[6].Value = orderer.No;
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
        }

        /// <summary>
        /// 削除用入金データの蓄積（空行は蓄積しない）
        /// </summary>
        /// <param name="rowIndex"></param>
        void SetDeleteDepositDetail(int rowIndex)
        {
            try
            {
                DepositOrderer orderer = m_depositOrderers[rowIndex];
                // Builds a key from the orderer's division, code and request month plus the first
                // detail's request number, previous order number, deposit month and sequence, and
                // appends it to m_DeleteDetailList. Duplicates are not filtered, so two calls for
                // the same row queue two keys.
                DataDetaiKey key = new DataDetaiKey();

                key.OrderersDivision = orderer.OrderersDivision;
                key.OrderersCode = orderer.OrderersCode;
                key.TargetDate = orderer.RequestMonth;

                key.RequestNo = orderer.DepositDetails[0].RequestNo;
                key.OrderNo = orderer.DepositDetails[0].OrderNo_Prev;
                key.DepositMonth = orderer.DepositDetails[0].DepositMonth;
                key.SeqNo = orderer.DepositDetails[0].SeqNo;
                m_DeleteDetailList.Add(key);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
        }
        /// <summary>
        /// 削除用入金データの蓄積（空行は蓄積しない）
        /// </summary>
        /// <param name="depositOrderer"></param>
        void SetDeleteDepositDetail(DepositOrderer depositOrderer)
        {
            try
            {
                // Builds the same key as the row-index overload, but from the given orderer
                // directly, so the entry need not be at any particular list position.
                DataDetaiKey key = new DataDetaiKey();
                key.OrderersDivision = depositOrderer.OrderersDivision;
                key.OrderersCode = depositOrderer.OrderersCode;
                key.TargetDate = depositOrderer.RequestMonth;

                key.RequestNo = depositOrderer.DepositDetails[0].RequestNo;
                key.OrderNo = depositOrderer.DepositDetails[0].OrderNo_Prev;
                key.DepositMonth = depositOrderer.DepositDetails[0].DepositMonth;
                key.SeqNo = depositOrderer.DepositDetails[0].SeqNo;
                m_DeleteDetailList.Add(key);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
        }

        /// <summary>
        /// 請求情報を空行にする
        /// </summary>
        /// <param name="depositOrderer"></param>
        void RemoveRowRequest(DepositOrderer depositOrderer)
        {
            try
            {
                // Only Requests[0] is cleared: numbers become 0, texts become empty and the
                // billing category becomes -1, leaving the row in place as an empty request line.
                depositOrderer.Requests[0].RequestNo = 0;
                depositOrderer.Requests[0].OrderNo = 0;
                // 請求区分
                depositOrderer.Requests[0].BillingCategoryLabel = -1;
                // 工事名
                depositOrderer.Requests[0].ConstructionName = String.Empty;
                // 請求日
                depositOrderer.Requests[0].BillCreationDate = String.Empty;
                // 工事請求金額
                depositOrderer.Requests[0].BillPrice = 0;
                // 内消費税
                depositOrderer.Requests[0].TaxPrice = 0;
                // 部署
                depositOrderer.Requests[0].DepartmentCode = 0;
                // 工事コード
                depositOrderer.Requests[0].ConstructionCode = 0;
                // 工事主任
                depositOrderer.Requests[0].ConstructionPersonCode = 0;
                // 工事補助
                depositOrderer.Requests[0].ConstrSubPersonCode = 0;
                // 工事指導員
                depositOrderer.Requests[0].ConstructionInstructor = 0;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
        }
        /// <summary>
        /// 入金情報を空行にする
        /// </summary>
        /// <param name="depositOrderer"></param>
        void RemoveRowDepositDetail(DepositOrderer depositOrderer)
        {
            try
            {
                // Resets the flags to not added, not edited, not deleted and visible, and sets all
                // keys and amounts to 0 or empty. A cleared detail therefore reads as an
                // unconfirmed line with RequestNo 0, which DepositSelRemove later refuses to
                // delete.
                depositOrderer.DepositDetails[0].Added = false;
                depositOrderer.DepositDetails[0].Editted = false;
                depositOrderer.DepositDetails[0].Deleted = false;
                depositOrderer.DepositDetails[0].Visible = true;
                // 発番
                depositOrderer.DepositDetails[0].RequestNo = 0;
                depositOrderer.DepositDetails[0].OrderNo = 0;
                depositOrderer.DepositDetails[0].OrderNo_Prev = 0;
                depositOrderer.DepositDetails[0].DepositMonth = 0;
                depositOrderer.DepositDetails[0].SeqNo = 0;
                // 入金金額
                depositOrderer.DepositDetails[0].DepositAmount = 0;
                // 消費税
                depositOrderer.DepositDetails[0].TaxAmount = 0;
                // 値引額
                depositOrderer.DepositDetails[0].DiscountAmount = 0;
                // 標準工事金額
                depositOrderer.DepositDetails[0].CnstrPrice = 0;
                // 調停金
                depositOrderer.DepositDetails[0].Fees = 0;
                // 精算金
                depositOrderer.DepositDetails[0].OtherAdjustments = 0;
                // 売上計上金額
                depositOrderer.DepositDetails[0].DifferenceAmount = 0;
                // 入金確認者
                depositOrderer.DepositDetails[0].ConfirmationPersonCode = 0;
                // 入金確認日
                depositOrderer.DepositDetails[0].ConfirmationDate = String.Empty;
                // 入金確認長終了FLG
                depositOrderer.DepositDetails[0].ConfirmationEndFlg = 0;
                // 備考
                depositOrderer.DepositDetails[0].Note = String.Empty;
                //　入力日
                depositOrderer.DepositDetails[0].EntryDate = String.Empty;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
        }
        /// <summary>
        /// Copies every field of the first deposit detail of entry SrcRow onto the first detail of
        /// entry BaseRow, overwriting it; requests and grid cells are untouched. Local baseOrderer
        /// holds the SrcRow entry and srcOrderer holds the BaseRow entry, so data flows from
        /// baseOrderer into srcOrderer.
        /// </summary>
        void CopyRowDepositDetail(int SrcRow, int BaseRow)
        {
            try
            {
                DepositOrderer baseOrderer = m_depositOrderers[SrcRow];
                DepositOrderer srcOrderer = m_depositOrderers[BaseRow];

                //　行dataを現在行dataにコピー
                srcOrderer.DepositDetails[0].Added = baseOrderer.DepositDetails[0].Added;
                srcOrderer.DepositDetails[0].Editted = baseOrderer.DepositDetails[0].Editted;
                srcOrderer.DepositDetails[0].Deleted = baseOrderer.DepositDetails[0].Deleted;
                srcOrderer.DepositDetails[0].Visible = baseOrderer.DepositDetails[0].Visible;
                // 発番
                srcOrderer.DepositDetails[0].RequestNo = baseOrderer.DepositDetails[0].RequestNo;
                srcOrderer.DepositDetails[0].OrderNo = baseOrderer.DepositDetails[0].OrderNo;
                srcOrderer.DepositDetails[0].OrderNo_Prev = baseOrderer.DepositDetails[0].OrderNo_Prev;
                srcOrderer.DepositDetails[0].DepositMonth = baseOrderer.DepositDetails[0].DepositMonth;
                srcOrderer.DepositDetails[0].SeqNo = baseOrderer.DepositDetails[0].SeqNo;
                // 入金金額
                srcOrderer.DepositDetails[0].DepositAmount = baseOrderer.DepositDetails[0].DepositAmount;
                // 消費税
                srcOrderer.DepositDetails[0].TaxAmount = baseOrderer.DepositDetails[0].TaxAmount;
                // 値引額
                srcOrderer.DepositDetails[0].DiscountAmount = baseOrderer.DepositDetails[0].DiscountAmount;
                // 標準工事金額
                srcOrderer.DepositDetails[0].CnstrPrice = baseOrderer.DepositDetails[0].CnstrPrice;
                // 調停金
                srcOrderer.DepositDetails[0].Fees = baseOrderer.DepositDetails[0].Fees;
                // 精算金
                srcOrderer.DepositDetails[0].OtherAdjustments = baseOrderer.DepositDetails[0].OtherAdjustments;
                // 売上計上金額
                srcOrderer.DepositDetails[0].DifferenceAmount = baseOrderer.DepositDetails[0].DifferenceAmount;
                // 入金確認者
                srcOrderer.DepositDetails[0].ConfirmationPersonCode = baseOrderer.DepositDetails[0].ConfirmationPersonCode;
                // 入金確認日
                srcOrderer.DepositDetails[0].ConfirmationDate = baseOrderer.DepositDetails[0].ConfirmationDate;
                // 入金確認長終了FLG
                srcOrderer.DepositDetails[0].ConfirmationEndFlg = baseOrderer.DepositDetails[0].ConfirmationEndFlg;
                // 備考
                srcOrderer.DepositDetails[0].Note = baseOrderer.DepositDetails[0].Note;
                //　入力日
                srcOrderer.DepositDetails[0].EntryDate = baseOrderer.DepositDetails[0].EntryDate;
            }
            catch (Exception e)
            {
                // A bad index is logged, and any fields already copied stay copied.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
        }
    }
}
