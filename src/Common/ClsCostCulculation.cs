/*
 * Computes cost rates from a construction amount and period using fixed coefficient tables: a
 * power formula clamped between lower and upper bounds for the two Type1 methods, a three-band
 * piecewise function for the two Type2 methods, and a band with a logarithmic middle for
 * CalcGeneralManage. Every method writes its results through ref parameters and logs and swallows
 * exceptions, so a row index outside a table leaves those parameters unchanged or partly written.
 * Amounts are divided by s_InputUnit before any power or logarithm, while band thresholds are
 * compared against the undivided amount.
 */
using System;
using System.Reflection;
using log4net;

namespace ProcessManagement.Common {
	/// <summary>
	/// 工事規模算出クラス
	/// </summary>
	public static class ClsCostCulculation {

		/// <summary>ロガー</summary>
		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		#region<定数定義>

		/// <summary>
		/// 共通仮設費配列
		/// </summary>
		private enum CommonTempListDef {
			//工事規模（千円）
			SetAmount,
			//工事規模下限係数
			CoefficientLow,
			//工事規模上限係数
			CoefficientHigh,
			//工事規模50億円超下限係数
			CoefficientOverLow,
			//工事規模50億円超下限指数
			CoefficientOverLowIndex,
			//工事規模50億円超上限係数
			CoefficientOverHigh,
			//工事規模50億円超上限指数
			CoefficientOverHighIndex,
			//共通仮設費率
			CommonCoefficient,
			//工事価格指数
			ConstrCostsIndex,
			//工事実施期間指数
			ConstrTimesIndex
		}

		#endregion

		#region<配列定義>

		/// <summary>
		/// 共通仮設費１－①工事規模毎積算金額率リスト
		/// </summary>
		private static double[,] CommonTempList = new double[6, 10] {
			{1.0E+07,3.25,4.33,4.34,-0.0313,5.78,-0.0313,7.56,-0.1105,0.2389},
			{5.0E+06,3.59,6.07,6.94,-0.0774,11.74,-0.0774,18.03,-0.2027,0.4017},
			{5.0E+06,3.90,7.19,9.08,-0.0992,16.73,-0.0992,22.89,-0.2462,0.4100},
			{3.0E+06,1.91,5.21,3.1,-0.0608,8.47,-0.0608,10.15,-0.2462,0.6929},
			{5.0E+06,4.86,5.51,10.94,-0.0952,12.4,-0.0952,12.15,-0.1186,0.0882},
			{3.0E+06,1.73,4.96,2.44,-0.0433,7.02,-0.0433,12.21,-0.2596,0.6874},
		};

		/// <summary>
		/// 共通仮設費１－②工期率による積算金額
		/// </summary>
		private static double[] CommonTempList2 = new double[6] {
			1.0E+07,3.08,5.0E+08,7.89,-0.1021,2.07
		};

		/// <summary>
		/// 現場管理費１－①工事規模毎積算金額率リスト
		/// </summary>
		private static double[,] FieldManageList = new double[6, 10] {
			{1.0E+07,10.01,20.13,37.76,-0.1442,75.97,-0.1442,151.08,-0.3396,0.586},
			{5.0E+06,12.7,26.86,87.29,-0.2263,184.58,-0.2263,356.2,-0.4085,0.5766},
			{5.0E+06,22.91,38.6,156.07,-0.2253,263.03,-0.2253,351.48,-0.3528,0.3524},
			{3.0E+06,17.67,50.37,186.18,-0.2941,530.68,-0.2941,658.42,-0.4896,0.7247},
			{5.0E+06,17.14,31.23,90.67,-0.1956,165.22,-0.1956,152.72,-0.3085,0.4222},
			{3.0E+06,15.25,42.07,169.65,-0.3009,467.95,-0.3009,825.85,-0.5122,0.6648},
		};

		/// <summary>
		/// 現場管理費１－②工期率による積算金額
		/// </summary>
		private static double[] FieldManageList2 = new double[6] {
			1.0E+07,3.98,5.0E+08,15.1,-0.1449,2.26
		};

		/// <summary>
		/// 一般管理費１－①工事規模毎積算金額率リスト
		/// </summary>
		private static double[,] GeneralManageList = new double[3, 6] {
			{5.0E+06,11.26,3.0E+09,15.065,1.028,8.41},
			{3.0E+06,11.8,2.0E+09,17.286,1.577,7.35},
			{3.0E+06,11.2,2.0E+09,15.741,1.305,7.52},
		};

		#endregion

		/// <summary>仮設金額の除数</summary>
		private static double s_InputUnit = 1000;

		#region<演算処理>

		/// <summary>
		/// 共通仮設費演算（共通仮設費Ⅰ－①）
		/// </summary>
		/// <param name="ExecNo">実行番号</param>
		/// <param name="ConstValue">工事規模（千円）</param>
		/// <param name="ConstTimes">工期</param>
		/// <param name="CalValue">算出値</param>
		/// <param name="HighValue">上限値</param>
		/// <param name="LowValue">下限値</param>
		/// <param name="ExecuteValue">実行値</param>
		public static void CalcCommonTempType1(int ExecNo, double ConstValue, double ConstTimes, ref double CalValue, ref double HighValue, ref double LowValue, ref double ExecuteValue) {
			// ExecNo picks row 0 to 5 of CommonTempList; any other value throws inside this try,
			// is logged, and leaves the ref outputs as they were.
			try {
				// At or below the row's SetAmount the formula is evaluated at SetAmount itself and
				// the bounds are the fixed CoefficientLow and CoefficientHigh; above it the actual
				// amount is used and both bounds become power functions of the amount.
				if (ConstValue <= CommonTempList[ExecNo, (int)CommonTempListDef.SetAmount]) {
					double ConstValue2 = CommonTempList[ExecNo, (int)CommonTempListDef.SetAmount];

					// Worked example, row 0 with an amount at most 1.0E+07 and period 1: 7.56 ×
					// (1.0E+07 / 1000)^-0.1105 × 1^0.2389 ≈ 2.73, which is below the low bound
					// 3.25, so ExecuteValue becomes 3.25.
					CalValue = CommonTempList[ExecNo, (int)CommonTempListDef.CommonCoefficient] * Math.Pow(ConstValue2 / s_InputUnit, CommonTempList[ExecNo, (int)CommonTempListDef.ConstrCostsIndex])
						* Math.Pow(ConstTimes, CommonTempList[ExecNo, (int)CommonTempListDef.ConstrTimesIndex]);
					HighValue = CommonTempList[ExecNo, (int)CommonTempListDef.CoefficientHigh];
					LowValue = CommonTempList[ExecNo, (int)CommonTempListDef.CoefficientLow];
				}
				else {
					CalValue = CommonTempList[ExecNo, (int)CommonTempListDef.CommonCoefficient] * Math.Pow(ConstValue / s_InputUnit, CommonTempList[ExecNo, (int)CommonTempListDef.ConstrCostsIndex])
						* Math.Pow(ConstTimes, CommonTempList[ExecNo, (int)CommonTempListDef.ConstrTimesIndex]);
					// Row 0 at exactly 1.0E+07 would give 5.78 × (1.0E+04)^-0.0313 ≈ 4.33 and 4.34
					// × (1.0E+04)^-0.0313 ≈ 3.25, the row's fixed bounds, so the bounds change
					// continuously across the threshold; at 1.0E+08 the upper bound falls to about
					// 4.03.
					HighValue = CommonTempList[ExecNo, (int)CommonTempListDef.CoefficientOverHigh] * Math.Pow(ConstValue / s_InputUnit, CommonTempList[ExecNo, (int)CommonTempListDef.CoefficientOverHighIndex]);
					LowValue = CommonTempList[ExecNo, (int)CommonTempListDef.CoefficientOverLow] * Math.Pow(ConstValue / s_InputUnit, CommonTempList[ExecNo, (int)CommonTempListDef.CoefficientOverLowIndex]);
				}

				//演算結果、上限値、下限値を精査
				ExecuteValue = CalValue;
				// The upper check runs first and the lower check last, so if the bounds ever cross
				// the low bound wins; CalValue itself is left unclamped for the caller.
				if (HighValue < CalValue) {
					ExecuteValue = HighValue;
				}
				if (CalValue < LowValue) {
					ExecuteValue = LowValue;
				}
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
		}

		/// <summary>
		/// 共通仮設費演算（共通仮設費Ⅰ－②）
		/// </summary>
		/// <param name="ConstValue">工事規模</param>
		/// <param name="CalValue">算出値</param>
		public static void CalcCommonTempType2(double ConstValue, ref double CalValue) {
			try {
				//千円単位に変換
				double WorkValue = ConstValue / s_InputUnit;
				// Three bands on the raw amount: at or below [0] the fixed rate [1], up to [2] the
				// power formula [3] × (amount / 1000)^[4], above [2] the fixed rate [5]; a NaN
				// amount fails all three tests and leaves CalValue unchanged.
				if (ConstValue <= CommonTempList2[0]) {
					CalValue = CommonTempList2[1];
				}
				else if (CommonTempList2[0] < ConstValue && ConstValue <= CommonTempList2[2]) {
					// Example: 1.0E+08 gives 7.89 × (1.0E+05)^-0.1021 ≈ 2.44; the formula yields
					// about 3.08 at 1.0E+07 and about 2.07 at 5.0E+08, so it meets the fixed rates
					// at both band edges.
					CalValue = CommonTempList2[3] * Math.Pow(WorkValue, CommonTempList2[4]);
				}
				else if (CommonTempList2[2] < ConstValue) {
					CalValue = CommonTempList2[5];
				}
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
		}

		/// <summary>
		/// 現場管理費演算（現場管理費Ⅰ－①）
		/// </summary>
		/// <param name="ExecNo">実行番号</param>
		/// <param name="ConstValue">工事規模（千円）</param>
		/// <param name="ConstTimes">工期</param>
		/// <param name="CalValue">算出値</param>
		/// <param name="HighValue">上限値</param>
		/// <param name="LowValue">下限値</param>
		/// <param name="ExecuteValue">実行値</param>
		public static void CalcFieldManageType1(int ExecNo, double ConstValue, double ConstTimes, ref double CalValue, ref double HighValue, ref double LowValue, ref double ExecuteValue) {
			// Same banding and clamping as CalcCommonTempType1, reading FieldManageList with the
			// same column layout; ExecNo must again be 0 to 5.
			try {
				if (ConstValue <= FieldManageList[ExecNo, (int)CommonTempListDef.SetAmount]) {
					double ConstValue2 = FieldManageList[ExecNo, (int)CommonTempListDef.SetAmount];

					CalValue = FieldManageList[ExecNo, (int)CommonTempListDef.CommonCoefficient] * Math.Pow(ConstValue2 / s_InputUnit, FieldManageList[ExecNo, (int)CommonTempListDef.ConstrCostsIndex])
						* Math.Pow(ConstTimes, FieldManageList[ExecNo, (int)CommonTempListDef.ConstrTimesIndex]);
					HighValue = FieldManageList[ExecNo, (int)CommonTempListDef.CoefficientHigh];
					LowValue = FieldManageList[ExecNo, (int)CommonTempListDef.CoefficientLow];
				}
				else {
					CalValue = FieldManageList[ExecNo, (int)CommonTempListDef.CommonCoefficient] * Math.Pow(ConstValue / s_InputUnit, FieldManageList[ExecNo, (int)CommonTempListDef.ConstrCostsIndex]) *
						Math.Pow(ConstTimes, FieldManageList[ExecNo, (int)CommonTempListDef.ConstrTimesIndex]);
					HighValue = FieldManageList[ExecNo, (int)CommonTempListDef.CoefficientOverHigh] * Math.Pow(ConstValue / s_InputUnit,
						FieldManageList[ExecNo, (int)CommonTempListDef.CoefficientOverHighIndex]);
					LowValue = FieldManageList[ExecNo, (int)CommonTempListDef.CoefficientOverLow] * Math.Pow(ConstValue / s_InputUnit, FieldManageList[ExecNo,
						(int)CommonTempListDef.CoefficientOverLowIndex]);
				}

				//演算結果、上限値、下限値を精査
				ExecuteValue = CalValue;
				if (HighValue < CalValue) {
					ExecuteValue = HighValue;
				}
				if (CalValue < LowValue) {
					ExecuteValue = LowValue;
				}
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
		}

		/// <summary>
		/// 現場管理費演算（現場管理費Ⅰ－②）
		/// </summary>
		/// <param name="ConstValue">工事規模</param>
		/// <param name="CalValue">算出値</param>
		public static void CalcFieldManageType2(double ConstValue, ref double CalValue) {
			try {
				//千円単位に変換
				double WorkValue = ConstValue / s_InputUnit;
				// Same three bands as CalcCommonTempType2, read from FieldManageList2.
				if (ConstValue <= FieldManageList2[0]) {
					CalValue = FieldManageList2[1];
				}
				else if (FieldManageList2[0] < ConstValue && ConstValue <= FieldManageList2[2]) {
					// Example: 1.0E+08 gives 15.1 × (1.0E+05)^-0.1449 ≈ 2.85, and at 1.0E+07 the
					// formula gives about 3.98, matching the fixed rate below the band.
					CalValue = FieldManageList2[3] * Math.Pow(WorkValue, FieldManageList2[4]);
				}
				else if (FieldManageList2[2] < ConstValue) {
					CalValue = FieldManageList2[5];
				}
			}
			catch (Exception e) {
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
		}

		/// <summary>
		/// 一般管理費演算（一般管理費Ⅰ－①）
		/// </summary>
		/// <param name="pos">配列位置</param>
		/// <param name="ConstValue">工事規模</param>
		/// <param name="CalValue">算出値</param>
		public static void CalcGeneralManage(int pos, double ConstValue, ref double CalValue) {
			try {
				// pos picks row 0 to 2 of GeneralManageList; the CommonTempListDef names serve
				// only as column numbers here, where column 0 is the lower threshold, 1 the rate
				// at or below it, 2 the upper threshold and 5 the rate above it.
				if (ConstValue <= GeneralManageList[pos, (int)CommonTempListDef.SetAmount]) {
					CalValue = GeneralManageList[pos, (int)CommonTempListDef.CoefficientLow];
				}
				else if (GeneralManageList[pos, (int)CommonTempListDef.SetAmount] < ConstValue &&
					ConstValue <= GeneralManageList[pos, (int)CommonTempListDef.CoefficientHigh]) {

					// Middle band: rate = [3] − [4] × log10(amount / 1000); row 0 at 1.0E+08 gives
					// 15.065 − 1.028 × 5 ≈ 9.93, and the same formula gives about 11.26 at 5.0E+06
					// and 8.41 at 3.0E+09, matching the fixed rates at the edges.
					CalValue = GeneralManageList[pos, 3] - GeneralManageList[pos, 4] * Math.Log10(ConstValue / s_InputUnit);
				}
				else if (GeneralManageList[pos, (int)CommonTempListDef.CoefficientHigh] < ConstValue) {
					CalValue = GeneralManageList[pos, (int)CommonTempListDef.CoefficientOverHigh];
				}
			}
			catch (Exception e) {
				// As in the other methods, a pos outside 0 to 2 ends here with CalValue unchanged.
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
			}
		}

		#endregion
	}
}
