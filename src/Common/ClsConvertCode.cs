/*
 * Converts between the approval numbers 14 to 23 and the work type codes 1 to 10 with two switch
 * tables that are exact inverses of each other, so converting one way and back returns the
 * starting number for every mapped value. Any number outside those ranges matches no case and
 * yields 0, the same value returned after a logged exception.
 */
using System;
using System.Reflection;
using log4net;

namespace ProcessManagement.Common {

	/// <summary>
	/// コード変換クラス
	/// </summary>
	public static class ClsConvertCode {

		/// <summary>ロガー</summary>
		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		#region <照査番号、工種コード変換>

		/// <summary>
		/// 照査番号から工種コードに変換
		/// </summary>
		/// <param name="ApprovalCode">照査番号</param>
		/// <returns>工種コード</returns>
		public static int ConvAppToWorkingNo(int ApprovalCode) {
			try {
				int WorkingCode = 0;

				// The codes do not follow the order of the approval numbers: 16 maps to 9 and 18
				// to 10, and ConvWorkingToAppNo maps 9 back to 16.
				switch (ApprovalCode) {
					case 14:
						//施工計画書
						WorkingCode = 1;
						break;

					case 15:
						//安全施工サイクル文章
						WorkingCode = 2;
						break;

					case 16:
						//安全施工サイクル40-1
						WorkingCode = 9;
						break;

					case 17:
						//指定仮設設計図
						WorkingCode = 8;
						break;

					case 18:
						//指定仮設#1
						WorkingCode = 10;
						break;

					case 19:
						//施工記録#1
						WorkingCode = 6;
						break;

					case 20:
						//施工記録#2
						WorkingCode = 7;
						break;

					case 21:
						//構造物計算書
						WorkingCode = 3;
						break;

					case 22:
						//指定仮設設計書
						WorkingCode = 4;
						break;

					case 23:
						//工事写真
						WorkingCode = 5;
						break;
				}
				return WorkingCode;
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
				return 0;
			}
		}

		/// <summary>
		/// 工種コードから照査番号に変換
		/// </summary>
		/// <param name="WorkingCode">工種コード</param>
		/// <returns>照査番号</returns>
		public static int ConvWorkingToAppNo(int WorkingCode) {
			try {
				int ApprovalCode = 0;

				// Cases are listed in work code order; each pair has to stay in step with
				// ConvAppToWorkingNo for the round trip to hold.
				switch (WorkingCode) {
					//施工計画書
					case 1:
						ApprovalCode = 14;
						break;

					//安全施工サイクル文章
					case 2:
						ApprovalCode = 15;
						break;

					//構造物計算書
					case 3:
						ApprovalCode = 21;
						break;

					//指定仮設設計書
					case 4:
						ApprovalCode = 22;
						break;

					//工事写真
					case 5:
						ApprovalCode = 23;
						break;

					//施工記録#1
					case 6:
						ApprovalCode = 19;
						break;

					//施工記録#2
					case 7:
						ApprovalCode = 20;
						break;

					//指定仮設設計図
					case 8:
						ApprovalCode = 17;
						break;

					//安全施工サイクル40-1
					case 9:
						ApprovalCode = 16;
						break;

					//指定仮設#1
					case 10:
						ApprovalCode = 18;
						break;
				}
				return ApprovalCode;
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
				return 0;
			}
		}

		#endregion
	}
}
