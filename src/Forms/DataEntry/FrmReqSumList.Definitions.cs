/*
 * Holds the shared definitions of FrmReqSumList: a log4net logger, a process number, a private
 * approver record and the enums whose integer values serve as positions and codes. It also holds
 * two handlers for closing sub forms and two helpers. GetConstructionCode sets m_ConstructionCode
 * from the grid's current row. GetBaseInfoData then uses that field as the key to load
 * m_ConstructionBaseInfo, so it must run after GetConstructionCode. Each method here catches
 * exceptions and logs them with the calling method's name instead of letting them propagate.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using ProcessManagement.Common;
using ProcessManagement.DB;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;

namespace ProcessManagement.Forms.DataEntry
{
	public partial class FrmReqSumList : Form
	{
		#region ログ・処理番号
		/// <summary>
		/// The logger is named after the declaring type, found by reflection, so log lines from
		/// every part of this partial class share one logger name.
		/// </summary>
		private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Process number for this form, held in a static field and therefore shared by every
		/// instance.
		/// </summary>
		private static int s_CurrentProcessNo = 29;
		#endregion
		#region 承認者データ
		/// <summary>
		/// One approver entry: an integer key, the text shown for it, its order and its approval
		/// authority value.
		/// </summary>
		private class ShoninData
		{
			public int Key { get; set; }
			public string Value { get; set; }
			public int Order { get; set; }
			public int ApprovalAuthority { get; set; }
		}
		#endregion
		#region 列挙型
		/// <summary>
		/// Values are cell indexes into dgvData rows; GetConstructionCode casts GenbaCode to int
		/// and uses it directly in Cells[]. Inserting or moving a column means renumbering every
		/// member after it.
		/// </summary>
		private enum DispColumn : int
		{
			CompanyDispOrder = 0,
			ApprovalEndFlg = 1,
			UpdateDate = 2,
			RowState = 3,
			RowVisible = 4,
			RowType = 5,
			GoukeiSeqNo = 6,
			SeqNo = 7,
			LineCount = 8,
			No = 9,
			SubConstractorCode = 10,
			CompanyCode = 11,
			CompanyName = 12,
			GenbaCode = 13,
			Period = 14,
			GenbaName = 15,
			CompanyName2 = 16,
			LedgerRowLine = 17,
			DetailName = 18,
			LabourKind = 19,
			SomuSeikyu = 20,
			SomuKosoku = 21,
			SomuKanamono = 22,
			SomuSannhaiZei = 23,
			KojiSeikyu = 24,
			KojiNebiki = 25,
			KojiSousai = 26,
			JikaiKurikosi = 27,
			KojiKosoku = 28,
			KojiKanamono = 29,
			KojiSannhaiZei = 30,
			KyoryokuKin = 31,
			KyoryokuKinRitu = 32,
			KyoryokuUmu = 33,
			OrderSend = 34,
			OrderReceipt = 35,
			YosanSho = 36,
			OverValue = 37,
			TantoShoninCode = 38,
			TantoShonin = 39,
			TantoDate = 40,
			TantoDepCode = 41,
			/// <summary>
			/// Ten approver blocks of six columns each start at 42 and follow the ShoninBlockDef
			/// offsets, so block n starts at 42 + (n - 1) * 6. For example, Shonin3Code = 42 + 2 *
			/// 6 = 54 and Shonin3Status = 54 + 5 = 59.
			/// </summary>
			Shonin1Code = 42,
			Shonin1 = 43,
			Shonin1Date = 44,
			Shonin1Authority = 45,
			Shonin1Order = 46,
			Shonin1Status = 47,
			Shonin2Code = 48,
			Shonin2 = 49,
			Shonin2Date = 50,
			Shonin2Authority = 51,
			Shonin2Order = 52,
			Shonin2Status = 53,
			Shonin3Code = 54,
			Shonin3 = 55,
			Shonin3Date = 56,
			Shonin3Authority = 57,
			Shonin3Order = 58,
			Shonin3Status = 59,
			Shonin4Code = 60,
			Shonin4 = 61,
			Shonin4Date = 62,
			Shonin4Authority = 63,
			Shonin4Order = 64,
			Shonin4Status = 65,
			Shonin5Code = 66,
			Shonin5 = 67,
			Shonin5Date = 68,
			Shonin5Authority = 69,
			Shonin5Order = 70,
			Shonin5Status = 71,
			Shonin6Code = 72,
			Shonin6 = 73,
			Shonin6Date = 74,
			Shonin6Authority = 75,
			Shonin6Order = 76,
			Shonin6Status = 77,
			Shonin7Code = 78,
			Shonin7 = 79,
			Shonin7Date = 80,
			Shonin7Authority = 81,
			Shonin7Order = 82,
			Shonin7Status = 83,
			Shonin8Code = 84,
			Shonin8 = 85,
			Shonin8Date = 86,
			Shonin8Authority = 87,
			Shonin8Order = 88,
			Shonin8Status = 89,
			Shonin9Code = 90,
			Shonin9 = 91,
			Shonin9Date = 92,
			Shonin9Authority = 93,
			Shonin9Order = 94,
			Shonin9Status = 95,
			Shonin10Code = 96,
			Shonin10 = 97,
			Shonin10Date = 98,
			Shonin10Authority = 99,
			Shonin10Order = 100,
			Shonin10Status = 101,
			Bikou = 102,
			ShohiZeiRitu = 103,
			LedgerLineNo = 104,
			LedgerColNo = 105,
			LedgerDetailNo = 106,
			ConstrDepCode = 107,
			ConstrPerson = 108,
			SalesPerson = 109,
			AssistPerson = 110,
			InstrPerson = 111,
			SalesDepCode = 112,
			AssistDepCode = 113,
			InstrDepCode = 114,
			DetailNameBlank = 115,
			Gojyuon = 116,
			LinkDataType = 117,
		}
		private enum EntryErrorCode : int
		{
			Normal = 0,
			AbNormal = 1,
			Duplicate = 2,
			NotFound = 3,
			AddData = 4,
			ModifyData = 5,
			DeleteData = 6,
			Locked = 7,
			SystemError = 8,
		}
		private enum EventDef : int
		{
			Department = 1,
			Person = 2,
		}
		private enum ExceRemDataDef : int
		{
			SelCompany = 1,
			SelProject = 2,
		}
		/// <summary>
		/// Contiguous ordinals from 0 to 65, one per field of the fetched data; their order must
		/// match the column order of that data.
		/// </summary>
		private enum GetDBDataDef : int
		{
			ExistsFlg = 0,
			SeqNo = 1,
			LineCount = 2,
			CompanyCode = 3,
			CompanyName = 4,
			DisplayOrder = 5,
			Gojyuon = 6,
			ConstrCode = 7,
			FieldName = 8,
			BillPrice = 9,
			HighwPrice = 10,
			HardwPrice = 11,
			IndswasteTax = 12,
			UpdateDate = 13,
			Bikou = 14,
			KojiSeikyu = 15,
			KojiNebiki = 16,
			KojiSousai = 17,
			JikaiKurikosi = 18,
			KojiKosoku = 19,
			KojiKanamono = 20,
			KojiSannhaiZei = 21,
			CnstrPrice = 22,
			CnstrPriceExist = 23,
			ApprovalPersonCode = 24,
			TantoNM = 25,
			ApprovalDate = 26,
			ApprovalEndFlg = 27,
			AppDepCode = 28,
			SalesPersonCode = 29,
			ConstructionPersonCode = 30,
			ConstrSubPersonCode = 31,
			ConstructionInstructor = 32,
			ConstrDepCode = 33,
			SalesDepCode = 34,
			AssistDepCode = 35,
			InstrDepCode = 36,
			PurchaseOrderMailingDate = 37,
			PurchaseOrderReturnDate = 38,
			PaData = 39,
			ConstructionLedgerRowNo = 40,
			ConstructionLedgerDetailNo = 41,
			ConstructionLedgerColNo = 42,
			DetailNameF = 43,
			DetailName = 44,
			PApp_PersonCode = 45,
			PApp_ApprovalCode = 46,
			PApp_OrderNo = 47,
			PApp_PersonCodeApproval = 48,
			PApp_ApprovalStatus = 49,
			PApp_ApprovalDate = 50,
			AppM_ApprovalCode = 51,
			AppM_DepartmentCode = 52,
			AppM_SeqNo = 53,
			AppM_DisplayOrder = 54,
			AppM_ApprovalPerson = 55,
			AppPName_PersonName = 56,
			AppM_ApprovalAuthority = 57,
			MinLine = 58,
			CurrentLine = 59,
			PetitionFlg = 60,
			DeleteFlg = 61,
			ConstrPeriod = 62,
			LabourKind = 63,
			OrverFlg = 64,
			LinkDataType = 65,
		}
		private enum HeaderCtrlDef : int
		{
			Type1 = 0,
			Type2 = 1,
			Type3 = 2,
		}
		private enum RowColorDef : int
		{
			UnKnown = 1,
			PurchaseCost = 2,
			DepAccount = 3,
		}
		private enum RowVisibleDef : int
		{
			UnVisible = 0,
			Visible = 1,
		}
		/// <summary>
		/// Row kinds stored as 0 to 8; the member names are used as they stand.
		/// </summary>
		private enum RowsTypeDef : int
		{
			明細 = 0,
			小計 = 1,
			消費税 = 2,
			高速代 = 3,
			金物代 = 4,
			産廃税 = 5,
			協力金 = 6,
			合計 = 7,
			総合計 = 8,
		}
		/// <summary>
		/// Offsets from 0 to 5 inside one approver block; added to a block's Code column they give
		/// that block's other columns, as in the DispColumn example.
		/// </summary>
		private enum ShoninBlockDef : int
		{
			ShoninCode = 0,
			ShoninName = 1,
			ShoninDate = 2,
			ShoninAuthority = 3,
			ShoninOrder = 4,
			ShoninStatus = 5,
		}
		/// <summary>
		/// The only public enum here, so code outside this form can say where the form was opened
		/// from.
		/// </summary>
		public enum StartSource : int
		{
			FromMenu = 0,
			FromApproval = 1,
			FromOther = 2,
		}
		private enum SummaryProcNoDef : int
		{
			ExecBillingData = 1,
			ExecBillingPaymentSummary = 2,
		}
		#endregion
		#region サブフォームの閉め処理
		#region 輸送費確認書
		//-------------------------------------------------------------
		//処理概要：
		// 輸送費確認書画面の閉め処理
		//-------------------------------------------------------------
		private void FrmRequestPrintClosed(Object sender, FormClosedEventArgs e)
		{
			try
			{
				// The key 32 selects the print sub form's entry in ClsExcute.SubFormHandleList. If
				// the lookup or the cast throws, the catch logs it and ProcFormClose, the menu
				// update and Activate are all skipped.
				int targetProcessNo = 32;
				FrmRequestPrintSel frmRequestPrintSel = (FrmRequestPrintSel)ClsExcute.SubFormHandleList[targetProcessNo].SubFormHandle;
				ClsOtherProc.ProcFormClose(targetProcessNo);
				// The context menu is refreshed first, then Activate brings focus back to this
				// form after the sub form closes.
				UpDateProcessContextMenu(false);
				Activate();
				return;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}
		#endregion
		#region 支払承認書
		//-------------------------------------------------------------
		//処理概要：
		// 支払承認書画面の閉め処理
		//-------------------------------------------------------------
		private void FrmPaymentConfirmationClosed(Object sender, FormClosedEventArgs e)
		{
			try
			{
				// Same sequence as the print handler, keyed by 30. A failed lookup or cast skips
				// the close bookkeeping.
				int targetProcessNo = 30;
				FrmSelectPayment frmSelectPayment = (FrmSelectPayment)ClsExcute.SubFormHandleList[targetProcessNo].SubFormHandle;
				ClsOtherProc.ProcFormClose(targetProcessNo);
				UpDateProcessContextMenu(false);
				Activate();
				return;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}
		#endregion
		#endregion
		#region 共通関数
		//-------------------------------------------------------------
		//処理概要：
		// 工事符号をDatagridviewから取得する
		//-------------------------------------------------------------
		private void GetConstructionCode()
		{
			try
			{
				// The field is reset before reading, so any failure below (for example, CurrentRow
				// being null) leaves it at 0 rather than at a stale code.
				m_ConstructionCode = 0;

				DataGridViewRow dgvrow = dgvData.CurrentRow;
				int colindex;
				// Either radio-button state yields the GenbaCode column.
				if (rdbCompany.Checked)
					colindex = (int)DispColumn.GenbaCode;
				else
					colindex = (int)DispColumn.GenbaCode;

				// cnvInt converts the cell's object value to an int.
				m_ConstructionCode = CommonMotions.cnvInt(dgvrow.Cells[colindex].Value);
				return;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}
		//-------------------------------------------------------------
		//処理概要：
		// 工事基本情報を取得する
		//-------------------------------------------------------------
		private bool GetBaseInfoData()
		{
			// The object is created outside the try so the finally block can always reach it to
			// close it.
			IOConstructionBaseInfo objBaseInfo = new IOConstructionBaseInfo();
			try
			{
				string strPrimarykey = objBaseInfo.CreatePrimarykeyString(m_ConstructionCode);
				// The primary key string is built from m_ConstructionCode, and SelectAction fills
				// m_ConstructionBaseInfo by ref. A false result is passed on to the caller
				// unchanged.
				if (objBaseInfo.SelectAction(strPrimarykey, ref m_ConstructionBaseInfo, true) == false)
					return false;

				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return false;
			}
			finally
			{
				// The finally block closes the object on every exit path, including the early
				// return of false and the exception path.
				objBaseInfo.close();
				objBaseInfo = null;
			}
		}
		#endregion
	}
}
