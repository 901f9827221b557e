/*
 * Undoes the effects of an attendance notice when its request is rejected, and holds the column
 * and field positions the approval form uses. NotApprovalNextProcess switches on m_ApprovalCode
 * and, for 14 to 23, calls DeleteAttDailyData, which reads the notice, opens a transaction on each
 * of five DB objects, gives back paid leave through RestorePerson when the code is 19 and
 * HolidayReason is 1, removes the linked daily rows through DeleteDailydata, clears the notice's
 * approval date and number, and commits. SetpaidHolidaysCount is the reverse of RestorePerson: it
 * deducts leave and records in a link row what RestorePerson later adds back.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;


namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 承認処理の画面
    /// </summary>
    public partial class FrmApprovalPerson : Form
    {
        /// <summary>インターフェース（ログ出力用）</summary>
        private static readonly ILog logger =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>画面表示用の各プロパティの定義</summary>
        private enum DispHeader
        {
            /// <summary>
            /// 表示列項目
            /// </summary>
            PersonName = 0,
            /// <summary>
            /// Members count up from PersonName's 0, so each value is a position: ApprovalStatus is
            /// 3 and ApprovalDate is 11.
            /// </summary>
            DepartmentName,
            ApprovalName,
            ApprovalStatus,
            ApprovalDepartmentName,
            ApprovalDisplayString,
            PetitionName,           //申請者名
            PetitionStatus,         //申請状態
            PetitionHopeDates,       //作業日
            PetitionDepartmentName, //申請者が属する部課名称
            ApprovalProcess,       //A-ProcessCode  B-ApprovalCode 申請履歴取得に使用 
            ApprovalDate           //申請者の報告日
        }

        // グリッドの列項目
        private enum DspGridCol
        {
            /// <summary>
            /// 表示列項目
            ///   08.ApprovalCode     : 承認者コード
            ///   15.LineCount        : 行
            ///   52.ApprovalName     : 承認者名
            ///   53.ApprovalStatus   : 承認状態
            ///   43.ApprovalDate     : 承認日
            ///   49.DepartmentName   : 部課名
            ///   50.DisplayString    : 表示文字列
            ///   55.ApprovalAuthority: 承認権限
            /// </summary>
            ApprovalPersonCode = 0,
            /// <summary>
            /// Values follow the order in which InitializeComponent adds the grid columns
            /// (Column01, 02, 03, 06, 07, 04, 05, 08), so position 0 is the hidden code column and
            /// 7 is the hidden authority column; reordering either side misaligns them.
            /// </summary>
            LineCount,
            ApprovalName,
            ApprovalStatus,
            ApprovalExecuteDate,
            DepartmentName,
            DisplayString,
            ApprovalAuthority
        }


        /// <summary>
        /// 承認者リストの表示項目
        /// </summary>
        private enum ReadAppList
        {
            /// <summary>
            /// Each approver-list entry is read by these positions, 0 to 2.
            /// </summary>
            ApprovalPersonCode = 0, //承認者コード
            DisplayOrder,           //表示プロセス
            LastApproval           //最終承認フラグ
        }

        /// <summary>
        /// 申請一時保存テーブルから取得する項目
        /// </summary>
        private enum PetitionDataOrder
        {
            #region 表示項目
            /// <summary>
            /// The display fields take positions 0 to 8.
            /// </summary>
            ApprovalStatus = 0,
            ApprovalLimitDates,
            InputComment,
            PersonName,
            DisplayString,
            DepartmentString,
            EntryDate,
            PetDepartmentCode,     //申請者の部課コード 申請者の属する部課までは承認権限や表示プロセスに関係する
            /// <summary>
            /// The leading commas carry the list past the region boundary, so PetPersonCode is 9
            /// and PetPersonName is 10.
            /// </summary>
            PetDepartmentString     //申請者の部課名
            #endregion
            #region 保存用項目

            , PetPersonCode        //申請者のコード
            , PetPersonName       //申請者氏名変更履歴登録用
            #endregion
        }

        /// <summary>休憩時間格納クラス</summary>
        private class BreakTime
        {
            /// <summary>
            /// Both times default to DateTime.Now when the object is created, not to
            /// DateTime.MinValue, and DiffTime defaults to 0.
            /// </summary>
            public DateTime StartTime
            {
                get { return m_StartTime; }
                set { m_StartTime = value; }
            }

            public DateTime CompleteTime
            {
                get { return m_CompleteTime; }
                set { m_CompleteTime = value; }
            }

            public int DiffTime
            {
                get { return m_DiffTime; }
                set { m_DiffTime = value; }
            }

            //フィールド
            private DateTime m_StartTime = DateTime.Now;         //休憩開始
            private DateTime m_CompleteTime = DateTime.Now;     //休憩終了
            private Int32 m_DiffTime;                  //休憩時間

        }

        #region SetpaidHolidaysCount -有給消化日数の取得
        /// <summary>
        /// 有給消化日数の取得
        /// </summary>
        /// <param name="ManDB">担当者マスタDBクラス</param>
        /// <param name="PHLinkDB">有給休暇消化紐付テーブルのDBクラス</param>
        /// <param name="NoticeRec">勤怠届出データ</param>
        /// <returns></returns>
        private bool SetpaidHolidaysCount(IOMPersonInCharge ManDB, IOAttNPaidHolidyaLink PHLinkDB,
                        AttendanceNotice NoticeRec)
        {
            try
            {
                //担当者マスタを取得
                StringBuilder SqlWhere = new StringBuilder();
                // This where clause is kept and reused by the update below, so the row that is
                // read is the same row that is written back.
                SqlWhere.Append(ManDB.CreatePrimarykeyString(NoticeRec.PersonCode));
                PersonInChargeMaster ManRec = new PersonInChargeMaster();
                if (!ManDB.SelectAction(SqlWhere.ToString(), ref ManRec, false))
                {
                    MessageBox.Show("担当者マスタ取得エラー", "登録エラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }

                //有給休暇消化紐付テーブルを設定
                AttNPaidHolidyaLink PaidHoLink = new AttNPaidHolidyaLink();
                // The link row is keyed by the notice's person, attendance number, month and order
                // number, the same four values RestorePerson uses to find it.
                PaidHoLink.PersonCode = NoticeRec.PersonCode;
                PaidHoLink.AttendanceNo = NoticeRec.AttendanceNo;
                PaidHoLink.AttendanceMonth = NoticeRec.AttendanceMonth;
                PaidHoLink.OrderNo = NoticeRec.OrderNo;

                //有給休暇日数の設定
                decimal PreDay = 0;
                // Current-year balance is used first; only the shortfall (PreDay) is taken from
                // last year's carry-over. Example: balance 3, request 5 gives CurrentYear 3,
                // PreDay 2.
                if (ManRec.PaidVacationDays >= (decimal)NoticeRec.NoticePeriod)
                {
                    // The whole request fits the current-year balance. Example: balance 5, request
                    // 2 records CurrentYear 2 and leaves the balance at 3. PreDay stays 0, so the
                    // carry-over is untouched.
                    PaidHoLink.CurrentYear = (decimal)NoticeRec.NoticePeriod;
                    ManRec.PaidVacationDays -= (decimal)NoticeRec.NoticePeriod;
                }
                else
                {
                    // A zero or negative current-year balance contributes nothing, so the whole
                    // request falls to last year's carry-over.
                    if (ManRec.PaidVacationDays > 0)
                    {
                        //今年度有給が残日数を使用する
                        PreDay = (decimal)NoticeRec.NoticePeriod - ManRec.PaidVacationDays;
                        // Equals the remaining current-year balance, since PreDay is the request
                        // minus that balance. Example: request 5, balance 3 gives 5 - 2 = 3.
                        PaidHoLink.CurrentYear = (decimal)NoticeRec.NoticePeriod - PreDay;

                        ManRec.PaidVacationDays = 0;
                    }
                    else
                    {
                        //今年有給が残数が0日の場合
                        PreDay = (decimal)NoticeRec.NoticePeriod;
                    }
                }

                //昨年度有給繰越日数の設定
                if (PreDay != 0)
                {
                    // The link record stores what was taken from each balance, so RestorePerson
                    // later adds back exactly what was recorded here.
                    PaidHoLink.PreviousYear = PreDay;
                    // When the carry-over cannot cover PreDay, the shortfall is moved into the
                    // current-year balance as a negative value. Example: carry-over 1, PreDay 2
                    // lowers the current-year balance by 1 and leaves the carry-over at 0.
                    if (ManRec.PaidVacationDaysPrev < PreDay)
                    {
                        //今年に昨年までの差繰越計算
                        PaidHoLink.CurrentYear += PreDay - ManRec.PaidVacationDaysPrev;
                        // CurrentYear plus PreviousYear still equals the request. Example: balance
                        // 0, carry-over 1, request 2 gives PreDay 2, records CurrentYear 1 and
                        // PreviousYear 1, and leaves the balance at -1. RestorePerson later brings
                        // the balance back to 0 and the carry-over back to 1.
                        PaidHoLink.PreviousYear = ManRec.PaidVacationDaysPrev;
                        ManRec.PaidVacationDays += ManRec.PaidVacationDaysPrev - PreDay;
                        ManRec.PaidVacationDaysPrev = 0;
                    }
                    else
                    {
                        // The carry-over covers the rest. Example: carry-over 4, PreDay 2 leaves a
                        // carry-over of 2.
                        ManRec.PaidVacationDaysPrev -= PreDay;
                    }
                }

                //担当者マスタを更新
                if (!ManDB.UpdateAction(SqlWhere.ToString(), ManRec, false))
                {
                    // Neither this return nor the ones below roll anything back in this method;
                    // undoing the master update depends on the transaction held by whoever owns
                    // ManDB.
                    MessageBox.Show("担当者マスタ更新エラー", "登録エラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }

                //有給休暇消化紐付テーブルを登録
                if (!PHLinkDB.InsertAction(PaidHoLink, false))
                {
                    MessageBox.Show("有給休暇消化紐付データ作成エラー", "登録エラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }

                // Both the master update and the link insert have succeeded at this point.
                return true;
            }
            catch (Exception ex)
            {
                // An exception ends as false with only a log entry and no message box.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
        #endregion

        #region NotApprovalNextProcess -次回申請者への通知
        /// <summary>
        /// 次回申請者への通知
        /// </summary>
        private void NotApprovalNextProcess()
        {
            try
            {
                // Only codes 14 to 23 do any work. Codes 8 to 13 are explicit no-ops, and any
                // other code matches no case, so nothing happens for it.
                switch (m_ApprovalCode)
                {
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                    case 23:
                        // The bool result is not used here, so failures reach the user only
                        // through DeleteAttDailyData's own message boxes and log entries.
                        DeleteAttDailyData();
                        break;

                    case 8:
                        break;

                    case 9:
                        break;

                    case 10:
                        break;

                    case 11:
                        break;

                    case 12:
                        break;

                    case 13:
                        break;
                }

            }
            catch (Exception ex)
            {
                // Errors here are logged only; nothing is shown to the user.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region DeleteAttDailyData -申請却下によるデータ削除と更新
        /// <summary>
        /// 申請却下によるデータ削除と更新
        /// </summary>
        /// <returns>正常:true  異常:false</returns>
        private bool DeleteAttDailyData()
        {
            // All six DB objects are created before the try, so the finally block can close each
            // of them on every path.
            IOAttendanceDailyData DayDB = new IOAttendanceDailyData();      //出勤日報テーブルのDB
            IOAttendanceNoticeLink LinkDB = new IOAttendanceNoticeLink();   //勤怠届出紐付データ
            IOAttendanceNotice NoticeDB = new IOAttendanceNotice();         //勤怠届出データ
            IOAttNoticeConstrction ConsDB = new IOAttNoticeConstrction();   //勤怠届出工事データ
            IOAttNPaidHolidyaLink PHLinkDB = new IOAttNPaidHolidyaLink();   //有給休暇消化紐付テーブル
            IOMPersonInCharge ManDB = new IOMPersonInCharge();              //担当者マスタ

            try
            {
                //申請コードの変換 
                int AppNo = ClsConvertCode.ConvAppToWorkingNo(m_ApprovalCode);   //申請番号

                //勤怠届出テーブルから却下データを取得
                StringBuilder SqlWhere = new StringBuilder();
                SqlWhere.Append(NoticeDB.CreatePrimarykeyString(m_PersonCode, AppNo, m_OrderDate,
                    m_OrderNo));
                AttendanceNotice NoticeRec = new AttendanceNotice();
                // The notice is read before any transaction starts, so a missing notice ends here
                // with nothing to roll back.
                if (!NoticeDB.SelectAction(SqlWhere.ToString(), ref NoticeRec, true))
                {
                    MessageBox.Show("勤怠届出データ取得に失敗しました。", "登録エラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }

                //データベーストランザクション開始
                DayDB.connect();
                DayDB.beginTran();
                LinkDB.connect();
                LinkDB.beginTran();
                ManDB.connect();
                ManDB.beginTran();
                NoticeDB.connect();
                NoticeDB.beginTran();
                PHLinkDB.connect();
                PHLinkDB.beginTran();

                //有給休暇情報の更新
                if (m_ApprovalCode == 19 && NoticeRec.HolidayReason == 1)
                {
                    if (!RestorePerson(PHLinkDB, ManDB, NoticeRec))
                    {
                        // Every path that returns false after the transactions start rolls back
                        // all five before it leaves.
                        LinkDB.rollback();
                        DayDB.rollback();
                        ManDB.rollback();
                        NoticeDB.rollback();
                        PHLinkDB.rollback();
                        return false;
                    }
                }

                //出勤日報データの削除
                if (!DeleteDailydata(DayDB, LinkDB, NoticeRec).Equals(true))
                {
                    LinkDB.rollback();
                    DayDB.rollback();
                    ManDB.rollback();
                    NoticeDB.rollback();
                    PHLinkDB.rollback();
                    return false;
                }

                // Zeroing both fields marks the notice as no longer approved; the update below
                // writes them back under the same primary key.
                NoticeRec.ApprovalDate = 0;
                NoticeRec.ApprovalNo = 0;

                //勤怠届出データからデータ更新
                SqlWhere.Clear();
                SqlWhere.Append(NoticeDB.CreatePrimarykeyString(m_PersonCode, AppNo, m_OrderDate,
                    m_OrderNo));
                // The key is rebuilt from the same form fields, so the update writes to the row
                // selected above.
                if (!NoticeDB.UpdateAction(SqlWhere.ToString(), NoticeRec, true))
                {
                    LinkDB.rollback();
                    DayDB.rollback();
                    ManDB.rollback();
                    NoticeDB.rollback();
                    PHLinkDB.rollback();
                    MessageBox.Show("勤怠届出データ更新に失敗しました。", "登録エラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }

                // The five commits are separate calls on separate connections; a failure part-way
                // through leaves the earlier commits in place.
                DayDB.commit();
                LinkDB.commit();
                ManDB.commit();
                NoticeDB.commit();
                PHLinkDB.commit();
                return true;

            }
            catch (Exception ex)
            {
                // An exception is only logged and turns into false; the finally block then closes
                // every connection.
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // ConsDB is closed here even though it is never connected in this method.
                DayDB.close();
                DayDB = null;
                LinkDB.close();
                LinkDB = null;
                NoticeDB.close();
                NoticeDB = null;
                ConsDB.close();
                ConsDB = null;
                ManDB.close();
                ManDB = null;
                PHLinkDB.close();
                PHLinkDB = null;
            }
        }
        #endregion

        #region RestorePerson -有給情報の修正
        /// <summary>
        /// 有給情報の修正
        /// </summary>
        /// <param name="PHLinkDB">有給休暇消化紐付テーブルのDB</param>
        /// <param name="ManDB">担当者マスタDB</param>
        /// <param name="NoticeRec">勤怠届出テーブル</param>
        /// <returns></returns>
        private bool RestorePerson(IOAttNPaidHolidyaLink PHLinkDB, IOMPersonInCharge ManDB,
            AttendanceNotice NoticeRec)
        {
            try
            {
                //有給休暇消化紐付テーブルより消化日数を取得
                StringBuilder SqlWhere = new StringBuilder();
                // The key comes from the notice record's own fields, which matches how
                // SetpaidHolidaysCount keyed the row it inserted.
                SqlWhere.Append(PHLinkDB.CreatePrimarykeyString(NoticeRec.PersonCode,
                    NoticeRec.AttendanceNo, NoticeRec.AttendanceMonth, NoticeRec.OrderNo));
                AttNPaidHolidyaLink PaidHoLink = new AttNPaidHolidyaLink();
                // A missing link row means no leave was deducted for this notice, so it counts as
                // success and nothing is changed.
                if (!PHLinkDB.SelectAction(SqlWhere.ToString(), ref PaidHoLink, false))
                {
                    return true;    //有給データがない時はデータ操作をしない
                }

                //担当者マスタより残日数を取得
                PersonInChargeMaster ManRec = new PersonInChargeMaster();
                // The builder is cleared and refilled with the master key, which the update below
                // reuses.
                SqlWhere.Clear();
                SqlWhere.Append(ManDB.CreatePrimarykeyString(NoticeRec.PersonCode));
                if (!ManDB.SelectAction(SqlWhere.ToString(), ref ManRec, false))
                {
                    MessageBox.Show("担当者マスタ取得エラー", "登録エラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }

                //残日数に有給消化日数を加算
                ManRec.PaidVacationDays += PaidHoLink.CurrentYear;
                ManRec.PaidVacationDaysPrev += PaidHoLink.PreviousYear;

                //担当者マスタを更新
                if (!ManDB.UpdateAction(SqlWhere.ToString(), ManRec, false))
                {
                    MessageBox.Show("担当者マスタ更新エラー", "登録エラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }

                //紐付データを削除
                SqlWhere.Clear();
                // The link key has to be rebuilt because SqlWhere held the master key at this
                // point.
                SqlWhere.Append(PHLinkDB.CreatePrimarykeyString(NoticeRec.PersonCode,
                    NoticeRec.AttendanceNo, NoticeRec.AttendanceMonth, NoticeRec.OrderNo));
                // The link row is deleted after the master update so the same days cannot be given
                // back twice.
                if (!PHLinkDB.DeleteAction(SqlWhere.ToString(), false))
                {
                    // A false return makes DeleteAttDailyData roll back ManDB, so the master
                    // update above is undone with it.
                    MessageBox.Show("有給休暇消化紐付データ削除エラー", "登録エラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // An exception also returns false, which makes DeleteAttDailyData roll back all
                // five transactions.
                return false;
            }
        }
        #endregion

        #region DeleteDailydata -出退勤日報データの削除
        /// <summary>
        /// 出退勤日報データの削除
        /// </summary>
        /// <param name="dayDB">出勤日報テーブルのDB</param>
        /// <param name="linkDB">勤怠届出紐付テーブルのDB</param>
        /// <param name="NoticeRec">勤怠届出データ</param>
        private bool DeleteDailydata(IOAttendanceDailyData dayDB, IOAttendanceNoticeLink linkDB, 
            AttendanceNotice NoticeRec)
        {
            try
            {
                //対象の勤怠届出データを取得
                StringBuilder SqlWhere = new StringBuilder();
                SqlWhere.Clear();
                // The select is used only as an existence check; the rows it reads are not used
                // after the count.
                SqlWhere.Append("select * From AttendanceDailyData");
                SqlWhere.Append("       Where (PersonCode, AttendanceDate, SeqNo)");
                SqlWhere.Append("       in (Select B.PersonCode, B.DailyDate, B.SeqNo From attendancenoticelink As B");
                SqlWhere.AppendFormat("            Where B.PersonCode = {0}", NoticeRec.PersonCode);
                SqlWhere.AppendFormat("            And B.AttendanceNo = {0}", NoticeRec.AttendanceNo);
                SqlWhere.AppendFormat("            And B.AttendanceMonth = {0}", NoticeRec.AttendanceMonth);
                SqlWhere.AppendFormat("            And B.OrderNo = {0})", NoticeRec.OrderNo);
                ArrayList DayAry = new ArrayList();
                dayDB.ExecuteReader(SqlWhere.ToString(), ref DayAry, false);

                //レコード確認
                if(DayAry.Count < 1)
                {
                    return true;
                }

                //勤怠日報テーブルから削除
                SqlWhere.Clear();
                // The daily rows are deleted first because this subquery reads
                // attendancenoticelink. Deleting the link rows first would leave the subquery
                // empty, and no daily row would be removed.
                SqlWhere.Append("Delete From AttendanceDailyData");
                SqlWhere.Append("       Where (PersonCode, AttendanceDate, SeqNo)");
                SqlWhere.Append("       in (Select B.PersonCode, B.DailyDate, B.SeqNo From attendancenoticelink As B");
                // Key values are formatted straight into the SQL, so they must stay numeric for
                // the statement to be valid.
                SqlWhere.AppendFormat("            Where B.PersonCode = {0}", NoticeRec.PersonCode);
                SqlWhere.AppendFormat("            And B.AttendanceNo = {0}", NoticeRec.AttendanceNo);
                SqlWhere.AppendFormat("            And B.AttendanceMonth = {0}", NoticeRec.AttendanceMonth);
                SqlWhere.AppendFormat("            And B.OrderNo = {0})", NoticeRec.OrderNo);
                if (!dayDB.ExecuteNonQuery(SqlWhere.ToString(), false))
                {
                    // Failure shows a message and returns false. DeleteAttDailyData then rolls
                    // back dayDB's transaction, which holds both deletes.
                    MessageBox.Show("出勤日報データ削除エラー", "登録エラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }

                //勤怠届出紐付テーブルから削除
                SqlWhere.Clear();
                // The link rows for the notice are removed by the same four key values used in the
                // subquery above.
                SqlWhere.Append("Delete From attendancenoticelink");
                SqlWhere.AppendFormat(" Where PersonCode = {0}", NoticeRec.PersonCode);
                SqlWhere.AppendFormat(" And AttendanceNo = {0}", NoticeRec.AttendanceNo);
                SqlWhere.AppendFormat(" And AttendanceMonth = {0}", NoticeRec.AttendanceMonth);
                SqlWhere.AppendFormat(" And OrderNo = {0}", NoticeRec.OrderNo);
                // The link delete runs on dayDB's connection, so it is part of dayDB's
                // transaction, not linkDB's.
                if (!dayDB.ExecuteNonQuery(SqlWhere.ToString(), false))
                {
                    MessageBox.Show("勤怠届出紐付けデータ削除エラー", "登録エラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }

                // Both deletes have succeeded; the commit is left to DeleteAttDailyData.
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // An exception also ends as false, which DeleteAttDailyData handles like any other
                // failure by rolling back.
                return false;
            }

        }
        #endregion

        #region SetRequestMail -
        /// <summary>
        /// テスト用
        /// </summary>
        private void SetRequestMail()
        {
            // db and MailDB are created before the try, so the finally block can close both on
            // every path.
            IOAllFreeSQL db = new IOAllFreeSQL();
            IOSubConMailQueue MailDB = new IOSubConMailQueue();

            try
            {
                // Overwrites the form's approval code and order date, which changes how later
                // approval processing on this form behaves.
                m_ApprovalCode = 12;
                m_OrderDate = 201912;
          
                db.connect();
                // Only MailDB opens a transaction; reads through db are not part of it.
                MailDB.connect();
                MailDB.beginTran();

                // A false result rolls back MailDB and leaves without any message from this
                // method.
                if (!CreateSubconMailQueue(db, MailDB))
                {
                    MailDB.rollback();
                    return;
                }

                MailDB.commit();
                // The completion message appears only after the commit has been made.
                MessageBox.Show("処理終了");

                return;

            }
            catch (Exception ex)
            {
                // An exception is only logged; the finally block still closes both connections.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                db.close();
                db = null;
                MailDB.close();
                MailDB = null;
            }
        }
        #endregion

    }
}
