/*
 * Saves the approval comment tree shown in this form and runs the follow-up work that an approval
 * triggers. EntryComment rebuilds the stored comments from the tree view, walking nodes depth
 * first through GetNodesRecursive and CreateInsertSQL, which share the m_InsertNo and
 * m_InsertParentNo counters. ApprovalNextProcess branches on m_ApprovalCode to update attendance
 * data, copy orderer or subcontractor registration requests into their master tables, or mark
 * payment details approved and queue subcontractor mails. Most steps build SQL text and run it
 * through the IO classes inside transactions. On failure they show a message box and roll back,
 * and exceptions are logged through logger with the calling method's name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Common;

namespace ProcessManagement.Forms.DataEntry {
	public partial class FrmApprovalPerson : Form {
		#region レコード登録
		/// <summary>
		/// コメントの登録
		/// </summary>
		private bool EntryComment() {
			// Opens one connection and transaction for both the delete and the insert, so the
			// stored comments are replaced as a single unit.
			IOPersonApprovalComment db = new IOPersonApprovalComment();
			try {
				db.connect();
				db.beginTran();
				System.Text.StringBuilder sbPK = new System.Text.StringBuilder();
				//一回削除してから登録
				sbPK.Append(db.CreatePrimarykeyString(m_PersonCode, m_ApprovalCode, m_OrderDate, m_OrderNo, 0));
				// Removing every comment under this person, approval, order date and order number
				// first means the table ends up holding exactly the nodes now in the tree, with no
				// leftovers from an earlier save.
				db.DeleteAction(sbPK.ToString(), false);
				// An empty tree returns here after the delete. The finally block still commits, so
				// saving an empty tree clears the stored comments.
				if (tvDispData.GetNodeCount(true) == 0) return true;
				//登録
				m_InsertNo = 1;
				m_InsertParentNo = 0;
				List<PersonApprovalComment> NewList = new List<PersonApprovalComment>();
				foreach (TreeNode node in tvDispData.Nodes) {
					// Each root is reset to parent 0 because the recursion leaves m_InsertParentNo
					// set to the last nested node's parent.
					m_InsertParentNo = 0;
					GetNodesRecursive(node, ref NewList);
				}
				if (NewList.Count < 1) return true;
				// The whole list goes in one insert call, so a failure leaves nothing inserted
				// from this save and the transaction is rolled back.
				if (!db.InsertAction(NewList, false)) {
					MessageBox.Show("承認申請コメント登録に失敗しました。",
						"登録エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					db.rollback();
					return false;
				}
				return true;
			}
			catch (Exception ex) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				db.rollback();
				return false;
			}
			finally {
				// The finally block commits and closes on every exit, so the early returns above
				// still keep the delete.
				db.commit();
				db.close();
				db = null;
			}
		}

		/// <summary>
		/// Walks the tree depth first in pre-order, adding the node itself before its children. For
		/// root A with children B and C, then root D, the result is A(1, parent 0), B(2, parent 1),
		/// C(3, parent 1), D(4, parent 0). Exceptions are logged and swallowed, so a failure part
		/// way through can leave a partial list.
		/// </summary>
		private void GetNodesRecursive(TreeNode treeNode, ref List<PersonApprovalComment> NewList) {
			try {
				// Captures this node's own number before CreateInsertSQL increments m_InsertNo, so
				// every child gets this node as its parent.
				int CurInsertParentNo = m_InsertNo;
				CreateInsertSQL(treeNode.Text, ref NewList);
				foreach (TreeNode tn in treeNode.Nodes) {
					// The parent is set again before each child, because the recursion into an
					// earlier sibling overwrites the shared field.
					m_InsertParentNo = CurInsertParentNo;
					GetNodesRecursive(tn, ref NewList);
				}
			}
			catch (Exception ex) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		private void CreateInsertSQL(string strComment, ref List<PersonApprovalComment> NewList) {
			try {
				PersonApprovalComment NewRec = new PersonApprovalComment();
				NewRec.PersonCode = m_PersonCode;
				NewRec.ApprovalCode = m_ApprovalCode;
				NewRec.OrderDate = m_OrderDate;
				NewRec.OrderNo = m_OrderNo;
				// The post-increment gives this record the current number and moves the counter on
				// for the next node.
				NewRec.CommentNo = m_InsertNo++;
				NewRec.ParentNo = m_InsertParentNo;
				// Only the "\r\n" pair is stripped, so a comment is stored as a single line.
				NewRec.ApproValComment = strComment.Replace("\r\n", "");
				NewList.Add(NewRec);
			}
			catch (Exception ex) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// Runs the action for the approved request type. The bool results of the called methods
		/// are ignored here, and approval codes not listed fall through to default with no action.
		/// </summary>
		private void ApprovalNextProcess() {
			try {
				switch (m_ApprovalCode) {
					case (int)AppCode.AttConfir:
						//出勤簿：出勤確認申請
						UpdateAttendanceData();
						break;
					case (int)AppCode.OrdAdd:
						//発注者登録申請
						CreateCostomerData();
						break;
					case (int)AppCode.SubOrdAdd:
						//協力会社登録申請
						CreateSubConstrData();
						break;
					// Both payment-processing codes use the same update. CreateSubconMailQueue
					// later tells them apart by the labour label.
					case (int)AppCode.AccTranConfir:
					case (int)AppCode.PurNoTranConfir:
						//支払データ処理確認
						if (!PaymentDataDetailUpdate()) {
						}
						break;
					case (int)AppCode.DailyTranConfir:		//日報データ処理確認
					case (int)AppCode.OtherTranConfir:		//支払データ処理確認・その他
					case (int)AppCode.AccExpTranConfir:		//支払データ処理確認・仮設経費
					case (int)AppCode.AccDispTranConfir:	//支払データ処理確認・仮設廃棄物
					case (int)AppCode.PurExpTranConfir:		//支払データ処理確認・購入経費
					case (int)AppCode.PurDispTranConfir:	//支払データ処理確認・購入廃棄物
					case (int)AppCode.AccExpConfir:			//仮設資材賃料レンタル登録申請
					case (int)AppCode.PurExpConfir:			//購入手配品その他登録申請
					case (int)AppCode.AccDispConfir:		//仮設資材賃料レンタル廃棄物登録申請
					case (int)AppCode.PurDispConfir:		//購入手配品、廃棄物登録
						// All of these confirmation and registration codes share
						// CreateAttDailyData.
						CreateAttDailyData();
						break;
					default:
						break;
				}
			}
			catch (Exception ex) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// Reads the attendance record for m_PersonCode and m_OrderDate, changes two fields and
		/// writes it back under the same key. It returns false after showing a message when either
		/// step fails.
		/// </summary>
		private bool UpdateAttendanceData() {
			IOAttendanceData db = new IOAttendanceData();
			try {
				//取得
				System.Text.StringBuilder sbPK = new System.Text.StringBuilder();
				sbPK.Append(db.CreatePrimarykeyString(m_PersonCode, m_OrderDate));
				AttendanceData rec = new AttendanceData();
				if (!db.SelectAction(sbPK.ToString(), ref rec, true)) {
					MessageBox.Show("出勤管理データ取得に失敗しました。",
						"登録エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				//更新
				rec.OrderDate = rec.AttendanceMonth;
				rec.OrderNo = 1;
				if (!db.UpdateAction(sbPK.ToString(), rec, true)) {
					MessageBox.Show("出勤管理データ更新に失敗しました。",
						"登録エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				return true;
			}
			catch (Exception ex) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return false;
			}
			finally {
				db.close();
				db = null;
			}
		}

		/// <summary>
		/// Loads the orderer registration request keyed by m_PersonCode, m_SearchDate and
		/// m_SearchSeqNo before opening any transaction, then opens one transaction on the master
		/// table and one on the request table. Both are open so CreateCostomer can write to both
		/// and roll both back.
		/// </summary>
		private void CreateCostomerData() {
			IOMOrderers OrderDB = new IOMOrderers();
			IOCostomerRegist RegistDB = new IOCostomerRegist();
			try {
				// strWhere is the request's key clause. It is passed on as SourceSQL and used as
				// the row filter in the INSERT ... SELECT.
				string strWhere = RegistDB.CreatePrimarykeyString(m_PersonCode, m_SearchDate, m_SearchSeqNo);
				CostomerRegist NewData = new CostomerRegist();
				if (!RegistDB.SelectAction(strWhere, ref NewData, true)) {
					MessageBox.Show("発注者登録申請データが存在しません。",
						"登録確認エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				OrderDB.connect();
				OrderDB.beginTran();
				RegistDB.connect();
				RegistDB.beginTran();
				switch (NewData.DataMode) {
					case ((int)CostomerRegist.enumDataMode.cdmAdd):
						//新規登録の場合、発注者マスタに書込み発生
						//２次請負の可能性もあるので、元請けの時のみ登録にしておく。
						if (NewData.SourceCode != 0) return;
						CreateCostomer(OrderDB, RegistDB, ref NewData, strWhere);
						break;
					case ((int)CostomerRegist.enumDataMode.cdmModify):
						//登録申請データの修正の場合、発注者マスタの発注者コードをキーに、マスタ更新
						UpdateCostomer(OrderDB, NewData);
						break;
					default:
						break;
				}
				// Both commits run whatever the called method returned. On failure those methods
				// have already rolled back their own transactions.
				OrderDB.commit();
				RegistDB.commit();
				return;
			}
			catch (Exception ex) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return;
			}
			finally {
				RegistDB.close();
				RegistDB = null;
				OrderDB.close();
				OrderDB = null;
			}
		}

		/// <summary>
		/// Creates an orderer master row by copying the registration row, then stores the new
		/// orderer code back on the request. The new code and display order are the current
		/// maximums within RegistRec.OrderCotegory plus one. For example, a maximum code of 12
		/// gives code 13.
		/// </summary>
		private bool CreateCostomer(IOMOrderers OrderDB, IOCostomerRegist RegistDB, ref CostomerRegist RegistRec, string SourceSQL) {
			try {
				string strWhere = OrderDB.CreatePrimarykeyString(RegistRec.OrderCotegory, 0);
				//発注者コード
				int iMaxCode = OrderDB.SelectMaxOrderersCodeCount(strWhere) + 1;
				//表示順
				int iMaxOrder = OrderDB.GetMaxDisplayOrder(strWhere) + 1;
				// INSERT ... SELECT has no column list, so the selected values must follow
				// ORDERERSMASTER's column order exactly. The rows are copied straight from
				// COSTOMERREGIST using the request key in SourceSQL.
				strWhere = "INSERT INTO ORDERERSMASTER";
				strWhere += " SELECT";
				strWhere += " OrderCotegory,";
				strWhere += string.Format(" {0},", iMaxCode);
				strWhere += string.Format(" {0},", iMaxOrder);
				strWhere += " OrderFlg,";
				strWhere += " CorporateStatusName,";
				strWhere += " CorporateStatusPoint,";
				strWhere += " OrderersName1,";
				strWhere += " OrderersName2,";
				strWhere += " DepartmentName,";
				strWhere += " ChargePersonName,";
				strWhere += " ZipCode,";
				strWhere += " Address1,";
				strWhere += " Address2,";
				strWhere += " Address3,";
				strWhere += " PhoneNumber,";
				strWhere += " FaxNumber,";
				strWhere += " MailAddress,";
				strWhere += " Note,";
				// The literal 0 and the two NOW() calls fill the trailing columns of the master
				// row.
				strWhere += " 0,";
				strWhere += " NOW(),";
				strWhere += " NOW()";
				strWhere += " FROM COSTOMERREGIST";
				strWhere += SourceSQL;
				if (!OrderDB.ExecuteNonQuery(strWhere)) {
					OrderDB.rollback();
					MessageBox.Show("発注者マスタ、登録に失敗しました。",
						"登録エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				// Set on the ref record so the caller's copy carries the new code as well.
				RegistRec.SourceCode = iMaxCode;
				// Writing the category and code back on the request lets a later modify request
				// locate this master row, since UpdateCostomer keys on SourceCotegory and
				// SourceCode.
				strWhere = "UPDATE COSTOMERREGIST SET";
				strWhere += string.Format(" SOURCECOTEGORY = {0}", RegistRec.OrderCotegory);
				strWhere += string.Format(", SOURCECODE = {0}", RegistRec.SourceCode);
				// The key string is appended straight after the SET list, so it must supply its
				// own WHERE clause.
				strWhere += RegistDB.CreatePrimarykeyString(m_PersonCode, m_SearchDate, m_SearchSeqNo);
				if (!RegistDB.ExecuteNonQuery(strWhere)) {
					// Both transactions are rolled back, so the master row inserted above is
					// undone along with the request update.
					OrderDB.rollback();
					RegistDB.rollback();
					MessageBox.Show("発注者登録申請データ更新に失敗しました。",
						"更新エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				return true;
			}
			catch (Exception ex) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Overwrites every editable orderer master column from the request, keyed by the request's
		/// SourceCotegory and SourceCode. Numeric fields go in unquoted, and text fields are
		/// escaped and quoted.
		/// </summary>
		private bool UpdateCostomer(IOMOrderers OrderDB, CostomerRegist RegistRec) {
			try {
				string strWhere = "UPDATE OrderersMaster";
				strWhere += " SET";
				strWhere += string.Format(" OrderFlg = {0}", RegistRec.OrderFlg);
				strWhere += string.Format(", CorporateStatusName = '{0}'", EscapeSql(RegistRec.CorporateStatusName));
				strWhere += string.Format(", CorporateStatusPoint = {0}", RegistRec.CorporateStatusPoint);
				strWhere += string.Format(", OrderersName1 = '{0}'", EscapeSql(RegistRec.OrderersName1));
				strWhere += string.Format(", OrderersName2 = '{0}'", EscapeSql(RegistRec.OrderersName2));
				strWhere += string.Format(", DepartmentName = '{0}'", EscapeSql(RegistRec.DepartmentName));
				// The request's PersonName is written into ChargePersonName.
				strWhere += string.Format(", ChargePersonName = '{0}'", EscapeSql(RegistRec.PersonName));
				strWhere += string.Format(", ZipCode = '{0}'", EscapeSql(RegistRec.ZipCode));
				strWhere += string.Format(", Address1 = '{0}'", EscapeSql(RegistRec.Address1));
				strWhere += string.Format(", Address2 = '{0}'", EscapeSql(RegistRec.Address2));
				strWhere += string.Format(", Address3 = '{0}'", EscapeSql(RegistRec.Address3));
				strWhere += string.Format(", PhoneNumber = '{0}'", EscapeSql(RegistRec.PhoneNumber));
				strWhere += string.Format(", FaxNumber = '{0}'", EscapeSql(RegistRec.FaxNumber));
				strWhere += string.Format(", Note = '{0}'", EscapeSql(RegistRec.Note));
				strWhere += string.Format(", MailAddress = '{0}'", EscapeSql(RegistRec.MailAddress));
				strWhere += ", UpdateDate = NOW()";
				strWhere += OrderDB.CreatePrimarykeyString(RegistRec.SourceCotegory, RegistRec.SourceCode);
				if (!OrderDB.ExecuteNonQuery(strWhere)) {
					OrderDB.rollback();
					MessageBox.Show("発注者マスタ、更新に失敗しました。",
						"更新エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				return true;
			}
			catch (Exception ex) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Same pattern as CreateCostomerData, but for subcontractors. After the master row it also
		/// copies the requested job items and job links, all inside the SubDB transaction, while
		/// the request table has its own transaction.
		/// </summary>
		private void CreateSubConstrData() {
			IOMSubContractor SubDB = new IOMSubContractor();
			IOSubConstrRegist RegistDB = new IOSubConstrRegist();
			try {
				string strWhere = RegistDB.CreatePrimarykeyString(m_PersonCode, m_SearchDate, m_SearchSeqNo);
				SubConstrRegist NewData = new SubConstrRegist();
				if (!RegistDB.SelectAction(strWhere, ref NewData, true)) {
					MessageBox.Show("協力会社登録申請データが存在しません。",
						"登録確認エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				SubDB.connect();
				SubDB.beginTran();
				RegistDB.connect();
				RegistDB.beginTran();
				switch (NewData.DataMode) {
					// SubConstrRegist.DataMode is compared against CostomerRegist's mode values.
					case ((int)CostomerRegist.enumDataMode.cdmAdd):
						//新規登録の場合、協力会社マスタに書込み発生
						if (NewData.SourceCode != 0) break;
						// Job items are copied only after the master insert succeeds, and job
						// links only after the job items succeed. A failure in either rolls back
						// both transactions before the commits run.
						if (CreateSubConstr(SubDB, RegistDB, ref NewData, strWhere)) {
							if (!CreateSubConstrJobItem(SubDB, NewData, strWhere)) {
								SubDB.rollback();
								RegistDB.rollback();
							}
							//協力業者職種リンク登録申請
							else if (!CreateSubConstrJobLink(SubDB, NewData, strWhere)) {
								SubDB.rollback();
								RegistDB.rollback();
							}
						}
						break;
					case ((int)CostomerRegist.enumDataMode.cdmModify):
						//登録申請データの修正の場合、協力会社マスタの会社コードをキーに、マスタ更新
						if (UpdateSubConstr(SubDB, NewData)) {
							if (UpdateSubConstrJobItem(SubDB, NewData, strWhere)) {
								//専門工事更新
								UpdateSubConstrJobLink(SubDB, NewData, strWhere);
							}
						}
						break;
					default:
						break;
				}
				SubDB.commit();
				RegistDB.commit();
				return;
			}
			catch (Exception ex) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return;
			}
			finally {
				RegistDB.close();
				RegistDB = null;
				SubDB.close();
				SubDB = null;
			}
		}

		/// <summary>
		/// The empty filter makes both maximums span the whole subcontractor table, so the new
		/// company code is unique across all companies rather than within a category.
		/// </summary>
		private bool CreateSubConstr(IOMSubContractor SubDB, IOSubConstrRegist RegistDB, ref SubConstrRegist RegistRec, string SourceSQL) {
			try {
				//会社コード
				int iMaxCode = SubDB.SelectMaxCompanyCodeCount("") + 1;
				//表示順
				int iMaxOrder = SubDB.SelectMaxDisplayOrderCount("") + 1;
				// This insert also has no column list, so the SELECT order must match
				// SUBCONTRACTORMASTER's columns. The literal 0 and the two NOW() calls fill the
				// last three columns.
				string strWhere = "INSERT INTO SUBCONTRACTORMASTER";
				strWhere += " SELECT";
				strWhere += string.Format(" {0},", iMaxCode);
				strWhere += string.Format(" {0},", iMaxOrder);
				strWhere += " CorporateStatusName,";
				strWhere += " CorporateStatusPoint,";
				strWhere += " CompanyName,";
				strWhere += " CEOPositionName,";
				strWhere += " CEOName,";
				strWhere += " ContactPersonName,";
				strWhere += " ZipCode,";
				strWhere += " Address1,";
				strWhere += " Address2,";
				strWhere += " Address3,";
				strWhere += " CellPhoneNumber,";
				strWhere += " MailAddress,";
				strWhere += " PhoneNumber,";
				strWhere += " FaxNumber,";
				strWhere += " JapaneseSyllabary,";
				strWhere += " StartDate,";
				strWhere += " Note,";
				strWhere += " labourKind,";
				strWhere += " 0,";
				strWhere += " NOW(),";
				strWhere += " NOW()";
				strWhere += " FROM SUBCONSTRREGIST";
				strWhere += SourceSQL;
				if (!SubDB.ExecuteNonQuery(strWhere)) {
					SubDB.rollback();
					MessageBox.Show("協力会社マスタ、登録に失敗しました。",
						"登録エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				// The new code is stored on the ref record because CreateSubConstrJobItem and
				// CreateSubConstrJobLink use RegistRec.SourceCode as the company code of the rows
				// they copy.
				RegistRec.SourceCode = iMaxCode;
				// The request key clause SourceSQL doubles as the WHERE of this update.
				strWhere = string.Format("UPDATE SUBCONSTRREGIST SET SOURCECODE = {0}", RegistRec.SourceCode);
				strWhere += SourceSQL;
				if (!RegistDB.ExecuteNonQuery(strWhere)) {
					SubDB.rollback();
					RegistDB.rollback();
					MessageBox.Show("発注者登録申請データ更新に失敗しました。",
						"更新エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				return true;
			}
			catch (Exception ex) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Copies the requested job items for the new company. A failed query or a missing count
		/// row returns false. A count of 0 returns true with nothing inserted, so a request without
		/// job items still succeeds.
		/// </summary>
		private bool CreateSubConstrJobItem(IOMSubContractor SubDB, SubConstrRegist RegistRec, string SourceSQL) {
			try {
				string strWhere = "SELECT count(*) FROM SUBCONSTRJOBITEMREGIST";
				// The same key clause built for SUBCONSTRREGIST is applied here, so the job item
				// request table must have matching key columns.
				strWhere += SourceSQL;
				ArrayList AL = new ArrayList();
				if (!SubDB.ExecuteReader(strWhere, ref AL)) return false;
				if (AL.Count == 0) return false;
				// The count is read from the first column of the first returned row.
				if (CommonMotions.cnvInt(((Object[])AL[0])[0]) == 0) return true;
				//新規登録
				strWhere = "INSERT INTO SUBCONTRACTORJOBITEM";
				strWhere += " SELECT";
				// Each copied row takes the newly assigned company code in place of any code from
				// the request.
				strWhere += string.Format(" {0},", RegistRec.SourceCode);
				strWhere += " ItemCode,";
				strWhere += " DisplayOrder,";
				strWhere += " NOW(),";
				strWhere += " NOW()";
				strWhere += " FROM SubConstrJobItemRegist";
				strWhere += SourceSQL;
				if (!SubDB.ExecuteNonQuery(strWhere)) {
					SubDB.rollback();
					MessageBox.Show("協力業者施工工種登録申請データ、登録に失敗しました。",
						"登録エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				return true;
			}
			catch (Exception ex) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Same flow as CreateSubConstrJobItem, copying JobCategoryCode and DisplayOrder from the
		/// job link requests into SubContractorJobLink.
		/// </summary>
		private bool CreateSubConstrJobLink(IOMSubContractor SubDB, SubConstrRegist RegistRec, string SourceSQL) {
			try {
				string strWhere = "SELECT count(*) FROM SubConstrJobLinkRegist";
				strWhere += SourceSQL;
				ArrayList AL = new ArrayList();
				if (!SubDB.ExecuteReader(strWhere, ref AL)) return false;
				if (AL.Count == 0) return false;
				if (CommonMotions.cnvInt(((Object[])AL[0])[0]) == 0) return true;
				//新規登録
				strWhere = "INSERT INTO SubContractorJobLink";
				strWhere += " SELECT";
				strWhere += string.Format(" {0},", RegistRec.SourceCode);
				strWhere += " JobCategoryCode,";
				strWhere += " DisplayOrder,";
				strWhere += " NOW(),";
				strWhere += " NOW()";
				strWhere += " FROM SubConstrJobLinkRegist";
				strWhere += SourceSQL;
				if (!SubDB.ExecuteNonQuery(strWhere)) {
					SubDB.rollback();
					MessageBox.Show("協力業者職種リンク登録申請データ、登録に失敗しました。",
						"登録エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				return true;
			}
			catch (Exception ex) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Overwrites the subcontractor master row whose code is RegistRec.SourceCode with the
		/// request values. CompanyCode is set to the same code it is looked up by.
		/// </summary>
		private bool UpdateSubConstr(IOMSubContractor SubDB, SubConstrRegist RegistRec) {
			try {
				string strWhere = "UPDATE SubContractorMaster";
				strWhere += " SET";
				strWhere += string.Format(" CompanyCode = {0}", RegistRec.SourceCode);
				strWhere += string.Format(", CorporateStatusName = '{0}'", EscapeSql(RegistRec.CorporateStatusName));
				strWhere += string.Format(", CorporateStatusPoint = {0}", RegistRec.CorporateStatusPoint);
				strWhere += string.Format(", CompanyName = '{0}'", EscapeSql(RegistRec.CompanyName));
				strWhere += string.Format(", CEOPositionName = '{0}'", EscapeSql(RegistRec.CEOPositionName));
				strWhere += string.Format(", CEOName = '{0}'", EscapeSql(RegistRec.CEOName));
				strWhere += string.Format(", ContactPersonName = '{0}'", EscapeSql(RegistRec.ContactPersonName));
				strWhere += string.Format(", ZipCode = '{0}'", EscapeSql(RegistRec.ZipCode));
				strWhere += string.Format(", Address1 = '{0}'", EscapeSql(RegistRec.Address1));
				strWhere += string.Format(", Address2 = '{0}'", EscapeSql(RegistRec.Address2));
				strWhere += string.Format(", Address3 = '{0}'", EscapeSql(RegistRec.Address3));
				strWhere += string.Format(", CellPhoneNumber = '{0}'", EscapeSql(RegistRec.CellPhoneNumber));
				strWhere += string.Format(", MailAddress = '{0}'", EscapeSql(RegistRec.MailAddress));
				strWhere += string.Format(", PhoneNumber = '{0}'", EscapeSql(RegistRec.PhoneNumber));
				strWhere += string.Format(", FaxNumber = '{0}'", EscapeSql(RegistRec.FaxNumber));
				strWhere += string.Format(", JapaneseSyllabary = '{0}'", EscapeSql(RegistRec.JapaneseSyllabary));
				// ToShortDateString follows the current culture, and STR_TO_DATE parses with
				// '%Y/%m/%d', so the short date pattern must produce year/month/day.
				strWhere += string.Format(", StartDate = STR_TO_DATE('{0}','%Y/%m/%d')", RegistRec.StartDate.ToShortDateString());
				strWhere += string.Format(", Note = '{0}'", EscapeSql(RegistRec.Note));
				strWhere += string.Format(", labourKind = {0}", RegistRec.labourKind);
				strWhere += ", UpdateDate = NOW()";
				strWhere += SubDB.CreatePrimarykeyString(RegistRec.SourceCode);
				if (!SubDB.ExecuteNonQuery(strWhere)) {
					SubDB.rollback();
					MessageBox.Show("協力会社マスタ、更新に失敗しました。",
						"更新エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				return true;
			}
			catch (Exception ex) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return false;
			}
		}

		/// <summary>
		/// SQL文字列リテラル用のエスケープ
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static string EscapeSql(object value) {
			// Returns null for null input. string.Format writes a null argument as an empty
			// string, so a null field is stored as ''.
			if (value == null) return null;
			// MySqlHelper.EscapeString escapes the characters that would otherwise end or alter
			// the quoted literal.
			return MySqlHelper.EscapeString(value.ToString());
		}

		/// <summary>
		/// Replaces the company's job items by deleting them all and copying the request rows
		/// again. The delete's result is not checked, and a request with no job items leaves the
		/// company with none.
		/// </summary>
		private bool UpdateSubConstrJobItem(IOMSubContractor SubDB, SubConstrRegist RegistRec, string SourceSQL) {
			try {
				//先に削除
				string strWhere = "DELETE FROM SubContractorJobItem";
				strWhere += string.Format(" WHERE CompanyCode = {0}", RegistRec.SourceCode);
				SubDB.ExecuteNonQuery(strWhere);
				//新規登録
				return CreateSubConstrJobItem(SubDB, RegistRec, SourceSQL);
			}
			catch (Exception ex) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Same delete-then-copy replacement as UpdateSubConstrJobItem, applied to the job links.
		/// </summary>
		private bool UpdateSubConstrJobLink(IOMSubContractor SubDB, SubConstrRegist RegistRec, string SourceSQL) {
			try {
				//先に削除
				string strWhere = "DELETE FROM SubContractorJobLink";
				strWhere += string.Format(" WHERE CompanyCode = {0}", RegistRec.SourceCode);
				SubDB.ExecuteNonQuery(strWhere);
				//新規登録
				return CreateSubConstrJobLink(SubDB, RegistRec, SourceSQL);
			}
			catch (Exception ex) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return false;
			}
		}

		//支払データ更新
		private bool PaymentDataDetailUpdate(bool bApproval = true) {
			// Marks payment detail rows as approved (1) or not (0). It then runs the wider flag
			// update in PaymentDataDetailUpdate2 and queues subcontractor mails. The detail
			// updates share one transaction on db, and the mail queue uses its own transaction on
			// QueDB.
			IOAllFreeSQL db = new IOAllFreeSQL();
			IOSubConMailQueue QueDB = new IOSubConMailQueue();
			try {
				System.Text.StringBuilder sbSelect = new System.Text.StringBuilder();
				// The rows read by this query must supply, in order, company code, target date,
				// sequence number, line count and labour kind, because the updates below use those
				// five values as their WHERE key.
				GetReqSumDataSQL(ref sbSelect);
				ArrayList arrList = new ArrayList();
				if (!db.ExecuteReader(sbSelect.ToString(), ref arrList, true)) return false;
				db.connect();
				db.beginTran();
				foreach (object[] objData in arrList) {
					// The same builder is cleared and reused to hold one UPDATE per row.
					sbSelect.Clear();
					sbSelect.Append(" Update PaymentDataDetail");
					sbSelect.Append(" Set");
					if (bApproval) {
						sbSelect.AppendFormat(" APPROVALENDFLG = {0}", 1);
					}
					else {
						sbSelect.AppendFormat(" APPROVALENDFLG = {0}", 0);
					}
					sbSelect.Append("       , UPDATEDATE = Now()");
					sbSelect.AppendFormat(" Where COMPANYCODE = {0}", CommonMotions.cnvInt(objData[0]));
					sbSelect.AppendFormat(" And TARGETDATE = {0}", CommonMotions.cnvInt(objData[1]));
					sbSelect.AppendFormat(" And SEQNO = {0}", CommonMotions.cnvInt(objData[2]));
					sbSelect.AppendFormat(" And LINECOUNT = {0}", CommonMotions.cnvInt(objData[3]));
					sbSelect.AppendFormat(" And LABOURKIND = {0}", CommonMotions.cnvInt(objData[4]));
					// A single failed row rolls back every update made so far in this call.
					if (!db.ExecuteNonQuery(sbSelect.ToString())) {
						db.rollback();
						return false;
					}
				}
				//PaymentDataDetail更新
				if (!PaymentDataDetailUpdate2(db, bApproval)) {
					db.rollback();
					return false;
				}
				// The queue transaction starts only after both payment updates succeed.
				QueDB.connect();
				QueDB.beginTran();
				//協力会社用のメールキューに書込み
				if (!CreateSubconMailQueue(db, QueDB)) {
					db.rollback();
					QueDB.rollback();
					return false;
				}
				// db commits before QueDB. A failure inside CreateSubconMailQueue has already
				// rolled back both transactions through the branch above.
				db.commit();
				QueDB.commit();
				return true;
			}
			catch (Exception ex) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return false;
			}
			finally {
				db.close();
				db = null;
				QueDB.close();
				QueDB = null;
			}
		}

		/// <summary>
		/// 協力会社でのメールキューに書込み
		/// </summary>
		/// <param name="FreeDB"></param>
		/// <param name="QueDB"></param>
		/// <returns></returns>
		private bool CreateSubconMailQueue(IOAllFreeSQL FreeDB, IOSubConMailQueue QueDB) {
			// Queues one mail per company returned by GetPayCompanyDataSQL. It returns true
			// without writing anything when the query finds no rows.
			try {
				string strDate = string.Empty;
				string strLabour = string.Empty;
				// The last two digits of m_OrderDate are passed through HanToZenNum. For example,
				// 202407 % 100 is 7, which becomes "7" with no leading zero.
				strDate = CommonMotions.HanToZenNum((m_OrderDate % 100).ToString());
				// Only the two payment-confirmation codes set a labour label. Any other code
				// leaves strLabour empty.
				switch (m_ApprovalCode) {
					case (int)AppCode.AccTranConfir:	//仮設手間支払データ処理確認
						strLabour = "手間支払";
						break;
					case (int)AppCode.PurNoTranConfir:	//購入手間支払データ処理確認
						strLabour = "通常支払";
						break;
					default:
						break;
				}
				//支払データ明細集計SQL作成
				StringBuilder sbSQL = new StringBuilder();
				GetPayCompanyDataSQL(ref sbSQL, strDate, strLabour);
				//検索開始
				ArrayList arrList = new ArrayList();
				if (!FreeDB.ExecuteReader(sbSQL.ToString(), ref arrList)) return false;
				//ﾃﾞｰﾀ無しだったら正常返却
				if (((IList)arrList).Count < 1) return true;
				//ﾒｰﾙｷｭｰ
				int iMaxSeqNo = QueDB.SelectMaxQueSeqNo("", true) + 1;	//シーケンス番号の最大カウント番号取得＋１
				//キュー書込み
				QueDB.connect();
				QueDB.beginTran();
				bool bFlg = true;
				List<SubConMailQueue> NewList = new List<SubConMailQueue>();
				// One queue record is built per company row, using the first column as the company
				// code.
				foreach (object[] objData in arrList) {
					SubConMailQueue NewRec = new SubConMailQueue();
					NewRec.SeqNo = iMaxSeqNo;									//シーケンス番号
					NewRec.CompanyCode = CommonMotions.cnvInt(objData[0]);			//対象の会社コードを取得
					NewRec.MailDelivery = 4;									//支払締め
					NewRec.Argument0 = strDate;								//対象月
					NewRec.Argument1 = strLabour;								//労働者区分
					NewRec.Argument2 = m_OrderNo.ToString();					//オーダＮＯ
					NewRec.Status = 0;											//値は「０」固定
					NewList.Add(NewRec);
				}
				// On failure the queue transaction is rolled back and false is returned, and the
				// caller then rolls back the payment updates too.
				if (!QueDB.InsertAction(NewList)) {
					QueDB.rollback();
					MessageBox.Show("協力会社メール送信キュー：書込みエラー。",
						"書込みエラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					bFlg = false;
					return bFlg;
				}
				QueDB.commit();
				return bFlg;
			}
			catch (Exception ex) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return false;
			}
		}

		/// <summary>
		/// PaymentDataDetailの支払フラグ更新
		/// </summary>
		/// <param name="FreeDB"></param>
		/// <param name="bApproval"></param>
		/// <returns></returns>
		private bool PaymentDataDetailUpdate2(IOAllFreeSQL FreeDB, bool bApproval) {
			// Sets the approval flag with one multi-table UPDATE joined to billing details and
			// construction info. bRet stays false unless the statement succeeds, so exceptions
			// also return false.
			bool bRet = false;
			try {
				StringBuilder sbSelect = new StringBuilder();
				sbSelect.Append("Update paymentdatadetail as Pdd, BillingDataDetail as Bdd, ConstructionBaseInfo as Cbi");
				int iApp = 0;
				if (bApproval) {
					// Here the flag value comes from AppCodeSend, whereas the per-row updates in
					// PaymentDataDetailUpdate write 1 or 0.
					iApp = (int)AppCodeSend.send;		//承認送信
				}
				else {
					iApp = (int)AppCodeSend.NoSend;		//申請
				}
				sbSelect.Append(" Set");
				sbSelect.AppendFormat(" Pdd.APPROVALENDFLG = {0}", iApp);
				sbSelect.Append("     , Pdd.UPDATEDATE = Now()");
				// Rebuilds the target date from its two parts. For 202407 this is 2024 * 100 + 7 =
				// 202407, the same value.
				int iTarget = CommonMotions.cnvTruncate(m_OrderDate / 100) * 100 + m_OrderDate % 100;
				// Team labour is used only for PurNoTranConfir. Every other code matches NoTeam
				// rows.
				int iLabour = (int)LabourKindCode.NoTeam;
				if (m_ApprovalCode == (int)AppCode.PurNoTranConfir) {
					iLabour = (int)LabourKindCode.Team;
				}
				sbSelect.AppendFormat(" Where Pdd.TargetDate = {0}", iTarget);
				sbSelect.AppendFormat(" And Pdd.LABOURKIND = {0}", iLabour);
				// Ties each payment row to the non-deleted billing row with the same five key
				// columns, and from there to its construction.
				sbSelect.Append("       And Bdd.COMPANYCODE = Pdd.COMPANYCODE");
				sbSelect.Append("       And Bdd.TARGETDATE = Pdd.TARGETDATE");
				sbSelect.Append("       And Bdd.SEQNO = Pdd.SEQNO");
				sbSelect.Append("       And Bdd.LINECOUNT = Pdd.LINECOUNT");
				sbSelect.Append("       And Bdd.LABOURKIND = Pdd.LABOURKIND");
				sbSelect.AppendFormat(" And Bdd.DELETEFLG = {0}", (int)CommonDefine.DeleteFlg.OFF);
				sbSelect.Append("       And Cbi.ConstructionCode = Bdd.ConstructionCode");
				// Only constructions in the current department and belonging to m_PersonCode are
				// affected.
				sbSelect.AppendFormat(" And Cbi.ConstrDepCode = {0}", m_CurDepCode);
				sbSelect.AppendFormat(" And Cbi.ConstructionPersonCode = {0}", m_PersonCode);
				// First throws if no status has this label, and the catch then makes the method
				// return false.
				int iKey = CommonDefine.ProjectsStatus.Where(x => x.Value.Equals("非 受 注")).First().Key;
				sbSelect.AppendFormat(" And Cbi.ConstructionStatusFlg != {0}", iKey);
				// Only rows where at least one of the four price columns is zero are updated.
				sbSelect.Append(" And (Pdd.BILLPRICE = 0 Or Pdd.HIGHWPRICE = 0 Or Pdd.HARDWPRICE = 0 Or Pdd.INDSWASTETAX = 0)");
				if (!FreeDB.ExecuteNonQuery(sbSelect.ToString())) return false;
				bRet = true;
			}
			catch (Exception ex) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
			return bRet;
		}
		#endregion
	}
}
