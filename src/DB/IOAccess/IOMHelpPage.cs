/*
 * Reads and writes HelpPage rows with SQL whose SELECT and INSERT column lists come from the
 * NameColumn enum, so that enum's value order must match the table, the SELECT list and
 * Reader2Struct's indices. CreateSelectSQL builds the SELECT that both SelectAction overloads
 * extend with a raw condition, and each result row goes through Reader2Struct into a HelpPage
 * record. The list InsertAction packs all records into one multi-row INSERT, and the single-record
 * one writes one row; update and delete run on a caller-given condition such as
 * CreatePrimarykeyString's. Exceptions are logged, and the database methods return false.
 */
using System;
using System.Collections;
using System.Text;
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

using System.Collections.Generic;

namespace ProcessManagement.DB.IOAccess
{
	/// <summary>
	/// ヘルプページのＩＯ
	/// </summary>
	public class IOMHelpPage : MySqlProcess
	{
		#region フィールド

		/// <summary>Logger</summary>
		private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// カラム名の一覧を保持した列挙体
		/// アプリケーションでは、これを使ってカラム名を取得します
		/// 値はテーブルのカラムの指定順になっている必要があります
		/// </summary>
		public enum NameColumn : int
		{
			/// <summary>工程番号</summary>
			ProcessNo = 0,
			/// <summary>ヘルプページ番号</summary>
			HelpPageNo,
			/// <summary>ヘルプファイルパス</summary>
			HelpFilePath,
			/// <summary>登録日時</summary>
			EntryDate,
			/// <summary>更新日時</summary>
			UpdateDate,
		}

		#endregion
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IOMHelpPage()
			: base(DBCommon.Instance.DBConnectString)
		{ }

		/// <summary>
		/// SELECT文の作成
		/// </summary>
		/// <returns>SELECT文作成結果</returns>
		private string CreateSelectSQL()
		{
			StringBuilder sb = new StringBuilder();
			try
			{
				sb.Append("SELECT ");

				bool blFirst = true;
				string curName = string.Empty;

				// Enum.GetValues returns the members sorted by value, so the columns come out as
				// ProcessNo, HelpPageNo, HelpFilePath, EntryDate, UpdateDate.
				foreach (object objenum in Enum.GetValues(typeof(NameColumn)))
				{
					curName = objenum.ToString();

					if (blFirst == false)
					{
						sb.Append(",");
					}

					// Only the two timestamps are formatted, to the yyyy/MM/dd HH:mm:ss text that
					// Reader2Struct passes to DateTime.Parse; a new date column would have to be
					// added to this test.
					if (curName.Equals("EntryDate") || curName.Equals("UpdateDate"))
					{
						sb.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", curName);
					}
					else
					{
						sb.AppendFormat(" {0}", curName);
					}

					blFirst = false;
				}

				sb.Append(" FROM HelpPage");

				return sb.ToString();
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
				// On failure the empty string is returned, and SelectAction then runs the
				// condition text on its own.
				return string.Empty;
			}
		}

		/// <summary>
		/// ヘルプページテーブルから指定条件のデータを取得する(パブリックメソッド)
		/// </summary>
		/// <param name="AddSQLString">指定条件</param>
		/// <param name="data">ヘルプページデータ</param>
		/// <param name="bConnect">DB接続/切断</param>
		/// <returns>処理結果  True:成功  False:失敗</returns>
		public bool SelectAction(string AddSQLString, ref List<HelpPage> data, bool bConnect = true)
		{
			StringBuilder sb = new StringBuilder();
			ArrayList altCat = new ArrayList();

			try
			{
				sb.Append(CreateSelectSQL());

				// The condition is appended after FROM HelpPage and needs its own leading space.
				sb.Append(AddSQLString);

				if (!this.ExecuteReader(sb.ToString(), ref altCat, bConnect))
				{
					return false;
				}

				foreach (object[] objwrk in altCat)
				{
					HelpPage wrk = new HelpPage();

					// Rows that fail conversion are still added, since Reader2Struct logs and
					// swallows the error.
					this.Reader2Struct(objwrk, ref wrk);

					data.Add(wrk);
				}

				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb);
				return false;
			}
		}

		/// <summary>
		/// ヘルプページテーブルから指定条件のデータを取得する(パブリックメソッド)
		/// </summary>
		/// <param name="AddSQLString">指定条件</param>
		/// <param name="data">ヘルプページデータ</param>
		/// <param name="bConnect">DB接続/切断</param>
		/// <returns>処理結果  True:成功  False:失敗</returns>
		public bool SelectAction(string AddSQLString, ref HelpPage data, bool bConnect = true)
		{
			StringBuilder sb = new StringBuilder();
			ArrayList altCat = new ArrayList();

			try
			{
				sb.Append(CreateSelectSQL());

				sb.Append(AddSQLString);

				if (!this.ExecuteReader(sb.ToString(), ref altCat, bConnect))
				{
					return false;
				}

				// An empty result is reported as false, the same as a failed query, and data is
				// left unchanged.
				if (altCat.Count == 0)
				{
					return false;
				}

				foreach (object[] objwrk in altCat)
				{
					this.Reader2Struct(objwrk, ref data);
					// The break keeps only the first row.
					break;
				}

				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
				return false;
			}
		}

		/// <summary>
		/// ヘルプページテーブルからデータを挿入する(パブリックメソッド)
		/// </summary>
		/// <param name="data">ヘルプページデータ</param>
		/// <param name="bConnect">DB接続/切断</param>
		/// <returns>処理結果  True:成功  False:失敗</returns>
		public bool InsertAction(List<HelpPage> data, bool bConnect = true)
		{
			StringBuilder sb = new StringBuilder();

			try
			{
				bool blFirst = true;
				sb.Append("INSERT INTO HelpPage");
				sb.Append(" (");
				// The column list names all five enum members, so each value tuple below must
				// supply one value for each, in that order.
				foreach (object objenum in Enum.GetValues(typeof(NameColumn)))
				{
					if (blFirst == false)
					{
						sb.Append(", ");
					}
					sb.Append(objenum.ToString());
					blFirst = false;
				}
				sb.Append(") VALUES");
				bool blColumn = true;
				// All records go into one statement as comma-separated tuples; two records give
				// VALUES (1, 2, 'a', NOW(), NOW()), (3, 4, 'b', NOW(), NOW()).
				foreach(HelpPage wrk in data)
				{
					if(blColumn==true)
					{
						sb.Append(" (");
					}
					else
					{
						sb.Append(", (");
					}
					sb.AppendFormat("  {0}", wrk.ProcessNo);
					sb.AppendFormat(", {0}", wrk.HelpPageNo);
					// A null HelpFilePath is stored as an empty string.
					sb.AppendFormat(", '{0}'", MySqlHelper.EscapeString(wrk.HelpFilePath ?? string.Empty));
					sb.Append(", NOW()");
					sb.Append(", NOW()");
					sb.Append(")");

					blColumn = false;
				}

				// One ExecuteNonQuery call covers the whole list.
				if (!this.ExecuteNonQuery(sb.ToString(), bConnect))
				{
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb);
				return false;
			}
		}

		/// <summary>
		/// ヘルプページテーブルからデータを挿入する(パブリックメソッド)
		/// </summary>
		/// <param name="data">ヘルプページデータ</param>
		/// <param name="bConnect">DB接続/切断</param>
		/// <returns>処理結果  True:成功  False:失敗</returns>
		public bool InsertAction(HelpPage data, bool bConnect = true)
		{
			StringBuilder sb = new StringBuilder();

			try
			{
				sb.Append("INSERT INTO HelpPage");
				sb.Append("(");
				bool blFirst = true;
				foreach (object objenum in Enum.GetValues(typeof(NameColumn)))
				{
					if (blFirst == false)
					{
						sb.Append(", ");
					}
					sb.Append(objenum.ToString());
					blFirst = false;
				}
				sb.Append(") VALUES (");
				sb.AppendFormat("  {0}", data.ProcessNo);
				sb.AppendFormat(", {0}", data.HelpPageNo);
				sb.AppendFormat(", '{0}'", MySqlHelper.EscapeString(data.HelpFilePath ?? string.Empty));
				sb.Append(", NOW()");
				sb.Append(", NOW()");
				sb.Append(")");

				if (!this.ExecuteNonQuery(sb.ToString(), bConnect))
				{
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
				return false;
			}
		}

		/// <summary>
		/// ヘルプページテーブルの指定条件のデータを更新する(パブリックメソッド)
		/// </summary>
		/// <param name="AddSQLString">更新条件</param>
		/// <param name="data">ヘルプページデータ</param>
		/// <param name="bConnect">DB接続/切断</param>
		/// <returns>処理結果  True:成功  False:失敗</returns>
		public bool UpdateAction(string AddSQLString, HelpPage data, bool bConnect = true)
		{
			StringBuilder sb = new StringBuilder();
			try
			{
				sb.Append("UPDATE HelpPage");
				sb.Append(" SET");
				// All three data columns are overwritten, ProcessNo included; EntryDate is kept,
				// and an empty condition updates every row.
				sb.AppendFormat(" ProcessNo = {0}", data.ProcessNo);
				sb.AppendFormat(", HelpPageNo = {0}", data.HelpPageNo);
				sb.AppendFormat(", HelpFilePath = '{0}'", MySqlHelper.EscapeString(data.HelpFilePath ?? string.Empty));
				sb.Append(", UpdateDate = NOW()");
				sb.Append(AddSQLString);
				
				if (!this.ExecuteNonQuery(sb.ToString(), bConnect))
				{
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb);
				return false;
			}
		}

		/// <summary>
		/// ヘルプページテーブルの指定条件のデータを削除する
		/// </summary>
		/// <param name="AddSQLString">削除条件</param>
		/// <param name="bConnect">DB接続/切断</param>
		/// <returns>処理結果  True:成功  False:失敗</returns>
		public bool DeleteAction(string AddSQLString, bool bConnect = true)
		{
			StringBuilder sb = new StringBuilder();

			try
			{
				// This is a physical DELETE; without a condition it empties the table.
				sb.AppendFormat("{0}{1}", "DELETE FROM HelpPage", AddSQLString);

				if (!this.ExecuteNonQuery(sb.ToString(), bConnect))
				{
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb);
				return false;
			}
		}

		/// <summary>
		/// 配列データを構造体データにセットする
		/// </summary>
		/// <param name="objwrk">配列データ</param>
		/// <param name="wrk">ヘルプページデータ</param>
		public void Reader2Struct(object[] objwrk, ref HelpPage wrk)
		{
			try
			{
				// Indices must follow the SELECT order that CreateSelectSQL produces from
				// NameColumn.
				wrk.ProcessNo = Int32.Parse(objwrk[(int)NameColumn.ProcessNo].ToString());
				wrk.HelpPageNo = Int32.Parse(objwrk[(int)NameColumn.HelpPageNo].ToString());
				wrk.HelpFilePath = objwrk[(int)NameColumn.HelpFilePath].ToString();
				wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());
				wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());
			}
			catch (MySqlException ex)
			{
				logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
			catch (Exception ex)
			{
				// Errors are only logged; the record keeps whatever fields were set before the
				// failure.
				logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// From文以降条件作成処理(パブリックメソッド)
		/// </summary>
		/// <param name="ProcessNo">工程番号</param>
		/// <returns>データベースとやり取りする時に使用する文字列</returns>		
		public string CreatePrimarykeyString(int ProcessNo)
		{
			StringBuilder sb = new StringBuilder();
			try
			{
				// For ProcessNo 7 this gives " Where ProcessNo = 7"; HelpPageNo is not part of the
				// condition, so every page of that process matches.
				sb.AppendFormat(" Where ProcessNo = {0}", ProcessNo);
			}
			catch (Exception ex)
			{
				// エラー ログ
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
			}
			// The text is returned even after an exception, holding whatever had been appended.
			return sb.ToString();
		}
	}
}
