/*
 * Reads and writes rows of the ComponentMaster table in MySQL. It builds SQL text and runs it
 * through ExecuteReader and ExecuteNonQuery, which it inherits from MySqlProcess. The NameColumn
 * enum is the shared map: its member order is the SELECT column order, and it gives the index
 * Reader2Struct uses to pick values out of each result row. Its member names also form the INSERT
 * column list. Callers shape most statements by passing a clause string, such as the one
 * CreatePrimarykeyString returns, which is appended right after the table name. The select,
 * insert, update and delete methods catch exceptions, log them with the SQL built so far and
 * return false; SelectMaxComponentCount returns 0 instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;
using MySql.Data.MySqlClient;

namespace ProcessManagement.DB.IOAccess
{
  /// <summary>
  /// Takes its connection handling, ExecuteReader, ExecuteNonQuery and rollback from MySqlProcess.
  /// The base is given DBCommon's connection string when an instance is constructed, and every
  /// method passes its bConnect flag straight on to those base calls.
  /// </summary>
  public class IOMComponent : MySqlProcess
  {
    /// <summary>
    /// One log4net logger, named after the declaring type and shared by all instances; every catch
    /// block in the class writes to it.
    /// </summary>
    private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    // 構成要素名称マスタのカラム
    public enum NameColumn
    {
      /// <summary>
      /// Values are positions: ComponentCode = 0 through UpdateDate = 8 must match the column order
      /// in CreateSelectSQL, because Reader2Struct indexes result rows by them. The names must
      /// equal the table's column names, because InsertAction writes them out as they are. Adding
      /// or reordering a member means changing the SELECT, both INSERT value lists, UpdateFeild and
      /// Reader2Struct together.
      /// </summary>
      ComponentCode = 0,    // 構成要素コード
      DisplayOrder,         // 表示順番号
      ComponentName,        // 構成要素名称
      SubitemsFlg,          // 子要素区分
      DirectInputFlg,       // 金額直接入力判定フラグ
      MyExpensesFlg,        // 内訳実費項目フラグ
      DeleteFlg,            // 削除フラグ
      EntryDate,            // 登録日時
      UpdateDate            // 更新日時
    }
    //------------------------------------------------------------------------------
    /// <summary>
    /// コンストラクター
    /// </summary>
    //------------------------------------------------------------------------------
    public IOMComponent()
      : base(DBCommon.Instance.DBConnectString)
    {
    }
    //------------------------------------------------------------------------------
    /// <summary>
    /// SELECT文の作成
    /// </summary>
    /// <returns>string SQL(成功)、(失敗)</returns>
    //------------------------------------------------------------------------------
    private string CreateSelectSQL()
    {
      // Builds the fixed SELECT with no WHERE; any filter or ordering is added afterwards by the
      // caller's clause.
      StringBuilder strSQL = new StringBuilder();
      strSQL.Append("SELECT");
      strSQL.Append("  ComponentCode");                                                         // 構成要素コード
      strSQL.Append(", DisplayOrder");                                                          // 表示順番号
      strSQL.Append(", ComponentName");                                                         // 構成要素名称
      strSQL.Append(", SubitemsFlg");                                                           // 子要素区分
      strSQL.Append(", DirectInputFlg");                                                        // 金額直接入力判定フラグ
      strSQL.Append(", MyExpensesFlg");                                                         // 内訳実費項目フラグ
      strSQL.Append(", DeleteFlg");                                                             // 削除フラグ
      // Dates come back as text in year/month/day hour:minute:second form, which Reader2Struct
      // hands to DateTime.Parse.
      strSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");                           // 登録日時
      strSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");                          // 更新日時
      // There is no trailing space, so an appended clause must bring its own leading space, as '
      // Where ComponentCode = 5' from CreatePrimarykeyString does.
      strSQL.Append(" FROM ComponentMaster");

      return (strSQL.ToString());
    }
    //------------------------------------------------------------------------------
    /// <summary>
    /// SELECT
    /// </summary>
    /// <param name="AddSQLString">追加するSQL文</param>
    /// <param name="data">データモデル（構造体）</param>
    /// <returns>true(成功)、false(失敗)</returns>
    //------------------------------------------------------------------------------
    public bool SelectAction(string AddSQLString, ref List<ComponentMaster> data, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();
      ArrayList wrks = new ArrayList();

      try
      {
        // AddSQLString is concatenated as it is. An empty string selects every row;
        // CreatePrimarykeyString(5) gives '... FROM ComponentMaster Where ComponentCode = 5'.
        strSQL.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);
        // ExecuteReader fills wrks with one object array per result row. A false return ends the
        // method before any row reaches data, with nothing logged here.
        if (ExecuteReader(strSQL.ToString(), ref wrks, bConnect) == false)
        {
          return false;
        }
        // Rows are appended to the caller's list without clearing it first, so items already in
        // data stay in front. Zero rows still returns true.
        foreach (Object[] arrayObjwrk in wrks)
        {
          // Each row gets its own new ComponentMaster, so every list entry holds that row's
          // values.
          ComponentMaster stcwrk = new ComponentMaster();

          // Reader2Struct swallows its own parse errors, so a row with an unreadable value is
          // still added, carrying only the fields set before the failure.
          Reader2Struct(arrayObjwrk, ref stcwrk);
          
          data.Add(stcwrk);
        }
        return (true);
      }
      catch (Exception e)
      {
        // The log line carries the exception message and the SQL text as built so far; the caller
        // only sees false.
        logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
        return (false);
      }
    }   //E.O.F Function:SelectAction

    //------------------------------------------------------------------------------
    /// <summary>
    /// SELECT
    /// </summary>
    /// <param name="AddSQLString">追加するSQL文</param>
    /// <param name="data">データモデル（構造体）</param>
    /// <returns>true(成功)、false(失敗)</returns>
    //------------------------------------------------------------------------------
    public bool SelectAction(string AddSQLString, ref ComponentMaster data, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();
      ArrayList wrks = new ArrayList();

      try
      {
        strSQL.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);
        if (ExecuteReader(strSQL.ToString(), ref wrks, bConnect) == false)
        {
          return false;
        }
        // Unlike the list overload, no matching row counts as failure here. False therefore means
        // either a query error or an empty result, and in both cases data is left as passed in.
        if (wrks.Count == 0)
        {
          return (false);
        }
        // Only the first row is copied into data and the loop breaks after it. With several
        // matches the rest are ignored, so the clause should identify one row, as
        // CreatePrimarykeyString does.
        foreach (Object[] arrayObjwrk in wrks)
        {
          Reader2Struct(arrayObjwrk, ref data);
          break;
        }
        return (true);
      }
      catch (Exception e)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
        return (false);
      }
    }   //E.O.F Function:SelectAction

    //------------------------------------------------------------------------------
    /// <summary>
    /// INSERT文の作成
    /// </summary>
    /// <param name="data">データモデル（構造体）</param>
    /// <returns>true(成功)、false(失敗)</returns>
    //------------------------------------------------------------------------------
    public bool InsertAction(ComponentMaster data, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();

      try
      {
        bool bFirst = true;

        // The column list is taken from NameColumn in value order, 'ComponentCode, DisplayOrder,
        // ..., UpdateDate', so the VALUES below must follow the same order.
        strSQL.Append("INSERT INTO ComponentMaster");
        strSQL.Append(" (");
        foreach (var name in Enum.GetValues(typeof(NameColumn)))
        {
          if (bFirst == false)
          {
            strSQL.Append(", ");
          }
          strSQL.Append(name.ToString());
          bFirst = false;
        }
        strSQL.Append(") VALUES (");
        // Numbers are written unquoted through ToString. ComponentName is quoted after
        // MySqlHelper.EscapeString, with null turned into an empty string first.
        strSQL.AppendFormat("  {0}", data.ComponentCode.ToString());                          // 構成要素コード
        strSQL.AppendFormat(", {0}", data.DisplayOrder.ToString());                           // 表示順番号
        strSQL.AppendFormat(", '{0}'", MySqlHelper.EscapeString(data.ComponentName ?? string.Empty));   // 構成要素名称
        strSQL.AppendFormat(", {0}", data.SubitemsFlg.ToString());                            // 子要素区分
        strSQL.AppendFormat(", {0}", data.DirectInputFlg.ToString());                         // 金額直接入力判定フラグ
        strSQL.AppendFormat(", {0}", data.MyExpensesFlg.ToString());                          // 内訳実費項目フラグ
        strSQL.AppendFormat(", {0}", data.DeleteFlg.ToString());                              // 削除フラグ
        // Each DateTime is formatted by its default ToString and parsed back by STR_TO_DATE with
        // '%Y/%m/%d %H:%i:%s'. The text has to fit that pattern for MySQL to read it as the
        // intended moment.
        strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);      // 登録日時
        strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);     // 更新日時
        strSQL.Append(")");

        // A false from ExecuteNonQuery is passed straight back; only exceptions are logged.
        if (ExecuteNonQuery(strSQL.ToString(), bConnect) == false)
        {
          return (false);
        }
        return (true);
      }
      catch (Exception e)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
        return (false);
      }
    }   //E.O.F Function:InsertAction

    //------------------------------------------------------------------------------
    /// <summary>
    /// INSERT文の作成
    /// </summary>
    /// <param name="data">データモデル（構造体）</param>
    /// <returns>true(成功)、false(失敗)</returns>
    //------------------------------------------------------------------------------
    public bool InsertAction(List<ComponentMaster> data, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();
      try
      {
        bool bFirst = true;

        // データ登録
        strSQL.Append("INSERT INTO ComponentMaster");
        strSQL.Append(" (");
        foreach (var name in Enum.GetValues(typeof(NameColumn)))
        {
          if (bFirst == false)
          {
            strSQL.Append(", ");
          }
          strSQL.Append(name.ToString());
          bFirst = false;
        }
        // All items go into one multi-row INSERT: two items give 'VALUES (  1, ...), (  2, ...)'.
        // With an empty list the statement ends at VALUES with no row tuple.
        strSQL.Append(") VALUES");

        bool bFirstData = true;

        // bFirstData decides whether a tuple is preceded by ', ', so the separators come out right
        // for any count of items.
        foreach (var root in data)
        {
          if (bFirstData == true)
          {
            strSQL.Append(" (");
          }
          else
          {
            strSQL.Append(", (");
          }
          // Each tuple repeats the single-row value order exactly: null names become empty
          // strings, and dates go through STR_TO_DATE.
          strSQL.AppendFormat("  {0}", root.ComponentCode.ToString());                            // 構成要素コード
          strSQL.AppendFormat(", {0}", root.DisplayOrder.ToString());                             // 表示順番号
          strSQL.AppendFormat(", '{0}'", MySqlHelper.EscapeString(root.ComponentName ?? string.Empty));   // 構成要素名称
          strSQL.AppendFormat(", {0}", root.SubitemsFlg.ToString());                              // 子要素区分
          strSQL.AppendFormat(", {0}", root.DirectInputFlg.ToString());                           // 金額直接入力判定フラグ
          strSQL.AppendFormat(", {0}", root.MyExpensesFlg.ToString());                            // 内訳実費項目フラグ
          strSQL.AppendFormat(", {0}", root.DeleteFlg.ToString());                                // 削除フラグ
          strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", root.EntryDate);       // 登録日時
          strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", root.UpdateDate);      // 更新日時
          strSQL.Append(")");

          bFirstData = false;
        }

        // The whole batch is sent in one ExecuteNonQuery call, so the result is a single true or
        // false for all items.
        if (ExecuteNonQuery(strSQL.ToString(), bConnect) == false)
        {
          return (false);
        }
        return (true);
      }
      catch (Exception e)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
        return (false);
      }
    }   //E.O.F Function:InsertAction
    //------------------------------------------------------------------------------
    /// <summary>
    /// UPDATE文の作成
    /// </summary>
    /// <param name="AddSQLString">追加するSQL文</param>
    /// <param name="data">データモデル（構造体）</param>
    /// <returns>true(成功)、false(失敗)</returns>
    //------------------------------------------------------------------------------
    public bool UpdateAction(string AddSQLString, ComponentMaster data, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();

      try
      {
        // データ更新
        strSQL.Append("UPDATE ComponentMaster");
        strSQL.Append(" SET");

        // Every column except EntryDate is overwritten from data, including ComponentCode itself.
        // Data must therefore carry the current values of any fields that should not change.
        strSQL.AppendFormat(" ComponentCode = {0}", data.ComponentCode.ToString());             // 構成要素コード
        strSQL.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder.ToString());               // 表示順番号
        strSQL.AppendFormat(",ComponentName = '{0}'", MySqlHelper.EscapeString(data.ComponentName ?? string.Empty));   // 構成要素名称
        strSQL.AppendFormat(",SubitemsFlg = {0}", data.SubitemsFlg.ToString());                 // 子要素区分
        strSQL.AppendFormat(",DirectInputFlg = {0}", data.DirectInputFlg.ToString());           // 金額直接入力判定フラグ
        strSQL.AppendFormat(",MyExpensesFlg = {0}", data.MyExpensesFlg.ToString());             // 内訳実費項目フラグ
        strSQL.AppendFormat(",DeleteFlg = {0}", data.DeleteFlg.ToString());                     // 削除フラグ
        // UpdateDate is set from the server clock with NOW(); data.UpdateDate is ignored.
        strSQL.Append(", UpdateDate = NOW()");                                                  // 更新日時

        // AddSQLString is the WHERE part, appended as it is. An empty string updates every row of
        // the table, while a clause from CreatePrimarykeyString limits the update to one code.
        strSQL.Append(AddSQLString);

        if (ExecuteNonQuery(strSQL.ToString(), bConnect) == false)
        {
          return (false);
        }
        return (true);
      }
      catch (Exception e)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
        return (false);
      }
    }   //E.O.F Function:UpdateAction
    //------------------------------------------------------------------------------
    /// <summary>
    /// 該当のフィールドのみを更新する
    /// </summary>
    /// <param name="ComponentCode">構成要素コード</param>
    /// <param name="FeildNo">カラム番号</param>
    /// <param name="value">設定値</param>
    /// <returns>true(成功)、false(失敗)</returns>
    //------------------------------------------------------------------------------
    public bool UpdateFeild(int ComponentCode, int FeildNo, object value, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();

      try
      {
        // データ更新
        strSQL.Append("UPDATE ComponentMaster");
        strSQL.Append(" SET");

        // FeildNo is a NameColumn value cast to int. Only ComponentCode through DeleteFlg (0–6)
        // have a case, so EntryDate, UpdateDate or any other number adds no assignment before ',
        // UpdateDate'.
        switch (FeildNo)
        {
          case (int)NameColumn.ComponentCode:                             // 構成要素コード
            // value must be a boxed int. A long, a string or null fails the cast; the exception is
            // caught and the method returns false.
            strSQL.AppendFormat(" ComponentCode = {0}", ((int)value).ToString());
            break;
          case (int)NameColumn.DisplayOrder:                              // 表示順番号
            strSQL.AppendFormat(" DisplayOrder = {0}", ((int)value).ToString());
            break;
          case (int)NameColumn.ComponentName:                             // 構成要素名称
            // The name is taken with value.ToString() and escaped, so any object type works here.
            // A null value throws and ends in false.
            strSQL.AppendFormat(" ComponentName = '{0}'", MySqlHelper.EscapeString(value.ToString()));
            break;
          case (int)NameColumn.SubitemsFlg:                               // 子要素区分
            strSQL.AppendFormat(" SubitemsFlg = {0}", ((int)value).ToString());
            break;
          case (int)NameColumn.DirectInputFlg:                            // 金額直接入力判定フラグ
            strSQL.AppendFormat(" DirectInputFlg = {0}", ((int)value).ToString());
            break;
          case (int)NameColumn.MyExpensesFlg:                             // 内訳実費項目フラグ
            strSQL.AppendFormat(" MyExpensesFlg = {0}", ((int)value).ToString());
            break;
          case (int)NameColumn.DeleteFlg:                                 // 削除フラグ
            strSQL.AppendFormat(" DeleteFlg = {0}", ((int)value).ToString());
            break;
        }

        // UpdateDate is refreshed with the server clock alongside whichever column was chosen.
        strSQL.Append(", UpdateDate = NOW()");                            // 更新日時

        // The ComponentCode argument selects the row. Changing the ComponentCode column moves the
        // row to the new code: UpdateFeild(5, 0, 9) gives 'SET ComponentCode = 9, UpdateDate =
        // NOW() Where ComponentCode = 5'.
        strSQL.Append(CreatePrimarykeyString(ComponentCode));

        if (ExecuteNonQuery(strSQL.ToString(), bConnect) == false)
        {
          return (false);
        }
        return (true);
      }
      catch (Exception e)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
        return (false);
      }
    }   //E.O.F Function:UpdateFeild
    //------------------------------------------------------------------------------
    /// <summary>
    /// DELETE文の作成
    /// </summary>
    /// <param name="AddSQLString">追加するSQL文</param>
    /// <returns>true(成功)、false(失敗)</returns>
    //------------------------------------------------------------------------------
    public bool DeleteAction(string AddSQLString, bool bConnect = true)
    {
      // Physical delete: AddSQLString is appended to 'DELETE FROM ComponentMaster' as it is. An
      // empty string removes every row, and a clause must begin with a space.
      StringBuilder strSQL = new StringBuilder();

      try
      {
        // データ削除
        strSQL.AppendFormat("{0}{1}", "DELETE FROM ComponentMaster", AddSQLString);
        if (ExecuteNonQuery(strSQL.ToString(), bConnect) == false)
        {
          return (false);
        }
        return (true);
      }
      catch (Exception e)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
        return (false);
      }
    }   //E.O.F Function:DeleteAction
    //------------------------------------------------------------------------------
    /// <summary>
    /// 論理削除を行います。
    /// </summary>
    /// <returns>true(成功)、false(失敗)</returns>
    //------------------------------------------------------------------------------
    public bool LogicalDeleteAction(int ItemCode, bool bConnect = true)
    {

      // The key clause is built once and reused for both the lookup and the update, so both touch
      // the same row; it is also the text logged if something throws.
      string strWork = CreatePrimarykeyString(ItemCode);

      try
      {
        List<ComponentMaster> Components = new List<ComponentMaster>();

        // 該当アイテムを検索し、存在していればアイテムの削除フラグを１にする
        if (SelectAction(strWork, ref Components, bConnect))
        {
          // A missing code is not an error: the method reports success without writing anything.
          if (Components.Count == 0)
          {
            // 該当がないため、抜ける
            return (true);
          }

          // 削除フラグを建てる
          Components[0].DeleteFlg = 1;

          // Only the first match gets DeleteFlg = 1. UpdateAction writes all its other values back
          // as they were read, so only DeleteFlg and UpdateDate change in the table.
          if (!UpdateAction(strWork, Components[0], bConnect))
          {
            // When the update fails, rollback() from the base class runs before returning false. A
            // failed lookup returns false without calling it.
            rollback();
            return (false);
          }
        }
        else
        {
          return (false);
        }
        return (true);
      }
      catch (Exception e)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strWork);
        return (false);
      }
    }
    //------------------------------------------------------------------------------
    /// <summary>
    /// 結果変数にデータを格納します。
    /// </summary>
    /// <param name="objwrk">結果変数</param>
    /// <param name="wrk">データモデル（構造体）</param>
    //------------------------------------------------------------------------------
    public void Reader2Struct(object[] objwrk, ref ComponentMaster wrk)
    {
      // Errors are only logged and the method returns normally. Fields assigned before the failing
      // one keep their new values, the rest keep what wrk already held, and the caller gets no
      // signal.
      try
      {
        // Each value is picked by its NameColumn position and parsed from its string form, so
        // objwrk must follow CreateSelectSQL's column order.
        wrk.ComponentCode = int.Parse(objwrk[(int)NameColumn.ComponentCode].ToString());          // 構成要素コード
        wrk.DisplayOrder = int.Parse(objwrk[(int)NameColumn.DisplayOrder].ToString());            // 表示順番号
        wrk.ComponentName = objwrk[(int)NameColumn.ComponentName].ToString();                     // 構成要素名称
        wrk.SubitemsFlg = int.Parse(objwrk[(int)NameColumn.SubitemsFlg].ToString());              // 子要素区分
        wrk.DirectInputFlg = int.Parse(objwrk[(int)NameColumn.DirectInputFlg].ToString());        // 金額直接入力判定フラグ
        wrk.MyExpensesFlg = int.Parse(objwrk[(int)NameColumn.MyExpensesFlg].ToString());          // 内訳実費項目フラグ
        wrk.DeleteFlg = int.Parse(objwrk[(int)NameColumn.DeleteFlg].ToString());                  // 削除フラグ
        // Parses the date text produced by DATE_FORMAT in CreateSelectSQL.
        wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());             // 登録日時
        wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());            // 更新日時
      }
      catch (MySqlException e)
      {
        logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), e.Message);
      }
      catch (Exception e)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
      }
    }   //E.O.F Function:Reader2Struct
    //------------------------------------------------------------------------------
    /// <summary>
    /// 構造体をクリアします。
    /// </summary>
    /// <param name="wrk"></param>
    //------------------------------------------------------------------------------
    public void ClearStruct(ref ComponentMaster wrk)
    {
      try
      {
        // Resets to a blank record: numbers to 0, the name to an empty string and both dates to
        // the current local time.
        wrk.ComponentCode = 0;                              // 構成要素コード
        wrk.DisplayOrder = 0;                               // 表示順番号
        wrk.ComponentName = string.Empty;                   // 構成要素名称
        wrk.SubitemsFlg = 0;                                // 子要素区分
        wrk.DirectInputFlg = 0;                             // 金額直接入力判定フラグ
        wrk.MyExpensesFlg = 0;                              // 内訳実費項目フラグ
        wrk.DeleteFlg = 0;                                  // 削除フラグ
        wrk.EntryDate = DateTime.Now;                       // 登録日時
        wrk.UpdateDate = DateTime.Now;                      // 更新日時
      }
      catch (MySqlException e)
      {
        logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
      }
      catch (Exception e)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
      }
    }   //E.O.F Function:ClearStruct

    //------------------------------------------------------------------------------
    /// <summary>
    /// 構成要素マスタの現在の最大値を取得する
    /// </summary>
    /// <param name="AddSQLString"></param>
    /// <returns></returns>
    //------------------------------------------------------------------------------
    public int SelectMaxComponentCount(string AddSQLString, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();
      ArrayList wrks = new ArrayList();

      // 0 is returned both for an empty table and on any failure, so the return value alone cannot
      // tell them apart.
      int iRetVal = 0;
      try
      {
        // IFNULL turns the NULL that MAX gives when no row matches into 0. AddSQLString follows
        // the table name directly and must start with a space, as in ' Where DeleteFlg = 0'.
        strSQL.AppendFormat("SELECT IFNULL(MAX(ComponentCode), 0) FROM ComponentMaster{0}", AddSQLString);

        if (ExecuteReader(strSQL.ToString(), ref wrks, bConnect) == false)
        {
          return (iRetVal);
        }
        // An aggregate without GROUP BY returns a single row, so iRetVal is set once. The
        // empty-string branch maps a value whose text is empty to 0.
        foreach (Object[] objwrk in wrks)
        {
          if (objwrk[0].ToString().Equals(""))
          {
            iRetVal = 0;
          }
          else
          {
            iRetVal = int.Parse(objwrk[0].ToString());
          }
        }
      }
      catch (Exception e)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
      }

      return (iRetVal);
    }
    //------------------------------------------------------------------------------
    /// <summary>
    /// Where句に設定するPrimaryKeyの文字列を作成して戻す
    /// </summary>
    /// <param name="ComponentCode"></param>
    /// <returns></returns>
    //------------------------------------------------------------------------------
    public string CreatePrimarykeyString(int ComponentCode)
    {
      StringBuilder strSQL = new StringBuilder();

      try
      {
        // The leading space lets the result follow a table name or SET list directly;
        // ComponentCode 5 yields ' Where ComponentCode = 5'.
        strSQL.AppendFormat(" Where ComponentCode = {0}", ComponentCode);
      }
      catch (Exception e)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
      }

      return (strSQL.ToString());
    }
  }
}
