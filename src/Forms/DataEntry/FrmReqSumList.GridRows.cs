/*
 * Works on the rows of the dgvData grid, where fixed column indexes carry each row's meaning:
 * column 3 holds a DataRowState, columns 4 and 5 mark row kind, a 1 in column 1 blocks editing as
 * approved, columns 10 and 11 hold company codes, column 13 holds the construction code, and
 * columns 12, 15 and 16 hold display names. It picks a default yyyyMM month from
 * ClosingDateOfMonth, switches visible columns and panels for company or project grouping, locks
 * columns by user rank and totals the selected cells. Dialog handlers for company, construction
 * and ledger choices either fill the current row in place or insert a new row through MakeNewRow.
 * They then mark an Unchanged detail row Modified, call ResetNo and set m_bChengeAns. Exceptions
 * are logged and swallowed, so callers get no error signal beyond a return of 0 or false where one
 * exists.
 */
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.SubForms;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
namespace ProcessManagement.Forms.DataEntry
{
	public partial class FrmReqSumList : Form
	{
		/// <summary>
		/// Returns a yyyyMM month. m_OrderDate is used when m_StartSourceFlg is 1 and the date is
		/// positive; otherwise the month comes from ClosingDateOfMonth rows for m_Labourkind. Any
		/// query failure, empty result or exception gives 0.
		/// </summary>
		private int GetCurrentData()
		{
			IOClosingDateOfMonth closingDateOfMonth = new IOClosingDateOfMonth();
			int result;
			try
			{
				if (this.m_StartSourceFlg == 1 && this.m_OrderDate > 0)
				{
					result = this.m_OrderDate;
				}
				else
				{
					DateTime today = DateTime.Today;
					StringBuilder stringBuilder = new StringBuilder();
					stringBuilder.AppendFormat("Select", new object[0]);
					stringBuilder.AppendFormat(" Cdm.TARGETDATE", new object[0]);
					stringBuilder.AppendFormat(", Cdm.StartDate", new object[0]);
					stringBuilder.AppendFormat(", Cdm.CompDate", new object[0]);
					stringBuilder.AppendFormat(", Cdm2.TARGETDATE", new object[0]);
					stringBuilder.AppendFormat(", Cdm2.StartDate", new object[0]);
					stringBuilder.AppendFormat(", Cdm2.CompDate", new object[0]);
					stringBuilder.AppendFormat(" From ClosingDateOfMonth As Cdm", new object[0]);
					stringBuilder.AppendFormat(" Inner Join ClosingDateOfMonth As Cdm2", new object[0]);
					stringBuilder.AppendFormat("        On Cdm2.TARGETDATE", new object[0]);
					// TARGETDATE * 100 + 1 turns yyyyMM into the first day of that month as
					// yyyyMMdd, DATE_ADD moves it one month and the format gives back yyyyMM, so
					// each month row pairs with the following month's row of the same SEQNO, and a
					// December value rolls into January of the next year.
					stringBuilder.AppendFormat("           = CAST(DATE_FORMAT(DATE_ADD(DATE((Cdm.TARGETDATE * 100) + 1), INTERVAL 1 MONTH), '%Y%m') AS SIGNED)", new object[0]);
					stringBuilder.AppendFormat("        And Cdm2.SEQNO = Cdm.SEQNO", new object[0]);
					stringBuilder.AppendFormat(" Where Cdm.SEQNO = {0}", this.m_Labourkind);
					// The window runs from last month to two months ahead, both ends inclusive;
					// the bounds are inlined as yyyyMM digits.
					stringBuilder.AppendFormat(" And ({0} <= Cdm.TARGETDATE ", today.AddMonths(-1).ToString("yyyyMM"));
					stringBuilder.AppendFormat(" And Cdm.TARGETDATE <= {0})", today.AddMonths(2).ToString("yyyyMM"));
					ArrayList result2 = new ArrayList();
					if (!closingDateOfMonth.ExecuteReader(stringBuilder.ToString(), ref result2, true))
					{
						result = 0;
					}
					else
					{
						if (result2.Count < 1)
						{
							result = 0;
						}
						else
						{
							// -1 marks "no match". The first returned row whose next-month
							// StartDate (result column 4, Cdm2.StartDate) is later than today
							// wins. The query has no ORDER BY, so "first" follows the database's
							// row order.
							int num = -1;
							for (int i = 0; i < result2.Count; i++)
							{
								object[] array = (object[])result2[i];
								int num2 = CommonMotions.cnvInt(array[0]);
								DateTime d = CommonMotions.cnvDate(array[4]);
								if (today.Date < d)
								{
									num = num2;
									break;
								}
							}
							result = ((num > -1) ? num : 0);
						}
					}
				}
			}
			catch (Exception ex)
			{
				FrmReqSumList.logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				result = 0;
			}
			finally
			{
				closingDateOfMonth.close();
				closingDateOfMonth = null;
			}
			return result;
		}
		/// <summary>
		/// Empties the grid and sets column visibility for the chosen grouping. Column 15 stays
		/// visible, while 12 and 16 swap. It then resets m_ApplPnlList to the two approval panels.
		/// </summary>
		private void showView()
		{
			try
			{
				this.dgvData.Rows.Clear();
				GC.Collect();
				this.dgvData.Update();
				if (this.rdbCompany.Checked)
				{
					this.dgvData.Columns[12].Visible = true;
					this.dgvData.Columns[15].Visible = true;
					this.dgvData.Columns[16].Visible = false;
				}
				else
				{
					this.dgvData.Columns[12].Visible = false;
					this.dgvData.Columns[15].Visible = true;
					this.dgvData.Columns[16].Visible = true;
				}
				this.m_ApplPnlList.Clear();
				this.m_ApplPnlList.Add(this.pnlApproval);
				this.m_ApplPnlList.Add(this.pnlApprovalButton);
			}
			catch (Exception ex)
			{
				FrmReqSumList.logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}
		/// <summary>
		/// Counts rows with column 4 equal to 1 and column 5 equal to 0. When none exist, panel7 is
		/// hidden together with only panel6 (company grouping) or only panel5 (otherwise). When any
		/// exist, all three panels are shown.
		/// </summary>
		private void DispEditButton()
		{
			try
			{
				int num = (from x in this.dgvData.Rows.Cast<DataGridViewRow>().ToArray<DataGridViewRow>()
				where CommonMotions.cnvInt(x.Cells[5].Value) == 0 && CommonMotions.cnvInt(x.Cells[4].Value) == 1
				select x).Count<DataGridViewRow>();
				// Hiding touches one of panel5 or panel6, so the panel not hidden keeps whatever
				// visibility it had.
				if (num == 0)
				{
					if (this.rdbCompany.Checked)
					{
						this.panel6.Visible = false;
					}
					else
					{
						this.panel5.Visible = false;
					}
					this.panel7.Visible = false;
				}
				else
				{
					this.panel5.Visible = true;
					this.panel6.Visible = true;
					this.panel7.Visible = true;
				}
			}
			catch (Exception ex)
			{
				FrmReqSumList.logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}
		/// <summary>
		/// Only sets ReadOnly to true and never clears it. Illegal rank, the general-affairs flag,
		/// LimitedAuthority and FreeAuthority leave the grid untouched. NormalAuthority locks
		/// columns 20 to 23. Every other rank also locks 24 to 26, 28 to 30, 33 and 102.
		/// </summary>
		private void DataGridView_ReadOnlyChange(DataGridViewEX dgv)
		{
			try
			{
				if (this.m_UserInfo.m_Type == CommonDefine.SecurityRankPos.Illegal)
				{
					return;
				}
				if (this.m_UserInfo.m_GeneralAffairsFlg == 1)
				{
					return;
				}
				if (this.m_UserInfo.m_Type == CommonDefine.SecurityRankPos.LimitedAuthority || this.m_UserInfo.m_Type == CommonDefine.SecurityRankPos.FreeAuthority)
				{
					return;
				}
				if (this.m_UserInfo.m_Type == CommonDefine.SecurityRankPos.NormalAuthority)
				{
					dgv.Columns[20].ReadOnly = true;
					dgv.Columns[21].ReadOnly = true;
					dgv.Columns[22].ReadOnly = true;
					dgv.Columns[23].ReadOnly = true;
				}
				else
				{
					dgv.Columns[24].ReadOnly = true;
					dgv.Columns[25].ReadOnly = true;
					dgv.Columns[26].ReadOnly = true;
					dgv.Columns[28].ReadOnly = true;
					dgv.Columns[29].ReadOnly = true;
					dgv.Columns[30].ReadOnly = true;
					dgv.Columns[33].ReadOnly = true;
					dgv.Columns[20].ReadOnly = true;
					dgv.Columns[21].ReadOnly = true;
					dgv.Columns[22].ReadOnly = true;
					dgv.Columns[23].ReadOnly = true;
					dgv.Columns[102].ReadOnly = true;
				}
			}
			catch (Exception ex)
			{
				FrmReqSumList.logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}
		/// <summary>
		/// Shows a summary of the selected cells in lblCellTotal. The label is cleared first, so a
		/// stale total never stays when the new selection does not qualify.
		/// </summary>
		private void GridCalcProc()
		{
			try
			{
				DataGridViewEX dataGridViewEX = this.dgvData;
				Label totalLabel = null;
				totalLabel = this.lblCellTotal;
				totalLabel.Text = string.Empty;
				double num = 0.0;
				int num2 = 0;
				int num3 = 0;
				DataGridViewCell[] array = dataGridViewEX.SelectedCells.Cast<DataGridViewCell>().ToArray<DataGridViewCell>();
				for (int i = 0; i < array.Length; i++)
				{
					DataGridViewCell dataGridViewCell = array[i];
					// Every non-null, non-blank cell counts toward num2 and adds its cnvDouble
					// value to the sum. Only cells that pass chkNumeric count toward num3, the
					// divisor of the average.
					if (!CommonMotions.chkObjectIsNull(dataGridViewEX.Rows[dataGridViewCell.RowIndex].Cells[dataGridViewCell.ColumnIndex]) && !CommonMotions.chkCellBlank(dataGridViewEX.Rows[dataGridViewCell.RowIndex].Cells[dataGridViewCell.ColumnIndex].Value))
					{
						num2++;
						num += CommonMotions.cnvDouble(dataGridViewEX.Rows[dataGridViewCell.RowIndex].Cells[dataGridViewCell.ColumnIndex].Value);
						if (CommonMotions.chkNumeric(dataGridViewEX.Rows[dataGridViewCell.RowIndex].Cells[dataGridViewCell.ColumnIndex].Value, false))
						{
							num3++;
						}
					}
				}
				// At least two non-blank cells and at least one numeric cell are needed. For
				// example, cells 10 and 15.5 give num2 2, num3 2 and sum 25.5. The sum is shown as
				// 25.50 and the average is cnvTruncate of 12.75.
				if (num2 >= 2)
				{
					if (num3 != 0)
					{
						// The sum is shown as a whole number with thousands separators. Two
						// decimals are used instead whenever the sum has a fractional part.
						string text = CommonMotions.cnvTruncate(num).ToString("#,0");
						if (num - Math.Floor(num) != 0.0)
						{
							text = num.ToString("#,0.00");
						}
						// s_CalculateCellFormat receives the truncated average, the non-blank
						// count and the sum, in that order.
						string text2 = string.Format(CommonDefine.s_CalculateCellFormat, CommonMotions.cnvTruncate(num / (double)num3).ToString("#,0"), num2.ToString("#,0"), text);
						totalLabel.Text = text2;
					}
				}
			}
			catch (Exception ex)
			{
				FrmReqSumList.logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}
		/// <summary>
		/// Runs the subcontractor dialog for the current row unless the row is approved (column 1
		/// equals 1). The dialog is preloaded with the row's column 10 company and column 13
		/// construction. Cancel does nothing.
		/// </summary>
		private void AddCompanyDiag()
		{
			FrmSubContractorDiag frmSubContractorDiag = new FrmSubContractorDiag();
			IOConstructionBaseInfo iOConstructionBaseInfo = new IOConstructionBaseInfo();
			try
			{
				DataGridViewEX dataGridViewEX = this.dgvData;
				DataGridViewRow currentRow = dataGridViewEX.CurrentRow;
				if (CommonMotions.cnvInt(currentRow.Cells[1].Value) != 1)
				{
					int num = CommonMotions.cnvInt(currentRow.Cells[10].Value);
					// num2, the current row's construction code, is used later to fetch the column
					// 34 to 36 values for a row inserted under project grouping.
					int num2 = CommonMotions.cnvInt(currentRow.Cells[13].Value);
					frmSubContractorDiag.StartupSource = 29;
					frmSubContractorDiag.ConstructionCode = CommonMotions.cnvInt(currentRow.Cells[13].Value);
					frmSubContractorDiag.SelectLabourKind = 99;
					frmSubContractorDiag.SelectData.CompanyCode = num;
					frmSubContractorDiag.ShowDialog();
					if (!DialogResult.Cancel.Equals(frmSubContractorDiag.EndButton))
					{
						SubContractorMaster subContractorMaster = null;
						// The Yes result stands for a blank SubContractorMaster instead of the
						// dialog's selection.
						if (DialogResult.Yes.Equals(frmSubContractorDiag.EndButton))
						{
							subContractorMaster = new SubContractorMaster();
						}
						else
						{
							subContractorMaster = frmSubContractorDiag.SelectData;
						}
						// A row with no company in column 11 takes the chosen company in place:
						// code, both name columns and tooltips. It is marked Modified only if it
						// was Unchanged, which keeps Added rows Added.
						if (CommonMotions.cnvInt(currentRow.Cells[11].Value) == 0 && subContractorMaster.CompanyCode > 0)
						{
							currentRow.Cells[11].Value = subContractorMaster.CompanyCode;
							currentRow.Cells[12].Value = subContractorMaster.CompanyName;
							currentRow.Cells[16].Value = subContractorMaster.CompanyName;
							currentRow.Cells[12].ToolTipText = subContractorMaster.CompanyName;
							currentRow.Cells[16].ToolTipText = subContractorMaster.CompanyName;
							if (this.cnvRowState(currentRow.Cells[3].Value) == DataRowState.Unchanged)
							{
								currentRow.Cells[3].Value = DataRowState.Modified;
							}
						}
						else
						{
							// Otherwise a row is added for the company. num3 stays -1 when nothing
							// is inserted, which skips the column 34 to 36 lookup.
							int num3 = -1;
							if (this.rdbCompany.Checked)
							{
								this.GridCompanyInCompany(subContractorMaster, ref num3);
							}
							else
							{
								this.GridProjectInCompany(subContractorMaster, ref num3);
								if (num3 >= 0)
								{
									this.SetMaruBatsuKigou(dataGridViewEX, iOConstructionBaseInfo, num2, num3);
								}
							}
							// This is a direct cast, so a column 3 value that is not a
							// DataRowState throws, and the catch below logs it.
							DataRowState dataRowState = (DataRowState)currentRow.Cells[3].Value;
							int rowsType = CommonMotions.cnvInt(currentRow.Cells[5].Value);
							if (rowsType == 0 && DataRowState.Unchanged == dataRowState)
							{
								currentRow.Cells[3].Value = DataRowState.Modified;
							}
							this.ResetNo();
							this.m_bChengeAns = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				FrmReqSumList.logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
			finally
			{
				frmSubContractorDiag.Dispose();
				frmSubContractorDiag = null;
				iOConstructionBaseInfo.close();
				iOConstructionBaseInfo = null;
				GC.Collect();
			}
		}
		/// <summary>
		/// Under company grouping, if a live detail row (column 4 equals 1, column 5 equals 0, not
		/// Deleted) already has this company in column 11, it only scrolls to that row. Otherwise
		/// it inserts a new row plus a total row right after it and reports the new row's index.
		/// </summary>
		private void GridCompanyInCompany(SubContractorMaster selRec, ref int nNewMakeRowIndex)
		{
			IOBillingDataDetail iOBillingDataDetail = new IOBillingDataDetail();
			try
			{
				DataGridViewEX dataGridViewEX = this.dgvData;
				DataGridViewRow currentRow = dataGridViewEX.CurrentRow;
				DataGridViewRow[] array = (from x in dataGridViewEX.Rows.Cast<DataGridViewRow>()
				where CommonMotions.cnvInt(x.Cells[11].Value) == selRec.CompanyCode && CommonMotions.cnvInt(x.Cells[4].Value) == 1 && CommonMotions.cnvInt(x.Cells[5].Value) == 0 && this.cnvRowState(x.Cells[3].Value) != DataRowState.Deleted
				select x).ToArray<DataGridViewRow>();
				if (array.Count<DataGridViewRow>() <= 0)
				{
					int num = CommonMotions.cnvInt(currentRow.Cells[10].Value);
					// The insert position comes from SearchRowNewIndexCompany for the current
					// row's column 10 company. The new row gets a fresh group number from
					// GetMaxGoukeiSeqNo, which MakeGoukeiGyo also uses for the total row at num2 +
					// 1.
					int num2 = this.SearchRowNewIndexCompany(num);
					int maxGoukeiSeqNo = this.GetMaxGoukeiSeqNo();
					int[] array2 = new int[2];
					// The zero nRowCol pair means no ledger link, so MakeNewRow leaves column 15
					// editable. Construction code 0 gives the row a numbered 不明 site name.
					this.MakeNewRow(selRec.CompanyCode, selRec.CompanyName, 0, 0, array2, ref num2, maxGoukeiSeqNo, num2, "");
					currentRow = dataGridViewEX.Rows[num2];
					currentRow.Cells[0].Value = selRec.DisplayOrder;
					currentRow.Cells[3].Value = DataRowState.Added;
					this.MakeGoukeiGyo(dataGridViewEX, selRec.CompanyCode, maxGoukeiSeqNo, false, num2 + 1);
					nNewMakeRowIndex = num2;
				}
				else
				{
					int firstDisplayedScrollingRowIndex = array[0].Index;
					dataGridViewEX.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
				}
			}
			catch (Exception ex)
			{
				FrmReqSumList.logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
			finally
			{
				iOBillingDataDetail.close();
				iOBillingDataDetail = null;
			}
		}
		/// <summary>
		/// Under project grouping, it looks for rows with the current row's construction code that
		/// have a non-empty site name in column 15 and a positive column 9. If one exists, it
		/// inserts a new row for the chosen company. Otherwise nothing is inserted and
		/// nNewMakeRowIndex is left unchanged.
		/// </summary>
		private void GridProjectInCompany(SubContractorMaster selRec, ref int nNewMakeRowIndex)
		{
			IOBillingDataDetail iOBillingDataDetail = new IOBillingDataDetail();
			try
			{
				DataGridViewEX dataGridViewEX = this.dgvData;
				DataGridViewRow currentRow = dataGridViewEX.CurrentRow;
				int num = CommonMotions.cnvInt(currentRow.Cells[13].Value);
				DataGridViewRow[] array = (from x in dataGridViewEX.Rows.Cast<DataGridViewRow>()
				where CommonMotions.cnvInt(x.Cells[13].Value) == num && CommonMotions.cnvString(x.Cells[15].Value).Length > 0 && CommonMotions.cnvInt(x.Cells[9].Value) > 0
				select x).ToArray<DataGridViewRow>();
				if (array.Count<DataGridViewRow>() >= 1)
				{
					string str = CommonMotions.cnvString(array[0].Cells[15].Value);
					// The insert index is the one SearchRowIndex returns for column 13, this
					// construction and the 小計 row type. Rows.Insert puts the new row at that index
					// and pushes the existing row down.
					int num3 = this.SearchRowIndex(13, num, FrmReqSumList.RowsTypeDef.小計);
					int num4 = CommonMotions.cnvInt(array[0].Cells[6].Value);
					int[] array2 = new int[2];
					// The new row reuses the matched row's site name and its column 6 group
					// number, so it joins that construction's group.
					this.MakeNewRow(selRec.CompanyCode, selRec.CompanyName, num, 0, array2, ref num3, num4, num3, str);
					dataGridViewEX.Rows[num3].Cells[0].Value = selRec.DisplayOrder;
					dataGridViewEX.Rows[num3].Cells[3].Value = DataRowState.Added;
					nNewMakeRowIndex = num3;
				}
			}
			catch (Exception ex)
			{
				FrmReqSumList.logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
			finally
			{
				iOBillingDataDetail.close();
				iOBillingDataDetail = null;
			}
		}
		/// <summary>
		/// Copies the first row that GetMarubatu returns into columns 34 to 36 of the given row.
		/// Construction codes below 1 skip the lookup. A failed lookup shows an error box. An empty
		/// result leaves the columns as MakeNewRow set them.
		/// </summary>
		private void SetMaruBatsuKigou(DataGridViewEX dgv, IOConstructionBaseInfo IoCbi, int nConstructionCode, int nNewMakeRowIndex)
		{
			try
			{
				if (nConstructionCode >= 1)
				{
					ArrayList arrayList = new ArrayList();
					if (!this.GetMarubatu(IoCbi, nConstructionCode, ref arrayList))
					{
						MessageBox.Show("工事基本情報・承認データエラー", "データ取得エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					else
					{
						if (arrayList.Count != 0)
						{
							object[] array = (object[])arrayList[0];
							dgv.Rows[nNewMakeRowIndex].Cells[34].Value = array[0];
							dgv.Rows[nNewMakeRowIndex].Cells[35].Value = array[1];
							dgv.Rows[nNewMakeRowIndex].Cells[36].Value = array[2];
						}
					}
				}
			}
			catch (Exception ex)
			{
				FrmReqSumList.logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}
		/// <summary>
		/// Adds a detail row when iIndex is negative, using getNewIndexNo as the row index, or
		/// inserts one at iIndex otherwise. It then overwrites every listed cell with defaults:
		/// state Added, column 4 set to 1 and column 5 set to 0. MakeIndex receives the row's
		/// index.
		/// </summary>
		private void MakeNewRow(int CompanyCode, string CompanyName, int GenbaCode, int No, int[] nRowCol, ref int MakeIndex, int iGoukeiSeqNo, int iIndex = -1, string GenbaName = "")
		{
			DataGridViewEX dataGridViewEX = this.dgvData;
			try
			{
				if (iIndex < 0)
				{
					iIndex = this.getNewIndexNo();
					dataGridViewEX.Rows.Add(new object[]
					{
						iIndex,
						CompanyCode.ToString(),
						CompanyName
					});
					MakeIndex = iIndex;
				}
				else
				{
					dataGridViewEX.Rows.Insert(iIndex, new object[]
					{
						CompanyCode.ToString(),
						CompanyName
					});
				}
				int targetMonth = CommonMotions.cnvInt(this.cmbTargetMonth.SelectedValue);
				// cmbTargetMonth holds yyyyMM. Splitting it into year and month gives the last day
				// of the month, and num2 becomes that day as yyyyMMdd; a leap-year February ends
				// in 29. AdaptationConsumptionTax is evaluated for that date.
				int year = CommonMotions.cnvTruncate(targetMonth / 100);
				int num = targetMonth - year * 100;
				int num2 = targetMonth * 100 + DateTime.DaysInMonth(year, num);
				DataGridViewRow dataGridViewRow = dataGridViewEX.Rows[iIndex];
				dataGridViewRow.Cells[0].Value = 0;
				dataGridViewRow.Cells[1].Value = 0;
				dataGridViewRow.Cells[2].Value = "";
				dataGridViewRow.Cells[3].Value = DataRowState.Added;
				dataGridViewRow.Cells[4].Value = 1;
				dataGridViewRow.Cells[5].Value = 0;
				dataGridViewRow.Cells[9].Value = ((No == 0) ? "" : CommonMotions.cnvString(No));
				dataGridViewRow.Cells[6].Value = iGoukeiSeqNo;
				dataGridViewRow.Cells[7].Value = 0;
				dataGridViewRow.Cells[8].Value = 0;
				dataGridViewRow.Cells[10].Value = CompanyCode;
				dataGridViewRow.Cells[11].Value = CompanyCode;
				// Company codes of 0 or less show 不明 in both name columns.
				string text = (CompanyCode > 0) ? CompanyName : "不明";
				dataGridViewRow.Cells[12].Value = text;
				dataGridViewRow.Cells[12].ToolTipText = text;
				string text2 = GenbaName;
				// For construction codes below 1, the site name gets a suffix from CountUnKnown.
				// That count runs after this row's columns 3 to 5 are set but before its column 13
				// is written.
				if (GenbaCode < 1)
				{
					text2 = string.Format("{0}{1}", "不明", this.CountUnKnown());
				}
				dataGridViewRow.Cells[13].Value = GenbaCode;
				dataGridViewRow.Cells[15].Value = text2;
				dataGridViewRow.Cells[15].ToolTipText = text2;
				dataGridViewRow.Cells[16].Value = text;
				dataGridViewRow.Cells[16].ToolTipText = text;
				dataGridViewRow.Cells[19].Value = this.m_Labourkind;
				dataGridViewRow.Cells[20].Value = 0;
				dataGridViewRow.Cells[21].Value = 0;
				dataGridViewRow.Cells[22].Value = 0;
				dataGridViewRow.Cells[23].Value = 0;
				dataGridViewRow.Cells[24].Value = 0;
				dataGridViewRow.Cells[25].Value = 0;
				dataGridViewRow.Cells[26].Value = 0;
				dataGridViewRow.Cells[27].Value = 0;
				dataGridViewRow.Cells[28].Value = 0;
				dataGridViewRow.Cells[29].Value = 0;
				dataGridViewRow.Cells[30].Value = 0;
				dataGridViewRow.Cells[31].Value = "";
				dataGridViewRow.Cells[32].Value = CommonMotions.SystemMasterData.CooperationRate;
				dataGridViewRow.Cells[33].Value = 0;
				dataGridViewRow.Cells[34].Value = "";
				dataGridViewRow.Cells[35].Value = "";
				dataGridViewRow.Cells[36].Value = "";
				dataGridViewRow.Cells[38].Value = "";
				dataGridViewRow.Cells[39].Value = "";
				dataGridViewRow.Cells[39].Style.ForeColor = this.ShoninColor[0, 0];
				dataGridViewRow.Cells[43].Value = "";
				dataGridViewRow.Cells[49].Value = "";
				dataGridViewRow.Cells[55].Value = "";
				dataGridViewRow.Cells[61].Value = "";
				dataGridViewRow.Cells[67].Value = "";
				dataGridViewRow.Cells[73].Value = "";
				dataGridViewRow.Cells[79].Value = "";
				dataGridViewRow.Cells[85].Value = "";
				dataGridViewRow.Cells[91].Value = "";
				dataGridViewRow.Cells[97].Value = "";
				dataGridViewRow.Cells[102].Value = "";
				dataGridViewRow.Cells[103].Value = CommonMotions.AdaptationConsumptionTax(num2);
				// nRowCol holds the ledger link pair. nRowCol[0] also drives SetLinkLedgerColor,
				// and a value below 1 unlocks the site-name cell.
				dataGridViewRow.Cells[106].Value = nRowCol[0];
				dataGridViewRow.Cells[105].Value = nRowCol[1];
				dataGridViewRow.Cells[117].Value = 0;
				MakeIndex = iIndex;
				this.SetLinkLedgerColor(dataGridViewRow, nRowCol[0]);
				if (nRowCol[0] < 1)
				{
					dataGridViewRow.Cells[15].ReadOnly = false;
				}
			}
			catch (Exception ex)
			{
				FrmReqSumList.logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}
		/// <summary>
		/// Counts live detail rows with no construction code and adds one, giving the next suffix
		/// for an unknown site name. It returns 0 if the query throws.
		/// </summary>
		private int CountUnKnown()
		{
			int result = 0;
			try
			{
				result = (from x in this.dgvData.Rows.Cast<DataGridViewRow>().ToArray<DataGridViewRow>()
				where CommonMotions.cnvInt(x.Cells[13].Value) < 1 && CommonMotions.cnvInt(x.Cells[4].Value) == 1 && CommonMotions.cnvInt(x.Cells[5].Value) == 0 && this.cnvRowState(x.Cells[3].Value) != DataRowState.Deleted
				select x).Count<DataGridViewRow>() + 1;
			}
			catch (Exception ex)
			{
				FrmReqSumList.logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
			return result;
		}
		/// <summary>
		/// Links the current row to a construction ledger. Approved rows and rows lacking a company
		/// (column 10) or a construction (column 13) are refused with a message.
		/// </summary>
		private void GetLedgerInfoDiag()
		{
			try
			{
				DataGridViewRow currentRow = this.dgvData.CurrentRow;
				if (CommonMotions.cnvInt(currentRow.Cells[1].Value) == 1)
				{
					MessageBox.Show("承認済データは設定できません", "設定不可", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					int num = CommonMotions.cnvInt(currentRow.Cells[10].Value);
					if (CommonMotions.cnvInt(currentRow.Cells[13].Value) < 1 || num < 1)
					{
						MessageBox.Show("業者・現場の設定がされていません", "設定不可", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					else
					{
						int[] inKeyCodes = new int[]
						{
							CommonMotions.cnvInt(currentRow.Cells[104].Value),
							CommonMotions.cnvInt(currentRow.Cells[106].Value),
							CommonMotions.cnvInt(currentRow.Cells[105].Value)
						};
						// The confirmation appears only when all three keys in columns 104, 106
						// and 105 are positive, meaning the row is already linked; Cancel there
						// stops. Short-circuiting means GridLinkLedger runs only when no
						// confirmation was needed or OK was pressed.
						if ((inKeyCodes[0] <= 0 || inKeyCodes[1] <= 0 || inKeyCodes[2] <= 0 || MessageBox.Show("工事台帳と関連付けがされています\n変更しますか？", "設定確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.Cancel) && this.GridLinkLedger())
						{
							DataRowState dataRowState = (DataRowState)currentRow.Cells[3].Value;
							int num2 = CommonMotions.cnvInt(currentRow.Cells[5].Value);
							if (num2 == 0 && DataRowState.Unchanged == dataRowState)
							{
								currentRow.Cells[3].Value = DataRowState.Modified;
							}
							this.ResetNo();
							this.m_bChengeAns = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				FrmReqSumList.logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
			finally
			{
				GC.Collect();
			}
		}
		/// <summary>
		/// Returns true only when DispSelectLedger succeeds. Its two values go into columns 106 and
		/// 105 and the row's colour is updated. Missing codes, a failed selection or an exception
		/// return false. The ledger form is disposed in every case.
		/// </summary>
		private bool GridLinkLedger()
		{
			FrmConstructionLedger frmConstructionLedger = new FrmConstructionLedger();
			bool result;
			try
			{
				DataGridViewRow currentRow = this.dgvData.CurrentRow;
				int num = CommonMotions.cnvInt(currentRow.Cells[10].Value);
				int num2 = CommonMotions.cnvInt(currentRow.Cells[13].Value);
				int[] array = new int[2];
				if (num2 < 1 || num < 1)
				{
					result = false;
				}
				else
				{
					if (!this.DispSelectLedger(num, num2, frmConstructionLedger, ref array))
					{
						result = false;
					}
					else
					{
						currentRow.Cells[106].Value = array[0];
						currentRow.Cells[105].Value = array[1];
						this.SetLinkLedgerColor(currentRow, array[0]);
						this.m_bChengeAns = true;
						result = true;
					}
				}
			}
			catch (Exception ex)
			{
				FrmReqSumList.logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				result = false;
			}
			finally
			{
				frmConstructionLedger.Dispose();
				frmConstructionLedger = null;
				GC.Collect();
			}
			return result;
		}
		/// <summary>
		/// Runs the construction dialog for a non-approved current row, with the login user as
		/// person in charge and adding an unknown entry allowed. Cancel does nothing. Yes means
		/// "unknown": code 0 and an empty name.
		/// </summary>
		private void ShowProjectDiag()
		{
			FrmConstructionDiag frmConstructionDiag = new FrmConstructionDiag();
			IOConstructionBaseInfo iOConstructionBaseInfo = new IOConstructionBaseInfo();
			try
			{
				DataGridViewEX dataGridViewEX = this.dgvData;
				DataGridViewRow currentRow = dataGridViewEX.CurrentRow;
				if (CommonMotions.cnvInt(currentRow.Cells[1].Value) != 1)
				{
					int num3 = CommonMotions.LoginUserData.PersonCode;
					frmConstructionDiag.ProcessNo = 29;
					frmConstructionDiag.PersonCharge = 1;
					frmConstructionDiag.PersonCode = num3;
					frmConstructionDiag.SelectType = 4;
					frmConstructionDiag.SetGridMultiSelect = false;
					frmConstructionDiag.DispAddUnknown = true;
					frmConstructionDiag.ShowDialog();
					if (!DialogResult.Cancel.Equals(frmConstructionDiag.EndButton))
					{
						int num4 = 0;
						string constructionName = string.Empty;
						if (!DialogResult.Yes.Equals(frmConstructionDiag.EndButton))
						{
							num4 = frmConstructionDiag.ConstructionCode;
							constructionName = frmConstructionDiag.ConstructionName;
						}
						// A row with no construction yet takes a real chosen construction in
						// place. Column 117 is set to 1 and the row is marked Modified only if
						// Unchanged.
						if (CommonMotions.cnvInt(currentRow.Cells[13].Value) == 0 && num4 > 0)
						{
							currentRow.Cells[13].Value = num4;
							currentRow.Cells[15].Value = constructionName;
							currentRow.Cells[15].ToolTipText = constructionName;
							currentRow.Cells[117].Value = 1;
							if (this.cnvRowState(currentRow.Cells[3].Value) == DataRowState.Unchanged)
							{
								currentRow.Cells[3].Value = DataRowState.Modified;
							}
							this.DispMessageBox("工事が設定", true);
						}
						else
						{
							// Otherwise a row is added. The message keeps its second line unless
							// an unknown entry was added.
							if (num4 > 0)
							{
								this.DispMessageBox("工事が追加", true);
							}
							else
							{
								this.DispMessageBox("不明が追加", false);
							}
							int num5 = -1;
							// Company grouping inserts through GridCompanyInProject and then fills
							// columns 34 to 36 for the new row. Project grouping uses
							// GridProjectInProject. When neither radio button is checked, no row
							// is added, yet the row is still renumbered and flagged.
							if (this.rdbCompany.Checked)
							{
								this.GridCompanyInProject(num4, constructionName, ref num5);
								if (num5 >= 0)
								{
									this.SetMaruBatsuKigou(dataGridViewEX, iOConstructionBaseInfo, num4, num5);
								}
							}
							else
							{
								if (this.rdbProject.Checked)
								{
									this.GridProjectInProject(num4, constructionName, ref num5);
								}
							}
							this.ResetNo();
							DataRowState dataRowState = (DataRowState)currentRow.Cells[3].Value;
							int rowsType = CommonMotions.cnvInt(currentRow.Cells[5].Value);
							if (rowsType == 0 && DataRowState.Unchanged == dataRowState)
							{
								currentRow.Cells[3].Value = DataRowState.Modified;
							}
							this.m_bChengeAns = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				FrmReqSumList.logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
			finally
			{
				frmConstructionDiag.Dispose();
				frmConstructionDiag = null;
				iOConstructionBaseInfo.close();
				iOConstructionBaseInfo = null;
				GC.Collect();
			}
		}
		/// <summary>
		/// Shows a modal OK box whose first red line is DispString followed by a fixed suffix. The
		/// fixed second line asking the user to pick a ledger next is visible only when b2Msg is
		/// true.
		/// </summary>
		private void DispMessageBox(string DispString, bool b2Msg = true)
		{
			FrmCustomMsgBox frmCustomMsgBox = new FrmCustomMsgBox();
			try
			{
				frmCustomMsgBox.SetOKMessageBoxStyle();
				frmCustomMsgBox.DisplayTextType2_1 = string.Format("{0}されました", DispString);
				frmCustomMsgBox.DisplayTextForeColorType2_1 = Color.Red;
				frmCustomMsgBox.VisibleType2_2 = b2Msg;
				frmCustomMsgBox.DisplayTextType2_2 = "続けて台帳選択を行ってください。";
				frmCustomMsgBox.DisplayTextForeColorType2_2 = Color.Red;
				frmCustomMsgBox.ShowDialog();
			}
			catch (Exception ex)
			{
				FrmReqSumList.logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
			finally
			{
				frmCustomMsgBox.Dispose();
				frmCustomMsgBox = null;
			}
		}
	}
}
