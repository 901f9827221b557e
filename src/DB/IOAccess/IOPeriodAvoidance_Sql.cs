/*
 * Runs the SQL for the PeriodAvoidance table: reading rows into a list, inserting one row or many,
 * updating and deleting. Each method builds its statement as text, passes it with bConnect to the
 * MySqlProcess base's ExecuteReader or ExecuteNonQuery, and returns a bool, logging any exception
 * together with the SQL built so far. Conditions come as finished text, usually from
 * CreatePrimarykeyString, and are appended after the table name unchanged, so an empty one reaches
 * every row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProcessManagement.DataModel;
using ProcessManagement.Common;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 工事状態のデータ操作を行うクラス
    ///  ＳＱＬ処理関連
    /// </summary>
    public partial class IOPeriodAvoidance
    {
        #region Select文

        /// <summary>
        /// 工事状態データ取得
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data">工事状態</param>
        /// <param name="bConnect">true:Connectを使用する false:Connectを使用しない</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool SelectAction(string AddSQLString, ref List<PeriodAvoidance> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arrList = new ArrayList();

            try
            {
                //SELECT
                sbSQL.Append("SELECT");
                // This column order fixes the indices Reader2Struct reads, 0 for ConstructionCode
                // through 4 for UpdateDate, so both must change together.
                sbSQL.Append(" ConstructionCode");
                sbSQL.Append(", ConstructionStatusFlg");
                sbSQL.Append(", FieldNo");
                // Dates are returned as year/month/day hour:minute:second text because
                // Reader2Struct parses each value from its string form.
                sbSQL.Append(", DATE_FORMAT(EntryDate,'%Y/%m/%d %H:%i:%s')");
                sbSQL.Append(", DATE_FORMAT(UpdateDate,'%Y/%m/%d %H:%i:%s')");
                sbSQL.Append(" FROM PeriodAvoidance");

                //追加SQLを付加
                sbSQL.Append(AddSQLString);

                //SQLを実行する
                if (!base.ExecuteReader(sbSQL.ToString(), ref arrList, bConnect))
                {
                    // A failed read returns false and leaves the caller's list as it was.
                    return false;
                }

                //取得値を１行ずつ配列に設定する
                foreach (object[] objwrk in arrList)
                {
                    // A fresh object per row keeps one row's values out of the next.
                    PeriodAvoidance wrk = new PeriodAvoidance();

                    //構造体にメンバを設定する
                    Reader2Struct(objwrk, ref wrk);
                    // Rows are appended to the list the caller passed in; it is not cleared, and
                    // zero matching rows still return true.
                    data.Add(wrk);
                }
                return true;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exc.Message, sbSQL.ToString());
                return false;
            }
        }
        #endregion

        #region Insert文

        /// <summary>
        /// 工事状態データ登録
        /// </summary>
        /// <param name="data">登録データ</param>
        /// <param name="bConnect">true:Connectを使用する false:Connectを使用しない</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool OneRecInsertAction(PeriodAvoidance data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                //登録SQL
                Boolean bFlg = true;

                sbSQL.Append("INSERT INTO PeriodAvoidance");
                sbSQL.Append(" (");
                // The column list follows NameColumn's declaration order, which the values below
                // must match one for one.
                foreach (object value in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFlg)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(value.ToString());
                    bFlg = false;
                }
                sbSQL.Append(") VALUES (");
                // The three codes are integers and go in unquoted.
                sbSQL.AppendFormat(" {0}", data.ConstructionCode);
                sbSQL.AppendFormat(",{0}", data.ConstructionStatusFlg);
                sbSQL.AppendFormat(",{0}", data.FieldNo);

                // The DateTime is written with its default ToString for the current culture;
                // STR_TO_DATE reads it only if that text follows the pattern given here.
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                sbSQL.Append(")");

                //SQLを実行
                if (!base.ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exc.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 工事状態データ登録
        /// </summary>
        /// <param name="data">登録データ</param>
        /// <param name="bConnect">true:Connectを使用する false:Connectを使用しない</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool InsertAction(List<PeriodAvoidance> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                //登録SQL
                Boolean bFlg = true;

                sbSQL.Append("INSERT INTO PeriodAvoidance");
                sbSQL.Append(" (");
                foreach (object value in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFlg)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(value.ToString());
                    bFlg = false;
                }
                // Rows are sent as one multi-row INSERT; an empty list leaves nothing after
                // VALUES, which MySQL rejects as a syntax error.
                sbSQL.Append(") VALUES");

                // bFlg is reused to mark the first row tuple, which gets no leading comma.
                bFlg = true;

                // Two items produce "VALUES ( 100,1,3, ...), ( 100,2,3, ...)", with each tuple in
                // NameColumn order.
                foreach (PeriodAvoidance work in data)
                {
                    if (bFlg)
                    {
                        sbSQL.Append(" (");
                    }
                    else
                    {
                        sbSQL.Append(", (");
                    }
                    sbSQL.AppendFormat(" {0}", work.ConstructionCode);
                    sbSQL.AppendFormat(",{0}", work.ConstructionStatusFlg);
                    sbSQL.AppendFormat(",{0}", work.FieldNo);

                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sbSQL.Append(")");
                    bFlg = false;
                }

                //SQLを実行
                if (!base.ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exc.Message, sbSQL.ToString());
                return false;
            }
        }   
        #endregion    

        #region Update文

        /// <summary>
        /// 工事状態データ更新
        /// </summary>
        /// <param name="AddSQLString">更新条件</param>
        /// <param name="data">更新データ</param>
        /// <param name="bConnect">true:Connectを使用する false:Connectを使用しない</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool UpdateAction(string AddSQLString, PeriodAvoidance data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                sbSQL.Append("UPDATE PeriodAvoidance");
                sbSQL.Append(" SET");
                // All three code columns are overwritten along with UpdateDate, so a row can be
                // moved to another construction, status or field this way.
                sbSQL.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode);
                sbSQL.AppendFormat(", ConstructionStatusFlg = {0}", data.ConstructionStatusFlg);
                sbSQL.AppendFormat(", FieldNo = {0}", data.FieldNo);
                // UpdateDate comes from the server clock and EntryDate is left as stored, so the
                // data object's own dates are not used.
                sbSQL.Append(", UpdateDate = NOW()");
                // An empty condition applies the values to every row of the table.
                sbSQL.Append(AddSQLString);

                //SQLを実行
                if (!base.ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exc.Message, sbSQL.ToString());
                return false;
            }
        }
        #endregion
        #region Delete文

        /// <summary>
        /// 工事状態データ削除
        /// </summary>
        /// <param name="AddSQLString">削除条件</param>
        /// <param name="bConnect">true:Connectを使用する false:Connectを使用しない</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                // With CreatePrimarykeyString(100) this deletes every row of construction 100, and
                // an empty condition empties the table.
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM PeriodAvoidance", AddSQLString);

                //SQLを実行
                if (!base.ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exc.Message, sbSQL.ToString());
                return false;
            }
        }
        #endregion
    }
}
