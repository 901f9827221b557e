/*
 * Attaches a deposit chosen in the FrmEntryDeposit dialog to request rows of the payment grid, and
 * computes the month totals shown on the form. SelectDeposit is the entry point: it either
 * rewrites the clicked row's first deposit detail, or, when appending, fills a blank sibling row
 * (EditExistsRow) or inserts a new one (CreateNewRow, CreateRowGridOrArray, SetDepositDetailCopy).
 * SetFirstDepositData copies adjustment amounts when a deposit is used for the first time among
 * the orderer's rows. The code indexes m_depositOrderers and dgvMaster.Rows with the same row
 * number, so the list insert in CreateRowGridOrArray is matched by a grid insert at the same
 * index. The SumCalc methods build aggregate SQL and return the reader rows, which TotalCount
 * turns into label text, and most methods log exceptions instead of rethrowing.
 */
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace ProcessManagement.Forms.DataEntry
{
	public partial class FrmSelectPayment : Form
	{
		/// <summary>
		/// 手形入金データ選択処理
		/// </summary>
		/// <param name="nOrderesDivision">注文者区分</param>
		/// <param name="nOrderesCode">注文者コード</param>
		/// <param name="TargetMonth">対象月</param>
		/// <param name="rowIndex">グリッド行番号</param>
		private void SelectDeposit(int nOrderesDivision, int nOrderesCode, int TargetMonth, int rowIndex, bool bAppend)
		{
			// The dialog is created before the try so that the finally block disposes it on every
			// path, including the Cancel return.
			Forms.DataEntry.Request.FrmEntryDeposit depositFormView = new Forms.DataEntry.Request.FrmEntryDeposit();
			try
			{
				// 入金詳細を初期化
				DepositData depositdata = new DepositData();
				depositdata.OrderersDivision = nOrderesDivision;
				depositdata.OrderersCode = nOrderesCode;
				// 入金対象月/入金No
				depositdata.TargetDate = TargetMonth;
				depositFormView.depositdata = depositdata;
				depositFormView.EntryFlg = false; // 編集モードで開く

				// The list entry is taken at the grid row index, so the list must line up with the
				// grid; later steps read its first request and first deposit detail.
				DepositOrderer depositOrderer = m_depositOrderers[rowIndex];

				// Cancel returns with nothing changed.
				if (depositFormView.ShowDialog() == DialogResult.Cancel)
				{
					return;
				}

				// 入金No
				int nSelTargetMonth = depositFormView.DepTrgetMonth;
				// The chosen deposit is identified by its month and sequence number, and every
				// later match compares this pair.
				int nSelSeqNo       = depositFormView.DepositSeqNo;

				DataGridView dgv = this.dgvMaster;

				// 既に同じ入金を使った新規レコードが存在する場合
				if (m_depositOrderers.Where(x => x.KB == 2 && x.OrderersDivision == nOrderesDivision && x.OrderersCode == nOrderesCode && x.DepositDetails[0].RequestNo == depositOrderer.Requests[0].RequestNo && x.DepositDetails[0].DepositMonth == nSelTargetMonth && x.DepositDetails[0].SeqNo == nSelSeqNo && !x.DepositDetails[0].Deleted).ToList().Count > 0)
				{
					// Reached when a kind-2 row of the same orderer already carries this request
					// number and this month/seq in a detail not flagged Deleted; choosing seq 3
					// twice for request 12 stops here, while the same deposit under request 13
					// passes.
					MessageBox.Show("同じ請求内では重複した入金を選択できません。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				// 選択した入金が対象になっていない請求を既に使っているか
				List<DepositOrderer> upds = m_depositOrderers.Where(x => x.KB == 2 && x.OrderersDivision == nOrderesDivision && x.OrderersCode == nOrderesCode && x.DepositDetails[0].DepositMonth == nSelTargetMonth && x.DepositDetails[0].SeqNo == nSelSeqNo).ToList();
				// bFristSet is true only when no kind-2 row of this orderer, for any request and
				// including deleted details, uses this month/seq yet; it decides whether
				// SetFirstDepositData copies amounts into the row being filled.
				bool bFristSet = false;
				if (upds.Count < 1)
				{
					bFristSet = true;
				}
				// These stay 0 unless the clicked row is re-pointed from a deposit it already
				// held; they let the old deposit's difference line be recomputed later.
				int nDepositPrev = 0;
				int nSeqNoPrev = 0;

				// 次行を編集対象にするか新規行に追加するか
				if (bAppend)
				{
					int nNextIndex = rowIndex + 1;
					// nNextIndex exceeds RowCount only when rowIndex is at or past RowCount; for
					// the last row (index 9 of 10 rows) 10 is not greater than 10, so the sibling
					// search below runs.
					if (nNextIndex > dgv.RowCount)
					{
						// グリッドに行が存在しない場合→新規行
						CreateNewRow(nSelTargetMonth, nSelSeqNo, rowIndex, depositOrderer, bFristSet);
					}
					else
					{
						// 次に存在する同じ注文者の同じ親番号の行を探す
						DataGridViewRow drv = dgv.Rows.Cast<DataGridViewRow>()
							.Where(x =>
							CommonMotions.cnvInt(x.Cells[0].Value) == 2 &&
							CommonMotions.cnvInt(x.Cells[2].Value) == depositOrderer.OrderersDivision &&
							CommonMotions.cnvInt(x.Cells[3].Value) == depositOrderer.OrderersCode &&
							CommonMotions.cnvInt(x.Cells[16].Value) == depositOrderer.DepositDetails[0].RequestNo).OrderByDescending(y => CommonMotions.cnvInt(y.Cells[6].Value)).First();

						// drv is the kind-2 row of the same orderer and request number (cell 16)
						// with the highest No in cell 6; First throws if there is none, and the
						// outer catch logs it. The row after it is the candidate slot.
						nNextIndex = drv.Index + 1;
						// The slot is reused only when it is a kind-2 row with no request number
						// in cell 16 and nothing above zero in cell 27; otherwise a new row is
						// inserted after the last sibling.
						if (CommonMotions.cnvInt(dgv.Rows[nNextIndex].Cells[0].Value) == 2 &&
							CommonMotions.cnvInt(dgv.Rows[nNextIndex].Cells[16].Value) < 1 &&
							CommonMotions.cnvInt(dgv.Rows[nNextIndex].Cells[27].Value) < 1)
						{
							// 兄弟の次行が存在して空白なら上書き
							// 存在しなければ行追加
							DepositOrderer ExistsDeposit = m_depositOrderers[nNextIndex];
							// The list entry is filled first and the grid row redrawn from it
							// after, so this order must be kept.
							EditExistsRow(ExistsDeposit, nSelTargetMonth, nSelSeqNo, rowIndex, nNextIndex, bFristSet);
							UpdateDepositOrdererRows(ExistsDeposit, nNextIndex);
						}
						else
						{
							// 新規行
							CreateNewRow(nSelTargetMonth, nSelSeqNo, rowIndex, depositOrderer, bFristSet);
						}

					}
				}
				else
				{
					// The non-append path edits the clicked row's own first detail in place.
					DepositDetail ddtl = depositOrderer.DepositDetails[0];
					if (ddtl.SeqNo > 0 || ddtl.DepositAmount > 0)
					{
						// A detail that already has a sequence number or an amount held a deposit,
						// so it is flagged edited and its old month/seq are kept; an empty detail
						// is flagged added instead.
						ddtl.Editted = true;
						nDepositPrev = ddtl.DepositMonth;
						nSeqNoPrev   = ddtl.SeqNo;
					}
					else
					{
						ddtl.Added = true;
					}

					// 現在グリッド上にある行を編集する処理（同じ画面で手形入金を修正・再選択した場合）
					ddtl.RequestNo = depositOrderer.Requests[0].RequestNo;
					ddtl.OrderNo = depositOrderer.Requests[0].OrderNo;
					// Overwritten only after the old month/seq were saved above.
					ddtl.DepositMonth = nSelTargetMonth;
					ddtl.SeqNo = nSelSeqNo;

					if (bFristSet)
					{
						// Runs after the detail fields are set; it writes only CnstrPrice, Fees
						// and OtherAdjustments of the first detail.
						SetFirstDepositData(depositOrderer.OrderersDivision, depositOrderer.OrderersCode, nSelTargetMonth, nSelSeqNo, ref depositOrderer);
					}

					// Replaces grid row rowIndex with one drawn from the updated entry.
					UpdateDepositOrdererRows(depositOrderer, rowIndex);
				}

				// 金額を編集可能にする
				for (int i = 30; i < 38; i++)
				{
					// Opens columns 30 to 37 (eight cells) of the clicked row for editing; on the
					// append path this is still the clicked row, not the added one.
					dgvMaster.Rows[rowIndex].Cells[i].ReadOnly = false;
				}

				// 子番号を振り直す
				ReNumberDetailOrderNo(nOrderesDivision, nOrderesCode, depositOrderer.DepositDetails[0].RequestNo);

				// 兄弟行の入金を更新
				int nBrother = depositOrderer.DepositDetails[0].RequestNo;
				// A request number of 0 or less means the row has no request group, so there are
				// no siblings to align.
				if (nBrother > 0)
				{
					SetSameRequestValue(nOrderesDivision, nOrderesCode, nBrother);
				}

				// 兄弟行の入金差額を更新
				var rt = dgv.Rows.Cast<DataGridViewRow>()
						.Where(x =>
						CommonMotions.cnvInt(x.Cells[0].Value) == 2 &&
						CommonMotions.cnvInt(x.Cells[2].Value) == nOrderesDivision &&
						CommonMotions.cnvInt(x.Cells[3].Value) == nOrderesCode &&
						CommonMotions.cnvInt(x.Cells[5].Value) > 0).OrderBy(y => CommonMotions.cnvInt(y.Cells[6].Value)).ToList();

				// 過去の入金情報から差額データ取得
				if(depositOrderer.DepositDetails[0].Editted && nDepositPrev > 0 && nSeqNoPrev > 0)
				{
					// The old deposit's difference line is recomputed only when the detail was
					// edited and had a previous month and seq above 0; the new deposit's line is
					// always recomputed after it.
					SetSumLineDataDepositDiff(depositOrderer.OrderersDivision, depositOrderer.OrderersCode, nDepositPrev, nSeqNoPrev);
				}
				SetSumLineDataDepositDiff(depositOrderer.OrderersDivision, depositOrderer.OrderersCode, nSelTargetMonth, nSelSeqNo);
				SetOrdersTotal(nOrderesDivision, nOrderesCode, -1);

				// Set only when the whole path finished; an exception skips it.
				m_isDirty = true;

				return;
			}
			catch (Exception ex)
			{
				// The exception is only logged, so list and grid changes made before it remain.
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
			finally
			{
				depositFormView.Dispose();
				depositFormView=null;
			}
		}

		/// <summary>
		/// 既に存在する空白行を手形選択結果で埋める
		/// </summary>
		/// <param name="ExistsDeposit"></param>
		/// <param name="nSelTargetMonth"></param>
		/// <param name="nSelSeqNo"></param>
		/// <param name="rowIndex"></param>
		/// <param name="nLastRow"></param>
		private void EditExistsRow(DepositOrderer ExistsDeposit, int nSelTargetMonth, int nSelSeqNo, int rowIndex, int nLastRow, bool bFristSet)
		{
			try
			{
				// Runs before the copying below, which leaves its three amount fields untouched.
				if (bFristSet)
				{
					SetFirstDepositData(ExistsDeposit.OrderersDivision, ExistsDeposit.OrderersCode, nSelTargetMonth, nSelSeqNo, ref ExistsDeposit);
				}
				// 見出し情報
				Request RequestDataEsxist      = ExistsDeposit.Requests[0];
				// Header fields are copied one by one from the source row's first request into the
				// blank row's existing Request object, which is changed in place.
				RequestDataEsxist.RequestNo = m_depositOrderers[rowIndex].Requests[0].RequestNo; // 親子管理用の番号
				RequestDataEsxist.OrderNo = m_depositOrderers[rowIndex].Requests[0].OrderNo;
				RequestDataEsxist.BillingCategoryLabel = m_depositOrderers[rowIndex].Requests[0].BillingCategoryLabel;
				RequestDataEsxist.ConstructionName = m_depositOrderers[rowIndex].Requests[0].ConstructionName;
				RequestDataEsxist.BillCreationDate = m_depositOrderers[rowIndex].Requests[0].BillCreationDate;
				RequestDataEsxist.BillPrice = m_depositOrderers[rowIndex].Requests[0].BillPrice;
				RequestDataEsxist.TaxPrice = m_depositOrderers[rowIndex].Requests[0].TaxPrice;
				RequestDataEsxist.UnPaidAmount = m_depositOrderers[rowIndex].Requests[0].UnPaidAmount;
				RequestDataEsxist.PrevMonthValue = m_depositOrderers[rowIndex].Requests[0].PrevMonthValue;
				RequestDataEsxist.DepartmentCode = m_depositOrderers[rowIndex].Requests[0].DepartmentCode;
				RequestDataEsxist.ConstructionCode = m_depositOrderers[rowIndex].Requests[0].ConstructionCode;
				RequestDataEsxist.ConstructionPersonCode = m_depositOrderers[rowIndex].Requests[0].ConstructionPersonCode;
				RequestDataEsxist.ConfirmationPersonName = m_depositOrderers[rowIndex].Requests[0].ConfirmationPersonName;
				RequestDataEsxist.ConstrSubPersonCode = m_depositOrderers[rowIndex].Requests[0].ConstrSubPersonCode;
				RequestDataEsxist.ConstructionInstructor = m_depositOrderers[rowIndex].Requests[0].ConstructionInstructor;
                // 明細情報
                DepositDetail depositDetailExist    = ExistsDeposit.DepositDetails[0];
				// Flagged added even though the row existed, since it held no deposit before.
				depositDetailExist.Added=true;
				// RequestNo and OrderNo come from the source row's first detail, not its request
				// header.
				depositDetailExist.RequestNo = m_depositOrderers[rowIndex].DepositDetails[0].RequestNo;
				depositDetailExist.OrderNo = m_depositOrderers[rowIndex].DepositDetails[0].OrderNo;
				depositDetailExist.DepositMonth = nSelTargetMonth;
				depositDetailExist.SeqNo = nSelSeqNo;
				depositDetailExist.ConfirmationPersonCode = m_depositOrderers[rowIndex].DepositDetails[0].ConfirmationPersonCode;
				depositDetailExist.Note = m_depositOrderers[rowIndex].DepositDetails[0].Note;
				depositDetailExist.EntryDate = m_depositOrderers[rowIndex].DepositDetails[0].EntryDate;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// 現在グリッドに存在する場所の次行に新規で行を追加する処理
		/// </summary>
		/// <param name="rowIndex"></param>
		private void CreateNewRow(int nSelTargetMonth, int nSelSeqNo, int rowIndex, DepositOrderer depositOrderer, bool bFristSet)
		{
			try
			{
				// CreateRowGridOrArray fills NewDeposit and InsertRowIndex by reference and
				// inserts the entry into m_depositOrderers; AddDepositOrdererRows then adds the
				// grid row at that same index.
				DepositOrderer NewDeposit = new DepositOrderer();
				int InsertRowIndex = -1;
				CreateRowGridOrArray(nSelTargetMonth, nSelSeqNo, rowIndex, depositOrderer, bFristSet, ref InsertRowIndex, ref NewDeposit);
				AddDepositOrdererRows(NewDeposit, InsertRowIndex, true);

				// Display numbers are renumbered after the insert so they follow the new row
				// order.
				SetDispNoRenumbering(true);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// グリッドと内部配列に新規行を突っ込む処理
		/// </summary>
		/// <param name="nSelTargetMonth"></param>
		/// <param name="nSelSeqNo"></param>
		/// <param name="rowIndex"></param>
		/// <param name="depositOrderer"></param>
		private void CreateRowGridOrArray(int nSelTargetMonth, int nSelSeqNo, int rowIndex, DepositOrderer depositOrderer, bool bFristSet, ref int InsertRowIndex, ref DepositOrderer NewDeposit)
		{
			try
			{
				// Builds the new entry from the source row before the insert position is known.
				SetDepositDetailCopy(ref NewDeposit, rowIndex, nSelTargetMonth, nSelSeqNo);

				// 入金データがない場合は、入金符号を００やUに初期化せず、請求データの符号０を合計などに持ってくるように修正
				if (bFristSet)
				{
					SetFirstDepositData(depositOrderer.OrderersDivision, depositOrderer.OrderersCode, nSelTargetMonth, nSelSeqNo, ref NewDeposit);
				}

				// Siblings are kind-2 entries of the same orderer and request number whose detail
				// is not Deleted, highest No first; NewDeposit is not in the list yet, so it is
				// not counted.
				List<DepositOrderer> lstDeposit = m_depositOrderers.Where(x =>
							x.KB == 2 &&
							x.OrderersDivision == depositOrderer.OrderersDivision &&
							x.OrderersCode == depositOrderer.OrderersCode &&
							x.DepositDetails[0].RequestNo == depositOrderer.DepositDetails[0].RequestNo && 
							!x.DepositDetails[0].Deleted).OrderByDescending(y => y.No).ToList();

				int nRowNo = lstDeposit[0].No;
				// Example: siblings with No 4, 5 and 7 give nRowNo 7; if the grid row with 7 in
				// cell 6 is at index 10, the entry goes into the list at 11. With no sibling,
				// lstDeposit[0] throws, the catch logs it and InsertRowIndex stays -1.
				InsertRowIndex = dgvMaster.Rows.Cast<DataGridViewRow>().Where(x => CommonMotions.cnvInt(x.Cells[6].Value)==nRowNo).First().Index;

				InsertRowIndex = InsertRowIndex + 1;
				// Only the list is changed here; the caller adds the grid row.
				m_depositOrderers.Insert(InsertRowIndex, NewDeposit);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// 既存に入金データが無い場合、注文者にある請求に付与してある手形まわりの符号を引っ張って表示
		/// </summary>
		private void SetFirstDepositData(int nDivision, int nOrders, int nSelTargetMonth, int nSelSeqNo, ref DepositOrderer NewDeposit)
		{
			try
			{
				// Finds a kind-2 row of the orderer whose first Deposit header has the chosen
				// month/seq; First throws when there is none, so the catch logs it and nothing is
				// copied.
				DepositOrderer existsdeposit = m_depositOrderers.Where(x => x.OrderersDivision==nDivision && x.OrderersCode==nOrders && x.KB==2 && x.Deposits[0].DepositMonth == nSelTargetMonth && x.Deposits[0].SeqNo ==nSelSeqNo).First();
				if (existsdeposit == null)
				{
					return;
				}

				Deposit existsdata = existsdeposit.Deposits[0];
				// Only positive values are copied, so with CnstrPrice 5000 and Fees 0 only
				// CnstrPrice is set and the detail's own Fees is kept.
				if (existsdata.CnstrPrice > 0)
				{
					NewDeposit.DepositDetails[0].CnstrPrice = existsdata.CnstrPrice;
				}
				if (existsdata.Fees > 0)
				{
					NewDeposit.DepositDetails[0].Fees = existsdata.Fees;
				}
				if (existsdata.OtherAdjustments > 0)
				{
					NewDeposit.DepositDetails[0].OtherAdjustments = existsdata.OtherAdjustments;
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// 複写情報を作成(新規行用)
		/// </summary>
		/// <param name="deposit"></param>
		/// <param name="SourceIndex"></param>
		private void SetDepositDetailCopy(ref DepositOrderer deposit, int SourceIndex, int nSelTargetMonth, int SelSeqNo)
		{
			try
			{
				//Request, DepositDetail
				deposit.KB = 2;
				// RequestMonth is the form's selected target month, not the source row's.
				deposit.RequestMonth = m_Select_TargetDate;
				deposit.OrderersCode = m_depositOrderers[SourceIndex].OrderersCode;
				deposit.OrderersDivision = m_depositOrderers[SourceIndex].OrderersDivision;
				deposit.OrderersName = m_depositOrderers[SourceIndex].OrderersName;

				Request request = new Request();
				// As in EditExistsRow, RequestNo and OrderNo come from the source's first detail;
				// the other header fields come from its first request.
				request.RequestNo = m_depositOrderers[SourceIndex].DepositDetails[0].RequestNo;
				request.OrderNo = m_depositOrderers[SourceIndex].DepositDetails[0].OrderNo;
				request.BillingCategoryLabel = m_depositOrderers[SourceIndex].Requests[0].BillingCategoryLabel;
				request.ConstructionName = m_depositOrderers[SourceIndex].Requests[0].ConstructionName;
				request.BillCreationDate = m_depositOrderers[SourceIndex].Requests[0].BillCreationDate;
				request.BillPrice = m_depositOrderers[SourceIndex].Requests[0].BillPrice;
				request.TaxPrice = m_depositOrderers[SourceIndex].Requests[0].TaxPrice;
				request.UnPaidAmount = m_depositOrderers[SourceIndex].Requests[0].UnPaidAmount;
				request.PrevMonthValue = m_depositOrderers[SourceIndex].Requests[0].PrevMonthValue;
				request.DepartmentCode = m_depositOrderers[SourceIndex].Requests[0].DepartmentCode;
				request.ConstructionCode = m_depositOrderers[SourceIndex].Requests[0].ConstructionCode;
				request.ConstructionPersonCode = m_depositOrderers[SourceIndex].Requests[0].ConstructionPersonCode;
				request.ConfirmationPersonName = m_depositOrderers[SourceIndex].Requests[0].ConfirmationPersonName;
				request.ConstrSubPersonCode = m_depositOrderers[SourceIndex].Requests[0].ConstrSubPersonCode;
				request.ConstructionInstructor = m_depositOrderers[SourceIndex].Requests[0].ConstructionInstructor;

                deposit.Requests.Add(request);

				//Deposit : 締日,明細番号
				Deposit TmpDeposit = new Deposit();
				// An empty Deposit is added so that Deposits[0] exists on the new entry; its
				// fields keep their defaults.
				deposit.Deposits.Add(TmpDeposit);

				//DepositDetail
				DepositDetail detail = new DepositDetail();

				// The new detail takes the selected month/seq, starts unconfirmed
				// (ConfirmationEndFlg 0) with an empty EntryDate, and copies note, confirmer and
				// confirmation date from the source.
				detail.Added=true;
				detail.RequestNo = m_depositOrderers[SourceIndex].DepositDetails[0].RequestNo;
				detail.OrderNo = m_depositOrderers[SourceIndex].DepositDetails[0].OrderNo;
				detail.DepositMonth = nSelTargetMonth;
				detail.SeqNo = SelSeqNo;
				detail.ConfirmationPersonCode = m_depositOrderers[SourceIndex].DepositDetails[0].ConfirmationPersonCode;
				detail.ConfirmationEndFlg = 0;
				detail.Note = m_depositOrderers[SourceIndex].DepositDetails[0].Note;
				detail.EntryDate = String.Empty;
				detail.Visible = true;
				detail.ConfirmationDate = m_depositOrderers[SourceIndex].DepositDetails[0].ConfirmationDate;

				deposit.DepositDetails.Add(detail);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// 入金登録を行う
		/// </summary>
		/// <param name="OrderesDivision"></param>
		/// <param name="OrderesCode"></param>
		/// <param name="TargetMonth"></param>
		/// <param name="rowIndex"></param>
		private void EntryDeposit(int OrderesDivision, int OrderesCode, int TargetMonth, int rowIndex)
		{
			// Created before the try so the finally block disposes it on every path.
			Forms.DataEntry.Request.FrmEntryDeposit depositFormView = new Forms.DataEntry.Request.FrmEntryDeposit();
			try
			{
				// 入金詳細を初期化
				DepositData depositdata = new DepositData();
				depositdata.OrderersDivision = OrderesDivision;
				depositdata.OrderersCode = OrderesCode;
				// 入金対象月/入金No
				depositdata.TargetDate = TargetMonth;
				// Unlike SelectDeposit, EntryFlg is not set before the dialog opens.
				depositFormView.depositdata = depositdata;

				if (depositFormView.ShowDialog() == DialogResult.Cancel)
				{
					return;
				}
				DepositOrderer NewDepositData = new DepositOrderer();
				// Kind 3 is the sum-row kind that DetectSumIndex looks for.
				NewDepositData.KB = 3;
				NewDepositData.OrderersCode = OrderesCode;
				NewDepositData.OrderersDivision = OrderesDivision;
				NewDepositData.RequestMonth = CommonMotions.cnvInt(TargetMonth);
				// DisplayData runs before the sum-row search, so rowIndex is applied to the
				// reloaded grid.
				DisplayData();

				// 指定行以降で最初の合計行を探す
				int nSumIndex = DetectSumIndex(rowIndex);
				// Removes the sum row found and adds the new kind-3 entry at the same index.
				UpdateDepositOrdererRows(NewDepositData, nSumIndex);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
			finally
			{
				depositFormView.Dispose();
				depositFormView=null;
			}
		}

		/// <summary>
		/// 入金金額、消費税額、値引額、工事価格、手数料、その他調整額のいずれかが１円以上
		///       かつ入金データの差額がマイナスまたはプラス
		///       の場合にチェック
		/// </summary>
		/// <param name="trow"></param>
		/// <param name="depositDetail"></param>
		/// <returns></returns>
		private bool CheckStaffApproval(int trow, DepositDetail depositDetail)
		{
			try
			{
				// 金額類がすべて０
				if (depositDetail.DepositAmount < 1 && depositDetail.TaxAmount < 1 && depositDetail.DiscountAmount < 1 && depositDetail.CnstrPrice < 1 && depositDetail.Fees < 1 && depositDetail.OtherAdjustments < 1)
				{
					// A detail with no value of 1 or more in any of the six amount fields fails
					// without a prompt.
					return false;
				}

				// 明細完了フラグが立っている場合
				if (depositDetail.ConfirmationEndFlg == 1)
				{
					// A completed detail passes without any prompt, whatever its difference.
					return true;
				}

				// 入金データの差額がマイナス
				if (depositDetail.DifferenceAmount < 0)
				{
					// A negative difference means unpaid money; answering No fails the check.
					if (MessageBox.Show("未入金が存在しますがこのまま進めてよろしいでしょうか？", "金額確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
					{
						return false;
					}
				}

				// 入金データの差額がプラス
				if (depositDetail.DifferenceAmount > 0)
				{
					// A positive difference means carry-over; answering No fails the check.
					if (MessageBox.Show("繰越金が存在しますがこのまま進めてよろしいでしょうか？", "金額確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
					{
						return false;
					}
				}
				// Reached with a zero difference or after Yes; for example DepositAmount 1000 with
				// DifferenceAmount -200 and Yes gives true.
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				// Any exception counts as not approved.
				return false;
			}
		}

		/// <summary>
		/// 過去対象月に戻す
		/// </summary>
		private void ResetTargetDate()
		{
			// The combo box items are (yyyyMM, "yyyy/MM") pairs bound by their key, so the month
			// shown is selected by its yyyyMM value.
			this.cbTargetMonth.SelectedValue = this.m_Select_TargetDate;
		}

		/// <summary>
		/// 入金データの合計計算
		/// </summary>
		/// <returns></returns>
		private System.Collections.ArrayList DepositSumCalc(int orderersDiv, int orderersCd, int targetDate, int tgl)
		{
			// Created outside the try so the finally block closes it on every path.
			DB.IOAccess.IODepositData dDeposit = new DB.IOAccess.IODepositData();
			try
			{
				System.Text.StringBuilder sb = new StringBuilder();

				sb.Append(" SELECT ");
				sb.Append("     SUM(DEPOSITAMOUNTCASH) ");
				sb.Append("     , SUM(DEPOSITAMOUNTBILL) ");
				sb.Append(" FROM ");
				sb.Append("     DEPOSITDATA ");
				sb.Append(" WHERE ");
				// tgl 1 limits the sums to one orderer and month; tgl 2 covers all orderers of the
				// month.
				if (tgl == 1)
				{
					sb.AppendFormat("     ORDERERSDIVISION = {0} ", orderersDiv);
					sb.AppendFormat("     AND ORDERERSCODE = {0} ", orderersCd);
					sb.AppendFormat("     AND TARGETDATE = {0} ", targetDate);
				}
				else if (tgl == 2)
				{
					sb.AppendFormat("     TARGETDATE = {0} ", targetDate);
				}

				System.Collections.ArrayList c = new System.Collections.ArrayList();

				// A failed read returns an empty list, so callers see no rows rather than zeros.
				if (!dDeposit.ExecuteReader(sb.ToString(), ref c, true))
				{
					return new System.Collections.ArrayList();
				}
				return c;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return new System.Collections.ArrayList();
			}
			finally
			{
				dDeposit.close();
				dDeposit=null;
			}
		}

		/// <summary>
		/// 入金明細データの入金合計計算
		/// </summary>
		/// <returns></returns>
		private long DepositEraceSum(int nNowYM)
		{
			DB.IOAccess.IODepositDataDetail iDepositDetail = new DB.IOAccess.IODepositDataDetail();
			try
			{
				System.Text.StringBuilder sb = new StringBuilder();
				sb.Append("Select");
				sb.Append(" A.TARGETDATE");
				// The six amount columns are added into the second column; DepositAmount 1000,
				// TaxAmount 100 and the rest 0 give 1100.
				sb.Append(", Sum(A.DEPOSITAMOUNT)");
				sb.Append(" + Sum(A.TAXAMOUNT)");
				sb.Append(" + Sum(A.DISCOUNTAMOUNT)");
				sb.Append(" + Sum(A.CNSTRPRICE)");
				sb.Append(" + Sum(A.FEES)");
				sb.Append(" + Sum(OTHERADJUSTMENTS)");
				sb.Append(" From depositdatadetail As A");
				sb.Append(" Where");
				sb.AppendFormat(" A.TARGETDATE = {0}", nNowYM);

				System.Collections.ArrayList c = new System.Collections.ArrayList();

				if (!iDepositDetail.ExecuteReader(sb.ToString(), ref c, true))
				{
					return 0;
				}
				// Reads column 1 of the first row as a long.
				return CommonMotions.cnvLong(((object[])c[0])[1]);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return 0;
			}
			finally
			{
				iDepositDetail.close();
				iDepositDetail=null;
			}
		}

		/// <summary>
		/// 請求データの合計計算
		/// </summary>
		/// <returns></returns>
		private System.Collections.ArrayList RequestSumCalc(int orderersDiv, int orderersCd, int targetDate, int tgl)
		{
			DB.IOAccess.IORequestHead dRequest = new DB.IOAccess.IORequestHead();
			try
			{
				System.Text.StringBuilder sb = new StringBuilder();

				sb.Append(" SELECT ");
				sb.Append("     SUM(H.REQUESTAMOUNT) ");
				sb.Append("     , SUM(H.TAXAMOUNT) ");
				sb.Append(" FROM ");
				sb.Append("     REQUESTHEAD AS H ");
				// The inner join counts only request heads with a matching invoice row.
				sb.Append("     INNER JOIN INVOICEDATA AS I ");
				sb.Append("     ON I.INVOICENO = H.INVOICENO ");
                sb.Append("  LEFT OUTER JOIN CONSTRUCTIONBASEINFO CBI ");
                sb.Append("   ON H.REQCONSTRUCTIONCODE = CBI.CONSTRUCTIONCODE ");
                sb.Append(" WHERE ");
				// tgl works as in DepositSumCalc: 1 for one orderer and month, 2 for the whole
				// month.
				if (tgl == 1)
				{
					sb.AppendFormat("     H.ORDERERSDIVISION = {0} ", orderersDiv);
					sb.AppendFormat("     AND H.ORDERERSCODE = {0} ", orderersCd);
					sb.AppendFormat("     AND H.REQUESTMONTH = {0} ", targetDate);
				}
				else if (tgl == 2)
				{
					sb.AppendFormat("     H.REQUESTMONTH = {0} ", targetDate);
				}

				System.Collections.ArrayList rt = new System.Collections.ArrayList();

				if (!dRequest.ExecuteReader(sb.ToString(), ref rt, true))
				{
					return new System.Collections.ArrayList();
				}
				return rt;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return new System.Collections.ArrayList();
			}
			finally
			{
				dRequest.close();
				dRequest=null;
			}
		}

		/// <summary>
		/// 入金明細データの合計計算
		/// </summary>
		/// <returns></returns>
		private System.Collections.ArrayList DepositDetailSumCalc(int orderersDiv, int orderersCd, int targetDate)
		{
			DB.IOAccess.IODepositData dDeposit = new DB.IOAccess.IODepositData();
			try
			{
				System.Text.StringBuilder sb = new StringBuilder();

				sb.Append(" SELECT ");
				// Returns one row with these seven sums in this column order.
				sb.Append("   SUM(DEPOSITAMOUNT) ");
				sb.Append("   , SUM(TAXAMOUNT) ");
				sb.Append("   , SUM(DISCOUNTAMOUNT) ");
				sb.Append("   , SUM(CNSTRPRICE) ");
				sb.Append("   , SUM(FEES) ");
				sb.Append("   , SUM(OTHERADJUSTMENTS) ");
				sb.Append("   , SUM(DIFFERENCEAMOUNT) ");
				sb.Append(" FROM ");
				sb.Append("   DEPOSITDATADETAIL ");
				sb.Append(" WHERE ");
				sb.AppendFormat(" ORDERERSDIVISION = {0} ", orderersDiv);
				sb.AppendFormat(" AND ORDERERSCODE = {0} ", orderersCd);
				sb.AppendFormat(" AND TARGETDATE = {0} ", targetDate);

				System.Collections.ArrayList c = new System.Collections.ArrayList();

				if (!dDeposit.ExecuteReader(sb.ToString(), ref c, true))
				{
					return new System.Collections.ArrayList();
				}
				return c;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return new System.Collections.ArrayList();
			}
			finally
			{
				dDeposit.close();
				dDeposit=null;
			}
		}

		/// <summary>
		/// 親子兄弟管理で使っているデータを元にグリッド上の中身を更新する
		/// </summary>
		/// <param name="depositOrderer"></param>
		/// <param name="position"></param>
		private void UpdateDepositOrdererRows(DepositOrderer depositOrderer, int position, bool bRemove = true)
		{
			dgvMaster.SuspendLayout();

			// Scroll positions are saved before the row change and restored in finally, so the
			// view does not jump after the remove and add.
			int ci = dgvMaster.FirstDisplayedScrollingColumnIndex;
			int rix = dgvMaster.FirstDisplayedScrollingRowIndex;
			try
			{
				//DataGridViewに新規行を追加する
				if (bRemove)
				{
					// Removing and then adding at the same position replaces the row; bRemove is
					// passed on to AddDepositOrdererRows.
					dgvMaster.Rows.RemoveAt(position);
				}
				AddDepositOrdererRows(depositOrderer, position, bRemove);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
			finally
			{
				dgvMaster.FirstDisplayedScrollingColumnIndex=ci;
				dgvMaster.FirstDisplayedScrollingRowIndex=rix;
				dgvMaster.ResumeLayout();
			}
		}

		/// <summary>
		/// 上部の合計計算
		/// </summary>
		private void TotalCount(int targetDate)
		{
			long nTempMonth = 0;
			long nTotalAmount = 0;

			try
			{
				// 応急処置。消費税はキャッシュフローの請求額で表示しないと計算が合わない。
				int TK = 2;

				// TK 2 sums the request amounts and taxes of all orderers for the month.
				System.Collections.Generic.IEnumerable<object[]> items =
					RequestSumCalc(0, 0, targetDate, TK).OfType<object[]>();
				int nRequestMonth = 0;
				int nTaxMonth = 0;
				// The aggregate yields one row; if none comes back, both values stay 0.
				foreach (object[] item in items)
				{
					nRequestMonth = CommonMotions.cnvInt(item[0]);
					nTaxMonth = CommonMotions.cnvInt(item[1]);
				}

				//取得したデータの内容により表示を分ける
				//入金合計取得
				nTempMonth = DepositEraceSum(targetDate);
				//請求合計取得
				nTotalAmount = nRequestMonth + nTaxMonth;

				//合計の計算結果を表示
				this.lblDepositTotal.Text = nTempMonth.ToString("#,0") + " 円";
				// For a request sum of 1000000 and tax of 100000 this shows "1,100,000 円".
				this.lblRequestTotal.Text = nTotalAmount.ToString("#,0") + " 円";
				this.lblRequestAmount.Text = nRequestMonth.ToString("#,0") + " 円";
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// 明細行から上に見出し行を探して来る
		/// </summary>
		/// <param name="index">明細行index</param>
		/// <returns>明細がない場合は０</returns>
		private int DetectHeaderIndex(int index)
		{
			// Walks upward from index inclusive; with rows 5 and 4 empty in cell 18 and row 3
			// filled, a call with 5 returns 3.
			for (int i = index; i >= 0; i--)
			{
				if (CommonMotions.cnvString(dgvMaster.Rows[i].Cells[18].Value) != "")
				{
					return i;
				}
			}
			// 0 is returned both when no header row is found and when row 0 is the header.
			return 0;
		}

		/// <summary>
		/// 起点から下に見て区分が合計行(３)の行を探す
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		private int DetectSumIndex(int index)
		{
			// Walks downward from index inclusive and returns the first row whose kind in cell 0
			// is 3.
			for (int i = index; i >= 0; i++)
			{
				if (CommonMotions.cnvInt(dgvMaster.Rows[i].Cells[0].Value) == 3)
				{
					return i;
				}
			}
			return 0;
		}
	}
}
