/*
 * Reads and writes the InputBillingStatus table, whose rows hold a company code, target date,
 * sequence number and Status value. SQL text is built by hand and run through the inherited
 * ExecuteReader and ExecuteNonQuery. The NameColumn enum fixes the column order: CreateSelectSQL
 * and both InsertAction overloads follow it, and Reader2Struct reads result positions 0 to 5 in
 * the same order. Row filters come from CreatePrimarykeyString, where a zero TargetDate or SeqNo
 * drops that condition, and RowLock uses those filters to take FOR UPDATE locks. Query methods log
 * failures and return false rather than throwing.
 */
using System;
using Microsoft.VisualBasic;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;
using ProcessManagement.Common;
using ProcessManagement.DataModel;

namespace ProcessManagement.DB.IOAccess
{
    public class IOInputBillingStatus : MySqlProcess
    {
        /// <summary> ロガー </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region 定数

        /// <summary>
        /// カラム名列挙型
        /// </summary>
        public enum NameColumn
        {
            /// <summary> 会社コード </summary>
            CompanyCode = 0,
            /// <summary> 対象日 </summary>
            TargetDate,
            /// <summary> 連番 </summary>
            SeqNo,
            /// <summary> ステータス </summary>
            Status,
            /// <summary> 登録日時 </summary>
            EntryDate,
            /// <summary> 更新日時 </summary>
            UpdateDate,
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOInputBillingStatus() : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// SELECT句作成
        /// </summary>
        /// <returns>SELECT句</returns>
        private string CreateSelectSQL()
        {
            StringBuilder sbSQL = new StringBuilder();

            sbSQL.Append("SELECT");
            bool first = true;
            string colName = string.Empty;
            // The column names and their order come straight from NameColumn, which gives the
            // positions Reader2Struct reads by index.
            foreach (NameColumn col in Enum.GetValues(typeof(NameColumn)))
            {
                colName = col.ToString();
                if (first == false)
                {
                    sbSQL.Append(",");
                }

                // EntryDate and UpdateDate come back as formatted text so that DateTime.Parse in
                // Reader2Struct can read them.
                if (colName.Equals("EntryDate") || colName.Equals("UpdateDate"))
                {
                    //登録日、更新日はフォーマットを変換する
                    sbSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", colName);
                }
                else
                {
                    sbSQL.AppendFormat(" {0}", colName);
                }
                first = false;
            }

            //テーブル選択句追加
            sbSQL.Append(" FROM InputBillingStatus");
            // There is no trailing space after the table name, so AddSQLString must begin with
            // one.
            return sbSQL.ToString();
        }

        /// <summary>
        /// 請求ステータス情報データ取得
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="data">請求ステータス情報データ取得(ref)</param>
        /// <param name="bConnect">DB接続/切断(true:接続,false:切断せず終了)</param>
        /// <returns>true:正常,false:異常</returns>
        public bool SelectAction(string AddSQLString, ref List<InputBillingStatus> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList alRecords = new ArrayList();

            try
            {
                sbSQL.Append(CreateSelectSQL());
                sbSQL.Append(AddSQLString);
                //SQL実行
                if (ExecuteReader(sbSQL.ToString(), ref alRecords, bConnect) == false)
                {
                    return false;
                }

                // Results are added to the caller's list without clearing it; no rows means true
                // with the list unchanged.
                foreach (object[] objwrk in alRecords)
                {
                    InputBillingStatus wrk = new InputBillingStatus();
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 請求ステータス情報データ取得
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="data">請求ステータス情報データ取得(ref)</param>
        /// <param name="bConnect">DB接続/切断(true:接続,false:切断せず終了)</param>
        /// <returns>true:正常,false:異常</returns>
        public bool SelectAction(string AddSQLString, ref InputBillingStatus data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList alRecords = new ArrayList();

            try
            {
                sbSQL.Append(CreateSelectSQL());
                sbSQL.Append(AddSQLString);
                //SQL実行
                if (ExecuteReader(sbSQL.ToString(), ref alRecords, bConnect) == false)
                {
                    return false;
                }

                // Only the first row is read. An empty result throws inside the try and returns
                // false, with data left as it was.
                object[] objwrk = (object[])alRecords[0];
                Reader2Struct(objwrk, ref data);

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 請求ステータス情報データ登録
        /// </summary>
        /// <param name="data">請求ステータス情報データ</param>
        /// <param name="bConnect">DB接続/切断(true:接続,false:切断せず終了)</param>
        /// <returns>true:正常,false:異常</returns>
        public bool InsertAction(InputBillingStatus data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Clear();
                sbSQL.Append("INSERT INTO InputBillingStatus");
                sbSQL.Append(" (");
                bool first = true;
                // The column list follows NameColumn order, so the four values and the two NOW()
                // calls below must stay in that order.
                foreach (NameColumn colName in Enum.GetValues(typeof(NameColumn)))
                {
                    if (first == false)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(colName.ToString());
                    first = false;
                }
                sbSQL.Append(") VALUES (");
                sbSQL.AppendFormat("  {0}", data.CompanyCode);
                sbSQL.AppendFormat(", {0}", data.TargetDate);
                sbSQL.AppendFormat(", {0}", data.SeqNo);
                sbSQL.AppendFormat(", {0}", data.Status);
                // Both timestamps come from the server clock; data.EntryDate and data.UpdateDate
                // are not written.
                sbSQL.Append(", NOW()");
                sbSQL.Append(", NOW()");
                sbSQL.Append(")");
                //SQL実行
                if (this.ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 請求ステータス情報データ登録
        /// </summary>
        /// <param name="data">請求ステータス情報データ</param>
        /// <param name="bConnect">DB接続/切断(true:接続,false:切断せず終了)</param>
        /// <returns>true:正常,false:異常</returns>
        public bool InsertAction(List<InputBillingStatus> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Clear();
                sbSQL.Append("INSERT INTO InputBillingStatus");
                sbSQL.Append(" (");
                bool first = true;
                foreach (NameColumn colName in Enum.GetValues(typeof(NameColumn)))
                {
                    if (first == false)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(colName.ToString());
                    first = false;
                }
                sbSQL.Append(") VALUES");

                bool bLoopFirst = true;

                //引数の入力分ループ
                foreach (InputBillingStatus wrkData in data)
                {
                    // Everything goes into one multi-row INSERT. The first tuple opens with " ("
                    // and each later one with ", (". An empty list adds no tuple and leaves the
                    // text ending at VALUES, so at least one item is needed.
                    if (bLoopFirst)
                    {
                        sbSQL.Append(" (");
                    }
                    else
                    {
                        sbSQL.Append(", (");
                    }

                    sbSQL.AppendFormat("  {0}", wrkData.CompanyCode);
                    sbSQL.AppendFormat(", {0}", wrkData.TargetDate);
                    sbSQL.AppendFormat(", {0}", wrkData.SeqNo);
                    sbSQL.AppendFormat(", {0}", wrkData.Status);
                    sbSQL.Append(", NOW()");
                    sbSQL.Append(", NOW()");
                    sbSQL.Append(")");

                    bLoopFirst = false;
                }

                //SQL実行
                if (this.ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 請求ステータス情報データ更新
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="data">請求ステータス情報データ</param>
        /// <param name="bConnect">DB接続/切断(true:接続,false:切断せず終了)</param>
        /// <returns>true:正常,false:異常</returns>
        public bool UpdateAction(string AddSQLString, InputBillingStatus data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Append("UPDATE InputBillingStatus");
                sbSQL.Append(" SET");
                // All four columns, key columns included, are overwritten from data. AddSQLString
                // must carry the WHERE clause; an empty one applies the update to every row.
                sbSQL.AppendFormat(" CompanyCode = {0}", data.CompanyCode);
                sbSQL.AppendFormat(", TargetDate = {0}", data.TargetDate);
                sbSQL.AppendFormat(", SeqNo ={0}", data.SeqNo);
                sbSQL.AppendFormat(", Status ={0}", data.Status);
                sbSQL.Append(", UpdateDate = NOW()");
                sbSQL.Append(AddSQLString);

                //SQL実行
                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 請求ステータス情報の指定のカラムを更新(主に順序性付与用)
        /// </summary>
        /// <param name="CompanyCode">会社コード</param>
        /// <param name="TargetDate">対象日</param>
        /// <param name="SeqNo">連番</param>
        /// <param name="FeildNo">カラムの添字</param>
        /// <param name="value">列に格納する値</param>
        /// <param name="bConnect">DB接続/切断(true:接続,false:切断せず終了)</param>
        /// <returns>true:正常,false:異常</returns>
        public bool UpdateFeild(int CompanyCode, int TargetDate, int SeqNo, int FeildNo, object value, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Append("UPDATE InputBillingStatus");
                sbSQL.Append(" SET");

                // FeildNo must be one of the NameColumn values 0 to 3, and value must be a boxed
                // int, or the cast throws and the method returns false. EntryDate (4), UpdateDate
                // (5) and other numbers match no case, and then no assignment is written ahead of
                // the UpdateDate clause.
                switch (FeildNo)
                {
                    case (int)NameColumn.CompanyCode:
                        sbSQL.AppendFormat(" CompanyCode = {0}", (int)value);
                        break;

                    case (int)NameColumn.TargetDate:
                        sbSQL.AppendFormat(" TargetDate = {0}", (int)value);
                        break;

                    case (int)NameColumn.SeqNo:
                        sbSQL.AppendFormat(" SeqNo = {0}", (int)value);
                        break;

                    case (int)NameColumn.Status:
                        sbSQL.AppendFormat(" Status = {0}", (int)value);
                        break;
                }

                sbSQL.Append(", UpdateDate = NOW()");
                // CreatePrimarykeyString skips a zero SeqNo, so passing SeqNo 0 drops it from the
                // WHERE clause. Every sequence number of that company and target date is then
                // updated.
                sbSQL.Append(this.CreatePrimarykeyString(CompanyCode, TargetDate, SeqNo));

                //SQL実行
                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 請求ステータス情報データ削除
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="bConnect">DB接続/切断(true:接続,false:切断せず終了)</param>
        /// <returns>true:正常,false:異常</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // An empty AddSQLString leaves the DELETE without a WHERE clause, removing every
                // row.
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM InputBillingStatus", AddSQLString);

                //SQL実行
                if (this.ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// リーダーから構造体へ格納
        /// </summary>
        /// <param name="objwrk">格納元エリア</param>
        /// <param name="wrk">格納先エリア(ref)</param>
        public void Reader2Struct(object[] objwrk, ref InputBillingStatus wrk)
        {
            try
            {
                // Positions 0 to 5 match the NameColumn order from CreateSelectSQL. A NULL column
                // renders as an empty string, which int.Parse or DateTime.Parse rejects.
                wrk.CompanyCode = int.Parse(objwrk[0].ToString()); //会社コード
                wrk.TargetDate = int.Parse(objwrk[1].ToString()); //対象日
                wrk.SeqNo = int.Parse(objwrk[2].ToString()); //連番
                wrk.Status = int.Parse(objwrk[3].ToString()); //ステータス
                wrk.EntryDate = DateTime.Parse(objwrk[4].ToString()); //登録日時
                wrk.UpdateDate = DateTime.Parse(objwrk[5].ToString()); //更新日時
            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                // Parse errors are logged and swallowed, so SelectAction still returns true with
                // wrk only partly filled.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// プライマリキー文字列生成
        /// </summary>
        /// <param name="CompanyCode">会社コード</param>
        /// <param name="TargetDate">対象日</param>
        /// <param name="SeqNo">連番</param>
        /// <returns>Where句</returns>
        public string CreatePrimarykeyString(int CompanyCode, int TargetDate = 0, int SeqNo = 0)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.AppendFormat(" Where CompanyCode = {0}", CompanyCode);

                // Unlike the detail table's version, the test here is greater than zero, so 0, the
                // default, omits the condition. For example, (2, 0, 3) gives " Where CompanyCode =
                // 2 And SeqNo = 3".
                if (TargetDate > 0)
                {
                    sbSQL.AppendFormat(" And TargetDate = {0}", TargetDate);
                }

                if (SeqNo > 0)
                {
                    sbSQL.AppendFormat(" And SeqNo = {0}", SeqNo);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
            }

            return sbSQL.ToString();
        }

        /// <summary>
        /// 請求ステータス情報排他用SELECT
        /// </summary>
        /// <param name="CompanyCode">会社コード</param>
        /// <param name="TargetDate">対象日</param>
        /// <param name="SeqNo">連番</param>
        /// <param name="bConnect">DB接続/切断(true:接続,false:切断せず終了)</param>
        /// <returns>true:正常,false:異常</returns>
        public bool RowLock(int CompanyCode, int TargetDate, int SeqNo, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList alRecords = new ArrayList();

            try
            {
                sbSQL.AppendFormat("Select * From {0}", "InputBillingStatus");
                sbSQL.Append(CreatePrimarykeyString(CompanyCode, TargetDate, SeqNo));
                // FOR UPDATE locks the matched rows until the transaction ends, and a zero
                // TargetDate or SeqNo widens the lock to every row with that company code, or that
                // company code and target date. The rows read are discarded, so true only means
                // the statement ran, even with no match.
                sbSQL.Append(" For Update;");

                //SQL実行
                if (ExecuteReader(sbSQL.ToString(), ref alRecords, bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }
    }
}
