/*
 * Reads and writes rows of DepartmentMaster through SQL text built here and run by the reader and
 * non-query helpers inherited from MySqlProcess. CreateSelectSQL supplies the shared SELECT. The
 * NameColumn enum gives both the row indices that Reader2Struct reads and the INSERT column list,
 * and CreatePrimarykeyString produces the " Where ..." text that select, update and delete calls
 * append after the table name. A department can be removed outright with DeleteAction, or marked
 * as ended with LogicalDeleteAction, which reads the row, stamps CompDate and DeleteFlg, and
 * writes it back through UpdateAction. Failures are logged and reported as false or zero rather
 * than thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using MySql.Data.MySqlClient;

namespace ProcessManagement.DB.IOAccess
{
    public class IOMDepartment : MySqlProcess
    {
        public IOMDepartment()
            : base(DBCommon.Instance.DBConnectString){

		}

        /// <summary>
        /// Member order must match CreateSelectSQL's column order, because Reader2Struct indexes
        /// rows by it, and member names are written verbatim as the INSERT column list; change all
        /// three together.
        /// </summary>
        public enum NameColumn : int
        {
            DepartmentCode,                   //　　部課コード
            DisplayOrder,                     //　　表示順序
            DepartmentString,                 //　　部課名
            ActionScheduleFlg,                //　　工程予定表使用フラグ
            StaffAssignFlg,                   //　　技術者割当表使用フラグ
            StartDate,                        //　　開始日付
            CompDate,                         //　　終了日付
            DeleteFlg,                        //　　削除フラグ
            EntryDate,                        //　　作成日
            UpdateDate,                       //　　更新日
        }

		/// <summary>
		/// 基本のSelect文を作成する
		/// </summary>
		/// <returns>Select文の作成結果</returns>
		private string CreateSelectSQL()
		{
			StringBuilder SqlString = new StringBuilder();

			SqlString.Append("SELECT");
            SqlString.Append(" DepartmentCode");
            SqlString.Append(",DisplayOrder");
            SqlString.Append(",DepartmentString");
            SqlString.Append(",ActionScheduleFlg");
            SqlString.Append(",StaffAssignFlg");
            SqlString.Append(",StartDate");
            SqlString.Append(",CompDate");
            SqlString.Append(",DeleteFlg");
            SqlString.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            SqlString.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            SqlString.Append(" FROM DepartmentMaster");

			return SqlString.ToString();
		}

        /// <summary>
        /// 部課情報取得アクション
        /// <param name="AddSQLString">追加抽出条件文字列</param>
        /// <param name="data">取得部課情報(出力)</param>
        /// <param name="bConnect">接続状態</param>
        /// <returns>true:成功 false:失敗</returns>
        /// </summary>
		public bool SelectAction(string AddSQLString, ref DepartmentMaster data, bool bConnect = true)
		{
			StringBuilder SqlString = new StringBuilder();
			ArrayList wkReader = new ArrayList();

			try
			{
				// The filter is appended with no separator, so it must begin with a space, as
				// CreatePrimarykeyString's output does.
				SqlString.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

				if (!ExecuteReader(SqlString.ToString(), ref wkReader, bConnect))
				{
					return false;
				}

				// No matching row returns false, the same as a failed query, so callers cannot
				// tell the two apart from the result alone. When several rows match, only the
				// first is used.
				if (wkReader.Count == 0)
				{
					return false;
				}

				object[] objwrk = (object[])wkReader[0];
				Reader2Struct(objwrk, ref data);
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SqlString);
				return false;
			}
		}

        /// <summary>
        /// 部課情報取得アクション
        /// <param name="AddSQLString">追加抽出条件文字列</param>
        /// <param name="data">取得部課情報(出力)</param>
        /// <param name="bConnect">接続状態</param>
        /// <returns>true:成功 false:失敗</returns>
        /// </summary>
		public bool SelectAction(string AddSQLString, ref List<DepartmentMaster> data, bool bConnect = true)
		{
			StringBuilder SqlString = new StringBuilder();
			ArrayList wkReader = new ArrayList();

			try
			{
				SqlString.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);
				
				if (!ExecuteReader(SqlString.ToString(), ref wkReader, bConnect))
				{
					return false;
				}

				// Rows are appended to data, which is not cleared, so existing items stay ahead of
				// the new ones.
				foreach (object[] objwrk in wkReader)
				{
					DepartmentMaster wkdata = new DepartmentMaster();
					Reader2Struct(objwrk, ref wkdata);
					data.Add(wkdata);
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SqlString);
				return false;
			}
		}

        /// <summary>
        /// 部課情報挿入アクション
        /// <param name="data">挿入部課情報</param>
        /// <param name="bConnect">接続状態</param>
        /// <returns>true:成功 false:失敗</returns>
        /// </summary>
		public bool InsertAction(List<DepartmentMaster> data, bool bConnect = true)
		{
			StringBuilder SqlString = new StringBuilder();

			try
			{
				bool bFirst = true;
				SqlString.Append("INSERT INTO DepartmentMaster");
				SqlString.Append(" (");
				foreach (NameColumn MyEnum in Enum.GetValues(typeof(NameColumn)))
				{
					if (!bFirst)
					{
						SqlString.Append(", ");
					}
					SqlString.Append(MyEnum.ToString());
					bFirst = false;
				}
				SqlString.Append(") VALUES");

				bool bFirstVariable = true;
				// All items go into one multi-row INSERT, so data must hold at least one item for
				// a value group to follow VALUES.
				foreach (DepartmentMaster objwrk in data)
				{
					if (bFirstVariable)
                    {
                        SqlString.Append(" (");
                    }else{
                        SqlString.Append(", (");
                    }

					SqlString.AppendFormat("  {0}", objwrk.DepartmentCode.ToString());
					SqlString.AppendFormat(", {0}", objwrk.DisplayOrder.ToString());
					// DepartmentString is read with ToString, so it must not be null here; a null
					// throws, and the catch returns false.
					SqlString.AppendFormat(",'{0}'", MySqlHelper.EscapeString(objwrk.DepartmentString.ToString()));
					SqlString.AppendFormat(", {0}", objwrk.ActionScheduleFlg.ToString());
					SqlString.AppendFormat(", {0}", objwrk.StaffAssignFlg.ToString());
					// StartDate and CompDate use their default culture ToString inside DATE(), so
					// that text must be a form MySQL's DATE() accepts. EntryDate and UpdateDate
					// below must match the year/month/day hour:minute:second STR_TO_DATE pattern.
					SqlString.AppendFormat(", DATE('{0}')", objwrk.StartDate);
					SqlString.AppendFormat(", DATE('{0}')", objwrk.CompDate);
					SqlString.AppendFormat(", {0}", objwrk.DeleteFlg.ToString());
                    SqlString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", objwrk.EntryDate);
                    SqlString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", objwrk.UpdateDate);

					SqlString.Append(")");

					bFirstVariable = false;
				}

				if (!ExecuteNonQuery(SqlString.ToString(), bConnect))
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SqlString);
				return false;
			}
		}

        /// <summary>
        /// 部課情報更新アクション
        /// <param name="AddSQLString">追加抽出条件文字列</param>
        /// <param name="data">更新部課情報</param>
        /// <param name="bConnect">接続状態</param>
        /// <returns>true:成功 false:失敗</returns>
        /// </summary>
		public bool UpdateAction(string AddSQLString, DepartmentMaster data, bool bConnect = true)
		{
			StringBuilder SqlString = new StringBuilder();

			try
			{
				SqlString.Append("UPDATE DepartmentMaster");
				SqlString.Append(" SET");
                // Every column except EntryDate is overwritten from data, including the code
                // itself, so data should be filled completely, for example by SelectAction, before
                // this call.
                SqlString.AppendFormat(" DepartmentCode = {0}", data.DepartmentCode);
                SqlString.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder);
                SqlString.AppendFormat(",DepartmentString = '{0}'", MySqlHelper.EscapeString(data.DepartmentString ?? string.Empty));
                SqlString.AppendFormat(",ActionScheduleFlg = {0}", data.ActionScheduleFlg);
                SqlString.AppendFormat(",StaffAssignFlg = {0}", data.StaffAssignFlg);
                SqlString.AppendFormat(",StartDate = DATE('{0}')", data.StartDate);
                SqlString.AppendFormat(",CompDate = DATE('{0}')", data.CompDate);
                SqlString.AppendFormat(",DeleteFlg = {0}", data.DeleteFlg);
				// UpdateDate comes from the server clock, not from data.
				SqlString.Append(", UpdateDate = NOW()");
				// The filter acts as the WHERE clause, so an empty string updates every row.
				SqlString.Append(AddSQLString);
				
				if (!ExecuteNonQuery(SqlString.ToString(), bConnect))
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SqlString);
				return false;
			}
		}
		
        /// <summary>
        /// 部課情報削除アクション
        /// <param name="AddSQLString">追加抽出条件文字列</param>
        /// <param name="bConnect">接続状態</param>
        /// <returns>true:成功 false:失敗</returns>
        /// </summary>
		public bool DeleteAction(string AddSQLString, bool bConnect = true)
		{
			StringBuilder SqlString = new StringBuilder();
		
			try
			{
                // Physically removes the matched rows, and an empty filter removes all of them;
                // LogicalDeleteAction keeps the row instead.
                SqlString.AppendFormat("{0}{1}", "DELETE FROM DepartmentMaster", AddSQLString);

				if (!ExecuteNonQuery(SqlString.ToString(), bConnect))
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SqlString);
				return false;
			}
		}

        /// <summary>
        /// 論理削除アクション
        /// <param name="DepartmentCode">削除した項目にある部課コード</param>
        /// <param name="bConnect">接続状態</param>
        /// <returns>true:成功 false:失敗</returns>
        /// </summary>
		public bool LogicalDeleteAction(int DepartmentCode, bool bConnect = true)
		{
			// Built once and used both to find the row and to restrict the update to that same
			// row.
			string PrimaryKeyString = CreatePrimarykeyString(DepartmentCode);
			try
			{
                List<DepartmentMaster> data = new List<DepartmentMaster>();

                // 検索処理を発行
                if (SelectAction(PrimaryKeyString, ref data, bConnect))
				{
					// レコードが無いときは処理を終了する
					if (data.Count == 0)
					{
						// A department that does not exist is treated as already done and reported
						// as success.
						return true;
					}

                    // 終了日を現在日時に更新する
                    data[0].CompDate = DateTime.Now;
					// The row stays in the table. DeleteFlg set to 1 and a CompDate of now mark it
					// as ended, and UpdateAction writes back every other field as it was read.
					data[0].DeleteFlg = 1;

					// 検索した項目に更新処理を発行する
					if (!UpdateAction(PrimaryKeyString, data[0], bConnect))
					{
						// ロールバックを行う
						rollback();
						// rollback, inherited from MySqlProcess, is called before the failure is
						// reported.
						return false;
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, PrimaryKeyString);
				return false;
			}
		}
		
		
        /// <summary>
        /// 部課情報項目更新アクション
        /// <param name="DepCode">更新した項目にある部課コード</param>
        /// <param name="FeildNo">項目番号</param>
        /// <param name="value">挿入する内容</param>
        /// <param name="bConnect">接続状態</param>
        /// <returns>true:成功 false:失敗</returns>
        /// </summary>
		public bool UpdateFeild(int DepCode, int FeildNo, object value,bool bConnect = true)
		{
			StringBuilder SqlString = new StringBuilder();

			try
			{
				SqlString.Append("UPDATE DepartmentMaster");
				SqlString.Append(" SET");

                // FeildNo follows NameColumn positions 0 to 7, so EntryDate and UpdateDate cannot
                // be set this way. Each case casts value to that column's type; passing a string
                // for FeildNo 1, for example, throws InvalidCastException, which the catch logs
                // and turns into false.
                switch( FeildNo )
                {
                    case 0: SqlString.AppendFormat(" DepartmentCode = {0}", ((int)value).ToString()); break;
                    case 1: SqlString.AppendFormat(" DisplayOrder = {0}", ((int)value).ToString()); break;
                    case 2: SqlString.AppendFormat(" DepartmentString = '{0}'", MySqlHelper.EscapeString(value.ToString())); break;
                    case 3: SqlString.AppendFormat(" ActionScheduleFlg = {0}", ((int)value).ToString()); break;
                    case 4: SqlString.AppendFormat(" StaffAssignFlg = {0}", ((int)value).ToString()); break;
                    // ToShortDateString follows the current culture, which must produce
                    // year/month/day with slashes to match the '%Y/%m/%d' pattern.
                    case 5: SqlString.AppendFormat(" StartDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString()); break;
                    case 6: SqlString.AppendFormat(" CompDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString()); break;
                    case 7: SqlString.AppendFormat(" DeleteFlg = {0}", ((int)value).ToString()); break;
                    default: break;
                }
				SqlString.Append(", UpdateDate = NOW()");
				// For example, DepCode 5, FeildNo 7 and value 1 build "UPDATE DepartmentMaster SET
				// DeleteFlg = 1, UpdateDate = NOW() Where DepartmentCode = 5".
				SqlString.Append(CreatePrimarykeyString(DepCode));

				if (!ExecuteNonQuery(SqlString.ToString(), bConnect))
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SqlString);
				return false;
			}
		}



        /// <summary>
        /// 構造体変換処理
        /// </summary>
        /// <param name="objwrk">構造体項目の配列</param>
        /// <param name="wrk">部課情報</param>
		public void Reader2Struct(object[] objwrk, ref DepartmentMaster wrk)
		{
			try
			{
                // The mapping relies on CreateSelectSQL's column order. Errors are logged and
                // swallowed, so when a value is bad, the fields before it are set and the rest
                // keep whatever wrk already held.
                wrk.DepartmentCode = int.Parse(objwrk[(int)NameColumn.DepartmentCode].ToString());
                wrk.DisplayOrder = int.Parse(objwrk[(int)NameColumn.DisplayOrder].ToString());
                wrk.DepartmentString = objwrk[(int)NameColumn.DepartmentString].ToString();
                wrk.ActionScheduleFlg = int.Parse(objwrk[(int)NameColumn.ActionScheduleFlg].ToString());
                wrk.StaffAssignFlg = int.Parse(objwrk[(int)NameColumn.StaffAssignFlg].ToString());
                wrk.StartDate = DateTime.Parse(objwrk[(int)NameColumn.StartDate].ToString());
                // Empty text for CompDate becomes DateTime.MinValue, the same value ClearStruct
                // uses for a department with no end date.
                wrk.CompDate = objwrk[(int)NameColumn.CompDate].ToString().Length == 0 ? DateTime.MinValue : DateTime.Parse(objwrk[(int)NameColumn.CompDate].ToString());
                wrk.DeleteFlg = int.Parse(objwrk[(int)NameColumn.DeleteFlg].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());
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


        /// <summary>
        /// 構造体初期化処理
        /// <param name="wrk">部課情報</param>
        /// </summary>
		public void ClearStruct(ref DepartmentMaster wrk)
		{
			try
			{
                // Resets to the values for a new department: zero for the code, order and flags,
                // an empty name, the current time for StartDate and both audit dates, and MinValue
                // for CompDate.
                wrk.DepartmentCode = 0;
                wrk.DisplayOrder = 0;
                wrk.DepartmentString = string.Empty;
                wrk.ActionScheduleFlg = 0;
                wrk.StaffAssignFlg = 0;
                wrk.StartDate = DateTime.Now;
                wrk.CompDate = DateTime.MinValue;
                wrk.DeleteFlg = 0;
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


		/// <summary>
		/// 部課コードの最大値を取得処理
		/// </summary>
        /// <param name="AddSQLString">追加抽出条件文字列</param>
        /// <param name="bConnect">接続状態</param>
        /// <returns>部課コードの最大値</returns>
		public int SelectMaxDepartmentCount(string AddSQLString, bool bConnect = true)
		{
			StringBuilder SqlString = new StringBuilder();
			ArrayList wkReader = new ArrayList();
			int intcount = 0;

			try
			{
				// IFNULL maps the NULL that MAX returns over no rows to 0. Codes 2, 5 and 9 give
				// 9, an empty table gives 0, and a failed query also returns 0.
				SqlString.AppendFormat("SELECT IFNULL(MAX(DepartmentCode), 0) FROM DepartmentMaster{0}", AddSQLString);

				if (!ExecuteReader(SqlString.ToString(), ref wkReader, bConnect))
				{
					return intcount;
				}

				// データ件数を取得
				foreach (object[] objwrk in wkReader)
				{
					// The query yields a single row, and the loop keeps the value from the last
					// row read.
					if (objwrk[0].ToString().Equals(""))
					{
						intcount = 0;
					} else {
						intcount = int.Parse(objwrk[0].ToString());
					}
				}

				return intcount;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SqlString);
			}

			return intcount;
		}


		/// <summary>
		/// プライマリキー文字列を作成
        /// <param name="DepartmentCode">部課コード</param>
        /// <returns>検索文字列</returns>
		/// </summary>
		public string CreatePrimarykeyString(int DepartmentCode)
		{
			StringBuilder SqlString = new StringBuilder();
			try
			{
				// The leading space lets the result follow a table name directly; for example,
				// code 5 gives " Where DepartmentCode = 5", which UpdateFeild and
				// LogicalDeleteAction rely on.
				SqlString.AppendFormat(" Where DepartmentCode = {0}", DepartmentCode);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SqlString);
			}
			return SqlString.ToString();
		}

        /// <summary>
        /// A static logger named after this class, shared by all instances.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

	}
}
