/*
 * Shows and saves two closing-date records for one target month: sequence 0 for normal companies
 * and sequence 1 for labour companies. Each record has a start date, a closing date and a planned
 * pay date, held in one row of a two-by-three grid of date pickers. EntryYMDate must be set before
 * the form is shown, because the Load handler reads it to fetch each record or fill in defaults.
 * Load also records in m_Exists whether each row was found, and DataEntry uses this to choose
 * update or insert. Both rows are then written in one transaction.
 */
#region Using ディレクティブ

using System;
using System.Reflection;
using System.Windows.Forms;

using log4net;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;

#endregion

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// ＷＥＢＥＤＩ締め画面
    /// 対象年月の月末締日データ（通常業者・手間業者）の入力期間と支払予定日を登録する。
    /// </summary>
    public partial class FrmWebEDIClose : Form
    {
        #region メンバー変数
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 対象年月（yyyyMM）
        /// </summary>
        private int m_EntryYMDate = 0;
        /// <summary>
        /// 連番（業者区分）ごとの日付入力コントロール：[連番][0:開始 1:締日 2:支払予定日]
        /// </summary>
        private DateTimePicker[][] m_DateControl;
        /// <summary>
        /// 連番ごとの登録済有無
        /// </summary>
        private bool[] m_Exists = new bool[2];
        #endregion

        #region プロパティ
        /// <summary>
        /// 対象年月（yyyyMM）
        /// </summary>
        public int EntryYMDate
        {
            // Holds a yyyyMM value; for example, 202403 is read later as year 2024, month 3.
            get { return m_EntryYMDate; }
            set { m_EntryYMDate = value; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmWebEDIClose()
        {
            InitializeComponent();
            // Row order matches the sequence numbers used as part of the database key, and column
            // order matches the index comments used throughout.
            m_DateControl = new DateTimePicker[][] {
                new DateTimePicker[] { dtpStart0, dtpComp0, dtpPay0 },
                new DateTimePicker[] { dtpStart1, dtpComp1, dtpPay1 } };
        }

        #region イベント
        private void FrmWebEDIClose_Load(object sender, EventArgs e)
        {
            IOClosingDateOfMonth closeDB = new IOClosingDateOfMonth();
            try
            {
                // Integer division and remainder split yyyyMM; for example, 202412 gives 2024 and
                // 12. A value such as 0 makes the constructor throw, so control jumps to the
                // catch, the pickers keep their designer values and m_Exists stays false.
                DateTime month = new DateTime(m_EntryYMDate / 100, m_EntryYMDate % 100, 1);
                lblTitle.Text = string.Format("{0:yyyy年MM月}分　業者入力期間の締め", month);

                // The defaults follow the periods the system creates each year: from the 25th of
                // the month to the 5th of the next, paid at that month's end (normal companies)
                // or on its 10th (labour companies).
                DateTime defStart = new DateTime(month.Year, month.Month, 25);
                // AddMonths rolls into the next year: for month 2024/12, defComp is 2025/01/05.
                DateTime defComp = new DateTime(month.AddMonths(1).Year, month.AddMonths(1).Month, 5);
                // Indexed by sequence: element 0 is derived from DateTimeUtil.EndOfMonth of
                // defComp, and element 1 is the 10th of defComp's month, for example 2024/04/10
                // for target month 202403.
                DateTime[] defPay = { DateTimeUtil.EndOfMonth(defComp), new DateTime(defComp.Year, defComp.Month, 10) };

                for (int seq = 0; seq < m_DateControl.Length; seq++)
                {
                    ClosingDateOfMonth rec = new ClosingDateOfMonth();
                    // The lookup result is kept per row so that saving knows whether to update or
                    // insert; stored dates are still passed through ValidDate.
                    m_Exists[seq] = closeDB.SelectAction(closeDB.CreatePrimarykeyString(m_EntryYMDate, seq), ref rec, true);
                    // Each stored date is used unless it is below the picker's minimum, which
                    // would throw when assigned to Value.
                    m_DateControl[seq][0].Value = ValidDate(rec.StartDate, defStart);
                    m_DateControl[seq][1].Value = ValidDate(rec.CompDate, defComp);
                    m_DateControl[seq][2].Value = ValidDate(rec.PayPlansDate, defPay[seq]);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                closeDB.close();
                closeDB = null;
            }
        }

        private void btnEntry_Click(object sender, EventArgs e)
        {
            for (int seq = 0; seq < m_DateControl.Length; seq++)
            {
                // Only calendar dates are compared, so a time part left on a picker cannot trigger
                // the error; the pay date is not checked.
                if (m_DateControl[seq][1].Value.Date < m_DateControl[seq][0].Value.Date)
                {
                    MessageBox.Show("締日が入力開始日より前になっています。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_DateControl[seq][1].Focus();
                    return;
                }
            }
            if (MessageBox.Show("締め日を登録します、よろしいでしょうか？", "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            // On failure the form stays open with the entered values, so the user can try again.
            if (DataEntry())
            {
                CommonMotions.EntryEndMessage("ＷＥＢＥＤＩ締め日");
                Close();
            }
            else
            {
                MessageBox.Show("締め日の登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 締日データを登録する（登録済なら更新）
        /// </summary>
        private bool DataEntry()
        {
            IOClosingDateOfMonth closeDB = new IOClosingDateOfMonth();
            try
            {
                closeDB.connect();
                closeDB.beginTran();
                for (int seq = 0; seq < m_DateControl.Length; seq++)
                {
                    ClosingDateOfMonth rec = new ClosingDateOfMonth();
                    rec.TargetDate = m_EntryYMDate;
                    rec.SeqNo = seq;
                    rec.StartDate = m_DateControl[seq][0].Value.Date;
                    rec.CompDate = m_DateControl[seq][1].Value.Date;
                    rec.PayPlansDate = m_DateControl[seq][2].Value.Date;

                    // An update or an insert is chosen from the state captured at load time, not
                    // re-queried here.
                    bool ret = m_Exists[seq]
                        ? closeDB.UpdateAction(closeDB.CreatePrimarykeyString(m_EntryYMDate, seq), rec, false)
                        : closeDB.InsertAction(rec, false);
                    // The first failed row rolls back both rows, so sequences 0 and 1 are saved
                    // together or not at all.
                    if (!ret)
                    {
                        closeDB.rollback();
                        return false;
                    }
                }
                closeDB.commit();
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                closeDB.rollback();
                return false;
            }
            finally
            {
                closeDB.close();
                closeDB = null;
            }
        }

        /// <summary>
        /// 未設定の日付は既定値にする
        /// </summary>
        private static DateTime ValidDate(DateTime value, DateTime defaultDate)
        {
            // Any date earlier than DateTimePicker.MinimumDateTime, such as DateTime.MinValue,
            // counts as unset and becomes the default.
            return (value < DateTimePicker.MinimumDateTime) ? defaultDate : value;
        }
        #endregion
    }
}
