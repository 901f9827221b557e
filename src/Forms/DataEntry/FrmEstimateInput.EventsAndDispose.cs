/*
 * Handles the estimate-input form's button and grid events: putting the case on hold or rejecting
 * it, opening the subcontractor dialog, printing, cancelling, showing help, and disposing. Hold
 * and reject share one flow. Each checks CheckApprovalSequence, asks for confirmation, and fills a
 * temporary FrmApprovalScreen with the construction code, the approval code and the default order
 * number. It then calls ApprovalDataUpDate with a status number. On success it sets m_ParentEnd,
 * clears ClsExcute, resets m_CloseingProcessOn and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.Forms.CustomControls;
#pragma warning disable CS1591
namespace ProcessManagement.Forms.DataEntry
{
	public partial class FrmEstimateInput : Form
	{
		private void btnOnHold_Click(object sender, EventArgs e)
		{
			FrmApprovalScreen frmApprovalScreen = new FrmApprovalScreen();
			try
			{
				// The sequence check runs before the confirmation prompt, so the user is only
				// asked when the approval order allows the action.
				if (!CheckApprovalSequence())
				{
					return;
				}
				if (MessageBox.Show("案件を保留とします、よろしいでしょうか？", "保留確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
				{
					return;
				}
				frmApprovalScreen.ConstructionCode = m_ConstructionCode;
				// The approval code is the key whose value exactly matches the estimate-approval
				// name; if no entry matches, First throws and the catch below logs it.
				frmApprovalScreen.ApprovalCode = ClsExcute.AppovalList.First(delegate(KeyValuePair<int, string> x)
				{
					return x.Value.Equals("積算見積書承認");
				}).Key;
				frmApprovalScreen.OrderNo = CommonDefine.s_Default_OrderNo;
				// Status 1 is passed for hold, where the reject handler passes 3; the other two
				// arguments are the same in both handlers.
				if (!frmApprovalScreen.ApprovalDataUpDate(1, false, true))
				{
					string text = "保留に失敗しました。";
					string caption = "保留エラー";
					MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				CommonMotions.EntryEndMessage("保留", "");
				m_ParentEnd = true;
				ClsExcute.ClearProcess();
				m_CloseingProcessOn = false;
				Close();
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
			finally
			{
				// The finally block also runs on the early returns, so the approval screen created
				// at the top is disposed on every path.
				frmApprovalScreen.Dispose();
				frmApprovalScreen = null;
			}
		}
		private void btnNotApproval_Click(object sender, EventArgs e)
		{
			FrmApprovalScreen frmApprovalScreen = new FrmApprovalScreen();
			try
			{
				// Only a user who passes ConstrAppLastOrder for this construction code and the
				// default order number may reject, and this is checked before the sequence check
				// and the confirmation.
				if (!ClsCommonApproval.ConstrAppLastOrder(m_ConstructionCode, 1, CommonDefine.s_Default_OrderNo, CommonMotions.LoginUserData.PersonCode))
				{
					string text = "最終承認資格者以外は不承認にできません。";
					string caption = "不承認不可";
					MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					if (!CheckApprovalSequence())
					{
						return;
					}
					if (MessageBox.Show("案件を不承認します、よろしいでしょうか？", "不承認確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
					{
						return;
					}
					frmApprovalScreen.ConstructionCode = m_ConstructionCode;
					frmApprovalScreen.ApprovalCode = ClsExcute.AppovalList.First(delegate(KeyValuePair<int, string> x)
					{
						return x.Value.Equals("積算見積書承認");
					}).Key;
					frmApprovalScreen.OrderNo = CommonDefine.s_Default_OrderNo;
					if (!frmApprovalScreen.ApprovalDataUpDate(3, false, true))
					{
						string text2 = "不承認に失敗しました。";
						string caption2 = "不承認エラー";
						MessageBox.Show(text2, caption2, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					else
					{
						CommonMotions.EntryEndMessage("不承認", "");
						m_ParentEnd = true;
						ClsExcute.ClearProcess();
						m_CloseingProcessOn = false;
						Close();
					}
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
			finally
			{
				frmApprovalScreen.Dispose();
				frmApprovalScreen = null;
			}
		}
		private void btnSubConstructor_Click(object sender, EventArgs e)
		{
			try
			{
				// SelectedCells[0] throws when no cell is selected; the catch logs it and nothing
				// opens.
				int num = TabCollections.SelectedIndex;
				DataGridViewEX entryDGV = m_EntryPage[num].EntryDGV;
				DataGridViewCell dataGridViewCell = entryDGV.SelectedCells[0];
				// The dialog opens only from column 14; on Component tabs the row's column 16 must
				// also convert to a nonzero value.
				if (dataGridViewCell.ColumnIndex != 14)
				{
					return;
				}
				if (m_EntryPage[num].Cotegory == CommonDefine.TabCotegory.Component)
				{
					int rowIndex = dataGridViewCell.RowIndex;
					if (CommonMotions.cnvInt(entryDGV.Rows[rowIndex].Cells[16].Value) == 0)
					{
						string text = "選択できません、下位に入力タブがないか確認してください。";
						string caption = "入力確認";
						MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
				}
				ShowSubConstructorDiag(num);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}
		private void dgvEntryData_Scroll(object sender, ScrollEventArgs e)
		{
			DataGridViewEX dataGridViewEX = (DataGridViewEX)sender;
			// Only horizontal scrolling clears the selection; vertical scrolling keeps it.
			if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
			{
				dataGridViewEX.ClearSelection();
			}
		}
		private void btnRequestPrint_Click(object sender, EventArgs e)
		{
			PrintProcess();
		}
		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Only raises the cancel flag; the form stays open.
			m_Canceled = true;
		}
		private void btnHelp_Click(object sender, EventArgs e)
		{
			try
			{
				// The null check keeps at most one help window open, because FrmHelp_FormClosed
				// resets the field when it closes.
				if (helpfrm == null)
				{
					helpfrm = new FrmHelp();
					helpfrm.FormClosed += FrmHelp_FormClosed;
					helpfrm.ProcessNo = 3;
					helpfrm.Show(this);
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				helpfrm.Dispose();
				helpfrm = null;
			}
		}
		private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				// The field is nulled after disposing so the next help click builds a new window,
				// and Activate returns focus to this form.
				helpfrm.Dispose();
				helpfrm = null;
				GC.Collect();
				Activate();
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
