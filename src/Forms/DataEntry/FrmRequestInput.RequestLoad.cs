/*
 * Loads one construction's billing history from the database into the form's shared lists and
 * dictionaries, builds a blank first request when none exists, writes the latest request onto the
 * grid, and marks or clears error highlighting in grid column 4. GetRequestDispData drives
 * loading: GetRequestHead reads the heads and every earlier request's data and details, then
 * GetRequestDataAndDetail completes the latest request or CreateRequest creates one, followed by
 * deposit totals, parent construction, ledger and approvals. m_lstRequestData and
 * m_lstRequestDataDetail gain one dictionary per request in ascending OrderNo, and the three
 * deposit lists gain one entry per head, so index i lines up with head i. SetRequestDispData must
 * run after loading, since it reads the head at m_nMaxOrderNo - 1. Most methods log and swallow
 * their own exceptions, so callers see no failure.
 */
namespace ProcessManagement.Forms.DataEntry
{
    using DataModel;
    using DB.IOAccess;
    using ProcessManagement.Common;
    using ProcessManagement.Forms.CustomControls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    public partial class FrmRequestInput : Form
    {
        #region 書式設定

        #region 色

        /// <summary>
        /// エラー表示
        /// </summary>
        /// <param name="lstErrorConstructionCode"></param>
        private void SetErrorIndicate(List<int> lstErrorConstructionCode)
        {
            try
            {
                // Each error code is searched for separately, so codes missing from the grid
                // simply leave every row unchanged.
                foreach (int iConstructionCode in lstErrorConstructionCode)
                {
                    // Data rows begin after the header rows and the loop steps by two, so only the
                    // first row of each two-row pair is examined, up to and including m_nMaxRowNo.
                    for (int i = s_GridHeadertitle.Count(); i <= this.m_nMaxRowNo; i += 2)
                    {
                        // Column 2 holds the construction code; cnvInt turns the cell value into
                        // an int so it can be compared with the error code.
                        if (CommonMotions.cnvInt(dgv1[2, i].Value) == iConstructionCode)
                        {
                            this.dgv1[4, i].Style.BackColor = Color.Red;
                            // Only the first row that matches is marked red; a code that appears
                            // in a later pair as well is not highlighted there.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, so a bad cell stops marking the remaining codes
                // without telling the caller.
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1)                     // メソッド名
                    , ex.Message);                                       // メッセージ
            }
        }

        /// <summary>
        /// エラー消す
        /// </summary>
        private void ClearErrorIndicate()
        {
            try
            {
                // Toggles between 0 and 1 so that column 4 gets alternating bands, starting with
                // white; for example, with two header rows and m_nMaxRowNo 7, rows 2, 4 and 6
                // become White, LightBlue and White.
                int iColorChange = 0;
                // This walks the same rows that SetErrorIndicate visits, so every red mark it can
                // set is overwritten here.
                for (int i = s_GridHeadertitle.Count(); i <= this.m_nMaxRowNo; i += 2)
                {
                    if (iColorChange == 0)
                    {
                        this.dgv1[4, i].Style.BackColor = Color.White;
                        iColorChange = 1;
                    }
                    else
                    {
                        this.dgv1[4, i].Style.BackColor = Color.LightBlue;
                        iColorChange = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1)                     // メソッド名
                    , ex.Message);                                       // メッセージ
            }
        }

        #endregion

        #endregion

        #region 共通モジュール

        /// <summary>
        /// 工事基本情報をDBから取得
        /// </summary>
        /// <returns></returns>
        private bool GetBaseInfoData()
        {
            // The dao is closed in the finally block on every path, including the early false
            // return and the exception path.
            IOConstructionBaseInfo dao = new IOConstructionBaseInfo();

            try
            {
                #region 工事基本情報セット

                StringBuilder sb = new StringBuilder();
                sb.Append(dao.CreatePrimarykeyString(this.m_ConstructionCode));
                // Fills m_ConstructionBaseInfo for m_ConstructionCode; a failed select makes the
                // method return false, as an exception does.
                if (!dao.SelectAction(sb.ToString(), ref this.m_ConstructionBaseInfo, true))
                {
                    return false;
                }

                #endregion

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1)                     // メソッド名
                    , ex.Message);                                       // メッセージ
                return false;
            }
            finally
            {
                dao.close();
                dao = null;
            }
        }

        /// <summary>
        /// 請求情報をDBから取得
        /// </summary>
        private void GetRequestDispData()
        {
            try
            {
                #region 請求取得

                // Must run first: it fills m_lstRequestHead, m_nMaxOrderNo and
                // m_BaseConstructionBaseInfo, which every later step reads.
                GetRequestHead();
                if (m_lstRequestHead.Count == 0)
                {
                    // With no stored heads, a new head plus empty data and detail rows are built
                    // in memory, so the screen still has one request to show.
                    CreateRequest();
                }
                else
                {
                    // Indexing by m_nMaxOrderNo - 1 assumes the heads are numbered 1, 2, 3 in a
                    // row; for OrderNo 1, 2 and 3 the index is 2, the last head.
                    RequestHead requestHeadItem = m_lstRequestHead[m_nMaxOrderNo - 1];
                    // The month and amount of the latest request are kept as the values that were
                    // loaded.
                    m_nOldRequestMonth = requestHeadItem.RequestMonth;
                    m_lOldRequestAmount = requestHeadItem.RequestAmount;
                    // Appends the latest request's rows after the earlier ones that GetRequestHead
                    // already added, so its dictionaries sit at the end of the lists.
                    GetRequestDataAndDetail(requestHeadItem.RequestNo);
                }
                // Runs after the create branch, so a newly created head also gets a deposit entry.
                GetDepositData();

                #endregion

                #region 親工事情報取得

                // JoinFlg 2 takes the parent from the join link of this construction; any other
                // value uses the construction itself as the leader.
                if (m_BaseConstructionBaseInfo.JoinFlg == 2)
                {
                    GetConstructionLinkFromFluctuationCode(m_BaseConstructionBaseInfo.ConstructionCode, (int)ConstructionLink.DataTypeDef.JoinType, ref m_nLeaderConstructionCode);    // 親工事コード
                }
                else
                {
                    m_nLeaderConstructionCode = this.m_ConstructionCode;
                }

                #endregion

                #region 工事台帳情報
                // The ledger is read for the leader code, which is the parent for JoinFlg 2 and
                // this construction otherwise.
                GetConstructionLedger(m_nLeaderConstructionCode, ref this.m_ConstructionLedger);
                #endregion

                #region 承認マスタ情報
                // Approval masters are looked up by the person in charge of the base construction,
                // while the approvals below use this construction's own code.
                GetApprovalMaster(this.m_BaseConstructionBaseInfo.ConstructionPersonCode, ref m_dicApprovalMaster);
                #endregion

                #region 承認情報
                GetProcessApproval(this.m_ConstructionCode, ref m_dicProcessApproval);
                #endregion
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1)                     // メソッド名
                    , ex.Message);                                       // メッセージ
            }
        }

        /// <summary>
        /// 工事名称をセット
        /// </summary>
        /// <param name="key"></param>
        /// <param name="str"></param>
        private void AddConstructionString(int key, string str)
        {
            try
            {
                string value;
                // The first name stored for a code wins; later calls with the same key are
                // ignored, not overwritten.
                if (!this.m_dicConstructionName.TryGetValue(key, out value))
                {
                    this.m_dicConstructionName.Add(key, str);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1)                     // メソッド名
                    , ex.Message);                                       // メッセージ
            }
        }

        /// <summary>
        /// 工事情報をセット
        /// </summary>
        /// <param name="key"></param>
        /// <param name="info"></param>
        private void AddConstructionBaseInfo(int key, ConstructionBaseInfo info)
        {
            try
            {
                ConstructionBaseInfo value;
                // As with the name dictionary, a code that is already present keeps its first
                // ConstructionBaseInfo, so repeated lookups across requests cause no duplicate-key
                // exception.
                if (!this.m_dicConstructionBaseInfo.TryGetValue(key, out value))
                {
                    this.m_dicConstructionBaseInfo.Add(key, info);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1)                     // メソッド名
                    , ex.Message);                                       // メッセージ
            }
        }

        #region 請求取得

        /// <summary>
        /// 請求ヘッダー情報をDBから取得
        /// </summary>
        private void GetRequestHead()
        {
            IORequestHead daoHead = new IORequestHead();
            IORequestData daoData = new IORequestData();
            IORequestDataDetail daoDetail = new IORequestDataDetail();
            StringBuilder sb = new StringBuilder();

            try
            {
                #region 工事基本情報セット

                // Base info is registered only when the lookup succeeds; on failure the request
                // queries below still run.
                if (GetConstructionBaseInfo(this.m_ConstructionCode, ref this.m_BaseConstructionBaseInfo))
                {
                    AddConstructionBaseInfo(this.m_ConstructionCode, this.m_BaseConstructionBaseInfo);
                }

                // These detail strings supply the orderer name and construction name that
                // CreateRequestHead copies into a new head.
                GetConstructionBaseInfoDetail(this.m_ConstructionCode, ref this.m_dicBaseConstructionString);

                #endregion

                #region 請求情報取得
                sb.Append(daoHead.CreateSubkeyString(this.m_ConstructionCode, 0));
                // Ascending OrderNo makes the last element the latest request, which the two
                // assignments below rely on.
                sb.Append(" Order by OrderNo Asc ");
                if (!daoHead.SelectAction(sb.ToString(), ref m_lstRequestHead, true))
                {
                    // A failed select or an empty result leaves m_nRequestNo and m_nMaxOrderNo as
                    // they were before, and no past requests are added.
                    return;
                }

                // 最大回数取得
                if (m_lstRequestHead.Count < 1)
                {
                    return;
                }
                this.m_nRequestNo = this.m_lstRequestHead[this.m_lstRequestHead.Count - 1].RequestNo;
                // m_nMaxOrderNo becomes the OrderNo of the last head; for example, heads 1 to 3
                // give 3.
                this.m_nMaxOrderNo = this.m_lstRequestHead[this.m_lstRequestHead.Count - 1].OrderNo;

                // 過去の回数分必ず取得
                List<RequestData> lstRowData = new List<RequestData>();
                // Only the heads before the latest one are loaded here; the loop stops on the head
                // with the highest OrderNo, which GetRequestDataAndDetail handles separately.
                foreach (RequestHead headItem in this.m_lstRequestHead)
                {
                    if (headItem.OrderNo == this.m_nMaxOrderNo)
                    {
                        break;
                    }

                    // lstRowData and sb are reused for each head, so both are cleared before the
                    // next query.
                    lstRowData.Clear();
                    sb.Clear();
                    sb.Append(daoData.CreatePrimarykeyString(headItem.RequestNo, 0));
                    sb.Append(" Order by MainConstructionCode Asc ");
                    if (!daoData.SelectAction(sb.ToString(), ref lstRowData, true))
                    {
                        // Any failed or empty query returns at once, keeping the past requests
                        // already appended but dropping the rest.
                        return;
                    }

                    if (lstRowData.Count < 1)
                    {
                        return;
                    }
                    Dictionary<int, RequestData> dicRowData = new Dictionary<int, RequestData>();
                    Dictionary<int, List<RequestDataDetail>> dicRowDataDetail = new Dictionary<int, List<RequestDataDetail>>();
                    foreach (RequestData dataItem in lstRowData)
                    {
                        // A duplicate MainConstructionCode throws ArgumentException, which the
                        // catch below logs, ending the load there.
                        dicRowData.Add(dataItem.MainConstructionCode, dataItem);

                        List<RequestDataDetail> lstDetailRowData = new List<RequestDataDetail>();
                        sb.Clear();
                        sb.Append(daoDetail.CreatePrimarykeyString(dataItem.RequestNo, dataItem.MainConstructionCode, 0));
                        sb.Append(" Order by ConstructionKind Asc, ConstructionCode Asc ");
                        // Details are loaded per main construction, ordered by kind and then code.
                        if (!daoDetail.SelectAction(sb.ToString(), ref lstDetailRowData, true))
                        {
                            return;
                        }

                        if (lstDetailRowData.Count < 1)
                        {
                            return;
                        }
                        dicRowDataDetail.Add(dataItem.MainConstructionCode, lstDetailRowData);
                    }

                    // Data and detail dictionaries are appended together, so index i in both lists
                    // refers to the same past request.
                    m_lstRequestData.Add(dicRowData);
                    m_lstRequestDataDetail.Add(dicRowDataDetail);
                }

                #endregion

                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1)                     // メソッド名
                    , ex.Message);                                       // メッセージ
                return;
            }
            finally
            {
                // All three daos are closed in the finally block on every return path and after an
                // exception.
                daoHead.close();
                daoHead = null;

                daoData.close();
                daoData = null;

                daoDetail.close();
                daoDetail = null;
            }
        }

        /// <summary>
        /// 請求データをDBから取得
        /// </summary>
        /// <param name="nRequestNo">請求番号</param>
        private void GetRequestDataAndDetail(int nRequestNo)
        {
            StringBuilder sb = new StringBuilder();
            string strConstructionName = "";

            IORequestData daoData = new IORequestData();
            IORequestDataDetail daoDetail = new IORequestDataDetail();

            Dictionary<int, RequestData> dicRowData = new Dictionary<int, RequestData>();
            Dictionary<int, List<RequestDataDetail>> dicRowDataDetail = new Dictionary<int, List<RequestDataDetail>>();

            try
            {
                List<int> lstRelateConstrCode = new List<int>();

                // JoinFlg 1 expands the request to every joined construction from the join link;
                // any other value bills this construction alone.
                if (m_BaseConstructionBaseInfo.JoinFlg != 1)
                {
                    lstRelateConstrCode.Add(this.m_ConstructionCode);
                }
                else
                {
                    // lstRelateConstrCode is filled by GetConstructionLink and sets the order of
                    // the main rows built below.
                    GetConstructionLink(this.m_ConstructionCode, (int)ConstructionLink.DataTypeDef.JoinType, ref lstRelateConstrCode);
                }

                List<RequestData> lstRowData = new List<RequestData>();
                sb.Append(daoData.CreatePrimarykeyString(nRequestNo, 0));
                sb.Append(" Order By MainConstructionCode Asc ");
                if (!daoData.SelectAction(sb.ToString(), ref lstRowData, true))
                {
                    return;
                }

                Dictionary<int, RequestData> dicSubRowData = new Dictionary<int, RequestData>();
                foreach (RequestData dataItem in lstRowData)
                {
                    // Stored rows are keyed by main construction code so that each related code
                    // can find its saved row or be given a new one.
                    dicSubRowData.Add(dataItem.MainConstructionCode, dataItem);
                }

                #region データ有

                ConstructionBaseInfo constructionBaseInfo = null;
                Dictionary<int, string> dicConstructionInfoDetail = null;
                foreach (int nConstructionCode in lstRelateConstrCode)
                {
                    bool bAllAdd = false;
                    RequestData requestData = null;

                    constructionBaseInfo = new ProcessManagement.DataModel.ConstructionBaseInfo();
                    dicConstructionInfoDetail = new Dictionary<int, string>();
                    // A related construction whose base info cannot be read gets neither a data
                    // row nor details.
                    if (!GetConstructionBaseInfo(nConstructionCode, ref constructionBaseInfo))
                    {
                        continue;
                    }

                    AddConstructionBaseInfo(nConstructionCode, constructionBaseInfo);

                    GetConstructionBaseInfoDetail(nConstructionCode, ref dicConstructionInfoDetail);

                    // TryGetValue sets strConstructionName to null when no name entry exists, so a
                    // new row below then gets a null name.
                    if (dicConstructionInfoDetail.TryGetValue((int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName, out strConstructionName))
                    {
                        AddConstructionString(nConstructionCode, strConstructionName);
                    }

                    // With no stored row, a new one is created for this request and bAllAdd is
                    // set, since there are no stored details to query.
                    if (!dicSubRowData.TryGetValue(nConstructionCode, out requestData))
                    {
                        requestData = new ProcessManagement.DataModel.RequestData();
                        requestData.RequestNo = nRequestNo;
                        requestData.MainConstructionCode = nConstructionCode;
                        requestData.ConstructionName = strConstructionName;

                        bAllAdd = true;
                    }

                    dicRowData.Add(nConstructionCode, requestData);

                    List<RequestDataDetail> lstRowDataDetail = new List<RequestDataDetail>();
                    List<RequestDataDetail> lstSubRowDataDetail = new List<RequestDataDetail>();
                    Dictionary<int, RequestDataDetail> dicSubRowDataDetail = new Dictionary<int, RequestDataDetail>();

                    List<int> lstRelateSubConstrCode = new List<int>();
                    // The fluctuation links give the additional works that appear as extra detail
                    // rows under this main construction.
                    GetConstructionLink(nConstructionCode, (int)ConstructionLink.DataTypeDef.FluctuationType, ref lstRelateSubConstrCode);

                    #region 指定なし

                    // Stored details are only queried when a stored data row exists; new rows
                    // start with an empty detail dictionary.
                    if (!bAllAdd)
                    {
                        sb.Clear();
                        sb.Append(daoDetail.CreatePrimarykeyString(nRequestNo, nConstructionCode, 0));
                        sb.Append(" Order By ConstructionKind Asc, ConstructionCode Asc");
                        if (!daoDetail.SelectAction(sb.ToString(), ref lstSubRowDataDetail, true))
                        {
                            // Returning here skips appending dicRowData and dicRowDataDetail, so
                            // the latest request is missing from both lists; the finally block
                            // still closes the daos.
                            return;
                        }
                        foreach (RequestDataDetail detailItem in lstSubRowDataDetail)
                        {
                            // Details are keyed by their own ConstructionCode; only the main code
                            // and the linked codes are looked up, so stored details for any other
                            // code are not carried into the list.
                            dicSubRowDataDetail.Add(detailItem.ConstructionCode, detailItem);
                        }
                    }

                    RequestDataDetail requestDataDetail = null;
                    // The first detail row is always the main construction itself, either stored
                    // or new with kind Original.
                    if (!dicSubRowDataDetail.TryGetValue(nConstructionCode, out requestDataDetail))
                    {
                        requestDataDetail = new ProcessManagement.DataModel.RequestDataDetail();
                        requestDataDetail.RequestNo = nRequestNo;
                        requestDataDetail.MainConstructionCode = nConstructionCode;
                        requestDataDetail.ConstructionCode = nConstructionCode;
                        requestDataDetail.ConstructionKind = (int)RequestDataDetail.ConstructionKindDef.Original;
                    }
                    lstRowDataDetail.Add(requestDataDetail);

                    foreach (int nConstrCode in lstRelateSubConstrCode)
                    {
                        RequestDataDetail requestDetailData = null;
                        // A linked code without a stored detail becomes a new detail row of kind
                        // Additional under the current main code.
                        if (!dicSubRowDataDetail.TryGetValue(nConstrCode, out requestDetailData))
                        {
                            requestDetailData = new ProcessManagement.DataModel.RequestDataDetail();
                            requestDetailData.RequestNo = nRequestNo;
                            requestDetailData.MainConstructionCode = nConstructionCode;
                            requestDetailData.ConstructionCode = nConstrCode;
                            requestDetailData.ConstructionKind = (int)RequestDataDetail.ConstructionKindDef.Additional;
                        }

                        constructionBaseInfo = new ProcessManagement.DataModel.ConstructionBaseInfo();
                        // A linked code whose base info cannot be read is skipped, so its detail
                        // row is not added even when it was stored.
                        if (!GetConstructionBaseInfo(nConstrCode, ref constructionBaseInfo))
                        {
                            continue;
                        }

                        AddConstructionBaseInfo(nConstrCode, constructionBaseInfo);

                        dicConstructionInfoDetail = new Dictionary<int, string>();
                        GetConstructionBaseInfoDetail(nConstrCode, ref dicConstructionInfoDetail);

                        if (dicConstructionInfoDetail.TryGetValue((int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName, out strConstructionName))
                        {
                            AddConstructionString(nConstrCode, strConstructionName);
                        }
                        // Rows follow the link order after the Original row, which sets their
                        // order within the main construction.
                        lstRowDataDetail.Add(requestDetailData);
                    }

                    #endregion

                    dicRowDataDetail.Add(nConstructionCode, lstRowDataDetail);
                }

                // The latest request is appended after the past ones from GetRequestHead, keeping
                // list index and head order aligned.
                m_lstRequestData.Add(dicRowData);
                m_lstRequestDataDetail.Add(dicRowDataDetail);

                #endregion
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1)                     // メソッド名
                    , ex.Message);                                       // メッセージ
            }
            finally
            {
                daoData.close();
                daoData = null;

                daoDetail.close();
                daoDetail = null;
            }
        }

        /// <summary>
        /// 入金予定データをDBから取得
        /// </summary>
        private void GetDepositData()
        {
            try
            {
                // The list is reused and cleared for each head; a row taken from it below keeps
                // its object even after Clear.
                List<DepositDataDetail> lstDataDetail = new List<DepositDataDetail>();
                foreach (DataModel.RequestHead item in this.m_lstRequestHead)
                {
                    lstDataDetail.Clear();

                    GetDepositDataDetail(item.RequestNo, ref lstDataDetail);

                    DepositDataDetail rowData = null;

                    // bEndFlg 1 means every deposit detail of this head has ConfirmationEndFlg
                    // equal to DepositState.Request; otherwise it stays 0.
                    int bEndFlg = 0;
                    DateTime dDepositDate = DateTime.MinValue;
                    // Several deposit details are summed into one new row; for example, deposit
                    // amounts 100 and 50 give 150, and the target date is taken from the first
                    // detail.
                    if (lstDataDetail.Count > 1)
                    {
                        // 合計計算
                        // 確定分判定
                        int iConfirmCount = lstDataDetail.Where(x => x.ConfirmationEndFlg == (int)CommonDefine.DepositState.Request).Count();
                        // A single detail with a different state keeps the flag at 0.
                        if (iConfirmCount == lstDataDetail.Count)
                        {
                            bEndFlg = 1;
                        }

                        rowData = new DepositDataDetail();

                        rowData.TargetDate = lstDataDetail[0].TargetDate;
                        rowData.DepositAmount = lstDataDetail.Sum(x => x.DepositAmount);
                        rowData.TaxAmount = lstDataDetail.Sum(x => x.TaxAmount);
                        rowData.DiscountAmount = lstDataDetail.Sum(x => x.DiscountAmount);
                        rowData.CnstrPrice = lstDataDetail.Sum(x => x.CnstrPrice);
                        rowData.Fees = lstDataDetail.Sum(x => x.Fees);
                        rowData.OtherAdjustments = lstDataDetail.Sum(x => x.OtherAdjustments);
                        rowData.DifferenceAmount = lstDataDetail.Sum(x => x.DifferenceAmount);

                    }
                    else if (lstDataDetail.Count == 1)
                    {
                        // A single detail is used as is, and only in this case the deposit date is
                        // read from its parent deposit record; the other cases keep
                        // DateTime.MinValue.
                        rowData = lstDataDetail[0];
                        if (rowData.ConfirmationEndFlg == (int)CommonDefine.DepositState.Request)
                        {
                            bEndFlg = 1;
                        }

                        DepositData depData = new DepositData();
                        GetDepositData(rowData, ref depData);
                        dDepositDate = depData.DepositDate;
                    }
                    else
                    {
                        // A head without deposits gets an empty row, flag 0 and DateTime.MinValue,
                        // so the three lists still get one entry per head.
                        rowData = new DepositDataDetail();
                    }

                    // The three lists are appended together so that index i in each one belongs to
                    // head i.
                    m_lstDepDataDetail.Add(rowData);
                    m_lstDepositState.Add(bEndFlg);
                    m_lstDepositDate.Add(dDepositDate);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1)                     // メソッド名
                    , ex.Message);                                       // メッセージ
            }
        }

        #endregion

        #region 請求データセット

        /// <summary>
        /// 請求データ作成
        /// </summary>
        private void CreateRequest()
        {
            // マックス回数＋１
            m_nMaxOrderNo++;
            // The order matters: CreateRequestDataDetail reads the dictionary added by
            // CreateRequestData, and the head uses the incremented m_nMaxOrderNo.
            this.CreateRequestHead(this.m_nMaxOrderNo);
            this.CreateRequestData();
            this.CreateRequestDataDetail();
        }

        /// <summary>
        /// 請求ヘッダー作成
        /// </summary>
        private void CreateRequestHead(int nOrderNo)
        {
            try
            {
                RequestHead head = new ProcessManagement.DataModel.RequestHead();

                head.ReqConstructionCode = this.m_ConstructionCode;
                head.OrderNo = nOrderNo;
                // The new head takes its orderer fields from the base construction info loaded in
                // GetRequestHead.
                head.OrderersDivision = m_BaseConstructionBaseInfo.OrderersDivision;
                head.OrderersCode = m_BaseConstructionBaseInfo.OrderersCode;

                string strOrderersName = string.Empty;
                // When the key is missing, TryGetValue leaves the variable null; the same variable
                // is then reused for the construction name.
                m_dicBaseConstructionString.TryGetValue((int)ConstructionBaseInfoDetail.DataNoDef.OrderersName, out strOrderersName);

                head.OrderersName = strOrderersName;
                m_dicBaseConstructionString.TryGetValue((int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName, out strOrderersName);

                head.ReqConstructionName = strOrderersName;
                // With an empty head list the new head lands at index 0, which SetRequestDispData
                // reaches as m_nMaxOrderNo - 1 only when m_nMaxOrderNo is 1 here.
                m_lstRequestHead.Add(head);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1)                     // メソッド名
                    , ex.Message);                                       // メッセージ
            }
        }

        /// <summary>
        /// 請求データ行データ作成
        /// </summary>
        private void CreateRequestData()
        {
            try
            {
                List<int> lstRelateConstrCode = new List<int>();
                Dictionary<int, RequestData> dicRowData = new Dictionary<int, RequestData>();

                // The related codes are chosen the same way as in GetRequestDataAndDetail: all
                // joined constructions for JoinFlg 1, otherwise this construction alone.
                if (this.m_BaseConstructionBaseInfo.JoinFlg != 1)
                {
                    lstRelateConstrCode.Add(this.m_ConstructionCode);
                }
                else
                {
                    GetConstructionLink(this.m_ConstructionCode, (int)ConstructionLink.DataTypeDef.JoinType, ref lstRelateConstrCode);
                }

                foreach (int nConstrCode in lstRelateConstrCode)
                {
                    // New rows carry only the main code and name; RequestNo is not set here.
                    RequestData rowData = new ProcessManagement.DataModel.RequestData();
                    ConstructionBaseInfo constructionBaseInfo = new ProcessManagement.DataModel.ConstructionBaseInfo();
                    Dictionary<int, string> dicConstructionInfoDetail = new Dictionary<int, string>();

                    // Codes whose base info cannot be read get no row, and so no details in
                    // CreateRequestDataDetail.
                    if (!GetConstructionBaseInfo(nConstrCode, ref constructionBaseInfo))
                    {
                        continue;
                    }

                    AddConstructionBaseInfo(nConstrCode, constructionBaseInfo);
                    GetConstructionBaseInfoDetail(nConstrCode, ref dicConstructionInfoDetail);

                    rowData.MainConstructionCode = nConstrCode;

                    string strConstructionName;
                    // A missing name entry leaves strConstructionName null on the row.
                    dicConstructionInfoDetail.TryGetValue((int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName, out strConstructionName);

                    rowData.ConstructionName = strConstructionName;

                    dicRowData.Add(nConstrCode, rowData);
                }

                this.m_lstRequestData.Add(dicRowData);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1)                     // メソッド名
                    , ex.Message);                                       // メッセージ
            }
        }

        /// <summary>
        /// 請求データ明細データ作成
        /// </summary>
        private void CreateRequestDataDetail()
        {
            try
            {
                // Index 0 is the dictionary CreateRequestData just added only when
                // m_lstRequestData held nothing before, which is the case when GetRequestHead
                // found no heads.
                Dictionary<int, RequestData> dicRowData = this.m_lstRequestData[0];

                RequestDataDetail rowData = null;
                Dictionary<int, List<RequestDataDetail>> dicRowDataDetail = new Dictionary<int, List<RequestDataDetail>>();
                foreach (int nMainConstrCode in new List<int>(dicRowData.Keys))
                {
                    string strConstructionName;
                    List<RequestDataDetail> lstRowDataDetail = new List<RequestDataDetail>();
                    List<int> lstRelateConstrCode = new List<int>();

                    // The Original row for the main code skips the base-info check, since the code
                    // already passed it in CreateRequestData.
                    rowData = new ProcessManagement.DataModel.RequestDataDetail();
                    rowData.MainConstructionCode = nMainConstrCode;
                    rowData.ConstructionCode = nMainConstrCode;
                    rowData.ConstructionKind = (int)RequestDataDetail.ConstructionKindDef.Original;
                    lstRowDataDetail.Add(rowData);

                    // Each linked fluctuation code becomes an Additional row after the Original
                    // one, in link order, unless its base info cannot be read.
                    GetConstructionLink(nMainConstrCode, (int)ConstructionLink.DataTypeDef.FluctuationType, ref lstRelateConstrCode);

                    foreach (int nRelateConstrCode in lstRelateConstrCode)
                    {
                        ConstructionBaseInfo constructionBaseInfo = new ProcessManagement.DataModel.ConstructionBaseInfo();
                        if (!GetConstructionBaseInfo(nRelateConstrCode, ref constructionBaseInfo))
                        {
                            continue;
                        }

                        AddConstructionBaseInfo(nRelateConstrCode, constructionBaseInfo);

                        rowData = new ProcessManagement.DataModel.RequestDataDetail();
                        rowData.MainConstructionCode = nMainConstrCode;
                        rowData.ConstructionCode = nRelateConstrCode;
                        rowData.ConstructionKind = (int)RequestDataDetail.ConstructionKindDef.Additional;

                        Dictionary<int, string> dicConstructionInfoDetail = new Dictionary<int, string>();
                        GetConstructionBaseInfoDetail(nRelateConstrCode, ref dicConstructionInfoDetail);

                        dicConstructionInfoDetail.TryGetValue((int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName, out strConstructionName);
                        // The name may be null when the detail has no name entry;
                        // AddConstructionString stores it anyway.
                        AddConstructionString(nRelateConstrCode, strConstructionName);
                        lstRowDataDetail.Add(rowData);
                    }
                    dicRowDataDetail.Add(nMainConstrCode, lstRowDataDetail);
                }

                this.m_lstRequestDataDetail.Add(dicRowDataDetail);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1)                     // メソッド名
                    , ex.Message);                                       // メッセージ
            }
        }

        #endregion

        /// <summary>
        /// 発注者名ツールチップ設定
        /// </summary>
        private void SetToolTipOrderersName()
        {
            try
            {
                // A new ToolTip is created on every call, and the tip shows the current orderer
                // text, so the text must be set before calling.
                this.m_ToolTip1 = new ToolTip();
                // AutoPopDelay is in milliseconds, so the tip stays visible for ten seconds.
                this.m_ToolTip1.AutoPopDelay = 10000;
                this.m_ToolTip1.SetToolTip(this.txtOrderer, this.txtOrderer.Text);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1)                     // メソッド名
                    , ex.Message);                                       // メッセージ
            }
        }

        #region データセット

        /// <summary>
        /// 請求情報を画面にセット
        /// </summary>
        private void SetRequestDispData()
        {
            try
            {
                // Reads the latest head by OrderNo; the data must already be loaded by
                // GetRequestDispData.
                RequestHead requestHeadItem = m_lstRequestHead[m_nMaxOrderNo - 1];
                this.txtOrderer.Text = requestHeadItem.OrderersName;    // 発注者名（※ヘッダーを使う）
                this.SetToolTipOrderersName();

                #region 書式設定

                // 編集権限があり請求書が作成されていない場合、更新対象回数の発注者名を編集可能にする
                if (m_bEdit && requestHeadItem.InvoiceNo == 0)
                {
                    // The orderer field only becomes writable here; nothing in this method makes
                    // it read-only again.
                    this.txtOrderer.ReadOnly = false;
                }

                #endregion

                this.lblReqOrder.Text = string.Format(s_CntTemplate, m_nMaxOrderNo); //  回数

                // 工事名称
                this.dgv1[(int)ColumnName1.ConstrName, (int)HeaderRowIndex.RequestMonth].Value = CommonMotions.cnvString(requestHeadItem.ReqConstructionName).Trim();
                #region 書式設定

                // 編集権限がある場合、工事名称を編集可能にする
                this.dgv1[(int)ColumnName1.ConstrName, (int)HeaderRowIndex.RequestMonth].ReadOnly = !(this.m_bEdit);
                #endregion
                //工事コード
                this.dgv1[(int)ColumnName1.ConstrCode, (int)HeaderRowIndex.RequestMonth].Value = this.m_ConstructionCode.ToString();

                // ヘッダーリストの要素数が増えていたらヘッダーを増やす
                int iCountAllColumn = (Enum.GetNames(typeof(ColumnName1)).Length) + (Enum.GetNames(typeof(ColumnName2)).Length) - 1;
                iCountAllColumn += m_nMaxOrderNo;
                // Headers are added only when there is more than one head and the grid is short of
                // columns; for three heads SetHeaderCountData is called with 2 and then 3.
                if (m_lstRequestHead.Count > 1 && dgv1.ColumnCount < iCountAllColumn)
                {
                    for (int iCountHeader = 0; iCountHeader < m_lstRequestHead.Count - 1; iCountHeader++)
                    {
                        SetHeaderCountData(iCountHeader + 2);
                    }
                }


                // 明細データ
                this.SetRequestDispDataBody();

                // 次回データ
                this.SetRequestDispDataOrder();

                // ヘッダーデータ
                this.SetRequestDispDataHead();

                // フッターデータ
                this.SetRequestDispDataFooter();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1)                     // メソッド名
                    , ex.Message);                                       // メッセージ
            }
        }

        #endregion

        #endregion
    }
}
