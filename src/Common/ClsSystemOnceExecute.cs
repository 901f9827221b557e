/*
 * Runs a once-per-day batch of database maintenance when the program starts, gated by a stored
 * last-run date so that a second start on the same day does nothing. FirstExecute calls the steps
 * in a fixed order and stops at the first one that reports failure. The steps cover run-date
 * bookkeeping, monthly closing periods, business and construction year rollover, message-board
 * notices for material returns and project schedule dates, moving stale estimates to non-order
 * status, salary and retiree updates, department moves, ledger payment recalculation, paid leave
 * grants and the consumption tax rate. The constructor loads the term settings that the schedule
 * check reads, and m_lastsessionDate carries the previous run date from ExecuteCheck to the later
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using System.Collections;
using static ProcessManagement.Common.CommonDefine;
using ProcessManagement.DB;
using System.Data;

namespace ProcessManagement.Common
{


    /************************************************************************************/
    /* 【共通定義】 : '秘書'用システム起動後初回処理                                    */
    /************************************************************************************/

    public class ClsSystemOnceExecute
    {
        /// <summary>
        /// The catch blocks below log through this logger instead of rethrowing, so an exception
        /// inside a step does not propagate to FirstExecute and reaches it only as a false return
        /// value.
        /// </summary>
        static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Stays true unless the constructor cannot load the term settings; SubmittedDateCheck
        /// returns false while it is false, which makes FirstExecute stop at that step and restore
        /// the previous run date.
        /// </summary>
        private bool m_bExecuteFlg = true;
        /// <summary>
        /// Days after the estimate submission date before ChangeNonOrdersData moves a project to
        /// non-order status; the same value is formatted into s_NonOrderComment, so the note
        /// written to the project matches the rule.
        /// </summary>
        private const int s_NonOrderDay = 93;
        /// <summary>
        /// Format string whose {0} receives s_NonOrderDay; the result is appended to, or becomes,
        /// the order decision comment detail of each project that ChangeNonOrdersData moves.
        /// </summary>
        private const string s_NonOrderComment = "受注できずに見積提出日より{0}日を過ぎましたので非受注とします。";

        // 資材返却チェック（キー：チェック区分、値：返却予定日からの日数）
        private static readonly KeyValuePair<int, int>[] MaterualStatusCheckList =
        {
            new KeyValuePair<int, int>(TermMaster.def_ImmediatelyPriorNotice, 0),
            new KeyValuePair<int, int>(TermMaster.def_TransgressionRepetitionNotice, 1),
        };

        // 資材返却チェックの通知（件名、本文、背景色、文字色）
        private static readonly string[,] MaterualLimitItem =
        {
            { "資材返却日", "本日が資材の返却予定日です。", "0xFFFFC0", "0x000000" },
            { "資材返却期限超過", "資材の返却予定日を過ぎています。返却してください。", "0xFFC0C0", "0xFF0000" },
        };

        /// <summary>
        /// Distinct (ConstructionStatusFlg, FieldNo, CheckSchdule) rows read by GetTermList, each
        /// an object[] in that column order; ConstructionStatusCheck walks these groups and looks
        /// up the matching TermMaster rows in m_TermMstList.
        /// </summary>
        private ArrayList m_TermCodeArray;
        /// <summary>
        /// All TermMaster rows, ordered by status, field, schedule and descending TermDays; filled
        /// once by the constructor and only read afterwards.
        /// </summary>
        private List<TermMaster> m_TermMstList;
        /// <summary>
        /// Previous run date, set by ExecuteCheck and MinValue until then; later steps use it as
        /// the first day to cover, and the finally block in FirstExecute writes it back when a
        /// tracked step fails.
        /// </summary>
        private DateTime m_lastsessionDate = DateTime.MinValue;

        // constructor
        public ClsSystemOnceExecute()
        {
            // Both collections must exist before GetTermList runs, because it fills them through
            // ref arguments.
            m_TermCodeArray = new ArrayList();
            m_TermMstList = new List<TermMaster>();
            // If either term query fails or returns nothing, the object can still be used, but the
            // flag makes SubmittedDateCheck fail, so the steps from SubmittedDateCheck onward do
            // not run.
            if (!GetTermList())
            {
                m_bExecuteFlg = false;
            }
        }

        // チェック処理
        public void FirstExecute()
        {
            // Tracks only the results assigned into it. When any of those steps returns false, the
            // finally block rewrites the stored run date to the previous one, so the next start
            // repeats the day. Steps tested without assigning bRet end the run but leave today's
            // date stored.
            bool bRet = true;

            try
            {
                // Stops before any work when the stored run date is already today or when the run
                // record cannot be read or created; it also hands back the previous run date
                // through the ref argument.
                if (!ExecuteCheck(ref m_lastsessionDate))
                {
                    return;
                }
                // Stores the current time as the run date before the work starts; if a later
                // tracked step fails, the finally block puts m_lastsessionDate back.
                if (!(bRet = UpDateTargetDate(DateTime.Now)))
                {
                    return;
                }

                // The boolean result is ignored, so a failure to build closing periods does not
                // stop the run. It has to come before UpDateSystemMaster, because its
                // business-year branch compares yesterday with BusinessCompDate as stored before
                // UpDateSystemMaster moves that date forward a year.
                CreateClosingDateofMonth();

                if (!UpDateSystemMaster())
                {
                    return;
                }
                // A false result from the material notices rolls back all of them and restores the
                // previous run date.
                if (!(bRet = MaterialLimitCheck(m_lastsessionDate)))
                {
                    return;
                }
                // Also returns false when the term settings failed to load, so in that case the
                // run stops here and the stored date is restored.
                if (!(bRet = SubmittedDateCheck(m_lastsessionDate)))
                {
                    return;
                }
                if (!(bRet = ChangeNonOrdersData()))
                {
                    return;
                }
                if (!(bRet = SetNewPayrollCheck()))
                {
                    return;
                }
                if (!SetRetireeFlg())
                {
                    return;
                }
                if (!MoveDepartment())
                {
                    return;
                }
                // Read failures inside CalculateDaysSalary count as success, so only an exception
                // there returns false here.
                if (!(bRet = CalculateDaysSalary(m_lastsessionDate)))
                {
                    return;
                }
                if (!SetPaidHoliday())
                {
                    return;
                }
                if (!SetConsumptionTax())
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                // The catch is reached only when bRet is still true, because every false
                // assignment returns at once; an exception caught here therefore keeps the date
                // stored at the start of the run.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                if (!bRet)
                {
                    // Writes back the date read by ExecuteCheck. For a first run that date is
                    // yesterday, so the next start runs again.
                    UpDateTargetDate(m_lastsessionDate);
                }
            }

        }


        // 実行チェック
        private bool ExecuteCheck(ref DateTime lastsessionDate)
        {
            IOSystemExecute ioSysExe = new IOSystemExecute();
            try
            {
                // Finds the ExePrimaryCode key whose label is "初回起動日付"; First throws when no entry
                // has that label, which is caught below and makes the method return false.
                int nKeyVal = CommonDefine.ExePrimaryCode.First(x => x.Value.Equals("初回起動日付")).Key;

                string sPriKey = ioSysExe.CreatePrimarykeyString(nKeyVal);

                SystemExecute rec = new SystemExecute();
                // When no run record exists yet, one is created with the current time. The local
                // copy is then set to yesterday, so the date comparison below lets this first
                // start proceed and the steps treat yesterday as the previous run.
                if (!ioSysExe.SelectAction(sPriKey, ref rec, true))
                {
                    rec.PrimaryCode = nKeyVal;
                    rec.TargetDate = DateTime.Now;
                    if (!ioSysExe.InsertAction(rec, true))
                    {
                        return false;
                    }
                    rec.TargetDate = DateTime.Now.AddDays(-1);
                }

                // Assigned before the same-day test, so the caller receives the stored date even
                // when the method returns false.
                lastsessionDate = rec.TargetDate;   // 最終起動日付をセット

                // Compares by calendar day only: a record stamped at 23:59 yesterday lets a start
                // at 00:01 run, while one stamped earlier today stops it.
                if (DateTime.Today == rec.TargetDate.Date)
                {
                    return false;
                }

                return true;
            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Exp.Message);
            }
            finally
            {
                ioSysExe.close();
                ioSysExe = null;
            }

            // Reached only after an exception.
            return false;

        }

        // 実行日付更新
        private bool UpDateTargetDate(DateTime TargetDate)
        {
            IOSystemExecute ioSysExe = new IOSystemExecute();
            try
            {
                // Same row that ExecuteCheck reads; only its TargetDate column is written, with
                // the full DateTime including the time of day.
                int nKeyVal = CommonDefine.ExePrimaryCode.First(x => x.Value.Equals("初回起動日付")).Key;
                // （1：TargetDate：対象日付）
                if (!ioSysExe.UpdateFeild(nKeyVal, (int)IOSystemExecute.TableColumn.TargetDate, TargetDate, true))
                {
                    return false;
                }


                return true;
            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Exp.Message);
            }
            finally
            {
                ioSysExe.close();
                ioSysExe = null;
            }

            return false;
        }


        // 工期設定リスト取得
        private bool GetTermList()
        {
            IOMTerm       ioMter = new IOMTerm();
            try
            {
                StringBuilder sbSQL  = new StringBuilder();

                // SelectAction receives only an ORDER BY clause with no filter, so it reads every
                // TermMaster row; ConstructionStatusCheck re-applies the descending TermDays order
                // within each group.
                sbSQL.Append(" Order By");
                sbSQL.Append(" ConstructionStatusFlg ASC");
                sbSQL.Append(", FieldNo ASC");
                sbSQL.Append(", CheckSchdule DESC");
                sbSQL.Append(", TermDays DESC");

                if (!ioMter.SelectAction(sbSQL.ToString(), ref m_TermMstList, true))
                {
                    return false;   //工期設定マスタテーブル読取処理失敗!
                }

                // An empty table counts as failure, which leaves m_bExecuteFlg false.
                if (m_TermMstList.Count == 0)
                {
                    return false;   //工期設定マスタテーブル記録無し
                }

                sbSQL.Clear();
                // A full statement, unlike the clause above: one row per distinct status, field
                // and schedule combination, read as object[] into m_TermCodeArray in that column
                // order, which ConstructionStatusCheck indexes as 0, 1 and 2.
                sbSQL.Append("Select");
                sbSQL.Append(" ConstructionStatusFlg");
                sbSQL.Append(", FieldNo");
                sbSQL.Append(", CheckSchdule");
                sbSQL.Append(" From");
                sbSQL.Append(" TermMaster");
                sbSQL.Append(" Group by");
                sbSQL.Append(" ConstructionStatusFlg");
                sbSQL.Append(", FieldNo");
                sbSQL.Append(", CheckSchdule");

                if (!ioMter.ExecuteReader(sbSQL.ToString(), ref m_TermCodeArray, true))
                {
                    return false;   //工期設定マスタテーブル読取処理失敗!
                }

                if (m_TermCodeArray.Count == 0)
                {
                    return false;   //工期設定マスタテーブル記録無し
                }

                return true;
            }
            catch(Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Exp.Message);
            }
            finally
            {
                ioMter.close();
                ioMter = null;
            }
            return false;

        }

        /// <summary>
        /// Picks the notice to send for one material record by comparing its repay plan date with
        /// today's date. On success the ref argument is replaced by a new TermMaster, so whatever
        /// the caller passed in is discarded.
        /// </summary>
        public void MaterualStatusCheck(MaterialRecordInfo checkRec, ref TermMaster TermRec)
        {

            try
            {
                //現在のシステム日付を取得
                DateTime dtNow = DateTime.Now;
                DateTime dtRepayPlanDate = checkRec.RepayPlanDate;

                TermMaster wrkRec = new TermMaster();

                // Due today: the first entry of both static tables, CheckSchdule 1 and TermDays 0.
                if (dtRepayPlanDate.Date == dtNow.Date)
                {
                    wrkRec.CheckSchdule = 1;
                    wrkRec.TermDays = MaterualStatusCheckList[0].Value;
                    wrkRec.SendTitle = MaterualLimitItem[0, 0];
                    wrkRec.SendMessage = MaterualLimitItem[0, 1];
                    wrkRec.BackColor = MaterualLimitItem[0, 2];
                    wrkRec.ForeColor = MaterualLimitItem[0, 3];
                }
                else if (dtRepayPlanDate.AddDays(1).Date <= dtNow.Date)
                {
                    wrkRec.CheckSchdule = 3;
                    wrkRec.TermDays = MaterualStatusCheckList[1].Value;
                    wrkRec.SendTitle = MaterualLimitItem[1, 0];
                    wrkRec.SendMessage = MaterualLimitItem[1, 1];
                    wrkRec.BackColor = MaterualLimitItem[1, 2];
                    wrkRec.ForeColor = MaterualLimitItem[1, 3];
                }

                // A repay plan date after today matches neither branch and yields a TermMaster
                // with only default values; the material query only selects repay plan dates up to
                // today.
                TermRec = wrkRec;

                return;
            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}", Exp.Message);
            }


        }

        // メッセージ情報作成
        private bool MakeSecretaryMassageData(IOMessageBoardData mbdDB, IOMessageBoardTerget mbtDB, IOMessageBrowsingHistory mbhDB, IORecordKey RecDB,
                                              IOConstructionBaseInfoDetail cbiDB,  MaterialRecordInfo wrkRec, TermMaster CheckRec, DateTime CriteriaDate)
        {
            try
            {
                // Reads the construction name detail row and the name of the person given by the
                // material record's PersonCode; both codes are formatted straight into the SQL
                // text.
                String sQuery = "SELECT A.DETAILSTRING, C.PERSONCODE CCODE, C.PERSONNAME CNAME";
                sQuery += " FROM ConstructionBaseInfo P";
                sQuery += string.Format(" LEFT JOIN PERSONINCHARGEMASTER C ON C.PERSONCODE = {0}", wrkRec.PersonCode);
                sQuery += string.Format(", CONSTRUCTIONBASEINFODETAIL A");
                sQuery += string.Format(" WHERE P.CONSTRUCTIONCODE = {0}", wrkRec.ConstructionCode);
                sQuery += string.Format(" AND A.CONSTRUCTIONCODE = P.CONSTRUCTIONCODE AND A.DETAILNO = {0}", (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName);

                ArrayList arraylist = new ArrayList();
                // Runs through the detail accessor the caller passed in; a read failure returns
                // false, and MaterialLimitCheck then rolls back every notice of this run.
                if (!cbiDB.ExecuteReader(sQuery, ref arraylist, true))
                {
                    return false;
                }

                string sKouzi = string.Empty;
                string strDesignCode = string.Empty;

                Int32 sirokanCode = 0;
                string sirokanName = string.Empty;

                // Only the first row is used; with no rows the construction name stays empty and
                // the recipient code stays 0.
                foreach (object[] member in arraylist)
                {
                    sKouzi = CommonMotions.cnvString(member[0]);

                    sirokanCode = CommonMotions.cnvInt(member[1]);
                    sirokanName = CommonMotions.cnvString(member[2]);
                    break;
                }

                MessageBoardData MBrec = new MessageBoardData();
                List<MessageBoardTerget> MBTrec = new List<MessageBoardTerget>();

                MBrec.FromCode = CommonDefine.s_MsgBoardSystemCode;
                MBrec.FromName = string.Format(CommonDefine.s_MsgBoardSystemNameFormat, "秘書");
                MBrec.MessageTitle = CheckRec.SendTitle;
                // LinkType 2 marks material notices, while MakeMassageData uses 1 for schedule
                // notices with the same link text.
                MBrec.LinkType = 2;
                // The construction code is rendered by cnvStringCodeFromInt with "-" and 8, and
                // the same string becomes the link code.
                MBrec.LinkMessage = string.Format("工事番号：{0} 工事名称：{1}", CommonMotions.cnvStringCodeFromInt(wrkRec.ConstructionCode, "-", 8), sKouzi);
                MBrec.LinkCode = string.Format("{0}", CommonMotions.cnvStringCodeFromInt(wrkRec.ConstructionCode, "-", 8));
                MBrec.MessageContent = CheckRec.SendMessage;
                // Keeps the day of CriteriaDate but takes the time of day from now, so notices
                // written for an earlier day carry that day's date.
                MBrec.WritingDate = CriteriaDate.Date + DateTime.Now.TimeOfDay;
                MBrec.PersonCode = CommonDefine.s_MsgBoardSystemCode;
                MBrec.ShareFlag = (int)MessageBoardData.Share.NotShared;
                MBrec.BackColor = CheckRec.BackColor;
                MBrec.MessageColor = CheckRec.ForeColor;

                MessageBoardTerget MBTecrec = new MessageBoardTerget();
                // One recipient only: the person from the material record.
                MBTecrec.ToCode = sirokanCode;
                MBTecrec.ToName = sirokanName;

                MBTrec.Add(MBTecrec);
                MBrec.MessageFlag = (int)MessageBoardData.MessageFlgDef.Secretary;

                // Writes through the four accessors handed in, so the message and its target rows
                // share the caller's commit or rollback.
                if (!ClsMessageBoradAccess.CreateMessage(mbdDB, mbtDB, mbhDB, RecDB, MBrec, MBTrec))
                {
                    return false;
                }

                return true;
            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}", Exp.Message);
                return false;
            }
        }

        // 資材チェック設定
        public bool MaterialLimitCheck(DateTime StartDate)
        {

            IOConstructionBaseInfo cbiDB = new IOConstructionBaseInfo();
            IOConstructionBaseInfoDetail cbiDetailDB = new IOConstructionBaseInfoDetail();
            IOMessageBoardData mbdDB = new IOMessageBoardData();
            IOMessageBoardTerget mbtDB = new IOMessageBoardTerget();
            IOMessageBrowsingHistory mbhDB = new IOMessageBrowsingHistory();
            IORecordKey recKeyDB = new IORecordKey();

            System.Text.StringBuilder sbSQL = new System.Text.StringBuilder();

            try
            {
                // 借りている各ＤＢオブジェクトのデータベースアクセスをコネクションする
                cbiDB.connect();
                cbiDB.beginTran();
                cbiDetailDB.connect();
                cbiDetailDB.beginTran();
                mbdDB.connect();
                mbdDB.beginTran();
                mbtDB.connect();
                mbtDB.beginTran();
                mbhDB.connect();
                mbhDB.beginTran();
                recKeyDB.connect();
                recKeyDB.beginTran();

                bool bRet = true;

                // Appends to the empty builder created above; CreateGetMaterialDataSQL never
                // clears it.
                CreateGetMaterialDataSQL(ref sbSQL);

                // This accessor is not connected here and gets no transaction; it is used only to
                // run the read and to map rows.
                IOMaterialRecordInfo ioMatRec = new IOMaterialRecordInfo();
                ArrayList array = new ArrayList();
                List<MaterialRecordInfo> records = new List<MaterialRecordInfo>();

                // When the read fails, the method skips both commit and rollback and returns true
                // at the end, so FirstExecute carries on.
                if (ioMatRec.ExecuteReader(sbSQL.ToString(), ref array, true))
                {
                    foreach (object[] objRec in array)
                    {
                        MaterialRecordInfo wrkRec = new MaterialRecordInfo();
                        ioMatRec.Reader2Struct(objRec, ref wrkRec);

                        TermMaster CheckRec = new TermMaster();
                        // Each row gets a fresh TermMaster from MaterualStatusCheck, whose title,
                        // text and colours become the notice.
                        MaterualStatusCheck(wrkRec, ref CheckRec);

                        // StartDate is passed as the notice date, so all material notices of a run
                        // are dated on the previous run's day, with the current time of day.
                        if (!MakeSecretaryMassageData(mbdDB, mbtDB, mbhDB, recKeyDB, cbiDetailDB, wrkRec, CheckRec, StartDate))
                        {
                            bRet = false;
                            break;
                        }
                    }
                    if (bRet)
                    {
                        // Commits in the same order in which the transactions were opened.
                        cbiDB.commit();
                        cbiDetailDB.commit();
                        mbdDB.commit();
                        mbtDB.commit();
                        mbhDB.commit();
                        recKeyDB.commit();
                    }
                    else
                    {
                        cbiDB.rollback();
                        cbiDetailDB.rollback();
                        mbdDB.rollback();
                        mbtDB.rollback();
                        mbhDB.rollback();
                        recKeyDB.rollback();
                    }

                    // Returns the loop result, which is also true when the read returned no rows.
                    return bRet;
                }

                return true;

            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}", Exp.Message);
                return false;
            }
            finally
            {
                cbiDB.close();
                cbiDB = null;
                cbiDetailDB.close();
                cbiDetailDB = null;
                mbdDB.close();
                mbdDB = null;
                mbtDB.close();
                mbtDB = null;
                mbhDB.close();
                mbhDB = null;
                recKeyDB.close();
                recKeyDB = null;
            }
        }

        // 資材データ取得　クエリ作成
        private void CreateGetMaterialDataSQL(ref System.Text.StringBuilder strSQL)
        {
            // Builds the query for material records whose return is due today or earlier, with one
            // row per construction code and person code pair.
            try
            {
                // MaterialLimitCheck hands each row to Reader2Struct as an object[] in this column
                // order, so reordering these columns changes what that mapping receives.
                strSQL.Append("SELECT");
                strSQL.Append(" t1.MaterialItemCode");
                strSQL.Append(", t1.ProcessDate");
                strSQL.Append(", t1.SeqNo");
                strSQL.Append(", t1.RecKind");
                strSQL.Append(", t1.ConstructionCode");
                strSQL.Append(", t1.PersonCode");
                strSQL.Append(", t1.MaterialCount");
                // MAX gives the latest repay plan date within each construction and person group.
                strSQL.Append(", MAX(t1.REPAYPLANDATE) AS RepayPlanDate");
                strSQL.Append(", t1.CommentText");
                strSQL.Append(", t1.EntryDate");
                strSQL.Append(", t1.UpdateDate");

                strSQL.Append(" FROM");
                strSQL.Append(" MATERIALRECORDINFO AS t1");

                //資材情報(t2)と結果明細(t1)を工事番号、資材項目番号、
                //資材情報.処理日付(日付型)=明細.登録日(日時型)で任意結合
                //※「DATE」関数で上記の両者の日付型を抽出して比較、同一日付の場合のみ資材明細を取得する
                //資材情報(t2)の完結フラグ=0の未完了の資材のみ取得する
                strSQL.Append(" INNER JOIN CONSTRUCTIONMATERIALINFO AS t2");
                strSQL.Append(" ON t1.CONSTRUCTIONCODE = t2.CONSTRUCTIONCODE");
                strSQL.Append(" AND t1.MATERIALITEMCODE = t2.MATERIALITEMCODE");
                strSQL.Append(" AND DATE(t1.ENTRYDATE) = DATE(t2.PROCESSDATE)");
                strSQL.Append(" AND t2.COMPLETEFLG = 0");

                strSQL.Append(" WHERE");
                // Rows without a positive construction code are dropped, so every notice links to
                // a project.
                strSQL.Append(" t1.CONSTRUCTIONCODE > 0");
                strSQL.Append(" AND t1.CONSTRUCTIONCODE IS NOT NULL");

                // 搬出入予定以上を抽出
                strSQL.Append(" AND t1.RECKIND = 0");
                // Compares with today's date, formatted by the database as year/month/day text.
                strSQL.Append(" AND t1.REPAYPLANDATE <= DATE_FORMAT(NOW(), '%Y/%m/%d')");

                strSQL.Append(" GROUP BY");
                strSQL.Append(" t1.CONSTRUCTIONCODE");
                strSQL.Append(", t1.PERSONCODE");

                strSQL.Append(" ORDER BY");
                strSQL.Append(" t1.CONSTRUCTIONCODE");
                strSQL.Append(", t1.REPAYPLANDATE");

            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}", Exp.Message);
            }
        }



        // 提出日チェック
        private bool SubmittedDateCheck(DateTime StartDate)
        {
            IOConstructionBaseInfo cbiDB = new IOConstructionBaseInfo();
            IOConstructionBaseInfoDetail cbiDetailDB = new IOConstructionBaseInfoDetail();
            IOMessageBoardData mbdDB = new IOMessageBoardData();
            IOMessageBoardTerget mbtDB = new IOMessageBoardTerget();
            IOMessageBrowsingHistory mbhDB = new IOMessageBrowsingHistory();
            IORecordKey recKeyDB = new IORecordKey();

            try
            {
                // Returns false without reading anything when the constructor could not load the
                // term settings.
                if (!m_bExecuteFlg)
                    return false;


                System.Text.StringBuilder sbSQL = new System.Text.StringBuilder();

                // Select * keeps the construction base info columns first, followed by the
                // PeriodAvoidance columns from the left join, which is why the loop below reads
                // those columns at offsets from nFLDCount.
                sbSQL.Append("Select * From constructionbaseinfo As Atbl");
                // 休止テーブルに存在しないもの
                sbSQL.Append(" Left Join PeriodAvoidance As Ctbl");
                sbSQL.Append(" On Ctbl.ConstructionCode = Atbl.ConstructionCode");
                sbSQL.Append(" And Ctbl.ConstructionStatusFlg = Atbl.ConstructionStatusFlg");
                // Only projects whose status has at least one TermMaster row are read.
                sbSQL.Append(" WHERE Atbl.CONSTRUCTIONSTATUSFLG IN (SELECT DISTINCT A1.CONSTRUCTIONSTATUSFLG FROM TERMMASTER A1)");
                // Projects with a PeriodAvoidance row for their current code and status are left
                // out entirely.
                sbSQL.Append(" AND NOT EXISTS (SELECT * From PeriodAvoidance As Btbl");
                sbSQL.Append("                 Where Btbl.ConstructionCode = Atbl.ConstructionCode");
                sbSQL.Append("                 And Btbl.ConstructionStatusFlg = Atbl.ConstructionStatusFlg)");

                sbSQL.Append(" ORDER BY Atbl.CONSTRUCTIONSTATUSFLG ASC, Atbl.CONSTRUCTIONCODE ASC");

                ArrayList array = new ArrayList();
                // A failed read counts as success, so the run goes on without schedule notices.
                if (!cbiDB.ExecuteReader(sbSQL.ToString(), ref array, true))
                {
                    return true;
                }
                else
                {
                    // Only calendar days are counted. For example, a last session at 08:00 two days
                    // ago and now 07:00 gives 2, so yesterday and today are checked.
                    TimeSpan dtSpan = DateTime.Today - StartDate.Date;
                    int nCnt = dtSpan.Days;
                    // A gap of more than 10 days is cut to one day: with a previous run 15 days
                    // ago, nCnt becomes 1 and StartDate becomes yesterday, so only today is
                    // checked.
                    if (nCnt > 10)
                    {
                        nCnt = 1;
                        StartDate = DateTime.Now.AddDays(-1);
                    }

                    cbiDB.connect();
                    cbiDB.beginTran();
                    cbiDetailDB.connect();
                    cbiDetailDB.beginTran();

                    mbdDB.connect();
                    mbdDB.beginTran();
                    mbtDB.connect();
                    mbtDB.beginTran();
                    mbhDB.connect();
                    mbhDB.beginTran();
                    recKeyDB.connect();
                    recKeyDB.beginTran();

                    bool bRet = true;
                    ConstructionBaseInfo wrkRec = new ConstructionBaseInfo();
                    PeriodAvoidance AvoidanceRec = new PeriodAvoidance();
                    // Offset of the first joined PeriodAvoidance column in each row: the number of
                    // IOConstructionBaseInfo.TableColumn names plus one.
                    int nFLDCount = Enum.GetNames(typeof(IOConstructionBaseInfo.TableColumn)).Length + 1;

                    // Days run oldest first. CriteriaDate is StartDate plus 1 to nCnt days, so
                    // with a gap of nCnt days the last pass falls on today.
                    for (int nLoopCnt = 0; nLoopCnt < nCnt; nLoopCnt++)
                    {
                        DateTime CriteriaDate = StartDate.AddDays(nLoopCnt + 1);

                        // The same query result is reused for every day, and wrkRec and
                        // AvoidanceRec are overwritten for each row rather than recreated.
                        foreach (object[] member in array)
                        {
                            cbiDB.Reader2Struct(member, ref wrkRec);

                            AvoidanceRec.ConstructionCode = CommonMotions.cnvInt(member[nFLDCount + 0]);
                            AvoidanceRec.ConstructionStatusFlg = CommonMotions.cnvInt(member[nFLDCount + 1]);
                            AvoidanceRec.FieldNo = CommonMotions.cnvInt(member[nFLDCount + 1]);

                            // A new list for each project and day, so matches never carry over.
                            List<TermMaster> TermRec = new List<TermMaster>();

                            // 見積日特別チェック
                            if (wrkRec.TyingFlg == (int)ConstructionBaseInfo.TyingFlgDef.Tying &&
                                SubmittedDateCheckApproval3(cbiDB, wrkRec.ConstructionCode))
                            {
                                continue;
                            }

                            // 案件結合にしているプロジェクトは対象外とする
                            if (wrkRec.JoinFlg == (int)ConstructionBaseInfo.JoinFlgDef.JoinChildren ||
                                wrkRec.JoinFlg == (int)ConstructionBaseInfo.JoinFlgDef.JoinParent)
                            {
                                continue;
                            }

                            // False from ConstructionStatusCheck means at least one term row
                            // fired, or that it caught an exception; each row it collected becomes
                            // its own notice dated CriteriaDate.
                            if (!ConstructionStatusCheck(wrkRec, AvoidanceRec, CriteriaDate, ref TermRec))
                            {
                                foreach (TermMaster CheckRec in TermRec)
                                {
                                    if (!MakeMassageData(mbdDB, mbtDB, mbhDB, recKeyDB, cbiDetailDB, wrkRec, CheckRec, CriteriaDate))
                                    {
                                        bRet = false;
                                        break;
                                    }
                                }
                                // A failed message ends the project loop here and the day loop
                                // just below.
                                if (!bRet)
                                {
                                    break;
                                }
                            }
                        }
                        if (!bRet)
                        {
                            break;

                        }


                    }
                    // On failure, every accessor is rolled back before the method returns.
                    if (!bRet)
                    {
                        cbiDB.rollback();
                        cbiDetailDB.rollback();
                        mbdDB.rollback();
                        mbtDB.rollback();
                        mbhDB.rollback();
                        recKeyDB.rollback();
                    }

                    return bRet;

                }

            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}", Exp.Message);
                return false;
            }
            finally
            {
                cbiDB.commit();
                cbiDetailDB.commit();
                mbdDB.commit();
                mbtDB.commit();
                mbhDB.commit();
                recKeyDB.commit();

                cbiDB.close();
                cbiDB = null;
                cbiDetailDB.close();
                cbiDetailDB = null;
                mbdDB.close();
                mbdDB = null;
                mbtDB.close();
                mbtDB = null;
                mbhDB.close();
                mbhDB = null;
                recKeyDB.close();
                recKeyDB = null;

            }

        }

        // 見積依頼提出日が前日の場合はYes, それ以外はNoを返す
        private bool SubmittedDateCheckApproval3(IOConstructionBaseInfo cbiDB, int nConstrCode)
        {
            try
            {
                StringBuilder sQuery = new StringBuilder();
                sQuery.Append("Select");
                sQuery.Append(" B1.ConstructionCode");
                sQuery.Append(", B1.ApprovalCode");
                sQuery.Append(" From");
                sQuery.Append(" processapproval As B1");
                sQuery.Append(" Where");
                sQuery.AppendFormat(" B1.ConstructionCode = {0}", nConstrCode);
                sQuery.Append(" And B1.ApprovalCode = 3");
                sQuery.Append(" And B1.SeqNo = 1");           // 通常の承認ではないものは対象外とする
                sQuery.AppendFormat(" And B1.ApprovalStatus = {0}", (int)ProcessApproval.enmStatus.Query_Request);

                ArrayList arrayList = new ArrayList();
                if (!cbiDB.ExecuteReader(sQuery.ToString(), ref arrayList, false))
                {
                    //見積依頼履歴テーブル読取処理失敗!
                    return false;
                }
                else if (arrayList.Count > 0)
                {
                    // 特別対象有り
                    return true;
                }

                return false;

            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}", Exp.Message);
                return false;
            }
        }

        // チェックのために条件に見合う工期設定を配列に充てる
        public bool ConstructionStatusCheck(ConstructionBaseInfo checkRec, PeriodAvoidance AvoidanceRec, DateTime CriteriaDate, ref List<TermMaster> TermRec)
        {
            try
            {
                bool bRet = true;
                int nStatusFlg = -1;
                int nFieldNo = -1;
                int nCheckSchdule = -1;
                bool bChkDateFlg = false;

                foreach (object[] member in m_TermCodeArray)
                {
                    nStatusFlg = CommonMotions.cnvInt(member[0]);
                    nFieldNo = CommonMotions.cnvInt(member[1]);
                    nCheckSchdule = CommonMotions.cnvInt(member[2]);

                    // Only groups for the project's current status count.
                    if (nStatusFlg == checkRec.ConstructionStatusFlg)
                    {
                        // Re-sorts the group by descending TermDays, so the first row that fires
                        // is the one with the largest day count. For a repeated overdue group with
                        // 7 and 3 days, a date 5 days past fires the 3-day row, and a date 10 days
                        // past fires the 7-day row.
                        List<TermMaster> Recs = (m_TermMstList.Cast<TermMaster>().Where(x => x.ConstructionStatusFlg == nStatusFlg && x.FieldNo == nFieldNo && x.CheckSchdule == nCheckSchdule)).OrderByDescending(x => x.TermDays).ToArray<TermMaster>().ToList();

                        foreach (TermMaster Rec in Recs)
                        {
                            // Rows for the field held in the avoidance record are skipped.
                            if (Rec.FieldNo == AvoidanceRec.FieldNo)
                            {
                                continue;
                            }

                            // 日付よりフィールドで条件分岐
                            DateTime dateValue = DateTime.MinValue;
                            // A FieldNo without a case leaves dateValue at MinValue, and the row
                            // is then ignored below.
                            switch (Rec.FieldNo)
                            {
                                // 見積依頼日
                                case TermMaster.def_RequestedDate:
                                    dateValue = checkRec.RequestedDate;
                                    break;

                                // 見積書締切日
                                case TermMaster.def_EstimatesSubmitDeadline:
                                    dateValue = checkRec.EstimatesSubmitDeadline;
                                    break;

                                // 見積書提出日
                                case TermMaster.def_EstimatesSubmittedDate:
                                    dateValue = checkRec.EstimatesSubmittedDate;
                                    break;

                                // 発注日
                                case TermMaster.def_OrderDate:
                                    dateValue = checkRec.OrderDate;
                                    break;

                                // 工事着工期日
                                case TermMaster.def_OrderStartingDate:
                                    dateValue = checkRec.OrderStartingDate;
                                    break;

                                // 工事完了期日
                                case TermMaster.def_OrderCompletionDate:
                                    dateValue = checkRec.OrderCompletionDate;
                                    break;

                                // 準備工事着工日
                                case TermMaster.def_PreparationStartDate:
                                    dateValue = checkRec.PreparationStartDate;
                                    break;

                                // 工事着工日
                                case TermMaster.def_ConstructionStartingDate:
                                    dateValue = checkRec.ConstructionStartingDate;
                                    break;

                                // 工事完了日
                                case TermMaster.def_ConstructionCompletionDate:
                                    dateValue = checkRec.ConstructionCompletionDate;
                                    break;

                                // 工事引継日
                                case TermMaster.def_TransferConstructionDate:
                                    dateValue = checkRec.TransferConstructionDate;
                                    break;

                                // 見積書有効日
                                case TermMaster.def_EstimatesExpirationDate:
                                    dateValue = checkRec.EstimatesExpirationDate;
                                    break;

                                // 施工工期（着工日）
                                case TermMaster.def_ConstructionPeriodStart:
                                    dateValue = checkRec.ConstructionPeriodStart;
                                    break;

                                // 施工工期（竣工日）
                                case TermMaster.def_ConstructionPeriodEnd:
                                    // The second construction period end takes precedence when it
                                    // is set.
                                    dateValue = checkRec.ConstructionPeriodEnd;
                                    if (checkRec.ConstructionPeriodEnd2 != DateTime.MinValue)
                                    {
                                        dateValue = checkRec.ConstructionPeriodEnd2;
                                    }
                                        break;

                                // 請求処理日From
                                case TermMaster.def_BillingStartDate:
                                    dateValue = checkRec.BillingStartDate;
                                    break;

                                // 請求処理日To
                                case TermMaster.def_BillingDate:
                                    dateValue = checkRec.BillingDate;
                                    // Once the ledger completion date is set, the billing date is
                                    // treated as empty, so no billing notice fires.
                                    if (checkRec.LedgerComplateDate != DateTime.MinValue)
                                    {
                                        dateValue = DateTime.MinValue.Date;
                                    }
                                    break;

                            }

                            // MinValue means the project has no date for this field, so the row
                            // cannot fire.
                            if (dateValue.Date != DateTime.MinValue.Date)
                            {
                                // 基準日によって条件分岐
                                bChkDateFlg = false;
                                switch (Rec.CheckSchdule)
                                {
                                    // 工程通知
                                    case TermMaster.def_NoticeOfProgress:
                                        // Fires the given number of days ahead of the date: with
                                        // TermDays 3, a date on the 13th fires on the 10th.
                                        if (dateValue.Date == CriteriaDate.AddDays(Rec.TermDays).Date)
                                        {
                                            bChkDateFlg = true;
                                        }

                                        break;

                                    // 直前通知
                                    case TermMaster.def_ImmediatelyPriorNotice:
                                        // Fires only on the date itself; TermDays is not used.
                                        if (dateValue.Date == CriteriaDate.Date)
                                        {
                                            bChkDateFlg = true;
                                        }

                                        break;

                                    // 超過通知
                                    case TermMaster.def_TransgressionNotice:
                                        // Fires once, TermDays after the date: a date on the 5th
                                        // with TermDays 2 fires on the 7th.
                                        if (dateValue.AddDays(Rec.TermDays).Date == CriteriaDate.Date)
                                        {
                                            bChkDateFlg = true;
                                        }
                                        break;

                                    // 超過繰り返し通知
                                    case TermMaster.def_TransgressionRepetitionNotice:
                                        // Fires on every day from TermDays after the date onwards,
                                        // so it repeats on each later run while the project still
                                        // falls in this group.
                                        if (dateValue.AddDays(Rec.TermDays).Date <= CriteriaDate.Date)
                                        {
                                            bChkDateFlg = true;
                                        }

                                        break;
                                }


                                if (bChkDateFlg)
                                {
                                    TermRec.Add(Rec);   // 条件に見合ったレコードを追加
                                    bRet = false;
                                }


                                // Leaves only this group's row loop; the remaining groups for the
                                // status are still checked.
                                if (bChkDateFlg)
                                {
                                    break;
                                }

                            }

                        }

                    }

                }

                return bRet;
            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}", Exp.Message);
                return false;
            }
        }


        /// <summary>
        /// Builds and writes one schedule notice for a project and a fired term row, addressed to
        /// one person, through the caller's accessors so it joins their transactions.
        /// </summary>
        private bool MakeMassageData(IOMessageBoardData mbdDB, IOMessageBoardTerget mbtDB, IOMessageBrowsingHistory mbhDB, IORecordKey RecDB,
            IOConstructionBaseInfoDetail cbiDB, ConstructionBaseInfo wrkRec, TermMaster CheckRec, DateTime CriteriaDate)
        {

            try
            {
                System.Text.StringBuilder sQuery = new System.Text.StringBuilder();
                // Reads the construction name detail and the names of both the sales person and
                // the construction person through left joins, so an absent person does not remove
                // the row. No row comes back when the project has no construction name detail,
                // which leaves all values empty and the recipient 0.
                sQuery.Append(string.Format("SELECT A.DETAILSTRING, B.PERSONCODE SCODE, B.PERSONNAME SNAME, C.PERSONCODE CCODE, C.PERSONNAME CNAME"));
                sQuery.Append(string.Format(" FROM CONSTRUCTIONBASEINFO P"));
                sQuery.Append(string.Format(" LEFT JOIN PERSONINCHARGEMASTER B ON B.PERSONCODE = P.SALESPERSONCODE"));
                sQuery.Append(string.Format(" LEFT JOIN PERSONINCHARGEMASTER C ON C.PERSONCODE = P.CONSTRUCTIONPERSONCODE"));
                sQuery.Append(string.Format(", CONSTRUCTIONBASEINFODETAIL A"));
                sQuery.Append(string.Format(" WHERE P.CONSTRUCTIONCODE = {0}", wrkRec.ConstructionCode));
                sQuery.Append(string.Format(" AND A.CONSTRUCTIONCODE = P.CONSTRUCTIONCODE AND A.DETAILNO = {0}", (int)ConstructionBaseInfoDetail.DataNoDef.ConstructionName));

                ArrayList arraylist = new ArrayList();
                if (!cbiDB.ExecuteReader(sQuery.ToString(), ref arraylist, true))
                {
                    return false;
                }

                string sKouzi = string.Empty;

                int nSalesCode = 0;
                string sSalesName = string.Empty;

                int nMeishoCode = 0;
                string sMeishoName = string.Empty;

                // Only the first row is used.
                foreach (object[] member in arraylist)
                {
                    sKouzi = CommonMotions.cnvString(member[0]);
                    nSalesCode = CommonMotions.cnvInt(member[1]);
                    sSalesName = CommonMotions.cnvString(member[2]);
                    nMeishoCode = CommonMotions.cnvInt(member[3]);
                    sMeishoName = CommonMotions.cnvString(member[4]);
                    break;
                }

                MessageBoardData MBrec = new MessageBoardData();
                List<MessageBoardTerget> MBTrec = new List<MessageBoardTerget>();

                MBrec.FromCode = CommonDefine.s_MsgBoardSystemCode;
                MBrec.FromName = string.Format(CommonDefine.s_MsgBoardSystemNameFormat, "秘書");
                MBrec.MessageTitle = CheckRec.SendTitle;
                // LinkType 1 marks schedule notices.
                MBrec.LinkType = 1;
                MBrec.LinkMessage = string.Format("工事番号：{0} 工事名称：{1}", CommonMotions.cnvStringCodeFromInt(wrkRec.ConstructionCode, "-", 8), sKouzi);
                MBrec.LinkCode = string.Format("{0}", CommonMotions.cnvStringCodeFromInt(wrkRec.ConstructionCode, "-", 8));
                MBrec.MessageContent = CheckRec.SendMessage;
                // Dated on the checked day with the current time of day, so notices for skipped
                // days keep their own day.
                MBrec.WritingDate = CriteriaDate.Date + DateTime.Now.TimeOfDay;
                MBrec.PersonCode = CommonDefine.s_MsgBoardSystemCode;
                MBrec.ShareFlag = (int)MessageBoardData.Share.NotShared;
                MBrec.BackColor = CheckRec.BackColor;
                MBrec.MessageColor = CheckRec.ForeColor;

                MessageBoardTerget MBTecrec = new MessageBoardTerget();
                MBTecrec.ToCode = nSalesCode;
                MBTecrec.ToName = sSalesName;

                // The construction person receives the notice when that code is non-zero, and
                // otherwise the sales person does: sales 12 with construction 0 goes to 12, and
                // sales 12 with construction 34 goes to 34.
                if (nMeishoCode != 0)
                {
                    MBTecrec.ToCode = nMeishoCode;
                    MBTecrec.ToName = sMeishoName;
                }
                MBTrec.Add(MBTecrec);
                MBrec.MessageFlag = (int)MessageBoardData.MessageFlgDef.Secretary;

                if (!ClsMessageBoradAccess.CreateMessage(mbdDB, mbtDB, mbhDB, RecDB, MBrec, MBTrec))
                {
                    return false;
                }

                return true;

            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}", Exp.Message);
                return false;
            }
        }


        // 非受注案件移行処理
        private bool ChangeNonOrdersData()
        {
            IOConstructionBaseInfo CBIDB = new IOConstructionBaseInfo();
            IOConstructionBaseInfoDetail CBIDDB = new IOConstructionBaseInfoDetail(); ;

            try
            {
                // First throws when no status has that label, which lands in the catch and returns
                // false.
                int nNonOrderFlg = ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key;
                int nIrai = ProjectsStatus.First(x => x.Value.Equals("依頼受け中")).Key;
                int nMitumori = ProjectsStatus.First(x => x.Value.Equals("見積提出")).Key;

                //系 見積提出から指定日以前が過ぎたもの
                StringBuilder sbSQL = new StringBuilder();

                sbSQL.Append("SELECT A.CONSTRUCTIONCODE, B.DETAILSTRING");
                sbSQL.Append(" FROM CONSTRUCTIONBASEINFO A");
                sbSQL.Append(" LEFT JOIN CONSTRUCTIONBASEINFODETAIL B ON B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                // The detail join is a left join, so projects without a comment row still come
                // back, with an empty second column.
                sbSQL.AppendFormat(" AND B.DETAILNO = {0}", (int)ConstructionBaseInfoDetail.DataNoDef.OrdersDecisionComment);

                StringBuilder sbWhere = new StringBuilder();
                // Excludes projects without a submission date, which is stored as
                // DateTime.MinValue.
                sbWhere.AppendFormat(" WHERE DATE(A.ESTIMATESSUBMITTEDDATE) != STR_TO_DATE('{0}', '%Y/%m/%d')", DateTime.MinValue);
                // A project submitted on day D qualifies once D plus 93 days is before today, so
                // on day D plus 94 at the earliest.
                sbWhere.AppendFormat(" AND DATE(DATE_ADD(A.ESTIMATESSUBMITTEDDATE, INTERVAL '{0}' DAY))", s_NonOrderDay);
                // Today's date is passed as text from ToShortDateString and parsed with the
                // year/month/day pattern.
                sbWhere.Append(" < STR_TO_DATE('"  + DateTime.Now.ToShortDateString() + "','%Y/%m/%d')");
                // Only projects still at the request or estimate submission statuses, and only of
                // the budget or normal estimate types.
                sbWhere.AppendFormat(" AND A.CONSTRUCTIONSTATUSFLG IN({0}, {1})", nIrai, nMitumori);
                sbWhere.AppendFormat(" AND A.ESTIMATETYPE IN ({0}, {1})", (int)ConstructionBaseInfo.EstimateTypeDef.GetBudget, (int)ConstructionBaseInfo.EstimateTypeDef.Normal);

                // sbWhere is kept as its own string because the UPDATE below reuses it, so the
                // updated rows are the ones just read, as long as nothing changed in between.
                sbSQL.Append(sbWhere.ToString());

                ArrayList array = new ArrayList();

                if (!CBIDB.ExecuteReader(sbSQL.ToString(), ref array, true))
                {
                    logger.ErrorFormat("工事基本情報読込エラー　非受注案件移行処理失敗：{0}：{1}", CommonMotions.GetMethodName(1), sbSQL);
                    return false;
                }

                // No matching projects means nothing to write, which counts as success.
                if (array.Count == 0)
                {
                    return true;
                }

                CBIDB.connect();
                CBIDB.beginTran();
                CBIDDB.connect();
                CBIDDB.beginTran();

                sbSQL.Clear();

                // Sets the non-order status, with today's date as NONORDERDATE, in one statement
                // for every matching project.
                sbSQL.AppendFormat("UPDATE CONSTRUCTIONBASEINFO A SET A.CONSTRUCTIONSTATUSFLG = {0},", nNonOrderFlg);
                sbSQL.Append(" A.NONORDERDATE = STR_TO_DATE('" + DateTime.Today.ToShortDateString() + "','%Y/%m/%d')");
                sbSQL.Append(sbWhere.ToString());

                if (!CBIDB.ExecuteNonQuery(sbSQL.ToString(), false))
                {
                    CBIDB.rollback();
                    logger.ErrorFormat("工事基本情報更新エラー　非受注案件移行処理失敗：{0}：{1}", CommonMotions.GetMethodName(1), sbSQL);
                    return false;
                }

                string sNonOrderComment = string.Format(s_NonOrderComment, s_NonOrderDay);

                string sSQLWhere = string.Empty;
                ConstructionBaseInfoDetail CBIDRec = new ConstructionBaseInfoDetail();

                // For each project read above, the note is appended to the existing comment row,
                // or a new row is created.
                foreach (object[] obj in array)
                {
                    int ConstrCode = CommonMotions.cnvInt(obj[0]);

                    sbSQL.Clear();
                    sbSQL.Append(CBIDDB.CreatePrimarykeyString(ConstrCode, (int)ConstructionBaseInfoDetail.DataNoDef.OrdersDecisionComment));

                    // SelectAction returning true means an order decision comment row exists for
                    // the project.
                    bool bRet = CBIDDB.SelectAction(sbSQL.ToString(), ref CBIDRec, false);

                    sSQLWhere = string.Empty;
                    // Starts from the comment read by the first query, not from the row just
                    // selected.
                    sSQLWhere = CommonMotions.cnvString(obj[1]);

                    if (bRet)
                    {
                        // The note goes on a new line after the existing text, and the result is
                        // cut to 120 characters, so after a long existing comment the note is
                        // shortened or does not appear at all.
                        sSQLWhere += "\n";
                        sSQLWhere += sNonOrderComment;

                        if (sSQLWhere.Length > 120)
                        {
                            sSQLWhere = sSQLWhere.Substring(0, 120);
                        }

                        if (!CBIDDB.UpdateFeild(ConstrCode, (int)ConstructionBaseInfoDetail.DataNoDef.OrdersDecisionComment, (int)IOConstructionBaseInfoDetail.TableColumn.DETAILSTRING, sSQLWhere, false))
                        {
                            CBIDB.rollback();
                            CBIDDB.rollback();
                            logger.ErrorFormat("工事基本情報明細更新エラー　非受注案件移行処理失敗：{0}：{1}", CommonMotions.GetMethodName(1), sbSQL);
                            return false;
                        }
                    }
                    else
                    {
                        // When there is no row yet, the note alone becomes the comment.
                        if (!CreateBaseInfoDetail(CBIDDB, ConstrCode, sNonOrderComment))
                        {
                            CBIDB.rollback();
                            CBIDDB.rollback();
                            logger.ErrorFormat("工事基本情報明細作成エラー　非受注案件移行処理失敗：{0}：{1}", CommonMotions.GetMethodName(1), sbSQL);
                            return false;
                        }
                    }
                }

                return true;
            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Exp.Message);
            }
            finally
            {
                CBIDB.commit();
                CBIDDB.commit();
                CBIDB.close();
                CBIDB = null;
                CBIDDB.close();
                CBIDDB = null;

            }

            return false;
        }


        /// <summary>
        /// Inserts one order decision comment detail row with the given text through the accessor
        /// the caller has connected and given a transaction; returns false on failure or exception.
        /// </summary>
        private bool CreateBaseInfoDetail(IOConstructionBaseInfoDetail DetailDB, int ConstrCode, string strMsg)
        {

            try
            {
                ConstructionBaseInfoDetail wrkRec = new ConstructionBaseInfoDetail();

                wrkRec.ConstructionCode = ConstrCode;
                wrkRec.DetailNo = (int)ConstructionBaseInfoDetail.DataNoDef.OrdersDecisionComment;
                wrkRec.DetailString = strMsg;

                if (!DetailDB.InsertAction(wrkRec, false))
                {
                    return false;
                }

                return true;
            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Exp.Message);
                return false;
            }
        }


        //----- 現時点の未完成工事の工事の給料集計を行う
        private bool CalculateDaysSalary(DateTime lastDate)
        {
            IOConstructionLedger ioCLDB = new IOConstructionLedger();
            try
            {
                int nNonOrdersFlg = ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key;      // 非受注
                int nBuildEnd = ProjectsStatus.First(x => x.Value.Equals("施工完了")).Key;      // 施工完了
                int nBuildRepair = ProjectsStatus.First(x => x.Value.Equals("一般補修工事")).Key;   // 一般補修

                System.Text.StringBuilder sbSQL = new System.Text.StringBuilder();

                sbSQL.AppendFormat(" A WHERE A.ComplateFlg <> {0}", (int)ConstructionLedger.CompFlagDef.Complated);     // 完成
                sbSQL.Append(" AND A.CONSTRUCTIONCODE IN (SELECT A1.CONSTRUCTIONCODE FROM CONSTRUCTIONBASEINFO A1");
                sbSQL.AppendFormat(" WHERE A1.CONSTRUCTIONSTATUSFLG <> {0}", nNonOrdersFlg);
                sbSQL.AppendFormat(" AND A1.CONSTRUCTIONSTATUSFLG <> {0}", nBuildRepair);
                // Uses key order: projects whose status key is at or above the 施工完了 key are
                // excluded.
                sbSQL.AppendFormat(" AND A1.CONSTRUCTIONSTATUSFLG < {0})", nBuildEnd);
                sbSQL.Append(" AND DATE(A.CONSTRUCTIONSTART) <= DATE(NOW())");
                sbSQL.Append(" ORDER BY A.CONSTRUCTIONSTART ASC");

                List<ConstructionLedger> Recs = new List<ConstructionLedger>();

                // A failed read, like an empty result, counts as success, so the daily run
                // continues.
                if (!ioCLDB.SelectAction(sbSQL.ToString(), ref Recs, true))
                {
                    return true;
                }

                if (Recs.Count == 0)
                {
                    return true;
                }

                // Nothing returned from CalculatePayment is checked here; only an exception makes
                // the method return false.
                ClsChangeLedgerData.CalculatePayment(Recs);

                return true;

            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Exp.Message);
                return false;
            }
            finally
            {
                ioCLDB.close();
                ioCLDB = null;

            }
        }


        /// <summary>
        /// Copies each person's current salary from the salary master into the person master. The
        /// current salary is the row with the latest StartDate not after today, and people whose
        /// monthly and yearly amounts already match are not returned, so only changed values are
        /// written.
        /// </summary>
        private bool SetNewPayrollCheck()
        {
            IOMPersonInCharge ioPMDB = new IOMPersonInCharge();
            try
            {
                System.Text.StringBuilder sbSQL = new System.Text.StringBuilder();
                sbSQL.Append("SELECT A.PERSONCODE, A.MONTHLYSALARY, A.YEARSALARY, A.STARTDATE, C.MONTHLYSALARY, C.YEARSALARY");
                sbSQL.Append(" FROM PERSONSALARYMASTER A,");
                sbSQL.Append(" (SELECT B1.PERSONCODE, MAX(B1.STARTDATE) sDate FROM PERSONSALARYMASTER B1");
                // Today's date is passed as text and parsed with the year/month/day pattern.
                sbSQL.AppendFormat(" WHERE DATE(B1.STARTDATE) <= STR_TO_DATE('{0}', '%Y/%m/%d') GROUP BY PERSONCODE) B,", DateTime.Today.ToShortDateString());
                sbSQL.Append(" PERSONINCHARGEMASTER C");
                sbSQL.Append("  WHERE A.PERSONCODE = B.PERSONCODE AND A.STARTDATE = B.sDate");
                sbSQL.Append(" AND C.PERSONCODE = A.PERSONCODE");
                sbSQL.Append(" AND (A.MONTHLYSALARY != C.MONTHLYSALARY OR A.YEARSALARY <> C.YEARSALARY)");

                ArrayList arrSal = new ArrayList();
                // A read failure returns false, which stops the run and restores the previous run
                // date.
                if(!ioPMDB.ExecuteReader(sbSQL.ToString(), ref arrSal, true))
                {
                    return false;
                }

                ioPMDB.connect();
                ioPMDB.beginTran();

                // 配列件数分更新処理
                foreach (Object[] objVal in arrSal)
                {
                    // The monthly and yearly amounts are written as two separate field updates; a
                    // failure on either rolls back the updates for every person.
                    if (!ioPMDB.UpdateFeild(CommonMotions.cnvInt(objVal[0]), (int)IOMPersonInCharge.ColumnCnt.MonthlySalary, CommonMotions.cnvDouble(objVal[1]), false))
                    {
                        ioPMDB.rollback();
                        return false;
                    }

                    if(!ioPMDB.UpdateFeild(CommonMotions.cnvInt(objVal[0]), (int)IOMPersonInCharge.ColumnCnt.YearSalary, CommonMotions.cnvDouble(objVal[2]), false))
                    {
                        ioPMDB.rollback();
                        return false;
                    }
                }

                ioPMDB.commit();

                return true;
            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Exp.Message);
            }
            finally
            {
                ioPMDB.close();
                ioPMDB = null;
            }

            return false;
        }


        /// <summary>
        /// Marks people as deleted once their end date has passed: the end date is set (not
        /// MinValue) and before today, and DeleteFlg is still OFF.
        /// </summary>
        private bool SetRetireeFlg()
        {
            IOMPersonInCharge ioPMDB = new IOMPersonInCharge();
            try
            {
                System.Text.StringBuilder sbSQL = new StringBuilder();
                sbSQL.Append("Select * From personinchargemaster");
                sbSQL.AppendFormat( " Where (DATE(EndDate) != DATE('{0}')", DateTime.MinValue.ToShortDateString());
                // An end date of today is not yet past, so the flag is set on the next day's run.
                sbSQL.Append( "       And DATE(EndDate) < DATE(NOW()))");
                sbSQL.AppendFormat(" And DeleteFlg = {0}", (int)CommonDefine.DeleteFlg.OFF);

                ArrayList arrList = new ArrayList();
                if (!ioPMDB.ExecuteReader(sbSQL.ToString(), ref arrList, true))
                {
                    return false;
                }

                bool bRet = true;
                ioPMDB.connect();
                ioPMDB.beginTran();

                PersonInChargeMaster sMPCRec = new PersonInChargeMaster();
                foreach (object[] objVal in arrList)
                {
                    ioPMDB.Reader2Struct(objVal, ref sMPCRec);

                    if(!ioPMDB.UpdateFeild(sMPCRec.PersonCode, (int)IOMPersonInCharge.ColumnCnt.DeleteFlg, (int)CommonDefine.DeleteFlg.Deleted, false))
                    {
                        bRet = false;
                        ioPMDB.rollback();
                    }
                }
                ioPMDB.commit();
                return bRet;

            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Exp.Message);
            }
            finally
            {
                ioPMDB.close();
                ioPMDB = null;
            }

            return false;
        }

        // システム基本情報を更新する
        private bool UpDateSystemMaster()
        {
            IOMSystem ioSysDB = new IOMSystem();
            IOMBizPeriodHistory ioMBPHiskDB = new IOMBizPeriodHistory();
            try
            {
                ioSysDB.connect();
                ioSysDB.beginTran();

                ioMBPHiskDB.connect();
                ioMBPHiskDB.beginTran();

                StringBuilder sbSQL = new StringBuilder();

                // Matches when yesterday was BusinessCompDate, so the condition holds only on the
                // day right after the end date.
                sbSQL.Append(" Where DATE(DATE_ADD(NOW(),INTERVAL -1 DAY)) = DATE (BusinessCompDate)");

                List<SystemMaster> SysRecs = new List<SystemMaster>();


                // The return value is not checked; an empty list simply skips the rollover.
                ioSysDB.SelectAction(sbSQL.ToString(), ref SysRecs, false);

                if (SysRecs.Count > 0)
                {
                    // Only the first matching system row is changed.
                    SystemMaster SysRec = SysRecs[0];

                    sbSQL.Clear();
                    sbSQL.AppendFormat(" Where SystemCode = {0}", SysRec.SystemCode);

                    // A completion date D gives a begin date of D plus one day and a new
                    // completion date of D plus one year, and the period number goes up by one.
                    // AddYears on the 29th of February gives the 28th of February in the following
                    // year.
                    SysRec.BusinessPeriod = SysRec.BusinessPeriod + 1;
                    SysRec.BusinessBeginDate = SysRec.BusinessCompDate.AddDays(1);
                    SysRec.BusinessCompDate = SysRec.BusinessCompDate.AddYears(1);

                    if (!ioSysDB.UpdateAction(sbSQL.ToString(), SysRec, false))
                    {
                        ioSysDB.rollback();
                        return false;
                    }

                    // History rows are written after the system row is updated, from the already
                    // advanced values.
                    if (!BizPeriodHistoryDataEntry(ioMBPHiskDB, SysRec, (int)BizPeriodHistory.PeriodFlagDef.BizPeriod))   // 業務年度履歴
                    {
                        ioSysDB.rollback();
                        ioMBPHiskDB.rollback();
                        return false;
                    }

                }

                sbSQL.Clear();
                // The same day-after check, this time for the construction year.
                sbSQL.Append(" Where DATE(DATE_ADD(NOW(),INTERVAL -1 DAY)) = DATE (ConstrCompDate)");

                SysRecs.Clear();
                ioSysDB.SelectAction(sbSQL.ToString(), ref SysRecs, false);

                if (SysRecs.Count > 0)
                {
                    SystemMaster SysRec = SysRecs[0];

                    sbSQL.Clear();
                    sbSQL.AppendFormat(" Where SystemCode = {0}", SysRec.SystemCode);

                    SysRec.ConstrYear = SysRec.ConstrYear + 1;
                    SysRec.ConstrBeginDate = SysRec.ConstrCompDate.AddDays(1);
                    SysRec.ConstrCompDate = SysRec.ConstrCompDate.AddYears(1);

                    if (!ioSysDB.UpdateAction(sbSQL.ToString(), SysRec, false))
                    {
                        ioSysDB.rollback();
                        ioMBPHiskDB.rollback();

                        return false;
                    }

                    if (!BizPeriodHistoryDataEntry(ioMBPHiskDB, SysRec, (int)BizPeriodHistory.PeriodFlagDef.ConstrYear))   // 工事年度履歴
                    {
                        ioSysDB.rollback();
                        ioMBPHiskDB.rollback();
                        return false;
                    }

                }

                ioSysDB.commit();
                ioMBPHiskDB.commit();

                return true;

            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Exp.Message);
            }
            finally
            {
                ioSysDB.close();
                ioSysDB = null;

                ioMBPHiskDB.close();
                ioMBPHiskDB = null;

            }

            return false;
        }

        /// <summary>
        /// Writes two history rows for one period kind: the period now in the system row and the
        /// one after it, inserting each row when its (year, flag) key is absent and updating it
        /// otherwise. Example: BusinessPeriod 11 ending on day D gives row 11 with its stored begin
        /// date and D, and row 12 running from D plus one day to D plus one year.
        /// </summary>
        private bool BizPeriodHistoryDataEntry(IOMBizPeriodHistory BizHisDB, SystemMaster SysRec, int nPeriodFlag)
        {
            try
            {
                int nYear = 0;
                DateTime[] BeginDate = new DateTime[2];
                StringBuilder sQuery = new System.Text.StringBuilder();

                for (int i = 0; i < 2; i++)
                {
                    switch (nPeriodFlag)//期間年度区分
                    {
                        // 業務年度履歴
                        case (int)BizPeriodHistory.PeriodFlagDef.BizPeriod:
                            // 期間数
                            // 0：当期
                            // 1：翌期
                            if (i == 0)
                            {
                                nYear = SysRec.BusinessPeriod;
                                BeginDate[0] = SysRec.BusinessBeginDate;
                                BeginDate[1] = SysRec.BusinessCompDate;
                            }
                            else
                            {
                                nYear = SysRec.BusinessPeriod + 1;
                                BeginDate[0] = SysRec.BusinessCompDate.AddDays(1);
                                BeginDate[1] = SysRec.BusinessCompDate.AddYears(1);
                            }
                            break;

                        // 工事年度
                        case (int)BizPeriodHistory.PeriodFlagDef.ConstrYear:
                            // 期間数
                            // 0：当期
                            // 1：翌期
                            if (i == 0)
                            {
                                nYear = SysRec.ConstrYear;
                                BeginDate[0] = SysRec.ConstrBeginDate;
                                BeginDate[1] = SysRec.ConstrCompDate;
                            }
                            else
                            {
                                nYear = SysRec.ConstrYear + 1;
                                BeginDate[0] = SysRec.ConstrCompDate.AddDays(1);
                                BeginDate[1] = SysRec.ConstrCompDate.AddYears(1);
                            }
                            break;
                    }

                    sQuery.Clear();
                    sQuery.Append(BizHisDB.CreatePrimarykeyString(nYear, nPeriodFlag));

                    List<BizPeriodHistory> listWrk = new List<BizPeriodHistory>();

                    // A failed read returns false, and the caller then rolls back both of its
                    // transactions.
                    if (!BizHisDB.SelectAction(sQuery.ToString(), ref listWrk, true))
                    {
                        
                        return false;
                    }

                    BizPeriodHistory wrkRec = new BizPeriodHistory();
                    wrkRec.PeriodYear = nYear;
                    wrkRec.PeriodFlag = nPeriodFlag;
                    wrkRec.BeginDate = BeginDate[0];
                    wrkRec.CompleteDate = BeginDate[1];

                    if (listWrk.Count < 1)
                    {
                        // 期間年度・区分が無い場合追加
                        if (!BizHisDB.InsertAction(wrkRec, true))
                        {
                            return false;
                        }

                    }
                    else
                    {
                        //期間年度・区分がある場合は更新
                        if (!BizHisDB.UpdateAction(sQuery.ToString(), wrkRec, true))
                        {
                            return false;
                        }

                    }
                }


                return true;

            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Exp.Message);
                return false;
            }
        }

        // 事務所移動処理
        private bool MoveDepartment()
        {

            IOMPersonInCharge iopMPC = new IOMPersonInCharge();
            IOMPersonDepartment iopMPD = new IOMPersonDepartment();
            IOConstructionBaseInfo iopCBI = new IOConstructionBaseInfo();
            IOConstructionBaseInfoDetail iopCBID = new IOConstructionBaseInfoDetail();
            IOConstructionLedgerDetail iopCLD = new IOConstructionLedgerDetail();
            IOChgConstrCharge iopCCC = new IOChgConstrCharge();
            try
            {
                StringBuilder sbSQL = new StringBuilder();

                sbSQL.Append("Select * From personinchargemaster As A");
                sbSQL.Append("             , (Select * From chgchargedep As BA");
                // The inner select keeps only each person's row with the latest StartDate, even
                // when that date is still ahead; the outer condition then drops people whose
                // latest row has not started yet.
                sbSQL.Append("                         Where (BA.PersonCode, BA.StartDate)");
                sbSQL.Append("                               in (Select BB.PersonCode, MAX(BB.StartDate) From chgchargedep AS BB");
                sbSQL.Append("                                                                           group by BB.PersonCode)) As B");
                sbSQL.Append(" Where A.PersonCode = B.PersonCode");
                sbSQL.Append(" And A.DeleteFlg = 0");
                sbSQL.Append(" And A.DepartmentCode != B.DepartmentCode");
                sbSQL.Append(" And Date(B.StartDate) <= DATE(NOW())");

                ArrayList arrMove = new ArrayList();
                if (!iopMPC.ExecuteReader(sbSQL.ToString(), ref arrMove, true))
                {
                    return false;
                }

                iopMPC.connect();
                iopMPC.beginTran();
                iopMPD.connect();
                iopMPD.beginTran();
                iopCBI.connect();
                iopCBI.beginTran();
                iopCBID.connect();
                iopCBID.beginTran();
                iopCLD.connect();
                iopCLD.beginTran();
                iopCCC.connect();
                iopCCC.beginTran();

                // Each joined row starts with the person master columns, so the chgchargedep
                // values are addressed as offsets past the count of IOMPersonInCharge.ColumnCnt
                // names.
                int DepCode  = Enum.GetNames(typeof(IOMPersonInCharge.ColumnCnt)).Length;
                int OldDepCode = Enum.GetNames(typeof(IOMPersonInCharge.ColumnCnt)).Length;
                DepCode += 3;
                OldDepCode += 4;

                int nOldDepPosi = 21;   // 担当者マスタの現部署コード位置
                List<PersonDepartmentMaster> listMPD = new List<PersonDepartmentMaster>();
                PersonDepartmentMaster PDMrec = new PersonDepartmentMaster();
                string sName;

                foreach (object[] objData in arrMove)
                {
                    int PCode = CommonMotions.cnvInt(objData[0]);
                    // The new department code and sName come from the chgchargedep part of the
                    // row; sName is passed on to ChangePersonDep.
                    int nDepCode = CommonMotions.cnvInt(objData[DepCode]);
                    sName = CommonMotions.cnvString(objData[OldDepCode]);
                    // The person's department before this change, read from the person master part
                    // of the row.
                    int nOldDepCode = CommonMotions.cnvInt(objData[nOldDepPosi]);

                    // 事務所移管変更
                    if (!iopMPC.UpdateFeild(PCode, (int)IOMPersonInCharge.ColumnCnt.DepartmentCode, nDepCode, false))
                    {
                        iopMPC.rollback();
                        iopMPD.rollback();
                        iopCBI.rollback();
                        iopCBID.rollback();
                        iopCCC.rollback();
                        iopCLD.rollback();

                        return false;
                    }

                    listMPD.Clear();
                    sbSQL.Clear();
                    // When rows exist for the key built from PCode and 0, AffiliationFlg is set to
                    // 0 through UpdateFeild, called with the same 0.
                    sbSQL.Append(iopMPD.CreatePrimarykeyString(PCode, 0));
                    if (!iopMPD.SelectAction(sbSQL.ToString(), ref listMPD, false))
                    {
                        iopMPC.rollback();
                        iopMPD.rollback();
                        iopCBI.rollback();
                        iopCBID.rollback();
                        iopCCC.rollback();
                        iopCLD.rollback();
                        return false;
                    }

                    if (listMPD.Count > 0)
                    {
                        if (!iopMPD.UpdateFeild(PCode, (int)IOMPersonDepartment.NameColumn.AffiliationFlg, 0, 0, false))
                        {
                            iopMPC.rollback();
                            iopMPD.rollback();
                            iopCBI.rollback();
                            iopCBID.rollback();
                            iopCCC.rollback();
                            iopCLD.rollback();
                            return false;
                        }
                    }

                    listMPD.Clear();
                    sbSQL.Clear();
                    sbSQL.Append(iopMPD.CreatePrimarykeyString(PCode, nOldDepCode));
                    if (!iopMPD.SelectAction(sbSQL.ToString(), ref listMPD, false))
                    {
                        iopMPC.rollback();
                        iopMPD.rollback();
                        iopCBI.rollback();
                        iopCBID.rollback();
                        iopCCC.rollback();
                        iopCLD.rollback();
                        return false;
                    }

                    // Makes sure a row exists for the old department, with AffiliationFlg 0.
                    if (listMPD.Count < 1)
                    {
                        // 旧部署レコードが無い場合レコードを新規作成
                        PDMrec.PersonCode = PCode;
                        PDMrec.DepartmentCode = nOldDepCode;
                        PDMrec.AffiliationFlg = 0;

                        if (!iopMPD.InsertAction(PDMrec, false))
                        {
                            iopMPC.rollback();
                            iopMPD.rollback();
                            iopCBI.rollback();
                            iopCBID.rollback();
                            iopCCC.rollback();
                            iopCLD.rollback();
                            return false;
                        }
                    }

                    listMPD.Clear();
                    sbSQL.Clear();
                    sbSQL.Append(iopMPD.CreatePrimarykeyString(PCode, nDepCode));
                    if (!iopMPD.SelectAction(sbSQL.ToString(), ref listMPD, false))
                    {
                        iopMPC.rollback();
                        iopMPD.rollback();
                        iopCBI.rollback();
                        iopCBID.rollback();
                        iopCCC.rollback();
                        iopCLD.rollback();
                        return false;
                    }

                    // The new department row ends with AffiliationFlg 1, whether it is inserted or
                    // updated.
                    if (listMPD.Count < 1)
                    {
                        // 新部署レコードが無い場合レコードを新規作成
                        PDMrec.PersonCode = PCode;
                        PDMrec.DepartmentCode = nDepCode;
                        // PDMrec is shared by both inserts, so each insert sets all three fields
                        // first.
                        PDMrec.AffiliationFlg = 1;

                        if (!iopMPD.InsertAction(PDMrec, false))
                        {
                            iopMPC.rollback();
                            iopMPD.rollback();
                            iopCBI.rollback();
                            iopCBID.rollback();
                            iopCCC.rollback();
                            iopCLD.rollback();
                            return false;
                        }

                    }
                    else
                    {
                        // 新部署レコードが有る場合は所属区分を変更する
                        if (!iopMPD.UpdateFeild(PCode, (int)IOMPersonDepartment.NameColumn.AffiliationFlg, 1, nDepCode, false))
                        {
                            iopMPC.rollback();
                            iopMPD.rollback();
                            iopCBI.rollback();
                            iopCBID.rollback();
                            iopCCC.rollback();
                            iopCLD.rollback();
                            return false;
                        }
                    }

                    // Receives the four project and ledger accessors, together with the old and
                    // new department codes and sName.
                    if (!ClsMoveDepOfInfo.ChangePersonDep(iopCBI, iopCBID, iopCCC, iopCLD, PCode, nOldDepCode, nDepCode, sName))
                    {
                        iopMPC.rollback();
                        iopMPD.rollback();
                        iopCBI.rollback();
                        iopCBID.rollback();
                        iopCCC.rollback();
                        iopCLD.rollback();
                        return false;
                    }

                }

                iopMPC.commit();
                iopMPD.commit();
                iopCBI.commit();
                iopCBID.commit();
                iopCCC.commit();
                iopCLD.commit();

                return true;

            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Exp.Message);
            }
            finally
            {
                iopMPC.close();
                iopMPC = null;
                iopMPD.close();
                iopMPD = null;
                iopCBI.close();
                iopCBI = null;
                iopCBID.close();
                iopCBI = null;
                iopCCC.close();
                iopCCC = null;
                iopCLD.close();
                iopCLD = null;

            }

            return false;
        }


        // 月次締め日作成
        private bool CreateClosingDateofMonth()
        {
            IOMSystem ioSysDB = new IOMSystem();
            IOClosingDateOfMonth ioCDOMDB = new IOClosingDateOfMonth();
            try
            {
                System.Text.StringBuilder sbSQL = new System.Text.StringBuilder();

                // Reads the system row with code 1.
                sbSQL.Append(" Where SystemCode = 1");

                SystemMaster SysRec = new SystemMaster();
                if (!ioSysDB.SelectAction(sbSQL.ToString(), ref SysRec, true))
                {
                    return false;
                }

                // Runs only when yesterday was the business completion date, or, with a non-zero
                // ConstructionNoBase, when yesterday was the construction begin date; on any other
                // day it returns true without writing.
                if(SysRec.ConstructionNoBase == 0)
                {
                    if(DateTime.Today.AddDays(-1).Date != SysRec.BusinessCompDate.Date)
                    {
                        return true;
                    }
                }
                else
                {
                    if (DateTime.Today.AddDays(-1).Date != SysRec.ConstrBeginDate.Date)
                    {
                        return true;
                    }
                }

                ioCDOMDB.connect();
                ioCDOMDB.beginTran();


                // The periods begin in the first month of the year that has just started.
                DateTime dtYearBegin = (SysRec.ConstructionNoBase == 0) ? SysRec.BusinessCompDate.AddDays(1) : SysRec.ConstrBeginDate;
                // Loops from the first day of the begin month, so the day of the begin date does
                // not matter.
                DateTime dtLoopDate = new DateTime(dtYearBegin.Year, dtYearBegin.Month, 1);
                DateTime dtRoopDate = new DateTime(dtYearBegin.Year, dtYearBegin.Month, 1);

                DateTime[] dtTargetDate = new DateTime[2];

                ClosingDateOfMonth TargetRec = new ClosingDateOfMonth();

                // 新年度の開始月から12ヶ月分を作成
                for (int nLoopCnt=0; nLoopCnt < 12; nLoopCnt++)
                {
                    Array.Clear(dtTargetDate, 0, dtTargetDate.Length);
                    // For loop month M the period runs from the 25th of M to the 5th of M plus one
                    // month via AddMonths, so December rolls into January of the next year.
                    dtTargetDate[0] = new DateTime(dtLoopDate.Year, dtLoopDate.Month, 25);

                    dtRoopDate = dtLoopDate.AddMonths(1);
                    dtTargetDate[1] = new DateTime(dtRoopDate.Year, dtRoopDate.Month, 5);

                    // Integer key for the month: year Y and month 4 give Y times 100 plus 4.
                    int TargetDate = CommonMotions.cnvInt(dtLoopDate.ToString("yyyyMM"));

                    int nLoopData = 0;

                    DateTime dtPayPlanDate = DateTime.MinValue;

                    for (int SeqNo = 0; SeqNo < 2; SeqNo++)
                    { 
                        // SeqNo 0 pays on the last day of the end month and SeqNo 1 on the 10th of
                        // it: for month M, those are the last day of M plus one and the 10th of M
                        // plus one.
                        if(SeqNo == 0)
                        {
                            nLoopData = 0;
                            dtPayPlanDate = DateTimeUtil.EndOfMonth(dtTargetDate[1]);
                        }
                        else
                        {
                            nLoopData = 1;
                            dtPayPlanDate = new DateTime(dtTargetDate[1].Year, dtTargetDate[1].Month, 10);
                        }

                        sbSQL.Clear();
                        sbSQL.Append(ioCDOMDB.CreatePrimarykeyString(TargetDate, nLoopData));

                        // A failed select is taken to mean that no row exists yet and leads to an
                        // insert; otherwise the row found is updated in place with the new dates.
                        if (!ioCDOMDB.SelectAction(sbSQL.ToString(), ref TargetRec, false))
                        {
                            TargetRec.TargetDate = TargetDate;
                            TargetRec.SeqNo = nLoopData;

                            TargetRec.StartDate = dtTargetDate[0].Date;
                            TargetRec.CompDate = dtTargetDate[1].Date;
                            TargetRec.PayPlansDate = dtPayPlanDate;


                            if (!ioCDOMDB.InsertAction(TargetRec, false))
                            {
                                // A single failure rolls back the rows written for every month so
                                // far.
                                ioCDOMDB.rollback();
                                return false;
                            }

                        }
                        else
                        {
                            TargetRec.StartDate = dtTargetDate[0].Date;
                            TargetRec.CompDate = dtTargetDate[1].Date;
                            TargetRec.PayPlansDate = dtPayPlanDate;

                            if (!ioCDOMDB.UpdateAction(sbSQL.ToString(), TargetRec, false))
                            {
                                ioCDOMDB.rollback();
                                return false;
                            }
                        }
                    }

                    dtLoopDate = dtLoopDate.AddMonths(1);
                }

                ioCDOMDB.commit();

                return true;

            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Exp.Message);
            }
            finally
            {
                ioSysDB.close();
                ioSysDB = null;
                ioCDOMDB.close();
                ioCDOMDB = null;

            }

            return false;
        }


        // 有給休暇付与処理
        private bool SetPaidHoliday()
        {
            IOMPersonInCharge ioPMDB = new IOMPersonInCharge();
            try
            {
                // Indexed by service year; the last entry, 20, is the one used from index 6
                // onward.
                List<decimal> PaidVacationDaysList = new List<decimal>{ 10,11, 12, 14, 16, 18, 20 };  // 年次有給休暇日数
                int nTargetMonth = 6;       // 6カ月後
                int nNewYear = 1;           // 1年後
                System.Text.StringBuilder sbSQL = new System.Text.StringBuilder();

                sbSQL.Append("Select");
                sbSQL.Append(" PersonCode");
                sbSQL.Append(", PersonName");
                sbSQL.Append(", StartDate");
                sbSQL.Append(", DATE_ADD(StartDate, INTERVAL " + nTargetMonth + " MONTH) As TargetDay");
                sbSQL.Append(", PaidVacationDays");
                sbSQL.Append(" From personinchargemaster");
                sbSQL.Append(" Where EmployeeClassFlg = " + CommonDefine.s_EmployeeClassOwnCompanyID); // 雇用区分（０社員か１契約か）
                sbSQL.Append(" And DeleteFlg = " + (int)CommonDefine.DeleteFlg.OFF); // 削除フラグ
                sbSQL.Append(" And PaidDayOffFlg = " + (int)PersonInChargeMaster.PaidDayOffFlgDef.Available);
                // Compares month and day only, so each person matches on one day a year: a start
                // on the 15th of month M matches on the 15th of month M plus six.
                sbSQL.Append(" And DATE_FORMAT(DATE_ADD(StartDate, INTERVAL " + nTargetMonth + " MONTH), '%m%d')");
                sbSQL.Append(" = DATE_FORMAT(CURDATE(), '%m%d')");

                ArrayList arrList = new ArrayList();
                if (!ioPMDB.ExecuteReader(sbSQL.ToString(), ref arrList, true))
                {
                    return false;
                }
                
                ioPMDB.connect();
                ioPMDB.beginTran();

                foreach (Object[] objVal in arrList)
                {
                    DateTime StartDay = CommonMotions.cnvDate(objVal[3]);
                    int PersonCode = CommonMotions.cnvInt(objVal[0]);

                    // 計算 下記データの年数に応じて自動付与
                    // 0.5年 or 入社してからの年数 - 1.5(入社月→付与月の間の月数)
                    int nDiffYear = System.DateTime.Today.Year - StartDay.Year;
                    // Walks the service years up to nDiffYear, grants for the first one that
                    // applies and then stops. Indexes 0 to 5 apply only when the start date plus i
                    // years falls in the current calendar year, while index 6 applies without that
                    // test. Example: a start in January of year Y gives 10 days in July of Y, 11
                    // in July of Y plus one, and from year Y plus six onward the loop reaches i
                    // equal to 6 and grants 20.
                    for (int i = 0; i <= nDiffYear; ++i)
                    {

                        DateTime TargetDay = StartDay.AddYears(i * nNewYear);
                        // 付与日数表の範囲内は対象年の場合のみ付与する
                        if (i < PaidVacationDaysList.Count - 1)
                        {
                            if (TargetDay.Year != System.DateTime.Today.Year)
                            {
                                continue;
                            }
                        }

                        // The current balance read by the query.
                        decimal d = CommonMotions.cnvDecimal(objVal[4]);
                        sbSQL.Clear();

                        // A negative balance is subtracted from the grant: d of -2 with an 11-day
                        // grant writes 9 and sets PaidVacationDaysPrev to 0.
                        if (d < 0)                          // 前年余っていた場合、本年度有給付与日数は引き継ぎ
                        {
                            sbSQL.Append("UPDATE personinchargemaster");
                            sbSQL.Append(" SET PaidVacationDaysPrev = 0");
                            sbSQL.Append(", PaidVacationDays = " + (PaidVacationDaysList[i] + d));
                        }
                        else                                // 前年実績分を更新
                        {
                            // Otherwise the current balance moves to PaidVacationDaysPrev and the
                            // new grant replaces it.
                            sbSQL.Append("UPDATE personinchargemaster");
                            sbSQL.Append(" SET PaidVacationDaysPrev = PaidVacationDays");
                            sbSQL.Append(", PaidVacationDays = " + PaidVacationDaysList[i]);
                        }
                        sbSQL.Append("      , UpdateDate = NOW()");
                        sbSQL.Append(" Where PersonCode = " + PersonCode);

                        if (!ioPMDB.ExecuteNonQuery(sbSQL.ToString(), false))
                        {
                            return false;
                        }
                        // At most one update per person.
                        break;
                    }



                }
                ioPMDB.commit();

                return true;
            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Exp.Message);
            }
            finally
            {
                ioPMDB.close();
                ioPMDB = null;
            }
            return false;
            
        }


        /// <summary>
        /// Keeps the system master tax rate equal to the rate of the consumption tax row valid
        /// today. Example: a row covering today with rate 10 and a stored rate of 8 leads to an
        /// update to 10; with 10 already stored, the select finds nothing and no write is made.
        /// </summary>
        private bool SetConsumptionTax()
        {
            IOMSystem ioSysDB = new IOMSystem();
            IOMConsumptionTax ioConTaxDB = new IOMConsumptionTax();

            try
            {
                StringBuilder sbSQL = new StringBuilder();

                // Today must fall between StartDate and ComplateDate inclusive; when several rows
                // match, the first one returned is used.
                sbSQL.AppendFormat(" Where DATE(StartDate) <= DATE('{0}')", DateTime.Today.ToShortDateString());
                sbSQL.AppendFormat(" And DATE('{0}') <= DATE(ComplateDate)", DateTime.Today.ToShortDateString());

                List<ConsumptionTax> ConTaxRecs = new List<ConsumptionTax>();

                if(!ioConTaxDB.SelectAction(sbSQL.ToString(), ref ConTaxRecs, true))
                {
                    return false;
                }

                if(ConTaxRecs.Count < 1)
                {
                    // With no row valid today, the stored rate is left as it is and the step
                    // succeeds.
                    return true;
                }

                sbSQL.Clear();
                sbSQL.Append(ioSysDB.CreatePrimarykeyString(CommonDefine.def_SystemMasterCode));
                // The extra condition makes the select succeed only when the stored rate differs
                // from the current one.
                sbSQL.AppendFormat(" And ConsumptionTax != {0}", ConTaxRecs[0].TaxRate);

                SystemMaster SMrec = new SystemMaster();
                if (ioSysDB.SelectAction(sbSQL.ToString(), ref SMrec, true))
                {

                    if (!ioSysDB.UpdateFeild(CommonDefine.def_SystemMasterCode, (int)IOMSystem.SystemColumn.ConsumptionTax, ConTaxRecs[0].TaxRate, true))
                    {
                        return false;
                    }

                }

                return true;
            }
            catch (Exception Exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), Exp.Message);
            }
            finally
            {
                ioSysDB.close();
                ioSysDB = null;
                ioConTaxDB.close();
                ioConTaxDB = null;
            }


            return false;
        }
    }

}
