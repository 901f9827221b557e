/*
 * Reads and writes rows of the ConstrLedgerExpenses MySQL table by building SQL text and handing
 * it to ExecuteReader or ExecuteNonQuery from the MySqlProcess base, which is built with the
 * connection string held by DBCommon.Instance. Callers pass filter or ordering text as
 * AddSQLString, often made by CreatePrimarykeyString, and it is appended verbatim after the
 * generated statement. The TableColumn enum is the shared layout: its names form the INSERT column
 * list and its ordinals are the positions Reader2Struct reads from each SELECT row, so the SELECT
 * column order must follow the enum. The select, insert, update and delete actions log errors and
 * return false instead of throwing, and bConnect is passed through to the base calls unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;

using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;
using System.Reflection;
using MySql.Data.MySqlClient;
using ProcessManagement.DB;
using log4net;
using ProcessManagement.Common;

namespace ProcessManagement.DB.IOAccess{
	public class IOConstrLedgerExpenses : MySqlProcess{
        // ＤＢアクセス用構造体
        public enum TableColumn
        {
            /// <summary>
            /// Ordinals 0 to 6 are both the INSERT column order and the index of each field in a
            /// SELECT row array, so reordering or inserting a member shifts every read in
            /// Reader2Struct.
            /// </summary>
            ConstructionCode,      // 工事コード
            SeqNo,                // 通番
            NameCode,                // 科目コード
            ExpensesRaito,             // 経費率
            ExpensesValue,         // 経費額
            EntryDate,         // 登録日時
            UpdateDate         // 更新日時
        };

        /// <summary>
        /// One logger for the class, named from the declaring type, shared by all instances and
        /// used by every catch block below.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Nothing else is initialised; connection handling is left to MySqlProcess with the
        /// DBCommon connection string.
        /// </summary>
        public IOConstrLedgerExpenses() : base(DBCommon.Instance.DBConnectString)
        {
        }

        /*******************************************************************************/
		/** SQLの作成処理(Select)														  **/
        /** SQLを作成する																  **/
		/*******************************************************************************/
		private string CreateSelectSQL()
        {
            // Select文
            StringBuilder strSQL = new StringBuilder();
            // The seven columns are listed in TableColumn order because Reader2Struct reads them
            // by enum index, and both timestamps come back as year/month/day hour:minute:second
            // text for DateTime.Parse.
            strSQL.Append("SELECT");
            strSQL.Append(" ConstructionCode");
            strSQL.Append(", SeqNo");
            strSQL.Append(", NameCode");
            strSQL.Append(", ExpensesRaito");
            strSQL.Append(", ExpensesValue");
            strSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            strSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // The string ends right after the table name, so any AddSQLString must start with a
            // space, as the " Where ..." text from CreatePrimarykeyString does.
            strSQL.Append(" FROM ConstrLedgerExpenses");
            return strSQL.ToString();
		}

		/*******************************************************************************/
		/** SQLの実行処理(Select)														  **/
        /** SELECT実行(複数行)															  **/
		/*******************************************************************************/
        public bool SelectAction(string AddSQLString, ref List<ConstrLedgerExpenses> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arrValue = new ArrayList();

            try
            {
                // Select文
                sbSQL.Append(CreateSelectSQL());
                // AddSQLString is appended as is, so it may carry a WHERE, ORDER BY or any other
                // trailing clause.
                sbSQL.Append(AddSQLString);

                // SELECT
                if (!(this.ExecuteReader(sbSQL.ToString(), ref arrValue, bConnect)))
                {
                    return false;
                }

                // Each returned row becomes a new object appended to data; data is not cleared
                // first, so entries already in the list stay in front.
                foreach (object[] objValue in arrValue)
                {
                    ConstrLedgerExpenses wrkValue = new ConstrLedgerExpenses();
                    // Reader2Struct logs and swallows conversion errors, so a row that fails to
                    // convert is still added with only the fields before the failure filled in.
                    Reader2Struct(objValue, ref wrkValue);
                    data.Add(wrkValue);
                }
                // True also when no row matched; the list then simply gains nothing.
                return true;
            }
            catch (Exception ex)
            {
                // The logged message carries the exception text and the SQL built up to the
                // failure.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        // SELECT実行(単一行)
        public bool SelectAction(string AddSQLString, ref ConstrLedgerExpenses data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arrValue = new ArrayList();

            try
            {
                // Select文
                sbSQL.Append(CreateSelectSQL());
                sbSQL.Append(AddSQLString);

                // SELECT
                if (!(this.ExecuteReader(sbSQL.ToString(), ref arrValue, bConnect)))
                {
                    return false;
                }
                // 該当なし
                if (arrValue.Count == 0)
                {
                    return false;
                }

                // Only the first row is copied and further matches are ignored; which row comes
                // first depends on the filter and any ORDER BY in AddSQLString.
                foreach (object[] objValue in arrValue)
                {
                    // 最初の項目
                    Reader2Struct(objValue, ref data);
                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }
		/*******************************************************************************/
		/** SQLの実行処理(Insert)														  **/
        /** INSERT実行(単一)															  **/
		/*******************************************************************************/
		public bool InsertAction(ConstrLedgerExpenses work, bool bConnect = true){
		    StringBuilder sbSQL = new StringBuilder();
			try{
				// bFirst keeps the comma off the first column name.
				bool bFirst = true;

                // Insert文
				sbSQL.Append("INSERT INTO ConstrLedgerExpenses");
                sbSQL.Append(" (");
                // 列名
				foreach (TableColumn col in Enum.GetValues(typeof(TableColumn))){
					if (!bFirst){
	                    sbSQL.Append(", ");
					}
                    sbSQL.Append(col.ToString());
					bFirst = false;
				}
                sbSQL.Append(") VALUES (");
				// Numeric fields are written unquoted, one per column, in the same order as the
				// generated column list.
				sbSQL.AppendFormat("  {0}", work.ConstructionCode);
				sbSQL.AppendFormat(", {0}", work.SeqNo);
				sbSQL.AppendFormat(", {0}", work.NameCode);
				sbSQL.AppendFormat(", {0}", work.ExpensesRaito);
				sbSQL.AppendFormat(", {0}", work.ExpensesValue);
				// The DateTime becomes text through its default ToString and is read back by
				// STR_TO_DATE with a year/month/day pattern, so the insert depends on the current
				// culture producing that layout.
				sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
				sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
				sbSQL.Append(")");

                // INSERT
                if (!(this.ExecuteNonQuery(sbSQL.ToString(), bConnect)))
                {
                    return false;
                }
				return true;
			}catch(Exception ex){
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
				return false;
			}
		}
		/*******************************************************************************/
		/** SQLの実行処理(Insert)														  **/
		/*******************************************************************************/
		public bool InsertAction(List<ConstrLedgerExpenses> data, bool bConnect = true){
		    StringBuilder sbSQL = new StringBuilder();
			try{
				bool bFirst = true;

                // Insert文
				sbSQL.Append("INSERT INTO ConstrLedgerExpenses");
                sbSQL.Append(" (");
                // 列名
				foreach (TableColumn col in Enum.GetValues(typeof(TableColumn))){
					if (!bFirst){
	                    sbSQL.Append(", ");
					}
                    sbSQL.Append(col.ToString());
					bFirst = false;
				}
                // All items go into one INSERT with one value tuple per item, e.g. two items give
                // "VALUES (…), (…)", so a single ExecuteNonQuery writes them together.
                sbSQL.Append(") VALUES");

				// bPre puts a bare " (" before the first tuple and ", (" before each later one.
				bool bPre = true;
				foreach (ConstrLedgerExpenses work in data){
					if (bPre){
						sbSQL.Append(" (");
						bPre = false;
					}else{
						sbSQL.Append(", (");
					}
					sbSQL.AppendFormat("  {0}", work.ConstructionCode);
					sbSQL.AppendFormat(", {0}", work.SeqNo);
					sbSQL.AppendFormat(", {0}", work.NameCode);
					sbSQL.AppendFormat(", {0}", work.ExpensesRaito);
					sbSQL.AppendFormat(", {0}", work.ExpensesValue);
					sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
					sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
					sbSQL.Append(")");
				}

                // INSERT
                if (!(this.ExecuteNonQuery(sbSQL.ToString(), bConnect)))
                {
                    return false;
                }
				return true;
			}catch(Exception ex){
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
				return false;
			}
		}
		/*******************************************************************************/
		/** SQLの実行処理(Update)														  **/
		/*******************************************************************************/
		public bool UpdateAction(string AddSQLString, ConstrLedgerExpenses data, bool bConnect = true){
		    StringBuilder sbSQL = new StringBuilder();
			try{
                // Update文
				sbSQL.Append("UPDATE ConstrLedgerExpenses");
                sbSQL.Append(" SET");
				// Key columns are overwritten from data as well, so when the key changes
				// AddSQLString has to select the row by its old key.
				sbSQL.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode);
				sbSQL.AppendFormat(", SeqNo = {0}", data.SeqNo);
				sbSQL.AppendFormat(", NameCode = {0}", data.NameCode);
				sbSQL.AppendFormat(", ExpensesRaito = {0}", data.ExpensesRaito);
				sbSQL.AppendFormat(", ExpensesValue = {0}", data.ExpensesValue);
				// UpdateDate is stamped by the server with NOW() and EntryDate is not touched, so
				// the dates held in data are ignored here.
				sbSQL.Append(", UpdateDate = NOW()");
                // AddSQLString supplies the WHERE clause; with an empty string the SET applies to
                // every row of the table.
                sbSQL.Append(AddSQLString);

                // UPDATE
                if (!(this.ExecuteNonQuery(sbSQL.ToString(), bConnect)))
                {
                    return false;
                }
				return true;
			} catch (Exception ex) {
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
				return false;
			}
		}
		/*******************************************************************************/
		/** SQLの実行処理(Delete)														  **/
		/*******************************************************************************/
		public bool DeleteAction(string AddSQLString, bool bConnect = true){
		    StringBuilder sbSQL = new StringBuilder();
			try{
                // Delete文
				sbSQL.AppendFormat("{0}{1}", "DELETE FROM ConstrLedgerExpenses", AddSQLString);

                // DELETE
                if (!(this.ExecuteNonQuery(sbSQL.ToString(), bConnect)))
                {
                    return false;
                }
				return true;
			} catch (Exception ex) {
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
				return false;
			}
		}
        
        /*******************************************************************************/
		/** フィールド更新処理															  **/
		/*******************************************************************************/
        public bool UpdateFeild(int ConstructionCode, int SeqNo, int NameCode, int FeildNo, object value, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                // Update文
                sbSQL.Append("UPDATE ConstrLedgerExpenses");
                sbSQL.Append(" SET");
                // FeildNo is matched against TableColumn ordinals 0 to 4, and value must box
                // exactly the type each case unboxes: int for the three codes, double for
                // ExpensesRaito, long for ExpensesValue.
                switch (FeildNo)
                {
                    case (int)TableColumn.ConstructionCode:
                    sbSQL.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.SeqNo:
                        sbSQL.AppendFormat(" SeqNo = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.NameCode:
                        sbSQL.AppendFormat(" NameCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.ExpensesRaito:
                        // For example FeildNo 3 with a boxed 0.25 gives " SET ExpensesRaito =
                        // 0.25, UpdateDate = NOW()" followed by the key clause.
                        sbSQL.AppendFormat(" ExpensesRaito = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.ExpensesValue:
                        sbSQL.AppendFormat(" ExpensesValue = {0}", ((long)value).ToString());
                        break;
                }
                sbSQL.Append(", UpdateDate = NOW()");
                // The row is found through CreatePrimarykeyString, so a SeqNo or NameCode of 0
                // drops that column from the filter and the update reaches every row sharing the
                // remaining key parts.
                sbSQL.Append(CreatePrimarykeyString(ConstructionCode, SeqNo, NameCode));
                // UPDATE
                if (!(this.ExecuteNonQuery(sbSQL.ToString(), bConnect)))
                {
                    return false;
                }
                return true;
            }
            catch (MySqlException ex)
            {
                // Only MySqlException is caught here; other exceptions, such as an
                // InvalidCastException from unboxing value, reach the caller.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
                return false;
            }
        }

        /*******************************************************************************/
		/** SQLの実行処理(共通)															  **/
        /** Reader2Struct																  **/
		/*******************************************************************************/
		public void Reader2Struct(object[] objwrk, ref ConstrLedgerExpenses wrk){
			try{
	        	// Each cell is converted through its ToString, so numbers parse from the driver's
	        	// text and dates from the DATE_FORMAT text produced by CreateSelectSQL.
	        	wrk.ConstructionCode = int.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());
				wrk.SeqNo = int.Parse(objwrk[(int)TableColumn.SeqNo].ToString());
				wrk.NameCode = int.Parse(objwrk[(int)TableColumn.NameCode].ToString());
				wrk.ExpensesRaito = double.Parse(objwrk[(int)TableColumn.ExpensesRaito].ToString());
				wrk.ExpensesValue = long.Parse(objwrk[(int)TableColumn.ExpensesValue].ToString());
				wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
				wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
			}catch(MySqlException ex){
				// Errors are logged and not rethrown, so wrk may be left partly filled with no
				// sign to the caller.
				logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
			}catch(Exception ex){
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
			}
		}

        /// <summary>
        /// Builds a WHERE clause with a leading space; SeqNo and NameCode are added only when
        /// greater than 0, e.g. (12, 0, 3) gives " Where ConstructionCode = 12 And NameCode = 3".
        /// </summary>
        public string CreatePrimarykeyString(int ConstructionCode, int SeqNo = 0, int NameCode = 0)
        {
            StringBuilder sbMessage = new StringBuilder();
            try
            {
                sbMessage.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);
                if (SeqNo > 0){
                    sbMessage.AppendFormat(" And SeqNo = {0}", SeqNo);
                }
                if (NameCode > 0){
                    sbMessage.AppendFormat(" And NameCode = {0}", NameCode);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbMessage.ToString());
            }
            return sbMessage.ToString();
        }
	}
}
