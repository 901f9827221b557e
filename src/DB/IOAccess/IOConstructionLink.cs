/*
 * Reads and writes the ConstructionLink table as ConstructionLink objects by composing SQL as text
 * and running it through the inherited ExecuteReader and ExecuteNonQuery. CreateSelectSQL lists
 * the columns in TableColumn order, and Reader2Struct reads each row by those ordinals. The INSERT
 * methods take their column list from the enum and write their values in the same order. The
 * Select, Update and Delete methods append a caller-supplied WHERE fragment as given, which
 * CreatePrimarykeyString can produce, while UpdateFeild and UpdateFeild2 change one key column
 * chosen by a TableColumn number. The Select, Insert, Update and Delete methods log exceptions
 * with the SQL text and return false.
 */
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 工事リンク情報　テーブルアクセスIOクラス
    /// </summary>
    public class IOConstructionLink : MySqlProcess
    {
        /// <summary>DBレイヤ用ロギングオブジェクト</summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// enum:テーブルカラム
        /// </summary>
        public enum TableColumn
        {
            /// <summary>
            /// Starting at 0 makes each member's (int) value its zero-based position in the SELECT
            /// list, from ConstructionCode 0 to UpdateDate 4. UpdateFeild and UpdateFeild2 also
            /// compare FeildNo against these values.
            /// </summary>
            [StringValue("工番")]
            ConstructionCode = 0,
            [StringValue("枝番")]
            FluctuationCode,
            [StringValue("工番状態")]
            LinkType,
            [StringValue("登録日時")]
            EntryDate,
            [StringValue("更新日時")]
            UpdateDate,
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOConstructionLink() : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// 基本SELECT文を作成する
        /// </summary>
        /// <returns>string</returns>
        private string CreateSelectSQL()
        {
            // The column list is written out by hand, so it has to follow the TableColumn order
            // for Reader2Struct's indexes to line up. The timestamps come back as year/month/day
            // hour:minute:second text, and no trailing space is added after the table name.
            StringBuilder sbSQLCommand = new StringBuilder();
            sbSQLCommand.Append("SELECT");
            sbSQLCommand.Append("  ConstructionCode, FluctuationCode, LinkType");
            sbSQLCommand.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sbSQLCommand.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            sbSQLCommand.Append(" FROM ConstructionLink");
            return sbSQLCommand.ToString();
        }

        /// <summary>
        /// SELECT文を実行:単一行
        /// </summary>
        /// <param name="AddSQLString">追加するWHERE句</param>
        /// <param name="data">ConstructionLinkクラス</param>
        /// <param name="bConnect">再接続フラグ省略時はTrue</param>
        /// <returns>boolean：True=成功,False=失敗</returns>
        public bool SelectAction(string AddSQLString, ref ConstructionLink data, bool bConnect = true)
        {
            StringBuilder sbSQLCommand = new StringBuilder();
            ArrayList arData = new ArrayList();

            try
            {
                //基本形
                sbSQLCommand.Append(CreateSelectSQL());

                //追加SQLの実行
                sbSQLCommand.Append(AddSQLString);
                //Execute呼出し
                if (!ExecuteReader(sbSQLCommand.ToString(), ref arData, bConnect))
                {
                    return false;
                }
                // An empty result gives false, the same value as a failed query, and data keeps
                // whatever it held before.
                if (arData.Count == 0)
                {
                    return false;
                }
                foreach (object[] obj in arData)
                {
                    Reader2Struct(obj, ref data);
                    // Only the first row is copied into data; further matches are ignored.
                    break; //1行で終了
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQLCommand.ToString());
                return false;
            }
        }

        /// <summary>
        /// SELECT文を実行:複数行　リスト返し
        /// </summary>
        /// <param name="AddSQLString">追加するWHERE句</param>
        /// <param name="data">ConstructionLinkクラスのリスト</param>
        /// <param name="bConnect">再接続フラグ省略時はTrue</param>
        /// <returns>boolean：True=成功,False=失敗</returns>
        public bool SelectAction(string AddSQLString, ref List<ConstructionLink> data, bool bConnect = true)
        {
            StringBuilder sbSQLCommand = new StringBuilder();
            ArrayList arData = new ArrayList();

            try
            {
                //基本形
                sbSQLCommand.Append(CreateSelectSQL());

                //追加SQLの実行
                sbSQLCommand.Append(AddSQLString);
                //Execute呼出し
                if (!ExecuteReader(sbSQLCommand.ToString(), ref arData, bConnect))
                {
                    return false;
                }

                // Each row gets a fresh ConstructionLink, which is appended to data without
                // clearing the list first.
                foreach (object[] obj in arData)
                {
                    var temp = new ConstructionLink();
                    Reader2Struct(obj, ref temp);
                    data.Add(temp);
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQLCommand.ToString());
                return false;
            }
        }

        /// <summary>
        /// INSERT文を実行
        /// </summary>
        /// <param name="data">ConstructionLinkクラス</param>
        /// <param name="bConnect">再接続フラグ省略時はTrue</param>
        /// <returns>boolean：True=成功,False=失敗</returns>
        public bool InsertAction(ConstructionLink data, bool bConnect = true)
        {
            StringBuilder sbSQLCommand = new StringBuilder();

            try
            {
                bool firstFlg = true;

                sbSQLCommand.Append("INSERT INTO ConstructionLink");
                sbSQLCommand.Append(" (");

                // Column names come from TableColumn in declaration order, and this must match the
                // order of the values written below.
                foreach (TableColumn tmpType in TableColumn.GetValues(typeof(TableColumn)))
                {
                    if (!firstFlg) sbSQLCommand.Append(", ");
                    sbSQLCommand.Append(tmpType.ToString());
                    firstFlg = false;
                }

                sbSQLCommand.Append(") VALUES (");
                sbSQLCommand.AppendFormat("  {0}", data.ConstructionCode);
                sbSQLCommand.AppendFormat(", {0}", data.FluctuationCode);
                sbSQLCommand.AppendFormat(", {0}", data.LinkType);
                // EntryDate and UpdateDate are taken from data rather than NOW(). Each DateTime is
                // formatted by its default culture-dependent ToString, while STR_TO_DATE expects
                // year/month/day with slashes and hour:minute:second with colons, so the culture's
                // format has to produce that layout.
                sbSQLCommand.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                sbSQLCommand.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                sbSQLCommand.Append(")");

                //追加SQLの実行
                if (!ExecuteNonQuery(sbSQLCommand.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQLCommand.ToString());
                return false;
            }
        }

        /// <summary>
        /// INSERT文を実行
        /// </summary>
        /// <param name="data">ConstructionLinkクラスのリスト</param>
        /// <param name="bConnect">再接続フラグ省略時はTrue</param>
        /// <returns>boolean：True=成功,False=失敗</returns>
        public bool InsertAction(List<ConstructionLink> data, bool bConnect = true)
        {
            StringBuilder sbSQLCommand = new StringBuilder();

            try
            {
                bool firstFlg = true;

                sbSQLCommand.Append("INSERT INTO ConstructionLink");
                sbSQLCommand.Append(" (");
                foreach (TableColumn tmpType in TableColumn.GetValues(typeof(TableColumn)))
                {
                    if (!firstFlg) sbSQLCommand.Append(", ");
                    sbSQLCommand.Append(tmpType.ToString());
                    firstFlg = false;
                }
                sbSQLCommand.Append(") VALUES");

                // firstFlg is reset after the column loop so that only the first tuple lacks a
                // leading comma. Two items give "VALUES ( ...), ( ...)" in one statement.
                firstFlg = true;
                foreach (ConstructionLink work in data)
                {
                    if (firstFlg)
                    {
                        sbSQLCommand.Append(" (");
                    }
                    else
                    {
                        sbSQLCommand.Append(", (");
                    }
                    sbSQLCommand.AppendFormat("  {0}", work.ConstructionCode);
                    sbSQLCommand.AppendFormat(", {0}", work.FluctuationCode);
                    sbSQLCommand.AppendFormat(", {0}", work.LinkType);
                    sbSQLCommand.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sbSQLCommand.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sbSQLCommand.Append(")");
                    firstFlg = false;
                }

                //追加SQLの実行
                if (!ExecuteNonQuery(sbSQLCommand.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQLCommand.ToString());
                return false;
            }
        }

        /// <summary>
        /// UPDATE文を実行
        /// </summary>
        /// <param name="AddSQLString">追加するWHERE句</param>
        /// <param name="data">ConstructionLinkクラス</param>
        /// <param name="bConnect">再接続フラグ省略時はTrue</param>
        /// <returns>boolean：True=成功,False=失敗</returns>
        public bool UpdateAction(string AddSQLString, ConstructionLink data, bool bConnect = true)
        {
            StringBuilder sbSQLCommand = new StringBuilder();

            try
            {
                //基本形
                sbSQLCommand.Append("UPDATE ConstructionLink");
                sbSQLCommand.Append(" SET");
                
                // Both key columns are rewritten from data, so AddSQLString selects rows by their
                // current key and this can move them to a new key. EntryDate is left unchanged and
                // UpdateDate takes the server clock.
                sbSQLCommand.AppendFormat("  ConstructionCode = {0}", data.ConstructionCode);
                sbSQLCommand.AppendFormat(", FluctuationCode = {0}", data.FluctuationCode);
                sbSQLCommand.AppendFormat(", LinkType = {0}", data.LinkType);
                sbSQLCommand.Append(", UpdateDate = NOW()");

                //追加SQLの実行
                sbSQLCommand.Append(AddSQLString);
                if (!ExecuteNonQuery(sbSQLCommand.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQLCommand.ToString());
                return false;
            }
        }

        /// <summary>
        /// DELETE文を実行
        /// </summary>
        /// <param name="AddSQLString">追加するWHERE句</param>
        /// <param name="bConnect">再接続フラグ省略時はTrue</param>
        /// <returns>boolean：True=成功,False=失敗</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQLCommand = new StringBuilder();
            try
            {
                //基本形
                sbSQLCommand.AppendFormat("{0}{1}", "DELETE FROM ConstructionLink", AddSQLString);

                if (!ExecuteNonQuery(sbSQLCommand.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQLCommand.ToString());
                return false;
            }
        }

        /// <summary>
        /// Reader2Struct:読込データを構造体に変換
        /// </summary>
        /// <param name="objwrk">読込データ</param>
        /// <param name="wrk">ConstructionLinkクラス</param>
        public void Reader2Struct(object[] objwrk, ref ConstructionLink wrk)
        {
            // Reads by TableColumn ordinals from a row in CreateSelectSQL order. Errors are logged
            // and not rethrown, so SelectAction still returns true after a parse failure. Fields
            // set before the failing one keep their new values, and the rest keep what wrk held.
            try {
                wrk.ConstructionCode = int.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());
                wrk.FluctuationCode = int.Parse(objwrk[(int)TableColumn.FluctuationCode].ToString());
                wrk.LinkType = int.Parse(objwrk[(int)TableColumn.LinkType].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException e)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), e.Message);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), e.Message);
            }
        }

        /// <summary>
        /// Sets the column that FeildNo names, either ConstructionCode or FluctuationCode, plus
        /// UpdateDate. It changes every row with the given ConstructionCode, because
        /// CreatePrimarykeyString is called with FluctuationCode at its default 0 and so adds no
        /// branch condition. For example, (100, 1, 3) gives "UPDATE ConstructionLink SET
        /// FluctuationCode = 3, UpdateDate = NOW() Where ConstructionCode = 100". value must box an
        /// int; any other type throws InvalidCastException, which the catch turns into false.
        /// </summary>
        public bool UpdateFeild(int ConstructionCode, int FeildNo, object value, bool bConnect = true)
        {
            StringBuilder sbSQLCommand = new StringBuilder();

            try
            {
                //基本形
                sbSQLCommand.Append("UPDATE ConstructionLink");
                sbSQLCommand.Append(" SET");

                switch (FeildNo)
                {
                    case (int)TableColumn.ConstructionCode:
                        sbSQLCommand.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.FluctuationCode:
                        sbSQLCommand.AppendFormat(" FluctuationCode = {0}", ((int)value).ToString());
                        break;
                }
                sbSQLCommand.Append(", UpdateDate = NOW()");
                sbSQLCommand.Append(this.CreatePrimarykeyString(ConstructionCode));

                if (!ExecuteNonQuery(sbSQLCommand.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQLCommand.ToString());
                return false;
            }
        }


        /// <summary>
        /// Uses the same column choice as UpdateFeild, but rows are selected by FluctuationCode
        /// alone, so every row with that number is changed whatever its ConstructionCode. For
        /// example, (2, 0, 100) gives "UPDATE ConstructionLink SET ConstructionCode = 100,
        /// UpdateDate = NOW() WHERE FluctuationCode = 2".
        /// </summary>
        public bool UpdateFeild2(int FluctuationCode, int FeildNo, object value, bool bConnect = true)
        {
            StringBuilder sbSQLCommand = new StringBuilder();

            try
            {
                //基本形
                sbSQLCommand.Append("UPDATE ConstructionLink");
                sbSQLCommand.Append(" SET");

                switch (FeildNo)
                {
                    case (int)TableColumn.ConstructionCode:
                        sbSQLCommand.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.FluctuationCode:
                        sbSQLCommand.AppendFormat(" FluctuationCode = {0}", ((int)value).ToString());
                        break;
                }
                sbSQLCommand.Append(", UpdateDate = NOW()");
                sbSQLCommand.AppendFormat(" WHERE FluctuationCode = {0}", FluctuationCode);

                if (!ExecuteNonQuery(sbSQLCommand.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQLCommand.ToString());
                return false;
            }
        }

        /// <summary>
        /// プライマリキー文字列作成メソッド(抽出条件)
        /// </summary>
        /// <param name="ConstructionCode">工番</param>
        /// <param name="FluctuationCode">枝番</param>
        /// <returns>プライマリキー文字列</returns>
        public string CreatePrimarykeyString(int ConstructionCode, int FluctuationCode = 0)
        {
            // (100, 2) gives " Where ConstructionCode = 100 And FluctuationCode = 2". A
            // FluctuationCode of 0, the default, drops the second condition, so the fragment then
            // matches every branch of that ConstructionCode and a branch value of 0 cannot be
            // selected on its own. Negative values are still added as a condition.
            StringBuilder sbSQLCommand = new StringBuilder();

            try
            {
                sbSQLCommand.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);

                if (FluctuationCode != 0)
                {
                    sbSQLCommand.AppendFormat(" And FluctuationCode = {0}", FluctuationCode);
                }
                return sbSQLCommand.ToString();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQLCommand.ToString());
                return string.Empty;
            }
        }
    }
}
