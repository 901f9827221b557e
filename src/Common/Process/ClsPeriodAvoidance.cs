/*
 * Looks up term records whose send title and message equal the given strings and, when at least
 * one matches, asks the user in an OK/Cancel dialog whether to lift the deadline check for the
 * selected work. It returns true only when a match exists and the user picks OK. No match, Cancel
 * or any exception gives false, and exceptions are logged. The finally block closes the connection
 * on every path.
 */
using log4net;
using ProcessManagement.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace ProcessManagement.Common.Process
{
    public static class ClsPeriodAvoidance
    {
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 期限切れをチェックをして、通常の動きをさせる。
        /// </summary>
        public static bool TermAvoidance(string strTitle, string strMsg)
        {
            ProcessManagement.DB.IOAccess.IOMTerm conn = new ProcessManagement.DB.IOAccess.IOMTerm();
            try
            {
                // 検索条件
                System.Text.StringBuilder where = new System.Text.StringBuilder();
                where.AppendFormat(" Where SendTitile = '{0}'", EscapeSqlValue(strTitle));
                where.AppendFormat(" And SendMessage = '{0}'", EscapeSqlValue(strMsg));
                //条件によって、期限情報を取得
                List<ProcessManagement.DataModel.TermMaster> listTerm = new List<DataModel.TermMaster>();
                // A failed query is handled the same as finding no rows.
                if (conn.SelectAction(where.ToString(), ref listTerm, true) && listTerm.Count >= 1)
                {
                    // Cancel returns false and OK returns true.
                    if (MessageBox.Show("選択工事の期限チェックを解除しますか？",
                        "実行確認",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                        return false;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
                return false;
            }
            finally
            {
                // Running this in finally releases the connection after the early returns inside
                // try and after a logged exception.
                conn.close();
                conn = null;
            }
        }

        /// <summary>
        /// SQL文字列リテラル用に値をエスケープする。
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Null becomes an empty string, so the condition compares the column with ''.
            if (value == null) return string.Empty;
            // For example, O'Neil becomes O''Neil and a\b becomes a\\b.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
