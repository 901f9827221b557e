/*
 * Reads and writes rows of the PurchaseOrderDetail table with the same pattern as IOMSuppliers:
 * SQL text is built in StringBuilders and run through the inherited ExecuteReader and
 * ExecuteNonQuery. The declaration order of TableColumn is shared by CreateSelectSQL, both INSERT
 * builders and Reader2Struct. UpdateFeild uses the same enum values to pick a single column to
 * assign. CreatePrimarykeyString builds a WHERE clause from ConstructionCode plus optional SeqNo,
 * GroupCount and LineCount, and leaving a part at its default widens the match. Unlike
 * IOMSuppliers, Reader2Struct rethrows non-MySQL errors, so a row that cannot be parsed makes the
 * calling SelectAction return false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Reflection;

using log4net;
using MySql.Data.MySqlClient;

using ProcessManagement.Common;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;


namespace ProcessManagement.DB.IOAccess
{
	/// <summary>
	/// 発注明細表(PurchaseOrderDetail)テーブルアクセスクラス
	/// </summary>
	public class IOPurchaseOrderDetail : MySqlProcess
	{
		/// <summary>
		/// ロガー
		/// </summary>
		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// テーブルカラム
		/// </summary>
		public enum TableColumn
		{
			/// <summary>
			/// The order of these members must match the SELECT list in CreateSelectSQL and the
			/// value order of both INSERT builders. Their integer values index the row arrays in
			/// Reader2Struct, and they are also the FeildNo numbers that UpdateFeild switches on.
			/// </summary>
			ConstructionCode,			// 統一コード
			SeqNo,						// SEQNO
			GroupCount,					// GROUPCOUNT
			LineCount,					// LINECOUNT
			ComponentCode,				// COMPONENTCODE
			ItemCode,					// ITEMCODE
			FirstString,				// 摘要
			SecondString,				// 摘要2
			UnitCount,					// 数量
			UnitName,					// 単位
			UnitPrice,					// 単価
			OrdersLinePrice,			// 金額
			SourceCode,					// 歩掛りコード０はなし
			SourceDetailCnt,			// 歩掛参照番号
			DataTypeFlag,				// ０品名行、１見積行
			StatutoryWelfareRate,		// strDayWorkRate 日雇率
			EntryDate,					// 登録日
			UpdateDate					// 修正日
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IOPurchaseOrderDetail() : base(DBCommon.Instance.DBConnectString)
		{
		}

		/// <summary>
		/// SQL文字列値のエスケープ
		/// </summary>
		/// <param name="value">値</param>
		/// <returns>エスケープ済み文字列</returns>
		private static string EscapeValue(object value)
		{
			// Wrapped in single quotes by the caller. A null value becomes an empty string through
			// Convert.ToString.
			return MySqlHelper.EscapeString(Convert.ToString(value));
		}

		/// <summary>
		/// 検索SQL文の作成
		/// </summary>
		private string CreateSelectSQL()
		{
			StringBuilder sbSQL = new StringBuilder();

			sbSQL.Append("SELECT");
			sbSQL.Append("  ConstructionCode");
			sbSQL.Append(", SeqNo");
			sbSQL.Append(", GroupCount");
			sbSQL.Append(", LineCount");
			sbSQL.Append(", ComponentCode");
			sbSQL.Append(", ItemCode");
			sbSQL.Append(", FirstString");
			sbSQL.Append(", SecondString");
			sbSQL.Append(", UnitCount");
			sbSQL.Append(", UnitName");
			sbSQL.Append(", UnitPrice");
			sbSQL.Append(", OrdersLinePrice");
			sbSQL.Append(", SourceCode");
			sbSQL.Append(", SourceDetailCnt");
			sbSQL.Append(", DataTypeFlag");
			sbSQL.Append(", StatutoryWelfareRate");
			sbSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
			sbSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
			// No space follows the table name, so AddSQLString must begin with its own space, as
			// the " Where ..." text from CreatePrimarykeyString does.
			sbSQL.Append(" FROM PurchaseOrderDetail");

			return sbSQL.ToString();
		}

		/// <summary>
		/// 該当工事ＮＯの発注書明細の読込
		/// </summary>
		/// <param name="AddSQLString">ＷＨＥＲＥ句以下の文字列</param>
		/// <param name="data">PurchaseOrderDetail　NULL:読み込めなかっただけ EMPTY:１件も読み込めなかった</param>
		/// <param name="bConnect">DB接続中ならfalse</param>
		/// <returns>処理結果　true:成功　false:失敗</returns>
		public bool SelectAction(string AddSQLString, ref PurchaseOrderDetail data, bool bConnect = true)
		{
			// Copies only the first returned row into the caller's object. False covers both a
			// failed query and a query with no match. Because Reader2Struct rethrows, a row that
			// cannot be parsed also ends here as false, with data possibly partly overwritten.
			StringBuilder sbSQLString = new StringBuilder();
			ArrayList objwrkall = new ArrayList();

			try
			{
				// SQL文の作成／設定
				sbSQLString.Append(this.CreateSelectSQL());
				sbSQLString.Append(AddSQLString);

				// 取得処理
				if (!this.ExecuteReader(sbSQLString.ToString(), ref objwrkall, bConnect))
				{
					// 読み込み失敗
					return false;
				}

				// Without this check the loop would not run, and true would be returned for a
				// detail line that does not exist.
				if (objwrkall.Count == 0)
				{
					// 該当データなし
					return false;
				}

				// データ取り出し
				foreach (object[] objwrk in objwrkall)
				{
					// ワークへのセット
					this.Reader2Struct(objwrk, ref data);
					// 最初の１件のみ取得
					break;
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
					CommonMotions.GetMethodName(2),
					ex.Message,
					sbSQLString.ToString());
				return false;
			}
		}

		/// <summary>
		/// 発注明細の複数件読込
		/// </summary>
		/// <param name="AddSQLString">ＷＨＥＲＥ句以下の文字列</param>
		/// <param name="data">PurchaseOrderDetail　NULL:読み込めなかっただけ EMPTY:１件も読み込めなかった</param>
		/// <param name="bConnect">DB接続中ならfalse</param>
		/// <returns>処理結果　true:成功　false:失敗</returns>
		public bool SelectAction(string AddSQLString, ref List<PurchaseOrderDetail> data, bool bConnect = true)
		{
			// Appends to the caller's list without clearing it, and zero rows still return true.
			// If Reader2Struct throws on a row, the method returns false, but the rows added
			// before that row stay in data.
			StringBuilder sbSQLString = new StringBuilder();
			ArrayList objwrkall = new ArrayList();

			try
			{
				// SQL文の作成／設定
				sbSQLString.Append(this.CreateSelectSQL());
				sbSQLString.Append(AddSQLString);

				// 取得処理
				if (!this.ExecuteReader(sbSQLString.ToString(), ref objwrkall, bConnect))
				{
					// 読み込み失敗
					return false;
				}

				// データ取り出し
				foreach (object[] objwrk in objwrkall)
				{
					// ワークへのセット
					PurchaseOrderDetail wrk = new PurchaseOrderDetail();
					this.Reader2Struct(objwrk, ref wrk);
					data.Add(wrk);
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
					CommonMotions.GetMethodName(2),
					ex.Message,
					sbSQLString.ToString());
				return false;
			}
		}

		/// <summary>
		/// MySQL 挿入処理
		/// </summary>
		/// <param name="work">発注明細表データ</param>
		/// <param name="bConnect">DB接続中ならfalse</param>
		/// <returns>処理結果 true:成功 false:失敗</returns>
		public bool InsertAction(PurchaseOrderDetail work, bool bConnect = true)
		{
			StringBuilder sbSQLString = new StringBuilder();

			try
			{
				sbSQLString.Append("INSERT INTO PurchaseOrderDetail");
				sbSQLString.Append("(");
				bool bFirst = true;
				foreach (int columnNum in Enum.GetValues(typeof(TableColumn)))
				{
					if (!bFirst) sbSQLString.Append(", ");
					sbSQLString.Append(((TableColumn)columnNum).ToString());
					bFirst = false;
				}
				sbSQLString.Append(") VALUES (");
				// Integer and double fields are written unquoted through their default ToString,
				// so doubles such as UnitCount and UnitPrice appear in the current culture's
				// number format. The three text fields are escaped and quoted.
				sbSQLString.AppendFormat("  {0}", work.ConstructionCode);
				sbSQLString.AppendFormat(", {0}", work.SeqNo);
				sbSQLString.AppendFormat(", {0}", work.GroupCount);
				sbSQLString.AppendFormat(", {0}", work.LineCount);
				sbSQLString.AppendFormat(", {0}", work.ComponentCode);
				sbSQLString.AppendFormat(", {0}", work.ItemCode);
				sbSQLString.AppendFormat(",'{0}'", EscapeValue(work.FirstString));
				sbSQLString.AppendFormat(",'{0}'", EscapeValue(work.SecondString));
				sbSQLString.AppendFormat(", {0}", work.UnitCount);
				sbSQLString.AppendFormat(",'{0}'", EscapeValue(work.UnitName));
				sbSQLString.AppendFormat(", {0}", work.UnitPrice);
				sbSQLString.AppendFormat(", {0}", work.OrdersLinePrice);
				sbSQLString.AppendFormat(", {0}", work.SourceCode);
				sbSQLString.AppendFormat(", {0}", work.SourceDetailCnt);
				sbSQLString.AppendFormat(", {0}", work.DataTypeFlag);
				sbSQLString.AppendFormat(", {0}", work.StatutoryWelfareRate);
				// The DateTime is formatted by the current culture and read back by STR_TO_DATE
				// with the year/month/day hour:minute:second pattern, so the culture's default
				// date text has to follow that pattern.
				sbSQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
				sbSQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
				sbSQLString.Append(")");
				if (!this.ExecuteNonQuery(sbSQLString.ToString(), bConnect))
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
					CommonMotions.GetMethodName(2),
					ex.Message,
					sbSQLString.ToString());
				return false;
			}
		}

		/// <summary>
		/// MySQL 挿入処理　（複数とＴｒａｎｓａｃｔｉｏｎ）
		/// </summary>
		/// <param name="data">PurchaseOrderDetailクラスのコレクション</param>
		/// <param name="bConnect">DB接続中ならfalse</param>
		/// <returns>処理結果 true:成功 false:失敗</returns>
		public bool InsertAction(List<PurchaseOrderDetail> data, bool bConnect = true)
		{
			StringBuilder sbSQLString = new StringBuilder();

			try
			{
				bool bFirst = true;
				sbSQLString.Append("INSERT INTO PurchaseOrderDetail");
				sbSQLString.Append(" (");
				foreach (int columnNum in Enum.GetValues(typeof(TableColumn)))
				{
					if (!bFirst) sbSQLString.Append(", ");
					sbSQLString.Append(((TableColumn)columnNum).ToString());
					bFirst = false;
				}
				sbSQLString.Append(") VALUES");
				// Each element adds one row tuple, with ", (" before every row after the first,
				// and the whole batch goes to the server as one statement. An empty list leaves
				// the text ending at "VALUES".
				bool bFirstData = true;
				foreach (PurchaseOrderDetail strData in data)
				{
					if (bFirstData) sbSQLString.Append(" (");
					else sbSQLString.Append(", (");
					sbSQLString.AppendFormat("  {0}", strData.ConstructionCode);
					sbSQLString.AppendFormat(", {0}", strData.SeqNo);
					sbSQLString.AppendFormat(", {0}", strData.GroupCount);
					sbSQLString.AppendFormat(", {0}", strData.LineCount);
					sbSQLString.AppendFormat(", {0}", strData.ComponentCode);
					sbSQLString.AppendFormat(", {0}", strData.ItemCode);
					sbSQLString.AppendFormat(",'{0}'", EscapeValue(strData.FirstString));
					sbSQLString.AppendFormat(",'{0}'", EscapeValue(strData.SecondString));
					sbSQLString.AppendFormat(", {0}", strData.UnitCount);
					sbSQLString.AppendFormat(",'{0}'", EscapeValue(strData.UnitName));
					sbSQLString.AppendFormat(", {0}", strData.UnitPrice);
					sbSQLString.AppendFormat(", {0}", strData.OrdersLinePrice);
					sbSQLString.AppendFormat(", {0}", strData.SourceCode);
					sbSQLString.AppendFormat(", {0}", strData.SourceDetailCnt);
					sbSQLString.AppendFormat(", {0}", strData.DataTypeFlag);
					sbSQLString.AppendFormat(", {0}", strData.StatutoryWelfareRate);
					// 登録日、更新日は指定登録日付を見る。
					sbSQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", strData.EntryDate);
					sbSQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", strData.UpdateDate);
					sbSQLString.Append(")");
					bFirstData = false;
				}
				if (!this.ExecuteNonQuery(sbSQLString.ToString(), bConnect))
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
					CommonMotions.GetMethodName(2),
					ex.Message,
					sbSQLString.ToString());
				return false;
			}
		}

		/// <summary>
		/// MySQL 更新処理
		/// </summary>
		/// <param name="AddSQLString">WHERE句及びＯＲＤＥＲ句の文字列</param>
		/// <param name="data">発注明細表データ</param>
		/// <param name="bConnect">DB接続中ならfalse</param>
		/// <returns>処理結果 true:成功 false:失敗</returns>
		public bool UpdateAction(string AddSQLString, PurchaseOrderDetail data, bool bConnect = true)
		{
			// Overwrites every column except EntryDate, key columns included, and sets UpdateDate
			// from NOW(). An AddSQLString without a WHERE applies these values to every row in the
			// table.
			StringBuilder sbSQLString = new StringBuilder();

			try
			{
				sbSQLString.Append("UPDATE PurchaseOrderDetail");
				sbSQLString.Append(" SET");
				sbSQLString.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode);
				sbSQLString.AppendFormat(", SeqNo = {0}", data.SeqNo);
				sbSQLString.AppendFormat(", GroupCount = {0}", data.GroupCount);
				sbSQLString.AppendFormat(", LineCount = {0}", data.LineCount);
				sbSQLString.AppendFormat(", ComponentCode = {0}", data.ComponentCode);
				sbSQLString.AppendFormat(", ItemCode = {0}", data.ItemCode);
				sbSQLString.AppendFormat(", FirstString = '{0}'", EscapeValue(data.FirstString));
				sbSQLString.AppendFormat(", SecondString = '{0}'", EscapeValue(data.SecondString));
				sbSQLString.AppendFormat(", UnitCount = {0}", data.UnitCount);
				sbSQLString.AppendFormat(", UnitName = '{0}'", EscapeValue(data.UnitName));
				sbSQLString.AppendFormat(", UnitPrice = {0}", data.UnitPrice);
				sbSQLString.AppendFormat(", OrdersLinePrice = {0}", data.OrdersLinePrice);
				sbSQLString.AppendFormat(", SourceCode = {0}", data.SourceCode);
				sbSQLString.AppendFormat(", SourceDetailCnt = {0}", data.SourceDetailCnt);
				sbSQLString.AppendFormat(", DataTypeFlag = {0}", data.DataTypeFlag);
				sbSQLString.AppendFormat(", StatutoryWelfareRate = {0}", data.StatutoryWelfareRate);
				sbSQLString.Append(", UpdateDate = NOW()");
				sbSQLString.Append(AddSQLString);
				if (!this.ExecuteNonQuery(sbSQLString.ToString(), bConnect))
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
					CommonMotions.GetMethodName(2),
					ex.Message,
					sbSQLString.ToString());
				return false;
			}
		}

		/// <summary>
		/// MySQL デリート処理
		/// </summary>
		/// <param name="AddSQLString">WHERE句及びＯＲＤＥＲ句の文字列</param>
		/// <param name="bConnect">DB接続中ならfalse</param>
		/// <returns>処理結果 true:成功 false:失敗</returns>
		public bool DeleteAction(string AddSQLString, bool bConnect = true)
		{
			StringBuilder sbSQLString = new StringBuilder();

			try
			{
				// An empty AddSQLString produces an unconditional DELETE over the whole table.
				sbSQLString.AppendFormat("{0}{1}", "DELETE FROM PurchaseOrderDetail", AddSQLString);
				if (!this.ExecuteNonQuery(sbSQLString.ToString(), bConnect))
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				// エラーならば
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
					CommonMotions.GetMethodName(2),
					ex.Message,
					sbSQLString.ToString());
				return false;
			}
		}

		/// <summary>
		/// MySQL 指定フィールド更新処理
		/// </summary>
		/// <param name="strWhere">ＷＨＥＲＥ句の比較文字列</param>
		/// <param name="FeildNo">更新するフィールド番号</param>
		/// <param name="value">更新する値</param>
		/// <param name="bConnect">DB接続中ならfalse</param>
		/// <returns>処理結果 true:成功 false:失敗</returns>
		public bool UpdateFeild(string strWhere, int FeildNo, object value, bool bConnect = true)
		{
			StringBuilder sbSQLString = new StringBuilder();

			try
			{
				sbSQLString.Append("UPDATE PurchaseOrderDetail");
				sbSQLString.Append(" SET");

				// 更新フィールドのセット
				switch (FeildNo)
				{
					case (int)TableColumn.ConstructionCode:
						sbSQLString.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
						break;
					case (int)TableColumn.SeqNo:
						sbSQLString.AppendFormat(" SeqNo = {0}", ((int)value).ToString());
						break;
					case (int)TableColumn.GroupCount:
						sbSQLString.AppendFormat(" GroupCount = {0}", ((int)value).ToString());
						break;
					case (int)TableColumn.LineCount:
						sbSQLString.AppendFormat(" LineCount = {0}", ((int)value).ToString());
						break;
					case (int)TableColumn.ComponentCode:
						sbSQLString.AppendFormat(" ComponentCode = {0}", ((int)value).ToString());
						break;
					case (int)TableColumn.ItemCode:
						sbSQLString.AppendFormat(" ItemCode = {0}", ((int)value).ToString());
						break;
					case (int)TableColumn.FirstString:
						sbSQLString.AppendFormat(" FirstString = '{0}'", EscapeValue(value));
						break;
					case (int)TableColumn.SecondString:
						sbSQLString.AppendFormat(" SecondString = '{0}'", EscapeValue(value));
						break;
					case (int)TableColumn.UnitCount:
						sbSQLString.AppendFormat(" UnitCount = {0}", ((double)value).ToString());
						break;
					case (int)TableColumn.UnitName:
						sbSQLString.AppendFormat(" UnitName = '{0}'", EscapeValue(value));
						break;
					case (int)TableColumn.UnitPrice:
						sbSQLString.AppendFormat(" UnitPrice = {0}", ((double)value).ToString());
						break;
					case (int)TableColumn.OrdersLinePrice:
						sbSQLString.AppendFormat(" OrdersLinePrice = {0}", ((double)value).ToString());
						break;
					case (int)TableColumn.SourceCode:
						sbSQLString.AppendFormat(" SourceCode = {0}", value.ToString());
						break;
					case (int)TableColumn.SourceDetailCnt:
						sbSQLString.AppendFormat(" SourceDetailCnt = {0}", value.ToString());
						break;
					case (int)TableColumn.DataTypeFlag:
						sbSQLString.AppendFormat(" DataTypeFlag = {0}", ((int)value).ToString());
						break;
					case (int)TableColumn.StatutoryWelfareRate:
						sbSQLString.AppendFormat(" StatutoryWelfareRate = {0}", ((double)value).ToString());
						break;
				}


				// This stamp is appended after the switch whichever FeildNo was given. Only
				// FeildNo values that match a case add an assignment before it.
				sbSQLString.Append(", UpdateDate = NOW()");
				// 主キー条件文の設定
				sbSQLString.Append(strWhere);
				if (!this.ExecuteNonQuery(sbSQLString.ToString(), bConnect))
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
					CommonMotions.GetMethodName(2),
					ex.Message,
					sbSQLString.ToString());
				return false;
			}
		}

		/// <summary>
		/// オブジェクトから構造体への変換
		/// </summary>
		/// <param name="objwrk">オブジェクト</param>
		/// <param name="wrk">発注明細表データ</param>
		public void Reader2Struct(object[] objwrk, ref PurchaseOrderDetail wrk)
		{
			try
			{
				// The key and flag columns are parsed from text with int.Parse, so an empty or
				// non-numeric value throws. That error is rethrown from the general catch below.
				wrk.ConstructionCode = int.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());
				wrk.SeqNo = int.Parse(objwrk[(int)TableColumn.SeqNo].ToString());
				wrk.GroupCount = int.Parse(objwrk[(int)TableColumn.GroupCount].ToString());
				wrk.LineCount = int.Parse(objwrk[(int)TableColumn.LineCount].ToString());
				wrk.ComponentCode = int.Parse(objwrk[(int)TableColumn.ComponentCode].ToString());
				wrk.ItemCode = int.Parse(objwrk[(int)TableColumn.ItemCode].ToString());
				wrk.FirstString = objwrk[(int)TableColumn.FirstString].ToString();
				wrk.SecondString = objwrk[(int)TableColumn.SecondString].ToString();
				// The three amount columns go through CommonMotions.cnvDouble on the raw object.
				// StatutoryWelfareRate is instead parsed from its text with double.Parse.
				wrk.UnitCount = CommonMotions.cnvDouble(objwrk[(int)TableColumn.UnitCount]);
				wrk.UnitName = objwrk[(int)TableColumn.UnitName].ToString();
				// UnitPrice is read as a double, and UpdateFeild unboxes it as double.
				wrk.UnitPrice = CommonMotions.cnvDouble(objwrk[(int)TableColumn.UnitPrice]);
				wrk.OrdersLinePrice = CommonMotions.cnvDouble(objwrk[(int)TableColumn.OrdersLinePrice]);
				wrk.SourceCode = int.Parse(objwrk[(int)TableColumn.SourceCode].ToString());
				wrk.SourceDetailCnt = int.Parse(objwrk[(int)TableColumn.SourceDetailCnt].ToString());
				wrk.DataTypeFlag = int.Parse(objwrk[(int)TableColumn.DataTypeFlag].ToString());
				wrk.StatutoryWelfareRate = double.Parse(objwrk[(int)TableColumn.StatutoryWelfareRate].ToString());
				wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
				wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
			}
			catch (MySqlException ex)
			{
				logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
				// Rethrowing hands the error to the calling SelectAction, whose catch logs the SQL
				// and returns false. A MySqlException is only logged, so in that case the caller
				// continues with the partly filled record.
				throw;
			}
		}

		/// <summary>
		/// 主キー文字列の作成
		/// </summary>
		/// <param name="ConstructionCode">統一コード</param>
		/// <param name="SeqNo">SEQNO</param>
		/// <param name="GroupCount">GROUPCOUNT</param>
		/// <param name="LineCount">LINECOUNT</param>
		/// <param name="strArias">Whereにつく別名</param>
		/// <returns>主キー文字列</returns>
		public string CreatePrimarykeyString(int ConstructionCode, int SeqNo = 0, int GroupCount = -1, int LineCount = 0, string strArias = "")
		{
			StringBuilder strwhere = new StringBuilder();

			try
			{
				// strArias is placed directly before each column name, so it has to carry its own
				// dot. The defaults SeqNo 0, GroupCount -1 and LineCount 0 leave their condition
				// out, which means GroupCount 0 can be matched but SeqNo 0 or LineCount 0 cannot.
				// For example, (100, 2) gives " Where ConstructionCode = 100 And SEQNO = 2".
				// Likewise, (100, 2, 0, 0, "a.") gives " Where a.ConstructionCode = 100 And
				// a.SEQNO = 2 And a.GROUPCOUNT = 0".
				strwhere.AppendFormat(" Where {0}ConstructionCode = {1}", strArias, ConstructionCode);
				if (SeqNo != 0)
				{
					strwhere.AppendFormat(" And {0}SEQNO = {1}", strArias, SeqNo);
				}
				if (GroupCount != -1)
				{
					strwhere.AppendFormat(" And {0}GROUPCOUNT = {1}", strArias, GroupCount);
				}
				if (LineCount != 0)
				{
					strwhere.AppendFormat(" And {0}LineCount = {1}", strArias, LineCount);
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
					CommonMotions.GetMethodName(2),
					ex.Message,
					strwhere.ToString());
			}
			return strwhere.ToString();
		}
	}
}
