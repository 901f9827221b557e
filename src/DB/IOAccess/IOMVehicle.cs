/*
 * Reads and writes rows of the VehicleMaster table by building SQL text and handing it to the
 * ExecuteReader and ExecuteNonQuery methods of the MySqlProcess base class. The NameColumn enum is
 * the shared column map. Its declaration order must match the SELECT list in SelectAction, the
 * indexes read by Reader2Struct and the column list InsertAction emits, so adding or moving a
 * column means changing all three together. SelectAction, UpdateAction and DeleteAction take a
 * caller-supplied SQL tail, such as the WHERE clause from CreatePrimarykeyString. The methods that
 * touch the database catch exceptions, log them with the SQL text, and report failure as false, or
 * as 0 from SelectMaxVehicleKeyCount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Linq;

using log4net;

using MySql.Data.MySqlClient;

using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;
using ProcessManagement.Common;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// Holds no fields of its own besides the static logger, so the same instance can be reused for
    /// any number of VehicleMaster calls.
    /// </summary>
    public class IOMVehicle : MySqlProcess
    {
        #region ログ機能宣言情報

        /// <summary>ログクラス情報</summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        /// <summary>
        /// Passes the connection string from the DBCommon singleton to the base class, so every
        /// instance targets the database configured there.
        /// </summary>
        public IOMVehicle()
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
        
            ///<summary> 表示順序:2</summary>
            DisplayOrder,
        
            ///<summary> 車両名:3</summary>
            VehicleName,
        
            ///<summary> ナンバー:4</summary>
            RegistrationNumber,
        
            ///<summary> 車台番号:5</summary>
            IdentificationNumber,
        
            ///<summary> 車種型式:6</summary>
            ModelCode,
        
            ///<summary> 部署コード:7</summary>
            DepartmentCode,
        
            ///<summary> 車検関連スケジュール有無(0=なし、1=あり):8</summary>
            VehicleScheduleFlg,
        
            ///<summary> 購入日:9</summary>
            PurchaseDate,
        
            ///<summary> 購入会社名:10</summary>
            PurchaseName,
        
            ///<summary> 購入会社担当者:11</summary>
            PurchaseContactPersons,
        
            ///<summary> 購入会社電話番号:12</summary>
            PurchasePhone,
        
            ///<summary> リース日:13</summary>
            LeaseDate,
        
            ///<summary> リース会社名:14</summary>
            LeaseDestination,
        
            ///<summary> リース会社担当者:15</summary>
            LeaseContactPersons,
        
            ///<summary> リース会社電話番号:16</summary>
            LeasePhone,
        
            ///<summary> 保険会社名:17</summary>
            InsuranceCompany,
        
            ///<summary> 保険会社担当者:18</summary>
            InsuranceContactPersons,
        
            ///<summary> 保険会社電話番号:19</summary>
            InsurancePhone,
        
            ///<summary> 記事:20</summary>
            Note,
        
            ///<summary> 登録日:21</summary>
            EntryDate,
        
            ///<summary> 更新日:22</summary>
            UpdateDate,
        }

        #region 基本アクセス処理

        /// <summary>
        /// VehicleMasterテーブル読込を行う。
        /// </summary>
        /// <param name="AddSQLString">付加SQL文</param>
        /// <param name="data">参照・結果データ</param>
        /// <param name="bConnect">True=コネクション接続有  False=コネクションなし</param>
        /// <returns>True:正常 False:異常</returns>
        /// <remarks>
        /// </remarks>
        public bool SelectAction(string AddSQLString, ref List<VehicleMaster> data, bool bConnect = true)
        {
            // Declared outside the try so the catch block can log whatever SQL had been assembled
            // before the failure.
            StringBuilder sbSQL = new StringBuilder();
            // Each element is read below as an object[] holding one result row, with columns in
            // the order of the SELECT list.
            ArrayList objReader = new ArrayList();
            try
            {
                sbSQL.Append("SELECT");
                sbSQL.Append(" VehicleCode");
                sbSQL.Append(",DisplayOrder");
                sbSQL.Append(",VehicleName");
                sbSQL.Append(",RegistrationNumber");
                sbSQL.Append(",IdentificationNumber");
                sbSQL.Append(",ModelCode");
                sbSQL.Append(",DepartmentCode");
                sbSQL.Append(",VehicleScheduleFlg");
                // Dates come back as year/month/day text rather than as DateTime values, and
                // Reader2Struct turns them back with DateTime.Parse.
                sbSQL.Append(",DATE_FORMAT(PurchaseDate, '%Y/%m/%d')");
                sbSQL.Append(",PurchaseName");
                sbSQL.Append(",PurchaseContactPersons");
                sbSQL.Append(",PurchasePhone");
                sbSQL.Append(",DATE_FORMAT(LeaseDate, '%Y/%m/%d')");
                sbSQL.Append(",LeaseDestination");
                sbSQL.Append(",LeaseContactPersons");
                sbSQL.Append(",LeasePhone");
                sbSQL.Append(",InsuranceCompany");
                sbSQL.Append(",InsuranceContactPersons");
                sbSQL.Append(",InsurancePhone");
                sbSQL.Append(",Note");
                // The two timestamp columns keep their time part, formatted as year/month/day
                // hour:minute:second.
                sbSQL.Append(", DATE_FORMAT(EntryDate,'%Y/%m/%d %H:%i:%s')");
                sbSQL.Append(", DATE_FORMAT(UpdateDate,'%Y/%m/%d %H:%i:%s')");
                sbSQL.Append(" FROM VehicleMaster");
                // The tail is appended with no separator, so it must begin with a space, as the "
                // Where ..." string from CreatePrimarykeyString does; an empty tail returns every
                // row.
                sbSQL.Append(AddSQLString);

                // When the base reader reports failure, false is returned before any row is added
                // to data.
                if (!ExecuteReader(sbSQL.ToString(), ref objReader, bConnect))
                {
                    return false;
                }

                //n行処理
                foreach (object[] objwrk in objReader)
                {
                    // A fresh object per row, so no field value can carry over from the previous
                    // row.
                    VehicleMaster wrk = new VehicleMaster();
                    // Reader2Struct catches and logs its own parse errors, so a row with a bad
                    // value is still added, holding whichever fields were set before the failure.
                    Reader2Struct(objwrk, ref wrk);
                    // Rows are appended, so items already in the list are kept ahead of the new
                    // ones; a null list throws here only when at least one row came back, and the
                    // catch turns that into false.
                    data.Add(wrk);
                }

                //すべての処理が正常終了
                return true;
            }
            catch (Exception eLog)
            {
                // The SQL built so far is included so the failing statement can be seen in the
                // log.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), eLog.Message, sbSQL.ToString());

                //戻り値が異常終了
                return false;
            }
        }

        /// <summary>
        /// VehicleMasterテーブル追加を行う。
        /// </summary>
        /// <param name="data">カラムデータ</param>
        /// <param name="bConnect">True=コネクション接続有  False=コネクションなし</param>
        /// <returns>True:正常 False:異常</returns>
        /// <remarks>
        /// </remarks>
        public bool InsertAction(List<VehicleMaster> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                bool bFirst = true;

                sbSQL.Append("INSERT INTO VehicleMaster");
                sbSQL.Append(" (");
                // Column names are the enum member names in declaration order, so each value
                // appended below must follow that same order; the list starts VehicleCode,
                // DisplayOrder, VehicleName.
                foreach (object obj in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFirst) sbSQL.Append(", ");
                    sbSQL.Append(obj.ToString());
                    bFirst = false;
                }
                sbSQL.Append(") VALUES");

                bool bFirstData = true;
                // All items are written by a single INSERT statement, one parenthesised value
                // tuple per item.
                foreach (VehicleMaster objwrk in data)
                {
                    // Only the first tuple goes without a leading comma; two items give " ( ... ),
                    // ( ... )".
                    if (bFirstData)
                        sbSQL.Append(" (");
                    else
                        sbSQL.Append(", (");

                    // Numeric fields are written unquoted in their default text form, while text
                    // fields below are escaped and wrapped in single quotes.
                    sbSQL.AppendFormat("  {0}", objwrk.VehicleCode);
                    sbSQL.AppendFormat(", {0}", objwrk.DisplayOrder);
                    // A null string comes back from EscapeSQLString as null, which AppendFormat
                    // renders as nothing, so the column receives the empty literal ''.
                    sbSQL.AppendFormat(",'{0}'", EscapeSQLString(objwrk.VehicleName));
                    sbSQL.AppendFormat(",'{0}'", EscapeSQLString(objwrk.RegistrationNumber));
                    sbSQL.AppendFormat(",'{0}'", EscapeSQLString(objwrk.IdentificationNumber));
                    sbSQL.AppendFormat(",'{0}'", EscapeSQLString(objwrk.ModelCode));
                    sbSQL.AppendFormat(", {0}", objwrk.DepartmentCode);
                    sbSQL.AppendFormat(", {0}", objwrk.VehicleScheduleFlg);
                    // The date is written with ToShortDateString and read by STR_TO_DATE as
                    // year/month/day, so both formats must agree for the value to be stored as
                    // intended.
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", objwrk.PurchaseDate.ToShortDateString());
                    sbSQL.AppendFormat(",'{0}'", EscapeSQLString(objwrk.PurchaseName));
                    sbSQL.AppendFormat(",'{0}'", EscapeSQLString(objwrk.PurchaseContactPersons));
                    sbSQL.AppendFormat(",'{0}'", EscapeSQLString(objwrk.PurchasePhone));
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", objwrk.LeaseDate.ToShortDateString());
                    sbSQL.AppendFormat(",'{0}'", EscapeSQLString(objwrk.LeaseDestination));
                    sbSQL.AppendFormat(",'{0}'", EscapeSQLString(objwrk.LeaseContactPersons));
                    sbSQL.AppendFormat(",'{0}'", EscapeSQLString(objwrk.LeasePhone));
                    sbSQL.AppendFormat(",'{0}'", EscapeSQLString(objwrk.InsuranceCompany));
                    sbSQL.AppendFormat(",'{0}'", EscapeSQLString(objwrk.InsuranceContactPersons));
                    sbSQL.AppendFormat(",'{0}'", EscapeSQLString(objwrk.InsurancePhone));
                    sbSQL.AppendFormat(",'{0}'", EscapeSQLString(objwrk.Note));
                    // EntryDate and UpdateDate come from the object in the default DateTime text
                    // form, whereas UpdateAction sets UpdateDate from the server clock.
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", objwrk.EntryDate);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", objwrk.UpdateDate);
                    sbSQL.Append(")");
                    bFirstData = false;
                }

                // A failure reported by the base class becomes false; in this method the SQL text
                // is logged only by the catch below.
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
        /// VehicleMasterテーブル更新を行う。
        /// </summary>
        /// <param name="AddSQLString">付加SQL文</param>
        /// <param name="data">カラムデータ</param>
        /// <param name="bConnect">True=コネクション接続有  False=コネクションなし</param>
        /// <returns>True:正常 False:異常</returns>
        /// <remarks>
        /// </remarks>
        public bool UpdateAction(string AddSQLString, VehicleMaster data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                sbSQL.Append("UPDATE VehicleMaster");
                sbSQL.Append(" SET");
                // Every column except EntryDate is overwritten, including VehicleCode, so the row
                // matched by the tail takes on data's key value as well.
                sbSQL.AppendFormat(" VehicleCode = {0}", data.VehicleCode);
                sbSQL.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder);
                sbSQL.AppendFormat(",VehicleName = '{0}'", EscapeSQLString(data.VehicleName));
                sbSQL.AppendFormat(",RegistrationNumber = '{0}'", EscapeSQLString(data.RegistrationNumber));
                sbSQL.AppendFormat(",IdentificationNumber = '{0}'", EscapeSQLString(data.IdentificationNumber));
                sbSQL.AppendFormat(",ModelCode = '{0}'", EscapeSQLString(data.ModelCode));
                sbSQL.AppendFormat(",DepartmentCode = {0}", data.DepartmentCode);
                sbSQL.AppendFormat(",VehicleScheduleFlg = {0}", data.VehicleScheduleFlg);
                // Same rule as in InsertAction: the ToShortDateString output must match the
                // year/month/day pattern given to STR_TO_DATE.
                sbSQL.AppendFormat(",PurchaseDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.PurchaseDate.ToShortDateString());
                sbSQL.AppendFormat(",PurchaseName = '{0}'", EscapeSQLString(data.PurchaseName));
                sbSQL.AppendFormat(",PurchaseContactPersons = '{0}'", EscapeSQLString(data.PurchaseContactPersons));
                sbSQL.AppendFormat(",PurchasePhone = '{0}'", EscapeSQLString(data.PurchasePhone));
                sbSQL.AppendFormat(",LeaseDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.LeaseDate.ToShortDateString());
                sbSQL.AppendFormat(",LeaseDestination = '{0}'", EscapeSQLString(data.LeaseDestination));
                sbSQL.AppendFormat(",LeaseContactPersons = '{0}'", EscapeSQLString(data.LeaseContactPersons));
                sbSQL.AppendFormat(",LeasePhone = '{0}'", EscapeSQLString(data.LeasePhone));
                sbSQL.AppendFormat(",InsuranceCompany = '{0}'", EscapeSQLString(data.InsuranceCompany));
                sbSQL.AppendFormat(",InsuranceContactPersons = '{0}'", EscapeSQLString(data.InsuranceContactPersons));
                sbSQL.AppendFormat(",InsurancePhone = '{0}'", EscapeSQLString(data.InsurancePhone));
                sbSQL.AppendFormat(",Note = '{0}'", EscapeSQLString(data.Note));
                // UpdateDate takes the database server's clock, and data.UpdateDate is not used.
                sbSQL.Append(", UpdateDate = NOW()");
                // The tail carries the WHERE clause; with an empty tail every row in VehicleMaster
                // receives these values.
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
        /// VehicleMasterテーブル削除を行う。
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
                // The tail is the only filter, so an empty string deletes every row; with
                // CreatePrimarykeyString(7) the statement is "DELETE FROM VehicleMaster Where
                // VehicleCode = 7".
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM VehicleMaster", AddSQLString);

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
        public void Reader2Struct(object[] objwrk, ref VehicleMaster wrk)
        {
            try
            {
                // Positions come from NameColumn, so objwrk must follow the SELECT order in
                // SelectAction; int.Parse throws if the column text is empty or not a whole
                // number.
                wrk.VehicleCode = int.Parse(objwrk[(int)NameColumn.VehicleCode].ToString());     // 車番コード
                wrk.DisplayOrder = int.Parse(objwrk[(int)NameColumn.DisplayOrder].ToString());     // 表示順序
                wrk.VehicleName = objwrk[(int)NameColumn.VehicleName].ToString();     // 車両名
                wrk.RegistrationNumber = objwrk[(int)NameColumn.RegistrationNumber].ToString();     // ナンバー
                wrk.IdentificationNumber = objwrk[(int)NameColumn.IdentificationNumber].ToString();     // 車台番号
                wrk.ModelCode = objwrk[(int)NameColumn.ModelCode].ToString();     // 車種型式
                wrk.DepartmentCode = int.Parse(objwrk[(int)NameColumn.DepartmentCode].ToString());     // 部署コード
                wrk.VehicleScheduleFlg = int.Parse(objwrk[(int)NameColumn.VehicleScheduleFlg].ToString());     // 車検関連スケジュール有無(0=なし、1=あり)
                // DateTime.Parse reads the year/month/day text produced by DATE_FORMAT in
                // SelectAction.
                wrk.PurchaseDate = DateTime.Parse(objwrk[(int)NameColumn.PurchaseDate].ToString());     // 購入日
                wrk.PurchaseName = objwrk[(int)NameColumn.PurchaseName].ToString();     // 購入会社名
                wrk.PurchaseContactPersons = objwrk[(int)NameColumn.PurchaseContactPersons].ToString();     // 購入会社担当者
                wrk.PurchasePhone = objwrk[(int)NameColumn.PurchasePhone].ToString();     // 購入会社電話番号
                wrk.LeaseDate = DateTime.Parse(objwrk[(int)NameColumn.LeaseDate].ToString());     // リース日
                wrk.LeaseDestination = objwrk[(int)NameColumn.LeaseDestination].ToString();     // リース会社名
                wrk.LeaseContactPersons = objwrk[(int)NameColumn.LeaseContactPersons].ToString();     // リース会社担当者
                wrk.LeasePhone = objwrk[(int)NameColumn.LeasePhone].ToString();     // リース会社電話番号
                wrk.InsuranceCompany = objwrk[(int)NameColumn.InsuranceCompany].ToString();     // 保険会社名
                wrk.InsuranceContactPersons = objwrk[(int)NameColumn.InsuranceContactPersons].ToString();     // 保険会社担当者
                wrk.InsurancePhone = objwrk[(int)NameColumn.InsurancePhone].ToString();     // 保険会社電話番号
                wrk.Note = objwrk[(int)NameColumn.Note].ToString();     // 記事
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());     // 登録日
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());     // 更新日
            }
            catch (MySqlException eLog)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), eLog.Message);
            }
            catch (Exception eLog)
            {
                // Any failing parse lands here and nothing is rethrown; fields assigned before it
                // keep their new values, and the rest keep whatever wrk held.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), eLog.Message);
            }
        }

        /// <summary>
        /// クラス構造体を初期化する。
        /// </summary>
        /// <param name="wrk">更新対象クラスデータ</param>
        /// <remarks>
        /// </remarks>
        public void ClearStruct(ref VehicleMaster wrk)
        {
            try
            {
                // Sets each field to a default: numbers to 0 and strings to empty rather than
                // null.
                wrk.VehicleCode = 0;                                     // 車番コード
                wrk.DisplayOrder = 0;                                     // 表示順序
                wrk.VehicleName = string.Empty;                                     // 車両名
                wrk.RegistrationNumber = string.Empty;                                     // ナンバー
                wrk.IdentificationNumber = string.Empty;                                     // 車台番号
                wrk.ModelCode = string.Empty;                                     // 車種型式
                wrk.DepartmentCode = 0;                                     // 部署コード
                wrk.VehicleScheduleFlg = 0;                                     // 車検関連スケジュール有無(0=なし、1=あり)
                // Dates that have no natural default are set to DateTime.MinValue.
                wrk.PurchaseDate = DateTime.MinValue;                                // 購入日
                wrk.PurchaseName = string.Empty;                                     // 購入会社名
                wrk.PurchaseContactPersons = string.Empty;                                     // 購入会社担当者
                wrk.PurchasePhone = string.Empty;                                     // 購入会社電話番号
                wrk.LeaseDate = DateTime.MinValue;                                // リース日
                wrk.LeaseDestination = string.Empty;                                     // リース会社名
                wrk.LeaseContactPersons = string.Empty;                                     // リース会社担当者
                wrk.LeasePhone = string.Empty;                                     // リース会社電話番号
                wrk.InsuranceCompany = string.Empty;                                     // 保険会社名
                wrk.InsuranceContactPersons = string.Empty;                                     // 保険会社担当者
                wrk.InsurancePhone = string.Empty;                                     // 保険会社電話番号
                wrk.Note = string.Empty;                                     // 記事
                // Entry and update times start at the current local time of this machine.
                wrk.EntryDate = DateTime.Now;                                  // 登録日
                wrk.UpdateDate = DateTime.Now;                                  // 更新日
            }
            catch (MySqlException eLog)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), eLog.Message);
            }
            catch (Exception eLog)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), eLog.Message);
            }
        }

        //PK検索条件文字列作成
        public string CreatePrimarykeyString(int VehicleCode)
        {
            // Builds the tail used by SelectAction, UpdateAction and DeleteAction, with a leading
            // space so it can follow the table name directly; 12 gives " Where VehicleCode = 12".
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                //検索キー文字列作成
                sbSQL.AppendFormat(" Where VehicleCode = {0}", VehicleCode);
            }
            catch (Exception eLog)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), eLog.Message, sbSQL.ToString());
            }
            return sbSQL.ToString();
        }

        //Insert用の次のキー番号取得処理
        public int SelectMaxVehicleKeyCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList objReader = new ArrayList();
            int count = 0;
            try
            {
                // IFNULL turns the NULL that MAX gives on an empty match into 0; codes 1, 4 and 9
                // yield 9, the highest existing code, not the next free one.
                sbSQL.AppendFormat("SELECT IFNULL(MAX(VehicleCode), 0) FROM VehicleMaster{0}", AddSQLString);
                // On reader failure the initial 0 is returned, which cannot be told apart from an
                // empty table.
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
                        // Without grouping in the tail the aggregate yields a single row; if the
                        // tail does produce several rows, the last one wins.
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
            // Null is passed through unchanged, and the callers' format strings then render it as
            // an empty literal.
            if (value == null) return null;
            // MySqlHelper.EscapeString escapes characters such as quotes and backslashes, so the
            // value stays inside the single quotes the callers put around it.
            return MySqlHelper.EscapeString(value);
        }

        #endregion
    }
}
