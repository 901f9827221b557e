/*
 * Reads and writes rows of the SubConMailQueue table by building MySQL statements as strings and
 * running them through the ExecuteReader and ExecuteNonQuery methods inherited from MySqlProcess.
 * The TblCol enum is the shared column map: its order fixes the SELECT and INSERT column lists and
 * the row-array positions read by Reader2Struct. String arguments go through EscapeValue before
 * being quoted, while numeric columns are written unquoted. CreatePrimarykeyString builds a WHERE
 * tail from a sequence number and an optional company code, and SelectMaxQueSeqNo returns the
 * highest SeqNo for a caller-supplied filter. Failures are logged and reported as false, or as -1
 * from SelectMaxQueSeqNo.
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
  /// （メールキューテーブル：SubConMailQueue）
  /// </summary>
  public class IOSubConMailQueue : MySqlProcess
  {
    /// <summary>
    /// クラスのロガー
    /// </summary>
    private static readonly ILog logger =
      LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// テーブルカラム
    /// </summary>
    public enum TblCol
    {
      /// <summary>
      /// The ordinal of each member is its index in the row arrays used by Reader2Struct and its
      /// position in the INSERT column list, so the hand-written VALUES lists in InsertAction and
      /// UpdateAction must follow this order.
      /// </summary>
      SeqNo = 0,            // 連番
      CompanyCode,          // 会社コード
      MailDelivery,         // 送信メール
      Argument0,            // パラメータ
      Argument1,            // パラメータ
      Argument2,            // パラメータ
      Argument3,            // パラメータ
      Argument4,            // パラメータ
      Status,               // ステータス
      EntryDate,            // 登録日
      UpdateDate            // 更新日
    }

    /// <summary>
    /// インスタンスの初期化（接続文字列とＤＢクラス）
    /// </summary>
    public IOSubConMailQueue() : base(DBCommon.Instance.DBConnectString)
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

      strSQL.Append("SELECT");

      // データカラムをすべて連結　※カンマ区切り
      bool first = true;
      foreach (TblCol dcwrk in Enum.GetValues(typeof(TblCol))) {
        string itemName = dcwrk.ToString();
        if (first != true) {
          strSQL.Append(",");
        }

        // Only the two timestamps are formatted, as 'yyyy/mm/dd hh:mi:ss' text; the numeric and
        // Argument columns are selected as stored.
        if (itemName.Equals("EntryDate") || itemName.Equals("UpdateDate")) {
          strSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", itemName);
        }
        else {
          strSQL.AppendFormat(" {0}", itemName);
        }

        first = false;
      }

      // There is no trailing space after the table name, so appended tails must start with one, as
      // " Where ..." from CreatePrimarykeyString does.
      strSQL.Append(" FROM SubConMailQueue");

      return strSQL.ToString();
    }

    /// <summary>
    /// データを取得する
    /// </summary>
    /// <param name="AddSQLString">Where文・Order By文</param>
    /// <param name="data"></param>
    /// <param name="bConnect">コネクションの切断有無</param>
    /// <returns>結果</returns>
    public bool SelectAction(string AddSQLString,
      ref List<SubConMailQueue> data, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();
      ArrayList arylst = new ArrayList();

      try {
        strSQL.Append(this.CreateSelectSQL());
        // The tail is added verbatim, which allows filters, ORDER BY or LIMIT; an empty tail
        // returns the whole queue.
        strSQL.Append(AddSQLString);

        //読み込み
        if (this.ExecuteReader(
          strSQL.ToString(),
          ref arylst,
          bConnect) != true) {
          return false;
        }

        //結果作成す
        foreach (object[] objwrk in arylst) {
          // A fresh object is created for each row and appended to the caller's list, which is not
          // cleared, so repeated calls accumulate rows.
          SubConMailQueue cwrk = new SubConMailQueue();
          this.Reader2Struct(objwrk, ref cwrk);

          data.Add(cwrk);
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
    /// データを取得する
    /// </summary>
    /// <param name="AddSQLString">Where文</param>
    /// <param name="data"></param>
    /// <param name="bConnect">コネクションの切断有無</param>
    /// <returns>結果</returns>
    public bool SelectAction(string AddSQLString,
      ref SubConMailQueue data, bool bConnect = true)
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
        // Zero rows gives false and leaves data untouched, so false covers both a failed read and
        // no match.
        if (arylst.Count == 0) {
          return false;
        }

        //結果作成す
        foreach (object[] objwrk in arylst) {
          // Only the first row is converted; the break stops the loop after it.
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
    public bool InsertAction(SubConMailQueue data, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();

      try {
        bool first = true;

        strSQL.Append("INSERT INTO SubConMailQueue");
        strSQL.Append(" (");

        // データカラムをすべて連結　※カンマ区切り
        foreach (TblCol dcwrk in Enum.GetValues(typeof(TblCol))) {
          if (first != true) {
            strSQL.Append(", ");
          }
          strSQL.Append(dcwrk.ToString());
          first = false;
        }

        strSQL.Append(") VALUES (");

        // SeqNo and CompanyCode are written exactly as held in the object, so the caller chooses
        // the sequence number; SelectMaxQueSeqNo gives the current highest value.
        strSQL.AppendFormat("  {0}", data.SeqNo);
        strSQL.AppendFormat(", {0}", data.CompanyCode);
        strSQL.AppendFormat(", {0}", data.MailDelivery);
        // Each argument is escaped and then wrapped in single quotes; a null argument becomes ''
        // because EscapeValue turns null into an empty string.
        strSQL.AppendFormat(", '{0}'", EscapeValue(data.Argument0));
        strSQL.AppendFormat(", '{0}'", EscapeValue(data.Argument1));
        strSQL.AppendFormat(", '{0}'", EscapeValue(data.Argument2));
        strSQL.AppendFormat(", '{0}'", EscapeValue(data.Argument3));
        strSQL.AppendFormat(", '{0}'", EscapeValue(data.Argument4));
        strSQL.AppendFormat(", {0}", data.Status);
        // The two timestamps come from the object, while the update methods replace UpdateDate
        // with NOW().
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
    public bool InsertAction(List<SubConMailQueue> data, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();

      try {
        bool first = true;

        strSQL.Append("INSERT INTO SubConMailQueue");
        strSQL.Append(" (");

        // データカラムをすべて連結　※カンマ区切り
        foreach (TblCol dcwrk in Enum.GetValues(typeof(TblCol))) {
          if (first != true) {
            strSQL.Append(", ");
          }
          strSQL.Append(dcwrk.ToString());
          first = false;
        }

        strSQL.Append(") VALUES");

        // first2 joins the row tuples with commas, so three items give "VALUES ( ...), ( ...), (
        // ...)" in a single statement; an empty list leaves VALUES with no tuple after it.
        bool first2 = true;
        foreach (SubConMailQueue cwrk in data) {
          if (first2 == true) {
            strSQL.Append(" (");
          }
          else {
            strSQL.Append(", (");
          }

          strSQL.AppendFormat("  {0}", cwrk.SeqNo);
          strSQL.AppendFormat(", {0}", cwrk.CompanyCode);
          strSQL.AppendFormat(", {0}", cwrk.MailDelivery);
          strSQL.AppendFormat(", '{0}'", EscapeValue(cwrk.Argument0));
          strSQL.AppendFormat(", '{0}'", EscapeValue(cwrk.Argument1));
          strSQL.AppendFormat(", '{0}'", EscapeValue(cwrk.Argument2));
          strSQL.AppendFormat(", '{0}'", EscapeValue(cwrk.Argument3));
          strSQL.AppendFormat(", '{0}'", EscapeValue(cwrk.Argument4));
          strSQL.AppendFormat(", {0}", cwrk.Status);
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
    public bool UpdateAction(string AddSQLString,
      SubConMailQueue data, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();

      try {
        strSQL.Append("UPDATE SubConMailQueue");
        strSQL.Append(" SET");

        // SeqNo and CompanyCode are rewritten too, so the object must carry the row's current key
        // values unless the key is meant to change; EntryDate is left alone.
        strSQL.AppendFormat(" SeqNo = {0}", data.SeqNo);
        strSQL.AppendFormat(", CompanyCode = {0}", data.CompanyCode);
        strSQL.AppendFormat(", MailDelivery = {0}", data.MailDelivery);
        strSQL.AppendFormat(", Argument0 = '{0}'", EscapeValue(data.Argument0));
        strSQL.AppendFormat(", Argument1 = '{0}'", EscapeValue(data.Argument1));
        strSQL.AppendFormat(", Argument2 = '{0}'", EscapeValue(data.Argument2));
        strSQL.AppendFormat(", Argument3 = '{0}'", EscapeValue(data.Argument3));
        strSQL.AppendFormat(", Argument4 = '{0}'", EscapeValue(data.Argument4));
        strSQL.AppendFormat(", Status = {0}", data.Status);
        strSQL.Append(", UpdateDate = NOW()");
        // The tail is the WHERE clause, for example CreatePrimarykeyString(seq, company); an empty
        // tail applies the values to every queued row.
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
        // An empty AddSQLString deletes the whole queue.
        strSQL.AppendFormat("{0}{1}", "DELETE FROM SubConMailQueue", AddSQLString);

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
    /// <param name="CompanyCode">会社コード</param>
    /// <param name="FeildNo">更新対象フィールド</param>
    /// <param name="value">変更データ</param>
    /// <returns>結果</returns>
    public bool UpdateFeild(int CompanyCode,
      int FeildNo, object value, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();

      try {
        strSQL.Append("UPDATE SubConMailQueue");
        strSQL.Append(" SET");

        // 変更フィールドにより、更新した形のSQL文を作成する
        switch (FeildNo) {
          // SeqNo, CompanyCode, MailDelivery and Status expect a boxed int; a value of any other
          // type fails the unboxing cast, is logged and returns false.
          case (int)TblCol.SeqNo:
            strSQL.AppendFormat(" SeqNo = {0}", ((int)value).ToString());
            break;
          case (int)TblCol.CompanyCode:
            strSQL.AppendFormat(" CompanyCode = {0}", ((int)value).ToString());
            break;
          case (int)TblCol.MailDelivery:
            strSQL.AppendFormat(" MailDelivery = {0}", ((int)value).ToString());
            break;
          case (int)TblCol.Status:
            strSQL.AppendFormat(" Status = {0}", ((int)value).ToString());
            break;
          case (int)TblCol.Argument0:
            // The Argument columns accept any value type through ToString and are escaped and
            // quoted; a null value throws on ToString and also ends in false.
            strSQL.AppendFormat(" Argument0 = '{0}'", EscapeValue(value.ToString()));
            break;
          case (int)TblCol.Argument1:
            strSQL.AppendFormat(" Argument1 = '{0}'", EscapeValue(value.ToString()));
            break;
          case (int)TblCol.Argument2:
            strSQL.AppendFormat(" Argument2 = '{0}'", EscapeValue(value.ToString()));
            break;
          case (int)TblCol.Argument3:
            strSQL.AppendFormat(" Argument3 = '{0}'", EscapeValue(value.ToString()));
            break;
          case (int)TblCol.Argument4:
            strSQL.AppendFormat(" Argument4 = '{0}'", EscapeValue(value.ToString()));
            break;
        }
        // For example, CompanyCode = 3, FeildNo = (int)TblCol.Status and value = 1 give "UPDATE
        // SubConMailQueue SET Status = 1, UpdateDate = NOW() Where CompanyCode = 3", so every
        // queued row of that company changes, whatever its SeqNo.
        strSQL.Append(", UpdateDate = NOW()");
        // The rows are selected by the company code given here.
        strSQL.AppendFormat(" Where CompanyCode = {0}", CompanyCode);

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

    #region 共通関数
    //==========================================================================
    /// <summary>
    /// データ受け渡し（Ｍｙ　Ｓｑｌ　⇒　Ｃ＃構造体）
    /// </summary>
    /// <param name="objwrk">Ｍｙ　Ｓｑｌ</param>
    /// <param name="wrk">Ｃ＃構造体</param>
    public void Reader2Struct(object[] objwrk, ref SubConMailQueue wrk)
    {
      try {
        // Indices follow TblCol, matching CreateSelectSQL. A parse error is logged and not
        // rethrown, so later fields keep their earlier values and the calling SelectAction still
        // reports success.
        wrk.SeqNo = int.Parse(objwrk[(int)TblCol.SeqNo].ToString());
        wrk.CompanyCode = int.Parse(objwrk[(int)TblCol.CompanyCode].ToString());
        wrk.MailDelivery = int.Parse(objwrk[(int)TblCol.MailDelivery].ToString());
        wrk.Argument0 = objwrk[(int)TblCol.Argument0].ToString();
        wrk.Argument1 = objwrk[(int)TblCol.Argument1].ToString();
        wrk.Argument2 = objwrk[(int)TblCol.Argument2].ToString();
        wrk.Argument3 = objwrk[(int)TblCol.Argument3].ToString();
        wrk.Argument4 = objwrk[(int)TblCol.Argument4].ToString();
        wrk.Status = int.Parse(objwrk[(int)TblCol.Status].ToString());
        wrk.EntryDate = DateTime.Parse(objwrk[(int)TblCol.EntryDate].ToString());
        wrk.UpdateDate = DateTime.Parse(objwrk[(int)TblCol.UpdateDate].ToString());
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
    /// <param name="SeqNo">連番</param>
    /// <param name="CompanyCode">会社コード</param>
    /// <returns>ＳＱＬ文</returns>
    public string CreatePrimarykeyString(int SeqNo, int CompanyCode = 0)
    {
      StringBuilder strSQL = new StringBuilder();
      try {
        // For example, (5) gives " Where SeqNo = 5" and (5, 3) gives " Where SeqNo = 5 And
        // CompanyCode = 3".
        strSQL.AppendFormat(" Where SeqNo = {0}", SeqNo);
        // A company code of zero or less, including the default, drops the company filter, so only
        // SeqNo is matched.
        if (CompanyCode > 0) {
          strSQL.AppendFormat(" And CompanyCode = {0}", CompanyCode);
        }
        return strSQL.ToString();
      }
      catch (Exception ex) {
        logger.ErrorFormat(
          "システムエラー：{0}：{1}：{2}",
          CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
        return string.Empty;
      }
    }

    /// <summary>
    /// 文字列値のエスケープ
    /// </summary>
    /// <param name="value">値</param>
    /// <returns>エスケープ済み文字列</returns>
    private static string EscapeValue(string value)
    {
      // Null is mapped to an empty string before escaping, so callers always get a string that can
      // sit between single quotes.
      if (value == null) {
        return string.Empty;
      }
      return MySqlHelper.EscapeString(value);
    }
    //--------------------------------------------------------------------------
    #endregion

    //================================================================================
    /// <summary>
    /// 追加対象メールの最大連番を返却する
    /// </summary>
    public int SelectMaxQueSeqNo(string AddSQLString, bool bConnect = true)
    {
      StringBuilder strSQL = new StringBuilder();
      ArrayList arylst = new ArrayList();
      // -1 is the result whenever the read fails or an exception occurs, which sets it apart from
      // the 0 that IFNULL gives when no row matches.
      int SeqNo = -1;

      try {
        // IFNULL turns an empty match set into 0, so a company with no queued mail yields 0 rather
        // than a database NULL.
        strSQL.Append("SELECT IFNULL(MAX(SeqNo), 0) FROM SubConMailQueue");
        strSQL.Append(AddSQLString);

        //読み込み
        if (this.ExecuteReader(
          strSQL.ToString(),
          ref arylst,
          bConnect) != true) {
          return SeqNo;
        }

        //結果作成す
        foreach (object[] objwrk in arylst) {
          // The aggregate returns one row, so the loop ends with that row's value; the text is
          // parsed with int.Parse, and a non-numeric value throws into the catch and gives -1.
          if (objwrk[0].ToString().Equals("null")) {
            SeqNo = -1;
          }
          else {
            SeqNo = int.Parse(objwrk[0].ToString());
          }
        }
        return SeqNo;
      }
      catch (Exception ex) {
        logger.ErrorFormat(
          "システムエラー：{0}：{1}：{2}",
          CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
        return -1;
      }
    }
  }
}
