/*
 * Shows a calendar in which every day that has a record for the given construction code is bold,
 * and reports the day the user picks. The caller sets ExecProcNo, ConstrCode and StartDate before
 * showing the form. On Load, GetDataDates picks a table by ExecProcNo and reads its dates, and the
 * calendar opens on StartDate. Clicking a date or the select button stores the day in SelectDate
 * and closes with DialogResult.OK. The end button closes with Cancel and leaves SelectDate at
 * today.
 */
#region Using ディレクティブ

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using log4net;
using MySql.Data.MySqlClient;

using ProcessManagement.Common;
using ProcessManagement.DB.Core;

#endregion

namespace ProcessManagement.Forms.SubForms
{
    /// <summary>
    /// 日報・議事録カレンダー
    /// 工事の日報（または打合せ議事録）がある日を太字で示し、選んだ日を返す。
    /// </summary>
    public partial class FrmSelectCalenderData : Form
    {
        #region メンバー変数
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 呼出元の処理番号
        /// </summary>
        private int m_ExecProcNo = 0;
        /// <summary>
        /// 工事番号
        /// </summary>
        private int m_ConstrCode = 0;
        /// <summary>
        /// 表示開始日
        /// </summary>
        private DateTime m_StartDate = DateTime.Today;
        /// <summary>
        /// 選択日
        /// </summary>
        private DateTime m_SelectDate = DateTime.Today;
        #endregion

        #region プロパティ
        /// <summary>
        /// 呼出元の処理番号（工事日報・打合せ議事録）
        /// </summary>
        public int ExecProcNo
        {
            get { return m_ExecProcNo; }
            set { m_ExecProcNo = value; }
        }
        /// <summary>
        /// 工事番号
        /// </summary>
        public int ConstrCode
        {
            get { return m_ConstrCode; }
            set { m_ConstrCode = value; }
        }
        /// <summary>
        /// 表示開始日
        /// </summary>
        public DateTime StartDate
        {
            // The value is read only on Load, so setting it after the form is shown does not
            // change the displayed month.
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }
        /// <summary>
        /// 選択日
        /// </summary>
        public DateTime SelectDate
        {
            // There is no setter; only btnSelect_Click changes the value, so the caller reads it
            // after the dialog returns OK.
            get { return m_SelectDate; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmSelectCalenderData()
        {
            InitializeComponent();
        }

        #region イベント
        private void FrmSelectCalenderData_Load(object sender, EventArgs e)
        {
            try
            {
                // An ExecProcNo other than the two handled ones yields an empty list, so no day is
                // bold.
                calDataDate.BoldedDates = GetDataDates().ToArray();
                // SetDate selects StartDate and brings its month into view, so the user starts on
                // the caller's date rather than today.
                calDataDate.SetDate(m_StartDate);
            }
            catch (Exception ex)
            {
                // A database or conversion failure is only logged; the form still opens, with no
                // bold days.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void calDataDate_DateSelected(object sender, DateRangeEventArgs e)
        {
            // Picking a date in the calendar confirms it at once, through the same path as the
            // select button.
            btnSelect_Click(sender, e);
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            // .Date drops any time part, so SelectDate always holds midnight of the chosen day.
            m_SelectDate = calDataDate.SelectionStart.Date;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 工事のデータがある日付の一覧
        /// </summary>
        private List<DateTime> GetDataDates()
        {
            List<DateTime> dates = new List<DateTime>();
            string sql;
            switch (m_ExecProcNo)
            {
                case (int)ClsExcute.ProcessExecuteNo.DRConstruction:
                    sql = "SELECT DISTINCT DAILYDATADATE FROM DAILYDATACONSTRUCTION WHERE CONSTRUCTIONCODE = @ConstrCode";
                    break;
                case (int)ClsExcute.ProcessExecuteNo.Proceedings:
                    sql = "SELECT DISTINCT PROCEEDINGSDATADATE FROM PROCEEDINGSDATA WHERE CONSTRUCTIONCODE = @ConstrCode";
                    break;
                default:
                    // Unknown process numbers return before any connection is opened.
                    return dates;
            }

            // The using blocks close the reader, command and connection even when a read throws;
            // the exception then reaches the Load handler's catch.
            using (MySqlConnection con = new MySqlConnection(DBCommon.Instance.DBConnectString))
            using (MySqlCommand cmd = new MySqlCommand(sql, con))
            {
                // The construction code is passed as a parameter rather than written into the SQL
                // text.
                cmd.Parameters.AddWithValue("@ConstrCode", m_ConstrCode);
                con.Open();
                using (MySqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // DISTINCT compares whole values, so two rows on one day at different
                        // times both arrive here; .Date turns both into that day's midnight, and
                        // both mark the same calendar day.
                        dates.Add(CommonMotions.cnvDate(reader.GetValue(0)).Date);
                    }
                }
            }
            return dates;
        }
        #endregion
    }
}
