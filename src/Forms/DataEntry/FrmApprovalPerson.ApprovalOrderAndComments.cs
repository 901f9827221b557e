/*
 * Works on the approval record keyed by m_PersonCode, m_ApprovalCode, m_OrderDate and m_OrderNo,
 * shared fields every method reads. ChkApprovalOrder decides from the approver grid whether the
 * logged-in user may approve. RePetitionExec resets the record for a new petition, and
 * DispTargetData queues the screen showing the approved item. PettionNextProcess and
 * ClearApprovalOrderNo stamp or clear order keys on source records. The comment methods load, edit
 * and save the comment tree through EntryComment. Each method logs exceptions and returns a
 * failure value instead of rethrowing, and closes its data accessor in finally.
 */
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.SubForms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using log4net;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmApprovalPerson : Form
    {
        #region 部門承認データ

        /// <summary>
        /// 承認順番の判定
        /// </summary>
        private bool ChkApprovalOrder()
        {
            // Any text put here is shown by the finally block, whichever return path is taken. The
            // exception path leaves it empty and only logs.
            string strMsg = string.Empty;    // NGメッセージ

            try
            {
                // ログインユーザーを検索し承認が可能化を判定する
                DataGridViewEX dgv = dgvEntryData;
                // Column 0 holds a person code. The first row whose code equals the logged-in
                // user's is that user's approver row; later duplicates are ignored.
                DataGridViewRow drData = dgv.Rows.Cast<DataGridViewRow>().Where(x =>
                   CommonMotions.cnvInt(x.Cells[0].Value)
                        == CommonMotions.LoginUserData.PersonCode).FirstOrDefault();

                // データが存在しない場合
                if (null == drData)
                {
                    strMsg = "承認者ではありません。";
                    return false;
                }
                // 該当行を取得
                int pRow = drData.Index;

                // 行数を超えた場合は中止
                if (dgv.RowCount <= pRow)
                {
                    return false;
                }

                // 最初の行であれば承認可能
                if (CommonMotions.cnvInt(drData.Cells[7].Value) == 1)
                {
                    // A value of 1 in column 7 of the user's row allows approval without looking
                    // at any other row.
                    return true;
                }

                // 最終の行であれば承認可能
                if (dgv.RowCount - 1 == pRow)
                {
                    // The last row has no row below it, so nothing has to be checked first.
                    return true;
                }

                // 未設定であれば承認可能
                if (CommonMotions.cnvInt(dgv.Rows[pRow + 1].Cells[0].Value) == 0)
                {
                    // The row below, pRow + 1, is treated as the earlier approver. When its column
                    // 0 is empty or 0, there is no earlier approver and approval is allowed.
                    return true;
                }

                // 1つ前の承認が確定か確認する
                string sApproval = CommonDefine.ApprovalStatusString[(int)CommonDefine.ApprovalStatusClass.Determined]; // 承認
                // Otherwise the earlier approver's column 3 must hold exactly the Determined text
                // from ApprovalStatusString. Example: a user on row 2 passes when row 3 shows that
                // text; any other text, including an empty cell, blocks approval with a message.
                if (!CommonMotions.cnvString(dgv.Rows[pRow + 1].Cells[3].Value).Equals(sApproval))
                {
                    strMsg = "１つ前の承認が確定していません。";
                    return false;
                }

                // 承認可能
                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // Runs after the return value is fixed, so the message box appears before the
                // caller receives false.
                if (strMsg.Length > 0)
                {
                    MessageBox.Show(strMsg, "承認順番エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
        /// <summary>
        /// 再申請処理の実行
        /// </summary>
        /// <param name="CurApprovalCode">再申請対象印鑑コード</param>
        /// <param name="dtPetitionDate">再申請を行う年月日</param>
        /// <returns></returns>
        private bool RePetitionExec(IOPersonApproval pAppDB, int CurApprovalCode, DateTime dtPetitionDate)
        {
            try
            {
                StringBuilder sbWhere = new StringBuilder();

                #region 紐付いているDELETE文の生成
                // Removes every approver row of this record except the first (SeqNo 1) and any row
                // of the logged-in user. The record key is built by CreatePrimarykeyString from
                // the four shared fields.
                sbWhere.Append("DELETE FROM PersonApproval");
                sbWhere.Append(pAppDB.CreatePrimarykeyString(m_PersonCode, m_ApprovalCode, m_OrderDate, m_OrderNo));
                sbWhere.AppendFormat(" AND (SeqNo > 1 And PersonCodeApproval != {0})", CommonMotions.LoginUserData.PersonCode);
                pAppDB.ExecuteNonQuery(sbWhere.ToString(), false);

                // The row under s_Default_ChargeNo then gets ApprovalStatus 0 and, in the next
                // call, PetitionApprovalDate set to dtPetitionDate. Either failure shows the same
                // message and returns false.
                if (!pAppDB.UpdateFeild(m_PersonCode, m_ApprovalCode, m_OrderDate, m_OrderNo, CommonDefine.s_Default_ChargeNo, (int)IOPersonApproval.ColumnName.ApprovalStatus, 0, false)) 
                {
                    MessageBox.Show("再申請データリセットに失敗しました。", "再申請エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                if (!pAppDB.UpdateFeild(m_PersonCode, m_ApprovalCode, m_OrderDate, m_OrderNo, CommonDefine.s_Default_ChargeNo, (int)IOPersonApproval.ColumnName.PetitionApprovalDate, dtPetitionDate, false))
                {
                    MessageBox.Show("再申請データリセットに失敗しました。", "再申請エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                #endregion

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 承認対象の情報を表示する
        /// </summary>
        private void DispTargetData()
        {
            try
            {
                // 表示処理番号の取得
                int iDispExecNo = 0;

                // Maps the approval kind to the process number of the screen that shows the
                // approved item. Both attendance kinds share MI003 and all payment-related kinds
                // share MI052. Kinds not listed leave iDispExecNo at 0 and end the method.
                switch (m_ApprovalCode)
                {
                    case (int)CommonDefine.ApprovalCodeEnum.IK_KessaiShinsei:
                        // 今期決算申請
                        iDispExecNo = (int)CommonDefine.ProcessNo.MI004;
                        break;

                    case (int)CommonDefine.ApprovalCodeEnum.OnlyKoujiShinsei:
                        // 本社工事申請
                        iDispExecNo = (int)CommonDefine.ProcessNo.MI005;
                        break;

                    case (int)CommonDefine.ApprovalCodeEnum.KoujiShinseiKeiyakusha:
                        // 外注請負者契約申請
                        iDispExecNo = (int)CommonDefine.ProcessNo.MI006;
                        break;

                    case (int)CommonDefine.ApprovalCodeEnum.AttendanceSeicho:
                    case (int)CommonDefine.ApprovalCodeEnum.AttendanceSeichoHihon:
                        // 出退勤表報告
                        iDispExecNo = (int)CommonDefine.ProcessNo.MI003;
                        break;

                    case (int)CommonDefine.ApprovalCodeEnum.Labor_Faithfulness:
                    case (int)CommonDefine.ApprovalCodeEnum.LaborMoney_Faithfulness:
                    case (int)CommonDefine.ApprovalCodeEnum.Sonota_CustomerPay:
                    case (int)CommonDefine.ApprovalCodeEnum.Tool_LeaseFee:
                    case (int)CommonDefine.ApprovalCodeEnum.Tool_PurchaseFee:
                    case (int)CommonDefine.ApprovalCodeEnum.Tool_ReCreationFee:
                    case (int)CommonDefine.ApprovalCodeEnum.Tool_MonthlyPayment:
                    case (int)CommonDefine.ApprovalCodeEnum.Sonota_Tool_MonthlyPayment:
                    case (int)CommonDefine.ApprovalCodeEnum.Sonota_TenkinKyuYo:
                    case (int)CommonDefine.ApprovalCodeEnum.SiharaiKeyaku:
                        iDispExecNo = (int)CommonDefine.ProcessNo.MI052;
                        break;
                }

                // 該当する処理がない場合は終了
                if (iDispExecNo == 0)
                {
                    return;
                }

                //***** 画面実行データ作成 *****
                int iCurNo = ClsExcute.NextProcess(iDispExecNo);
                // NextProcess returns an index into ProcControlPara; the parameters below are
                // appended to that entry's lists in place.
                ProcessParameter pExecPara = ClsExcute.ProcControlPara[iCurNo];

                // Values go into the lists by position, so the order of the Add calls fixes each
                // value's index. Example for AttendanceSeicho: NomalDisp, PaymentLabourKind.All,
                // m_PersonCode, m_OrderDate, m_OrderNo, m_DepartmentCode.
                pExecPara.IntExecParameter.Add((int)CommonDefine.ClassDisp.NomalDisp);

                switch (m_ApprovalCode)
                {
                    case (int)CommonDefine.ApprovalCodeEnum.AttendanceSeicho:
                        // 出退勤表報告
                        pExecPara.IntExecParameter.Add((int)CommonDefine.PaymentLabourKind.All);
                        pExecPara.IntExecParameter.Add(m_PersonCode);
                        break;

                    case (int)CommonDefine.ApprovalCodeEnum.AttendanceSeichoHihon:
                        // 出退勤表報告
                        pExecPara.IntExecParameter.Add((int)CommonDefine.PaymentLabourKind.Casual);
                        pExecPara.IntExecParameter.Add(m_PersonCode);
                        break;

                    case (int)CommonDefine.ApprovalCodeEnum.Labor_Faithfulness:
                    case (int)CommonDefine.ApprovalCodeEnum.LaborMoney_Faithfulness:
                    case (int)CommonDefine.ApprovalCodeEnum.Sonota_CustomerPay:
                    case (int)CommonDefine.ApprovalCodeEnum.Tool_LeaseFee:
                    case (int)CommonDefine.ApprovalCodeEnum.Tool_PurchaseFee:
                    case (int)CommonDefine.ApprovalCodeEnum.Tool_ReCreationFee:
                    case (int)CommonDefine.ApprovalCodeEnum.Tool_MonthlyPayment:
                    case (int)CommonDefine.ApprovalCodeEnum.Sonota_Tool_MonthlyPayment:
                    case (int)CommonDefine.ApprovalCodeEnum.Sonota_TenkinKyuYo:
                    case (int)CommonDefine.ApprovalCodeEnum.SiharaiKeyaku:
                        // Payment-related kinds carry more values: person, the working number
                        // converted from the approval code, department, order number, and in
                        // DateExecParameter the notice start date. The common tail below then adds
                        // order date, order number and department again.
                        pExecPara.IntExecParameter.Add(m_PersonCode);
                        pExecPara.IntExecParameter.Add(ClsConvertCode.ConvAppToWorkingNo(m_ApprovalCode));
                        pExecPara.IntExecParameter.Add(m_DepartmentCode); // 請求部門コード
                        pExecPara.IntExecParameter.Add(m_OrderNo);
                        // GetNoticeDate falls back to today when no notice is found, so a date is
                        // always added here.
                        pExecPara.DateExecParameter.Add(GetNoticeDate(m_PersonCode, ClsConvertCode.ConvAppToWorkingNo(m_ApprovalCode), m_OrderDate, m_OrderNo));
                        break;

                    default:
                        pExecPara.IntExecParameter.Add(m_PersonCode);
                        break;
                }

                // 年月値
                pExecPara.IntExecParameter.Add(m_OrderDate);
                // 列挙
                pExecPara.IntExecParameter.Add(m_OrderNo);
                // 部門コード
                pExecPara.IntExecParameter.Add(m_DepartmentCode);
                
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// 月報NOに対する通知書の開始日を取得する
        /// </summary>
        /// <param name="PersonCode"></param>
        /// <param name="AttendanceNo"></param>
        /// <param name="AttendanceMonth"></param>
        /// <param name="OrderNo"></param>
        /// <returns></returns>
        private DateTime GetNoticeDate(int PersonCode, int AttendanceNo, int AttendanceMonth, int OrderNo)
        {
            IOAttendanceNotice pANoticeDB = new IOAttendanceNotice();

            try
            {
                StringBuilder sbANoticeWhere = new StringBuilder();
                // The notice is looked up by person, working number, attendance month and order
                // number. A failed select or any exception returns DateTime.Today, so callers
                // cannot tell a missing notice from one that starts today.
                sbANoticeWhere.Append(pANoticeDB.CreatePrimarykeyString(PersonCode, AttendanceNo, AttendanceMonth, OrderNo));
                AttendanceNotice pAttendanceNotice = new AttendanceNotice();
                if (!pANoticeDB.SelectAction(sbANoticeWhere.ToString(), ref pAttendanceNotice, true))
                {
                    return DateTime.Today;
                }

                return pAttendanceNotice.FromDate;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return DateTime.Today;
            }
            finally
            {
                // close runs on every path, including the early returns.
                pANoticeDB.close();
                pANoticeDB = null;
            }
        }
        /// <summary>
        /// 受取り者の配属先を取得する
        /// </summary>
        /// <returns></returns>
        private int GetPerson2Departmnet()
        {
            // 承認印鑑取得用
            IOPersonApproval pPetActionDB = new IOPersonApproval();
            
            // m_OrderDate is a year-month number: / 100 gives the year and % 100 the month, so a
            // value ending in 07 builds day 1 of July. A month part outside 1 to 12 throws, and
            // the catch turns that into 0.
            try
            {
                // 年月初日
                var dt = new DateTime(CommonMotions.cnvTruncate(m_OrderDate / 100), m_OrderDate % 100, 1);

                StringBuilder sbActionSql = new StringBuilder();

                // 受取り印鑑区分の該当する受取り者
                sbActionSql.Append("Select * From chgchargedep A");
                // The joined subquery gives the entry date of the first approval row (SeqNo 1) for
                // this approval kind, order date and order number, used as the petition date.
                sbActionSql.Append("         Left Join(Select PAPP.PersonCode");
                sbActionSql.Append("                         , DATE(EntryDate) As PetAppDate");
                sbActionSql.Append("                    From personapproval As PAPP");
                sbActionSql.AppendFormat(                
                                   "              Where PAPP.ApprovalCode = {0}", m_ApprovalCode);
                sbActionSql.AppendFormat(
                                   "              And PAPP.OrderDate = {0}", m_OrderDate);
                sbActionSql.AppendFormat(
                                   "              And PAPP.OrderNo = {0}", m_OrderNo);
                sbActionSql.Append(
                                   "                    And PAPP.SeqNo = 1) As ManApp");
                sbActionSql.Append("         On ManApp.PersonCode = A.PersonCode");
                sbActionSql.AppendFormat(" Where A.PersonCode = {0}", m_PersonCode);
                // An assignment row of the person qualifies when it started on or before the
                // petition date, or on or before today if there is no first approval row. It must
                // also either not have ended before day 1 of the order month, or carry
                // DateTime.MaxValue as its completion date.
                sbActionSql.Append("         AND ((DATE(A.STARTDATE) <= ifnull(DATE(ManApp.PetAppDate), DATE(current_date)))");
                sbActionSql.AppendFormat(
                                   "             AND (DATE({0}) <= DATE(A.CompDate)", dt.ToString("yyyyMMdd"));
                sbActionSql.AppendFormat(
                                   "             OR DATE('{0}') = DATE(A.CompDate)))", DateTime.MaxValue.ToShortDateString());

                ArrayList pAppList = new ArrayList();
                if (!pPetActionDB.ExecuteReader(sbActionSql.ToString(), ref pAppList, true))
                {
                    // A failed query, no matching row and any exception all give 0, so 0 also
                    // means the department is unknown.
                    return 0;
                }

                // データが存在しない場合終了
                if (pAppList.Count < 1)
                {
                    return 0;
                }

                // 配属先取得
                object[] objArray = (object[])pAppList[0];
                // The department code is read from the column at index AppPerson.DepartmentCode of
                // the first row returned.
                return CommonMotions.cnvInt(objArray[(int)CommonDefine.AppPerson.DepartmentCode]);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
            finally
            {
                pPetActionDB.close();
                pPetActionDB = null;
            }
        }
        /// <summary>
        /// 【申請との強調】申請時に記録対象の更新を行う
        /// </summary>
        /// <returns></returns>
        private bool PettionNextProcess()
        {
            IOPersonApproval pCustomerDB = new IOPersonApproval();

            try
            {
                StringBuilder sbUpdate = new StringBuilder();

                // 印鑑区分による記録情報を検索する
                switch (m_ApprovalCode)
                {
                    // 本社工事申請情報入力
                    case (int)CommonDefine.ApprovalCodeEnum.OnlyKoujiShinsei:
                        // Writes the new order date and number onto the customer registration row
                        // identified by its creator, creation date (m_SearchDate) and
                        // m_SearchSeqNo, linking that row to this petition.
                        sbUpdate.Append("UPDATE COSTOMERREGIST");
                        sbUpdate.AppendFormat(" SET ORDERDATE = {0}", m_OrderDate);
                        sbUpdate.AppendFormat(" , ORDERNO = {0}", m_OrderNo);
                        sbUpdate.AppendFormat(" WHERE CreatePersonCode = {0}", m_PersonCode);
                        sbUpdate.AppendFormat(" AND DATE(CREATEDATE) = STR_TO_DATE('{0}' ,'%Y/%m/%d')", m_SearchDate.ToShortDateString());
                        sbUpdate.AppendFormat(" AND SEQNO = {0}", m_SearchSeqNo);

                        if (!pCustomerDB.ExecuteNonQuery(sbUpdate.ToString(), true))
                        {
                            return false;
                        }
                        break;

                    // 外注請負者契約申請情報入力
                    case (int)CommonDefine.ApprovalCodeEnum.KoujiShinseiKeiyakusha:
                        // The same linking for the subcontract registration, keyed by PersonCode
                        // instead of CreatePersonCode.
                        sbUpdate.Append("UPDATE SUBCONSTRREGIST");
                        sbUpdate.AppendFormat(" SET ORDERDATE = {0}", m_OrderDate);
                        sbUpdate.AppendFormat(" , ORDERNO = {0}", m_OrderNo);
                        sbUpdate.AppendFormat(" WHERE PersonCode = {0}", m_PersonCode);
                        sbUpdate.AppendFormat(" AND DATE(CREATEDATE) = STR_TO_DATE('{0}' ,'%Y/%m/%d')", m_SearchDate.ToShortDateString());
                        sbUpdate.AppendFormat(" AND SEQNO = {0}", m_SearchSeqNo);

                        if (!pCustomerDB.ExecuteNonQuery(sbUpdate.ToString(), true))
                        {
                            return false;
                        }
                        break;

                    // 出退勤表報告
                    case (int)CommonDefine.ApprovalCodeEnum.AttendanceSeicho:
                    // For both attendance kinds, the follow-up is ReqSumListBefore, which marks
                    // the covered payment detail rows as approved.
                    case (int)CommonDefine.ApprovalCodeEnum.AttendanceSeichoHihon:
                        // 一覧表作成
                        if (!ReqSumListBefore())
                        {
                            return false;
                        }

                        break;
                }

                // Approval kinds without a case need no follow-up and count as success.
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                pCustomerDB.close();
                pCustomerDB = null;
            }
        }
        /// <summary>
        /// 申請時の陽菜請一覧の作成
        /// </summary>
        /// <returns></returns>
        private bool ReqSumListBefore()
        {
            IOAllFreeSQL pAllFreeSqlDB = new IOAllFreeSQL();

            try
            {
                StringBuilder sbSql = new StringBuilder();
             
                // 陽菜請一覧作成のための抽出用SQLの生成(一覧画面を借りて一時的に処理を行う)
                GetReqSumDataSQL(ref sbSql);

                // 抽出処理を実行する
                ArrayList pRecList = new ArrayList();
                // The select runs before any transaction is opened. An empty result updates
                // nothing, commits an empty transaction and returns true.
                if (!pAllFreeSqlDB.ExecuteReader(sbSql.ToString(), ref pRecList, true))
                {
                    return false;
                }

                // 更新用にコネクションの取得
                pAllFreeSqlDB.connect();
                // All updates share one transaction, so the first failed update rolls back the
                // earlier ones and returns false.
                pAllFreeSqlDB.beginTran();

                foreach (object[] item in pRecList)
                {
                    sbSql.Clear();
                    sbSql.Append(" Update PaymentDataDetail");
                    // Marks each selected payment detail row as approved by m_PersonCode on
                    // today's date and refreshes its UPDATEDATE.
                    sbSql.AppendFormat(" Set APPROVALPERSONCODE = {0}", m_PersonCode);
                    sbSql.Append("       , APPROVALDATE = DATE(Now())");
                    sbSql.Append("       , UPDATEDATE = Now()");
                    // item[0] to item[4] follow the column order of the select built by
                    // GetReqSumDataSQL. Company code, target date, sequence number, line count and
                    // labour kind together pick one row.
                    sbSql.AppendFormat(" Where COMPANYCODE = {0}", CommonMotions.cnvInt(item[0]));
                    sbSql.AppendFormat(" And TARGETDATE = {0}", CommonMotions.cnvInt(item[1]));
                    sbSql.AppendFormat(" And SEQNO = {0}", CommonMotions.cnvInt(item[2]));
                    sbSql.AppendFormat(" And LINECOUNT = {0}", CommonMotions.cnvInt(item[3]));
                    sbSql.AppendFormat(" And LABOURKIND = {0}", CommonMotions.cnvInt(item[4]));

                    if (!pAllFreeSqlDB.ExecuteNonQuery(sbSql.ToString(), false))
                    {
                        pAllFreeSqlDB.rollback();
                        return false;
                    }
                }

                // コミット
                pAllFreeSqlDB.commit();
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // close runs after commit or rollback and on every error path.
                pAllFreeSqlDB.close();
                pAllFreeSqlDB = null;
            }
        }
        /// <summary>
        /// 申請時の陽菜請ＤＢの抽出用SQLの生成(一覧画面を借りて一時的に処理を行う)
        /// </summary>
        /// <param name="strRetSQL"></param>
        private void GetReqSumDataSQL(ref StringBuilder strRetSQL)
        {
            // The FrmReqSumList instance is used only to produce selection SQL through
            // ApprovalPara and GetAppSQL. It is never shown and is disposed in finally.
            FrmReqSumList frmReqSum = new FrmReqSumList();

            try
            {
                // 1.対照とする陽菜請の区分
                int[] Params = new int[4];

                // Params[0] picks the request kind: the ordinary kind for AttendanceSeicho, the
                // other kind for AttendanceSeichoHihon. Any other approval code leaves it 0.
                switch (m_ApprovalCode)
                {
                    // 出退勤表報告
                    case (int)CommonDefine.ApprovalCodeEnum.AttendanceSeicho:
                        Params[0] = (int)CommonDefine.ClientRequest.ReqGeneral;     // 依頼書（通常工事）
                        break;

                    // 出退勤表報告
                    case (int)CommonDefine.ApprovalCodeEnum.AttendanceSeichoHihon:
                        Params[0] = (int)CommonDefine.ClientRequest.ReqHiHon;       // 依頼書（ＨＨＢ管）
                        break;
                }

                // 2.年月情報
                Params[1] = m_OrderDate;
                CommonMotions.ConvDate2YearOrPeriod(new DateTime(CommonMotions.cnvTruncate(m_OrderDate / 100), m_OrderDate % 100, 1));

                // 3.承認部門コード
                Params[2] = m_CurDepCode;

                // 4.現在承認中印鑑担当者コード
                Params[3] = m_PersonCode;

                // The four slots are request kind, order year-month, approving department
                // (m_CurDepCode) and person. They are assigned before GetAppSQL is read.
                frmReqSum.ApprovalPara = Params;

                // 対象とする陽菜請
                strRetSQL.Clear(); 
                // The builder is cleared and refilled, so anything the caller passed in is
                // replaced. The five selected columns are the key ReqSumListBefore reads by index.
                strRetSQL.Append(" Select Bdd.COMPANYCODE, Bdd.TARGETDATE, Bdd.SEQNO, Bdd.LINECOUNT, Bdd.LABOURKIND ");
                strRetSQL.Append(frmReqSum.GetAppSQL);

                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                frmReqSum.Dispose();
                frmReqSum = null;
            }
        }
        /// <summary>
        /// 【申請との強調】申請時に設定した承認順番NO(OrderNo)をクリアする
        /// </summary>
        /// <returns></returns>
        private bool ClearApprovalOrderNo()
        {
            IOPersonApproval pAttendanceDB = new IOPersonApproval();

            try
            {
                StringBuilder sbUpdate = new StringBuilder();

                // 印鑑区分による記録情報の初期化
                switch (m_ApprovalCode)
                {
                    // 出退勤チェック簿の場合
                    case (int)CommonDefine.ApprovalCodeEnum.IK_KessaiShinsei:
                        // For IK_KessaiShinsei, the order keys on the person's attendance row for
                        // month m_OrderDate are reset to 0.
                        sbUpdate.Append("UPDATE ATTENDANCEDATA SET ORDERDATE = 0, ORDERNO = 0");
                        sbUpdate.AppendFormat(" WHERE PersonCode = {0}", m_PersonCode);
                        sbUpdate.AppendFormat(" AND AttendanceMonth = {0}", m_OrderDate);
                        break;

                    case (int)CommonDefine.ApprovalCodeEnum.OnlyKoujiShinsei:
                        // For OnlyKoujiShinsei, the registration row that PettionNextProcess
                        // stamped is found by the same keys and reset to 0.
                        sbUpdate.Append("UPDATE COSTOMERREGIST SET ORDERDATE = 0, ORDERNO = 0");
                        sbUpdate.AppendFormat(" WHERE CreatePersonCode = {0}", m_PersonCode);
                        sbUpdate.AppendFormat(" AND DATE(CREATEDATE) = STR_TO_DATE('{0}','%Y/%m/%d')", m_SearchDate.ToShortDateString());
                        sbUpdate.AppendFormat(" AND SEQNO = {0}", m_SearchSeqNo);
                        break;
                }

                if (!pAttendanceDB.ExecuteNonQuery(sbUpdate.ToString(), true))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                pAttendanceDB.close();
                pAttendanceDB = null;
            }
        }
        /// <summary>
        /// 申請者の検索用EXCUTESQL
        /// </summary>
        /// <param name="strSQL"></param>
        private void CreateAppPersonSQL(ref StringBuilder strSQL)
        {
            // Appends to strSQL without clearing it, so the caller must pass an empty builder. The
            // query starts from the first approval row (SeqNo 1) for this person, approval kind
            // and order date, with the default order number.
            try
            {
                strSQL.Append("Select");
                strSQL.Append(" payDataDetail.COMPANYCODE");
                strSQL.Append(", payDataDetail.TARGETDATE");
                strSQL.Append(", payDataDetail.SEQNO");
                strSQL.Append(", payDataDetail.LINECOUNT");
                strSQL.Append(", payAppInfo.APPROVALNO");
                // Each ifnull prefers the recorded payment approval info and falls back to the
                // approval master of the applicant's department. Rows with no recorded approval
                // therefore still show the expected approver.
                strSQL.Append(", ifnull(payAppInfo.APPROVALPERSON, AppM.ApprovalPerson) As AppPersonCode");
                strSQL.Append(", ifnull(payAppInfo.APPROVALPERSONNAME, AppPersonM.SealPrintName) As AppPersonName");
                strSQL.Append(", ifnull(payAppInfo.APPROVALAUTHORITY, AppM.ApprovalAuthority) As ApprovalAuthority");
                // An approval with no date gets DateTime.MinValue as a short date string in the
                // current culture's format.
                strSQL.AppendFormat(", ifnull(DATE_FORMAT(payAppInfo.APPROVALDATE, '%Y/%m/%d'), '{0}') As  APPROVALDATE", DateTime.MinValue.ToShortDateString());  // システム初期日を入れる
                strSQL.Append(" From");
                strSQL.Append(" personapproval As PersonApp");
                strSQL.Append(" LEFT JOIN personinchargemaster As PersonM ON PersonM.PersonCode = PersonApp.PersonCode");

                // 申請者の配属先コードを特定
                strSQL.Append(" Inner Join(Select * From ChgChargeDep As H) As ChgMan");
                // The inner join keeps only assignments whose start-to-completion range covers the
                // petition date; a person with no such assignment yields no rows.
                strSQL.Append("        On ChgMan.PersonCode = PersonApp.PersonCode");
                strSQL.Append("        And(DATE(ChgMan.StartDate) <= DATE(PersonApp.PetitionApprovalDate)");
                strSQL.Append("        And DATE(PersonApp.PetitionApprovalDate) <= DATE(ChgMan.CompDate))");

                // 申請者の配属先印鑑情報検索
                strSQL.Append(" LEFT JOIN approvalmaster As AppM");
                strSQL.Append(" ON AppM.ApprovalCode = PersonApp.ApprovalCode");
                strSQL.Append(" And AppM.DepartmentCode = ChgMan.DepartmentCode");

                // 申請者の配属先の印鑑上の承認者担当者名を取得
                strSQL.Append(" LEFT JOIN personinchargemaster As AppPersonM ON AppPersonM.PersonCode = AppM.ApprovalPerson");

                // 配属先の買一覧更新日時
                strSQL.Append(" LEFT JOIN paymentdatadetail As payDataDetail");
                // Payment detail rows count only when the applicant approved them on the day the
                // approval row was entered and their APPROVALENDFLG is 1.
                strSQL.Append(" ON payDataDetail.APPROVALPERSONCODE = PersonApp.PersonCode");
                strSQL.Append(" And DATE (payDataDetail.APPROVALDATE) = DATE (PersonApp.EntryDate)");
                strSQL.Append(" And payDataDetail.APPROVALENDFLG = 1");

                // 申請者印鑑情報
                strSQL.Append(" LEFT JOIN paymentapprovalinfo As payAppInfo");
                strSQL.Append(" ON payAppInfo.COMPANYCODE = payDataDetail.COMPANYCODE");
                strSQL.Append(" And payAppInfo.TARGETDATE = payDataDetail.TARGETDATE");
                strSQL.Append(" And payAppInfo.SEQNO = payDataDetail.SEQNO");
                strSQL.Append(" And payAppInfo.LINECOUNT = payDataDetail.LINECOUNT");
                strSQL.Append(" And payAppInfo.APPROVALPERSON = AppM.ApprovalPerson");

                strSQL.Append(" Where");
                strSQL.AppendFormat(" PersonApp.PersonCode = {0}", m_PersonCode);
                strSQL.AppendFormat(" And PersonApp.ApprovalCode = {0}", m_ApprovalCode);
                strSQL.AppendFormat(" And PersonApp.OrderDate = {0}", m_OrderDate);
                strSQL.AppendFormat(" And PersonApp.OrderNo = {0}", CommonDefine.s_Default_OrderNo);
                strSQL.Append(" And PersonApp.SeqNo = 1");
                // Rows come out in descending DisplayOrder of the approval master.
                strSQL.Append(" ORDER BY AppM.DisplayOrder desc");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion

        #region コメント管理変更

        /// <summary>
        /// コメントデータ一覧表示
        /// </summary>
        private void DispTreeViewComment()
        {
            IOPersonApprovalComment pComDB = new IOPersonApprovalComment();

            try
            {
                // ツリービューの初期化
                tvDispData.Nodes.Clear();

                StringBuilder sbComDBWhere = new StringBuilder();
                sbComDBWhere.Append(pComDB.CreatePrimarykeyString(m_PersonCode, m_ApprovalCode, m_OrderDate, m_OrderNo));

                List<PersonApprovalComment> pComment = new List<PersonApprovalComment>();

                // The tree has already been cleared, so a failed select leaves it empty.
                if (!pComDB.SelectAction(sbComDBWhere.ToString(), ref pComment, true))
                {
                    return;
                }

                // 現在の親ノード
                TreeNode trCurrent = null;

                // Comments arrive as a flat list. ParentNo 0 starts a new top-level node; a
                // non-zero ParentNo hands the walk to GetDataListRecursive. That method advances
                // iCom past every entry it consumes, so the loop's own increment moves to the next
                // unprocessed entry.
                for (int iCom = 0; iCom < pComment.Count; iCom++)
                {
                    // 親ノードの場合
                    if (pComment[iCom].ParentNo == 0)
                    {
                        // trCurrent keeps the latest top-level node; every following child entry
                        // hangs under it until the next top-level entry.
                        trCurrent = tvDispData.Nodes.Add(CommonMotions.StringBuiltInReturn(pComment[iCom].ApproValComment, s_CommentToolTipLength));
                    }
                    // 子ノードの場合
                    else
                    {
                        GetDataListRecursive(trCurrent, pComment, pComment[iCom].ParentNo, ref iCom);
                    }

                    if (trCurrent != null && trCurrent.GetNodeCount(true) != 0)
                    {
                        trCurrent.Expand();
                    }
                }

                if (tvDispData.TopNode != null && tvDispData.TopNode.GetNodeCount(true) != 0)
                {
                    tvDispData.TopNode.Expand();
                }

                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                pComDB.close();
                pComDB = null;
            }
        }
        /// <summary>
        /// コメント再帰的実行Proc
        /// </summary>
        /// <param name="treeNode">現在表示中のNode</param>
        /// <param name="DataList">DataModel</param>
        /// <param name="ParentCode">親エンドコード</param>
        /// <param name="DataIndex">現在のデータ</param>
        private void GetDataListRecursive(TreeNode treeNode, List<PersonApprovalComment> DataList, int ParentCode, ref int DataIndex)
        {
            try
            {
                TreeNode trTreeNode = null;

                // ParentNo works as a level. Equal to ParentCode adds a sibling under treeNode,
                // larger opens a deeper level under the node just added, and smaller ends this
                // level. Example with ParentNo 0,1,1,2,1: entry 0 is a root, entries 1 and 2 go
                // under it, entry 3 goes under entry 2, and entry 4 returns to the root's level.
                while (DataIndex < DataList.Count)
                {
                    // 同じ親ノードの場合
                    if (DataList[DataIndex].ParentNo == ParentCode)
                    {
                        trTreeNode = treeNode.Nodes.Add(CommonMotions.StringBuiltInReturn(DataList[DataIndex].ApproValComment, s_CommentToolTipLength));
                    }
                    else
                    {
                        // 同じ親ノードの次のデータである場合
                        if (DataList[DataIndex].ParentNo < ParentCode)
                        {
                            // Steps back one, so the caller's increment lands on this same entry
                            // and the caller's level handles it.
                            DataIndex = DataIndex - 1;
                            break;
                        }
                        else
                        {
                            GetDataListRecursive(trTreeNode, DataList, DataList[DataIndex].ParentNo, ref DataIndex);
                        }
                    }

                    if (trTreeNode != null && trTreeNode.GetNodeCount(true) != 0)
                    {
                        trTreeNode.Expand();
                    }

                    // After a nested call, DataIndex points at the last entry that call consumed,
                    // so this increment moves to the next unprocessed one.
                    DataIndex = DataIndex + 1;
                }

                // If the list ends inside a level, DataIndex equals DataList.Count and every
                // enclosing loop exits as well.
                if (treeNode != null && treeNode.GetNodeCount(true) != 0)
                {
                    treeNode.Expand();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
           }
        }
        /// <summary>
        /// コメント作成処理
        /// </summary>
        private void CreateTreeViewComment(bool bNewComment = true)
        {
            FrmInputComment frmInputComment = new FrmInputComment();

            try
            {
                TreeNode trSelectedNode = tvDispData.SelectedNode; // 選択行

                // A reply (bNewComment false) needs a selected node to attach to; a new comment
                // does not.
                if (!bNewComment && trSelectedNode == null)
                {
                    MessageBox.Show("返信対象コメントが選択されていません。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                frmInputComment.EditFlag = (int)CommonIdentifier.nomalInputType.new_inputData;
                frmInputComment.ShowDialog();

                // EndButton No means the input form was cancelled, so nothing is added or saved.
                if (frmInputComment.EndButton == DialogResult.No)
                {
                    return;
                }

                string Comment = string.Empty;
                // Node text is the month and the day as two digits each, the poster's name and the
                // comment, joined by －. CutOffPersonName and EditTreeViewComment split on this
                // separator.
                Comment = string.Format(
                            "{0}月{1}日－{2}－{3}",
                                            DateTime.Today.Month.ToString("00"),
                                            DateTime.Today.Day.ToString("00"),
                                            CommonMotions.LoginUserData.PersonName,
                                            frmInputComment.CommentString);


                // New comments go to the top level and replies under the selected node. Either way
                // the node is added before EntryComment is called.
                if (bNewComment)
                {
                    // ツリー階層の設定
                    tvDispData.Nodes.Add(CommonMotions.StringBuiltInReturn(Comment, s_CommentToolTipLength)); // ツリー階層の設定
                    tvDispData.TopNode.Expand();                          // 展開
                }
                else
                {
                    trSelectedNode.Nodes.Add(CommonMotions.StringBuiltInReturn(Comment, s_CommentToolTipLength)); // ツリー階層の設定
                    tvDispData.SelectedNode.Expand(); // 展開
                }

                // コメント情報の登録処理
                if (!EntryComment())
                {
                    // When EntryComment fails, the tree keeps the added node but no completion
                    // message is shown.
                    return;
                }

                // データ更新
                CommonMotions.EntryEndMessage("コメントデータ");
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                frmInputComment.Dispose();
                frmInputComment = null;
            }
        }
        /// <summary>
        /// コメント編集処理
        /// </summary>
        private void EditTreeViewComment()
        {
            FrmInputComment frmInputComment = new FrmInputComment();

            try
            {
                TreeNode trSelectedNode = tvDispData.SelectedNode; // 選択行

                if (trSelectedNode == null)
                {
                    MessageBox.Show("編集対象コメントが選択されていません。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // 日付と担当者はカットする
                string sEditCom = trSelectedNode.Text;

                // Cutting up to the first － twice drops the date and the name, so MM月dd日－name－text
                // leaves text.
                for (int i = 0; i < 2; i++)
                {
                    sEditCom = sEditCom.Substring(sEditCom.IndexOf("－") + 1);
                }

                // 自分の投稿したコメントでない場合
                if (!CutOffPersonName().Equals(CommonMotions.LoginUserData.PersonName))
                {
                    // Someone else's comment opens with LockFlag 1. The check compares the name in
                    // the node text with the login user's PersonName, not a person code.
                    frmInputComment.LockFlag = 1;
                }

                frmInputComment.EditFlag = (int)CommonIdentifier.nomalInputType.edit_enable;
                // CRLF pairs in the node text are removed before the text goes into the input
                // form.
                frmInputComment.CommentString = sEditCom.Replace("\r\n", "");
                frmInputComment.ShowDialog();


                if (frmInputComment.EndButton == DialogResult.No)
                {
                    return;
                }

                // 削除処理
                if (frmInputComment.CommentString.Length == 0)
                {
                    // Clearing the text turns the edit into a delete, after the same confirmation
                    // RemoveTreeViewComment asks for.
                    if (
                        MessageBox.Show("対象のコメントを削除します。\nよろしいでしょうか？", "削除確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.Cancel)
                    {
                        return;
                    }
                    trSelectedNode.Remove();
                }
                else
                {
                    // コメントの変更
                    string Comment = string.Empty;
                    // The edited node gets today's month and day and the editor's name, replacing
                    // the original poster's header.
                    Comment = string.Format(
                                            "{0}月{1}日－{2}－{3}",
                                            DateTime.Today.Month.ToString("00"),
                                            DateTime.Today.Day.ToString("00"),
                                            CommonMotions.LoginUserData.PersonName,
                                            frmInputComment.CommentString);

                    // ツリー階層の設定
                    trSelectedNode.Text = Comment;
                }

                // コメント情報の登録処理
                if (!EntryComment())
                {
                    return;
                }

                // データ更新
                CommonMotions.EntryEndMessage("コメントデータ");
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                frmInputComment.Dispose();
                frmInputComment = null;
            }

        }
        /// <summary>
        /// コメントを削除する
        /// </summary>
        private void RemoveTreeViewComment()
        {
            try
            {
                TreeNode trSelectedNode = null; // 選択行

                trSelectedNode = tvDispData.SelectedNode;

                if (trSelectedNode == null)
                {
                    MessageBox.Show("削除対象コメントが選択されていません。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // TreeNode.Remove takes the node's replies with it, so they leave the tree before
                // EntryComment runs.
                if (
                    MessageBox.Show("対象のコメントを削除します。\nよろしいでしょうか？", "削除確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.Cancel)
                {
                    return;
                }
                // コメントの削除
                trSelectedNode.Remove();

                // コメント情報の登録処理
                if (!EntryComment())
                {
                    return;
                }

                CommonMotions.RemoveEndMessage("コメントデータ");
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// ツリービュー選択行から発言者を抽出する
        /// </summary>
        private string CutOffPersonName()
        {
            try
            {
                // Takes the text between the first and second －. With no node selected, or no
                // second －, the exception is caught and an empty string is returned.
                string trText = tvDispData.SelectedNode.Text;

                trText = trText.Substring(trText.IndexOf("－") + 1);
                trText = trText.Substring(0, trText.IndexOf("－"));
                
                return trText;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return string.Empty;
            }
        }
        /// <summary>
        /// コメント登録内容削除
        /// </summary>
        private void RemoveCommentData()
        {
            IOPersonApprovalComment pComDB = new IOPersonApprovalComment();

            try
            {
                StringBuilder sbDelSql = new StringBuilder();
                sbDelSql.Append(pComDB.CreatePrimarykeyString(m_PersonCode, m_ApprovalCode, m_OrderDate, m_OrderNo));

                // Deletes every stored comment for this record's four-field key; the displayed
                // tree is left unchanged.
                pComDB.DeleteAction(sbDelSql.ToString(), true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                pComDB.close();
                pComDB = null;
            }
        }

        #endregion

    }
}
