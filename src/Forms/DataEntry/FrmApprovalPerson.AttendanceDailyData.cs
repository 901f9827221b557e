using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmApprovalPerson : Form
    {
        /// <summary>給与締損益対象データを取得SQL文生成処理</summary>
        private void GetPayCompanyDataSQL(ref StringBuilder strSQL, string OrderMonth, string LabourKindName)
        {
            try
            {
                // Approval code 11 selects labour kind 1 and code 12 selects 0; any other code
                // also leaves 0, so the query then targets kind 0.
                int nLabourKindCode = 0;
                switch (m_ApprovalCode)
                {
                    case 11:
                        nLabourKindCode = 1;
                        break;
                    case 12:
                        nLabourKindCode = 0;
                        break;
                }

                // The outer query returns company, date, kind and both counts, but only for groups
                // where every counted detail is approved and no matching mail queue row exists.
                strSQL.Append("Select");
                strSQL.Append(" A.COMPANYCODE");            // 会社コード
                strSQL.Append(", A.TARGETDATE");            // 対象日
                strSQL.Append(", A.LABOURKIND");            // 労務費種別
                // ４.会社対象日労務費区分ごとの全明細数
                strSQL.Append(", A.AllCnt");                // 全明細数
                strSQL.Append(", ifnull(B.SelCnt, 0)");     // 選択明細数
                strSQL.Append(" From");
                // Subquery A counts all payment details per company and date that match the order
                // date and labour kind.
                strSQL.Append(" (Select");
                strSQL.Append("  A1.COMPANYCODE");           // 会社コード
                strSQL.Append(", A1.TARGETDATE");            // 対象日
                strSQL.Append(", A1.LABOURKIND");            // 労務費種別
                // 全明細数
                strSQL.Append(", Count(*) As AllCnt");      // 全明細数
                strSQL.Append("  From billingdatadetail As A2");
                // The inner join on the full key plus DELETEFLG = 0 means a payment detail is
                // counted only when a billing detail that is not flagged deleted matches it.
                strSQL.Append("       Inner Join paymentdatadetail As A1");
                strSQL.Append("             On A2.COMPANYCODE = A1.COMPANYCODE");
                strSQL.Append("             And A2.TARGETDATE = A1.TARGETDATE");
                strSQL.Append("             And A2.SEQNO = A1.SEQNO");
                strSQL.Append("             And A2.LINECOUNT = A1.LINECOUNT");
                strSQL.Append("             And A2.LABOURKIND = A1.LABOURKIND");
                strSQL.Append("             And A2.DELETEFLG = 0");
                strSQL.Append("  Where");
                // m_OrderDate and the labour kind code are written without quotes, unlike the two
                // string arguments at the end.
                strSQL.AppendFormat(" A1.TARGETDATE = {0}", m_OrderDate);
                strSQL.AppendFormat(" And A1.LABOURKIND = {0}", nLabourKindCode);
                // Grouping leaves out LABOURKIND, but the WHERE clause fixes it to one value, so
                // each company and date still forms one group.
                strSQL.Append("  Group By A1.COMPANYCODE, A1.TARGETDATE) As A");
                // Subquery B repeats A's joins and filters and adds APPROVALENDFLG = 1, so SelCnt
                // counts only approved details.
                strSQL.Append(" Inner Join(Select");
                strSQL.Append("  B1.COMPANYCODE");           // 会社コード
                strSQL.Append(", B1.TARGETDATE");            // 対象日
                strSQL.Append(", B1.LABOURKIND");            // 労務費種別
                // 選択明細数
                strSQL.Append(", Count(*) As SelCnt");      // 選択明細数
                strSQL.Append("  From billingdatadetail As B2");
                strSQL.Append("       Inner Join paymentdatadetail As B1");
                strSQL.Append("             On B2.COMPANYCODE = B1.COMPANYCODE");
                strSQL.Append("             And B2.TARGETDATE = B1.TARGETDATE");
                strSQL.Append("             And B2.SEQNO = B1.SEQNO");
                strSQL.Append("             And B2.LINECOUNT = B1.LINECOUNT");
                strSQL.Append("             And B2.LABOURKIND = B1.LABOURKIND");
                strSQL.Append("             And B2.DELETEFLG = 0");
                strSQL.Append("  Where");
                strSQL.AppendFormat(" B1.TARGETDATE = {0}", m_OrderDate);
                strSQL.AppendFormat(" And B1.LABOURKIND = {0}", nLabourKindCode);
                strSQL.Append("       And B1.APPROVALENDFLG = 1");
                strSQL.Append("  Group By B1.COMPANYCODE, B1.TARGETDATE) As B");
                strSQL.Append(" On B.COMPANYCODE = A.COMPANYCODE");
                strSQL.Append(" And B.TARGETDATE = A.TARGETDATE");
                strSQL.Append(" And B.LABOURKIND = A.LABOURKIND");
                strSQL.Append(" Where");
                strSQL.AppendFormat(" A.TARGETDATE = {0}", m_OrderDate);
                strSQL.AppendFormat(" And A.LABOURKIND = {0}", nLabourKindCode);
                // Equal counts mean every detail is approved: 5 of 5 keeps the company, 4 of 5
                // drops it. B is inner joined, so a company with no approved details has no B row
                // and is dropped too.
                strSQL.Append("       And B.SelCnt = A.AllCnt");     // ４.会社対象日労務費区分ごとの全明細数
                // ５.決済詳細通知キューに登録済みテーブル
                strSQL.Append("       And Not Exists(Select * From subconmailqueue As C");
                strSQL.Append("                      Where C.CompanyCode = B.CompanyCode");
                strSQL.AppendFormat("                And C.MailDelivery = {0}", 4);
                // The month and kind name come in as strings and are placed inside single quotes,
                // so they are escaped first.
                strSQL.AppendFormat("                And C.Argument0 = '{0}'", EscapeSqlLiteral(OrderMonth));              // 読み込み対象年月
                strSQL.AppendFormat("                And C.Argument1 = '{0}')", EscapeSqlLiteral(LabourKindName));         // 労務費区分文言
            }
            catch (Exception ex)
            {
                // On an exception the error is logged and strSQL keeps whatever text had been
                // appended up to that point.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>SQL文字列リテラル用エスケープ処理</summary>
        private static string EscapeSqlLiteral(string value)
        {
            // A null value comes back as null.
            if (value == null)
            {
                return value;
            }
            // Backslashes are doubled as well as quotes, for SQL dialects where a backslash
            // escapes the next character; O'Brien\ becomes O''Brien\\.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// 勤怠届出に基づいて勤怠毎日データを作成処理
        /// </summary>
        /// <returns></returns>
        private bool CreateAttDailyData()
        {
            // Five of these objects get a connection and a transaction below; cAttConDB is only
            // used for one read. The finally block closes all six.
            IOAttendanceDailyData cAttDailyDaysDB = new IOAttendanceDailyData();    // 出勤日報情報DB処理
            IOAttendanceNoticeLink linkDB = new IOAttendanceNoticeLink();           // 勤怠届出紐付けDB処理
            IOAttendanceNotice cAttBaseDB = new IOAttendanceNotice();               // 勤怠届出データDB処理
            IOAttNoticeConstrction cAttConDB = new IOAttNoticeConstrction();        // 勤務届出紐付け工事情報DB処理
            IOAttNPaidHolidyaLink p_Paid = new IOAttNPaidHolidyaLink();             // 法定外無給届出と基本情報の紐付け用ＤＢ処理
            IOMPersonInCharge cIOMPerson = new IOMPersonInCharge();                 // 担当者マスターDB処理
            try
            {
                StringBuilder sb = new StringBuilder();
                // The notice type number comes from the form's approval code; the same key built
                // from it is used again for the final update.
                int nAttendanceNo = ClsConvertCode.ConvAppToWorkingNo(m_ApprovalCode);

                sb.Append(cAttBaseDB.CreatePrimarykeyString(m_PersonCode, nAttendanceNo, m_OrderDate, m_OrderNo));
                AttendanceNotice cAttBaseRec = new AttendanceNotice();                      // 勤怠届出キャッチ用
                if (!cAttBaseDB.SelectAction(sb.ToString(), ref cAttBaseRec, true))         // 勤怠届出テーブルを参照
                {
                    System.Windows.Forms.MessageBox.Show("勤怠届出データ取得に失敗しました。", "登録エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return false;
                }
                else
                {
                    // A notice with both ApprovalDate and ApprovalNo above zero is treated as
                    // already approved, so approving it again returns true without writing
                    // anything.
                    if (cAttBaseRec.ApprovalDate > 0 && cAttBaseRec.ApprovalNo > 0)                 // 登録済み
                    {
                        return true;
                    }
                    else
                    {
                        // This fills m_ManDataRec, m_WorkingDataRec and m_WBreakDataRec, which the
                        // builders read. Its result is ignored, so if a lookup fails the fields
                        // keep whatever they held before.
                        SetPersonalData(cAttBaseRec.PersonCode);
                        sb.Clear();
                        sb.Append(cAttConDB.CreatePrimarykeyString(cAttBaseRec.PersonCode, cAttBaseRec.AttendanceNo, cAttBaseRec.AttendanceMonth, cAttBaseRec.OrderNo));
                        List<AttNoticeConstrction> ConstrList = new List<AttNoticeConstrction>();   // 工事データキャッチ用
                        // The result is ignored; an empty list makes the builders use the notice's
                        // Reason instead of a construction name.
                        cAttConDB.SelectAction(sb.ToString(), ref ConstrList, true);    // 勤務届出紐付け工事情報テーブルを参照

                        // Each DB object holds its own connection and transaction; the code below
                        // rolls back all five or commits all five together.
                        cAttDailyDaysDB.connect();
                        cAttDailyDaysDB.beginTran();
                        linkDB.connect();
                        linkDB.beginTran();
                        cIOMPerson.connect();
                        cIOMPerson.beginTran();
                        cAttBaseDB.connect();
                        cAttBaseDB.beginTran();
                        p_Paid.connect();
                        p_Paid.beginTran();

                        // Collects (date packed as yyyymmdd, sequence number) pairs from the
                        // builders; CreateLinkData reads them to create the link rows.
                        List<KeyValuePair<int, int>> DetailList = new List<KeyValuePair<int, int>>();  // リンクデータキャッチ
                        if (!CreateDailydata(cAttDailyDaysDB, linkDB, cIOMPerson, cAttBaseRec, p_Paid, ConstrList, ref DetailList))   // 出勤日報データ生成
                        {
                            linkDB.rollback();
                            cAttDailyDaysDB.rollback();
                            cIOMPerson.rollback();
                            cAttBaseDB.rollback();
                            p_Paid.rollback();
                            System.Windows.Forms.MessageBox.Show("出勤日報データ登録に失敗しました。", "登録エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                            return false;
                        }

                        if (!CreateLinkData(linkDB, cAttBaseRec, DetailList))                   // MY基本申請から毎日明細リンクデータ生成
                        {
                            linkDB.rollback();
                            cAttDailyDaysDB.rollback();
                            cIOMPerson.rollback();
                            cAttBaseDB.rollback();
                            p_Paid.rollback();
                            System.Windows.Forms.MessageBox.Show("勤怠届出紐付けデータ登録に失敗しました。", "登録エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                            return false;
                        }

                        // データ更新
                        cAttBaseRec.ApprovalDate = cAttBaseRec.AttendanceMonth;
                        // Approval is recorded by copying AttendanceMonth into ApprovalDate and
                        // OrderNo into ApprovalNo; both being above zero is the test used at the
                        // start.
                        cAttBaseRec.ApprovalNo = cAttBaseRec.OrderNo;
                        sb.Clear();
                        // Same key as the first read, built from the form's fields rather than
                        // from the record.
                        sb.Append(cAttBaseDB.CreatePrimarykeyString(m_PersonCode, nAttendanceNo, m_OrderDate, m_OrderNo));
                        if (!cAttBaseDB.UpdateAction(sb.ToString(), cAttBaseRec, true))
                        {
                            linkDB.rollback();
                            cAttDailyDaysDB.rollback();
                            cIOMPerson.rollback();
                            cAttBaseDB.rollback();
                            p_Paid.rollback();
                            System.Windows.Forms.MessageBox.Show("勤怠届出データ更新に失敗しました。", "登録エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                            return false;
                        }
                        // Commits happen only after the daily records, links and notice update
                        // have all succeeded.
                        cAttDailyDaysDB.commit();
                        linkDB.commit();
                        cIOMPerson.commit();
                        cAttBaseDB.commit();
                        p_Paid.commit();
                    }
                }
                return true;
            }   
            catch (Exception ex)
            {
                // Any exception is logged and the method returns false; the finally block still
                // closes every object.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                cAttDailyDaysDB.close();
                cAttDailyDaysDB = null;
                linkDB.close();
                linkDB = null;
                cAttBaseDB.close();
                cAttBaseDB = null;
                cAttConDB.close();
                cAttConDB = null;
                cIOMPerson.close();
                cIOMPerson = null;
                p_Paid.close();
                p_Paid = null;
            }
        }

        /// <summary>
        /// 担当者情報から就業時間情報、就業休憩時間情報取得処理
        /// </summary>
        /// <param name="nPersonCode">担当者コード</param>
        /// <returns></returns>
        private bool SetPersonalData(int nPersonCode)
        {
            IOMPersonInCharge cIOMPerson = new IOMPersonInCharge();                 // 担当者マスターDB処理
            IOMWorkingTime cIOMWorking = new IOMWorkingTime();                      // 就業時間情報DB処理
            IOMWorkingTimeBreak cIOMWorkingBreak = new IOMWorkingTimeBreak();       // 就業休憩時間情報DB処理
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(cIOMPerson.CreatePrimarykeyString(nPersonCode));
                // Reads the person into the form field m_ManDataRec, whose WorkingCode picks the
                // working-time record.
                if (!cIOMPerson.SelectAction(sb.ToString(), ref m_ManDataRec, true))        // 担当者マスターテーブルを参照
                {
                    return false;
                }
                else
                {
                    sb.Clear();
                    sb.Append(cIOMWorking.CreatePrimarykeyString(m_ManDataRec.WorkingCode));
                    if (!cIOMWorking.SelectAction(sb.ToString(), ref m_WorkingDataRec, true)) // 就業時間情報テーブルを参照
                    {
                        return false;
                    }
                    else
                    {
                        // The list is cleared first so breaks from an earlier person do not
                        // remain. sb still holds the working-time key, so breaks are read with
                        // that same key.
                        m_WBreakDataRec.Clear();
                        cIOMWorkingBreak.SelectAction(sb.ToString(), ref m_WBreakDataRec, true);    // 就業時間休憩情報テーブルを参照
                        // Returns true whether or not any breaks were found; with none,
                        // CompareTime returns 0 and no break time is subtracted.
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                cIOMPerson.close();
                cIOMPerson = null;
                cIOMWorking.close();
                cIOMWorking = null;
                cIOMWorkingBreak.close();
                cIOMWorkingBreak = null;
            }
        }

        /// <summary>
        /// MY基本申請から勤務実績毎日データを作成処理
        /// </summary>
        /// <param name="dayDB">勤務実績毎日データDB処理</param>
        /// <param name="linkDB">勤怠届出紐付けDB処理</param>
        /// <param name="ManDB">担当者マスターDB処理</param>
        /// <param name="NoticeRec">勤怠届出データ</param>
        /// <param name="PHLinkDB">法定外無給届出紐付けDB処理</param>
        /// <param name="ConstrList">勤務届出紐付け工事情報</param>
        /// <param name="DetailList">勤怠届出紐づき毎日明細（リスト）</param>
        /// <returns></returns>
        private bool CreateDailydata(IOAttendanceDailyData dayDB, IOAttendanceNoticeLink linkDB, IOMPersonInCharge ManDB, AttendanceNotice NoticeRec, IOAttNPaidHolidyaLink PHLinkDB, List<AttNoticeConstrction> ConstrList, ref List<KeyValuePair<int, int>> DetailList)
        {
            try
            {
                // The next sequence number is one more than the count of existing daily records
                // for the person and start date, so 2 existing records give 3.
                int nCount = GetDaliyDataCount(dayDB, NoticeRec) + 1;
                List<AttendanceDailyData> DailyList = new List<AttendanceDailyData>();
                // Types 1 to 4, 6 and 7, and 8 and 9 each go to their own builder. Type 10 and any
                // unlisted type build nothing, which leaves DailyList empty, and the method then
                // returns true.
                switch (NoticeRec.AttendanceNo)
                {
                    case 1:           // 1 有給休暇届出
                    case 2:           // 2 欠勤申請
                    case 3:           // 3 遅刻
                    case 4:           // 4 早退
                        SetDailyDataType01(NoticeRec, ConstrList, nCount, ref DailyList, ref DetailList);
                        break;
                    case 6:           // 6 無休申請
                    case 7:           // 7 傷病欠
                        SetDailyDataType02(NoticeRec, ConstrList, nCount, ref DailyList, ref DetailList);
                        //「無休届」の場合は、「無休届」キ,申請キーでMプラン.法定外無給休暇数を更新
                        if (NoticeRec.AttendanceNo == 6 && NoticeRec.HolidayReason ==1) //欠勤理由が「１：法定外無給休暇」  
                        {
                            // Runs only for notice type 6 with HolidayReason 1, through the person
                            // and paid-holiday link objects whose transactions the caller opened.
                            SetpaidHolidaysCount(ManDB, PHLinkDB, NoticeRec);
                        }
                        break;
                    case 8:           // 8 出勤停止
                    case 9:           // 9 残業
                        SetDailyDataType03(NoticeRec, ConstrList, nCount, ref DailyList, ref DetailList);
                        break;
                    case 10:
                        break;
                }
                StringBuilder sb = new StringBuilder();
                List<AttendanceDailyData> GetData = new List<AttendanceDailyData>();
                foreach (var Data in DailyList)
                {
                    sb.Clear();
                    // Each record is matched on person, date and sequence number: an existing row
                    // is updated and a new one inserted. The first failed write returns false, and
                    // the caller rolls back.
                    sb.Append(dayDB.CreatePrimarykeyString(Data.PersonCode, Data.AttendanceDate, Data.SeqNo));
                    GetData.Clear();
                    dayDB.SelectAction(sb.ToString(), ref GetData, false);
                    if (GetData.Count > 0)
                    {
                        if (!dayDB.UpdateAction(sb.ToString(), Data, false))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!dayDB.InsertAction(Data, false))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// (種別 : 有給、欠勤、遅刻、早退)勤務実績毎日データ(リスト) 生成処理
        /// </summary>
        /// <param name="DataRec">勤怠届出データ</param>
        /// <param name="ConstrList">勤怠届出紐付け工事情報</param>
        /// <param name="DataCount">通番</param>
        /// <param name="DailyList">勤務実績毎日データ(リスト)</param>
        /// <param name="DetailList">勤怠届出紐づき毎日明細（リスト）</param>
        private void SetDailyDataType01(AttendanceNotice DataRec, List<AttNoticeConstrction> ConstrList, int DataCount, ref List<AttendanceDailyData> DailyList, ref List<KeyValuePair<int, int>> DetailList)
        {
            try
            {
                AttendanceDailyData DailyRec = new AttendanceDailyData();
                DailyRec.PersonCode = DataRec.PersonCode;               // 担当者コード
                DailyRec.WorkKindFlg = DataRec.AttendanceNo;            // 勤務実績種別
                // Only the date part of FromDate is kept as the record date.
                DailyRec.AttendanceDate = DataRec.FromDate.Date;        // 勤務実績日
                DailyRec.StartTime = DataRec.FromDate;                  // 開始時間
                DailyRec.CompTime = DataRec.ToDate;                     // 完了時間
                // Hours come straight from the notice's NoticePeriod, not from the start and end
                // times, so breaks are not subtracted for these types.
                DailyRec.DayTimes = Convert.ToDecimal(DataRec.NoticePeriod); // 労働時間
                switch (DataRec.AttendanceNo)
                {
                    case 1:           // 1 有給休暇届出
                    case 3:           // 3 遅刻申請
                        DailyRec.SeqNo = 1;
                        break;
                    case 2:           // 2 欠勤申請
                    case 4:           // 4 早退
                        DailyRec.SeqNo = DataCount;
                        // 残業
                        DailyRec.Overtime = DailyRec.DayTimes;          // 残業
                        DailyRec.OvertimeWA    = DailyRec.DayTimes;     // 白
                        break;
                }
                // Only the first linked construction is used; with none, the notice's reason text
                // fills ActionResult.
                if (ConstrList.Count > 0)
                {
                    DailyRec.ConstructionCode = ConstrList[0].ConstructionCode; // 工事コード
                    DailyRec.ActionResult = ConstrList[0].ConstructionName;     // 工事名
                }
                else
                {
                    DailyRec.ActionResult = DataRec.Reason;
                }
                

                DailyList.Add(DailyRec);    // リストへ挿入

                // Packs the date as year*10000 + month*100 + day; year 1, month 2, day 3 gives
                // 10203. CreateLinkData unpacks it.
                int nData = DailyRec.AttendanceDate.Year * 10000 + DailyRec.AttendanceDate.Month * 100 + DailyRec.AttendanceDate.Day;
                DetailList.Add(new KeyValuePair<int, int>(nData, DailyRec.SeqNo));
            }
            catch (Exception ex)
            {
                // On an exception nothing more is added and the caller carries on with whatever
                // the lists already hold.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 勤務実績毎日データの件数を取得する処理
        /// </summary>
        /// <param name="DataRec"></param>
        /// <returns></returns>
        private int GetDaliyDataCount(IOAttendanceDailyData dayDB, AttendanceNotice DataRec)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // The WHERE part comes from the key builder, given the person, FromDate and
                // sequence 0.
                sb.Append("Select Count(*) From AttendanceDailyData");
                sb.Append(dayDB.CreatePrimarykeyString(DataRec.PersonCode, DataRec.FromDate, 0));
                ArrayList retAry = new ArrayList(); // 返値用格納配列
                dayDB.ExecuteReader(sb.ToString(), ref retAry, false);
                int nTotalCount = 0;
                if (retAry.Count > 0)
                {
                    // The count is read from the first column of the first returned row; no rows
                    // gives 0.
                    nTotalCount = CommonMotions.cnvInt((((object[])retAry[0])[0]));
                }
                return nTotalCount;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // On an exception 0 is returned, so the caller's next sequence number falls back
                // to 1.
                return 0;
            }
        }
        
        /// <summary>
        /// (種別 : 傷病欠、無休申請)勤務実績毎日データ生成処理
        /// </summary>
        /// <param name="DataRec">勤怠届出データ</param>
        /// <param name="ConstrList">勤怠届出紐付け工事情報</param>
        /// <param name="DataCount">通番</param>
        /// <param name="DailyList">勤務実績毎日データ(リスト)</param>
        /// <param name="DetailList">勤怠届出紐づき毎日明細（リスト）</param>
        private void SetDailyDataType02(AttendanceNotice DataRec, List<AttNoticeConstrction> ConstrList, int DataCount, ref List<AttendanceDailyData> DailyList, ref List<KeyValuePair<int, int>> DetailList)
        {
            try
            {
                // TimeSpan.Days counts only whole days, so any span under 24 hours, including one
                // that crosses midnight such as 10:00 to 09:00 the next day, takes the single-day
                // path.
                if ((DataRec.ToDate - DataRec.FromDate).Days < 1)
                {
                    LessThanADayOff(DataRec, ConstrList, DataCount, ref DailyList, ref DetailList);
                }
                else
                {
                    SeveralDaysOff(DataRec, ConstrList, DataCount, ref DailyList, ref DetailList);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// (種別 : 傷病欠、無休申請)勤務実績毎日データ生成処理(1日以内の休み)
        /// </summary>
        /// <param name="DataRec">勤怠届出データ</param>
        /// <param name="ConstrList">勤怠届出紐付け工事情報</param>
        /// <param name="DataCount">通番</param>
        /// <param name="DailyList">勤務実績毎日データ(リスト)</param>
        /// <param name="DetailList">勤怠届出紐づき毎日明細（リスト）</param>
        private void LessThanADayOff(AttendanceNotice DataRec, List<AttNoticeConstrction> ConstrList, int DataCount, ref List<AttendanceDailyData> DailyList, ref List<KeyValuePair<int, int>> DetailList)
        {
            try
            {
                AttendanceDailyData DailyRec = new AttendanceDailyData();
                DailyRec.PersonCode = DataRec.PersonCode;                           // 担当者コード
                DailyRec.WorkKindFlg = DataRec.AttendanceNo;                        // 勤務実績種別
                // The date is passed through its short-date string and back, which keeps only the
                // date part.
                DailyRec.AttendanceDate = CommonMotions.cnvDate(DataRec.FromDate.ToShortDateString());  // 勤務実績日
                if (ConstrList.Count > 0)
                {
                    DailyRec.ConstructionCode = ConstrList[0].ConstructionCode;     // 工事コード
                    DailyRec.ActionResult = ConstrList[0].ConstructionName;         // 工事名
                }
                else
                {
                    DailyRec.ActionResult = DataRec.Reason;
                }
                DailyRec.StartTime = DataRec.FromDate;                              // 開始時間
                DailyRec.CompTime = DataRec.ToDate;                                 // 完了時間
                DailyRec.SeqNo = DataCount;                                         // 通番

                // 就業時間、就業休憩時間取得
                int nBreakTime = CompareTime(DailyRec.StartTime, DailyRec.CompTime);
                // Overlapping break minutes are subtracted from the end minus start.
                TimeSpan time = new TimeSpan(0, nBreakTime, 0);
                TimeSpan diff = DailyRec.CompTime - DailyRec.StartTime - time;
                // Hours are encoded as whole hours plus minutes/100: 7 h 30 m becomes 7.30, not
                // 7.5. Any whole-day part of the span is dropped.
                decimal d = diff.Hours + diff.Minutes / 100.0M;
                DailyRec.DayTimes = d;

                DailyList.Add(DailyRec);    // リストへ挿入

                int nData = DailyRec.AttendanceDate.Year * 10000 + DailyRec.AttendanceDate.Month * 100 + DailyRec.AttendanceDate.Day;
                DetailList.Add(new KeyValuePair<int, int>(nData, DailyRec.SeqNo));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// (種別 : 傷病欠、無休申請)勤務実績毎日データ生成処理(幾日かの休み)
        /// </summary>
        /// <param name="DataRec">勤怠届出データ</param>
        /// <param name="ConstrList">勤怠届出紐付け工事情報</param>
        /// <param name="DataCount">通番</param>
        /// <param name="DailyList">勤務実績毎日データ(リスト)</param>
        /// <param name="DetailList">勤怠届出紐づき毎日明細（リスト）</param>
        private void SeveralDaysOff(AttendanceNotice DataRec, List<AttNoticeConstrction> ConstrList, int DataCount, ref List<AttendanceDailyData> DailyList, ref List<KeyValuePair<int, int>> DetailList)
        {
            try
            {
                // The span is rounded up to whole days. For example, 10:00 on the 1st to 12:00 on
                // the 3rd is 2.08 days, which gives 3 records. An end earlier in its day than the
                // start, such as 13:00 on the 1st to 12:00 on the 3rd (1.96 days), also reaches the
                // 3rd and gets one more record. A count of 0 is raised to 1.
                TimeSpan ts = DataRec.ToDate - DataRec.FromDate;    // 完了日時と開始日時の差を求めます
                // cnvRoundUp rounds the fractional day count up to a whole number.
                int nDays = CommonMotions.cnvRoundUp(ts.TotalDays);
                if (DataRec.ToDate.TimeOfDay > TimeSpan.Zero && DataRec.ToDate.TimeOfDay < DataRec.FromDate.TimeOfDay)
                {
                    nDays++;
                }
                if (nDays < 1)
                {
                    nDays = 1;
                }
                // One record per calendar day, starting at FromDate's date.
                for (int i = 0; i < nDays; i++)
                {
                    DateTime date = DataRec.FromDate.AddDays(i);
                    AttendanceDailyData DailyRec = new AttendanceDailyData();
                    DailyRec.PersonCode = DataRec.PersonCode;                           // 担当者コード
                    DailyRec.WorkKindFlg = DataRec.AttendanceNo;                        // 勤務実績種別
                    DailyRec.AttendanceDate = CommonMotions.cnvDate(date.ToShortDateString());   // 勤務実績日

                    if (ConstrList.Count > 0)
                    {
                        DailyRec.ConstructionCode = ConstrList[0].ConstructionCode;     // 工事コード
                        DailyRec.ActionResult = ConstrList[0].ConstructionName;         // 工事名
                    }
                    else
                    {
                        DailyRec.ActionResult = DataRec.Reason;
                    }
                    // Every day in the range gets the same sequence number; the dates differ, so
                    // the keys stay unique.
                    DailyRec.SeqNo = DataCount;                                         // 通番

                    // The first day runs from the actual start to the standard end time, middle
                    // days cover the standard hours, and the last day runs from the standard start
                    // to the actual end. With exactly 24 hours, for example 09:00 to 09:00, nDays
                    // is 1, so only the first-day branch runs.
                    if (i == 0)
                    {
                        DailyRec.StartTime = DataRec.FromDate;                              // 開始時間
                        // Standard end time comes from m_WorkingDataRec, which SetPersonalData
                        // loaded. If FromDate is later than that time, the span and DayTimes are
                        // negative.
                        DailyRec.CompTime = new DateTime(DataRec.FromDate.Year, DataRec.FromDate.Month, DataRec.FromDate.Day, m_WorkingDataRec.CompTime.Hour, m_WorkingDataRec.CompTime.Minute, 0);
                    }
                    else if (i == nDays - 1)
                    {
                        DailyRec.StartTime = new DateTime(date.Year, date.Month, date.Day, m_WorkingDataRec.StartTime.Hour, m_WorkingDataRec.StartTime.Minute, 0);
                        DailyRec.CompTime = DataRec.ToDate;                                 // 完了時間
                    }
                    else
                    {
                        DailyRec.StartTime = new DateTime(date.Year, date.Month, date.Day, m_WorkingDataRec.StartTime.Hour, m_WorkingDataRec.StartTime.Minute, 0);
                        DailyRec.CompTime = new DateTime(date.Year, date.Month, date.Day, m_WorkingDataRec.CompTime.Hour, m_WorkingDataRec.CompTime.Minute, 0);
                    }

                    // 就業時間、就業休憩時間取得
                    int nBreakTime = CompareTime(DailyRec.StartTime, DailyRec.CompTime);
                    // With standard hours 08:00 to 17:00 and a 12:00 to 13:00 break, 10:00 on day
                    // 1 to 12:00 on day 3 gives 6.00, 8.00 and 4.00 hours.
                    TimeSpan subTime = new TimeSpan(0, nBreakTime, 0);
                    TimeSpan useTime = DailyRec.CompTime - DailyRec.StartTime - subTime;
                    // Same hours-plus-minutes/100 encoding as in the single-day case.
                    DailyRec.DayTimes = useTime.Hours + useTime.Minutes / 100.0M;

                    DailyList.Add(DailyRec);    // リストへ挿入

                    int nData = DailyRec.AttendanceDate.Year * 10000 + DailyRec.AttendanceDate.Month * 100 + DailyRec.AttendanceDate.Day;
                    DetailList.Add(new KeyValuePair<int, int>(nData, DailyRec.SeqNo));
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #region 時間比較
        /// <summary>
        /// 就業時間休憩情報を時間計算用変数に格納処理
        /// </summary>
        private void SetBreakTimeToClass()
        {
            try
            {
                // m_SubTime is rebuilt from m_WBreakDataRec on every call, so it follows the most
                // recently loaded breaks.
                m_SubTime.Clear();
                foreach (WorkingTimeBreak subTime in m_WBreakDataRec)
                {
                    BreakTime BreakTimeRec = new BreakTime();
                    // Break times are set on today's date so that CompareTime, which does the same
                    // to its inputs, compares clock times only.
                    BreakTimeRec.StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, subTime.StartTime.Hour, subTime.StartTime.Minute, 0);
                    BreakTimeRec.CompleteTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, subTime.CompTime.Hour, subTime.CompTime.Minute, 0);
                    TimeSpan time = BreakTimeRec.CompleteTime - BreakTimeRec.StartTime;
                    // The break length in whole minutes; 12:00 to 13:00 gives 60.
                    BreakTimeRec.DiffTime = (int)time.TotalMinutes;
                    m_SubTime.Add(BreakTimeRec);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 指定した時間と現在就業時間の休憩時間の比較処理
        /// </summary>
        /// <param name="StartTime">開始時間</param>
        /// <param name="CompleteTime">完了時間</param>
        /// <returns></returns>
        private int CompareTime(DateTime StartTime, DateTime CompleteTime)
        {
            try
            {
                // Rebuilds the break list before every comparison.
                SetBreakTimeToClass();

                // Start and end are moved onto today's date, so only their clock times count; an
                // end on a later day is compared by its time of day.
                DateTime sDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, StartTime.Hour, StartTime.Minute, 0);
                DateTime cDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, CompleteTime.Hour, CompleteTime.Minute, 0);

                int nBreakTime = 0;
                // With a 12:00 to 13:00 break: 11:00 to 17:00 subtracts 60, 12:30 to 17:00
                // subtracts 30, and 09:00 to 12:15 subtracts 15. A break that lies entirely
                // outside the range adds nothing.
                foreach (BreakTime subTime in m_SubTime)
                {
                    // A break wholly inside the range adds its full length.
                    if (sDateTime <= subTime.StartTime && subTime.CompleteTime <= cDateTime)
                    {
                        nBreakTime = nBreakTime + subTime.DiffTime;
                    }
                    else if (subTime.StartTime <= sDateTime && sDateTime <= subTime.CompleteTime)
                    {
                        // The start falls inside this break, so only the minutes from the start to
                        // the end of the break are added.
                        TimeSpan th = subTime.CompleteTime - sDateTime;
                        nBreakTime = nBreakTime + (int)th.TotalMinutes;
                    }
                    else if (subTime.StartTime <= cDateTime && cDateTime <= subTime.CompleteTime)
                    {
                        // The end falls inside this break, so only the minutes from the start of
                        // the break to the end are added.
                        TimeSpan th = cDateTime - subTime.StartTime;
                        nBreakTime = nBreakTime + (int)th.TotalMinutes;
                    }
                }
                return nBreakTime;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
        }
        #endregion

        /// <summary>
        /// (種別 : 出勤停止、残業)勤務実績毎日データ(リスト) 生成処理
        /// </summary>
        /// <param name="DataRec">勤怠届出データ</param>
        /// <param name="ConstrList">勤怠届出紐付け工事情報</param>
        /// <param name="DataCount">通番</param>
        /// <param name="DailyList">勤務実績毎日データ(リスト)</param>
        /// <param name="DetailList">勤怠届出紐づき毎日明細（リスト）</param>
        private void SetDailyDataType03(AttendanceNotice DataRec, List<AttNoticeConstrction> ConstrList, int DataCount, ref List<AttendanceDailyData> DailyList, ref List<KeyValuePair<int, int>> DetailList)
        {
            try
            {
                AttendanceDailyData DailyRec = new AttendanceDailyData();
                DailyRec.PersonCode = DataRec.PersonCode;                           // 担当者コード
                DailyRec.WorkKindFlg = DataRec.AttendanceNo;                        // 勤務実績種別
                DailyRec.AttendanceDate = CommonMotions.cnvDate(DataRec.FromDate.ToShortDateString());  // 勤務実績日
                if (ConstrList.Count > 0)
                {
                    DailyRec.ConstructionCode = ConstrList[0].ConstructionCode;     // 工事コード
                    DailyRec.ActionResult = ConstrList[0].ConstructionName;         // 工事名
                }
                else
                {
                    DailyRec.ActionResult = DataRec.Reason;
                }
                DailyRec.StartTime = DataRec.FromDate;                              // 開始時間
                DailyRec.CompTime = DataRec.ToDate;                                 // 完了時間
                // Sequence 1 is fixed, so a repeated notice for the same day updates the existing
                // row.
                DailyRec.SeqNo = 1;                                                 // 通番

                // 就業時間、就業休憩時間取得
                int nBreakTime = CompareTime(DailyRec.StartTime, DailyRec.CompTime);
                // Hours are end minus start minus overlapping breaks, encoded as hours plus
                // minutes/100.
                TimeSpan time = new TimeSpan(0, nBreakTime, 0);
                TimeSpan diff = DailyRec.CompTime - DailyRec.StartTime - time;
                decimal d = diff.Hours + diff.Minutes / 100.0M;
                DailyRec.DayTimes = d;
                // For type 9 the same hours also go into both overtime fields.
                if (DailyRec.WorkKindFlg == 9)
                {
                    DailyRec.Overtime = d;          // 残業
                    DailyRec.OvertimeWA = d;        // 白
                }

                DailyList.Add(DailyRec);    // リストへ挿入

                int nData = DailyRec.AttendanceDate.Year * 10000 + DailyRec.AttendanceDate.Month * 100 + DailyRec.AttendanceDate.Day;
                DetailList.Add(new KeyValuePair<int, int>(nData, DailyRec.SeqNo));

                // Type 9 stops here with one record; only type 8 goes on to add a second record.
                if (DataRec.AttendanceNo == 9)
                {
                    return;
                }

                // 振替休日データ
                AttendanceDailyData Data = new AttendanceDailyData();
                // A second record for type 8, placed on the notice's TransferDay.
                Data.PersonCode = DataRec.PersonCode;                                                   // 担当者コード
                Data.WorkKindFlg = DataRec.AttendanceNo;                                                // 勤務実績種別
                // Dated TransferDay rather than FromDate.
                Data.AttendanceDate = CommonMotions.cnvDate(DataRec.TransferDay.ToShortDateString());   // 勤務実績日
                // Construction code -1 is set directly, not taken from ConstrList.
                Data.ConstructionCode = -1;
                string strData = "";
                switch(DataRec.AttendanceNo)
                {
                    case 8:
                        // Joins s_THD_String, a full-width space and FromDate's year, month and
                        // day into the note text. Only case 8 sets it, and only type 8 reaches
                        // this point.
                        strData = string.Format("{0}\u3000{1}年{2}月{3}日の振替による休み", s_THD_String, DataRec.FromDate.Year, DataRec.FromDate.Month, DataRec.FromDate.Day);
                        break;
                }
                Data.ActionResult = strData;
                // The transfer day's times are the standard working hours from m_WorkingDataRec.
                Data.StartTime = new DateTime(DataRec.TransferDay.Year, DataRec.TransferDay.Month, DataRec.TransferDay.Day, m_WorkingDataRec.StartTime.Hour, m_WorkingDataRec.StartTime.Minute, 0);
                Data.CompTime = new DateTime(DataRec.TransferDay.Year, DataRec.TransferDay.Month, DataRec.TransferDay.Day, m_WorkingDataRec.CompTime.Hour, m_WorkingDataRec.CompTime.Minute, 0);
                Data.SeqNo = 1;
                // Hours are copied from the first record, not worked out from the standard times
                // set above.
                Data.DayTimes = d;

                DailyList.Add(Data);    // リストへ挿入

                int nData2 = Data.AttendanceDate.Year * 10000 + Data.AttendanceDate.Month * 100 + Data.AttendanceDate.Day;
                // Uses DailyRec.SeqNo, which equals Data.SeqNo because both are 1.
                DetailList.Add(new KeyValuePair<int, int>(nData2, DailyRec.SeqNo));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 届出に基づく明細リンクデータ生成処理
        /// </summary>
        /// <param name="LinkDB">届出に基づく明細リンクデータDB処理</param>
        /// <param name="DataRec">勤怠届出データ</param>
        /// <param name="DetailList">勤怠届出紐づき毎日明細（リスト）</param>
        /// <returns></returns>
        private bool CreateLinkData(IOAttendanceNoticeLink LinkDB, AttendanceNotice DataRec, List<KeyValuePair<int, int>> DetailList)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // Link rows are keyed by the notice's person, type, month and order number.
                sb.Append(LinkDB.CreatePrimarykeyString(DataRec.PersonCode, DataRec.AttendanceNo, DataRec.AttendanceMonth, DataRec.OrderNo));
                List<AttendanceNoticeLink> ListRec = new List<AttendanceNoticeLink>();
                LinkDB.SelectAction(sb.ToString(), ref ListRec, false);
                // Existing links for this notice are deleted first, so the new set replaces them;
                // with an empty DetailList the method only deletes and returns true.
                if (ListRec.Count > 0)
                {
                    LinkDB.DeleteAction(sb.ToString(), false);
                }   
                // A single record object is reused, and every field is set again before each
                // insert.
                AttendanceNoticeLink linkRec = new AttendanceNoticeLink();
                foreach (KeyValuePair<int, int> Detail in DetailList)
                {
                    linkRec.PersonCode = DataRec.PersonCode;        // 担当者コード
                    linkRec.AttendanceNo = DataRec.AttendanceNo;    // 届出Ｎｏ
                    linkRec.AttendanceMonth = DataRec.AttendanceMonth;// 届出年月
                    linkRec.OrderNo = DataRec.OrderNo;              // 管理Ｎｏ
                    // Unpacks the yyyymmdd key: 10203 gives year 1, month (10203 - 10000) / 100 =
                    // 2, and day 3.
                    int nYear = CommonMotions.cnvTruncate(Detail.Key / 10000);            // 年
                    int nMonth = CommonMotions.cnvTruncate((Detail.Key - nYear * 10000) / 100); // 月
                    int nDate = Detail.Key - nYear * 10000 - nMonth * 100;              // 日

                    // The unpacked parts must form a real date; otherwise the DateTime constructor
                    // throws, and the catch returns false.
                    linkRec.DailyDate = new DateTime(nYear, nMonth, nDate);             // 明細日付

                    linkRec.SeqNo = Detail.Value;                   // 明細通番
                    if (!LinkDB.InsertAction(linkRec, false))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
     }
}
