/*
 * Reads and writes rows of the BusinessTypeMaster table by building SQL text and passing it to the
 * reader and non-query helpers inherited from MySqlProcess, which is opened on the shared
 * connection string. The NameColumn enum ties the pieces together. Its member order must match the
 * SELECT column order, because Reader2Struct indexes each row by it, and InsertAction writes its
 * member names as the column list. Callers pass filter text, such as the " Where ..." string from
 * CreatePrimarykeyString, which every statement appends directly after the table name. Each method
 * logs failures and returns false, zero or an unchanged struct instead of throwing.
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
	public class IOMBusinessType : MySqlProcess
	{
		public IOMBusinessType()
			: base(DBCommon.Instance.DBConnectString){
		}

        /// <summary>
        /// Member positions are row indices and member names are column names, so reordering or
        /// renaming a member changes both the read mapping and the INSERT column list.
        /// </summary>
        public enum NameColumn : int
        {
            BusinessTypeCode,                 // 事業区分コード
            DisplayOrder,                     // 表示順序
            BusinessTypeName,                 // 事業区分名
            ENTRYDATE,
            UPDATEDATE,
        }


        /// <summary>
        ///  事業区分情報取得アクション
        ///  <param name="AddSQLString">追加抽出条件文字列</param>
        ///  <param name="data">事業区分情報</param>
        ///  <param name="bConnect">DB接続状態</param>
        /// </summary>
        public bool SelectAction(string AddSQLString, ref List<BusinessTypeMaster> data, bool bConnect = true)
		{
			StringBuilder SqlString = new StringBuilder();
			ArrayList wkReader = new ArrayList();

			try
			{
				SqlString.Append("SELECT");
                SqlString.Append(" BusinessTypeCode, DisplayOrder, BusinessTypeName");
                SqlString.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
                SqlString.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
				SqlString.Append(" FROM BusinessTypeMaster");
				// AddSQLString is appended with no separator, so it must begin with a space, as
				// CreatePrimarykeyString's output does; an empty string selects every row.
				SqlString.Append(AddSQLString);
				
				if (!ExecuteReader(SqlString.ToString(), ref wkReader, bConnect))
				{
					return false;
				}

				// Each row arrives as an object array in SELECT order. New items are appended to
				// data, which is never cleared, so entries the caller already holds stay in front.
				foreach (object[] objwrk in wkReader)
				{
                    BusinessTypeMaster wkData = new BusinessTypeMaster();
                    // Reader2Struct logs and swallows parse errors, so a row whose values fail to
                    // parse is still added, with the fields after the failing one left at their
                    // defaults.
                    Reader2Struct(objwrk, ref wkData);
                    data.Add(wkData);
				}
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName( 2), ex.Message, SqlString);
				return false;
			}
		}

        /// <summary>
        ///  事業区分情報挿入アクション
        ///  <param name="data">事業区分情報</param>
        ///  <param name="bConnect">DB接続状態</param>
        /// </summary>
        public bool InsertAction(List<BusinessTypeMaster> data, bool bConnect = true)
		{
			StringBuilder SqlString = new StringBuilder();

			try
			{
				bool bFirst = true;
				SqlString.Append("INSERT INTO BusinessTypeMaster");
				SqlString.Append(" (");
				// Produces the column list from the enum: "(BusinessTypeCode, DisplayOrder,
				// BusinessTypeName, ENTRYDATE, UPDATEDATE)".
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
				// Builds one value group per item into a single multi-row INSERT, so data needs at
				// least one item for a value group to follow VALUES; the whole list is sent as one
				// statement.
				foreach (BusinessTypeMaster objwrk in data)
				{
					if (bFirstVariable)
                    {
                        SqlString.Append(" (");
                    }else{
                        SqlString.Append(", (");
                    }
                    SqlString.AppendFormat("  {0}", objwrk.BusinessTypeCode.ToString());
                    SqlString.AppendFormat(", {0}", objwrk.DisplayOrder.ToString());
                    // A null name is stored as an empty string; EscapeString escapes quote and
                    // backslash characters inside the quoted literal.
                    SqlString.AppendFormat(", '{0}'", MySqlHelper.EscapeString(objwrk.BusinessTypeName ?? string.Empty));
                    // The DateTime is formatted with its default ToString, so the current
                    // culture's general format must read as year/month/day hour:minute:second for
                    // STR_TO_DATE to parse it.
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
        ///  事業区分情報更新アクション
        ///  <param name="AddSQLString">追加抽出条件文字列</param>
        ///  <param name="data">事業区分情報</param>
        ///  <param name="bConnect">DB接続状態</param>
        /// </summary>
        public bool UpdateAction(string AddSQLString, BusinessTypeMaster data, bool bConnect = true)
		{
			StringBuilder SqlString = new StringBuilder();

			try
			{
				SqlString.Append("UPDATE BusinessTypeMaster");
				SqlString.Append(" SET");
              // The code column is in the SET list too, so the row matched by AddSQLString can be
              // given a new code; EntryDate is left as stored.
              SqlString.AppendFormat(" BusinessTypeCode = {0}", data.BusinessTypeCode.ToString());
              SqlString.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder.ToString());
              SqlString.AppendFormat(",BusinessTypeName = '{0}'", MySqlHelper.EscapeString(data.BusinessTypeName ?? string.Empty));
				// The server clock sets UpdateDate, and the UpdateDate held in data is not used.
				SqlString.Append(", UpdateDate = NOW()");
				// The trailing text acts as the WHERE clause, so an empty string updates every
				// row.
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
        ///  事業区分情報削除アクション
        ///  <param name="AddSQLString">抽出条件文字列</param>
        ///  <param name="bConnect">DB接続状態</param>
        /// </summary>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
		{
			StringBuilder SqlString = new StringBuilder();
		
			try
			{
                // With an empty AddSQLString, every row of the table is deleted.
                SqlString.AppendFormat("{0}{1}", "DELETE FROM BusinessTypeMaster", AddSQLString);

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
        ///  構造体変換処理
        ///  <param name="objwrk">１レコードの取得データ</param>
        ///  <param name="wrk">格納先構造体</param>
        /// </summary>
        public void Reader2Struct(object[] objwrk, ref BusinessTypeMaster wrk)
		{
			try
			{
                // Indices come from NameColumn, so this mapping holds only while SelectAction
                // lists its columns in enum order. The dates arrive as text from DATE_FORMAT and
                // are parsed with the current culture.
                wrk.BusinessTypeCode = int.Parse(objwrk[(int)NameColumn.BusinessTypeCode].ToString());
                wrk.DisplayOrder = int.Parse(objwrk[(int)NameColumn.DisplayOrder].ToString());
                wrk.BusinessTypeName = objwrk[(int)NameColumn.BusinessTypeName].ToString();
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.ENTRYDATE].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UPDATEDATE].ToString());
			}
			catch (MySqlException ex)
			{
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
			}
		}

        /// <summary>
        ///  プライマリキー文字列を作成
        ///  <param name="BusinessTypeCode">事業区分コード</param>
        /// </summary>
        public string CreatePrimarykeyString(int BusinessTypeCode)
		{
			StringBuilder SqlString = new StringBuilder();
			try
			{
				// The leading space lets the result be appended straight after a table name; for
				// example, code 12 gives " Where BusinessTypeCode = 12".
				SqlString.AppendFormat(" Where BusinessTypeCode = {0}", BusinessTypeCode);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SqlString);
			}
			return SqlString.ToString();
		}


		/// <summary>
		/// 事業区分コードの最大値を取得処理
		/// </summary>
        /// <param name="AddSQLString">追加抽出条件文字列</param>
        /// <param name="bConnect">接続状態</param>
        /// <returns>事業区分コードの最大値</returns>
		public int SelectMaxBusinessTypeKeyCount(string AddSQLString, bool bConnect = true)
		{
			StringBuilder SqlString = new StringBuilder();
			ArrayList wkReader = new ArrayList();
			int intcount = 0;

			try
			{
				// IFNULL turns the NULL that MAX yields when no rows match into 0. Rows with codes
				// 1, 3 and 7 give 7, and an empty table gives 0. A failed query also returns 0.
				SqlString.AppendFormat("SELECT IFNULL(MAX(BusinessTypeCode), 0) FROM BusinessTypeMaster{0}", AddSQLString);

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
        /// A static logger named after this class, shared by all instances.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
	}
}
