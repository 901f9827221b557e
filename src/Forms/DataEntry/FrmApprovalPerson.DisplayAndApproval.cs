/*
 * Loads one approval request, keyed by m_PersonCode, m_ApprovalCode, m_OrderDate and m_OrderNo,
 * into the form and writes the login user's decisions back. SetDisplayObject must run first,
 * because it builds m_dispLabelControl, the DispHeader-indexed array of header controls that the
 * display and update methods read and write. AllDataDisplay runs the loaders in a fixed order:
 * SetApprovalBaseData fills m_ApprovalList with the approver chain, SetApprovalData turns each
 * entry into a grid row, and SetCurrentApproval and CheckUserAppStat then look for the login user
 * among those rows. SetPetitionData shows the sequence-1 record, and through DispRePetitionButton
 * and DispButtonInput the stored status decides which buttons appear. ApprovalDataUpDate writes a
 * status record and, when ClsCommonApproval.CheckPersonApprovalFinal returns true, updates the
 * primary record and starts the follow-on process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Forms.DataEntry {
    public partial class FrmApprovalPerson : Form {
        /// <summary>
        /// 初期表示
        /// </summary>
        private void AllDataDisplay() {
            // Clearing first means that if a load step below fails, the labels, grid and tree are
            // left blank rather than showing the previous request.
            ClearDisplay();
            // The order matters: SetApprovalData builds one grid row per entry that
            // SetApprovalBaseData puts in m_ApprovalList, and SetCurrentApproval searches those
            // rows for the login user. Each of these four returns false on failure, which ends the
            // display, so the comment tree, petition data, buttons and flag reset below are
            // skipped.
            if (!SetApprovalBaseData()) return;
            if (!SetHeader()) return;
            if (!SetApprovalData()) return;
            if (!SetCurrentApproval()) return;
            DispTreeViewComment();
            SetPetitionData();
            DispbtnTargetData();
            // The flag is cleared only after a full load; an early return above leaves it as it
            // was.
            m_bChengeAns = false;
        }

        /// <summary>
        /// 前工程判定
        /// </summary>
        private bool PrevProcessCheck() {
            // Returns true only when the process step just before the current one has the ProcNo
            // paired with m_ApprovalCode.
            bool bRet = false;
            int nProcessIndex = ClsExcute.GetNowProcessPoint();
            // A current index of 0 or less has no earlier step, so the check fails.
            if (nProcessIndex < 1) return bRet;
            ProcessParameter ProcPara = ClsExcute.ProcControlPara[nProcessIndex - 1];
            // Pairs each approval code with one ProcNo: 8 needs 18, 9 needs 34, 10 needs 36, 11
            // and 12 need 29, and 14 through 23 need 18. Any other code, 13 included, leaves bRet
            // false. For example, code 12 with a previous ProcNo of 29 returns true, and code 12
            // with 18 returns false.
            switch (m_ApprovalCode) {
            case 8:
                if (ProcPara.ProcNo == 18) bRet = true;
                break;
            case 9:
                if (ProcPara.ProcNo == 34) bRet = true;
                break;
            case 10:
                if (ProcPara.ProcNo == 36) bRet = true;
                break;
            case 11:
                if (ProcPara.ProcNo == 29) bRet = true;
                break;
            case 12:
                if (ProcPara.ProcNo == 29) bRet = true;
                break;
            case 14:
            case 15:
            case 16:
            case 17:
            case 18:
            case 19:
            case 20:
            case 21:
            case 22:
            case 23:
                if (ProcPara.ProcNo == 18) bRet = true;
                break;
            }
            return bRet;
        }

        /// <summary>
        /// 対象データボタンの表示確認
        /// </summary>
        private void DispbtnTargetData() {
            // Searches every earlier step, not only the previous one, for ProcNo 209. The button
            // is only ever hidden here and is never made visible again.
            int nProcNo = 209;
            // Starts one before the current point and walks down to index 0. With the point at 3
            // it checks indexes 2, 1 and 0; with the point at 0 the loop does not run.
            int nProcessIndex = ClsExcute.GetNowProcessPoint() - 1;
            for (int nIndex = nProcessIndex; nIndex > -1; nIndex--) {
                if (ClsExcute.ProcControlPara[nIndex].ProcNo == nProcNo) {
                    this.btnTargetData.Visible = false;
                    return;
                }
            }
        }

        /// <summary>
        /// 更新処理
        /// </summary>
        private bool DataUpdate(PersonApproval Rec) {
            // Rec is written first. The approval step below then builds and writes its own record
            // through ApprovalDataUpDate.
            try {
                if (!ClsCommonApproval.MakePersonAppRowData(Rec)) {
                    MessageBox.Show("申請に失敗しました。", "申請エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Slots 6 and 2 are PetitionName and ApprovalName in the DispHeader order that
                // SetDisplayObject uses. The request is approved straight away only when the
                // current approver shown is the logged-in user.
                string strNowApp = m_dispLabelControl[6].Text;
                string strUserApp = m_dispLabelControl[2].Text;
                if (!strNowApp.Equals(strUserApp)) return true;
                if (!ApprovalDataUpDate((int)ApprovalStatusKind.Approval)) {
                    MessageBox.Show("承認に失敗しました。", "承認エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            } catch (Exception ex) {
                // Exceptions are only logged, so the caller gets false with no message box, unlike
                // the two failures above.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes a record for statusCode and, when the chain check passes, sets the primary record
        /// and runs the follow-on process. The steps run in order: reload the approver list, load
        /// or mark the sequence-1 record in m_PettionData, refresh m_CurDepCode, then write a new
        /// record built by CreatePersonAppData. Returns false on any failed step or exception.
        /// Otherwise it returns true, including when nothing happens beyond the write.
        /// </summary>
        public bool ApprovalDataUpDate(int statusCode, bool bInSideFlg = true) {
            try {
                if (!SetApprovalBaseData()) return false;
                if (!SetFirstApprovalData(statusCode)) return false;
                m_CurDepCode = GetPerson2Departmnet();
                PersonApproval approval = new PersonApproval();
                ClsCommonApproval.CreatePersonAppData(m_PersonCode, m_ApprovalCode, m_OrderDate, m_OrderNo, statusCode, ref approval);
                if (!ClsCommonApproval.MakePersonAppRowData(approval)) return false;
                // When statusCode is Petition, SetFirstApprovalData has just set this field to
                // Petition, so the method stops here after the write. A stored Petition record
                // also stops here for any status other than Approval or NotApproval.
                if (m_PettionData.ApprovalStatus == (int)ApprovalStatusKind.Petition) {
                    if (statusCode != (int)ApprovalStatusKind.Approval &&
                        statusCode != (int)ApprovalStatusKind.NotApproval) return true;
                }
                // Splits m_OrderDate into a year and a month. The value divided by 100 and
                // truncated is the year, the last two digits are the month, and the day is fixed
                // at 1. A month part outside 1 to 12 makes the constructor throw, and the catch
                // turns that into false.
                DateTime OrderDate = new DateTime(CommonMotions.cnvTruncate(m_OrderDate / 100), (m_OrderDate % 100), 1);
                if (ClsCommonApproval.CheckPersonApprovalFinal(m_PersonCode, m_ApprovalCode, m_OrderDate, m_OrderNo, statusCode, OrderDate)) {
                    if (statusCode != (int)ApprovalStatusKind.Approval &&
                         statusCode != (int)ApprovalStatusKind.NotApproval) {
                        // Any status other than Approval and NotApproval is written to the primary
                        // record as Petition.
                        statusCode = (int)ApprovalStatusKind.Petition;
                    }
                    if (!ClsCommonApproval.SetPersonPrimaryRecStatus(m_PersonCode, m_ApprovalCode, m_OrderDate, m_OrderNo, statusCode)) return false;
                    // Only the two final decisions start a follow-on process; a Petition status
                    // ends here.
                    switch (statusCode) {
                    case (int)ApprovalStatusKind.Approval:
                        ApprovalNextProcess();
                        break;
                    case (int)ApprovalStatusKind.NotApproval:
                        NotApprovalNextProcess();
                        break;
                    }
                }
                return true;
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Fills Rec with the login user's own row for this request, excluding SeqNo 1, and sets
        /// its status to Status. If no such row exists, Rec gets the request key, the login user as
        /// approver, the current time, and a SeqNo one above what SelectMaxSeqNoCount returns for
        /// the key, so a returned 3 gives 4. On an exception, Rec keeps whatever was filled so far
        /// and the error is only logged.
        /// </summary>
        private void CreateApprovalData(ref PersonApproval Rec, int Status) {
            IOPersonApproval ioss = new IOPersonApproval();
            try {
                StringBuilder strWhere = new StringBuilder();
                strWhere.Append(ioss.CreatePrimarykeyString(m_PersonCode, m_ApprovalCode, m_OrderDate, m_OrderNo));
                // Row 1 is the one SetFirstApprovalData and SetPetitionData read as the petition,
                // so approver rows are looked up among the others.
                strWhere.Append(" And SeqNo != 1");
                strWhere.AppendFormat(" AND PersonCodeApproval = {0}", CommonMotions.LoginUserData.PersonCode);
                if (!ioss.SelectAction(strWhere.ToString(), ref Rec, true)) {
                    Rec.PersonCode = m_PersonCode;
                    Rec.ApprovalCode = m_ApprovalCode;
                    Rec.OrderDate = m_OrderDate;
                    Rec.OrderNo = m_OrderNo;
                    Rec.PersonCodeApproval = CommonMotions.LoginUserData.PersonCode;
                    Rec.PetitionApprovalDate = DateTime.Now;
                    // The key is rebuilt without the SeqNo and approver filters, so the sequence
                    // lookup runs over all rows with this key, not only the login user's.
                    strWhere.Clear();
                    strWhere.Append(ioss.CreatePrimarykeyString(m_PersonCode, m_ApprovalCode, m_OrderDate, m_OrderNo));
                    Rec.SeqNo = ioss.SelectMaxSeqNoCount(strWhere.ToString(), true) + 1;
                }
                Rec.ApprovalStatus = Status;
                return;
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            } finally {
                // The accessor is closed in finally, so it is released on success, on an early
                // return and after an exception; the other data methods here follow the same
                // pattern.
                ioss.close();
                ioss = null;
            }
        }

        /// <summary>
        /// データ表示欄情報の取得
        /// </summary>
        private void SetDisplayObject() {
            // The array is sized from the DispHeader enum, so every enum value is a valid index.
            // Any value not assigned below stays null, and ClearDisplay checks for that.
            int nEnmCount = Enum.GetNames(typeof(DispHeader)).Length;
            m_dispLabelControl = new Control[nEnmCount];
            m_dispLabelControl[(int)DispHeader.PersonName] = lblLabel03;
            m_dispLabelControl[(int)DispHeader.DepartmentName] = lblLabel04;
            m_dispLabelControl[(int)DispHeader.ApprovalName] = lblLabel05;
            m_dispLabelControl[(int)DispHeader.ApprovalStatus] = lblLabel06;
            m_dispLabelControl[(int)DispHeader.ApprovalDepartmentName] = lblLabel07;
            m_dispLabelControl[(int)DispHeader.ApprovalDisplayString] = lblLabel08;
            m_dispLabelControl[(int)DispHeader.PetitionName] = lblLabel09;
            m_dispLabelControl[(int)DispHeader.PetitionStatus] = lblLabel10;
            // PetitionHopeDates is the only text box in the array. DispFeildCheck validates it,
            // and DispButtonInput enables or disables the same control through txtHoppesDate.
            m_dispLabelControl[(int)DispHeader.PetitionHopeDates] = txtHoppesDate;
            m_dispLabelControl[(int)DispHeader.PetitionDepartmentName] = lblLabel13;
            m_dispLabelControl[(int)DispHeader.ApprovalProcess] = lblLabel12;
            m_dispLabelControl[(int)DispHeader.ApprovalDate] = lblLabel14;
        }

        /// <summary>
        /// 表示クリア
        /// </summary>
        private void ClearDisplay() {
            try {
                // Only Text is reset here. The back and fore colours that SetPetitionData puts on
                // the status label stay until the next load overwrites them. If SetDisplayObject
                // has not built the array yet, the exception skips the grid and tree clearing
                // below.
                foreach (Control ctrl in m_dispLabelControl) {
                    if (!CommonMotions.chkObjectIsNull(ctrl)) ctrl.Text = "";
                }

                this.dgvEntryData.Rows.Clear();
                this.tvDispData.Nodes.Clear();
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Shows the request buttons for the stored record's status, but only to the admin code, to
        /// users whose security rank equals the first entry of SecurityRankList, or to the person
        /// the record belongs to. For anyone else the buttons keep their current state.
        /// </summary>
        private void DispRePetitionButton(int Status) {
            IOPersonApproval ioss = new IOPersonApproval();
            try {
                StringBuilder strWhere = new StringBuilder();
                strWhere.Append(ioss.CreatePrimarykeyString(m_PersonCode, m_ApprovalCode, m_OrderDate, m_OrderNo));
                PersonApproval Rec = new PersonApproval();
                if (!ioss.SelectAction(strWhere.ToString(), ref Rec, true)) { //データが存在しないので初期化
                    // With no record, setting the owner to the login user makes the rank check
                    // below pass, and DispButtonInput receives the Cancel value.
                    Rec.ApprovalStatus = (int)ApprovalStatusKind.Cancel;
                    Rec.PersonCode = CommonMotions.LoginUserData.PersonCode;
                }
                if (CommonMotions.LoginUserData.PersonCode != CommonDefine.AdminCode) {
                    if (CommonMotions.LoginUserSecurity.SecRank != CommonDefine.SecurityRankList[0].Key && Rec.PersonCode != CommonMotions.LoginUserData.PersonCode) return;
                }
                DispButtonInput(Rec.ApprovalStatus);
                return;
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            } finally {
                ioss.close();
                ioss = null;
            }
        }

        /// <summary>
        /// ボタンの表示/非表示
        /// </summary>
        private void DispButtonInput(int ApprovalStatus) {
            try {
                // Statuses 0 to 3 show the approver buttons (approve, not approve, on hold) and
                // RePetition, hide Petition, and lock the hope date. Statuses 4 and 5 do the
                // reverse: only Petition shows, at s_ButtonPosition[2], and the date can be
                // edited. Any other value leaves every button as it is.
                if (0 <= ApprovalStatus && ApprovalStatus <= 3) {
                    this.btnPetition.Visible = false;
                    // Approval code 4 also shows NotPetition, so RePetition moves to position 1
                    // and NotPetition takes position 2. For other codes RePetition alone uses
                    // position 2, and NotPetition keeps its current visibility.
                    switch (m_ApprovalCode) {
                    case 4:
                        this.btnRePetition.Visible = true;
                        this.btnRePetition.Left = s_ButtonPosition[1].X;
                        this.btnRePetition.Top = s_ButtonPosition[1].Y;
                        this.btnNotPetition.Visible = true;
                        this.btnNotPetition.Left = s_ButtonPosition[2].X;
                        this.btnNotPetition.Top = s_ButtonPosition[2].Y;
                        break;
                    default:
                        this.btnRePetition.Visible = true;
                        this.btnRePetition.Left = s_ButtonPosition[2].X;
                        this.btnRePetition.Top = s_ButtonPosition[2].Y;
                        break;
                    }

                    txtHoppesDate.Enabled = false;
                    this.btnApproval.Visible = true;
                    this.btnNotApproval.Visible = true;
                    this.btnOnHold.Visible = true;
                } else if (ApprovalStatus == 4 || ApprovalStatus == 5) {
                    this.btnPetition.Visible = true;
                    this.btnPetition.Left = s_ButtonPosition[2].X;
                    this.btnPetition.Top = s_ButtonPosition[2].Y;
                    this.btnRePetition.Visible = false;
                    this.btnNotPetition.Visible = false;
                    txtHoppesDate.Enabled = true;
                    this.btnApproval.Visible = false;
                    this.btnNotApproval.Visible = false;
                    this.btnOnHold.Visible = false;
                }
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 承認ボタンの表示/非表示　承認者のみ表示
        /// </summary>
        private void SetConfirmationForm() {
            // Approvers keep the full layout. For anyone else the approval panel is hidden and the
            // form shrinks by the panel's height.
            if (ClsCommonApproval.CheckUserForApprover(m_ApprovalCode, m_CurDepCode)) return;
            this.panel3.Visible = false;
            // Each call subtracts panel3's height again, even when the panel is already hidden.
            this.Size = new Size(this.Size.Width, this.Size.Height - panel3.Height);
            // panel5 takes the combined height of panel2 and panel4, and the tree view is set 40
            // pixels shorter than panel5.
            this.panel5.Size = new Size(panel5.Size.Width, this.panel2.Size.Height + this.panel4.Size.Height);
            this.tvDispData.Size = new Size(this.tvDispData.Size.Width, (this.panel5.Size.Height - 40));
        }

        /// <summary>
        /// 承認基本データの取得
        /// </summary>
        private bool SetApprovalBaseData() {
            IOMApproval ioss = new IOMApproval();
            try {
                StringBuilder strWhere = new StringBuilder();
                // Selects the master entries for m_ApprovalCode and m_CurDepCode in DISPLAYORDER,
                // so the grid rows follow that order.
                strWhere.AppendFormat(" A WHERE A.APPROVALCODE = {0}", m_ApprovalCode);
                strWhere.AppendFormat(" AND A.DEPARTMENTCODE = {0}", m_CurDepCode);
                strWhere.Append(" Order By DISPLAYORDER");
                List<ApprovalMaster> lstApp = new List<ApprovalMaster>();
                // A failed select returns false before m_ApprovalList is cleared, so the old list
                // stays.
                if (!ioss.SelectAction(strWhere.ToString(), ref lstApp, true)) return false;
                m_ApprovalList.Clear();
                foreach (ApprovalMaster Rec in lstApp) {
                    // Each entry is an object array of approver code, display order and authority,
                    // and SetApprovalData reads the three slots by position.
                    m_ApprovalList.Add(new object[] { Rec.ApprovalPerson, Rec.DisplayOrder, Rec.ApprovalAuthority });
                }
                if (m_ApprovalList.Count < 1) { //  人員マスタ不整合データのリカバリー
                    // The fallback's result is ignored, so this method returns true even if the
                    // list stays empty. AllDataDisplay then goes on with a grid that holds only
                    // blank rows.
                    BeforeThePreviousTerm();
                }
                return true;
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            } finally {
                ioss.close();
                ioss = null;
            }
        }

        /// <summary>
        /// 以前の設定
        /// </summary>
        private bool BeforeThePreviousTerm() {
            IOPersonApproval ioss = new IOPersonApproval();
            try {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("Select");
                sbSql.Append(" A.PersonCodeApproval");   // 0
                sbSql.Append(", A.SeqNo");               // 1
                sbSql.Append(", B.DepartmentCode");      // 2
                sbSql.Append(", C.PersonName");          // 3
                // The inner joins keep only approval rows whose approver has a chgchargedep period
                // containing the row's PetitionApprovalDate, compared by date alone. Rows with no
                // such period are left out of the list.
                sbSql.Append(" From personapproval As A");
                sbSql.Append(" Inner Join personinchargemaster As C");
                sbSql.Append("       On C.PersonCode = A.PersonCode");
                sbSql.Append(" Inner Join chgchargedep As B");
                sbSql.Append("       ON B.PersonCode = A.PersonCodeApproval");
                sbSql.Append("       And (DATE(B.StartDate) <= DATE(A.PetitionApprovalDate)");
                sbSql.Append("       And DATE(A.PetitionApprovalDate) <= DATE(B.CompDate))");
                sbSql.Append(" Where");
                sbSql.AppendFormat(" A.PersonCode = {0}", m_PersonCode);
                sbSql.AppendFormat(" And A.ApprovalCode = {0}", m_ApprovalCode);
                sbSql.AppendFormat(" And A.OrderDate = {0}", m_OrderDate);
                sbSql.AppendFormat(" And A.OrderNo = {0}", m_OrderNo);
                // SeqNo 1 is skipped, and the remaining rows come back in SeqNo order, which
                // becomes the grid order.
                sbSql.Append(" And A.SeqNo > 1");
                sbSql.Append(" Order By A.SeqNo");
                ArrayList arrList = new ArrayList();
                if (!ioss.ExecuteReader(sbSql.ToString(), ref arrList, true)) return false;
                m_ApprovalList.Clear();
                foreach (object[] objVal in arrList) {
                    int nPersonID = CommonMotions.cnvInt(objVal[0]);
                    int nSeqNo = CommonMotions.cnvInt(objVal[1]);
                    int nDepNo = CommonMotions.cnvInt(objVal[2]);
                    // The slots hold approver code, SeqNo and department code, in the same
                    // positions SetApprovalBaseData uses for approver, display order and
                    // authority. Column 3 is not copied.
                    m_ApprovalList.Add(new object[] { nPersonID, nSeqNo, nDepNo });
                }
                return true;
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            } finally {
                ioss.close();
                ioss = null;
            }
        }

        /// <summary>
        /// データ追加・更新
        /// </summary>
        private bool SetFirstApprovalData(int statusCode) {
            IOPersonApproval ioss = new IOPersonApproval();
            try {
                // A Petition call reads nothing. It only marks m_PettionData, so that
                // ApprovalDataUpDate stops after its write.
                if (statusCode == (int)ApprovalStatusKind.Petition) {
                    m_PettionData.ApprovalStatus = (int)ApprovalStatusKind.Petition;
                    return true;
                }
                StringBuilder strWhere = new StringBuilder();
                // The trailing 1 selects the same row the other queries exclude with SeqNo != 1.
                // The select's result is returned, so a missing row fails the whole update.
                strWhere.Append(ioss.CreatePrimarykeyString(m_PersonCode, m_ApprovalCode, m_OrderDate, m_OrderNo, 1));
                return ioss.SelectAction(strWhere.ToString(), ref m_PettionData, true);
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            } finally {
                ioss.close();
                ioss = null;
            }
        }

        /// <summary>
        /// ヘッダー情報の取得
        /// </summary>
        private bool SetHeader() {
            IOMPersonInCharge ioss = new IOMPersonInCharge();
            try {
                StringBuilder strWhere = new StringBuilder();
                // The person and department masters are joined on the person's department code.
                // Only the first row is read, and no row returns false, which stops
                // AllDataDisplay.
                strWhere.Append("SELECT A.PERSONCODE, A.PERSONNAME, B.DEPARTMENTCODE, B.DEPARTMENTSTRING");
                strWhere.Append(" FROM PERSONINCHARGEMASTER A, DEPARTMENTMASTER B");
                strWhere.AppendFormat(" WHERE A.PERSONCODE = {0}", m_PersonCode);
                strWhere.Append(" AND B.DEPARTMENTCODE = A.DEPARTMENTCODE");
                ArrayList arrList = new ArrayList();
                if (!ioss.ExecuteReader(strWhere.ToString(), ref arrList, true)) return false;
                if (arrList.Count < 1) return false;
                object[] Obj = (object[])arrList[0];
                m_dispLabelControl[(int)DispHeader.PersonName].Text = CommonMotions.cnvString(Obj[1]);
                m_dispLabelControl[(int)DispHeader.DepartmentName].Text = CommonMotions.cnvString(Obj[3]);
                m_dispLabelControl[(int)DispHeader.ApprovalProcess].Text = ClsExcute.AppovalList[m_ApprovalCode];

                return true;
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            } finally {
                ioss.close();
                ioss = null;
            }
        }

        /// <summary>
        /// 申請データの表示
        /// </summary>
        private void SetPetitionData() {
            IOPersonApproval ioss = new IOPersonApproval();
            try {
                // The defaults cover a request with no approval row: Cancel status, no limit date,
                // and today's date as the entry date.
                string strLimitDate = string.Empty;
                int nAState = (int)ApprovalStatusKind.Cancel;
                string strPName = string.Empty;
                string strPDepart = string.Empty;
                string strEntryDate = DateTime.Now.ToShortDateString();
                StringBuilder sbSql = new StringBuilder();

                sbSql.Append(ioss.CreatePrimarykeyString(m_PersonCode, m_ApprovalCode, m_OrderDate, m_OrderNo, 1));
                PersonApproval Pettion = new PersonApproval();
                // Without this row, the query below looks up the login user instead of the
                // request's person.
                if (!ioss.SelectAction(sbSql.ToString(), ref Pettion, true)) {
                    Pettion.PersonCode = CommonMotions.LoginUserData.PersonCode;
                    Pettion.ApprovalStatus = (int)ApprovalStatusKind.Cancel;
                }
                sbSql.Clear();
                // Only the first row is used. It holds person A with department B, the request's
                // approval row C, C's approver D and D's department E, and IFNULL turns a missing
                // C into -1.
                sbSql.Append("SELECT IFNULL(C.APPROVALSTATUS, -1)");               //  0
                sbSql.Append(", DATE_FORMAT(C.APPROVALLIMITDATES,'%Y/%m/%d')");    //  1
                sbSql.Append(", C.INPUTCOMMENT");                                  //  2
                sbSql.Append(", A.PersonName");                                    //  3
                sbSql.Append(", A.DisplayString");                                 //  4
                sbSql.Append(", B.DepartmentString");                              //  5
                sbSql.Append(", DATE_FORMAT(C.ENTRYDATE,'%Y/%m/%d')");             //  6
                sbSql.Append(", E.DepartmentCode");      //  7
                sbSql.Append(", E.DepartmentString");    //  8
                sbSql.Append(", D.PersonCode");          //  9
                sbSql.Append(", D.PersonName");          // 10
                sbSql.Append(" FROM PERSONINCHARGEMASTER A");
                sbSql.Append(" LEFT JOIN DEPARTMENTMASTER B ON B.DEPARTMENTCODE = A.DEPARTMENTCODE");
                sbSql.Append(" LEFT JOIN PERSONAPPROVAL C ON C.PERSONCODE = A.PERSONCODE");
                // The key condition is turned from a WHERE clause into extra ON conditions, so C
                // stays a LEFT JOIN and the person row comes back even with no approval row.
                sbSql.Append(ioss.CreatePrimarykeyString(m_PersonCode, m_ApprovalCode, m_OrderDate, m_OrderNo, 0, "C.").Replace("Where", "AND"));
                sbSql.Append(" LEFT JOIN PERSONINCHARGEMASTER D ON D.PersonCode = C.PersonCodeApproval");
                sbSql.Append(" LEFT JOIN DEPARTMENTMASTER E ON E.DEPARTMENTCODE = D.DEPARTMENTCODE");
                sbSql.AppendFormat(" WHERE A.PersonCode = {0}", Pettion.PersonCode);
                ArrayList arrList = new ArrayList();
                if (!ioss.ExecuteReader(sbSql.ToString(), ref arrList, true)) return;
                if (arrList.Count < 1) return;

                object[] objVal = (object[])arrList[0];
                // The approver's name and department are preferred. When there is none, as with no
                // approval row, the person's own name and department from A and B are shown.
                strPName = CommonMotions.cnvString(objVal[10]);
                strPDepart = CommonMotions.cnvString(objVal[8]);
                if (strPName.Length < 1) {
                    strPName = CommonMotions.cnvString(objVal[3]);
                    strPDepart = CommonMotions.cnvString(objVal[5]);
                }
                // A -1 means no approval row joined, so the Cancel status and the default dates
                // stay. For example, with no C row the label shows the Cancel text and colours,
                // the person's own name, an empty hope date and today's date.
                if (CommonMotions.cnvInt(objVal[0]) >= 0) {
                    nAState = CommonMotions.cnvInt(objVal[0]);
                    strLimitDate = CommonMotions.cnvString(objVal[1]);
                    strEntryDate = CommonMotions.cnvString(objVal[6]);
                }
                // The status value indexes three parallel arrays, for text, back colour and fore
                // colour, so it must be a valid index into all three.
                m_dispLabelControl[(int)DispHeader.PetitionStatus].Text = CommonDefine.ApprovalStatusString[nAState];
                m_dispLabelControl[(int)DispHeader.PetitionStatus].BackColor = CommonDefine.ApprovalBackStatusColor[nAState];
                m_dispLabelControl[(int)DispHeader.PetitionStatus].ForeColor = CommonDefine.ApprovalForeStatusColor[nAState];
                m_dispLabelControl[(int)DispHeader.PetitionName].Text = strPName;
                m_dispLabelControl[(int)DispHeader.PetitionHopeDates].Text = strLimitDate;
                m_dispLabelControl[(int)DispHeader.PetitionDepartmentName].Text = strPDepart;
                m_dispLabelControl[(int)DispHeader.ApprovalDate].Text = strEntryDate;

                DispRePetitionButton(nAState);
                return;
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            } finally {
                ioss.close();
                ioss = null;
            }
        }

        /// <summary>
        /// 承認データの表示
        /// </summary>
        private bool SetApprovalData() {
            IOPersonApproval ioss = new IOPersonApproval();
            try {
                dgvEntryData.Rows.Clear();
                // More than five approvers narrows the DisplayString column to 140.
                if (m_ApprovalList.Count > 5) dgvEntryData.Columns[(int)DspGridCol.DisplayString].Width = 140;
                StringBuilder sbSql = new StringBuilder();
                // Runs one query per approver. A failed query returns false at once, and the rows
                // added so far stay in the grid.
                foreach (object[] objVal in m_ApprovalList) {
                    int nPersonID = CommonMotions.cnvInt(objVal[0]);
                    int nSeqNo = CommonMotions.cnvInt(objVal[1]);
                    int nDepNo = CommonMotions.cnvInt(objVal[2]);
                    sbSql.Clear();
                    sbSql.Append("SELECT");
                    sbSql.Append(" IFNULL(D.APPROVALSTATUS, -1)");                // 0
                    sbSql.Append(", DATE_FORMAT(D.PETITIONAPPROVALDATE,'%Y/%m/%d')");   // 1
                    sbSql.Append(", D.INPUTCOMMENT");                               // 2
                    sbSql.Append(", B.PersonName");                                 // 3
                    sbSql.Append(", B.DisplayString");                              // 4
                    sbSql.Append(", C.DepartmentString");                           // 5
                    sbSql.Append(", B.PersonCode");
                    sbSql.Append(" FROM PERSONINCHARGEMASTER B");
                    sbSql.Append(" LEFT JOIN PERSONAPPROVAL D");
                    // The approval row D must match this request, the approver B, and a SeqNo
                    // other than 1; if there is no such row, D's columns are null.
                    sbSql.AppendFormat(" ON D.PERSONCODE = {0}", m_PersonCode);
                    sbSql.AppendFormat(" And D.APPROVALCODE = {0}", m_ApprovalCode);
                    sbSql.AppendFormat(" And D.ORDERDATE = {0}", m_OrderDate);
                    sbSql.AppendFormat(" And D.ORDERNO = {0}", m_OrderNo);
                    sbSql.Append("       And D.SEQNO <> 1");
                    sbSql.Append("       AND D.PERSONCODEAPPROVAL = B.PERSONCODE");
                    // The department comes from the approver's chgchargedep period that contains
                    // D's approval date, and otherwise from B's own department. With no D row the
                    // date is null, so F never joins and B's department is used.
                    sbSql.Append(" LEFT JOIN chgchargedep AS F");
                    sbSql.Append("      ON F.PersonCode = B.PersonCode");
                    sbSql.Append("      AND (DATE(F.StartDate) <= DATE(D.PetitionApprovalDate)");
                    sbSql.Append("      AND DATE(D.PetitionApprovalDate) <= DATE(F.CompDate))");
                    sbSql.Append(" LEFT JOIN DEPARTMENTMASTER C");
                    sbSql.Append("      ON C.DEPARTMENTCODE = ifnull(F.DEPARTMENTCODE, B.DEPARTMENTCODE)");
                    sbSql.Append(" WHERE");
                    sbSql.AppendFormat(" B.PERSONCODE = {0}", nPersonID);
                    ArrayList arrList = new ArrayList();
                    if (!ioss.ExecuteReader(sbSql.ToString(), ref arrList, true)) return false;
                    // An approver code missing from the person master returns no rows. Indexing
                    // row 0 then throws, and the catch returns false.
                    object[] objVal1 = (object[])arrList[0];
                    int nAState = (int)ApprovalStatusKind.Cancel;
                    // With no approval row the status is Cancel and the date column shows 未処理.
                    // Otherwise the stored status and its approval date are shown.
                    string strAPName = "未処理";
                    string strPersonNM = CommonMotions.cnvString(objVal1[3]);
                    string strPersonDC = CommonMotions.cnvString(objVal1[4]);
                    string strDepartNM = CommonMotions.cnvString(objVal1[5]);
                    if (CommonMotions.cnvInt(objVal1[0]) > -1) {
                        nAState = CommonMotions.cnvInt(objVal1[0]);
                        strAPName = CommonMotions.cnvString(objVal1[1]);
                    }
                    int nRowNo = dgvEntryData.Rows.Add(1);
                    DataGridViewRow Row = dgvEntryData.Rows[nRowNo];
                    Row.Cells[(int)DspGridCol.ApprovalPersonCode].Value = nPersonID;
                    // SeqNo or DisplayOrder goes into LineCount and slot 2 of the list into
                    // ApprovalAuthority.
                    Row.Cells[(int)DspGridCol.LineCount].Value = nSeqNo;
                    Row.Cells[(int)DspGridCol.ApprovalName].Value = strPersonNM;
                    Row.Cells[(int)DspGridCol.ApprovalStatus].Value = CommonDefine.ApprovalStatusString[nAState];
                    Row.Cells[(int)DspGridCol.ApprovalExecuteDate].Value = strAPName;
                    Row.Cells[(int)DspGridCol.DepartmentName].Value = strDepartNM;
                    Row.Cells[(int)DspGridCol.DisplayString].Value = strPersonDC;
                    Row.Cells[(int)DspGridCol.ApprovalAuthority].Value = nDepNo;
                    Row.Cells[(int)DspGridCol.ApprovalStatus].Style.BackColor = CommonDefine.ApprovalBackStatusColor[nAState];
                    Row.Cells[(int)DspGridCol.ApprovalStatus].Style.ForeColor = CommonDefine.ApprovalForeStatusColor[nAState];
                }
                return true;
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            } finally {
                ioss.close();
                ioss = null;
                // Padding runs in finally, even after a failure, so the grid always has at least
                // five rows: three approvers get two blank rows, and seven get none. Blank rows
                // have no approver code, and SetCurrentApproval skips them.
                if (5 - dgvEntryData.RowCount > 0) dgvEntryData.Rows.Add(5 - dgvEntryData.RowCount);
            }
        }

        /// <summary>
        /// 承認者情報の表示
        /// </summary>
        private bool SetCurrentApproval() {
            IOMDepartment ioss = new IOMDepartment();
            IOPersonApproval iosa = new IOPersonApproval();
            try {
                bool bUserSetting = false;
                // Approver details are shown only if the login user has a row in the grid.
                // Otherwise the method returns true and those labels stay cleared.
                foreach (DataGridViewRow Row in dgvEntryData.Rows) {
                    if (CommonMotions.chkCellBlank(Row.Cells[(int)DspGridCol.ApprovalPersonCode].Value)) continue;
                    if (CommonMotions.cnvInt(Row.Cells[(int)DspGridCol.ApprovalPersonCode].Value) == CommonMotions.LoginUserData.PersonCode) {
                        bUserSetting = true;
                        break;
                    }
                }
                if (!bUserSetting) return true;
                DepartmentMaster Rec = new DepartmentMaster();
                string strWhere = ioss.CreatePrimarykeyString(CommonMotions.LoginUserData.DepartmentCode);
                // The result of the department lookup is not checked. On a miss, Rec keeps the
                // values it was created with, and that department string is shown.
                ioss.SelectAction(strWhere, ref Rec, true);
                string strAppovalStatus = "未　定";
                StringBuilder sb = new StringBuilder();
                sb.Append(iosa.CreatePrimarykeyString(m_PersonCode, m_ApprovalCode, m_OrderDate, m_OrderNo));
                sb.AppendFormat(" And SeqNo != 1 And PersonCodeApproval = {0}", CommonMotions.LoginUserData.PersonCode);
                PersonApproval PRec = new PersonApproval();
                if (iosa.SelectAction(sb.ToString(), ref PRec, true)) {
                    strAppovalStatus = CommonDefine.ApprovalStatusString[PRec.ApprovalStatus];
                }
                m_dispLabelControl[(int)DispHeader.ApprovalName].Text = CommonMotions.LoginUserData.PersonName;
                m_dispLabelControl[(int)DispHeader.ApprovalDepartmentName].Text = Rec.DepartmentString;
                string strUserDisp = string.Empty;
                // The display string is cut to its first seven characters, so a ten-character
                // string shows only seven.
                if (CommonMotions.LoginUserData.DisplayString.Length > 7) {
                    strUserDisp = CommonMotions.LoginUserData.DisplayString.Substring(0, 7);
                } else {
                    strUserDisp = CommonMotions.LoginUserData.DisplayString;
                }
                m_dispLabelControl[(int)DispHeader.ApprovalDisplayString].Text = strUserDisp;
                m_dispLabelControl[(int)DispHeader.ApprovalStatus].Text = strAppovalStatus;
                return true;
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            } finally {
                iosa.close();
                iosa = null;
                ioss.close();
                ioss = null;
            }
        }

        /// <summary>
        /// フィールド入力判定
        /// </summary>
        private bool DispFeildCheck() {
            // bRet collects results with &=, so any false makes the whole check fail and shows a
            // single warning.
            bool bHopDate = true;
            bool bRet = true;
            try {
                bHopDate = CommonMotions.DispFieldDateCheck(m_dispLabelControl[(int)DispHeader.PetitionHopeDates], true);
                bRet &= bHopDate;
                if (!bRet) {
                    MessageBox.Show("入力値にエラーがあります、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                return bRet;
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// ユーザーの承認状態確認
        /// </summary>
        private bool CheckUserAppStat() {
            try {
                int nPersonCodeNo = (int)DspGridCol.ApprovalPersonCode;
                // Finds the login user's rows by approver code. With none, the method returns
                // false without any message.
                DataGridViewRow[] Row = (from ROW in dgvEntryData.Rows.Cast<DataGridViewRow>()
                                         where (CommonMotions.cnvInt(ROW.Cells[nPersonCodeNo].Value) == CommonMotions.LoginUserData.PersonCode)
                                         select ROW).ToArray();
                if (Row.Count() < 1) {
                    return false;
                }
                int nNo = (int)DspGridCol.ApprovalStatus;
                // The state is compared as displayed text against the Approval entry of
                // ApprovalStatusString. This matches because SetApprovalData writes that same
                // array's text into the cell. Only the first matching row is checked.
                string strPState = CommonMotions.cnvString(Row[0].Cells[nNo].Value);
                int nCode = (int)ApprovalStatusKind.Approval;
                string strMyState = CommonDefine.ApprovalStatusString[nCode];
                if (strPState == strMyState) {
                    MessageBox.Show("既に承認されています。", "承認エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            } catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
    }
}
