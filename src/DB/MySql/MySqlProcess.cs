/*
 * Wraps one MySQL connection, an optional transaction and a pending parameter list, reporting
 * failures by logging and returning false instead of throwing. A caller adds parameters with
 * AddParameter, then runs ExecuteReader or ExecuteNonQuery, which by default open a connection,
 * run the statement and close it again. For several statements in one transaction, the caller runs
 * connect, beginTran, the statements, commit or rollback, and then close. While a transaction is
 * held, the Execute methods leave the connection open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DB.Core;

namespace ProcessManagement.DB.MySql
{
    /// <summary>
    /// MySQL(MariaDB)アクセス基底クラス
    /// </summary>
    public class MySqlProcess : IBaseDB
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>接続文字列</summary>
        private string m_ConnectionString = string.Empty;
        /// <summary>コネクション</summary>
        private MySqlConnection m_Connection = null;
        /// <summary>トランザクション</summary>
        private MySqlTransaction m_Transaction = null;

        /// <summary>次に実行するSQL文のパラメータ（実行後に空になる）</summary>
        private readonly List<MySqlParameter> m_Parameters = new List<MySqlParameter>();

        /// <summary>
        /// 接続文字列を受け取りクラスを初期化する
        /// </summary>
        public MySqlProcess(string ConnectionString)
        {
            m_ConnectionString = ConnectionString;
        }

        /// <summary>
        /// 接続
        /// </summary>
        public void connect()
        {
            // An already open connection is reused, so an Execute call with bConnect true still
            // joins a transaction begun earlier on this instance.
            if (m_Connection != null && m_Connection.State == System.Data.ConnectionState.Open) return;
            m_Connection = new MySqlConnection(m_ConnectionString);
            // 閉じ忘れた接続はソケットと共に破棄する（ファイナライザからのロールバックは
            // 既に閉じたソケットに書き込み、終了時に停止する）
            GC.SuppressFinalize(m_Connection);
            m_Connection.Open();
        }

        /// <summary>
        /// 切断
        /// </summary>
        public bool close()
        {
            try
            {
                // A transaction still held here was never committed or rolled back and is disposed
                // before the connection closes; both fields are nulled so the next connect builds
                // a new connection. If Close throws, false is returned and m_Connection stays set.
                if (m_Transaction != null) m_Transaction.Dispose();
                m_Transaction = null;
                if (m_Connection != null) m_Connection.Close();
                m_Connection = null;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// トランザクション開始
        /// </summary>
        public bool beginTran()
        {
            // connect must run first: with no connection this call throws, and the exception is
            // caught, logged and returned as false.
            try
            {
                // 一つの処理が複数のI/Oクラス（接続）に分かれて更新するため、
                // 他の接続で確定前の更新も読む
                m_Transaction = m_Connection.BeginTransaction(System.Data.IsolationLevel.ReadUncommitted);
                // From here m_Transaction is non-null, so the Execute methods skip their automatic
                // close until commit or rollback clears it.
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// コミット
        /// </summary>
        public bool commit()
        {
            try
            {
                // With no transaction this does nothing and returns true; the connection stays
                // open either way, so close must still be called.
                if (m_Transaction != null) m_Transaction.Commit();
                // Cleared only after Commit succeeds; if Commit throws, m_Transaction keeps its
                // value and the Execute methods keep the connection open.
                m_Transaction = null;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// ロールバック
        /// </summary>
        public bool rollback()
        {
            try
            {
                // As in commit, a missing transaction returns true without action, and a failed
                // Rollback leaves m_Transaction set.
                if (m_Transaction != null) m_Transaction.Rollback();
                m_Transaction = null;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 次に実行するSQL文のパラメータを加える
        /// </summary>
        public void AddParameter(string Name, object Value)
        {
            // Parameters build up until the next Execute call, which attaches all of them and then
            // clears the list whether or not the statement succeeds. A name must match its
            // placeholder in that SQL, for example "@code" for @code.
            m_Parameters.Add(new MySqlParameter(Name, Value));
        }

        /// <summary>
        /// SELECT文を実行し、1行を object[] として結果に追加する
        /// </summary>
        /// <param name="strSQL">SQL文</param>
        /// <param name="arData">結果</param>
        /// <param name="bConnect">接続切断のフラグ（true:このメソッドで接続・切断する）</param>
        public bool ExecuteReader(string strSQL, ref ArrayList arData, bool bConnect = true)
        {
            try
            {
                // With bConnect false the caller must already be connected; otherwise the command
                // has no connection, throws, and false is returned.
                if (bConnect) connect();
                using (MySqlCommand cmd = new MySqlCommand(strSQL, m_Connection, m_Transaction))
                {
                    cmd.Parameters.AddRange(m_Parameters.ToArray());
                    using (MySqlDataReader reader = cmd.ExecuteReader())
                    {
                        // Rows are appended to arData, which is not cleared first. Each row is an
                        // object[] in column order, with SQL NULL as DBNull.Value; two rows of
                        // three columns add two object[3] entries.
                        while (reader.Read())
                        {
                            object[] row = new object[reader.FieldCount];
                            reader.GetValues(row);
                            arData.Add(row);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Rows read before an exception stay in arData, so a false result can come with a
                // partly filled list.
                logger.ErrorFormat("SQLエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL);
                return false;
            }
            finally
            {
                m_Parameters.Clear();
                // 開始中のトランザクションはこの呼出で閉じない（commit/rollbackまで同じ接続で続ける）
                if (bConnect && m_Transaction == null) close();
            }
        }

        /// <summary>
        /// 更新系SQL文を実行する
        /// </summary>
        /// <param name="strSQL">SQL文</param>
        /// <param name="bConnect">接続切断のフラグ（true:このメソッドで接続・切断する）</param>
        public bool ExecuteNonQuery(string strSQL, bool bConnect = true)
        {
            try
            {
                if (bConnect) connect();
                using (MySqlCommand cmd = new MySqlCommand(strSQL, m_Connection, m_Transaction))
                {
                    cmd.Parameters.AddRange(m_Parameters.ToArray());
                    // The affected-row count is discarded, so an UPDATE that matches no rows still
                    // returns true.
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("SQLエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL);
                return false;
            }
            finally
            {
                m_Parameters.Clear();
                // 開始中のトランザクションはこの呼出で閉じない（commit/rollbackまで同じ接続で続ける）
                if (bConnect && m_Transaction == null) close();
            }
        }

        /// <summary>
        /// SQL文字列のエスケープ
        /// </summary>
        public string EscapeString(string strValue)
        {
            // null becomes an empty string before escaping, so the result is never null.
            return MySqlHelper.EscapeString(strValue ?? string.Empty);
        }
    }
}
