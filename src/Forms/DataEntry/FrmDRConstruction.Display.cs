/*
 * Fills and lays out the header fields and the first two of five DataGridViewEX grids on a
 * daily-report form, and keeps the column headings and total labels above them lined up with the
 * grid columns. SetDisplayObject must run first: it builds the control arrays and records the
 * design-time column widths and label positions that the resize and display methods index into. On
 * a resize, CellSizeChangesWhenChangingScreenSize widens selected columns of every grid from those
 * recorded widths and moves the matching labels. DataLoadAll clears the fields, loads the header
 * through DispHeader and then the grids through DetailDispData. Each method logs its own exception
 * and does not rethrow it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
	public partial class FrmDRConstruction : Form
	{
		/// <summary>
		/// Builds the lookup arrays shared by the other methods and takes a one-time snapshot of
		/// the layout, so it has to run before any resize or load.
		/// </summary>
		private void SetDisplayObject()
		{
			try
			{
				// m_DspControl is sized from the number of names in DspCtrlName, but only slots 0
				// to 7 are filled here. Any further slots stay null, which ClearDisplay skips.
				// With fewer than eight names the assignments throw, the error is logged, and
				// every later field is left unset.
				int length = Enum.GetNames(typeof(DspCtrlName)).Length;
				this.m_DspControl = new Control[length];
				this.m_DspControl[0] = this.label3;
				this.m_DspControl[1] = this.label47;
				this.m_DspControl[2] = this.dTPCreateDate;
				this.m_DspControl[3] = this.textBox;
				this.m_DspControl[4] = this.label15;
				this.m_DspControl[5] = this.label8;
				this.m_DspControl[6] = this.label11;
				this.m_DspControl[7] = this.lblLabel04;
				// This order fixes the index by which every other method reaches a grid: 0 for the
				// detail grid, 1 for vehicles, and 2 to 4 for the rest.
				this.m_DgvArray = new DataGridViewEX[]
				{
					this.dgvAllDisplay,
					this.dataGridViewEX1,
					this.dataGridViewEX2,
					this.dataGridViewEX3,
					this.dataGridViewEX4
				};
				// Each m_CellSizeN array keeps a grid's column widths by column Index as laid out
				// now. The SizeChangesGrid methods always start from these baseline widths, not
				// from the current ones, so repeated resizes do not keep adding width.
				DataGridViewEX dataGridViewEX = this.m_DgvArray[0];
				this.m_CellSize1 = new int[dataGridViewEX.ColumnCount];
				foreach (DataGridViewColumn dataGridViewColumn in dataGridViewEX.Columns)
				{
					this.m_CellSize1[dataGridViewColumn.Index] = dataGridViewColumn.Width;
				}
				dataGridViewEX = this.m_DgvArray[1];
				this.m_CellSize2 = new int[dataGridViewEX.ColumnCount];
				foreach (DataGridViewColumn dataGridViewColumn2 in dataGridViewEX.Columns)
				{
					this.m_CellSize2[dataGridViewColumn2.Index] = dataGridViewColumn2.Width;
				}
				dataGridViewEX = this.m_DgvArray[2];
				this.m_CellSize3 = new int[dataGridViewEX.ColumnCount];
				foreach (DataGridViewColumn dataGridViewColumn3 in dataGridViewEX.Columns)
				{
					this.m_CellSize3[dataGridViewColumn3.Index] = dataGridViewColumn3.Width;
				}
				dataGridViewEX = this.m_DgvArray[3];
				this.m_CellSize4 = new int[dataGridViewEX.ColumnCount];
				foreach (DataGridViewColumn dataGridViewColumn4 in dataGridViewEX.Columns)
				{
					this.m_CellSize4[dataGridViewColumn4.Index] = dataGridViewColumn4.Width;
				}
				dataGridViewEX = this.m_DgvArray[4];
				this.m_CellSize5 = new int[dataGridViewEX.ColumnCount];
				foreach (DataGridViewColumn dataGridViewColumn5 in dataGridViewEX.Columns)
				{
					this.m_CellSize5[dataGridViewColumn5.Index] = dataGridViewColumn5.Width;
				}
				// These labels sit around grid 1. Element 0 is also the reference label whose
				// width every SizeChangesGrid method compares with its grid's column 0 to decide
				// whether to restore the snapshot below.
				this.m_Grid1Control = new Label[]
				{
					this.label12,
					this.label6,
					this.label7,
					this.label13,
					this.label24,
					this.label25,
					this.label16,
					this.label49,
					this.label48,
					this.label17,
					this.label18,
					this.lblGrid1Total1,
					this.lblGrid1Total2,
					this.lblGrid1Total3
				};
				// The original Location and Size of each label are stored in parallel arrays at
				// the same index, so a label can be put back exactly.
				this.m_Grid1CtrlPoint = new Point[this.m_Grid1Control.Length];
				this.m_Grid1CtrlSize = new Size[this.m_Grid1Control.Length];
				for (int i = 0; i < this.m_Grid1Control.Length; i++)
				{
					this.m_Grid1CtrlPoint[i] = this.m_Grid1Control[i].Location;
					this.m_Grid1CtrlSize[i] = this.m_Grid1Control[i].Size;
				}
				this.m_Grid2Control = new Label[]
				{
					this.label23,
					this.label27,
					this.label26,
					this.label28,
					this.label29,
					this.label30,
					this.label31
				};
				this.m_Grid2CtrlPoint = new Point[this.m_Grid2Control.Length];
				this.m_Grid2CtrlSize = new Size[this.m_Grid2Control.Length];
				for (int j = 0; j < this.m_Grid2Control.Length; j++)
				{
					this.m_Grid2CtrlPoint[j] = this.m_Grid2Control[j].Location;
					this.m_Grid2CtrlSize[j] = this.m_Grid2Control[j].Size;
				}
				this.m_Grid3Control = new Label[]
				{
					this.label38,
					this.label32,
					this.label37,
					this.label36,
					this.label35,
					this.label34,
					this.label33
				};
				this.m_Grid3CtrlPoint = new Point[this.m_Grid3Control.Length];
				this.m_Grid3CtrlSize = new Size[this.m_Grid3Control.Length];
				for (int k = 0; k < this.m_Grid3Control.Length; k++)
				{
					this.m_Grid3CtrlPoint[k] = this.m_Grid3Control[k].Location;
					this.m_Grid3CtrlSize[k] = this.m_Grid3Control[k].Size;
				}
				this.m_Grid4Control = new Label[]
				{
					this.label45,
					this.label39,
					this.label44,
					this.label43
				};
				this.m_Grid4CtrlPoint = new Point[this.m_Grid4Control.Length];
				this.m_Grid4CtrlSize = new Size[this.m_Grid4Control.Length];
				for (int l = 0; l < this.m_Grid4Control.Length; l++)
				{
					this.m_Grid4CtrlPoint[l] = this.m_Grid4Control[l].Location;
					this.m_Grid4CtrlSize[l] = this.m_Grid4Control[l].Size;
				}
				this.m_Grid5Control = new Label[]
				{
					this.label46,
					this.label40,
					this.label42,
					this.label41
				};
				this.m_Grid5CtrlPoint = new Point[this.m_Grid5Control.Length];
				this.m_Grid5CtrlSize = new Size[this.m_Grid5Control.Length];
				for (int m = 0; m < this.m_Grid5Control.Length; m++)
				{
					this.m_Grid5CtrlPoint[m] = this.m_Grid5Control[m].Location;
					this.m_Grid5CtrlSize[m] = this.m_Grid5Control[m].Size;
				}
				this.m_ApplPnlList.Add(this.pnlApproval);
				this.m_ApplPnlList.Add(this.pnlApprovalButton);
			}
			catch (Exception ex)
			{
				// The exception is logged and swallowed, so a failure partway leaves the later
				// arrays null.
				this.logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// bNormal true puts the baseline widths back; false spreads the grid's spare width across
		/// chosen columns. The scroll position is reset first, so the label Locations read and
		/// written by the grid methods are measured with no scroll offset, matching the points
		/// stored in SetDisplayObject.
		/// </summary>
		private void CellSizeChangesWhenChangingScreenSize(bool bNormal)
		{
			try
			{
				this.pnlBase.AutoScrollPosition = new Point(0, 0);
				this.SizeChangesGrid1(bNormal);
				this.SizeChangesGrid2(bNormal);
				this.SizeChangesGrid3(bNormal);
				this.SizeChangesGrid4(bNormal);
				this.SizeChangesGrid5(bNormal);
			}
			catch (Exception ex)
			{
				this.logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// Resizes columns 2, 4, 7 and 8 of grid 1 and then rebuilds the label row positions from
		/// left to right. If the baseline widths add up to more than the grid width, it returns and
		/// changes nothing. Otherwise the surplus is split evenly. For example, a width of 1000
		/// with baseline columns summing to 900 gives (1000-900)/4 = 25 extra for each column, and
		/// integer division drops any remainder. The row header width is not subtracted for this
		/// grid.
		/// </summary>
		private void SizeChangesGrid1(bool bNormal)
		{
			try
			{
				DataGridViewEX dataGridViewEX = this.m_DgvArray[0];
				int num = this.m_CellSize1[2];
				int num2 = this.m_CellSize1[4];
				int num3 = this.m_CellSize1[7];
				int num4 = this.m_CellSize1[8];
				if (!bNormal)
				{
					int num5 = 0;
					for (int i = 0; i < dataGridViewEX.ColumnCount; i++)
					{
						num5 += this.m_CellSize1[i];
					}
					if (num5 > dataGridViewEX.Width)
					{
						return;
					}
					int num6 = (dataGridViewEX.Width - num5) / 4;
					num += num6;
					num2 += num6;
					num3 += num6;
					num4 += num6;
				}
				// If the grid's column 0 is as wide as the reference label, every grid-1 label is
				// first reset to its snapshot, so the positions below start from the design
				// layout.
				if (dataGridViewEX.Columns[0].Width == this.m_Grid1Control[0].Size.Width)
				{
					for (int j = 0; j < this.m_Grid1Control.Length; j++)
					{
						this.m_Grid1Control[j].Location = this.m_Grid1CtrlPoint[j];
						this.m_Grid1Control[j].Size = this.m_Grid1CtrlSize[j];
					}
				}
				// The widths go to both the grid columns and their heading labels. label16 spans
				// columns 7 and 8 and label18 spans columns 2 and 4, so each spanning label gets
				// the sum of the two widths.
				dataGridViewEX.Columns[2].Width = num;
				dataGridViewEX.Columns[4].Width = num2;
				dataGridViewEX.Columns[7].Width = num3;
				dataGridViewEX.Columns[8].Width = num4;
				this.label6.Width = num;
				this.label7.Width = num2;
				this.label49.Width = num3;
				this.label48.Width = num4;
				this.label16.Width = num3 + num4;
				this.label18.Width = num + num2;
				// num7 is a running X cursor that starts at the right edge of label6 and moves by
				// each label's width. For example, label6 at X=100 with num=150 puts label7 at
				// 250, and with num2=80 both label13 and label24 land at 330.
				int num7 = this.label6.Location.X + num;
				this.label7.Location = new Point(num7, this.label7.Location.Y);
				num7 += num2;
				this.label13.Location = new Point(num7, this.label13.Location.Y);
				this.label24.Location = new Point(num7, this.label24.Location.Y);
				num7 += this.label24.Width;
				this.label25.Location = new Point(num7, this.label25.Location.Y);
				num7 += this.label25.Width;
				this.label16.Location = new Point(num7, this.label16.Location.Y);
				this.label49.Location = new Point(num7, this.label49.Location.Y);
				num7 += num3;
				this.label48.Location = new Point(num7, this.label48.Location.Y);
				num7 += num4;
				this.label17.Location = new Point(num7, this.label17.Location.Y);
				// The totals row restarts from label18's X. Total1 sits just past the span of
				// columns 2 and 4, Total2 follows Total1, and Total3 is pushed past Total2 and the
				// span of columns 7 and 8.
				num7 = this.label18.Location.X + num + num2;
				this.lblGrid1Total1.Location = new Point(num7, this.lblGrid1Total1.Location.Y);
				num7 += this.lblGrid1Total1.Width;
				this.lblGrid1Total2.Location = new Point(num7, this.lblGrid1Total2.Location.Y);
				num7 += this.lblGrid1Total2.Width + num3 + num4;
				this.lblGrid1Total3.Location = new Point(num7, this.lblGrid1Total3.Location.Y);
			}
			catch (Exception ex)
			{
				this.logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// Same scheme as grid 1, for columns 1 to 4, except the row header width is taken out of
		/// the surplus. For example, a width of 800 with columns summing to 700 and a 40-pixel row
		/// header gives (800-740)/4 = 15 extra for each column.
		/// </summary>
		private void SizeChangesGrid2(bool bNormal)
		{
			try
			{
				DataGridViewEX dataGridViewEX = this.m_DgvArray[1];
				int num = this.m_CellSize2[1];
				int num2 = this.m_CellSize2[2];
				int num3 = this.m_CellSize2[3];
				int num4 = this.m_CellSize2[4];
				if (!bNormal)
				{
					int num5 = 0;
					for (int i = 0; i < dataGridViewEX.ColumnCount; i++)
					{
						num5 += this.m_CellSize2[i];
					}
					if (num5 > dataGridViewEX.Width)
					{
						return;
					}
					int num6 = (dataGridViewEX.Width - (num5 + dataGridViewEX.RowHeadersWidth)) / 4;
					num += num6;
					num2 += num6;
					num3 += num6;
					num4 += num6;
				}
				// The restore test reads the grid-1 reference label m_Grid1Control[0] and decides
				// whether grid 2's labels are reset to their snapshot.
				if (dataGridViewEX.Columns[0].Width == this.m_Grid1Control[0].Size.Width)
				{
					for (int j = 0; j < this.m_Grid2Control.Length; j++)
					{
						this.m_Grid2Control[j].Location = this.m_Grid2CtrlPoint[j];
						this.m_Grid2Control[j].Size = this.m_Grid2CtrlSize[j];
					}
				}
				dataGridViewEX.Columns[1].Width = num;
				dataGridViewEX.Columns[2].Width = num2;
				dataGridViewEX.Columns[3].Width = num3;
				dataGridViewEX.Columns[4].Width = num4;
				this.label26.Width = num;
				this.label28.Width = num2;
				this.label29.Width = num3;
				this.label30.Width = num4;
				// Each heading is placed at the right edge of the one before it, and label31 lands
				// just after the last widened column.
				int num7 = this.label26.Location.X + num;
				this.label28.Location = new Point(num7, this.label28.Location.Y);
				num7 += num2;
				this.label29.Location = new Point(num7, this.label29.Location.Y);
				num7 += num3;
				this.label30.Location = new Point(num7, this.label30.Location.Y);
				num7 += num4;
				this.label31.Location = new Point(num7, this.label31.Location.Y);
			}
			catch (Exception ex)
			{
				this.logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// Grid 3 widens columns 1, 3, 4 and 5 and leaves column 2 alone. Its heading label36 is
		/// moved but keeps its width, which is why the cursor adds label36.Width instead of a
		/// computed width.
		/// </summary>
		private void SizeChangesGrid3(bool bNormal)
		{
			try
			{
				DataGridViewEX dataGridViewEX = this.m_DgvArray[2];
				int num = this.m_CellSize3[1];
				int num2 = this.m_CellSize3[3];
				int num3 = this.m_CellSize3[4];
				int num4 = this.m_CellSize3[5];
				if (!bNormal)
				{
					int num5 = 0;
					for (int i = 0; i < dataGridViewEX.ColumnCount; i++)
					{
						num5 += this.m_CellSize3[i];
					}
					if (num5 > dataGridViewEX.Width)
					{
						return;
					}
					int num6 = (dataGridViewEX.Width - (num5 + dataGridViewEX.RowHeadersWidth)) / 4;
					num += num6;
					num2 += num6;
					num3 += num6;
					num4 += num6;
				}
				if (dataGridViewEX.Columns[0].Width == this.m_Grid1Control[0].Size.Width)
				{
					for (int j = 0; j < this.m_Grid3Control.Length; j++)
					{
						this.m_Grid3Control[j].Location = this.m_Grid3CtrlPoint[j];
						this.m_Grid3Control[j].Size = this.m_Grid3CtrlSize[j];
					}
				}
				dataGridViewEX.Columns[1].Width = num;
				dataGridViewEX.Columns[3].Width = num2;
				dataGridViewEX.Columns[4].Width = num3;
				dataGridViewEX.Columns[5].Width = num4;
				this.label37.Width = num;
				this.label35.Width = num2;
				this.label34.Width = num3;
				this.label33.Width = num4;
				int num7 = this.label37.Location.X + num;
				this.label36.Location = new Point(num7, this.label36.Location.Y);
				num7 += this.label36.Width;
				this.label35.Location = new Point(num7, this.label35.Location.Y);
				num7 += num2;
				this.label34.Location = new Point(num7, this.label34.Location.Y);
				num7 += num3;
				this.label33.Location = new Point(num7, this.label33.Location.Y);
			}
			catch (Exception ex)
			{
				this.logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// Grid 4 has only two growing columns, 1 and 2, so the surplus is halved. For example, a
		/// width of 600 with columns summing to 500 and a 40-pixel row header gives (600-540)/2 =
		/// 30 extra for each column.
		/// </summary>
		private void SizeChangesGrid4(bool bNormal)
		{
			try
			{
				DataGridViewEX dataGridViewEX = this.m_DgvArray[3];
				int num = this.m_CellSize4[1];
				int num2 = this.m_CellSize4[2];
				if (!bNormal)
				{
					int num3 = 0;
					for (int i = 0; i < dataGridViewEX.ColumnCount; i++)
					{
						num3 += this.m_CellSize4[i];
					}
					if (num3 > dataGridViewEX.Width)
					{
						return;
					}
					int num4 = (dataGridViewEX.Width - (num3 + dataGridViewEX.RowHeadersWidth)) / 2;
					num += num4;
					num2 += num4;
				}
				if (dataGridViewEX.Columns[0].Width == this.m_Grid1Control[0].Size.Width)
				{
					for (int j = 0; j < this.m_Grid4Control.Length; j++)
					{
						this.m_Grid4Control[j].Location = this.m_Grid4CtrlPoint[j];
						this.m_Grid4Control[j].Size = this.m_Grid4CtrlSize[j];
					}
				}
				dataGridViewEX.Columns[1].Width = num;
				dataGridViewEX.Columns[2].Width = num2;
				this.label44.Width = num;
				this.label43.Width = num2;
				int num5 = this.label44.Location.X + num;
				this.label43.Location = new Point(num5, this.label43.Location.Y);
			}
			catch (Exception ex)
			{
				this.logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// Grid 5 grows only column 3, which takes the whole surplus with no division. For example,
		/// 700 - (600 + 40) gives 60 extra.
		/// </summary>
		private void SizeChangesGrid5(bool bNormal)
		{
			try
			{
				DataGridViewEX dataGridViewEX = this.m_DgvArray[4];
				int num = this.m_CellSize5[3];
				if (!bNormal)
				{
					int num2 = 0;
					for (int i = 0; i < dataGridViewEX.ColumnCount; i++)
					{
						num2 += this.m_CellSize5[i];
					}
					if (num2 > dataGridViewEX.Width)
					{
						return;
					}
					int num3 = dataGridViewEX.Width - (num2 + dataGridViewEX.RowHeadersWidth);
					num += num3;
				}
				if (dataGridViewEX.Columns[0].Width == this.m_Grid1Control[0].Size.Width)
				{
					for (int j = 0; j < this.m_Grid5Control.Length; j++)
					{
						this.m_Grid5Control[j].Location = this.m_Grid5CtrlPoint[j];
						this.m_Grid5Control[j].Size = this.m_Grid5CtrlSize[j];
					}
				}
				dataGridViewEX.Columns[3].Width = num;
				this.label41.Width = num;
			}
			catch (Exception ex)
			{
				this.logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// Blanks the Text of every non-null header control. A control whose exact type is
		/// DateTimePicker is left alone, because setting its Text to empty would not clear a date.
		/// A subclass of DateTimePicker would fail the exact type test and be blanked.
		/// </summary>
		private void ClearDisplay()
		{
			try
			{
				foreach (Control control in this.m_DspControl)
				{
					if (!Common.CommonMotions.chkObjectIsNull(control) && !control.GetType().Equals(typeof(DateTimePicker)))
					{
						control.Text = "";
					}
				}
				// The m_bChengeAns flag is reset after the fields are emptied, so clearing is not
				// recorded as an edit.
				this.m_bChengeAns = false;
			}
			catch (Exception ex)
			{
				this.logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// Returns false only when the construction detail record is missing or an exception
		/// occurs, and DataLoadAll then skips the grids. The daily-data and person lookups ignore
		/// their result, so on a miss the default fields of the model objects are shown. All three
		/// IO objects are closed in finally on every path, including the early return.
		/// </summary>
		private bool DispHeader()
		{
			DB.IOAccess.IOConstructionBaseInfoDetail ioconstructionBaseInfoDetail = new DB.IOAccess.IOConstructionBaseInfoDetail();
			DB.IOAccess.IODailyDataConstruction iodailyDataConstruction = new DB.IOAccess.IODailyDataConstruction();
			DB.IOAccess.IOMPersonInCharge iompersonInCharge = new DB.IOAccess.IOMPersonInCharge();
			try
			{
				string key = ioconstructionBaseInfoDetail.CreatePrimarykeyString(this.m_ConstructionCode, 2);
				DataModel.ConstructionBaseInfoDetail constructionBaseInfoDetail = new DataModel.ConstructionBaseInfoDetail();
				if (!ioconstructionBaseInfoDetail.SelectAction(key, ref constructionBaseInfoDetail, true))
				{
					return false;
				}
				this.m_DspControl[0].Text = this.m_ConstructionCode.ToString();
				// Slot 0 shows the construction code and slot 1 the detail text of the record
				// found above.
				this.m_DspControl[1].Text = constructionBaseInfoDetail.DetailString;
				// The daily record is keyed by person, the target day from GetTargetToday and the
				// construction code.
				key = iodailyDataConstruction.CreatePrimarykeyString(this.m_PersonCode, this.GetTargetToday(), this.m_ConstructionCode);
				DataModel.DailyDataConstruction dailyDataConstruction = new DataModel.DailyDataConstruction();
				iodailyDataConstruction.SelectAction(key, ref dailyDataConstruction, true);
				// A DailyDataDate of DateTime.MinValue leaves the date picker on its current value
				// instead of showing that date.
				if (dailyDataConstruction.DailyDataDate != DateTime.MinValue)
				{
					this.dTPCreateDate.Value = dailyDataConstruction.DailyDataDate;
				}
				this.m_DspControl[3].Text = dailyDataConstruction.Weather;
				// Fills slots 4 to 6 from m_ConstructionBaseInfo, which this method does not load.
				this.SetConstructionTime();
				int personCode = this.m_PersonCode;
				key = iompersonInCharge.CreatePrimarykeyString(personCode);
				DataModel.PersonInChargeMaster personInChargeMaster = new DataModel.PersonInChargeMaster();
				iompersonInCharge.SelectAction(key, ref personInChargeMaster, true);
				this.m_DspControl[7].Text = personInChargeMaster.PersonName;
				return true;
			}
			catch (Exception ex)
			{
				this.logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
				return false;
			}
			finally
			{
				ioconstructionBaseInfoDetail.close();
				ioconstructionBaseInfoDetail = null;
				iodailyDataConstruction.close();
				iodailyDataConstruction = null;
				iompersonInCharge.close();
				iompersonInCharge = null;
			}
		}

		/// <summary>
		/// Writes the construction start and end dates into slots 5 and 6. A date equal to
		/// DateTime.MinValue is shown through cnvDateToUndecidedString. The duration in slot 4 is
		/// written only when both dates are set, formatted with two decimals; otherwise slot 4
		/// keeps the empty text left by ClearDisplay.
		/// </summary>
		private void SetConstructionTime()
		{
			try
			{
				DateTime constructionPeriodStart = this.m_ConstructionBaseInfo.ConstructionPeriodStart;
				DateTime constructionPeriodEnd = this.m_ConstructionBaseInfo.ConstructionPeriodEnd;
				bool flag = true;
				if (constructionPeriodStart != DateTime.MinValue)
				{
					this.m_DspControl[5].Text = constructionPeriodStart.ToShortDateString();
				}
				else
				{
					this.m_DspControl[5].Text = Common.CommonMotions.cnvDateToUndecidedString(constructionPeriodStart);
					flag = false;
				}
				if (constructionPeriodEnd != DateTime.MinValue)
				{
					this.m_DspControl[6].Text = constructionPeriodEnd.ToShortDateString();
				}
				else
				{
					this.m_DspControl[6].Text = Common.CommonMotions.cnvDateToUndecidedString(constructionPeriodEnd);
					flag = false;
				}
				if (flag)
				{
					this.m_DspControl[4].Text = Common.CommonMotions.DiffMounthTimes(constructionPeriodStart, constructionPeriodEnd).ToString("0.00");
				}
			}
			catch (Exception ex)
			{
				this.logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// The order is required: the fields are cleared, then the header is loaded, and the grids
		/// load only if the header loaded. The finally block clears m_bChengeAns again, so filling
		/// the controls during the load leaves the flag false.
		/// </summary>
		private void DataLoadAll()
		{
			try
			{
				this.ClearDisplay();
				if (!this.DispHeader())
				{
					return;
				}
				this.DetailDispData();
			}
			catch (Exception ex)
			{
				this.logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
			}
			finally
			{
				this.m_bChengeAns = false;
			}
		}

		/// <summary>
		/// DisplayDetail and DisplayVehicles log their own exceptions, so a failure in either does
		/// not stop the calls after it.
		/// </summary>
		private void DetailDispData()
		{
			try
			{
				this.DisplayDetail();
				this.DisplayVehicles();
				this.DisplayMaterials();
				this.DisplaySubcontractors();
				this.DisplayField();
			}
			catch (Exception ex)
			{
				this.logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// Loads grid 1 with one row for each detail record of the target day, joined to the
		/// job-category and company names. Each result row is an object array whose positions 0 to
		/// 8 follow the SELECT list, and the loop below reads it by those positions.
		/// </summary>
		private void DisplayDetail()
		{
			DB.IOAccess.IODailyDataDetail iodailyDataDetail = new DB.IOAccess.IODailyDataDetail();
			DataGridViewEX dataGridViewEX = this.m_DgvArray[0];
			try
			{
				dataGridViewEX.Rows.Clear();
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("SELECT");
				stringBuilder.Append(" A.JOBCATEGORYCODE");
				stringBuilder.Append(", B.JOBCATEGORYNAME");
				stringBuilder.Append(", A.COMPANYCODE");
				stringBuilder.Append(", C.COMPANYNAME");
				stringBuilder.Append(", A.TODAYHEADCOUNT");
				stringBuilder.Append(", A.TOTALHEADCOUNT");
				stringBuilder.Append(", A.TODAYWORK");
				stringBuilder.Append(", A.NEXTDAYWORK");
				stringBuilder.Append(", A.NEXTDAYHEADCOUNT");
				stringBuilder.Append(" FROM DAILYDATADETAIL A");
				stringBuilder.Append(" LEFT JOIN SUBCONTRACTORJOBCATEGORY B ON A.JOBCATEGORYCODE = B.JOBCATEGORYCODE");
				stringBuilder.Append(" LEFT JOIN SUBCONTRACTORMASTER C ON A.COMPANYCODE = C.COMPANYCODE");
				stringBuilder.Append(iodailyDataDetail.CreatePrimarykeyString(this.m_PersonCode, this.GetTargetToday(), this.m_ConstructionCode, 0));
				stringBuilder.Append(" ORDER BY A.SEQNO");
				ArrayList arrayList = new ArrayList();
				// If the query fails or returns nothing, MaxDateCheck tries to refill arrayList
				// from another date's next-day plan. Only if that also finds nothing does the grid
				// get s_MinRowCountGrid[0] blank rows, with only the labels set below as totals.
				if (!iodailyDataDetail.ExecuteReader(stringBuilder.ToString(), ref arrayList, true) || arrayList.Count == 0)
				{
					if (!this.MaxDateCheck(ref arrayList))
					{
						dataGridViewEX.Rows.Add(this.s_MinRowCountGrid[0]);
						this.lblGrid1Total1.Text = "0.0";
						double totalHeadCount = this.GetTotalHeadCount(true, 0, 0);
						// The "#,#.#" format turns 0 into an empty string, so a zero total shows
						// blank, while a nonzero value such as 12.5 shows as "12.5".
						if (totalHeadCount == 0.0)
						{
							this.lblGrid1Total2.Text = totalHeadCount.ToString("#,#.#");
						}
						else
						{
							this.lblGrid1Total2.Text = totalHeadCount.ToString("#,0.0");
						}
						this.lblGrid1Total3.Text = "0.0";
						return;
					}
				}
				// num numbers the rows from 1, and num2, num3 and num4 add up result positions 4,
				// 5 and 8: today's, cumulative and next-day head counts.
				int num = 1;
				double num2 = 0.0;
				double num3 = 0.0;
				double num4 = 0.0;
				int num5 = 0;
				string text = string.Empty;
				string[] array = new string[3];
				foreach (object[] array2 in arrayList)
				{
					num2 += Common.CommonMotions.cnvDouble(array2[4]);
					num3 += Common.CommonMotions.cnvDouble(array2[5]);
					num4 += Common.CommonMotions.cnvDouble(array2[8]);
					num5 = Common.CommonMotions.cnvInt(array2[2]);
					// Company code -1 shows s_MyCompanyName in place of the joined company name.
					if (num5 == -1)
					{
						text = this.s_MyCompanyName;
					}
					else
					{
						text = Common.CommonMotions.cnvString(array2[3]);
					}
					// Each count picks its format by value: zero uses "#,#.#", which prints
					// nothing, and nonzero uses "#,0.0", so 1234.5 shows "1,234.5" and 0.5 shows
					// "0.5".
					if (Common.CommonMotions.cnvDouble(array2[4]) == 0.0)
					{
						array[0] = "#,#.#";
					}
					else
					{
						array[0] = "#,0.0";
					}
					if (Common.CommonMotions.cnvDouble(array2[5]) == 0.0)
					{
						array[1] = "#,#.#";
					}
					else
					{
						array[1] = "#,0.0";
					}
					if (Common.CommonMotions.cnvDouble(array2[8]) == 0.0)
					{
						array[2] = "#,#.#";
					}
					else
					{
						array[2] = "#,0.0";
					}
					int num6 = dataGridViewEX.Rows.Add(1);
					DataGridViewRow dataGridViewRow = dataGridViewEX.Rows[num6];
					dataGridViewRow.Cells[0].Value = num++;
					dataGridViewRow.Cells[1].Value = Common.CommonMotions.cnvInt(array2[0]);
					dataGridViewRow.Cells[2].Value = Common.CommonMotions.cnvString(array2[1]);
					dataGridViewRow.Cells[3].Value = num5;
					dataGridViewRow.Cells[4].Value = text;
					dataGridViewRow.Cells[5].Value = Common.CommonMotions.cnvDouble(array2[4]).ToString(array[0]);
					dataGridViewRow.Cells[6].Value = Common.CommonMotions.cnvDouble(array2[5]).ToString(array[1]);
					dataGridViewRow.Cells[7].Value = Common.CommonMotions.cnvString(array2[6]);
					dataGridViewRow.Cells[8].Value = Common.CommonMotions.cnvString(array2[7]);
					dataGridViewRow.Cells[9].Value = Common.CommonMotions.cnvDouble(array2[8]).ToString(array[2]);
					// The text columns also carry their full value as a tooltip, for text too long
					// for the column.
					dataGridViewRow.Cells[2].ToolTipText = Common.CommonMotions.cnvString(array2[1]);
					dataGridViewRow.Cells[4].ToolTipText = Common.CommonMotions.cnvString(array2[3]);
					dataGridViewRow.Cells[7].ToolTipText = Common.CommonMotions.cnvString(array2[6]);
					dataGridViewRow.Cells[8].ToolTipText = Common.CommonMotions.cnvString(array2[7]);
				}
				this.lblGrid1Total1.Text = num2.ToString("#,0.0");
				this.lblGrid1Total3.Text = num4.ToString("#,0.0");
				// Total2 is the value from GetTotalHeadCount(true, 0, 0) plus today's sum, while
				// Total1 and Total3 are plain sums of the loaded rows.
				this.lblGrid1Total2.Text = (this.GetTotalHeadCount(true, 0, 0) + num2).ToString("#,0.0");
				// Blank rows are added only when more than one is missing. With a minimum of 10, 9
				// loaded rows give 10-9 = 1 and nothing is added, while 5 loaded rows give 5
				// added.
				int num7 = this.s_MinRowCountGrid[0] - dataGridViewEX.RowCount;
				if (num7 > 1)
				{
					dataGridViewEX.Rows.Add(num7);
				}
			}
			catch (Exception ex)
			{
				this.logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
			}
			finally
			{
				// Runs even after the early return or an error, so the connection is closed and
				// the grid renumbered on every path.
				iodailyDataDetail.close();
				iodailyDataDetail = null;
				this.GridReNumber(dataGridViewEX);
			}
		}

		/// <summary>
		/// Fills DispList by reference and returns true only when rows were read. It returns false
		/// without querying when GetFPNDataDate(1) gives DateTime.MinValue, and also on a query
		/// failure, no rows or an exception.
		/// </summary>
		private bool MaxDateCheck(ref ArrayList DispList)
		{
			DB.IOAccess.IODailyDataDetail iodailyDataDetail = new DB.IOAccess.IODailyDataDetail();
			try
			{
				DateTime fpndataDate = this.GetFPNDataDate(1);
				if (fpndataDate == DateTime.MinValue)
				{
					return false;
				}
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("SELECT");
				stringBuilder.Append(" A.JOBCATEGORYCODE");
				stringBuilder.Append(", B.JOBCATEGORYNAME");
				stringBuilder.Append(", A.COMPANYCODE");
				stringBuilder.Append(", C.COMPANYNAME");
				// The SELECT list keeps DisplayDetail's nine positions so the same loop can read
				// it: next-day count as today's count, previous total plus next-day count as the
				// total, next-day work in both work slots, and 0 as the next-day count.
				stringBuilder.Append(", A.NEXTDAYHEADCOUNT");
				stringBuilder.Append(", (A.TOTALHEADCOUNT + A.NEXTDAYHEADCOUNT)");
				stringBuilder.Append(", A.NEXTDAYWORK");
				stringBuilder.Append(", A.NEXTDAYWORK");
				stringBuilder.Append(", 0");
				stringBuilder.Append(" FROM DAILYDATADETAIL A");
				stringBuilder.Append(" LEFT JOIN SUBCONTRACTORJOBCATEGORY B ON A.JOBCATEGORYCODE = B.JOBCATEGORYCODE");
				stringBuilder.Append(" LEFT JOIN SUBCONTRACTORMASTER C ON A.COMPANYCODE = C.COMPANYCODE");
				stringBuilder.Append(iodailyDataDetail.CreatePrimarykeyString(this.m_PersonCode, fpndataDate, this.m_ConstructionCode, 0));
				stringBuilder.Append(" ORDER BY A.SEQNO");
				if (!iodailyDataDetail.ExecuteReader(stringBuilder.ToString(), ref DispList, true) || DispList.Count == 0)
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				this.logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
			}
			finally
			{
				iodailyDataDetail.close();
				iodailyDataDetail = null;
			}
			return false;
		}

		/// <summary>
		/// Recalculates the three grid-1 totals from the cell values in columns 5, 6 and 9 of every
		/// row, including blank padding rows. Unlike DisplayDetail, Total2 here is only the sum of
		/// column 6, with no GetTotalHeadCount added.
		/// </summary>
		private void SetGrid1Total()
		{
			try
			{
				DataGridViewEX dataGridViewEX = this.m_DgvArray[0];
				double num = 0.0;
				double num2 = 0.0;
				double num3 = 0.0;
				foreach (object obj in dataGridViewEX.Rows)
				{
					DataGridViewRow dataGridViewRow = (DataGridViewRow)obj;
					num += Common.CommonMotions.cnvDouble(dataGridViewRow.Cells[5].Value);
					num2 += Common.CommonMotions.cnvDouble(dataGridViewRow.Cells[6].Value);
					num3 += Common.CommonMotions.cnvDouble(dataGridViewRow.Cells[9].Value);
				}
				this.lblGrid1Total1.Text = num.ToString("#,0.0");
				this.lblGrid1Total2.Text = num2.ToString("#,0.0");
				this.lblGrid1Total3.Text = num3.ToString("#,0.0");
			}
			catch (Exception ex)
			{
				this.logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// Loads grid 2 with the vehicle records for the same person, day and construction, ordered
		/// by SEQNO. A failed or empty read gives s_MinRowCountGrid[1] blank rows; otherwise rows
		/// are padded under the same more-than-one-missing rule as grid 1.
		/// </summary>
		private void DisplayVehicles()
		{
			DB.IOAccess.IODailyDataVehicles iodailyDataVehicles = new DB.IOAccess.IODailyDataVehicles();
			DataGridViewEX dataGridViewEX = this.m_DgvArray[1];
			try
			{
				dataGridViewEX.Rows.Clear();
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append(iodailyDataVehicles.CreatePrimarykeyString(this.m_PersonCode, this.GetTargetToday(), this.m_ConstructionCode, 0));
				stringBuilder.Append(" ORDER BY SEQNO");
				List<DataModel.DailyDataVehicles> list = new List<DataModel.DailyDataVehicles>();
				if (!iodailyDataVehicles.SelectAction(stringBuilder.ToString(), ref list, true) || list.Count == 0)
				{
					dataGridViewEX.Rows.Add(this.s_MinRowCountGrid[1]);
				}
				else
				{
					int num = 1;
					foreach (DataModel.DailyDataVehicles dailyDataVehicles in list)
					{
						int num2 = dataGridViewEX.Rows.Add(1);
						DataGridViewRow dataGridViewRow = dataGridViewEX.Rows[num2];
						dataGridViewRow.Cells[0].Value = num++;
						dataGridViewRow.Cells[1].Value = dailyDataVehicles.Model;
						dataGridViewRow.Cells[2].Value = dailyDataVehicles.Performance;
						dataGridViewRow.Cells[3].Value = dailyDataVehicles.Owner;
						dataGridViewRow.Cells[4].Value = dailyDataVehicles.Driver;
						// Start and end times use the short time format, with "～" in column 6
						// between them.
						dataGridViewRow.Cells[5].Value = dailyDataVehicles.StartWorkingTime.ToShortTimeString();
						dataGridViewRow.Cells[6].Value = "～";
						dataGridViewRow.Cells[7].Value = dailyDataVehicles.EndWorkingTime.ToShortTimeString();
						dataGridViewRow.Cells[1].ToolTipText = dailyDataVehicles.Model;
						dataGridViewRow.Cells[2].ToolTipText = dailyDataVehicles.Performance;
						dataGridViewRow.Cells[3].ToolTipText = dailyDataVehicles.Owner;
						dataGridViewRow.Cells[4].ToolTipText = dailyDataVehicles.Driver;
					}
					int num3 = this.s_MinRowCountGrid[1] - dataGridViewEX.RowCount;
					if (num3 > 1)
					{
						dataGridViewEX.Rows.Add(num3);
					}
				}
			}
			catch (Exception ex)
			{
				this.logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
			}
			finally
			{
				// The finally block always closes the IO object, renumbers the rows and then calls
				// SetGrid2FixString, so blank padding rows also get a number and the separator.
				iodailyDataVehicles.close();
				iodailyDataVehicles = null;
				this.GridReNumber(dataGridViewEX);
				this.SetGrid2FixString();
			}
		}

		/// <summary>
		/// Walks every row of grid 2, numbering column 0 from 1 and writing "～" into column 6, so
		/// the separator shows even on rows that have no vehicle data.
		/// </summary>
		private void SetGrid2FixString()
		{
			try
			{
				DataGridViewEX dataGridViewEX = this.m_DgvArray[1];
				int num = 1;
				foreach (object obj in dataGridViewEX.Rows)
				{
					DataGridViewRow dataGridViewRow = (DataGridViewRow)obj;
					dataGridViewRow.Cells[0].Value = num++;
					dataGridViewRow.Cells[6].Value = "～";
				}
			}
			catch (Exception ex)
			{
				this.logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
			}
		}
	}
}
