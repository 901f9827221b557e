/*
 * Builds and edits the monthly billing summary grid for one labour kind. InitFormLoad runs the
 * startup sequence with m_Updating raised: the month, department and person combos and login
 * defaults, the permission style and view choice, then InitMonthiyProcess seeds the month's
 * summary rows when the database has none, and GetWebInputData copies web-entered detail for the
 * first month in the list into billing detail and queues subcontractor mail. Only after the grid
 * is filled are the context menu, grid handlers and buttons set up. From then on, edits flow
 * through GridCellEnter, GridCellValidated and GridCellValueChanged, which recompute carry-over,
 * subtotals, tax and totals and mark rows as Modified.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Text;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.FileIO;

using log4net;

using ProcessManagement.DB;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using ProcessManagement.Forms.SubForms;
using static ProcessManagement.Common.ClsSecurityPermission;


namespace ProcessManagement.Forms.DataEntry
{
	public partial class FrmReqSumList : System.Windows.Forms.Form
	{
        #region DataGridView初期画面表示
        ///--------------------------------------------------------
		///<summary>
		///処理概要　：（画面）初期処理
		///◆引　数  ：なし
		///◆戻り値  ：なし
		///</summary>
		///--------------------------------------------------------
		private void InitFormLoad()
        {
			try
			{
				// Raised for the whole load and reset in finally, so recalculation that runs while
				// loading does not set m_bChengeAns, which GridCellValidated only sets when
				// m_Updating is false.
				m_Updating = true;
				// The target month has to be loaded first, because InitMonthiyProcess and
				// CreateSQL both read cmbTargetMonth.SelectedValue.
				LoadTargetMonth();
				InitCombBox();
                SetcmbDepartment();
                SetcmbPersons();

                // 初期表示設定
                int depcode = 0;
				int personcode = 0;
				// SetLoginParametar fills both codes by reference, and InitDepPersonCode then
				// applies them to the department and person selections.
				SetLoginParametar(ref depcode, ref personcode);
				InitDepPersonCode(depcode, personcode);

				// ユーザー権限
				ClsSecurityPermission.SetUserType(m_UserInfo);
				// 画面表示スタイル取得
				InitFormStyleSet();

				// 通常権限は請負一覧表にする
				if (m_UserInfo.m_Type == CommonDefine.SecurityRankPos.NormalAuthority)
				{
					rdbProject.Checked = true;
				}

				// 総務であれば入力会社一覧
				if (m_UserInfo.m_GeneralAffairsFlg == 1)
				{
					// This check runs after the authority check, so a normal-authority user whose
					// m_GeneralAffairsFlg is 1 ends up on the company list, not the project list.
					rdbCompany.Checked = true;
				}

				//　表示設定
				showView();


				// 当月分の集計データが無ければ新規作成
				InitMonthiyProcess();

				// Webからの入力データを取込む
				GetWebInputData();

				// When m_StartSourceFlg is 1, the project list is forced after the imports and
				// overrides both choices made above.
				if (m_StartSourceFlg == 1)
				{
					rdbProject.Checked = true;
				}

				// 画面データ表示
				DispGridData(false);

				// The context menu, grid event handlers and button visibility are set only after
				// the grid has been filled. The fills above therefore run without the handlers
				// that SetFormEvents attaches.
				CreateProcessContextMenu();

				// ボタンイベント設定
				SetFormEvents();

				// ボタン表示
				DispButton();
			}
			catch (Exception e)
			{
				// Any failure in the sequence is only logged, and the steps after the failing one
				// are skipped.
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
			finally
			{
				m_Updating = false;
			}
        }
		///--------------------------------------------------------
		///<summary>
		///処理概要　：当月分の集計データが無ければ新規作成
		///◆引　数  ：なし
		///◆戻り値  ：なし
		///</summary>
		///--------------------------------------------------------
		private void InitMonthiyProcess()
		{
			// Created before the try so that finally can always close and dispose it, including
			// the early returns where it is never shown.
			FrmWaitDialog dlg = new FrmWaitDialog();
            try
            {
				// Becomes true only when the count query succeeded and found zero rows. A failed
				// query or an exception leaves it false, and nothing is created.
				bool fsFlg = false;

                IOBillingData db = new IOBillingData();
				try
				{
					// The selected month is used as a plain integer in the SQL. Elsewhere it is
					// split as year times 100 plus month.
					int targetDate = CommonMotions.cnvInt(cmbTargetMonth.SelectedValue);

					StringBuilder sb = new StringBuilder();
					// Counts summary detail rows of the target month whose company is in
					// subcontractormaster with this form's labour kind. Rows of other labour kinds
					// do not count.
					sb.Append("Select count(*) FRom billingdatadetail As A");
					sb.Append(" Inner Join subcontractormaster As B");
					sb.Append(" On B.CompanyCode = A.COMPANYCODE");
					sb.AppendFormat(" And B.labourKind = {0}", m_Labourkind);
					sb.AppendFormat(" Where A.TARGETDATE = {0}", targetDate);
					ArrayList al = new ArrayList();

					if (!db.ExecuteReader(sb.ToString(), ref al, true))
					{
						return;
					}

					// The single count arrives as the first element of the first row's object
					// array. Any positive count means the month is already set up, and the method
					// leaves.
					if (CommonMotions.cnvInt(((Object[])al[0])[0]) > 0)
					{
						return;
					}
					else
					{
						fsFlg = true;
					}
				}
				catch (Exception e)
				{
					logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
				}
				finally
				{
					// The counting connection is closed before the long creation work starts.
					db.close();
					db = null;
				}

				if (!fsFlg)
				{
					return;
				}

				// 待機ダイアログ表示
				dlg.SetLabel.Font = new Font("ＭＳ 明朝", 14.5f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
				dlg.SetLabel.Text = string.Format("当月最初の入力になります\nデータを作成しています\nしばらくお待ちください");
				dlg.SetLabel.ForeColor = Color.Red;
				dlg.SetProgressBar.Visible = false;
				// Shown with this form as owner, then made TopMost and updated so the message is
				// painted before the synchronous work below keeps the UI thread busy.
				dlg.Show(this);
				dlg.TopMost = true;
				// The steps that follow fill the grid with m_Updating raised, number rows per
				// construction code and then save the grid through DataEntryProcess(true).
				// Numbering must come after the fill because it works on the rows the fill
				// produced.
				dlg.Update();

				// 画面更新処理中
				m_Updating = true;

				// 画面データ表示
				DispGridData(false);

				// 画面更新処理中解除
				m_Updating = false;

				// 現場毎に行番号を振る
				InitLineCountNumbering();

				// 集計データの登録
				DataEntryProcess(true);
			}
			catch (Exception e)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
			finally
			{
				// Closed and disposed in every case, whether the dialog was shown or the method
				// returned early.
				dlg.Close();
				dlg.Dispose();
				dlg = null;
			}
		}

		///--------------------------------------------------------
		///<summary>
		///処理概要　：Webで入力された集計データを取込んで当月分の集計データへ登録
		///◆引　数  ：なし
		///◆戻り値  ：なし
		///</summary>
		///--------------------------------------------------------
		private void GetWebInputData()
		{
			// Six data-access objects are used: a reader for web input, the input status, the
			// target billing detail, ledger detail, ledger execution and the mail queue. Each is
			// closed in finally.
			IOInputBillingDataDetail inputDetail = new IOInputBillingDataDetail();
			IOInputBillingStatus inputStatus = new IOInputBillingStatus();
            IOBillingDataDetail condetail = new IOBillingDataDetail();
            IOConstructionLedgerDetail icl = new IOConstructionLedgerDetail();
            IOConstructionLedgerExcute cle = new IOConstructionLedgerExcute();
            IOSubConMailQueue mailDB = new IOSubConMailQueue();

            try
            {
				// Web input is imported only while the first entry of the month list is selected.
				// Any other month skips the import entirely.
				if (cmbTargetMonth.SelectedIndex != 0)
				{
					return;
				}

				StringBuilder sb = new StringBuilder();
				sb.Append(CreateSQL());
				ArrayList arrayList = new ArrayList();

				// The web input query runs on inputDetail on its own, before any of the other
				// objects open a transaction.
				if (!inputDetail.ExecuteReader(sb.ToString(), ref arrayList, true))
				{
					return;
				}

				// Status, billing detail, ledger detail and mail queue each open their own
				// connection and transaction, so each is committed or rolled back separately. cle
				// is connected without a transaction.
				inputStatus.connect();
				inputStatus.beginTran();

				condetail.connect();
				condetail.beginTran();

				icl.connect();
				icl.beginTran();

                mailDB.connect();
                mailDB.beginTran();

                cle.connect();

                // The queue sequence number is read once, as the current maximum plus one, and
                // SubconMailQueueEntry inserts with this value as it stands.
                m_QueSeqNo = mailDB.SelectMaxQueSeqNo("", false) + 1;
				// One record instance is passed by ref to Reader2Struct for every row of the
				// result.
				InputBillingDataDetail inputRec = new InputBillingDataDetail();

				// For each web row three steps run in order: write the billing detail, update that
				// company's input status, then queue a mail. A failure in any step rolls back the
				// objects and leaves the loop.
				foreach (Object[] row in arrayList)
				{
					inputDetail.Reader2Struct(row, ref inputRec);

					if (!(CreateBillingDataDetail(condetail, icl, cle, inputRec)))
					{
						inputStatus.rollback();
						condetail.rollback();
						inputDetail.rollback();
                        icl.rollback();
                        mailDB.rollback();
                        break;
					}

					// The status row for the record's company and month under this labour kind is
					// updated with the fixed arguments 3 and 2.
					if (!(inputStatus.UpdateFeild(inputRec.CompanyCode, inputRec.TargetDate, m_Labourkind, 3, 2, false)))
					{
						inputStatus.rollback();
						condetail.rollback();
						inputDetail.rollback();
						icl.rollback();
                        mailDB.rollback();
                        break;
					}

                    // ▼協力会社メール送信キュー登録
                    if (!(SubconMailQueueEntry(mailDB,inputRec)))
                    {
                        inputStatus.rollback();
                        condetail.rollback();
                        inputDetail.rollback();
                        icl.rollback();
                        mailDB.rollback();
                        break;
                    }
                }

				// The four transactions are separate, so they are committed one after another
				// rather than as a single unit.
				inputStatus.commit();
				condetail.commit();
				icl.commit();
                mailDB.commit();

            }
            catch (Exception e)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
			finally
			{
				// Every object is closed here, whether the import ran, returned early or threw.
				inputStatus.close();
				inputStatus = null;
				inputDetail.close();
				inputDetail = null;
				condetail.close();
				condetail = null;
				icl.close();
				icl = null;
                cle.close();
                cle = null;
                mailDB.close();
                mailDB = null;
            }
		}

		///--------------------------------------------------------
		///<summary>
		///処理概要　：Webから入力された会社、年月に対する集計データ検索SQL作成
		///◆引　数  ：なし
		///◆戻り値  ：string = 検索SQL文
		///</summary>
		///--------------------------------------------------------
		private string CreateSQL()
		{
			try
			{
				// Builds a UNION of two grouped SELECTs over web input for the selected month and
				// this labour kind. Both keep only rows that have a status row with STATUS 1 for
				// the same company and month, where SEQNO equals the row's LABOURKIND, and where
				// at least one of the four amounts is non-zero.
				StringBuilder sb = new StringBuilder();
				// 現場有り
				sb.Append("(SELECT");
				// First branch covers rows with a construction code. It yields one row per
				// company, month, labour kind, construction code and construction row; the four
				// amounts are summed, and the other columns take values from rows of the group.
				sb.Append(" A.COMPANYCODE As COMPANYCODE");
				sb.Append(", A.TARGETDATE");
				sb.Append(", A.SEQNO");
				sb.Append(", A.LINECOUNT");

				sb.Append(", A.LABOURKIND");
				sb.Append(", A.CONSTRUCTIONCODE As CONSTRUCTIONCODE");
				sb.Append(", A.CONSTRUCTIONROWCNT As CONSTRUCTIONROWCNT");
				sb.Append(", A.CONSTRUCTIONCOLCNT");
				sb.Append(", A.FIELDNAME");
                sb.Append(", A.SECONDSTRING");
                //   請求金額・高速代・金物代・産廃税の合計
                sb.Append(", SUM(A.BILLPRICE) As BILLPRICE");
				sb.Append(", SUM(A.HIGHWPRICE) As HIGHWPRICE");
				sb.Append(", SUM(A.HARDWPRICE) As HARDWPRICE");
				sb.Append(", SUM(A.INDSWASTETAX) As INDSWASTETAX");
				//   備考
				//   削除フラグ
				sb.Append(", A.NOTE");
				sb.Append(", A.DELETEFLG");
				sb.Append(", A.ENTRYDATE");
				sb.Append(", A.UPDATEDATE");
				sb.Append("      FROM InputBillingDataDetail As A");
                sb.Append("           Inner Join subcontractormaster As D");
                sb.Append("                 On D.CompanyCode = A.COMPANYCODE");
                sb.Append("           Inner Join inputbillingstatus As B");
				sb.Append("                 On B.COMPANYCODE = A.COMPANYCODE");
				sb.Append("                 And B.TARGETDATE = A.TARGETDATE");
				sb.AppendFormat("           And B.STATUS = {0}", 1);
				sb.Append("                 And B.SEQNO = A.LABOURKIND");
				sb.Append("           Left Join constructionledger As C");
				sb.Append("                On C.ConstructionCode = A.ConstructionCode");
                sb.AppendFormat("          And C.ComplateFlg = {0}", 0);
                // Both branches read the selected month from the combo when the string is built,
                // so the month must be set before CreateSQL is called.
                sb.AppendFormat(" Where A.TARGETDATE = {0}", CommonMotions.cnvInt(cmbTargetMonth.SelectedValue));
				// D.LABOURKIND limits the result to companies of this form's labour kind, while
				// the join on B.SEQNO ties each row to the status entry of its own labour kind.
				sb.AppendFormat(" And D.LABOURKIND = {0}", m_Labourkind);
				// 請負金額 || 高速代 || 金物代 || 産廃税
				sb.Append("       And (A.BILLPRICE <> 0 || A.HIGHWPRICE <> 0 || A.HARDWPRICE <> 0 || A.INDSWASTETAX <> 0)");
				// 現場コード
				sb.Append("       And (A.CONSTRUCTIONCODE > 0)");
				//   CompanyCode, TargetDate, LabourKind, ConstructionCode, ConstructionRowCnt で集計
				sb.Append("     Group By A.COMPANYCODE");
				sb.Append("            , A.TARGETDATE");
				sb.Append("            , A.LABOURKIND");
				sb.Append("            , A.CONSTRUCTIONCODE");
				// The closing parenthesis ends the first branch, so UNION and the final ORDER BY
				// apply to both branches.
				sb.Append("            , A.CONSTRUCTIONROWCNT)");
				// Union
				sb.Append(" Union(SELECT");
				// Second branch covers rows whose construction code is below 1. It groups by field
				// name instead of construction row, so rows with the same free field name are
				// merged per company, month and labour kind.
				sb.Append(" A.COMPANYCODE As COMPANYCODE");
				sb.Append(", A.TARGETDATE");
				sb.Append(", A.SEQNO");
				sb.Append(", A.LINECOUNT");


				sb.Append(", A.LABOURKIND");
				sb.Append(", A.CONSTRUCTIONCODE As CONSTRUCTIONCODE");
				sb.Append(", A.CONSTRUCTIONROWCNT As CONSTRUCTIONROWCNT");
				sb.Append(", A.CONSTRUCTIONCOLCNT");
				sb.Append(", A.FIELDNAME");
                sb.Append(", A.SECONDSTRING");
				//   請求金額・高速代・金物代・産廃税の合計
				sb.Append(", SUM(A.BILLPRICE) As BILLPRICE");
				sb.Append(", SUM(A.HIGHWPRICE) As HIGHWPRICE");
				sb.Append(", SUM(A.HARDWPRICE) As HARDWPRICE");
				sb.Append(", SUM(A.INDSWASTETAX) As INDSWASTETAX");
				//   備考
				//   削除フラグ
				sb.Append(", A.NOTE");
				sb.Append(", A.DELETEFLG");
				sb.Append(", A.ENTRYDATE");
				sb.Append(", A.UPDATEDATE");
                sb.Append("       FROM InputBillingDataDetail As A");
                sb.Append("            Inner Join subcontractormaster As D");
                sb.Append("                  On D.CompanyCode = A.COMPANYCODE");
                sb.Append("            Inner Join inputbillingstatus As B");
				sb.Append("                  On B.COMPANYCODE = A.COMPANYCODE");
				sb.Append("                  And B.TARGETDATE = A.TARGETDATE");
				sb.AppendFormat("            And B.STATUS = {0}", 1);
				sb.Append("                  And B.SEQNO = A.LABOURKIND");
				sb.Append("            Left Join constructionledger As C");
				sb.Append("                 On C.ConstructionCode = A.ConstructionCode");
                sb.AppendFormat("          And C.ComplateFlg = {0}", 0);
				sb.AppendFormat(" Where A.TARGETDATE = {0}", CommonMotions.cnvInt(cmbTargetMonth.SelectedValue));
				sb.AppendFormat(" And D.LABOURKIND = {0}", m_Labourkind);
				// 金額 || 高速代 || 金物代 || 産廃税
				sb.Append("       And(A.BILLPRICE <> 0 || A.HIGHWPRICE <> 0 || A.HARDWPRICE <> 0 || A.INDSWASTETAX <> 0)");
				// 現場コードが無い
				sb.Append("       AND(A.CONSTRUCTIONCODE < 1)");
				//   CompanyCode, TargetDate, LabourKind, FieldName で集計
				sb.Append("     Group By A.COMPANYCODE");
				sb.Append("            , A.TARGETDATE");
				sb.Append("            , A.LABOURKIND");
				sb.Append("            , A.FIELDNAME)");
				//   CompanyCode, ConstructionCode, ConstructionRowCntの順で表示する
				sb.Append("Order By");
				// Output order is company, then construction code ascending, then construction row
				// descending. GetWebInputData processes the rows in exactly this order.
				sb.Append("  COMPANYCODE");
				sb.Append("  , CONSTRUCTIONCODE");
				sb.Append("  , CONSTRUCTIONROWCNT DESC");


				return sb.ToString();
			}
			catch (Exception e)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
				// On error the exception is only logged and an empty string is returned in place
				// of the SQL.
				return string.Empty;
			}
		}

		///--------------------------------------------------------
		///<summary>
		///処理概要　：Webで入力された明細データから集計明細データを作成
		///◆引　数  ：なし
		///◆戻り値  ：bool
		///</summary>
		///--------------------------------------------------------
		private bool CreateBillingDataDetail(IOBillingDataDetail BddDB, IOConstructionLedgerDetail CldDB, IOConstructionLedgerExcute CleDB, InputBillingDataDetail InputRec)
		{
			try
			{
                // TargetDate is held as year times 100 plus month: dividing by 100 gives the year,
                // the remainder gives the month, and the date is the first day of that month. A
                // remainder of 0 or above 12 makes DateTime throw, and the method returns false.
                DateTime dt = new DateTime(
					CommonMotions.cnvTruncate(InputRec.TargetDate / 100),
					InputRec.TargetDate % 100,
					1
				);

				// The ledger column for that month is calculated per construction code and stored
				// as ConstructionColCnt. The web row's own CONSTRUCTIONCOLCNT is not carried over.
				int columnCount = ClsChangeLedgerData.CalcTargetMonthToColumn(CleDB, false, (int)InputRec.ConstructionCode, dt);

				// フィールドセット
				BillingDataDetail detailRec = new BillingDataDetail
				{
					CompanyCode       = InputRec.CompanyCode,
					TargetDate        = InputRec.TargetDate,
					SeqNo             = InputRec.SeqNo,
					LineCount         = InputRec.LineCount,
					LabourKind        = m_Labourkind,
					ConstructionCode  = InputRec.ConstructionCode,
					ConstructionRowCnt= InputRec.ConstructionRowCnt,
					ConstructionColCnt= columnCount,
					FieldName         = InputRec.FieldName,
					BillPrice         = InputRec.BillPrice,
					HighwPrice        = InputRec.HighwPrice,
					HardwPrice        = InputRec.HardwPrice,
					IndsWasteTax      = InputRec.IndsWasteTax,
					Note              = InputRec.Note,
					DeleteFlg         = InputRec.DeleteFlg
				};
				// 現場コードが無ければ現場名に補足文字列を付ける
				if (InputRec.ConstructionCode < 1)
				{
					// Without a construction code, the stored name becomes the field name, a space
					// and the second string; for example 'A' and 'B' give 'A B'. When the field
					// name is empty, only the second string is used.
					if (InputRec.FieldName.Length > 0)
					{
						detailRec.FieldName = string.Format("{0} {1}", InputRec.FieldName, InputRec.SecondString);
                    }
					else
					{
						detailRec.FieldName = string.Format("{0}", InputRec.SecondString);
                    }
				}

				// 明細登録
				ChangeKeyBDD(BddDB, ref detailRec);

				// ChangeKeyBDD may already have deleted an existing row or moved SeqNo or
				// LineCount before this insert. Both work inside BddDB's open transaction.
				if ( !(BddDB.InsertAction(detailRec, false)) )
				{
                    return false;
				}

				return true;
			}
			catch (Exception e)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
				// Exceptions are logged and reported as false, which makes GetWebInputData roll
				// back and leave its loop.
				return false;
			}
		}

        ///--------------------------------------------------------
        ///<summary>
        ///処理概要　：協力会社メール送信キュー登録
        ///◆引　数  ：IOSubConMailQueue QueDB, InputBillingDataDetail InputRec
        ///◆戻り値  ：bool
        ///</summary>
        ///--------------------------------------------------------
        private bool SubconMailQueueEntry(IOSubConMailQueue QueDB, InputBillingDataDetail InputRec)
        {
            try
            {
                StringBuilder workSB = new StringBuilder();
                // The month, the remainder of TargetDate by 100, is converted with HanToZenNum. It
                // is used both to look up and to store Argument0.
                string sWork = CommonMotions.HanToZenNum((InputRec.TargetDate % 100).ToString());

                List<SubConMailQueue> lstRec = new List<SubConMailQueue>();

                workSB.Clear();
                // Looks for a queue entry for this company with MailDelivery 3, the same Argument0
                // and a Status other than 1.
                workSB.AppendFormat(" Where CompanyCode = {0}", InputRec.CompanyCode);
                workSB.AppendFormat(" And MailDelivery = {0}", 3);
                workSB.AppendFormat(" And Argument0 = '{0}'", sWork);
                workSB.AppendFormat(" And Status != {0}", 1);
                if (!QueDB.SelectAction(workSB.ToString(), ref lstRec, false))
                {
                    // A failed select returns false, and the caller rolls back all transactions.
                    return false;
                }

                // 未送信がある
                if (lstRec.Count > 0)
                {
                    // When such an entry is found, nothing is inserted and the step still counts
                    // as a success.
                    return true;
                }

                bool bReturn = true;
                SubConMailQueue strData = new SubConMailQueue();
                // SeqNo is the m_QueSeqNo value taken once in GetWebInputData. This method does
                // not change it.
                strData.SeqNo = m_QueSeqNo;
                strData.CompanyCode = InputRec.CompanyCode;
                strData.MailDelivery = 3;
                strData.Argument0 = sWork;
                strData.Status = 0;
                if (!QueDB.InsertAction(strData, false))
                {
                    // A failed insert is reported with a message box here, while the failed select
                    // above returns false without one.
                    MessageBox.Show("協力会社メール送信キュー：書込みエラー。", "書込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    bReturn = false;
                }
                return (bReturn);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
        }

		///--------------------------------------------------------
		///<summary>
		///処理概要　：Webデータから転記の際の明細データキー変更の対応
		///◆引　数  ：なし
		///◆戻り値  ：なし
		///</summary>
		///--------------------------------------------------------
		private void ChangeKeyBDD(IOBillingDataDetail BddDB, ref BillingDataDetail DetailRec)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				// キーのセットアップ
				sb.Append(BddDB.CreatePrimarykeyString(DetailRec.CompanyCode, DetailRec.TargetDate, -1, -1, DetailRec.LabourKind));
				List<BillingDataDetail> aDetailRec = new List<BillingDataDetail>();
				// For a row with a construction code, an existing row for the same code and row
				// count is looked up regardless of its delete flag. If found, its key is reused
				// and that row is deleted so the insert takes its place.
				if (DetailRec.ConstructionCode > 0)
				{
					// 指定現場に削除フラグに関係なく既に登録済みを消す
					sb.AppendFormat(" And ConstructionCode = {0}", DetailRec.ConstructionCode);
					sb.AppendFormat(" And ConstructionRowCnt = {0}", DetailRec.ConstructionRowCnt);
					BddDB.SelectAction(sb.ToString(), ref aDetailRec, false);
					if (aDetailRec.Count > 0)
					{
						// キー取得
						DetailRec.SeqNo = aDetailRec[0].SeqNo;
						DetailRec.LineCount = aDetailRec[0].LineCount;

						// 削除
						sb.Clear();
						sb.Append(BddDB.CreatePrimarykeyString(aDetailRec[0].CompanyCode, aDetailRec[0].TargetDate, aDetailRec[0].SeqNo, aDetailRec[0].LineCount, aDetailRec[0].LabourKind));
						// The old row is deleted by its full key, so the insert that follows can
						// reuse the same key.
						BddDB.DeleteAction(sb.ToString(), false);

						return;
					}
				}

				sb.Clear();
				// Otherwise, the record's own key taken from the web data is checked against
				// existing rows.
				sb.Append(BddDB.CreatePrimarykeyString(DetailRec.CompanyCode, DetailRec.TargetDate, DetailRec.SeqNo, DetailRec.LineCount, DetailRec.LabourKind));
				aDetailRec.Clear();
				BddDB.SelectAction(sb.ToString(), ref aDetailRec, false);
				// 重複キーが有る
				if (aDetailRec.Count > 0)
				{
					// 重複しないキーを取得
					sb.Clear();
					sb.Append(BddDB.CreatePrimarykeyString(DetailRec.CompanyCode, DetailRec.TargetDate, -1, -1, DetailRec.LabourKind));
					// On a clash, the view decides which part of the key moves. The company list
					// keeps LineCount and takes the largest SeqNo for it plus one; other views
					// keep SeqNo and take the largest LineCount plus one. For example, if SeqNo 1
					// to 3 exist for that LineCount, SeqNo becomes 4.
					if (rdbCompany.Checked)
					{
						sb.AppendFormat(" And LineCount = {0}", DetailRec.LineCount);
						DetailRec.SeqNo = BddDB.SelectMaxSeqNo(sb.ToString(), false) + 1;
					}
					else
					{
						sb.AppendFormat(" And SeqNo = {0}", DetailRec.SeqNo);
						DetailRec.LineCount = BddDB.SelectMaxLinecount(sb.ToString(), false) + 1;
					}
				}
			}
			catch (Exception e)
			{
				// Errors are only logged, so the caller goes on to insert with whatever key
				// DetailRec holds at that point.
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
		}
		///--------------------------------------------------------
		///<summary>
		///処理概要　：現場毎に行番号を振る
		///◆引　数  ：なし
		///◆戻り値  ：なし
		///</summary>
		///--------------------------------------------------------
		private void InitLineCountNumbering()
		{
			try
			{
				// Only grid rows whose column 5 converts to 0 are numbered. They are sorted by
				// column 13, then by columns 116, 11 and 104.
				var rows = dgvData.Rows.Cast<DataGridViewRow>()
								   .Where(x => CommonMotions.cnvInt(x.Cells[5].Value) == 0)
								   .OrderBy(y => y.Cells[13].Value)
								   .ThenBy(y1 => y1.Cells[116].Value)
								   .ThenBy(y2 => y2.Cells[11].Value)
                                   .ThenBy(y3 => y3.Cells[104].Value)
                                   .ToArray();

				// 現場コード
				int constructionCode = 0;
				// 行番号
				int headNum = 0;

				// Numbering restarts at 1 each time the column 13 value changes, and the number is
				// written to column 8. For example, codes 10, 10 and 12 get 1, 2 and 1.
				foreach (var row in rows)
				{
					int code = CommonMotions.cnvInt(row.Cells[13].Value);
					if (constructionCode != code)
					{
						constructionCode = code;
						headNum = 1;
					}
					row.Cells[8].Value = headNum;
					headNum++;
				}
			}
			catch (Exception e)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
		}
		#endregion

		///--------------------------------------------------------
		///<summary>
		///処理概要　：各ボタン表示処理
		///◆引　数  ：なし
		///◆戻り値  ：なし
		///</summary>
		///--------------------------------------------------------
		private void DispButton()
		{
			try
			{
				// 管理者は無条件に表示
				if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode)
				{
					btnEntryClose.Visible = true;
					btnTotalDsp.Visible = true;
					btnCsvOutput.Visible = true;
					return;
				}

				// Each permission check is independent, and this method only ever sets Visible to
				// true, never to false.
				int SaveEnableStatus = 1;

				// 入力終了
				if (GetExecutePermission(48, ref SaveEnableStatus))
				{
					btnEntryClose.Visible = true;
				}

				//　集計表印刷
				if (GetExecutePermission(44, ref SaveEnableStatus))
				{
					btnTotalDsp.Visible = true;
				}

				// グリッド出力
				if (GetExecutePermission(51, ref SaveEnableStatus))
				{
					btnCsvOutput.Visible = true;
				}
			}
			catch (Exception e)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
		}
        
		#region フォーム部品イベントセット
		/// -----------------------------------------------------------
		/// <summary>
		///     フォームでのイベント設定 </summary>
		/// <returns>
		///     なし</returns>
		/// <remarks>
		/// 　なし</remarks>
		/// -----------------------------------------------------------
		private void SetFormEvents()
		{
			try
			{

                // Each += adds another handler, so calling this twice would run every handler
                // twice. InitFormLoad calls it once, after the data is displayed.
                this.dgvData.CellBeginEdit += new DataGridViewCellCancelEventHandler(DataGridView_CellBeginEdit);
                this.dgvData.CellDoubleClick += new DataGridViewCellEventHandler(GridDoubleClick);
                this.dgvData.CellEndEdit += new DataGridViewCellEventHandler(GridCellEndEdit);
                this.dgvData.CellEnter += new DataGridViewCellEventHandler(GridCellEnter);
                this.dgvData.CellValueChanged += new DataGridViewCellEventHandler(GridCellValueChanged);
                this.dgvData.CellFormatting += new DataGridViewCellFormattingEventHandler(GridCellFormat);
				this.dgvData.CellValidated += new DataGridViewCellEventHandler(GridCellValidated);
				this.dgvData.CurrentCellDirtyStateChanged += new EventHandler(DataGridView_CurrentCellDirtyStateChanged);
				this.dgvData.SelectionChanged += new EventHandler(GridSelectionChang);

                this.dgvData.MouseUp += new MouseEventHandler(dgvCompany_MouseUp);
            }
			catch (Exception e)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
		}

		/// -----------------------------------------------------------
		/// <summary>
		///     セルの編集開始イベント </summary>
		/// <param name="sender">
		///     イベント発生コントロール</param>
		/// <param name="e">
		///     イベント変数</param>
		/// <returns>
		///     なし</returns>
		/// <remarks>
		/// 　なし</remarks>
		/// -----------------------------------------------------------
		private void GridCellEnter(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// Only reacts when the active control is exactly a DataGridViewEX. Type.Equals
				// does not match derived types.
				if (ActiveControl == null)
				{
					return;
				}

				if (ActiveControl.GetType().Equals(typeof(ProcessManagement.Forms.CustomControls.DataGridViewEX))== false)
				{
					return;
				}

				// sender is cast directly, so this handler only works when attached to
				// DataGridViewEX grids.
				ProcessManagement.Forms.CustomControls.DataGridViewEX dataGridView = (ProcessManagement.Forms.CustomControls.DataGridViewEX)sender;

				DataGridViewRow AtvRow = dataGridView.CurrentRow;
				// Read-only cells are left as they are, without setting IME mode or starting an
				// edit.
				if(dataGridView.CurrentCell.ReadOnly){
					return;
				}
				switch (e.ColumnIndex)
				{
					// Columns 15, 18 and 102 are text and get IME on. Every other editable column
					// gets IME disabled, and its current value is saved in m_Brfore_Value for
					// GridCellValidated to compare.
					case 15:
					case 18:
					case 102:
						// 文字項目は日本語入力を有効にする
						dataGridView.ImeMode = ImeMode.On;
						break;
					default:
						//数字項目は日本語入力を無効にする
						dataGridView.ImeMode = ImeMode.Disable;

						//入力前に値を保持
						m_Brfore_Value = CommonMotions.cnvLong(AtvRow.Cells[e.ColumnIndex].Value);
						break;


				}
				
				// Edit mode starts as soon as the cell is entered, and BeginEdit(true) selects the
				// cell's whole content.
				dataGridView.BeginEdit(true);
			}
			catch (Exception e1)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e1.Message);
			}
		}

		/// -----------------------------------------------------------
		/// <summary>
		///     セルの編集終了イベント </summary>
		/// <param name="sender">
		///     イベント発生コントロール</param>
		/// <param name="e">
		///     イベント変数</param>
		/// <returns>
		///     なし</returns>
		/// <remarks>
		/// 　なし</remarks>
		/// -----------------------------------------------------------
		private void GridCellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
		}

		/// -----------------------------------------------------------
		/// <summary>
		///     セルの編集検証完了イベント </summary>
		/// <param name="sender">
		///     イベント発生コントロール</param>
		/// <param name="e">
		///     イベント変数</param>
		/// <returns>
		///     なし</returns>
		/// <remarks>
		/// 　なし</remarks>
		/// -----------------------------------------------------------
		private void GridCellValidated(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				ProcessManagement.Forms.CustomControls.DataGridViewEX dataGridView = (ProcessManagement.Forms.CustomControls.DataGridViewEX)sender;

				// 現在行
				DataGridViewRow dgvCurrentrow = dataGridView.Rows[e.RowIndex];

				// 修正した対象ではないので抜ける
				if (dgvCurrentrow == null)
				{
					return;
				}
				// Returns only when the column differs from m_CheckCol and the row also differs
				// from m_CheckRow. A match on either one lets processing continue.
				if (m_CheckCol != e.ColumnIndex && m_CheckRow != e.RowIndex)
				{
					return;
				}
				// Only 明細 rows are recalculated, and the cast expects column 5 to hold a
				// RowsTypeDef.
				if ((RowsTypeDef)dgvCurrentrow.Cells[5].Value != RowsTypeDef.明細)
				{
					return;
				}

				switch (e.ColumnIndex)
				{
					case 15:
					case 18:
					case 102:
						// Text columns compare string forms against m_BeforeValue, and an
						// unchanged value ends processing here.
						if (CommonMotions.cnvString(m_BeforeValue) == CommonMotions.cnvString(dgvCurrentrow.Cells[e.ColumnIndex].Value))
						{
							return;
						}
						break;
					default:
						// Numeric columns outside 20 to 30 end here, so only those eleven columns
						// drive the recalculation below.
						if (e.ColumnIndex < 20 || e.ColumnIndex > 30)
						{
							return;
						}

						int after_Value = CommonMotions.cnvInt(dgvCurrentrow.Cells[e.ColumnIndex].Value);
						// Processing stops if the new value equals either the value saved on cell
						// enter (m_Brfore_Value) or m_BeforeValue.
						if (after_Value == m_Brfore_Value)
						{
							return;
						}

						if (CommonMotions.cnvInt(m_BeforeValue) == after_Value)
						{
							return;
						}
						break;
				}

				// Column 3 holds the row's DataRowState.
				DataRowState dataRowState = (DataRowState)dgvCurrentrow.Cells[3].Value;

				// 未変更の行は変更状態にする
				if (DataRowState.Unchanged == dataRowState)
				{
					// On the first change to an Unchanged row, the row is marked Modified and
					// column 108 is copied into column 38.
					dgvCurrentrow.Cells[3].Value = DataRowState.Modified;
					dgvCurrentrow.Cells[38].Value = dgvCurrentrow.Cells[108].Value;
				}

				// 対象列
				int checkCol = 0;
				// The key column depends on the view: 11 for the company list, 13 otherwise. Its
				// value in the current row is passed as the construction code to the subtotal and
				// total helpers.
				if (rdbCompany.Checked)
				{
					// 各社使用数量（請求金額）
					checkCol = 11;
				}
				else
				{
					// 協力会社使用数量（請求金額）
					checkCol = 13;
				}

				// 小計算出
				ShoukeiSanshutu(e.ColumnIndex, checkCol, CommonMotions.cnvInt(dgvCurrentrow.Cells[checkCol].Value));

				// 対象行
				int rowCol = 0;

				int constructionCode = CommonMotions.cnvInt(dgvCurrentrow.Cells[checkCol].Value);
				// 変化した列の小計上書き
				switch (e.ColumnIndex)
				{
					// Columns 20 and 24 to 27 recalculate tax from the key column's value. The
					// result is written, with thousands separators, into the same column of the
					// 消費税 row that SearchRowIndex finds.
					case 20:
					case 24:
					case 25:
					case 26:
					case 27:

						// 現場協力金額なら再計算
						if (e.ColumnIndex == 24)
						{
							// An edit to column 24 first recalculates SetKyoryokukin for this row,
							// before the tax.
							SetKyoryokukin(e.RowIndex, checkCol);
						}

						// 消費税計算
						int price = CommonMotions.cnvInt(dgvCurrentrow.Cells[checkCol].Value);
						long tax = CalcConsumptionTax(e.ColumnIndex, checkCol, price);

						int rowIndex = SearchRowIndex(checkCol, constructionCode, RowsTypeDef.消費税);

						int keyCol = e.ColumnIndex;
						if (keyCol == 33)
						{
							keyCol = 24;
						}

						dataGridView[keyCol, rowIndex].Value = tax.ToString("#,0");
						break;

					// Columns 21, 22 and 23 map to column 20, and columns 28, 29 and 30 map to
					// column 24. Each pair feeds the 高速代, 金物代 or 産廃税 row through SetSubGoukei; for
					// example, an edit in column 29 passes rowCol 24 with 金物代.
					case 21:
					case 28:
						rowCol = e.ColumnIndex == 21 ? 20 : 24;
						SetSubGoukei(dataGridView, rowCol, e.ColumnIndex, checkCol, constructionCode, RowsTypeDef.高速代);
						break;
					case 22:
					case 29:
						rowCol = e.ColumnIndex == 22 ? 20 : 24;
						SetSubGoukei(dataGridView, rowCol, e.ColumnIndex, checkCol, constructionCode, RowsTypeDef.金物代);
						break;
					case 23:
					case 30:
						rowCol = e.ColumnIndex == 23 ? 20 : 24;
						SetSubGoukei(dataGridView, rowCol, e.ColumnIndex, checkCol, constructionCode, RowsTypeDef.産廃税);
						break;
				}

				// 次回繰越計算
				SetJikaiKurikosi(dgvCurrentrow);

				// 現場別小計再調整
				ShoukeiSanshutu(27, checkCol, constructionCode);

				// 合計再計算
				setGoukei(checkCol, constructionCode);

				// 総計再計算
				setTotalGoukei();

				// After the switch, carry-over, the column 27 subtotal, the totals and the grand
				// total are always recalculated. The change flag, however, is set only outside
				// program-driven updates.
				if (!m_Updating){
					m_bChengeAns = true;
				}
			}
			catch (Exception e1)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e1.Message);
			}
		}
		///--------------------------------------------------------
		///<summary>
		///処理概要　：各社使用数量の計算：次回繰越
		///◆引　数  ：なし
		///◆戻り値  ：なし
		///</summary>
		///--------------------------------------------------------
		private void SetJikaiKurikosi(DataGridViewRow CurRow)
		{
			try
			{
				// 各社使用数量の計算：次回繰越
				long[] nWork = new long[4];
				// Carry-over in column 27 is column 20 minus the sum of columns 24, 25 and 26. For
				// example, 10,000 minus 3,000, 2,000 and 1,000 is written as "4,000".
				nWork[0] = CommonMotions.cnvLong(CurRow.Cells[20].Value);
				nWork[1] = CommonMotions.cnvLong(CurRow.Cells[24].Value);
				nWork[2] = CommonMotions.cnvLong(CurRow.Cells[25].Value);
				nWork[3] = CommonMotions.cnvLong(CurRow.Cells[26].Value);

				long lWork = nWork[0] - (nWork[1] + nWork[2] + nWork[3]);

				// 次回繰越
				CurRow.Cells[27].Value = lWork.ToString("#,0");
			}
			catch (Exception e)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
		}

		/// -----------------------------------------------------------
		/// <summary>
		///     セル値変更後のイベント </summary>
		/// <param name="sender">
		///     イベント発生コントロール</param>
		/// <param name="e">
		///     イベント変数</param>
		/// <returns>
		///     なし</returns>
		/// <remarks>
		/// 　なし</remarks>
		/// -----------------------------------------------------------
		private void GridCellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				ProcessManagement.Forms.CustomControls.DataGridViewEX dataGridView = (ProcessManagement.Forms.CustomControls.DataGridViewEX)sender;

				// 現在行
				DataGridViewRow AtvRow = dataGridView.Rows[e.RowIndex];

				// 修正した対象でなければ処理を抜ける
				if (e.ColumnIndex != 19 && e.ColumnIndex != 33)
				{
					return;
				}

				DataRowState dataRowState = (DataRowState)AtvRow.Cells[3].Value;

				// For either column, a 明細 row that is still Unchanged is marked Modified. Rows of
				// other types keep their state.
				if ((RowsTypeDef)AtvRow.Cells[5].Value == RowsTypeDef.明細 && DataRowState.Unchanged == dataRowState)
				{
					// 未変更の行は変更状態にする
					AtvRow.Cells[3].Value = DataRowState.Modified;
				}

				// Column 19 stops after the state change. Column 33 goes on to recalculate
				// SetKyoryokukin for the row, then the total for the key column's code, then the
				// grand total.
				if (e.ColumnIndex != 33)
				{
					return;
				}

				// 対象列
				int checkCol = 0;
				if (rdbCompany.Checked)
				{
					// The company view keys on column 11 here, as GridCellValidated does.
					checkCol = 11;
				}
				else
				{
					// 協力会社使用数量（請求金額）
					checkCol = 13;
				}

				// 現場別協力金額の計算
				SetKyoryokukin(e.RowIndex, checkCol);

				// 合計再計算
				setGoukei(checkCol, CommonMotions.cnvInt(dataGridView[checkCol, e.RowIndex].Value));

				// 総計再計算
				setTotalGoukei();
			}
			catch (Exception e1)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e1.Message);
			}
		}
        #endregion
	}
}
