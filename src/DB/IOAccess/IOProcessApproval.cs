/*
 * Reads and writes rows of the ProcessApproval table, with SQL built as text on top of
 * MySqlProcess. The ColumnName enum drives both the SELECT list in CreateSelectSQL and the INSERT
 * column lists. Its values are also the indexes Reader2Struct uses on each returned row, so one
 * member order serves all three. CreatePrimarykeyString builds the WHERE text from
 * ConstructionCode plus optional ApprovalCode, OrderNo and SeqNo; callers pass it as AddSQLString,
 * and UpdateFeild appends it itself. Failures are logged with the SQL built so far and returned as
 * false, or as 0 from the maximum-number queries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using MySql.Data.MySqlClient;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
	/// <summary>
	/// 工程書類承認者テーブル操作クラス
	/// </summary>
	public class IOProcessApproval : MySqlProcess
	{
		/// <summary>
		/// ログ
		/// </summary>
		private static readonly ILog logger =
			LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// テーブルのフィールドＮｏ
		/// </summary>
		public enum ColumnName
		{
			/// <summary>
			/// Numbered from zero so each member's value is that column's index in a row from
			/// CreateSelectSQL; ApprovalStatus, for example, is 7 and is read from objwrk[7].
			/// UpdateFeild also takes these values as its FeildNo.
			/// </summary>
			ConstructionCode = 0,
			ApprovalCode,
			OrderNo,
			SeqNo,
			PersonCode,
			PetitionApprovalDate,
			ApprovalLimitDates,
			ApprovalStatus,
			InputComment,
			EntryDate,
			UpdateDate,

		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IOProcessApproval()
			: base(DBCommon.Instance.DBConnectString)
		{
		}
		/// <summary>
		/// ＳＱＬ文を作成する
		/// </summary>
		/// <returns>ＳＱＬ文</returns>
		private string CreateSelectSQL()
		{
			// The column list is generated from ColumnName, so a new member is selected
			// automatically. It still needs a matching line in Reader2Struct and in the INSERT and
			// UPDATE value lists.
			StringBuilder sb = new StringBuilder();
			sb.Append("SELECT");

			Boolean bType = true;
			string str = string.Empty;
			// bType suppresses the comma before the first column only, so the first two members
			// give "SELECT ConstructionCode, ApprovalCode".
			foreach (object v in Enum.GetValues(typeof(ColumnName)))
			{
				str = v.ToString();
				if(!bType)
				{
					sb.Append(",");
				}
				// EntryDate and UpdateDate come back as year/month/day hour:minute:second text.
				// The two approval dates come back as date-only year/month/day text. Reader2Struct
				// parses both forms with DateTime.Parse.
				if (str.Equals("EntryDate") || str.Equals("UpdateDate"))
				{
					sb.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", str);
				}
				else if (str.Equals("PetitionApprovalDate") || str.Equals("ApprovalLimitDates"))
				{
					sb.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d')", str);
				}
				else
				{
					sb.AppendFormat(" {0}", str);
				}

				bType = false;
			}

			// No space follows the table name, so any clause appended by a caller must begin with
			// one.
			sb.Append(" FROM ProcessApproval");

			return sb.ToString();
		}

		/// <summary>
		/// 選択SQLを作成する
		/// </summary>
		/// <param name="data">取得配列</param>
		/// <returns>TRUE 正常終了 FALSE 異常終了</returns>
		public Boolean SelectAction(string AddSQLString, ref List<ProcessApproval> data, Boolean bConnect = true)
		{
			StringBuilder sb = new StringBuilder();
			ArrayList al = new ArrayList();

			try
			{
				sb.Append(CreateSelectSQL());
				sb.Append(AddSQLString);

				if (!ExecuteReader(sb.ToString(), ref al, bConnect))
				{
					return false;
				}

				// Rows are added to data without clearing it first. No rows still returns true
				// with nothing added.
				foreach (object[] objwrk in al)
				{
					ProcessApproval wrk = new ProcessApproval();
					Reader2Struct(objwrk, ref wrk);
					data.Add(wrk);
				}

				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
				return false;
			}
		}

		/// <summary>
		/// 選択SQLを作成する
		/// </summary>
		/// <param name="data">取得配列</param>
		/// <returns>TRUE 正常終了 FALSE 異常終了</returns>
		public Boolean SelectAction(string AddSQLString, ref ProcessApproval data, Boolean bConnect = true)
		{
			StringBuilder sb = new StringBuilder();
			ArrayList al = new ArrayList();

			try
			{
				sb.Append(CreateSelectSQL());
				sb.Append(AddSQLString);

				if (!ExecuteReader(sb.ToString(), ref al, bConnect))
				{
					return false;
				}
				// An empty result counts as failure here, so false covers both a query error and
				// no matching row.
				if (al.Count == 0)
				{
					return false;
				}

				// Only the first row is used, copied straight into the caller's data through the
				// ref parameter.
				object[] objwrk = (object[])al[0];
				Reader2Struct(objwrk, ref data);

				return true;

			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
				return false;
			}
		}

		/// <summary>
		/// 登録SQLを作成する
		/// </summary>
		/// <param name="data">取得配列</param>
		/// <returns>TRUE 正常終了 FALSE 異常終了</returns>
		public Boolean InsertAction(List<ProcessApproval> data, Boolean bConnect = true)
		{
			StringBuilder sb = new StringBuilder();
			try
			{
				Boolean bType = true;
				sb.Append("INSERT INTO ProcessApproval");
				sb.Append(" (");
				// Produces the eleven column names in ColumnName order, and each VALUES group
				// below must follow that same order.
				foreach (object v in Enum.GetValues(typeof(ColumnName)))
				{
					if (!bType)
					{
						sb.Append(", ");
					}
					sb.Append(v.ToString());
					bType = false;
				}
				sb.Append(") VALUES");

				bool blnFlg = true;
				// Every item becomes one parenthesised group in a single multi-row INSERT, with
				// blnFlg adding the comma before each group after the first. An empty list sends a
				// statement ending at VALUES.
				foreach (ProcessApproval work in data)
				{
					if (blnFlg)
					{
						sb.Append(" (");
					}
					else
					{
						sb.Append(", (");
					}

					// Numeric fields are written unquoted. InputComment is the only text field,
					// and it is quoted and passed through MySqlHelper.EscapeString.
					sb.AppendFormat("  {0}", work.ConstructionCode.ToString());
					sb.AppendFormat(", {0}", work.ApprovalCode.ToString());
					sb.AppendFormat(", {0}", work.OrderNo.ToString());
					sb.AppendFormat(", {0}", work.SeqNo.ToString());
					sb.AppendFormat(", {0}", work.PersonCode.ToString());
					// ToShortDateString must give year/month/day text for STR_TO_DATE's '%Y/%m/%d'
					// to read it. Only the date part of these two fields is stored.
					sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.PetitionApprovalDate.ToShortDateString());
					sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ApprovalLimitDates.ToShortDateString());
					sb.AppendFormat(", {0}", work.ApprovalStatus.ToString());
					// InputComment must not be null here, since ToString is called on it; a null
					// lands in the catch and the call returns false.
					sb.AppendFormat(", '{0}'", MySqlHelper.EscapeString(work.InputComment.ToString()));
					sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
					sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
					sb.Append(")");

					blnFlg = false;
				}

				if (!ExecuteNonQuery(sb.ToString(), bConnect))
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
				return false;
			}
		}

		/// <summary>
		/// 登録SQLを作成する
		/// </summary>
		/// <param name="data">取得配列</param>
		/// <returns>TRUE 正常終了 FALSE 異常終了</returns>
		public Boolean InsertAction(ProcessApproval data, Boolean bConnect = true)
		{
			StringBuilder sb = new StringBuilder();
			try
			{
				sb.Append("INSERT INTO ProcessApproval");
				sb.Append(" (");
				Boolean bType = true;
				foreach (object v in Enum.GetValues(typeof(ColumnName)))
				{
					if (!bType)
					{
						sb.Append(", ");
					}
					sb.Append(v.ToString());
					bType = false;
				}

				sb.Append(") VALUES (");
				// Uses the same column and value order as the list overload, for a single row.
				sb.AppendFormat("  {0}", data.ConstructionCode.ToString());
				sb.AppendFormat(", {0}", data.ApprovalCode.ToString());
				sb.AppendFormat(", {0}", data.OrderNo.ToString());
				sb.AppendFormat(", {0}", data.SeqNo.ToString());
				sb.AppendFormat(", {0}", data.PersonCode.ToString());
				sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.PetitionApprovalDate.ToShortDateString());
				sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.ApprovalLimitDates.ToShortDateString());
				sb.AppendFormat(", {0}", data.ApprovalStatus.ToString());
				sb.AppendFormat(", '{0}'", MySqlHelper.EscapeString(data.InputComment.ToString()));
				sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
				sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
				sb.Append(")");

				if (!ExecuteNonQuery(sb.ToString(), bConnect))
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
				return false;
			}
		}

		/// <summary>
		/// 更新SQLを作成する
		/// </summary>
		/// <param name="Addstr">追加文字列</param>
		/// <param name="data">配列</param>
		/// <returns>TRUE 正常終了 FALSE 異常終了</returns>
		public Boolean UpdateAction(string AddSQLString, ProcessApproval data, Boolean bConnect = true)
		{
			StringBuilder sb = new StringBuilder();

			try
			{

				sb.Append("UPDATE ProcessApproval");
				sb.Append(" SET");

				// Every column except EntryDate is rewritten, including the key columns.
				// UpdateDate is then set by the server's NOW().
				sb.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode.ToString());
				sb.AppendFormat(",ApprovalCode = {0}", data.ApprovalCode.ToString());
				sb.AppendFormat(",OrderNo = {0}", data.OrderNo.ToString());
				sb.AppendFormat(",SeqNo = {0}", data.SeqNo.ToString());
				sb.AppendFormat(",PersonCode = {0}", data.PersonCode.ToString());
				sb.AppendFormat(",PetitionApprovalDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.PetitionApprovalDate.ToShortDateString());
				sb.AppendFormat(",ApprovalLimitDates = STR_TO_DATE('{0}','%Y/%m/%d')", data.ApprovalLimitDates.ToShortDateString());
				sb.AppendFormat(",ApprovalStatus = {0}", data.ApprovalStatus.ToString());
				// Unlike the inserts, a null comment is written as an empty string rather than
				// failing.
				sb.AppendFormat(",InputComment = '{0}'", MySqlHelper.EscapeString(data.InputComment ?? string.Empty));
				sb.Append(", UpdateDate = NOW()");

				// AddSQLString supplies the WHERE clause; an empty string leaves the update
				// unfiltered.
				sb.Append(AddSQLString);

				if (!ExecuteNonQuery(sb.ToString(), bConnect))
				{
					return false;
				}
				return true;

			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
				return false;
			}
		}

		/// <summary>
		/// 削除SQLを作成する
		/// </summary>
		/// <returns>TRUE 正常終了 FALSE 異常終了</returns>
		public Boolean DeleteAction(string AddSQLString, Boolean bConnect = true)
		{
			StringBuilder sb = new StringBuilder();

			try
			{
				// AddSQLString alone decides which rows are deleted.
				sb.AppendFormat("{0}{1}", "DELETE FROM ProcessApproval", AddSQLString);

				if (!ExecuteNonQuery(sb.ToString(), bConnect))
				{
					return false;
				}

				return true;

			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
				return false;
			}
		}

		/// <summary>
		/// 処理フィールド更新
		/// </summary>
		/// <param name="ConstructionCode"></param>
		/// <param name="ApprovalCode"></param>
		/// <param name="OrderNo"></param>
		/// <param name="SeqNo"></param>
		/// <param name="bConnect"></param>
		/// <returns></returns>
		public Boolean UpdateFeild(int ConstructionCode, int FeildNo, object value, Boolean bConnect = true, int ApprovalCode = -1, int OrderNo = -1, int SeqNo = -1)
		{
			StringBuilder sb = new StringBuilder();
			try
			{
				sb.Append("UPDATE ProcessApproval");
				sb.Append(" SET");

				// FeildNo is a ColumnName value. The integer columns expect value to hold a boxed
				// int and the two approval dates a DateTime; any other type makes the cast throw,
				// and the method returns false. For example, FeildNo 7 with value 2 writes "
				// ApprovalStatus = 2".
				switch (FeildNo)
				{
					case (int)ColumnName.ConstructionCode:
						sb.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
						break;
					case (int)ColumnName.ApprovalCode:
						sb.AppendFormat(" ApprovalCode = {0}", ((int)value).ToString());
						break;
					case (int)ColumnName.OrderNo:
						sb.AppendFormat(" OrderNo = {0}", ((int)value).ToString());
						break;
					case (int)ColumnName.SeqNo:
						sb.AppendFormat(" SeqNo = {0}", ((int)value).ToString());
						break;
					case (int)ColumnName.PersonCode:
						sb.AppendFormat(" PersonCode = {0}", ((int)value).ToString());
						break;
					case (int)ColumnName.PetitionApprovalDate:
						sb.AppendFormat(" PetitionApprovalDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
						break;
					case (int)ColumnName.ApprovalLimitDates:
						sb.AppendFormat(" ApprovalLimitDates = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
						break;
					case (int)ColumnName.ApprovalStatus:
						sb.AppendFormat(" ApprovalStatus = {0}", ((int)value).ToString());
						break;
					case (int)ColumnName.InputComment:
						sb.AppendFormat(" InputComment = '{0}'", MySqlHelper.EscapeString(value.ToString()));
						break;
				}

				// UpdateDate is refreshed on every call, whichever field is being set.
				sb.Append(", UpdateDate = NOW()");

				// The key defaults here are -1, so leaving them unset skips the ApprovalCode,
				// OrderNo and SeqNo filters.
				sb.Append(CreatePrimarykeyString(ConstructionCode, ApprovalCode, OrderNo, SeqNo, ""));

				if (!ExecuteNonQuery(sb.ToString(), bConnect))
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
				return false;
			}
		}

		/// <summary>
		/// 取得値を構造体にコピーする
		/// </summary>
		/// <param name="objwrk">取得値</param>
		/// <param name="wrk">構造体</param>
		public void Reader2Struct(object[] objwrk, ref ProcessApproval wrk)
		{
			// Fields are filled in ColumnName order. A failed parse is logged and the method
			// returns normally, so later fields keep their earlier values and the calling
			// SelectAction still returns true.
			try
			{
				wrk.ConstructionCode = Int32.Parse(objwrk[(int)ColumnName.ConstructionCode].ToString());	//工事コード
				wrk.ApprovalCode = Int32.Parse(objwrk[(int)ColumnName.ApprovalCode].ToString());			//承認コード
				wrk.OrderNo = Int32.Parse(objwrk[(int)ColumnName.OrderNo].ToString());						//順序番号
				wrk.SeqNo = Int32.Parse(objwrk[(int)ColumnName.SeqNo].ToString());							//連番
				wrk.PersonCode = Int32.Parse(objwrk[(int)ColumnName.PersonCode].ToString());				//担当者コード
				wrk.PetitionApprovalDate = DateTime.Parse(objwrk[(int)ColumnName.PetitionApprovalDate].ToString());		//申請承認日
				wrk.ApprovalLimitDates = DateTime.Parse(objwrk[(int)ColumnName.ApprovalLimitDates].ToString());			//承認制限日
				wrk.ApprovalStatus = Int32.Parse(objwrk[(int)ColumnName.ApprovalStatus].ToString());		//承認ステータス
				wrk.InputComment = objwrk[(int)ColumnName.InputComment].ToString();							//入力コメント
				wrk.EntryDate = DateTime.Parse(objwrk[(int)ColumnName.EntryDate].ToString());				//入力日時
				wrk.UpdateDate = DateTime.Parse(objwrk[(int)ColumnName.UpdateDate].ToString());				//更新日時

			}
            catch (MySqlException me)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), me.Message);
		    }
            catch (Exception ex)
		    {
			    logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
		    }
		}

		/// <summary>
		/// プライマリーキーを作成する
		/// </summary>
		/// <param name="wrk">構造体</param>
		/// <param name="prekey">プライマリーキー</param>
		public string CreatePrimarykeyString(int ConstructionCode, int ApprovalCode = -1, int OrderNo = -1 , int SeqNo = -1, string APara = "")
		{
			StringBuilder sb = new StringBuilder();
			try
			{
				// APara is placed before every column name, so "A." gives " Where
				// A.ConstructionCode = 5". Each of the other keys is added only when it is not -1.
				// For example, (5, 2) gives " Where ConstructionCode = 5 And ApprovalCode = 2".
				sb.AppendFormat(" Where {0}ConstructionCode = {1}", APara, ConstructionCode.ToString());
				if (ApprovalCode != -1)
				{
					sb.AppendFormat(" And {0}ApprovalCode = {1}", APara, ApprovalCode.ToString());
				}
				if (OrderNo != -1)
				{
					sb.AppendFormat(" And {0}OrderNo = {1}", APara, OrderNo.ToString());
				}
				if (SeqNo != -1)
				{
					sb.AppendFormat(" And {0}SeqNo = {1}", APara, SeqNo.ToString());
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
			}
			return sb.ToString();
		}

		/// <summary>
		/// 順序番号最高値取得SQL
		/// </summary>
		/// <param name="data">取得配列</param>
		/// <returns>TRUE 正常終了 FALSE 異常終了</returns>
		public int SelectMaxOrderNoCount(string AddSQLString, Boolean bConnect = true)
		{
			StringBuilder sb = new StringBuilder();
			ArrayList al = new ArrayList();
			int Count = 0;

			try
			{
				// IFNULL turns MAX over no matching rows into 0. A space is already placed before
				// AddSQLString here, unlike in SelectAction.
				sb.AppendFormat("SELECT IFNULL(MAX(OrderNo), 0) FROM ProcessApproval {0}", AddSQLString);

				// A query failure returns 0, the same value as an empty match.
				if (!ExecuteReader(sb.ToString(), ref al, bConnect))
				{
					return Count;
				}

				// The aggregate gives one row; with matching OrderNo values 1, 3 and 4, Count
				// becomes 4.
				foreach (object[] objwrk in al)
				{
					if (objwrk[0].ToString().Equals("null"))
					{
						Count = 0;
					}
					else
					{
						Count = Int32.Parse(objwrk[0].ToString());
					}
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
			}
			return Count;
		}

		/// <summary>
		/// 連番最高値取得SQL
		/// </summary>
		/// <param name="data">取得配列</param>
		/// <returns>TRUE 正常終了 FALSE 異常終了</returns>
		public int SelectMaxSeqNoCount(string AddSQLString, Boolean bConnect = true)
		{
			StringBuilder sb = new StringBuilder();
			ArrayList al = new ArrayList();
			int Count = 0;

			try
			{
				// Works like SelectMaxOrderNoCount but over SeqNo, so both a query failure and an
				// empty match give 0.
				sb.AppendFormat("SELECT IFNULL(MAX(SeqNo), 0) FROM ProcessApproval {0}", AddSQLString);

				if (!ExecuteReader(sb.ToString(), ref al, bConnect))
				{
					return Count;
				}

				foreach (object[] objwrk in al)
				{
					if (objwrk[0].ToString().Equals("null"))
					{
						Count = 0;
					}
					else
					{
						// With matching SeqNo values 2 and 6, the single returned row holds 6,
						// which is parsed as Count.
						Count = Int32.Parse(objwrk[0].ToString());
					}
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
			}
			return Count;
		}
	}
}
