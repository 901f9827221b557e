/*
 * Maps the DepositApprovalInfo table to DepositApprovalInfo records with hand-built SQL run
 * through the base class's ExecuteReader and ExecuteNonQuery. Both SelectAction overloads share
 * the column list from CreateSelectSQL and convert rows with Reader2Struct, whose ColumnName
 * indices must follow that list. The list InsertAction calls the single-record InsertAction once
 * per item, while update and delete take a raw condition string, usually from
 * CreatePrimarykeyString, which always tests OrderersDivision and adds a test for each other key
 * given a non-zero or non-empty value. The database methods log exceptions and return false
 * instead of throwing.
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
	/// 預りメンテドメインクラス
	/// </summary>
	public class IODepositApprovalInfo : MySqlProcess
	{
		#region フィールド
		/// <summary>Logger</summary>
		private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// カラム名の一覧を保持した列挙体
		/// アプリケーションでは、これを使ってカラム名を取得します
		/// 値はテーブルのカラムの指定順になっている必要があります
		/// </summary>
		public enum ColumnName : int
		{
			/// <summary>受注区分</summary>
			OrderersDivision = 0,
			/// <summary>受注者コード</summary>
			OrderersCode,
			/// <summary>対象年月</summary>
			TargetDate,
			/// <summary>区分行連番</summary>
			SeqNo,
			/// <summary>一覧行番号</summary>
			LineCount,
			/// <summary>承認履歴番号</summary>
			ApprovalNo,
			/// <summary>承認者</summary>
			ApprovalPerson,
			/// <summary>承認者名</summary>
			ApprovalPersonName,
			/// <summary>承認権限</summary>
			ApprovalAuthority,
			/// <summary>承認日</summary>
			ApprovalDate,
			/// <summary>登録日時</summary>
			EntryDate,
			/// <summary>更新日時</summary>
			UpdateDate,
		}
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
        public IODepositApprovalInfo() : base(DBCommon.Instance.DBConnectString)
		{ }
        
		/// <summary>
		/// 受金登録年月テーブルから指定条件のデータを取得するSQL文の作成
		/// </summary>
		private string CreateSelectSQL()
		{
            // The statement ends at the table name; callers append their own WHERE clause.
            StringBuilder sb = new StringBuilder();

			sb.Append("SELECT");
			sb.Append(" OrderersDivision");
            sb.Append(",OrderersCode");
            sb.Append(",TargetDate");
            sb.Append(",SeqNo");
            sb.Append(",LineCount");
            sb.Append(",ApprovalNo");
            sb.Append(",ApprovalPerson");
            sb.Append(",ApprovalPersonName");
            sb.Append(",ApprovalAuthority");
            // ApprovalDate comes back as date-only text, while EntryDate and UpdateDate keep the
            // time; none of the three is wrapped in ifnull, so a NULL stays NULL in the result.
            sb.Append(",DATE_FORMAT(ApprovalDate, '%Y/%m/%d')");
            sb.Append(",DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sb.Append(",DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
			sb.Append(" FROM DepositApprovalInfo");

			return sb.ToString();
		}

		/// <summary>
		/// 受金登録年月テーブルから指定条件のデータを取得する
		/// </summary>
        /// <param name="AddSQLString">指定条件</param>
        /// <param name="data">受金登録年月データ</param>
        /// <param name="bConnect">DB接続/切断</param>
		/// <returns>処理結果  True:成功  False:失敗</returns>
        public bool SelectAction(string AddSQLString, ref List<DepositApprovalInfo> data, bool bConnect = true)
		{

			StringBuilder sb = new StringBuilder();

			ArrayList alRecords = new ArrayList();
			try
			{
				sb.Append(this.CreateSelectSQL());

				// The condition follows the table name directly and so needs a leading space,
				// which CreatePrimarykeyString's output has.
				sb.Append(AddSQLString);

                if (!this.ExecuteReader(sb.ToString(), ref alRecords, bConnect))
				{
					return false;
				}

				// Each converted row is appended to the caller's list, which is not cleared first.
				foreach (object[] objwrk in alRecords)
				{
                    DepositApprovalInfo wrk = new DepositApprovalInfo();

					// Conversion errors are logged inside Reader2Struct and not rethrown, so the
					// row is still added.
					this.Reader2Struct(objwrk, ref wrk);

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
        /// 受金登録年月テーブルから指定条件のデータを取得する
        /// </summary>
        /// <param name="AddSQLString">指定条件</param>
        /// <param name="data">受金登録年月データ</param>
        /// <param name="bConnect">DB接続/切断</param>
        /// <returns>処理結果  True:成功  False:失敗</returns>
        public bool SelectAction(string AddSQLString, ref DepositApprovalInfo data, bool bConnect = true)
        {

            StringBuilder sb = new StringBuilder();

            ArrayList alRecords = new ArrayList();
            try
            {
                sb.Append(this.CreateSelectSQL());

                sb.Append(AddSQLString);

                if (!this.ExecuteReader(sb.ToString(), ref alRecords, bConnect))
                {
                    return false;
                }

                // False covers both a failed query and an empty result, so the return value alone
                // does not tell them apart.
                if (alRecords.Count == 0)
                {
                    return false;
                }

                // Only the first row is copied into data, in whatever order the condition gives;
                // further rows are ignored.
                this.Reader2Struct((object[])alRecords[0], ref data);

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 受金登録年月テーブルからデータを新規登録する
        /// </summary>
        /// <param name="data">受金登録年月データ</param>
        /// <param name="bConnect">DB接続/切断</param>
        /// <returns>処理結果  True:成功  False:失敗</returns>
        public bool InsertAction(List<DepositApprovalInfo> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // Items are inserted one statement each, in list order; an empty list returns true
                // without touching the database.
                foreach(DepositApprovalInfo wrk in data)
                {
                    // The first failure stops the loop, after the statements for earlier items
                    // have already run.
                    if (!this.InsertAction(wrk, bConnect))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Nothing is appended to sb in this overload, so the SQL part of this log line is
                // empty.
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return false;
            }
        }

		/// <summary>
		/// 受金登録年月テーブルからデータを新規登録する
		/// </summary>
        /// <param name="data">受金登録年月データ</param>
        /// <param name="bConnect">DB接続/切断</param>
		/// <returns>処理結果  True:成功  False:失敗</returns>
        public bool InsertAction(DepositApprovalInfo data, bool bConnect = true)
		{
			StringBuilder sb = new StringBuilder();

			try
			{
				sb.Append("INSERT INTO DepositApprovalInfo");
				// There is no column list, so the order of values below must match the table's
				// columns, which ColumnName also mirrors.
				sb.Append(" VALUES (");
				sb.AppendFormat("  {0}", data.OrderersDivision.ToString());
                sb.AppendFormat(", {0}", data.OrderersCode.ToString());
                // TargetDate is held as a string and written quoted and escaped; SELECT returns it
                // unformatted.
                sb.AppendFormat(", '{0}'", MySqlHelper.EscapeString(data.TargetDate.ToString()));
                sb.AppendFormat(", {0}", data.SeqNo.ToString());
                sb.AppendFormat(", {0}", data.LineCount.ToString());
                sb.AppendFormat(", {0}", data.ApprovalNo.ToString());
                sb.AppendFormat(", {0}", data.ApprovalPerson.ToString());
                // ApprovalPersonName has no null guard; a null value throws here, and the catch
                // returns false before any statement runs.
                sb.AppendFormat(", '{0}'", MySqlHelper.EscapeString(data.ApprovalPersonName.ToString()));
                sb.AppendFormat(", {0}", data.ApprovalAuthority.ToString());
                // The DateTime is written into the SQL in .NET's current-culture text form, and
                // MySQL's DATE_FORMAT turns that into a yyyymmdd string before it is stored.
                sb.AppendFormat(", DATE_FORMAT('{0}','%Y%m%d')", data.ApprovalDate.ToString());
                // Both timestamps take the server time of the insert.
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
				logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
				return false;
			}
		}

        /// <summary>
        /// 受金登録年月テーブルの指定条件のデータを更新する
        /// </summary>
        /// <param name="AddSQLString">更新条件</param>
        /// <param name="data">受金登録年月データ</param>
        /// <param name="bConnect">DB接続/切断</param>
        /// <returns>処理結果  True:成功  False:失敗</returns>
        public bool UpdateAction(string AddSQLString, DepositApprovalInfo data, bool bConnect = true)
		{
			StringBuilder sb = new StringBuilder();
			try
			{
                sb.Append("UPDATE DepositApprovalInfo");
				sb.Append(" SET");
                // All columns, key columns included, are overwritten from data; only EntryDate is
                // kept.
                sb.AppendFormat(" OrderersDivision = {0}", data.OrderersDivision.ToString());
                sb.AppendFormat(",OrderersCode = {0}", data.OrderersCode.ToString());
                sb.AppendFormat(",TargetDate = '{0}'", MySqlHelper.EscapeString(data.TargetDate.ToString()));
                sb.AppendFormat(",SeqNo = {0}", data.SeqNo.ToString());
                sb.AppendFormat(",LineCount = {0}", data.LineCount.ToString());
                sb.AppendFormat(",ApprovalNo = {0}", data.ApprovalNo.ToString());
                sb.AppendFormat(",ApprovalPerson = {0}", data.ApprovalPerson.ToString());
                sb.AppendFormat(",ApprovalPersonName = '{0}'", MySqlHelper.EscapeString(data.ApprovalPersonName.ToString()));
                sb.AppendFormat(",ApprovalAuthority = {0}", data.ApprovalAuthority.ToString());
                sb.AppendFormat(",ApprovalDate = DATE_FORMAT('{0}','%Y%m%d')", data.ApprovalDate.ToString());
                sb.Append(", UpdateDate = NOW()");
                // An empty condition updates every row.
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
        /// 受金登録年月テーブルの指定条件のデータを削除する
        /// </summary>
        /// <param name="AddSQLString">削除条件</param>
        /// <param name="bConnect">DB接続/切断</param>
        /// <returns>処理結果  True:成功  False:失敗</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
		{
			StringBuilder sb = new StringBuilder();

			try
			{
				// This is a physical DELETE; an empty condition removes every row of the table.
				sb.AppendFormat("{0}{1}", "DELETE FROM DepositApprovalInfo", AddSQLString);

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
        /// <param name="wrk">受金登録年月データ</param>
        public void Reader2Struct(object[] objwrk, ref DepositApprovalInfo wrk)
		{
			try
			{
                // Indices come from ColumnName, which must follow CreateSelectSQL's column order.
                wrk.OrderersDivision = Int32.Parse(objwrk[(int)ColumnName.OrderersDivision].ToString());
                wrk.OrderersCode = Int32.Parse(objwrk[(int)ColumnName.OrderersCode].ToString());
                wrk.TargetDate = objwrk[(int)ColumnName.TargetDate].ToString();
                wrk.SeqNo = Int32.Parse(objwrk[(int)ColumnName.SeqNo].ToString());
                wrk.LineCount = Int32.Parse(objwrk[(int)ColumnName.LineCount].ToString());
                wrk.ApprovalNo = Int32.Parse(objwrk[(int)ColumnName.ApprovalNo].ToString());
                wrk.ApprovalPerson = Int32.Parse(objwrk[(int)ColumnName.ApprovalPerson].ToString());
                wrk.ApprovalPersonName = objwrk[(int)ColumnName.ApprovalPersonName].ToString();
                wrk.ApprovalAuthority = Int32.Parse(objwrk[(int)ColumnName.ApprovalAuthority].ToString());
                // This parses the yyyy/MM/dd text produced by CreateSelectSQL. A NULL ApprovalDate
                // leaves this field at its default.
                if (!string.IsNullOrEmpty(Convert.ToString(objwrk[(int)ColumnName.ApprovalDate])))
                {
                    wrk.ApprovalDate = DateTime.Parse(objwrk[(int)ColumnName.ApprovalDate].ToString());
                }
                // EntryDate and UpdateDate are parsed without an empty check; a failure here is
                // caught below after the earlier fields have been set.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)ColumnName.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)ColumnName.UpdateDate].ToString());
			}
			catch (MySqlException ex)
			{
				logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
			}
			catch (Exception ex)
			{
				// The error is only logged, so callers get a partly filled record with no signal.
				logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

		/// <summary>
		/// From文以降条件作成処理
		/// </summary>
        /// <param name="OrderersDivision">受注区分</param>
        /// <param name="OrderersCode">受注者コード</param>
        /// <param name="TargetDate">対象年月</param>
        /// <param name="SeqNo">区分行連番</param>
        /// <param name="LineCount">一覧行番号</param>
        /// <param name="ApprovalNo">承認履歴番号</param>
        /// <returns>データベースとやり取りする時に使用する文字列</returns>	
        public string CreatePrimarykeyString(int OrderersDivision, 
            int OrderersCode = 0, 
            string TargetDate = "", 
            int SeqNo = 0,
            int LineCount = 0,
            int ApprovalNo = 0)
		{
			StringBuilder sb = new StringBuilder();
			try
			{
                // The division is always part of the condition; the other keys are added only when
                // given.
                sb.AppendFormat(" Where OrderersDivision = {0}", OrderersDivision.ToString());
                // Zero and the empty string mean "not given", so a key whose real value is 0
                // cannot be filtered on here; for example (1, 25) yields " Where OrderersDivision
                // = 1 And OrderersCode = 25".
                if (OrderersCode != 0)
                {
                    sb.AppendFormat(" And OrderersCode = {0}", OrderersCode.ToString());
                }
                // A null TargetDate throws here. The exception is caught, and the method returns
                // a condition that matches no row.
                if (!TargetDate.Equals(""))
                {
                    sb.AppendFormat(" And TargetDate = '{0}'", MySqlHelper.EscapeString(TargetDate));
                }
                if (SeqNo != 0)
                {
                    sb.AppendFormat(" And SeqNo = {0}", SeqNo.ToString());
                }
                if (LineCount != 0)
                {
                    sb.AppendFormat(" And LineCount = {0}", LineCount.ToString());
                }
                if (ApprovalNo != 0)
                {
                    sb.AppendFormat(" And ApprovalNo = {0}", ApprovalNo.ToString());
                }
				
				return sb.ToString();
			}
			catch (Exception ex)
			{
				// エラー ログ
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
				// With SelectAction this yields no records, and with UpdateAction or DeleteAction
				// it changes nothing, rather than leaving the statement without a condition.
				return " Where 1 = 0";
			}
		}
    }
}
