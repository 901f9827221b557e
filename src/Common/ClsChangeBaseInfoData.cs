/*
 * Maintains construction records and the CONSTRUCTIONLINK rows that tie a ConstructionCode to a
 * FluctuationCode under a LINKTYPE value. A completion date can be pushed from one code to its
 * linked codes. A delete can cascade over the base record, its detail and every dependent table,
 * for the code and for codes found through its links, and then reset link flags on neighbouring
 * records. A parent lookup walks the link table upward by recursion. A status roll-up writes the
 * lowest status among linked records onto the parent. Every public method creates its own data
 * access objects except SetParentConstrStatus, which works through the instance the caller passes
 * in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Common
{
	/// <summary>
	/// 2012.09.05 需要データ修正
	/// 2012.09.11 実績データ変更
	/// 2012.09.12 積算データ修正
	/// </summary>
	public static class ClsChangeBaseInfoData
	{
		private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// 元ik現場コードの竣工日を更新
		/// </summary>
		/// <param name="ConstrCode">現場コード</param>
		/// <param name="SetDate">更新日付</param>
		/// <returns>true:正常 false:異常</returns>
		public static bool SetLedgerComplateDate(int ConstrCode, DateTime SetDate)
		{
			// Two data access objects are used, each with its own connection and transaction. The
			// finally block commits and closes both, whichever return path was taken.
			IOConstructionBaseInfo IOBaseInfo = new IOConstructionBaseInfo();
			IOConstructionLink IOLink = new IOConstructionLink();
			try
			{
				IOBaseInfo.connect();
				IOBaseInfo.beginTran();
				IOLink.connect();
				IOLink.beginTran();

				// 指定工事の竣工日更新
				if (!IOBaseInfo.UpdateFeild(ConstrCode, (int)IOConstructionBaseInfo.TableColumn.LedgerComplateDate, SetDate, false))
				{
					// Only the base info transaction is rolled back here, since nothing has been
					// written through the link object yet.
					IOBaseInfo.rollback();
					return false;
				}

				// 指定工事の元综合情報取得
				StringBuilder sbWhere = new StringBuilder();
				// FluctuationCode 0 narrows the key to ConstrCode alone, so link rows of any link
				// type where ConstrCode is the parent are returned.
				sbWhere.Append(IOLink.CreatePrimarykeyString(ConstrCode, 0));
				List<ConstructionLink> lstLink = new List<ConstructionLink>();
				if (!IOLink.SelectAction(sbWhere.ToString(), ref lstLink, false))
				{
					IOBaseInfo.rollback();
					IOLink.rollback();
					return false;
				}
				// No linked codes means nothing more to update; the field update above is still
				// committed by the finally block.
				if (lstLink.Count < 1)
				{
					// 元工事無し
					return true;
				}

				// The builder is reused for a raw update: every code listed as FluctuationCode
				// under ConstrCode gets DATE(NOW()) from the database as its completion date, and
				// its UpdateDate is stamped.
				sbWhere.Clear();
				sbWhere.Append("Update constructionbaseinfo");
				sbWhere.Append(" Set LedgerComplateDate = DATE(NOW())");
				sbWhere.Append(", UpdateDate = NOW()");
				sbWhere.Append(" Where ConstructionCode In(");
				sbWhere.Append("       Select B.FluctuationCode From constructionlink AS B");
				sbWhere.AppendFormat("  Where B.ConstructionCode = {0})", ConstrCode);
				if (!IOBaseInfo.ExecuteNonQuery(sbWhere.ToString(), false))
				{
					IOBaseInfo.rollback();
					IOLink.rollback();
					return false;
				}
				
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				IOBaseInfo.rollback();
				IOLink.rollback();

				return false;

			}
			finally
			{
				// The commit runs on every exit, including after an exception that was caught,
				// logged and rolled back.
				IOBaseInfo.commit();
				IOBaseInfo.close();
				IOBaseInfo = null;
				IOLink.commit();
				IOLink.close();
				IOLink = null;
			}
		}

		/// <summary>
		/// 指定現場コードのデータ及び、関連データの削除
		/// </summary>
		/// <param name="RemoveCode">削除現場コード</param>
		/// <returns>true:正常 false:異常</returns>
		public static bool RemoveAllelationData(int RemoveCode)
		{
			// Twenty-nine data access objects are used, one per table in the cascade. Each is
			// connected, given a transaction, committed and closed in the same order.
			IOConstructionBaseInfo IOBaseInfo = new IOConstructionBaseInfo();		// 工事基本
			IOConstructionBaseInfoDetail IOCnDetail = new IOConstructionBaseInfoDetail(); // 工事詳細
			IOConstructionLink IOLink = new IOConstructionLink();					// 工事ﾘﾝｸ
			IOProcessApproval IOProApp = new IOProcessApproval();					// 工程承認情報
			IOConstructionProgressDate IOCPDate = new IOConstructionProgressDate();	// 竣工日
			IOEstimateData IOEstData = new IOEstimateData();						// 見積
			IOEstimateDataBody IOEDBody = new IOEstimateDataBody();					// 見積大項目
			IOEstimateDataDetail IOEDDetail = new IOEstimateDataDetail();			// 見積小項目
			IOEstimateBudget IOEstBudge = new IOEstimateBudget();					// 積算
			IOEstimateBudgetDetail IOEBDetail = new IOEstimateBudgetDetail();		// 積算明細
			IOConstructionBudget IOCnBud = new IOConstructionBudget();				// 工事予算
			IOOrdersPriceData IOOrderPrice = new IOOrdersPriceData();				// 受注金額情報
			IOConstructionBudgetDetail IOCnBudDetail = new IOConstructionBudgetDetail();// 工事予算明細
			IOConstructionLedger IOCnLed = new IOConstructionLedger();				// 工事台帳
			IOConstructionLedgerDetail IOCnLedDetail = new IOConstructionLedgerDetail();// 工事台帳明細
			IOConstructionLedgerExcute IOCnLedExe = new IOConstructionLedgerExcute();// 工事台帳実行予算
			IOPurchaseOrder IOPur = new IOPurchaseOrder();							// 発注
			IOPurchaseOrderDetail IOPurDetail = new IOPurchaseOrderDetail();		// 発注明細
			IOProceedingsData IOProceed = new IOProceedingsData();					// 打合せ記録
			IOProceedingsDataAttend IOProAtt = new IOProceedingsDataAttend();		// 打合せ記録参加者
			IOProceedingsDataDetail IOProDetail = new IOProceedingsDataDetail();	// 打合せ記録明細
			IODailyDataConstruction IODaiCn = new IODailyDataConstruction();		// 日報ﾃﾞｰﾀ工事部分(日付、時間、天候)
			IODailyDataDetail IODaiDetail = new IODailyDataDetail();				// 日報ﾃﾞｰﾀ明細部分(別途、備考)
			IODailyDataVehicles IODaiVehicle = new IODailyDataVehicles();			// 日報ﾃﾞｰﾀ車両部分
			IODailyDataMaterials IODaiMater = new IODailyDataMaterials();			// 日報ﾃﾞｰﾀ資材部分
			IODailyDataSubcontractors IODaiSub = new IODailyDataSubcontractors();	// 日報ﾃﾞｰﾀ下請部分
			IODailyDataField IODaiField = new IODailyDataField();					// 日報ﾃﾞｰﾀ圃場,作業部分
			IOProcessApprovalDetail IOProDetl = new IOProcessApprovalDetail();	// 工程会・工事会承認情報
			IOProcessApprovalComment IOProCom = new IOProcessApprovalComment();	// 工程会・工事会承認コメント

			try
			{
				// The record is read with flag true before connect is called, so its TyingFlg and
				// JoinFlg can decide which extra codes take part in the delete.
				string sWhere = IOBaseInfo.CreatePrimarykeyString(RemoveCode);
				ConstructionBaseInfo CnstrBase = new ConstructionBaseInfo();

				if (!IOBaseInfo.SelectAction(sWhere, ref CnstrBase, true))
				{
					// If the record cannot be read, nothing is deleted and false is returned
					// before any transaction starts.
					return false;
				}

				// 紐付き(ﾘﾝｸ元)があったら一緒に削除
				List<int> LinkageCode = new List<int>();
				// 連工事があったら一緒に削除
				List<int> JoinCode = new List<int>();
				// ibProject receives the parent code found by GetLinkageCode2, and iTyingFlg
				// receives the count of link rows under that parent; both stay 0 unless TyingFlg
				// is 2.
				int ibProject = 0;
				int iTyingFlg = 0;

				// The requested code always comes first, so it is deleted even when no linked
				// codes are found. Example: TyingFlg 1, with code 10 linking children 12 and 15
				// under LINKTYPE 0, gives LinkageCode [10, 12, 15].
				LinkageCode.Add(RemoveCode);
				// 紐付(次工事名)の場合はﾘﾝｸ元を検索し複数ある場合はそのまま、1件の場合はﾘﾝｸ元を紐付(次工事名)解除
				if (CnstrBase.TyingFlg == 1)
				{
					// 複数の次工事Noを探す
					GetLinkageCode(RemoveCode, IOLink, ref LinkageCode, false);
				}
				else if (CnstrBase.TyingFlg == 2)
				{
					// ﾘﾝｸ元を探し複数リンク元の場合は1件のみ解除に
					iTyingFlg = GetLinkageCode2(RemoveCode, IOLink, ref ibProject);
				}

				// JoinCode holds the LINKTYPE 1 partners of RemoveCode; they are not deleted, only
				// have JoinFlg reset after the delete loop.
				if (CnstrBase.JoinFlg == 1)
				{
					// 連工事を探す
					GetLinkageCode(RemoveCode, IOLink, ref JoinCode, true);
				}


				// The link lookups above ran through IOLink before these connect calls; from here
				// on all writes go through the transactions begun below.
				IOBaseInfo.connect();
				IOCnDetail.connect();
				IOLink.connect();
				IOProApp.connect();
				IOCPDate.connect();
				IOEstData.connect();
				IOEDBody.connect();
				IOEDDetail.connect();
				IOEstBudge.connect();
				IOEBDetail.connect();
				IOCnBud.connect();
				IOOrderPrice.connect();
				IOCnBudDetail.connect();
				IOCnLed.connect();
				IOCnLedDetail.connect();
				IOCnLedExe.connect();
				IOPur.connect();
				IOPurDetail.connect();
				IOProceed.connect();
				IOProAtt.connect();
				IOProDetail.connect();
				IODaiCn.connect();
				IODaiDetail.connect();
				IODaiVehicle.connect();
				IODaiMater.connect();
				IODaiSub.connect();
				IODaiField.connect();
				IOProDetl.connect();
				IOProCom.connect();

				IOBaseInfo.beginTran();
				IOCnDetail.beginTran();
				IOLink.beginTran();
				IOProApp.beginTran();
				IOCPDate.beginTran();
				IOEstData.beginTran();
				IOEDBody.beginTran();
				IOEDDetail.beginTran();
				IOEstBudge.beginTran();
				IOEBDetail.beginTran();
				IOCnBud.beginTran();
				IOOrderPrice.beginTran();
				IOCnBudDetail.beginTran();
				IOCnLed.beginTran();
				IOCnLedDetail.beginTran();
				IOCnLedExe.beginTran();
				IOPur.beginTran();
				IOPurDetail.beginTran();
				IOProceed.beginTran();
				IOProAtt.beginTran();
				IOProDetail.beginTran();
				IODaiCn.beginTran();
				IODaiDetail.beginTran();
				IODaiVehicle.beginTran();
				IODaiMater.beginTran();
				IODaiSub.beginTran();
				IODaiField.beginTran();
				IOProDetl.beginTran();
				IOProCom.beginTran();
				

				// bErr means success while true and turns false on the first required failure; it
				// is also the method's return value.
				bool bErr = true;
				StringBuilder sbTarget = new StringBuilder();
				StringBuilder sbLink = new StringBuilder();
				StringBuilder sbJoin = new StringBuilder();

				for (int i = 0; i < LinkageCode.Count; i++)
				{
					sbTarget.Clear();
					// The same base info key string is used against every table for this code.
					sbTarget.Append(IOBaseInfo.CreatePrimarykeyString(LinkageCode[i]));

					// A failure on the base record or its detail stops the loop, and the rollback
					// below also undoes codes already processed in earlier iterations.
					if (!IOBaseInfo.DeleteAction(sbTarget.ToString(), false))
					{
						bErr = false;
						break;
					}
					if (!IOCnDetail.DeleteAction(sbTarget.ToString(), false))
					{
						bErr = false;
						break;
					}

					// 残された場合もあるので正常でなくても気にせず進めて行く
					IOProApp.DeleteAction(sbTarget.ToString(), false);
					IOCPDate.DeleteAction(sbTarget.ToString(), false);
					IOEstData.DeleteAction(sbTarget.ToString(), false);
					IOEDBody.DeleteAction(sbTarget.ToString(), false);
					IOEDDetail.DeleteAction(sbTarget.ToString(), false);
					IOEstBudge.DeleteAction(sbTarget.ToString(), false);
					IOEBDetail.DeleteAction(sbTarget.ToString(), false);
					IOCnBud.DeleteAction(sbTarget.ToString(), false);
					IOOrderPrice.DeleteAction(sbTarget.ToString(), false);
					IOCnBudDetail.DeleteAction(sbTarget.ToString(), false);
					IOCnLed.DeleteAction(sbTarget.ToString(), false);
					IOCnLedDetail.DeleteAction(sbTarget.ToString(), false);
					IOCnLedExe.DeleteAction(sbTarget.ToString(), false);
					IOPur.DeleteAction(sbTarget.ToString(), false);
					IOPurDetail.DeleteAction(sbTarget.ToString(), false);
					IOProceed.DeleteAction(sbTarget.ToString(), false);
					IOProAtt.DeleteAction(sbTarget.ToString(), false);
					IOProDetail.DeleteAction(sbTarget.ToString(), false);
					IODaiCn.DeleteAction(sbTarget.ToString(), false);
					IODaiDetail.DeleteAction(sbTarget.ToString(), false);
					IODaiVehicle.DeleteAction(sbTarget.ToString(), false);
					IODaiMater.DeleteAction(sbTarget.ToString(), false);
					IODaiSub.DeleteAction(sbTarget.ToString(), false);
					IODaiField.DeleteAction(sbTarget.ToString(), false);
					IOProDetl.DeleteAction(sbTarget.ToString(), false);
					IOProCom.DeleteAction(sbTarget.ToString(), false);

					// Link rows matched by the key string are removed when JoinFlg or TyingFlg is
					// 1. With TyingFlg 2, only rows where this code is the LINKTYPE 0
					// FluctuationCode are removed, which leaves the parent's other links.
					if ((CnstrBase.JoinFlg == 1) || (CnstrBase.TyingFlg == 1))
					{
						IOLink.DeleteAction(sbTarget.ToString(), false);
					}
					else if (CnstrBase.TyingFlg == 2)
					{
						sbLink.Clear();
						sbLink.AppendFormat(" Where FluctuationCode = {0}", LinkageCode[i]);
						sbLink.AppendFormat(" AND LINKTYPE = {0}", 0);
						IOLink.DeleteAction(sbLink.ToString(), false);
					}
				}

				if (bErr)
				{
					// An iTyingFlg of 1 means the parent had only this one link row, so its
					// TyingFlg is cleared to 0. Example: parent 20 with link rows to 30 and 31
					// counts 2 and keeps its flag. When GetLinkageCode2 failed, iTyingFlg is 0 and
					// nothing is updated.
					if ((CnstrBase.TyingFlg == 2) && (iTyingFlg == 1))
					{
						if (!IOBaseInfo.UpdateFeild(ibProject, (int)IOConstructionBaseInfo.TableColumn.TyingFlg, 0, false))
						{
							bErr = false;
						}
					}
					// 削除したﾃﾞｰﾀのｺｰﾄﾞのﾘﾝｸ元の連フラグを初期化(他工事に関連がない場合のみ)
					if (CnstrBase.JoinFlg == 1)
					{
						sbJoin.Clear();
						// Each join partner gets JoinFlg 0. A raw update then clears JoinFlg on
						// every record the partner lists as a LINKTYPE 0 child. A failed partner
						// update stops the loop and triggers the rollback.
						for (int i = 0; i < JoinCode.Count; i++)
						{
							// 当工事の連フラグ初期化
							if (!IOBaseInfo.UpdateFeild(JoinCode[i], (int)IOConstructionBaseInfo.TableColumn.JoinFlg, 0, false))
							{
								bErr = false;
								break;
							}

							//当工事を親とした連工事の為のおまじない
							sbJoin.Clear();
							sbJoin.AppendFormat("UPDATE CONSTRUCTIONBASEINFO A SET A.JOINFLG = {0}", 0);
							sbJoin.Append(" WHERE A.CONSTRUCTIONCODE IN (SELECT AA.FLUCTUATIONCODE FROM CONSTRUCTIONLINK AA");
							sbJoin.AppendFormat(" WHERE AA.CONSTRUCTIONCODE = {0}", JoinCode[i]);
							sbJoin.AppendFormat(" AND AA.LINKTYPE = {0})", 0);
							IOBaseInfo.ExecuteNonQuery(sbJoin.ToString(), false);
						}
					}
				}
				// On failure every transaction is rolled back, and the commits that follow run on
				// both paths.
				if (!bErr)
				{
					IOBaseInfo.rollback();
					IOCnDetail.rollback();
					IOLink.rollback();
					IOProApp.rollback();
					IOCPDate.rollback();
					IOEstData.rollback();
					IOEDBody.rollback();
					IOEDDetail.rollback();
					IOEstBudge.rollback();
					IOEBDetail.rollback();
					IOCnBud.rollback();
					IOOrderPrice.rollback();
					IOCnBudDetail.rollback();
					IOCnLed.rollback();
					IOCnLedDetail.rollback();
					IOCnLedExe.rollback();
					IOPur.rollback();
					IOPurDetail.rollback();
					IOProceed.rollback();
					IOProAtt.rollback();
					IOProDetail.rollback();
					IODaiCn.rollback();
					IODaiDetail.rollback();
					IODaiVehicle.rollback();
					IODaiMater.rollback();
					IODaiSub.rollback();
					IODaiField.rollback();
					IOProDetl.rollback();
					IOProCom.rollback();
				}

				IOBaseInfo.commit();
				IOCnDetail.commit();
				IOLink.commit();
				IOProApp.commit();
				IOCPDate.commit();
				IOEstData.commit();
				IOEDBody.commit();
				IOEDDetail.commit();
				IOEstBudge.commit();
				IOEBDetail.commit();
				IOCnBud.commit();
				IOOrderPrice.commit();
				IOCnBudDetail.commit();
				IOCnLed.commit();
				IOCnLedDetail.commit();
				IOCnLedExe.commit();
				IOPur.commit();
				IOPurDetail.commit();
				IOProceed.commit();
				IOProAtt.commit();
				IOProDetail.commit();
				IODaiCn.commit();
				IODaiDetail.commit();
				IODaiVehicle.commit();
				IODaiMater.commit();
				IODaiSub.commit();
				IODaiField.commit();
				IOProDetl.commit();
				IOProCom.commit();

				// True only if every required delete and flag update succeeded.
				return bErr;
			}
			catch (Exception ex)
			{
				// On an exception, neither rollback nor commit is called here; the finally block
				// only closes the connections.
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);

				return false;

			}
			finally
			{
				IOBaseInfo.close();
				IOCnDetail.close();
				IOLink.close();
				IOProApp.close();
				IOCPDate.close();
				IOEstData.close();
				IOEDBody.close();
				IOEDDetail.close();
				IOEstBudge.close();
				IOEBDetail.close();
				IOCnBud.close();
				IOOrderPrice.close();
				IOCnBudDetail.close();
				IOCnLed.close();
				IOCnLedDetail.close();
				IOCnLedExe.close();
				IOPur.close();
				IOPurDetail.close();
				IOProceed.close();
				IOProAtt.close();
				IOProDetail.close();
				IODaiCn.close();
				IODaiDetail.close();
				IODaiVehicle.close();
				IODaiMater.close();
				IODaiSub.close();
				IODaiField.close();
				IOProDetl.close();
				IOProCom.close();

				IOBaseInfo = null;
				IOCnDetail = null;
				IOLink = null;
				IOProApp = null;
				IOCPDate = null;
				IOEstData = null;
				IOEDBody = null;
				IOEDDetail = null;
				IOEstBudge = null;
				IOEBDetail = null;
				IOCnBud = null;
				IOOrderPrice = null;
				IOCnBudDetail = null;
				IOCnLed = null;
				IOCnLedDetail = null;
				IOCnLedExe = null;
				IOPur = null;
				IOPurDetail = null;
				IOProceed = null;
				IOProAtt = null;
				IOProDetail = null;
				IODaiCn = null;
				IODaiDetail = null;
				IODaiVehicle = null;
				IODaiMater = null;
				IODaiSub = null;
				IODaiField = null;
				IOProDetl = null;
				IOProCom = null;
			}
		}


		/// <summary>
		/// 現場コードを探してリストに格納する
		/// </summary>
		/// <param name="RemoveCode">指定現場コード</param>
		/// <param name="LinkDB">DBインスタンスのポインター</param>
		/// <param name="RemoveList">リンク元リスト</param>
		/// <param name="bJoin">true:連工事のみ false:紐付(次工事のみ)</param>
		private static void GetLinkageCode(int RemoveCode, IOConstructionLink LinkDB, ref List<int> RemoveList, bool bJoin = true)
		{
			// Appends every FLUCTUATIONCODE linked under RemoveCode to RemoveList. The list is not
			// cleared, so entries the caller already added stay first.
			try
			{
				StringBuilder sbWhere = new StringBuilder();

				// 連を探す場合は自身
				// 紐付(次工事)場合は自身を子としたデータを探す
				// 紐付(前工事)場合は自身を親としたデータを探す
				sbWhere.Append("SELECT FLUCTUATIONCODE FROM CONSTRUCTIONLINK");
				// The key string starts the WHERE clause with RemoveCode alone (FluctuationCode 0
				// adds no condition), and the appended LINKTYPE condition narrows it further.
				// Example: bJoin true adds LINKTYPE = 1.
				sbWhere.Append(LinkDB.CreatePrimarykeyString(RemoveCode, 0));
				if (bJoin)
				{
					sbWhere.AppendFormat(" AND LINKTYPE = {0}", 1);
				}
				else
				{
					sbWhere.AppendFormat(" AND LINKTYPE = {0}", 0);
				}
				ArrayList ary = new ArrayList();
				
				// A failed query or an exception leaves RemoveList unchanged, and the caller
				// carries on with only the codes it already had.
				if (!LinkDB.ExecuteReader(sbWhere.ToString(), ref ary, true))
				{
					return;
				}

				foreach (object[] data in ary)
				{
					RemoveList.Add(CommonMotions.cnvInt(data[0]));
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);

			}
		}

		/// <summary>
		/// 連続した紐付(元)工事の場合はリンクNoとリンク元Noを返す
		/// </summary>
		/// <param name="RemoveCode"></param>
		/// <param name="LinkDB"></param>
		/// <param name="ParentCode"></param>
		/// <returns></returns>
		private static int GetLinkageCode2(int RemoveCode, IOConstructionLink LinkDB, ref int ParentCode)
		{
			// Finds the parent that lists RemoveCode as a LINKTYPE 0 child, then counts every link
			// row under that parent, of any type. It returns the count and writes the parent into
			// ParentCode.
			try
			{
				StringBuilder sbWhere = new StringBuilder();

				sbWhere.Append("SELECT B.CONSTRUCTIONCODE, COUNT(*) FROM CONSTRUCTIONLINK A, CONSTRUCTIONLINK B");
				sbWhere.AppendFormat(" WHERE A.FLUCTUATIONCODE = {0}", RemoveCode);
				sbWhere.AppendFormat(" AND A.LINKTYPE = {0}", 0);
				sbWhere.Append(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
				sbWhere.Append(" GROUP BY B.CONSTRUCTIONCODE");

				ArrayList ary = new ArrayList();

				if (!LinkDB.ExecuteReader(sbWhere.ToString(), ref ary, true))
				{
					return 0;
				}

				// 1つの工事に対し複数の工事が連続紐付けされているか判定
				object[] Data = (object[])ary[0];
				// Only the first group is read. If RemoveCode has no parent, indexing the empty
				// result throws; the exception is caught, 0 is returned, and ParentCode is left as
				// it was.
				ParentCode = CommonMotions.cnvInt(Data[0]);
				return CommonMotions.cnvInt(Data[1]);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return 0;
			}
		}

		/// <summary>
		/// 下請工事の親工事を探す。
		/// 親が紐づの場合はそこでストップ。連の場合はさらに親を探す
		/// </summary>
		/// <param name="SearchCode">下請工事現場コード</param>
		/// <param name="DataList">探し物</param>
		/// <param name="FuncCnt">機能フラグ</param>
		public static void GetParentData(int SearchCode, ref ArrayList DataList, ref int FuncCnt)
		{
			// Each recursion level creates and closes its own IOBase in finally.
			IOConstructionBaseInfo IOBase = new IOConstructionBaseInfo();

			try
			{
				// Records whose status key maps to the value "非 受 注" in ProjectsStatus are
				// excluded from the parent search.
				int SearchStatus = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key;
				DataList.Clear();
				StringBuilder sbWhere = new StringBuilder();
				// 工事台帳の複数現場紐付情報取得SQL AND A.FLUCTUATIONCODE = ?で見つかる(CONSTRUCTIONCODE, REQUESTEDDATE)の組み合わせで元工事を取得する
				// FUNCCNTによる工程会チェック、工事会チェックを行う
				sbWhere.Append("SELECT DISTINCT(A.CONSTRUCTIONCODE), B.REQUESTEDDATE, 0, 0, 0, 0, F.DETAILSTRING, B.JOINFLG");
				sbWhere.Append(" FROM CONSTRUCTIONLINK A");
				sbWhere.Append(" LEFT OUTER JOIN CONSTRUCTIONBASEINFODETAIL F ON F.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
				sbWhere.AppendFormat(" AND F.DETAILNO = {0}", (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName);
				sbWhere.Append(", CONSTRUCTIONBASEINFO B");
				sbWhere.AppendFormat(" WHERE A.FLUCTUATIONCODE = {0}", SearchCode);
				// FuncCnt picks the link type tried: 0 and 2 use JoinType, 1 uses FluctuationType,
				// and any other value adds no LINKTYPE condition.
				switch (FuncCnt)
				{
					case 0:
						sbWhere.AppendFormat(" AND A.LINKTYPE = {0}", (int)ConstructionLink.DataTypeDef.JoinType);
						break;
					case 1:
						sbWhere.AppendFormat(" AND A.LINKTYPE = {0}", (int)ConstructionLink.DataTypeDef.FluctuationType);
						break;
					case 2:
						sbWhere.AppendFormat(" AND A.LINKTYPE = {0}", (int)ConstructionLink.DataTypeDef.JoinType);
						break;
					default:
						break;
				}
				sbWhere.Append(" AND B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
				sbWhere.AppendFormat(" AND B.CONSTRUCTIONSTATUSFLG != {0}", SearchStatus);

				// A failed query sets FuncCnt to 3 and returns, which ends the search.
				if (!IOBase.ExecuteReader(sbWhere.ToString(), ref DataList, true))
				{
					FuncCnt = 3;
					return;
				}
				// FuncCnt counts attempts. Example: FuncCnt 0 finds nothing, becomes 1 and retries
				// with FluctuationType; another empty result makes it 2 and retries with JoinType;
				// a third empty result makes it 3 and returns with DataList empty.
				++FuncCnt;

				if (DataList.Count < 1)
				{
					if (FuncCnt > 2)
					{
						return;
					}
					GetParentData(SearchCode, ref DataList, ref FuncCnt);
					return;
				}
				
				// Only the first row's JOINFLG is checked. A JoinParent ends the walk with
				// DataList holding that result. Any other flag restarts the search from that
				// parent code with FuncCnt carried over, so deeper levels use whatever link type
				// the count now selects.
				object[] Data = (object[])DataList[0];
				if (CommonMotions.cnvInt(Data[7]) != (int)ConstructionBaseInfo.JoinFlgDef.JoinParent)
				{
					int ConstrCode = CommonMotions.cnvInt(Data[0]);
					DataList.Clear();
					GetParentData(ConstrCode, ref DataList, ref FuncCnt);
				}
				else
				{
					return;
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return;

			}
			finally
			{
				IOBase.close();
				IOBase = null;
			}
		}

		/// <summary>
		/// 下請工事が登録及び修正された時に親工事の工事ｽﾃｰﾀｽﾌﾗｸﾞを連フラグ判断で洗いましをしつつ親工事の工事ｽﾃｰﾀｽを確定する
		/// 受注→受注確定=出来高作成工程-1
		/// 受注確定→進行中=工事着工、契約で終わらんのか！
		/// 進行中→竣工 完成→契約終了
		/// 修正時は連フラグの変更にも対応行きます
		/// </summary>
		/// <param name="BaseDB">DBアクセス</param>
		/// <param name="TargetCode">連フラグ変更判断用工事現場コード</param>
		/// <returns></returns>
		public static bool SetParentConstrStatus(IOConstructionBaseInfo BaseDB, int TargetCode)
		{
			// The method neither connects nor commits; all reads and the final update go through
			// BaseDB with flag false, so both steps are left to the caller.
			try
			{
				StringBuilder sbWhere = new StringBuilder();
				sbWhere.Append(BaseDB.CreatePrimarykeyString(TargetCode));

				ConstructionBaseInfo ConstrBase = new ConstructionBaseInfo();

				// 該当工事の作番情報取得
				if (!BaseDB.SelectAction(sbWhere.ToString(), ref ConstrBase, false))
				{
					return false;
				}

				// 連工事フラグなし=該当工事にはｽﾃｰﾀｽ確定のために勝手にｽﾃｰﾀｽが変更される現場がない
				if (ConstrBase.JoinFlg == ((int)ConstructionBaseInfo.JoinFlgDef.Standard))
				{
					// Standard JoinFlg means no other record's status depends on this one, so
					// there is nothing to roll up.
					return true;
				}

				// 調査に必要な工事現場担当者抜きのｺｰﾄﾞを取得
				int iTargetCode = ClsProcessExist.GetParentConstrCode(TargetCode);

				// 親工事及び関連するﾘﾝｸNo及び関連先の工事情報取得
				sbWhere.Clear();
				// Each row joins the parent's link rows with the links one level further down;
				// only column 1 (linked code) and column 3 (second-level linked code) are read
				// below.
				sbWhere.Append("SELECT A.CONSTRUCTIONCODE, A.FLUCTUATIONCODE, D.JOINFLG, B.FLUCTUATIONCODE, C.JOINFLG FROM CONSTRUCTIONLINK A");
				sbWhere.Append(" LEFT JOIN CONSTRUCTIONLINK B ON B.CONSTRUCTIONCODE = A.FLUCTUATIONCODE");
				sbWhere.Append(" LEFT JOIN CONSTRUCTIONBASEINFO C ON C.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE");
				sbWhere.Append(", CONSTRUCTIONBASEINFO D");
				sbWhere.AppendFormat(" WHERE A.CONSTRUCTIONCODE = {0}", iTargetCode);
				sbWhere.Append(" AND D.CONSTRUCTIONCODE = A.FLUCTUATIONCODE");
				sbWhere.Append(" ORDER BY D.JOINFLG ASC, C.JOINFLG ASC");

				ArrayList ary = new ArrayList();
				if (!BaseDB.ExecuteReader(sbWhere.ToString(), ref ary, false))
				{
					return false;
				}
				// A joined record with no link rows under its parent code is reported as a
				// failure.
				if (ary.Count == 0)
				{
					// おかしい
					return false;
				}

				List<int> lstTargetCode = new List<int>();

				// 連工事関連現場調査対象に格納
				int Fluctuation1 = 0;
				int Fluctuation2 = 0;
				// Zero codes are skipped and duplicates are kept. Example: rows with columns 1 and
				// 3 of (7, 9) and (8, 0) give [7, 9, 8].
				foreach (object[] data in ary)
				{
					Fluctuation1 = CommonMotions.cnvInt(data[1]);
					Fluctuation2 = CommonMotions.cnvInt(data[3]);

					if (Fluctuation1 != 0)
					{
						lstTargetCode.Add(Fluctuation1);
					}

					if (Fluctuation2 != 0)
					{
						lstTargetCode.Add(Fluctuation2);
					}
				}

				// 連工事を元に工事ｽﾃｰﾀｽの最大値(最新)最小値(最後が月次業)を取得
				sbWhere.Clear();
				sbWhere.Append("SELECT MIN(CONSTRUCTIONSTATUSFLG), MAX(CONSTRUCTIONSTATUSFLG)");
				sbWhere.Append(" FROM CONSTRUCTIONBASEINFO");
				sbWhere.Append(" WHERE CONSTRUCTIONCODE IN (");
				// Builds the IN list separated by commas; [7, 9, 8] becomes IN (7, 9, 8).
				for (int i = 0; i < lstTargetCode.Count; i++)
				{
					if (i != 0)
					{
						sbWhere.Append(", ");
					}
					sbWhere.Append(lstTargetCode[i].ToString());
				}
				sbWhere.Append(")");

				ary.Clear();
				if (!BaseDB.ExecuteReader(sbWhere.ToString(), ref ary, false))
				{
					return false;
				}
				if (ary.Count == 0)
				{
					return false;
				}

				// MIN and MAX yield one row; iMaxStatus is read, but only the minimum is written
				// to the parent.
				object[] DataList = (object[])ary[0];
				int iMinStatus = CommonMotions.cnvInt(DataList[0]);
				int iMaxStatus = CommonMotions.cnvInt(DataList[1]);

				// 現在ﾘﾝｸをたどって親工事に最小現場の工事ステータス値を登録
				if (!BaseDB.UpdateFeild(iTargetCode, (int)IOConstructionBaseInfo.TableColumn.ConstructionStatusFlg, iMinStatus, false))
				{
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
				return false;
			}
		}
	}
}
