/*
 * Reads and writes rows of the MaterialRecordInfo table, each identified by material item code,
 * process date and sequence number, by building SQL text for the inherited ExecuteReader and
 * ExecuteNonQuery. CreatePrimarykeyString builds a WHERE clause on item code and date, which
 * callers pass as AddSQLString to the select, update or delete methods to be appended unchanged.
 * SelectAction converts each row through Reader2Struct, which maps columns by NameColumn position
 * and rethrows on bad data. Unlike the master tables, deletion here removes rows, and there is no
 * version column. SelectMaxMaterialRecordKeyCount gives the highest SeqNo for a filter, and
 * RowLock locks one row with SELECT ... FOR UPDATE.
 */
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

using ProcessManagement.DataModel;
using ProcessManagement.DB.MySql;

using ProcessManagement.DB.Core;
using log4net;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 現場資材情報テーブルアクセスクラス
    /// </summary>
    public class IOMaterialRecordInfo : MySqlProcess
    {
        /// <summary>
        /// テーブル構成に基づいた列名を定義するクラス
        /// </summary>
        public enum NameColumn
        {
            /// <summary>
            /// Ordinals match the SELECT list in SelectAction, from MaterialItemCode at 0 to
            /// UpdateDate at 10. Reader2Struct reads each column at that index, so the enum and the
            /// SELECT list must change together.
            /// </summary>
            MaterialItemCode,
            ProcessDate,
            SeqNo,
            RecKind,
            ConstructionCode,
            PersonCode,
            MaterialCount,
            RepayPlanDate,
            CommentText,
            EntryDate,
            UpdateDate
        }

        /// <summary>
        /// ログクラス
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region "コンストラクタ"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOMaterialRecordInfo() : base(DBCommon.Instance.DBConnectString) { }
        #endregion

        #region "アクセス関数（SELECT）"
        /// <summary>
        /// データベースから現場資材情報テーブルの情報を検索する。
        /// </summary>
        /// <param name="AddSQLString">その他検索文字列</param>
        /// <param name="data">取得結果（objectへ登録する）</param>
        /// <param name="bConnect">コネクションエラー</param>
        /// <returns>成功 : true　/　失敗 : false</returns>
        public bool SelectAction(string AddSQLString, ref List<MaterialRecordInfo> data, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();
            ArrayList datafrom = new ArrayList();

            try
            {
                builder.Append("SELECT");
                builder.Append(" MaterialItemCode");
                // Date columns come back as DATE_FORMAT text so that Reader2Struct can parse them
                // with DateTime.Parse.
                builder.Append(",DATE_FORMAT(ProcessDate, '%Y/%m/%d %H:%i:%s')");
                builder.Append(",SeqNo");
                builder.Append(",RecKind");
                builder.Append(",ConstructionCode");
                builder.Append(",PersonCode");
                builder.Append(",MaterialCount");
                builder.Append(",DATE_FORMAT(RepayPlanDate, '%Y/%m/%d %H:%i:%s')");
                builder.Append(",CommentText");
                builder.Append(",DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
                builder.Append(",DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
                builder.Append("FROM MaterialRecordInfo");
                // AddSQLString follows the table name with no separator, so it must begin with a
                // space or be empty. An empty string returns every row.
                builder.Append(AddSQLString);

                if(!ExecuteReader(builder.ToString(), ref datafrom, bConnect))
                {
                    return false;
                }

                foreach (object[] objwrk in datafrom)
                {
                    MaterialRecordInfo wrk = new MaterialRecordInfo();
                    // Reader2Struct rethrows parse errors, so a bad row lands in the catch below
                    // and the method returns false. Rows read earlier in this call have already
                    // been added to data.
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }

                return true;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, builder.ToString());
                return false;
            }
        }
        #endregion

        #region "アクセス関数（INSERT）"

        /// <summary>
        /// データベースの現場資材情報テーブルへ情報を追加する。
        /// </summary>
        /// <param name="data">登録内容（listで渡す）</param>
        /// <param name="bConnect">コネクションエラー</param>
        /// <returns>成功でtrue</returns>
        public bool InsertAction(List<MaterialRecordInfo> data, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                // One INSERT runs per record. An empty list runs nothing and returns true, and the
                // first failure returns false after the earlier records have already been
                // executed.
                foreach(MaterialRecordInfo wrk in data)
                {
                    builder.Clear();
                    builder.Append("INSERT INTO MaterialRecordInfo");
                    // The values are positional, so they must follow the table's column order:
                    // item code, process date, sequence number, kind, construction code, person
                    // code, count, repayment date, comment, entry date and update date.
                    builder.Append(" VALUES (");
                    builder.AppendFormat("  {0}", wrk.MaterialItemCode.ToString());
                    // The date is passed as its ToString text to DATE_FORMAT. The '%Y/%m/%d'
                    // pattern formats only the year, month and day, so no time of day is passed
                    // on.
                    builder.AppendFormat(", DATE_FORMAT('{0}','%Y/%m/%d')", wrk.ProcessDate.ToString());
                    builder.AppendFormat(", {0}", wrk.SeqNo.ToString());
                    builder.AppendFormat(", {0}", wrk.RecKind.ToString());
                    builder.AppendFormat(", {0}", wrk.ConstructionCode.ToString());
                    builder.AppendFormat(", {0}", wrk.PersonCode.ToString());
                    builder.AppendFormat(", {0}", wrk.MaterialCount.ToString());
                    builder.AppendFormat(", DATE_FORMAT('{0}','%Y/%m/%d')", wrk.RepayPlanDate.ToString());
                    // CommentText is escaped with MySqlHelper.EscapeString before quoting. It is
                    // not null-coalesced, so a null comment throws here, which leads the method to
                    // return false.
                    builder.AppendFormat(", '{0}'", MySqlHelper.EscapeString(wrk.CommentText.ToString()));
                    builder.Append(", NOW()");
                    builder.Append(", NOW()");
                    builder.Append(")");

                    if(!ExecuteNonQuery(builder.ToString(), bConnect))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, builder.ToString());
                return false;
            }
        }

        #endregion

        #region "アクセス関数（UPDATE）"

        /// <summary>
        /// データベースの現場資材情報テーブルの情報を変更する。
        /// </summary>
        /// <param name="AddSQLString">更新文字列</param>
        /// <param name="data">登録内容</param>
        /// <returns>実行結果（成功 : true）</returns>
        public bool UpdateAction(string AddSQLString, MaterialRecordInfo data, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                builder.Append("UPDATE MaterialRecordInfo");
                builder.Append(" SET");
                // Only non-key columns are set, and item code, process date and SeqNo stay as they
                // are. The row to change is therefore chosen entirely by AddSQLString.
                builder.AppendFormat(" RecKind = {0}", data.RecKind.ToString());
                builder.AppendFormat(",ConstructionCode = {0}", data.ConstructionCode.ToString());
                builder.AppendFormat(",PersonCode = {0}", data.PersonCode.ToString());
                builder.AppendFormat(",MaterialCount = {0}", data.MaterialCount.ToString());
                // The repayment date goes through the same DATE_FORMAT conversion as in
                // InsertAction. The comment on the next line must not be null, for the same reason
                // as in InsertAction.
                builder.AppendFormat(",RepayPlanDate = DATE_FORMAT('{0}','%Y/%m/%d')", data.RepayPlanDate.ToString());
                builder.AppendFormat(",CommentText = '{0}'", MySqlHelper.EscapeString(data.CommentText.ToString()));
                builder.Append(", UpdateDate = NOW()");
                // An empty AddSQLString leaves no WHERE clause and updates every row.
                // CreatePrimarykeyString matches on item code and date only, so its clause reaches
                // every SeqNo of that day.
                builder.Append(AddSQLString);

                if(!ExecuteNonQuery(builder.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, builder.ToString());
                return false;
            }
        }
        #endregion

        #region "アクセス関数（DELETE）"

        /// <summary>
        /// データベースの現場資材情報テーブルの情報を削除する。
        /// </summary>
        /// <param name="AddSQLString">削除文字列</param>
        /// <param name="bConnect">コネクションエラー</param>
        /// <returns>成功 : true　/　失敗 : false</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                // This is a physical DELETE, with AddSQLString supplying the WHERE clause. An
                // empty AddSQLString deletes all rows.
                builder.AppendFormat("{0}{1}",
                    "DELETE FROM MaterialRecordInfo",
                    AddSQLString);

                if(!ExecuteNonQuery(builder.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, builder.ToString());
                return false;
            }
        }
        #endregion
        #region "構造体への入出力を行う関数群"
        /// <summary>
        /// データベース出力結果をSelect用の構造体へ格納する関数。
        /// </summary>
        /// <param name="objwrk">データベース出力結果（ArrayList型）</param>
        /// <param name="wrk">出力用構造体（MaterialRecordInfo型）</param>
        public void Reader2Struct(object[] objwrk, ref MaterialRecordInfo wrk)
        {
            try
            {
                // A parse failure is logged and rethrown, so the partly filled entry is not added
                // by the caller.
                wrk.MaterialItemCode = int.Parse(objwrk[(int)NameColumn.MaterialItemCode].ToString());
                wrk.ProcessDate = DateTime.Parse(objwrk[(int)NameColumn.ProcessDate].ToString());
                wrk.SeqNo = int.Parse(objwrk[(int)NameColumn.SeqNo].ToString());
                wrk.RecKind = int.Parse(objwrk[(int)NameColumn.RecKind].ToString());
                wrk.ConstructionCode = int.Parse(objwrk[(int)NameColumn.ConstructionCode].ToString());
                wrk.PersonCode = int.Parse(objwrk[(int)NameColumn.PersonCode].ToString());
                wrk.MaterialCount = int.Parse(objwrk[(int)NameColumn.MaterialCount].ToString());
                wrk.RepayPlanDate = DateTime.Parse(objwrk[(int)NameColumn.RepayPlanDate].ToString());
                // The comment is taken as plain text, and a NULL comment becomes an empty string
                // because DBNull prints as empty.
                wrk.CommentText = objwrk[(int)NameColumn.CommentText].ToString();
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());
            }
            catch(MySqlException e)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                throw;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                throw;
            }
        }

        #endregion

        #region "キー値検索"
        /// <summary>
        /// キー値を指定しWhere以降のSQL文字列を作成する。
        /// </summary>
        /// <param name="MaterialItemCode">キー値（現場材料品目コード）</param>
        /// <param name="ProcessDate">キー値（日付）</param>
        /// <returns>実行結果（Where以降のSQL文字列）</returns>
        public string CreatePrimarykeyString(int MaterialItemCode, DateTime ProcessDate)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                // Only the year/month/day part of ProcessDate is used. SeqNo is not part of this
                // clause, so the result matches every sequence number for that item and day.
                builder.AppendFormat(" Where MaterialItemCode = {0} and ProcessDate = DATE_FORMAT('{1}','%Y/%m/%d')", MaterialItemCode, ProcessDate);
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, builder);
            }

            return builder.ToString();
        }

        #endregion
        #region "余計な関数作っちゃった"
        /// <summary>
        /// 連番のＭＡＸ値を取得する。
        /// </summary>
        /// <param name="AddSQLString">検索条件文字列</param>
        /// <param name="bConnect">コネクションエラー</param>
        /// <returns>ＭＡＸ値（存在しない場合は０を返却する）</returns>
        public int SelectMaxMaterialRecordKeyCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();
            ArrayList datafrom = new ArrayList();
            int iwrk = 0;

            try
            {
                // IFNULL makes an empty match return 0, so a filter on an item and a day with no
                // records yields 0. AddSQLString needs a leading space.
                builder.AppendFormat("SELECT IFNULL(MAX(SeqNo), 0) FROM MaterialRecordInfo{0}", AddSQLString);

                if(!ExecuteReader(builder.ToString(), ref datafrom, bConnect))
                {
                    // A failed read also yields 0, the same value as when no rows match.
                    return iwrk;
                }

                foreach(object[] objwrk in datafrom)
                {
                    // An empty value, which is how a DBNull prints, is treated as 0.
                    if(objwrk[0].ToString().Equals(""))
                    {
                        iwrk = 0;
                    }
                    else
                    {
                        iwrk = int.Parse(objwrk[0].ToString());
                    }
                }

                return iwrk;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, builder.ToString());
            }

            return iwrk;
        }
        #endregion

        #region "DB排他用"

        /// <summary>
        /// 現場資材情報テーブルのデータを悲観ロックする
        /// </summary>
        /// <param name="MaterialItemCode">主キー（現場材料品目コード）</param>
        /// <param name="ProcessDate">主キー（日付）</param>
        /// <param name="SeqNo">主キー（連番）</param>
        /// <param name="bConnect">コネクションエラー</param>
        /// <returns>実行結果（成功 : true）</returns>
        public bool RowLock(int MaterialItemCode, DateTime ProcessDate, int SeqNo, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();
            ArrayList datafrom = new ArrayList();

            try
            {
                // Locks the single row identified by all three key parts, and InnoDB keeps the FOR
                // UPDATE lock until the surrounding transaction ends. The date is compared through
                // the same DATE_FORMAT conversion as in CreatePrimarykeyString.
                builder.AppendFormat("select * from MaterialrecordInfo " +
                                       " where MaterialItemCode = {0}" +
                                       " and ProcessDate = DATE_FORMAT('{1}','%Y/%m/%d')" +
                                       " and SeqNo = {2} for update;", MaterialItemCode, ProcessDate, SeqNo);

                if(!ExecuteReader(builder.ToString(), ref datafrom, bConnect))
                {
                    return false;
                }

                // True only means the statement ran. The rows read are not checked, so a missing
                // row also returns true.
                return true;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, builder.ToString());
                return false;
            }
        }
        #endregion
    }
}
