/*
 * Keeps the estimate-entry form's grids consistent: it recomputes the summary totals and tax,
 * rebuilds the per-contractor amount-allocation list for the side window, validates rows before
 * saving, and maps grid rows to tab pages for insertion and navigation. Rows are read by fixed
 * cell index: cell 3 holds the row number or total-title key, cell 11 the line amount, and cells
 * 13 and 14 a code and a name. Methods that add rows set bEventStopFlg so that handlers testing
 * it, such as CalculateAllTotal, skip work until it is cleared. Every method logs and swallows its
 * exceptions, so callers get a default result (0, false or DialogResult.None) instead of an
 * exception.
 */
using Microsoft.VisualBasic.CompilerServices;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.SubForms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace ProcessManagement.Forms.DataEntry
{
	public partial class FrmEstimateInput : Form
	{
		/// <summary>
		/// Recomputes the summary grid in two passes. The first pass sums the amounts of numbered
		/// rows into num. The second pass, in finally, fills the title rows from top to bottom: key
		/// 0 shows the sum and seeds num3, key 1 rows add their own amount to num3, key 2 shows
		/// num3, key 3 shows the tax and key 4 shows num3 plus the tax. Example: rows of 100,000
		/// and 50,000 give num=150,000; a key 1 row of 10,000 makes num3=160,000; a 10% rate gives
		/// 16,000; key 4 shows 176,000.
		/// </summary>
		private void CalculateAllTotal()
		{
			// Set while rows are added by code, so totals are not rebuilt for each added row.
			if (bEventStopFlg)
			{
				return;
			}
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			try
			{
				// Paired with the ResumeLayout in finally, so layout resumes even if the loop
				// throws.
				dgvEntryData.SuspendLayout();
				int num4 = dgvEntryData.Rows.Count - 1;
				for (int i = 0; i <= num4; i++)
				{
					DataGridViewRow dataGridViewRow = dgvEntryData.Rows[i];
                    if (!ChkGridLineEffectiveness(dataGridViewRow))
                    {
						continue;
					}
					// Only numbered rows are linked to a component page; title rows are left to
					// the finally pass.
					if (CommonMotions.chkNumeric(dataGridViewRow.Cells[3].Value))
					{
						int TabCnt = 0;
						// A negative TabCnt means the row maps to no page, so its current cell 11
						// amount is summed unchanged.
						RowToTabCount(0, i, ref TabCnt);
						if (TabCnt >= 0)
						{
							CalculateComponentPageTotal(TabCnt);
							// The page's total label text is refreshed by
							// CalculateComponentPageTotal, copied into this row, and read back
							// with cnvInt for the sum.
							dataGridViewRow.Cells[11].Value = m_EntryPage[TabCnt].EntryLabel[1].Text;
						}
						num += CommonMotions.cnvInt(dataGridViewRow.Cells[11].Value);
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
			}
			finally
			{
				// Runs even after an exception, so the totals are written from whatever was summed
				// up to that point.
				foreach (DataGridViewRow item in (IEnumerable)dgvEntryData.Rows)
				{
					if (CommonMotions.chkObjectIsNull(RuntimeHelpers.GetObjectValue(item.Cells[3].Value)))
					{
						continue;
					}
					if (CommonMotions.cnvString(RuntimeHelpers.GetObjectValue(item.Cells[3].Value)).Equals(TotalTitleKeysList[0]))
					{
						// With the "#,#" format a zero total becomes an empty string, so the cell
						// shows blank rather than 0.
						item.Cells[11].Value = RuntimeHelpers.GetObjectValue(num.ToString("#,#"));
						num3 = num;
						continue;
					}
					if (CommonMotions.cnvString(RuntimeHelpers.GetObjectValue(item.Cells[3].Value)).Equals(TotalTitleKeysList[1]))
					{
						num3 += CommonMotions.cnvInt(RuntimeHelpers.GetObjectValue(item.Cells[11].Value));
						continue;
					}
					// num3 includes only key 1 rows above this row, because the rows are walked
					// top to bottom.
					if (CommonMotions.cnvString(RuntimeHelpers.GetObjectValue(item.Cells[3].Value)).Equals(TotalTitleKeysList[2]))
					{
						item.Cells[11].Value = RuntimeHelpers.GetObjectValue(num3.ToString("#,#"));
						continue;
					}
					if (CommonMotions.cnvString(RuntimeHelpers.GetObjectValue(item.Cells[3].Value)).Equals(TotalTitleKeysList[3]))
					{
						double num4 = 0.0;
						// The rate is a percentage divided by 100. Before approval it is looked up
						// for the current date. Once m_ApprovalFlag is set, it is looked up for
						// the construction's approval date, which is passed as an integer made of
						// the short-date digits with the "/" separators removed.
						num4 = ((!m_ApprovalFlag) ? (CommonMotions.AdaptationConsumptionTax(DateTime.Now) / 100.0) : (CommonMotions.AdaptationConsumptionTax(CommonMotions.cnvInt(Conversions.ToString(ClsCommonApproval.ConstrAppDate(m_ConstructionCode, 1, 1).ToShortDateString().Replace("/", "")))) / 100.0));
						// Tax is the rounded product of num3 and the rate, e.g. 160,000 × 0.10 =
						// 16,000.
						num2 = CommonMotions.cnvRound((double)num3 * num4);
						item.Cells[11].Value = RuntimeHelpers.GetObjectValue(num2.ToString("#,#"));
					}
					else if (CommonMotions.cnvString(RuntimeHelpers.GetObjectValue(item.Cells[3].Value)).Equals(TotalTitleKeysList[4]))
					{
						// num2 is set only when the key 3 row is met, so a key 4 row above the tax
						// row adds 0 tax.
						item.Cells[11].Value = RuntimeHelpers.GetObjectValue((num3 + num2).ToString("#,#"));
					}
				}
				dgvEntryData.ResumeLayout();
			}
		}

		/// <summary>
		/// Switches the form to view-only by making the grids read-only and hiding every editing
		/// button. The page loop starts at index 1, so page 0 is covered only through the
		/// dgvEntryData line.
		/// </summary>
		private void EstimaiteInputReadOnly(bool bRef = true)
		{
			try
			{
				dgvEntryData.ReadOnly = true;
				int num = m_EntryPage.Count - 1;
				for (int i = 1; i <= num; i++)
				{
					m_EntryPage[i].EntryDGV.ReadOnly = true;
				}
				btnDataEntry.Visible = false;
				btnDataDelete.Visible = false;
				btnLineAdd.Visible = false;
				btnLineDel.Visible = false;
				btnDispUp.Visible = false;
				btnDispDown.Visible = false;
				btnMasterIn.Visible = false;
				TabCollections.DrawButton = false;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Opens the subcontractor picker for page TabCnt. On OK, it writes the chosen company code
		/// and name into cells 13 and 14 of the current row when one cell is selected, and
		/// otherwise into every row that has a selected cell; a row with several selected cells is
		/// simply written again with the same values. The allocation is recomputed whether the
		/// dialog ended with OK or not, and the dialog is disposed in finally.
		/// </summary>
		private void ShowSubConstructorDiag(int TabCnt)
		{
			FrmSubContractorDiag frmSubContractorDiag = new FrmSubContractorDiag();
			try
			{
				DataGridViewEX entryDGV = m_EntryPage[TabCnt].EntryDGV;
				frmSubContractorDiag.ConstructionCode = m_ConstructionCode;
				frmSubContractorDiag.StartupSource = 3;
				frmSubContractorDiag.ShowDialog();
				if (frmSubContractorDiag.EndButton == DialogResult.OK)
				{
					SubContractorMaster selectData = frmSubContractorDiag.SelectData;
					if (entryDGV.GetCellCount(DataGridViewElementStates.Selected) == 1)
					{
						entryDGV.CurrentRow.Cells[13].Value = selectData.CompanyCode;
						entryDGV.CurrentRow.Cells[14].Value = selectData.CompanyName;
					}
					else
					{
						foreach (DataGridViewCell selectedCell in entryDGV.SelectedCells)
						{
							entryDGV.Rows[selectedCell.RowIndex].Cells[13].Value = selectData.CompanyCode;
							entryDGV.Rows[selectedCell.RowIndex].Cells[14].Value = selectData.CompanyName;
						}
					}
					// Marks the estimate as changed only when a selection was actually applied.
					m_bChengeAns = true;
				}
				CalculateAmountAllocate();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
			}
			finally
			{
				frmSubContractorDiag.Dispose();
                frmSubContractorDiag = null;
            }
		}

		/// <summary>
		/// Merges an amount into m_AmountList by Code. An existing entry has the amount added to it
		/// and keeps its first name. A new code is appended with DispNo equal to its 1-based
		/// position, e.g. 5 after the four seeded entries. Duplicate codes therefore accumulate and
		/// never create a second entry.
		/// </summary>
		private void AddAmountList(int Code, int Amount, string CompanyName)
		{
			try
			{
				bool flag = false;
				int iRow = 1;
				foreach (AmountAllocation item in m_AmountList)
				{
					if (item.Code == Code)
					{
						item.Amount += Amount;
						flag = true;
						break;
					}
					iRow++;
				}
				if (!flag)
				{
					AmountAllocation amountAllocation = new AmountAllocation();
					amountAllocation.DispNo = iRow;
					amountAllocation.Code = Code;
					amountAllocation.Amount = Amount;
					amountAllocation.Name = CompanyName;
					m_AmountList.Add(amountAllocation);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Rebuilds the allocation list from scratch each call, so amounts are never counted twice.
		/// Each valid row with a non-blank cell 11 adds its amount under a code chosen by page
		/// category. Item pages use the code and name from cells 13 and 14. Component pages use
		/// cells 13 and 14, or key 2 when the code is 0 and cell 15 is 1. Summary pages use key 2
		/// or key 1. Pages of any other category add under code 0 with an empty name.
		/// </summary>
		private void CalculateAmountAllocate()
		{
			try
			{
				// Skipped while bAmountAllocationStopFlg is set, unless m_CheckForm forces the
				// rebuild.
				if (bAmountAllocationStopFlg && !m_CheckForm)
				{
					return;
				}
				m_AmountList.Clear();
				SetInitAmountList();
				foreach (EstimateInputPage entryPage in m_EntryPage)
				{
					foreach (DataGridViewRow dataGridViewRow in (IEnumerable)entryPage.EntryDGV.Rows)
					{
						if (ChkGridLineEffectiveness(dataGridViewRow) && !CommonMotions.chkCellBlank(dataGridViewRow.Cells[11].Value))
						{
							int num = 0;
							string text = string.Empty;
							int num2 = CommonMotions.cnvInt(dataGridViewRow.Cells[11].Value);
							if (entryPage.Cotegory == CommonDefine.TabCotegory.Item)
							{
								num = CommonMotions.cnvInt(dataGridViewRow.Cells[13].Value);
								text = CommonMotions.cnvString(dataGridViewRow.Cells[14].Value);
							}
							else if (entryPage.Cotegory == CommonDefine.TabCotegory.Component)
							{
								// Component rows count only when cell 16 equals 1; GridLastLine
								// sets that value on new rows of unlocked components.
								if (CommonMotions.chkObjectIsNull(dataGridViewRow.Cells[16].Value) || CommonMotions.cnvInt(dataGridViewRow.Cells[16].Value) != 1)
								{
									continue;
								}
								num = CommonMotions.cnvInt(dataGridViewRow.Cells[13].Value);
								text = CommonMotions.cnvString(dataGridViewRow.Cells[14].Value);
								if (num == 0 && CommonMotions.cnvInt(dataGridViewRow.Cells[15].Value) == 1)
								{
									num = CommonDefine.s_AmountMoney[2].Key;
								}
							}
							else if (entryPage.Cotegory == CommonDefine.TabCotegory.Summary)
							{
								// On summary pages only numbered rows count, which keeps the total
								// and tax rows out of the allocation.
								if (!CommonMotions.chkNumeric(dataGridViewRow.Cells[3].Value))
								{
									continue;
								}
								// Cell 13 equal to 1 takes priority over cell 14; a row with
								// neither set to 1 is left out.
								if (CommonMotions.cnvInt(dataGridViewRow.Cells[13].Value) == 1)
								{
									num = CommonDefine.s_AmountMoney[2].Key;
								}
								else
								{
									if (CommonMotions.cnvInt(dataGridViewRow.Cells[14].Value) != 1)
									{
										continue;
									}
									num = CommonDefine.s_AmountMoney[1].Key;
								}
							}
							AddAmountList(num, num2, text);
						}
					}
				}
				// The list reaches the side window only while it is open;
				// DispConstractorListControl assigns the window before calling this method.
				if (m_frmAmountAllocation != null)
				{
					m_frmAmountAllocation.AmountList = m_AmountList;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Seeds four fixed entries, in the order of s_AmountMoney keys 0, 2, 1 and 3, each with
		/// DispNo 0 and amount 0. Because these keys are always present, AddAmountList merges later
		/// amounts for them instead of appending them.
		/// </summary>
		private void SetInitAmountList()
		{
			try
			{
				AmountAllocation amountAllocation = new AmountAllocation();
				amountAllocation.DispNo = 0;
				amountAllocation.Code = CommonDefine.s_AmountMoney[0].Key;
				amountAllocation.Name = CommonDefine.s_AmountMoney[0].Value;
				amountAllocation.Amount = 0.0;
				m_AmountList.Add(amountAllocation);
				AmountAllocation amountAllocation2 = new AmountAllocation();
				amountAllocation2.DispNo = 0;
				amountAllocation2.Code = CommonDefine.s_AmountMoney[2].Key;
				amountAllocation2.Name = CommonDefine.s_AmountMoney[2].Value;
				amountAllocation2.Amount = 0.0;
				m_AmountList.Add(amountAllocation2);
				AmountAllocation amountAllocation3 = new AmountAllocation();
				amountAllocation3.DispNo = 0;
				amountAllocation3.Code = CommonDefine.s_AmountMoney[1].Key;
				amountAllocation3.Name = CommonDefine.s_AmountMoney[1].Value;
				amountAllocation3.Amount = 0.0;
				m_AmountList.Add(amountAllocation3);
				AmountAllocation amountAllocation4 = new AmountAllocation();
				amountAllocation4.DispNo = 0;
				amountAllocation4.Code = CommonDefine.s_AmountMoney[3].Key;
				amountAllocation4.Name = CommonDefine.s_AmountMoney[3].Value;
				amountAllocation4.Amount = 0.0;
				m_AmountList.Add(amountAllocation4);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Creates the modeless allocation window at the form's bottom-right corner. It fills the
		/// window through CalculateAmountAllocate, which needs m_frmAmountAllocation assigned
		/// first, then hooks FormClosed and shows the window.
		/// </summary>
		private void DispConstractorListControl()
		{
			try
			{
				m_frmAmountAllocation = new FrmAmountAllocation();
				m_frmAmountAllocation.LocationPoint = new Point(base.Right, base.Bottom);
				CalculateAmountAllocate();
				m_frmAmountAllocation.FormClosed += new FormClosedEventHandler(FrmAmountAllocation_FormClosed);
				m_frmAmountAllocation.Show();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Scans rows 0 to EndLine-1 of page TabCnt. Every valid row linked to a page above 0
		/// overwrites the result with GetTargetItemTabCount, so the last linked row above EndLine
		/// decides the insertion tab. Returns 0 when no row is linked.
		/// </summary>
		private int GetInsertTabCount(int TabCnt, int EndLine)
		{
			try
			{
				int result = 0;
				int num = 0;
				int num2 = EndLine - 1;
				for (int i = 0; i <= num2; i++)
				{
					DataGridViewRow dataGridViewRow = m_EntryPage[TabCnt].EntryDGV.Rows[i];
					if (ChkGridLineEffectiveness(dataGridViewRow))
					{
						RowToTabCount(TabCnt, i, ref num);
						if (num > 0)
						{
							num = GetTargetItemTabCount(TabCnt, i);
							result = num;
						}
					}
				}
				return result;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
				return 0;
			}
		}

		/// <summary>
		/// Scans from StartLine to the last row and returns the target tab of the first valid
		/// linked row. Returns 0 when no such row is found or StartLine is past the end.
		/// </summary>
		private int GetDownLineTabCount(int TabCnt, int StartLine, DialogResult DiagDirection)
		{
			try
			{
				int result = 0;
				int num = 0;
				int rowCount = m_EntryPage[TabCnt].EntryDGV.RowCount;
				int num2 = rowCount - 1;
				for (int i = StartLine; i <= num2; i++)
				{
					DataGridViewRow dataGridViewRow = m_EntryPage[TabCnt].EntryDGV.Rows[i];
					if (ChkGridLineEffectiveness(dataGridViewRow))
					{
						RowToTabCount(TabCnt, i, ref num);
						if (num > 0)
						{
							num = GetTargetItemTabCount(TabCnt, i);
							result = num;
							break;
						}
					}
				}
				return result;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
				return 0;
			}
		}

		/// <summary>
		/// Scans upward from StartLine to row 0. The first valid row linked to a page above 0
		/// returns that page index plus 1, e.g. 4 for a row linked to page 3. Unlike the other two
		/// scans, it does not go through GetTargetItemTabCount.
		/// </summary>
		private int GetUpLineTabCount(int TabCnt, int StartLine)
		{
			try
			{
				int result = 0;
				int num = 0;
				for (int i = StartLine; i >= 0; i--)
				{
					DataGridViewRow dataGridViewRow = m_EntryPage[TabCnt].EntryDGV.Rows[i];
					if (ChkGridLineEffectiveness(dataGridViewRow))
					{
						RowToTabCount(TabCnt, i, ref num);
						if (num > 0)
						{
							result = num + 1;
							break;
						}
					}
				}
				return result;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
				return 0;
			}
		}

		/// <summary>
		/// Jumps to the tab linked to the given row of the current grid. A summary page is always
		/// resolved as tab 0, a component page uses the selected tab, and any other category does
		/// nothing.
		/// </summary>
		private void MoveToDestinationTab(DataGridViewEX dgvwork, int iRowIndex)
		{
			try
			{
				int tabCnt = TabCollections.SelectedIndex;
                if (!ChkGridLineEffectiveness(dgvwork.Rows[iRowIndex]))
                {
					return;
				}
				int TabCnt = 0;
				if (m_EntryPage[tabCnt].Cotegory == CommonDefine.TabCotegory.Summary)
				{
					tabCnt = 0;
				}
				else if (m_EntryPage[tabCnt].Cotegory == CommonDefine.TabCotegory.Component)
				{
					tabCnt = TabCollections.SelectedIndex;
				}
				else
				{
					return;
				}
				RowToTabCount(tabCnt, iRowIndex, ref TabCnt);
				// Zero counts as a valid destination here, unlike the > 0 checks in the scan
				// methods.
				if (TabCnt >= 0)
				{
					TabCollections.SelectedTab = m_EntryPage[TabCnt].EntryTab;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Validates cells 6 to 12 of one row, marks each cell through chgBackColor, and increments
		/// iLength for each non-empty cell. The count accumulates across rows because iLength is
		/// passed by ref. Text cells 6 and 7 allow 120 characters; cells 9 and 12 use the unit-name
		/// and note limits. Numeric cells 8, 10 and 11 must be numeric, with the truncated value no
		/// larger than its limit. Returns false on any failure or exception.
		/// </summary>
		private bool RowFeildCheck(DataGridViewRow wrkRow, ref int iLength, bool ComplexChk = true)
		{
			try
			{
				bool result = true;
				for (int i = 6; i <= 12; i++)
				{
					bool flag = true;
					switch (i)
					{
					case 6:
					case 7:
					case 9:
					case 12:
						// Text cells use chkObjectIsNull, while the numeric cells below only test
						// for null.
						if (!CommonMotions.chkObjectIsNull(wrkRow.Cells[i].Value))
						{
							iLength = iLength + 1;
							int MaxLength = 0;
							switch (i)
							{
							case 6:
								MaxLength = 120;
								break;
							case 7:
								MaxLength = 120;
								break;
							case 9:
								MaxLength = s_UnitNameLength;
								break;
							case 12:
								MaxLength = s_NoteLength;
								break;
							}
							flag = CommonMotions.chkStringLength(wrkRow.Cells[i].Value.ToString(), MaxLength, false);
						}
						break;
					case 8:
					case 10:
					case 11:
						if (wrkRow.Cells[i].Value != null)
						{
							iLength = iLength + 1;
							if ((flag = CommonMotions.chkNumeric(RuntimeHelpers.GetObjectValue(wrkRow.Cells[i].Value))))
							{
								double num = 0.0;
								switch (i)
								{
								case 8:
									num = s_UnitCountDigit;
									break;
								case 10:
									num = s_UnitPriceDigit;
									break;
								case 11:
									// The line amount limit is 9,999,999,999, ten digits.
									num = 9999999999.0;
									break;
								}
								if (CommonMotions.cnvTruncate(CommonMotions.cnvDouble(RuntimeHelpers.GetObjectValue(wrkRow.Cells[i].Value))) > num)
								{
									flag = false;
								}
							}
						}
						break;
					}
					CommonMotions.chgBackColor(wrkRow.Cells[i], flag);
					result &= flag;
				}
				// Summary pages pass false and skip the quantity and unit checks below.
				if (!ComplexChk)
				{
					return result;
				}
				double num2 = CommonMotions.cnvDouble(RuntimeHelpers.GetObjectValue(wrkRow.Cells[8].Value));
				long num3 = CommonMotions.cnvLong(RuntimeHelpers.GetObjectValue(wrkRow.Cells[11].Value));
				string text = CommonMotions.cnvString(RuntimeHelpers.GetObjectValue(wrkRow.Cells[9].Value));
				// A row with a zero amount needs no quantity or unit.
				if (num3 == 0L)
				{
					return result;
				}
				// A nonzero amount needs both a nonzero quantity and a unit name, e.g. amount
				// 5,000 with quantity 0 fails. Cells 8, 9 and 11 are then all marked.
				if (num2 == 0.0 || text.Length <= 0)
				{
					CommonMotions.chgBackColor(wrkRow.Cells[8], false);
					CommonMotions.chgBackColor(wrkRow.Cells[11], false);
					CommonMotions.chgBackColor(wrkRow.Cells[9], false);
					result = false;
				}
				return result;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
				return false;
			}
		}

		/// <summary>
		/// Checks every valid row on every page before saving; rows are still checked after a
		/// failure, so every bad cell gets marked. No filled cell at all gives the "no data"
		/// message, and this takes priority over field errors. Otherwise, on errors, the last
		/// failing page is selected and an error message is shown.
		/// </summary>
		private bool DispFeildCheck()
		{
			bool result = true;
			int iLength = 0;
			EstimateInputPage estimateInputPage = null;
			try
			{
				bool complexChk = false;
				foreach (EstimateInputPage entryPage in m_EntryPage)
				{
					if (entryPage.Cotegory == CommonDefine.TabCotegory.Summary)
					{
						complexChk = false;
					}
					else
					{
						complexChk = true;
					}
					bool flag = true;
					foreach (DataGridViewRow row in entryPage.EntryDGV.Rows)
					{
						if (ChkGridLineEffectiveness(row))
						{
							flag &= RowFeildCheck(row, ref iLength, complexChk);
						}
					}
					if (!flag)
					{
						// Overwritten for each failing page, so the last failing page in
						// m_EntryPage order is the one shown.
						estimateInputPage = entryPage;
					}
					result &= flag;
				}
				if (iLength == 0)
				{
					MessageBox.Show("データが入力されていません、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				if (!result)
				{
					TabCollections.SelectedTab = estimateInputPage.EntryTab;
					MessageBox.Show("入力エラーがあります、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
				return false;
			}
		}

		/// <summary>
		/// Returns false and shows a message when ClsCommonApproval reports that the previous
		/// approval step for this construction is not settled.
		/// </summary>
		private bool CheckApprovalSequence()
		{
			try
			{
				if (!ClsCommonApproval.CheckProcessApprovalSequence(m_ConstructionCode, 1, 1))
				{
					MessageBox.Show("１つ前の承認が確定していません。", "承認順番エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
				return false;
			}
		}

		/// <summary>
		/// Loads one component master record by primary key into cm. The IO object is closed in
		/// finally on every path.
		/// </summary>
		private bool GetComponentRec(int ComponentKey, ref ComponentMaster cm)
		{
			IOMComponent iOMComponent = new IOMComponent();
			try
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append(iOMComponent.CreatePrimarykeyString(ComponentKey));
				return iOMComponent.SelectAction(stringBuilder.ToString(), ref cm);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
				return false;
			}
			finally
			{
				iOMComponent.close();
				iOMComponent = null;
            }
		}

		/// <summary>
		/// Same as GetComponentRec for item masters, except that key 0 returns false without a
		/// query; the IO object is still closed.
		/// </summary>
		private bool GetItemRec(int ItemKey, ref ConstructionItemMaster cm)
		{
			IOMConstructionItem iOMConstructionItem = new IOMConstructionItem();
			try
			{
				if (ItemKey == 0)
				{
					return false;
				}
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append(iOMConstructionItem.CreatePrimarykeyString(ItemKey));
				return iOMConstructionItem.SelectAction(stringBuilder.ToString(), ref cm);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
				return false;
			}
			finally
			{
				iOMConstructionItem.close();
				iOMConstructionItem = null;
            }
		}

		/// <summary>
		/// Appends a blank row when the cursor is on the last row of a tab with index 1 or higher.
		/// For a summary tab it relabels page 0's grid with letters; for a component tab it
		/// renumbers the grid and, unless the component is cell-locked, sets cell 16 to 1 so
		/// CalculateAmountAllocate counts the row. bEventStopFlg suppresses handlers during the add
		/// and is cleared in finally.
		/// </summary>
		private void GridLastLine()
		{
			try
			{
				int tabCnt = TabCollections.SelectedIndex;
				if (tabCnt < 1)
				{
					return;
				}
				DataGridViewEX entryDGV = m_EntryPage[tabCnt].EntryDGV;
				if (entryDGV.CurrentCell.RowIndex != entryDGV.Rows.Count - 1)
				{
					return;
				}
				bEventStopFlg = true;
				int index = entryDGV.Rows.Add();
				SetRowClearData(entryDGV, entryDGV.Rows.Count - 1);
				if (m_EntryPage[tabCnt].Cotegory == CommonDefine.TabCotegory.Summary)
				{
					LineReNumberingAlphaCharacter(m_EntryPage[0].EntryDGV);
				}
				if (m_EntryPage[tabCnt].Cotegory == CommonDefine.TabCotegory.Component)
				{
					LineReNumbering(m_EntryPage[tabCnt].EntryDGV);
					bool cellLockFlg = false;
					cellLockFlg = GetComponentCellLock(m_EntryPage[tabCnt].ItemCode, cellLockFlg);
					if (!cellLockFlg)
					{
						m_EntryPage[tabCnt].EntryDGV.Rows[index].Cells[16].Value = 1;
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
			}
			finally
			{
				bEventStopFlg = false;
			}
		}

		/// <summary>
		/// Grids are compared by Name, so a page grid named like dgvEntryData also counts as the
		/// total grid.
		/// </summary>
		private bool EqualTotalGridPage(DataGridViewEX dgv)
		{
			if (dgv.Name == dgvEntryData.Name)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Loads the construction record by m_ConstructionCode into the header labels and
		/// m_ConsumptionTaxFlg. It then appends DetailNo = 2 to the same where clause, so the
		/// detail query filters on both code and detail number. Returns false if the base record or
		/// that detail is missing. Detail 1 is then read by primary key for label 5.
		/// </summary>
		private bool DispHeader()
		{
			IOConstructionBaseInfo iOConstructionBaseInfo = new IOConstructionBaseInfo();
			IOConstructionBaseInfoDetail iOConstructionBaseInfoDetail = new IOConstructionBaseInfoDetail();
			try
			{
				List<ConstructionBaseInfoDetail> list = new List<ConstructionBaseInfoDetail>();
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.AppendFormat(" Where ConstructionCode = {0}", m_ConstructionCode);
				if (!iOConstructionBaseInfo.SelectAction(stringBuilder.ToString(), ref m_ConstructionBaseInfo))
				{
					return false;
				}
				m_dispLabelControl[0].Text = CommonMotions.cnvStringCodeFromInt(m_ConstructionBaseInfo.ConstructionCode, "-", 8);
				m_dispLabelControl[2].Text = CommonMotions.cnvDateToUndecidedString(m_ConstructionBaseInfo.EstimatesSubmittedDate);
				m_dispLabelControl[3].Text = CommonMotions.cnvDateToUndecidedString(m_ConstructionBaseInfo.StartDate);
				m_dispLabelControl[4].Text = CommonMotions.cnvDateToUndecidedString(m_ConstructionBaseInfo.EndDate);
				m_ConsumptionTaxFlg = m_ConstructionBaseInfo.ConsumptionTaxFlg;
				stringBuilder.AppendFormat(" And DetailNo = {0}", 2);
				if (!iOConstructionBaseInfoDetail.SelectAction(stringBuilder.ToString(), ref list))
				{
					return false;
				}
				if (list.Count == 0)
				{
					return false;
				}
				m_dispLabelControl[1].Text = list[0].DetailString;
				ConstructionBaseInfoDetail cmdp = new ConstructionBaseInfoDetail();
				string pk = iOConstructionBaseInfoDetail.CreatePrimarykeyString(m_ConstructionCode, 1);
				iOConstructionBaseInfoDetail.SelectAction(pk, ref cmdp);
				m_dispLabelControl[5].Text = cmdp.DetailString;
				return true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
				return false;
			}
			finally
			{
				iOConstructionBaseInfo.close();
				iOConstructionBaseInfo = null;
				iOConstructionBaseInfoDetail.close();
				iOConstructionBaseInfoDetail = null;
            }
		}

		private int GetTargetComponentCount(int TabCnt, int iLineCnt)
		{
			try
			{
				int result = TabCnt;
				DataGridViewEX entryDGV = m_EntryPage[TabCnt].EntryDGV;
				if (iLineCnt == 0 && entryDGV.Rows.Count == 0)
				{
					return 1;
				}
				int num = CommonMotions.cnvInt(RuntimeHelpers.GetObjectValue(entryDGV.Rows[iLineCnt].Cells[3].Value));
				int TabCnt2 = 0;
				RowToTabCount(TabCnt, iLineCnt, ref TabCnt2);
				if (TabCnt2 > 0)
				{
					result = TabCnt2;
					int num2 = m_EntryPage.Count - 1;
					for (int i = TabCnt2; i <= num2; i++)
					{
						if (m_EntryPage[i].BelongingToComponentCode != num)
						{
							result = i;
							break;
						}
					}
					if (result == TabCnt2)
					{
						result = TabCollections.TabCount;
					}
				}
				return result;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
				return 0;
			}
		}

		/// <summary>
		/// Summary pages are delegated to GetTargetComponentCount. Otherwise the result is one past
		/// the linked page, or one past TabCnt when the row is unlinked or the page is empty, e.g.
		/// a row linked to page 5 returns 6.
		/// </summary>
		private int GetTargetItemTabCount(int TabCnt, int iLineCnt)
		{
			try
			{
				if (m_EntryPage[TabCnt].Cotegory == CommonDefine.TabCotegory.Summary)
				{
					return GetTargetComponentCount(TabCnt, iLineCnt);
				}
				int result = TabCnt;
				if (iLineCnt == 0 && GetGridDataCount(TabCnt) == 0)
				{
					return TabCnt + 1;
				}
				int TabCnt2 = 0;
				RowToTabCount(TabCnt, iLineCnt, ref TabCnt2);
				if (TabCnt2 > 0)
				{
					result = TabCnt2;
				}
				return result + 1;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
				return 0;
			}
		}

		/// <summary>
		/// Returns the last index of the first contiguous run of other pages that share TabCnt's
		/// ComponentCode. The scan starts at index 0, passes over TabCnt itself and stops at the
		/// first mismatch after a match. Example: with pages 1 to 3 sharing a code and TabCnt 2,
		/// the result is 3. Returns TabCnt when no other page shares the code.
		/// </summary>
		private int GetTargetComponentTabLast(int TabCnt)
		{
			try
			{
				int result = TabCnt;
				int componentCode = m_EntryPage[TabCnt].ComponentCode;
				bool flag = false;
				int num = m_EntryPage.Count - 1;
				for (int i = 0; i <= num; i++)
				{
					if (i != TabCnt)
					{
						if (m_EntryPage[i].ComponentCode != componentCode)
						{
							if (flag)
							{
								break;
							}
							continue;
						}
						flag = true;
						result = i;
					}
				}
				return result;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
				return 0;
			}
		}

		/// <summary>
		/// Lets the user pick construction specs for the page's component and item, then inserts
		/// one row per chosen spec starting at RowCnt. Each row takes the spec's names, unit and
		/// unit price, with quantity and total set to 0. It returns Cancel without a dialog when
		/// bButtonOn is false or the picker has no data. The finally block disposes the dialog,
		/// resumes layout and refreshes the data count on every path, including early returns.
		/// </summary>
		private DialogResult CreateWorkLine(int TabCnt, int RowCnt, bool bButtonOn = false)
		{
			FrmConstructionSpecDiag frmConstructionSpecDiag = new FrmConstructionSpecDiag();
            DialogResult result = DialogResult.None;
			TabCollections.SuspendLayout();
			try
			{
				frmConstructionSpecDiag.ConstructionTypeCode = m_ConstructionBaseInfo.ConstructionType;
				frmConstructionSpecDiag.ComponentCode = m_EntryPage[TabCnt].ComponentCode;
				frmConstructionSpecDiag.ItemCode = m_EntryPage[TabCnt].ItemCode;
				if (!bButtonOn)
				{
					return DialogResult.Cancel;
				}
				if (!frmConstructionSpecDiag.DataExistCheck)
				{
					return DialogResult.Cancel;
				}
				frmConstructionSpecDiag.ShowDialog();
				if ((result = frmConstructionSpecDiag.EndButton) != DialogResult.OK)
				{
					return result;
				}
				List<ConstructionSpecMaster> selectData = frmConstructionSpecDiag.ConstructionSpec;
				bEventStopFlg = true;
				int num = RowCnt;
				int num2 = selectData.Count - 1;
				for (int i = 0; i <= num2; i++)
				{
					// num is passed by ref, so the row index CreateNewLine settles on is the one
					// cleared, filled and then incremented for the next spec.
					CreateNewLine(m_EntryPage[TabCnt].EntryDGV, ref num);
					SetRowClearData(m_EntryPage[TabCnt].EntryDGV, num);
					EstimateDataDetail dataRow = new EstimateDataDetail();
					dataRow.ConstructionCode = m_ConstructionCode;
					dataRow.ComponentCode = m_EntryPage[TabCnt].ComponentCode;
					dataRow.ItemCode = selectData[i].ItemCode;
					dataRow.SpecCode = selectData[i].SpecCode;
					dataRow.ItemName = selectData[i].ItemName;
					dataRow.SpecName = selectData[i].SpecName;
					dataRow.UnitCount = 0.0;
					dataRow.UnitName = selectData[i].UnitName;
					dataRow.UnitPrice = selectData[i].UnitPrice;
					dataRow.LineTotal = 0.0;
					SetItemWorkRowData(TabCnt, num, dataRow, string.Empty, true);
					num++;
				}
				bEventStopFlg = false;
				return result;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex2.Message);
				ProjectData.ClearProjectError();
				return DialogResult.None;
			}
			finally
			{
				frmConstructionSpecDiag.Dispose();
                frmConstructionSpecDiag = null;
                TabCollections.ResumeLayout();
				SetDataCount();
			}
		}
	}
}
