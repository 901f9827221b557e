/*
 * Reads and writes rows of the MySQL DepositDataDetail table by building SQL text for the
 * inherited ExecuteReader and ExecuteNonQuery. The NameColumn enum's declaration order fixes the
 * SELECT and INSERT column lists and the indexes Reader2Struct reads from each row array, while
 * the VALUES and SET lists are written by hand in that same order. Filters are text suffixes,
 * usually from CreatePrimarykeyString or CreateSubkeyString, appended right after the table name.
 * Public actions log the exception text with the SQL built so far and return false. Reader2Struct
 * instead rethrows so that SelectAction fails on a bad row, and GetOrderNo signals its failures
 * through special return values.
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
	/// 入金明細データテーブルアクセスクラス
	/// </summary>
	public class IODepositDataDetail:MySqlProcess
	{
		/// <summary>ログ出力用</summary>
		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// カラム列挙型（表示順で定義）
		/// </summary>
		public enum NameColumn
		{
			/// <summary>
			/// The values 0 to 19 are column positions in query results. Inserting or reordering a
			/// member shifts every index Reader2Struct uses, changes the column list of every
			/// INSERT, and requires matching edits to the hand-written VALUES lists.
			/// </summary>
			OrderersDivision,		//!< 発住区分
			OrderersCode,			//!< 発住コード
			TargetDate,				//!< 対象日
			RequestNo,			    //!< 依頼番号
			OrderNo,				//!< 発注番号
			DepositMonth,			//!< 入金月度
			SeqNo,			        //!< Seq No
			DepositAmount,		    //!< 入金金額
			TaxAmount,		        //!< 消費税額
			DiscountAmount,		    //!< 値引き金額
			CnstrPrice,		        //!< 工事費
			Fees,		            //!< 手数料
			OtherAdjustments,		//!< その他調整額
			DifferenceAmount,		//!< 差異金額
			ConfirmationPersonCode, //!< 確定者コード
			ConfirmationDate,		//!< 確定日
			ConfirmationEndFlg,		//!< 入金確定フラグ
			Note,		            //!< 摘要
			EntryDate,		        //!< 登録日
			UpdateDate,		        //!< 更新日
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IODepositDataDetail():base(DBCommon.Instance.DBConnectString)
		{
		}

		/// <summary>
		/// SELECT文作成
		/// </summary>
		/// <returns></returns>
		private string CreateSelectSQL()
		{
			StringBuilder sbBuf = new StringBuilder();
			try
			{
				sbBuf.Append("SELECT ");			//select文

				// bTop makes the comma go only between column names and never before the first
				// one.
				bool bTop = true;
				string strName = string.Empty;

				foreach(NameColumn nameColumn in Enum.GetValues(typeof(NameColumn)))
				{
					strName = nameColumn.ToString();
					if(!bTop)
					{
						sbBuf.Append(",");
					}

					// 登録更新日・確定日のフォーマット変換
					if(strName.Equals("EntryDate") || strName.Equals("UpdateDate") )
					{
						// EntryDate and UpdateDate keep their time part in 24-hour form,
						// yyyy/mm/dd hh:mm:ss.
						sbBuf.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", strName);
					}
					else if (strName.Equals("ConfirmationDate"))
					{
						// ConfirmationDate keeps only its date part as yyyy/mm/dd, and
						// Reader2Struct parses it back with DateTime.Parse.
						sbBuf.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d')", strName);
					}
					else
					{
						sbBuf.AppendFormat(" {0}", strName);
					}
					bTop = false;
				}
				sbBuf.Append(" FROM DepositDataDetail");

				return sbBuf.ToString();
			}
			catch(Exception exp)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
					CommonMotions.GetMethodName(CommonMotions.PARENT_METHOD),
					exp.Message,
					sbBuf.ToString());
				return string.Empty;
			}
		}

		/// <summary>
		/// 結果取得
		/// </summary>
		/// <param name="AddSQLString">追加WHERE文</param>
		/// <param name="data">入金明細データ構造体リスト</param>
		/// <param name="bConnect">DB Read connect フラグ：True-新規接続　False-前回と同じ</param>
		/// <returns>true=正常終了　false=異常終了</returns>
		public bool SelectAction(string AddSQLString, ref List<DepositDataDetail> data , bool bConnect = true)
		{
			StringBuilder sbBuf = new StringBuilder();
			ArrayList arListResult = new ArrayList();

			try
			{
				sbBuf.Append(CreateSelectSQL());
				// AddSQLString must start with a space, because the SELECT text ends at the table
				// name with none.
				sbBuf.Append(AddSQLString);

				if(!ExecuteReader(sbBuf.ToString(),ref arListResult, bConnect))
				{
					return false;
				}

				// Results are appended to the caller's list without clearing it, and rows added
				// before a failing row stay in the list.
				foreach (object[] arrRow in arListResult)
				{
					DepositDataDetail v_DepositDataDetail = new DepositDataDetail();
					// Reader2Struct logs and rethrows parse failures, so a row that fails partway
					// is not added and this method returns false.
					Reader2Struct(arrRow, ref v_DepositDataDetail);
					data.Add(v_DepositDataDetail);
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
		/// 追加（複数件）
		/// </summary>
		/// <param name="data">入金明細データ構造体リスト</param>
		/// <param name="bConnect">DB Read connect フラグ：True-新規接続　False-前回と同じ</param>
		/// <returns>true=正常終了　false=異常終了</returns>
		public bool InsertAction(List<DepositDataDetail> data,  bool bConnect = true)
		{
			StringBuilder sbBuf = new StringBuilder();

			try
			{
				bool bTop = true;

				sbBuf.Append("INSERT INTO DepositDataDetail");
				sbBuf.Append(" (");
				foreach(NameColumn nameColumn in Enum.GetValues(typeof(NameColumn)))
				{
					if(!bTop)
					{
						sbBuf.Append(", ");
					}
					sbBuf.Append(nameColumn.ToString());
					bTop = false;
				}
				sbBuf.Append(") VALUES");

				bTop = true;
				foreach (DepositDataDetail wrk in data)
				{
					if (bTop)
					{
						sbBuf.Append(" (");
					}
					else
					{
						sbBuf.Append(", (");
					}
					sbBuf.AppendFormat(" {0}", wrk.OrderersDivision.ToString());
					sbBuf.AppendFormat(", {0}", wrk.OrderersCode.ToString());
					sbBuf.AppendFormat(", {0}", wrk.TargetDate.ToString());
					sbBuf.AppendFormat(", {0}", wrk.RequestNo.ToString());
					sbBuf.AppendFormat(", {0}", wrk.OrderNo.ToString());
					sbBuf.AppendFormat(", {0}", wrk.DepositMonth);
					sbBuf.AppendFormat(", {0}", wrk.SeqNo);
					sbBuf.AppendFormat(", {0}", wrk.DepositAmount.ToString());
					sbBuf.AppendFormat(", {0}", wrk.TaxAmount.ToString());
					sbBuf.AppendFormat(", {0}", wrk.DiscountAmount.ToString());
					sbBuf.AppendFormat(", {0}", wrk.CnstrPrice.ToString());
					sbBuf.AppendFormat(", {0}", wrk.Fees.ToString());
					sbBuf.AppendFormat(", {0}", wrk.OtherAdjustments.ToString());
					sbBuf.AppendFormat(", {0}", wrk.DifferenceAmount.ToString());
					sbBuf.AppendFormat(", {0}", wrk.ConfirmationPersonCode.ToString());
					sbBuf.AppendFormat(", DATE_FORMAT('{0}','%Y/%m/%d')", wrk.ConfirmationDate.ToShortDateString());
					sbBuf.AppendFormat(", {0}", wrk.ConfirmationEndFlg.ToString());
					sbBuf.AppendFormat(", '{0}'", MySqlHelper.EscapeString(wrk.Note.ToString()));
					sbBuf.Append(", NOW()");
					sbBuf.Append(", NOW()");
					sbBuf.Append(")");

				}
				// Rows are written one at a time through the single-row InsertAction, each as its
				// own statement. The loop stops and returns false at the first failure, and rows
				// before it have already been executed. An empty list returns true with nothing
				// written.
				foreach (DepositDataDetail wrk in data)
				{
					if(!InsertAction(wrk, bConnect))
					{
                        return false;
                    }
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
		/// 追加
		/// </summary>
		/// <param name="data">入金明細データ構造体</param>
		/// <param name="bConnect">DB Read connect フラグ：True-新規接続　False-前回と同じ</param>
		/// <returns>true=正常終了　false=異常終了</returns>
		public bool InsertAction(DepositDataDetail data,  bool bConnect = true)
		{
			StringBuilder sbBuf = new StringBuilder();

			try
			{
				bool bTop = true;

				sbBuf.Append("INSERT INTO DepositDataDetail");
				sbBuf.Append(" (");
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
				// Numeric fields are written unquoted. DepositMonth and SeqNo rely on
				// AppendFormat's own formatting, which gives the same text as ToString.
				sbBuf.AppendFormat(" {0}", data.OrderersDivision.ToString());
				sbBuf.AppendFormat(", {0}", data.OrderersCode.ToString());
				sbBuf.AppendFormat(", {0}", data.TargetDate.ToString());
				sbBuf.AppendFormat(", {0}", data.RequestNo.ToString());
				sbBuf.AppendFormat(", {0}", data.OrderNo.ToString());
				sbBuf.AppendFormat(", {0}", data.DepositMonth);
				sbBuf.AppendFormat(", {0}", data.SeqNo);
				sbBuf.AppendFormat(", {0}", data.DepositAmount.ToString());
				sbBuf.AppendFormat(", {0}", data.TaxAmount.ToString());
				sbBuf.AppendFormat(", {0}", data.DiscountAmount.ToString());
				sbBuf.AppendFormat(", {0}", data.CnstrPrice.ToString());
				sbBuf.AppendFormat(", {0}", data.Fees.ToString());
				sbBuf.AppendFormat(", {0}", data.OtherAdjustments.ToString());
				sbBuf.AppendFormat(", {0}", data.DifferenceAmount.ToString());
				sbBuf.AppendFormat(", {0}", data.ConfirmationPersonCode.ToString());
				// ToShortDateString follows the current culture, so the text inside DATE_FORMAT
				// depends on that culture's short date pattern. A ConfirmationDate left at
				// DateTime.MinValue, as ClearStruct sets it, is written like any other date.
				sbBuf.AppendFormat(", DATE_FORMAT('{0}','%Y/%m/%d')", data.ConfirmationDate.ToShortDateString());
				sbBuf.AppendFormat(", {0}", data.ConfirmationEndFlg.ToString());
				// Note is escaped with MySqlHelper.EscapeString and wrapped in single quotes. A
				// null Note throws on ToString, and the method then returns false.
				sbBuf.AppendFormat(", '{0}'", MySqlHelper.EscapeString(data.Note.ToString()));
				// EntryDate and UpdateDate are not taken from data; both get the server's NOW().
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
		/// 更新
		/// </summary>
		/// <param name="AddSQLString">追加WHERE文</param>
		/// <param name="data">入金明細データ構造体</param>
		/// <param name="bConnect">DB Read connect フラグ：True-新規接続　False-前回と同じ</param>
		/// <returns>true=正常終了　false=異常終了</returns>
		public bool UpdateAction(string AddSQLString, DepositDataDetail data,  bool bConnect = true)
		{
			StringBuilder sbBuf = new StringBuilder();

			try
			{
				sbBuf.Append("UPDATE DepositDataDetail");
				sbBuf.Append(" SET");
				// Every column except EntryDate and UpdateDate is overwritten from data, key
				// columns included, and UpdateDate is then set to NOW(). The rows affected are
				// those matched by AddSQLString, which means all rows when it is empty.
				sbBuf.AppendFormat(" OrderersDivision = {0}", data.OrderersDivision.ToString());
				sbBuf.AppendFormat(",OrderersCode = {0}", data.OrderersCode.ToString());
				sbBuf.AppendFormat(",TargetDate = {0}", data.TargetDate);
				sbBuf.AppendFormat(",RequestNo = {0}", data.RequestNo.ToString());
				sbBuf.AppendFormat(",OrderNo = {0}", data.OrderNo.ToString());
				sbBuf.AppendFormat(",DepositMonth = {0}", data.DepositMonth);
				sbBuf.AppendFormat(",SeqNo = {0}", data.SeqNo);
				sbBuf.AppendFormat(",DepositAmount = {0}", data.DepositAmount.ToString());
				sbBuf.AppendFormat(",TaxAmount = {0}", data.TaxAmount.ToString());
				sbBuf.AppendFormat(",DiscountAmount = {0}", data.DiscountAmount.ToString());
				sbBuf.AppendFormat(",CnstrPrice = {0}", data.CnstrPrice.ToString());
				sbBuf.AppendFormat(",Fees = {0}", data.Fees.ToString());
				sbBuf.AppendFormat(",OtherAdjustments = {0}", data.OtherAdjustments.ToString());
				sbBuf.AppendFormat(",DifferenceAmount = {0}", data.DifferenceAmount.ToString());
				sbBuf.AppendFormat(",ConfirmationPersonCode = {0}", data.ConfirmationPersonCode.ToString());
				// This is formatted exactly as in InsertAction, so the stored date depends on the
				// current culture's short date form.
				sbBuf.AppendFormat(",ConfirmationDate = DATE_FORMAT('{0}','%Y/%m/%d')", data.ConfirmationDate.ToShortDateString());
				sbBuf.AppendFormat(",ConfirmationEndFlg = {0}", data.ConfirmationEndFlg.ToString());
				sbBuf.AppendFormat(",Note = '{0}'", MySqlHelper.EscapeString(data.Note.ToString()));
				sbBuf.Append(", UpdateDate = NOW()");
				sbBuf.Append(AddSQLString);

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
				// An empty AddSQLString removes every row of DepositDataDetail.
				sbBuf.AppendFormat("{0}{1}", "DELETE FROM DepositDataDetail", AddSQLString);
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
		/// <param name="wrk">入金明細データ構造体</param>
		public void Reader2Struct(object[] objwrk, ref DepositDataDetail wrk)
		{
			try 
			{
				// The indexes come from NameColumn and match CreateSelectSQL's order. Each value
				// is turned into text and parsed, and any value that does not parse throws, which
				// the catches below log and rethrow.
				wrk.OrderersDivision = int.Parse(objwrk[(int)NameColumn.OrderersDivision].ToString());
				wrk.OrderersCode = int.Parse(objwrk[(int)NameColumn.OrderersCode].ToString());
				wrk.TargetDate = int.Parse(objwrk[(int)NameColumn.TargetDate].ToString());
				wrk.RequestNo = int.Parse(objwrk[(int)NameColumn.RequestNo].ToString());
				wrk.OrderNo = int.Parse(objwrk[(int)NameColumn.OrderNo].ToString());
				wrk.DepositMonth = int.Parse(objwrk[(int)NameColumn.DepositMonth].ToString());
				wrk.SeqNo = int.Parse(objwrk[(int)NameColumn.SeqNo].ToString());
				wrk.DepositAmount = long.Parse(objwrk[(int)NameColumn.DepositAmount].ToString());
				wrk.TaxAmount = long.Parse(objwrk[(int)NameColumn.TaxAmount].ToString());
				wrk.DiscountAmount = long.Parse(objwrk[(int)NameColumn.DiscountAmount].ToString());
				wrk.CnstrPrice = long.Parse(objwrk[(int)NameColumn.CnstrPrice].ToString());
				wrk.Fees = long.Parse(objwrk[(int)NameColumn.Fees].ToString());
				wrk.OtherAdjustments = long.Parse(objwrk[(int)NameColumn.OtherAdjustments].ToString());
				wrk.DifferenceAmount = long.Parse(objwrk[(int)NameColumn.DifferenceAmount].ToString());
				wrk.ConfirmationPersonCode = int.Parse(objwrk[(int)NameColumn.ConfirmationPersonCode].ToString());
				wrk.ConfirmationDate = DateTime.Parse(objwrk[(int)NameColumn.ConfirmationDate].ToString());
				wrk.ConfirmationEndFlg = int.Parse(objwrk[(int)NameColumn.ConfirmationEndFlg].ToString());
				// Note is copied as text without parsing.
				wrk.Note = objwrk[(int)NameColumn.Note].ToString();
				wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());
				wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());
			}
			catch (MySqlException myExp)
			{
				// On any failure wrk keeps the fields assigned before the failing column; the
				// error is logged and rethrown to the caller.
				logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}",
					CommonMotions.GetMethodName(CommonMotions.PARENT_METHOD),
					myExp.Message);
				throw;
			}
			catch (Exception e)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}",
					CommonMotions.GetMethodName(CommonMotions.MY_METHOD),
					e.Message);
				throw;
			}
		}

		/// <summary>
		/// 構造体初期化
		/// </summary>
		/// <param name="wrk">入金明細データ構造体</param>
		public void ClearStruct( ref DepositDataDetail wrk)
		{
			try
			{
				// Numeric fields are reset to 0 and ConfirmationDate to DateTime.MinValue, but
				// EntryDate and UpdateDate are set to the local current time. Note is left as it
				// was.
				wrk.OrderersDivision = 0;
				wrk.OrderersCode = 0;
				wrk.TargetDate = 0;
				wrk.RequestNo = 0;
				wrk.OrderNo = 0;
				wrk.DepositMonth = 0;
				wrk.SeqNo = 0;
				wrk.DepositAmount = 0;
				wrk.TaxAmount = 0;
				wrk.DiscountAmount = 0;
				wrk.CnstrPrice = 0;
				wrk.Fees = 0;
				wrk.OtherAdjustments = 0;
				wrk.DifferenceAmount = 0;
				wrk.ConfirmationPersonCode = 0;
				wrk.ConfirmationDate = DateTime.MinValue;
				wrk.ConfirmationEndFlg = 0;
				wrk.EntryDate = DateTime.Now;
				wrk.UpdateDate = DateTime.Now;

			}
			catch (MySqlException myExp)
			{
				logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}",
					CommonMotions.GetMethodName(CommonMotions.PARENT_METHOD),
					myExp.Message);
			}
			catch (Exception e)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}",
					CommonMotions.GetMethodName(CommonMotions.MY_METHOD),
					e.Message);
			}
		}

		/// <summary>
		/// WHERE句作成
		/// </summary>
		/// <param name="OrderersDivision">発住区分</param>
		/// <param name="OrderersCode">発住コード</param>
		/// <param name="TargetDate">対象日</param>
		/// <param name="RequestNo"></param>
		/// <param name="OrderNo"></param>
		/// <returns></returns>
		public string CreatePrimarykeyString(int OrderersDivision, int OrderersCode = 0,int TargetDate = 0, int RequestNo = 0, int OrderNo = 0)
		{

			StringBuilder sbBuf = new StringBuilder();

			try
			{
				// The output starts with a space so it can be appended directly after a table
				// name. Each optional key is added only when it is non-zero, so negative values
				// still filter; for example (1, 20, 0, 5) gives " Where OrderersDivision = 1 And
				// OrderersCode = 20 And RequestNo = 5".
				sbBuf.AppendFormat(" Where OrderersDivision = {0}", OrderersDivision.ToString());
				if(OrderersCode != 0)
				{
					sbBuf.AppendFormat(" And OrderersCode = {0}", OrderersCode.ToString());
				}
				if (TargetDate != 0)
				{
					sbBuf.AppendFormat(" And TargetDate = {0}", TargetDate);
				}
				if(RequestNo != 0)
				{
					sbBuf.AppendFormat(" And RequestNo = {0}", RequestNo.ToString());
				}
				if(OrderNo != 0)
				{
					sbBuf.AppendFormat(" And OrderNo = {0}", OrderNo.ToString());
				}

				return sbBuf.ToString();
			}
			catch(Exception exp)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
					CommonMotions.GetMethodName(CommonMotions.PARENT_METHOD),
					exp.Message,
					sbBuf.ToString());
				return string.Empty;
			}


		}

		/// <summary>
		/// WHERE句作成（入金明細用）
		/// </summary>
		/// <param name="RequestNo">依頼№</param>
		/// <param name="OrderNo">発注№</param>
		/// <returns>string</returns>
		public string CreateSubkeyString(int RequestNo, int OrderNo = 0)
		{
			string strBuf = string.Empty;
			try
			{
				// This filters on RequestNo alone, or also on OrderNo when that is non-zero. For
				// example (7, 2) gives " Where RequestNo = 7 And OrderNo = 2" and (7) gives "
				// Where RequestNo = 7".
				strBuf = string.Format(" Where RequestNo = {0}", RequestNo.ToString());
				if (OrderNo != 0)
				{
					strBuf += string.Format(" And OrderNo = {0}", OrderNo.ToString());
				}
			}
			catch (Exception exp)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(CommonMotions.PARENT_METHOD), exp.Message, strBuf);
			}
			return strBuf;
		}

		/// <summary>
		/// 発注番号取得
		/// </summary>
		/// <param name="OrderersDivision"></param>
		/// <param name="OrderersCode"></param>
		/// <param name="TargetDate"></param>
		/// <param name="bConnect"></param>
		/// <returns></returns>
		public int GetOrderNo(int OrderersDivision, int OrderersCode, int TargetDate, bool bConnect = true)
		{
			StringBuilder sbBuf = new StringBuilder();
			int wrkOrderNo = 0;
			try
			{
				// This returns the current highest OrderNo for the division, code and target date,
				// not the next free number. IFNULL makes an empty match return 1, so "no rows" and
				// "highest is 1" look the same to the caller.
				sbBuf.Append("Select ifnull(MAX(OrderNo), 1) From depositdatadetail");
				// A zero OrderersCode or TargetDate drops that condition, so MAX is taken over
				// more rows.
				sbBuf.Append(CreatePrimarykeyString(OrderersDivision, OrderersCode, TargetDate));
				ArrayList array = new ArrayList();
				// The method returns 0 when ExecuteReader reports failure, -1 when an exception is
				// thrown, and otherwise the converted MAX value.
				if (!ExecuteReader(sbBuf.ToString(), ref array, bConnect))
					return wrkOrderNo;
				// An aggregate without GROUP BY yields exactly one row, so row 0, column 0 exists
				// whenever the query succeeds.
				wrkOrderNo = CommonMotions.cnvInt(((object[])array[0])[0]);
				return wrkOrderNo;
			}
			catch (Exception exp)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(CommonMotions.PARENT_METHOD), exp.Message, sbBuf.ToString());
				return -1;
			}
		}

	}
}
