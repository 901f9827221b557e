/*
 * Registers message-board posts with their target rows, and decides whether the logged-in user may
 * read or edit a post. Registration either runs its own four-connection transaction or reuses
 * connections the caller has already opened. The permission checks compare codes from
 * MESSAGEBOARDDATA and MESSAGEBOARDTERGET rows with the login user's person code, department,
 * referenced departments and security rank, all held in CommonMotions. A code below 99999 is
 * treated as a department and any other code as a person. MessagePermission runs
 * MessageReadPermission, which relies on GetReadTarget, DecideLockData and DataReadPermission, and
 * for edits it then runs MessageNewEditPermission.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using log4net;
using System.Reflection;
using ProcessManagement.DB.IOAccess;
using System.Collections;
using ProcessManagement.DataModel;

namespace ProcessManagement.Common
{
    /// <summary>
    /// 掲示板メッセージに対する共通処理クラス
    /// </summary>
    static public class ClsMessageBoradAccess
    {
        /// <summary>
        /// Class-wide log4net logger named after this class; every catch block logs through it and
        /// then returns a failure value.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 掲示板にメッセージの登録を行う
        /// </summary>
        /// <param name="WriteData"></param>
        /// <param name="WriteDetail"></param>
        /// <returns></returns>
        static public bool CreateMessage(MessageBoardData WriteData, List<MessageBoardTerget> WriteDetail)
        {
            // Four access objects are each connected and given their own transaction. They are
            // committed or rolled back together, and the finally block closes all four whatever
            // the outcome.
            IOMessageBoardData mbdDB = new IOMessageBoardData();
            IOMessageBoardTerget mbtDB = new IOMessageBoardTerget();
            IOMessageBrowsingHistory HistroyDB = new IOMessageBrowsingHistory();
            IORecordKey RecordDB = new IORecordKey();
            try
            {
                // データベース接続、トランザクション開始
                mbdDB.connect();
                mbdDB.beginTran();
                mbtDB.connect();
                mbtDB.beginTran();
                HistroyDB.connect();
                HistroyDB.beginTran();
                RecordDB.connect();
                RecordDB.beginTran();
                // MESSAGEBOARDDATAに登録
                WriteData.RecordNumber = IOMessageBoardData.GetNewRecordNumber(mbdDB, mbtDB, HistroyDB, RecordDB, 1, false);
                if (!mbdDB.InsertAction(WriteData, false))
                {
                    logger.ErrorFormat("掲示板メッセージ：登録に失敗しました。");
                    mbdDB.rollback();
                    mbtDB.rollback();
                    HistroyDB.rollback();
                    RecordDB.rollback();
                    return false;
                }
                // MESSAGEBOARDTERGETに登録
                int nSeq = 1;
                // Each target row is stamped with the new record number and numbered from 1 in
                // list order, e.g. three targets get SeqNum 1, 2 and 3; an empty list is still
                // handed to InsertAction.
                foreach (MessageBoardTerget row in WriteDetail)
                {
                    row.RecordNumber = WriteData.RecordNumber;
                    row.SeqNum = nSeq++;
                }
                // A failure here rolls back all four transactions, so the header inserted above is
                // discarded too. The commit that follows runs only after both inserts succeed.
                if (!mbtDB.InsertAction(WriteDetail, false)){
                    logger.ErrorFormat("掲示板対象者テーブル：登録に失敗しました。");
                    mbdDB.rollback();
                    mbtDB.rollback();
                    HistroyDB.rollback();
                    RecordDB.rollback();
                    return false;
                }
                // コミット
                mbdDB.commit();
                mbtDB.commit();
                HistroyDB.commit();
                RecordDB.commit();
                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                mbdDB.close();
                mbdDB = null;
                mbtDB.close();
                mbtDB = null;
                HistroyDB.close();
                HistroyDB = null;
                RecordDB.close();
                RecordDB = null;
            }
        }

        /// <summary>
        /// 掲示板にメッセージの登録を行う：トランザクション有り
        /// </summary>
        /// <param name="mbdDB"></param>
        /// <param name="mbtDB"></param>
        /// <param name="HistroyDB"></param>
        /// <param name="RecordDB"></param>
        /// <param name="WriteData"></param>
        /// <param name="WriteDetail"></param>
        /// <returns></returns>
        static public bool CreateMessage(IOMessageBoardData mbdDB, IOMessageBoardTerget mbtDB, IOMessageBrowsingHistory HistroyDB, IORecordKey RecordDB, MessageBoardData WriteData, List<MessageBoardTerget> WriteDetail)
        {
            // Same steps as the overload above, but on connections the caller supplies. It never
            // begins, commits, rolls back or closes them, so after a false return the caller
            // decides what to undo, including the header row when only the target insert failed.
            try
            {
                // MESSAGEBOARDDATAに登録
                WriteData.RecordNumber = IOMessageBoardData.GetNewRecordNumber(mbdDB, mbtDB, HistroyDB, RecordDB, 1, false);
                if (!mbdDB.InsertAction(WriteData, false))
                {
                    logger.ErrorFormat("掲示板メッセージ：登録に失敗しました。");
                    return false;
                }
                // MESSAGEBOARDTERGETに登録
                int nSeq = 1;
                foreach (MessageBoardTerget row in WriteDetail)
                {
                    row.RecordNumber = WriteData.RecordNumber;
                    row.SeqNum = nSeq++;
                }
                if (!mbtDB.InsertAction(WriteDetail, false))
                {
                    logger.ErrorFormat("掲示板対象者テーブル：登録に失敗しました。");
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 掲示板のメッセージに対して、編集、削除、当り込み返信の操作権があるかどうかを判定する
        /// </summary>
        /// <param name="RecoadNo"></param>
        /// <param name="BuranchNo"></param>
        /// <param name="bRead">true:参照\nfalse:編集、削除、当り込み返信などの操作</param>
        /// <returns>false:当り込みを許可しない</returns>
        static public bool MessagePermission(int RecoadNo, int BuranchNo, bool bRead = true)
        {
            try
            {
                // Read permission is evaluated first in every case. When bRead is true its result
                // is returned; otherwise it is replaced by the edit check, so an edit answer comes
                // from MessageNewEditPermission alone.
                bool bRet = false;
                //参照権限があれば、詳細画面では当たり込みを許可する（バグ119対応）：参照権がなければ、操作権もない（とりあえず）
                bRet = MessageReadPermission(RecoadNo, BuranchNo);
                if (bRead) return bRet; 

                bRet = MessageNewEditPermission(RecoadNo, BuranchNo);
                return bRet;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Decides edit and delete rights by loading the post together with its sender's person and
        /// security rows, then applying the checks below in order; the first check that matches
        /// decides.
        /// </summary>
        static public bool MessageNewEditPermission(int RecoadNo, int BuranchNo)
        {
            IOMessageBoardData mbDB = new IOMessageBoardData();
            IOMSecurity SecDB = new IOMSecurity();
            try
            {
                //指定されたデータを取得する
                StringBuilder SQL_CMD = new StringBuilder();
                SQL_CMD.Append("SELECT");
                SQL_CMD.Append(" A.*, B.*, C.*");
                SQL_CMD.Append(" FROM");
                SQL_CMD.Append(" MESSAGEBOARDDATA A");
                SQL_CMD.Append(" LEFT JOIN PERSONINCHARGEMASTER B");
                SQL_CMD.Append("    ON B.PERSONCODE = A.FROMCODE");
                SQL_CMD.Append(" LEFT JOIN SECURITYMASTER C");
                SQL_CMD.Append("    ON C.SECCODE = B.SECCODE");
                SQL_CMD.Append(" WHERE");
                SQL_CMD.AppendFormat(" A.RECORDNUMBER = {0}", RecoadNo);
                SQL_CMD.AppendFormat(" AND A.BRANCHNUMBER = {0}", BuranchNo);
                //件数確認
                ArrayList Rec = new ArrayList();
                if (!mbDB.ExecuteReader(SQL_CMD.ToString(), ref Rec, true)) return false;
                // Rec[0] is the post row, with MESSAGEBOARDDATA, PERSONINCHARGEMASTER and
                // SECURITYMASTER columns laid side by side in that order.
                object[] row = (object[])Rec[0];
                //担当者情報の項目位置を取得する
                int nPerCol = System.Enum.GetNames(typeof(IOMessageBoardData.ColumnCnt)).Length;
                int nCol = System.Enum.GetNames(typeof(IOMPersonInCharge.ColumnCnt)).Length + nPerCol;
                //データを取り出し
                int nAni = 0; //第1権限データ
                int nAdmin = 3; //第4権限データ
                int nFromCode = CommonMotions.cnvInt(row[2]); //発信者（社員コードか部署コード）
                int nFromRank = CommonMotions.cnvInt(row[nCol + 3]); //送信者の権限レベル：SECURITYMASTER.SECRANK

                // The first match decides. A system-code sender is refused. An own post, the admin
                // code or a first-rank login is allowed. A sender with a nonzero rank is refused
                // when the login's rank number is larger, e.g. a rank 4 login against a rank 2
                // sender, because a smaller number means higher authority. A fourth-rank login is
                // refused. Anything left goes to the department test below.
                if (nFromCode == CommonDefine.s_MsgBoardSystemCode) return false; //システムメッセージは書き込み権限なし   

                //自分自身が送信者の場合には編集・削除可能
                if (nFromCode == CommonMotions.LoginUserData.PersonCode) return true;

                //ログインユーザーが管理担当者「0000」の場合は、全てのメッセージを削除可能
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode) return true;

                //権限のデータを先に取得しておく
                if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[nAni].Key) return true;
                //送信者の権限レベルがログインユーザーより上位の場合は操作できない
                if (nFromRank != 0 && CommonMotions.LoginUserSecurity.SecRank > nFromRank) return false;
                //閲覧者：「メッセージの権限が１社員以下」だった場合 → 削除はできない
                if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[nAdmin].Key) return false;

                //メッセージＮＯによって、分岐（部署指定、職種指定、対象者指定：社員ID、部署ID）
                //部署を持たない、部署ID、職種IDの場合＝＞ＭＡＸは部署指定メッセージ
                int nMax = 0;
                // A sender code below 99999 is a department and becomes nMax directly. For a
                // person sender, nMax is read from the joined person-master columns at offset 21
                // after the post columns. Either way, nMax is later matched against the user's
                // referenced departments.
                if (nFromCode < 99999)
                {
                    nMax = nFromCode;
                    //部署指定の場合、管理１権限の場合のみ、編集、削除可能
                    //('0000'の処理に置いて、変更）
                    //'０：管理１権限者、１：管理２権限者、２：部長　３：課長　４：主任、９：一般担当者
                    //検索条件に部署コードを指定して、
                    SQL_CMD.Clear();
                    SQL_CMD.Append("SELECT");
                    SQL_CMD.Append(" MAX(B.SECRANK)");
                    SQL_CMD.Append(" FROM");
                    SQL_CMD.Append(" PERSONINCHARGEMASTER A");
                    SQL_CMD.Append(", SECURITYMASTER B");
                    SQL_CMD.Append(" WHERE");
                    SQL_CMD.AppendFormat(" A.DEPARTMENTCODE = {0}", nFromCode);
                    SQL_CMD.Append(" AND B.SECCODE = A.SECCODE");
                    ArrayList SeqRec = new ArrayList();
                    // Takes MAX(SECRANK) over the department's members. A nonzero maximum equal to
                    // the first rank key refuses the post; first-rank logins already returned true
                    // above, so the inner login condition holds whenever it is reached.
                    SecDB.ExecuteReader(SQL_CMD.ToString(), ref SeqRec, true);
                    int intMaxRank = CommonMotions.cnvInt(((object[])SeqRec[0])[0]);
                    if (intMaxRank != 0)
                        if (intMaxRank == CommonDefine.SecurityRankList[nAni].Key)
                            if (CommonMotions.LoginUserSecurity.SecRank != CommonDefine.SecurityRankList[nAni].Key) return false;
                }
                else
                {
                    //部署を持っている部署ID、職種ＩＤ、社員コードならば、必ず記載がある
                    nMax = CommonMotions.cnvInt(row[nPerCol + 21]);
                }

                //上記の手続きでも判定が出来なかった場合、合致している部署があるか確認する
                foreach (PersonDepartmentMaster GetRec in CommonMotions.LoginUserRefDepartment)
                {
                    // This is the final test: the post is allowed only when nMax is one of the
                    // login user's referenced departments, and an empty list refuses it.
                    if (nMax == GetRec.DepartmentCode)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                mbDB.close();
                mbDB = null;
                SecDB.close();
                SecDB = null;
            }
        }

        /// <summary>
        /// 掲示板のメッセージに対して、参照が可能かどうかを判定する
        /// </summary>
        /// <param name="RecoadNo"></param>
        /// <param name="BuranchNo"></param>
        /// <returns>true:参照OK false:参照不可</returns>
        static public bool MessageReadPermission(int RecoadNo, int BuranchNo)
        {
            // Decides read rights in this order: the admin code or first rank; a sender or target
            // that matches the user; first-rank locks; refusal of the fourth rank; then department
            // history for the sender and then for each target.
            IOMessageBoardTerget mbtDB = new IOMessageBoardTerget();
            try
            {
                //権限のデータを先に取得しておく
                int nAni = 0; //第1権限データ
                int nAdmin = 3; //第4権限データ

                //ログインユーザーが管理担当以上ならば、全部OK
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode) return true;
                if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[nAni].Key) return true;


                //--------------------------ここから先は、共有区分、自部署管理、社員ＩＤ
                //開始------------------------
                //対象者一覧を取得する：IOMessageBoardTerget クラスの列挙型を使用
                ArrayList TargetList = new ArrayList();
                // A failed read, or a post with no target rows, is refused; only the admin and
                // first-rank cases above get past this.
                if (!GetReadTarget(mbtDB, RecoadNo, BuranchNo, ref TargetList)) return false;
                if (TargetList.Count == 0) return false;

                //比較用に取得したデータをデータを行と列の要素数を取得しておく
                int nFmCol = System.Enum.GetNames(typeof(IOMessageBoardTerget.NameColumn)).Length; //Fromのデータ数
                // The sender and post columns repeat on every joined row, so the first row
                // supplies them. nFmCol + GetTarget lines up only when NameColumn counts the seven
                // target columns selected first, e.g. FromCode (3) is then read at index 10.
                object[] rowData1 = (object[])TargetList[0];

                #region 2.共有区分の判定
                //送信者
                int tCode = CommonMotions.cnvInt(rowData1[nFmCol + (int)GetTarget.FromCode]);
                if (tCode < 99999)
                {
                    if (tCode == CommonMotions.LoginUserData.DepartmentCode) return true;
                }
                else
                {
                    if (tCode == CommonMotions.LoginUserData.PersonCode) return true;
                }
                // x[3] is the ToCode column. A target equal to the all-members code, the user's
                // department or the user's person code grants reading.
                if (TargetList.Cast<object[]>().Where(x => CommonMotions.cnvInt(x[3]) == CommonDefine.s_AllMembersCode).Count() > 0) return true;
                if (TargetList.Cast<object[]>().Where(x => CommonMotions.cnvInt(x[3]) == CommonMotions.LoginUserData.DepartmentCode
                                         || CommonMotions.cnvInt(x[3]) == CommonMotions.LoginUserData.PersonCode).Count() > 0) return true;
                #endregion

                #region 3.自部署管理の判定
                // 「一部の対象者に含まれないか」かつ 「自部署管理なし」＝＞社員ＩＤ、部署ＩＤの判定
                int GetRank = (int)GetTarget.SecRank; //対象者の権限レベル：SECURITYMASTER.SECRANK
                // Unless LinkType is 4, a post whose sender is at the first rank is refused. A
                // department sender counts as first rank when its lowest member rank is the first
                // rank.
                int Other = (int)GetTarget.LinkType; //記事色付

                //送信者の確認
                if (CommonMotions.cnvInt(rowData1[nFmCol + Other]) != 4 && DecideLockData(tCode)) return false;

                bool bRet = false;
                MessageBoardTerget pTarget = new MessageBoardTerget();
                // Any target at the first rank locks the post as well, whatever LinkType is; the
                // first such target ends the loop.
                foreach (object[] rowData in TargetList)
                {
                    mbtDB.ClearStruct(ref pTarget);
                    mbtDB.Reader2Struct(rowData, ref pTarget);
                    if (DecideLockData(pTarget.ToCode))
                    {
                        bRet = true;
                        break;
                    }
                }
                if (bRet) return false;

                //上記までの処理で、判定できなかった場合
                //閲覧者：「メッセージの権限が１社員以下」だった場合 → 閲覧はできない
                if (CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[nAdmin].Key) return false;

                // DataCreate is DATE(B.EntryDate), so the department-history lookups below work on
                // the day the post was made.
                DateTime dtEntry = CommonMotions.cnvDate(rowData1[nFmCol + (int)GetTarget.DataCreate]); //発信日

                // 送信者に対する閲覧権限の判定
                if (DataReadPermission(tCode, dtEntry)) return true;

                //＝＝＝＝＝＝＝＝対象部署の部分はOKにならなかった場合、対象者全員の部署処理に分岐＝＝＝＝＝＝＝＝＝
                //「一部の対象者に含まれないか」かつ 「発信者以上の閲覧権限は無い」 ⇒ 閲覧者権限で判定
                foreach (object[] rowData in TargetList)
                {
                    mbtDB.ClearStruct(ref pTarget);
                    mbtDB.Reader2Struct(rowData, ref pTarget);
                    if (DataReadPermission(pTarget.ToCode, dtEntry))
                    {
                        // A target that passes the department-history check still needs the
                        // login's rank number to be no larger than the target's. For example, a
                        // rank 3 login against a rank 4 target is allowed, but against a rank 2
                        // target it is refused. A target rank of 0 is compared as 9.
                        int SecRank = CommonMotions.cnvInt(rowData[nFmCol + GetRank]); //対象者の権限レベル：SECURITYMASTER.SECRANK
                        if (SecRank == 0) SecRank = 9; //該当者が閲覧者だった場合、異常値回避
                        if (CommonMotions.LoginUserSecurity.SecRank <= SecRank) return true;
                    }
                }
                #endregion
                return false;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                mbtDB.close();
                mbtDB = null;
            }
        }
        /// <summary>
        /// 掲示板対象者テーブルからRecordNumberとBranchNumberを条件にデータ取得する
        /// </summary>
        /// <param name="mbtDB"></param>
        /// <param name="RecoadNo"></param>
        /// <param name="BuranchNo"></param>
        /// <param name="TargetList">検索結果を格納するアレイリスト</param>
        /// <returns>true:正常終了 false:異常終了</returns>
        static private bool GetReadTarget(IOMessageBoardTerget mbtDB, int RecoadNo, int BuranchNo, ref ArrayList TargetList)
        {
            try
            {
                //　送信者の権限のレベルを確認する
                //掲示板のデータベースから、読み取り権限確認に必要なデータを取得する
                StringBuilder SQL_CMD = new StringBuilder();
                // Selects one row per target of the post. The row holds seven target columns, then
                // the share flag, then the target's department and rank through LEFT JOINs (null
                // when ToCode matches no person), then the sender, LinkType and entry day from
                // MESSAGEBOARDDATA.
                SQL_CMD.Append("SELECT");
                SQL_CMD.Append(" A.RecordNumber");
                SQL_CMD.Append(", A.BranchNumber");
                SQL_CMD.Append(", A.SeqNum");
                SQL_CMD.Append(", A.ToCode");
                SQL_CMD.Append(", A.ToName");
                SQL_CMD.Append(", DATE_FORMAT(A.EntryDate, '%Y/%m/%d %H:%i:%s')");
                SQL_CMD.Append(", DATE_FORMAT(A.UpdateDate, '%Y/%m/%d %H:%i:%s')");
                SQL_CMD.Append(", B.SHAREFLAG");
                SQL_CMD.Append(", C.DEPARTMENTCODE");
                SQL_CMD.Append(", D.SECRANK");
                SQL_CMD.Append(", B.FromCode");
                SQL_CMD.Append(", B.LinkType");
                SQL_CMD.Append(", DATE(B.EntryDate)");
                SQL_CMD.Append(" FROM MESSAGEBOARDTERGET A");
                SQL_CMD.Append(" LEFT JOIN PERSONINCHARGEMASTER C");
                SQL_CMD.Append("   ON C.PERSONCODE = A.TOCODE");
                SQL_CMD.Append(" LEFT JOIN SECURITYMASTER D");
                SQL_CMD.Append("   ON D.SECCODE = C.SECCODE");
                SQL_CMD.Append(", MESSAGEBOARDDATA B");
                SQL_CMD.AppendFormat(" WHERE A.RECORDNUMBER = {0}", RecoadNo);
                SQL_CMD.AppendFormat(" AND A.BRANCHNUMBER = {0}", BuranchNo);
                SQL_CMD.Append(" AND B.RECORDNUMBER = A.RECORDNUMBER");
                SQL_CMD.Append(" AND B.BRANCHNUMBER = A.BRANCHNUMBER");
                if (!mbtDB.ExecuteReader(SQL_CMD.ToString(), ref TargetList, true)) return false;
                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
        /// <summary>
        /// ログインユーザーの閲覧権限判定
        /// </summary>
        /// <param name="SourceCode">閲覧権限の参照情報が入っているデータ：対象者区分</param>
        /// <param name="dtMsgDate">メッセージ作成日</param>
        /// <returns>true:閲覧可能 false:閲覧不可</returns>
        static private bool DataReadPermission(int SourceCode, DateTime dtMsgDate)
        {
            IOMChgChargeDep ccDep = new IOMChgChargeDep();
            // A department code passes when it is the user's own department or any referenced
            // department. A person code passes when it is the all-members code or the user
            // themself, or through the department that person held on the post's date.
            try
            {
                //閲覧権限は部署ＩＤであるか
                if (SourceCode < 99999)
                {
                    //ログインしているユーザーの部署と合致すればOK
                    if (SourceCode == CommonMotions.LoginUserData.DepartmentCode) return true;

                    if (CommonMotions.LoginUserRefDepartment.FindAll(x => x.DepartmentCode == SourceCode).Count() > 0) return true;
                    else return false;
                }
                else
                {
                    if (SourceCode == CommonDefine.s_AllMembersCode) return true;
                    if (SourceCode == CommonMotions.LoginUserData.PersonCode) return true;
                    // メッセージ作成日に担当していた部署を取得する
                    StringBuilder SQL_CMD = new StringBuilder();
                    SQL_CMD.Append("Select * From chgchargedep As A");
                    SQL_CMD.AppendFormat(" Where A.PersonCode = {0}", SourceCode);
                    // The chgchargedep row must span the post date inclusively, from StartDate
                    // through CompDate. Only the first matching row's department is compared with
                    // the user's referenced departments.
                    SQL_CMD.AppendFormat(" And (Date(A.StartDate) <= DATE('{0}')", dtMsgDate.ToShortDateString());
                    SQL_CMD.AppendFormat(" And DATE('{0}') <= Date(A.CompDate))", dtMsgDate.ToShortDateString());
                    ArrayList GetRec = new ArrayList();
                    if (!ccDep.ExecuteReader(SQL_CMD.ToString(), ref GetRec, true)) return false;

                    //該当する対象がいたら
                    if (GetRec.Count < 1) return false;

                    ChgChargeDep GetTarget = new ChgChargeDep();
                    object[] Rec = (object[])GetRec[0];
                    ccDep.Reader2Struct(Rec, ref GetTarget);
                    if (CommonMotions.LoginUserRefDepartment.FindAll(x => x.DepartmentCode == GetTarget.DepartmentCode).Count() > 0) return true;
                    else return false;
                }
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                ccDep.close();
                ccDep = null;
            }
        }

        //権限レベルが第1権限かを確認する（部署の場合は所属者の最上位）
        static private bool DecideLockData(int nFromCode)
        {
            IOMSecurity SecDB = new IOMSecurity();
            try
            {
                int nAni = 0;
                int nGetCode = CommonDefine.SecurityRankList[nAni].Key;
                StringBuilder SQL_CMD = new StringBuilder();
                // For a department, the lowest SECRANK among its members is used, so one
                // first-rank member locks the whole department; for a person, their own rank is
                // used. The method returns true only when that value equals
                // SecurityRankList[0].Key, and a failed read or no row gives false.
                if (nFromCode < 99999)
                {
                    SQL_CMD.Append("SELECT");
                    SQL_CMD.Append(" MIN(B.SECRANK)");
                    SQL_CMD.Append(" FROM");
                    SQL_CMD.Append(" PERSONINCHARGEMASTER A");
                    SQL_CMD.Append(" Inner Join SECURITYMASTER B On B.SECCODE = A.SECCODE");
                    SQL_CMD.AppendFormat(" WHERE A.DEPARTMENTCODE = {0}", nFromCode);
                }
                else
                {
                    //担当者の権限レベルの確認
                    SQL_CMD.Append("SELECT");
                    SQL_CMD.Append(" B.SECRANK");
                    SQL_CMD.Append(" FROM");
                    SQL_CMD.Append(" PERSONINCHARGEMASTER A");
                    SQL_CMD.Append(" Inner Join SECURITYMASTER B On B.SECCODE = A.SECCODE");
                    SQL_CMD.AppendFormat(" WHERE A.PERSONCODE = {0}", nFromCode);
                }
                ArrayList GetData = new ArrayList();
                if (!SecDB.ExecuteReader(SQL_CMD.ToString(), ref GetData, true)) return false;
                if (GetData.Count < 1) return false;
                object[] rowGetData = (object[])GetData[0];
                bool bRet = false;
                if(nGetCode == CommonMotions.cnvInt(rowGetData[0])) bRet = true;
                return bRet;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                SecDB.close();
                SecDB = null;
            }
        }

        /// <summary>
        /// Looks up the person by primary key and returns true only when the first returned
        /// record's department equals the login user's department; a failed lookup returns false.
        /// </summary>
        static private bool GetPersonInDivision(int ToCode)
        {
            IOMPersonInCharge UsersData = new IOMPersonInCharge();
            try
            {
                string strPrimarykey = UsersData.CreatePrimarykeyString(ToCode);
                List<PersonInChargeMaster> usersSet = new List<PersonInChargeMaster>();
                if (!UsersData.SelectAction(strPrimarykey, ref usersSet, true)) return false;

                //ログインユーザーと部署が異なる場合
                if (usersSet[0].DepartmentCode != CommonMotions.LoginUserData.DepartmentCode) return false;
                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                UsersData.close();
                UsersData = null;
            }
        }

        /// <summary>
        /// Returns the person's department code, or 0 when the lookup fails or throws, so a result
        /// of 0 also means not found.
        /// </summary>
        static private int GetPersonInDepartment(int ToCode)
        {
            IOMPersonInCharge UserData = new IOMPersonInCharge();
            try
            {
                string strPrimarykey = UserData.CreatePrimarykeyString(ToCode);
                PersonInChargeMaster UsersData = new PersonInChargeMaster();
                if (!UserData.SelectAction(strPrimarykey, ref UsersData, true)) return 0;

                return UsersData.DepartmentCode;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
            finally
            {
                UserData.close();
                UserData = null;
            }
        }

        /// <summary>
        /// Offsets, counted from nFmCol, for the fields GetReadTarget selects after the target
        /// columns; the member order must follow that SELECT list.
        /// </summary>
        private enum GetTarget
        {
            ShareFlag, //共有区分
            DepartmentCode, //部署
            SecRank, //権限のランク
            FromCode, //送信者部署ＩＤか送信者者ＩＤ
            LinkType, //記事色付
            DataCreate, //発信日
        }
    }
}
