/*
 * Reads and writes rows of the CostDataOfDepartment MySQL table through the ExecuteReader and
 * ExecuteNonQuery calls of MySqlProcess, building each statement as text and appending
 * caller-supplied trailing clauses. The TableColumn enum drives the SELECT list and INSERT column
 * list, which are generated in loops, and its ordinals index the row arrays that Reader2Struct
 * converts, so enum order, table column names and the value order in the insert and update
 * builders must agree. Text fields pass through EscapeValue and are placed inside single quotes,
 * while numbers and dates are written inline. CreatePrimarykeyString builds key filters, and
 * SelectMaxAddDataCount returns the highest SeqNo matching a filter, or 0.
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
	public class IOCostDataOfDepartment : MySqlProcess{
        // ＤＢアクセス用構造体
        public enum TableColumn
        {
            /// <summary>
            /// Ordinals 0 to 13 give both the SELECT and INSERT column order and the index of each
            /// value in a row array, so the builders and Reader2Struct all shift together when a
            /// member moves.
            /// </summary>
            DepartmentCode,      // 部署コード
            ConstrYear,        // 年度
            SeqNo,             // 通番
            CostDate,          // 費用日付
            DepartmentName,    // 部署名
            SuppliersCode,     // 業者コード
            SuppliersName,     // 業者名
            PaymentContent,    // 支払内容
            SendReceiveFlg,    // 受払フラグ
            EntryPrice,        // 金額
            EntryTax,          // 消費税額
            Coment,            // コメント
            EntryDate,         // 登録日時
            UpdateDate         // 更新日時
        };

        /// <summary>
        /// One logger for the class, named from the declaring type and shared by all instances.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public IOCostDataOfDepartment() : base(DBCommon.Instance.DBConnectString)
        {
        }

        // 文字列のエスケープ
        private static string EscapeValue(string value)
        {
            // Null becomes an empty string, so a null name or comment is stored as '' and not as
            // SQL NULL; other text goes through MySqlHelper.EscapeString before being placed
            // between single quotes.
            return value == null ? string.Empty : MySqlHelper.EscapeString(value);
        }

        /*******************************************************************************/
		/** SQLの作成処理(Select)														  **/
        /** SQLを作成する																  **/
		/*******************************************************************************/
		private string CreateSelectSQL()
        {
            // Select文
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT");

            bool bFirst = true;
            string tmpstr = string.Empty;
		    // The column list is generated from TableColumn, so it follows the enum order that
		    // Reader2Struct indexes without a separate list to keep in step.
		    foreach (TableColumn col in Enum.GetValues(typeof(TableColumn))){
                tmpstr = col.ToString();
                if (!bFirst){
                    strSQL.Append(",");
                }
                // Timestamps are formatted with their time and CostDate with the date only, giving
                // year/month/day text for DateTime.Parse; every other column is selected as is.
                if (tmpstr.Equals("EntryDate") || tmpstr.Equals("UpdateDate")){
                    strSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", tmpstr);
                }else if (tmpstr.Equals("CostDate")){
                    strSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d')", tmpstr);
                }else{
                    strSQL.AppendFormat(" {0}", tmpstr);
                }
                bFirst = false;
			}

            // No trailing space follows the table name, so AddSQLString needs a leading one.
            strSQL.Append(" FROM CostDataOfDepartment");
            return strSQL.ToString();
		}

		/*******************************************************************************/
		/** SQLの実行処理(Select)														  **/
        /** SELECT実行(複数行)															  **/
		/*******************************************************************************/
        public bool SelectAction(string AddSQLString, ref List<CostDataOfDepartment> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arrValue = new ArrayList();

            try
            {
                // Select文
                sbSQL.Append(CreateSelectSQL());
                // AddSQLString is appended as is and may hold any trailing clause, such as WHERE
                // or ORDER BY.
                sbSQL.Append(AddSQLString);

                // SELECT
                if (!(this.ExecuteReader(sbSQL.ToString(), ref arrValue, bConnect)))
                {
                    return false;
                }

                // Rows are appended to data without clearing it, and a row that fails conversion
                // is still added partly filled because Reader2Struct swallows its errors.
                foreach (object[] objValue in arrValue)
                {
                    CostDataOfDepartment wrkValue = new CostDataOfDepartment();
                    Reader2Struct(objValue, ref wrkValue);
                    data.Add(wrkValue);
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        // SELECT実行(単一行)
        public bool SelectAction(string AddSQLString, ref CostDataOfDepartment data, bool bConnect = true)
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

                // Only the first row is copied; which one that is depends on AddSQLString.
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
		public bool InsertAction(CostDataOfDepartment work, bool bConnect = true){
		    StringBuilder sbSQL = new StringBuilder();
			try{
				bool bFirst = true;

                // Insert文
				sbSQL.Append("INSERT INTO CostDataOfDepartment");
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
				// Values follow the column list one for one; numeric fields are written unquoted.
				sbSQL.AppendFormat("  {0}", work.DepartmentCode);
				sbSQL.AppendFormat(", {0}", work.ConstrYear);
				sbSQL.AppendFormat(", {0}", work.SeqNo);
				// CostDate is written with ToShortDateString and read by STR_TO_DATE with a
				// year/month/day pattern, so this relies on the current culture's short date
				// having that layout.
				sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.CostDate.ToShortDateString());
				// Text values are escaped and wrapped in single quotes; a null value yields ''.
				sbSQL.AppendFormat(",'{0}'", EscapeValue(work.DepartmentName));
				sbSQL.AppendFormat(", {0}", work.SuppliersCode);
				sbSQL.AppendFormat(",'{0}'", EscapeValue(work.SuppliersName));
				sbSQL.AppendFormat(",'{0}'", EscapeValue(work.PaymentContent));
				sbSQL.AppendFormat(", {0}", work.SendReceiveFlg);
				sbSQL.AppendFormat(", {0}", work.EntryPrice);
				sbSQL.AppendFormat(", {0}", work.EntryTax);
				sbSQL.AppendFormat(",'{0}'", EscapeValue(work.Coment));
				// EntryDate and UpdateDate use the default DateTime text with the full timestamp
				// pattern.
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
		public bool InsertAction(List<CostDataOfDepartment> data, bool bConnect = true){
		    StringBuilder sbSQL = new StringBuilder();
			try{
				bool bFirst = true;

                // Insert文
				sbSQL.Append("INSERT INTO CostDataOfDepartment");
                sbSQL.Append(" (");
                // 列名
				foreach (TableColumn col in Enum.GetValues(typeof(TableColumn))){
					if (!bFirst){
	                    sbSQL.Append(", ");
					}
                    sbSQL.Append(col.ToString());
					bFirst = false;
				}
                // All items share one INSERT, one value tuple per item, so one ExecuteNonQuery
                // writes the whole list.
                sbSQL.Append(") VALUES");

				// bPre puts a bare " (" before the first tuple and ", (" before each later one.
				bool bPre = true;
				foreach (CostDataOfDepartment work in data){
					if (bPre){
						sbSQL.Append(" (");
						bPre = false;
					}else{
						sbSQL.Append(", (");
					}
					sbSQL.AppendFormat("  {0}", work.DepartmentCode);
					sbSQL.AppendFormat(", {0}", work.ConstrYear);
					sbSQL.AppendFormat(", {0}", work.SeqNo);
					sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.CostDate.ToShortDateString());
					sbSQL.AppendFormat(",'{0}'", EscapeValue(work.DepartmentName));
					sbSQL.AppendFormat(", {0}", work.SuppliersCode);
					sbSQL.AppendFormat(",'{0}'", EscapeValue(work.SuppliersName));
					sbSQL.AppendFormat(",'{0}'", EscapeValue(work.PaymentContent));
					sbSQL.AppendFormat(", {0}", work.SendReceiveFlg);
					sbSQL.AppendFormat(", {0}", work.EntryPrice);
					sbSQL.AppendFormat(", {0}", work.EntryTax);
					sbSQL.AppendFormat(",'{0}'", EscapeValue(work.Coment));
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
		public bool UpdateAction(string AddSQLString, CostDataOfDepartment data, bool bConnect = true){
		    StringBuilder sbSQL = new StringBuilder();
			try{
                // Update文
				sbSQL.Append("UPDATE CostDataOfDepartment");
                sbSQL.Append(" SET");


                // Every column including the key parts is overwritten from data; AddSQLString
                // alone decides which rows are hit.
                sbSQL.AppendFormat(" DepartmentCode = {0}", data.DepartmentCode);
                sbSQL.AppendFormat(",ConstrYear = {0}",     data.ConstrYear    );
                sbSQL.AppendFormat(",SeqNo = {0}",          data.SeqNo         );
                sbSQL.AppendFormat(",CostDate = STR_TO_DATE('{0}','%Y/%m/%d')",   data.CostDate.ToShortDateString());
                sbSQL.AppendFormat(",DepartmentName = '{0}'", EscapeValue(data.DepartmentName));
                sbSQL.AppendFormat(",SuppliersCode = {0}",  data.SuppliersCode );
                sbSQL.AppendFormat(",SuppliersName = '{0}'",  EscapeValue(data.SuppliersName));
                sbSQL.AppendFormat(",PaymentContent = '{0}'", EscapeValue(data.PaymentContent));
                sbSQL.AppendFormat(",SendReceiveFlg = {0}", data.SendReceiveFlg);
                sbSQL.AppendFormat(",EntryPrice = {0}",     data.EntryPrice    );
                sbSQL.AppendFormat(",EntryTax = {0}",       data.EntryTax      );
                sbSQL.AppendFormat(",Coment = '{0}'",       EscapeValue(data.Coment));
                // UpdateDate is set by the server and EntryDate is left unchanged, so their values
                // in data are not used.
                sbSQL.Append(", UpdateDate = NOW()");
                // An empty AddSQLString applies the SET to every row of the table.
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
				sbSQL.AppendFormat("{0}{1}", "DELETE FROM CostDataOfDepartment", AddSQLString);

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
		/** SQLの実行処理(共通)															  **/
        /** Reader2Struct																  **/
		/*******************************************************************************/
		public void Reader2Struct(object[] objwrk, ref CostDataOfDepartment wrk){
			try{
				// Integer fields go through int.Parse on the cell text, and text fields keep the
				// cell's ToString as is.
				wrk.DepartmentCode = int.Parse(objwrk[(int)TableColumn.DepartmentCode].ToString());
                wrk.ConstrYear     = int.Parse(objwrk[(int)TableColumn.ConstrYear].ToString());
                wrk.SeqNo          = int.Parse(objwrk[(int)TableColumn.SeqNo].ToString());
                wrk.CostDate       = DateTime.Parse(objwrk[(int)TableColumn.CostDate].ToString());
                wrk.DepartmentName = objwrk[(int)TableColumn.DepartmentName].ToString();
                wrk.SuppliersCode  = int.Parse(objwrk[(int)TableColumn.SuppliersCode].ToString());
                wrk.SuppliersName  = objwrk[(int)TableColumn.SuppliersName].ToString();
                wrk.PaymentContent = objwrk[(int)TableColumn.PaymentContent].ToString();
                wrk.SendReceiveFlg = int.Parse(objwrk[(int)TableColumn.SendReceiveFlg].ToString());
                // EntryPrice and EntryTax are converted with CommonMotions.cnvDouble and not with
                // double.Parse.
                wrk.EntryPrice     = CommonMotions.cnvDouble(objwrk[(int)TableColumn.EntryPrice]);
                wrk.EntryTax       = CommonMotions.cnvDouble(objwrk[(int)TableColumn.EntryTax]);
                wrk.Coment         = objwrk[(int)TableColumn.Coment].ToString();
                wrk.EntryDate      = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate     = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
			}catch(MySqlException ex){
				// Errors are logged and not rethrown, so wrk may be left partly filled without the
				// caller being told.
				logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
			}catch(Exception ex){
				logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
			}
		}

        /// <summary>
        /// Builds a WHERE clause with a leading space on DepartmentCode; ConstrYear and SeqNo are
        /// added only when not 0, so negative values also filter, e.g. (3, 0, 7) gives " WHERE
        /// DepartmentCode = 3 AND SeqNo = 7".
        /// </summary>
        public string CreatePrimarykeyString(int DepartmentCode, int ConstrYear = 0, int SeqNo = 0)
        {
            StringBuilder sbMessage = new StringBuilder();
            try
            {
                sbMessage.AppendFormat(" WHERE DepartmentCode = {0}",DepartmentCode);
				if (ConstrYear != 0){
					sbMessage.AppendFormat(" AND ConstrYear = {0}", ConstrYear);
				}
				if (SeqNo != 0){
					sbMessage.AppendFormat(" AND SeqNo = {0}",      SeqNo);
				}
				return sbMessage.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbMessage.ToString());
				// On failure the result is an empty string, not a partial clause.
				return string.Empty;
            }
        }

		/******************************************************************/
		/** 登録済みの年度より通番の最大値を取得							 **/
		/******************************************************************/
		public int SelectMaxAddDataCount(string AddSQLString, bool bConnect = true){
		    StringBuilder sbSQL    = new StringBuilder();
			ArrayList arrValue     = new ArrayList();
			// Holds the highest SeqNo found, despite its name; it stays 0 unless a value is
			// parsed.
			int       iConstrYear  = 0;

			try{
				// Select文
				sbSQL.AppendFormat("SELECT IFNULL(MAX(SeqNo), 0) FROM CostDataOfDepartment{0}", AddSQLString);

                // 通番最大値取得
                if ( !(this.ExecuteReader(sbSQL.ToString(), ref arrValue,bConnect)) ){
                    // A failed query returns 0, the same value as an empty match.
                    return iConstrYear;
                }
				// Without a GROUP BY in AddSQLString the query yields a single row; if several
				// come back, the last one's value is kept.
				foreach (object[] objValue in arrValue) {
					// The text "null" maps to 0 and any other value is parsed as an int.
					if (objValue[0].ToString().Equals("null")){
						iConstrYear = 0;
					}else{
						iConstrYear = int.Parse(objValue[0].ToString());
					}
				}

			}catch(Exception ex){
				// After an exception the method still returns, giving the value held at that
				// point.
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
			}
			return iConstrYear;
		}
	}
}
