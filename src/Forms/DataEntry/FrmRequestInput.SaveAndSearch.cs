/*
 * Moves one billing round from an editing grid into request header, request and detail objects,
 * writes them to the database, and loads the construction, link, ledger, approval and deposit
 * records the form draws on. Every step works on the round picked by m_nMaxOrderNo, which indexes
 * m_lstRequestHead, m_lstRequestData and m_lstRequestDataDetail at m_nMaxOrderNo - 1, so it must
 * be 1 or more. In DataEntryProcess, SetDispData must succeed before SaveDispData runs, and
 * SaveDispData then writes the shared objects for that round. The lookup methods each open their
 * own IO object, build a WHERE fragment, select into a local, and close the IO object in a finally
 * block.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB;
using log4net;
using ProcessManagement.DB.IOAccess;

#endregion
namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmRequestInput
    {
        #region Set Data
        /// <summary>
        /// Fills the header object for the current round from the grid column COLSTART. Rows 2 to 5
        /// hold the totals and row 6 holds the billing date. Errors are only logged, so on failure
        /// the header keeps whatever fields were set before the exception.
        /// </summary>
        private void SetRequestHead()
        {
            try
            {
                // The round's column sits 8 to the right of its number, so round 3 reads column
                // 11.
                int COLSTART = m_nMaxOrderNo + 8;
                int i = 4;

                RequestHead rqHead = m_lstRequestHead[m_nMaxOrderNo - 1];
                rqHead.ReqConstructionCode = m_ConstructionCode;
                rqHead.OrderNo = m_nMaxOrderNo;
                rqHead.OrderersName = this.txtOrderer.Text.Trim();
                DateTime d = CommonMotions.cnvDate(dgv1.Rows[6].Cells[COLSTART].Value);
                // Formatting as yyyyMM turns the billing date into a six-digit integer equal to
                // year * 100 + month. SaveDispData compares this month against the request number.
                rqHead.RequestMonth = CommonMotions.cnvInt(d.ToString("yyyyMM"));
                // The construction name comes from column 4 of row 0, not from the round column.
                rqHead.ReqConstructionName = CommonMotions.cnvString(dgv1.Rows[0].Cells[i].Value);
                rqHead.RequestTotalAmount = CommonMotions.cnvLong(dgv1.Rows[2].Cells[COLSTART].Value);
                rqHead.RequestAmount = CommonMotions.cnvLong(dgv1.Rows[3].Cells[COLSTART].Value);
                rqHead.TaxAmount = CommonMotions.cnvLong(dgv1.Rows[4].Cells[COLSTART].Value);
                rqHead.UnpaidAmount = CommonMotions.cnvLong(dgv1.Rows[5].Cells[COLSTART].Value);
                rqHead.BillingDate = d;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Goes down the grid's job rows and fills the per-job request objects and their detail
        /// lines for the current round. Returns false and shows an error box if anything throws. An
        /// exception can stop the walk part-way, leaving some objects updated and some not.
        /// </summary>
        private bool SetRequestData()
        {
            try
            {
                Dictionary<int, RequestData> dicRqData = m_lstRequestData[m_nMaxOrderNo - 1];
                Dictionary<int, List<RequestDataDetail>> dicRqDateDetail = m_lstRequestDataDetail[m_nMaxOrderNo - 1];
                int COLSTART = m_nMaxOrderNo + 8;   //受注後から１始まりです。
                int i = 4;
                // Job rows start right after the header title rows. Each detail line takes two
                // grid rows: its amount first and its tax directly below.
                int nCntPerm = s_GridHeadertitle.Count();

                int nCnt = 0;
                int nKey;
                RequestData rqData = null;
                List<RequestDataDetail> rqDatesDetail = null;
                // These running totals belong to the job now being read. They are written to its
                // RequestData when the next job starts or when the loop ends.
                long[] lRqAmount = new long[7];
                long lRqAmountTotal = 0;
                long lTaxAmountTotal = 0;
                long lContractAmount = 0;
                long lPaidAmount = 0;

                while (true)
                {
                    // A null key cell in column 2 marks the end of the job rows.
                    if (this.dgv1[2, nCntPerm].Value == null)
                    { break; }

                    // A value of 1 in column 1 marks the first detail row of a new job.
                    if (CommonMotions.cnvInt(dgv1[1, nCntPerm].Value) == 1)
                    {
                        // Before switching to the new job, stores the totals collected for the
                        // previous one and resets them. rqData is null only on the first job.
                        if (rqData != null)
                        {
                            rqData.RequestAmount0 = lRqAmount[0];
                            rqData.RequestAmount1 = lRqAmount[1];
                            rqData.RequestAmount2 = lRqAmount[2];
                            rqData.RequestAmount3 = lRqAmount[3];
                            rqData.RequestAmount4 = lRqAmount[4];
                            rqData.RequestAmount5 = lRqAmount[5];
                            rqData.RequestAmount6 = lRqAmount[6];
                            rqData.TaxAmount = lTaxAmountTotal;
                            // The unclaimed amount is the contract amount minus what was paid in
                            // earlier rounds and what is requested now. For example, 1000 - (300 +
                            // 200) gives 500.
                            rqData.UnclaimedAmount = lContractAmount - (lPaidAmount + lRqAmountTotal);

                            lRqAmount = new long[7] { 0, 0, 0, 0, 0, 0, 0 };
                            lRqAmountTotal = 0;
                            lTaxAmountTotal = 0;
                        }

                        // The job key must exist in both dictionaries. Otherwise rqData or
                        // rqDatesDetail is null and the row fails, and the save stops.
                        nKey = CommonMotions.cnvInt(dgv1[2, nCntPerm].Value);
                        dicRqData.TryGetValue(nKey, out rqData);
                        dicRqDateDetail.TryGetValue(nKey, out rqDatesDetail);
                        rqData.ConstructionName = CommonMotions.cnvString(dgv1[4, nCntPerm].Value).Trim();
                        lContractAmount = GetContractAmount(nKey);
                        lPaidAmount = GetPaidAmount(m_nMaxOrderNo, nKey);
                        rqData.ContractAmount = lContractAmount;
                        rqData.PaidAmount = lPaidAmount;
                        rqData.Note = CommonMotions.cnvString(dgv1[GetColGroup2(-1), nCntPerm].Value);
                        // Only the first job, whose row equals the header title count, takes the
                        // unpaid amount. It reads row 5 of the round column, the same cell
                        // SetRequestHead uses for the header.
                        if (nCntPerm == s_GridHeadertitle.Count())
                        {
                            rqData.UnpaidAmount = CommonMotions.cnvLong(dgv1[COLSTART, 5].Value);
                        }

                        // nCnt restarts so it indexes this job's detail list from 0.
                        nCnt = 0;
                    }

                    // 詳細
                    RequestDataDetail rqDataDetail = rqDatesDetail[nCnt];
                    long lRqAmtDt = CommonMotions.cnvLong(dgv1[COLSTART, nCntPerm].Value);
                    long lTaxAmtDt = CommonMotions.cnvLong(dgv1[COLSTART, nCntPerm + 1].Value);
                    if (rqDatesDetail.Count < 8)
                    {
                        lRqAmount[nCnt] = lRqAmtDt ;
                    }
                    else
                    {
                        if(nCnt > 0)
                        { lRqAmount[1] = lRqAmount[1] + lRqAmtDt; }
                        else
                        { lRqAmount[0] = lRqAmtDt; }
                    }
                    rqDataDetail.RequestAmount = lRqAmtDt;
                    rqDataDetail.TaxAmount = lTaxAmtDt;
                    // Grand totals add up every line, whichever slot it landed in. They feed the
                    // job's tax and unclaimed amounts.
                    lRqAmountTotal = lRqAmountTotal + lRqAmtDt;
                    lTaxAmountTotal = lTaxAmountTotal + lTaxAmtDt;

                    // Steps over the amount row and its tax row to reach the next detail line.
                    nCntPerm += 2;
                    nCnt++;
                }

                // Flushes the totals of the last job, since no following job-start row triggers
                // it.
                if (rqData != null)
                {
                    rqData.RequestAmount0 = lRqAmount[0];
                    rqData.RequestAmount1 = lRqAmount[1];
                    rqData.RequestAmount2 = lRqAmount[2];
                    rqData.RequestAmount3 = lRqAmount[3];
                    rqData.RequestAmount4 = lRqAmount[4];
                    rqData.RequestAmount5 = lRqAmount[5];
                    rqData.RequestAmount6 = lRqAmount[6];
                    rqData.TaxAmount = lTaxAmountTotal;
                    rqData.UnclaimedAmount = lContractAmount - (lPaidAmount + lRqAmountTotal);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                MessageBox.Show("請求データ取得エラー", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Adds up OrdersDecisionPrice over the detail lines of one job in the current round. Each
        /// line's ConstructionCode is looked up in m_dicConstructionBaseInfo. A job with no detail
        /// list yields 0. On an exception, the sum gathered so far is returned after logging.
        /// </summary>
        private int GetContractAmount(int nMainConstructionCode)
        {
            int ContractAmount = 0;
            try
            {
                Dictionary<int, List<RequestDataDetail>> dicRqDateDetail = m_lstRequestDataDetail[m_nMaxOrderNo - 1];
                List<RequestDataDetail> lstRqDateDetail = null;
                if(!dicRqDateDetail.TryGetValue(nMainConstructionCode, out lstRqDateDetail))
                {
                    return ContractAmount;
                }

                foreach (RequestDataDetail rqDetail in lstRqDateDetail)
                {
                    ConstructionBaseInfo baseInfo = null;
                    m_dicConstructionBaseInfo.TryGetValue(rqDetail.ConstructionCode, out baseInfo);
                    ContractAmount += CommonMotions.cnvInt(baseInfo.OrdersDecisionPrice);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

            return ContractAmount;
        }
        /// <summary>
        /// Returns 0 for the first round. For later rounds, returns the sum of RequestAmount over
        /// every header in m_lstRequestHead whose OrderNo is below m_nMaxOrderNo. For example,
        /// rounds 1 and 2 requesting 100 and 250 give 350 when round 3 is being saved.
        /// </summary>
        private long GetPaidAmount(int nMaxOrderNo, int MainConstructionCode)
        {

            if (m_nMaxOrderNo < 2)
            {
                return 0;
            }
            return m_lstRequestHead.Where(x => x.OrderNo < m_nMaxOrderNo).Sum(y => y.RequestAmount);
        }

        #endregion
        #region Regist
        /// <summary>
        /// Handles a register action end to end: clear error marks, ask for confirmation, copy the
        /// screen into the data objects, then save. Returns true only when the save went through.
        /// Answering anything but Yes returns false with nothing changed.
        /// </summary>
        private bool DataEntryProcess()
        {
            try
            {
                // エラーインジケータ初期化
                this.ClearErrorIndicate();

                if (ShowMessageBox("表示中のデータを登録しますか？", "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    != System.Windows.Forms.DialogResult.Yes)
                {
                    return false;
                }
                
                if (!this.SetDispData())
                {
                    return false;
                }

                if (!SaveDispData())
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
        }
        /// <summary>
        /// Saves the current round in three transactions, one per table object: header, request
        /// data and detail. On success they commit in that order. bRet starts true and is set false
        /// on every failure path, so the finally block rolls back all three and then closes them
        /// whatever happened.
        /// </summary>
        private bool SaveDispData()
        {
            int nRequestNo = 0;
            bool insertHead = false;

            IORequestHead ioRequestHead = new IORequestHead();
            IORequestData ioRequestData = new IORequestData();
            IORequestDataDetail ioRequestDataDetail = new IORequestDataDetail();
            ioRequestHead.connect();
            ioRequestHead.beginTran();
            ioRequestData.connect();
            ioRequestData.beginTran();
            ioRequestDataDetail.connect();
            ioRequestDataDetail.beginTran();

            RequestHead rqHead = m_lstRequestHead[m_nMaxOrderNo - 1];
            bool bRet = true; ;
            try
            {
                nRequestNo = rqHead.RequestNo;
                String wherePlus;

                // A request number of 0 means the round was never saved, so a new number is drawn
                // for the billing month and the header is inserted.
                if (nRequestNo == 0)
                {
                    nRequestNo = ioRequestHead.NumberingRequestNo(rqHead.RequestMonth, false);
                    insertHead = true;
                }
                else if (CommonMotions.cnvTruncate((nRequestNo / 1000d)) != rqHead.RequestMonth)
                {
                    //現在ある資料を削除する
                    wherePlus = ioRequestDataDetail.CreatePrimarykeyString(nRequestNo, 0, 0);
                    if (!ioRequestDataDetail.DeleteAction(wherePlus, false))
                    {
                        MessageBox.Show("請求明細データ削除エラー", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        bRet = false;
                        return bRet;
                    }
                    wherePlus = ioRequestData.CreatePrimarykeyString(nRequestNo, 0);
                    if (!ioRequestData.DeleteAction(wherePlus, false))
                    {
                        MessageBox.Show("請求データ削除エラー", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        bRet = false;
                        return bRet;
                    }
                    wherePlus = ioRequestHead.CreatePrimarykeyString(nRequestNo);
                    if (!ioRequestHead.DeleteAction(wherePlus, false))
                    {
                        MessageBox.Show("請求ヘッダ削除エラー", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        bRet = false;
                        return bRet;
                    }

                    nRequestNo = ioRequestHead.NumberingRequestNo(rqHead.RequestMonth, false);
                    insertHead = true;
                }

                // An existing round in the same month keeps its number. The header is updated in
                // place, while its request and detail rows are deleted and inserted again below
                // from the in-memory objects.
                if (!insertHead)
                {
                    wherePlus = ioRequestHead.CreatePrimarykeyString(nRequestNo);
                    if (!ioRequestHead.UpdateAction(wherePlus, rqHead, false))
                    {
                        MessageBox.Show("請求ヘッダ更新エラー", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        bRet = false;
                        return bRet;
                    }

                    wherePlus = ioRequestDataDetail.CreatePrimarykeyString(nRequestNo, 0, 0);
                    if (!ioRequestDataDetail.DeleteAction(wherePlus, false))
                    {
                        MessageBox.Show("請求明細データ更新エラー", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        bRet = false;
                        return bRet;
                    }
                    wherePlus = ioRequestData.CreatePrimarykeyString(nRequestNo, 0);
                    if (!ioRequestData.DeleteAction(wherePlus, false))
                    {
                        MessageBox.Show("請求データ更新エラー", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        bRet = false;
                        return bRet;
                    }
                }
                else
                {
                    // The new number is stored on the header object before insertion, so later
                    // saves of this round take the update path.
                    rqHead.RequestNo = nRequestNo;
                    if (!ioRequestHead.InsertAction(rqHead, false))
                    {
                        MessageBox.Show("請求ヘッダ追加エラー", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        bRet = false;
                        return bRet;
                    }
                }

                // Both lists are built from the round's dictionaries with the final request number
                // stamped onto every object. This runs after any delete, so the inserts do not
                // clash with old rows.
                List<RequestData> lstRqData = new List<RequestData>();
                SetRequestDataList(nRequestNo, ref lstRqData);
                if (!ioRequestData.InsertAction(lstRqData, false))
                {
                    MessageBox.Show("請求データ追加エラー", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    bRet = false;
                    return bRet;
                }

                List<RequestDataDetail> lstrqDtlData = new List<RequestDataDetail>();
                SetRequestDataDetailList(nRequestNo, ref lstrqDtlData);
                if (!ioRequestDataDetail.InsertAction(lstrqDtlData, false))
                {
                    MessageBox.Show("請求明細データ追加エラー", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    bRet = false;
                    return bRet;
                }

                ioRequestHead.commit();
                ioRequestData.commit();
                ioRequestDataDetail.commit();
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                bRet = false;
                return false;
            }
            finally
            {
                if (!bRet)
                {
                    ioRequestHead.rollback();
                    ioRequestData.rollback();
                    ioRequestDataDetail.rollback();
                }

                ioRequestHead.close();
                ioRequestHead = null;
                ioRequestData.close();
                ioRequestData = null;
                ioRequestDataDetail.close();
                ioRequestDataDetail = null;
            }
        }
        /// <summary>
        /// Collects every RequestData of the current round into lst and sets RequestNo on each.
        /// Errors are only logged, so the caller cannot tell a partial list from a full one.
        /// </summary>
        private void SetRequestDataList(int nRequestNo, ref List<RequestData> lst)
        {
            try
            {
                Dictionary<int, RequestData> dicRqData = m_lstRequestData[m_nMaxOrderNo - 1];
                // The keys are copied into a list before the loop, so the dictionary itself is
                // only read by key while iterating.
                List<int> keys = new List<int>(dicRqData.Keys);
                foreach (int key in keys)
                {
                    RequestData rqData = null;
                    if (dicRqData.TryGetValue(key, out rqData))
                    {
                        rqData.RequestNo = nRequestNo;
                        lst.Add(rqData);
                    }

                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Flattens the current round's detail lists into lst in dictionary key order, setting
        /// RequestNo on every line. As with the request list, errors are only logged.
        /// </summary>
        private void SetRequestDataDetailList(int nRequestNo, ref List<RequestDataDetail> lst)
        {
            try
            {
                Dictionary<int, List<RequestDataDetail>> dicData = m_lstRequestDataDetail[m_nMaxOrderNo - 1];
                List<int> keys = new List<int>(dicData.Keys);
                foreach (int key in keys)
                {
                    List<RequestDataDetail> detail = null;
                    if (dicData.TryGetValue(key, out detail))
                    {
                        foreach (RequestDataDetail data in detail)
                        {
                            data.RequestNo = nRequestNo;
                            lst.Add(data);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion


        #region Data Search

        /// <summary>
        /// Loads one construction's base record, limited by status. The status keys are found by
        /// matching labels in CommonDefine.ProjectsStatus. If a label is absent, First throws and
        /// the method returns false. data is replaced only when the select succeeds.
        /// </summary>
        private bool GetConstructionBaseInfo(int constructionCode, ref ConstructionBaseInfo data)
        {
            IOConstructionBaseInfo io = new IOConstructionBaseInfo();
            try
            {
                StringBuilder sbWhere = new StringBuilder();
                sbWhere.Append(io.CreatePrimarykeyString(constructionCode));
                // Excludes the status whose label is the one matched here, whatever the billing
                // mode.
                int n = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key;
                sbWhere.AppendFormat(" AND CONSTRUCTIONSTATUSFLG != {0}", n);
                
                // The billing mode of m_BaseConstructionBaseInfo sets the lowest status allowed.
                // Either branch also accepts any status at or above the second label's key. Other
                // flag values add no status range.
                switch (m_BaseConstructionBaseInfo.BillingSplitFlg)
                {
                    case (int)ConstructionBaseInfo.BillingSplitFlgDef.AllOnBilling:    //売上先毎の時、確定済み以降の工程でないと検索しない。
                        n = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("請求準備")).Key;
                        sbWhere.AppendFormat(" AND (CONSTRUCTIONSTATUSFLG >= {0}", n);
                        n = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("一般補修工事")).Key;
                        sbWhere.AppendFormat(" OR CONSTRUCTIONSTATUSFLG >= {0})", n);
                        
                        break;
                    case (int)ConstructionBaseInfo.BillingSplitFlgDef.SplitBilling:  //現場代理人毎の時、受注済み以降の工程でないと検索しない。
                        n = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("受\u3000\u3000注")).Key;
                        sbWhere.AppendFormat(" AND (CONSTRUCTIONSTATUSFLG >= {0}", n);
                        n = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("一般補修工事")).Key;
                        sbWhere.AppendFormat(" OR CONSTRUCTIONSTATUSFLG >= {0})", n);
                        break;
                }

                ConstructionBaseInfo baseInfo = new ConstructionBaseInfo();
                if (!io.SelectAction(sbWhere.ToString(), ref baseInfo, true))
                {
                    return false;
                }
                data = baseInfo;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                io.close();
                io = null;
            }
            return true;
        }
        /// <summary>
        /// Loads the base records for a list of construction codes in one query, ordered by code.
        /// datas is replaced only on success.
        /// </summary>
        private bool GetChildConstructionBaseInfo(List<int> lstConstructionCode, ref List<ConstructionBaseInfo> datas)
        {
            IOConstructionBaseInfo io = new IOConstructionBaseInfo();
            try
            {
                List<ConstructionBaseInfo> lstBaseInfo = new List<ConstructionBaseInfo>();
                StringBuilder sbWhere = new StringBuilder();
                sbWhere.Append(" WHERE ConstructionCode IN ");
                sbWhere.Append("( ");
                foreach (int key in lstConstructionCode)
                {
                    sbWhere.Append(key.ToString());
                    // A comma follows every code except the one at the last index, which closes
                    // the IN list cleanly. For example, [5, 7] gives "( 5, 7 )".
                    sbWhere.Append(lstConstructionCode.IndexOf(key) != (lstConstructionCode.Count - 1) ? ", " : String.Empty);
                }
                sbWhere.Append(" ) ");
                sbWhere.Append(" ORDER BY ConstructionCode ");

                if (!io.SelectAction(sbWhere.ToString(), ref lstBaseInfo, true))
                {
                    return false;
                }
                datas = lstBaseInfo;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                io.close();
                io = null;
            }
            return true;
        }
        /// <summary>
        /// Loads the numbered text details of one construction into datas, keyed by DetailNo.
        /// Dictionary.Add throws on a key that is already present, whether it came from the query
        /// or from the caller. The method then returns false, and any entries added before the
        /// throw stay in datas.
        /// </summary>
        private bool GetConstructionBaseInfoDetail(int constructionCode, ref Dictionary<int, string> datas)
        {
            IOConstructionBaseInfoDetail io = new IOConstructionBaseInfoDetail();
            try
            {
                List<ConstructionBaseInfoDetail> lstBaseInfo = new List<ConstructionBaseInfoDetail>();

                String wherePlus;
                wherePlus = io.CreatePrimarykeyString(constructionCode, 0);

                if (!io.SelectAction(wherePlus, ref lstBaseInfo, true))
                {
                    return false;
                }

                foreach (ConstructionBaseInfoDetail detail in lstBaseInfo)
                {
                    datas.Add(detail.DetailNo, detail.DetailString);
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                io.close();
                io = null;
            }
            return true;
        }
        /// <summary>
        /// Loads detail texts for several constructions into a two-level map: construction code,
        /// then DetailNo. The map is merged into datas. Existing entries are kept unless the query
        /// returns the same pair, and a repeated pair keeps the row read last.
        /// </summary>
        private bool GetChildConstructionBaseInfoDetail(List<int> lstConstructionCode, ref Dictionary<int, Dictionary<int, string>> datas)
        {
            IOConstructionBaseInfoDetail io = new IOConstructionBaseInfoDetail();
            try
            {
                List<ConstructionBaseInfoDetail> lstBaseInfoDetail = new List<ConstructionBaseInfoDetail>();
                string wherePlus = " WHERE ConstructionCode IN ";
                wherePlus += "( ";
                foreach (int key in lstConstructionCode)
                {
                    wherePlus += key.ToString();
                    wherePlus += lstConstructionCode.IndexOf(key) != (lstConstructionCode.Count - 1) ? ", " : String.Empty;
                }
                wherePlus += " ) ";

                if (!io.SelectAction(wherePlus, ref lstBaseInfoDetail, true))
                {
                    return false;
                }
                foreach (ConstructionBaseInfoDetail data in lstBaseInfoDetail)
                {
                    if (!datas.ContainsKey(data.ConstructionCode))
                    {
                        datas[data.ConstructionCode] = new Dictionary<int, string>();
                    }
                    datas[data.ConstructionCode][data.DetailNo] = data.DetailString;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                io.close();
                io = null;
            }
            return true;
        }
        /// <summary>
        /// Lists the FluctuationCode values linked to a construction for one link type, in
        /// ascending order. The caller's list is cleared only after the select succeeds, so on
        /// failure it keeps its old contents.
        /// </summary>
        private bool GetConstructionLink(int nConstructionCode, int nLinkType, ref List<int> lstChldConstructionCode)
        {
            IOConstructionLink tmpIOConstructionLink = new IOConstructionLink();
            try
            {
                List<ConstructionLink> lstLink = new List<ConstructionLink>();
                string wherePlus;

                wherePlus = tmpIOConstructionLink.CreatePrimarykeyString(nConstructionCode, 0);
                wherePlus += string.Format(" AND LinkType = {0} ORDER BY FLUCTUATIONCODE", nLinkType);

                if (!tmpIOConstructionLink.SelectAction(wherePlus, ref lstLink, true))
                {
                    return false;
                }
                lstChldConstructionCode.Clear();
                foreach (ConstructionLink data in lstLink)
                {
                    lstChldConstructionCode.Add(data.FluctuationCode);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                tmpIOConstructionLink.close();
                tmpIOConstructionLink = null;
            }
            return true;
        }
        /// <summary>
        /// Reverse lookup: finds the ConstructionCode that links to a given FluctuationCode under
        /// the given link type. Only the first returned row is used. When no row matches,
        /// ConstructionCode is left unchanged and the method still returns true.
        /// </summary>
        private bool GetConstructionLinkFromFluctuationCode(int FluctuationCode, int LinkType, ref int ConstructionCode)
        {
            IOConstructionLink tmpIOConstructionLink = new IOConstructionLink();
            try
            {
                List<ConstructionLink> lstLink = new List<ConstructionLink>();
                string wherePlus = string.Format(" WHERE FLUCTUATIONCODE = {0}", FluctuationCode);
                wherePlus += string.Format(" AND LinkType = {0}", LinkType);

                if (!tmpIOConstructionLink.SelectAction(wherePlus, ref lstLink, true))
                {
                    return false;
                }

                foreach (ConstructionLink data in lstLink)
                {
                    ConstructionCode = data.ConstructionCode;
                    break;
                }


            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                tmpIOConstructionLink.close();
                tmpIOConstructionLink = null;
            }
            return true;
        }
        /// <summary>
        /// Loads one ledger row by its primary key. data is replaced only when the select succeeds.
        /// </summary>
        private bool GetConstructionLedger(int constructionCode, ref ConstructionLedger data)
        {
            IOConstructionLedger io = new IOConstructionLedger();
            try
            {
                ConstructionLedger cLedger = new ConstructionLedger();

                String wherePlus;
                wherePlus = io.CreatePrimarykeyString(constructionCode);
                if (!io.SelectAction(wherePlus, ref cLedger, true))
                {
                    return false;
                }
                data = cLedger;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                io.close();
                io = null;
            }
            return true;
        }
        /// <summary>
        /// Loads ledger rows for several codes and stores each under its ConstructionCode. If a
        /// code repeats, the row read later overwrites the earlier one.
        /// </summary>
        private bool GetChildConstructionLedger(List<int> lstConstructionCode, ref Dictionary<int, ConstructionLedger> datas)
        {
            IOConstructionLedger io = new IOConstructionLedger();
            try
            {
                List<ConstructionLedger> lstBaseInfo = new List<ConstructionLedger>();
                string wherePlus = " WHERE ConstructionCode IN ";
                wherePlus += "( ";
                foreach (int key in lstConstructionCode)
                {
                    wherePlus += key.ToString();
                    wherePlus += lstConstructionCode.IndexOf(key) != (lstConstructionCode.Count - 1) ? ", " : String.Empty;
                }
                wherePlus += " ) ";

                if (!io.SelectAction(wherePlus, ref lstBaseInfo, true))
                {
                    return false;
                }
                foreach (ConstructionLedger data in lstBaseInfo)
                {
                    datas[data.ConstructionCode] = data;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                io.close();
                io = null;
            }
            return true;
        }
        private bool GetRequestData(ref RequestData data)
        {
            return true;
        }

        #region allowance
        /// <summary>
        /// Loads the billing-process approval rows of one construction and groups them by round
        /// number. Each list is in SeqNo order because of the ORDER BY. Rows are appended to any
        /// lists datas already holds.
        /// </summary>
        private bool GetProcessApproval(int constructionCode, ref Dictionary<int, List<ProcessApproval>> datas)
        {

            IOProcessApproval io = new IOProcessApproval();
            try
            {
                List<ProcessApproval> lstprpApproval = new List<ProcessApproval>();
                String wherePlus;
                wherePlus = io.CreatePrimarykeyString(constructionCode, (int)ApprovalProcessID.BILLING, -1, -1, "");
                wherePlus += " Order By OrderNo, SeqNo";
                if (!io.SelectAction(wherePlus, ref lstprpApproval, true))
                {
                    return false;
                }
                foreach (ProcessApproval prpApproval in lstprpApproval)
                {
                    if (!datas.ContainsKey(prpApproval.OrderNo))
                    {
                        datas[prpApproval.OrderNo] = new List<ProcessApproval>();
                    }
                    datas[prpApproval.OrderNo].Add(prpApproval);
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                io.close();
                io = null;
            }
            return true;
        }
        /// <summary>
        /// Loads the billing approval master rows for the department of the given person, found by
        /// a subquery on the person master. datas is cleared only after a successful select. Rows
        /// are then keyed by ApprovalPerson, so a repeated approver keeps the row read last.
        /// </summary>
        private bool GetApprovalMaster(int personCode, ref Dictionary<int, ApprovalMaster> datas)
        {

            IOMApproval io = new IOMApproval();
            try
            {
                List<ApprovalMaster> lstMApproval = new List<ApprovalMaster>();
                StringBuilder wherePlus = new StringBuilder();
                wherePlus.AppendFormat(" WHERE APPROVALCODE = {0}", (int)ApprovalProcessID.BILLING);
                wherePlus.Append(" AND DEPARTMENTCODE = ( SELECT DEPARTMENTCODE FROM PERSONINCHARGEMASTER WHERE PERSONCODE = ");
                wherePlus.AppendFormat("{0})", personCode);

                if (!io.SelectAction(wherePlus.ToString(), ref lstMApproval, true))
                {
                    return false;
                }
                datas.Clear();
                foreach (ApprovalMaster mApproval in lstMApproval)
                {
                    datas[mApproval.ApprovalPerson] = mApproval;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                io.close();
                io = null;
            }
            return true;
        }

        /// <summary>
        /// Finds the deposit header for a deposit detail line through its four-part key: orderer
        /// division, orderer code, deposit month and sequence number. It returns false when no row
        /// matches. When several match, the last one in the returned order is used.
        /// </summary>
        private bool GetDepositData(DepositDataDetail DepDetail, ref DepositData data)
        {
            IODepositData io = new IODepositData();
            try
            {
                List<DepositData> lstDepData = new List<DepositData>();
                String wherePlus;
                wherePlus = io.CreatePrimarykeyString(DepDetail.OrderersDivision, DepDetail.OrderersCode, DepDetail.DepositMonth, DepDetail.SeqNo);
                if (!io.SelectAction(wherePlus, ref lstDepData, true))
                {
                    return false;
                }
                if (lstDepData.Count < 1)
                {
                    return false;
                }
                data = lstDepData[lstDepData.Count - 1]; ;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                io.close();
                io = null;
            }
            return true;
        }
        #endregion

        #endregion
    }
}
