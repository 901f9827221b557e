/*
 * Runs the approval workflow for two kinds of requests: construction requests kept in
 * processapproval and per-person requests kept in personapproval, with approvalmaster giving each
 * department's route of approvers. Row SeqNo 1 of a request is the primary record holding the
 * applicant and overall status, and each approver's action is a further row with a higher SeqNo.
 * Create…AppData prepares a record, Make…AppRowData inserts or updates it, and the Check… methods
 * read these rows to decide who may act. The Ctrl…AppPanel methods turn those checks into button
 * states, and ConstrMessageBoardEntry turns them into a bulletin-board post. Database methods
 * create their own IO objects, close them in finally and take the acting user from
 * CommonMotions.LoginUserData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;

namespace ProcessManagement.Common
{
    public static class ClsCommonApproval
    {
        /// <summary>ロガー</summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>主レコードの番号</summary>
        private const int s_PrimartyRecord = 1;  // 主レコードの番号
        /// <summary>工事申請経路SQLリスト</summary>
        private static string[] s_SQLConstrAppRote =   {
            "Select",
            " A.ApprovalCode",
            ", A.DepartmentCode",
            ", A.SeqNo",
            ", A.DisplayOrder",
            ", A.ApprovalPerson",
            ", A.ApprovalAuthority",
            ", B.ConstructionCode",
            ", B.OrderNo",
            ", B.PersonCode",
            ", B.ApprovalStatus",
            " From",
            " processapproval As P",
            " Inner Join(Select",
            "                 H.PersonCode",
            "               , H.StartDate",
            string.Format( " , Case When DATE (H.CompDate) = DATE('{0}')", DateTime.MinValue.ToShortDateString()),
            string.Format( "        Then DATE ('{0}')", DateTime.MaxValue.ToShortDateString()),
            "                 Else DATE(H.CompDate) End As CompDate",
            "               , H.DepartmentCode",
            "               , H.DepartmentName",
            "            From ChgChargeDep As H) As ChgMan",
            "        On ChgMan.PersonCode = P.PersonCode",
            "        And(DATE(ChgMan.StartDate) <= DATE(P.PetitionApprovalDate)",
            "        And DATE(P.PetitionApprovalDate) <= DATE(ChgMan.CompDate))",
            " Inner Join approvalmaster As A",
            "        On A.ApprovalCode = P.ApprovalCode",
            "        And A.DepartmentCode = ChgMan.DepartmentCode",
            " Left  Join processapproval As B",
            "        On B.ConstructionCode = P.ConstructionCode",
            "        And B.ApprovalCode = P.ApprovalCode",
            "        And B.OrderNo = P.OrderNo",
            "        And B.PersonCode = A.ApprovalPerson",
            "        And B.SeqNo > 1",
            " Where P.ConstructionCode = {0}",
            "   And P.ApprovalCode = {0}",
            "   And P.OrderNo = {0}",
            "   And P.SeqNo = {0}",
            " Order by A.DisplayOrder desc"};

        /// <summary>担当者申請経路SQLリスト</summary>
        private static string[] s_SQLPersonAppRote =  {
            "Select",
            " A.ApprovalCode",
            ", A.DepartmentCode",
            ", A.SeqNo",
            ", A.DisplayOrder",
            ", A.ApprovalPerson",
            ", A.ApprovalAuthority",
            ", B.PersonCode",
            ", DATE(B.OrderDate)",
            ", B.OrderNo",
            ", B.PersonCodeApproval",
            ", B.ApprovalStatus",
            " From",
            " personapproval As P",
            " Inner Join(Select",
            "                 H.PersonCode",
            "               , H.StartDate",
            string.Format( " , Case When DATE (H.CompDate) = DATE('{0}')", DateTime.MinValue.ToShortDateString()),
            string.Format( "        Then DATE ('{0}')", DateTime.MaxValue.ToShortDateString()),
            "                 Else DATE(H.CompDate) End As CompDate",
            "               , H.DepartmentCode",
            "               , H.DepartmentName",
            "            From ChgChargeDep As H) As ChgMan",
            "        On ChgMan.PersonCode = P.PersonCode",
            "        And(DATE(ChgMan.StartDate) <= DATE(P.PetitionApprovalDate)",
            "        And DATE(P.PetitionApprovalDate) <= DATE(ChgMan.CompDate))",
            " Inner Join approvalmaster As A",
            "        On A.ApprovalCode = P.ApprovalCode",
            "        And A.DepartmentCode = ChgMan.DepartmentCode",
            " Left  Join personapproval As B",
            "        On B.PersonCode = P.PersonCode",
            "        And B.ApprovalCode = P.ApprovalCode",
            "        And B.OrderDate = P.OrderDate",
            "        And B.OrderNo = P.OrderNo",
            "        And B.SeqNo > 1",
            "        And B.PersonCodeApproval = A.ApprovalPerson",
            " Where P.PersonCode = {0}",
            "   And P.ApprovalCode = {0}",
            "   And P.OrderDate = {0}",
            "   And P.OrderNo = {0}",
            "   And P.SeqNo = {0}",
            " Order by A.DisplayOrder desc" };

        /// <summary>申請・承認パネルの既定サイズ</summary>
        public static Size s_ApprovalPanelWidthDefault = new Size(262, 34);
        /// <summary>申請・承認ボタンの既定サイズ</summary>
        public static Size[] s_SizeApprovalBtnSizeDefault = { new Size(100, 24), new Size(84, 24) };

        /// <summary>申請・承認パネルの定義</summary>
        public enum AppPnlDef
        {
            /// <summary>
            /// The values match the AppPnls indexes used below: index 0 holds the petition button,
            /// the approval-view button and the count label, and index 1 is the panel shown to
            /// route approvers.
            /// </summary>
            Normal = 0                              // 0: 申請パネル
            , Approval                              // 1: 承認パネル
        }

        /// <summary>２次元配列のカラム宣言</summary>
        private enum AppRoteNo {
            /// <summary>
            /// Column positions in a row returned by the query built from s_SQLConstrAppRote: its
            /// Select list yields exactly these ten columns in this order, A.* from the route
            /// master and B.* from the approver's own processapproval row, which the left join
            /// leaves null while that approver has not acted.
            /// </summary>
            ApprovalCode = 0                        //  0: 承認コード
            , DepartmentCode                        //  1: 部署コード
            , SeqNo                                 //  2: 順序番号
            , DisplayOrder                          //  3: 表示順
            , ApprovalPerson                        //  4: 承認者
            , ApprovalAuthority                     //  5: 承認権限　1:最終承認/0:一般承認
            , ConstructionCode                      //  6: 工事ＣＤ
            , OrderNo                               //  7: 工事整理番号
            , PersonCode                            //  8: 登録者CD/担当者CD
            , ApprovalStatus                        //  9: 承認ステータス（０：申請／１：承認／２：保留／３：却下） 
        };

        /// <summary>SQL文字列フォーマット指定</summary>
        private enum SQLConstrNum {
            /// <summary>
            /// Indexes into s_SQLConstrAppRote of the strings that carry a {0} placeholder:
            /// counting from "Select" at 0, entries 34 to 37 are the four Where lines for
            /// construction code, approval code, order number and SeqNo. Callers loop only to
            /// Length - 1, so entry 38, the closing Order by, is never appended and any ordering
            /// must be added after the loop.
            /// </summary>
            SetNo1 = 34                             //  34: 工事ＣＤ格納場所
            , SetNo2 = 35                           //  35: 承認ＣＤ格納場所
            , SetNo3 = 36                           //  36: 工事整理番号格納場所
            , SetNo4 = 37                           //  37: 順序番号格納場所
        };
        /// <summary>担当者ステータス格納場所</summary>
        private enum SQLPersonNum {
            /// <summary>
            /// Same scheme for s_SQLPersonAppRote, whose Select list is two columns longer, so its
            /// five Where lines sit at entries 36 to 40 and its Order by at entry 41.
            /// </summary>
            SetNo1 = 36                             //  36: 担当者ＣＤ格納場所
            , SetNo2 = 37                           //  37: 承認ＣＤ格納場所
            , SetNo3 = 38                           //  38: 申請日格納場所
            , SetNo4 = 39                           //  39: 整理番号格納場所
            , SetNo5 = 40                           //  40: 順序番号格納場所
        };

        /// <summary>メッセージ使用時の配列番号</summary>
        public enum MsgObjOrderConstr {
            /// <summary>
            /// Positions in the object[] passed as MsgObj to MakeProcessAppRowData and
            /// ConstrMessageBoardEntry; the array needs at least six entries because the
            /// construction name is read from index 5.
            /// </summary>
            ConstructionCode = 0                    //  0:工事ＣＤ
            , ApprovalCode                          //  1:承認ＣＤ
            , OrderNo                               //  2:工事整理番号
            , SeqNo                                 //  3:順序番号
            , StatusFlg                             //  4:処理区分
            , ConstructionName                      //  5:工事名称
        }

        /// <summary>
        /// 工事代表情報状態更新
        /// </summary>
        /// <param name="ConstructionCode">工事ＣＤ</param>
        /// <param name="ApprovalCode">承認経路ＣＤ</param>
        /// <param name="OrderNO">工事整理番号</param>
        /// <param name="Status">ステータス</param>
        /// <remarks>
        /// 主レコード１を、ステータスを更新する
        /// </remarks>
        public static bool SetProcessPrimaryRecStatus(int ConstructionCode, int ApprovalCode, int OrderNO, int Status)
        {
            // Created outside the try so that finally can close it whatever path the update takes.
            var IOAccess = new IOProcessApproval();
            try
            {
                // Only the primary row is targeted, with s_PrimartyRecord as the last key
                // argument; the method returns the IO call's result, and false when it throws.
                if (!IOAccess.UpdateFeild(ConstructionCode, 7, Status, true
                    , ApprovalCode, OrderNO, s_PrimartyRecord))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                IOAccess.close();
                IOAccess = null;
            }
        }

        /// <summary>
        /// 工事承認の承認権限確認
        /// </summary>
        /// <param name="ApprovalCode">承認コード</param>
        /// <param name="DepartmentCode">部署コード</param>
        /// <returns>bool</returns>
        /// <remarks>
        /// 承認経路ＣＤと部署ＣＤから、ログインユーザーが承認者かをチェックする
        /// </remarks>
        public static bool CheckUserForApprover(int ApprovalCode, int DepartmentCode)
        {
            var MasterAccess = new IOMApproval();
            try
            {
                // A user whose security code equals CommonDefine.AdminSecurityManagement passes at
                // once, without any database lookup.
                if (CommonMotions.LoginUserSecurity.SecCode == CommonDefine.AdminSecurityManagement)
                {   // システム管理者は全部権限あり
                    return true;
                }

                var retCnt = false;
                // Key string for the route master rows of this approval code and department, with
                // -1 passed as the third key part; the loop below walks every row returned.
                string sqlWhere = MasterAccess.CreatePrimarykeyString(ApprovalCode, DepartmentCode, -1);

                // 承認経路マスタから該当データを取得する
                var MasterRec = new List<ApprovalMaster>();
                if (!MasterAccess.SelectAction(sqlWhere, ref MasterRec))
                {
                    logger.ErrorFormat("承認確認処理：{0}：承認経路マスタ取得エラー", CommonMotions.GetMethodName(1));
                    return false;
                }

                // No route for this department means nobody but the administrator counts as an
                // approver.
                if (MasterRec.Count == 0)
                {   // データの無い場合はReturn
                    return false;
                }

                // True as soon as any row's ApprovalPerson equals the login user's PersonCode;
                // ApprovalAuthority is not looked at, so general and final approvers both pass.
                // Example: route rows for persons 10 and 20 with login 20 gives true.
                foreach (var iRec in MasterRec)
                {   // ログインユーザーとマスタとチェックしていく
                    if (iRec.ApprovalPerson == CommonMotions.LoginUserData.PersonCode)
                    {
                        retCnt = true;
                        break;
                    }
                }
                return retCnt;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                MasterAccess.close();
                MasterAccess = null;
            }
        }

        /// <summary>
        /// 工事資料管理、工事通知事項管理、中間資料管理：工事代表情報より部署取得
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <returns>部署コード</returns>
        public static int GetFromConstructionTheDepartment(int ConstructionCode ) {
            // Two IO objects are opened here; finally closes both, the person-in-charge one first.
            var IOAccessBase = new IOConstructionBaseInfo();
            var IOAccessMGroup = new IOMPersonInCharge();
            try {
                //  工事代表情報
                var recBase = new ConstructionBaseInfo();
                string sqlWhere = string.Format(" Where ConstructionCode = {0}", ConstructionCode);
                // 0 is what every failure path of this method returns, including a failed base
                // record query.
                if (!IOAccessBase.SelectAction(sqlWhere, ref recBase)) return 0;    //ＳＱＬ実行エラー

                int searchNo = 0;
                var SSTSName = CommonDefine.ProjectsStatus;
                // The three status keys are found by their display labels in
                // CommonDefine.ProjectsStatus; First throws if a label is missing, and the catch
                // then returns 0, so renaming a label there changes this method's result.
                int mitumoriraisyo = SSTSName.First(x => x.Value.Equals("依頼受け中")).Key;
                int Mitumorisyutei = SSTSName.First(x => x.Value.Equals("見積提出")).Key;
                int KariJuchu = SSTSName.First(x => x.Value.Equals("仮 受 注")).Key;
                // While the construction is in one of these three statuses the sales person
                // decides the department; in any other status the construction person does.
                // Example: a record in the 見積提出 status with SalesPersonCode 15 and
                // ConstructionPersonCode 22 looks up person 15.
                if (recBase.ConstructionStatusFlg == mitumoriraisyo ||
                    recBase.ConstructionStatusFlg == Mitumorisyutei ||
                    recBase.ConstructionStatusFlg == KariJuchu)
                {   //  営業の担当者を判定する
                    searchNo = recBase.SalesPersonCode;
                }
                else
                {   //  施工の担当者を判定する
                    searchNo = recBase.ConstructionPersonCode;
                }

                var recMGroup = new PersonInChargeMaster();
                // The department comes from the person master's current DepartmentCode, not from
                // the dated ChgChargeDep history that GetFromConstrAndAppTheDep reads.
                sqlWhere = IOAccessMGroup.CreatePrimarykeyString(searchNo);
                if (!IOAccessMGroup.SelectAction(sqlWhere, ref recMGroup)) return 0;    //ＳＱＬ実行エラー
                return recMGroup.DepartmentCode;
            }
            catch (Exception e) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return 0;
            }
            finally {
                IOAccessMGroup.close();
                IOAccessMGroup = null;
                IOAccessBase.close();
                IOAccessBase = null;
            }
        }

        /// <summary>
        /// 工事承認経路より部門取得
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="ApprovalCode">承認コード</param>
        /// <param name="OrderNo">工事整理番号</param>
        /// <returns>部門コード</returns>
        public static int GetFromConstrAndAppTheDep( int ConstructionCode, int ApprovalCode, int OrderNo )
        {
            var memberProcessAprrovalTable = new IOProcessApproval();
            try
            {
                // 工事承認経路から、申請者を取得する
                var sb = new StringBuilder();
                // Reads the primary record (SeqNo 1) to learn who applied and on which date.
                sb.Append(memberProcessAprrovalTable.CreatePrimarykeyString(
                    ConstructionCode, ApprovalCode, OrderNo, 1, ""));

                var processAppRec = new ProcessApproval();
                int searchNo = 0;
                var searchDate = DateTime.Now;
                // If the primary record cannot be read, the login user and the current time are
                // used instead, so a request not yet filed resolves to the acting user's present
                // department.
                if (memberProcessAprrovalTable.SelectAction(sb.ToString(), ref processAppRec))
                {
                    searchNo = processAppRec.PersonCode;
                    searchDate = processAppRec.PetitionApprovalDate;
                }
                else
                {
                    searchNo = CommonMotions.LoginUserData.PersonCode;
                }

                // 現在（申請日）の部署を取得する
                var sql = new StringBuilder();
                sql.Append(" Select * From");
                sql.Append(" (Select");
                sql.Append(" PersonCode");
                sql.Append(", StartDate");
                sql.Append(", Case");
                // ChgChargeDep rows hold dated assignments of persons to departments; a CompDate
                // equal to DateTime.MinValue is replaced with DateTime.MaxValue, so such an
                // assignment has no end and matches every date from its StartDate on. The same
                // replacement appears in both route SQL arrays. ToShortDateString writes the dates
                // in the current culture's short date pattern.
                sql.AppendFormat(" When DATE(CompDate) = DATE('{0}')", DateTime.MinValue.ToShortDateString());
                sql.AppendFormat(" Then DATE('{0}')", DateTime.MaxValue.ToShortDateString());
                sql.Append(" Else DATE(CompDate)");
                sql.Append(" End As CompDate");
                sql.Append(", DepartmentCode");
                sql.Append(", DepartmentName");
                sql.Append(" From");
                sql.Append(" ChgChargeDep) As ChgMan");
                sql.Append(" Where");
                sql.AppendFormat(" ChgMan.PersonCode = {0}", searchNo);
                // Keeps the assignment whose StartDate..CompDate range contains the application
                // date, both ends inclusive. Example: an ended assignment to department A followed
                // by an open one to department B, with the application date after B's StartDate,
                // keeps only the B row.
                sql.AppendFormat(" And(DATE(ChgMan.StartDate) <= DATE('{0}') And DATE('{0}') <= DATE(ChgMan.CompDate))",
                                                          searchDate.ToShortDateString());

                var rec = new ArrayList();
                if (!memberProcessAprrovalTable.ExecuteReader(sql.ToString(), ref rec))
                {
                    return 0;
                }
                if (rec.Count < 1)
                {
                    return 0;
                }
                // Select * yields PersonCode, StartDate, CompDate, DepartmentCode and
                // DepartmentName, so index 3 is DepartmentCode; when several assignments cover the
                // date, the first row returned wins.
                var arrayObjRec = (object[])rec[0];
                return CommonMotions.cnvInt(arrayObjRec[3]);

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return 0;
            }
            finally
            {
                memberProcessAprrovalTable.close();
                memberProcessAprrovalTable = null;
            }
        }

        /// <summary>
        /// 担当者承認経路より部門取得
        /// </summary>
        /// <param name="PersonCode">個人資料担当者コード</param>
        /// <param name="ApprovalCode">承認コード</param>
        /// <param name="OrderDate">申請日</param>
        /// <param name="OrderNo">整理番号</param>
        /// <param name="PettionDate">申請日</param>
        /// <returns>部門コード</returns>
        public static int GetFromMenAndAppTheDep(int PersonCode, int ApprovalCode, int OrderDate, int OrderNo, DateTime PettionDate)
        {
            var memberPersonAppTable = new IOPersonApproval();
            try
            {
                // 担当者承認経路から、申請者の現在部署を取得する
                var sql = new StringBuilder();
                // The SQL is built by CommonMotions.CreateMan2DepInfoSQL from OrderDate / 100, the
                // person and the application date; integer division already drops the last two
                // digits, so an OrderDate of 123456 passes 1234.
                CommonMotions.CreateMan2DepInfoSQL(ref sql,
                    CommonMotions.cnvTruncate(OrderDate / 100), PersonCode, PettionDate);

                var rec = new ArrayList();
                if (!memberPersonAppTable.ExecuteReader(sql.ToString(), ref rec))
                {
                    return 0;
                }
                // rec[0] is read without a count check, so an empty result throws there and the
                // catch returns 0; column 2 of that row is taken as the department code.
                var ObjRec = (object[])rec[0];
                return CommonMotions.cnvInt(ObjRec[2]);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return 0;
            }
            finally
            {
                memberPersonAppTable.close();
                memberPersonAppTable = null;
            }
        }

        /// <summary>
        /// 工事ＣＤ、承認ＣＤ、工事整理番号適用の申請経路データ作成
        /// </summary>
        /// <param name="ConstrCode">工事ＣＤ</param>
        /// <param name="AppCode">承認ＣＤ</param>
        /// <param name="OrderNo">工事整理番号</param>
        /// <param name="Status">ステータス</param>
        /// <param name="Rec">工事申請経路レコード</param>
        /// <remarks>申請期間区分＝０の申請状態更新申請ではない時の初期化処理</remarks>
        /// <remarks>間違えて押したようあるので主レコード本人をチェック認証する</remarks>
        public static void CreateProcessAppData(int ConstrCode, int AppCode, int OrderNo, int Status, ref ProcessApproval Rec)
        {
            var IOAccess = new IOProcessApproval();
            try
            {
                // Status 0 only fills Rec for display, with SeqNo set to 1, and writes nothing to
                // the database.
                if (Status == 0)
                {   // 画面表示用モードの時
                    SetProcessAppDataRec(ConstrCode, AppCode, OrderNo, Status, ref Rec);
                    return;
                }

                // 最初の申請時のみ確認する
                var sql = new StringBuilder();
                // Looks for a non-primary row this user already wrote for the same request, so
                // acting again reuses that row instead of adding another.
                sql.Append(IOAccess.CreatePrimarykeyString(
                    ConstrCode, AppCode, OrderNo, -1, ""));
                sql.Append(" And SeqNo != 1");
                sql.AppendFormat(" AND PersonCode = {0}", CommonMotions.LoginUserData.PersonCode);

                // When a row is found the method returns with Rec as SelectAction left it, except
                // ApprovalStatus, which takes the new Status; MakeProcessAppRowData then updates
                // that row by its SeqNo.
                var retCnt = IOAccess.SelectAction(sql.ToString(), ref Rec);
                Rec.ApprovalStatus = Status;
                if (retCnt)
                {   // 存在する時はそのままのデータを返す
                    return;
                }

                // 塗り替える
                SetProcessAppDataRec(ConstrCode, AppCode, OrderNo, Status, ref Rec);

                // No earlier row: SetProcessAppDataRec has filled keys, user and time, but it
                // leaves SeqNo alone for a non-zero Status, so the next free SeqNo is computed
                // here.
                sql.Clear();
                sql.Append(IOAccess.CreatePrimarykeyString(
                    ConstrCode, AppCode, OrderNo, -1, ""));
                // One more than SelectMaxSeqNoCount returns: if it gives 3 for this request,
                // Rec.SeqNo becomes 4. A failure in any step is only logged, so the caller
                // receives Rec as far as it was filled.
                Rec.SeqNo = IOAccess.SelectMaxSeqNoCount(sql.ToString()) + 1;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
            finally
            {
                IOAccess.close();
                IOAccess = null;
            }
        }
        /// <summary>
        /// 工事コード、承認コード、工事整理番号適用の申請経路データを初期化
        /// </summary>
        /// <param name="ConstrCode">工事ＣＤ</param>
        /// <param name="AppCode">承認ＣＤ</param>
        /// <param name="OrderNo">工事整理番号</param>
        /// <param name="Status">処理区分</param>
        /// <param name="Rec">工事申請経路レコード</param>
        private static void SetProcessAppDataRec(
                int ConstrCode, int AppCode, int OrderNo, int Status, 
                ref ProcessApproval Rec)
        {
            try
            {
                // Overwrites only the key, person, date and status fields; every other field of
                // Rec keeps its previous value.
                Rec.ConstructionCode = ConstrCode;          // 工事ＣＤ
                Rec.ApprovalCode = AppCode;                 // 承認ＣＤ
                Rec.OrderNo = OrderNo;                      // 工事整理番号
                // PersonCode is the acting user, not a parameter: on the primary row it records
                // the applicant and on later rows the approver, which is what the B.PersonCode =
                // A.ApprovalPerson join in s_SQLConstrAppRote matches against.
                Rec.PersonCode = CommonMotions.LoginUserData.PersonCode;    // 担当者コード
                Rec.PetitionApprovalDate = DateTime.Now;    // 申請日
                Rec.ApprovalStatus = Status;                // ステータス
                // Only the display mode forces SeqNo 1; for any other status the caller is
                // responsible for SeqNo.
                if (Status == 0)
                {   // 申請状態区分：申請を実行していない時初期化
                    Rec.SeqNo = 1;                          // 順序番号　
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 工事申請経路の工事コード、申請ＣＤ、工事整理番号に該当データが存在するなら更新する、無いなら作成する
        /// </summary>
        /// <param name="Rec">工事申請経路レコード</param>
        /// <param name="MsgObj">工事番号、処理区分、処理No、名称情報</param>
        public static bool MakeProcessAppRowData(ProcessApproval Rec, object[] MsgObj = null)
        {
            var IOAccess = new IOProcessApproval();
            try
            {
                var sb = new StringBuilder();
                sb.Append(IOAccess.CreatePrimarykeyString(
                    Rec.ConstructionCode, Rec.ApprovalCode, Rec.OrderNo, -1, ""));
                // Fetches the primary row and the row at Rec.SeqNo in one query. Example:
                // Rec.SeqNo 3 gives SeqNo in (1, 3); the applicant's own record has Rec.SeqNo 1
                // and gives (1, 1).
                sb.AppendFormat(" And SeqNo in (1, {0})", Rec.SeqNo);

                // 同一データが存在するかを調べる
                var recs = new List<ProcessApproval>();
                if (!IOAccess.SelectAction(sb.ToString(), ref recs)) return false;
                // Any status other than 0 needs the primary record to exist already; without it
                // nothing is written and false is returned.
                if (Rec.ApprovalStatus != 0)
                {
                    if(recs.Where(x => x.SeqNo == 1).ToArray().Length < 1) return false;
                }

                // 指定ユーザーが存在する自分のデータを調べる
                bool retCnt = false;
                // An existing row at Rec.SeqNo is updated in place with the full key including
                // SeqNo; otherwise Rec is inserted as a new row.
                if (recs.Where(x => x.SeqNo == Rec.SeqNo).ToArray().Length > 0)
                {   // 更新を行う
                    retCnt = true;
                }

                // The existence checks above run before beginTran, so the transaction covers only
                // the insert or update and the message-board step that follows.
                IOAccess.connect();
                IOAccess.beginTran();
                if (!retCnt)
                {   // 挿入を行う
                    if (!IOAccess.InsertAction(Rec, false)) return false;
                }
                else
                {   // データ更新を行う
                    sb.Clear();
                    sb.Append(IOAccess.CreatePrimarykeyString(
                        Rec.ConstructionCode, Rec.ApprovalCode, Rec.OrderNo, Rec.SeqNo, ""));
                    if (!IOAccess.UpdateAction(sb.ToString(), Rec, false)) return false;
                }
                // With MsgObj given, the bulletin-board post is made before commit, and a failed
                // post rolls back the approval row write and returns false.
                if(MsgObj!=null)
                {   // 掲示板のデータを作成する
                    if(!ClsCommonApproval.ConstrMessageBoardEntry(MsgObj))
                    {
                        IOAccess.rollback();
                        return false;
                    }
                }
                IOAccess.commit();
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                IOAccess.close();
                IOAccess = null;
            }
        }

        /// <summary>
        /// 工事コード、承認コード、工事整理番号適用の承認経路データ段階存在
        /// </summary>
        /// <param name="ConstructionCode">工事ＣＤ</param>
        /// <param name="ApprovalCode">承認ＣＤ</param>
        /// <param name="OrderNo">工事整理番号</param>
        /// <returns>bool</returns>
        /// <remarks>工事依頼：申請を行っているか</remarks>
        public static bool CheckProcessPetition(int ConstructionCode, int ApprovalCode, int OrderNo) {
            var IOAccess = new IOProcessApproval();
            try {
                bool retCnt = false;
                // A request counts as filed once its primary row (SeqNo 1) exists, whatever its
                // status; a failed query reads as not filed.
                string sqlWhere = IOAccess.CreatePrimarykeyString( ConstructionCode, ApprovalCode, OrderNo, 1, "");

                // 工事承認経路のデータを取得する
                var sqlRec = new List<ProcessApproval>();
                if (!IOAccess.SelectAction(sqlWhere, ref sqlRec)) return retCnt;
                if(sqlRec.Count > 0){
                    retCnt = true;  // 申請が行われている
                }
                return retCnt;
            } catch (Exception e) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            } finally {
                IOAccess.close();
                IOAccess = null;
            }
        }

        /// <summary>
        /// 工事依頼した申請が承認まで終了しているかを確認する
        /// </summary>
        /// <param name="ConstructionCode">工事ＣＤ</param>
        /// <param name="ApprovalCode">承認ＣＤ</param>
        /// <param name="OrderNo">工事整理番号</param>
        /// <returns>bool</returns>
        /// <remarks>工事依頼：申請を実行したすべての申請が、承認完了になっているか</remarks>
        public static bool CheckProcessApproval(int ConstructionCode, int ApprovalCode, int OrderNo) {
            var IOAccess = new IOProcessApproval();
            try {
                string sqlWhere = IOAccess.CreatePrimarykeyString( ConstructionCode, ApprovalCode, OrderNo, 1, "");
                // 工事の主レコードを取得
                var sqlRec = new ProcessApproval();
                if(!IOAccess.SelectAction(sqlWhere, ref sqlRec)) return false;
                // Only status 2 on the primary row counts as completed; any other status, a
                // missing row or a failed query gives false.
                if(sqlRec.ApprovalStatus != 2) {
                    return false;
                }
                return true;
            } catch (Exception e) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            } finally {
                IOAccess.close();
                IOAccess = null;
            }
        }

        /// <summary>
        /// 工事依頼した申請が承認まで終了しているかを確認する、最終承認で確認
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="ApprovalCode">承認コード</param>
        /// <param name="OrderNo">工事整理番号</param>
        /// <returns>bool</returns>
        /// <remarks>工事依頼：工事の承認が完了したかを最終承認者が判断する</remarks>
        public static bool CheckProcessApprovalFinal( 
                int ConstructionCode, int ApprovalCode, int OrderNo) 
        {
            // メンバー
            var IOMasterAccess = new IOConstructionBaseInfo();      // 工事代表情報マスター
            var memberAppTable = new IOMApproval();                 // マスター承認経路
            var memberProcessAprrovalTable = new IOProcessApproval();
            try {
                string sqlWhere = IOMasterAccess.CreatePrimarykeyString( ConstructionCode );
                // 工事の代表情報
                var recBase = new ConstructionBaseInfo();
                // The base record only has to be readable; a failed read returns false before any
                // route is examined.
                if (!IOMasterAccess.SelectAction(sqlWhere, ref recBase)) return false;

                // 工事の承認経路から、申請部署を探し、承認経路の一覧を取得する
                int searchNo = GetFromConstrAndAppTheDep(ConstructionCode, ApprovalCode, OrderNo);
                string sqlString = memberAppTable.CreatePrimarykeyString(ApprovalCode, searchNo, -1);

                // 承認経路マスタから該当データを取得する
                var recAppMaster = new List<ApprovalMaster>();
                if(!memberAppTable.SelectAction(sqlString, ref recAppMaster))
                {
                    logger.ErrorFormat("承認確認処理：{0}：承認経路マスタ取得エラー", CommonMotions.GetMethodName(1));
                    return false;
                }

                if(recAppMaster.Count == 0)
                {   // データの無い場合はReturn
                    return false;
                }

                // 今回の申請に対して承認確認する担当者が存在するか確認する
                if (recAppMaster.Where(x => x.ApprovalPerson == CommonMotions.LoginUserData.PersonCode)
                    .Count() < 1)
                {   // 申請に該当しない部署の承認確定
                    return false;
                }
                // If the user appears more than once in the route, only the first entry's
                // ApprovalAuthority is checked; a value of 1 ends the check with true.
                if (recAppMaster.Where(x => x.ApprovalPerson == CommonMotions.LoginUserData.PersonCode)
                    .First().ApprovalAuthority == 1)
                {   // 最終承認者権限
                    return true;
                }

                var sb = new StringBuilder();
                sb.Append(memberProcessAprrovalTable.CreatePrimarykeyString(
                           ConstructionCode, ApprovalCode, OrderNo, -1, ""));
                sb.Append(" Order By SeqNo ASC");

                // 承認者を取得する
                var recAppProcess = new List<ProcessApproval>();
                if (!memberProcessAprrovalTable.SelectAction(sb.ToString(), ref recAppProcess))
                {
                    return false;
                }
                if (recAppProcess.Count == 0)
                {   // 工事承認経路データが作成されていない時
                    return false;
                }

                // 前段を確認する
                int cnt = recAppMaster.Count;
                // Every other route member is counted regardless of DisplayOrder, unlike
                // CheckProcessApprovalSequence, which only looks at entries ahead of the user.
                foreach (var MasterRec in recAppMaster)
                {
                    //　申請者には関係ない
                    if (MasterRec.ApprovalPerson == CommonMotions.LoginUserData.PersonCode)
                    {
                        cnt--;
                        continue;
                    }

                    // 同一データが存在するかを調べる
                    if (recAppProcess.Where(x => x.PersonCode == MasterRec.ApprovalPerson && x.SeqNo != 1)
                        .Count() > 0)
                    {   // 承認をしている
                        cnt--;
                        continue;
                    }
                }

                if (cnt > 0)
                {   // 確認できていない人が居る
                    return false;
                }
                return true;
            } catch (Exception e) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            } finally {
                memberProcessAprrovalTable.close();
                memberProcessAprrovalTable = null;
                memberAppTable.close();
                memberAppTable = null;
                IOMasterAccess.close();
                IOMasterAccess = null;
            }
        }


        /// <summary>
        /// 工事依頼書：工事に対して申請経路を確認する
        /// </summary>
        /// <param name="ConstrCode">工事ＣＤ</param>
        /// <param name="ApprovalCode">承認ＣＤ</param>
        /// <param name="OrderNo">工事整理番号</param>
        /// <returns>bool</returns>
        /// <remarks>ログインユーザーが承認経路に登録されているかを探し、自分より前の承認者がすべて承認済みかを確認する</remarks>
        public static bool CheckProcessApprovalSequence(int ConstrCode, int ApprovalCode, int OrderNo) {
            var memberCmApp = new IOProcessApproval();
            try {
                // 画面表示変数
                var sb = new StringBuilder();
                // Builds the route query from s_SQLConstrAppRote, filling the four Where
                // placeholders and stopping before the final Order by entry, which the Order By
                // appended after the loop replaces; P.SeqNo is filled with
                // CommonDefine.s_Default_OrderNo.
                for( int i = 0,length = s_SQLConstrAppRote.Length - 1; i < length; i++)
                {
                    switch (i)
                    {
                        case (int)SQLConstrNum.SetNo1:
                            sb.AppendFormat(s_SQLConstrAppRote[i], ConstrCode);
                            break;
                        case (int)SQLConstrNum.SetNo2:
                            sb.AppendFormat(s_SQLConstrAppRote[i], ApprovalCode);
                            break;
                        case (int)SQLConstrNum.SetNo3:
                            sb.AppendFormat(s_SQLConstrAppRote[i], OrderNo);
                            break;
                        case (int)SQLConstrNum.SetNo4:
                            sb.AppendFormat(s_SQLConstrAppRote[i], CommonDefine.s_Default_OrderNo);
                            break;
                        default:
                            sb.Append(s_SQLConstrAppRote[i]);
                            break;
                    }
                }
                sb.Append(" Order By A.DisplayOrder Desc");

                var rec = new ArrayList();
                if (!memberCmApp.ExecuteReader(sb.ToString(), ref rec))
                {
                    return false;
                }
                // No route rows means there is nobody to wait for, so the sequence check passes.
                if (rec.Count < 1)
                {
                    return true;
                }

                bool retCnd = true;
                // Rows arrive in descending DisplayOrder, and every row visited before the user's
                // own row must have B.ApprovalStatus 2, or the result becomes false. At the user's
                // row the loop stops: a general approver keeps the result gathered so far, while a
                // final approver (authority 1) gets true whatever came before. If the user is not
                // in the route, every row is checked. Example: DisplayOrder 3, 2, 1, user at 2,
                // status 0 on row 3 gives false unless the user's authority is 1.
                foreach (var ObjectRec in rec)
                {
                    var arrayObjRec = (object[])ObjectRec;
                    if (CommonMotions.cnvInt(arrayObjRec[(int)AppRoteNo.ApprovalPerson])
                        == CommonMotions.LoginUserData.PersonCode)
                    {
                        if (CommonMotions.cnvInt(arrayObjRec[(int)AppRoteNo.ApprovalAuthority]) != 1)
                        {   // 最終承認者でない時はそのまま返す
                            break;
                        }
                        retCnd = true;
                        break;
                    }
                    if (CommonMotions.cnvInt(arrayObjRec[(int)AppRoteNo.ApprovalStatus]) != 2)
                    {   // 申請者は申請以外は処理できない。
                        // 自分まで遡っていった時に、処理してないものがあるとFalse　
                        retCnd = false;
                    }
                }
                return retCnd;
            } catch (Exception e) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            } finally {
                memberCmApp.close();
                memberCmApp = null;
            }
        }

        /// <summary>
        /// 工事ＣＤ、承認ＣＤ、工事整理番号適用の承認経路データの申請者がログインユーザーかを確認する
        /// </summary>
        /// <param name="ConstructionCode">工事ＣＤ</param>
        /// <param name="ApprovalCode">承認ＣＤ</param>
        /// <param name="OrderNo">工事整理番号</param>
        /// <returns>bool</returns>
        /// <remarks>工事登録資料依頼「申請」管理関数</remarks>
        public static bool CheckConstrUserForPetition( 
                int ConstructionCode, int ApprovalCode, int OrderNo) 
        {
            var IOAccess = new IOProcessApproval();
            try {
                // 申請データを取得する
                var sb = new StringBuilder();
                sb.Append(IOAccess.CreatePrimarykeyString(
                    ConstructionCode, ApprovalCode, OrderNo, 1, ""));
                var ProcessRec = new ProcessApproval();
                if (!IOAccess.SelectAction(sb.ToString(), ref ProcessRec))
                {
                    return false;
                }
                // Compares the login user with the primary row's PersonCode, which
                // SetProcessAppDataRec filled with the user who created that row.
                if(CommonMotions.LoginUserData.PersonCode != ProcessRec.PersonCode){
                    return false;
                }
                return true;
            } catch (Exception e) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            } finally {
                IOAccess.close();
                IOAccess = null;
            }
        }

        /// <summary>
        /// 工事依頼書：工事代表情報に対して承認経路の最終確認
        /// </summary>
        /// <param name="ConstrCode">工事ＣＤ</param>
        /// <param name="AppCode">承認ＣＤ</param>
        /// <param name="OrderNo">工事整理番号</param>
        /// <param name="ManNo">管理者番号</param>
        /// <returns>bool</returns>
        /// <remarks>工事依頼書の申請形態管理では、一つの工事に対して一つの申請データしか作成しない</remarks>
        public static bool ConstrAppLastOrder(int ConstrCode, int AppCode, int OrderNo, int ManNo)
        {
            var IOAccess = new IOMApproval();
            try
            {
                // Starts from the construction base record so that one row comes back whenever the
                // construction exists; the master and process rows are left-joined and may be
                // null.
                var sb = new StringBuilder();
                sb.Append("Select");
                sb.Append(" Base.ConstructionCode");
                sb.Append(", Base.SalesDepCode");
                sb.Append(", Base.ConstrDepCode");
                sb.Append(", AppMst.ApprovalPerson");
                sb.Append(", AppMst.ApprovalAuthority");
                sb.Append(", Appdata.ApprovalStatus");
                sb.Append(" From constructionbaseinfo As Base");
                sb.Append("      Left Join approvalmaster As AppMst");
                sb.AppendFormat("     On AppMst.ApprovalCode = {0}", AppCode);
                // Approval codes 1 and 2 use the route of the construction's sales department, and
                // any other code that of its construction department.
                if (AppCode == 1 || AppCode == 2)
                {
                    sb.Append("   And AppMst.DepartmentCode = Base.SalesDepCode");
                }
                else
                {
                    sb.Append("   And AppMst.DepartmentCode = Base.ConstrDepCode");
                }
                // The master join is further limited to ManNo, so the row carries ManNo's own
                // authority in that route.
                sb.AppendFormat("     And AppMst.ApprovalPerson = {0}", ManNo);
                sb.Append("       Left Join processapproval As AppData");
                sb.Append("            On AppData.ConstructionCode = Base.ConstructionCode");
                sb.AppendFormat("      And AppData.ApprovalCode = {0}", AppCode);
                sb.AppendFormat("      And AppData.OrderNo = {0}", OrderNo);
                sb.AppendFormat("      And AppData.SeqNo = {0}", 1);
                sb.AppendFormat(" Where Base.ConstructionCode = {0}", ConstrCode);

                var rec = new ArrayList();
                if (!IOAccess.ExecuteReader(sb.ToString(), ref rec))
                {
                    logger.ErrorFormat("最終承認者判定：{0}：承認経路マスタ取得エラー", CommonMotions.GetMethodName(1));
                    return false;
                }
                if (rec.Count < 1)
                {
                    logger.ErrorFormat("最終承認者判定：{0}：承認経路マスタデータ無し", CommonMotions.GetMethodName(1));
                    return false;
                }
                var ObjRec = (object[])rec[0];
                bool ret = false;
                // Columns are ConstructionCode, SalesDepCode, ConstrDepCode, ApprovalPerson,
                // ApprovalAuthority and ApprovalStatus, so index 4 is the authority and only a
                // value of 1 gives true; if ManNo is not in the route, the joined columns are
                // null.
                if (CommonMotions.cnvInt(ObjRec[4]) == 1)
                {
                    ret = true;
                }
                return ret;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                IOAccess.close();
                IOAccess = null;
            }
        }

        /// <summary>
        /// 工事依頼書：工事に対して承認を実行した日付を取得する
        /// </summary>
        /// <param name="ConstrCode">工事ＣＤ</param>
        /// <param name="AppCode">承認ＣＤ</param>
        /// <param name="OrderNo">工事整理番号</param>
        /// <returns>DateTime</returns>
        /// <remarks>工事依頼書の申請形態管理では、一つの工事に対して一つの申請データしか作成しない</remarks>
        public static DateTime ConstrAppDate(int ConstrCode, int AppCode, int OrderNo)
        {
            var IOAccess = new IOProcessApproval();
            try
            {
                DateTime retValue = DateTime.MinValue;
                var sb = new StringBuilder();
                sb.Append(IOAccess.CreatePrimarykeyString(ConstrCode, AppCode, OrderNo, 1, ""));

                var ProcessAppRec = new ProcessApproval();
                if (!IOAccess.SelectAction(sb.ToString(), ref ProcessAppRec))
                {
                    logger.ErrorFormat("承認日取得エラー：{0}", CommonMotions.GetMethodName(1));
                    return retValue;
                }
                // The primary row's PetitionApprovalDate, which SetProcessAppDataRec sets to the
                // time the record was prepared; DateTime.MinValue means the row could not be read.
                retValue = ProcessAppRec.PetitionApprovalDate;
                return retValue;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return DateTime.MinValue;
            }
            finally
            {
                IOAccess.close();
                IOAccess = null;
            }
        }

        /// <summary>
        /// 担当者ＣＤ、承認ＣＤ、申請日、工事整理番号適用の担当者別承認経路データ作成
        /// </summary>
        /// <param name="PersonCode">個人資料担当者コード</param>
        /// <param name="ApprovalCode">承認経路コード</param>
        /// <param name="OrderDate">申請日</param>
        /// <param name="OrderNo">整理番号</param>
        /// <param name="Status">ステータス</param>
        /// <param name="Rec">個人業務申請経路レコード</param>
        public static void CreatePersonAppData(int PersonCode, int ApprovalCode, int OrderDate, int OrderNo, int Status, ref PersonApproval Rec)
        {
            var IOAccess = new IOPersonApproval();
            try
            {
                // Same flow as CreateProcessAppData for personapproval rows, keyed by person,
                // approval code, order date and order number, with 0 passed in the SeqNo position
                // of the key.
                if (Status == 0)
                {   // 画面表示用モードの時
                    SetPersonAppDataRec(PersonCode, ApprovalCode, OrderDate, OrderNo, Status, ref Rec);
                    return;
                }

                var sb = new StringBuilder();
                sb.Append(IOAccess.CreatePrimarykeyString(
                    PersonCode, ApprovalCode, OrderDate, OrderNo, 0, ""));
                sb.Append(" And SeqNo != 1");
                // The user's own earlier row is found through PersonCodeApproval, because on this
                // table PersonCode is the person the request concerns and PersonCodeApproval the
                // user who wrote the row.
                sb.AppendFormat(" AND PersonCodeApproval = {0}", CommonMotions.LoginUserData.PersonCode);

                var retCnt = IOAccess.SelectAction(sb.ToString(), ref Rec);
                Rec.ApprovalStatus = Status;
                if (retCnt)
                {
                    return;
                }

                // 塗り替える
                SetPersonAppDataRec(PersonCode, ApprovalCode, OrderDate, OrderNo, Status, ref Rec);

                sb.Clear();
                sb.Append(IOAccess.CreatePrimarykeyString(
                    PersonCode, ApprovalCode, OrderDate, OrderNo, 0, ""));
                // The next SeqNo is one more than SelectMaxSeqNoCount returns for the request, as
                // in the construction case.
                Rec.SeqNo = IOAccess.SelectMaxSeqNoCount(sb.ToString()) + 1;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return;
            }
            finally
            {
                IOAccess.close();
                IOAccess = null;
            }
        }

        /// <summary>
        ///  担当者ＣＤ、承認コード、申請日、整理番号適用の承認経路データを初期化
        /// </summary>
        /// <param name="PersonCode">個人資料担当者コード</param>
        /// <param name="AppCode">承認経路コード</param>
        /// <param name="OrderDate">申請日</param>
        /// <param name="OrderNo">整理番号</param>
        /// <param name="Status">ステータス</param>
        /// <param name="Rec">個人業務申請経路レコード</param>
        private static void SetPersonAppDataRec(
                int PersonCode, int AppCode, int OrderDate, int OrderNo, int Status, 
                ref PersonApproval Rec)
        {
            try
            {
                // Unlike SetProcessAppDataRec, PersonCode comes from the parameter and the acting
                // user goes into PersonCodeApproval.
                Rec.PersonCode = PersonCode;            // 申請者ＣＤ
                Rec.ApprovalCode = AppCode;             // 承認ＣＤ
                Rec.OrderDate = OrderDate;              // 申請日
                Rec.OrderNo = OrderNo;                  // 整理番号
                Rec.PersonCodeApproval = CommonMotions.LoginUserData.PersonCode;    // 承認者CD
                Rec.PetitionApprovalDate = DateTime.Now;    // 申請日
                Rec.ApprovalStatus = Status;                // ステータス
                if (Status == 0)
                {   // 申請状態区分：申請を実行していない時初期化
                    Rec.SeqNo = 1;                          // 順序番号　
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 担当者申請経路の該当データが存在するなら更新する、無いなら作成する
        /// </summary>
        /// <param name="Rec">個人業務申請経路レコード</param>
        public static bool MakePersonAppRowData(PersonApproval Rec, object[] MsgObj = null)
        {
            var PersonAppTable = new IOPersonApproval();
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(PersonAppTable.CreatePrimarykeyString(
                    Rec.PersonCode, Rec.ApprovalCode, Rec.OrderDate, Rec.OrderNo, 0, ""));
                // Same insert-or-update rule as MakeProcessAppRowData: primary row and Rec.SeqNo
                // row fetched together, a primary row required for any status other than 0, and an
                // update when the Rec.SeqNo row already exists.
                sb.AppendFormat(" And SeqNo in (1, {0})", Rec.SeqNo);

                // 同一データが存在するかを調べる
                var recs = new List<PersonApproval>();
                if (!PersonAppTable.SelectAction(sb.ToString(), ref recs)) return false;
                if (Rec.ApprovalStatus != 0) { 
                    if (recs.Where(x => x.SeqNo == 1).ToArray().Length < 1) return false;
                }

                // 指定ユーザーが存在する自分のデータを調べる
                bool retCnt = false;
                if (recs.Where(x => x.SeqNo == Rec.SeqNo).ToArray().Length > 0)
                {   // 更新対象
                    retCnt = true;
                }

                // The write runs in a transaction committed here; this variant posts no
                // bulletin-board message.
                PersonAppTable.connect();
                PersonAppTable.beginTran();
                if (!retCnt)
                {
                    if (!PersonAppTable.InsertAction(Rec, false)) return false;
                }
                else
                {
                    sb.Clear();
                    sb.Append(PersonAppTable.CreatePrimarykeyString(
                        Rec.PersonCode, Rec.ApprovalCode, Rec.OrderDate, Rec.OrderNo, Rec.SeqNo, ""));
                    if (!PersonAppTable.UpdateAction(sb.ToString(), Rec, false)) return false;
                }
                PersonAppTable.commit();
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                PersonAppTable.close();
                PersonAppTable = null;
            }
        }

        /// <summary>
        /// 担当者承認経路の最終承認を確認する
        /// </summary>
        /// <param name="PersonCode">担当者ＣＤ</param>
        /// <param name="ApprovalCode">承認ＣＤ</param>
        /// <param name="OrderDate">申請日</param>
        /// <param name="OrderNo">整理番号</param>
        /// <returns>bool</returns>
        /// <remarks>担当者承認経路の最終承認者か</remarks>
        public static bool CheckPersonApprovalFinal( 
                int PersonCode, int ApprovalCode, int OrderDate, int OrderNo, int NowStatusCode, DateTime PettionDate) 
        {
            // メンバー
            var memberAppTable = new IOMApproval();                     // マスター承認経路
            var memberPersonAppTable = new IOPersonApproval();
            try {

                // 担当者の承認経路から、申請部署を探し、承認経路の一覧を取得する
                int searchNo = GetFromMenAndAppTheDep(PersonCode, ApprovalCode, OrderDate, OrderNo, PettionDate);
                string sqlWhere = memberAppTable.CreatePrimarykeyString(ApprovalCode, searchNo, -1);

                // 承認経路マスタから該当データを取得する
                var recAppMaster = new List<ApprovalMaster>();
                if (!memberAppTable.SelectAction(sqlWhere, ref recAppMaster))
                {
                    logger.ErrorFormat("承認確認処理：{0}：承認経路マスタ取得エラー", CommonMotions.GetMethodName(1));
                    return false;
                }

                if (recAppMaster.Count == 0)
                {   // データの無い場合はReturn
                    return false;
                }

                // 今回の申請に対して承認確認する担当者が存在するか確認する
                if (recAppMaster.Where(x => x.ApprovalPerson == CommonMotions.LoginUserData.PersonCode)
                    .Count() < 1)
                {   // 申請に該当しない部署の承認確定
                    return false;
                }
                if (recAppMaster.Where(x => x.ApprovalPerson == CommonMotions.LoginUserData.PersonCode)
                    .First().ApprovalAuthority == 1)
                {   // 最終承認者権限
                    return true;
                }

                var sb = new StringBuilder();
                sb.Append(memberPersonAppTable.CreatePrimarykeyString(
                           PersonCode, ApprovalCode, OrderDate, OrderNo, 0, ""));
                sb.Append(" Order By SeqNo ASC");

                // 承認者を取得する
                var recAppProcess = new List<PersonApproval>();
                if (!memberPersonAppTable.SelectAction(sb.ToString(), ref recAppProcess))
                {
                    return false;
                }
                if (recAppProcess.Count == 0)
                {   // 担当者承認経路データが作成されていない時
                    return false;
                }

                // 前段を確認する
                int cnt = recAppMaster.Count;
                foreach (var MasterRec in recAppMaster)
                {
                    //　申請者には関係ない
                    if (MasterRec.ApprovalPerson == CommonMotions.LoginUserData.PersonCode)
                    {
                        cnt--;
                        continue;
                    }

                    // 同一データが存在するかを調べる
                    if (recAppProcess.Where(x => x.PersonCodeApproval == MasterRec.ApprovalPerson && x.SeqNo != 1)
                        .Count() > 0)
                    {   // 承認をしている
                        cnt--;
                        continue;
                    }
                }

                if (cnt > 0)
                {   // 確認できていない人が居る
                    return false;
                }
                return true;
            } catch (Exception e) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            } finally {
                memberPersonAppTable.close();
                memberPersonAppTable = null;
                memberAppTable.close();
                memberAppTable = null;
            }
        }

        /// <summary>
        /// 担当者ＣＤ、承認ＣＤ、申請日、整理番号適用の承認経路データの主レコードの承認状態を更新
        /// </summary>
        /// <param name="PersonCode">担当者ＣＤ</param>
        /// <param name="ApprovalCode">承認ＣＤ</param>
        /// <param name="OrderDate">申請日</param>
        /// <param name="OrderNo">整理番号</param>
        /// <param name="Status">ステータス</param>
        /// <remarks>主レコードは１を必ず更新する</remarks>
        public static bool SetPersonPrimaryRecStatus(int PersonCode, int ApprovalCode, int OrderDate, int OrderNo, int Status)
        {
            var IOAccess = new IOPersonApproval();
            try
            {
                // Targets SeqNo 1 of the person request; unlike the construction variant, the
                // SeqNo comes before the field number and the status in the argument list.
                if (!IOAccess.UpdateFeild(PersonCode, ApprovalCode, OrderDate, OrderNo, 1
                    , 8, Status, true))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                IOAccess.close();
                IOAccess = null;
            }
        }

        /// <summary>
        /// 指定した承認コードに対して、申請が行われているかを確認する
        /// </summary>
        /// <param name="PersonCode">担当者コード</param>
        /// <param name="ApprovalCode">承認コード</param>
        /// <param name="ApprovalDate">申請日</param>
        /// <param name="OrderNo">整理番号</param>
        /// <returns>申請フラグＴＲＵＥ申請あり、フラグＦＡＬＳＥ申請なし</returns>
        public static bool CheckPersonPetition(int PersonCode, int ApprovalCode, int ApprovalDate, int OrderNo)
        {
            var IOAccess = new IOPersonApproval();
            try
            {
                bool retCnt = false;
                var sb = new StringBuilder();
                sb.Append(IOAccess.CreatePrimarykeyString(
                    PersonCode, ApprovalCode, ApprovalDate, OrderNo, 0, ""));

                var sqlRec = new List<PersonApproval>();
                // True when the query returns at least one row for the request; the construction
                // variant instead asks for SeqNo 1 only.
                if (!IOAccess.SelectAction(sb.ToString(), ref sqlRec)) return retCnt;
                if (sqlRec.Count != 0)
                {
                    retCnt = true;  // 申請が行われている
                }
                return retCnt;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                IOAccess.close();
                IOAccess = null;
            }
        }

        /// <summary>
        /// 担当者別申請要望の申請が承認完了しているかを確認する
        /// </summary>
        /// <param name="PersonCode">個人資料担当者コード</param>
        /// <param name="ApprovalCode">承認コード</param>
        /// <param name="OrderDate">申請日</param>
        /// <param name="OrderNo">整理番号</param>
        /// <returns>bool</returns>
        /// <remarks>申請の主レコードが、承認完了になっているか</remarks>
        public static bool CheckPersonApproval(int PersonCode, int ApprovalCode, int OrderDate, int OrderNo)
        {
            var IOAccess = new IOPersonApproval();
            try
            {
                string sqlWhere = IOAccess.CreatePrimarykeyString(
                    PersonCode, ApprovalCode, OrderDate, OrderNo, 1, "");
                // 主レコードを取得
                var sqlRec = new PersonApproval();
                if (!IOAccess.SelectAction(sqlWhere, ref sqlRec)) return false;
                // Status 2 on the primary row is the only state treated as completed.
                if (sqlRec.ApprovalStatus != 2)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                IOAccess.close();
                IOAccess = null;
            }
        }

        /// <summary>
        /// 申請しているユーザと同じかをチェックする
        /// </summary>
        /// <param name="PersonCode">個人資料担当者コード</param>
        /// <param name="ApprovalNo">承認コード</param>
        /// <param name="OrderDate">申請日</param>
        /// <param name="OrderNo">整理番号</param>
        /// <returns>bool</returns>
        /// <remarks>個人業務「申請」管理関数</remarks>
        public static bool CheckPersonUserForPetition(
                int PersonCode, int ApprovalNo, int OrderDate, int OrderNo)
        {
            var IOAccess = new IOPersonApproval();
            try
            {
                // 申請元データを取得する
                var sb = new StringBuilder();
                sb.Append(IOAccess.CreatePrimarykeyString(
                    PersonCode, ApprovalNo, OrderDate, OrderNo, 1, ""));
                var ProcessRec = new PersonApproval();
                if (!IOAccess.SelectAction(sb.ToString(), ref ProcessRec))
                {
                    return false;
                }

                // ユーザーが申請者かを見る
                if (CommonMotions.LoginUserData.PersonCode != ProcessRec.PersonCodeApproval)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                IOAccess.close();
                IOAccess = null;
            }
        }

        /// <summary>
        /// 担当者に対して承認経路の最終承認者かを確認する
        /// </summary>
        /// <param name="PersonCode">担当者ＣＤ</param>
        /// <param name="ApprovalNo">承認ＣＤ</param>
        /// <param name="OrderDate">申請日</param>
        /// <param name="OrderNo">整理番号</param>
        /// <param name="ManNo">管理者番号</param>
        /// <returns>bool</returns>
        public static bool PersonAppLastOrder(
                int PersonCode, int ApprovalNo, int OrderDate, int OrderNo, int ManNo)
        {
            var IOAccess = new IOMApproval();
            try
            {
                // ＳＱＬ文の作成（初期値指定）
                var sb = new StringBuilder();
                sb.Append("Select");
                sb.Append(" Base.PersonCode");
                sb.Append(", Base.DepartmentCode");
                sb.Append(", AppMst.ApprovalPerson");
                sb.Append(", AppMst.ApprovalAuthority");
                sb.Append(", Appdata.ApprovalStatus");
                // Starts from the person master so that one row comes back whenever the person
                // exists; the route is that of the person's current master department, limited to
                // ManNo.
                sb.Append(" From personinchargemaster As Base");
                sb.Append(" Left Join approvalmaster As AppMst");
                sb.AppendFormat("   On AppMst.ApprovalCode = {0}", ApprovalNo);
                sb.Append("         And AppMst.DepartmentCode = Base.DepartmentCode");
                sb.AppendFormat("   And AppMst.ApprovalPerson = {0}", ManNo);
                sb.Append(" Left Join personapproval As AppData");
                sb.Append("         On AppData.PersonCode = Base.PersonCode");
                sb.AppendFormat("   And AppData.ApprovalCode = {0}", ApprovalNo);
                sb.AppendFormat("   And AppData.OrderDate = {0}", OrderDate);
                sb.AppendFormat("   And AppData.OrderNo = {0}", OrderNo);
                sb.Append("         And AppData.SeqNo = 1");
                sb.AppendFormat(" Where  Base.PersonCode = {0}", PersonCode);

                var rec = new ArrayList();
                if (!IOAccess.ExecuteReader(sb.ToString(), ref rec))
                {
                    logger.ErrorFormat("最終承認者判定：{0}：承認経路マスタ取得エラー", CommonMotions.GetMethodName(1));
                    return false;
                }
                if (rec.Count < 1)
                {
                    logger.ErrorFormat("最終承認者判定：{0}：承認経路マスタデータ無し", CommonMotions.GetMethodName(1));
                    return false;
                }
                var ObjRec = (object[])rec[0];
                bool ret = false;
                // Columns are PersonCode, DepartmentCode, ApprovalPerson, ApprovalAuthority and
                // ApprovalStatus, so index 3 is the authority and only 1 gives true.
                if (CommonMotions.cnvInt(ObjRec[3]) == 1)
                {
                    ret = true;
                }
                return ret;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                IOAccess.close();
                IOAccess = null;
            }
        }

        /// <summary>
        /// 承認経路マスタ件数取得
        /// </summary>
        /// <param name="ApprovalCode">承認経路コード</param>
        /// <param name="DepartmentCode">部署コード</param>
        /// <returns>件数</returns>
        public static int GetApprovalMasterCount(int ApprovalCode, int DepartmentCode)
        {
            var MasterAccess = new IOMApproval();
            try
            {
                int retCnd = 0;
                string sqlWhere = MasterAccess.CreatePrimarykeyString(ApprovalCode, DepartmentCode, -1);

                // 承認経路マスタから部署に該当するデータを取得する
                var MasterRec = new List<ApprovalMaster>();
                // A failed query and an empty route both give 0.
                if (!MasterAccess.SelectAction(sqlWhere, ref MasterRec)) return retCnd;
                return MasterRec.Count;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return 0;
            }
            finally
            {
                MasterAccess.close();
                MasterAccess = null;
            }
        }

        /// <summary>
        /// 承認画面を呼び出すプロセスか？
        /// </summary>
        /// <returns>bool</returns>
        public static bool ExceApprovalScreen()
        {
            try
            {
                int nNo = 0;
                int[] ArryNo = { 205, 209 };
                // A process point below 1 has no earlier entry to inspect.
                if (ClsExcute.GetNowProcessPoint() < 1) return false;

                // 申請から戻ったProcNo
                // 工事資料：工事項目検討ＮＯ＝２０５
                // 工事資料：見積品取り込みＮＯ＝２０９
                bool bEx = false;
                // Checks the entry one step back in ClsExcute.ProcControlPara: with a current
                // point of 3, index 2 is read, and the result is true only when its ProcNo is 205
                // or 209.
                nNo = ClsExcute.GetNowProcessPoint() - 1;
                if (ClsExcute.ProcControlPara[nNo].ProcNo == ArryNo[0]
                    || ClsExcute.ProcControlPara[nNo].ProcNo == ArryNo[1])
                {
                    bEx = true;
                }
                return bEx;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
        }

        #region=====表示処理=====

        /// <summary>
        /// 申請パネル表示処理タイプ１
        /// </summary>
        /// <param name="AppPnls">申請・承認パネル</param>
        /// <param name="bPetition">申請ボタン表示</param>
        /// <param name="bNone"></param>
        private static void PetitionPanelDisplayType1(List<Panel> AppPnls, bool bPetition, bool bNone)
        {
            try
            {
                // Panel 0 is shown and panel 1 hidden, so AppPnls needs at least two entries.
                AppPnls[0].Visible = true;
                AppPnls[1].Visible = false;

                var appPanel = AppPnls[0];
                var btnPetition = CommonMotions.GetButtton2Collection(appPanel.Controls, "btnPetition");
                var btnApproval = CommonMotions.GetButtton2Collection(appPanel.Controls, "btnApproval");
                var lblApCnt = CommonMotions.GetLabel2Collection(appPanel.Controls, "lblApprovalCount");
                // If any of the three named controls is missing, panel 0 stays visible with its
                // buttons untouched.
                if(btnPetition == null || btnApproval == null || lblApCnt == null){
                    return;
                }
                // bPetition true shows the petition button, false the approval-view button with
                // the count label; bNone picks the text variant in both cases.
                if(bPetition == true)
                {
                    PetitionButtonDisplayType1(AppPnls, btnPetition, btnApproval, lblApCnt, bNone);
                }
                else
                {
                    ApprovalButtonDisplayType1(btnPetition, btnApproval, lblApCnt, bNone);
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 申請パネル表示処理タイプ２
        /// </summary>
        /// <param name="AppPnls">申請・承認パネル</param>
        /// <param name="bNone"></param>
        private static void PetitionPanelDisplayType2(List<Panel> AppPnls, bool bNone)
        {
            try
            {
                AppPnls[0].Visible = true;
                AppPnls[1].Visible = false;

                var appPanel = AppPnls[0];
                var btnPetition = CommonMotions.GetButtton2Collection(appPanel.Controls, "btnPetition");
                var btnApproval = CommonMotions.GetButtton2Collection(appPanel.Controls, "btnApproval");
                var lblApCnt = CommonMotions.GetLabel2Collection(appPanel.Controls, "lblApprovalCount");
                if (btnPetition == null || btnApproval == null || lblApCnt == null)
                {
                    return;
                }
                PetitionButtonDisplayType2(AppPnls, btnPetition, btnApproval, lblApCnt, bNone);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 申請ボタン表示処理タイプ１
        /// </summary>
        /// <param name="btnPetition"></param>
        /// <param name="btnApproval"></param>
        /// <param name="bNone"></param>
        private static void PetitionButtonDisplayType1(List<Panel> AppPnls
            , Button btnPetition, Button btnApproval, Label lblAppCnt, bool bNone)
        {
            try
            {
                btnPetition.Visible = true;
                btnApproval.Visible = false;
                lblAppCnt.Visible = false;
                // The button spans the panel less 12 pixels, so the default 262-wide panel gives a
                // 250-wide button; its height is kept.
                int size = AppPnls[0].Width - 12;
                btnPetition.Size = new Size(size, btnPetition.Size.Height);
                btnPetition.BackColor = Color.White;
                // bNone true shows PetitionButtonString[0] in red, which DispConstrAppPanelType1
                // passes before any petition exists; false shows [1] in black.
                if (bNone)
                {
                    btnPetition.Text = CommonDefine.PetitionButtonString[0];
                    btnPetition.ForeColor = Color.Red;
                }
                else
                {
                    btnPetition.Text = CommonDefine.PetitionButtonString[1];
                    btnPetition.ForeColor = Color.Black;
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 申請ボタン表示処理タイプ２
        /// </summary>
        /// <param name="btnPetition"></param>
        /// <param name="btnApproval"></param>
        /// <param name="bNone"></param>
        private static void PetitionButtonDisplayType2(List<Panel> AppPnls
            , Button btnPetition, Button btnApproval, Label lblAppCnt, bool bNone)
        {
            try
            {
                btnPetition.Visible = true;
                btnApproval.Visible = false;
                lblAppCnt.Visible = false;
                int size = AppPnls[0].Width - 12;
                btnPetition.Size = new Size(size, btnPetition.Size.Height);
                btnPetition.BackColor = Color.White;
                // Here bNone also sets Enabled, so the button can be pressed only while bNone is
                // true, which the Type2 display methods pass until the request is completed.
                if (bNone)
                {
                    btnPetition.Text = CommonDefine.PetitionButtonString2[0];
                    btnPetition.ForeColor = Color.Red;
                    btnPetition.Enabled = true;
                }
                else
                {
                    btnPetition.Text = CommonDefine.PetitionButtonString2[1];
                    btnPetition.ForeColor = Color.Black;
                    btnPetition.Enabled = false;
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 承認ボタン表示処理タイプ１
        /// </summary>
        /// <param name="btnPetition"></param>
        /// <param name="btnApproval"></param>
        /// <param name="bNone"></param>
        private static void ApprovalButtonDisplayType1(Button btnPetition
            , Button btnApproval, Label lblAppCnt, bool bNone)
        {
            try
            {
                btnPetition.Visible = false;
                btnApproval.Visible = true;
                lblAppCnt.Visible = true;
                // The approval-view button takes the petition button's place and their combined
                // width; right after the reset in Ctrl…AppPanel, plain Button controls in panel 0
                // are both 100 wide, so it becomes 200 wide.
                btnApproval.Location = btnPetition.Location;
                var size = btnPetition.Width + btnApproval.Width;
                btnApproval.Size = new Size(size, btnApproval.Size.Height);
                btnApproval.BackColor = Color.White;
                btnApproval.ForeColor = Color.Black;
                // ApprovalButtonString[0] is shown while the request is in progress and [1] once
                // it is completed, matching the bNone values DispConstrAppPanelType1 passes.
                if (bNone)
                {
                    btnApproval.Text = CommonDefine.ApprovalButtonString[0];
                }
                else
                {
                    btnApproval.Text = CommonDefine.ApprovalButtonString[1];
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }
        #endregion=====表示処理=====

        #region=====工事の申請ボタンコントロール=====
        /// <summary>
        /// 工事申請ボタンの表示、メッセージを制御する
        /// </summary>
        /// <param name="ApprovalNo">プロセスコントローラの申請Ｎｏ</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="OrderNo">工事整理番号</param>
        /// <param name="AppPnls">申請・承認パネル</param>
        public static void CtrlConstrAppPanel(int ApprovalNo, int ConstrCode, int OrderNo, List<Panel> AppPnls)
        {
            // 申請ボタン・承認ボタンのパネルを初期化する
            try
            {
                // Resets each panel to 262×34, hides it and sizes its buttons from
                // s_SizeApprovalBtnSizeDefault by panel index, 100×24 in panel 0 and 84×24 in
                // panel 1; that array has two entries, so a third panel containing a button makes
                // the index throw and the catch ends the method.
                for (int i = 0; i < AppPnls.Count; i++)
                {
                    var panel = AppPnls[i];
                    panel.Size = s_ApprovalPanelWidthDefault;
                    foreach (Control cObj in panel.Controls)
                    {
                        // The exact type is compared, so controls of classes derived from Button
                        // keep their size.
                        if (cObj.GetType().Equals(typeof(System.Windows.Forms.Button)))
                        {
                            Button btn = (Button)cObj;
                            btn.Size = s_SizeApprovalBtnSizeDefault[i];
                        }
                    }
                    panel.Visible = false;
                }

                // Confirmation mode shows only the Type2 petition button; otherwise the Type1
                // checks decide between petition button, approval panel and no panel.
                if (CommonMotions.OperationConfirmation())
                { // 確認画面
                    DispConstrAppPanelType2(ApprovalNo, ConstrCode, OrderNo, AppPnls);
                }
                else
                {   // 工事依頼画面
                    DispConstrAppPanelType1(ApprovalNo, ConstrCode, OrderNo, AppPnls);
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 工事申請ボタン表示処理タイプ１
        /// </summary>
        /// <param name="ApprovalNo">承認コード</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="OrderNo">工事整理番号</param>
        /// <param name="AppPnls">申請・承認パネル</param>
        private static void DispConstrAppPanelType1(int ApprovalNo, int ConstrCode, int OrderNo, List<Panel> AppPnls) {
            try {
                // No primary row yet: show the petition button in its red, not-yet-filed form.
                if (!CheckProcessPetition(ConstrCode, ApprovalNo, OrderNo)) {
                    // 工事申請経路テーブルは作成されていない時（初期の申請待ちの状態）依頼者の画面にする
                    PetitionPanelDisplayType1(AppPnls, true, true);
                    return;
                }

                // Primary row at status 2: show the approval-view button in its completed form
                // together with the progress count.
                if (CheckProcessApproval(ConstrCode, ApprovalNo, OrderNo)) {
                    // 申請を実行していて承認が終了した状態
                    PetitionPanelDisplayType1(AppPnls, false, false);
                    SetConstrApplCntType1(ApprovalNo, ConstrCode, OrderNo, AppPnls);
                    return;
                }

                // While in progress, a route member of the applicant's department, or an
                // administrator, sees only panel 1; the applicant sees the approval-view button
                // with the count; anyone else sees no panel, since CtrlConstrAppPanel hid them
                // all.
                if (CheckUserForApprover(ApprovalNo, GetAppConstrDepart(ApprovalNo, ConstrCode, OrderNo))) {
                    AppPnls[1].Visible = true;
                }
                else if (CheckConstrUserForPetition(ConstrCode, ApprovalNo, OrderNo)) {
                    PetitionPanelDisplayType1(AppPnls, false, true);
                    SetConstrApplCntType1(ApprovalNo, ConstrCode, OrderNo, AppPnls);
                }
            } catch (Exception e) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 工事の申請を行った部門を取得する
        /// </summary>
        /// <param name="ApprovalNo">承認コード</param>
        /// <param name="ConstrCode">工事コード</param>
        /// <param name="OrderNo">工事整理番号</param>
        /// <returns>部署コード</returns>
        private static int GetAppConstrDepart(int ApprovalNo, int ConstrCode, int OrderNo)
        {
            var IOAccess = new IOAllFreeSQL();
            try
            {
                // ＳＱＬ文の作成（初期値指定）
                var sb = new StringBuilder();
                // Joins the primary row's applicant to the person master, so this uses the
                // applicant's current department, while GetFromConstrAndAppTheDep uses the
                // department held on the application date.
                sb.Append("SELECT B.DepartmentCode");
                sb.Append("       FROM processapproval AS A");
                sb.Append("            INNER JOIN personinchargemaster AS B ON B.PersonCode = A.PersonCode");
                sb.AppendFormat(" WHERE A.ConstructionCode = {0}", ConstrCode);
                sb.AppendFormat(" AND A.ApprovalCode = {0}", ApprovalNo);
                sb.AppendFormat(" AND A.OrderNo = {0}", OrderNo);
                sb.AppendFormat(" AND A.SeqNo = {0}", 1);

                // 申請者の部署を取得
                var rec = new ArrayList();
                if (!IOAccess.ExecuteReader(sb.ToString(), ref rec))
                {
                    // 0 on query failure or when no primary row exists.
                    return 0;
                }
                if (rec.Count < 1)
                {
                    return 0;
                }
                var arrayObjRec = (object[])rec[0];

                return CommonMotions.cnvInt(arrayObjRec[0]);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return 0;
            }
            finally
            {
                IOAccess.close();
                IOAccess = null;
            }
        }

        /// <summary>
        /// 工事申請ボタン表示処理タイプ２
        /// </summary>
        /// <param name="ApprovalNo">使用承認経路情報</param>
        /// <param name="ConstrCode">工事番号</param>
        /// <param name="OrderNo">工事整理番号</param>
        /// <param name="AppPnls">申請・承認パネル</param>
        private static void DispConstrAppPanelType2(int ApprovalNo, int ConstrCode, int OrderNo, List<Panel> AppPnls)
        {
            try
            {
                bool bNone = true;
                // bNone stays true, and the Type2 button pressable, until the primary row reaches
                // status 2.
                if (CheckProcessApproval(ConstrCode, ApprovalNo, OrderNo))
                {   // 承認が完了している
                    bNone = false;
                }
                PetitionPanelDisplayType2(AppPnls, bNone);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 申請ボタンと承認ボタンの件数表示ラベルを設定する
        /// </summary>
        /// <param name="ApprovalNo"></param>
        /// <param name="ConstrCode"></param>
        /// <param name="OrderNo"></param>
        /// <param name="AppPnls"></param>
        private static void SetConstrApplCntType1(int ApprovalNo, int ConstrCode, int OrderNo, List<Panel> AppPnls){
            var IOAccess = new IOProcessApproval();
            int Cnt1 = 0;
            int Cnt2 = 0;
            // 工事件数表示ラベル
            var ConstrCntLabel = CommonMotions.GetLabel2Collection(AppPnls[0].Controls, "lblApprovalCount");
            if(ConstrCntLabel == null)
            {
                return;
            }

            try{
                // ＳＱＬ文の作成（初期値指定）
                var sb = new StringBuilder();
                // Builds the same route query as CheckProcessApprovalSequence but without any
                // Order By, since the counts do not depend on row order.
                int nMax = s_SQLConstrAppRote.Length - 1;
                for(int i = 0; i < nMax; i++)
                {
                    switch (i)
                    {
                        case (int)SQLConstrNum.SetNo1:
                            sb.AppendFormat(s_SQLConstrAppRote[i], ConstrCode);
                            break;
                        case (int)SQLConstrNum.SetNo2:
                            sb.AppendFormat(s_SQLConstrAppRote[i], ApprovalNo);
                            break;
                        case (int)SQLConstrNum.SetNo3:
                            sb.AppendFormat(s_SQLConstrAppRote[i], OrderNo);
                            break;
                        case (int)SQLConstrNum.SetNo4:
                            sb.AppendFormat(s_SQLConstrAppRote[i], CommonDefine.s_Default_OrderNo);
                            break;
                        default:
                            sb.Append(s_SQLConstrAppRote[i]);
                            break;
                    }
                }

                var rec = new ArrayList();
                if (!IOAccess.ExecuteReader(sb.ToString(), ref rec))
                {
                    return;
                }
                if (rec.Count < 1)
                {
                    return;
                }

                // Cnt2 counts route rows with a positive approver code, Cnt1 those whose approver
                // row has a positive status. Example: three route members whose rows hold statuses
                // 2, 1 and 0 give Cnt1 2 and Cnt2 3.
                foreach (var ObjectRec in rec)
                {
                    var arrayObjRec = (object[])ObjectRec;
                    if (CommonMotions.cnvInt(arrayObjRec[(int)AppRoteNo.ApprovalPerson]) > 0)
                    {   // 承認が必要な件数
                        Cnt2++;
                    }
                    if (CommonMotions.cnvInt(arrayObjRec[(int)AppRoteNo.ApprovalStatus]) > 0)
                    {   // 申請から順次処理した件数
                        Cnt1++;
                    }
                    continue;
                }
                return;
            }
            catch (Exception e){
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return;
            }
            finally{
                IOAccess.close();
                IOAccess = null;
                // Written in finally, so a failed or empty query still sets the text, as 0/0; the
                // example above shows 2/3.
                ConstrCntLabel.Text = string.Format("{0}/{1}", Cnt1, Cnt2);
            }
        }
        #endregion=====工事の申請ボタンコントロール=====

        #region=====個人の申請ボタンコントロール=====
        /// <summary>
        /// 担当者申請ボタンの表示、メッセージを制御する
        /// </summary>
        /// <param name="PersonCode">担当者ＣＤ</param>
        /// <param name="ApprovalNo">プロセスコントローラの申請Ｎｏ</param>
        /// <param name="OrderDate">申請日</param>
        /// <param name="OrderNo">整理番号</param>
        /// <param name="AppPnls">申請・承認パネル</param>
        public static void CtrlPersonAppPanel(
            int PersonCode, int ApprovalNo, int OrderDate, int OrderNo, List<Panel> AppPnls)
        {
            // 申請ボタン・承認ボタンのパネルを初期化する
            try
            {
                // Same reset as CtrlConstrAppPanel, with the same limit of two panels that contain
                // buttons.
                for (int i = 0; i < AppPnls.Count; i++)
                {
                    // 申請ボタンのベース
                    var panel = AppPnls[i];
                    panel.Size = s_ApprovalPanelWidthDefault;
                    foreach (Control cObj in panel.Controls)
                    {
                        if (cObj.GetType().Equals(typeof(System.Windows.Forms.Button)))
                        {
                            Button btn = (Button)cObj;
                            btn.Size = s_SizeApprovalBtnSizeDefault[i];
                        }
                    }
                    panel.Visible = false;
                }

                if (CommonMotions.OperationConfirmation())
                { // 確認画面
                    DispPersonAppPanelType2(PersonCode, ApprovalNo, OrderDate, OrderNo, AppPnls);
                }
                else
                {  // 工事依頼画面
                    DispPersonAppPanelType1(PersonCode, ApprovalNo, OrderDate, OrderNo, AppPnls);
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 個人申請ボタン表示処理タイプ１
        /// </summary>
        /// <param name="PersonCode">担当者ＣＤ</param>
        /// <param name="ApprovalNo">承認コード</param>
        /// <param name="OrderDate">申請日</param>
        /// <param name="OrderNo">整理番号</param>
        /// <param name="AppPnls">申請・承認パネル</param>
        private static void DispPersonAppPanelType1(int PersonCode, int ApprovalNo, int OrderDate, int OrderNo, List<Panel> AppPnls)
        {
            try
            {
                // Same ladder as DispConstrAppPanelType1 for person requests: nothing filed,
                // completed primary row, approver, applicant, or no panel at all.
                if (!CheckPersonPetition(PersonCode, ApprovalNo, OrderDate, OrderNo))
                {
                    PetitionPanelDisplayType1(AppPnls, true, true);
                    return;
                }
                if(CheckPersonApproval(PersonCode, ApprovalNo, OrderDate, OrderNo))
                {
                    PetitionPanelDisplayType1(AppPnls, false, false);
                    SetPersonApplCntType1(PersonCode, ApprovalNo, OrderDate, OrderNo, AppPnls);
                    return;
                }
                // The approver check uses the person's current master department from
                // GetAppPersonDepart, not the dated department that CheckPersonApprovalFinal uses.
                if (CheckUserForApprover(ApprovalNo, GetAppPersonDepart(PersonCode)))
                {
                    AppPnls[1].Visible = true;
                }
                else if (CheckPersonUserForPetition(PersonCode, ApprovalNo, OrderDate, OrderNo))
                {
                    PetitionPanelDisplayType1(AppPnls, false, true);
                    SetPersonApplCntType1(PersonCode, ApprovalNo, OrderDate, OrderNo, AppPnls);
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 担当者の部門を取得する
        /// </summary>
        /// <param name="PersonCode">担当者コード</param>
        /// <returns>部門コード</returns>
        private static int GetAppPersonDepart(int PersonCode)
        {
            var IOAccess = new IOAllFreeSQL();
            try
            {
                // ＳＱＬ文の作成（初期値指定）
                var sb = new StringBuilder();
                sb.Append("SELECT B.DepartmentCode");
                sb.Append("       FROM personinchargemaster AS B");
                sb.AppendFormat(" WHERE B.PersonCode = {0}", PersonCode);

                // 担当者の部署を取得
                var rec = new ArrayList();
                // 0 on query failure or when the person is not in the master.
                if (!IOAccess.ExecuteReader(sb.ToString(), ref rec))
                {
                    return 0;
                }
                if (rec.Count < 1)
                {
                    return 0;
                }
                var arrayObjRec = (object[])rec[0];

                return CommonMotions.cnvInt(arrayObjRec[0]);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return 0;
            }
            finally
            {
                IOAccess.close();
                IOAccess = null;
            }
        }

        /// <summary>
        /// 担当者申請ボタン表示処理タイプ２
        /// </summary>
        /// <param name="PersonCode">担当者ＣＤ</param>
        /// <param name="ApprovalNo">承認コード</param>
        /// <param name="ApprovalDate">申請日</param>
        /// <param name="OrderNo">整理番号</param>
        /// <param name="AppPnls">申請・承認パネル</param>
        private static void DispPersonAppPanelType2(
            int PersonCode, int ApprovalNo, int ApprovalDate, int OrderNo, List<Panel> AppPnls)
        {
            try
            {
                bool bNone = true;
                // bNone stays true, and the Type2 button pressable, until the person request's
                // primary row reaches status 2.
                if (CheckPersonApproval(PersonCode, ApprovalNo, ApprovalDate, OrderNo))
                {   // 承認が完了している
                    bNone = false;
                }
                PetitionPanelDisplayType2(AppPnls, bNone);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 申請ボタンと承認ボタンの件数表示ラベルを設定する
        /// </summary>
        /// <param name="PersonCode">個人資料担当者コード</param>
        /// <param name="ApprovalNo">承認経路No</param>
        /// <param name="OrderDate">申請日</param>
        /// <param name="OrderNo">申請No</param>
        /// <param name="AppPnls"></param>
        private static void SetPersonApplCntType1(int PersonCode, int ApprovalNo, int OrderDate, int OrderNo, List<Panel> AppPnls)
        {
            var IOAccess = new IOPersonApproval();
            int Cnt1 = 0;
            int Cnt2 = 0;
            // 件数表示ラベル
            var ConstrCntLabel = CommonMotions.GetLabel2Collection(AppPnls[0].Controls, "lblApprovalCount");
            if (ConstrCntLabel == null)
            {
                return;
            }

            try
            {
                // ＳＱＬ文の作成（初期値指定）
                var sb = new StringBuilder();
                // Fills the five placeholders of s_SQLPersonAppRote, including OrderDate, and then
                // adds the descending DisplayOrder sort in place of the skipped last entry.
                int nMax = s_SQLPersonAppRote.Length - 1;
                for (int i = 0; i < nMax; i++)
                {
                    switch (i)
                    {
                        case (int)SQLPersonNum.SetNo1:
                            sb.AppendFormat(s_SQLPersonAppRote[i], PersonCode);
                            break;
                        case (int)SQLPersonNum.SetNo2:
                            sb.AppendFormat(s_SQLPersonAppRote[i], ApprovalNo);
                            break;
                        case (int)SQLPersonNum.SetNo3:
                            sb.AppendFormat(s_SQLPersonAppRote[i], OrderDate);
                            break;
                        case (int)SQLPersonNum.SetNo4:
                            sb.AppendFormat(s_SQLPersonAppRote[i], OrderNo);
                            break;
                        case (int)SQLPersonNum.SetNo5:
                            sb.AppendFormat(s_SQLPersonAppRote[i], CommonDefine.s_Default_OrderNo);
                            break;
                        default:
                            sb.Append(s_SQLPersonAppRote[i]);
                            break;
                    }
                }
                sb.Append(" Order By A.DisplayOrder Desc");

                var rec = new ArrayList();
                if (!IOAccess.ExecuteReader(sb.ToString(), ref rec))
                {
                    return;
                }
                if (rec.Count < 1)
                {
                    return;
                }

                // Each row is read at the AppRoteNo.ApprovalPerson and AppRoteNo.ApprovalStatus
                // positions, as in the construction counter; finally writes Cnt1/Cnt2, so a failed
                // or empty query shows 0/0.
                foreach (var ObjectRec in rec)
                {
                    var arrayObjRec = (object[])ObjectRec;
                    if (CommonMotions.cnvInt(arrayObjRec[(int)AppRoteNo.ApprovalPerson]) > 0)
                    {   // 承認が必要な件数
                        Cnt2++;
                    }
                    if (CommonMotions.cnvInt(arrayObjRec[(int)AppRoteNo.ApprovalStatus]) > 0)
                    {   // 申請から順次処理した件数
                        Cnt1++;
                    }
                    continue;
                }
                return;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return;
            }
            finally
            {
                IOAccess.close();
                IOAccess = null;
                ConstrCntLabel.Text = string.Format("{0}/{1}", Cnt1, Cnt2);
            }
        }
        #endregion=====個人の申請ボタンコントロール=====

        #region=====掲示板の登録区分 ＬｉｎｋType==========

        /// <summary>
        /// 掲示板へ掲示を行う処理
        /// <param name="MsgObj">データを格納する配列</param>
        /// </summary>
        public static bool ConstrMessageBoardEntry( object[] MsgObj )
        {
            // Four IO objects, one per table the post touches, all closed in finally.
            var MessageBox = new IOMessageBoardData();
            var MessageTerget = new IOMessageBoardTerget();
            var MessageHistory = new IOMessageBrowsingHistory();
            var DataKeys = new IORecordKey();

            try
            {
                // 配列に渡されたパラメータをローカル変数に格納
                var ConstructionCode = CommonMotions.cnvInt(MsgObj[(int)MsgObjOrderConstr.ConstructionCode]);
                var ApprovalCode = CommonMotions.cnvInt(MsgObj[(int)MsgObjOrderConstr.ApprovalCode]);
                var Status = CommonMotions.cnvInt(MsgObj[(int)MsgObjOrderConstr.StatusFlg]);
                var OrderNo = CommonMotions.cnvInt(MsgObj[(int)MsgObjOrderConstr.OrderNo]);
                var ConstructionName = CommonMotions.cnvString(MsgObj[(int)MsgObjOrderConstr.ConstructionName]);

                var ToData = new ArrayList();
                // Recipients are route approvers of the applicant's department, each as [person
                // code, name, authority], with the applicant possibly added in front by
                // SetReceiverList.
                if (!SetReceiverList(MsgObj, ref ToData)) return false;

                var retData = new MessageBoardData();
                // The post gets a fresh record number from IOMessageBoardData.GetNewRecordNumber
                // using all four IO objects; the branch number of these posts is 0.
                retData.RecordNumber = IOMessageBoardData.GetNewRecordNumber(
                    MessageBox, MessageTerget, MessageHistory, DataKeys, 1, true);
                retData.BranchNumber = 0;

                MessageBox.CreatePrimarykeyString(retData.RecordNumber, retData.BranchNumber);
                retData.FromCode = CommonMotions.LoginUserData.PersonCode;           // 掲示板登録者コード
                retData.FromName = CommonMotions.LoginUserData.PersonName;      // 掲示板登録者名

                // bSureRec is true when the login user is in the recipient list with authority 1;
                // it picks the final-approval wording for status 2 below.
                bool bSureRec = false;
                foreach (var BoardTerget in ToData)
                {
                    var TargetData = (object[])BoardTerget;
                    var nMasterPerson = CommonMotions.cnvInt(TargetData[0]);
                    var nApprovalAuthority = CommonMotions.cnvInt(TargetData[2]);
                    if (nMasterPerson == CommonMotions.LoginUserData.PersonCode && nApprovalAuthority == 1)
                    {   // 最終承認者であるか
                        bSureRec = true;
                        break;
                    }
                }

                StringBuilder sb = new StringBuilder();
                retData.MessageTitle = ConstructionName;
                var ApprovalName = ClsExcute.AppovalList[ApprovalCode];
                sb.AppendFormat("『{0}』 【{1}】",
                    retData.MessageTitle
                    , ApprovalName);

                // Approval codes 4 and 5 add the round number from OrderNo. Example: code 4 and
                // OrderNo 2 outside confirmation mode give a title of the form 『name』 【route name】
                // 2回目 工事案件承認申請の件.
                if (ApprovalCode == 4 || ApprovalCode == 5)
                {   // 工事項目検討、見積品取り込みなら
                    sb.AppendFormat(" {0}回目", OrderNo);
                }
                if (CommonMotions.OperationConfirmation())
                {
                    sb.Append(" 工事案件確認の件");
                }
                else
                {
                    sb.Append(" 工事案件承認申請の件");
                }
                retData.MessageTitle = sb.ToString();

                sb.Clear();
                sb.AppendFormat("　工事番号：{0}\r\n", ConstructionCode);
                sb.AppendFormat("　工事名称：{0}\r\n", ConstructionName);
                if (ApprovalCode == 4 || ApprovalCode == 5)
                {
                    if (CommonMotions.OperationConfirmation())
                    {
                        sb.AppendFormat("　確認受付：{0}回目\r\n", OrderNo);
                    }
                    else
                    {
                        sb.AppendFormat("　申請受付：{0}回目\r\n", OrderNo);
                    }
                }
                // Status 0 writes the petition request text; other statuses write the confirmation
                // text or the label from CommonDefine.ApprovalStatusString with full-width spaces
                // removed, and only status 2 adds a sentence on whether this was the final
                // approval.
                if (Status == 0)
                {
                    sb.AppendFormat("　『{0}』を申請します。\r\n", ApprovalName);
                    sb.Append("　承認申請関係者、内容を確認の上承認をお願いします。");
                }
                else
                {
                    if (CommonMotions.OperationConfirmation())
                    {
                        sb.AppendFormat("　『{0}』を確認します。\r\n", ApprovalName);
                    }
                    else
                    {                       
                        string sText = CommonDefine.ApprovalStatusString[Status];
                        sb.AppendFormat("　『{0}』の申請を{1}します。\r\n", ApprovalName, sText.Replace("　", ""));
                        if (Status == 2)
                        {
                            if (bSureRec)
                            {
                                sb.Append("　最終承認が下りました、");
                            }
                            else
                            {
                                sb.Append("　申請途上の承認ですが、");
                            }
                        }
                        sb.Append("連絡・指示コメント欄を確認・対応の上、行動してください。\r\n");
                        sb.Append("　よろしくお願いします。");
                    }
                }
                retData.MessageContent = sb.ToString();

                retData.LinkType = 3;                                   // 登録区分：連動１、参照２、申請３
                retData.LinkMessage = string.Format("工事番号：{0} 工事名称：{1}"
                                                ,ConstructionCode
                                                ,ConstructionName);    // 登録管理用メッセージ
                // LinkCode joins the three keys with colons: construction 1001, approval 4 and
                // order 2 give 1001:4:2.
                retData.LinkCode = string.Format("{0}:{1}:{2}", ConstructionCode, ApprovalCode, OrderNo);

                // メッセージの色背景色
                Color Color = CommonDefine.ApprovalBackStatusColor[Status];
                Color ForeColor = CommonDefine.ApprovalForeStatusColor[Status];
                retData.MessageColor = string.Format("0x{0:X2}{1:X2}{2:X2}",
                    ForeColor.R, ForeColor.G, ForeColor.B);
                retData.BackColor = string.Format("0x{0:X2}{1:X2}{2:X2}",
                    Color.R, Color.G, Color.B);

                retData.WritingDate = DateTime.Now;// 書込日付
                retData.PersonCode = CommonMotions.LoginUserData.PersonCode;     // 書込者（担当者ＣＤ）
                retData.ShareFlag = 1;                              // 共有フラグ
                retData.MessageFlag = 0;                            // メッセージフラグ

                // The post is inserted before its recipients; if this insert fails no recipient
                // rows are written and false is returned.
                if (!MessageBox.InsertAction(retData, true))
                {
                    return false;
                }

                var ToRec = new MessageBoardTerget();
                int nItem = 1;
                // Each recipient except the login user gets a target row, and SeqNum counts only
                // written rows, so skipping the sender leaves no gap. Example: list [5, 10, 20]
                // with login 20 writes 5 as SeqNum 1 and 10 as SeqNum 2. The same ToRec object is
                // refilled before each insert.
                foreach (var objRec in ToData)
                {
                    var Rec = (object[])objRec;
                    if (CommonMotions.cnvInt(Rec[0]) != CommonMotions.LoginUserData.PersonCode)
                    {   // 送信者はリストに含まない、申請者が送信者になってしまうことがある
                        ToRec.RecordNumber = retData.RecordNumber;
                        ToRec.BranchNumber = retData.BranchNumber;
                        ToRec.SeqNum = nItem++;
                        ToRec.ToCode = CommonMotions.cnvInt(Rec[0]);
                        ToRec.ToName = CommonMotions.cnvString(Rec[1]);
                        if (!MessageTerget.InsertAction(ToRec, true))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                MessageBox.close();
                MessageBox = null;
                MessageTerget.close();
                MessageTerget = null;
                MessageHistory.close();
                MessageHistory = null;
                DataKeys.close();
                DataKeys = null;
            }
        }

        /// <summary>
        /// 受信リストの追加
        /// </summary>
        private static bool SetReceiverList(object[] MsgObj, ref ArrayList ToData)
        {
            var processapproval = new IOProcessApproval();
            var memberAppTable = new IOMApproval();
            try
            {
                // 配列に渡されたパラメータをローカル変数に格納
                var ConstructionCode = CommonMotions.cnvInt(MsgObj[(int)MsgObjOrderConstr.ConstructionCode]);
                var ApprovalCode = CommonMotions.cnvInt(MsgObj[(int)MsgObjOrderConstr.ApprovalCode]);
                var OrderNo = CommonMotions.cnvInt(MsgObj[(int)MsgObjOrderConstr.OrderNo]);

                // 工事の承認経路から、申請部署を探し、承認経路の一覧を取得する
                int searchNo = GetFromConstrAndAppTheDep(ConstructionCode, ApprovalCode, OrderNo);

                var sb = new StringBuilder();
                sb.Append("SELECT");
                sb.Append(" A.ApprovalPerson");
                sb.Append(", B.PersonName");
                sb.Append(", A.ApprovalAuthority");
                sb.Append(" FROM ApprovalMaster As A");
                sb.Append("      Inner Join personinchargemaster As B On B.PersonCode = A.ApprovalPerson");
                sb.AppendFormat(" Where A.ApprovalCode = {0}", ApprovalCode);
                sb.AppendFormat(" And A.DepartmentCode = {0}", searchNo);
                // Route members of that department in ascending DisplayOrder; the inner join drops
                // members missing from the person master.
                sb.Append(" Order By A.DISPLAYORDER");

                var MasterRec = new ArrayList();
                if (!memberAppTable.ExecuteReader(sb.ToString(), ref MasterRec))
                {
                    return false;
                }

                foreach (var objRec in MasterRec)
                {
                    var arrayObjRec = (object[])objRec;
                    var nMasterPerson = CommonMotions.cnvInt(arrayObjRec[0]);
                    var strMasterPerson = CommonMotions.cnvString(arrayObjRec[1]);
                    var nApprovalAuthority = CommonMotions.cnvInt(arrayObjRec[2]);
                    // Each entry is an object[3] of person code, name and ApprovalAuthority, the
                    // layout ConstrMessageBoardEntry reads.
                    ToData.Add(new object[3] { nMasterPerson, strMasterPerson, nApprovalAuthority });
                }

                // 送信者を追加する
                sb.Clear();
                sb.Append("SELECT A.PersonCode, B.PersonName FROM processapproval As A");
                sb.Append("      Inner Join personinchargemaster As B On B.PersonCode = A.PersonCode");
                sb.AppendFormat(" Where A.ConstructionCode = {0}", ConstructionCode);
                sb.AppendFormat(" And A.ApprovalCode = {0}", ApprovalCode);
                sb.AppendFormat(" And A.OrderNo = {0}", OrderNo);
                sb.Append("       And A.SeqNo = 1");

                var dataresult = new ArrayList();
                if (!processapproval.ExecuteReader(sb.ToString(), ref dataresult))
                {
                    return false;
                }
                // No primary row: the list holds only the route members.
                if (dataresult.Count < 1)
                {
                    return true;
                }
                var Obj = (object[])dataresult[0];
                // The applicant from the primary row is added unless they are the login user or
                // already in the route.
                int SendPersonCode = CommonMotions.cnvInt(Obj[0]);
                // 送信者がログイン者と一緒の場合は無視
                if (SendPersonCode == CommonMotions.LoginUserData.PersonCode)
                {
                    return true;
                }
                bool bNew = true;
                // 送信者が送信リスト内か
                foreach (var objRec in ToData)
                {
                    var arrayObjRec = (object[])objRec;
                    if (CommonMotions.cnvInt(arrayObjRec[0]) == SendPersonCode)
                    {   // 一致
                        bNew = false;
                        break;
                    }
                }
                // A newly added applicant goes to the front with authority 0, so the
                // final-approver check in ConstrMessageBoardEntry never matches them. Example:
                // route [10, 20] with applicant 5 becomes [5, 10, 20].
                if (bNew)
                {   // 新規に追加
                    string sPersonName = CommonMotions.cnvString(Obj[1]);
                    ToData.Insert(0, new object[3] { SendPersonCode, sPersonName, 0 });
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                processapproval.close();
                processapproval = null;
                memberAppTable.close();
                memberAppTable = null;
            }
        }
        #endregion
    }
}
