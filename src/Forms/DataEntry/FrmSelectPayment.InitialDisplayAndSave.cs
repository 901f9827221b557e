/*
 * Loads deposit records into the in-memory grid model m_depositOrderers and writes grid edits back
 * to the database. On load, CreateDipositList groups consecutive deposit rows by orderer division
 * and code. Each group either fills that orderer's existing body rows, adding rows when too few
 * are shown, or is appended as a new head, body and total block. On save, DataEntryProcess opens
 * five data-access objects, each with its own transaction. It deletes queued detail rows, inserts
 * or updates changed details and request heads, recalculates the construction ledger and rewrites
 * deposit totals, then commits all five. If any step fails, all five are rolled back.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Microsoft.VisualBasic;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmSelectPayment : Form
    {
        #region 初期表示
        /// <summary>
        /// 入金確認データ設定
        /// </summary>
        /// <param name="GetdepositDataList"></param>
        /// <param name="ReCleanList"></param>
        private void SetDepositData2DepositOrdererClass(List<DepositData> GetdepositDataList, List<KeyValuePair<DepositData, long>> ReCleanList)
        {
            //入金確認データ設定
            try
            {
                // Returning here matters because CreateDipositList reads element zero without
                // checking, and an empty list would reach its catch instead.
                if (GetdepositDataList.Count < 1)
                {
                    return;
                }

                //得意先リストの作成
                List<OrderData> NewOrderList = new List<OrderData>();
                // Each entry holds one orderer and the number of consecutive input rows for it.
                // The rows must arrive grouped by orderer, or one orderer yields several entries.
                CreateDipositList(GetdepositDataList, ref NewOrderList);

                int nStartIndex = -1;
                int nLastIndex = -1;

                foreach (OrderData CurCode in NewOrderList)
                {
                    nStartIndex = -1;
                    nLastIndex = -1;

                    //対象得意先を含む、発注者データの最初、最終行を取得する
                    GetOrdersRowIndex(CurCode.DivisionCode, CurCode.OrderCode, ref nStartIndex, ref nLastIndex);

                    // A start index of -1 means the grid has no KB 2 row for this orderer, so the
                    // whole block is appended below. Otherwise the shown run holds last − start +
                    // 1 rows. For example, start 5 and last 6 show 2 rows, so DataCount 4 triggers
                    // an insert before the rows are filled.
                    if (nStartIndex > -1)
                    {
                        //一覧に表示されている入金予定の発注者コードの明細数
                        if (nLastIndex - nStartIndex + 1 < CurCode.DataCount)
                        {
                            //入金データ用のレコードを追加
                            InsertRecOfDeposit(CurCode, nStartIndex, nLastIndex);
                        }

                        //gridに表示する入金データを更新
                        SetDipositRecData(GetdepositDataList, CurCode.DivisionCode, CurCode.OrderCode, ReCleanList);
                    }
                    else
                    {
                        //グリッドに表示に無い得意先のデータの場合は、
                        AddRecOfDeposit(CurCode, GetdepositDataList, ReCleanList);
                    }
                }
            }
            catch (Exception ex)
            {
                //システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 読み込み対象の得意先リスト作成
        /// </summary>
        /// <param name="depositDatas"></param>
        /// <param name="nTargetCode"></param>
        private void CreateDipositList(List<DepositData> depositDatas, ref List<OrderData> nTargetCode)
        {
            try
            {
                // The list is seeded with the first orderer at count 0, and the loop then visits
                // element zero again, so that entry ends at 1 for its first row. For example,
                // orderers A, A, B, A give (A,2), (B,1), (A,1), because only consecutive repeats
                // are merged.
                int[] OrderCode = new int[2];

                OrderCode[0] = depositDatas[0].OrderersDivision;
                OrderCode[1] = depositDatas[0].OrderersCode;
                nTargetCode.Add(new OrderData(OrderCode[0], OrderCode[1], 0));

                foreach (var x in depositDatas)
                {
                    //前の行と同じ発注者
                    if (OrderCode[0] == x.OrderersDivision && OrderCode[1] == x.OrderersCode)
                    {
                        int n = nTargetCode.Count - 1;
                        nTargetCode[n].DataCount++;
                    }
                    else
                    {
                        // A new run starts at count 1 because the current row belongs to it. The
                        // remembered pair then moves to this orderer so the next row compares
                        // against it.
                        nTargetCode.Add(new OrderData(x.OrderersDivision, x.OrderersCode, 1));
                        OrderCode[0] = x.OrderersDivision;
                        OrderCode[1] = x.OrderersCode;
                    }
                }
            }
            catch (Exception ex)
            {
                //システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 確認データの中を発注者コードで検索し、最初行と最終行を取得する
        /// </summary>
        /// <param name="DiviCode"></param>
        /// <param name="OrderCode"></param>
        /// <param name="nStartIndex"></param>
        /// <param name="nLastIndex"></param>
        private void GetOrdersRowIndex(int DiviCode, int OrderCode, ref int nStartIndex, ref int nLastIndex)
        {
            try
            {
                //得意先に該当する最初の行と最後の行を取得する
                nStartIndex = -1;
                nLastIndex = -1;

                //得意先が表示されているかの確認
                //得意先データを追加する必要があるかの確認
                int nCurIndex = -1;
                // nCurIndex tracks the list position because foreach gives no index. It starts at
                // -1 so the first pass makes it 0.
                foreach (var x in m_depositOrderers)
                {
                    nCurIndex++;

                    // Only the first row with the same division, the same code and KB 2 opens the
                    // run. Rows of other kinds for the same orderer are passed over.
                    if (x.OrderersDivision == DiviCode && x.OrderersCode == OrderCode && x.KB == 2)
                    {
                        nStartIndex = nCurIndex;
                        nLastIndex = nStartIndex;

                        // The run is extended while the following rows keep KB 2. Codes are not
                        // compared here, so the run ends at the first row of any other kind or at
                        // the end of the list.
                        for (int j = nStartIndex + 1; j < m_depositOrderers.Count; j++)
                        {
                            if (m_depositOrderers[j].KB != 2)
                            {
                                break;
                            }
                            else
                            {
                                nLastIndex = j;
                            }
                        }
                        // Stopping here means only the first matching run is reported. If nothing
                        // matches, both indexes stay at -1, the caller's "not shown" signal.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                //システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// グリッドに表示に無い発注者のデータを追加する
        /// </summary>
        /// <param name="CurCode"></param>
        /// <param name="GetdepositDataList"></param>
        /// <param name="ReCleanList"></param>
        private void AddRecOfDeposit(OrderData CurCode, List<DepositData> GetdepositDataList, List<KeyValuePair<DepositData, long>> ReCleanList)
        {
            // Created before the try so the finally block can close it even when the lookup or row
            // building throws.
            IOMOrderers ioOrderers = new IOMOrderers();
            try
            {
                // A group with no rows adds nothing, not even a head or total row.
                if (CurCode.DataCount < 1)
                {
                    return;
                }

                //グリッドに表示に無い発注者のデータを追加する
                StringBuilder pk = new StringBuilder();
                pk.Append(ioOrderers.CreatePrimarykeyString(CurCode.DivisionCode, CurCode.OrderCode));
                List<OrderersMaster> ordersDatas = new List<OrderersMaster>();
                string OrdersName = string.Empty;
                // If the select fails or returns no master row, the name stays empty and the rows
                // are still added.
                if (ioOrderers.SelectAction(pk.ToString(), ref ordersDatas, true))
                {
                    if (ordersDatas.Count > 0)
                    {
                        // The two name parts are joined with a full-width space.
                        OrdersName = string.Format("{0}　{1}", ordersDatas[0].OrderersName1, ordersDatas[0].OrderersName2);
                    }
                }

                //指定した発注者の順序を入金日順に並び替えます
                List<DepositData> DBAccessDepositInfo = GetdepositDataList.Where(x => x.OrderersDivision == CurCode.DivisionCode && x.OrderersCode == CurCode.OrderCode)
                                                            .OrderBy(y => y.TargetDate).OrderBy(y => y.SeqNo).ToList();
                //指定した発注者の順序を入金日順に並び替えます
                List<KeyValuePair<DepositData, long>> ReseCleanedDatas = ReCleanList.Where(x => x.Key.OrderersDivision == CurCode.DivisionCode && x.Key.OrderersCode == CurCode.OrderCode)
                                                        .OrderBy(y => y.Key.TargetDate).OrderBy(y => y.Key.SeqNo).ToList();

                // Both filtered lists use the same filter and ordering, so index i pairs each
                // deposit with its long value from ReCleanList. LINQ OrderBy is stable and a
                // second OrderBy replaces the first key, so each list ends up ordered by SeqNo,
                // with TargetDate order kept only among equal SeqNo.
                DepositOrderer srcData1 = new DepositOrderer();
                SetDepositOrdererNewData((int)DataKbn.ContractHead, CurCode, OrdersName, ref srcData1);
                m_depositOrderers.Add(srcData1);

                // One body row is built per counted deposit, indexing both lists by i. If either
                // list holds fewer than DataCount entries, the exception is logged and the head
                // and body rows already added stay in m_depositOrderers.
                for (int i = 0; i < CurCode.DataCount; i++)
                {
                    DepositOrderer srcData2 = new DepositOrderer();
                    SetDepositOrdererNewData((int)DataKbn.DataBody, CurCode, OrdersName, ref srcData2, DBAccessDepositInfo[i], ReseCleanedDatas[i].Value);
                    m_depositOrderers.Add(srcData2);
                }

                // The total row closes the block, giving one head, DataCount body rows and one
                // total per new orderer.
                DepositOrderer srcData3 = new DepositOrderer();
                SetDepositOrdererNewData((int)DataKbn.Total, CurCode, OrdersName, ref srcData3);
                m_depositOrderers.Add(srcData3);
            }
            catch (Exception ex)
            {
                //システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ioOrderers.close();
                ioOrderers = null;
            }
        }

        /// <summary>
        /// 新規グリッドデータの設定
        /// </summary>
        /// <param name="Datakbn"></param>
        /// <param name="CurCode"></param>
        /// <param name="OrdersName"></param>
        /// <param name="deposit"></param>
        /// <param name="indata"></param>
        /// <param name="Recleaned"></param>
        private void SetDepositOrdererNewData(int Datakbn, OrderData CurCode, string OrdersName, ref DepositOrderer deposit, DepositData indata = null, long Recleaned = 0)
        {
            try
            {
                //区分
                deposit.KB = Datakbn;
                // Every row, whatever its kind, takes the currently selected target month.
                deposit.RequestMonth = m_Select_TargetDate;

                //発注者名
                deposit.OrderersDivision = CurCode.DivisionCode;
                deposit.OrderersCode = CurCode.OrderCode;
                deposit.OrderersName = OrdersName;

                //看板用
                deposit.No = 0;

                // 入金データ
                Deposit srcDeposit = new Deposit();
                // Only body rows pass indata, so head and total rows leave Deposits empty and
                // carry only the Request and DepositDetail added below.
                if (indata != null)
                {
                    srcDeposit.DepositMonth = indata.TargetDate;
                    srcDeposit.SeqNo = indata.SeqNo;
                    // The date is stored as text formatted yyyy/MM/dd, matching the format
                    // SetDipositRecData writes.
                    srcDeposit.DepositDate = indata.DepositDate.ToString("yyyy/MM/dd");
                    srcDeposit.DepositAmountCash = indata.DepositAmountCash;
                    srcDeposit.DepositAmountBill = indata.DepositAmountBill;

                    srcDeposit.Fees = indata.Fees;
                    srcDeposit.OtherAdjustments = indata.OtherAdjustments;
                    srcDeposit.CnstrPrice = indata.CnstrPrice;
                    // The _Prev fields start equal to the loaded values, so right after loading,
                    // current and previous values match.
                    srcDeposit.Fees_Prev = indata.Fees;
                    srcDeposit.OtherAdjustments_Prev = indata.OtherAdjustments;
                    srcDeposit.CnstrPrice_Prev = indata.CnstrPrice;

                    // RemainingValue_Prev takes the long paired with this deposit in ReCleanList.
                    // It stays 0 for head and total rows.
                    srcDeposit.RemainingValue_Prev = Recleaned;
                    srcDeposit.Note = indata.Note;

                    deposit.Deposits.Add(srcDeposit);
                }

                // 請求データ
                Request srcRequest = new Request();
                // Every row gets exactly one Request and one DepositDetail, so the Requests[0] and
                // DepositDetails[0] reads in DataEntryProcess and GetTatgetDetailcount find an
                // element.
                deposit.Requests.Add(srcRequest);

                // 入金明細データ
                DepositDetail srcPoDetail = new DepositDetail();
                deposit.DepositDetails.Add(srcPoDetail);
            }
            catch (Exception ex)
            {
                //システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 得意先に行数追加
        /// </summary>
        /// <param name="CurCode"></param>
        /// <param name="nStartIndex"></param>
        /// <param name="nLastIndex"></param>
        private void InsertRecOfDeposit(OrderData CurCode, int nStartIndex, int nLastIndex)
        {
            try
            {
                //行番号
                int nInsertCount = CurCode.DataCount - (nLastIndex - (nStartIndex - 1));
                // The count is DataCount minus the shown run length. For example, start 5, last 6
                // and DataCount 4 give 4 − (6 − 4) = 2 new rows. Zero or fewer means the run is
                // already large enough.
                if (nInsertCount < 1)
                {
                    return;
                }

                for (int i = 0; i < nInsertCount; i++)
                {
                    DepositOrderer srcData2 = new DepositOrderer();
                    SetDepositOrdererCopyData(ref srcData2, nStartIndex);
                    // Rows go directly after the run at last + 1, last + 2 and so on. This keeps
                    // them contiguous with KB-2 rows, so later scans see one run.
                    m_depositOrderers.Insert(nLastIndex + 1 + i, srcData2);
                }
            }
            catch (Exception ex)
            {
                //システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// グリッドコピーデータの設定
        /// </summary>
        /// <param name="deposit"></param>
        /// <param name="SourceIndex"></param>
        private void SetDepositOrdererCopyData(ref DepositOrderer deposit, int SourceIndex)
        {
            try
            {
                //区分
                deposit.KB = (int)DataKbn.DataBody;
                // The copy is always a body row. Only the orderer codes and name come from the
                // source row, so the row stays empty until SetDipositRecData fills it.
                deposit.RequestMonth = m_Select_TargetDate;

                //発注者名
                deposit.OrderersCode = m_depositOrderers[SourceIndex].OrderersCode;
                deposit.OrderersDivision = m_depositOrderers[SourceIndex].OrderersDivision;
                deposit.OrderersName = m_depositOrderers[SourceIndex].OrderersName;

                //入金データ
                Deposit vw_Deposit = new Deposit();
                // One empty Deposit, Request and DepositDetail are added so that SetDipositRecData
                // and the save logic can address index 0.
                deposit.Deposits.Add(vw_Deposit);

                //請求データ
                Request vw_Request = new Request();
                deposit.Requests.Add(vw_Request);

                //入金明細データ
                DepositDetail vw_PoDetail = new DepositDetail();
                deposit.DepositDetails.Add(vw_PoDetail);
            }
            catch (Exception ex)
            {
                //システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 入金データセット
        /// </summary>
        /// <param name="GetdepositDataList"></param>
        /// <param name="DivisionCode"></param>
        /// <param name="OrderCode"></param>
        /// <param name="ReCleanList"></param>
        private void SetDipositRecData(List<DepositData> GetdepositDataList, int DivisionCode, int OrderCode, List<KeyValuePair<DepositData, long>> ReCleanList)
        {
            try
            {
                //入金データ
                List<DepositOrderer> DepositDatas = m_depositOrderers.Where(x => x.OrderersDivision == DivisionCode && x.OrderersCode == OrderCode && x.KB == (int)DataKbn.DataBody).ToList();
                // Every body row of the orderer is blanked first. Rows left over once the deposit
                // data runs out then show empty values instead of stale ones. This needs each body
                // row to hold at least one Deposit, which the builders here provide.
                foreach (var y in DepositDatas)
                {
                    y.Deposits[0].DepositMonth = 0;
                    y.Deposits[0].SeqNo = 0;
                    y.Deposits[0].DepositDate = string.Empty;
                    y.Deposits[0].DepositAmountCash = 0;
                    y.Deposits[0].DepositAmountBill = 0;

                    y.Deposits[0].Fees = 0;
                    y.Deposits[0].OtherAdjustments = 0;
                    y.Deposits[0].CnstrPrice = 0;
                    y.Deposits[0].Fees_Prev = 0;
                    y.Deposits[0].OtherAdjustments_Prev = 0;
                    y.Deposits[0].CnstrPrice_Prev = 0;

                    y.Deposits[0].RemainingValue_Prev = 0;
                    y.Deposits[0].Note = string.Empty;
                }

                // Because the second OrderByDescending replaces the first key, rows end up newest
                // DepositDate first, with TargetDate descending only among equal dates. The
                // ReCleanList copy is sorted the same way so index n pairs the same deposit with
                // its value.
                List<DepositData> DBAccessDepositInfo = GetdepositDataList.Where(x => x.OrderersDivision == DivisionCode && x.OrderersCode == OrderCode)
                                                                                .OrderByDescending(y => y.TargetDate)
                                                                                .OrderByDescending(y => y.DepositDate).ToList();
                List<KeyValuePair<DepositData, long>> ReSeCleanedDatas = ReCleanList.Where(x => x.Key.OrderersDivision == DivisionCode && x.Key.OrderersCode == OrderCode)
                                                                                .OrderByDescending(y => y.Key.TargetDate)
                                                                                .OrderByDescending(y => y.Key.DepositDate).ToList();
                int nIndex = 0;

                foreach (var z in DepositDatas)
                {
                    // Stops once the deposit data is used up. Any further body rows keep the blank
                    // values set above.
                    if (DBAccessDepositInfo.Count <= nIndex)
                    {
                        break;
                    }

                    //新しい日付で上書きしていく。データは新しい日付から上から順に表示されているので
                    DepositData DBAccessDeposit = DBAccessDepositInfo[nIndex];
                    // This assumes ReSeCleanedDatas is at least as long as DBAccessDepositInfo. If
                    // it is shorter, the exception is logged and the rows filled so far keep their
                    // values.
                    KeyValuePair<DepositData, long> RecleanedData = ReSeCleanedDatas[nIndex];

                    z.Deposits[0].DepositMonth = DBAccessDeposit.TargetDate;
                    z.Deposits[0].SeqNo = DBAccessDeposit.SeqNo;
                    z.Deposits[0].DepositDate = DBAccessDeposit.DepositDate.ToString("yyyy/MM/dd");
                    z.Deposits[0].DepositAmountCash = DBAccessDeposit.DepositAmountCash;
                    z.Deposits[0].DepositAmountBill = DBAccessDeposit.DepositAmountBill;
                    z.Deposits[0].Fees = DBAccessDeposit.Fees;
                    z.Deposits[0].OtherAdjustments = DBAccessDeposit.OtherAdjustments;
                    z.Deposits[0].CnstrPrice = DBAccessDeposit.CnstrPrice;
                    z.Deposits[0].Fees_Prev = DBAccessDeposit.Fees;
                    z.Deposits[0].OtherAdjustments_Prev = DBAccessDeposit.OtherAdjustments;
                    z.Deposits[0].CnstrPrice_Prev = DBAccessDeposit.CnstrPrice;
                    z.Deposits[0].RemainingValue_Prev = RecleanedData.Value;
                    z.Deposits[0].Note = DBAccessDeposit.Note;
                    nIndex++;
                }
            }
            catch (Exception ex)
            {
                //システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region データ登録
        /// <summary>
        /// データ登録
        /// </summary>
        private void DataEntryProcess()
        {
            // All five access objects are created before the try so the finally block can close
            // each one on every path, including the early return.
            IODepositDataDetail ioDepositDataDetail = new IODepositDataDetail();
            IODepositData ioDepositData = new IODepositData();
            IORequestHead ioRequestHead = new IORequestHead();
            IOConstructionLedger ioConstructionLedger = new IOConstructionLedger();
            IOConstructionLedgerExcute ioConstructionLedgerExcute = new IOConstructionLedgerExcute();
            string sMessage = string.Empty;

            try
            {
                ResetTargetDate();
                //表示中のデータを登録します。
                if (MessageBox.Show("表示中のデータを登録します。", "登録確認",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    // Declining the confirmation ends here with nothing written. The finally block
                    // still closes the objects and hides the progress bar.
                    return;
                }

                // エラー色復元処理
                UnsetErrorDisp();

                // 処理中バー表示
                DisplayProgress(true);

                // 売上件数設定
                DataProgressBar.Maximum = m_depositOrderers.Count * 3;

                // 削除レコード要素存在チェック
                ioDepositDataDetail.connect();
                // Each access object opens its own connection and transaction. Writes through one
                // are not visible to the others' transactions, and each is committed separately
                // below.
                ioDepositDataDetail.beginTran();
                ioDepositData.connect();
                ioDepositData.beginTran();
                ioRequestHead.connect();
                ioRequestHead.beginTran();
                ioConstructionLedger.connect();
                ioConstructionLedger.beginTran();
                ioConstructionLedgerExcute.connect();
                ioConstructionLedgerExcute.beginTran();

                StringBuilder where = new StringBuilder();
                // Despite its name, this holds the construction code last sent to
                // CalcOrderToLedger. It starts at 0, which no positive code matches.
                int OldCnstrPrice = 0;

                foreach (DataDetaiKey cur in m_DeleteDetailList)
                {
                    // Only queued deletions with an order number of 1 or more are removed. Each
                    // removal is followed by a request-head update for the same request and month.
                    if (cur.OrderNo >= 1)
                    {
                        where.Clear();
                        where.Append(ioDepositDataDetail.CreatePrimarykeyString(cur.OrderersDivision, cur.OrderersCode, cur.TargetDate, cur.RequestNo, cur.OrderNo));
                        //目録明細データ：削除
                        ioDepositDataDetail.DeleteAction(where.ToString(), false);
                        //請求データ：更新
                        UpdateRequestHead(ioDepositDataDetail, ioRequestHead, cur.RequestNo, false, cur.TargetDate, cur.OrderNo);

                        // The bar moves one step per processed deletion and one per grid row,
                        // within a maximum of three times the row count.
                        DataProgressBar.Value++;
                    }
                }

                // ColValue holds fees, other adjustments, construction price and remaining
                // clearing. KeyValue holds the four deposit key parts, both for the UPDATE built
                // below.
                long[] ColValue = new long[4];
                int[] KeyValue = new int[4];
                List<DepositDataDetail> InputData4Check = new List<DepositDataDetail>();

                // 入金明細登録
                foreach (DepositOrderer cur in m_depositOrderers)
                {
                    //発注者データを行粒度で入金明細に。
                    DataProgressBar.Value++;

                    // Only body rows with non-zero orderer codes are saved. Head and total rows
                    // fall through after their progress step.
                    if (cur.OrderersDivision != 0 && cur.OrderersCode != 0 && cur.KB == (int)DataKbn.DataBody)
                    {
                        bool bDetailUpdated = false;
                        //ここから明細変更
                        foreach (DepositDetail Curdetai in cur.DepositDetails)
                        {
                            //入金明細
                            if (Curdetai.Added || Curdetai.Editted || Curdetai.Deleted)
                            {
                                // The key check reads the row's first detail, not Curdetai, so one
                                // invalid first detail skips every detail of the row.
                                if (cur.DepositDetails[0].RequestNo >= 1 && cur.DepositDetails[0].OrderNo >= 1
                                    && cur.DepositDetails[0].DepositMonth >= 1 && cur.DepositDetails[0].SeqNo >= 1)
                                {
                                    DepositDataDetail InputData = new DepositDataDetail();
                                    // InputData is built from the row as a whole and not from
                                    // Curdetai. Only Curdetai.RequestNo is taken from the detail,
                                    // and only for the key.
                                    SetEntryDataDepositDetail(cur, ref InputData);

                                    // 主キー取得
                                    where.Clear();
                                    //請求番号
                                    where.Append(ioDepositDataDetail.CreatePrimarykeyString(InputData.OrderersDivision, InputData.OrderersCode, InputData.TargetDate, Curdetai.RequestNo, InputData.OrderNo));
                                    InputData4Check.Clear();

                                    // If the select itself fails, the detail is skipped without an
                                    // error and bDetailUpdated stays unchanged.
                                    if (ioDepositDataDetail.SelectAction(where.ToString(), ref InputData4Check, false) == true)
                                    {
                                        //INSERT/UPDATEの動作の判定
                                        bool bInsert = false;

                                        // No existing record under the key means insert. Any
                                        // existing record means update under the same key string.
                                        if (InputData4Check.Count < 1)
                                        {
                                            bInsert = true;
                                        }

                                        if (bInsert)
                                        {
                                            //請求明細データ：登録
                                            if (ioDepositDataDetail.InsertAction(InputData, false) == false)
                                            {
                                                sMessage = "入金明細データ登録エラー";
                                                // The throw only moves control to the catch, which
                                                // rolls back all five transactions and shows
                                                // sMessage.
                                                throw (new Exception());
                                            }
                                        }
                                        else
                                        {
                                            //請求明細データ：更新
                                            if (ioDepositDataDetail.UpdateAction(where.ToString(), InputData, false) == false)
                                            {
                                                sMessage = "入金明細データ更新エラー";
                                                throw (new Exception());
                                            }
                                        }

                                        // Only the detail with order number 1 triggers the
                                        // request-head update, so a request is recalculated once
                                        // and not once per detail.
                                        if (Curdetai.OrderNo == 1)
                                        {
                                            //請求データ：更新
                                            if (UpdateRequestHead(ioDepositDataDetail, ioRequestHead, Curdetai.RequestNo, true, 0, 0) == false)
                                            {
                                                sMessage = "請求データ更新エラー";
                                                throw (new Exception());
                                            }
                                        }

                                        bDetailUpdated = true;
                                    }
                                }
                            }
                        }

                        //発注者データが変化した時ここから工事台帳を更新
                        if (bDetailUpdated && cur.Requests[0].ConstructionCode > 0 && OldCnstrPrice != cur.Requests[0].ConstructionCode)
                        {
                            // The ledger is recalculated when a saved row's construction code
                            // differs from the previous one. For example, consecutive codes 10, 10
                            // and 20 recalculate 10 once, then 20. The sequence 10, 20, 10
                            // recalculates 10 twice.
                            OldCnstrPrice = cur.Requests[0].ConstructionCode;
                            //残差再更新
                            CalcOrderToLedger(ioConstructionLedger, ioConstructionLedgerExcute, OldCnstrPrice);
                        }


                        // The skip test combines GetTatgetDetailcount, which counts this orderer's
                        // rows flagged for this deposit, with the queued deletions. A deposit with
                        // neither is left untouched.
                        foreach (Deposit curDeposit in cur.Deposits)
                        {
                            //入金データ
                            //入金件数が０件の発注者に対しては、過去年月の明細が削除
                            //された時点で、入金データのレコード自体が削除されているの
                            //で、カウントが０件になった時点で、入金データは更新の対象外
                            //とする。
                            if (GetTatgetDetailcount(cur.OrderersDivision, cur.OrderersCode, curDeposit.DepositMonth, curDeposit.SeqNo) < 1
                                && m_DeleteDetailList.Where(x => x.OrderersDivision == cur.OrderersDivision && x.OrderersCode == cur.OrderersCode && x.DepositMonth == cur.Deposits[0].DepositMonth
                                && x.SeqNo == curDeposit.SeqNo).Count() < 1)
                            {
                                continue;
                            }

                            // 主キー取得
                            Array.Clear(KeyValue, 0, KeyValue.Length);

                            KeyValue[0] = cur.OrderersDivision;
                            KeyValue[1] = cur.OrderersCode;
                            KeyValue[2] = curDeposit.DepositMonth;
                            KeyValue[3] = curDeposit.SeqNo;

                            // A zero in any key part leaves the key incomplete, so the deposit is
                            // skipped instead of updated.
                            if (KeyValue[0] == 0 || KeyValue[1] == 0 || KeyValue[2] == 0 || KeyValue[3] == 0)
                            {
                                continue;
                            }

                            //請求番号を特定しておいて、文字をアペンドして入金データを更新する
                            Array.Clear(ColValue, 0, ColValue.Length);
                            ColValue[0] = curDeposit.Fees;
                            ColValue[1] = curDeposit.OtherAdjustments;
                            ColValue[2] = curDeposit.CnstrPrice;

                            // The grid row is found by matching its No column to this row's No.
                            // First throws when none matches, and that exception rolls back
                            // everything with an empty message, since sMessage was never set.
                            var Orderers_Data = dgvMaster.Rows.Cast<DataGridViewRow>().Where(x => ProcessManagement.Common.CommonMotions.cnvInt(x.Cells[(int)DispColumn.No].Value) == cur.No).First();

                            ColValue[3] = ProcessManagement.Common.CommonMotions.cnvInt(Orderers_Data.Cells[(int)DispColumn.CalcDeposit].Value);
                            // Remaining amounts from −1 to 1 are stored as 0. For example, 1
                            // becomes 0, while 2 and −2 are kept.
                            if (-1 <= ColValue[3] && ColValue[3] <= 1)
                            {
                                ColValue[3] = 0;
                            }

                            // The stored deposit amount is the sum of cash, bill, fees, other
                            // adjustments and construction price. For example, 1000 + 500 + 10 + 0
                            // + 0 gives 1510.
                            long DepositValue = curDeposit.DepositAmountCash + curDeposit.DepositAmountBill + curDeposit.Fees + curDeposit.OtherAdjustments + curDeposit.CnstrPrice;

                            where.Clear();
                            where.Append("UPDATE DepositData");
                            where.AppendFormat(" SET DEPOSITAMOUNT = {0}", DepositValue);
                            where.AppendFormat(", Fees = {0}", ColValue[0]);
                            where.AppendFormat(", OtherAdjustments = {0}", ColValue[1]);
                            where.AppendFormat(", CnstrPrice = {0}", ColValue[2]);
                            where.AppendFormat(", RemainingClearing = {0}", ColValue[3]);
                            where.Append(", UpdateDate = NOW()");
                            where.Append(ioDepositData.CreatePrimarykeyString(KeyValue[0], KeyValue[1], KeyValue[2], KeyValue[3]));

                            // The statement text is run as built. The primary-key string from
                            // ioDepositData is appended to select the record.
                            if (ioDepositData.ExecuteNonQuery(where.ToString(), false) == false)
                            {
                                sMessage = "入金データ更新エラー";
                                throw (new Exception());
                            }
                        }   //End For Each curDeposit
                    }
                }   //End For Each cur

                // Commits run in this order, one per access object. Reaching here means no write
                // above reported failure.
                ioDepositDataDetail.commit();
                ioDepositData.commit();
                ioRequestHead.commit();
                ioConstructionLedger.commit();
                ioConstructionLedgerExcute.commit();

                DisplayProgress(false);
                //入金確認リスト
                ProcessManagement.Common.CommonMotions.EntryEndMessage("入金確認");

            }
            catch (Exception ex)
            {
                // Every transaction is rolled back, including those whose begin was never reached
                // when the failure came early. The message is whatever sMessage held at the throw.
                ioDepositDataDetail.rollback();
                ioDepositData.rollback();
                ioRequestHead.rollback();
                ioConstructionLedger.rollback();
                ioConstructionLedgerExcute.rollback();

                //システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                //登録に失敗したため、処理を中止しました。
                MessageBox.Show(sMessage, "登録エラー",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Each object is closed and its reference cleared whether the save committed,
                // failed or was cancelled.
                ioDepositDataDetail.close();
                ioDepositDataDetail = null;
                ioDepositData.close();
                ioDepositData = null;
                ioRequestHead.close();
                ioRequestHead = null;
                ioConstructionLedger.close();
                ioConstructionLedger = null;
                ioConstructionLedgerExcute.close();
                ioConstructionLedgerExcute = null;

                // Hidden again here because the early return and the error path skip the call
                // after the commits.
                DisplayProgress(false);
            }
        }

        /// <summary>
        /// 入金対象明細数取得
        /// </summary>
        /// <param name="OrderersDivision"></param>
        /// <param name="OrderersCode"></param>
        /// <param name="DepositMonth"></param>
        /// <param name="SeqNo"></param>
        /// <returns></returns>
        private int GetTatgetDetailcount(int OrderersDivision, int OrderersCode, int DepositMonth, int SeqNo)
        {
            try
            {
                // All rows of the orderer are considered here, heads and totals included. Those
                // rows carry one empty DepositDetail, so they only count if their month and
                // sequence happen to match.
                List<DepositOrderer> curdetails = m_depositOrderers.Where(x => x.OrderersDivision == OrderersDivision && x.OrderersCode == OrderersCode).ToList();
                int cnt = 0;

                foreach (var x in curdetails)
                {
                    // Only the first detail of each row is compared, on deposit month and sequence
                    // number.
                    if (x.DepositDetails.Count >= 1 && x.DepositDetails[0].DepositMonth == DepositMonth && x.DepositDetails[0].SeqNo == SeqNo)
                    {
                        //入金データの明細が追加、編集、削除のいずれかの場合、明細件数に数える。
                        if (x.DepositDetails[0].Added || x.DepositDetails[0].Editted || x.DepositDetails[0].Deleted)
                        {
                            cnt++;
                        }
                    }
                }
                return cnt;
            }
            catch (Exception ex)
            {
                //システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // On error the count is 0. For a deposit with no matching queued deletion, this
                // makes the save loop skip it.
                return 0;
            }
        }
        #endregion
    }
}
