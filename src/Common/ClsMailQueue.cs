/*
 * Reads subcontractor mail-queue statistics and the list of subcontractor companies that have a
 * usable mail address. Each method builds SQL text and runs it through the IO access object the
 * caller passes in. Neither method opens, commits or closes anything itself: the bConnetion flag
 * goes straight to ExecuteReader, so the same calls work inside a caller's transaction. Both log
 * and return false when the read fails or throws.
 */
using System.Collections.Generic;
using System.Text;
using System.Collections;
using log4net;
using System.Reflection;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;

namespace ProcessManagement.Common
{
    /// <summary>
    /// メッセージキューを操作するライブラリクラス
    /// </summary>
    static public class ClsMailQueue
    {
        /// <summary>
        /// One log4net logger for the whole class, named after the declaring type through
        /// reflection; both catch blocks write to it.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// メール送信キュー件数取得処理
        /// </summary>
        /// <param name="QueDB">SubConMailQueueデータベースアクセスクラスクラス\nインスタンス</param>
        /// <param name="bConnetion">true:データベースに接続してSELECTを実行する\nfalse:未接続でSelect文を実行する（トランザクション使用中）</param>
        /// <param name="nDeliveryFlg">1:今日送る 2:今日は送らない</param>
        /// <param name="nQueSeqNo">取得する管理番号</param>
        /// <param name="CntList">検索結果の格納先アレイリスト</param>
        /// <returns>true:正常終了 fales:異常終了</returns>
        static public bool GetQueueCount(IOSubConMailQueue QueDB, bool bConnetion, int nDeliveryFlg, int nQueSeqNo, ref ArrayList CntList)
        {
            try
            {
                //協力会社メールキューから処理件数を取得する
                StringBuilder SQL_CMD = new StringBuilder();
                // Each result row has four columns: the queue SeqNo and its count of target rows,
                // then the SeqNo and count of rows still at Status 0. ifnull turns a missing
                // NoSend match into zeros, e.g. a queue with 5 target rows and none pending yields
                // (n, 5, 0, 0).
                SQL_CMD.Append("Select");//管理番号、配信区分単位（発送対象企業数）、 配信区分単位（未送信数）
                SQL_CMD.Append(" ifnull(AllData.SeqNo, 0)");
                SQL_CMD.Append(", ifnull(AllData.Cnt, 0)");
                SQL_CMD.Append(", ifnull(NoSend.SeqNo, 0)");
                SQL_CMD.Append(", ifnull(NoSend.Cnt, 0)");
                SQL_CMD.Append(" From (SELECT A.SeqNo, count(*) As Cnt FROM SubConMailQueue As A");//発送対象企業を取得
                SQL_CMD.Append("                                            Inner Join subcontrmaildelivery As B");
                SQL_CMD.Append("                                                  On B.CompanyCode = A.CompanyCode");
                SQL_CMD.AppendFormat("                                            And B.MailDelivery = {0}", 1);
                // AllData counts, per SeqNo, the queue rows with the requested MailDelivery whose
                // company also has a subcontrmaildelivery row set to 1; a company with several
                // such rows is counted once for each.
                SQL_CMD.AppendFormat("                                 Where A.MailDelivery = {0} Group By A.SeqNo) As AllData", nDeliveryFlg);
                // NoSend counts the same MailDelivery rows at Status 0 without the delivery join,
                // so it also includes companies whose delivery setting is no longer 1.
                SQL_CMD.Append("       Left Join(SELECT SeqNo, count(*) As Cnt FROM SubConMailQueue");//配信設定「送信しない」の企業でメールアドレスが無いもの（メールアドレスを送って配信設定を送信しないにした場合の対策）
                SQL_CMD.AppendFormat("           Where MailDelivery = {0}", nDeliveryFlg);
                SQL_CMD.AppendFormat("           And Status = {0}", 0);
                SQL_CMD.Append("                 Group By SeqNo) As NoSend");
                SQL_CMD.Append("            On NoSend.SeqNo = AllData.SeqNo");
                // Both subqueries are grouped by SeqNo, so this filter leaves at most one row. If
                // the SeqNo has no AllData row, no row comes back and the method still returns
                // true.
                SQL_CMD.AppendFormat(" Where AllData.SeqNo = {0}", nQueSeqNo);
                if (!QueDB.ExecuteReader(SQL_CMD.ToString(), ref CntList, bConnetion)) return false;

                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 現場担当者宛メール送信情報が存在する会社コードを取得する
        /// </summary>
        /// <param name="SubConDB">協力会社マーステデータベースアクセスクラスクラス\nインスタンス</param>
        /// <param name="bConnetion">true:データベースに接続\nfalse:未接続でSelect文を実行する（トランザクション使用中）</param>
        /// <param name="DeliveryStat">配信状態\n1:配信対象\n2:送信しない</param>
        /// <param name="CompanyList">会社コードの格納先リスト</param>
        /// <returns>true:正常終了 false:異常終了</returns>
        static public bool GetCompanyMailData(IOMSubContractorMail SubConDB, bool bConnetion, int DeliveryStat, ref List<int> CompanyList)
        {
            try
            {
                //メールアドレスのデータを取得する
                StringBuilder SQL_CMD = new StringBuilder();
                // Returns each company code once (Group By) that meets three conditions: a
                // non-empty MailAddress, a delivery row matching both CompanyCode and SeqNo with
                // the requested MailDelivery, and a subcontractormaster row with DeleteFlg 0.
                SQL_CMD.Append("Select A.CompanyCode");
                SQL_CMD.Append(" From subcontractormail As A");
                SQL_CMD.Append("      Inner Join subcontrmaildelivery As B");
                SQL_CMD.Append("            On B.CompanyCode = A.CompanyCode");
                SQL_CMD.Append("            And B.SeqNo = A.SeqNo");
                SQL_CMD.AppendFormat("      And B.MailDelivery = {0}", DeliveryStat);
                SQL_CMD.Append("      Inner Join subcontractormaster As D");
                SQL_CMD.Append("            On D.CompanyCode = A.CompanyCode");
                SQL_CMD.Append("            And D.DeleteFlg = 0");
                SQL_CMD.Append(" Where Length(A.MailAddress) > 0");
                SQL_CMD.Append(" Group By A.CompanyCode");

                ArrayList Rec = new ArrayList();
                if (!SubConDB.ExecuteReader(SQL_CMD.ToString(), ref Rec, bConnetion)) return false;

                // The list is cleared only after the read succeeds, so on a false return it still
                // holds whatever the caller had put in it.
                CompanyList.Clear();
                foreach (object[] row in Rec)
                {
                    CompanyList.Add(CommonMotions.cnvInt(row[0]));
                }
                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
    }
}
