/*
 * Reads and writes rows of the MySQL BillingData table by building SQL text and passing it to the
 * inherited ExecuteReader and ExecuteNonQuery. The NameColumn enum drives the layout: its
 * declaration order is the column list for SELECT and INSERT, and it is also the index
 * Reader2Struct uses into each returned row array, so these must stay aligned. Callers supply
 * filters as a text suffix, often from CreatePrimarykeyString, which is appended straight after
 * the table name. Every public action catches exceptions, logs the message with the SQL built so
 * far, and reports failure as false. bConnect is passed unchanged to the base class.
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
	/// <summary>
	/// 請求情報データテーブルアクセスクラス
	/// </summary>
	public class IOBillingData : MySqlProcess
	{
		/// <summary>ログ出力用</summary>
		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// カラム列挙型（表示順で定義）
		/// </summary>
		public enum NameColumn
		{
			/// <summary>
			/// Declaration order matters. The underlying values 0 to 5 are the column indexes into
			/// query results and the FeildNo values UpdateFeild accepts, and adding or moving a
			/// member changes both the SELECT list and the INSERT column list.
			/// </summary>
			CompanyCode,				//!< 得意先
			TargetDate,					//!< 作業月度
			SeqNo,					    //!< SeqNo
			BillPrice,		            //!< 請求金額
            EntryDate,				//!< 登録日
			UpdateDate,				//!< 更新日
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IOBillingData()
            : base(DBCommon.Instance.DBConnectString)
        {
		}

		/// <summary>
		/// SELECT文作成
		/// </summary>
		/// <returns></returns>
		private string CreateSelectSQL()
		{
			StringBuilder sbBuf = new StringBuilder();

			sbBuf.Append("SELECT");			//select文

			// bTop marks the first column, so a comma is written only between names and never
			// before the first one.
			bool bTop = true;
			string strName = string.Empty;

			foreach(NameColumn nameColumn in Enum.GetValues(typeof(NameColumn)))
			{
				strName = nameColumn.ToString();
				if(!bTop)
				{
					sbBuf.Append(",");
				}

				// 登録更新日のフォーマット変換
				if(strName.Equals("EntryDate") || strName.Equals("UpdateDate") )
				{
					// The two dates come back as text in the form yyyy/mm/dd hh:mm:ss with a
					// 24-hour clock, and Reader2Struct turns that text back into DateTime with
					// DateTime.Parse.
					sbBuf.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", strName);
				}
				else
				{
					sbBuf.AppendFormat(" {0}", strName);
				}
				bTop = false;
			}
			// For the current enum this yields SELECT CompanyCode, TargetDate, SeqNo, BillPrice,
			// DATE_FORMAT(EntryDate, ...), DATE_FORMAT(UpdateDate, ...) FROM BillingData. There is
			// no trailing space, so any AddSQLString must begin with one, as
			// CreatePrimarykeyString's output does.
			sbBuf.Append(" FROM BillingData");

			return sbBuf.ToString();
		}

		/// <summary>
		/// 結果取得（複数行）
		/// </summary>
		/// <param name="AddSQLString">追加WHERE文</param>
		/// <param name="data">請求情報データ構造体リスト</param>
		/// <param name="bConnect">DB Read connect フラグ：True-新規接続　False-前回と同じ</param>
		/// <returns>true=正常終了　false=異常終了</returns>
		public bool SelectAction(string AddSQLString, ref List<BillingData> data , bool bConnect = true)
		{

			StringBuilder sbBuf = new StringBuilder();
			ArrayList arListResult = new ArrayList();

			try
			{
				sbBuf.Append(CreateSelectSQL());
				sbBuf.Append(AddSQLString);

				// ExecuteReader fills arListResult with one object[] per row, with columns in
				// SELECT order. A false result is passed on without touching data.
				if(!ExecuteReader(sbBuf.ToString(),ref arListResult, bConnect))
				{
					return false;
				}

				// Rows are appended to the caller's list, which is not cleared first, so repeated
				// calls accumulate. The Reader2Struct in this class logs parse errors without
				// rethrowing, so a row that fails to parse is still added with only the fields
				// before the failing column filled in.
				foreach ( object[] arrRow in arListResult)
				{
					BillingData v_BillingData = new BillingData();
					Reader2Struct(arrRow, ref v_BillingData);
					data.Add(v_BillingData);
				}
				return true;
			}
			catch(Exception exp)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}：{2}",
					CommonMotions.GetMethodName(CommonMotions.PARENT_METHOD),
					exp.Message,
					sbBuf.ToString());
				return false;
			}
		}

		/// <summary>
		/// 結果取得（１行）
		/// </summary>
		/// <param name="AddSQLString">追加WHERE文</param>
		/// <param name="data">請求情報データ構造体</param>
		/// <param name="bConnect">DB Read connect フラグ：True-新規接続　False-前回と同じ</param>
		/// <returns>true=正常終了　false=異常終了</returns>
		public bool SelectAction(string AddSQLString, ref BillingData data , bool bConnect = true)
		{
			StringBuilder sbBuf = new StringBuilder();
			ArrayList arListResult = new ArrayList();

			try
			{
				sbBuf.Append(CreateSelectSQL());
				sbBuf.Append(AddSQLString);

				if(!ExecuteReader(sbBuf.ToString(),ref arListResult, bConnect))
				{
					return false;
				}

				// Only the first row is used and any extra rows are ignored. An empty result makes
				// index 0 throw, and the catch logs that and returns false.
				object[] arrRow = (object[])arListResult[0];

				// data is filled in place. Because Reader2Struct swallows its own parse errors,
				// this can return true with data only partly filled.
				Reader2Struct(arrRow, ref data);
				return true;
			}
			catch(Exception exp)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}：{2}",
					CommonMotions.GetMethodName(CommonMotions.PARENT_METHOD),
					exp.Message,
					sbBuf.ToString());
				return false;
			}
		}

		/// <summary>
		/// 追加
		/// </summary>
		/// <param name="data">請求情報データ構造体</param>
		/// <param name="bConnect">DB Read connect フラグ：True-新規接続　False-前回と同じ</param>
		/// <returns>true=正常終了　false=異常終了</returns>
		public bool InsertAction(BillingData data, bool bConnect = true)
		{
			StringBuilder sbBuf = new StringBuilder();

			try
			{
				sbBuf.Clear();
				sbBuf.Append("INSERT INTO BillingData");
				sbBuf.Append(" (");
				bool bTop = true;
				// The column list comes from the enum in declaration order, and the VALUES below
				// are written in that same order.
				foreach(NameColumn nameColumn in Enum.GetValues(typeof(NameColumn)))
				{
					if(!bTop)
					{
						sbBuf.Append(", ");
					}
					sbBuf.Append(nameColumn.ToString());
					bTop = false;
				}
				sbBuf.Append(") VALUES (");
				// Numbers are written unquoted through ToString. For CompanyCode 5, TargetDate 3,
				// SeqNo 1 and BillPrice 1200 the tail is VALUES (  5, 3, 1, 1200, NOW(), NOW()),
				// with EntryDate and UpdateDate both taking the server time.
				sbBuf.AppendFormat("  {0}", data.CompanyCode.ToString());
				sbBuf.AppendFormat(", {0}", data.TargetDate.ToString());
				sbBuf.AppendFormat(", {0}", data.SeqNo.ToString());
				sbBuf.AppendFormat(", {0}", data.BillPrice.ToString());
				sbBuf.Append(", NOW()");
				sbBuf.Append(", NOW()");
				sbBuf.Append(")");

				if(!ExecuteNonQuery(sbBuf.ToString(), bConnect))
				{
					return false;
				}
				return true;
			}
			catch (Exception exp)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}：{2}",
					CommonMotions.GetMethodName(CommonMotions.PARENT_METHOD),
					exp.Message,
					sbBuf.ToString());
				return false;
			}
		}

		/// <summary>
		/// 追加（複数件）
		/// </summary>
		/// <param name="data">請求情報データ構造体リスト</param>
		/// <param name="bConnect">DB Read connect フラグ：True-新規接続　False-前回と同じ</param>
		/// <returns>true=正常終了　false=異常終了</returns>
		public bool InsertAction(List<BillingData> data,  bool bConnect = true)
		{
			StringBuilder sbBuf = new StringBuilder();

			try
			{
				sbBuf.Clear();
				sbBuf.Append("INSERT INTO BillingData");
				sbBuf.Append(" (");
				bool bTop = true;
				foreach(NameColumn nameColumn in Enum.GetValues(typeof(NameColumn)))
				{
					if(!bTop)
					{
						sbBuf.Append(", ");
					}
					sbBuf.Append(nameColumn.ToString());
					bTop = false;
				}
				// All items go out in one multi-row INSERT that is executed once. An empty list
				// leaves the text ending at VALUES with no row tuple.
				sbBuf.Append(") VALUES");

				bTop = true;
				foreach (BillingData wrk in data)
				{
					// bTop is reused here to put ", " before every tuple after the first. Two
					// items give VALUES (  5, 3, 1, 1200, NOW(), NOW()), (  5, 3, 2, 800, NOW(),
					// NOW()).
					if(bTop)
					{
                        sbBuf.Append(" (");
					}
					else
					{
						sbBuf.Append(", (");
					}
					sbBuf.AppendFormat("  {0}", wrk.CompanyCode.ToString());
					sbBuf.AppendFormat(", {0}", wrk.TargetDate.ToString());
					sbBuf.AppendFormat(", {0}", wrk.SeqNo.ToString());
					sbBuf.AppendFormat(", {0}", wrk.BillPrice.ToString());
					sbBuf.Append(", NOW()");
					sbBuf.Append(", NOW()");
					sbBuf.Append(")");
					bTop = false;
				}
				if(!ExecuteNonQuery(sbBuf.ToString(), bConnect))
				{
					return false;
				}
				return true;
			}
			catch (Exception exp)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}：{2}",
					CommonMotions.GetMethodName(CommonMotions.PARENT_METHOD),
					exp.Message,
					sbBuf.ToString());
				return false;
			}
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="AddSQLString">追加WHERE文</param>
		/// <param name="data">請求情報データ構造体</param>
		/// <param name="bConnect">DB Read connect フラグ：True-新規接続　False-前回と同じ</param>
		/// <returns>true=正常終了　false=異常終了</returns>
		public bool UpdateAction(string AddSQLString, BillingData data,  bool bConnect = true)
		{
			StringBuilder sbBuf = new StringBuilder();

			try
			{
				sbBuf.Append("UPDATE BillingData");
				sbBuf.Append(" SET");
				// Every column except EntryDate is overwritten from data, including the key
				// columns CompanyCode, TargetDate and SeqNo. Which rows change depends entirely on
				// AddSQLString, and with an empty suffix the statement has no WHERE and applies to
				// every row.
				sbBuf.AppendFormat(" CompanyCode = {0}", data.CompanyCode);
				sbBuf.AppendFormat(", TargetDate = {0}", data.TargetDate);
				sbBuf.AppendFormat(", SeqNo = {0}", data.SeqNo);
				sbBuf.AppendFormat(", BillPrice = {0}", data.BillPrice.ToString());
				sbBuf.Append(", UpdateDate = NOW()");
				sbBuf.Append(AddSQLString);

				if(!ExecuteNonQuery(sbBuf.ToString(), bConnect))
				{
					return false;
				}
				return true;
			}
			catch (Exception exp)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}：{2}",
					CommonMotions.GetMethodName(CommonMotions.PARENT_METHOD),
					exp.Message,
					sbBuf.ToString());
				return false;
			}
		}

		/// <summary>
		/// 項目更新
		/// </summary>
		/// <param name="CompanyCode">得意先コード</param>
		/// <param name="TargetDate">作業月度</param>
		/// <param name="SeqNo">SeqNo</param>
		/// <param name="FeildNo">更新項目位番号</param>
		/// <param name="value">更新値</param>
		/// <param name="bConnect">DB Read connect フラグ：True-新規接続　False-前回と同じ</param>
		/// <returns>true=正常終了　false=異常終了</returns>
		public bool UpdateFeild(int CompanyCode, int TargetDate, int SeqNo, int FeildNo, object value, bool bConnect = true)
		{

			StringBuilder sbBuf = new StringBuilder();

			try
			{
				sbBuf.Append("UPDATE BillingData");
				sbBuf.Append(" SET");
				// FeildNo is compared with the NameColumn values 0 to 3. value must be a boxed int
				// for the first three and a boxed long for BillPrice, because an unboxing cast to
				// any other type throws InvalidCastException and the method then returns false.
				switch(FeildNo)
				{
					case (int)NameColumn.CompanyCode:
						sbBuf.AppendFormat(" CompanyCode = {0}", ((int)value).ToString());
						break;
					case (int)NameColumn.TargetDate:
						sbBuf.AppendFormat(" TargetDate = {0}", ((int)value).ToString());
						break;
					case (int)NameColumn.SeqNo:
						sbBuf.AppendFormat(" SeqNo = {0}", ((int)value).ToString());
						break;
					case (int)NameColumn.BillPrice:
						sbBuf.AppendFormat(" BillPrice = {0}", ((long)value).ToString());
						break;

                }
                sbBuf.Append(", UpdateDate = NOW()");
				// The WHERE comes from CreatePrimarykeyString, so a TargetDate or SeqNo of zero or
				// less drops that condition and the update reaches more rows.
				sbBuf.Append(CreatePrimarykeyString(CompanyCode, TargetDate, SeqNo));

				if(!ExecuteNonQuery(sbBuf.ToString(), bConnect))
				{
					return false;
				}
				return true;
			}
			catch (Exception exp)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
					CommonMotions.GetMethodName(CommonMotions.PARENT_METHOD),
					exp.Message,
					sbBuf.ToString());
				return false;
			}
		}

		/// <summary>
		/// 削除
		/// </summary>
		/// <param name="AddSQLString">追加WHERE文</param>
		/// <param name="bConnect">DB Read connect フラグ：True-新規接続　False-前回と同じ</param>
		/// <returns>true=正常終了　false=異常終了</returns>
		public bool DeleteAction(string AddSQLString, bool bConnect = true)
		{
			StringBuilder sbBuf = new StringBuilder();

			try
			{
				// AddSQLString is appended directly after the table name, so an empty string
				// removes every row of BillingData.
				sbBuf.AppendFormat("{0}{1}", "DELETE FROM BillingData", AddSQLString);
				if (!ExecuteNonQuery(sbBuf.ToString(), bConnect))
                {
					return false;
                }
				return true;
			}
			catch (Exception exp)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}：{2}",
					CommonMotions.GetMethodName(CommonMotions.PARENT_METHOD),
					exp.Message,
					sbBuf.ToString());
				return false;
			}
		}

		/// <summary>
		/// 構造体に値を格納
		/// </summary>
		/// <param name="objwrk">DBから取得したオブジェクト</param>
		/// <param name="wrk">請求情報データ構造体</param>
		public void Reader2Struct(object[] objwrk, ref BillingData wrk)
		{
			try 
			{
				// Each value goes through ToString and then Parse, so this works whether the
				// driver returned numbers or text. The indexes are the NameColumn values, which
				// match CreateSelectSQL's column order.
				wrk.CompanyCode = int.Parse(objwrk[(int)NameColumn.CompanyCode].ToString());
				wrk.TargetDate = int.Parse(objwrk[(int)NameColumn.TargetDate].ToString());
				wrk.SeqNo = int.Parse(objwrk[(int)NameColumn.SeqNo].ToString());
				wrk.BillPrice = long.Parse(objwrk[(int)NameColumn.BillPrice].ToString());
				// This parses the DATE_FORMAT text produced by CreateSelectSQL using the current
				// culture's date parsing rules.
				wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());
				wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());
			}
			catch (MySqlException myExp)
			{
				// Failures are logged and not rethrown, so the caller gets no signal of a failed
				// conversion. Fields assigned before the failing one keep their new values.
				logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}",
					CommonMotions.GetMethodName(CommonMotions.MY_METHOD),
					myExp.Message);
			}
			catch (Exception exp)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}",
					CommonMotions.GetMethodName(CommonMotions.MY_METHOD),
					exp.Message);
			}
		}

		/// <summary>
		/// WHERE句作成
		/// </summary>
		/// <param name="CompanyCode">得意先コード</param>
		/// <param name="TargetDate">作業月度</param>
		/// <param name="SeqNo">SeqNo</param>
		/// <returns></returns>
		public string CreatePrimarykeyString(int CompanyCode, int TargetDate = 0, int SeqNo = 0)
		{

			StringBuilder sbBuf = new StringBuilder();

			try
			{
				// The output begins with a space so it can follow a table name directly.
				// TargetDate and SeqNo are added only when positive; for example (10, 0, 3) gives
				// " Where CompanyCode = 10 And SeqNo = 3".
				sbBuf.AppendFormat(" Where CompanyCode = {0}", CompanyCode);
				if(TargetDate > 0)
				{
					sbBuf.AppendFormat(" And TargetDate = {0}", TargetDate);
				}
				if(SeqNo > 0)
				{
					sbBuf.AppendFormat(" And SeqNo = {0}", SeqNo);
				}
			}
			catch(Exception exp)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
					CommonMotions.GetMethodName(CommonMotions.PARENT_METHOD),
					exp.Message,
					sbBuf.ToString());
			}
			// If an exception occurs, whatever text was built so far is returned rather than an
			// empty string.
			return sbBuf.ToString();

		}

		/// <summary>
		/// 請求情報行ロック
		/// </summary>
		/// <param name="CompanyCode"></param>
		/// <param name="TargetDate"></param>
		/// <param name="SeqNo"></param>
		/// <param name="bConnect"></param>
		/// <returns></returns>
		public bool RowLock(int CompanyCode, int TargetDate, int SeqNo, bool bConnect = true)
		{
			StringBuilder sbBuf = new StringBuilder();
			ArrayList array = new ArrayList();

			try
			{
				// FOR UPDATE makes MySQL lock the matching rows until the current transaction
				// ends. The rows read into array are discarded and only the success of the query
				// is reported. A zero TargetDate or SeqNo widens the lock to every matching row
				// for the company.
				sbBuf.AppendFormat("Select * From BillingData");
				sbBuf.Append(CreatePrimarykeyString(CompanyCode, TargetDate, SeqNo));
				sbBuf.Append(" For Update;");

				if(!ExecuteReader(sbBuf.ToString(),ref array, bConnect))
				{
					return false;
				}
				return true;
			}
			catch (Exception exp)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}：{2}",
					CommonMotions.GetMethodName(CommonMotions.PARENT_METHOD),
					exp.Message,
					sbBuf.ToString());
				return false;
			}
		}

	}
}
