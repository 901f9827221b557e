/*
 * Reads and writes rows of the AttNPaidHolidyaLink table, mapping each row to and from an
 * AttNPaidHolidyaLink object through SQL text built at runtime. The TableColumn enum is the shared
 * column list. Its order sets the SELECT column order, the INSERT column list and the array index
 * Reader2Struct reads each value from. Each select, insert, update and delete builds one statement
 * and passes it, with the caller's bConnect flag, to the inherited ExecuteReader or
 * ExecuteNonQuery. On an exception it logs the error and the SQL and returns false. Callers supply
 * the WHERE part as a string, which CreatePrimarykeyString can build.
 */
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.DataModel;
using ProcessManagement.DB.MySql;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using ProcessManagement.Common;
using ProcessManagement.DB.Core;

/*
 * 有給休暇明細 入出力クラス
 * 作成日 ：2016.3.23
 * 機能＿ ：有給休暇明細テーブルに対する追加、修正、削除、照会の処理を行う
 */
namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// The constructor hands DBCommon.Instance.DBConnectString to MySqlProcess, which supplies
    /// ExecuteReader and ExecuteNonQuery. The TableColumn members, in declaration order 0 to 8,
    /// must spell the table's column names exactly, because their ToString() text is written
    /// straight into the SQL.
    /// </summary>
    public class IOAttNPaidHolidyaLink : MySqlProcess
    {
        /// <summary>
        /// システムログ用
        /// </summary>
        private static readonly ILog logger =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        // ==============================================================
        // 有給休暇明細項目名数
        // ==============================================================
        public enum TableColumn
        {
            /// <summary>
            /// 社員ＣＤ
            /// </summary>
            PersonCode,
            /// <summary>
            /// 勤怠番号
            /// </summary>
            AttendanceNo,
            /// <summary>
            /// 勤怠年月
            /// </summary>
            AttendanceMonth,
            /// <summary>
            /// 適用順
            /// </summary>
            OrderNo,
            /// <summary>
            /// 前年
            /// </summary>
            PreviousYear,
            /// <summary>
            /// 当年
            /// </summary>
            CurrentYear,
            /// <summary>
            /// 完了済有休
            /// </summary>
            Completed,
            /// <summary>
            /// 作成日時
            /// </summary>
            EntryDate,
            /// <summary>
            /// 更新日時
            /// </summary>
            UpdateDate
        };

        // ==============================================================
        // Initializeサブルーチン定義
        // 【機能】  ：初期化サブルーチン
        // 【引数】  ：なし
        // 【戻り値】：なし
        // ==============================================================
        public IOAttNPaidHolidyaLink()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        // ==============================================================
        // CreateSelectSQLメソッド定義
        // 【機能】  ：有給休暇明細取得ＳＱＬを生成
        // 【引数】  ：なし
        // 【戻り値】：有給休暇明細取得ＳＱＬ
        // ==============================================================
        private string CreateSelectSQL()
        {
            // Builds "SELECT PersonCode, AttendanceNo, ... FROM AttNPaidHolidyaLink" with no WHERE
            // clause, so every caller appends its own condition. The first two columns, for
            // example, come out as "SELECT PersonCode, AttendanceNo".
            StringBuilder SQLWork = new StringBuilder();
            SQLWork.Append("SELECT");
            // True only while the first column is written, so the comma is emitted before every
            // column except the first.
            bool FlastFeild = true;
            string stfeild = string.Empty;
            foreach (TableColumn item in Enum.GetValues(typeof(TableColumn)))
            { 
                stfeild = item.ToString();
                if (!FlastFeild)
                {//カンマ
                    SQLWork.Append(",");
                }
                //DateTime項目の場合
                if (stfeild.Equals("EntryDate") || stfeild.Equals("UpdateDate"))
                {//データベースから、年(1997)-月(07)-日(16)時間[24時間制](10):分(15):秒(30)
                    // The two timestamp columns come back as text in the fixed form yyyy/MM/dd
                    // HH:mm:ss. Reader2Struct later turns that text back into DateTime with
                    // DateTime.Parse.
                    SQLWork.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", stfeild);
                }
                else
                {
                    SQLWork.AppendFormat(" {0}", stfeild);
                }
                FlastFeild = false;
            }
            // The query ends right after the table name, so any condition a caller appends needs
            // its own leading space.
            SQLWork.Append(" FROM AttNPaidHolidyaLink");

            return SQLWork.ToString();
        }

        // ==============================================================
        // SelectActionメソッド定義
        // 【機能】  ：有給休暇明細取得(構造体配列)
        // 【引数１】：追加条件文
        // 【引数２】：data：リードした時に返す有給休暇明細構造体配列
        // 【戻り値】：true：正常 false：異常
        // ==============================================================
        public bool SelectAction(string AddSQLString, ref List<AttNPaidHolidyaLink> data, bool bConnect = true)
        {
            // Reads rows matching AddSQLString and appends one mapped object per row to the
            // caller's list.
            StringBuilder SQLWork = new StringBuilder();
            ArrayList reader = new ArrayList();
            try
            {
                SQLWork.Append(CreateSelectSQL());
                // Appended as-is right after the table name, so it must start with a space, for
                // example " WHERE PersonCode = 5" from CreatePrimarykeyString. An empty string
                // reads every row.
                SQLWork.Append(AddSQLString);

                //データベースに問い合わせる
                if (!ExecuteReader(SQLWork.ToString(), ref reader, bConnect))
                {
                    //異常の場合
                    return false;
                }

                //構造体への編集
                foreach (object[] objwrk in reader)
                {
                    // A fresh object is created for each row. Rows are appended to the caller's
                    // list, which is not cleared first, so earlier contents stay ahead of the new
                    // rows.
                    AttNPaidHolidyaLink work = new AttNPaidHolidyaLink();
                    // If conversion throws, Reader2Struct logs it and rethrows, so nothing is
                    // added here.
                    Reader2Struct(objwrk, ref work);
                    data.Add(work);
                }
                // An empty result still returns true and leaves the list as it was.
                return true;//正常に戻る
            }
            catch (Exception ex)
            {
                // The log carries the SQL built so far. If Reader2Struct failed partway, rows
                // added before the failure stay in the list even though false is returned.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                                    CommonMotions.GetMethodName(), ex.Message, SQLWork.ToString());
                return false;//システムエラー
            }
        }

        // ==============================================================
        // SelectActionメソッド定義
        // 【機能】  ：有給休暇明細取得 (構造体)
        // 【引数１】：追加条件文
        // 【引数２】：data：リードした時に返す有給休暇明細構造体
        // 【戻り値】：true：正常 false：異常
        // ==============================================================
        public bool SelectAction(string AddSQLString, ref AttNPaidHolidyaLink data, bool bConnect = true)
        {
            // Reads the rows matching AddSQLString and copies the first one into the caller's
            // object.
            StringBuilder SQLWork = new StringBuilder();
            ArrayList reader = new ArrayList();
            try
            {
                SQLWork.Append(CreateSelectSQL());
                SQLWork.Append(AddSQLString);

                // データベースに問い合わせる
                if (!ExecuteReader(SQLWork.ToString(), ref reader, bConnect))
                {
                    //異常の場合
                    return false;
                }

                //データベースにデータがありません。
                if (reader.Count == 0)
                {
                    // No matching row and a query failure both return false, and in both cases
                    // data keeps the values it had on entry.
                    return false;
                }

                foreach (object[] objwrk in reader)
                {// 構造体への編集
                    // Only the first row is mapped, in place through ref, and later rows are
                    // ignored. Which row is first depends on any ORDER BY in the appended
                    // condition.
                    Reader2Struct(objwrk, ref data);
                    break;//先頭のみ
                }
                return true;//正常に戻る
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                                    CommonMotions.GetMethodName(), ex.Message, SQLWork.ToString());
                return false;//システムエラー
            }
        }

        // ==============================================================
        // InsertActionメソッド定義
        // 【機能】  ：有給休暇明細追加
        // 【引数１】：work：追加する有給休暇明細構造体
        // 【戻り値】：true：正常 false：異常
        // ==============================================================
        public bool InsertAction(AttNPaidHolidyaLink work,  bool bConnect = true)
        {
            // Inserts one object as one row, taking both timestamps from the object itself.
            StringBuilder SQLWork = new StringBuilder();
            try
            {
                // The column list comes from TableColumn, but the VALUES below are written by hand
                // in the same order. Adding, removing or reordering an enum member needs the same
                // change here, or values land in the wrong columns.
                SQLWork.Append("INSERT INTO AttNPaidHolidyaLink");
                SQLWork.Append("(");
                bool FlastFeild = true;
                foreach (TableColumn item in Enum.GetValues(typeof(TableColumn)))
                { 
                    if (!FlastFeild)
                    {//カンマ
                        SQLWork.Append(", ");
                    }
                    SQLWork.Append(item.ToString());
                    FlastFeild = false;
                }
                SQLWork.Append(") VALUES (");
                // Numeric values are written unquoted in their default text form, so a PersonCode
                // of 5 becomes "  5".
                SQLWork.AppendFormat("  {0}", work.PersonCode);
                SQLWork.AppendFormat(", {0}", work.AttendanceNo);
                SQLWork.AppendFormat(", {0}", work.AttendanceMonth);
                SQLWork.AppendFormat(", {0}", work.OrderNo);
                SQLWork.AppendFormat(", {0}", work.PreviousYear);
                SQLWork.AppendFormat(", {0}", work.CurrentYear);
                SQLWork.AppendFormat(", {0}", work.Completed);
                // The timestamps are formatted with {0} and read by STR_TO_DATE using the same
                // pattern that CreateSelectSQL's DATE_FORMAT produces. Unlike UpdateAction, which
                // uses NOW(), the stored UpdateDate is the object's own value.
                SQLWork.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                SQLWork.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                SQLWork.Append(")");
                // データベースに問い合わせる
                if (!ExecuteNonQuery(SQLWork.ToString(), bConnect))
                {
                    //異常の場合
                    return false;
                }
                return true;//正常に戻る
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, SQLWork.ToString());
                return false;//システムエラー
            }
        }

        // ==============================================================
        // InsertActionメソッド定義
        // 【機能】  ：有給休暇明細追加
        // 【引数１】：data：追加する有給休暇明細構造体配列
        // 【戻り値】：true：正常 false：異常
        // ==============================================================
        public bool InsertAction(List<AttNPaidHolidyaLink> data, bool bConnect = true)
        {
            // Writes every object in the list as one multi-row INSERT statement.
            StringBuilder SQLWork = new StringBuilder();
            try
            {
                bool FlastFeild = true;
                // All rows go into a single statement run by one ExecuteNonQuery call. With two
                // objects, the text ends "VALUES (  1, ...), (  2, ...)".
                SQLWork.Append("INSERT INTO AttNPaidHolidyaLink");
                SQLWork.Append(" (");
                foreach (TableColumn item in Enum.GetValues(typeof(TableColumn)))
                { 
                    if (!FlastFeild)
                    {//カンマ
                        SQLWork.Append(", ");
                    }
                    SQLWork.Append(item.ToString());
                    FlastFeild = false;
                }
                SQLWork.Append(") VALUES");
                //明細の追加
                bool FlastFeildRow = true;
                foreach (AttNPaidHolidyaLink work in data)
                {
                    // The first group starts with " (" and each later group with ", (", so the
                    // groups are separated by commas.
                    if (FlastFeildRow)
                    {//先頭の場合
                        SQLWork.Append(" (");
                    }
                    else
                    {
                        SQLWork.Append(", (");
                    }
                    // Same value order as the single-row InsertAction and the TableColumn enum.
                    SQLWork.AppendFormat("  {0}", work.PersonCode);
                    SQLWork.AppendFormat(", {0}", work.AttendanceNo);
                    SQLWork.AppendFormat(", {0}", work.AttendanceMonth);
                    SQLWork.AppendFormat(", {0}", work.OrderNo);
                    SQLWork.AppendFormat(", {0}", work.PreviousYear);
                    SQLWork.AppendFormat(", {0}", work.CurrentYear);
                    SQLWork.AppendFormat(", {0}", work.Completed);
                    SQLWork.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    SQLWork.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    SQLWork.Append(")");
                    FlastFeildRow = false;
                }
                //データベースに問い合わせる
                if (!ExecuteNonQuery(SQLWork.ToString(), bConnect))
                {
                    //異常の場合
                    return false;
                }
                return true;//正常に戻る
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, SQLWork.ToString());
                return false;//システムエラー
            }
        }

        // ==============================================================
        // UpdateActionメソッド定義
        // 【機能】  ：有給休暇明細更新
        // 【引数１】：AddSQLString：更新条件文
        // 【引数２】：data：更新する有給休暇明細構造体
        // 【戻り値】：true：正常 false：異常
        // ==============================================================
        public bool UpdateAction(string AddSQLString, AttNPaidHolidyaLink data, bool bConnect = true)
        {
            // Overwrites every column except EntryDate with the values in data, for the rows
            // chosen by AddSQLString.
            StringBuilder SQLWork = new StringBuilder();
            try
            {
                //UPDATE文
                SQLWork.Append("UPDATE AttNPaidHolidyaLink");
                SQLWork.Append(" SET");
                // This includes PersonCode, AttendanceNo, AttendanceMonth and OrderNo, the columns
                // CreatePrimarykeyString filters on, so a matched row can be moved to different
                // key values.
                SQLWork.AppendFormat(" PersonCode = {0}", data.PersonCode);
                SQLWork.AppendFormat(", AttendanceNo = {0}", data.AttendanceNo);
                SQLWork.AppendFormat(", AttendanceMonth = {0}", data.AttendanceMonth);
                SQLWork.AppendFormat(", OrderNo = {0}", data.OrderNo);
                SQLWork.AppendFormat(", PreviousYear = {0}", data.PreviousYear);
                SQLWork.AppendFormat(", CurrentYear = {0}", data.CurrentYear);
                SQLWork.AppendFormat(", Completed = {0}", data.Completed);
                // UpdateDate takes the database server's clock through NOW() and ignores
                // data.UpdateDate. EntryDate is never touched.
                SQLWork.Append(", UpdateDate = NOW()");
                // AddSQLString supplies the WHERE clause with a leading space. With an empty
                // string the UPDATE applies to every row of the table.
                SQLWork.Append(AddSQLString);

                //データベースに問い合わせる
                if (!ExecuteNonQuery(SQLWork.ToString(), bConnect))
                {
                    //異常の場合
                    return false;
                }
                return true;//正常に戻る
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, SQLWork.ToString());
                return false;//システムエラー
            }
        }

        // ==============================================================
        // DeleteActionメソッド定義
        // 【機能  ：有給休暇明細削除
        // 【引数】：AddSQLString：削除条件文
        // 【戻り値】：true：正常 false：異常
        // ==============================================================
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder SQLWork = new StringBuilder();
            try
            {
                // The condition is concatenated directly after the table name with no separator,
                // so it must begin with a space. With an empty string every row is deleted.
                SQLWork.AppendFormat("{0}{1}", "DELETE FROM AttNPaidHolidyaLink", AddSQLString);

                //データベースに問い合わせる
                if (!ExecuteNonQuery(SQLWork.ToString(), bConnect))
                {
                    //異常の場合
                    return false;
                }
                return true;//正常に戻る
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, SQLWork.ToString());
                return false;//システムエラー
            }
        }

        // ==============================================================
        // UpdateFeild
        // 【機能  ：フィールド更新
        // 【引数】：strSQL：更新条件文
        // 【引数】：FeildNo：Column列挙値
        // 【引数】：value：更新する値
        // 【戻り値】：true：正常 false：異常
        // ==============================================================
        public bool UpdateFeild(string strSQL, int FeildNo, object value, bool bConnect = true)
        {
            // Updates a single column, chosen by its TableColumn number, together with UpdateDate.
            StringBuilder SQLWork = new StringBuilder();
            try
            {
                //UPDATE文
                SQLWork.Append("UPDATE AttNPaidHolidyaLink");
                SQLWork.Append(" SET");
                // FeildNo is compared with the TableColumn values, so 4 selects PreviousYear. The
                // casts unbox value, and the boxed type must match exactly. Passing a boxed int 3
                // for CurrentYear throws InvalidCastException, which is logged and returns false.
                switch (FeildNo)
                {
                    case (int)TableColumn.PersonCode:
                        SQLWork.AppendFormat(" PersonCode = {0}", (int)value);
                    break;
                    case (int)TableColumn.AttendanceNo:
                        SQLWork.AppendFormat(" AttendanceNo = {0}", (int)value);
                    break;
                    case (int)TableColumn.AttendanceMonth:
                        SQLWork.AppendFormat(" AttendanceMonth = {0}", (int)value);
                    break;
                    case (int)TableColumn.OrderNo:
                        SQLWork.AppendFormat(" OrderNo = {0}", (int)value);
                    break;
                    case (int)TableColumn.PreviousYear:
                        SQLWork.AppendFormat(" PreviousYear = {0}", (decimal)value);
                    break;
                    case (int)TableColumn.CurrentYear:
                        SQLWork.AppendFormat(" CurrentYear = {0}", (decimal)value);
                    break;
                    case (int)TableColumn.Completed:
                        SQLWork.AppendFormat(" Completed = {0}", (decimal)value);
                    break;
                }
                // UpdateDate is refreshed in the same statement. strSQL then supplies the WHERE
                // clause and must start with a space.
                SQLWork.Append(", UpdateDate = NOW()");
                SQLWork.Append(strSQL);
                //データベースに問い合わせる
                if (!ExecuteNonQuery(SQLWork.ToString(), bConnect))
                {
                    //異常の場合
                    return false;
                }
                return true;//正常に戻る
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, SQLWork.ToString());
                return false;//システムエラー
            }
        }

        // ==============================================================
        // Reader2Structメソッド定義
        // 【機能】  ：ReaderからStructへの変換
        // 【引数１】：objwrk：Reader項目
        // 【引数２】：wrk：変換先のStruct入力項目
        // 【戻り値】：なし
        // ==============================================================
        public void Reader2Struct(object[] objwrk, ref AttNPaidHolidyaLink wrk)
        {
            // Copies one reader row into wrk, reading each value at its TableColumn index.
            try
            {
                // These indexes match the column order CreateSelectSQL emits. Each value goes
                // through ToString() and is then parsed, so a row from a query with a different
                // column order would land in the wrong fields.
                wrk.PersonCode = int.Parse(objwrk[(int)TableColumn.PersonCode].ToString());
                wrk.AttendanceNo = int.Parse(objwrk[(int)TableColumn.AttendanceNo].ToString());
                wrk.AttendanceMonth = int.Parse(objwrk[(int)TableColumn.AttendanceMonth].ToString());
                wrk.OrderNo = int.Parse(objwrk[(int)TableColumn.OrderNo].ToString());
                // Decimal columns are parsed from their text form, so "1.5" becomes 1.5m.
                wrk.PreviousYear = decimal.Parse(objwrk[(int)TableColumn.PreviousYear].ToString());
                wrk.CurrentYear = decimal.Parse(objwrk[(int)TableColumn.CurrentYear].ToString());
                wrk.Completed = decimal.Parse(objwrk[(int)TableColumn.Completed].ToString());

                // The timestamp text comes from DATE_FORMAT in CreateSelectSQL, so DateTime.Parse
                // receives the yyyy/MM/dd HH:mm:ss form.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}",CommonMotions.GetMethodName(), ex.Message);
                // Rethrowing after logging lets SelectAction's own catch log the SQL and return
                // false.
                throw;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Builds a WHERE clause that starts with a space. PersonCode is always included, and each
        /// other argument only when it is not 0, so 0 means "any". For example, (5, 0, 7) gives "
        /// WHERE PersonCode = 5 AND AttendanceMonth = 7", and a stored value of 0 in those columns
        /// cannot be matched on.
        /// </summary>
        public string CreatePrimarykeyString(int PersonCode, int AttendanceNo = 0, int AttendanceMonth = 0, int OrderNo = 0)
        {
            StringBuilder SQLWork = new StringBuilder();
            try
            {
                SQLWork.AppendFormat(" WHERE PersonCode = {0}", PersonCode);
                if (AttendanceNo != 0)
                {
                    SQLWork.AppendFormat(" AND AttendanceNo = {0}", AttendanceNo);
                }
                if (AttendanceMonth != 0)
                {
                    SQLWork.AppendFormat(" AND AttendanceMonth = {0}", AttendanceMonth);
                }
                if (OrderNo != 0)
                {
                    SQLWork.AppendFormat(" AND OrderNo = {0}", OrderNo);
                }
            }
            catch (Exception ex)
            {
                // An exception is only logged, and the text built so far is still returned.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, SQLWork);
            }
            return SQLWork.ToString();
        }
    }
}
