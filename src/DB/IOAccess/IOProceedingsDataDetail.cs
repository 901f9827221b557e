/*
 * Reads and writes rows of the ProceedingsDataDetail MySQL table, whose key extends the
 * ProceedingsData key of ConstructionCode, ProceedingsDataDate and StartMeetingTime with SeqNo,
 * and whose rows carry the TitleNo, Title and ContentsText text. SQL is built as text and run
 * through ExecuteReader and ExecuteNonQuery, inherited from MySqlProcess with the connection
 * string from DBCommon.Instance. TableColumn fixes the column order used by the SELECT list, both
 * INSERT forms and the array indexes in Reader2Struct. CreatePrimarykeyString yields the WHERE
 * text that select, update and delete append as AddSQLString. Each public action turns an
 * exception into a log entry and a false result.
 */
using log4net;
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
    /// 議事明細書ファイル アクセスクラス
    /// </summary>
    public class IOProceedingsDataDetail : MySqlProcess
    {
        // *************************************************************
        // メンバ定義
        // *************************************************************
        // ﾛｸﾞ出力
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // ﾃｰﾌﾞﾙ構造体
        public enum TableColumn
        {
            /// <summary>
            /// ConstructionCode is 0 and UpdateDate is 8; these ordinals are the SELECT result
            /// positions and the INSERT column order, so CreateSelectSQL, both InsertAction methods
            /// and Reader2Struct must follow any change here.
            /// </summary>
            ConstructionCode,       // 工事コード
            ProceedingsDataDate,    // 議事日
            StartMeetingTime,       // 開始時間
            /// <summary>
            /// SeqNo is the fourth key part, used by CreatePrimarykeyString to pick one line inside
            /// a meeting.
            /// </summary>
            SeqNo,                  // 連番
            TitleNo,                // 項目番号
            Title,                  // 項目
            ContentsText,           // 内容
            EntryDate,              // 登録日付
            UpdateDate,             // 更新日付
        };

        // *************************************************************
        // メソッド定義
        // *************************************************************
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOProceedingsDataDetail() : base(DBCommon.Instance.DBConnectString)
        {
        }

        #region プライベートメソッド
        /// <summary>
        /// SELECT定義
        /// </summary>
        private string CreateSelectSQL()
        {
            // Stops after the table name; the caller's AddSQLString supplies any WHERE or other
            // trailing clause.
            StringBuilder sb = new StringBuilder();
            // 選択
            sb.Append("SELECT");
            sb.Append(" ConstructionCode");
            // Sent back as day-only text that Reader2Struct parses with DateTime.Parse; the two
            // stamps below keep time to the second.
            sb.Append(", DATE_FORMAT(ProceedingsDataDate, '%Y/%m/%d')");
            sb.Append(", StartMeetingTime");
            sb.Append(", SeqNo");
            sb.Append(", TitleNo");
            sb.Append(", Title");
            sb.Append(", ContentsText");
            sb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // テーブル
            sb.Append(" FROM ProceedingsDataDetail");

            return sb.ToString();
        }

        /// <summary>
        /// 文字列値のエスケープ
        /// </summary>
        private static string EscapeValue(string value)
        {
            // Null is kept as null, and String.Format in the callers turns it into empty text, so
            // a null TitleNo, Title or ContentsText is stored as ''.
            if (value == null) return null;
            // Escapes characters such as quotes so the text can sit between the single quotes the
            // callers add.
            return MySqlHelper.EscapeString(value);
        }
        #endregion

        #region アクションSQL処理

        /// <summary>
        /// 検索アクションSQL
        /// </summary>
        /// <param name="data">取得行リスト</param>
        /// <returns>true:取得,false=取得せず,エラーあり</returns>
        public bool SelectAction(string AddSQLString, ref List<ProceedingsDataDetail> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arrayLogData = new ArrayList();

            try
            {
                // SQL定義
                sbSQL.Append(CreateSelectSQL());
                // The filter is appended directly after "FROM ProceedingsDataDetail", so it needs
                // its own leading space, as CreatePrimarykeyString provides.
                sbSQL.Append(AddSQLString);

                // ﾃﾞｰﾀ取得処理
                if (ExecuteReader(sbSQL.ToString(), ref arrayLogData, bConnect) == false)
                {
                    // A false from ExecuteReader is passed straight back, and the list gets
                    // nothing.
                    return false;
                }
                // データクラスにセット
                foreach (Object[] objwrk in arrayLogData)
                {
                    // Each object array holds one row in SELECT order; a new object per row is
                    // filled and added.
                    ProceedingsDataDetail wrk = new ProceedingsDataDetail();
                    Reader2Struct(objwrk, ref wrk);
                    // Items are added after the caller's existing ones, since the list is not
                    // cleared first.
                    data.Add(wrk);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
            // True also for zero rows; an empty result shows only as no new items.
            return true;

        }

        /// <summary>
        /// 検索アクションSQL
        /// </summary>
        /// <param name="data">取得行リスト</param>
        /// <returns>true:取得,false=取得せず,エラーあり</returns>
        public bool SelectAction(string AddSQLString, ref ProceedingsDataDetail data, bool bConnect = true)
        {
            // Reads a single detail line: an empty result returns false, and if the filter matches
            // several lines only the first one returned is copied.
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arrayLogData = new ArrayList();

            try
            {
                // SQL定義
                sbSQL.Append(CreateSelectSQL());
                sbSQL.Append(AddSQLString);

                // ﾃﾞｰﾀ取得処理
                if (ExecuteReader(sbSQL.ToString(), ref arrayLogData, bConnect) == false)
                {
                    return false;
                }
                // 取得データがなければ終わり
                if (arrayLogData.Count == 0)
                {
                    // No row and a failed query both give false, and data stays as passed in.
                    return false;
                }
                // データクラスにセット
                foreach (Object[] objwrk in arrayLogData)
                {
                    // The break stops after the first row, so further rows are ignored.
                    Reader2Struct(objwrk, ref data);
                    break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
            return true;

        }


        /// <summary>
        /// 挿入アクションSQL
        /// </summary>
        /// <param name="work">データ</param>
        /// <returns>true:成功、false:エラー有</returns>
        public bool InsertAction(ProceedingsDataDetail work, bool bConnect = true)
        {
            // Inserts one line with all nine columns, EntryDate and UpdateDate both taken from the
            // object.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // INSERT定義
                sbSQL.Append("INSERT INTO ProceedingsDataDetail");
                sbSQL.Append(" (");
                bool bFirst = true;
                // The column list follows TableColumn's declaration order, the same order the
                // VALUES below use.
                foreach (TableColumn column in Enum.GetValues(typeof(TableColumn)))
                {
                    // The comma is written before every name but the first, so none leads or
                    // trails.
                    if (bFirst == false)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(column.ToString());
                    bFirst = false;
                }
                sbSQL.Append(") VALUES (");
                // Numeric values go in bare; TitleNo, Title and ContentsText are quoted and
                // escaped, so TitleNo is stored as text.
                sbSQL.AppendFormat(" {0}", work.ConstructionCode);
                // The '%Y/%m/%d' pattern needs ToShortDateString to produce year/month/day with
                // slashes for the date to be read.
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ProceedingsDataDate.ToShortDateString());
                sbSQL.AppendFormat(", {0}", work.StartMeetingTime);
                sbSQL.AppendFormat(", {0}", work.SeqNo);
                sbSQL.AppendFormat(",'{0}'", EscapeValue(work.TitleNo));
                sbSQL.AppendFormat(",'{0}'", EscapeValue(work.Title));
                sbSQL.AppendFormat(",'{0}'", EscapeValue(work.ContentsText));
                // EntryDate's default string form must fit '%Y/%m/%d %H:%i:%s' for STR_TO_DATE to
                // read it.
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sbSQL.Append(")");

                // ﾃﾞｰﾀ取得処理
                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
            return true;

        }

        /// <summary>
        /// 挿入アクションSQL
        /// </summary>
        /// <param name="data">データ</param>
        /// <returns>true:成功、false:エラー有</returns>
        public bool InsertAction(List<ProceedingsDataDetail> data, bool bConnect = true)
        {
            // Builds one INSERT with a row group per item, so the whole list goes to the server in
            // a single ExecuteNonQuery call with a single result.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // INSERT定義
                bool bFirst = true;
                sbSQL.Append("INSERT INTO ProceedingsDataDetail");
                sbSQL.Append(" (");
                foreach (TableColumn column in Enum.GetValues(typeof(TableColumn)))
                {
                    if (bFirst == false)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(column.ToString());
                    bFirst = false;
                }
                sbSQL.Append(") VALUES");

                // bFirstLine puts ", " between groups: two items give VALUES ( ...), ( ...).
                bool bFirstLine = true;
                // With an empty list no group is written and the text ends at VALUES.
                foreach (ProceedingsDataDetail work in data)
                {
                    if (bFirstLine)
                    {
                        sbSQL.Append(" (");
                    }
                    else
                    {
                        sbSQL.Append(", (");
                    }
                    // Value order and quoting repeat the single-row insert; keep the two in step.
                    sbSQL.AppendFormat(" {0}", work.ConstructionCode);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ProceedingsDataDate.ToShortDateString());
                    sbSQL.AppendFormat(", {0}", work.StartMeetingTime);
                    sbSQL.AppendFormat(", {0}", work.SeqNo);
                    sbSQL.AppendFormat(",'{0}'", EscapeValue(work.TitleNo));
                    sbSQL.AppendFormat(",'{0}'", EscapeValue(work.Title));
                    sbSQL.AppendFormat(",'{0}'", EscapeValue(work.ContentsText));
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sbSQL.Append(")");

                    bFirstLine = false;
                }

                // ﾃﾞｰﾀ処理
                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
            return true;

        }


        /// <summary>
        /// 更新アクションSQL
        /// </summary>
        /// <param name="data">データ</param>
        /// <returns>true:成功、false:エラー有</returns>
        public bool UpdateAction(string AddSQLString, ProceedingsDataDetail data, bool bConnect = true)
        {
            // Rewrites every column except EntryDate, which keeps its stored value; UpdateDate
            // takes the server's NOW() rather than data.UpdateDate.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // UPDATE定義
                sbSQL.Append("UPDATE ProceedingsDataDetail");
                sbSQL.Append(" SET");
                // The key columns, SeqNo included, are overwritten as well, so a data key that
                // differs from AddSQLString's moves the line.
                sbSQL.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode);
                sbSQL.AppendFormat(",ProceedingsDataDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.ProceedingsDataDate.ToShortDateString());
                sbSQL.AppendFormat(",StartMeetingTime = {0}", data.StartMeetingTime);
                sbSQL.AppendFormat(",SeqNo = {0}", data.SeqNo);
                sbSQL.AppendFormat(",TitleNo = '{0}'", EscapeValue(data.TitleNo));
                sbSQL.AppendFormat(",Title = '{0}'", EscapeValue(data.Title));
                sbSQL.AppendFormat(",ContentsText = '{0}'", EscapeValue(data.ContentsText));
                // The WHERE text from AddSQLString follows right after; an empty AddSQLString
                // leaves no WHERE, and every line in the table is updated.
                sbSQL.Append(", UpdateDate = NOW()");

                // KEY部
                sbSQL.Append(AddSQLString);

                // ﾃﾞｰﾀ取得処理
                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
            return true;

        }


        /// <summary>
        /// 削除アクションSQL
        /// </summary>
        /// <param name="AddSQLString">KEYデータ</param>
        /// <returns>true:成功、false:エラー有</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            // CreatePrimarykeyString(1001, DateTime.MinValue) gives " WHERE ConstructionCode =
            // 1001", deleting every line of that code; passing the start time and SeqNo as well
            // narrows it to one line, and an empty string deletes all rows.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // SQL定義
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM ProceedingsDataDetail", AddSQLString);

                // ﾃﾞｰﾀ取得処理
                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
            return true;

        }
        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 構造体変換処理
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        public void Reader2Struct(Object[] objwrk, ref ProceedingsDataDetail wrk)
        {
            // objwrkの順番は、select文の項目順と同一
            try
            {
                // Values are read by enum ordinal, so objwrk[3] is SeqNo; numbers and dates pass
                // through ToString and Parse, and text that does not parse throws.
                wrk.ConstructionCode = int.Parse(objwrk[(int)IOProceedingsDataDetail.TableColumn.ConstructionCode].ToString());
                wrk.ProceedingsDataDate = DateTime.Parse(objwrk[(int)IOProceedingsDataDetail.TableColumn.ProceedingsDataDate].ToString());
                wrk.StartMeetingTime = int.Parse(objwrk[(int)IOProceedingsDataDetail.TableColumn.StartMeetingTime].ToString());
                wrk.SeqNo = int.Parse(objwrk[(int)IOProceedingsDataDetail.TableColumn.SeqNo].ToString());
                // TitleNo, Title and ContentsText are copied as text with no parse.
                wrk.TitleNo = objwrk[(int)IOProceedingsDataDetail.TableColumn.TitleNo].ToString();
                wrk.Title = objwrk[(int)IOProceedingsDataDetail.TableColumn.Title].ToString();
                wrk.ContentsText = objwrk[(int)IOProceedingsDataDetail.TableColumn.ContentsText].ToString();
                wrk.EntryDate = DateTime.Parse(objwrk[(int)IOProceedingsDataDetail.TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)IOProceedingsDataDetail.TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException myex)
            {
                // The exception is logged and dropped: fields before the failing one hold new
                // values, later ones keep their old values, and SelectAction still counts the row.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), myex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
        }

        /// <summary>
        /// プライマリキーを設定
        /// </summary>
        /// <returns></returns>
        public string CreatePrimarykeyString(int ConstructionCode, DateTime ProceedingsDataDate, int StartMeetingTime = 0, int SeqNo = 0)
        {
            // Adds one AND term per key part that is given. For example, (1001, MinValue) yields "
            // WHERE ConstructionCode = 1001", and a date, nonzero start time and SeqNo 2 add three
            // terms that end with " AND SeqNo = 2".
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                sbSQL.AppendFormat(" WHERE ConstructionCode = {0}", ConstructionCode);
                // DateTime.MinValue stands for no date, so no date term is written.
                if (ProceedingsDataDate != DateTime.MinValue)
                {
                    sbSQL.AppendFormat(" AND ProceedingsDataDate = STR_TO_DATE('{0}','%Y/%m/%d')", ProceedingsDataDate.ToShortDateString());
                }
                if (StartMeetingTime != 0)
                {
                    sbSQL.AppendFormat(" AND StartMeetingTime = {0}", StartMeetingTime);
                }
                // 0 counts as not given, so SeqNo 0 cannot be picked out on its own; a nonzero
                // SeqNo given without StartMeetingTime still filters by SeqNo.
                if (SeqNo != 0)
                {
                    sbSQL.AppendFormat(" AND SeqNo = {0}", SeqNo);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
            }
            // After an exception the text built so far is returned, never null.
            return sbSQL.ToString();
        }
        #endregion
    }
}
