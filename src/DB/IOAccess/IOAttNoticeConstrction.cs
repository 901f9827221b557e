/*
 * Reads and writes rows of the AttNoticeConstrction table, mapping each row to and from an
 * AttNoticeConstrction object with SQL text built at runtime. The TableColumn enum fixes the
 * column order shared by the SELECT, the INSERT column list and the indexes Reader2Struct reads.
 * ConstructionName, the one text column, is passed through EscapeText and wrapped in single quotes
 * wherever it is written. CreatePrimarykeyString builds the WHERE clauses used by UpdateFeild and
 * CreateNewOrderNo. CreateNewOrderNo returns the OrderNo one above the current maximum for a
 * person, attendance number and month.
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
 * 外注予定入力 入出力クラス
 * 作成日 ：2016.3.23
 * 機能＿ ：外注予定入力テーブルに対する追加、修正、削除、照会の処理を行う
 */
namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// The base class MySqlProcess is built on DBCommon.Instance.DBConnectString and supplies
    /// ExecuteReader and ExecuteNonQuery. The enum members, in declaration order 0 to 7, must equal
    /// the table's column names, because their ToString() text goes into the SQL.
    /// </summary>
    public class IOAttNoticeConstrction : MySqlProcess
    {
        /// <summary>
        /// システムログ用
        /// </summary>
        private static readonly ILog logger =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        // ==============================================================
        // 外注予定入力項目名数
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
            /// 工事ＣＤ
            /// </summary>
            ConstructionCode,
            /// <summary>
            /// 工事名
            /// </summary>
            ConstructionName,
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
        public IOAttNoticeConstrction()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// ＳＱＬ文字列リテラル用のエスケープ
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>エスケープ済の値</returns>
        private static string EscapeText(string value)
        {
            // A null value becomes an empty string, so a missing name is stored as ''. Other text
            // goes through MySqlHelper.EscapeString, which escapes quote and backslash characters,
            // and callers add the surrounding quotes themselves.
            return value == null ? string.Empty : MySqlHelper.EscapeString(value);
        }

        // ==============================================================
        // CreateSelectSQLメソッド定義
        // 【機能】  ：外注予定入力取得ＳＱＬを生成
        // 【引数】  ：なし
        // 【戻り値】：外注予定入力取得ＳＱＬ
        // ==============================================================
        private string CreateSelectSQL()
        {
            // Produces "SELECT PersonCode, AttendanceNo, ... FROM AttNoticeConstrction" with no
            // WHERE clause, so callers append their own condition.
            StringBuilder SQLWork = new StringBuilder();
            SQLWork.Append("SELECT");
            // Marks the first column so that the comma is skipped only there.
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
                    // Timestamps come back as yyyy/MM/dd HH:mm:ss text, which Reader2Struct turns
                    // into DateTime with DateTime.Parse.
                    SQLWork.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", stfeild);
                }
                else
                {
                    SQLWork.AppendFormat(" {0}", stfeild);
                }
                FlastFeild = false;
            }
            // The query ends right after the table name, so an appended condition needs a leading
            // space.
            SQLWork.Append(" FROM AttNoticeConstrction");

            return SQLWork.ToString();
        }

        // ==============================================================
        // SelectActionメソッド定義
        // 【機能】  ：外注予定入力取得(構造体配列)
        // 【引数１】：追加条件文
        // 【引数２】：data：リードした時に返す外注予定入力構造体配列
        // 【戻り値】：true：正常 false：異常
        // ==============================================================
        public bool SelectAction(string AddSQLString, ref List<AttNoticeConstrction> data, bool bConnect = true)
        {
            // Reads rows matching AddSQLString and appends one mapped object per row to the
            // caller's list.
            StringBuilder SQLWork = new StringBuilder();
            ArrayList reader = new ArrayList();
            try
            {
                SQLWork.Append(CreateSelectSQL());
                // AddSQLString follows the table name directly, as in " WHERE PersonCode = 5 ORDER
                // BY OrderNo". An empty string reads every row.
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
                    // Reader2Struct here logs conversion errors without rethrowing, unlike the
                    // paid-holiday reader. A row that fails to parse is therefore still added,
                    // with only the fields before the failing one filled in from the row.
                    AttNoticeConstrction work = new AttNoticeConstrction();
                    Reader2Struct(objwrk, ref work);
                    // Rows are appended to the caller's list, which is not cleared. An empty
                    // result returns true with the list unchanged.
                    data.Add(work);
                }
                return true;//正常に戻る
            }
            catch (Exception ex)
            {
                // The log includes the SQL text, and rows added before the exception stay in the
                // list.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                                    CommonMotions.GetMethodName(), ex.Message, SQLWork.ToString());
                return false;//システムエラー
            }
        }

        // ==============================================================
        // SelectActionメソッド定義
        // 【機能】  ：外注予定入力取得 (構造体)
        // 【引数１】：追加条件文
        // 【引数２】：data：リードした時に返す外注予定入力構造体
        // 【戻り値】：true：正常 false：異常
        // ==============================================================
        public bool SelectAction(string AddSQLString, ref AttNoticeConstrction data, bool bConnect = true)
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
                    // False covers both "no matching row" and a query failure. In either case data
                    // is left as it was passed in.
                    return false;
                }

                foreach (object[] objwrk in reader)
                {// 構造体への編集
                    // Only the first row is copied into the caller's object through ref, and the
                    // remaining rows are ignored.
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
        // 【機能】  ：外注予定入力追加
        // 【引数１】：work：追加する外注予定入力構造体
        // 【戻り値】：true：正常 false：異常
        // ==============================================================
        public bool InsertAction(AttNoticeConstrction work,  bool bConnect = true)
        {
            // Inserts one object as one row, using the object's own EntryDate and UpdateDate.
            StringBuilder SQLWork = new StringBuilder();
            try
            {
                // The VALUES below are written by hand in TableColumn order, so any change to the
                // enum needs a matching change here.
                SQLWork.Append("INSERT INTO AttNoticeConstrction");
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
                SQLWork.AppendFormat("  {0}", work.PersonCode);
                SQLWork.AppendFormat(", {0}", work.AttendanceNo);
                SQLWork.AppendFormat(", {0}", work.AttendanceMonth);
                SQLWork.AppendFormat(", {0}", work.OrderNo);
                SQLWork.AppendFormat(", {0}", work.ConstructionCode);
                // ConstructionName is the only quoted value. EscapeText escapes it, so a name
                // containing an apostrophe stays a single string literal.
                SQLWork.AppendFormat(",'{0}'", EscapeText(work.ConstructionName));
                // Both timestamps come from the object. STR_TO_DATE parses them with the same
                // pattern that DATE_FORMAT uses in CreateSelectSQL.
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
        // 【機能】  ：外注予定入力追加
        // 【引数１】：data：追加する外注予定入力構造体配列
        // 【戻り値】：true：正常 false：異常
        // ==============================================================
        public bool InsertAction(List<AttNoticeConstrction> data, bool bConnect = true)
        {
            // Writes every object in the list in one INSERT statement.
            StringBuilder SQLWork = new StringBuilder();
            try
            {
                bool FlastFeild = true;
                // Each object becomes its own VALUES group, and all are sent in a single
                // ExecuteNonQuery. With three objects, the text ends " (...), (...), (...)".
                SQLWork.Append("INSERT INTO AttNoticeConstrction");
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
                foreach (AttNoticeConstrction work in data)
                {
                    // Only the first group lacks the leading comma.
                    if (FlastFeildRow)
                    {//先頭の場合
                        SQLWork.Append(" (");
                    }
                    else
                    {
                        SQLWork.Append(", (");
                    }
                    SQLWork.AppendFormat("  {0}", work.PersonCode);
                    SQLWork.AppendFormat(", {0}", work.AttendanceNo);
                    SQLWork.AppendFormat(", {0}", work.AttendanceMonth);
                    SQLWork.AppendFormat(", {0}", work.OrderNo);
                    SQLWork.AppendFormat(", {0}", work.ConstructionCode);
                    // The name is escaped and quoted exactly as in the single-row InsertAction,
                    // keeping the value order identical.
                    SQLWork.AppendFormat(",'{0}'", EscapeText(work.ConstructionName));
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
        // 【機能】  ：外注予定入力更新
        // 【引数１】：AddSQLString：更新条件文
        // 【引数２】：data：更新する外注予定入力構造体
        // 【戻り値】：true：正常 false：異常
        // ==============================================================
        public bool UpdateAction(string AddSQLString, AttNoticeConstrction data, bool bConnect = true)
        {
            // Overwrites every column except EntryDate with the values in data, for the rows
            // chosen by AddSQLString.
            StringBuilder SQLWork = new StringBuilder();
            try
            {
                //UPDATE文
                SQLWork.Append("UPDATE AttNoticeConstrction");
                SQLWork.Append(" SET");
                // The key columns PersonCode, AttendanceNo, AttendanceMonth and OrderNo are
                // rewritten too, since they are part of the SET list.
                SQLWork.AppendFormat(" PersonCode = {0}", data.PersonCode);
                SQLWork.AppendFormat(", AttendanceNo = {0}", data.AttendanceNo);
                SQLWork.AppendFormat(", AttendanceMonth = {0}", data.AttendanceMonth);
                SQLWork.AppendFormat(", OrderNo = {0}", data.OrderNo);
                SQLWork.AppendFormat(", ConstructionCode = {0}", data.ConstructionCode);
                SQLWork.AppendFormat(", ConstructionName = '{0}'", EscapeText(data.ConstructionName));
                // UpdateDate takes the server time from NOW(), not data.UpdateDate.
                SQLWork.Append(", UpdateDate = NOW()");
                // AddSQLString is the WHERE clause with a leading space. With an empty string
                // every row is updated.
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
        // 【機能  ：外注予定入力削除
        // 【引数】：AddSQLString：削除条件文
        // 【戻り値】：true：正常 false：異常
        // ==============================================================
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder SQLWork = new StringBuilder();
            try
            {
                // The condition is appended with no separator, so it must begin with a space. An
                // empty string deletes every row.
                SQLWork.AppendFormat("{0}{1}", "DELETE FROM AttNoticeConstrction", AddSQLString);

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
        // 【引数】：PersonCode：社員コード
        // 【引数】：AttendanceMonth：勤怠年月
        // 【引数】：FeildNo：Column列挙値
        // 【引数】：value：更新する値
        // 【戻り値】：true：正常 false：異常
        // ==============================================================
        public bool UpdateFeild(int PersonCode, int AttendanceMonth, int FeildNo, object value, bool bConnect = true)
        {
            // Sets one column, chosen by its TableColumn number, on the rows of one person and
            // month, and refreshes UpdateDate.
            StringBuilder SQLWork = new StringBuilder();
            try
            {
                //UPDATE文
                SQLWork.Append("UPDATE AttNoticeConstrction");
                SQLWork.Append(" SET");
                // The int cases unbox value, so it must be a boxed int. ConstructionName uses
                // value.ToString() instead, so any type works there, and 12 is stored as '12'. A
                // null value throws in any case, which is caught and returns false.
                switch (FeildNo)
                {
                    case (int)TableColumn.PersonCode:
                        SQLWork.AppendFormat(" PersonCode = {0}", (int)value);
                    break;
                    case (int)TableColumn.AttendanceMonth:
                        SQLWork.AppendFormat(" AttendanceMonth = {0}", (int)value);
                    break;
                    case (int)TableColumn.OrderNo:
                        SQLWork.AppendFormat(" OrderNo = {0}", (int)value);
                    break;
                    case (int)TableColumn.AttendanceNo:
                        SQLWork.AppendFormat(" AttendanceNo = {0}", (int)value);
                    break;
                    case (int)TableColumn.ConstructionCode:
                        SQLWork.AppendFormat(" ConstructionCode = {0}", (int)value);
                    break;
                    case (int)TableColumn.ConstructionName:
                        SQLWork.AppendFormat(" ConstructionName = '{0}'", EscapeText(value.ToString()));
                    break;
                }
                // UpdateDate is refreshed in the same statement as the chosen column.
                SQLWork.Append(", UpdateDate = NOW()");
                // Filters only on PersonCode and, when it is not 0, AttendanceMonth. AttendanceNo
                // is passed as 0 and OrderNo defaults to 0, so every row of that person and month
                // changes. For example, (5, 7) gives " WHERE PersonCode = 5 AND AttendanceMonth =
                // 7".
                SQLWork.Append(CreatePrimarykeyString(PersonCode, 0, AttendanceMonth));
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
        public void Reader2Struct(object[] objwrk, ref AttNoticeConstrction wrk)
        {
            // Copies one reader row into wrk, reading each value at its TableColumn index.
            try
            {
                // The indexes follow TableColumn and so match CreateSelectSQL's column order.
                wrk.PersonCode = int.Parse(objwrk[(int)TableColumn.PersonCode].ToString());
                wrk.AttendanceNo = int.Parse(objwrk[(int)TableColumn.AttendanceNo].ToString());
                wrk.AttendanceMonth = int.Parse(objwrk[(int)TableColumn.AttendanceMonth].ToString());
                wrk.OrderNo = int.Parse(objwrk[(int)TableColumn.OrderNo].ToString());
                wrk.ConstructionCode = int.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());
                // ConstructionName is taken as text without parsing.
                wrk.ConstructionName = objwrk[(int)TableColumn.ConstructionName].ToString();

                // Parses the yyyy/MM/dd HH:mm:ss text produced by DATE_FORMAT in CreateSelectSQL.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException ex)
            {
                // Both handlers only log. The exception does not reach the caller, and wrk keeps
                // whatever fields were assigned before the failure.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}",CommonMotions.GetMethodName(), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// PersonCode always appears, and each other argument is added only when it is not 0, so 0
        /// means no filter on that column. For example, (5, 3, 7, 2) gives " WHERE PersonCode = 5
        /// AND AttendanceNo = 3 AND AttendanceMonth = 7 AND OrderNo = 2".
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
                // An exception is only logged, and the clause built so far is still returned.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, SQLWork);
            }
            return SQLWork.ToString();
        }

        /// <summary>
        /// 適用順を作成する
        /// </summary>
        /// <param name="PersonCode">社員コード</param>
        /// <param name="AtNo">勤怠番号</param>
        /// <param name="AtMonth">勤怠年月</param>
        /// <returns>適用順</returns>
        public int CreateNewOrderNo(int PersonCode, int AtNo, int AtMonth, bool bConnect = true)
        {
            // Returns the OrderNo one above the current maximum for the given person, attendance
            // number and month.
            try
            {
                StringBuilder SQLWork = new StringBuilder();
                ArrayList reader = new ArrayList();
                // When nothing matches, MAX returns NULL and ifnull turns it into 0, so the first
                // entry gets 1. With existing OrderNo values 1, 2 and 4, the result is 5.
                SQLWork.Append("Select ifnull(MAX(OrderNo), 0) + 1 As MaxNo From AttNoticeConstrction");
                // OrderNo is left at 0, so the maximum is taken over all orders. An AtNo or
                // AtMonth of 0 widens the search to every value of that column.
                SQLWork.Append(CreatePrimarykeyString(PersonCode, AtNo, AtMonth));
                //データベースに問い合わせる
                if (!ExecuteReader(SQLWork.ToString(), ref reader,bConnect))
                {
                    //異常の場合
                    return 1;
                }
                //データベースにデータがありません。
                if (reader.Count == 0)
                {
                    // A query failure, an empty reader and an exception all return 1, the same
                    // value an empty match yields.
                    return 1;
                }
                // The single MaxNo value sits in the first column of the first row and is
                // converted with CommonMotions.cnvInt.
                return CommonMotions.cnvInt(((object[])reader[0])[0]);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",CommonMotions.GetMethodName(1), ex.Message);
                return 1;
            }
        }
    }
}
