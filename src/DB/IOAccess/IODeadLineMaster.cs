/*
 * Reads and writes rows of the DeadLineMaster table with SQL text built by hand and run through
 * the base class's ExecuteReader and ExecuteNonQuery. SelectAction selects the columns in
 * NameColumn order and hands each returned row to Reader2Struct, which maps array positions to
 * record fields by that enum. Inserts and updates write literal values with NOW() for the
 * timestamps, and deletion marks rows with DeleteFlg = 1 instead of removing them. Conditions come
 * in as raw text appended after the table clause, usually made by CreatePrimarykeyString, and the
 * database methods log exceptions and return false instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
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
	/// 納品締め日マスタＩＯ
	/// </summary>
	public class IODeadLineMaster : MySqlProcess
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
			/// <summary>労務費区分</summary>
			LabourKind = 0,
			/// <summary>納品締め日</summary>
			DeadLine,
			/// <summary>支払日</summary>
			PayDay,
			/// <summary>備考</summary>
			Note,
			/// <summary>削除フラグ</summary>
			DeleteFlg,
			/// <summary>登録日時</summary>
			EntryDate,
			/// <summary>更新日時</summary>
			UpdateDate,
		}

		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IODeadLineMaster()
			: base(DBCommon.Instance.DBConnectString)
		{ }

		/// <summary>
		/// 納品締め日マスタテーブルから指定条件のデータを取得する
		/// </summary>
		/// <param name="AddSQLString">指定条件</param>
		/// <param name="data">納品締め日マスタデータ</param>
		/// <param name="bConnect">DB接続/切断</param>
		/// <returns>処理結果  True:成功  False:失敗</returns>
		public bool SelectAction(string AddSQLString, ref List<DeadLineMaster> data, bool bConnect = true)
		{

            // The builder is declared before the try so the catch can log the statement as far as
            // it got.
            StringBuilder sb = new StringBuilder();
			// ExecuteReader fills this list with one object array per row, in the order of the
			// SELECT list below.
			ArrayList altCat = new ArrayList();
			try
			{
                // Columns are selected in NameColumn order, because Reader2Struct reads each value
                // by that enum's position; adding or moving a column here means changing the enum
                // as well.
                sb.Append("SELECT");
                sb.Append(" LabourKind");
                sb.Append(", DeadLine");
                sb.Append(", PayDay");
                sb.Append(", Note");
                sb.Append(", DeleteFlg");
                // A NULL EntryDate (and UpdateDate on the next line) is replaced by the current
                // local time, formatted by .NET's current culture when the SQL is built, so
                // Reader2Struct's DateTime.Parse still gets text; stored values come back as
                // yyyy/MM/dd HH:mm:ss.
                sb.Append(string.Format(", ifnull(DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s'),'{0}')", DateTime.Now));
                sb.Append(string.Format(", ifnull(DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s'),'{0}')", DateTime.Now));
                sb.Append(" FROM DeadLineMaster");
                // The condition is appended as is, so it must begin with a space, as
                // CreatePrimarykeyString's output does; an empty string selects every row, flagged
                // ones included.
                sb.Append(AddSQLString);

                if (!this.ExecuteReader(sb.ToString(), ref altCat, bConnect))
                {
                    // On a failed query the caller's list is left as it was.
                    return false;
                }

                foreach (object[] objwrk in altCat)
                {
                    DeadLineMaster wrk = new DeadLineMaster();

                    // Reader2Struct logs and swallows conversion errors, so a row that fails to
                    // convert is still added with only the fields set before the failure.
                    this.Reader2Struct(objwrk, ref wrk);

					// Rows are appended to whatever the caller's list already held.
					data.Add(wrk);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return false;
            }
		}

		/// <summary>
		/// 納品締め日マスタテーブルからデータを新規登録する
		/// </summary>
		/// <param name="data">納品締め日マスタデータ</param>
		/// <param name="bConnect">DB接続/切断</param>
		/// <returns>処理結果  True:成功  False:失敗</returns>
		public bool InsertAction(List<DeadLineMaster> data, bool bConnect = true)
		{
			StringBuilder sb = new StringBuilder();

			try
			{
				// Each item gets its own statement; an empty list runs nothing and returns true.
				foreach(DeadLineMaster wrk in data)
                {
                    sb.Clear();
                    sb.Append("INSERT INTO DeadLineMaster");
                    // No column list is given, so the values must follow the table's column order,
                    // the same order NameColumn mirrors.
                    sb.Append(" VALUES (");
                    sb.AppendFormat("  {0}", wrk.LabourKind.ToString());
                    sb.AppendFormat(", {0}", wrk.DeadLine.ToString());
                    sb.AppendFormat(", {0}", wrk.PayDay.ToString());
                    // A null Note is stored as an empty string, as in UpdateAction.
                    sb.AppendFormat(", '{0}'", MySqlHelper.EscapeString(wrk.Note ?? string.Empty));
                    sb.AppendFormat(", {0}", wrk.DeleteFlg.ToString());
                    // EntryDate and UpdateDate both take the server time of the insert.
                    sb.Append(", NOW()");
                    sb.Append(", NOW()");
                    sb.Append(")");

                    if (!this.ExecuteNonQuery(sb.ToString(), bConnect))
                    {
                        // The loop stops at the first failed statement, after the statements for
                        // earlier items have already run.
                        return false;
                    }
                }

				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
				return false;
			}
        }

		/// <summary>
		/// 納品締め日マスタテーブルの指定条件のデータを更新する
		/// </summary>
		/// <param name="AddSQLString">更新条件</param>
		/// <param name="data">納品締め日マスタデータ</param>
		/// <param name="bConnect">DB接続/切断</param>
		/// <returns>処理結果  True:成功  False:失敗</returns>
		public bool UpdateAction(string AddSQLString, DeadLineMaster data, bool bConnect = true)
		{
			StringBuilder sb = new StringBuilder();
			try
			{
				sb.Append("UPDATE DeadLineMaster");
				sb.Append(" SET");
                // Every data column is overwritten from data, LabourKind included, while EntryDate
                // is left untouched.
                sb.AppendFormat(" LabourKind = {0}", data.LabourKind.ToString());
                sb.AppendFormat(",DeadLine = {0}", data.DeadLine.ToString());
                sb.AppendFormat(",PayDay = {0}", data.PayDay.ToString());
                sb.AppendFormat(",Note = '{0}'", MySqlHelper.EscapeString(data.Note ?? string.Empty));
                sb.AppendFormat(",DeleteFlg = {0}", data.DeleteFlg.ToString());
                sb.Append(", UpdateDate = NOW()");
                // Without a condition this updates every row of the table.
                sb.Append(AddSQLString);

				if (!this.ExecuteNonQuery(sb.ToString(), bConnect))
				{
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
				return false;
			}
		}

		/// <summary>
		/// 納品締め日マスタテーブルの指定条件のデータを削除する
		/// </summary>
		/// <param name="AddSQLString">削除条件</param>
		/// <param name="bConnect">DB接続/切断</param>
		/// <returns>処理結果  True:成功  False:失敗</returns>
		public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // Rows stay in the table with DeleteFlg = 1, and SelectAction still returns them
                // unless the condition filters on DeleteFlg.
                sb.Append("Update DeadLineMaster Set DeleteFlg = 1");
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
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return false;
            }
        }

		/// <summary>
		/// 配列データを構造体データにセットする
		/// </summary>
		/// <param name="objwrk">配列データ</param>
		/// <param name="wrk">納品締め日マスタデータ</param>
		public void Reader2Struct(object[] objwrk, ref DeadLineMaster wrk)
		{
			try
			{
                // Indices come from NameColumn, which must match the SELECT order; numeric values
                // pass through text before Int32.Parse.
                wrk.LabourKind = Int32.Parse(objwrk[(int)NameColumn.LabourKind].ToString());
				wrk.DeadLine = Int32.Parse(objwrk[(int)NameColumn.DeadLine].ToString());
				wrk.PayDay = Int32.Parse(objwrk[(int)NameColumn.PayDay].ToString());
				wrk.Note = objwrk[(int)NameColumn.Note].ToString();
				wrk.DeleteFlg = Int32.Parse(objwrk[(int)NameColumn.DeleteFlg].ToString());
				wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());
				wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());
			}
			catch (MySqlException ex)
			{
				logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
			catch (Exception ex)
			{
				// Errors are only logged, so the caller cannot tell a partly filled record from a
				// complete one.
				logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// From文以降条件作成処理
		/// </summary>
		/// <param name="LabourKind">労務費区分</param>
		/// <returns>データベースとやり取りする時に使用する文字列</returns>	
		public string CreatePrimarykeyString(int LabourKind)
		{
			StringBuilder sb = new StringBuilder();
			try
			{
                // With LabourKind 3 the result is " Where LabourKind = 3", with the leading space
                // that lets it follow the FROM or SET part directly.
                sb.AppendFormat(" Where LabourKind = {0}", LabourKind);
                return sb.ToString();
			}
			catch (Exception ex)
			{
				// エラー ログ
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
				return string.Empty;
			}
		}
	}
}
