/*
 * Reads and writes rows of VehicleRecordData, keyed by vehicle code, division code and sequence
 * number, following the same scheme as IOMVehicle. NameColumn order must match the SELECT list,
 * the indexes in Reader2Struct and the values InsertAction appends. CreatePrimarykeyString builds
 * a WHERE tail that narrows by one, two or three key parts, and that tail can be passed to
 * SelectAction, UpdateAction, DeleteAction or SelectMaxVehicleKeyCount. The last of these reads
 * the highest SeqNo among the rows the tail selects. Caught exceptions are logged with the SQL and
 * reported as false or 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Reflection;

using log4net;

using MySql.Data.MySqlClient;

using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;
using ProcessManagement.Common;


namespace ProcessManagement.DB.IOAccess
{
    public class IOMVehicleRecordData : MySqlProcess
    {
        #region ログ機能宣言情報

        /// <summary>ログクラス情報</summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        /// <summary>
        /// Passes the connection string from the DBCommon singleton to the base class.
        /// </summary>
        public IOMVehicleRecordData()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// カラム名列挙体
        /// </summary> 
        public enum NameColumn
        {
            ///<summary> 車番コード:1</summary>
            VehicleCode,
        
            ///<summary> 区分コード(0=車検、1=保険、2=定期点検、3=マセク、4=故障):2</summary>
            DivisionCode,
        
            ///<summary> 連番:3</summary>
            SeqNo,
        
            ///<summary> 記録日:4</summary>
            RecordDate,
        
            ///<summary> 走行距離:5</summary>
            Mileage,
        
            ///<summary> 事項:6</summary>
            Content,
        
            ///<summary> 支払い金額:7</summary>
            PaymentCost,
        
            ///<summary> 登録日:8</summary>
            EntryDate,
        
            ///<summary> 更新日:9</summary>
            UpdateDate,
        }

        #region 基本アクセス処理

        /// <summary>
        /// VehicleRecordDataテーブル読込を行う。
        /// </summary>
        /// <param name="AddSQLString">付加SQL文</param>
        /// <param name="data">参照・結果データ</param>
        /// <param name="bConnect">True=コネクション接続有  False=コネクションなし</param>
        /// <returns>True:正常 False:異常</returns>
        /// <remarks>
        /// </remarks>
        public bool SelectAction(string AddSQLString, ref List<VehicleRecordData> data, bool bConnect = true)
        {
            // Declared outside the try so the catch can log the partly or fully built statement.
            StringBuilder sbSQL = new StringBuilder();
            ArrayList objReader = new ArrayList();
            try
            {
                sbSQL.Append("SELECT");
                sbSQL.Append(" VehicleCode");
                sbSQL.Append(",DivisionCode");
                sbSQL.Append(",SeqNo");
                // RecordDate comes back as year/month/day text, and the two timestamps keep their
                // time part; Reader2Struct parses both kinds back into DateTime.
                sbSQL.Append(",DATE_FORMAT(RecordDate, '%Y/%m/%d')");
                sbSQL.Append(",Mileage");
                sbSQL.Append(",Content");
                sbSQL.Append(",PaymentCost");
                sbSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
                sbSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
                sbSQL.Append(" FROM VehicleRecordData");
                // The caller's tail must start with a space; an empty tail returns every record of
                // every vehicle.
                sbSQL.Append(AddSQLString);

                if (!ExecuteReader(sbSQL.ToString(), ref objReader, bConnect))
                {
                    return false;
                }

                //n行処理
                foreach (object[] objwrk in objReader)
                {
                    VehicleRecordData wrk = new VehicleRecordData();
                    // A row with an unparsable value is still added, holding only the fields set
                    // before the failure.
                    Reader2Struct(objwrk, ref wrk);
                    // Rows are appended after any items already in the list.
                    data.Add(wrk);
                }

                //すべての処理が正常終了
                return true;
            }
            catch (Exception eLog)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), eLog.Message, sbSQL.ToString());

                //戻り値が異常終了
                return false;
            }
        }

        /// <summary>
        /// VehicleRecordDataテーブル追加を行う。
        /// </summary>
        /// <param name="data">カラムデータ</param>
        /// <param name="bConnect">True=コネクション接続有  False=コネクションなし</param>
        /// <returns>True:正常 False:異常</returns>
        /// <remarks>
        /// </remarks>
        public bool InsertAction(List<VehicleRecordData> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                bool bFirst = true;

                sbSQL.Append("INSERT INTO VehicleRecordData");
                sbSQL.Append(" (");
                // The column list comes from NameColumn in declaration order, and the values below
                // must follow that order.
                foreach (object obj in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFirst) sbSQL.Append(", ");
                    sbSQL.Append(obj.ToString());
                    bFirst = false;
                }
                sbSQL.Append(") VALUES");

                bool bFirstData = true;
                // Every item becomes one tuple of a single INSERT statement, with a comma before
                // each tuple except the first.
                foreach (VehicleRecordData objwrk in data)
                {
                    if (bFirstData)
                        sbSQL.Append(" (");
                    else
                        sbSQL.Append(", (");

                    sbSQL.AppendFormat("  {0}", objwrk.VehicleCode);
                    sbSQL.AppendFormat(", {0}", objwrk.DivisionCode);
                    sbSQL.AppendFormat(", {0}", objwrk.SeqNo);
                    // ToShortDateString output is read back with the year/month/day pattern, so
                    // both formats must agree.
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", objwrk.RecordDate.ToShortDateString());
                    sbSQL.AppendFormat(", {0}", objwrk.Mileage);
                    // Content is the only quoted text field; a null Content is stored as ''.
                    sbSQL.AppendFormat(",'{0}'", EscapeSQLString(objwrk.Content));
                    sbSQL.AppendFormat(", {0}", objwrk.PaymentCost);
                    // Both timestamps come from the object in the default DateTime text form.
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", objwrk.EntryDate);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", objwrk.UpdateDate);
                    sbSQL.Append(")");
                    bFirstData = false;
                }

                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                //すべての処理が正常終了
                return true;
            }
            catch (Exception eLog)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), eLog.Message, sbSQL.ToString());

                //戻り値が異常終了
                return false;
            }
        }

        /// <summary>
        /// VehicleRecordDataテーブル更新を行う。
        /// </summary>
        /// <param name="AddSQLString">付加SQL文</param>
        /// <param name="data">カラムデータ</param>
        /// <param name="bConnect">True=コネクション接続有  False=コネクションなし</param>
        /// <returns>True:正常 False:異常</returns>
        /// <remarks>
        /// </remarks>
        public bool UpdateAction(string AddSQLString, VehicleRecordData data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                sbSQL.Append("UPDATE VehicleRecordData");
                sbSQL.Append(" SET");
                // The three key columns are rewritten too, so the row chosen by the tail takes on
                // data's key values; EntryDate is left unchanged.
                sbSQL.AppendFormat(" VehicleCode = {0}", data.VehicleCode);
                sbSQL.AppendFormat(",DivisionCode = {0}", data.DivisionCode);
                sbSQL.AppendFormat(",SeqNo = {0}", data.SeqNo);
                sbSQL.AppendFormat(",RecordDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.RecordDate.ToShortDateString());
                sbSQL.AppendFormat(",Mileage = {0}", data.Mileage);
                sbSQL.AppendFormat(",Content = '{0}'", EscapeSQLString(data.Content));
                sbSQL.AppendFormat(",PaymentCost = {0}", data.PaymentCost);
                // UpdateDate takes the server clock; with an empty tail every record is updated.
                sbSQL.Append(", UpdateDate = NOW()");
                sbSQL.Append(AddSQLString);

                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                //すべての処理が正常終了
                return true;
            }
            catch (Exception eLog)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), eLog.Message, sbSQL.ToString());

                //戻り値が異常終了
                return false;
            }
        }

        /// <summary>
        /// VehicleRecordDataテーブル削除を行う。
        /// </summary>
        /// <param name="AddSQLString">付加SQL文</param>
        /// <param name="bConnect">True=コネクション接続有  False=コネクションなし</param>
        /// <returns>True:正常 False:異常</returns>
        /// <remarks>
        /// </remarks>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                // An empty tail deletes all records; CreatePrimarykeyString(5) limits the delete
                // to every record of vehicle 5.
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM VehicleRecordData", AddSQLString);

                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                //すべての処理が正常終了
                return true;
            }
            catch (Exception eLog)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), eLog.Message, sbSQL.ToString());

                //戻り値が異常終了
                return false;
            }
        }

        #endregion

        #region 拡張アクセス処理

        /// <summary>
        /// クラス構造体とReaderクラスのデータ交換を行う。
        /// </summary>
        /// <param name="objwrk">参照Readerクラスデータ</param>
        /// <param name="wrk">更新対象クラスデータ</param>
        /// <remarks>
        /// </remarks>
        public void Reader2Struct(object[] objwrk, ref VehicleRecordData wrk)
        {
            try
            {
                // Positions follow NameColumn and thus SelectAction's SELECT order; a failing
                // parse is caught below, and the fields after it keep their previous values.
                wrk.VehicleCode = int.Parse(objwrk[(int)NameColumn.VehicleCode].ToString());     // 車番コード
                wrk.DivisionCode = int.Parse(objwrk[(int)NameColumn.DivisionCode].ToString());     // 区分コード(0=車検、1=保険、2=定期点検、3=マセク、4=故障)
                wrk.SeqNo = int.Parse(objwrk[(int)NameColumn.SeqNo].ToString());     // 連番
                // Parses the year/month/day text produced by DATE_FORMAT.
                wrk.RecordDate = DateTime.Parse(objwrk[(int)NameColumn.RecordDate].ToString());     // 記録日
                wrk.Mileage = int.Parse(objwrk[(int)NameColumn.Mileage].ToString());     // 走行距離
                wrk.Content = objwrk[(int)NameColumn.Content].ToString();     // 事項
                wrk.PaymentCost = int.Parse(objwrk[(int)NameColumn.PaymentCost].ToString());     // 支払い金額
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());     // 登録日
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());     // 更新日
            }
            catch (MySqlException eLog)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), eLog.Message);
            }
            catch (Exception eLog)
            {
                // Nothing is rethrown, so callers cannot tell a partly filled object from a
                // complete one.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), eLog.Message);
            }
        }

        //PK検索条件文字列作成
        public string CreatePrimarykeyString(int VehicleCode, int DivisionCode = 0, int SeqNo = 0)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                //検索キー文字列作成
                sbSQL.AppendFormat(" Where VehicleCode = {0}", VehicleCode);

                //省略可能な場合
                if (DivisionCode != 0 || SeqNo != 0)
                {
                    // Division 0 is a real division, so this filter is added whenever SeqNo is
                    // given, even with DivisionCode 0: (5,0,0) gives " Where VehicleCode = 5",
                    // (5,2,0) adds " And DivisionCode = 2", and (5,0,3) adds " And DivisionCode =
                    // 0 And SeqNo = 3". Division 0 on its own cannot be selected this way.
                    sbSQL.AppendFormat(" And DivisionCode = {0}", DivisionCode);
                }
                // A SeqNo of 0 means no sequence filter.
                if (SeqNo != 0)
                {
                    sbSQL.AppendFormat(" And SeqNo = {0}", SeqNo);
                }
            }
            catch (Exception eLog)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), eLog.Message, sbSQL.ToString());
            }
            return sbSQL.ToString();
        }

        /// <summary>
        /// VehicleRecordDataテーブルの最大連番を取得する
        /// </summary>
        /// <param name="AddSQLString">付加SQL文</param>
        /// <param name="bConnect">True=コネクション接続有  False=コネクションなし</param>
        /// <returns>最大連番:正常 0:データなしor異常</returns>
        /// <remarks>
        /// </remarks>
        public int SelectMaxVehicleKeyCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList objReader = new ArrayList();
            int count = 0;
            try
            {
                // Returns the highest SeqNo among the rows the tail selects; with
                // CreatePrimarykeyString(5,2) and SeqNos 1, 2 and 3 the result is 3, and IFNULL
                // gives 0 when nothing matches.
                sbSQL.AppendFormat("SELECT IFNULL(MAX(SeqNo), 0) FROM VehicleRecordData{0}", AddSQLString);
                if (!ExecuteReader(sbSQL.ToString(), ref objReader, bConnect))
                {
                    return count;
                }

                //n行処理
                foreach (object[] objwrk in objReader)
                {
                    //該当なし
                    if (objwrk[0].ToString().Equals(""))
                    {
                        count = 0;
                    }
                    else
                    {
                        // If the tail produces several rows, the last one wins; reader failure or
                        // an exception leaves the initial 0.
                        count = int.Parse(objwrk[0].ToString());
                    }
                }
            }
            catch (Exception eLog)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), eLog.Message, sbSQL.ToString());
            }

            //データなしor異常 取得データ=0
            return count;
        }

        /// <summary>
        /// SQL文字列リテラル用に文字列をエスケープする。
        /// </summary>
        /// <param name="value">対象文字列</param>
        /// <returns>エスケープ後文字列</returns>
        private static string EscapeSQLString(string value)
        {
            // Null passes through, and the callers then render it as an empty literal; any other
            // value is escaped by MySqlHelper.EscapeString for use inside single quotes.
            if (value == null) return null;
            return MySqlHelper.EscapeString(value);
        }

        #endregion
    }
}
