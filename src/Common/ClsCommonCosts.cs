/*
 * Loads the budget breakdown summary codes and the public, non-deleted construction type codes
 * once, in the constructor, and sorts them into per-category code lists held by the instance.
 * SetInitValue drives the load: GetBudgetList fills one shared list ordered by block, group,
 * component and item, each Set method filters that list by fixed BlockCode and GroupCode values
 * into its own list, and GetConstrTypeList splits the type codes by RepairFlg. Each code property
 * reruns its search on every read, scanning a category list in order and returning the first code
 * that is (public) or is not (private) in the bidding list, or -1 when none matches. The list
 * properties hand out the field lists themselves, so a caller's changes to BiddingCode affect
 * later lookups. Every failure is logged and swallowed, so after a failed load the lists can be
 * empty and the code properties then return -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using log4net;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Common {
	/// <summary>
	/// 共通仮設費取得クラス
	/// </summary>
	public class ClsCommonCosts {

		#region<メンバ変数定義>

		/// <summary>ロガー</summary>
		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>入札コードリスト</summary>
		private List<int> m_BiddingCode = new List<int>();

		/// <summary>補修工事用ブロックコードリスト</summary>
		private List<int> m_RepairConstrType = new List<int>();

		/// <summary>建設工事用ブロックコードリスト</summary>
		private List<int> m_CreateConstrType = new List<int>();

		/// <summary>共通仮設コードリスト</summary>
		private List<int> m_Community = new List<int>();

		/// <summary>材料仮設費コードリスト</summary>
		private List<int> m_MaterialDisposal = new List<int>();

		/// <summary>共通仮設費（集計品目付）リスト</summary>
		private List<KeyValuePair<int, int>> m_PileUpComTempo = new List<KeyValuePair<int, int>>();

		/// <summary>共通仮設費（計算式）リスト</summary>
		private List<int> m_ComputationComTempo = new List<int>();

		/// <summary>現場管理費リスト</summary>
		private List<int> m_FieldManagement = new List<int>();

		/// <summary>一般管理費リスト</summary>
		private List<int> m_NormalManagement = new List<int>();

		#endregion

		#region<プロパティ>

		/// <summary>共通仮設費（公共）取得</summary>
		public int CommonTemporyPublic { get { return this.GetCommunityCompCode(true); } }

		/// <summary>材料仮設費（公共）取得</summary>
		public int MaterialDisposalPublic { get { return this.GetMaterialDisposal(true); } }

		/// <summary>共通仮設費（集計品目付）取得</summary>
		public int PileUpComTempoPublic { get { return this.GetPileUpCommonTempory(true); } }

		/// <summary>共通仮設費（計算式）取得</summary>
		public int ComputationComTempoPublic { get { return this.GetComputationCommonTempory(true); } }

		/// <summary>現場管理費（公共）取得</summary>
		public int FieldManagementPublic { get { return this.GetFieldManagementCompCode(true); } }

		/// <summary>現場管理費（民間）取得</summary>
		public int FieldManagementPrivate { get { return this.GetFieldManagementCompCode(false); } }

		/// <summary>一般管理費（公共）取得</summary>
		public int NormalManagementPublic { get { return this.GetNormalManagementCompCode(true); } }

		/// <summary>一般管理費（民間）取得</summary>
		public int NormalManagementPrivate { get { return this.GetNormalManagementCompCode(false); } }

		/// <summary>補修工事用ブロックコード取得</summary>
		public List<int> RepairConstrType { get { return m_RepairConstrType; } }

		/// <summary>建設工事用ブロックコード取得</summary>
		public List<int> CreateConstrType { get { return m_CreateConstrType; } }

		/// <summary>入札コード取得</summary>
		public List<int> BiddingCode { get { return m_BiddingCode; } }

		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ClsCommonCosts() {
			//初期処理
			this.SetInitValue();
		}

		#region<初期設定系>

		/// <summary>
		/// 初期処理
		/// </summary>
		private void SetInitValue() {
			// Each Set method and both loaders catch their own exceptions, so this catch only
			// receives what escapes them; the Set calls each read DataList on their own, so their
			// order here does not change their results.
			try {
				// Shared input for every Set method below; if GetBudgetList adds nothing, every
				// filter finds no match and each category list stays empty.
				List<BudgetSumCode> DataList = new List<BudgetSumCode>();
				//予算内訳集計コードリスト取得
				this.GetBudgetList(ref DataList);
				//入札コードリスト設定
				this.SetBiddingCode(DataList);
				//共通仮設コードリスト設定
				this.SetCommunityCompCode(DataList);
				//共通仮設費（集計品目付）コードリスト設定
				this.SetPileUpCommonTempory(DataList);
				//材料仮設費コードリスト設定
				this.SetMaterialDisposal(DataList);
				//現場管理費コードリスト設定
				this.SetFieldManagementCompCode(DataList);
				//一般管理費コードリスト設定
				this.SetNormalManagementCompCode(DataList);
				//工種区分コードリスト設定
				this.GetConstrTypeList();
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
		}

		/// <summary>
		/// 予算内訳集計コードリスト取得
		/// </summary>
		/// <param name="DataList">データ格納リスト</param>
		private void GetBudgetList(ref List<BudgetSumCode> DataList) {
			// Created before the try so the finally block can reach it and close it on both
			// success and failure.
			IOMBudgetSumCode IOBudget = new IOMBudgetSumCode();
			try {
				//予算内訳集計マスタ情報取得（ORDER BY句）
				StringBuilder strQuery = new StringBuilder();
				// Only an ORDER BY clause is passed, so all budget summary rows are requested with
				// no filter; this block, group, component, item order decides the order of every
				// category list and so which code the Get methods find first.
				strQuery.Append(" Order By BlockCode, GroupCode, ComponentCode, ItemCode");
				IOBudget.SelectAction(strQuery.ToString(), ref DataList, true);
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
			finally {
				IOBudget.close();
				IOBudget = null;
			}
		}

		/// <summary>
		/// 共通仮設コードリスト設定
		/// </summary>
		/// <param name="DataList">データ格納リスト</param>
		private void SetCommunityCompCode(List<BudgetSumCode> DataList) {
			try {
				// Rows with ItemCode 0 are kept here, while rows of the same block 5, group 4 with
				// a positive ItemCode go to m_PileUpComTempo instead.
				BudgetSumCode[] WorkList = DataList.Where(x => x.BlockCode == 5 && x.GroupCode == 4 && x.ItemCode == 0).ToArray();
				// An empty match leaves m_Community empty, and GetCommunityCompCode then returns
				// -1 for either flag.
				if (WorkList.Count() < 1) {
					//コードリストが存在しない場合は以降の処理を行わない
					return;
				}
				// A component code is added once per matching row, so repeated codes are kept, in
				// DataList order.
				foreach (BudgetSumCode SetData in WorkList) {
					//共通仮設コードリスト取得
					m_Community.Add(SetData.ComponentCode);
				}
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
		}

		/// <summary>
		/// 共通仮設費（集計品目付）コードリスト設定
		/// </summary>
		/// <param name="DataList">データ格納リスト</param>
		private void SetPileUpCommonTempory(List<BudgetSumCode> DataList) {
			try {
				// ComponentCode becomes the key that is matched against the bidding list, and
				// ItemCode the value that GetPileUpCommonTempory returns.
				BudgetSumCode[] WorkList = DataList.Where(x => x.BlockCode == 5 && x.GroupCode == 4 && x.ItemCode > 0).ToArray();
				if (WorkList.Count() < 1) {
					//コードリストが存在しない場合は以降の処理を行わない
					return;
				}
				foreach (BudgetSumCode SetData in WorkList) {
					//共通仮設費（集計品目付）コードリスト取得
					m_PileUpComTempo.Add(new KeyValuePair<int, int>(SetData.ComponentCode, SetData.ItemCode));
				}
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
		}

		/// <summary>
		/// 材料仮設費コードリスト設定
		/// </summary>
		/// <param name="DataList">データ格納リスト</param>
		private void SetMaterialDisposal(List<BudgetSumCode> DataList) {
			try {
				// Block 2, group 1 rows are taken at any ItemCode, so a component with several
				// items adds its code once per row.
				BudgetSumCode[] WorkList = DataList.Where(x => x.BlockCode == 2 && x.GroupCode == 1).ToArray();
				if (WorkList.Count() < 1) {
					//コードリストが存在しない場合は以降の処理を行わない
					return;
				}
				foreach (BudgetSumCode SetData in WorkList) {
					//材料仮設費コードリスト取得
					m_MaterialDisposal.Add(SetData.ComponentCode);
				}
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
		}

		/// <summary>
		/// 現場管理費コードリスト設定
		/// </summary>
		/// <param name="DataList">データ格納リスト</param>
		private void SetFieldManagementCompCode(List<BudgetSumCode> DataList) {
			try {
				// Block 4, group 3 rows at any ItemCode make up the field management codes used by
				// both FieldManagement properties.
				BudgetSumCode[] WorkList = DataList.Where(x => x.BlockCode == 4 && x.GroupCode == 3).ToArray();
				if (WorkList.Count() < 1) {
					//コードリストが存在しない場合は以降の処理を行わない
					return;
				}
				foreach (BudgetSumCode SetData in WorkList) {
					//現場管理費コードリスト取得
					m_FieldManagement.Add(SetData.ComponentCode);
				}
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
		}

		/// <summary>
		/// 一般管理費コードリスト設定
		/// </summary>
		/// <param name="DataList">データ格納リスト</param>
		private void SetNormalManagementCompCode(List<BudgetSumCode> DataList) {
			try {
				// Block 3, group 2 rows at any ItemCode make up the general management codes used
				// by both NormalManagement properties.
				BudgetSumCode[] WorkList = DataList.Where(x => x.BlockCode == 3 && x.GroupCode == 2).ToArray();
				if (WorkList.Count() < 1) {
					//コードリストが存在しない場合は以降の処理を行わない
					return;
				}
				foreach (BudgetSumCode SetData in WorkList) {
					//一般管理費コードリスト取得
					m_NormalManagement.Add(SetData.ComponentCode);
				}
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
		}

		/// <summary>
		/// 工種区分コードリスト設定
		/// </summary>
		private void GetConstrTypeList() {
			IOMConstructionType Ioconstr = new IOMConstructionType();
			try {
				// Builds " Where PublicFlg = 1 And DeleteFlg = 0 Order by TypeCode ASC", so only
				// public, non-deleted types are loaded and both lists come out in ascending
				// TypeCode order.
				StringBuilder strQuery = new StringBuilder();
				//適用区分（公共）
				strQuery.AppendFormat(" Where PublicFlg = {0}", 1);
				//削除フラグ
				strQuery.AppendFormat(" And DeleteFlg = {0}", 0);
				//工種区分コード順
				strQuery.Append(" Order by TypeCode ASC");
				//工種区分マスタ取得
				List<ConstructionTypeMaster> DataList = new List<ConstructionTypeMaster>();
				// If this select throws, the clearing and sorting below are skipped and both lists
				// keep their previous contents.
				Ioconstr.SelectAction(strQuery.ToString(), ref DataList, true);

				//設定前に初期化
				m_RepairConstrType.Clear();
				// Clearing both lists first keeps them from collecting duplicates if this method
				// runs again on the same instance.
				m_CreateConstrType.Clear();
				//フラグ別に振り分ける
				foreach (ConstructionTypeMaster SetDataList in DataList) {
					// RepairFlg 1 goes to the construction list and 2 to the repair list; any
					// other value is dropped without a log entry.
					switch (SetDataList.RepairFlg) {
						case 1:
							//建設工事用
							m_CreateConstrType.Add(SetDataList.TypeCode);
							break;
						case 2:
							//補修工事用
							m_RepairConstrType.Add(SetDataList.TypeCode);
							break;
					}
				}
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
			finally {
				Ioconstr.close();
				Ioconstr = null;
			}
		}

		/// <summary>
		/// 入札コードリスト設定
		/// </summary>
		/// <param name="DataList">データ格納リスト</param>
		private void SetBiddingCode(List<BudgetSumCode> DataList) {
			try {
				// Block 1 rows from every group are re-sorted by ComponentCode alone; OrderBy is
				// stable, so equal codes keep their group order, and a code found in several
				// groups is added several times, which the Get methods treat like a single entry
				// since they only test for at least one match.
				BudgetSumCode[] WorkList = DataList.Where(x => x.BlockCode == 1).OrderBy(y => y.ComponentCode).ToArray();
				if (WorkList.Count() < 1) {
					//コードリストが存在しない場合は以降の処理を行わない
					return;
				}
				foreach (BudgetSumCode SetData in WorkList) {
					//入札コードリスト取得
					m_BiddingCode.Add(SetData.ComponentCode);
				}
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
		}

		#endregion

		#region<一時情報取得>

		/// <summary>
		///  共通仮設コード取得
		/// </summary>
		/// <param name="PublicFlg">公共フラグ</param>
		/// <returns>入札コード</returns>
		private int GetCommunityCompCode(bool PublicFlg) {
			try {
				// -1 is the not-found result, returned when m_Community is empty or no code meets
				// the flag's condition.
				int BiddingCode = -1;

				// Worked example: with m_Community [3, 7] and m_BiddingCode [1, 7], the public
				// case skips 3 because it is not a bidding code and returns 7, while the private
				// case returns 3 at once because it is absent from the bidding list.
				foreach (int CurValue in m_Community) {
					// Collects the occurrences of CurValue in the bidding list; only zero versus
					// at least one matters below.
					List<int> WorkList = m_BiddingCode.Where(x => x == CurValue).ToList();
					//公共フラグ状態により抽出条件を行う
					if (PublicFlg) {
						//共通仮設コードが入札コードリストに存在する項目を抽出
						if (WorkList.Count() >= 1) {
							//入札コード設定
							BiddingCode = CurValue;
							break;
						}
					}
					else {
						//共通仮設コードが入札コードリストに存在しない項目を抽出
						if (WorkList.Count() < 1) {
							//入札コード設定
							BiddingCode = CurValue;
							break;
						}
					}
				}
				return BiddingCode;
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
				// Returns the same -1 as the not-found case after logging.
				return -1;
			}
		}

		/// <summary>
		///  材料仮設費コード取得
		/// </summary>
		/// <param name="PublicFlg">公共フラグ</param>
		/// <returns>入札コード</returns>
		private int GetMaterialDisposal(bool PublicFlg) {
			try {
				// Same first-match search as GetCommunityCompCode, run over m_MaterialDisposal;
				// only the public case is exposed through a property.
				int BiddingCode = -1;

				foreach (int CurValue in m_MaterialDisposal) {
					List<int> WorkList = m_BiddingCode.Where(x => x == CurValue).ToList();
					//公共フラグ状態により抽出条件を行う
					if (PublicFlg) {
						//材料仮設費コードが入札コードリストに存在する項目を抽出
						if (WorkList.Count() >= 1) {
							//入札コード設定
							BiddingCode = CurValue;
							break;
						}
					}
					else {
						//材料仮設費コードが入札コードリストに存在しない項目を抽出
						if (WorkList.Count() < 1) {
							//入札コード設定
							BiddingCode = CurValue;
							break;
						}
					}
				}
				return BiddingCode;
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
				return -1;
			}
		}

		/// <summary>
		///  共通仮設費（集計品目付）コード取得
		/// </summary>
		/// <param name="PublicFlg">公共フラグ</param>
		/// <returns>入札コード</returns>
		private int GetPileUpCommonTempory(bool PublicFlg) {
			try {
				int BiddingCode = -1;

				foreach (KeyValuePair<int, int> CurValue in m_PileUpComTempo) {
					// Only the key (ComponentCode) is tested, but the value (ItemCode) is
					// returned; for pairs (7, 2) and (7, 5) with 7 a bidding code, the public case
					// returns 2, the item of the first pair.
					List<int> WorkList = m_BiddingCode.Where(x => x == CurValue.Key).ToList();
					//公共フラグ状態により抽出条件を行う
					if (PublicFlg) {
						//共通仮設費（集計品目付）コードが入札コードリストに存在する項目を抽出
						if (WorkList.Count() >= 1) {
							//入札コード設定
							BiddingCode = CurValue.Value;
							// The loop stops at the first pair that meets the condition, so later
							// items of the same component are never returned.
							break;
						}
					}
					else {
						//共通仮設費（集計品目付）コードが入札コードリストに存在しない項目を抽出
						if (WorkList.Count() < 1) {
							//入札コード設定
							BiddingCode = CurValue.Value;
							break;
						}
					}
				}
				return BiddingCode;
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
				return -1;
			}
		}

		/// <summary>
		///  共通仮設費（計算式）コード取得
		/// </summary>
		/// <param name="PublicFlg">公共フラグ</param>
		/// <returns>入札コード</returns>
		private int GetComputationCommonTempory(bool PublicFlg) {
			try {
				int BiddingCode = -1;

				foreach (int CurValue in m_ComputationComTempo) {
					List<int> WorkList = m_BiddingCode.Where(x => x == CurValue).ToList();
					//公共フラグ状態により抽出条件を行う
					if (PublicFlg) {
						//共通仮設費（計算式）コードが入札コードリストに存在する項目を抽出
						if (WorkList.Count() >= 1) {
							//入札コード設定
							BiddingCode = CurValue;
							break;
						}
					}
					else {
						//共通仮設費（計算式）コードが入札コードリストに存在しない項目を抽出
						if (WorkList.Count() < 1) {
							//入札コード設定
							BiddingCode = CurValue;
							break;
						}
					}
				}
				return BiddingCode;
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
				return -1;
			}
		}

		/// <summary>
		///  現場管理費コード取得
		/// </summary>
		/// <param name="PublicFlg">公共フラグ</param>
		/// <returns>入札コード</returns>
		private int GetFieldManagementCompCode(bool PublicFlg) {
			try {
				int BiddingCode = -1;

				foreach (int CurValue in m_FieldManagement) {
					// The private case, reached through FieldManagementPrivate, returns the first
					// field management code that is not a bidding code.
					List<int> WorkList = m_BiddingCode.Where(x => x == CurValue).ToList();
					//公共フラグ状態により抽出条件を行う
					if (PublicFlg) {
						//現場管理費コードが入札コードリストに存在する項目を抽出
						if (WorkList.Count() >= 1) {
							//入札コード設定
							BiddingCode = CurValue;
							break;
						}
					}
					else {
						//現場管理費コードが入札コードリストに存在しない項目を抽出
						if (WorkList.Count() < 1) {
							//入札コード設定
							BiddingCode = CurValue;
							break;
						}
					}
				}
				return BiddingCode;
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
				return -1;
			}
		}

		/// <summary>
		///  一般管理費コード取得
		/// </summary>
		/// <param name="PublicFlg">公共フラグ</param>
		/// <returns>入札コード</returns>
		private int GetNormalManagementCompCode(bool PublicFlg) {
			try {
				int BiddingCode = -1;

				foreach (int CurValue in m_NormalManagement) {
					// The private case, reached through NormalManagementPrivate, returns the first
					// general management code that is not a bidding code.
					List<int> WorkList = m_BiddingCode.Where(x => x == CurValue).ToList();
					//公共フラグ状態により抽出条件を行う
					if (PublicFlg) {
						//一般管理費コードが入札コードリストに存在する項目を抽出
						if (WorkList.Count() >= 1) {
							//入札コード設定
							BiddingCode = CurValue;
							break;
						}
					}
					else {
						//一般管理費コードが入札コードリストに存在しない項目を抽出
						if (WorkList.Count() < 1) {
							//入札コード設定
							BiddingCode = CurValue;
							break;
						}
					}
				}
				return BiddingCode;
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
				return -1;
			}
		}

		#endregion
	}
}
