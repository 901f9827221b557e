/*
 * Maps rows of the VehicleScheduleData table to and from VehicleScheduleData objects by building
 * SQL text and running it through the inherited ExecuteReader and ExecuteNonQuery. The two
 * key-string builders produce " Where ..." fragments that callers pass as AddSQLString to the
 * select, update and delete methods, which append them right after the table clause. The
 * NameColumn enum ties everything together: its order fixes the SELECT column order, the INSERT
 * column list and the array indexes Reader2Struct reads. Every public action catches exceptions,
 * logs the statement built so far and reports failure as false instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
	public class IOVehicleScheduleData : MySqlProcess
	{
		//ロガー（共通）
		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Every instance connects with the shared connection string from DBCommon.Instance.
		/// </summary>
		public IOVehicleScheduleData() : base(DBCommon.Instance.DBConnectString) { }

		// =======================================================================
		//以下、共通アクセス処理
		// =======================================================================

		//カラム名列挙
		public enum NameColumn
		{
			TargetDate,
			VehicleCode,
			MorningAfternoon,
			PersonCode,
			TargetYear, 
			TargetMonth,
			TargetDay, 
			ENTRYDATE,
			UPDATEDATE, 
		}

		/********************選択処理*********************/
		public Boolean SelectAction(string AddSQLString, ref List<VehicleScheduleData> data, Boolean bConnect = true)
		{
			StringBuilder cmdTxt = new StringBuilder();
			ArrayList list = new ArrayList();

			try
			{
				cmdTxt.Append("SELECT");
				// Dates come back as formatted strings, which Reader2Struct turns back into
				// DateTime with DateTime.Parse.
				cmdTxt.Append(" DATE_FORMAT(TargetDate, '%Y/%m/%d')");
				cmdTxt.Append(", VehicleCode");
				cmdTxt.Append(", MorningAfternoon");
				cmdTxt.Append(", PersonCode");
				cmdTxt.Append(", TargetYear");
				cmdTxt.Append(", TargetMonth");
				cmdTxt.Append(", TargetDay");
				cmdTxt.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
				cmdTxt.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");

				cmdTxt.Append(" FROM VehicleScheduleData");
				// Appended with no separator, so the condition must start with a space, as the "
				// Where" strings from the key builders do.
				cmdTxt.Append(AddSQLString);

				if (ExecuteReader(cmdTxt.ToString(), ref list, bConnect) == false)
				{
					return false;
				}

				// Each element is one row's column values, in the SELECT order above.
				foreach (object[] objwrk in list)
				{
					VehicleScheduleData wrk = new VehicleScheduleData();
					// 構造体に移す
					Reader2Struct(objwrk, ref wrk);
					//リストに追加
					data.Add(wrk);
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, cmdTxt.ToString());
				return false;
			}
		}

		/********************挿入処理*********************/
		public Boolean InsertAction(List<VehicleScheduleData> data, Boolean bConnect = true)
		{
			StringBuilder cmdTxt = new StringBuilder();
			try
			{
				Boolean first = true;

				cmdTxt.Append("INSERT INTO VehicleScheduleData");
				cmdTxt.Append(" (");

				// The column names come straight from the enum, which is why ENTRYDATE and
				// UPDATEDATE are spelled in upper case here.
				foreach (NameColumn col in Enum.GetValues(typeof(NameColumn)))
				{
					if (first == false) cmdTxt.Append(", ");
					cmdTxt.Append(col.ToString());
					first = false;
				}
				cmdTxt.Append(") VALUES");

				Boolean bfirst = true;
				foreach (VehicleScheduleData wrk in data)
				{
					// The first tuple opens with " (" and each later one with ", (", giving
					// "VALUES (...), (...)".
					if (bfirst == true)
					{
						cmdTxt.Append(" (");
					}
					else
					{
						cmdTxt.Append(", (");
					}
					cmdTxt.AppendFormat(" STR_TO_DATE('{0}','%Y/%m/%d')", wrk.TargetDate.ToShortDateString());
					// Numeric fields are written as bare literals, e.g. VehicleCode 3 and
					// MorningAfternoon 1 give ", 3, 1".
					cmdTxt.AppendFormat(", {0}", wrk.VehicleCode.ToString());
					cmdTxt.AppendFormat(", {0}", wrk.MorningAfternoon.ToString());
					cmdTxt.AppendFormat(", {0}", wrk.PersonCode.ToString());
					cmdTxt.AppendFormat(", {0}", wrk.TargetYear.ToString());
					cmdTxt.AppendFormat(", {0}", wrk.TargetMonth.ToString());
					cmdTxt.AppendFormat(", {0}", wrk.TargetDay.ToString());
					cmdTxt.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.EntryDate);
					cmdTxt.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.UpdateDate);
					cmdTxt.Append(")");
					bfirst = false;
				}

				if (ExecuteNonQuery(cmdTxt.ToString(), bConnect) == false)
				{
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, cmdTxt.ToString());
				return false;
			}
		}

		/********************挿入処理（1件ずつ）*********************/
		public Boolean OneRecInsertAction(VehicleScheduleData data, Boolean bConnect = true)
		{
			StringBuilder cmdTxt = new StringBuilder();
			try
			{
				Boolean first = true;

				cmdTxt.Append("INSERT INTO VehicleScheduleData");
				cmdTxt.Append(" (");

				foreach (NameColumn col in Enum.GetValues(typeof(NameColumn)))
				{
					if (first == false) cmdTxt.Append(", ");
					cmdTxt.Append(col.ToString());
					first = false;
				}
				cmdTxt.Append(") VALUES (");

				cmdTxt.AppendFormat(" STR_TO_DATE('{0}','%Y/%m/%d')", data.TargetDate.ToShortDateString());
				cmdTxt.AppendFormat(", {0}", data.VehicleCode.ToString());
				cmdTxt.AppendFormat(", {0}", data.MorningAfternoon.ToString());
				cmdTxt.AppendFormat(", {0}", data.PersonCode.ToString());
				cmdTxt.AppendFormat(", {0}", data.TargetYear.ToString());
				cmdTxt.AppendFormat(", {0}", data.TargetMonth.ToString());
				cmdTxt.AppendFormat(", {0}", data.TargetDay.ToString());
				cmdTxt.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
				cmdTxt.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
				cmdTxt.Append(")");

				if (ExecuteNonQuery(cmdTxt.ToString(), bConnect) == false)
				{
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, cmdTxt.ToString());
				return false;
			}
		}

		/********************更新処理*********************/
		public Boolean UpdateAction(string AddSQLString, VehicleScheduleData data, Boolean bConnect = true)
		{
			StringBuilder cmdTxt = new StringBuilder();
			try
			{
				// プライマリーでアップデートする
				cmdTxt.Append("UPDATE VehicleScheduleData");
				cmdTxt.Append(" SET");

				cmdTxt.AppendFormat(" TargetDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.TargetDate.ToShortDateString());
				cmdTxt.AppendFormat(",VehicleCode = {0}", data.VehicleCode.ToString());
				cmdTxt.AppendFormat(",MorningAfternoon = {0}", data.MorningAfternoon.ToString());
				cmdTxt.AppendFormat(",PersonCode = {0}", data.PersonCode.ToString());
				cmdTxt.AppendFormat(",TargetYear = {0}", data.TargetYear.ToString());
				cmdTxt.AppendFormat(",TargetMonth = {0}", data.TargetMonth.ToString());
				cmdTxt.AppendFormat(",TargetDay = {0}", data.TargetDay.ToString());
				cmdTxt.Append(", UpdateDate = NOW()");

				cmdTxt.Append(AddSQLString);

				if (ExecuteNonQuery(cmdTxt.ToString(), bConnect) == false)
				{
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, cmdTxt.ToString());
				return false;
			}
		}

		/********************削除処理*********************/
		public Boolean DeleteAction(string AddSQLString, Boolean bConnect = true)
		{
			StringBuilder cmdTxt = new StringBuilder();
			try
			{
				cmdTxt.AppendFormat("{0}{1}", "DELETE FROM VehicleScheduleData", AddSQLString);

				if (ExecuteNonQuery(cmdTxt.ToString(), bConnect) == false)
				{
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, cmdTxt.ToString());
				return false;
			}
		}

		// =======================================================================
		//以下、共通メソッド
		// =======================================================================

		/********************リーダー⇒構造体*********************/
		public void Reader2Struct(object[] objwrk, ref VehicleScheduleData wrk)
		{
			try
			{
				//① 列挙型に値を設定する
				wrk.TargetDate = DateTime.Parse(objwrk[(int)NameColumn.TargetDate].ToString());
				wrk.VehicleCode = Int32.Parse(objwrk[(int)NameColumn.VehicleCode].ToString());
				wrk.MorningAfternoon = Int32.Parse(objwrk[(int)NameColumn.MorningAfternoon].ToString());
				wrk.PersonCode = Int32.Parse(objwrk[(int)NameColumn.PersonCode].ToString());
				wrk.TargetYear = Int32.Parse(objwrk[(int)NameColumn.TargetYear].ToString());
				wrk.TargetMonth = Int32.Parse(objwrk[(int)NameColumn.TargetMonth].ToString());
				wrk.TargetDay = Int32.Parse(objwrk[(int)NameColumn.TargetDay].ToString());

				wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.ENTRYDATE].ToString());
				wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UPDATEDATE].ToString());
			}
			catch (MySqlException ex)
			{
				logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/********************構造体初期化*********************/
		public void ClearStruct(ref VehicleScheduleData wrk)
		{
			try
			{
				//①　列挙型に値を設定する
				wrk.TargetDate = DateTime.MinValue;
				wrk.VehicleCode = 0;
				wrk.MorningAfternoon = 0;
				wrk.PersonCode = 0;
				wrk.TargetYear = 0;
				wrk.TargetMonth = 0;
				wrk.TargetDay = 0;

				wrk.EntryDate = DateTime.Now;
				wrk.UpdateDate = DateTime.Now;
			}
			catch (MySqlException ex)
			{
				logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		//検索条件を生成	SELECT/DELETE用
		public string CreatePrimarykeyString(DateTime TargetDate, int VehicleCode = 0, int MorningAfternoon = 0)
		{
			StringBuilder cmdTxt = new StringBuilder();
			try
			{
				//プライマリキー
				cmdTxt.AppendFormat(" Where TargetDate = STR_TO_DATE('{0}','%Y/%m/%d')", TargetDate.ToShortDateString());
				if (VehicleCode != 0)
				{
					cmdTxt.AppendFormat(" And VehicleCode = {0}", VehicleCode.ToString());
				}
				if (MorningAfternoon != 0)
				{
					cmdTxt.AppendFormat(" And MorningAfternoon = {0}", MorningAfternoon.ToString());
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, cmdTxt.ToString());
			}
			return cmdTxt.ToString();
		}

		/// <summary>
		/// 検索条件を生成	SELECT用
		/// </summary>
		/// <param name="TargetYear">対象年（必須）</param>
		/// <param name="TargetMonth">対象月</param>
		/// <param name="TargetDay">対象日</param>
		/// <param name="PersonCode">人員コード</param>
		/// <returns></returns>
		public string CreateSubkeyString(int TargetYear, int TargetMonth = 0, int TargetDay = 0, int PersonCode = 0)
		{
			StringBuilder cmdTxt = new StringBuilder();
			try
			{
				cmdTxt.AppendFormat(" Where TargetYear = {0}", TargetYear.ToString());
				if (TargetMonth != 0)
				{
					cmdTxt.AppendFormat(" And TargetMonth = {0}", TargetMonth.ToString());
				}
				if (TargetDay != 0)
				{
					cmdTxt.AppendFormat(" And TargetDay = {0}", TargetDay.ToString());
				}
				if (PersonCode != 0)
				{
					cmdTxt.AppendFormat(" And PersonCode = {0}", PersonCode.ToString());
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, cmdTxt.ToString());
			}
			return cmdTxt.ToString();
		}
	}
}
