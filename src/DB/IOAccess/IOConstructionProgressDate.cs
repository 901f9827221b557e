/*
 * Reads and writes rows of the ConstructionProgressDate table by building SQL text and converting
 * rows to and from ConstructionProgressDate objects. Each method assembles its statement in a
 * StringBuilder, appends any caller-supplied clause, and passes the text with bConnect to the
 * inherited ExecuteReader or ExecuteNonQuery. Exceptions are logged with the partial SQL and
 * returned as false. Reads go through CreateSelectSQL and then Reader2Struct, which reads the
 * columns by the positions that method emits. The CreatePrimarykeyString overloads produce a
 * leading " Where ..." clause for the other methods' AddSQLString, or for direct appending as
 * UpdateFeild does.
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

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 工事進捗日テーブルのIO処理を実現するクラスです。
    /// </summary>
    public class IOConstructionProgressDate : MySqlProcess
    {
        /// <summary>
        /// 工事進捗日テーブルクラスのコンストラクタ
        /// </summary>
        public IOConstructionProgressDate() : base(DBCommon.Instance.DBConnectString) { }

        #region メンバー変数
        /// <summary>
        /// Shared by all instances and named after the declaring type; every catch block in this
        /// class writes its error here instead of rethrowing.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        /// <summary>
        /// 工事進捗日テーブルの列名定義
        /// </summary>
        public enum ColumnName
        {
            /// <summary>
            /// Declaration order is relied on: InsertAction builds its column list from
            /// Enum.GetValues in this order, the value lists are written in the same order, and
            /// UpdateFeild's FeildNo 0–4 follows the first five members. Reordering or adding a
            /// member means changing those lists too. The upper-case ENTRYDATE and UPDATEDATE still
            /// match EntryDate and UpdateDate because MySQL column names are case-insensitive.
            /// </summary>
            ConstructionCode,       //工事コード
            ConstructionStatusFlg,  //工事状況フラグ
            PreviousStatusFlg,      //前回状況
            ChangeDate,             //状況変更日
            ChangePersonCode,       //状況変更者
            ENTRYDATE,              //登録日付
            UPDATEDATE              //更新日付
        }

        /// <summary>
        /// 工事進捗日テーブル共通のSelect用SQLを作成する。<br />
        /// 参照があれば変更すること。
        /// </summary>
        /// <returns>Select用の文字列</returns>
        private string CreateSelectSQL()
        {
            // 共通のSELECT句を作成する
            StringBuilder builder = new StringBuilder();
            // Column positions here are a contract with Reader2Struct, which reads indices 0–6 in
            // this exact order. The three dates come back as year/month/day hour:minute:second
            // text so DateTime.Parse can read them.
            builder.Append("SELECT");
            builder.Append(" ConstructionCode");             //工事コード
            builder.Append(",ConstructionStatusFlg");        //工事状況フラグ
            builder.Append(",PreviousStatusFlg");            //前回状況
            builder.Append(",DATE_FORMAT(ChangeDate, '%Y/%m/%d %H:%i:%s')");                //状況変更日
            builder.Append(",ChangePersonCode");             //状況変更者
            builder.Append(",DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");               //登録日付
            builder.Append(",DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");               //更新日付
            // No trailing space follows the table name, so any appended clause must begin with a
            // space, as CreatePrimarykeyString's " Where ..." does.
            builder.Append(" FROM ConstructionProgressDate");

            return builder.ToString();
        }

        /// <summary>
        /// 工事読み込む進捗SELECT文の実行<br />
        /// </summary>
        /// <param name="AddSQLString">SELECT文に付加するSQL文</param>
        /// <param name="data">読めだされたデータ</param>
        /// <returns>実行スターテス</returns>
        public bool SelectAction(string AddSQLString, ref List<ConstructionProgressDate> data, bool bConnect = true)
        {
            // Rows are appended to the caller's list, which is not cleared first, so reusing one
            // list across calls accumulates results.
            StringBuilder sbSQL = new StringBuilder();
            ArrayList readerList = new ArrayList();

            try
            {
                // 共通のSELECT句を作成する
                sbSQL.Append(this.CreateSelectSQL());

                //ＳＥＬＥＣＴ文に付加するSQL文を連結する。
                sbSQL.Append(AddSQLString);

                // データリーダーの取得
                if (!ExecuteReader(sbSQL.ToString(), ref readerList, bConnect))
                {
                    // A failed read returns before any row is added, leaving data as it was.
                    return false;
                }

                // 読み込んだデータをListに登録する
                foreach (object[] objwrk in readerList)
                {
                    ConstructionProgressDate wrk = new ConstructionProgressDate();
                    // Reader2Struct logs and swallows its own parse errors, so a row that fails
                    // partway is still added. It keeps the fields set before the failure and the
                    // object's defaults after it.
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception exp)
            {
                // エラー処理
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 工事進捗日の書き込みINSERT文の実行<br />
        /// </summary>
        /// <param name="data">登録するデータ</param>
        /// <returns>実行スターテス</returns>
        public bool InsertAction(List<ConstructionProgressDate> data, bool bConnect = true)
        {
            // Sends every item as a single multi-row INSERT in one ExecuteNonQuery call, so the
            // rows go in or fail together as one statement. With an empty list the text ends at "
            // VALUES" with no row, and it is still executed.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // 構築中の文章にテーブル名を追加
                bool isFirstNotFlg = true;
                sbSQL.Append("INSERT INTO ConstructionProgressDate");
                sbSQL.Append(" (");
                // Produces "(ConstructionCode, ConstructionStatusFlg, PreviousStatusFlg,
                // ChangeDate, ChangePersonCode, ENTRYDATE, UPDATEDATE)". The flag puts ", " before
                // every name but the first.
                foreach (ColumnName item in System.Enum.GetValues(typeof(ColumnName)))
                {
                    if (isFirstNotFlg == false)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(item.ToString());
                    isFirstNotFlg = false;
                }
                sbSQL.Append(") VALUES");

                // 各リストをディレクトリに入力
                bool isFirstFlg = true;
                foreach (ConstructionProgressDate wrk in data)
                {
                    // ２行目以降は","や'('を追加する
                    if (isFirstFlg == true)
                    {
                        // The first row opens with " (" and later rows with ", (", giving " (...),
                        // (...)" after VALUES.
                        sbSQL.Append(" (");
                    }
                    else
                    {
                        sbSQL.Append(", (");
                    }

                    // INSERT文に挿入する値
                    sbSQL.AppendFormat("  {0}", wrk.ConstructionCode.ToString());            //工事コード
                    sbSQL.AppendFormat(", {0}", wrk.ConstructionStatusFlg.ToString());        //工事状況フラグ
                    sbSQL.AppendFormat(", {0}", wrk.PreviousStatusFlg.ToString());            //前回状況
                    // ChangeDate is written with its default ToString and read back by STR_TO_DATE
                    // with '%Y/%m/%d %H:%i:%s'. The current culture's default text must therefore
                    // come out as year/month/day hour:minute:second for the conversion to match.
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.ChangeDate.ToString());   //状況変更日
                    sbSQL.AppendFormat(", {0}", wrk.ChangePersonCode.ToString());             //状況変更者
                    // EntryDate and UpdateDate go in through composite formatting, so they take
                    // their default string form. That form has the same year/month/day requirement
                    // as ChangeDate. Unlike UpdateAction, the stored stamps come from the object,
                    // not from the server clock.
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.EntryDate);     //登録日付
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.UpdateDate);   //更新日付
                    sbSQL.Append(")");
                    isFirstFlg = false;
                }

                // A false from ExecuteNonQuery is passed straight back without logging here.
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;  // 処理終了
            }
            catch (Exception exp)
            {
                // エラー処理
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 工事進捗日の書き込みINSERT文の実行<br />
        /// </summary>
        /// <param name="data">登録するデータ</param>
        /// <returns>実行</returns>
        public bool InsertAction(ConstructionProgressDate data, bool bConnect = true)
        {
            // Single-row form of the list overload, with the same column list and value order. A
            // null data throws inside the try, so it is logged and returns false.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // 構築中の文章にテーブル名を追加
                bool isFirstNotFlg = true;
                sbSQL.Append("INSERT INTO ConstructionProgressDate");
                sbSQL.Append(" (");
                foreach (ColumnName item in System.Enum.GetValues(typeof(ColumnName)))
                {
                    if (isFirstNotFlg == false)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(item.ToString());
                    isFirstNotFlg = false;
                }
                sbSQL.Append(") VALUES (");

                // INSERT文に挿入する値
                sbSQL.AppendFormat("  {0}", data.ConstructionCode.ToString());            //工事コード
                sbSQL.AppendFormat(", {0}", data.ConstructionStatusFlg.ToString());        //工事状況フラグ
                sbSQL.AppendFormat(", {0}", data.PreviousStatusFlg.ToString());            //前回状況
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.ChangeDate.ToString());   //状況変更日
                sbSQL.AppendFormat(", {0}", data.ChangePersonCode.ToString());             //状況変更者
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);     //登録日付
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);   //更新日付
                sbSQL.Append(")");

                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;  // 処理終了
            }
            catch (Exception exp)
            {
                // エラー処理
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 工事進捗日テーブルの更新処理<br />
        /// </summary>
        /// <param name="AddSQLString">UPDATE文に付加するSQL文</param>
        /// <param name="data">登録するデータ</param>
        /// <returns>実行スターテス</returns>
        public bool UpdateAction(string AddSQLString, ConstructionProgressDate data, bool bConnect = true)
        {
            // Overwrites all five data columns, including ConstructionCode itself, and stamps
            // UpdateDate with the server's NOW(). EntryDate is left untouched. AddSQLString
            // supplies the WHERE clause; without one, every row in the table receives these
            // values.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Append("UPDATE ConstructionProgressDate");
                sbSQL.Append(" SET");

                sbSQL.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode.ToString());            //工事コード
                sbSQL.AppendFormat(",ConstructionStatusFlg = {0}", data.ConstructionStatusFlg.ToString());        //工事状況フラグ
                sbSQL.AppendFormat(",PreviousStatusFlg = {0}", data.PreviousStatusFlg.ToString());            //前回状況
                sbSQL.AppendFormat(",ChangeDate = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.ChangeDate.ToString());   //状況変更日
                sbSQL.AppendFormat(",ChangePersonCode = {0}", data.ChangePersonCode.ToString());             //状況変更者
                sbSQL.Append(", UpdateDate = NOW()");

                sbSQL.Append(AddSQLString);

                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;  // 処理終了
            }
            catch (Exception exp)
            {
                // エラー処理
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, sbSQL.ToString());
                return false;
            }
        }


        /// <summary>
        /// 工事進捗日テーブルの削除処理
        /// 
        /// 条件に一致する工事進捗日を，
        /// TABLE（工事進捗日テーブル）から削除する． <br />
        ///
        /// 物理削除
        /// </summary>
        /// <param name="AddSQLString">検索文字列</param>
        /// <returns>実行スターテス</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // Physically removes the rows matched by AddSQLString, appended directly after the
                // table name, so it needs its own leading space. An empty clause deletes every
                // row.
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM ConstructionProgressDate", AddSQLString);

                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                //戻り値
                return true;
            }
            catch (Exception exp)
            {
                // エラー処理
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 工事進捗日の項目更新処理<br />
        /// </summary>
        /// <param name="ConstructionCode">更新対象データの工事コード</param>
        /// <param name="ChangeDate">更新対象データの状況変更日</param>
        /// <param name="FeildNo">更新項目番号</param>
        /// <param name="value">更新値</param>
        /// <returns>実行スターテス</returns>
        public bool UpdateFeild(int ConstructionCode, DateTime ChangeDate, int FeildNo, object value, bool bConnect = true)
        {
            // Changes one column, chosen by FeildNo, on the row keyed by ConstructionCode and
            // ChangeDate, and always refreshes UpdateDate. The value is unboxed with (int) or
            // (DateTime). A value of another boxed type throws InvalidCastException, which is
            // caught, logged and returned as false.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Append("UPDATE ConstructionProgressDate");
                sbSQL.Append(" SET");

                // FeildNo 0–4 follow the first five ColumnName members: code, status flag,
                // previous status, change date, change person.
                switch (FeildNo)
                {
                    case 0: //工事コード
                        sbSQL.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
                        break;

                    case 1: //工事状況フラグ
                        sbSQL.AppendFormat(" ConstructionStatusFlg = {0}", ((int)value).ToString());
                        break;

                    case 2: //前回状況
                        sbSQL.AppendFormat(" PreviousStatusFlg = {0}", ((int)value).ToString());
                        break;

                    case 3: //状況変更日
                        // Setting ChangeDate changes part of the key. The row is still found by
                        // the old ChangeDate passed as the method argument, since the WHERE clause
                        // is built from that parameter.
                        sbSQL.AppendFormat(" ChangeDate = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", ((DateTime)value).ToString());
                        break;

                    case 4: //状況変更者
                        sbSQL.AppendFormat(" ChangePersonCode = {0}", ((int)value).ToString());
                        break;
                }
                sbSQL.Append(", UpdateDate = NOW()");

                //更新対象データ
                sbSQL.Append(CreatePrimarykeyString(ConstructionCode, ChangeDate));

                //更新内容を更新（処理）
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;  // 処理終了
            }
            catch (Exception exp)
            {
                // エラー処理
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// Readerの読み込みを構造体に代入する<br />
        /// 「工事進捗日テーブル」の項目を入れ替える際は要変更。　<br />
        /// </summary>
        /// <param name="objwrk">reader</param>
        /// <param name="wrk">ConstructionProgressDate</param>
        public void Reader2Struct(object[] objwrk, ref ConstructionProgressDate wrk)
        {
            // Reads indices 0–6 in CreateSelectSQL's column order, turning each value to text and
            // parsing it. A database NULL becomes an empty string and makes Parse throw. Errors
            // are logged, not rethrown, so the caller cannot tell a failed row from a good one,
            // and fields assigned before the failure keep their new values.
            try
            {
                //工事コード
                wrk.ConstructionCode = Int32.Parse(objwrk[0].ToString());
                //工事状況フラグ
                wrk.ConstructionStatusFlg = Int32.Parse(objwrk[1].ToString());
                //前回状況
                wrk.PreviousStatusFlg = Int32.Parse(objwrk[2].ToString());
                //状況変更日
                wrk.ChangeDate = DateTime.Parse(objwrk[3].ToString());
                //状況変更者
                wrk.ChangePersonCode = Int32.Parse(objwrk[4].ToString());
                //登録日付
                wrk.EntryDate = DateTime.Parse(objwrk[5].ToString());
                //更新日付
                wrk.UpdateDate = DateTime.Parse(objwrk[6].ToString());
            }
            catch (MySqlException exp)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 英語表記のIDが不明の際に主キーでリストを作る際に使う。
        /// 工事進捗日テーブル
        /// 「工事コード」
        /// </summary>
        /// <returns>追加条件のＳＥＬＥＣＴ文</returns>
        public string CreatePrimarykeyString(int ConstructionCode)
        {
            // Builds a condition on the construction code alone, e.g. 5 gives " Where
            // ConstructionCode = 5", matching every change row of that construction. The leading
            // space lets it follow the table name directly.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode.ToString());
                return sbSQL.ToString();
            }
            catch (Exception exp)
            {
                // エラー処理
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, sbSQL.ToString());
                return String.Empty;
            }
        }

        /// <summary>
        /// 英語表記のIDが不明の際に主キーでリストを作る際に使う。
        /// 工事進捗日テーブル
        /// 「工事コード,状況変更日」
        /// </summary>
        /// <returns>追加条件のＳＥＬＥＣＴ文</returns>
        public string CreatePrimarykeyString(int ConstructionCode, DateTime ChangeDate)
        {
            // Adds the change date to the code condition so one status change is matched. The date
            // uses its default ToString, with the same year/month/day format requirement as the
            // INSERT methods. On an exception the empty result leaves a caller's statement with no
            // WHERE clause.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode.ToString());
                sbSQL.AppendFormat(" And ChangeDate = STR_TO_DATE('{0}', '%Y/%m/%d %H:%i:%s')", ChangeDate.ToString());
                return sbSQL.ToString();
            }
            catch (Exception exp)
            {
                // エラー処理
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, sbSQL.ToString());
                return String.Empty;
            }
        }
    }
}
