/*
 * Reads and writes rows of the ExpensesMaster table by building SQL text that the inherited
 * ExecuteReader and ExecuteNonQuery run. Every select shares one column list, and the NameColumn
 * enum mirrors its order so that Reader2Struct can copy each raw row array into an ExpensesMaster
 * by position. Callers pass their own WHERE or ORDER text as a string that is appended to the
 * statement. That string is usually built with CreatePrimarykeyString. LogicalDeleteAction chains
 * a select with per-row updates so that rows are flagged instead of removed, and each method
 * forwards bConnect unchanged to the base class.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProcessManagement.Common;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;

namespace ProcessManagement.DB.IOAccess
{
    //クラスの定義
    public class IOMExpenses : MySqlProcess
    {
        /// <summary>
        /// Gives the positions of the columns in the SELECT built by CreateSelectSQL. Reader2Struct
        /// casts these members to int to index the raw row array, so the member order must stay
        /// identical to the column order there; for example, ExpensesRaito is index 3.
        /// </summary>
        public enum NameColumn : int
        {
            DivisionCode,         //区分
            NameCode,             //項目コード
            DisplayOrder,         //表示順
            ExpensesRaito,        //割合
            DeleteFlg,            //削除フラグ
            EntryDate,            //登録日時
            UpdateDate            //更新日時
        }

        //ログ出力
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Every instance connects with the shared connection string held by DBCommon.Instance,
        /// which is passed to the MySqlProcess base.
        /// </summary>
        public IOMExpenses() : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// 選択クエリ作成
        /// </summary>
        /// <returns></returns>
        private string CreateSelectSQL()
        {
            // Produces a SELECT with no WHERE clause and no trailing space, so any condition
            // string that callers append must begin with a space, as the strings from
            // CreatePrimarykeyString do.
            StringBuilder strSql = new StringBuilder();

            strSql.Append("SELECT");
            strSql.Append(" DivisionCode");         //区分
            strSql.Append(", NameCode");            //項目コード
            strSql.Append(", DisplayOrder");        //表示順
            strSql.Append(", ExpensesRaito");       //割合
            strSql.Append(", DeleteFlg");           //削除フラグ
            // Both timestamps come back as text in year/month/day hour:minute:second form, which
            // Reader2Struct turns back into DateTime with DateTime.Parse.
            strSql.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");     //登録日時
            strSql.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");    //更新日時
            strSql.Append(" FROM ExpensesMaster");                           //テーブル名

            return strSql.ToString();
        }

        /// <summary>
        /// 検索データ取得(複数可)
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref List<ExpensesMaster> data,bool bConnect = true)
        {
            // Rows are appended to the list the caller passes in, and the list is not cleared
            // first, so repeated calls accumulate entries. A query that succeeds with zero rows
            // returns true and adds nothing. A failed reader call returns false. Any exception
            // also returns false, after the SQL text is logged.
            StringBuilder strSql = new StringBuilder();
            ArrayList arrReader = new ArrayList();
            try
            {
                strSql.Append(CreateSelectSQL());
                strSql.Append(AddSQLString);

                if (!ExecuteReader(strSql.ToString(), ref arrReader, bConnect)) return false;

                foreach (object[] objwrk in arrReader)
                {
                    ExpensesMaster wrk = new ExpensesMaster();
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// 検索データ取得(1件)
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref ExpensesMaster data, bool bConnect = true)
        {
            // Unlike the list overload, this overload reports zero matching rows as false, so
            // false means either "not found" or "failed". Only the first returned row overwrites
            // the caller's object and any further rows are ignored, so the order in the condition
            // string decides which row is taken.
            StringBuilder strSql = new StringBuilder();
            ArrayList arrReader = new ArrayList();
            try
            {
                strSql.Append(CreateSelectSQL());
                strSql.Append(AddSQLString);
                if (!ExecuteReader(strSql.ToString(), ref arrReader, bConnect)) return false;

                if (arrReader.Count == 0) { return false; }

                foreach (object[] objwrk in arrReader)
                {
                    Reader2Struct(objwrk, ref data);
                    break;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSql.ToString());
                return false;
            }
        }

        //******************************************************
        //機　能：ＤＢ登録処理
        //※画面クラスでstartDBtransaction、
        //   　　コミット＆切断をしない時は[第２引数 bool bConnect = false]を指定
        //******************************************************
        /// <summary>
        /// データ登録処理
        /// </summary>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool InsertAction(List<ExpensesMaster> data, bool bConnect = true)
        {
            // Each element becomes its own INSERT, and the statements run one after another. If
            // one fails, the method returns false at once, and the earlier statements have already
            // been executed. An empty list runs no statement and returns true.
            StringBuilder strSql = new StringBuilder();

            try
            {
                foreach (var item in data)
                {
                    strSql.Clear();
                    strSql.Append("INSERT INTO ExpensesMaster");                //テーブル名
                    // No column list is given, so the values are matched to the table's columns by
                    // position. The table's columns must therefore be DivisionCode, NameCode,
                    // DisplayOrder, ExpensesRaito, DeleteFlg, EntryDate and UpdateDate, in that
                    // order.
                    strSql.Append(" VALUES (");
                    strSql.AppendFormat("  {0}", item.DivisionCode.ToString());         //区分
                    strSql.AppendFormat(", {0}", item.NameCode.ToString());            //項目コード
                    strSql.AppendFormat(", {0}", item.DisplayOrder.ToString());        //表示順
                    strSql.AppendFormat(", {0}", item.ExpensesRaito.ToString());       //割合
                    strSql.AppendFormat(", {0}", item.DeleteFlg.ToString());           //削除フラグ
                    // The item's own EntryDate and UpdateDate are not used; the server clock fills
                    // both columns.
                    strSql.Append(", NOW()");                                   //登録日時
                    strSql.Append(", NOW()");                                   //更新日時
                    strSql.Append(")");

                    //ExecuteNonQueryはコネクション処理(OpenまたはTransactionStart)をしていない場合は
                    //falseを返します。また、ExecuteNonQueryはAffectおよびIdentityを持ちません
                    if (!ExecuteNonQuery(strSql.ToString(), bConnect)) return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSql.ToString());
                return false;
            }
        }

        //******************************************************
        //機　能：ＤＢ更新処理
        //※画面クラスでstartDBtransaction、
        //   　　コミット＆切断をしない時は[第２引数 bool bConnect = false]を指定 
        //******************************************************
        /// <summary>
        /// 更新処理(単票型)
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, ExpensesMaster data, bool bConnect = true)
        {
            // AddSQLString supplies the WHERE clause, normally from CreatePrimarykeyString, and is
            // appended directly after the SET list. With an empty string the statement has no
            // condition and applies to every row. EntryDate is left untouched, while UpdateDate is
            // reset to the server time.
            StringBuilder strSql = new StringBuilder();

            try
            {
                strSql.Append("UPDATE ExpensesMaster");
                strSql.Append(" SET");
                strSql.AppendFormat(" DivisionCode = {0}", data.DivisionCode.ToString());
                strSql.AppendFormat(",NameCode = {0}", data.NameCode.ToString());
                strSql.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder.ToString());
                strSql.AppendFormat(",ExpensesRaito = {0}", data.ExpensesRaito.ToString());
                strSql.AppendFormat(",DeleteFlg = {0}", data.DeleteFlg.ToString());
                strSql.Append(", UpdateDate = NOW()");
                strSql.Append(AddSQLString);

                //ExecuteNonQueryはコネクション処理(OpenまたはTransactionStart)をしていない場合は
                //falseを返します。また、ExecuteNonQueryはAffectおよびIdentityを持ちません
                if (!ExecuteNonQuery(strSql.ToString(), bConnect)) return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// データ削除処理
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            // The whole condition comes from AddSQLString. For example, CreatePrimarykeyString(2)
            // yields DELETE FROM ExpensesMaster Where DivisionCode = 2, which removes every item
            // of that division.
            StringBuilder strSql = new StringBuilder();

            try
            {
                strSql.AppendFormat("{0}{1}","DELETE FROM ExpensesMaster", AddSQLString);

                //ExecuteNonQueryはコネクション処理(OpenまたはTransactionStart)をしていない場合は
                //falseを返します。また、ExecuteNonQueryはAffectおよびIdentityを持ちません
                if (!ExecuteNonQuery(strSql.ToString(), bConnect)) return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// 論理削除処理
        /// </summary>
        /// <param name="NameCode"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool LogicalDeleteAction(int NameCode, bool bConnect = true)
        {
            //主キー条件ごと削除
            string strPrimaryKey = string.Format(" Where NameCode = {0}", NameCode);
            // The condition matches NameCode alone, so rows with that code are collected across
            // all divisions. For example, NameCode 5 present under divisions 1 and 2 gives two
            // rows to flag.
            try
            {
                List<ExpensesMaster> ExpensesDataList = new List<ExpensesMaster>();
                if (SelectAction(strPrimaryKey, ref ExpensesDataList, bConnect))
                {
                    // When no rows match, the method counts this as success, so flagging a code
                    // that is absent returns true.
                    if (ExpensesDataList.Count == 0)
                    {
                        return true;
                    }
                    else
                    {
                        // The rows are kept and only DeleteFlg is set to 1. Each row is updated by
                        // its own key, so it keeps its own values.
                        for (int i = 0; i < ExpensesDataList.Count; i++)
                        {
                            ExpensesMaster item = ExpensesDataList[i];
                            item.DeleteFlg = 1;
                            if (!UpdateAction(CreatePrimarykeyString(item.DivisionCode, item.NameCode), item, bConnect))
                            {
                                // On the first failed update, the inherited rollback() is called
                                // before returning false, and the remaining rows are not
                                // processed.
                                rollback();
                                return false;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strPrimaryKey);
                return false;
            }
        }

        /// <summary>
        /// objectからStuctに変換
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        public void Reader2Struct(object[] objwrk, ref ExpensesMaster wrk)
        {
            // Fields are filled in the order listed. A conversion failure is logged and not
            // rethrown, so fields before the failing one hold new values and the rest keep what
            // wrk held before. Numeric columns are read through ToString and int.Parse, so a
            // database NULL becomes an empty string and fails to parse. ExpensesRaito goes through
            // CommonMotions.cnvDouble instead.
            try
            {
                wrk.DivisionCode = int.Parse(objwrk[(int)NameColumn.DivisionCode].ToString());     //区分
                wrk.NameCode = int.Parse(objwrk[(int)NameColumn.NameCode].ToString());     //項目コード
                wrk.DisplayOrder = int.Parse(objwrk[(int)NameColumn.DisplayOrder].ToString());     //表示順
                wrk.ExpensesRaito = CommonMotions.cnvDouble(objwrk[(int)NameColumn.ExpensesRaito]);    //割合
                wrk.DeleteFlg = int.Parse(objwrk[(int)NameColumn.DeleteFlg].ToString());           //削除フラグ
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());       //登録日時
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());     //更新日時
            }
            catch (MySqlException me)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), me.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        //******************************************************
        //機　能：最大分類No取得
        //******************************************************
        public int SelectMaxCategoryHistoryCount(String AddSQLString, bool bConnect = true)
        {
            // Returns the largest NameCode that matches the optional condition; for example, codes
            // 3, 4 and 7 give 7. IFNULL makes an empty match return 0 instead of NULL. A failed
            // reader call or an exception also yields 0, so the value alone does not tell an empty
            // table from an error.
            StringBuilder strSql = new StringBuilder();
            ArrayList arrReader = new ArrayList();
            int nMaxCount = 0;
            try
            {
                strSql.Append("SELECT IFNULL(MAX(NameCode), 0) FROM ExpensesMaster");  //テーブル名
                strSql.Append(AddSQLString);  //追加条件

                if (!ExecuteReader(strSql.ToString(), ref arrReader, bConnect)) return nMaxCount;

                // The aggregate yields a single row. The empty-string branch covers a NULL value
                // that has been converted to text.
                foreach (Object[] objwrk in arrReader)
                {
                    if (objwrk[0].ToString().Equals(""))
                    {
                        nMaxCount = 0;
                    }
                    else
                    {
                        nMaxCount = int.Parse(objwrk[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSql.ToString());
            }
            return nMaxCount;
        }

        /// <summary>
        /// 主キー条件用の文字列を生成
        /// </summary>
        /// <param name="DivisionCode"></param>
        /// <param name="NameCode">条件に入れない場合は0を指定</param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int DivisionCode, int NameCode=0)
        {
            // The result begins with a space so it can be appended straight after a table name or
            // a SET list. For example, (2, 5) gives " Where DivisionCode = 2 And NameCode = 5",
            // and (2) gives " Where DivisionCode = 2", which matches every item in division 2. A
            // NameCode of 0 therefore cannot be targeted through this method.
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.AppendFormat(" Where DivisionCode = {0}", DivisionCode);
                if (NameCode != 0)
                {
                    strSql.AppendFormat(" And NameCode = {0}", NameCode);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, strSql.ToString());
            }
            return strSql.ToString();
        }
    }
}
