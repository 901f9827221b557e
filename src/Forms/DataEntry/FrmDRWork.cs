/*
 * Shows one employee's attendance for a chosen month in a grid with one row per calendar day, and
 * saves the grid back by replacing that month's records in a single transaction. Load resolves the
 * month from TargetDate, shows the employee name, fills the grid and only then starts reacting to
 * month changes. DataDisplay and DataEntry both build their condition with CreateMonthWhere, so
 * the rows read and the rows deleted are the same employee, month and SeqNo. Saving rebuilds each
 * day's date from the row position, so it relies on the grid holding the month's days in order
 * from the first. Closing calls ClsExcute.BackProcess unless SubForm is set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 出勤日報
    /// 社員の1か月分の出勤（出勤種類・開始・終了時刻・工事・作業内容）を勤怠日次データ（AttendanceDailyData）へ登録する。
    /// </summary>
    public partial class FrmDRWork : Form
    {
        #region メンバー変数
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 出勤種類名称（AttendanceDailyData.WorkKindFlgDefの並び）
        /// </summary>
        public static readonly string[] s_WorkKindString = new string[] { "通常勤務", "早出", "残業", "遅刻", "早退", "外出", "有給休暇", "欠勤", "振替休日", "休日出勤", "代休", "休日" };

        /// <summary>
        /// グリッドの列
        /// </summary>
        private enum GridColumn : int
        {
            /// <summary>
            /// These values are used as cell indexes, so their order must match the order of the
            /// columns added to dgvDays in the designer.
            /// </summary>
            Date = 0,
            Week,
            WorkKind,
            StartTime,
            CompTime,
            ConstructionCode,
            ActionResult,
            WorkingComment,
        }

        /// <summary>
        /// 勤怠日次データの連番
        /// </summary>
        private const int s_SeqNo = 1;
        #endregion

        #region プロパティ
        /// <summary>社員コード</summary>
        public int PersonCode { get; set; }
        /// <summary>対象年月（yyyyMM、0..当月）</summary>
        public int TargetDate { get; set; }
        /// <summary>工事コード</summary>
        public int ConstructionCode { get; set; }
        /// <summary>編集禁止</summary>
        public bool EditLock { get; set; }
        /// <summary>子画面として開かれた（処理の戻りを行わない）</summary>
        public bool SubForm { get; set; }
        /// <summary>親画面も終了させる</summary>
        public bool ParentEnd { get; set; }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmDRWork()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmDRWork_Load(object sender, EventArgs e)
        {
            try
            {
                // Must run before DataDisplay, which puts these same strings into the combo cells
                // and expects them among the column's items.
                colWorkKind.Items.AddRange(s_WorkKindString);
                DateTime month = DateTime.Today;
                // TargetDate / 100 gives the year and TargetDate % 100 the month; zero or less
                // keeps today's month, and a month part outside 1..12 throws into the catch below.
                if (TargetDate > 0)
                {
                    month = new DateTime(TargetDate / 100, TargetDate % 100, 1);
                }
                lblPerson.Text = GetPersonName();
                dtpMonth.Value = new DateTime(month.Year, month.Month, 1);
                DataDisplay();
                // Subscribed only after the first DataDisplay, so setting dtpMonth.Value above
                // does not load the grid a second time.
                dtpMonth.ValueChanged += new EventHandler(dtpMonth_ValueChanged);
                // With EditLock the grid is read-only and there is no way to save.
                btnDataEntry.Enabled = !EditLock;
                dgvDays.ReadOnly = EditLock;
            }
            catch (Exception ex)
            {
                // Failures are only logged; the form stays open, possibly with an empty or partly
                // filled grid.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void dtpMonth_ValueChanged(object sender, EventArgs e)
        {
            DataDisplay();
        }

        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            // DataEntry returns false when the delete or any insert fails, or when an exception
            // occurs; the form then stays open with its input intact.
            if (!DataEntry())
            {
                MessageBox.Show("出勤日報の登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            CommonMotions.EntryEndMessage("出勤日報");
            Close();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmDRWork_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!SubForm)
            {
                // Runs on every close path, including the Close after a successful save.
                ClsExcute.BackProcess();
            }
        }
        #endregion

        #region 表示
        /// <summary>
        /// 社員名
        /// </summary>
        private string GetPersonName()
        {
            IOMPersonInCharge personDB = new IOMPersonInCharge();
            try
            {
                PersonInChargeMaster rec = new PersonInChargeMaster();
                // An unknown employee code shows an empty name rather than failing; the connection
                // is closed in finally either way.
                if (!personDB.SelectAction(personDB.CreatePrimarykeyString(PersonCode), ref rec, true)) return string.Empty;
                return rec.PersonName;
            }
            finally
            {
                personDB.close();
            }
        }

        /// <summary>
        /// 対象月の検索条件
        /// </summary>
        private string CreateMonthWhere(IOAttendanceDailyData dailyDB, DateTime First)
        {
            // The parameters are added to the dailyDB passed in, so the returned condition only
            // works with that same instance.
            dailyDB.AddParameter("@PersonCode", PersonCode);
            dailyDB.AddParameter("@First", First);
            dailyDB.AddParameter("@Last", First.EndOfMonth());
            dailyDB.AddParameter("@SeqNo", s_SeqNo);
            // DATE() drops the time part, so a record whose AttendanceDate carries a time still
            // falls inside the month.
            return " Where PersonCode = @PersonCode And DATE(AttendanceDate) BETWEEN @First And @Last And SeqNo = @SeqNo";
        }

        /// <summary>
        /// 対象月の日別データを表示する
        /// </summary>
        private void DataDisplay()
        {
            IOAttendanceDailyData dailyDB = new IOAttendanceDailyData();
            try
            {
                DateTime First = dtpMonth.Value.Date.BeginOfMonth();
                List<AttendanceDailyData> list = new List<AttendanceDailyData>();
                // The result is not checked; if the select fails the list stays empty and every
                // day is shown as blank.
                dailyDB.SelectAction(CreateMonthWhere(dailyDB, First), ref list, true);

                dgvDays.Rows.Clear();
                CultureInfo ci = new CultureInfo("ja-JP");
                // Stops as soon as the month changes, giving 28 to 31 rows whose index equals the
                // day of the month minus one, which DataEntry depends on.
                for (DateTime day = First; day.Month == First.Month; day = day.AddDays(1))
                {
                    // If several records share a date, only the first is shown.
                    AttendanceDailyData rec = list.Find(x => x.AttendanceDate.Date == day);
                    int RowNo = dgvDays.Rows.Add();
                    DataGridViewRow row = dgvDays.Rows[RowNo];
                    row.Cells[(int)GridColumn.Date].Value = day.ToString("MM/dd");
                    row.Cells[(int)GridColumn.Week].Value = day.ToString("ddd", ci);
                    // A day with no record shows index 0, the first name in s_WorkKindString.
                    row.Cells[(int)GridColumn.WorkKind].Value = s_WorkKindString[(rec == null) ? 0 : rec.WorkKindFlg];
                    if (rec == null)
                    {
                        // Empty days are prefilled with the form's ConstructionCode; DataEntry
                        // does not count the code as input, so such a day is still not saved
                        // unless something else is entered.
                        if (ConstructionCode > 0) row.Cells[(int)GridColumn.ConstructionCode].Value = ConstructionCode;
                        continue;
                    }
                    // MinValue stands for no time, so the cell is left blank.
                    if (rec.StartTime != DateTime.MinValue) row.Cells[(int)GridColumn.StartTime].Value = rec.StartTime.ToString("HH:mm");
                    if (rec.CompTime != DateTime.MinValue) row.Cells[(int)GridColumn.CompTime].Value = rec.CompTime.ToString("HH:mm");
                    if (rec.ConstructionCode > 0) row.Cells[(int)GridColumn.ConstructionCode].Value = rec.ConstructionCode;
                    row.Cells[(int)GridColumn.ActionResult].Value = rec.ActionResult;
                    row.Cells[(int)GridColumn.WorkingComment].Value = rec.WorkingComment;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                dailyDB.close();
            }
        }
        #endregion

        #region 登録
        /// <summary>
        /// 時刻（HH:mm）を日時にする（空欄はMinValue）
        /// </summary>
        private static DateTime ToTime(DateTime Day, object Value)
        {
            DateTime time;
            // "H:mm" accepts both "8:30" and "08:30"; blank text, "830" or anything else becomes
            // MinValue.
            if (Value == null || !DateTime.TryParseExact(Value.ToString().Trim(), "H:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                return DateTime.MinValue;
            }
            // Only the time of day is taken from the parse, so "17:45" on a given day becomes that
            // day at 17:45.
            return Day.Date + time.TimeOfDay;
        }

        /// <summary>
        /// 対象月のデータを入れ替える（入力のある日だけ登録する）
        /// </summary>
        private bool DataEntry()
        {
            IOAttendanceDailyData dailyDB = new IOAttendanceDailyData();
            try
            {
                // Commits a cell still in edit mode so the last typed value is read below.
                dgvDays.EndEdit();
                DateTime First = dtpMonth.Value.Date.BeginOfMonth();
                dailyDB.connect();
                // Deleting the month and inserting its rows share one transaction, so a failure at
                // any point rolls back and leaves the stored month unchanged.
                dailyDB.beginTran();
                if (!dailyDB.DeleteAction(CreateMonthWhere(dailyDB, First), false))
                {
                    dailyDB.rollback();
                    return false;
                }
                foreach (DataGridViewRow row in dgvDays.Rows)
                {
                    // Row 0 is the first of the month, row 9 the tenth, and so on.
                    DateTime day = First.AddDays(row.Index);
                    AttendanceDailyData rec = new AttendanceDailyData();
                    rec.PersonCode = PersonCode;
                    rec.AttendanceDate = day;
                    rec.SeqNo = s_SeqNo;
                    // Blank or unknown text gives IndexOf -1, which Math.Max turns into 0.
                    rec.WorkKindFlg = Math.Max(0, Array.IndexOf(s_WorkKindString, CommonMotions.cnvString(row.Cells[(int)GridColumn.WorkKind].Value)));
                    rec.StartTime = ToTime(day, row.Cells[(int)GridColumn.StartTime].Value);
                    rec.CompTime = ToTime(day, row.Cells[(int)GridColumn.CompTime].Value);
                    rec.ConstructionCode = CommonMotions.cnvInt(row.Cells[(int)GridColumn.ConstructionCode].Value);
                    rec.ActionResult = CommonMotions.cnvString(row.Cells[(int)GridColumn.ActionResult].Value);
                    rec.WorkingComment = CommonMotions.cnvString(row.Cells[(int)GridColumn.WorkingComment].Value);
                    // Hours between start and end, e.g. 08:30 to 17:45 gives 9.25; an end not
                    // later than the start, or a missing start, leaves DayTimes unset.
                    if (rec.StartTime != DateTime.MinValue && rec.CompTime > rec.StartTime)
                    {
                        rec.DayTimes = (decimal)(rec.CompTime - rec.StartTime).TotalHours;
                    }
                    // 通常勤務で何も入力のない日は登録しない
                    if (rec.WorkKindFlg == 0 && rec.StartTime == DateTime.MinValue && rec.CompTime == DateTime.MinValue
                        && rec.ActionResult.Length == 0 && rec.WorkingComment.Length == 0)
                    {
                        // A day where only the construction code is filled is also skipped here.
                        continue;
                    }
                    // A single failed insert rolls back the whole month, including the delete.
                    if (!dailyDB.InsertAction(rec, false))
                    {
                        dailyDB.rollback();
                        return false;
                    }
                }
                dailyDB.commit();
                return true;
            }
            catch (Exception ex)
            {
                // The message is only logged; the caller shows the user a generic failure.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                dailyDB.close();
            }
        }
        #endregion
    }
}
