/*
 * Reads and writes rows of the DivisionMaster table in MySQL, picking rows by a DivisionCode and
 * NameCode pair. It builds SQL text and runs it through ExecuteReader and ExecuteNonQuery from
 * MySqlProcess. The NameColumn enum fixes the column order shared by the SELECT, the INSERT column
 * list and the indexes Reader2Struct reads. CreatePrimarykeyString builds the WHERE clause used by
 * LogicalDeleteAction and UpdateFeild; with NameCode 0 it matches a whole division rather than one
 * row. The select, insert, update and delete methods log exceptions with the SQL built so far and
 * return false; SelectMaxCategoryHistoryCount returns 0 instead.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Text;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using log4net;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;
using ProcessManagement.DataModel;
using ProcessManagement.Common;

namespace ProcessManagement.DB.IOAccess
{
  //==============================================================================
  //  共通部門・名称マスタI/Oクラス(IOMDivision)
  //------------------------------------------------------------------------------
  public class IOMDivision : MySqlProcess
  {
    /// <summary>
    /// One log4net logger, named after the declaring type and shared by all instances, used by
    /// every catch block here.
    /// </summary>
    private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    // 部門・名称マスタのカラム
    public enum NameColumn
    {
      /// <summary>
      /// Positions 0–6 must match CreateSelectSQL's column order for Reader2Struct, and the names
      /// are written as they are as INSERT column names. UpdateFeild's FeildNo uses the same
      /// numbers.
      /// </summary>
      DivisionCode = 0,     // 部門コード
      NameCode,             // 名称コード
      DisplayOrder,         // 表示順番号
      NameString,           // 名称
      DeleteFlg,            // 削除フラグ
      EntryDate,            // 登録日時
      UpdateDate            // 更新日時
    }
    //------------------------------------------------------------------------------
    /// <summary>
    /// コンストラクター
    /// </summary>
    //------------------------------------------------------------------------------
    public IOMDivision()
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
      // Fixed SELECT without WHERE. Callers append their clause right after 'FROM DivisionMaster',
      // so it needs a leading space.
      StringBuilder strSQL = new StringBuilder();
      strSQL.Append("SELECT");
      strSQL.Append(" DivisionCode");
      strSQL.Append(",NameCode");
      strSQL.Append(",DisplayOrder");
      strSQL.Append(",NameString");
      strSQL.Append(",DeleteFlg");
      // Dates are returned as text that Reader2Struct reads back with DateTime.Parse.
      strSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
      strSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
      strSQL.Append(" FROM DivisionMaster");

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
    public bool SelectAction(string AddSQLString, ref List<DivisionMaster> data, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();
      ArrayList wrks = new ArrayList();

      try
      {
        // With CreatePrimarykeyString(3) this becomes '... FROM DivisionMaster Where DivisionCode
        // = 3', returning every name in division 3.
        strSQL.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);
        if (ExecuteReader(strSQL.ToString(), ref wrks, bConnect) == false)
        {
          return false;
        }
        // Rows are appended to the caller's list without clearing it. Zero rows still count as
        // success.
        foreach (Object[] arrayObjwrk in wrks)
        {
          DivisionMaster stcwrk = new DivisionMaster();

          Reader2Struct(arrayObjwrk, ref stcwrk);

          data.Add(stcwrk);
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
    /// SELECT
    /// </summary>
    /// <param name="AddSQLString">追加するSQL文</param>
    /// <param name="data">データモデル（構造体）</param>
    /// <returns>true(成功)、false(失敗)</returns>
    //------------------------------------------------------------------------------
    public bool SelectAction(string AddSQLString, ref DivisionMaster data, bool bConnect = true)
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
        // No match is reported as false, the same as a query error, and data is left as passed in.
        if (wrks.Count == 0)
        {
          return (false);
        }
        // Only the first row is copied; the loop breaks after it, so further matches are ignored.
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
    public bool InsertAction(List<DivisionMaster> data, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();
      try
      {
        bool bFirst = true;

        // データ登録
        strSQL.Append("INSERT INTO DivisionMaster");
        strSQL.Append(" (");
        // Column names come from NameColumn in value order, so the values in each tuple below must
        // keep that order.
        foreach (var name in Enum.GetValues(typeof(NameColumn)))
        {
          if (bFirst == false)
          {
            strSQL.Append(", ");
          }
          strSQL.Append(name.ToString());
          bFirst = false;
        }
        strSQL.Append(") VALUES");

        bool bFirstData = true;

        // All items become tuples of one multi-row INSERT, separated by ', ' through bFirstData.
        // An empty list leaves the statement ending at VALUES.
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
          strSQL.AppendFormat("  {0}", root.DivisionCode.ToString());                       // 部門コード
          strSQL.AppendFormat(", {0}", root.NameCode.ToString());                           // 名称コード
          strSQL.AppendFormat(", {0}", root.DisplayOrder.ToString());                       // 表示順番号
          // NameString is quoted after MySqlHelper.EscapeString. There is no null substitute, so a
          // null NameString throws and the method returns false.
          strSQL.AppendFormat(",'{0}'", MySqlHelper.EscapeString(root.NameString.ToString()));   // 名称
          strSQL.AppendFormat(", {0}", root.DeleteFlg.ToString());                          // 削除フラグ
          // Dates go through their default ToString and then STR_TO_DATE with '%Y/%m/%d %H:%i:%s',
          // so that text has to fit the pattern.
          strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')",
                              root.EntryDate);                                              // 登録日時
          strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')",
                              root.UpdateDate);                                             // 更新日時
          strSQL.Append(")");

          bFirstData = false;
        }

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
    public bool UpdateAction(string AddSQLString, DivisionMaster data, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();

      try
      {
        // データ更新
        strSQL.Append("UPDATE DivisionMaster");
        strSQL.Append(" SET");

        // Both key columns are overwritten from data too, along with every other column except
        // EntryDate.
        strSQL.AppendFormat(" DivisionCode = {0}", data.DivisionCode.ToString());                   // 部門コード
        strSQL.AppendFormat(",NameCode = {0}", data.NameCode.ToString());                           // 名称コード
        strSQL.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder.ToString());                   // 表示順番号
        strSQL.AppendFormat(",NameString = '{0}'", MySqlHelper.EscapeString(data.NameString.ToString()));   // 名称
        strSQL.AppendFormat(",DeleteFlg = {0}", data.DeleteFlg.ToString());                         // 削除フラグ
        // UpdateDate comes from the server's NOW(), not from data.
        strSQL.Append(", UpdateDate = NOW()");                                                      // 更新日時

        // AddSQLString is the WHERE part, appended as it is. An empty string updates every row in
        // the table.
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
    /// DELETE文の作成
    /// </summary>
    /// <param name="AddSQLString">追加するSQL文</param>
    /// <returns>true(成功)、false(失敗)</returns>
    //------------------------------------------------------------------------------
    public bool DeleteAction(string AddSQLString, bool bConnect = true)
    {
      // Physical delete of whatever AddSQLString selects. The clause is appended directly, so an
      // empty string removes all rows and a clause needs its leading space.
      StringBuilder strSQL = new StringBuilder();

      try
      {
        // データ削除
        strSQL.AppendFormat("{0}{1}", "DELETE FROM DivisionMaster", AddSQLString);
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
    public bool LogicalDeleteAction(int DivCode, int NameCode, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();
      

      try
      {
        // 削除対象の決定
        strSQL.Append(CreatePrimarykeyString(DivCode, NameCode));

        // With NameCode 0 the key clause drops the NameCode condition. LogicalDeleteAction(3, 0)
        // looks up every row of division 3, and UpdateFeild(3, 0, ...) then sets DeleteFlg = 1 on
        // all of them.
        List<DivisionMaster> divs = new List<DivisionMaster>();

        // 該当アイテムを検索し、存在していればアイテムの削除フラグを１にする
        if (!SelectAction(strSQL.ToString(), ref divs, bConnect))
        {
          return (false);
        }

        // Nothing to delete is treated as success.
        if (divs.Count == 0)
        {
          // 該当がないため、抜ける
          return (true);
        }

        // 削除フラグを建てる
        if (!UpdateFeild(DivCode, NameCode, (int)NameColumn.DeleteFlg, 1, bConnect))
        {
          // The update touches only DeleteFlg and UpdateDate. When it fails, rollback() from the
          // base class runs before false is returned; a failed lookup returns false without it.
          rollback();
          return (false);
        }
        return (true);
      }
      catch (Exception e)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
        return (false);
      }
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 該当のフィールドのみを更新する
    /// </summary>
    /// <param name="DivCode">部門コード</param>
    /// <param name="NameCode">名称コード</param>
    /// <param name="FeildNo">カラム番号</param>
    /// <param name="value">設定値</param>
    /// <returns>true(成功)、false(失敗)</returns>
    //------------------------------------------------------------------------------
    public bool UpdateFeild(int DivCode, int NameCode, int FeildNo, object value, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();

      try
      {
        // データ更新
        strSQL.Append("UPDATE DivisionMaster");
        strSQL.Append(" SET");

        // FeildNo uses NameColumn numbers. Only DivisionCode through DeleteFlg (0–4) have a case,
        // so EntryDate, UpdateDate or other numbers add no assignment before ', UpdateDate'.
        switch (FeildNo)
        {
          case (int)NameColumn.DivisionCode:                                                        // 部門コード
            // value must be a boxed int. Any other type, or null, fails the cast; the exception is
            // caught and the method gives false.
            strSQL.AppendFormat(" DivisionCode = {0}", ((int)value).ToString());
            break;
          case (int)NameColumn.NameCode:                                                            // 名称コード
            strSQL.AppendFormat(" NameCode = {0}", ((int)value).ToString());
            break;
          case (int)NameColumn.DisplayOrder:                                                        // 表示順番号
            strSQL.AppendFormat(" DisplayOrder = {0}", ((int)value).ToString());
            break;
          case (int)NameColumn.NameString:                                                          // 名称
            // The name is taken from value.ToString() and escaped. A null value throws and ends in
            // false.
            strSQL.AppendFormat(" NameString = '{0}'", MySqlHelper.EscapeString(value.ToString()));
            break;
          case (int)NameColumn.DeleteFlg:                                                           // 削除フラグ
            strSQL.AppendFormat(" DeleteFlg = {0}", ((int)value).ToString());
            break;
        }

        // UpdateDate is refreshed with the server clock whatever field was chosen.
        strSQL.Append(", UpdateDate = NOW()");                                                      // 更新日時

        // The key is given separately from the field, so changing DivisionCode or NameCode moves
        // the row: UpdateFeild(3, 2, 1, 5) gives 'SET NameCode = 5, UpdateDate = NOW() Where
        // DivisionCode = 3 And NameCode = 2'.
        strSQL.Append(CreatePrimarykeyString(DivCode, NameCode));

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
    /// 結果変数にデータを格納します。
    /// </summary>
    /// <param name="objwrk">結果変数</param>
    /// <param name="wrk">データモデル（構造体）</param>
    //------------------------------------------------------------------------------
    public void Reader2Struct(object[] objwrk, ref DivisionMaster wrk)
    {
      // Each value is picked by NameColumn position and parsed from its string form. On any error
      // the method only logs and returns, leaving the failing field and those after it at their
      // previous values.
      try
      {
        wrk.DivisionCode = int.Parse(objwrk[(int)NameColumn.DivisionCode].ToString());              // 部門コード
        wrk.NameCode = int.Parse(objwrk[(int)NameColumn.NameCode].ToString());                      // 名称コード
        wrk.DisplayOrder = int.Parse(objwrk[(int)NameColumn.DisplayOrder].ToString());              // 表示順番号
        wrk.NameString = objwrk[(int)NameColumn.NameString].ToString();                             // 名称
        wrk.DeleteFlg = int.Parse(objwrk[(int)NameColumn.DeleteFlg].ToString());                    // 削除フラグ
        wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());               // 登録日時
        wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());             // 更新日時
      }
      catch (MySqlException e)
      {
        logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
      }
      catch (Exception e)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
      }
    }   //E.O.F Function:Reader2Struct
    //------------------------------------------------------------------------------
    /// <summary>
    /// 部門・名称マスタの現在の最大値を取得する
    /// </summary>
    /// <param name="AddSQLString"></param>
    /// <returns></returns>
    //------------------------------------------------------------------------------
    public int SelectMaxCategoryHistoryCount(string AddSQLString, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();
      ArrayList wrks = new ArrayList();

      // 0 is also what a failed query yields, so it cannot be told apart from no matching rows.
      int iRetVal = 0;
      try
      {
        // IFNULL makes an empty match return 0. A clause like CreatePrimarykeyString(3) limits the
        // maximum to NameCode values in division 3.
        strSQL.AppendFormat("SELECT IFNULL(MAX(NameCode), 0) FROM DivisionMaster {0}", AddSQLString);

        if (ExecuteReader(strSQL.ToString(), ref wrks, bConnect) == false)
        {
          return (iRetVal);
        }
        // The aggregate yields one row, so iRetVal is set once; an empty string maps to 0.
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
    /// <param name="DivisionCode"></param>
    /// <param name="NameCode"></param>
    /// <returns></returns>
    //------------------------------------------------------------------------------
    public string CreatePrimarykeyString(int DivisionCode, int NameCode = 0)
    {
      StringBuilder strSQL = new StringBuilder();
      try
      {
        // The leading space lets the clause follow a table name or SET list directly.
        strSQL.AppendFormat(" Where DivisionCode = {0}", DivisionCode);                             // 部門コード
        // NameCode 0 means no name filter: (3, 0) gives ' Where DivisionCode = 3', while (3, 2)
        // gives ' Where DivisionCode = 3 And NameCode = 2'. A row whose NameCode is 0 cannot be
        // singled out through this method.
        if (NameCode != 0)
        {
          strSQL.AppendFormat(" And NameCode = {0}", NameCode);                                       // 名称コード
        }
      }
      catch (Exception e)
      {
        logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strSQL.ToString());
      }

      return (strSQL.ToString());
    }
  }
}
