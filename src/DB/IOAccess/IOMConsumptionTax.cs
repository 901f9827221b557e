/*
 * Reads and writes rows of the ConsumptionTax table by building MySQL statements as strings and
 * running them through the ExecuteReader and ExecuteNonQuery methods inherited from MySqlProcess.
 * The DataCol enum is the shared column map: its order fixes the SELECT column list, the positions
 * Reader2Struct reads from each row array and the INSERT column list. Select, update and delete
 * calls take a caller-supplied tail (WHERE or ORDER BY text) that is appended as is, and
 * CreatePrimarykeyString builds one such tail from a start date. Every public operation catches
 * exceptions, logs them with the built SQL and reports failure as false.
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
using System.Linq;
using System.Reflection;
using System.Text;

namespace ProcessManagement.DB.IOAccess
{
  /// <summary>
  /// ＤＢ入出力クラス
  /// （消費税率マスタ：ConsumptionTax）
  /// </summary>
  public class IOMConsumptionTax : MySqlProcess
  {
    /// <summary>
    /// クラスのロガー
    /// </summary>
    private static readonly ILog logger =
      LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// テーブルカラム
    /// </summary>
    public enum DataCol
    {
      /// <summary>
      /// The ordinal of each member is also its index in the row arrays read by Reader2Struct, and
      /// the member order is the INSERT column order, so adding or moving a member changes all
      /// three together while the VALUES lists in InsertAction stay as written.
      /// </summary>
      StartDate = 0,                //適用開始日
      ComplateDate,                 //適用終了日
      TaxRate,                      //消費税率
      DeleteFlg,                    //削除フラグ
      EntryDate,                    //登録日
      UpdateDate                    //更新日
    }

    /// <summary>
    /// インスタンスの初期化（接続文字列とＤＢクラス）
    /// </summary>
    public IOMConsumptionTax() : base(DBCommon.Instance.DBConnectString)
    {
    }

    //----------------------------------------------------
    /// <summary>
    /// ＳＱＬ文生成（Ｓｅｌｅｃｔ）
    /// </summary>
    /// <returns> ＳＱＬ文 </returns>
    private string CreateSelectSQL()
    {
      StringBuilder strSQL = new StringBuilder();

      // Built from the enum, the result is "SELECT DATE_FORMAT(StartDate, '%Y/%m/%d'),
      // DATE_FORMAT(ComplateDate, '%Y/%m/%d'), TaxRate, DeleteFlg, DATE_FORMAT(EntryDate,
      // '%Y/%m/%d %H:%i:%s'), DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s') FROM ConsumptionTax".
      strSQL.Append("SELECT");

      // データカラムをすべて連結　※カンマ区切り
      bool first = true;
      foreach (DataCol dcwrk in Enum.GetValues(typeof(DataCol))) {
        string itemName = dcwrk.ToString();
        if (first != true) {
          strSQL.Append(",");
        }

        // Both date columns come back as text: timestamps keep the time of day and the
        // applicable-period columns keep only the date, and Reader2Struct turns that text back
        // into DateTime with DateTime.Parse.
        if (itemName.Equals("EntryDate") || itemName.Equals("UpdateDate")) {
          strSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", itemName);
        }
        else if (itemName.Equals("StartDate") || itemName.Equals("ComplateDate")) {
          strSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d')", itemName);
        }
        else {
          strSQL.AppendFormat(" {0}", itemName);
        }

        first = false;
      }

      // The statement ends right after the table name with no trailing space, so any text appended
      // after it must begin with a space, as " Where ..." from CreatePrimarykeyString does.
      strSQL.Append(" FROM ConsumptionTax");

      return strSQL.ToString();
    }

    /// <summary>
    /// データを取得する
    /// </summary>
    /// <param name="AddSQLString">Where文・Order By文</param>
    /// <param name="data"></param>
    /// <param name="bConnect">コネクションの切断有無</param>
    /// <returns>結果</returns>
    public bool SelectAction(string AddSQLString, ref List<ConsumptionTax> data,
      bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();
      ArrayList arylst = new ArrayList();

      try {
        strSQL.Append(this.CreateSelectSQL());
        // The tail is concatenated unchanged, so an empty string selects every row in table order.
        strSQL.Append(AddSQLString);

        //読み込み
        if (this.ExecuteReader(
          strSQL.ToString(),
          ref arylst,
          bConnect) != true) {
          // On a failed read, false is returned before any row is converted and data is left as it
          // was.
          return false;
        }

        //結果作成す
        foreach (object[] objwrk in arylst) {
          // Each row gets a fresh object that is added to the caller's list; the list is not
          // cleared first, so rows from a previous call stay in front of the new ones.
          ConsumptionTax cwrk = new ConsumptionTax();
          this.Reader2Struct(objwrk, ref cwrk);

          data.Add(cwrk);
        }
        return true;
      }
      catch (Exception ex) {
        // The message carries the calling method name, the exception text and the SQL built so
        // far; the exception is not rethrown.
        logger.ErrorFormat(
          "システムエラー：{0}：{1}：{2}",
          CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
        return false;
      }
    }

    /// <summary>
    /// データを取得する
    /// </summary>
    /// <param name="AddSQLString">Where文</param>
    /// <param name="data"></param>
    /// <param name="bConnect">コネクションの切断有無</param>
    /// <returns>結果</returns>
    public bool SelectAction(string AddSQLString, ref ConsumptionTax data,
      bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();
      ArrayList arylst = new ArrayList();

      try {
        strSQL.Append(this.CreateSelectSQL());
        strSQL.Append(AddSQLString);

        //読み込み
        if (this.ExecuteReader(
          strSQL.ToString(),
          ref arylst,
          bConnect) != true) {
          return false;
        }
        // An empty result is reported as false, which lets callers tell "no matching row" apart
        // from success, and data keeps its previous contents.
        if (arylst.Count == 0) {
          return false;
        }

        //結果作成す
        foreach (object[] objwrk in arylst) {
          // Only the first row is copied; with several matches, which one comes first depends on
          // the ORDER BY in the tail.
          this.Reader2Struct(objwrk, ref data);
          break;
        }

        return true;
      }
      catch (Exception ex) {
        logger.ErrorFormat(
          "システムエラー：{0}：{1}：{2}",
          CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
        return false;
      }
    }

    /// <summary>
    /// データを１件登録する
    /// </summary>
    /// <param name="data">データ</param>
    /// <param name="bConnect">コネクションの切断有無</param>
    /// <returns>結果</returns>
    public bool InsertAction(ConsumptionTax data, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();

      try {
        bool first = true;

        // The column list comes from DataCol, giving "(StartDate, ComplateDate, TaxRate,
        // DeleteFlg, EntryDate, UpdateDate)".
        strSQL.Append("INSERT INTO ConsumptionTax");
        strSQL.Append(" (");

        // データカラムをすべて連結　※カンマ区切り
        foreach (DataCol dcwrk in Enum.GetValues(typeof(DataCol))) {
          if (first != true) {
            strSQL.Append(", ");
          }
          strSQL.Append(dcwrk.ToString());
          first = false;
        }

        strSQL.Append(") VALUES (");

        // The six values are appended in the same order as the enum-built column list; the two
        // period dates go through STR_TO_DATE with a date-only pattern, and the two timestamps go
        // through the date-and-time pattern.
        strSQL.AppendFormat(" STR_TO_DATE('{0}','%Y/%m/%d')", data.StartDate.ToShortDateString());
        strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.ComplateDate.ToShortDateString());
        strSQL.AppendFormat(", {0}", data.TaxRate);
        strSQL.AppendFormat(", {0} ", data.DeleteFlg.ToString());
        // EntryDate and UpdateDate are written from the object here, whereas UpdateAction and
        // UpdateFeild set UpdateDate with NOW().
        strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
        strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
        strSQL.Append(")");

        // クエリ実行
        if (this.ExecuteNonQuery(strSQL.ToString(), bConnect) != true) {
          return false;
        }

        return true;
      }
      catch (Exception ex) {
        logger.ErrorFormat(
          "システムエラー：{0}：{1}：{2}",
          CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
        return false;
      }
    }

    /// <summary>
    /// データを複数件登録する
    /// </summary>
    /// <param name="data">データ</param>
    /// <param name="bConnect">コネクションの切断有無</param>
    /// <returns>結果</returns>
    public bool InsertAction(List<ConsumptionTax> data, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();

      try {
        bool first = true;

        strSQL.Append("INSERT INTO ConsumptionTax");
        strSQL.Append(" (");

        // データカラムをすべて連結　※カンマ区切り
        foreach (DataCol dcwrk in Enum.GetValues(typeof(DataCol))) {
          if (first != true) {
            strSQL.Append(", ");
          }
          strSQL.Append(dcwrk.ToString());
          first = false;
        }

        strSQL.Append(") VALUES");

        // first2 puts a comma between row tuples, so two items give "VALUES ( ...), ( ...)" and
        // all rows go in one statement; an empty list leaves VALUES with no tuple after it.
        bool first2 = true;
        foreach (ConsumptionTax cwrk in data) {
          if (first2 == true) {
            strSQL.Append(" (");
          }
          else {
            strSQL.Append(", (");
          }

          strSQL.AppendFormat(" STR_TO_DATE('{0}','%Y/%m/%d')", cwrk.StartDate.ToShortDateString());
          strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", cwrk.ComplateDate.ToShortDateString());
          strSQL.AppendFormat(", {0}", cwrk.TaxRate);
          strSQL.AppendFormat(", {0} ", cwrk.DeleteFlg.ToString());
          strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", cwrk.EntryDate);
          strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", cwrk.UpdateDate);

          strSQL.Append(")");

          first2 = false;
        }

        // クエリ実行
        if (this.ExecuteNonQuery(strSQL.ToString(), bConnect) != true) {
          return false;
        }

        return true;
      }
      catch (Exception ex) {
        logger.ErrorFormat(
          "システムエラー：{0}：{1}：{2}",
          CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
        return false;
      }
    }

    /// <summary>
    /// 情報を修正する
    /// </summary>
    /// <param name="data">データ</param>
    /// <param name="bConnect">コネクションの切断有無</param>
    /// <returns>結果</returns>
    public bool UpdateAction(string AddSQLString, ConsumptionTax data, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();

      try {
        // EntryDate is not in the SET list, so an update keeps the original registration time.
        strSQL.Append("UPDATE ConsumptionTax");
        strSQL.Append(" SET");

        strSQL.AppendFormat(" StartDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.StartDate.ToShortDateString());
        strSQL.AppendFormat(", ComplateDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.ComplateDate.ToShortDateString());
        strSQL.AppendFormat(", TaxRate = {0}", data.TaxRate);
        strSQL.AppendFormat(", DeleteFlg = {0}", data.DeleteFlg);
        strSQL.Append(", UpdateDate = NOW()");
        // The tail supplies the WHERE clause; with an empty tail every row in the table receives
        // these values.
        strSQL.Append(AddSQLString);

        // クエリ実行
        if (this.ExecuteNonQuery(strSQL.ToString(), bConnect) != true) {
          return false;
        }

        return true;
      }
      catch (Exception ex) {
        logger.ErrorFormat(
          "システムエラー：{0}：{1}：{2}",
          CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
        return false;
      }
    }

    /// <summary>
    /// 情報を削除する
    /// </summary>
    /// <param name="bConnect">コネクションの切断有無</param>
    /// <returns>結果</returns>
    public bool DeleteAction(string AddSQLString, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();

      try {
        // With an empty AddSQLString the statement is a bare DELETE FROM and removes every row.
        strSQL.AppendFormat("{0}{1}", "DELETE FROM ConsumptionTax", AddSQLString);

        // クエリ実行
        if (this.ExecuteNonQuery(strSQL.ToString(), bConnect) != true) {
          return false;
        }

        return true;
      }
      catch (Exception ex) {
        logger.ErrorFormat(
          "システムエラー：{0}：{1}：{2}",
          CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
        return false;
      }
    }

    /// <summary>
    /// データ更新文作成（単一項目更新）
    /// </summary>
    /// <param name="StartDate">適用開始日</param>
    /// <param name="FeildNo">更新対象フィールド</param>
    /// <param name="value">変更データ</param>
    /// <returns>結果</returns>
    public bool UpdateFeild(DateTime StartDate,
      int FeildNo, object value, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();

      try {
        strSQL.Append("UPDATE ConsumptionTax");
        strSQL.Append(" SET");

        // 変更フィールドにより、更新した形のSQL文を作成する
        switch (FeildNo) {
          // The boxed value must match the column: a DateTime for the two dates, a decimal for
          // TaxRate and an int for DeleteFlg; any other type fails the unboxing cast, which lands
          // in the catch block and returns false.
          case (int)DataCol.StartDate:
            strSQL.AppendFormat(" StartDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
            break;
          case (int)DataCol.ComplateDate:
            strSQL.AppendFormat(" ComplateDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
            break;
          case (int)DataCol.TaxRate:
            // For example, FeildNo = (int)DataCol.TaxRate and value = 10m give "UPDATE
            // ConsumptionTax SET TaxRate = 10, UpdateDate = NOW() Where DATE(StartDate) =
            // DATE('...')".
            strSQL.AppendFormat(" TaxRate = {0}", ((Decimal)value).ToString());
            break;
          case (int)DataCol.DeleteFlg:
            strSQL.AppendFormat(" DeleteFlg = {0}", ((int)value).ToString());
            break;
        }
        strSQL.Append(", UpdateDate = NOW()");
        // The row is chosen by its start date alone, so this treats StartDate as the table's key.
        strSQL.Append(this.CreatePrimarykeyString(StartDate));

        // クエリ実行
        if (this.ExecuteNonQuery(strSQL.ToString(), bConnect) != true) {
          return false;
        }

        return true;
      }
      catch (Exception ex) {
        logger.ErrorFormat(
          "システムエラー：{0}：{1}：{2}",
          CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
        return false;
      }
    }

    //==========================================================================
    /// <summary>
    /// データ受け渡し（Ｍｙ　Ｓｑｌ　⇒　Ｃ＃構造体）
    /// </summary>
    /// <param name="objwrk">Ｍｙ　Ｓｑｌ</param>
    /// <param name="wrk">Ｃ＃構造体</param>
    public void Reader2Struct(object[] objwrk, ref ConsumptionTax wrk)
    {
      try {
        // Positions come from DataCol, matching the column order of CreateSelectSQL. A parse error
        // is logged and not passed on, so fields after the failing one keep their earlier values
        // and the calling SelectAction still returns true.
        wrk.StartDate = DateTime.Parse(objwrk[(int)DataCol.StartDate].ToString());
        wrk.ComplateDate = DateTime.Parse(objwrk[(int)DataCol.ComplateDate].ToString());
        wrk.TaxRate = decimal.Parse(objwrk[(int)DataCol.TaxRate].ToString());
        wrk.DeleteFlg = int.Parse(objwrk[(int)DataCol.DeleteFlg].ToString());
        wrk.EntryDate = DateTime.Parse(objwrk[(int)DataCol.EntryDate].ToString());
        wrk.UpdateDate = DateTime.Parse(objwrk[(int)DataCol.UpdateDate].ToString());
      }
      catch (MySqlException ex) {
        logger.ErrorFormat(
          "ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
      }
      catch (Exception ex) {
        logger.ErrorFormat(
          "システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
      }
    }

    /// <summary>
    /// ＳＱＬ文生成（ＷＨＥＲＥ）
    /// </summary>
    /// <param name="StartDate">適用開始日</param>
    /// <returns>ＳＱＬ文</returns>
    public string CreatePrimarykeyString(
      DateTime StartDate)
    {
      StringBuilder strSQL = new StringBuilder();
      try {
        // Both sides are reduced with DATE(), so a stored StartDate with any time of day still
        // matches the given calendar day.
        strSQL.AppendFormat(" Where DATE(StartDate) = DATE('{0}')", StartDate.ToShortDateString());

        return strSQL.ToString();
      }
      catch (Exception ex) {
        logger.ErrorFormat(
          "システムエラー：{0}：{1}：{2}",
          CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
        return string.Empty;
      }
    }
  }
}
